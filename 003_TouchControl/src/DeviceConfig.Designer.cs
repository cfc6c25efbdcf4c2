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
                if (tvTransImportButtonList.SelectedNode == tvTransImportButtonList.TopNode)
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

            if (learnTranss == null)
                learnTranss = new RemoteSocket(transHost, transPort);

            if ((learnTranss != null) && !(learnTranss.OpenSocket(true, true, false)))
            {
                learnTranss = null;
                MessageBox.Show("Unable to connect to iRTrans device.", "TouchControl Server",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (learnTranss != null)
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
                    string cstatus = learnTranss.SendRemoteEvent("Agetremotes " + tr.ToString(), true, false, true);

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
                                            string rstatus = learnTranss.SendRemoteEvent("Agetcommands " + listVals[i] + "," + tc.ToString(), true, false, true);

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

            if (learnTranss != null)
            {
                try
                {
                    learnTranss.CloseSocket();
                }
                catch { }

                learnTranss = null;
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
    }
}
