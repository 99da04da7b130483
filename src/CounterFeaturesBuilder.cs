using System.Collections.Generic;
using Automation.BDaq;

namespace DAQNavi_Property_Assistant
{
    /// <summary>
    /// Builds counter feature lists: six common ones, then extras chosen by the function name.
    /// </summary>
    class CounterFeaturesBuilder
    {
        public static Feature[] Build(CntrFeatures instance, FunctionName functionName)
        {
            List<Feature> features = new List<Feature>();
            features.Add(new Feature("ChannelCountMax", DataType.Int32Type, instance));
            features.Add(new Feature("Resolution", DataType.Int32Type, instance));
            features.Add(new Feature("DataSize", DataType.Int32Type, instance));
            features.Add(new Feature("Capabilities", DataType.Int32ArrayType, instance));
            features.Add(new Feature("NoiseFilterSupported", DataType.BoolType, instance));
            features.Add(new Feature("NoiseFilterOfChannels", DataType.Uint8ArrayType, instance));

            // Each block adds only the range or method features that match one counter function,
            // so only the relevant device properties get listed.
            if (functionName == FunctionName.FrequencyMeasurement)
            {
                features.Add(new Feature("FmMethods", DataType.StringArrayType, instance));
            }

            if (functionName == FunctionName.PulseWidthMeasurement)
            {
                features.Add(new Feature("PiCascadeGroup", DataType.StringArrayType, instance));
            }

            if (functionName == FunctionName.PulseOutputwithTimerInterrupt)
            {
                features.Add(new Feature("TmrFrequencyRange", DataType.StringType, instance));
            }

            if (functionName == FunctionName.DelayedPulseGeneration)
            {
                features.Add(new Feature("OsDelayCountRange", DataType.StringType, instance));
            }

            // PWM output and its buffered form share the high and low period ranges.
            if (functionName == FunctionName.PWMOutput ||
                functionName == FunctionName.BufferedPWMOutput)
            {
                features.Add(new Feature("PoHiPeriodRange", DataType.StringType, instance));
                features.Add(new Feature("PoLoPeriodRange", DataType.StringType, instance));
            }

            // Up-down counting and its buffered form share the counting type, initial value and
            // snap-event features.
            if (functionName == FunctionName.UpDownCounter ||
                functionName == FunctionName.BufferedUpDownCounter)
            {
                features.Add(new Feature("UdCountingTypes", DataType.StringArrayType, instance));
                features.Add(new Feature("UdInitialValues", DataType.Int32ArrayType, instance));
                features.Add(new Feature("UdSnapEventSources", DataType.Int32ArrayType, instance));
            }

            // Relies on the numeric order of FunctionName: every value from BufferedEventCounter
            // up gets sample clock and trigger features, so inserting or reordering enum members
            // shifts which functions receive them.
            if (functionName >= FunctionName.BufferedEventCounter)
            {
                features.Add(new Feature("SampleClockSources", DataType.StringArrayType, instance));
                features.Add(new Feature("TriggerSources", DataType.StringArrayType, instance));
                features.Add(new Feature("TriggerActions", DataType.StringArrayType, instance));
            }
            return features.ToArray();
        }
    }
}
