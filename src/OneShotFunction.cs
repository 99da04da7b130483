using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
	/// <summary>
	/// Lists counter channels that can produce a one-shot delayed pulse.
	/// </summary>
	public class OneShotFunction : Function
	{
		private OneShotCtrl m_oneShotCtrl = new OneShotCtrl();

		public OneShotFunction()
		{
			m_ctrl = m_oneShotCtrl;
			m_features.AddRange(CounterFeaturesBuilder.Build(m_oneShotCtrl.Features, Name));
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
					for (int i = 0; i < m_oneShotCtrl.Features.ChannelCountMax; i++)
					{
						// Filtered on the OneShot capability; other channels are left out.
						if (Array.IndexOf(m_oneShotCtrl.Features.Capabilities[i], CounterCapability.OneShot) >= 0)    //if the specified channel is one shot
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
				return FunctionName.DelayedPulseGeneration;
			}
		}

		public override string ToString()
		{
			return function_names[Convert.ToInt32(FunctionName.DelayedPulseGeneration)];
		}

		public override string Mask
		{
			get
			{
				return FunctionMask.cntr.ToString();
			}
		}

		/// <summary>
		/// Returns the indices of one-shot channels in place of the raw capability data.
		/// </summary>
		public override int[] GetFeatureValue_Int32Array(string featureName)
		{
			if (featureName == "Capabilities")
			{
				List<int> array = new List<int>();

				for (int i = 0; i < m_oneShotCtrl.Features.ChannelCountMax; i++)
				{
					if (Array.IndexOf(
						m_oneShotCtrl.Features.Capabilities[i], CounterCapability.OneShot) >= 0)
						array.Add(i);
				}

				return array.ToArray();
			}

			return base.GetFeatureValue_Int32Array(featureName);
		}
	}
}
