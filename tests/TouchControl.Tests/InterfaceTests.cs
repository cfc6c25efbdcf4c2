using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace TouchControl.Tests
{
    /// <summary>
    /// The Interface Manager (job 10): hosts are added, edited, copied and deleted through its
    /// forms, the ticked host of each type is the default, and the host form refuses what it
    /// checks. The "add host" button of the GC command editor goes through the same manager.
    /// </summary>
    public class InterfaceTests : IDisposable
    {
        public void Dispose()
        {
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
                Press.Field<RadioButton>("rbSrvDevTypeRequest").Checked = true;
                Press.Field<TextBox>("txtSrvDevName").Text = "Amp";
                Press.Field<TextBox>("txtSrvDevAddress").Text = "127.0.0.1";
                Press.Field<NumericUpDown>("nudSrvDevPort").Value = 8090;
                Press.Field<CheckBox>("cbInterfaceHTTPAuth").Checked = true;
                Press.Field<TextBox>("txtInterfaceHTTPAuthID").Text = "admin";
                Press.Field<TextBox>("txtInterfaceHTTPAuthPass").Text = "secret";
            });
            Driver.Click("btnSaveSrvDevSettings");
            XmlElement amp = Driver.Server(folder, "Amp");
            Assert.Equal("request", amp.GetAttribute("type"));
            Assert.Equal("8090", amp.GetAttribute("port"));
            Assert.Equal("true", amp.GetAttribute("auth"));

            // Edit: rename it and let it proxy through this server; the button using the old
            // name follows.
            Driver.SelectHost("AVR");
            Driver.Click("EditIPSrvDevMenuItem");
            TestProgram.Ui(() =>
            {
                Press.Field<TextBox>("txtSrvDevName").Text = "Receiver AVR";
                Press.Field<CheckBox>("cbServerDeviceProxy").Checked = true;
            });
            Driver.Click("btnSaveSrvDevSettings");
            Assert.Null(Driver.Server(folder, "AVR"));
            Assert.Equal("true", Driver.Server(folder, "Receiver AVR").GetAttribute("proxy"));
            Assert.Equal("Receiver AVR", ((XmlElement)Driver.Master(folder).SelectSingleNode("//devices/device[@name='Receiver']/buttons/button[@name='Vol Up']")).GetAttribute("remoteHost"));

            // Copy: the copy is a new host with a heartbeat; the original stays.
            Driver.SelectHost("EG");
            Driver.Click("CopyIPSrvDevMenuItem");
            TestProgram.Ui(() =>
            {
                Press.Field<CheckBox>("cbServerDeviceHeartbeat").Checked = true;
                Press.Field<TextBox>("txtServerDeviceHeartbeatData").Text = "ping";
                Press.Field<CheckBox>("cbServerDeviceBypass").Checked = true;
                Press.Field<TextBox>("txtServerDeviceBypassFeedback").Text = "OK";
            });
            Driver.Click("btnSaveSrvDevSettings");
            Assert.NotNull(Driver.Server(folder, "EG"));
            Assert.Equal("ping", Driver.Server(folder, "EG_2").SelectSingleNode("heartbeat[@enabled='true']").InnerText);
            Assert.Equal("OK", Driver.Server(folder, "EG_2").SelectSingleNode("bypass[@enabled='true']").InnerText);

            // Delete after a Yes; the list no longer shows it.
            Driver.SelectHost("Amp");
            Task delete = Driver.Start("DeleteIPSrvDevMenuItem");
            Assert.Contains("Server name: Amp", Press.Answer("Yes", delete));
            Driver.Finish(delete);
            Assert.Null(Driver.Server(folder, "Amp"));
            Assert.DoesNotContain("Amp", Driver.HostNames());
        }

        [Fact]
        public void TheTickedHostOfEachTypeIsItsDefault()
        {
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

            // The manager's Save stores the tick; a GC address is matched with its prefix.
            TestProgram.Ui(() =>
            {
                Driver.Host("GC").Checked = false;
                Driver.Host("GC2").Checked = true;
            });
            Driver.Click("btnSaveIPServersAndDevices");
            Assert.Equal("true", Driver.Server(folder, "GC2").GetAttribute("default"));
            Assert.Equal("", Driver.Server(folder, "GC").GetAttribute("default"));
            Assert.Equal("true", Driver.Server(folder, "EG").GetAttribute("default"));

            // Deleting the default host makes the first one left of its type the default.
            Driver.OpenManager();
            Driver.SelectHost("GC2");
            Task delete = Driver.Start("DeleteIPSrvDevMenuItem");
            Press.Answer("Yes", delete);
            Driver.Finish(delete);
            Assert.Equal("true", Driver.Server(folder, "GC").GetAttribute("default"));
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
            string before = File.ReadAllText(Path.Combine(folder, "TouchControlMasterConfig.xml"));
            Driver.OpenManager();
            Driver.Click("btnAddIPServersAndDevices");
            TestProgram.Ui(() =>
            {
                if (type == "event") Press.Field<RadioButton>("rbSrvDevTypeEvent").Checked = true;
                if (type == "multipeer")
                {
                    Press.Field<RadioButton>("rbSrvDevTypeMultiPeer").Checked = true;
                    Press.Field<RadioButton>("rbMultiPeerBrowser").Checked = true;
                    Press.Field<TextBox>("txtMultiPeerId").Text = multiPeerId;
                }
                Press.Field<TextBox>("txtSrvDevName").Text = "New host";
                Press.Field<TextBox>("txtSrvDevAddress").Text = address;
            });
            Task save = Driver.Start("btnSaveSrvDevSettings");
            Assert.Contains(message, Press.Answer("OK", save));
            Driver.Finish(save);
            Assert.Equal(before, File.ReadAllText(Path.Combine(folder, "TouchControlMasterConfig.xml")));
            Assert.True(TestProgram.Ui(() => Press.Field<Panel>("pnlAddIPServerDevice").Visible));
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
                Press.Field<RadioButton>("rbSrvDevTypeMultiPeer").Checked = true;
                Press.Field<TextBox>("txtMultiPeerId").Text = typed;
            });
            Assert.Equal(kept, TestProgram.Ui(() => Press.Field<TextBox>("txtMultiPeerId").Text));
        }

        [Fact]
        public void AHostAddedFromTheGCEditorJoinsItsHostList()
        {
            string folder = ConfigBuilder.Standard();
            TestProgram.Start(folder);
            Driver.OpenEditor("TV", "Power");
            Driver.Click("btnAddGCHost");
            Assert.False(TestProgram.Ui(() => Press.Field<Panel>("pnlGCCommand").Enabled));
            TestProgram.Ui(() =>
            {
                Press.Field<RadioButton>("rbSrvDevTypeITach").Checked = true;
                Press.Field<TextBox>("txtSrvDevName").Text = "Den iTach";
                Press.Field<TextBox>("txtSrvDevAddress").Text = "127.0.0.1";
            });
            Driver.Click("btnSaveSrvDevSettings");
            Driver.Click("btnCancelIPServersAndDevices");
            Assert.Equal("itach:127.0.0.1", Driver.Server(folder, "Den iTach").GetAttribute("ip"));
            Assert.Equal("4998", Driver.Server(folder, "Den iTach").GetAttribute("port"));
            Assert.True(TestProgram.Ui(() => Press.Field<Panel>("pnlGCCommand").Enabled));
            Assert.Equal("Den iTach", TestProgram.Ui(() => (string)Press.Field<ComboBox>("cbButtonGCHost").SelectedItem));
        }

        /// <summary>
        /// Drives the program's own controls on its UI thread: buttons and menu items are pressed
        /// by name, file dialogs (ordinary forms under Mono) are answered by their buttons; fields
        /// and message boxes go through Press.
        /// </summary>
        internal static class Driver
        {
            internal static DeviceConfig W { get { return TestProgram.Window; } }

            private static void Push(string name)
            {
                object control = Press.Field<object>(name);
                if (control is ToolStripItem)
                {
                    ((ToolStripItem)control).PerformClick();
                }
                else
                {
                    Button button = (Button)control;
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
                Finish(Start(name));
            }

            /// <summary>Presses it without waiting, for a handler that opens a modal window.</summary>
            internal static Task Start(string name)
            {
                return Run(() => Push(name));
            }

            internal static Task Run(Action action)
            {
                TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
                W.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        action();
                        done.SetResult(true);
                    }
                    catch (Exception ex)
                    {
                        done.SetException(ex);
                    }
                }));
                return done.Task;
            }

            internal static void Finish(Task task)
            {
                Assert.True(task.Wait(30000), "the handler did not return; open: " + Press.OpenWindows());
            }

            /// <summary>Closes the windows a failed test left open, so the next test starts clean.</summary>
            internal static void CloseLeftovers()
            {
                if (W == null || W.IsDisposed)
                {
                    return;
                }
                try
                {
                    TestProgram.Ui(() =>
                    {
                        foreach (Form f in Press.OpenForms())
                        {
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
                    foreach (Form f in Press.OpenForms())
                    {
                        ComboBox name = Press.Find<ComboBox>(f, x => x.GetType() == typeof(ComboBox) && x.DropDownStyle == ComboBoxStyle.DropDown);
                        Button open = Press.Find<Button>(f, x => x.Text.Replace("&", "") == "Open");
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
                foreach (ListViewItem item in Press.Field<ListView>("lstIPServersAndDevices").Items)
                {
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
                    foreach (ListViewItem item in Press.Field<ListView>("lstIPServersAndDevices").Items)
                    {
                        names.Add(item.SubItems[1].Text);
                    }
                    return names;
                });
            }

            /// <summary>Tools > Settings..., the Tools tab, Interface Manager...</summary>
            internal static void OpenManager()
            {
                if (!TestProgram.Ui(() => Press.Field<Panel>("pnlSettings").Visible))
                {
                    Click("settingsToolStripMenuItem");
                }
                TestProgram.Ui(() => Press.Field<TabControl>("tabSettings").SelectedTab = Press.Field<TabPage>("tabPageTools"));
                Click("btnIPServersAndDeviceSettings");
            }

            /// <summary>Selects the host row as a right click on it does.</summary>
            internal static void SelectHost(string name)
            {
                TestProgram.Ui(() =>
                {
                    Press.Field<ListView>("lstIPServersAndDevices").SelectedItems.Clear();
                    Host(name).Selected = true;
                });
            }

            /// <summary>Selects the device and the button in the main lists and presses Define Command.</summary>
            internal static void OpenEditor(string device, string button)
            {
                // A click on the list lets its selection load the device's buttons.
                TestProgram.Ui(() =>
                {
                    Press.SetField(W, "shouldMoveFocusToButtons", true);
                    foreach (ListViewItem item in Press.Field<ListView>("lstAllDevices").Items)
                    {
                        item.Selected = item.Text == device;
                    }
                });
                TestProgram.WaitFor(() => TestProgram.Ui(() =>
                {
                    foreach (ListViewItem item in Press.Field<ListView>("lstButtons").Items)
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
                doc.Load(Path.Combine(folder, "TouchControlMasterConfig.xml"));
                return doc;
            }

            internal static XmlElement Server(string folder, string name)
            {
                return (XmlElement)Master(folder).SelectSingleNode("//ipservers/server[@name='" + name + "']");
            }
        }
    }
}
