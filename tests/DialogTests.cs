/*
 * Drives the property dialog, the class main, as a user would, through DialogDriver. Open runs a
 * callback against the open dialog and returns the dialog, so PropertyValue and Config can be
 * checked after it closes; it can also take six strings of a saved config to restore. Selected,
 * Items, Find, Choose and Press reach the dialog's lists and controls by name. The tests cover the
 * first selections and the cascade that empties the lower lists and disables OK when a level has
 * nothing to show. They also cover how OK composes the property text, and how a config is restored
 * or rejected.
 */
using System;
using System.Linq;
using DAQNavi_Property_Assistant;
using Xunit;

namespace PropertyAssistant.Tests
{
    /// <summary>
    /// The dialog's jobs, each as a user runs it through the dialog.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// All 17 components in the order the function_name list must show them.
        /// </summary>
        static readonly string[] Components = { "Instant AI", "Waveform AI", "Static AO", "Buffered AO",
            "Static DI", "Static DO", "Event Counter", "Frequency Measurement", "Pulse Width Measurement",
            "Pulse Output with Timer Interrupt", "Delayed Pulse Generation", "PWM Output", "UpDown Counter",
            "Buffered Event Counter", "Buffered Pulse Width Measurement", "Buffered PWM Output",
            "Buffered UpDown Counter" };

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from TestDevices.xml. A
        /// test that calls UseDevices again replaces that file for its own run only.
        /// </summary>
        public DialogTests()
        {
            DialogDriver.UseDevices("TestDevices.xml");
        }

        /// <summary>
        /// The choices a dialog shows, top to bottom.
        /// </summary>
        static string[] Choices(main d)
        {
            // The lists are read top to bottom as component, device, module, property, first value
            // and second value. A list with no selection gives null; the restored Frequency
            // Measurement config shows this in the last slot.
            return new[] { "function_name", "device_desc", "module_index", "property_name", "property_value1", "property_value2" }
                .Select(name => d.Selected(name)).ToArray();
        }

        /// <summary>
        /// How many items the named lists hold together.
        /// </summary>
        static int Listed(main d, params string[] names)
        {
            // Tests start the total at -1, so a callback that never ran cannot pass for empty
            // lists, which would give 0.
            return names.Sum(name => d.Items(name).Length);
        }

        [Fact]
        public void OpeningListsTheComponentsAndChoosesTheFirstItemsDownToTheValues()
        {
            string[] components = null, modules = null, choices = null;
            DialogDriver.Open(d =>
            {
                components = d.Items("function_name");
                modules = d.Items("module_index");
                choices = Choices(d);
            });
            Assert.Equal(Components, components);
            // TestDev,BID#0 offers modules 0 and 2 only, so the module list does not count up from
            // zero.
            Assert.Equal(new[] { "0", "2" }, modules);
            // With channel properties, the stop list also starts at its first item, so both values
            // read "0".
            Assert.Equal(new[] { "Instant AI", "TestDev,BID#0", "0", "Scanning Channel", "0", "0" }, choices);
        }

        [Fact]
        public void AComponentWithoutDevicesEmptiesTheListsAndDisablesOk()
        {
            DialogDriver.UseDevices("AiOnlyDevices.xml");
            // Each flag starts at the opposite of what the test expects, so the asserts fail if
            // the callback never set them.
            bool okBefore = false, okAfter = true;
            int listed = -1;
            DialogDriver.Open(d =>
            {
                okBefore = d.Find("OK").Enabled;
                // AiOnlyDevices.xml has no device for Static AO, so every list below the component
                // ends up empty.
                d.Choose("function_name", "Static AO");
                okAfter = d.Find("OK").Enabled;
                listed = Listed(d, "device_desc", "module_index", "property_name", "property_value1", "property_value2");
            });
            Assert.True(okBefore);
            Assert.False(okAfter);
            Assert.Equal(0, listed);
        }

        [Fact]
        public void ADeviceWithoutModuleIndicesEmptiesTheListsAndDisablesOk()
        {
            bool ok = true;
            int listed = -1;
            DialogDriver.Open(d =>
            {
                // The dialog lists no module for TestDev,BID#1, so the property and value lists
                // have nothing to draw on. LibraryTests still select "TestDev,BID#1/module0"
                // through setSelectedDevice.
                d.Choose("device_desc", "TestDev,BID#1");
                listed = Listed(d, "module_index", "property_name", "property_value1", "property_value2");
                ok = d.Find("OK").Enabled;
            });
            Assert.Equal(0, listed);
            Assert.False(ok);
        }

        [Fact]
        public void ADeviceWhosePropertiesFailShowsTheNoticeEmptiesTheListsAndDisablesOk()
        {
            DialogDriver.UseDevices("AiOnlyDevices.xml");
            bool ok = true;
            int notices = 0, listed = -1;
            DialogDriver.Open(d =>
            {
                // CloseNotices counts the notice boxes closed while the action runs. Exactly one
                // must appear when choosing AiOnly,BID#1, whose properties fail to load.
                notices = DialogDriver.CloseNotices(() => d.Choose("device_desc", "AiOnly,BID#1"));
                listed = Listed(d, "property_name", "property_value1", "property_value2");
                ok = d.Find("OK").Enabled;
            });
            Assert.Equal(1, notices);
            Assert.False(ok);
            Assert.Equal(0, listed);
        }

