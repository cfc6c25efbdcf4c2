/*
 * Runs the spinner and slider button editors and the device export and import menu items. The
 * slider editor keeps its settings in one colon-separated learned code: minimum, maximum,
 * increment and initial value, then device^button pairs whose positions depend on the mode. The
 * confirm handler builds that string, and the mode and release handlers split it back to preselect
 * their combos. Every confirm and cancel path resets its editor, re-enables the main panel, menu,
 * layout and nav bar, refreshes the layout's current button and clears currentConfigureDevice and
 * currentConfigureButton. Export writes one device node to a timestamped XML file in the config
 * path's export folder, and import adds such a file's device only if no device of that name
 * exists.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;
using ZeroconfService;
using System.Timers;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Web;
using System.IO.Ports;
using Ionic.Zip;
using System.Security.Policy;

namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
        /***************************************************
         * Event Handlers
         ***************************************************/
        private void btnRemoveCustomSliderButton_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selection, where SelectedIndex is -1.
            if (tbSpinnerCustomButtons.SelectedIndex >= 0)
            {
                // The old index is kept so a neighbour can be selected after removal: removing
                // index 2 of five items selects the new index 1, and removing index 0 selects
                // whatever moved into index 0.
                int intLastIndex = tbSpinnerCustomButtons.SelectedIndex;
                tbSpinnerCustomButtons.Items.RemoveAt(tbSpinnerCustomButtons.SelectedIndex);
                // When the list is now empty no selection is set, since any index would be out of
                // range.
                if (tbSpinnerCustomButtons.Items.Count > 0)
                {
                    if (intLastIndex > 0)
                        intLastIndex--;
                    tbSpinnerCustomButtons.SelectedIndex = intLastIndex;
                }
            }
        }

        /// <summary>
        /// Adds the typed text to the free-text list. Empty text is ignored and duplicates are not
        /// checked, so the same string can be added twice.
        /// </summary>
        private void btnAddSpinnerFreeText_Click(object sender, EventArgs e)
        {
            if (txtSpinnerFreeText.Text != "")
            {
                lstSpinnerFreeText.Items.Add(txtSpinnerFreeText.Text);
                lstSpinnerFreeText.Text = "";
                // The new entry is selected by value, so with duplicate strings the first matching
                // item is selected.
                lstSpinnerFreeText.SelectedItem = txtSpinnerFreeText.Text;
            }
        }

        /// <summary>
        /// Moves the selected entry back into the text box for editing. The text is copied out
        /// before RemoveAt so it is not lost, and focus goes to the box so it can be changed and
        /// added again.
        /// </summary>
        private void btnRemoveSpinnerFreeText_Click(object sender, EventArgs e)
        {
            if (lstSpinnerFreeText.SelectedIndex >= 0)
            {
                txtSpinnerFreeText.Text = ((string)lstSpinnerFreeText.SelectedItem);
                lstSpinnerFreeText.Items.RemoveAt(lstSpinnerFreeText.SelectedIndex);
                txtSpinnerFreeText.Focus();
            }
        }

        /// <summary>
        /// Toggles the spinner script panel over the editor. While the script is shown, confirm and
        /// cancel are disabled, so the editor can only be closed once the script is hidden again.
        /// </summary>
        private void btnSpinnerShowHideScript_Click(object sender, EventArgs e)
        {
            if (pnlSpinnerScript.Visible == true)
            {
                pnlSpinnerScript.BackColor = Color.Black;
                pnlSpinnerScript.Visible = false;
                btnSpinnerShowHideScript.Text = "Show Script";
                pnlSpinnerScript.BorderStyle = BorderStyle.None;
                // Sending the hidden panel to the back restores the z-order, so the editor's
                // controls sit above it again.
                pnlSpinnerScript.SendToBack();
                btnConfirmSpinnerButtonConfig.Enabled = true;
                btnCancelSpinnerButtonConfig.Enabled = true;
            }
            else
            {
                pnlSpinnerScript.BringToFront();
                // The toggle button is raised after the panel so it stays on top and clickable;
                // swapping these two calls would bury it under the panel.
                btnSpinnerShowHideScript.BringToFront();
                pnlSpinnerScript.Visible = true;
                btnSpinnerShowHideScript.Text = "Hide Script";
                pnlSpinnerScript.BorderStyle = BorderStyle.Fixed3D;
                btnConfirmSpinnerButtonConfig.Enabled = false;
                btnCancelSpinnerButtonConfig.Enabled = false;
            }
        }

        /// <summary>
        /// Closes the spinner editor without saving. Each spinner control goes back to its default
        /// (numeric type, one section, min 0, max 1, increment 1, numbers type), the combos and
        /// custom list are emptied and disabled, and the main form is re-enabled.
        /// </summary>
        private void btnCancelSpinnerButtonConfig_Click(object sender, EventArgs e)
        {
            rbSpinnerTypeNumeric09.Checked = true;
            nudSpinnerN09Sections.Value = 1;
            nudSpinnerN09Sections.Enabled = false;
            cbSpinnerN09Device.Items.Clear();
            cbSpinnerN09Device.Enabled = false;

            cbSpinnerMMDevice.Items.Clear();
            cbSpinnerMMButton.Items.Clear();
            cbSpinnerMMDevice.Enabled = false;
            cbSpinnerMMButton.Enabled = false;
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
            tbSpinnerCustomButtons.Items.Clear();

            tbSpinnerCustomButtons.Enabled = false;

            cbSpinnerAutoHide.Checked = false;

            pnlDefineSpinner.Visible = false;
            pnlDefineSpinner.SendToBack();
            this.deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;

            // The layout picks its current button only after it is enabled and shown again.
            deviceLayout.findNewCurrentButton();
            lstButtons.Focus();
            cancelScriptEditWatcher(true);
            // Empty strings mark that no button is being configured; the slider confirm and cancel
            // paths do the same.
            currentConfigureDevice = "";
            currentConfigureButton = "";
        }

        /// <summary>
        /// Slider version of the script toggle. Besides confirm and cancel, it locks the mode
        /// radios, the four range values and the multi combos while the script is shown, so they
        /// cannot change behind the panel; the exec and release combos stay as they are.
        /// </summary>
        private void btnSliderShowHideScript_Click(object sender, EventArgs e)
        {
            if (pnlSliderScript.Visible == true)
            {
                pnlSliderScript.BackColor = Color.Black;
                pnlSliderScript.Visible = false;
                btnSliderShowHideScript.Text = "Script";
                pnlSliderScript.BorderStyle = BorderStyle.None;
                pnlSliderScript.SendToBack();
                btnConfirmSliderButtonConfig.Enabled = true;
                btnCancelSliderButtonConfig.Enabled = true;
                rbSliderButtonExec.Enabled = true;
                rbSliderMultiExec.Enabled = true;
                nudSliderInc.Enabled = true;
                nudSliderInit.Enabled = true;
                nudSliderMax.Enabled = true;
                nudSliderMin.Enabled = true;
                cbSliderButtonMultiLeftButton.Enabled = true;
                cbSliderButtonMultiLeftDevice.Enabled = true;
                cbSliderButtonMultiRightButton.Enabled = true;
                cbSliderButtonMultiRightDevice.Enabled = true;
            }
            else
            {
                pnlSliderScript.BringToFront();
                btnSliderShowHideScript.BringToFront();
                pnlSliderScript.Visible = true;
                btnSliderShowHideScript.Text = "Hide";
                pnlSliderScript.BorderStyle = BorderStyle.Fixed3D;
                btnConfirmSliderButtonConfig.Enabled = false;
                btnCancelSliderButtonConfig.Enabled = false;
                rbSliderButtonExec.Enabled = false;
                rbSliderMultiExec.Enabled = false;
                nudSliderInc.Enabled = false;
                nudSliderInit.Enabled = false;
                nudSliderMax.Enabled = false;
                nudSliderMin.Enabled = false;
                cbSliderButtonMultiLeftButton.Enabled = false;
                cbSliderButtonMultiLeftDevice.Enabled = false;
                cbSliderButtonMultiRightButton.Enabled = false;
                cbSliderButtonMultiRightDevice.Enabled = false;
            }
        }

        /// <summary>
        /// Saves the slider setup for the button selected in lstButtons on the selected device. It
        /// checks the watcher, clamps the initial value, writes the button type and learned code
        /// for the chosen mode, saves the script, then resets the editor and restores the main
        /// form.
        /// </summary>
        private void btnConfirmSliderButtonConfig_Click(object sender, EventArgs e)
        {
            // A blank watcher is accepted and saved as none; a non-blank one must start and end
            // with a percent sign, so "%vol%" passes and "vol%" is rejected before anything is
            // written.
            if (txtSliderWatcher.Text.Trim() != "")
            {
                if ((txtSliderWatcher.Text.Trim().StartsWith("%") == false) || (txtSliderWatcher.Text.Trim().EndsWith("%") == false))
                {
                    MessageBox.Show("The watcher value must begin and end with \"%\".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            // The device comes from lstAllDevices when it has a selection, otherwise from
            // lstDevices.
            ListView lstDevice = null;

            if (lstAllDevices.SelectedItems.Count > 0)
            {
                lstDevice = lstAllDevices;
            }
            else if (lstDevices.SelectedItems.Count > 0)
            {
                lstDevice = lstDevices;
            }

            // Keeps the initial value inside the range before it is encoded: with min 0, max 10
            // and init 12 the stored init becomes 10. The minimum test runs first, so it wins if
            // max is below min.
            if (nudSliderInit.Value < nudSliderMin.Value)
            {
                nudSliderInit.Value = nudSliderMin.Value;
            }
            else if (nudSliderInit.Value > nudSliderMax.Value)
            {
                nudSliderInit.Value = nudSliderMax.Value;
            }

            // A disabled or blank watcher box passes null, not an empty string.
            string strWatcherName = (txtSliderWatcher.Enabled == true)&&(txtSliderWatcher.Text.Trim()!="") ? txtSliderWatcher.Text.Trim() : null;

            if (rbSliderMultiExec.Checked == true)
            {
                // This next one wipes the execDevice and execButton from the xml because we are dealing only with slider values
                xmlParser.XmlEditButton(lstDevice.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text,
                    lstButtons.SelectedItems[0].SubItems[0].Text, lstButtons.SelectedItems[0].SubItems[1].Text.ToLower(), "multi_button", "0",
                    "0", strWatcherName, null, "", null, null);

                // In multi mode fields 0 to 3 hold min, max, increment and init, field 4 the left
                // device^button, field 5 the right pair and, with a release command, field 6 the
                // release pair, e.g. "0:10:1:5:TV^VolDown:TV^VolUp:TV^Mute". An empty combo adds
                // nothing through ?. so its pair is written as a bare "^".
                if (cbSliderButtonReleaseCommand.Checked == true)
                {
                    xmlParser.XmlUpdateLearnedCode(lstDevice.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text,
                        nudSliderMin.Value.ToString() + ":" + nudSliderMax.Value.ToString() + ":" + nudSliderInc.Value.ToString()
                        + ":" + nudSliderInit.Value.ToString() + ":" + cbSliderButtonMultiLeftDevice.SelectedItem?.ToString()
                        + "^" + cbSliderButtonMultiLeftButton.SelectedItem?.ToString() + ":" + cbSliderButtonMultiRightDevice.SelectedItem?.ToString()
                        + "^" + cbSliderButtonMultiRightButton.SelectedItem?.ToString() + ":" + cbSliderButtonReleaseDevice.SelectedItem?.ToString()
                        + "^" + cbSliderButtonReleaseButton.SelectedItem?.ToString(),
                        0, "", true);
                }
                else
                {
                    xmlParser.XmlUpdateLearnedCode(lstDevice.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text,
                        nudSliderMin.Value.ToString() + ":" + nudSliderMax.Value.ToString() + ":" + nudSliderInc.Value.ToString()
                        + ":" + nudSliderInit.Value.ToString() + ":" + cbSliderButtonMultiLeftDevice.SelectedItem?.ToString()
                        + "^" + cbSliderButtonMultiLeftButton.SelectedItem?.ToString() + ":" + cbSliderButtonMultiRightDevice.SelectedItem?.ToString()
                        + "^" + cbSliderButtonMultiRightButton.SelectedItem?.ToString(),
                        0, "", true);
                }
            }
            else if (rbSliderButtonExec.Checked == true)
            {
                // Exec mode writes button type "exec_button", passing the snap-to-touch state both
                // as the "1"/"0" string here and as the 1/0 number given to XmlUpdateLearnedCode.
                xmlParser.XmlEditButton(lstDevice.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text,
                    lstButtons.SelectedItems[0].SubItems[0].Text, lstButtons.SelectedItems[0].SubItems[1].Text.ToLower(), "exec_button",
                    cbSliderSnapToTouch.Checked == true ? "1" : "0", "0", strWatcherName, null, "", null, null);

                // Exec mode codes hold one device^button at field 4 and an optional release pair
                // at field 5, e.g. "0:100:5:50:Amp^Vol:Amp^Stop".
                if (cbSliderButtonReleaseCommand.Checked == true)
                {
                    xmlParser.XmlUpdateLearnedCode(lstDevice.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text,
                        nudSliderMin.Value.ToString() + ":" + nudSliderMax.Value.ToString() + ":" + nudSliderInc.Value.ToString()
                        + ":" + nudSliderInit.Value.ToString() + ":" + cbSliderButtonExecDevice.SelectedItem?.ToString()
                        + "^" + cbSliderButtonExecButton.SelectedItem?.ToString() + ":" + cbSliderButtonReleaseDevice.SelectedItem?.ToString()
                        + "^" + cbSliderButtonReleaseButton.SelectedItem?.ToString(),
                        cbSliderSnapToTouch.Checked == true ? 1 : 0, "", true);
                }
                else
                {
                    xmlParser.XmlUpdateLearnedCode(lstDevice.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text,
                        nudSliderMin.Value.ToString() + ":" + nudSliderMax.Value.ToString() + ":" + nudSliderInc.Value.ToString()
                        + ":" + nudSliderInit.Value.ToString() + ":" + cbSliderButtonExecDevice.SelectedItem?.ToString()
                        + "^" + cbSliderButtonExecButton.SelectedItem?.ToString(),
                        cbSliderSnapToTouch.Checked == true ? 1 : 0, "", true);
                }
            }

            // The script is saved on every confirm, even when neither mode radio is checked and no
            // learned code was written above.
            xmlParser.XmlSetButtonScript(lstDevice.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, "", "", txtSliderScript.Text);
            txtSliderScript.Text = "";
            cbSliderScript.Checked = false;
            txtSliderScript.Enabled = false;

            // The slider controls go back to the same defaults the cancel handler uses; setting
            // these values can fire the min and max handlers, which clamp init before it is set to
            // 0 here.
            nudSliderMin.Value = 0;
            nudSliderMax.Value = 1;
            nudSliderInc.Value = 1;
            nudSliderInit.Value = 0;
            // Unchecking the radios fires their CheckedChanged handlers, which change nothing when
            // their radio is unchecked.
            rbSliderButtonExec.Checked = false;
            rbSliderMultiExec.Checked = false;

            // Unchecking this fires its handler, which only disables the release combos, so their
            // items are cleared here as well.
            cbSliderButtonReleaseCommand.Checked = false;
            cbSliderButtonReleaseDevice.Items.Clear();
            cbSliderButtonReleaseButton.Items.Clear();
            cbSliderButtonReleaseDevice.Enabled = false;
            cbSliderButtonReleaseButton.Enabled = false;

            cbSliderButtonMultiLeftDevice.Enabled = false;
            cbSliderButtonMultiLeftButton.Enabled = false;
            cbSliderButtonMultiRightDevice.Enabled = false;
            cbSliderButtonMultiRightButton.Enabled = false;
            cbSliderButtonMultiLeftDevice.Items.Clear();
            cbSliderButtonMultiLeftButton.Items.Clear();
            cbSliderButtonMultiRightDevice.Items.Clear();
            cbSliderButtonMultiRightButton.Items.Clear();

            cbSliderButtonExecDevice.Items.Clear();
            cbSliderButtonExecButton.Items.Clear();
            cbSliderButtonExecDevice.Enabled = false;
            cbSliderButtonExecButton.Enabled = false;

            pnlDefineSlider.Visible = false;
            pnlDefineSlider.SendToBack();
            this.deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;

            // The layout picks its current button only after it is enabled and shown again.
            deviceLayout.findNewCurrentButton();
            cancelScriptEditWatcher(true);
            currentConfigureDevice = "";
            currentConfigureButton = "";
            // The watcher text is cleared so the next slider edit starts with an empty watcher.
            txtSliderWatcher.Text = "";
        }

        /// <summary>
        /// Closes the slider editor without saving, resetting the same values, radios and combos as
        /// the confirm path. The script box, its checkbox and the watcher text are left untouched
        /// here.
        /// </summary>
        private void btnCancelSliderButtonConfig_Click(object sender, EventArgs e)
        {
            nudSliderMin.Value = 0;
            nudSliderMax.Value = 1;
            nudSliderInc.Value = 1;
            nudSliderInit.Value = 0;
            rbSliderButtonExec.Checked = false;
            rbSliderMultiExec.Checked = false;

            cbSliderButtonReleaseCommand.Checked = false;
            cbSliderButtonReleaseDevice.Items.Clear();
            cbSliderButtonReleaseButton.Items.Clear();
            cbSliderButtonReleaseDevice.Enabled = false;
            cbSliderButtonReleaseButton.Enabled = false;

            cbSliderButtonMultiLeftDevice.Enabled = false;
            cbSliderButtonMultiLeftButton.Enabled = false;
            cbSliderButtonMultiRightDevice.Enabled = false;
            cbSliderButtonMultiRightButton.Enabled = false;
            cbSliderButtonMultiLeftDevice.Items.Clear();
            cbSliderButtonMultiLeftButton.Items.Clear();
            cbSliderButtonMultiRightDevice.Items.Clear();
            cbSliderButtonMultiRightButton.Items.Clear();

            cbSliderButtonExecDevice.Items.Clear();
            cbSliderButtonExecButton.Items.Clear();
            cbSliderButtonExecDevice.Enabled = false;
            cbSliderButtonExecButton.Enabled = false;

            pnlDefineSlider.Visible = false;
            pnlDefineSlider.SendToBack();
            this.deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;

            deviceLayout.findNewCurrentButton();
            // Focus goes back to the button list before the configure marks are cleared.
            lstButtons.Focus();
            cancelScriptEditWatcher(true);
            currentConfigureDevice = "";
            currentConfigureButton = "";
        }

        /// <summary>
        /// Each of the four device-combo handlers refills its paired button combo with the first
        /// field of each entry XmlLoadDeviceButtons returns. The button list is cleared first so it
        /// never mixes devices, and nothing is loaded when the device combo is empty or its
        /// selection is an empty string.
        /// </summary>
        private void cbSliderButtonMultiLeftDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbSliderButtonMultiLeftButton.Items.Clear();
            if ((cbSliderButtonMultiLeftDevice.Items.Count > 0) && (((string)cbSliderButtonMultiLeftDevice.SelectedItem != "")))
            {
                foreach (string[] strButton in xmlParser.XmlLoadDeviceButtons((string)cbSliderButtonMultiLeftDevice.SelectedItem))
                {
                    cbSliderButtonMultiLeftButton.Items.Add(strButton[0]);
                }
            }
        }

        /// <summary>
        /// Same refill for the right-hand button of multi mode.
        /// </summary>
        private void cbSliderButtonMultiRightDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbSliderButtonMultiRightButton.Items.Clear();
            if ((cbSliderButtonMultiRightDevice.Items.Count > 0) && (((string)cbSliderButtonMultiRightDevice.SelectedItem != "")))
            {
                foreach (string[] strButton in xmlParser.XmlLoadDeviceButtons((string)cbSliderButtonMultiRightDevice.SelectedItem))
                {
                    cbSliderButtonMultiRightButton.Items.Add(strButton[0]);
                }
            }
        }

        /// <summary>
        /// Same refill for exec mode; it also runs for the "[none]" entry placed first by
        /// rbSliderButtonExec_CheckedChanged.
        /// </summary>
        private void cbSliderButtonExecDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbSliderButtonExecButton.Items.Clear();
            if ((cbSliderButtonExecDevice.Items.Count > 0) && (((string)cbSliderButtonExecDevice.SelectedItem != "")))
            {
                foreach (string[] strButton in xmlParser.XmlLoadDeviceButtons((string)cbSliderButtonExecDevice.SelectedItem))
                {
                    cbSliderButtonExecButton.Items.Add(strButton[0]);
                }
            }
        }

        /// <summary>
        /// Same refill for the release button combo.
        /// </summary>
        private void cbSliderButtonReleaseDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbSliderButtonReleaseButton.Items.Clear();
            if ((cbSliderButtonReleaseDevice.Items.Count > 0) && (((string)cbSliderButtonReleaseDevice.SelectedItem != "")))
            {
                foreach (string[] strButton in xmlParser.XmlLoadDeviceButtons((string)cbSliderButtonReleaseDevice.SelectedItem))
                {
                    cbSliderButtonReleaseButton.Items.Add(strButton[0]);
                }
            }
        }

        /// <summary>
        /// When multi mode is chosen, enables the left and right combos, disables the exec combos
        /// and snap-to-touch, fills both device lists and preselects them from the stored learned
        /// code. When the radio becomes unchecked, only the device list lookup runs.
        /// </summary>
        private void rbSliderMultiExec_CheckedChanged(object sender, EventArgs e)
        {
            ListView lstDevice = null;
            if (lstAllDevices.SelectedItems.Count > 0)
            {
                lstDevice = lstAllDevices;
            }
            else if (lstDevices.SelectedItems.Count > 0)
            {
                lstDevice = lstDevices;
            }

            if (rbSliderMultiExec.Checked == true)
            {
                cbSliderButtonMultiLeftDevice.Enabled = true;
                cbSliderButtonMultiLeftButton.Enabled = true;
                cbSliderButtonMultiRightDevice.Enabled = true;
                cbSliderButtonMultiRightButton.Enabled = true;
                cbSliderButtonExecDevice.Enabled = false;
                cbSliderButtonExecButton.Enabled = false;
                cbSliderSnapToTouch.Enabled = false;

                cbSliderButtonMultiLeftDevice.Items.Clear();
                cbSliderButtonMultiLeftButton.Items.Clear();
                // Each device entry contributes its first field as the combo text.
                foreach (string[] strDevice in xmlParser.XmlLoadAllDevices(true))
                {
                    cbSliderButtonMultiLeftDevice.Items.Add(strDevice[0]);
                }
                if (cbSliderButtonMultiLeftDevice.Items.Count > 0)
                {
                    cbSliderButtonMultiLeftDevice.SelectedIndex = 0;
                    foreach (string[] strButton in xmlParser.XmlLoadDeviceButtons((string)cbSliderButtonMultiLeftDevice.Items[0]))
                    {
                        cbSliderButtonMultiLeftButton.Items.Add(strButton[0]);
                    }
                }
                // The stored code is only parsed when it contains a colon, as every code this
                // editor writes does; any other code leaves the first device selected.
                string strCode = xmlParser.XmlGetLearnedCode(lstDevice.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text);
                if (strCode.Contains(":") == true)
                {
                    string[] codeParts = strCode.Split(':');
                    if (cbSliderButtonMultiLeftDevice.Items.Count > 0)
                    {
                        try
                        {
                            // The device is set before the button because selecting a device fires
                            // its handler, which refills the button list the button is then chosen
                            // from. Each assignment has its own try, so a code with fewer than
                            // five fields or a part without '^' raises IndexOutOfRangeException
                            // and skips just that one preselection.
                            cbSliderButtonMultiLeftDevice.SelectedItem = codeParts[4].Split('^')[0];
                        }
                        catch { }

                        try
                        {
                            cbSliderButtonMultiLeftButton.SelectedItem = codeParts[4].Split('^')[1];
                        }
                        catch { }
                    }
                }

                // The right side is filled the same way and preselected from field 5.
                cbSliderButtonMultiRightDevice.Items.Clear();
                cbSliderButtonMultiRightButton.Items.Clear();
                foreach (string[] strDevice in xmlParser.XmlLoadAllDevices(true))
                {
                    cbSliderButtonMultiRightDevice.Items.Add(strDevice[0]);
                }
                if (cbSliderButtonMultiRightDevice.Items.Count > 0)
                {
                    cbSliderButtonMultiRightDevice.SelectedIndex = 0;
                    foreach (string[] strButton in xmlParser.XmlLoadDeviceButtons((string)cbSliderButtonMultiRightDevice.Items[0]))
                    {
                        cbSliderButtonMultiRightButton.Items.Add(strButton[0]);
                    }
                }
                if (strCode.Contains(":") == true)
                {
                    string[] codeParts = strCode.Split(':');
                    if (cbSliderButtonMultiRightDevice.Items.Count > 0)
                    {
                        try
                        {
                            cbSliderButtonMultiRightDevice.SelectedItem = codeParts[5].Split('^')[0];
                        }
                        catch { }

                        try
                        {
                            cbSliderButtonMultiRightButton.SelectedItem = codeParts[5].Split('^')[1];
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// When exec mode is chosen, enables the exec combos and snap-to-touch, disables the multi
        /// combos, fills the exec device list and restores the snap flag and the exec pair from the
        /// stored button. When the radio becomes unchecked, only the device list lookup runs.
        /// </summary>
        private void rbSliderButtonExec_CheckedChanged(object sender, EventArgs e)
        {
            ListView lstDevice = null;
            if (lstAllDevices.SelectedItems.Count > 0)
            {
                lstDevice = lstAllDevices;
            }
            else if (lstDevices.SelectedItems.Count > 0)
            {
                lstDevice = lstDevices;
            }

            if (rbSliderButtonExec.Checked == true)
            {
                cbSliderButtonExecDevice.Enabled = true;
                cbSliderButtonExecButton.Enabled = true;
                cbSliderButtonMultiLeftDevice.Enabled = false;
                cbSliderButtonMultiLeftButton.Enabled = false;
                cbSliderButtonMultiRightDevice.Enabled = false;
                cbSliderButtonMultiRightButton.Enabled = false;
                cbSliderSnapToTouch.Enabled = true;

                cbSliderButtonExecDevice.Items.Clear();
                cbSliderButtonExecButton.Items.Clear();
                // "[none]" goes in before the devices, so it is always index 0 and the count test
                // below is always true here.
                cbSliderButtonExecDevice.Items.Add("[none]");
                foreach (string[] strDevice in xmlParser.XmlLoadAllDevices(true))
                {
                    cbSliderButtonExecDevice.Items.Add(strDevice[0]);
                }
                if (cbSliderButtonExecDevice.Items.Count > 0)
                {
                    cbSliderButtonExecDevice.SelectedIndex = 0;
                    foreach (string[] strButton in xmlParser.XmlLoadDeviceButtons((string)cbSliderButtonExecDevice.Items[0]))
                    {
                        cbSliderButtonExecButton.Items.Add(strButton[0]);
                    }
                }
                // Snap-to-touch is read back from XmlGetIrRepeat: "1" checks the box and any other
                // value clears it.
                if (xmlParser.XmlGetIrRepeat(lstDevice.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text) == "1")
                {
                    cbSliderSnapToTouch.Checked = true;
                }
                else
                {
                    cbSliderSnapToTouch.Checked = false;
                }

                string strCode = xmlParser.XmlGetLearnedCode(lstDevice.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text);
                if (strCode.Contains(":") == true)
                {
                    string[] codeParts = strCode.Split(':');
                    if (cbSliderButtonExecDevice.Items.Count > 0)
                    {
                        try
                        {
                            // The exec pair sits at field 4, the same position as the multi left
                            // pair, with the same per-assignment try blocks.
                            cbSliderButtonExecDevice.SelectedItem = codeParts[4].Split('^')[0];
                        }
                        catch {}
                        
                        try
                        {
                            cbSliderButtonExecButton.SelectedItem = codeParts[4].Split('^')[1];
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// When checked, enables the release combos, fills the device list and preselects the
        /// stored release pair; when unchecked, only disables the combos and keeps their items.
        /// </summary>
        private void cbSliderButtonReleaseCommand_CheckedChanged(object sender, EventArgs e)
        {
            ListView lstDevice = null;
            if (lstAllDevices.SelectedItems.Count > 0)
            {
                lstDevice = lstAllDevices;
            }
            else if (lstDevices.SelectedItems.Count > 0)
            {
                lstDevice = lstDevices;
            }


            if (cbSliderButtonReleaseCommand.Checked == true)
            {
                cbSliderButtonReleaseDevice.Enabled = true;
                cbSliderButtonReleaseButton.Enabled = true;

                cbSliderButtonReleaseDevice.Items.Clear();
                foreach (string[] strDevice in xmlParser.XmlLoadAllDevices(true))
                {
                    cbSliderButtonReleaseDevice.Items.Add(strDevice[0]);
                }
                if (cbSliderButtonReleaseDevice.Items.Count > 0)
                {
                    cbSliderButtonReleaseDevice.SelectedIndex = 0;

                    cbSliderButtonReleaseButton.Items.Clear();
                    foreach (string[] strButton in xmlParser.XmlLoadDeviceButtons((string)cbSliderButtonReleaseDevice.Items[0]))
                    {
                        cbSliderButtonReleaseButton.Items.Add(strButton[0]);
                    }
                }

                string strCode = xmlParser.XmlGetLearnedCode(lstDevice.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text);
                if (strCode.Contains(":") == true)
                {
                    string[] codeParts = strCode.Split(':');
                    if (cbSliderButtonReleaseDevice.Items.Count > 0)
                    {
                        try
                        {
                            // The release pair is the last field: field 6 when there are seven or
                            // more fields (multi layout), otherwise field 5 (exec layout). For
                            // "0:100:5:50:Amp^Vol:Amp^Stop" Length is 6, so field 5 gives device
                            // "Amp" and button "Stop"; with five or fewer fields neither branch
                            // runs.
                            if (codeParts.Length > 6)
                            {
                                cbSliderButtonReleaseDevice.SelectedItem = codeParts[6].Split('^')[0];
                            }
                            else if (codeParts.Length > 5)
                            {
                                cbSliderButtonReleaseDevice.SelectedItem = codeParts[5].Split('^')[0];
                            }
                        }
                        catch { }

                        try
                        {
                            if (codeParts.Length > 6)
                            {
                                cbSliderButtonReleaseButton.SelectedItem = codeParts[6].Split('^')[1];
                            }
                            else if (codeParts.Length > 5)
                            {
                                cbSliderButtonReleaseButton.SelectedItem = codeParts[5].Split('^')[1];
                            }
                        }
                        catch { }
                    }
                }
            }
            else
            {
                cbSliderButtonReleaseDevice.Enabled = false;
                cbSliderButtonReleaseButton.Enabled = false;
            }
        }

        /// <summary>
        /// Raising the minimum above init pulls init up to it: min 5 with init 2 gives init 5. An
        /// init already at or above the minimum is left alone.
        /// </summary>
        private void nudSliderMin_ValueChanged(object sender, EventArgs e)
        {
            if (nudSliderInit.Value < nudSliderMin.Value)
            {
                nudSliderInit.Value = nudSliderMin.Value;
            }
        }

        /// <summary>
        /// Lowering the maximum below init pulls init down to it: max 3 with init 7 gives init 3.
        /// </summary>
        private void nudSliderMax_ValueChanged(object sender, EventArgs e)
        {
            if (nudSliderInit.Value > nudSliderMax.Value)
            {
                nudSliderInit.Value = nudSliderMax.Value;
            }
        }

        /// <summary>
        /// Opens the export panel with every device from XmlLoadAllDevices(false), preselecting the
        /// first, and disables the main panel and menu until the panel is closed. If loading
        /// throws, the message is shown and the panel is never opened.
        /// </summary>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                lstUploadDevices.Items.Clear();
                foreach (string[] strDevice in xmlParser.XmlLoadAllDevices(false))
                {
                    lstUploadDevices.Items.Add(strDevice[0]);
                }
                if (lstUploadDevices.Items.Count > 0)
                    lstUploadDevices.SelectedIndex = 0;

                pnlUploadDevices.Visible = true;
                pnlUploadDevices.BringToFront();
                pnlMain.Enabled = false;
                menuStrip1.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes the export panel and its result box and re-enables the main panel and menu.
        /// </summary>
        private void btnCancelUploadDevices_Click(object sender, EventArgs e)
        {
            lstUploadDevices.Items.Clear();
            lblDeviceExportResult.Text = "";
            pnlExportDeviceInfo.Visible = false;
            pnlExportDeviceInfo.SendToBack();
            pnlUploadDevices.Visible = false;
            pnlUploadDevices.SendToBack();
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
        }

        private void btnConfirmUploadDevices_Click(object sender, EventArgs e)
        {
            try
            {
                // The export folder must already exist. XmlDocument.Save does not create it, so
                // the exception is reported, the panel closed and the form enabled again.
                string strPath = Properties.Settings.Default.ConfigDataPath.EndsWith(@"\") == true ? Properties.Settings.Default.ConfigDataPath
                    : Properties.Settings.Default.ConfigDataPath + @"\";
                strPath = strPath + "export\\";

                XmlNode xmlExportDevice = xmlParser.XmlGetExportDevice((string)lstUploadDevices.SelectedItem);

                XmlDocument xmldoc = new XmlDocument();
                // A node belongs to its owner document, so it must be imported with all children
                // (deep) before it can be appended to the new document.
                XmlNode newNode = xmldoc.ImportNode(xmlExportDevice, true);
                xmldoc.AppendChild(newNode);

                // Every part except the year is padded to two digits, so a time of 9:05:07 becomes
                // "@09.05.07".
                string strFile = strPath + xmlExportDevice.Attributes.GetNamedItem("name").InnerText + "_" + DateTime.Now.Year.ToString() + "-"
                    + DateTime.Now.Month.ToString().PadLeft(2, '0') + "-" + DateTime.Now.Day.ToString().PadLeft(2, '0') + "@" + DateTime.Now.Hour.ToString().PadLeft(2, '0')
                    + "." + DateTime.Now.Minute.ToString().PadLeft(2, '0') + "." + DateTime.Now.Second.ToString().PadLeft(2, '0')
                    + ".xml";
                xmldoc.Save(strFile);
                lblDeviceExportResult.Text = strFile;
                pnlExportDeviceInfo.Visible = true;
                pnlExportDeviceInfo.BringToFront();
            }
            catch (Exception ex)
            {
                // Any failure shows its message and closes both panels exactly as the cancel
                // button does, so the form is never left disabled.
                MessageBox.Show("Error saving device export: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lstUploadDevices.Items.Clear();
                lblDeviceExportResult.Text = "";
                pnlExportDeviceInfo.Visible = false;
                pnlExportDeviceInfo.SendToBack();
                pnlUploadDevices.Visible = false;
                pnlUploadDevices.SendToBack();
                pnlMain.Enabled = true;
                menuStrip1.Enabled = true;
            }
        }

        /// <summary>
        /// Opens a fixed documentation page in the default browser; when Process.Start throws
        /// Win32Exception, the address is shown in a message instead.
        /// </summary>
        private void lnkDeviceExportDestination_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try { System.Diagnostics.Process.Start("http://www.vendor-docs.example/apps/documents"); } catch (System.ComponentModel.Win32Exception) { MessageBox.Show("Please open http://www.vendor-docs.example/apps/documents in a browser.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information); }
        }

        /// <summary>
        /// Imports a device from an exported XML file chosen in a dialog that starts in the export
        /// folder.
        /// </summary>
        private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlgOpen = new OpenFileDialog();
                dlgOpen.InitialDirectory = Properties.Settings.Default.ConfigDataPath.EndsWith(@"\") == true ? Properties.Settings.Default.ConfigDataPath
                    + "export" : Properties.Settings.Default.ConfigDataPath + @"\export";
                dlgOpen.DefaultExt = ".xml";
                dlgOpen.Filter = "Config Export Files (*.xml)|*.xml";
                dlgOpen.Title = "Import Device";
                dlgOpen.CheckFileExists = true;
                dlgOpen.CheckPathExists = true;
                // The dialog result is not checked; a cancelled dialog leaves FileName empty,
                // which the next test skips.
                dlgOpen.ShowDialog();

                if ((dlgOpen.FileName != null) && (dlgOpen.FileName != ""))
                {
                    string strFile = dlgOpen.FileName;
                    XmlDocument xmlDevice = new XmlDocument();
                    // A null XmlResolver stops Load from resolving external resources, such as a
                    // DTD, that the file refers to.
                    xmlDevice.XmlResolver = null;
                    xmlDevice.Load(strFile);

                    // The root element is taken as the device node, which is the layout export
                    // writes: the device node as the document's only root.
                    XmlNode xmlExport = xmlDevice.DocumentElement;
                    XmlNode xmlDeviceName = xmlExport.Attributes.GetNamedItem("name");
                    if ((xmlDeviceName != null) && (xmlDeviceName.InnerText != ""))
                    {
                        // Device names must be unique, so an existing device with the same name
                        // blocks the import and is never overwritten.
                        if (xmlParser.XmlDeviceExists(xmlDeviceName.InnerText) == true)
                        {
                            MessageBox.Show("A device with the name \"" + xmlDeviceName.InnerText + "\" already exists.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            xmlParser.XmlImportDevice(xmlExport);
                        }
                    }
                    else
                    {
                        MessageBox.Show("No device name found in import file.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // Malformed XML, a missing file and failures inside XmlImportDevice all end up
                // here.
                MessageBox.Show("Error importing device: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
