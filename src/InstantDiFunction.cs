using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
	/// <summary>
	/// Lists port, direction and trigger-edge choices for instant digital input.
	/// </summary>
	public class InstantDiFunction : Function
	{
		private InstantDiCtrl m_instantDiCtrl = new InstantDiCtrl();

		public InstantDiFunction()
		{
			m_ctrl = m_instantDiCtrl;
			m_features.AddRange(DIOFeaturesBuilder.Build(m_instantDiCtrl.Features, Name));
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
					// Digital functions list ports, counted by PortCount, not channels by
					// ChannelCountMax.
					for (int i = 0; i < m_instantDiCtrl.Features.PortCount; i++)
					{
						property.Values.Add(i.ToString());
					}
					m_properties.Add(property);
					// Direction choices are only offered on devices whose ports are programmable.
					if (m_instantDiCtrl.Features.PortProgrammable)
					{
						//add direction property
						property = new Property("Direction");
						property.Values.Add(BDaqApi.AdxEnumToString(DioPortDir.Input));
						property.Values.Add(BDaqApi.AdxEnumToString(DioPortDir.LinHout));
						property.Values.Add(BDaqApi.AdxEnumToString(DioPortDir.LoutHin));
						property.Values.Add(BDaqApi.AdxEnumToString(DioPortDir.Output));
						m_properties.Add(property);
					}
					//if the device supports the input change detection.
					if (m_instantDiCtrl.Features.DiintSupported)
					{
						//get the value of the trigger edge of every channel
					    property = new Property("Trigger Edge");
						foreach (ActiveSignal e in m_instantDiCtrl.Features.DiintTriggerEdges)
							property.Values.Add(BDaqApi.AdxEnumToString(e));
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
				return FunctionName.StaticDI;
			}
		}

		public override string ToString()
		{
			return function_names[Convert.ToInt32(FunctionName.StaticDI)];
		}

		public override string Mask
		{
			get
			{
				return FunctionMask.port.ToString();
			}
		}

        /// <summary>
        /// Each byte in PortsType is cast to DioPortType and named; other features fall through to
        /// the base getter.
        /// </summary>
        public override string[] GetFeatureValue_StringArray(string featureName)
        {
            if (featureName == "PortsType")
            {
                byte[] value = m_instantDiCtrl.Features.PortsType;

                List<string> result = new List<string>();

                foreach (byte t in value)
                {
                    // A byte outside the DioPortType values is still cast, so the name depends on
                    // how AdxEnumToString handles it.
                    result.Add(BDaqApi.AdxEnumToString((DioPortType)t));
                }

                return result.ToArray();
            }

            return base.GetFeatureValue_StringArray(featureName);
        }
	}
}
