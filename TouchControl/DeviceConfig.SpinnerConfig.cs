/*
 * Handles events for one part of the DeviceConfig form: spinner button definitions, the screen
 * grabber menu, resetting image archives and a few toggles. The spinner editor works like a small
 * state machine. Each of four type radios sets the enabled and cleared state of the whole panel,
 * and each device combo fills its button combo through its own SelectedIndexChanged handler. The
 * confirm handler reads that state, encodes it into strings, writes it through xmlParser and then
 * resets the panel. Grabber menu items create a Grabber lazily and share it through the grabber
 * field, and persistent choices go to the application Settings and are saved at once.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Security.Principal;

namespace TouchControl
{
    //**************************************************************************
    #region - Config Code ***************************************************** 
    //**************************************************************************

    public partial class DeviceConfig : Form
    {
        /// <summary>
        /// Shows the keystroke helper window beside this form while AHK hot-key mode is checked,
        /// and hides it when unchecked. The helper is created once and reused, because unchecking
        /// only hides it.
        /// </summary>
        private void cbAHKHotKeyMode_CheckedChanged(object sender, EventArgs e)
        {
            if (cbAHKHotKeyMode.Checked)
            {
                // show ahk keyhelpers window
                if (kh == null) kh = new KeystrokeHelpers();
                // Height is the bottom of the helper's tab control plus a 25-pixel margin plus the
                // title bar height.
                kh.Height = kh.tcAHKKeyHelpers.Bottom + 25 + SystemInformation.CaptionHeight;
                kh.Show();
                // Places the helper 10 pixels to the right of this form's right edge and 110
                // pixels below this form's top.
                kh.Left = this.Left + this.Width + 10;
                kh.Top = this.Top + 110;
                // Puts focus back in the script box after the helper window opens, so typing
                // continues there.
                txtAHKScript.Focus();
            }
            else
            {
                // hide ahk keyhelpers window
                if (kh != null) kh.Hide();
            }
        }

        /// <summary>
        /// The numeric relay state input is enabled only while the set-state option is chosen. The
        /// handler runs on both checking and unchecking, so the input follows the radio either way.
        /// </summary>
        private void rbGCRelaySetState_CheckedChanged(object sender, EventArgs e)
        {
            if (rbGCRelaySetState.Checked)
            {
                nudGCRelayState.Enabled = true;
            }
            else
            {
                nudGCRelayState.Enabled = false;
            }
        }

        /// <summary>
        /// The UDPServer lives only in this local, so each call creates and starts a new instance.
        /// </summary>
        internal void startUdpServer()
        {
            UDPServer u = new UDPServer();
            u.Start();
        }

        /// <summary>
        /// Rewrites backgrounds.zip with an "Updated &lt;date&gt; &lt;time&gt;" comment and does
        /// nothing if the file is missing. A null sender means the call came from code rather than
        /// the menu; then both the success and the error message boxes are suppressed.
        /// </summary>
        private void resetBackgroundsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Joins ConfigDataPath and the archive name without doubling the separator. "D:\cfg\"
            // gives "D:\cfg\images\backgrounds.zip", and "D:\cfg" reaches the same result through
            // the second branch.
            string imagepath = (TouchControl.Properties.Settings.Default.ConfigDataPath.EndsWith("\\")) ? TouchControl.Properties.Settings.Default.ConfigDataPath + "images\\backgrounds.zip" : TouchControl.Properties.Settings.Default.ConfigDataPath + "\\images\\backgrounds.zip";
            if (File.Exists(imagepath))
            {
                try
                {
                    Ionic.Zip.ZipFile zFile = Ionic.Zip.ZipFile.Read(imagepath);
                    // Date and time use the current culture's short formats, and the same strings
                    // go into both the zip comment and the confirmation text.
                    string day = DateTime.Now.ToShortDateString();
                    string time = DateTime.Now.ToShortTimeString();
                    zFile.Comment = "Updated " + day + " " + time;
                    // Save writes the archive back to the file it was read from, now carrying the
                    // new comment.
                    zFile.Save();
                    zFile.Dispose();
                    if (sender != null) MessageBox.Show("Backgrounds reset on " + day + " @ " + time, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex3)
                {
                    if (sender != null) MessageBox.Show("Error resetting background images.\n\n" + ex3.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Same steps as the backgrounds reset, applied to buttonicons.zip, with the same
        /// null-sender rule for messages.
        /// </summary>
        private void resetButtonIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both branches give ConfigDataPath\images\buttonicons.zip, whether or not the setting
            // ends with a backslash.
            string iconpath = (TouchControl.Properties.Settings.Default.ConfigDataPath.EndsWith("\\")) ? TouchControl.Properties.Settings.Default.ConfigDataPath + "images\\buttonicons.zip" : TouchControl.Properties.Settings.Default.ConfigDataPath + "\\images\\buttonicons.zip";
            if (File.Exists(iconpath))
            {
                try
                {
                    Ionic.Zip.ZipFile zFile = Ionic.Zip.ZipFile.Read(iconpath);
                    string day = DateTime.Now.ToShortDateString();
                    string time = DateTime.Now.ToShortTimeString();
                    zFile.Comment = "Updated " + day + " " + time;
                    zFile.Save();
                    zFile.Dispose();
                    if (sender != null) MessageBox.Show("Button icons reset on " + day + " @ " + time, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex5)
                {
                    if (sender != null) MessageBox.Show("Error resetting button icon images.\n\n" + ex5.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Same steps again for sliderimages.zip: stamp the comment, save, and report only when
        /// called from the menu.
        /// </summary>
        private void resetSliderImagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sliderpath = (TouchControl.Properties.Settings.Default.ConfigDataPath.EndsWith("\\")) ? TouchControl.Properties.Settings.Default.ConfigDataPath + "images\\sliderimages.zip" : TouchControl.Properties.Settings.Default.ConfigDataPath + "\\images\\sliderimages.zip";
            if (File.Exists(sliderpath))
            {
                try
                {
                    Ionic.Zip.ZipFile zFile = Ionic.Zip.ZipFile.Read(sliderpath);
                    string day = DateTime.Now.ToShortDateString();
                    string time = DateTime.Now.ToShortTimeString();
                    zFile.Comment = "Updated " + day + " " + time;
                    zFile.Save();
                    zFile.Dispose();
                    if (sender != null) MessageBox.Show("Slider images reset on " + day + " @ " + time, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex5)
                {
                    if (sender != null) MessageBox.Show("Error resetting slider images.\n\n" + ex5.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Stamps the iPad and the iPhone remote layout archives with one shared "Updated" comment.
        /// Unlike the menu resets it shows no messages, and an archive that cannot be read or saved
        /// is deleted instead.
        /// </summary>
        private void resetLayoutImages()
        {
            // Taken once, before both archives, so both receive the same timestamp even if the
            // minute changes between them.
            string day = DateTime.Now.ToShortDateString();
            string time = DateTime.Now.ToShortTimeString();
            string imagepath = TouchControl.Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? TouchControl.Properties.Settings.Default.ConfigDataPath + "images\\touchcontrol_remote_layouts_ipad.zip" : TouchControl.Properties.Settings.Default.ConfigDataPath + "\\images\\touchcontrol_remote_layouts_ipad.zip";
            if (File.Exists(imagepath))
            {
                try
                {
                    Ionic.Zip.ZipFile zFile = Ionic.Zip.ZipFile.Read(imagepath);
                    zFile.Comment = "Updated " + day + " " + time;
                    zFile.Save();
                    zFile.Dispose();
                }
                catch (Exception)
                {
                    // could not update zip - delete the original
                    try
                    {
                        // A failure to delete is ignored, so the method goes on to the iPhone
                        // archive either way.
                        File.Delete(imagepath);
                    }
                    catch
                    {

                    }
                }
            }
            // The second archive follows the same steps: stamp it, or delete it if stamping
            // throws.
            string dbpath = TouchControl.Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? TouchControl.Properties.Settings.Default.ConfigDataPath + "images\\touchcontrol_remote_layouts_iphone.zip" : TouchControl.Properties.Settings.Default.ConfigDataPath + "\\images\\touchcontrol_remote_layouts_iphone.zip";
            if (File.Exists(dbpath))
            {
                try
                {
                    Ionic.Zip.ZipFile zFile = Ionic.Zip.ZipFile.Read(dbpath);
                    zFile.Comment = "Updated " + day + " " + time;
                    zFile.Save();
                    zFile.Dispose();
                }
                catch (Exception)
                {
                    try
                    {
                        File.Delete(dbpath);
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Puts the grabber frame coordinates back to four fixed integers, stored as an ArrayList
        /// in the GrabberFrame setting. Any open frame is closed first.
        /// </summary>
        private void resetGrabberCoordinatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // close current frame if open
            if (grabber != null) grabber.closeGrabberFrame();

            // set default values
            ArrayList al = new ArrayList();
            // The four values are kept as boxed ints, in the order the setting stores them.
            al.Add(91);
            al.Add(69);
            al.Add(318);
            al.Add(340);

            // update settings and save
            TouchControl.Properties.Settings.Default.GrabberFrame = al;
            // Save writes the changed setting to the user's settings store now, so it survives a
            // restart.
            TouchControl.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Does nothing until a Grabber exists; in this form the grabber is created only by
        /// screenGrabToolStripMenuItem_Click.
        /// </summary>
        internal void showScreenGrabberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // turns on the grabber frame and settings
            if (grabber != null)
            {
                grabber.ShowGrabberFrame();
                // Swaps the two menu items while the frame is shown: the grab item appears and the
                // show-grabber item hides.
                this.screenGrabToolStripMenuItem.Visible = true;
                this.showScreenGrabberToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Flips the check mark by hand, writes the new state to the AeroDisabled setting and saves
        /// it, then closes any open grabber frame.
        /// </summary>
        private void disableAeroWhileGrabbingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The setting is always taken from the check mark's new value, so the two stay in
            // step.
            disableAeroWhileGrabbingToolStripMenuItem.Checked = !disableAeroWhileGrabbingToolStripMenuItem.Checked;
            TouchControl.Properties.Settings.Default.AeroDisabled = disableAeroWhileGrabbingToolStripMenuItem.Checked;
            TouchControl.Properties.Settings.Default.Save();

            // close current frame if open
            if (grabber != null)
            {
                // ControlAero is called with true on the frame before it closes, whatever the new
                // check state is.
                grabber.frame.ControlAero(true);
                grabber.closeGrabberFrame();
            }
        }

        // grabber
        internal void screenGrabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The first click only constructs the Grabber. Later clicks reopen its frame when no
            // grab is running, or flash it while one is in progress.
            if (grabber == null)
            {
                grabber = new Grabber();
            }
            else
            {
                if (!grabber.grabbing)
                {
                    grabber.ShowFrame();
                }
                else
                {
                    grabber.FlashGrabber();
                }
            }
        }

        /// <summary>
        /// Refreshes three troubleshooting check marks from the saved settings on each click, so
        /// they match the stored values.
        /// </summary>
        private void troubleshootingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            disableAeroWhileGrabbingToolStripMenuItem.Checked = TouchControl.Properties.Settings.Default.AeroDisabled;
            localCommandEchoToolStripMenuItem.Checked = TouchControl.Properties.Settings.Default.LocalEcho;
            useFrameGrabberToolStripMenuItem.Checked = TouchControl.Properties.Settings.Default.GrabberServeFrames;
        }

        /// <summary>
        /// Rebuilds the min-max button list for the chosen device. It clears the list, adds element
        /// 0 of each row returned by XmlLoadDeviceButtons, and selects the first button. An empty
        /// device list or an empty-string selection leaves the button list empty.
        /// </summary>
        private void cbSpinnerMMDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbSpinnerMMButton.Items.Clear();
            if (cbSpinnerMMDevice.Items.Count > 0 && (string)cbSpinnerMMDevice.SelectedItem != "")
            {
                // Each row is a string array; element 0 is the button name shown in the combo.
                foreach (string[] s in xmlParser.XmlLoadDeviceButtons((string)cbSpinnerMMDevice.SelectedItem))
                {
                    cbSpinnerMMButton.Items.Add(s[0]);
                }
                if (cbSpinnerMMButton.Items.Count > 0) cbSpinnerMMButton.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Works like the min-max list, but when the device has any buttons an "[all]" entry goes
        /// first. btnAddCustomSpinnerButton_Click expands that entry into every button.
        /// </summary>
        private void cbCustomSpinnerDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbCustomSpinnerButton.Items.Clear();
            if (cbCustomSpinnerDevice.Items.Count > 0 && (string)cbCustomSpinnerDevice.SelectedItem != "")
            {
                ArrayList al = xmlParser.XmlLoadDeviceButtons((string)cbCustomSpinnerDevice.SelectedItem);
                if (al.Count > 0) cbCustomSpinnerButton.Items.Add("[all]");
                foreach (string[] s in al)
                {
                    cbCustomSpinnerButton.Items.Add(s[0]);
                }
                // Index 1 is the first real button. For a device with buttons A and B the list is
                // "[all]", "A", "B", and A is selected. A device with no buttons leaves the list
                // empty with nothing selected.
                if (cbCustomSpinnerButton.Items.Count > 1) cbCustomSpinnerButton.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Sets up the panel for the numeric min-max type. Min, max, increment, the display-type
        /// group and the min-max device and button combos are enabled, the other types' controls
        /// are disabled or cleared, and the watcher box is enabled. CheckedChanged also fires on
        /// the radio being unchecked, so only the newly checked one does this work.
        /// </summary>
        private void rbSpinnerTypeNumericMinMax_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSpinnerTypeNumericMinMax.Checked)
            {
                nudSpinnerN09Sections.Enabled = false;
                cbSpinnerN09Device.Items.Clear();
                cbSpinnerN09Device.Enabled = false;
                grpMMType.Enabled = true;
                nudSpinnerMMMin.Enabled = true;
                nudSpinnerMMMax.Enabled = true;
                nudSpinnerMMInc.Enabled = true;
                cbSpinnerMMDevice.Enabled = true;
                cbSpinnerMMButton.Enabled = true;
                cbSpinnerMMDevice.Items.Clear();
                cbSpinnerMMButton.Items.Clear();
                // The device list is reloaded from XML on every switch to this type, so it
                // reflects the current device data.
                ArrayList devices = xmlParser.XmlLoadAllDevices(true);
                foreach (string[] s in devices)
                {
                    cbSpinnerMMDevice.Items.Add(s[0]);
                }
                if (cbSpinnerMMDevice.Items.Count > 0)
                {
                    // Selecting the first device fills and selects its button list
                    // (cbSpinnerMMDevice_SelectedIndexChanged).
                    cbSpinnerMMDevice.SelectedIndex = 0;
                }
                tbSpinnerCustomButtons.Enabled = false;
                cbCustomSpinnerDevice.Items.Clear();
                cbCustomSpinnerButton.Items.Clear();
                cbCustomSpinnerDevice.Enabled = false;
                cbCustomSpinnerButton.Enabled = false;
                btnCustomSpinnerButtonUp.Enabled = false;
                btnCustomSpinnerButtonDown.Enabled = false;
                txtSpinnerFreeText.Enabled = false;
                lstSpinnerFreeText.Enabled = false;
                btnSpinnerFreeTextDown.Enabled = false;
                btnSpinnerFreeTextUp.Enabled = false;
                btnAddSpinnerFreeText.Enabled = false;
                btnRemoveSpinnerFreeText.Enabled = false;
                btnSpinnerShowHideScript.Enabled = false;
                cbSpinnerDisplayTable.Enabled = false;
                cbSpinnerDisplayGrid.Enabled = false;
                cbSpinnerGridHorzScroll.Enabled = false;
                cbSpinnerAutoHide.Enabled = true;
                btnAddCustomSpinnerButton.Enabled = false;
                btnRemoveCustomSpinnerButton.Enabled = false;
                cbSpinnerDocked.Enabled = true;
                cbSpinnerDisplayGrid.Enabled = false;
                // Unchecking, and not only disabling, matters: the confirm handler reads Checked
                // even on disabled boxes, so a left-over grid check would make the display
                // selection GRID.
                cbSpinnerDisplayGrid.Checked = false;
                cbSpinnerGridHorzScroll.Enabled = false;
                cbSpinnerGridHorzScroll.Checked = false;
                // Min-max spinners accept a watcher value.
                txtSpinWatcher.Enabled = true;
            }
        }

        /// <summary>
        /// Sets up the panel for the 0-9 numeric type. The section count and the device list are
        /// enabled, everything else is off, and the watcher box is disabled; the confirm handler
        /// also clears the watcher text for this type.
        /// </summary>
        private void rbSpinnerTypeNumeric09_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSpinnerTypeNumeric09.Checked)
            {
                // Picks the device list that has a selection. lstAllDevices wins if both have one,
                // and loaded stays null if neither does.
                ListView loaded = null;
                if (lstAllDevices.SelectedItems.Count > 0) loaded = lstAllDevices;
                else if (lstDevices.SelectedItems.Count > 0) loaded = lstDevices;

                nudSpinnerN09Sections.Enabled = true;
                try
                {
                    // Prefills the section count from the IR repeat value stored for the selected
                    // device and button. If nothing is selected, the lookup throws, or the value
                    // is outside the control's range, the empty catch leaves the current value in
                    // place.
                    nudSpinnerN09Sections.Value = Convert.ToInt32(xmlParser.XmlGetIrRepeat(loaded.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text));
                }
                catch
                {

                }
                // Disabled while its items are replaced, and enabled again after the first device
                // is selected.
                cbSpinnerN09Device.Enabled = false;
                cbSpinnerN09Device.Items.Clear();
                ArrayList devices = xmlParser.XmlLoadAllDevices(true);
                foreach (string[] s in devices)
                {
                    cbSpinnerN09Device.Items.Add(s[0]);
                }
                if (cbSpinnerN09Device.Items.Count > 0)
                {
                    // The first device becomes the default source of the 0-9 buttons.
                    cbSpinnerN09Device.SelectedIndex = 0;
                }
                cbSpinnerN09Device.Enabled = true;
                grpMMType.Enabled = false;
                nudSpinnerMMMin.Enabled = false;
                nudSpinnerMMMax.Enabled = false;
                nudSpinnerMMInc.Enabled = false;
                cbSpinnerMMDevice.Items.Clear();
                cbSpinnerMMDevice.Enabled = false;
                cbSpinnerMMButton.Items.Clear();
                cbSpinnerMMButton.Enabled = false;
                tbSpinnerCustomButtons.Enabled = false;
                cbCustomSpinnerDevice.Items.Clear();
                cbCustomSpinnerButton.Items.Clear();
                cbCustomSpinnerDevice.Enabled = false;
                cbCustomSpinnerButton.Enabled = false;
                btnCustomSpinnerButtonUp.Enabled = false;
                btnCustomSpinnerButtonDown.Enabled = false;
                txtSpinnerFreeText.Enabled = false;
                lstSpinnerFreeText.Enabled = false;
                btnSpinnerFreeTextDown.Enabled = false;
                btnSpinnerFreeTextUp.Enabled = false;
                btnAddSpinnerFreeText.Enabled = false;
                btnRemoveSpinnerFreeText.Enabled = false;
                btnSpinnerShowHideScript.Enabled = false;
                cbSpinnerDisplayTable.Enabled = false;
                cbSpinnerDisplayGrid.Enabled = false;
                cbSpinnerGridHorzScroll.Enabled = false;
                cbSpinnerAutoHide.Enabled = true;
                btnAddCustomSpinnerButton.Enabled = false;
                btnRemoveCustomSpinnerButton.Enabled = false;
                cbSpinnerDocked.Enabled = true;
                cbSpinnerDisplayGrid.Enabled = false;
                cbSpinnerDisplayGrid.Checked = false;
                cbSpinnerGridHorzScroll.Enabled = false;
                cbSpinnerGridHorzScroll.Checked = false;
                // Watcher input is off for this type.
                txtSpinWatcher.Enabled = false;
            }
        }

        /// <summary>
        /// Sets up the panel for a custom spinner built from chosen buttons of any device. The
        /// custom-button list, device and button combos, reorder and add/remove buttons and the
        /// grid option are enabled; the other types' controls are disabled and cleared.
        /// </summary>
        private void rbSpinnerTypeCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSpinnerTypeCustom.Checked)
            {
                tbSpinnerCustomButtons.Enabled = true;
                nudSpinnerN09Sections.Enabled = false;
                cbSpinnerN09Device.Items.Clear();
                cbSpinnerN09Device.Enabled = false;
                grpMMType.Enabled = false;
                nudSpinnerMMMin.Enabled = false;
                nudSpinnerMMMax.Enabled = false;
                nudSpinnerMMInc.Enabled = false;
                cbSpinnerMMDevice.Items.Clear();
                cbSpinnerMMButton.Items.Clear();
                cbSpinnerMMDevice.Enabled = false;
                cbSpinnerMMButton.Enabled = false;
                txtSpinnerFreeText.Enabled = false;
                lstSpinnerFreeText.Enabled = false;
                btnSpinnerFreeTextDown.Enabled = false;
                btnSpinnerFreeTextUp.Enabled = false;
                btnAddSpinnerFreeText.Enabled = false;
                btnRemoveSpinnerFreeText.Enabled = false;
                cbCustomSpinnerDevice.Items.Clear();
                cbCustomSpinnerButton.Items.Clear();
                cbCustomSpinnerDevice.Enabled = true;
                cbCustomSpinnerButton.Enabled = true;
                btnCustomSpinnerButtonUp.Enabled = true;
                btnCustomSpinnerButtonDown.Enabled = true;
                btnAddCustomSpinnerButton.Enabled = true;
                btnRemoveCustomSpinnerButton.Enabled = true;
                btnSpinnerShowHideScript.Enabled = false;
                cbSpinnerDisplayTable.Enabled = false;
                // Grid display is offered only for custom spinners. Horizontal scroll is enabled
                // later by cbSpinnerDisplayGrid_CheckedChanged once the grid box is checked.
                cbSpinnerDisplayGrid.Enabled = true;
                cbSpinnerAutoHide.Enabled = true;
                cbSpinnerDocked.Enabled = true;
                ArrayList devices = xmlParser.XmlLoadAllDevices(true);
                foreach (string[] s in devices)
                {
                    cbCustomSpinnerDevice.Items.Add(s[0]);
                }
                // The device list is filled before the first device is selected, so the selection
                // handler has items to work with.
                if (cbCustomSpinnerDevice.Items.Count > 0)
                {
                    // Selecting the first device fills and selects its button list
                    // (cbCustomSpinnerDevice_SelectedIndexChanged).
                    cbCustomSpinnerDevice.SelectedIndex = 0;
                }
                // Custom spinners accept a watcher value.
                txtSpinWatcher.Enabled = true;
            }
        }

        /// <summary>
        /// Sets up the panel for a list of typed entries. The text box, entry list and its buttons,
        /// the script toggle and the table display are enabled. Grid, auto-hide and docking are
        /// unchecked and disabled, so at confirm time a free-text spinner ends up as TABLE or NO.
        /// </summary>
        private void rbSpinnerTypeFreeText_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSpinnerTypeFreeText.Checked)
            {
                txtSpinnerFreeText.Enabled = true;
                lstSpinnerFreeText.Enabled = true;
                btnSpinnerFreeTextDown.Enabled = true;
                btnSpinnerFreeTextUp.Enabled = true;
                btnAddSpinnerFreeText.Enabled = true;
                btnRemoveSpinnerFreeText.Enabled = true;
                btnSpinnerShowHideScript.Enabled = true;
                cbSpinnerDisplayTable.Enabled = true;
                cbSpinnerDisplayGrid.Enabled = false;
                cbSpinnerDisplayGrid.Checked = false;
                cbSpinnerGridHorzScroll.Enabled = false;
                cbSpinnerGridHorzScroll.Checked = false;
                // Auto-hide and docking are cleared here, not only disabled, because the confirm
                // handler reads their Checked state.
                cbSpinnerAutoHide.Checked = false;
                cbSpinnerAutoHide.Enabled = false;
                cbSpinnerDocked.Checked = false;
                cbSpinnerDocked.Enabled = false;
                tbSpinnerCustomButtons.Enabled = false;
                nudSpinnerN09Sections.Enabled = false;
                cbSpinnerN09Device.Items.Clear();
                cbSpinnerN09Device.Enabled = false;
                grpMMType.Enabled = false;
                nudSpinnerMMMin.Enabled = false;
                nudSpinnerMMMax.Enabled = false;
                nudSpinnerMMInc.Enabled = false;
                cbSpinnerMMDevice.Items.Clear();
                cbSpinnerMMButton.Items.Clear();
                cbSpinnerMMDevice.Enabled = false;
                cbSpinnerMMButton.Enabled = false;
                cbCustomSpinnerDevice.Items.Clear();
                cbCustomSpinnerButton.Items.Clear();
                cbCustomSpinnerDevice.Enabled = false;
                cbCustomSpinnerButton.Enabled = false;
                btnCustomSpinnerButtonUp.Enabled = false;
                btnCustomSpinnerButtonDown.Enabled = false;
                btnAddCustomSpinnerButton.Enabled = false;
                btnRemoveCustomSpinnerButton.Enabled = false;
                // Free-text spinners keep the watcher box enabled.
                txtSpinWatcher.Enabled = true;
            }
        }

        /// <summary>
        /// Auto-hide depends on docking: it can be set only while docked, and undocking clears and
        /// disables it.
        /// </summary>
        private void cbSpinnerDocked_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSpinnerDocked.Checked)
            {
                cbSpinnerAutoHide.Enabled = true;
            }
            else
            {
                cbSpinnerAutoHide.Checked = false;
                cbSpinnerAutoHide.Enabled = false;
            }
        }

        /// <summary>
        /// Table display excludes docking and auto-hide, so both are cleared and disabled.
        /// Unchecking the table does not enable them again; choosing another spinner type does.
        /// </summary>
        private void cbSpinnerDisplayTable_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSpinnerDisplayTable.Checked)
            {
                cbSpinnerDocked.Checked = false;
                cbSpinnerDocked.Enabled = false;
                cbSpinnerAutoHide.Checked = false;
                cbSpinnerAutoHide.Enabled = false;
            }
        }

        /// <summary>
        /// Horizontal scroll is available only with the grid display, and any change to the grid
        /// box resets it to unchecked.
        /// </summary>
        private void cbSpinnerDisplayGrid_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSpinnerDisplayGrid.Checked) cbSpinnerGridHorzScroll.Enabled = true;
            else cbSpinnerGridHorzScroll.Enabled = false;
            cbSpinnerGridHorzScroll.Checked = false;
        }

        /// <summary>
        /// Saves the spinner definition for the button selected in lstButtons, on the device
        /// selected in lstAllDevices or lstDevices. It validates the watcher and derives a display
        /// keyword. For the chosen type it calls XmlEditButton with a type name and
        /// XmlUpdateLearnedCode with an encoded string. It then resets the panel to its 0-9
        /// default, reloads the button list and re-enables the main form.
        /// </summary>
        private void btnConfirmSpinnerButtonConfig_Click(object sender, EventArgs e)
        {
            try
            {
                //validate/format the watcher
                if (txtSpinWatcher.Text.Trim() != "")
                {
                    // A watcher such as "%volume%" passes after trimming; "volume" or "%volume" is
                    // rejected, and an empty box skips the check.
                    if (txtSpinWatcher.Text.Trim().StartsWith("%") && txtSpinWatcher.Text.Trim().EndsWith("%"))
                    {

                    }
                    else
                    {
                        MessageBox.Show("The watcher value must begin and end with \"%\".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Returning here skips everything below, including the final block that
                        // re-enables the form, so the user stays in the panel to correct the
                        // value.
                        return;
                    }
                }

                //get the loaded device so that we can modify its buttons
                ListView loaded = null;
                // Same selection rule as in rbSpinnerTypeNumeric09_CheckedChanged: the all-devices
                // list comes first.
                if (lstAllDevices.SelectedItems.Count > 0) loaded = lstAllDevices;
                else if (lstDevices.SelectedItems.Count > 0) loaded = lstDevices;

                //get the display selection
                string displaySelection = "";
                // The first match wins: TABLE, then GRID, then BOTH for auto-hide plus docked, YES
                // for auto-hide alone, DOCK for docked alone, otherwise NO. For example, with grid
                // and table unchecked and both auto-hide and docked checked, the result is BOTH.
                if (cbSpinnerDisplayTable.Checked)
                {
                    displaySelection = "TABLE";
                }
                else if (cbSpinnerDisplayGrid.Checked)
                {
                    displaySelection = "GRID";
                }
                else if (cbSpinnerAutoHide.Checked && cbSpinnerDocked.Checked)
                {
                    displaySelection = "BOTH";
                }
                else if (cbSpinnerAutoHide.Checked)
                {
                    displaySelection = "YES";
                }
                else if (cbSpinnerDocked.Checked)
                {
                    displaySelection = "DOCK";
                }
                else
                {
                    displaySelection = "NO";
                }

                if (rbSpinnerTypeNumeric09.Checked)
                {
                    // The watcher is not stored for 0-9 spinners, so its text is cleared before
                    // saving.
                    txtSpinWatcher.Text = "";
                    if (cbSpinnerN09Device.Items.Count > 0)
                    {
                        // check that the device has all of the numeric buttons 0-9
                        for (int i = 0; i <= 9; i++)
                        {
                            // Looks for buttons named "0" through "9". At the first missing one
                            // the user is asked once: No aborts without saving, and Yes ends the
                            // check and saves anyway.
                            if (!xmlParser.XmlButtonExistsInDevice((string)cbSpinnerN09Device.SelectedItem, i.ToString()))
                            {
                                if (MessageBox.Show("Cannot find all numeric buttons 0-9 in device \"" + (string)cbSpinnerN09Device.SelectedItem + "\".  Continue?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) return;
                                break;
                            }
                        }
                        // Stores the type name numeric_0-9 with the section count as text. Unlike
                        // the other types, no watcher is passed.
                        xmlParser.XmlEditButton(loaded.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, lstButtons.SelectedItems[0].SubItems[1].Text.ToLower(), "numeric_0-9", "0", nudSpinnerN09Sections.Value.ToString(), null, null, "", null, null);
                        // The learned code is "<device>:<display>", for example "Amp:DOCK", and
                        // the section count is also passed as an int.
                        xmlParser.XmlUpdateLearnedCode(loaded.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, (string)cbSpinnerN09Device.SelectedItem + ":" + displaySelection, (int)nudSpinnerN09Sections.Value, "", true);
                    }
                    else
                    {
                        // Without any device to take the digits from, nothing is saved and the
                        // panel stays open.
                        MessageBox.Show("No devices found.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (rbSpinnerTypeNumericMinMax.Checked)
                {
                    // Stays empty if neither display-type radio is checked, which leaves an empty
                    // field in the learned code.
                    string mmdisplaytype = "";
                    if (rbSpinnerMMTypeNumbers.Checked)
                    {
                        mmdisplaytype = "numbers";
                    }
                    else if (rbSpinnerMMTypeBars.Checked)
                    {
                        mmdisplaytype = "bars";
                    }

                    // The watcher is passed only when its box is enabled and non-empty; otherwise
                    // null is passed.
                    string watcher = (txtSpinWatcher.Enabled && txtSpinWatcher.Text.Trim() != "") ? txtSpinWatcher.Text.Trim() : null;
                    xmlParser.XmlEditButton(loaded.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, lstButtons.SelectedItems[0].SubItems[1].Text.ToLower(), "numeric_min-max", "0", "1", watcher, null, "", null, null);
                    // The learned code has six colon-separated fields: min, max, increment,
                    // device^button, display type and display selection. For example, min 0, max
                    // 100, increment 5, device Amp, button Vol, numbers and no display options
                    // give "0:100:5:Amp^Vol:numbers:NO".
                    xmlParser.XmlUpdateLearnedCode(loaded.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, nudSpinnerMMMin.Value.ToString() + ":" + nudSpinnerMMMax.Value.ToString() + ":" + nudSpinnerMMInc.Value.ToString() + ":" + (string)cbSpinnerMMDevice.SelectedItem + "^" + (string)cbSpinnerMMButton.SelectedItem + ":" + mmdisplaytype + ":" + displaySelection, 1, "", true);
                }
                else if (rbSpinnerTypeCustom.Checked)
                {
                    StringBuilder sb = new StringBuilder();
                    // Each list entry has the form "button [device]", as written by
                    // btnAddCustomSpinnerButton_Click. It is split back into device^button, and
                    // every pair ends with "|". For example, "Vol Up [Amp]" gives "Amp^Vol Up|".
                    foreach (string s in tbSpinnerCustomButtons.Items)
                    {
                        string device = s.Split('[')[1].Trim().Split(']')[0].Trim();
                        string button = s.Split('[')[0].Trim();
                        sb.Append(device + "^" + button + "|");
                    }
                    string watcher = (txtSpinWatcher.Enabled && txtSpinWatcher.Text.Trim() != "") ? txtSpinWatcher.Text.Trim() : null;
                    // Horizontal grid scroll is stored as "1" or "0" in the argument where the
                    // other types pass "0".
                    xmlParser.XmlEditButton(loaded.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, lstButtons.SelectedItems[0].SubItems[1].Text.ToLower(), "custom", cbSpinnerGridHorzScroll.Checked ? "1" : "0", "1", watcher, null, "", null, null);
                    // The learned code is the pair list, then ":" and the display selection, for
                    // example "Amp^Vol Up|Amp^Vol Down|:GRID".
                    xmlParser.XmlUpdateLearnedCode(loaded.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, sb.ToString() + ":" + displaySelection, 1, "", true);
                }
                else if (rbSpinnerTypeFreeText.Checked)
                {
                    StringBuilder sb = new StringBuilder();
                    // A "|" follows each entry, so entries "Low" and "High" with table display
                    // give "Low|High|:TABLE".
                    foreach (string s in lstSpinnerFreeText.Items)
                    {
                        sb.Append(s + "|");
                    }
                    string watcher = (txtSpinWatcher.Enabled && txtSpinWatcher.Text.Trim() != "") ? txtSpinWatcher.Text.Trim() : null;
                    xmlParser.XmlEditButton(loaded.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, lstButtons.SelectedItems[0].SubItems[1].Text.ToLower(), "freeText", "0", "1", watcher, null, "", null, null);
                    xmlParser.XmlUpdateLearnedCode(loaded.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, sb.ToString() + ":" + displaySelection, 1, "", true);

                    //clear out script values if they exist
                    xmlParser.XmlSetButtonScript(loaded.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, "", "", txtSpinnerScript.Text);
                    // After XmlSetButtonScript is called with two empty strings and the script box
                    // text, the script controls are reset for the next use.
                    txtSpinnerScript.Text = "";
                    cbSpinnerScript.Checked = false;
                    txtSpinnerScript.Enabled = false;
                }

                // clean everything up
                pnlDefineSpinner.Visible = false;
                // SendToBack also moves the hidden panel below the other controls in z-order.
                pnlDefineSpinner.SendToBack();

                // If the radio was not already checked, this runs
                // rbSpinnerTypeNumeric09_CheckedChanged, which refills and enables the 0-9
                // controls. The lines below then clear and disable them, so this order must be
                // kept.
                rbSpinnerTypeNumeric09.Checked = true;

                nudSpinnerN09Sections.Value = 1;
                nudSpinnerN09Sections.Enabled = false;

                cbSpinnerN09Device.Items.Clear();
                cbSpinnerN09Device.Enabled = false;

                cbSpinnerMMDevice.Items.Clear();
                cbSpinnerMMButton.Items.Clear();
                cbSpinnerMMDevice.Enabled = false;
                cbSpinnerMMButton.Enabled = false;

                // Min-max values go back to 0 and 1 with increment 1, and the display type goes
                // back to numbers.
                nudSpinnerMMMin.Value = 0;
                nudSpinnerMMMax.Value = 1;
                nudSpinnerMMInc.Value = 1;
                nudSpinnerMMMin.Enabled = false;
                nudSpinnerMMMax.Enabled = false;
                nudSpinnerMMInc.Enabled = false;
                rbSpinnerMMTypeNumbers.Checked = true;
                grpMMType.Enabled = false;

                cbCustomSpinnerDevice.Items.Clear();
                cbCustomSpinnerButton.Items.Clear();
                cbCustomSpinnerButton.Enabled = false;
                cbCustomSpinnerDevice.Enabled = false;
                // The custom-button list is emptied so the next definition starts blank.
                tbSpinnerCustomButtons.Items.Clear();
                tbSpinnerCustomButtons.Enabled = false;

                lstSpinnerFreeText.Items.Clear();
                lstSpinnerFreeText.Enabled = false;
                txtSpinnerFreeText.Text = "";

                // The watcher text is cleared for every type, not only for 0-9.
                txtSpinWatcher.Text = "";

                //reload the device
                int selectedButtonIndex = lstButtons.SelectedIndices[0];
                // loadButtonList rebuilds lstButtons from XML so the saved change shows.
                // EnsureVisible then scrolls back to the row index that was selected before the
                // reload.
                if (lstAllDevices.SelectedItems.Count > 0) loadButtonList(xmlParser.XmlLoadAllDeviceButtons(lstAllDevices.SelectedItems[0].Text, 0));
                else if (lstDevices.SelectedItems.Count > 0) loadButtonList(xmlParser.XmlLoadAllDeviceButtons(lstDevices.SelectedItems[0].Text, 0));
                lstButtons.EnsureVisible(selectedButtonIndex);

                // if we don't do this, it defaults to the slider autohide setting
                cbSpinnerAutoHide.Checked = false;
            }
            catch (Exception ex)
            {
                // Any exception above, such as a failed XML write or a missing selection, is shown
                // here, and execution continues into the restore block below.
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            //redraw device layout and resume normal operations
            deviceLayout.Visible = false;
            // This block runs after success and after a caught exception, but not after the early
            // returns inside the try.
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            // Hiding and reshowing deviceLayout before this call makes it redraw with the new
            // button definition.
            deviceLayout.findNewCurrentButton();
            // Ends the configure session: cancelScriptEditWatcher is called with true, and the
            // current device and button names are cleared.
            cancelScriptEditWatcher(true);
            currentConfigureDevice = "";
            currentConfigureButton = "";
        }

        /// <summary>
        /// Adds entries to the custom spinner list in the form "button [device]", which the confirm
        /// handler splits apart again. Choosing "[all]" adds every button of the current device and
        /// selects the first list entry; otherwise the chosen button is added and selected.
        /// </summary>
        private void btnAddCustomSpinnerButton_Click(object sender, EventArgs e)
        {
            if ((string)cbCustomSpinnerButton.SelectedItem == "[all]")
            {
                // add all buttons to target list box
                foreach (string s in cbCustomSpinnerButton.Items)
                {
                    // Skips the "[all]" placeholder itself, so only real button names are added.
                    if (s != "[all]") tbSpinnerCustomButtons.Items.Add(s + " [" + (string)cbCustomSpinnerDevice.SelectedItem + "]");
                }
                if (tbSpinnerCustomButtons.Items.Count > 0) tbSpinnerCustomButtons.SelectedIndex = 0;
            }
            else
            {
                // add the button target list box
                tbSpinnerCustomButtons.Items.Add((string)cbCustomSpinnerButton.SelectedItem + " [" + (string)cbCustomSpinnerDevice.SelectedItem + "]");
                // Selecting by string picks the first matching entry if the same text is already
                // in the list.
                tbSpinnerCustomButtons.SelectedItem = (string)cbCustomSpinnerButton.SelectedItem + " [" + (string)cbCustomSpinnerDevice.SelectedItem + "]";
            }
        }
    }

    #endregion
}
