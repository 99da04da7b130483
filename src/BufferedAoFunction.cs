using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
	/// <summary>
	/// Buffered analog output adds clock-source and trigger choices on top of the channel and
	/// value-range lists.
	/// </summary>
	public class BufferedAoFunction : Function
	{
		private BufferedAoCtrl m_bufferedAoCtrl = new BufferedAoCtrl();

		public BufferedAoFunction()
		{
			m_ctrl = m_bufferedAoCtrl;
			// Shares the AO feature builder with the instant variant; the function name passed
			// decides which extra features it adds.
			m_features.AddRange(AOFeaturesBuilder.Build( m_bufferedAoCtrl.Features, Name));
		}

		public override Property[] Properties
		{
			get
			{
				try
				{
					// Rebuilt from the device on each read; the order of adds sets the order the
					// properties appear in.
					m_properties.Clear();
					//add channel property
					Property property = new Property("Scanning Channel");
					for (int i = 0; i < m_bufferedAoCtrl.Features.ChannelCountMax; i++)
					{
						property.Values.Add(i.ToString());
					}
					m_properties.Add(property);
					//add value range property
					property = new Property("Value Range");
					foreach (ValueRange e in m_bufferedAoCtrl.Features.ValueRanges)
						property.Values.Add(BDaqApi.AdxEnumToString(e));
					m_properties.Add(property);
					//add convert clock source property
					property = new Property("Convert Clock Source");
					foreach (SignalDrop e in m_bufferedAoCtrl.Features.ConvertClockSources)
					    property.Values.Add(BDaqApi.AdxEnumToString(e));
					m_properties.Add(property); 
					//if the device has trigger features.
					if (m_bufferedAoCtrl.Features.TriggerSupported)
					{
						//add trigger source property
						property = new Property("Trigger Source");
						foreach (SignalDrop e in m_bufferedAoCtrl.Features.TriggerSources)
							property.Values.Add(BDaqApi.AdxEnumToString(e));
						m_properties.Add(property);
						//add trigger action property
						property = new Property("Trigger Action");
						foreach (TriggerAction e in m_bufferedAoCtrl.Features.TriggerActions)
							property.Values.Add(BDaqApi.AdxEnumToString(e));
						m_properties.Add(property);
						//add trigger edge property
						property = new Property("Trigger Edge");
						// The edge list is fixed to rising and falling rather than read from the
						// device features.
						property.Values.Add(BDaqApi.AdxEnumToString(ActiveSignal.RisingEdge));
						property.Values.Add(BDaqApi.AdxEnumToString(ActiveSignal.FallingEdge));
						m_properties.Add(property);
					}
					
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
				return FunctionName.BufferedAO;
			}
		}

		public override string ToString()
		{
			return function_names[Convert.ToInt32(FunctionName.BufferedAO)];
		}

		//you need to override from the base class
		public override string Mask
		{
			get
			{
				return FunctionMask.ao.ToString();
			}
		}

		
	}
}
