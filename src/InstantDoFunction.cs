using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
	/// <summary>
	/// Lists port and direction choices for instant digital output; unlike DI it has no
	/// trigger-edge property.
	/// </summary>
	public class InstantDoFunction : Function
	{
		private InstantDoCtrl m_instantDoCtrl = new InstantDoCtrl();

		public InstantDoFunction()
		{
			m_ctrl = m_instantDoCtrl;
			m_features.AddRange(DIOFeaturesBuilder.Build(m_instantDoCtrl.Features, Name));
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
					// Indices run from 0 to PortCount minus one, one per port.
					for (int i = 0; i < m_instantDoCtrl.Features.PortCount; i++)
					{
						property.Values.Add(i.ToString());
					}
					m_properties.Add(property);
					// Without programmable ports no Direction property is added, so the array then
					// holds only the port list.
					if (m_instantDoCtrl.Features.PortProgrammable)
					{
						//add direction property
						property = new Property("Direction");
						property.Values.Add(BDaqApi.AdxEnumToString(DioPortDir.Input));
						property.Values.Add(BDaqApi.AdxEnumToString(DioPortDir.LinHout));
						property.Values.Add(BDaqApi.AdxEnumToString(DioPortDir.LoutHin));
						property.Values.Add(BDaqApi.AdxEnumToString(DioPortDir.Output));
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
				return FunctionName.StaticDO;
			}
		}

		public override string ToString()
		{
			return function_names[Convert.ToInt32(FunctionName.StaticDO)];
		}

		//you need to override from the base class
		public override string Mask
		{
			get
			{
				return FunctionMask.port.ToString();
			}
		}

        /// <summary>
        /// Same byte-to-name conversion as the DI function, here read from the DO control's
        /// features.
        /// </summary>
        public override string[] GetFeatureValue_StringArray(string featureName)
        {
            if (featureName == "PortsType")
            {
                byte[] value = m_instantDoCtrl.Features.PortsType;

                List<string> result = new List<string>();

                foreach (byte t in value)
                {
                    result.Add(BDaqApi.AdxEnumToString((DioPortType)t));
                }

                return result.ToArray();
            }

            return base.GetFeatureValue_StringArray(featureName);
        }
	}
}
