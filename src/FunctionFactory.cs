/*
 * Maps a function name to a new object of the matching Function subclass. The string overload
 * turns the text into a FunctionName through Function.ConvertToFunctionName and then uses the same
 * switch. Each call builds a fresh instance, and a name with no case gives null.
 */
namespace DAQNavi_Property_Assistant
{
    public class FunctionFactory
    {
        /// <summary>
        /// Create new function with specified function name
        /// </summary>
        /// <param name="name">The function name</param>
        public static Function CreateFunction(FunctionName name)
        {
            // Stays null for any FunctionName without a case below, and callers such as
            // Config.IsValid check for that null.
            Function function = null;
            switch (name)
            {
                case FunctionName.InstantAI:
                    function = new InstantAiFunction();
                    break;
                case FunctionName.WaveformAI:
                    function = new WaveformAiFunction();
                    break;
                // StaticAO, StaticDI and StaticDO are served by the classes named
                // InstantAoFunction, InstantDiFunction and InstantDoFunction.
                case FunctionName.StaticAO:
                    function = new InstantAoFunction();
                    break;
                case FunctionName.BufferedAO:
                    function = new BufferedAoFunction();
                    break;
                case FunctionName.StaticDI:
                    function = new InstantDiFunction();
                    break;
                case FunctionName.StaticDO:
                    function = new InstantDoFunction();
                    break;
                case FunctionName.EventCounter:
                    function = new EventCounterFunction();
                    break;
                case FunctionName.FrequencyMeasurement:
                    function = new FreqMeterFunction();
                    break;
                case FunctionName.PulseWidthMeasurement:
                    function = new PwMeterFunction();
                    break;
                case FunctionName.PulseOutputwithTimerInterrupt:
                    function = new TimerPulseFunction();
                    break;
                case FunctionName.DelayedPulseGeneration:
                    function = new OneShotFunction();
                    break;
                case FunctionName.PWMOutput:
                    function = new PwModulatorFunction();
                    break;
                case FunctionName.UpDownCounter:
                    function = new UdCounterFunction();
                    break;
                // The four buffered counter names each create their own class, separate from the
                // unbuffered counter classes above.
                case FunctionName.BufferedEventCounter:
                    function = new BfdEventCounterFunction();
                    break;
                case FunctionName.BufferedPulseWidthMeasurement:
                    function = new BfdPwMeterFunction();
                    break;
                case FunctionName.BufferedPWMOutput:
                    function = new BfdPwModulatorFunction();
                    break;
                case FunctionName.BufferedUpDownCounter:
                    function = new BfdUdCounterFunction();
                    break;
            }
            // A new object is returned on every call, so its constructor, which creates and reads
            // a device control, runs each time.
            return function;
        }
        
        /// <summary>
        /// Create new function with specified function name
        /// </summary>
        /// <param name="name">The function name</param>
        public static Function CreateFunction(string name)
        { 
            // Whatever FunctionName the conversion yields goes through the same switch, so an
            // unknown name also ends as null.
            FunctionName fName = Function.ConvertToFunctionName(name);
            return CreateFunction(fName);
        }

    }
}
