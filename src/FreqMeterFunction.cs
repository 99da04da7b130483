using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
	/// <summary>
	/// Lists frequency-meter channels and the measurement methods the device reports.
	/// </summary>
	public class FreqMeterFunction : Function
	{
		private FreqMeterCtrl m_freqMeterCtrl = new FreqMeterCtrl();

		public FreqMeterFunction()
		{
			m_ctrl = m_freqMeterCtrl;
			m_features.AddRange(CounterFeaturesBuilder.Build(m_freqMeterCtrl.Features, Name));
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
					for (int i = 0; i < m_freqMeterCtrl.Features.ChannelCountMax; i++)
					{
						// Only channels with the InstantFreqMeter capability are offered, so
						// indices may skip numbers.
						if (Array.IndexOf(m_freqMeterCtrl.Features.Capabilities[i], CounterCapability.InstantFreqMeter) >= 0)    //if the specified channel is frequency meter
							property.Values.Add(i.ToString());
					}
					m_properties.Add(property);
					//add frequency measurement method property
					property = new Property("Method");
					// Methods are read from FmMethods, the same feature the builder adds for
					// frequency measurement.
					foreach (FreqMeasureMethod e in m_freqMeterCtrl.Features.FmMethods)
						property.Values.Add(BDaqApi.AdxEnumToString(e));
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
				return FunctionName.FrequencyMeasurement;
			}
		}

		public override string ToString()
		{
			return function_names[Convert.ToInt32(FunctionName.FrequencyMeasurement)];
		}

		public override string Mask
		{
			get
			{
				return FunctionMask.cntr.ToString();
			}
		}

		/// <summary>
		/// Capabilities is reported as the indices of frequency-meter channels, e.g. channels 0 and
		/// 2 give {0, 2}.
		/// </summary>
		public override int[] GetFeatureValue_Int32Array(string featureName)
		{
			if (featureName == "Capabilities")
			{
				List<int> array = new List<int>();

				for (int i = 0; i < m_freqMeterCtrl.Features.ChannelCountMax; i++)
				{
					if (Array.IndexOf(
						m_freqMeterCtrl.Features.Capabilities[i], CounterCapability.InstantFreqMeter) >= 0)
						array.Add(i);
				}

				return array.ToArray();
			}

			return base.GetFeatureValue_Int32Array(featureName);
		}
	}
}
