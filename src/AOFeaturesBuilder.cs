/*
 * Describes what an AoFeatures object reports as Feature entries, with one name and value kind per
 * device property, so that the base Function getters can read them by reflection. Each name must
 * equal a public property of the features object, or its getter returns only its default.
 */
using System.Collections.Generic;
using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
    class AOFeaturesBuilder
    {
        /// <summary>
        /// Holds no state; each call returns a new array for the caller's feature list.
        /// </summary>
        public static Feature[] Build(AoFeatures instance, FunctionName functionName)
        {
            List<Feature> featureList = new List<Feature>();
            featureList.Add(new Feature("Resolution", DataType.Int32Type, instance));
            featureList.Add(new Feature("DataSize", DataType.Int32Type, instance));
            featureList.Add(new Feature("DataMask", DataType.Int32Type, instance));
            featureList.Add(new Feature("ChannelCountMax", DataType.Int32Type, instance));
            featureList.Add(new Feature("ValueRanges", DataType.StringArrayType, instance));
            featureList.Add(new Feature("ExternalRefAntiPolar", DataType.BoolType, instance));
            featureList.Add(new Feature("ExternalRefRange", DataType.StringType, instance));

            // Only BufferedAO adds the buffered and trigger entries, giving 20 in total against 7
            // for any other function. This trigger list stops at Trigger1, with no Trigger2 or
            // Trigger3 entries.
            if(functionName == FunctionName.BufferedAO)
            {
                featureList.Add(new Feature("BufferedAoSupported", DataType.BoolType, instance));
                featureList.Add(new Feature("SamplingMethod", DataType.StringType, instance));
                featureList.Add(new Feature("ChannelStartBase", DataType.Int32Type, instance));
                featureList.Add(new Feature("ChannelCountBase", DataType.Int32Type, instance));
                featureList.Add(new Feature("ConvertClockSources", DataType.StringArrayType, instance));
                featureList.Add(new Feature("ConvertClockRange", DataType.StringType, instance));
                featureList.Add(new Feature("TriggerCount", DataType.Int32Type, instance));
                featureList.Add(new Feature("TriggerSources", DataType.StringArrayType, instance));
                featureList.Add(new Feature("TriggerActions", DataType.StringArrayType, instance));
                featureList.Add(new Feature("TriggerDelayRange", DataType.StringType, instance));
                featureList.Add(new Feature("Trigger1Sources", DataType.StringArrayType, instance));
                featureList.Add(new Feature("Trigger1Actions", DataType.StringArrayType, instance));
                featureList.Add(new Feature("Trigger1DelayRange", DataType.StringType, instance));
            }
            return featureList.ToArray();
        }
    }
}
