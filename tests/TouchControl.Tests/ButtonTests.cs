/*
 * Exercises the button actions of the device configuration window by calling their event handlers,
 * then reads the saved master configuration to check the result. Each test starts the program on a
 * data folder built by ConfigBuilder. It selects list rows with Pick, fills text boxes with Type
 * and runs handlers with Press.Handler, whose returned list holds the texts of the message boxes a
 * step showed. Results are read back through Master, MasterButton and Layouts, so the checks cover
 * what was written to disk as well as the window's lists. Dispose stops the program so the next
 * test starts it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using static TouchControl.Tests.DeviceTests;

namespace TouchControl.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test and disposes it afterwards, so the program is
    /// stopped after every single test.
    /// </summary>
    public class ButtonTests : IDisposable
    {
        public void Dispose()
        {
            TestProgram.Stop();
        }

        /// <summary>
        /// Single throws if no device has that name or if more than one does. The names are sorted
        /// so the tests can compare them as a fixed array whatever order the file keeps.
        /// </summary>
        private static string[] ButtonNames(string device)
        {
            return Master().Descendants("device").Single(d => (string)d.Attribute("name") == device).Descendants("button").Select(b => (string)b.Attribute("name")).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// TV's Power and Mute are commands. Receiver's All On is a macro that calls both, and
        /// Power and All On are placed on the Watch TV layout. Renaming Power therefore has to
        /// reach the macro code, the placed button and the placed macro's code. Write returns the
        /// folder that TestProgram.Start takes.
        /// </summary>
        private static string MacroConfig()
        {
            return new ConfigBuilder().Location("Home", 0).Activity("Home", "Watch TV")
                .Device("TV").Device("Receiver")
                .Button("TV", "Power", "cmd", "echo on", "Power")
                .Button("TV", "Mute", "cmd", "echo mute", "Mute")
                .Button("Receiver", "All On", "mac", "{Power [TV]}{Mute [TV]}")
                .Place("Home", "Watch TV", "TV", "Power", 10, 10)
                .Place("Home", "Watch TV", "Receiver", "All On", 60, 10).Write();
        }

        [Fact]
        public void AddButtonRefusesAnExistingNameThenAddsIt()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Pick(w.lstAllDevices, "TV");
            Press.Handler("btnAddButton_Click");
            // The radio buttons are set on the UI thread. The type is chosen before confirming,
            // and the command choice is stored as type cmd.
            TestProgram.Ui(() => Press.Field<RadioButton>("rbButtonTypeCommand").Checked = true);
            Type("txtAddButtonName", "Power");
            // Power already exists on TV in the standard configuration. The first confirm
            // therefore yields only the refusal text, and the name is retyped and confirmed again
            // without reopening the add form.
            Assert.Equal(new[] { "Button \"Power\" already exists.  Please enter a different button name." }, Press.Handler("btnConfirmAddButton_Click"));
            Type("txtAddButtonName", "Input");
            Press.Handler("btnConfirmAddButton_Click");
            Assert.Equal("cmd", (string)MasterButton("TV", "Input").Attribute("type"));
            Assert.Contains("Input", Rows(w.lstButtons));
        }

        [Fact]
        public void TheLastTypeChosenIsStoredOnAddAndOnUpdate()
        {
            DeviceConfig w = TestProgram.Start(MacroConfig());
            Pick(w.lstAllDevices, "TV");
            Press.Handler("btnAddButton_Click");
            // Macro is ticked first and IR second. Only the last choice counts, so the new button
            // is stored as ir.
            TestProgram.Ui(() => Press.Field<RadioButton>("rbButtonTypeMacro").Checked = true);
            TestProgram.Ui(() => Press.Field<RadioButton>("rbButtonTypeIR").Checked = true);
            Type("txtAddButtonName", "Input");
            Press.Handler("btnConfirmAddButton_Click");
            Assert.Equal("ir", (string)MasterButton("TV", "Input").Attribute("type"));

            // A macro button opened before an IR button leaves no macro choice behind.
            Pick(w.lstAllDevices, "Receiver");
            Pick(w.lstButtons, "All On");
            Press.Handler("editButtonToolStripMenuItem_Click");
            Press.Handler("btnCancelAddButton_Click");
            Pick(w.lstAllDevices, "TV");
            Pick(w.lstButtons, "Input");
            Press.Handler("editButtonToolStripMenuItem_Click");
            // Confirming without touching the type radio buttons still stores ir. This shows the
            // editor took the type from Input itself and not from the macro opened just before.
            Press.Handler("btnConfirmAddButton_Click");
            Assert.Equal("ir", (string)MasterButton("TV", "Input").Attribute("type"));
        }

        [Fact]
        public void RenameButtonCarriesTheNewNameIntoMacrosAndLayouts()
        {
            DeviceConfig w = TestProgram.Start(MacroConfig());
            Pick(w.lstAllDevices, "TV");
            Pick(w.lstButtons, "Power");
            Press.Handler("editButtonToolStripMenuItem_Click");
            Type("txtAddButtonName", "Power On");
            // The returned message counts the macros whose code named the old button. Here that is
            // the one macro, All On.
            List<string> boxes = Press.Handler("btnConfirmAddButton_Click");
            Assert.Contains("1 macros updated with new button name.", boxes);
            Assert.Equal(new[] { "Mute", "Power On" }, ButtonNames("TV"));
            // Only the reference to Power changes, and Mute [TV] stays as it was.
            Assert.Equal("{Power On [TV]}{Mute [TV]}", (string)MasterButton("Receiver", "All On").Element("code"));
            Assert.Contains("Power On", Layouts().Descendants("button").Select(b => (string)b.Attribute("name")));
            // The layout keeps its own copy of a placed macro's code, so the copy held for All On
            // must carry the new name as well.
            Assert.Contains("{Power On [TV]}", Layouts().Descendants("button").Single(b => (string)b.Attribute("name") == "All On").Element("code").Value);
        }

        [Fact]
        public void DuplicateButtonIntoAnotherDeviceRefusesAnExistingName()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Pick(w.lstAllDevices, "TV");
            Pick(w.lstButtons, "Guide");
            Press.Handler("duplicateButtonToolStripMenuItem_Click");
            // Guide is copied from TV to Receiver under the name Input, which Receiver already
            // has, so the confirm is refused with a message.
            TestProgram.Ui(() => Press.Field<ComboBox>("cbDuplicateButtonDevice").SelectedItem = "Receiver");
            Type("txtDuplicateButtonName", "Input");
            Assert.Contains("already exists in that device", string.Join("", Press.Handler("btnConfirmDuplicateButton_Click")));
            // The form is reopened and the name field is left as the form fills it. The result
            // below shows that the copy keeps the name Guide.
            Press.Handler("duplicateButtonToolStripMenuItem_Click");
            TestProgram.Ui(() => Press.Field<ComboBox>("cbDuplicateButtonDevice").SelectedItem = "Receiver");
            Press.Handler("btnConfirmDuplicateButton_Click");
            Assert.Equal(new[] { "Guide", "Input", "Vol Up" }, ButtonNames("Receiver"));
            // The copy carries the original's code and its remoteHost attribute as well as the
            // name.
            Assert.Equal("guide", (string)MasterButton("Receiver", "Guide").Element("code"));
            Assert.Equal("EG", (string)MasterButton("Receiver", "Guide").Attribute("remoteHost"));
        }

        [Fact]
        public void RemoveButtonAskedYesRemovesIt()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Pick(w.lstAllDevices, "TV");
            Pick(w.lstButtons, "Mute");
            // answer: DialogResult.Yes answers the confirmation. The only message shown is that
            // question, which names both the button and the device.
            Assert.Equal(new[] { "Do you wish to remove button \"Mute\" from device \"TV\"?" }, Press.Handler("btnRemoveButton_Click", answer: DialogResult.Yes));
            Assert.Equal(new[] { "Guide", "Power", "Status", "To Music" }, ButtonNames("TV"));
            Assert.DoesNotContain("Mute", Rows(w.lstButtons));
        }

        [Fact]
        public void FindButtonListsMatchesAndShowsTheChosenOne()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Press.Handler("findButtonMenuItem_Click");
            // Page Up with nothing found leaves the empty list as it is
            Type("txtFindButtonName", "qqq");
            Assert.Empty(Press.Handler("txtFindButtonName_KeyDown", new KeyEventArgs(Keys.PageUp)));
            // The search looks across all devices and lists each match as "name [device]". Every
            // standard button whose name contains "u" appears. The list is sorted because its
            // display order is not part of the check.
            Type("txtFindButtonName", "u");
            Assert.Equal(new[] { "Guide [TV]", "Input [Receiver]", "Mute [TV]", "Status [TV]", "To Music [TV]", "Vol Up [Receiver]" },
                TestProgram.Ui(() => Press.Field<ListBox>("lstFindButton").Items.Cast<string>().OrderBy(s => s).ToArray()));
            TestProgram.Ui(() => Press.Field<ListBox>("lstFindButton").SelectedItem = "Vol Up [Receiver]");
            // Confirming the chosen row selects both its device and its button in the main
            // window's lists.
            Press.Handler("btnConfirmFindButton_Click");
            Assert.Equal("Vol Up", TestProgram.Ui(() => w.lstButtons.SelectedItems[0].Text));
            Assert.Equal("Receiver", TestProgram.Ui(() => w.lstAllDevices.SelectedItems[0].Text));
        }

        [Fact]
        public void FindUnusedButtonsReportsButtonsNeitherPlacedNorInAMacro()
        {
            // Spare is the only button that is neither placed nor used in a macro. Power is
            // placed, Mute is called by All On's macro, and All On is itself placed.
            string folder = new ConfigBuilder().Location("Home", 0).Activity("Home", "Watch TV")
                .Device("TV").Device("Receiver")
                .Button("TV", "Power", "cmd", "echo on").Button("TV", "Mute", "cmd", "echo mute").Button("TV", "Spare", "cmd", "echo")
                .Button("Receiver", "All On", "mac", "{Mute [TV]}")
                .Place("Home", "Watch TV", "TV", "Power", 10, 10).Place("Home", "Watch TV", "Receiver", "All On", 60, 10).Write();
            TestProgram.Start(folder);
            Press.Handler("findUnusedButtonsToolStripMenuItem_Click");
            Press.Handler("btnFindUnusedButtons_Click");
            // The report opens in a separate ViewResults window, and its txtResults text is read
            // on the UI thread.
            string report = TestProgram.Ui(() => Application.OpenForms.OfType<ViewResults>().Single().Controls.Find("txtResults", true)[0].Text);
            // Lines end in CRLF, and each unused button is indented by three spaces under its
            // device line.
            Assert.Contains("Device: TV\r\n   Spare\r\n", report);
            Assert.Contains("Total unused: 1", report);
        }

        [Fact]
        public void ImportButtonsFromAFileAddsThemToTheChosenDevice()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            string file = Path.Combine(Path.GetTempPath(), "tc-import-" + Guid.NewGuid().ToString("N") + ".txt");
            // The cmd line holds type, name, text and code. The http line holds type, name, text,
            // host, path and query, as the assertions below show.
            File.WriteAllText(file, "cmd,Eject,Eject,echo eject\r\nhttp,Vol Down,Vol -,AVR,/api/volume,step=down\r\n");
            TestProgram.Ui(() =>
            {
                // The import path is a private field. It is set by reflection so the confirm
                // handler reads this file, and the device combo is filled by hand before one item
                // is selected.
                typeof(DeviceConfig).GetField("buttonsImportFilePath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(w, file);
                Press.Field<ComboBox>("cbImportButtonsDevices").Items.Add("Receiver");
                Press.Field<ComboBox>("cbImportButtonsDevices").SelectedItem = "Receiver";
            });
            Assert.Contains("2 buttons imported.", Press.Handler("btnConfirmImportButtonsDevice_Click"));
            Assert.Equal(new[] { "Eject", "Input", "Vol Down", "Vol Up" }, ButtonNames("Receiver"));
            // The path and the query are stored joined by [?].
            Assert.Equal("/api/volume[?]step=down", (string)MasterButton("Receiver", "Vol Down").Element("code"));
            Assert.Equal("AVR", (string)MasterButton("Receiver", "Vol Down").Attribute("remoteHost"));
            Assert.Equal("Vol -", (string)MasterButton("Receiver", "Vol Down").Attribute("text"));
        }

        [Fact]
        public void PropertyManagerRefusesAnExistingNameAndGlobalPropertiesUseIt()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Press.Handler("btnPropertyManager_Click");
            Press.Handler("btnAddButtonProperty_Click");
            Type("txtNewButtonPropertyName", "Zone");
            // The first add of Zone succeeds. The second attempt with the same name is refused and
            // then cancelled.
            Press.Handler("btnAddNewPropertyName_Click");
            Press.Handler("btnAddButtonProperty_Click");
            Type("txtNewButtonPropertyName", "Zone");
            Assert.Equal(new[] { "A property with that name already exists. Please enter a different name." }, Press.Handler("btnAddNewPropertyName_Click"));
            Press.Handler("btnCancelNewPropertyName_Click");
            // Global property names live as property elements under the root's properties element.
            Assert.Contains("Zone", Master().Root.Elements("properties").Elements("property").Select(p => p.Value));
            Press.Handler("btnConfirmButtonProperties_Click");

            Pick(w.lstAllDevices, "TV");
            Pick(w.lstButtons, "Power");
            Press.Handler("globalButtonPropertiesToolStripMenuItem_Click");
            Assert.Contains("Zone", TestProgram.Ui(() => Press.Field<ComboBox>("cbButtonPropertyName").Items.Cast<string>().ToArray()));
            TestProgram.Ui(() => Press.Field<ComboBox>("cbButtonPropertyName").Text = "Zone");
            Type("txtButtonPropertyValue", "upstairs");
            Press.Handler("btnIncludeButtonProperty_Click");
            Press.Handler("btnConfirmSetButtonProperties_Click");
            // A button's property is stored as name[~~]value.
            Assert.Equal("Zone[~~]upstairs", MasterButton("TV", "Power").Element("properties").Value);

            Press.Handler("btnPropertyManager_Click");
            // Removing the name in the property manager after answering Yes takes it out of the
            // global list.
            Pick(Press.Field<ListView>("lstButtonPropertyNames"), "Zone");
            Press.Handler("btnRemoveButtonProperty_Click", answer: DialogResult.Yes);
            Assert.DoesNotContain("Zone", Master().Root.Elements("properties").Elements("property").Select(p => p.Value));
        }
    }
}
