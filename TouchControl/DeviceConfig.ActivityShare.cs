/*
 * Form event handlers for three areas: editing pause entries in a macro's included list, rotating
 * buttons on the device layout, and exporting activities to zip archives and uploading them to a
 * sharing service. Pause items are list entries beginning with "!" or "." whose text encodes a
 * count and a blocking marker. A right click loads such an item into an overlay panel, and that
 * panel's controls rewrite the item only while the panel is visible. Rotation works on the static
 * DeviceLayout.multiSelButtons list: dragging the trackbar or typing an angle reshapes the buttons
 * on screen, and releasing the trackbar writes the angle to the XML. Export writes activity XML
 * through xmlParser, packs it with saveActivityExport and can open the share panel. Sharing stamps
 * a metadata entry into the zip, saves it and posts it, and duplicateSharedActivity carries the
 * replace flag from the upload back to the success message.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ZeroconfService;
using System.Net;
using Ionic.Zip;

namespace TouchControl
{
	public partial class DeviceConfig : System.Windows.Forms.Form
	{
        /// <summary>
        /// Deselect the items under the other list boxes when an available macro button is clicked.
        /// </summary>
        private void lstAvailableMacroButtons_Click(object sender, EventArgs e)
        {
            // The Count check guards SelectedIndices[0], which would throw on an empty selection;
            // only that first selected item is deselected, so any further selected items in a
            // multi-select list stay selected.
            if (lstIncludedMacroButtons.SelectedItems.Count > 0)
                lstIncludedMacroButtons.Items[lstIncludedMacroButtons.SelectedIndices[0]].Selected = false;

            if (lstIncludedPressButton.SelectedItems.Count > 0)
                lstIncludedPressButton.Items[lstIncludedPressButton.SelectedIndices[0]].Selected = false;

            if (lstIncludedReleaseButton.SelectedItems.Count > 0)
                lstIncludedReleaseButton.Items[lstIncludedReleaseButton.SelectedIndices[0]].Selected = false;
        }

        /// <summary>
        /// Deselect the items under the other list boxes when an available macro device is clicked.
        /// </summary>
        private void lstAvailableMacroDevices_Click(object sender, EventArgs e)
        {
            // Same clearing as the available-buttons handler, so picking from either available
            // list leaves no included item selected alongside it.
            if (lstIncludedMacroButtons.SelectedItems.Count > 0)
                lstIncludedMacroButtons.Items[lstIncludedMacroButtons.SelectedIndices[0]].Selected = false;

            if (lstIncludedPressButton.SelectedItems.Count > 0)
                lstIncludedPressButton.Items[lstIncludedPressButton.SelectedIndices[0]].Selected = false;

            if (lstIncludedReleaseButton.SelectedItems.Count > 0)
                lstIncludedReleaseButton.Items[lstIncludedReleaseButton.SelectedIndices[0]].Selected = false;
        }

        /// <summary>
        /// Deselect the items under the other list boxes when an included macro item is clicked.
        /// </summary>
        private void lstIncludedMacroButtons_Click(object sender, EventArgs e)
        {
            // Only the available-buttons list is cleared here; the available-devices list keeps
            // its selection.
            if (lstAvailableMacroButtons.SelectedItems.Count > 0)
                lstAvailableMacroButtons.Items[lstAvailableMacroButtons.SelectedIndices[0]].Selected = false;
        }

        /// <summary>
        /// Confirm and close the macro pause count overlay panel.
        /// </summary>
        private void btnConfirmMacroPauseCount_Click(object sender, EventArgs e)
        {
            // Re-enables each control that the right-click handler disabled while the pause panel
            // was open.
            btnMoveMacroButtonTo.Enabled = true;
            btnMoveMacroButtonFrom.Enabled = true;
            rbIRButtonMacroType.Enabled = true;
            rbIRButtonPressRelease.Enabled = true;
            btnAddMacroBigPause.Enabled = true;
            btnAddMacroMicroPause.Enabled = true;
            lstIncludedMacroButtons.Enabled = true;
            btnTestCode.Enabled = true;
            btnLearnDone.Enabled = true;
            btnCancelLearning.Enabled = true;
            btnMacroShowHideScript.Enabled = true;

            // The panel is hidden before the count and checkbox are reset below; both change
            // handlers act only while the panel is visible, so this order keeps the reset from
            // rewriting the selected item's text.
            pnlMacroPauseCount.Visible = false;

            // Resets the panel to its defaults; the right-click handler reloads both values from
            // the item the next time it opens.
            nudMacroPauseCount.Value = 1;
            cbMacroPauseBlocking.Checked = false;
        }

        /// <summary>
        /// Keeps the trailing " X" blocking marker of the selected pause item in step with the
        /// checkbox, but only while the pause panel is open.
        /// </summary>
        private void cbMacroPauseBlocking_CheckedChanged(object sender, EventArgs e)
        {
            if (pnlMacroPauseCount.Visible)
            {
                try
                {
                    // Unchecking trims every trailing space and X, so "! (3) X" becomes "! (3)";
                    // checking appends " X". Any failure, such as having no selected item, is
                    // swallowed by the empty catch.
                    if (!cbMacroPauseBlocking.Checked)
                        lstIncludedMacroButtons.SelectedItems[0].Text = lstIncludedMacroButtons.SelectedItems[0].Text.TrimEnd(' ', 'X');
                    else
                        lstIncludedMacroButtons.SelectedItems[0].Text += " X";
                }
                catch { }
            }
        }

        /// <summary>
        /// Rebuilds the selected pause item's text from the counter while the panel is open,
        /// keeping the leading "!" or "." and re-adding " X" when blocking is checked.
        /// </summary>
        private void nudMacroPauseCount_ValueChanged(object sender, EventArgs e)
        {
            if (pnlMacroPauseCount.Visible)
            {
                try
                {
                    // A count of 1 is shown as the bare symbol and larger counts go in
                    // parentheses, so 3 with blocking gives "! (3) X" and 1 without blocking gives
                    // "!".
                    if (lstIncludedMacroButtons.SelectedItems[0].Text.StartsWith("!"))
                    {
                        if (nudMacroPauseCount.Value == 1)
                        {
                            lstIncludedMacroButtons.SelectedItems[0].Text = "!";

                            if (cbMacroPauseBlocking.Checked)
                                lstIncludedMacroButtons.SelectedItems[0].Text += " X";
                        }
                        else
                        {
                            lstIncludedMacroButtons.SelectedItems[0].Text = "! (" + nudMacroPauseCount.Value.ToString() + ")";

                            if (cbMacroPauseBlocking.Checked)
                                lstIncludedMacroButtons.SelectedItems[0].Text += " X";
                        }
                    } 
                    else if (lstIncludedMacroButtons.SelectedItems[0].Text.StartsWith("."))
                    {
                        // Same formatting for "." items: a count of 4 without blocking gives ".
                        // (4)".
                        if (nudMacroPauseCount.Value == 1)
                        {
                            lstIncludedMacroButtons.SelectedItems[0].Text = ".";

                            if (cbMacroPauseBlocking.Checked)
                                lstIncludedMacroButtons.SelectedItems[0].Text += " X";
                        }
                        else
                        {
                            lstIncludedMacroButtons.SelectedItems[0].Text = ". (" + nudMacroPauseCount.Value.ToString() + ")";

                            if (cbMacroPauseBlocking.Checked)
                                lstIncludedMacroButtons.SelectedItems[0].Text += " X";
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Loads and shows the macro pause count overlay panel for adjusting a pause's count.
        /// </summary>
        private void lstIncludedMacroButtons_MouseUp(object sender, MouseEventArgs e)
        {
            // A left click while the panel is open confirms and closes it; a right click opens the
            // panel for a pause item or, on any other item, confirms and closes it. A right click
            // with nothing selected does nothing.
            if (e.Button.Equals(MouseButtons.Left) && pnlMacroPauseCount.Visible)
            {
                btnConfirmMacroPauseCount_Click(sender, e);
            }
            else if (e.Button.Equals(MouseButtons.Right))
            {
                if (lstIncludedMacroButtons.SelectedItems.Count > 0)
                {
                    // Pause items are recognised only by a leading "!" or "."; other items fall to
                    // the else branch.
                    if (lstIncludedMacroButtons.SelectedItems[0].Text.StartsWith("!") || lstIncludedMacroButtons.SelectedItems[0].Text.StartsWith("."))
                    {
                        // Hidden while its values are loaded, also when it is already open for
                        // another pause, so that loading does not rewrite the item.
                        pnlMacroPauseCount.Visible = false;
                        // Parses the count between the parentheses: "! (12) X" splits on '(' to
                        // "12) X", then on ')' to "12". A parse failure, or a value the counter
                        // rejects, is swallowed and leaves the counter at its previous value.
                        if (lstIncludedMacroButtons.SelectedItems[0].Text.StartsWith("! (") || lstIncludedMacroButtons.SelectedItems[0].Text.StartsWith(". ("))
                        {
                            try
                            {
                                string pauseCount = lstIncludedMacroButtons.SelectedItems[0].Text.Split(new char[]{'('})[1].Split(new char[]{')'})[0];
                                nudMacroPauseCount.Value = (decimal)int.Parse(pauseCount);
                            }
                            catch { }
                        }
                        else
                        {
                            // Items without parentheses carry the implicit count of 1.
                            nudMacroPauseCount.Value = 1;
                        }

                        // The blocking state is read from a trailing X, the same marker the
                        // checkbox handler writes.
                        if (lstIncludedMacroButtons.SelectedItems[0].Text.EndsWith("X"))
                            cbMacroPauseBlocking.Checked = true;
                        else
                            cbMacroPauseBlocking.Checked = false;

                        // Editing controls are disabled while the panel is open and re-enabled by
                        // the confirm handler. The included list itself is not disabled here, so
                        // clicks on it still reach this handler.
                        btnMoveMacroButtonTo.Enabled = false;
                        btnMoveMacroButtonFrom.Enabled = false;
                        rbIRButtonMacroType.Enabled = false;
                        rbIRButtonPressRelease.Enabled = false;
                        btnAddMacroBigPause.Enabled = false;
                        btnAddMacroMicroPause.Enabled = false;
                        btnTestCode.Enabled = false;
                        btnLearnDone.Enabled = false;
                        btnCancelLearning.Enabled = false;
                        btnMacroShowHideScript.Enabled = false;

                        // Shown only after the values are loaded, so the change handlers raised by
                        // those loads leave the item untouched.
                        pnlMacroPauseCount.Visible = true;
                        pnlMacroPauseCount.BringToFront();
                    }
                    else
                        btnConfirmMacroPauseCount_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Deselect the items under the other list boxes when an included press IR button is clicked.
        /// </summary>
        private void lstIncludedPressButton_Click(object sender, EventArgs e)
        {
            // Only the available-buttons list is cleared here.
            if (lstAvailableMacroButtons.SelectedItems.Count > 0)
                lstAvailableMacroButtons.Items[lstAvailableMacroButtons.SelectedIndices[0]].Selected = false;
        }

        /// <summary>
        /// Attempt to configure the clicked-on included press IR button.
        /// </summary>
        private void lstIncludedPressButton_DoubleClick(object sender, EventArgs e)
        {
            // Entries are read as "Button [Device]": "Power [TV]" gives button "Power" and device
            // "TV", the device taken from after the first '[' with the closing bracket trimmed.
            // Entries lacking either bracket are ignored.
            if (lstIncludedPressButton.SelectedItems.Count > 0)
            {
                if (lstIncludedPressButton.SelectedItems[0].Text.Contains("[") && lstIncludedPressButton.SelectedItems[0].Text.Contains("]"))
                {
                    string entry = lstIncludedPressButton.SelectedItems[0].Text;
                    string buttonName = entry.Substring(0, entry.IndexOf('[')).Trim();
                    string deviceName = entry.Substring(entry.IndexOf('[') + 1).Trim().TrimEnd(']');
                    configureButton(deviceName, buttonName, false);
                }
            }
        }

        /// <summary>
        /// Deselect the items under the other list boxes when an included release IR button is clicked.
        /// </summary>
        private void lstIncludedReleaseButton_Click(object sender, EventArgs e)
        {
            if (lstAvailableMacroButtons.SelectedItems.Count > 0)
                lstAvailableMacroButtons.Items[lstAvailableMacroButtons.SelectedIndices[0]].Selected = false;
        }

        /// <summary>
        /// Attempt to configure the clicked-on included release IR button.
        /// </summary>
        private void lstIncludedReleaseButton_DoubleClick(object sender, EventArgs e)
        {
            // Parses the entry the same way as the press list and makes the same configureButton
            // call with false.
            if (lstIncludedReleaseButton.SelectedItems.Count > 0)
            {
                if (lstIncludedReleaseButton.SelectedItems[0].Text.Contains("[") && lstIncludedReleaseButton.SelectedItems[0].Text.Contains("]"))
                {
                    string entry = lstIncludedReleaseButton.SelectedItems[0].Text;
                    string buttonName = entry.Substring(0, entry.IndexOf('[')).Trim();
                    string deviceName = entry.Substring(entry.IndexOf('[') + 1).Trim().TrimEnd(']');
                    configureButton(deviceName, buttonName, false);
                }
            }
        }

        /// <summary>
        /// Toggle the script flag for an IR button.
        /// </summary>
        private void editMacroButtonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Entry text follows "Button [Device]"; the text between the brackets goes to
            // XmlGetButtonType as the first argument and the trimmed text before '[' as the
            // second.
            string ent = lstIncludedMacroButtons.SelectedItems[0].Text;
            string type = xmlParser.XmlGetButtonType(ent.Substring(ent.IndexOf("[") + 1, ent.IndexOf("]") - (ent.IndexOf("[") + 1)), ent.Substring(0, ent.IndexOf("[")).Trim());

            // Only types starting with "ir" but not "irc" toggle. The second column becomes yesIr
            // unless it already holds yesIr, in which case it becomes noIr; other types leave the
            // column unchanged.
            if (type.StartsWith("ir") && !type.StartsWith("irc"))
            {
                if (lstIncludedMacroButtons.SelectedItems[0].SubItems[1].Text != yesIr) lstIncludedMacroButtons.SelectedItems[0].SubItems[1].Text = yesIr;
                else lstIncludedMacroButtons.SelectedItems[0].SubItems[1].Text = noIr;
            }
        }

        /// <summary>
        /// Generate the layout for iPhone/iPod.
        /// </summary>
        private void forIPhoneiPodToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The layout receives the current parser before each generation; the index argument, 0
            // here and 1 in the next handler, selects the target.
            deviceLayout.XmlParser = xmlParser;
            deviceLayout.generateLayoutImages(0);
        }

        /// <summary>
        /// Generate the layout for iPad.
        /// </summary>
        private void forIPadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deviceLayout.XmlParser = xmlParser;
            deviceLayout.generateLayoutImages(1);
        }

        /// <summary>
        /// Update the trackbar's value to the selected image button's rotation (when "Rotate Buttons" is clicked).
        /// </summary>
        private void tbButtonRotation_VisibleChanged(object sender, EventArgs e)
        {
            // Only a single selected button loads its own rotation; with none or several selected,
            // the trackbar and text start at 0.
            if (tbButtonRotation.Visible)
            {
                if (DeviceLayout.multiSelButtons.Count == 1)
                {
                    tbButtonRotation.Value = ((ImageButton)DeviceLayout.multiSelButtons[0]).rotation;
                    txtRotationDegrees.Text = tbButtonRotation.Value.ToString();
                }
                else
                {
                    tbButtonRotation.Value = 0;
                    txtRotationDegrees.Text = "0";
                }
            }
        }

        /// <summary>
        /// Update the selected button's rotation to the value selected by the trackbar.
        /// </summary>
        private void tbButtonRotation_Scroll(object sender, EventArgs e)
        {
            try
            {
                // Update repaints the text box at once during the drag, before the layout is
                // redrawn.
                txtRotationDegrees.Text = tbButtonRotation.Value.ToString();
                txtRotationDegrees.Update();

                // buttonRotation is a form field set to the new angle; Invalidate followed by
                // Update then repaints the layout straight away rather than waiting for the
                // message loop.
                buttonRotation = tbButtonRotation.Value;
                deviceLayout.currentDeviceLayout.Invalidate();
                deviceLayout.currentDeviceLayout.Update();

                // Flags the layout as needing a save and adds a single "*" to the window and
                // nav-bar titles; the EndsWith check keeps repeated scrolls from stacking stars.
                deviceLayout.shouldSaveLayout = true;

                if (!Text.EndsWith("*"))
                {
                    Text += "*";
                    lblNavBar.Text += "*";
                }

                // Each selected button is updated. DeviceLayout.multiSelButtons is a static list
                // shared with the layout and emptied by btnHideRotation_Click.
                foreach (ImageButton button in DeviceLayout.multiSelButtons)
                {
                    // The first time a button rotates, its background image is moved into
                    // RotateImage and BackgroundImage is cleared; the zero-angle branch below puts
                    // it back.
                    if (button.BackgroundImage != null)
                    {
                        if (button.RotateImage == null)
                            button.RotateImage = button.BackgroundImage;
                        else
                        {
                            // When RotateImage is already set, an angle of ±180 flips the
                            // rotateImage bitmap once in place and records that in Flipped; any
                            // other angle flips it back. The flag keeps repeated events at 180
                            // from flipping it again.
                            if ((tbButtonRotation.Value == 180) || (tbButtonRotation.Value == -180))
                            {
                                if (!button.Flipped)
                                {
                                    button.rotateImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                                    button.Flipped = true;
                                }
                            }
                            else if (button.Flipped)
                            {
                                button.Flipped = false;
                                button.rotateImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            }
                        }

                        button.BackgroundImage = null;
                    }

                    button.Rotation = tbButtonRotation.Value;

                    // Sizing by angle: ±90 swaps the stored width and height, so 40×20 becomes
                    // 20×40, and ±180 keeps the stored size.
                    if (tbButtonRotation.Value != 0)
                    {
                        if ((tbButtonRotation.Value == 90) || (tbButtonRotation.Value == -90))
                        {
                            if (button.ButtonFile != null && button.ButtonFile.Contains("@2x."))
                            {
                                button.Width = button.ButtonHeight;
                                button.Height = button.ButtonWidth;
                            }
                            else if (button.ButtonFile != null && button.ButtonFile.Contains("@3x."))
                            {
                                button.Width = button.ButtonHeight;
                                button.Height = button.ButtonWidth;
                            }
                            else
                            {
                                button.Width = button.ButtonHeight;
                                button.Height = button.ButtonWidth;
                            }
                        }
                        else if ((tbButtonRotation.Value == 180) || (tbButtonRotation.Value == -180))
                        {
                            if (button.ButtonFile != null && button.ButtonFile.Contains("@2x."))
                            {
                                button.Width = button.ButtonWidth;
                                button.Height = button.ButtonHeight;
                            }
                            else if (button.ButtonFile != null && button.ButtonFile.Contains("@3x."))
                            {
                                button.Width = button.ButtonWidth;
                                button.Height = button.ButtonHeight;
                            }
                            else
                            {
                                button.Width = button.ButtonWidth;
                                button.Height = button.ButtonHeight;
                            }
                        }
                        else
                        {
                            // Any other non-zero angle gets a square box of the longer side, so
                            // 40×20 at 45 degrees becomes 40×40. A square button matches neither
                            // test and keeps its current size.
                            if (button.ButtonWidth > button.ButtonHeight)
                            {
                                if (button.ButtonFile != null && button.ButtonFile.Contains("@2x."))
                                {
                                    button.Height = button.ButtonWidth;
                                    button.Width = button.ButtonWidth;
                                }
                                else if (button.ButtonFile != null && button.ButtonFile.Contains("@3x."))
                                {
                                    button.Height = button.ButtonWidth;
                                    button.Width = button.ButtonWidth;
                                }
                                else
                                {
                                    button.Height = button.ButtonWidth;
                                    button.Width = button.ButtonWidth;
                                }
                            }

                            if (button.ButtonWidth < button.ButtonHeight)
                            {
                                if (button.ButtonFile != null && button.ButtonFile.Contains("@2x."))
                                {
                                    button.Width = button.ButtonHeight;
                                    button.Height = button.ButtonHeight;
                                }
                                else if (button.ButtonFile != null && button.ButtonFile.Contains("@3x."))
                                {
                                    button.Width = button.ButtonHeight;
                                    button.Height = button.ButtonHeight;
                                }
                                else
                                {
                                    button.Width = button.ButtonHeight;
                                    button.Height = button.ButtonHeight;
                                }
                            }
                        }
                    }
                    else
                    {
                        // At 0 the original image is restored from RotateImage and the stored
                        // ButtonWidth and ButtonHeight come back.
                        if (button.RotateImage != null)
                        {
                            button.BackgroundImage = button.RotateImage;
                            button.RotateImage = null;
                        }

                        button.RotateImage = null;

                        if (button.ButtonFile != null && button.ButtonFile.Contains("@2x."))
                        {
                            button.Width = button.ButtonWidth;
                            button.Height = button.ButtonHeight;
                        }
                        else if (button.ButtonFile != null && button.ButtonFile.Contains("@3x."))
                        {
                            button.Width = button.ButtonWidth;
                            button.Height = button.ButtonHeight;
                        }
                        else
                        {
                            button.Width = button.ButtonWidth;
                            button.Height = button.ButtonHeight;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops processing the remaining buttons and is reported in an error
                // box.
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Save the selected button's rotation to the XML on mouse-up of the trackbar.
        /// </summary>
        private void tbButtonRotation_MouseUp(object sender, MouseEventArgs e)
        {
            // Scrolling only changes the on-screen buttons; the rotation is written to the XML
            // here, once per selected button, with the trackbar value as text. Errors are
            // swallowed.
            try
            {
                foreach (ImageButton button in DeviceLayout.multiSelButtons)
                {
                    xmlParser.XmlSetButtonRotation(button.DeviceName, button.ButtonName, tbButtonRotation.Value.ToString());
                }
            }
            catch {}
        }

        /// <summary>
        /// Show a new instance of the remote.
        /// </summary>
        private void remoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click opens a separate Remote window that this form keeps no reference to.
            Remote x = new Remote();
            x.Show();
        }

        /// <summary>
        /// Typed angles are clamped to -180..180 and pushed to the trackbar, and the scroll handler
        /// is then run to apply them.
        /// </summary>
        private void txtRotationDegrees_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text and a lone "-" are skipped as unfinished input; non-numeric text
                // makes Convert throw, and the empty catch ignores it.
                if (txtRotationDegrees.Text.Trim() != "" && txtRotationDegrees.Text.Trim() != "-")
                {
                    // Replacing out-of-range text raises this handler again with the clamped
                    // value: "250" becomes "180", which re-enters, sets the trackbar and runs the
                    // scroll, and the outer call then does the same with 180.
                    if (Convert.ToInt32(txtRotationDegrees.Text) < -180)
                        txtRotationDegrees.Text = "-180";
                    else if (Convert.ToInt32(txtRotationDegrees.Text) > 180)
                        txtRotationDegrees.Text = "180";

                    tbButtonRotation.Value = Convert.ToInt32(txtRotationDegrees.Text);
                    tbButtonRotation_Scroll(sender, e);
                }
            }
            catch
            {}
        }


        /// <summary>
        /// Shows the activity configuration only when both combo boxes have moved off their
        /// placeholder text and the panel is not already showing.
        /// </summary>
        internal void showActivityConfigIfNecessary()
        {
            if ((string)cbCurrentActivity.SelectedItem != "Select activity..." && (string)cbCurrentLocation.SelectedItem != "Select location..." && pnlActivityConfig.Visible == false)
                showActivityConfig();
        }

        /// <summary>
        /// Leaves rotate mode: clears each selected button's multiSelect flag before emptying the
        /// shared list, repaints, and resets the static buttonRotate and multiSelect modes.
        /// </summary>
        private void btnHideRotation_Click(object sender, EventArgs e)
        {
            if (DeviceLayout.multiSelButtons.Count > 0)
            {
                foreach (object button in DeviceLayout.multiSelButtons)
                {
                    ((ImageButton)button).multiSelect = false;
                }
            }

            DeviceLayout.multiSelButtons.Clear();
            deviceLayout.currentDeviceLayout.Invalidate();

            pnlRotateButtons.Visible = false;
            pnlRotateButtons.SendToBack();

            DeviceLayout.buttonRotate = false;
            DeviceLayout.multiSelect = false;

            // The main panel and menu are re-enabled before the activity configuration check runs.
            pnlMain.Visible = true;
            pnlMain.Enabled = true;

            menuStrip1.Enabled = true;

            showActivityConfigIfNecessary();
        }

        /// <summary>
        /// Exports the checked "Location - Activity" entries either as one combined zip or as one
        /// zip each, optionally with the chosen script files, then closes the export panel.
        /// </summary>
        private void btnConfirmExportActivities_Click(object sender, EventArgs e)
        {
            try
            {
                // The stamp is the year followed by a two-digit month, day, hour, minute and
                // second, and is appended to every archive name made by this export.
                string yearStr = DateTime.Now.Year.ToString();
                string monthStr = DateTime.Now.Month.ToString().PadLeft(2, '0');
                string dayStr = DateTime.Now.Day.ToString().PadLeft(2, '0');
                string hourStr = DateTime.Now.Hour.ToString().PadLeft(2, '0');
                string minuteStr = DateTime.Now.Minute.ToString().PadLeft(2, '0');
                string secondStr = DateTime.Now.Second.ToString().PadLeft(2, '0');

                // With no activity checked nothing is exported and a warning is shown instead.
                if (clbExportActivities.CheckedItems.Count > 0)
                {
                    ArrayList exportScriptFiles = new ArrayList();

                    // Script files are collected only when the include box is ticked: each checked
                    // name is matched against element [0] of the entries from
                    // XmlGetCustomScriptFiles, and every matching entry is added.
                    if (cbExportActivityIncludeScriptFiles.Checked)
                    {
                        ArrayList scriptFiles = xmlParser.XmlGetCustomScriptFiles();

                        foreach (string checkedScriptFile in clbExportScriptFiles.CheckedItems)
                        {
                            foreach (string[] scriptFile in scriptFiles)
                            {
                                if (checkedScriptFile == scriptFile[0])
                                    exportScriptFiles.Add(scriptFile);
                            }
                        }
                    }

                    // The activity XML goes to this relative path, which resolves against the
                    // working directory, while archive paths are built from ConfigDataPath.
                    string path = @"export\temp\TouchControlConfig.xml";


                    // The combined archive is used only when the single-file box is ticked and
                    // more than one activity is checked; a single checked activity takes the
                    // per-activity branch.
                    if (cbExportActivityToSingleFile.Checked && clbExportActivities.CheckedItems.Count > 1)
                    {
                        // ConfigDataPath gets a trailing backslash only when it lacks one.
                        string archivePath = (Properties.Settings.Default.ConfigDataPath.EndsWith(@"\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + @"\") + @"export\TouchControlServer_export_activities_" + yearStr + monthStr + dayStr + hourStr + minuteStr + secondStr + ".zip";
                        // An empty archive is created when none exists yet at this path, before
                        // saveActivityExport receives the path.
                        if (!File.Exists(archivePath))
                        {
                            ZipOutputStream s = new ZipOutputStream(archivePath);
                            s.Close();
                        }

                        ArrayList exportActivities = new ArrayList();

                        foreach (string exportActivity in clbExportActivities.CheckedItems)
                        {
                            // Each entry splits on " - " into a string array, "Den - Movie" giving
                            // {"Den", "Movie"}, and XmlExportActivities receives the list of these
                            // arrays.
                            string[] activity = exportActivity.Split(new string[] { " - " }, StringSplitOptions.None);
                            exportActivities.Add(activity);
                        }

                        // The archive is filled and the success message shown only when
                        // XmlExportActivities returns true.
                        if (xmlParser.XmlExportActivities(exportActivities, "export\\temp\\TouchControlConfig.xml"))
                        {
                            try
                            {
                                // Empty location and activity strings are passed in combined mode.
                                saveActivityExport("", "", archivePath, path, exportScriptFiles);

                                MessageBox.Show(exportActivities.Count.ToString() + " activities exported successfully to " + archivePath + ".", "TouchControl Server");
                            }
                            catch (Exception saveEx)
                            {
                                MessageBox.Show("Error exporting activities.\r\n\r\n" + saveEx.Message + "\r\n\r\nPlease try again.", "TouchControl Server");
                            }
                        }
                    }
                    else
                    {
                        // One archive per activity; all share the same stamp, so names differ only
                        // by the activity part.
                        foreach (string exportActivity in clbExportActivities.CheckedItems)
                        {
                            string archiveFolder = (Properties.Settings.Default.ConfigDataPath.EndsWith(@"\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + @"\") + @"export\";
                            // " - " becomes "_" and all spaces are removed: "Living Room - Watch
                            // TV" gives "TouchControlServer_export_LivingRoom_WatchTV_" plus the
                            // stamp and ".zip".
                            string archivePath = archiveFolder + @"TouchControlServer_export_" + exportActivity.Replace(" - ", "_").Replace(" ", "") + "_" + yearStr + monthStr + dayStr + hourStr + minuteStr + secondStr + ".zip";
                            if (!File.Exists(archivePath))
                            {
                                ZipOutputStream s = new ZipOutputStream(archivePath);
                                s.Close();
                            }

                            // Location is the text before the first " - " and activity is
                            // everything after it, so an activity name that itself contains " - "
                            // stays whole.
                            string location = exportActivity.Substring(0, exportActivity.IndexOf(" - "));
                            string activity = exportActivity.Substring(exportActivity.IndexOf(" - ") + 3);

                            // The same temp XML path is passed on every pass of the loop.
                            if (xmlParser.XmlExportActivity(location, activity, path))
                            {
                                try
                                {
                                    saveActivityExport(location, activity, archivePath, path, exportScriptFiles);

                                    // Abort, Retry and Ignore are relabelled for this one box,
                                    // with Register before it and Unregister after it; Abort means
                                    // share, Retry means show the folder, Ignore means done.
                                    MessageBoxManager.Abort = "Share Activity";
                                    MessageBoxManager.Retry = "Show File";
                                    MessageBoxManager.Ignore = "Done";
                                    MessageBoxManager.Register();
                                    DialogResult result = MessageBox.Show("Activity \"" + exportActivity + "\" exported successfully to " + archivePath + ".", "TouchControl Server", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Information);
                                    // Share opens the share panel prefilled with this archive and
                                    // "location-activity", and disables the main panel, menu,
                                    // layout and layout buttons until that panel closes.
                                    if (result == DialogResult.Abort)
                                    {
                                        txtShareActivityPath.Text = archivePath;
                                        lblShareActivityName.Text = location + "-" + activity;
                                        lblShareActivityActivity.Text = "";
                                        pnlShareActivity.BringToFront();
                                        pnlShareActivity.Enabled = true;
                                        pnlShareActivity.Visible = true;

                                        pnlMain.Enabled = false;
                                        menuStrip1.Enabled = false;
                                        deviceLayout.Enabled = false;
                                        btnAddLayoutButton.Enabled = false;
                                        btnSaveLayout.Enabled = false;
                                    }
                                    else if (result == DialogResult.Retry)
                                    {
                                        // Explorer opens the export folder; if it cannot be
                                        // started, the folder path is shown in a message box
                                        // instead.
                                        try { System.Diagnostics.Process.Start("explorer", archiveFolder); } catch (System.ComponentModel.Win32Exception) { MessageBox.Show(archiveFolder, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                                    }
                                    MessageBoxManager.Unregister();
                                }
                                catch (Exception saveEx)
                                {
                                    MessageBox.Show("Error exporting activity \"" + exportActivity + "\".\r\n\r\n" + saveEx.Message + "\r\n\r\nPlease try again.", "TouchControl Server");
                                }
                            }
                            else
                            {
                                MessageBox.Show("Activity export failed.  Please try again.", "TouchControl Server");
                            }
                        }
                    }

                    // After the exports the panel is hidden, both lists and the include-background
                    // and include-buttons boxes are cleared, and the main panel and menu are
                    // re-enabled.
                    pnlExportActivities.SendToBack();
                    pnlExportActivities.Visible = false;
                    clbExportActivities.Items.Clear();
                    clbExportScriptFiles.Items.Clear();
                    cbExportActivityIncludeBackground.Checked = false;
                    cbExportActivityIncludeButtons.Checked = false;
                    pnlMain.Enabled = true;
                    menuStrip1.Enabled = true;
                }
                else
                {
                    MessageBox.Show("Please select one or more activities to export.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception x)
            {
                // Anything thrown outside the inner save catches, such as from the XML export
                // calls, ends the whole export with this message.
                MessageBox.Show("Error exporting activity: " + x.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lets the user pick an existing export zip and opens the share panel for it when it holds
        /// exactly one activity.
        /// </summary>
        private void ShareActivityExportMenuItem_Click(object sender, EventArgs e)
        {
            string filename = "";
            OpenFileDialog export = new OpenFileDialog();
            export.InitialDirectory = (Properties.Settings.Default.ConfigDataPath.EndsWith(@"\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + @"\") + @"export";
            export.DefaultExt = ".zip";
            export.Filter = "Config Export Files (*.zip)|*.zip";
            export.Title = "Share Activity Export";
            export.CheckFileExists = true;
            export.CheckPathExists = true;
            export.ShowDialog();

            // A cancelled dialog leaves FileName empty, so nothing happens.
            if (export.FileName != null && export.FileName != "")
            {
                filename = export.FileName;

                bool foundActivity = false;
                bool multipleActivities = false;
                string activityStr = "";

                using (ZipFile zip = ZipFile.Read(filename))
                {
                    foreach (ZipEntry entry in zip.Entries)
                    {
                        // Only entries whose names contain "TouchControlConfig" and end in ".xml"
                        // are inspected; each is extracted into memory.
                        if (entry.FileName.Contains("TouchControlConfig") && entry.FileName.EndsWith(".xml"))
                        {
                            MemoryStream ms = new MemoryStream();
                            entry.Extract(ms);

                            StreamReader sr = new StreamReader(ms);
                            XmlDocument x = new XmlDocument();
                            // Extract leaves the stream at its end, so it is rewound before the
                            // reader reads the XML.
                            ms.Seek(0, SeekOrigin.Begin);
                            string xmlStr = sr.ReadToEnd();
                            sr.Close();

                            x.LoadXml(xmlStr);
                            XmlNodeList activities = x.DocumentElement.SelectNodes("./activities/activity");

                            // More than one activity sets multipleActivities and the scan goes on,
                            // exactly one records "location-name" and stops, and none moves to the
                            // next entry. A single-activity entry found later still wins over an
                            // earlier multi-activity one.
                            if (activities.Count > 1)
                                multipleActivities = true;
                            else
                            {
                                XmlNode activity = x.DocumentElement.SelectSingleNode("./activities/activity");

                                if (activity != null)
                                {
                                    string activityName = activity.Attributes.GetNamedItem("name").InnerText;
                                    activityStr = activity.Attributes.GetNamedItem("location").InnerText + "-" + activityName;

                                    foundActivity = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // A found activity opens the share panel the same way as the export dialog's share
                // choice; otherwise a warning says whether the file held several activities or
                // none.
                if (foundActivity)
                {
                    txtShareActivityPath.Text = filename;
                    lblShareActivityName.Text = activityStr;
                    lblShareActivityActivity.Text = "";
                    pnlShareActivity.BringToFront();
                    pnlShareActivity.Enabled = true;
                    pnlShareActivity.Visible = true;

                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    deviceLayout.Enabled = false;
                    btnAddLayoutButton.Enabled = false;
                    btnSaveLayout.Enabled = false;
                }
                else
                {
                    if (multipleActivities)
                        MessageBox.Show("Multiple activities found in export. Please export activities individually for sharing.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("This does not appear to be an activity export file.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Closes the share panel, clears its fields and re-enables everything the share paths
        /// disabled; the upload success path also calls it with null arguments.
        /// </summary>
        private void btnCancelShareActivity_Click(object sender, EventArgs e)
        {
            pnlShareActivity.Visible = false;
            pnlShareActivity.SendToBack();

            lblShareActivityName.Text = "";
            txtShareActivityDescription.Text = "";
            lblShareActivityActivity.Text = "";
            // The panel itself is re-enabled because btnShareActivity_Click disables it during
            // upload.
            pnlShareActivity.Enabled = true;

            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            btnAddLayoutButton.Enabled = true;
            btnSaveLayout.Enabled = true;
        }

        private void btnShareActivity_Click(object sender, EventArgs e)
        {
            // Disabling the panel blocks a second click while the upload runs. The description is
            // escaped with Uri.EscapeDataString before it goes into the XML attribute, so "two
            // words" becomes "two%20words".
            pnlShareActivity.Enabled = false;
            ShareActivityExport(txtShareActivityPath.Text, lblShareActivityName.Text, Uri.EscapeDataString(txtShareActivityDescription.Text));
        }

        private void ShareActivityExport(string path, string name, string description)
        {
            // DoEvents lets the label repaint before the blocking zip and upload work.
            lblShareActivityActivity.Text = "Saving activity...";
            Application.DoEvents();

            try
            {
                // The archive is changed in place: an existing "_tcactivity_" entry is removed,
                // then a fresh one is added.
                using (ZipFile zip = ZipFile.Read(path))
                {
                    foreach (ZipEntry e in zip.Entries)
                    {
                        if (e.FileName.Contains("_tcactivity_") && e.FileName.EndsWith(".xml"))
                        {
                            // Only the first matching entry is removed, and the loop stops right
                            // after, while the entry collection is still being enumerated.
                            zip.RemoveEntry(e);
                            break;
                        }
                    }

                    // The entry name carries the current tick count, so each share adds a new
                    // name; the element holds the name, the escaped description and the UniqueID
                    // setting as publisher.
                    zip.AddEntry(name + "_tcactivity_" + DateTime.Now.Ticks.ToString() + ".xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><sharedActivity name=\"" + name + "\" description=\"" + description + "\" publisher=\"" + Properties.Settings.Default.UniqueID.ToString() + "\" />");

                    // The archive is saved before upload because SendActivityExport reads it again
                    // from the path.
                    zip.Save();

                    // SendActivityExport sets duplicateSharedActivity, which the message below
                    // reads.
                    bool success = SendActivityExport(path, name);
                    lblShareActivityActivity.Text = "";

                    if (success)
                    {
                        string message = "Activity uploaded successfully.";
                        if (duplicateSharedActivity)
                            message += "\n\nDuplicate activity was found and replaced.";

                        MessageBox.Show(message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        btnCancelShareActivity_Click(null, null);
                    }
                }
            }
            catch (Exception x)
            {
                // Exceptions from reading, saving or uploading all land here; the panel is
                // re-enabled, which allows another attempt.
                pnlShareActivity.Enabled = true;
                MessageBox.Show("Unable to open export file.\n\n" + x.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Posts the whole archive to the sharing service and returns true on 200 or 201, or false
        /// after showing the server's message for other statuses.
        /// </summary>
        private bool SendActivityExport(string path, string name)
        {
            lblShareActivityActivity.Text = "Uploading activity...";
            Application.DoEvents();

            // Reset first so a flag from an earlier upload is not reported again.
            duplicateSharedActivity = false;
            string defaultError = "An unknown error occurred during upload.";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://sharing.example/shared/UploadWebService.asmx/UploadFile");

            // Type, name and publisher ID travel in custom headers; the archive is the whole body.
            request.Headers.Add("x-touchcontrol_type", "activities");
            request.Headers.Add("x-touchcontrol_name", name);
            request.Headers.Add("x-touchcontrol_publisher", Properties.Settings.Default.UniqueID.ToString());
            request.Method = "POST";
            // The 8000 ms timeout applies to getting the request stream and to getting the
            // response.
            request.Timeout = 8000;

            Stream requestStream = request.GetRequestStream();

            using (ZipFile zip = ZipFile.Read(path))
            {
                // The zip is read from the path and written straight into the request body.
                zip.Save(requestStream);
            }
            requestStream.Close();

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            StreamReader sr = new StreamReader(response.GetResponseStream());

            HttpStatusCode status = response.StatusCode;

            // 201 Created is taken as the service having replaced an existing activity; 200 is a
            // plain success.
            if (status == HttpStatusCode.Created)
            {
                duplicateSharedActivity = true;
            }
            else if (status != HttpStatusCode.OK)
            {
                // Statuses of 400 and above make GetResponse throw a WebException that reaches the
                // caller's catch, so this branch sees other codes. It shows the response body, or
                // the default text when the body is empty, and returns false.
                string errorToShow = defaultError;

                string respMessage = sr.ReadToEnd();
                sr.Close();
                if (respMessage.Length > 0)
                    errorToShow = respMessage;

                presentActivityUploadErrorMessage(errorToShow);
                return false;
            }

            // Closing the reader closes the response, which gives the connection back for the
            // next upload.
            sr.Close();
            return true;
        }

        /// <summary>
        /// Shows a server-supplied or default upload error in an error box.
        /// </summary>
        private void presentActivityUploadErrorMessage(string message)
        {
            MessageBox.Show(message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
	}
}
