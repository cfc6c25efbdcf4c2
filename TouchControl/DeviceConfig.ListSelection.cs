using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;

namespace TouchControl
{
	public partial class DeviceConfig : System.Windows.Forms.Form
	{
        /// <summary>
        /// Runs for both the item losing selection and the item gaining it. Every row is repainted
        /// in the dark scheme first, and only the newly selected row gets the system highlight
        /// further down. It then decides whether the button's command can be edited, and may flash
        /// the matching button on the layout designer.
        /// </summary>
        private void lstButtons_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // Set normal color for all items.
                foreach (ListViewItem item in ((ListView)sender).Items)
                {
                    if (item != null)
                    {
                        // NoDim colored
                        item.BackColor = DeviceConfig.TouchControlDark;
                        item.ForeColor = Color.White;
                    }
                }

                if (e.IsSelected)
                {
                    // This is the row index in lstButtons, not the button's position on the
                    // layout.
                    selectedButton = e.ItemIndex;

                    // The type column (SubItems[1]) is lower-cased and matched by prefix, and the
                    // first prefix that matches wins; for example "IR Learned" matches "ir". Only
                    // "text" and types matching no prefix disable Define Command. A row with fewer
                    // than two subitems throws, and the catch below shows that error.
                    if (e.Item.SubItems[1].Text.ToLower().StartsWith("link"))
                    {
                        // Link button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("mac"))
                    {
                        // Macro button, so enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("ir"))
                    {
                        // IR button, so enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("cmd"))
                    {
                        // Command button, so enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("ahk"))
                    {
                        // AutoHotKey button, so enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("et"))
                    {
                        // ET button, so enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("gc"))
                    {
                        // GC button, so enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("trans"))
                    {
                        // Transition button, so enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("http"))
                    {
                        // HTTP button, so enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("gp"))
                    {
                        // PGG button, so enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("text"))
                    {
                        // Text button, disable the Define Command button
                        btnDefineCommand.Enabled = false;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("script"))
                    {
                        // Script button...enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("group"))
                    {
                        // Group button...enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("url"))
                    {
                        // URL button, so enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("client"))
                    {
                        // Client plugin, so enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("listen"))
                    {
                        // Listen, so enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("web"))
                    {
                        // Web toggle, so enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("spin"))
                    {
                        // Spin So enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else if (e.Item.SubItems[1].Text.ToLower().StartsWith("slide"))
                    {
                        // Slide so enable the Define Command button
                        btnDefineCommand.Enabled = true;
                    }
                    else
                    {
                        // Disable the Define Command button
                        btnDefineCommand.Enabled = false;
                    }

                    // Remove is enabled for any selected button, whatever its type.
                    btnRemoveButton.Enabled = true;

                    // Focused colored
                    e.Item.BackColor = SystemColors.Highlight;
                    e.Item.ForeColor = SystemColors.HighlightText;

                    // Process layout editing highlights
                    if (designerVisible && (currentControlButtonIndex >= 0))
                    {
                        // A button was currently being edited, but now another has 
                        // been selected from the list, so unset it
                        deviceLayout.clearEditingButton();
                    }

                    // Update all groups to make sure overlay is showing if necessary
                    if (designerVisible) deviceLayout.updateAllGroups();

                    // See if we need to flash the selected button on the design layout
                    if (designerVisible && shouldFlashButton)
                    {
                        // lstAllDevices is checked first. The two device-list handlers clear each
                        // other's selection, so normally only one list has a selected item.
                        ListView currentDeviceListView = null;
                        if (lstAllDevices.SelectedItems.Count > 0)
                        {
                            currentDeviceListView = lstAllDevices;
                        }
                        else if (lstDevices.SelectedItems.Count > 0)
                        {
                            currentDeviceListView = lstDevices;
                        }
                        if (currentDeviceListView != null)
                        {
                            // Loop through the buttons, setting all others to their normal state
                            int buttonIndex = 0;
                            bool buttonFound = false;
                            // buttonIndex counts every control in the layout, not only
                            // ImageButtons. It is therefore the position in Controls, which
                            // flashButton compares against Controls.Count.
                            foreach (Control control in deviceLayout.currentDeviceLayout.Controls)
                            {
                                if (control.GetType() == typeof(ImageButton))
                                {
                                    ImageButton deviceButton = (ImageButton)control;

                                    //Find currently selected button & apply border
                                    if ((deviceButton.ButtonName == e.Item.SubItems[0].Text) && (deviceButton.DeviceName == currentDeviceListView.SelectedItems[0].Text))
                                    {
                                        flashButton(deviceButton, buttonIndex, deviceLayout.currentDeviceLayout.Controls.Count);
                                        // Clearing the flag means the flash happens once each time
                                        // shouldFlashButton is set. Later selections just
                                        // highlight the row.
                                        shouldFlashButton = false;
                                        break;
                                    }
                                    else
                                    {
                                        // Not the right button, could be one in a group so check those.
                                        // Just always check the controls of a group because it may have been
                                        // one that was dragged up out of it.
                                        bool foundInGroup = false;
                                        // The match is by button name and device name together, so
                                        // a button with the same name on another device is not
                                        // picked. Grouped buttons are found only by looking inside
                                        // the group's own Controls.
                                        if (deviceButton.buttonType.ToLower() == "group")
                                        {
                                            int groupButtonIndex = 0;
                                            foreach (Control parentControl in deviceButton.Controls)
                                            {
                                                if (parentControl.GetType() == typeof(ImageButton))
                                                {
                                                    ImageButton groupedButton = (ImageButton)parentControl;

                                                    //Find currently selected button & apply border
                                                    if ((groupedButton.ButtonName == e.Item.SubItems[0].Text) && (groupedButton.DeviceName == currentDeviceListView.SelectedItems[0].Text))
                                                    {
                                                        foundInGroup = true;
                                                        flashButton(groupedButton, groupButtonIndex, deviceButton.Controls.Count);
                                                        shouldFlashButton = false;
                                                        break;
                                                    }
                                                }
                                                // As with buttonIndex, this counts every child
                                                // control, so the index is relative to the group's
                                                // Controls.
                                                groupButtonIndex++;
                                            }
                                        }
                                        // The inner break only leaves the group loop; this one
                                        // stops the outer search once the button is found.
                                        if (foundInGroup) break;
                                    }
                                }
                                buttonIndex++;
                            }
                        }
                    }
                }
                else
                {
                    // A deselection leaves no button to act on, so both button actions are turned
                    // off.
                    btnDefineCommand.Enabled = false;
                    btnRemoveButton.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown but not rethrown. Any enabled states or colours already changed
                // above stay as they are.
                MessageBox.Show(ex.Message, "TouchControl Server");
            }
        }

        /// <summary>
        /// Marks a visible button as the one being edited on the layout designer, then blinks it.
        /// Hidden buttons are ignored entirely. The blink sleeps on the UI thread for about 425 ms
        /// in total (250 + 100 + 75), so the form is unresponsive for that time.
        /// </summary>
        private void flashButton(ImageButton button, int index, int parentCount)
        {
            if (button.Visible)
            {
                if (index < parentCount)
                {
                    currentControlButtonIndex = index;
                    // Raising the button above overlapping controls keeps its editing border and
                    // blink from being hidden. The groups are refreshed afterwards so their
                    // overlays redraw over the new z-order.
                    button.BringToFront();
                    deviceLayout.updateAllGroups();

                    // Set the border
                    button.isEditing = true;
                    deviceLayout.editingButton = button;

                    // Groups are redrawn through refreshGroup instead of being blinked; only
                    // non-group buttons take the flash below.
                    if (button.buttonType.ToLower() == "group")
                    {
                        // Show invalid graphic for group since an empty group is seen as a normal button
                        button.Invalidate();
                        deviceLayout.refreshGroup(button);
                    }
                }
                else
                {
                    // -1 in both indexes means nothing is being edited. The selection handler only
                    // clears the editing button when currentControlButtonIndex is 0 or more.
                    currentControlButtonIndex = -1;
                    currentControlGroupIndex = -1;
                }

                if (button.ButtonType.ToLower() != "group")
                {
                    // Flash
                    button.Visible = false;
                    button.Invalidate();
                    // Update forces a synchronous repaint. Thread.Sleep blocks the message loop,
                    // so without it the visibility changes would be painted together and no blink
                    // would show.
                    this.Update();
                    Thread.Sleep(250);
                    button.Visible = true;
                    button.Invalidate();
                    this.Update();
                    Thread.Sleep(100);

                    button.Visible = false;
                    button.Invalidate();
                    this.Update();
                    Thread.Sleep(75);
                    button.Visible = true;
                    button.Invalidate();
                }
                // Set for every visible button passed in, even when the index was out of range.
                deviceLayout.currentButton = button;
            }
        }

        /// <summary>
        /// Shows the buttons of a device picked from the activity's device list and sets the
        /// toolbar for that list. Remove Device stays off here and Move From is offered instead.
        /// </summary>
        private void lstDevices_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // Set normal color for all items.
                foreach (ListViewItem item in ((ListView)sender).Items)
                {
                    if (item != null)
                    {
                        // NoDim colored
                        item.BackColor = DeviceConfig.TouchControlDark;
                        item.ForeColor = Color.White;
                    }
                }

                // Set the new selection's color.
                if (e.IsSelected)
                {
                    // Disable the All Device lstView highlight since both lists will be active
                    foreach (ListViewItem item in lstAllDevices.Items)
                    {
                        // Deselecting lstAllDevices items raises its own ItemSelectionChanged.
                        // When shouldMoveFocusToButtons is set, that handler's deselect branch
                        // clears lstButtons and disables the button actions. That is why this step
                        // runs before the button list is loaded below.
                        if (item != null)
                        {
                            // Normal colored
                            item.Selected = false;
                        }
                    }

                    // Check to see if this device is the default IP control for a button on the layout
                    string devicesWithIP = xmlParser.XmlGetDefaultIPDevice(lstDevices.SelectedItems[0].Text);
                    // An empty result means no layout button uses this device as its default IP
                    // control. Each device list has its own label, and the other one is blanked
                    // next.
                    if (devicesWithIP != "")
                    {
                        lblDefaultDevice2.Text = "Default = " + devicesWithIP;
                    }
                    else
                    {
                        lblDefaultDevice2.Text = "";
                    }
                    lblDefaultDevice.Text = "";

                    // Turn on the Add Button button because we have selected a device
                    btnRemoveDevice.Enabled = false;
                    btnAddButton.Enabled = true;

                    // This reduces to: enable unless the designer is undocked and already shown.
                    if (!Properties.Settings.Default.UndockDesigner || (Properties.Settings.Default.UndockDesigner && !designerVisible)) btnDesignLayout.Enabled = true;

                    // Turn off the Define Command and Remove Buttons buttons 
                    // because we don't have a button selected
                    btnDefineCommand.Enabled = false;
                    btnRemoveButton.Enabled = false;
                    // Leaves 128 pixels for the type column; a 400-pixel list gives a 272-pixel
                    // name column. It is reapplied on every selection change.
                    lstButtons.Columns[0].Width = lstButtons.Width - 128;

                    // Get the buttons for this device
                    ArrayList buttonList;
                    buttonList = xmlParser.XmlLoadAllDeviceButtons(e.Item.Text, 0);

                    //Load in buttons
                    loadButtonList(buttonList);

                    // Focused colored
                    e.Item.BackColor = SystemColors.Highlight;
                    e.Item.ForeColor = SystemColors.HighlightText;

                    // Disable the Move To Device button
                    btnMoveDeviceTo.Enabled = false;
                    // Enable the Move of track button
                    if (lstAllDevices.Enabled) btnMoveDeviceFrom.Enabled = true;
                }
                else
                {
                    btnRemoveDevice.Enabled = false;
                    lstButtons.Items.Clear();
                    btnQuickEdit.Visible = false;
                    lstButtons.Columns[0].Width = lstButtons.Width - 128;
                    btnAddButton.Enabled = false;
                    btnRemoveButton.Enabled = false;
                    btnDefineCommand.Enabled = false;
                    btnMoveDeviceTo.Enabled = false;
                    btnMoveDeviceFrom.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server");
            }
        }

        /// <summary>
        /// Does nothing at all while shouldMoveFocusToButtons is false. In that case selections
        /// here neither repaint rows, load buttons nor change any enabled state.
        /// </summary>
        private void lstAllDevices_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                if (shouldMoveFocusToButtons)
                {
                    // Handle the assignment of buttons via Layout Designer
                    // Set normal color for all items.
                    foreach (ListViewItem item in ((ListView)sender).Items)
                    {
                        if (item != null)
                        {
                            // NoDim colored
                            item.BackColor = DeviceConfig.TouchControlDark;
                            item.ForeColor = Color.White;
                        }
                    }

                    // Set the new selection's color.
                    if (e.IsSelected)
                    {
                        // Disable the All Device lstView highlight since both lists will be active
                        foreach (ListViewItem item in lstDevices.Items)
                        {
                            if (item != null)
                            {
                                // Normal colored
                                item.Selected = false;
                            }
                        }

                        // Check to see if this device is the default IP control for a button on the layout
                        string devicesWithIP = xmlParser.XmlGetDefaultIPDevice(lstAllDevices.SelectedItems[0].Text);
                        if (devicesWithIP != "")
                        {
                            lblDefaultDevice.Text = "Default = " + devicesWithIP;
                        }
                        else
                        {
                            lblDefaultDevice.Text = "";
                        }
                        lblDefaultDevice2.Text = "";

                        // Turn on the Remove Device buttons because we have selected a device
                        btnRemoveDevice.Enabled = true;
                        btnAddButton.Enabled = true;

                        // Design Layout is only ever disabled here, when either combo is at index
                        // 0; enabling it is left to other code.
                        if (cbCurrentActivity.SelectedIndex == 0 || cbCurrentLocation.SelectedIndex == 0) btnDesignLayout.Enabled = false;

                        // Turn off the Define Command and Remove Buttons buttons 
                        // because we don't have a button selected
                        btnDefineCommand.Enabled = false;
                        btnRemoveButton.Enabled = false;
                        lstButtons.Columns[0].Width = lstButtons.Width - 128;

                        // Get the buttons for this device
                        ArrayList buttonList;
                        buttonList = xmlParser.XmlLoadAllDeviceButtons(e.Item.Text, 0);

                        //Load in buttons
                        loadButtonList(buttonList);

                        // Focused colored
                        e.Item.BackColor = SystemColors.Highlight;
                        e.Item.ForeColor = SystemColors.HighlightText;

                        // Disable the Move of track button
                        btnMoveDeviceFrom.Enabled = false;
                        // Enable the Move To Device button
                        if (lstDevices.Enabled && (cbCurrentActivity.Text != "Select activity...")) btnMoveDeviceTo.Enabled = true;
                    }
                    else
                    {
                        btnRemoveDevice.Enabled = false;
                        lstButtons.Items.Clear();
                        btnQuickEdit.Visible = false;
                        lstButtons.Columns[0].Width = lstButtons.Width - 128;
                        btnAddButton.Enabled = false;
                        btnRemoveButton.Enabled = false;
                        btnDefineCommand.Enabled = false;
                        btnMoveDeviceTo.Enabled = false;
                        btnMoveDeviceFrom.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server");
            }
        }

        private void btnAddDevice_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Bring to front and show
                pnlAddDevice.BringToFront();
                pnlAddDevice.Visible = true;

                txtAddDeviceName.Focus();				// And set the cursor in the textbox
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server");
            }
        }

        /// <summary>
        /// The panel works in two modes, chosen by the label text. In rename mode it renames the
        /// imported "PCFImport" device; otherwise it adds a new device. Both modes reject " - ".
        /// Rename also rejects ' " [ ] |, while add rejects only " and '.
        /// </summary>
        private void btnConfirmAddDevice_Click(object sender, System.EventArgs e)
        {
            try
            {
                // See what we're doing
                if (lblNewDevice.Text == "Please enter new device name")
                {
                    //Check for special chars
                    if (txtAddDeviceName.Text.Contains(" - "))
                    {
                        // Naughty
                        MessageBox.Show("Device name may not contain \" - \". Please enter a different device name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if ((txtAddDeviceName.Text.IndexOf("'") >= 0) || (txtAddDeviceName.Text.IndexOf("\"") >= 0) || (txtAddDeviceName.Text.IndexOf("[") >= 0) || (txtAddDeviceName.Text.IndexOf("]") >= 0) || (txtAddDeviceName.Text.IndexOf("|") >= 0))
                    {
                        // Naughty
                        MessageBox.Show("Device name may not contain the following characters:\n\n\t'   \"   [   ]   |\n\nPlease choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtAddDeviceName.Focus();
                    }
                    else
                    {
                        //Rename device
                        if (xmlParser.XmlRenameDevice("PCFImport", txtAddDeviceName.Text))
                        {
                            // Reset
                            lblNewDevice.Text = "New device";
                            // Reached only when the rename succeeded. On failure the panel stays
                            // open in rename mode so another name can be tried.
                            pnlAddDevice.Visible = false;
                            pnlAddDevice.SendToBack();
                            txtAddDeviceName.Text = "";
                            // Removing with a new delegate instance works because delegates
                            // compare by target and method. If the handler is not attached, this
                            // does nothing.
                            txtAddDeviceName.KeyDown -= new KeyEventHandler(txtAddDeviceName_KeyDown);

                            // Reload device list
                            loadDeviceList(lstAllDevices, xmlParser.XmlLoadAllDevices(true), txtAddDeviceName.Text);
                            lstAllDevices.Focus();
                        }
                    }
                }
                else
                {
                    // Only an empty name is refused; a name of only spaces passes this check.
                    if (txtAddDeviceName.Text != "")
                    {
                        if (txtAddDeviceName.Text.Contains(" - "))
                        {
                            // Naughty
                            MessageBox.Show("Device name may not contain \" - \". Please enter a different device name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else if (txtAddDeviceName.Text.Contains("\"") || txtAddDeviceName.Text.Contains("\'"))
                        {
                            // Naughty
                            MessageBox.Show("Device name may not contain \" or \'. Please enter a different device name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            //Add device
                            xmlParser.XmlAddDevice(txtAddDeviceName.Text);

                            // Reload device list
                            loadDeviceList(lstAllDevices, xmlParser.XmlLoadAllDevices(true), txtAddDeviceName.Text);
                            lstAllDevices.Focus();
                            pnlAddDevice.Visible = false;
                            pnlAddDevice.SendToBack();
                            // The name is cleared only after the reload above, which receives it
                            // as its last argument.
                            txtAddDeviceName.Text = "";
                            txtAddDeviceName.KeyDown -= new KeyEventHandler(txtAddDeviceName_KeyDown);
                        }
                    }
                    else
                    {
                        // Naughty
                        MessageBox.Show("Please enter a name for the new device.", "TouchControl Server");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server");
            }
        }

        /// <summary>
        /// In rename mode, cancelling deletes the "PCFImport" device instead of keeping it under
        /// that name. Resetting the label puts the panel back into add mode.
        /// </summary>
        private void btnCancelAddDevice_Click(object sender, System.EventArgs e)
        {
            try
            {
                // See what we're doing
                if (lblNewDevice.Text == "Please enter new device name")
                {
                    // Remove PCFImport and reload device list
                    xmlParser.XmlRemoveDevice("PCFImport");
                    loadDeviceList(lstAllDevices, xmlParser.XmlLoadAllDevices(true), null);
                    lstAllDevices.Focus();

                    // Reset
                    lblNewDevice.Text = "New device";
                }

                //No rename
                pnlAddDevice.Visible = false;
                pnlAddDevice.SendToBack();
                txtAddDeviceName.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server");
            }
        }

        /// <summary>
        /// The target device comes from whichever device list has a selection, with lstAllDevices
        /// taking precedence as in the flash lookup.
        /// </summary>
        private void btnAddButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                ListView currentDeviceListView = null;
                if (lstAllDevices.SelectedItems.Count > 0)
                {
                    currentDeviceListView = lstAllDevices;
                }
                else if (lstDevices.SelectedItems.Count > 0)
                {
                    currentDeviceListView = lstDevices;
                }
                if (currentDeviceListView == null)
                {
                    MessageBox.Show("Please select a device.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // The prefix check is case-sensitive, so only names that start exactly with
                // "[IRC2]" are refused.
                if (currentDeviceListView.SelectedItems[0].Text.StartsWith("[IRC2]"))
                {
                    MessageBox.Show("Buttons may only be added to an IRCommand2 device within the IRCommand2 interface", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // Set defaults, turn off menu
                    lblNewButon.Text = "New Button:";
                    btnConfirmAddButton.Text = "Add";
                    // The main menu stays disabled while the add-button panel is open.
                    menuStrip1.Enabled = false;
                    txtLabelText.Enabled = false;
                    txtButtonTextText.Text = "";
                    txtVoiceControl.Text = "";
                    txtButtonHtmlText.Text = "";
                    txtLabelText.Text = "";
                    rbButtonTextText.Checked = true;
                    txtButtonTextText.Enabled = true;
                    // The label text box is enabled only if the Label type is already chosen when
                    // the panel opens.
                    if (rbButtonTypeLabel.Checked) txtLabelText.Enabled = true;

                    // If creating a button, make sure IR options are appropriate
                    if (rbButtonTypeIR.Checked)
                    {
                        // These IR-specific adjustments run only if IR is the type already chosen
                        // when the panel opens.
                        cbButtonFeedback.Visible = false;
                        checkForUsbUirt();
                    }

                    //Bring to front and show
                    pnlAddButton.BringToFront();
                    pnlAddButton.Visible = true;

                    //Set cursor in the textbox
                    txtAddButtonName.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server");
            }
        }
	}
}
