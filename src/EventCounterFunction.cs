using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
	/// <summary>
	/// Lists only the counter channels that can do instant event counting.
	/// </summary>
	public class EventCounterFunction : Function
	{
		private EventCounterCtrl m_eventCounterCtrl = new EventCounterCtrl();

		public EventCounterFunction()
		{
			m_ctrl = m_eventCounterCtrl;
			m_features.AddRange(CounterFeaturesBuilder.Build(m_eventCounterCtrl.Features, Name));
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
					// Capabilities is indexed per channel, so it must hold at least
					// ChannelCountMax entries.
					for (int i = 0; i < m_eventCounterCtrl.Features.ChannelCountMax; i++)
					{
						// A channel is kept only if its capability list contains
						// InstantEventCount; channels lacking it are skipped, leaving gaps in the
						// numbering.
						if (Array.IndexOf(m_eventCounterCtrl.Features.Capabilities[i], CounterCapability.InstantEventCount) >= 0)    //if the specified channel is event counter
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
				return FunctionName.EventCounter;
			}
		}

		public override string ToString()
		{
			return function_names[Convert.ToInt32(FunctionName.EventCounter)];
		}

		public override string Mask
		{
			get
			{
				return FunctionMask.cntr.ToString();
			}
		}

		/// <summary>
		/// Returns the indices of event-counting channels instead of the raw capability lists,
		/// using the same filter as the channel property.
		/// </summary>
		public override int[] GetFeatureValue_Int32Array(string featureName)
		{
			if (featureName == "Capabilities")
			{
				List<int> array = new List<int>();

				for (int i = 0; i < m_eventCounterCtrl.Features.ChannelCountMax; i++)
				{
					if (Array.IndexOf(
						m_eventCounterCtrl.Features.Capabilities[i], CounterCapability.InstantEventCount) >= 0)
						array.Add(i);
				}

				return array.ToArray();
			}

			return base.GetFeatureValue_Int32Array(featureName);
		}
	}
}
