/*
 * Tests that start the program on a configuration from ConfigBuilder, open the Interface Manager
 * through the settings panel, fill the host form by setting its fields on the UI thread and press
 * its buttons. Results are checked in TouchControlMasterConfig.xml through XPath and in the host
 * list. Driver runs each press with BeginInvoke and hands back a Task. A handler that shows a
 * modal box must be pressed with Start, answered with Answer and then ended with Finish, in that
 * order. Click is kept for handlers that return without a box. Dispose closes any forms left open
 * before stopping the program.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace TouchControl.Tests
{
    /// <summary>
    /// The Interface Manager: hosts are added, edited, copied and deleted through its
    /// forms, the ticked host of each type is the default, and the host form refuses what it
    /// checks. The "add host" button of the GC command editor goes through the same manager.
    /// </summary>
    public class InterfaceTests : IDisposable
    {
        public void Dispose()
        {
            // CloseLeftovers needs the main window still alive, so it runs before
            // TestProgram.Stop.
            Driver.CloseLeftovers();
            TestProgram.Stop();
        }

        [Fact]
        public void ManagerAddsEditsCopiesAndDeletesHosts()
        {
            string folder = ConfigBuilder.Standard();
            TestProgram.Start(folder);
            Driver.OpenManager();

            // Add an HTTP request host with basic authentication.
            Driver.Click("btnAddIPServersAndDevices");
            TestProgram.Ui(() =>
            {
                Driver.F<RadioButton>("rbSrvDevTypeRequest").Checked = true;
                Driver.F<TextBox>("txtSrvDevName").Text = "Amp";
                Driver.F<TextBox>("txtSrvDevAddress").Text = "127.0.0.1";
                Driver.F<NumericUpDown>("nudSrvDevPort").Value = 8090;
                Driver.F<CheckBox>("cbInterfaceHTTPAuth").Checked = true;
                Driver.F<TextBox>("txtInterfaceHTTPAuthID").Text = "admin";
                Driver.F<TextBox>("txtInterfaceHTTPAuthPass").Text = "secret";
            });
            Driver.Click("btnSaveSrvDevSettings");
            // Server reads the master file from disk, so this checks what the form's Save wrote,
            // not the form's state.
            XmlElement amp = Driver.Server(folder, "Amp");
            Assert.Equal("request", amp.GetAttribute("type"));
            Assert.Equal("8090", amp.GetAttribute("port"));
            // The boxes ticked above are stored as attributes on the server element: type request,
            // port 8090 and auth true.
            Assert.Equal("true", amp.GetAttribute("auth"));

            // Edit: rename it and let it proxy through this server; the button using the old
            // name follows.
            Driver.SelectHost("AVR");
            Driver.Click("EditIPSrvDevMenuItem");
            TestProgram.Ui(() =>
            {
                Driver.F<TextBox>("txtSrvDevName").Text = "Receiver AVR";
                Driver.F<CheckBox>("cbServerDeviceProxy").Checked = true;
            });
            Driver.Click("btnSaveSrvDevSettings");
            // The renamed host no longer exists under its old name.
            Assert.Null(Driver.Server(folder, "AVR"));
            Assert.Equal("true", Driver.Server(folder, "Receiver AVR").GetAttribute("proxy"));
            // The Vol Up button of the Receiver device refers to its host by name and must now
            // carry the new one.
            Assert.Equal("Receiver AVR", ((XmlElement)Driver.Master(folder).SelectSingleNode("//devices/device[@name='Receiver']/buttons/button[@name='Vol Up']")).GetAttribute("remoteHost"));

            // Copy: the copy is a new host with a heartbeat; the original stays.
            Driver.SelectHost("EG");
            Driver.Click("CopyIPSrvDevMenuItem");
            TestProgram.Ui(() =>
            {
                Driver.F<CheckBox>("cbServerDeviceHeartbeat").Checked = true;
                Driver.F<TextBox>("txtServerDeviceHeartbeatData").Text = "ping";
                Driver.F<CheckBox>("cbServerDeviceBypass").Checked = true;
                Driver.F<TextBox>("txtServerDeviceBypassFeedback").Text = "OK";
            });
            Driver.Click("btnSaveSrvDevSettings");
            Assert.NotNull(Driver.Server(folder, "EG"));
            // The copy is saved under the original name with _2 appended, and the heartbeat and
            // bypass settings become enabled child elements holding the typed text.
            Assert.Equal("ping", Driver.Server(folder, "EG_2").SelectSingleNode("heartbeat[@enabled='true']").InnerText);
            Assert.Equal("OK", Driver.Server(folder, "EG_2").SelectSingleNode("bypass[@enabled='true']").InnerText);

            // Delete after a Yes; the list no longer shows it.
            Driver.SelectHost("Amp");
            // Start is used because the delete handler asks for confirmation; Answer presses Yes
            // and returns the box's text, which names the server.
            Task delete = Driver.Start("DeleteIPSrvDevMenuItem");
            Assert.Contains("Server name: Amp", Driver.Answer("Yes", delete));
            Driver.Finish(delete);
            Assert.Null(Driver.Server(folder, "Amp"));
            Assert.DoesNotContain("Amp", Driver.HostNames());
        }

        [Fact]
        public void RenamingAHostRenamesOnlyTheButtonsOfThatHost()
        {
            // The second host's name, AVR 2, begins with the first one's, so renaming AVR must
            // match whole names to leave Zone 2 Up alone.
            string folder = new ConfigBuilder()
                .Location("Den", 0).Activity("Den", "Movie")
                .Server("request", "AVR", "127.0.0.1", 8080).Server("request", "AVR 2", "127.0.0.2", 8080, isDefault: false)
                .Device("Receiver", "AVR")
                .Button("Receiver", "Vol Up", "http", "/api/volume", "Vol +", "AVR", "GET")
                .Button("Receiver", "Zone 2 Up", "http", "/api/volume", "Zone 2 +", "AVR 2", "GET")
                .Write();
            TestProgram.Start(folder);
            Driver.OpenManager();
            Driver.SelectHost("AVR");
            Driver.Click("EditIPSrvDevMenuItem");
            TestProgram.Ui(() => Driver.F<TextBox>("txtSrvDevName").Text = "Amp");
            Driver.Click("btnSaveSrvDevSettings");
            XmlDocument master = Driver.Master(folder);
            Assert.Equal("Amp", ((XmlElement)master.SelectSingleNode("//devices/device/buttons/button[@name='Vol Up']")).GetAttribute("remoteHost"));
            Assert.Equal("AVR 2", ((XmlElement)master.SelectSingleNode("//devices/device/buttons/button[@name='Zone 2 Up']")).GetAttribute("remoteHost"));
        }

        [Fact]
        public void AHostEditedAfterAListenerIsRenamedWithItsButtons()
        {
            string folder = new ConfigBuilder()
                .Location("Den", 0).Activity("Den", "Movie")
                .Server("fblistener", "FBL", "127.0.0.1", 9102).Server("request", "AVR", "127.0.0.1", 8080)
                .Device("Receiver", "AVR").Button("Receiver", "Vol Up", "http", "/api/volume", "Vol +", "AVR", "GET")
                .Write();
            TestProgram.Start(folder);
            Driver.OpenManager();
            Driver.SelectHost("FBL");
            Driver.Click("EditIPSrvDevMenuItem");
            // The listener form is changed and then cancelled, so the rename that follows must
            // work on a freshly loaded form and keep its port.
            TestProgram.Ui(() => Driver.F<TextBox>("txtSrvDevMultiCastAddress").Text = "239.1.1.1");
            Driver.Click("btnCancelSrvDevSettings");
            Driver.SelectHost("AVR");
            Driver.Click("EditIPSrvDevMenuItem");
            TestProgram.Ui(() => Driver.F<TextBox>("txtSrvDevName").Text = "Receiver AVR");
            Driver.Click("btnSaveSrvDevSettings");
            Assert.Null(Driver.Server(folder, "AVR"));
            Assert.Equal("8080", Driver.Server(folder, "Receiver AVR").GetAttribute("port"));
            Assert.Equal("Receiver AVR", ((XmlElement)Driver.Master(folder).SelectSingleNode("//devices/device/buttons/button[@name='Vol Up']")).GetAttribute("remoteHost"));
        }

        [Fact]
        public void TheTickedHostOfEachTypeIsItsDefault()
        {
            // The two GC hosts have addresses with itach: and gc100: prefixes, and only GC is
            // marked default.
            string folder = new ConfigBuilder()
                .Location("Den", 0).Activity("Den", "Movie")
                .Server("gc", "GC", "itach:127.0.0.1", 4998).Server("gc", "GC2", "gc100:127.0.0.1", 4999, isDefault: false)
                .Server("event", "EG", "127.0.0.1", 8821)
                .Device("TV").Button("TV", "Power", "gc", "sendir,1:1,1,38000,1,1,341,170", "Power", "GC")
                .Write();
            TestProgram.Start(folder);
            Driver.OpenManager();
            Assert.True(Driver.HostChecked("GC"));
            Assert.False(Driver.HostChecked("GC2"));

            // Ticking a host unticks the other of its type; the manager's Save stores the tick; a GC
            // address is matched with its prefix.
            TestProgram.Ui(() => Driver.Host("GC2").Checked = true);
            Assert.False(Driver.HostChecked("GC"));
            Driver.Click("btnSaveIPServersAndDevices");
            Assert.Equal("true", Driver.Server(folder, "GC2").GetAttribute("default"));
            // GetAttribute returns an empty string when the attribute is absent, so this accepts a
            // removed or emptied flag.
            Assert.Equal("", Driver.Server(folder, "GC").GetAttribute("default"));
            // The event host EG is the only one of its type and keeps its default flag.
            Assert.Equal("true", Driver.Server(folder, "EG").GetAttribute("default"));

            // Deleting the default host makes the first one left of its type the default.
            Driver.OpenManager();
            Driver.SelectHost("GC2");
            Task delete = Driver.Start("DeleteIPSrvDevMenuItem");
            Driver.Answer("Yes", delete);
            Driver.Finish(delete);
            Assert.Equal("true", Driver.Server(folder, "GC").GetAttribute("default"));
            // Deleting GC2 leaves GC as the only GC host, so it becomes the default again, in the
            // file and in the list.
            Assert.True(Driver.HostChecked("GC"));
        }

        [Theory]
        [InlineData("", "127.0.0.1", "", "select an interface type")]
        [InlineData("event", "10.0", "", "not a valid IP address")]
        [InlineData("multipeer", "", "", "enter a MultiPeer session ID")]
        [InlineData("multipeer", "", "1234", "at least one letter")]
        public void TheHostFormRefusesWhatItChecks(string type, string address, string multiPeerId, string message)
        {
            string folder = ConfigBuilder.Standard();
            TestProgram.Start(folder);
            // The master file is read before anything is typed, so the last check compares it byte
            // for byte.
            string before = File.ReadAllText(Path.Combine(folder, "TouchControlMasterConfig.xml"));
            Driver.OpenManager();
            Driver.Click("btnAddIPServersAndDevices");
            TestProgram.Ui(() =>
            {
                // With type "", no type button is chosen, which is what the first case refuses.
                if (type == "event") Driver.F<RadioButton>("rbSrvDevTypeEvent").Checked = true;
                if (type == "multipeer")
                {
                    Driver.F<RadioButton>("rbSrvDevTypeMultiPeer").Checked = true;
                    // A MultiPeer host is set up as a browser here, and its session ID is checked
                    // on save.
                    Driver.F<RadioButton>("rbMultiPeerBrowser").Checked = true;
                    Driver.F<TextBox>("txtMultiPeerId").Text = multiPeerId;
                }
                Driver.F<TextBox>("txtSrvDevName").Text = "New host";
                Driver.F<TextBox>("txtSrvDevAddress").Text = address;
            });
            Task save = Driver.Start("btnSaveSrvDevSettings");
            // Answer presses OK on the refusal and returns its text, which must contain the
            // expected message.
            Assert.Contains(message, Driver.Answer("OK", save));
            Driver.Finish(save);
            Assert.Equal(before, File.ReadAllText(Path.Combine(folder, "TouchControlMasterConfig.xml")));
            // The add panel stays open after a refusal, so the user can correct the form.
            Assert.True(TestProgram.Ui(() => Driver.F<Panel>("pnlAddIPServerDevice").Visible));
        }

        /// <summary>The MultiPeer session ID box keeps only lower-case letters, digits and
        /// hyphens, and at most 15 of them, also when a whole text is pasted in.</summary>
        [Theory]
        [InlineData("Den_TV-1", "en-1")]
        [InlineData("living-room-ipad", "living-room-ipa")]
        public void TheMultiPeerIdKeepsOnlyWhatItAllows(string typed, string kept)
        {
            TestProgram.Start(ConfigBuilder.Standard());
            Driver.OpenManager();
            Driver.Click("btnAddIPServersAndDevices");
            TestProgram.Ui(() =>
            {
                Driver.F<RadioButton>("rbSrvDevTypeMultiPeer").Checked = true;
                // Setting Text puts in the whole string at once, as a paste does.
                Driver.F<TextBox>("txtMultiPeerId").Text = typed;
            });
            // Den_TV-1 loses D, _, T and V and keeps en-1; living-room-ipad has 16 allowed
            // characters and is cut to the first 15.
            Assert.Equal(kept, TestProgram.Ui(() => Driver.F<TextBox>("txtMultiPeerId").Text));
        }

        [Fact]
        public void AHostAddedFromTheGCEditorJoinsItsHostList()
        {
            string folder = ConfigBuilder.Standard();
            TestProgram.Start(folder);
            Driver.OpenEditor("TV", "Power");
            Driver.Click("btnAddGCHost");
            // While the host form is open from the GC editor, the command panel is disabled.
            Assert.False(TestProgram.Ui(() => Driver.F<Panel>("pnlGCCommand").Enabled));
            TestProgram.Ui(() =>
            {
                Driver.F<RadioButton>("rbSrvDevTypeITach").Checked = true;
                Driver.F<TextBox>("txtSrvDevName").Text = "Den iTach";
                Driver.F<TextBox>("txtSrvDevAddress").Text = "127.0.0.1";
            });
            Driver.Click("btnSaveSrvDevSettings");
            Driver.Click("btnCancelIPServersAndDevices");
            // The iTach type saves the address with an itach: prefix and port 4998.
            Assert.Equal("itach:127.0.0.1", Driver.Server(folder, "Den iTach").GetAttribute("ip"));
            Assert.Equal("4998", Driver.Server(folder, "Den iTach").GetAttribute("port"));
            Assert.True(TestProgram.Ui(() => Driver.F<Panel>("pnlGCCommand").Enabled));
            // Once the manager is closed, the editor is enabled again and its host box already
            // selects the new host.
            Assert.Equal("Den iTach", TestProgram.Ui(() => (string)Driver.F<ComboBox>("cbButtonGCHost").SelectedItem));
        }

        /// <summary>
        /// Drives the program's own controls on its UI thread: fields are read by name, buttons
        /// and menu items are pressed, message boxes and file dialogs (ordinary forms under Mono)
        /// are answered by their buttons.
        /// </summary>
        internal static class Driver
        {
            /// <summary>
            /// The main window of the current run; CloseLeftovers checks it for null or disposed
            /// before use.
            /// </summary>
            internal static DeviceConfig W { get { return TestProgram.Window; } }

            internal static T F<T>(string name) where T : class
            {
                // Fields are looked up on DeviceConfig, public or not. An unknown name throws a
                // NullReferenceException and a wrong T throws an InvalidCastException. Properties
                // of the returned control should be used on the UI thread.
                FieldInfo field = typeof(DeviceConfig).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                return (T)field.GetValue(W);
            }

            internal static void Press(string name)
            {
                object control = F<object>(name);
                // Menu and tool strip items are clicked directly.
                if (control is ToolStripItem)
                {
                    ((ToolStripItem)control).PerformClick();
                }
                else
                {
                    Button button = (Button)control;
                    // A hidden or disabled Button ignores PerformClick, so the assert turns such a
                    // press into a failure that names the control.
                    Assert.True(button.Visible && button.Enabled, name + " cannot be pressed");
                    button.PerformClick();
                }
            }

            /// <summary>
            /// Presses a button or menu item whose handler shows no modal window (one that does
            /// fails the test instead of blocking it).
            /// </summary>
            internal static void Click(string name)
            {
                // If the handler opens a modal window, it cannot return, and Finish fails after 30
                // seconds, listing the open windows.
                Finish(Start(name));
            }

            /// <summary>Presses it without waiting, for a handler that opens a modal window.</summary>
            internal static Task Start(string name)
            {
                return Run(() => Press(name));
            }

            internal static Task Run(Action action)
            {
                TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
                // BeginInvoke queues the action on the UI thread without blocking the test thread,
                // which stays free to answer dialogs.
                W.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        action();
                        done.SetResult(true);
                    }
                    catch (Exception ex)
                    {
                        // The handler's exception is kept in the task; Finish rethrows it through
                        // Wait, and Answer rethrows it as soon as it sees the task faulted.
                        done.SetException(ex);
                    }
                }));
                return done.Task;
            }

            internal static void Finish(Task task)
            {
                Assert.True(task.Wait(30000), "the handler did not return; open: " + OpenWindows());
            }

            private static string OpenWindows()
            {
                // Each form is described by type name, title, message text if it has one, and its
                // button texts, for example "MessageBoxForm 'Title' Server name: Amp [Yes|No]".
                return TestProgram.Ui(() => string.Join(", ", OpenForms().ConvertAll(f => f.GetType().Name + " '" + f.Text + "' " + (f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic) != null ? (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f) : "") + " [" + string.Join("|", ButtonTexts(f)) + "]")));
            }

            private static List<Form> OpenForms()
            {
                List<Form> forms = new List<Form>();
                foreach (Form f in Application.OpenForms)
                {
                    // The main window and hidden forms are skipped, so only dialogs and other
                    // extra windows are listed or closed.
                    if (f.Visible && f != W)
                    {
                        forms.Add(f);
                    }
                }
                return forms;
            }

            private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
            {
                foreach (Control c in parent.Controls)
                {
                    // Depth-first search: each child is tested, then its own children, and the
                    // first match wins; null when nothing matches.
                    T found = (c is T && match((T)c)) ? (T)c : Find(c, match);
                    if (found != null)
                    {
                        return found;
                    }
                }
                return null;
            }

            /// <summary>
            /// Presses the button of the next message box and returns its text; fails at once if
            /// the pending handler failed instead.
            /// </summary>
            internal static string Answer(string button, Task pending = null)
            {
                // Waits up to 20 seconds, checking every 100 ms.
                DateTime end = DateTime.Now.AddSeconds(20);
                while (true)
                {
                    if (pending != null && pending.IsFaulted)
                    {
                        // A handler that failed before showing a box ends the wait at once with
                        // its own exception.
                        throw pending.Exception.InnerException;
                    }
                    // A handler that completed without failing will never show a box, so waiting
                    // any longer is pointless.
                    Assert.False(pending != null && pending.IsCompleted, "the handler returned without a message box");
                    string text = TestProgram.Ui(() =>
                    {
                        foreach (Form f in OpenForms())
                        {
                            // The "&" is dropped because button texts may carry mnemonic marks,
                            // such as "&Yes" for Yes.
                            Button b = Find<Button>(f, x => x.Text.Replace("&", "") == button);
                            if (f.GetType().Name == "MessageBoxForm" && b != null)
                            {
                                string message = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                                // Pressing the button closes the box and lets the pending handler
                                // continue.
                                b.PerformClick();
                                return message;
                            }
                        }
                        return null;
                    });
                    if (text != null)
                    {
                        return text;
                    }
                    Assert.True(DateTime.Now < end, "no message box with " + button + "; open: " + OpenWindows());
                    System.Threading.Thread.Sleep(100);
                }
            }

            private static List<string> ButtonTexts(Control parent)
            {
                List<string> texts = new List<string>();
                foreach (Control c in parent.Controls)
                {
                    // Nested buttons are collected too, in depth-first order.
                    if (c is Button) texts.Add(c.Text);
                    texts.AddRange(ButtonTexts(c));
                }
                return texts;
            }

            /// <summary>Closes the windows a failed test left open, so the next test starts clean.</summary>
            internal static void CloseLeftovers()
            {
                // Does nothing before any program has started or after its window is disposed.
                if (W == null || W.IsDisposed)
                {
                    return;
                }
                try
                {
                    TestProgram.Ui(() =>
                    {
                        foreach (Form f in OpenForms())
                        {
                            // Errors while closing are ignored so that Dispose still reaches
                            // TestProgram.Stop.
                            f.Close();
                        }
                    });
                }
                catch (Exception) { }
            }

            /// <summary>Types a path into the next file dialog and opens it.</summary>
            internal static void ChooseFile(string path)
            {
                TestProgram.WaitFor(() => TestProgram.Ui(() =>
                {
                    foreach (Form f in OpenForms())
                    {
                        // The file dialog is recognised by a plain ComboBox (exact type, editable
                        // DropDown style) for the name and an Open button; WaitFor retries until
                        // such a form appears.
                        ComboBox name = Find<ComboBox>(f, x => x.GetType() == typeof(ComboBox) && x.DropDownStyle == ComboBoxStyle.DropDown);
                        Button open = Find<Button>(f, x => x.Text.Replace("&", "") == "Open");
                        if (name != null && open != null)
                        {
                            name.Text = path;
                            open.PerformClick();
                            return true;
                        }
                    }
                    return false;
                }), 20000);
            }

            internal static ListViewItem Host(string name)
            {
                foreach (ListViewItem item in F<ListView>("lstIPServersAndDevices").Items)
                {
                    // The host's name is in the second column; null is returned when no row
                    // matches, so HostChecked and SelectHost then throw.
                    if (item.SubItems[1].Text == name)
                    {
                        return item;
                    }
                }
                return null;
            }

            internal static bool HostChecked(string name)
            {
                return TestProgram.Ui(() => Host(name).Checked);
            }

            internal static List<string> HostNames()
            {
                return TestProgram.Ui(() =>
                {
                    List<string> names = new List<string>();
                    foreach (ListViewItem item in F<ListView>("lstIPServersAndDevices").Items)
                    {
                        // Names come in the list's row order.
                        names.Add(item.SubItems[1].Text);
                    }
                    return names;
                });
            }

            /// <summary>Tools > Settings..., the Tools tab, Interface Manager...</summary>
            internal static void OpenManager()
            {
                // The settings panel is opened only when hidden, so a second call, as in the
                // default-host test, reuses it.
                if (!TestProgram.Ui(() => F<Panel>("pnlSettings").Visible))
                {
                    Click("settingsToolStripMenuItem");
                }
                TestProgram.Ui(() => F<TabControl>("tabSettings").SelectedTab = F<TabPage>("tabPageTools"));
                // The manager button is pressed with Click, so opening it must not show a modal
                // box.
                Click("btnIPServersAndDeviceSettings");
            }

            /// <summary>Selects the host row as a right click on it does.</summary>
            internal static void SelectHost(string name)
            {
                TestProgram.Ui(() =>
                {
                    // Clearing first leaves only this row selected, so the Edit, Copy and Delete
                    // menu items act on it.
                    F<ListView>("lstIPServersAndDevices").SelectedItems.Clear();
                    Host(name).Selected = true;
                });
            }

            /// <summary>Selects the device and the button in the main lists and presses Define Command.</summary>
            internal static void OpenEditor(string device, string button)
            {
                // A click on the list lets its selection load the device's buttons.
                TestProgram.Ui(() =>
                {
                    typeof(DeviceConfig).GetField("shouldMoveFocusToButtons", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(W, true);
                    foreach (ListViewItem item in F<ListView>("lstAllDevices").Items)
                    {
                        // Every other device is deselected, so only the named one drives the
                        // button list.
                        item.Selected = item.Text == device;
                    }
                });
                // Polls until lstButtons has been filled with the device's buttons, then selects
                // the named one.
                TestProgram.WaitFor(() => TestProgram.Ui(() =>
                {
                    foreach (ListViewItem item in F<ListView>("lstButtons").Items)
                    {
                        if (item.Text == button)
                        {
                            item.Selected = true;
                            return true;
                        }
                    }
                    return false;
                }));
                Click("btnDefineCommand");
            }

            internal static XmlDocument Master(string folder)
            {
                XmlDocument doc = new XmlDocument();
                // Loaded from disk on every call, so it shows the latest save.
                doc.Load(Path.Combine(folder, "TouchControlMasterConfig.xml"));
                return doc;
            }

            internal static XmlElement Server(string folder, string name)
            {
                // Returns null when no server has that name, which the tests use to check that a
                // host is gone.
                return (XmlElement)Master(folder).SelectSingleNode("//ipservers/server[@name='" + name + "']");
            }
        }
    }
}
