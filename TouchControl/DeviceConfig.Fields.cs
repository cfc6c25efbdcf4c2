using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using TouchControl.Properties;

namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
        #region Shared state of the editors

        /// <summary>
        /// Flags for SetThreadExecutionState (Win32 values). SYSTEM_REQUIRED keeps the machine
        /// awake, AWAYMODE_REQUIRED lets it enter away mode instead of sleep, and CONTINUOUS keeps
        /// the request in force until another CONTINUOUS call replaces it.
        /// </summary>
        [Flags]
        internal enum EXECUTION_STATE : uint
        {
            ES_SYSTEM_REQUIRED = 0x00000001,
            ES_AWAYMODE_REQUIRED = 0x00000040,
            ES_CONTINUOUS = 0x80000000
        }

        /// <summary>
        /// Values of addAllButtonsMode. 0 adds or updates one button, 1 adds all buttons from the
        /// upper-left corner, and 2 adds them at a point the user picks in the designer.
        /// </summary>
        internal enum AddAllButtonsModes
        {
            udAddAllButtonsModeCustomDS = 2
        }

        /// <summary>
        /// Marks a beta build in the licence dialog's title.
        /// </summary>
        internal const bool BETA = false;

        /// <summary>
        /// Theme colours: Light is the panel background, Dark the background of list rows (drawn
        /// with white text) and Blue the background of a selected row.
        /// </summary>
        internal static readonly Color TouchControlLight = Color.FromArgb(183, 182, 156);
        internal static readonly Color TouchControlDark = Color.FromArgb(35, 35, 30);
        internal static readonly Color TouchControlBlue = Color.FromArgb(51, 102, 153);

        /// <summary>
        /// Webdings glyphs of the macro lists' second column. yesIr marks an IR item that carries
        /// the "^^" flag (a check mark), noIr an IR item without it (a cross), and naIr an item the
        /// flag does not apply to (nothing drawn).
        /// </summary>
        internal const string yesIr = "a";
        internal const string noIr = "r";
        internal const string naIr = "";

        /// <summary>
        /// Repeat intervals are stored with "." as the decimal separator whatever the culture.
        /// </summary>
        private IFormatProvider decimalProvider = CultureInfo.InvariantCulture;

        /// <summary>
        /// Base URL of the Global Caché IR database API, ending in "/".
        /// </summary>
        internal static string GCIRDBBaseUrl
        {
            get { return Settings.Default.GCIRDBBaseUrl; }
        }

        /// <summary>
        /// The start-up latch of a hidden start: true keeps the window hidden until the tray's
        /// restore clears it. Main sets it through IsVisible, which is its inverse.
        /// </summary>
        private bool isVisible = false;

        /// <summary>
        /// False starts the window hidden, with only the tray icon showing (-service, -mintray,
        /// -min, -r, -rm).
        /// </summary>
        public bool IsVisible
        {
            get { return !isVisible; }
            set { isVisible = !value; }
        }

        /// <summary>
        /// False for -nolisten: the HTTP server is not started by itself.
        /// </summary>
        internal bool shouldStartListener = true;

        /// <summary>
        /// "Location - Activity" of a PC remote to open at start, or null.
        /// </summary>
        internal string loadRemote = null;

        /// <summary>
        /// Set when the configuration changed, so the XML is reloaded before the next client asks
        /// for its configuration. The file watchers write it from their own threads.
        /// </summary>
        internal volatile bool generateNewConfig = false;

        /// <summary>
        /// The designer's copy and paste buffer: one string[] per copied button.
        /// </summary>
        internal ArrayList copyButtons = new ArrayList();

        /// <summary>
        /// The z-order index of the button being edited, restored after the edit; -1 for none.
        /// </summary>
        internal int currentControlButtonIndex = -1;

        private int currentControlGroupIndex = -1;

        /// <summary>
        /// The device and button whose command editor is open; "" when the editors use the list
        /// selection.
        /// </summary>
        private string currentConfigureDevice = "";
        private string currentConfigureButton = "";

        /// <summary>
        /// One stash for the pre, post and feedback script of whichever editor unticked its box.
        /// </summary>
        private string savePreScript = "";
        private string savePostScript = "";
        private string saveFeedbackScript = "";

        /// <summary>
        /// Nested macro edits: each entry is device, button and the selected row of the macro.
        /// </summary>
        private Stack<List<string>> savedMacroEdit = new Stack<List<string>>();

        /// <summary>
        /// Values captured when "Edit button" opens, used when the edit is confirmed.
        /// </summary>
        private string oldButtonType = "";
        private string oldButtonName = "";
        private string oldButtonLinkActivity = "";
        private string oldButtonNameSlideSpin = "";
        private string currentButtonType = "";

        /// <summary>
        /// The button properties before pnlSetButtonProperties changed them.
        /// </summary>
        private string oldbuttonprops = "";

        /// <summary>
        /// The type-ahead search over lstAllDevices and the last key typed into it.
        /// </summary>
        private string allDevicesSearchString = "";
        private string lastDeviceSearchKey = "";

        /// <summary>
        /// A device picked in lstAllDevices shows its buttons; cleared while a type-ahead search
        /// rebuilds the list.
        /// </summary>
        private bool shouldMoveFocusToButtons = true;

        /// <summary>
        /// The previous location and activity, put back when "save layout?" is cancelled.
        /// </summary>
        private string lastLocation = "";
        private string lastActivity = "";

        private bool shouldReopenDesigner = true;

        /// <summary>
        /// The pack shown in the image picker, so it is not rebuilt for the same pack.
        /// </summary>
        private string lastPack = "";

        /// <summary>
        /// The window size with the designer closed, taken at start-up.
        /// </summary>
        private int defaultWidth = 0;
        private int defaultHeight = 0;

        /// <summary>
        /// The data folder when the settings were loaded; a different one on save moves the data.
        /// </summary>
        private string oldConfigFilePath = "";

        /// <summary>
        /// The IRCommand2 plug-in is installed.
        /// </summary>
        private bool irc2Found = false;

        /// <summary>
        /// Cleared once the USB-UIRT "driver missing" error has been shown.
        /// </summary>
        private bool shouldCheckForUsbUirt = true;

        /// <summary>
        /// The status bar text before a request, restored afterwards.
        /// </summary>
        private string currentStatusLabelText = "";

        /// <summary>
        /// Report lines of a GC IR database import, shown in ViewResults.
        /// </summary>
        private string duplicateGCIRDBButtons = "";
        private string normalizedGCIRDBButtons = "";

        private string lastCommandTerminator = "";

        /// <summary>
        /// The iRTrans command before learning started.
        /// </summary>
        private string saveTransCommand = "";

        private string buttonsImportFilePath = "";

        private string currentSelectedScriptFile = "";

        private string previousWebRemotePassword = "";

        /// <summary>
        /// The temporary file the external script editor works on.
        /// </summary>
        private string tempScriptFilePath = "";

        /// <summary>
        /// The node.js helper's PID file; startNodeJs puts the script's folder in front of it.
        /// </summary>
        private string nodePidFile = nodeJsPidFile;

        /// <summary>
        /// Files chosen in "Import Icons", added to buttonicons.zip on confirm.
        /// </summary>
        private string[] importIconFiles = new string[0];

        /// <summary>
        /// The panel that opened the Interface Manager (pnlSettings or a command editor); it is
        /// disabled while the manager is open.
        /// </summary>
        private Control interfaceManagerOpener = null;

        /// <summary>
        /// Column sorters of lstButtons, lstDevices, lstAllDevices, lstAvailableMacroDevices and
        /// lstAvailableMacroButtons.
        /// </summary>
        private ListSorter buttonListSorter = new ListSorter();
        private ListSorter activityDevicesListSorter = new ListSorter();
        private ListSorter allDevicesListSorter = new ListSorter();
        private ListSorter availableMacroDevicesListSorter = new ListSorter();
        private ListSorter availableMacroButtonsListSorter = new ListSorter();

        private InternalScriptCatalogue internalScript = new InternalScriptCatalogue();

        /// <summary>
        /// Sorts ListView rows on the text of one column, ignoring case, ascending or descending.
        /// It starts ascending on the first column, as a list with a sorter is sorted as rows are
        /// added.
        /// </summary>
        internal class ListSorter : IComparer
        {
            internal int SortColumn = 0;
            internal SortOrder Order = SortOrder.Ascending;

            public int Compare(object x, object y)
            {
                int result = CaseInsensitiveComparer.Default.Compare(columnText((ListViewItem)x), columnText((ListViewItem)y));
                return (Order == SortOrder.Ascending) ? result : -result;
            }

            private string columnText(ListViewItem item)
            {
                return (SortColumn < item.SubItems.Count) ? item.SubItems[SortColumn].Text : "";
            }
        }

        /// <summary>
        /// The internal scripts the master configuration names with jsSource internal="true", and
        /// which of them are included. Names seen once stay listed for the session, so a script
        /// that was excluded can be included again.
        /// </summary>
        internal class InternalScriptCatalogue
        {
            private ArrayList names = new ArrayList();
            private ArrayList included = new ArrayList();

            internal ArrayList getAllScriptNames()
            {
                if (DeviceConfig.instance != null && DeviceConfig.instance.xmlParser != null)
                {
                    foreach (string name in DeviceConfig.instance.xmlParser.XmlGetCustomScriptInternal())
                    {
                        if (!names.Contains(name))
                        {
                            names.Add(name);
                            included.Add(name);
                        }
                    }
                }
                return new ArrayList(names);
            }

            internal void excludeAllScripts()
            {
                included.Clear();
            }

            internal void includeScriptWithName(string name)
            {
                if (!names.Contains(name))
                {
                    names.Add(name);
                }
                if (!included.Contains(name))
                {
                    included.Add(name);
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The data folder with a trailing backslash: Settings.ConfigDataPath, or
        /// Documents\TouchControl\ when that is empty (the rule of XmlParser.backupConfigFile).
        /// </summary>
        private string getAppDataPath()
        {
            string appDataPath = Settings.Default.ConfigDataPath;
            if (appDataPath == null || appDataPath == "")
            {
                string windowsDocuments = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                appDataPath = windowsDocuments + (windowsDocuments.EndsWith("\\") ? "" : "\\") + "TouchControl\\";
            }
            else if (!appDataPath.EndsWith("\\"))
            {
                appDataPath = appDataPath + "\\";
            }
            return appDataPath;
        }

        /// <summary>
        /// Creates the data folder and the subfolders the program writes to, and the background
        /// and icon archives as empty archives where they are missing.
        /// </summary>
        private void createSubDirectories(string root)
        {
            if (!root.EndsWith("\\"))
            {
                root = root + "\\";
            }
            foreach (string folder in new string[] { "", "backup", "images", "script", "html", "export", "export\\temp", "temp" })
            {
                Directory.CreateDirectory(root + folder);
            }
            foreach (string archive in new string[] { "images\\backgrounds.zip", "images\\buttonicons.zip" })
            {
                if (!File.Exists(root + archive))
                {
                    using (ZipFile zip = new ZipFile())
                    {
                        zip.Save(root + archive);
                    }
                }
            }
        }

        /// <summary>
        /// Under Mono, Enter in a menu's text box closes the menu as an item click instead of
        /// raising KeyDown; the text box's KeyDown is then given the Enter once the menu has closed.
        /// </summary>
        private void applyEnterWhenMenuCloses(ToolStripMenuItem menu, KeyEventHandler keyDown)
        {
            menu.DropDown.Closed += (s, e) => { if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked) BeginInvoke((MethodInvoker)(() => keyDown(s, new KeyEventArgs(Keys.Return)))); };
        }

        /// <summary>
        /// Fills a list with the interface hosts, one group per type, with the default host of
        /// each type checked. Columns: type, name, address, LAN port, WAN port. A GC address is
        /// shown without its "itach:" or "gc100:" prefix, which goes into the Tag instead (the
        /// Tag of any other row is its type), and 0.0.0.0 is shown as "Local device".
        /// </summary>
        internal void loadIPServersAndDevicesList(ListView list)
        {
            list.BeginUpdate();
            try
            {
                list.Items.Clear();
                foreach (string[] server in xmlParser.XmlGetIPServersAndDevices())
                {
                    string type = server[0].ToLower();
                    ListViewGroup group = list.Groups[type] ?? list.Groups.Add(type, type);
                    string address = server[2];
                    string tag = type;
                    if (type == "gc")
                    {
                        tag = address.StartsWith("gc100:") ? "gc100" : "itach";
                        if (address.StartsWith("gc100:") || address.StartsWith("itach:"))
                        {
                            address = address.Substring(address.IndexOf(":") + 1);
                        }
                    }
                    if (address == "0.0.0.0")
                    {
                        address = "Local device";
                    }
                    ListViewItem item = new ListViewItem(new string[] { server[0], server[1], address, server[3], server[4] }, group);
                    item.Tag = tag;
                    item.Checked = (server[5] == "true");
                    list.Items.Add(item);
                }
            }
            finally
            {
                list.EndUpdate();
            }
        }

        /// <summary>
        /// MultiPeer session IDs may not be digits only.
        /// </summary>
        private bool IsDigitsOnly(string str)
        {
            foreach (char c in str)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// MultiPeer session IDs may only hold lower-case letters, digits and hyphens.
        /// </summary>
        private bool IsLowerCaseAlphaOrNumericOrHyphenOnly(string str)
        {
            foreach (char c in str)
            {
                if (!((c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-'))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Blinks the label of the learning that is running.
        /// </summary>
        private void blinkTimer_Tick(object sender, EventArgs e)
        {
            lblTransLearning.Visible = transLearning ? !lblTransLearning.Visible : true;
            lblGCLearning.Visible = gcLearning ? !lblGCLearning.Visible : true;
        }

        /// <summary>
        /// A background thumbnail (or its caption) was clicked: the activity takes that background,
        /// or none for the "[no background]" entry, and the layout is marked unsaved. The picker
        /// is then closed as by its cancel button.
        /// </summary>
        private void backgroundThumb_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Control clicked = (Control)sender;
                // A caption stands for the thumbnail beside it.
                if (clicked is Label && clicked.Parent != null)
                {
                    foreach (Control c in clicked.Parent.Controls)
                    {
                        if (c is PictureBox)
                        {
                            clicked = c;
                            break;
                        }
                    }
                }
                string background = (string)clicked.Tag;
                DeviceLayoutPanel layout = deviceLayout.currentDeviceLayout;
                if (layout.BackgroundImage != null)
                {
                    layout.BackgroundImage.Dispose();
                    layout.BackgroundImage = null;
                }
                layout.BackgroundImageName = background;
                if (background != "")
                {
                    layout.BackgroundImage = deviceLayout.GetImageFromZip("backgrounds", background);
                    if (layout.BackgroundImage != null)
                    {
                        layout.BackgroundImageLayout = ImageLayout.Stretch;
                        layout.Size = layout.BackgroundImage.Size;
                        btnSwitchLayoutToPortrait.Visible = false;
                        btnSwitchLayoutToLandscape.Visible = false;
                    }
                }
                if (Settings.Default.UndockDesigner && designer != null)
                {
                    designer.BackColor = (background != "") ? Designer.transKey : Color.Black;
                }
                deviceLayout.shouldSaveLayout = true;
                if (!this.Text.EndsWith("*"))
                {
                    this.Text = this.Text + "*";
                    lblNavBar.Text = lblNavBar.Text + "*";
                }
                btnCancelLayoutButton_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A spinner with a background was dropped: the docked placeholder DeviceLayout put at the
        /// bottom of the layout becomes the spinner button of the dropped list item.
        /// </summary>
        internal void addSpinner(ImageButton spinner)
        {
            try
            {
                ListViewItem item = deviceLayout.droppedItem;
                if (item == null)
                {
                    return;
                }
                spinner.Index = -1;
                spinner.ButtonName = item.SubItems[0].Text;
                spinner.ButtonType = item.SubItems[1].Text;
                spinner.DeviceName = lstDevices.SelectedItems[0].Text;
                if (item.SubItems.Count > 16)
                {
                    spinner.RemoteHost = item.SubItems[15].Text;
                    spinner.RemotePort = item.SubItems[16].Text;
                }
                if (item.SubItems.Count > 18)
                {
                    spinner.Props = item.SubItems[18].Text;
                }
                spinner.LinkActivity = item.SubItems[12].Text;
                spinner.RepeatInterval = item.SubItems[14].Text;
                spinner.TextSize = "medium";
                spinner.IsDocked = true;
                spinner.ShowLabel("on");
                deviceLayout.SetButtonDelegates(spinner);
                spinner.BringToFront();
                deviceLayout.currentButton = spinner;
                deviceLayout.shouldSaveLayout = true;
                if (!this.Text.EndsWith("*"))
                {
                    this.Text = this.Text + "*";
                    lblNavBar.Text = lblNavBar.Text + "*";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Drags a button from the list into the open designer, whose drop handlers read the
        /// ListViewItem.
        /// </summary>
        private void lstButtons_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (designerVisible && e.Item is ListViewItem)
            {
                lstButtons.DoDragDrop(e.Item, DragDropEffects.Copy);
            }
        }

        #endregion

        #region Duplicate activity / location

        private void duplicateActivityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (xmlParser.ActivityName == null || xmlParser.ActivityName == "" || xmlParser.LocationName == null || xmlParser.LocationName == "")
                {
                    MessageBox.Show("Please select the location and activity to duplicate.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                cbDuplicateActivityLocation.Items.Clear();
                foreach (string location in xmlParser.XmlGetLocations(true))
                {
                    cbDuplicateActivityLocation.Items.Add(location);
                }
                cbDuplicateActivityLocation.SelectedItem = xmlParser.LocationName;
                txtDuplicateActivityName.Text = xmlParser.ActivityName;
                pnlDuplicateActivity.BringToFront();
                pnlDuplicateActivity.Visible = true;
                txtDuplicateActivityName.Focus();
                txtDuplicateActivityName.SelectAll();
                pnlMain.Enabled = false;
                menuStrip1.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the current activity under the new name into the chosen location (the name
        /// rules of a new activity apply), then selects the copy.
        /// </summary>
        private void btnConfirmDuplicateActivity_Click(object sender, EventArgs e)
        {
            try
            {
                string newActivity = txtDuplicateActivityName.Text;
                string location = (string)cbDuplicateActivityLocation.SelectedItem;
                if (newActivity == "" || location == null || location == "")
                {
                    MessageBox.Show("Please enter a name and select a location for the new Activity.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtDuplicateActivityName.Focus();
                    return;
                }
                if (newActivity.IndexOf("'") >= 0 || newActivity.IndexOf("\"") >= 0 || newActivity.IndexOf("<") >= 0 ||
                    newActivity.IndexOf("[") >= 0 || newActivity.IndexOf("]") >= 0 || newActivity.IndexOf("|") >= 0 ||
                    newActivity.IndexOf(":") >= 0)
                {
                    MessageBox.Show("Activity name may not contain the following characters:\n\n\t'   \"   :   <   [   ]   |\n\nPlease choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDuplicateActivityName.Focus();
                    return;
                }
                if (newActivity.IndexOf(" - ") > 0)
                {
                    MessageBox.Show("Activity name may not contain \" - \" (dash surrounded by spaces).  A dash NOT surrounded by spaces (or multiple dashes - i.e. \" -- \") is acceptable.  Please choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDuplicateActivityName.Focus();
                    return;
                }
                if (!xmlParser.XmlDuplicateActivity(newActivity, location))
                {
                    MessageBox.Show("Activity \"" + newActivity + "\" already exists in location \"" + location + "\".  Please choose a new name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDuplicateActivityName.Focus();
                    return;
                }
                btnCancelDuplicateActivity_Click(sender, e);
                // Selecting the location rebuilds its activity list, in which the copy is listed
                // as "name*".
                if ((string)cbCurrentLocation.SelectedItem != location)
                {
                    cbCurrentLocation.SelectedItem = location;
                }
                else
                {
                    loadActivities((string)cbCurrentActivity.SelectedItem);
                }
                if (cbCurrentActivity.Items.Contains(newActivity + "*"))
                {
                    cbCurrentActivity.SelectedItem = newActivity + "*";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancelDuplicateActivity_Click(object sender, EventArgs e)
        {
            txtDuplicateActivityName.Text = "";
            cbDuplicateActivityLocation.Items.Clear();
            pnlDuplicateActivity.SendToBack();
            pnlDuplicateActivity.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
        }

        private void duplicateLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (xmlParser.LocationName == null || xmlParser.LocationName == "")
            {
                MessageBox.Show("Please select the location to duplicate.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            txtDuplicateLocationName.Text = xmlParser.LocationName;
            pnlDuplicateLocation.BringToFront();
            pnlDuplicateLocation.Visible = true;
            txtDuplicateLocationName.Focus();
            txtDuplicateLocationName.SelectAll();
            pnlMain.Enabled = false;
            menuStrip1.Enabled = false;
        }

        /// <summary>
        /// Copies every activity of the current location into a new location (the name rules of
        /// a location rename apply), then selects the new location.
        /// </summary>
        private void btnConfirmDuplicateLocation_Click(object sender, EventArgs e)
        {
            try
            {
                string newLocation = txtDuplicateLocationName.Text;
                if (newLocation == "")
                {
                    MessageBox.Show("Please enter a name for the new location.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtDuplicateLocationName.Focus();
                    return;
                }
                if (newLocation.IndexOf("'") >= 0 || newLocation.IndexOf("\"") >= 0 || newLocation.IndexOf("<") >= 0 ||
                    newLocation.IndexOf("[") >= 0 || newLocation.IndexOf("]") >= 0 || newLocation.IndexOf("|") >= 0 ||
                    newLocation.IndexOf(":") >= 0)
                {
                    MessageBox.Show("Location name may not contain the following characters:\n\n\t'   \"   :   <   [   ]   |\n\nPlease choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDuplicateLocationName.Focus();
                    return;
                }
                if (newLocation.IndexOf(" - ") > 0)
                {
                    MessageBox.Show("Location name may not contain \" - \" (dash surrounded by spaces).  A dash NOT surrounded by spaces (or multiple dashes - i.e. \" -- \") is acceptable.  Please choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDuplicateLocationName.Focus();
                    return;
                }
                if (!xmlParser.XmlDuplicateLocation(newLocation))
                {
                    MessageBox.Show("Location name already exists.  Please choose a new name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDuplicateLocationName.Focus();
                    return;
                }
                btnCancelDuplicateLocation_Click(sender, e);
                cbCurrentLocation.Items.Clear();
                cbCurrentLocation.Items.Add("Select location...");
                foreach (string location in xmlParser.XmlGetLocations(true))
                {
                    cbCurrentLocation.Items.Add(location);
                }
                cbCurrentLocation.SelectedItem = newLocation;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancelDuplicateLocation_Click(object sender, EventArgs e)
        {
            txtDuplicateLocationName.Text = "";
            pnlDuplicateLocation.SendToBack();
            pnlDuplicateLocation.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
        }

        #endregion

        #region Interface Manager

        /// <summary>
        /// Opens the Interface Manager over the panel that asked for it, which stays disabled
        /// until the manager is closed.
        /// </summary>
        private void showInterfaceManager(Control opener)
        {
            interfaceManagerOpener = opener;
            loadIPServersAndDevicesList(lstIPServersAndDevices);
            opener.Enabled = false;
            pnlIPServersAndDevices.BringToFront();
            pnlIPServersAndDevices.Visible = true;
            lstIPServersAndDevices.Focus();
        }

        private void closeInterfaceManager()
        {
            pnlIPServersAndDevices.Visible = false;
            pnlIPServersAndDevices.SendToBack();
            if (interfaceManagerOpener != null)
            {
                interfaceManagerOpener.Enabled = true;
                interfaceManagerOpener = null;
            }
        }

        private void btnIPServersAndDeviceSettings_Click(object sender, EventArgs e)
        {
            try
            {
                showInterfaceManager(pnlSettings);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the host form empty, in the "new" mode the type buttons recognise by its title.
        /// A host list of an open command editor is refilled when the new host is saved.
        /// </summary>
        private void btnAddIPServersAndDevices_Click(object sender, EventArgs e)
        {
            btnCancelSrvDevSettings_Click(sender, e);
            shouldReloadHttpServers = pnlHttpRequest.Visible;
            shouldReloadGCServers = pnlGCCommand.Visible;
            shouldReloadTransServers = pnlTransCommand.Visible;
            shouldReloadETServers = pnlETCommand.Visible;
            shouldReloadFBServers = pnlFBClientServer.Visible;
            txtSrvDevName.Text = "";
            txtSrvDevAddress.Text = "";
            txtSrvDevMultiCastAddress.Text = "";
            rbSrvDevTypeITach.Checked = false;
            rbSrvDevTypeTrans.Checked = false;
            rbSrvDevTypeFeedbackClient.Checked = false;
            rbSrvDevTypeFeedbackServer.Checked = false;
            rbIPServerDeviceTCP.Enabled = true;
            rbIPServerDeviceUDP.Enabled = true;
            rbIPServerDeviceTCP.Checked = true;
            pnlAddIPServerDevice.BringToFront();
            pnlAddIPServerDevice.Visible = true;
            txtSrvDevName.Focus();
        }

        /// <summary>
        /// Stores the ticked host of each type as that type's default, then closes the manager.
        /// </summary>
        private void btnSaveIPServersAndDevices_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewGroup group in lstIPServersAndDevices.Groups)
                {
                    foreach (ListViewItem item in group.Items)
                    {
                        if (item.Checked)
                        {
                            xmlParser.XmlSetIPServerDeviceDefault(group.Name, item.SubItems[1].Text, item.SubItems[2].Text, item.SubItems[3].Text);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving the default interface hosts:\n\n" + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            closeInterfaceManager();
        }

        /// <summary>
        /// A type has one default host: ticking a host unticks the other hosts of its type.
        /// </summary>
        private void lstIPServersAndDevices_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked && e.Item.Group != null)
            {
                foreach (ListViewItem item in e.Item.Group.Items)
                {
                    if (item != e.Item)
                    {
                        item.Checked = false;
                    }
                }
            }
        }

        private void btnCancelIPServersAndDevices_Click(object sender, EventArgs e)
        {
            closeInterfaceManager();
        }

        private void lstIPServersAndDevices_MouseUp(object sender, MouseEventArgs e)
        {
            if (lstIPServersAndDevices.SelectedItems.Count > 0 && e.Button == MouseButtons.Right)
            {
                lstIPSrvDevContextMenu.Show(Cursor.Position, ToolStripDropDownDirection.Default);
            }
        }

        /// <summary>
        /// The "add host" buttons of the command editors open the manager with the host form of
        /// their type; the editor's host list is refilled when the host is saved.
        /// </summary>
        private void btnAddEgHost_Click(object sender, EventArgs e)
        {
            showInterfaceManager(pnlETCommand);
            btnAddIPServersAndDevices_Click(sender, e);
            rbSrvDevTypeEvent.Checked = true;
        }

        private void btnAddGCHost_Click(object sender, EventArgs e)
        {
            showInterfaceManager(pnlGCCommand);
            btnAddIPServersAndDevices_Click(sender, e);
        }

        private void btnAddHttpRequestHost_Click(object sender, EventArgs e)
        {
            showInterfaceManager(pnlHttpRequest);
            btnAddIPServersAndDevices_Click(sender, e);
            rbSrvDevTypeRequest.Checked = true;
        }

        private void btnManageTransHost_Click(object sender, EventArgs e)
        {
            showInterfaceManager(pnlTransCommand);
        }

        private void btnManageFBClientServerHost_Click(object sender, EventArgs e)
        {
            showInterfaceManager(pnlFBClientServer);
        }

        #endregion

        #region Default host, replace host, GC connector

        private void closeSetDefaultDevice()
        {
            pnlSetDefaultDevice.SendToBack();
            pnlSetDefaultDevice.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            lstAllDevices.Focus();
        }

        /// <summary>
        /// Makes the chosen host the device's default host; the device's buttons of that host
        /// type whose host no longer exists take it too.
        /// </summary>
        private void btnConfirmSetDefaultDevice_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstSelectDefaultDevice.SelectedItems.Count == 0 || lstAllDevices.SelectedItems.Count == 0)
                {
                    MessageBox.Show("Please select a host.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string device = lstAllDevices.SelectedItems[0].Text;
                ListViewItem host = lstSelectDefaultDevice.SelectedItems[0];
                xmlParser.XmlSetDefaultIPDevice(device, host.SubItems[1].Text);
                xmlParser.XmlUpdateHostForButtonsInDevice(device, host.SubItems[1].Text, host.SubItems[0].Text, false);
                lblCurrentDefaultDevice.Text = host.SubItems[1].Text;
                closeSetDefaultDevice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Every button of the device that uses a host of the chosen host's type gets that host.
        /// </summary>
        private void btnConfirmReplaceDevice_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstSelectDefaultDevice.SelectedItems.Count == 0 || lstAllDevices.SelectedItems.Count == 0)
                {
                    MessageBox.Show("Please select a host.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ListViewItem host = lstSelectDefaultDevice.SelectedItems[0];
                xmlParser.XmlUpdateHostForButtonsInDevice(lstAllDevices.SelectedItems[0].Text, host.SubItems[1].Text, host.SubItems[0].Text, true);
                closeSetDefaultDevice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancelSetDefaultDevice_Click(object sender, EventArgs e)
        {
            closeSetDefaultDevice();
        }

        /// <summary>
        /// Puts the new connector (a number, or a "%variable%" for a dynamic one) into every GC IR
        /// code of the device.
        /// </summary>
        private void btnConfirmReplaceGCConnector_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstAllDevices.SelectedItems.Count == 0)
                {
                    return;
                }
                if (rbSetGCConnectorDynamic.Checked && (!txtReplaceGCConnector.Text.StartsWith("%") || !txtReplaceGCConnector.Text.EndsWith("%") || txtReplaceGCConnector.Text.Length < 3))
                {
                    MessageBox.Show("Dynamic connector must be in the format \"%variable_name%\".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                xmlParser.XmlSetGCConnector(lstAllDevices.SelectedItems[0].Text, (int)nudReplaceGCConnector.Value, txtReplaceGCConnector.Text, rbSetGCConnectorDynamic.Checked);
                btnCancelReplaceGCConnector_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancelReplaceGCConnector_Click(object sender, EventArgs e)
        {
            pnlSetGCConnector.SendToBack();
            pnlSetGCConnector.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
        }

        #endregion

        #region Global Caché learn, import and database code

        /// <summary>
        /// Enables or disables the controls of pnlGCCommand that must stay still while one of its
        /// sub-panels is open. Enabling keeps the rules of the IR, serial and relay modes.
        /// </summary>
        private void setGCCommandControlsEnabled(bool enabled)
        {
            btnClearGCCommand.Enabled = enabled;
            btnConfirmGCCommand.Enabled = enabled;
            btnCancelGCCommand.Enabled = enabled;
            btnTestGCCommand.Enabled = enabled;
            btnAddGCHost.Enabled = enabled;
            rbGCCommandIR.Enabled = enabled;
            rbGCCommandSerial.Enabled = enabled;
            rbGCCommandRelay.Enabled = enabled;
            cbButtonGCHost.Enabled = enabled;
            btnLearnGCCommand.Enabled = enabled && rbGCCommandIR.Checked;
            btnImportGCCommand.Enabled = enabled && rbGCCommandIR.Checked;
            btnFindGCCommand.Enabled = enabled && rbGCCommandIR.Checked;
            btnEditGCCommand.Enabled = enabled && !rbGCCommandSerial.Checked && txtGCCommand.Text != "";
        }

        /// <summary>
        /// Puts the module:connector field of a GC command into the learn panel, as a number or,
        /// for a "%variable%", as a dynamic value.
        /// </summary>
        private void loadGCLearnAddress(string command)
        {
            string[] parts = command.Split(',');
            if (parts.Length < 2 || !parts[1].Contains(":"))
            {
                return;
            }
            string module = parts[1].Split(':')[0];
            string connector = parts[1].Split(':')[1];
            cbGCLearnDynamicModule.Checked = module.Contains("%");
            if (module.Contains("%"))
            {
                txtGCLearnDynamicModule.Text = module;
            }
            else
            {
                try { nudGCLearnModule.Value = Convert.ToInt32(module); } catch { }
            }
            cbGCLearnDynamicConnector.Checked = connector.Contains("%");
            if (connector.Contains("%"))
            {
                txtGCLearnDynamicConnector.Text = connector;
            }
            else
            {
                try { nudGCLearnConnector.Value = Convert.ToInt32(connector); } catch { }
            }
        }

        /// <summary>
        /// Opens the learn panel for a new IR code; learning itself starts with btnPerformGCLearn.
        /// </summary>
        private void btnLearnGCCommand_Click(object sender, EventArgs e)
        {
            try
            {
                loadGCLearnAddress(txtGCCommand.Text.Trim());
                tbGCLearnedCommand.Text = "";
                txtGCLearnedFrequency.Text = "detect...";
                txtGCLearnedOffset.Text = "1";
                nudGCLearnRepeat.Value = 1;
                nudGCLearnSeparation.Value = 20;
                lblGCLearning.Text = "";
                btnPerformGCLearn.Visible = true;
                btnPerformGCLearn.Enabled = true;
                btnSaveGCLearnedCommand.Enabled = false;
                setGCCommandControlsEnabled(false);
                pnlLearnGCCommand.BringToFront();
                pnlLearnGCCommand.Visible = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the learn panel with the current command: an IR code is split into its fields
        /// by tbGCLearnedCommand_TextChanged, a relay command sets the relay options.
        /// </summary>
        private void btnEditGCCommand_Click(object sender, EventArgs e)
        {
            try
            {
                string command = txtGCCommand.Text.Trim();
                string[] parts = command.Split(',');
                if (command.ToLower().StartsWith("setstate") || command.ToLower().StartsWith("getstate"))
                {
                    rbGCRelaySetState.Checked = command.ToLower().StartsWith("setstate");
                    rbGCRelayGetState.Checked = command.ToLower().StartsWith("getstate");
                    if (rbGCRelaySetState.Checked && parts.Length > 2)
                    {
                        try { nudGCRelayState.Value = Convert.ToInt32(parts[2]); } catch { }
                    }
                }
                else if (command.ToLower().StartsWith("stopir"))
                {
                    tbGCLearnedCommand.Text = "stopir";
                }
                else
                {
                    tbGCLearnedCommand.Text = command;
                }
                loadGCLearnAddress(command);
                lblGCLearning.Text = "";
                btnPerformGCLearn.Visible = false;
                btnSaveGCLearnedCommand.Enabled = true;
                setGCCommandControlsEnabled(false);
                pnlLearnGCCommand.BringToFront();
                pnlLearnGCCommand.Visible = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Puts the GC unit into IR learner mode ("get_IRL") and waits on the LearnGC thread for
        /// the learned "sendir" line, which tbGCLearnedCommand_TextChanged then splits up.
        /// </summary>
        private void btnPerformGCLearn_Click(object sender, EventArgs e)
        {
            try
            {
                lblGCLearning.Text = "Connecting...";
                lblGCLearning.ForeColor = Color.Black;
                lblGCLearning.Visible = true;
                lblGCLearning.Update();
                Application.DoEvents();

                string remoteHost = "";
                string remotePort = "";
                string[] ip = xmlParser.XmlGetIPServerWithTypeAndName("gc", (string)cbButtonGCHost.SelectedItem);
                if (ip != null)
                {
                    remoteHost = ip[1];
                    remotePort = ip[2];
                }
                else
                {
                    remoteHost = xmlParser.XmlGetButtonRemoteHost(currentConfigureDevice, currentConfigureButton);
                    remotePort = xmlParser.XmlGetButtonRemotePort(currentConfigureDevice, currentConfigureButton);
                }
                if (remoteHost.StartsWith("itach:") || remoteHost.StartsWith("gc100:"))
                {
                    remoteHost = remoteHost.Substring(remoteHost.IndexOf(":") + 1);
                }

                gcLearnSocket = new RemoteSocket(remoteHost, remotePort);
                if (!gcLearnSocket.OpenSocket(true, true, false))
                {
                    gcLearnSocket = null;
                    MessageBox.Show("Unable to connect to " + remoteHost + ". Please make sure your device is available and try again.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    lblGCLearning.Text = "";
                    return;
                }

                // The unit answers "IR Learner Enabled". The reply is read here without closing
                // the connection, which LearnGC goes on reading.
                gcLearnSocket.SendRemoteEvent("get_IRL\r", false, true, false);
                StreamReader replyReader = gcLearnSocket.getReader();
                StringBuilder reply = new StringBuilder();
                int ch = replyReader.Read();
                while (ch >= 0 && ch != 0x0d)
                {
                    reply.Append((char)ch);
                    ch = replyReader.Read();
                }
                if (!reply.ToString().ToLower().Contains("learner enabled"))
                {
                    gcLearnSocket.CloseSocket();
                    gcLearnSocket = null;
                    MessageBox.Show("Unexpected result:\n\n" + reply.ToString().Trim(), "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    lblGCLearning.Text = "";
                    return;
                }

                btnPerformGCLearn.Enabled = false;
                btnSaveGCLearnedCommand.Enabled = false;
                tbGCLearnedCommand.Text = "";
                lblGCLearning.Text = "Learning...";
                lblGCLearning.ForeColor = Color.Firebrick;
                lblGCLearning.Update();

                blinkTimer = new System.Windows.Forms.Timer();
                blinkTimer.Tick += new System.EventHandler(blinkTimer_Tick);
                blinkTimer.Interval = 500;
                blinkTimer.Start();

                learnedGCChars = new StringBuilder();
                gcLearning = true;
                gcLearnThread = new Thread(new ThreadStart(this.LearnGC));
                gcLearnThread.Start();
                // LearnGC clears gcLearning when the line is read, on a time-out or when
                // btnCancelGCLearn aborts it.
                while (gcLearning)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                if (blinkTimer != null)
                {
                    blinkTimer.Stop();
                }

                if (learnedGCChars.Length > 0)
                {
                    string learned = learnedGCChars.ToString().Trim();
                    if (learned.ToLower().StartsWith("sendir"))
                    {
                        tbGCLearnedCommand.Text = learned;
                    }
                    else
                    {
                        MessageBox.Show("Unexpected result:\n\n" + learned, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                if (gcLearnSocket != null)
                {
                    gcLearnSocket.CloseSocket();
                    gcLearnSocket = null;
                }
                btnPerformGCLearn.Enabled = true;
            }
            catch (Exception ex)
            {
                gcLearning = false;
                if (gcLearnSocket != null)
                {
                    gcLearnSocket.CloseSocket();
                    gcLearnSocket = null;
                }
                btnPerformGCLearn.Enabled = true;
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            lblGCLearning.Text = "";
            lblGCLearning.ForeColor = Color.Black;
            lblGCLearning.Visible = true;
        }

        /// <summary>
        /// Converts a raw Pronto (CCF) code, taken from an IR button or pasted, into a GC "sendir"
        /// command (the counterpart of btnPerformTransImport_Click).
        /// </summary>
        private void btnPerformGCImport_Click(object sender, EventArgs e)
        {
            try
            {
                string ccfCode = "";
                if (rbGCImportButton.Checked)
                {
                    TreeNode node = tvGCImportButtonList.SelectedNode;
                    // Button nodes are the grandchildren of the "Devices" root.
                    if (node == null || node.Parent == null || node.Parent.Parent == null)
                    {
                        MessageBox.Show("Please select a button.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    ccfCode = xmlParser.XmlGetLearnedCode(node.Parent.Text, node.Text);
                }
                else if (rbGCImportCCF.Checked)
                {
                    ccfCode = tbGCCCFImport.Text;
                }
                if (ccfCode.Contains("#"))
                {
                    ccfCode = ccfCode.Substring(0, ccfCode.IndexOf("#"));
                }
                if (ccfCode.Trim() == "")
                {
                    MessageBox.Show("No CCF code found to import.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string module = cbGCImportDynamicModule.Checked ? txtGCImportDynamicModule.Text : nudImportGCModule.Value.ToString();
                string connector = cbGCImportDynamicConnector.Checked ? txtGCImportDynamicConnector.Text : nudImportGCConnector.Value.ToString();
                if (module == "" || connector == "")
                {
                    MessageBox.Show("Please enter a dynamic module and connector.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                ProntoCCF ccf = new ProntoCCF(ccfCode.Trim());
                if (ccf.FreqDivider == 0)
                {
                    MessageBox.Show("Invalid CCF code: no carrier frequency.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Both formats give the burst lengths in carrier cycles, so those are copied as
                // they are. The GC offset is the 1-based position where the repeated part starts.
                int offset = (ccf.Signals[0].Length > 0 && ccf.Signals[1].Length > 0) ? ccf.Signals[0].Length + 1 : 1;
                StringBuilder sb = new StringBuilder();
                sb.Append("sendir," + module + ":" + connector + ",1," + ccf.CarrierFrequency.ToString() + ",1," + offset.ToString());
                foreach (short burst in ccf.GenerateSignal())
                {
                    sb.Append("," + ((ushort)burst).ToString());
                }

                txtGCCommand.Text = sb.ToString();
                txtGCCommand.Enabled = false;
                pnlSelectGCImportButton.Visible = false;
                tbGCCCFImport.Text = "";
                setGCCommandControlsEnabled(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error importing CCF code: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancelGCImport_Click(object sender, EventArgs e)
        {
            pnlSelectGCImportButton.Visible = false;
            tbGCCCFImport.Text = "";
            setGCCommandControlsEnabled(true);
        }

        /// <summary>
        /// Takes the code of the function chosen in the IR database into the learn panel, at the
        /// chosen module and connector, ready to be saved.
        /// </summary>
        private void btnUseFoundGCIRCode_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstGCIRDBFuncs.SelectedItem == null || selectedGCIRDBModelID == null)
                {
                    MessageBox.Show("Please select a function.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                GCIRDBCode code = null;
                try
                {
                    using (WebClient webClient = new WebClient())
                    {
                        webClient.Headers.Add("Content-type", "application/json");
                        MemoryStream stream = new MemoryStream(webClient.DownloadData(GCIRDBBaseUrl + "codesets/" + cleanGCIRDBString(selectedGCIRDBModelID) + "/functions/" + cleanGCIRDBString(lstGCIRDBFuncs.SelectedItem.ToString()) + "/codes?output=direct&apikey=" + GCIRDBApiKey));
                        code = (GCIRDBCode)new DataContractJsonSerializer(typeof(GCIRDBCode)).ReadObject(stream);
                    }
                }
                catch (WebException ex)
                {
                    MessageBox.Show("Error attempting to access online IR code database: " + ex.Message + " Please try again later.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                Cursor.Current = Cursors.Default;
                if (code == null || code.Code1 == null || !code.Code1.ToLower().StartsWith("sendir"))
                {
                    MessageBox.Show("No IR code found for \"" + lstGCIRDBFuncs.SelectedItem.ToString() + "\".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                tbGCLearnedCommand.Text = code.Code1;
                cbGCLearnDynamicModule.Checked = false;
                cbGCLearnDynamicConnector.Checked = false;
                nudGCLearnModule.Value = nudGCIRDBModule.Value;
                nudGCLearnConnector.Value = nudGCIRDBConnector.Value;

                pnlFindGCCommand.Visible = false;
                pnlFindGCCommand.Enabled = false;
                pnlFindGCCommand.SendToBack();
                if (!pnlLearnGCCommand.Visible)
                {
                    lblGCLearning.Text = "";
                    btnPerformGCLearn.Visible = false;
                    setGCCommandControlsEnabled(false);
                    pnlLearnGCCommand.BringToFront();
                    pnlLearnGCCommand.Visible = true;
                }
                btnSaveGCLearnedCommand.Enabled = true;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Error: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnCancelFoundGCIRCode_Click(object sender, EventArgs e)
        {
            pnlFindGCCommand.Visible = false;
            pnlFindGCCommand.Enabled = false;
            pnlFindGCCommand.SendToBack();
            if (!pnlLearnGCCommand.Visible)
            {
                setGCCommandControlsEnabled(true);
            }
        }

        /// <summary>
        /// The IR code search lists follow the import panel's: a type lists its models, a model
        /// (by its ID, kept for btnUseFoundGCIRCode) lists its functions, and a function enables
        /// "Use Code".
        /// </summary>
        private void lstGCIRDBTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnUseFoundGCIRCode.Enabled = false;
            lstGCIRDBModels.Items.Clear();
            lstGCIRDBFuncs.Items.Clear();
            selectedGCIRDBModelID = null;
            if (lstGCIRDBBrands.SelectedItem != null && lstGCIRDBTypes.SelectedItem != null)
            {
                gcModels = readGCIRDB<List<GCIRDBModel>>("brands/" + cleanGCIRDBString(lstGCIRDBBrands.SelectedItem.ToString()) + "/types/" + cleanGCIRDBString(lstGCIRDBTypes.SelectedItem.ToString()) + "/models");
                if (gcModels != null)
                {
                    lstGCIRDBModels.DisplayMember = "Name";
                    lstGCIRDBModels.Items.AddRange(gcModels.ToArray());
                }
            }
        }

        private void lstGCIRDBModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnUseFoundGCIRCode.Enabled = false;
            lstGCIRDBFuncs.Items.Clear();
            GCIRDBModel model = lstGCIRDBModels.SelectedItem as GCIRDBModel;
            if (model != null)
            {
                lblSelectedGCIRModel.Text = model.Name;
                selectedGCIRDBModelID = model.ID;
                gcFuncs = readGCIRDB<List<GCIRDBFunction>>("codesets/" + cleanGCIRDBString(selectedGCIRDBModelID) + "/functions");
                if (gcFuncs != null)
                {
                    foreach (GCIRDBFunction f in gcFuncs)
                    {
                        lstGCIRDBFuncs.Items.Add(f.Function);
                    }
                }
            }
        }

        private void lstGCIRDBFuncs_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnUseFoundGCIRCode.Enabled = lstGCIRDBFuncs.SelectedItem != null;
        }

        /// <summary>
        /// Reads one JSON answer of the IR database; null (after a message) when it fails.
        /// </summary>
        private T readGCIRDB<T>(string path) where T : class
        {
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    webClient.Headers.Add("Content-type", "application/json");
                    return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(new MemoryStream(webClient.DownloadData(GCIRDBBaseUrl + path)));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error attempting to access online IR code database: " + ex.Message + " Please try again later.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
        }

        #endregion

        #region Property manager

        private void loadButtonPropertyNames()
        {
            lstButtonPropertyNames.Items.Clear();
            foreach (string name in xmlParser.XmlGetButtonPropertyNames())
            {
                lstButtonPropertyNames.Items.Add(name);
            }
        }

        private void btnPropertyManager_Click(object sender, EventArgs e)
        {
            try
            {
                loadButtonPropertyNames();
                pnlDefineButtonProperties.BringToFront();
                pnlDefineButtonProperties.Visible = true;
                menuStrip1.Enabled = false;
                pnlSettings.Enabled = false;
                pnlMain.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnConfirmButtonProperties_Click(object sender, EventArgs e)
        {
            btnCancelNewPropertyName_Click(sender, e);
            lstButtonPropertyNames.Items.Clear();
            pnlDefineButtonProperties.Visible = false;
            pnlDefineButtonProperties.SendToBack();
            pnlSettings.Enabled = true;
            menuStrip1.Enabled = true;
            pnlMain.Enabled = true;
        }

        private void btnAddButtonProperty_Click(object sender, EventArgs e)
        {
            txtNewButtonPropertyName.Text = "";
            pnlAddNewPropertyName.BringToFront();
            pnlAddNewPropertyName.Visible = true;
            txtNewButtonPropertyName.Focus();
        }

        private void btnRemoveButtonProperty_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstButtonPropertyNames.SelectedItems.Count == 0)
                {
                    return;
                }
                string name = lstButtonPropertyNames.SelectedItems[0].Text;
                if (MessageBox.Show("Do you want to remove the button property \"" + name + "\"?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    xmlParser.XmlRemoveButtonPropertyName(name);
                    loadButtonPropertyNames();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAddNewPropertyName_Click(object sender, EventArgs e)
        {
            try
            {
                string name = txtNewButtonPropertyName.Text.Trim();
                if (name == "")
                {
                    MessageBox.Show("Please enter a property name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtNewButtonPropertyName.Focus();
                    return;
                }
                // The name is placed between quotes in the parser's queries.
                if (name.Contains("'") || name.Contains("\""))
                {
                    MessageBox.Show("Property name may not contain ' or \".  Please choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNewButtonPropertyName.Focus();
                    return;
                }
                // A name that exists already is reported by the parser and the panel stays open.
                if (xmlParser.XmlAddNewButtonPropertyName(name))
                {
                    loadButtonPropertyNames();
                    btnCancelNewPropertyName_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancelNewPropertyName_Click(object sender, EventArgs e)
        {
            txtNewButtonPropertyName.Text = "";
            pnlAddNewPropertyName.Visible = false;
            pnlAddNewPropertyName.SendToBack();
        }

        #endregion

        #region Other panels

        /// <summary>
        /// Shows or hides the IR pre/post scripts of a macro (like btnSpinnerShowHideScript).
        /// </summary>
        private void btnMacroShowHideScript_Click(object sender, EventArgs e)
        {
            if (pnlIRMacroScript.Visible)
            {
                pnlIRMacroScript.BackColor = Color.Black;
                pnlIRMacroScript.Visible = false;
                btnMacroShowHideScript.Text = "Show Script";
                pnlIRMacroScript.BorderStyle = BorderStyle.None;
                pnlIRMacroScript.SendToBack();
                btnLearnDone.Enabled = true;
                btnCancelLearning.Enabled = true;
            }
            else
            {
                pnlIRMacroScript.BringToFront();
                btnMacroShowHideScript.BringToFront();
                pnlIRMacroScript.Visible = true;
                btnMacroShowHideScript.Text = "Hide Script";
                pnlIRMacroScript.BorderStyle = BorderStyle.Fixed3D;
                // The macro cannot be saved or closed from behind the script panel.
                btnLearnDone.Enabled = false;
                btnCancelLearning.Enabled = false;
            }
        }

        /// <summary>
        /// The second confirm button of the template name panel; it saves the template like
        /// btnConfirmTemplateName.
        /// </summary>
        private void btnConfirmNameTemplate_Click(object sender, EventArgs e)
        {
            btnConfirmTemplateName_Click(sender, e);
        }

        /// <summary>
        /// Adds the chosen images (or the images inside chosen zip archives) to the chosen folder
        /// of buttonicons.zip; a new folder name creates that folder.
        /// </summary>
        private void btnConfirmImportIcons_Click(object sender, EventArgs e)
        {
            try
            {
                string folder = cbImportIconFolders.Text.Trim().Trim('/');
                if (folder == "")
                {
                    MessageBox.Show("Please select or enter an icon folder.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (folder.Contains("/") || folder.Contains("\\") || folder.Contains("'") || folder.Contains("\""))
                {
                    MessageBox.Show("Icon folder name may not contain the following characters:\n\n\t/   \\   '   \"\n\nPlease choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                folder = folder + "/";
                Cursor.Current = Cursors.WaitCursor;
                string iconPath = getAppDataPath() + "images\\buttonicons.zip";
                int added = 0;
                using (ZipFile iconZip = File.Exists(iconPath) ? ZipFile.Read(iconPath) : new ZipFile(iconPath))
                {
                    iconZip.CompressionLevel = Ionic.Zlib.CompressionLevel.Level9;
                    if (!iconZip.ContainsEntry(folder))
                    {
                        iconZip.AddDirectoryByName(folder);
                    }
                    foreach (string file in importIconFiles)
                    {
                        if (file.ToLower().EndsWith(".zip"))
                        {
                            using (ZipFile source = ZipFile.Read(file))
                            {
                                foreach (ZipEntry entry in source.Entries)
                                {
                                    string name = entry.FileName.Substring(entry.FileName.LastIndexOf('/') + 1);
                                    if (!entry.IsDirectory && (name.ToLower().EndsWith(".png") || name.ToLower().EndsWith(".jpg")) && !(cbIgnoreDuplicateButtons.Checked && iconZip.ContainsEntry(folder + name)))
                                    {
                                        MemoryStream image = new MemoryStream();
                                        entry.Extract(image);
                                        iconZip.UpdateEntry(folder + name, image.ToArray());
                                        added++;
                                    }
                                }
                            }
                        }
                        else if (!(cbIgnoreDuplicateButtons.Checked && iconZip.ContainsEntry(folder + file.Substring(file.LastIndexOfAny(new char[] { '\\', '/' }) + 1))))
                        {
                            iconZip.UpdateEntry(folder + file.Substring(file.LastIndexOfAny(new char[] { '\\', '/' }) + 1), File.ReadAllBytes(file));
                            added++;
                        }
                    }
                    iconZip.Save();
                }
                // Clients reload the icons once the archive's comment changes.
                resetButtonIconsToolStripMenuItem_Click(null, null);
                Cursor.Current = Cursors.Default;
                importIconFiles = new string[0];
                cbImportIconFolders.Items.Clear();
                cbImportIconFolders.Text = "";
                btnCancelImportIcons_Click(sender, e);
                MessageBox.Show(added.ToString() + " icon(s) imported into \"" + folder.TrimEnd('/') + "\".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Error importing icons: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes the device export result and the export panel under it.
        /// </summary>
        private void btnExportDeviceOK_Click(object sender, EventArgs e)
        {
            btnCancelUploadDevices_Click(sender, e);
        }

        /// <summary>
        /// Applies the size (and, for a single button, the position) typed into the size panel,
        /// which the designer's "Size && Location..." item opened, to the selected button(s).
        /// </summary>
        private void btnConfirmSetButtonSize_Click(object sender, EventArgs e)
        {
            try
            {
                if (DeviceLayout.multiSelButtons.Count > 0)
                {
                    foreach (ImageButton button in DeviceLayout.multiSelButtons)
                    {
                        button.Width = (int)nudSetButtonWidth.Value;
                        button.Height = (int)nudSetButtonHeight.Value;
                        button.Invalidate();
                    }
                }
                else if (deviceLayout.currentButton != null)
                {
                    ImageButton button = deviceLayout.currentButton;
                    button.Width = (int)nudSetButtonWidth.Value;
                    button.Height = (int)nudSetButtonHeight.Value;
                    button.Location = new Point((int)nudSetButtonLeft.Value, (int)nudSetButtonTop.Value);
                    button.Invalidate();
                }
                deviceLayout.shouldSaveLayout = true;
                if (!this.Text.EndsWith("*"))
                {
                    this.Text = this.Text + "*";
                    lblNavBar.Text = lblNavBar.Text + "*";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            btnCancelSetButtonSize_Click(sender, e);
        }

        private void btnCancelSetButtonSize_Click(object sender, EventArgs e)
        {
            pnlSetButtonSize.Visible = false;
            pnlSetButtonSize.SendToBack();
            sizeButton = null;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Enabled = true;
            if (deviceLayout.currentDeviceLayout != null)
            {
                deviceLayout.currentDeviceLayout.Invalidate(true);
            }
        }

        /// <summary>
        /// Opens the panel for the name the server is published under (Bonjour).
        /// </summary>
        private void nameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            txtZeroConfServerName.Text = Settings.Default.ZeroConfName;
            pnlZeroConfServerName.BringToFront();
            pnlZeroConfServerName.Visible = true;
            txtZeroConfServerName.Focus();
            pnlMain.Enabled = false;
            menuStrip1.Enabled = false;
        }

        /// <summary>
        /// Stores the server name and, while the server is listening, publishes it again.
        /// </summary>
        private void btnConfirmZeroConfServerName_Click(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.ZeroConfName = txtZeroConfServerName.Text.Trim();
                Settings.Default.Save();
                if (httpListener != null)
                {
                    StopPublish();
                    DoPublish();
                }
                setServerTitle();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            pnlZeroConfServerName.SendToBack();
            pnlZeroConfServerName.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
        }

        /// <summary>
        /// The window title: the server name, then " - " and each local IPv4 address (as after
        /// stopping the server). An unsaved-layout "*" is kept.
        /// </summary>
        private void setServerTitle()
        {
            bool unsaved = this.Text.EndsWith("*");
            string title = Settings.Default.ZeroConfName != null ? Settings.Default.ZeroConfName : "";
            try
            {
                foreach (IPAddress ipaddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (ipaddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        title += " - " + ipaddress;
                    }
                }
            }
            catch (SocketException)
            {
            }
            this.Text = title + (unsaved ? "*" : "");
        }

        /// <summary>
        /// Turns the echo window of sent and received commands on or off.
        /// </summary>
        private void localCommandEchoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.LocalEcho = !Settings.Default.LocalEcho;
                Settings.Default.Save();
                localCommandEchoToolStripMenuItem.Checked = Settings.Default.LocalEcho;
                if (Settings.Default.LocalEcho)
                {
                    if (localEchoForm == null || localEchoForm.IsDisposed)
                    {
                        localEchoForm = new LocalEcho();
                    }
                    localEchoForm.Show();
                }
                else if (localEchoForm != null)
                {
                    localEchoForm.Close();
                    localEchoForm = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes the grabber frame and drops the grabber; the grab item starts a new one.
        /// </summary>
        private void stopScreenGrabberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (grabber != null)
                {
                    grabber.closeGrabberFrame();
                    grabber = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
