using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using TouchControl.Properties;
using Xunit;

namespace TouchControl.Tests
{
    /// <summary>
    /// The outside devices of the command tests on 127.0.0.1, a data folder whose buttons of each
    /// type use them, and the USB-UIRT stand-in's files. The program is started on that folder.
    /// </summary>
    internal sealed class CommandBench : IDisposable
    {
        /// <summary>
        /// The Global Caché listener answers a line that starts with sendir with completeir,1:1,1.
        /// Any other text gives null.
        /// </summary>
        internal readonly LoopbackTcp Gc = new LoopbackTcp { Reply = s => s.StartsWith("sendir") ? "completeir,1:1,1\r" : null };
        /// <summary>
        /// Every message sent to the event listener is answered with Vol^42. The tests expect this
        /// to surface as 42 on the Vol button or as Vol=42 in a message.
        /// </summary>
        internal readonly LoopbackTcp Event = new LoopbackTcp { Reply = s => "Vol^42\n" };
        internal readonly LoopbackTcp Trans = new LoopbackTcp { Reply = s => "**00000 RESULT OK\n" };
        internal readonly LoopbackHttp Web = new LoopbackHttp { Body = "Vol^43" };
        internal readonly string Folder;
        /// <summary>
        /// Each bench uses a fresh GUID in both file names, so a test never reads a log or signal
        /// file left by an earlier one.
        /// </summary>
        internal readonly string IrLog = Path.Combine(Path.GetTempPath(), "tc-usbuirt-" + Guid.NewGuid().ToString("N") + ".log");
        internal readonly string IrSignal = Path.Combine(Path.GetTempPath(), "tc-usbuirt-" + Guid.NewGuid().ToString("N") + ".txt");

        /// <summary>
        /// Play's IR code. The USB-UIRT log records it after the fields Pronto, repeat count and
        /// wait.
        /// </summary>
        internal const string IrCode = "0000 006D 0000 0002 0010 0020 0030 0040";
        internal const string GcCode = "sendir,1:1,1,38000,1,1,341,170,21,21";

        internal CommandBench()
        {
            // The variables are set before Start runs the program, so its USB-UIRT sends and reads
            // go to this bench's files.
            Environment.SetEnvironmentVariable("USBUIRT_TRANSMIT_LOG", IrLog);
            Environment.SetEnvironmentVariable("USBUIRT_SIGNAL_FILE", IrSignal);
            // These settings are forced to false so every test starts from the same state. Tests
            // that need one of them, such as UseIFTTT or UseExternalScriptEditor, set it after
            // construction.
            Settings.Default.EnableUSBUIRTBroadcast = false;
            Settings.Default.UseIFTTT = false;
            Settings.Default.UseExternalScriptEditor = false;
            // There is one server entry per listener, named as the buttons' remoteHost refers to
            // them: GC, EG, IRT and AVR. FBC and FBL only exist to be chosen as hosts in the
            // editors. Only eight buttons are placed on the Watch TV layout, and the rest exist
            // for the editor tests. Movie's macro runs Power, Guide and Play in steps.
            Folder = new ConfigBuilder()
                .Location("Living Room", 0).Activity("Living Room", "Watch TV")
                .Server("gc", "GC", "127.0.0.1", Gc.Port).Server("event", "EG", "127.0.0.1", Event.Port)
                .Server("trans", "IRT", "127.0.0.1", Trans.Port).Server("request", "AVR", "127.0.0.1", Web.Port)
                .Device("TV")
                .Button("TV", "Power", "gc", GcCode, "Power", "GC")
                .Button("TV", "Guide", "et<", "guide\\/n", "Guide", "EG")
                .Button("TV", "Mute", "trans<", "snd tv,mute\\/n", "Mute", "IRT")
                .Button("TV", "Vol Up", "http<", "/api/volume[?]step=up", "Vol +", "AVR", "GET")
                .Button("TV", "Input", "cmd<", "echo^touchcontrolargs^Input^HDMI1", "Input")
                .Button("TV", "Play", "ir", IrCode, "Play")
                .Button("TV", "Vol", "label", "", "Vol")
                .Button("TV", "Script", "ahk<", "Send {Volume_Up}", "Script")
                .Server("fbclient", "FBC", "127.0.0.1", 9101).Server("fblistener", "FBL", "127.0.0.1", 9102)
                .Button("TV", "Page", "web", "", "Page").Button("TV", "Site", "url", "", "Site")
                .Button("TV", "Client", "client", "", "Client").Button("TV", "Listener", "listen", "", "Listener")
                .Button("TV", "Field", "text", "", "Field").Button("TV", "Js", "script", "", "Js").Button("TV", "Grp", "group", "", "Grp")
                .Button("TV", "Slider", "slide", "", "%vol%").Button("TV", "Spinner", "spin", "", "%ch%").Button("TV", "Pad", "gp", "", "Pad")
                .Button("TV", "Link", "link", "", "Link").Button("TV", "Seg", "seg", "", "Off,On")
                .Button("TV", "Movie", "mac", "[{macrostart}{Power [TV]}|{! (2)}|{Guide [TV]}|{Play [TV]}{macroend}]", "Movie")
                .Place("Living Room", "Watch TV", "TV", "Power", 20, 20)
                .Place("Living Room", "Watch TV", "TV", "Guide", 80, 20)
                .Place("Living Room", "Watch TV", "TV", "Mute", 140, 20)
                .Place("Living Room", "Watch TV", "TV", "Vol Up", 200, 20)
                .Place("Living Room", "Watch TV", "TV", "Input", 260, 20)
                .Place("Living Room", "Watch TV", "TV", "Play", 20, 160)
                .Place("Living Room", "Watch TV", "TV", "Vol", 80, 160)
                .Place("Living Room", "Watch TV", "TV", "Movie", 140, 160)
                .Write();
        }

        internal DeviceConfig Start()
        {
            return TestProgram.Start(Folder);
        }

        internal string IrSent()
        {
            // The result is empty until the log file exists, which lets Received poll it.
            return File.Exists(IrLog) ? File.ReadAllText(IrLog) : "";
        }

        /// <summary>
        /// What the device of a command type received: the text at the Global Caché, event or
        /// IRTrans listener, "METHOD path" at the HTTP server, the USB-UIRT's last line without
        /// its time (format, repeats, wait, code); "" for a command line.
        /// </summary>
        internal string Received(string type)
        {
            // A trailing < is stripped, so et and et< both read the event listener.
            switch (type.TrimEnd('<'))
            {
                case "gc":
                    // Each TCP case waits for the terminator its protocol ends a line with: CR for
                    // Global Caché, LF for the event and IRTrans listeners. The returned text
                    // includes that terminator.
                    return Gc.WaitFor("\r");
                case "et":
                    return Event.WaitFor("\n");
                case "trans":
                    return Trans.WaitFor("\n");
                case "http":
                    LoopbackHttp.Request r = Web.WaitForRequest();
                    return r.Method + " " + r.Url;
                case "ir":
                    // The log is polled until it is non-empty, and only its last line counts.
                    // Everything up to and including the first tab is dropped; with no tab,
                    // IndexOf gives -1 and the whole line is kept. A line
                    // "time\tPronto\t1\t0\t0000 …" yields "Pronto\t1\t0\t0000 …".
                    TestProgram.WaitFor(() => IrSent() != "");
                    string last = IrSent().TrimEnd().Split('\n').Last();
                    return last.Substring(last.IndexOf('\t') + 1);
                default:
                    // Command-line buttons reach no listener, so the expected value for them is an
                    // empty string.
                    return "";
            }
        }

