// Stand-in for the data-acquisition driver's .NET API, which these machines lack: the capability
// classes, filled from the selected device's element of the devices file.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Automation.BDaq
{
    /// <summary>
    /// Each property takes the value of the child element of its own name: a number, true or
    /// false, or an enum member; arrays as a list split by white space; a MathInterval as the
    /// attributes min, max and type; per-channel lists as one "channel" element a channel. A value
    /// the device lacks is left at 0, false or null.
    /// </summary>
    public abstract class DeviceFeatures
    {
        internal void Fill(XElement values)
        {
            foreach (PropertyInfo p in GetType().GetProperties())
            {
                XElement e = values.Element(p.Name);
                object value = p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : null;
                p.SetValue(this, e == null ? value : Parse(p.PropertyType, e), null);
            }
        }

        private static object Parse(Type type, XElement e)
        {
            if (type == typeof(MathInterval))
            {
                return new MathInterval((double)e.Attribute("min"), (double)e.Attribute("max"), (int)e.Attribute("type"));
            }
            if (type == typeof(CounterCapability[][]))
            {
                return e.Elements("channel").Select(c => (CounterCapability[])Parse(typeof(CounterCapability[]), c)).ToArray();
            }
            if (type == typeof(CounterClockSourceIndexer))
            {
                return new CounterClockSourceIndexer(e.Elements("channel").Select(c => (SignalDrop[])Parse(typeof(SignalDrop[]), c)).ToArray());
            }
            if (type.IsArray)
            {
                string[] items = e.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    array.SetValue(ParseItem(type.GetElementType(), items[i]), i);
                }
                return array;
            }
            return ParseItem(type, e.Value.Trim());
        }

        private static object ParseItem(Type type, string text)
        {
            return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The sample clock sources of each counter channel.
    /// </summary>
    public class CounterClockSourceIndexer
    {
        private readonly SignalDrop[][] m_sources;

        internal CounterClockSourceIndexer(SignalDrop[][] sources)
        {
            m_sources = sources;
        }

        public SignalDrop[] this[int channel]
        {
            get { return m_sources[channel]; }
        }
    }

    public class AiFeatures : DeviceFeatures
    {
        public int Resolution { get; private set; }
        public int DataSize { get; private set; }
        public int DataMask { get; private set; }
        public double TimestampResolution { get; private set; }
        public int ChannelCountMax { get; private set; }
        public AiSignalType[] ConnectionTypes { get; private set; }
        public bool OverallConnection { get; private set; }
        public ValueRange[] ValueRanges { get; private set; }
        public bool OverallValueRange { get; private set; }
        public BurnoutRetType[] BurnoutReturnTypes { get; private set; }
        public CouplingType[] CouplingTypes { get; private set; }
        public IepeType[] IepeTypes { get; private set; }
        public ImpedanceType[] ImpedanceTypes { get; private set; }
        public FilterType[] FilterTypes { get; private set; }
        public bool ThermoSupported { get; private set; }
        public int[] CjcChannels { get; private set; }
        public bool BufferedAiSupported { get; private set; }
        public SamplingMethod SamplingMethod { get; private set; }
        public int ChannelStartBase { get; private set; }
        public int ChannelCountBase { get; private set; }
        public SignalDrop[] ConvertClockSources { get; private set; }
        public MathInterval ConvertClockRange { get; private set; }
        public bool TriggerSupported { get; private set; }
        public int TriggerCount { get; private set; }
        public bool Retriggerable { get; private set; }
        public FilterType[] TriggerFilterTypes { get; private set; }
        public SignalDrop[] TriggerSources { get; private set; }
        public TriggerAction[] TriggerActions { get; private set; }
        public MathInterval TriggerDelayRange { get; private set; }
        public SignalDrop[] Trigger1Sources { get; private set; }
        public TriggerAction[] Trigger1Actions { get; private set; }
        public MathInterval Trigger1DelayRange { get; private set; }
        public SignalDrop[] Trigger2Sources { get; private set; }
        public TriggerAction[] Trigger2Actions { get; private set; }
        public MathInterval Trigger2DelayRange { get; private set; }
        public SignalDrop[] Trigger3Sources { get; private set; }
        public TriggerAction[] Trigger3Actions { get; private set; }
        public MathInterval Trigger3DelayRange { get; private set; }
    }

    public class AoFeatures : DeviceFeatures
    {
        public int Resolution { get; private set; }
        public int DataSize { get; private set; }
        public int DataMask { get; private set; }
        public int ChannelCountMax { get; private set; }
        public ValueRange[] ValueRanges { get; private set; }
        public bool ExternalRefAntiPolar { get; private set; }
        public MathInterval ExternalRefRange { get; private set; }
        public bool BufferedAoSupported { get; private set; }
        public SamplingMethod SamplingMethod { get; private set; }
        public int ChannelStartBase { get; private set; }
        public int ChannelCountBase { get; private set; }
        public SignalDrop[] ConvertClockSources { get; private set; }
        public MathInterval ConvertClockRange { get; private set; }
        public bool TriggerSupported { get; private set; }
        public int TriggerCount { get; private set; }
        public SignalDrop[] TriggerSources { get; private set; }
        public TriggerAction[] TriggerActions { get; private set; }
        public MathInterval TriggerDelayRange { get; private set; }
        public SignalDrop[] Trigger1Sources { get; private set; }
        public TriggerAction[] Trigger1Actions { get; private set; }
        public MathInterval Trigger1DelayRange { get; private set; }
    }

    public class DioFeatures : DeviceFeatures
    {
        public bool PortProgrammable { get; private set; }
        public int ChannelCountMax { get; private set; }
        public int PortCount { get; private set; }
        public byte[] PortsType { get; private set; }
        public bool DiSupported { get; private set; }
        public byte[] DiDataMask { get; private set; }
        public bool DiNoiseFilterSupported { get; private set; }
        public byte[] DiNoiseFilterOfChannels { get; private set; }
        public bool DiintSupported { get; private set; }
        public byte[] DiintOfChannels { get; private set; }
        public ActiveSignal[] DiintTriggerEdges { get; private set; }
        public bool DiintGateSupported { get; private set; }
        public byte[] DiintGateOfChannels { get; private set; }
        public bool DiCosintSupported { get; private set; }
        public byte[] DiCosintOfPorts { get; private set; }
        public bool DiPmintSupported { get; private set; }
        public byte[] DiPmintOfPorts { get; private set; }
        public bool DoSupported { get; private set; }
        public byte[] DoDataMask { get; private set; }
    }

    public class CntrFeatures : DeviceFeatures
    {
        public int ChannelCountMax { get; private set; }
        public int Resolution { get; private set; }
        public int DataSize { get; private set; }
        public CounterCapability[][] Capabilities { get; private set; }
        public bool NoiseFilterSupported { get; private set; }
        public byte[] NoiseFilterOfChannels { get; private set; }
        public FreqMeasureMethod[] FmMethods { get; private set; }
        public CounterCascadeGroup[] PiCascadeGroup { get; private set; }
        public MathInterval TmrFrequencyRange { get; private set; }
        public MathInterval OsDelayCountRange { get; private set; }
        public MathInterval PoHiPeriodRange { get; private set; }
        public MathInterval PoLoPeriodRange { get; private set; }
        public CountingType[] UdCountingTypes { get; private set; }
        public int[] UdInitialValues { get; private set; }
        public EventId[] UdSnapEventSources { get; private set; }
        public SignalDrop[] SampleClockSources { get; private set; }
        public CounterClockSourceIndexer EcSampleClockSources { get; private set; }
        public CounterClockSourceIndexer PiSampleClockSources { get; private set; }
        public CounterClockSourceIndexer PoSampleClockSources { get; private set; }
        public CounterClockSourceIndexer UdSampleClockSources { get; private set; }
        public int TriggerCount { get; private set; }
        public SignalDrop[] TriggerSources { get; private set; }
        public TriggerAction[] TriggerActions { get; private set; }
    }
}
