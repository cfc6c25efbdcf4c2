/*
 * Tests of the PC remote window. Each test builds a configuration folder whose servers are
 * loopback listeners, starts the program on it, and opens the remote from the Tools menu with an
 * activity picked. Buttons are then clicked with the real mouse through the X server. The test
 * checks what the listeners received, or what was written back to the configuration XML. Config
 * edits must happen before TestProgram.Start, because the program reads the files when it starts.
 * Remote.instance is static and shared between tests, so Open clears it first.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using TouchControl.Properties;
using Xunit;

namespace TouchControl.Tests
{
    /// <summary>
    /// The PC remote window: opened from the main window's menu or a switch, an
    /// activity picked, buttons pressed with the mouse through the X server; the devices are
    /// loopback listeners.
    /// </summary>
    public class RemoteTests : IDisposable
    {
        /// <summary>
        /// The lambda ignores what it receives, so every message gets the same completeir
        /// acknowledgment.
        /// </summary>
        private readonly LoopbackTcp gc = new LoopbackTcp { Reply = s => "completeir,1:1,1\r" };
        private readonly LoopbackTcp eventServer = new LoopbackTcp();
        private readonly LoopbackHttp avr = new LoopbackHttp();
        private readonly string folder;

        public RemoteTests()
        {
            // The folder's servers point at these listeners' ports, so each press lands on a
            // socket the test can read.
            folder = ConfigBuilder.Standard(gc.Port, eventServer.Port, 1, avr.Port);
            // The link button carries its target on the layout as well, as the designer saves it.
            Edit("TouchControlConfig.xml", "(<button name=\"To Music\"[^>]*?linkActivity=\")\"", "$1Living Room^Music\"");
        }

        public void Dispose()
        {
            DesignerTests.Close();
            gc.Dispose();
            eventServer.Dispose();
            avr.Dispose();
        }

        [Fact]
        public void RemoteOpenedFromTheMenuSendsEachPressedButtonToItsDevice()
        {
            DeviceConfig w = TestProgram.Start(folder);
            Remote r = Open(w, "Living Room - Watch TV");

            DesignerTests.Click(Button(r, "Guide"));
            DesignerTests.Click(Button(r, "Vol Up"));
            DesignerTests.Click(Button(r, "Power"));

            Assert.Contains("guide", eventServer.WaitFor("guide"));
            Assert.Equal("GET /api/volume?step=up", avr.WaitForRequest().Method + " " + avr.WaitForRequest().Url);
            Assert.Contains("sendir,1:1,1,38000,1,1,341,170,21,21", gc.WaitFor("sendir"));
        }

        [Fact]
        public void OpeningARemoteLeavesTheMainWindowsParserInCharge()
        {
            DeviceConfig w = TestProgram.Start(folder);
            Open(w, "Living Room - Watch TV");

            // Opening a remote must not install a parser of its own in the static
            // XmlParser.instance. The main window's field is read on the UI thread.
            Assert.Same(TestProgram.Ui(() => w.xmlParser), XmlParser.instance);
        }

        [Fact]
        public void ALinkButtonOpensItsActivity()
        {
            DeviceConfig w = TestProgram.Start(folder);
            Remote r = Open(w, "Living Room - Watch TV");

            DesignerTests.Click(Button(r, "To Music"));

            // The link loads the target activity: the combo shows it and its layout, which holds
            // Vol Up, replaces the old one.
            Assert.Equal("Living Room - Music", TestProgram.Ui(() => (string)Combo(r).SelectedItem));
            Assert.NotNull(Button(r, "Vol Up"));
        }

        [Fact]
        public void ZoomChosenInTheRemoteIsSavedOnTheActivityAndUsedOnTheNextOpen()
        {
            DeviceConfig w = TestProgram.Start(folder);
            Remote r = Open(w, "Living Room - Music");

            // each right-click on the mover builds its menu anew, the Zoom items shown in it
            TestProgram.Ui(() =>
            {
                // The item is fetched once, before the loop. Finding it visible after the second
                // rebuild shows the rebuilt menu shows it again.
                ToolStripMenuItem zoom125 = (ToolStripMenuItem)DesignerTests.Field(r, "zoom125Item");
                for (int click = 1; click <= 2; click++)
                {
                    DesignerTests.Call(r, "Mover_MouseClick", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                    ToolStripMenuItem zoom = (ToolStripMenuItem)DesignerTests.Field(r, "zoomItem");
                    zoom.ShowDropDown();
                    Assert.True(zoom125.Visible, "125% not shown at right-click " + click);
                    ((ToolStripDropDown)zoom.Owner).Close();
                }
                zoom125.PerformClick();
            });
            // The zoom is read back from the saved file after the window closes, not from memory.
            TestProgram.Ui(() => r.Close());

            Assert.Equal("125", (string)XDocument.Load(Path.Combine(folder, "TouchControlConfig.xml")).Root.Descendants("activity").First(a => (string)a.Attribute("name") == "Music").Attribute("zoom"));
            r = Open(w, "Living Room - Music");
            Assert.Equal(125f, TestProgram.Ui(() => (float)DesignerTests.Field(r, "zoom")));
        }

        [Fact]
        public void HoldingARepeatingButtonSendsUntilItIsReleased()
        {
            // The type changes from et to et+ in both files, so master and layout agree that Guide
            // repeats.
            Edit("TouchControlMasterConfig.xml", "(<button name=\"Guide\" type=\")et\"", "$1et+\"");
            Edit("TouchControlConfig.xml", "(<button name=\"Guide\" type=\")et\"", "$1et+\"");
            DeviceConfig w = TestProgram.Start(folder);
            Remote r = Open(w, "Living Room - Watch TV");

            // Holds the left button for 1.5 s over Guide's centre, then releases it.
            DesignerTests.Xdo("mousemove " + Middle(Button(r, "Guide")) + " mousedown 1 sleep 1.5 mouseup 1");
            Thread.Sleep(1000);
            // Held is taken 1 s after the release. The count taken 1 s later must equal it, which
            // shows sending stopped on release. At least 3 shows a held press repeats.
            int held = Count(eventServer.Received, "guide");
            Thread.Sleep(1000);

            Assert.True(held >= 3, held + " presses");
            Assert.Equal(held, Count(eventServer.Received, "guide"));
        }

        [Fact]
        public void WithARemoteServerSetPressesGoToItsSocketAsLines()
        {
            using (LoopbackTcp otherServer = new LoopbackTcp())
            {
                DeviceConfig w = TestProgram.Start(folder);
                Remote r = Open(w, "Living Room - Watch TV");

                TestProgram.Ui(() =>
                {
                    // Called as an event handler with null sender and arguments, before the proxy
                    // fields are filled and saved.
                    DesignerTests.Call(r, "setProxyServer", null, null);
                    ((CheckBox)DesignerTests.Field(r, "cbEnableRmoteProxy")).Checked = true;
                    ((TextBox)DesignerTests.Field(r, "txtProxyHost")).Text = "127.0.0.1";
                    ((TextBox)DesignerTests.Field(r, "txtProxyPort")).Text = otherServer.Port.ToString();
                    ((Button)DesignerTests.Field(r, "btnSaveProxy")).PerformClick();
                });
                DesignerTests.Click(Button(r, "Input"));

                // Each press is written as one newline-terminated line: cmd, the program version,
                // then the echo command with the button's argument.
                Assert.Contains("cmd:" + w.productVersion + ":echo^touchcontrolargs^input\n", otherServer.WaitFor("input"));
                Assert.True(Settings.Default.UsePCRemoteServer);
            }
        }

        [Fact]
        public void StartedWithAnActivitysNameTheRemoteOpensOnIt()
        {
            // The activity name is passed at start, so the remote opens itself. The wait polls
            // until the window exists and its combo shows that activity.
            TestProgram.Start(folder, "Living Room - Music");

            TestProgram.WaitFor(() => Remote.instance != null && TestProgram.Ui(() => (string)Combo(Remote.instance).SelectedItem) == "Living Room - Music");
            Assert.NotNull(Button(Remote.instance, "Vol Up"));
        }

        /// <summary>Tools, PC Remote..., then the activity picked in the remote's list.</summary>
        private static Remote Open(DeviceConfig w, string activity)
        {
            // Without clearing it, WaitFor could return at once with a window left from an earlier
            // open.
            Remote.instance = null;
            TestProgram.Ui(() => ((ToolStripMenuItem)DesignerTests.Field(w, "remoteToolStripMenuItem")).PerformClick());
            TestProgram.WaitFor(() => Remote.instance != null);
            Remote r = Remote.instance;
            TestProgram.Ui(() => Combo(r).SelectedItem = activity);
            // Picking an item starts the layout load. The fixed pause lets the buttons appear
            // before the caller looks them up.
            Thread.Sleep(800);
            return r;
        }

        private static ComboBox Combo(Remote r)
        {
            return (ComboBox)DesignerTests.Field(r, "cbRemotes");
        }

        private static RemoteImageButton Button(Remote r, string name)
        {
            // FirstOrDefault gives null when no button has that name, which is what Assert.NotNull
            // tests.
            return TestProgram.Ui(() => ((Panel)DesignerTests.Field(r, "RemoteLayout")).Controls.OfType<RemoteImageButton>().FirstOrDefault(b => b.ButtonName == name));
        }

        private static string Middle(Control c)
        {
            // Screen coordinates come from the UI thread, because xdo moves the real pointer.
            System.Drawing.Point p = TestProgram.Ui(() => c.PointToScreen(new System.Drawing.Point(c.Width / 2, c.Height / 2)));
            return p.X + " " + p.Y;
        }

        private static int Count(string text, string what)
        {
            // Escape makes the text match literally. Matches do not overlap, so "guide\rguide"
            // counts 2.
            return Regex.Matches(text, Regex.Escape(what)).Count;
        }

        private void Edit(string file, string pattern, string replacement)
        {
            string path = Path.Combine(folder, file);
            // Every match is replaced. If the pattern finds nothing, the file is written back
            // unchanged and no error is raised.
            File.WriteAllText(path, Regex.Replace(File.ReadAllText(path), pattern, replacement));
        }
    }
}