        /// <summary>A button's element in the saved master configuration.</summary>
        internal XmlElement Stored(string device, string button)
        {
            // The file is loaded fresh on each call, so it reflects the program's last save.
            // SelectSingleNode returns null when the device or button is absent.
            XmlDocument master = new XmlDocument();
            master.Load(Path.Combine(Folder, "TouchControlMasterConfig.xml"));
            return (XmlElement)master.SelectSingleNode("/touchControl/devices/device[@name='" + device + "']/buttons/button[@name='" + button + "']");
        }

        /// <summary>The layout's button in an open PC remote.</summary>
        internal static RemoteImageButton RemoteButton(Remote remote, string name)
        {
            // The button is looked up on the RemoteLayout panel. First throws if no button on that
            // panel has the name.
            return TestProgram.Ui(() => Field<Panel>(remote, "RemoteLayout").Controls.OfType<RemoteImageButton>().First(b => b.ButtonName == name));
        }

        internal static Remote OpenRemote()
        {
            // The remote menu handler runs on the UI thread, and the static Remote.instance it
            // sets is returned.
            return TestProgram.Ui(() => { Call(TestProgram.Window, "remoteToolStripMenuItem_Click"); return Remote.instance; });
        }

        public void Dispose()
        {
            // The program is stopped first, then the listeners are closed and the IR files
            // removed. File.Delete does nothing for a file that was never created.
            TestProgram.Stop();
            Gc.Dispose();
            Event.Dispose();
            Trans.Dispose();
            Web.Dispose();
            File.Delete(IrLog);
            File.Delete(IrSignal);
        }

