/*
 * Handles part of the DeviceConfig form's user input: choosing a button type resets the dependent
 * controls, the About item shows the licence dialog, and location and activity rename or remove
 * requests are carried out through the xmlParser store. Each rename or button-editing overlay is
 * opened by a handler that brings its panel to the front and disables pnlMain and menuStrip1, so
 * the overlay is the only place to act until its confirm or cancel handler hides it and enables
 * both again. Confirm handlers read what the opening handler left in the overlay's labels and in
 * the shared currentConfigureDevice and currentConfigureButton fields, write through xmlParser,
 * and rebuild the affected combo box or button list. The button editors share one closing
 * sequence: refresh deviceLayout, call cancelScriptEditWatcher(true), and clear both
 * currentConfigure fields, so the next editor falls back to the list selections.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Diagnostics;
using Ionic.Zip;

using System.Text.RegularExpressions;
using System.Net.NetworkInformation;

namespace TouchControl
{
    public partial class DeviceConfig : System.Windows.Forms.Form

    {
        #region Methods

        /// <summary>
        /// Switches the editor to the Script button type: voice control is shown, the feedback
        /// option is hidden and forced off, and every other type radio listed is cleared. The
        /// label, web-view and after-execute controls are reset to fixed values. The reset runs
        /// only while this radio is checked, so clearing it does nothing.
        /// </summary>
        private void rbButtonTypeScript_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged is raised for the radio being cleared as well as the one being set;
            // this guard keeps the cleared side from undoing the reset.
            if (rbButtonTypeScript.Checked)
            {
                lblVoiceControl.Visible = true;
                txtVoiceControl.Visible = true;
                lblUirtSuccess.Visible = false;
                // Unlike Group and Text, Script keeps the button settings group visible while the
                // feedback option inside the form is taken away.
                gbButtonSettings.Visible = true;
                cbButtonFeedback.Checked = false;
                cbButtonFeedback.Visible = false;
                cbButtonFeedback.Enabled = false;
                cbButtonRepeat.Enabled = true;
                gbButtonText.Visible = true;
                rbButtonHtmlText.Enabled = true;
                // Clearing these radios raises their own CheckedChanged handlers with Checked
                // false; the three type handlers here return at their guard in that case.
                rbButtonTypeIR.Checked = false;
                rbButtonTypeCommand.Checked = false;
                rbButtonTypeAHK.Checked = false;
                rbButtonTypeET.Checked = false;
                rbButtonTypeGC.Checked = false;
                rbButtonTypeTrans.Checked = false;
                rbButtonTypeHttpRequest.Checked = false;
                rbButtonTypeMacro.Checked = false;
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;
                rbButtonTypeUrl.Checked = false;
                // The label text is emptied before it is disabled, so no earlier text stays
                // attached to a button of this type.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewTapRefresh.Enabled = false;
                // While the web-view options are disabled they rest at fixed values: tap refresh
                // on, auto refresh, interactive and zoom not in use.
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                cbWebViewZoom.Enabled = false;
                // The after-execute choice is forced to do nothing, and the group is disabled so
                // it cannot be changed for this type.
                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                grpAfterExecuteButton.Enabled = false;
            }
        }

        /// <summary>
        /// Switches the editor to the Group type. It differs from Script in that voice control and
        /// the button settings group are hidden, and repeat, timer and feedback are all unchecked;
        /// repeat stays enabled but starts unchecked.
        /// </summary>
        private void rbButtonTypeGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (rbButtonTypeGroup.Checked)
            {
                lblVoiceControl.Visible = false;
                txtVoiceControl.Visible = false;
                cbButtonRepeat.Enabled = true;
                cbButtonFeedback.Visible = false;
                cbButtonFeedback.Enabled = false;
                lblUirtSuccess.Visible = false;
                gbButtonSettings.Visible = false;
                gbButtonText.Visible = true;
                rbButtonHtmlText.Enabled = true;
                cbButtonFeedback.Checked = false;
                // Repeat, timer and feedback are unchecked here, whereas the Script handler leaves
                // repeat and timer as they were.
                cbButtonRepeat.Checked = false;
                cbButtonTimer.Checked = false;
                rbButtonTypeIR.Checked = false;
                rbButtonTypeCommand.Checked = false;
                rbButtonTypeAHK.Checked = false;
                rbButtonTypeET.Checked = false;
                rbButtonTypeGC.Checked = false;
                rbButtonTypeTrans.Checked = false;
                rbButtonTypeHttpRequest.Checked = false;
                rbButtonTypeMacro.Checked = false;
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;
                rbButtonTypeUrl.Checked = false;
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewTapRefresh.Enabled = false;
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                cbWebViewZoom.Enabled = false;
                // Same after-execute and web-view resting values as the Script type.
                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                grpAfterExecuteButton.Enabled = false;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Switches the editor to the Text type. It matches Group except that repeat is disabled as
        /// well as unchecked and the HTML text option is disabled with its text cleared.
        /// </summary>
        private void rbButtonTypeText_CheckedChanged(object sender, EventArgs e)
        {
            if (rbButtonTypeText.Checked)
            {
                lblVoiceControl.Visible = false;
                txtVoiceControl.Visible = false;
                cbButtonRepeat.Enabled = false;
                cbButtonFeedback.Visible = false;
                cbButtonFeedback.Enabled = false;
                lblUirtSuccess.Visible = false;
                gbButtonSettings.Visible = false;
                gbButtonText.Visible = true;
                // The HTML text choice is unavailable for this type, and any HTML text already
                // entered is cleared so it is not kept with the button.
                rbButtonHtmlText.Enabled = false;
                txtButtonHtmlText.Text = "";
                cbButtonFeedback.Checked = false;
                cbButtonRepeat.Checked = false;
                cbButtonTimer.Checked = false;
                rbButtonTypeIR.Checked = false;
                rbButtonTypeCommand.Checked = false;
                rbButtonTypeAHK.Checked = false;
                rbButtonTypeET.Checked = false;
                rbButtonTypeGC.Checked = false;
                rbButtonTypeTrans.Checked = false;
                rbButtonTypeHttpRequest.Checked = false;
                rbButtonTypeMacro.Checked = false;
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;
                rbButtonTypeUrl.Checked = false;
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewTapRefresh.Enabled = false;
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                cbWebViewZoom.Enabled = false;
                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                grpAfterExecuteButton.Enabled = false;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Shows the licence dialog built with productVersion. Only a No answer ends the program;
        /// any other result returns to the form.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Eula fEula = new Eula(productVersion);
            if (fEula.ShowDialog() == DialogResult.No)
            {
                // The form is closed first and then the application's message loops are ended, so
                // nothing else runs after a rejected licence.
                Close();
                Application.Exit();
            }
        }

        /// <summary>
        /// Only Win32Exception is caught; any other exception from Process.Start leaves this
        /// handler uncaught.
        /// </summary>
        private void onnlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Process.Start with a web address hands it to the shell, which opens it in the
            // default browser. Where no browser can be started (Mono without one), the address is shown.
            try { Process.Start("http://www.remote-vendor.example"); } catch (System.ComponentModel.Win32Exception) { MessageBox.Show("Please open http://www.remote-vendor.example in a browser.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information); }
        }

        /// <summary>
        /// Opens the rename-location overlay. A location must be selected, because its text is
        /// taken from SelectedItem. The old name goes into lblRenameLocationName, where the confirm
        /// handler reads it, and also into the text box as the starting value.
        /// </summary>
        private void renameLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // BringToFront raises the panel above its siblings so it is drawn over pnlMain.
            pnlRenameLocation.BringToFront();
            this.pnlRenameLocation.Visible = true;
            this.lblRenameLocationName.Text = cbCurrentLocation.SelectedItem.ToString();
            this.txtNewLocationName.Text = cbCurrentLocation.SelectedItem.ToString();
            txtNewLocationName.Focus();
            // Disabling the main panel and the menu makes the overlay modal; the confirm success
            // path and the cancel handler enable them again.
            pnlMain.Enabled = false;
            menuStrip1.Enabled = false;
        }

        /// <summary>
        /// Applies the new location name after these checks in order: empty, forbidden characters,
        /// " - ", then an existing location of that name. The first check that fails shows its
        /// message and leaves the overlay open for another try. For example, "Den - TV" stops at
        /// the " - " check, while "Den-TV" and "Den -- TV" pass it.
        /// </summary>
        private void btnConfirmRenameLocation_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an exactly empty string is caught here; a name of spaces goes on to the
                // later checks.
                if (txtNewLocationName.Text == "")
                {
                    MessageBox.Show("Please enter a new name for the location.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtNewLocationName.Focus();
                }
                else if (txtNewLocationName.Text.IndexOf("'") >= 0 ||
                    txtNewLocationName.Text.IndexOf("\"") >= 0 ||
                    txtNewLocationName.Text.IndexOf("<") >= 0 ||
                    txtNewLocationName.Text.IndexOf("[") >= 0 ||
                    txtNewLocationName.Text.IndexOf("]") >= 0 ||
                    txtNewLocationName.Text.IndexOf("|") >= 0 ||
                    txtNewLocationName.Text.IndexOf(":") >= 0)
                {
                    MessageBox.Show("Location name may not contain the following characters:\n\n\t'   \"   :   <   [   ]   |\n\nPlease choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNewLocationName.Focus();
                }
                else if (txtNewLocationName.Text.IndexOf(" - ") > 0)
                {
                    MessageBox.Show("Location name may not contain \" - \" (dash surrounded by spaces).  A dash NOT surrounded by spaces (or multiple dashes - i.e. \" -- \") is acceptable.  Please choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNewLocationName.Focus();
                }
                else if (xmlParser.XmlLocationExists(this.txtNewLocationName.Text))
                {
                    MessageBox.Show("Location name already exists.  Please choose a new name.", "TouchControl Server");
                }
                else
                {
                    // The old name comes from the label filled when the overlay was opened, not
                    // from the combo box, which is rebuilt just below.
                    xmlParser.XmlRenameLocation(this.lblRenameLocationName.Text, this.txtNewLocationName.Text);
                    // The location list is rebuilt from the store: the "Select location..."
                    // placeholder first at index 0, then every name from XmlGetLocations(true).
                    cbCurrentLocation.Items.Clear();
                    cbCurrentLocation.Items.Add("Select location...");
                    ArrayList locations = xmlParser.XmlGetLocations(true);
                    foreach (string location in locations)
                    {
                        cbCurrentLocation.Items.Add(location);
                    }
                    // The three assignments put the new name into the combo box's selection text,
                    // value and displayed text after the rebuild.
                    cbCurrentLocation.SelectedText = txtNewLocationName.Text;
                    cbCurrentLocation.SelectedValue = txtNewLocationName.Text;
                    cbCurrentLocation.Text = txtNewLocationName.Text;
                    // The overlay is cleared, hidden and sent back, and the main panel and menu
                    // are enabled again; this happens only when the rename succeeds.
                    this.lblRenameLocationName.Text = "";
                    this.txtNewLocationName.Text = "";
                    pnlRenameLocation.SendToBack();
                    this.pnlRenameLocation.Visible = false;
                    pnlMain.Enabled = true;
                    menuStrip1.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                // Any exception from the store or the controls is shown here; the overlay stays
                // open because its teardown is only in the success branch.
                MessageBox.Show(exc.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes the location named by xmlParser.LocationName, not the combo box text, after one
        /// confirmation. When activities remain, the question includes their count; otherwise a
        /// plain question is asked. A Yes removes the location and rebuilds the location list.
        /// </summary>
        private void removeLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {

            try
            {
                int count = 0;
                bool remove = true;
                bool check = true;
                // The count is assigned inside the condition so the same value can be used in the
                // message. For example, 3 gives "3 activities still exist in location ...".
                if ((count = xmlParser.XmlAnyActivityExistsForLocation(xmlParser.LocationName)) > 0)
                {
                    if (MessageBox.Show(count + " activities still exist in location \"" + xmlParser.LocationName + "\".\n\nAre you sure you want to remove it\nand all of the activities it contains?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        remove = false;
                    }
                    // Setting check to false skips the plain question, so only one dialog is shown
                    // in either case.
                    check = false;
                }
                if (check)
                {
                    if (MessageBox.Show("Do you want to remove location \"" + xmlParser.LocationName + "\"?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        remove = false;
                    }
                }
                // Any answer other than Yes has set remove to false, so nothing is changed.
                if (remove)
                {
                    xmlParser.XmlRemoveLocation(xmlParser.LocationName);
                    cbCurrentLocation.Items.Clear();
                    cbCurrentLocation.Items.Add("Select location...");
                    // The index is set while the placeholder is the only item, so the placeholder
                    // becomes the selection before the names are added.
                    cbCurrentLocation.SelectedIndex = 0;
                    ArrayList locations = xmlParser.XmlGetLocations(true);
                    foreach (string location in locations)
                    {
                        cbCurrentLocation.Items.Add(location);
                    }
                    // The activity box goes back to its first entry. This needs at least one item;
                    // otherwise the exception is caught below and shown.
                    cbCurrentActivity.SelectedIndex = 0;
                    cbCurrentActivity.SelectedValue = "Select activity...";
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes the rename-activity overlay without writing anything, clearing both fields so the
        /// next opening starts empty.
        /// </summary>
        private void btnCancelRenameActivity_Click(object sender, EventArgs e)
        {
            this.lblRenameActivityName.Text = "";
            this.txtNewActivityName.Text = "";
            pnlRenameActivity.SendToBack();
            this.pnlRenameActivity.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
        }

        /// <summary>
        /// Closes the rename-location overlay without writing anything and makes the main panel and
        /// menu usable again.
        /// </summary>
        private void btnCancelRenameLocation_Click(object sender, EventArgs e)
        {
            this.lblRenameLocationName.Text = "";
            this.txtNewLocationName.Text = "";
            pnlRenameLocation.SendToBack();
            this.pnlRenameLocation.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
        }

        /// <summary>
        /// Opens the rename-activity overlay. The selected activity entry may end in "*" (an
        /// activity of this location) or "+" (a master activity not included), as the confirm
        /// handler adds; one trailing marker is removed to get the bare name, for example "Movie*"
        /// gives "Movie". The name combo box is then filled with a blank entry followed by all
        /// activities except one equal to the label's text.
        /// </summary>
        private void renameActivityToolStripMenuItem_Click(object sender, EventArgs e)
        {

            pnlRenameActivity.BringToFront();
            this.pnlRenameActivity.Visible = true;
            string name = (string)cbCurrentActivity.SelectedItem;
            // Only a single last character is stripped. Separator entries such as
            // "=====Visible====" end in "=" and pass through unchanged.
            if (((string)cbCurrentActivity.SelectedItem).EndsWith("*") || ((string)cbCurrentActivity.SelectedItem).EndsWith("+"))
            {
                name = ((string)cbCurrentActivity.SelectedItem).Substring(0, ((string)cbCurrentActivity.SelectedItem).Length - 1);
            }
            this.txtRenameActivityName2.Items.Clear();
            ArrayList activities = xmlParser.XmlGetAllActivities();
            this.txtRenameActivityName2.Items.Add("");
            foreach (string activity in activities)
            {
                if (activity != this.lblRenameActivityName.Text)
                {
                    this.txtRenameActivityName2.Items.Add(activity);
                }
            }
            // The blank entry is selected first, then the editable text is set to the current
            // name, so the box shows the old name rather than a list entry.
            this.txtRenameActivityName2.SelectedIndex = 0;
            // lblRenameActivityName holds the bare old name that the confirm handler passes to
            // XmlRenameActivity.
            this.lblRenameActivityName.Text = name;
            this.txtRenameActivityName2.Text = name;
            txtRenameActivityName2.Focus();
            pnlMain.Enabled = false;
            menuStrip1.Enabled = false;
        }

        /// <summary>
        /// Renames the activity within the selected location after the same checks as for
        /// locations: empty, forbidden characters, " - ", then a name already used in this
        /// location. On success the activity combo box is rebuilt in sections: placeholder, visible
        /// activities, activities that are not visible, and master activities not included.
        /// </summary>
        private void btnConfirmRenameActivity_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtRenameActivityName2.Text == "")
                {
                    MessageBox.Show("Please enter a new name for the activity.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtRenameActivityName2.Focus();
                }
                else if (txtRenameActivityName2.Text.IndexOf("'") >= 0 ||
                    txtRenameActivityName2.Text.IndexOf("\"") >= 0 ||
                    txtRenameActivityName2.Text.IndexOf("<") >= 0 ||
                    txtRenameActivityName2.Text.IndexOf("[") >= 0 ||
                    txtRenameActivityName2.Text.IndexOf("]") >= 0 ||
                    txtRenameActivityName2.Text.IndexOf("|") >= 0 ||
                    txtRenameActivityName2.Text.IndexOf(":") >= 0)
                {
                    MessageBox.Show("Activity name may not contain the following characters:\n\n\t'   \"   :   <   [   ]   |\n\nPlease choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRenameActivityName2.Focus();
                }
                else if (txtRenameActivityName2.Text.IndexOf(" - ") > 0)
                {
                    MessageBox.Show("Activity name may not contain \" - \" (dash surrounded by spaces).  A dash NOT surrounded by spaces (or multiple dashes - i.e. \" -- \") is acceptable.  Please choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRenameActivityName2.Focus();
                }
                else if (xmlParser.XmlActivityExistsForLocation(txtRenameActivityName2.Text, (string)cbCurrentLocation.SelectedItem))
                {
                    MessageBox.Show("Activity name already exists.  Please choose a new name.", "TouchControl Server");
                    txtRenameActivityName2.Focus();
                }
                else
                {
                    // The arguments are the old name from the label, the new name, and the
                    // location from the location combo box.
                    xmlParser.XmlRenameActivity(this.lblRenameActivityName.Text, this.txtRenameActivityName2.Text, (string)cbCurrentLocation.SelectedItem);
                    cbCurrentActivity.Items.Clear();
                    cbCurrentActivity.Items.Add("Select activity...");
                    cbCurrentActivity.SelectedIndex = 0;
                    // The working list begins with this location's activities, and every other
                    // activity is appended unless already present, keeping the location's order
                    // first.
                    ArrayList activities = xmlParser.XmlGetActivitiesForLocation((string)cbCurrentLocation.SelectedItem, false);
                    ArrayList masterActivities = xmlParser.XmlGetMasterActivitiesNotForLocation((string)cbCurrentLocation.SelectedItem);
                    ArrayList allActivities = xmlParser.XmlGetAllActivities();
                    foreach (string activity in allActivities)
                    {
                        if (!activities.Contains(activity))
                        {
                            activities.Add(activity);
                        }
                    }
                    // Both counters start at 1 to count the placeholder. addCount tracks the
                    // number of items in the box and visCount marks the index just after the
                    // visible section.
                    int addCount = 1;
                    int visCount = 1;
                    // The first pass adds the activities that exist in this location and are
                    // active, each with a "*" marker.
                    foreach (string activity in activities)
                    {
                        if (xmlParser.XmlActivityExistsForLocation(activity, (string)cbCurrentLocation.SelectedItem) && xmlParser.XmlIsActivityActive(activity, (string)cbCurrentLocation.SelectedItem))
                        {
                            cbCurrentActivity.Items.Add(activity + "*");
                            addCount++;
                            visCount++;
                        }
                    }
                    // When at least one visible activity was added, its header goes in at index 1,
                    // right after the placeholder, and both counters move up one for it.
                    if (addCount > 1)
                    {
                        cbCurrentActivity.Items.Insert(1, "=====Visible====================");
                        addCount++;
                        visCount++;
                    }
                    // The second pass adds activities of this location that are not active, also
                    // marked "*", and counts only in addCount.
                    foreach (string activity in activities)
                    {
                        if (xmlParser.XmlActivityExistsForLocation(activity, (string)cbCurrentLocation.SelectedItem) && !xmlParser.XmlIsActivityActive(activity, (string)cbCurrentLocation.SelectedItem))
                        {
                            cbCurrentActivity.Items.Add(activity + "*");
                            addCount++;
                        }
                    }
                    // The "Not visible" header is inserted at visCount. For example, with two
                    // active and one inactive activity: after the first pass both counters are 3,
                    // the header makes them 4, the inactive one makes addCount 5, and the header
                    // goes in at index 4, giving placeholder, Visible, A*, B*, Not visible, C*.
                    if (addCount > visCount)
                    {
                        cbCurrentActivity.Items.Insert(visCount, "=====Not visible=================");
                    }
                    // Master activities that do not exist in this location follow under their own
                    // header, marked "+", and the rename opener strips that marker.
                    if (masterActivities.Count > 0)
                    {
                        if (cbCurrentActivity.Items.Count > 0)
                        {
                            cbCurrentActivity.Items.Add("=====Not included====================");
                        }
                        foreach (string activity in masterActivities)
                        {
                            if (!xmlParser.XmlActivityExistsForLocation(activity, (string)cbCurrentLocation.SelectedItem))
                            {
                                cbCurrentActivity.Items.Add(activity + "+");
                            }
                        }
                    }
                    // The overlay is cleared and closed only after a successful rename; the other
                    // checks and exceptions leave it open.
                    this.lblRenameActivityName.Text = "";
                    this.txtRenameActivityName.Text = "";
                    this.txtRenameActivityName2.Text = "";
                    pnlRenameActivity.SendToBack();
                    this.pnlRenameActivity.Visible = false;
                    pnlMain.Enabled = true;
                    menuStrip1.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves the command being edited for one button. The device comes first from
        /// currentConfigureDevice, then from the first selected item in lstDevices, then from
        /// lstAllDevices, and is empty if none of these is set. The button comes from
        /// currentConfigureButton or, failing that, the first selected item in lstButtons; with no
        /// selection that lookup throws and the catch shows the error.
        /// </summary>
        private void btnConfirmButtonCommand_Click(object sender, EventArgs e)
        {
            try
            {
                string device = "";
                string button = "";
                if (currentConfigureDevice != null && currentConfigureDevice != "")
                {
                    device = currentConfigureDevice;
                }
                else if (lstDevices.SelectedItems.Count > 0)
                {
                    device = lstDevices.SelectedItems[0].Text;
                }
                else if (lstAllDevices.SelectedItems.Count > 0)
                {
                    device = lstAllDevices.SelectedItems[0].Text;
                }
                if (currentConfigureButton != null && currentConfigureButton != "")
                {
                    button = currentConfigureButton;
                }
                else
                {
                    button = lstButtons.SelectedItems[0].Text;
                }
                // The panel is treated as a URL editor when its caption contains "url" in any
                // case. Only a URL is trimmed; other commands are stored exactly as typed.
                bool isUrl = (this.label48.Text.ToLower().IndexOf("url") >= 0);
                string command = isUrl ? this.txtButtonCommand.Text.Trim() : this.txtButtonCommand.Text;
                // Arguments are joined to the command with the "^touchcontrolargs^" separator. For
                // example, "notepad.exe" with arguments "a.txt" is stored as
                // "notepad.exe^touchcontrolargs^a.txt".
                if (this.txtButtonCommandArgs.Text != "")
                {
                    command += "^touchcontrolargs^" + this.txtButtonCommandArgs.Text;
                }
                // The last argument is false for a URL and true for any other command.
                xmlParser.XmlUpdateButtonCommand(device, button, command, !isUrl);
                // The placeholder text "Feedback disabled" is stored as an empty feedback script.
                // Pre- and post-scripts are stored as typed.
                xmlParser.XmlSetButtonScript(device, button,
                    this.txtCommandFeedbackScript.Text == "Feedback disabled" ? "" : this.txtCommandFeedbackScript.Text,
                    this.txtCommandPreScript.Text,
                    this.txtCommandPostScript.Text);

                // The panel is hidden and every field and caption goes back to its command-editor
                // default, so a later URL edit has to set the caption again.
                this.btnTestButtonCommand.Visible = false;
                pnlButtonCommand.SendToBack();
                this.pnlButtonCommand.Visible = false;
                txtButtonCommand.Text = "";
                this.txtButtonCommandArgs.Text = "";
                this.txtCommandFeedbackScript.Text = "";
                this.txtCommandPreScript.Text = "";
                this.txtCommandPostScript.Text = "";
                cbCommandFeedbackScript.Checked = false;
                cbCommandPreScript.Checked = false;
                cbCommandPostScript.Checked = false;
                this.lblButtonCommand.Text = "Button:";
                this.label48.Text = "Command:";
                this.lblButtonArgs.Visible = true;
                this.txtButtonCommandArgs.Visible = true;
                pnlMain.Enabled = true;
                menuStrip1.Enabled = true;
                // The button list is reloaded from whichever device list has a selection, with
                // XmlLoadAllDeviceButtons(…, 0) for the all-devices list. If neither list has a
                // selection, loadButtonList receives null.
                ArrayList buttons = null;

                if (lstDevices.SelectedItems.Count > 0)
                {
                    buttons = xmlParser.XmlLoadDeviceButtons(lstDevices.SelectedItems[0].Text);
                }
                else if (lstAllDevices.SelectedItems.Count > 0)
                {
                    buttons = xmlParser.XmlLoadAllDeviceButtons(lstAllDevices.SelectedItems[0].Text, 0);
                }
                loadButtonList(buttons);

                // The saved script copies are cleared so no earlier edit carries over to the next
                // panel.
                saveFeedbackScript = "";
                savePreScript = "";
                savePostScript = "";
                cbCommandPostScript.Text = "Post-Script:";
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "TouchControl Server");
            }
            // These steps run after the try block whether or not saving failed. Hiding and showing
            // deviceLayout around re-enabling it refreshes the layout, findNewCurrentButton picks
            // the layout's current button, and clearing the currentConfigure fields makes the next
            // editor fall back to the list selections.
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            this.deviceLayout.findNewCurrentButton();
            this.cancelScriptEditWatcher(true);
            this.currentConfigureDevice = "";
            this.currentConfigureButton = "";
        }

        /// <summary>
        /// Closes the command editor without saving. It clears the saved scripts and the fields,
        /// returns the captions to their defaults, and runs the same layout restore as the confirm
        /// handler, then focuses the button list.
        /// </summary>
        private void btnCancelButtonCommand_Click(object sender, EventArgs e)
        {
            this.saveFeedbackScript = "";
            this.savePreScript = "";
            this.savePostScript = "";
            pnlButtonCommand.SendToBack();
            this.pnlButtonCommand.Visible = false;
            this.txtCommandFeedbackScript.Text = "";
            this.txtCommandPreScript.Text = "";
            this.txtCommandPostScript.Text = "";
            this.cbCommandFeedbackScript.Checked = false;
            this.cbCommandPreScript.Checked = false;
            this.cbCommandPostScript.Checked = false;
            this.lblButtonCommand.Text = "Button:";
            this.label48.Text = "Command:";
            txtButtonCommand.Text = "";
            this.cbCommandPostScript.Text = "Post-Script:";
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            lstButtons.Focus();
            deviceLayout.Visible = true;
            this.deviceLayout.findNewCurrentButton();
            this.cancelScriptEditWatcher(true);
            this.currentConfigureDevice = "";
            this.currentConfigureButton = "";
        }

        /// <summary>
        /// Saves the feedback client/listener setup for one button. The device and button are
        /// resolved in the same order as the command editor. The trimmed script is stored as the
        /// feedback script with empty pre- and post-scripts, and the remote host comes from the
        /// combo box selection.
        /// </summary>
        private void btnConfirmFBClientServerScript_Click(object sender, EventArgs e)
        {
            try
            {
                string script = txtFBClientServerScript.Text.Trim();
                string device = "";
                string button = "";
                if (currentConfigureDevice != null && currentConfigureDevice != "")
                {
                    device = currentConfigureDevice;
                }
                else if (lstDevices.SelectedItems.Count > 0)
                {
                    device = lstDevices.SelectedItems[0].Text;
                }
                else if (lstAllDevices.SelectedItems.Count > 0)
                {
                    device = lstAllDevices.SelectedItems[0].Text;
                }
                if (currentConfigureButton != null && currentConfigureButton != "")
                {
                    button = currentConfigureButton;
                }
                else
                {
                    button = lstButtons.SelectedItems[0].Text;
                }
                xmlParser.XmlSetButtonScript(device, button, script, "", "");
                // The mode comes from the button's type. "client" in any case gives fbclient, and
                // anything else gives fblistener.
                xmlParser.XmlUpdateFBButtonRemoteHost(device, button, (string)cbFBClientServerRemoteHost.SelectedItem,
                    xmlParser.XmlGetButtonType(device, button).ToLower() == "client" ? "fbclient" : "fblistener");
                pnlFBClientServer.SendToBack();
                this.pnlFBClientServer.Visible = false;
                txtFBClientServerScript.Text = "";
                lblFBClientServerButtonName.Text = "Button:";
                pnlMain.Enabled = true;
                menuStrip1.Enabled = true;
                ArrayList buttons = null;
                // The device is read again from the list selection only to reload the buttons. If
                // neither list has a selection, it keeps the value resolved above, and
                // XmlLoadDeviceButtons is used for either list.
                if (lstDevices.SelectedItems.Count > 0)
                {
                    device = lstDevices.SelectedItems[0].Text;
                }
                else if (lstAllDevices.SelectedItems.Count > 0)
                {
                    device = lstAllDevices.SelectedItems[0].Text;
                }
                buttons = xmlParser.XmlLoadDeviceButtons(device);
                loadButtonList(buttons);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "TouchControl Server");
            }
            // This is the same restore sequence as the other editors, run even when saving threw.
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            this.deviceLayout.findNewCurrentButton();
            this.cancelScriptEditWatcher(true);
            this.currentConfigureDevice = "";
            this.currentConfigureButton = "";
        }

        /// <summary>
        /// Closes the client/listener editor without saving, restores the panel's defaults and the
        /// layout, and gives focus back to the button list.
        /// </summary>
        private void btnCancelFBClientServerScript_Click(object sender, EventArgs e)
        {
            this.pnlFBClientServer.SendToBack();
            this.pnlFBClientServer.Visible = false;
            this.txtFBClientServerScript.Text = "";
            this.lblFBClientServerButtonName.Text = "Button:";
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            this.deviceLayout.findNewCurrentButton();
            lstButtons.Focus();
            this.cancelScriptEditWatcher(true);
            this.currentConfigureDevice = "";
            this.currentConfigureButton = "";
        }
        /// <summary>
        /// Saves the trimmed script text of a script button as its feedback script with empty pre-
        /// and post-scripts. The device and button are resolved as in the other editors, and the
        /// button list is reloaded afterwards.
        /// </summary>
        private void btnConfirmScriptButtonScript_Click(object sender, EventArgs e)
        {
            try
            {
                string script = txtScriptButtonScript.Text.Trim();
                string device = "";
                string button = "";
                if (currentConfigureDevice != null && currentConfigureDevice != "")
                {
                    device = currentConfigureDevice;
                }
                else if (lstDevices.SelectedItems.Count > 0)
                {
                    device = lstDevices.SelectedItems[0].Text;
                }
                else if(lstAllDevices.SelectedItems.Count > 0)
                {
                    device = lstAllDevices.SelectedItems[0].Text;
                }
                if (currentConfigureButton != null && currentConfigureButton != "")
                {
                    button = currentConfigureButton;
                }
                else
                {
                    button = lstButtons.SelectedItems[0].Text;
                }
                xmlParser.XmlSetButtonScript(device, button, script, "", "");
                pnlScriptButton.SendToBack();
                this.pnlScriptButton.Visible = false;
                this.txtScriptButtonScript.Text = "";
                this.lblScriptButtonName.Text = "Button:";
                // Both captions go back to their defaults so the next script button starts from
                // "Button:" and "Script:".
                this.lblScriptType.Text = "Script:";
                pnlMain.Enabled = true;
                menuStrip1.Enabled = true;
                ArrayList buttons = null;
                if (lstDevices.SelectedItems.Count > 0)
                {
                    device = lstDevices.SelectedItems[0].Text;
                }
                else if (lstAllDevices.SelectedItems.Count > 0)
                {
                    device = lstAllDevices.SelectedItems[0].Text;
                }
                buttons = xmlParser.XmlLoadDeviceButtons(device);
                loadButtonList(buttons);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "TouchControl Server");
            }
            // This editor also enables pnlLearnCode again, unlike the command and client/listener
            // editors.
            pnlLearnCode.Enabled = true;
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            this.deviceLayout.findNewCurrentButton();
            this.cancelScriptEditWatcher(true);
            this.currentConfigureDevice = "";
            this.currentConfigureButton = "";
        }

        /// <summary>
        /// Closes the script editor without saving, enables pnlLearnCode again and restores the
        /// panel captions and layout.
        /// </summary>
        private void btnCancelScriptButtonScript_Click(object sender, EventArgs e)
        {
            pnlLearnCode.Enabled = true;
            this.pnlScriptButton.SendToBack();
            this.pnlScriptButton.Visible = false;
            this.txtScriptButtonScript.Text = "";
            this.lblScriptButtonName.Text = "Button:";
            this.lblScriptType.Text = "Script:";
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            this.deviceLayout.findNewCurrentButton();
            lstButtons.Focus();
            this.cancelScriptEditWatcher(true);
            this.currentConfigureDevice = "";
            this.currentConfigureButton = "";
        }

        /// <summary>
        /// Saves the three scripts of a group button, each trimmed. They are passed in the order
        /// main, pre, post, which is the same order the command editor uses for its feedback, pre-
        /// and post-scripts.
        /// </summary>
        private void btnConfirmTMScript_Click(object sender, EventArgs e)
        {
            try
            {
                string device = "";
                string button = "";
                if (currentConfigureDevice != null && currentConfigureDevice != "")
                {
                    device = currentConfigureDevice;
                }
                else if (lstDevices.SelectedItems.Count > 0)
                {
                    device = lstDevices.SelectedItems[0].Text;
                }
                else if (lstAllDevices.SelectedItems.Count > 0)
                {
                    device = lstAllDevices.SelectedItems[0].Text;
                }
                if (currentConfigureButton != null && currentConfigureButton != "")
                {
                    button = currentConfigureButton;
                }
                else
                {
                    button = lstButtons.SelectedItems[0].Text;
                }
                // Trimming means a script box holding only whitespace is stored as an empty
                // script.
                string preScript = this.txtTMPreScript.Text.Trim();
                string script = this.txtTMScript.Text.Trim();
                string postScript = this.txtTMPostScript.Text.Trim();
                xmlParser.XmlSetButtonScript(device, button, script, preScript, postScript);
                pnlGroupButton.SendToBack();
                this.pnlGroupButton.Visible = false;
                this.txtTMPreScript.Text = "";
                this.txtTMScript.Text = "";
                this.txtTMPostScript.Text = "";
                this.lblGroupButtonName.Text = "Group:";
                pnlMain.Enabled = true;
                menuStrip1.Enabled = true;
                ArrayList buttons = null;
                if (lstDevices.SelectedItems.Count > 0)
                {
                    device = lstDevices.SelectedItems[0].Text;
                }
                else if (lstAllDevices.SelectedItems.Count > 0)
                {
                    device = lstAllDevices.SelectedItems[0].Text;
                }
                buttons = xmlParser.XmlLoadDeviceButtons(device);
                loadButtonList(buttons);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "TouchControl Server");
            }
            // The restore sequence runs after the try block, so the layout and menus return even
            // if the save failed.
            pnlLearnCode.Enabled = true;
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            this.deviceLayout.findNewCurrentButton();
            this.cancelScriptEditWatcher(true);
            this.currentConfigureDevice = "";
            this.currentConfigureButton = "";
        }

        /// <summary>
        /// Closes the group editor without saving, clears the three script boxes, returns the
        /// caption to "Group:" and restores the layout and focus.
        /// </summary>
        private void btnCancelTMScript_Click(object sender, EventArgs e)
        {
            pnlLearnCode.Enabled = true;
            this.pnlGroupButton.SendToBack();
            this.pnlGroupButton.Visible = false;
            this.txtTMPreScript.Text = "";
            this.txtTMScript.Text = "";
            this.txtTMPostScript.Text = "";
            this.lblGroupButtonName.Text = "Group:";
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            this.deviceLayout.findNewCurrentButton();
            lstButtons.Focus();
            this.cancelScriptEditWatcher(true);
            this.currentConfigureDevice = "";
            this.currentConfigureButton = "";
        }
        #endregion


    }
}