        [Fact]
        public void StartAndStopChannelsOkComposesDeviceModuleMaskAndRange()
        {
            string[] labels = null, stops = null;
            var dialog = DialogDriver.Open(d =>
            {
                d.Choose("function_name", "Waveform AI");
                d.Choose("module_index", "2");
                // Picking start channel 3 narrows the stop list to 3 through 7, the start and
                // every channel after it.
                d.Choose("property_value1", "3");
                labels = new[] { d.Find("property_value_label1").Text, d.Find("property_value_label2").Text };
                stops = d.Items("property_value2");
                d.Choose("property_value2", "7");
                d.Press("OK");
            });
            Assert.Equal(new[] { "Channel Start:", "Channel Stop:" }, labels);
            Assert.Equal(new[] { "3", "4", "5", "6", "7" }, stops);
            // The text is built as device, "/module" plus the module index, then "/ai" plus start
            // and stop joined by a colon: here "TestDev,BID#0" + "/module2" + "/ai3:7".
            Assert.Equal("TestDev,BID#0/module2/ai3:7", dialog.PropertyValue);
            Config c = dialog.Config;
            // The config keeps the same six choices the lists showed, in the order that Choices
            // reads them.
            Assert.Equal(new[] { "Waveform AI", "TestDev,BID#0", "2", "Scanning Channel", "3", "7" },
                new[] { c.FunctionName, c.DeviceDescription, c.ModuleIndex, c.PropertyName, c.PropertyValue1, c.PropertyValue2 });
        }

        [Fact]
        public void ACounterChannelOkComposesTheSingleChannel()
        {
            string label = null;
            bool stopShown = true;
            string[] channels = null;
            var dialog = DialogDriver.Open(d =>
            {
                d.Choose("function_name", "Event Counter");
                label = d.Find("property_value_label1").Text;
                stopShown = d.Find("property_value2").Visible;
                channels = d.Items("property_value1");
                // Channels 0, 2 and 5 are the channels whose capability matches Event Counter;
                // LibraryTests reads the same list from Capabilities.
                d.Choose("property_value1", "5");
                d.Press("OK");
            });
            Assert.Equal("Channel:", label);
            Assert.False(stopShown);
            Assert.Equal(new[] { "0", "2", "5" }, channels);
            // A counter takes one channel, so the text is the device plus "/cntr5" with no range,
            // and the config keeps no second value.
            Assert.Equal("TestDev,BID#0/cntr5", dialog.PropertyValue);
            Assert.Null(dialog.Config.PropertyValue2);
        }

        [Fact]
        public void AnotherPropertyOkGivesTheValueAlone()
        {
            string label = null;
            bool stopShown = true;
            var dialog = DialogDriver.Open(d =>
            {
                d.Choose("module_index", "2");
                // Module 2 is chosen first because the property list depends on the module.
                d.Choose("property_name", "Value Range");
                label = d.Find("property_value_label1").Text;
                stopShown = d.Find("property_value2").Visible;
                d.Choose("property_value1", "V_0To10");
                d.Press("OK");
            });
            Assert.Equal("Value Range:", label);
            Assert.False(stopShown);
            // For any property other than Scanning Channel, the text is the chosen value alone,
            // with no device or module.
            Assert.Equal("V_0To10", dialog.PropertyValue);
            Assert.Equal("Value Range", dialog.Config.PropertyName);
            Assert.Null(dialog.Config.PropertyValue2);
        }

        [Fact]
        public void CancelLeavesNoPropertyValue()
        {
            var dialog = DialogDriver.Open(d => d.Press("Cancel"));
            // Cancel leaves PropertyValue null, unlike OK, which always composes some text.
            Assert.Null(dialog.PropertyValue);
        }

        [Fact]
        public void AValidConfigRestoresEachChoice()
        {
            string[] choices = null;
            DialogDriver.Open(d => choices = Choices(d),
                "Frequency Measurement", "TestDev,BID#0", "2", "Method", "PeriodInverse", "");
            Assert.Equal(new[] { "Frequency Measurement", "TestDev,BID#0", "2", "Method", "PeriodInverse", null }, choices);

            // "Buffered AI" is not among the listed components, yet it restores as Waveform AI
            // with every other choice kept.
            DialogDriver.Open(d => choices = Choices(d), "Buffered AI", "TestDev,BID#0", "2", "Scanning Channel", "3", "6");
            Assert.Equal(new[] { "Waveform AI", "TestDev,BID#0", "2", "Scanning Channel", "3", "6" }, choices);
        }

        [Theory]
        [InlineData("NoSuchDev,BID#9", "0")]
        [InlineData("TestDev,BID#0", "7")]
        [InlineData("TestDev,BID#0", "two")]
        public void AnInvalidConfigChoosesTheFirstItems(string device, string module)
        {
            string[] choices = null;
            DialogDriver.Open(d => choices = Choices(d), "Waveform AI", device, module, "Scanning Channel", "3", "6");
            Assert.Equal(new[] { "Instant AI", "TestDev,BID#0", "0", "Scanning Channel", "0", "0" }, choices);
        }
    }
}