        /// <summary>
        /// Runs a handler on the UI thread as a click does, answers every message box it opens
        /// with its default button and returns their texts once the handler has ended.
        /// </summary>
        internal static List<string> Click(Action handler, int timeoutMs = 20000)
        {
            List<string> shown = new List<string>();
            // BeginInvoke queues the handler on the UI thread and returns at once. That leaves
            // this thread free to find and close any modal box the handler opens; a synchronous
            // Invoke would block until the handler ended, which it cannot do while a box is open.
            IAsyncResult done = TestProgram.Window.BeginInvoke(handler);
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!done.IsCompleted)
            {
                string text = TestProgram.Ui(() =>
                {
                    // The box form and its text field are found by type name and read by
                    // reflection. Setting DialogResult closes the modal box, and the handler then
                    // continues.
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                        {
                            string t = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                            f.DialogResult = DialogResult.OK;
                            return t;
                        }
                    }
                    return null;
                });
                if (text != null)
                {
                    shown.Add(text);
                }
                // The deadline is checked only between polls. The exception lists every box seen
                // so far, which shows where the handler stopped.
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("Handler still running; message boxes: " + string.Join(" / ", shown));
                }
                // Polls every 50 ms until the queued handler reports completion.
                System.Threading.Thread.Sleep(50);
            }
            // EndInvoke rethrows an exception raised inside the handler, so a failing handler
            // fails the test instead of passing silently.
            TestProgram.Window.EndInvoke(done);
            return shown;
        }

        /// <summary>A private member of the main window (controls and handlers).</summary>
        internal static T Field<T>(object owner, string name)
        {
            // Public members are found as well. An unknown name makes GetField return null, and
            // GetValue then throws a NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        internal static void Call(object owner, string handler)
        {
            // Handlers get a null sender and EventArgs.Empty. A handler whose second parameter is
            // a narrower type, such as MouseEventArgs, cannot be called this way, so Invoke is
            // used for those.
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        internal static void Invoke(object owner, string method, params object[] args)
        {
            // The arguments are passed as given. An exception thrown inside the method arrives
            // wrapped in TargetInvocationException.
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>
        /// Picks the device and the button in the lists and presses Define Command, as a user
        /// opens a button's command editor.
        /// </summary>
        internal static void Edit(string device, string button)
        {
            TestProgram.Ui(() =>
            {
                DeviceConfig w = TestProgram.Window;
                // The device list's click handler runs first, then the device row and the button
                // row are selected, then Define Command is pressed. First throws if either name is
                // missing from its list.
                Invoke(w, "lstAllDevices_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Field<ListView>(w, "lstAllDevices").Items.Cast<ListViewItem>().First(i => i.Text == device).Selected = true;
                Field<ListView>(w, "lstButtons").Items.Cast<ListViewItem>().First(i => i.Text == button).Selected = true;
                Call(w, "btnDefineCommand_Click");
            });
        }

        /// <summary>Sets a control of the main window as a user does: text, check, choice or number.</summary>
        internal static void Set(string control, string value)
        {
            // CheckBox and RadioButton values go through bool.Parse, so they must be true or
            // false. NumericUpDown parses with the invariant culture, so "0.3" reads the same in
            // any locale, and a value outside Minimum–Maximum throws. A ComboBox gets SelectedItem
            // only when the item exists; otherwise its Text is set, as for an unlisted entry.
            Control c = Field<Control>(TestProgram.Window, control);
            if (c is CheckBox)
            {
                ((CheckBox)c).Checked = bool.Parse(value);
            }
            else if (c is RadioButton)
            {
                ((RadioButton)c).Checked = bool.Parse(value);
            }
            else if (c is NumericUpDown)
            {
                ((NumericUpDown)c).Value = decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (c is ComboBox && ((ComboBox)c).Items.Contains(value))
            {
                ((ComboBox)c).SelectedItem = value;
            }
            else
            {
                c.Text = value;
            }
        }

        internal static string Base64(string s)
        {
            // The text is encoded as UTF-8 and then Base64, which is how these tests encode the
            // codes in buttoncommand bodies.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        }
    }

    /// <summary>
    /// A Global Caché box with its IR learner on 127.0.0.1: get_IRL is answered as the box answers
    /// it, and a moment later the learner sends the code it has "seen".
    /// </summary>
    internal sealed class GcLearner : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, which the Port property reads back after
        /// Start.
        /// </summary>
        private readonly System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        internal readonly StringBuilder Received = new StringBuilder();

        internal GcLearner(string learned)
        {
            listener.Start();
            // A single background thread serves one connection. Everything it reads is appended to
            // Received under a lock, because the test reads it from another thread.
            new System.Threading.Thread(() =>
            {
                try
                {
                    using (System.Net.Sockets.TcpClient client = listener.AcceptTcpClient())
                    {
                        System.Net.Sockets.NetworkStream s = client.GetStream();
                        byte[] buf = new byte[1024];
                        int n;
                        while ((n = s.Read(buf, 0, buf.Length)) > 0)
                        {
                            lock (Received) { Received.Append(Encoding.ASCII.GetString(buf, 0, n)); }
                            // The check looks at all the text so far, so a get_IRL split across
                            // reads is still seen. Once it is present, every later read on the
                            // connection sends the answer again.
                            if (Received.ToString().Contains("get_IRL\r"))
                            {
                                Send(s, "IR Learner Enabled\r");
                                // The acknowledgement and the learned code are written 500 ms
                                // apart, as two separate writes.
                                System.Threading.Thread.Sleep(500);
                                Send(s, learned + "\r");
                            }
                        }
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        internal int Port { get { return ((System.Net.IPEndPoint)listener.LocalEndpoint).Port; } }

        private static void Send(System.Net.Sockets.NetworkStream s, string text)
        {
            byte[] b = Encoding.ASCII.GetBytes(text);
            s.Write(b, 0, b.Length);
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }

    public class CommandTests : IDisposable
    {
        /// <summary>
        /// Every test gets its own bench, so listener ports, the data folder and the IR files are
        /// fresh each time.
        /// </summary>
        private readonly CommandBench bench = new CommandBench();

        public void Dispose()
        {
            bench.Dispose();
        }

        /// <summary>
        /// This is what the Global Caché listener receives: the code followed by CR.
        /// </summary>
        private const string Gc = CommandBench.GcCode + "\r";
        /// <summary>
        /// This is the USB-UIRT log line after its time: format Pronto, repeats 1, wait 0, then the
        /// code.
        /// </summary>
        private const string Ir = "Pronto\t1\t0\t" + CommandBench.IrCode;

        // ---- a button of each type, pressed through each caller, reaches its device

        [Theory]
        [InlineData("gc", "gc", Gc, "completeir,1:1,1")]
        [InlineData("et<", "et", "guide\n", "Vol^42")]
        [InlineData("trans<", "trans", "snd tv,mute\n", "**00000 RESULT OK")]
        [InlineData("http<", "http", "GET /api/volume?step=up", "Vol^43")]
        [InlineData("cmd<", "cmd", "", "Vol^5")]
        [InlineData("ir", "ir", Ir, "")]
        public void ButtonCommandSendsEachTypeToItsDeviceAndAnswersTheFeedback(string type, string device, string received, string feedback)
        {
            bench.Start();
            string code = type == "gc" ? "127.0.0.1:" + bench.Gc.Port + ":" + CommandBench.GcCode
                : type == "et<" ? "127.0.0.1:" + bench.Event.Port + ":guide"
                : type == "trans<" ? "127.0.0.1:" + bench.Trans.Port + ":snd tv,mute"
                : type == "http<" ? "GET:http://127.0.0.1:" + bench.Web.Port + "/api/volume[?]step=up"
                : type == "cmd<" ? "echo^touchcontrolargs^Vol^5"
                : CommandBench.IrCode;
            // as the web remote posts it: gc the bare base64 code, the others type:version:base64
            string body = type == "gc" ? CommandBench.Base64(code) : type + ":1.0.0.0:" + CommandBench.Base64(code);

            // fb=true asks for the device's answer as the HTTP reply, and a < in the type is
            // escaped as %3C. The cmd case echoes Vol^5, so that output is its feedback.
            string reply = TestProgram.Http("buttoncommand?type=" + Uri.EscapeDataString(type) + "&fb=true", body);

            // The http listener sees the [?] in the code turned into a real ?.
            Assert.Equal(received, bench.Received(device));
            Assert.Equal(feedback, reply);
        }

        [Fact]
        public void ButtonCommandEndsWhenTheGlobalCacheClosesWithoutAnAnswer()
        {
            System.Net.Sockets.TcpListener box = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            box.Start();
            string received = null;
            // The box reads one chunk, then closes the connection without writing an answer.
            System.Threading.Thread hangUp = new System.Threading.Thread(() =>
            {
                using (System.Net.Sockets.TcpClient client = box.AcceptTcpClient())
                {
                    byte[] buf = new byte[1024];
                    received = Encoding.ASCII.GetString(buf, 0, client.GetStream().Read(buf, 0, buf.Length));
                }
            }) { IsBackground = true };
            hangUp.Start();
            bench.Start();

            string reply = TestProgram.Http("buttoncommand?type=gc&fb=true", CommandBench.Base64("127.0.0.1:" + ((System.Net.IPEndPoint)box.LocalEndpoint).Port + ":" + CommandBench.GcCode));

            // Joining within 5 s shows the connection was made and then closed. The empty reply
            // shows that the request ended instead of waiting for feedback.
            Assert.True(hangUp.Join(5000));
            box.Stop();
            Assert.Equal(Gc, received);
            Assert.Equal("", reply);
        }

        [Theory]
        [InlineData("Power", "gc", Gc, "", "")]
        [InlineData("Guide", "et", "guide\n", "Vol", "42")]
        [InlineData("Mute", "trans", "snd tv,mute\n", "", "")]
        [InlineData("Vol Up", "http", "GET /api/volume?step=up", "Vol", "43")]
        [InlineData("Input", "cmd", "", "Input", "HDMI1")]
        [InlineData("Play", "ir", Ir, "", "")]
        public void PcRemoteButtonReachesItsDeviceAndShowsTheFeedback(string button, string device, string received, string feedbackButton, string feedbackText)
        {
            bench.Start();
            Remote remote = CommandBench.OpenRemote();

            // The button is clicked on the UI thread inside Click, and no message box may appear.
            Assert.Empty(CommandBench.Click(() => remote.clickThatButton(CommandBench.RemoteButton(remote, button))));

            Assert.Equal(received, bench.Received(device));
            // Feedback such as Vol^42 writes 42 onto the remote's Vol button. Input's command
            // echoes Input^HDMI1, so HDMI1 appears on Input itself. Types without feedback have an
            // empty feedbackButton and skip the check.
            if (feedbackButton != "")
            {
                Assert.Equal(feedbackText, TestProgram.Ui(() => CommandBench.RemoteButton(remote, feedbackButton).Text));
            }
            // The remote is its own form and is closed on the UI thread.
            TestProgram.Ui(() => remote.Close());
        }

        [Theory]
        [InlineData("Power", "gc", Gc, "completeir,1:1,1")]
        [InlineData("Guide", "et", "guide\n", "Vol=42")]
        [InlineData("Mute", "trans", "ASCIAsnd tv,mute\n", "RESULT OK")]
        [InlineData("Vol Up", "http", "GET /api/volume?step=up", "Vol^43")]
        [InlineData("Input", "cmd", "", null)]
        [InlineData("Play", "ir", Ir, null)]
        [InlineData("Movie", "ir", "Pronto\t2\t0\t" + CommandBench.IrCode, "Vol: 42")]
        public void DesignerTestButtonSendsTheCommandAndShowsTheFeedback(string button, string device, string received, string feedback)
        {
            bench.Start();
            DeviceLayout layout = TestProgram.Ui(() =>
            {
                DeviceConfig w = TestProgram.Window;
                w.cbCurrentLocation.SelectedItem = "Living Room";
                // The activity item is matched by how it starts, not by the whole text.
                w.cbCurrentActivity.SelectedItem = w.cbCurrentActivity.Items.Cast<string>().First(a => a.StartsWith("Watch TV"));
                w.btnDesignLayout_Click(null, EventArgs.Empty);
                DeviceLayout l = CommandBench.Field<DeviceLayout>(w, "deviceLayout");
                // The Test menu handler acts on currentButton, so currentButton is set to the
                // layout button with the chosen name.
                l.currentButton = l.currentDeviceLayout.Controls.OfType<ImageButton>().First(b => b.ButtonName == button);
                return l;
            });

            List<string> shown = CommandBench.Click(() => CommandBench.Call(layout, "testToolStripMenuItem_Click"));

            Assert.Equal(received, bench.Received(device));
            // A null feedback means no box at all. Vol= means the event answer lands on the
            // layout's Vol button instead of in a box. Any other value must appear in exactly one
            // box.
            if (feedback == null)
            {
                Assert.Empty(shown);
            }
            else if (feedback.StartsWith("Vol="))
            {
                // event feedback goes onto the layout's button
                Assert.Equal("42", TestProgram.Ui(() => layout.currentDeviceLayout.Controls.OfType<ImageButton>().First(b => b.ButtonName == "Vol").Text.Trim()));
            }
            else
            {
                Assert.Contains(feedback, Assert.Single(shown));
            }
        }

        // ---- the command editor's Test buttons

        [Theory]
        [InlineData("Play", "btnTestCode_Click", "ir", Ir, null)]
        [InlineData("Input", "btnTestButtonCommand_Click", "cmd", "", "Value: \"HDMI1\"")]
        [InlineData("Guide", "btnETTest_Click", "et", "guide\n", "Button: \"Vol\"")]
        [InlineData("Power", "btnGCTestCommand_Click", "gc", Gc, "Result: completeir,1:1,1")]
        [InlineData("Mute", "btnTestTransCommand_Click", "trans", "Asnd tv,mute\n", "Response: **00000 RESULT OK")]
        [InlineData("Vol Up", "btnTestHttpRequest_Click", "http", "GET /api/volume?step=up", "Vol^43")]
        public void EditorTestButtonSendsTheCommandAndShowsTheFeedback(string button, string testHandler, string device, string received, string feedback)
        {
            bench.Start();
            // The editor is opened on the button before its Test handler is called. Its IRTrans
            // test sends A before the command, while the designer's Test case above expects ASCIA.
            CommandBench.Edit("TV", button);

            List<string> shown = CommandBench.Click(() => CommandBench.Call(TestProgram.Window, testHandler));

            Assert.Equal(received, bench.Received(device));
            if (feedback == null)
            {
                Assert.Empty(shown);
            }
            else
            {
                Assert.Contains(feedback, Assert.Single(shown));
            }
        }
    
        // ---- learning IR

        [Fact]
        public void UsbUirtLearnFillsTheCodeAndDoneSavesIt()
        {
            const string learned = "0000 006D 0000 0022 00AC 00AC 0015 0040";
            bench.Start();
            CommandBench.Edit("TV", "Play");
            DeviceConfig w = TestProgram.Window;
            // the signal the receiver sees once learning has started
            System.Threading.Tasks.Task.Run(() =>
            {
                // Waits until Stop Learning is visible, then writes the code into the file named
                // by USBUIRT_SIGNAL_FILE.
                TestProgram.WaitFor(() => TestProgram.Ui(() => CommandBench.Field<Button>(w, "btnStopLearning").Visible));
                File.WriteAllText(bench.IrSignal, learned + "\n");
            });

            // The assertion right after the Start Learning click reads the learned code, which
            // shows the code is already in place once the click's handler has returned.
            Assert.Empty(CommandBench.Click(() => CommandBench.Call(w, "btnStartLearning_Click")));
            Assert.Equal(learned, TestProgram.Ui(() => CommandBench.Field<TextBox>(w, "txtLearnedCode").Text));
            CommandBench.Click(() => CommandBench.Call(w, "btnLearnDone_Click"));

            // stored with the repeat count of the editor
            Assert.Equal(learned + "#1", bench.Stored("TV", "Play").SelectSingleNode("code").InnerText);
        }

        [Fact]
        public void GlobalCacheLearnerCodeBecomesTheButtonsSendir()
        {
            const string learned = "sendir,1:1,1,38000,1,1,341,170,21,21,21,760";
            using (GcLearner box = new GcLearner(learned))
            {
                bench.Start();
                CommandBench.Edit("TV", "Power");
                DeviceConfig w = TestProgram.Window;
                // the box is reached through a new Global Caché entry of the host list
                TestProgram.Ui(() =>
                {
                    // The GC server's port in the in-memory master XML is pointed at the learner
                    // before the learn panel opens.
                    w.xmlParser.touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name='GC']").Attributes["port"].Value = box.Port.ToString();
                    CommandBench.Call(w, "btnLearnGCCommand_Click");
                });

                Assert.Empty(CommandBench.Click(() => CommandBench.Call(w, "btnPerformGCLearn_Click")));
                // Exactly one get_IRL request is sent, with nothing before or after it.
                Assert.Equal("get_IRL\r", box.Received.ToString());
                CommandBench.Click(() => CommandBench.Call(w, "btnSaveGCLearnedCommand_click"));
                Assert.Equal(learned, TestProgram.Ui(() => CommandBench.Field<TextBox>(w, "txtGCCommand").Text));
                CommandBench.Click(() => CommandBench.Call(w, "btnConfirmGCCommand_Click"));

                // The code is stored ending in the literal \/r marker, which CommandStringRule
                // shows being sent as CR.
                Assert.Equal(learned + "\\/r", bench.Stored("TV", "Power").SelectSingleNode("code").InnerText);
            }
        }

        [Fact]
        public void IrTransLearnedCodeBecomesTheButtonsSndhex()
        {
            // Replies are given only to the version query and the learn command. The learned hex
            // follows "learn " in the reply.
            bench.Trans.Reply = s => s.Contains("Aver\r") ? "** version 5 2\n" : s.Contains("Alearn") ? "** learn 0A1B2C3D\n" : null;
            bench.Start();
            CommandBench.Edit("TV", "Mute");
            DeviceConfig w = TestProgram.Window;

            CommandBench.Click(() => CommandBench.Call(w, "btnLearnTransCommand_Click"));
            Assert.Equal("iRTrans version: 5 2", TestProgram.Ui(() => CommandBench.Field<Label>(w, "lblTransLearning").Text.Trim()));
            Assert.Empty(CommandBench.Click(() => CommandBench.Call(w, "btnPerformTransLearn_Click")));
            Assert.Equal("0A1B2C3D", TestProgram.Ui(() => CommandBench.Field<TextBox>(w, "tbTransLearnedCommand").Text));
            CommandBench.Click(() => CommandBench.Call(w, "btnSaveTransLearnedCommand_Click"));
            CommandBench.Click(() => CommandBench.Call(w, "btnConfirmTransCommand_Click"));

            // The first text sent is ASCIA followed by the version request, and the learn command
            // with M0,I0,R1 follows later.
            Assert.StartsWith("ASCIAver\r", bench.Trans.Received);
            Assert.Contains("Alearn M0,I0,R1\r", bench.Trans.Received);
            // The learned hex is saved after "sndhex H", with the \/r terminator marker.
            Assert.Equal("sndhex H0A1B2C3D\\/r", bench.Stored("TV", "Mute").SelectSingleNode("code").InnerText);
        }
    
        // ---- the rules of the command strings the builders write (sent as a client's macro)

        [Theory]
        // line ends: the marker decides, else LF (CR for Global Caché)
        [InlineData("[et]{et}:a\\/r", "et", "a\r")]
        [InlineData("[et]{et}:a\\/rn", "et", "a\r\n")]
        [InlineData("[et]{et}:a\\//|[et]{et}:b", "et", "ab\n")]
        [InlineData("[et]{et}:a", "et", "a\n")]
        [InlineData("[gc]{gc}:sendir,1:1,1,38000,1,1,341,170", "gc", "sendir,1:1,1,38000,1,1,341,170\r")]
        // the 4-field form with the mobile port, also empty; colons of a code stay
        [InlineData("[et]{et}:{port}:a", "et", "a\n")]
        [InlineData("[et]{et}::a:b", "et", "a:b\n")]
        [InlineData("[gc]{gc}:{port}:sendir,1:1,1,38000,1,1,341,170\\/r", "gc", "sendir,1:1,1,38000,1,1,341,170\r")]
        // \xHH is the byte of that hex, also when plain text ends the code
        [InlineData("[et]{et}:\\x41b\\//", "et", "Ab")]
        // escapes of ~ and ` in codes
        [InlineData("[et]{et}:a=_=b", "et", "a~b\n")]
        [InlineData("[et]{et}:a[_^^_]b[_^_]c", "et", "a~b`c\n")]
        // steps in order, split by | or by the pause markers
        [InlineData("[et]{et}:a~[et]{et}:b`[et]{et}:c|[et]{et}:d\u00bb[et]{et}:e\u00ab[et]{et}:f$%[et]{et}:g", "et", "a\nb\nc\nd\ne\nf\ng\n")]
        // IR: #n repeats, else once; encrypted codes as parseMacro writes them
        [InlineData("[ir]" + CommandBench.IrCode + "#3", "ir", "Pronto\t3\t0\t" + CommandBench.IrCode)]
        [InlineData("~[ir]" + CommandBench.IrCode, "ir", Ir)]
        [InlineData("[ir]{encrypted}", "ir", Ir)]
        public void CommandStringRule(string command, string device, string received)
        {
            bench.Start();
            // {et} and {gc} become host:port, and {port} becomes the port of the device under
            // test. {encrypted} becomes the IR code as encrypted by Crypto.Encrypt.
            command = command.Replace("{et}", "127.0.0.1:" + bench.Event.Port).Replace("{gc}", "127.0.0.1:" + bench.Gc.Port)
                .Replace("{port}", (device == "gc" ? bench.Gc.Port : bench.Event.Port).ToString()).Replace("{encrypted}", Crypto.Encrypt(CommandBench.IrCode));

            // The macro string is sent as the mac body as it stands, without Base64.
            TestProgram.Http("buttoncommand?type=mac&fb=true", command);

            // For et, the test waits for the whole expected text, because several steps arrive as
            // separate lines; Received would stop at the first LF. Example: the multi-step case
            // must collect "a\nb\nc\nd\ne\nf\ng\n".
            Assert.Equal(received, device == "et" ? bench.Event.WaitFor(received) : bench.Received(device));
        }

        [Fact]
        public void PausesWaitHalfASecondAndATenth()
        {
            bench.Start();
            string et = "[et]127.0.0.1:" + bench.Event.Port + ":";
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();

            // a is sent, then the two ~ and the », ` and « markers, then b.
            TestProgram.Http("buttoncommand?type=mac&fb=true", et + "a~~\u00bb`\u00ab" + et + "b");

            // The whole request must take between 1.7 s and 4 s, so the markers add real waiting
            // before b is sent.
            Assert.InRange(watch.ElapsedMilliseconds, 1700, 4000);
            Assert.Equal("a\nb\n", bench.Event.WaitFor("b\n"));
        }
    
        // ---- AutoHotkey: AutoHotKey.exe is a Windows program; a script of that name on the PATH
        // stands in for it here, keeping the script it is given and printing feedback

        [Fact]
        public void AutoHotkeyScriptRunsFromTheEditorAndFromAClient()
        {
            string bin = Path.Combine(Path.GetTempPath(), "tc-ahk-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            string exe = Path.Combine(bin, "AutoHotKey.exe");
            // A shell script named AutoHotKey.exe appends the file it is given to scripts.ahk in
            // its own folder and prints Vol^7. It needs /bin/sh and chmod, so it runs only on a
            // Unix-like host.
            File.WriteAllText(exe, "#!/bin/sh\ncat \"$1\" >> \"$(dirname \"$0\")/scripts.ahk\"\necho 'Vol^7'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + exe).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The folder is put first in PATH with ':' as the separator, and the old PATH is
            // restored in finally.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                bench.Start();
                CommandBench.Edit("TV", "Script");

                List<string> shown = CommandBench.Click(() => CommandBench.Call(TestProgram.Window, "btnAHKTest_Click"));
                string reply = TestProgram.Http("buttoncommand?type=ahk%3C&fb=true", "ahk<:1.0.0.0:" + CommandBench.Base64("Send {Volume_Down}"));

                Assert.Equal("Feedback from AutoHotKey:\n\nButton: \"Vol\"\nValue: \"7\"", Assert.Single(shown));
                Assert.Equal("Vol^7", reply);
                // Both scripts end up in one file in run order: the editor's Volume_Up, then the
                // client's Volume_Down. The equality shows neither script carried a trailing
                // newline.
                Assert.Equal("Send {Volume_Up}Send {Volume_Down}", File.ReadAllText(Path.Combine(bin, "scripts.ahk")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(bin, true);
            }
        }

        // ---- HTTP requests: the button's headers and credentials go with the request

        [Fact]
        public void ExecuteButtonSendsTheHttpHeadersBodyAndCredentials()
        {
            XmlDocument master = new XmlDocument();
            string file = Path.Combine(bench.Folder, "TouchControlMasterConfig.xml");
            master.Load(file);
            XmlElement button = (XmlElement)master.SelectSingleNode("//device[@name='TV']/buttons/button[@name='Vol Up']");
            // remotePort holds the method. %level% in the code is filled from the level parameter
            // of the request.
            button.SetAttribute("remotePort", "POST");
            button.SelectSingleNode("code").InnerText = "/api/volume[?]level=%level%";
            // Entries are separated by [~], and each name is separated from its value by [~~].
            // httpheaders holds Name=Value pairs joined by ^, and httpauth holds user:password.
            button.AppendChild(master.CreateElement("properties")).InnerText = "httpheaders[~~]X-Zone=2^Accept=text/plain[~]httpauth[~~]me:secret";
            master.Save(file);
            bench.Start();

            string reply = TestProgram.Http("json/executebutton?device=TV&button=Vol%20Up&feedback=true&level=7");

            LoopbackHttp.Request r = bench.Web.WaitForRequest();
            // With POST the query moves into the body: /api/volume[?]level=7 becomes a POST to
            // /api/volume with the body level=7.
            Assert.Equal("POST /api/volume", r.Method + " " + r.Url);
            Assert.Equal("level=7", r.Body);
            Assert.Equal("2", r.Headers["X-Zone"]);
            Assert.Equal("text/plain", r.Headers["Accept"]);
            // Basic credentials are the Base64 of user:password.
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("me:secret")), r.Authorization);
            Assert.Equal("{\"feedback\":\"Vol^43\"}", reply);
        }
    
        // ---- configure a button's command by type, then open it again. Settings are
        // control=value as a user types, ticks or picks them (+control=value: in a chooser the
        // editor does not show again); !button_Click presses a button; $Setting=value is a setting.

        [Theory]
        [InlineData("Play", new[] { "txtLearnedCode=0000 0001", "cbIRPreScript=true", "txtIRPreScript=pre();", "cbIRPostScript=true", "txtIRPostScript=post();" }, "btnLearnDone_Click",
            new[] { "code=0000 0001#1", "prescript=pre();", "postscript=post();" }, null)]
        [InlineData("Input", new[] { "txtButtonCommand=notepad", "txtButtonCommandArgs=a.txt", "cbCommandFeedbackScript=true", "txtCommandFeedbackScript=fb();", "cbCommandPreScript=true", "txtCommandPreScript=pre();" }, "btnConfirmButtonCommand_Click",
            new[] { "code=notepad^touchcontrolargs^a.txt", "script=fb();", "prescript=pre();" }, null)]
        [InlineData("Site", new[] { "txtButtonCommand= http://127.0.0.1/x ", "cbCommandPreScript=true", "txtCommandPreScript=pre();" }, "btnConfirmButtonCommand_Click",
            new[] { "code=http://127.0.0.1/x", "prescript=pre();" }, null)]
        [InlineData("Page", new[] { "txtButtonCommand=<b>hi</b>", "cbCommandPostScript=true", "txtCommandPostScript=s();" }, "btnConfirmButtonCommand_Click",
            new[] { "code=<b>hi</b>", "postscript=s();" }, null)]
        [InlineData("Script", new[] { "txtAHKScript=Send {Mute}", "cbAHKPostScript=true", "txtAHKPostScript=post();" }, "btnConfirmAHKScript_Click",
            new[] { "code=Send {Mute}", "postscript=post();" }, null)]
        [InlineData("Guide", new[] { "txtETCommand=PWR ON", "cbETCommandTerminator=Carriage Return", "cbButtonRemoteHost=EG", "cbETPreScript=true", "txtETPreScript=pre();" }, "btnConfirmETCommand_Click",
            new[] { "code=PWR ON\\/r", "@remoteHost=EG", "prescript=pre();" }, null)]
        [InlineData("Power", new[] { "rbGCCommandSerial=true", "txtGCCommand=PW1", "cbGCCommandTerminator=Line Feed", "cbButtonGCHost=GC" }, "btnConfirmGCCommand_Click",
            new[] { "code=PW1\\/n", "@remoteHost=GC" }, null)]
        [InlineData("Power", new[] { "rbGCCommandRelay=true", "!btnEditGCCommand_Click", "rbGCRelaySetState=true", "nudGCLearnModule=1", "nudGCLearnConnector=3", "nudGCRelayState=1", "!btnSaveGCLearnedCommand_click" }, "btnConfirmGCCommand_Click",
            new[] { "code=setstate,1:3,1\\/r" }, null)]
        [InlineData("Mute", new[] { "txtTransCommand=snd tv,power", "cbTransCommandTerminator=Carriage Return + Line Feed", "cbButtonTransHost=IRT" }, "btnConfirmTransCommand_Click",
            new[] { "code=snd tv,power\\/rn", "@remoteHost=IRT" }, null)]
        [InlineData("Vol Up", new[] { "rbHttpRequestMethodPost=true", "txtHttpRequestPath=/api/power", "txtHttpRequestQuery=on=1", "cbHttpRequestHost=AVR", "cbHTTPPostScript=true", "txtHTTPPostScript=post();" }, "btnConfirmHttpRequest_Click",
            new[] { "code=/api/power[?]on=1", "@remotePort=POST", "@remoteHost=AVR", "postscript=post();" }, null)]
        [InlineData("Vol Up", new[] { "$UseIFTTT=true", "cbHttpRequestIFTTT=true", "txtIftttTrigger=door_open", "rbIftttValues=true", "txtIftttValue1=on", "cbHttpRequestHost=AVR" }, "btnConfirmHttpRequest_Click",
            new[] { "code=door_open[?][_IFTTT_VALUES_][IFTTTVALUE1]on^[IFTTTVALUE2]^[IFTTTVALUE3]", "@remotePort=GET$" }, "Check Host!")]
        [InlineData("Client", new[] { "txtFBClientServerScript=onData();", "cbFBClientServerRemoteHost=FBC" }, "btnConfirmFBClientServerScript_Click",
            new[] { "script=onData();", "@remoteHost=FBC" }, null)]
        [InlineData("Listener", new[] { "txtFBClientServerScript=onHear();", "cbFBClientServerRemoteHost=FBL" }, "btnConfirmFBClientServerScript_Click",
            new[] { "script=onHear();", "@remoteHost=FBL" }, null)]
        [InlineData("Field", new[] { "txtKeyScript=key();", "txtReturnKeyScript=ret();", "cbKeyboardType=Number Pad", "cbReturnKeyType=Go", "cbSpellCheck=true" }, "btnSaveTextField_Click",
            new[] { "script=key();", "postscript=ret();", "prescript=KeyboardType[~~]numpad[~]ReturnKeyType[~~]go[~]SpellCheck[~~]true" }, null)]
        [InlineData("Js", new[] { "txtScriptButtonScript=run();" }, "btnConfirmScriptButtonScript_Click",
            new[] { "script=run();" }, null)]
        [InlineData("Grp", new[] { "txtTMPreScript=a();", "txtTMScript=b();", "txtTMPostScript=c();" }, "btnConfirmTMScript_Click",
            new[] { "prescript=a();", "script=b();", "postscript=c();" }, null)]
        [InlineData("Link", new[] { "cbLinkToActivity=Living Room - Watch TV", "cbRetainHistoryLinkButton=false", "rbEnableCustomTransition=true", "cbLinkButtonTransitionType=Flip from left" }, "btnConfirmLinkButtonConfig_Click",
            new[] { "@linkActivity=Living Room^Watch TV:no_history", "@interval=11:0.3" }, null)]
        [InlineData("Link", new[] { "cbLinkToActivity=Living Room - Watch TV", "rbPopoverLinkButton=true" }, "btnConfirmLinkButtonConfig_Click",
            new[] { "@linkActivity=[pop]Living Room^Watch TV" }, null)]
        [InlineData("Link", new[] { "cbLinkToActivity=Living Room - Watch TV", "rbBackgroundLinkButton=true" }, "btnConfirmLinkButtonConfig_Click",
            new[] { "@linkActivity=[bg]Living Room^Watch TV" }, null)]
        [InlineData("Slider", new[] { "nudSliderMin=-5", "nudSliderMax=20", "nudSliderInit=3", "txtSliderWatcher=%level%" }, "btnConfirmSliderButtonConfig_Click",
            new[] { "@text=%level%" }, null)]
        [InlineData("Spinner", new[] { "cbSpinnerDisplayTable=true" }, "btnConfirmSpinnerButtonConfig_Click",
            new[] { "code=TV:TABLE", "@linkActivity=numeric_0-9" }, "Cannot find all numeric buttons 0-9")]
        [InlineData("Pad", new[] { "cbGestureSwipeUp=true", "!btnGestureSwipeUpAction_Click", "+cbSelectGestureDevice=TV", "+cbSelectGestureButton=Power", "!btnConfirmSelectGestureAction_Click" }, "btnConfirmGesturePad_Click",
            new[] { "code=1:gc:TV^Power" }, null)]
        [InlineData("Pad", new[] { "cbGestureRotateRight=true", "!btnGestureRotateRightAction_Click", "+cbSelectGestureDevice=TV", "+cbSelectGestureButton=Power", "!btnConfirmSelectGestureAction_Click", "nudGPRotateRightTolerance=30", "nudGPRotateLeftTolerance=10" }, "btnConfirmGesturePad_Click",
            new[] { "code=6:gc:TV^Power:30" }, null)]
        public void ConfiguredCommandIsSavedAndShownAgain(string button, string[] settings, string confirm, string[] stored, string message)
        {
            // $ entries change a bool setting before the program starts. The property name lies
            // between $ and =, so $UseIFTTT=true sets Settings.Default.UseIFTTT.
            foreach (string setting in settings.Where(x => x.StartsWith("$")))
            {
                typeof(Settings).GetProperty(setting.Substring(1, setting.IndexOf('=') - 1)).SetValue(Settings.Default, bool.Parse(setting.Substring(setting.IndexOf('=') + 1)));
            }
            bench.Start();
            CommandBench.Edit("TV", button);

            // All the settings and the confirm run inside one Click, so any box shown along the
            // way is answered and collected.
            List<string> shown = CommandBench.Click(() =>
            {
                foreach (string setting in settings.Where(x => !x.StartsWith("$")))
                {
                    if (setting.StartsWith("!"))
                    {
                        // ! entries press a button. The name lies between ! and the last
                        // underscore, so !btnEditGCCommand_Click presses btnEditGCCommand through
                        // InterfaceTests.Driver.
                        InterfaceTests.Driver.Press(setting.Substring(1, setting.LastIndexOf('_') - 1));
                    }
                    else
                    {
                        // A leading + is stripped, so chooser settings are set like the others;
                        // only the reopen check below skips them.
                        CommandBench.Set(setting.Substring(0, setting.IndexOf('=')).TrimStart('+'), setting.Substring(setting.IndexOf('=') + 1));
                    }
                }
                CommandBench.Call(TestProgram.Window, confirm);
            });

            // With no message expected, any box fails the test. Otherwise exactly one box must
            // start with the message, and others may appear too.
            Assert.Equal(message == null ? 0 : 1, shown.Count(m => message == null || m.StartsWith(message)));
            XmlElement saved = bench.Stored("TV", button);
            foreach (string item in stored)
            {
                // Each entry is path=value, with the path taken as XPath relative to the button.
                // code=… reads the code child and @remoteHost reads the attribute; a missing node
                // reads as (none).
                string path = item.Substring(0, item.IndexOf('='));
                Assert.Equal(item, path + "=" + (saved.SelectSingleNode(path) == null ? "(none)" : saved.SelectSingleNode(path).InnerText));
            }
            // opened again, the editor shows what was saved
            CommandBench.Edit("TV", button);
            // $, ! and + entries are skipped on reopen; only controls set directly are compared.
            foreach (string setting in settings.Where(x => !x.StartsWith("!") && !x.StartsWith("$") && !x.StartsWith("+")))
            {
                string name = setting.Substring(0, setting.IndexOf('='));
                string value = setting.Substring(setting.IndexOf('=') + 1);
                // The values are compared in lower case so that True and true match.
                // txtButtonCommand values are trimmed first, as the Site case with surrounding
                // spaces shows.
                Assert.Equal(name + "=" + (name.StartsWith("txtButtonCommand") ? value.Trim() : value).ToLower(), name + "=" + TestProgram.Ui(() =>
                {
                    Control c = CommandBench.Field<Control>(TestProgram.Window, name);
                    return c is CheckBox ? ((CheckBox)c).Checked.ToString() : c is RadioButton ? ((RadioButton)c).Checked.ToString() : c is NumericUpDown ? ((NumericUpDown)c).Value.ToString() : c.Text;
                }).ToLower());
            }
        }
    
        [Fact]
        public void AClientScriptOpenedFromTheLayoutIsSavedWithItsHost()
        {
            bench.Start();

            // a double click on the button in the layout opens its editor; no row of the list is selected
            TestProgram.Ui(() => TestProgram.Window.configureButton("TV", "Client", false));
            List<string> shown = CommandBench.Click(() =>
            {
                CommandBench.Set("txtFBClientServerScript", "onData();");
                CommandBench.Set("cbFBClientServerRemoteHost", "FBC");
                CommandBench.Call(TestProgram.Window, "btnConfirmFBClientServerScript_Click");
            });

            Assert.Empty(shown);
            // The host chosen in the editor is saved on the button even though the editor was
            // opened from the layout.
            Assert.Equal("FBC", bench.Stored("TV", "Client").GetAttribute("remoteHost"));
        }

        [Fact]
        public void SegmentedControlHasNoEditorAndLeavesTheLayoutUsable()
        {
            bench.Start();

            // a click on the button in the list opens its command editor, if it has one
            CommandBench.Edit("TV", "Seg");

            // Seg has no command editor. Afterwards both the designer and the nav bar must still
            // be enabled.
            Assert.True(TestProgram.Ui(() => CommandBench.Field<DeviceLayout>(TestProgram.Window, "deviceLayout").Enabled && CommandBench.Field<Control>(TestProgram.Window, "pnlNavBar").Enabled));
        }
    
        [Fact]
        public void AChosenGestureActionIsDrawnBesideItsButton()
        {
            bench.Start();
            CommandBench.Edit("TV", "Pad");
            CommandBench.Click(() =>
            {
                CommandBench.Set("cbGestureSwipeUp", "true");
                InterfaceTests.Driver.Press("btnGestureSwipeUpAction");
                CommandBench.Set("cbSelectGestureDevice", "TV");
                CommandBench.Set("cbSelectGestureButton", "Power");
                InterfaceTests.Driver.Press("btnConfirmSelectGestureAction");
            });

            // the label's own painting, into a picture: dark pixels are its text
            Label action = CommandBench.Field<Label>(TestProgram.Window, "lblGestureSwipeUpAction");
            // OnPaint is invoked by reflection onto a white bitmap, and pixels darker than 0.5
            // brightness are counted as ink. A label whose Text is set but that paints nothing
            // gives zero.
            int inked = TestProgram.Ui(() =>
            {
                using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(action.Width, action.Height))
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(picture))
                {
                    g.Clear(System.Drawing.Color.White);
                    typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(action, new object[] { new PaintEventArgs(g, action.ClientRectangle) });
                    int dark = 0;
                    for (int x = 0; x < picture.Width; x++)
                        for (int y = 0; y < picture.Height; y++)
                            if (picture.GetPixel(x, y).GetBrightness() < 0.5f) dark++;
                    return dark;
                }
            });
            Assert.Equal("TV - Power", TestProgram.Ui(() => action.Text));
            Assert.True(inked > 0, "the action's text is not drawn");
        }

        [Fact]
        public void ScriptEditorEditsAPreScriptThatIsSaved()
        {
            bench.Start();
            DeviceConfig w = TestProgram.Window;
            // The script editor takes the place of the layout designer, which it closes.
            TestProgram.Ui(() =>
            {
                w.cbCurrentLocation.SelectedItem = "Living Room";
                w.cbCurrentActivity.SelectedItem = w.cbCurrentActivity.Items.Cast<string>().First(a => a.StartsWith("Watch TV"));
                w.btnDesignLayout_Click(null, EventArgs.Empty);
                w.lstDevices.Items.Cast<ListViewItem>().First(i => i.Text == "TV").Selected = true;
                w.lstButtons.Items.Cast<ListViewItem>().First(i => i.Text == "Guide").Selected = true;
                CommandBench.Call(w, "btnDefineCommand_Click");
            });

            List<string> shown = CommandBench.Click(() =>
            {
                CommandBench.Set("cbETPreScript", "true");
                CommandBench.Set("txtETPreScript", "old();");
                CommandBench.Call(w, "btnETPreScriptEdit_Click");
                Assert.Equal("old();", CommandBench.Field<TextBox>(w, "txtScriptEdit").Text);
                Button save = CommandBench.Field<Button>(w, "btnSaveScriptEdit");
                // TopAt must return the save button itself at its own position, so nothing covers
                // it.
                Assert.Same(save, ShellTests.TopAt(w, save));
                CommandBench.Set("txtScriptEdit", "edited();");
                CommandBench.Call(w, "btnSaveScriptEdit_Click");
                CommandBench.Call(w, "btnConfirmETCommand_Click");
            });

            Assert.Empty(shown);
            Assert.Equal("edited();", bench.Stored("TV", "Guide").SelectSingleNode("prescript").InnerText);
        }

        [Fact]
        public void ExternalEditorsChangesComeBackIntoTheScript()
        {
            // the external editor is a program of the user's; this one writes the script it is
            // given a moment later, as a user saving it would
            string editor = Path.Combine(Path.GetTempPath(), "tc-editor-" + Guid.NewGuid().ToString("N"));
            // The script sleeps a second and then overwrites the file whose path it was given with
            // fromEditor();.
            File.WriteAllText(editor, "#!/bin/sh\nsleep 1\nprintf 'fromEditor();' > \"$1\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + editor).WaitForExit();
            // These settings stay changed after the test; the next bench resets only
            // UseExternalScriptEditor.
            Settings.Default.UseExternalScriptEditor = true;
            Settings.Default.ScriptFileEditor = editor;
            try
            {
                bench.Start();
                CommandBench.Edit("TV", "Guide");
                DeviceConfig w = TestProgram.Window;

                CommandBench.Click(() =>
                {
                    CommandBench.Set("cbETPreScript", "true");
                    CommandBench.Call(w, "btnETPreScriptEdit_Click");
                });
                // Polls until the program has read the changed file back into the pre-script box.
                TestProgram.WaitFor(() => TestProgram.Ui(() => CommandBench.Field<TextBox>(w, "txtETPreScript").Text) == "fromEditor();");
                CommandBench.Click(() => CommandBench.Call(w, "btnConfirmETCommand_Click"));

                Assert.Equal("fromEditor();", bench.Stored("TV", "Guide").SelectSingleNode("prescript").InnerText);
            }
            finally
            {
                File.Delete(editor);
            }
        }
    
        [Fact]
        public void UdpEventIsOneDatagramAndItsAnswerIsTheFeedback()
        {
            using (System.Net.Sockets.UdpClient server = new System.Net.Sockets.UdpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 0)))
            {
                int port = ((System.Net.IPEndPoint)server.Client.LocalEndPoint).Port;
                string received = null;
                System.Threading.Thread answer = new System.Threading.Thread(() =>
                {
                    System.Net.IPEndPoint from = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
                    // Receive returns exactly one datagram. The reply goes back to the sender's
                    // endpoint, which becomes the feedback.
                    received = Encoding.UTF8.GetString(server.Receive(ref from));
                    byte[] reply = Encoding.UTF8.GetBytes("Vol^44");
                    server.Send(reply, reply.Length, from);
                }) { IsBackground = true };
                answer.Start();
                bench.Start();

                // A UDP% prefix on host:port:command sends it as one datagram. Here ping arrives
                // as "ping\n", and the answer datagram Vol^44 becomes the reply.
                string reply2 = TestProgram.Http("buttoncommand?type=et%3C&fb=true", "et<:1.0.0.0:" + CommandBench.Base64("UDP%127.0.0.1:" + port + ":ping"));

                Assert.True(answer.Join(5000));
                Assert.Equal("ping\n", received);
                Assert.Equal("Vol^44", reply2);
            }
        }
    
        [Fact]
        public void KeystrokeHelpersInsertKeysIntoTheAutoHotkeyScript()
        {
            bench.Start();
            CommandBench.Edit("TV", "Script");
            DeviceConfig w = TestProgram.Window;

            string script = TestProgram.Ui(() =>
            {
                CommandBench.Set("txtAHKScript", "Send ");
                // The caret is placed after "Send " so the inserted keys go there.
                CommandBench.Field<TextBox>(w, "txtAHKScript").SelectionStart = 5;
                // Ticking hot-key mode shows the kh helper panel, and unticking hides it again.
                CommandBench.Set("cbAHKHotKeyMode", "true");
                KeystrokeHelpers helpers = CommandBench.Field<KeystrokeHelpers>(w, "kh");
                Assert.True(helpers.Visible);
                CommandBench.Call(helpers, "btnAHKCtrlDown_Click");
                CommandBench.Call(helpers, "btnAHKCtrlUp_Click");
                CommandBench.Set("cbAHKHotKeyMode", "false");
                Assert.False(helpers.Visible);
                return CommandBench.Field<TextBox>(w, "txtAHKScript").Text;
            });

            // Each helper button inserts its key at the caret in braces, one after the other.
            Assert.Equal("Send {Ctrl Down}{Ctrl Up}", script);
        }
    }
}
