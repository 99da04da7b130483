using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
	/// <summary>
	/// Lists counter channels that can give pulse-width-modulated output.
	/// </summary>
	public class PwModulatorFunction : Function
	{
		private PwModulatorCtrl m_pwModulatorCtrl = new PwModulatorCtrl();

		public PwModulatorFunction()
		{
			m_ctrl = m_pwModulatorCtrl;
			m_features.AddRange(CounterFeaturesBuilder.Build(m_pwModulatorCtrl.Features, Name));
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
					for (int i = 0; i < m_pwModulatorCtrl.Features.ChannelCountMax; i++)
					{
						// Only channels reporting InstantPwmOut are listed, so the numbering can
						// have gaps.
						if (Array.IndexOf(m_pwModulatorCtrl.Features.Capabilities[i], CounterCapability.InstantPwmOut) >= 0)    //if the specified channel is pulse width modulator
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
				return FunctionName.PWMOutput;
			}
		}

		public override string ToString()
		{
			return function_names[Convert.ToInt32(FunctionName.PWMOutput)];
		}

		public override string Mask
		{
			get
			{
				return FunctionMask.cntr.ToString();
			}
		}

		/// <summary>
		/// Capabilities is answered with the PWM-output channel indices, matching the channel
		/// property filter.
		/// </summary>
		public override int[] GetFeatureValue_Int32Array(string featureName)
		{
			if (featureName == "Capabilities")
			{
				List<int> array = new List<int>();

				for (int i = 0; i < m_pwModulatorCtrl.Features.ChannelCountMax; i++)
				{
					if (Array.IndexOf(
						m_pwModulatorCtrl.Features.Capabilities[i], CounterCapability.InstantPwmOut) >= 0)
						array.Add(i);
				}

				return array.ToArray();
			}

			return base.GetFeatureValue_Int32Array(featureName);
		}
	}
}
