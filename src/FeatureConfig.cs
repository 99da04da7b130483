/*
 * Holds three settings for one feature: the function name, the feature name and the feature's data
 * type.
 */
namespace DAQNavi_Property_Assistant
{
    public class FeatureConfig
    {
        private string m_functionName;

        public string FunctionName
        {
            get { return m_functionName; }
            set { m_functionName = value; }
        }
        private string m_featureName;

        public string FeatureName
        {
            get { return m_featureName; }
            set { m_featureName = value; }
        }
        /// <summary>
        /// Stays DataType.NullType until a data type is assigned.
        /// </summary>
        private DataType m_dataType = DataType.NullType;

        public DataType DataType
        {
            get { return m_dataType; }
            set { m_dataType = value; }
        }
    }
}
