using System.Collections.Generic;
using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
    /// <summary>
    /// Produces the feature list for the digital port functions; common port features come first,
    /// then DI- or DO-only ones.
    /// </summary>
    class DIOFeaturesBuilder
    {
        /// <summary>
        /// The name string of each Feature must match a property on DioFeatures, since only the
        /// instance is passed along with it.
        /// </summary>
        public static Feature[] Build(DioFeatures instance, FunctionName functionName)
        {
            List<Feature> features = new List<Feature>();
            features.Add(new Feature("PortProgrammable", DataType.BoolType, instance));
            features.Add(new Feature("ChannelCountMax", DataType.Int32Type, instance));
            features.Add(new Feature("PortCount", DataType.Int32Type, instance));
            // Listed as a string array although the device gives bytes; the DI and DO functions
            // override the string-array getter to turn each byte into a port-type name.
            features.Add(new Feature("PortsType", DataType.StringArrayType, instance));

            // Any function name other than StaticDI or StaticDO gets only the four common
            // features.
            if (functionName == FunctionName.StaticDI)
            {
                features.Add(new Feature("DiSupported", DataType.BoolType, instance));
                features.Add(new Feature("DiDataMask", DataType.Uint8ArrayType, instance));
                features.Add(new Feature("DiNoiseFilterSupported", DataType.BoolType, instance));
                features.Add(new Feature("DiNoiseFilterOfChannels", DataType.Uint8ArrayType, instance));
                features.Add(new Feature("DiintSupported", DataType.BoolType, instance));
                features.Add(new Feature("DiintOfChannels", DataType.Uint8ArrayType, instance));
                features.Add(new Feature("DiintTriggerEdges", DataType.StringArrayType, instance));
                features.Add(new Feature("DiintGateSupported", DataType.BoolType, instance));
                features.Add(new Feature("DiintGateOfChannels", DataType.Uint8ArrayType, instance));
                features.Add(new Feature("DiCosintSupported", DataType.BoolType, instance));
                features.Add(new Feature("DiCosintOfPorts", DataType.Uint8ArrayType, instance));
                features.Add(new Feature("DiPmintSupported", DataType.BoolType, instance));
                features.Add(new Feature("DiPmintOfPorts", DataType.Uint8ArrayType, instance));
            }

            if (functionName == FunctionName.StaticDO)
            {
                features.Add(new Feature("DoSupported", DataType.BoolType, instance));
                features.Add(new Feature("DoDataMask", DataType.Uint8ArrayType, instance));
            }

            return features.ToArray();
        }
    }
}
