/*
 * Implements the Windows Forms event handlers behind the device configuration form's custom script
 * manager and several related editing panels. btnCustomJavascript_Click fills four list views from
 * xmlParser and internalScript. The double-click, drag-drop and add/update handlers edit those
 * lists in memory, and btnConfirmCustomScript_Click writes every list back to the master config
 * and clears the lists again. The remaining handlers keep checkbox and radio combinations
 * consistent (heartbeat, bypass, proxy, link transitions) and map keyboard shortcuts onto existing
 * button click handlers. The script file editor path lives in Properties.Settings and is used to
 * open a selected script file in an external program.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Web;
using System.Net.Sockets;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Security.Principal;
using System.Diagnostics;
using System.Runtime.Serialization.Json;  

namespace TouchControl {
	public partial class DeviceConfig:Form {

        /// <summary>
        /// Adds a new script file entry or updates the one at currentScriptFile, depending on
        /// whether the button caption was switched to "Update" by lstScriptFiles_DoubleClick. Each
        /// entry's key is the name trimmed with all spaces removed, so " My Script " is stored
        /// under "MyScript". Names must be unique across the source, URL and file lists together.
        /// </summary>
        private void btnAddNewScriptFile_Click(object sender, System.EventArgs e) {
            if (txtNewCustomScriptFileName.Text.Trim() == "") {
                MessageBox.Show("Please enter a name for this script file.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);    
                txtNewCustomScriptFileName.Focus();
                return;
            }
            // Rejects quote, ampersand and angle-bracket characters in the name; the same name
            // later becomes list keys and XML entry data through xmlParser.
            if(txtNewCustomScriptFileName.Text.IndexOf("'") >= 0 || txtNewCustomScriptFileName.Text.IndexOf("\"") >= 0 || txtNewCustomScriptFileName.Text.IndexOf("&") >= 0 || txtNewCustomScriptFileName.Text.IndexOf("<") >= 0 || txtNewCustomScriptFileName.Text.IndexOf(">") >= 0) {
                MessageBox.Show("File name may not contain the following characters: ' \" & < >.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);    
                txtNewCustomScriptFileName.Focus();
                txtNewCustomScriptFileName.SelectAll();
                return;
            }
            if (txtNewCustomScriptFile.Text.Trim() == "") {
                MessageBox.Show("Please enter a file to add.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);    
                txtNewCustomScriptFile.Focus();
                return;
            }
            // Update mode is entered only through lstScriptFiles_DoubleClick, which also sets
            // currentScriptFile to the edited row's index.
            if(btnAddNewScriptFile.Text == "Update") {
                // check for other place that uses this name
                if(lstScriptFiles.Items.IndexOfKey(txtNewCustomScriptFileName.Text.Trim().Replace(" ", "")) >= 0 && !lstScriptFiles.Items[lstScriptFiles.Items.IndexOfKey(txtNewCustomScriptFileName.Text.Trim().Replace(" ", ""))].Equals(lstScriptFiles.Items[currentScriptFile])) {
                    MessageBox.Show("Script Manager already contains an entry with that name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtNewCustomScriptFileName.Focus();
                    txtNewCustomScriptFileName.SelectAll();
                    return;
                }
                // In update mode the other two lists are checked separately, since the edited row
                // can only ever be in lstScriptFiles.
                if(lstScriptSource.Items.IndexOfKey(txtNewCustomScriptFileName.Text.Trim().Replace(" ", "")) >= 0 || lstScriptUrls.Items.IndexOfKey(txtNewCustomScriptFileName.Text.Trim().Replace(" ", "")) >= 0) {
                    MessageBox.Show("Script Manager already contains an entry with that name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtNewCustomScriptFileName.Focus();
                    txtNewCustomScriptFileName.SelectAll();
                    return;
                }
                // Display text and the Name key are both rewritten so later ContainsKey and
                // IndexOfKey lookups find the entry under its new name.
                lstScriptFiles.Items[currentScriptFile].SubItems[0].Text = txtNewCustomScriptFileName.Text.Trim().Replace(" ", "");
                lstScriptFiles.Items[currentScriptFile].SubItems[1].Text = txtNewCustomScriptFile.Text;   
                lstScriptFiles.Items[currentScriptFile].Name = txtNewCustomScriptFileName.Text.Trim().Replace(" ", "");
                // Restores the caption so the next use of the panel adds rather than updates; the
                // add branch leaves it as "Add".
                btnAddNewScriptFile.Text = "Add";
            }
            else {
                // Add mode refuses a key that already exists in any of the three script lists.
                if(lstScriptUrls.Items.ContainsKey(txtNewCustomScriptFileName.Text.Trim().Replace(" ", "")) || lstScriptSource.Items.ContainsKey(txtNewCustomScriptFileName.Text.Trim().Replace(" ", "")) || lstScriptFiles.Items.ContainsKey(txtNewCustomScriptFileName.Text.Trim().Replace(" ", ""))) {
                    MessageBox.Show("Script Manager already contains an entry with that name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);    
                    txtNewCustomScriptFileName.Focus();
                    txtNewCustomScriptFileName.SelectAll();
                    return;
                }
                // Column 0 holds the name and column 1 the file path; btnConfirmCustomScript_Click
                // reads SubItems[0] and [1] in that order when saving.
                ListViewItem lvi = new ListViewItem(new string[] { txtNewCustomScriptFileName.Text.Replace(" ", ""), txtNewCustomScriptFile.Text });
                lvi.Name = txtNewCustomScriptFileName.Text.Trim().Replace(" ", "");
                lstScriptFiles.Items.Add(lvi);
            }
                       
            // After a successful add or update, the input panel is cleared and hidden and the
            // controls disabled while it was open are enabled again.
            txtNewCustomScriptFileName.Text = "";
            txtNewCustomScriptFile.Text = "";
            pnlAddNewCustomScriptFile.Visible = false;
            lblNewScriptFile.Text = "New Script File";
            pnlAddNewCustomScriptFile.SendToBack();
            tabsCustomScript.Enabled = true;
            btnAddCustomScript.Enabled = true;
            btnRemoveCustomScript.Enabled = true;
            btnConfirmCustomScript.Enabled = true;
        }

        /// <summary>
        /// Leaves the lists untouched and returns the file panel to add mode, undoing the control
        /// disabling done when the panel was opened.
        /// </summary>
        private void btnCancelNewScriptFile_Click(object sender, System.EventArgs e) {
            btnAddNewScriptFile.Text = "Add";
            txtNewCustomScriptFileName.Text = "";
            txtNewCustomScriptFile.Text = "";
            pnlAddNewCustomScriptFile.Visible = false;
            lblNewScriptFile.Text = "New Script File";
            pnlAddNewCustomScriptFile.SendToBack();
            tabsCustomScript.Enabled = true;
            btnAddCustomScript.Enabled = true;
            btnRemoveCustomScript.Enabled = true;
            btnConfirmCustomScript.Enabled = true;
        }

        /// <summary>
        /// Lets the user browse for an existing .js file; on anything other than Cancel the chosen
        /// path goes into the file path box, and the name box is left as it is.
        /// </summary>
        private void btnSelectScriptFilePath_Click(object sender, System.EventArgs e) {
            OpenFileDialog selJS = new OpenFileDialog();
            selJS.DefaultExt = ".js";
            selJS.Filter = "Javascript Files (*.js)|*.js";
            selJS.Title = "Select Javascript File";
            selJS.CheckFileExists = true;
            selJS.CheckPathExists = true;
            if (selJS.ShowDialog() != DialogResult.Cancel) {
                txtNewCustomScriptFile.Text = selJS.FileName;
            }
        }

        /// <summary>
        /// Persists the script manager. The scripts stored in the XML are removed first, then every
        /// row of the source, URL and file lists is re-added in that order, followed by the checked
        /// internal scripts, and only then is the master config saved. Because of the
        /// remove-then-add sequence, rows deleted from the lists disappear from the config.
        /// </summary>
        private void btnConfirmCustomScript_Click(object sender, System.EventArgs e) {
            // Marks the instance so that a new configuration is generated.
            instance.generateNewConfig = true;
            
            // save changes
            xmlParser.XmlRemoveScripts();
            if(lstScriptSource.Items.Count > 0) {
                foreach(ListViewItem lvi in lstScriptSource.Items) {
                    xmlParser.XmlAddNewScriptSource(lvi.SubItems[0].Text, lvi.SubItems[1].Text);
                }
            }
            if(lstScriptUrls.Items.Count > 0) {
                foreach(ListViewItem lvi in lstScriptUrls.Items) {
                    xmlParser.XmlAddNewScriptUrl(lvi.SubItems[0].Text, lvi.SubItems[1].Text);
                }
            }
            if(lstScriptFiles.Items.Count > 0) {
                foreach(ListViewItem lvi in lstScriptFiles.Items) {
                    xmlParser.XmlAddNewScriptFile(lvi.SubItems[0].Text, lvi.SubItems[1].Text);
                }
            }
            // Every internal script is excluded first and only the checked ones are included
            // again, so unchecked scripts end up excluded both in internalScript and in the saved
            // XML.
            internalScript.excludeAllScripts();
            if(lstScriptInternal.CheckedIndices.Count > 0) {
                foreach(ListViewItem lvi in lstScriptInternal.CheckedItems) {
                    internalScript.includeScriptWithName(lvi.Text);
                    xmlParser.XmlAddInternalScript(lvi.Text);
                }
            }
            // The save happens only after all Xml* add calls, so the file reflects the complete
            // rebuilt script set.
            xmlParser.XmlSaveMasterConfig();

            // clean-up
            lstScriptSource.Items.Clear();
            lstScriptUrls.Items.Clear();
            lstScriptFiles.Items.Clear();
            lstScriptInternal.Items.Clear();
            pnlDefineCustomScript.Visible = false;
            pnlDefineCustomScript.SendToBack();
            pnlSettings.Enabled = true;
            pnlMain.Enabled = true;
        }

        /// <summary>
        /// Opens the script manager. The source, URL and file lists are rebuilt from xmlParser;
        /// each string[] row becomes one ListViewItem whose columns follow the array order, and
        /// whose key is column 0 trimmed with spaces removed, matching the keys used by the add
        /// handlers. The main form panels and the menu are disabled while the manager is shown.
        /// </summary>
        private void btnCustomJavascript_Click(object sender, System.EventArgs e) {
            lstScriptSource.Items.Clear();
            lstScriptUrls.Items.Clear();
            lstScriptFiles.Items.Clear();
            // script source
            foreach(string[] srcItem in xmlParser.XmlGetCustomScriptSource()) {
                ListViewItem srcLvi = new ListViewItem(srcItem);
                srcLvi.Name = srcItem[0].Trim().Replace(" ", "");
                lstScriptSource.Items.Add(srcLvi);
            }
            // script urls
            foreach(string[] urlItem in xmlParser.XmlGetCustomScriptUrls()) {
                ListViewItem urlLvi = new ListViewItem(urlItem);
                urlLvi.Name = urlItem[0].Trim().Replace(" ", "");
                lstScriptUrls.Items.Add(urlLvi);                
            }
            // script files
            foreach(string[] filesItem in xmlParser.XmlGetCustomScriptFiles()) {
                ListViewItem filesLvi = new ListViewItem(filesItem);
                filesLvi.Name = filesItem[0].Trim().Replace(" ", "");
                lstScriptFiles.Items.Add(filesLvi);                
            }
            // internal scripts            
            ArrayList internalScripts = internalScript.getAllScriptNames();
            ArrayList includedScripts = xmlParser.XmlGetCustomScriptInternal();
            foreach(string internalScriptName in internalScripts) {
                ListViewItem internalScriptLvi = new ListViewItem(internalScriptName);
                if(includedScripts.Contains(internalScriptName)) {
                    internalScriptLvi.Checked = true;
                }                
                lstScriptInternal.Items.Add(internalScriptLvi);                
            }                                   

            pnlDefineCustomScript.BringToFront();
            pnlDefineCustomScript.Visible = true;
            // Sizes each list view from the tab control's current size, 8 pixels narrower and 36
            // pixels shorter.
            lstScriptSource.Width = tabsCustomScript.Width - 8;
            lstScriptSource.Height = tabsCustomScript.Height - 36;
            lstScriptUrls.Width = tabsCustomScript.Width - 8;
            lstScriptUrls.Height = tabsCustomScript.Height - 36;
            lstScriptFiles.Width = tabsCustomScript.Width - 8;
            lstScriptFiles.Height = tabsCustomScript.Height - 36;
            lstScriptInternal.Width = tabsCustomScript.Width - 8;
            lstScriptInternal.Height = tabsCustomScript.Height - 36;
            menuStrip1.Enabled = false;
            pnlSettings.Enabled = false;
            pnlMain.Enabled = false;
        }

        /// <summary>
        /// Opens the URL panel in update mode for the first selected row, remembering its index in
        /// currentScriptUrl and disabling the surrounding controls while the panel is open.
        /// </summary>
        private void lstScriptUrls_DoubleClick(object sender, System.EventArgs e) {
            if (lstScriptUrls.SelectedItems.Count > 0) {
                currentScriptUrl = lstScriptUrls.SelectedIndices[0];
                btnAddNewScriptUrl.Text = "Update";
                txtNewCustomScriptUrlName.Text = lstScriptUrls.SelectedItems[0].SubItems[0].Text;                
                txtNewCustomScriptUrl.Text = lstScriptUrls.SelectedItems[0].SubItems[1].Text;
                pnlAddNewCustomScriptUrl.BringToFront();
                pnlAddNewCustomScriptUrl.Visible = true;
                tabsCustomScript.Enabled = false;
                btnAddCustomScript.Enabled = false;
                btnRemoveCustomScript.Enabled = false;
                btnConfirmCustomScript.Enabled = false;
                txtNewCustomScriptUrlName.Focus();
            }
        }

        /// <summary>
        /// Opens the file panel prefilled with the selected row and records its index in
        /// currentScriptFile, which btnAddNewScriptFile_Click uses to find the row to overwrite.
        /// </summary>
        private void lstScriptFiles_DoubleClick(object sender, System.EventArgs e) {
            if (lstScriptFiles.SelectedItems.Count > 0) {
                currentScriptFile = lstScriptFiles.SelectedIndices[0];
                btnAddNewScriptFile.Text = "Update";
                txtNewCustomScriptFileName.Text = lstScriptFiles.SelectedItems[0].SubItems[0].Text;                
                txtNewCustomScriptFile.Text = lstScriptFiles.SelectedItems[0].SubItems[1].Text;
                lblNewScriptFile.Text = "Update Script File";
                pnlAddNewCustomScriptFile.BringToFront();
                pnlAddNewCustomScriptFile.Visible = true;
                tabsCustomScript.Enabled = false;
                btnAddCustomScript.Enabled = false;
                btnRemoveCustomScript.Enabled = false;
                btnConfirmCustomScript.Enabled = false;
                txtNewCustomScriptFileName.Focus();
            }
        }

        /// <summary>
        /// Same update-mode pattern for inline script source rows, with the row index kept in
        /// currentScriptSource; focus goes to the source text rather than the name.
        /// </summary>
        private void lstScriptSource_DoubleClick(object sender, System.EventArgs e) {
            if (lstScriptSource.SelectedItems.Count > 0) {
                currentScriptSource = lstScriptSource.SelectedIndices[0];
                btnAddNewScriptSource.Text = "Update";
                txtNewCustomScriptSourceName.Text = lstScriptSource.SelectedItems[0].SubItems[0].Text;
                txtNewCustomScriptSource.Text = lstScriptSource.SelectedItems[0].SubItems[1].Text;
                pnlAddNewCustomScriptSource.BringToFront();
                pnlAddNewCustomScriptSource.Visible = true;
                tabsCustomScript.Enabled = false;
                btnAddCustomScript.Enabled = false;
                btnRemoveCustomScript.Enabled = false;
                btnConfirmCustomScript.Enabled = false;
                txtNewCustomScriptSource.Focus();
            }
        }

        /// <summary>
        /// Shows a copy cursor only for dropped files or plain text; any other data is refused
        /// before the drop happens.
        /// </summary>
        private void lstScriptFiles_DragOver(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.StringFormat)) {
                e.Effect = DragDropEffects.Copy;
            } else {
                e.Effect = DragDropEffects.None;
            }            
        }

        /// <summary>
        /// Handles a drop on the file list. Only the first dropped file is used, and a text drop is
        /// taken as a path. The extension check is case-insensitive, so "EDITOR.EXE" counts as an
        /// executable.
        /// </summary>
        private void lstScriptFiles_DragDrop(object sender, DragEventArgs e) {
            string scriptingFile = "";

            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                Array fileNames = (System.Array)e.Data.GetData(DataFormats.FileDrop);
                if (fileNames != null) {
                    scriptingFile = fileNames.GetValue(0).ToString();
                }
            } else if (e.Data.GetDataPresent(DataFormats.StringFormat)) {
                scriptingFile = (string)e.Data.GetData(DataFormats.StringFormat);
            }
            // Dropping an executable makes it the script file editor: it is saved to settings at
            // once and the context menu is opened with its editor submenu expanded to show the new
            // value.
            if (scriptingFile.ToLower().EndsWith(".exe")) {
                Properties.Settings.Default.ScriptFileEditor = scriptingFile;
                Properties.Settings.Default.Save();
                txtScriptFileEditor.Text = scriptingFile;
                scriptFilesContextMenuStrip.Show(lstScriptFiles, new System.Drawing.Point(0, 0));
                setScriptFileEditorMenuItem.ShowDropDown();
            }
            else if (scriptingFile.ToLower().EndsWith(".js")) {
                txtNewCustomScriptFileName.Text = "";
                txtNewCustomScriptFile.Text = scriptingFile;
                lblNewScriptFile.Text = "New Script File";
                pnlAddNewCustomScriptFile.BringToFront();
                pnlAddNewCustomScriptFile.Visible = true;
                tabsCustomScript.Enabled = false;
                btnAddCustomScript.Enabled = false;
                btnRemoveCustomScript.Enabled = false;
                btnConfirmCustomScript.Enabled = false;
                txtNewCustomScriptFileName.Focus();
            } else {
                MessageBox.Show("Unsupported file type.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);    
            }
        }

        /// <summary>
        /// Unchecking the option clears the script text as well as disabling it, so a hidden script
        /// is not kept.
        /// </summary>
        private void cbSpinnerScript_CheckedChanged(object sender, System.EventArgs e) {
            if (cbSpinnerScript.Checked) {
                txtSpinnerScript.Enabled = true;
                btnSpinnerScriptEdit.Enabled = true;
            } else {
                txtSpinnerScript.Enabled = false;
                txtSpinnerScript.Text = "";
                btnSpinnerScriptEdit.Enabled = false;
            }
        }
                
        /// <summary>
        /// Same enable-and-clear rule as for the spinner script, applied to the slider.
        /// </summary>
        private void cbSliderScript_CheckedChanged(object sender, System.EventArgs e) {
            if (cbSliderScript.Checked) {
                txtSliderScript.Enabled = true;
                btnSliderScriptEdit.Enabled = true;
            } else {
                txtSliderScript.Enabled = false;
                txtSliderScript.Text = "";
                btnSliderScriptEdit.Enabled = false;
            }
        }

        /// <summary>
        /// CheckedChanged fires on both the radio button being selected and the one being cleared;
        /// the Checked guard lets only the newly selected method relabel the field and refresh the
        /// URL display.
        /// </summary>
        private void rbHttpRequestMethodGet_CheckedChanged(object sender, System.EventArgs e) {
            if (rbHttpRequestMethodGet.Checked) {
                lblHttpQueryBody.Text = "Query:";
                displayHTTPRequestURL();
            }
        }

        /// <summary>
        /// POST sends its parameters in the body, so the field label switches to "Body:".
        /// </summary>
        private void rbHttpRequestMethodPost_CheckedChanged(object sender, System.EventArgs e) {
            if (rbHttpRequestMethodPost.Checked) {
                lblHttpQueryBody.Text = "Body:";
                displayHTTPRequestURL();
            }
        }

        /// <summary>
        /// PUT uses the same body labelling as POST.
        /// </summary>
        private void rbHttpRequestMethodPut_CheckedChanged(object sender, System.EventArgs e) {
            if (rbHttpRequestMethodPut.Checked) {
                lblHttpQueryBody.Text = "Body:";
                displayHTTPRequestURL();
            }
        }

        /// <summary>
        /// Heartbeat and proxying exclude each other. Setting Checked back to false re-raises this
        /// event; on that second pass the condition fails, so the interval and data fields end up
        /// disabled before the first call returns.
        /// </summary>
        private void cbServerDeviceHeartbeat_CheckedChanged(object sender, System.EventArgs e) {
            if (cbServerDeviceHeartbeat.Checked && (cbServerDeviceProxy.Checked || cbServerDeviceProxyInternal.Checked)) {
                MessageBox.Show("A proxied interface cannot provide a heartbeat.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbServerDeviceHeartbeat.Checked = false;
                return;
            }
            nudServerDeviceHeartbeatInterval.Enabled = cbServerDeviceHeartbeat.Checked;
            txtServerDeviceHeartbeatData.Enabled = cbServerDeviceHeartbeat.Checked;
        }

        /// <summary>
        /// Bypass is refused on a proxied interface by the same uncheck-and-re-raise pattern; the
        /// feedback field follows the final checkbox state.
        /// </summary>
        private void cbServerDeviceBypass_CheckedChanged(object sender, System.EventArgs e) {
            if (cbServerDeviceBypass.Checked && (cbServerDeviceProxy.Checked || cbServerDeviceProxyInternal.Checked)) {
                MessageBox.Show("A proxied interface cannot be bypassed.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbServerDeviceBypass.Checked = false;
                return;
            }
            txtServerDeviceBypassFeedback.Enabled = cbServerDeviceBypass.Checked;
        }
        
        /// <summary>
        /// The matching check from the proxy side: proxying is refused if bypass or heartbeat is
        /// already on, so none of these combinations can be built in either order.
        /// </summary>
        private void cbServerDeviceProxy_CheckedChanged(object sender, System.EventArgs e) {
            if (cbServerDeviceProxy.Checked && cbServerDeviceBypass.Checked) {
                MessageBox.Show("A bypassed interface cannot be proxied.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbServerDeviceProxy.Checked = false;
                return;
            }
            if (cbServerDeviceProxy.Checked && cbServerDeviceHeartbeat.Checked) {
                MessageBox.Show("A heartbeat interface cannot be proxied.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbServerDeviceProxy.Checked = false;
                return;
            }
                        
        }

        /// <summary>
        /// Same rules as cbServerDeviceProxy_CheckedChanged for the internal proxy option.
        /// </summary>
        private void cbServerDeviceProxyInternal_CheckedChanged(object sender, System.EventArgs e) {
            if (cbServerDeviceProxyInternal.Checked && cbServerDeviceBypass.Checked) {
                MessageBox.Show("A bypassed interface cannot be proxied.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbServerDeviceProxyInternal.Checked = false;
                return;
            }
            if (cbServerDeviceProxyInternal.Checked && cbServerDeviceHeartbeat.Checked) {
                MessageBox.Show("A heartbeat interface cannot be proxied.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbServerDeviceProxyInternal.Checked = false;
                return;
            }
        }

        /// <summary>
        /// UDP clears and locks the heartbeat option.
        /// </summary>
        private void rbIPServerDeviceUDP_CheckedChanged(object sender, System.EventArgs e) {
            if (rbIPServerDeviceUDP.Checked) {
                cbServerDeviceHeartbeat.Checked = false;
                cbServerDeviceHeartbeat.Enabled = false;
            }
        }

        /// <summary>
        /// Switching back to TCP unlocks heartbeat only for event and feedback-client device types;
        /// for other types it stays disabled.
        /// </summary>
        private void rbIPServerDeviceTCP_CheckedChanged(object sender, System.EventArgs e) {
            if (rbIPServerDeviceTCP.Checked && (rbSrvDevTypeEvent.Checked || rbSrvDevTypeFeedbackClient.Checked)) {
                cbServerDeviceHeartbeat.Enabled = true;
            }
        }

        /// <summary>
        /// Keyboard shortcuts for the included macro button list: Ctrl+Up or Ctrl+Down moves the
        /// selection one place, and adding Shift moves it to the top or bottom. Delete removes the
        /// selection. Each shortcut reuses the arrange and move button handlers with null
        /// arguments.
        /// </summary>
        private void lstIncludedMacroButtons_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Up:
                    if (e.Control && lstIncludedMacroButtons.SelectedItems.Count > 0) {
                        if (e.Shift) {
                            btnArrangeMacroTop_Click(null, null);
                        } else {
                            btnArrangeMacroUp_Click(null, null);
                        }
                        // Focus is put back on the moved items so repeated Ctrl+arrow presses keep
                        // acting on the same selection.
                        foreach(ListViewItem lvi in lstIncludedMacroButtons.SelectedItems) {
                            lvi.Focused = true;
                        }
                        // Marking the key handled and suppressed stops the list view from also
                        // moving its selection with the arrow key.
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                    break;
                case Keys.Down:
                    if (e.Control && lstIncludedMacroButtons.SelectedItems.Count > 0) {
                        if (e.Shift) {
                            btnArrangeMacroBottom_Click(null, null);
                        } else {
                            btnArrangeMacroDown_Click(null, null);
                        }
                        foreach(ListViewItem lvi in lstIncludedMacroButtons.SelectedItems) {
                            lvi.Focused = true;
                        }
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                    break;
                case Keys.Delete:
                    if (lstIncludedMacroButtons.SelectedItems.Count > 0) {
                        btnMoveMacroButtonFrom_Click(null, null);
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Delete removes the selected press buttons through the same handler as the remove button.
        /// </summary>
        private void lstIncludedPressButton_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete && lstIncludedPressButton.SelectedItems.Count > 0) {
                btnMovePressButtonFrom_Click(null, null);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Delete removes the selected release buttons through the remove button's handler.
        /// </summary>
        private void lstIncludedReleaseButton_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete && lstIncludedReleaseButton.SelectedItems.Count > 0) {
                btnMoveReleaseButtonFrom_Click(null, null);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Enter on the available macro list adds the selection, as the move-to button does.
        /// </summary>
        private void lstAvailableMacroButtons_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return && lstAvailableMacroButtons.SelectedItems.Count > 0) {
                btnMoveMacroButtonTo_Click(null, null);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Enter opens the selected button like a double-click, and Ctrl+F opens the find dialog.
        /// Both cases return early, so only other keys set shouldFlashButton; F without Ctrl also
        /// returns without setting it.
        /// </summary>
        private void lstButtons_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Return:
                    if (lstButtons.SelectedItems.Count > 0) {
                        lstButtons_MouseDoubleClick(null, null);
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                    return;
                case Keys.F:
                    if (e.Control) {
                        findButtonMenuItem_Click(null, null);
                    } 
                    return;
            }
            shouldFlashButton = true;
        }

        /// <summary>
        /// Ctrl+S saves the device layout. The static multi-select and rotate modes are switched
        /// off first, then the layout is saved with the ratio of original to scaled height and the
        /// current scale height.
        /// </summary>
        private void btnSaveLayout_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.S && e.Control) {
                DeviceLayout.multiSelect = false;
                DeviceLayout.buttonRotate = false;
                deviceLayout.SaveDeviceLayout((float)(originalHeight/scaledHeight), currentScaleHeight);
            }
        }        

        /// <summary>
        /// Enter confirms and Escape cancels adding a device; any exception from those handlers is
        /// shown in a message box instead of escaping the key event.
        /// </summary>
        private void txtAddDeviceName_KeyDown(object sender, KeyEventArgs e) {
            try {
                switch (e.KeyCode) {
                    case Keys.Return:
                        btnConfirmAddDevice_Click(sender, e);                        
                        break;
                    case Keys.Escape:
                        btnCancelAddDevice_Click(sender, e);                        
                        break;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "TouchControl Server");    
            }
        }

        /// <summary>
        /// Enter and Escape map onto the confirm and cancel handlers for adding a button, with
        /// errors reported in a message box.
        /// </summary>
        private void txtAddButtonName_KeyDown(object sender, KeyEventArgs e) {
            try {
                switch (e.KeyCode) {
                    case Keys.Return:
                        btnConfirmAddButton_Click(sender, e);
                        break;
                    case Keys.Escape:
                        btnCancelAddButton_Click(sender, e);
                        break;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "TouchControl Server");    
            }
        }

        /// <summary>
        /// Enter and Escape map onto the new-configuration confirm and cancel handlers, with errors
        /// reported in a message box.
        /// </summary>
        private void txtNewConfigName_KeyDown(object sender, KeyEventArgs e) {
            try {
                switch (e.KeyCode) {
                    case Keys.Return:
                        btnConfirmNewConfig_Click(sender, e);
                        break;
                    case Keys.Escape:
                        btnCancelNewConfig_Click(sender, e);
                        break;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "TouchControl Server");    
            }
        }

        /// <summary>
        /// The "[go back]" target forces the no-custom-transition option and locks all four
        /// transition radios; any other selection unlocks them, keeping whichever radio is already
        /// checked.
        /// </summary>
        private void cbLinkToActivity_SelectedValueChanged(object sender, EventArgs e) {
            // check for go back
            if ((string)cbLinkToActivity.SelectedItem == "[go back]") {
                rbDisableCustomLinkTransitions.Checked = true;
                rbBackgroundLinkButton.Checked = false;
                rbPopoverLinkButton.Checked = false;
                rbEnableCustomTransition.Checked = false;
                rbDisableCustomLinkTransitions.Enabled = false;
                rbBackgroundLinkButton.Enabled = false;
                rbPopoverLinkButton.Enabled = false;
                rbEnableCustomTransition.Enabled = false;
            } else {
                rbDisableCustomLinkTransitions.Enabled = true;
                rbBackgroundLinkButton.Enabled = true;
                rbPopoverLinkButton.Enabled = true;
                rbEnableCustomTransition.Enabled = true;
            }
            // check for dynamic link
            if (!cbLinkToActivity.Text.Contains("%")) {
                cbDynamicLinkButton.Checked = false;
            }                        
        }

        /// <summary>
        /// A dynamic link needs free text, so the combo becomes editable while the option is
        /// checked. When it is unchecked, any "%" text is replaced by the first list entry before
        /// the combo is locked back to list-only selection.
        /// </summary>
        private void cbDynamicLinkButton_CheckChanged(object sender, EventArgs e) {
            if (cbDynamicLinkButton.Checked) {
                cbLinkToActivity.DropDownStyle = ComboBoxStyle.DropDown;
                cbLinkToActivity.SelectAll();
                cbLinkToActivity.Focus();
            } else {
                if (cbLinkToActivity.Text.Contains("%")) {
                    cbLinkToActivity.Text = "";
                    cbLinkToActivity.SelectedIndex = 0;
                }

                cbLinkToActivity.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        /// <summary>
        /// Choosing a background link forces history retention on.
        /// </summary>
        private void rbBackgroundLinkButton_CheckedChanged(object sender, EventArgs e) {

            if (rbBackgroundLinkButton.Checked == true) {
                // background link must always retain history
                cbRetainHistoryLinkButton.Checked = true;

                // A "[go back]" target cannot be a background link; the radio is cleared again and
                // an error shown. Text containing "%" skips this check.
                if (!cbLinkToActivity.Text.Contains("%")) {
                    // can't use '[go back]' as background link
                    if ((string)cbLinkToActivity.SelectedItem == "[go back]") {
                        rbBackgroundLinkButton.Checked = false;
                        MessageBox.Show("A '[go back]' link button cannot be set as a background link.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Popover links follow the same rules: history is always retained, and a non-dynamic "[go
        /// back]" target is refused.
        /// </summary>
        private void rbPopoverLinkButton_CheckedChanged(object sender, EventArgs e) {
            if (rbPopoverLinkButton.Checked == true) {
                // popover link must always retain history
                cbRetainHistoryLinkButton.Checked = true;

                if (!cbLinkToActivity.Text.Contains("%")) {
                    // can't use '[go back]' as popover link
                    if ((string)cbLinkToActivity.SelectedItem == "[go back]") {
                        rbPopoverLinkButton.Checked = false;
                        MessageBox.Show("A '[go back]' link button cannot be set as a popover link.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }    
        }

        /// <summary>
        /// Opens the properties panel for the selected button, except for buttons whose type column
        /// reads "irc2" in any letter case. The device name comes from lstAllDevices if it has a
        /// selection, otherwise from lstDevices, and is empty when neither has one.
        /// </summary>
        private void globalButtonPropertiesToolStripMenuItem_Click(object sender, EventArgs e) {
            if (lstButtons.SelectedItems[0].SubItems[1].Text.ToLower() == "irc2") {
                MessageBox.Show("Properties may only be added to IRCommand2 buttons after they have been added to an activity layout.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string controlDeviceName = "";
            if (lstAllDevices.SelectedItems.Count > 0) {
                controlDeviceName = lstAllDevices.SelectedItems[0].Text;
            } else if (lstDevices.SelectedItems.Count > 0) {
                controlDeviceName = lstDevices.SelectedItems[0].Text;
            }
            showButtonPropertiesPanel(null, null, controlDeviceName, lstButtons.SelectedItems[0].SubItems[0].Text, "");
        }

        /// <summary>
        /// Any editor path typed into the text box is saved to settings first, so the launch below
        /// uses it even if Enter was never pressed.
        /// </summary>
        private void editScriptFileMenuItem_Click(object sender, System.EventArgs e) {
            if (txtScriptFileEditor.Text != "") {
                Properties.Settings.Default.ScriptFileEditor = txtScriptFileEditor.Text;
                Properties.Settings.Default.Save();
            }
            if (lstScriptFiles.SelectedItems.Count > 0) {
                currentScriptFile = lstScriptFiles.SelectedIndices[0];
                if (Properties.Settings.Default.ScriptFileEditor != null && Properties.Settings.Default.ScriptFileEditor != "") {
                    // Starts the editor program with the selected entry's file path from column 1
                    // as its argument.
                    Process.Start(Properties.Settings.Default.ScriptFileEditor, lstScriptFiles.SelectedItems[0].SubItems[1].Text);
                } else {
                    MessageBox.Show("No script file editor currently defined.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Enter saves the typed editor path; other keys change only the text box.
        /// </summary>
        private void txtScriptFileEditor_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                Properties.Settings.Default.ScriptFileEditor = txtScriptFileEditor.Text;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Accepts dropped files or text as a copy onto the editor path box, like
        /// lstScriptFiles_DragOver.
        /// </summary>
        private void txtScriptFileEditor_DragOver(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.StringFormat)) {
                e.Effect = DragDropEffects.Copy;
            } else {
                e.Effect = DragDropEffects.None;
            }        
        }

        /// <summary>
        /// Puts the first dropped file or the dropped text into the editor box without checking the
        /// extension; it reaches settings only through Enter or editScriptFileMenuItem_Click.
        /// </summary>
        private void txtScriptFileEditor_DragDrop(object sender, DragEventArgs e) {
            string scriptingFile = "";

            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                Array fileNames = (System.Array)e.Data.GetData(DataFormats.FileDrop);
                if (fileNames != null) {
                    scriptingFile = fileNames.GetValue(0).ToString();
                }
            } else if (e.Data.GetDataPresent(DataFormats.StringFormat)) {
                scriptingFile = (string)e.Data.GetData(DataFormats.StringFormat);
            }
            txtScriptFileEditor.Text = scriptingFile;
        }
    }
}
