/*
 * Checks, component by component, which properties a Function lists for a device and the values of
 * each. Each property is written as its name, a colon, then its values joined by spaces, so a
 * whole list compares as one string array. The device is assigned directly as a DeviceInformation,
 * so these tests do not go through setSelectedDevice's parsing. Optional properties such as
 * coupling, triggers, clock sources or direction appear only where the device's features supply
 * them. Counters list only channels whose capability matches the component.
 */
using System.Linq;
using Automation.BDaq;
using DAQNavi_Property_Assistant;
using Xunit;

namespace PropertyAssistant.Tests
{
    /// <summary>
    /// Each component lists its properties from the selected device as the dialog asks for them.
    /// </summary>
    public class PropertiesTests
    {
        /// <summary>
        /// Every analog and counter trigger below lists these same two edges. The digital input
        /// trigger edge instead differs by device.
        /// </summary>
        const string Edges = "RisingEdge FallingEdge";

        public PropertiesTests()
        {
            DialogDriver.UseDevices("TestDevices.xml");
        }

        /// <summary>
        /// The component's properties on module 0 of the device, each as "name: values".
        /// </summary>
        static string[] PropertiesOf(string component, string device)
        {
            Function function = FunctionFactory.CreateFunction(component);
            // SelectedDevice is set straight from the description, with no module text to parse.
            function.SelectedDevice = new DeviceInformation(-1, device, AccessMode.ModeRead, 0);
            // A property's ToString gives its name, and its Values are joined by single spaces.
            return function.Properties.Select(p => p + ": " + string.Join(" ", p.Values)).ToArray();
        }

        [Fact]
        public void AnalogInputListsTheOptionalTypesAndTriggersTheDeviceHas()
        {
            // Instant AI stops at the type lists. Waveform AI adds the convert clock and trigger
            // groups, each trigger with a source, an action and an edge list.
            Assert.Equal(new[] { "Scanning Channel: 0 1 2 3 4 5 6 7", "Value Range: V_Neg10To10 V_0To10",
                "Signal Type: SingleEnded Differential", "Iepe Type: IepeNone Iepe4mA" },
                PropertiesOf("Instant AI", "TestDev,BID#0"));
            Assert.Equal(new[] { "Scanning Channel: 0 1 2 3 4 5 6 7", "Value Range: V_Neg10To10 V_0To10",
                "Signal Type: SingleEnded Differential", "Iepe Type: IepeNone Iepe4mA", "Convert Clock Source: InternalClock",
                "Trigger Source: SignalNone DigitalTrigger0", "Trigger Action: DelayToStart", "Trigger Edge: " + Edges,
                "Trigger1 Source: AnalogTrigger", "Trigger1 Action: DelayToStop", "Trigger1 Edge: " + Edges },
                PropertiesOf("Waveform AI", "TestDev,BID#0"));
            // On BID#1, coupling, impedance, filter and burnout types appear, and Trigger1 to
            // Trigger3 are listed with no unnumbered Trigger group.
            Assert.Equal(new[] { "Scanning Channel: 0 1", "Value Range: mA_4To20", "Signal Type: Differential",
                "Iepe Type: Iepe10mA", "Coupling Type: AcCoupling", "Impedance Type: Impedance50", "Filter Type: LowPass",
                "Burnout Return Type: UpLimit", "Convert Clock Source: ExternalClock",
                "Trigger1 Source: DigitalTrigger1", "Trigger1 Action: DelayToStart", "Trigger1 Edge: " + Edges,
                "Trigger2 Source: DigitalTrigger0", "Trigger2 Action: DelayToStop", "Trigger2 Edge: " + Edges,
                "Trigger3 Source: AnalogTrigger", "Trigger3 Action: ActionNone", "Trigger3 Edge: " + Edges },
                PropertiesOf("Waveform AI", "TestDev,BID#1"));
        }

        [Fact]
        public void AnalogOutputListsTriggersOnlyWhereSupported()
        {
            // Static AO never lists a clock. Buffered AO on BID#0 lists the convert clock sources
            // but no trigger, while BID#1 adds one trigger group.
            Assert.Equal(new[] { "Scanning Channel: 0 1", "Value Range: V_0To5" }, PropertiesOf("Static AO", "TestDev,BID#0"));
            Assert.Equal(new[] { "Scanning Channel: 0 1", "Value Range: V_0To5", "Convert Clock Source: InternalClock ExternalClock" },
                PropertiesOf("Buffered AO", "TestDev,BID#0"));
            Assert.Equal(new[] { "Scanning Channel: 0", "Value Range: V_Neg5To5", "Convert Clock Source: ExternalClock",
                "Trigger Source: DigitalTrigger1", "Trigger Action: DelayToStop", "Trigger Edge: " + Edges },
                PropertiesOf("Buffered AO", "TestDev,BID#1"));
        }

