/*
 * Checks that, after DialogDriver.UseDevices(null), pressing OK on the dialog's initial choices
 * composes the text "DemoDevice,BID#0/ai0:0", which has no module part.
 */
using Xunit;

namespace PropertyAssistant.Tests
{
    public class BuildTests
    {
        [Fact]
        public void OkOnTheFirstChoicesOfTheDemoDevicesComposesTheirText()
        {
            DialogDriver.UseDevices(null);
            var dialog = DialogDriver.Open(d => d.Press("OK"));
            Assert.Equal("DemoDevice,BID#0/ai0:0", dialog.PropertyValue);
        }
    }
}
