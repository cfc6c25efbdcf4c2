/*
 * Event handlers for the device configuration form that remove devices and buttons, save what the
 * learn panel holds (an IR code, a button macro or a press/release pair), and save or cancel a
 * gesture pad definition. Every save finds its target the same way: currentConfigureDevice and
 * currentConfigureButton win when non-empty, otherwise the device comes from the lstDevices
 * selection, then the lstAllDevices selection, and the button comes from the lstButtons selection.
 * The result is written through xmlParser, the button list is reloaded, the panel is hidden and
 * the main panel, menu, nav bar and layout are enabled again. The savedMacroEdit stack lets a
 * nested macro edit return to the one it suspended, and currentConfigureDevice/Button are cleared
 * when editing ends.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

namespace TouchControl
{
	/// <summary>
	/// Summary description for DeviceConfig.
	/// </summary>
	public partial class DeviceConfig : System.Windows.Forms.Form
	{
		#region Event Handlers
		/// <summary>
		/// Removes the selected device from every activity after a Yes/No prompt. Items whose text
		/// starts with "[IRC2]" are refused before any prompt. With nothing selected the handler
		/// does nothing.
		/// </summary>
		private void btnRemoveDevice_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(lstAllDevices.SelectedItems.Count > 0)
				{
					if(lstAllDevices.SelectedItems[0].Text.StartsWith("[IRC2]"))
					{
						MessageBox.Show("IRCommand2 devices may only be removed within the IRCommand2 interface.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					// Answering No does more than cancel: the else branch explains how to remove
					// the device from a single activity instead.
					if(MessageBox.Show("This will remove \"" + lstAllDevices.SelectedItems[0].Text + "\" from all activities. Do you wish to continue?", "TouchControl Server", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						xmlParser.XmlRemoveDevice(lstAllDevices.SelectedItems[0].Text);
						// Reloads the list by calling the load-devices handler directly with the
						// same sender and args. The removed item's selection is gone afterwards,
						// so the controls below that act on a selection are disabled.
						btnLoadDevices_Click(sender, e); // reload the all device list
						btnRemoveDevice.Enabled = false;
						btnAddButton.Enabled = false;
						btnRemoveButton.Enabled = false;
						btnDefineCommand.Enabled = false;
						// A visible search box is emptied and hidden, and allDevicesSearchString
						// is reset with it so the field and the box agree.
						if(txtRTDeviceSearch.Visible == true)
						{
							allDevicesSearchString = "";
							txtRTDeviceSearch.Text = "";
							txtRTDeviceSearch.Visible = false;
						}
					}
					else
					{
						MessageBox.Show("To remove a device from only one activity, select the device from the activity list to the right and click the \"<-\" button.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			catch(Exception error)
			{
				 // Any exception from the XML layer or list access is shown to the user and not
				 // rethrown.
				 MessageBox.Show(error.Message, "TouchControl Server");
			}

		}

		/// <summary>
		/// Removes the selected button from its device. Three guards run in order: a button must be
		/// selected, its type column must not be IRC2, and the layout must have no unsaved changes.
		/// The device is taken from lstDevices if anything is selected there, otherwise from
		/// lstAllDevices.
		/// </summary>
		private void btnRemoveButton_Click(object sender, System.EventArgs e)
		{
			if(lstButtons.SelectedItems.Count == 0)
				return;
			// The second column holds the button type. It is lower-cased first, so both "IRC2" and
			// "irc2" are refused.
			if(lstButtons.SelectedItems[0].SubItems[1].Text.ToLower() == "irc2")
			{
				MessageBox.Show("IRCommand2 buttons may only be removed within the IRCommand2 interface", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
		    // Removal is blocked while the layout reports unsaved changes (shouldSaveLayout), so
		    // the user saves or closes it first.
		    if(deviceLayout.shouldSaveLayout)
		    {
		        MessageBox.Show("Please save & close the current layout before removing buttons.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
		        return;
		    }
            try
            {
                if (lstDevices.SelectedIndices.Count > 0)
                {
                    if (MessageBox.Show("Do you wish to remove button \"" + lstButtons.SelectedItems[0].Text + "\" from device \"" + lstDevices.SelectedItems[0].Text + "\"?", "TouchControl Server", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // If the button is used in the current activity and location and the
                        // designer is showing, the design-layout handler runs first with null
                        // sender and args, before the XML removal.
                        if (xmlParser.XmlButtonExistsInActivity(xmlParser.ActivityName, xmlParser.LocationName, lstButtons.SelectedItems[0].Text) && designerVisible == true)
                            btnDesignLayout_Click(null, null);
                        xmlParser.XmlRemoveButton(lstDevices.SelectedItems[0].Text, lstButtons.SelectedItems[0].Text);
                        // The list is rebuilt from XmlLoadAllDeviceButtons with 0 as the second
                        // argument. If the rebuilt list has no selection, the buttons that need
                        // one are disabled.
                        loadButtonList(xmlParser.XmlLoadAllDeviceButtons(lstDevices.SelectedItems[0].Text, 0));
                        if (lstButtons.SelectedItems.Count == 0)
                        {
                            btnRemoveButton.Enabled = false;
                            btnDefineCommand.Enabled = false;
                        }
                    }
                }
                else
                {
                    // The && short-circuits, so the prompt only appears when a device is selected
                    // in lstAllDevices. With no device selected in either list nothing is removed.
                    if (lstAllDevices.SelectedIndices.Count > 0 && MessageBox.Show("Do you wish to remove button \"" + lstButtons.SelectedItems[0].Text + "\" from device \"" + lstAllDevices.SelectedItems[0].Text + "\"?", "TouchControl Server", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        xmlParser.XmlRemoveButton(lstAllDevices.SelectedItems[0].Text, lstButtons.SelectedItems[0].Text);
                        loadButtonList(xmlParser.XmlLoadAllDeviceButtons(lstAllDevices.SelectedItems[0].Text, 0));
                        if (lstButtons.SelectedItems.Count == 0)
                        {
                            btnRemoveButton.Enabled = false;
                            btnDefineCommand.Enabled = false;
                        }
                    }
                }

                // Focus goes back to the button list on both paths, even when the user declined.
                lstButtons.Focus();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "TouchControl Server");
            }

		}
        

		/// <summary>
		/// Saves the learn panel according to the checked radio button: raw IR code, button macro
		/// or press/release. In macro and press/release modes, the top entry of savedMacroEdit (the
		/// edit this one suspended) is popped into macroSave. If entries remain after the pop, the
		/// panel stays open and the handler reloads the outer macro instead of returning to the
		/// main UI.
		/// </summary>
		private void btnLearnDone_Click(object sender, System.EventArgs e)
		{
			// top of stack is saved action that was suspended for macro edit
			List<string> macroSave = null;

            try
            {
                // The macro pause count is reset to 1 and its panel hidden, whichever mode is
                // being saved.
                nudMacroPauseCount.Value = 1;
                pnlMacroPauseCount.Visible = false;
                // irc may be null when no receiver is present. Otherwise its broadcast flag is set
                // back to the stored setting.
                if(irc != null) {
                    irc.ShouldBroadcast = Properties.Settings.Default.EnableUSBUIRTBroadcast;
                }

                // IR code mode: the text is trimmed before saving, so leading or trailing
                // whitespace never reaches the XML.
                if(rbIRCodeType.Checked) {
                    txtLearnedCode.Text = txtLearnedCode.Text.Trim();
                    // if current device/button is empty or null use the xmlParser device and button to XmlUpdateLearnedCode
                    string device = "", button = "";
                    // Example: with currentConfigureDevice "" and "TV" selected in lstDevices,
                    // device becomes "TV". If neither list has a selection and no configure device
                    // is set, device stays "".
                    if(currentConfigureDevice != null && currentConfigureDevice != "") {
                        device = currentConfigureDevice;
                    }
                    else if(lstDevices.SelectedItems.Count > 0) {
                        device = lstDevices.SelectedItems[0].Text;
                    }
                    else if(lstAllDevices.SelectedItems.Count > 0) {
                        device = lstAllDevices.SelectedItems[0].Text;
                    }
                    if(currentConfigureButton != null && currentConfigureButton != "") {
                        button = currentConfigureButton;
                    } else {
                        // When currentConfigureButton is empty, a selected button is required.
                        // Without one, SelectedItems[0] throws and the catch below reports the
                        // error.
                        button = lstButtons.SelectedItems[0].Text;
                    }
                    // The code is saved before the scripts. The repeat factor comes from
                    // nudLearnRepeatFactor, cast from decimal to int.
                    xmlParser.XmlUpdateLearnedCode(device, button, txtLearnedCode.Text, (int)nudLearnRepeatFactor.Value, "", true);

                    // save pre and post scripts
                    string preScript = txtIRPreScript.Text.Trim();
                    string postScript = txtIRPostScript.Text.Trim();
                    // Pre- and post-scripts are saved trimmed, after the learned code, under the
                    // same device and button.
                    xmlParser.XmlSetButtonScript(device, button, "", preScript, postScript);

                    // clear scripts area
                    savePreScript = "";
                    savePostScript = "";
                    txtIRPreScript.Text = "";
                    txtIRPostScript.Text = "";
                    // The panel is hidden and the mode reset to IR code, and every macro list is
                    // emptied, so the next time the panel opens it starts blank.
                    pnlLearnCode.SendToBack();
                    pnlLearnCode.Visible = false;
					rbIRCodeType.Checked = true;
					lstAvailableMacroDevices.Items.Clear();
					lstAvailableMacroButtons.Items.Clear();
					lstIncludedMacroButtons.Items.Clear();
					lstIncludedPressButton.Items.Clear();
					lstIncludedReleaseButton.Items.Clear();

					// The activity list (lstDevices) reloads through XmlLoadDeviceButtons, the
					// all-devices list through XmlLoadAllDeviceButtons. With neither selected,
					// loadButtonList receives null.
					ArrayList buttons = null;
                    if(lstDevices.SelectedItems.Count > 0)
                        buttons = xmlParser.XmlLoadDeviceButtons(lstDevices.SelectedItems[0].Text);
                    else if(lstAllDevices.SelectedItems.Count > 0)
                        buttons = xmlParser.XmlLoadAllDeviceButtons(lstAllDevices.SelectedItems[0].Text, 0);
                    loadButtonList(buttons);
                }
                else if(rbIRButtonMacroType.Checked) {
					// The pop happens before the empty-macro check. Even when "No macro to save"
					// is shown, the suspended edit is removed and the outer macro is reloaded
					// below.
					if(savedMacroEdit.Count > 0)
						macroSave = savedMacroEdit.Pop();
					if(lstIncludedMacroButtons.Items.Count == 0)
		            {
		                MessageBox.Show("No macro to save.",
                            "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		            }
		            else
		            {
		                StringBuilder s = new StringBuilder();
		                bool garbage = false;
		                // Example: included items "Power" (IR column equal to yesIr) and "Vol"
		                // build "[{macrostart}{Power^^}|{Vol}|". Trimming gives
		                // "[{macrostart}{Power^^}|{Vol}", and the final string is
		                // "[{macrostart}{Power^^}|{Vol}{macroend}]", with "!" added when
		                // cbMacroMessage is checked.
		                s.Append("[{macrostart}");

                        foreach (ListViewItem item in lstIncludedMacroButtons.Items)
                        {
                            // Items whose second column equals DeviceConfig.yesIr get "^^" inside
                            // their braces. All other items are written as the bare name.
                            s.Append("{" + item.SubItems[0].Text + (item.SubItems[1].Text == DeviceConfig.yesIr ? @"^^" : "") + "}");
                            s.Append("|");
                        }

				        string string1 = s.ToString().TrimEnd('|');

				        string computer = "";
			            if(cbMacroMessage.Checked == true) {
							computer = "!";
			            }
			            // The "!" suffix goes after the closing bracket, outside the macro
			            // markers.
			            string k = string1.TrimEnd('|') + "{macroend}]" + computer;
		                if(garbage)
		                {
		                    MessageBox.Show("Link buttons may only be added to the end of a macro.\nPlease re-order your macro buttons.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
		                }
		                else
		                {
							string device = "", button = "";
		                    if(currentConfigureDevice != null && currentConfigureDevice != "") {
		                        device = currentConfigureDevice;
		                    }
		                    else if(lstDevices.SelectedItems.Count > 0) {
		                        device = lstDevices.SelectedItems[0].Text;
		                    }
		                    else if(lstAllDevices.SelectedItems.Count > 0) {
		                        device = lstAllDevices.SelectedItems[0].Text;
		                    }
		                    if(currentConfigureButton != null && currentConfigureButton != "") {
		                        button = currentConfigureButton;
		                    } else {
		                        button = lstButtons.SelectedItems[0].Text;
		                    }
		                    // The macro string is saved as the button's learned code, with the
		                    // repeat factor from the same control IR mode uses.
		                    xmlParser.XmlUpdateLearnedCode(device, button, k, (int)nudLearnRepeatFactor.Value, "", true);

		                    // save pre and post scripts
		                    string preScript = txtIRPreScript.Text.Trim();
		                    string postScript = txtIRPostScript.Text.Trim();
		                    xmlParser.XmlSetButtonScript(device, button, "", preScript, postScript);

							// The panel is reset only when no suspended edit remains. Otherwise it
							// stays open so the outer macro can be loaded into it after the try
							// block.
							if(savedMacroEdit.Count == 0) {
			                    // clear scripts area
			                    savePreScript = "";
			                    savePostScript = "";
			                    txtIRPreScript.Text = "";
			                    txtIRPostScript.Text = "";
			                    pnlLearnCode.SendToBack();
			                    pnlLearnCode.Visible = false;
			                    rbIRCodeType.Checked = true;
			                    lstAvailableMacroDevices.Items.Clear();
			                    lstAvailableMacroButtons.Items.Clear();
			                    lstIncludedMacroButtons.Items.Clear();
			                    lstIncludedPressButton.Items.Clear();
			                    lstIncludedReleaseButton.Items.Clear();

			                    ArrayList buttons = null;
			                    if(lstDevices.SelectedItems.Count > 0)
			                        buttons = xmlParser.XmlLoadDeviceButtons(lstDevices.SelectedItems[0].Text);
			                    else if(lstAllDevices.SelectedItems.Count > 0)
			                        buttons = xmlParser.XmlLoadAllDeviceButtons(lstAllDevices.SelectedItems[0].Text, 0);
			                    loadButtonList(buttons);
							}
		                }
		            }
        		}
                else if(rbIRButtonPressRelease.Checked) {
					// Press/release mode pops the suspended edit in the same way as macro mode,
					// before validation.
					if(savedMacroEdit.Count > 0)
						macroSave = savedMacroEdit.Pop();
		            // Only the release list must be non-empty. An empty press list gives
		            // "{press}{release}...".
		            if(lstIncludedReleaseButton.Items.Count == 0)
		            {
		                MessageBox.Show("Please select an action for Release.",
		                    "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		            }
		            else
		            {
		                StringBuilder s = new StringBuilder();
		                // Example: press item "Up" (IR) and release item "Stop" give
		                // "{press}Up^^{release}Stop{prend}". Items in the same list have no
		                // separator, so press items "A" and "B" become "AB".
		                s.Append("{press}");
                        foreach (ListViewItem item in lstIncludedPressButton.Items)
                        {
                            s.Append(item.SubItems[0].Text + (item.SubItems[1].Text == DeviceConfig.yesIr ? @"^^" : ""));
                        }
                        s.Append("{release}");
                        foreach (ListViewItem item in lstIncludedReleaseButton.Items)
                        {
                            s.Append(item.SubItems[0].Text + (item.SubItems[1].Text == DeviceConfig.yesIr ? @"^^" : ""));
                        }
                        // Concatenating the StringBuilder with a string calls its ToString.
                        string k = s + "{prend}";
						string device = "", button = "";
		                if(currentConfigureDevice != null && currentConfigureDevice != "") {
		                    device = currentConfigureDevice;
		                }
		                else if(lstDevices.SelectedItems.Count > 0) {
		                    device = lstDevices.SelectedItems[0].Text;
		                }
		                else if(lstAllDevices.SelectedItems.Count > 0) {
		                    device = lstAllDevices.SelectedItems[0].Text;
		                }
		                if(currentConfigureButton != null && currentConfigureButton != "") {
		                    button = currentConfigureButton;
		                } else {
		                    button = lstButtons.SelectedItems[0].Text;
		                }
		                // Press/release codes are saved with a repeat factor of 0, not the value
		                // from nudLearnRepeatFactor.
		                xmlParser.XmlUpdateLearnedCode(device, button, k, 0, "", true);

		                // save pre and post scripts
		                string preScript = txtIRPreScript.Text.Trim();
		                string postScript = txtIRPostScript.Text.Trim();
		                xmlParser.XmlSetButtonScript(device, button, "", preScript, postScript);

						// Same rule as in macro mode: the panel resets only when no suspended edit
						// is left on the stack.
						if(savedMacroEdit.Count == 0) {
			                // clear scripts area
			                savePreScript = "";
			                savePostScript = "";
			                txtIRPreScript.Text = "";
			                txtIRPostScript.Text = "";
			                pnlLearnCode.SendToBack();
			                pnlLearnCode.Visible = false;
							rbIRCodeType.Checked = true;
			                lstAvailableMacroDevices.Items.Clear();
			                lstAvailableMacroButtons.Items.Clear();
			                lstIncludedMacroButtons.Items.Clear();
			                lstIncludedPressButton.Items.Clear();
			                lstIncludedReleaseButton.Items.Clear();

			                ArrayList buttons = null;
			                if(lstDevices.SelectedItems.Count > 0)
			                    buttons = xmlParser.XmlLoadDeviceButtons(lstDevices.SelectedItems[0].Text);
			                else if(lstAllDevices.SelectedItems.Count > 0)
			                    buttons = xmlParser.XmlLoadAllDeviceButtons(lstAllDevices.SelectedItems[0].Text, 0);
			                loadButtonList(buttons);
				        }
		            }
                }
            }
            catch (Exception error)
            {
                // Errors are reported here, and execution still continues to the stack check and
                // UI restore below.
                MessageBox.Show(error.Message, "TouchControl Server");
            }

			// Runs even after an exception. If an outer edit is still stacked, it is peeked, not
			// popped, so it stays until its own save pops it. Its device and button (row[0],
			// row[1]) are loaded together with element 2 of the entry just popped. The early
			// return leaves the main UI disabled and keeps editing in progress.
			if((rbIRButtonPressRelease.Checked || rbIRButtonMacroType.Checked) && savedMacroEdit.Count > 0) {
				List<string> row = savedMacroEdit.Peek();
				LoadMacro(row[0], row[1], Convert.ToInt32(macroSave[2]));
				currentConfigureDevice = row[0];
				currentConfigureButton = row[1];
				return;
			}

	        // No suspended edit remains, so the status text is cleared and the main panel, menu,
	        // layout and nav bar are enabled again.
	        toolStripStatusLabel1.Text = "";
            // The layout is hidden before the controls are enabled and shown again afterwards. The
            // false-then-true change of Visible triggers the redraw.
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
			deviceLayout.Visible = true;   // force a redraw
            deviceLayout.findNewCurrentButton();
			// The script edit watcher is cancelled here, only on the path that leaves editing
			// entirely.
			cancelScriptEditWatcher(true);
			// Cleared so the next save falls back to the list selections.
			currentConfigureDevice = "";
			currentConfigureButton = "";

		}

		/// <summary>
		/// Encodes the gesture pad definition and saves it. In mouse pad mode both gesture_string
		/// and image_string hold only "0:mousepad:" or "0:mousepad_e:", and the swipe, rotate and
		/// tap settings are ignored. If neither radio is checked, both strings stay empty.
		/// Otherwise each checked gesture appends an optional "%", then "id:type:action|", with ids
		/// 1 to 8.
		/// </summary>
		private void btnConfirmGesturePad_Click(object sender, EventArgs e)
		{
			// first build a string: actionid:type:action with | delimiting each entry
			try {
				StringBuilder gesture_string = new StringBuilder();
				StringBuilder image_string = new StringBuilder();
			    if(cbGestureMousePad.Checked) {
			        if(rbGestureMousePadInternal.Checked) {
						gesture_string.Append("0:mousepad:");
						image_string.Append("0:mousepad:");
					}
			        else if(rbGestureMousePadExternal.Checked)
			        {
						gesture_string.Append("0:mousepad_e:");
						image_string.Append("0:mousepad_e:");
					}
				}
				else
				{
			        // A checked gesture with no action shows an error and returns from the whole
			        // method. The reset and UI restore at the end are skipped, so the panel stays
			        // open for correction.
			        if(cbGestureSwipeUp.Checked) {
			            if(lblGestureSwipeUpAction.Text == "")
			            {
			                MessageBox.Show("Please select an action for Swipe Up",
			                    "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			                return;
			            }
						// The "%" marker goes before the id when the matching hold box is checked.
						if(cbGestureHoldUp.Checked) {
							gesture_string.Append("%");
						}
						gesture_string.Append("1:");
			            gesture_string.Append(lblGestureSwipeUpActionType.Text);
			            gesture_string.Append(":");
			            // Example: Swipe Up with hold, type "IR", action "TV - Power" appends
			            // "%1:IR:TV^Power|". Every " - " in the action becomes "^".
			            gesture_string.Append(lblGestureSwipeUpAction.Text.Replace(" - ", "^"));
			            gesture_string.Append("|");
			        }

			        if(cbGestureSwipeDown.Checked) {
			            if(lblGestureSwipeDownAction.Text == "")
			            {
			                MessageBox.Show("Please select an action for Swipe Down",
			                    "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			                return;
			            }
						if(cbGestureHoldDown.Checked) {
							gesture_string.Append("%");
						}
						gesture_string.Append("2:");
			            gesture_string.Append(lblGestureSwipeDownActionType.Text);
			            gesture_string.Append(":");
			            gesture_string.Append(lblGestureSwipeDownAction.Text.Replace(" - ", "^"));
			            gesture_string.Append("|");
			        }

			        if(cbGestureSwipeLeft.Checked) {
			            if(lblGestureSwipeLeftAction.Text == "")
			            {
			                MessageBox.Show("Please select an action for Swipe Left",
			                    "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			                return;
			            }
						if(cbGestureHoldLeft.Checked) {
							gesture_string.Append("%");
						}
						gesture_string.Append("3:");
			            gesture_string.Append(lblGestureSwipeLeftActionType.Text);
			            gesture_string.Append(":");
			            gesture_string.Append(lblGestureSwipeLeftAction.Text.Replace(" - ", "^"));
			            gesture_string.Append("|");
			        }

			        if(cbGestureSwipeRight.Checked) {
			            if(lblGestureSwipeRightAction.Text == "")
			            {
			                MessageBox.Show("Please select an action for Swipe Right",
			                    "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			                return;
			            }
						if(cbGestureHoldRight.Checked) {
							gesture_string.Append("%");
						}
						gesture_string.Append("4:");
			            gesture_string.Append(lblGestureSwipeRightActionType.Text);
			            gesture_string.Append(":");
			            gesture_string.Append(lblGestureSwipeRightAction.Text.Replace(" - ", "^"));
			            gesture_string.Append("|");
			        }

			        if(cbGestureRotateLeft.Checked) {
			            if(lblGestureRotateLeftAction.Text == "")
			            {
			                MessageBox.Show("Please select an action for Rotate Left",
			                    "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			                return;
			            }
						// Rotate entries have no "%" option and add a fourth field, the tolerance.
						// Example: "5:IR:TV^VolDown:15|".
						gesture_string.Append("5:");
			            gesture_string.Append(lblGestureRotateLeftActionType.Text);
			            gesture_string.Append(":");
			            gesture_string.Append(lblGestureRotateLeftAction.Text.Replace(" - ", "^"));
			            gesture_string.Append(":");
			            gesture_string.Append(nudGPRotateLeftTolerance.Value.ToString());
			            gesture_string.Append("|");

			        }

			        if(cbGestureRotateRight.Checked) {
			            if(lblGestureRotateRightAction.Text == "")
			            {
			                MessageBox.Show("Please select an action for Rotate Right",
			                    "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			                return;
			            }
						gesture_string.Append("6:");
			            gesture_string.Append(lblGestureRotateRightActionType.Text);
			            gesture_string.Append(":");
			            gesture_string.Append(lblGestureRotateRightAction.Text.Replace(" - ", "^"));
			            gesture_string.Append(":");
			            gesture_string.Append(nudGPRotateRightTolerance.Value.ToString());
			            gesture_string.Append("|");

			        }

			        if(cbGestureSingleTap.Checked) {
			            if(lblGestureSingleTapAction.Text == "")
			            {
			                MessageBox.Show("Please select an action for Tap",
			                    "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			                return;
			            }
						// Single tap takes its "%" marker from cbGestureTap2Stage, and double tap
						// from cbGestureDoubleTap2Stage.
						if(cbGestureTap2Stage.Checked) {
							gesture_string.Append("%");
						}
						gesture_string.Append("7:");
			            gesture_string.Append(lblGestureSingleTapActionType.Text);
			            gesture_string.Append(":");
			            gesture_string.Append(lblGestureSingleTapAction.Text.Replace(" - ", "^"));
			            gesture_string.Append("|");
			        }

			        if(cbGestureDoubleTap.Checked) {
			            if(lblGestureDoubleTapAction.Text == "")
			            {
			                MessageBox.Show("Please select an action for Double Tap",
			                    "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			                return;
			            }
						if(cbGestureDoubleTap2Stage.Checked) {
							gesture_string.Append("%");
						}
						gesture_string.Append("8:");
			            gesture_string.Append(lblGestureDoubleTapActionType.Text);
			            gesture_string.Append(":");
			            gesture_string.Append(lblGestureDoubleTapAction.Text.Replace(" - ", "^"));
			            gesture_string.Append("|");
			        }
				}

				// The target device and button are found with the same precedence as in the
				// learn-done handler.
				string device = "", button = "";
                if(currentConfigureDevice != null && currentConfigureDevice != "") {
                    device = currentConfigureDevice;
                }
                else if(lstDevices.SelectedItems.Count > 0) {
                    device = lstDevices.SelectedItems[0].Text;
                }
                else if(lstAllDevices.SelectedItems.Count > 0) {
                    device = lstAllDevices.SelectedItems[0].Text;
                }
                if(currentConfigureButton != null && currentConfigureButton != "") {
                    button = currentConfigureButton;
                } else {
                    button = lstButtons.SelectedItems[0].Text;
                }
		        // The trailing "|" is trimmed from both strings. The repeat interval is cast from
		        // decimal to float, and the velocity checkbox is passed as a flag.
		        xmlParser.XmlUpdateGpActions(
		            device, button,
		            gesture_string.ToString().TrimEnd('|'),
		            image_string.ToString().TrimEnd('|'),
		            (float)nudGPRepeatInterval.Value, cbGesturePadSwipeVelocity.Checked);
		        // reload the button list
		        int currentButton = lstButtons.SelectedIndices[0];
		        if(lstDevices.SelectedItems.Count > 0)
		            loadButtonList(xmlParser.XmlLoadAllDeviceButtons(lstDevices.SelectedItems[0].Text, 0));
		        else if(lstAllDevices.SelectedItems.Count > 0)
		            loadButtonList(xmlParser.XmlLoadAllDeviceButtons(lstAllDevices.SelectedItems[0].Text, 0));

		        // reset the gesture panel
		        pnlDefineGesturePad.SendToBack();
		        pnlDefineGesturePad.Visible = false;
		        // Each gesture checkbox, action label and type label is cleared, along with mouse
		        // pad mode, the repeat interval, the title and the velocity box. The hold and
		        // two-stage boxes, the rotate tolerances and the mouse pad radios keep their
		        // values.
		        cbGestureSwipeUp.Checked = false;
		        lblGestureSwipeUpAction.Text = "";
		        lblGestureSwipeUpActionType.Text = "";
		        cbGestureSwipeDown.Checked = false;
		        lblGestureSwipeDownAction.Text = "";
		        lblGestureSwipeDownActionType.Text = "";
		        cbGestureSwipeLeft.Checked = false;
		        lblGestureSwipeLeftAction.Text = "";
		        lblGestureSwipeLeftActionType.Text = "";
		        cbGestureSwipeRight.Checked = false;
		        lblGestureSwipeRightAction.Text = "";
		        lblGestureSwipeRightActionType.Text = "";
		        cbGestureRotateLeft.Checked = false;
		        lblGestureRotateLeftAction.Text = "";
		        lblGestureRotateLeftActionType.Text = "";
		        cbGestureRotateRight.Checked = false;
		        lblGestureRotateRightAction.Text = "";
		        lblGestureRotateRightActionType.Text = "";
		        cbGestureSingleTap.Checked = false;
		        lblGestureSingleTapAction.Text = "";
		        lblGestureSingleTapActionType.Text = "";
		        cbGestureDoubleTap.Checked = false;
		        lblGestureDoubleTapAction.Text = "";
		        lblGestureDoubleTapActionType.Text = "";
		        cbGestureMousePad.Checked = false;
		        nudGPRepeatInterval.Value = 0;
		        lblDefineGesturePad.Text = "Gesture Pad";
		        cbGesturePadSwipeVelocity.Checked = false;
		        lstButtons.EnsureVisible(currentButton);

			} catch(Exception ex) {
				// Unlike the validation returns, an exception still falls through to the UI
				// restore below.
				MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

            // The main UI is enabled again and the layout redrawn by toggling Visible. The
            // configure target is cleared so later saves use the list selections.
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
			deviceLayout.Visible = true;   // force a redraw
            deviceLayout.findNewCurrentButton();
			currentConfigureDevice = "";
			currentConfigureButton = "";
		}

		/// <summary>
		/// Discards the gesture pad edit: the same panel reset as on save but without writing to
		/// XML. nudGPRepeatInterval is not reset here. Focus returns to the button list.
		/// </summary>
		private void btnCancelGesturePad_Click(object sender, EventArgs e)
		{
        	// reset the gesture panel
            pnlDefineGesturePad.SendToBack();
            pnlDefineGesturePad.Visible = false;
            cbGestureSwipeUp.Checked = false;
            lblGestureSwipeUpAction.Text = "";
            lblGestureSwipeUpActionType.Text = "";
            cbGestureSwipeDown.Checked = false;
            lblGestureSwipeDownAction.Text = "";
            lblGestureSwipeDownActionType.Text = "";
            cbGestureSwipeLeft.Checked = false;
            lblGestureSwipeLeftAction.Text = "";
            lblGestureSwipeLeftActionType.Text = "";
            cbGestureSwipeRight.Checked = false;
            lblGestureSwipeRightAction.Text = "";
            lblGestureSwipeRightActionType.Text = "";
            cbGestureRotateLeft.Checked = false;
            lblGestureRotateLeftAction.Text = "";
            lblGestureRotateLeftActionType.Text = "";
            cbGestureRotateRight.Checked = false;
            lblGestureRotateRightAction.Text = "";
            lblGestureRotateRightActionType.Text = "";
			cbGestureSingleTap.Checked = false;
			lblGestureSingleTapAction.Text = "";
			lblGestureSingleTapActionType.Text = "";
			cbGestureDoubleTap.Checked = false;
			lblGestureDoubleTapAction.Text = "";
			lblGestureDoubleTapActionType.Text = "";
			cbGestureMousePad.Checked = false;
            lblDefineGesturePad.Text = "Gesture Pad";
			cbGesturePadSwipeVelocity.Checked = false;

            // The main UI is restored and the layout redrawn the same way as after saving.
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
			deviceLayout.Visible = true;   // force a redraw
            deviceLayout.findNewCurrentButton();
			lstButtons.Focus();
			currentConfigureDevice = "";
			currentConfigureButton = "";
		}

		/// <summary>
		/// A single click forwards to the define-command handler, passing the MouseEventArgs as
		/// plain EventArgs.
		/// </summary>
		private void lstButtons_MouseClick(object sender, MouseEventArgs e)
		{
			btnDefineCommand_Click(sender, e);
		}

		/// <summary>
		/// A double click forwards to the same define-command handler.
		/// </summary>
		private void lstButtons_MouseDoubleClick(object sender, MouseEventArgs e)
		{
            btnDefineCommand_Click(sender, e);
		}

		#endregion



	} // end of class
} // end of namespace
