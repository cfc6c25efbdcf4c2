using System;
using System.Collections;
using System.Windows.Forms;
using TouchControl.Properties;

namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
        /// <summary>
        /// Set by the first run of DeviceConfig_Load. A hidden start runs Load before the window
        /// is ever shown, and the Load event of a later restore must not start everything again.
        /// </summary>
        private bool startupDone = false;

        #region Start-up

        /// <summary>
        /// Start-up: data folder, licence and settings on a first run, configuration, lists, file
        /// watchers and servers, then the PC remotes asked for on the command line.
        /// </summary>
        private void DeviceConfig_Load(object sender, EventArgs e)
        {
            if (startupDone)
            {
                return;
            }
            startupDone = true;
            bool firstRun = !Settings.Default.Initialized;
            try
            {
                // The watchers, the remotes and the web remote read the setting itself, so an
                // empty one is given the default folder.
                if (Settings.Default.ConfigDataPath == "")
                {
                    Settings.Default.ConfigDataPath = getAppDataPath();
                }
                createSubDirectories(getAppDataPath());

                // Until the settings have been saved once, the licence must be accepted on every
                // start. Anything but Yes ends the program.
                if (firstRun)
                {
                    Eula fEula = new Eula(productVersion);
                    if (fEula.ShowDialog() != DialogResult.Yes)
                    {
                        Close();
                        Application.Exit();
                        return;
                    }
                    // The settings panel must be seen, whatever the switches asked for.
                    isVisible = false;
                }

                xmlParser = new XmlParser(Settings.Default.ConfigDataPath);
                // One-time upgrades of older configurations; each sets its own flag when done.
                if (!Settings.Default.ConvertMacros)
                {
                    xmlParser.XmlConvertMacros();
                }
                if (!Settings.Default.Decrypted)
                {
                    xmlParser.DecryptAll();
                }
                xmlParser.XmlInitIPServers();

                try
                {
                    irc2Found = IRC2Wrapper.Irc2Exists();
                }
                catch
                {
                    irc2Found = false;
                }
                irHardware = Settings.Default.IrHardware;
                // Received IR is only broadcast to clients once the USB-UIRT has been opened.
                if (Settings.Default.EnableUSBUIRTBroadcast)
                {
                    checkForUsbUirt();
                }
                if (Settings.Default.UniqueID == null || Settings.Default.UniqueID == "")
                {
                    Settings.Default.UniqueID = Guid.NewGuid().ToString();
                }

                loadSettings();

                if (Settings.Default.LocationColors)
                {
                    cbCurrentLocation.Width = 140;
                    configureLocationColorMenu();
                }
                else
                {
                    cbCurrentLocation.Width = 167;
                    btnLocationColor.Visible = false;
                }

                // The window's size with the designer closed; the selection handlers below
                // already shrink the window back to it.
                defaultWidth = Width;
                defaultHeight = Height;

                // The combos as reloadConfiguration fills them. Selecting the placeholders runs
                // the "nothing selected" branches of their handlers.
                cbCurrentActivity.Items.Clear();
                cbCurrentActivity.Items.Add("Select activity...");
                foreach (string activity in xmlParser.XmlGetAllActivities())
                {
                    cbCurrentActivity.Items.Add(activity + "+");
                }
                cbCurrentLocation.Items.Clear();
                cbCurrentLocation.Items.Add("Select location...");
                foreach (string location in xmlParser.XmlGetLocations(true))
                {
                    cbCurrentLocation.Items.Add(location);
                }
                cbCurrentActivity.SelectedIndex = 0;
                cbCurrentLocation.SelectedIndex = 0;
                loadDeviceList(lstAllDevices, xmlParser.XmlLoadAllDevices(true), null);
                loadDeviceList(lstDevices, xmlParser.XmlLoadDevices(), null);
                duplicateActivityToolStripMenuItem.Enabled = (xmlParser.GetActivityCount() > 0);

                configWatcher = new ConfigWatcher();
                imageWatcher = new ImageWatcher();
                scriptWatcher = new ScriptWatcher();
                htmlWatcher = new HtmlWatcher();

                if (Settings.Default.BlockSleep)
                {
                    blockSleep();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading the configuration: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // On a first run the HTTP server waits for the settings: saving them starts it on the
            // port just chosen. Starting it also publishes it through Bonjour.
            if (shouldStartListener && !firstRun)
            {
                startServerToolStripMenuItem_Click(this, EventArgs.Empty);
            }
            try
            {
                sock = new ServerSocket();
                sockPort = sock.OpenSocket();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening the socket server: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                // Like the HTTP server, on a first run it starts when the settings are saved.
                if (!firstRun)
                {
                    startUdpServer();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error starting the discovery server: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The node.js helper runs through the HTTP server's service.
            if (Settings.Default.NodeScript != "" && service != null)
            {
                startNodeJs();
            }
            if (Settings.Default.StartGrabWithServer)
            {
                screenGrabToolStripMenuItem_Click(this, EventArgs.Empty);
            }
            // The echo window is opened as the menu item opens it; the senders write to it.
            if (Settings.Default.LocalEcho)
            {
                localEchoForm = new LocalEcho();
                localEchoForm.Show();
            }
            setServerTitle();
            if (Settings.Default.VersionCheck)
            {
                // Silent: a message only when a newer version is found.
                getLatestServerVersion = false;
                CheckForNewVersion();
            }

            if (firstRun)
            {
                // Only saving the settings (btnSaveSettings_Click) opens the main window.
                settingsToolStripMenuItem_Click(this, EventArgs.Empty);
                btnCancelSettings.Enabled = false;
                btnIPServersAndDeviceSettings.Enabled = false;
                btnCustomJavascript.Enabled = false;
                btnPropertyManager.Enabled = false;
                btnTemplateManager.Enabled = false;
            }

            try
            {
                if (loadRemotes)
                {
                    Remote remote = new Remote();
                    if (minRemotes)
                    {
                        remote.WindowState = FormWindowState.Minimized;
                    }
                    remote.Show();
                }
                // RestartSelf adds "restartserver" to the arguments; it is not a remote's name.
                if (loadRemote != null && loadRemote != "restartserver")
                {
                    Remote remote = new Remote(loadRemote);
                    remote.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening the remote: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Puts the stored settings into the settings panel (the reverse of
        /// btnSaveSettings_Click). loadingSettings keeps the change handlers from reacting.
        /// </summary>
        private void loadSettings()
        {
            loadingSettings = true;
            try
            {
                oldConfigFilePath = Settings.Default.ConfigDataPath;
                txtConfFilePath.Items.Clear();
                if (Settings.Default.DataPathMRU != null)
                {
                    foreach (string path in Settings.Default.DataPathMRU)
                    {
                        txtConfFilePath.Items.Add(path);
                    }
                }
                txtConfFilePath.Text = Settings.Default.ConfigDataPath;
                lstIRHardware.Text = Settings.Default.IrHardware;
                txtHostPort.Text = Settings.Default.HostPort;
                cbNewVersionCheck.Checked = Settings.Default.VersionCheck;
                cbBlockSleep.Checked = Settings.Default.BlockSleep;
                cbMinimizeToTray.Checked = Settings.Default.MinToTray;
                cbStartGrabber.Checked = Settings.Default.StartGrabWithServer;
                cbEnableAHKQuickEdit.Checked = Settings.Default.AHKQuickEdit;
                lastDesignerClick = Settings.Default.UndockDesigner;
                cbUndockDeisgner.Checked = lastDesignerClick;
                cbToggleGroupEdit.Checked = Settings.Default.ToggleGroupEdit;
                cbAnimateLayout.Checked = Settings.Default.AnimateLayoutPanel;
                cbScaleLayout.Checked = Settings.Default.ScaleLayouts;
                cbProtectWebRemote.Checked = Settings.Default.ProtectWebRemote;
                cbUSBUIRTBroadcast.Checked = Settings.Default.EnableUSBUIRTBroadcast;
                cbUseExternalEditor.Checked = Settings.Default.UseExternalScriptEditor;
                nudDesignerGridSize.Value = Math.Max(nudDesignerGridSize.Minimum, Math.Min(nudDesignerGridSize.Maximum, Settings.Default.DeisgnerGridSize));
                cbShowLocationColor.Checked = Settings.Default.LocationColors;
                cbEnableIFTTT.Checked = Settings.Default.UseIFTTT;
                txtIFTTTKey.Text = Settings.Default.IFTTTKey;
                txtIFTTTKey.Enabled = cbEnableIFTTT.Checked;
                cbIrc2.Checked = Settings.Default.UseIrc2;
                cbIrc2.Enabled = irc2Found;
                cbEnableZeroConfig.Checked = (Settings.Default.UseBonjour != "no");
                lstButtonPacks.Items.Clear();
                if (Settings.Default.ButtonPacks != null)
                {
                    foreach (string pack in Settings.Default.ButtonPacks)
                    {
                        lstButtonPacks.Items.Add(pack);
                    }
                }
            }
            finally
            {
                loadingSettings = false;
            }
        }

        /// <summary>
        /// Opens the settings panel with the stored settings; save or cancel closes it.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                loadSettings();
                pnlSettings.BringToFront();
                pnlSettings.Visible = true;
                pnlSettings.Enabled = true;
                menuStrip1.Enabled = false;
                pnlMain.Enabled = false;
                pnlNavBar.Enabled = false;
                deviceLayout.Visible = false;
                deviceLayout.Enabled = false;
                deviceLayout.Visible = true;
                txtConfFilePath.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Hidden start, tray and closing

        /// <summary>
        /// A hidden start never shows the window: the start-up runs here instead of in the Load
        /// of a first show. The tray's restore clears the latch and shows the window.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (value && isVisible)
            {
                if (!IsHandleCreated)
                {
                    CreateHandle();
                }
                DeviceConfig_Load(this, EventArgs.Empty);
                if (IsDisposed)
                {
                    return;
                }
                // A first run clears the latch, so the settings are shown.
                value = !isVisible;
            }
            base.SetVisibleCore(value);
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            trayRestoreMenuItem1_Click(sender, e);
        }

        /// <summary>
        /// With "minimize to tray" set, a minimised window leaves the taskbar and is restored from
        /// the tray icon.
        /// </summary>
        private void DeviceConfig_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized && Settings.Default.MinToTray && Visible)
            {
                Visible = false;
            }
        }

        /// <summary>
        /// An open designer asks to save its layout first and may cancel the close. Then the
        /// servers stop, the extra windows close and the settings are saved. Main closes the
        /// socket server and the tray icon after Run returns.
        /// </summary>
        private void DeviceConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (designerVisible)
                {
                    closeCancelled = false;
                    btnDesignLayout_Click(null, null);
                    if (closeCancelled)
                    {
                        closeCancelled = false;
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            killNodeJs();
            try
            {
                stopServerToolStripMenuItem_Click(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            stopUdpServer = true;
            try
            {
                if (grabber != null)
                {
                    grabber.closeGrabberFrame();
                }
                if (localEchoForm != null && !localEchoForm.IsDisposed)
                {
                    localEchoForm.Close();
                }
                if (layoutHelp != null && !layoutHelp.IsDisposed)
                {
                    layoutHelp.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            Settings.Default.Save();
        }

        #endregion
    }
}
