using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
	/// <summary>
	/// Lists counter channels that support timer pulse output.
	/// </summary>
	public class TimerPulseFunction : Function
	{
		private TimerPulseCtrl m_timerPulseCtrl = new TimerPulseCtrl();

		public TimerPulseFunction()
		{
			m_ctrl = m_timerPulseCtrl;
			m_features.AddRange(CounterFeaturesBuilder.Build(m_timerPulseCtrl.Features, Name));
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
					for (int i = 0; i < m_timerPulseCtrl.Features.ChannelCountMax; i++)
					{
						// Keeps only channels whose capabilities contain TimerPulse.
						if (Array.IndexOf(m_timerPulseCtrl.Features.Capabilities[i], CounterCapability.TimerPulse) >= 0)    //if the specified channel is timer pulse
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
				return FunctionName.PulseOutputwithTimerInterrupt;
			}
		}

		public override string ToString()
		{
			return function_names[Convert.ToInt32(FunctionName.PulseOutputwithTimerInterrupt)];
		}

		public override string Mask
		{
			get
			{
				return FunctionMask.cntr.ToString();
			}
		}

		/// <summary>
		/// Capabilities becomes the list of TimerPulse channel indices, using the same test as the
		/// channel property.
		/// </summary>
		public override int[] GetFeatureValue_Int32Array(string featureName)
		{
			if (featureName == "Capabilities")
			{
				List<int> array = new List<int>();

				for (int i = 0; i < m_timerPulseCtrl.Features.ChannelCountMax; i++)
				{
					if (Array.IndexOf(
						m_timerPulseCtrl.Features.Capabilities[i], CounterCapability.TimerPulse) >= 0)
						array.Add(i);
				}

				return array.ToArray();
			}

			return base.GetFeatureValue_Int32Array(featureName);
		}
	}
}
