/*
 * Tests that start the program on a freshly written configuration folder, open the layout designer
 * for one activity and drive it with real X server input (xdotool mouse moves, clicks, typing)
 * mixed with direct calls on the UI thread. The results are then checked in
 * TouchControlConfig.xml, TouchControlMasterConfig.xml and the image zip archives. Open must run
 * before Button, Click or Menu, because they read DeviceLayout.instance and its current layout
 * panel. Field and Call reach private members by reflection. AnsweringDialogs lets a handler that
 * shows message boxes finish. Dispose closes the designer and the program and puts back the
 * process-wide web proxy that the constructor replaced.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Ionic.Zip;
using Xunit;

namespace TouchControl.Tests
{
    /// <summary>
    /// The layout designer, driven as a user does: clicks go through the X server
    /// (xdotool), menu items and buttons are pressed on the UI thread, results are read from the
    /// configuration files and image archives.
    /// </summary>
    public class DesignerTests : IDisposable
    {
        /// <summary>
        /// Captured before the constructor runs because WebRequest.DefaultWebProxy is static;
        /// Dispose restores it so later tests in the process don't inherit the loopback proxy.
        /// </summary>
        private readonly IWebProxy proxy = WebRequest.DefaultWebProxy;

        /// <summary>
        /// Opening the designer fetches the vendor's help index; it goes to a closed loopback port.
        /// </summary>
        public DesignerTests()
        {
            // The proxy points at a loopback port from TestProgram.FreePort, so the help-index
            // request never leaves the machine.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + TestProgram.FreePort() + "/");
        }

        public void Dispose()
        {
            // The designer is closed before the proxy is restored, since closing still runs the
            // program's own handlers.
            Close();
            WebRequest.DefaultWebProxy = proxy;
        }

        /// <summary>Closes the designer, answering No to its questions, then the program.</summary>
        internal static void Close()
        {
            // Failures while closing are swallowed so that a test which already failed, or left
            // the window in an odd state, still reaches TestProgram.Stop.
            try
            {
                AnsweringDialogs(() =>
                {
                    // The same handler opens the designer (Open uses it that way), so it is called
                    // only while the designer shows; any question it asks is answered No by
                    // AnsweringDialogs.
                    if (TestProgram.Window.designerVisible)
                    {
                        TestProgram.Window.btnDesignLayout_Click(null, null);
                    }
                });
            }
            catch (Exception) { }
            TestProgram.Stop();
        }

        [Fact]
        public void ColourAndTextSizeSetOnTwoCtrlClickedButtonsAreSavedWithTheLayoutImageAndLoadBack()
        {
            string folder = ConfigBuilder.Standard();
            DeviceConfig w = TestProgram.Start(folder);
            DeviceLayout d = Open(w, "Living Room", "Watch TV");

            Click(Button(d, "Guide"), ctrl: true);
            Click(Button(d, "Mute"), ctrl: true);
            // Both Ctrl-clicks must have joined the shared static selection before the menu is
            // used, otherwise the menu would act on one button only.
            Assert.Equal(2, TestProgram.Ui(() => DeviceLayout.multiSelButtons.Count));
            // A right click on one button of the selection opens the button menu; the items chosen
            // then apply to every selected button.
            Click(Button(d, "Guide"), button: 3);
            Menu(d, "redBackgroundMenuItem");
            Click(Button(d, "Guide"), button: 3);
            Menu(d, "setLargeTextToolStripMenuItem1");
            Click(w.btnSaveLayout);

            foreach (string name in new[] { "Guide", "Mute" })
            {
                XElement b = Placed(folder, "Watch TV", name);
                Assert.Equal("Red", (string)b.Attribute("buttonPack"));
                Assert.Equal("large", (string)b.Attribute("textSize"));
            }
            // Status was not in the selection, so its text size stays at its saved value, medium.
            Assert.Equal("medium", (string)Placed(folder, "Watch TV", "Status").Attribute("textSize"));
            // Saving also writes the layout picture, named
            // touchcontrol_remote_<location>^<activity>@2x.jpg, into the iPhone layouts archive.
            Assert.Contains("layouts/touchcontrol_remote_Living Room^Watch TV@2x.jpg", Entries(folder, "touchcontrol_remote_layouts_iphone"));

            // Closing and reopening the designer rebuilds the buttons from the saved file, so the
            // last assert checks the round trip rather than the in-memory state.
            TestProgram.Ui(() => w.btnDesignLayout_Click(null, null));
            d = Open(w, "Living Room", "Watch TV");
            Assert.Equal("Red large", TestProgram.Ui(() => Button(d, "Mute").ButtonPack + " " + Button(d, "Mute").TextSize));
        }

        [Fact]
        public void AnInvalidCustomColourTypedForTwoCtrlClickedButtonsIsRefusedWithAMessage()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            DeviceLayout d = Open(w, "Living Room", "Watch TV");

            Click(Button(d, "Guide"), ctrl: true);
            Click(Button(d, "Mute"), ctrl: true);
            // The right click lands 10,10 pixels into Guide, computed on the UI thread because
            // PointToScreen needs the control's handle.
            Point guide = TestProgram.Ui(() => Button(d, "Guide").PointToScreen(new Point(10, 10)));
            Xdo("mousemove " + guide.X + " " + guide.Y + " click 3");
            Thread.Sleep(500);
            TextBox box = TestProgram.Ui(() =>
            {
                // The three submenus are opened in order, each inside the drop-down of the one
                // before, so the custom colour box is shown and focusable.
                foreach (string item in new[] { "imageToolStripMenuItem", "setBackgroundColorMenuItem", "customBackgroundMenuItem" })
                {
                    ((ToolStripMenuItem)Field(d, item)).Select();
                    ((ToolStripMenuItem)Field(d, item)).ShowDropDown();
                }
                return ((ToolStripTextBox)Field(d, "txtCustomBackgroundColor")).TextBox;
            });
            // The pause lets the X server map the drop-down before the mouse clicks into the text
            // box.
            Thread.Sleep(500);
            Click(box);
            // G is not a hex digit, so GG0000 cannot be read as a colour.
            Xdo("type GG0000");
            Xdo("key Return");
            Thread.Sleep(800);

            // An empty ButtonPack on both buttons means neither got a colour.
            Assert.Equal(new[] { "", "" }, TestProgram.Ui(() => new[] { Button(d, "Guide").ButtonPack, Button(d, "Mute").ButtonPack }));
            Assert.Contains("MessageBoxForm", TestProgram.Ui(() => Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name).ToArray()));
        }

        [Fact]
        public void CtrlClickTogglesAButtonInTheSelectionAndAPlainClickEndsIt()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            DeviceLayout d = Open(w, "Living Room", "Watch TV");

            // Guide is Ctrl-clicked twice, so the second click removes it again and only Mute
            // stays selected.
            Click(Button(d, "Guide"), ctrl: true);
            Click(Button(d, "Mute"), ctrl: true);
            Click(Button(d, "Guide"), ctrl: true);
            Assert.Equal(new[] { "Mute" }, TestProgram.Ui(() => DeviceLayout.multiSelButtons.Cast<ImageButton>().Select(b => b.ButtonName).ToArray()));

            // A plain click ends the multi-selection and makes the clicked button the current one.
            Click(Button(d, "Status"));
            Assert.Equal(0, TestProgram.Ui(() => DeviceLayout.multiSelButtons.Count));
            Assert.Equal("Status", TestProgram.Ui(() => d.currentButton.ButtonName));
        }

        [Fact]
        public void CtrlDropThenClickPlacesTheButtonWithTheClickedButtonsLook()
        {
            string folder = Designed();
            DeviceConfig w = TestProgram.Start(folder);
            DeviceLayout d = Open(w, "Den", "Games");

            TestProgram.Ui(() =>
            {
                // Selecting TV and pumping messages lets lstButtons fill with TV's buttons before
                // Guide is looked up in it.
                w.lstDevices.Items.Cast<ListViewItem>().First(i => i.Text == "TV").Selected = true;
                Application.DoEvents();
                ListViewItem guide = w.lstButtons.Items.Cast<ListViewItem>().First(i => i.Text == "Guide");
                Point p = d.currentDeviceLayout.PointToScreen(new Point(40, 200));
                // The drop is delivered by calling the private handler with a DataObject wrapping
                // the list item. A key state of 8 is the Ctrl key in WinForms drag events, which
                // turns the drop into a cloned placement.
                Call(d, "layoutPanel_DragDrop", d.currentDeviceLayout, new DragEventArgs(new DataObject(guide), 8, p.X, p.Y, DragDropEffects.All, DragDropEffects.All));
            });
            // After a Ctrl drop the designer waits for a click on an existing button whose look
            // the new one takes.
            Assert.True(TestProgram.Ui(() => d.choosingClonedButton));
            Click(Button(d, "Power"));
            TestProgram.Ui(() => w.btnSaveLayout.PerformClick());

            XElement b = Placed(folder, "Games", "Guide");
            // The layout is shown scaled to the screen; a size goes through the scale and back,
            // so it may come out a pixel off.
            Assert.InRange((int)b.Attribute("width"), 199, 201);
            Assert.InRange((int)b.Attribute("height"), 59, 61);
            // Guide took Power's size (200x60) and image, not its own defaults.
            Assert.Equal("Blue/ok.png", (string)b.Attribute("buttonFile"));
            Assert.False(TestProgram.Ui(() => d.choosingClonedButton));
        }

        [Fact]
        public void SavingAGroupTemplateStoresTheGroupAndItsThumbnail()
        {
            string folder = Designed();
            DeviceConfig w = TestProgram.Start(folder);
            DeviceLayout d = Open(w, "Den", "Movie");

            Click(Button(d, "Pad"), button: 3);
            Menu(d, "saveGroupToolStripMenuItem");
            // The confirm handler shows a message box, so it runs under AnsweringDialogs, which
            // also collects the box's text for the assert below.
            List<string> said = AnsweringDialogs(() =>
            {
                w.cbTemplateName.Text = "Arrows";
                ((Button)Field(w, "btnConfirmTemplateName")).PerformClick();
            });
            TestProgram.Ui(() => w.btnSaveLayout.PerformClick());

            Assert.Contains("Group template saved.", said);

            XElement master = XDocument.Load(Path.Combine(folder, "TouchControlMasterConfig.xml")).Root;
            Assert.Contains("Arrows", master.Descendants("group").Select(g => (string)g.Attribute("name")));
            // The group's thumbnail goes into the saved button images archive under
            // buttons/touchcontrol_button_<template>.jpg.
            Assert.Contains("buttons/touchcontrol_button_Arrows.jpg", Entries(folder, "touchcontrol_saved_button_images"));
        }

        [Fact]
        public void SavingAGroupTemplateReplacesEachGroupLinkedToItOnce()
        {
            string folder = Designed();
            string config = Path.Combine(folder, "TouchControlConfig.xml");
            string linked = "<button name=\"{0}\" type=\"group\" template=\"Arrows!\" top=\"{1}\" left=\"20\" width=\"240\" height=\"120\" index=\"{1}\"/>";
            // Two group buttons, North and South, are inserted before Power's element in the
            // config; both are linked to the template through template="Arrows!".
            File.WriteAllText(config, File.ReadAllText(config).Replace("<button name=\"Power\"", string.Format(linked, "North", 100) + string.Format(linked, "South", 240) + "<button name=\"Power\""));
            DeviceConfig w = TestProgram.Start(folder);
            DeviceLayout d = Open(w, "Den", "Movie");

            Click(Button(d, "Pad"), button: 3);
            Menu(d, "saveGroupToolStripMenuItem");
            List<string> said = AnsweringDialogs(() =>
            {
                w.cbTemplateName.Text = "Arrows";
                ((Button)Field(w, "btnConfirmTemplateName")).PerformClick();
            });

            Assert.Contains("Group template saved.", said);
            // Exactly North and South must carry the link afterwards, so a linked group that was
            // dropped or written twice fails the check.
            Assert.Equal(new[] { "North", "South" }, XDocument.Load(config).Root.Descendants("button")
                .Where(b => (string)b.Attribute("template") == "Arrows!").Select(b => (string)b.Attribute("name")).OrderBy(n => n));
        }

        [Fact]
        public void ADeviceButtonsTextFontGivingOnlyASizeSetsTheSizeOfItsText()
        {
            string folder = ConfigBuilder.Standard();
            string master = Path.Combine(folder, "TouchControlMasterConfig.xml");
            // The properties element is added right after Guide's code in the master config,
            // giving a TextFont entry with only a size part.
            File.WriteAllText(master, File.ReadAllText(master).Replace("<code>guide</code>", "<code>guide</code><properties>TextFont[~~]^large</properties>"));
            DeviceConfig w = TestProgram.Start(folder);
            DeviceLayout d = Open(w, "Living Room", "Watch TV");

            Assert.Equal("large", TestProgram.Ui(() => Button(d, "Guide").TextSize));
        }

        [Fact]
        public void BackgroundVariableTypedInThePanelMenuIsStoredWithTheBackground()
        {
            string folder = ConfigBuilder.Standard();
            string config = Path.Combine(folder, "TouchControlConfig.xml");
            // The Movie activity is given a background file; the archive written below supplies
            // that file.
            File.WriteAllText(config, File.ReadAllText(config).Replace("background=\"\" >", "background=\"bg.png\" >"));
            // A background the size of an iPhone layout.
            using (Bitmap bg = new Bitmap(375, 667))
            using (MemoryStream png = new MemoryStream())
            using (ZipFile zip = new ZipFile())
            {
                bg.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                zip.AddEntry("backgrounds/bg.png", png.ToArray());
                zip.Save(Path.Combine(folder, "images", "backgrounds.zip"));
            }
            DeviceConfig w = TestProgram.Start(folder);
            DeviceLayout d = Open(w, "Den", "Movie");

            // The point 300,500 lies inside the 375x667 background and away from the placed Pad
            // group, so the right click opens the activity's own menu.
            Point empty = TestProgram.Ui(() => d.currentDeviceLayout.PointToScreen(new Point(300, 500)));
            Xdo("mousemove " + empty.X + " " + empty.Y + " click 3");
            Thread.Sleep(500);
            TextBox box = TestProgram.Ui(() =>
            {
                ToolStripMenuItem variable = (ToolStripMenuItem)d.currentDeviceLayout.activityContextStrip.Items["backgroundVariableMenuItem"];
                variable.Select();
                variable.ShowDropDown();
                // The variable submenu's first item is a text box; its inner TextBox is returned
                // so the X server can click into it.
                return ((ToolStripTextBox)variable.DropDownItems[0]).TextBox;
            });
            Thread.Sleep(500);
            Click(box);
            Xdo("type bgvar");
            Xdo("key Return");
            Thread.Sleep(800);

            // The background attribute stores the file name and the typed variable joined by a
            // colon.
            Assert.Equal("bg.png:bgvar", (string)XDocument.Load(config).Root.Descendants("activity").First(a => (string)a.Attribute("name") == "Movie").Attribute("background"));
        }

        [Fact]
        public void GenerateLayoutImagesWritesEachActivityIntoItsArchive()
        {
            string folder = Designed();
            DeviceConfig w = TestProgram.Start(folder);
            // The window is moved to the top-left corner because the layout images are taken from
            // the screen.
            TestProgram.Ui(() => w.Location = Point.Empty);

            List<string> said = AnsweringDialogs(() => ((ToolStripMenuItem)Field(w, "generateTouchFLowImagesToolStripMenuItem")).PerformClick());

            Assert.Contains("2 layout images generated.", said);
            // The active activity, Movie, goes to the iPhone layouts archive; the inactive Games
            // goes to the hidden layouts archive.
            Assert.Equal(new[] { "layouts/touchcontrol_remote_Den^Movie@2x.jpg" }, Entries(folder, "touchcontrol_remote_layouts_iphone"));
            Assert.Equal(new[] { "layouts/touchcontrol_remote_Den^Games@2x.jpg" }, Entries(folder, "touchcontrol_hidden_layouts"));
        }

        [Fact]
        public void TestButtonSendsTheButtonsCommandToItsDevice()
        {
            using (LoopbackTcp eventServer = new LoopbackTcp())
            {
                // The event server host is given the port of a local TCP listener, so the command
                // sent by Test can be read back.
                DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard(eventPort: eventServer.Port));
                DeviceLayout d = Open(w, "Living Room", "Watch TV");

                Click(Button(d, "Guide"), button: 3);
                Menu(d, "testToolStripMenuItem");

                // WaitFor returns what the listener received, which must contain Guide's command
                // code.
                Assert.Contains("guide", eventServer.WaitFor("guide"));
            }
        }

        /// <summary>
        /// Den has Movie (active) and Games (inactive). Power carries an image and a size of its
        /// own; Pad is a group holding Up.
        /// </summary>
        private static string Designed()
        {
            // The chain writes one location, two activities, an event server EG and four TV
            // buttons. Pad is placed 240x120 in Movie, and Power is placed 200x60 with the Blue
            // pack and Blue/ok.png in Games.
            string folder = new ConfigBuilder()
                .Location("Den", 0)
                .Activity("Den", "Movie", true, 0).Activity("Den", "Games", false, 1)
                .Server("event", "EG", "127.0.0.1", 1)
                .Device("TV")
                .Button("TV", "Power", "et", "power", "Power", "EG")
                .Button("TV", "Guide", "et", "guide", "Guide", "EG")
                .Button("TV", "Pad", "group", "", "Pad")
                .Button("TV", "Up", "et", "up", "Up", "EG")
                .Place("Den", "Movie", "TV", "Pad", 20, 20, 240, 120)
                .Place("Den", "Movie", "TV", "Up", 10, 10)
                .Place("Den", "Games", "TV", "Power", 20, 20, 200, 60, "Blue", "Blue/ok.png")
                .Write();
            // Writes the Blue/ok.png image that Power's placement names.
            ConfigBuilder.ImageZip(folder, "Blue", "ok.png");
            string config = Path.Combine(folder, "TouchControlConfig.xml");
            // Up is made a member of Pad by adding group="TV^Pad" to its placed element.
            File.WriteAllText(config, File.ReadAllText(config).Replace("<button name=\"Up\"", "<button group=\"TV^Pad\" name=\"Up\""));
            return folder;
        }

        /// <summary>Picks the activity in the main window and opens the docked designer.</summary>
        internal static DeviceLayout Open(DeviceConfig w, string location, string activity)
        {
            TestProgram.Ui(() => w.cbCurrentLocation.SelectedItem = location);
            // Activity names in the list may end in '*' or '+', so the match trims those marks
            // first.
            TestProgram.Ui(() => w.cbCurrentActivity.SelectedItem = w.cbCurrentActivity.Items.Cast<string>().First(s => s.TrimEnd('*', '+') == activity));
            // Each new window opens further down the screen; the layout picture is taken from
            // the screen, so the whole layout must be on it.
            TestProgram.Ui(() => w.Location = Point.Empty);
            TestProgram.Ui(() => w.btnDesignLayout_Click(null, null));
            // The window widens to show the designer; the X server maps it after the handler.
            TestProgram.WaitFor(() => TestProgram.Ui(() => DeviceLayout.instance.Width > 300 && w.Width > DeviceLayout.instance.Right));
            // The extra pause covers the X server mapping the window after the handler returned.
            Thread.Sleep(500);
            return DeviceLayout.instance;
        }

        private static ImageButton Button(DeviceLayout d, string name)
        {
            // First throws if the current layout panel has no ImageButton with that ButtonName.
            return TestProgram.Ui(() => d.currentDeviceLayout.Controls.OfType<ImageButton>().First(b => b.ButtonName == name));
        }

        /// <summary>A mouse click at the middle of the control, through the X server.</summary>
        internal static void Click(Control c, int button = 1, bool ctrl = false)
        {
            // The middle of the control is turned into screen coordinates on the UI thread;
            // xdotool needs absolute positions.
            Point p = TestProgram.Ui(() => c.PointToScreen(new Point(c.Width / 2, c.Height / 2)));
            // With ctrl set this builds one xdotool chain such as "mousemove 512 300 keydown ctrl
            // click 1 keyup ctrl", so Ctrl is held only for that click.
            Xdo("mousemove " + p.X + " " + p.Y + (ctrl ? " keydown ctrl" : "") + " click " + button + (ctrl ? " keyup ctrl" : ""));
            Thread.Sleep(400);
            // After the pause, DoEvents runs on the UI thread so the click's messages are handled
            // before the test reads any state.
            TestProgram.Ui(() => Application.DoEvents());
        }

        internal static void Xdo(string args)
        {
            // xdotool runs directly without a shell, and each call waits for it to exit so that
            // commands stay in order.
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
            {
                p.WaitForExit();
            }
        }

        /// <summary>Presses an item of the button menu opened before.</summary>
        private static void Menu(DeviceLayout d, string item)
        {
            TestProgram.Ui(() =>
            {
                ((ToolStripMenuItem)Field(d, item)).PerformClick();
                ((ContextMenuStrip)Field(d, "buttonContextMenu")).Close();
            });
        }

        internal static object Field(object o, string name)
        {
            // Public and non-public instance fields are searched; an unknown name gives a null
            // FieldInfo and a NullReferenceException.
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        internal static void Call(object o, string name, params object[] args)
        {
            // Only non-public instance methods are found, and the arguments must match the
            // handler's parameters in order.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        /// <summary>
        /// Runs action on the UI thread and answers No to (or closes) every message box it opens;
        /// returns their texts.
        /// </summary>
        internal static List<string> AnsweringDialogs(Action action)
        {
            List<string> said = new List<string>();
            // The action runs on a pool thread that blocks inside TestProgram.Ui. A modal box runs
            // its own message loop, so the calls this loop makes into the UI thread still run
            // while the box is open.
            Task run = Task.Run(() => TestProgram.Ui(action));
            while (!run.Wait(200))
            {
                TestProgram.Ui(() =>
                {
                    // Setting DialogResult on a modal form closes it with No, letting the blocked
                    // handler carry on.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        said.Add((string)Field(f, "msgbox_text"));
                        f.DialogResult = DialogResult.No;
                    }
                });
            }
            // Texts are in the order the boxes were seen; a box that opens after the action
            // returned is not answered.
            return said;
        }

        /// <summary>The button of the activity as saved in TouchControlConfig.xml.</summary>
        internal static XElement Placed(string folder, string activity, string name)
        {
            // Takes the first activity with that name and the first button of that name inside it;
            // First throws if either is missing.
            return XDocument.Load(Path.Combine(folder, "TouchControlConfig.xml")).Root.Descendants("activity")
                .First(a => (string)a.Attribute("name") == activity).Descendants("button").First(b => (string)b.Attribute("name") == name);
        }

        private static string[] Entries(string folder, string zip)
        {
            using (ZipFile z = ZipFile.Read(Path.Combine(folder, "images", zip + ".zip")))
            {
                // Entry names come in archive order, and the tests compare whole arrays, so both
                // order and count matter.
                return z.Entries.Select(e => e.FileName).ToArray();
            }
        }
    }
}
