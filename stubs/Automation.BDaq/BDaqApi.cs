// Stand-in for the data-acquisition driver's .NET API, which these machines lack: the enums and
// value types that the dialog library uses, and the enum-to-text lookup.
using System;
using System.Linq;

namespace Automation.BDaq
{
    public static class BDaqApi
    {
        /// <summary>
        /// The text of an enum value: its member's name, or the number where it has none.
        /// </summary>
        public static string AdxEnumToString(Enum value)
        {
            return AdxEnumToString(value.GetType().Name, Convert.ToInt32(value));
        }

        /// <summary>
        /// Same as above for an enum of this API given by its type name.
        /// </summary>
        public static string AdxEnumToString(string enumTypeName, int value)
        {
            Type type = typeof(BDaqApi).Assembly.GetTypes().FirstOrDefault(t => t.IsEnum && t.Name == enumTypeName);
            string name = type == null ? null : Enum.GetName(type, Enum.ToObject(type, value));
            return name ?? value.ToString();
        }
    }

    /// <summary>
    /// A range of values; Type holds the bits that close or open each side.
    /// </summary>
    public struct MathInterval
    {
        public MathInterval(double min, double max, int type)
        {
            Min = min;
            Max = max;
            Type = type;
        }

        public double Min;
        public double Max;
        public int Type;
    }

    public enum AccessMode { ModeRead, ModeWrite }

    public enum ValueRange { V_Neg10To10, V_Neg5To5, V_0To10, V_0To5, mA_0To20, mA_4To20 }

    public enum AiSignalType { SingleEnded, Differential }

    public enum IepeType { IepeNone, Iepe4mA, Iepe10mA }

    public enum CouplingType { DcCoupling, AcCoupling }

    public enum ImpedanceType { Impedance1M, Impedance50 }

    public enum FilterType { FilterNone, LowPass, HighPass }

    public enum BurnoutRetType { Current, UpLimit, LowLimit }

    public enum SamplingMethod { EqualTimeSwitch, Simultaneous }

    public enum SignalDrop { SignalNone, InternalClock, ExternalClock, DigitalTrigger0, DigitalTrigger1, AnalogTrigger }

    public enum TriggerAction { ActionNone, DelayToStart, DelayToStop }

    public enum ActiveSignal { RisingEdge, FallingEdge, BothEdges }

    public enum DioPortDir { Input = 0x00, LinHout = 0xF0, LoutHin = 0x0F, Output = 0xFF }

    public enum DioPortType { PortDi, PortDo, PortDio }

    public enum CounterCapability
    {
        InstantEventCount, InstantFreqMeter, InstantPwmIn, TimerPulse, OneShot, InstantPwmOut, UpDownCount,
        BufferedEventCount, BufferedPwmIn, BufferedPwmOut, BufferedUpDownCount
    }

    public enum CounterCascadeGroup { NoGroup, Cntr0Cntr1, Cntr2Cntr3 }

    public enum FreqMeasureMethod { AutoAdaptive, PulseCounting, PeriodInverse }

    public enum CountingType { PulseDirection, TwoPulse, AbPhaseX1, AbPhaseX2, AbPhaseX4 }

    public enum EventId { Index0 = 1, Overflow0, Underflow0 }
}
