/*
 * Event handlers for the device configuration form. Covered: committing the node script setting
 * and restarting its process, toggling between plain and HTML button text, flipping the frame
 * grabber setting, and migrating buttons between devices for one or several activities. The
 * largest part configures "trans" buttons: saving a command with its terminator and scripts,
 * testing it over TCP or UDP, and learning a command. Learning has a required order.
 * btnLearnTransCommand_Click opens transLearnSocket and shows the learn panel.
 * btnPerformTransLearn_Click reuses that socket, runs LearnTrans on a worker thread and polls
 * transLearning until LearnTrans clears it. btnCancelTransLearn_Click aborts the thread and
 * restores the controls.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Web.UI;
using System.Windows.Forms;
// =======================================================================
//---EVENT HANDLERS---

//mark: event handlers

namespace TouchControl
{
    #region ------------------------- constructor -  loader - configuration -------------------
    public partial class DeviceConfig : Form
    {
		/// <summary>
		/// Only Return acts. Enter commits the text box path to the NodeScript setting, saves it,
		/// closes the menu drop-down and restarts the script process. killNodeJs always runs, while
		/// startNodeJs runs only when the trimmed path is non-empty. Clearing the box and pressing
		/// Enter therefore stops the running script without starting another.
		/// </summary>
		private void txtNodeScriptFile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Properties.Settings.Default.NodeScript = txtNodeScriptFile.Text;
                Properties.Settings.Default.Save();
                nodejsScriptToolStripMenuItem.HideDropDown();
                // Marking the key handled and suppressing the key press stops the Return from
                // being passed on to the text box as input.
                e.Handled = true;
                e.SuppressKeyPress = true;
                killNodeJs();
                if(Properties.Settings.Default.NodeScript.Trim().Length > 0)
                    startNodeJs();
            }
        }

		/// <summary>
		/// Checking shows the script checklist and fills it with the first element of each entry
		/// from XmlGetCustomScriptFiles. Unchecking hides the list and empties it, so checking
		/// again reloads from the parser instead of appending a second copy of every name.
		/// </summary>
		private void cbExportActivityIncludeScriptFiles_CheckedChanged(object sender, EventArgs e)
		{
			if (cbExportActivityIncludeScriptFiles.Checked)
			{
				clbExportScriptFiles.Visible = true;
				foreach(string[] scriptFile in xmlParser.XmlGetCustomScriptFiles())
				{
					clbExportScriptFiles.Items.Add(scriptFile[0]);
				}
			}
			else
			{
				clbExportScriptFiles.Visible = false;
				clbExportScriptFiles.Items.Clear();
			}
		}

		/// <summary>
		/// Switches to plain-text mode: the text box is enabled, every HTML control is disabled and
		/// the HTTP request type option is shown again. An open HTML editor is closed first so its
		/// hide branch restores the after-execute group and the type radio buttons. The following
		/// lines then force the hidden state whether or not that happened.
		/// </summary>
		private void rbButtonTextText_CheckedChanged(object sender, EventArgs e)
        {
            if (rbButtonTextText.Checked)
            {
                txtButtonTextText.Enabled = true;
                btnButtonHtmlText.Enabled = false;
                btnEditButtonHtmlText.Enabled = false;
                txtButtonHtmlText.Enabled = false;
                rbButtonTypeHttpRequest.Visible = true;
                if (txtButtonHtmlText.Visible)
                {
                    // btnButtonHtmlText_Click reads neither sender nor e, so null arguments are
                    // enough to run its toggle; the editor is visible here, so the toggle takes
                    // its hide branch.
                    btnButtonHtmlText_Click(null, null);
                }

                // All three button panels are re-enabled here, although the HTML toggle itself
                // only disables the composite and aux panels.
                pnlPrimaryButtons.Enabled = true;
                pnlCompositeButtons.Enabled = true;
                pnlAuxButtons.Enabled = true;
                txtButtonHtmlText.Visible = false;
                txtButtonHtmlText.SendToBack();
                btnButtonHtmlText.Text = "Show";
                btnButtonHtmlText.Image = touchcontrolresources.bluearrowright;
                btnButtonHtmlText.ImageAlign = ContentAlignment.MiddleRight;
                txtButtonTextText.Focus();
            }
            else
            {
                // Only the text box is disabled on this side; the HTML controls are switched on by
                // rbButtonHtmlText_CheckedChanged, which fires for the other radio button of the
                // pair.
                txtButtonTextText.Enabled = false;
            }
        }

        /// <summary>
        /// HTML mode enables the HTML controls and empties the plain text box, so only the HTML
        /// text stays entered. Leaving HTML mode disables them and pushes the editor behind other
        /// controls without hiding it. rbButtonTextText_CheckedChanged is what hides the editor.
        /// </summary>
        private void rbButtonHtmlText_CheckedChanged(object sender, EventArgs e)
        {
            if (rbButtonHtmlText.Checked)
            {
                txtButtonTextText.Enabled = false;
                btnButtonHtmlText.Enabled = true;
                btnEditButtonHtmlText.Enabled = true;
                txtButtonHtmlText.Enabled = true;
                txtButtonTextText.Text = "";
            }
            else
            {
                btnButtonHtmlText.Enabled = false;
                btnEditButtonHtmlText.Enabled = false;
                txtButtonHtmlText.Enabled = false;
                txtButtonHtmlText.SendToBack();
            }
        }

        /// <summary>
        /// Toggles the HTML editor overlay, branching on its current visibility. Showing it
        /// disables the composite and aux panels, every button-type radio button, the info picture
        /// boxes and the voice and image watcher boxes, so the button's type cannot change while
        /// editing. Hiding reverses all of that. Because hiding resets shouldEnableAfterExecuteGrp
        /// to false, a show must come before each hide to restore the group correctly.
        /// </summary>
        private void btnButtonHtmlText_Click(object sender, EventArgs e)
        {
            if (!txtButtonHtmlText.Visible)
            {
                pnlCompositeButtons.Enabled = false;
                pnlAuxButtons.Enabled = false;
                txtButtonHtmlText.BringToFront();
                txtButtonHtmlText.Visible = true;
                txtButtonHtmlText.Focus();
                btnButtonHtmlText.Text = "Hide";
                btnButtonHtmlText.Image = touchcontrolresources.bluearrowleft;
                btnButtonHtmlText.ImageAlign = ContentAlignment.MiddleLeft;

                // The group's state is captured before disabling it because it may already be off
                // for this button. Hiding then puts back exactly what was there: if the group was
                // disabled at show time, the field holds false and it stays disabled after hide.
                shouldEnableAfterExecuteGrp = grpAfterExecuteButton.Enabled;
                grpAfterExecuteButton.Enabled = false;
                rbButtonTypeIR.Enabled = false;
                rbButtonTypeCommand.Enabled = false;
                rbButtonTypeAHK.Enabled = false;
                rbButtonTypeET.Enabled = false;
                rbButtonTypeHttpRequest.Enabled = false;
                rbButtonTypeGC.Enabled = false;
                rbButtonTypeTrans.Enabled = false;
                pbTransButtonInfo.Enabled = false;
                pbGCButtonInfo.Enabled = false;
				pbAHKButtonInfo.Enabled = false;
				pbImageWatcherInfo.Enabled = false;
				txtVoiceControl.Enabled = false;
                txtImageWatcher.Enabled = false;
            }
            else
            {
                pnlCompositeButtons.Enabled = true;
                pnlAuxButtons.Enabled = true;
                txtButtonHtmlText.Visible = false;
                txtButtonHtmlText.SendToBack();
                btnButtonHtmlText.Text = "Show";
                btnButtonHtmlText.Image = touchcontrolresources.bluearrowright;
                btnButtonHtmlText.ImageAlign = ContentAlignment.MiddleRight;

                // Restores the remembered state and resets the field. A later hide without a show
                // in between would therefore leave the group disabled.
                grpAfterExecuteButton.Enabled = shouldEnableAfterExecuteGrp;
                shouldEnableAfterExecuteGrp = false;
                // The type radio buttons are all enabled on hide, regardless of which were enabled
                // before the editor was shown.
                rbButtonTypeIR.Enabled = true;
                rbButtonTypeCommand.Enabled = true;
                rbButtonTypeAHK.Enabled = true;
                rbButtonTypeET.Enabled = true;
                rbButtonTypeHttpRequest.Enabled = true;
                rbButtonTypeGC.Enabled = true;
                rbButtonTypeTrans.Enabled = true;
                pbTransButtonInfo.Enabled = true;
                pbGCButtonInfo.Enabled = true;
				pbAHKButtonInfo.Enabled = true;
				pbImageWatcherInfo.Enabled = true;
				txtVoiceControl.Enabled = true;
                txtImageWatcher.Enabled = true;
            }
        }
        #endregion

        #region - toolstrip menu event handlers -

        /// <summary>
        /// Closes any open grabber frame before flipping GrabberServeFrames and saving it. Each
        /// click inverts the stored value rather than setting it from a checked state.
        /// </summary>
        private void useFrameGrabberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (grabber != null)
            {
                grabber.closeGrabberFrame();
            }
            Properties.Settings.Default.GrabberServeFrames = !Properties.Settings.Default.GrabberServeFrames;
            Properties.Settings.Default.Save();
        }
        #endregion
        #region - buttons migration -----------------------------------------
        /// <summary>
        /// Opens the migration panel in single-activity mode. Hiding the activities checklist is
        /// what btnConfirmMigrateButtons_Click later reads as that mode. The source list comes from
        /// XmlLoadDevices and the target list from XmlLoadAllDevices(true). Items are appended
        /// without clearing first; btnCancelMigrateButtons_Click is what empties both combo boxes.
        /// </summary>
        private void migrateButtonsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clbMigrateButtonsActivities.Visible = false;
            lblMigrateButtonsActivity.Visible = true;
            lblMigrateButtonsActivity.Text = "Activity: " + xmlParser.LocationName + " - " + xmlParser.ActivityName;
            foreach (string[] device in xmlParser.XmlLoadDevices())
            {
                cbMigrateButtonsFromDevice.Items.Add(device[0]);
            }
            foreach (string[] device in xmlParser.XmlLoadAllDevices(true))
            {
                cbMigrateButtonsToDevice.Items.Add(device[0]);
            }
            // The first entry of each list is preselected so the confirm handler has a value to
            // compare. When both lists start with the same device, confirming without changing
            // either hits the same-device warning.
            if (cbMigrateButtonsFromDevice.Items.Count > 0)
            {
                cbMigrateButtonsFromDevice.SelectedItem = (string)cbMigrateButtonsFromDevice.Items[0];
            }
            if (cbMigrateButtonsToDevice.Items.Count > 0)
            {
                cbMigrateButtonsToDevice.SelectedItem = (string)cbMigrateButtonsToDevice.Items[0];
            }
            pnlMigrateButtons.Visible = true;
            pnlMigrateButtons.BringToFront();
            // Disabling the main panel, menu, layout and nav bar leaves the migration panel as the
            // only usable area until cancel re-enables them.
            pnlMain.Enabled = false;
            menuStrip1.Enabled = false;
            deviceLayout.Enabled = false;
            pnlNavBar.Enabled = false;
        }

        /// <summary>
        /// Closes the migration panel and resets its choices. Both device lists are emptied,
        /// update-all-macros goes back to checked and select-all is unchecked. The controls
        /// disabled when the panel opened are re-enabled.
        /// </summary>
        private void btnCancelMigrateButtons_Click(object sender, EventArgs e)
        {
            pnlMigrateButtons.SendToBack();
            pnlMigrateButtons.Visible = false;
            cbMigrateButtonsFromDevice.Items.Clear();
            cbMigrateButtonsToDevice.Items.Clear();
            cbMigrationUpdateAllMacros.Checked = true;
            cbSelectAllMigrateActivities.Checked = false;
            lblMigrateButtonsActivity.Text = "Activity:";
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
        }

        /// <summary>
        /// Runs a migration after a same-device guard and a confirmation prompt. The activity is
        /// switched to index 0 before the prompt, so that switch happens even when the user answers
        /// No. The panel stays open afterwards; only select-all is reset.
        /// </summary>
        private void btnConfirmMigrateButtons_Click(object sender, EventArgs e)
        {
            if ((string)cbMigrateButtonsFromDevice.SelectedItem == (string)cbMigrateButtonsToDevice.SelectedItem)
            {
                MessageBox.Show("Please select different devices to migrate from and to.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if ((string)cbMigrateButtonsFromDevice.SelectedItem != "" && (string)cbMigrateButtonsToDevice.SelectedItem != "")
            {
                if (designerVisible)
                {
                    btnDesignLayout_Click(null, null);
                }
                // Leaving the activity clears the parser's current activity, which the
                // single-activity migration below works on.
                string migrateActivity = xmlParser.ActivityName;
                cbCurrentActivity.SelectedIndex = 0;
                if (MessageBox.Show("Are you sure you want to migrate buttons from device \"" + (string)cbMigrateButtonsFromDevice.SelectedItem + "\" to buttons from device \"" + (string)cbMigrateButtonsToDevice.SelectedItem + "\"?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    int migrationCount = 0;
                    // The checklist's visibility is the mode switch.
                    // migrateActivityButtonsToolStripMenuItem_Click shows it, while
                    // migrateButtonsToolStripMenuItem_Click hides it.
                    if (clbMigrateButtonsActivities.Visible == true)
                    {
                        foreach (object act in clbMigrateButtonsActivities.CheckedItems)
                        {
                            // Each checked entry is passed as the activity argument; only calls
                            // returning true are counted.
                            if (xmlParser.XmlReplaceActivityDeviceForActivity((string)act, (string)cbMigrateButtonsFromDevice.SelectedItem, (string)cbMigrateButtonsToDevice.SelectedItem, cbMigrationUpdateAllMacros.Checked))
                            {
                                migrationCount++;
                            }
                        }
                        // The count reports successes, not checked items: with three activities
                        // checked and two calls returning true, the message reads "in 2
                        // activities".
                        MessageBox.Show("Migrated buttons from device \"" + (string)cbMigrateButtonsFromDevice.SelectedItem + "\" to device \"" + (string)cbMigrateButtonsToDevice.SelectedItem + "\" in " + migrationCount.ToString() + " activities.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // Uses the activity name saved before the index-0 switch together with the
                        // parser's current location name.
                        xmlParser.XmlReplaceActivityDevice(migrateActivity, xmlParser.LocationName, (string)cbMigrateButtonsFromDevice.SelectedItem, (string)cbMigrateButtonsToDevice.SelectedItem, cbMigrationUpdateAllMacros.Checked);
                        migrationCount++;
                    }
                    // If select-all was checked, this change fires
                    // cbSelectAllMigrateActivities_CheckedChanged, which unchecks every activity
                    // in the list.
                    cbSelectAllMigrateActivities.Checked = false;
                }
            }
            else
            {
                MessageBox.Show("Please select a device to both migrate from and to.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Opens the migration panel in multi-activity mode. It leaves the designer and the current
        /// activity first, then fills the checklist from
        /// XmlGetAllSortedActivitiesAndLocations(true, true). Both device lists are cleared and
        /// filled from XmlLoadAllDevices(true), so here source and target offer the same devices.
        /// </summary>
        private void migrateActivityButtonsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (designerVisible)
            {
                btnDesignLayout_Click(null, null);
            }
            cbCurrentActivity.SelectedIndex = 0;
            lblMigrateButtonsActivity.Text = "Select activities:";
            clbMigrateButtonsActivities.Visible = true;
            clbMigrateButtonsActivities.Items.Clear();
            foreach (string scriptFile in xmlParser.XmlGetAllSortedActivitiesAndLocations(true, true))
            {
                clbMigrateButtonsActivities.Items.Add(scriptFile);
            }
            cbMigrateButtonsFromDevice.Items.Clear();
            foreach (string[] device in xmlParser.XmlLoadAllDevices(true))
            {
                cbMigrateButtonsFromDevice.Items.Add(device[0]);
            }
            cbMigrateButtonsToDevice.Items.Clear();
            foreach (string[] device in xmlParser.XmlLoadAllDevices(true))
            {
                cbMigrateButtonsToDevice.Items.Add(device[0]);
            }
            if (cbMigrateButtonsFromDevice.Items.Count > 0)
            {
                cbMigrateButtonsFromDevice.SelectedItem = (string)cbMigrateButtonsFromDevice.Items[0];
            }
            if (cbMigrateButtonsToDevice.Items.Count > 0)
            {
                cbMigrateButtonsToDevice.SelectedItem = (string)cbMigrateButtonsToDevice.Items[0];
            }
            pnlMigrateButtons.Visible = true;
            pnlMigrateButtons.BringToFront();
            pnlMain.Enabled = false;
            menuStrip1.Enabled = false;
            deviceLayout.Enabled = false;
            pnlNavBar.Enabled = false;
        }

        /// <summary>
        /// Copies the select-all state onto every entry. Unchecking it also clears entries that
        /// were ticked by hand.
        /// </summary>
        private void cbSelectAllMigrateActivities_CheckedChanged(object sender, EventArgs e)
        {
            for (int x = 0; x < clbMigrateButtonsActivities.Items.Count; x++)
            {
                if (cbSelectAllMigrateActivities.Checked)
                {
                    clbMigrateButtonsActivities.SetItemChecked(x, true);
                }
                else
                {
                    clbMigrateButtonsActivities.SetItemChecked(x, false);
                }
            }
        }
        #endregion

        #region - trans training -----------------------
        /// <summary>
        /// Discards the trans panel without saving. It empties the saved script copies, the script,
        /// command and learned-command boxes and the remote command tree, then re-enables the form.
        /// currentConfigureDevice and currentConfigureButton are cleared, so the next save falls
        /// back to the list selections.
        /// </summary>
        private void btnCancelTransCommand_Click(object sender, EventArgs e)
        {
            saveFeedbackScript = "";
            savePreScript = "";
            savePostScript = "";
            txtTransPostScript.Text = "";
            txtTransPreScript.Text = "";
            txtTransFeedbackScript.Text = "";

            tbTransLearnedCommand.Text = "";
            tvTranLearnRemoteCommands.Nodes.Clear();

            btnLearnTransCommand.BringToFront();
            lblTransButtonName.Text = "Button:";
            pnlTransCommand.SendToBack();
            pnlTransCommand.Visible = false;

            txtTransCommand.Text = "";

            // The layout is hidden while the form is re-enabled and shown again afterwards;
            // findNewCurrentButton then runs on the visible layout.
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            deviceLayout.findNewCurrentButton();
            lstButtons.Focus();
            currentConfigureDevice = "";
            currentConfigureButton = "";
             
        }

        /// <summary>
        /// Saves the trans command for the resolved device and button. It writes the command plus a
        /// stored terminator token through XmlUpdateButtonEtCommand with type "trans", then the
        /// three scripts through XmlSetButtonScript, closes the panel and reloads the button list.
        /// The trailing lines after the catch run on success and on failure, so the form is
        /// re-enabled and the configure fields cleared either way. Only the hex-length return exits
        /// early and leaves the panel open for correction.
        /// </summary>
        private void btnConfirmTransCommand_Click(object sender, EventArgs e)
        {
            try
            {
                // A case-insensitive "0x:" prefix marks hex. An odd digit count is rejected unless
                // the text contains "\x". "0x: 1A2B " trims to "1A2B", length 4, and is stored as
                // "0x:1A2B", which also normalises "0X:" to lower case. "0x:1A2" has length 3 and
                // is rejected.
                if (txtTransCommand.Text.ToLower().StartsWith("0x:"))
                {
                    if (txtTransCommand.Text.Substring(3).Trim().Length % 2 != 0 && !txtTransCommand.Text.ToLower().Contains("\\x"))
                    {
                        MessageBox.Show("Hex commands must have an even number of characters.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        txtTransCommand.Text = "0x:" + txtTransCommand.Text.Substring(3).Trim();
                    }
                }
                // Picks a stored token for the chosen terminator, appended to the saved command.
                // These tokens are not the control characters that btnTestTransCommand_Click
                // sends. A command saved with Line Feed ends in backslash, slash, n. An unmatched
                // or empty selection appends nothing.
                string cmdTerminator = "";
                if ((string)cbTransCommandTerminator.SelectedItem == "Line Feed")
                {
                    cmdTerminator = "\\/n";
                }
                else if ((string)cbTransCommandTerminator.SelectedItem == "Carriage Return")
                {
                    cmdTerminator = "\\/r";
                }
                else if ((string)cbTransCommandTerminator.SelectedItem == "Carriage Return + Line Feed")
                {
                    cmdTerminator = "\\/rn";
                }
                else if ((string)cbTransCommandTerminator.SelectedItem == "Nothing")
                {
                    cmdTerminator = "\\//";
                }
                // Records the dropdown text of the choice, not the token.
                lastCommandTerminator = (string)cbTransCommandTerminator.SelectedItem;
                // The placeholder text "Feedback disabled" is saved as an empty feedback script.
                string feedbackScript = txtTransFeedbackScript.Text.Trim() == "Feedback disabled" ? "" : txtTransFeedbackScript.Text.Trim();
                string preScript = txtTransPreScript.Text.Trim();
                string postScript = txtTransPostScript.Text.Trim();
                string transCommand = txtTransCommand.Text;
                string deviceName = "";
                string buttonName = "";
                // Device precedence is currentConfigureDevice, then the first selection in
                // lstDevices, then lstAllDevices. With none of these, an empty device name is
                // written.
                if (currentConfigureDevice != null && currentConfigureDevice != "")
                {
                    deviceName = currentConfigureDevice;
                }
                else if (lstDevices.SelectedItems.Count > 0)
                {
                    deviceName = lstDevices.SelectedItems[0].Text;
                }
                else if (lstAllDevices.SelectedItems.Count > 0)
                {
                    deviceName = lstAllDevices.SelectedItems[0].Text; 
                }

                // An empty currentConfigureButton falls back to the first selected entry in
                // lstButtons.
                if (currentConfigureButton != null && currentConfigureButton != "")
                {
                    buttonName = currentConfigureButton;
                }
                else
                {
                    buttonName = lstButtons.SelectedItems[0].Text;
                }
                    // The host stored is the selected trans host entry, and the stored terminator
                    // token is appended after trimming the command.
                    xmlParser.XmlUpdateButtonEtCommand(deviceName, buttonName, transCommand.Trim() + cmdTerminator, (string)cbButtonTransHost.SelectedItem, "", "", "trans");
                    xmlParser.XmlSetButtonScript(deviceName, buttonName, feedbackScript, preScript, postScript);

                btnLearnTransCommand.BringToFront();
                lblTransButtonName.Text = "Button:";
                tbTransLearnedCommand.Text = "";
                tvTranLearnRemoteCommands.Nodes.Clear();

                pnlTransCommand.SendToBack();
                pnlTransCommand.Visible = false;

                txtTransCommand.Text = "";

                pnlMain.Enabled = true;
                menuStrip1.Enabled = true;
                // The reload checks lstDevices before lstAllDevices, the reverse of the learn
                // handlers' order. With neither selected, loadButtonList receives null.
                ArrayList buttonArrayList = null;
                if (lstDevices.SelectedItems.Count > 0)
                {
                    buttonArrayList = xmlParser.XmlLoadDeviceButtons(lstDevices.SelectedItems[0].Text);
                }
                else if (lstAllDevices.SelectedItems.Count > 0)
                {
                    buttonArrayList = xmlParser.XmlLoadAllDeviceButtons(lstAllDevices.SelectedItems[0].Text, 0);
                }
                loadButtonList(buttonArrayList);

                // The saved script copies are cleared only after a successful save; the catch path
                // leaves them as they were.
                saveFeedbackScript = "";
                savePreScript = "";
                savePostScript = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server");
            }
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            deviceLayout.findNewCurrentButton();
            currentConfigureDevice = "";
            currentConfigureButton = "";
        }

        /// <summary>
        /// Clears only the command text and disables editing; the terminator, host and scripts stay
        /// as they are.
        /// </summary>
        private void btnClearTransCommand_Click(object sender, EventArgs e)
        {
            txtTransCommand.Text = "";
            btnEditTransCommand.Enabled = false;
        }

        /// <summary>
        /// Sends the typed command once to test it. A host name in the combo box is looked up with
        /// XmlGetIPServerWithTypeAndName("trans", name), taking elements 1 and 2 as host and port.
        /// With an empty combo, host, port and name come from the configured button's stored
        /// settings. The protocol is then looked up by type and name. A protocol other than TCP or
        /// UDP sends nothing and shows nothing.
        /// </summary>
        private void btnTestTransCommand_Click(object sender, EventArgs e)
        {
            try
            {
                string transHost = "";
                string transPort = "";
                string hostName = "";
                if (cbButtonTransHost.Text != "")
                {
                    hostName = cbButtonTransHost.Text;
                    string[] hostAndPort = xmlParser.XmlGetIPServerWithTypeAndName("trans", hostName);
                    transHost = hostAndPort[1];
                    transPort = hostAndPort[2];
                }
                else
                {
                    transHost = xmlParser.XmlGetButtonTransHost(currentConfigureDevice, currentConfigureButton);
                    transPort = xmlParser.XmlGetButtonTransPort(currentConfigureDevice, currentConfigureButton);
                    hostName = xmlParser.XmlGetButtonRemoteHostName(currentConfigureDevice, currentConfigureButton);

                }
                string protocol = xmlParser.XmlGetIPServerProtocol("trans", hostName);
                if (txtTransCommand.Text != "")
                {
                    string tempTransCommand = "";
                    tempTransCommand = txtTransCommand.Text;
                    // ToUpper lets "tcp" or "Tcp" in the server configuration take this path.
                    if (protocol.ToUpper() == "TCP")
                    {
                        RemoteSocket transSocket = new RemoteSocket(transHost, transPort);
                        if (transSocket != null)
                        {
                            // When OpenSocket returns false, the socket is dropped and the TCP
                            // path ends without a message.
                            if (!transSocket.OpenSocket(true, true, false))
                            {
                                transSocket = null;
                            }
                        }
                        if (transSocket != null)
                        {
                            try
                            {
                                // Unlike the save handler, the real characters are appended here.
                                // Line Feed sends "\n", Carriage Return sends "\r", both send
                                // "\r\n", and Nothing or an unknown choice sends none.
                                string cmdTerminator = "";
                                if ((string)cbTransCommandTerminator.SelectedItem == "Line Feed")
                                {
                                    cmdTerminator = "\n";
                                }
                                else if ((string)cbTransCommandTerminator.SelectedItem == "Carriage Return")
                                {
                                    cmdTerminator = "\r";
                                }
                                else if ((string)cbTransCommandTerminator.SelectedItem == "Carriage Return + Line Feed")
                                {
                                    cmdTerminator = "\r\n";
                                }
                                else if ((string)cbTransCommandTerminator.SelectedItem == "Nothing")
                                {
                                    cmdTerminator = "";
                                }
                                string transCommandLine = tempTransCommand.Trim() + cmdTerminator;
                                // Lines beginning "snd", other than those beginning "sndccf", get
                                // an "A" in front. "sndhex 1234\r" goes out as "Asndhex 1234\r",
                                // while "sndccf 0000" is unchanged. This prefixing exists only on
                                // the TCP path; UDP sends the line as typed.
                                if (transCommandLine.StartsWith("snd") && !transCommandLine.StartsWith("sndccf"))
                                {
                                    transCommandLine = "A" + transCommandLine;
                                }
                                string transCommandResponse = transSocket.SendRemoteEvent(transCommandLine, true, false, true);
                                // A null or empty reply shows no message, so a silent success and
                                // a missing reply look the same.
                                if (transCommandResponse != null && transCommandResponse != "")
                                {
                                    MessageBox.Show("Response: " + transCommandResponse, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                // The pause runs on the UI thread before the socket is closed, so
                                // the form does not respond during those 250 ms.
                                System.Threading.Thread.Sleep(250);
                                transSocket.CloseSocket();
                                transSocket = null;
                            }
                            catch (Exception ex)
                            {
                                // The socket is closed on error too. If CloseSocket itself throws,
                                // the outer catch reports that.
                                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                transSocket.CloseSocket();
                                transSocket = null;
                            }
                        }
                    }
                    else if (protocol.ToUpper() == "UDP")
                    {
                        // A new UDP client is created for each test. Convert.ToInt32 throws on a
                        // non-numeric port, and that error is reported with the "Error sending
                        // command" prefix.
                        UDPClient transSocket = new UDPClient();
                        try
                        {
                            string cmdTerminator = "";
                            if ((string)cbTransCommandTerminator.SelectedItem == "Line Feed")
                            {
                                cmdTerminator = "\n";
                            }
                            else if ((string)cbTransCommandTerminator.SelectedItem == "Carriage Return")
                            {
                                cmdTerminator = "\r";
                            }
                            else if ((string)cbTransCommandTerminator.SelectedItem == "Carriage Return + Line Feed")
                            {
                                cmdTerminator = "\r\n";
                            }
                            else if ((string)cbTransCommandTerminator.SelectedItem == "Nothing")
                            {
                                cmdTerminator = "";
                            }

                            string transCommandLine = tempTransCommand.Trim() + cmdTerminator;
                            string transCommandResponse = transSocket.SendWithResponse(transHost, Convert.ToInt32(transPort), transCommandLine);
                            if (transCommandResponse != null && transCommandResponse != "")
                            {
                                MessageBox.Show("Response: " + transCommandResponse, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error sending command to iRTrans: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                }
                else
                {
                    // Reached when the command box is empty; no host lookup result is used.
                    MessageBox.Show("No iRTrans command found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        /// <summary>
        /// Opens the learn sub-panel. It forces command type "sndhex" and locks it, sets repeat 1
        /// and pause 20, and disables every trans-panel button and the host combo until
        /// btnCancelTransLearn_Click re-enables them. Host and port come from the button's stored
        /// settings, not the combo box. The device is taken from lstAllDevices before lstDevices,
        /// and the button from the first selected entry in lstButtons.
        /// </summary>
        private void btnLearnTransCommand_Click(object sender, EventArgs e)
        {
            try
            {
                tbTransLearnedCommand.BringToFront();
                pnlTransLearnHideOptions.SendToBack();
                pnlTransLearnHideOptions.Visible = false;
                pnlTransLearnACKPort.SendToBack();
                pnlTransLearnACKPort.Visible = false;
                cbTransCommandType.SelectedItem = "sndhex";
                cbTransCommandType.Enabled = false;
                tbTransLearnedCommand.Text = "";
                nudTransLearnRepeat.Value = 1;
                nudTransLearnPause.Value = 20;
                // The learned box was cleared two lines earlier, so the save button ends up
                // disabled here.
                if (tbTransLearnedCommand.Text == "")
                {
                    btnSaveTransLearnedCommand.Enabled = false;
                }
                else
                {
                    btnSaveTransLearnedCommand.Enabled = true;
                }
                btnClearTransCommand.Enabled = false;
                btnConfirmTransCommand.Enabled = false;
                btnCancelTransCommand.Enabled = false;
                btnTestTransCommand.Enabled = false;
                btnEditTransCommand.Enabled = false;
                btnManageTransHost.Enabled = false;
                btnImportTransCommand.Enabled = false;
                btnLearnTransCommand.Enabled = false;
                cbButtonTransHost.Enabled = false;
                pnlLearnTransCommand.BringToFront();
                pnlLearnTransCommand.Visible = true;
                string deviceName = "";
                if (lstAllDevices.SelectedItems.Count > 0)
                {
                    deviceName = lstAllDevices.SelectedItems[0].Text; ;
                }
                else if (lstDevices.SelectedItems.Count > 0)
                {
                    deviceName = lstDevices.SelectedItems[0].Text; ;
                }
                string host = xmlParser.XmlGetButtonTransHost(deviceName, lstButtons.SelectedItems[0].SubItems[0].Text);
                string port = xmlParser.XmlGetButtonTransPort(deviceName, lstButtons.SelectedItems[0].SubItems[0].Text);
                // The connection is kept in transLearnSocket, and btnPerformTransLearn_Click reuses it
                // if it is still set.
                transLearnSocket = new RemoteSocket(host, port);
                if (transLearnSocket != null)
                {
                    if (!transLearnSocket.OpenSocket(true, true, false))
                    {
                        transLearnSocket = null;
                        lblTransLearning.Text = "Unable to open connection to iRTRans";
                        lblTransLearning.ForeColor = Color.Firebrick;
                        lblTransLearning.Visible = true;
                        lblTransLearning.Update();
                        // Update and DoEvents make the red status show at once, since this handler
                        // runs on the UI thread.
                        Application.DoEvents();
                    }
                }
                if (transLearnSocket != null)
                {
                    // The reply to the first request is not used; only the reply to "Aver\r" is
                    // read and displayed.
                    transLearnSocket.SendRemoteEvent("ASCI", false, false, true);
                    string transVersion = transLearnSocket.SendRemoteEvent("Aver\r", true, false, true);
                    // parseTransCommand rewrites a reply of the form "** version ..." into an
                    // "iRTrans version:" line and returns any other reply unchanged.
                    lblTransLearning.Text = parseTransCommand(transVersion); // Trans version here
                        lblTransLearning.ForeColor = Color.ForestGreen;
                        lblTransLearning.Visible = true;
                        lblTransLearning.Update();
                        Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                // transLearning is set only by btnPerformTransLearn_Click. The timeout wording is
                // chosen by matching the exception text, and in every case the flag and the status
                // label are reset.
                if (transLearning)
                {
                    if (ex.Message.ToLower().Contains("connected host has failed to respond"))
                    {
                        MessageBox.Show("Timed out waiting for remote signal.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                else
                {
                    MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                transLearning = false;
                lblTransLearning.Text = "";
                lblTransLearning.ForeColor = Color.Black;
            }
        }


		/// <summary>
		/// Starts one learn cycle. A new 500 ms blinkTimer is created and started on each click.
		/// transLearnSocket is reused when btnLearnTransCommand_Click left it set, otherwise
		/// created, and OpenSocket is called on it either way. If opening fails, the timer is
		/// stopped and only the final label reset runs. On success the learned reply is parsed and
		/// the socket is closed and cleared, so the next cycle opens a fresh connection.
		/// </summary>
		private void btnPerformTransLearn_Click(object sender, EventArgs e)
        {
            try
            {
                lblTransLearning.Text = "Connecting...";

                lblTransLearning.Update();
                Application.DoEvents();

                blinkTimer = new System.Windows.Forms.Timer();
                blinkTimer.Tick += new System.EventHandler(blinkTimer_Tick);
                blinkTimer.Interval = 500;
                blinkTimer.Start();

				lblTransLearning.Update();
                Application.DoEvents();
                string deviceName = "";
                if (lstAllDevices.SelectedItems.Count > 0)
                {
                    deviceName = lstAllDevices.SelectedItems[0].Text; ;
                }
                else if (lstDevices.SelectedItems.Count > 0)
                {
                    deviceName = lstDevices.SelectedItems[0].Text; ;
                }
                string host = xmlParser.XmlGetButtonTransHost(deviceName, lstButtons.SelectedItems[0].SubItems[0].Text);
                string port = xmlParser.XmlGetButtonTransPort(deviceName, lstButtons.SelectedItems[0].SubItems[0].Text);
                // A null field means the learn panel's connection failed or a previous cycle or
                // cancel already closed it.
                if (transLearnSocket == null)
                {
                    transLearnSocket = new RemoteSocket(host, port);
                }
                if (transLearnSocket != null)
                {
					if (!transLearnSocket.OpenSocket(true, true, false))
                    {
                        transLearnSocket = null;
                        blinkTimer.Stop();
                    }
                }
                if (transLearnSocket != null)
                {
                    btnPerformTransLearn.Enabled = false;
                    btnSaveTransLearnedCommand.Enabled = false;
                    // The current command text is kept in saveTransCommand before learning starts.
                    saveTransCommand = txtTransCommand.Text;
                    tbTransLearnedCommand.Text = "";
                    lblTransLearning.Text = "Learning...";
                    lblTransLearning.ForeColor = Color.Firebrick;
                    lblTransLearning.Update();
                    Application.DoEvents();
                    btnCancelTransLearn.BringToFront();
                    btnCancelTransLearn.Focus();
                    transLearning = true;
                    btnClearTransCommand.Enabled = false;
                    btnConfirmTransCommand.Enabled = false;
                    btnCancelTransCommand.Enabled = false;
                    btnTestTransCommand.Enabled = false;
                    btnManageTransHost.Enabled = false;
                    btnImportTransCommand.Enabled = false;
                    // A fresh buffer is created before the thread starts, so LearnTrans appends
                    // into an empty one. The UI thread reads it only after the flag drops.
                    learnedTransChars = new StringBuilder();
                    btnCancelTransLearn.Enabled = false;
                    ThreadStart threadStart2 = new ThreadStart(this.LearnTrans);
                    transLearnThread = new Thread(threadStart2);
                    transLearnThread.Start();
                    // The learn request blocks on LearnTrans's thread. This loop keeps the form
                    // pumping messages every 100 ms until that thread clears transLearning, then
                    // reads learnedTransChars on the UI thread.
                    while (transLearning)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    btnCancelTransLearn.Enabled = true;

                    // An empty buffer leaves the learned box blank and the save button disabled. A
                    // parsed result still starting with "**" is a reply parseTransCommand did not
                    // recognise as a learn reply. For example "** learn XYZ" splits into "**",
                    // "learn", "XYZ" and yields "XYZ", while a reply not matching that pattern
                    // keeps its "**".
                    if (learnedTransChars.Length > 0)
                    {
                        string learned = parseTransCommand(learnedTransChars.ToString());
                        if (learned.StartsWith("**"))
                        {
                            MessageBox.Show("Unexpected result:\n\n" + learned, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        else
                        {
                            tbTransLearnedCommand.Text = learned.Trim();
                            btnSaveTransLearnedCommand.Enabled = true;
                        }
                    }             
                    try
                    {
                        // Close errors are ignored. The field is cleared inside the try, so it is
                        // cleared only when CloseSocket returns normally.
                        transLearnSocket.CloseSocket();
                        transLearnSocket = null;
                    }
                    catch { }
                    btnPerformTransLearn.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                // Exceptions are shown only while transLearning is still true; earlier failures,
                // such as during connection, are swallowed. The status label is reset afterwards
                // in both cases.
                if (transLearning)
                {
                    MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            lblTransLearning.Text = "";
            lblTransLearning.ForeColor = Color.Black;
        }



        /// <summary>
        /// Runs on transLearnThread, using the transLearnSocket that the UI thread opened. It sends
        /// the learn request, waits for the reply and appends it to learnedTransChars. Errors are
        /// reported in a message box from this thread, with timeouts recognised by the exception
        /// text. Stopping blinkTimer and clearing transLearning run after success and after a
        /// caught error alike, and clearing the flag ends the wait loop in
        /// btnPerformTransLearn_Click.
        /// </summary>
        private void LearnTrans()
        {
            try
            {
                string learnedResponse = "";
                // The request string is sent as given, and the call waits for the reply.
                learnedResponse = transLearnSocket.SendRemoteEvent("Alearn M0,I0,R1\r", true, false, true);
                learnedTransChars.Append(learnedResponse);
            }
            catch (Exception ex)
            {
                if (ex.Message.ToLower().Contains("connected host has failed to respond"))
                {
                    MessageBox.Show("Timed out waiting for remote signal.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            if (blinkTimer != null)
            {
                blinkTimer.Stop();
            }
            // The flag is cleared last, after the append, because the waiting loop reads
            // learnedTransChars as soon as it sees the flag drop.
            transLearning = false;
        }

        /// <summary>
        /// Reformats replies that start with "**". The learn branch returns the third
        /// space-separated token; the version branch joins tokens from index 2 after "iRTrans
        /// version:". "** version 1.2 x" becomes "iRTrans version: 1.2 x". The learn test runs
        /// first, so a reply containing both words never reaches the version branch.
        /// </summary>
        private string parseTransCommand(string transCommand)
        {            
            if (transCommand.StartsWith("**") && transCommand.ToLower().Contains(" learn "))
            {
                // Splitting on single spaces makes double spaces produce empty tokens. "**  learn
                // X" gives "**", "", "learn", "X"; token 1 is empty, so the input comes back
                // unchanged.
                string[] parsedCommandLine = transCommand.Split(new char[] { ' ' });
                if (parsedCommandLine.Length > 2 && parsedCommandLine[1].Trim().ToLower() == "learn")
                {
                    return parsedCommandLine[2];
                }
            }
            else if (transCommand.StartsWith("**") && transCommand.ToLower().Contains(" version "))
            {
                string[] parsedCommandLine = transCommand.Split(new char[] { ' ' });
                if (parsedCommandLine.Length > 2 && parsedCommandLine[1].Trim().ToLower() == "version")
                {
                    string transVersion = "iRTrans version:";
                    for (int i = 2; i < parsedCommandLine.Length; ++i)
                    {
                        transVersion += " " + parsedCommandLine[i];
                    }
                    return transVersion;
                }
            }
            // Every reply that fails either pattern, including those without a "**" prefix, is
            // returned as it came in.
            return transCommand;
        }

        /// <summary>
        /// Cancels learning and restores the trans panel. It aborts the worker thread, stops the
        /// blink timer, and closes and clears the socket while ignoring close errors. It then
        /// re-enables every control that btnLearnTransCommand_Click and btnPerformTransLearn_Click
        /// disabled, hides the learn and ACK-port panels and resets the command type selection.
        /// </summary>
        private void btnCancelTransLearn_Click(object sender, EventArgs e)
        {
            try
            {
                if (transLearnThread != null)
                {
                    transLearnThread.Abort();
                }
                if (blinkTimer != null)
                {
                    blinkTimer.Stop();
                }
                if (transLearnSocket != null)
                {
                    try
                    {
                        transLearnSocket.CloseSocket();
                    }
                    catch { }
                    transLearnSocket = null;
                }
                // The cancel handler clears transLearning and stops the timer itself. Abort
                // raises ThreadAbortException in LearnTrans, and that exception is re-raised after
                // its catch block, so the thread never reaches its own reset lines.
                transLearning = false;
                btnPerformTransLearn.Enabled = true;
                btnPerformTransLearn.Visible = true;
                // The learn button is re-enabled here; btnLearnTransCommand_Click disabled it when
                // the panel opened.
                btnLearnTransCommand.Enabled = true;
                btnImportTransCommand.Enabled = true;
                btnClearTransCommand.Enabled = true;
                btnConfirmTransCommand.Enabled = true;
                btnCancelTransCommand.Enabled = true;
                btnTestTransCommand.Enabled = true;
                btnManageTransHost.Enabled = true;
                pnlLearnTransCommand.Visible = false;
                cbButtonTransHost.Enabled = true;
                cbTransCommandType.Enabled = true;
                btnEditTransCommand.Enabled = true;
                pnlTransLearnACKPort.Visible = false;
                pnlTransLearnACKPort.SendToBack();
                cbTransCommandType.SelectedItem = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }            
        }
        #endregion
    }
}
