/*
 * Drives the configuration window through its own event handlers and checks the stored XML files
 * after each step, for locations (add, rename, remove, colour, order, duplicate) and activities
 * (add, pick, rename, remove, duplicate, settings, button migration). Each test starts the program
 * from a built configuration folder, opens a location and sometimes an activity through the combo
 * boxes, then fires handlers with Press. Press.Handler returns the messages the program showed, so
 * refusals are asserted by comparing that list with the expected text. The results are then read
 * back from Master() (locations and activity names) and Layouts() (per-location activity layouts).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using static TouchControl.Tests.DeviceTests;

namespace TouchControl.Tests
{
    /// <summary>Locations and activities.</summary>
    public class ActivityTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a fresh instance for each test and disposes it afterwards, so the program
        /// each test started is stopped before the next test starts another.
        /// </summary>
        public void Dispose()
        {
            TestProgram.Stop();
        }

        private static XElement Activity(string location, string name)
        {
            // SingleOrDefault yields null when the layout is gone, which the remove and rename
            // tests rely on; it throws if two layouts share a location and name.
            return Layouts().Descendants("activity").SingleOrDefault(a => (string)a.Attribute("location") == location && (string)a.Attribute("name") == name);
        }

        private static string[] Locations()
        {
            // Locations without an index attribute sort after all indexed ones because of
            // int.MaxValue, and OrderBy is stable, so ties keep document order.
            return Master().Root.Element("locations").Elements("location").OrderBy(l => (int?)l.Attribute("index") ?? int.MaxValue).Select(l => (string)l.Attribute("name")).ToArray();
        }

        private static void Open(DeviceConfig w, string location, string activity)
        {
            // Controls are set through TestProgram.Ui so they are touched on the UI thread.
            TestProgram.Ui(() => w.cbCurrentLocation.SelectedItem = location);
            if (activity != null)
            {
                // Combo items carry markers such as "Music*" or "Radio+", so the match ignores
                // trailing '*' and '+'. First throws if no such activity is listed.
                // DialogResult.Yes is given to Press.Run as the answer to any question the
                // selection raises.
                Press.Run(() => w.cbCurrentActivity.SelectedItem = w.cbCurrentActivity.Items.Cast<string>().First(a => a.TrimEnd('*', '+') == activity), DialogResult.Yes);
            }
        }

        private static string[] Items(ComboBox list)
        {
            // The items are copied into an array on the UI thread, so the caller never reads the
            // live collection from the test thread.
            return TestProgram.Ui(() => list.Items.Cast<string>().ToArray());
        }

        [Fact]
        public void NewLocationRefusesAnExistingNameThenIsListed()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Press.Handler("newLocationToolStripMenuItem_Click");
            Type("txtNewLocation", "Den");
            // "Den" is in the standard configuration, so the first confirm must only show this
            // message.
            Assert.Equal(new[] { "Location name already exists.  Please choose a new name." }, Press.Handler("btnConfirmNewLocation_Click"));
            Type("txtNewLocation", "Kitchen");
            Press.Handler("btnConfirmNewLocation_Click");
            Assert.Contains("Kitchen", Locations());
            Assert.Contains("Kitchen", Items(w.cbCurrentLocation));
        }

        [Fact]
        public void RenameLocationRefusesAnEmptyOrExistingNameAndMovesItsActivities()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Open(w, "Den", null);
            Press.Handler("renameLocationToolStripMenuItem_Click");
            Type("txtNewLocationName", "");
            // The empty name is refused before the duplicate check, which then refuses "Living
            // Room".
            Assert.Equal(new[] { "Please enter a new name for the location." }, Press.Handler("btnConfirmRenameLocation_Click"));
            Type("txtNewLocationName", "Living Room");
            Assert.Equal(new[] { "Location name already exists.  Please choose a new name." }, Press.Handler("btnConfirmRenameLocation_Click"));
            Type("txtNewLocationName", "Basement");
            Press.Handler("btnConfirmRenameLocation_Click");
            // The renamed location keeps its place after Living Room instead of moving to the end
            // of the list.
            Assert.Equal(new[] { "Living Room", "Basement" }, Locations());
            Assert.NotNull(Activity("Basement", "Movie"));
            Assert.Null(Activity("Den", "Movie"));
        }

        [Fact]
        public void RemoveLocationAskedYesRemovesItAndItsActivities()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Open(w, "Den", null);
            List<string> asked = Press.Handler("removeLocationToolStripMenuItem_Click", answer: DialogResult.Yes);
            // Den holds two activities in the standard configuration (Movie and Games), so the
            // question counts 2, and the Yes answer removes both layouts.
            Assert.StartsWith("2 activities still exist in location \"Den\"", asked.Single());
            Assert.Equal(new[] { "Living Room" }, Locations());
            Assert.Empty(Layouts().Descendants("activity").Where(a => (string)a.Attribute("location") == "Den"));
            Assert.DoesNotContain("Den", Items(w.cbCurrentLocation));
        }

        [Fact]
        public void LocationColourIsStored()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Open(w, "Den", null);
            Press.Handler("locationRedMenuItem_Click");
            Assert.Equal("Red", (string)Master().Descendants("location").Single(l => (string)l.Attribute("name") == "Den").Attribute("color"));

            // a custom colour that is not hex is refused with a message
            TestProgram.Ui(() => Press.Field<ToolStripTextBox>("locationCustomTextBox").Text = "GG0000");
            // A single message proves the non-hex text was refused, and the colour check after it
            // shows the earlier "Red" was kept.
            Assert.Single(Press.Handler("locationCustomTextBox_KeyDown", new KeyEventArgs(Keys.Return)));
            Assert.Equal("Red", (string)Master().Descendants("location").Single(l => (string)l.Attribute("name") == "Den").Attribute("color"));
        }

        [Fact]
        public void ArrangeMovesALocationDownAndStoresTheOrder()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Press.Handler("arrangeActivitiesForDeviceToolStripMenuItem_Click");
            TestProgram.Ui(() => Press.Field<ListBox>("lstArrangeLocations").SelectedItem = "Living Room");
            // With Living Room selected, moving it down swaps it with Den, giving the order
            // checked below.
            Press.Handler("btnArrangeLocationDown_Click");
            Press.Handler("btnConfirmArrangeActivities_Click");
            Assert.Equal(new[] { "Den", "Living Room" }, Locations());
            // Activity indexes follow the new location order, so Den's Movie ends up before Living
            // Room's Watch TV.
            Assert.True((int)Activity("Den", "Movie").Attribute("index") < (int)Activity("Living Room", "Watch TV").Attribute("index"));
        }

        [Fact]
        public void NewActivityRefusesAnExistingNameThenIsListed()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Open(w, "Den", null);
            Press.Handler("newConfigurationToolStripMenuItem_Click");
            Type("txtNewActivityName", "Music");
            Assert.Equal(new[] { "Activity name already exists.  Please choose a new name." }, Press.Handler("btnConfirmNewConfig_Click"));
            Type("txtNewActivityName", "Radio");
            Press.Handler("btnConfirmNewConfig_Click");
            Assert.Contains("Radio", Master().Root.Element("activities").Elements("activity").Select(a => (string)a.Attribute("name")));
            // The new activity appears with a '+' marker in the current list, and the main panel
            // is enabled so it can be edited at once.
            Assert.Contains("Radio+", Items(w.cbCurrentActivity));
            Assert.True(TestProgram.Ui(() => Press.Field<Panel>("pnlMain").Enabled));
        }

        [Fact]
        public void PickingAnActivityNotInTheLocationAddsItBlank()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Open(w, "Den", "Music");
            // Picking Music, which Den lacks, creates an empty layout for it there, and the list
            // then shows it with a '*' marker.
            Assert.NotNull(Activity("Den", "Music"));
            Assert.Contains("Music*", Items(w.cbCurrentActivity));
        }

        [Fact]
        public void RenameActivityRefusesAnExistingNameAndRenamesTheLayout()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Open(w, "Living Room", "Music");
            Press.Handler("renameActivityToolStripMenuItem_Click");
            Type("txtRenameActivityName2", "Watch TV");
            Assert.Equal(new[] { "Activity name already exists.  Please choose a new name." }, Press.Handler("btnConfirmRenameActivity_Click"));
            Type("txtRenameActivityName2", "Radio");
            Press.Handler("btnConfirmRenameActivity_Click");
            Assert.NotNull(Activity("Living Room", "Radio"));
            Assert.Null(Activity("Living Room", "Music"));
            // Only the layout's name changes: its single Receiver device stays on it.
            Assert.Equal(new[] { "Receiver" }, Activity("Living Room", "Radio").Elements("device").Select(d => (string)d.Attribute("name")));
        }

        [Fact]
        public void RemoveActivityAskedYesRemovesItsLayout()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Open(w, "Living Room", "Music");
            Assert.StartsWith("Do you wish to remove activity", Press.Handler("removeConfigurationToolStripMenuItem_Click", answer: DialogResult.Yes)[0]);
            Assert.Null(Activity("Living Room", "Music"));
            Assert.NotNull(Activity("Living Room", "Watch TV"));
        }

        [Fact]
        public void DuplicateActivityRefusesAnExistingNameAndCopiesTheLayout()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Open(w, "Living Room", "Watch TV");
            Press.Handler("duplicateActivityToolStripMenuItem_Click");
            // The first confirm keeps the same location and name, so it is refused with a message
            // naming both.
            Assert.Contains("Activity \"Watch TV\" already exists in location \"Living Room\"", string.Join("", Press.Handler("btnConfirmDuplicateActivity_Click")));
            TestProgram.Ui(() => Press.Field<ComboBox>("cbDuplicateActivityLocation").SelectedItem = "Den");
            Type("txtDuplicateActivityName", "Watch TV");
            Press.Handler("btnConfirmDuplicateActivity_Click");
            // The copy is compared by button names in order, so every button must be carried over
            // to Den.
            Assert.Equal(Activity("Living Room", "Watch TV").Descendants("button").Select(b => (string)b.Attribute("name")),
                Activity("Den", "Watch TV").Descendants("button").Select(b => (string)b.Attribute("name")));
            // After duplicating, the copy becomes the current activity.
            Assert.Equal("Watch TV*", TestProgram.Ui(() => (string)w.cbCurrentActivity.SelectedItem));
        }

        [Fact]
        public void DuplicateLocationRefusesAnExistingNameAndCopiesItsActivities()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Open(w, "Den", null);
            Press.Handler("duplicateLocationToolStripMenuItem_Click");
            Assert.Equal(new[] { "Location name already exists.  Please choose a new name." }, Press.Handler("btnConfirmDuplicateLocation_Click"));
            Type("txtDuplicateLocationName", "Attic");
            Press.Handler("btnConfirmDuplicateLocation_Click");
            Assert.Contains("Attic", Locations());
            Assert.NotNull(Activity("Attic", "Movie"));
            Assert.NotNull(Activity("Attic", "Games"));
            Assert.Equal("Attic", TestProgram.Ui(() => (string)w.cbCurrentLocation.SelectedItem));
        }

        [Fact]
        public void ActivitySettingsAreStoredOnTheActivity()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Open(w, "Den", "Games");
            TestProgram.Ui(() => Press.Field<CheckBox>("cbConfigActive").Checked = true);
            Press.Handler("cbConfigActive_Click");
            Assert.Equal("yes", (string)Activity("Den", "Games").Attribute("active"));
            TestProgram.Ui(() => Press.Field<RadioButton>("rbActivityTypePad").Checked = true);
            Assert.Equal("1", (string)Activity("Den", "Games").Attribute("deviceType"));
            // Each box is checked on the UI thread and then its click handler is fired, because
            // setting Checked alone does not reach the click handler.
            foreach (string box in new[] { "cbScaleiPad", "cbConfigSafeArea", "cbActivityShadows", "cbActivityHaptics", "cbMouseKeyboardControl" })
            {
                TestProgram.Ui(() => Press.Field<CheckBox>(box).Checked = true);
                Press.Handler(box + "_Click");
            }
            XElement games = Activity("Den", "Games");
            // The five attributes are joined into one string, so a failure shows all of them
            // together instead of stopping at the first wrong one.
            Assert.Equal("scale=yes safeArea=yes shadows=yes haptics=yes mousekeyboard=yes", string.Join(" ", new[] { "scale", "safeArea", "shadows", "haptics", "mousekeyboard" }.Select(a => a + "=" + (string)games.Attribute(a))));
            TestProgram.Ui(() => Press.Field<CheckBox>("cbZoomWidth").Checked = true);
            Press.Handler("cbZoomWidth_Click");
            // Zooming to width unchecks the iPad scale box, and the scale attribute changes from
            // "yes" to "width".
            Assert.False(TestProgram.Ui(() => Press.Field<CheckBox>("cbScaleiPad").Checked));
            Assert.Equal("width", (string)Activity("Den", "Games").Attribute("scale"));
            TestProgram.Ui(() => Press.Field<RadioButton>("rbActivityTypeWatch").Checked = true);
            // Only the "2^" prefix of the watch device type is checked; the rest of the value is
            // not asserted.
            Assert.StartsWith("2^", (string)Activity("Den", "Games").Attribute("deviceType"));
        }

        [Fact]
        public void MigrateButtonsMovesTheActivityFromOneDeviceToAnother()
        {
            // Two devices each have a Power button with different commands, and only TV's is
            // placed, so the migrated code can be told apart by its text.
            string folder = new ConfigBuilder().Location("Home", 0).Activity("Home", "Watch TV")
                .Device("TV").Device("New TV")
                .Button("TV", "Power", "cmd", "echo old").Button("New TV", "Power", "cmd", "echo new")
                .Place("Home", "Watch TV", "TV", "Power", 10, 10).Write();
            DeviceConfig w = TestProgram.Start(folder);
            Open(w, "Home", "Watch TV");
            Press.Handler("migrateButtonsToolStripMenuItem_Click");
            TestProgram.Ui(() => Press.Field<ComboBox>("cbMigrateButtonsToDevice").SelectedItem = "TV");
            // Choosing TV as both source and target is refused with this message.
            Assert.Equal(new[] { "Please select different devices to migrate from and to." }, Press.Handler("btnConfirmMigrateButtons_Click"));
            TestProgram.Ui(() => Press.Field<ComboBox>("cbMigrateButtonsToDevice").SelectedItem = "New TV");
            Press.Handler("btnConfirmMigrateButtons_Click", answer: DialogResult.Yes);
            Assert.Equal(new[] { "New TV" }, Activity("Home", "Watch TV").Elements("device").Select(d => (string)d.Attribute("name")));
            // After migration the layout holds New TV alone, and its single code is New TV's "echo
            // new".
            Assert.Equal("echo new", Activity("Home", "Watch TV").Descendants("code").Single().Value);
        }
    }
}
