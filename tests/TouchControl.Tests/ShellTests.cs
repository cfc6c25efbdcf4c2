/*
 * Tests for the main window (DeviceConfig) that drive its own controls and handlers on its UI
 * thread through TestProgram. Private controls are read by reflection. Message boxes are found as
 * forms, and their text and buttons are read from private fields. Each test starts the program
 * with prepared settings and a data folder, acts through Click (which waits) or Later (which does
 * not wait, for handlers that open modal boxes), and answers each box with Answer. It then checks
 * the HTTP and socket ports, the files written, and the settings after a Reload. The constructor
 * and Dispose set and restore process-wide state around every test: the default web proxy,
 * Settings.Default and a possible first-run thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TouchControl.Properties;
using Xunit;

namespace TouchControl.Tests
{
    /// <summary>
    /// Start, first run, switches, tray, settings panel, configuration menu, help and closing of
    /// the main window, driven through its own controls and handlers.
    /// </summary>
    public class ShellTests : IDisposable
    {
        /// <summary>
        /// Thread running TouchControlWin.Main in the first-run test; Dispose closes its window and
        /// joins it so it does not run on past the test.
        /// </summary>
        private Thread firstRun;
        /// <summary>
        /// Captured before the constructor replaces the process-wide default proxy, so Dispose can
        /// put it back for the next test.
        /// </summary>
        private readonly IWebProxy proxy = WebRequest.DefaultWebProxy;

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test; the settings
        /// it changes belong to the shared Settings.Default.
        /// </summary>
        public ShellTests()
        {
            // The program asks the vendor's site for help and versions by name; here such a
            // request goes to a closed loopback port, or to the stand-in server where a test
            // starts one.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9/");
            // As chosen in the settings panel by a user who has saved it (TestProgram.Start).
            Settings.Default.IrHardware = "USB-UIRT";
        }

        /// <summary>
        /// Stops the running program first, then restores the proxy, then ends a first-run Main
        /// that is still alive.
        /// </summary>
        public void Dispose()
        {
            TestProgram.Stop();
            WebRequest.DefaultWebProxy = proxy;
            if (firstRun != null && firstRun.IsAlive)
            {
                try
                {
                    // Closes the window on its UI thread; any failure here is swallowed so that
                    // the join below still runs.
                    TestProgram.Ui(() => TestProgram.Window.Close());
                }
                catch (Exception) { }
                // The join is bounded to 20000 ms so a Main that does not return cannot stall the
                // run; the thread is a background one, so it does not keep the process alive.
                firstRun.Join(20000);
            }
        }

        #region helpers

        /// <summary>The control a click at the middle of c reaches (the topmost visible one there).</summary>
        internal static Control TopAt(Form w, Control c)
        {
            // Starts at the form, so the form itself is returned when no child covers the point.
            Control top = w;
            // The centre in screen coordinates: a 200 by 100 control gives client point (100, 50),
            // converted to screen so every level of the tree can map it into its own coordinates.
            Point centre = c.PointToScreen(new Point(c.Width / 2, c.Height / 2));
            // Each step goes down to the topmost visible child under the point, in that control's
            // client coordinates; the loop ends when nothing lies below, and top holds the deepest
            // control reached.
            for (Control at = w; at != null; at = at.GetChildAtPoint(at.PointToClient(centre), GetChildAtPointSkip.Invisible))
            {
                top = at;
            }
            return top;
        }

        /// <summary>A field of the main window (its controls are private to it).</summary>
        private static T Get<T>(string name)
        {
            // Reads an instance field of the current window, public or not; an unknown name makes
            // GetField return null and the call throw, and a wrong T fails the cast.
            return (T)typeof(DeviceConfig).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(TestProgram.Window);
        }

        /// <summary>Runs action on the UI thread without waiting, for actions that open a modal box.</summary>
        private static IAsyncResult Later(Action action)
        {
            // BeginInvoke queues the action and returns at once, so the test thread can then
            // answer the modal box; the returned IAsyncResult lets a caller wait for the handler
            // to finish.
            return TestProgram.Window.BeginInvoke((MethodInvoker)(() => action()));
        }

        private static T Open<T>() where T : Form
        {
            // Only a visible form counts; returns null when none of type T is shown.
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        /// <summary>
        /// Waits for the next message box, presses the button with the given text and returns the
        /// message. Under Mono a message box is a form of its own.
        /// </summary>
        private static string Answer(string button)
        {
            Form box = null;
            // The box is matched by its type name and must be visible; WaitFor polls until one
            // appears, and the predicate stores it in box.
            TestProgram.WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible)) != null);
            return TestProgram.Ui(() =>
            {
                // The message text and the button array are private fields of that form, read on
                // the UI thread.
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                // The array can hold null slots; every button whose text matches is clicked, and
                // if none matches the box stays open but its text is still returned.
                foreach (Button b in (Button[])box.GetType().GetField("buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box))
                {
                    if (b != null && b.Text == button)
                    {
                        b.PerformClick();
                    }
                }
                return text;
            });
        }

        /// <summary>
        /// Checks TCP only: true when a connection to loopback on the port succeeds, false when the
        /// connection is refused.
        /// </summary>
        private static bool Listening(int port)
        {
            try
            {
                using (TcpClient c = new TcpClient())
                {
                    c.Connect(IPAddress.Loopback, port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>Settings of a user who has not yet saved the settings panel, on a free port.</summary>
        private static void NewUser(string dataFolder)
        {
            // Uninitialized settings are what the first-run tests expect to lead to the licence
            // and then the settings panel.
            Settings.Default.Initialized = false;
            Settings.Default.IrHardware = "";
            Settings.Default.ConfigDataPath = dataFolder;
            // A fresh free port for each test, so the servers of different tests do not collide.
            Settings.Default.HostPort = TestProgram.FreePort().ToString();
            Settings.Default.SocketPort = "";
            // Every optional feature is turned off, so a test switches on only what it checks.
            Settings.Default.VersionCheck = false;
            Settings.Default.StartGrabWithServer = false;
            Settings.Default.NodeScript = "";
            Settings.Default.BlockSleep = false;
            Settings.Default.MinToTray = false;
            Settings.Default.ProtectWebRemote = false;
            Settings.Default.UsePCRemoteServer = false;
            Settings.Default.LocalEcho = false;
        }

        /// <summary>TestProgram.Start with some settings of the test's own.</summary>
        private static DeviceConfig StartWith(string dataFolder, Action settings, params string[] args)
        {
            // Stops any earlier instance before the shared settings change, since the program
            // reads them at start.
            TestProgram.Stop();
            NewUser(dataFolder);
            // Marks the panel as saved with IR hardware chosen, so start skips the first-run path;
            // the test's own settings are applied after this and override it.
            Settings.Default.Initialized = true;
            Settings.Default.IrHardware = "USB-UIRT";
            settings();
            // Run returns once the window's sock field is set and the location list has items,
            // that is, once start-up has got as far as loading the configuration.
            return TestProgram.Run(args, () => TestProgram.Window.sock != null && TestProgram.Window.cbCurrentLocation.Items.Count > 0);
        }

        private static void Click(string control)
        {
            // Ui waits for the handler to finish, so Click must not be used for a handler that
            // opens a modal box; those go through Later.
            TestProgram.Ui(() =>
            {
                object c = Get<object>(control);
                // Menu items and buttons each have their own PerformClick; anything that is not a
                // ToolStripItem is cast to Button and throws if it is not one.
                if (c is ToolStripItem)
                {
                    ((ToolStripItem)c).PerformClick();
                }
                else
                {
                    ((Button)c).PerformClick();
                }
            });
        }

        /// <summary>Returns once the UI thread has finished what it was doing.</summary>
        private static void Sync()
        {
            // The empty action runs only after the UI thread has finished its current handler and
            // what was queued before it.
            TestProgram.Ui(() => { });
        }

        private static List<string> Items(ListView list)
        {
            // Copies the item texts on the UI thread, so the asserts do not touch the control.
            return TestProgram.Ui(() => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToList());
        }

        private static string TempFolder()
        {
            // Eight hex digits of a new GUID, for example "tc-test-3f2a9c1b" under the temp
            // folder; the folder is not created here.
            return Path.Combine(Path.GetTempPath(), "tc-test-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        }

        #endregion

        [Fact]
        public void FirstRunShowsTheLicenceFirstAndClosingItEndsTheProgram()
        {
            string folder = ConfigBuilder.Standard();
            NewUser(folder);
            int port = int.Parse(Settings.Default.HostPort);
            DeviceConfig.instance = null;
            // Main runs on a thread of its own, as the program would at start; WinForms needs the
            // STA apartment.
            firstRun = new Thread(() => TouchControlWin.Main(new string[0]));
            firstRun.SetApartmentState(ApartmentState.STA);
            firstRun.IsBackground = true;
            firstRun.Start();

            Eula eula = null;
            // The licence may take up to 30000 ms to appear; while it is open, nothing must listen
            // on the HTTP port yet.
            TestProgram.WaitFor(() => (eula = Open<Eula>()) != null, 30000);
            Assert.False(Listening(port));

            // The licence has no visible Decline button; anything but OK declines it.
            eula.BeginInvoke((MethodInvoker)(() => eula.Close()));
            // Declining must make Main return within 20000 ms, leaving Initialized false and no
            // server listening.
            Assert.True(firstRun.Join(20000));
            Assert.False(Settings.Default.Initialized);
            Assert.False(Listening(port));
        }

        [Fact]
        public void FirstRunAcceptedAsksForTheSettingsAndTheirSaveOpensTheMainWindow()
        {
            NewUser(TempFolder());
            // Run returns as soon as the licence form is visible.
            DeviceConfig w = TestProgram.Run(new string[0], () => Open<Eula>() != null);
            Eula eula = Open<Eula>();
            TestProgram.Ui(() => eula.AcceptButton.PerformClick());

            // After acceptance, the settings panel is shown with the menu bar disabled, and no
            // HttpListener exists yet.
            TestProgram.WaitFor(() => TestProgram.Ui(() => Get<Panel>("pnlSettings").Visible && !w.menuStrip1.Enabled));
            Assert.Null(Get<HttpListener>("httpListener"));

            string folder = ConfigBuilder.Standard();
            int port = TestProgram.FreePort();
            TestProgram.Ui(() =>
            {
                Get<ComboBox>("txtConfFilePath").Text = folder;
                Get<ComboBox>("lstIRHardware").SelectedItem = "USB-UIRT";
                Get<TextBox>("txtHostPort").Text = port.ToString();
            });
            // Saving shows a box, so it is posted with Later and answered on this thread.
            Later(() => Get<Button>("btnSaveSettings").PerformClick());
            Assert.Equal("New configuration loaded.", Answer("OK"));

            // Once OK is pressed, the menu comes back and the panel hides; the settings are saved
            // as initialized with the chosen port.
            TestProgram.WaitFor(() => TestProgram.Ui(() => w.menuStrip1.Enabled && !Get<Panel>("pnlSettings").Visible));
            Assert.True(Settings.Default.Initialized);
            Assert.Equal(port.ToString(), Settings.Default.HostPort);
            Assert.Contains("TV", Items(w.lstAllDevices));
            // The HTTP server answers on the saved port; the UDP check below looks for the port in
            // four-digit upper-case hex, so 18081 becomes ":46A1 ".
            Assert.StartsWith("TouchControl Server version", TestProgram.Http("getserverinfo"));
            // the UDP server took the chosen port too (Linux lists the bound ones in /proc/net/udp)
            TestProgram.WaitFor(() => File.ReadAllText("/proc/net/udp").Contains(":" + port.ToString("X4") + " "));
        }

        [Fact]
        public void NoListenStartsWithoutTheHttpServerUntilStartServer()
        {
            // With -nolisten, the HTTP port stays closed while the socket port in the sockPort
            // field accepts connections.
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard(), "-nolisten");
            Assert.False(Listening(TestProgram.HttpPort));
            Assert.True(Listening(Get<int>("sockPort")));

            // The Start Server menu item brings the HTTP server up on the configured port.
            Click("startServerToolStripMenuItem");
            Assert.StartsWith("TouchControl Server version", TestProgram.Http("getserverinfo"));
        }

        /// <summary>
        /// Cases: "-r" hides the window and opens the "Den - Games" remote; an activity name keeps
        /// the window shown and opens that remote; "restartserver" keeps the window shown and opens
        /// no remote.
        /// </summary>
        [Theory]
        [InlineData("-r", false, "Den - Games")]
        [InlineData("Living Room - Music", true, "Living Room - Music")]
        [InlineData("restartserver", true, null)]
        public void SwitchesHideTheWindowAndOpenThePcRemote(string arg, bool windowShown, string remote)
        {
            // Cleared so that the checks below see only a remote opened by this start.
            Remote.instance = null;
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard(), arg);
            Assert.Equal(windowShown, TestProgram.Ui(() => w.Visible));
            Assert.StartsWith("TouchControl Server version", TestProgram.Http("getserverinfo"));
            if (remote == null)
            {
                Assert.Null(Remote.instance);
                return;
            }
            // Waits for a remote with the expected title, then closes it so it does not outlive
            // the test.
            TestProgram.WaitFor(() => Remote.instance != null && Remote.instance.Text == remote);
            TestProgram.Ui(() => Remote.instance.Close());
        }

        [Fact]
        public void MainWindowControlsAreCreatedPlacedAndWired()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            // Each row holds the control that opens a panel, the panel itself and the button that
            // closes it.
            string[][] openers =
            {
                new[] { "btnAddDevice", "pnlAddDevice", "btnCancelAddDevice" },
                new[] { "newConfigurationToolStripMenuItem", "pnlNewConfig", "btnCancelNewConfig" },
                new[] { "settingsToolStripMenuItem", "pnlSettings", "btnCancelSettings" },
            };
            foreach (string[] o in openers)
            {
                Click(o[0]);
                TestProgram.Ui(() =>
                {
                    Panel panel = Get<Panel>(o[1]);
                    Assert.True(panel.Visible, o[1]);
                    // The panel's client area, mapped into the window's client coordinates, must
                    // lie wholly inside the window, that is, it must not be clipped.
                    Rectangle r = w.RectangleToClient(panel.RectangleToScreen(panel.ClientRectangle));
                    Assert.True(w.ClientRectangle.Contains(r), o[1] + " " + r);
                    // Nothing else lies over the middle of the panel.
                    Control top = TopAt(w, panel);
                    // TopAt must reach the panel or one of its own children; any other control
                    // there would take the click.
                    Assert.True(top == panel || panel.Contains(top), o[1] + " is under " + top.Name);
                });
                Click(o[2]);
                // Cancel must hide the panel again before the next row is tried.
                Assert.False(TestProgram.Ui(() => Get<Panel>(o[1]).Visible), o[1]);
            }
            // The lists' context menus open on a right-click.
            Assert.Same(Get<ContextMenuStrip>("scriptFilesContextMenuStrip"), Get<ListView>("lstScriptFiles").ContextMenuStrip);
            Assert.Same(Get<ContextMenuStrip>("macroButtonContextMenu"), Get<ListView>("lstIncludedMacroButtons").ContextMenuStrip);
            // The menu items hang in the menu bar.
            foreach (string item in new[] { "newConfigurationToolStripMenuItem", "settingsToolStripMenuItem" })
            {
                // OwnerItem is followed up to the top-level item, whose Owner must be the menu bar
                // itself.
                ToolStripItem top = Get<ToolStripItem>(item);
                while (top.OwnerItem != null)
                {
                    top = top.OwnerItem;
                }
                Assert.Same(w.menuStrip1, top.Owner);
            }
        }

        /// <summary>
        /// Ports 8850 and 8851 are refused even with a data folder set; 18081 is refused only
        /// because the folder is emptied.
        /// </summary>
        [Theory]
        [InlineData("8850", true, "Port number may not be 8850.  Please enter a different port number.")]
        [InlineData("8851", true, "Port number may not be 8851.  Please enter a different port number.")]
        [InlineData("18081", false, "Please select/enter all information before saving.")]
        public void SettingsSaveRefusesTheReservedPortsAndAnEmptyDataFolder(string port, bool withFolder, string message)
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            // Kept so the test can check that a refused save leaves the stored port unchanged and
            // the panel open.
            string before = Settings.Default.HostPort;
            Click("settingsToolStripMenuItem");
            TestProgram.Ui(() =>
            {
                Get<TextBox>("txtHostPort").Text = port;
                if (!withFolder)
                {
                    Get<ComboBox>("txtConfFilePath").Text = "";
                }
            });
            Later(() => Get<Button>("btnSaveSettings").PerformClick());
            Assert.Equal(message, Answer("OK"));
            Assert.True(TestProgram.Ui(() => Get<Panel>("pnlSettings").Visible));
            Assert.Equal(before, Settings.Default.HostPort);
        }

        [Fact]
        public void SettingsSaveKeepsThePortAndTheOptionsThroughAReload()
        {
            string folder = ConfigBuilder.Standard();
            DeviceConfig w = TestProgram.Start(folder);
            string port = TestProgram.FreePort().ToString();
            Click("settingsToolStripMenuItem");
            // The panel opens showing the current data folder.
            Assert.Equal(folder, TestProgram.Ui(() => Get<ComboBox>("txtConfFilePath").Text));
            TestProgram.Ui(() =>
            {
                Get<TextBox>("txtHostPort").Text = port;
                Get<CheckBox>("cbMinimizeToTray").Checked = true;
                Get<CheckBox>("cbEnableIFTTT").Checked = true;
                Get<TextBox>("txtIFTTTKey").Text = "key-1";
            });
            // Click waits for the handler, so saving with the same data folder is expected to show
            // no message box.
            Click("btnSaveSettings");
            Assert.False(TestProgram.Ui(() => Get<Panel>("pnlSettings").Visible));

            // Reload reads back what Save wrote, so the asserts check persisted values, not
            // in-memory ones.
            Settings.Default.Reload();
            Assert.Equal(port, Settings.Default.HostPort);
            Assert.True(Settings.Default.MinToTray);
            Assert.True(Settings.Default.UseIFTTT);
            Assert.Equal("key-1", Settings.Default.IFTTTKey);
            Assert.Equal(folder, Settings.Default.ConfigDataPath);
            // The folder must not be stored in the recent list with a trailing backslash.
            Assert.DoesNotContain(folder + "\\", Settings.Default.DataPathMRU.Cast<string>());

            // Opened again, the panel shows what was saved.
            Click("settingsToolStripMenuItem");
            Assert.Equal(port, TestProgram.Ui(() => Get<TextBox>("txtHostPort").Text));
            Assert.True(TestProgram.Ui(() => Get<CheckBox>("cbMinimizeToTray").Checked && Get<CheckBox>("cbEnableIFTTT").Checked));
            Assert.Equal("key-1", TestProgram.Ui(() => Get<TextBox>("txtIFTTTKey").Text));
        }

        /// <summary>
        /// "create" names a missing folder (Yes creates it and copies the configuration, then OK);
        /// "existing" names a folder holding a configuration (OK); "export" names a folder holding
        /// only a full export zip (No, Yes, OK, OK).
        /// </summary>
        [Theory]
        [InlineData("create")]
        [InlineData("existing")]
        [InlineData("export")]
        public void SettingsSaveSwitchesTheDataFolder(string kind)
        {
            string current = ConfigBuilder.Standard();
            DeviceConfig w = TestProgram.Start(current);
            string folder = TempFolder();
            string device = "TV";
            string[] answers;
            if (kind == "create")
            {
                // a folder that does not exist: create it and copy the configuration into it
                answers = new[] { "Yes", "OK" };
            }
            else if (kind == "existing")
            {
                // Builds a separate configuration with one location, one activity and a Projector
                // device, and returns its folder.
                folder = new ConfigBuilder().Location("Office", 0).Activity("Office", "Slides").Device("Projector").Write();
                device = "Projector";
                answers = new[] { "OK" };
            }
            else
            {
                // a folder holding only a full export: no copy, take the export
                Directory.CreateDirectory(folder);
                // The export reports its result in a box, so it runs through Later.
                Later(() => w.buildFullConfigExport(false));
                Assert.StartsWith("Configuration exported successfully", Answer("OK"));
                // Single requires exactly one zip in the export folder of the current data folder,
                // and throws otherwise.
                string zip = Directory.GetFiles(Path.Combine(current, "export"), "*.zip").Single();
                File.Copy(zip, Path.Combine(folder, Path.GetFileName(zip)));
                answers = new[] { "No", "Yes", "OK", "OK" };
            }

            Click("settingsToolStripMenuItem");
            TestProgram.Ui(() => Get<ComboBox>("txtConfFilePath").Text = folder);
            Later(() => Get<Button>("btnSaveSettings").PerformClick());
            string last = null;
            // Each Answer waits for the next box, so the answers must come in the order the
            // handler asks; last keeps the final box's text.
            foreach (string a in answers)
            {
                last = Answer(a);
            }
            Assert.Equal("New configuration loaded.", last);
            // Lets the save handler finish its work after the final box before the settings and
            // files are checked.
            Sync();

            Assert.Equal(folder, Settings.Default.ConfigDataPath);
            // The master file in the new folder must name the expected device, whether it was
            // copied, taken over or restored from the export.
            Assert.Contains("name=\"" + device + "\"", File.ReadAllText(Path.Combine(folder, "TouchControlMasterConfig.xml")));
            TestProgram.WaitFor(() => Items(w.lstAllDevices).Contains(device));
            Assert.Contains(folder, Settings.Default.DataPathMRU.Cast<string>());
        }

        [Fact]
        public void DataPathListCopiesTheConfigurationThereSetsTheDefaultAndRemovesAPath()
        {
            string folder = ConfigBuilder.Standard();
            string old = TempFolder();
            Directory.CreateDirectory(old);
            // Set before start, so the settings panel's folder list offers both paths.
            Settings.Default.DataPathMRU = new System.Collections.ArrayList { folder, old };
            DeviceConfig w = TestProgram.Start(folder);
            Click("settingsToolStripMenuItem");

            string copy = TempFolder();
            TestProgram.Ui(() => Get<ComboBox>("txtConfFilePath").Text = copy);
            // The copy first asks for confirmation and then reports the target folder.
            Later(() => Get<Button>("btnCopyConfigToPath").PerformClick());
            Assert.StartsWith("Would you like to copy the currently active configuration", Answer("OK"));
            Assert.StartsWith("Configuration successfully copied to: " + copy, Answer("OK"));
            Assert.True(File.Exists(Path.Combine(copy, "TouchControlMasterConfig.xml")));
            // The copy includes the master configuration and the images folder's Blue.zip.
            Assert.True(File.Exists(Path.Combine(copy, "images", "Blue.zip")));

            TestProgram.Ui(() => Get<ComboBox>("txtConfFilePath").Text = old);
            // Removing the path shown in the combo takes it out of both the saved list and the
            // combo items, leaving only folder.
            Click("btnRemoveDefaultPathFromMRU");
            Assert.DoesNotContain(old, Settings.Default.DataPathMRU.Cast<string>());
            Assert.Equal(new object[] { folder }, TestProgram.Ui(() => Get<ComboBox>("txtConfFilePath").Items.Cast<object>().ToArray()));

            // The default path is the Documents folder with "\TouchControl\" appended, backslashes
            // included.
            Click("btnSetDefaultPath");
            string documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            Assert.Equal(documents + "\\TouchControl\\", TestProgram.Ui(() => Get<ComboBox>("txtConfFilePath").Text));
        }

        [Fact]
        public void NewActivityIsAddedOnceAndRemoveTakesItOut()
        {
            string folder = ConfigBuilder.Standard();
            DeviceConfig w = TestProgram.Start(folder);
            string master = Path.Combine(folder, "TouchControlMasterConfig.xml");
            string local = Path.Combine(folder, "TouchControlConfig.xml");

            Click("newConfigurationToolStripMenuItem");
            TestProgram.Ui(() => Get<TextBox>("txtNewActivityName").Text = "Party");
            // Confirming a new name writes the activity into the master file and hides the panel.
            Click("btnConfirmNewConfig");
            Assert.Contains("name=\"Party\"", File.ReadAllText(master));
            Assert.False(TestProgram.Ui(() => Get<Panel>("pnlNewConfig").Visible));

            Click("newConfigurationToolStripMenuItem");
            TestProgram.Ui(() => Get<TextBox>("txtNewActivityName").Text = "Party");
            // A second activity with the same name is refused with a box, so the confirmation goes
            // through Later.
            Later(() => Get<Button>("btnConfirmNewConfig").PerformClick());
            Assert.Equal("Activity name already exists.  Please choose a new name.", Answer("OK"));
            Click("btnCancelNewConfig");

            // The activity item is chosen as "Movie*", while the removal question names it without
            // the star.
            TestProgram.Ui(() => w.cbCurrentLocation.SelectedItem = "Den");
            TestProgram.Ui(() => w.cbCurrentActivity.SelectedItem = "Movie*");
            IAsyncResult remove = Later(() => Get<ToolStripMenuItem>("removeConfigurationToolStripMenuItem").PerformClick());
            Assert.Equal("Do you wish to remove activity \"Den - Movie\"?", Answer("Yes"));
            // Remove was posted with Later; after Yes, its handler must finish within 20000 ms.
            Assert.True(remove.AsyncWaitHandle.WaitOne(20000), "removing the activity did not return");
            // Only the chosen activity leaves the local file; the other activity, Watch TV, stays.
            Assert.DoesNotContain("name=\"Movie\"", File.ReadAllText(local));
            Assert.Contains("name=\"Watch TV\"", File.ReadAllText(local));
        }

        [Fact]
        public void ForceUpdateRebuildsTheClientConfigurationAndReloadTakesInTheFile()
        {
            string folder = ConfigBuilder.Standard();
            DeviceConfig w = TestProgram.Start(folder);
            // The served configuration must not contain Garage before the change.
            Assert.DoesNotContain("Garage", TestProgram.Http("getconfigxml"));

            // A change the file watcher does not report reaches clients only after Force Client Update.
            TestProgram.Ui(() => Get<FileSystemWatcher>("configWatcher").EnableRaisingEvents = false);
            string master = Path.Combine(folder, "TouchControlMasterConfig.xml");
            // Inserts the Garage location as the first child of the locations element, straight
            // into the file.
            File.WriteAllText(master, File.ReadAllText(master).Replace("<locations>", "<locations><location name=\"Garage\" index=\"2\" color=\"black\"/>"));
            // With the watcher off, clients still get the old configuration.
            Assert.DoesNotContain("Garage", TestProgram.Http("getconfigxml"));
            // Force Client Update rebuilds what getconfigxml serves from the changed file.
            Click("forceUpdateConfigMenuItem");
            Assert.Contains("Garage", TestProgram.Http("getconfigxml"));

            // Reloading reports with a box; afterwards the location list includes Garage.
            Later(() => Get<ToolStripMenuItem>("reloadConfigurationToolStripMenuItem").PerformClick());
            Assert.Equal("Configuration successfully reloaded.", Answer("OK"));
            Assert.Contains("Garage", TestProgram.Ui(() => w.cbCurrentLocation.Items.Cast<string>().ToList()));
        }

        [Fact]
        public void TrayRestoresTheHiddenWindowOpensARemoteAndExits()
        {
            // With -mintray, the window starts hidden, the tray icon is shown and the server runs.
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard(), "-mintray");
            Assert.False(TestProgram.Ui(() => w.Visible));
            Assert.True(TestProgram.Ui(() => w.notifyIcon1.Visible));
            Assert.StartsWith("TouchControl Server version", TestProgram.Http("getserverinfo"));

            // Restore shows the window again in the normal state.
            Click("trayRestoreMenuItem1");
            Assert.True(TestProgram.Ui(() => w.Visible && w.WindowState == FormWindowState.Normal));

            // Minimising to the tray hides the window (Xvfb has no window manager to minimise
            // it); a double-click on the icon brings it back.
            TestProgram.Ui(() => w.Visible = false);
            // The handler is invoked by reflection with a left double-click (two clicks), since
            // nothing can click the tray icon itself.
            TestProgram.Ui(() => typeof(DeviceConfig).GetMethod("notifyIcon1_MouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(w, new object[] { w.notifyIcon1, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) }));
            Assert.True(TestProgram.Ui(() => w.Visible));

            // Cleared so the wait below sees the remote opened from the tray.
            Remote.instance = null;
            Click("trayRemoteMenuItem1");
            TestProgram.WaitFor(() => Remote.instance != null && TestProgram.Ui(() => Remote.instance.Visible));
            TestProgram.Ui(() => Remote.instance.Close());

            // Read before exit, to check afterwards that the HTTP port is closed.
            int port = TestProgram.HttpPort;
            // Exit disposes the main window and stops the HTTP server.
            Click("trayExitMenuItem1");
            TestProgram.WaitFor(() => w.IsDisposed);
            Assert.False(Listening(port));
        }

        [Fact]
        public void LocalEchoTurnedOnBeforeARestartOpensItsWindowAndEchoes()
        {
            // Local echo is on in the settings before start, so start itself opens the echo
            // window.
            DeviceConfig w = StartWith(ConfigBuilder.Standard(), () => Settings.Default.LocalEcho = true);
            // One request, so the echo window's first text box gets a line tagged "[client]".
            TestProgram.Http("getserverinfo");
            TestProgram.WaitFor(() => TestProgram.Ui(() => w.localEchoForm != null && w.localEchoForm.Visible && w.localEchoForm.Controls.OfType<TextBox>().First().Text.Contains("[client]")));
        }

        [Fact]
        public void ClosingStopsTheServersClosesTheOtherWindowsAndSavesTheSettings()
        {
            string folder = ConfigBuilder.Standard();
            // The path is passed through the ZEROCONF_LOG environment variable; after close, the
            // log must hold a tab-delimited stop entry.
            string zeroconf = Path.Combine(folder, "zeroconf.log");
            Environment.SetEnvironmentVariable("ZEROCONF_LOG", zeroconf);
            string script = Path.Combine(folder, "helper.js");
            // The interval keeps node running, so only the program's own closing can end it.
            File.WriteAllText(script, "setInterval(function () {}, 1000);");
            DeviceConfig w = StartWith(folder, () => Settings.Default.NodeScript = script);
            int port = TestProgram.HttpPort;
            // Start may return while the start-up is still under way (it pumps messages).
            TestProgram.WaitFor(() => TestProgram.Ui(() => w.nodeProc) != null);
            // The id of the node process the program started, to check it has ended after close.
            int node = TestProgram.Ui(() => w.nodeProc.Id);

            // Opens the echo window, the screen-grab frame and the layout help, so the close can
            // be seen to hide them all.
            Click("localCommandEchoToolStripMenuItem");
            Click("screenGrabToolStripMenuItem");
            TestProgram.Ui(() => w.btnLayoutHelp_Click(null, null));
            Form echo = TestProgram.Ui(() => w.localEchoForm);
            Form frame = TestProgram.Ui(() => w.grabber.frame);
            Form help = Get<Form>("layoutHelp");
            Assert.True(TestProgram.Ui(() => echo.Visible && frame.Visible && help.Visible));
            // Changed in memory only; finding it again after Reload shows that closing saves the
            // settings.
            Settings.Default.IFTTTKey = "kept at close";

            // Closing on the UI thread must stop HTTP, stop the UDP server, end node and hide the
            // other windows.
            TestProgram.Ui(() => w.Close());
            TestProgram.WaitFor(() => w.IsDisposed);
            Assert.False(Listening(port));
            Assert.Contains("\tstop\t", File.ReadAllText(zeroconf));
            TestProgram.WaitFor(() => System.Diagnostics.Process.GetProcessesByName("node").All(p => p.Id != node));
            Assert.False(echo.Visible || help.Visible || frame.Visible);
            // the UDP server has let go of its port
            TestProgram.WaitFor(() => { using (new UdpClient(port)) { } return true; });
            Settings.Default.Reload();
            Assert.Equal("kept at close", Settings.Default.IFTTTKey);
        }

        [Fact]
        public void ClosingWithAnUnsavedLayoutAsksAndCancelKeepsTheWindowOpen()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            TestProgram.Ui(() => w.cbCurrentLocation.SelectedItem = "Living Room");
            TestProgram.Ui(() => w.cbCurrentActivity.SelectedItem = "Watch TV*");
            // The designer must be open, with the layout marked unsaved, for closing to ask about
            // saving.
            Click("btnDesignLayout");
            TestProgram.WaitFor(() => w.designerVisible);
            TestProgram.Ui(() => Get<DeviceLayout>("deviceLayout").shouldSaveLayout = true);

            // Close asks in a box, so it is posted; Cancel must leave the window, the designer and
            // the server running.
            Later(() => w.Close());
            Assert.Equal("Would you like to save the current activity layout?", Answer("Cancel"));
            Assert.False(TestProgram.Ui(() => w.IsDisposed));
            Assert.True(w.designerVisible);
            Assert.StartsWith("TouchControl Server version", TestProgram.Http("getserverinfo"));
            // Cleared before the test ends, so closing the window afterwards does not meet this
            // question again.
            TestProgram.Ui(() => Get<DeviceLayout>("deviceLayout").shouldSaveLayout = false);
        }

        [Fact]
        public void HelpMenuChecksForANewVersionShowsTheLayoutHelpAndTheLicence()
        {
            // Data folder for the online server: gcirdb.xml copied from the test data and a help
            // index with one designer topic.
            string data = TempFolder();
            Directory.CreateDirectory(Path.Combine(data, "www", "server"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "gcirdb.xml"), Path.Combine(data, "gcirdb.xml"));
            File.WriteAllText(Path.Combine(data, "www", "server", "help.xml"), "<help><topic name=\"designer\" title=\"Layout Designer Help\">Drag a button to move it.</topic></help>");
            string versions = Path.Combine(data, "www", "server", "version.xml");
            // Start(0) lets the system pick a free port, and Port reports it; the default proxy
            // then sends the program's named requests there.
            using (OnlineServices.OnlineServer online = new OnlineServices.OnlineServer(data, TempFolder()))
            {
                online.Start(0);
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + online.Port + "/");
                DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());

                File.WriteAllText(versions, "<releases><release version=\"1.0.0.0\" url=\"http://www.vendor.example/d.html\">First.</release><release version=\"1.1.0.0\" url=\"http://www.vendor.example/d.html\">Faster.</release></releases>");
                Later(() => Get<ToolStripMenuItem>("checkForNewVersionToolStripMenuItem").PerformClick());
                Assert.StartsWith("TouchControl Server 1.1.0.0 is available (you have 1.0.0.0).", Answer("No"));
                File.WriteAllText(versions, "<releases><release version=\"1.0.0.0\" url=\"http://www.vendor.example/d.html\">First.</release></releases>");
                Later(() => Get<ToolStripMenuItem>("checkForNewVersionToolStripMenuItem").PerformClick());
                Assert.Equal("You have the latest version.", Answer("OK"));

                // Opening the designer fetches the help index; its help button opens the topic.
                TestProgram.Ui(() => w.cbCurrentLocation.SelectedItem = "Living Room");
                TestProgram.Ui(() => w.cbCurrentActivity.SelectedItem = "Watch TV*");
                Click("btnDesignLayout");
                // The help button appears once the designer is open; it opens a Help form titled
                // after the topic.
                TestProgram.WaitFor(() => TestProgram.Ui(() => w.btnLayoutHelp.Visible));
                Click("btnLayoutHelp");
                Help help = null;
                TestProgram.WaitFor(() => (help = Open<Help>()) != null);
                Assert.Equal("Layout Designer Help", TestProgram.Ui(() => help.Text));

                // About shows the licence; accepting it closes only the licence, and the main
                // window stays.
                Later(() => Get<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick());
                Eula eula = null;
                TestProgram.WaitFor(() => (eula = Open<Eula>()) != null);
                TestProgram.Ui(() => eula.AcceptButton.PerformClick());
                TestProgram.WaitFor(() => eula.IsDisposed || !eula.Visible);
                Assert.False(w.IsDisposed);
            }
        }
    }
}
