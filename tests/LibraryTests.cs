/*
 * Tests the library calls that the dialog relies on, without opening it. FunctionFactory builds a
 * Function from a component name or a FunctionName, and setSelectedDevice picks a device and
 * module from text such as "TestDev,BID#0/module2". The GetFeatureValue_ readers then fetch a
 * feature of the selected device by its property name. The tests pin how each reader converts
 * types, how intervals and port types become text, and how counter capabilities become channel
 * lists. They also pin what comes back for an unknown name or a mismatched type, and which device
 * texts setSelectedDevice refuses.
 */
using System;
using System.Linq;
using Automation.BDaq;
using DAQNavi_Property_Assistant;
using Xunit;

namespace PropertyAssistant.Tests
{
    /// <summary>
    /// The library's public calls: features by name, selecting a device by text, creating a
    /// component by name.
    /// </summary>
    public class LibraryTests
    {
        public LibraryTests()
        {
            DialogDriver.UseDevices("TestDevices.xml");
        }

        /// <summary>
        /// The selection is asserted here, so a rejected device text fails at once rather than
        /// later as a wrong feature value.
        /// </summary>
        static Function Selected(string component, string device)
        {
            Function function = FunctionFactory.CreateFunction(component);
            Assert.True(function.setSelectedDevice(device));
            return function;
        }

        [Fact]
        public void EachFeatureIsReadFromTheSelectedDeviceByItsName()
        {
            // Every Feature a component lists must name a real property on the type of its Owner,
            // checked by reflection. A renamed or misspelled feature fails here, naming the
            // component and the feature.
            foreach (string name in Function.All_Function_Names)
            {
                foreach (Feature f in FunctionFactory.CreateFunction(name).Features)
                {
                    Assert.True(f.Owner.GetType().GetProperty(f.Name) != null, name + " lists " + f.Name);
                }
            }
            Function ai = Selected("Waveform AI", "TestDev,BID#0/module0");
            Assert.Equal(37, ai.Features.Length);
            Assert.Equal(8, ai.GetFeatureValue_Int32("ChannelCountMax"));
            // The double is returned as stored; enum values, such as SamplingMethod and the
            // ValueRanges members, come back as their member names.
            Assert.Equal(0.5, ai.GetFeatureValue_Double("TimestampResolution"));
            Assert.True(ai.GetFeatureValue_Bool("OverallConnection"));
            Assert.Equal("Simultaneous", ai.GetFeatureValue_String("SamplingMethod"));
            Assert.Equal(new[] { "V_Neg10To10", "V_0To10" }, ai.GetFeatureValue_StringArray("ValueRanges"));
            // Each int[] or byte[] feature is returned element for element, with no change of
            // type.
            Assert.Equal(new[] { 1, 3 }, ai.GetFeatureValue_Int32Array("CjcChannels"));
            Function di = Selected("Static DI", "TestDev,BID#0/module0");
            Assert.Equal(new byte[] { 255, 15 }, di.GetFeatureValue_Uint8Array("DiDataMask"));
        }

        [Fact]
        public void RangesReadWithTheBracketsOfTheirTypeBits()
        {
            Function ai = Selected("Waveform AI", "TestDev,BID#0/module2");
            Assert.Equal("[0,10]", ai.GetFeatureValue_String("ConvertClockRange"));
            Assert.Equal("(0,10)", ai.GetFeatureValue_String("TriggerDelayRange"));
            Assert.Equal("(0,10)", ai.GetFeatureValue_String("Trigger1DelayRange"));
            Assert.Equal("[0,10)", ai.GetFeatureValue_String("Trigger2DelayRange"));
            Assert.Equal("0,10]", ai.GetFeatureValue_String("Trigger3DelayRange"));
        }

        [Fact]
        public void PortsTypeReadsAsPortTypeNames()
        {
            // PortsType is stored as bytes but read as port type names. Static DI and Static DO
            // give the same three names for the same module.
            string[] names = { "PortDi", "PortDio", "PortDo" };
            Assert.Equal(names, Selected("Static DI", "TestDev,BID#0/module0").GetFeatureValue_StringArray("PortsType"));
            Assert.Equal(names, Selected("Static DO", "TestDev,BID#0/module0").GetFeatureValue_StringArray("PortsType"));
        }

        [Fact]
        public void CounterCapabilitiesReadAsTheChannelsOfTheComponentAndSnapEventsAsNumbers()
        {
            string[] counters = { "Event Counter", "Frequency Measurement", "Pulse Width Measurement",
                "Pulse Output with Timer Interrupt", "Delayed Pulse Generation", "PWM Output", "UpDown Counter",
                "Buffered Event Counter", "Buffered Pulse Width Measurement", "Buffered PWM Output", "Buffered UpDown Counter" };
            // Each row lists the channels of module 0 whose capabilities include that component's
            // own. For example, Event Counter gives 0, 2 and 5, the same channels the dialog
            // offers.
            int[][] channels = { new[] { 0, 2, 5 }, new[] { 1, 4 }, new[] { 1 }, new[] { 0, 4 }, new[] { 1, 5 }, new[] { 2, 5 },
                new[] { 2, 3 }, new[] { 0, 4 }, new[] { 1 }, new[] { 2 }, new[] { 3, 5 } };
            for (int i = 0; i < counters.Length; i++)
            {
                Assert.Equal(channels[i], Selected(counters[i], "TestDev,BID#0/module0").GetFeatureValue_Int32Array("Capabilities"));
            }
            // TestDev,BID#0 has no snap event sources, so the reader returns null. On BID#1 the
            // EventId members come back as their numbers, 1 and 3, not as names.
            Assert.Null(Selected("UpDown Counter", "TestDev,BID#0/module0").GetFeatureValue_Int32Array("UdSnapEventSources"));
            Assert.Equal(new[] { 1, 3 }, Selected("UpDown Counter", "TestDev,BID#1/module0").GetFeatureValue_Int32Array("UdSnapEventSources"));
            Assert.Equal(new[] { 1, 3 }, Selected("Buffered UpDown Counter", "TestDev,BID#1/module0").GetFeatureValue_Int32Array("UdSnapEventSources"));
        }

