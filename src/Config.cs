/*
 * Holds one saved setting as plain text: the function name, device description, module index,
 * property name and two property values. IsValid checks that the function name gives a known
 * function and that a device can be selected from the description and module index.
 */
using System;
using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
    public class Config
    {
        #region Fields

        /// <summary>
        /// Every field is a string, so the module index and values are only parsed or checked when
        /// IsValid is read.
        /// </summary>
        private string m_functionName;
        private string m_deviceDescription;
        private string m_moduleIndex;
        private string m_propertyName;
        private string m_propertyValue1;
        private string m_propertyValue2;
        #endregion

        #region Properties

        public string FunctionName
        {
            get { return m_functionName; }
            set { m_functionName = value; }
        }

        public string DeviceDescription
        {
            get { return m_deviceDescription; }
            set { m_deviceDescription = value; }
        }

        public string ModuleIndex
        {
            get { return m_moduleIndex; }
            set { m_moduleIndex = value; }
        }

        public string PropertyName
        {
            get { return m_propertyName; }
            set { m_propertyName = value; }
        }

        public string PropertyValue1
        {
            get { return m_propertyValue1; }
            set { m_propertyValue1 = value; }
        }

        public string PropertyValue2
        {
            get { return m_propertyValue2; }
            set { m_propertyValue2 = value; }
        }
        /// <summary>
        /// Each read creates a new Function and its control; nothing is cached between reads.
        /// </summary>
        public bool IsValid
        {
            get
            {
                Function function = FunctionFactory.CreateFunction(Function.ConvertToFunctionName(m_functionName));
                // A null here means the name did not match any function the factory can create.
                if (function == null)
                    return false;
                try
                {
                    // Any exception while parsing the module index or selecting the device gives
                    // false. A non-numeric index such as "a" makes Convert.ToInt32 throw, while a
                    // null index converts to 0.
                    function.SelectedDevice = new DeviceInformation(-1, m_deviceDescription,
                        AccessMode.ModeRead, Convert.ToInt32(m_moduleIndex));
                }
                catch (Exception)
                {
                    return false;
                }	
                return true;
            }
        }
        #endregion
    }
}
