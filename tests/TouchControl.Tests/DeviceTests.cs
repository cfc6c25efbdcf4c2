/*
 * Drives the device window's event handlers by name through reflection, then checks the window's
 * lists and the two XML files on disk. Press runs each handler on the window's UI thread with
 * BeginInvoke and, while it waits, answers any message box the handler opens. It returns the texts
 * of those boxes so a test can assert on refusals. Each test starts the program on a folder built
 * by ConfigBuilder and selects rows or types into controls to set up what a handler reads. It then
 * reloads the master or layout file to see what the handler saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TouchControl.Properties;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TouchControl.Tests
{
    /// <summary>
    /// Presses the main window's handlers on its UI thread as the designer wires them, and answers
    /// the message boxes they show.
    /// </summary>
    internal static class Press
    {
        /// <summary>
        /// NonPublic is included because the designer's controls and the handlers are private
        /// members of DeviceConfig.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Reads a named field of DeviceConfig from the running window and casts it to T. A
        /// misspelt name makes GetField return null, so the read fails with a
        /// NullReferenceException rather than returning a default.
        /// </summary>
        internal static T Field<T>(string name)
        {
            return TestProgram.Ui(() => (T)typeof(DeviceConfig).GetField(name, Any).GetValue(TestProgram.Window));
        }

        /// <summary>Runs handler(sender, e) (e defaults to EventArgs.Empty); returns the texts of the message boxes it showed, each answered with answer.</summary>
        internal static List<string> Handler(string handler, object e = null, DialogResult answer = DialogResult.OK, object sender = null)
        {
            // The handler is invoked with e defaulting to EventArgs.Empty, as the designer's
            // wiring would pass it. An exception thrown inside the handler reaches the caller
            // wrapped in a TargetInvocationException.
            MethodInfo m = typeof(DeviceConfig).GetMethod(handler, Any);
            return Run(() => m.Invoke(TestProgram.Window, new object[] { sender, e ?? EventArgs.Empty }), answer);
        }

        /// <summary>Runs action on the UI thread; returns the texts of the message boxes it showed, each answered with answer.</summary>
        internal static List<string> Run(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> texts = new List<string>();
            // The reflected msgbox_text field of the nested MessageBoxForm type holds a box's
            // text. Its DeclaringType is also used below to recognise the box among the open
            // forms.
            FieldInfo text = typeof(MessageBox).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm").GetField("msgbox_text", Any);
            // BeginInvoke queues the action on the UI thread and returns at once, so this thread
            // stays free to poll for the boxes the action opens.
            IAsyncResult done = TestProgram.Window.BeginInvoke(action);
            // The deadline covers the whole handler, boxes included. A handler that is still stuck
            // after 30 seconds throws, listing every text collected so far.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done.IsCompleted)
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("Handler did not return; message boxes: " + string.Join(" | ", texts));
                }
                Thread.Sleep(50);
                TestProgram.Ui(() =>
                {
                    // The open forms are copied first, because answering a box closes it and would
                    // change Application.OpenForms during the loop.
                    foreach (Form f in new List<Form>(Application.OpenForms.Count > 0 ? EnumerateForms() : new Form[0]))
                    {
                        // Only visible boxes whose DialogResult is still None are taken. A box
                        // that was answered but not yet closed at the next 50 ms poll is therefore
                        // neither recorded twice nor answered again.
                        if (f.GetType() == text.DeclaringType && f.Visible && f.DialogResult == DialogResult.None)
                        {
                            texts.Add((string)text.GetValue(f));
                            // Setting DialogResult on a modal form ends its ShowDialog, so the
                            // handler carries on as if the user had pressed the button for answer.
                            f.DialogResult = answer;
                        }
                    }
                });
            }
            TestProgram.Window.EndInvoke(done);
            return texts;
        }

        /// <summary>
        /// Copies Application.OpenForms into a list so it can be iterated while forms close.
        /// </summary>
        private static IEnumerable<Form> EnumerateForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
            {
                forms.Add(f);
            }
            return forms;
        }
    }

    /// <summary>
    /// xUnit creates one instance per test and disposes it afterwards, so every test stops the
    /// program it started.
    /// </summary>
    public class DeviceTests : IDisposable
    {
        public void Dispose()
        {
            TestProgram.Stop();
        }

        /// <summary>
        /// Reloads the master configuration from disk on each call, so assertions see what a
        /// handler has just written, not a cached copy.
        /// </summary>
        internal static XDocument Master()
        {
            return XDocument.Load(Path.Combine(Settings.Default.ConfigDataPath, "TouchControlMasterConfig.xml"));
        }

        internal static XDocument Layouts()
        {
            return XDocument.Load(Path.Combine(Settings.Default.ConfigDataPath, "TouchControlConfig.xml"));
        }

        /// <summary>
        /// Single throws when the device or button is missing or appears twice, so a duplicate
        /// written by a handler also fails the test.
        /// </summary>
        internal static XElement MasterButton(string device, string button)
        {
            return Master().Descendants("device").Single(d => (string)d.Attribute("name") == device).Descendants("button").Single(b => (string)b.Attribute("name") == button);
        }

        /// <summary>
        /// Returns the Text of each row in display order, so filtering and sorting show up as
        /// changes to this array.
        /// </summary>
        internal static string[] Rows(ListView list)
        {
            return TestProgram.Ui(() => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
        }

        /// <summary>Selects the row named text in list, as a click does.</summary>
        internal static void Pick(ListView list, string text)
        {
            // First throws when no row has that text.
            TestProgram.Ui(() => list.Items.Cast<ListViewItem>().First(i => i.Text == text).Selected = true);
        }

        /// <summary>
        /// Sets the Text of the named control, found through Press.Field, as typing would.
        /// </summary>
        internal static void Type(string control, string text)
        {
            TestProgram.Ui(() => Press.Field<Control>(control).Text = text);
        }

        [Fact]
        public void AddDeviceRefusesAnEmptyNameThenAddsIt()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            // Opens the add-device panel before its confirm button is pressed.
            Press.Handler("btnAddDevice_Click");
            Type("txtAddDeviceName", "");
            // An empty name yields exactly one box with this text, and the next step shows nothing
            // was saved before a name is given.
            Assert.Equal(new[] { "Please enter a name for the new device." }, Press.Handler("btnConfirmAddDevice_Click"));
            Type("txtAddDeviceName", "Projector");
            // With a name, no box appears, and the device shows up both in the master file and in
            // the window's full list.
            Assert.Empty(Press.Handler("btnConfirmAddDevice_Click"));
            Assert.Contains("Projector", Master().Descendants("device").Select(d => (string)d.Attribute("name")));
            Assert.Contains("Projector", Rows(w.lstAllDevices));
        }

        [Fact]
        public void RenameDeviceRefusesAnExistingNameAndCarriesTheNewOneIntoLayoutsAndMacros()
        {
            // The spin button's code names both SmartTV and TV. It checks that a rename rewrites
            // only the exact device name.
            string folder = new ConfigBuilder().Location("Home", 0).Activity("Home", "Watch TV")
                .Device("TV").Device("Receiver")
                .Button("TV", "Power", "cmd", "echo on")
                .Button("Receiver", "All On", "mac", "{Power [TV]}")
                .Button("Receiver", "Pick", "spin", "SmartTV^Power|TV^Power|:GRID")
                .Place("Home", "Watch TV", "TV", "Power", 10, 10).Write();
            DeviceConfig w = TestProgram.Start(folder);
            Pick(w.lstAllDevices, "TV");
            Press.Handler("renameDeviceToolStripMenuItem_Click");
            Type("txtNewDeviceName", "Receiver");
            // A name that is already in use is refused with a box that says it already exists.
            Assert.Contains("already exists", string.Join("", Press.Handler("btnConfirmRenameDevice_Click")));
            Type("txtNewDeviceName", "Television");
            Press.Handler("btnConfirmRenameDevice_Click");
            // After the rename only the two names remain. OrderBy makes the check independent of
            // the order in the file.
            Assert.Equal(new[] { "Receiver", "Television" }, Master().Descendants("device").Select(d => (string)d.Attribute("name")).OrderBy(n => n));
            Assert.Equal("Television", (string)Layouts().Descendants("device").Single().Attribute("name"));
            // Macro references are rewritten too: "{Power [TV]}" becomes "{Power [Television]}".
            Assert.Equal("{Power [Television]}", (string)MasterButton("Receiver", "All On").Element("code"));
            // In the spin code only the "TV^" entry becomes "Television^"; "SmartTV^Power" is left
            // as it was.
            Assert.Equal("SmartTV^Power|Television^Power|:GRID", (string)MasterButton("Receiver", "Pick").Element("code"));
            Assert.Equal(new[] { "Receiver", "Television" }, Rows(w.lstAllDevices));
        }

        [Fact]
        public void CopyDeviceCopiesItsButtonsUnderTheNewName()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Pick(w.lstAllDevices, "TV");
            // The copy command reuses the rename panel and its confirm button.
            Press.Handler("copyDeviceToolStripMenuItem_Click");
            Type("txtNewDeviceName", "Bedroom TV");
            Press.Handler("btnConfirmRenameDevice_Click");
            XElement copy = Master().Descendants("device").Single(d => (string)d.Attribute("name") == "Bedroom TV");
            // The copy gets all five of TV's buttons under the new device name.
            Assert.Equal(new[] { "Guide", "Mute", "Power", "Status", "To Music" }, copy.Descendants("button").Select(b => (string)b.Attribute("name")).OrderBy(n => n));
            // The count of 2 shows the original TV is still there beside its copy.
            Assert.Equal(2, Master().Descendants("device").Count(d => (string)d.Attribute("name") == "TV" || (string)d.Attribute("name") == "Bedroom TV"));
        }

        [Fact]
        public void RemoveDeviceAskedYesRemovesItFromMasterAndLayouts()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Pick(w.lstAllDevices, "TV");
            // The confirmation is answered Yes, so the removal goes ahead. asked[0] is that
            // confirmation's text.
            List<string> asked = Press.Handler("btnRemoveDevice_Click", answer: DialogResult.Yes);
            Assert.Contains("This will remove \"TV\" from all activities", asked[0]);
            Assert.DoesNotContain("TV", Master().Descendants("device").Select(d => (string)d.Attribute("name")));
            Assert.DoesNotContain("TV", Layouts().Descendants("device").Select(d => (string)d.Attribute("name")));
            Assert.Equal(new[] { "Receiver" }, Rows(w.lstAllDevices));
        }

        /// <summary>
        /// Builds a folder with two gc servers, GC as default and GC2, and a device TV whose
        /// default is GC. Power is hosted on GC, Mute on "Gone", which names no server, and Info is
        /// a cmd button. Mute is also placed on the Watch TV layout, so host changes can be checked
        /// in both files.
        /// </summary>
        private static string GCDeviceConfig()
        {
            return new ConfigBuilder().Location("Home", 0).Activity("Home", "Watch TV")
                .Server("gc", "GC", "itach:127.0.0.1", 4998).Server("gc", "GC2", "itach:127.0.0.1", 4999, isDefault: false)
                .Device("TV", "GC")
                .Button("TV", "Power", "gc", "sendir,1:1,1,38000,1,1,341,170", "", "GC")
                .Button("TV", "Mute", "gc", "sendir,1:1,1,38000,1,1,21,21", "", "Gone")
                .Button("TV", "Info", "cmd", "echo info")
                .Place("Home", "Watch TV", "TV", "Mute", 10, 10).Write();
        }

        /// <summary>
        /// Selects the row of the host list whose second column matches name; First throws when
        /// none does.
        /// </summary>
        private static void PickHost(string name)
        {
            TestProgram.Ui(() => Press.Field<ListView>("lstSelectDefaultDevice").Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == name).Selected = true);
        }

        [Fact]
        public void SetDefaultHostStoresItAndGivesItToButtonsWhoseHostIsGone()
        {
            DeviceConfig w = TestProgram.Start(GCDeviceConfig());
            Pick(w.lstAllDevices, "TV");
            Press.Handler("setDefaultDeviceToolStripMenuItem_Click");
            // The panel opens with the device's current default, GC, already selected.
            Assert.Equal("GC", TestProgram.Ui(() => Press.Field<ListView>("lstSelectDefaultDevice").SelectedItems[0].SubItems[1].Text));
            PickHost("GC2");
            Press.Handler("btnConfirmSetDefaultDevice_Click");
            Assert.Equal("GC2", (string)Master().Descendants("device").Single().Attribute("default"));
            // Power keeps GC, because its host still exists.
            Assert.Equal("GC", (string)MasterButton("TV", "Power").Attribute("remoteHost"));
            // Mute's host "Gone" names no server, so it takes the new default GC2, and its copy on
            // the layout follows below.
            Assert.Equal("GC2", (string)MasterButton("TV", "Mute").Attribute("remoteHost"));
            Assert.Equal("GC2", (string)Layouts().Descendants("button").Single().Attribute("remoteHost"));
        }

        [Fact]
        public void ReplaceHostGivesTheHostToEveryButtonOfItsType()
        {
            DeviceConfig w = TestProgram.Start(GCDeviceConfig());
            Pick(w.lstAllDevices, "TV");
            Press.Handler("replaceHostToolStripMenuItem_Click");
            PickHost("GC2");
            Press.Handler("btnConfirmReplaceDevice_Click");
            // Both gc buttons move to GC2, whatever host each had before.
            Assert.Equal("GC2", (string)MasterButton("TV", "Power").Attribute("remoteHost"));
            Assert.Equal("GC2", (string)MasterButton("TV", "Mute").Attribute("remoteHost"));
            // The cmd button Info is not of the replaced type and keeps an empty remoteHost.
            Assert.Equal("", (string)MasterButton("TV", "Info").Attribute("remoteHost"));
        }

        [Fact]
        public void ReplaceGCConnectorRewritesEveryIRCodeAndRefusesABadDynamicOne()
        {
            DeviceConfig w = TestProgram.Start(GCDeviceConfig());
            Pick(w.lstAllDevices, "TV");
            Press.Handler("replaceGCConnectorToolStripMenuItem_Click");
            // The dynamic option is tried first with a value that is not in the %variable_name%
            // form, and the box that refuses it quotes that form.
            TestProgram.Ui(() => Press.Field<RadioButton>("rbSetGCConnectorDynamic").Checked = true);
            Type("txtReplaceGCConnector", "zone");
            Assert.Contains("%variable_name%", string.Join("", Press.Handler("btnConfirmReplaceGCConnector_Click")));
            TestProgram.Ui(() => Press.Field<RadioButton>("rbSetGCConnectorValue").Checked = true);
            // With a fixed connector of 3, each gc code's "1:1" becomes "1:3", for example
            // "sendir,1:1,1,…" becomes "sendir,1:3,1,…". All other fields stay unchanged.
            TestProgram.Ui(() => Press.Field<NumericUpDown>("nudReplaceGCConnector").Value = 3);
            Press.Handler("btnConfirmReplaceGCConnector_Click");
            Assert.Equal("sendir,1:3,1,38000,1,1,341,170", (string)MasterButton("TV", "Power").Element("code"));
            Assert.Equal("sendir,1:3,1,38000,1,1,21,21", (string)MasterButton("TV", "Mute").Element("code"));
        }

        [Fact]
        public void MoveDeviceIntoAndOutOfTheCurrentActivity()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            TestProgram.Ui(() => w.cbCurrentLocation.SelectedItem = "Den");
            // The activity is found with StartsWith, so an entry with text after "Games" is still
            // matched.
            TestProgram.Ui(() => w.cbCurrentActivity.SelectedItem = w.cbCurrentActivity.Items.Cast<string>().First(a => a.StartsWith("Games")));
            // Reads the device names of the Games activity afresh from the layout file each time
            // it is called.
            Func<string[]> games = () => Layouts().Descendants("activity").Single(a => (string)a.Attribute("name") == "Games").Elements("device").Select(d => (string)d.Attribute("name")).ToArray();
            Pick(w.lstAllDevices, "Receiver");
            Press.Handler("btnMoveDeviceTo_Click");
            Assert.Equal(new[] { "Receiver" }, games());
            Assert.Equal(new[] { "Receiver" }, Rows(w.lstDevices));
            // Moving a device into the activity takes it off the all-devices list, leaving TV.
            Assert.Equal(new[] { "TV" }, Rows(w.lstAllDevices));
            Pick(w.lstDevices, "Receiver");
            // Moving it out asks for confirmation, which is answered Yes.
            Press.Handler("btnMoveDeviceFrom_Click", answer: DialogResult.Yes);
            Assert.Empty(games());
            Assert.Empty(Rows(w.lstDevices));
        }

        [Fact]
        public void TypingInTheDeviceListFiltersItAndEscapeRestoresIt()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Pick(w.lstAllDevices, "TV");
            // Each character goes through KeyDown, KeyPress and KeyUp with the list as sender, as
            // a real keystroke would. None of these may show a box.
            foreach (char c in "ce")
            {
                Assert.Empty(Press.Handler("lstAllDevices_KeyDown", new KeyEventArgs((Keys)char.ToUpper(c)), sender: w.lstAllDevices));
                Assert.Empty(Press.Handler("lstAllDevices_KeyPress", new KeyPressEventArgs(c), sender: w.lstAllDevices));
                Press.Handler("lstAllDevices_KeyUp", new KeyEventArgs((Keys)char.ToUpper(c)), sender: w.lstAllDevices);
            }
            // "ce" occurs in Receiver and not in TV, so only Receiver stays on the list.
            Assert.Equal(new[] { "Receiver" }, Rows(w.lstAllDevices));
            Assert.Equal("ce", TestProgram.Ui(() => Press.Field<Control>("txtRTDeviceSearch").Text));
            // Character 27 is Escape. It clears the filter and restores both devices.
            Press.Handler("lstAllDevices_KeyPress", new KeyPressEventArgs((char)27), sender: w.lstAllDevices);
            Assert.Equal(new[] { "Receiver", "TV" }, Rows(w.lstAllDevices));
        }

        [Fact]
        public void EnterOnAFoundDeviceWithoutButtonsRestoresTheList()
        {
            DeviceConfig w = TestProgram.Start(new ConfigBuilder().Location("Home", 0).Activity("Home", "Watch TV")
                .Device("TV").Device("Projector").Button("TV", "Power", "cmd", "echo on").Write());
            Pick(w.lstAllDevices, "TV");
            // Typing "p" leaves only Projector, which has no buttons.
            Press.Handler("lstAllDevices_KeyDown", new KeyEventArgs(Keys.P), sender: w.lstAllDevices);
            Press.Handler("lstAllDevices_KeyPress", new KeyPressEventArgs('p'), sender: w.lstAllDevices);
            Press.Handler("lstAllDevices_KeyUp", new KeyEventArgs(Keys.P), sender: w.lstAllDevices);
            Assert.Equal(new[] { "Projector" }, Rows(w.lstAllDevices));
            Pick(w.lstAllDevices, "Projector");

            // Enter on that row shows no box and brings the full list back.
            Assert.Empty(Press.Handler("lstAllDevices_KeyPress", new KeyPressEventArgs('\r'), sender: w.lstAllDevices));
            Assert.Equal(new[] { "Projector", "TV" }, Rows(w.lstAllDevices));
        }

        [Theory]
        [InlineData("1234", "The MultiPeer session ID must contain at least one letter.", null)]
        [InlineData("Living_Room 2", null, "ivingoom2")]
        [InlineData("living-room-2", null, "living-room-2")]
        public void MultiPeerSessionIdRules(string id, string refusal, string saved)
        {
            TestProgram.Start(ConfigBuilder.Standard());
            Press.Handler("btnIPServersAndDeviceSettings_Click");
            Press.Handler("btnAddIPServersAndDevices_Click");
            TestProgram.Ui(() => Press.Field<RadioButton>("rbSrvDevTypeMultiPeer").Checked = true);
            TestProgram.Ui(() => Press.Field<RadioButton>("rbMultiPeerBrowser").Checked = true);
            Type("txtSrvDevName", "Peers");
            Type("txtMultiPeerId", id);
            List<string> boxes = Press.Handler("btnSaveSrvDevSettings_Click");
            // SingleOrDefault gives null when no multipeer server was written, which is what a
            // refusal must leave.
            XElement server = Master().Descendants("server").SingleOrDefault(x => (string)x.Attribute("type") == "multipeer");
            if (refusal != null)
            {
                Assert.Equal(new[] { refusal }, boxes);
                Assert.Null(server);
            }
            else
            {
                Assert.Empty(boxes);
                Assert.Equal("Peers", (string)server.Attribute("name"));
                // The stored ID is looked for anywhere in the server element's text, so the test
                // does not depend on which attribute or child holds it.
                Assert.Contains(saved, server.ToString());
            }
        }

        [Fact]
        public void ClickingAColumnHeaderSortsTheButtonsAndAgainReversesThem()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Pick(w.lstAllDevices, "TV");
            Assert.Equal(new[] { "Guide", "Mute", "Power", "Status", "To Music" }, Rows(w.lstButtons));
            // Column 1 is passed as the clicked column index.
            Press.Handler("lstButtons_ColumnClick", new ColumnClickEventArgs(1), sender: w.lstButtons);
            Assert.Equal(new[] { "Guide", "Power", "Status", "To Music", "Mute" }, Rows(w.lstButtons));
            Press.Handler("lstButtons_ColumnClick", new ColumnClickEventArgs(1), sender: w.lstButtons);
            // A second click on the same column gives the exact reverse of the first order.
            Assert.Equal(new[] { "Mute", "To Music", "Status", "Power", "Guide" }, Rows(w.lstButtons));
        }
    }
}