        [Fact]
        public void DigitalPortsListDirectionAndEdgesOnlyWhereSupported()
        {
            // On BID#0 the channels are 0 to 2, as many as the three port types LibraryTests reads
            // for this device, and no other property appears.
            Assert.Equal(new[] { "Scanning Channel: 0 1 2" }, PropertiesOf("Static DI", "TestDev,BID#0"));
            Assert.Equal(new[] { "Scanning Channel: 0 1 2" }, PropertiesOf("Static DO", "TestDev,BID#0"));
            string direction = "Direction: Input LinHout LoutHin Output";
            // BID#1 adds the direction list to both components, but only digital input gets a
            // trigger edge list, here FallingEdge and BothEdges.
            Assert.Equal(new[] { "Scanning Channel: 0 1", direction, "Trigger Edge: FallingEdge BothEdges" },
                PropertiesOf("Static DI", "TestDev,BID#1"));
            Assert.Equal(new[] { "Scanning Channel: 0 1", direction }, PropertiesOf("Static DO", "TestDev,BID#1"));
        }

        [Fact]
        public void EachCounterListsTheChannelsOfItsOwnCapability()
        {
            Assert.Equal(new[] { "Scanning Channel: 0 2 5" }, PropertiesOf("Event Counter", "TestDev,BID#0"));
            // Frequency Measurement adds its measuring method; the other simple counters list
            // channels only.
            Assert.Equal(new[] { "Scanning Channel: 1 4", "Method: PeriodInverse" },
                PropertiesOf("Frequency Measurement", "TestDev,BID#0"));
            Assert.Equal(new[] { "Scanning Channel: 1" }, PropertiesOf("Pulse Width Measurement", "TestDev,BID#0"));
            Assert.Equal(new[] { "Scanning Channel: 0 4" }, PropertiesOf("Pulse Output with Timer Interrupt", "TestDev,BID#0"));
            Assert.Equal(new[] { "Scanning Channel: 1 5" }, PropertiesOf("Delayed Pulse Generation", "TestDev,BID#0"));
            Assert.Equal(new[] { "Scanning Channel: 2 5" }, PropertiesOf("PWM Output", "TestDev,BID#0"));
            // The initial values are shown as eight hex digits each, so 255 reads as 000000FF and
            // 0 as 00000000.
            Assert.Equal(new[] { "Scanning Channel: 2 3", "Signal Counting Type: TwoPulse", "Initial Value: 000000FF 00000000" },
                PropertiesOf("UpDown Counter", "TestDev,BID#0"));
        }

        [Fact]
        public void BufferedCountersListChannelZerosClockSourcesAndTriggersByCount()
        {
            // Each buffered counter adds one sample clock source list after its channels. The
            // channels are those of the component's own capability, as LibraryTests reads them.
            Assert.Equal(new[] { "Scanning Channel: 0 4", "Sample Clock Source: ExternalClock" },
                PropertiesOf("Buffered Event Counter", "TestDev,BID#0"));
            Assert.Equal(new[] { "Scanning Channel: 1", "Sample Clock Source: DigitalTrigger0" },
                PropertiesOf("Buffered Pulse Width Measurement", "TestDev,BID#0"));
            Assert.Equal(new[] { "Scanning Channel: 2", "Sample Clock Source: DigitalTrigger1" },
                PropertiesOf("Buffered PWM Output", "TestDev,BID#0"));
            Assert.Equal(new[] { "Scanning Channel: 3 5", "Signal Counting Type: TwoPulse", "Sample Clock Source: DigitalTrigger0" },
                PropertiesOf("Buffered UpDown Counter", "TestDev,BID#0"));
            // Only BID#1 adds a trigger group to Buffered UpDown Counter, with two actions. Its
            // counting type is AbPhaseX1, where BID#0 has TwoPulse.
            Assert.Equal(new[] { "Scanning Channel: 0 1", "Signal Counting Type: AbPhaseX1", "Sample Clock Source: ExternalClock",
                "Trigger Source: DigitalTrigger0", "Trigger Action: DelayToStart DelayToStop", "Trigger Edge: " + Edges },
                PropertiesOf("Buffered UpDown Counter", "TestDev,BID#1"));
        }
    }
}
