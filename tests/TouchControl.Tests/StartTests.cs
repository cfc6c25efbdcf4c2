/*
 * Starts the program through TestProgram on the shared standard configuration and checks what a
 * user sees after start-up: the location, activity and device lists and the HTTP server's answer.
 * Dispose runs after each test, stopping the program and clearing the UseIrc2 choice.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TouchControl.Properties;
using Xunit;

namespace TouchControl.Tests
{
    public class StartTests : IDisposable
    {
        public void Dispose()
        {
            TestProgram.Stop();
            // UseIrc2 is a saved setting shared by every start in the process, so leaving it set
            // would carry this choice into later tests.
            Settings.Default.UseIrc2 = false;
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

        [Fact]
        public void StartWithIrCommand2ChosenButAbsentStillListsTheDevices()
        {
            Settings.Default.UseIrc2 = true;
            // Record.Exception keeps a failed start, such as a TimeoutException from waiting for
            // readiness, so the message-box check below still runs first and shows why.
            Exception start = Record.Exception(() => TestProgram.Start(ConfigBuilder.Standard()));
            // Reads the text of each open message box from a non-public field of its form; an
            // empty list means start-up showed none.
            Assert.Empty(TestProgram.Ui(() => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm")
                .Select(f => (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).ToList()));
            Assert.Null(start);
            Assert.Equal(2, TestProgram.Ui(() => TestProgram.Window.lstAllDevices.Items.Count));
        }
    }
}
