/*
 * Tests that macros and press/release buttons send their steps in order, with their pauses. They
 * cover the PC remote, the HTTP endpoints and the macro editor's test and save. Each test instance
 * gets its own config folder, IR log and loopback listener, all made in the constructor. Each test
 * starts the program on that folder, and Dispose stops the program before closing the listener and
 * deleting the log. Steps for the Global Caché, event and IRTrans servers are read from the
 * listener as one string. IR steps are read from the USB-UIRT log file instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TouchControl.Properties;
using System.Xml;
using Xunit;

namespace TouchControl.Tests
{
    /// <summary>
    /// Macros: the Global Caché, event and IRTrans servers are one loopback listener, so the order
    /// in which it receives the steps is the order they ran in.
    /// </summary>
    public class MacroTests : IDisposable
    {
        /// <summary>
        /// Code for the plain ir button Play. It never reaches the listener: it is checked only
        /// through the USB-UIRT log that IrSent reads.
        /// </summary>
        private const string IrCode = "0000 006D 0000 0002 0010 0020 0030 0040";
        private const string GcCode = "sendir,1:1,1,38000,1,1,341,170,21,21";
        /// <summary>
        /// What the listener should receive for Movie: the Global Caché line ends in a carriage
        /// return, while the event and IRTrans lines end in a newline.
        /// </summary>
        private const string InOrder = GcCode + "\rguide\nsnd tv,mute\n";

        /// <summary>
        /// Only a line starting with sendir gets an answer, the completeir reply. Anything else
        /// gets null.
        /// </summary>
        private readonly LoopbackTcp bus = new LoopbackTcp { Reply = s => s.StartsWith("sendir") ? "completeir,1:1,1\r" : null };
        /// <summary>
        /// The Guid gives every test instance its own log, so tests cannot read each other's
        /// transmissions.
        /// </summary>
        private readonly string irLog = Path.Combine(Path.GetTempPath(), "tc-usbuirt-" + Guid.NewGuid().ToString("N") + ".log");
        private readonly string folder;

        public MacroTests()
        {
            // Points the program's USB-UIRT transmissions at irLog. This is done before any test
            // calls TestProgram.Start.
            Environment.SetEnvironmentVariable("USBUIRT_TRANSMIT_LOG", irLog);
            Settings.Default.EnableUSBUIRTBroadcast = false;
            // All three servers share bus.Port, so one Received string holds every networked step.
            // Movie and Hold are placed on the Living Room remote so the PC remote shows them.
            // Evening starts as an empty macro for the editor tests to fill.
            folder = new ConfigBuilder()
                .Location("Living Room", 0).Activity("Living Room", "Watch TV")
                .Server("gc", "GC", "127.0.0.1", bus.Port).Server("event", "EG", "127.0.0.1", bus.Port).Server("trans", "IRT", "127.0.0.1", bus.Port)
                .Device("TV")
                .Button("TV", "Power", "gc", GcCode, "Power", "GC")
                .Button("TV", "Guide", "et", "guide", "Guide", "EG")
                .Button("TV", "Mute", "trans", "snd tv,mute", "Mute", "IRT")
                .Button("TV", "Play", "ir", IrCode, "Play")
                .Button("TV", "Movie", "mac", "[{macrostart}{Power [TV]}|{! (2)}|{Guide [TV]}|{.}|{Mute [TV]}|{Play [TV]^^}{macroend}]", "Movie")
                .Button("TV", "Hold", "mac", "{press}Power [TV]{release}Guide [TV]{prend}", "Hold")
                .Button("TV", "Evening", "mac", "", "Evening")
                .Button("TV", "Js", "script", "", "Js")
                .Place("Living Room", "Watch TV", "TV", "Movie", 20, 20)
                .Place("Living Room", "Watch TV", "TV", "Hold", 80, 20)
                .Write();
        }

        /// <summary>
        /// xUnit disposes each test's instance after the test runs. The program is stopped first,
        /// then the listener is closed and the log deleted.
        /// </summary>
        public void Dispose()
        {
            TestProgram.Stop();
            bus.Dispose();
            File.Delete(irLog);
        }

        private string IrSent()
        {
            // Returns an empty string until the first IR transmission creates the file.
            return File.Exists(irLog) ? File.ReadAllText(irLog) : "";
        }

        [Fact]
        public void PcRemoteMacroRunsItsStepsInOrderWithThePauses()
        {
            TestProgram.Start(folder);
            Remote remote = CommandBench.OpenRemote();
            Stopwatch watch = Stopwatch.StartNew();

            // Click runs the action and returns a list of strings, which must be empty. The
            // stopwatch is stopped only after Click returns, so the timing check below needs the
            // click to wait out the macro's pauses.
            Assert.Empty(CommandBench.Click(() => remote.clickThatButton(CommandBench.RemoteButton(remote, "Movie"))));

            watch.Stop();
            // WaitFor returns everything received once the marker has arrived. Equality with
            // InOrder means all three networked steps came once each, in macro order, with nothing
            // extra.
            Assert.Equal(InOrder, bus.WaitFor("snd tv,mute\n"));
            // the builder gives IR steps of a macro two repeats
            Assert.EndsWith("Pronto\t2\t0\t" + IrCode + Environment.NewLine, IrSent());
            // ! (2) is two half-second pauses, . a tenth
            Assert.True(watch.ElapsedMilliseconds >= 1100, watch.ElapsedMilliseconds + " ms");
            TestProgram.Ui(() => remote.Close());
        }

        [Fact]
        public void ButtonCommandRunsTheMacroAClientSends()
        {
            // Builds the macro string on the UI thread with the program's own XmlParser, from the
            // stored code of Movie.
            TestProgram.Start(folder);
            // the app and the web remote send the macro as parseMacro writes it: 4-field hosts,
            // escaped scripts and properties, encrypted IR codes
            string macro = TestProgram.Ui(() => TestProgram.Window.xmlParser.parseMacro("Watch TV", "Living Room", "Movie", "TV",
                TestProgram.Window.xmlParser.XmlGetLearnedCode("TV", "Movie"), true, false, false));
            Assert.DoesNotContain(IrCode, macro);

            // Posts the macro as the request body; fb=false.
            TestProgram.Http("buttoncommand?type=mac&fb=false", macro);

            Assert.Equal(InOrder, bus.WaitFor("snd tv,mute\n"));
            // the [~] of the properties are no pauses: nothing else reaches the USB-UIRT
            Assert.Equal("Pronto\t1\t0\t" + IrCode, IrSent().Trim().Substring(IrSent().IndexOf('\t') + 1));
        }

        [Fact]
        public void PcRemotePressAndReleaseSendTheirOwnSteps()
        {
            TestProgram.Start(folder);
            Remote remote = CommandBench.OpenRemote();
            RemoteImageButton hold = CommandBench.RemoteButton(remote, "Hold");
            MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);

            // The handlers are called by name with the Hold button as sender. The press part must
            // reach the bus on its own before MouseUp is sent.
            CommandBench.Click(() => CommandBench.Invoke(remote, "remoteButton_MouseDown", hold, left));
            Assert.Equal(GcCode + "\r", bus.WaitFor("\r"));
            CommandBench.Click(() => CommandBench.Invoke(remote, "remoteButton_MouseUp", hold, left));

            // Received is cumulative, so after the release the listener holds the press line
            // followed by the release line.
            Assert.Equal(GcCode + "\rguide\n", bus.WaitFor("guide\n"));
            TestProgram.Ui(() => remote.Close());
        }
    
        /// <summary>
        /// Clears the selection first so only the named item is selected. First throws
        /// InvalidOperationException if no item has that text.
        /// </summary>
        private static void Pick(string list, string item)
        {
            ListView view = CommandBench.Field<ListView>(TestProgram.Window, list);
            view.SelectedItems.Clear();
            view.Items.Cast<ListViewItem>().First(i => i.Text == item).Selected = true;
        }

        private string StoredCode(string button)
        {
            // Reads the saved master config from disk, so it shows what btnLearnDone_Click wrote.
            // SelectSingleNode returns null for an unknown button, and InnerText then throws.
            XmlDocument master = new XmlDocument();
            master.Load(Path.Combine(folder, "TouchControlMasterConfig.xml"));
            return master.SelectSingleNode("//device[@name='TV']/buttons/button[@name='" + button + "']/code").InnerText;
        }

        [Fact]
        public void MacroEditorBuildsStepsAndPausesThatTestAndSaveInOrder()
        {
            TestProgram.Start(folder);
            CommandBench.Edit("TV", "Evening");
            DeviceConfig w = TestProgram.Window;

            List<string> shown = CommandBench.Click(() =>
            {
                CommandBench.Set("rbIRButtonMacroType", "true");
                Pick("lstAvailableMacroDevices", "TV");
                foreach (string step in new[] { "Power", "!", "Guide", "Mute" })
                {
                    if (step == "!")
                    {
                        // Adds a "!" pause. The right click and count dialog then make it stand
                        // for two pauses, stored as "! (2)".
                        CommandBench.Call(w, "btnAddMacroBigPause_Click");
                        // a right click on the pause sets how many it stands for
                        CommandBench.Invoke(w, "lstIncludedMacroButtons_MouseUp", null, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                        CommandBench.Set("nudMacroPauseCount", "2");
                        CommandBench.Call(w, "btnConfirmMacroPauseCount_Click");
                        continue;
                    }
                    Pick("lstAvailableMacroButtons", step);
                    CommandBench.Call(w, "btnMoveMacroButtonTo_Click");
                }
                // Mute moves up before Guide
                CommandBench.Call(w, "btnArrangeMacroUp_Click");
                // Testing sends the steps, and btnLearnDone_Click saves the macro to the master
                // config.
                CommandBench.Call(w, "btnTestCode_Click");
                CommandBench.Call(w, "btnLearnDone_Click");
            });

            Assert.Empty(shown);
            // Mute and Guide go out on connections of their own with no pause between them, so
            // the bus may read them in either order; the stored code below holds the order.
            TestProgram.WaitFor(() => bus.Received.Contains("guide\n") && bus.Received.Contains("snd tv,mute\n"));
            // Power went out before the pause, so it must be the first line received.
            Assert.Equal(GcCode + "\r", bus.Received.Substring(0, GcCode.Length + 1));
            // The total length allows each of the three steps exactly once: no step was repeated
            // by the test, and saving sent nothing.
            Assert.Equal((GcCode + "\rsnd tv,mute\nguide\n").Length, bus.Received.Length);
            Assert.Equal("[{macrostart}{Power [TV]}|{! (2)}|{Mute [TV]}|{Guide [TV]}{macroend}]", StoredCode("Evening"));
        }

        [Fact]
        public void PressReleaseEditorSavesBothActions()
        {
            TestProgram.Start(folder);
            CommandBench.Edit("TV", "Evening");
            DeviceConfig w = TestProgram.Window;

            List<string> shown = CommandBench.Click(() =>
            {
                CommandBench.Set("rbIRButtonPressRelease", "true");
                Pick("lstAvailableMacroDevices", "TV");
                Pick("lstAvailableMacroButtons", "Mute");
                CommandBench.Call(w, "btnMovePressButtonTo_Click");
                Pick("lstAvailableMacroButtons", "Guide");
                CommandBench.Call(w, "btnMoveReleaseButtonTo_Click");
                CommandBench.Call(w, "btnTestCode_Click");
                CommandBench.Call(w, "btnLearnDone_Click");
            });

            Assert.Empty(shown);
            // sent back to back on two connections: the bus may read them in either order
            TestProgram.WaitFor(() => bus.Received.Contains("guide\n") && bus.Received.Contains("snd tv,mute\n"));
            // The exact length shows each action was sent once, and that saving sent nothing.
            Assert.Equal("snd tv,mute\nguide\n".Length, bus.Received.Length);
            Assert.Equal("{press}Mute [TV]{release}Guide [TV]{prend}", StoredCode("Evening"));
        }
    
        [Fact]
        public void PressReleaseTestSendsATransStepToItsUdpServerAsADatagram()
        {
            // Port 0 lets the system pick a free loopback port, which the IRTrans server below is
            // given with the UDP transport.
            using (System.Net.Sockets.UdpClient irt = new System.Net.Sockets.UdpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0)))
            {
                // The ten-second timeout makes Receive throw instead of hanging if no datagram
                // arrives.
                irt.Client.ReceiveTimeout = 10000;
                TestProgram.Start(new ConfigBuilder().Location("Living Room", 0).Activity("Living Room", "Watch TV")
                    .Server("trans", "IRT", "127.0.0.1", ((System.Net.IPEndPoint)irt.Client.LocalEndPoint).Port, "UDP")
                    .Device("TV").Button("TV", "Mute", "trans", "snd tv,mute", "Mute", "IRT").Button("TV", "Evening", "mac", "", "Evening")
                    .Write());
                CommandBench.Edit("TV", "Evening");
                DeviceConfig w = TestProgram.Window;

                CommandBench.Click(() =>
                {
                    CommandBench.Set("rbIRButtonPressRelease", "true");
                    Pick("lstAvailableMacroDevices", "TV");
                    Pick("lstAvailableMacroButtons", "Mute");
                    CommandBench.Call(w, "btnMovePressButtonTo_Click");
                    // Mute becomes both the press and the release action. Only the first datagram
                    // is read, and nothing is saved.
                    CommandBench.Call(w, "btnMoveReleaseButtonTo_Click");
                    CommandBench.Call(w, "btnTestCode_Click");
                });

                System.Net.IPEndPoint from = null;
                Assert.Equal("snd tv,mute\n", System.Text.Encoding.UTF8.GetString(irt.Receive(ref from)));
            }
        }

        [Fact]
        public void APauseRightClickedWhileAnotherIsOpenKeepsItsOwnCountAndBlocking()
        {
            TestProgram.Start(folder);
            CommandBench.Edit("TV", "Evening");
            DeviceConfig w = TestProgram.Window;
            MouseEventArgs right = new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0);

            List<string> shown = CommandBench.Click(() =>
            {
                CommandBench.Set("rbIRButtonMacroType", "true");
                Pick("lstAvailableMacroDevices", "TV");
                Pick("lstAvailableMacroButtons", "Power");
                CommandBench.Call(w, "btnMoveMacroButtonTo_Click");
                CommandBench.Call(w, "btnAddMacroMicroPause_Click");
                CommandBench.Call(w, "btnAddMacroBigPause_Click");
                // Right-clicks with the big pause just added, opening the count editor for it. The
                // count and blocking box are set before a second right click on the micro pause
                // while the editor is still open.
                CommandBench.Invoke(w, "lstIncludedMacroButtons_MouseUp", null, right);
                CommandBench.Set("nudMacroPauseCount", "2");
                CommandBench.Set("cbMacroPauseBlocking", "true");
                Pick("lstIncludedMacroButtons", ".");
                CommandBench.Invoke(w, "lstIncludedMacroButtons_MouseUp", null, right);
                CommandBench.Call(w, "btnConfirmMacroPauseCount_Click");
                CommandBench.Call(w, "btnLearnDone_Click");
            });

            Assert.Empty(shown);
            // The count and the X land on the big pause, which was opened first. The micro pause
            // keeps its plain "." form.
            Assert.Equal("[{macrostart}{Power [TV]}|{.}|{! (2) X}{macroend}]", StoredCode("Evening"));
        }

        [Fact]
        public void ScriptStepEditedFromTheMacroEditorKeepsItsScriptWhenTheMacroIsSaved()
        {
            TestProgram.Start(folder);
            CommandBench.Edit("TV", "Evening");
            DeviceConfig w = TestProgram.Window;

            List<string> shown = CommandBench.Click(() =>
            {
                CommandBench.Set("rbIRButtonMacroType", "true");
                Pick("lstAvailableMacroDevices", "TV");
                Pick("lstAvailableMacroButtons", "Power");
                CommandBench.Call(w, "btnMoveMacroButtonTo_Click");
                Pick("lstAvailableMacroButtons", "Js");
                CommandBench.Call(w, "btnMoveMacroButtonTo_Click");
                Pick("lstIncludedMacroButtons", "Js [TV]");
                // Double-clicking the script step opens its script editor. The confirmed text is
                // stored on the Js button itself, not inside the macro code.
                CommandBench.Call(w, "lstIncludedMacroButtons_DoubleClick");
                CommandBench.Set("txtScriptButtonScript", "run2();");
                CommandBench.Call(w, "btnConfirmScriptButtonScript_Click");
                CommandBench.Call(w, "btnLearnDone_Click");
            });

            Assert.Empty(shown);
            XmlDocument master = new XmlDocument();
            master.Load(Path.Combine(folder, "TouchControlMasterConfig.xml"));
            // The Js button's script node holds the edited text, and the macro still refers to the
            // step only by name.
            Assert.Equal("run2();", master.SelectSingleNode("//device[@name='TV']/buttons/button[@name='Js']/script").InnerText);
            Assert.Equal("[{macrostart}{Power [TV]}|{Js [TV]}{macroend}]", StoredCode("Evening"));
        }

        [Fact]
        public void ExecuteButtonRunsAMacro()
        {
            TestProgram.Start(folder);

            // none of its steps asks for feedback
            Assert.Equal("{\"feedback\":\"\"}", TestProgram.Http("json/executebutton?device=TV&button=Movie&feedback=true"));

            // The HTTP reply can come before the steps are sent, so both the listener and the IR
            // log are awaited.
            Assert.Equal(InOrder, bus.WaitFor("snd tv,mute\n"));
            TestProgram.WaitFor(() => IrSent().Contains(IrCode));
        }
    }
}
