using System;
using Xunit;

namespace TouchControl.Tests
{
    public class StartTests : IDisposable
    {
        public void Dispose()
        {
            TestProgram.Stop();
        }

        [Fact]
        public void NormalStartFillsTheListsAndServes()
        {
            string folder = ConfigBuilder.Standard();
            DeviceConfig w = TestProgram.Start(folder);
            Assert.Contains("Living Room", TestProgram.Ui(() => w.cbCurrentLocation.Items.Contains("Living Room") ? "Living Room" : ""));
            Assert.True(TestProgram.Ui(() => w.lstAllDevices.Items.Count == 2 && w.cbCurrentActivity.Items.Contains("Watch TV+")));
            Assert.StartsWith("TouchControl Server version", TestProgram.Http("getserverinfo"));
        }
    }
}
