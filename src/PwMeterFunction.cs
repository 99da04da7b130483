using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
	/// <summary>
	/// Lists counter channels that can measure pulse width.
	/// </summary>
	public class PwMeterFunction : Function
	{
		private PwMeterCtrl m_pwMeterCtrl = new PwMeterCtrl();

		public PwMeterFunction()
		{
			m_ctrl = m_pwMeterCtrl;
			m_features.AddRange(CounterFeaturesBuilder.Build(m_pwMeterCtrl.Features, Name));
		}

		public override Property[] Properties
		{
			get
			{
				try
				{
					m_properties.Clear();
					//add channel property
					Property property = new Property("Scanning Channel");
					for (int i = 0; i < m_pwMeterCtrl.Features.ChannelCountMax; i++)
					{
						// Filtered on InstantPwmIn; a device without such channels yields an empty
						// channel list.
						if (Array.IndexOf(m_pwMeterCtrl.Features.Capabilities[i], CounterCapability.InstantPwmIn) >= 0)    //if the specified channel is pulse width meter
							property.Values.Add(i.ToString());
					}
					m_properties.Add(property);
				}
				catch (Exception ex)
				{
					throw ex;
				}

				return m_properties.ToArray();
			}
		}

		public override FunctionName Name
		{
			get
			{
				return FunctionName.PulseWidthMeasurement;
			}
		}

		public override string ToString()
		{
			return function_names[Convert.ToInt32(FunctionName.PulseWidthMeasurement)];
		}

		public override string Mask
		{
			get
			{
				return FunctionMask.cntr.ToString();
			}
		}

		/// <summary>
		/// Returns the indices of pulse-width channels instead of per-channel capability arrays.
		/// </summary>
		public override int[] GetFeatureValue_Int32Array(string featureName)
		{
			if (featureName == "Capabilities")
			{
				List<int> array = new List<int>();

				for (int i = 0; i < m_pwMeterCtrl.Features.ChannelCountMax; i++)
				{
					if (Array.IndexOf(
						m_pwMeterCtrl.Features.Capabilities[i], CounterCapability.InstantPwmIn) >= 0)
						array.Add(i);
				}

				return array.ToArray();
			}

			return base.GetFeatureValue_Int32Array(featureName);
		}
	}
}
