using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TouchControl
{
    partial class DeviceConfig
    {
        private void btnPerformTransImport_Click(object sender, EventArgs e)
        {
            string currentCommand = "";

            if (rbTransImportButton.Checked)
            {
                if (tvTransImportButtonList.SelectedNode == null || tvTransImportButtonList.SelectedNode == tvTransImportButtonList.TopNode)
                {
                    MessageBox.Show("Please select a button.", "TouchControl Server",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                string btnDeviceName = tvTransImportButtonList.SelectedNode.Parent.Text;

                if (btnDeviceName == null || btnDeviceName == "" || btnDeviceName == "Devices")
                {
                    MessageBox.Show("Please select a button.", "TouchControl Server",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                string btnButtonName = tvTransImportButtonList.SelectedNode.Text;
                currentCommand = xmlParser.XmlGetLearnedCode(btnDeviceName, btnButtonName);
            }
            else if (rbTransImportCCF.Checked)
            {
                currentCommand = tbTransCCFImport.Text;
            }

            if (currentCommand == "")
            {
                MessageBox.Show("No CCF code found to import.", "TouchControl Server",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (currentCommand.Contains("#"))
                currentCommand = currentCommand.Substring(0, currentCommand.IndexOf("#"));

            StringBuilder sb = new StringBuilder();
            sb.Append("sndccf " + currentCommand);

            if (cbTransDefaultImportLED.Checked)
            {
                if ((string)cbTransImportLED.SelectedItem == "Internal")
                    sb.Append(",lI");
                else if ((string)cbTransImportLED.SelectedItem == "External")
                    sb.Append(",lE");
                else if ((string)cbTransImportLED.SelectedItem == "All")
                    sb.Append(",lB");
                else if ((string)cbTransImportLED.SelectedItem == "External 1")
                    sb.Append(",l1");
                else if ((string)cbTransImportLED.SelectedItem == "External 2")
                    sb.Append(",l2");
                else if ((string)cbTransImportLED.SelectedItem == "External 3")
                    sb.Append(",l3");
                else if ((string)cbTransImportLED.SelectedItem == "External 4")
                    sb.Append(",l4");
                else if ((string)cbTransImportLED.SelectedItem == "External 5")
                    sb.Append(",l5");
                else if ((string)cbTransImportLED.SelectedItem == "External 6")
                    sb.Append(",l6");
                else if ((string)cbTransImportLED.SelectedItem == "External 7")
                    sb.Append(",l7");
                else if ((string)cbTransImportLED.SelectedItem == "External 8")
                    sb.Append(",l8");
            }

            if (cbTransDefaultImportACKPort.Checked)
            {
                sb.Append(",p" + nudTransImportACKPort.Value.ToString());
            }

            txtTransCommand.Text = sb.ToString();

            pnlImportTransCommand.Visible = false;

            btnClearTransCommand.Enabled = true;
            btnConfirmTransCommand.Enabled = true;
            btnCancelTransCommand.Enabled = true;
            btnTestTransCommand.Enabled = true;
            btnManageTransHost.Enabled = true;
            btnImportTransCommand.Enabled = true;
            btnLearnTransCommand.Enabled = true;
            btnEditTransCommand.Enabled = true;
            cbButtonTransHost.Enabled = true;
            rbTransTCPInterface.Enabled = true;
            rbTransUDPInterface.Enabled = true;
            tbTransCCFImport.Text = "";
        }

        private void btnCancelTransImport_Click(object sender, EventArgs e)
        {
            pnlImportTransCommand.Visible = false;

            btnClearTransCommand.Enabled = true;
            btnConfirmTransCommand.Enabled = true;
            btnCancelTransCommand.Enabled = true;
            btnTestTransCommand.Enabled = true;
            btnManageTransHost.Enabled = true;
            btnImportTransCommand.Enabled = true;
            btnLearnTransCommand.Enabled = true;
            btnEditTransCommand.Enabled = true;
            cbButtonTransHost.Enabled = true;
            rbTransTCPInterface.Enabled = true;
            rbTransUDPInterface.Enabled = true;
            tbTransCCFImport.Text = "";
        }

        private void btnImportTransCommand_Click(object sender, EventArgs e)
        {
            btnClearTransCommand.Enabled = false;
            btnConfirmTransCommand.Enabled = false;
            btnCancelTransCommand.Enabled = false;
            btnTestTransCommand.Enabled = false;
            btnManageTransHost.Enabled = false;
            btnImportTransCommand.Enabled = false;
            btnLearnTransCommand.Enabled = false;
            btnEditTransCommand.Enabled = false;
            rbTransTCPInterface.Enabled = false;
            rbTransUDPInterface.Enabled = false;
            cbButtonTransHost.Enabled = false;

            Cursor.Current = Cursors.WaitCursor;

            if (tvTransImportButtonList.Nodes.Count == 0)
            {
                TreeNode deviceNodeGroup = new TreeNode();
                deviceNodeGroup.Name = "devices";
                deviceNodeGroup.Text = "Devices";
                tvTransImportButtonList.Nodes.Add(deviceNodeGroup);

                ArrayList devices = xmlParser.XmlLoadAllDevices(true);

                if (devices.Count > 0)
                {
                    foreach (string[] s in devices)
                    {
                        TreeNode devNode = new TreeNode(s[0]);

                        ArrayList buttons = xmlParser.XmlLoadAllDeviceButtons(s[0], 0);

                        if (buttons.Count > 0)
                        {
                            foreach (string[] btn in buttons)
                            {
                                if (btn[1].ToLower().StartsWith("ir"))
                                {
                                    if (!xmlParser.XmlGetLearnedCode(s[0], btn[0]).Contains("["))
                                    {
                                        TreeNode buttonNode = new TreeNode(btn[0]);
                                        devNode.Nodes.Add(buttonNode);
                                    }
                                }
                            }

                            deviceNodeGroup.Nodes.Add(devNode);
                            deviceNodeGroup.Expand();
                        }
                    }
                }
            }

            Cursor.Current = Cursors.Default;

            rbTransImportButton.Checked = true;
            pnlImportTransCommand.BringToFront();
            pnlImportTransCommand.Visible = true;
        }

        private void rbTransImportButton_CheckedChanged(object sender, EventArgs e)
        {
            tvTransImportButtonList.BringToFront();
        }

        private void rbTransImportCCF_CheckedChanged(object sender, EventArgs e)
        {
            tbTransCCFImport.BringToFront();
        }

        private void cbTransDefaultImportLED_CheckedChanged(object sender, EventArgs e)
        {
            if (cbTransDefaultImportLED.Checked)
            {
                if (cbTransImportLED.SelectedText == "")
                    cbTransImportLED.SelectedItem = "Internal";

                lblTransDefaultImportLED.Visible = false;
                cbTransImportLED.Visible = true;
            }
            else
            {
                lblTransDefaultImportLED.Visible = true;
                cbTransImportLED.Visible = false;
                cbTransImportLED.SelectedItem = "Internal";
            }
        }

        private void cbTransDefaultImportACKPort_CheckedChanged(object sender, EventArgs e)
        {
            if (cbTransDefaultImportACKPort.Checked)
            {
                lblTransDefaultImportACKPort.Visible = false;
                nudTransImportACKPort.Visible = true;
            }
            else
            {
                lblTransDefaultImportACKPort.Visible = true;
                nudTransImportACKPort.Visible = false;
                nudTransImportACKPort.Value = 21000;
            }
        }

        private void cbTransLearnACKPortDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (cbTransLearnACKPortDefault.Checked)
            {
                lblTransLearnACKPortDefault.Visible = false;
                nudTransLearnACKPort.Visible = true;
            }
            else
            {
                lblTransLearnACKPortDefault.Visible = true;
                nudTransLearnACKPort.Visible = false;
                nudTransLearnACKPort.Value = 21000;
            }
        }


        private void cbTransCommandType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbTransCommandType.Text.ToLower() == "sndhex")
            {
                tvTranLearnRemoteCommands.SendToBack();
                tvTranLearnRemoteCommands.Visible = false;

                pnlTransLearnHideOptions.SendToBack();
                pnlTransLearnHideOptions.Visible = false;

                pnlTransLearnACKPort.Visible = false;
                pnlTransLearnACKPort.SendToBack();

                rbTransTCPInterface.Checked = true;
            }
            else if (cbTransCommandType.Text.ToLower() == "sndccf" || cbTransCommandType.Text.ToLower() == "sndccfr")
            {
                tvTranLearnRemoteCommands.SendToBack();
                tvTranLearnRemoteCommands.Visible = false;

                pnlTransLearnHideOptions.SendToBack();
                pnlTransLearnHideOptions.Visible = false;

                pnlTransLearnACKPort.Visible = true;
                pnlTransLearnACKPort.BringToFront();

                tbTransLearnedCommand.BringToFront();

                rbTransUDPInterface.Checked = true;
            }
            else if (cbTransCommandType.Text.ToLower() == "snd" || cbTransCommandType.Text.ToLower() == "sndr")
            {
                loadRemoteCommands();

                pnlTransLearnHideOptions.SendToBack();
                pnlTransLearnHideOptions.Visible = false;

                pnlTransLearnACKPort.Visible = true;
                pnlTransLearnACKPort.BringToFront();

                tvTranLearnRemoteCommands.BringToFront();
                tvTranLearnRemoteCommands.Visible = true;

                rbTransUDPInterface.Checked = true;
            }
            else if (cbTransCommandType.Text.ToLower() == "asnd" || cbTransCommandType.Text.ToLower() == "asndr")
            {
                loadRemoteCommands();

                pnlTransLearnACKPort.Visible = false;
                pnlTransLearnACKPort.SendToBack();

                pnlTransLearnHideOptions.BringToFront();
                pnlTransLearnHideOptions.Visible = true;

                tvTranLearnRemoteCommands.BringToFront();
                tvTranLearnRemoteCommands.Visible = true;

                rbTransTCPInterface.Checked = true;
            }
            else
            {
                tvTranLearnRemoteCommands.SendToBack();
                tvTranLearnRemoteCommands.Visible = false;

                pnlTransLearnHideOptions.SendToBack();
                pnlTransLearnHideOptions.Visible = false;

                pnlTransLearnACKPort.Visible = false;
                pnlTransLearnACKPort.SendToBack();

                rbTransTCPInterface.Checked = true;
            }
        }

        private void loadRemoteCommands()
        {
            Cursor.Current = Cursors.WaitCursor;

            string deviceName = "";

            if (lstAllDevices.SelectedItems.Count > 0)
                deviceName = lstAllDevices.SelectedItems[0].Text;
            else if (lstDevices.SelectedItems.Count > 0)
                deviceName = lstDevices.SelectedItems[0].Text;

            string transHost = xmlParser.XmlGetButtonTransHost(deviceName, lstButtons.SelectedItems[0].SubItems[0].Text);
            string transPort = "21000"; // always use default port for iRTrans command discovery

            if (transLearnSocket == null)
                transLearnSocket = new RemoteSocket(transHost, transPort);

            if ((transLearnSocket != null) && !(transLearnSocket.OpenSocket(true, true, false)))
            {
                transLearnSocket = null;
                MessageBox.Show("Unable to connect to iRTrans device.", "TouchControl Server",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (transLearnSocket != null)
            {
                tvTranLearnRemoteCommands.Nodes.Clear();

                TreeNode remoteNodeGroup = new TreeNode();
                remoteNodeGroup.Name = "remotes";
                remoteNodeGroup.Text = "Remotes";
                tvTranLearnRemoteCommands.Nodes.Add(remoteNodeGroup);

                int totalRemotes = 1;
                int tr = 0;

                while (tr < totalRemotes)
                {
                    string cstatus = transLearnSocket.SendRemoteEvent("Agetremotes " + tr.ToString(), true, false, true);

                    if (cstatus.Contains(" " + "REMOTELIST" + " "))
                    {
                        string[] theSplit = new string[] { " " + "REMOTELIST" + " " };
                        string[] retVals = cstatus.Split(theSplit, StringSplitOptions.RemoveEmptyEntries);

                        if (retVals.Length > 1)
                        {
                            string[] listVals = retVals[1].Trim().Split(new char[] { ',' });
                            int thisTotal = 0;

                            if (listVals.Length > 2)
                            {
                                try
                                {
                                    tr += Convert.ToInt32(listVals[2]);
                                    totalRemotes = Convert.ToInt32(listVals[1]);
                                    thisTotal = Convert.ToInt32(listVals[2]);
                                }
                                catch
                                {
                                }

                                if ((totalRemotes > 0) && (listVals.Length > 3))
                                {
                                    for (int i = 3; i < thisTotal + 3; i++)
                                    {
                                        TreeNode remoteNode = new TreeNode(listVals[i]);

                                        int totalCommands = 1;
                                        int tc = 0;

                                        while (tc < totalCommands)
                                        {
                                            string rstatus = transLearnSocket.SendRemoteEvent("Agetcommands " + listVals[i] + "," + tc.ToString(), true, false, true);

                                            if (rstatus.Contains(" " + "COMMANDLIST" + " "))
                                            {
                                                string[] theSplit2 = new string[] { " " + "COMMANDLIST" + " " };
                                                string[] retVals2 = rstatus.Split(theSplit2, StringSplitOptions.RemoveEmptyEntries);

                                                if (retVals2.Length > 1)
                                                {
                                                    string[] cmdVals = retVals2[1].Trim().Split(new char[] { ',' });
                                                    int thisTotal2 = 0;

                                                    if (cmdVals.Length > 2)
                                                    {
                                                        try
                                                        {
                                                            tc += Convert.ToInt32(cmdVals[2]);
                                                            totalCommands = Convert.ToInt32(cmdVals[1]);
                                                            thisTotal2 = Convert.ToInt32(cmdVals[2]);
                                                        }
                                                        catch
                                                        {
                                                        }

                                                        if ((totalCommands > 0) && (cmdVals.Length > 3))
                                                        {
                                                            for (int ii = 3; ii < thisTotal2 + 3; ii++)
                                                            {
                                                                TreeNode cmdNode = new TreeNode(cmdVals[ii]);
                                                                cmdNode.Tag = listVals[i];
                                                                remoteNode.Nodes.Add(cmdNode);
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                    break;
                                            }
                                            else
                                            {
                                                MessageBox.Show("Received an unexpected response from iRTrans to a request for list of commands for remote \"" + listVals[i] +
                                                    "\":\n\n" + (rstatus == "" ? "<empty response>" : rstatus),
                                                    "TouchControl Server",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                                                break;
                                            }
                                        }

                                        remoteNodeGroup.Nodes.Add(remoteNode);
                                        remoteNodeGroup.Expand();
                                    }// end for i
                                }
                            }
                        }
                        else
                            break;
                    }
                    else
                    {
                        MessageBox.Show("Received an unexpected response from iRTrans to a request for list of stored remotes:\n\n" +
                            (cstatus == "" ? "<empty response>" : cstatus),
                            "TouchControl Server",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                        break;
                    }
                }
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

            Cursor.Current = Cursors.Default;
        }

        private void cbProtectWebRemote_CheckedChanged(object sender, EventArgs e)
        {
            if (cbProtectWebRemote.Checked && !loadingSettings)
            {
                pnlSettings.Enabled = false;
                txtWebRemotePassword.Text = "";
                txtWebRemotePassword.PasswordChar = '*';

                if (global::TouchControl.Properties.Settings.Default.WebRemotePassword != "")
                {
                    txtWebRemotePassword.Text = Crypto.Decrypt(global::TouchControl.Properties.Settings.Default.WebRemotePassword);
                    previousWebRemotePassword = txtWebRemotePassword.Text;
                }

                cbShowWebRemotePassword.Checked = false;

                pnlWebRemotePassword.BringToFront();
                pnlWebRemotePassword.Visible = true;
            }
        }

        private void btnConfirmWebRemotePassword_Click(object sender, EventArgs e)
        {
            if (htmlRemote != null && txtWebRemotePassword.Text != previousWebRemotePassword && htmlRemote.authUsers != null)
            {
                htmlRemote.authUsers.Clear(); // force re-authentication
            }

            global::TouchControl.Properties.Settings.Default.WebRemotePassword = Crypto.Encrypt(txtWebRemotePassword.Text);
            global::TouchControl.Properties.Settings.Default.Save();

            txtWebRemotePassword.Text = "";
            previousWebRemotePassword = "";
            txtWebRemotePassword.PasswordChar = '*';
            cbShowWebRemotePassword.Checked = false;
            pnlWebRemotePassword.SendToBack();
            pnlWebRemotePassword.Visible = false;
            pnlSettings.Enabled = true;
        }

        private void btnCancelWebRemotePassword_Click(object sender, EventArgs e)
        {
            txtWebRemotePassword.Text = "";
            previousWebRemotePassword = "";
            cbShowWebRemotePassword.Checked = false;
            txtWebRemotePassword.PasswordChar = '*';
            pnlWebRemotePassword.SendToBack();
            pnlWebRemotePassword.Visible = false;
            pnlSettings.Enabled = true;
        }

        private void cbShowWebRemotePassword_CheckedChanged(object sender, EventArgs e)
        {
            if (cbShowWebRemotePassword.Checked)
                txtWebRemotePassword.PasswordChar = '\0';
            else
                txtWebRemotePassword.PasswordChar = '*';
        }

        internal void btnCancelCloneButton_Click(object sender, EventArgs e)
        {
            deviceLayout.choosingClonedButton = false;

            Cursor.Current = Cursors.Default;

            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            pnlNavBar.Enabled = true;
            pnlCloneButton.Visible = false;
            pnlCloneButton.SendToBack();

            deviceLayout.findNewCurrentButton();
        }

        internal void btnCancelPropagate_Click(object sender, EventArgs e)
        {
            deviceLayout.choosingPropagatedButton = false;

            Cursor.Current = Cursors.Default;

            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            pnlNavBar.Enabled = true;
            pnlPropagateButton.Visible = false;
            pnlPropagateButton.SendToBack();

            deviceLayout.thePropagatedButton = null;

            deviceLayout.findNewCurrentButton();
        }

        private void btnTemplateManager_Click(object sender, EventArgs e)
        {
            lstGroupTemplates.Items.Clear();

            foreach (string a in xmlParser.XmlGetGroupTemplateNames())
            {
                lstGroupTemplates.Items.Add(a);
            }

            pnlTemplateManager.Visible = true;
            pnlTemplateManager.BringToFront();
            menuStrip1.Enabled = false;
            pnlSettings.Enabled = false;
            pnlMain.Enabled = false;

            if (designerVisible)
                deviceLayout.Enabled = false;
        }

        private void reloadConfiguration()
        {
            if (designerVisible)
            {
                if ((DeviceLayout.instance.shouldSaveLayout) && (MessageBox.Show("Any unsaved changes in the designer layout panel will be lost. Continue?", "TouchControl Server",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No))
                {
                    MessageBox.Show("Configuration not reloaded.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    DeviceLayout.instance.shouldSaveLayout = false;
                    if (global::TouchControl.Properties.Settings.Default.UndockDesigner)
                        btnDesignLayout_Undocked_Click(null, null);
                    else
                        btnDesignLayout_Click(null, null);
                }
            }

            try
            {
                if (xmlParser.XmlReloadXml())
                {
                    // Reset current location controls.
                    cbCurrentLocation.Items.Clear();
                    cbCurrentLocation.Items.Add("Select location...");

                    foreach (string str in xmlParser.XmlGetLocations(true))
                    {
                        cbCurrentLocation.Items.Add(str);
                    }

                    cbCurrentLocation.SelectedText = "Select location...";
                    cbCurrentLocation.SelectedValue = "Select location...";
                    cbCurrentLocation.Text = "Select location...";

                    // Reset current activity controls.
                    cbCurrentActivity.Items.Clear();
                    cbCurrentActivity.Items.Add("Select activity...");

                    foreach (string str in xmlParser.XmlGetAllActivities())
                    {
                        cbCurrentActivity.Items.Add(str + "+");
                    }

                    cbCurrentActivity.SelectedText = "Select activity...";
                    cbCurrentActivity.SelectedValue = "Select activity...";
                    cbCurrentActivity.Text = "Select activity...";

                    loadDeviceList(lstAllDevices, xmlParser.XmlLoadAllDevices(true), null);
                    lstDevices.Items.Clear();
                    lstButtons.Items.Clear();

                    MessageBox.Show("Configuration successfully reloaded.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Configuration not reloaded.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch { }
        }

        private void btnDeleteTemplate_Click(object sender, EventArgs e)
        {
            if (lstGroupTemplates.SelectedItems.Count > 0)
            {
                xmlParser.XmlDeleteGroupTemplate(lstGroupTemplates.SelectedItems[0].Text);
                string filename = "buttons/touchcontrol_button_" + lstGroupTemplates.SelectedItems[0].Text + ".jpg";
                xmlParser.DeleteButtonImage("Group Templates", filename);

                lstGroupTemplates.Items.Clear();

                foreach (string a in xmlParser.XmlGetGroupTemplateNames())
                {
                    lstGroupTemplates.Items.Add(a);
                }

                showingButtons = false;
                this.tableLayoutPanel1.Controls.Clear();
            }
        }

        private void btnCloseTemplateManager_Click(object sender, EventArgs e)
        {
            pnlTemplateManager.Visible = false;
            pnlTemplateManager.SendToBack();
            pnlSettings.Enabled = true;
            menuStrip1.Enabled = true;
            pnlMain.Enabled = true;
        }

        private void lstGroupTemplates_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            pbTemplateThumb.BackgroundImage = null;

            foreach (object[] image in xmlParser.LoadButtonImages("Group Templates"))
            {
                String fileName = ((string)image[0]).Replace("touchcontrol_button_", "");
                if (fileName.Contains("."))
                    fileName = fileName.Split(new char[] { '.' })[0];

                if (fileName == lstGroupTemplates.SelectedItems[0].Text)
                {
                    pbTemplateThumb.BackgroundImage = (Image)image[1];

                    if (((Image)image[1]).Size.Width > pbTemplateThumb.Width || ((Image)image[1]).Size.Height > pbTemplateThumb.Height)
                        pbTemplateThumb.BackgroundImageLayout = ImageLayout.Zoom;
                    else
                        pbTemplateThumb.BackgroundImageLayout = ImageLayout.Center;

                    lblTemplateThumbName.Text = fileName;
                }
            }

            lblTemplatesTitle.Visible = false;
            btnDeleteTemplate.Visible = false;
            btnCloseTemplateManager.Visible = false;

            pbTemplateThumb.BringToFront();
            pbTemplateThumb.Visible = true;

            btnCloseTemplateThumb.BringToFront();
            btnCloseTemplateThumb.Visible = true;

            lblTemplateThumbName.BringToFront();
            lblTemplateThumbName.Visible = true;
        }

        private void btnCloseTemplateThumb_Click(object sender, EventArgs e)
        {
            lblTemplatesTitle.Visible = true;

            pbTemplateThumb.Visible = false;

            btnCloseTemplateThumb.Visible = false;

            lblTemplateThumbName.Visible = false;
            lblTemplateThumbName.Text = "";

            btnCloseTemplateThumb.SendToBack();
            pbTemplateThumb.SendToBack();
            lblTemplateThumbName.SendToBack();

            btnDeleteTemplate.Visible = true;
            btnCloseTemplateManager.Visible = true;
        }

        private void btnCancelTemplateName_Click(object sender, EventArgs e)
        {
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlTemplateName.Visible = false;
            pnlTemplateName.SendToBack();
            cbTemplateName.Items.Clear();
            deviceLayout.refreshAllGroups();
        }

        private void btnConfirmTemplateName_Click(object sender, EventArgs e)
        {
            if (cbTemplateName.Text == "")
            {
                MessageBox.Show("Please provide a name for this template.", "TouchControl Server",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (cbTemplateName.Text.Contains("!") || cbTemplateName.Text.Contains(".") || cbTemplateName.Text.Contains("'") || cbTemplateName.Text.Contains("\"")
                || cbTemplateName.Text.Contains("<") || cbTemplateName.Text.Contains("[") || cbTemplateName.Text.Contains("]") || cbTemplateName.Text.Contains("|"))
            {
                MessageBox.Show("Template name may not contain the following characters:\n\n" +
                        "\t.   '   \"   !   <   [   ]   |" + "\n\nPlease choose a different name.", "TouchControl Server",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            deviceLayout.suppressButtonInfo = true;

            pnlTemplateName.Visible = false;
            pnlTemplateName.SendToBack();

            deviceLayout.refreshAllGroups();

            if (xmlParser.XmlSaveGroupTemplate(deviceLayout.currentSavingButton, cbTemplateName.Text))
            {
                if (deviceLayout.currentSavingButton.groupParent != null)
                    currentControlButtonIndex = deviceLayout.currentSavingButton.groupParent.Controls.IndexOf(deviceLayout.currentSavingButton);
                else
                    currentControlButtonIndex = deviceLayout.currentDeviceLayout.Controls.IndexOf(deviceLayout.currentSavingButton);

                deviceLayout.currentSavingButton.BringToFront();

                deviceLayout.saveButtonImage(deviceLayout.currentSavingButton, cbTemplateName.Text);

                try
                {
                    if (deviceLayout.currentSavingButton.groupParent != null)
                    {
                        deviceLayout.currentSavingButton.groupParent.Controls.SetChildIndex(deviceLayout.currentSavingButton, currentControlButtonIndex);
                        deviceLayout.currentSavingButton.groupParent.buttonImage.SendToBack();
                    }
                    else
                        deviceLayout.currentDeviceLayout.Controls.SetChildIndex(deviceLayout.currentSavingButton, currentControlButtonIndex);
                }
                catch
                {
                }

                deviceLayout.currentSavingButton.Invalidate();

                currentControlButtonIndex = -1;

                showingButtons = false;
                this.tableLayoutPanel1.Controls.Clear();

                pnlMain.Enabled = true;
                menuStrip1.Enabled = true;
                deviceLayout.Enabled = true;
                cbTemplateName.Items.Clear();

                MessageBox.Show("Group template saved.", "TouchControl Server",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                if (deviceLayout.currentSavingButton.ParentTemplate == "" && MessageBox.Show("Would you like to link this group to the \"" + cbTemplateName.Text + "\" template?", "TouchControl Server",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    deviceLayout.currentSavingButton.ParentTemplate = cbTemplateName.Text;
                    deviceLayout.currentSavingButton.LinkedToTemplate = true;

                    foreach (Control c in deviceLayout.currentSavingButton.Controls)
                        if (c.GetType() == typeof(ImageButton))
                            ((ImageButton)c).Enabled = false;
                }

                DeviceLayout.instance.shouldSaveLayout = true;

                if (!this.Text.EndsWith("*"))
                {
                    this.Text += "*";
                    lblNavBar.Text += "*";
                }
            }

            cbTemplateName.Text = "";

            deviceLayout.suppressButtonInfo = false;
        }

        private void cbGCImportDynamicModule_CheckedChanged(object sender, EventArgs e)
        {
            if (cbGCImportDynamicModule.Checked)
            {
                nudImportGCModule.Enabled = false;
                txtGCImportDynamicModule.Enabled = true;
            }
            else
            {
                nudImportGCModule.Enabled = true;
                txtGCImportDynamicModule.Enabled = false;
            }
        }

        private void cbGCImportDynamicConnector_CheckedChanged(object sender, EventArgs e)
        {
            if (cbGCImportDynamicConnector.Checked)
            {
                nudImportGCConnector.Enabled = false;
                txtGCImportDynamicConnector.Enabled = true;
            }
            else
            {
                nudImportGCConnector.Enabled = true;
                txtGCImportDynamicConnector.Enabled = false;
            }
        }

        private void cbGCLearnDynamicModule_CheckedChanged(object sender, EventArgs e)
        {
            if (cbGCLearnDynamicModule.Checked)
            {
                nudGCLearnModule.Enabled = false;
                txtGCLearnDynamicModule.Enabled = true;
            }
            else
            {
                nudGCLearnModule.Enabled = true;
                txtGCLearnDynamicModule.Enabled = false;
            }
        }

        private void cbGCLearnDynamicConnector_CheckedChanged(object sender, EventArgs e)
        {
            if (cbGCLearnDynamicConnector.Checked)
            {
                nudGCLearnConnector.Enabled = false;
                txtGCLearnDynamicConnector.Enabled = true;
            }
            else
            {
                nudGCLearnConnector.Enabled = true;
                txtGCLearnDynamicConnector.Enabled = false;
            }
        }

        private void cbSliderButtonReleaseButton_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cbSliderButtonExecButton_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the main window: the menus, the main panel with the device, activity and button
        /// lists, the docked designer beside it, and the overlay panels, which stay hidden until the
        /// code shows them.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("EventGhost", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Global Caché", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("iRTrans", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("HTTP Request", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup5 = new System.Windows.Forms.ListViewGroup("Feedback Client", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup6 = new System.Windows.Forms.ListViewGroup("Feedback Listener", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup7 = new System.Windows.Forms.ListViewGroup("MultiPeer", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup8 = new System.Windows.Forms.ListViewGroup("Other", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup9 = new System.Windows.Forms.ListViewGroup("EventGhost", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup10 = new System.Windows.Forms.ListViewGroup("Global Caché", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup11 = new System.Windows.Forms.ListViewGroup("iRTrans", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup12 = new System.Windows.Forms.ListViewGroup("HTTP Request", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup13 = new System.Windows.Forms.ListViewGroup("Feedback Client", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup14 = new System.Windows.Forms.ListViewGroup("Feedback Listener", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup15 = new System.Windows.Forms.ListViewGroup("MultiPeer", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup16 = new System.Windows.Forms.ListViewGroup("Other", System.Windows.Forms.HorizontalAlignment.Left);
            this.components = new System.ComponentModel.Container();
            this.btnAddDevice = new System.Windows.Forms.Button();
            this.lstDevices = new System.Windows.Forms.ListView();
            this.lstButtons = new System.Windows.Forms.ListView();
            this.Button = new System.Windows.Forms.ColumnHeader();
            this.Type = new System.Windows.Forms.ColumnHeader();
            this.btnAddButton = new System.Windows.Forms.Button();
            this.pnlAddDevice = new System.Windows.Forms.Panel();
            this.txtAddDeviceName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnConfirmAddDevice = new System.Windows.Forms.Button();
            this.btnCancelAddDevice = new System.Windows.Forms.Button();
            this.pnlAddButton = new System.Windows.Forms.Panel();
            this.btnCancelAddButton = new System.Windows.Forms.Button();
            this.btnConfirmAddButton = new System.Windows.Forms.Button();
            this.txtAddButtonName = new System.Windows.Forms.TextBox();
            this.Data = new System.Windows.Forms.ColumnHeader();
            this.btnRemoveDevice = new System.Windows.Forms.Button();
            this.btnRemoveButton = new System.Windows.Forms.Button();
            this.pnlLearnCode = new System.Windows.Forms.Panel();
            this.btnLearnDone = new System.Windows.Forms.Button();
            this.lblLearnButton = new System.Windows.Forms.Label();
            this.txtLearnedCode = new System.Windows.Forms.TextBox();
            this.btnStartLearning = new System.Windows.Forms.Button();
            this.btnCancelLearning = new System.Windows.Forms.Button();
            this.btnStopLearning = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.newConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateActivityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlNewConfig = new System.Windows.Forms.Panel();
            this.txtNewActivityName = new System.Windows.Forms.TextBox();
            this.lblNewConfigName = new System.Windows.Forms.Label();
            this.btnCancelNewConfig = new System.Windows.Forms.Button();
            this.btnConfirmNewConfig = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.Device = new System.Windows.Forms.ColumnHeader();
            this.deviceContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.replaceHostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.macroButtonContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnTestCode = new System.Windows.Forms.Button();
            this.cbConfigActive = new System.Windows.Forms.CheckBox();
            this.removeConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.btnCancelSettings = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSaveSettings = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.lstIRHardware = new System.Windows.Forms.ComboBox();
            this.btnDesignLayout = new System.Windows.Forms.Button();
            this.btnSetDefaultPath = new System.Windows.Forms.Button();
            this.startServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lstButtonPacks = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnRemoveButtonPack = new System.Windows.Forms.Button();
            this.btnAddButtonPack = new System.Windows.Forms.Button();
            this.deviceLayout = new TouchControl.DeviceLayout();
            this.pnlButtonImageContainer = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.editButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMacroButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.trayContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.trayRemoteMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.trayRestoreMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.trayExitMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.txtHostPort = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lstAllDevices = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btnMoveDeviceTo = new System.Windows.Forms.Button();
            this.btnMoveDeviceFrom = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlNewLocation = new System.Windows.Forms.Panel();
            this.btnCancelNewLocation = new System.Windows.Forms.Button();
            this.btnConfirmNewLocation = new System.Windows.Forms.Button();
            this.txtNewLocation = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.newLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbCurrentLocation = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cbCurrentActivity = new System.Windows.Forms.ComboBox();
            this.pnlNavBar = new System.Windows.Forms.Panel();
            this.btnAddLayoutButton = new System.Windows.Forms.Button();
            this.btnSaveLayout = new System.Windows.Forms.Button();
            this.lblNavBar = new System.Windows.Forms.Label();
            this.btnCancelLayoutButton = new System.Windows.Forms.Button();
            this.lblNewDevice = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblNewButon = new System.Windows.Forms.Label();
            this.pnlDuplicateActivity = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
            this.txtDuplicateActivityName = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.cbDuplicateActivityLocation = new System.Windows.Forms.ComboBox();
            this.btnCancelDuplicateActivity = new System.Windows.Forms.Button();
            this.btnConfirmDuplicateActivity = new System.Windows.Forms.Button();
            this.rbButtonTypeLink = new System.Windows.Forms.RadioButton();
            this.rbButtonTypeIR = new System.Windows.Forms.RadioButton();
            this.label23 = new System.Windows.Forms.Label();
            this.onnlineHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameActivityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlRenameLocation = new System.Windows.Forms.Panel();
            this.lblRenameLocationName = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.btnCancelRenameLocation = new System.Windows.Forms.Button();
            this.btnConfirmRenameLocation = new System.Windows.Forms.Button();
            this.txtNewLocationName = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.pnlRenameActivity = new System.Windows.Forms.Panel();
            this.lblRenameActivityName = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.btnCancelRenameActivity = new System.Windows.Forms.Button();
            this.btnConfirmRenameActivity = new System.Windows.Forms.Button();
            this.txtRenameActivityName = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.locationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblIRTransmitRepeat = new System.Windows.Forms.Label();
            this.nudLearnRepeatFactor = new System.Windows.Forms.NumericUpDown();
            this.btnDefineCommand = new System.Windows.Forms.Button();
            this.rbButtonTypeCommand = new System.Windows.Forms.RadioButton();
            this.pnlButtonCommand = new System.Windows.Forms.Panel();
            this.label48 = new System.Windows.Forms.Label();
            this.btnCancelButtonCommand = new System.Windows.Forms.Button();
            this.btnConfirmButtonCommand = new System.Windows.Forms.Button();
            this.txtButtonCommand = new System.Windows.Forms.TextBox();
            this.rbButtonTypeUrl = new System.Windows.Forms.RadioButton();
            this.cbIrc2 = new System.Windows.Forms.CheckBox();
            this.cbNewVersionCheck = new System.Windows.Forms.CheckBox();
            this.importConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.entireConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currentActivityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.checkForNewVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbMinimizeToTray = new System.Windows.Forms.CheckBox();
            this.magentaLabel = new System.Windows.Forms.Label();
            this.cbMouseKeyboardControl = new System.Windows.Forms.CheckBox();
            this.txtButtonCommandArgs = new System.Windows.Forms.TextBox();
            this.lblButtonArgs = new System.Windows.Forms.Label();
            this.lblOldButtonName = new System.Windows.Forms.Label();
            this.rbOpenKeyboard = new System.Windows.Forms.RadioButton();
            this.rbButtonOpenMousePad = new System.Windows.Forms.RadioButton();
            this.rbDoNothing = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.rbButtonTypeAHK = new System.Windows.Forms.RadioButton();
            this.pnlAHKScript = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.btnCancelAHKScript = new System.Windows.Forms.Button();
            this.btnConfirmAHKScript = new System.Windows.Forms.Button();
            this.txtAHKScript = new System.Windows.Forms.TextBox();
            this.pbAHKButtonInfo = new System.Windows.Forms.PictureBox();
            this.btnAHKRecord = new System.Windows.Forms.Button();
            this.btnClearAHKScript = new System.Windows.Forms.Button();
            this.rbIRCodeType = new System.Windows.Forms.RadioButton();
            this.lstAvailableMacroDevices = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.rbIRButtonMacroType = new System.Windows.Forms.RadioButton();
            this.btnMoveMacroButtonFrom = new System.Windows.Forms.Button();
            this.btnMoveMacroButtonTo = new System.Windows.Forms.Button();
            this.lstIncludedMacroButtons = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lstAvailableMacroButtons = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.btnAddMacroMicroPause = new System.Windows.Forms.Button();
            this.btnAddMacroBigPause = new System.Windows.Forms.Button();
            this.lblMacroHelp = new System.Windows.Forms.Label();
            this.pnlAHKRecordHelp = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.btnAHKTest = new System.Windows.Forms.Button();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.generateTouchFLowImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbButtonRotation = new System.Windows.Forms.TrackBar();
            this.pnlRotateButtons = new System.Windows.Forms.Panel();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.rbButtonTypeET = new System.Windows.Forms.RadioButton();
            this.pnlETCommand = new System.Windows.Forms.Panel();
            this.label33 = new System.Windows.Forms.Label();
            this.btnCancelETCommand = new System.Windows.Forms.Button();
            this.btnTestETCommand = new System.Windows.Forms.Button();
            this.btnClearETCommand = new System.Windows.Forms.Button();
            this.btnConfirmETCommand = new System.Windows.Forms.Button();
            this.txtETCommand = new System.Windows.Forms.TextBox();
            this.pnlArrangeActivities = new System.Windows.Forms.Panel();
            this.label34 = new System.Windows.Forms.Label();
            this.pnlArrangeByLocation = new System.Windows.Forms.Panel();
            this.rbArrangeByActivity = new System.Windows.Forms.RadioButton();
            this.rbArrangeByLocation = new System.Windows.Forms.RadioButton();
            this.btnArrangeLocationUp = new System.Windows.Forms.Button();
            this.lstArrangeLocationActivities = new System.Windows.Forms.ListBox();
            this.lstArrangeLocations = new System.Windows.Forms.ListBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.btnArrangeLocationActivityDown = new System.Windows.Forms.Button();
            this.btnArrangeLocationActivityUp = new System.Windows.Forms.Button();
            this.btnArrangeLocationDown = new System.Windows.Forms.Button();
            this.arrangeActivitiesForDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlArrangeByActivity = new System.Windows.Forms.Panel();
            this.label37 = new System.Windows.Forms.Label();
            this.btnArrangeActivityDown = new System.Windows.Forms.Button();
            this.btnArrangeActivityUp = new System.Windows.Forms.Button();
            this.lstArrangeActivities = new System.Windows.Forms.ListBox();
            this.remoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.txtRotationDegrees = new System.Windows.Forms.TextBox();
            this.btnHideRotation = new System.Windows.Forms.Button();
            this.pnlExportActivities = new System.Windows.Forms.Panel();
            this.label38 = new System.Windows.Forms.Label();
            this.btnCancelExportActivities = new System.Windows.Forms.Button();
            this.btnClearExportActivities = new System.Windows.Forms.Button();
            this.btnConfirmExportActivities = new System.Windows.Forms.Button();
            this.clbExportActivities = new System.Windows.Forms.CheckedListBox();
            this.cbExportActivityIncludeBackground = new System.Windows.Forms.CheckBox();
            this.cbExportActivityIncludeButtons = new System.Windows.Forms.CheckBox();
            this.selectedActivitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlImportActivities = new System.Windows.Forms.Panel();
            this.clbImportActivityDevices = new System.Windows.Forms.CheckedListBox();
            this.cbImportIncludeBackground = new System.Windows.Forms.CheckBox();
            this.label39 = new System.Windows.Forms.Label();
            this.btnCancelActivityImport = new System.Windows.Forms.Button();
            this.btnConfirmActivityImport = new System.Windows.Forms.Button();
            this.cbImportActivityName = new System.Windows.Forms.CheckBox();
            this.clbImportIncludeButtons = new System.Windows.Forms.CheckedListBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.lblImportFileName = new System.Windows.Forms.Label();
            this.cbImportSelectedLocation = new System.Windows.Forms.ComboBox();
            this.cbImportLocationName = new System.Windows.Forms.CheckBox();
            this.txtImportDevicePrefix = new System.Windows.Forms.TextBox();
            this.txtImportRenamedActivity = new System.Windows.Forms.TextBox();
            this.lblImportDevicePrefix = new System.Windows.Forms.Label();
            this.cbImportLayoutOnly = new System.Windows.Forms.CheckBox();
            this.lblImportLayoutLocation = new System.Windows.Forms.Label();
            this.lblImportLayoutActivity = new System.Windows.Forms.Label();
            this.clbImportLayoutDevice = new System.Windows.Forms.CheckedListBox();
            this.txtImportLayoutUniqueName = new System.Windows.Forms.TextBox();
            this.rbButtonTypeGesturePad = new System.Windows.Forms.RadioButton();
            this.pnlDefineGesturePad = new System.Windows.Forms.Panel();
            this.lblDefineGesturePad = new System.Windows.Forms.Label();
            this.btnCancelGesturePad = new System.Windows.Forms.Button();
            this.btnConfirmGesturePad = new System.Windows.Forms.Button();
            this.cbGestureSwipeUp = new System.Windows.Forms.CheckBox();
            this.cbGestureSwipeRight = new System.Windows.Forms.CheckBox();
            this.cbGestureSwipeLeft = new System.Windows.Forms.CheckBox();
            this.cbGestureSwipeDown = new System.Windows.Forms.CheckBox();
            this.btnGestureSwipeUpAction = new System.Windows.Forms.Button();
            this.lblGestureSwipeRightAction = new System.Windows.Forms.Label();
            this.lblGestureSwipeLeftAction = new System.Windows.Forms.Label();
            this.lblGestureSwipeDownAction = new System.Windows.Forms.Label();
            this.lblGestureSwipeUpAction = new System.Windows.Forms.Label();
            this.btnGestureSwipeRightAction = new System.Windows.Forms.Button();
            this.btnGestureSwipeLeftAction = new System.Windows.Forms.Button();
            this.btnGestureSwipeDownAction = new System.Windows.Forms.Button();
            this.lblGestureSwipeRightActionType = new System.Windows.Forms.Label();
            this.lblGestureSwipeLeftActionType = new System.Windows.Forms.Label();
            this.lblGestureSwipeDownActionType = new System.Windows.Forms.Label();
            this.lblGestureSwipeUpActionType = new System.Windows.Forms.Label();
            this.pnlSelectGestureAction = new System.Windows.Forms.Panel();
            this.lblSelectGestureAction = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.cbSelectGestureButton = new System.Windows.Forms.ComboBox();
            this.cbSelectGestureDevice = new System.Windows.Forms.ComboBox();
            this.btnCancelSelectGestureAction = new System.Windows.Forms.Button();
            this.btnConfirmSelectGestureAction = new System.Windows.Forms.Button();
            this.label45 = new System.Windows.Forms.Label();
            this.cbGestureSingleTap = new System.Windows.Forms.CheckBox();
            this.lblGestureSingleTapActionType = new System.Windows.Forms.Label();
            this.lblGestureSingleTapAction = new System.Windows.Forms.Label();
            this.btnGestureSingleTapAction = new System.Windows.Forms.Button();
            this.forIPhoneiPodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forIPadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlActivityConfig = new System.Windows.Forms.Panel();
            this.rbActivityTypePad = new System.Windows.Forms.RadioButton();
            this.rbActivityTypePhone = new System.Windows.Forms.RadioButton();
            this.cbGestureRotateLeft = new System.Windows.Forms.CheckBox();
            this.cbGestureRotateRight = new System.Windows.Forms.CheckBox();
            this.btnGestureRotateRightAction = new System.Windows.Forms.Button();
            this.btnGestureRotateLeftAction = new System.Windows.Forms.Button();
            this.lblGestureRotateRightAction = new System.Windows.Forms.Label();
            this.lblGestureRotateLeftAction = new System.Windows.Forms.Label();
            this.lblGestureRotateRightActionType = new System.Windows.Forms.Label();
            this.lblGestureRotateLeftActionType = new System.Windows.Forms.Label();
            this.rbButtonTypeLabel = new System.Windows.Forms.RadioButton();
            this.txtLabelText = new System.Windows.Forms.TextBox();
            this.lblAHKScriptButton = new System.Windows.Forms.Label();
            this.lblETButtonName = new System.Windows.Forms.Label();
            this.cbGestureMousePad = new System.Windows.Forms.CheckBox();
            this.lblButtonCommand = new System.Windows.Forms.Label();
            this.showPortsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addBackgroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnArrangeMacroUp = new System.Windows.Forms.Button();
            this.btnArrangeMacroDown = new System.Windows.Forms.Button();
            this.lblETHost = new System.Windows.Forms.Label();
            this.btnAddEgHost = new System.Windows.Forms.Button();
            this.importPCFFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.recalculatePortsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetPCRemoteOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label18 = new System.Windows.Forms.Label();
            this.nudGPRepeatInterval = new System.Windows.Forms.NumericUpDown();
            this.cbScaleiPad = new System.Windows.Forms.CheckBox();
            this.btnSwitchLayoutToLandscape = new System.Windows.Forms.Button();
            this.btnSwitchLayoutToPortrait = new System.Windows.Forms.Button();
            this.rbButtonTypeWeb = new System.Windows.Forms.RadioButton();
            this.pbGCButtonInfo = new System.Windows.Forms.PictureBox();
            this.rbButtonTypeGC = new System.Windows.Forms.RadioButton();
            this.pnlGCCommand = new System.Windows.Forms.Panel();
            this.btnTestGCCommand = new System.Windows.Forms.Button();
            this.lblGCButtonName = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.btnCancelGCCommand = new System.Windows.Forms.Button();
            this.btnClearGCCommand = new System.Windows.Forms.Button();
            this.btnConfirmGCCommand = new System.Windows.Forms.Button();
            this.txtGCCommand = new System.Windows.Forms.TextBox();
            this.btnLearnGCCommand = new System.Windows.Forms.Button();
            this.btnCancelGCLearn = new System.Windows.Forms.Button();
            this.btnImportGCCommand = new System.Windows.Forms.Button();
            this.pnlSelectGCImportButton = new System.Windows.Forms.Panel();
            this.tvGCImportButtonList = new System.Windows.Forms.TreeView();
            this.label55 = new System.Windows.Forms.Label();
            this.nudImportGCConnector = new System.Windows.Forms.NumericUpDown();
            this.nudImportGCModule = new System.Windows.Forms.NumericUpDown();
            this.label60 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.btnPerformGCImport = new System.Windows.Forms.Button();
            this.btnCancelGCImport = new System.Windows.Forms.Button();
            this.tbGCCCFImport = new System.Windows.Forms.TextBox();
            this.rbGCImportButton = new System.Windows.Forms.RadioButton();
            this.rbGCImportCCF = new System.Windows.Forms.RadioButton();
            this.pnlLearnGCCommand = new System.Windows.Forms.Panel();
            this.tbGCLearnedCommand = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.lblGCRepeatSetting = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.nudGCLearnRepeat = new System.Windows.Forms.NumericUpDown();
            this.nudGCLearnConnector = new System.Windows.Forms.NumericUpDown();
            this.nudGCLearnModule = new System.Windows.Forms.NumericUpDown();
            this.btnPerformGCLearn = new System.Windows.Forms.Button();
            this.txtGCLearnedFrequency = new System.Windows.Forms.TextBox();
            this.lblGCFrequencySetting = new System.Windows.Forms.Label();
            this.btnSaveGCLearnedCommand = new System.Windows.Forms.Button();
            this.lblUirtSuccess = new System.Windows.Forms.Label();
            this.pnlRenameImportButtonPack = new System.Windows.Forms.Panel();
            this.lblImportButtonPackName = new System.Windows.Forms.Label();
            this.lblImportRenameFile = new System.Windows.Forms.Label();
            this.btnCancelRenameImportButtonPack = new System.Windows.Forms.Button();
            this.btnRenameImportButtonPack = new System.Windows.Forms.Button();
            this.txtRenameImportButtonPack = new System.Windows.Forms.TextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.pnlRenameImportBackground = new System.Windows.Forms.Panel();
            this.btnCancelRenameImportBackground = new System.Windows.Forms.Button();
            this.btnRenameImportBackground = new System.Windows.Forms.Button();
            this.txtRenameImportBackground = new System.Windows.Forms.TextBox();
            this.lblImportBackgroundName = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.lblNewImportBackgroundName = new System.Windows.Forms.Label();
            this.btnEditGCCommand = new System.Windows.Forms.Button();
            this.lblGCLearning = new System.Windows.Forms.Label();
            this.cbAnimateLayout = new System.Windows.Forms.CheckBox();
            this.pnlAddIPServerDevice = new System.Windows.Forms.Panel();
            this.txtSrvDevAddress = new System.Windows.Forms.TextBox();
            this.lblNewIPSrvDevSettings = new System.Windows.Forms.Label();
            this.lblSrvDevAddress = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.rbSrvDevTypeEvent = new System.Windows.Forms.RadioButton();
            this.nudSrvDevPort = new System.Windows.Forms.NumericUpDown();
            this.rbSrvDevTypeOther = new System.Windows.Forms.RadioButton();
            this.rbSrvDevTypeRequest = new System.Windows.Forms.RadioButton();
            this.rbSrvDevTypeGC100 = new System.Windows.Forms.RadioButton();
            this.label73 = new System.Windows.Forms.Label();
            this.btnCancelSrvDevSettings = new System.Windows.Forms.Button();
            this.btnSaveSrvDevSettings = new System.Windows.Forms.Button();
            this.nudSrvDev3GPort = new System.Windows.Forms.NumericUpDown();
            this.label74 = new System.Windows.Forms.Label();
            this.pnlIPServersAndDevices = new System.Windows.Forms.Panel();
            this.label80 = new System.Windows.Forms.Label();
            this.btnCancelIPServersAndDevices = new System.Windows.Forms.Button();
            this.btnSaveIPServersAndDevices = new System.Windows.Forms.Button();
            this.lstIPServersAndDevices = new System.Windows.Forms.ListView();
            this.IPAddress = new System.Windows.Forms.ColumnHeader();
            this.InternalPort = new System.Windows.Forms.ColumnHeader();
            this.ExternalPort = new System.Windows.Forms.ColumnHeader();
            this.btnAddIPServersAndDevices = new System.Windows.Forms.Button();
            this.btnIPServersAndDeviceSettings = new System.Windows.Forms.Button();
            this.label75 = new System.Windows.Forms.Label();
            this.lstIPSrvDevContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.EditIPSrvDevMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteIPSrvDevMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbButtonRemoteHost = new System.Windows.Forms.ComboBox();
            this.cbButtonGCHost = new System.Windows.Forms.ComboBox();
            this.ServerName = new System.Windows.Forms.ColumnHeader();
            this.txtSrvDevName = new System.Windows.Forms.TextBox();
            this.label77 = new System.Windows.Forms.Label();
            this.CopyIPSrvDevMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlHttpRequest = new System.Windows.Forms.Panel();
            this.lblHttpQueryBody = new System.Windows.Forms.Label();
            this.lblHttpRequest = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.btnCancelHttpRequest = new System.Windows.Forms.Button();
            this.btnConfirmHttpRequest = new System.Windows.Forms.Button();
            this.txtHttpRequestQuery = new System.Windows.Forms.TextBox();
            this.txtHttpRequestPath = new System.Windows.Forms.TextBox();
            this.cbHttpRequestHost = new System.Windows.Forms.ComboBox();
            this.btnAddHttpRequestHost = new System.Windows.Forms.Button();
            this.rbButtonTypeHttpRequest = new System.Windows.Forms.RadioButton();
            this.btnAddGCHost = new System.Windows.Forms.Button();
            this.rbHttpRequestMethodPost = new System.Windows.Forms.RadioButton();
            this.rbHttpRequestMethodGet = new System.Windows.Forms.RadioButton();
            this.btnTestHttpRequest = new System.Windows.Forms.Button();
            this.cbBlockSleep = new System.Windows.Forms.CheckBox();
            this.cbETCommandTerminator = new System.Windows.Forms.ComboBox();
            this.label68 = new System.Windows.Forms.Label();
            this.rbSrvDevTypeITach = new System.Windows.Forms.RadioButton();
            this.rbGCCommandSerial = new System.Windows.Forms.RadioButton();
            this.rbGCCommandIR = new System.Windows.Forms.RadioButton();
            this.pnlGCSerialCommand = new System.Windows.Forms.Panel();
            this.tbGCSerialCommand = new System.Windows.Forms.TextBox();
            this.btnSaveGCSerial = new System.Windows.Forms.Button();
            this.btnCancelGCSerial = new System.Windows.Forms.Button();
            this.cbETFeedbackScript = new System.Windows.Forms.CheckBox();
            this.txtETFeedbackScript = new System.Windows.Forms.TextBox();
            this.txtHTTPFeedbackScript = new System.Windows.Forms.TextBox();
            this.cbHTTPFeedbackScript = new System.Windows.Forms.CheckBox();
            this.txtGCFeedbackScript = new System.Windows.Forms.TextBox();
            this.cbGCFeedbackScript = new System.Windows.Forms.CheckBox();
            this.lblGCCommandTerminator = new System.Windows.Forms.Label();
            this.cbGCCommandTerminator = new System.Windows.Forms.ComboBox();
            this.txtAHKFeedbackScript = new System.Windows.Forms.TextBox();
            this.cbAHKFeedbackScript = new System.Windows.Forms.CheckBox();
            this.cbAHKHotKeyMode = new System.Windows.Forms.CheckBox();
            this.nudWebViewRefreshInterval = new System.Windows.Forms.NumericUpDown();
            this.label76 = new System.Windows.Forms.Label();
            this.cbWebViewAutoRefresh = new System.Windows.Forms.CheckBox();
            this.rbGCCommandRelay = new System.Windows.Forms.RadioButton();
            this.lblGCRelayState = new System.Windows.Forms.Label();
            this.nudGCRelayState = new System.Windows.Forms.NumericUpDown();
            this.rbGCRelayGetState = new System.Windows.Forms.RadioButton();
            this.rbGCRelaySetState = new System.Windows.Forms.RadioButton();
            this.rbIPServerDeviceUDP = new System.Windows.Forms.RadioButton();
            this.rbIPServerDeviceTCP = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gbButtonSettings = new System.Windows.Forms.GroupBox();
            this.udButtonRepeatInterval = new System.Windows.Forms.NumericUpDown();
            this.cbButtonFeedback = new System.Windows.Forms.CheckBox();
            this.label62 = new System.Windows.Forms.Label();
            this.cbButtonRepeat = new System.Windows.Forms.CheckBox();
            this.rbIRButtonPressRelease = new System.Windows.Forms.RadioButton();
            this.lstIncludedReleaseButton = new System.Windows.Forms.ListView();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.lstIncludedPressButton = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.btnMoveReleaseButtonFrom = new System.Windows.Forms.Button();
            this.btnMovePressButtonFrom = new System.Windows.Forms.Button();
            this.btnMoveReleaseButtonTo = new System.Windows.Forms.Button();
            this.btnMovePressButtonTo = new System.Windows.Forms.Button();
            this.rbButtonTypeMacro = new System.Windows.Forms.RadioButton();
            this.lblPressReleaseTestHelp = new System.Windows.Forms.Label();
            this.renameDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDefaultDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlRenameDevice = new System.Windows.Forms.Panel();
            this.label65 = new System.Windows.Forms.Label();
            this.lblRenameDeviceName = new System.Windows.Forms.Label();
            this.btnCancelRenameDevice = new System.Windows.Forms.Button();
            this.btnConfirmRenameDevice = new System.Windows.Forms.Button();
            this.txtNewDeviceName = new System.Windows.Forms.TextBox();
            this.resetBackgroundsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.troubleshootingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbWebViewZoom = new System.Windows.Forms.CheckBox();
            this.screenGrabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetGrabberCoordinatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showScreenGrabberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.disableAeroWhileGrabbingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopScreenGrabberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbStartGrabber = new System.Windows.Forms.CheckBox();
            this.rbButtonTypeSpinner = new System.Windows.Forms.RadioButton();
            this.rbButtonTypeSlider = new System.Windows.Forms.RadioButton();
            this.pnlCompositeButtons = new System.Windows.Forms.Panel();
            this.pnlPrimaryButtons = new System.Windows.Forms.Panel();
            this.pnlAuxButtons = new System.Windows.Forms.Panel();
            this.grpAfterExecuteButton = new System.Windows.Forms.Panel();
            this.pnlDefineSpinner = new System.Windows.Forms.Panel();
            this.lblSpinnerButtonName = new System.Windows.Forms.Label();
            this.btnCancelSpinnerButtonConfig = new System.Windows.Forms.Button();
            this.btnConfirmSpinnerButtonConfig = new System.Windows.Forms.Button();
            this.rbSpinnerTypeNumeric09 = new System.Windows.Forms.RadioButton();
            this.cbSpinnerMMDevice = new System.Windows.Forms.ComboBox();
            this.rbSpinnerTypeCustom = new System.Windows.Forms.RadioButton();
            this.rbSpinnerTypeNumericMinMax = new System.Windows.Forms.RadioButton();
            this.label96 = new System.Windows.Forms.Label();
            this.cbSpinnerMMButton = new System.Windows.Forms.ComboBox();
            this.label97 = new System.Windows.Forms.Label();
            this.label98 = new System.Windows.Forms.Label();
            this.nudSpinnerN09Sections = new System.Windows.Forms.NumericUpDown();
            this.label99 = new System.Windows.Forms.Label();
            this.nudSpinnerMMInc = new System.Windows.Forms.NumericUpDown();
            this.nudSpinnerMMMax = new System.Windows.Forms.NumericUpDown();
            this.nudSpinnerMMMin = new System.Windows.Forms.NumericUpDown();
            this.label102 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.label100 = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.rbSpinnerMMTypeBars = new System.Windows.Forms.RadioButton();
            this.rbSpinnerMMTypeNumbers = new System.Windows.Forms.RadioButton();
            this.grpMMType = new System.Windows.Forms.Panel();
            this.pnlDefineSlider = new System.Windows.Forms.Panel();
            this.rbSliderButtonExec = new System.Windows.Forms.RadioButton();
            this.rbSliderMultiExec = new System.Windows.Forms.RadioButton();
            this.nudSliderInc = new System.Windows.Forms.NumericUpDown();
            this.nudSliderMax = new System.Windows.Forms.NumericUpDown();
            this.nudSliderMin = new System.Windows.Forms.NumericUpDown();
            this.cbSliderButtonExecButton = new System.Windows.Forms.ComboBox();
            this.cbSliderButtonExecDevice = new System.Windows.Forms.ComboBox();
            this.label104 = new System.Windows.Forms.Label();
            this.label106 = new System.Windows.Forms.Label();
            this.lblSliderButtonName = new System.Windows.Forms.Label();
            this.label108 = new System.Windows.Forms.Label();
            this.label109 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.btnCancelSliderButtonConfig = new System.Windows.Forms.Button();
            this.btnConfirmSliderButtonConfig = new System.Windows.Forms.Button();
            this.cbSliderButtonMultiLeftButton = new System.Windows.Forms.ComboBox();
            this.cbSliderButtonMultiLeftDevice = new System.Windows.Forms.ComboBox();
            this.label105 = new System.Windows.Forms.Label();
            this.label107 = new System.Windows.Forms.Label();
            this.cbSliderButtonMultiRightButton = new System.Windows.Forms.ComboBox();
            this.cbSliderButtonMultiRightDevice = new System.Windows.Forms.ComboBox();
            this.label113 = new System.Windows.Forms.Label();
            this.label114 = new System.Windows.Forms.Label();
            this.label111 = new System.Windows.Forms.Label();
            this.nudSliderInit = new System.Windows.Forms.NumericUpDown();
            this.cbSpinnerAutoHide = new System.Windows.Forms.CheckBox();
            this.shareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.devicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.pnlUploadDevices = new System.Windows.Forms.Panel();
            this.label120 = new System.Windows.Forms.Label();
            this.btnCancelUploadDevices = new System.Windows.Forms.Button();
            this.btnConfirmUploadDevices = new System.Windows.Forms.Button();
            this.label116 = new System.Windows.Forms.Label();
            this.lstUploadDevices = new System.Windows.Forms.ComboBox();
            this.pnlExportDeviceInfo = new System.Windows.Forms.Panel();
            this.lblDeviceExportResult = new System.Windows.Forms.Label();
            this.lnkDeviceExportDestination = new System.Windows.Forms.LinkLabel();
            this.btnExportDeviceOK = new System.Windows.Forms.Button();
            this.label117 = new System.Windows.Forms.Label();
            this.duplicateButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlDuplicateButton = new System.Windows.Forms.Panel();
            this.label119 = new System.Windows.Forms.Label();
            this.txtDuplicateButtonName = new System.Windows.Forms.TextBox();
            this.label121 = new System.Windows.Forms.Label();
            this.btnCancelDuplicateButton = new System.Windows.Forms.Button();
            this.btnConfirmDuplicateButton = new System.Windows.Forms.Button();
            this.cbDuplicateButtonDevice = new System.Windows.Forms.ComboBox();
            this.label122 = new System.Windows.Forms.Label();
            this.btnQuickEdit = new System.Windows.Forms.Button();
            this.btnSaveQuickEdit = new System.Windows.Forms.Button();
            this.btnCancelQuickEdit = new System.Windows.Forms.Button();
            this.lstButtonsToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.addAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startAtUpperLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.choosePointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tblQuickEdit = new System.Windows.Forms.TableLayoutPanel();
            this.cbEnableAHKQuickEdit = new System.Windows.Forms.CheckBox();
            this.cbSpinnerN09Device = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.cbCustomSpinnerButton = new System.Windows.Forms.ComboBox();
            this.cbCustomSpinnerDevice = new System.Windows.Forms.ComboBox();
            this.btnAddCustomSpinnerButton = new System.Windows.Forms.Button();
            this.tbSpinnerCustomButtons = new System.Windows.Forms.ListBox();
            this.btnRemoveCustomSpinnerButton = new System.Windows.Forms.Button();
            this.btnCustomSpinnerButtonDown = new System.Windows.Forms.Button();
            this.btnCustomSpinnerButtonUp = new System.Windows.Forms.Button();
            this.lblGCSeparationSetting = new System.Windows.Forms.Label();
            this.nudGCLearnSeparation = new System.Windows.Forms.NumericUpDown();
            this.btnTrimGCCommand = new System.Windows.Forms.Button();
            this.cbGCLearnedAutoTrim = new System.Windows.Forms.CheckBox();
            this.lblGCMS = new System.Windows.Forms.Label();
            this.txtGCLearnedOffset = new System.Windows.Forms.TextBox();
            this.cascadeButtonsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCascadeSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.btnConfirmArrangeActivities = new System.Windows.Forms.Button();
            this.btnCancelArrangeActivities = new System.Windows.Forms.Button();
            this.pnlSetButtonSize = new System.Windows.Forms.Panel();
            this.nudSetButtonHeight = new System.Windows.Forms.NumericUpDown();
            this.label129 = new System.Windows.Forms.Label();
            this.nudSetButtonWidth = new System.Windows.Forms.NumericUpDown();
            this.label125 = new System.Windows.Forms.Label();
            this.btnCancelSetButtonSize = new System.Windows.Forms.Button();
            this.btnConfirmSetButtonSize = new System.Windows.Forms.Button();
            this.label126 = new System.Windows.Forms.Label();
            this.nudSetButtonLeft = new System.Windows.Forms.NumericUpDown();
            this.lblSetButtonLeft = new System.Windows.Forms.Label();
            this.nudSetButtonTop = new System.Windows.Forms.NumericUpDown();
            this.lblSetButtonTop = new System.Windows.Forms.Label();
            this.duplicateLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlDuplicateLocation = new System.Windows.Forms.Panel();
            this.label130 = new System.Windows.Forms.Label();
            this.txtDuplicateLocationName = new System.Windows.Forms.TextBox();
            this.label131 = new System.Windows.Forms.Label();
            this.btnCancelDuplicateLocation = new System.Windows.Forms.Button();
            this.btnConfirmDuplicateLocation = new System.Windows.Forms.Button();
            this.cbExportActivityToSingleFile = new System.Windows.Forms.CheckBox();
            this.cbGestureTap2Stage = new System.Windows.Forms.CheckBox();
            this.pnlSetDefaultDevice = new System.Windows.Forms.Panel();
            this.lblSetDefaultHost = new System.Windows.Forms.Label();
            this.btnCancelSetDefaultDevice = new System.Windows.Forms.Button();
            this.btnConfirmSetDefaultDevice = new System.Windows.Forms.Button();
            this.lstSelectDefaultDevice = new System.Windows.Forms.ListView();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.lblCurrentDefaultDevice = new System.Windows.Forms.Label();
            this.lblDefaultDevice = new System.Windows.Forms.Label();
            this.lblDefaultDevice2 = new System.Windows.Forms.Label();
            this.localCommandEchoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlZeroConfServerName = new System.Windows.Forms.Panel();
            this.label132 = new System.Windows.Forms.Label();
            this.label134 = new System.Windows.Forms.Label();
            this.btnConfirmZeroConfServerName = new System.Windows.Forms.Button();
            this.txtZeroConfServerName = new System.Windows.Forms.TextBox();
            this.serverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel8 = new System.Windows.Forms.Panel();
            this.cbSliderButtonReleaseButton = new System.Windows.Forms.ComboBox();
            this.cbSliderButtonReleaseDevice = new System.Windows.Forms.ComboBox();
            this.label136 = new System.Windows.Forms.Label();
            this.label137 = new System.Windows.Forms.Label();
            this.cbSliderButtonReleaseCommand = new System.Windows.Forms.CheckBox();
            this.cbSliderSnapToTouch = new System.Windows.Forms.CheckBox();
            this.cbEnableZeroConfig = new System.Windows.Forms.CheckBox();
            this.nudGPRotateLeftTolerance = new System.Windows.Forms.NumericUpDown();
            this.label138 = new System.Windows.Forms.Label();
            this.nudGPRotateRightTolerance = new System.Windows.Forms.NumericUpDown();
            this.label139 = new System.Windows.Forms.Label();
            this.txtETPostScript = new System.Windows.Forms.TextBox();
            this.cbETPostScript = new System.Windows.Forms.CheckBox();
            this.txtETPreScript = new System.Windows.Forms.TextBox();
            this.cbETPreScript = new System.Windows.Forms.CheckBox();
            this.txtGCPostScript = new System.Windows.Forms.TextBox();
            this.cbGCPostScript = new System.Windows.Forms.CheckBox();
            this.txtGCPreScript = new System.Windows.Forms.TextBox();
            this.cbGCPreScript = new System.Windows.Forms.CheckBox();
            this.txtCommandPreScript = new System.Windows.Forms.TextBox();
            this.cbCommandPreScript = new System.Windows.Forms.CheckBox();
            this.txtCommandPostScript = new System.Windows.Forms.TextBox();
            this.cbCommandPostScript = new System.Windows.Forms.CheckBox();
            this.txtAHKPreScript = new System.Windows.Forms.TextBox();
            this.cbAHKPreScript = new System.Windows.Forms.CheckBox();
            this.txtAHKPostScript = new System.Windows.Forms.TextBox();
            this.cbAHKPostScript = new System.Windows.Forms.CheckBox();
            this.txtHTTPPostScript = new System.Windows.Forms.TextBox();
            this.cbHTTPPostScript = new System.Windows.Forms.CheckBox();
            this.txtHTTPPreScript = new System.Windows.Forms.TextBox();
            this.cbHTTPPreScript = new System.Windows.Forms.CheckBox();
            this.txtIRPreScript = new System.Windows.Forms.TextBox();
            this.cbIRPreScript = new System.Windows.Forms.CheckBox();
            this.txtIRPostScript = new System.Windows.Forms.TextBox();
            this.cbIRPostScript = new System.Windows.Forms.CheckBox();
            this.pnlIRMacroScript = new System.Windows.Forms.Panel();
            this.btnMacroShowHideScript = new System.Windows.Forms.Button();
            this.rbSrvDevTypeFeedbackServer = new System.Windows.Forms.RadioButton();
            this.rbSrvDevTypeFeedbackClient = new System.Windows.Forms.RadioButton();
            this.rbButtonTypeFBServer = new System.Windows.Forms.RadioButton();
            this.rbButtonTypeFBClient = new System.Windows.Forms.RadioButton();
            this.pnlFBClientServer = new System.Windows.Forms.Panel();
            this.txtFBClientServerScript = new System.Windows.Forms.TextBox();
            this.label140 = new System.Windows.Forms.Label();
            this.lblFBClientServerButtonName = new System.Windows.Forms.Label();
            this.btnCancelFBClientServerScript = new System.Windows.Forms.Button();
            this.btnConfirmFBClientServerScript = new System.Windows.Forms.Button();
            this.lblFBClientServerHost = new System.Windows.Forms.Label();
            this.cbFBClientServerRemoteHost = new System.Windows.Forms.ComboBox();
            this.btnManageFBClientServerHost = new System.Windows.Forms.Button();
            this.txtRenameActivityName2 = new System.Windows.Forms.ComboBox();
            this.myToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlDefineButtonProperties = new System.Windows.Forms.Panel();
            this.btnConfirmButtonProperties = new System.Windows.Forms.Button();
            this.lstButtonPropertyNames = new System.Windows.Forms.ListView();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.label143 = new System.Windows.Forms.Label();
            this.btnAddButtonProperty = new System.Windows.Forms.Button();
            this.btnRemoveButtonProperty = new System.Windows.Forms.Button();
            this.pnlAddNewPropertyName = new System.Windows.Forms.Panel();
            this.label142 = new System.Windows.Forms.Label();
            this.txtNewButtonPropertyName = new System.Windows.Forms.TextBox();
            this.label144 = new System.Windows.Forms.Label();
            this.btnCancelNewPropertyName = new System.Windows.Forms.Button();
            this.btnAddNewPropertyName = new System.Windows.Forms.Button();
            this.pnlSetButtonProperties = new System.Windows.Forms.Panel();
            this.txtButtonPropertyValue = new System.Windows.Forms.TextBox();
            this.label146 = new System.Windows.Forms.Label();
            this.btnConfirmSetButtonProperties = new System.Windows.Forms.Button();
            this.lstSetButtonProperties = new System.Windows.Forms.ListView();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.label147 = new System.Windows.Forms.Label();
            this.btnExcludeButtonProperty = new System.Windows.Forms.Button();
            this.btnIncludeButtonProperty = new System.Windows.Forms.Button();
            this.cbButtonPropertyName = new System.Windows.Forms.ComboBox();
            this.label145 = new System.Windows.Forms.Label();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.pnlDefineCustomScript = new System.Windows.Forms.Panel();
            this.tabsCustomScript = new System.Windows.Forms.TabControl();
            this.scriptUrlsTabPage = new System.Windows.Forms.TabPage();
            this.scriptSourceTabPage = new System.Windows.Forms.TabPage();
            this.pnlAddNewCustomScriptUrl = new System.Windows.Forms.Panel();
            this.label148 = new System.Windows.Forms.Label();
            this.txtNewCustomScriptUrl = new System.Windows.Forms.TextBox();
            this.btnCancelNewScriptUrl = new System.Windows.Forms.Button();
            this.btnAddNewScriptUrl = new System.Windows.Forms.Button();
            this.btnConfirmCustomScript = new System.Windows.Forms.Button();
            this.lstScriptUrls = new System.Windows.Forms.ListView();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.label150 = new System.Windows.Forms.Label();
            this.btnRemoveCustomScript = new System.Windows.Forms.Button();
            this.btnAddCustomScript = new System.Windows.Forms.Button();
            this.lstScriptSource = new System.Windows.Forms.ListView();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.pnlAddNewCustomScriptSource = new System.Windows.Forms.Panel();
            this.label151 = new System.Windows.Forms.Label();
            this.label149 = new System.Windows.Forms.Label();
            this.txtNewCustomScriptSourceName = new System.Windows.Forms.TextBox();
            this.btnCancelNewScriptSource = new System.Windows.Forms.Button();
            this.btnAddNewScriptSource = new System.Windows.Forms.Button();
            this.txtNewCustomScriptSource = new System.Windows.Forms.TextBox();
            this.btnCustomJavascript = new System.Windows.Forms.Button();
            this.lblScriptDoubleClick = new System.Windows.Forms.Label();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.txtNewCustomScriptUrlName = new System.Windows.Forms.TextBox();
            this.label155 = new System.Windows.Forms.Label();
            this.internalScriptTabPage = new System.Windows.Forms.TabPage();
            this.lstScriptInternal = new System.Windows.Forms.ListView();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.rbButtonTimerInterval = new System.Windows.Forms.RadioButton();
            this.rbButtonTimerOnce = new System.Windows.Forms.RadioButton();
            this.cbButtonTimer = new System.Windows.Forms.CheckBox();
            this.lstSpinnerFreeText = new System.Windows.Forms.ListBox();
            this.btnSpinnerFreeTextDown = new System.Windows.Forms.Button();
            this.btnSpinnerFreeTextUp = new System.Windows.Forms.Button();
            this.label153 = new System.Windows.Forms.Label();
            this.rbSpinnerTypeFreeText = new System.Windows.Forms.RadioButton();
            this.txtSpinnerFreeText = new System.Windows.Forms.TextBox();
            this.btnRemoveSpinnerFreeText = new System.Windows.Forms.Button();
            this.btnAddSpinnerFreeText = new System.Windows.Forms.Button();
            this.cbSpinnerDocked = new System.Windows.Forms.CheckBox();
            this.pnlSpinnerScript = new System.Windows.Forms.Panel();
            this.cbSpinnerScript = new System.Windows.Forms.CheckBox();
            this.txtSpinnerScript = new System.Windows.Forms.TextBox();
            this.btnSpinnerShowHideScript = new System.Windows.Forms.Button();
            this.cbSpinnerDisplayTable = new System.Windows.Forms.CheckBox();
            this.btnPropertyManager = new System.Windows.Forms.Button();
            this.btnSliderShowHideScript = new System.Windows.Forms.Button();
            this.pnlSliderScript = new System.Windows.Forms.Panel();
            this.cbSliderScript = new System.Windows.Forms.CheckBox();
            this.txtSliderScript = new System.Windows.Forms.TextBox();
            this.txtScriptEdit = new System.Windows.Forms.TextBox();
            this.btnETFBScriptEdit = new System.Windows.Forms.Button();
            this.btnCancelScriptEdit = new System.Windows.Forms.Button();
            this.btnSaveScriptEdit = new System.Windows.Forms.Button();
            this.btnETPostScriptEdit = new System.Windows.Forms.Button();
            this.btnETPreScriptEdit = new System.Windows.Forms.Button();
            this.btnAHKPostScriptEdit = new System.Windows.Forms.Button();
            this.btnAHKPreScriptEdit = new System.Windows.Forms.Button();
            this.btnAHKFBScriptEdit = new System.Windows.Forms.Button();
            this.btnAHKScriptEdit = new System.Windows.Forms.Button();
            this.btnGCPostScriptEdit = new System.Windows.Forms.Button();
            this.btnGCPreScriptEdit = new System.Windows.Forms.Button();
            this.btnGCFBScriptEdit = new System.Windows.Forms.Button();
            this.btnHTTPPostScriptEdit = new System.Windows.Forms.Button();
            this.btnHTTPPreScriptEdit = new System.Windows.Forms.Button();
            this.btnHTTPFBScriptEdit = new System.Windows.Forms.Button();
            this.btnSliderScriptEdit = new System.Windows.Forms.Button();
            this.btnSpinnerScriptEdit = new System.Windows.Forms.Button();
            this.btnClientFBScriptEdit = new System.Windows.Forms.Button();
            this.btnCmdPostScriptEdit = new System.Windows.Forms.Button();
            this.btnCmdPreScriptEdit = new System.Windows.Forms.Button();
            this.btnIRPostScriptEdit = new System.Windows.Forms.Button();
            this.btnIRPreScriptEdit = new System.Windows.Forms.Button();
            this.statusLabel = new System.Windows.Forms.Label();
            this.btnCustomScriptEdit = new System.Windows.Forms.Button();
            this.cbWebViewTapRefresh = new System.Windows.Forms.CheckBox();
            this.cbServerDeviceHeartbeat = new System.Windows.Forms.CheckBox();
            this.txtServerDeviceHeartbeatData = new System.Windows.Forms.TextBox();
            this.nudServerDeviceHeartbeatInterval = new System.Windows.Forms.NumericUpDown();
            this.label141 = new System.Windows.Forms.Label();
            this.scriptFilesTabPage = new System.Windows.Forms.TabPage();
            this.lstScriptFiles = new System.Windows.Forms.ListView();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.pnlAddNewCustomScriptFile = new System.Windows.Forms.Panel();
            this.lblNewScriptFile = new System.Windows.Forms.Label();
            this.txtNewCustomScriptFileName = new System.Windows.Forms.TextBox();
            this.txtNewCustomScriptFile = new System.Windows.Forms.TextBox();
            this.btnCancelNewScriptFile = new System.Windows.Forms.Button();
            this.btnAddNewScriptFile = new System.Windows.Forms.Button();
            this.label159 = new System.Windows.Forms.Label();
            this.label160 = new System.Windows.Forms.Label();
            this.btnSelectScriptFilePath = new System.Windows.Forms.Button();
            this.txtSrvDevMultiCastAddress = new System.Windows.Forms.TextBox();
            this.lblSrvDevMultiCast = new System.Windows.Forms.Label();
            this.lblMultiCastOptional = new System.Windows.Forms.Label();
            this.btnHTTPQueryEdit = new System.Windows.Forms.Button();
            this.btnCmdFeedbackScriptEdit = new System.Windows.Forms.Button();
            this.txtCommandFeedbackScript = new System.Windows.Forms.TextBox();
            this.cbCommandFeedbackScript = new System.Windows.Forms.CheckBox();
            this.globalButtonPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scriptFilesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editScriptFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setScriptFileEditorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtScriptFileEditor = new System.Windows.Forms.ToolStripTextBox();
            this.rbButtonTypeSegmented = new System.Windows.Forms.RadioButton();
            this.cbExportActivityIncludeScriptFiles = new System.Windows.Forms.CheckBox();
            this.clbExportScriptFiles = new System.Windows.Forms.CheckedListBox();
            this.clbImportIncludeScriptFiles = new System.Windows.Forms.CheckedListBox();
            this.label71 = new System.Windows.Forms.Label();
            this.lblImportScriptFileName = new System.Windows.Forms.Label();
            this.txtRenameImportScriptFile = new System.Windows.Forms.TextBox();
            this.lblRenameJs = new System.Windows.Forms.Label();
            this.cbLabelMarquee = new System.Windows.Forms.CheckBox();
            this.btnButtonHtmlText = new System.Windows.Forms.Button();
            this.rbButtonHtmlText = new System.Windows.Forms.RadioButton();
            this.rbButtonTextText = new System.Windows.Forms.RadioButton();
            this.txtButtonTextText = new System.Windows.Forms.TextBox();
            this.txtButtonHtmlText = new System.Windows.Forms.TextBox();
            this.gbButtonText = new System.Windows.Forms.GroupBox();
            this.useFrameGrabberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.migrateButtonsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMigrateButtons = new System.Windows.Forms.Panel();
            this.btnCancelMigrateButtons = new System.Windows.Forms.Button();
            this.label161 = new System.Windows.Forms.Label();
            this.cbMigrateButtonsToDevice = new System.Windows.Forms.ComboBox();
            this.label158 = new System.Windows.Forms.Label();
            this.cbMigrateButtonsFromDevice = new System.Windows.Forms.ComboBox();
            this.label66 = new System.Windows.Forms.Label();
            this.btnConfirmMigrateButtons = new System.Windows.Forms.Button();
            this.lblMigrateButtonsActivity = new System.Windows.Forms.Label();
            this.cbMigrationUpdateAllMacros = new System.Windows.Forms.CheckBox();
            this.migrateActivityButtonsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clbMigrateButtonsActivities = new System.Windows.Forms.CheckedListBox();
            this.cbSelectAllMigrateActivities = new System.Windows.Forms.CheckBox();
            this.btnBrowserSettingsPath = new System.Windows.Forms.Button();
            this.cbGesturePadSwipeVelocity = new System.Windows.Forms.CheckBox();
            this.btnCancelSetButtonProperties = new System.Windows.Forms.Button();
            this.txtConfFilePath = new System.Windows.Forms.ComboBox();
            this.btnRemoveDefaultPathFromMRU = new System.Windows.Forms.Button();
            this.btnCopyConfigToPath = new System.Windows.Forms.Button();
            this.pbTransButtonInfo = new System.Windows.Forms.PictureBox();
            this.rbButtonTypeTrans = new System.Windows.Forms.RadioButton();
            this.pnlTransCommand = new System.Windows.Forms.Panel();
            this.txtTransCommand = new System.Windows.Forms.TextBox();
            this.btnTransPostScriptEdit = new System.Windows.Forms.Button();
            this.btnTransPreScriptEdit = new System.Windows.Forms.Button();
            this.btnTransFBScriptEdit = new System.Windows.Forms.Button();
            this.txtTransPostScript = new System.Windows.Forms.TextBox();
            this.cbTransPostScript = new System.Windows.Forms.CheckBox();
            this.txtTransPreScript = new System.Windows.Forms.TextBox();
            this.cbTransPreScript = new System.Windows.Forms.CheckBox();
            this.lblTransCommandTerminator = new System.Windows.Forms.Label();
            this.cbTransCommandTerminator = new System.Windows.Forms.ComboBox();
            this.txtTransFeedbackScript = new System.Windows.Forms.TextBox();
            this.cbTransFeedbackScript = new System.Windows.Forms.CheckBox();
            this.btnManageTransHost = new System.Windows.Forms.Button();
            this.btnCancelTransCommand = new System.Windows.Forms.Button();
            this.btnClearTransCommand = new System.Windows.Forms.Button();
            this.btnConfirmTransCommand = new System.Windows.Forms.Button();
            this.label164 = new System.Windows.Forms.Label();
            this.cbButtonTransHost = new System.Windows.Forms.ComboBox();
            this.btnTestTransCommand = new System.Windows.Forms.Button();
            this.lblTransButtonName = new System.Windows.Forms.Label();
            this.btnImportTransCommand = new System.Windows.Forms.Button();
            this.btnEditTransCommand = new System.Windows.Forms.Button();
            this.btnLearnTransCommand = new System.Windows.Forms.Button();
            this.rbTransUDPInterface = new System.Windows.Forms.RadioButton();
            this.rbTransTCPInterface = new System.Windows.Forms.RadioButton();
            this.pnlImportTransCommand = new System.Windows.Forms.Panel();
            this.rbTransImportCCF = new System.Windows.Forms.RadioButton();
            this.rbTransImportButton = new System.Windows.Forms.RadioButton();
            this.tbTransCCFImport = new System.Windows.Forms.TextBox();
            this.tvTransImportButtonList = new System.Windows.Forms.TreeView();
            this.btnCancelTransImport = new System.Windows.Forms.Button();
            this.btnPerformTransImport = new System.Windows.Forms.Button();
            this.pnlLearnTransCommand = new System.Windows.Forms.Panel();
            this.tbTransLearnedCommand = new System.Windows.Forms.TextBox();
            this.nudTransLearnPause = new System.Windows.Forms.NumericUpDown();
            this.lblTransLearnPauseMS = new System.Windows.Forms.Label();
            this.nudTransLearnRepeat = new System.Windows.Forms.NumericUpDown();
            this.nudTransLearnMask = new System.Windows.Forms.NumericUpDown();
            this.btnSaveTransLearnedCommand = new System.Windows.Forms.Button();
            this.btnPerformTransLearn = new System.Windows.Forms.Button();
            this.btnCancelTransLearn = new System.Windows.Forms.Button();
            this.lblTransLearning = new System.Windows.Forms.Label();
            this.rbSrvDevTypeTrans = new System.Windows.Forms.RadioButton();
            this.cbUndockDeisgner = new System.Windows.Forms.CheckBox();
            this.cbTransLearnLED = new System.Windows.Forms.ComboBox();
            this.nudTransLearnedFrequency = new System.Windows.Forms.NumericUpDown();
            this.cbTransLearnSendmaskDefault = new System.Windows.Forms.CheckBox();
            this.cbTransLearnLedDefault = new System.Windows.Forms.CheckBox();
            this.cbTransLearnFreqDefault = new System.Windows.Forms.CheckBox();
            this.cbTransLearnPauseDefault = new System.Windows.Forms.CheckBox();
            this.cbTransLearnRepeatDefault = new System.Windows.Forms.CheckBox();
            this.lblTransLearnFreqDefault = new System.Windows.Forms.Label();
            this.lblTransLearnPauseDefault = new System.Windows.Forms.Label();
            this.lblTransLearnRepeatDefault = new System.Windows.Forms.Label();
            this.lblTransLearnSendmaskDefault = new System.Windows.Forms.Label();
            this.lblTransLearnLedDefault = new System.Windows.Forms.Label();
            this.cbTransDefaultImportACKPort = new System.Windows.Forms.CheckBox();
            this.cbTransDefaultImportLED = new System.Windows.Forms.CheckBox();
            this.lblTransDefaultImportACKPort = new System.Windows.Forms.Label();
            this.lblTransDefaultImportLED = new System.Windows.Forms.Label();
            this.label169 = new System.Windows.Forms.Label();
            this.nudTransImportACKPort = new System.Windows.Forms.NumericUpDown();
            this.cbTransImportLED = new System.Windows.Forms.ComboBox();
            this.cbTransLearnACKPortDefault = new System.Windows.Forms.CheckBox();
            this.lblTransLearnACKPortDefault = new System.Windows.Forms.Label();
            this.nudTransLearnACKPort = new System.Windows.Forms.NumericUpDown();
            this.pnlTransLearnACKPort = new System.Windows.Forms.Panel();
            this.label162 = new System.Windows.Forms.Label();
            this.cbTransCommandType = new System.Windows.Forms.ComboBox();
            this.pnlTransLearnHideOptions = new System.Windows.Forms.Panel();
            this.tvTranLearnRemoteCommands = new System.Windows.Forms.TreeView();
            this.cbProtectWebRemote = new System.Windows.Forms.CheckBox();
            this.pnlWebRemotePassword = new System.Windows.Forms.Panel();
            this.txtWebRemotePassword = new System.Windows.Forms.TextBox();
            this.label165 = new System.Windows.Forms.Label();
            this.label166 = new System.Windows.Forms.Label();
            this.btnCancelWebRemotePassword = new System.Windows.Forms.Button();
            this.btnConfirmWebRemotePassword = new System.Windows.Forms.Button();
            this.cbShowWebRemotePassword = new System.Windows.Forms.CheckBox();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtServerDeviceBypassFeedback = new System.Windows.Forms.TextBox();
            this.cbServerDeviceBypass = new System.Windows.Forms.CheckBox();
            this.cbServerDeviceProxy = new System.Windows.Forms.CheckBox();
            this.pnlCloneButton = new System.Windows.Forms.Panel();
            this.btnCancelCloneButton = new System.Windows.Forms.Button();
            this.label170 = new System.Windows.Forms.Label();
            this.rbButtonTypeScript = new System.Windows.Forms.RadioButton();
            this.pnlScriptButton = new System.Windows.Forms.Panel();
            this.btnScriptButtonScriptEdit = new System.Windows.Forms.Button();
            this.txtScriptButtonScript = new System.Windows.Forms.TextBox();
            this.lblScriptType = new System.Windows.Forms.Label();
            this.lblScriptButtonName = new System.Windows.Forms.Label();
            this.btnCancelScriptButtonScript = new System.Windows.Forms.Button();
            this.btnConfirmScriptButtonScript = new System.Windows.Forms.Button();
            this.btnTestSrvDevSettings = new System.Windows.Forms.Button();
            this.btnConfirmReplaceDevice = new System.Windows.Forms.Button();
            this.rbButtonTypeGroup = new System.Windows.Forms.RadioButton();
            this.pnlPropagateButton = new System.Windows.Forms.Panel();
            this.btnCancelPropagate = new System.Windows.Forms.Button();
            this.label56 = new System.Windows.Forms.Label();
            this.btnLayoutHelp = new System.Windows.Forms.Button();
            this.cbToggleGroupEdit = new System.Windows.Forms.CheckBox();
            this.btnTemplateManager = new System.Windows.Forms.Button();
            this.pnlTemplateManager = new System.Windows.Forms.Panel();
            this.btnCloseTemplateManager = new System.Windows.Forms.Button();
            this.lblTemplatesTitle = new System.Windows.Forms.Label();
            this.btnDeleteTemplate = new System.Windows.Forms.Button();
            this.pbTemplateThumb = new System.Windows.Forms.PictureBox();
            this.tabsTemplates = new System.Windows.Forms.TabControl();
            this.tabPageGroupTemplates = new System.Windows.Forms.TabPage();
            this.lstGroupTemplates = new System.Windows.Forms.ListView();
            this.colTemplateName = new System.Windows.Forms.ColumnHeader();
            this.btnCloseTemplateThumb = new System.Windows.Forms.Button();
            this.lblTemplateThumbName = new System.Windows.Forms.Label();
            this.pnlTemplateName = new System.Windows.Forms.Panel();
            this.cbTemplateName = new System.Windows.Forms.ComboBox();
            this.label168 = new System.Windows.Forms.Label();
            this.btnConfirmNameTemplate = new System.Windows.Forms.Button();
            this.label181 = new System.Windows.Forms.Label();
            this.btnConfirmTemplateName = new System.Windows.Forms.Button();
            this.btnCancelTemplateName = new System.Windows.Forms.Button();
            this.txtGCImportDynamicModule = new System.Windows.Forms.TextBox();
            this.cbGCImportDynamicModule = new System.Windows.Forms.CheckBox();
            this.txtGCImportDynamicConnector = new System.Windows.Forms.TextBox();
            this.cbGCImportDynamicConnector = new System.Windows.Forms.CheckBox();
            this.txtGCLearnDynamicConnector = new System.Windows.Forms.TextBox();
            this.cbGCLearnDynamicConnector = new System.Windows.Forms.CheckBox();
            this.txtGCLearnDynamicModule = new System.Windows.Forms.TextBox();
            this.cbGCLearnDynamicModule = new System.Windows.Forms.CheckBox();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.decryptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbDataToDecrypt = new System.Windows.Forms.ToolStripTextBox();
            this.cbWebViewInteractive = new System.Windows.Forms.CheckBox();
            this.nodejsScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtNodeScriptFile = new System.Windows.Forms.ToolStripTextBox();
            this.cbUSBUIRTBroadcast = new System.Windows.Forms.CheckBox();
            this.cbServerDeviceProxyInternal = new System.Windows.Forms.CheckBox();
            this.pnlMacroPauseCount = new System.Windows.Forms.Panel();
            this.nudMacroPauseCount = new System.Windows.Forms.NumericUpDown();
            this.btnConfirmMacroPauseCount = new System.Windows.Forms.Button();
            this.label172 = new System.Windows.Forms.Label();
            this.cbScaleLayout = new System.Windows.Forms.CheckBox();
            this.btnRefreshButtonImages = new System.Windows.Forms.Button();
            this.rbButtonTypeText = new System.Windows.Forms.RadioButton();
            this.rbHttpRequestMethodPut = new System.Windows.Forms.RadioButton();
            this.reloadConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbMacroPauseBlocking = new System.Windows.Forms.CheckBox();
            this.pnlMultiPeerInterface = new System.Windows.Forms.Panel();
            this.rbSrvDevTypeMultiPeer = new System.Windows.Forms.RadioButton();
            this.txtMultiPeerId = new System.Windows.Forms.TextBox();
            this.label191 = new System.Windows.Forms.Label();
            this.rbMultiPeerAdvertiser = new System.Windows.Forms.RadioButton();
            this.rbMultiPeerBrowser = new System.Windows.Forms.RadioButton();
            this.cbSpinnerDisplayGrid = new System.Windows.Forms.CheckBox();
            this.cbSpinnerGridHorzScroll = new System.Windows.Forms.CheckBox();
            this.findButtonMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlFindButton = new System.Windows.Forms.Panel();
            this.txtFindButtonName = new System.Windows.Forms.TextBox();
            this.lstFindButton = new System.Windows.Forms.ListBox();
            this.label193 = new System.Windows.Forms.Label();
            this.btnCancelFindButton = new System.Windows.Forms.Button();
            this.btnConfirmFindButton = new System.Windows.Forms.Button();
            this.label194 = new System.Windows.Forms.Label();
            this.lblFindButtonCount = new System.Windows.Forms.Label();
            this.findButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtRTDeviceSearch = new System.Windows.Forms.RichTextBox();
            this.pnlGroupButton = new System.Windows.Forms.Panel();
            this.btnTMPostScriptEdit = new System.Windows.Forms.Button();
            this.txtTMPostScript = new System.Windows.Forms.TextBox();
            this.label197 = new System.Windows.Forms.Label();
            this.btnTMPreScriptEdit = new System.Windows.Forms.Button();
            this.txtTMPreScript = new System.Windows.Forms.TextBox();
            this.label196 = new System.Windows.Forms.Label();
            this.btnTMScriptEdit = new System.Windows.Forms.Button();
            this.txtTMScript = new System.Windows.Forms.TextBox();
            this.label192 = new System.Windows.Forms.Label();
            this.lblGroupButtonName = new System.Windows.Forms.Label();
            this.btnCancelTMScript = new System.Windows.Forms.Button();
            this.btnConfirmTMScript = new System.Windows.Forms.Button();
            this.btnFindGCCommand = new System.Windows.Forms.Button();
            this.pnlFindGCCommand = new System.Windows.Forms.Panel();
            this.btnCancelFoundGCIRCode = new System.Windows.Forms.Button();
            this.btnUseFoundGCIRCode = new System.Windows.Forms.Button();
            this.lblRetrievingGCIRCommands = new System.Windows.Forms.Label();
            this.lstGCIRDBBrands = new System.Windows.Forms.ListBox();
            this.lblGCIRDBBrands = new System.Windows.Forms.Label();
            this.lstGCIRDBTypes = new System.Windows.Forms.ListBox();
            this.lblGCIRDBTypes = new System.Windows.Forms.Label();
            this.lstGCIRDBModels = new System.Windows.Forms.ListBox();
            this.lblGCIRDBModels = new System.Windows.Forms.Label();
            this.lstGCIRDBFuncs = new System.Windows.Forms.ListBox();
            this.lblGCIRDBFuncs = new System.Windows.Forms.Label();
            this.nudGCIRDBConnector = new System.Windows.Forms.NumericUpDown();
            this.nudGCIRDBModule = new System.Windows.Forms.NumericUpDown();
            this.lblGCIRDBConnector = new System.Windows.Forms.Label();
            this.lblGCIRDBModule = new System.Windows.Forms.Label();
            this.pnlRetrieveGCIRDBCodes = new System.Windows.Forms.Panel();
            this.nudRetrieveGCIRDBConnector = new System.Windows.Forms.NumericUpDown();
            this.nudRetrieveGCIRDBModule = new System.Windows.Forms.NumericUpDown();
            this.lblRetrieveGCIRDBRetrieving = new System.Windows.Forms.Label();
            this.lstRetrieveGCIRDBModels = new System.Windows.Forms.ListBox();
            this.lstRetrieveGCIRDBTypes = new System.Windows.Forms.ListBox();
            this.lstRetrieveGCIRDBBrands = new System.Windows.Forms.ListBox();
            this.lblRetrieveGCIRDBConnector = new System.Windows.Forms.Label();
            this.lblRetrieveGCIRDBModule = new System.Windows.Forms.Label();
            this.lblRetrieveGCIRDBFunctions = new System.Windows.Forms.Label();
            this.lblRetrieveGCIRDBModels = new System.Windows.Forms.Label();
            this.btnRetrieveGCIRDBCancel = new System.Windows.Forms.Button();
            this.lblRetrieveGCIRDBTypes = new System.Windows.Forms.Label();
            this.btnRetrieveGCIRDBRetrieve = new System.Windows.Forms.Button();
            this.lblRetrieveGCIRDBBrands = new System.Windows.Forms.Label();
            this.lstRetrieveGCIRDBFunctions = new System.Windows.Forms.ListView();
            this.cbRetrieveGCIRDBHost = new System.Windows.Forms.ComboBox();
            this.lblRetrieveGCIRDBHost = new System.Windows.Forms.Label();
            this.label205 = new System.Windows.Forms.Label();
            this.importGCButtonsFromDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbRetrieveGCIRDBSelectAll = new System.Windows.Forms.CheckBox();
            this.lblRetrieveGCIRDBProgress = new System.Windows.Forms.Label();
            this.progRetrieveGCIRDBProgress = new System.Windows.Forms.ProgressBar();
            this.btnRetrieveGCIRDBNormalize = new System.Windows.Forms.Button();
            this.pnlRetrieveGCIRDBNormalize = new System.Windows.Forms.Panel();
            this.cbRetrieveGCIRDBNormalizeMinus = new System.Windows.Forms.CheckBox();
            this.cbRetrieveGCIRDBNormalizePlus = new System.Windows.Forms.CheckBox();
            this.cbRetrieveGCIRDBNormalizeFunction = new System.Windows.Forms.CheckBox();
            this.cbRetrieveGCIRDBNormalizeToggle = new System.Windows.Forms.CheckBox();
            this.cbRetrieveGCIRDBNormalizeCursor = new System.Windows.Forms.CheckBox();
            this.cbRetrieveGCIRDBNormalizeDigit = new System.Windows.Forms.CheckBox();
            this.btnRetrieveGCIRDBNormalizeOK = new System.Windows.Forms.Button();
            this.label198 = new System.Windows.Forms.Label();
            this.cbRetrieveGCIRDBNormalizeDown = new System.Windows.Forms.CheckBox();
            this.cbRetrieveGCIRDBNormalizeUp = new System.Windows.Forms.CheckBox();
            this.cbRetrieveGCIRDBDevice = new System.Windows.Forms.ComboBox();
            this.lblRetrieveGCIRDBDevice = new System.Windows.Forms.Label();
            this.cbRetrieveGCIRDBNormalizeMode = new System.Windows.Forms.CheckBox();
            this.pnlRetrieveGCIRDBProgress = new System.Windows.Forms.Panel();
            this.label199 = new System.Windows.Forms.Label();
            this.txtRetrieveGCIRDBDynamicConnector = new System.Windows.Forms.TextBox();
            this.txtRetrieveGCIRDBDynamicModule = new System.Windows.Forms.TextBox();
            this.cbRetrieveGCIRDBDynamicModule = new System.Windows.Forms.CheckBox();
            this.cbRetrieveGCIRDBDynamicConnector = new System.Windows.Forms.CheckBox();
            this.updateConfigurationReplaceAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlSetGCConnector = new System.Windows.Forms.Panel();
            this.label200 = new System.Windows.Forms.Label();
            this.btnCancelReplaceGCConnector = new System.Windows.Forms.Button();
            this.btnConfirmReplaceGCConnector = new System.Windows.Forms.Button();
            this.nudReplaceGCConnector = new System.Windows.Forms.NumericUpDown();
            this.replaceGCConnectorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtReplaceGCConnector = new System.Windows.Forms.TextBox();
            this.rbSetGCConnectorDynamic = new System.Windows.Forms.RadioButton();
            this.rbSetGCConnectorValue = new System.Windows.Forms.RadioButton();
            this.pnlExternalScriptEditorMessage = new System.Windows.Forms.Panel();
            this.lblExternalScriptEditorMessage = new System.Windows.Forms.Label();
            this.cbUseExternalEditor = new System.Windows.Forms.CheckBox();
            this.btnCloseExternalScriptEditorMessage = new System.Windows.Forms.Button();
            this.findUnusedButtonsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.tabPageServerSettings = new System.Windows.Forms.TabPage();
            this.tabPagePrefs = new System.Windows.Forms.TabPage();
            this.tabPageTools = new System.Windows.Forms.TabPage();
            this.pnlFindUnusedButtons = new System.Windows.Forms.Panel();
            this.lblUnusedButtonsProgress = new System.Windows.Forms.Label();
            this.label202 = new System.Windows.Forms.Label();
            this.btnCancelFindUnusedButtons = new System.Windows.Forms.Button();
            this.btnFindUnusedButtons = new System.Windows.Forms.Button();
            this.rbFindUnusedButtonsRecursive = new System.Windows.Forms.RadioButton();
            this.rbFindUnusedButtonsDirect = new System.Windows.Forms.RadioButton();
            this.pnlDefineTextField = new System.Windows.Forms.Panel();
            this.cbProcessKeystrokes = new System.Windows.Forms.CheckBox();
            this.cbSpellCheck = new System.Windows.Forms.CheckBox();
            this.cbKeyboardType = new System.Windows.Forms.ComboBox();
            this.btnEditTextFieldReturnKeyScript = new System.Windows.Forms.Button();
            this.txtReturnKeyScript = new System.Windows.Forms.TextBox();
            this.label208 = new System.Windows.Forms.Label();
            this.btnEditTextFieldKeyScript = new System.Windows.Forms.Button();
            this.txtKeyScript = new System.Windows.Forms.TextBox();
            this.label209 = new System.Windows.Forms.Label();
            this.label206 = new System.Windows.Forms.Label();
            this.lblTextFieldButtonName = new System.Windows.Forms.Label();
            this.btnCancelTextField = new System.Windows.Forms.Button();
            this.btnSaveTextField = new System.Windows.Forms.Button();
            this.cbReturnKeyType = new System.Windows.Forms.ComboBox();
            this.label207 = new System.Windows.Forms.Label();
            this.importIconImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnConfirmImportIcons = new System.Windows.Forms.Button();
            this.btnCancelImportIcons = new System.Windows.Forms.Button();
            this.label215 = new System.Windows.Forms.Label();
            this.label214 = new System.Windows.Forms.Label();
            this.cbImportIconFolders = new System.Windows.Forms.ComboBox();
            this.cbIgnoreDuplicateButtons = new System.Windows.Forms.CheckBox();
            this.pnlImportIcons = new System.Windows.Forms.Panel();
            this.pnlDefineLinkButton = new System.Windows.Forms.Panel();
            this.rbLinkTransitionZoomFromViewCenter = new System.Windows.Forms.RadioButton();
            this.rbLinkTransitionPush = new System.Windows.Forms.RadioButton();
            this.rbLinkTransitionZoomFromButton = new System.Windows.Forms.RadioButton();
            this.rbLinkTransitionOverlay = new System.Windows.Forms.RadioButton();
            this.cbRetainHistoryLinkButton = new System.Windows.Forms.CheckBox();
            this.cbDynamicLinkButton = new System.Windows.Forms.CheckBox();
            this.cbLinkToActivity = new System.Windows.Forms.ComboBox();
            this.label210 = new System.Windows.Forms.Label();
            this.cbLinkButtonTransitionType = new System.Windows.Forms.ComboBox();
            this.btnEditLinkButtonPreScript = new System.Windows.Forms.Button();
            this.txtLinkButtonPreScript = new System.Windows.Forms.TextBox();
            this.label217 = new System.Windows.Forms.Label();
            this.label218 = new System.Windows.Forms.Label();
            this.lblLinkButtonName = new System.Windows.Forms.Label();
            this.btnCancelLinkButtonConfig = new System.Windows.Forms.Button();
            this.btnConfirmLinkButtonConfig = new System.Windows.Forms.Button();
            this.lblDesignerGridSize = new System.Windows.Forms.Label();
            this.nudDesignerGridSize = new System.Windows.Forms.NumericUpDown();
            this.rbGestureMousePadExternal = new System.Windows.Forms.RadioButton();
            this.rbGestureMousePadInternal = new System.Windows.Forms.RadioButton();
            this.btnTestButtonCommand = new System.Windows.Forms.Button();
            this.gbLinkCustomTransition = new System.Windows.Forms.GroupBox();
            this.tbTransitionDuration = new System.Windows.Forms.TrackBar();
            this.lblTransitionDuration = new System.Windows.Forms.Label();
            this.lblTransitionDurationValue = new System.Windows.Forms.Label();
            this.rbEnableCustomTransition = new System.Windows.Forms.RadioButton();
            this.rbPopoverLinkButton = new System.Windows.Forms.RadioButton();
            this.rbBackgroundLinkButton = new System.Windows.Forms.RadioButton();
            this.rbDisableCustomLinkTransitions = new System.Windows.Forms.RadioButton();
            this.cbHttpRequestHTTPS = new System.Windows.Forms.CheckBox();
            this.cbMacroMessage = new System.Windows.Forms.CheckBox();
            this.btnEditButtonHtmlText = new System.Windows.Forms.Button();
            this.lblHttpUrlDisplay = new TouchControl.TCLabel();
            this.rbActivityTypeWatch = new System.Windows.Forms.RadioButton();
            this.cbWatchActivityType = new System.Windows.Forms.ComboBox();
            this.pnlWatchIndex = new System.Windows.Forms.Panel();
            this.nudWatchIndex = new System.Windows.Forms.NumericUpDown();
            this.btnConfirmWatchIndex = new System.Windows.Forms.Button();
            this.btnCancelWatchIndex = new System.Windows.Forms.Button();
            this.label219 = new System.Windows.Forms.Label();
            this.rbRemoveWatchIndex = new System.Windows.Forms.RadioButton();
            this.rbSetWatchIndex = new System.Windows.Forms.RadioButton();
            this.txtVoiceControl = new System.Windows.Forms.TextBox();
            this.lblVoiceControl = new System.Windows.Forms.Label();
            this.lblSelectedGCIRModel = new System.Windows.Forms.Label();
            this.forceUpdateConfigMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtImageWatcher = new System.Windows.Forms.TextBox();
            this.lblImageWatcher = new System.Windows.Forms.Label();
            this.pbImageWatcherInfo = new System.Windows.Forms.PictureBox();
            this.label43 = new System.Windows.Forms.Label();
            this.txtSliderWatcher = new System.Windows.Forms.TextBox();
            this.txtSpinWatcher = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.importButtonsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlImportButtons = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancelImportButtonsDevice = new System.Windows.Forms.Button();
            this.btnConfirmImportButtonsDevice = new System.Windows.Forms.Button();
            this.cbImportButtonsDevices = new System.Windows.Forms.ComboBox();
            this.cbZoomWidth = new System.Windows.Forms.CheckBox();
            this.txtInterfaceHTTPAuthPass = new System.Windows.Forms.TextBox();
            this.txtInterfaceHTTPAuthID = new System.Windows.Forms.TextBox();
            this.lblInterfaceHTTPPass = new System.Windows.Forms.Label();
            this.lblInterfaceHTTPID = new System.Windows.Forms.Label();
            this.cbInterfaceHTTPAuth = new System.Windows.Forms.CheckBox();
            this.btnShowInterfaceHTTPAuthPass = new System.Windows.Forms.Button();
            this.cbConfigSafeArea = new System.Windows.Forms.CheckBox();
            this.lblActivityConfig = new System.Windows.Forms.Label();
            this.pnlShareDevice = new System.Windows.Forms.Panel();
            this.cbShareDeviceScript = new System.Windows.Forms.CheckBox();
            this.cbShareDeviceProperties = new System.Windows.Forms.CheckBox();
            this.btnShareDevice = new System.Windows.Forms.Button();
            this.label49 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.btnCancelShareDevice = new System.Windows.Forms.Button();
            this.lblShareDeviceName = new System.Windows.Forms.Label();
            this.txtShareDeviceDescription = new System.Windows.Forms.TextBox();
            this.lblShareDeviceActivity = new System.Windows.Forms.Label();
            this.shareDeviceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbShareDeviceExternalScript = new System.Windows.Forms.CheckBox();
            this.clbShareDeviceExternalScriptFiles = new System.Windows.Forms.CheckedListBox();
            this.pnlShareActivity = new System.Windows.Forms.Panel();
            this.lblShareActivityActivity = new System.Windows.Forms.Label();
            this.lblShareActivityName = new System.Windows.Forms.Label();
            this.txtShareActivityDescription = new System.Windows.Forms.TextBox();
            this.btnShareActivity = new System.Windows.Forms.Button();
            this.label79 = new System.Windows.Forms.Label();
            this.label156 = new System.Windows.Forms.Label();
            this.btnCancelShareActivity = new System.Windows.Forms.Button();
            this.txtShareActivityPath = new System.Windows.Forms.TextBox();
            this.ShareActivityExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.btnLocationColor = new System.Windows.Forms.Button();
            this.locationColorMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.locationBlackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationWhiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationBlueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationRedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationGreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationYellowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationOrangeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationPurpleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationBrownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationCyanMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationMagentaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationGrayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationLightGrayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationDarkGrayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationClearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationCustomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locationCustomTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.cbShowLocationColor = new System.Windows.Forms.CheckBox();
            this.cbActivityHaptics = new System.Windows.Forms.CheckBox();
            this.cbActivityShadows = new System.Windows.Forms.CheckBox();
            this.cbGestureDoubleTap = new System.Windows.Forms.CheckBox();
            this.lblGestureDoubleTapAction = new System.Windows.Forms.Label();
            this.btnGestureDoubleTapAction = new System.Windows.Forms.Button();
            this.lblGestureDoubleTapActionType = new System.Windows.Forms.Label();
            this.cbGestureDoubleTap2Stage = new System.Windows.Forms.CheckBox();
            this.cbGestureHoldRight = new System.Windows.Forms.CheckBox();
            this.cbGestureHoldLeft = new System.Windows.Forms.CheckBox();
            this.cbGestureHoldDown = new System.Windows.Forms.CheckBox();
            this.cbGestureHoldUp = new System.Windows.Forms.CheckBox();
            this.label78 = new System.Windows.Forms.Label();
            this.txtIFTTTKey = new System.Windows.Forms.TextBox();
            this.cbEnableIFTTT = new System.Windows.Forms.CheckBox();
            this.cbHttpRequestIFTTT = new System.Windows.Forms.CheckBox();
            this.pnlHttpRequestIFTTT = new System.Windows.Forms.Panel();
            this.lblIftttValue1 = new System.Windows.Forms.Label();
            this.label185 = new System.Windows.Forms.Label();
            this.txtIftttTrigger = new System.Windows.Forms.TextBox();
            this.txtIftttValue3 = new System.Windows.Forms.TextBox();
            this.txtIftttValue2 = new System.Windows.Forms.TextBox();
            this.txtIftttValue1 = new System.Windows.Forms.TextBox();
            this.lblIftttValue3 = new System.Windows.Forms.Label();
            this.lblIftttValue2 = new System.Windows.Forms.Label();
            this.rbIftttJSON = new System.Windows.Forms.RadioButton();
            this.rbIftttValues = new System.Windows.Forms.RadioButton();
            this.label184 = new System.Windows.Forms.Label();
            this.txtIftttJSON = new System.Windows.Forms.TextBox();
            this.pnlAddDevice.SuspendLayout();
            this.pnlAddButton.SuspendLayout();
            this.pnlLearnCode.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlNewConfig.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.deviceContextMenu.SuspendLayout();
            this.buttonContextMenu.SuspendLayout();
            this.macroButtonContextMenu.SuspendLayout();
            this.pnlSettings.SuspendLayout();
            this.deviceLayout.SuspendLayout();
            this.pnlButtonImageContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.trayContextMenuStrip1.SuspendLayout();
            this.pnlNewLocation.SuspendLayout();
            this.pnlNavBar.SuspendLayout();
            this.pnlDuplicateActivity.SuspendLayout();
            this.pnlRenameLocation.SuspendLayout();
            this.pnlRenameActivity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLearnRepeatFactor)).BeginInit();
            this.pnlButtonCommand.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.pnlAHKScript.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAHKButtonInfo)).BeginInit();
            this.pnlAHKRecordHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbButtonRotation)).BeginInit();
            this.pnlRotateButtons.SuspendLayout();
            this.pnlETCommand.SuspendLayout();
            this.pnlArrangeActivities.SuspendLayout();
            this.pnlArrangeByLocation.SuspendLayout();
            this.pnlArrangeByActivity.SuspendLayout();
            this.pnlExportActivities.SuspendLayout();
            this.pnlImportActivities.SuspendLayout();
            this.pnlDefineGesturePad.SuspendLayout();
            this.pnlSelectGestureAction.SuspendLayout();
            this.pnlActivityConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPRepeatInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGCButtonInfo)).BeginInit();
            this.pnlGCCommand.SuspendLayout();
            this.pnlSelectGCImportButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudImportGCConnector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudImportGCModule)).BeginInit();
            this.pnlLearnGCCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGCLearnRepeat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGCLearnConnector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGCLearnModule)).BeginInit();
            this.pnlRenameImportButtonPack.SuspendLayout();
            this.pnlRenameImportBackground.SuspendLayout();
            this.pnlAddIPServerDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSrvDevPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSrvDev3GPort)).BeginInit();
            this.pnlIPServersAndDevices.SuspendLayout();
            this.lstIPSrvDevContextMenu.SuspendLayout();
            this.pnlHttpRequest.SuspendLayout();
            this.pnlGCSerialCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWebViewRefreshInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGCRelayState)).BeginInit();
            this.panel2.SuspendLayout();
            this.gbButtonSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udButtonRepeatInterval)).BeginInit();
            this.pnlRenameDevice.SuspendLayout();
            this.pnlCompositeButtons.SuspendLayout();
            this.pnlPrimaryButtons.SuspendLayout();
            this.pnlAuxButtons.SuspendLayout();
            this.grpAfterExecuteButton.SuspendLayout();
            this.pnlDefineSpinner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpinnerN09Sections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpinnerMMInc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpinnerMMMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpinnerMMMin)).BeginInit();
            this.grpMMType.SuspendLayout();
            this.pnlDefineSlider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSliderInc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSliderMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSliderMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSliderInit)).BeginInit();
            this.pnlUploadDevices.SuspendLayout();
            this.pnlExportDeviceInfo.SuspendLayout();
            this.pnlDuplicateButton.SuspendLayout();
            this.tblQuickEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGCLearnSeparation)).BeginInit();
            this.pnlSetButtonSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSetButtonHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSetButtonWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSetButtonLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSetButtonTop)).BeginInit();
            this.pnlDuplicateLocation.SuspendLayout();
            this.pnlSetDefaultDevice.SuspendLayout();
            this.pnlZeroConfServerName.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPRotateLeftTolerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPRotateRightTolerance)).BeginInit();
            this.pnlIRMacroScript.SuspendLayout();
            this.pnlFBClientServer.SuspendLayout();
            this.pnlDefineButtonProperties.SuspendLayout();
            this.pnlAddNewPropertyName.SuspendLayout();
            this.pnlSetButtonProperties.SuspendLayout();
            this.pnlDefineCustomScript.SuspendLayout();
            this.tabsCustomScript.SuspendLayout();
            this.scriptUrlsTabPage.SuspendLayout();
            this.scriptSourceTabPage.SuspendLayout();
            this.pnlAddNewCustomScriptUrl.SuspendLayout();
            this.pnlAddNewCustomScriptSource.SuspendLayout();
            this.internalScriptTabPage.SuspendLayout();
            this.pnlSpinnerScript.SuspendLayout();
            this.pnlSliderScript.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudServerDeviceHeartbeatInterval)).BeginInit();
            this.scriptFilesTabPage.SuspendLayout();
            this.pnlAddNewCustomScriptFile.SuspendLayout();
            this.scriptFilesContextMenuStrip.SuspendLayout();
            this.gbButtonText.SuspendLayout();
            this.pnlMigrateButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTransButtonInfo)).BeginInit();
            this.pnlTransCommand.SuspendLayout();
            this.pnlImportTransCommand.SuspendLayout();
            this.pnlLearnTransCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransLearnPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransLearnRepeat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransLearnMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransLearnedFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransImportACKPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransLearnACKPort)).BeginInit();
            this.pnlTransLearnACKPort.SuspendLayout();
            this.pnlTransLearnHideOptions.SuspendLayout();
            this.pnlWebRemotePassword.SuspendLayout();
            this.pnlCloneButton.SuspendLayout();
            this.pnlScriptButton.SuspendLayout();
            this.pnlPropagateButton.SuspendLayout();
            this.pnlTemplateManager.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTemplateThumb)).BeginInit();
            this.tabsTemplates.SuspendLayout();
            this.tabPageGroupTemplates.SuspendLayout();
            this.pnlTemplateName.SuspendLayout();
            this.pnlMacroPauseCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMacroPauseCount)).BeginInit();
            this.pnlMultiPeerInterface.SuspendLayout();
            this.pnlFindButton.SuspendLayout();
            this.pnlGroupButton.SuspendLayout();
            this.pnlFindGCCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGCIRDBConnector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGCIRDBModule)).BeginInit();
            this.pnlRetrieveGCIRDBCodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRetrieveGCIRDBConnector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRetrieveGCIRDBModule)).BeginInit();
            this.pnlRetrieveGCIRDBNormalize.SuspendLayout();
            this.pnlRetrieveGCIRDBProgress.SuspendLayout();
            this.pnlSetGCConnector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReplaceGCConnector)).BeginInit();
            this.pnlExternalScriptEditorMessage.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.tabPageServerSettings.SuspendLayout();
            this.tabPagePrefs.SuspendLayout();
            this.tabPageTools.SuspendLayout();
            this.pnlFindUnusedButtons.SuspendLayout();
            this.pnlDefineTextField.SuspendLayout();
            this.pnlImportIcons.SuspendLayout();
            this.pnlDefineLinkButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDesignerGridSize)).BeginInit();
            this.gbLinkCustomTransition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTransitionDuration)).BeginInit();
            this.pnlWatchIndex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWatchIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImageWatcherInfo)).BeginInit();
            this.pnlImportButtons.SuspendLayout();
            this.pnlShareDevice.SuspendLayout();
            this.pnlShareActivity.SuspendLayout();
            this.locationColorMenuStrip.SuspendLayout();
            this.pnlHttpRequestIFTTT.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddDevice
            // 
            this.btnAddDevice.Location = new System.Drawing.Point(8, 320);
            this.btnAddDevice.Name = "btnAddDevice";
            this.btnAddDevice.Size = new System.Drawing.Size(110, 23);
            this.btnAddDevice.TabIndex = 15;
            this.btnAddDevice.Text = "Add Device";
            this.btnAddDevice.UseVisualStyleBackColor = true;
            this.btnAddDevice.Click += new System.EventHandler(this.btnAddDevice_Click);
            // 
            // lstDevices
            // 
            this.lstDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Device});
            this.lstDevices.FullRowSelect = true;
            this.lstDevices.HideSelection = false;
            this.lstDevices.Location = new System.Drawing.Point(295, 135);
            this.lstDevices.MultiSelect = false;
            this.lstDevices.Name = "lstDevices";
            this.lstDevices.OwnerDraw = true;
            this.lstDevices.Size = new System.Drawing.Size(235, 160);
            this.lstDevices.TabIndex = 12;
            this.lstDevices.View = System.Windows.Forms.View.Details;
            this.lstDevices.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstDevices_ItemSelectionChanged);
            this.lstDevices.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstDevices_ColumnClick);
            this.lstDevices.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lstViewDevices_DrawItem);
            this.lstDevices.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstView_DrawColumnHeader);
            // 
            // lstButtons
            // 
            this.lstButtons.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Button,
            this.Type,
            this.Data});
            this.lstButtons.FullRowSelect = true;
            this.lstButtons.HideSelection = false;
            this.lstButtons.Location = new System.Drawing.Point(8, 349);
            this.lstButtons.MultiSelect = false;
            this.lstButtons.Name = "lstButtons";
            this.lstButtons.OwnerDraw = true;
            this.lstButtons.Size = new System.Drawing.Size(522, 150);
            this.lstButtons.TabIndex = 17;
            this.lstButtons.View = System.Windows.Forms.View.Details;
            this.lstButtons.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstButtons_ItemSelectionChanged);
            this.lstButtons.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstButtons_MouseClick);
            this.lstButtons.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstButtons_MouseDoubleClick);
            this.lstButtons.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstView_DrawSubItem);
            this.lstButtons.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstButtons_MouseDown);
            this.lstButtons.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstButtons_MouseUp);
            this.lstButtons.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstButtons_KeyDown);
            this.lstButtons.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstButtons_ColumnClick);
            this.lstButtons.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lstButtons_ItemDrag);
            this.lstButtons.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstView_DrawColumnHeader);
            // 
            // Button
            // 
            this.Button.Text = "Button";
            this.Button.Width = 394;
            // 
            // Type
            // 
            this.Type.Text = "Type";
            this.Type.Width = 80;
            // 
            // btnAddButton
            // 
            this.btnAddButton.Enabled = false;
            this.btnAddButton.Location = new System.Drawing.Point(8, 505);
            this.btnAddButton.Name = "btnAddButton";
            this.btnAddButton.Size = new System.Drawing.Size(100, 23);
            this.btnAddButton.TabIndex = 18;
            this.btnAddButton.Text = "Add Button";
            this.btnAddButton.UseVisualStyleBackColor = true;
            this.btnAddButton.Click += new System.EventHandler(this.btnAddButton_Click);
            // 
            // pnlAddDevice
            // 
            this.pnlAddDevice.Controls.Add(this.lblNewDevice);
            this.pnlAddDevice.Controls.Add(this.label1);
            this.pnlAddDevice.Controls.Add(this.txtAddDeviceName);
            this.pnlAddDevice.Controls.Add(this.btnConfirmAddDevice);
            this.pnlAddDevice.Controls.Add(this.btnCancelAddDevice);
            this.pnlAddDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAddDevice.Location = new System.Drawing.Point(98, 64);
            this.pnlAddDevice.Name = "pnlAddDevice";
            this.pnlAddDevice.Size = new System.Drawing.Size(352, 84);
            this.pnlAddDevice.TabIndex = 18;
            this.pnlAddDevice.Visible = false;
            // 
            // txtAddDeviceName
            // 
            this.txtAddDeviceName.Location = new System.Drawing.Point(94, 27);
            this.txtAddDeviceName.Name = "txtAddDeviceName";
            this.txtAddDeviceName.Size = new System.Drawing.Size(250, 20);
            this.txtAddDeviceName.TabIndex = 2;
            this.txtAddDeviceName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddDeviceName_KeyDown);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Device name:";
            // 
            // btnConfirmAddDevice
            // 
            this.btnConfirmAddDevice.Location = new System.Drawing.Point(8, 53);
            this.btnConfirmAddDevice.Name = "btnConfirmAddDevice";
            this.btnConfirmAddDevice.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmAddDevice.TabIndex = 3;
            this.btnConfirmAddDevice.Text = "OK";
            this.btnConfirmAddDevice.UseVisualStyleBackColor = true;
            this.btnConfirmAddDevice.Click += new System.EventHandler(this.btnConfirmAddDevice_Click);
            // 
            // btnCancelAddDevice
            // 
            this.btnCancelAddDevice.Location = new System.Drawing.Point(89, 53);
            this.btnCancelAddDevice.Name = "btnCancelAddDevice";
            this.btnCancelAddDevice.Size = new System.Drawing.Size(75, 23);
            this.btnCancelAddDevice.TabIndex = 4;
            this.btnCancelAddDevice.Text = "Cancel";
            this.btnCancelAddDevice.UseVisualStyleBackColor = true;
            this.btnCancelAddDevice.Click += new System.EventHandler(this.btnCancelAddDevice_Click);
            // 
            // pnlAddButton
            // 
            this.pnlAddButton.Controls.Add(this.txtButtonHtmlText);
            this.pnlAddButton.Controls.Add(this.lblNewButon);
            this.pnlAddButton.Controls.Add(this.txtAddButtonName);
            this.pnlAddButton.Controls.Add(this.lblUirtSuccess);
            this.pnlAddButton.Controls.Add(this.lblOldButtonName);
            this.pnlAddButton.Controls.Add(this.label17);
            this.pnlAddButton.Controls.Add(this.pnlPrimaryButtons);
            this.pnlAddButton.Controls.Add(this.gbButtonText);
            this.pnlAddButton.Controls.Add(this.label23);
            this.pnlAddButton.Controls.Add(this.txtLabelText);
            this.pnlAddButton.Controls.Add(this.cbLabelMarquee);
            this.pnlAddButton.Controls.Add(this.lblVoiceControl);
            this.pnlAddButton.Controls.Add(this.txtVoiceControl);
            this.pnlAddButton.Controls.Add(this.lblImageWatcher);
            this.pnlAddButton.Controls.Add(this.txtImageWatcher);
            this.pnlAddButton.Controls.Add(this.pbImageWatcherInfo);
            this.pnlAddButton.Controls.Add(this.gbButtonSettings);
            this.pnlAddButton.Controls.Add(this.cbWebViewAutoRefresh);
            this.pnlAddButton.Controls.Add(this.nudWebViewRefreshInterval);
            this.pnlAddButton.Controls.Add(this.label76);
            this.pnlAddButton.Controls.Add(this.cbWebViewTapRefresh);
            this.pnlAddButton.Controls.Add(this.cbWebViewInteractive);
            this.pnlAddButton.Controls.Add(this.cbWebViewZoom);
            this.pnlAddButton.Controls.Add(this.grpAfterExecuteButton);
            this.pnlAddButton.Controls.Add(this.btnConfirmAddButton);
            this.pnlAddButton.Controls.Add(this.btnCancelAddButton);
            this.pnlAddButton.Location = new System.Drawing.Point(0, 24);
            this.pnlAddButton.Name = "pnlAddButton";
            this.pnlAddButton.Size = new System.Drawing.Size(548, 554);
            this.pnlAddButton.TabIndex = 63;
            this.pnlAddButton.Visible = false;
            // 
            // btnCancelAddButton
            // 
            this.btnCancelAddButton.Location = new System.Drawing.Point(89, 439);
            this.btnCancelAddButton.Name = "btnCancelAddButton";
            this.btnCancelAddButton.Size = new System.Drawing.Size(75, 23);
            this.btnCancelAddButton.TabIndex = 24;
            this.btnCancelAddButton.Text = "Cancel";
            this.btnCancelAddButton.UseVisualStyleBackColor = true;
            this.btnCancelAddButton.Click += new System.EventHandler(this.btnCancelAddButton_Click);
            // 
            // btnConfirmAddButton
            // 
            this.btnConfirmAddButton.Location = new System.Drawing.Point(8, 439);
            this.btnConfirmAddButton.Name = "btnConfirmAddButton";
            this.btnConfirmAddButton.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmAddButton.TabIndex = 23;
            this.btnConfirmAddButton.Text = "Add";
            this.btnConfirmAddButton.UseVisualStyleBackColor = true;
            this.btnConfirmAddButton.Click += new System.EventHandler(this.btnConfirmAddButton_Click);
            // 
            // txtAddButtonName
            // 
            this.txtAddButtonName.Location = new System.Drawing.Point(89, 8);
            this.txtAddButtonName.Name = "txtAddButtonName";
            this.txtAddButtonName.Size = new System.Drawing.Size(300, 20);
            this.txtAddButtonName.TabIndex = 1;
            this.txtAddButtonName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddButtonName_KeyDown);
            // 
            // Data
            // 
            this.Data.Text = "Data";
            this.Data.Width = 44;
            // 
            // btnRemoveDevice
            // 
            this.btnRemoveDevice.Location = new System.Drawing.Point(124, 320);
            this.btnRemoveDevice.Name = "btnRemoveDevice";
            this.btnRemoveDevice.Size = new System.Drawing.Size(110, 23);
            this.btnRemoveDevice.TabIndex = 16;
            this.btnRemoveDevice.Text = "Remove Device";
            this.btnRemoveDevice.UseVisualStyleBackColor = true;
            this.btnRemoveDevice.Click += new System.EventHandler(this.btnRemoveDevice_Click);
            // 
            // btnRemoveButton
            // 
            this.btnRemoveButton.Enabled = false;
            this.btnRemoveButton.Location = new System.Drawing.Point(114, 505);
            this.btnRemoveButton.Name = "btnRemoveButton";
            this.btnRemoveButton.Size = new System.Drawing.Size(100, 23);
            this.btnRemoveButton.TabIndex = 19;
            this.btnRemoveButton.Text = "Remove Button";
            this.btnRemoveButton.UseVisualStyleBackColor = true;
            this.btnRemoveButton.Click += new System.EventHandler(this.btnRemoveButton_Click);
            // 
            // pnlLearnCode
            // 
            this.pnlLearnCode.Controls.Add(this.pnlMacroPauseCount);
            this.pnlLearnCode.Controls.Add(this.pnlIRMacroScript);
            this.pnlLearnCode.Controls.Add(this.lblLearnButton);
            this.pnlLearnCode.Controls.Add(this.rbIRCodeType);
            this.pnlLearnCode.Controls.Add(this.rbIRButtonMacroType);
            this.pnlLearnCode.Controls.Add(this.rbIRButtonPressRelease);
            this.pnlLearnCode.Controls.Add(this.txtLearnedCode);
            this.pnlLearnCode.Controls.Add(this.btnStartLearning);
            this.pnlLearnCode.Controls.Add(this.btnStopLearning);
            this.pnlLearnCode.Controls.Add(this.lblIRTransmitRepeat);
            this.pnlLearnCode.Controls.Add(this.nudLearnRepeatFactor);
            this.pnlLearnCode.Controls.Add(this.lstAvailableMacroDevices);
            this.pnlLearnCode.Controls.Add(this.lstAvailableMacroButtons);
            this.pnlLearnCode.Controls.Add(this.lblMacroHelp);
            this.pnlLearnCode.Controls.Add(this.btnMoveMacroButtonTo);
            this.pnlLearnCode.Controls.Add(this.btnMoveMacroButtonFrom);
            this.pnlLearnCode.Controls.Add(this.btnAddMacroBigPause);
            this.pnlLearnCode.Controls.Add(this.btnAddMacroMicroPause);
            this.pnlLearnCode.Controls.Add(this.btnArrangeMacroUp);
            this.pnlLearnCode.Controls.Add(this.btnArrangeMacroDown);
            this.pnlLearnCode.Controls.Add(this.cbMacroMessage);
            this.pnlLearnCode.Controls.Add(this.btnMovePressButtonTo);
            this.pnlLearnCode.Controls.Add(this.btnMovePressButtonFrom);
            this.pnlLearnCode.Controls.Add(this.btnMoveReleaseButtonTo);
            this.pnlLearnCode.Controls.Add(this.btnMoveReleaseButtonFrom);
            this.pnlLearnCode.Controls.Add(this.lstIncludedMacroButtons);
            this.pnlLearnCode.Controls.Add(this.lstIncludedPressButton);
            this.pnlLearnCode.Controls.Add(this.lstIncludedReleaseButton);
            this.pnlLearnCode.Controls.Add(this.lblPressReleaseTestHelp);
            this.pnlLearnCode.Controls.Add(this.btnTestCode);
            this.pnlLearnCode.Controls.Add(this.btnLearnDone);
            this.pnlLearnCode.Controls.Add(this.btnCancelLearning);
            this.pnlLearnCode.Controls.Add(this.btnMacroShowHideScript);
            this.pnlLearnCode.Location = new System.Drawing.Point(0, 24);
            this.pnlLearnCode.Name = "pnlLearnCode";
            this.pnlLearnCode.Size = new System.Drawing.Size(548, 554);
            this.pnlLearnCode.TabIndex = 64;
            this.pnlLearnCode.Visible = false;
            // 
            // btnLearnDone
            // 
            this.btnLearnDone.Location = new System.Drawing.Point(89, 480);
            this.btnLearnDone.Name = "btnLearnDone";
            this.btnLearnDone.Size = new System.Drawing.Size(75, 23);
            this.btnLearnDone.TabIndex = 29;
            this.btnLearnDone.Text = "Done";
            this.btnLearnDone.UseVisualStyleBackColor = true;
            this.btnLearnDone.Click += new System.EventHandler(this.btnLearnDone_Click);
            // 
            // lblLearnButton
            // 
            this.lblLearnButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLearnButton.Location = new System.Drawing.Point(8, 8);
            this.lblLearnButton.Name = "lblLearnButton";
            this.lblLearnButton.Size = new System.Drawing.Size(530, 13);
            this.lblLearnButton.TabIndex = 0;
            this.lblLearnButton.Text = "";
            // 
            // txtLearnedCode
            // 
            this.txtLearnedCode.Location = new System.Drawing.Point(8, 50);
            this.txtLearnedCode.Multiline = true;
            this.txtLearnedCode.Name = "txtLearnedCode";
            this.txtLearnedCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLearnedCode.Size = new System.Drawing.Size(530, 60);
            this.txtLearnedCode.TabIndex = 4;
            // 
            // btnStartLearning
            // 
            this.btnStartLearning.Location = new System.Drawing.Point(8, 116);
            this.btnStartLearning.Name = "btnStartLearning";
            this.btnStartLearning.Size = new System.Drawing.Size(75, 23);
            this.btnStartLearning.TabIndex = 5;
            this.btnStartLearning.Text = "Learn";
            this.btnStartLearning.UseVisualStyleBackColor = true;
            this.btnStartLearning.Click += new System.EventHandler(this.btnStartLearning_Click);
            // 
            // btnCancelLearning
            // 
            this.btnCancelLearning.Location = new System.Drawing.Point(170, 480);
            this.btnCancelLearning.Name = "btnCancelLearning";
            this.btnCancelLearning.Size = new System.Drawing.Size(75, 23);
            this.btnCancelLearning.TabIndex = 30;
            this.btnCancelLearning.Text = "Cancel";
            this.btnCancelLearning.UseVisualStyleBackColor = true;
            this.btnCancelLearning.Click += new System.EventHandler(this.btnCancelLearning_Click);
            // 
            // btnStopLearning
            // 
            this.btnStopLearning.Location = new System.Drawing.Point(8, 116);
            this.btnStopLearning.Name = "btnStopLearning";
            this.btnStopLearning.Size = new System.Drawing.Size(75, 23);
            this.btnStopLearning.TabIndex = 6;
            this.btnStopLearning.Text = "Stop";
            this.btnStopLearning.UseVisualStyleBackColor = true;
            this.btnStopLearning.Visible = false;
            this.btnStopLearning.Click += new System.EventHandler(this.btnStopLearning_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.shareToolStripMenuItem,
            this.troubleshootingToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))),((int)(((byte)(35)))),((int)(((byte)(30)))));
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newConfigurationToolStripMenuItem,
            this.newLocationToolStripMenuItem,
            this.toolStripSeparator2,
            this.importConfigurationToolStripMenuItem,
            this.exportConfigurationToolStripMenuItem,
            this.toolStripSeparator3,
            this.startServerToolStripMenuItem,
            this.stopServerToolStripMenuItem,
            this.serverToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.MouseEnter += new System.EventHandler(this.toolStripMenuItem_MouseEnter);
            this.fileToolStripMenuItem.MouseLeave += new System.EventHandler(this.toolStripMenuItem_MouseLeave);
            this.fileToolStripMenuItem.DropDownClosed += new System.EventHandler(this.toolStripMenuItem_DropDownClosed);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem,
            this.toolStripSeparator4,
            this.locationToolStripMenuItem,
            this.activityToolStripMenuItem,
            this.findButtonToolStripMenuItem,
            this.migrateButtonsToolStripMenuItem,
            this.migrateActivityButtonsToolStripMenuItem,
            this.toolStripSeparator5,
            this.importButtonsToolStripMenuItem,
            this.importIconImagesToolStripMenuItem,
            this.importPCFFileToolStripMenuItem,
            this.importGCButtonsFromDatabaseToolStripMenuItem,
            this.toolStripSeparator7,
            this.addBackgroundToolStripMenuItem,
            this.generateTouchFLowImagesToolStripMenuItem,
            this.forIPhoneiPodToolStripMenuItem,
            this.forIPadToolStripMenuItem,
            this.resetBackgroundsToolStripMenuItem,
            this.toolStripSeparator10,
            this.reloadConfigurationToolStripMenuItem,
            this.forceUpdateConfigMenuItem,
            this.remoteToolStripMenuItem,
            this.nodejsScriptToolStripMenuItem,
            this.updateConfigurationReplaceAllToolStripMenuItem});
            this.editToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "&Tools";
            this.editToolStripMenuItem.DropDownOpening += new System.EventHandler(this.editToolStripMenuItem_Opening);
            this.editToolStripMenuItem.MouseEnter += new System.EventHandler(this.toolStripMenuItem_MouseEnter);
            this.editToolStripMenuItem.MouseLeave += new System.EventHandler(this.toolStripMenuItem_MouseLeave);
            this.editToolStripMenuItem.DropDownClosed += new System.EventHandler(this.toolStripMenuItem_DropDownClosed);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Text = "&Settings...";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // exportConfigurationToolStripMenuItem
            // 
            this.exportConfigurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.entireConfigurationToolStripMenuItem,
            this.currentActivityToolStripMenuItem,
            this.selectedActivitiesToolStripMenuItem});
            this.exportConfigurationToolStripMenuItem.Name = "exportConfigurationToolStripMenuItem";
            this.exportConfigurationToolStripMenuItem.Text = "&Export";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onnlineHelpToolStripMenuItem,
            this.checkForNewVersionToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.toolStripSeparator9,
            this.decryptToolStripMenuItem});
            this.helpToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpToolStripMenuItem.MouseEnter += new System.EventHandler(this.toolStripMenuItem_MouseEnter);
            this.helpToolStripMenuItem.MouseLeave += new System.EventHandler(this.toolStripMenuItem_MouseLeave);
            this.helpToolStripMenuItem.DropDownClosed += new System.EventHandler(this.toolStripMenuItem_DropDownClosed);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // newConfigurationToolStripMenuItem
            // 
            this.newConfigurationToolStripMenuItem.Name = "newConfigurationToolStripMenuItem";
            this.newConfigurationToolStripMenuItem.Text = "New &Activity...";
            this.newConfigurationToolStripMenuItem.Click += new System.EventHandler(this.newConfigurationToolStripMenuItem_Click);
            // 
            // duplicateActivityToolStripMenuItem
            // 
            this.duplicateActivityToolStripMenuItem.Name = "duplicateActivityToolStripMenuItem";
            this.duplicateActivityToolStripMenuItem.Text = "&Duplicate...";
            this.duplicateActivityToolStripMenuItem.Click += new System.EventHandler(this.duplicateActivityToolStripMenuItem_Click);
            // 
            // pnlNewConfig
            // 
            this.pnlNewConfig.Controls.Add(this.lblNewConfigName);
            this.pnlNewConfig.Controls.Add(this.label3);
            this.pnlNewConfig.Controls.Add(this.txtNewActivityName);
            this.pnlNewConfig.Controls.Add(this.btnConfirmNewConfig);
            this.pnlNewConfig.Controls.Add(this.btnCancelNewConfig);
            this.pnlNewConfig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlNewConfig.Location = new System.Drawing.Point(98, 64);
            this.pnlNewConfig.Name = "pnlNewConfig";
            this.pnlNewConfig.Size = new System.Drawing.Size(352, 84);
            this.pnlNewConfig.TabIndex = 19;
            this.pnlNewConfig.Visible = false;
            // 
            // txtNewActivityName
            // 
            this.txtNewActivityName.Location = new System.Drawing.Point(94, 27);
            this.txtNewActivityName.Name = "txtNewActivityName";
            this.txtNewActivityName.Size = new System.Drawing.Size(250, 20);
            this.txtNewActivityName.TabIndex = 2;
            this.txtNewActivityName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNewConfigName_KeyDown);
            // 
            // lblNewConfigName
            // 
            this.lblNewConfigName.AutoSize = true;
            this.lblNewConfigName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewConfigName.Location = new System.Drawing.Point(8, 8);
            this.lblNewConfigName.Name = "lblNewConfigName";
            this.lblNewConfigName.Size = new System.Drawing.Size(92, 13);
            this.lblNewConfigName.TabIndex = 0;
            this.lblNewConfigName.Text = "New activity";
            // 
            // btnCancelNewConfig
            // 
            this.btnCancelNewConfig.Location = new System.Drawing.Point(89, 53);
            this.btnCancelNewConfig.Name = "btnCancelNewConfig";
            this.btnCancelNewConfig.Size = new System.Drawing.Size(75, 23);
            this.btnCancelNewConfig.TabIndex = 4;
            this.btnCancelNewConfig.Text = "Cancel";
            this.btnCancelNewConfig.UseVisualStyleBackColor = true;
            this.btnCancelNewConfig.Click += new System.EventHandler(this.btnCancelNewConfig_Click);
            // 
            // btnConfirmNewConfig
            // 
            this.btnConfirmNewConfig.Location = new System.Drawing.Point(8, 53);
            this.btnConfirmNewConfig.Name = "btnConfirmNewConfig";
            this.btnConfirmNewConfig.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmNewConfig.TabIndex = 3;
            this.btnConfirmNewConfig.Text = "OK";
            this.btnConfirmNewConfig.UseVisualStyleBackColor = true;
            this.btnConfirmNewConfig.Click += new System.EventHandler(this.btnConfirmNewConfig_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Activity name:";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.label13);
            this.pnlMain.Controls.Add(this.cbCurrentLocation);
            this.pnlMain.Controls.Add(this.btnLocationColor);
            this.pnlMain.Controls.Add(this.label15);
            this.pnlMain.Controls.Add(this.cbCurrentActivity);
            this.pnlMain.Controls.Add(this.cbConfigActive);
            this.pnlMain.Controls.Add(this.txtRTDeviceSearch);
            this.pnlMain.Controls.Add(this.lblActivityConfig);
            this.pnlMain.Controls.Add(this.pnlActivityConfig);
            this.pnlMain.Controls.Add(this.lstAllDevices);
            this.pnlMain.Controls.Add(this.btnMoveDeviceTo);
            this.pnlMain.Controls.Add(this.btnMoveDeviceFrom);
            this.pnlMain.Controls.Add(this.lstDevices);
            this.pnlMain.Controls.Add(this.lblDefaultDevice);
            this.pnlMain.Controls.Add(this.lblDefaultDevice2);
            this.pnlMain.Controls.Add(this.btnAddDevice);
            this.pnlMain.Controls.Add(this.btnRemoveDevice);
            this.pnlMain.Controls.Add(this.lstButtons);
            this.pnlMain.Controls.Add(this.btnAddButton);
            this.pnlMain.Controls.Add(this.btnRemoveButton);
            this.pnlMain.Controls.Add(this.btnDefineCommand);
            this.pnlMain.Controls.Add(this.btnQuickEdit);
            this.pnlMain.Controls.Add(this.btnDesignLayout);
            this.pnlMain.Location = new System.Drawing.Point(0, 24);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(548, 554);
            this.pnlMain.TabIndex = 15;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Calibri", 11F);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // Device
            // 
            this.Device.Text = "Activity Devices";
            this.Device.Width = 231;
            // 
            // deviceContextMenu
            // 
            this.deviceContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameDeviceToolStripMenuItem,
            this.copyDeviceToolStripMenuItem,
            this.setDefaultDeviceToolStripMenuItem,
            this.replaceHostToolStripMenuItem,
            this.replaceGCConnectorToolStripMenuItem,
            this.shareDeviceMenuItem});
            this.deviceContextMenu.Name = "deviceContextMenu";
            // 
            // replaceHostToolStripMenuItem
            // 
            this.replaceHostToolStripMenuItem.Name = "replaceHostToolStripMenuItem";
            this.replaceHostToolStripMenuItem.Text = "Replace &Host...";
            this.replaceHostToolStripMenuItem.Click += new System.EventHandler(this.replaceHostToolStripMenuItem_Click);
            // 
            // buttonContextMenu
            // 
            this.buttonContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editButtonToolStripMenuItem,
            this.duplicateButtonToolStripMenuItem,
            this.globalButtonPropertiesToolStripMenuItem,
            this.lstButtonsToolStripSeparator1,
            this.addAllToolStripMenuItem,
            this.toolStripCascadeSeparator,
            this.cascadeButtonsToolStripMenuItem});
            this.buttonContextMenu.Name = "buttonContextMenu";
            // 
            // macroButtonContextMenu
            // 
            this.macroButtonContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editMacroButtonToolStripMenuItem});
            this.macroButtonContextMenu.Name = "macroButtonContextMenu";
            // 
            // btnTestCode
            // 
            this.btnTestCode.Location = new System.Drawing.Point(8, 480);
            this.btnTestCode.Name = "btnTestCode";
            this.btnTestCode.Size = new System.Drawing.Size(75, 23);
            this.btnTestCode.TabIndex = 28;
            this.btnTestCode.Text = "Test";
            this.btnTestCode.UseVisualStyleBackColor = true;
            this.btnTestCode.Click += new System.EventHandler(this.btnTestCode_Click);
            // 
            // cbConfigActive
            // 
            this.cbConfigActive.AutoSize = true;
            this.cbConfigActive.Enabled = false;
            this.cbConfigActive.Location = new System.Drawing.Point(462, 10);
            this.cbConfigActive.Name = "cbConfigActive";
            this.cbConfigActive.Size = new System.Drawing.Size(75, 17);
            this.cbConfigActive.TabIndex = 5;
            this.cbConfigActive.Text = "Visible";
            this.cbConfigActive.UseVisualStyleBackColor = true;
            this.cbConfigActive.Click += new System.EventHandler(this.cbConfigActive_Click);
            // 
            // removeConfigurationToolStripMenuItem
            // 
            this.removeConfigurationToolStripMenuItem.Name = "removeConfigurationToolStripMenuItem";
            this.removeConfigurationToolStripMenuItem.Text = "Re&move";
            this.removeConfigurationToolStripMenuItem.Click += new System.EventHandler(this.removeConfigurationToolStripMenuItem_Click);
            // 
            // pnlSettings
            // 
            this.pnlSettings.Controls.Add(this.tabSettings);
            this.pnlSettings.Controls.Add(this.btnSaveSettings);
            this.pnlSettings.Controls.Add(this.btnCancelSettings);
            this.pnlSettings.Location = new System.Drawing.Point(0, 24);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(548, 554);
            this.pnlSettings.TabIndex = 51;
            this.pnlSettings.Visible = false;
            // 
            // btnCancelSettings
            // 
            this.btnCancelSettings.Location = new System.Drawing.Point(89, 514);
            this.btnCancelSettings.Name = "btnCancelSettings";
            this.btnCancelSettings.Size = new System.Drawing.Size(75, 23);
            this.btnCancelSettings.TabIndex = 2;
            this.btnCancelSettings.Text = "Cancel";
            this.btnCancelSettings.UseVisualStyleBackColor = true;
            this.btnCancelSettings.Click += new System.EventHandler(this.btnCancelSettings_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Data folder:";
            // 
            // btnSaveSettings
            // 
            this.btnSaveSettings.Location = new System.Drawing.Point(8, 514);
            this.btnSaveSettings.Name = "btnSaveSettings";
            this.btnSaveSettings.Size = new System.Drawing.Size(75, 23);
            this.btnSaveSettings.TabIndex = 1;
            this.btnSaveSettings.Text = "Save";
            this.btnSaveSettings.UseVisualStyleBackColor = true;
            this.btnSaveSettings.Click += new System.EventHandler(this.btnSaveSettings_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 95);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "IR hardware:";
            // 
            // lstIRHardware
            // 
            this.lstIRHardware.Items.AddRange(new object[] {
            "USB-UIRT"});
            this.lstIRHardware.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstIRHardware.Location = new System.Drawing.Point(114, 92);
            this.lstIRHardware.Name = "lstIRHardware";
            this.lstIRHardware.Size = new System.Drawing.Size(150, 21);
            this.lstIRHardware.TabIndex = 9;
            // 
            // btnDesignLayout
            // 
            this.btnDesignLayout.Image = touchcontrolresources.bluearrowright;
            this.btnDesignLayout.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDesignLayout.Location = new System.Drawing.Point(430, 505);
            this.btnDesignLayout.Name = "btnDesignLayout";
            this.btnDesignLayout.Size = new System.Drawing.Size(100, 23);
            this.btnDesignLayout.TabIndex = 22;
            this.btnDesignLayout.Text = "Show Layout";
            this.btnDesignLayout.UseVisualStyleBackColor = true;
            this.btnDesignLayout.Click += new System.EventHandler(this.btnDesignLayout_Click);
            // 
            // btnSetDefaultPath
            // 
            this.btnSetDefaultPath.Location = new System.Drawing.Point(114, 37);
            this.btnSetDefaultPath.Name = "btnSetDefaultPath";
            this.btnSetDefaultPath.Size = new System.Drawing.Size(100, 23);
            this.btnSetDefaultPath.TabIndex = 3;
            this.btnSetDefaultPath.Text = "Default Folder";
            this.btnSetDefaultPath.UseVisualStyleBackColor = true;
            this.btnSetDefaultPath.Click += new System.EventHandler(this.btnSetDefaultPath_Click);
            // 
            // startServerToolStripMenuItem
            // 
            this.startServerToolStripMenuItem.Name = "startServerToolStripMenuItem";
            this.startServerToolStripMenuItem.Text = "&Start Server";
            this.startServerToolStripMenuItem.Click += new System.EventHandler(this.startServerToolStripMenuItem_Click);
            // 
            // stopServerToolStripMenuItem
            // 
            this.stopServerToolStripMenuItem.Enabled = false;
            this.stopServerToolStripMenuItem.Name = "stopServerToolStripMenuItem";
            this.stopServerToolStripMenuItem.Text = "S&top Server";
            this.stopServerToolStripMenuItem.Visible = false;
            this.stopServerToolStripMenuItem.Click += new System.EventHandler(this.stopServerToolStripMenuItem_Click);
            // 
            // lstButtonPacks
            // 
            this.lstButtonPacks.Location = new System.Drawing.Point(8, 214);
            this.lstButtonPacks.Name = "lstButtonPacks";
            this.lstButtonPacks.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstButtonPacks.Size = new System.Drawing.Size(300, 150);
            this.lstButtonPacks.TabIndex = 10;
            this.lstButtonPacks.SelectedIndexChanged += new System.EventHandler(this.lstButtonPacks_SelectedIndexChanged);
            this.lstButtonPacks.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstButtonPacks_MouseClick);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 195);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Button packs:";
            // 
            // btnRemoveButtonPack
            // 
            this.btnRemoveButtonPack.Location = new System.Drawing.Point(314, 243);
            this.btnRemoveButtonPack.Name = "btnRemoveButtonPack";
            this.btnRemoveButtonPack.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveButtonPack.TabIndex = 12;
            this.btnRemoveButtonPack.Text = "Remove";
            this.btnRemoveButtonPack.UseVisualStyleBackColor = true;
            this.btnRemoveButtonPack.Click += new System.EventHandler(this.btnRemoveButtonPack_Click);
            // 
            // btnAddButtonPack
            // 
            this.btnAddButtonPack.Location = new System.Drawing.Point(314, 214);
            this.btnAddButtonPack.Name = "btnAddButtonPack";
            this.btnAddButtonPack.Size = new System.Drawing.Size(75, 23);
            this.btnAddButtonPack.TabIndex = 11;
            this.btnAddButtonPack.Text = "Add...";
            this.btnAddButtonPack.UseVisualStyleBackColor = true;
            this.btnAddButtonPack.Click += new System.EventHandler(this.btnAddButtonPack_Click);
            // 
            // deviceLayout
            // 
            this.deviceLayout.Location = new System.Drawing.Point(553, 36);
            this.deviceLayout.Name = "deviceLayout";
            this.deviceLayout.Size = new System.Drawing.Size(338, 480);
            this.deviceLayout.TabIndex = 10;
            this.deviceLayout.Visible = false;
            // 
            // pnlButtonImageContainer
            // 
            this.pnlButtonImageContainer.Controls.Add(this.tableLayoutPanel1);
            this.pnlButtonImageContainer.Controls.Add(this.tableLayoutPanel2);
            this.pnlButtonImageContainer.AutoScroll = true;
            this.pnlButtonImageContainer.Location = new System.Drawing.Point(553, 36);
            this.pnlButtonImageContainer.Name = "pnlButtonImageContainer";
            this.pnlButtonImageContainer.Size = new System.Drawing.Size(318, 480);
            this.pnlButtonImageContainer.TabIndex = 11;
            this.pnlButtonImageContainer.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 0;
            this.tableLayoutPanel1.Size = new System.Drawing.Size(300, 10);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // editButtonToolStripMenuItem
            // 
            this.editButtonToolStripMenuItem.Name = "editButtonToolStripMenuItem";
            this.editButtonToolStripMenuItem.Text = "&Edit...";
            this.editButtonToolStripMenuItem.Click += new System.EventHandler(this.editButtonToolStripMenuItem_Click);
            // 
            // editMacroButtonToolStripMenuItem
            // 
            this.editMacroButtonToolStripMenuItem.Name = "editMacroButtonToolStripMenuItem";
            this.editMacroButtonToolStripMenuItem.Text = "&Toggle Script Flag";
            this.editMacroButtonToolStripMenuItem.Click += new System.EventHandler(this.editMacroButtonToolStripMenuItem_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.trayContextMenuStrip1;
            this.notifyIcon1.Icon = touchcontrolresources.touchcontrolicon;
            this.notifyIcon1.Text = "TouchControl Server";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // trayContextMenuStrip1
            // 
            this.trayContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.trayRemoteMenuItem1,
            this.trayRestoreMenuItem1,
            this.resetToolStripMenuItem,
            this.trayExitMenuItem1});
            this.trayContextMenuStrip1.Name = "trayContextMenuStrip1";
            // 
            // trayRemoteMenuItem1
            // 
            this.trayRemoteMenuItem1.Name = "trayRemoteMenuItem1";
            this.trayRemoteMenuItem1.Text = "&Remote";
            this.trayRemoteMenuItem1.Click += new System.EventHandler(this.trayRemoteMenuItem1_Click);
            // 
            // trayRestoreMenuItem1
            // 
            this.trayRestoreMenuItem1.Name = "trayRestoreMenuItem1";
            this.trayRestoreMenuItem1.Text = "R&estore";
            this.trayRestoreMenuItem1.Click += new System.EventHandler(this.trayRestoreMenuItem1_Click);
            // 
            // trayExitMenuItem1
            // 
            this.trayExitMenuItem1.Name = "trayExitMenuItem1";
            this.trayExitMenuItem1.Text = "E&xit";
            this.trayExitMenuItem1.Click += new System.EventHandler(this.trayExitMenuItem1_Click);
            // 
            // txtHostPort
            // 
            this.txtHostPort.Location = new System.Drawing.Point(114, 66);
            this.txtHostPort.Name = "txtHostPort";
            this.txtHostPort.Size = new System.Drawing.Size(70, 20);
            this.txtHostPort.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 69);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 13);
            this.label10.TabIndex = 6;
            this.label10.Text = "HTTP port:";
            // 
            // lstAllDevices
            // 
            this.lstAllDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstAllDevices.FullRowSelect = true;
            this.lstAllDevices.HideSelection = false;
            this.lstAllDevices.Location = new System.Drawing.Point(8, 135);
            this.lstAllDevices.MultiSelect = false;
            this.lstAllDevices.Name = "lstAllDevices";
            this.lstAllDevices.OwnerDraw = true;
            this.lstAllDevices.Size = new System.Drawing.Size(235, 160);
            this.lstAllDevices.TabIndex = 9;
            this.lstAllDevices.View = System.Windows.Forms.View.Details;
            this.lstAllDevices.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstAllDevices_ItemSelectionChanged);
            this.lstAllDevices.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstAllDevices_MouseClick);
            this.lstAllDevices.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstAllDevices_MouseUp);
            this.lstAllDevices.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstAllDevices_ColumnClick);
            this.lstAllDevices.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstAllDevices_KeyPress);
            this.lstAllDevices.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstAllDevices_KeyUp);
            this.lstAllDevices.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstAllDevices_KeyDown);
            this.lstAllDevices.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lstViewDevices_DrawItem);
            this.lstAllDevices.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstView_DrawColumnHeader);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "All Devices";
            this.columnHeader1.Width = 231;
            // 
            // btnMoveDeviceTo
            // 
            this.btnMoveDeviceTo.Enabled = false;
            this.btnMoveDeviceTo.Location = new System.Drawing.Point(249, 190);
            this.btnMoveDeviceTo.Name = "btnMoveDeviceTo";
            this.btnMoveDeviceTo.Size = new System.Drawing.Size(40, 23);
            this.btnMoveDeviceTo.TabIndex = 10;
            this.btnMoveDeviceTo.Text = ">";
            this.btnMoveDeviceTo.UseVisualStyleBackColor = true;
            this.btnMoveDeviceTo.Click += new System.EventHandler(this.btnMoveDeviceTo_Click);
            // 
            // btnMoveDeviceFrom
            // 
            this.btnMoveDeviceFrom.Enabled = false;
            this.btnMoveDeviceFrom.Location = new System.Drawing.Point(249, 219);
            this.btnMoveDeviceFrom.Name = "btnMoveDeviceFrom";
            this.btnMoveDeviceFrom.Size = new System.Drawing.Size(40, 23);
            this.btnMoveDeviceFrom.TabIndex = 11;
            this.btnMoveDeviceFrom.Text = "<";
            this.btnMoveDeviceFrom.UseVisualStyleBackColor = true;
            this.btnMoveDeviceFrom.Click += new System.EventHandler(this.btnMoveDeviceFrom_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(8, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(92, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "New location";
            // 
            // pnlNewLocation
            // 
            this.pnlNewLocation.Controls.Add(this.label11);
            this.pnlNewLocation.Controls.Add(this.label12);
            this.pnlNewLocation.Controls.Add(this.txtNewLocation);
            this.pnlNewLocation.Controls.Add(this.btnConfirmNewLocation);
            this.pnlNewLocation.Controls.Add(this.btnCancelNewLocation);
            this.pnlNewLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlNewLocation.Location = new System.Drawing.Point(95, 64);
            this.pnlNewLocation.Name = "pnlNewLocation";
            this.pnlNewLocation.Size = new System.Drawing.Size(357, 84);
            this.pnlNewLocation.TabIndex = 20;
            this.pnlNewLocation.Visible = false;
            // 
            // btnCancelNewLocation
            // 
            this.btnCancelNewLocation.Location = new System.Drawing.Point(89, 53);
            this.btnCancelNewLocation.Name = "btnCancelNewLocation";
            this.btnCancelNewLocation.Size = new System.Drawing.Size(75, 23);
            this.btnCancelNewLocation.TabIndex = 4;
            this.btnCancelNewLocation.Text = "Cancel";
            this.btnCancelNewLocation.UseVisualStyleBackColor = true;
            this.btnCancelNewLocation.Click += new System.EventHandler(this.btnCancelNewLocation_Click);
            // 
            // btnConfirmNewLocation
            // 
            this.btnConfirmNewLocation.Location = new System.Drawing.Point(8, 53);
            this.btnConfirmNewLocation.Name = "btnConfirmNewLocation";
            this.btnConfirmNewLocation.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmNewLocation.TabIndex = 3;
            this.btnConfirmNewLocation.Text = "OK";
            this.btnConfirmNewLocation.UseVisualStyleBackColor = true;
            this.btnConfirmNewLocation.Click += new System.EventHandler(this.btnConfirmNewLocation_Click);
            // 
            // txtNewLocation
            // 
            this.txtNewLocation.Location = new System.Drawing.Point(99, 27);
            this.txtNewLocation.Name = "txtNewLocation";
            this.txtNewLocation.Size = new System.Drawing.Size(250, 20);
            this.txtNewLocation.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 30);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(85, 13);
            this.label12.TabIndex = 1;
            this.label12.Text = "Location name:";
            // 
            // newLocationToolStripMenuItem
            // 
            this.newLocationToolStripMenuItem.Name = "newLocationToolStripMenuItem";
            this.newLocationToolStripMenuItem.Text = "New &Location...";
            this.newLocationToolStripMenuItem.Click += new System.EventHandler(this.newLocationToolStripMenuItem_Click);
            // 
            // cbCurrentLocation
            // 
            this.cbCurrentLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCurrentLocation.Location = new System.Drawing.Point(69, 8);
            this.cbCurrentLocation.Name = "cbCurrentLocation";
            this.cbCurrentLocation.Size = new System.Drawing.Size(167, 21);
            this.cbCurrentLocation.TabIndex = 1;
            this.cbCurrentLocation.Click += new System.EventHandler(this.cbCurrentLocation_Click);
            this.cbCurrentLocation.SelectedIndexChanged += new System.EventHandler(this.cbCurrentLocation_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(8, 11);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(55, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Location:";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(242, 11);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(48, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "Activity:";
            // 
            // cbCurrentActivity
            // 
            this.cbCurrentActivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCurrentActivity.Location = new System.Drawing.Point(296, 8);
            this.cbCurrentActivity.MaxDropDownItems = 20;
            this.cbCurrentActivity.Name = "cbCurrentActivity";
            this.cbCurrentActivity.Size = new System.Drawing.Size(160, 21);
            this.cbCurrentActivity.TabIndex = 4;
            this.cbCurrentActivity.SelectedIndexChanged += new System.EventHandler(this.cbCurrentActivity_SelectedIndexChanged);
            this.cbCurrentActivity.Click += new System.EventHandler(this.cbCurrentActivity_Click);
            // 
            // pnlNavBar
            // 
            this.pnlNavBar.Controls.Add(this.btnAddLayoutButton);
            this.pnlNavBar.Controls.Add(this.btnCancelLayoutButton);
            this.pnlNavBar.Controls.Add(this.btnCancelQuickEdit);
            this.pnlNavBar.Controls.Add(this.btnCancelScriptEdit);
            this.pnlNavBar.Controls.Add(this.btnRefreshButtonImages);
            this.pnlNavBar.Controls.Add(this.btnSwitchLayoutToLandscape);
            this.pnlNavBar.Controls.Add(this.btnSwitchLayoutToPortrait);
            this.pnlNavBar.Controls.Add(this.btnLayoutHelp);
            this.pnlNavBar.Controls.Add(this.btnSaveLayout);
            this.pnlNavBar.Controls.Add(this.btnSaveQuickEdit);
            this.pnlNavBar.Controls.Add(this.btnSaveScriptEdit);
            this.pnlNavBar.Controls.Add(this.magentaLabel);
            this.pnlNavBar.Controls.Add(this.lblNavBar);
            this.pnlNavBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))),((int)(((byte)(35)))),((int)(((byte)(30)))));
            this.pnlNavBar.Location = new System.Drawing.Point(553, 0);
            this.pnlNavBar.Name = "pnlNavBar";
            this.pnlNavBar.Size = new System.Drawing.Size(338, 36);
            this.pnlNavBar.TabIndex = 9;
            // 
            // btnAddLayoutButton
            // 
            this.btnAddLayoutButton.Location = new System.Drawing.Point(2, 6);
            this.btnAddLayoutButton.Name = "btnAddLayoutButton";
            this.btnAddLayoutButton.Size = new System.Drawing.Size(72, 23);
            this.btnAddLayoutButton.TabIndex = 0;
            this.btnAddLayoutButton.Text = "Background";
            this.btnAddLayoutButton.UseVisualStyleBackColor = true;
            this.btnAddLayoutButton.Click += new System.EventHandler(this.btnAddLayoutButton_Click);
            // 
            // btnSaveLayout
            // 
            this.btnSaveLayout.Location = new System.Drawing.Point(294, 6);
            this.btnSaveLayout.Name = "btnSaveLayout";
            this.btnSaveLayout.Size = new System.Drawing.Size(42, 23);
            this.btnSaveLayout.TabIndex = 8;
            this.btnSaveLayout.Text = "Save";
            this.btnSaveLayout.UseVisualStyleBackColor = true;
            this.btnSaveLayout.Click += new System.EventHandler(this.btnSaveLayout_Click);
            this.btnSaveLayout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSaveLayout_KeyDown);
            // 
            // lblNavBar
            // 
            this.lblNavBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNavBar.ForeColor = System.Drawing.Color.White;
            this.lblNavBar.Location = new System.Drawing.Point(26, 2);
            this.lblNavBar.Name = "lblNavBar";
            this.lblNavBar.Size = new System.Drawing.Size(286, 32);
            this.lblNavBar.TabIndex = 12;
            this.lblNavBar.Text = "";
            this.lblNavBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancelLayoutButton
            // 
            this.btnCancelLayoutButton.Location = new System.Drawing.Point(2, 6);
            this.btnCancelLayoutButton.Name = "btnCancelLayoutButton";
            this.btnCancelLayoutButton.Size = new System.Drawing.Size(72, 23);
            this.btnCancelLayoutButton.TabIndex = 1;
            this.btnCancelLayoutButton.Text = "Cancel";
            this.btnCancelLayoutButton.UseVisualStyleBackColor = true;
            this.btnCancelLayoutButton.Visible = false;
            this.btnCancelLayoutButton.Click += new System.EventHandler(this.btnCancelLayoutButton_Click);
            // 
            // lblNewDevice
            // 
            this.lblNewDevice.AutoSize = true;
            this.lblNewDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewDevice.Location = new System.Drawing.Point(8, 8);
            this.lblNewDevice.Name = "lblNewDevice";
            this.lblNewDevice.Size = new System.Drawing.Size(78, 13);
            this.lblNewDevice.TabIndex = 0;
            this.lblNewDevice.Text = "New device";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(8, 34);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(43, 13);
            this.label17.TabIndex = 4;
            this.label17.Text = "Type:";
            // 
            // lblNewButon
            // 
            this.lblNewButon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewButon.Location = new System.Drawing.Point(8, 11);
            this.lblNewButon.Name = "lblNewButon";
            this.lblNewButon.Size = new System.Drawing.Size(75, 13);
            this.lblNewButon.TabIndex = 0;
            this.lblNewButon.Text = "New Button:";
            // 
            // pnlDuplicateActivity
            // 
            this.pnlDuplicateActivity.Controls.Add(this.label20);
            this.pnlDuplicateActivity.Controls.Add(this.label21);
            this.pnlDuplicateActivity.Controls.Add(this.txtDuplicateActivityName);
            this.pnlDuplicateActivity.Controls.Add(this.label22);
            this.pnlDuplicateActivity.Controls.Add(this.cbDuplicateActivityLocation);
            this.pnlDuplicateActivity.Controls.Add(this.btnConfirmDuplicateActivity);
            this.pnlDuplicateActivity.Controls.Add(this.btnCancelDuplicateActivity);
            this.pnlDuplicateActivity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDuplicateActivity.Location = new System.Drawing.Point(83, 64);
            this.pnlDuplicateActivity.Name = "pnlDuplicateActivity";
            this.pnlDuplicateActivity.Size = new System.Drawing.Size(382, 111);
            this.pnlDuplicateActivity.TabIndex = 23;
            this.pnlDuplicateActivity.Visible = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(8, 8);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(134, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Duplicate activity";
            // 
            // txtDuplicateActivityName
            // 
            this.txtDuplicateActivityName.Location = new System.Drawing.Point(124, 27);
            this.txtDuplicateActivityName.Name = "txtDuplicateActivityName";
            this.txtDuplicateActivityName.Size = new System.Drawing.Size(250, 20);
            this.txtDuplicateActivityName.TabIndex = 2;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(8, 30);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(110, 13);
            this.label21.TabIndex = 1;
            this.label21.Text = "New activity name:";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 56);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(110, 13);
            this.label22.TabIndex = 3;
            this.label22.Text = "Location:";
            // 
            // cbDuplicateActivityLocation
            // 
            this.cbDuplicateActivityLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDuplicateActivityLocation.Location = new System.Drawing.Point(124, 53);
            this.cbDuplicateActivityLocation.Name = "cbDuplicateActivityLocation";
            this.cbDuplicateActivityLocation.Size = new System.Drawing.Size(250, 21);
            this.cbDuplicateActivityLocation.TabIndex = 4;
            // 
            // btnCancelDuplicateActivity
            // 
            this.btnCancelDuplicateActivity.Location = new System.Drawing.Point(89, 80);
            this.btnCancelDuplicateActivity.Name = "btnCancelDuplicateActivity";
            this.btnCancelDuplicateActivity.Size = new System.Drawing.Size(75, 23);
            this.btnCancelDuplicateActivity.TabIndex = 6;
            this.btnCancelDuplicateActivity.Text = "Cancel";
            this.btnCancelDuplicateActivity.UseVisualStyleBackColor = true;
            this.btnCancelDuplicateActivity.Click += new System.EventHandler(this.btnCancelDuplicateActivity_Click);
            // 
            // btnConfirmDuplicateActivity
            // 
            this.btnConfirmDuplicateActivity.Location = new System.Drawing.Point(8, 80);
            this.btnConfirmDuplicateActivity.Name = "btnConfirmDuplicateActivity";
            this.btnConfirmDuplicateActivity.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmDuplicateActivity.TabIndex = 5;
            this.btnConfirmDuplicateActivity.Text = "OK";
            this.btnConfirmDuplicateActivity.UseVisualStyleBackColor = true;
            this.btnConfirmDuplicateActivity.Click += new System.EventHandler(this.btnConfirmDuplicateActivity_Click);
            // 
            // rbButtonTypeLink
            // 
            this.rbButtonTypeLink.AutoSize = true;
            this.rbButtonTypeLink.Location = new System.Drawing.Point(0, 38);
            this.rbButtonTypeLink.Name = "rbButtonTypeLink";
            this.rbButtonTypeLink.Size = new System.Drawing.Size(54, 17);
            this.rbButtonTypeLink.TabIndex = 1;
            this.rbButtonTypeLink.Text = "Link";
            this.rbButtonTypeLink.UseVisualStyleBackColor = true;
            this.rbButtonTypeLink.CheckedChanged += new System.EventHandler(this.rbButtonTypeLink_CheckedChanged);
            // 
            // rbButtonTypeIR
            // 
            this.rbButtonTypeIR.AutoSize = true;
            this.rbButtonTypeIR.Location = new System.Drawing.Point(0, 0);
            this.rbButtonTypeIR.Name = "rbButtonTypeIR";
            this.rbButtonTypeIR.Size = new System.Drawing.Size(117, 17);
            this.rbButtonTypeIR.TabIndex = 0;
            this.rbButtonTypeIR.Text = "IR (USB-UIRT)";
            this.rbButtonTypeIR.UseVisualStyleBackColor = true;
            this.rbButtonTypeIR.CheckedChanged += new System.EventHandler(this.rbButtonTypeIR_CheckedChanged);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(8, 238);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(85, 13);
            this.label23.TabIndex = 7;
            this.label23.Text = "Label text:";
            // 
            // onnlineHelpToolStripMenuItem
            // 
            this.onnlineHelpToolStripMenuItem.Name = "onnlineHelpToolStripMenuItem";
            this.onnlineHelpToolStripMenuItem.Text = "&Online Help";
            this.onnlineHelpToolStripMenuItem.Click += new System.EventHandler(this.onnlineHelpToolStripMenuItem_Click);
            // 
            // renameLocationToolStripMenuItem
            // 
            this.renameLocationToolStripMenuItem.Name = "renameLocationToolStripMenuItem";
            this.renameLocationToolStripMenuItem.Text = "&Rename...";
            this.renameLocationToolStripMenuItem.Click += new System.EventHandler(this.renameLocationToolStripMenuItem_Click);
            // 
            // removeLocationToolStripMenuItem
            // 
            this.removeLocationToolStripMenuItem.Name = "removeLocationToolStripMenuItem";
            this.removeLocationToolStripMenuItem.Text = "Re&move";
            this.removeLocationToolStripMenuItem.Click += new System.EventHandler(this.removeLocationToolStripMenuItem_Click);
            // 
            // renameActivityToolStripMenuItem
            // 
            this.renameActivityToolStripMenuItem.Name = "renameActivityToolStripMenuItem";
            this.renameActivityToolStripMenuItem.Text = "&Rename...";
            this.renameActivityToolStripMenuItem.Click += new System.EventHandler(this.renameActivityToolStripMenuItem_Click);
            // 
            // pnlRenameLocation
            // 
            this.pnlRenameLocation.Controls.Add(this.label25);
            this.pnlRenameLocation.Controls.Add(this.lblRenameLocationName);
            this.pnlRenameLocation.Controls.Add(this.label26);
            this.pnlRenameLocation.Controls.Add(this.txtNewLocationName);
            this.pnlRenameLocation.Controls.Add(this.btnConfirmRenameLocation);
            this.pnlRenameLocation.Controls.Add(this.btnCancelRenameLocation);
            this.pnlRenameLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRenameLocation.Location = new System.Drawing.Point(88, 64);
            this.pnlRenameLocation.Name = "pnlRenameLocation";
            this.pnlRenameLocation.Size = new System.Drawing.Size(372, 84);
            this.pnlRenameLocation.TabIndex = 21;
            this.pnlRenameLocation.Visible = false;
            // 
            // lblRenameLocationName
            // 
            this.lblRenameLocationName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRenameLocationName.Location = new System.Drawing.Point(134, 8);
            this.lblRenameLocationName.Name = "lblRenameLocationName";
            this.lblRenameLocationName.Size = new System.Drawing.Size(230, 13);
            this.lblRenameLocationName.TabIndex = 1;
            this.lblRenameLocationName.Text = "";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(8, 8);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(120, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "Rename location:";
            // 
            // btnCancelRenameLocation
            // 
            this.btnCancelRenameLocation.Location = new System.Drawing.Point(89, 53);
            this.btnCancelRenameLocation.Name = "btnCancelRenameLocation";
            this.btnCancelRenameLocation.Size = new System.Drawing.Size(75, 23);
            this.btnCancelRenameLocation.TabIndex = 5;
            this.btnCancelRenameLocation.Text = "Cancel";
            this.btnCancelRenameLocation.UseVisualStyleBackColor = true;
            this.btnCancelRenameLocation.Click += new System.EventHandler(this.btnCancelRenameLocation_Click);
            // 
            // btnConfirmRenameLocation
            // 
            this.btnConfirmRenameLocation.Location = new System.Drawing.Point(8, 53);
            this.btnConfirmRenameLocation.Name = "btnConfirmRenameLocation";
            this.btnConfirmRenameLocation.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmRenameLocation.TabIndex = 4;
            this.btnConfirmRenameLocation.Text = "OK";
            this.btnConfirmRenameLocation.UseVisualStyleBackColor = true;
            this.btnConfirmRenameLocation.Click += new System.EventHandler(this.btnConfirmRenameLocation_Click);
            // 
            // txtNewLocationName
            // 
            this.txtNewLocationName.Location = new System.Drawing.Point(104, 27);
            this.txtNewLocationName.Name = "txtNewLocationName";
            this.txtNewLocationName.Size = new System.Drawing.Size(250, 20);
            this.txtNewLocationName.TabIndex = 3;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(8, 30);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(90, 13);
            this.label26.TabIndex = 2;
            this.label26.Text = "New name:";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(200, 6);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(200, 6);
            // 
            // pnlRenameActivity
            // 
            this.pnlRenameActivity.Controls.Add(this.label27);
            this.pnlRenameActivity.Controls.Add(this.lblRenameActivityName);
            this.pnlRenameActivity.Controls.Add(this.label28);
            this.pnlRenameActivity.Controls.Add(this.txtRenameActivityName2);
            this.pnlRenameActivity.Controls.Add(this.txtRenameActivityName);
            this.pnlRenameActivity.Controls.Add(this.btnConfirmRenameActivity);
            this.pnlRenameActivity.Controls.Add(this.btnCancelRenameActivity);
            this.pnlRenameActivity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRenameActivity.Location = new System.Drawing.Point(88, 64);
            this.pnlRenameActivity.Name = "pnlRenameActivity";
            this.pnlRenameActivity.Size = new System.Drawing.Size(372, 85);
            this.pnlRenameActivity.TabIndex = 22;
            this.pnlRenameActivity.Visible = false;
            // 
            // lblRenameActivityName
            // 
            this.lblRenameActivityName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRenameActivityName.Location = new System.Drawing.Point(134, 8);
            this.lblRenameActivityName.Name = "lblRenameActivityName";
            this.lblRenameActivityName.Size = new System.Drawing.Size(230, 13);
            this.lblRenameActivityName.TabIndex = 1;
            this.lblRenameActivityName.Text = "";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(8, 8);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(120, 13);
            this.label27.TabIndex = 0;
            this.label27.Text = "Rename activity:";
            // 
            // btnCancelRenameActivity
            // 
            this.btnCancelRenameActivity.Location = new System.Drawing.Point(89, 54);
            this.btnCancelRenameActivity.Name = "btnCancelRenameActivity";
            this.btnCancelRenameActivity.Size = new System.Drawing.Size(75, 23);
            this.btnCancelRenameActivity.TabIndex = 6;
            this.btnCancelRenameActivity.Text = "Cancel";
            this.btnCancelRenameActivity.UseVisualStyleBackColor = true;
            this.btnCancelRenameActivity.Click += new System.EventHandler(this.btnCancelRenameActivity_Click);
            // 
            // btnConfirmRenameActivity
            // 
            this.btnConfirmRenameActivity.Location = new System.Drawing.Point(8, 54);
            this.btnConfirmRenameActivity.Name = "btnConfirmRenameActivity";
            this.btnConfirmRenameActivity.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmRenameActivity.TabIndex = 5;
            this.btnConfirmRenameActivity.Text = "OK";
            this.btnConfirmRenameActivity.UseVisualStyleBackColor = true;
            this.btnConfirmRenameActivity.Click += new System.EventHandler(this.btnConfirmRenameActivity_Click);
            // 
            // txtRenameActivityName
            // 
            this.txtRenameActivityName.Location = new System.Drawing.Point(8, 0);
            this.txtRenameActivityName.Name = "txtRenameActivityName";
            this.txtRenameActivityName.Size = new System.Drawing.Size(10, 20);
            this.txtRenameActivityName.TabIndex = 4;
            this.txtRenameActivityName.Visible = false;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(8, 30);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(90, 13);
            this.label28.TabIndex = 2;
            this.label28.Text = "New name:";
            // 
            // locationToolStripMenuItem
            // 
            this.locationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameLocationToolStripMenuItem,
            this.duplicateLocationToolStripMenuItem,
            this.removeLocationToolStripMenuItem});
            this.locationToolStripMenuItem.Name = "locationToolStripMenuItem";
            this.locationToolStripMenuItem.Text = "&Location";
            // 
            // activityToolStripMenuItem
            // 
            this.activityToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameActivityToolStripMenuItem,
            this.duplicateActivityToolStripMenuItem,
            this.removeConfigurationToolStripMenuItem,
            this.arrangeActivitiesForDeviceToolStripMenuItem});
            this.activityToolStripMenuItem.Name = "activityToolStripMenuItem";
            this.activityToolStripMenuItem.Text = "&Activity";
            // 
            // lblIRTransmitRepeat
            // 
            this.lblIRTransmitRepeat.AutoSize = true;
            this.lblIRTransmitRepeat.Location = new System.Drawing.Point(89, 119);
            this.lblIRTransmitRepeat.Name = "lblIRTransmitRepeat";
            this.lblIRTransmitRepeat.Size = new System.Drawing.Size(120, 13);
            this.lblIRTransmitRepeat.TabIndex = 7;
            this.lblIRTransmitRepeat.Text = "Transmit repeat:";
            // 
            // nudLearnRepeatFactor
            // 
            this.nudLearnRepeatFactor.Location = new System.Drawing.Point(215, 116);
            this.nudLearnRepeatFactor.Maximum = 100;
            this.nudLearnRepeatFactor.Name = "nudLearnRepeatFactor";
            this.nudLearnRepeatFactor.Size = new System.Drawing.Size(55, 20);
            this.nudLearnRepeatFactor.TabIndex = 8;
            this.nudLearnRepeatFactor.Value = 1;
            // 
            // btnDefineCommand
            // 
            this.btnDefineCommand.Enabled = false;
            this.btnDefineCommand.Location = new System.Drawing.Point(220, 505);
            this.btnDefineCommand.Name = "btnDefineCommand";
            this.btnDefineCommand.Size = new System.Drawing.Size(100, 23);
            this.btnDefineCommand.TabIndex = 20;
            this.btnDefineCommand.Text = "Define Command";
            this.btnDefineCommand.UseVisualStyleBackColor = true;
            this.btnDefineCommand.Click += new System.EventHandler(this.btnDefineCommand_Click);
            // 
            // rbButtonTypeCommand
            // 
            this.rbButtonTypeCommand.AutoSize = true;
            this.rbButtonTypeCommand.Checked = true;
            this.rbButtonTypeCommand.Location = new System.Drawing.Point(119, 0);
            this.rbButtonTypeCommand.Name = "rbButtonTypeCommand";
            this.rbButtonTypeCommand.Size = new System.Drawing.Size(75, 17);
            this.rbButtonTypeCommand.TabIndex = 1;
            this.rbButtonTypeCommand.Text = "Command";
            this.rbButtonTypeCommand.UseVisualStyleBackColor = true;
            this.rbButtonTypeCommand.CheckedChanged += new System.EventHandler(this.rbButtonTypeCommand_CheckedChanged);
            // 
            // pnlButtonCommand
            // 
            this.pnlButtonCommand.Controls.Add(this.lblButtonCommand);
            this.pnlButtonCommand.Controls.Add(this.label48);
            this.pnlButtonCommand.Controls.Add(this.btnTestButtonCommand);
            this.pnlButtonCommand.Controls.Add(this.txtButtonCommand);
            this.pnlButtonCommand.Controls.Add(this.lblButtonArgs);
            this.pnlButtonCommand.Controls.Add(this.txtButtonCommandArgs);
            this.pnlButtonCommand.Controls.Add(this.cbCommandFeedbackScript);
            this.pnlButtonCommand.Controls.Add(this.btnCmdFeedbackScriptEdit);
            this.pnlButtonCommand.Controls.Add(this.txtCommandFeedbackScript);
            this.pnlButtonCommand.Controls.Add(this.cbCommandPreScript);
            this.pnlButtonCommand.Controls.Add(this.btnCmdPreScriptEdit);
            this.pnlButtonCommand.Controls.Add(this.txtCommandPreScript);
            this.pnlButtonCommand.Controls.Add(this.cbCommandPostScript);
            this.pnlButtonCommand.Controls.Add(this.btnCmdPostScriptEdit);
            this.pnlButtonCommand.Controls.Add(this.txtCommandPostScript);
            this.pnlButtonCommand.Controls.Add(this.btnConfirmButtonCommand);
            this.pnlButtonCommand.Controls.Add(this.btnCancelButtonCommand);
            this.pnlButtonCommand.Location = new System.Drawing.Point(0, 24);
            this.pnlButtonCommand.Name = "pnlButtonCommand";
            this.pnlButtonCommand.Size = new System.Drawing.Size(548, 554);
            this.pnlButtonCommand.TabIndex = 52;
            this.pnlButtonCommand.Visible = false;
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(8, 30);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(100, 13);
            this.label48.TabIndex = 1;
            this.label48.Text = "Command:";
            // 
            // btnCancelButtonCommand
            // 
            this.btnCancelButtonCommand.Location = new System.Drawing.Point(89, 430);
            this.btnCancelButtonCommand.Name = "btnCancelButtonCommand";
            this.btnCancelButtonCommand.Size = new System.Drawing.Size(75, 23);
            this.btnCancelButtonCommand.TabIndex = 16;
            this.btnCancelButtonCommand.Text = "Cancel";
            this.btnCancelButtonCommand.UseVisualStyleBackColor = true;
            this.btnCancelButtonCommand.Click += new System.EventHandler(this.btnCancelButtonCommand_Click);
            // 
            // btnConfirmButtonCommand
            // 
            this.btnConfirmButtonCommand.Location = new System.Drawing.Point(8, 430);
            this.btnConfirmButtonCommand.Name = "btnConfirmButtonCommand";
            this.btnConfirmButtonCommand.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmButtonCommand.TabIndex = 15;
            this.btnConfirmButtonCommand.Text = "OK";
            this.btnConfirmButtonCommand.UseVisualStyleBackColor = true;
            this.btnConfirmButtonCommand.Click += new System.EventHandler(this.btnConfirmButtonCommand_Click);
            // 
            // txtButtonCommand
            // 
            this.txtButtonCommand.AllowDrop = true;
            this.txtButtonCommand.Location = new System.Drawing.Point(8, 56);
            this.txtButtonCommand.Multiline = true;
            this.txtButtonCommand.Name = "txtButtonCommand";
            this.txtButtonCommand.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtButtonCommand.Size = new System.Drawing.Size(530, 57);
            this.txtButtonCommand.TabIndex = 3;
            this.txtButtonCommand.DragOver += new System.Windows.Forms.DragEventHandler(this.txtButtonCommand_DragOver);
            this.txtButtonCommand.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtButtonCommand_DragDrop);
            // 
            // rbButtonTypeUrl
            // 
            this.rbButtonTypeUrl.AutoSize = true;
            this.rbButtonTypeUrl.Location = new System.Drawing.Point(56, 38);
            this.rbButtonTypeUrl.Name = "rbButtonTypeUrl";
            this.rbButtonTypeUrl.Size = new System.Drawing.Size(47, 17);
            this.rbButtonTypeUrl.TabIndex = 2;
            this.rbButtonTypeUrl.Text = "URL";
            this.rbButtonTypeUrl.UseVisualStyleBackColor = true;
            this.rbButtonTypeUrl.CheckedChanged += new System.EventHandler(this.rbButtonTypeUrl_CheckedChanged);
            // 
            // cbIrc2
            // 
            this.cbIrc2.AutoSize = true;
            this.cbIrc2.Location = new System.Drawing.Point(270, 94);
            this.cbIrc2.Name = "cbIrc2";
            this.cbIrc2.Size = new System.Drawing.Size(124, 17);
            this.cbIrc2.TabIndex = 10;
            this.cbIrc2.Text = "Use IRCommand2";
            this.cbIrc2.UseVisualStyleBackColor = true;
            // 
            // cbNewVersionCheck
            // 
            this.cbNewVersionCheck.AutoSize = true;
            this.cbNewVersionCheck.Location = new System.Drawing.Point(8, 237);
            this.cbNewVersionCheck.Name = "cbNewVersionCheck";
            this.cbNewVersionCheck.Size = new System.Drawing.Size(271, 17);
            this.cbNewVersionCheck.TabIndex = 18;
            this.cbNewVersionCheck.Text = "Check for a new version at start-up";
            this.cbNewVersionCheck.UseVisualStyleBackColor = true;
            this.cbNewVersionCheck.CheckedChanged += new System.EventHandler(this.cbNewVersionCheck_CheckedChanged);
            // 
            // importConfigurationToolStripMenuItem
            // 
            this.importConfigurationToolStripMenuItem.Name = "importConfigurationToolStripMenuItem";
            this.importConfigurationToolStripMenuItem.Text = "&Import...";
            this.importConfigurationToolStripMenuItem.Click += new System.EventHandler(this.importConfigurationToolStripMenuItem_Click);
            // 
            // entireConfigurationToolStripMenuItem
            // 
            this.entireConfigurationToolStripMenuItem.Name = "entireConfigurationToolStripMenuItem";
            this.entireConfigurationToolStripMenuItem.Text = "&Entire Configuration...";
            this.entireConfigurationToolStripMenuItem.Click += new System.EventHandler(this.entireConfigurationToolStripMenuItem_Click);
            // 
            // currentActivityToolStripMenuItem
            // 
            this.currentActivityToolStripMenuItem.Name = "currentActivityToolStripMenuItem";
            this.currentActivityToolStripMenuItem.Text = "&Current Activity...";
            this.currentActivityToolStripMenuItem.Click += new System.EventHandler(this.currentActivityToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(200, 6);
            // 
            // checkForNewVersionToolStripMenuItem
            // 
            this.checkForNewVersionToolStripMenuItem.Name = "checkForNewVersionToolStripMenuItem";
            this.checkForNewVersionToolStripMenuItem.Text = "&Check For New Version";
            this.checkForNewVersionToolStripMenuItem.Click += new System.EventHandler(this.checkForNewVersionToolStripMenuItem_Click);
            // 
            // cbMinimizeToTray
            // 
            this.cbMinimizeToTray.AutoSize = true;
            this.cbMinimizeToTray.Location = new System.Drawing.Point(8, 260);
            this.cbMinimizeToTray.Name = "cbMinimizeToTray";
            this.cbMinimizeToTray.Size = new System.Drawing.Size(257, 17);
            this.cbMinimizeToTray.TabIndex = 19;
            this.cbMinimizeToTray.Text = "Minimize to the notification area";
            this.cbMinimizeToTray.UseVisualStyleBackColor = true;
            // 
            // magentaLabel
            // 
            this.magentaLabel.AutoSize = true;
            this.magentaLabel.ForeColor = System.Drawing.Color.Magenta;
            this.magentaLabel.Location = new System.Drawing.Point(140, 22);
            this.magentaLabel.Name = "magentaLabel";
            this.magentaLabel.Size = new System.Drawing.Size(10, 13);
            this.magentaLabel.TabIndex = 11;
            this.magentaLabel.Text = "";
            // 
            // cbMouseKeyboardControl
            // 
            this.cbMouseKeyboardControl.AutoSize = true;
            this.cbMouseKeyboardControl.Location = new System.Drawing.Point(166, 54);
            this.cbMouseKeyboardControl.Name = "cbMouseKeyboardControl";
            this.cbMouseKeyboardControl.Size = new System.Drawing.Size(124, 17);
            this.cbMouseKeyboardControl.TabIndex = 9;
            this.cbMouseKeyboardControl.Text = "Mouse/keyboard";
            this.cbMouseKeyboardControl.UseVisualStyleBackColor = true;
            this.cbMouseKeyboardControl.Click += new System.EventHandler(this.cbMouseKeyboardControl_Click);
            // 
            // txtButtonCommandArgs
            // 
            this.txtButtonCommandArgs.Location = new System.Drawing.Point(79, 119);
            this.txtButtonCommandArgs.Name = "txtButtonCommandArgs";
            this.txtButtonCommandArgs.Size = new System.Drawing.Size(459, 20);
            this.txtButtonCommandArgs.TabIndex = 5;
            // 
            // lblButtonArgs
            // 
            this.lblButtonArgs.Location = new System.Drawing.Point(8, 122);
            this.lblButtonArgs.Name = "lblButtonArgs";
            this.lblButtonArgs.Size = new System.Drawing.Size(65, 13);
            this.lblButtonArgs.TabIndex = 4;
            this.lblButtonArgs.Text = "Arguments:";
            // 
            // lblOldButtonName
            // 
            this.lblOldButtonName.AutoSize = true;
            this.lblOldButtonName.Location = new System.Drawing.Point(8, 0);
            this.lblOldButtonName.Name = "lblOldButtonName";
            this.lblOldButtonName.Size = new System.Drawing.Size(10, 13);
            this.lblOldButtonName.TabIndex = 3;
            this.lblOldButtonName.Text = "";
            this.lblOldButtonName.Visible = false;
            // 
            // rbOpenKeyboard
            // 
            this.rbOpenKeyboard.AutoSize = true;
            this.rbOpenKeyboard.Location = new System.Drawing.Point(198, 0);
            this.rbOpenKeyboard.Name = "rbOpenKeyboard";
            this.rbOpenKeyboard.Size = new System.Drawing.Size(117, 17);
            this.rbOpenKeyboard.TabIndex = 2;
            this.rbOpenKeyboard.Text = "Open keyboard";
            this.rbOpenKeyboard.UseVisualStyleBackColor = true;
            // 
            // rbButtonOpenMousePad
            // 
            this.rbButtonOpenMousePad.AutoSize = true;
            this.rbButtonOpenMousePad.Location = new System.Drawing.Point(321, 0);
            this.rbButtonOpenMousePad.Name = "rbButtonOpenMousePad";
            this.rbButtonOpenMousePad.Size = new System.Drawing.Size(124, 17);
            this.rbButtonOpenMousePad.TabIndex = 3;
            this.rbButtonOpenMousePad.Text = "Open mouse pad";
            this.rbButtonOpenMousePad.UseVisualStyleBackColor = true;
            // 
            // rbDoNothing
            // 
            this.rbDoNothing.AutoSize = true;
            this.rbDoNothing.Checked = true;
            this.rbDoNothing.Location = new System.Drawing.Point(96, 0);
            this.rbDoNothing.Name = "rbDoNothing";
            this.rbDoNothing.Size = new System.Drawing.Size(96, 17);
            this.rbDoNothing.TabIndex = 1;
            this.rbDoNothing.Text = "Do nothing";
            this.rbDoNothing.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 0;
            this.tableLayoutPanel2.Size = new System.Drawing.Size(300, 10);
            this.tableLayoutPanel2.TabIndex = 1;
            this.tableLayoutPanel2.Visible = false;
            // 
            // rbButtonTypeAHK
            // 
            this.rbButtonTypeAHK.AutoSize = true;
            this.rbButtonTypeAHK.Location = new System.Drawing.Point(196, 0);
            this.rbButtonTypeAHK.Name = "rbButtonTypeAHK";
            this.rbButtonTypeAHK.Size = new System.Drawing.Size(96, 17);
            this.rbButtonTypeAHK.TabIndex = 2;
            this.rbButtonTypeAHK.Text = "AutoHotKey";
            this.rbButtonTypeAHK.UseVisualStyleBackColor = true;
            this.rbButtonTypeAHK.CheckedChanged += new System.EventHandler(this.rbButtonTypeAHK_CheckedChanged);
            // 
            // pnlAHKScript
            // 
            this.pnlAHKScript.Controls.Add(this.pnlAHKRecordHelp);
            this.pnlAHKScript.Controls.Add(this.lblAHKScriptButton);
            this.pnlAHKScript.Controls.Add(this.label19);
            this.pnlAHKScript.Controls.Add(this.cbAHKHotKeyMode);
            this.pnlAHKScript.Controls.Add(this.btnAHKScriptEdit);
            this.pnlAHKScript.Controls.Add(this.txtAHKScript);
            this.pnlAHKScript.Controls.Add(this.btnAHKRecord);
            this.pnlAHKScript.Controls.Add(this.btnAHKTest);
            this.pnlAHKScript.Controls.Add(this.btnClearAHKScript);
            this.pnlAHKScript.Controls.Add(this.cbAHKFeedbackScript);
            this.pnlAHKScript.Controls.Add(this.btnAHKFBScriptEdit);
            this.pnlAHKScript.Controls.Add(this.txtAHKFeedbackScript);
            this.pnlAHKScript.Controls.Add(this.cbAHKPreScript);
            this.pnlAHKScript.Controls.Add(this.btnAHKPreScriptEdit);
            this.pnlAHKScript.Controls.Add(this.txtAHKPreScript);
            this.pnlAHKScript.Controls.Add(this.cbAHKPostScript);
            this.pnlAHKScript.Controls.Add(this.btnAHKPostScriptEdit);
            this.pnlAHKScript.Controls.Add(this.txtAHKPostScript);
            this.pnlAHKScript.Controls.Add(this.btnConfirmAHKScript);
            this.pnlAHKScript.Controls.Add(this.btnCancelAHKScript);
            this.pnlAHKScript.Location = new System.Drawing.Point(0, 24);
            this.pnlAHKScript.Name = "pnlAHKScript";
            this.pnlAHKScript.Size = new System.Drawing.Size(548, 554);
            this.pnlAHKScript.TabIndex = 53;
            this.pnlAHKScript.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 30);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(134, 13);
            this.label19.TabIndex = 1;
            this.label19.Text = "AutoHotKey script:";
            // 
            // btnCancelAHKScript
            // 
            this.btnCancelAHKScript.Location = new System.Drawing.Point(89, 496);
            this.btnCancelAHKScript.Name = "btnCancelAHKScript";
            this.btnCancelAHKScript.Size = new System.Drawing.Size(75, 23);
            this.btnCancelAHKScript.TabIndex = 19;
            this.btnCancelAHKScript.Text = "Cancel";
            this.btnCancelAHKScript.UseVisualStyleBackColor = true;
            this.btnCancelAHKScript.Click += new System.EventHandler(this.btnCancelAHKScript_Click);
            // 
            // btnConfirmAHKScript
            // 
            this.btnConfirmAHKScript.Location = new System.Drawing.Point(8, 496);
            this.btnConfirmAHKScript.Name = "btnConfirmAHKScript";
            this.btnConfirmAHKScript.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmAHKScript.TabIndex = 18;
            this.btnConfirmAHKScript.Text = "OK";
            this.btnConfirmAHKScript.UseVisualStyleBackColor = true;
            this.btnConfirmAHKScript.Click += new System.EventHandler(this.btnConfirmAHKScript_Click);
            // 
            // txtAHKScript
            // 
            this.txtAHKScript.AcceptsTab = true;
            this.txtAHKScript.AllowDrop = true;
            this.txtAHKScript.Location = new System.Drawing.Point(8, 56);
            this.txtAHKScript.Multiline = true;
            this.txtAHKScript.Name = "txtAHKScript";
            this.txtAHKScript.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtAHKScript.Size = new System.Drawing.Size(530, 150);
            this.txtAHKScript.TabIndex = 4;
            this.txtAHKScript.WordWrap = false;
            this.txtAHKScript.DragOver += new System.Windows.Forms.DragEventHandler(this.txtAHKScript_DragOver);
            this.txtAHKScript.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtAHKScript_DragDrop);
            // 
            // pbAHKButtonInfo
            // 
            this.pbAHKButtonInfo.Location = new System.Drawing.Point(294, 0);
            this.pbAHKButtonInfo.Name = "pbAHKButtonInfo";
            this.pbAHKButtonInfo.Size = new System.Drawing.Size(16, 16);
            this.pbAHKButtonInfo.TabIndex = 3;
            // 
            // btnAHKRecord
            // 
            this.btnAHKRecord.Location = new System.Drawing.Point(8, 212);
            this.btnAHKRecord.Name = "btnAHKRecord";
            this.btnAHKRecord.Size = new System.Drawing.Size(75, 23);
            this.btnAHKRecord.TabIndex = 5;
            this.btnAHKRecord.Text = "Record";
            this.btnAHKRecord.UseVisualStyleBackColor = true;
            this.btnAHKRecord.Click += new System.EventHandler(this.btnAHKRecord_Click);
            // 
            // btnClearAHKScript
            // 
            this.btnClearAHKScript.Location = new System.Drawing.Point(170, 212);
            this.btnClearAHKScript.Name = "btnClearAHKScript";
            this.btnClearAHKScript.Size = new System.Drawing.Size(75, 23);
            this.btnClearAHKScript.TabIndex = 7;
            this.btnClearAHKScript.Text = "Clear";
            this.btnClearAHKScript.UseVisualStyleBackColor = true;
            this.btnClearAHKScript.Click += new System.EventHandler(this.btnClearAHKScript_Click);
            // 
            // rbIRCodeType
            // 
            this.rbIRCodeType.AutoSize = true;
            this.rbIRCodeType.Checked = true;
            this.rbIRCodeType.Location = new System.Drawing.Point(8, 27);
            this.rbIRCodeType.Name = "rbIRCodeType";
            this.rbIRCodeType.Size = new System.Drawing.Size(75, 17);
            this.rbIRCodeType.TabIndex = 1;
            this.rbIRCodeType.Text = "IR code";
            this.rbIRCodeType.UseVisualStyleBackColor = true;
            this.rbIRCodeType.CheckedChanged += new System.EventHandler(this.rbIRCodeType_CheckedChanged);
            // 
            // lstAvailableMacroDevices
            // 
            this.lstAvailableMacroDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lstAvailableMacroDevices.FullRowSelect = true;
            this.lstAvailableMacroDevices.HideSelection = false;
            this.lstAvailableMacroDevices.Location = new System.Drawing.Point(8, 145);
            this.lstAvailableMacroDevices.MultiSelect = false;
            this.lstAvailableMacroDevices.Name = "lstAvailableMacroDevices";
            this.lstAvailableMacroDevices.OwnerDraw = true;
            this.lstAvailableMacroDevices.Size = new System.Drawing.Size(200, 120);
            this.lstAvailableMacroDevices.TabIndex = 9;
            this.lstAvailableMacroDevices.View = System.Windows.Forms.View.Details;
            this.lstAvailableMacroDevices.Visible = false;
            this.lstAvailableMacroDevices.SelectedIndexChanged += new System.EventHandler(this.lstAvailableMacroDevices_SelectedIndexChanged);
            this.lstAvailableMacroDevices.Click += new System.EventHandler(this.lstAvailableMacroDevices_Click);
            this.lstAvailableMacroDevices.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstAvailableMacroDevices_ColumnClick);
            this.lstAvailableMacroDevices.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lstViewMacro_DrawItem);
            this.lstAvailableMacroDevices.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstView_DrawColumnHeader);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Device";
            this.columnHeader2.Width = 196;
            // 
            // rbIRButtonMacroType
            // 
            this.rbIRButtonMacroType.AutoSize = true;
            this.rbIRButtonMacroType.Location = new System.Drawing.Point(89, 27);
            this.rbIRButtonMacroType.Name = "rbIRButtonMacroType";
            this.rbIRButtonMacroType.Size = new System.Drawing.Size(61, 17);
            this.rbIRButtonMacroType.TabIndex = 2;
            this.rbIRButtonMacroType.Text = "Macro";
            this.rbIRButtonMacroType.UseVisualStyleBackColor = true;
            this.rbIRButtonMacroType.CheckedChanged += new System.EventHandler(this.rbIRButtonMacroType_CheckedChanged);
            // 
            // btnMoveMacroButtonFrom
            // 
            this.btnMoveMacroButtonFrom.Location = new System.Drawing.Point(74, 290);
            this.btnMoveMacroButtonFrom.Name = "btnMoveMacroButtonFrom";
            this.btnMoveMacroButtonFrom.Size = new System.Drawing.Size(60, 23);
            this.btnMoveMacroButtonFrom.TabIndex = 13;
            this.btnMoveMacroButtonFrom.Text = "Remove";
            this.btnMoveMacroButtonFrom.UseVisualStyleBackColor = true;
            this.btnMoveMacroButtonFrom.Visible = false;
            this.btnMoveMacroButtonFrom.Click += new System.EventHandler(this.btnMoveMacroButtonFrom_Click);
            // 
            // btnMoveMacroButtonTo
            // 
            this.btnMoveMacroButtonTo.Location = new System.Drawing.Point(8, 290);
            this.btnMoveMacroButtonTo.Name = "btnMoveMacroButtonTo";
            this.btnMoveMacroButtonTo.Size = new System.Drawing.Size(60, 23);
            this.btnMoveMacroButtonTo.TabIndex = 12;
            this.btnMoveMacroButtonTo.Text = "Add";
            this.btnMoveMacroButtonTo.UseVisualStyleBackColor = true;
            this.btnMoveMacroButtonTo.Visible = false;
            this.btnMoveMacroButtonTo.Click += new System.EventHandler(this.btnMoveMacroButtonTo_Click);
            // 
            // lstIncludedMacroButtons
            // 
            this.lstIncludedMacroButtons.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader5});
            this.lstIncludedMacroButtons.ContextMenuStrip = this.macroButtonContextMenu;
            this.lstIncludedMacroButtons.FullRowSelect = true;
            this.lstIncludedMacroButtons.HideSelection = false;
            this.lstIncludedMacroButtons.Location = new System.Drawing.Point(8, 325);
            this.lstIncludedMacroButtons.MultiSelect = false;
            this.lstIncludedMacroButtons.Name = "lstIncludedMacroButtons";
            this.lstIncludedMacroButtons.OwnerDraw = true;
            this.lstIncludedMacroButtons.Size = new System.Drawing.Size(350, 130);
            this.lstIncludedMacroButtons.TabIndex = 23;
            this.lstIncludedMacroButtons.View = System.Windows.Forms.View.Details;
            this.lstIncludedMacroButtons.Visible = false;
            this.lstIncludedMacroButtons.Click += new System.EventHandler(this.lstIncludedMacroButtons_Click);
            this.lstIncludedMacroButtons.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstIncludedMacroButtons_MouseUp);
            this.lstIncludedMacroButtons.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstIncludedMacroButtons_KeyDown);
            this.lstIncludedMacroButtons.DoubleClick += new System.EventHandler(this.lstIncludedMacroButtons_DoubleClick);
            this.lstIncludedMacroButtons.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstViewMacro_DrawSubItem);
            this.lstIncludedMacroButtons.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstView_DrawColumnHeader);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Macro";
            this.columnHeader3.Width = 330;
            // 
            // lstAvailableMacroButtons
            // 
            this.lstAvailableMacroButtons.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4});
            this.lstAvailableMacroButtons.FullRowSelect = true;
            this.lstAvailableMacroButtons.HideSelection = false;
            this.lstAvailableMacroButtons.Location = new System.Drawing.Point(214, 145);
            this.lstAvailableMacroButtons.MultiSelect = false;
            this.lstAvailableMacroButtons.Name = "lstAvailableMacroButtons";
            this.lstAvailableMacroButtons.OwnerDraw = true;
            this.lstAvailableMacroButtons.Size = new System.Drawing.Size(324, 120);
            this.lstAvailableMacroButtons.TabIndex = 10;
            this.lstAvailableMacroButtons.View = System.Windows.Forms.View.Details;
            this.lstAvailableMacroButtons.Visible = false;
            this.lstAvailableMacroButtons.Click += new System.EventHandler(this.lstAvailableMacroButtons_Click);
            this.lstAvailableMacroButtons.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstAvailableMacroButtons_KeyDown);
            this.lstAvailableMacroButtons.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstAvailableMacroButtons_ColumnClick);
            this.lstAvailableMacroButtons.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lstViewMacro_DrawItem);
            this.lstAvailableMacroButtons.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstView_DrawColumnHeader);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Button";
            this.columnHeader4.Width = 320;
            // 
            // btnAddMacroMicroPause
            // 
            this.btnAddMacroMicroPause.Location = new System.Drawing.Point(206, 290);
            this.btnAddMacroMicroPause.Name = "btnAddMacroMicroPause";
            this.btnAddMacroMicroPause.Size = new System.Drawing.Size(60, 23);
            this.btnAddMacroMicroPause.TabIndex = 15;
            this.btnAddMacroMicroPause.Text = ". Pause";
            this.btnAddMacroMicroPause.UseVisualStyleBackColor = true;
            this.btnAddMacroMicroPause.Visible = false;
            this.btnAddMacroMicroPause.Click += new System.EventHandler(this.btnAddMacroMicroPause_Click);
            // 
            // btnAddMacroBigPause
            // 
            this.btnAddMacroBigPause.Location = new System.Drawing.Point(140, 290);
            this.btnAddMacroBigPause.Name = "btnAddMacroBigPause";
            this.btnAddMacroBigPause.Size = new System.Drawing.Size(60, 23);
            this.btnAddMacroBigPause.TabIndex = 14;
            this.btnAddMacroBigPause.Text = "! Pause";
            this.btnAddMacroBigPause.UseVisualStyleBackColor = true;
            this.btnAddMacroBigPause.Visible = false;
            this.btnAddMacroBigPause.Click += new System.EventHandler(this.btnAddMacroBigPause_Click);
            // 
            // lblMacroHelp
            // 
            this.lblMacroHelp.Location = new System.Drawing.Point(8, 271);
            this.lblMacroHelp.Name = "lblMacroHelp";
            this.lblMacroHelp.Size = new System.Drawing.Size(530, 13);
            this.lblMacroHelp.TabIndex = 11;
            this.lblMacroHelp.Text = "";
            this.lblMacroHelp.Visible = false;
            // 
            // pnlAHKRecordHelp
            // 
            this.pnlAHKRecordHelp.Controls.Add(this.label14);
            this.pnlAHKRecordHelp.BackColor = System.Drawing.Color.LightYellow;
            this.pnlAHKRecordHelp.Location = new System.Drawing.Point(251, 212);
            this.pnlAHKRecordHelp.Name = "pnlAHKRecordHelp";
            this.pnlAHKRecordHelp.Size = new System.Drawing.Size(254, 21);
            this.pnlAHKRecordHelp.TabIndex = 8;
            this.pnlAHKRecordHelp.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(4, 4);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(246, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Recording... press Ctrl+Q to stop.";
            // 
            // btnAHKTest
            // 
            this.btnAHKTest.Location = new System.Drawing.Point(89, 212);
            this.btnAHKTest.Name = "btnAHKTest";
            this.btnAHKTest.Size = new System.Drawing.Size(75, 23);
            this.btnAHKTest.TabIndex = 6;
            this.btnAHKTest.Text = "Test";
            this.btnAHKTest.UseVisualStyleBackColor = true;
            this.btnAHKTest.Click += new System.EventHandler(this.btnAHKTest_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(200, 6);
            // 
            // generateTouchFLowImagesToolStripMenuItem
            // 
            this.generateTouchFLowImagesToolStripMenuItem.Name = "generateTouchFLowImagesToolStripMenuItem";
            this.generateTouchFLowImagesToolStripMenuItem.Text = "&Generate Layout Images";
            this.generateTouchFLowImagesToolStripMenuItem.Click += new System.EventHandler(this.generateTouchFLowImagesToolStripMenuItem_Click);
            // 
            // tbButtonRotation
            // 
            this.tbButtonRotation.LargeChange = 15;
            this.tbButtonRotation.Location = new System.Drawing.Point(8, 27);
            this.tbButtonRotation.Maximum = 180;
            this.tbButtonRotation.Minimum = -180;
            this.tbButtonRotation.Name = "tbButtonRotation";
            this.tbButtonRotation.Size = new System.Drawing.Size(400, 45);
            this.tbButtonRotation.TabIndex = 1;
            this.tbButtonRotation.TickFrequency = 15;
            this.tbButtonRotation.VisibleChanged += new System.EventHandler(this.tbButtonRotation_VisibleChanged);
            this.tbButtonRotation.Scroll += new System.EventHandler(this.tbButtonRotation_Scroll);
            this.tbButtonRotation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbButtonRotation_MouseUp);
            // 
            // pnlRotateButtons
            // 
            this.pnlRotateButtons.Controls.Add(this.label30);
            this.pnlRotateButtons.Controls.Add(this.tbButtonRotation);
            this.pnlRotateButtons.Controls.Add(this.label29);
            this.pnlRotateButtons.Controls.Add(this.txtRotationDegrees);
            this.pnlRotateButtons.Controls.Add(this.btnHideRotation);
            this.pnlRotateButtons.Location = new System.Drawing.Point(0, 24);
            this.pnlRotateButtons.Name = "pnlRotateButtons";
            this.pnlRotateButtons.Size = new System.Drawing.Size(548, 554);
            this.pnlRotateButtons.TabIndex = 41;
            this.pnlRotateButtons.Visible = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(8, 8);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(197, 13);
            this.label30.TabIndex = 0;
            this.label30.Text = "Rotate the selected buttons";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(8, 81);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(55, 13);
            this.label29.TabIndex = 2;
            this.label29.Text = "Degrees:";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(0, 0);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(90, 13);
            this.label31.TabIndex = 0;
            this.label31.Text = "After executing:";
            // 
            // rbButtonTypeET
            // 
            this.rbButtonTypeET.AutoSize = true;
            this.rbButtonTypeET.Location = new System.Drawing.Point(312, 0);
            this.rbButtonTypeET.Name = "rbButtonTypeET";
            this.rbButtonTypeET.Size = new System.Drawing.Size(96, 17);
            this.rbButtonTypeET.TabIndex = 4;
            this.rbButtonTypeET.Text = "EventGhost";
            this.rbButtonTypeET.UseVisualStyleBackColor = true;
            this.rbButtonTypeET.CheckedChanged += new System.EventHandler(this.rbButtonTypeET_CheckedChanged);
            // 
            // pnlETCommand
            // 
            this.pnlETCommand.Controls.Add(this.lblETButtonName);
            this.pnlETCommand.Controls.Add(this.label33);
            this.pnlETCommand.Controls.Add(this.label68);
            this.pnlETCommand.Controls.Add(this.cbETCommandTerminator);
            this.pnlETCommand.Controls.Add(this.txtETCommand);
            this.pnlETCommand.Controls.Add(this.btnTestETCommand);
            this.pnlETCommand.Controls.Add(this.btnClearETCommand);
            this.pnlETCommand.Controls.Add(this.cbETFeedbackScript);
            this.pnlETCommand.Controls.Add(this.btnETFBScriptEdit);
            this.pnlETCommand.Controls.Add(this.txtETFeedbackScript);
            this.pnlETCommand.Controls.Add(this.cbETPreScript);
            this.pnlETCommand.Controls.Add(this.btnETPreScriptEdit);
            this.pnlETCommand.Controls.Add(this.txtETPreScript);
            this.pnlETCommand.Controls.Add(this.cbETPostScript);
            this.pnlETCommand.Controls.Add(this.btnETPostScriptEdit);
            this.pnlETCommand.Controls.Add(this.txtETPostScript);
            this.pnlETCommand.Controls.Add(this.lblETHost);
            this.pnlETCommand.Controls.Add(this.cbButtonRemoteHost);
            this.pnlETCommand.Controls.Add(this.btnAddEgHost);
            this.pnlETCommand.Controls.Add(this.btnConfirmETCommand);
            this.pnlETCommand.Controls.Add(this.btnCancelETCommand);
            this.pnlETCommand.Location = new System.Drawing.Point(0, 24);
            this.pnlETCommand.Name = "pnlETCommand";
            this.pnlETCommand.Size = new System.Drawing.Size(548, 554);
            this.pnlETCommand.TabIndex = 54;
            this.pnlETCommand.Visible = false;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(8, 30);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(100, 13);
            this.label33.TabIndex = 1;
            this.label33.Text = "Event:";
            // 
            // btnCancelETCommand
            // 
            this.btnCancelETCommand.Location = new System.Drawing.Point(89, 430);
            this.btnCancelETCommand.Name = "btnCancelETCommand";
            this.btnCancelETCommand.Size = new System.Drawing.Size(75, 23);
            this.btnCancelETCommand.TabIndex = 20;
            this.btnCancelETCommand.Text = "Cancel";
            this.btnCancelETCommand.UseVisualStyleBackColor = true;
            this.btnCancelETCommand.Click += new System.EventHandler(this.btnCancelETCommand_Click);
            // 
            // btnTestETCommand
            // 
            this.btnTestETCommand.Location = new System.Drawing.Point(8, 117);
            this.btnTestETCommand.Name = "btnTestETCommand";
            this.btnTestETCommand.Size = new System.Drawing.Size(75, 23);
            this.btnTestETCommand.TabIndex = 5;
            this.btnTestETCommand.Text = "Test";
            this.btnTestETCommand.UseVisualStyleBackColor = true;
            this.btnTestETCommand.Click += new System.EventHandler(this.btnETTest_Click);
            // 
            // btnClearETCommand
            // 
            this.btnClearETCommand.Location = new System.Drawing.Point(89, 117);
            this.btnClearETCommand.Name = "btnClearETCommand";
            this.btnClearETCommand.Size = new System.Drawing.Size(75, 23);
            this.btnClearETCommand.TabIndex = 6;
            this.btnClearETCommand.Text = "Clear";
            this.btnClearETCommand.UseVisualStyleBackColor = true;
            this.btnClearETCommand.Click += new System.EventHandler(this.btnClearETCommand_Click);
            // 
            // btnConfirmETCommand
            // 
            this.btnConfirmETCommand.Location = new System.Drawing.Point(8, 430);
            this.btnConfirmETCommand.Name = "btnConfirmETCommand";
            this.btnConfirmETCommand.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmETCommand.TabIndex = 19;
            this.btnConfirmETCommand.Text = "OK";
            this.btnConfirmETCommand.UseVisualStyleBackColor = true;
            this.btnConfirmETCommand.Click += new System.EventHandler(this.btnConfirmETCommand_Click);
            // 
            // txtETCommand
            // 
            this.txtETCommand.Location = new System.Drawing.Point(8, 54);
            this.txtETCommand.Multiline = true;
            this.txtETCommand.Name = "txtETCommand";
            this.txtETCommand.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtETCommand.Size = new System.Drawing.Size(530, 57);
            this.txtETCommand.TabIndex = 4;
            // 
            // pnlArrangeActivities
            // 
            this.pnlArrangeActivities.Controls.Add(this.label34);
            this.pnlArrangeActivities.Controls.Add(this.rbArrangeByLocation);
            this.pnlArrangeActivities.Controls.Add(this.rbArrangeByActivity);
            this.pnlArrangeActivities.Controls.Add(this.pnlArrangeByLocation);
            this.pnlArrangeActivities.Controls.Add(this.pnlArrangeByActivity);
            this.pnlArrangeActivities.Controls.Add(this.btnConfirmArrangeActivities);
            this.pnlArrangeActivities.Controls.Add(this.btnCancelArrangeActivities);
            this.pnlArrangeActivities.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlArrangeActivities.Location = new System.Drawing.Point(53, 64);
            this.pnlArrangeActivities.Name = "pnlArrangeActivities";
            this.pnlArrangeActivities.Size = new System.Drawing.Size(442, 326);
            this.pnlArrangeActivities.TabIndex = 32;
            this.pnlArrangeActivities.Visible = false;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(8, 8);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(134, 13);
            this.label34.TabIndex = 0;
            this.label34.Text = "Arrange activities";
            // 
            // pnlArrangeByLocation
            // 
            this.pnlArrangeByLocation.Controls.Add(this.label36);
            this.pnlArrangeByLocation.Controls.Add(this.label35);
            this.pnlArrangeByLocation.Controls.Add(this.lstArrangeLocations);
            this.pnlArrangeByLocation.Controls.Add(this.btnArrangeLocationUp);
            this.pnlArrangeByLocation.Controls.Add(this.btnArrangeLocationDown);
            this.pnlArrangeByLocation.Controls.Add(this.lstArrangeLocationActivities);
            this.pnlArrangeByLocation.Controls.Add(this.btnArrangeLocationActivityUp);
            this.pnlArrangeByLocation.Controls.Add(this.btnArrangeLocationActivityDown);
            this.pnlArrangeByLocation.Location = new System.Drawing.Point(8, 50);
            this.pnlArrangeByLocation.Name = "pnlArrangeByLocation";
            this.pnlArrangeByLocation.Size = new System.Drawing.Size(426, 239);
            this.pnlArrangeByLocation.TabIndex = 3;
            // 
            // rbArrangeByActivity
            // 
            this.rbArrangeByActivity.AutoSize = true;
            this.rbArrangeByActivity.Location = new System.Drawing.Point(117, 27);
            this.rbArrangeByActivity.Name = "rbArrangeByActivity";
            this.rbArrangeByActivity.Size = new System.Drawing.Size(103, 17);
            this.rbArrangeByActivity.TabIndex = 2;
            this.rbArrangeByActivity.Text = "By activity";
            this.rbArrangeByActivity.UseVisualStyleBackColor = true;
            this.rbArrangeByActivity.CheckedChanged += new System.EventHandler(this.rbArrangeByActivity_CheckedChanged);
            // 
            // rbArrangeByLocation
            // 
            this.rbArrangeByLocation.AutoSize = true;
            this.rbArrangeByLocation.Checked = true;
            this.rbArrangeByLocation.Location = new System.Drawing.Point(8, 27);
            this.rbArrangeByLocation.Name = "rbArrangeByLocation";
            this.rbArrangeByLocation.Size = new System.Drawing.Size(103, 17);
            this.rbArrangeByLocation.TabIndex = 1;
            this.rbArrangeByLocation.Text = "By location";
            this.rbArrangeByLocation.UseVisualStyleBackColor = true;
            this.rbArrangeByLocation.CheckedChanged += new System.EventHandler(this.rbArrangeByLocation_CheckedChanged);
            // 
            // btnArrangeLocationUp
            // 
            this.btnArrangeLocationUp.Location = new System.Drawing.Point(186, 59);
            this.btnArrangeLocationUp.Name = "btnArrangeLocationUp";
            this.btnArrangeLocationUp.Size = new System.Drawing.Size(24, 60);
            this.btnArrangeLocationUp.TabIndex = 3;
            this.btnArrangeLocationUp.Text = "Up";
            this.btnArrangeLocationUp.UseVisualStyleBackColor = true;
            this.btnArrangeLocationUp.Click += new System.EventHandler(this.btnArrangeLocationUp_Click);
            // 
            // lstArrangeLocationActivities
            // 
            this.lstArrangeLocationActivities.Location = new System.Drawing.Point(216, 19);
            this.lstArrangeLocationActivities.Name = "lstArrangeLocationActivities";
            this.lstArrangeLocationActivities.Size = new System.Drawing.Size(180, 220);
            this.lstArrangeLocationActivities.TabIndex = 5;
            // 
            // lstArrangeLocations
            // 
            this.lstArrangeLocations.Location = new System.Drawing.Point(0, 19);
            this.lstArrangeLocations.Name = "lstArrangeLocations";
            this.lstArrangeLocations.Size = new System.Drawing.Size(180, 220);
            this.lstArrangeLocations.TabIndex = 2;
            this.lstArrangeLocations.SelectedIndexChanged += new System.EventHandler(this.lstArrangeLocations_SelectedIndexChanged);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(0, 0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(78, 13);
            this.label36.TabIndex = 0;
            this.label36.Text = "Locations:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(216, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(85, 13);
            this.label35.TabIndex = 1;
            this.label35.Text = "Activities:";
            // 
            // btnArrangeLocationActivityDown
            // 
            this.btnArrangeLocationActivityDown.Location = new System.Drawing.Point(402, 125);
            this.btnArrangeLocationActivityDown.Name = "btnArrangeLocationActivityDown";
            this.btnArrangeLocationActivityDown.Size = new System.Drawing.Size(24, 60);
            this.btnArrangeLocationActivityDown.TabIndex = 7;
            this.btnArrangeLocationActivityDown.Text = "Dn";
            this.btnArrangeLocationActivityDown.UseVisualStyleBackColor = true;
            this.btnArrangeLocationActivityDown.Click += new System.EventHandler(this.btnArrangeLocationActivityDown_Click);
            // 
            // btnArrangeLocationActivityUp
            // 
            this.btnArrangeLocationActivityUp.Location = new System.Drawing.Point(402, 59);
            this.btnArrangeLocationActivityUp.Name = "btnArrangeLocationActivityUp";
            this.btnArrangeLocationActivityUp.Size = new System.Drawing.Size(24, 60);
            this.btnArrangeLocationActivityUp.TabIndex = 6;
            this.btnArrangeLocationActivityUp.Text = "Up";
            this.btnArrangeLocationActivityUp.UseVisualStyleBackColor = true;
            this.btnArrangeLocationActivityUp.Click += new System.EventHandler(this.btnArrangeLocationActivityUp_Click);
            // 
            // btnArrangeLocationDown
            // 
            this.btnArrangeLocationDown.Location = new System.Drawing.Point(186, 125);
            this.btnArrangeLocationDown.Name = "btnArrangeLocationDown";
            this.btnArrangeLocationDown.Size = new System.Drawing.Size(24, 60);
            this.btnArrangeLocationDown.TabIndex = 4;
            this.btnArrangeLocationDown.Text = "Dn";
            this.btnArrangeLocationDown.UseVisualStyleBackColor = true;
            this.btnArrangeLocationDown.Click += new System.EventHandler(this.btnArrangeLocationDown_Click);
            // 
            // arrangeActivitiesForDeviceToolStripMenuItem
            // 
            this.arrangeActivitiesForDeviceToolStripMenuItem.Name = "arrangeActivitiesForDeviceToolStripMenuItem";
            this.arrangeActivitiesForDeviceToolStripMenuItem.Text = "&Arrange Activities...";
            this.arrangeActivitiesForDeviceToolStripMenuItem.Click += new System.EventHandler(this.arrangeActivitiesForDeviceToolStripMenuItem_Click);
            // 
            // pnlArrangeByActivity
            // 
            this.pnlArrangeByActivity.Controls.Add(this.label37);
            this.pnlArrangeByActivity.Controls.Add(this.lstArrangeActivities);
            this.pnlArrangeByActivity.Controls.Add(this.btnArrangeActivityUp);
            this.pnlArrangeByActivity.Controls.Add(this.btnArrangeActivityDown);
            this.pnlArrangeByActivity.Location = new System.Drawing.Point(8, 50);
            this.pnlArrangeByActivity.Name = "pnlArrangeByActivity";
            this.pnlArrangeByActivity.Size = new System.Drawing.Size(426, 239);
            this.pnlArrangeByActivity.TabIndex = 4;
            this.pnlArrangeByActivity.Visible = false;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(0, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(85, 13);
            this.label37.TabIndex = 0;
            this.label37.Text = "Activities:";
            // 
            // btnArrangeActivityDown
            // 
            this.btnArrangeActivityDown.Location = new System.Drawing.Point(402, 125);
            this.btnArrangeActivityDown.Name = "btnArrangeActivityDown";
            this.btnArrangeActivityDown.Size = new System.Drawing.Size(24, 60);
            this.btnArrangeActivityDown.TabIndex = 3;
            this.btnArrangeActivityDown.Text = "Dn";
            this.btnArrangeActivityDown.UseVisualStyleBackColor = true;
            this.btnArrangeActivityDown.Click += new System.EventHandler(this.btnArrangeActivityDown_Click);
            // 
            // btnArrangeActivityUp
            // 
            this.btnArrangeActivityUp.Location = new System.Drawing.Point(402, 59);
            this.btnArrangeActivityUp.Name = "btnArrangeActivityUp";
            this.btnArrangeActivityUp.Size = new System.Drawing.Size(24, 60);
            this.btnArrangeActivityUp.TabIndex = 2;
            this.btnArrangeActivityUp.Text = "Up";
            this.btnArrangeActivityUp.UseVisualStyleBackColor = true;
            this.btnArrangeActivityUp.Click += new System.EventHandler(this.btnArrangeActivityUp_Click);
            // 
            // lstArrangeActivities
            // 
            this.lstArrangeActivities.Location = new System.Drawing.Point(0, 19);
            this.lstArrangeActivities.Name = "lstArrangeActivities";
            this.lstArrangeActivities.Size = new System.Drawing.Size(396, 220);
            this.lstArrangeActivities.TabIndex = 1;
            // 
            // remoteToolStripMenuItem
            // 
            this.remoteToolStripMenuItem.Name = "remoteToolStripMenuItem";
            this.remoteToolStripMenuItem.Text = "PC Rem&ote...";
            this.remoteToolStripMenuItem.Click += new System.EventHandler(this.remoteToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(200, 6);
            // 
            // txtRotationDegrees
            // 
            this.txtRotationDegrees.Location = new System.Drawing.Point(69, 78);
            this.txtRotationDegrees.Name = "txtRotationDegrees";
            this.txtRotationDegrees.Size = new System.Drawing.Size(60, 20);
            this.txtRotationDegrees.TabIndex = 3;
            this.txtRotationDegrees.Text = "0";
            this.txtRotationDegrees.TextChanged += new System.EventHandler(this.txtRotationDegrees_TextChanged);
            // 
            // btnHideRotation
            // 
            this.btnHideRotation.Location = new System.Drawing.Point(8, 104);
            this.btnHideRotation.Name = "btnHideRotation";
            this.btnHideRotation.Size = new System.Drawing.Size(75, 23);
            this.btnHideRotation.TabIndex = 4;
            this.btnHideRotation.Text = "Done";
            this.btnHideRotation.UseVisualStyleBackColor = true;
            this.btnHideRotation.Click += new System.EventHandler(this.btnHideRotation_Click);
            // 
            // pnlExportActivities
            // 
            this.pnlExportActivities.Controls.Add(this.label38);
            this.pnlExportActivities.Controls.Add(this.clbExportActivities);
            this.pnlExportActivities.Controls.Add(this.cbExportActivityIncludeBackground);
            this.pnlExportActivities.Controls.Add(this.cbExportActivityIncludeButtons);
            this.pnlExportActivities.Controls.Add(this.cbExportActivityToSingleFile);
            this.pnlExportActivities.Controls.Add(this.cbExportActivityIncludeScriptFiles);
            this.pnlExportActivities.Controls.Add(this.clbExportScriptFiles);
            this.pnlExportActivities.Controls.Add(this.btnConfirmExportActivities);
            this.pnlExportActivities.Controls.Add(this.btnClearExportActivities);
            this.pnlExportActivities.Controls.Add(this.btnCancelExportActivities);
            this.pnlExportActivities.Location = new System.Drawing.Point(0, 24);
            this.pnlExportActivities.Name = "pnlExportActivities";
            this.pnlExportActivities.Size = new System.Drawing.Size(548, 554);
            this.pnlExportActivities.TabIndex = 74;
            this.pnlExportActivities.Visible = false;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(8, 8);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(127, 13);
            this.label38.TabIndex = 0;
            this.label38.Text = "Export activities";
            // 
            // btnCancelExportActivities
            // 
            this.btnCancelExportActivities.Location = new System.Drawing.Point(170, 455);
            this.btnCancelExportActivities.Name = "btnCancelExportActivities";
            this.btnCancelExportActivities.Size = new System.Drawing.Size(75, 23);
            this.btnCancelExportActivities.TabIndex = 9;
            this.btnCancelExportActivities.Text = "Cancel";
            this.btnCancelExportActivities.UseVisualStyleBackColor = true;
            this.btnCancelExportActivities.Click += new System.EventHandler(this.btnCancelExportActivities_Click);
            // 
            // btnClearExportActivities
            // 
            this.btnClearExportActivities.Location = new System.Drawing.Point(89, 455);
            this.btnClearExportActivities.Name = "btnClearExportActivities";
            this.btnClearExportActivities.Size = new System.Drawing.Size(75, 23);
            this.btnClearExportActivities.TabIndex = 8;
            this.btnClearExportActivities.Text = "Clear";
            this.btnClearExportActivities.UseVisualStyleBackColor = true;
            this.btnClearExportActivities.Click += new System.EventHandler(this.btnClearExportActivities_Click);
            // 
            // btnConfirmExportActivities
            // 
            this.btnConfirmExportActivities.Location = new System.Drawing.Point(8, 455);
            this.btnConfirmExportActivities.Name = "btnConfirmExportActivities";
            this.btnConfirmExportActivities.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmExportActivities.TabIndex = 7;
            this.btnConfirmExportActivities.Text = "Export";
            this.btnConfirmExportActivities.UseVisualStyleBackColor = true;
            this.btnConfirmExportActivities.Click += new System.EventHandler(this.btnConfirmExportActivities_Click);
            // 
            // clbExportActivities
            // 
            this.clbExportActivities.CheckOnClick = true;
            this.clbExportActivities.Location = new System.Drawing.Point(8, 27);
            this.clbExportActivities.Name = "clbExportActivities";
            this.clbExportActivities.Size = new System.Drawing.Size(530, 250);
            this.clbExportActivities.TabIndex = 1;
            // 
            // cbExportActivityIncludeBackground
            // 
            this.cbExportActivityIncludeBackground.AutoSize = true;
            this.cbExportActivityIncludeBackground.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbExportActivityIncludeBackground.Checked = true;
            this.cbExportActivityIncludeBackground.Location = new System.Drawing.Point(8, 283);
            this.cbExportActivityIncludeBackground.Name = "cbExportActivityIncludeBackground";
            this.cbExportActivityIncludeBackground.Size = new System.Drawing.Size(180, 17);
            this.cbExportActivityIncludeBackground.TabIndex = 2;
            this.cbExportActivityIncludeBackground.Text = "Include the background";
            this.cbExportActivityIncludeBackground.UseVisualStyleBackColor = true;
            // 
            // cbExportActivityIncludeButtons
            // 
            this.cbExportActivityIncludeButtons.AutoSize = true;
            this.cbExportActivityIncludeButtons.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbExportActivityIncludeButtons.Checked = true;
            this.cbExportActivityIncludeButtons.Location = new System.Drawing.Point(194, 283);
            this.cbExportActivityIncludeButtons.Name = "cbExportActivityIncludeButtons";
            this.cbExportActivityIncludeButtons.Size = new System.Drawing.Size(201, 17);
            this.cbExportActivityIncludeButtons.TabIndex = 3;
            this.cbExportActivityIncludeButtons.Text = "Include the button images";
            this.cbExportActivityIncludeButtons.UseVisualStyleBackColor = true;
            // 
            // selectedActivitiesToolStripMenuItem
            // 
            this.selectedActivitiesToolStripMenuItem.Name = "selectedActivitiesToolStripMenuItem";
            this.selectedActivitiesToolStripMenuItem.Text = "&Selected Activities...";
            this.selectedActivitiesToolStripMenuItem.Click += new System.EventHandler(this.selectedActivitiesToolStripMenuItem_Click);
            // 
            // pnlImportActivities
            // 
            this.pnlImportActivities.Controls.Add(this.label41);
            this.pnlImportActivities.Controls.Add(this.lblImportFileName);
            this.pnlImportActivities.Controls.Add(this.cbImportLocationName);
            this.pnlImportActivities.Controls.Add(this.cbImportSelectedLocation);
            this.pnlImportActivities.Controls.Add(this.lblImportLayoutLocation);
            this.pnlImportActivities.Controls.Add(this.cbImportActivityName);
            this.pnlImportActivities.Controls.Add(this.txtImportRenamedActivity);
            this.pnlImportActivities.Controls.Add(this.lblImportLayoutActivity);
            this.pnlImportActivities.Controls.Add(this.txtImportLayoutUniqueName);
            this.pnlImportActivities.Controls.Add(this.lblImportDevicePrefix);
            this.pnlImportActivities.Controls.Add(this.txtImportDevicePrefix);
            this.pnlImportActivities.Controls.Add(this.cbImportLayoutOnly);
            this.pnlImportActivities.Controls.Add(this.label40);
            this.pnlImportActivities.Controls.Add(this.label39);
            this.pnlImportActivities.Controls.Add(this.clbImportActivityDevices);
            this.pnlImportActivities.Controls.Add(this.clbImportLayoutDevice);
            this.pnlImportActivities.Controls.Add(this.clbImportIncludeButtons);
            this.pnlImportActivities.Controls.Add(this.cbImportIncludeBackground);
            this.pnlImportActivities.Controls.Add(this.lblNewImportBackgroundName);
            this.pnlImportActivities.Controls.Add(this.label71);
            this.pnlImportActivities.Controls.Add(this.clbImportIncludeScriptFiles);
            this.pnlImportActivities.Controls.Add(this.btnConfirmActivityImport);
            this.pnlImportActivities.Controls.Add(this.btnCancelActivityImport);
            this.pnlImportActivities.Location = new System.Drawing.Point(0, 24);
            this.pnlImportActivities.Name = "pnlImportActivities";
            this.pnlImportActivities.Size = new System.Drawing.Size(548, 554);
            this.pnlImportActivities.TabIndex = 75;
            this.pnlImportActivities.Visible = false;
            // 
            // clbImportActivityDevices
            // 
            this.clbImportActivityDevices.CheckOnClick = true;
            this.clbImportActivityDevices.Location = new System.Drawing.Point(8, 125);
            this.clbImportActivityDevices.Name = "clbImportActivityDevices";
            this.clbImportActivityDevices.Size = new System.Drawing.Size(260, 160);
            this.clbImportActivityDevices.TabIndex = 14;
            // 
            // cbImportIncludeBackground
            // 
            this.cbImportIncludeBackground.Location = new System.Drawing.Point(8, 291);
            this.cbImportIncludeBackground.Name = "cbImportIncludeBackground";
            this.cbImportIncludeBackground.Size = new System.Drawing.Size(220, 17);
            this.cbImportIncludeBackground.TabIndex = 17;
            this.cbImportIncludeBackground.Text = "Include background";
            this.cbImportIncludeBackground.UseVisualStyleBackColor = true;
            this.cbImportIncludeBackground.CheckedChanged += new System.EventHandler(this.cbImportIncludeBackground_CheckedChanged);
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(274, 106);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(250, 13);
            this.label39.TabIndex = 13;
            this.label39.Text = "Button packs:";
            // 
            // btnCancelActivityImport
            // 
            this.btnCancelActivityImport.Location = new System.Drawing.Point(89, 430);
            this.btnCancelActivityImport.Name = "btnCancelActivityImport";
            this.btnCancelActivityImport.Size = new System.Drawing.Size(75, 23);
            this.btnCancelActivityImport.TabIndex = 22;
            this.btnCancelActivityImport.Text = "Cancel";
            this.btnCancelActivityImport.UseVisualStyleBackColor = true;
            this.btnCancelActivityImport.Click += new System.EventHandler(this.btnCancelActivityImport_Click);
            // 
            // btnConfirmActivityImport
            // 
            this.btnConfirmActivityImport.Location = new System.Drawing.Point(8, 430);
            this.btnConfirmActivityImport.Name = "btnConfirmActivityImport";
            this.btnConfirmActivityImport.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmActivityImport.TabIndex = 21;
            this.btnConfirmActivityImport.Text = "Import";
            this.btnConfirmActivityImport.UseVisualStyleBackColor = true;
            this.btnConfirmActivityImport.Click += new System.EventHandler(this.btnConfirmActivityImport_Click);
            // 
            // cbImportActivityName
            // 
            this.cbImportActivityName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbImportActivityName.Checked = true;
            this.cbImportActivityName.Location = new System.Drawing.Point(8, 56);
            this.cbImportActivityName.Name = "cbImportActivityName";
            this.cbImportActivityName.Size = new System.Drawing.Size(90, 17);
            this.cbImportActivityName.TabIndex = 5;
            this.cbImportActivityName.Text = "Activity:";
            this.cbImportActivityName.UseVisualStyleBackColor = true;
            this.cbImportActivityName.CheckedChanged += new System.EventHandler(this.cbImportActivityName_CheckedChanged);
            // 
            // clbImportIncludeButtons
            // 
            this.clbImportIncludeButtons.CheckOnClick = true;
            this.clbImportIncludeButtons.Location = new System.Drawing.Point(276, 125);
            this.clbImportIncludeButtons.Name = "clbImportIncludeButtons";
            this.clbImportIncludeButtons.Size = new System.Drawing.Size(262, 160);
            this.clbImportIncludeButtons.TabIndex = 16;
            this.clbImportIncludeButtons.SelectedIndexChanged += new System.EventHandler(this.clbImportIncludeButtons_SelectedIndexChanged);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(8, 8);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(113, 13);
            this.label41.TabIndex = 0;
            this.label41.Text = "Import activity";
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(8, 106);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(260, 13);
            this.label40.TabIndex = 12;
            this.label40.Text = "Devices:";
            // 
            // lblImportFileName
            // 
            this.lblImportFileName.Location = new System.Drawing.Point(127, 8);
            this.lblImportFileName.Name = "lblImportFileName";
            this.lblImportFileName.Size = new System.Drawing.Size(400, 13);
            this.lblImportFileName.TabIndex = 1;
            this.lblImportFileName.Text = "";
            // 
            // cbImportSelectedLocation
            // 
            this.cbImportSelectedLocation.Location = new System.Drawing.Point(104, 27);
            this.cbImportSelectedLocation.Name = "cbImportSelectedLocation";
            this.cbImportSelectedLocation.Size = new System.Drawing.Size(250, 21);
            this.cbImportSelectedLocation.TabIndex = 3;
            // 
            // cbImportLocationName
            // 
            this.cbImportLocationName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbImportLocationName.Checked = true;
            this.cbImportLocationName.Location = new System.Drawing.Point(8, 29);
            this.cbImportLocationName.Name = "cbImportLocationName";
            this.cbImportLocationName.Size = new System.Drawing.Size(90, 17);
            this.cbImportLocationName.TabIndex = 2;
            this.cbImportLocationName.Text = "Location:";
            this.cbImportLocationName.UseVisualStyleBackColor = true;
            this.cbImportLocationName.CheckedChanged += new System.EventHandler(this.cbImportLocationName_CheckedChanged);
            // 
            // txtImportDevicePrefix
            // 
            this.txtImportDevicePrefix.Location = new System.Drawing.Point(104, 80);
            this.txtImportDevicePrefix.Name = "txtImportDevicePrefix";
            this.txtImportDevicePrefix.Size = new System.Drawing.Size(120, 20);
            this.txtImportDevicePrefix.TabIndex = 10;
            this.txtImportDevicePrefix.TextChanged += new System.EventHandler(this.txtImportDevicePrefix_TextChanged);
            // 
            // txtImportRenamedActivity
            // 
            this.txtImportRenamedActivity.Location = new System.Drawing.Point(104, 54);
            this.txtImportRenamedActivity.Name = "txtImportRenamedActivity";
            this.txtImportRenamedActivity.Size = new System.Drawing.Size(250, 20);
            this.txtImportRenamedActivity.TabIndex = 6;
            // 
            // lblImportDevicePrefix
            // 
            this.lblImportDevicePrefix.Location = new System.Drawing.Point(8, 83);
            this.lblImportDevicePrefix.Name = "lblImportDevicePrefix";
            this.lblImportDevicePrefix.Size = new System.Drawing.Size(90, 13);
            this.lblImportDevicePrefix.TabIndex = 9;
            this.lblImportDevicePrefix.Text = "Device prefix:";
            // 
            // cbImportLayoutOnly
            // 
            this.cbImportLayoutOnly.AutoSize = true;
            this.cbImportLayoutOnly.Location = new System.Drawing.Point(280, 82);
            this.cbImportLayoutOnly.Name = "cbImportLayoutOnly";
            this.cbImportLayoutOnly.Size = new System.Drawing.Size(180, 17);
            this.cbImportLayoutOnly.TabIndex = 11;
            this.cbImportLayoutOnly.Text = "Import the layout only";
            this.cbImportLayoutOnly.UseVisualStyleBackColor = true;
            this.cbImportLayoutOnly.CheckedChanged += new System.EventHandler(this.cbImportLayoutOnly_CheckedChanged);
            // 
            // lblImportLayoutLocation
            // 
            this.lblImportLayoutLocation.Location = new System.Drawing.Point(104, 27);
            this.lblImportLayoutLocation.Name = "lblImportLayoutLocation";
            this.lblImportLayoutLocation.Size = new System.Drawing.Size(250, 13);
            this.lblImportLayoutLocation.TabIndex = 4;
            this.lblImportLayoutLocation.Text = "";
            this.lblImportLayoutLocation.Visible = false;
            // 
            // lblImportLayoutActivity
            // 
            this.lblImportLayoutActivity.AutoSize = true;
            this.lblImportLayoutActivity.Location = new System.Drawing.Point(104, 54);
            this.lblImportLayoutActivity.Name = "lblImportLayoutActivity";
            this.lblImportLayoutActivity.Size = new System.Drawing.Size(10, 13);
            this.lblImportLayoutActivity.TabIndex = 7;
            this.lblImportLayoutActivity.Text = "";
            this.lblImportLayoutActivity.Visible = false;
            // 
            // clbImportLayoutDevice
            // 
            this.clbImportLayoutDevice.CheckOnClick = true;
            this.clbImportLayoutDevice.Location = new System.Drawing.Point(8, 125);
            this.clbImportLayoutDevice.Name = "clbImportLayoutDevice";
            this.clbImportLayoutDevice.Size = new System.Drawing.Size(260, 160);
            this.clbImportLayoutDevice.TabIndex = 15;
            this.clbImportLayoutDevice.Visible = false;
            // 
            // txtImportLayoutUniqueName
            // 
            this.txtImportLayoutUniqueName.Location = new System.Drawing.Point(200, 54);
            this.txtImportLayoutUniqueName.Name = "txtImportLayoutUniqueName";
            this.txtImportLayoutUniqueName.Size = new System.Drawing.Size(200, 20);
            this.txtImportLayoutUniqueName.TabIndex = 8;
            this.txtImportLayoutUniqueName.Visible = false;
            this.txtImportLayoutUniqueName.TextChanged += new System.EventHandler(this.txtImportLayoutUniqueName_TextChanged);
            // 
            // rbButtonTypeGesturePad
            // 
            this.rbButtonTypeGesturePad.AutoSize = true;
            this.rbButtonTypeGesturePad.Location = new System.Drawing.Point(322, 0);
            this.rbButtonTypeGesturePad.Name = "rbButtonTypeGesturePad";
            this.rbButtonTypeGesturePad.Size = new System.Drawing.Size(103, 17);
            this.rbButtonTypeGesturePad.TabIndex = 4;
            this.rbButtonTypeGesturePad.Text = "Gesture Pad";
            this.rbButtonTypeGesturePad.UseVisualStyleBackColor = true;
            this.rbButtonTypeGesturePad.CheckedChanged += new System.EventHandler(this.rbButtonTypeGesturePad_CheckedChanged);
            // 
            // pnlDefineGesturePad
            // 
            this.pnlDefineGesturePad.Controls.Add(this.pnlSelectGestureAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblDefineGesturePad);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureSwipeUp);
            this.pnlDefineGesturePad.Controls.Add(this.btnGestureSwipeUpAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureSwipeUpAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureSwipeUpActionType);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureHoldUp);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureSwipeDown);
            this.pnlDefineGesturePad.Controls.Add(this.btnGestureSwipeDownAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureSwipeDownAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureSwipeDownActionType);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureHoldDown);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureSwipeLeft);
            this.pnlDefineGesturePad.Controls.Add(this.btnGestureSwipeLeftAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureSwipeLeftAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureSwipeLeftActionType);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureHoldLeft);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureSwipeRight);
            this.pnlDefineGesturePad.Controls.Add(this.btnGestureSwipeRightAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureSwipeRightAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureSwipeRightActionType);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureHoldRight);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureRotateLeft);
            this.pnlDefineGesturePad.Controls.Add(this.btnGestureRotateLeftAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureRotateLeftAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureRotateLeftActionType);
            this.pnlDefineGesturePad.Controls.Add(this.label138);
            this.pnlDefineGesturePad.Controls.Add(this.nudGPRotateLeftTolerance);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureRotateRight);
            this.pnlDefineGesturePad.Controls.Add(this.btnGestureRotateRightAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureRotateRightAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureRotateRightActionType);
            this.pnlDefineGesturePad.Controls.Add(this.label139);
            this.pnlDefineGesturePad.Controls.Add(this.nudGPRotateRightTolerance);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureSingleTap);
            this.pnlDefineGesturePad.Controls.Add(this.btnGestureSingleTapAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureSingleTapAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureSingleTapActionType);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureTap2Stage);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureDoubleTap);
            this.pnlDefineGesturePad.Controls.Add(this.btnGestureDoubleTapAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureDoubleTapAction);
            this.pnlDefineGesturePad.Controls.Add(this.lblGestureDoubleTapActionType);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureDoubleTap2Stage);
            this.pnlDefineGesturePad.Controls.Add(this.cbGestureMousePad);
            this.pnlDefineGesturePad.Controls.Add(this.rbGestureMousePadInternal);
            this.pnlDefineGesturePad.Controls.Add(this.rbGestureMousePadExternal);
            this.pnlDefineGesturePad.Controls.Add(this.cbGesturePadSwipeVelocity);
            this.pnlDefineGesturePad.Controls.Add(this.label18);
            this.pnlDefineGesturePad.Controls.Add(this.nudGPRepeatInterval);
            this.pnlDefineGesturePad.Controls.Add(this.btnConfirmGesturePad);
            this.pnlDefineGesturePad.Controls.Add(this.btnCancelGesturePad);
            this.pnlDefineGesturePad.Location = new System.Drawing.Point(0, 24);
            this.pnlDefineGesturePad.Name = "pnlDefineGesturePad";
            this.pnlDefineGesturePad.Size = new System.Drawing.Size(548, 554);
            this.pnlDefineGesturePad.TabIndex = 65;
            this.pnlDefineGesturePad.Visible = false;
            // 
            // lblDefineGesturePad
            // 
            this.lblDefineGesturePad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDefineGesturePad.Location = new System.Drawing.Point(8, 8);
            this.lblDefineGesturePad.Name = "lblDefineGesturePad";
            this.lblDefineGesturePad.Size = new System.Drawing.Size(530, 13);
            this.lblDefineGesturePad.TabIndex = 0;
            this.lblDefineGesturePad.Text = "Gesture Pad";
            // 
            // btnCancelGesturePad
            // 
            this.btnCancelGesturePad.Location = new System.Drawing.Point(89, 308);
            this.btnCancelGesturePad.Name = "btnCancelGesturePad";
            this.btnCancelGesturePad.Size = new System.Drawing.Size(75, 23);
            this.btnCancelGesturePad.TabIndex = 50;
            this.btnCancelGesturePad.Text = "Cancel";
            this.btnCancelGesturePad.UseVisualStyleBackColor = true;
            this.btnCancelGesturePad.Click += new System.EventHandler(this.btnCancelGesturePad_Click);
            // 
            // btnConfirmGesturePad
            // 
            this.btnConfirmGesturePad.Location = new System.Drawing.Point(8, 308);
            this.btnConfirmGesturePad.Name = "btnConfirmGesturePad";
            this.btnConfirmGesturePad.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmGesturePad.TabIndex = 49;
            this.btnConfirmGesturePad.Text = "OK";
            this.btnConfirmGesturePad.UseVisualStyleBackColor = true;
            this.btnConfirmGesturePad.Click += new System.EventHandler(this.btnConfirmGesturePad_Click);
            // 
            // cbGestureSwipeUp
            // 
            this.cbGestureSwipeUp.Location = new System.Drawing.Point(8, 29);
            this.cbGestureSwipeUp.Name = "cbGestureSwipeUp";
            this.cbGestureSwipeUp.Size = new System.Drawing.Size(95, 17);
            this.cbGestureSwipeUp.TabIndex = 1;
            this.cbGestureSwipeUp.Text = "Swipe up";
            this.cbGestureSwipeUp.UseVisualStyleBackColor = true;
            this.cbGestureSwipeUp.CheckedChanged += new System.EventHandler(this.cbGestureSwipeUp_CheckedChanged);
            // 
            // cbGestureSwipeRight
            // 
            this.cbGestureSwipeRight.Location = new System.Drawing.Point(8, 116);
            this.cbGestureSwipeRight.Name = "cbGestureSwipeRight";
            this.cbGestureSwipeRight.Size = new System.Drawing.Size(95, 17);
            this.cbGestureSwipeRight.TabIndex = 16;
            this.cbGestureSwipeRight.Text = "Swipe right";
            this.cbGestureSwipeRight.UseVisualStyleBackColor = true;
            this.cbGestureSwipeRight.CheckedChanged += new System.EventHandler(this.cbGestureSwipeRight_CheckedChanged);
            // 
            // cbGestureSwipeLeft
            // 
            this.cbGestureSwipeLeft.Location = new System.Drawing.Point(8, 87);
            this.cbGestureSwipeLeft.Name = "cbGestureSwipeLeft";
            this.cbGestureSwipeLeft.Size = new System.Drawing.Size(95, 17);
            this.cbGestureSwipeLeft.TabIndex = 11;
            this.cbGestureSwipeLeft.Text = "Swipe left";
            this.cbGestureSwipeLeft.UseVisualStyleBackColor = true;
            this.cbGestureSwipeLeft.CheckedChanged += new System.EventHandler(this.cbGestureSwipeLeft_CheckedChanged);
            // 
            // cbGestureSwipeDown
            // 
            this.cbGestureSwipeDown.Location = new System.Drawing.Point(8, 58);
            this.cbGestureSwipeDown.Name = "cbGestureSwipeDown";
            this.cbGestureSwipeDown.Size = new System.Drawing.Size(95, 17);
            this.cbGestureSwipeDown.TabIndex = 6;
            this.cbGestureSwipeDown.Text = "Swipe down";
            this.cbGestureSwipeDown.UseVisualStyleBackColor = true;
            this.cbGestureSwipeDown.CheckedChanged += new System.EventHandler(this.cbGestureSwipeDown_CheckedChanged);
            // 
            // btnGestureSwipeUpAction
            // 
            this.btnGestureSwipeUpAction.Location = new System.Drawing.Point(109, 27);
            this.btnGestureSwipeUpAction.Name = "btnGestureSwipeUpAction";
            this.btnGestureSwipeUpAction.Size = new System.Drawing.Size(30, 23);
            this.btnGestureSwipeUpAction.TabIndex = 2;
            this.btnGestureSwipeUpAction.Text = "...";
            this.btnGestureSwipeUpAction.UseVisualStyleBackColor = true;
            this.btnGestureSwipeUpAction.Click += new System.EventHandler(this.btnGestureSwipeUpAction_Click);
            // 
            // lblGestureSwipeRightAction
            // 
            this.lblGestureSwipeRightAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblGestureSwipeRightAction.Location = new System.Drawing.Point(145, 117);
            this.lblGestureSwipeRightAction.Name = "lblGestureSwipeRightAction";
            this.lblGestureSwipeRightAction.Size = new System.Drawing.Size(240, 17);
            this.lblGestureSwipeRightAction.TabIndex = 18;
            this.lblGestureSwipeRightAction.Text = "";
            // 
            // lblGestureSwipeLeftAction
            // 
            this.lblGestureSwipeLeftAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblGestureSwipeLeftAction.Location = new System.Drawing.Point(145, 88);
            this.lblGestureSwipeLeftAction.Name = "lblGestureSwipeLeftAction";
            this.lblGestureSwipeLeftAction.Size = new System.Drawing.Size(240, 17);
            this.lblGestureSwipeLeftAction.TabIndex = 13;
            this.lblGestureSwipeLeftAction.Text = "";
            // 
            // lblGestureSwipeDownAction
            // 
            this.lblGestureSwipeDownAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblGestureSwipeDownAction.Location = new System.Drawing.Point(145, 59);
            this.lblGestureSwipeDownAction.Name = "lblGestureSwipeDownAction";
            this.lblGestureSwipeDownAction.Size = new System.Drawing.Size(240, 17);
            this.lblGestureSwipeDownAction.TabIndex = 8;
            this.lblGestureSwipeDownAction.Text = "";
            // 
            // lblGestureSwipeUpAction
            // 
            this.lblGestureSwipeUpAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblGestureSwipeUpAction.Location = new System.Drawing.Point(145, 30);
            this.lblGestureSwipeUpAction.Name = "lblGestureSwipeUpAction";
            this.lblGestureSwipeUpAction.Size = new System.Drawing.Size(240, 17);
            this.lblGestureSwipeUpAction.TabIndex = 3;
            this.lblGestureSwipeUpAction.Text = "";
            // 
            // btnGestureSwipeRightAction
            // 
            this.btnGestureSwipeRightAction.Location = new System.Drawing.Point(109, 114);
            this.btnGestureSwipeRightAction.Name = "btnGestureSwipeRightAction";
            this.btnGestureSwipeRightAction.Size = new System.Drawing.Size(30, 23);
            this.btnGestureSwipeRightAction.TabIndex = 17;
            this.btnGestureSwipeRightAction.Text = "...";
            this.btnGestureSwipeRightAction.UseVisualStyleBackColor = true;
            this.btnGestureSwipeRightAction.Click += new System.EventHandler(this.btnGestureSwipeRightAction_Click);
            // 
            // btnGestureSwipeLeftAction
            // 
            this.btnGestureSwipeLeftAction.Location = new System.Drawing.Point(109, 85);
            this.btnGestureSwipeLeftAction.Name = "btnGestureSwipeLeftAction";
            this.btnGestureSwipeLeftAction.Size = new System.Drawing.Size(30, 23);
            this.btnGestureSwipeLeftAction.TabIndex = 12;
            this.btnGestureSwipeLeftAction.Text = "...";
            this.btnGestureSwipeLeftAction.UseVisualStyleBackColor = true;
            this.btnGestureSwipeLeftAction.Click += new System.EventHandler(this.btnGestureSwipeLeftAction_Click);
            // 
            // btnGestureSwipeDownAction
            // 
            this.btnGestureSwipeDownAction.Location = new System.Drawing.Point(109, 56);
            this.btnGestureSwipeDownAction.Name = "btnGestureSwipeDownAction";
            this.btnGestureSwipeDownAction.Size = new System.Drawing.Size(30, 23);
            this.btnGestureSwipeDownAction.TabIndex = 7;
            this.btnGestureSwipeDownAction.Text = "...";
            this.btnGestureSwipeDownAction.UseVisualStyleBackColor = true;
            this.btnGestureSwipeDownAction.Click += new System.EventHandler(this.btnGestureSwipeDownAction_Click);
            // 
            // lblGestureSwipeRightActionType
            // 
            this.lblGestureSwipeRightActionType.AutoSize = true;
            this.lblGestureSwipeRightActionType.Location = new System.Drawing.Point(8, 0);
            this.lblGestureSwipeRightActionType.Name = "lblGestureSwipeRightActionType";
            this.lblGestureSwipeRightActionType.Size = new System.Drawing.Size(10, 13);
            this.lblGestureSwipeRightActionType.TabIndex = 19;
            this.lblGestureSwipeRightActionType.Text = "";
            this.lblGestureSwipeRightActionType.Visible = false;
            // 
            // lblGestureSwipeLeftActionType
            // 
            this.lblGestureSwipeLeftActionType.AutoSize = true;
            this.lblGestureSwipeLeftActionType.Location = new System.Drawing.Point(8, 0);
            this.lblGestureSwipeLeftActionType.Name = "lblGestureSwipeLeftActionType";
            this.lblGestureSwipeLeftActionType.Size = new System.Drawing.Size(10, 13);
            this.lblGestureSwipeLeftActionType.TabIndex = 14;
            this.lblGestureSwipeLeftActionType.Text = "";
            this.lblGestureSwipeLeftActionType.Visible = false;
            // 
            // lblGestureSwipeDownActionType
            // 
            this.lblGestureSwipeDownActionType.AutoSize = true;
            this.lblGestureSwipeDownActionType.Location = new System.Drawing.Point(8, 0);
            this.lblGestureSwipeDownActionType.Name = "lblGestureSwipeDownActionType";
            this.lblGestureSwipeDownActionType.Size = new System.Drawing.Size(10, 13);
            this.lblGestureSwipeDownActionType.TabIndex = 9;
            this.lblGestureSwipeDownActionType.Text = "";
            this.lblGestureSwipeDownActionType.Visible = false;
            // 
            // lblGestureSwipeUpActionType
            // 
            this.lblGestureSwipeUpActionType.AutoSize = true;
            this.lblGestureSwipeUpActionType.Location = new System.Drawing.Point(8, 0);
            this.lblGestureSwipeUpActionType.Name = "lblGestureSwipeUpActionType";
            this.lblGestureSwipeUpActionType.Size = new System.Drawing.Size(10, 13);
            this.lblGestureSwipeUpActionType.TabIndex = 4;
            this.lblGestureSwipeUpActionType.Text = "";
            this.lblGestureSwipeUpActionType.Visible = false;
            // 
            // pnlSelectGestureAction
            // 
            this.pnlSelectGestureAction.Controls.Add(this.lblSelectGestureAction);
            this.pnlSelectGestureAction.Controls.Add(this.label44);
            this.pnlSelectGestureAction.Controls.Add(this.cbSelectGestureDevice);
            this.pnlSelectGestureAction.Controls.Add(this.label45);
            this.pnlSelectGestureAction.Controls.Add(this.cbSelectGestureButton);
            this.pnlSelectGestureAction.Controls.Add(this.btnConfirmSelectGestureAction);
            this.pnlSelectGestureAction.Controls.Add(this.btnCancelSelectGestureAction);
            this.pnlSelectGestureAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSelectGestureAction.Location = new System.Drawing.Point(120, 29);
            this.pnlSelectGestureAction.Name = "pnlSelectGestureAction";
            this.pnlSelectGestureAction.Size = new System.Drawing.Size(322, 127);
            this.pnlSelectGestureAction.TabIndex = 51;
            this.pnlSelectGestureAction.Visible = false;
            // 
            // lblSelectGestureAction
            // 
            this.lblSelectGestureAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectGestureAction.Location = new System.Drawing.Point(8, 8);
            this.lblSelectGestureAction.Name = "lblSelectGestureAction";
            this.lblSelectGestureAction.Size = new System.Drawing.Size(300, 28);
            this.lblSelectGestureAction.TabIndex = 0;
            this.lblSelectGestureAction.Text = "Select gesture action for:\r\n";
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(8, 45);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(50, 13);
            this.label44.TabIndex = 1;
            this.label44.Text = "Device:";
            // 
            // cbSelectGestureButton
            // 
            this.cbSelectGestureButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectGestureButton.Location = new System.Drawing.Point(64, 69);
            this.cbSelectGestureButton.Name = "cbSelectGestureButton";
            this.cbSelectGestureButton.Size = new System.Drawing.Size(250, 21);
            this.cbSelectGestureButton.TabIndex = 4;
            // 
            // cbSelectGestureDevice
            // 
            this.cbSelectGestureDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectGestureDevice.Location = new System.Drawing.Point(64, 42);
            this.cbSelectGestureDevice.Name = "cbSelectGestureDevice";
            this.cbSelectGestureDevice.Size = new System.Drawing.Size(250, 21);
            this.cbSelectGestureDevice.TabIndex = 2;
            this.cbSelectGestureDevice.SelectedIndexChanged += new System.EventHandler(this.cbSelectGestureDevice_SelectedIndexChanged);
            // 
            // btnCancelSelectGestureAction
            // 
            this.btnCancelSelectGestureAction.Location = new System.Drawing.Point(89, 96);
            this.btnCancelSelectGestureAction.Name = "btnCancelSelectGestureAction";
            this.btnCancelSelectGestureAction.Size = new System.Drawing.Size(75, 23);
            this.btnCancelSelectGestureAction.TabIndex = 6;
            this.btnCancelSelectGestureAction.Text = "Cancel";
            this.btnCancelSelectGestureAction.UseVisualStyleBackColor = true;
            this.btnCancelSelectGestureAction.Click += new System.EventHandler(this.btnCancelSelectGestureAction_Click);
            // 
            // btnConfirmSelectGestureAction
            // 
            this.btnConfirmSelectGestureAction.Location = new System.Drawing.Point(8, 96);
            this.btnConfirmSelectGestureAction.Name = "btnConfirmSelectGestureAction";
            this.btnConfirmSelectGestureAction.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmSelectGestureAction.TabIndex = 5;
            this.btnConfirmSelectGestureAction.Text = "OK";
            this.btnConfirmSelectGestureAction.UseVisualStyleBackColor = true;
            this.btnConfirmSelectGestureAction.Click += new System.EventHandler(this.btnConfirmSelectGestureAction_Click);
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(8, 72);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(50, 13);
            this.label45.TabIndex = 3;
            this.label45.Text = "Button:";
            // 
            // cbGestureSingleTap
            // 
            this.cbGestureSingleTap.Location = new System.Drawing.Point(8, 203);
            this.cbGestureSingleTap.Name = "cbGestureSingleTap";
            this.cbGestureSingleTap.Size = new System.Drawing.Size(95, 17);
            this.cbGestureSingleTap.TabIndex = 33;
            this.cbGestureSingleTap.Text = "Tap";
            this.cbGestureSingleTap.UseVisualStyleBackColor = true;
            this.cbGestureSingleTap.CheckedChanged += new System.EventHandler(this.cbGestureSingleTap_CheckedChanged);
            // 
            // lblGestureSingleTapActionType
            // 
            this.lblGestureSingleTapActionType.AutoSize = true;
            this.lblGestureSingleTapActionType.Location = new System.Drawing.Point(8, 0);
            this.lblGestureSingleTapActionType.Name = "lblGestureSingleTapActionType";
            this.lblGestureSingleTapActionType.Size = new System.Drawing.Size(10, 13);
            this.lblGestureSingleTapActionType.TabIndex = 36;
            this.lblGestureSingleTapActionType.Text = "";
            this.lblGestureSingleTapActionType.Visible = false;
            // 
            // lblGestureSingleTapAction
            // 
            this.lblGestureSingleTapAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblGestureSingleTapAction.Location = new System.Drawing.Point(145, 204);
            this.lblGestureSingleTapAction.Name = "lblGestureSingleTapAction";
            this.lblGestureSingleTapAction.Size = new System.Drawing.Size(240, 17);
            this.lblGestureSingleTapAction.TabIndex = 35;
            this.lblGestureSingleTapAction.Text = "";
            // 
            // btnGestureSingleTapAction
            // 
            this.btnGestureSingleTapAction.Location = new System.Drawing.Point(109, 201);
            this.btnGestureSingleTapAction.Name = "btnGestureSingleTapAction";
            this.btnGestureSingleTapAction.Size = new System.Drawing.Size(30, 23);
            this.btnGestureSingleTapAction.TabIndex = 34;
            this.btnGestureSingleTapAction.Text = "...";
            this.btnGestureSingleTapAction.UseVisualStyleBackColor = true;
            this.btnGestureSingleTapAction.Click += new System.EventHandler(this.btnGestureSingleTapAction_Click);
            // 
            // forIPhoneiPodToolStripMenuItem
            // 
            this.forIPhoneiPodToolStripMenuItem.Name = "forIPhoneiPodToolStripMenuItem";
            this.forIPhoneiPodToolStripMenuItem.Text = "Generate Layout Images For iPhone/iPod";
            this.forIPhoneiPodToolStripMenuItem.Click += new System.EventHandler(this.forIPhoneiPodToolStripMenuItem_Click);
            // 
            // forIPadToolStripMenuItem
            // 
            this.forIPadToolStripMenuItem.Name = "forIPadToolStripMenuItem";
            this.forIPadToolStripMenuItem.Text = "Generate Layout Images For iPad";
            this.forIPadToolStripMenuItem.Click += new System.EventHandler(this.forIPadToolStripMenuItem_Click);
            // 
            // pnlActivityConfig
            // 
            this.pnlActivityConfig.Controls.Add(this.rbActivityTypePhone);
            this.pnlActivityConfig.Controls.Add(this.rbActivityTypePad);
            this.pnlActivityConfig.Controls.Add(this.rbActivityTypeWatch);
            this.pnlActivityConfig.Controls.Add(this.cbWatchActivityType);
            this.pnlActivityConfig.Controls.Add(this.cbScaleiPad);
            this.pnlActivityConfig.Controls.Add(this.cbZoomWidth);
            this.pnlActivityConfig.Controls.Add(this.cbConfigSafeArea);
            this.pnlActivityConfig.Controls.Add(this.cbActivityShadows);
            this.pnlActivityConfig.Controls.Add(this.cbActivityHaptics);
            this.pnlActivityConfig.Controls.Add(this.cbMouseKeyboardControl);
            this.pnlActivityConfig.Location = new System.Drawing.Point(8, 54);
            this.pnlActivityConfig.Name = "pnlActivityConfig";
            this.pnlActivityConfig.Size = new System.Drawing.Size(343, 75);
            this.pnlActivityConfig.TabIndex = 8;
            this.pnlActivityConfig.Visible = false;
            // 
            // rbActivityTypePad
            // 
            this.rbActivityTypePad.AutoSize = true;
            this.rbActivityTypePad.Location = new System.Drawing.Point(78, 6);
            this.rbActivityTypePad.Name = "rbActivityTypePad";
            this.rbActivityTypePad.Size = new System.Drawing.Size(54, 17);
            this.rbActivityTypePad.TabIndex = 1;
            this.rbActivityTypePad.Text = "iPad";
            this.rbActivityTypePad.UseVisualStyleBackColor = true;
            this.rbActivityTypePad.CheckedChanged += new System.EventHandler(this.rbActivityTypePad_CheckedChanged);
            // 
            // rbActivityTypePhone
            // 
            this.rbActivityTypePhone.AutoSize = true;
            this.rbActivityTypePhone.Location = new System.Drawing.Point(4, 6);
            this.rbActivityTypePhone.Name = "rbActivityTypePhone";
            this.rbActivityTypePhone.Size = new System.Drawing.Size(68, 17);
            this.rbActivityTypePhone.TabIndex = 0;
            this.rbActivityTypePhone.Text = "iPhone";
            this.rbActivityTypePhone.UseVisualStyleBackColor = true;
            this.rbActivityTypePhone.CheckedChanged += new System.EventHandler(this.rbActivityTypePhone_CheckedChanged);
            // 
            // cbGestureRotateLeft
            // 
            this.cbGestureRotateLeft.Location = new System.Drawing.Point(8, 145);
            this.cbGestureRotateLeft.Name = "cbGestureRotateLeft";
            this.cbGestureRotateLeft.Size = new System.Drawing.Size(95, 17);
            this.cbGestureRotateLeft.TabIndex = 21;
            this.cbGestureRotateLeft.Text = "Rotate left";
            this.cbGestureRotateLeft.UseVisualStyleBackColor = true;
            this.cbGestureRotateLeft.CheckedChanged += new System.EventHandler(this.cbGestureRotateLeft_CheckedChanged);
            // 
            // cbGestureRotateRight
            // 
            this.cbGestureRotateRight.Location = new System.Drawing.Point(8, 174);
            this.cbGestureRotateRight.Name = "cbGestureRotateRight";
            this.cbGestureRotateRight.Size = new System.Drawing.Size(95, 17);
            this.cbGestureRotateRight.TabIndex = 27;
            this.cbGestureRotateRight.Text = "Rotate right";
            this.cbGestureRotateRight.UseVisualStyleBackColor = true;
            this.cbGestureRotateRight.CheckedChanged += new System.EventHandler(this.cbGestureRotateRight_CheckedChanged);
            // 
            // btnGestureRotateRightAction
            // 
            this.btnGestureRotateRightAction.Location = new System.Drawing.Point(109, 172);
            this.btnGestureRotateRightAction.Name = "btnGestureRotateRightAction";
            this.btnGestureRotateRightAction.Size = new System.Drawing.Size(30, 23);
            this.btnGestureRotateRightAction.TabIndex = 28;
            this.btnGestureRotateRightAction.Text = "...";
            this.btnGestureRotateRightAction.UseVisualStyleBackColor = true;
            this.btnGestureRotateRightAction.Click += new System.EventHandler(this.btnGestureRotateRightAction_Click);
            // 
            // btnGestureRotateLeftAction
            // 
            this.btnGestureRotateLeftAction.Location = new System.Drawing.Point(109, 143);
            this.btnGestureRotateLeftAction.Name = "btnGestureRotateLeftAction";
            this.btnGestureRotateLeftAction.Size = new System.Drawing.Size(30, 23);
            this.btnGestureRotateLeftAction.TabIndex = 22;
            this.btnGestureRotateLeftAction.Text = "...";
            this.btnGestureRotateLeftAction.UseVisualStyleBackColor = true;
            this.btnGestureRotateLeftAction.Click += new System.EventHandler(this.btnGestureRotateLeftAction_Click);
            // 
            // lblGestureRotateRightAction
            // 
            this.lblGestureRotateRightAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblGestureRotateRightAction.Location = new System.Drawing.Point(145, 175);
            this.lblGestureRotateRightAction.Name = "lblGestureRotateRightAction";
            this.lblGestureRotateRightAction.Size = new System.Drawing.Size(240, 17);
            this.lblGestureRotateRightAction.TabIndex = 29;
            this.lblGestureRotateRightAction.Text = "";
            // 
            // lblGestureRotateLeftAction
            // 
            this.lblGestureRotateLeftAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblGestureRotateLeftAction.Location = new System.Drawing.Point(145, 146);
            this.lblGestureRotateLeftAction.Name = "lblGestureRotateLeftAction";
            this.lblGestureRotateLeftAction.Size = new System.Drawing.Size(240, 17);
            this.lblGestureRotateLeftAction.TabIndex = 23;
            this.lblGestureRotateLeftAction.Text = "";
            // 
            // lblGestureRotateRightActionType
            // 
            this.lblGestureRotateRightActionType.AutoSize = true;
            this.lblGestureRotateRightActionType.Location = new System.Drawing.Point(8, 0);
            this.lblGestureRotateRightActionType.Name = "lblGestureRotateRightActionType";
            this.lblGestureRotateRightActionType.Size = new System.Drawing.Size(10, 13);
            this.lblGestureRotateRightActionType.TabIndex = 30;
            this.lblGestureRotateRightActionType.Text = "";
            this.lblGestureRotateRightActionType.Visible = false;
            // 
            // lblGestureRotateLeftActionType
            // 
            this.lblGestureRotateLeftActionType.AutoSize = true;
            this.lblGestureRotateLeftActionType.Location = new System.Drawing.Point(8, 0);
            this.lblGestureRotateLeftActionType.Name = "lblGestureRotateLeftActionType";
            this.lblGestureRotateLeftActionType.Size = new System.Drawing.Size(10, 13);
            this.lblGestureRotateLeftActionType.TabIndex = 24;
            this.lblGestureRotateLeftActionType.Text = "";
            this.lblGestureRotateLeftActionType.Visible = false;
            // 
            // rbButtonTypeLabel
            // 
            this.rbButtonTypeLabel.AutoSize = true;
            this.rbButtonTypeLabel.Location = new System.Drawing.Point(189, 38);
            this.rbButtonTypeLabel.Name = "rbButtonTypeLabel";
            this.rbButtonTypeLabel.Size = new System.Drawing.Size(61, 17);
            this.rbButtonTypeLabel.TabIndex = 4;
            this.rbButtonTypeLabel.Text = "Label";
            this.rbButtonTypeLabel.UseVisualStyleBackColor = true;
            this.rbButtonTypeLabel.CheckedChanged += new System.EventHandler(this.rbButtonTypeLabel_CheckedChanged);
            // 
            // txtLabelText
            // 
            this.txtLabelText.Enabled = false;
            this.txtLabelText.Location = new System.Drawing.Point(99, 235);
            this.txtLabelText.Name = "txtLabelText";
            this.txtLabelText.Size = new System.Drawing.Size(300, 20);
            this.txtLabelText.TabIndex = 8;
            // 
            // lblAHKScriptButton
            // 
            this.lblAHKScriptButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAHKScriptButton.Location = new System.Drawing.Point(8, 8);
            this.lblAHKScriptButton.Name = "lblAHKScriptButton";
            this.lblAHKScriptButton.Size = new System.Drawing.Size(530, 13);
            this.lblAHKScriptButton.TabIndex = 0;
            this.lblAHKScriptButton.Text = "Button:";
            // 
            // lblETButtonName
            // 
            this.lblETButtonName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblETButtonName.Location = new System.Drawing.Point(8, 8);
            this.lblETButtonName.Name = "lblETButtonName";
            this.lblETButtonName.Size = new System.Drawing.Size(530, 13);
            this.lblETButtonName.TabIndex = 0;
            this.lblETButtonName.Text = "Button:";
            // 
            // cbGestureMousePad
            // 
            this.cbGestureMousePad.Location = new System.Drawing.Point(8, 259);
            this.cbGestureMousePad.Name = "cbGestureMousePad";
            this.cbGestureMousePad.Size = new System.Drawing.Size(95, 17);
            this.cbGestureMousePad.TabIndex = 43;
            this.cbGestureMousePad.Text = "Mouse pad";
            this.cbGestureMousePad.UseVisualStyleBackColor = true;
            this.cbGestureMousePad.CheckedChanged += new System.EventHandler(this.cbGestureMousePad_CheckedChanged);
            // 
            // lblButtonCommand
            // 
            this.lblButtonCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblButtonCommand.Location = new System.Drawing.Point(8, 8);
            this.lblButtonCommand.Name = "lblButtonCommand";
            this.lblButtonCommand.Size = new System.Drawing.Size(530, 13);
            this.lblButtonCommand.TabIndex = 0;
            this.lblButtonCommand.Text = "Button:";
            // 
            // showPortsToolStripMenuItem
            // 
            this.showPortsToolStripMenuItem.Name = "showPortsToolStripMenuItem";
            this.showPortsToolStripMenuItem.Text = "Show &Ports";
            this.showPortsToolStripMenuItem.Click += new System.EventHandler(this.showPortsToolStripMenuItem_Click);
            // 
            // addBackgroundToolStripMenuItem
            // 
            this.addBackgroundToolStripMenuItem.Name = "addBackgroundToolStripMenuItem";
            this.addBackgroundToolStripMenuItem.Text = "Add Bac&kground...";
            this.addBackgroundToolStripMenuItem.Click += new System.EventHandler(this.addBackgroundToolStripMenuItem_Click);
            // 
            // btnArrangeMacroUp
            // 
            this.btnArrangeMacroUp.Location = new System.Drawing.Point(272, 290);
            this.btnArrangeMacroUp.Name = "btnArrangeMacroUp";
            this.btnArrangeMacroUp.Size = new System.Drawing.Size(50, 23);
            this.btnArrangeMacroUp.TabIndex = 16;
            this.btnArrangeMacroUp.Text = "Up";
            this.btnArrangeMacroUp.UseVisualStyleBackColor = true;
            this.btnArrangeMacroUp.Visible = false;
            this.btnArrangeMacroUp.Click += new System.EventHandler(this.btnArrangeMacroUp_Click);
            // 
            // btnArrangeMacroDown
            // 
            this.btnArrangeMacroDown.Location = new System.Drawing.Point(328, 290);
            this.btnArrangeMacroDown.Name = "btnArrangeMacroDown";
            this.btnArrangeMacroDown.Size = new System.Drawing.Size(50, 23);
            this.btnArrangeMacroDown.TabIndex = 17;
            this.btnArrangeMacroDown.Text = "Down";
            this.btnArrangeMacroDown.UseVisualStyleBackColor = true;
            this.btnArrangeMacroDown.Visible = false;
            this.btnArrangeMacroDown.Click += new System.EventHandler(this.btnArrangeMacroDown_Click);
            // 
            // lblETHost
            // 
            this.lblETHost.Location = new System.Drawing.Point(8, 404);
            this.lblETHost.Name = "lblETHost";
            this.lblETHost.Size = new System.Drawing.Size(40, 13);
            this.lblETHost.TabIndex = 16;
            this.lblETHost.Text = "Host:";
            // 
            // btnAddEgHost
            // 
            this.btnAddEgHost.Location = new System.Drawing.Point(310, 401);
            this.btnAddEgHost.Name = "btnAddEgHost";
            this.btnAddEgHost.Size = new System.Drawing.Size(30, 23);
            this.btnAddEgHost.TabIndex = 18;
            this.btnAddEgHost.Text = "...";
            this.btnAddEgHost.UseVisualStyleBackColor = true;
            this.btnAddEgHost.Click += new System.EventHandler(this.btnAddEgHost_Click);
            // 
            // importPCFFileToolStripMenuItem
            // 
            this.importPCFFileToolStripMenuItem.Name = "importPCFFileToolStripMenuItem";
            this.importPCFFileToolStripMenuItem.Text = "Import &PCF File...";
            this.importPCFFileToolStripMenuItem.Click += new System.EventHandler(this.importPCFFileToolStripMenuItem_Click);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "";
            this.columnHeader5.Width = 0;
            // 
            // recalculatePortsToolStripMenuItem
            // 
            this.recalculatePortsToolStripMenuItem.Name = "recalculatePortsToolStripMenuItem";
            this.recalculatePortsToolStripMenuItem.Text = "Re&calculate Ports";
            this.recalculatePortsToolStripMenuItem.Click += new System.EventHandler(this.recalculatePortsToolStripMenuItem_Click);
            // 
            // resetPCRemoteOptionsToolStripMenuItem
            // 
            this.resetPCRemoteOptionsToolStripMenuItem.Name = "resetPCRemoteOptionsToolStripMenuItem";
            this.resetPCRemoteOptionsToolStripMenuItem.Text = "Reset PC Remote &Options";
            this.resetPCRemoteOptionsToolStripMenuItem.Click += new System.EventHandler(this.resetPCRemoteOptionsToolStripMenuItem_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(200, 285);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(148, 13);
            this.label18.TabIndex = 47;
            this.label18.Text = "Repeat interval (s):";
            // 
            // nudGPRepeatInterval
            // 
            this.nudGPRepeatInterval.DecimalPlaces = 2;
            this.nudGPRepeatInterval.Increment = 0.1M;
            this.nudGPRepeatInterval.Location = new System.Drawing.Point(354, 282);
            this.nudGPRepeatInterval.Maximum = 60;
            this.nudGPRepeatInterval.Name = "nudGPRepeatInterval";
            this.nudGPRepeatInterval.Size = new System.Drawing.Size(60, 20);
            this.nudGPRepeatInterval.TabIndex = 48;
            // 
            // cbScaleiPad
            // 
            this.cbScaleiPad.AutoSize = true;
            this.cbScaleiPad.Location = new System.Drawing.Point(4, 31);
            this.cbScaleiPad.Name = "cbScaleiPad";
            this.cbScaleiPad.Size = new System.Drawing.Size(117, 17);
            this.cbScaleiPad.TabIndex = 4;
            this.cbScaleiPad.Text = "Scale on iPad";
            this.cbScaleiPad.UseVisualStyleBackColor = true;
            this.cbScaleiPad.Click += new System.EventHandler(this.cbScaleiPad_Click);
            // 
            // btnSwitchLayoutToLandscape
            // 
            this.btnSwitchLayoutToLandscape.Location = new System.Drawing.Point(140, 6);
            this.btnSwitchLayoutToLandscape.Name = "btnSwitchLayoutToLandscape";
            this.btnSwitchLayoutToLandscape.Size = new System.Drawing.Size(70, 23);
            this.btnSwitchLayoutToLandscape.TabIndex = 5;
            this.btnSwitchLayoutToLandscape.Text = "Landscape";
            this.btnSwitchLayoutToLandscape.UseVisualStyleBackColor = true;
            this.btnSwitchLayoutToLandscape.Visible = false;
            this.btnSwitchLayoutToLandscape.Click += new System.EventHandler(this.btnSwitchLayoutToLandscape_Click);
            // 
            // btnSwitchLayoutToPortrait
            // 
            this.btnSwitchLayoutToPortrait.Location = new System.Drawing.Point(140, 6);
            this.btnSwitchLayoutToPortrait.Name = "btnSwitchLayoutToPortrait";
            this.btnSwitchLayoutToPortrait.Size = new System.Drawing.Size(70, 23);
            this.btnSwitchLayoutToPortrait.TabIndex = 6;
            this.btnSwitchLayoutToPortrait.Text = "Portrait";
            this.btnSwitchLayoutToPortrait.UseVisualStyleBackColor = true;
            this.btnSwitchLayoutToPortrait.Visible = false;
            this.btnSwitchLayoutToPortrait.Click += new System.EventHandler(this.btnSwitchLayoutToPortrait_Click);
            // 
            // rbButtonTypeWeb
            // 
            this.rbButtonTypeWeb.AutoSize = true;
            this.rbButtonTypeWeb.Location = new System.Drawing.Point(105, 38);
            this.rbButtonTypeWeb.Name = "rbButtonTypeWeb";
            this.rbButtonTypeWeb.Size = new System.Drawing.Size(82, 17);
            this.rbButtonTypeWeb.TabIndex = 3;
            this.rbButtonTypeWeb.Text = "Web View";
            this.rbButtonTypeWeb.UseVisualStyleBackColor = true;
            this.rbButtonTypeWeb.CheckedChanged += new System.EventHandler(this.rbButtonTypeWeb_CheckedChanged);
            // 
            // pbGCButtonInfo
            // 
            this.pbGCButtonInfo.Location = new System.Drawing.Point(112, 19);
            this.pbGCButtonInfo.Name = "pbGCButtonInfo";
            this.pbGCButtonInfo.Size = new System.Drawing.Size(16, 16);
            this.pbGCButtonInfo.TabIndex = 6;
            // 
            // rbButtonTypeGC
            // 
            this.rbButtonTypeGC.AutoSize = true;
            this.rbButtonTypeGC.Location = new System.Drawing.Point(0, 19);
            this.rbButtonTypeGC.Name = "rbButtonTypeGC";
            this.rbButtonTypeGC.Size = new System.Drawing.Size(110, 17);
            this.rbButtonTypeGC.TabIndex = 5;
            this.rbButtonTypeGC.Text = "Global Caché";
            this.rbButtonTypeGC.UseVisualStyleBackColor = true;
            this.rbButtonTypeGC.CheckedChanged += new System.EventHandler(this.rbButtonTypeGC_CheckedChanged);
            // 
            // pnlGCCommand
            // 
            this.pnlGCCommand.Controls.Add(this.pnlLearnGCCommand);
            this.pnlGCCommand.Controls.Add(this.pnlGCSerialCommand);
            this.pnlGCCommand.Controls.Add(this.pnlSelectGCImportButton);
            this.pnlGCCommand.Controls.Add(this.pnlFindGCCommand);
            this.pnlGCCommand.Controls.Add(this.lblGCButtonName);
            this.pnlGCCommand.Controls.Add(this.rbGCCommandIR);
            this.pnlGCCommand.Controls.Add(this.rbGCCommandSerial);
            this.pnlGCCommand.Controls.Add(this.rbGCCommandRelay);
            this.pnlGCCommand.Controls.Add(this.lblGCCommandTerminator);
            this.pnlGCCommand.Controls.Add(this.cbGCCommandTerminator);
            this.pnlGCCommand.Controls.Add(this.txtGCCommand);
            this.pnlGCCommand.Controls.Add(this.btnLearnGCCommand);
            this.pnlGCCommand.Controls.Add(this.btnImportGCCommand);
            this.pnlGCCommand.Controls.Add(this.btnFindGCCommand);
            this.pnlGCCommand.Controls.Add(this.btnEditGCCommand);
            this.pnlGCCommand.Controls.Add(this.btnTestGCCommand);
            this.pnlGCCommand.Controls.Add(this.btnClearGCCommand);
            this.pnlGCCommand.Controls.Add(this.cbGCFeedbackScript);
            this.pnlGCCommand.Controls.Add(this.btnGCFBScriptEdit);
            this.pnlGCCommand.Controls.Add(this.txtGCFeedbackScript);
            this.pnlGCCommand.Controls.Add(this.cbGCPreScript);
            this.pnlGCCommand.Controls.Add(this.btnGCPreScriptEdit);
            this.pnlGCCommand.Controls.Add(this.txtGCPreScript);
            this.pnlGCCommand.Controls.Add(this.cbGCPostScript);
            this.pnlGCCommand.Controls.Add(this.btnGCPostScriptEdit);
            this.pnlGCCommand.Controls.Add(this.txtGCPostScript);
            this.pnlGCCommand.Controls.Add(this.label57);
            this.pnlGCCommand.Controls.Add(this.cbButtonGCHost);
            this.pnlGCCommand.Controls.Add(this.btnAddGCHost);
            this.pnlGCCommand.Controls.Add(this.btnConfirmGCCommand);
            this.pnlGCCommand.Controls.Add(this.btnCancelGCCommand);
            this.pnlGCCommand.Location = new System.Drawing.Point(0, 24);
            this.pnlGCCommand.Name = "pnlGCCommand";
            this.pnlGCCommand.Size = new System.Drawing.Size(548, 554);
            this.pnlGCCommand.TabIndex = 55;
            this.pnlGCCommand.Visible = false;
            // 
            // btnTestGCCommand
            // 
            this.btnTestGCCommand.Location = new System.Drawing.Point(341, 140);
            this.btnTestGCCommand.Name = "btnTestGCCommand";
            this.btnTestGCCommand.Size = new System.Drawing.Size(75, 23);
            this.btnTestGCCommand.TabIndex = 11;
            this.btnTestGCCommand.Text = "Test";
            this.btnTestGCCommand.UseVisualStyleBackColor = true;
            this.btnTestGCCommand.Click += new System.EventHandler(this.btnGCTestCommand_Click);
            // 
            // lblGCButtonName
            // 
            this.lblGCButtonName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGCButtonName.Location = new System.Drawing.Point(8, 8);
            this.lblGCButtonName.Name = "lblGCButtonName";
            this.lblGCButtonName.Size = new System.Drawing.Size(530, 13);
            this.lblGCButtonName.TabIndex = 0;
            this.lblGCButtonName.Text = "Button:";
            // 
            // label57
            // 
            this.label57.Location = new System.Drawing.Point(8, 427);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(40, 13);
            this.label57.TabIndex = 22;
            this.label57.Text = "Host:";
            // 
            // btnCancelGCCommand
            // 
            this.btnCancelGCCommand.Location = new System.Drawing.Point(89, 453);
            this.btnCancelGCCommand.Name = "btnCancelGCCommand";
            this.btnCancelGCCommand.Size = new System.Drawing.Size(75, 23);
            this.btnCancelGCCommand.TabIndex = 26;
            this.btnCancelGCCommand.Text = "Cancel";
            this.btnCancelGCCommand.UseVisualStyleBackColor = true;
            this.btnCancelGCCommand.Click += new System.EventHandler(this.btnCancelGCCommand_Click);
            // 
            // btnClearGCCommand
            // 
            this.btnClearGCCommand.Location = new System.Drawing.Point(422, 140);
            this.btnClearGCCommand.Name = "btnClearGCCommand";
            this.btnClearGCCommand.Size = new System.Drawing.Size(75, 23);
            this.btnClearGCCommand.TabIndex = 12;
            this.btnClearGCCommand.Text = "Clear";
            this.btnClearGCCommand.UseVisualStyleBackColor = true;
            this.btnClearGCCommand.Click += new System.EventHandler(this.btnClearGCCommand_Click);
            // 
            // btnConfirmGCCommand
            // 
            this.btnConfirmGCCommand.Location = new System.Drawing.Point(8, 453);
            this.btnConfirmGCCommand.Name = "btnConfirmGCCommand";
            this.btnConfirmGCCommand.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmGCCommand.TabIndex = 25;
            this.btnConfirmGCCommand.Text = "OK";
            this.btnConfirmGCCommand.UseVisualStyleBackColor = true;
            this.btnConfirmGCCommand.Click += new System.EventHandler(this.btnConfirmGCCommand_Click);
            // 
            // txtGCCommand
            // 
            this.txtGCCommand.Location = new System.Drawing.Point(8, 54);
            this.txtGCCommand.Multiline = true;
            this.txtGCCommand.Name = "txtGCCommand";
            this.txtGCCommand.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCCommand.Size = new System.Drawing.Size(530, 80);
            this.txtGCCommand.TabIndex = 6;
            // 
            // btnLearnGCCommand
            // 
            this.btnLearnGCCommand.Location = new System.Drawing.Point(8, 140);
            this.btnLearnGCCommand.Name = "btnLearnGCCommand";
            this.btnLearnGCCommand.Size = new System.Drawing.Size(76, 23);
            this.btnLearnGCCommand.TabIndex = 7;
            this.btnLearnGCCommand.Text = "Learn...";
            this.btnLearnGCCommand.UseVisualStyleBackColor = true;
            this.btnLearnGCCommand.Click += new System.EventHandler(this.btnLearnGCCommand_Click);
            // 
            // btnCancelGCLearn
            // 
            this.btnCancelGCLearn.Location = new System.Drawing.Point(170, 236);
            this.btnCancelGCLearn.Name = "btnCancelGCLearn";
            this.btnCancelGCLearn.Size = new System.Drawing.Size(75, 23);
            this.btnCancelGCLearn.TabIndex = 24;
            this.btnCancelGCLearn.Text = "Cancel";
            this.btnCancelGCLearn.UseVisualStyleBackColor = true;
            this.btnCancelGCLearn.Click += new System.EventHandler(this.btnCancelGCLearn_Click);
            // 
            // btnImportGCCommand
            // 
            this.btnImportGCCommand.Location = new System.Drawing.Point(90, 140);
            this.btnImportGCCommand.Name = "btnImportGCCommand";
            this.btnImportGCCommand.Size = new System.Drawing.Size(83, 23);
            this.btnImportGCCommand.TabIndex = 8;
            this.btnImportGCCommand.Text = "Import...";
            this.btnImportGCCommand.UseVisualStyleBackColor = true;
            this.btnImportGCCommand.Click += new System.EventHandler(this.btnGCImportCommand_Click);
            // 
            // pnlSelectGCImportButton
            // 
            this.pnlSelectGCImportButton.Controls.Add(this.label55);
            this.pnlSelectGCImportButton.Controls.Add(this.rbGCImportButton);
            this.pnlSelectGCImportButton.Controls.Add(this.rbGCImportCCF);
            this.pnlSelectGCImportButton.Controls.Add(this.tvGCImportButtonList);
            this.pnlSelectGCImportButton.Controls.Add(this.tbGCCCFImport);
            this.pnlSelectGCImportButton.Controls.Add(this.label60);
            this.pnlSelectGCImportButton.Controls.Add(this.nudImportGCModule);
            this.pnlSelectGCImportButton.Controls.Add(this.cbGCImportDynamicModule);
            this.pnlSelectGCImportButton.Controls.Add(this.txtGCImportDynamicModule);
            this.pnlSelectGCImportButton.Controls.Add(this.label58);
            this.pnlSelectGCImportButton.Controls.Add(this.nudImportGCConnector);
            this.pnlSelectGCImportButton.Controls.Add(this.cbGCImportDynamicConnector);
            this.pnlSelectGCImportButton.Controls.Add(this.txtGCImportDynamicConnector);
            this.pnlSelectGCImportButton.Controls.Add(this.btnPerformGCImport);
            this.pnlSelectGCImportButton.Controls.Add(this.btnCancelGCImport);
            this.pnlSelectGCImportButton.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSelectGCImportButton.Location = new System.Drawing.Point(8, 171);
            this.pnlSelectGCImportButton.Name = "pnlSelectGCImportButton";
            this.pnlSelectGCImportButton.Size = new System.Drawing.Size(530, 269);
            this.pnlSelectGCImportButton.TabIndex = 29;
            this.pnlSelectGCImportButton.Visible = false;
            // 
            // tvGCImportButtonList
            // 
            this.tvGCImportButtonList.Location = new System.Drawing.Point(8, 50);
            this.tvGCImportButtonList.Name = "tvGCImportButtonList";
            this.tvGCImportButtonList.Size = new System.Drawing.Size(255, 130);
            this.tvGCImportButtonList.TabIndex = 3;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label55.Location = new System.Drawing.Point(8, 8);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(211, 13);
            this.label55.TabIndex = 0;
            this.label55.Text = "Import a Global Caché command";
            // 
            // nudImportGCConnector
            // 
            this.nudImportGCConnector.Location = new System.Drawing.Point(79, 212);
            this.nudImportGCConnector.Maximum = 255;
            this.nudImportGCConnector.Name = "nudImportGCConnector";
            this.nudImportGCConnector.Size = new System.Drawing.Size(55, 20);
            this.nudImportGCConnector.TabIndex = 10;
            this.nudImportGCConnector.Value = 1;
            // 
            // nudImportGCModule
            // 
            this.nudImportGCModule.Location = new System.Drawing.Point(79, 186);
            this.nudImportGCModule.Maximum = 255;
            this.nudImportGCModule.Name = "nudImportGCModule";
            this.nudImportGCModule.Size = new System.Drawing.Size(55, 20);
            this.nudImportGCModule.TabIndex = 6;
            this.nudImportGCModule.Value = 1;
            // 
            // label60
            // 
            this.label60.Location = new System.Drawing.Point(8, 189);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(65, 13);
            this.label60.TabIndex = 5;
            this.label60.Text = "Module:";
            // 
            // label58
            // 
            this.label58.Location = new System.Drawing.Point(8, 215);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(65, 13);
            this.label58.TabIndex = 9;
            this.label58.Text = "Connector:";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label61.Location = new System.Drawing.Point(8, 8);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(113, 13);
            this.label61.TabIndex = 0;
            this.label61.Text = "Serial command:";
            // 
            // btnPerformGCImport
            // 
            this.btnPerformGCImport.Location = new System.Drawing.Point(8, 238);
            this.btnPerformGCImport.Name = "btnPerformGCImport";
            this.btnPerformGCImport.Size = new System.Drawing.Size(75, 23);
            this.btnPerformGCImport.TabIndex = 13;
            this.btnPerformGCImport.Text = "Import";
            this.btnPerformGCImport.UseVisualStyleBackColor = true;
            this.btnPerformGCImport.Click += new System.EventHandler(this.btnPerformGCImport_Click);
            // 
            // btnCancelGCImport
            // 
            this.btnCancelGCImport.Location = new System.Drawing.Point(89, 238);
            this.btnCancelGCImport.Name = "btnCancelGCImport";
            this.btnCancelGCImport.Size = new System.Drawing.Size(75, 23);
            this.btnCancelGCImport.TabIndex = 14;
            this.btnCancelGCImport.Text = "Cancel";
            this.btnCancelGCImport.UseVisualStyleBackColor = true;
            this.btnCancelGCImport.Click += new System.EventHandler(this.btnCancelGCImport_Click);
            // 
            // tbGCCCFImport
            // 
            this.tbGCCCFImport.Location = new System.Drawing.Point(270, 50);
            this.tbGCCCFImport.Multiline = true;
            this.tbGCCCFImport.Name = "tbGCCCFImport";
            this.tbGCCCFImport.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbGCCCFImport.Size = new System.Drawing.Size(250, 130);
            this.tbGCCCFImport.TabIndex = 4;
            // 
            // rbGCImportButton
            // 
            this.rbGCImportButton.AutoSize = true;
            this.rbGCImportButton.Checked = true;
            this.rbGCImportButton.Location = new System.Drawing.Point(8, 27);
            this.rbGCImportButton.Name = "rbGCImportButton";
            this.rbGCImportButton.Size = new System.Drawing.Size(124, 17);
            this.rbGCImportButton.TabIndex = 1;
            this.rbGCImportButton.Text = "From a button:";
            this.rbGCImportButton.UseVisualStyleBackColor = true;
            // 
            // rbGCImportCCF
            // 
            this.rbGCImportCCF.AutoSize = true;
            this.rbGCImportCCF.Location = new System.Drawing.Point(270, 27);
            this.rbGCImportCCF.Name = "rbGCImportCCF";
            this.rbGCImportCCF.Size = new System.Drawing.Size(138, 17);
            this.rbGCImportCCF.TabIndex = 2;
            this.rbGCImportCCF.Text = "From a CCF code:";
            this.rbGCImportCCF.UseVisualStyleBackColor = true;
            // 
            // pnlLearnGCCommand
            // 
            this.pnlLearnGCCommand.Controls.Add(this.lblGCLearning);
            this.pnlLearnGCCommand.Controls.Add(this.tbGCLearnedCommand);
            this.pnlLearnGCCommand.Controls.Add(this.lblGCFrequencySetting);
            this.pnlLearnGCCommand.Controls.Add(this.txtGCLearnedFrequency);
            this.pnlLearnGCCommand.Controls.Add(this.label59);
            this.pnlLearnGCCommand.Controls.Add(this.txtGCLearnedOffset);
            this.pnlLearnGCCommand.Controls.Add(this.lblGCRepeatSetting);
            this.pnlLearnGCCommand.Controls.Add(this.nudGCLearnRepeat);
            this.pnlLearnGCCommand.Controls.Add(this.lblGCSeparationSetting);
            this.pnlLearnGCCommand.Controls.Add(this.nudGCLearnSeparation);
            this.pnlLearnGCCommand.Controls.Add(this.lblGCMS);
            this.pnlLearnGCCommand.Controls.Add(this.cbGCLearnedAutoTrim);
            this.pnlLearnGCCommand.Controls.Add(this.btnTrimGCCommand);
            this.pnlLearnGCCommand.Controls.Add(this.label63);
            this.pnlLearnGCCommand.Controls.Add(this.nudGCLearnModule);
            this.pnlLearnGCCommand.Controls.Add(this.cbGCLearnDynamicModule);
            this.pnlLearnGCCommand.Controls.Add(this.txtGCLearnDynamicModule);
            this.pnlLearnGCCommand.Controls.Add(this.label64);
            this.pnlLearnGCCommand.Controls.Add(this.nudGCLearnConnector);
            this.pnlLearnGCCommand.Controls.Add(this.cbGCLearnDynamicConnector);
            this.pnlLearnGCCommand.Controls.Add(this.txtGCLearnDynamicConnector);
            this.pnlLearnGCCommand.Controls.Add(this.panel8);
            this.pnlLearnGCCommand.Controls.Add(this.btnPerformGCLearn);
            this.pnlLearnGCCommand.Controls.Add(this.btnSaveGCLearnedCommand);
            this.pnlLearnGCCommand.Controls.Add(this.btnCancelGCLearn);
            this.pnlLearnGCCommand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLearnGCCommand.Location = new System.Drawing.Point(8, 171);
            this.pnlLearnGCCommand.Name = "pnlLearnGCCommand";
            this.pnlLearnGCCommand.Size = new System.Drawing.Size(530, 267);
            this.pnlLearnGCCommand.TabIndex = 27;
            this.pnlLearnGCCommand.Visible = false;
            // 
            // tbGCLearnedCommand
            // 
            this.tbGCLearnedCommand.Location = new System.Drawing.Point(8, 27);
            this.tbGCLearnedCommand.Multiline = true;
            this.tbGCLearnedCommand.Name = "tbGCLearnedCommand";
            this.tbGCLearnedCommand.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbGCLearnedCommand.Size = new System.Drawing.Size(510, 70);
            this.tbGCLearnedCommand.TabIndex = 1;
            this.tbGCLearnedCommand.TextChanged += new System.EventHandler(this.tbGCLearnedCommand_TextChanged);
            // 
            // label59
            // 
            this.label59.Location = new System.Drawing.Point(165, 106);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(45, 13);
            this.label59.TabIndex = 4;
            this.label59.Text = "Offset:";
            // 
            // lblGCRepeatSetting
            // 
            this.lblGCRepeatSetting.Location = new System.Drawing.Point(272, 106);
            this.lblGCRepeatSetting.Name = "lblGCRepeatSetting";
            this.lblGCRepeatSetting.Size = new System.Drawing.Size(45, 13);
            this.lblGCRepeatSetting.TabIndex = 6;
            this.lblGCRepeatSetting.Text = "Repeat:";
            // 
            // label63
            // 
            this.label63.Location = new System.Drawing.Point(8, 161);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(65, 13);
            this.label63.TabIndex = 13;
            this.label63.Text = "Module:";
            // 
            // label64
            // 
            this.label64.Location = new System.Drawing.Point(8, 187);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(65, 13);
            this.label64.TabIndex = 17;
            this.label64.Text = "Connector:";
            // 
            // nudGCLearnRepeat
            // 
            this.nudGCLearnRepeat.Location = new System.Drawing.Point(323, 103);
            this.nudGCLearnRepeat.Maximum = 100;
            this.nudGCLearnRepeat.Name = "nudGCLearnRepeat";
            this.nudGCLearnRepeat.Size = new System.Drawing.Size(55, 20);
            this.nudGCLearnRepeat.TabIndex = 7;
            this.nudGCLearnRepeat.Value = 1;
            // 
            // nudGCLearnConnector
            // 
            this.nudGCLearnConnector.Location = new System.Drawing.Point(79, 184);
            this.nudGCLearnConnector.Maximum = 255;
            this.nudGCLearnConnector.Name = "nudGCLearnConnector";
            this.nudGCLearnConnector.Size = new System.Drawing.Size(55, 20);
            this.nudGCLearnConnector.TabIndex = 18;
            this.nudGCLearnConnector.Value = 1;
            // 
            // nudGCLearnModule
            // 
            this.nudGCLearnModule.Location = new System.Drawing.Point(79, 158);
            this.nudGCLearnModule.Maximum = 255;
            this.nudGCLearnModule.Name = "nudGCLearnModule";
            this.nudGCLearnModule.Size = new System.Drawing.Size(55, 20);
            this.nudGCLearnModule.TabIndex = 14;
            this.nudGCLearnModule.Value = 1;
            // 
            // btnPerformGCLearn
            // 
            this.btnPerformGCLearn.Location = new System.Drawing.Point(8, 236);
            this.btnPerformGCLearn.Name = "btnPerformGCLearn";
            this.btnPerformGCLearn.Size = new System.Drawing.Size(75, 23);
            this.btnPerformGCLearn.TabIndex = 22;
            this.btnPerformGCLearn.Text = "Learn";
            this.btnPerformGCLearn.UseVisualStyleBackColor = true;
            this.btnPerformGCLearn.Click += new System.EventHandler(this.btnPerformGCLearn_Click);
            // 
            // txtGCLearnedFrequency
            // 
            this.txtGCLearnedFrequency.Location = new System.Drawing.Point(79, 103);
            this.txtGCLearnedFrequency.Name = "txtGCLearnedFrequency";
            this.txtGCLearnedFrequency.Size = new System.Drawing.Size(80, 20);
            this.txtGCLearnedFrequency.TabIndex = 3;
            this.txtGCLearnedFrequency.Text = "detect...";
            // 
            // lblGCFrequencySetting
            // 
            this.lblGCFrequencySetting.Location = new System.Drawing.Point(8, 106);
            this.lblGCFrequencySetting.Name = "lblGCFrequencySetting";
            this.lblGCFrequencySetting.Size = new System.Drawing.Size(65, 13);
            this.lblGCFrequencySetting.TabIndex = 2;
            this.lblGCFrequencySetting.Text = "Frequency:";
            // 
            // btnSaveGCLearnedCommand
            // 
            this.btnSaveGCLearnedCommand.Enabled = false;
            this.btnSaveGCLearnedCommand.Location = new System.Drawing.Point(89, 236);
            this.btnSaveGCLearnedCommand.Name = "btnSaveGCLearnedCommand";
            this.btnSaveGCLearnedCommand.Size = new System.Drawing.Size(75, 23);
            this.btnSaveGCLearnedCommand.TabIndex = 23;
            this.btnSaveGCLearnedCommand.Text = "Save";
            this.btnSaveGCLearnedCommand.UseVisualStyleBackColor = true;
            this.btnSaveGCLearnedCommand.Click += new System.EventHandler(this.btnSaveGCLearnedCommand_click);
            // 
            // lblUirtSuccess
            // 
            this.lblUirtSuccess.BackColor = System.Drawing.Color.Black;
            this.lblUirtSuccess.ForeColor = System.Drawing.Color.White;
            this.lblUirtSuccess.Location = new System.Drawing.Point(395, 8);
            this.lblUirtSuccess.Name = "lblUirtSuccess";
            this.lblUirtSuccess.Size = new System.Drawing.Size(70, 20);
            this.lblUirtSuccess.TabIndex = 2;
            this.lblUirtSuccess.Text = "USB-UIRT";
            this.lblUirtSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblUirtSuccess.Visible = false;
            // 
            // pnlRenameImportButtonPack
            // 
            this.pnlRenameImportButtonPack.Controls.Add(this.lblImportScriptFileName);
            this.pnlRenameImportButtonPack.Controls.Add(this.txtRenameImportScriptFile);
            this.pnlRenameImportButtonPack.Controls.Add(this.lblRenameJs);
            this.pnlRenameImportButtonPack.Controls.Add(this.txtRenameImportButtonPack);
            this.pnlRenameImportButtonPack.Controls.Add(this.label67);
            this.pnlRenameImportButtonPack.Controls.Add(this.lblImportRenameFile);
            this.pnlRenameImportButtonPack.Controls.Add(this.lblImportButtonPackName);
            this.pnlRenameImportButtonPack.Controls.Add(this.btnRenameImportButtonPack);
            this.pnlRenameImportButtonPack.Controls.Add(this.btnCancelRenameImportButtonPack);
            this.pnlRenameImportButtonPack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRenameImportButtonPack.Location = new System.Drawing.Point(86, 64);
            this.pnlRenameImportButtonPack.Name = "pnlRenameImportButtonPack";
            this.pnlRenameImportButtonPack.Size = new System.Drawing.Size(376, 103);
            this.pnlRenameImportButtonPack.TabIndex = 68;
            this.pnlRenameImportButtonPack.Visible = false;
            // 
            // lblImportButtonPackName
            // 
            this.lblImportButtonPackName.Location = new System.Drawing.Point(92, 27);
            this.lblImportButtonPackName.Name = "lblImportButtonPackName";
            this.lblImportButtonPackName.Size = new System.Drawing.Size(250, 13);
            this.lblImportButtonPackName.TabIndex = 2;
            this.lblImportButtonPackName.Text = "";
            // 
            // lblImportRenameFile
            // 
            this.lblImportRenameFile.AutoSize = true;
            this.lblImportRenameFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportRenameFile.Location = new System.Drawing.Point(8, 27);
            this.lblImportRenameFile.Name = "lblImportRenameFile";
            this.lblImportRenameFile.Size = new System.Drawing.Size(78, 13);
            this.lblImportRenameFile.TabIndex = 1;
            this.lblImportRenameFile.Text = "ButtonPack";
            // 
            // btnCancelRenameImportButtonPack
            // 
            this.btnCancelRenameImportButtonPack.Location = new System.Drawing.Point(89, 72);
            this.btnCancelRenameImportButtonPack.Name = "btnCancelRenameImportButtonPack";
            this.btnCancelRenameImportButtonPack.Size = new System.Drawing.Size(75, 23);
            this.btnCancelRenameImportButtonPack.TabIndex = 8;
            this.btnCancelRenameImportButtonPack.Text = "Cancel";
            this.btnCancelRenameImportButtonPack.UseVisualStyleBackColor = true;
            this.btnCancelRenameImportButtonPack.Click += new System.EventHandler(this.btnCancelRenameImportButtonPack_Click);
            // 
            // btnRenameImportButtonPack
            // 
            this.btnRenameImportButtonPack.Location = new System.Drawing.Point(8, 72);
            this.btnRenameImportButtonPack.Name = "btnRenameImportButtonPack";
            this.btnRenameImportButtonPack.Size = new System.Drawing.Size(75, 23);
            this.btnRenameImportButtonPack.TabIndex = 7;
            this.btnRenameImportButtonPack.Text = "Rename";
            this.btnRenameImportButtonPack.UseVisualStyleBackColor = true;
            this.btnRenameImportButtonPack.Click += new System.EventHandler(this.btnRenameImportButtonPack_Click);
            // 
            // txtRenameImportButtonPack
            // 
            this.txtRenameImportButtonPack.Location = new System.Drawing.Point(8, 46);
            this.txtRenameImportButtonPack.Name = "txtRenameImportButtonPack";
            this.txtRenameImportButtonPack.Size = new System.Drawing.Size(260, 20);
            this.txtRenameImportButtonPack.TabIndex = 6;
            // 
            // label67
            // 
            this.label67.Location = new System.Drawing.Point(8, 8);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(360, 13);
            this.label67.TabIndex = 0;
            this.label67.Text = "A file with this name exists already. Import it under a new name:";
            // 
            // pnlRenameImportBackground
            // 
            this.pnlRenameImportBackground.Controls.Add(this.label69);
            this.pnlRenameImportBackground.Controls.Add(this.lblImportBackgroundName);
            this.pnlRenameImportBackground.Controls.Add(this.label70);
            this.pnlRenameImportBackground.Controls.Add(this.txtRenameImportBackground);
            this.pnlRenameImportBackground.Controls.Add(this.btnRenameImportBackground);
            this.pnlRenameImportBackground.Controls.Add(this.btnCancelRenameImportBackground);
            this.pnlRenameImportBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRenameImportBackground.Location = new System.Drawing.Point(38, 64);
            this.pnlRenameImportBackground.Name = "pnlRenameImportBackground";
            this.pnlRenameImportBackground.Size = new System.Drawing.Size(472, 84);
            this.pnlRenameImportBackground.TabIndex = 69;
            this.pnlRenameImportBackground.Visible = false;
            // 
            // btnCancelRenameImportBackground
            // 
            this.btnCancelRenameImportBackground.Location = new System.Drawing.Point(89, 53);
            this.btnCancelRenameImportBackground.Name = "btnCancelRenameImportBackground";
            this.btnCancelRenameImportBackground.Size = new System.Drawing.Size(75, 23);
            this.btnCancelRenameImportBackground.TabIndex = 5;
            this.btnCancelRenameImportBackground.Text = "Cancel";
            this.btnCancelRenameImportBackground.UseVisualStyleBackColor = true;
            this.btnCancelRenameImportBackground.Click += new System.EventHandler(this.btnCancelRenameImportBackground_Click);
            // 
            // btnRenameImportBackground
            // 
            this.btnRenameImportBackground.Location = new System.Drawing.Point(8, 53);
            this.btnRenameImportBackground.Name = "btnRenameImportBackground";
            this.btnRenameImportBackground.Size = new System.Drawing.Size(75, 23);
            this.btnRenameImportBackground.TabIndex = 4;
            this.btnRenameImportBackground.Text = "Rename";
            this.btnRenameImportBackground.UseVisualStyleBackColor = true;
            this.btnRenameImportBackground.Click += new System.EventHandler(this.btnRenameImportBackground_Click);
            // 
            // txtRenameImportBackground
            // 
            this.txtRenameImportBackground.Location = new System.Drawing.Point(74, 27);
            this.txtRenameImportBackground.Name = "txtRenameImportBackground";
            this.txtRenameImportBackground.Size = new System.Drawing.Size(250, 20);
            this.txtRenameImportBackground.TabIndex = 3;
            // 
            // lblImportBackgroundName
            // 
            this.lblImportBackgroundName.Location = new System.Drawing.Point(314, 8);
            this.lblImportBackgroundName.Name = "lblImportBackgroundName";
            this.lblImportBackgroundName.Size = new System.Drawing.Size(150, 13);
            this.lblImportBackgroundName.TabIndex = 1;
            this.lblImportBackgroundName.Text = "";
            // 
            // label69
            // 
            this.label69.Location = new System.Drawing.Point(8, 8);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(300, 13);
            this.label69.TabIndex = 0;
            this.label69.Text = "A background with this name exists already:";
            // 
            // label70
            // 
            this.label70.Location = new System.Drawing.Point(8, 30);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(60, 13);
            this.label70.TabIndex = 2;
            this.label70.Text = "New name:";
            // 
            // lblNewImportBackgroundName
            // 
            this.lblNewImportBackgroundName.Location = new System.Drawing.Point(234, 291);
            this.lblNewImportBackgroundName.Name = "lblNewImportBackgroundName";
            this.lblNewImportBackgroundName.Size = new System.Drawing.Size(40, 13);
            this.lblNewImportBackgroundName.TabIndex = 18;
            this.lblNewImportBackgroundName.Text = "";
            // 
            // btnEditGCCommand
            // 
            this.btnEditGCCommand.Location = new System.Drawing.Point(260, 140);
            this.btnEditGCCommand.Name = "btnEditGCCommand";
            this.btnEditGCCommand.Size = new System.Drawing.Size(75, 23);
            this.btnEditGCCommand.TabIndex = 10;
            this.btnEditGCCommand.Text = "Edit...";
            this.btnEditGCCommand.UseVisualStyleBackColor = true;
            this.btnEditGCCommand.Click += new System.EventHandler(this.btnEditGCCommand_Click);
            // 
            // lblGCLearning
            // 
            this.lblGCLearning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGCLearning.ForeColor = System.Drawing.Color.Firebrick;
            this.lblGCLearning.Location = new System.Drawing.Point(8, 8);
            this.lblGCLearning.Name = "lblGCLearning";
            this.lblGCLearning.Size = new System.Drawing.Size(510, 13);
            this.lblGCLearning.TabIndex = 0;
            this.lblGCLearning.Text = "";
            // 
            // cbAnimateLayout
            // 
            this.cbAnimateLayout.AutoSize = true;
            this.cbAnimateLayout.Location = new System.Drawing.Point(8, 31);
            this.cbAnimateLayout.Name = "cbAnimateLayout";
            this.cbAnimateLayout.Size = new System.Drawing.Size(194, 17);
            this.cbAnimateLayout.TabIndex = 1;
            this.cbAnimateLayout.Text = "Animate the layout panel";
            this.cbAnimateLayout.UseVisualStyleBackColor = true;
            // 
            // pnlAddIPServerDevice
            // 
            this.pnlAddIPServerDevice.Controls.Add(this.pnlMultiPeerInterface);
            this.pnlAddIPServerDevice.Controls.Add(this.lblNewIPSrvDevSettings);
            this.pnlAddIPServerDevice.Controls.Add(this.rbSrvDevTypeEvent);
            this.pnlAddIPServerDevice.Controls.Add(this.rbSrvDevTypeGC100);
            this.pnlAddIPServerDevice.Controls.Add(this.rbSrvDevTypeITach);
            this.pnlAddIPServerDevice.Controls.Add(this.rbSrvDevTypeTrans);
            this.pnlAddIPServerDevice.Controls.Add(this.rbSrvDevTypeRequest);
            this.pnlAddIPServerDevice.Controls.Add(this.rbSrvDevTypeFeedbackClient);
            this.pnlAddIPServerDevice.Controls.Add(this.rbSrvDevTypeFeedbackServer);
            this.pnlAddIPServerDevice.Controls.Add(this.rbSrvDevTypeMultiPeer);
            this.pnlAddIPServerDevice.Controls.Add(this.rbSrvDevTypeOther);
            this.pnlAddIPServerDevice.Controls.Add(this.label77);
            this.pnlAddIPServerDevice.Controls.Add(this.txtSrvDevName);
            this.pnlAddIPServerDevice.Controls.Add(this.lblSrvDevAddress);
            this.pnlAddIPServerDevice.Controls.Add(this.txtSrvDevAddress);
            this.pnlAddIPServerDevice.Controls.Add(this.label72);
            this.pnlAddIPServerDevice.Controls.Add(this.nudSrvDevPort);
            this.pnlAddIPServerDevice.Controls.Add(this.label73);
            this.pnlAddIPServerDevice.Controls.Add(this.nudSrvDev3GPort);
            this.pnlAddIPServerDevice.Controls.Add(this.lblSrvDevMultiCast);
            this.pnlAddIPServerDevice.Controls.Add(this.txtSrvDevMultiCastAddress);
            this.pnlAddIPServerDevice.Controls.Add(this.lblMultiCastOptional);
            this.pnlAddIPServerDevice.Controls.Add(this.label74);
            this.pnlAddIPServerDevice.Controls.Add(this.panel2);
            this.pnlAddIPServerDevice.Controls.Add(this.cbServerDeviceHeartbeat);
            this.pnlAddIPServerDevice.Controls.Add(this.txtServerDeviceHeartbeatData);
            this.pnlAddIPServerDevice.Controls.Add(this.label141);
            this.pnlAddIPServerDevice.Controls.Add(this.nudServerDeviceHeartbeatInterval);
            this.pnlAddIPServerDevice.Controls.Add(this.cbServerDeviceBypass);
            this.pnlAddIPServerDevice.Controls.Add(this.txtServerDeviceBypassFeedback);
            this.pnlAddIPServerDevice.Controls.Add(this.cbServerDeviceProxy);
            this.pnlAddIPServerDevice.Controls.Add(this.cbServerDeviceProxyInternal);
            this.pnlAddIPServerDevice.Controls.Add(this.cbInterfaceHTTPAuth);
            this.pnlAddIPServerDevice.Controls.Add(this.lblInterfaceHTTPID);
            this.pnlAddIPServerDevice.Controls.Add(this.txtInterfaceHTTPAuthID);
            this.pnlAddIPServerDevice.Controls.Add(this.lblInterfaceHTTPPass);
            this.pnlAddIPServerDevice.Controls.Add(this.txtInterfaceHTTPAuthPass);
            this.pnlAddIPServerDevice.Controls.Add(this.btnShowInterfaceHTTPAuthPass);
            this.pnlAddIPServerDevice.Controls.Add(this.btnSaveSrvDevSettings);
            this.pnlAddIPServerDevice.Controls.Add(this.btnCancelSrvDevSettings);
            this.pnlAddIPServerDevice.Controls.Add(this.btnTestSrvDevSettings);
            this.pnlAddIPServerDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAddIPServerDevice.Location = new System.Drawing.Point(0, 24);
            this.pnlAddIPServerDevice.Name = "pnlAddIPServerDevice";
            this.pnlAddIPServerDevice.Size = new System.Drawing.Size(548, 554);
            this.pnlAddIPServerDevice.TabIndex = 48;
            this.pnlAddIPServerDevice.Visible = false;
            // 
            // txtSrvDevAddress
            // 
            this.txtSrvDevAddress.Location = new System.Drawing.Point(124, 99);
            this.txtSrvDevAddress.Name = "txtSrvDevAddress";
            this.txtSrvDevAddress.Size = new System.Drawing.Size(300, 20);
            this.txtSrvDevAddress.TabIndex = 13;
            // 
            // lblNewIPSrvDevSettings
            // 
            this.lblNewIPSrvDevSettings.AutoSize = true;
            this.lblNewIPSrvDevSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewIPSrvDevSettings.Location = new System.Drawing.Point(8, 8);
            this.lblNewIPSrvDevSettings.Name = "lblNewIPSrvDevSettings";
            this.lblNewIPSrvDevSettings.Size = new System.Drawing.Size(197, 13);
            this.lblNewIPSrvDevSettings.TabIndex = 0;
            this.lblNewIPSrvDevSettings.Text = "New Interface Host Settings";
            // 
            // lblSrvDevAddress
            // 
            this.lblSrvDevAddress.Location = new System.Drawing.Point(8, 102);
            this.lblSrvDevAddress.Name = "lblSrvDevAddress";
            this.lblSrvDevAddress.Size = new System.Drawing.Size(110, 13);
            this.lblSrvDevAddress.TabIndex = 12;
            this.lblSrvDevAddress.Text = "Address:";
            // 
            // label72
            // 
            this.label72.Location = new System.Drawing.Point(8, 128);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(110, 13);
            this.label72.TabIndex = 14;
            this.label72.Text = "LAN port:";
            // 
            // rbSrvDevTypeEvent
            // 
            this.rbSrvDevTypeEvent.AutoSize = true;
            this.rbSrvDevTypeEvent.Location = new System.Drawing.Point(8, 27);
            this.rbSrvDevTypeEvent.Name = "rbSrvDevTypeEvent";
            this.rbSrvDevTypeEvent.Size = new System.Drawing.Size(96, 17);
            this.rbSrvDevTypeEvent.TabIndex = 1;
            this.rbSrvDevTypeEvent.Text = "EventGhost";
            this.rbSrvDevTypeEvent.UseVisualStyleBackColor = true;
            this.rbSrvDevTypeEvent.CheckedChanged += new System.EventHandler(this.rbSrvDevTypeEvent_CheckedChanged);
            // 
            // nudSrvDevPort
            // 
            this.nudSrvDevPort.Location = new System.Drawing.Point(124, 125);
            this.nudSrvDevPort.Maximum = 65535;
            this.nudSrvDevPort.Name = "nudSrvDevPort";
            this.nudSrvDevPort.Size = new System.Drawing.Size(70, 20);
            this.nudSrvDevPort.TabIndex = 15;
            // 
            // rbSrvDevTypeOther
            // 
            this.rbSrvDevTypeOther.AutoSize = true;
            this.rbSrvDevTypeOther.Location = new System.Drawing.Point(391, 50);
            this.rbSrvDevTypeOther.Name = "rbSrvDevTypeOther";
            this.rbSrvDevTypeOther.Size = new System.Drawing.Size(61, 17);
            this.rbSrvDevTypeOther.TabIndex = 9;
            this.rbSrvDevTypeOther.Text = "Other";
            this.rbSrvDevTypeOther.UseVisualStyleBackColor = true;
            this.rbSrvDevTypeOther.CheckedChanged += new System.EventHandler(this.rbSrvDevTypeOther_CheckedChanged);
            // 
            // rbSrvDevTypeRequest
            // 
            this.rbSrvDevTypeRequest.AutoSize = true;
            this.rbSrvDevTypeRequest.Location = new System.Drawing.Point(332, 27);
            this.rbSrvDevTypeRequest.Name = "rbSrvDevTypeRequest";
            this.rbSrvDevTypeRequest.Size = new System.Drawing.Size(110, 17);
            this.rbSrvDevTypeRequest.TabIndex = 5;
            this.rbSrvDevTypeRequest.Text = "HTTP Request";
            this.rbSrvDevTypeRequest.UseVisualStyleBackColor = true;
            this.rbSrvDevTypeRequest.CheckedChanged += new System.EventHandler(this.rbSrvDevTypeService_CheckedChanged);
            // 
            // rbSrvDevTypeGC100
            // 
            this.rbSrvDevTypeGC100.AutoSize = true;
            this.rbSrvDevTypeGC100.Location = new System.Drawing.Point(110, 27);
            this.rbSrvDevTypeGC100.Name = "rbSrvDevTypeGC100";
            this.rbSrvDevTypeGC100.Size = new System.Drawing.Size(68, 17);
            this.rbSrvDevTypeGC100.TabIndex = 2;
            this.rbSrvDevTypeGC100.Text = "GC-100";
            this.rbSrvDevTypeGC100.UseVisualStyleBackColor = true;
            this.rbSrvDevTypeGC100.CheckedChanged += new System.EventHandler(this.rbSrvDevTypeGC_CheckedChanged);
            // 
            // label73
            // 
            this.label73.Location = new System.Drawing.Point(200, 128);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(60, 13);
            this.label73.TabIndex = 16;
            this.label73.Text = "WAN port:";
            // 
            // btnCancelSrvDevSettings
            // 
            this.btnCancelSrvDevSettings.Location = new System.Drawing.Point(89, 353);
            this.btnCancelSrvDevSettings.Name = "btnCancelSrvDevSettings";
            this.btnCancelSrvDevSettings.Size = new System.Drawing.Size(75, 23);
            this.btnCancelSrvDevSettings.TabIndex = 38;
            this.btnCancelSrvDevSettings.Text = "Cancel";
            this.btnCancelSrvDevSettings.UseVisualStyleBackColor = true;
            this.btnCancelSrvDevSettings.Click += new System.EventHandler(this.btnCancelSrvDevSettings_Click);
            // 
            // btnSaveSrvDevSettings
            // 
            this.btnSaveSrvDevSettings.Location = new System.Drawing.Point(8, 353);
            this.btnSaveSrvDevSettings.Name = "btnSaveSrvDevSettings";
            this.btnSaveSrvDevSettings.Size = new System.Drawing.Size(75, 23);
            this.btnSaveSrvDevSettings.TabIndex = 37;
            this.btnSaveSrvDevSettings.Text = "Save";
            this.btnSaveSrvDevSettings.UseVisualStyleBackColor = true;
            this.btnSaveSrvDevSettings.Click += new System.EventHandler(this.btnSaveSrvDevSettings_Click);
            // 
            // nudSrvDev3GPort
            // 
            this.nudSrvDev3GPort.Location = new System.Drawing.Point(266, 125);
            this.nudSrvDev3GPort.Maximum = 65535;
            this.nudSrvDev3GPort.Name = "nudSrvDev3GPort";
            this.nudSrvDev3GPort.Size = new System.Drawing.Size(70, 20);
            this.nudSrvDev3GPort.TabIndex = 17;
            // 
            // label74
            // 
            this.label74.Location = new System.Drawing.Point(8, 177);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(110, 13);
            this.label74.TabIndex = 21;
            this.label74.Text = "Protocol:";
            // 
            // pnlIPServersAndDevices
            // 
            this.pnlIPServersAndDevices.Controls.Add(this.label80);
            this.pnlIPServersAndDevices.Controls.Add(this.lstIPServersAndDevices);
            this.pnlIPServersAndDevices.Controls.Add(this.label75);
            this.pnlIPServersAndDevices.Controls.Add(this.btnAddIPServersAndDevices);
            this.pnlIPServersAndDevices.Controls.Add(this.btnSaveIPServersAndDevices);
            this.pnlIPServersAndDevices.Controls.Add(this.btnCancelIPServersAndDevices);
            this.pnlIPServersAndDevices.Location = new System.Drawing.Point(0, 24);
            this.pnlIPServersAndDevices.Name = "pnlIPServersAndDevices";
            this.pnlIPServersAndDevices.Size = new System.Drawing.Size(548, 554);
            this.pnlIPServersAndDevices.TabIndex = 49;
            this.pnlIPServersAndDevices.Visible = false;
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label80.Location = new System.Drawing.Point(8, 8);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(127, 13);
            this.label80.TabIndex = 0;
            this.label80.Text = "Interface Manager";
            // 
            // btnCancelIPServersAndDevices
            // 
            this.btnCancelIPServersAndDevices.Location = new System.Drawing.Point(461, 492);
            this.btnCancelIPServersAndDevices.Name = "btnCancelIPServersAndDevices";
            this.btnCancelIPServersAndDevices.Size = new System.Drawing.Size(75, 23);
            this.btnCancelIPServersAndDevices.TabIndex = 5;
            this.btnCancelIPServersAndDevices.Text = "Cancel";
            this.btnCancelIPServersAndDevices.UseVisualStyleBackColor = true;
            this.btnCancelIPServersAndDevices.Click += new System.EventHandler(this.btnCancelIPServersAndDevices_Click);
            // 
            // btnSaveIPServersAndDevices
            // 
            this.btnSaveIPServersAndDevices.Location = new System.Drawing.Point(380, 492);
            this.btnSaveIPServersAndDevices.Name = "btnSaveIPServersAndDevices";
            this.btnSaveIPServersAndDevices.Size = new System.Drawing.Size(75, 23);
            this.btnSaveIPServersAndDevices.TabIndex = 4;
            this.btnSaveIPServersAndDevices.Text = "Save";
            this.btnSaveIPServersAndDevices.UseVisualStyleBackColor = true;
            this.btnSaveIPServersAndDevices.Click += new System.EventHandler(this.btnSaveIPServersAndDevices_Click);
            // 
            // lstIPServersAndDevices
            // 
            this.lstIPServersAndDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ServerName,
            this.IPAddress,
            this.InternalPort,
            this.ExternalPort});
            listViewGroup1.Header = "EventGhost";
            listViewGroup1.Name = "event";
            listViewGroup2.Header = "Global Caché";
            listViewGroup2.Name = "gc";
            listViewGroup3.Header = "iRTrans";
            listViewGroup3.Name = "trans";
            listViewGroup4.Header = "HTTP Request";
            listViewGroup4.Name = "request";
            listViewGroup5.Header = "Feedback Client";
            listViewGroup5.Name = "fbclient";
            listViewGroup6.Header = "Feedback Listener";
            listViewGroup6.Name = "fblistener";
            listViewGroup7.Header = "MultiPeer";
            listViewGroup7.Name = "multipeer";
            listViewGroup8.Header = "Other";
            listViewGroup8.Name = "other";
            this.lstIPServersAndDevices.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2,
            listViewGroup3,
            listViewGroup4,
            listViewGroup5,
            listViewGroup6,
            listViewGroup7,
            listViewGroup8});
            this.lstIPServersAndDevices.CheckBoxes = true;
            this.lstIPServersAndDevices.FullRowSelect = true;
            this.lstIPServersAndDevices.HideSelection = false;
            this.lstIPServersAndDevices.Location = new System.Drawing.Point(8, 27);
            this.lstIPServersAndDevices.MultiSelect = false;
            this.lstIPServersAndDevices.Name = "lstIPServersAndDevices";
            this.lstIPServersAndDevices.Size = new System.Drawing.Size(530, 440);
            this.lstIPServersAndDevices.TabIndex = 1;
            this.lstIPServersAndDevices.View = System.Windows.Forms.View.Details;
            this.lstIPServersAndDevices.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstIPServersAndDevices_MouseUp);
            this.lstIPServersAndDevices.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstIPServersAndDevices_ItemChecked);
            // 
            // IPAddress
            // 
            this.IPAddress.Text = "Name";
            this.IPAddress.Width = 180;
            // 
            // InternalPort
            // 
            this.InternalPort.Text = "Address";
            this.InternalPort.Width = 200;
            // 
            // ExternalPort
            // 
            this.ExternalPort.Text = "LAN Port";
            this.ExternalPort.Width = 120;
            // 
            // btnAddIPServersAndDevices
            // 
            this.btnAddIPServersAndDevices.Location = new System.Drawing.Point(8, 492);
            this.btnAddIPServersAndDevices.Name = "btnAddIPServersAndDevices";
            this.btnAddIPServersAndDevices.Size = new System.Drawing.Size(75, 23);
            this.btnAddIPServersAndDevices.TabIndex = 3;
            this.btnAddIPServersAndDevices.Text = "Add...";
            this.btnAddIPServersAndDevices.UseVisualStyleBackColor = true;
            this.btnAddIPServersAndDevices.Click += new System.EventHandler(this.btnAddIPServersAndDevices_Click);
            // 
            // btnIPServersAndDeviceSettings
            // 
            this.btnIPServersAndDeviceSettings.Location = new System.Drawing.Point(8, 8);
            this.btnIPServersAndDeviceSettings.Name = "btnIPServersAndDeviceSettings";
            this.btnIPServersAndDeviceSettings.Size = new System.Drawing.Size(160, 23);
            this.btnIPServersAndDeviceSettings.TabIndex = 0;
            this.btnIPServersAndDeviceSettings.Text = "Interface Manager...";
            this.btnIPServersAndDeviceSettings.UseVisualStyleBackColor = true;
            this.btnIPServersAndDeviceSettings.Click += new System.EventHandler(this.btnIPServersAndDeviceSettings_Click);
            // 
            // label75
            // 
            this.label75.Location = new System.Drawing.Point(8, 473);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(530, 13);
            this.label75.TabIndex = 2;
            this.label75.Text = "Right-click a host to edit, copy or delete it. The checked host of each type is its default.";
            // 
            // lstIPSrvDevContextMenu
            // 
            this.lstIPSrvDevContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditIPSrvDevMenuItem,
            this.CopyIPSrvDevMenuItem,
            this.DeleteIPSrvDevMenuItem});
            this.lstIPSrvDevContextMenu.Name = "lstIPSrvDevContextMenu";
            // 
            // EditIPSrvDevMenuItem
            // 
            this.EditIPSrvDevMenuItem.Name = "EditIPSrvDevMenuItem";
            this.EditIPSrvDevMenuItem.Text = "&Edit...";
            this.EditIPSrvDevMenuItem.Click += new System.EventHandler(this.EditIPSrvDevMenuItem_Click);
            // 
            // DeleteIPSrvDevMenuItem
            // 
            this.DeleteIPSrvDevMenuItem.Name = "DeleteIPSrvDevMenuItem";
            this.DeleteIPSrvDevMenuItem.Text = "&Delete";
            this.DeleteIPSrvDevMenuItem.Click += new System.EventHandler(this.DeleteSrvDevMenuItem_Click);
            // 
            // cbButtonRemoteHost
            // 
            this.cbButtonRemoteHost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbButtonRemoteHost.Location = new System.Drawing.Point(54, 401);
            this.cbButtonRemoteHost.Name = "cbButtonRemoteHost";
            this.cbButtonRemoteHost.Size = new System.Drawing.Size(250, 21);
            this.cbButtonRemoteHost.TabIndex = 17;
            // 
            // cbButtonGCHost
            // 
            this.cbButtonGCHost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbButtonGCHost.Location = new System.Drawing.Point(54, 424);
            this.cbButtonGCHost.Name = "cbButtonGCHost";
            this.cbButtonGCHost.Size = new System.Drawing.Size(250, 21);
            this.cbButtonGCHost.TabIndex = 23;
            // 
            // ServerName
            // 
            this.ServerName.Text = "Type";
            this.ServerName.Width = 90;
            // 
            // txtSrvDevName
            // 
            this.txtSrvDevName.Location = new System.Drawing.Point(124, 73);
            this.txtSrvDevName.Name = "txtSrvDevName";
            this.txtSrvDevName.Size = new System.Drawing.Size(300, 20);
            this.txtSrvDevName.TabIndex = 11;
            // 
            // label77
            // 
            this.label77.Location = new System.Drawing.Point(8, 76);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(110, 13);
            this.label77.TabIndex = 10;
            this.label77.Text = "Name:";
            // 
            // CopyIPSrvDevMenuItem
            // 
            this.CopyIPSrvDevMenuItem.Name = "CopyIPSrvDevMenuItem";
            this.CopyIPSrvDevMenuItem.Text = "&Copy...";
            this.CopyIPSrvDevMenuItem.Click += new System.EventHandler(this.CopyIPSrvDevMenuItem_Click);
            // 
            // pnlHttpRequest
            // 
            this.pnlHttpRequest.Controls.Add(this.pnlHttpRequestIFTTT);
            this.pnlHttpRequest.Controls.Add(this.lblHttpRequest);
            this.pnlHttpRequest.Controls.Add(this.label82);
            this.pnlHttpRequest.Controls.Add(this.cbHttpRequestHost);
            this.pnlHttpRequest.Controls.Add(this.btnAddHttpRequestHost);
            this.pnlHttpRequest.Controls.Add(this.cbHttpRequestHTTPS);
            this.pnlHttpRequest.Controls.Add(this.cbHttpRequestIFTTT);
            this.pnlHttpRequest.Controls.Add(this.label81);
            this.pnlHttpRequest.Controls.Add(this.rbHttpRequestMethodGet);
            this.pnlHttpRequest.Controls.Add(this.rbHttpRequestMethodPost);
            this.pnlHttpRequest.Controls.Add(this.rbHttpRequestMethodPut);
            this.pnlHttpRequest.Controls.Add(this.btnTestHttpRequest);
            this.pnlHttpRequest.Controls.Add(this.label185);
            this.pnlHttpRequest.Controls.Add(this.txtHttpRequestPath);
            this.pnlHttpRequest.Controls.Add(this.lblHttpQueryBody);
            this.pnlHttpRequest.Controls.Add(this.txtHttpRequestQuery);
            this.pnlHttpRequest.Controls.Add(this.btnHTTPQueryEdit);
            this.pnlHttpRequest.Controls.Add(this.lblHttpUrlDisplay);
            this.pnlHttpRequest.Controls.Add(this.cbHTTPFeedbackScript);
            this.pnlHttpRequest.Controls.Add(this.btnHTTPFBScriptEdit);
            this.pnlHttpRequest.Controls.Add(this.txtHTTPFeedbackScript);
            this.pnlHttpRequest.Controls.Add(this.cbHTTPPreScript);
            this.pnlHttpRequest.Controls.Add(this.btnHTTPPreScriptEdit);
            this.pnlHttpRequest.Controls.Add(this.txtHTTPPreScript);
            this.pnlHttpRequest.Controls.Add(this.cbHTTPPostScript);
            this.pnlHttpRequest.Controls.Add(this.btnHTTPPostScriptEdit);
            this.pnlHttpRequest.Controls.Add(this.txtHTTPPostScript);
            this.pnlHttpRequest.Controls.Add(this.btnConfirmHttpRequest);
            this.pnlHttpRequest.Controls.Add(this.btnCancelHttpRequest);
            this.pnlHttpRequest.Location = new System.Drawing.Point(0, 24);
            this.pnlHttpRequest.Name = "pnlHttpRequest";
            this.pnlHttpRequest.Size = new System.Drawing.Size(548, 554);
            this.pnlHttpRequest.TabIndex = 57;
            this.pnlHttpRequest.Visible = false;
            // 
            // lblHttpQueryBody
            // 
            this.lblHttpQueryBody.Location = new System.Drawing.Point(8, 114);
            this.lblHttpQueryBody.Name = "lblHttpQueryBody";
            this.lblHttpQueryBody.Size = new System.Drawing.Size(50, 13);
            this.lblHttpQueryBody.TabIndex = 13;
            this.lblHttpQueryBody.Text = "Query:";
            // 
            // lblHttpRequest
            // 
            this.lblHttpRequest.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHttpRequest.Location = new System.Drawing.Point(8, 8);
            this.lblHttpRequest.Name = "lblHttpRequest";
            this.lblHttpRequest.Size = new System.Drawing.Size(530, 13);
            this.lblHttpRequest.TabIndex = 0;
            this.lblHttpRequest.Text = "HTTP Request:";
            // 
            // label82
            // 
            this.label82.Location = new System.Drawing.Point(8, 30);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(50, 13);
            this.label82.TabIndex = 1;
            this.label82.Text = "Host:";
            // 
            // label81
            // 
            this.label81.Location = new System.Drawing.Point(8, 59);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(50, 13);
            this.label81.TabIndex = 6;
            this.label81.Text = "Method:";
            // 
            // btnCancelHttpRequest
            // 
            this.btnCancelHttpRequest.Location = new System.Drawing.Point(89, 468);
            this.btnCancelHttpRequest.Name = "btnCancelHttpRequest";
            this.btnCancelHttpRequest.Size = new System.Drawing.Size(75, 23);
            this.btnCancelHttpRequest.TabIndex = 27;
            this.btnCancelHttpRequest.Text = "Cancel";
            this.btnCancelHttpRequest.UseVisualStyleBackColor = true;
            this.btnCancelHttpRequest.Click += new System.EventHandler(this.btnCancelHttpRequest_Click);
            // 
            // btnConfirmHttpRequest
            // 
            this.btnConfirmHttpRequest.Location = new System.Drawing.Point(8, 468);
            this.btnConfirmHttpRequest.Name = "btnConfirmHttpRequest";
            this.btnConfirmHttpRequest.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmHttpRequest.TabIndex = 26;
            this.btnConfirmHttpRequest.Text = "OK";
            this.btnConfirmHttpRequest.UseVisualStyleBackColor = true;
            this.btnConfirmHttpRequest.Click += new System.EventHandler(this.btnConfirmHttpRequest_Click);
            // 
            // txtHttpRequestQuery
            // 
            this.txtHttpRequestQuery.Location = new System.Drawing.Point(64, 111);
            this.txtHttpRequestQuery.Multiline = true;
            this.txtHttpRequestQuery.Name = "txtHttpRequestQuery";
            this.txtHttpRequestQuery.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHttpRequestQuery.Size = new System.Drawing.Size(410, 60);
            this.txtHttpRequestQuery.TabIndex = 14;
            this.txtHttpRequestQuery.TextChanged += new System.EventHandler(this.txtHttpRequestQuery_TextChanged);
            // 
            // txtHttpRequestPath
            // 
            this.txtHttpRequestPath.Location = new System.Drawing.Point(64, 85);
            this.txtHttpRequestPath.Name = "txtHttpRequestPath";
            this.txtHttpRequestPath.Size = new System.Drawing.Size(474, 20);
            this.txtHttpRequestPath.TabIndex = 12;
            this.txtHttpRequestPath.TextChanged += new System.EventHandler(this.txtHttpRequestPath_TextChanged);
            // 
            // cbHttpRequestHost
            // 
            this.cbHttpRequestHost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHttpRequestHost.Location = new System.Drawing.Point(64, 27);
            this.cbHttpRequestHost.Name = "cbHttpRequestHost";
            this.cbHttpRequestHost.Size = new System.Drawing.Size(250, 21);
            this.cbHttpRequestHost.TabIndex = 2;
            this.cbHttpRequestHost.SelectedValueChanged += new System.EventHandler(this.cbHttpRequestHost_SelectedValueChanged);
            // 
            // btnAddHttpRequestHost
            // 
            this.btnAddHttpRequestHost.Location = new System.Drawing.Point(320, 27);
            this.btnAddHttpRequestHost.Name = "btnAddHttpRequestHost";
            this.btnAddHttpRequestHost.Size = new System.Drawing.Size(30, 23);
            this.btnAddHttpRequestHost.TabIndex = 3;
            this.btnAddHttpRequestHost.Text = "...";
            this.btnAddHttpRequestHost.UseVisualStyleBackColor = true;
            this.btnAddHttpRequestHost.Click += new System.EventHandler(this.btnAddHttpRequestHost_Click);
            // 
            // rbButtonTypeHttpRequest
            // 
            this.rbButtonTypeHttpRequest.AutoSize = true;
            this.rbButtonTypeHttpRequest.Location = new System.Drawing.Point(225, 19);
            this.rbButtonTypeHttpRequest.Name = "rbButtonTypeHttpRequest";
            this.rbButtonTypeHttpRequest.Size = new System.Drawing.Size(110, 17);
            this.rbButtonTypeHttpRequest.TabIndex = 9;
            this.rbButtonTypeHttpRequest.Text = "HTTP Request";
            this.rbButtonTypeHttpRequest.UseVisualStyleBackColor = true;
            this.rbButtonTypeHttpRequest.CheckedChanged += new System.EventHandler(this.rbButtonTypeHttpRequest_CheckedChanged);
            // 
            // btnAddGCHost
            // 
            this.btnAddGCHost.Location = new System.Drawing.Point(310, 424);
            this.btnAddGCHost.Name = "btnAddGCHost";
            this.btnAddGCHost.Size = new System.Drawing.Size(30, 23);
            this.btnAddGCHost.TabIndex = 24;
            this.btnAddGCHost.Text = "...";
            this.btnAddGCHost.UseVisualStyleBackColor = true;
            this.btnAddGCHost.Click += new System.EventHandler(this.btnAddGCHost_Click);
            // 
            // rbHttpRequestMethodPost
            // 
            this.rbHttpRequestMethodPost.AutoSize = true;
            this.rbHttpRequestMethodPost.Location = new System.Drawing.Point(117, 58);
            this.rbHttpRequestMethodPost.Name = "rbHttpRequestMethodPost";
            this.rbHttpRequestMethodPost.Size = new System.Drawing.Size(54, 17);
            this.rbHttpRequestMethodPost.TabIndex = 8;
            this.rbHttpRequestMethodPost.Text = "POST";
            this.rbHttpRequestMethodPost.UseVisualStyleBackColor = true;
            this.rbHttpRequestMethodPost.CheckedChanged += new System.EventHandler(this.rbHttpRequestMethodPost_CheckedChanged);
            // 
            // rbHttpRequestMethodGet
            // 
            this.rbHttpRequestMethodGet.AutoSize = true;
            this.rbHttpRequestMethodGet.Checked = true;
            this.rbHttpRequestMethodGet.Location = new System.Drawing.Point(64, 58);
            this.rbHttpRequestMethodGet.Name = "rbHttpRequestMethodGet";
            this.rbHttpRequestMethodGet.Size = new System.Drawing.Size(47, 17);
            this.rbHttpRequestMethodGet.TabIndex = 7;
            this.rbHttpRequestMethodGet.Text = "GET";
            this.rbHttpRequestMethodGet.UseVisualStyleBackColor = true;
            this.rbHttpRequestMethodGet.CheckedChanged += new System.EventHandler(this.rbHttpRequestMethodGet_CheckedChanged);
            // 
            // btnTestHttpRequest
            // 
            this.btnTestHttpRequest.Location = new System.Drawing.Point(463, 56);
            this.btnTestHttpRequest.Name = "btnTestHttpRequest";
            this.btnTestHttpRequest.Size = new System.Drawing.Size(75, 23);
            this.btnTestHttpRequest.TabIndex = 10;
            this.btnTestHttpRequest.Text = "Test";
            this.btnTestHttpRequest.UseVisualStyleBackColor = true;
            this.btnTestHttpRequest.Click += new System.EventHandler(this.btnTestHttpRequest_Click);
            // 
            // cbBlockSleep
            // 
            this.cbBlockSleep.AutoSize = true;
            this.cbBlockSleep.Location = new System.Drawing.Point(8, 142);
            this.cbBlockSleep.Name = "cbBlockSleep";
            this.cbBlockSleep.Size = new System.Drawing.Size(341, 17);
            this.cbBlockSleep.TabIndex = 12;
            this.cbBlockSleep.Text = "Keep the computer awake while the server runs";
            this.cbBlockSleep.UseVisualStyleBackColor = true;
            // 
            // cbETCommandTerminator
            // 
            this.cbETCommandTerminator.Items.AddRange(new object[] {
            "Nothing",
            "Line Feed",
            "Carriage Return",
            "Carriage Return + Line Feed"});
            this.cbETCommandTerminator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbETCommandTerminator.Location = new System.Drawing.Point(351, 27);
            this.cbETCommandTerminator.Name = "cbETCommandTerminator";
            this.cbETCommandTerminator.Size = new System.Drawing.Size(185, 21);
            this.cbETCommandTerminator.TabIndex = 3;
            // 
            // label68
            // 
            this.label68.Location = new System.Drawing.Point(280, 30);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(65, 13);
            this.label68.TabIndex = 2;
            this.label68.Text = "Terminator:";
            // 
            // rbSrvDevTypeITach
            // 
            this.rbSrvDevTypeITach.AutoSize = true;
            this.rbSrvDevTypeITach.Location = new System.Drawing.Point(184, 27);
            this.rbSrvDevTypeITach.Name = "rbSrvDevTypeITach";
            this.rbSrvDevTypeITach.Size = new System.Drawing.Size(61, 17);
            this.rbSrvDevTypeITach.TabIndex = 3;
            this.rbSrvDevTypeITach.Text = "iTach";
            this.rbSrvDevTypeITach.UseVisualStyleBackColor = true;
            this.rbSrvDevTypeITach.CheckedChanged += new System.EventHandler(this.rbSrvDevTypeGC_CheckedChanged);
            // 
            // rbGCCommandSerial
            // 
            this.rbGCCommandSerial.AutoSize = true;
            this.rbGCCommandSerial.Location = new System.Drawing.Point(54, 29);
            this.rbGCCommandSerial.Name = "rbGCCommandSerial";
            this.rbGCCommandSerial.Size = new System.Drawing.Size(68, 17);
            this.rbGCCommandSerial.TabIndex = 2;
            this.rbGCCommandSerial.Text = "Serial";
            this.rbGCCommandSerial.UseVisualStyleBackColor = true;
            this.rbGCCommandSerial.CheckedChanged += new System.EventHandler(this.rbGCCommandSerial_CheckedChanged);
            // 
            // rbGCCommandIR
            // 
            this.rbGCCommandIR.AutoSize = true;
            this.rbGCCommandIR.Checked = true;
            this.rbGCCommandIR.Location = new System.Drawing.Point(8, 29);
            this.rbGCCommandIR.Name = "rbGCCommandIR";
            this.rbGCCommandIR.Size = new System.Drawing.Size(40, 17);
            this.rbGCCommandIR.TabIndex = 1;
            this.rbGCCommandIR.Text = "IR";
            this.rbGCCommandIR.UseVisualStyleBackColor = true;
            this.rbGCCommandIR.CheckedChanged += new System.EventHandler(this.rbGCCommandIR_CheckedChanged);
            // 
            // pnlGCSerialCommand
            // 
            this.pnlGCSerialCommand.Controls.Add(this.label61);
            this.pnlGCSerialCommand.Controls.Add(this.tbGCSerialCommand);
            this.pnlGCSerialCommand.Controls.Add(this.btnSaveGCSerial);
            this.pnlGCSerialCommand.Controls.Add(this.btnCancelGCSerial);
            this.pnlGCSerialCommand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGCSerialCommand.Location = new System.Drawing.Point(8, 171);
            this.pnlGCSerialCommand.Name = "pnlGCSerialCommand";
            this.pnlGCSerialCommand.Size = new System.Drawing.Size(530, 264);
            this.pnlGCSerialCommand.TabIndex = 28;
            this.pnlGCSerialCommand.Visible = false;
            // 
            // tbGCSerialCommand
            // 
            this.tbGCSerialCommand.Location = new System.Drawing.Point(8, 27);
            this.tbGCSerialCommand.Multiline = true;
            this.tbGCSerialCommand.Name = "tbGCSerialCommand";
            this.tbGCSerialCommand.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbGCSerialCommand.Size = new System.Drawing.Size(510, 200);
            this.tbGCSerialCommand.TabIndex = 1;
            // 
            // btnSaveGCSerial
            // 
            this.btnSaveGCSerial.Location = new System.Drawing.Point(8, 233);
            this.btnSaveGCSerial.Name = "btnSaveGCSerial";
            this.btnSaveGCSerial.Size = new System.Drawing.Size(75, 23);
            this.btnSaveGCSerial.TabIndex = 2;
            this.btnSaveGCSerial.Text = "Save";
            this.btnSaveGCSerial.UseVisualStyleBackColor = true;
            this.btnSaveGCSerial.Click += new System.EventHandler(this.btnSaveGCSerial_click);
            // 
            // btnCancelGCSerial
            // 
            this.btnCancelGCSerial.Location = new System.Drawing.Point(89, 233);
            this.btnCancelGCSerial.Name = "btnCancelGCSerial";
            this.btnCancelGCSerial.Size = new System.Drawing.Size(75, 23);
            this.btnCancelGCSerial.TabIndex = 3;
            this.btnCancelGCSerial.Text = "Cancel";
            this.btnCancelGCSerial.UseVisualStyleBackColor = true;
            this.btnCancelGCSerial.Click += new System.EventHandler(this.btnCancelGCSerial_Click);
            // 
            // cbETFeedbackScript
            // 
            this.cbETFeedbackScript.AutoSize = true;
            this.cbETFeedbackScript.Location = new System.Drawing.Point(8, 148);
            this.cbETFeedbackScript.Name = "cbETFeedbackScript";
            this.cbETFeedbackScript.Size = new System.Drawing.Size(138, 17);
            this.cbETFeedbackScript.TabIndex = 7;
            this.cbETFeedbackScript.Text = "Feedback Script:";
            this.cbETFeedbackScript.UseVisualStyleBackColor = true;
            this.cbETFeedbackScript.CheckedChanged += new System.EventHandler(this.cbETFeedbackScript_CheckedChanged);
            // 
            // txtETFeedbackScript
            // 
            this.txtETFeedbackScript.Location = new System.Drawing.Point(8, 175);
            this.txtETFeedbackScript.Multiline = true;
            this.txtETFeedbackScript.Name = "txtETFeedbackScript";
            this.txtETFeedbackScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtETFeedbackScript.Size = new System.Drawing.Size(530, 50);
            this.txtETFeedbackScript.TabIndex = 9;
            // 
            // txtHTTPFeedbackScript
            // 
            this.txtHTTPFeedbackScript.Location = new System.Drawing.Point(8, 242);
            this.txtHTTPFeedbackScript.Multiline = true;
            this.txtHTTPFeedbackScript.Name = "txtHTTPFeedbackScript";
            this.txtHTTPFeedbackScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHTTPFeedbackScript.Size = new System.Drawing.Size(530, 50);
            this.txtHTTPFeedbackScript.TabIndex = 19;
            // 
            // cbHTTPFeedbackScript
            // 
            this.cbHTTPFeedbackScript.AutoSize = true;
            this.cbHTTPFeedbackScript.Location = new System.Drawing.Point(8, 215);
            this.cbHTTPFeedbackScript.Name = "cbHTTPFeedbackScript";
            this.cbHTTPFeedbackScript.Size = new System.Drawing.Size(138, 17);
            this.cbHTTPFeedbackScript.TabIndex = 17;
            this.cbHTTPFeedbackScript.Text = "Feedback Script:";
            this.cbHTTPFeedbackScript.UseVisualStyleBackColor = true;
            this.cbHTTPFeedbackScript.CheckedChanged += new System.EventHandler(this.cbHTTPFeedbackScript_CheckedChanged);
            // 
            // txtGCFeedbackScript
            // 
            this.txtGCFeedbackScript.Location = new System.Drawing.Point(8, 198);
            this.txtGCFeedbackScript.Multiline = true;
            this.txtGCFeedbackScript.Name = "txtGCFeedbackScript";
            this.txtGCFeedbackScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCFeedbackScript.Size = new System.Drawing.Size(530, 50);
            this.txtGCFeedbackScript.TabIndex = 15;
            // 
            // cbGCFeedbackScript
            // 
            this.cbGCFeedbackScript.AutoSize = true;
            this.cbGCFeedbackScript.Location = new System.Drawing.Point(8, 171);
            this.cbGCFeedbackScript.Name = "cbGCFeedbackScript";
            this.cbGCFeedbackScript.Size = new System.Drawing.Size(138, 17);
            this.cbGCFeedbackScript.TabIndex = 13;
            this.cbGCFeedbackScript.Text = "Feedback Script:";
            this.cbGCFeedbackScript.UseVisualStyleBackColor = true;
            this.cbGCFeedbackScript.CheckedChanged += new System.EventHandler(this.cbGCFeedbackScript_CheckedChanged);
            // 
            // lblGCCommandTerminator
            // 
            this.lblGCCommandTerminator.Location = new System.Drawing.Point(280, 30);
            this.lblGCCommandTerminator.Name = "lblGCCommandTerminator";
            this.lblGCCommandTerminator.Size = new System.Drawing.Size(65, 13);
            this.lblGCCommandTerminator.TabIndex = 4;
            this.lblGCCommandTerminator.Text = "Terminator:";
            // 
            // cbGCCommandTerminator
            // 
            this.cbGCCommandTerminator.Items.AddRange(new object[] {
            "Nothing",
            "Line Feed",
            "Carriage Return",
            "Carriage Return + Line Feed"});
            this.cbGCCommandTerminator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGCCommandTerminator.Location = new System.Drawing.Point(351, 27);
            this.cbGCCommandTerminator.Name = "cbGCCommandTerminator";
            this.cbGCCommandTerminator.Size = new System.Drawing.Size(185, 21);
            this.cbGCCommandTerminator.TabIndex = 5;
            // 
            // txtAHKFeedbackScript
            // 
            this.txtAHKFeedbackScript.Location = new System.Drawing.Point(8, 270);
            this.txtAHKFeedbackScript.Multiline = true;
            this.txtAHKFeedbackScript.Name = "txtAHKFeedbackScript";
            this.txtAHKFeedbackScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAHKFeedbackScript.Size = new System.Drawing.Size(530, 50);
            this.txtAHKFeedbackScript.TabIndex = 11;
            // 
            // cbAHKFeedbackScript
            // 
            this.cbAHKFeedbackScript.AutoSize = true;
            this.cbAHKFeedbackScript.Location = new System.Drawing.Point(8, 243);
            this.cbAHKFeedbackScript.Name = "cbAHKFeedbackScript";
            this.cbAHKFeedbackScript.Size = new System.Drawing.Size(138, 17);
            this.cbAHKFeedbackScript.TabIndex = 9;
            this.cbAHKFeedbackScript.Text = "Feedback Script:";
            this.cbAHKFeedbackScript.UseVisualStyleBackColor = true;
            this.cbAHKFeedbackScript.CheckedChanged += new System.EventHandler(this.cbAHKFeedbackScript_CheckedChanged);
            // 
            // cbAHKHotKeyMode
            // 
            this.cbAHKHotKeyMode.AutoSize = true;
            this.cbAHKHotKeyMode.Location = new System.Drawing.Point(150, 29);
            this.cbAHKHotKeyMode.Name = "cbAHKHotKeyMode";
            this.cbAHKHotKeyMode.Size = new System.Drawing.Size(103, 17);
            this.cbAHKHotKeyMode.TabIndex = 2;
            this.cbAHKHotKeyMode.Text = "Hotkey mode";
            this.cbAHKHotKeyMode.UseVisualStyleBackColor = true;
            this.cbAHKHotKeyMode.CheckedChanged += new System.EventHandler(this.cbAHKHotKeyMode_CheckedChanged);
            // 
            // nudWebViewRefreshInterval
            // 
            this.nudWebViewRefreshInterval.Enabled = false;
            this.nudWebViewRefreshInterval.Location = new System.Drawing.Point(131, 390);
            this.nudWebViewRefreshInterval.Maximum = 3600;
            this.nudWebViewRefreshInterval.Minimum = 1;
            this.nudWebViewRefreshInterval.Name = "nudWebViewRefreshInterval";
            this.nudWebViewRefreshInterval.Size = new System.Drawing.Size(50, 20);
            this.nudWebViewRefreshInterval.TabIndex = 17;
            this.nudWebViewRefreshInterval.Value = 5;
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(187, 393);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(15, 13);
            this.label76.TabIndex = 18;
            this.label76.Text = "s";
            // 
            // cbWebViewAutoRefresh
            // 
            this.cbWebViewAutoRefresh.AutoSize = true;
            this.cbWebViewAutoRefresh.Enabled = false;
            this.cbWebViewAutoRefresh.Location = new System.Drawing.Point(8, 392);
            this.cbWebViewAutoRefresh.Name = "cbWebViewAutoRefresh";
            this.cbWebViewAutoRefresh.Size = new System.Drawing.Size(117, 17);
            this.cbWebViewAutoRefresh.TabIndex = 16;
            this.cbWebViewAutoRefresh.Text = "Refresh every";
            this.cbWebViewAutoRefresh.UseVisualStyleBackColor = true;
            this.cbWebViewAutoRefresh.CheckedChanged += new System.EventHandler(this.cbWebViewAutoRefresh_CheckedChanged);
            // 
            // rbGCCommandRelay
            // 
            this.rbGCCommandRelay.AutoSize = true;
            this.rbGCCommandRelay.Location = new System.Drawing.Point(128, 29);
            this.rbGCCommandRelay.Name = "rbGCCommandRelay";
            this.rbGCCommandRelay.Size = new System.Drawing.Size(61, 17);
            this.rbGCCommandRelay.TabIndex = 3;
            this.rbGCCommandRelay.Text = "Relay";
            this.rbGCCommandRelay.UseVisualStyleBackColor = true;
            this.rbGCCommandRelay.CheckedChanged += new System.EventHandler(this.rbGCCommandRelay_CheckedChanged);
            // 
            // lblGCRelayState
            // 
            this.lblGCRelayState.Location = new System.Drawing.Point(0, 3);
            this.lblGCRelayState.Name = "lblGCRelayState";
            this.lblGCRelayState.Size = new System.Drawing.Size(65, 13);
            this.lblGCRelayState.TabIndex = 0;
            this.lblGCRelayState.Text = "Relay state:";
            // 
            // nudGCRelayState
            // 
            this.nudGCRelayState.Location = new System.Drawing.Point(71, 0);
            this.nudGCRelayState.Maximum = 255;
            this.nudGCRelayState.Name = "nudGCRelayState";
            this.nudGCRelayState.Size = new System.Drawing.Size(55, 20);
            this.nudGCRelayState.TabIndex = 1;
            // 
            // rbGCRelayGetState
            // 
            this.rbGCRelayGetState.AutoSize = true;
            this.rbGCRelayGetState.Location = new System.Drawing.Point(227, 2);
            this.rbGCRelayGetState.Name = "rbGCRelayGetState";
            this.rbGCRelayGetState.Size = new System.Drawing.Size(89, 17);
            this.rbGCRelayGetState.TabIndex = 3;
            this.rbGCRelayGetState.Text = "Get state";
            this.rbGCRelayGetState.UseVisualStyleBackColor = true;
            // 
            // rbGCRelaySetState
            // 
            this.rbGCRelaySetState.AutoSize = true;
            this.rbGCRelaySetState.Checked = true;
            this.rbGCRelaySetState.Location = new System.Drawing.Point(132, 2);
            this.rbGCRelaySetState.Name = "rbGCRelaySetState";
            this.rbGCRelaySetState.Size = new System.Drawing.Size(89, 17);
            this.rbGCRelaySetState.TabIndex = 2;
            this.rbGCRelaySetState.Text = "Set state";
            this.rbGCRelaySetState.UseVisualStyleBackColor = true;
            this.rbGCRelaySetState.CheckedChanged += new System.EventHandler(this.rbGCRelaySetState_CheckedChanged);
            // 
            // rbIPServerDeviceUDP
            // 
            this.rbIPServerDeviceUDP.AutoSize = true;
            this.rbIPServerDeviceUDP.Location = new System.Drawing.Point(53, 0);
            this.rbIPServerDeviceUDP.Name = "rbIPServerDeviceUDP";
            this.rbIPServerDeviceUDP.Size = new System.Drawing.Size(47, 17);
            this.rbIPServerDeviceUDP.TabIndex = 1;
            this.rbIPServerDeviceUDP.Text = "UDP";
            this.rbIPServerDeviceUDP.UseVisualStyleBackColor = true;
            this.rbIPServerDeviceUDP.CheckedChanged += new System.EventHandler(this.rbIPServerDeviceUDP_CheckedChanged);
            // 
            // rbIPServerDeviceTCP
            // 
            this.rbIPServerDeviceTCP.AutoSize = true;
            this.rbIPServerDeviceTCP.Checked = true;
            this.rbIPServerDeviceTCP.Location = new System.Drawing.Point(0, 0);
            this.rbIPServerDeviceTCP.Name = "rbIPServerDeviceTCP";
            this.rbIPServerDeviceTCP.Size = new System.Drawing.Size(47, 17);
            this.rbIPServerDeviceTCP.TabIndex = 0;
            this.rbIPServerDeviceTCP.Text = "TCP";
            this.rbIPServerDeviceTCP.UseVisualStyleBackColor = true;
            this.rbIPServerDeviceTCP.CheckedChanged += new System.EventHandler(this.rbIPServerDeviceTCP_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbIPServerDeviceTCP);
            this.panel2.Controls.Add(this.rbIPServerDeviceUDP);
            this.panel2.Location = new System.Drawing.Point(124, 177);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(100, 17);
            this.panel2.TabIndex = 22;
            // 
            // gbButtonSettings
            // 
            this.gbButtonSettings.Controls.Add(this.cbButtonFeedback);
            this.gbButtonSettings.Controls.Add(this.cbButtonRepeat);
            this.gbButtonSettings.Controls.Add(this.udButtonRepeatInterval);
            this.gbButtonSettings.Controls.Add(this.label62);
            this.gbButtonSettings.Controls.Add(this.cbButtonTimer);
            this.gbButtonSettings.Controls.Add(this.rbButtonTimerOnce);
            this.gbButtonSettings.Controls.Add(this.rbButtonTimerInterval);
            this.gbButtonSettings.Location = new System.Drawing.Point(8, 313);
            this.gbButtonSettings.Name = "gbButtonSettings";
            this.gbButtonSettings.Size = new System.Drawing.Size(530, 71);
            this.gbButtonSettings.TabIndex = 15;
            this.gbButtonSettings.Text = "Settings";
            // 
            // udButtonRepeatInterval
            // 
            this.udButtonRepeatInterval.DecimalPlaces = 2;
            this.udButtonRepeatInterval.Enabled = false;
            this.udButtonRepeatInterval.Increment = 0.1M;
            this.udButtonRepeatInterval.Location = new System.Drawing.Point(212, 20);
            this.udButtonRepeatInterval.Maximum = 3600;
            this.udButtonRepeatInterval.Name = "udButtonRepeatInterval";
            this.udButtonRepeatInterval.Size = new System.Drawing.Size(60, 20);
            this.udButtonRepeatInterval.TabIndex = 2;
            this.udButtonRepeatInterval.Value = 0.1M;
            // 
            // cbButtonFeedback
            // 
            this.cbButtonFeedback.AutoSize = true;
            this.cbButtonFeedback.Location = new System.Drawing.Point(8, 22);
            this.cbButtonFeedback.Name = "cbButtonFeedback";
            this.cbButtonFeedback.Size = new System.Drawing.Size(82, 17);
            this.cbButtonFeedback.TabIndex = 0;
            this.cbButtonFeedback.Text = "Feedback";
            this.cbButtonFeedback.UseVisualStyleBackColor = true;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(278, 23);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(57, 13);
            this.label62.TabIndex = 3;
            this.label62.Text = "seconds";
            // 
            // cbButtonRepeat
            // 
            this.cbButtonRepeat.AutoSize = true;
            this.cbButtonRepeat.Location = new System.Drawing.Point(96, 22);
            this.cbButtonRepeat.Name = "cbButtonRepeat";
            this.cbButtonRepeat.Size = new System.Drawing.Size(110, 17);
            this.cbButtonRepeat.TabIndex = 1;
            this.cbButtonRepeat.Text = "Repeat every";
            this.cbButtonRepeat.UseVisualStyleBackColor = true;
            this.cbButtonRepeat.CheckedChanged += new System.EventHandler(this.cbButtonRepeat_CheckedChanged);
            // 
            // rbIRButtonPressRelease
            // 
            this.rbIRButtonPressRelease.AutoSize = true;
            this.rbIRButtonPressRelease.Location = new System.Drawing.Point(156, 27);
            this.rbIRButtonPressRelease.Name = "rbIRButtonPressRelease";
            this.rbIRButtonPressRelease.Size = new System.Drawing.Size(117, 17);
            this.rbIRButtonPressRelease.TabIndex = 3;
            this.rbIRButtonPressRelease.Text = "Press/Release";
            this.rbIRButtonPressRelease.UseVisualStyleBackColor = true;
            this.rbIRButtonPressRelease.CheckedChanged += new System.EventHandler(this.rbIRButtonPressRelease_CheckedChanged);
            // 
            // lstIncludedReleaseButton
            // 
            this.lstIncludedReleaseButton.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader9});
            this.lstIncludedReleaseButton.FullRowSelect = true;
            this.lstIncludedReleaseButton.HideSelection = false;
            this.lstIncludedReleaseButton.Location = new System.Drawing.Point(275, 325);
            this.lstIncludedReleaseButton.MultiSelect = false;
            this.lstIncludedReleaseButton.Name = "lstIncludedReleaseButton";
            this.lstIncludedReleaseButton.OwnerDraw = true;
            this.lstIncludedReleaseButton.Size = new System.Drawing.Size(255, 130);
            this.lstIncludedReleaseButton.TabIndex = 26;
            this.lstIncludedReleaseButton.View = System.Windows.Forms.View.Details;
            this.lstIncludedReleaseButton.Visible = false;
            this.lstIncludedReleaseButton.Click += new System.EventHandler(this.lstIncludedReleaseButton_Click);
            this.lstIncludedReleaseButton.DoubleClick += new System.EventHandler(this.lstIncludedReleaseButton_DoubleClick);
            this.lstIncludedReleaseButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstIncludedReleaseButton_KeyDown);
            this.lstIncludedReleaseButton.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstViewMacro_DrawSubItem);
            this.lstIncludedReleaseButton.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstView_DrawColumnHeader);
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Release";
            this.columnHeader8.Width = 235;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "";
            this.columnHeader9.Width = 0;
            // 
            // lstIncludedPressButton
            // 
            this.lstIncludedPressButton.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7});
            this.lstIncludedPressButton.FullRowSelect = true;
            this.lstIncludedPressButton.HideSelection = false;
            this.lstIncludedPressButton.Location = new System.Drawing.Point(8, 325);
            this.lstIncludedPressButton.MultiSelect = false;
            this.lstIncludedPressButton.Name = "lstIncludedPressButton";
            this.lstIncludedPressButton.OwnerDraw = true;
            this.lstIncludedPressButton.Size = new System.Drawing.Size(255, 130);
            this.lstIncludedPressButton.TabIndex = 25;
            this.lstIncludedPressButton.View = System.Windows.Forms.View.Details;
            this.lstIncludedPressButton.Visible = false;
            this.lstIncludedPressButton.Click += new System.EventHandler(this.lstIncludedPressButton_Click);
            this.lstIncludedPressButton.DoubleClick += new System.EventHandler(this.lstIncludedPressButton_DoubleClick);
            this.lstIncludedPressButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstIncludedPressButton_KeyDown);
            this.lstIncludedPressButton.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstViewMacro_DrawSubItem);
            this.lstIncludedPressButton.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstView_DrawColumnHeader);
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Press";
            this.columnHeader6.Width = 235;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "";
            this.columnHeader7.Width = 0;
            // 
            // btnMoveReleaseButtonFrom
            // 
            this.btnMoveReleaseButtonFrom.Location = new System.Drawing.Point(376, 290);
            this.btnMoveReleaseButtonFrom.Name = "btnMoveReleaseButtonFrom";
            this.btnMoveReleaseButtonFrom.Size = new System.Drawing.Size(60, 23);
            this.btnMoveReleaseButtonFrom.TabIndex = 22;
            this.btnMoveReleaseButtonFrom.Text = "Remove";
            this.btnMoveReleaseButtonFrom.UseVisualStyleBackColor = true;
            this.btnMoveReleaseButtonFrom.Visible = false;
            this.btnMoveReleaseButtonFrom.Click += new System.EventHandler(this.btnMoveReleaseButtonFrom_Click);
            // 
            // btnMovePressButtonFrom
            // 
            this.btnMovePressButtonFrom.Location = new System.Drawing.Point(104, 290);
            this.btnMovePressButtonFrom.Name = "btnMovePressButtonFrom";
            this.btnMovePressButtonFrom.Size = new System.Drawing.Size(60, 23);
            this.btnMovePressButtonFrom.TabIndex = 20;
            this.btnMovePressButtonFrom.Text = "Remove";
            this.btnMovePressButtonFrom.UseVisualStyleBackColor = true;
            this.btnMovePressButtonFrom.Visible = false;
            this.btnMovePressButtonFrom.Click += new System.EventHandler(this.btnMovePressButtonFrom_Click);
            // 
            // btnMoveReleaseButtonTo
            // 
            this.btnMoveReleaseButtonTo.Location = new System.Drawing.Point(275, 290);
            this.btnMoveReleaseButtonTo.Name = "btnMoveReleaseButtonTo";
            this.btnMoveReleaseButtonTo.Size = new System.Drawing.Size(95, 23);
            this.btnMoveReleaseButtonTo.TabIndex = 21;
            this.btnMoveReleaseButtonTo.Text = "Add to Release";
            this.btnMoveReleaseButtonTo.UseVisualStyleBackColor = true;
            this.btnMoveReleaseButtonTo.Visible = false;
            this.btnMoveReleaseButtonTo.Click += new System.EventHandler(this.btnMoveReleaseButtonTo_Click);
            // 
            // btnMovePressButtonTo
            // 
            this.btnMovePressButtonTo.Location = new System.Drawing.Point(8, 290);
            this.btnMovePressButtonTo.Name = "btnMovePressButtonTo";
            this.btnMovePressButtonTo.Size = new System.Drawing.Size(90, 23);
            this.btnMovePressButtonTo.TabIndex = 19;
            this.btnMovePressButtonTo.Text = "Add to Press";
            this.btnMovePressButtonTo.UseVisualStyleBackColor = true;
            this.btnMovePressButtonTo.Visible = false;
            this.btnMovePressButtonTo.Click += new System.EventHandler(this.btnMovePressButtonTo_Click);
            // 
            // rbButtonTypeMacro
            // 
            this.rbButtonTypeMacro.AutoSize = true;
            this.rbButtonTypeMacro.Location = new System.Drawing.Point(0, 0);
            this.rbButtonTypeMacro.Name = "rbButtonTypeMacro";
            this.rbButtonTypeMacro.Size = new System.Drawing.Size(82, 17);
            this.rbButtonTypeMacro.TabIndex = 0;
            this.rbButtonTypeMacro.Text = "IR Macro";
            this.rbButtonTypeMacro.UseVisualStyleBackColor = true;
            this.rbButtonTypeMacro.CheckedChanged += new System.EventHandler(this.rbButtonTypeMacro_CheckedChanged);
            // 
            // lblPressReleaseTestHelp
            // 
            this.lblPressReleaseTestHelp.AutoSize = true;
            this.lblPressReleaseTestHelp.Location = new System.Drawing.Point(8, 461);
            this.lblPressReleaseTestHelp.Name = "lblPressReleaseTestHelp";
            this.lblPressReleaseTestHelp.Size = new System.Drawing.Size(365, 13);
            this.lblPressReleaseTestHelp.TabIndex = 27;
            this.lblPressReleaseTestHelp.Text = "Test sends the Press macro, then the Release macro.";
            this.lblPressReleaseTestHelp.Visible = false;
            // 
            // renameDeviceToolStripMenuItem
            // 
            this.renameDeviceToolStripMenuItem.Name = "renameDeviceToolStripMenuItem";
            this.renameDeviceToolStripMenuItem.Text = "&Rename...";
            this.renameDeviceToolStripMenuItem.Click += new System.EventHandler(this.renameDeviceToolStripMenuItem_Click);
            // 
            // copyDeviceToolStripMenuItem
            // 
            this.copyDeviceToolStripMenuItem.Name = "copyDeviceToolStripMenuItem";
            this.copyDeviceToolStripMenuItem.Text = "&Copy...";
            this.copyDeviceToolStripMenuItem.Click += new System.EventHandler(this.copyDeviceToolStripMenuItem_Click);
            // 
            // setDefaultDeviceToolStripMenuItem
            // 
            this.setDefaultDeviceToolStripMenuItem.Name = "setDefaultDeviceToolStripMenuItem";
            this.setDefaultDeviceToolStripMenuItem.Text = "Set &Default Host...";
            this.setDefaultDeviceToolStripMenuItem.Click += new System.EventHandler(this.setDefaultDeviceToolStripMenuItem_Click);
            // 
            // pnlRenameDevice
            // 
            this.pnlRenameDevice.Controls.Add(this.lblRenameDeviceName);
            this.pnlRenameDevice.Controls.Add(this.label65);
            this.pnlRenameDevice.Controls.Add(this.txtNewDeviceName);
            this.pnlRenameDevice.Controls.Add(this.btnConfirmRenameDevice);
            this.pnlRenameDevice.Controls.Add(this.btnCancelRenameDevice);
            this.pnlRenameDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRenameDevice.Location = new System.Drawing.Point(66, 64);
            this.pnlRenameDevice.Name = "pnlRenameDevice";
            this.pnlRenameDevice.Size = new System.Drawing.Size(416, 84);
            this.pnlRenameDevice.TabIndex = 25;
            this.pnlRenameDevice.Visible = false;
            // 
            // label65
            // 
            this.label65.Location = new System.Drawing.Point(8, 30);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(70, 13);
            this.label65.TabIndex = 1;
            this.label65.Text = "New name:";
            // 
            // lblRenameDeviceName
            // 
            this.lblRenameDeviceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRenameDeviceName.Location = new System.Drawing.Point(8, 8);
            this.lblRenameDeviceName.Name = "lblRenameDeviceName";
            this.lblRenameDeviceName.Size = new System.Drawing.Size(400, 13);
            this.lblRenameDeviceName.TabIndex = 0;
            this.lblRenameDeviceName.Text = "Rename device:";
            // 
            // btnCancelRenameDevice
            // 
            this.btnCancelRenameDevice.Location = new System.Drawing.Point(89, 53);
            this.btnCancelRenameDevice.Name = "btnCancelRenameDevice";
            this.btnCancelRenameDevice.Size = new System.Drawing.Size(75, 23);
            this.btnCancelRenameDevice.TabIndex = 4;
            this.btnCancelRenameDevice.Text = "Cancel";
            this.btnCancelRenameDevice.UseVisualStyleBackColor = true;
            this.btnCancelRenameDevice.Click += new System.EventHandler(this.btnCancelRenameDevice_Click);
            // 
            // btnConfirmRenameDevice
            // 
            this.btnConfirmRenameDevice.Location = new System.Drawing.Point(8, 53);
            this.btnConfirmRenameDevice.Name = "btnConfirmRenameDevice";
            this.btnConfirmRenameDevice.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmRenameDevice.TabIndex = 3;
            this.btnConfirmRenameDevice.Text = "Rename";
            this.btnConfirmRenameDevice.UseVisualStyleBackColor = true;
            this.btnConfirmRenameDevice.Click += new System.EventHandler(this.btnConfirmRenameDevice_Click);
            // 
            // txtNewDeviceName
            // 
            this.txtNewDeviceName.Location = new System.Drawing.Point(84, 27);
            this.txtNewDeviceName.Name = "txtNewDeviceName";
            this.txtNewDeviceName.Size = new System.Drawing.Size(300, 20);
            this.txtNewDeviceName.TabIndex = 2;
            // 
            // resetBackgroundsToolStripMenuItem
            // 
            this.resetBackgroundsToolStripMenuItem.Name = "resetBackgroundsToolStripMenuItem";
            this.resetBackgroundsToolStripMenuItem.Text = "Reset B&ackgrounds";
            this.resetBackgroundsToolStripMenuItem.Click += new System.EventHandler(this.resetBackgroundsToolStripMenuItem_Click);
            // 
            // troubleshootingToolStripMenuItem
            // 
            this.troubleshootingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.screenGrabToolStripMenuItem,
            this.showScreenGrabberToolStripMenuItem,
            this.stopScreenGrabberToolStripMenuItem,
            this.resetGrabberCoordinatesToolStripMenuItem,
            this.disableAeroWhileGrabbingToolStripMenuItem,
            this.useFrameGrabberToolStripMenuItem,
            this.toolStripSeparator6,
            this.localCommandEchoToolStripMenuItem,
            this.showPortsToolStripMenuItem,
            this.recalculatePortsToolStripMenuItem,
            this.resetPCRemoteOptionsToolStripMenuItem});
            this.troubleshootingToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.troubleshootingToolStripMenuItem.Name = "troubleshootingToolStripMenuItem";
            this.troubleshootingToolStripMenuItem.Text = "T&roubleshooting";
            this.troubleshootingToolStripMenuItem.Click += new System.EventHandler(this.troubleshootingToolStripMenuItem_Click);
            this.troubleshootingToolStripMenuItem.MouseEnter += new System.EventHandler(this.toolStripMenuItem_MouseEnter);
            this.troubleshootingToolStripMenuItem.MouseLeave += new System.EventHandler(this.toolStripMenuItem_MouseLeave);
            this.troubleshootingToolStripMenuItem.DropDownClosed += new System.EventHandler(this.toolStripMenuItem_DropDownClosed);
            // 
            // cbWebViewZoom
            // 
            this.cbWebViewZoom.AutoSize = true;
            this.cbWebViewZoom.Enabled = false;
            this.cbWebViewZoom.Location = new System.Drawing.Point(426, 392);
            this.cbWebViewZoom.Name = "cbWebViewZoom";
            this.cbWebViewZoom.Size = new System.Drawing.Size(54, 17);
            this.cbWebViewZoom.TabIndex = 21;
            this.cbWebViewZoom.Text = "Zoom";
            this.cbWebViewZoom.UseVisualStyleBackColor = true;
            this.cbWebViewZoom.CheckedChanged += new System.EventHandler(this.cbWebViewZoom_CheckedChanged);
            // 
            // screenGrabToolStripMenuItem
            // 
            this.screenGrabToolStripMenuItem.Name = "screenGrabToolStripMenuItem";
            this.screenGrabToolStripMenuItem.Text = "&Screen Grabber";
            this.screenGrabToolStripMenuItem.Click += new System.EventHandler(this.screenGrabToolStripMenuItem_Click);
            // 
            // resetGrabberCoordinatesToolStripMenuItem
            // 
            this.resetGrabberCoordinatesToolStripMenuItem.Name = "resetGrabberCoordinatesToolStripMenuItem";
            this.resetGrabberCoordinatesToolStripMenuItem.Text = "&Reset Grabber Coordinates";
            this.resetGrabberCoordinatesToolStripMenuItem.Click += new System.EventHandler(this.resetGrabberCoordinatesToolStripMenuItem_Click);
            // 
            // showScreenGrabberToolStripMenuItem
            // 
            this.showScreenGrabberToolStripMenuItem.Name = "showScreenGrabberToolStripMenuItem";
            this.showScreenGrabberToolStripMenuItem.Text = "Show Screen &Grabber";
            this.showScreenGrabberToolStripMenuItem.Visible = false;
            this.showScreenGrabberToolStripMenuItem.Click += new System.EventHandler(this.showScreenGrabberToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(200, 6);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(200, 6);
            // 
            // disableAeroWhileGrabbingToolStripMenuItem
            // 
            this.disableAeroWhileGrabbingToolStripMenuItem.Name = "disableAeroWhileGrabbingToolStripMenuItem";
            this.disableAeroWhileGrabbingToolStripMenuItem.Text = "Disable &Aero While Grabbing";
            this.disableAeroWhileGrabbingToolStripMenuItem.Click += new System.EventHandler(this.disableAeroWhileGrabbingToolStripMenuItem_Click);
            // 
            // stopScreenGrabberToolStripMenuItem
            // 
            this.stopScreenGrabberToolStripMenuItem.Name = "stopScreenGrabberToolStripMenuItem";
            this.stopScreenGrabberToolStripMenuItem.Text = "S&top Screen Grabber";
            this.stopScreenGrabberToolStripMenuItem.Click += new System.EventHandler(this.stopScreenGrabberToolStripMenuItem_Click);
            // 
            // cbStartGrabber
            // 
            this.cbStartGrabber.AutoSize = true;
            this.cbStartGrabber.Location = new System.Drawing.Point(8, 283);
            this.cbStartGrabber.Name = "cbStartGrabber";
            this.cbStartGrabber.Size = new System.Drawing.Size(306, 17);
            this.cbStartGrabber.TabIndex = 20;
            this.cbStartGrabber.Text = "Start the screen grabber with the server";
            this.cbStartGrabber.UseVisualStyleBackColor = true;
            // 
            // rbButtonTypeSpinner
            // 
            this.rbButtonTypeSpinner.AutoSize = true;
            this.rbButtonTypeSpinner.Location = new System.Drawing.Point(154, 0);
            this.rbButtonTypeSpinner.Name = "rbButtonTypeSpinner";
            this.rbButtonTypeSpinner.Size = new System.Drawing.Size(75, 17);
            this.rbButtonTypeSpinner.TabIndex = 2;
            this.rbButtonTypeSpinner.Text = "Spinner";
            this.rbButtonTypeSpinner.UseVisualStyleBackColor = true;
            this.rbButtonTypeSpinner.CheckedChanged += new System.EventHandler(this.rbButtonTypeSpinner_CheckedChanged);
            // 
            // rbButtonTypeSlider
            // 
            this.rbButtonTypeSlider.AutoSize = true;
            this.rbButtonTypeSlider.Location = new System.Drawing.Point(84, 0);
            this.rbButtonTypeSlider.Name = "rbButtonTypeSlider";
            this.rbButtonTypeSlider.Size = new System.Drawing.Size(68, 17);
            this.rbButtonTypeSlider.TabIndex = 1;
            this.rbButtonTypeSlider.Text = "Slider";
            this.rbButtonTypeSlider.UseVisualStyleBackColor = true;
            this.rbButtonTypeSlider.CheckedChanged += new System.EventHandler(this.rbButtonTypeSlider_CheckedChanged);
            // 
            // pnlCompositeButtons
            // 
            this.pnlCompositeButtons.Controls.Add(this.rbButtonTypeIR);
            this.pnlCompositeButtons.Controls.Add(this.rbButtonTypeCommand);
            this.pnlCompositeButtons.Controls.Add(this.rbButtonTypeAHK);
            this.pnlCompositeButtons.Controls.Add(this.pbAHKButtonInfo);
            this.pnlCompositeButtons.Controls.Add(this.rbButtonTypeET);
            this.pnlCompositeButtons.Controls.Add(this.rbButtonTypeGC);
            this.pnlCompositeButtons.Controls.Add(this.pbGCButtonInfo);
            this.pnlCompositeButtons.Controls.Add(this.rbButtonTypeTrans);
            this.pnlCompositeButtons.Controls.Add(this.pbTransButtonInfo);
            this.pnlCompositeButtons.Controls.Add(this.rbButtonTypeHttpRequest);
            this.pnlCompositeButtons.Location = new System.Drawing.Point(0, 0);
            this.pnlCompositeButtons.Name = "pnlCompositeButtons";
            this.pnlCompositeButtons.Size = new System.Drawing.Size(408, 36);
            this.pnlCompositeButtons.TabIndex = 0;
            // 
            // pnlPrimaryButtons
            // 
            this.pnlPrimaryButtons.Controls.Add(this.pnlCompositeButtons);
            this.pnlPrimaryButtons.Controls.Add(this.rbButtonTypeLink);
            this.pnlPrimaryButtons.Controls.Add(this.rbButtonTypeUrl);
            this.pnlPrimaryButtons.Controls.Add(this.rbButtonTypeWeb);
            this.pnlPrimaryButtons.Controls.Add(this.rbButtonTypeLabel);
            this.pnlPrimaryButtons.Controls.Add(this.rbButtonTypeText);
            this.pnlPrimaryButtons.Controls.Add(this.rbButtonTypeScript);
            this.pnlPrimaryButtons.Controls.Add(this.rbButtonTypeGroup);
            this.pnlPrimaryButtons.Controls.Add(this.rbButtonTypeFBClient);
            this.pnlPrimaryButtons.Controls.Add(this.rbButtonTypeFBServer);
            this.pnlPrimaryButtons.Controls.Add(this.pnlAuxButtons);
            this.pnlPrimaryButtons.Location = new System.Drawing.Point(8, 53);
            this.pnlPrimaryButtons.Name = "pnlPrimaryButtons";
            this.pnlPrimaryButtons.Size = new System.Drawing.Size(425, 93);
            this.pnlPrimaryButtons.TabIndex = 5;
            // 
            // pnlAuxButtons
            // 
            this.pnlAuxButtons.Controls.Add(this.rbButtonTypeMacro);
            this.pnlAuxButtons.Controls.Add(this.rbButtonTypeSlider);
            this.pnlAuxButtons.Controls.Add(this.rbButtonTypeSpinner);
            this.pnlAuxButtons.Controls.Add(this.rbButtonTypeSegmented);
            this.pnlAuxButtons.Controls.Add(this.rbButtonTypeGesturePad);
            this.pnlAuxButtons.Location = new System.Drawing.Point(0, 76);
            this.pnlAuxButtons.Name = "pnlAuxButtons";
            this.pnlAuxButtons.Size = new System.Drawing.Size(425, 17);
            this.pnlAuxButtons.TabIndex = 10;
            // 
            // grpAfterExecuteButton
            // 
            this.grpAfterExecuteButton.Controls.Add(this.label31);
            this.grpAfterExecuteButton.Controls.Add(this.rbDoNothing);
            this.grpAfterExecuteButton.Controls.Add(this.rbOpenKeyboard);
            this.grpAfterExecuteButton.Controls.Add(this.rbButtonOpenMousePad);
            this.grpAfterExecuteButton.Location = new System.Drawing.Point(8, 416);
            this.grpAfterExecuteButton.Name = "grpAfterExecuteButton";
            this.grpAfterExecuteButton.Size = new System.Drawing.Size(445, 17);
            this.grpAfterExecuteButton.TabIndex = 22;
            // 
            // pnlDefineSpinner
            // 
            this.pnlDefineSpinner.Controls.Add(this.pnlSpinnerScript);
            this.pnlDefineSpinner.Controls.Add(this.lblSpinnerButtonName);
            this.pnlDefineSpinner.Controls.Add(this.rbSpinnerTypeNumeric09);
            this.pnlDefineSpinner.Controls.Add(this.label96);
            this.pnlDefineSpinner.Controls.Add(this.nudSpinnerN09Sections);
            this.pnlDefineSpinner.Controls.Add(this.label97);
            this.pnlDefineSpinner.Controls.Add(this.cbSpinnerN09Device);
            this.pnlDefineSpinner.Controls.Add(this.rbSpinnerTypeNumericMinMax);
            this.pnlDefineSpinner.Controls.Add(this.label98);
            this.pnlDefineSpinner.Controls.Add(this.nudSpinnerMMMin);
            this.pnlDefineSpinner.Controls.Add(this.label99);
            this.pnlDefineSpinner.Controls.Add(this.nudSpinnerMMMax);
            this.pnlDefineSpinner.Controls.Add(this.label102);
            this.pnlDefineSpinner.Controls.Add(this.nudSpinnerMMInc);
            this.pnlDefineSpinner.Controls.Add(this.label101);
            this.pnlDefineSpinner.Controls.Add(this.cbSpinnerMMDevice);
            this.pnlDefineSpinner.Controls.Add(this.label100);
            this.pnlDefineSpinner.Controls.Add(this.cbSpinnerMMButton);
            this.pnlDefineSpinner.Controls.Add(this.label103);
            this.pnlDefineSpinner.Controls.Add(this.grpMMType);
            this.pnlDefineSpinner.Controls.Add(this.rbSpinnerTypeCustom);
            this.pnlDefineSpinner.Controls.Add(this.label32);
            this.pnlDefineSpinner.Controls.Add(this.cbCustomSpinnerDevice);
            this.pnlDefineSpinner.Controls.Add(this.label52);
            this.pnlDefineSpinner.Controls.Add(this.cbCustomSpinnerButton);
            this.pnlDefineSpinner.Controls.Add(this.btnAddCustomSpinnerButton);
            this.pnlDefineSpinner.Controls.Add(this.tbSpinnerCustomButtons);
            this.pnlDefineSpinner.Controls.Add(this.btnCustomSpinnerButtonUp);
            this.pnlDefineSpinner.Controls.Add(this.btnCustomSpinnerButtonDown);
            this.pnlDefineSpinner.Controls.Add(this.btnRemoveCustomSpinnerButton);
            this.pnlDefineSpinner.Controls.Add(this.rbSpinnerTypeFreeText);
            this.pnlDefineSpinner.Controls.Add(this.label153);
            this.pnlDefineSpinner.Controls.Add(this.txtSpinnerFreeText);
            this.pnlDefineSpinner.Controls.Add(this.btnAddSpinnerFreeText);
            this.pnlDefineSpinner.Controls.Add(this.lstSpinnerFreeText);
            this.pnlDefineSpinner.Controls.Add(this.btnSpinnerFreeTextUp);
            this.pnlDefineSpinner.Controls.Add(this.btnSpinnerFreeTextDown);
            this.pnlDefineSpinner.Controls.Add(this.btnRemoveSpinnerFreeText);
            this.pnlDefineSpinner.Controls.Add(this.cbSpinnerAutoHide);
            this.pnlDefineSpinner.Controls.Add(this.cbSpinnerDocked);
            this.pnlDefineSpinner.Controls.Add(this.cbSpinnerDisplayTable);
            this.pnlDefineSpinner.Controls.Add(this.cbSpinnerDisplayGrid);
            this.pnlDefineSpinner.Controls.Add(this.cbSpinnerGridHorzScroll);
            this.pnlDefineSpinner.Controls.Add(this.label46);
            this.pnlDefineSpinner.Controls.Add(this.txtSpinWatcher);
            this.pnlDefineSpinner.Controls.Add(this.btnConfirmSpinnerButtonConfig);
            this.pnlDefineSpinner.Controls.Add(this.btnCancelSpinnerButtonConfig);
            this.pnlDefineSpinner.Controls.Add(this.btnSpinnerShowHideScript);
            this.pnlDefineSpinner.AutoScroll = true;
            this.pnlDefineSpinner.Location = new System.Drawing.Point(0, 24);
            this.pnlDefineSpinner.Name = "pnlDefineSpinner";
            this.pnlDefineSpinner.Size = new System.Drawing.Size(548, 554);
            this.pnlDefineSpinner.TabIndex = 67;
            this.pnlDefineSpinner.Visible = false;
            // 
            // lblSpinnerButtonName
            // 
            this.lblSpinnerButtonName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpinnerButtonName.Location = new System.Drawing.Point(8, 8);
            this.lblSpinnerButtonName.Name = "lblSpinnerButtonName";
            this.lblSpinnerButtonName.Size = new System.Drawing.Size(510, 13);
            this.lblSpinnerButtonName.TabIndex = 0;
            this.lblSpinnerButtonName.Text = "Button:";
            // 
            // btnCancelSpinnerButtonConfig
            // 
            this.btnCancelSpinnerButtonConfig.Location = new System.Drawing.Point(89, 389);
            this.btnCancelSpinnerButtonConfig.Name = "btnCancelSpinnerButtonConfig";
            this.btnCancelSpinnerButtonConfig.Size = new System.Drawing.Size(75, 23);
            this.btnCancelSpinnerButtonConfig.TabIndex = 45;
            this.btnCancelSpinnerButtonConfig.Text = "Cancel";
            this.btnCancelSpinnerButtonConfig.UseVisualStyleBackColor = true;
            this.btnCancelSpinnerButtonConfig.Click += new System.EventHandler(this.btnCancelSpinnerButtonConfig_Click);
            // 
            // btnConfirmSpinnerButtonConfig
            // 
            this.btnConfirmSpinnerButtonConfig.Location = new System.Drawing.Point(8, 389);
            this.btnConfirmSpinnerButtonConfig.Name = "btnConfirmSpinnerButtonConfig";
            this.btnConfirmSpinnerButtonConfig.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmSpinnerButtonConfig.TabIndex = 44;
            this.btnConfirmSpinnerButtonConfig.Text = "OK";
            this.btnConfirmSpinnerButtonConfig.UseVisualStyleBackColor = true;
            this.btnConfirmSpinnerButtonConfig.Click += new System.EventHandler(this.btnConfirmSpinnerButtonConfig_Click);
            // 
            // rbSpinnerTypeNumeric09
            // 
            this.rbSpinnerTypeNumeric09.Checked = true;
            this.rbSpinnerTypeNumeric09.Location = new System.Drawing.Point(8, 29);
            this.rbSpinnerTypeNumeric09.Name = "rbSpinnerTypeNumeric09";
            this.rbSpinnerTypeNumeric09.Size = new System.Drawing.Size(110, 17);
            this.rbSpinnerTypeNumeric09.TabIndex = 1;
            this.rbSpinnerTypeNumeric09.Text = "Digits 0-9";
            this.rbSpinnerTypeNumeric09.UseVisualStyleBackColor = true;
            this.rbSpinnerTypeNumeric09.CheckedChanged += new System.EventHandler(this.rbSpinnerTypeNumeric09_CheckedChanged);
            // 
            // cbSpinnerMMDevice
            // 
            this.cbSpinnerMMDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpinnerMMDevice.Location = new System.Drawing.Point(75, 80);
            this.cbSpinnerMMDevice.Name = "cbSpinnerMMDevice";
            this.cbSpinnerMMDevice.Size = new System.Drawing.Size(190, 21);
            this.cbSpinnerMMDevice.TabIndex = 14;
            this.cbSpinnerMMDevice.SelectedIndexChanged += new System.EventHandler(this.cbSpinnerMMDevice_SelectedIndexChanged);
            // 
            // rbSpinnerTypeCustom
            // 
            this.rbSpinnerTypeCustom.Location = new System.Drawing.Point(8, 132);
            this.rbSpinnerTypeCustom.Name = "rbSpinnerTypeCustom";
            this.rbSpinnerTypeCustom.Size = new System.Drawing.Size(110, 17);
            this.rbSpinnerTypeCustom.TabIndex = 19;
            this.rbSpinnerTypeCustom.Text = "Buttons";
            this.rbSpinnerTypeCustom.UseVisualStyleBackColor = true;
            this.rbSpinnerTypeCustom.CheckedChanged += new System.EventHandler(this.rbSpinnerTypeCustom_CheckedChanged);
            // 
            // rbSpinnerTypeNumericMinMax
            // 
            this.rbSpinnerTypeNumericMinMax.Location = new System.Drawing.Point(8, 56);
            this.rbSpinnerTypeNumericMinMax.Name = "rbSpinnerTypeNumericMinMax";
            this.rbSpinnerTypeNumericMinMax.Size = new System.Drawing.Size(110, 17);
            this.rbSpinnerTypeNumericMinMax.TabIndex = 6;
            this.rbSpinnerTypeNumericMinMax.Text = "Number range";
            this.rbSpinnerTypeNumericMinMax.UseVisualStyleBackColor = true;
            this.rbSpinnerTypeNumericMinMax.CheckedChanged += new System.EventHandler(this.rbSpinnerTypeNumericMinMax_CheckedChanged);
            // 
            // label96
            // 
            this.label96.Location = new System.Drawing.Point(124, 30);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(55, 13);
            this.label96.TabIndex = 2;
            this.label96.Text = "Sections:";
            // 
            // cbSpinnerMMButton
            // 
            this.cbSpinnerMMButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpinnerMMButton.Location = new System.Drawing.Point(322, 80);
            this.cbSpinnerMMButton.Name = "cbSpinnerMMButton";
            this.cbSpinnerMMButton.Size = new System.Drawing.Size(190, 21);
            this.cbSpinnerMMButton.TabIndex = 16;
            // 
            // label97
            // 
            this.label97.Location = new System.Drawing.Point(241, 30);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(45, 13);
            this.label97.TabIndex = 4;
            this.label97.Text = "Device:";
            // 
            // label98
            // 
            this.label98.Location = new System.Drawing.Point(124, 57);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(30, 13);
            this.label98.TabIndex = 7;
            this.label98.Text = "Min:";
            // 
            // nudSpinnerN09Sections
            // 
            this.nudSpinnerN09Sections.Location = new System.Drawing.Point(185, 27);
            this.nudSpinnerN09Sections.Maximum = 10;
            this.nudSpinnerN09Sections.Minimum = 1;
            this.nudSpinnerN09Sections.Name = "nudSpinnerN09Sections";
            this.nudSpinnerN09Sections.Size = new System.Drawing.Size(50, 20);
            this.nudSpinnerN09Sections.TabIndex = 3;
            this.nudSpinnerN09Sections.Value = 1;
            // 
            // label99
            // 
            this.label99.Location = new System.Drawing.Point(231, 57);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(30, 13);
            this.label99.TabIndex = 9;
            this.label99.Text = "Max:";
            // 
            // nudSpinnerMMInc
            // 
            this.nudSpinnerMMInc.Location = new System.Drawing.Point(374, 54);
            this.nudSpinnerMMInc.Maximum = 1000000;
            this.nudSpinnerMMInc.Minimum = 1;
            this.nudSpinnerMMInc.Name = "nudSpinnerMMInc";
            this.nudSpinnerMMInc.Size = new System.Drawing.Size(60, 20);
            this.nudSpinnerMMInc.TabIndex = 12;
            this.nudSpinnerMMInc.Value = 1;
            // 
            // nudSpinnerMMMax
            // 
            this.nudSpinnerMMMax.Location = new System.Drawing.Point(267, 54);
            this.nudSpinnerMMMax.Maximum = 1000000;
            this.nudSpinnerMMMax.Minimum = -1000000;
            this.nudSpinnerMMMax.Name = "nudSpinnerMMMax";
            this.nudSpinnerMMMax.Size = new System.Drawing.Size(65, 20);
            this.nudSpinnerMMMax.TabIndex = 10;
            this.nudSpinnerMMMax.Value = 1;
            // 
            // nudSpinnerMMMin
            // 
            this.nudSpinnerMMMin.Location = new System.Drawing.Point(160, 54);
            this.nudSpinnerMMMin.Maximum = 1000000;
            this.nudSpinnerMMMin.Minimum = -1000000;
            this.nudSpinnerMMMin.Name = "nudSpinnerMMMin";
            this.nudSpinnerMMMin.Size = new System.Drawing.Size(65, 20);
            this.nudSpinnerMMMin.TabIndex = 8;
            // 
            // label102
            // 
            this.label102.Location = new System.Drawing.Point(338, 57);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(30, 13);
            this.label102.TabIndex = 11;
            this.label102.Text = "Step:";
            // 
            // label101
            // 
            this.label101.Location = new System.Drawing.Point(24, 83);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(45, 13);
            this.label101.TabIndex = 13;
            this.label101.Text = "Device:";
            // 
            // label100
            // 
            this.label100.Location = new System.Drawing.Point(271, 83);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(45, 13);
            this.label100.TabIndex = 15;
            this.label100.Text = "Button:";
            // 
            // label103
            // 
            this.label103.Location = new System.Drawing.Point(24, 107);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(45, 13);
            this.label103.TabIndex = 17;
            this.label103.Text = "Show as:";
            // 
            // rbSpinnerMMTypeBars
            // 
            this.rbSpinnerMMTypeBars.AutoSize = true;
            this.rbSpinnerMMTypeBars.Location = new System.Drawing.Point(81, 0);
            this.rbSpinnerMMTypeBars.Name = "rbSpinnerMMTypeBars";
            this.rbSpinnerMMTypeBars.Size = new System.Drawing.Size(54, 17);
            this.rbSpinnerMMTypeBars.TabIndex = 1;
            this.rbSpinnerMMTypeBars.Text = "Bars";
            this.rbSpinnerMMTypeBars.UseVisualStyleBackColor = true;
            // 
            // rbSpinnerMMTypeNumbers
            // 
            this.rbSpinnerMMTypeNumbers.AutoSize = true;
            this.rbSpinnerMMTypeNumbers.Checked = true;
            this.rbSpinnerMMTypeNumbers.Location = new System.Drawing.Point(0, 0);
            this.rbSpinnerMMTypeNumbers.Name = "rbSpinnerMMTypeNumbers";
            this.rbSpinnerMMTypeNumbers.Size = new System.Drawing.Size(75, 17);
            this.rbSpinnerMMTypeNumbers.TabIndex = 0;
            this.rbSpinnerMMTypeNumbers.Text = "Numbers";
            this.rbSpinnerMMTypeNumbers.UseVisualStyleBackColor = true;
            // 
            // grpMMType
            // 
            this.grpMMType.Controls.Add(this.rbSpinnerMMTypeNumbers);
            this.grpMMType.Controls.Add(this.rbSpinnerMMTypeBars);
            this.grpMMType.Location = new System.Drawing.Point(75, 107);
            this.grpMMType.Name = "grpMMType";
            this.grpMMType.Size = new System.Drawing.Size(135, 17);
            this.grpMMType.TabIndex = 18;
            // 
            // pnlDefineSlider
            // 
            this.pnlDefineSlider.Controls.Add(this.pnlSliderScript);
            this.pnlDefineSlider.Controls.Add(this.lblSliderButtonName);
            this.pnlDefineSlider.Controls.Add(this.rbSliderButtonExec);
            this.pnlDefineSlider.Controls.Add(this.label104);
            this.pnlDefineSlider.Controls.Add(this.cbSliderButtonExecDevice);
            this.pnlDefineSlider.Controls.Add(this.label106);
            this.pnlDefineSlider.Controls.Add(this.cbSliderButtonExecButton);
            this.pnlDefineSlider.Controls.Add(this.rbSliderMultiExec);
            this.pnlDefineSlider.Controls.Add(this.label105);
            this.pnlDefineSlider.Controls.Add(this.cbSliderButtonMultiLeftDevice);
            this.pnlDefineSlider.Controls.Add(this.label107);
            this.pnlDefineSlider.Controls.Add(this.cbSliderButtonMultiLeftButton);
            this.pnlDefineSlider.Controls.Add(this.label113);
            this.pnlDefineSlider.Controls.Add(this.cbSliderButtonMultiRightDevice);
            this.pnlDefineSlider.Controls.Add(this.label114);
            this.pnlDefineSlider.Controls.Add(this.cbSliderButtonMultiRightButton);
            this.pnlDefineSlider.Controls.Add(this.cbSliderButtonReleaseCommand);
            this.pnlDefineSlider.Controls.Add(this.label136);
            this.pnlDefineSlider.Controls.Add(this.cbSliderButtonReleaseDevice);
            this.pnlDefineSlider.Controls.Add(this.label137);
            this.pnlDefineSlider.Controls.Add(this.cbSliderButtonReleaseButton);
            this.pnlDefineSlider.Controls.Add(this.label108);
            this.pnlDefineSlider.Controls.Add(this.nudSliderMin);
            this.pnlDefineSlider.Controls.Add(this.label109);
            this.pnlDefineSlider.Controls.Add(this.nudSliderMax);
            this.pnlDefineSlider.Controls.Add(this.label112);
            this.pnlDefineSlider.Controls.Add(this.nudSliderInc);
            this.pnlDefineSlider.Controls.Add(this.label111);
            this.pnlDefineSlider.Controls.Add(this.nudSliderInit);
            this.pnlDefineSlider.Controls.Add(this.cbSliderSnapToTouch);
            this.pnlDefineSlider.Controls.Add(this.label43);
            this.pnlDefineSlider.Controls.Add(this.txtSliderWatcher);
            this.pnlDefineSlider.Controls.Add(this.btnConfirmSliderButtonConfig);
            this.pnlDefineSlider.Controls.Add(this.btnCancelSliderButtonConfig);
            this.pnlDefineSlider.Controls.Add(this.btnSliderShowHideScript);
            this.pnlDefineSlider.Location = new System.Drawing.Point(0, 24);
            this.pnlDefineSlider.Name = "pnlDefineSlider";
            this.pnlDefineSlider.Size = new System.Drawing.Size(548, 554);
            this.pnlDefineSlider.TabIndex = 66;
            this.pnlDefineSlider.Visible = false;
            // 
            // rbSliderButtonExec
            // 
            this.rbSliderButtonExec.AutoSize = true;
            this.rbSliderButtonExec.Checked = true;
            this.rbSliderButtonExec.Location = new System.Drawing.Point(8, 27);
            this.rbSliderButtonExec.Name = "rbSliderButtonExec";
            this.rbSliderButtonExec.Size = new System.Drawing.Size(201, 17);
            this.rbSliderButtonExec.TabIndex = 1;
            this.rbSliderButtonExec.Text = "One button gets the value";
            this.rbSliderButtonExec.UseVisualStyleBackColor = true;
            this.rbSliderButtonExec.CheckedChanged += new System.EventHandler(this.rbSliderButtonExec_CheckedChanged);
            // 
            // rbSliderMultiExec
            // 
            this.rbSliderMultiExec.AutoSize = true;
            this.rbSliderMultiExec.Location = new System.Drawing.Point(8, 77);
            this.rbSliderMultiExec.Name = "rbSliderMultiExec";
            this.rbSliderMultiExec.Size = new System.Drawing.Size(180, 17);
            this.rbSliderMultiExec.TabIndex = 6;
            this.rbSliderMultiExec.Text = "Left and right buttons";
            this.rbSliderMultiExec.UseVisualStyleBackColor = true;
            this.rbSliderMultiExec.CheckedChanged += new System.EventHandler(this.rbSliderMultiExec_CheckedChanged);
            // 
            // nudSliderInc
            // 
            this.nudSliderInc.Location = new System.Drawing.Point(74, 230);
            this.nudSliderInc.Maximum = 1000000;
            this.nudSliderInc.Minimum = 1;
            this.nudSliderInc.Name = "nudSliderInc";
            this.nudSliderInc.Size = new System.Drawing.Size(80, 20);
            this.nudSliderInc.TabIndex = 25;
            this.nudSliderInc.Value = 1;
            // 
            // nudSliderMax
            // 
            this.nudSliderMax.Location = new System.Drawing.Point(226, 204);
            this.nudSliderMax.Maximum = 1000000;
            this.nudSliderMax.Minimum = -1000000;
            this.nudSliderMax.Name = "nudSliderMax";
            this.nudSliderMax.Size = new System.Drawing.Size(80, 20);
            this.nudSliderMax.TabIndex = 23;
            this.nudSliderMax.Value = 1;
            this.nudSliderMax.ValueChanged += new System.EventHandler(this.nudSliderMax_ValueChanged);
            // 
            // nudSliderMin
            // 
            this.nudSliderMin.Location = new System.Drawing.Point(74, 204);
            this.nudSliderMin.Maximum = 1000000;
            this.nudSliderMin.Minimum = -1000000;
            this.nudSliderMin.Name = "nudSliderMin";
            this.nudSliderMin.Size = new System.Drawing.Size(80, 20);
            this.nudSliderMin.TabIndex = 21;
            this.nudSliderMin.ValueChanged += new System.EventHandler(this.nudSliderMin_ValueChanged);
            // 
            // cbSliderButtonExecButton
            // 
            this.cbSliderButtonExecButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSliderButtonExecButton.Location = new System.Drawing.Point(332, 50);
            this.cbSliderButtonExecButton.Name = "cbSliderButtonExecButton";
            this.cbSliderButtonExecButton.Size = new System.Drawing.Size(185, 21);
            this.cbSliderButtonExecButton.TabIndex = 5;
            this.cbSliderButtonExecButton.SelectedIndexChanged += new System.EventHandler(this.cbSliderButtonExecButton_SelectedIndexChanged);
            // 
            // cbSliderButtonExecDevice
            // 
            this.cbSliderButtonExecDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSliderButtonExecDevice.Location = new System.Drawing.Point(90, 50);
            this.cbSliderButtonExecDevice.Name = "cbSliderButtonExecDevice";
            this.cbSliderButtonExecDevice.Size = new System.Drawing.Size(185, 21);
            this.cbSliderButtonExecDevice.TabIndex = 3;
            this.cbSliderButtonExecDevice.SelectedIndexChanged += new System.EventHandler(this.cbSliderButtonExecDevice_SelectedIndexChanged);
            // 
            // label104
            // 
            this.label104.Location = new System.Drawing.Point(24, 53);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(60, 13);
            this.label104.TabIndex = 2;
            this.label104.Text = "Device:";
            // 
            // label106
            // 
            this.label106.Location = new System.Drawing.Point(281, 53);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(45, 13);
            this.label106.TabIndex = 4;
            this.label106.Text = "Button:";
            // 
            // lblSliderButtonName
            // 
            this.lblSliderButtonName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSliderButtonName.Location = new System.Drawing.Point(8, 8);
            this.lblSliderButtonName.Name = "lblSliderButtonName";
            this.lblSliderButtonName.Size = new System.Drawing.Size(530, 13);
            this.lblSliderButtonName.TabIndex = 0;
            this.lblSliderButtonName.Text = "Button:";
            // 
            // label108
            // 
            this.label108.Location = new System.Drawing.Point(8, 207);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(60, 13);
            this.label108.TabIndex = 20;
            this.label108.Text = "Minimum:";
            // 
            // label109
            // 
            this.label109.Location = new System.Drawing.Point(160, 207);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(60, 13);
            this.label109.TabIndex = 22;
            this.label109.Text = "Maximum:";
            // 
            // label112
            // 
            this.label112.Location = new System.Drawing.Point(8, 233);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(60, 13);
            this.label112.TabIndex = 24;
            this.label112.Text = "Increment:";
            // 
            // btnCancelSliderButtonConfig
            // 
            this.btnCancelSliderButtonConfig.Location = new System.Drawing.Point(89, 305);
            this.btnCancelSliderButtonConfig.Name = "btnCancelSliderButtonConfig";
            this.btnCancelSliderButtonConfig.Size = new System.Drawing.Size(75, 23);
            this.btnCancelSliderButtonConfig.TabIndex = 32;
            this.btnCancelSliderButtonConfig.Text = "Cancel";
            this.btnCancelSliderButtonConfig.UseVisualStyleBackColor = true;
            this.btnCancelSliderButtonConfig.Click += new System.EventHandler(this.btnCancelSliderButtonConfig_Click);
            // 
            // btnConfirmSliderButtonConfig
            // 
            this.btnConfirmSliderButtonConfig.Location = new System.Drawing.Point(8, 305);
            this.btnConfirmSliderButtonConfig.Name = "btnConfirmSliderButtonConfig";
            this.btnConfirmSliderButtonConfig.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmSliderButtonConfig.TabIndex = 31;
            this.btnConfirmSliderButtonConfig.Text = "OK";
            this.btnConfirmSliderButtonConfig.UseVisualStyleBackColor = true;
            this.btnConfirmSliderButtonConfig.Click += new System.EventHandler(this.btnConfirmSliderButtonConfig_Click);
            // 
            // cbSliderButtonMultiLeftButton
            // 
            this.cbSliderButtonMultiLeftButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSliderButtonMultiLeftButton.Enabled = false;
            this.cbSliderButtonMultiLeftButton.Location = new System.Drawing.Point(332, 100);
            this.cbSliderButtonMultiLeftButton.Name = "cbSliderButtonMultiLeftButton";
            this.cbSliderButtonMultiLeftButton.Size = new System.Drawing.Size(185, 21);
            this.cbSliderButtonMultiLeftButton.TabIndex = 10;
            // 
            // cbSliderButtonMultiLeftDevice
            // 
            this.cbSliderButtonMultiLeftDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSliderButtonMultiLeftDevice.Enabled = false;
            this.cbSliderButtonMultiLeftDevice.Location = new System.Drawing.Point(90, 100);
            this.cbSliderButtonMultiLeftDevice.Name = "cbSliderButtonMultiLeftDevice";
            this.cbSliderButtonMultiLeftDevice.Size = new System.Drawing.Size(185, 21);
            this.cbSliderButtonMultiLeftDevice.TabIndex = 8;
            this.cbSliderButtonMultiLeftDevice.SelectedIndexChanged += new System.EventHandler(this.cbSliderButtonMultiLeftDevice_SelectedIndexChanged);
            // 
            // label105
            // 
            this.label105.Location = new System.Drawing.Point(24, 103);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(60, 13);
            this.label105.TabIndex = 7;
            this.label105.Text = "Left:";
            // 
            // label107
            // 
            this.label107.Location = new System.Drawing.Point(281, 103);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(45, 13);
            this.label107.TabIndex = 9;
            this.label107.Text = "Button:";
            // 
            // cbSliderButtonMultiRightButton
            // 
            this.cbSliderButtonMultiRightButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSliderButtonMultiRightButton.Enabled = false;
            this.cbSliderButtonMultiRightButton.Location = new System.Drawing.Point(332, 127);
            this.cbSliderButtonMultiRightButton.Name = "cbSliderButtonMultiRightButton";
            this.cbSliderButtonMultiRightButton.Size = new System.Drawing.Size(185, 21);
            this.cbSliderButtonMultiRightButton.TabIndex = 14;
            // 
            // cbSliderButtonMultiRightDevice
            // 
            this.cbSliderButtonMultiRightDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSliderButtonMultiRightDevice.Enabled = false;
            this.cbSliderButtonMultiRightDevice.Location = new System.Drawing.Point(90, 127);
            this.cbSliderButtonMultiRightDevice.Name = "cbSliderButtonMultiRightDevice";
            this.cbSliderButtonMultiRightDevice.Size = new System.Drawing.Size(185, 21);
            this.cbSliderButtonMultiRightDevice.TabIndex = 12;
            this.cbSliderButtonMultiRightDevice.SelectedIndexChanged += new System.EventHandler(this.cbSliderButtonMultiRightDevice_SelectedIndexChanged);
            // 
            // label113
            // 
            this.label113.Location = new System.Drawing.Point(24, 130);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(60, 13);
            this.label113.TabIndex = 11;
            this.label113.Text = "Right:";
            // 
            // label114
            // 
            this.label114.Location = new System.Drawing.Point(281, 130);
            this.label114.Name = "label114";
            this.label114.Size = new System.Drawing.Size(45, 13);
            this.label114.TabIndex = 13;
            this.label114.Text = "Button:";
            // 
            // label111
            // 
            this.label111.Location = new System.Drawing.Point(160, 233);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(60, 13);
            this.label111.TabIndex = 26;
            this.label111.Text = "Initial:";
            // 
            // nudSliderInit
            // 
            this.nudSliderInit.Location = new System.Drawing.Point(226, 230);
            this.nudSliderInit.Maximum = 1000000;
            this.nudSliderInit.Minimum = -1000000;
            this.nudSliderInit.Name = "nudSliderInit";
            this.nudSliderInit.Size = new System.Drawing.Size(80, 20);
            this.nudSliderInit.TabIndex = 27;
            // 
            // cbSpinnerAutoHide
            // 
            this.cbSpinnerAutoHide.AutoSize = true;
            this.cbSpinnerAutoHide.Location = new System.Drawing.Point(8, 340);
            this.cbSpinnerAutoHide.Name = "cbSpinnerAutoHide";
            this.cbSpinnerAutoHide.Size = new System.Drawing.Size(152, 17);
            this.cbSpinnerAutoHide.TabIndex = 37;
            this.cbSpinnerAutoHide.Text = "Hide automatically";
            this.cbSpinnerAutoHide.UseVisualStyleBackColor = true;
            // 
            // shareToolStripMenuItem
            // 
            this.shareToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.devicesToolStripMenuItem,
            this.toolStripSeparator8,
            this.ShareActivityExportMenuItem});
            this.shareToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.shareToolStripMenuItem.Name = "shareToolStripMenuItem";
            this.shareToolStripMenuItem.Text = "&Share";
            this.shareToolStripMenuItem.MouseEnter += new System.EventHandler(this.toolStripMenuItem_MouseEnter);
            this.shareToolStripMenuItem.MouseLeave += new System.EventHandler(this.toolStripMenuItem_MouseLeave);
            this.shareToolStripMenuItem.DropDownClosed += new System.EventHandler(this.toolStripMenuItem_DropDownClosed);
            // 
            // devicesToolStripMenuItem
            // 
            this.devicesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uploadToolStripMenuItem,
            this.downloadToolStripMenuItem});
            this.devicesToolStripMenuItem.Name = "devicesToolStripMenuItem";
            this.devicesToolStripMenuItem.Text = "&Devices";
            // 
            // uploadToolStripMenuItem
            // 
            this.uploadToolStripMenuItem.Name = "uploadToolStripMenuItem";
            this.uploadToolStripMenuItem.Text = "&Upload...";
            this.uploadToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // downloadToolStripMenuItem
            // 
            this.downloadToolStripMenuItem.Name = "downloadToolStripMenuItem";
            this.downloadToolStripMenuItem.Text = "&Download...";
            this.downloadToolStripMenuItem.Click += new System.EventHandler(this.downloadToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(200, 6);
            // 
            // pnlUploadDevices
            // 
            this.pnlUploadDevices.Controls.Add(this.label116);
            this.pnlUploadDevices.Controls.Add(this.label120);
            this.pnlUploadDevices.Controls.Add(this.lstUploadDevices);
            this.pnlUploadDevices.Controls.Add(this.btnConfirmUploadDevices);
            this.pnlUploadDevices.Controls.Add(this.btnCancelUploadDevices);
            this.pnlUploadDevices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUploadDevices.Location = new System.Drawing.Point(88, 64);
            this.pnlUploadDevices.Name = "pnlUploadDevices";
            this.pnlUploadDevices.Size = new System.Drawing.Size(372, 85);
            this.pnlUploadDevices.TabIndex = 73;
            this.pnlUploadDevices.Visible = false;
            // 
            // label120
            // 
            this.label120.Location = new System.Drawing.Point(8, 30);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(50, 13);
            this.label120.TabIndex = 1;
            this.label120.Text = "Device:";
            // 
            // btnCancelUploadDevices
            // 
            this.btnCancelUploadDevices.Location = new System.Drawing.Point(89, 54);
            this.btnCancelUploadDevices.Name = "btnCancelUploadDevices";
            this.btnCancelUploadDevices.Size = new System.Drawing.Size(75, 23);
            this.btnCancelUploadDevices.TabIndex = 4;
            this.btnCancelUploadDevices.Text = "Cancel";
            this.btnCancelUploadDevices.UseVisualStyleBackColor = true;
            this.btnCancelUploadDevices.Click += new System.EventHandler(this.btnCancelUploadDevices_Click);
            // 
            // btnConfirmUploadDevices
            // 
            this.btnConfirmUploadDevices.Location = new System.Drawing.Point(8, 54);
            this.btnConfirmUploadDevices.Name = "btnConfirmUploadDevices";
            this.btnConfirmUploadDevices.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmUploadDevices.TabIndex = 3;
            this.btnConfirmUploadDevices.Text = "Export";
            this.btnConfirmUploadDevices.UseVisualStyleBackColor = true;
            this.btnConfirmUploadDevices.Click += new System.EventHandler(this.btnConfirmUploadDevices_Click);
            // 
            // label116
            // 
            this.label116.AutoSize = true;
            this.label116.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label116.Location = new System.Drawing.Point(8, 8);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(99, 13);
            this.label116.TabIndex = 0;
            this.label116.Text = "Export device";
            // 
            // lstUploadDevices
            // 
            this.lstUploadDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstUploadDevices.Location = new System.Drawing.Point(64, 27);
            this.lstUploadDevices.Name = "lstUploadDevices";
            this.lstUploadDevices.Size = new System.Drawing.Size(300, 21);
            this.lstUploadDevices.TabIndex = 2;
            // 
            // pnlExportDeviceInfo
            // 
            this.pnlExportDeviceInfo.Controls.Add(this.label117);
            this.pnlExportDeviceInfo.Controls.Add(this.lblDeviceExportResult);
            this.pnlExportDeviceInfo.Controls.Add(this.lnkDeviceExportDestination);
            this.pnlExportDeviceInfo.Controls.Add(this.btnExportDeviceOK);
            this.pnlExportDeviceInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlExportDeviceInfo.Location = new System.Drawing.Point(56, 64);
            this.pnlExportDeviceInfo.Name = "pnlExportDeviceInfo";
            this.pnlExportDeviceInfo.Size = new System.Drawing.Size(436, 113);
            this.pnlExportDeviceInfo.TabIndex = 70;
            this.pnlExportDeviceInfo.Visible = false;
            // 
            // lblDeviceExportResult
            // 
            this.lblDeviceExportResult.Location = new System.Drawing.Point(8, 27);
            this.lblDeviceExportResult.Name = "lblDeviceExportResult";
            this.lblDeviceExportResult.Size = new System.Drawing.Size(420, 30);
            this.lblDeviceExportResult.TabIndex = 1;
            this.lblDeviceExportResult.Text = "";
            // 
            // lnkDeviceExportDestination
            // 
            this.lnkDeviceExportDestination.AutoSize = true;
            this.lnkDeviceExportDestination.Location = new System.Drawing.Point(8, 63);
            this.lnkDeviceExportDestination.Name = "lnkDeviceExportDestination";
            this.lnkDeviceExportDestination.Size = new System.Drawing.Size(190, 13);
            this.lnkDeviceExportDestination.TabIndex = 2;
            this.lnkDeviceExportDestination.Text = "Open the page to upload it";
            this.lnkDeviceExportDestination.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDeviceExportDestination_LinkClicked);
            // 
            // btnExportDeviceOK
            // 
            this.btnExportDeviceOK.Location = new System.Drawing.Point(8, 82);
            this.btnExportDeviceOK.Name = "btnExportDeviceOK";
            this.btnExportDeviceOK.Size = new System.Drawing.Size(75, 23);
            this.btnExportDeviceOK.TabIndex = 3;
            this.btnExportDeviceOK.Text = "OK";
            this.btnExportDeviceOK.UseVisualStyleBackColor = true;
            this.btnExportDeviceOK.Click += new System.EventHandler(this.btnExportDeviceOK_Click);
            // 
            // label117
            // 
            this.label117.AutoSize = true;
            this.label117.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label117.Location = new System.Drawing.Point(8, 8);
            this.label117.Name = "label117";
            this.label117.Size = new System.Drawing.Size(176, 13);
            this.label117.TabIndex = 0;
            this.label117.Text = "The device was saved to:";
            // 
            // duplicateButtonToolStripMenuItem
            // 
            this.duplicateButtonToolStripMenuItem.Name = "duplicateButtonToolStripMenuItem";
            this.duplicateButtonToolStripMenuItem.Text = "&Duplicate...";
            this.duplicateButtonToolStripMenuItem.Click += new System.EventHandler(this.duplicateButtonToolStripMenuItem_Click);
            // 
            // pnlDuplicateButton
            // 
            this.pnlDuplicateButton.Controls.Add(this.label119);
            this.pnlDuplicateButton.Controls.Add(this.label121);
            this.pnlDuplicateButton.Controls.Add(this.txtDuplicateButtonName);
            this.pnlDuplicateButton.Controls.Add(this.label122);
            this.pnlDuplicateButton.Controls.Add(this.cbDuplicateButtonDevice);
            this.pnlDuplicateButton.Controls.Add(this.btnConfirmDuplicateButton);
            this.pnlDuplicateButton.Controls.Add(this.btnCancelDuplicateButton);
            this.pnlDuplicateButton.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDuplicateButton.Location = new System.Drawing.Point(8, 355);
            this.pnlDuplicateButton.Name = "pnlDuplicateButton";
            this.pnlDuplicateButton.Size = new System.Drawing.Size(372, 111);
            this.pnlDuplicateButton.TabIndex = 28;
            this.pnlDuplicateButton.Visible = false;
            // 
            // label119
            // 
            this.label119.AutoSize = true;
            this.label119.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label119.Location = new System.Drawing.Point(8, 8);
            this.label119.Name = "label119";
            this.label119.Size = new System.Drawing.Size(120, 13);
            this.label119.TabIndex = 0;
            this.label119.Text = "Duplicate button";
            // 
            // txtDuplicateButtonName
            // 
            this.txtDuplicateButtonName.Location = new System.Drawing.Point(114, 27);
            this.txtDuplicateButtonName.Name = "txtDuplicateButtonName";
            this.txtDuplicateButtonName.Size = new System.Drawing.Size(250, 20);
            this.txtDuplicateButtonName.TabIndex = 2;
            // 
            // label121
            // 
            this.label121.Location = new System.Drawing.Point(8, 30);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(100, 13);
            this.label121.TabIndex = 1;
            this.label121.Text = "New button name:";
            // 
            // btnCancelDuplicateButton
            // 
            this.btnCancelDuplicateButton.Location = new System.Drawing.Point(89, 80);
            this.btnCancelDuplicateButton.Name = "btnCancelDuplicateButton";
            this.btnCancelDuplicateButton.Size = new System.Drawing.Size(75, 23);
            this.btnCancelDuplicateButton.TabIndex = 6;
            this.btnCancelDuplicateButton.Text = "Cancel";
            this.btnCancelDuplicateButton.UseVisualStyleBackColor = true;
            this.btnCancelDuplicateButton.Click += new System.EventHandler(this.btnCancelDuplicateButton_Click);
            // 
            // btnConfirmDuplicateButton
            // 
            this.btnConfirmDuplicateButton.Location = new System.Drawing.Point(8, 80);
            this.btnConfirmDuplicateButton.Name = "btnConfirmDuplicateButton";
            this.btnConfirmDuplicateButton.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmDuplicateButton.TabIndex = 5;
            this.btnConfirmDuplicateButton.Text = "OK";
            this.btnConfirmDuplicateButton.UseVisualStyleBackColor = true;
            this.btnConfirmDuplicateButton.Click += new System.EventHandler(this.btnConfirmDuplicateButton_Click);
            // 
            // cbDuplicateButtonDevice
            // 
            this.cbDuplicateButtonDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDuplicateButtonDevice.Location = new System.Drawing.Point(114, 53);
            this.cbDuplicateButtonDevice.Name = "cbDuplicateButtonDevice";
            this.cbDuplicateButtonDevice.Size = new System.Drawing.Size(250, 21);
            this.cbDuplicateButtonDevice.TabIndex = 4;
            // 
            // label122
            // 
            this.label122.Location = new System.Drawing.Point(8, 56);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(100, 13);
            this.label122.TabIndex = 3;
            this.label122.Text = "Device:";
            // 
            // btnQuickEdit
            // 
            this.btnQuickEdit.Location = new System.Drawing.Point(326, 505);
            this.btnQuickEdit.Name = "btnQuickEdit";
            this.btnQuickEdit.Size = new System.Drawing.Size(75, 23);
            this.btnQuickEdit.TabIndex = 21;
            this.btnQuickEdit.Text = "Quick Edit";
            this.btnQuickEdit.UseVisualStyleBackColor = true;
            this.btnQuickEdit.Visible = false;
            this.btnQuickEdit.Click += new System.EventHandler(this.btnQuickEdit_Click);
            // 
            // btnSaveQuickEdit
            // 
            this.btnSaveQuickEdit.Location = new System.Drawing.Point(294, 6);
            this.btnSaveQuickEdit.Name = "btnSaveQuickEdit";
            this.btnSaveQuickEdit.Size = new System.Drawing.Size(42, 23);
            this.btnSaveQuickEdit.TabIndex = 9;
            this.btnSaveQuickEdit.Text = "Save";
            this.btnSaveQuickEdit.UseVisualStyleBackColor = true;
            this.btnSaveQuickEdit.Visible = false;
            this.btnSaveQuickEdit.Click += new System.EventHandler(this.btnSaveQuickEdit_Click);
            // 
            // btnCancelQuickEdit
            // 
            this.btnCancelQuickEdit.Location = new System.Drawing.Point(2, 6);
            this.btnCancelQuickEdit.Name = "btnCancelQuickEdit";
            this.btnCancelQuickEdit.Size = new System.Drawing.Size(50, 23);
            this.btnCancelQuickEdit.TabIndex = 2;
            this.btnCancelQuickEdit.Text = "Cancel";
            this.btnCancelQuickEdit.UseVisualStyleBackColor = true;
            this.btnCancelQuickEdit.Visible = false;
            this.btnCancelQuickEdit.Click += new System.EventHandler(this.btnCancelQuickEdit_Click);
            // 
            // lstButtonsToolStripSeparator1
            // 
            this.lstButtonsToolStripSeparator1.Name = "lstButtonsToolStripSeparator1";
            this.lstButtonsToolStripSeparator1.Size = new System.Drawing.Size(200, 6);
            this.lstButtonsToolStripSeparator1.Visible = false;
            // 
            // addAllToolStripMenuItem
            // 
            this.addAllToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startAtUpperLeftToolStripMenuItem,
            this.choosePointToolStripMenuItem});
            this.addAllToolStripMenuItem.Name = "addAllToolStripMenuItem";
            this.addAllToolStripMenuItem.Text = "&Add All To Layout";
            this.addAllToolStripMenuItem.Visible = false;
            // 
            // startAtUpperLeftToolStripMenuItem
            // 
            this.startAtUpperLeftToolStripMenuItem.Name = "startAtUpperLeftToolStripMenuItem";
            this.startAtUpperLeftToolStripMenuItem.Text = "Start At &Upper Left";
            this.startAtUpperLeftToolStripMenuItem.Click += new System.EventHandler(this.startAtUpperLeftToolStripMenuItem_Click);
            // 
            // choosePointToolStripMenuItem
            // 
            this.choosePointToolStripMenuItem.Name = "choosePointToolStripMenuItem";
            this.choosePointToolStripMenuItem.Text = "&Choose Point";
            this.choosePointToolStripMenuItem.Click += new System.EventHandler(this.choosePointToolStripMenuItem_Click);
            // 
            // tblQuickEdit
            // 
            this.tblQuickEdit.AutoScroll = true;
            this.tblQuickEdit.Location = new System.Drawing.Point(553, 36);
            this.tblQuickEdit.Name = "tblQuickEdit";
            this.tblQuickEdit.Size = new System.Drawing.Size(200, 100);
            this.tblQuickEdit.TabIndex = 13;
            this.tblQuickEdit.Visible = false;
            // 
            // cbEnableAHKQuickEdit
            // 
            this.cbEnableAHKQuickEdit.AutoSize = true;
            this.cbEnableAHKQuickEdit.Location = new System.Drawing.Point(8, 123);
            this.cbEnableAHKQuickEdit.Name = "cbEnableAHKQuickEdit";
            this.cbEnableAHKQuickEdit.Size = new System.Drawing.Size(222, 17);
            this.cbEnableAHKQuickEdit.TabIndex = 5;
            this.cbEnableAHKQuickEdit.Text = "Enable AutoHotKey quick edit";
            this.cbEnableAHKQuickEdit.UseVisualStyleBackColor = true;
            // 
            // cbSpinnerN09Device
            // 
            this.cbSpinnerN09Device.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpinnerN09Device.Location = new System.Drawing.Point(292, 27);
            this.cbSpinnerN09Device.Name = "cbSpinnerN09Device";
            this.cbSpinnerN09Device.Size = new System.Drawing.Size(200, 21);
            this.cbSpinnerN09Device.TabIndex = 5;
            this.cbSpinnerN09Device.SelectedIndexChanged += new System.EventHandler(this.cbSpinnerN09Device_SelectedIndexChanged);
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(124, 133);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(45, 13);
            this.label32.TabIndex = 20;
            this.label32.Text = "Device:";
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(316, 133);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(45, 13);
            this.label52.TabIndex = 22;
            this.label52.Text = "Button:";
            // 
            // cbCustomSpinnerButton
            // 
            this.cbCustomSpinnerButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCustomSpinnerButton.Location = new System.Drawing.Point(367, 130);
            this.cbCustomSpinnerButton.Name = "cbCustomSpinnerButton";
            this.cbCustomSpinnerButton.Size = new System.Drawing.Size(105, 21);
            this.cbCustomSpinnerButton.TabIndex = 23;
            // 
            // cbCustomSpinnerDevice
            // 
            this.cbCustomSpinnerDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCustomSpinnerDevice.Location = new System.Drawing.Point(175, 130);
            this.cbCustomSpinnerDevice.Name = "cbCustomSpinnerDevice";
            this.cbCustomSpinnerDevice.Size = new System.Drawing.Size(135, 21);
            this.cbCustomSpinnerDevice.TabIndex = 21;
            this.cbCustomSpinnerDevice.SelectedIndexChanged += new System.EventHandler(this.cbCustomSpinnerDevice_SelectedIndexChanged);
            // 
            // btnAddCustomSpinnerButton
            // 
            this.btnAddCustomSpinnerButton.Location = new System.Drawing.Point(478, 130);
            this.btnAddCustomSpinnerButton.Name = "btnAddCustomSpinnerButton";
            this.btnAddCustomSpinnerButton.Size = new System.Drawing.Size(45, 23);
            this.btnAddCustomSpinnerButton.TabIndex = 24;
            this.btnAddCustomSpinnerButton.Text = "Add";
            this.btnAddCustomSpinnerButton.UseVisualStyleBackColor = true;
            this.btnAddCustomSpinnerButton.Click += new System.EventHandler(this.btnAddCustomSpinnerButton_Click);
            // 
            // tbSpinnerCustomButtons
            // 
            this.tbSpinnerCustomButtons.Location = new System.Drawing.Point(24, 159);
            this.tbSpinnerCustomButtons.Name = "tbSpinnerCustomButtons";
            this.tbSpinnerCustomButtons.Size = new System.Drawing.Size(380, 70);
            this.tbSpinnerCustomButtons.TabIndex = 25;
            // 
            // btnRemoveCustomSpinnerButton
            // 
            this.btnRemoveCustomSpinnerButton.Location = new System.Drawing.Point(466, 159);
            this.btnRemoveCustomSpinnerButton.Name = "btnRemoveCustomSpinnerButton";
            this.btnRemoveCustomSpinnerButton.Size = new System.Drawing.Size(60, 23);
            this.btnRemoveCustomSpinnerButton.TabIndex = 28;
            this.btnRemoveCustomSpinnerButton.Text = "Remove";
            this.btnRemoveCustomSpinnerButton.UseVisualStyleBackColor = true;
            this.btnRemoveCustomSpinnerButton.Click += new System.EventHandler(this.btnRemoveCustomSliderButton_Click);
            // 
            // btnCustomSpinnerButtonDown
            // 
            this.btnCustomSpinnerButtonDown.Location = new System.Drawing.Point(410, 188);
            this.btnCustomSpinnerButtonDown.Name = "btnCustomSpinnerButtonDown";
            this.btnCustomSpinnerButtonDown.Size = new System.Drawing.Size(50, 23);
            this.btnCustomSpinnerButtonDown.TabIndex = 27;
            this.btnCustomSpinnerButtonDown.Text = "Down";
            this.btnCustomSpinnerButtonDown.UseVisualStyleBackColor = true;
            this.btnCustomSpinnerButtonDown.Click += new System.EventHandler(this.btnCustomSpinnerButtonDown_Click);
            // 
            // btnCustomSpinnerButtonUp
            // 
            this.btnCustomSpinnerButtonUp.Location = new System.Drawing.Point(410, 159);
            this.btnCustomSpinnerButtonUp.Name = "btnCustomSpinnerButtonUp";
            this.btnCustomSpinnerButtonUp.Size = new System.Drawing.Size(50, 23);
            this.btnCustomSpinnerButtonUp.TabIndex = 26;
            this.btnCustomSpinnerButtonUp.Text = "Up";
            this.btnCustomSpinnerButtonUp.UseVisualStyleBackColor = true;
            this.btnCustomSpinnerButtonUp.Click += new System.EventHandler(this.btnCustomSpinnerButtonUp_Click);
            // 
            // lblGCSeparationSetting
            // 
            this.lblGCSeparationSetting.Location = new System.Drawing.Point(8, 132);
            this.lblGCSeparationSetting.Name = "lblGCSeparationSetting";
            this.lblGCSeparationSetting.Size = new System.Drawing.Size(65, 13);
            this.lblGCSeparationSetting.TabIndex = 8;
            this.lblGCSeparationSetting.Text = "Separation:";
            // 
            // nudGCLearnSeparation
            // 
            this.nudGCLearnSeparation.Location = new System.Drawing.Point(79, 129);
            this.nudGCLearnSeparation.Maximum = 1000000;
            this.nudGCLearnSeparation.Name = "nudGCLearnSeparation";
            this.nudGCLearnSeparation.Size = new System.Drawing.Size(80, 20);
            this.nudGCLearnSeparation.TabIndex = 9;
            this.nudGCLearnSeparation.Value = 20;
            // 
            // btnTrimGCCommand
            // 
            this.btnTrimGCCommand.Location = new System.Drawing.Point(351, 129);
            this.btnTrimGCCommand.Name = "btnTrimGCCommand";
            this.btnTrimGCCommand.Size = new System.Drawing.Size(75, 23);
            this.btnTrimGCCommand.TabIndex = 12;
            this.btnTrimGCCommand.Text = "Trim";
            this.btnTrimGCCommand.UseVisualStyleBackColor = true;
            this.btnTrimGCCommand.Visible = false;
            this.btnTrimGCCommand.Click += new System.EventHandler(this.btnTrimGCCommand_Click);
            // 
            // cbGCLearnedAutoTrim
            // 
            this.cbGCLearnedAutoTrim.AutoSize = true;
            this.cbGCLearnedAutoTrim.Location = new System.Drawing.Point(193, 131);
            this.cbGCLearnedAutoTrim.Name = "cbGCLearnedAutoTrim";
            this.cbGCLearnedAutoTrim.Size = new System.Drawing.Size(152, 17);
            this.cbGCLearnedAutoTrim.TabIndex = 11;
            this.cbGCLearnedAutoTrim.Text = "Trim automatically";
            this.cbGCLearnedAutoTrim.UseVisualStyleBackColor = true;
            // 
            // lblGCMS
            // 
            this.lblGCMS.AutoSize = true;
            this.lblGCMS.Location = new System.Drawing.Point(165, 132);
            this.lblGCMS.Name = "lblGCMS";
            this.lblGCMS.Size = new System.Drawing.Size(22, 13);
            this.lblGCMS.TabIndex = 10;
            this.lblGCMS.Text = "ms";
            // 
            // txtGCLearnedOffset
            // 
            this.txtGCLearnedOffset.Location = new System.Drawing.Point(216, 103);
            this.txtGCLearnedOffset.Name = "txtGCLearnedOffset";
            this.txtGCLearnedOffset.Size = new System.Drawing.Size(50, 20);
            this.txtGCLearnedOffset.TabIndex = 5;
            // 
            // cascadeButtonsToolStripMenuItem
            // 
            this.cascadeButtonsToolStripMenuItem.Name = "cascadeButtonsToolStripMenuItem";
            this.cascadeButtonsToolStripMenuItem.Text = "Ca&scade Buttons";
            this.cascadeButtonsToolStripMenuItem.Visible = false;
            this.cascadeButtonsToolStripMenuItem.Click += new System.EventHandler(this.cascadeButtonsToolStripMenuItem_Click);
            // 
            // toolStripCascadeSeparator
            // 
            this.toolStripCascadeSeparator.Name = "toolStripCascadeSeparator";
            this.toolStripCascadeSeparator.Size = new System.Drawing.Size(200, 6);
            this.toolStripCascadeSeparator.Visible = false;
            // 
            // btnConfirmArrangeActivities
            // 
            this.btnConfirmArrangeActivities.Location = new System.Drawing.Point(8, 295);
            this.btnConfirmArrangeActivities.Name = "btnConfirmArrangeActivities";
            this.btnConfirmArrangeActivities.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmArrangeActivities.TabIndex = 5;
            this.btnConfirmArrangeActivities.Text = "OK";
            this.btnConfirmArrangeActivities.UseVisualStyleBackColor = true;
            this.btnConfirmArrangeActivities.Click += new System.EventHandler(this.btnConfirmArrangeActivities_Click);
            // 
            // btnCancelArrangeActivities
            // 
            this.btnCancelArrangeActivities.Location = new System.Drawing.Point(89, 295);
            this.btnCancelArrangeActivities.Name = "btnCancelArrangeActivities";
            this.btnCancelArrangeActivities.Size = new System.Drawing.Size(75, 23);
            this.btnCancelArrangeActivities.TabIndex = 6;
            this.btnCancelArrangeActivities.Text = "Cancel";
            this.btnCancelArrangeActivities.UseVisualStyleBackColor = true;
            this.btnCancelArrangeActivities.Click += new System.EventHandler(this.btnCancelArrangeActivities_Click);
            // 
            // pnlSetButtonSize
            // 
            this.pnlSetButtonSize.Controls.Add(this.label125);
            this.pnlSetButtonSize.Controls.Add(this.label129);
            this.pnlSetButtonSize.Controls.Add(this.nudSetButtonWidth);
            this.pnlSetButtonSize.Controls.Add(this.label126);
            this.pnlSetButtonSize.Controls.Add(this.nudSetButtonHeight);
            this.pnlSetButtonSize.Controls.Add(this.lblSetButtonLeft);
            this.pnlSetButtonSize.Controls.Add(this.nudSetButtonLeft);
            this.pnlSetButtonSize.Controls.Add(this.lblSetButtonTop);
            this.pnlSetButtonSize.Controls.Add(this.nudSetButtonTop);
            this.pnlSetButtonSize.Controls.Add(this.btnConfirmSetButtonSize);
            this.pnlSetButtonSize.Controls.Add(this.btnCancelSetButtonSize);
            this.pnlSetButtonSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSetButtonSize.Location = new System.Drawing.Point(152, 64);
            this.pnlSetButtonSize.Name = "pnlSetButtonSize";
            this.pnlSetButtonSize.Size = new System.Drawing.Size(244, 110);
            this.pnlSetButtonSize.TabIndex = 36;
            this.pnlSetButtonSize.Visible = false;
            // 
            // nudSetButtonHeight
            // 
            this.nudSetButtonHeight.Location = new System.Drawing.Point(176, 27);
            this.nudSetButtonHeight.Maximum = 2048;
            this.nudSetButtonHeight.Name = "nudSetButtonHeight";
            this.nudSetButtonHeight.Size = new System.Drawing.Size(60, 20);
            this.nudSetButtonHeight.TabIndex = 4;
            // 
            // label129
            // 
            this.label129.Location = new System.Drawing.Point(8, 30);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(45, 13);
            this.label129.TabIndex = 1;
            this.label129.Text = "Width:";
            // 
            // nudSetButtonWidth
            // 
            this.nudSetButtonWidth.Location = new System.Drawing.Point(59, 27);
            this.nudSetButtonWidth.Maximum = 2048;
            this.nudSetButtonWidth.Name = "nudSetButtonWidth";
            this.nudSetButtonWidth.Size = new System.Drawing.Size(60, 20);
            this.nudSetButtonWidth.TabIndex = 2;
            // 
            // label125
            // 
            this.label125.AutoSize = true;
            this.label125.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label125.Location = new System.Drawing.Point(8, 8);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(176, 13);
            this.label125.TabIndex = 0;
            this.label125.Text = "Button size and location";
            // 
            // btnCancelSetButtonSize
            // 
            this.btnCancelSetButtonSize.Location = new System.Drawing.Point(89, 79);
            this.btnCancelSetButtonSize.Name = "btnCancelSetButtonSize";
            this.btnCancelSetButtonSize.Size = new System.Drawing.Size(75, 23);
            this.btnCancelSetButtonSize.TabIndex = 10;
            this.btnCancelSetButtonSize.Text = "Cancel";
            this.btnCancelSetButtonSize.UseVisualStyleBackColor = true;
            this.btnCancelSetButtonSize.Click += new System.EventHandler(this.btnCancelSetButtonSize_Click);
            // 
            // btnConfirmSetButtonSize
            // 
            this.btnConfirmSetButtonSize.Location = new System.Drawing.Point(8, 79);
            this.btnConfirmSetButtonSize.Name = "btnConfirmSetButtonSize";
            this.btnConfirmSetButtonSize.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmSetButtonSize.TabIndex = 9;
            this.btnConfirmSetButtonSize.Text = "OK";
            this.btnConfirmSetButtonSize.UseVisualStyleBackColor = true;
            this.btnConfirmSetButtonSize.Click += new System.EventHandler(this.btnConfirmSetButtonSize_Click);
            // 
            // label126
            // 
            this.label126.Location = new System.Drawing.Point(125, 30);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(45, 13);
            this.label126.TabIndex = 3;
            this.label126.Text = "Height:";
            // 
            // nudSetButtonLeft
            // 
            this.nudSetButtonLeft.Location = new System.Drawing.Point(59, 53);
            this.nudSetButtonLeft.Maximum = 2048;
            this.nudSetButtonLeft.Minimum = -2048;
            this.nudSetButtonLeft.Name = "nudSetButtonLeft";
            this.nudSetButtonLeft.Size = new System.Drawing.Size(60, 20);
            this.nudSetButtonLeft.TabIndex = 6;
            // 
            // lblSetButtonLeft
            // 
            this.lblSetButtonLeft.Location = new System.Drawing.Point(8, 56);
            this.lblSetButtonLeft.Name = "lblSetButtonLeft";
            this.lblSetButtonLeft.Size = new System.Drawing.Size(45, 13);
            this.lblSetButtonLeft.TabIndex = 5;
            this.lblSetButtonLeft.Text = "Left:";
            // 
            // nudSetButtonTop
            // 
            this.nudSetButtonTop.Location = new System.Drawing.Point(176, 53);
            this.nudSetButtonTop.Maximum = 2048;
            this.nudSetButtonTop.Minimum = -2048;
            this.nudSetButtonTop.Name = "nudSetButtonTop";
            this.nudSetButtonTop.Size = new System.Drawing.Size(60, 20);
            this.nudSetButtonTop.TabIndex = 8;
            // 
            // lblSetButtonTop
            // 
            this.lblSetButtonTop.Location = new System.Drawing.Point(125, 56);
            this.lblSetButtonTop.Name = "lblSetButtonTop";
            this.lblSetButtonTop.Size = new System.Drawing.Size(45, 13);
            this.lblSetButtonTop.TabIndex = 7;
            this.lblSetButtonTop.Text = "Top:";
            // 
            // duplicateLocationToolStripMenuItem
            // 
            this.duplicateLocationToolStripMenuItem.Name = "duplicateLocationToolStripMenuItem";
            this.duplicateLocationToolStripMenuItem.Text = "&Duplicate...";
            this.duplicateLocationToolStripMenuItem.Click += new System.EventHandler(this.duplicateLocationToolStripMenuItem_Click);
            // 
            // pnlDuplicateLocation
            // 
            this.pnlDuplicateLocation.Controls.Add(this.label130);
            this.pnlDuplicateLocation.Controls.Add(this.label131);
            this.pnlDuplicateLocation.Controls.Add(this.txtDuplicateLocationName);
            this.pnlDuplicateLocation.Controls.Add(this.btnConfirmDuplicateLocation);
            this.pnlDuplicateLocation.Controls.Add(this.btnCancelDuplicateLocation);
            this.pnlDuplicateLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDuplicateLocation.Location = new System.Drawing.Point(83, 64);
            this.pnlDuplicateLocation.Name = "pnlDuplicateLocation";
            this.pnlDuplicateLocation.Size = new System.Drawing.Size(382, 84);
            this.pnlDuplicateLocation.TabIndex = 24;
            this.pnlDuplicateLocation.Visible = false;
            // 
            // label130
            // 
            this.label130.AutoSize = true;
            this.label130.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label130.Location = new System.Drawing.Point(8, 8);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(134, 13);
            this.label130.TabIndex = 0;
            this.label130.Text = "Duplicate location";
            // 
            // txtDuplicateLocationName
            // 
            this.txtDuplicateLocationName.Location = new System.Drawing.Point(124, 27);
            this.txtDuplicateLocationName.Name = "txtDuplicateLocationName";
            this.txtDuplicateLocationName.Size = new System.Drawing.Size(250, 20);
            this.txtDuplicateLocationName.TabIndex = 2;
            // 
            // label131
            // 
            this.label131.Location = new System.Drawing.Point(8, 30);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(110, 13);
            this.label131.TabIndex = 1;
            this.label131.Text = "New location name:";
            // 
            // btnCancelDuplicateLocation
            // 
            this.btnCancelDuplicateLocation.Location = new System.Drawing.Point(89, 53);
            this.btnCancelDuplicateLocation.Name = "btnCancelDuplicateLocation";
            this.btnCancelDuplicateLocation.Size = new System.Drawing.Size(75, 23);
            this.btnCancelDuplicateLocation.TabIndex = 4;
            this.btnCancelDuplicateLocation.Text = "Cancel";
            this.btnCancelDuplicateLocation.UseVisualStyleBackColor = true;
            this.btnCancelDuplicateLocation.Click += new System.EventHandler(this.btnCancelDuplicateLocation_Click);
            // 
            // btnConfirmDuplicateLocation
            // 
            this.btnConfirmDuplicateLocation.Location = new System.Drawing.Point(8, 53);
            this.btnConfirmDuplicateLocation.Name = "btnConfirmDuplicateLocation";
            this.btnConfirmDuplicateLocation.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmDuplicateLocation.TabIndex = 3;
            this.btnConfirmDuplicateLocation.Text = "OK";
            this.btnConfirmDuplicateLocation.UseVisualStyleBackColor = true;
            this.btnConfirmDuplicateLocation.Click += new System.EventHandler(this.btnConfirmDuplicateLocation_Click);
            // 
            // cbExportActivityToSingleFile
            // 
            this.cbExportActivityToSingleFile.AutoSize = true;
            this.cbExportActivityToSingleFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbExportActivityToSingleFile.Checked = true;
            this.cbExportActivityToSingleFile.Location = new System.Drawing.Point(8, 306);
            this.cbExportActivityToSingleFile.Name = "cbExportActivityToSingleFile";
            this.cbExportActivityToSingleFile.Size = new System.Drawing.Size(187, 17);
            this.cbExportActivityToSingleFile.TabIndex = 4;
            this.cbExportActivityToSingleFile.Text = "Export to a single file";
            this.cbExportActivityToSingleFile.UseVisualStyleBackColor = true;
            // 
            // cbGestureTap2Stage
            // 
            this.cbGestureTap2Stage.AutoSize = true;
            this.cbGestureTap2Stage.Location = new System.Drawing.Point(8, 203);
            this.cbGestureTap2Stage.Name = "cbGestureTap2Stage";
            this.cbGestureTap2Stage.Size = new System.Drawing.Size(89, 17);
            this.cbGestureTap2Stage.TabIndex = 37;
            this.cbGestureTap2Stage.Text = "Two-stage";
            this.cbGestureTap2Stage.UseVisualStyleBackColor = true;
            // 
            // pnlSetDefaultDevice
            // 
            this.pnlSetDefaultDevice.Controls.Add(this.btnConfirmReplaceDevice);
            this.pnlSetDefaultDevice.Controls.Add(this.lblSetDefaultHost);
            this.pnlSetDefaultDevice.Controls.Add(this.lblCurrentDefaultDevice);
            this.pnlSetDefaultDevice.Controls.Add(this.lstSelectDefaultDevice);
            this.pnlSetDefaultDevice.Controls.Add(this.btnConfirmSetDefaultDevice);
            this.pnlSetDefaultDevice.Controls.Add(this.btnCancelSetDefaultDevice);
            this.pnlSetDefaultDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSetDefaultDevice.Location = new System.Drawing.Point(26, 64);
            this.pnlSetDefaultDevice.Name = "pnlSetDefaultDevice";
            this.pnlSetDefaultDevice.Size = new System.Drawing.Size(496, 344);
            this.pnlSetDefaultDevice.TabIndex = 26;
            this.pnlSetDefaultDevice.Visible = false;
            // 
            // lblSetDefaultHost
            // 
            this.lblSetDefaultHost.AutoSize = true;
            this.lblSetDefaultHost.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetDefaultHost.Location = new System.Drawing.Point(8, 8);
            this.lblSetDefaultHost.Name = "lblSetDefaultHost";
            this.lblSetDefaultHost.Size = new System.Drawing.Size(99, 13);
            this.lblSetDefaultHost.TabIndex = 0;
            this.lblSetDefaultHost.Text = "Default host:";
            // 
            // btnCancelSetDefaultDevice
            // 
            this.btnCancelSetDefaultDevice.Location = new System.Drawing.Point(89, 313);
            this.btnCancelSetDefaultDevice.Name = "btnCancelSetDefaultDevice";
            this.btnCancelSetDefaultDevice.Size = new System.Drawing.Size(75, 23);
            this.btnCancelSetDefaultDevice.TabIndex = 5;
            this.btnCancelSetDefaultDevice.Text = "Cancel";
            this.btnCancelSetDefaultDevice.UseVisualStyleBackColor = true;
            this.btnCancelSetDefaultDevice.Click += new System.EventHandler(this.btnCancelSetDefaultDevice_Click);
            // 
            // btnConfirmSetDefaultDevice
            // 
            this.btnConfirmSetDefaultDevice.Location = new System.Drawing.Point(8, 313);
            this.btnConfirmSetDefaultDevice.Name = "btnConfirmSetDefaultDevice";
            this.btnConfirmSetDefaultDevice.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmSetDefaultDevice.TabIndex = 3;
            this.btnConfirmSetDefaultDevice.Text = "OK";
            this.btnConfirmSetDefaultDevice.UseVisualStyleBackColor = true;
            this.btnConfirmSetDefaultDevice.Click += new System.EventHandler(this.btnConfirmSetDefaultDevice_Click);
            // 
            // lstSelectDefaultDevice
            // 
            this.lstSelectDefaultDevice.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14});
            listViewGroup9.Header = "EventGhost";
            listViewGroup9.Name = "event";
            listViewGroup10.Header = "Global Caché";
            listViewGroup10.Name = "gc";
            listViewGroup11.Header = "iRTrans";
            listViewGroup11.Name = "trans";
            listViewGroup12.Header = "HTTP Request";
            listViewGroup12.Name = "request";
            listViewGroup13.Header = "Feedback Client";
            listViewGroup13.Name = "fbclient";
            listViewGroup14.Header = "Feedback Listener";
            listViewGroup14.Name = "fblistener";
            listViewGroup15.Header = "MultiPeer";
            listViewGroup15.Name = "multipeer";
            listViewGroup16.Header = "Other";
            listViewGroup16.Name = "other";
            this.lstSelectDefaultDevice.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup9,
            listViewGroup10,
            listViewGroup11,
            listViewGroup12,
            listViewGroup13,
            listViewGroup14,
            listViewGroup15,
            listViewGroup16});
            this.lstSelectDefaultDevice.CheckBoxes = true;
            this.lstSelectDefaultDevice.FullRowSelect = true;
            this.lstSelectDefaultDevice.HideSelection = false;
            this.lstSelectDefaultDevice.Location = new System.Drawing.Point(8, 27);
            this.lstSelectDefaultDevice.MultiSelect = false;
            this.lstSelectDefaultDevice.Name = "lstSelectDefaultDevice";
            this.lstSelectDefaultDevice.Size = new System.Drawing.Size(480, 280);
            this.lstSelectDefaultDevice.TabIndex = 2;
            this.lstSelectDefaultDevice.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Type";
            this.columnHeader11.Width = 0;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Name";
            this.columnHeader12.Width = 170;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Address";
            this.columnHeader13.Width = 180;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "LAN Port";
            this.columnHeader14.Width = 100;
            // 
            // lblCurrentDefaultDevice
            // 
            this.lblCurrentDefaultDevice.Location = new System.Drawing.Point(113, 8);
            this.lblCurrentDefaultDevice.Name = "lblCurrentDefaultDevice";
            this.lblCurrentDefaultDevice.Size = new System.Drawing.Size(300, 13);
            this.lblCurrentDefaultDevice.TabIndex = 1;
            this.lblCurrentDefaultDevice.Text = "";
            // 
            // lblDefaultDevice
            // 
            this.lblDefaultDevice.Location = new System.Drawing.Point(8, 301);
            this.lblDefaultDevice.Name = "lblDefaultDevice";
            this.lblDefaultDevice.Size = new System.Drawing.Size(235, 13);
            this.lblDefaultDevice.TabIndex = 13;
            this.lblDefaultDevice.Text = "";
            // 
            // lblDefaultDevice2
            // 
            this.lblDefaultDevice2.Location = new System.Drawing.Point(295, 301);
            this.lblDefaultDevice2.Name = "lblDefaultDevice2";
            this.lblDefaultDevice2.Size = new System.Drawing.Size(235, 13);
            this.lblDefaultDevice2.TabIndex = 14;
            this.lblDefaultDevice2.Text = "";
            // 
            // localCommandEchoToolStripMenuItem
            // 
            this.localCommandEchoToolStripMenuItem.Name = "localCommandEchoToolStripMenuItem";
            this.localCommandEchoToolStripMenuItem.Text = "&Local Command Echo";
            this.localCommandEchoToolStripMenuItem.Click += new System.EventHandler(this.localCommandEchoToolStripMenuItem_Click);
            // 
            // pnlZeroConfServerName
            // 
            this.pnlZeroConfServerName.Controls.Add(this.label132);
            this.pnlZeroConfServerName.Controls.Add(this.label134);
            this.pnlZeroConfServerName.Controls.Add(this.txtZeroConfServerName);
            this.pnlZeroConfServerName.Controls.Add(this.btnConfirmZeroConfServerName);
            this.pnlZeroConfServerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlZeroConfServerName.Location = new System.Drawing.Point(83, 64);
            this.pnlZeroConfServerName.Name = "pnlZeroConfServerName";
            this.pnlZeroConfServerName.Size = new System.Drawing.Size(382, 84);
            this.pnlZeroConfServerName.TabIndex = 33;
            this.pnlZeroConfServerName.Visible = false;
            // 
            // label132
            // 
            this.label132.AutoSize = true;
            this.label132.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label132.Location = new System.Drawing.Point(8, 8);
            this.label132.Name = "label132";
            this.label132.Size = new System.Drawing.Size(85, 13);
            this.label132.TabIndex = 0;
            this.label132.Text = "Server name";
            // 
            // label134
            // 
            this.label134.Location = new System.Drawing.Point(8, 30);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(140, 13);
            this.label134.TabIndex = 1;
            this.label134.Text = "Name shown to the apps:";
            // 
            // btnConfirmZeroConfServerName
            // 
            this.btnConfirmZeroConfServerName.Location = new System.Drawing.Point(8, 53);
            this.btnConfirmZeroConfServerName.Name = "btnConfirmZeroConfServerName";
            this.btnConfirmZeroConfServerName.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmZeroConfServerName.TabIndex = 3;
            this.btnConfirmZeroConfServerName.Text = "OK";
            this.btnConfirmZeroConfServerName.UseVisualStyleBackColor = true;
            this.btnConfirmZeroConfServerName.Click += new System.EventHandler(this.btnConfirmZeroConfServerName_Click);
            // 
            // txtZeroConfServerName
            // 
            this.txtZeroConfServerName.Location = new System.Drawing.Point(154, 27);
            this.txtZeroConfServerName.Name = "txtZeroConfServerName";
            this.txtZeroConfServerName.Size = new System.Drawing.Size(220, 20);
            this.txtZeroConfServerName.TabIndex = 2;
            // 
            // serverToolStripMenuItem
            // 
            this.serverToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nameToolStripMenuItem});
            this.serverToolStripMenuItem.Name = "serverToolStripMenuItem";
            this.serverToolStripMenuItem.Text = "Se&rver";
            // 
            // nameToolStripMenuItem
            // 
            this.nameToolStripMenuItem.Name = "nameToolStripMenuItem";
            this.nameToolStripMenuItem.Text = "&Name...";
            this.nameToolStripMenuItem.Click += new System.EventHandler(this.nameToolStripMenuItem_Click);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.lblGCRelayState);
            this.panel8.Controls.Add(this.nudGCRelayState);
            this.panel8.Controls.Add(this.rbGCRelaySetState);
            this.panel8.Controls.Add(this.rbGCRelayGetState);
            this.panel8.Location = new System.Drawing.Point(8, 210);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(316, 20);
            this.panel8.TabIndex = 21;
            // 
            // cbSliderButtonReleaseButton
            // 
            this.cbSliderButtonReleaseButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSliderButtonReleaseButton.Enabled = false;
            this.cbSliderButtonReleaseButton.Location = new System.Drawing.Point(332, 177);
            this.cbSliderButtonReleaseButton.Name = "cbSliderButtonReleaseButton";
            this.cbSliderButtonReleaseButton.Size = new System.Drawing.Size(185, 21);
            this.cbSliderButtonReleaseButton.TabIndex = 19;
            this.cbSliderButtonReleaseButton.SelectedIndexChanged += new System.EventHandler(this.cbSliderButtonReleaseButton_SelectedIndexChanged);
            // 
            // cbSliderButtonReleaseDevice
            // 
            this.cbSliderButtonReleaseDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSliderButtonReleaseDevice.Enabled = false;
            this.cbSliderButtonReleaseDevice.Location = new System.Drawing.Point(90, 177);
            this.cbSliderButtonReleaseDevice.Name = "cbSliderButtonReleaseDevice";
            this.cbSliderButtonReleaseDevice.Size = new System.Drawing.Size(185, 21);
            this.cbSliderButtonReleaseDevice.TabIndex = 17;
            this.cbSliderButtonReleaseDevice.SelectedIndexChanged += new System.EventHandler(this.cbSliderButtonReleaseDevice_SelectedIndexChanged);
            // 
            // label136
            // 
            this.label136.Location = new System.Drawing.Point(24, 180);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(60, 13);
            this.label136.TabIndex = 16;
            this.label136.Text = "Device:";
            // 
            // label137
            // 
            this.label137.Location = new System.Drawing.Point(281, 180);
            this.label137.Name = "label137";
            this.label137.Size = new System.Drawing.Size(45, 13);
            this.label137.TabIndex = 18;
            this.label137.Text = "Button:";
            // 
            // cbSliderButtonReleaseCommand
            // 
            this.cbSliderButtonReleaseCommand.AutoSize = true;
            this.cbSliderButtonReleaseCommand.Location = new System.Drawing.Point(8, 154);
            this.cbSliderButtonReleaseCommand.Name = "cbSliderButtonReleaseCommand";
            this.cbSliderButtonReleaseCommand.Size = new System.Drawing.Size(194, 17);
            this.cbSliderButtonReleaseCommand.TabIndex = 15;
            this.cbSliderButtonReleaseCommand.Text = "Send a button on release";
            this.cbSliderButtonReleaseCommand.UseVisualStyleBackColor = true;
            this.cbSliderButtonReleaseCommand.CheckedChanged += new System.EventHandler(this.cbSliderButtonReleaseCommand_CheckedChanged);
            // 
            // cbSliderSnapToTouch
            // 
            this.cbSliderSnapToTouch.AutoSize = true;
            this.cbSliderSnapToTouch.Location = new System.Drawing.Point(8, 256);
            this.cbSliderSnapToTouch.Name = "cbSliderSnapToTouch";
            this.cbSliderSnapToTouch.Size = new System.Drawing.Size(117, 17);
            this.cbSliderSnapToTouch.TabIndex = 28;
            this.cbSliderSnapToTouch.Text = "Snap to touch";
            this.cbSliderSnapToTouch.UseVisualStyleBackColor = true;
            // 
            // cbEnableZeroConfig
            // 
            this.cbEnableZeroConfig.AutoSize = true;
            this.cbEnableZeroConfig.Location = new System.Drawing.Point(8, 119);
            this.cbEnableZeroConfig.Name = "cbEnableZeroConfig";
            this.cbEnableZeroConfig.Size = new System.Drawing.Size(327, 17);
            this.cbEnableZeroConfig.TabIndex = 11;
            this.cbEnableZeroConfig.Text = "Publish the server on the network (Bonjour)";
            this.cbEnableZeroConfig.UseVisualStyleBackColor = true;
            // 
            // nudGPRotateLeftTolerance
            // 
            this.nudGPRotateLeftTolerance.Location = new System.Drawing.Point(92, 143);
            this.nudGPRotateLeftTolerance.Maximum = 360;
            this.nudGPRotateLeftTolerance.Name = "nudGPRotateLeftTolerance";
            this.nudGPRotateLeftTolerance.Size = new System.Drawing.Size(50, 20);
            this.nudGPRotateLeftTolerance.TabIndex = 26;
            // 
            // label138
            // 
            this.label138.AutoSize = true;
            this.label138.Location = new System.Drawing.Point(8, 146);
            this.label138.Name = "label138";
            this.label138.Size = new System.Drawing.Size(78, 13);
            this.label138.TabIndex = 25;
            this.label138.Text = "Tolerance:";
            // 
            // nudGPRotateRightTolerance
            // 
            this.nudGPRotateRightTolerance.Location = new System.Drawing.Point(92, 172);
            this.nudGPRotateRightTolerance.Maximum = 360;
            this.nudGPRotateRightTolerance.Name = "nudGPRotateRightTolerance";
            this.nudGPRotateRightTolerance.Size = new System.Drawing.Size(50, 20);
            this.nudGPRotateRightTolerance.TabIndex = 32;
            // 
            // label139
            // 
            this.label139.AutoSize = true;
            this.label139.Location = new System.Drawing.Point(8, 175);
            this.label139.Name = "label139";
            this.label139.Size = new System.Drawing.Size(78, 13);
            this.label139.TabIndex = 31;
            this.label139.Text = "Tolerance:";
            // 
            // txtETPostScript
            // 
            this.txtETPostScript.Location = new System.Drawing.Point(8, 345);
            this.txtETPostScript.Multiline = true;
            this.txtETPostScript.Name = "txtETPostScript";
            this.txtETPostScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtETPostScript.Size = new System.Drawing.Size(530, 50);
            this.txtETPostScript.TabIndex = 15;
            // 
            // cbETPostScript
            // 
            this.cbETPostScript.AutoSize = true;
            this.cbETPostScript.Location = new System.Drawing.Point(8, 318);
            this.cbETPostScript.Name = "cbETPostScript";
            this.cbETPostScript.Size = new System.Drawing.Size(110, 17);
            this.cbETPostScript.TabIndex = 13;
            this.cbETPostScript.Text = "Post-Script:";
            this.cbETPostScript.UseVisualStyleBackColor = true;
            this.cbETPostScript.CheckedChanged += new System.EventHandler(this.cbETPostScript_CheckedChanged);
            // 
            // txtETPreScript
            // 
            this.txtETPreScript.Location = new System.Drawing.Point(8, 260);
            this.txtETPreScript.Multiline = true;
            this.txtETPreScript.Name = "txtETPreScript";
            this.txtETPreScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtETPreScript.Size = new System.Drawing.Size(530, 50);
            this.txtETPreScript.TabIndex = 12;
            // 
            // cbETPreScript
            // 
            this.cbETPreScript.AutoSize = true;
            this.cbETPreScript.Location = new System.Drawing.Point(8, 233);
            this.cbETPreScript.Name = "cbETPreScript";
            this.cbETPreScript.Size = new System.Drawing.Size(103, 17);
            this.cbETPreScript.TabIndex = 10;
            this.cbETPreScript.Text = "Pre-Script:";
            this.cbETPreScript.UseVisualStyleBackColor = true;
            this.cbETPreScript.CheckedChanged += new System.EventHandler(this.cbETPreScript_CheckedChanged);
            // 
            // txtGCPostScript
            // 
            this.txtGCPostScript.Location = new System.Drawing.Point(8, 368);
            this.txtGCPostScript.Multiline = true;
            this.txtGCPostScript.Name = "txtGCPostScript";
            this.txtGCPostScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCPostScript.Size = new System.Drawing.Size(530, 50);
            this.txtGCPostScript.TabIndex = 21;
            // 
            // cbGCPostScript
            // 
            this.cbGCPostScript.AutoSize = true;
            this.cbGCPostScript.Location = new System.Drawing.Point(8, 341);
            this.cbGCPostScript.Name = "cbGCPostScript";
            this.cbGCPostScript.Size = new System.Drawing.Size(110, 17);
            this.cbGCPostScript.TabIndex = 19;
            this.cbGCPostScript.Text = "Post-Script:";
            this.cbGCPostScript.UseVisualStyleBackColor = true;
            this.cbGCPostScript.CheckedChanged += new System.EventHandler(this.cbGCPostScript_CheckedChanged);
            // 
            // txtGCPreScript
            // 
            this.txtGCPreScript.Location = new System.Drawing.Point(8, 283);
            this.txtGCPreScript.Multiline = true;
            this.txtGCPreScript.Name = "txtGCPreScript";
            this.txtGCPreScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCPreScript.Size = new System.Drawing.Size(530, 50);
            this.txtGCPreScript.TabIndex = 18;
            // 
            // cbGCPreScript
            // 
            this.cbGCPreScript.AutoSize = true;
            this.cbGCPreScript.Location = new System.Drawing.Point(8, 256);
            this.cbGCPreScript.Name = "cbGCPreScript";
            this.cbGCPreScript.Size = new System.Drawing.Size(103, 17);
            this.cbGCPreScript.TabIndex = 16;
            this.cbGCPreScript.Text = "Pre-Script:";
            this.cbGCPreScript.UseVisualStyleBackColor = true;
            this.cbGCPreScript.CheckedChanged += new System.EventHandler(this.cbGCPreScript_CheckedChanged);
            // 
            // txtCommandPreScript
            // 
            this.txtCommandPreScript.Location = new System.Drawing.Point(8, 269);
            this.txtCommandPreScript.Multiline = true;
            this.txtCommandPreScript.Name = "txtCommandPreScript";
            this.txtCommandPreScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCommandPreScript.Size = new System.Drawing.Size(530, 60);
            this.txtCommandPreScript.TabIndex = 11;
            // 
            // cbCommandPreScript
            // 
            this.cbCommandPreScript.AutoSize = true;
            this.cbCommandPreScript.Location = new System.Drawing.Point(8, 242);
            this.cbCommandPreScript.Name = "cbCommandPreScript";
            this.cbCommandPreScript.Size = new System.Drawing.Size(103, 17);
            this.cbCommandPreScript.TabIndex = 9;
            this.cbCommandPreScript.Text = "Pre-Script:";
            this.cbCommandPreScript.UseVisualStyleBackColor = true;
            this.cbCommandPreScript.CheckedChanged += new System.EventHandler(this.cbCommandPreScript_CheckedChanged);
            // 
            // txtCommandPostScript
            // 
            this.txtCommandPostScript.Location = new System.Drawing.Point(8, 364);
            this.txtCommandPostScript.Multiline = true;
            this.txtCommandPostScript.Name = "txtCommandPostScript";
            this.txtCommandPostScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCommandPostScript.Size = new System.Drawing.Size(530, 60);
            this.txtCommandPostScript.TabIndex = 14;
            // 
            // cbCommandPostScript
            // 
            this.cbCommandPostScript.AutoSize = true;
            this.cbCommandPostScript.Location = new System.Drawing.Point(8, 337);
            this.cbCommandPostScript.Name = "cbCommandPostScript";
            this.cbCommandPostScript.Size = new System.Drawing.Size(110, 17);
            this.cbCommandPostScript.TabIndex = 12;
            this.cbCommandPostScript.Text = "Post-Script:";
            this.cbCommandPostScript.UseVisualStyleBackColor = true;
            this.cbCommandPostScript.CheckedChanged += new System.EventHandler(this.cbCommandPostScript_CheckedChanged);
            // 
            // txtAHKPreScript
            // 
            this.txtAHKPreScript.Location = new System.Drawing.Point(8, 355);
            this.txtAHKPreScript.Multiline = true;
            this.txtAHKPreScript.Name = "txtAHKPreScript";
            this.txtAHKPreScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAHKPreScript.Size = new System.Drawing.Size(530, 50);
            this.txtAHKPreScript.TabIndex = 14;
            // 
            // cbAHKPreScript
            // 
            this.cbAHKPreScript.AutoSize = true;
            this.cbAHKPreScript.Location = new System.Drawing.Point(8, 328);
            this.cbAHKPreScript.Name = "cbAHKPreScript";
            this.cbAHKPreScript.Size = new System.Drawing.Size(103, 17);
            this.cbAHKPreScript.TabIndex = 12;
            this.cbAHKPreScript.Text = "Pre-Script:";
            this.cbAHKPreScript.UseVisualStyleBackColor = true;
            this.cbAHKPreScript.CheckedChanged += new System.EventHandler(this.cbAHKPreScript_CheckedChanged);
            // 
            // txtAHKPostScript
            // 
            this.txtAHKPostScript.Location = new System.Drawing.Point(8, 440);
            this.txtAHKPostScript.Multiline = true;
            this.txtAHKPostScript.Name = "txtAHKPostScript";
            this.txtAHKPostScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAHKPostScript.Size = new System.Drawing.Size(530, 50);
            this.txtAHKPostScript.TabIndex = 17;
            // 
            // cbAHKPostScript
            // 
            this.cbAHKPostScript.AutoSize = true;
            this.cbAHKPostScript.Location = new System.Drawing.Point(8, 413);
            this.cbAHKPostScript.Name = "cbAHKPostScript";
            this.cbAHKPostScript.Size = new System.Drawing.Size(110, 17);
            this.cbAHKPostScript.TabIndex = 15;
            this.cbAHKPostScript.Text = "Post-Script:";
            this.cbAHKPostScript.UseVisualStyleBackColor = true;
            this.cbAHKPostScript.CheckedChanged += new System.EventHandler(this.cbAHKPostScript_CheckedChanged);
            // 
            // txtHTTPPostScript
            // 
            this.txtHTTPPostScript.Location = new System.Drawing.Point(8, 412);
            this.txtHTTPPostScript.Multiline = true;
            this.txtHTTPPostScript.Name = "txtHTTPPostScript";
            this.txtHTTPPostScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHTTPPostScript.Size = new System.Drawing.Size(530, 50);
            this.txtHTTPPostScript.TabIndex = 25;
            // 
            // cbHTTPPostScript
            // 
            this.cbHTTPPostScript.AutoSize = true;
            this.cbHTTPPostScript.Location = new System.Drawing.Point(8, 385);
            this.cbHTTPPostScript.Name = "cbHTTPPostScript";
            this.cbHTTPPostScript.Size = new System.Drawing.Size(110, 17);
            this.cbHTTPPostScript.TabIndex = 23;
            this.cbHTTPPostScript.Text = "Post-Script:";
            this.cbHTTPPostScript.UseVisualStyleBackColor = true;
            this.cbHTTPPostScript.CheckedChanged += new System.EventHandler(this.cbHTTPPostScript_CheckedChanged);
            // 
            // txtHTTPPreScript
            // 
            this.txtHTTPPreScript.Location = new System.Drawing.Point(8, 327);
            this.txtHTTPPreScript.Multiline = true;
            this.txtHTTPPreScript.Name = "txtHTTPPreScript";
            this.txtHTTPPreScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHTTPPreScript.Size = new System.Drawing.Size(530, 50);
            this.txtHTTPPreScript.TabIndex = 22;
            // 
            // cbHTTPPreScript
            // 
            this.cbHTTPPreScript.AutoSize = true;
            this.cbHTTPPreScript.Location = new System.Drawing.Point(8, 300);
            this.cbHTTPPreScript.Name = "cbHTTPPreScript";
            this.cbHTTPPreScript.Size = new System.Drawing.Size(103, 17);
            this.cbHTTPPreScript.TabIndex = 20;
            this.cbHTTPPreScript.Text = "Pre-Script:";
            this.cbHTTPPreScript.UseVisualStyleBackColor = true;
            this.cbHTTPPreScript.CheckedChanged += new System.EventHandler(this.cbHTTPPreScript_CheckedChanged);
            // 
            // txtIRPreScript
            // 
            this.txtIRPreScript.Enabled = false;
            this.txtIRPreScript.Location = new System.Drawing.Point(8, 37);
            this.txtIRPreScript.Multiline = true;
            this.txtIRPreScript.Name = "txtIRPreScript";
            this.txtIRPreScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtIRPreScript.Size = new System.Drawing.Size(514, 120);
            this.txtIRPreScript.TabIndex = 2;
            // 
            // cbIRPreScript
            // 
            this.cbIRPreScript.AutoSize = true;
            this.cbIRPreScript.ForeColor = System.Drawing.Color.White;
            this.cbIRPreScript.Location = new System.Drawing.Point(8, 10);
            this.cbIRPreScript.Name = "cbIRPreScript";
            this.cbIRPreScript.Size = new System.Drawing.Size(103, 17);
            this.cbIRPreScript.TabIndex = 0;
            this.cbIRPreScript.Text = "Pre-Script:";
            this.cbIRPreScript.UseVisualStyleBackColor = true;
            this.cbIRPreScript.CheckedChanged += new System.EventHandler(this.cbIRPreScript_CheckedChanged);
            // 
            // txtIRPostScript
            // 
            this.txtIRPostScript.Enabled = false;
            this.txtIRPostScript.Location = new System.Drawing.Point(8, 192);
            this.txtIRPostScript.Multiline = true;
            this.txtIRPostScript.Name = "txtIRPostScript";
            this.txtIRPostScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtIRPostScript.Size = new System.Drawing.Size(514, 120);
            this.txtIRPostScript.TabIndex = 5;
            // 
            // cbIRPostScript
            // 
            this.cbIRPostScript.AutoSize = true;
            this.cbIRPostScript.ForeColor = System.Drawing.Color.White;
            this.cbIRPostScript.Location = new System.Drawing.Point(8, 165);
            this.cbIRPostScript.Name = "cbIRPostScript";
            this.cbIRPostScript.Size = new System.Drawing.Size(110, 17);
            this.cbIRPostScript.TabIndex = 3;
            this.cbIRPostScript.Text = "Post-Script:";
            this.cbIRPostScript.UseVisualStyleBackColor = true;
            this.cbIRPostScript.CheckedChanged += new System.EventHandler(this.cbIRPostScript_CheckedChanged);
            // 
            // pnlIRMacroScript
            // 
            this.pnlIRMacroScript.Controls.Add(this.cbIRPreScript);
            this.pnlIRMacroScript.Controls.Add(this.btnIRPreScriptEdit);
            this.pnlIRMacroScript.Controls.Add(this.txtIRPreScript);
            this.pnlIRMacroScript.Controls.Add(this.cbIRPostScript);
            this.pnlIRMacroScript.Controls.Add(this.btnIRPostScriptEdit);
            this.pnlIRMacroScript.Controls.Add(this.txtIRPostScript);
            this.pnlIRMacroScript.BackColor = System.Drawing.Color.Black;
            this.pnlIRMacroScript.Location = new System.Drawing.Point(8, 145);
            this.pnlIRMacroScript.Name = "pnlIRMacroScript";
            this.pnlIRMacroScript.Size = new System.Drawing.Size(530, 320);
            this.pnlIRMacroScript.TabIndex = 32;
            // 
            // btnMacroShowHideScript
            // 
            this.btnMacroShowHideScript.Location = new System.Drawing.Point(440, 480);
            this.btnMacroShowHideScript.Name = "btnMacroShowHideScript";
            this.btnMacroShowHideScript.Size = new System.Drawing.Size(90, 23);
            this.btnMacroShowHideScript.TabIndex = 31;
            this.btnMacroShowHideScript.Text = "Show Script";
            this.btnMacroShowHideScript.UseVisualStyleBackColor = true;
            this.btnMacroShowHideScript.Visible = false;
            this.btnMacroShowHideScript.Click += new System.EventHandler(this.btnMacroShowHideScript_Click);
            // 
            // rbSrvDevTypeFeedbackServer
            // 
            this.rbSrvDevTypeFeedbackServer.AutoSize = true;
            this.rbSrvDevTypeFeedbackServer.Location = new System.Drawing.Point(145, 50);
            this.rbSrvDevTypeFeedbackServer.Name = "rbSrvDevTypeFeedbackServer";
            this.rbSrvDevTypeFeedbackServer.Size = new System.Drawing.Size(145, 17);
            this.rbSrvDevTypeFeedbackServer.TabIndex = 7;
            this.rbSrvDevTypeFeedbackServer.Text = "Feedback Listener";
            this.rbSrvDevTypeFeedbackServer.UseVisualStyleBackColor = true;
            this.rbSrvDevTypeFeedbackServer.CheckedChanged += new System.EventHandler(this.rbSrvDevTypeFeedbackServer_CheckedChanged);
            // 
            // rbSrvDevTypeFeedbackClient
            // 
            this.rbSrvDevTypeFeedbackClient.AutoSize = true;
            this.rbSrvDevTypeFeedbackClient.Location = new System.Drawing.Point(8, 50);
            this.rbSrvDevTypeFeedbackClient.Name = "rbSrvDevTypeFeedbackClient";
            this.rbSrvDevTypeFeedbackClient.Size = new System.Drawing.Size(131, 17);
            this.rbSrvDevTypeFeedbackClient.TabIndex = 6;
            this.rbSrvDevTypeFeedbackClient.Text = "Feedback Client";
            this.rbSrvDevTypeFeedbackClient.UseVisualStyleBackColor = true;
            this.rbSrvDevTypeFeedbackClient.CheckedChanged += new System.EventHandler(this.rbSrvDevTypeFeedbackClient_CheckedChanged);
            // 
            // rbButtonTypeFBServer
            // 
            this.rbButtonTypeFBServer.AutoSize = true;
            this.rbButtonTypeFBServer.Location = new System.Drawing.Point(266, 57);
            this.rbButtonTypeFBServer.Name = "rbButtonTypeFBServer";
            this.rbButtonTypeFBServer.Size = new System.Drawing.Size(145, 17);
            this.rbButtonTypeFBServer.TabIndex = 9;
            this.rbButtonTypeFBServer.Text = "Feedback Listener";
            this.rbButtonTypeFBServer.UseVisualStyleBackColor = true;
            this.rbButtonTypeFBServer.CheckedChanged += new System.EventHandler(this.rbButtonTypeFBServer_CheckedChanged);
            // 
            // rbButtonTypeFBClient
            // 
            this.rbButtonTypeFBClient.AutoSize = true;
            this.rbButtonTypeFBClient.Location = new System.Drawing.Point(133, 57);
            this.rbButtonTypeFBClient.Name = "rbButtonTypeFBClient";
            this.rbButtonTypeFBClient.Size = new System.Drawing.Size(131, 17);
            this.rbButtonTypeFBClient.TabIndex = 8;
            this.rbButtonTypeFBClient.Text = "Feedback Client";
            this.rbButtonTypeFBClient.UseVisualStyleBackColor = true;
            this.rbButtonTypeFBClient.CheckedChanged += new System.EventHandler(this.rbButtonTypeFBClient_CheckedChanged);
            // 
            // pnlFBClientServer
            // 
            this.pnlFBClientServer.Controls.Add(this.lblFBClientServerButtonName);
            this.pnlFBClientServer.Controls.Add(this.lblFBClientServerHost);
            this.pnlFBClientServer.Controls.Add(this.cbFBClientServerRemoteHost);
            this.pnlFBClientServer.Controls.Add(this.btnManageFBClientServerHost);
            this.pnlFBClientServer.Controls.Add(this.label140);
            this.pnlFBClientServer.Controls.Add(this.btnClientFBScriptEdit);
            this.pnlFBClientServer.Controls.Add(this.txtFBClientServerScript);
            this.pnlFBClientServer.Controls.Add(this.btnConfirmFBClientServerScript);
            this.pnlFBClientServer.Controls.Add(this.btnCancelFBClientServerScript);
            this.pnlFBClientServer.Location = new System.Drawing.Point(0, 24);
            this.pnlFBClientServer.Name = "pnlFBClientServer";
            this.pnlFBClientServer.Size = new System.Drawing.Size(548, 554);
            this.pnlFBClientServer.TabIndex = 58;
            this.pnlFBClientServer.Visible = false;
            // 
            // txtFBClientServerScript
            // 
            this.txtFBClientServerScript.AcceptsTab = true;
            this.txtFBClientServerScript.Location = new System.Drawing.Point(8, 85);
            this.txtFBClientServerScript.Multiline = true;
            this.txtFBClientServerScript.Name = "txtFBClientServerScript";
            this.txtFBClientServerScript.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtFBClientServerScript.Size = new System.Drawing.Size(530, 400);
            this.txtFBClientServerScript.TabIndex = 6;
            this.txtFBClientServerScript.WordWrap = false;
            // 
            // label140
            // 
            this.label140.AutoSize = true;
            this.label140.Location = new System.Drawing.Point(8, 59);
            this.label140.Name = "label140";
            this.label140.Size = new System.Drawing.Size(120, 13);
            this.label140.TabIndex = 4;
            this.label140.Text = "Feedback script:";
            // 
            // lblFBClientServerButtonName
            // 
            this.lblFBClientServerButtonName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFBClientServerButtonName.Location = new System.Drawing.Point(8, 8);
            this.lblFBClientServerButtonName.Name = "lblFBClientServerButtonName";
            this.lblFBClientServerButtonName.Size = new System.Drawing.Size(530, 13);
            this.lblFBClientServerButtonName.TabIndex = 0;
            this.lblFBClientServerButtonName.Text = "Button:";
            // 
            // btnCancelFBClientServerScript
            // 
            this.btnCancelFBClientServerScript.Location = new System.Drawing.Point(89, 491);
            this.btnCancelFBClientServerScript.Name = "btnCancelFBClientServerScript";
            this.btnCancelFBClientServerScript.Size = new System.Drawing.Size(75, 23);
            this.btnCancelFBClientServerScript.TabIndex = 8;
            this.btnCancelFBClientServerScript.Text = "Cancel";
            this.btnCancelFBClientServerScript.UseVisualStyleBackColor = true;
            this.btnCancelFBClientServerScript.Click += new System.EventHandler(this.btnCancelFBClientServerScript_Click);
            // 
            // btnConfirmFBClientServerScript
            // 
            this.btnConfirmFBClientServerScript.Location = new System.Drawing.Point(8, 491);
            this.btnConfirmFBClientServerScript.Name = "btnConfirmFBClientServerScript";
            this.btnConfirmFBClientServerScript.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmFBClientServerScript.TabIndex = 7;
            this.btnConfirmFBClientServerScript.Text = "OK";
            this.btnConfirmFBClientServerScript.UseVisualStyleBackColor = true;
            this.btnConfirmFBClientServerScript.Click += new System.EventHandler(this.btnConfirmFBClientServerScript_Click);
            // 
            // lblFBClientServerHost
            // 
            this.lblFBClientServerHost.Location = new System.Drawing.Point(8, 30);
            this.lblFBClientServerHost.Name = "lblFBClientServerHost";
            this.lblFBClientServerHost.Size = new System.Drawing.Size(40, 13);
            this.lblFBClientServerHost.TabIndex = 1;
            this.lblFBClientServerHost.Text = "Host:";
            // 
            // cbFBClientServerRemoteHost
            // 
            this.cbFBClientServerRemoteHost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFBClientServerRemoteHost.Location = new System.Drawing.Point(54, 27);
            this.cbFBClientServerRemoteHost.Name = "cbFBClientServerRemoteHost";
            this.cbFBClientServerRemoteHost.Size = new System.Drawing.Size(250, 21);
            this.cbFBClientServerRemoteHost.TabIndex = 2;
            // 
            // btnManageFBClientServerHost
            // 
            this.btnManageFBClientServerHost.Location = new System.Drawing.Point(310, 27);
            this.btnManageFBClientServerHost.Name = "btnManageFBClientServerHost";
            this.btnManageFBClientServerHost.Size = new System.Drawing.Size(30, 23);
            this.btnManageFBClientServerHost.TabIndex = 3;
            this.btnManageFBClientServerHost.Text = "...";
            this.btnManageFBClientServerHost.UseVisualStyleBackColor = true;
            this.btnManageFBClientServerHost.Click += new System.EventHandler(this.btnManageFBClientServerHost_Click);
            // 
            // txtRenameActivityName2
            // 
            this.txtRenameActivityName2.Location = new System.Drawing.Point(104, 27);
            this.txtRenameActivityName2.Name = "txtRenameActivityName2";
            this.txtRenameActivityName2.Size = new System.Drawing.Size(250, 21);
            this.txtRenameActivityName2.TabIndex = 3;
            // 
            // myToolTip
            // 

            // 
            // pnlDefineButtonProperties
            // 
            this.pnlDefineButtonProperties.Controls.Add(this.label143);
            this.pnlDefineButtonProperties.Controls.Add(this.lstButtonPropertyNames);
            this.pnlDefineButtonProperties.Controls.Add(this.btnAddButtonProperty);
            this.pnlDefineButtonProperties.Controls.Add(this.btnRemoveButtonProperty);
            this.pnlDefineButtonProperties.Controls.Add(this.btnConfirmButtonProperties);
            this.pnlDefineButtonProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDefineButtonProperties.Location = new System.Drawing.Point(75, 64);
            this.pnlDefineButtonProperties.Name = "pnlDefineButtonProperties";
            this.pnlDefineButtonProperties.Size = new System.Drawing.Size(397, 284);
            this.pnlDefineButtonProperties.TabIndex = 46;
            this.pnlDefineButtonProperties.Visible = false;
            // 
            // btnConfirmButtonProperties
            // 
            this.btnConfirmButtonProperties.Location = new System.Drawing.Point(8, 253);
            this.btnConfirmButtonProperties.Name = "btnConfirmButtonProperties";
            this.btnConfirmButtonProperties.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmButtonProperties.TabIndex = 4;
            this.btnConfirmButtonProperties.Text = "Close";
            this.btnConfirmButtonProperties.UseVisualStyleBackColor = true;
            this.btnConfirmButtonProperties.Click += new System.EventHandler(this.btnConfirmButtonProperties_Click);
            // 
            // lstButtonPropertyNames
            // 
            this.lstButtonPropertyNames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader15});
            this.lstButtonPropertyNames.FullRowSelect = true;
            this.lstButtonPropertyNames.HideSelection = false;
            this.lstButtonPropertyNames.Location = new System.Drawing.Point(8, 27);
            this.lstButtonPropertyNames.MultiSelect = false;
            this.lstButtonPropertyNames.Name = "lstButtonPropertyNames";
            this.lstButtonPropertyNames.Size = new System.Drawing.Size(300, 220);
            this.lstButtonPropertyNames.TabIndex = 1;
            this.lstButtonPropertyNames.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Property name";
            this.columnHeader15.Width = 270;
            // 
            // label143
            // 
            this.label143.AutoSize = true;
            this.label143.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label143.Location = new System.Drawing.Point(8, 8);
            this.label143.Name = "label143";
            this.label143.Size = new System.Drawing.Size(120, 13);
            this.label143.TabIndex = 0;
            this.label143.Text = "Property Manager";
            // 
            // btnAddButtonProperty
            // 
            this.btnAddButtonProperty.Location = new System.Drawing.Point(314, 27);
            this.btnAddButtonProperty.Name = "btnAddButtonProperty";
            this.btnAddButtonProperty.Size = new System.Drawing.Size(75, 23);
            this.btnAddButtonProperty.TabIndex = 2;
            this.btnAddButtonProperty.Text = "Add...";
            this.btnAddButtonProperty.UseVisualStyleBackColor = true;
            this.btnAddButtonProperty.Click += new System.EventHandler(this.btnAddButtonProperty_Click);
            // 
            // btnRemoveButtonProperty
            // 
            this.btnRemoveButtonProperty.Location = new System.Drawing.Point(314, 56);
            this.btnRemoveButtonProperty.Name = "btnRemoveButtonProperty";
            this.btnRemoveButtonProperty.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveButtonProperty.TabIndex = 3;
            this.btnRemoveButtonProperty.Text = "Remove";
            this.btnRemoveButtonProperty.UseVisualStyleBackColor = true;
            this.btnRemoveButtonProperty.Click += new System.EventHandler(this.btnRemoveButtonProperty_Click);
            // 
            // pnlAddNewPropertyName
            // 
            this.pnlAddNewPropertyName.Controls.Add(this.label142);
            this.pnlAddNewPropertyName.Controls.Add(this.label144);
            this.pnlAddNewPropertyName.Controls.Add(this.txtNewButtonPropertyName);
            this.pnlAddNewPropertyName.Controls.Add(this.btnAddNewPropertyName);
            this.pnlAddNewPropertyName.Controls.Add(this.btnCancelNewPropertyName);
            this.pnlAddNewPropertyName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAddNewPropertyName.Location = new System.Drawing.Point(118, 64);
            this.pnlAddNewPropertyName.Name = "pnlAddNewPropertyName";
            this.pnlAddNewPropertyName.Size = new System.Drawing.Size(312, 84);
            this.pnlAddNewPropertyName.TabIndex = 45;
            this.pnlAddNewPropertyName.Visible = false;
            // 
            // label142
            // 
            this.label142.AutoSize = true;
            this.label142.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label142.Location = new System.Drawing.Point(8, 8);
            this.label142.Name = "label142";
            this.label142.Size = new System.Drawing.Size(127, 13);
            this.label142.TabIndex = 0;
            this.label142.Text = "New property name";
            // 
            // txtNewButtonPropertyName
            // 
            this.txtNewButtonPropertyName.Location = new System.Drawing.Point(54, 27);
            this.txtNewButtonPropertyName.Name = "txtNewButtonPropertyName";
            this.txtNewButtonPropertyName.Size = new System.Drawing.Size(250, 20);
            this.txtNewButtonPropertyName.TabIndex = 2;
            // 
            // label144
            // 
            this.label144.Location = new System.Drawing.Point(8, 30);
            this.label144.Name = "label144";
            this.label144.Size = new System.Drawing.Size(40, 13);
            this.label144.TabIndex = 1;
            this.label144.Text = "Name:";
            // 
            // btnCancelNewPropertyName
            // 
            this.btnCancelNewPropertyName.Location = new System.Drawing.Point(89, 53);
            this.btnCancelNewPropertyName.Name = "btnCancelNewPropertyName";
            this.btnCancelNewPropertyName.Size = new System.Drawing.Size(75, 23);
            this.btnCancelNewPropertyName.TabIndex = 4;
            this.btnCancelNewPropertyName.Text = "Cancel";
            this.btnCancelNewPropertyName.UseVisualStyleBackColor = true;
            this.btnCancelNewPropertyName.Click += new System.EventHandler(this.btnCancelNewPropertyName_Click);
            // 
            // btnAddNewPropertyName
            // 
            this.btnAddNewPropertyName.Location = new System.Drawing.Point(8, 53);
            this.btnAddNewPropertyName.Name = "btnAddNewPropertyName";
            this.btnAddNewPropertyName.Size = new System.Drawing.Size(75, 23);
            this.btnAddNewPropertyName.TabIndex = 3;
            this.btnAddNewPropertyName.Text = "Add";
            this.btnAddNewPropertyName.UseVisualStyleBackColor = true;
            this.btnAddNewPropertyName.Click += new System.EventHandler(this.btnAddNewPropertyName_Click);
            // 
            // pnlSetButtonProperties
            // 
            this.pnlSetButtonProperties.Controls.Add(this.label145);
            this.pnlSetButtonProperties.Controls.Add(this.lstSetButtonProperties);
            this.pnlSetButtonProperties.Controls.Add(this.label146);
            this.pnlSetButtonProperties.Controls.Add(this.cbButtonPropertyName);
            this.pnlSetButtonProperties.Controls.Add(this.btnIncludeButtonProperty);
            this.pnlSetButtonProperties.Controls.Add(this.btnExcludeButtonProperty);
            this.pnlSetButtonProperties.Controls.Add(this.label147);
            this.pnlSetButtonProperties.Controls.Add(this.txtButtonPropertyValue);
            this.pnlSetButtonProperties.Controls.Add(this.btnConfirmSetButtonProperties);
            this.pnlSetButtonProperties.Controls.Add(this.btnCancelSetButtonProperties);
            this.pnlSetButtonProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSetButtonProperties.Location = new System.Drawing.Point(56, 64);
            this.pnlSetButtonProperties.Name = "pnlSetButtonProperties";
            this.pnlSetButtonProperties.Size = new System.Drawing.Size(436, 319);
            this.pnlSetButtonProperties.TabIndex = 47;
            this.pnlSetButtonProperties.Visible = false;
            // 
            // txtButtonPropertyValue
            // 
            this.txtButtonPropertyValue.Location = new System.Drawing.Point(69, 262);
            this.txtButtonPropertyValue.Name = "txtButtonPropertyValue";
            this.txtButtonPropertyValue.Size = new System.Drawing.Size(340, 20);
            this.txtButtonPropertyValue.TabIndex = 7;
            // 
            // label146
            // 
            this.label146.Location = new System.Drawing.Point(8, 236);
            this.label146.Name = "label146";
            this.label146.Size = new System.Drawing.Size(55, 13);
            this.label146.TabIndex = 2;
            this.label146.Text = "Property:";
            // 
            // btnConfirmSetButtonProperties
            // 
            this.btnConfirmSetButtonProperties.Location = new System.Drawing.Point(8, 288);
            this.btnConfirmSetButtonProperties.Name = "btnConfirmSetButtonProperties";
            this.btnConfirmSetButtonProperties.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmSetButtonProperties.TabIndex = 8;
            this.btnConfirmSetButtonProperties.Text = "OK";
            this.btnConfirmSetButtonProperties.UseVisualStyleBackColor = true;
            this.btnConfirmSetButtonProperties.Click += new System.EventHandler(this.btnConfirmSetButtonProperties_Click);
            // 
            // lstSetButtonProperties
            // 
            this.lstSetButtonProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader10,
            this.columnHeader16});
            this.lstSetButtonProperties.FullRowSelect = true;
            this.lstSetButtonProperties.HideSelection = false;
            this.lstSetButtonProperties.Location = new System.Drawing.Point(8, 27);
            this.lstSetButtonProperties.MultiSelect = false;
            this.lstSetButtonProperties.Name = "lstSetButtonProperties";
            this.lstSetButtonProperties.Size = new System.Drawing.Size(420, 200);
            this.lstSetButtonProperties.TabIndex = 1;
            this.lstSetButtonProperties.View = System.Windows.Forms.View.Details;
            this.lstSetButtonProperties.SelectedIndexChanged += new System.EventHandler(this.lstSetButtonProperties_SelectedIndexChanged);
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Property";
            this.columnHeader10.Width = 150;
            // 
            // label147
            // 
            this.label147.Location = new System.Drawing.Point(8, 265);
            this.label147.Name = "label147";
            this.label147.Size = new System.Drawing.Size(55, 13);
            this.label147.TabIndex = 6;
            this.label147.Text = "Value:";
            // 
            // btnExcludeButtonProperty
            // 
            this.btnExcludeButtonProperty.Location = new System.Drawing.Point(341, 233);
            this.btnExcludeButtonProperty.Name = "btnExcludeButtonProperty";
            this.btnExcludeButtonProperty.Size = new System.Drawing.Size(60, 23);
            this.btnExcludeButtonProperty.TabIndex = 5;
            this.btnExcludeButtonProperty.Text = "Remove";
            this.btnExcludeButtonProperty.UseVisualStyleBackColor = true;
            this.btnExcludeButtonProperty.Click += new System.EventHandler(this.btnExcludeButtonProperty_Click);
            // 
            // btnIncludeButtonProperty
            // 
            this.btnIncludeButtonProperty.Location = new System.Drawing.Point(275, 233);
            this.btnIncludeButtonProperty.Name = "btnIncludeButtonProperty";
            this.btnIncludeButtonProperty.Size = new System.Drawing.Size(60, 23);
            this.btnIncludeButtonProperty.TabIndex = 4;
            this.btnIncludeButtonProperty.Text = "Set";
            this.btnIncludeButtonProperty.UseVisualStyleBackColor = true;
            this.btnIncludeButtonProperty.Click += new System.EventHandler(this.btnIncludeButtonProperty_Click);
            // 
            // cbButtonPropertyName
            // 
            this.cbButtonPropertyName.Location = new System.Drawing.Point(69, 233);
            this.cbButtonPropertyName.Name = "cbButtonPropertyName";
            this.cbButtonPropertyName.Size = new System.Drawing.Size(200, 21);
            this.cbButtonPropertyName.TabIndex = 3;
            this.cbButtonPropertyName.SelectedIndexChanged += new System.EventHandler(this.cbButtonPropertyName_SelectedIndexChanged);
            // 
            // label145
            // 
            this.label145.AutoSize = true;
            this.label145.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label145.Location = new System.Drawing.Point(8, 8);
            this.label145.Name = "label145";
            this.label145.Size = new System.Drawing.Size(127, 13);
            this.label145.TabIndex = 0;
            this.label145.Text = "Button properties";
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "Value";
            this.columnHeader16.Width = 245;
            // 
            // pnlDefineCustomScript
            // 
            this.pnlDefineCustomScript.Controls.Add(this.pnlAddNewCustomScriptSource);
            this.pnlDefineCustomScript.Controls.Add(this.pnlAddNewCustomScriptUrl);
            this.pnlDefineCustomScript.Controls.Add(this.pnlAddNewCustomScriptFile);
            this.pnlDefineCustomScript.Controls.Add(this.label150);
            this.pnlDefineCustomScript.Controls.Add(this.tabsCustomScript);
            this.pnlDefineCustomScript.Controls.Add(this.btnAddCustomScript);
            this.pnlDefineCustomScript.Controls.Add(this.btnRemoveCustomScript);
            this.pnlDefineCustomScript.Controls.Add(this.lblScriptDoubleClick);
            this.pnlDefineCustomScript.Controls.Add(this.btnConfirmCustomScript);
            this.pnlDefineCustomScript.Location = new System.Drawing.Point(0, 24);
            this.pnlDefineCustomScript.Name = "pnlDefineCustomScript";
            this.pnlDefineCustomScript.Size = new System.Drawing.Size(548, 554);
            this.pnlDefineCustomScript.TabIndex = 50;
            this.pnlDefineCustomScript.Visible = false;
            // 
            // tabsCustomScript
            // 
            this.tabsCustomScript.Controls.Add(this.scriptSourceTabPage);
            this.tabsCustomScript.Controls.Add(this.scriptUrlsTabPage);
            this.tabsCustomScript.Controls.Add(this.scriptFilesTabPage);
            this.tabsCustomScript.Controls.Add(this.internalScriptTabPage);
            this.tabsCustomScript.Location = new System.Drawing.Point(8, 27);
            this.tabsCustomScript.Name = "tabsCustomScript";
            this.tabsCustomScript.Size = new System.Drawing.Size(532, 440);
            this.tabsCustomScript.TabIndex = 1;
            this.tabsCustomScript.SelectedIndexChanged += new System.EventHandler(this.tabsCustomScript_TabIndexChanged);
            // 
            // scriptUrlsTabPage
            // 
            this.scriptUrlsTabPage.Controls.Add(this.lstScriptUrls);
            this.scriptUrlsTabPage.Location = new System.Drawing.Point(4, 22);
            this.scriptUrlsTabPage.Name = "scriptUrlsTabPage";
            this.scriptUrlsTabPage.Size = new System.Drawing.Size(524, 414);
            this.scriptUrlsTabPage.TabIndex = 1;
            this.scriptUrlsTabPage.Text = "URLs";
            this.scriptUrlsTabPage.UseVisualStyleBackColor = true;
            // 
            // scriptSourceTabPage
            // 
            this.scriptSourceTabPage.Controls.Add(this.lstScriptSource);
            this.scriptSourceTabPage.Location = new System.Drawing.Point(4, 22);
            this.scriptSourceTabPage.Name = "scriptSourceTabPage";
            this.scriptSourceTabPage.Size = new System.Drawing.Size(524, 414);
            this.scriptSourceTabPage.TabIndex = 0;
            this.scriptSourceTabPage.Text = "Sources";
            this.scriptSourceTabPage.UseVisualStyleBackColor = true;
            // 
            // pnlAddNewCustomScriptUrl
            // 
            this.pnlAddNewCustomScriptUrl.Controls.Add(this.label155);
            this.pnlAddNewCustomScriptUrl.Controls.Add(this.txtNewCustomScriptUrlName);
            this.pnlAddNewCustomScriptUrl.Controls.Add(this.label148);
            this.pnlAddNewCustomScriptUrl.Controls.Add(this.txtNewCustomScriptUrl);
            this.pnlAddNewCustomScriptUrl.Controls.Add(this.btnAddNewScriptUrl);
            this.pnlAddNewCustomScriptUrl.Controls.Add(this.btnCancelNewScriptUrl);
            this.pnlAddNewCustomScriptUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAddNewCustomScriptUrl.Location = new System.Drawing.Point(20, 27);
            this.pnlAddNewCustomScriptUrl.Name = "pnlAddNewCustomScriptUrl";
            this.pnlAddNewCustomScriptUrl.Size = new System.Drawing.Size(482, 91);
            this.pnlAddNewCustomScriptUrl.TabIndex = 3;
            this.pnlAddNewCustomScriptUrl.Visible = false;
            // 
            // label148
            // 
            this.label148.Location = new System.Drawing.Point(8, 37);
            this.label148.Name = "label148";
            this.label148.Size = new System.Drawing.Size(50, 13);
            this.label148.TabIndex = 2;
            this.label148.Text = "URL:";
            // 
            // txtNewCustomScriptUrl
            // 
            this.txtNewCustomScriptUrl.Location = new System.Drawing.Point(64, 34);
            this.txtNewCustomScriptUrl.Name = "txtNewCustomScriptUrl";
            this.txtNewCustomScriptUrl.Size = new System.Drawing.Size(410, 20);
            this.txtNewCustomScriptUrl.TabIndex = 3;
            // 
            // btnCancelNewScriptUrl
            // 
            this.btnCancelNewScriptUrl.Location = new System.Drawing.Point(89, 60);
            this.btnCancelNewScriptUrl.Name = "btnCancelNewScriptUrl";
            this.btnCancelNewScriptUrl.Size = new System.Drawing.Size(75, 23);
            this.btnCancelNewScriptUrl.TabIndex = 5;
            this.btnCancelNewScriptUrl.Text = "Cancel";
            this.btnCancelNewScriptUrl.UseVisualStyleBackColor = true;
            this.btnCancelNewScriptUrl.Click += new System.EventHandler(this.btnCancelNewScriptUrl_Click);
            // 
            // btnAddNewScriptUrl
            // 
            this.btnAddNewScriptUrl.Location = new System.Drawing.Point(8, 60);
            this.btnAddNewScriptUrl.Name = "btnAddNewScriptUrl";
            this.btnAddNewScriptUrl.Size = new System.Drawing.Size(75, 23);
            this.btnAddNewScriptUrl.TabIndex = 4;
            this.btnAddNewScriptUrl.Text = "Add";
            this.btnAddNewScriptUrl.UseVisualStyleBackColor = true;
            this.btnAddNewScriptUrl.Click += new System.EventHandler(this.btnAddNewScriptUrl_Click);
            // 
            // btnConfirmCustomScript
            // 
            this.btnConfirmCustomScript.Location = new System.Drawing.Point(457, 473);
            this.btnConfirmCustomScript.Name = "btnConfirmCustomScript";
            this.btnConfirmCustomScript.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmCustomScript.TabIndex = 8;
            this.btnConfirmCustomScript.Text = "OK";
            this.btnConfirmCustomScript.UseVisualStyleBackColor = true;
            this.btnConfirmCustomScript.Click += new System.EventHandler(this.btnConfirmCustomScript_Click);
            // 
            // lstScriptUrls
            // 
            this.lstScriptUrls.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader17,
            this.columnHeader20});
            this.lstScriptUrls.FullRowSelect = true;
            this.lstScriptUrls.HideSelection = false;
            this.lstScriptUrls.Location = new System.Drawing.Point(3, 3);
            this.lstScriptUrls.MultiSelect = false;
            this.lstScriptUrls.Name = "lstScriptUrls";
            this.lstScriptUrls.Size = new System.Drawing.Size(518, 408);
            this.lstScriptUrls.TabIndex = 0;
            this.lstScriptUrls.View = System.Windows.Forms.View.Details;
            this.lstScriptUrls.DoubleClick += new System.EventHandler(this.lstScriptUrls_DoubleClick);
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "Name";
            this.columnHeader17.Width = 150;
            // 
            // label150
            // 
            this.label150.AutoSize = true;
            this.label150.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label150.Location = new System.Drawing.Point(8, 8);
            this.label150.Name = "label150";
            this.label150.Size = new System.Drawing.Size(127, 13);
            this.label150.TabIndex = 0;
            this.label150.Text = "Custom JavaScript";
            // 
            // btnRemoveCustomScript
            // 
            this.btnRemoveCustomScript.Location = new System.Drawing.Point(89, 473);
            this.btnRemoveCustomScript.Name = "btnRemoveCustomScript";
            this.btnRemoveCustomScript.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveCustomScript.TabIndex = 6;
            this.btnRemoveCustomScript.Text = "Remove";
            this.btnRemoveCustomScript.UseVisualStyleBackColor = true;
            this.btnRemoveCustomScript.Click += new System.EventHandler(this.btnRemoveCustomScript_Click);
            // 
            // btnAddCustomScript
            // 
            this.btnAddCustomScript.Location = new System.Drawing.Point(8, 473);
            this.btnAddCustomScript.Name = "btnAddCustomScript";
            this.btnAddCustomScript.Size = new System.Drawing.Size(75, 23);
            this.btnAddCustomScript.TabIndex = 5;
            this.btnAddCustomScript.Text = "Add...";
            this.btnAddCustomScript.UseVisualStyleBackColor = true;
            this.btnAddCustomScript.Click += new System.EventHandler(this.btnAddCustomScript_Click);
            // 
            // lstScriptSource
            // 
            this.lstScriptSource.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader18,
            this.columnHeader19});
            this.lstScriptSource.FullRowSelect = true;
            this.lstScriptSource.HideSelection = false;
            this.lstScriptSource.Location = new System.Drawing.Point(3, 3);
            this.lstScriptSource.MultiSelect = false;
            this.lstScriptSource.Name = "lstScriptSource";
            this.lstScriptSource.Size = new System.Drawing.Size(518, 408);
            this.lstScriptSource.TabIndex = 0;
            this.lstScriptSource.View = System.Windows.Forms.View.Details;
            this.lstScriptSource.DoubleClick += new System.EventHandler(this.lstScriptSource_DoubleClick);
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "Name";
            this.columnHeader18.Width = 150;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "Source";
            this.columnHeader19.Width = 340;
            // 
            // pnlAddNewCustomScriptSource
            // 
            this.pnlAddNewCustomScriptSource.Controls.Add(this.label151);
            this.pnlAddNewCustomScriptSource.Controls.Add(this.txtNewCustomScriptSourceName);
            this.pnlAddNewCustomScriptSource.Controls.Add(this.label149);
            this.pnlAddNewCustomScriptSource.Controls.Add(this.btnCustomScriptEdit);
            this.pnlAddNewCustomScriptSource.Controls.Add(this.txtNewCustomScriptSource);
            this.pnlAddNewCustomScriptSource.Controls.Add(this.btnAddNewScriptSource);
            this.pnlAddNewCustomScriptSource.Controls.Add(this.btnCancelNewScriptSource);
            this.pnlAddNewCustomScriptSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAddNewCustomScriptSource.Location = new System.Drawing.Point(20, 27);
            this.pnlAddNewCustomScriptSource.Name = "pnlAddNewCustomScriptSource";
            this.pnlAddNewCustomScriptSource.Size = new System.Drawing.Size(486, 380);
            this.pnlAddNewCustomScriptSource.TabIndex = 2;
            this.pnlAddNewCustomScriptSource.Visible = false;
            // 
            // label151
            // 
            this.label151.Location = new System.Drawing.Point(8, 11);
            this.label151.Name = "label151";
            this.label151.Size = new System.Drawing.Size(50, 13);
            this.label151.TabIndex = 0;
            this.label151.Text = "Name:";
            // 
            // label149
            // 
            this.label149.Location = new System.Drawing.Point(8, 37);
            this.label149.Name = "label149";
            this.label149.Size = new System.Drawing.Size(50, 13);
            this.label149.TabIndex = 2;
            this.label149.Text = "Script:";
            // 
            // txtNewCustomScriptSourceName
            // 
            this.txtNewCustomScriptSourceName.Location = new System.Drawing.Point(64, 8);
            this.txtNewCustomScriptSourceName.Name = "txtNewCustomScriptSourceName";
            this.txtNewCustomScriptSourceName.Size = new System.Drawing.Size(300, 20);
            this.txtNewCustomScriptSourceName.TabIndex = 1;
            // 
            // btnCancelNewScriptSource
            // 
            this.btnCancelNewScriptSource.Location = new System.Drawing.Point(89, 349);
            this.btnCancelNewScriptSource.Name = "btnCancelNewScriptSource";
            this.btnCancelNewScriptSource.Size = new System.Drawing.Size(75, 23);
            this.btnCancelNewScriptSource.TabIndex = 6;
            this.btnCancelNewScriptSource.Text = "Cancel";
            this.btnCancelNewScriptSource.UseVisualStyleBackColor = true;
            this.btnCancelNewScriptSource.Click += new System.EventHandler(this.btnCancelNewScriptSource_Click);
            // 
            // btnAddNewScriptSource
            // 
            this.btnAddNewScriptSource.Location = new System.Drawing.Point(8, 349);
            this.btnAddNewScriptSource.Name = "btnAddNewScriptSource";
            this.btnAddNewScriptSource.Size = new System.Drawing.Size(75, 23);
            this.btnAddNewScriptSource.TabIndex = 5;
            this.btnAddNewScriptSource.Text = "Add";
            this.btnAddNewScriptSource.UseVisualStyleBackColor = true;
            this.btnAddNewScriptSource.Click += new System.EventHandler(this.btnAddNewScriptSource_Click);
            // 
            // txtNewCustomScriptSource
            // 
            this.txtNewCustomScriptSource.AcceptsTab = true;
            this.txtNewCustomScriptSource.Location = new System.Drawing.Point(8, 63);
            this.txtNewCustomScriptSource.Multiline = true;
            this.txtNewCustomScriptSource.Name = "txtNewCustomScriptSource";
            this.txtNewCustomScriptSource.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNewCustomScriptSource.Size = new System.Drawing.Size(470, 280);
            this.txtNewCustomScriptSource.TabIndex = 4;
            this.txtNewCustomScriptSource.WordWrap = false;
            // 
            // btnCustomJavascript
            // 
            this.btnCustomJavascript.Location = new System.Drawing.Point(8, 37);
            this.btnCustomJavascript.Name = "btnCustomJavascript";
            this.btnCustomJavascript.Size = new System.Drawing.Size(160, 23);
            this.btnCustomJavascript.TabIndex = 1;
            this.btnCustomJavascript.Text = "Custom JavaScript...";
            this.btnCustomJavascript.UseVisualStyleBackColor = true;
            this.btnCustomJavascript.Click += new System.EventHandler(this.btnCustomJavascript_Click);
            // 
            // lblScriptDoubleClick
            // 
            this.lblScriptDoubleClick.AutoSize = true;
            this.lblScriptDoubleClick.Location = new System.Drawing.Point(170, 476);
            this.lblScriptDoubleClick.Name = "lblScriptDoubleClick";
            this.lblScriptDoubleClick.Size = new System.Drawing.Size(239, 13);
            this.lblScriptDoubleClick.TabIndex = 7;
            this.lblScriptDoubleClick.Text = "Double-click an entry to edit it.";
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "URL";
            this.columnHeader20.Width = 340;
            // 
            // txtNewCustomScriptUrlName
            // 
            this.txtNewCustomScriptUrlName.Location = new System.Drawing.Point(64, 8);
            this.txtNewCustomScriptUrlName.Name = "txtNewCustomScriptUrlName";
            this.txtNewCustomScriptUrlName.Size = new System.Drawing.Size(300, 20);
            this.txtNewCustomScriptUrlName.TabIndex = 1;
            // 
            // label155
            // 
            this.label155.Location = new System.Drawing.Point(8, 11);
            this.label155.Name = "label155";
            this.label155.Size = new System.Drawing.Size(50, 13);
            this.label155.TabIndex = 0;
            this.label155.Text = "Name:";
            // 
            // internalScriptTabPage
            // 
            this.internalScriptTabPage.Controls.Add(this.lstScriptInternal);
            this.internalScriptTabPage.Location = new System.Drawing.Point(4, 22);
            this.internalScriptTabPage.Name = "internalScriptTabPage";
            this.internalScriptTabPage.Size = new System.Drawing.Size(524, 414);
            this.internalScriptTabPage.TabIndex = 3;
            this.internalScriptTabPage.Text = "Built-in";
            this.internalScriptTabPage.UseVisualStyleBackColor = true;
            // 
            // lstScriptInternal
            // 
            this.lstScriptInternal.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader21});
            this.lstScriptInternal.CheckBoxes = true;
            this.lstScriptInternal.FullRowSelect = true;
            this.lstScriptInternal.Location = new System.Drawing.Point(3, 3);
            this.lstScriptInternal.Name = "lstScriptInternal";
            this.lstScriptInternal.Size = new System.Drawing.Size(518, 408);
            this.lstScriptInternal.TabIndex = 0;
            this.lstScriptInternal.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "Script";
            this.columnHeader21.Width = 490;
            // 
            // rbButtonTimerInterval
            // 
            this.rbButtonTimerInterval.AutoSize = true;
            this.rbButtonTimerInterval.Enabled = false;
            this.rbButtonTimerInterval.Location = new System.Drawing.Point(142, 46);
            this.rbButtonTimerInterval.Name = "rbButtonTimerInterval";
            this.rbButtonTimerInterval.Size = new System.Drawing.Size(138, 17);
            this.rbButtonTimerInterval.TabIndex = 6;
            this.rbButtonTimerInterval.Text = "At each interval";
            this.rbButtonTimerInterval.UseVisualStyleBackColor = true;
            // 
            // rbButtonTimerOnce
            // 
            this.rbButtonTimerOnce.AutoSize = true;
            this.rbButtonTimerOnce.Enabled = false;
            this.rbButtonTimerOnce.Location = new System.Drawing.Point(82, 46);
            this.rbButtonTimerOnce.Name = "rbButtonTimerOnce";
            this.rbButtonTimerOnce.Size = new System.Drawing.Size(54, 17);
            this.rbButtonTimerOnce.TabIndex = 5;
            this.rbButtonTimerOnce.Text = "Once";
            this.rbButtonTimerOnce.UseVisualStyleBackColor = true;
            // 
            // cbButtonTimer
            // 
            this.cbButtonTimer.AutoSize = true;
            this.cbButtonTimer.Enabled = false;
            this.cbButtonTimer.Location = new System.Drawing.Point(8, 46);
            this.cbButtonTimer.Name = "cbButtonTimer";
            this.cbButtonTimer.Size = new System.Drawing.Size(68, 17);
            this.cbButtonTimer.TabIndex = 4;
            this.cbButtonTimer.Text = "Timer:";
            this.cbButtonTimer.UseVisualStyleBackColor = true;
            this.cbButtonTimer.CheckedChanged += new System.EventHandler(this.cbButtonTimer_CheckedChanged);
            // 
            // lstSpinnerFreeText
            // 
            this.lstSpinnerFreeText.Location = new System.Drawing.Point(24, 264);
            this.lstSpinnerFreeText.Name = "lstSpinnerFreeText";
            this.lstSpinnerFreeText.Size = new System.Drawing.Size(380, 70);
            this.lstSpinnerFreeText.TabIndex = 33;
            // 
            // btnSpinnerFreeTextDown
            // 
            this.btnSpinnerFreeTextDown.Location = new System.Drawing.Point(410, 293);
            this.btnSpinnerFreeTextDown.Name = "btnSpinnerFreeTextDown";
            this.btnSpinnerFreeTextDown.Size = new System.Drawing.Size(50, 23);
            this.btnSpinnerFreeTextDown.TabIndex = 35;
            this.btnSpinnerFreeTextDown.Text = "Down";
            this.btnSpinnerFreeTextDown.UseVisualStyleBackColor = true;
            this.btnSpinnerFreeTextDown.Click += new System.EventHandler(this.btnSpinnerFreeTextDown_Click);
            // 
            // btnSpinnerFreeTextUp
            // 
            this.btnSpinnerFreeTextUp.Location = new System.Drawing.Point(410, 264);
            this.btnSpinnerFreeTextUp.Name = "btnSpinnerFreeTextUp";
            this.btnSpinnerFreeTextUp.Size = new System.Drawing.Size(50, 23);
            this.btnSpinnerFreeTextUp.TabIndex = 34;
            this.btnSpinnerFreeTextUp.Text = "Up";
            this.btnSpinnerFreeTextUp.UseVisualStyleBackColor = true;
            this.btnSpinnerFreeTextUp.Click += new System.EventHandler(this.btnSpinnerFreeTextUp_Click);
            // 
            // label153
            // 
            this.label153.Location = new System.Drawing.Point(124, 238);
            this.label153.Name = "label153";
            this.label153.Size = new System.Drawing.Size(45, 13);
            this.label153.TabIndex = 30;
            this.label153.Text = "Text:";
            // 
            // rbSpinnerTypeFreeText
            // 
            this.rbSpinnerTypeFreeText.Location = new System.Drawing.Point(8, 237);
            this.rbSpinnerTypeFreeText.Name = "rbSpinnerTypeFreeText";
            this.rbSpinnerTypeFreeText.Size = new System.Drawing.Size(110, 17);
            this.rbSpinnerTypeFreeText.TabIndex = 29;
            this.rbSpinnerTypeFreeText.Text = "Free text";
            this.rbSpinnerTypeFreeText.UseVisualStyleBackColor = true;
            this.rbSpinnerTypeFreeText.CheckedChanged += new System.EventHandler(this.rbSpinnerTypeFreeText_CheckedChanged);
            // 
            // txtSpinnerFreeText
            // 
            this.txtSpinnerFreeText.Location = new System.Drawing.Point(175, 235);
            this.txtSpinnerFreeText.Name = "txtSpinnerFreeText";
            this.txtSpinnerFreeText.Size = new System.Drawing.Size(270, 20);
            this.txtSpinnerFreeText.TabIndex = 31;
            // 
            // btnRemoveSpinnerFreeText
            // 
            this.btnRemoveSpinnerFreeText.Location = new System.Drawing.Point(466, 264);
            this.btnRemoveSpinnerFreeText.Name = "btnRemoveSpinnerFreeText";
            this.btnRemoveSpinnerFreeText.Size = new System.Drawing.Size(60, 23);
            this.btnRemoveSpinnerFreeText.TabIndex = 36;
            this.btnRemoveSpinnerFreeText.Text = "Remove";
            this.btnRemoveSpinnerFreeText.UseVisualStyleBackColor = true;
            this.btnRemoveSpinnerFreeText.Click += new System.EventHandler(this.btnRemoveSpinnerFreeText_Click);
            // 
            // btnAddSpinnerFreeText
            // 
            this.btnAddSpinnerFreeText.Location = new System.Drawing.Point(451, 235);
            this.btnAddSpinnerFreeText.Name = "btnAddSpinnerFreeText";
            this.btnAddSpinnerFreeText.Size = new System.Drawing.Size(45, 23);
            this.btnAddSpinnerFreeText.TabIndex = 32;
            this.btnAddSpinnerFreeText.Text = "Add";
            this.btnAddSpinnerFreeText.UseVisualStyleBackColor = true;
            this.btnAddSpinnerFreeText.Click += new System.EventHandler(this.btnAddSpinnerFreeText_Click);
            // 
            // cbSpinnerDocked
            // 
            this.cbSpinnerDocked.AutoSize = true;
            this.cbSpinnerDocked.Location = new System.Drawing.Point(166, 340);
            this.cbSpinnerDocked.Name = "cbSpinnerDocked";
            this.cbSpinnerDocked.Size = new System.Drawing.Size(68, 17);
            this.cbSpinnerDocked.TabIndex = 38;
            this.cbSpinnerDocked.Text = "Docked";
            this.cbSpinnerDocked.UseVisualStyleBackColor = true;
            this.cbSpinnerDocked.CheckedChanged += new System.EventHandler(this.cbSpinnerDocked_CheckedChanged);
            // 
            // pnlSpinnerScript
            // 
            this.pnlSpinnerScript.Controls.Add(this.cbSpinnerScript);
            this.pnlSpinnerScript.Controls.Add(this.btnSpinnerScriptEdit);
            this.pnlSpinnerScript.Controls.Add(this.txtSpinnerScript);
            this.pnlSpinnerScript.BackColor = System.Drawing.Color.Black;
            this.pnlSpinnerScript.Location = new System.Drawing.Point(8, 29);
            this.pnlSpinnerScript.Name = "pnlSpinnerScript";
            this.pnlSpinnerScript.Size = new System.Drawing.Size(510, 380);
            this.pnlSpinnerScript.TabIndex = 47;
            this.pnlSpinnerScript.Visible = false;
            // 
            // cbSpinnerScript
            // 
            this.cbSpinnerScript.AutoSize = true;
            this.cbSpinnerScript.ForeColor = System.Drawing.Color.White;
            this.cbSpinnerScript.Location = new System.Drawing.Point(8, 10);
            this.cbSpinnerScript.Name = "cbSpinnerScript";
            this.cbSpinnerScript.Size = new System.Drawing.Size(75, 17);
            this.cbSpinnerScript.TabIndex = 0;
            this.cbSpinnerScript.Text = "Script:";
            this.cbSpinnerScript.UseVisualStyleBackColor = true;
            this.cbSpinnerScript.CheckedChanged += new System.EventHandler(this.cbSpinnerScript_CheckedChanged);
            // 
            // txtSpinnerScript
            // 
            this.txtSpinnerScript.Enabled = false;
            this.txtSpinnerScript.Location = new System.Drawing.Point(8, 37);
            this.txtSpinnerScript.Multiline = true;
            this.txtSpinnerScript.Name = "txtSpinnerScript";
            this.txtSpinnerScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSpinnerScript.Size = new System.Drawing.Size(494, 330);
            this.txtSpinnerScript.TabIndex = 2;
            // 
            // btnSpinnerShowHideScript
            // 
            this.btnSpinnerShowHideScript.Location = new System.Drawing.Point(420, 389);
            this.btnSpinnerShowHideScript.Name = "btnSpinnerShowHideScript";
            this.btnSpinnerShowHideScript.Size = new System.Drawing.Size(90, 23);
            this.btnSpinnerShowHideScript.TabIndex = 46;
            this.btnSpinnerShowHideScript.Text = "Show Script";
            this.btnSpinnerShowHideScript.UseVisualStyleBackColor = true;
            this.btnSpinnerShowHideScript.Click += new System.EventHandler(this.btnSpinnerShowHideScript_Click);
            // 
            // cbSpinnerDisplayTable
            // 
            this.cbSpinnerDisplayTable.AutoSize = true;
            this.cbSpinnerDisplayTable.Location = new System.Drawing.Point(240, 340);
            this.cbSpinnerDisplayTable.Name = "cbSpinnerDisplayTable";
            this.cbSpinnerDisplayTable.Size = new System.Drawing.Size(61, 17);
            this.cbSpinnerDisplayTable.TabIndex = 39;
            this.cbSpinnerDisplayTable.Text = "Table";
            this.cbSpinnerDisplayTable.UseVisualStyleBackColor = true;
            this.cbSpinnerDisplayTable.CheckedChanged += new System.EventHandler(this.cbSpinnerDisplayTable_CheckedChanged);
            // 
            // btnPropertyManager
            // 
            this.btnPropertyManager.Location = new System.Drawing.Point(8, 66);
            this.btnPropertyManager.Name = "btnPropertyManager";
            this.btnPropertyManager.Size = new System.Drawing.Size(160, 23);
            this.btnPropertyManager.TabIndex = 2;
            this.btnPropertyManager.Text = "Property Manager...";
            this.btnPropertyManager.UseVisualStyleBackColor = true;
            this.btnPropertyManager.Click += new System.EventHandler(this.btnPropertyManager_Click);
            // 
            // btnSliderShowHideScript
            // 
            this.btnSliderShowHideScript.Location = new System.Drawing.Point(440, 305);
            this.btnSliderShowHideScript.Name = "btnSliderShowHideScript";
            this.btnSliderShowHideScript.Size = new System.Drawing.Size(90, 23);
            this.btnSliderShowHideScript.TabIndex = 33;
            this.btnSliderShowHideScript.Text = "Script";
            this.btnSliderShowHideScript.UseVisualStyleBackColor = true;
            this.btnSliderShowHideScript.Click += new System.EventHandler(this.btnSliderShowHideScript_Click);
            // 
            // pnlSliderScript
            // 
            this.pnlSliderScript.Controls.Add(this.cbSliderScript);
            this.pnlSliderScript.Controls.Add(this.btnSliderScriptEdit);
            this.pnlSliderScript.Controls.Add(this.txtSliderScript);
            this.pnlSliderScript.BackColor = System.Drawing.Color.Black;
            this.pnlSliderScript.Location = new System.Drawing.Point(8, 27);
            this.pnlSliderScript.Name = "pnlSliderScript";
            this.pnlSliderScript.Size = new System.Drawing.Size(530, 320);
            this.pnlSliderScript.TabIndex = 34;
            this.pnlSliderScript.Visible = false;
            // 
            // cbSliderScript
            // 
            this.cbSliderScript.AutoSize = true;
            this.cbSliderScript.ForeColor = System.Drawing.Color.White;
            this.cbSliderScript.Location = new System.Drawing.Point(8, 10);
            this.cbSliderScript.Name = "cbSliderScript";
            this.cbSliderScript.Size = new System.Drawing.Size(75, 17);
            this.cbSliderScript.TabIndex = 0;
            this.cbSliderScript.Text = "Script:";
            this.cbSliderScript.UseVisualStyleBackColor = true;
            this.cbSliderScript.CheckedChanged += new System.EventHandler(this.cbSliderScript_CheckedChanged);
            // 
            // txtSliderScript
            // 
            this.txtSliderScript.Enabled = false;
            this.txtSliderScript.Location = new System.Drawing.Point(8, 37);
            this.txtSliderScript.Multiline = true;
            this.txtSliderScript.Name = "txtSliderScript";
            this.txtSliderScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSliderScript.Size = new System.Drawing.Size(514, 270);
            this.txtSliderScript.TabIndex = 2;
            // 
            // txtScriptEdit
            // 
            this.txtScriptEdit.AcceptsTab = true;
            this.txtScriptEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)|System.Windows.Forms.AnchorStyles.Left)));
            this.txtScriptEdit.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.txtScriptEdit.Location = new System.Drawing.Point(553, 36);
            this.txtScriptEdit.Multiline = true;
            this.txtScriptEdit.Name = "txtScriptEdit";
            this.txtScriptEdit.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtScriptEdit.Size = new System.Drawing.Size(420, 540);
            this.txtScriptEdit.TabIndex = 12;
            this.txtScriptEdit.Visible = false;
            this.txtScriptEdit.WordWrap = false;
            // 
            // btnETFBScriptEdit
            // 
            this.btnETFBScriptEdit.Location = new System.Drawing.Point(478, 146);
            this.btnETFBScriptEdit.Name = "btnETFBScriptEdit";
            this.btnETFBScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnETFBScriptEdit.TabIndex = 8;
            this.btnETFBScriptEdit.Text = "Edit...";
            this.btnETFBScriptEdit.UseVisualStyleBackColor = true;
            this.btnETFBScriptEdit.Click += new System.EventHandler(this.btnETFBScriptEdit_Click);
            // 
            // btnCancelScriptEdit
            // 
            this.btnCancelScriptEdit.Location = new System.Drawing.Point(2, 6);
            this.btnCancelScriptEdit.Name = "btnCancelScriptEdit";
            this.btnCancelScriptEdit.Size = new System.Drawing.Size(50, 23);
            this.btnCancelScriptEdit.TabIndex = 3;
            this.btnCancelScriptEdit.Text = "Cancel";
            this.btnCancelScriptEdit.UseVisualStyleBackColor = true;
            this.btnCancelScriptEdit.Visible = false;
            this.btnCancelScriptEdit.Click += new System.EventHandler(this.btnCancelScriptEdit_Click);
            // 
            // btnSaveScriptEdit
            // 
            this.btnSaveScriptEdit.Location = new System.Drawing.Point(294, 6);
            this.btnSaveScriptEdit.Name = "btnSaveScriptEdit";
            this.btnSaveScriptEdit.Size = new System.Drawing.Size(42, 23);
            this.btnSaveScriptEdit.TabIndex = 10;
            this.btnSaveScriptEdit.Text = "Save";
            this.btnSaveScriptEdit.UseVisualStyleBackColor = true;
            this.btnSaveScriptEdit.Visible = false;
            this.btnSaveScriptEdit.Click += new System.EventHandler(this.btnSaveScriptEdit_Click);
            // 
            // btnETPostScriptEdit
            // 
            this.btnETPostScriptEdit.Location = new System.Drawing.Point(478, 316);
            this.btnETPostScriptEdit.Name = "btnETPostScriptEdit";
            this.btnETPostScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnETPostScriptEdit.TabIndex = 14;
            this.btnETPostScriptEdit.Text = "Edit...";
            this.btnETPostScriptEdit.UseVisualStyleBackColor = true;
            this.btnETPostScriptEdit.Click += new System.EventHandler(this.btnETPostScriptEdit_Click);
            // 
            // btnETPreScriptEdit
            // 
            this.btnETPreScriptEdit.Location = new System.Drawing.Point(478, 231);
            this.btnETPreScriptEdit.Name = "btnETPreScriptEdit";
            this.btnETPreScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnETPreScriptEdit.TabIndex = 11;
            this.btnETPreScriptEdit.Text = "Edit...";
            this.btnETPreScriptEdit.UseVisualStyleBackColor = true;
            this.btnETPreScriptEdit.Click += new System.EventHandler(this.btnETPreScriptEdit_Click);
            // 
            // btnAHKPostScriptEdit
            // 
            this.btnAHKPostScriptEdit.Location = new System.Drawing.Point(478, 411);
            this.btnAHKPostScriptEdit.Name = "btnAHKPostScriptEdit";
            this.btnAHKPostScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnAHKPostScriptEdit.TabIndex = 16;
            this.btnAHKPostScriptEdit.Text = "Edit...";
            this.btnAHKPostScriptEdit.UseVisualStyleBackColor = true;
            this.btnAHKPostScriptEdit.Click += new System.EventHandler(this.btnAHKPostScriptEdit_Click);
            // 
            // btnAHKPreScriptEdit
            // 
            this.btnAHKPreScriptEdit.Location = new System.Drawing.Point(478, 326);
            this.btnAHKPreScriptEdit.Name = "btnAHKPreScriptEdit";
            this.btnAHKPreScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnAHKPreScriptEdit.TabIndex = 13;
            this.btnAHKPreScriptEdit.Text = "Edit...";
            this.btnAHKPreScriptEdit.UseVisualStyleBackColor = true;
            this.btnAHKPreScriptEdit.Click += new System.EventHandler(this.btnAHKPreScriptEdit_Click);
            // 
            // btnAHKFBScriptEdit
            // 
            this.btnAHKFBScriptEdit.Location = new System.Drawing.Point(478, 241);
            this.btnAHKFBScriptEdit.Name = "btnAHKFBScriptEdit";
            this.btnAHKFBScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnAHKFBScriptEdit.TabIndex = 10;
            this.btnAHKFBScriptEdit.Text = "Edit...";
            this.btnAHKFBScriptEdit.UseVisualStyleBackColor = true;
            this.btnAHKFBScriptEdit.Click += new System.EventHandler(this.btnAHKFBScriptEdit_Click);
            // 
            // btnAHKScriptEdit
            // 
            this.btnAHKScriptEdit.Location = new System.Drawing.Point(478, 27);
            this.btnAHKScriptEdit.Name = "btnAHKScriptEdit";
            this.btnAHKScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnAHKScriptEdit.TabIndex = 3;
            this.btnAHKScriptEdit.Text = "Edit...";
            this.btnAHKScriptEdit.UseVisualStyleBackColor = true;
            this.btnAHKScriptEdit.Click += new System.EventHandler(this.btnAHKScriptEdit_Click);
            // 
            // btnGCPostScriptEdit
            // 
            this.btnGCPostScriptEdit.Location = new System.Drawing.Point(478, 339);
            this.btnGCPostScriptEdit.Name = "btnGCPostScriptEdit";
            this.btnGCPostScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnGCPostScriptEdit.TabIndex = 20;
            this.btnGCPostScriptEdit.Text = "Edit...";
            this.btnGCPostScriptEdit.UseVisualStyleBackColor = true;
            this.btnGCPostScriptEdit.Click += new System.EventHandler(this.btnGCPostScriptEdit_Click);
            // 
            // btnGCPreScriptEdit
            // 
            this.btnGCPreScriptEdit.Location = new System.Drawing.Point(478, 254);
            this.btnGCPreScriptEdit.Name = "btnGCPreScriptEdit";
            this.btnGCPreScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnGCPreScriptEdit.TabIndex = 17;
            this.btnGCPreScriptEdit.Text = "Edit...";
            this.btnGCPreScriptEdit.UseVisualStyleBackColor = true;
            this.btnGCPreScriptEdit.Click += new System.EventHandler(this.btnGCPreScriptEdit_Click);
            // 
            // btnGCFBScriptEdit
            // 
            this.btnGCFBScriptEdit.Location = new System.Drawing.Point(478, 169);
            this.btnGCFBScriptEdit.Name = "btnGCFBScriptEdit";
            this.btnGCFBScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnGCFBScriptEdit.TabIndex = 14;
            this.btnGCFBScriptEdit.Text = "Edit...";
            this.btnGCFBScriptEdit.UseVisualStyleBackColor = true;
            this.btnGCFBScriptEdit.Click += new System.EventHandler(this.btnGCFBScriptEdit_Click);
            // 
            // btnHTTPPostScriptEdit
            // 
            this.btnHTTPPostScriptEdit.Location = new System.Drawing.Point(478, 383);
            this.btnHTTPPostScriptEdit.Name = "btnHTTPPostScriptEdit";
            this.btnHTTPPostScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnHTTPPostScriptEdit.TabIndex = 24;
            this.btnHTTPPostScriptEdit.Text = "Edit...";
            this.btnHTTPPostScriptEdit.UseVisualStyleBackColor = true;
            this.btnHTTPPostScriptEdit.Click += new System.EventHandler(this.btnHTTPPostScriptEdit_Click);
            // 
            // btnHTTPPreScriptEdit
            // 
            this.btnHTTPPreScriptEdit.Location = new System.Drawing.Point(478, 298);
            this.btnHTTPPreScriptEdit.Name = "btnHTTPPreScriptEdit";
            this.btnHTTPPreScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnHTTPPreScriptEdit.TabIndex = 21;
            this.btnHTTPPreScriptEdit.Text = "Edit...";
            this.btnHTTPPreScriptEdit.UseVisualStyleBackColor = true;
            this.btnHTTPPreScriptEdit.Click += new System.EventHandler(this.btnHTTPPreScriptEdit_Click);
            // 
            // btnHTTPFBScriptEdit
            // 
            this.btnHTTPFBScriptEdit.Location = new System.Drawing.Point(478, 213);
            this.btnHTTPFBScriptEdit.Name = "btnHTTPFBScriptEdit";
            this.btnHTTPFBScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnHTTPFBScriptEdit.TabIndex = 18;
            this.btnHTTPFBScriptEdit.Text = "Edit...";
            this.btnHTTPFBScriptEdit.UseVisualStyleBackColor = true;
            this.btnHTTPFBScriptEdit.Click += new System.EventHandler(this.btnHTTPFBScriptEdit_Click);
            // 
            // btnSliderScriptEdit
            // 
            this.btnSliderScriptEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnSliderScriptEdit.Location = new System.Drawing.Point(462, 8);
            this.btnSliderScriptEdit.Name = "btnSliderScriptEdit";
            this.btnSliderScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnSliderScriptEdit.TabIndex = 1;
            this.btnSliderScriptEdit.Text = "Edit...";
            this.btnSliderScriptEdit.UseVisualStyleBackColor = true;
            this.btnSliderScriptEdit.Click += new System.EventHandler(this.btnSliderScriptEdit_Click);
            // 
            // btnSpinnerScriptEdit
            // 
            this.btnSpinnerScriptEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnSpinnerScriptEdit.Location = new System.Drawing.Point(442, 8);
            this.btnSpinnerScriptEdit.Name = "btnSpinnerScriptEdit";
            this.btnSpinnerScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnSpinnerScriptEdit.TabIndex = 1;
            this.btnSpinnerScriptEdit.Text = "Edit...";
            this.btnSpinnerScriptEdit.UseVisualStyleBackColor = true;
            this.btnSpinnerScriptEdit.Click += new System.EventHandler(this.btnSpinnerScriptEdit_Click);
            // 
            // btnClientFBScriptEdit
            // 
            this.btnClientFBScriptEdit.Location = new System.Drawing.Point(478, 56);
            this.btnClientFBScriptEdit.Name = "btnClientFBScriptEdit";
            this.btnClientFBScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnClientFBScriptEdit.TabIndex = 5;
            this.btnClientFBScriptEdit.Text = "Edit...";
            this.btnClientFBScriptEdit.UseVisualStyleBackColor = true;
            this.btnClientFBScriptEdit.Click += new System.EventHandler(this.btnClientFBScriptEdit_Click);
            // 
            // btnCmdPostScriptEdit
            // 
            this.btnCmdPostScriptEdit.Location = new System.Drawing.Point(478, 335);
            this.btnCmdPostScriptEdit.Name = "btnCmdPostScriptEdit";
            this.btnCmdPostScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnCmdPostScriptEdit.TabIndex = 13;
            this.btnCmdPostScriptEdit.Text = "Edit...";
            this.btnCmdPostScriptEdit.UseVisualStyleBackColor = true;
            this.btnCmdPostScriptEdit.Click += new System.EventHandler(this.btnCmdPostScriptEdit_Click);
            // 
            // btnCmdPreScriptEdit
            // 
            this.btnCmdPreScriptEdit.Location = new System.Drawing.Point(478, 240);
            this.btnCmdPreScriptEdit.Name = "btnCmdPreScriptEdit";
            this.btnCmdPreScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnCmdPreScriptEdit.TabIndex = 10;
            this.btnCmdPreScriptEdit.Text = "Edit...";
            this.btnCmdPreScriptEdit.UseVisualStyleBackColor = true;
            this.btnCmdPreScriptEdit.Click += new System.EventHandler(this.btnCmdPreScriptEdit_Click);
            // 
            // btnIRPostScriptEdit
            // 
            this.btnIRPostScriptEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnIRPostScriptEdit.Location = new System.Drawing.Point(462, 163);
            this.btnIRPostScriptEdit.Name = "btnIRPostScriptEdit";
            this.btnIRPostScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnIRPostScriptEdit.TabIndex = 4;
            this.btnIRPostScriptEdit.Text = "Edit...";
            this.btnIRPostScriptEdit.UseVisualStyleBackColor = true;
            this.btnIRPostScriptEdit.Click += new System.EventHandler(this.btnIRPostScriptEdit_Click);
            // 
            // btnIRPreScriptEdit
            // 
            this.btnIRPreScriptEdit.BackColor = System.Drawing.SystemColors.Control;
            this.btnIRPreScriptEdit.Location = new System.Drawing.Point(462, 8);
            this.btnIRPreScriptEdit.Name = "btnIRPreScriptEdit";
            this.btnIRPreScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnIRPreScriptEdit.TabIndex = 1;
            this.btnIRPreScriptEdit.Text = "Edit...";
            this.btnIRPreScriptEdit.UseVisualStyleBackColor = true;
            this.btnIRPreScriptEdit.Click += new System.EventHandler(this.btnIRPreScriptEdit_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(553, 560);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(10, 13);
            this.statusLabel.TabIndex = 14;
            this.statusLabel.Visible = false;
            // 
            // btnCustomScriptEdit
            // 
            this.btnCustomScriptEdit.Location = new System.Drawing.Point(64, 34);
            this.btnCustomScriptEdit.Name = "btnCustomScriptEdit";
            this.btnCustomScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnCustomScriptEdit.TabIndex = 3;
            this.btnCustomScriptEdit.Text = "Edit...";
            this.btnCustomScriptEdit.UseVisualStyleBackColor = true;
            this.btnCustomScriptEdit.Click += new System.EventHandler(this.btnCustomScriptEdit_Click);
            // 
            // cbWebViewTapRefresh
            // 
            this.cbWebViewTapRefresh.AutoSize = true;
            this.cbWebViewTapRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbWebViewTapRefresh.Checked = true;
            this.cbWebViewTapRefresh.Enabled = false;
            this.cbWebViewTapRefresh.Location = new System.Drawing.Point(208, 392);
            this.cbWebViewTapRefresh.Name = "cbWebViewTapRefresh";
            this.cbWebViewTapRefresh.Size = new System.Drawing.Size(103, 17);
            this.cbWebViewTapRefresh.TabIndex = 19;
            this.cbWebViewTapRefresh.Text = "Tap refresh";
            this.cbWebViewTapRefresh.UseVisualStyleBackColor = true;
            // 
            // cbServerDeviceHeartbeat
            // 
            this.cbServerDeviceHeartbeat.Location = new System.Drawing.Point(8, 202);
            this.cbServerDeviceHeartbeat.Name = "cbServerDeviceHeartbeat";
            this.cbServerDeviceHeartbeat.Size = new System.Drawing.Size(110, 17);
            this.cbServerDeviceHeartbeat.TabIndex = 23;
            this.cbServerDeviceHeartbeat.Text = "Heartbeat:";
            this.cbServerDeviceHeartbeat.UseVisualStyleBackColor = true;
            this.cbServerDeviceHeartbeat.CheckedChanged += new System.EventHandler(this.cbServerDeviceHeartbeat_CheckedChanged);
            // 
            // txtServerDeviceHeartbeatData
            // 
            this.txtServerDeviceHeartbeatData.Enabled = false;
            this.txtServerDeviceHeartbeatData.Location = new System.Drawing.Point(124, 200);
            this.txtServerDeviceHeartbeatData.Name = "txtServerDeviceHeartbeatData";
            this.txtServerDeviceHeartbeatData.Size = new System.Drawing.Size(200, 20);
            this.txtServerDeviceHeartbeatData.TabIndex = 24;
            // 
            // nudServerDeviceHeartbeatInterval
            // 
            this.nudServerDeviceHeartbeatInterval.Enabled = false;
            this.nudServerDeviceHeartbeatInterval.Location = new System.Drawing.Point(414, 200);
            this.nudServerDeviceHeartbeatInterval.Maximum = 3600;
            this.nudServerDeviceHeartbeatInterval.Minimum = 1;
            this.nudServerDeviceHeartbeatInterval.Name = "nudServerDeviceHeartbeatInterval";
            this.nudServerDeviceHeartbeatInterval.Size = new System.Drawing.Size(60, 20);
            this.nudServerDeviceHeartbeatInterval.TabIndex = 26;
            this.nudServerDeviceHeartbeatInterval.Value = 30;
            // 
            // label141
            // 
            this.label141.AutoSize = true;
            this.label141.Location = new System.Drawing.Point(330, 203);
            this.label141.Name = "label141";
            this.label141.Size = new System.Drawing.Size(78, 13);
            this.label141.TabIndex = 25;
            this.label141.Text = "every (s):";
            // 
            // scriptFilesTabPage
            // 
            this.scriptFilesTabPage.Controls.Add(this.lstScriptFiles);
            this.scriptFilesTabPage.Location = new System.Drawing.Point(4, 22);
            this.scriptFilesTabPage.Name = "scriptFilesTabPage";
            this.scriptFilesTabPage.Size = new System.Drawing.Size(524, 414);
            this.scriptFilesTabPage.TabIndex = 2;
            this.scriptFilesTabPage.Text = "Files";
            this.scriptFilesTabPage.UseVisualStyleBackColor = true;
            // 
            // lstScriptFiles
            // 
            this.lstScriptFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader22,
            this.columnHeader23});
            this.lstScriptFiles.AllowDrop = true;
            this.lstScriptFiles.ContextMenuStrip = this.scriptFilesContextMenuStrip;
            this.lstScriptFiles.FullRowSelect = true;
            this.lstScriptFiles.HideSelection = false;
            this.lstScriptFiles.Location = new System.Drawing.Point(3, 3);
            this.lstScriptFiles.MultiSelect = false;
            this.lstScriptFiles.Name = "lstScriptFiles";
            this.lstScriptFiles.Size = new System.Drawing.Size(518, 408);
            this.lstScriptFiles.TabIndex = 0;
            this.lstScriptFiles.View = System.Windows.Forms.View.Details;
            this.lstScriptFiles.DoubleClick += new System.EventHandler(this.lstScriptFiles_DoubleClick);
            this.lstScriptFiles.DragOver += new System.Windows.Forms.DragEventHandler(this.lstScriptFiles_DragOver);
            this.lstScriptFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstScriptFiles_DragDrop);
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "Name";
            this.columnHeader22.Width = 150;
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = "File";
            this.columnHeader23.Width = 340;
            // 
            // pnlAddNewCustomScriptFile
            // 
            this.pnlAddNewCustomScriptFile.Controls.Add(this.lblNewScriptFile);
            this.pnlAddNewCustomScriptFile.Controls.Add(this.label159);
            this.pnlAddNewCustomScriptFile.Controls.Add(this.txtNewCustomScriptFileName);
            this.pnlAddNewCustomScriptFile.Controls.Add(this.label160);
            this.pnlAddNewCustomScriptFile.Controls.Add(this.txtNewCustomScriptFile);
            this.pnlAddNewCustomScriptFile.Controls.Add(this.btnSelectScriptFilePath);
            this.pnlAddNewCustomScriptFile.Controls.Add(this.btnAddNewScriptFile);
            this.pnlAddNewCustomScriptFile.Controls.Add(this.btnCancelNewScriptFile);
            this.pnlAddNewCustomScriptFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAddNewCustomScriptFile.Location = new System.Drawing.Point(20, 27);
            this.pnlAddNewCustomScriptFile.Name = "pnlAddNewCustomScriptFile";
            this.pnlAddNewCustomScriptFile.Size = new System.Drawing.Size(478, 113);
            this.pnlAddNewCustomScriptFile.TabIndex = 4;
            this.pnlAddNewCustomScriptFile.Visible = false;
            // 
            // lblNewScriptFile
            // 
            this.lblNewScriptFile.AutoSize = true;
            this.lblNewScriptFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewScriptFile.Location = new System.Drawing.Point(8, 8);
            this.lblNewScriptFile.Name = "lblNewScriptFile";
            this.lblNewScriptFile.Size = new System.Drawing.Size(113, 13);
            this.lblNewScriptFile.TabIndex = 0;
            this.lblNewScriptFile.Text = "New Script File";
            // 
            // txtNewCustomScriptFileName
            // 
            this.txtNewCustomScriptFileName.Location = new System.Drawing.Point(64, 27);
            this.txtNewCustomScriptFileName.Name = "txtNewCustomScriptFileName";
            this.txtNewCustomScriptFileName.Size = new System.Drawing.Size(300, 20);
            this.txtNewCustomScriptFileName.TabIndex = 2;
            // 
            // txtNewCustomScriptFile
            // 
            this.txtNewCustomScriptFile.Location = new System.Drawing.Point(64, 53);
            this.txtNewCustomScriptFile.Name = "txtNewCustomScriptFile";
            this.txtNewCustomScriptFile.Size = new System.Drawing.Size(370, 20);
            this.txtNewCustomScriptFile.TabIndex = 4;
            // 
            // btnCancelNewScriptFile
            // 
            this.btnCancelNewScriptFile.Location = new System.Drawing.Point(89, 82);
            this.btnCancelNewScriptFile.Name = "btnCancelNewScriptFile";
            this.btnCancelNewScriptFile.Size = new System.Drawing.Size(75, 23);
            this.btnCancelNewScriptFile.TabIndex = 7;
            this.btnCancelNewScriptFile.Text = "Cancel";
            this.btnCancelNewScriptFile.UseVisualStyleBackColor = true;
            this.btnCancelNewScriptFile.Click += new System.EventHandler(this.btnCancelNewScriptFile_Click);
            // 
            // btnAddNewScriptFile
            // 
            this.btnAddNewScriptFile.Location = new System.Drawing.Point(8, 82);
            this.btnAddNewScriptFile.Name = "btnAddNewScriptFile";
            this.btnAddNewScriptFile.Size = new System.Drawing.Size(75, 23);
            this.btnAddNewScriptFile.TabIndex = 6;
            this.btnAddNewScriptFile.Text = "Add";
            this.btnAddNewScriptFile.UseVisualStyleBackColor = true;
            this.btnAddNewScriptFile.Click += new System.EventHandler(this.btnAddNewScriptFile_Click);
            // 
            // label159
            // 
            this.label159.Location = new System.Drawing.Point(8, 30);
            this.label159.Name = "label159";
            this.label159.Size = new System.Drawing.Size(50, 13);
            this.label159.TabIndex = 1;
            this.label159.Text = "Name:";
            // 
            // label160
            // 
            this.label160.Location = new System.Drawing.Point(8, 56);
            this.label160.Name = "label160";
            this.label160.Size = new System.Drawing.Size(50, 13);
            this.label160.TabIndex = 3;
            this.label160.Text = "File:";
            // 
            // btnSelectScriptFilePath
            // 
            this.btnSelectScriptFilePath.Location = new System.Drawing.Point(440, 53);
            this.btnSelectScriptFilePath.Name = "btnSelectScriptFilePath";
            this.btnSelectScriptFilePath.Size = new System.Drawing.Size(30, 23);
            this.btnSelectScriptFilePath.TabIndex = 5;
            this.btnSelectScriptFilePath.Text = "...";
            this.btnSelectScriptFilePath.UseVisualStyleBackColor = true;
            this.btnSelectScriptFilePath.Click += new System.EventHandler(this.btnSelectScriptFilePath_Click);
            // 
            // txtSrvDevMultiCastAddress
            // 
            this.txtSrvDevMultiCastAddress.Location = new System.Drawing.Point(124, 151);
            this.txtSrvDevMultiCastAddress.Name = "txtSrvDevMultiCastAddress";
            this.txtSrvDevMultiCastAddress.Size = new System.Drawing.Size(200, 20);
            this.txtSrvDevMultiCastAddress.TabIndex = 19;
            // 
            // lblSrvDevMultiCast
            // 
            this.lblSrvDevMultiCast.Location = new System.Drawing.Point(8, 154);
            this.lblSrvDevMultiCast.Name = "lblSrvDevMultiCast";
            this.lblSrvDevMultiCast.Size = new System.Drawing.Size(110, 13);
            this.lblSrvDevMultiCast.TabIndex = 18;
            this.lblSrvDevMultiCast.Text = "Multicast address:";
            // 
            // lblMultiCastOptional
            // 
            this.lblMultiCastOptional.AutoSize = true;
            this.lblMultiCastOptional.Location = new System.Drawing.Point(330, 154);
            this.lblMultiCastOptional.Name = "lblMultiCastOptional";
            this.lblMultiCastOptional.Size = new System.Drawing.Size(78, 13);
            this.lblMultiCastOptional.TabIndex = 20;
            this.lblMultiCastOptional.Text = "(optional)";
            // 
            // btnHTTPQueryEdit
            // 
            this.btnHTTPQueryEdit.Location = new System.Drawing.Point(480, 111);
            this.btnHTTPQueryEdit.Name = "btnHTTPQueryEdit";
            this.btnHTTPQueryEdit.Size = new System.Drawing.Size(58, 23);
            this.btnHTTPQueryEdit.TabIndex = 15;
            this.btnHTTPQueryEdit.Text = "Edit...";
            this.btnHTTPQueryEdit.UseVisualStyleBackColor = true;
            this.btnHTTPQueryEdit.Click += new System.EventHandler(this.btnHTTPQueryEdit_Click);
            // 
            // btnCmdFeedbackScriptEdit
            // 
            this.btnCmdFeedbackScriptEdit.Location = new System.Drawing.Point(478, 145);
            this.btnCmdFeedbackScriptEdit.Name = "btnCmdFeedbackScriptEdit";
            this.btnCmdFeedbackScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnCmdFeedbackScriptEdit.TabIndex = 7;
            this.btnCmdFeedbackScriptEdit.Text = "Edit...";
            this.btnCmdFeedbackScriptEdit.UseVisualStyleBackColor = true;
            this.btnCmdFeedbackScriptEdit.Click += new System.EventHandler(this.btnCmdFeedbackScriptEdit_Click);
            // 
            // txtCommandFeedbackScript
            // 
            this.txtCommandFeedbackScript.Location = new System.Drawing.Point(8, 174);
            this.txtCommandFeedbackScript.Multiline = true;
            this.txtCommandFeedbackScript.Name = "txtCommandFeedbackScript";
            this.txtCommandFeedbackScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCommandFeedbackScript.Size = new System.Drawing.Size(530, 60);
            this.txtCommandFeedbackScript.TabIndex = 8;
            // 
            // cbCommandFeedbackScript
            // 
            this.cbCommandFeedbackScript.AutoSize = true;
            this.cbCommandFeedbackScript.Location = new System.Drawing.Point(8, 147);
            this.cbCommandFeedbackScript.Name = "cbCommandFeedbackScript";
            this.cbCommandFeedbackScript.Size = new System.Drawing.Size(138, 17);
            this.cbCommandFeedbackScript.TabIndex = 6;
            this.cbCommandFeedbackScript.Text = "Feedback Script:";
            this.cbCommandFeedbackScript.UseVisualStyleBackColor = true;
            this.cbCommandFeedbackScript.CheckedChanged += new System.EventHandler(this.cbCommandFeedbackScript_CheckedChanged);
            // 
            // globalButtonPropertiesToolStripMenuItem
            // 
            this.globalButtonPropertiesToolStripMenuItem.Name = "globalButtonPropertiesToolStripMenuItem";
            this.globalButtonPropertiesToolStripMenuItem.Text = "&Properties...";
            this.globalButtonPropertiesToolStripMenuItem.Click += new System.EventHandler(this.globalButtonPropertiesToolStripMenuItem_Click);
            // 
            // scriptFilesContextMenuStrip
            // 
            this.scriptFilesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editScriptFileMenuItem,
            this.setScriptFileEditorMenuItem});
            this.scriptFilesContextMenuStrip.Name = "scriptFilesContextMenuStrip";
            // 
            // editScriptFileMenuItem
            // 
            this.editScriptFileMenuItem.Name = "editScriptFileMenuItem";
            this.editScriptFileMenuItem.Text = "&Edit";
            this.editScriptFileMenuItem.Click += new System.EventHandler(this.editScriptFileMenuItem_Click);
            // 
            // setScriptFileEditorMenuItem
            // 
            this.setScriptFileEditorMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtScriptFileEditor});
            this.setScriptFileEditorMenuItem.Name = "setScriptFileEditorMenuItem";
            this.setScriptFileEditorMenuItem.Text = "&Set Editor";
            // 
            // txtScriptFileEditor
            // 
            this.txtScriptFileEditor.AllowDrop = true;
            this.txtScriptFileEditor.Name = "txtScriptFileEditor";
            this.txtScriptFileEditor.Size = new System.Drawing.Size(150, 23);
            this.txtScriptFileEditor.ToolTipText = "Editor program; type or drop its path and press Enter.";
            this.txtScriptFileEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtScriptFileEditor_KeyDown);
            this.applyEnterWhenMenuCloses(this.setScriptFileEditorMenuItem, this.txtScriptFileEditor_KeyDown);
            this.txtScriptFileEditor.DragOver += new System.Windows.Forms.DragEventHandler(this.txtScriptFileEditor_DragOver);
            this.txtScriptFileEditor.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtScriptFileEditor_DragDrop);
            // 
            // rbButtonTypeSegmented
            // 
            this.rbButtonTypeSegmented.AutoSize = true;
            this.rbButtonTypeSegmented.Location = new System.Drawing.Point(231, 0);
            this.rbButtonTypeSegmented.Name = "rbButtonTypeSegmented";
            this.rbButtonTypeSegmented.Size = new System.Drawing.Size(89, 17);
            this.rbButtonTypeSegmented.TabIndex = 3;
            this.rbButtonTypeSegmented.Text = "Segmented";
            this.rbButtonTypeSegmented.UseVisualStyleBackColor = true;
            this.rbButtonTypeSegmented.CheckedChanged += new System.EventHandler(this.rbButtonTypeSegmented_CheckedChanged);
            // 
            // cbExportActivityIncludeScriptFiles
            // 
            this.cbExportActivityIncludeScriptFiles.AutoSize = true;
            this.cbExportActivityIncludeScriptFiles.Location = new System.Drawing.Point(201, 306);
            this.cbExportActivityIncludeScriptFiles.Name = "cbExportActivityIncludeScriptFiles";
            this.cbExportActivityIncludeScriptFiles.Size = new System.Drawing.Size(173, 17);
            this.cbExportActivityIncludeScriptFiles.TabIndex = 5;
            this.cbExportActivityIncludeScriptFiles.Text = "Include script files:";
            this.cbExportActivityIncludeScriptFiles.UseVisualStyleBackColor = true;
            this.cbExportActivityIncludeScriptFiles.Visible = false;
            this.cbExportActivityIncludeScriptFiles.CheckedChanged += new System.EventHandler(this.cbExportActivityIncludeScriptFiles_CheckedChanged);
            // 
            // clbExportScriptFiles
            // 
            this.clbExportScriptFiles.CheckOnClick = true;
            this.clbExportScriptFiles.Location = new System.Drawing.Point(8, 329);
            this.clbExportScriptFiles.Name = "clbExportScriptFiles";
            this.clbExportScriptFiles.Size = new System.Drawing.Size(530, 120);
            this.clbExportScriptFiles.TabIndex = 6;
            this.clbExportScriptFiles.Visible = false;
            // 
            // clbImportIncludeScriptFiles
            // 
            this.clbImportIncludeScriptFiles.CheckOnClick = true;
            this.clbImportIncludeScriptFiles.Location = new System.Drawing.Point(276, 314);
            this.clbImportIncludeScriptFiles.Name = "clbImportIncludeScriptFiles";
            this.clbImportIncludeScriptFiles.Size = new System.Drawing.Size(262, 110);
            this.clbImportIncludeScriptFiles.TabIndex = 20;
            this.clbImportIncludeScriptFiles.SelectedIndexChanged += new System.EventHandler(this.clbImportIncludeScriptFiles_SelectedIndexChanged);
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(276, 291);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(99, 13);
            this.label71.TabIndex = 19;
            this.label71.Text = "Script files:";
            // 
            // lblImportScriptFileName
            // 
            this.lblImportScriptFileName.Location = new System.Drawing.Point(92, 27);
            this.lblImportScriptFileName.Name = "lblImportScriptFileName";
            this.lblImportScriptFileName.Size = new System.Drawing.Size(250, 13);
            this.lblImportScriptFileName.TabIndex = 3;
            this.lblImportScriptFileName.Text = "";
            // 
            // txtRenameImportScriptFile
            // 
            this.txtRenameImportScriptFile.Location = new System.Drawing.Point(8, 46);
            this.txtRenameImportScriptFile.Name = "txtRenameImportScriptFile";
            this.txtRenameImportScriptFile.Size = new System.Drawing.Size(220, 20);
            this.txtRenameImportScriptFile.TabIndex = 4;
            // 
            // lblRenameJs
            // 
            this.lblRenameJs.AutoSize = true;
            this.lblRenameJs.Location = new System.Drawing.Point(234, 49);
            this.lblRenameJs.Name = "lblRenameJs";
            this.lblRenameJs.Size = new System.Drawing.Size(29, 13);
            this.lblRenameJs.TabIndex = 5;
            this.lblRenameJs.Text = ".js";
            // 
            // cbLabelMarquee
            // 
            this.cbLabelMarquee.AutoSize = true;
            this.cbLabelMarquee.Enabled = false;
            this.cbLabelMarquee.Location = new System.Drawing.Point(405, 237);
            this.cbLabelMarquee.Name = "cbLabelMarquee";
            this.cbLabelMarquee.Size = new System.Drawing.Size(75, 17);
            this.cbLabelMarquee.TabIndex = 9;
            this.cbLabelMarquee.Text = "Marquee";
            this.cbLabelMarquee.UseVisualStyleBackColor = true;
            // 
            // btnButtonHtmlText
            // 
            this.btnButtonHtmlText.Enabled = false;
            this.btnButtonHtmlText.Location = new System.Drawing.Point(103, 46);
            this.btnButtonHtmlText.Name = "btnButtonHtmlText";
            this.btnButtonHtmlText.Size = new System.Drawing.Size(60, 23);
            this.btnButtonHtmlText.TabIndex = 3;
            this.btnButtonHtmlText.Text = "Show";
            this.btnButtonHtmlText.UseVisualStyleBackColor = true;
            this.btnButtonHtmlText.Click += new System.EventHandler(this.btnButtonHtmlText_Click);
            // 
            // rbButtonHtmlText
            // 
            this.rbButtonHtmlText.AutoSize = true;
            this.rbButtonHtmlText.Location = new System.Drawing.Point(8, 48);
            this.rbButtonHtmlText.Name = "rbButtonHtmlText";
            this.rbButtonHtmlText.Size = new System.Drawing.Size(89, 17);
            this.rbButtonHtmlText.TabIndex = 2;
            this.rbButtonHtmlText.Text = "HTML text";
            this.rbButtonHtmlText.UseVisualStyleBackColor = true;
            this.rbButtonHtmlText.CheckedChanged += new System.EventHandler(this.rbButtonHtmlText_CheckedChanged);
            // 
            // rbButtonTextText
            // 
            this.rbButtonTextText.Checked = true;
            this.rbButtonTextText.Location = new System.Drawing.Point(8, 22);
            this.rbButtonTextText.Name = "rbButtonTextText";
            this.rbButtonTextText.Size = new System.Drawing.Size(60, 17);
            this.rbButtonTextText.TabIndex = 0;
            this.rbButtonTextText.Text = "Text:";
            this.rbButtonTextText.UseVisualStyleBackColor = true;
            this.rbButtonTextText.CheckedChanged += new System.EventHandler(this.rbButtonTextText_CheckedChanged);
            // 
            // txtButtonTextText
            // 
            this.txtButtonTextText.Location = new System.Drawing.Point(74, 20);
            this.txtButtonTextText.Name = "txtButtonTextText";
            this.txtButtonTextText.Size = new System.Drawing.Size(300, 20);
            this.txtButtonTextText.TabIndex = 1;
            // 
            // txtButtonHtmlText
            // 
            this.txtButtonHtmlText.Enabled = false;
            this.txtButtonHtmlText.Location = new System.Drawing.Point(8, 53);
            this.txtButtonHtmlText.Multiline = true;
            this.txtButtonHtmlText.Name = "txtButtonHtmlText";
            this.txtButtonHtmlText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtButtonHtmlText.Size = new System.Drawing.Size(530, 100);
            this.txtButtonHtmlText.TabIndex = 25;
            this.txtButtonHtmlText.Visible = false;
            this.txtButtonHtmlText.WordWrap = false;
            // 
            // gbButtonText
            // 
            this.gbButtonText.Controls.Add(this.rbButtonTextText);
            this.gbButtonText.Controls.Add(this.txtButtonTextText);
            this.gbButtonText.Controls.Add(this.rbButtonHtmlText);
            this.gbButtonText.Controls.Add(this.btnButtonHtmlText);
            this.gbButtonText.Controls.Add(this.btnEditButtonHtmlText);
            this.gbButtonText.Location = new System.Drawing.Point(8, 152);
            this.gbButtonText.Name = "gbButtonText";
            this.gbButtonText.Size = new System.Drawing.Size(530, 77);
            this.gbButtonText.TabIndex = 6;
            this.gbButtonText.Text = "Button text";
            // 
            // useFrameGrabberToolStripMenuItem
            // 
            this.useFrameGrabberToolStripMenuItem.CheckOnClick = true;
            this.useFrameGrabberToolStripMenuItem.Name = "useFrameGrabberToolStripMenuItem";
            this.useFrameGrabberToolStripMenuItem.Text = "Serve Grabber &Frames";
            this.useFrameGrabberToolStripMenuItem.Click += new System.EventHandler(this.useFrameGrabberToolStripMenuItem_Click);
            // 
            // migrateButtonsToolStripMenuItem
            // 
            this.migrateButtonsToolStripMenuItem.Name = "migrateButtonsToolStripMenuItem";
            this.migrateButtonsToolStripMenuItem.Text = "&Migrate Buttons...";
            this.migrateButtonsToolStripMenuItem.Click += new System.EventHandler(this.migrateButtonsToolStripMenuItem_Click);
            // 
            // pnlMigrateButtons
            // 
            this.pnlMigrateButtons.Controls.Add(this.label161);
            this.pnlMigrateButtons.Controls.Add(this.label158);
            this.pnlMigrateButtons.Controls.Add(this.cbMigrateButtonsFromDevice);
            this.pnlMigrateButtons.Controls.Add(this.label66);
            this.pnlMigrateButtons.Controls.Add(this.cbMigrateButtonsToDevice);
            this.pnlMigrateButtons.Controls.Add(this.lblMigrateButtonsActivity);
            this.pnlMigrateButtons.Controls.Add(this.clbMigrateButtonsActivities);
            this.pnlMigrateButtons.Controls.Add(this.cbSelectAllMigrateActivities);
            this.pnlMigrateButtons.Controls.Add(this.cbMigrationUpdateAllMacros);
            this.pnlMigrateButtons.Controls.Add(this.btnConfirmMigrateButtons);
            this.pnlMigrateButtons.Controls.Add(this.btnCancelMigrateButtons);
            this.pnlMigrateButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMigrateButtons.Location = new System.Drawing.Point(73, 64);
            this.pnlMigrateButtons.Name = "pnlMigrateButtons";
            this.pnlMigrateButtons.Size = new System.Drawing.Size(402, 340);
            this.pnlMigrateButtons.TabIndex = 31;
            this.pnlMigrateButtons.Visible = false;
            // 
            // btnCancelMigrateButtons
            // 
            this.btnCancelMigrateButtons.Location = new System.Drawing.Point(89, 309);
            this.btnCancelMigrateButtons.Name = "btnCancelMigrateButtons";
            this.btnCancelMigrateButtons.Size = new System.Drawing.Size(75, 23);
            this.btnCancelMigrateButtons.TabIndex = 10;
            this.btnCancelMigrateButtons.Text = "Cancel";
            this.btnCancelMigrateButtons.UseVisualStyleBackColor = true;
            this.btnCancelMigrateButtons.Click += new System.EventHandler(this.btnCancelMigrateButtons_Click);
            // 
            // label161
            // 
            this.label161.AutoSize = true;
            this.label161.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label161.Location = new System.Drawing.Point(8, 8);
            this.label161.Name = "label161";
            this.label161.Size = new System.Drawing.Size(113, 13);
            this.label161.TabIndex = 0;
            this.label161.Text = "Migrate buttons";
            // 
            // cbMigrateButtonsToDevice
            // 
            this.cbMigrateButtonsToDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMigrateButtonsToDevice.Location = new System.Drawing.Point(94, 54);
            this.cbMigrateButtonsToDevice.Name = "cbMigrateButtonsToDevice";
            this.cbMigrateButtonsToDevice.Size = new System.Drawing.Size(300, 21);
            this.cbMigrateButtonsToDevice.TabIndex = 4;
            // 
            // label158
            // 
            this.label158.Location = new System.Drawing.Point(8, 30);
            this.label158.Name = "label158";
            this.label158.Size = new System.Drawing.Size(80, 13);
            this.label158.TabIndex = 1;
            this.label158.Text = "From device:";
            // 
            // cbMigrateButtonsFromDevice
            // 
            this.cbMigrateButtonsFromDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMigrateButtonsFromDevice.Location = new System.Drawing.Point(94, 27);
            this.cbMigrateButtonsFromDevice.Name = "cbMigrateButtonsFromDevice";
            this.cbMigrateButtonsFromDevice.Size = new System.Drawing.Size(300, 21);
            this.cbMigrateButtonsFromDevice.TabIndex = 2;
            // 
            // label66
            // 
            this.label66.Location = new System.Drawing.Point(8, 57);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(80, 13);
            this.label66.TabIndex = 3;
            this.label66.Text = "To device:";
            // 
            // btnConfirmMigrateButtons
            // 
            this.btnConfirmMigrateButtons.Location = new System.Drawing.Point(8, 309);
            this.btnConfirmMigrateButtons.Name = "btnConfirmMigrateButtons";
            this.btnConfirmMigrateButtons.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmMigrateButtons.TabIndex = 9;
            this.btnConfirmMigrateButtons.Text = "Migrate";
            this.btnConfirmMigrateButtons.UseVisualStyleBackColor = true;
            this.btnConfirmMigrateButtons.Click += new System.EventHandler(this.btnConfirmMigrateButtons_Click);
            // 
            // lblMigrateButtonsActivity
            // 
            this.lblMigrateButtonsActivity.Location = new System.Drawing.Point(8, 81);
            this.lblMigrateButtonsActivity.Name = "lblMigrateButtonsActivity";
            this.lblMigrateButtonsActivity.Size = new System.Drawing.Size(380, 13);
            this.lblMigrateButtonsActivity.TabIndex = 5;
            this.lblMigrateButtonsActivity.Text = "Activity:";
            // 
            // cbMigrationUpdateAllMacros
            // 
            this.cbMigrationUpdateAllMacros.AutoSize = true;
            this.cbMigrationUpdateAllMacros.Location = new System.Drawing.Point(110, 286);
            this.cbMigrationUpdateAllMacros.Name = "cbMigrationUpdateAllMacros";
            this.cbMigrationUpdateAllMacros.Size = new System.Drawing.Size(145, 17);
            this.cbMigrationUpdateAllMacros.TabIndex = 8;
            this.cbMigrationUpdateAllMacros.Text = "Update all macros";
            this.cbMigrationUpdateAllMacros.UseVisualStyleBackColor = true;
            // 
            // migrateActivityButtonsToolStripMenuItem
            // 
            this.migrateActivityButtonsToolStripMenuItem.Name = "migrateActivityButtonsToolStripMenuItem";
            this.migrateActivityButtonsToolStripMenuItem.Text = "Migrate Activity &Buttons...";
            this.migrateActivityButtonsToolStripMenuItem.Click += new System.EventHandler(this.migrateActivityButtonsToolStripMenuItem_Click);
            // 
            // clbMigrateButtonsActivities
            // 
            this.clbMigrateButtonsActivities.CheckOnClick = true;
            this.clbMigrateButtonsActivities.Location = new System.Drawing.Point(8, 100);
            this.clbMigrateButtonsActivities.Name = "clbMigrateButtonsActivities";
            this.clbMigrateButtonsActivities.Size = new System.Drawing.Size(386, 180);
            this.clbMigrateButtonsActivities.TabIndex = 6;
            // 
            // cbSelectAllMigrateActivities
            // 
            this.cbSelectAllMigrateActivities.AutoSize = true;
            this.cbSelectAllMigrateActivities.Location = new System.Drawing.Point(8, 286);
            this.cbSelectAllMigrateActivities.Name = "cbSelectAllMigrateActivities";
            this.cbSelectAllMigrateActivities.Size = new System.Drawing.Size(96, 17);
            this.cbSelectAllMigrateActivities.TabIndex = 7;
            this.cbSelectAllMigrateActivities.Text = "Select all";
            this.cbSelectAllMigrateActivities.UseVisualStyleBackColor = true;
            this.cbSelectAllMigrateActivities.CheckedChanged += new System.EventHandler(this.cbSelectAllMigrateActivities_CheckedChanged);
            // 
            // btnBrowserSettingsPath
            // 
            this.btnBrowserSettingsPath.Location = new System.Drawing.Point(460, 8);
            this.btnBrowserSettingsPath.Name = "btnBrowserSettingsPath";
            this.btnBrowserSettingsPath.Size = new System.Drawing.Size(30, 23);
            this.btnBrowserSettingsPath.TabIndex = 2;
            this.btnBrowserSettingsPath.Text = "...";
            this.btnBrowserSettingsPath.UseVisualStyleBackColor = true;
            this.btnBrowserSettingsPath.Click += new System.EventHandler(this.btnBrowserSettingsPath_Click);
            // 
            // cbGesturePadSwipeVelocity
            // 
            this.cbGesturePadSwipeVelocity.AutoSize = true;
            this.cbGesturePadSwipeVelocity.Location = new System.Drawing.Point(8, 284);
            this.cbGesturePadSwipeVelocity.Name = "cbGesturePadSwipeVelocity";
            this.cbGesturePadSwipeVelocity.Size = new System.Drawing.Size(124, 17);
            this.cbGesturePadSwipeVelocity.TabIndex = 46;
            this.cbGesturePadSwipeVelocity.Text = "Swipe velocity";
            this.cbGesturePadSwipeVelocity.UseVisualStyleBackColor = true;
            // 
            // btnCancelSetButtonProperties
            // 
            this.btnCancelSetButtonProperties.Location = new System.Drawing.Point(89, 288);
            this.btnCancelSetButtonProperties.Name = "btnCancelSetButtonProperties";
            this.btnCancelSetButtonProperties.Size = new System.Drawing.Size(75, 23);
            this.btnCancelSetButtonProperties.TabIndex = 9;
            this.btnCancelSetButtonProperties.Text = "Cancel";
            this.btnCancelSetButtonProperties.UseVisualStyleBackColor = true;
            this.btnCancelSetButtonProperties.Click += new System.EventHandler(this.btnCancelSetButtonProperties_Click);
            // 
            // txtConfFilePath
            // 
            this.txtConfFilePath.Location = new System.Drawing.Point(114, 8);
            this.txtConfFilePath.Name = "txtConfFilePath";
            this.txtConfFilePath.Size = new System.Drawing.Size(340, 21);
            this.txtConfFilePath.TabIndex = 1;
            // 
            // btnRemoveDefaultPathFromMRU
            // 
            this.btnRemoveDefaultPathFromMRU.Location = new System.Drawing.Point(376, 37);
            this.btnRemoveDefaultPathFromMRU.Name = "btnRemoveDefaultPathFromMRU";
            this.btnRemoveDefaultPathFromMRU.Size = new System.Drawing.Size(110, 23);
            this.btnRemoveDefaultPathFromMRU.TabIndex = 5;
            this.btnRemoveDefaultPathFromMRU.Text = "Remove From List";
            this.btnRemoveDefaultPathFromMRU.UseVisualStyleBackColor = true;
            this.btnRemoveDefaultPathFromMRU.Click += new System.EventHandler(this.btnRemoveDefaultPathFromMRU_Click);
            // 
            // btnCopyConfigToPath
            // 
            this.btnCopyConfigToPath.Location = new System.Drawing.Point(220, 37);
            this.btnCopyConfigToPath.Name = "btnCopyConfigToPath";
            this.btnCopyConfigToPath.Size = new System.Drawing.Size(150, 23);
            this.btnCopyConfigToPath.TabIndex = 4;
            this.btnCopyConfigToPath.Text = "Copy Configuration There";
            this.btnCopyConfigToPath.UseVisualStyleBackColor = true;
            this.btnCopyConfigToPath.Click += new System.EventHandler(this.btnCopyConfigToPath_Click);
            // 
            // pbTransButtonInfo
            // 
            this.pbTransButtonInfo.Location = new System.Drawing.Point(207, 19);
            this.pbTransButtonInfo.Name = "pbTransButtonInfo";
            this.pbTransButtonInfo.Size = new System.Drawing.Size(16, 16);
            this.pbTransButtonInfo.TabIndex = 8;
            // 
            // rbButtonTypeTrans
            // 
            this.rbButtonTypeTrans.AutoSize = true;
            this.rbButtonTypeTrans.Location = new System.Drawing.Point(130, 19);
            this.rbButtonTypeTrans.Name = "rbButtonTypeTrans";
            this.rbButtonTypeTrans.Size = new System.Drawing.Size(75, 17);
            this.rbButtonTypeTrans.TabIndex = 7;
            this.rbButtonTypeTrans.Text = "iRTrans";
            this.rbButtonTypeTrans.UseVisualStyleBackColor = true;
            this.rbButtonTypeTrans.CheckedChanged += new System.EventHandler(this.rbButtonTypeTrans_CheckedChanged);
            // 
            // pnlTransCommand
            // 
            this.pnlTransCommand.Controls.Add(this.pnlLearnTransCommand);
            this.pnlTransCommand.Controls.Add(this.pnlImportTransCommand);
            this.pnlTransCommand.Controls.Add(this.lblTransButtonName);
            this.pnlTransCommand.Controls.Add(this.label164);
            this.pnlTransCommand.Controls.Add(this.cbButtonTransHost);
            this.pnlTransCommand.Controls.Add(this.btnManageTransHost);
            this.pnlTransCommand.Controls.Add(this.rbTransUDPInterface);
            this.pnlTransCommand.Controls.Add(this.rbTransTCPInterface);
            this.pnlTransCommand.Controls.Add(this.txtTransCommand);
            this.pnlTransCommand.Controls.Add(this.lblTransCommandTerminator);
            this.pnlTransCommand.Controls.Add(this.cbTransCommandTerminator);
            this.pnlTransCommand.Controls.Add(this.btnLearnTransCommand);
            this.pnlTransCommand.Controls.Add(this.btnImportTransCommand);
            this.pnlTransCommand.Controls.Add(this.btnEditTransCommand);
            this.pnlTransCommand.Controls.Add(this.btnTestTransCommand);
            this.pnlTransCommand.Controls.Add(this.btnClearTransCommand);
            this.pnlTransCommand.Controls.Add(this.cbTransFeedbackScript);
            this.pnlTransCommand.Controls.Add(this.btnTransFBScriptEdit);
            this.pnlTransCommand.Controls.Add(this.txtTransFeedbackScript);
            this.pnlTransCommand.Controls.Add(this.cbTransPreScript);
            this.pnlTransCommand.Controls.Add(this.btnTransPreScriptEdit);
            this.pnlTransCommand.Controls.Add(this.txtTransPreScript);
            this.pnlTransCommand.Controls.Add(this.cbTransPostScript);
            this.pnlTransCommand.Controls.Add(this.btnTransPostScriptEdit);
            this.pnlTransCommand.Controls.Add(this.txtTransPostScript);
            this.pnlTransCommand.Controls.Add(this.btnConfirmTransCommand);
            this.pnlTransCommand.Controls.Add(this.btnCancelTransCommand);
            this.pnlTransCommand.Location = new System.Drawing.Point(0, 24);
            this.pnlTransCommand.Name = "pnlTransCommand";
            this.pnlTransCommand.Size = new System.Drawing.Size(548, 554);
            this.pnlTransCommand.TabIndex = 56;
            this.pnlTransCommand.Visible = false;
            // 
            // txtTransCommand
            // 
            this.txtTransCommand.Location = new System.Drawing.Point(8, 56);
            this.txtTransCommand.Multiline = true;
            this.txtTransCommand.Name = "txtTransCommand";
            this.txtTransCommand.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTransCommand.Size = new System.Drawing.Size(530, 51);
            this.txtTransCommand.TabIndex = 6;
            // 
            // btnTransPostScriptEdit
            // 
            this.btnTransPostScriptEdit.Location = new System.Drawing.Point(478, 359);
            this.btnTransPostScriptEdit.Name = "btnTransPostScriptEdit";
            this.btnTransPostScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnTransPostScriptEdit.TabIndex = 21;
            this.btnTransPostScriptEdit.Text = "Edit...";
            this.btnTransPostScriptEdit.UseVisualStyleBackColor = true;
            this.btnTransPostScriptEdit.Click += new System.EventHandler(this.btnTransPostScriptEdit_Click);
            // 
            // btnTransPreScriptEdit
            // 
            this.btnTransPreScriptEdit.Location = new System.Drawing.Point(478, 264);
            this.btnTransPreScriptEdit.Name = "btnTransPreScriptEdit";
            this.btnTransPreScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnTransPreScriptEdit.TabIndex = 18;
            this.btnTransPreScriptEdit.Text = "Edit...";
            this.btnTransPreScriptEdit.UseVisualStyleBackColor = true;
            this.btnTransPreScriptEdit.Click += new System.EventHandler(this.btnTransPreScriptEdit_Click);
            // 
            // btnTransFBScriptEdit
            // 
            this.btnTransFBScriptEdit.Location = new System.Drawing.Point(478, 169);
            this.btnTransFBScriptEdit.Name = "btnTransFBScriptEdit";
            this.btnTransFBScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnTransFBScriptEdit.TabIndex = 15;
            this.btnTransFBScriptEdit.Text = "Edit...";
            this.btnTransFBScriptEdit.UseVisualStyleBackColor = true;
            this.btnTransFBScriptEdit.Click += new System.EventHandler(this.btnTransFBScriptEdit_Click);
            // 
            // txtTransPostScript
            // 
            this.txtTransPostScript.Location = new System.Drawing.Point(8, 388);
            this.txtTransPostScript.Multiline = true;
            this.txtTransPostScript.Name = "txtTransPostScript";
            this.txtTransPostScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTransPostScript.Size = new System.Drawing.Size(530, 60);
            this.txtTransPostScript.TabIndex = 22;
            // 
            // cbTransPostScript
            // 
            this.cbTransPostScript.AutoSize = true;
            this.cbTransPostScript.Location = new System.Drawing.Point(8, 361);
            this.cbTransPostScript.Name = "cbTransPostScript";
            this.cbTransPostScript.Size = new System.Drawing.Size(110, 17);
            this.cbTransPostScript.TabIndex = 20;
            this.cbTransPostScript.Text = "Post-Script:";
            this.cbTransPostScript.UseVisualStyleBackColor = true;
            this.cbTransPostScript.CheckedChanged += new System.EventHandler(this.cbTransPostScript_CheckedChanged);
            // 
            // txtTransPreScript
            // 
            this.txtTransPreScript.Location = new System.Drawing.Point(8, 293);
            this.txtTransPreScript.Multiline = true;
            this.txtTransPreScript.Name = "txtTransPreScript";
            this.txtTransPreScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTransPreScript.Size = new System.Drawing.Size(530, 60);
            this.txtTransPreScript.TabIndex = 19;
            // 
            // cbTransPreScript
            // 
            this.cbTransPreScript.AutoSize = true;
            this.cbTransPreScript.Location = new System.Drawing.Point(8, 266);
            this.cbTransPreScript.Name = "cbTransPreScript";
            this.cbTransPreScript.Size = new System.Drawing.Size(103, 17);
            this.cbTransPreScript.TabIndex = 17;
            this.cbTransPreScript.Text = "Pre-Script:";
            this.cbTransPreScript.UseVisualStyleBackColor = true;
            this.cbTransPreScript.CheckedChanged += new System.EventHandler(this.cbTransPreScript_CheckedChanged);
            // 
            // lblTransCommandTerminator
            // 
            this.lblTransCommandTerminator.Location = new System.Drawing.Point(8, 116);
            this.lblTransCommandTerminator.Name = "lblTransCommandTerminator";
            this.lblTransCommandTerminator.Size = new System.Drawing.Size(65, 13);
            this.lblTransCommandTerminator.TabIndex = 7;
            this.lblTransCommandTerminator.Text = "Terminator:";
            // 
            // cbTransCommandTerminator
            // 
            this.cbTransCommandTerminator.Items.AddRange(new object[] {
            "Nothing",
            "Line Feed",
            "Carriage Return",
            "Carriage Return + Line Feed"});
            this.cbTransCommandTerminator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTransCommandTerminator.Location = new System.Drawing.Point(79, 113);
            this.cbTransCommandTerminator.Name = "cbTransCommandTerminator";
            this.cbTransCommandTerminator.Size = new System.Drawing.Size(185, 21);
            this.cbTransCommandTerminator.TabIndex = 8;
            // 
            // txtTransFeedbackScript
            // 
            this.txtTransFeedbackScript.Location = new System.Drawing.Point(8, 198);
            this.txtTransFeedbackScript.Multiline = true;
            this.txtTransFeedbackScript.Name = "txtTransFeedbackScript";
            this.txtTransFeedbackScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTransFeedbackScript.Size = new System.Drawing.Size(530, 60);
            this.txtTransFeedbackScript.TabIndex = 16;
            // 
            // cbTransFeedbackScript
            // 
            this.cbTransFeedbackScript.AutoSize = true;
            this.cbTransFeedbackScript.Location = new System.Drawing.Point(8, 171);
            this.cbTransFeedbackScript.Name = "cbTransFeedbackScript";
            this.cbTransFeedbackScript.Size = new System.Drawing.Size(138, 17);
            this.cbTransFeedbackScript.TabIndex = 14;
            this.cbTransFeedbackScript.Text = "Feedback Script:";
            this.cbTransFeedbackScript.UseVisualStyleBackColor = true;
            this.cbTransFeedbackScript.CheckedChanged += new System.EventHandler(this.cbTransFeedbackScript_CheckedChanged);
            // 
            // btnManageTransHost
            // 
            this.btnManageTransHost.Location = new System.Drawing.Point(310, 27);
            this.btnManageTransHost.Name = "btnManageTransHost";
            this.btnManageTransHost.Size = new System.Drawing.Size(30, 23);
            this.btnManageTransHost.TabIndex = 3;
            this.btnManageTransHost.Text = "...";
            this.btnManageTransHost.UseVisualStyleBackColor = true;
            this.btnManageTransHost.Click += new System.EventHandler(this.btnManageTransHost_Click);
            // 
            // btnCancelTransCommand
            // 
            this.btnCancelTransCommand.Location = new System.Drawing.Point(89, 454);
            this.btnCancelTransCommand.Name = "btnCancelTransCommand";
            this.btnCancelTransCommand.Size = new System.Drawing.Size(75, 23);
            this.btnCancelTransCommand.TabIndex = 24;
            this.btnCancelTransCommand.Text = "Cancel";
            this.btnCancelTransCommand.UseVisualStyleBackColor = true;
            this.btnCancelTransCommand.Click += new System.EventHandler(this.btnCancelTransCommand_Click);
            // 
            // btnClearTransCommand
            // 
            this.btnClearTransCommand.Location = new System.Drawing.Point(341, 140);
            this.btnClearTransCommand.Name = "btnClearTransCommand";
            this.btnClearTransCommand.Size = new System.Drawing.Size(75, 23);
            this.btnClearTransCommand.TabIndex = 13;
            this.btnClearTransCommand.Text = "Clear";
            this.btnClearTransCommand.UseVisualStyleBackColor = true;
            this.btnClearTransCommand.Click += new System.EventHandler(this.btnClearTransCommand_Click);
            // 
            // btnConfirmTransCommand
            // 
            this.btnConfirmTransCommand.Location = new System.Drawing.Point(8, 454);
            this.btnConfirmTransCommand.Name = "btnConfirmTransCommand";
            this.btnConfirmTransCommand.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmTransCommand.TabIndex = 23;
            this.btnConfirmTransCommand.Text = "OK";
            this.btnConfirmTransCommand.UseVisualStyleBackColor = true;
            this.btnConfirmTransCommand.Click += new System.EventHandler(this.btnConfirmTransCommand_Click);
            // 
            // label164
            // 
            this.label164.Location = new System.Drawing.Point(8, 30);
            this.label164.Name = "label164";
            this.label164.Size = new System.Drawing.Size(40, 13);
            this.label164.TabIndex = 1;
            this.label164.Text = "Host:";
            // 
            // cbButtonTransHost
            // 
            this.cbButtonTransHost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbButtonTransHost.Location = new System.Drawing.Point(54, 27);
            this.cbButtonTransHost.Name = "cbButtonTransHost";
            this.cbButtonTransHost.Size = new System.Drawing.Size(250, 21);
            this.cbButtonTransHost.TabIndex = 2;
            // 
            // btnTestTransCommand
            // 
            this.btnTestTransCommand.Location = new System.Drawing.Point(260, 140);
            this.btnTestTransCommand.Name = "btnTestTransCommand";
            this.btnTestTransCommand.Size = new System.Drawing.Size(75, 23);
            this.btnTestTransCommand.TabIndex = 12;
            this.btnTestTransCommand.Text = "Test";
            this.btnTestTransCommand.UseVisualStyleBackColor = true;
            this.btnTestTransCommand.Click += new System.EventHandler(this.btnTestTransCommand_Click);
            // 
            // lblTransButtonName
            // 
            this.lblTransButtonName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTransButtonName.Location = new System.Drawing.Point(8, 8);
            this.lblTransButtonName.Name = "lblTransButtonName";
            this.lblTransButtonName.Size = new System.Drawing.Size(530, 13);
            this.lblTransButtonName.TabIndex = 0;
            this.lblTransButtonName.Text = "Button:";
            // 
            // btnImportTransCommand
            // 
            this.btnImportTransCommand.Location = new System.Drawing.Point(90, 140);
            this.btnImportTransCommand.Name = "btnImportTransCommand";
            this.btnImportTransCommand.Size = new System.Drawing.Size(83, 23);
            this.btnImportTransCommand.TabIndex = 10;
            this.btnImportTransCommand.Text = "Import...";
            this.btnImportTransCommand.UseVisualStyleBackColor = true;
            this.btnImportTransCommand.Click += new System.EventHandler(this.btnImportTransCommand_Click);
            // 
            // btnEditTransCommand
            // 
            this.btnEditTransCommand.Location = new System.Drawing.Point(179, 140);
            this.btnEditTransCommand.Name = "btnEditTransCommand";
            this.btnEditTransCommand.Size = new System.Drawing.Size(75, 23);
            this.btnEditTransCommand.TabIndex = 11;
            this.btnEditTransCommand.Text = "Edit...";
            this.btnEditTransCommand.UseVisualStyleBackColor = true;
            this.btnEditTransCommand.Click += new System.EventHandler(this.btnEditTransCommand_Click);
            // 
            // btnLearnTransCommand
            // 
            this.btnLearnTransCommand.Location = new System.Drawing.Point(8, 140);
            this.btnLearnTransCommand.Name = "btnLearnTransCommand";
            this.btnLearnTransCommand.Size = new System.Drawing.Size(76, 23);
            this.btnLearnTransCommand.TabIndex = 9;
            this.btnLearnTransCommand.Text = "Learn...";
            this.btnLearnTransCommand.UseVisualStyleBackColor = true;
            this.btnLearnTransCommand.Click += new System.EventHandler(this.btnLearnTransCommand_Click);
            // 
            // rbTransUDPInterface
            // 
            this.rbTransUDPInterface.AutoSize = true;
            this.rbTransUDPInterface.Checked = true;
            this.rbTransUDPInterface.Location = new System.Drawing.Point(346, 29);
            this.rbTransUDPInterface.Name = "rbTransUDPInterface";
            this.rbTransUDPInterface.Size = new System.Drawing.Size(47, 17);
            this.rbTransUDPInterface.TabIndex = 4;
            this.rbTransUDPInterface.Text = "UDP";
            this.rbTransUDPInterface.UseVisualStyleBackColor = true;
            // 
            // rbTransTCPInterface
            // 
            this.rbTransTCPInterface.AutoSize = true;
            this.rbTransTCPInterface.Location = new System.Drawing.Point(399, 29);
            this.rbTransTCPInterface.Name = "rbTransTCPInterface";
            this.rbTransTCPInterface.Size = new System.Drawing.Size(47, 17);
            this.rbTransTCPInterface.TabIndex = 5;
            this.rbTransTCPInterface.Text = "TCP";
            this.rbTransTCPInterface.UseVisualStyleBackColor = true;
            // 
            // pnlImportTransCommand
            // 
            this.pnlImportTransCommand.Controls.Add(this.label169);
            this.pnlImportTransCommand.Controls.Add(this.rbTransImportButton);
            this.pnlImportTransCommand.Controls.Add(this.rbTransImportCCF);
            this.pnlImportTransCommand.Controls.Add(this.tvTransImportButtonList);
            this.pnlImportTransCommand.Controls.Add(this.tbTransCCFImport);
            this.pnlImportTransCommand.Controls.Add(this.lblTransDefaultImportLED);
            this.pnlImportTransCommand.Controls.Add(this.cbTransImportLED);
            this.pnlImportTransCommand.Controls.Add(this.cbTransDefaultImportLED);
            this.pnlImportTransCommand.Controls.Add(this.lblTransDefaultImportACKPort);
            this.pnlImportTransCommand.Controls.Add(this.nudTransImportACKPort);
            this.pnlImportTransCommand.Controls.Add(this.cbTransDefaultImportACKPort);
            this.pnlImportTransCommand.Controls.Add(this.btnPerformTransImport);
            this.pnlImportTransCommand.Controls.Add(this.btnCancelTransImport);
            this.pnlImportTransCommand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlImportTransCommand.Location = new System.Drawing.Point(8, 56);
            this.pnlImportTransCommand.Name = "pnlImportTransCommand";
            this.pnlImportTransCommand.Size = new System.Drawing.Size(530, 340);
            this.pnlImportTransCommand.TabIndex = 26;
            this.pnlImportTransCommand.Visible = false;
            // 
            // rbTransImportCCF
            // 
            this.rbTransImportCCF.AutoSize = true;
            this.rbTransImportCCF.Location = new System.Drawing.Point(270, 27);
            this.rbTransImportCCF.Name = "rbTransImportCCF";
            this.rbTransImportCCF.Size = new System.Drawing.Size(138, 17);
            this.rbTransImportCCF.TabIndex = 2;
            this.rbTransImportCCF.Text = "From a CCF code:";
            this.rbTransImportCCF.UseVisualStyleBackColor = true;
            this.rbTransImportCCF.CheckedChanged += new System.EventHandler(this.rbTransImportCCF_CheckedChanged);
            // 
            // rbTransImportButton
            // 
            this.rbTransImportButton.AutoSize = true;
            this.rbTransImportButton.Checked = true;
            this.rbTransImportButton.Location = new System.Drawing.Point(8, 27);
            this.rbTransImportButton.Name = "rbTransImportButton";
            this.rbTransImportButton.Size = new System.Drawing.Size(124, 17);
            this.rbTransImportButton.TabIndex = 1;
            this.rbTransImportButton.Text = "From a button:";
            this.rbTransImportButton.UseVisualStyleBackColor = true;
            this.rbTransImportButton.CheckedChanged += new System.EventHandler(this.rbTransImportButton_CheckedChanged);
            // 
            // tbTransCCFImport
            // 
            this.tbTransCCFImport.Location = new System.Drawing.Point(270, 50);
            this.tbTransCCFImport.Multiline = true;
            this.tbTransCCFImport.Name = "tbTransCCFImport";
            this.tbTransCCFImport.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbTransCCFImport.Size = new System.Drawing.Size(250, 200);
            this.tbTransCCFImport.TabIndex = 4;
            // 
            // tvTransImportButtonList
            // 
            this.tvTransImportButtonList.Location = new System.Drawing.Point(8, 50);
            this.tvTransImportButtonList.Name = "tvTransImportButtonList";
            this.tvTransImportButtonList.Size = new System.Drawing.Size(255, 200);
            this.tvTransImportButtonList.TabIndex = 3;
            // 
            // btnCancelTransImport
            // 
            this.btnCancelTransImport.Location = new System.Drawing.Point(89, 309);
            this.btnCancelTransImport.Name = "btnCancelTransImport";
            this.btnCancelTransImport.Size = new System.Drawing.Size(75, 23);
            this.btnCancelTransImport.TabIndex = 12;
            this.btnCancelTransImport.Text = "Cancel";
            this.btnCancelTransImport.UseVisualStyleBackColor = true;
            this.btnCancelTransImport.Click += new System.EventHandler(this.btnCancelTransImport_Click);
            // 
            // btnPerformTransImport
            // 
            this.btnPerformTransImport.Location = new System.Drawing.Point(8, 309);
            this.btnPerformTransImport.Name = "btnPerformTransImport";
            this.btnPerformTransImport.Size = new System.Drawing.Size(75, 23);
            this.btnPerformTransImport.TabIndex = 11;
            this.btnPerformTransImport.Text = "Import";
            this.btnPerformTransImport.UseVisualStyleBackColor = true;
            this.btnPerformTransImport.Click += new System.EventHandler(this.btnPerformTransImport_Click);
            // 
            // pnlLearnTransCommand
            // 
            this.pnlLearnTransCommand.Controls.Add(this.tvTranLearnRemoteCommands);
            this.pnlLearnTransCommand.Controls.Add(this.pnlTransLearnHideOptions);
            this.pnlLearnTransCommand.Controls.Add(this.pnlTransLearnACKPort);
            this.pnlLearnTransCommand.Controls.Add(this.label162);
            this.pnlLearnTransCommand.Controls.Add(this.cbTransCommandType);
            this.pnlLearnTransCommand.Controls.Add(this.lblTransLearning);
            this.pnlLearnTransCommand.Controls.Add(this.tbTransLearnedCommand);
            this.pnlLearnTransCommand.Controls.Add(this.btnPerformTransLearn);
            this.pnlLearnTransCommand.Controls.Add(this.btnSaveTransLearnedCommand);
            this.pnlLearnTransCommand.Controls.Add(this.btnCancelTransLearn);
            this.pnlLearnTransCommand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLearnTransCommand.Location = new System.Drawing.Point(8, 56);
            this.pnlLearnTransCommand.Name = "pnlLearnTransCommand";
            this.pnlLearnTransCommand.Size = new System.Drawing.Size(530, 357);
            this.pnlLearnTransCommand.TabIndex = 25;
            this.pnlLearnTransCommand.Visible = false;
            // 
            // tbTransLearnedCommand
            // 
            this.tbTransLearnedCommand.Location = new System.Drawing.Point(8, 35);
            this.tbTransLearnedCommand.Multiline = true;
            this.tbTransLearnedCommand.Name = "tbTransLearnedCommand";
            this.tbTransLearnedCommand.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbTransLearnedCommand.Size = new System.Drawing.Size(250, 150);
            this.tbTransLearnedCommand.TabIndex = 3;
            // 
            // nudTransLearnPause
            // 
            this.nudTransLearnPause.Location = new System.Drawing.Point(78, 81);
            this.nudTransLearnPause.Maximum = 10000;
            this.nudTransLearnPause.Name = "nudTransLearnPause";
            this.nudTransLearnPause.Size = new System.Drawing.Size(70, 20);
            this.nudTransLearnPause.TabIndex = 10;
            this.nudTransLearnPause.Value = 20;
            // 
            // lblTransLearnPauseMS
            // 
            this.lblTransLearnPauseMS.AutoSize = true;
            this.lblTransLearnPauseMS.Location = new System.Drawing.Point(154, 84);
            this.lblTransLearnPauseMS.Name = "lblTransLearnPauseMS";
            this.lblTransLearnPauseMS.Size = new System.Drawing.Size(22, 13);
            this.lblTransLearnPauseMS.TabIndex = 11;
            this.lblTransLearnPauseMS.Text = "ms";
            // 
            // nudTransLearnRepeat
            // 
            this.nudTransLearnRepeat.Location = new System.Drawing.Point(78, 55);
            this.nudTransLearnRepeat.Maximum = 100;
            this.nudTransLearnRepeat.Name = "nudTransLearnRepeat";
            this.nudTransLearnRepeat.Size = new System.Drawing.Size(70, 20);
            this.nudTransLearnRepeat.TabIndex = 7;
            this.nudTransLearnRepeat.Value = 1;
            // 
            // nudTransLearnMask
            // 
            this.nudTransLearnMask.Location = new System.Drawing.Point(78, 29);
            this.nudTransLearnMask.Maximum = 65535;
            this.nudTransLearnMask.Name = "nudTransLearnMask";
            this.nudTransLearnMask.Size = new System.Drawing.Size(70, 20);
            this.nudTransLearnMask.TabIndex = 4;
            this.nudTransLearnMask.Value = 1;
            // 
            // btnSaveTransLearnedCommand
            // 
            this.btnSaveTransLearnedCommand.Location = new System.Drawing.Point(89, 326);
            this.btnSaveTransLearnedCommand.Name = "btnSaveTransLearnedCommand";
            this.btnSaveTransLearnedCommand.Size = new System.Drawing.Size(75, 23);
            this.btnSaveTransLearnedCommand.TabIndex = 8;
            this.btnSaveTransLearnedCommand.Text = "Save";
            this.btnSaveTransLearnedCommand.UseVisualStyleBackColor = true;
            this.btnSaveTransLearnedCommand.Click += new System.EventHandler(this.btnSaveTransLearnedCommand_Click);
            // 
            // btnPerformTransLearn
            // 
            this.btnPerformTransLearn.Location = new System.Drawing.Point(8, 326);
            this.btnPerformTransLearn.Name = "btnPerformTransLearn";
            this.btnPerformTransLearn.Size = new System.Drawing.Size(75, 23);
            this.btnPerformTransLearn.TabIndex = 7;
            this.btnPerformTransLearn.Text = "Learn";
            this.btnPerformTransLearn.UseVisualStyleBackColor = true;
            this.btnPerformTransLearn.Click += new System.EventHandler(this.btnPerformTransLearn_Click);
            // 
            // btnCancelTransLearn
            // 
            this.btnCancelTransLearn.Location = new System.Drawing.Point(170, 326);
            this.btnCancelTransLearn.Name = "btnCancelTransLearn";
            this.btnCancelTransLearn.Size = new System.Drawing.Size(75, 23);
            this.btnCancelTransLearn.TabIndex = 9;
            this.btnCancelTransLearn.Text = "Cancel";
            this.btnCancelTransLearn.UseVisualStyleBackColor = true;
            this.btnCancelTransLearn.Click += new System.EventHandler(this.btnCancelTransLearn_Click);
            // 
            // lblTransLearning
            // 
            this.lblTransLearning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTransLearning.Location = new System.Drawing.Point(225, 11);
            this.lblTransLearning.Name = "lblTransLearning";
            this.lblTransLearning.Size = new System.Drawing.Size(250, 13);
            this.lblTransLearning.TabIndex = 2;
            this.lblTransLearning.Text = "";
            // 
            // rbSrvDevTypeTrans
            // 
            this.rbSrvDevTypeTrans.AutoSize = true;
            this.rbSrvDevTypeTrans.Location = new System.Drawing.Point(251, 27);
            this.rbSrvDevTypeTrans.Name = "rbSrvDevTypeTrans";
            this.rbSrvDevTypeTrans.Size = new System.Drawing.Size(75, 17);
            this.rbSrvDevTypeTrans.TabIndex = 4;
            this.rbSrvDevTypeTrans.Text = "iRTrans";
            this.rbSrvDevTypeTrans.UseVisualStyleBackColor = true;
            this.rbSrvDevTypeTrans.CheckedChanged += new System.EventHandler(this.rbSrvDevTypeTrans_CheckedChanged);
            // 
            // cbUndockDeisgner
            // 
            this.cbUndockDeisgner.AutoSize = true;
            this.cbUndockDeisgner.Location = new System.Drawing.Point(8, 8);
            this.cbUndockDeisgner.Name = "cbUndockDeisgner";
            this.cbUndockDeisgner.Size = new System.Drawing.Size(320, 17);
            this.cbUndockDeisgner.TabIndex = 0;
            this.cbUndockDeisgner.Text = "Show the layout designer in its own window";
            this.cbUndockDeisgner.UseVisualStyleBackColor = true;
            this.cbUndockDeisgner.Click += new System.EventHandler(this.cbUndockDeisgner_Click);
            // 
            // cbTransLearnLED
            // 
            this.cbTransLearnLED.Items.AddRange(new object[] {
            "Internal",
            "External",
            "All",
            "External 1",
            "External 2",
            "External 3",
            "External 4",
            "External 5",
            "External 6",
            "External 7",
            "External 8"});
            this.cbTransLearnLED.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTransLearnLED.Location = new System.Drawing.Point(78, 2);
            this.cbTransLearnLED.Name = "cbTransLearnLED";
            this.cbTransLearnLED.Size = new System.Drawing.Size(100, 21);
            this.cbTransLearnLED.TabIndex = 1;
            // 
            // nudTransLearnedFrequency
            // 
            this.nudTransLearnedFrequency.Location = new System.Drawing.Point(78, 107);
            this.nudTransLearnedFrequency.Maximum = 1000;
            this.nudTransLearnedFrequency.Name = "nudTransLearnedFrequency";
            this.nudTransLearnedFrequency.Size = new System.Drawing.Size(70, 20);
            this.nudTransLearnedFrequency.TabIndex = 14;
            this.nudTransLearnedFrequency.Value = 15;
            // 
            // cbTransLearnSendmaskDefault
            // 
            this.cbTransLearnSendmaskDefault.AutoSize = true;
            this.cbTransLearnSendmaskDefault.Location = new System.Drawing.Point(154, 31);
            this.cbTransLearnSendmaskDefault.Name = "cbTransLearnSendmaskDefault";
            this.cbTransLearnSendmaskDefault.Size = new System.Drawing.Size(75, 17);
            this.cbTransLearnSendmaskDefault.TabIndex = 5;
            this.cbTransLearnSendmaskDefault.Text = "Default";
            this.cbTransLearnSendmaskDefault.UseVisualStyleBackColor = true;
            this.cbTransLearnSendmaskDefault.CheckedChanged += new System.EventHandler(this.cbTransLearnSendmaskDefault_CheckedChanged);
            // 
            // cbTransLearnLedDefault
            // 
            this.cbTransLearnLedDefault.AutoSize = true;
            this.cbTransLearnLedDefault.Location = new System.Drawing.Point(184, 4);
            this.cbTransLearnLedDefault.Name = "cbTransLearnLedDefault";
            this.cbTransLearnLedDefault.Size = new System.Drawing.Size(75, 17);
            this.cbTransLearnLedDefault.TabIndex = 2;
            this.cbTransLearnLedDefault.Text = "Default";
            this.cbTransLearnLedDefault.UseVisualStyleBackColor = true;
            this.cbTransLearnLedDefault.CheckedChanged += new System.EventHandler(this.cbTransLearnLedDefault_CheckedChanged);
            // 
            // cbTransLearnFreqDefault
            // 
            this.cbTransLearnFreqDefault.AutoSize = true;
            this.cbTransLearnFreqDefault.Location = new System.Drawing.Point(154, 109);
            this.cbTransLearnFreqDefault.Name = "cbTransLearnFreqDefault";
            this.cbTransLearnFreqDefault.Size = new System.Drawing.Size(75, 17);
            this.cbTransLearnFreqDefault.TabIndex = 15;
            this.cbTransLearnFreqDefault.Text = "Default";
            this.cbTransLearnFreqDefault.UseVisualStyleBackColor = true;
            this.cbTransLearnFreqDefault.CheckedChanged += new System.EventHandler(this.cbTransLearnFreqDefault_CheckedChanged);
            // 
            // cbTransLearnPauseDefault
            // 
            this.cbTransLearnPauseDefault.AutoSize = true;
            this.cbTransLearnPauseDefault.Location = new System.Drawing.Point(182, 83);
            this.cbTransLearnPauseDefault.Name = "cbTransLearnPauseDefault";
            this.cbTransLearnPauseDefault.Size = new System.Drawing.Size(75, 17);
            this.cbTransLearnPauseDefault.TabIndex = 12;
            this.cbTransLearnPauseDefault.Text = "Default";
            this.cbTransLearnPauseDefault.UseVisualStyleBackColor = true;
            this.cbTransLearnPauseDefault.CheckedChanged += new System.EventHandler(this.cbTransLearnPauseDefault_CheckedChanged);
            // 
            // cbTransLearnRepeatDefault
            // 
            this.cbTransLearnRepeatDefault.AutoSize = true;
            this.cbTransLearnRepeatDefault.Location = new System.Drawing.Point(154, 57);
            this.cbTransLearnRepeatDefault.Name = "cbTransLearnRepeatDefault";
            this.cbTransLearnRepeatDefault.Size = new System.Drawing.Size(75, 17);
            this.cbTransLearnRepeatDefault.TabIndex = 8;
            this.cbTransLearnRepeatDefault.Text = "Default";
            this.cbTransLearnRepeatDefault.UseVisualStyleBackColor = true;
            this.cbTransLearnRepeatDefault.CheckedChanged += new System.EventHandler(this.cbTransLearnRepeatDefault_CheckedChanged);
            // 
            // lblTransLearnFreqDefault
            // 
            this.lblTransLearnFreqDefault.Location = new System.Drawing.Point(2, 110);
            this.lblTransLearnFreqDefault.Name = "lblTransLearnFreqDefault";
            this.lblTransLearnFreqDefault.Size = new System.Drawing.Size(70, 13);
            this.lblTransLearnFreqDefault.TabIndex = 13;
            this.lblTransLearnFreqDefault.Text = "Frequency:";
            // 
            // lblTransLearnPauseDefault
            // 
            this.lblTransLearnPauseDefault.Location = new System.Drawing.Point(2, 84);
            this.lblTransLearnPauseDefault.Name = "lblTransLearnPauseDefault";
            this.lblTransLearnPauseDefault.Size = new System.Drawing.Size(70, 13);
            this.lblTransLearnPauseDefault.TabIndex = 9;
            this.lblTransLearnPauseDefault.Text = "Pause:";
            // 
            // lblTransLearnRepeatDefault
            // 
            this.lblTransLearnRepeatDefault.Location = new System.Drawing.Point(2, 58);
            this.lblTransLearnRepeatDefault.Name = "lblTransLearnRepeatDefault";
            this.lblTransLearnRepeatDefault.Size = new System.Drawing.Size(70, 13);
            this.lblTransLearnRepeatDefault.TabIndex = 6;
            this.lblTransLearnRepeatDefault.Text = "Repeat:";
            // 
            // lblTransLearnSendmaskDefault
            // 
            this.lblTransLearnSendmaskDefault.Location = new System.Drawing.Point(2, 32);
            this.lblTransLearnSendmaskDefault.Name = "lblTransLearnSendmaskDefault";
            this.lblTransLearnSendmaskDefault.Size = new System.Drawing.Size(70, 13);
            this.lblTransLearnSendmaskDefault.TabIndex = 3;
            this.lblTransLearnSendmaskDefault.Text = "Send mask:";
            // 
            // lblTransLearnLedDefault
            // 
            this.lblTransLearnLedDefault.Location = new System.Drawing.Point(2, 5);
            this.lblTransLearnLedDefault.Name = "lblTransLearnLedDefault";
            this.lblTransLearnLedDefault.Size = new System.Drawing.Size(70, 13);
            this.lblTransLearnLedDefault.TabIndex = 0;
            this.lblTransLearnLedDefault.Text = "LED:";
            // 
            // cbTransDefaultImportACKPort
            // 
            this.cbTransDefaultImportACKPort.AutoSize = true;
            this.cbTransDefaultImportACKPort.Location = new System.Drawing.Point(150, 285);
            this.cbTransDefaultImportACKPort.Name = "cbTransDefaultImportACKPort";
            this.cbTransDefaultImportACKPort.Size = new System.Drawing.Size(75, 17);
            this.cbTransDefaultImportACKPort.TabIndex = 10;
            this.cbTransDefaultImportACKPort.Text = "Default";
            this.cbTransDefaultImportACKPort.UseVisualStyleBackColor = true;
            this.cbTransDefaultImportACKPort.CheckedChanged += new System.EventHandler(this.cbTransDefaultImportACKPort_CheckedChanged);
            // 
            // cbTransDefaultImportLED
            // 
            this.cbTransDefaultImportLED.AutoSize = true;
            this.cbTransDefaultImportLED.Location = new System.Drawing.Point(180, 258);
            this.cbTransDefaultImportLED.Name = "cbTransDefaultImportLED";
            this.cbTransDefaultImportLED.Size = new System.Drawing.Size(75, 17);
            this.cbTransDefaultImportLED.TabIndex = 7;
            this.cbTransDefaultImportLED.Text = "Default";
            this.cbTransDefaultImportLED.UseVisualStyleBackColor = true;
            this.cbTransDefaultImportLED.CheckedChanged += new System.EventHandler(this.cbTransDefaultImportLED_CheckedChanged);
            // 
            // lblTransDefaultImportACKPort
            // 
            this.lblTransDefaultImportACKPort.Location = new System.Drawing.Point(8, 286);
            this.lblTransDefaultImportACKPort.Name = "lblTransDefaultImportACKPort";
            this.lblTransDefaultImportACKPort.Size = new System.Drawing.Size(60, 13);
            this.lblTransDefaultImportACKPort.TabIndex = 8;
            this.lblTransDefaultImportACKPort.Text = "ACK port:";
            // 
            // lblTransDefaultImportLED
            // 
            this.lblTransDefaultImportLED.Location = new System.Drawing.Point(8, 259);
            this.lblTransDefaultImportLED.Name = "lblTransDefaultImportLED";
            this.lblTransDefaultImportLED.Size = new System.Drawing.Size(60, 13);
            this.lblTransDefaultImportLED.TabIndex = 5;
            this.lblTransDefaultImportLED.Text = "LED:";
            // 
            // label169
            // 
            this.label169.AutoSize = true;
            this.label169.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label169.Location = new System.Drawing.Point(8, 8);
            this.label169.Name = "label169";
            this.label169.Size = new System.Drawing.Size(183, 13);
            this.label169.TabIndex = 0;
            this.label169.Text = "Import an iRTrans command";
            // 
            // nudTransImportACKPort
            // 
            this.nudTransImportACKPort.Location = new System.Drawing.Point(74, 283);
            this.nudTransImportACKPort.Maximum = 65535;
            this.nudTransImportACKPort.Name = "nudTransImportACKPort";
            this.nudTransImportACKPort.Size = new System.Drawing.Size(70, 20);
            this.nudTransImportACKPort.TabIndex = 9;
            this.nudTransImportACKPort.Value = 21000;
            // 
            // cbTransImportLED
            // 
            this.cbTransImportLED.Items.AddRange(new object[] {
            "Internal",
            "External",
            "All",
            "External 1",
            "External 2",
            "External 3",
            "External 4",
            "External 5",
            "External 6",
            "External 7",
            "External 8"});
            this.cbTransImportLED.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTransImportLED.Location = new System.Drawing.Point(74, 256);
            this.cbTransImportLED.Name = "cbTransImportLED";
            this.cbTransImportLED.Size = new System.Drawing.Size(100, 21);
            this.cbTransImportLED.TabIndex = 6;
            // 
            // cbTransLearnACKPortDefault
            // 
            this.cbTransLearnACKPortDefault.AutoSize = true;
            this.cbTransLearnACKPortDefault.Location = new System.Drawing.Point(144, 4);
            this.cbTransLearnACKPortDefault.Name = "cbTransLearnACKPortDefault";
            this.cbTransLearnACKPortDefault.Size = new System.Drawing.Size(75, 17);
            this.cbTransLearnACKPortDefault.TabIndex = 2;
            this.cbTransLearnACKPortDefault.Text = "Default";
            this.cbTransLearnACKPortDefault.UseVisualStyleBackColor = true;
            this.cbTransLearnACKPortDefault.CheckedChanged += new System.EventHandler(this.cbTransLearnACKPortDefault_CheckedChanged);
            // 
            // lblTransLearnACKPortDefault
            // 
            this.lblTransLearnACKPortDefault.Location = new System.Drawing.Point(2, 5);
            this.lblTransLearnACKPortDefault.Name = "lblTransLearnACKPortDefault";
            this.lblTransLearnACKPortDefault.Size = new System.Drawing.Size(60, 13);
            this.lblTransLearnACKPortDefault.TabIndex = 0;
            this.lblTransLearnACKPortDefault.Text = "ACK port:";
            // 
            // nudTransLearnACKPort
            // 
            this.nudTransLearnACKPort.Location = new System.Drawing.Point(68, 2);
            this.nudTransLearnACKPort.Maximum = 65535;
            this.nudTransLearnACKPort.Name = "nudTransLearnACKPort";
            this.nudTransLearnACKPort.Size = new System.Drawing.Size(70, 20);
            this.nudTransLearnACKPort.TabIndex = 1;
            this.nudTransLearnACKPort.Value = 21000;
            // 
            // pnlTransLearnACKPort
            // 
            this.pnlTransLearnACKPort.Controls.Add(this.lblTransLearnACKPortDefault);
            this.pnlTransLearnACKPort.Controls.Add(this.nudTransLearnACKPort);
            this.pnlTransLearnACKPort.Controls.Add(this.cbTransLearnACKPortDefault);
            this.pnlTransLearnACKPort.Location = new System.Drawing.Point(275, 191);
            this.pnlTransLearnACKPort.Name = "pnlTransLearnACKPort";
            this.pnlTransLearnACKPort.Size = new System.Drawing.Size(221, 24);
            this.pnlTransLearnACKPort.TabIndex = 6;
            this.pnlTransLearnACKPort.Visible = false;
            // 
            // label162
            // 
            this.label162.Location = new System.Drawing.Point(8, 11);
            this.label162.Name = "label162";
            this.label162.Size = new System.Drawing.Size(85, 13);
            this.label162.TabIndex = 0;
            this.label162.Text = "Command type:";
            // 
            // cbTransCommandType
            // 
            this.cbTransCommandType.Items.AddRange(new object[] {
            "snd",
            "sndr",
            "sndccf",
            "sndccfr",
            "sndhex",
            "Asnd",
            "Asndr",
            "[other]"});
            this.cbTransCommandType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTransCommandType.Location = new System.Drawing.Point(99, 8);
            this.cbTransCommandType.Name = "cbTransCommandType";
            this.cbTransCommandType.Size = new System.Drawing.Size(120, 21);
            this.cbTransCommandType.TabIndex = 1;
            this.cbTransCommandType.SelectedIndexChanged += new System.EventHandler(this.cbTransCommandType_SelectedIndexChanged);
            // 
            // pnlTransLearnHideOptions
            // 
            this.pnlTransLearnHideOptions.Controls.Add(this.lblTransLearnLedDefault);
            this.pnlTransLearnHideOptions.Controls.Add(this.cbTransLearnLED);
            this.pnlTransLearnHideOptions.Controls.Add(this.cbTransLearnLedDefault);
            this.pnlTransLearnHideOptions.Controls.Add(this.lblTransLearnSendmaskDefault);
            this.pnlTransLearnHideOptions.Controls.Add(this.nudTransLearnMask);
            this.pnlTransLearnHideOptions.Controls.Add(this.cbTransLearnSendmaskDefault);
            this.pnlTransLearnHideOptions.Controls.Add(this.lblTransLearnRepeatDefault);
            this.pnlTransLearnHideOptions.Controls.Add(this.nudTransLearnRepeat);
            this.pnlTransLearnHideOptions.Controls.Add(this.cbTransLearnRepeatDefault);
            this.pnlTransLearnHideOptions.Controls.Add(this.lblTransLearnPauseDefault);
            this.pnlTransLearnHideOptions.Controls.Add(this.nudTransLearnPause);
            this.pnlTransLearnHideOptions.Controls.Add(this.lblTransLearnPauseMS);
            this.pnlTransLearnHideOptions.Controls.Add(this.cbTransLearnPauseDefault);
            this.pnlTransLearnHideOptions.Controls.Add(this.lblTransLearnFreqDefault);
            this.pnlTransLearnHideOptions.Controls.Add(this.nudTransLearnedFrequency);
            this.pnlTransLearnHideOptions.Controls.Add(this.cbTransLearnFreqDefault);
            this.pnlTransLearnHideOptions.Location = new System.Drawing.Point(8, 191);
            this.pnlTransLearnHideOptions.Name = "pnlTransLearnHideOptions";
            this.pnlTransLearnHideOptions.Size = new System.Drawing.Size(261, 129);
            this.pnlTransLearnHideOptions.TabIndex = 5;
            this.pnlTransLearnHideOptions.Visible = false;
            // 
            // tvTranLearnRemoteCommands
            // 
            this.tvTranLearnRemoteCommands.Location = new System.Drawing.Point(264, 35);
            this.tvTranLearnRemoteCommands.Name = "tvTranLearnRemoteCommands";
            this.tvTranLearnRemoteCommands.Size = new System.Drawing.Size(254, 150);
            this.tvTranLearnRemoteCommands.TabIndex = 4;
            this.tvTranLearnRemoteCommands.Visible = false;
            // 
            // cbProtectWebRemote
            // 
            this.cbProtectWebRemote.AutoSize = true;
            this.cbProtectWebRemote.Location = new System.Drawing.Point(8, 188);
            this.cbProtectWebRemote.Name = "cbProtectWebRemote";
            this.cbProtectWebRemote.Size = new System.Drawing.Size(292, 17);
            this.cbProtectWebRemote.TabIndex = 14;
            this.cbProtectWebRemote.Text = "Protect the web remote with a password";
            this.cbProtectWebRemote.UseVisualStyleBackColor = true;
            this.cbProtectWebRemote.CheckedChanged += new System.EventHandler(this.cbProtectWebRemote_CheckedChanged);
            // 
            // pnlWebRemotePassword
            // 
            this.pnlWebRemotePassword.Controls.Add(this.label165);
            this.pnlWebRemotePassword.Controls.Add(this.label166);
            this.pnlWebRemotePassword.Controls.Add(this.txtWebRemotePassword);
            this.pnlWebRemotePassword.Controls.Add(this.cbShowWebRemotePassword);
            this.pnlWebRemotePassword.Controls.Add(this.btnConfirmWebRemotePassword);
            this.pnlWebRemotePassword.Controls.Add(this.btnCancelWebRemotePassword);
            this.pnlWebRemotePassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWebRemotePassword.Location = new System.Drawing.Point(93, 64);
            this.pnlWebRemotePassword.Name = "pnlWebRemotePassword";
            this.pnlWebRemotePassword.Size = new System.Drawing.Size(362, 84);
            this.pnlWebRemotePassword.TabIndex = 34;
            this.pnlWebRemotePassword.Visible = false;
            // 
            // txtWebRemotePassword
            // 
            this.txtWebRemotePassword.Location = new System.Drawing.Point(74, 27);
            this.txtWebRemotePassword.Name = "txtWebRemotePassword";
            this.txtWebRemotePassword.PasswordChar = '*';
            this.txtWebRemotePassword.Size = new System.Drawing.Size(220, 20);
            this.txtWebRemotePassword.TabIndex = 2;
            // 
            // label165
            // 
            this.label165.AutoSize = true;
            this.label165.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label165.Location = new System.Drawing.Point(8, 8);
            this.label165.Name = "label165";
            this.label165.Size = new System.Drawing.Size(141, 13);
            this.label165.TabIndex = 0;
            this.label165.Text = "Web remote password";
            // 
            // label166
            // 
            this.label166.Location = new System.Drawing.Point(8, 30);
            this.label166.Name = "label166";
            this.label166.Size = new System.Drawing.Size(60, 13);
            this.label166.TabIndex = 1;
            this.label166.Text = "Password:";
            // 
            // btnCancelWebRemotePassword
            // 
            this.btnCancelWebRemotePassword.Location = new System.Drawing.Point(89, 53);
            this.btnCancelWebRemotePassword.Name = "btnCancelWebRemotePassword";
            this.btnCancelWebRemotePassword.Size = new System.Drawing.Size(75, 23);
            this.btnCancelWebRemotePassword.TabIndex = 5;
            this.btnCancelWebRemotePassword.Text = "Cancel";
            this.btnCancelWebRemotePassword.UseVisualStyleBackColor = true;
            this.btnCancelWebRemotePassword.Click += new System.EventHandler(this.btnCancelWebRemotePassword_Click);
            // 
            // btnConfirmWebRemotePassword
            // 
            this.btnConfirmWebRemotePassword.Location = new System.Drawing.Point(8, 53);
            this.btnConfirmWebRemotePassword.Name = "btnConfirmWebRemotePassword";
            this.btnConfirmWebRemotePassword.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmWebRemotePassword.TabIndex = 4;
            this.btnConfirmWebRemotePassword.Text = "OK";
            this.btnConfirmWebRemotePassword.UseVisualStyleBackColor = true;
            this.btnConfirmWebRemotePassword.Click += new System.EventHandler(this.btnConfirmWebRemotePassword_Click);
            // 
            // cbShowWebRemotePassword
            // 
            this.cbShowWebRemotePassword.AutoSize = true;
            this.cbShowWebRemotePassword.Location = new System.Drawing.Point(300, 29);
            this.cbShowWebRemotePassword.Name = "cbShowWebRemotePassword";
            this.cbShowWebRemotePassword.Size = new System.Drawing.Size(54, 17);
            this.cbShowWebRemotePassword.TabIndex = 3;
            this.cbShowWebRemotePassword.Text = "Show";
            this.cbShowWebRemotePassword.UseVisualStyleBackColor = true;
            this.cbShowWebRemotePassword.CheckedChanged += new System.EventHandler(this.cbShowWebRemotePassword_CheckedChanged);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Text = "Reset &Window Position";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // txtServerDeviceBypassFeedback
            // 
            this.txtServerDeviceBypassFeedback.Enabled = false;
            this.txtServerDeviceBypassFeedback.Location = new System.Drawing.Point(124, 226);
            this.txtServerDeviceBypassFeedback.Name = "txtServerDeviceBypassFeedback";
            this.txtServerDeviceBypassFeedback.Size = new System.Drawing.Size(200, 20);
            this.txtServerDeviceBypassFeedback.TabIndex = 28;
            // 
            // cbServerDeviceBypass
            // 
            this.cbServerDeviceBypass.Location = new System.Drawing.Point(8, 228);
            this.cbServerDeviceBypass.Name = "cbServerDeviceBypass";
            this.cbServerDeviceBypass.Size = new System.Drawing.Size(110, 17);
            this.cbServerDeviceBypass.TabIndex = 27;
            this.cbServerDeviceBypass.Text = "Bypass feedback:";
            this.cbServerDeviceBypass.UseVisualStyleBackColor = true;
            this.cbServerDeviceBypass.CheckedChanged += new System.EventHandler(this.cbServerDeviceBypass_CheckedChanged);
            // 
            // cbServerDeviceProxy
            // 
            this.cbServerDeviceProxy.AutoSize = true;
            this.cbServerDeviceProxy.Location = new System.Drawing.Point(8, 252);
            this.cbServerDeviceProxy.Name = "cbServerDeviceProxy";
            this.cbServerDeviceProxy.Size = new System.Drawing.Size(201, 17);
            this.cbServerDeviceProxy.TabIndex = 29;
            this.cbServerDeviceProxy.Text = "Proxy through this server";
            this.cbServerDeviceProxy.UseVisualStyleBackColor = true;
            this.cbServerDeviceProxy.CheckedChanged += new System.EventHandler(this.cbServerDeviceProxy_CheckedChanged);
            // 
            // pnlCloneButton
            // 
            this.pnlCloneButton.Controls.Add(this.label170);
            this.pnlCloneButton.Controls.Add(this.btnCancelCloneButton);
            this.pnlCloneButton.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCloneButton.Location = new System.Drawing.Point(116, 64);
            this.pnlCloneButton.Name = "pnlCloneButton";
            this.pnlCloneButton.Size = new System.Drawing.Size(316, 58);
            this.pnlCloneButton.TabIndex = 37;
            this.pnlCloneButton.Visible = false;
            // 
            // btnCancelCloneButton
            // 
            this.btnCancelCloneButton.Location = new System.Drawing.Point(8, 27);
            this.btnCancelCloneButton.Name = "btnCancelCloneButton";
            this.btnCancelCloneButton.Size = new System.Drawing.Size(75, 23);
            this.btnCancelCloneButton.TabIndex = 1;
            this.btnCancelCloneButton.Text = "Cancel";
            this.btnCancelCloneButton.UseVisualStyleBackColor = true;
            this.btnCancelCloneButton.Click += new System.EventHandler(this.btnCancelCloneButton_Click);
            // 
            // label170
            // 
            this.label170.Location = new System.Drawing.Point(8, 8);
            this.label170.Name = "label170";
            this.label170.Size = new System.Drawing.Size(300, 13);
            this.label170.TabIndex = 0;
            this.label170.Text = "Click the place in the layout where the copy goes.";
            // 
            // rbButtonTypeScript
            // 
            this.rbButtonTypeScript.AutoSize = true;
            this.rbButtonTypeScript.Location = new System.Drawing.Point(0, 57);
            this.rbButtonTypeScript.Name = "rbButtonTypeScript";
            this.rbButtonTypeScript.Size = new System.Drawing.Size(68, 17);
            this.rbButtonTypeScript.TabIndex = 6;
            this.rbButtonTypeScript.Text = "Script";
            this.rbButtonTypeScript.UseVisualStyleBackColor = true;
            this.rbButtonTypeScript.CheckedChanged += new System.EventHandler(this.rbButtonTypeScript_CheckedChanged);
            // 
            // pnlScriptButton
            // 
            this.pnlScriptButton.Controls.Add(this.lblScriptButtonName);
            this.pnlScriptButton.Controls.Add(this.lblScriptType);
            this.pnlScriptButton.Controls.Add(this.btnScriptButtonScriptEdit);
            this.pnlScriptButton.Controls.Add(this.txtScriptButtonScript);
            this.pnlScriptButton.Controls.Add(this.btnConfirmScriptButtonScript);
            this.pnlScriptButton.Controls.Add(this.btnCancelScriptButtonScript);
            this.pnlScriptButton.Location = new System.Drawing.Point(0, 24);
            this.pnlScriptButton.Name = "pnlScriptButton";
            this.pnlScriptButton.Size = new System.Drawing.Size(548, 554);
            this.pnlScriptButton.TabIndex = 59;
            this.pnlScriptButton.Visible = false;
            // 
            // btnScriptButtonScriptEdit
            // 
            this.btnScriptButtonScriptEdit.Location = new System.Drawing.Point(478, 27);
            this.btnScriptButtonScriptEdit.Name = "btnScriptButtonScriptEdit";
            this.btnScriptButtonScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnScriptButtonScriptEdit.TabIndex = 2;
            this.btnScriptButtonScriptEdit.Text = "Edit...";
            this.btnScriptButtonScriptEdit.UseVisualStyleBackColor = true;
            this.btnScriptButtonScriptEdit.Click += new System.EventHandler(this.btnScriptButtonScriptEdit_Click);
            // 
            // txtScriptButtonScript
            // 
            this.txtScriptButtonScript.AcceptsTab = true;
            this.txtScriptButtonScript.Location = new System.Drawing.Point(8, 56);
            this.txtScriptButtonScript.Multiline = true;
            this.txtScriptButtonScript.Name = "txtScriptButtonScript";
            this.txtScriptButtonScript.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtScriptButtonScript.Size = new System.Drawing.Size(530, 430);
            this.txtScriptButtonScript.TabIndex = 3;
            this.txtScriptButtonScript.WordWrap = false;
            // 
            // lblScriptType
            // 
            this.lblScriptType.AutoSize = true;
            this.lblScriptType.Location = new System.Drawing.Point(8, 30);
            this.lblScriptType.Name = "lblScriptType";
            this.lblScriptType.Size = new System.Drawing.Size(57, 13);
            this.lblScriptType.TabIndex = 1;
            this.lblScriptType.Text = "Script:";
            // 
            // lblScriptButtonName
            // 
            this.lblScriptButtonName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScriptButtonName.Location = new System.Drawing.Point(8, 8);
            this.lblScriptButtonName.Name = "lblScriptButtonName";
            this.lblScriptButtonName.Size = new System.Drawing.Size(530, 13);
            this.lblScriptButtonName.TabIndex = 0;
            this.lblScriptButtonName.Text = "Button:";
            // 
            // btnCancelScriptButtonScript
            // 
            this.btnCancelScriptButtonScript.Location = new System.Drawing.Point(89, 492);
            this.btnCancelScriptButtonScript.Name = "btnCancelScriptButtonScript";
            this.btnCancelScriptButtonScript.Size = new System.Drawing.Size(75, 23);
            this.btnCancelScriptButtonScript.TabIndex = 5;
            this.btnCancelScriptButtonScript.Text = "Cancel";
            this.btnCancelScriptButtonScript.UseVisualStyleBackColor = true;
            this.btnCancelScriptButtonScript.Click += new System.EventHandler(this.btnCancelScriptButtonScript_Click);
            // 
            // btnConfirmScriptButtonScript
            // 
            this.btnConfirmScriptButtonScript.Location = new System.Drawing.Point(8, 492);
            this.btnConfirmScriptButtonScript.Name = "btnConfirmScriptButtonScript";
            this.btnConfirmScriptButtonScript.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmScriptButtonScript.TabIndex = 4;
            this.btnConfirmScriptButtonScript.Text = "OK";
            this.btnConfirmScriptButtonScript.UseVisualStyleBackColor = true;
            this.btnConfirmScriptButtonScript.Click += new System.EventHandler(this.btnConfirmScriptButtonScript_Click);
            // 
            // btnTestSrvDevSettings
            // 
            this.btnTestSrvDevSettings.Location = new System.Drawing.Point(170, 353);
            this.btnTestSrvDevSettings.Name = "btnTestSrvDevSettings";
            this.btnTestSrvDevSettings.Size = new System.Drawing.Size(75, 23);
            this.btnTestSrvDevSettings.TabIndex = 39;
            this.btnTestSrvDevSettings.Text = "Test";
            this.btnTestSrvDevSettings.UseVisualStyleBackColor = true;
            this.btnTestSrvDevSettings.Visible = false;
            // 
            // btnConfirmReplaceDevice
            // 
            this.btnConfirmReplaceDevice.Location = new System.Drawing.Point(8, 313);
            this.btnConfirmReplaceDevice.Name = "btnConfirmReplaceDevice";
            this.btnConfirmReplaceDevice.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmReplaceDevice.TabIndex = 4;
            this.btnConfirmReplaceDevice.Text = "OK";
            this.btnConfirmReplaceDevice.UseVisualStyleBackColor = true;
            this.btnConfirmReplaceDevice.Click += new System.EventHandler(this.btnConfirmReplaceDevice_Click);
            // 
            // rbButtonTypeGroup
            // 
            this.rbButtonTypeGroup.AutoSize = true;
            this.rbButtonTypeGroup.Location = new System.Drawing.Point(70, 57);
            this.rbButtonTypeGroup.Name = "rbButtonTypeGroup";
            this.rbButtonTypeGroup.Size = new System.Drawing.Size(61, 17);
            this.rbButtonTypeGroup.TabIndex = 7;
            this.rbButtonTypeGroup.Text = "Group";
            this.rbButtonTypeGroup.UseVisualStyleBackColor = true;
            this.rbButtonTypeGroup.CheckedChanged += new System.EventHandler(this.rbButtonTypeGroup_CheckedChanged);
            // 
            // pnlPropagateButton
            // 
            this.pnlPropagateButton.Controls.Add(this.label56);
            this.pnlPropagateButton.Controls.Add(this.btnCancelPropagate);
            this.pnlPropagateButton.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPropagateButton.Location = new System.Drawing.Point(116, 64);
            this.pnlPropagateButton.Name = "pnlPropagateButton";
            this.pnlPropagateButton.Size = new System.Drawing.Size(316, 71);
            this.pnlPropagateButton.TabIndex = 38;
            this.pnlPropagateButton.Visible = false;
            // 
            // btnCancelPropagate
            // 
            this.btnCancelPropagate.Location = new System.Drawing.Point(8, 40);
            this.btnCancelPropagate.Name = "btnCancelPropagate";
            this.btnCancelPropagate.Size = new System.Drawing.Size(75, 23);
            this.btnCancelPropagate.TabIndex = 1;
            this.btnCancelPropagate.Text = "Done";
            this.btnCancelPropagate.UseVisualStyleBackColor = true;
            this.btnCancelPropagate.Click += new System.EventHandler(this.btnCancelPropagate_Click);
            // 
            // label56
            // 
            this.label56.Location = new System.Drawing.Point(8, 8);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(300, 26);
            this.label56.TabIndex = 0;
            this.label56.Text = "Click the buttons in the layout that take over this button's settings.";
            // 
            // btnLayoutHelp
            // 
            this.btnLayoutHelp.Location = new System.Drawing.Point(268, 6);
            this.btnLayoutHelp.Name = "btnLayoutHelp";
            this.btnLayoutHelp.Size = new System.Drawing.Size(24, 23);
            this.btnLayoutHelp.TabIndex = 7;
            this.btnLayoutHelp.Text = "?";
            this.btnLayoutHelp.UseVisualStyleBackColor = true;
            this.btnLayoutHelp.Visible = false;
            this.btnLayoutHelp.Click += new System.EventHandler(this.btnLayoutHelp_Click);
            // 
            // cbToggleGroupEdit
            // 
            this.cbToggleGroupEdit.AutoSize = true;
            this.cbToggleGroupEdit.Location = new System.Drawing.Point(8, 77);
            this.cbToggleGroupEdit.Name = "cbToggleGroupEdit";
            this.cbToggleGroupEdit.Size = new System.Drawing.Size(229, 17);
            this.cbToggleGroupEdit.TabIndex = 3;
            this.cbToggleGroupEdit.Text = "Edit group buttons separately";
            this.cbToggleGroupEdit.UseVisualStyleBackColor = true;
            // 
            // btnTemplateManager
            // 
            this.btnTemplateManager.Location = new System.Drawing.Point(8, 95);
            this.btnTemplateManager.Name = "btnTemplateManager";
            this.btnTemplateManager.Size = new System.Drawing.Size(160, 23);
            this.btnTemplateManager.TabIndex = 3;
            this.btnTemplateManager.Text = "Template Manager...";
            this.btnTemplateManager.UseVisualStyleBackColor = true;
            this.btnTemplateManager.Click += new System.EventHandler(this.btnTemplateManager_Click);
            // 
            // pnlTemplateManager
            // 
            this.pnlTemplateManager.Controls.Add(this.lblTemplateThumbName);
            this.pnlTemplateManager.Controls.Add(this.pbTemplateThumb);
            this.pnlTemplateManager.Controls.Add(this.btnCloseTemplateThumb);
            this.pnlTemplateManager.Controls.Add(this.lblTemplatesTitle);
            this.pnlTemplateManager.Controls.Add(this.tabsTemplates);
            this.pnlTemplateManager.Controls.Add(this.btnDeleteTemplate);
            this.pnlTemplateManager.Controls.Add(this.btnCloseTemplateManager);
            this.pnlTemplateManager.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTemplateManager.Location = new System.Drawing.Point(141, 64);
            this.pnlTemplateManager.Name = "pnlTemplateManager";
            this.pnlTemplateManager.Size = new System.Drawing.Size(266, 296);
            this.pnlTemplateManager.TabIndex = 40;
            this.pnlTemplateManager.Visible = false;
            // 
            // btnCloseTemplateManager
            // 
            this.btnCloseTemplateManager.Location = new System.Drawing.Point(89, 265);
            this.btnCloseTemplateManager.Name = "btnCloseTemplateManager";
            this.btnCloseTemplateManager.Size = new System.Drawing.Size(75, 23);
            this.btnCloseTemplateManager.TabIndex = 5;
            this.btnCloseTemplateManager.Text = "Close";
            this.btnCloseTemplateManager.UseVisualStyleBackColor = true;
            this.btnCloseTemplateManager.Click += new System.EventHandler(this.btnCloseTemplateManager_Click);
            // 
            // lblTemplatesTitle
            // 
            this.lblTemplatesTitle.AutoSize = true;
            this.lblTemplatesTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTemplatesTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTemplatesTitle.Name = "lblTemplatesTitle";
            this.lblTemplatesTitle.Size = new System.Drawing.Size(113, 13);
            this.lblTemplatesTitle.TabIndex = 0;
            this.lblTemplatesTitle.Text = "Group templates";
            // 
            // btnDeleteTemplate
            // 
            this.btnDeleteTemplate.Location = new System.Drawing.Point(8, 265);
            this.btnDeleteTemplate.Name = "btnDeleteTemplate";
            this.btnDeleteTemplate.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteTemplate.TabIndex = 4;
            this.btnDeleteTemplate.Text = "Delete";
            this.btnDeleteTemplate.UseVisualStyleBackColor = true;
            this.btnDeleteTemplate.Click += new System.EventHandler(this.btnDeleteTemplate_Click);
            // 
            // pbTemplateThumb
            // 
            this.pbTemplateThumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTemplateThumb.Location = new System.Drawing.Point(8, 27);
            this.pbTemplateThumb.Name = "pbTemplateThumb";
            this.pbTemplateThumb.Size = new System.Drawing.Size(240, 232);
            this.pbTemplateThumb.TabIndex = 3;
            this.pbTemplateThumb.Visible = false;
            // 
            // tabsTemplates
            // 
            this.tabsTemplates.Controls.Add(this.tabPageGroupTemplates);
            this.tabsTemplates.Location = new System.Drawing.Point(8, 27);
            this.tabsTemplates.Name = "tabsTemplates";
            this.tabsTemplates.Size = new System.Drawing.Size(234, 232);
            this.tabsTemplates.TabIndex = 2;
            // 
            // tabPageGroupTemplates
            // 
            this.tabPageGroupTemplates.Controls.Add(this.lstGroupTemplates);
            this.tabPageGroupTemplates.Location = new System.Drawing.Point(4, 22);
            this.tabPageGroupTemplates.Name = "tabPageGroupTemplates";
            this.tabPageGroupTemplates.Size = new System.Drawing.Size(226, 206);
            this.tabPageGroupTemplates.TabIndex = 0;
            this.tabPageGroupTemplates.Text = "Group Templates";
            this.tabPageGroupTemplates.UseVisualStyleBackColor = true;
            // 
            // lstGroupTemplates
            // 
            this.lstGroupTemplates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTemplateName});
            this.lstGroupTemplates.FullRowSelect = true;
            this.lstGroupTemplates.Location = new System.Drawing.Point(3, 3);
            this.lstGroupTemplates.MultiSelect = false;
            this.lstGroupTemplates.Name = "lstGroupTemplates";
            this.lstGroupTemplates.Size = new System.Drawing.Size(220, 200);
            this.lstGroupTemplates.TabIndex = 0;
            this.lstGroupTemplates.View = System.Windows.Forms.View.Details;
            this.lstGroupTemplates.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstGroupTemplates_MouseDoubleClick);
            // 
            // colTemplateName
            // 
            this.colTemplateName.Text = "Template";
            this.colTemplateName.Width = 200;
            // 
            // btnCloseTemplateThumb
            // 
            this.btnCloseTemplateThumb.Location = new System.Drawing.Point(8, 265);
            this.btnCloseTemplateThumb.Name = "btnCloseTemplateThumb";
            this.btnCloseTemplateThumb.Size = new System.Drawing.Size(90, 23);
            this.btnCloseTemplateThumb.TabIndex = 6;
            this.btnCloseTemplateThumb.Text = "Close Preview";
            this.btnCloseTemplateThumb.UseVisualStyleBackColor = true;
            this.btnCloseTemplateThumb.Visible = false;
            this.btnCloseTemplateThumb.Click += new System.EventHandler(this.btnCloseTemplateThumb_Click);
            // 
            // lblTemplateThumbName
            // 
            this.lblTemplateThumbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTemplateThumbName.Location = new System.Drawing.Point(8, 8);
            this.lblTemplateThumbName.Name = "lblTemplateThumbName";
            this.lblTemplateThumbName.Size = new System.Drawing.Size(250, 13);
            this.lblTemplateThumbName.TabIndex = 1;
            this.lblTemplateThumbName.Text = "";
            this.lblTemplateThumbName.Visible = false;
            // 
            // pnlTemplateName
            // 
            this.pnlTemplateName.Controls.Add(this.label168);
            this.pnlTemplateName.Controls.Add(this.label181);
            this.pnlTemplateName.Controls.Add(this.cbTemplateName);
            this.pnlTemplateName.Controls.Add(this.btnConfirmTemplateName);
            this.pnlTemplateName.Controls.Add(this.btnConfirmNameTemplate);
            this.pnlTemplateName.Controls.Add(this.btnCancelTemplateName);
            this.pnlTemplateName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTemplateName.Location = new System.Drawing.Point(108, 64);
            this.pnlTemplateName.Name = "pnlTemplateName";
            this.pnlTemplateName.Size = new System.Drawing.Size(332, 85);
            this.pnlTemplateName.TabIndex = 39;
            this.pnlTemplateName.Visible = false;
            // 
            // cbTemplateName
            // 
            this.cbTemplateName.Location = new System.Drawing.Point(104, 27);
            this.cbTemplateName.Name = "cbTemplateName";
            this.cbTemplateName.Size = new System.Drawing.Size(220, 21);
            this.cbTemplateName.TabIndex = 2;
            // 
            // label168
            // 
            this.label168.AutoSize = true;
            this.label168.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label168.Location = new System.Drawing.Point(8, 8);
            this.label168.Name = "label168";
            this.label168.Size = new System.Drawing.Size(141, 13);
            this.label168.TabIndex = 0;
            this.label168.Text = "Save group template";
            // 
            // btnConfirmNameTemplate
            // 
            this.btnConfirmNameTemplate.Location = new System.Drawing.Point(8, 54);
            this.btnConfirmNameTemplate.Name = "btnConfirmNameTemplate";
            this.btnConfirmNameTemplate.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmNameTemplate.TabIndex = 4;
            this.btnConfirmNameTemplate.Text = "OK";
            this.btnConfirmNameTemplate.UseVisualStyleBackColor = true;
            this.btnConfirmNameTemplate.Visible = false;
            this.btnConfirmNameTemplate.Click += new System.EventHandler(this.btnConfirmNameTemplate_Click);
            // 
            // label181
            // 
            this.label181.Location = new System.Drawing.Point(8, 30);
            this.label181.Name = "label181";
            this.label181.Size = new System.Drawing.Size(90, 13);
            this.label181.TabIndex = 1;
            this.label181.Text = "Template name:";
            // 
            // btnConfirmTemplateName
            // 
            this.btnConfirmTemplateName.Location = new System.Drawing.Point(8, 54);
            this.btnConfirmTemplateName.Name = "btnConfirmTemplateName";
            this.btnConfirmTemplateName.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmTemplateName.TabIndex = 3;
            this.btnConfirmTemplateName.Text = "OK";
            this.btnConfirmTemplateName.UseVisualStyleBackColor = true;
            this.btnConfirmTemplateName.Click += new System.EventHandler(this.btnConfirmTemplateName_Click);
            // 
            // btnCancelTemplateName
            // 
            this.btnCancelTemplateName.Location = new System.Drawing.Point(89, 54);
            this.btnCancelTemplateName.Name = "btnCancelTemplateName";
            this.btnCancelTemplateName.Size = new System.Drawing.Size(75, 23);
            this.btnCancelTemplateName.TabIndex = 5;
            this.btnCancelTemplateName.Text = "Cancel";
            this.btnCancelTemplateName.UseVisualStyleBackColor = true;
            this.btnCancelTemplateName.Click += new System.EventHandler(this.btnCancelTemplateName_Click);
            // 
            // txtGCImportDynamicModule
            // 
            this.txtGCImportDynamicModule.Enabled = false;
            this.txtGCImportDynamicModule.Location = new System.Drawing.Point(228, 186);
            this.txtGCImportDynamicModule.Name = "txtGCImportDynamicModule";
            this.txtGCImportDynamicModule.Size = new System.Drawing.Size(150, 20);
            this.txtGCImportDynamicModule.TabIndex = 8;
            // 
            // cbGCImportDynamicModule
            // 
            this.cbGCImportDynamicModule.AutoSize = true;
            this.cbGCImportDynamicModule.Location = new System.Drawing.Point(140, 188);
            this.cbGCImportDynamicModule.Name = "cbGCImportDynamicModule";
            this.cbGCImportDynamicModule.Size = new System.Drawing.Size(82, 17);
            this.cbGCImportDynamicModule.TabIndex = 7;
            this.cbGCImportDynamicModule.Text = "Dynamic:";
            this.cbGCImportDynamicModule.UseVisualStyleBackColor = true;
            this.cbGCImportDynamicModule.CheckedChanged += new System.EventHandler(this.cbGCImportDynamicModule_CheckedChanged);
            // 
            // txtGCImportDynamicConnector
            // 
            this.txtGCImportDynamicConnector.Enabled = false;
            this.txtGCImportDynamicConnector.Location = new System.Drawing.Point(228, 212);
            this.txtGCImportDynamicConnector.Name = "txtGCImportDynamicConnector";
            this.txtGCImportDynamicConnector.Size = new System.Drawing.Size(150, 20);
            this.txtGCImportDynamicConnector.TabIndex = 12;
            // 
            // cbGCImportDynamicConnector
            // 
            this.cbGCImportDynamicConnector.AutoSize = true;
            this.cbGCImportDynamicConnector.Location = new System.Drawing.Point(140, 214);
            this.cbGCImportDynamicConnector.Name = "cbGCImportDynamicConnector";
            this.cbGCImportDynamicConnector.Size = new System.Drawing.Size(82, 17);
            this.cbGCImportDynamicConnector.TabIndex = 11;
            this.cbGCImportDynamicConnector.Text = "Dynamic:";
            this.cbGCImportDynamicConnector.UseVisualStyleBackColor = true;
            this.cbGCImportDynamicConnector.CheckedChanged += new System.EventHandler(this.cbGCImportDynamicConnector_CheckedChanged);
            // 
            // txtGCLearnDynamicConnector
            // 
            this.txtGCLearnDynamicConnector.Enabled = false;
            this.txtGCLearnDynamicConnector.Location = new System.Drawing.Point(228, 184);
            this.txtGCLearnDynamicConnector.Name = "txtGCLearnDynamicConnector";
            this.txtGCLearnDynamicConnector.Size = new System.Drawing.Size(150, 20);
            this.txtGCLearnDynamicConnector.TabIndex = 20;
            // 
            // cbGCLearnDynamicConnector
            // 
            this.cbGCLearnDynamicConnector.AutoSize = true;
            this.cbGCLearnDynamicConnector.Location = new System.Drawing.Point(140, 186);
            this.cbGCLearnDynamicConnector.Name = "cbGCLearnDynamicConnector";
            this.cbGCLearnDynamicConnector.Size = new System.Drawing.Size(82, 17);
            this.cbGCLearnDynamicConnector.TabIndex = 19;
            this.cbGCLearnDynamicConnector.Text = "Dynamic:";
            this.cbGCLearnDynamicConnector.UseVisualStyleBackColor = true;
            this.cbGCLearnDynamicConnector.CheckedChanged += new System.EventHandler(this.cbGCLearnDynamicConnector_CheckedChanged);
            // 
            // txtGCLearnDynamicModule
            // 
            this.txtGCLearnDynamicModule.Enabled = false;
            this.txtGCLearnDynamicModule.Location = new System.Drawing.Point(228, 158);
            this.txtGCLearnDynamicModule.Name = "txtGCLearnDynamicModule";
            this.txtGCLearnDynamicModule.Size = new System.Drawing.Size(150, 20);
            this.txtGCLearnDynamicModule.TabIndex = 16;
            // 
            // cbGCLearnDynamicModule
            // 
            this.cbGCLearnDynamicModule.AutoSize = true;
            this.cbGCLearnDynamicModule.Location = new System.Drawing.Point(140, 160);
            this.cbGCLearnDynamicModule.Name = "cbGCLearnDynamicModule";
            this.cbGCLearnDynamicModule.Size = new System.Drawing.Size(82, 17);
            this.cbGCLearnDynamicModule.TabIndex = 15;
            this.cbGCLearnDynamicModule.Text = "Dynamic:";
            this.cbGCLearnDynamicModule.UseVisualStyleBackColor = true;
            this.cbGCLearnDynamicModule.CheckedChanged += new System.EventHandler(this.cbGCLearnDynamicModule_CheckedChanged);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(200, 6);
            // 
            // decryptToolStripMenuItem
            // 
            this.decryptToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbDataToDecrypt});
            this.decryptToolStripMenuItem.Name = "decryptToolStripMenuItem";
            this.decryptToolStripMenuItem.Text = "&Decrypt";
            // 
            // tbDataToDecrypt
            // 
            this.tbDataToDecrypt.Name = "tbDataToDecrypt";
            this.tbDataToDecrypt.Size = new System.Drawing.Size(150, 23);
            this.tbDataToDecrypt.ToolTipText = "Paste the text to decrypt and press Enter.";
            this.tbDataToDecrypt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDataToDecrypt_KeyDown);
            this.applyEnterWhenMenuCloses(this.decryptToolStripMenuItem, this.tbDataToDecrypt_KeyDown);
            // 
            // cbWebViewInteractive
            // 
            this.cbWebViewInteractive.AutoSize = true;
            this.cbWebViewInteractive.Enabled = false;
            this.cbWebViewInteractive.Location = new System.Drawing.Point(317, 392);
            this.cbWebViewInteractive.Name = "cbWebViewInteractive";
            this.cbWebViewInteractive.Size = new System.Drawing.Size(103, 17);
            this.cbWebViewInteractive.TabIndex = 20;
            this.cbWebViewInteractive.Text = "Interactive";
            this.cbWebViewInteractive.UseVisualStyleBackColor = true;
            // 
            // nodejsScriptToolStripMenuItem
            // 
            this.nodejsScriptToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtNodeScriptFile});
            this.nodejsScriptToolStripMenuItem.Name = "nodejsScriptToolStripMenuItem";
            this.nodejsScriptToolStripMenuItem.Text = "Node.js Script";
            this.nodejsScriptToolStripMenuItem.Visible = false;
            // 
            // txtNodeScriptFile
            // 
            this.txtNodeScriptFile.Name = "txtNodeScriptFile";
            this.txtNodeScriptFile.Size = new System.Drawing.Size(150, 23);
            this.txtNodeScriptFile.ToolTipText = "Node.js script file; press Enter to start it, an empty name stops it.";
            this.txtNodeScriptFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNodeScriptFile_KeyDown);
            this.applyEnterWhenMenuCloses(this.nodejsScriptToolStripMenuItem, this.txtNodeScriptFile_KeyDown);
            // 
            // cbUSBUIRTBroadcast
            // 
            this.cbUSBUIRTBroadcast.AutoSize = true;
            this.cbUSBUIRTBroadcast.Location = new System.Drawing.Point(8, 165);
            this.cbUSBUIRTBroadcast.Name = "cbUSBUIRTBroadcast";
            this.cbUSBUIRTBroadcast.Size = new System.Drawing.Size(257, 17);
            this.cbUSBUIRTBroadcast.TabIndex = 13;
            this.cbUSBUIRTBroadcast.Text = "Broadcast received USB-UIRT codes";
            this.cbUSBUIRTBroadcast.UseVisualStyleBackColor = true;
            // 
            // cbServerDeviceProxyInternal
            // 
            this.cbServerDeviceProxyInternal.AutoSize = true;
            this.cbServerDeviceProxyInternal.Location = new System.Drawing.Point(215, 252);
            this.cbServerDeviceProxyInternal.Name = "cbServerDeviceProxyInternal";
            this.cbServerDeviceProxyInternal.Size = new System.Drawing.Size(117, 17);
            this.cbServerDeviceProxyInternal.TabIndex = 30;
            this.cbServerDeviceProxyInternal.Text = "Internal only";
            this.cbServerDeviceProxyInternal.UseVisualStyleBackColor = true;
            this.cbServerDeviceProxyInternal.CheckedChanged += new System.EventHandler(this.cbServerDeviceProxyInternal_CheckedChanged);
            // 
            // pnlMacroPauseCount
            // 
            this.pnlMacroPauseCount.Controls.Add(this.label172);
            this.pnlMacroPauseCount.Controls.Add(this.nudMacroPauseCount);
            this.pnlMacroPauseCount.Controls.Add(this.cbMacroPauseBlocking);
            this.pnlMacroPauseCount.Controls.Add(this.btnConfirmMacroPauseCount);
            this.pnlMacroPauseCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMacroPauseCount.Location = new System.Drawing.Point(364, 325);
            this.pnlMacroPauseCount.Name = "pnlMacroPauseCount";
            this.pnlMacroPauseCount.Size = new System.Drawing.Size(148, 84);
            this.pnlMacroPauseCount.TabIndex = 24;
            this.pnlMacroPauseCount.Visible = false;
            // 
            // nudMacroPauseCount
            // 
            this.nudMacroPauseCount.Location = new System.Drawing.Point(87, 6);
            this.nudMacroPauseCount.Maximum = 100;
            this.nudMacroPauseCount.Minimum = 1;
            this.nudMacroPauseCount.Name = "nudMacroPauseCount";
            this.nudMacroPauseCount.Size = new System.Drawing.Size(55, 20);
            this.nudMacroPauseCount.TabIndex = 1;
            this.nudMacroPauseCount.Value = 1;
            this.nudMacroPauseCount.ValueChanged += new System.EventHandler(this.nudMacroPauseCount_ValueChanged);
            // 
            // btnConfirmMacroPauseCount
            // 
            this.btnConfirmMacroPauseCount.Location = new System.Drawing.Point(6, 55);
            this.btnConfirmMacroPauseCount.Name = "btnConfirmMacroPauseCount";
            this.btnConfirmMacroPauseCount.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmMacroPauseCount.TabIndex = 3;
            this.btnConfirmMacroPauseCount.Text = "OK";
            this.btnConfirmMacroPauseCount.UseVisualStyleBackColor = true;
            this.btnConfirmMacroPauseCount.Click += new System.EventHandler(this.btnConfirmMacroPauseCount_Click);
            // 
            // label172
            // 
            this.label172.Location = new System.Drawing.Point(6, 9);
            this.label172.Name = "label172";
            this.label172.Size = new System.Drawing.Size(75, 13);
            this.label172.TabIndex = 0;
            this.label172.Text = "Pause length:";
            // 
            // cbScaleLayout
            // 
            this.cbScaleLayout.AutoSize = true;
            this.cbScaleLayout.Location = new System.Drawing.Point(8, 54);
            this.cbScaleLayout.Name = "cbScaleLayout";
            this.cbScaleLayout.Size = new System.Drawing.Size(243, 17);
            this.cbScaleLayout.TabIndex = 2;
            this.cbScaleLayout.Text = "Scale layouts to fit the screen";
            this.cbScaleLayout.UseVisualStyleBackColor = true;
            // 
            // btnRefreshButtonImages
            // 
            this.btnRefreshButtonImages.Location = new System.Drawing.Point(78, 6);
            this.btnRefreshButtonImages.Name = "btnRefreshButtonImages";
            this.btnRefreshButtonImages.Size = new System.Drawing.Size(55, 23);
            this.btnRefreshButtonImages.TabIndex = 4;
            this.btnRefreshButtonImages.Text = "Refresh";
            this.btnRefreshButtonImages.UseVisualStyleBackColor = true;
            this.btnRefreshButtonImages.Visible = false;
            this.btnRefreshButtonImages.Click += new System.EventHandler(this.btnRefreshButtonImages_Click);
            // 
            // rbButtonTypeText
            // 
            this.rbButtonTypeText.AutoSize = true;
            this.rbButtonTypeText.Location = new System.Drawing.Point(252, 38);
            this.rbButtonTypeText.Name = "rbButtonTypeText";
            this.rbButtonTypeText.Size = new System.Drawing.Size(96, 17);
            this.rbButtonTypeText.TabIndex = 5;
            this.rbButtonTypeText.Text = "Text Field";
            this.rbButtonTypeText.UseVisualStyleBackColor = true;
            this.rbButtonTypeText.CheckedChanged += new System.EventHandler(this.rbButtonTypeText_CheckedChanged);
            // 
            // rbHttpRequestMethodPut
            // 
            this.rbHttpRequestMethodPut.AutoSize = true;
            this.rbHttpRequestMethodPut.Location = new System.Drawing.Point(177, 58);
            this.rbHttpRequestMethodPut.Name = "rbHttpRequestMethodPut";
            this.rbHttpRequestMethodPut.Size = new System.Drawing.Size(47, 17);
            this.rbHttpRequestMethodPut.TabIndex = 9;
            this.rbHttpRequestMethodPut.Text = "PUT";
            this.rbHttpRequestMethodPut.UseVisualStyleBackColor = true;
            this.rbHttpRequestMethodPut.CheckedChanged += new System.EventHandler(this.rbHttpRequestMethodPut_CheckedChanged);
            // 
            // reloadConfigurationToolStripMenuItem
            // 
            this.reloadConfigurationToolStripMenuItem.Name = "reloadConfigurationToolStripMenuItem";
            this.reloadConfigurationToolStripMenuItem.Text = "&Reload Configuration";
            this.reloadConfigurationToolStripMenuItem.Click += new System.EventHandler(this.reloadConfigurationToolStripMenuItem_Click);
            // 
            // cbMacroPauseBlocking
            // 
            this.cbMacroPauseBlocking.AutoSize = true;
            this.cbMacroPauseBlocking.Location = new System.Drawing.Point(6, 32);
            this.cbMacroPauseBlocking.Name = "cbMacroPauseBlocking";
            this.cbMacroPauseBlocking.Size = new System.Drawing.Size(124, 17);
            this.cbMacroPauseBlocking.TabIndex = 2;
            this.cbMacroPauseBlocking.Text = "Blocking pause";
            this.cbMacroPauseBlocking.UseVisualStyleBackColor = true;
            this.cbMacroPauseBlocking.CheckedChanged += new System.EventHandler(this.cbMacroPauseBlocking_CheckedChanged);
            // 
            // pnlMultiPeerInterface
            // 
            this.pnlMultiPeerInterface.Controls.Add(this.label191);
            this.pnlMultiPeerInterface.Controls.Add(this.txtMultiPeerId);
            this.pnlMultiPeerInterface.Controls.Add(this.rbMultiPeerAdvertiser);
            this.pnlMultiPeerInterface.Controls.Add(this.rbMultiPeerBrowser);
            this.pnlMultiPeerInterface.Location = new System.Drawing.Point(8, 99);
            this.pnlMultiPeerInterface.Name = "pnlMultiPeerInterface";
            this.pnlMultiPeerInterface.Size = new System.Drawing.Size(530, 52);
            this.pnlMultiPeerInterface.TabIndex = 40;
            this.pnlMultiPeerInterface.Visible = false;
            // 
            // rbSrvDevTypeMultiPeer
            // 
            this.rbSrvDevTypeMultiPeer.AutoSize = true;
            this.rbSrvDevTypeMultiPeer.Location = new System.Drawing.Point(296, 50);
            this.rbSrvDevTypeMultiPeer.Name = "rbSrvDevTypeMultiPeer";
            this.rbSrvDevTypeMultiPeer.Size = new System.Drawing.Size(89, 17);
            this.rbSrvDevTypeMultiPeer.TabIndex = 8;
            this.rbSrvDevTypeMultiPeer.Text = "MultiPeer";
            this.rbSrvDevTypeMultiPeer.UseVisualStyleBackColor = true;
            this.rbSrvDevTypeMultiPeer.CheckedChanged += new System.EventHandler(this.rbSrvDevTypeMultiPeer_CheckedChanged);
            // 
            // txtMultiPeerId
            // 
            this.txtMultiPeerId.Location = new System.Drawing.Point(116, 0);
            this.txtMultiPeerId.MaxLength = 15;
            this.txtMultiPeerId.Name = "txtMultiPeerId";
            this.txtMultiPeerId.Size = new System.Drawing.Size(150, 20);
            this.txtMultiPeerId.TabIndex = 1;
            this.txtMultiPeerId.TextChanged += new System.EventHandler(this.txtMultiPeerId_TextChanged);
            // 
            // label191
            // 
            this.label191.Location = new System.Drawing.Point(0, 3);
            this.label191.Name = "label191";
            this.label191.Size = new System.Drawing.Size(110, 13);
            this.label191.TabIndex = 0;
            this.label191.Text = "MultiPeer ID:";
            // 
            // rbMultiPeerAdvertiser
            // 
            this.rbMultiPeerAdvertiser.AutoSize = true;
            this.rbMultiPeerAdvertiser.Location = new System.Drawing.Point(116, 26);
            this.rbMultiPeerAdvertiser.Name = "rbMultiPeerAdvertiser";
            this.rbMultiPeerAdvertiser.Size = new System.Drawing.Size(96, 17);
            this.rbMultiPeerAdvertiser.TabIndex = 2;
            this.rbMultiPeerAdvertiser.Text = "Advertiser";
            this.rbMultiPeerAdvertiser.UseVisualStyleBackColor = true;
            // 
            // rbMultiPeerBrowser
            // 
            this.rbMultiPeerBrowser.AutoSize = true;
            this.rbMultiPeerBrowser.Location = new System.Drawing.Point(218, 26);
            this.rbMultiPeerBrowser.Name = "rbMultiPeerBrowser";
            this.rbMultiPeerBrowser.Size = new System.Drawing.Size(75, 17);
            this.rbMultiPeerBrowser.TabIndex = 3;
            this.rbMultiPeerBrowser.Text = "Browser";
            this.rbMultiPeerBrowser.UseVisualStyleBackColor = true;
            // 
            // cbSpinnerDisplayGrid
            // 
            this.cbSpinnerDisplayGrid.AutoSize = true;
            this.cbSpinnerDisplayGrid.Location = new System.Drawing.Point(307, 340);
            this.cbSpinnerDisplayGrid.Name = "cbSpinnerDisplayGrid";
            this.cbSpinnerDisplayGrid.Size = new System.Drawing.Size(54, 17);
            this.cbSpinnerDisplayGrid.TabIndex = 40;
            this.cbSpinnerDisplayGrid.Text = "Grid";
            this.cbSpinnerDisplayGrid.UseVisualStyleBackColor = true;
            this.cbSpinnerDisplayGrid.CheckedChanged += new System.EventHandler(this.cbSpinnerDisplayGrid_CheckedChanged);
            // 
            // cbSpinnerGridHorzScroll
            // 
            this.cbSpinnerGridHorzScroll.AutoSize = true;
            this.cbSpinnerGridHorzScroll.Location = new System.Drawing.Point(367, 340);
            this.cbSpinnerGridHorzScroll.Name = "cbSpinnerGridHorzScroll";
            this.cbSpinnerGridHorzScroll.Size = new System.Drawing.Size(159, 17);
            this.cbSpinnerGridHorzScroll.TabIndex = 41;
            this.cbSpinnerGridHorzScroll.Text = "Scroll horizontally";
            this.cbSpinnerGridHorzScroll.UseVisualStyleBackColor = true;
            // 
            // findButtonMenuItem
            // 
            this.findButtonMenuItem.Name = "findButtonMenuItem";
            this.findButtonMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control|System.Windows.Forms.Keys.F)));
            this.findButtonMenuItem.Text = "&Button...";
            this.findButtonMenuItem.Click += new System.EventHandler(this.findButtonMenuItem_Click);
            // 
            // pnlFindButton
            // 
            this.pnlFindButton.Controls.Add(this.label193);
            this.pnlFindButton.Controls.Add(this.label194);
            this.pnlFindButton.Controls.Add(this.txtFindButtonName);
            this.pnlFindButton.Controls.Add(this.lstFindButton);
            this.pnlFindButton.Controls.Add(this.lblFindButtonCount);
            this.pnlFindButton.Controls.Add(this.btnConfirmFindButton);
            this.pnlFindButton.Controls.Add(this.btnCancelFindButton);
            this.pnlFindButton.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFindButton.Location = new System.Drawing.Point(71, 64);
            this.pnlFindButton.Name = "pnlFindButton";
            this.pnlFindButton.Size = new System.Drawing.Size(406, 309);
            this.pnlFindButton.TabIndex = 29;
            this.pnlFindButton.Visible = false;
            // 
            // txtFindButtonName
            // 
            this.txtFindButtonName.Location = new System.Drawing.Point(94, 27);
            this.txtFindButtonName.Name = "txtFindButtonName";
            this.txtFindButtonName.Size = new System.Drawing.Size(300, 20);
            this.txtFindButtonName.TabIndex = 2;
            this.txtFindButtonName.TextChanged += new System.EventHandler(this.txtFindButtonName_TextChanged);
            this.txtFindButtonName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFindButtonName_KeyDown);
            // 
            // lstFindButton
            // 
            this.lstFindButton.HorizontalScrollbar = true;
            this.lstFindButton.Location = new System.Drawing.Point(8, 53);
            this.lstFindButton.Name = "lstFindButton";
            this.lstFindButton.Size = new System.Drawing.Size(390, 200);
            this.lstFindButton.TabIndex = 3;
            this.lstFindButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstFindButton_KeyDown);
            // 
            // label193
            // 
            this.label193.AutoSize = true;
            this.label193.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label193.Location = new System.Drawing.Point(8, 8);
            this.label193.Name = "label193";
            this.label193.Size = new System.Drawing.Size(85, 13);
            this.label193.TabIndex = 0;
            this.label193.Text = "Find button";
            // 
            // btnCancelFindButton
            // 
            this.btnCancelFindButton.Location = new System.Drawing.Point(89, 278);
            this.btnCancelFindButton.Name = "btnCancelFindButton";
            this.btnCancelFindButton.Size = new System.Drawing.Size(75, 23);
            this.btnCancelFindButton.TabIndex = 6;
            this.btnCancelFindButton.Text = "Close";
            this.btnCancelFindButton.UseVisualStyleBackColor = true;
            this.btnCancelFindButton.Click += new System.EventHandler(this.btnCancelFindButton_Click);
            // 
            // btnConfirmFindButton
            // 
            this.btnConfirmFindButton.Location = new System.Drawing.Point(8, 278);
            this.btnConfirmFindButton.Name = "btnConfirmFindButton";
            this.btnConfirmFindButton.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmFindButton.TabIndex = 5;
            this.btnConfirmFindButton.Text = "Go To";
            this.btnConfirmFindButton.UseVisualStyleBackColor = true;
            this.btnConfirmFindButton.Click += new System.EventHandler(this.btnConfirmFindButton_Click);
            // 
            // label194
            // 
            this.label194.Location = new System.Drawing.Point(8, 30);
            this.label194.Name = "label194";
            this.label194.Size = new System.Drawing.Size(80, 13);
            this.label194.TabIndex = 1;
            this.label194.Text = "Button name:";
            // 
            // lblFindButtonCount
            // 
            this.lblFindButtonCount.AutoSize = true;
            this.lblFindButtonCount.Location = new System.Drawing.Point(8, 259);
            this.lblFindButtonCount.Name = "lblFindButtonCount";
            this.lblFindButtonCount.Size = new System.Drawing.Size(64, 13);
            this.lblFindButtonCount.TabIndex = 4;
            this.lblFindButtonCount.Text = "Found: 0";
            // 
            // findButtonToolStripMenuItem
            // 
            this.findButtonToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findButtonMenuItem,
            this.findUnusedButtonsToolStripMenuItem});
            this.findButtonToolStripMenuItem.Name = "findButtonToolStripMenuItem";
            this.findButtonToolStripMenuItem.Text = "&Find";
            // 
            // txtRTDeviceSearch
            // 
            this.txtRTDeviceSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRTDeviceSearch.Location = new System.Drawing.Point(8, 0);
            this.txtRTDeviceSearch.Multiline = false;
            this.txtRTDeviceSearch.Name = "txtRTDeviceSearch";
            this.txtRTDeviceSearch.Size = new System.Drawing.Size(150, 20);
            this.txtRTDeviceSearch.TabIndex = 6;
            this.txtRTDeviceSearch.Visible = false;
            // 
            // pnlGroupButton
            // 
            this.pnlGroupButton.Controls.Add(this.lblGroupButtonName);
            this.pnlGroupButton.Controls.Add(this.label192);
            this.pnlGroupButton.Controls.Add(this.btnTMScriptEdit);
            this.pnlGroupButton.Controls.Add(this.txtTMScript);
            this.pnlGroupButton.Controls.Add(this.label196);
            this.pnlGroupButton.Controls.Add(this.btnTMPreScriptEdit);
            this.pnlGroupButton.Controls.Add(this.txtTMPreScript);
            this.pnlGroupButton.Controls.Add(this.label197);
            this.pnlGroupButton.Controls.Add(this.btnTMPostScriptEdit);
            this.pnlGroupButton.Controls.Add(this.txtTMPostScript);
            this.pnlGroupButton.Controls.Add(this.btnConfirmTMScript);
            this.pnlGroupButton.Controls.Add(this.btnCancelTMScript);
            this.pnlGroupButton.Location = new System.Drawing.Point(0, 24);
            this.pnlGroupButton.Name = "pnlGroupButton";
            this.pnlGroupButton.Size = new System.Drawing.Size(548, 554);
            this.pnlGroupButton.TabIndex = 60;
            this.pnlGroupButton.Visible = false;
            // 
            // btnTMPostScriptEdit
            // 
            this.btnTMPostScriptEdit.Location = new System.Drawing.Point(478, 387);
            this.btnTMPostScriptEdit.Name = "btnTMPostScriptEdit";
            this.btnTMPostScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnTMPostScriptEdit.TabIndex = 8;
            this.btnTMPostScriptEdit.Text = "Edit...";
            this.btnTMPostScriptEdit.UseVisualStyleBackColor = true;
            this.btnTMPostScriptEdit.Click += new System.EventHandler(this.btnTMPostScriptEdit_Click);
            // 
            // txtTMPostScript
            // 
            this.txtTMPostScript.Location = new System.Drawing.Point(8, 416);
            this.txtTMPostScript.Multiline = true;
            this.txtTMPostScript.Name = "txtTMPostScript";
            this.txtTMPostScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTMPostScript.Size = new System.Drawing.Size(530, 90);
            this.txtTMPostScript.TabIndex = 9;
            // 
            // label197
            // 
            this.label197.AutoSize = true;
            this.label197.Location = new System.Drawing.Point(8, 390);
            this.label197.Name = "label197";
            this.label197.Size = new System.Drawing.Size(92, 13);
            this.label197.TabIndex = 7;
            this.label197.Text = "Post-Script:";
            // 
            // btnTMPreScriptEdit
            // 
            this.btnTMPreScriptEdit.Location = new System.Drawing.Point(478, 262);
            this.btnTMPreScriptEdit.Name = "btnTMPreScriptEdit";
            this.btnTMPreScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnTMPreScriptEdit.TabIndex = 5;
            this.btnTMPreScriptEdit.Text = "Edit...";
            this.btnTMPreScriptEdit.UseVisualStyleBackColor = true;
            this.btnTMPreScriptEdit.Click += new System.EventHandler(this.btnTMPreScriptEdit_Click);
            // 
            // txtTMPreScript
            // 
            this.txtTMPreScript.Location = new System.Drawing.Point(8, 291);
            this.txtTMPreScript.Multiline = true;
            this.txtTMPreScript.Name = "txtTMPreScript";
            this.txtTMPreScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTMPreScript.Size = new System.Drawing.Size(530, 90);
            this.txtTMPreScript.TabIndex = 6;
            // 
            // label196
            // 
            this.label196.AutoSize = true;
            this.label196.Location = new System.Drawing.Point(8, 265);
            this.label196.Name = "label196";
            this.label196.Size = new System.Drawing.Size(85, 13);
            this.label196.TabIndex = 4;
            this.label196.Text = "Pre-Script:";
            // 
            // btnTMScriptEdit
            // 
            this.btnTMScriptEdit.Location = new System.Drawing.Point(478, 27);
            this.btnTMScriptEdit.Name = "btnTMScriptEdit";
            this.btnTMScriptEdit.Size = new System.Drawing.Size(60, 23);
            this.btnTMScriptEdit.TabIndex = 2;
            this.btnTMScriptEdit.Text = "Edit...";
            this.btnTMScriptEdit.UseVisualStyleBackColor = true;
            this.btnTMScriptEdit.Click += new System.EventHandler(this.btnTMScriptEdit_Click);
            // 
            // txtTMScript
            // 
            this.txtTMScript.AcceptsTab = true;
            this.txtTMScript.Location = new System.Drawing.Point(8, 56);
            this.txtTMScript.Multiline = true;
            this.txtTMScript.Name = "txtTMScript";
            this.txtTMScript.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtTMScript.Size = new System.Drawing.Size(530, 200);
            this.txtTMScript.TabIndex = 3;
            // 
            // label192
            // 
            this.label192.AutoSize = true;
            this.label192.Location = new System.Drawing.Point(8, 30);
            this.label192.Name = "label192";
            this.label192.Size = new System.Drawing.Size(141, 13);
            this.label192.TabIndex = 1;
            this.label192.Text = "TouchMotion script:";
            // 
            // lblGroupButtonName
            // 
            this.lblGroupButtonName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupButtonName.Location = new System.Drawing.Point(8, 8);
            this.lblGroupButtonName.Name = "lblGroupButtonName";
            this.lblGroupButtonName.Size = new System.Drawing.Size(530, 13);
            this.lblGroupButtonName.TabIndex = 0;
            this.lblGroupButtonName.Text = "Group:";
            // 
            // btnCancelTMScript
            // 
            this.btnCancelTMScript.Location = new System.Drawing.Point(89, 512);
            this.btnCancelTMScript.Name = "btnCancelTMScript";
            this.btnCancelTMScript.Size = new System.Drawing.Size(75, 23);
            this.btnCancelTMScript.TabIndex = 11;
            this.btnCancelTMScript.Text = "Cancel";
            this.btnCancelTMScript.UseVisualStyleBackColor = true;
            this.btnCancelTMScript.Click += new System.EventHandler(this.btnCancelTMScript_Click);
            // 
            // btnConfirmTMScript
            // 
            this.btnConfirmTMScript.Location = new System.Drawing.Point(8, 512);
            this.btnConfirmTMScript.Name = "btnConfirmTMScript";
            this.btnConfirmTMScript.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmTMScript.TabIndex = 10;
            this.btnConfirmTMScript.Text = "OK";
            this.btnConfirmTMScript.UseVisualStyleBackColor = true;
            this.btnConfirmTMScript.Click += new System.EventHandler(this.btnConfirmTMScript_Click);
            // 
            // btnFindGCCommand
            // 
            this.btnFindGCCommand.Location = new System.Drawing.Point(179, 140);
            this.btnFindGCCommand.Name = "btnFindGCCommand";
            this.btnFindGCCommand.Size = new System.Drawing.Size(75, 23);
            this.btnFindGCCommand.TabIndex = 9;
            this.btnFindGCCommand.Text = "Find...";
            this.btnFindGCCommand.UseVisualStyleBackColor = true;
            this.btnFindGCCommand.Click += new System.EventHandler(this.btnGCFindCommand_Click);
            // 
            // pnlFindGCCommand
            // 
            this.pnlFindGCCommand.Controls.Add(this.lblRetrievingGCIRCommands);
            this.pnlFindGCCommand.Controls.Add(this.lblSelectedGCIRModel);
            this.pnlFindGCCommand.Controls.Add(this.lblGCIRDBBrands);
            this.pnlFindGCCommand.Controls.Add(this.lblGCIRDBTypes);
            this.pnlFindGCCommand.Controls.Add(this.lblGCIRDBModels);
            this.pnlFindGCCommand.Controls.Add(this.lblGCIRDBFuncs);
            this.pnlFindGCCommand.Controls.Add(this.lstGCIRDBBrands);
            this.pnlFindGCCommand.Controls.Add(this.lstGCIRDBTypes);
            this.pnlFindGCCommand.Controls.Add(this.lstGCIRDBModels);
            this.pnlFindGCCommand.Controls.Add(this.lstGCIRDBFuncs);
            this.pnlFindGCCommand.Controls.Add(this.lblGCIRDBModule);
            this.pnlFindGCCommand.Controls.Add(this.nudGCIRDBModule);
            this.pnlFindGCCommand.Controls.Add(this.lblGCIRDBConnector);
            this.pnlFindGCCommand.Controls.Add(this.nudGCIRDBConnector);
            this.pnlFindGCCommand.Controls.Add(this.btnUseFoundGCIRCode);
            this.pnlFindGCCommand.Controls.Add(this.btnCancelFoundGCIRCode);
            this.pnlFindGCCommand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFindGCCommand.Location = new System.Drawing.Point(8, 171);
            this.pnlFindGCCommand.Name = "pnlFindGCCommand";
            this.pnlFindGCCommand.Size = new System.Drawing.Size(530, 243);
            this.pnlFindGCCommand.TabIndex = 30;
            this.pnlFindGCCommand.Visible = false;
            // 
            // btnCancelFoundGCIRCode
            // 
            this.btnCancelFoundGCIRCode.Location = new System.Drawing.Point(334, 212);
            this.btnCancelFoundGCIRCode.Name = "btnCancelFoundGCIRCode";
            this.btnCancelFoundGCIRCode.Size = new System.Drawing.Size(75, 23);
            this.btnCancelFoundGCIRCode.TabIndex = 15;
            this.btnCancelFoundGCIRCode.Text = "Cancel";
            this.btnCancelFoundGCIRCode.UseVisualStyleBackColor = true;
            this.btnCancelFoundGCIRCode.Click += new System.EventHandler(this.btnCancelFoundGCIRCode_Click);
            // 
            // btnUseFoundGCIRCode
            // 
            this.btnUseFoundGCIRCode.Location = new System.Drawing.Point(252, 212);
            this.btnUseFoundGCIRCode.Name = "btnUseFoundGCIRCode";
            this.btnUseFoundGCIRCode.Size = new System.Drawing.Size(76, 23);
            this.btnUseFoundGCIRCode.TabIndex = 14;
            this.btnUseFoundGCIRCode.Text = "Use Code";
            this.btnUseFoundGCIRCode.UseVisualStyleBackColor = true;
            this.btnUseFoundGCIRCode.Click += new System.EventHandler(this.btnUseFoundGCIRCode_Click);
            // 
            // lblRetrievingGCIRCommands
            // 
            this.lblRetrievingGCIRCommands.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRetrievingGCIRCommands.Location = new System.Drawing.Point(8, 8);
            this.lblRetrievingGCIRCommands.Name = "lblRetrievingGCIRCommands";
            this.lblRetrievingGCIRCommands.Size = new System.Drawing.Size(300, 13);
            this.lblRetrievingGCIRCommands.TabIndex = 0;
            this.lblRetrievingGCIRCommands.Text = "";
            // 
            // lstGCIRDBBrands
            // 
            this.lstGCIRDBBrands.Location = new System.Drawing.Point(8, 46);
            this.lstGCIRDBBrands.Name = "lstGCIRDBBrands";
            this.lstGCIRDBBrands.Size = new System.Drawing.Size(120, 160);
            this.lstGCIRDBBrands.TabIndex = 6;
            this.lstGCIRDBBrands.SelectedIndexChanged += new System.EventHandler(this.lstGCIRDBBrands_SelectedIndexChanged);
            // 
            // lblGCIRDBBrands
            // 
            this.lblGCIRDBBrands.Location = new System.Drawing.Point(8, 27);
            this.lblGCIRDBBrands.Name = "lblGCIRDBBrands";
            this.lblGCIRDBBrands.Size = new System.Drawing.Size(120, 13);
            this.lblGCIRDBBrands.TabIndex = 2;
            this.lblGCIRDBBrands.Text = "Brands:";
            // 
            // lstGCIRDBTypes
            // 
            this.lstGCIRDBTypes.Location = new System.Drawing.Point(134, 46);
            this.lstGCIRDBTypes.Name = "lstGCIRDBTypes";
            this.lstGCIRDBTypes.Size = new System.Drawing.Size(120, 160);
            this.lstGCIRDBTypes.TabIndex = 7;
            this.lstGCIRDBTypes.SelectedIndexChanged += new System.EventHandler(this.lstGCIRDBTypes_SelectedIndexChanged);
            // 
            // lblGCIRDBTypes
            // 
            this.lblGCIRDBTypes.Location = new System.Drawing.Point(134, 27);
            this.lblGCIRDBTypes.Name = "lblGCIRDBTypes";
            this.lblGCIRDBTypes.Size = new System.Drawing.Size(120, 13);
            this.lblGCIRDBTypes.TabIndex = 3;
            this.lblGCIRDBTypes.Text = "Types:";
            // 
            // lstGCIRDBModels
            // 
            this.lstGCIRDBModels.Location = new System.Drawing.Point(260, 46);
            this.lstGCIRDBModels.Name = "lstGCIRDBModels";
            this.lstGCIRDBModels.Size = new System.Drawing.Size(120, 160);
            this.lstGCIRDBModels.TabIndex = 8;
            this.lstGCIRDBModels.SelectedIndexChanged += new System.EventHandler(this.lstGCIRDBModels_SelectedIndexChanged);
            // 
            // lblGCIRDBModels
            // 
            this.lblGCIRDBModels.Location = new System.Drawing.Point(260, 27);
            this.lblGCIRDBModels.Name = "lblGCIRDBModels";
            this.lblGCIRDBModels.Size = new System.Drawing.Size(120, 13);
            this.lblGCIRDBModels.TabIndex = 4;
            this.lblGCIRDBModels.Text = "Models:";
            // 
            // lstGCIRDBFuncs
            // 
            this.lstGCIRDBFuncs.Location = new System.Drawing.Point(386, 46);
            this.lstGCIRDBFuncs.Name = "lstGCIRDBFuncs";
            this.lstGCIRDBFuncs.Size = new System.Drawing.Size(120, 160);
            this.lstGCIRDBFuncs.TabIndex = 9;
            this.lstGCIRDBFuncs.SelectedIndexChanged += new System.EventHandler(this.lstGCIRDBFuncs_SelectedIndexChanged);
            // 
            // lblGCIRDBFuncs
            // 
            this.lblGCIRDBFuncs.Location = new System.Drawing.Point(386, 27);
            this.lblGCIRDBFuncs.Name = "lblGCIRDBFuncs";
            this.lblGCIRDBFuncs.Size = new System.Drawing.Size(120, 13);
            this.lblGCIRDBFuncs.TabIndex = 5;
            this.lblGCIRDBFuncs.Text = "Functions:";
            // 
            // nudGCIRDBConnector
            // 
            this.nudGCIRDBConnector.Location = new System.Drawing.Point(191, 212);
            this.nudGCIRDBConnector.Maximum = 255;
            this.nudGCIRDBConnector.Name = "nudGCIRDBConnector";
            this.nudGCIRDBConnector.Size = new System.Drawing.Size(55, 20);
            this.nudGCIRDBConnector.TabIndex = 13;
            this.nudGCIRDBConnector.Value = 1;
            // 
            // nudGCIRDBModule
            // 
            this.nudGCIRDBModule.Location = new System.Drawing.Point(64, 212);
            this.nudGCIRDBModule.Maximum = 255;
            this.nudGCIRDBModule.Name = "nudGCIRDBModule";
            this.nudGCIRDBModule.Size = new System.Drawing.Size(55, 20);
            this.nudGCIRDBModule.TabIndex = 11;
            this.nudGCIRDBModule.Value = 1;
            // 
            // lblGCIRDBConnector
            // 
            this.lblGCIRDBConnector.Location = new System.Drawing.Point(125, 215);
            this.lblGCIRDBConnector.Name = "lblGCIRDBConnector";
            this.lblGCIRDBConnector.Size = new System.Drawing.Size(60, 13);
            this.lblGCIRDBConnector.TabIndex = 12;
            this.lblGCIRDBConnector.Text = "Connector:";
            // 
            // lblGCIRDBModule
            // 
            this.lblGCIRDBModule.Location = new System.Drawing.Point(8, 215);
            this.lblGCIRDBModule.Name = "lblGCIRDBModule";
            this.lblGCIRDBModule.Size = new System.Drawing.Size(50, 13);
            this.lblGCIRDBModule.TabIndex = 10;
            this.lblGCIRDBModule.Text = "Module:";
            // 
            // pnlRetrieveGCIRDBCodes
            // 
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.pnlRetrieveGCIRDBProgress);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.pnlRetrieveGCIRDBNormalize);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.label205);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.lblRetrieveGCIRDBRetrieving);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.lblRetrieveGCIRDBBrands);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.lblRetrieveGCIRDBTypes);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.lblRetrieveGCIRDBModels);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.lstRetrieveGCIRDBBrands);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.lstRetrieveGCIRDBTypes);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.lstRetrieveGCIRDBModels);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.lblRetrieveGCIRDBFunctions);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.cbRetrieveGCIRDBSelectAll);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.lstRetrieveGCIRDBFunctions);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.lblRetrieveGCIRDBHost);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.cbRetrieveGCIRDBHost);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.lblRetrieveGCIRDBDevice);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.cbRetrieveGCIRDBDevice);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.lblRetrieveGCIRDBModule);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.nudRetrieveGCIRDBModule);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.cbRetrieveGCIRDBDynamicModule);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.txtRetrieveGCIRDBDynamicModule);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.lblRetrieveGCIRDBConnector);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.nudRetrieveGCIRDBConnector);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.cbRetrieveGCIRDBDynamicConnector);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.txtRetrieveGCIRDBDynamicConnector);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.btnRetrieveGCIRDBRetrieve);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.btnRetrieveGCIRDBNormalize);
            this.pnlRetrieveGCIRDBCodes.Controls.Add(this.btnRetrieveGCIRDBCancel);
            this.pnlRetrieveGCIRDBCodes.Location = new System.Drawing.Point(0, 24);
            this.pnlRetrieveGCIRDBCodes.Name = "pnlRetrieveGCIRDBCodes";
            this.pnlRetrieveGCIRDBCodes.Size = new System.Drawing.Size(548, 554);
            this.pnlRetrieveGCIRDBCodes.TabIndex = 76;
            this.pnlRetrieveGCIRDBCodes.Visible = false;
            // 
            // nudRetrieveGCIRDBConnector
            // 
            this.nudRetrieveGCIRDBConnector.Location = new System.Drawing.Point(84, 424);
            this.nudRetrieveGCIRDBConnector.Maximum = 255;
            this.nudRetrieveGCIRDBConnector.Name = "nudRetrieveGCIRDBConnector";
            this.nudRetrieveGCIRDBConnector.Size = new System.Drawing.Size(55, 20);
            this.nudRetrieveGCIRDBConnector.TabIndex = 20;
            this.nudRetrieveGCIRDBConnector.Value = 1;
            // 
            // nudRetrieveGCIRDBModule
            // 
            this.nudRetrieveGCIRDBModule.Location = new System.Drawing.Point(84, 398);
            this.nudRetrieveGCIRDBModule.Maximum = 255;
            this.nudRetrieveGCIRDBModule.Name = "nudRetrieveGCIRDBModule";
            this.nudRetrieveGCIRDBModule.Size = new System.Drawing.Size(55, 20);
            this.nudRetrieveGCIRDBModule.TabIndex = 16;
            this.nudRetrieveGCIRDBModule.Value = 1;
            // 
            // lblRetrieveGCIRDBRetrieving
            // 
            this.lblRetrieveGCIRDBRetrieving.AutoSize = true;
            this.lblRetrieveGCIRDBRetrieving.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRetrieveGCIRDBRetrieving.Location = new System.Drawing.Point(358, 8);
            this.lblRetrieveGCIRDBRetrieving.Name = "lblRetrieveGCIRDBRetrieving";
            this.lblRetrieveGCIRDBRetrieving.Size = new System.Drawing.Size(99, 13);
            this.lblRetrieveGCIRDBRetrieving.TabIndex = 1;
            this.lblRetrieveGCIRDBRetrieving.Text = "Retrieving...";
            this.lblRetrieveGCIRDBRetrieving.Visible = false;
            // 
            // lstRetrieveGCIRDBModels
            // 
            this.lstRetrieveGCIRDBModels.Location = new System.Drawing.Point(360, 46);
            this.lstRetrieveGCIRDBModels.Name = "lstRetrieveGCIRDBModels";
            this.lstRetrieveGCIRDBModels.Size = new System.Drawing.Size(178, 140);
            this.lstRetrieveGCIRDBModels.TabIndex = 7;
            this.lstRetrieveGCIRDBModels.SelectedIndexChanged += new System.EventHandler(this.lstRetrieveGCIRDBModels_SelectedIndexChanged);
            // 
            // lstRetrieveGCIRDBTypes
            // 
            this.lstRetrieveGCIRDBTypes.Location = new System.Drawing.Point(184, 46);
            this.lstRetrieveGCIRDBTypes.Name = "lstRetrieveGCIRDBTypes";
            this.lstRetrieveGCIRDBTypes.Size = new System.Drawing.Size(170, 140);
            this.lstRetrieveGCIRDBTypes.TabIndex = 6;
            this.lstRetrieveGCIRDBTypes.SelectedIndexChanged += new System.EventHandler(this.lstRetrieveGCIRDBTypes_SelectedIndexChanged);
            // 
            // lstRetrieveGCIRDBBrands
            // 
            this.lstRetrieveGCIRDBBrands.Location = new System.Drawing.Point(8, 46);
            this.lstRetrieveGCIRDBBrands.Name = "lstRetrieveGCIRDBBrands";
            this.lstRetrieveGCIRDBBrands.Size = new System.Drawing.Size(170, 140);
            this.lstRetrieveGCIRDBBrands.TabIndex = 5;
            this.lstRetrieveGCIRDBBrands.SelectedIndexChanged += new System.EventHandler(this.lstRetrieveGCIRDBBrands_SelectedIndexChanged);
            // 
            // lblRetrieveGCIRDBConnector
            // 
            this.lblRetrieveGCIRDBConnector.Location = new System.Drawing.Point(8, 427);
            this.lblRetrieveGCIRDBConnector.Name = "lblRetrieveGCIRDBConnector";
            this.lblRetrieveGCIRDBConnector.Size = new System.Drawing.Size(70, 13);
            this.lblRetrieveGCIRDBConnector.TabIndex = 19;
            this.lblRetrieveGCIRDBConnector.Text = "Connector:";
            // 
            // lblRetrieveGCIRDBModule
            // 
            this.lblRetrieveGCIRDBModule.Location = new System.Drawing.Point(8, 401);
            this.lblRetrieveGCIRDBModule.Name = "lblRetrieveGCIRDBModule";
            this.lblRetrieveGCIRDBModule.Size = new System.Drawing.Size(70, 13);
            this.lblRetrieveGCIRDBModule.TabIndex = 15;
            this.lblRetrieveGCIRDBModule.Text = "Module:";
            // 
            // lblRetrieveGCIRDBFunctions
            // 
            this.lblRetrieveGCIRDBFunctions.AutoSize = true;
            this.lblRetrieveGCIRDBFunctions.Location = new System.Drawing.Point(8, 192);
            this.lblRetrieveGCIRDBFunctions.Name = "lblRetrieveGCIRDBFunctions";
            this.lblRetrieveGCIRDBFunctions.Size = new System.Drawing.Size(78, 13);
            this.lblRetrieveGCIRDBFunctions.TabIndex = 8;
            this.lblRetrieveGCIRDBFunctions.Text = "Functions:";
            // 
            // lblRetrieveGCIRDBModels
            // 
            this.lblRetrieveGCIRDBModels.Location = new System.Drawing.Point(360, 27);
            this.lblRetrieveGCIRDBModels.Name = "lblRetrieveGCIRDBModels";
            this.lblRetrieveGCIRDBModels.Size = new System.Drawing.Size(170, 13);
            this.lblRetrieveGCIRDBModels.TabIndex = 4;
            this.lblRetrieveGCIRDBModels.Text = "Models:";
            // 
            // btnRetrieveGCIRDBCancel
            // 
            this.btnRetrieveGCIRDBCancel.Location = new System.Drawing.Point(181, 450);
            this.btnRetrieveGCIRDBCancel.Name = "btnRetrieveGCIRDBCancel";
            this.btnRetrieveGCIRDBCancel.Size = new System.Drawing.Size(75, 23);
            this.btnRetrieveGCIRDBCancel.TabIndex = 25;
            this.btnRetrieveGCIRDBCancel.Text = "Done";
            this.btnRetrieveGCIRDBCancel.UseVisualStyleBackColor = true;
            this.btnRetrieveGCIRDBCancel.Click += new System.EventHandler(this.btnRetrieveGCIRDBCancel_Click);
            // 
            // lblRetrieveGCIRDBTypes
            // 
            this.lblRetrieveGCIRDBTypes.Location = new System.Drawing.Point(184, 27);
            this.lblRetrieveGCIRDBTypes.Name = "lblRetrieveGCIRDBTypes";
            this.lblRetrieveGCIRDBTypes.Size = new System.Drawing.Size(170, 13);
            this.lblRetrieveGCIRDBTypes.TabIndex = 3;
            this.lblRetrieveGCIRDBTypes.Text = "Types:";
            // 
            // btnRetrieveGCIRDBRetrieve
            // 
            this.btnRetrieveGCIRDBRetrieve.Enabled = false;
            this.btnRetrieveGCIRDBRetrieve.Location = new System.Drawing.Point(8, 450);
            this.btnRetrieveGCIRDBRetrieve.Name = "btnRetrieveGCIRDBRetrieve";
            this.btnRetrieveGCIRDBRetrieve.Size = new System.Drawing.Size(76, 23);
            this.btnRetrieveGCIRDBRetrieve.TabIndex = 23;
            this.btnRetrieveGCIRDBRetrieve.Text = "Retrieve";
            this.btnRetrieveGCIRDBRetrieve.UseVisualStyleBackColor = true;
            this.btnRetrieveGCIRDBRetrieve.Click += new System.EventHandler(this.btnRetrieveGCIRDBRetrieve_Click);
            // 
            // lblRetrieveGCIRDBBrands
            // 
            this.lblRetrieveGCIRDBBrands.Location = new System.Drawing.Point(8, 27);
            this.lblRetrieveGCIRDBBrands.Name = "lblRetrieveGCIRDBBrands";
            this.lblRetrieveGCIRDBBrands.Size = new System.Drawing.Size(170, 13);
            this.lblRetrieveGCIRDBBrands.TabIndex = 2;
            this.lblRetrieveGCIRDBBrands.Text = "Brands:";
            // 
            // lstRetrieveGCIRDBFunctions
            // 
            this.lstRetrieveGCIRDBFunctions.CheckBoxes = true;
            this.lstRetrieveGCIRDBFunctions.Location = new System.Drawing.Point(8, 215);
            this.lstRetrieveGCIRDBFunctions.Name = "lstRetrieveGCIRDBFunctions";
            this.lstRetrieveGCIRDBFunctions.Size = new System.Drawing.Size(530, 150);
            this.lstRetrieveGCIRDBFunctions.TabIndex = 10;
            this.lstRetrieveGCIRDBFunctions.View = System.Windows.Forms.View.List;
            this.lstRetrieveGCIRDBFunctions.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstRetrieveGCIRDBFunctions_ItemCheck);
            // 
            // cbRetrieveGCIRDBHost
            // 
            this.cbRetrieveGCIRDBHost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRetrieveGCIRDBHost.Location = new System.Drawing.Point(84, 371);
            this.cbRetrieveGCIRDBHost.Name = "cbRetrieveGCIRDBHost";
            this.cbRetrieveGCIRDBHost.Size = new System.Drawing.Size(180, 21);
            this.cbRetrieveGCIRDBHost.TabIndex = 12;
            // 
            // lblRetrieveGCIRDBHost
            // 
            this.lblRetrieveGCIRDBHost.Location = new System.Drawing.Point(8, 374);
            this.lblRetrieveGCIRDBHost.Name = "lblRetrieveGCIRDBHost";
            this.lblRetrieveGCIRDBHost.Size = new System.Drawing.Size(70, 13);
            this.lblRetrieveGCIRDBHost.TabIndex = 11;
            this.lblRetrieveGCIRDBHost.Text = "Host:";
            // 
            // label205
            // 
            this.label205.AutoSize = true;
            this.label205.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label205.Location = new System.Drawing.Point(8, 8);
            this.label205.Name = "label205";
            this.label205.Size = new System.Drawing.Size(344, 13);
            this.label205.TabIndex = 0;
            this.label205.Text = "Import Global Caché buttons from the IR database";
            // 
            // importGCButtonsFromDatabaseToolStripMenuItem
            // 
            this.importGCButtonsFromDatabaseToolStripMenuItem.Name = "importGCButtonsFromDatabaseToolStripMenuItem";
            this.importGCButtonsFromDatabaseToolStripMenuItem.Text = "Import &Global Caché Buttons From Database...";
            this.importGCButtonsFromDatabaseToolStripMenuItem.Click += new System.EventHandler(this.importGCButtonsFromDatabaseToolStripMenuItem_Click);
            // 
            // cbRetrieveGCIRDBSelectAll
            // 
            this.cbRetrieveGCIRDBSelectAll.AutoSize = true;
            this.cbRetrieveGCIRDBSelectAll.Location = new System.Drawing.Point(440, 192);
            this.cbRetrieveGCIRDBSelectAll.Name = "cbRetrieveGCIRDBSelectAll";
            this.cbRetrieveGCIRDBSelectAll.Size = new System.Drawing.Size(96, 17);
            this.cbRetrieveGCIRDBSelectAll.TabIndex = 9;
            this.cbRetrieveGCIRDBSelectAll.Text = "Select all";
            this.cbRetrieveGCIRDBSelectAll.UseVisualStyleBackColor = true;
            this.cbRetrieveGCIRDBSelectAll.CheckedChanged += new System.EventHandler(this.cbRetrieveGCIRDBSelectAll_CheckedChanged);
            // 
            // lblRetrieveGCIRDBProgress
            // 
            this.lblRetrieveGCIRDBProgress.Location = new System.Drawing.Point(183, 8);
            this.lblRetrieveGCIRDBProgress.Name = "lblRetrieveGCIRDBProgress";
            this.lblRetrieveGCIRDBProgress.Size = new System.Drawing.Size(200, 13);
            this.lblRetrieveGCIRDBProgress.TabIndex = 1;
            this.lblRetrieveGCIRDBProgress.Text = "";
            // 
            // progRetrieveGCIRDBProgress
            // 
            this.progRetrieveGCIRDBProgress.Location = new System.Drawing.Point(8, 27);
            this.progRetrieveGCIRDBProgress.Name = "progRetrieveGCIRDBProgress";
            this.progRetrieveGCIRDBProgress.Size = new System.Drawing.Size(510, 20);
            this.progRetrieveGCIRDBProgress.TabIndex = 2;
            // 
            // btnRetrieveGCIRDBNormalize
            // 
            this.btnRetrieveGCIRDBNormalize.Location = new System.Drawing.Point(90, 450);
            this.btnRetrieveGCIRDBNormalize.Name = "btnRetrieveGCIRDBNormalize";
            this.btnRetrieveGCIRDBNormalize.Size = new System.Drawing.Size(85, 23);
            this.btnRetrieveGCIRDBNormalize.TabIndex = 24;
            this.btnRetrieveGCIRDBNormalize.Text = "Normalize...";
            this.btnRetrieveGCIRDBNormalize.UseVisualStyleBackColor = true;
            this.btnRetrieveGCIRDBNormalize.Click += new System.EventHandler(this.btnRetrieveGCIRDBNormalize_Click);
            // 
            // pnlRetrieveGCIRDBNormalize
            // 
            this.pnlRetrieveGCIRDBNormalize.Controls.Add(this.label198);
            this.pnlRetrieveGCIRDBNormalize.Controls.Add(this.cbRetrieveGCIRDBNormalizeDigit);
            this.pnlRetrieveGCIRDBNormalize.Controls.Add(this.cbRetrieveGCIRDBNormalizeCursor);
            this.pnlRetrieveGCIRDBNormalize.Controls.Add(this.cbRetrieveGCIRDBNormalizeToggle);
            this.pnlRetrieveGCIRDBNormalize.Controls.Add(this.cbRetrieveGCIRDBNormalizeFunction);
            this.pnlRetrieveGCIRDBNormalize.Controls.Add(this.cbRetrieveGCIRDBNormalizeMode);
            this.pnlRetrieveGCIRDBNormalize.Controls.Add(this.cbRetrieveGCIRDBNormalizePlus);
            this.pnlRetrieveGCIRDBNormalize.Controls.Add(this.cbRetrieveGCIRDBNormalizeMinus);
            this.pnlRetrieveGCIRDBNormalize.Controls.Add(this.cbRetrieveGCIRDBNormalizeUp);
            this.pnlRetrieveGCIRDBNormalize.Controls.Add(this.cbRetrieveGCIRDBNormalizeDown);
            this.pnlRetrieveGCIRDBNormalize.Controls.Add(this.btnRetrieveGCIRDBNormalizeOK);
            this.pnlRetrieveGCIRDBNormalize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRetrieveGCIRDBNormalize.Location = new System.Drawing.Point(100, 46);
            this.pnlRetrieveGCIRDBNormalize.Name = "pnlRetrieveGCIRDBNormalize";
            this.pnlRetrieveGCIRDBNormalize.Size = new System.Drawing.Size(318, 127);
            this.pnlRetrieveGCIRDBNormalize.TabIndex = 27;
            this.pnlRetrieveGCIRDBNormalize.Visible = false;
            // 
            // cbRetrieveGCIRDBNormalizeMinus
            // 
            this.cbRetrieveGCIRDBNormalizeMinus.AutoSize = true;
            this.cbRetrieveGCIRDBNormalizeMinus.Location = new System.Drawing.Point(8, 73);
            this.cbRetrieveGCIRDBNormalizeMinus.Name = "cbRetrieveGCIRDBNormalizeMinus";
            this.cbRetrieveGCIRDBNormalizeMinus.Size = new System.Drawing.Size(61, 17);
            this.cbRetrieveGCIRDBNormalizeMinus.TabIndex = 7;
            this.cbRetrieveGCIRDBNormalizeMinus.Text = "MINUS";
            this.cbRetrieveGCIRDBNormalizeMinus.UseVisualStyleBackColor = true;
            // 
            // cbRetrieveGCIRDBNormalizePlus
            // 
            this.cbRetrieveGCIRDBNormalizePlus.AutoSize = true;
            this.cbRetrieveGCIRDBNormalizePlus.Location = new System.Drawing.Point(156, 50);
            this.cbRetrieveGCIRDBNormalizePlus.Name = "cbRetrieveGCIRDBNormalizePlus";
            this.cbRetrieveGCIRDBNormalizePlus.Size = new System.Drawing.Size(54, 17);
            this.cbRetrieveGCIRDBNormalizePlus.TabIndex = 6;
            this.cbRetrieveGCIRDBNormalizePlus.Text = "PLUS";
            this.cbRetrieveGCIRDBNormalizePlus.UseVisualStyleBackColor = true;
            // 
            // cbRetrieveGCIRDBNormalizeFunction
            // 
            this.cbRetrieveGCIRDBNormalizeFunction.AutoSize = true;
            this.cbRetrieveGCIRDBNormalizeFunction.Location = new System.Drawing.Point(8, 50);
            this.cbRetrieveGCIRDBNormalizeFunction.Name = "cbRetrieveGCIRDBNormalizeFunction";
            this.cbRetrieveGCIRDBNormalizeFunction.Size = new System.Drawing.Size(82, 17);
            this.cbRetrieveGCIRDBNormalizeFunction.TabIndex = 4;
            this.cbRetrieveGCIRDBNormalizeFunction.Text = "FUNCTION";
            this.cbRetrieveGCIRDBNormalizeFunction.UseVisualStyleBackColor = true;
            // 
            // cbRetrieveGCIRDBNormalizeToggle
            // 
            this.cbRetrieveGCIRDBNormalizeToggle.AutoSize = true;
            this.cbRetrieveGCIRDBNormalizeToggle.Location = new System.Drawing.Point(149, 27);
            this.cbRetrieveGCIRDBNormalizeToggle.Name = "cbRetrieveGCIRDBNormalizeToggle";
            this.cbRetrieveGCIRDBNormalizeToggle.Size = new System.Drawing.Size(68, 17);
            this.cbRetrieveGCIRDBNormalizeToggle.TabIndex = 3;
            this.cbRetrieveGCIRDBNormalizeToggle.Text = "TOGGLE";
            this.cbRetrieveGCIRDBNormalizeToggle.UseVisualStyleBackColor = true;
            // 
            // cbRetrieveGCIRDBNormalizeCursor
            // 
            this.cbRetrieveGCIRDBNormalizeCursor.AutoSize = true;
            this.cbRetrieveGCIRDBNormalizeCursor.Location = new System.Drawing.Point(75, 27);
            this.cbRetrieveGCIRDBNormalizeCursor.Name = "cbRetrieveGCIRDBNormalizeCursor";
            this.cbRetrieveGCIRDBNormalizeCursor.Size = new System.Drawing.Size(68, 17);
            this.cbRetrieveGCIRDBNormalizeCursor.TabIndex = 2;
            this.cbRetrieveGCIRDBNormalizeCursor.Text = "CURSOR";
            this.cbRetrieveGCIRDBNormalizeCursor.UseVisualStyleBackColor = true;
            // 
            // cbRetrieveGCIRDBNormalizeDigit
            // 
            this.cbRetrieveGCIRDBNormalizeDigit.AutoSize = true;
            this.cbRetrieveGCIRDBNormalizeDigit.Location = new System.Drawing.Point(8, 27);
            this.cbRetrieveGCIRDBNormalizeDigit.Name = "cbRetrieveGCIRDBNormalizeDigit";
            this.cbRetrieveGCIRDBNormalizeDigit.Size = new System.Drawing.Size(61, 17);
            this.cbRetrieveGCIRDBNormalizeDigit.TabIndex = 1;
            this.cbRetrieveGCIRDBNormalizeDigit.Text = "DIGIT";
            this.cbRetrieveGCIRDBNormalizeDigit.UseVisualStyleBackColor = true;
            // 
            // btnRetrieveGCIRDBNormalizeOK
            // 
            this.btnRetrieveGCIRDBNormalizeOK.Location = new System.Drawing.Point(8, 96);
            this.btnRetrieveGCIRDBNormalizeOK.Name = "btnRetrieveGCIRDBNormalizeOK";
            this.btnRetrieveGCIRDBNormalizeOK.Size = new System.Drawing.Size(75, 23);
            this.btnRetrieveGCIRDBNormalizeOK.TabIndex = 10;
            this.btnRetrieveGCIRDBNormalizeOK.Text = "OK";
            this.btnRetrieveGCIRDBNormalizeOK.UseVisualStyleBackColor = true;
            this.btnRetrieveGCIRDBNormalizeOK.Click += new System.EventHandler(this.btnRetrieveGCIRDBNormalizeOK_Click);
            // 
            // label198
            // 
            this.label198.AutoSize = true;
            this.label198.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label198.Location = new System.Drawing.Point(8, 8);
            this.label198.Name = "label198";
            this.label198.Size = new System.Drawing.Size(302, 13);
            this.label198.TabIndex = 0;
            this.label198.Text = "Normalize button names: remove these words";
            // 
            // cbRetrieveGCIRDBNormalizeDown
            // 
            this.cbRetrieveGCIRDBNormalizeDown.AutoSize = true;
            this.cbRetrieveGCIRDBNormalizeDown.Location = new System.Drawing.Point(121, 73);
            this.cbRetrieveGCIRDBNormalizeDown.Name = "cbRetrieveGCIRDBNormalizeDown";
            this.cbRetrieveGCIRDBNormalizeDown.Size = new System.Drawing.Size(54, 17);
            this.cbRetrieveGCIRDBNormalizeDown.TabIndex = 9;
            this.cbRetrieveGCIRDBNormalizeDown.Text = "DOWN";
            this.cbRetrieveGCIRDBNormalizeDown.UseVisualStyleBackColor = true;
            // 
            // cbRetrieveGCIRDBNormalizeUp
            // 
            this.cbRetrieveGCIRDBNormalizeUp.AutoSize = true;
            this.cbRetrieveGCIRDBNormalizeUp.Location = new System.Drawing.Point(75, 73);
            this.cbRetrieveGCIRDBNormalizeUp.Name = "cbRetrieveGCIRDBNormalizeUp";
            this.cbRetrieveGCIRDBNormalizeUp.Size = new System.Drawing.Size(40, 17);
            this.cbRetrieveGCIRDBNormalizeUp.TabIndex = 8;
            this.cbRetrieveGCIRDBNormalizeUp.Text = "UP";
            this.cbRetrieveGCIRDBNormalizeUp.UseVisualStyleBackColor = true;
            // 
            // cbRetrieveGCIRDBDevice
            // 
            this.cbRetrieveGCIRDBDevice.Location = new System.Drawing.Point(341, 371);
            this.cbRetrieveGCIRDBDevice.Name = "cbRetrieveGCIRDBDevice";
            this.cbRetrieveGCIRDBDevice.Size = new System.Drawing.Size(190, 21);
            this.cbRetrieveGCIRDBDevice.TabIndex = 14;
            // 
            // lblRetrieveGCIRDBDevice
            // 
            this.lblRetrieveGCIRDBDevice.Location = new System.Drawing.Point(270, 374);
            this.lblRetrieveGCIRDBDevice.Name = "lblRetrieveGCIRDBDevice";
            this.lblRetrieveGCIRDBDevice.Size = new System.Drawing.Size(65, 13);
            this.lblRetrieveGCIRDBDevice.TabIndex = 13;
            this.lblRetrieveGCIRDBDevice.Text = "Into device:";
            // 
            // cbRetrieveGCIRDBNormalizeMode
            // 
            this.cbRetrieveGCIRDBNormalizeMode.AutoSize = true;
            this.cbRetrieveGCIRDBNormalizeMode.Location = new System.Drawing.Point(96, 50);
            this.cbRetrieveGCIRDBNormalizeMode.Name = "cbRetrieveGCIRDBNormalizeMode";
            this.cbRetrieveGCIRDBNormalizeMode.Size = new System.Drawing.Size(54, 17);
            this.cbRetrieveGCIRDBNormalizeMode.TabIndex = 5;
            this.cbRetrieveGCIRDBNormalizeMode.Text = "MODE";
            this.cbRetrieveGCIRDBNormalizeMode.UseVisualStyleBackColor = true;
            // 
            // pnlRetrieveGCIRDBProgress
            // 
            this.pnlRetrieveGCIRDBProgress.Controls.Add(this.label199);
            this.pnlRetrieveGCIRDBProgress.Controls.Add(this.lblRetrieveGCIRDBProgress);
            this.pnlRetrieveGCIRDBProgress.Controls.Add(this.progRetrieveGCIRDBProgress);
            this.pnlRetrieveGCIRDBProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRetrieveGCIRDBProgress.Location = new System.Drawing.Point(8, 215);
            this.pnlRetrieveGCIRDBProgress.Name = "pnlRetrieveGCIRDBProgress";
            this.pnlRetrieveGCIRDBProgress.Size = new System.Drawing.Size(530, 55);
            this.pnlRetrieveGCIRDBProgress.TabIndex = 26;
            this.pnlRetrieveGCIRDBProgress.Visible = false;
            // 
            // label199
            // 
            this.label199.AutoSize = true;
            this.label199.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label199.Location = new System.Drawing.Point(8, 8);
            this.label199.Name = "label199";
            this.label199.Size = new System.Drawing.Size(169, 13);
            this.label199.TabIndex = 0;
            this.label199.Text = "Retrieving the codes...";
            // 
            // txtRetrieveGCIRDBDynamicConnector
            // 
            this.txtRetrieveGCIRDBDynamicConnector.Enabled = false;
            this.txtRetrieveGCIRDBDynamicConnector.Location = new System.Drawing.Point(233, 424);
            this.txtRetrieveGCIRDBDynamicConnector.Name = "txtRetrieveGCIRDBDynamicConnector";
            this.txtRetrieveGCIRDBDynamicConnector.Size = new System.Drawing.Size(150, 20);
            this.txtRetrieveGCIRDBDynamicConnector.TabIndex = 22;
            // 
            // txtRetrieveGCIRDBDynamicModule
            // 
            this.txtRetrieveGCIRDBDynamicModule.Enabled = false;
            this.txtRetrieveGCIRDBDynamicModule.Location = new System.Drawing.Point(233, 398);
            this.txtRetrieveGCIRDBDynamicModule.Name = "txtRetrieveGCIRDBDynamicModule";
            this.txtRetrieveGCIRDBDynamicModule.Size = new System.Drawing.Size(150, 20);
            this.txtRetrieveGCIRDBDynamicModule.TabIndex = 18;
            // 
            // cbRetrieveGCIRDBDynamicModule
            // 
            this.cbRetrieveGCIRDBDynamicModule.AutoSize = true;
            this.cbRetrieveGCIRDBDynamicModule.Location = new System.Drawing.Point(145, 400);
            this.cbRetrieveGCIRDBDynamicModule.Name = "cbRetrieveGCIRDBDynamicModule";
            this.cbRetrieveGCIRDBDynamicModule.Size = new System.Drawing.Size(82, 17);
            this.cbRetrieveGCIRDBDynamicModule.TabIndex = 17;
            this.cbRetrieveGCIRDBDynamicModule.Text = "Dynamic:";
            this.cbRetrieveGCIRDBDynamicModule.UseVisualStyleBackColor = true;
            this.cbRetrieveGCIRDBDynamicModule.CheckedChanged += new System.EventHandler(this.cbRetrieveGCIRDBDynamicModule_CheckedChanged);
            // 
            // cbRetrieveGCIRDBDynamicConnector
            // 
            this.cbRetrieveGCIRDBDynamicConnector.AutoSize = true;
            this.cbRetrieveGCIRDBDynamicConnector.Location = new System.Drawing.Point(145, 426);
            this.cbRetrieveGCIRDBDynamicConnector.Name = "cbRetrieveGCIRDBDynamicConnector";
            this.cbRetrieveGCIRDBDynamicConnector.Size = new System.Drawing.Size(82, 17);
            this.cbRetrieveGCIRDBDynamicConnector.TabIndex = 21;
            this.cbRetrieveGCIRDBDynamicConnector.Text = "Dynamic:";
            this.cbRetrieveGCIRDBDynamicConnector.UseVisualStyleBackColor = true;
            this.cbRetrieveGCIRDBDynamicConnector.CheckedChanged += new System.EventHandler(this.cbRetrieveGCIRDBDynamicConnector_CheckedChanged);
            // 
            // updateConfigurationReplaceAllToolStripMenuItem
            // 
            this.updateConfigurationReplaceAllToolStripMenuItem.Name = "updateConfigurationReplaceAllToolStripMenuItem";
            this.updateConfigurationReplaceAllToolStripMenuItem.Text = "Update Configuration (Replace All)";
            this.updateConfigurationReplaceAllToolStripMenuItem.Visible = false;
            this.updateConfigurationReplaceAllToolStripMenuItem.Click += new System.EventHandler(this.updateConfigurationReplaceAllToolStripMenuItem_Click);
            // 
            // pnlSetGCConnector
            // 
            this.pnlSetGCConnector.Controls.Add(this.label200);
            this.pnlSetGCConnector.Controls.Add(this.rbSetGCConnectorValue);
            this.pnlSetGCConnector.Controls.Add(this.nudReplaceGCConnector);
            this.pnlSetGCConnector.Controls.Add(this.rbSetGCConnectorDynamic);
            this.pnlSetGCConnector.Controls.Add(this.txtReplaceGCConnector);
            this.pnlSetGCConnector.Controls.Add(this.btnConfirmReplaceGCConnector);
            this.pnlSetGCConnector.Controls.Add(this.btnCancelReplaceGCConnector);
            this.pnlSetGCConnector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSetGCConnector.Location = new System.Drawing.Point(38, 64);
            this.pnlSetGCConnector.Name = "pnlSetGCConnector";
            this.pnlSetGCConnector.Size = new System.Drawing.Size(472, 110);
            this.pnlSetGCConnector.TabIndex = 27;
            this.pnlSetGCConnector.Visible = false;
            // 
            // label200
            // 
            this.label200.AutoSize = true;
            this.label200.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label200.Location = new System.Drawing.Point(8, 8);
            this.label200.Name = "label200";
            this.label200.Size = new System.Drawing.Size(456, 13);
            this.label200.TabIndex = 0;
            this.label200.Text = "Replace the Global Caché connector of every button of the device";
            // 
            // btnCancelReplaceGCConnector
            // 
            this.btnCancelReplaceGCConnector.Location = new System.Drawing.Point(89, 79);
            this.btnCancelReplaceGCConnector.Name = "btnCancelReplaceGCConnector";
            this.btnCancelReplaceGCConnector.Size = new System.Drawing.Size(75, 23);
            this.btnCancelReplaceGCConnector.TabIndex = 6;
            this.btnCancelReplaceGCConnector.Text = "Cancel";
            this.btnCancelReplaceGCConnector.UseVisualStyleBackColor = true;
            this.btnCancelReplaceGCConnector.Click += new System.EventHandler(this.btnCancelReplaceGCConnector_Click);
            // 
            // btnConfirmReplaceGCConnector
            // 
            this.btnConfirmReplaceGCConnector.Location = new System.Drawing.Point(8, 79);
            this.btnConfirmReplaceGCConnector.Name = "btnConfirmReplaceGCConnector";
            this.btnConfirmReplaceGCConnector.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmReplaceGCConnector.TabIndex = 5;
            this.btnConfirmReplaceGCConnector.Text = "OK";
            this.btnConfirmReplaceGCConnector.UseVisualStyleBackColor = true;
            this.btnConfirmReplaceGCConnector.Click += new System.EventHandler(this.btnConfirmReplaceGCConnector_Click);
            // 
            // nudReplaceGCConnector
            // 
            this.nudReplaceGCConnector.Location = new System.Drawing.Point(110, 27);
            this.nudReplaceGCConnector.Maximum = 16;
            this.nudReplaceGCConnector.Minimum = 1;
            this.nudReplaceGCConnector.Name = "nudReplaceGCConnector";
            this.nudReplaceGCConnector.Size = new System.Drawing.Size(60, 20);
            this.nudReplaceGCConnector.TabIndex = 2;
            this.nudReplaceGCConnector.Value = 1;
            // 
            // replaceGCConnectorToolStripMenuItem
            // 
            this.replaceGCConnectorToolStripMenuItem.Name = "replaceGCConnectorToolStripMenuItem";
            this.replaceGCConnectorToolStripMenuItem.Text = "Replace &GC Connector...";
            this.replaceGCConnectorToolStripMenuItem.Click += new System.EventHandler(this.replaceGCConnectorToolStripMenuItem_Click);
            // 
            // txtReplaceGCConnector
            // 
            this.txtReplaceGCConnector.Enabled = false;
            this.txtReplaceGCConnector.Location = new System.Drawing.Point(96, 53);
            this.txtReplaceGCConnector.Name = "txtReplaceGCConnector";
            this.txtReplaceGCConnector.Size = new System.Drawing.Size(150, 20);
            this.txtReplaceGCConnector.TabIndex = 4;
            // 
            // rbSetGCConnectorDynamic
            // 
            this.rbSetGCConnectorDynamic.AutoSize = true;
            this.rbSetGCConnectorDynamic.Location = new System.Drawing.Point(8, 55);
            this.rbSetGCConnectorDynamic.Name = "rbSetGCConnectorDynamic";
            this.rbSetGCConnectorDynamic.Size = new System.Drawing.Size(82, 17);
            this.rbSetGCConnectorDynamic.TabIndex = 3;
            this.rbSetGCConnectorDynamic.Text = "Dynamic:";
            this.rbSetGCConnectorDynamic.UseVisualStyleBackColor = true;
            this.rbSetGCConnectorDynamic.CheckedChanged += new System.EventHandler(this.rbSetGCConnectorDynamic_CheckedChanged);
            // 
            // rbSetGCConnectorValue
            // 
            this.rbSetGCConnectorValue.AutoSize = true;
            this.rbSetGCConnectorValue.Location = new System.Drawing.Point(8, 29);
            this.rbSetGCConnectorValue.Name = "rbSetGCConnectorValue";
            this.rbSetGCConnectorValue.Size = new System.Drawing.Size(96, 17);
            this.rbSetGCConnectorValue.TabIndex = 1;
            this.rbSetGCConnectorValue.Text = "Connector:";
            this.rbSetGCConnectorValue.UseVisualStyleBackColor = true;
            this.rbSetGCConnectorValue.CheckedChanged += new System.EventHandler(this.rbSetGCConnectorValue_CheckedChanged);
            // 
            // pnlExternalScriptEditorMessage
            // 
            this.pnlExternalScriptEditorMessage.Controls.Add(this.lblExternalScriptEditorMessage);
            this.pnlExternalScriptEditorMessage.Controls.Add(this.btnCloseExternalScriptEditorMessage);
            this.pnlExternalScriptEditorMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlExternalScriptEditorMessage.Location = new System.Drawing.Point(200, 524);
            this.pnlExternalScriptEditorMessage.Name = "pnlExternalScriptEditorMessage";
            this.pnlExternalScriptEditorMessage.Size = new System.Drawing.Size(340, 48);
            this.pnlExternalScriptEditorMessage.TabIndex = 44;
            this.pnlExternalScriptEditorMessage.Visible = false;
            // 
            // lblExternalScriptEditorMessage
            // 
            this.lblExternalScriptEditorMessage.AutoSize = true;
            this.lblExternalScriptEditorMessage.Location = new System.Drawing.Point(8, 8);
            this.lblExternalScriptEditorMessage.Name = "lblExternalScriptEditorMessage";
            this.lblExternalScriptEditorMessage.Size = new System.Drawing.Size(309, 26);
            this.lblExternalScriptEditorMessage.TabIndex = 0;
            this.lblExternalScriptEditorMessage.Text = "The script is open in the external editor;\r\nsaving it there updates the box.";
            // 
            // cbUseExternalEditor
            // 
            this.cbUseExternalEditor.AutoSize = true;
            this.cbUseExternalEditor.Location = new System.Drawing.Point(8, 146);
            this.cbUseExternalEditor.Name = "cbUseExternalEditor";
            this.cbUseExternalEditor.Size = new System.Drawing.Size(509, 17);
            this.cbUseExternalEditor.TabIndex = 6;
            this.cbUseExternalEditor.Text = "Edit scripts in the external editor (set it in the script files menu)";
            this.cbUseExternalEditor.UseVisualStyleBackColor = true;
            // 
            // btnCloseExternalScriptEditorMessage
            // 
            this.btnCloseExternalScriptEditorMessage.Location = new System.Drawing.Point(292, 8);
            this.btnCloseExternalScriptEditorMessage.Name = "btnCloseExternalScriptEditorMessage";
            this.btnCloseExternalScriptEditorMessage.Size = new System.Drawing.Size(40, 23);
            this.btnCloseExternalScriptEditorMessage.TabIndex = 1;
            this.btnCloseExternalScriptEditorMessage.Text = "OK";
            this.btnCloseExternalScriptEditorMessage.UseVisualStyleBackColor = true;
            this.btnCloseExternalScriptEditorMessage.Click += new System.EventHandler(this.btnCloseExternalScriptEditorMessage_Click);
            // 
            // findUnusedButtonsToolStripMenuItem
            // 
            this.findUnusedButtonsToolStripMenuItem.Name = "findUnusedButtonsToolStripMenuItem";
            this.findUnusedButtonsToolStripMenuItem.Text = "&Unused Buttons...";
            this.findUnusedButtonsToolStripMenuItem.Click += new System.EventHandler(this.findUnusedButtonsToolStripMenuItem_Click);
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.tabPageServerSettings);
            this.tabSettings.Controls.Add(this.tabPagePrefs);
            this.tabSettings.Controls.Add(this.tabPageTools);
            this.tabSettings.Location = new System.Drawing.Point(8, 8);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Size = new System.Drawing.Size(532, 500);
            this.tabSettings.TabIndex = 0;
            // 
            // tabPageServerSettings
            // 
            this.tabPageServerSettings.Controls.Add(this.label4);
            this.tabPageServerSettings.Controls.Add(this.txtConfFilePath);
            this.tabPageServerSettings.Controls.Add(this.btnBrowserSettingsPath);
            this.tabPageServerSettings.Controls.Add(this.btnSetDefaultPath);
            this.tabPageServerSettings.Controls.Add(this.btnCopyConfigToPath);
            this.tabPageServerSettings.Controls.Add(this.btnRemoveDefaultPathFromMRU);
            this.tabPageServerSettings.Controls.Add(this.label10);
            this.tabPageServerSettings.Controls.Add(this.txtHostPort);
            this.tabPageServerSettings.Controls.Add(this.label6);
            this.tabPageServerSettings.Controls.Add(this.lstIRHardware);
            this.tabPageServerSettings.Controls.Add(this.cbIrc2);
            this.tabPageServerSettings.Controls.Add(this.cbEnableZeroConfig);
            this.tabPageServerSettings.Controls.Add(this.cbBlockSleep);
            this.tabPageServerSettings.Controls.Add(this.cbUSBUIRTBroadcast);
            this.tabPageServerSettings.Controls.Add(this.cbProtectWebRemote);
            this.tabPageServerSettings.Controls.Add(this.cbEnableIFTTT);
            this.tabPageServerSettings.Controls.Add(this.label78);
            this.tabPageServerSettings.Controls.Add(this.txtIFTTTKey);
            this.tabPageServerSettings.Controls.Add(this.cbNewVersionCheck);
            this.tabPageServerSettings.Controls.Add(this.cbMinimizeToTray);
            this.tabPageServerSettings.Controls.Add(this.cbStartGrabber);
            this.tabPageServerSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPageServerSettings.Name = "tabPageServerSettings";
            this.tabPageServerSettings.Size = new System.Drawing.Size(524, 474);
            this.tabPageServerSettings.TabIndex = 0;
            this.tabPageServerSettings.Text = "Server";
            this.tabPageServerSettings.UseVisualStyleBackColor = true;
            // 
            // tabPagePrefs
            // 
            this.tabPagePrefs.Controls.Add(this.cbUndockDeisgner);
            this.tabPagePrefs.Controls.Add(this.cbAnimateLayout);
            this.tabPagePrefs.Controls.Add(this.cbScaleLayout);
            this.tabPagePrefs.Controls.Add(this.cbToggleGroupEdit);
            this.tabPagePrefs.Controls.Add(this.cbShowLocationColor);
            this.tabPagePrefs.Controls.Add(this.cbEnableAHKQuickEdit);
            this.tabPagePrefs.Controls.Add(this.cbUseExternalEditor);
            this.tabPagePrefs.Controls.Add(this.lblDesignerGridSize);
            this.tabPagePrefs.Controls.Add(this.nudDesignerGridSize);
            this.tabPagePrefs.Controls.Add(this.label7);
            this.tabPagePrefs.Controls.Add(this.lstButtonPacks);
            this.tabPagePrefs.Controls.Add(this.btnAddButtonPack);
            this.tabPagePrefs.Controls.Add(this.btnRemoveButtonPack);
            this.tabPagePrefs.Location = new System.Drawing.Point(4, 22);
            this.tabPagePrefs.Name = "tabPagePrefs";
            this.tabPagePrefs.Size = new System.Drawing.Size(524, 474);
            this.tabPagePrefs.TabIndex = 1;
            this.tabPagePrefs.Text = "Preferences";
            this.tabPagePrefs.UseVisualStyleBackColor = true;
            // 
            // tabPageTools
            // 
            this.tabPageTools.Controls.Add(this.btnIPServersAndDeviceSettings);
            this.tabPageTools.Controls.Add(this.btnCustomJavascript);
            this.tabPageTools.Controls.Add(this.btnPropertyManager);
            this.tabPageTools.Controls.Add(this.btnTemplateManager);
            this.tabPageTools.Location = new System.Drawing.Point(4, 22);
            this.tabPageTools.Name = "tabPageTools";
            this.tabPageTools.Size = new System.Drawing.Size(524, 474);
            this.tabPageTools.TabIndex = 2;
            this.tabPageTools.Text = "Tools";
            this.tabPageTools.UseVisualStyleBackColor = true;
            // 
            // pnlFindUnusedButtons
            // 
            this.pnlFindUnusedButtons.Controls.Add(this.label202);
            this.pnlFindUnusedButtons.Controls.Add(this.rbFindUnusedButtonsDirect);
            this.pnlFindUnusedButtons.Controls.Add(this.rbFindUnusedButtonsRecursive);
            this.pnlFindUnusedButtons.Controls.Add(this.lblUnusedButtonsProgress);
            this.pnlFindUnusedButtons.Controls.Add(this.btnFindUnusedButtons);
            this.pnlFindUnusedButtons.Controls.Add(this.btnCancelFindUnusedButtons);
            this.pnlFindUnusedButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFindUnusedButtons.Location = new System.Drawing.Point(57, 64);
            this.pnlFindUnusedButtons.Name = "pnlFindUnusedButtons";
            this.pnlFindUnusedButtons.Size = new System.Drawing.Size(434, 123);
            this.pnlFindUnusedButtons.TabIndex = 30;
            this.pnlFindUnusedButtons.Visible = false;
            // 
            // lblUnusedButtonsProgress
            // 
            this.lblUnusedButtonsProgress.Location = new System.Drawing.Point(8, 73);
            this.lblUnusedButtonsProgress.Name = "lblUnusedButtonsProgress";
            this.lblUnusedButtonsProgress.Size = new System.Drawing.Size(400, 13);
            this.lblUnusedButtonsProgress.TabIndex = 3;
            this.lblUnusedButtonsProgress.Text = "";
            // 
            // label202
            // 
            this.label202.AutoSize = true;
            this.label202.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label202.Location = new System.Drawing.Point(8, 8);
            this.label202.Name = "label202";
            this.label202.Size = new System.Drawing.Size(295, 13);
            this.label202.TabIndex = 0;
            this.label202.Text = "Find buttons that no activity layout uses";
            // 
            // btnCancelFindUnusedButtons
            // 
            this.btnCancelFindUnusedButtons.Location = new System.Drawing.Point(89, 92);
            this.btnCancelFindUnusedButtons.Name = "btnCancelFindUnusedButtons";
            this.btnCancelFindUnusedButtons.Size = new System.Drawing.Size(75, 23);
            this.btnCancelFindUnusedButtons.TabIndex = 5;
            this.btnCancelFindUnusedButtons.Text = "Cancel";
            this.btnCancelFindUnusedButtons.UseVisualStyleBackColor = true;
            this.btnCancelFindUnusedButtons.Click += new System.EventHandler(this.btnCancelFindUnusedButtons_Click);
            // 
            // btnFindUnusedButtons
            // 
            this.btnFindUnusedButtons.Location = new System.Drawing.Point(8, 92);
            this.btnFindUnusedButtons.Name = "btnFindUnusedButtons";
            this.btnFindUnusedButtons.Size = new System.Drawing.Size(75, 23);
            this.btnFindUnusedButtons.TabIndex = 4;
            this.btnFindUnusedButtons.Text = "Find";
            this.btnFindUnusedButtons.UseVisualStyleBackColor = true;
            this.btnFindUnusedButtons.Click += new System.EventHandler(this.btnFindUnusedButtons_Click);
            // 
            // rbFindUnusedButtonsRecursive
            // 
            this.rbFindUnusedButtonsRecursive.AutoSize = true;
            this.rbFindUnusedButtonsRecursive.Location = new System.Drawing.Point(8, 50);
            this.rbFindUnusedButtonsRecursive.Name = "rbFindUnusedButtonsRecursive";
            this.rbFindUnusedButtonsRecursive.Size = new System.Drawing.Size(418, 17);
            this.rbFindUnusedButtonsRecursive.TabIndex = 2;
            this.rbFindUnusedButtonsRecursive.Text = "Also used through macros, gestures, sliders and spinners";
            this.rbFindUnusedButtonsRecursive.UseVisualStyleBackColor = true;
            // 
            // rbFindUnusedButtonsDirect
            // 
            this.rbFindUnusedButtonsDirect.AutoSize = true;
            this.rbFindUnusedButtonsDirect.Checked = true;
            this.rbFindUnusedButtonsDirect.Location = new System.Drawing.Point(8, 27);
            this.rbFindUnusedButtonsDirect.Name = "rbFindUnusedButtonsDirect";
            this.rbFindUnusedButtonsDirect.Size = new System.Drawing.Size(215, 17);
            this.rbFindUnusedButtonsDirect.TabIndex = 1;
            this.rbFindUnusedButtonsDirect.Text = "Placed directly in a layout";
            this.rbFindUnusedButtonsDirect.UseVisualStyleBackColor = true;
            // 
            // pnlDefineTextField
            // 
            this.pnlDefineTextField.Controls.Add(this.lblTextFieldButtonName);
            this.pnlDefineTextField.Controls.Add(this.label206);
            this.pnlDefineTextField.Controls.Add(this.cbKeyboardType);
            this.pnlDefineTextField.Controls.Add(this.label207);
            this.pnlDefineTextField.Controls.Add(this.cbReturnKeyType);
            this.pnlDefineTextField.Controls.Add(this.cbSpellCheck);
            this.pnlDefineTextField.Controls.Add(this.cbProcessKeystrokes);
            this.pnlDefineTextField.Controls.Add(this.label208);
            this.pnlDefineTextField.Controls.Add(this.btnEditTextFieldKeyScript);
            this.pnlDefineTextField.Controls.Add(this.txtKeyScript);
            this.pnlDefineTextField.Controls.Add(this.label209);
            this.pnlDefineTextField.Controls.Add(this.btnEditTextFieldReturnKeyScript);
            this.pnlDefineTextField.Controls.Add(this.txtReturnKeyScript);
            this.pnlDefineTextField.Controls.Add(this.btnSaveTextField);
            this.pnlDefineTextField.Controls.Add(this.btnCancelTextField);
            this.pnlDefineTextField.Location = new System.Drawing.Point(0, 24);
            this.pnlDefineTextField.Name = "pnlDefineTextField";
            this.pnlDefineTextField.Size = new System.Drawing.Size(548, 554);
            this.pnlDefineTextField.TabIndex = 61;
            this.pnlDefineTextField.Visible = false;
            // 
            // cbProcessKeystrokes
            // 
            this.cbProcessKeystrokes.AutoSize = true;
            this.cbProcessKeystrokes.Location = new System.Drawing.Point(138, 81);
            this.cbProcessKeystrokes.Name = "cbProcessKeystrokes";
            this.cbProcessKeystrokes.Size = new System.Drawing.Size(166, 17);
            this.cbProcessKeystrokes.TabIndex = 6;
            this.cbProcessKeystrokes.Text = "Send every keystroke";
            this.cbProcessKeystrokes.UseVisualStyleBackColor = true;
            // 
            // cbSpellCheck
            // 
            this.cbSpellCheck.AutoSize = true;
            this.cbSpellCheck.Location = new System.Drawing.Point(8, 81);
            this.cbSpellCheck.Name = "cbSpellCheck";
            this.cbSpellCheck.Size = new System.Drawing.Size(124, 17);
            this.cbSpellCheck.TabIndex = 5;
            this.cbSpellCheck.Text = "Spell checking";
            this.cbSpellCheck.UseVisualStyleBackColor = true;
            // 
            // cbKeyboardType
            // 
            this.cbKeyboardType.Items.AddRange(new object[] {
            "Default",
            "Number Pad",
            "Decimal Pad"});
            this.cbKeyboardType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKeyboardType.Location = new System.Drawing.Point(84, 27);
            this.cbKeyboardType.Name = "cbKeyboardType";
            this.cbKeyboardType.Size = new System.Drawing.Size(150, 21);
            this.cbKeyboardType.TabIndex = 2;
            // 
            // btnEditTextFieldReturnKeyScript
            // 
            this.btnEditTextFieldReturnKeyScript.Location = new System.Drawing.Point(478, 289);
            this.btnEditTextFieldReturnKeyScript.Name = "btnEditTextFieldReturnKeyScript";
            this.btnEditTextFieldReturnKeyScript.Size = new System.Drawing.Size(60, 23);
            this.btnEditTextFieldReturnKeyScript.TabIndex = 11;
            this.btnEditTextFieldReturnKeyScript.Text = "Edit...";
            this.btnEditTextFieldReturnKeyScript.UseVisualStyleBackColor = true;
            this.btnEditTextFieldReturnKeyScript.Click += new System.EventHandler(this.btnEditTextFieldReturnKeyScript_Click);
            // 
            // txtReturnKeyScript
            // 
            this.txtReturnKeyScript.Location = new System.Drawing.Point(8, 318);
            this.txtReturnKeyScript.Multiline = true;
            this.txtReturnKeyScript.Name = "txtReturnKeyScript";
            this.txtReturnKeyScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReturnKeyScript.Size = new System.Drawing.Size(530, 150);
            this.txtReturnKeyScript.TabIndex = 12;
            // 
            // label208
            // 
            this.label208.AutoSize = true;
            this.label208.Location = new System.Drawing.Point(8, 107);
            this.label208.Name = "label208";
            this.label208.Size = new System.Drawing.Size(85, 13);
            this.label208.TabIndex = 7;
            this.label208.Text = "Key script:";
            // 
            // btnEditTextFieldKeyScript
            // 
            this.btnEditTextFieldKeyScript.Location = new System.Drawing.Point(478, 104);
            this.btnEditTextFieldKeyScript.Name = "btnEditTextFieldKeyScript";
            this.btnEditTextFieldKeyScript.Size = new System.Drawing.Size(60, 23);
            this.btnEditTextFieldKeyScript.TabIndex = 8;
            this.btnEditTextFieldKeyScript.Text = "Edit...";
            this.btnEditTextFieldKeyScript.UseVisualStyleBackColor = true;
            this.btnEditTextFieldKeyScript.Click += new System.EventHandler(this.btnEditTextFieldKeyScript_Click);
            // 
            // txtKeyScript
            // 
            this.txtKeyScript.Location = new System.Drawing.Point(8, 133);
            this.txtKeyScript.Multiline = true;
            this.txtKeyScript.Name = "txtKeyScript";
            this.txtKeyScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtKeyScript.Size = new System.Drawing.Size(530, 150);
            this.txtKeyScript.TabIndex = 9;
            // 
            // label209
            // 
            this.label209.AutoSize = true;
            this.label209.Location = new System.Drawing.Point(8, 292);
            this.label209.Name = "label209";
            this.label209.Size = new System.Drawing.Size(134, 13);
            this.label209.TabIndex = 10;
            this.label209.Text = "Return key script:";
            // 
            // label206
            // 
            this.label206.Location = new System.Drawing.Point(8, 30);
            this.label206.Name = "label206";
            this.label206.Size = new System.Drawing.Size(70, 13);
            this.label206.TabIndex = 1;
            this.label206.Text = "Keyboard:";
            // 
            // lblTextFieldButtonName
            // 
            this.lblTextFieldButtonName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTextFieldButtonName.Location = new System.Drawing.Point(8, 8);
            this.lblTextFieldButtonName.Name = "lblTextFieldButtonName";
            this.lblTextFieldButtonName.Size = new System.Drawing.Size(530, 13);
            this.lblTextFieldButtonName.TabIndex = 0;
            this.lblTextFieldButtonName.Text = "Button:";
            // 
            // btnCancelTextField
            // 
            this.btnCancelTextField.Location = new System.Drawing.Point(89, 474);
            this.btnCancelTextField.Name = "btnCancelTextField";
            this.btnCancelTextField.Size = new System.Drawing.Size(75, 23);
            this.btnCancelTextField.TabIndex = 14;
            this.btnCancelTextField.Text = "Cancel";
            this.btnCancelTextField.UseVisualStyleBackColor = true;
            this.btnCancelTextField.Click += new System.EventHandler(this.btnCancelTextField_Click);
            // 
            // btnSaveTextField
            // 
            this.btnSaveTextField.Location = new System.Drawing.Point(8, 474);
            this.btnSaveTextField.Name = "btnSaveTextField";
            this.btnSaveTextField.Size = new System.Drawing.Size(75, 23);
            this.btnSaveTextField.TabIndex = 13;
            this.btnSaveTextField.Text = "OK";
            this.btnSaveTextField.UseVisualStyleBackColor = true;
            this.btnSaveTextField.Click += new System.EventHandler(this.btnSaveTextField_Click);
            // 
            // cbReturnKeyType
            // 
            this.cbReturnKeyType.Items.AddRange(new object[] {
            "Default",
            "Done",
            "Go",
            "Next",
            "Send"});
            this.cbReturnKeyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReturnKeyType.Location = new System.Drawing.Point(84, 54);
            this.cbReturnKeyType.Name = "cbReturnKeyType";
            this.cbReturnKeyType.Size = new System.Drawing.Size(150, 21);
            this.cbReturnKeyType.TabIndex = 4;
            // 
            // label207
            // 
            this.label207.Location = new System.Drawing.Point(8, 57);
            this.label207.Name = "label207";
            this.label207.Size = new System.Drawing.Size(70, 13);
            this.label207.TabIndex = 3;
            this.label207.Text = "Return key:";
            // 
            // importIconImagesToolStripMenuItem
            // 
            this.importIconImagesToolStripMenuItem.Name = "importIconImagesToolStripMenuItem";
            this.importIconImagesToolStripMenuItem.Text = "Import &Icons...";
            this.importIconImagesToolStripMenuItem.Click += new System.EventHandler(this.importIconImagesToolStripMenuItem_Click);
            // 
            // btnConfirmImportIcons
            // 
            this.btnConfirmImportIcons.Location = new System.Drawing.Point(8, 77);
            this.btnConfirmImportIcons.Name = "btnConfirmImportIcons";
            this.btnConfirmImportIcons.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmImportIcons.TabIndex = 4;
            this.btnConfirmImportIcons.Text = "Import";
            this.btnConfirmImportIcons.UseVisualStyleBackColor = true;
            this.btnConfirmImportIcons.Click += new System.EventHandler(this.btnConfirmImportIcons_Click);
            // 
            // btnCancelImportIcons
            // 
            this.btnCancelImportIcons.Location = new System.Drawing.Point(89, 77);
            this.btnCancelImportIcons.Name = "btnCancelImportIcons";
            this.btnCancelImportIcons.Size = new System.Drawing.Size(75, 23);
            this.btnCancelImportIcons.TabIndex = 5;
            this.btnCancelImportIcons.Text = "Cancel";
            this.btnCancelImportIcons.UseVisualStyleBackColor = true;
            this.btnCancelImportIcons.Click += new System.EventHandler(this.btnCancelImportIcons_Click);
            // 
            // label215
            // 
            this.label215.AutoSize = true;
            this.label215.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label215.Location = new System.Drawing.Point(8, 8);
            this.label215.Name = "label215";
            this.label215.Size = new System.Drawing.Size(134, 13);
            this.label215.TabIndex = 0;
            this.label215.Text = "Import icon images";
            // 
            // label214
            // 
            this.label214.Location = new System.Drawing.Point(8, 30);
            this.label214.Name = "label214";
            this.label214.Size = new System.Drawing.Size(95, 13);
            this.label214.TabIndex = 1;
            this.label214.Text = "Into icon folder:";
            // 
            // cbImportIconFolders
            // 
            this.cbImportIconFolders.Location = new System.Drawing.Point(109, 27);
            this.cbImportIconFolders.Name = "cbImportIconFolders";
            this.cbImportIconFolders.Size = new System.Drawing.Size(250, 21);
            this.cbImportIconFolders.TabIndex = 2;
            // 
            // cbIgnoreDuplicateButtons
            // 
            this.cbIgnoreDuplicateButtons.AutoSize = true;
            this.cbIgnoreDuplicateButtons.Location = new System.Drawing.Point(8, 54);
            this.cbIgnoreDuplicateButtons.Name = "cbIgnoreDuplicateButtons";
            this.cbIgnoreDuplicateButtons.Size = new System.Drawing.Size(229, 17);
            this.cbIgnoreDuplicateButtons.TabIndex = 3;
            this.cbIgnoreDuplicateButtons.Text = "Skip icons that already exist";
            this.cbIgnoreDuplicateButtons.UseVisualStyleBackColor = true;
            // 
            // pnlImportIcons
            // 
            this.pnlImportIcons.Controls.Add(this.label215);
            this.pnlImportIcons.Controls.Add(this.label214);
            this.pnlImportIcons.Controls.Add(this.cbImportIconFolders);
            this.pnlImportIcons.Controls.Add(this.cbIgnoreDuplicateButtons);
            this.pnlImportIcons.Controls.Add(this.btnConfirmImportIcons);
            this.pnlImportIcons.Controls.Add(this.btnCancelImportIcons);
            this.pnlImportIcons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlImportIcons.Location = new System.Drawing.Point(90, 64);
            this.pnlImportIcons.Name = "pnlImportIcons";
            this.pnlImportIcons.Size = new System.Drawing.Size(367, 108);
            this.pnlImportIcons.TabIndex = 43;
            this.pnlImportIcons.Visible = false;
            // 
            // pnlDefineLinkButton
            // 
            this.pnlDefineLinkButton.Controls.Add(this.lblLinkButtonName);
            this.pnlDefineLinkButton.Controls.Add(this.label217);
            this.pnlDefineLinkButton.Controls.Add(this.cbLinkToActivity);
            this.pnlDefineLinkButton.Controls.Add(this.cbDynamicLinkButton);
            this.pnlDefineLinkButton.Controls.Add(this.cbRetainHistoryLinkButton);
            this.pnlDefineLinkButton.Controls.Add(this.rbDisableCustomLinkTransitions);
            this.pnlDefineLinkButton.Controls.Add(this.rbEnableCustomTransition);
            this.pnlDefineLinkButton.Controls.Add(this.rbBackgroundLinkButton);
            this.pnlDefineLinkButton.Controls.Add(this.rbPopoverLinkButton);
            this.pnlDefineLinkButton.Controls.Add(this.gbLinkCustomTransition);
            this.pnlDefineLinkButton.Controls.Add(this.label218);
            this.pnlDefineLinkButton.Controls.Add(this.btnEditLinkButtonPreScript);
            this.pnlDefineLinkButton.Controls.Add(this.txtLinkButtonPreScript);
            this.pnlDefineLinkButton.Controls.Add(this.btnConfirmLinkButtonConfig);
            this.pnlDefineLinkButton.Controls.Add(this.btnCancelLinkButtonConfig);
            this.pnlDefineLinkButton.Location = new System.Drawing.Point(0, 24);
            this.pnlDefineLinkButton.Name = "pnlDefineLinkButton";
            this.pnlDefineLinkButton.Size = new System.Drawing.Size(548, 554);
            this.pnlDefineLinkButton.TabIndex = 62;
            this.pnlDefineLinkButton.Visible = false;
            // 
            // rbLinkTransitionZoomFromViewCenter
            // 
            this.rbLinkTransitionZoomFromViewCenter.AutoSize = true;
            this.rbLinkTransitionZoomFromViewCenter.Location = new System.Drawing.Point(345, 22);
            this.rbLinkTransitionZoomFromViewCenter.Name = "rbLinkTransitionZoomFromViewCenter";
            this.rbLinkTransitionZoomFromViewCenter.Size = new System.Drawing.Size(103, 17);
            this.rbLinkTransitionZoomFromViewCenter.TabIndex = 5;
            this.rbLinkTransitionZoomFromViewCenter.Text = "From center";
            this.rbLinkTransitionZoomFromViewCenter.UseVisualStyleBackColor = true;
            this.rbLinkTransitionZoomFromViewCenter.Visible = false;
            // 
            // rbLinkTransitionPush
            // 
            this.rbLinkTransitionPush.AutoSize = true;
            this.rbLinkTransitionPush.Location = new System.Drawing.Point(341, 22);
            this.rbLinkTransitionPush.Name = "rbLinkTransitionPush";
            this.rbLinkTransitionPush.Size = new System.Drawing.Size(54, 17);
            this.rbLinkTransitionPush.TabIndex = 3;
            this.rbLinkTransitionPush.Text = "Push";
            this.rbLinkTransitionPush.UseVisualStyleBackColor = true;
            this.rbLinkTransitionPush.Visible = false;
            // 
            // rbLinkTransitionZoomFromButton
            // 
            this.rbLinkTransitionZoomFromButton.AutoSize = true;
            this.rbLinkTransitionZoomFromButton.Location = new System.Drawing.Point(260, 22);
            this.rbLinkTransitionZoomFromButton.Name = "rbLinkTransitionZoomFromButton";
            this.rbLinkTransitionZoomFromButton.Size = new System.Drawing.Size(103, 17);
            this.rbLinkTransitionZoomFromButton.TabIndex = 4;
            this.rbLinkTransitionZoomFromButton.Text = "From button";
            this.rbLinkTransitionZoomFromButton.UseVisualStyleBackColor = true;
            this.rbLinkTransitionZoomFromButton.Visible = false;
            // 
            // rbLinkTransitionOverlay
            // 
            this.rbLinkTransitionOverlay.AutoSize = true;
            this.rbLinkTransitionOverlay.Location = new System.Drawing.Point(260, 22);
            this.rbLinkTransitionOverlay.Name = "rbLinkTransitionOverlay";
            this.rbLinkTransitionOverlay.Size = new System.Drawing.Size(75, 17);
            this.rbLinkTransitionOverlay.TabIndex = 2;
            this.rbLinkTransitionOverlay.Text = "Overlay";
            this.rbLinkTransitionOverlay.UseVisualStyleBackColor = true;
            this.rbLinkTransitionOverlay.Visible = false;
            // 
            // cbRetainHistoryLinkButton
            // 
            this.cbRetainHistoryLinkButton.AutoSize = true;
            this.cbRetainHistoryLinkButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRetainHistoryLinkButton.Checked = true;
            this.cbRetainHistoryLinkButton.Location = new System.Drawing.Point(8, 54);
            this.cbRetainHistoryLinkButton.Name = "cbRetainHistoryLinkButton";
            this.cbRetainHistoryLinkButton.Size = new System.Drawing.Size(187, 17);
            this.cbRetainHistoryLinkButton.TabIndex = 4;
            this.cbRetainHistoryLinkButton.Text = "Keep navigation history";
            this.cbRetainHistoryLinkButton.UseVisualStyleBackColor = true;
            // 
            // cbDynamicLinkButton
            // 
            this.cbDynamicLinkButton.AutoSize = true;
            this.cbDynamicLinkButton.Location = new System.Drawing.Point(450, 29);
            this.cbDynamicLinkButton.Name = "cbDynamicLinkButton";
            this.cbDynamicLinkButton.Size = new System.Drawing.Size(75, 17);
            this.cbDynamicLinkButton.TabIndex = 3;
            this.cbDynamicLinkButton.Text = "Dynamic";
            this.cbDynamicLinkButton.UseVisualStyleBackColor = true;
            this.cbDynamicLinkButton.CheckedChanged += new System.EventHandler(this.cbDynamicLinkButton_CheckChanged);
            // 
            // cbLinkToActivity
            // 
            this.cbLinkToActivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLinkToActivity.Location = new System.Drawing.Point(64, 27);
            this.cbLinkToActivity.Name = "cbLinkToActivity";
            this.cbLinkToActivity.Size = new System.Drawing.Size(380, 21);
            this.cbLinkToActivity.TabIndex = 2;
            this.cbLinkToActivity.SelectedValueChanged += new System.EventHandler(this.cbLinkToActivity_SelectedValueChanged);
            // 
            // label210
            // 
            this.label210.Location = new System.Drawing.Point(8, 23);
            this.label210.Name = "label210";
            this.label210.Size = new System.Drawing.Size(60, 13);
            this.label210.TabIndex = 0;
            this.label210.Text = "Transition:";
            // 
            // cbLinkButtonTransitionType
            // 
            this.cbLinkButtonTransitionType.Items.AddRange(new object[] {
            "Slide in left",
            "Slide in right",
            "Slide in up",
            "Slide in down",
            "Zoom in",
            "Flip from left",
            "Flip from right",
            "Flip from top",
            "Flip from bottom",
            "Curl up",
            "Curl down",
            "Dissolve"});
            this.cbLinkButtonTransitionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLinkButtonTransitionType.Location = new System.Drawing.Point(74, 20);
            this.cbLinkButtonTransitionType.Name = "cbLinkButtonTransitionType";
            this.cbLinkButtonTransitionType.Size = new System.Drawing.Size(180, 21);
            this.cbLinkButtonTransitionType.TabIndex = 1;
            this.cbLinkButtonTransitionType.SelectedIndexChanged += new System.EventHandler(this.cbLinkButtonTransitionType_SelectedIndexChanged);
            // 
            // btnEditLinkButtonPreScript
            // 
            this.btnEditLinkButtonPreScript.Location = new System.Drawing.Point(478, 206);
            this.btnEditLinkButtonPreScript.Name = "btnEditLinkButtonPreScript";
            this.btnEditLinkButtonPreScript.Size = new System.Drawing.Size(60, 23);
            this.btnEditLinkButtonPreScript.TabIndex = 11;
            this.btnEditLinkButtonPreScript.Text = "Edit...";
            this.btnEditLinkButtonPreScript.UseVisualStyleBackColor = true;
            this.btnEditLinkButtonPreScript.Click += new System.EventHandler(this.btnEditLinkButtonPreScript_Click);
            // 
            // txtLinkButtonPreScript
            // 
            this.txtLinkButtonPreScript.Location = new System.Drawing.Point(8, 235);
            this.txtLinkButtonPreScript.Multiline = true;
            this.txtLinkButtonPreScript.Name = "txtLinkButtonPreScript";
            this.txtLinkButtonPreScript.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLinkButtonPreScript.Size = new System.Drawing.Size(530, 150);
            this.txtLinkButtonPreScript.TabIndex = 12;
            // 
            // label217
            // 
            this.label217.Location = new System.Drawing.Point(8, 30);
            this.label217.Name = "label217";
            this.label217.Size = new System.Drawing.Size(50, 13);
            this.label217.TabIndex = 1;
            this.label217.Text = "Link to:";
            // 
            // label218
            // 
            this.label218.AutoSize = true;
            this.label218.Location = new System.Drawing.Point(8, 209);
            this.label218.Name = "label218";
            this.label218.Size = new System.Drawing.Size(85, 13);
            this.label218.TabIndex = 10;
            this.label218.Text = "Pre-Script:";
            // 
            // lblLinkButtonName
            // 
            this.lblLinkButtonName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinkButtonName.Location = new System.Drawing.Point(8, 8);
            this.lblLinkButtonName.Name = "lblLinkButtonName";
            this.lblLinkButtonName.Size = new System.Drawing.Size(530, 13);
            this.lblLinkButtonName.TabIndex = 0;
            this.lblLinkButtonName.Text = "Button:";
            // 
            // btnCancelLinkButtonConfig
            // 
            this.btnCancelLinkButtonConfig.Location = new System.Drawing.Point(89, 391);
            this.btnCancelLinkButtonConfig.Name = "btnCancelLinkButtonConfig";
            this.btnCancelLinkButtonConfig.Size = new System.Drawing.Size(75, 23);
            this.btnCancelLinkButtonConfig.TabIndex = 14;
            this.btnCancelLinkButtonConfig.Text = "Cancel";
            this.btnCancelLinkButtonConfig.UseVisualStyleBackColor = true;
            this.btnCancelLinkButtonConfig.Click += new System.EventHandler(this.btnCancelLinkButtonConfig_Click);
            // 
            // btnConfirmLinkButtonConfig
            // 
            this.btnConfirmLinkButtonConfig.Location = new System.Drawing.Point(8, 391);
            this.btnConfirmLinkButtonConfig.Name = "btnConfirmLinkButtonConfig";
            this.btnConfirmLinkButtonConfig.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmLinkButtonConfig.TabIndex = 13;
            this.btnConfirmLinkButtonConfig.Text = "OK";
            this.btnConfirmLinkButtonConfig.UseVisualStyleBackColor = true;
            this.btnConfirmLinkButtonConfig.Click += new System.EventHandler(this.btnConfirmLinkButtonConfig_Click);
            // 
            // lblDesignerGridSize
            // 
            this.lblDesignerGridSize.Location = new System.Drawing.Point(8, 172);
            this.lblDesignerGridSize.Name = "lblDesignerGridSize";
            this.lblDesignerGridSize.Size = new System.Drawing.Size(110, 13);
            this.lblDesignerGridSize.TabIndex = 7;
            this.lblDesignerGridSize.Text = "Designer grid size:";
            // 
            // nudDesignerGridSize
            // 
            this.nudDesignerGridSize.Location = new System.Drawing.Point(124, 169);
            this.nudDesignerGridSize.Maximum = 100;
            this.nudDesignerGridSize.Minimum = 1;
            this.nudDesignerGridSize.Name = "nudDesignerGridSize";
            this.nudDesignerGridSize.Size = new System.Drawing.Size(60, 20);
            this.nudDesignerGridSize.TabIndex = 8;
            this.nudDesignerGridSize.Value = 10;
            // 
            // rbGestureMousePadExternal
            // 
            this.rbGestureMousePadExternal.AutoSize = true;
            this.rbGestureMousePadExternal.Enabled = false;
            this.rbGestureMousePadExternal.Location = new System.Drawing.Point(239, 259);
            this.rbGestureMousePadExternal.Name = "rbGestureMousePadExternal";
            this.rbGestureMousePadExternal.Size = new System.Drawing.Size(173, 17);
            this.rbGestureMousePadExternal.TabIndex = 45;
            this.rbGestureMousePadExternal.Text = "External mouse server";
            this.rbGestureMousePadExternal.UseVisualStyleBackColor = true;
            // 
            // rbGestureMousePadInternal
            // 
            this.rbGestureMousePadInternal.AutoSize = true;
            this.rbGestureMousePadInternal.Checked = true;
            this.rbGestureMousePadInternal.Enabled = false;
            this.rbGestureMousePadInternal.Location = new System.Drawing.Point(109, 259);
            this.rbGestureMousePadInternal.Name = "rbGestureMousePadInternal";
            this.rbGestureMousePadInternal.Size = new System.Drawing.Size(124, 17);
            this.rbGestureMousePadInternal.TabIndex = 44;
            this.rbGestureMousePadInternal.Text = "Built-in mouse";
            this.rbGestureMousePadInternal.UseVisualStyleBackColor = true;
            // 
            // btnTestButtonCommand
            // 
            this.btnTestButtonCommand.Location = new System.Drawing.Point(463, 27);
            this.btnTestButtonCommand.Name = "btnTestButtonCommand";
            this.btnTestButtonCommand.Size = new System.Drawing.Size(75, 23);
            this.btnTestButtonCommand.TabIndex = 2;
            this.btnTestButtonCommand.Text = "Test";
            this.btnTestButtonCommand.UseVisualStyleBackColor = true;
            this.btnTestButtonCommand.Click += new System.EventHandler(this.btnTestButtonCommand_Click);
            // 
            // gbLinkCustomTransition
            // 
            this.gbLinkCustomTransition.Controls.Add(this.label210);
            this.gbLinkCustomTransition.Controls.Add(this.cbLinkButtonTransitionType);
            this.gbLinkCustomTransition.Controls.Add(this.rbLinkTransitionOverlay);
            this.gbLinkCustomTransition.Controls.Add(this.rbLinkTransitionPush);
            this.gbLinkCustomTransition.Controls.Add(this.rbLinkTransitionZoomFromButton);
            this.gbLinkCustomTransition.Controls.Add(this.rbLinkTransitionZoomFromViewCenter);
            this.gbLinkCustomTransition.Controls.Add(this.lblTransitionDuration);
            this.gbLinkCustomTransition.Controls.Add(this.tbTransitionDuration);
            this.gbLinkCustomTransition.Controls.Add(this.lblTransitionDurationValue);
            this.gbLinkCustomTransition.Enabled = false;
            this.gbLinkCustomTransition.Location = new System.Drawing.Point(8, 100);
            this.gbLinkCustomTransition.Name = "gbLinkCustomTransition";
            this.gbLinkCustomTransition.Size = new System.Drawing.Size(530, 100);
            this.gbLinkCustomTransition.TabIndex = 9;
            this.gbLinkCustomTransition.Text = "Custom transition";
            // 
            // tbTransitionDuration
            // 
            this.tbTransitionDuration.Location = new System.Drawing.Point(74, 47);
            this.tbTransitionDuration.Maximum = 50;
            this.tbTransitionDuration.Minimum = 1;
            this.tbTransitionDuration.Name = "tbTransitionDuration";
            this.tbTransitionDuration.Size = new System.Drawing.Size(300, 45);
            this.tbTransitionDuration.TabIndex = 7;
            this.tbTransitionDuration.TickFrequency = 5;
            this.tbTransitionDuration.Value = 3;
            this.tbTransitionDuration.Scroll += new System.EventHandler(this.tbTransitionDuration_Scroll);
            // 
            // lblTransitionDuration
            // 
            this.lblTransitionDuration.Location = new System.Drawing.Point(8, 47);
            this.lblTransitionDuration.Name = "lblTransitionDuration";
            this.lblTransitionDuration.Size = new System.Drawing.Size(60, 13);
            this.lblTransitionDuration.TabIndex = 6;
            this.lblTransitionDuration.Text = "Duration:";
            // 
            // lblTransitionDurationValue
            // 
            this.lblTransitionDurationValue.Location = new System.Drawing.Point(380, 47);
            this.lblTransitionDurationValue.Name = "lblTransitionDurationValue";
            this.lblTransitionDurationValue.Size = new System.Drawing.Size(40, 13);
            this.lblTransitionDurationValue.TabIndex = 8;
            this.lblTransitionDurationValue.Text = "";
            // 
            // rbEnableCustomTransition
            // 
            this.rbEnableCustomTransition.AutoSize = true;
            this.rbEnableCustomTransition.Location = new System.Drawing.Point(166, 77);
            this.rbEnableCustomTransition.Name = "rbEnableCustomTransition";
            this.rbEnableCustomTransition.Size = new System.Drawing.Size(145, 17);
            this.rbEnableCustomTransition.TabIndex = 6;
            this.rbEnableCustomTransition.Text = "Custom transition";
            this.rbEnableCustomTransition.UseVisualStyleBackColor = true;
            this.rbEnableCustomTransition.CheckedChanged += new System.EventHandler(this.rbEnableCustomTransition_CheckedChanged);
            // 
            // rbPopoverLinkButton
            // 
            this.rbPopoverLinkButton.AutoSize = true;
            this.rbPopoverLinkButton.Location = new System.Drawing.Point(419, 77);
            this.rbPopoverLinkButton.Name = "rbPopoverLinkButton";
            this.rbPopoverLinkButton.Size = new System.Drawing.Size(75, 17);
            this.rbPopoverLinkButton.TabIndex = 8;
            this.rbPopoverLinkButton.Text = "Popover";
            this.rbPopoverLinkButton.UseVisualStyleBackColor = true;
            this.rbPopoverLinkButton.CheckedChanged += new System.EventHandler(this.rbPopoverLinkButton_CheckedChanged);
            // 
            // rbBackgroundLinkButton
            // 
            this.rbBackgroundLinkButton.AutoSize = true;
            this.rbBackgroundLinkButton.Location = new System.Drawing.Point(317, 77);
            this.rbBackgroundLinkButton.Name = "rbBackgroundLinkButton";
            this.rbBackgroundLinkButton.Size = new System.Drawing.Size(96, 17);
            this.rbBackgroundLinkButton.TabIndex = 7;
            this.rbBackgroundLinkButton.Text = "Background";
            this.rbBackgroundLinkButton.UseVisualStyleBackColor = true;
            this.rbBackgroundLinkButton.CheckedChanged += new System.EventHandler(this.rbBackgroundLinkButton_CheckedChanged);
            // 
            // rbDisableCustomLinkTransitions
            // 
            this.rbDisableCustomLinkTransitions.AutoSize = true;
            this.rbDisableCustomLinkTransitions.Checked = true;
            this.rbDisableCustomLinkTransitions.Location = new System.Drawing.Point(8, 77);
            this.rbDisableCustomLinkTransitions.Name = "rbDisableCustomLinkTransitions";
            this.rbDisableCustomLinkTransitions.Size = new System.Drawing.Size(152, 17);
            this.rbDisableCustomLinkTransitions.TabIndex = 5;
            this.rbDisableCustomLinkTransitions.Text = "Default transition";
            this.rbDisableCustomLinkTransitions.UseVisualStyleBackColor = true;
            // 
            // cbHttpRequestHTTPS
            // 
            this.cbHttpRequestHTTPS.AutoSize = true;
            this.cbHttpRequestHTTPS.Location = new System.Drawing.Point(356, 29);
            this.cbHttpRequestHTTPS.Name = "cbHttpRequestHTTPS";
            this.cbHttpRequestHTTPS.Size = new System.Drawing.Size(61, 17);
            this.cbHttpRequestHTTPS.TabIndex = 4;
            this.cbHttpRequestHTTPS.Text = "HTTPS";
            this.cbHttpRequestHTTPS.UseVisualStyleBackColor = true;
            this.cbHttpRequestHTTPS.Click += new System.EventHandler(this.cbHttpRequestHTTPS_Click);
            // 
            // cbMacroMessage
            // 
            this.cbMacroMessage.AutoSize = true;
            this.cbMacroMessage.Location = new System.Drawing.Point(384, 292);
            this.cbMacroMessage.Name = "cbMacroMessage";
            this.cbMacroMessage.Size = new System.Drawing.Size(110, 17);
            this.cbMacroMessage.TabIndex = 18;
            this.cbMacroMessage.Text = "Show message";
            this.cbMacroMessage.UseVisualStyleBackColor = true;
            this.cbMacroMessage.Visible = false;
            // 
            // btnEditButtonHtmlText
            // 
            this.btnEditButtonHtmlText.Enabled = false;
            this.btnEditButtonHtmlText.Location = new System.Drawing.Point(169, 46);
            this.btnEditButtonHtmlText.Name = "btnEditButtonHtmlText";
            this.btnEditButtonHtmlText.Size = new System.Drawing.Size(55, 23);
            this.btnEditButtonHtmlText.TabIndex = 4;
            this.btnEditButtonHtmlText.Text = "Edit...";
            this.btnEditButtonHtmlText.UseVisualStyleBackColor = true;
            this.btnEditButtonHtmlText.Click += new System.EventHandler(this.btnEditButtonHtmlText_Click);
            // 
            // lblHttpUrlDisplay
            // 
            this.lblHttpUrlDisplay.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblHttpUrlDisplay.Location = new System.Drawing.Point(8, 177);
            this.lblHttpUrlDisplay.Name = "lblHttpUrlDisplay";
            this.lblHttpUrlDisplay.Size = new System.Drawing.Size(530, 30);
            this.lblHttpUrlDisplay.TabIndex = 16;
            this.lblHttpUrlDisplay.Text = "";
            this.lblHttpUrlDisplay.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lblHttpUrlDisplay_MouseDoubleClick);
            // 
            // rbActivityTypeWatch
            // 
            this.rbActivityTypeWatch.AutoSize = true;
            this.rbActivityTypeWatch.Location = new System.Drawing.Point(138, 6);
            this.rbActivityTypeWatch.Name = "rbActivityTypeWatch";
            this.rbActivityTypeWatch.Size = new System.Drawing.Size(61, 17);
            this.rbActivityTypeWatch.TabIndex = 2;
            this.rbActivityTypeWatch.Text = "Watch";
            this.rbActivityTypeWatch.UseVisualStyleBackColor = true;
            this.rbActivityTypeWatch.CheckedChanged += new System.EventHandler(this.rbActivityTypeWatch_CheckedChanged);
            // 
            // cbWatchActivityType
            // 
            this.cbWatchActivityType.Items.AddRange(new object[] {
            "List 1",
            "List 2",
            "List 3",
            "Grid"});
            this.cbWatchActivityType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWatchActivityType.Enabled = false;
            this.cbWatchActivityType.Location = new System.Drawing.Point(205, 4);
            this.cbWatchActivityType.Name = "cbWatchActivityType";
            this.cbWatchActivityType.Size = new System.Drawing.Size(90, 21);
            this.cbWatchActivityType.TabIndex = 3;
            this.cbWatchActivityType.SelectedIndexChanged += new System.EventHandler(this.cbWatchActivityType_SelectedIndexChanged);
            // 
            // pnlWatchIndex
            // 
            this.pnlWatchIndex.Controls.Add(this.label219);
            this.pnlWatchIndex.Controls.Add(this.rbSetWatchIndex);
            this.pnlWatchIndex.Controls.Add(this.nudWatchIndex);
            this.pnlWatchIndex.Controls.Add(this.rbRemoveWatchIndex);
            this.pnlWatchIndex.Controls.Add(this.btnConfirmWatchIndex);
            this.pnlWatchIndex.Controls.Add(this.btnCancelWatchIndex);
            this.pnlWatchIndex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWatchIndex.Location = new System.Drawing.Point(185, 64);
            this.pnlWatchIndex.Name = "pnlWatchIndex";
            this.pnlWatchIndex.Size = new System.Drawing.Size(178, 107);
            this.pnlWatchIndex.TabIndex = 35;
            this.pnlWatchIndex.Visible = false;
            // 
            // nudWatchIndex
            // 
            this.nudWatchIndex.Location = new System.Drawing.Point(110, 27);
            this.nudWatchIndex.Maximum = 100;
            this.nudWatchIndex.Minimum = 1;
            this.nudWatchIndex.Name = "nudWatchIndex";
            this.nudWatchIndex.Size = new System.Drawing.Size(60, 20);
            this.nudWatchIndex.TabIndex = 2;
            this.nudWatchIndex.Value = 1;
            // 
            // btnConfirmWatchIndex
            // 
            this.btnConfirmWatchIndex.Location = new System.Drawing.Point(8, 76);
            this.btnConfirmWatchIndex.Name = "btnConfirmWatchIndex";
            this.btnConfirmWatchIndex.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmWatchIndex.TabIndex = 4;
            this.btnConfirmWatchIndex.Text = "OK";
            this.btnConfirmWatchIndex.UseVisualStyleBackColor = true;
            this.btnConfirmWatchIndex.Click += new System.EventHandler(this.btnConfirmWatchIndex_Click);
            // 
            // btnCancelWatchIndex
            // 
            this.btnCancelWatchIndex.Location = new System.Drawing.Point(89, 76);
            this.btnCancelWatchIndex.Name = "btnCancelWatchIndex";
            this.btnCancelWatchIndex.Size = new System.Drawing.Size(75, 23);
            this.btnCancelWatchIndex.TabIndex = 5;
            this.btnCancelWatchIndex.Text = "Cancel";
            this.btnCancelWatchIndex.UseVisualStyleBackColor = true;
            this.btnCancelWatchIndex.Click += new System.EventHandler(this.btnCancelWatchIndex_Click);
            // 
            // label219
            // 
            this.label219.AutoSize = true;
            this.label219.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label219.Location = new System.Drawing.Point(8, 8);
            this.label219.Name = "label219";
            this.label219.Size = new System.Drawing.Size(85, 13);
            this.label219.TabIndex = 0;
            this.label219.Text = "Watch index";
            // 
            // rbRemoveWatchIndex
            // 
            this.rbRemoveWatchIndex.AutoSize = true;
            this.rbRemoveWatchIndex.Location = new System.Drawing.Point(8, 53);
            this.rbRemoveWatchIndex.Name = "rbRemoveWatchIndex";
            this.rbRemoveWatchIndex.Size = new System.Drawing.Size(110, 17);
            this.rbRemoveWatchIndex.TabIndex = 3;
            this.rbRemoveWatchIndex.Text = "Remove index";
            this.rbRemoveWatchIndex.UseVisualStyleBackColor = true;
            // 
            // rbSetWatchIndex
            // 
            this.rbSetWatchIndex.AutoSize = true;
            this.rbSetWatchIndex.Checked = true;
            this.rbSetWatchIndex.Location = new System.Drawing.Point(8, 29);
            this.rbSetWatchIndex.Name = "rbSetWatchIndex";
            this.rbSetWatchIndex.Size = new System.Drawing.Size(96, 17);
            this.rbSetWatchIndex.TabIndex = 1;
            this.rbSetWatchIndex.Text = "Set index:";
            this.rbSetWatchIndex.UseVisualStyleBackColor = true;
            this.rbSetWatchIndex.CheckedChanged += new System.EventHandler(this.rbSetWatchIndex_CheckedChanged);
            // 
            // txtVoiceControl
            // 
            this.txtVoiceControl.Location = new System.Drawing.Point(99, 261);
            this.txtVoiceControl.Name = "txtVoiceControl";
            this.txtVoiceControl.Size = new System.Drawing.Size(300, 20);
            this.txtVoiceControl.TabIndex = 11;
            // 
            // lblVoiceControl
            // 
            this.lblVoiceControl.Location = new System.Drawing.Point(8, 264);
            this.lblVoiceControl.Name = "lblVoiceControl";
            this.lblVoiceControl.Size = new System.Drawing.Size(85, 13);
            this.lblVoiceControl.TabIndex = 10;
            this.lblVoiceControl.Text = "Voice command:";
            // 
            // lblSelectedGCIRModel
            // 
            this.lblSelectedGCIRModel.Location = new System.Drawing.Point(314, 8);
            this.lblSelectedGCIRModel.Name = "lblSelectedGCIRModel";
            this.lblSelectedGCIRModel.Size = new System.Drawing.Size(200, 13);
            this.lblSelectedGCIRModel.TabIndex = 1;
            this.lblSelectedGCIRModel.Text = "";
            // 
            // forceUpdateConfigMenuItem
            // 
            this.forceUpdateConfigMenuItem.Name = "forceUpdateConfigMenuItem";
            this.forceUpdateConfigMenuItem.Text = "Force &Client Update";
            this.forceUpdateConfigMenuItem.Click += new System.EventHandler(this.ForceUpdateConfigMenuItem_Click);
            // 
            // txtImageWatcher
            // 
            this.txtImageWatcher.Location = new System.Drawing.Point(99, 287);
            this.txtImageWatcher.Name = "txtImageWatcher";
            this.txtImageWatcher.Size = new System.Drawing.Size(300, 20);
            this.txtImageWatcher.TabIndex = 13;
            // 
            // lblImageWatcher
            // 
            this.lblImageWatcher.Location = new System.Drawing.Point(8, 290);
            this.lblImageWatcher.Name = "lblImageWatcher";
            this.lblImageWatcher.Size = new System.Drawing.Size(85, 13);
            this.lblImageWatcher.TabIndex = 12;
            this.lblImageWatcher.Text = "Image watcher:";
            // 
            // pbImageWatcherInfo
            // 
            this.pbImageWatcherInfo.Location = new System.Drawing.Point(405, 287);
            this.pbImageWatcherInfo.Name = "pbImageWatcherInfo";
            this.pbImageWatcherInfo.Size = new System.Drawing.Size(16, 16);
            this.pbImageWatcherInfo.TabIndex = 14;
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(8, 282);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(60, 13);
            this.label43.TabIndex = 29;
            this.label43.Text = "Watcher:";
            // 
            // txtSliderWatcher
            // 
            this.txtSliderWatcher.Location = new System.Drawing.Point(74, 279);
            this.txtSliderWatcher.Name = "txtSliderWatcher";
            this.txtSliderWatcher.Size = new System.Drawing.Size(300, 20);
            this.txtSliderWatcher.TabIndex = 30;
            // 
            // txtSpinWatcher
            // 
            this.txtSpinWatcher.Location = new System.Drawing.Point(69, 363);
            this.txtSpinWatcher.Name = "txtSpinWatcher";
            this.txtSpinWatcher.Size = new System.Drawing.Size(300, 20);
            this.txtSpinWatcher.TabIndex = 43;
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(8, 366);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(55, 13);
            this.label46.TabIndex = 42;
            this.label46.Text = "Watcher:";
            // 
            // importButtonsToolStripMenuItem
            // 
            this.importButtonsToolStripMenuItem.Name = "importButtonsToolStripMenuItem";
            this.importButtonsToolStripMenuItem.Text = "Import B&uttons...";
            this.importButtonsToolStripMenuItem.Click += new System.EventHandler(this.importButtonsToolStripMenuItem_Click);
            // 
            // pnlImportButtons
            // 
            this.pnlImportButtons.Controls.Add(this.label2);
            this.pnlImportButtons.Controls.Add(this.cbImportButtonsDevices);
            this.pnlImportButtons.Controls.Add(this.btnConfirmImportButtonsDevice);
            this.pnlImportButtons.Controls.Add(this.btnCancelImportButtonsDevice);
            this.pnlImportButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlImportButtons.Location = new System.Drawing.Point(116, 64);
            this.pnlImportButtons.Name = "pnlImportButtons";
            this.pnlImportButtons.Size = new System.Drawing.Size(316, 85);
            this.pnlImportButtons.TabIndex = 42;
            this.pnlImportButtons.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(197, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Import buttons into device:";
            // 
            // btnCancelImportButtonsDevice
            // 
            this.btnCancelImportButtonsDevice.Location = new System.Drawing.Point(89, 54);
            this.btnCancelImportButtonsDevice.Name = "btnCancelImportButtonsDevice";
            this.btnCancelImportButtonsDevice.Size = new System.Drawing.Size(75, 23);
            this.btnCancelImportButtonsDevice.TabIndex = 3;
            this.btnCancelImportButtonsDevice.Text = "Cancel";
            this.btnCancelImportButtonsDevice.UseVisualStyleBackColor = true;
            this.btnCancelImportButtonsDevice.Click += new System.EventHandler(this.btnCancelImportButtonsDevice_Click);
            // 
            // btnConfirmImportButtonsDevice
            // 
            this.btnConfirmImportButtonsDevice.Location = new System.Drawing.Point(8, 54);
            this.btnConfirmImportButtonsDevice.Name = "btnConfirmImportButtonsDevice";
            this.btnConfirmImportButtonsDevice.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmImportButtonsDevice.TabIndex = 2;
            this.btnConfirmImportButtonsDevice.Text = "Import";
            this.btnConfirmImportButtonsDevice.UseVisualStyleBackColor = true;
            this.btnConfirmImportButtonsDevice.Click += new System.EventHandler(this.btnConfirmImportButtonsDevice_Click);
            // 
            // cbImportButtonsDevices
            // 
            this.cbImportButtonsDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbImportButtonsDevices.Location = new System.Drawing.Point(8, 27);
            this.cbImportButtonsDevices.Name = "cbImportButtonsDevices";
            this.cbImportButtonsDevices.Size = new System.Drawing.Size(300, 21);
            this.cbImportButtonsDevices.TabIndex = 1;
            // 
            // cbZoomWidth
            // 
            this.cbZoomWidth.AutoSize = true;
            this.cbZoomWidth.Location = new System.Drawing.Point(127, 31);
            this.cbZoomWidth.Name = "cbZoomWidth";
            this.cbZoomWidth.Size = new System.Drawing.Size(117, 17);
            this.cbZoomWidth.TabIndex = 5;
            this.cbZoomWidth.Text = "Zoom to width";
            this.cbZoomWidth.UseVisualStyleBackColor = true;
            this.cbZoomWidth.Click += new System.EventHandler(this.cbZoomWidth_Click);
            // 
            // txtInterfaceHTTPAuthPass
            // 
            this.txtInterfaceHTTPAuthPass.Enabled = false;
            this.txtInterfaceHTTPAuthPass.Location = new System.Drawing.Point(124, 324);
            this.txtInterfaceHTTPAuthPass.Name = "txtInterfaceHTTPAuthPass";
            this.txtInterfaceHTTPAuthPass.Size = new System.Drawing.Size(200, 20);
            this.txtInterfaceHTTPAuthPass.TabIndex = 35;
            this.txtInterfaceHTTPAuthPass.UseSystemPasswordChar = true;
            // 
            // txtInterfaceHTTPAuthID
            // 
            this.txtInterfaceHTTPAuthID.Enabled = false;
            this.txtInterfaceHTTPAuthID.Location = new System.Drawing.Point(124, 298);
            this.txtInterfaceHTTPAuthID.Name = "txtInterfaceHTTPAuthID";
            this.txtInterfaceHTTPAuthID.Size = new System.Drawing.Size(200, 20);
            this.txtInterfaceHTTPAuthID.TabIndex = 33;
            // 
            // lblInterfaceHTTPPass
            // 
            this.lblInterfaceHTTPPass.Enabled = false;
            this.lblInterfaceHTTPPass.Location = new System.Drawing.Point(8, 327);
            this.lblInterfaceHTTPPass.Name = "lblInterfaceHTTPPass";
            this.lblInterfaceHTTPPass.Size = new System.Drawing.Size(110, 13);
            this.lblInterfaceHTTPPass.TabIndex = 34;
            this.lblInterfaceHTTPPass.Text = "Password:";
            // 
            // lblInterfaceHTTPID
            // 
            this.lblInterfaceHTTPID.Enabled = false;
            this.lblInterfaceHTTPID.Location = new System.Drawing.Point(8, 301);
            this.lblInterfaceHTTPID.Name = "lblInterfaceHTTPID";
            this.lblInterfaceHTTPID.Size = new System.Drawing.Size(110, 13);
            this.lblInterfaceHTTPID.TabIndex = 32;
            this.lblInterfaceHTTPID.Text = "User ID:";
            // 
            // cbInterfaceHTTPAuth
            // 
            this.cbInterfaceHTTPAuth.AutoSize = true;
            this.cbInterfaceHTTPAuth.Location = new System.Drawing.Point(8, 275);
            this.cbInterfaceHTTPAuth.Name = "cbInterfaceHTTPAuth";
            this.cbInterfaceHTTPAuth.Size = new System.Drawing.Size(159, 17);
            this.cbInterfaceHTTPAuth.TabIndex = 31;
            this.cbInterfaceHTTPAuth.Text = "HTTP authentication";
            this.cbInterfaceHTTPAuth.UseVisualStyleBackColor = true;
            this.cbInterfaceHTTPAuth.CheckedChanged += new System.EventHandler(this.cbInterfaceHTTPAuth_CheckedChanged);
            // 
            // btnShowInterfaceHTTPAuthPass
            // 
            this.btnShowInterfaceHTTPAuthPass.Enabled = false;
            this.btnShowInterfaceHTTPAuthPass.Location = new System.Drawing.Point(330, 324);
            this.btnShowInterfaceHTTPAuthPass.Name = "btnShowInterfaceHTTPAuthPass";
            this.btnShowInterfaceHTTPAuthPass.Size = new System.Drawing.Size(50, 23);
            this.btnShowInterfaceHTTPAuthPass.TabIndex = 36;
            this.btnShowInterfaceHTTPAuthPass.Text = "Show";
            this.btnShowInterfaceHTTPAuthPass.UseVisualStyleBackColor = true;
            this.btnShowInterfaceHTTPAuthPass.Click += new System.EventHandler(this.btnShowInterfaceHTTPAuthPass_Click);
            // 
            // cbConfigSafeArea
            // 
            this.cbConfigSafeArea.AutoSize = true;
            this.cbConfigSafeArea.Location = new System.Drawing.Point(250, 31);
            this.cbConfigSafeArea.Name = "cbConfigSafeArea";
            this.cbConfigSafeArea.Size = new System.Drawing.Size(89, 17);
            this.cbConfigSafeArea.TabIndex = 6;
            this.cbConfigSafeArea.Text = "Safe area";
            this.cbConfigSafeArea.UseVisualStyleBackColor = true;
            this.cbConfigSafeArea.Click += new System.EventHandler(this.cbConfigSafeArea_Click);
            // 
            // lblActivityConfig
            // 
            this.lblActivityConfig.AutoSize = true;
            this.lblActivityConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActivityConfig.Location = new System.Drawing.Point(8, 35);
            this.lblActivityConfig.Name = "lblActivityConfig";
            this.lblActivityConfig.Size = new System.Drawing.Size(134, 13);
            this.lblActivityConfig.TabIndex = 7;
            this.lblActivityConfig.Text = "Activity settings:";
            this.lblActivityConfig.Visible = false;
            // 
            // pnlShareDevice
            // 
            this.pnlShareDevice.Controls.Add(this.label49);
            this.pnlShareDevice.Controls.Add(this.lblShareDeviceName);
            this.pnlShareDevice.Controls.Add(this.label53);
            this.pnlShareDevice.Controls.Add(this.txtShareDeviceDescription);
            this.pnlShareDevice.Controls.Add(this.cbShareDeviceScript);
            this.pnlShareDevice.Controls.Add(this.cbShareDeviceProperties);
            this.pnlShareDevice.Controls.Add(this.cbShareDeviceExternalScript);
            this.pnlShareDevice.Controls.Add(this.clbShareDeviceExternalScriptFiles);
            this.pnlShareDevice.Controls.Add(this.lblShareDeviceActivity);
            this.pnlShareDevice.Controls.Add(this.btnShareDevice);
            this.pnlShareDevice.Controls.Add(this.btnCancelShareDevice);
            this.pnlShareDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlShareDevice.Location = new System.Drawing.Point(46, 64);
            this.pnlShareDevice.Name = "pnlShareDevice";
            this.pnlShareDevice.Size = new System.Drawing.Size(456, 324);
            this.pnlShareDevice.TabIndex = 72;
            this.pnlShareDevice.Visible = false;
            // 
            // cbShareDeviceScript
            // 
            this.cbShareDeviceScript.AutoSize = true;
            this.cbShareDeviceScript.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShareDeviceScript.Checked = true;
            this.cbShareDeviceScript.Location = new System.Drawing.Point(8, 132);
            this.cbShareDeviceScript.Name = "cbShareDeviceScript";
            this.cbShareDeviceScript.Size = new System.Drawing.Size(131, 17);
            this.cbShareDeviceScript.TabIndex = 4;
            this.cbShareDeviceScript.Text = "Include scripts";
            this.cbShareDeviceScript.UseVisualStyleBackColor = true;
            // 
            // cbShareDeviceProperties
            // 
            this.cbShareDeviceProperties.AutoSize = true;
            this.cbShareDeviceProperties.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShareDeviceProperties.Checked = true;
            this.cbShareDeviceProperties.Location = new System.Drawing.Point(145, 132);
            this.cbShareDeviceProperties.Name = "cbShareDeviceProperties";
            this.cbShareDeviceProperties.Size = new System.Drawing.Size(201, 17);
            this.cbShareDeviceProperties.TabIndex = 5;
            this.cbShareDeviceProperties.Text = "Include button properties";
            this.cbShareDeviceProperties.UseVisualStyleBackColor = true;
            // 
            // btnShareDevice
            // 
            this.btnShareDevice.Location = new System.Drawing.Point(8, 293);
            this.btnShareDevice.Name = "btnShareDevice";
            this.btnShareDevice.Size = new System.Drawing.Size(75, 23);
            this.btnShareDevice.TabIndex = 9;
            this.btnShareDevice.Text = "Share";
            this.btnShareDevice.UseVisualStyleBackColor = true;
            this.btnShareDevice.Click += new System.EventHandler(this.btnShareDevice_Click);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.Location = new System.Drawing.Point(8, 8);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(99, 13);
            this.label49.TabIndex = 0;
            this.label49.Text = "Share device:";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(8, 27);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(92, 13);
            this.label53.TabIndex = 2;
            this.label53.Text = "Description:";
            // 
            // btnCancelShareDevice
            // 
            this.btnCancelShareDevice.Location = new System.Drawing.Point(89, 293);
            this.btnCancelShareDevice.Name = "btnCancelShareDevice";
            this.btnCancelShareDevice.Size = new System.Drawing.Size(75, 23);
            this.btnCancelShareDevice.TabIndex = 10;
            this.btnCancelShareDevice.Text = "Cancel";
            this.btnCancelShareDevice.UseVisualStyleBackColor = true;
            this.btnCancelShareDevice.Click += new System.EventHandler(this.btnCancelShareDevice_Click);
            // 
            // lblShareDeviceName
            // 
            this.lblShareDeviceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShareDeviceName.Location = new System.Drawing.Point(113, 8);
            this.lblShareDeviceName.Name = "lblShareDeviceName";
            this.lblShareDeviceName.Size = new System.Drawing.Size(300, 13);
            this.lblShareDeviceName.TabIndex = 1;
            this.lblShareDeviceName.Text = "";
            // 
            // txtShareDeviceDescription
            // 
            this.txtShareDeviceDescription.Location = new System.Drawing.Point(8, 46);
            this.txtShareDeviceDescription.Multiline = true;
            this.txtShareDeviceDescription.Name = "txtShareDeviceDescription";
            this.txtShareDeviceDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtShareDeviceDescription.Size = new System.Drawing.Size(440, 80);
            this.txtShareDeviceDescription.TabIndex = 3;
            // 
            // lblShareDeviceActivity
            // 
            this.lblShareDeviceActivity.Location = new System.Drawing.Point(8, 274);
            this.lblShareDeviceActivity.Name = "lblShareDeviceActivity";
            this.lblShareDeviceActivity.Size = new System.Drawing.Size(440, 13);
            this.lblShareDeviceActivity.TabIndex = 8;
            this.lblShareDeviceActivity.Text = "";
            // 
            // shareDeviceMenuItem
            // 
            this.shareDeviceMenuItem.Name = "shareDeviceMenuItem";
            this.shareDeviceMenuItem.Text = "&Share Device...";
            this.shareDeviceMenuItem.Click += new System.EventHandler(this.shareDeviceMenuItem_Click);
            // 
            // cbShareDeviceExternalScript
            // 
            this.cbShareDeviceExternalScript.AutoSize = true;
            this.cbShareDeviceExternalScript.Location = new System.Drawing.Point(8, 155);
            this.cbShareDeviceExternalScript.Name = "cbShareDeviceExternalScript";
            this.cbShareDeviceExternalScript.Size = new System.Drawing.Size(173, 17);
            this.cbShareDeviceExternalScript.TabIndex = 6;
            this.cbShareDeviceExternalScript.Text = "Include script files:";
            this.cbShareDeviceExternalScript.UseVisualStyleBackColor = true;
            this.cbShareDeviceExternalScript.CheckedChanged += new System.EventHandler(this.cbShareDeviceExternalScript_CheckedChanged);
            // 
            // clbShareDeviceExternalScriptFiles
            // 
            this.clbShareDeviceExternalScriptFiles.CheckOnClick = true;
            this.clbShareDeviceExternalScriptFiles.Location = new System.Drawing.Point(8, 178);
            this.clbShareDeviceExternalScriptFiles.Name = "clbShareDeviceExternalScriptFiles";
            this.clbShareDeviceExternalScriptFiles.Size = new System.Drawing.Size(440, 90);
            this.clbShareDeviceExternalScriptFiles.TabIndex = 7;
            this.clbShareDeviceExternalScriptFiles.Visible = false;
            // 
            // pnlShareActivity
            // 
            this.pnlShareActivity.Controls.Add(this.label79);
            this.pnlShareActivity.Controls.Add(this.lblShareActivityName);
            this.pnlShareActivity.Controls.Add(this.label156);
            this.pnlShareActivity.Controls.Add(this.txtShareActivityDescription);
            this.pnlShareActivity.Controls.Add(this.lblShareActivityActivity);
            this.pnlShareActivity.Controls.Add(this.txtShareActivityPath);
            this.pnlShareActivity.Controls.Add(this.btnShareActivity);
            this.pnlShareActivity.Controls.Add(this.btnCancelShareActivity);
            this.pnlShareActivity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlShareActivity.Location = new System.Drawing.Point(46, 64);
            this.pnlShareActivity.Name = "pnlShareActivity";
            this.pnlShareActivity.Size = new System.Drawing.Size(456, 185);
            this.pnlShareActivity.TabIndex = 71;
            this.pnlShareActivity.Visible = false;
            // 
            // lblShareActivityActivity
            // 
            this.lblShareActivityActivity.Location = new System.Drawing.Point(8, 135);
            this.lblShareActivityActivity.Name = "lblShareActivityActivity";
            this.lblShareActivityActivity.Size = new System.Drawing.Size(440, 13);
            this.lblShareActivityActivity.TabIndex = 4;
            this.lblShareActivityActivity.Text = "";
            // 
            // lblShareActivityName
            // 
            this.lblShareActivityName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShareActivityName.Location = new System.Drawing.Point(127, 8);
            this.lblShareActivityName.Name = "lblShareActivityName";
            this.lblShareActivityName.Size = new System.Drawing.Size(300, 13);
            this.lblShareActivityName.TabIndex = 1;
            this.lblShareActivityName.Text = "";
            // 
            // txtShareActivityDescription
            // 
            this.txtShareActivityDescription.Location = new System.Drawing.Point(8, 46);
            this.txtShareActivityDescription.Multiline = true;
            this.txtShareActivityDescription.Name = "txtShareActivityDescription";
            this.txtShareActivityDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtShareActivityDescription.Size = new System.Drawing.Size(440, 80);
            this.txtShareActivityDescription.TabIndex = 3;
            // 
            // btnShareActivity
            // 
            this.btnShareActivity.Location = new System.Drawing.Point(8, 154);
            this.btnShareActivity.Name = "btnShareActivity";
            this.btnShareActivity.Size = new System.Drawing.Size(75, 23);
            this.btnShareActivity.TabIndex = 6;
            this.btnShareActivity.Text = "Share";
            this.btnShareActivity.UseVisualStyleBackColor = true;
            this.btnShareActivity.Click += new System.EventHandler(this.btnShareActivity_Click);
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label79.Location = new System.Drawing.Point(8, 8);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(113, 13);
            this.label79.TabIndex = 0;
            this.label79.Text = "Share activity:";
            // 
            // label156
            // 
            this.label156.AutoSize = true;
            this.label156.Location = new System.Drawing.Point(8, 27);
            this.label156.Name = "label156";
            this.label156.Size = new System.Drawing.Size(92, 13);
            this.label156.TabIndex = 2;
            this.label156.Text = "Description:";
            // 
            // btnCancelShareActivity
            // 
            this.btnCancelShareActivity.Location = new System.Drawing.Point(89, 154);
            this.btnCancelShareActivity.Name = "btnCancelShareActivity";
            this.btnCancelShareActivity.Size = new System.Drawing.Size(75, 23);
            this.btnCancelShareActivity.TabIndex = 7;
            this.btnCancelShareActivity.Text = "Cancel";
            this.btnCancelShareActivity.UseVisualStyleBackColor = true;
            this.btnCancelShareActivity.Click += new System.EventHandler(this.btnCancelShareActivity_Click);
            // 
            // txtShareActivityPath
            // 
            this.txtShareActivityPath.Location = new System.Drawing.Point(8, 0);
            this.txtShareActivityPath.Name = "txtShareActivityPath";
            this.txtShareActivityPath.Size = new System.Drawing.Size(10, 20);
            this.txtShareActivityPath.TabIndex = 5;
            this.txtShareActivityPath.Visible = false;
            // 
            // ShareActivityExportMenuItem
            // 
            this.ShareActivityExportMenuItem.Name = "ShareActivityExportMenuItem";
            this.ShareActivityExportMenuItem.Text = "Share &Activity...";
            this.ShareActivityExportMenuItem.Click += new System.EventHandler(this.ShareActivityExportMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(200, 6);
            // 
            // btnLocationColor
            // 
            this.btnLocationColor.Location = new System.Drawing.Point(212, 8);
            this.btnLocationColor.Name = "btnLocationColor";
            this.btnLocationColor.Size = new System.Drawing.Size(24, 21);
            this.btnLocationColor.TabIndex = 2;
            this.btnLocationColor.Text = "";
            this.btnLocationColor.UseVisualStyleBackColor = true;
            this.btnLocationColor.Visible = false;
            this.btnLocationColor.Click += new System.EventHandler(this.btnLocationColor_Click);
            // 
            // locationColorMenuStrip
            // 
            this.locationColorMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.locationBlackMenuItem,
            this.locationWhiteMenuItem,
            this.locationBlueMenuItem,
            this.locationRedMenuItem,
            this.locationGreenMenuItem,
            this.locationYellowMenuItem,
            this.locationOrangeMenuItem,
            this.locationPurpleMenuItem,
            this.locationBrownMenuItem,
            this.locationCyanMenuItem,
            this.locationMagentaMenuItem,
            this.locationGrayMenuItem,
            this.locationLightGrayMenuItem,
            this.locationDarkGrayMenuItem,
            this.locationClearMenuItem,
            this.locationCustomMenuItem});
            this.locationColorMenuStrip.Name = "locationColorMenuStrip";
            // 
            // locationBlackMenuItem
            // 
            this.locationBlackMenuItem.Name = "locationBlackMenuItem";
            this.locationBlackMenuItem.Text = "Black";
            this.locationBlackMenuItem.Click += new System.EventHandler(this.locationBlackMenuItem_Click);
            // 
            // locationWhiteMenuItem
            // 
            this.locationWhiteMenuItem.Name = "locationWhiteMenuItem";
            this.locationWhiteMenuItem.Text = "White";
            this.locationWhiteMenuItem.Click += new System.EventHandler(this.locationWhiteMenuItem_Click);
            // 
            // locationBlueMenuItem
            // 
            this.locationBlueMenuItem.Name = "locationBlueMenuItem";
            this.locationBlueMenuItem.Text = "Blue";
            this.locationBlueMenuItem.Click += new System.EventHandler(this.locationBlueMenuItem_Click);
            // 
            // locationRedMenuItem
            // 
            this.locationRedMenuItem.Name = "locationRedMenuItem";
            this.locationRedMenuItem.Text = "Red";
            this.locationRedMenuItem.Click += new System.EventHandler(this.locationRedMenuItem_Click);
            // 
            // locationGreenMenuItem
            // 
            this.locationGreenMenuItem.Name = "locationGreenMenuItem";
            this.locationGreenMenuItem.Text = "Green";
            this.locationGreenMenuItem.Click += new System.EventHandler(this.locationGreenMenuItem_Click);
            // 
            // locationYellowMenuItem
            // 
            this.locationYellowMenuItem.Name = "locationYellowMenuItem";
            this.locationYellowMenuItem.Text = "Yellow";
            this.locationYellowMenuItem.Click += new System.EventHandler(this.locationYellowMenuItem_Click);
            // 
            // locationOrangeMenuItem
            // 
            this.locationOrangeMenuItem.Name = "locationOrangeMenuItem";
            this.locationOrangeMenuItem.Text = "Orange";
            this.locationOrangeMenuItem.Click += new System.EventHandler(this.locationOrangeMenuItem_Click);
            // 
            // locationPurpleMenuItem
            // 
            this.locationPurpleMenuItem.Name = "locationPurpleMenuItem";
            this.locationPurpleMenuItem.Text = "Purple";
            this.locationPurpleMenuItem.Click += new System.EventHandler(this.locationPurpleMenuItem_Click);
            // 
            // locationBrownMenuItem
            // 
            this.locationBrownMenuItem.Name = "locationBrownMenuItem";
            this.locationBrownMenuItem.Text = "Brown";
            this.locationBrownMenuItem.Click += new System.EventHandler(this.locationBrownMenuItem_Click);
            // 
            // locationCyanMenuItem
            // 
            this.locationCyanMenuItem.Name = "locationCyanMenuItem";
            this.locationCyanMenuItem.Text = "Cyan";
            this.locationCyanMenuItem.Click += new System.EventHandler(this.locationCyanMenuItem_Click);
            // 
            // locationMagentaMenuItem
            // 
            this.locationMagentaMenuItem.Name = "locationMagentaMenuItem";
            this.locationMagentaMenuItem.Text = "Magenta";
            this.locationMagentaMenuItem.Click += new System.EventHandler(this.locationMagentaMenuItem_Click);
            // 
            // locationGrayMenuItem
            // 
            this.locationGrayMenuItem.Name = "locationGrayMenuItem";
            this.locationGrayMenuItem.Text = "Gray";
            this.locationGrayMenuItem.Click += new System.EventHandler(this.locationGrayMenuItem_Click);
            // 
            // locationLightGrayMenuItem
            // 
            this.locationLightGrayMenuItem.Name = "locationLightGrayMenuItem";
            this.locationLightGrayMenuItem.Text = "Light Gray";
            this.locationLightGrayMenuItem.Click += new System.EventHandler(this.locationLightGrayMenuItem_Click);
            // 
            // locationDarkGrayMenuItem
            // 
            this.locationDarkGrayMenuItem.Name = "locationDarkGrayMenuItem";
            this.locationDarkGrayMenuItem.Text = "Dark Gray";
            this.locationDarkGrayMenuItem.Click += new System.EventHandler(this.locationDarkGrayMenuItem_Click);
            // 
            // locationClearMenuItem
            // 
            this.locationClearMenuItem.Name = "locationClearMenuItem";
            this.locationClearMenuItem.Text = "Clear";
            this.locationClearMenuItem.Click += new System.EventHandler(this.locationClearMenuItem_Click);
            // 
            // locationCustomMenuItem
            // 
            this.locationCustomMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.locationCustomTextBox});
            this.locationCustomMenuItem.Name = "locationCustomMenuItem";
            this.locationCustomMenuItem.Text = "Custom...";
            this.locationCustomMenuItem.ToolTipText = "Click here to open color picker.\r\nHover to enter HEX color code.";
            this.locationCustomMenuItem.Click += new System.EventHandler(this.locationCustomMenuItem_Click);
            // 
            // locationCustomTextBox
            // 
            this.locationCustomTextBox.Name = "locationCustomTextBox";
            this.locationCustomTextBox.Size = new System.Drawing.Size(150, 23);
            this.locationCustomTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.locationCustomTextBox_KeyDown);
            this.applyEnterWhenMenuCloses(this.locationCustomMenuItem, this.locationCustomTextBox_KeyDown);
            // 
            // cbShowLocationColor
            // 
            this.cbShowLocationColor.AutoSize = true;
            this.cbShowLocationColor.Location = new System.Drawing.Point(8, 100);
            this.cbShowLocationColor.Name = "cbShowLocationColor";
            this.cbShowLocationColor.Size = new System.Drawing.Size(166, 17);
            this.cbShowLocationColor.TabIndex = 4;
            this.cbShowLocationColor.Text = "Show location colors";
            this.cbShowLocationColor.UseVisualStyleBackColor = true;
            // 
            // cbActivityHaptics
            // 
            this.cbActivityHaptics.AutoSize = true;
            this.cbActivityHaptics.Location = new System.Drawing.Point(85, 54);
            this.cbActivityHaptics.Name = "cbActivityHaptics";
            this.cbActivityHaptics.Size = new System.Drawing.Size(75, 17);
            this.cbActivityHaptics.TabIndex = 8;
            this.cbActivityHaptics.Text = "Haptics";
            this.cbActivityHaptics.UseVisualStyleBackColor = true;
            this.cbActivityHaptics.Click += new System.EventHandler(this.cbActivityHaptics_Click);
            // 
            // cbActivityShadows
            // 
            this.cbActivityShadows.AutoSize = true;
            this.cbActivityShadows.Location = new System.Drawing.Point(4, 54);
            this.cbActivityShadows.Name = "cbActivityShadows";
            this.cbActivityShadows.Size = new System.Drawing.Size(75, 17);
            this.cbActivityShadows.TabIndex = 7;
            this.cbActivityShadows.Text = "Shadows";
            this.cbActivityShadows.UseVisualStyleBackColor = true;
            this.cbActivityShadows.Click += new System.EventHandler(this.cbActivityShadows_Click);
            // 
            // cbGestureDoubleTap
            // 
            this.cbGestureDoubleTap.Location = new System.Drawing.Point(8, 232);
            this.cbGestureDoubleTap.Name = "cbGestureDoubleTap";
            this.cbGestureDoubleTap.Size = new System.Drawing.Size(95, 17);
            this.cbGestureDoubleTap.TabIndex = 38;
            this.cbGestureDoubleTap.Text = "Double tap";
            this.cbGestureDoubleTap.UseVisualStyleBackColor = true;
            this.cbGestureDoubleTap.CheckedChanged += new System.EventHandler(this.cbGestureDoubleTap_CheckedChanged);
            // 
            // lblGestureDoubleTapAction
            // 
            this.lblGestureDoubleTapAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblGestureDoubleTapAction.Location = new System.Drawing.Point(145, 233);
            this.lblGestureDoubleTapAction.Name = "lblGestureDoubleTapAction";
            this.lblGestureDoubleTapAction.Size = new System.Drawing.Size(240, 17);
            this.lblGestureDoubleTapAction.TabIndex = 40;
            this.lblGestureDoubleTapAction.Text = "";
            // 
            // btnGestureDoubleTapAction
            // 
            this.btnGestureDoubleTapAction.Location = new System.Drawing.Point(109, 230);
            this.btnGestureDoubleTapAction.Name = "btnGestureDoubleTapAction";
            this.btnGestureDoubleTapAction.Size = new System.Drawing.Size(30, 23);
            this.btnGestureDoubleTapAction.TabIndex = 39;
            this.btnGestureDoubleTapAction.Text = "...";
            this.btnGestureDoubleTapAction.UseVisualStyleBackColor = true;
            this.btnGestureDoubleTapAction.Click += new System.EventHandler(this.btnGestureDoubleTapAction_Click);
            // 
            // lblGestureDoubleTapActionType
            // 
            this.lblGestureDoubleTapActionType.AutoSize = true;
            this.lblGestureDoubleTapActionType.Location = new System.Drawing.Point(8, 0);
            this.lblGestureDoubleTapActionType.Name = "lblGestureDoubleTapActionType";
            this.lblGestureDoubleTapActionType.Size = new System.Drawing.Size(10, 13);
            this.lblGestureDoubleTapActionType.TabIndex = 41;
            this.lblGestureDoubleTapActionType.Text = "";
            this.lblGestureDoubleTapActionType.Visible = false;
            // 
            // cbGestureDoubleTap2Stage
            // 
            this.cbGestureDoubleTap2Stage.AutoSize = true;
            this.cbGestureDoubleTap2Stage.Location = new System.Drawing.Point(8, 232);
            this.cbGestureDoubleTap2Stage.Name = "cbGestureDoubleTap2Stage";
            this.cbGestureDoubleTap2Stage.Size = new System.Drawing.Size(89, 17);
            this.cbGestureDoubleTap2Stage.TabIndex = 42;
            this.cbGestureDoubleTap2Stage.Text = "Two-stage";
            this.cbGestureDoubleTap2Stage.UseVisualStyleBackColor = true;
            // 
            // cbGestureHoldRight
            // 
            this.cbGestureHoldRight.AutoSize = true;
            this.cbGestureHoldRight.Enabled = false;
            this.cbGestureHoldRight.Location = new System.Drawing.Point(8, 116);
            this.cbGestureHoldRight.Name = "cbGestureHoldRight";
            this.cbGestureHoldRight.Size = new System.Drawing.Size(54, 17);
            this.cbGestureHoldRight.TabIndex = 20;
            this.cbGestureHoldRight.Text = "Hold";
            this.cbGestureHoldRight.UseVisualStyleBackColor = true;
            // 
            // cbGestureHoldLeft
            // 
            this.cbGestureHoldLeft.AutoSize = true;
            this.cbGestureHoldLeft.Enabled = false;
            this.cbGestureHoldLeft.Location = new System.Drawing.Point(8, 87);
            this.cbGestureHoldLeft.Name = "cbGestureHoldLeft";
            this.cbGestureHoldLeft.Size = new System.Drawing.Size(54, 17);
            this.cbGestureHoldLeft.TabIndex = 15;
            this.cbGestureHoldLeft.Text = "Hold";
            this.cbGestureHoldLeft.UseVisualStyleBackColor = true;
            // 
            // cbGestureHoldDown
            // 
            this.cbGestureHoldDown.AutoSize = true;
            this.cbGestureHoldDown.Enabled = false;
            this.cbGestureHoldDown.Location = new System.Drawing.Point(8, 58);
            this.cbGestureHoldDown.Name = "cbGestureHoldDown";
            this.cbGestureHoldDown.Size = new System.Drawing.Size(54, 17);
            this.cbGestureHoldDown.TabIndex = 10;
            this.cbGestureHoldDown.Text = "Hold";
            this.cbGestureHoldDown.UseVisualStyleBackColor = true;
            // 
            // cbGestureHoldUp
            // 
            this.cbGestureHoldUp.AutoSize = true;
            this.cbGestureHoldUp.Enabled = false;
            this.cbGestureHoldUp.Location = new System.Drawing.Point(8, 29);
            this.cbGestureHoldUp.Name = "cbGestureHoldUp";
            this.cbGestureHoldUp.Size = new System.Drawing.Size(54, 17);
            this.cbGestureHoldUp.TabIndex = 5;
            this.cbGestureHoldUp.Text = "Hold";
            this.cbGestureHoldUp.UseVisualStyleBackColor = true;
            // 
            // label78
            // 
            this.label78.Location = new System.Drawing.Point(150, 214);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(60, 13);
            this.label78.TabIndex = 16;
            this.label78.Text = "IFTTT key:";
            // 
            // txtIFTTTKey
            // 
            this.txtIFTTTKey.Enabled = false;
            this.txtIFTTTKey.Location = new System.Drawing.Point(216, 211);
            this.txtIFTTTKey.Name = "txtIFTTTKey";
            this.txtIFTTTKey.Size = new System.Drawing.Size(260, 20);
            this.txtIFTTTKey.TabIndex = 17;
            // 
            // cbEnableIFTTT
            // 
            this.cbEnableIFTTT.AutoSize = true;
            this.cbEnableIFTTT.Location = new System.Drawing.Point(8, 213);
            this.cbEnableIFTTT.Name = "cbEnableIFTTT";
            this.cbEnableIFTTT.Size = new System.Drawing.Size(110, 17);
            this.cbEnableIFTTT.TabIndex = 15;
            this.cbEnableIFTTT.Text = "Enable IFTTT";
            this.cbEnableIFTTT.UseVisualStyleBackColor = true;
            this.cbEnableIFTTT.CheckedChanged += new System.EventHandler(this.cbEnableIFTTT_CheckedChanged);
            // 
            // cbHttpRequestIFTTT
            // 
            this.cbHttpRequestIFTTT.AutoSize = true;
            this.cbHttpRequestIFTTT.Location = new System.Drawing.Point(423, 29);
            this.cbHttpRequestIFTTT.Name = "cbHttpRequestIFTTT";
            this.cbHttpRequestIFTTT.Size = new System.Drawing.Size(61, 17);
            this.cbHttpRequestIFTTT.TabIndex = 5;
            this.cbHttpRequestIFTTT.Text = "IFTTT";
            this.cbHttpRequestIFTTT.UseVisualStyleBackColor = true;
            this.cbHttpRequestIFTTT.CheckedChanged += new System.EventHandler(this.cbHttpRequestIFTTT_CheckedChanged);
            // 
            // pnlHttpRequestIFTTT
            // 
            this.pnlHttpRequestIFTTT.Controls.Add(this.txtIftttJSON);
            this.pnlHttpRequestIFTTT.Controls.Add(this.label184);
            this.pnlHttpRequestIFTTT.Controls.Add(this.txtIftttTrigger);
            this.pnlHttpRequestIFTTT.Controls.Add(this.rbIftttValues);
            this.pnlHttpRequestIFTTT.Controls.Add(this.rbIftttJSON);
            this.pnlHttpRequestIFTTT.Controls.Add(this.lblIftttValue1);
            this.pnlHttpRequestIFTTT.Controls.Add(this.txtIftttValue1);
            this.pnlHttpRequestIFTTT.Controls.Add(this.lblIftttValue2);
            this.pnlHttpRequestIFTTT.Controls.Add(this.txtIftttValue2);
            this.pnlHttpRequestIFTTT.Controls.Add(this.lblIftttValue3);
            this.pnlHttpRequestIFTTT.Controls.Add(this.txtIftttValue3);
            this.pnlHttpRequestIFTTT.Location = new System.Drawing.Point(8, 88);
            this.pnlHttpRequestIFTTT.Name = "pnlHttpRequestIFTTT";
            this.pnlHttpRequestIFTTT.Size = new System.Drawing.Size(530, 86);
            this.pnlHttpRequestIFTTT.TabIndex = 28;
            this.pnlHttpRequestIFTTT.Visible = false;
            // 
            // lblIftttValue1
            // 
            this.lblIftttValue1.Location = new System.Drawing.Point(0, 29);
            this.lblIftttValue1.Name = "lblIftttValue1";
            this.lblIftttValue1.Size = new System.Drawing.Size(50, 13);
            this.lblIftttValue1.TabIndex = 4;
            this.lblIftttValue1.Text = "Value 1:";
            // 
            // label185
            // 
            this.label185.Location = new System.Drawing.Point(8, 88);
            this.label185.Name = "label185";
            this.label185.Size = new System.Drawing.Size(50, 13);
            this.label185.TabIndex = 11;
            this.label185.Text = "Path:";
            // 
            // txtIftttTrigger
            // 
            this.txtIftttTrigger.Location = new System.Drawing.Point(56, 0);
            this.txtIftttTrigger.Name = "txtIftttTrigger";
            this.txtIftttTrigger.Size = new System.Drawing.Size(200, 20);
            this.txtIftttTrigger.TabIndex = 1;
            this.txtIftttTrigger.TextChanged += new System.EventHandler(this.txtIftttTrigger_TextChanged);
            // 
            // txtIftttValue3
            // 
            this.txtIftttValue3.Location = new System.Drawing.Point(400, 26);
            this.txtIftttValue3.Name = "txtIftttValue3";
            this.txtIftttValue3.Size = new System.Drawing.Size(110, 20);
            this.txtIftttValue3.TabIndex = 9;
            this.txtIftttValue3.TextChanged += new System.EventHandler(this.txtIftttValue3_TextChanged);
            // 
            // txtIftttValue2
            // 
            this.txtIftttValue2.Location = new System.Drawing.Point(228, 26);
            this.txtIftttValue2.Name = "txtIftttValue2";
            this.txtIftttValue2.Size = new System.Drawing.Size(110, 20);
            this.txtIftttValue2.TabIndex = 7;
            this.txtIftttValue2.TextChanged += new System.EventHandler(this.txtIftttValue2_TextChanged);
            // 
            // txtIftttValue1
            // 
            this.txtIftttValue1.Location = new System.Drawing.Point(56, 26);
            this.txtIftttValue1.Name = "txtIftttValue1";
            this.txtIftttValue1.Size = new System.Drawing.Size(110, 20);
            this.txtIftttValue1.TabIndex = 5;
            this.txtIftttValue1.TextChanged += new System.EventHandler(this.txtIftttValue1_TextChanged);
            // 
            // lblIftttValue3
            // 
            this.lblIftttValue3.Location = new System.Drawing.Point(344, 29);
            this.lblIftttValue3.Name = "lblIftttValue3";
            this.lblIftttValue3.Size = new System.Drawing.Size(50, 13);
            this.lblIftttValue3.TabIndex = 8;
            this.lblIftttValue3.Text = "Value 3:";
            // 
            // lblIftttValue2
            // 
            this.lblIftttValue2.Location = new System.Drawing.Point(172, 29);
            this.lblIftttValue2.Name = "lblIftttValue2";
            this.lblIftttValue2.Size = new System.Drawing.Size(50, 13);
            this.lblIftttValue2.TabIndex = 6;
            this.lblIftttValue2.Text = "Value 2:";
            // 
            // rbIftttJSON
            // 
            this.rbIftttJSON.AutoSize = true;
            this.rbIftttJSON.Location = new System.Drawing.Point(336, 2);
            this.rbIftttJSON.Name = "rbIftttJSON";
            this.rbIftttJSON.Size = new System.Drawing.Size(54, 17);
            this.rbIftttJSON.TabIndex = 3;
            this.rbIftttJSON.Text = "JSON";
            this.rbIftttJSON.UseVisualStyleBackColor = true;
            this.rbIftttJSON.CheckedChanged += new System.EventHandler(this.rbIftttJSON_CheckedChanged);
            // 
            // rbIftttValues
            // 
            this.rbIftttValues.AutoSize = true;
            this.rbIftttValues.Checked = true;
            this.rbIftttValues.Location = new System.Drawing.Point(262, 2);
            this.rbIftttValues.Name = "rbIftttValues";
            this.rbIftttValues.Size = new System.Drawing.Size(68, 17);
            this.rbIftttValues.TabIndex = 2;
            this.rbIftttValues.Text = "Values";
            this.rbIftttValues.UseVisualStyleBackColor = true;
            this.rbIftttValues.CheckedChanged += new System.EventHandler(this.rbIftttValues_CheckedChanged);
            // 
            // label184
            // 
            this.label184.Location = new System.Drawing.Point(0, 3);
            this.label184.Name = "label184";
            this.label184.Size = new System.Drawing.Size(50, 13);
            this.label184.TabIndex = 0;
            this.label184.Text = "Event:";
            // 
            // txtIftttJSON
            // 
            this.txtIftttJSON.Enabled = false;
            this.txtIftttJSON.Location = new System.Drawing.Point(56, 26);
            this.txtIftttJSON.Multiline = true;
            this.txtIftttJSON.Name = "txtIftttJSON";
            this.txtIftttJSON.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtIftttJSON.Size = new System.Drawing.Size(474, 50);
            this.txtIftttJSON.TabIndex = 10;
            this.txtIftttJSON.Visible = false;
            // 
            // DeviceConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 600);
            this.Controls.Add(this.pnlNavBar);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.deviceLayout);
            this.Controls.Add(this.pnlButtonImageContainer);
            this.Controls.Add(this.txtScriptEdit);
            this.Controls.Add(this.tblQuickEdit);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.pnlAddDevice);
            this.Controls.Add(this.pnlNewConfig);
            this.Controls.Add(this.pnlNewLocation);
            this.Controls.Add(this.pnlRenameLocation);
            this.Controls.Add(this.pnlRenameActivity);
            this.Controls.Add(this.pnlDuplicateActivity);
            this.Controls.Add(this.pnlDuplicateLocation);
            this.Controls.Add(this.pnlRenameDevice);
            this.Controls.Add(this.pnlSetDefaultDevice);
            this.Controls.Add(this.pnlSetGCConnector);
            this.Controls.Add(this.pnlDuplicateButton);
            this.Controls.Add(this.pnlFindButton);
            this.Controls.Add(this.pnlFindUnusedButtons);
            this.Controls.Add(this.pnlMigrateButtons);
            this.Controls.Add(this.pnlArrangeActivities);
            this.Controls.Add(this.pnlZeroConfServerName);
            this.Controls.Add(this.pnlWebRemotePassword);
            this.Controls.Add(this.pnlWatchIndex);
            this.Controls.Add(this.pnlSetButtonSize);
            this.Controls.Add(this.pnlCloneButton);
            this.Controls.Add(this.pnlPropagateButton);
            this.Controls.Add(this.pnlTemplateName);
            this.Controls.Add(this.pnlTemplateManager);
            this.Controls.Add(this.pnlRotateButtons);
            this.Controls.Add(this.pnlImportButtons);
            this.Controls.Add(this.pnlImportIcons);
            this.Controls.Add(this.pnlExternalScriptEditorMessage);
            this.Controls.Add(this.pnlAddNewPropertyName);
            this.Controls.Add(this.pnlDefineButtonProperties);
            this.Controls.Add(this.pnlSetButtonProperties);
            this.Controls.Add(this.pnlAddIPServerDevice);
            this.Controls.Add(this.pnlIPServersAndDevices);
            this.Controls.Add(this.pnlDefineCustomScript);
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.pnlButtonCommand);
            this.Controls.Add(this.pnlAHKScript);
            this.Controls.Add(this.pnlETCommand);
            this.Controls.Add(this.pnlGCCommand);
            this.Controls.Add(this.pnlTransCommand);
            this.Controls.Add(this.pnlHttpRequest);
            this.Controls.Add(this.pnlFBClientServer);
            this.Controls.Add(this.pnlScriptButton);
            this.Controls.Add(this.pnlGroupButton);
            this.Controls.Add(this.pnlDefineTextField);
            this.Controls.Add(this.pnlDefineLinkButton);
            this.Controls.Add(this.pnlAddButton);
            this.Controls.Add(this.pnlLearnCode);
            this.Controls.Add(this.pnlDefineGesturePad);
            this.Controls.Add(this.pnlDefineSlider);
            this.Controls.Add(this.pnlDefineSpinner);
            this.Controls.Add(this.pnlRenameImportButtonPack);
            this.Controls.Add(this.pnlRenameImportBackground);
            this.Controls.Add(this.pnlExportDeviceInfo);
            this.Controls.Add(this.pnlShareActivity);
            this.Controls.Add(this.pnlShareDevice);
            this.Controls.Add(this.pnlUploadDevices);
            this.Controls.Add(this.pnlExportActivities);
            this.Controls.Add(this.pnlImportActivities);
            this.Controls.Add(this.pnlRetrieveGCIRDBCodes);
            this.Controls.Add(this.pnlMain);
            this.Icon = touchcontrolresources.touchcontrolicon;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "DeviceConfig";
            this.Text = "TouchControl Server";
            this.Load += new System.EventHandler(this.DeviceConfig_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceConfig_FormClosing);
            this.Resize += new System.EventHandler(this.DeviceConfig_Resize);
            this.pnlHttpRequestIFTTT.ResumeLayout(false);
            this.pnlHttpRequestIFTTT.PerformLayout();
            this.locationColorMenuStrip.ResumeLayout(false);
            this.pnlShareActivity.ResumeLayout(false);
            this.pnlShareActivity.PerformLayout();
            this.pnlShareDevice.ResumeLayout(false);
            this.pnlShareDevice.PerformLayout();
            this.pnlImportButtons.ResumeLayout(false);
            this.pnlImportButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImageWatcherInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWatchIndex)).EndInit();
            this.pnlWatchIndex.ResumeLayout(false);
            this.pnlWatchIndex.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTransitionDuration)).EndInit();
            this.gbLinkCustomTransition.ResumeLayout(false);
            this.gbLinkCustomTransition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDesignerGridSize)).EndInit();
            this.pnlDefineLinkButton.ResumeLayout(false);
            this.pnlDefineLinkButton.PerformLayout();
            this.pnlImportIcons.ResumeLayout(false);
            this.pnlImportIcons.PerformLayout();
            this.pnlDefineTextField.ResumeLayout(false);
            this.pnlDefineTextField.PerformLayout();
            this.pnlFindUnusedButtons.ResumeLayout(false);
            this.pnlFindUnusedButtons.PerformLayout();
            this.tabPageTools.ResumeLayout(false);
            this.tabPageTools.PerformLayout();
            this.tabPagePrefs.ResumeLayout(false);
            this.tabPagePrefs.PerformLayout();
            this.tabPageServerSettings.ResumeLayout(false);
            this.tabPageServerSettings.PerformLayout();
            this.tabSettings.ResumeLayout(false);
            this.pnlExternalScriptEditorMessage.ResumeLayout(false);
            this.pnlExternalScriptEditorMessage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudReplaceGCConnector)).EndInit();
            this.pnlSetGCConnector.ResumeLayout(false);
            this.pnlSetGCConnector.PerformLayout();
            this.pnlRetrieveGCIRDBProgress.ResumeLayout(false);
            this.pnlRetrieveGCIRDBProgress.PerformLayout();
            this.pnlRetrieveGCIRDBNormalize.ResumeLayout(false);
            this.pnlRetrieveGCIRDBNormalize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRetrieveGCIRDBModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRetrieveGCIRDBConnector)).EndInit();
            this.pnlRetrieveGCIRDBCodes.ResumeLayout(false);
            this.pnlRetrieveGCIRDBCodes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGCIRDBModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGCIRDBConnector)).EndInit();
            this.pnlFindGCCommand.ResumeLayout(false);
            this.pnlFindGCCommand.PerformLayout();
            this.pnlGroupButton.ResumeLayout(false);
            this.pnlGroupButton.PerformLayout();
            this.pnlFindButton.ResumeLayout(false);
            this.pnlFindButton.PerformLayout();
            this.pnlMultiPeerInterface.ResumeLayout(false);
            this.pnlMultiPeerInterface.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMacroPauseCount)).EndInit();
            this.pnlMacroPauseCount.ResumeLayout(false);
            this.pnlMacroPauseCount.PerformLayout();
            this.pnlTemplateName.ResumeLayout(false);
            this.pnlTemplateName.PerformLayout();
            this.tabPageGroupTemplates.ResumeLayout(false);
            this.tabPageGroupTemplates.PerformLayout();
            this.tabsTemplates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbTemplateThumb)).EndInit();
            this.pnlTemplateManager.ResumeLayout(false);
            this.pnlTemplateManager.PerformLayout();
            this.pnlPropagateButton.ResumeLayout(false);
            this.pnlPropagateButton.PerformLayout();
            this.pnlScriptButton.ResumeLayout(false);
            this.pnlScriptButton.PerformLayout();
            this.pnlCloneButton.ResumeLayout(false);
            this.pnlCloneButton.PerformLayout();
            this.pnlWebRemotePassword.ResumeLayout(false);
            this.pnlWebRemotePassword.PerformLayout();
            this.pnlTransLearnHideOptions.ResumeLayout(false);
            this.pnlTransLearnHideOptions.PerformLayout();
            this.pnlTransLearnACKPort.ResumeLayout(false);
            this.pnlTransLearnACKPort.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransLearnACKPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransImportACKPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransLearnedFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransLearnMask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransLearnRepeat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTransLearnPause)).EndInit();
            this.pnlLearnTransCommand.ResumeLayout(false);
            this.pnlLearnTransCommand.PerformLayout();
            this.pnlImportTransCommand.ResumeLayout(false);
            this.pnlImportTransCommand.PerformLayout();
            this.pnlTransCommand.ResumeLayout(false);
            this.pnlTransCommand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTransButtonInfo)).EndInit();
            this.pnlMigrateButtons.ResumeLayout(false);
            this.pnlMigrateButtons.PerformLayout();
            this.gbButtonText.ResumeLayout(false);
            this.gbButtonText.PerformLayout();
            this.scriptFilesContextMenuStrip.ResumeLayout(false);
            this.pnlAddNewCustomScriptFile.ResumeLayout(false);
            this.pnlAddNewCustomScriptFile.PerformLayout();
            this.scriptFilesTabPage.ResumeLayout(false);
            this.scriptFilesTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudServerDeviceHeartbeatInterval)).EndInit();
            this.pnlSliderScript.ResumeLayout(false);
            this.pnlSliderScript.PerformLayout();
            this.pnlSpinnerScript.ResumeLayout(false);
            this.pnlSpinnerScript.PerformLayout();
            this.internalScriptTabPage.ResumeLayout(false);
            this.internalScriptTabPage.PerformLayout();
            this.pnlAddNewCustomScriptSource.ResumeLayout(false);
            this.pnlAddNewCustomScriptSource.PerformLayout();
            this.pnlAddNewCustomScriptUrl.ResumeLayout(false);
            this.pnlAddNewCustomScriptUrl.PerformLayout();
            this.scriptSourceTabPage.ResumeLayout(false);
            this.scriptSourceTabPage.PerformLayout();
            this.scriptUrlsTabPage.ResumeLayout(false);
            this.scriptUrlsTabPage.PerformLayout();
            this.tabsCustomScript.ResumeLayout(false);
            this.pnlDefineCustomScript.ResumeLayout(false);
            this.pnlDefineCustomScript.PerformLayout();
            this.pnlSetButtonProperties.ResumeLayout(false);
            this.pnlSetButtonProperties.PerformLayout();
            this.pnlAddNewPropertyName.ResumeLayout(false);
            this.pnlAddNewPropertyName.PerformLayout();
            this.pnlDefineButtonProperties.ResumeLayout(false);
            this.pnlDefineButtonProperties.PerformLayout();
            this.pnlFBClientServer.ResumeLayout(false);
            this.pnlFBClientServer.PerformLayout();
            this.pnlIRMacroScript.ResumeLayout(false);
            this.pnlIRMacroScript.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPRotateRightTolerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPRotateLeftTolerance)).EndInit();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.pnlZeroConfServerName.ResumeLayout(false);
            this.pnlZeroConfServerName.PerformLayout();
            this.pnlSetDefaultDevice.ResumeLayout(false);
            this.pnlSetDefaultDevice.PerformLayout();
            this.pnlDuplicateLocation.ResumeLayout(false);
            this.pnlDuplicateLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSetButtonTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSetButtonLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSetButtonWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSetButtonHeight)).EndInit();
            this.pnlSetButtonSize.ResumeLayout(false);
            this.pnlSetButtonSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGCLearnSeparation)).EndInit();
            this.tblQuickEdit.ResumeLayout(false);
            this.pnlDuplicateButton.ResumeLayout(false);
            this.pnlDuplicateButton.PerformLayout();
            this.pnlExportDeviceInfo.ResumeLayout(false);
            this.pnlExportDeviceInfo.PerformLayout();
            this.pnlUploadDevices.ResumeLayout(false);
            this.pnlUploadDevices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSliderInit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSliderMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSliderMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSliderInc)).EndInit();
            this.pnlDefineSlider.ResumeLayout(false);
            this.pnlDefineSlider.PerformLayout();
            this.grpMMType.ResumeLayout(false);
            this.grpMMType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpinnerMMMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpinnerMMMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpinnerMMInc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSpinnerN09Sections)).EndInit();
            this.pnlDefineSpinner.ResumeLayout(false);
            this.pnlDefineSpinner.PerformLayout();
            this.grpAfterExecuteButton.ResumeLayout(false);
            this.grpAfterExecuteButton.PerformLayout();
            this.pnlAuxButtons.ResumeLayout(false);
            this.pnlAuxButtons.PerformLayout();
            this.pnlPrimaryButtons.ResumeLayout(false);
            this.pnlPrimaryButtons.PerformLayout();
            this.pnlCompositeButtons.ResumeLayout(false);
            this.pnlCompositeButtons.PerformLayout();
            this.pnlRenameDevice.ResumeLayout(false);
            this.pnlRenameDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udButtonRepeatInterval)).EndInit();
            this.gbButtonSettings.ResumeLayout(false);
            this.gbButtonSettings.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGCRelayState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudWebViewRefreshInterval)).EndInit();
            this.pnlGCSerialCommand.ResumeLayout(false);
            this.pnlGCSerialCommand.PerformLayout();
            this.pnlHttpRequest.ResumeLayout(false);
            this.pnlHttpRequest.PerformLayout();
            this.lstIPSrvDevContextMenu.ResumeLayout(false);
            this.pnlIPServersAndDevices.ResumeLayout(false);
            this.pnlIPServersAndDevices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSrvDev3GPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSrvDevPort)).EndInit();
            this.pnlAddIPServerDevice.ResumeLayout(false);
            this.pnlAddIPServerDevice.PerformLayout();
            this.pnlRenameImportBackground.ResumeLayout(false);
            this.pnlRenameImportBackground.PerformLayout();
            this.pnlRenameImportButtonPack.ResumeLayout(false);
            this.pnlRenameImportButtonPack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGCLearnModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGCLearnConnector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGCLearnRepeat)).EndInit();
            this.pnlLearnGCCommand.ResumeLayout(false);
            this.pnlLearnGCCommand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudImportGCModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudImportGCConnector)).EndInit();
            this.pnlSelectGCImportButton.ResumeLayout(false);
            this.pnlSelectGCImportButton.PerformLayout();
            this.pnlGCCommand.ResumeLayout(false);
            this.pnlGCCommand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGCButtonInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGPRepeatInterval)).EndInit();
            this.pnlActivityConfig.ResumeLayout(false);
            this.pnlActivityConfig.PerformLayout();
            this.pnlSelectGestureAction.ResumeLayout(false);
            this.pnlSelectGestureAction.PerformLayout();
            this.pnlDefineGesturePad.ResumeLayout(false);
            this.pnlDefineGesturePad.PerformLayout();
            this.pnlImportActivities.ResumeLayout(false);
            this.pnlImportActivities.PerformLayout();
            this.pnlExportActivities.ResumeLayout(false);
            this.pnlExportActivities.PerformLayout();
            this.pnlArrangeByActivity.ResumeLayout(false);
            this.pnlArrangeByActivity.PerformLayout();
            this.pnlArrangeByLocation.ResumeLayout(false);
            this.pnlArrangeByLocation.PerformLayout();
            this.pnlArrangeActivities.ResumeLayout(false);
            this.pnlArrangeActivities.PerformLayout();
            this.pnlETCommand.ResumeLayout(false);
            this.pnlETCommand.PerformLayout();
            this.pnlRotateButtons.ResumeLayout(false);
            this.pnlRotateButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbButtonRotation)).EndInit();
            this.pnlAHKRecordHelp.ResumeLayout(false);
            this.pnlAHKRecordHelp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAHKButtonInfo)).EndInit();
            this.pnlAHKScript.ResumeLayout(false);
            this.pnlAHKScript.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.pnlButtonCommand.ResumeLayout(false);
            this.pnlButtonCommand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLearnRepeatFactor)).EndInit();
            this.pnlRenameActivity.ResumeLayout(false);
            this.pnlRenameActivity.PerformLayout();
            this.pnlRenameLocation.ResumeLayout(false);
            this.pnlRenameLocation.PerformLayout();
            this.pnlDuplicateActivity.ResumeLayout(false);
            this.pnlDuplicateActivity.PerformLayout();
            this.pnlNavBar.ResumeLayout(false);
            this.pnlNavBar.PerformLayout();
            this.pnlNewLocation.ResumeLayout(false);
            this.pnlNewLocation.PerformLayout();
            this.trayContextMenuStrip1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlButtonImageContainer.ResumeLayout(false);
            this.pnlButtonImageContainer.PerformLayout();
            this.deviceLayout.ResumeLayout(false);
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            this.macroButtonContextMenu.ResumeLayout(false);
            this.buttonContextMenu.ResumeLayout(false);
            this.deviceContextMenu.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlNewConfig.ResumeLayout(false);
            this.pnlNewConfig.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pnlLearnCode.ResumeLayout(false);
            this.pnlLearnCode.PerformLayout();
            this.pnlAddButton.ResumeLayout(false);
            this.pnlAddButton.PerformLayout();
            this.pnlAddDevice.ResumeLayout(false);
            this.pnlAddDevice.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
