namespace DAQNavi_Property_Assistant
{
    /// <summary>
    /// The components, numbered in the order of Function.function_names.
    /// </summary>
    public enum FunctionName
    {
        InstantAI = 0,
        WaveformAI,
        StaticAO,
        BufferedAO,
        StaticDI,
        StaticDO,
        EventCounter,
        FrequencyMeasurement,
        PulseWidthMeasurement,
        PulseOutputwithTimerInterrupt,
        DelayedPulseGeneration,
        PWMOutput,
        UpDownCounter,
        BufferedEventCounter,
        BufferedPulseWidthMeasurement,
        BufferedPWMOutput,
        BufferedUpDownCounter
    }

    /// <summary>
    /// The channel prefix that a component puts into the composed property text.
    /// </summary>
    public enum FunctionMask
    {
        ai,
        ao,
        port,
        cntr
    }

    /// <summary>
    /// The type that a feature's value is read as.
    /// </summary>
    public enum DataType
    {
        NullType,
        Int32Type,
        DoubleType,
        BoolType,
        Uint8Type,
        StringType,
        StringArrayType,
        Int32ArrayType,
        Uint8ArrayType
    }
}
