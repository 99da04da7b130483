using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
	/// <summary>
	/// Wraps an instant analog-output control and lists the channel and value-range choices the
	/// device reports.
	/// </summary>
	public class InstantAoFunction : Function
	{
		private InstantAoCtrl m_instantAoCtrl = new InstantAoCtrl();

		public InstantAoFunction()
		{
			m_ctrl = m_instantAoCtrl;
			// Name is a virtual property returning a constant, so it is usable here in the
			// constructor; the builder picks the feature set from it.
			m_features.AddRange(AOFeaturesBuilder.Build(m_instantAoCtrl.Features, Name));
		}

		public override Property[] Properties
		{
			get
			{
				try
				{
					// The list is cleared on every get, so repeated reads return a fresh snapshot
					// rather than growing duplicates.
					m_properties.Clear();
					//add channel property
					Property property = new Property("Scanning Channel");
					// Channels are listed as indices 0 to ChannelCountMax minus one; a count of
					// zero yields an empty property.
					for (int i = 0; i < m_instantAoCtrl.Features.ChannelCountMax; i++)
					{
						property.Values.Add(i.ToString());
					}
					m_properties.Add(property);
					//add value range property
					property = new Property("Value Range");
					foreach (ValueRange e in m_instantAoCtrl.Features.ValueRanges)
						property.Values.Add(BDaqApi.AdxEnumToString(e));
					m_properties.Add(property);
				}
				catch (Exception ex)
				{
					// Rethrowing with "throw ex" resets the stack trace to this line.
					throw ex;
				}

				return m_properties.ToArray();
			}
		}

		public override FunctionName Name
		{
			get
			{
				return FunctionName.StaticAO;
			}
		}

		public override string ToString()
		{
			return function_names[Convert.ToInt32(FunctionName.StaticAO)];
		}

		public override string Mask
		{
			get
			{
				return FunctionMask.ao.ToString();
			}
		}
	}
}