        [Fact]
        public void AnUnknownNameOrAnotherTypeReadsAsNothing()
        {
            Function ai = Selected("Waveform AI", "TestDev,BID#0/module0");
            string unknown = "NoSuchFeature";
            // An unknown name gives each reader's default: 0, 0.0, false or 0, an empty string
            // rather than null from the string reader, and null from every array reader.
            Assert.Equal(0, ai.GetFeatureValue_Int32(unknown));
            Assert.Equal(0.0, ai.GetFeatureValue_Double(unknown));
            Assert.False(ai.GetFeatureValue_Bool(unknown));
            Assert.Equal(0, ai.GetFeatureValue_Uint8(unknown));
            Assert.Equal("", ai.GetFeatureValue_String(unknown));
            Assert.Null(ai.GetFeatureValue_StringArray(unknown));
            Assert.Null(ai.GetFeatureValue_Int32Array(unknown));
            Assert.Null(ai.GetFeatureValue_Uint8Array(unknown));

            // A type mismatch gives the same defaults with no conversion. The double
            // TimestampResolution (0.5) reads as 0 through the Int32 reader, not as a rounded
            // value, and the int[] CjcChannels is not narrowed to bytes.
            Assert.Equal(0, ai.GetFeatureValue_Int32("TimestampResolution"));
            Assert.Equal(0.0, ai.GetFeatureValue_Double("ChannelCountMax"));
            Assert.False(ai.GetFeatureValue_Bool("ChannelCountMax"));
            Assert.Equal(0, ai.GetFeatureValue_Uint8("ChannelCountMax"));
            Assert.Equal("", ai.GetFeatureValue_String("ValueRanges"));
            Assert.Null(ai.GetFeatureValue_StringArray("ConvertClockRange"));
            Assert.Null(ai.GetFeatureValue_Int32Array("ValueRanges"));
            Assert.Null(ai.GetFeatureValue_Uint8Array("CjcChannels"));
        }

        [Fact]
        public void SetSelectedDeviceSelectsTheDescribedDeviceAndModule()
        {
            Function ai = FunctionFactory.CreateFunction(FunctionName.InstantAI);
            Assert.True(ai.setSelectedDevice("TestDev,BID#1/module0"));
            // The module part is split off, so Description holds only the device text. A
            // property's ToString gives its name, here "Scanning Channel".
            Assert.Equal("TestDev,BID#1", ai.SelectedDevice.Description);
            Assert.Equal("Scanning Channel: 0 1", ai.Properties[0] + ": " + string.Join(" ", ai.Properties[0].Values));
        }

        [Theory]
        [InlineData("")]
        [InlineData("TestDev,BID#0")]
        [InlineData("TestDev,BID#0/module0/x")]
        [InlineData("TestDev,BID#0/unit0")]
        [InlineData("TestDev,BID#0/moduleA")]
        [InlineData("NoSuchDev,BID#9/module0")]
        public void SetSelectedDeviceRejectsMalformedOrUnknownText(string text)
        {
            // A valid selection comes first, so the test can show that a refused text leaves it in
            // place.
            Function ai = FunctionFactory.CreateFunction(FunctionName.InstantAI);
            Assert.True(ai.setSelectedDevice("TestDev,BID#1/module0"));
            // Refused are: an empty text, a missing module, an extra segment, a prefix other than
            // "module", a module that is not a number, and a device that is not in the file. Each
            // returns false and leaves SelectedDevice unchanged.
            Assert.False(ai.setSelectedDevice(text));
            Assert.Equal("TestDev,BID#1", ai.SelectedDevice.Description);
        }

        [Fact]
        public void ComponentsAreCreatedByNameOrFunctionNameAndNamesMapBack()
        {
            string[] names = Function.All_Function_Names;
            Assert.Equal(17, names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                // The FunctionName values run from 0 to 16 in the order of All_Function_Names, so
                // each index casts straight to its enum value.
                FunctionName functionName = (FunctionName)i;
                Assert.Equal(functionName, Function.ConvertToFunctionName(names[i]));
                Function byName = FunctionFactory.CreateFunction(names[i]);
                Function byFunctionName = FunctionFactory.CreateFunction(functionName);
                // ToString gives back the component name, and both factory calls build the same
                // Function subclass.
                Assert.Equal(names[i], byName.ToString());
                Assert.Equal(functionName, byName.Name);
                Assert.Equal(byName.GetType(), byFunctionName.GetType());
            }
            // An unknown name does not throw: it maps to InstantAI, and the factory builds an
            // InstantAiFunction for it.
            Assert.Equal(FunctionName.InstantAI, Function.ConvertToFunctionName("No Such Component"));
            Assert.IsType<InstantAiFunction>(FunctionFactory.CreateFunction("No Such Component"));
        }
    }
}
