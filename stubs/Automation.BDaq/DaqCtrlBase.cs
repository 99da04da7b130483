// Stand-in for the data-acquisition driver's .NET API, which these machines lack: the control
// classes list and select the devices of a devices file instead of the hardware.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Automation.BDaq
{
    /// <summary>
    /// Identifies a device by its description and module index; the device number and access mode
    /// are not used here.
    /// </summary>
    public class DeviceInformation
    {
        public DeviceInformation(int deviceNumber, string description, AccessMode accessMode, int moduleIndex)
        {
            Description = description;
            ModuleIndex = moduleIndex;
        }

        public string Description { get; private set; }

        public int ModuleIndex { get; private set; }
    }

    /// <summary>
    /// A device of the devices file.
    /// </summary>
    public class DeviceTreeNode
    {
        internal DeviceTreeNode(XElement device)
        {
            Description = (string)device.Attribute("description");
            ModulesIndex = ((string)device.Attribute("modules") ?? "")
                .Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
        }

        public string Description { get; private set; }

        public int[] ModulesIndex { get; private set; }

        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// A control over the devices that have the kind of its features: the devices file's element
    /// named after the features class.
    /// </summary>
    public abstract class DaqCtrlBase
    {
        private readonly DeviceFeatures m_features;
        private readonly string m_kind;
        private DeviceInformation m_selectedDevice;

        protected DaqCtrlBase(DeviceFeatures features)
        {
            m_features = features;
            m_kind = features.GetType().Name;
        }

        /// <summary>
        /// The devices file: the one BDAQ_DEVICES names, else devices.xml beside this assembly
        /// where it was loaded from, before any shadow copy.
        /// </summary>
        private static IEnumerable<XElement> Devices()
        {
            string path = Environment.GetEnvironmentVariable("BDAQ_DEVICES");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(DaqCtrlBase).Assembly.CodeBase).LocalPath), "devices.xml");
            }
            return XDocument.Load(path).Root.Elements("device");
        }

        private IEnumerable<XElement> Supported()
        {
            return Devices().Where(d => d.Element(m_kind) != null);
        }

        public List<DeviceTreeNode> SupportedDevices
        {
            get { return Supported().Select(d => new DeviceTreeNode(d)).ToList(); }
        }

        /// <summary>
        /// Selects the supported device of that description when it lists that module index, and
        /// fills the features with its values; otherwise throws and keeps the selection.
        /// </summary>
        public DeviceInformation SelectedDevice
        {
            get { return m_selectedDevice; }
            set
            {
                XElement device = Supported().FirstOrDefault(d => (string)d.Attribute("description") == value.Description
                    && new DeviceTreeNode(d).ModulesIndex.Contains(value.ModuleIndex));
                if (device == null)
                {
                    throw new ArgumentException("No supported device \"" + value.Description + "\" with module index " + value.ModuleIndex);
                }
                m_features.Fill(device.Element(m_kind));
                m_selectedDevice = value;
            }
        }
    }

    public abstract class DaqCtrl<TFeatures> : DaqCtrlBase where TFeatures : DeviceFeatures, new()
    {
        protected DaqCtrl() : this(new TFeatures()) { }

        private DaqCtrl(TFeatures features) : base(features)
        {
            Features = features;
        }

        /// <summary>
        /// One object for the control's whole life, filled anew by each selection.
        /// </summary>
        public TFeatures Features { get; private set; }
    }

    public class InstantAiCtrl : DaqCtrl<AiFeatures> { }
    public class WaveformAiCtrl : DaqCtrl<AiFeatures> { }
    public class InstantAoCtrl : DaqCtrl<AoFeatures> { }
    public class BufferedAoCtrl : DaqCtrl<AoFeatures> { }
    public class InstantDiCtrl : DaqCtrl<DioFeatures> { }
    public class InstantDoCtrl : DaqCtrl<DioFeatures> { }
    public class EventCounterCtrl : DaqCtrl<CntrFeatures> { }
    public class FreqMeterCtrl : DaqCtrl<CntrFeatures> { }
    public class PwMeterCtrl : DaqCtrl<CntrFeatures> { }
    public class TimerPulseCtrl : DaqCtrl<CntrFeatures> { }
    public class OneShotCtrl : DaqCtrl<CntrFeatures> { }
    public class PwModulatorCtrl : DaqCtrl<CntrFeatures> { }
    public class UdCounterCtrl : DaqCtrl<CntrFeatures> { }
    public class BufferedEventCounterCtrl : DaqCtrl<CntrFeatures> { }
    public class BufferedPwMeterCtrl : DaqCtrl<CntrFeatures> { }
    public class BufferedPwModulatorCtrl : DaqCtrl<CntrFeatures> { }
    public class BufferedUdCounterCtrl : DaqCtrl<CntrFeatures> { }
}
