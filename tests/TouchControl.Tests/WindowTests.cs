/*
 * Runs the main window of a live program through whole user actions and checks what it produces.
 * Each test starts the program on a config folder with Start, which also waits until calls from
 * the test thread are marshalled. The test then clicks menu items, calls private handlers by
 * reflection or works dialogs inside TestProgram.Ui. Results are read back over the program's
 * local HTTP server under /touchcontrol/, from a loopback TCP peer, or from files and processes.
 * xUnit makes a new instance for each Fact and disposes it, so Dispose stops the program after
 * every test.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TouchControl.Properties;
using Xunit;

namespace TouchControl.Tests
{
    public class WindowTests : IDisposable
    {
        public void Dispose()
        {
            TestProgram.Stop();
        }

        /// <summary>
        /// TestProgram.Start, then waits until the window marshals calls from this thread: under
        /// Mono, InvokeRequired can still be false for a moment after start-up, and Ui() then runs
        /// on the test thread, where a window it opens gets no message loop.
        /// </summary>
        private static DeviceConfig Start(string folder)
        {
            DeviceConfig w = TestProgram.Start(folder);
            TestProgram.WaitFor(() => w.InvokeRequired);
            return w;
        }

        /// <summary>The main window's menu item at the end of the path of item texts.</summary>
        private static ToolStripMenuItem MenuItem(DeviceConfig w, params string[] path)
        {
            ToolStripItemCollection items = w.menuStrip1.Items;
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                // Ampersands are stripped so a mnemonic such as "&Tools" matches "Tools". First
                // throws if no item at this level matches, and an empty path returns null.
                item = items.OfType<ToolStripMenuItem>().First(i => i.Text.Replace("&", "") == text);
                items = item.DropDownItems;
            }
            return item;
        }

        /// <summary>Runs one of the main window's private event handlers, as its control does.</summary>
        private static void Handler(DeviceConfig w, string name, object sender, EventArgs e)
        {
            // If the name is not found, GetMethod gives null and Invoke fails. An exception thrown
            // inside the handler comes back wrapped in a TargetInvocationException.
            typeof(DeviceConfig).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(w, new object[] { sender, e });
        }

        private static byte[] GetBytes(string pathAndQuery, out string contentType)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + TestProgram.HttpPort + "/touchcontrol/" + pathAndQuery);
            // With no proxy, the loopback request goes straight to the local server. The timeout
            // is 20000 ms, and a non-success status makes GetResponse throw a WebException.
            req.Proxy = null;
            req.Timeout = 20000;
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            using (MemoryStream ms = new MemoryStream())
            {
                resp.GetResponseStream().CopyTo(ms);
                contentType = resp.ContentType;
                return ms.ToArray();
            }
        }

        private static bool IsMagenta(Color c)
        {
            // The bounds allow for lossy compression: pure magenta is (255, 0, 255), and a pixel
            // such as (230, 40, 220) still counts.
            return c.R > 200 && c.G < 70 && c.B > 200;
        }

        [Fact]
        public void GrabImageIsThePictureInsideTheGrabberFrame()
        {
            DeviceConfig w = Start(ConfigBuilder.Standard());
            TestProgram.Ui(() =>
            {
                // The marker covers screen x 600 to 840 and y 500 to 680. The grabber frame below,
                // read as x, y, width, height, spans 640 to 760 and 530 to 620, so it lies wholly
                // inside the magenta area.
                Form marker = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(600, 500, 240, 180), BackColor = Color.Magenta, TopMost = true, ShowInTaskbar = false };
                marker.Show();
                Settings.Default.GrabberFrame = new ArrayList { 640, 530, 120, 90 };
                MenuItem(w, "Troubleshooting", "Screen Grabber").PerformClick();
            });
            Assert.True(TestProgram.Ui(() => w.grabber != null && w.grabber.frame.Visible));

            // The frame's Start Grabbing puts the frame away. (While it shows, Mono draws its
            // inside too: X11 windows here take no Region.)
            TestProgram.Ui(() => w.grabber.frame.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "Start Grabbing").PerformClick());
            Assert.False(TestProgram.Ui(() => w.grabber.frame.Visible));

            string type;
            // Polled because the first grabs may still catch the frame or an unrefreshed screen.
            // Both the centre (60, 45) and a pixel near the corner (3, 3) must be magenta at the
            // expected 120 by 90 size.
            TestProgram.WaitFor(() =>
            {
                using (Bitmap b = new Bitmap(new MemoryStream(GetBytes("{grabimage}", out type))))
                {
                    return b.Width == 120 && b.Height == 90 && IsMagenta(b.GetPixel(60, 45)) && IsMagenta(b.GetPixel(3, 3));
                }
            });
            // The "grabber" path must serve the same grab as a JPEG of the frame's size.
            using (Bitmap b = new Bitmap(new MemoryStream(GetBytes("grabber", out type))))
            {
                Assert.Equal("image/jpeg", type);
                Assert.Equal(new Size(120, 90), b.Size);
            }
        }

        [Fact]
        public void LocalEchoShowsARequestAndTheCommandSentFromTheListenerThread()
        {
            // The peer answers every command it receives with a completeir line.
            using (LoopbackTcp gc = new LoopbackTcp { Reply = s => "completeir,1:1,1\r" })
            {
                DeviceConfig w = Start(ConfigBuilder.Standard(gc.Port));
                TestProgram.Ui(() => MenuItem(w, "Troubleshooting", "Local Command Echo").PerformClick());
                Assert.True(TestProgram.Ui(() => w.localEchoForm != null && w.localEchoForm.Visible));

                // a web remote press of a gc button
                string command = Convert.ToBase64String(Encoding.UTF8.GetBytes("127.0.0.1:" + gc.Port + ":sendir,1:1,1,38000,1,1,341,170,21,21"));
                TestProgram.Http("buttoncommand?type=gc&fb=false", command);
                // Waits until the peer has received the command, which shows it went out over TCP.
                gc.WaitFor("sendir");

                Func<string> echo = () => TestProgram.Ui(() => w.localEchoForm.Controls.OfType<TextBox>().First().Text);
                // Text reaches the echo box asynchronously, so this polls. Sent commands are
                // tagged [gc], and the incoming web request is tagged [client] with its full URL.
                TestProgram.WaitFor(() => echo().Contains("[gc]sendir,1:1,1,38000"));
                Assert.Contains("[client]http://127.0.0.1:" + TestProgram.HttpPort + "/touchcontrol/buttoncommand?type=gc&fb=false", echo());
            }
        }

        [Fact]
        public void NodeScriptStartsWithItsPidFileKillsTheOldOneAndStops()
        {
            // A unique temp folder keeps runs from sharing a script or PID file.
            string dir = Path.Combine(Path.GetTempPath(), "tc-node-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            string script = Path.Combine(dir, "helper.js");
            // The empty interval keeps node running until it is killed.
            File.WriteAllText(script, "setInterval(function () { }, 1000);\n");
            // the PID file lies beside the script, whatever the working folder
            string pidFile = Path.Combine(dir, DeviceConfig.nodeJsPidFile);
            // A stale node process whose PID is written to the file. Applying a script name must
            // kill it and start a new one.
            Process old = Process.Start(new ProcessStartInfo("node", "\"" + script + "\"") { UseShellExecute = false });
            try
            {
                File.WriteAllText(pidFile, old.Id.ToString());
                DeviceConfig w = Start(ConfigBuilder.Standard());
                // Tools opened with Ctrl held shows the item; Enter in its box applies the name. Under
                // Mono that Enter closes the menus as an item click and raises no KeyDown.
                ToolStripTextBox box = TestProgram.Ui(() =>
                {
                    // The Node.js Script item is hidden by default, so it is shown by hand after
                    // its parent opens.
                    ToolStripMenuItem tools = MenuItem(w, "Tools"), node = MenuItem(w, "Tools", "Node.js Script");
                    tools.ShowDropDown();
                    node.Visible = true;
                    node.ShowDropDown();
                    ((ToolStripTextBox)node.DropDownItems[0]).Text = script;
                    // Under Mono, Enter closes the menus as an item click, so this close stands in
                    // for pressing Enter.
                    node.DropDown.Close(ToolStripDropDownCloseReason.ItemClicked);
                    return (ToolStripTextBox)node.DropDownItems[0];
                });
                TestProgram.WaitFor(() => Settings.Default.NodeScript == script);
                // An empty call queued behind the handler returns only after that handler has
                // finished.
                TestProgram.Ui(() => { }); // after the Enter's handler
                Assert.True(old.WaitForExit(10000));
                // The PID file now holds the new process's id, which must differ from the stale
                // one.
                int id = int.Parse(File.ReadAllText(pidFile));
                Assert.NotEqual(old.Id, id);
                Process node = Process.GetProcessById(id);
                Assert.Equal("node", Path.GetFileName(node.ProcessName));

                // an empty name stops it
                TestProgram.Ui(() => { box.Text = ""; Handler(w, "txtNodeScriptFile_KeyDown", box, new KeyEventArgs(Keys.Return)); });
                Assert.True(node.WaitForExit(10000));
                // Stopping the script also deletes its PID file.
                Assert.False(File.Exists(pidFile));
            }
            finally
            {
                // Cleans up the stale process if the test failed before the window killed it.
                if (!old.HasExited)
                {
                    old.Kill();
                }
            }
        }

        [Fact]
        public void ButtonPacksDialogOffersTheOtherPacksAndAddsThePick()
        {
            string folder = ConfigBuilder.Standard();
            // Writes a zip for a pack named Red holding one image, so Red is available to offer.
            ConfigBuilder.ImageZip(folder, "Red", "ok.png");
            // Set before Start so the window opens with Blue already in its list.
            Settings.Default.ButtonPacks = new ArrayList { "Blue" };
            DeviceConfig w = Start(folder);
            ListBox packs = TestProgram.Ui(() => (ListBox)w.Controls.Find("lstButtonPacks", true)[0]);

            // Queued with BeginInvoke so the test thread does not wait on the handler. The dialog
            // is then found by polling Application.OpenForms.
            w.BeginInvoke(new Action(() => Handler(w, "btnAddButtonPack_Click", null, EventArgs.Empty)));
            ButtonPacks dialog = null;
            // The assignment inside the lambda keeps the dialog that was found once the wait ends.
            TestProgram.WaitFor(() => (dialog = TestProgram.Ui(() => Application.OpenForms.OfType<ButtonPacks>().FirstOrDefault(f => f.Visible))) != null);
            ListBox offered = TestProgram.Ui(() => dialog.Controls.OfType<ListBox>().First());
            // Blue is in the list already and backgrounds holds no buttons
            Assert.Equal(new[] { "Red" }, TestProgram.Ui(() => offered.Items.Cast<string>().ToArray()));

            TestProgram.Ui(() =>
            {
                // Selects the only offered pack, Red, and confirms with Add.
                offered.SetSelected(0, true);
                dialog.Controls.OfType<Button>().First(b => b.Text == "Add").PerformClick();
            });
            TestProgram.WaitFor(() => TestProgram.Ui(() => !dialog.Visible));
            // The pick is appended after the pack already present.
            Assert.Equal(new[] { "Blue", "Red" }, TestProgram.Ui(() => packs.Items.Cast<string>().ToArray()));
        }
    }
}
