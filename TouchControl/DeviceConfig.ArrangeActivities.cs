/*
 * Event handlers on the DeviceConfig form for several overlay panels: duplicating a button into a
 * device, closing the quick-edit property table, choosing add-all-buttons modes, reordering
 * spinner lists, cascading layout buttons, and reordering locations and activities. All stored
 * data is read and written through xmlParser. The duplicate and arrange overlays disable pnlMain
 * and menuStrip1 while open, and their confirm and cancel handlers, like the quick-edit ones, turn
 * them back on. The arrange overlay keeps a working copy of locations and activities in
 * arrangeLocations and arrangeActivities plus separately loaded snapshots in the Temp fields.
 * Confirm writes the working order, cancel writes the snapshot order, and both null all four so
 * the next opening reloads them. Every up/down move copies the list items, clears the list and
 * re-adds them with two neighbours swapped.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Ionic.Zip;

namespace TouchControl {
	public partial class DeviceConfig : System.Windows.Forms.Form {

		private void duplicateButtonToolStripMenuItem_Click(object sender, System.EventArgs e) {

			// Needs a selected row in lstButtons, since SelectedItems[0] on an empty selection
			// throws. The type in the second column is compared after ToLower, so any casing of
			// "irc2" is refused.
			if (lstButtons.SelectedItems[0].SubItems[1].Text.ToLower() == "irc2") {
				MessageBox.Show("IRCommand2 buttons may only be duplicated within the IRCommand2 interface", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Bounds copies the list's size. The location is then offset by pnlMain's position
			// because lstButtons is placed inside pnlMain. For example, lstButtons at (10,20)
			// inside pnlMain at (5,40) puts the panel at (15,60).
			pnlDuplicateButton.Bounds = lstButtons.Bounds;
			pnlDuplicateButton.Location = new Point(lstButtons.Location.X + pnlMain.Location.X, lstButtons.Location.Y + pnlMain.Location.Y);
			pnlDuplicateButton.Visible = true;
			pnlDuplicateButton.BringToFront();

			// Prefilled with the source button's name. Confirm rejects a name that already exists
			// in the target device, so keeping it unchanged only works when the target is a
			// different device.
			txtDuplicateButtonName.Text = lstButtons.SelectedItems[0].SubItems[0].Text;

			txtDuplicateButtonName.Focus();

			// The source device comes from whichever device list has a selection, checking
			// lstAllDevices first. The loop below dereferences it, so one of the two lists must
			// have a selection.
			ListView selectedDevice = null;
			if (lstAllDevices.SelectedItems.Count > 0) {
				selectedDevice = lstAllDevices;
			} else if (lstDevices.SelectedItems.Count > 0) {
				selectedDevice = lstDevices;
			}
			// Each entry is a string array whose first element is the device name shown in the
			// combo.
			ArrayList allDevices = xmlParser.XmlLoadAllDevices(false);

			int loopCount = 0;
			// The combo is not cleared here; the confirm and cancel handlers clear it so that
			// reopening does not append the devices twice. loopCount tracks the index of the item
			// just added, so the source device becomes the preselected target.
			foreach (string[] allDeviceListItem in allDevices) {
			
				cbDuplicateButtonDevice.Items.Add(allDeviceListItem[0]);
				if (allDeviceListItem[0] == selectedDevice.SelectedItems[0].Text) {
					cbDuplicateButtonDevice.SelectedIndex = loopCount;
				}
				loopCount++;
			}
			// Falls back to the first device when the source device's name is not among the loaded
			// devices.
			if (cbDuplicateButtonDevice.Items.Count > 0 && cbDuplicateButtonDevice.SelectedIndex < 0) {
				cbDuplicateButtonDevice.SelectedIndex = 0;
			}

			// Keeps the rest of the form locked until confirm or cancel runs the matching
			// re-enable code.
			pnlMain.Enabled = false;
			menuStrip1.Enabled = false;
		}

		private void btnConfirmDuplicateButton_Click(object sender, System.EventArgs e) {

			try {

				// If neither device list has a selection, nothing is validated or written, but the
				// close-down steps below still hide the panel.
				ListView selectedDevice = null;
				if (lstAllDevices.SelectedItems.Count > 0) {
					selectedDevice = lstAllDevices;
				} else if (lstDevices.SelectedItems.Count > 0) {
					selectedDevice = lstDevices;
				}

				if (selectedDevice != null) {

					// Names containing ' " [ ] or | are refused. The early return leaves the panel
					// open and the form still disabled, so the user can type a new name.
					if (txtDuplicateButtonName.Text.IndexOf("'") >= 0 || txtDuplicateButtonName.Text.IndexOf("\"") >= 0 || txtDuplicateButtonName.Text.IndexOf("[") >= 0 || txtDuplicateButtonName.Text.IndexOf("]") >= 0 || txtDuplicateButtonName.Text.IndexOf("|") >= 0) {
						MessageBox.Show("Button name may not contain the following characters:\n\n\t'   \"   [   ]   |\n\nPlease choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						txtDuplicateButtonName.Focus();
						return;
					}

					// There is no return in this branch: after the warning, execution reaches the
					// shared close-down after the try, which hides the panel and clears the name.
					if (xmlParser.XmlButtonExistsInDevice((string)cbDuplicateButtonDevice.SelectedItem, txtDuplicateButtonName.Text)) {
						MessageBox.Show("Button \"" + txtDuplicateButtonName.Text + "\" already exists in that device.  Please enter a different button name or select a different device.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						txtDuplicateButtonName.Focus();
					
					} else {

						// Copies the selected button from the source device into the chosen device
						// under the new name.
						xmlParser.XmlDuplicateButton(selectedDevice.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, (string)cbDuplicateButtonDevice.SelectedItem, txtDuplicateButtonName.Text);
				
						ArrayList allButtons = null;
						// Reloads the source device's buttons, not the target's. The new name is
						// therefore found in the list below only when the target device is the
						// source device itself.
						allButtons = xmlParser.XmlLoadAllDeviceButtons(selectedDevice.SelectedItems[0].Text, 0);
						loadButtonList(allButtons);						

						// Selects and scrolls to every row whose name equals the new name.
						for (int i = 0; i < lstButtons.Items.Count; i++) {

							if (lstButtons.Items[i].SubItems[0].Text == txtDuplicateButtonName.Text) {
								lstButtons.Items[i].Selected = true;
								lstButtons.EnsureVisible(i);
							}
						}
					}
				}
			} catch (Exception ex) {
				// Any failure from the XML calls is reported here. The close-down below still
				// runs, so the panel closes either way.
				MessageBox.Show("Error duplicating button: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Shared close-down. It unlocks the form, hides the panel and empties the name box and
			// the device combo, which the open handler refills on each use.
			pnlMain.Enabled = true;
			menuStrip1.Enabled = true;

			pnlDuplicateButton.Visible = false;
			pnlDuplicateButton.SendToBack();

			txtDuplicateButtonName.Text = "";
			cbDuplicateButtonDevice.Items.Clear();

			lstButtons.Focus();
		}

		/// <summary>
		/// Closes the duplicate panel without writing anything. Clearing the combo matters because
		/// the open handler appends devices without clearing first.
		/// </summary>
		private void btnCancelDuplicateButton_Click(object sender, System.EventArgs e) {

			pnlMain.Enabled = true;
			menuStrip1.Enabled = true;

			pnlDuplicateButton.Visible = false;
			pnlDuplicateButton.SendToBack();

			txtDuplicateButtonName.Text = "";
			cbDuplicateButtonDevice.Items.Clear();

			lstButtons.Focus();
		}

		/// <summary>
		/// Leaves quick edit without saving, so the values typed into tblQuickEdit are discarded.
		/// The nav bar is hidden only when the designer is undocked.
		/// </summary>
		private void btnCancelQuickEdit_Click(object sender, EventArgs e) {

			if (Properties.Settings.Default.UndockDesigner) {
				pnlNavBar.Visible = false;
			}		
			btnSaveQuickEdit.Visible = false;
			btnSaveQuickEdit.SendToBack();
			btnCancelQuickEdit.Visible = false;
			btnCancelQuickEdit.SendToBack();

			try {

				// Shrinks the form in 10-pixel steps, and the loop can stop up to 9 pixels below
				// defaultWidth. For example, 437 goes to 427, 417, 407, 397, and the assignment
				// below snaps it to 400.
				if (Properties.Settings.Default.AnimateLayoutPanel) {
					while (this.Width > defaultWidth) {
						this.Width -= 10;
					}
				}
				this.Width = defaultWidth;

				btnQuickEdit.Enabled = true;
				tblQuickEdit.Visible = false;
				tblQuickEdit.SendToBack();
				deviceLayout.Visible = true;
				deviceLayout.findNewCurrentButton();
				// The add-layout button is restored only when the device type is not a watch.
				// Save-layout is restored in every case.
				if (!xmlParser.XmlIsDeviceTypeWatch()) {
					btnAddLayoutButton.Visible = true;
				}
				btnSaveLayout.Visible = true;
				lblNavBar.Text = "";

				pnlMain.Enabled = true;
				menuStrip1.Enabled = true;

				lstButtons.Focus();

			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnSaveQuickEdit_Click(object sender, EventArgs e) {

			// These steps run before the try, so the save and cancel buttons are hidden even if
			// saving fails.
			if (Properties.Settings.Default.UndockDesigner) {
				pnlNavBar.Visible = false;
			}
			btnSaveQuickEdit.Visible = false;
			btnSaveQuickEdit.SendToBack();
			btnCancelQuickEdit.Visible = false;
			btnCancelQuickEdit.SendToBack();

			try {

				ArrayList buttonPropertyUpdates = new ArrayList();

				ListView selectedDevice;

				// Each table row is read as a Label in column 0 and a TextBox in column 1. Any
				// other control in those cells makes the cast throw, and the catch below reports
				// it.
				for (int row = 0; row < tblQuickEdit.RowCount; row++) {

					Label tblLabel = (Label)tblQuickEdit.GetControlFromPosition(0, row);
					TextBox tblTextBox = (TextBox)tblQuickEdit.GetControlFromPosition(1, row);
					// Each update is a two-element array holding the property label text and the
					// edited value, in table row order.
					string[] buttonProperty = { tblLabel.Text, tblTextBox.Text };
					buttonPropertyUpdates.Add(buttonProperty);

				}

				// If neither device list has a selection, the SelectedItems dereference below
				// throws and the catch reports it. In that case the form stays wide and the table
				// stays open.
				selectedDevice = null;
				if (lstAllDevices.SelectedItems.Count > 0) {
					selectedDevice = lstAllDevices;
				} else if (lstDevices.SelectedItems.Count > 0) {
					selectedDevice = lstDevices;
				}

				// All rows are written in one call before the form is resized. A failed write
				// therefore skips the resize and restore steps.
				xmlParser.XmlSetDeviceButtons(selectedDevice.SelectedItems[0].Text, buttonPropertyUpdates);

				if (Properties.Settings.Default.AnimateLayoutPanel) {
					while (this.Width > defaultWidth) {
						this.Width -= 10;
					}
				}
				this.Width = defaultWidth;

				btnQuickEdit.Enabled = true;
				tblQuickEdit.Visible = false;
				tblQuickEdit.SendToBack();
				deviceLayout.Visible = true;
				deviceLayout.findNewCurrentButton();
				if (!xmlParser.XmlIsDeviceTypeWatch()) {
					btnAddLayoutButton.Visible = true;
				}
				btnSaveLayout.Visible = true;
				lblNavBar.Text = "";

				pnlMain.Enabled = true;
				menuStrip1.Enabled = true;

			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void startAtUpperLeftToolStripMenuItem_Click(object sender, EventArgs e) {
			// Clears the layout's current button and sets add-all mode 1 before calling
			// chooseLayoutImage with all three flags false.
			deviceLayout.currentButton = null;
			addAllButtonsMode = 1;
				chooseLayoutImage(false, false, false);
		}

		private void choosePointToolStripMenuItem_Click(object sender, EventArgs e) {
			// Only clears the current button and sets the custom mode; no image chooser is opened
			// here.
			deviceLayout.currentButton = null;
			addAllButtonsMode = (int)AddAllButtonsModes.udAddAllButtonsModeCustomDS;
		}

		private void cbSpinnerN09Device_SelectedIndexChanged(object sender, EventArgs e) {

			// Runs only for the numeric 0-9 spinner type while the combo is enabled and not empty.
			// It looks for buttons named "0" through "9" in the selected device, shows a single
			// warning at the first missing one, and leaves the selection unchanged.
			if (rbSpinnerTypeNumeric09.Checked && cbSpinnerN09Device.Enabled && cbSpinnerN09Device.Items.Count > 0) {
				for (int i = 0; i <= 9; i++) {
					if (!xmlParser.XmlButtonExistsInDevice((string)cbSpinnerN09Device.SelectedItem, i.ToString())) {
						MessageBox.Show("Cannot find all numeric buttons 0-9 in device \"" + (string)cbSpinnerN09Device.SelectedItem + "\".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;
					}
				}
			}
		}

		private void btnCustomSpinnerButtonUp_Click(object sender, EventArgs e) {
			
			// The guard requires at least two items, a selection, and a selection that is not
			// already first. Items are cast to string when copied.
			if (tbSpinnerCustomButtons.Items.Count > 1 && tbSpinnerCustomButtons.SelectedIndices.Count > 0 && tbSpinnerCustomButtons.SelectedIndices[0] > 0) {

				int selectedIndex = tbSpinnerCustomButtons.SelectedIndices[0];
				ArrayList swapItems = new ArrayList();

				for (int i = 0; i < tbSpinnerCustomButtons.Items.Count; i++) {

					string swapItem = (string)tbSpinnerCustomButtons.Items[i];
					swapItems.Add(swapItem);
				}

				tbSpinnerCustomButtons.Items.Clear();

				for (int i = 0; i < swapItems.Count; i++) {

					// The selected item is written one slot earlier and the previous item one slot
					// later. SelectedIndex is set right after that slot is added, so the index
					// already exists. For example, [A,B,C] with C selected becomes [A,C,B] with
					// index 1 selected.
					if (i == selectedIndex - 1) {
						tbSpinnerCustomButtons.Items.Add((string)swapItems[selectedIndex]);
						tbSpinnerCustomButtons.SelectedIndex = selectedIndex - 1;
					} else if (i == selectedIndex) {
						tbSpinnerCustomButtons.Items.Add((string)swapItems[selectedIndex - 1]);
					} else {
						tbSpinnerCustomButtons.Items.Add((string)swapItems[i]);
					}
				}
			}
		}

		private void btnCustomSpinnerButtonDown_Click(object sender, EventArgs e) {

			// The guard requires at least two items, a selection, and a selection that is not
			// already last.
			if (tbSpinnerCustomButtons.Items.Count > 1 && tbSpinnerCustomButtons.SelectedIndices.Count > 0 && tbSpinnerCustomButtons.SelectedIndices[0] < tbSpinnerCustomButtons.Items.Count - 1) {

				int selectedIndex = tbSpinnerCustomButtons.SelectedIndices[0];
				ArrayList swapItems = new ArrayList();

				for (int i = 0; i < tbSpinnerCustomButtons.Items.Count; i++) {

					string swapItem = (string)tbSpinnerCustomButtons.Items[i];
					swapItems.Add(swapItem);
				}

				tbSpinnerCustomButtons.Items.Clear();

				for (int i = 0; i < swapItems.Count; i++) {

					if (i == selectedIndex) {
						tbSpinnerCustomButtons.Items.Add((string)swapItems[selectedIndex + 1]);
					} else if (i == selectedIndex + 1) {
						tbSpinnerCustomButtons.Items.Add((string)swapItems[selectedIndex]);
						// Selection is set only once the slot at selectedIndex+1 has been added.
						// For example, [A,B,C] with A selected becomes [B,A,C] with index 1
						// selected.
						tbSpinnerCustomButtons.SelectedIndex = selectedIndex + 1;
					} else {
						tbSpinnerCustomButtons.Items.Add((string)swapItems[i]);
					}
				}
			}
		}

		private void btnSpinnerFreeTextUp_Click(object sender, EventArgs e) {

			// Same swap as the custom-button list, except that the moved entry is reselected by
			// value rather than by index.
			if (lstSpinnerFreeText.Items.Count > 1 && lstSpinnerFreeText.SelectedIndices.Count > 0 && lstSpinnerFreeText.SelectedIndices[0] > 0) {

				int selectedIndex = lstSpinnerFreeText.SelectedIndices[0];
				ArrayList swapItems = new ArrayList();

				for (int i = 0; i < lstSpinnerFreeText.Items.Count; i++) {

					string swapItem = (string)lstSpinnerFreeText.Items[i];
					swapItems.Add(swapItem);
				}

				lstSpinnerFreeText.Items.Clear();

				for (int i = 0; i < swapItems.Count; i++) {

					if (i == selectedIndex - 1) {
						lstSpinnerFreeText.Items.Add((string)swapItems[selectedIndex]);
						// Selecting by value picks the first equal entry. For example, moving the
						// last entry of [X,Y,X] up gives [X,X,Y] with index 0 selected rather than
						// index 1.
						lstSpinnerFreeText.SelectedItem = (string)swapItems[selectedIndex];
					} else if (i == selectedIndex) {
						lstSpinnerFreeText.Items.Add((string)swapItems[selectedIndex - 1]);
					} else {
						lstSpinnerFreeText.Items.Add((string)swapItems[i]);
					}
				}
			}
		}

		private void btnSpinnerFreeTextDown_Click(object sender, EventArgs e) {

			if (lstSpinnerFreeText.Items.Count > 1 && lstSpinnerFreeText.SelectedIndices.Count > 0 && lstSpinnerFreeText.SelectedIndices[0] < lstSpinnerFreeText.Items.Count - 1) {

				int selectedIndex = lstSpinnerFreeText.SelectedIndices[0];
				ArrayList swapItems = new ArrayList();

				for (int i = 0; i < lstSpinnerFreeText.Items.Count; i++) {

					string swapItem = (string)lstSpinnerFreeText.Items[i];
					swapItems.Add(swapItem);
				}

				lstSpinnerFreeText.Items.Clear();

				for (int i = 0; i < swapItems.Count; i++) {

					if (i == selectedIndex) {
						lstSpinnerFreeText.Items.Add((string)swapItems[selectedIndex + 1]);
					} else if (i == selectedIndex + 1) {
						lstSpinnerFreeText.Items.Add((string)swapItems[selectedIndex]);
						// Selection is again by value, so with duplicate text the first equal
						// entry becomes selected, not necessarily the moved one.
						lstSpinnerFreeText.SelectedItem = (string)swapItems[selectedIndex];
					} else {
						lstSpinnerFreeText.Items.Add((string)swapItems[i]);
					}
				}
			}
		}

		/// <summary>
		/// Lays out the layout's buttons in rows from (0,0) with 2-pixel gaps. Only controls whose
		/// exact type is ImageButton are placed; other controls are skipped.
		/// </summary>
		private void cascadeButtonsToolStripMenuItem_Click(object sender, EventArgs e) {

			Point cascadePoint = new Point(0, 0);

			int maxButtonHeight = 0;

			foreach (Control control in deviceLayout.currentDeviceLayout.Controls) {
				
				if (control.GetType() == typeof(ImageButton)) {
					ImageButton imageButton = (ImageButton)control;

					// Each button is placed at the current point first. The checks below then
					// compute where the next button goes.
					imageButton.Location = cascadePoint;

					// Wraps when another button of this width would not fit after this one. The
					// next row starts at the lowest bottom edge seen so far plus 2. With a
					// 200-pixel panel and 60x40 buttons, buttons go to (0,0), (62,0), (124,0) and
					// (0,42).
					if (cascadePoint.X + imageButton.Width * 2 + 2 > deviceLayout.currentDeviceLayout.Width) {

						cascadePoint.X = 0;

						// maxButtonHeight holds the lowest bottom edge plus the 2-pixel gap over
						// all buttons placed so far, so taller buttons in a row push the next row
						// down.
						if (cascadePoint.Y + imageButton.Height + 2 > maxButtonHeight) {
							maxButtonHeight = cascadePoint.Y + imageButton.Height + 2;
						}

						cascadePoint.Y = maxButtonHeight;

					} else {

						if (cascadePoint.Y + imageButton.Height + 2 > maxButtonHeight) {
							maxButtonHeight = cascadePoint.Y + imageButton.Height + 2;
						}

						cascadePoint.X = cascadePoint.X + imageButton.Width + 2;
					}

					// Raises each placed button in z-order, so later buttons draw over earlier
					// ones where they overlap.
					imageButton.BringToFront();
				}
			}
		}

		private void arrangeActivitiesForDeviceToolStripMenuItem_Click(object sender, System.EventArgs e) {
			Cursor.Current = Cursors.WaitCursor;
			try {
				// If the designer is open, its toggle handler is called to close it first,
				// choosing the undocked or docked variant from the setting.
				if (designerVisible) {
					if (Properties.Settings.Default.UndockDesigner) {
						btnDesignLayout_Undocked_Click(null, null);
					} else {
						btnDesignLayout_Click(null, null);
					}
				}

				pnlArrangeByLocation.Visible = true;
				pnlArrangeByLocation.BringToFront();
				rbArrangeByLocation.Checked = true;
				pnlArrangeByActivity.Visible = false;

				// load locations
				if (arrangeLocations == null) {
					// Locations are loaded twice so that the working list and the snapshot are
					// separate lists. Moving items in arrangeLocations then leaves
					// arrangeLocationsTemp unchanged for cancel. Both are loaded only when the
					// cache is null.
					arrangeLocations = xmlParser.XmlGetLocations(false);
					arrangeLocationsTemp = xmlParser.XmlGetLocations(false);
				}
				lstArrangeLocations.Items.Clear();
				foreach (string location in arrangeLocations) {
					lstArrangeLocations.Items.Add(location);
				}

				lstArrangeLocationActivities.Items.Clear();
				// The activities are built the same way: one ListDictionary keyed by location for
				// edits and one for the snapshot, with each ArrayList loaded by its own call.
				if (arrangeActivities == null) {
					arrangeActivities = new ListDictionary();
					arrangeActivitiesTemp = new ListDictionary();
					foreach (string location in arrangeLocations) {						
						ArrayList arrangeLocationActivitys = xmlParser.XmlGetVisibleActivitiesForLocation(location, true);
						arrangeActivities.Add(location, arrangeLocationActivitys);
						ArrayList arrangeLocationActivitysTemp = xmlParser.XmlGetVisibleActivitiesForLocation(location, true);
						arrangeActivitiesTemp.Add(location, arrangeLocationActivitysTemp);
					}			
				}

				pnlMain.Enabled = false;
				menuStrip1.Enabled = false;

				pnlArrangeActivities.BringToFront();
				pnlArrangeActivities.Visible = true;

			} catch {}
			Cursor.Current = Cursors.Default;
		}

		private void rbArrangeByLocation_CheckedChanged(object sender, EventArgs e) {
			// Each radio handler sets both panels, so exactly one of the by-location and
			// by-activity panels is visible.
			pnlArrangeByLocation.Visible = this.rbArrangeByLocation.Checked;
			pnlArrangeByActivity.Visible = !this.rbArrangeByLocation.Checked;
		}

		private void rbArrangeByActivity_CheckedChanged(object sender, EventArgs e) {
			pnlArrangeByActivity.Visible = this.rbArrangeByActivity.Checked;
			pnlArrangeByLocation.Visible = !this.rbArrangeByActivity.Checked;
		}

		private void lstArrangeLocations_SelectedIndexChanged(object sender, EventArgs e) {

			// currentArrangedActivities refers to the same ArrayList stored in arrangeActivities,
			// so the up/down handlers change the cached list in place.
			if (lstArrangeLocations.SelectedItem != null) {
				
				if (arrangeActivities.Contains(((string)lstArrangeLocations.SelectedItem))) {
					currentArrangedActivities = (ArrayList)arrangeActivities[((string)lstArrangeLocations.SelectedItem)];
				} else {
					// A location missing from the cache is loaded with XmlGetActivitiesForLocation
					// rather than the visible-only query used on opening, and it is cached for
					// later selections.
					currentArrangedActivities = xmlParser.XmlGetActivitiesForLocation((string)lstArrangeLocations.SelectedItem, true);
					arrangeActivities.Add((string)lstArrangeLocations.SelectedItem, currentArrangedActivities);
				}
				
				lstArrangeLocationActivities.Items.Clear();
				foreach (string activity in currentArrangedActivities) {
					lstArrangeLocationActivities.Items.Add(activity);
				}
			}
		}

		private void btnConfirmArrangeActivities_Click(object sender, EventArgs e) {

			try {

				// Locations are numbered by list position and saved to the master config before
				// any activity is written. A failure in the activity loop therefore leaves the new
				// location order saved.
				int i = 0;
				foreach (string location in arrangeLocations) {
					xmlParser.XmlSetLocationIndex(location, i.ToString());
					i++;
				}
				xmlParser.XmlSaveMasterConfig();

				// One counter runs across all locations, so activity indices do not restart per
				// location. For example, L1 [a,b] and L2 [c] give a=0, b=1 and c=2.
				i = 0;
				foreach (string location in arrangeLocations) {

					foreach (string activity in (ArrayList)arrangeActivities[location]) {
						xmlParser.XmlSetActivityIndex(location, activity, i.ToString());
						i++;
					}
				}
				xmlParser.XmlSaveConfig();

				// The location combo is refilled from the saved data, and both combos are reset to
				// their placeholder entries. Any previously chosen location or activity is
				// dropped.
				cbCurrentLocation.Items.Clear();
				cbCurrentLocation.Items.Add("Select location...");
				foreach (string location in xmlParser.XmlGetLocations(true)) {
					cbCurrentLocation.Items.Add(location);
				}
				cbCurrentLocation.SelectedText = "Select location...";
				cbCurrentLocation.SelectedValue = "Select location...";
				cbCurrentLocation.Text = "Select location...";
				cbCurrentActivity.Items.Clear();
				cbCurrentActivity.Items.Add("Select activity...");
				cbCurrentActivity.SelectedText = "Select activity...";
				cbCurrentActivity.SelectedValue = "Select activity...";
				cbCurrentActivity.Text = "Select activity...";

				// Nulling the caches makes the next opening reload both working copies and
				// snapshots from the XML.
				arrangeLocations = null;
				arrangeLocationsTemp = null;
				arrangeActivities = null;
				arrangeActivitiesTemp = null;
				pnlArrangeActivities.Visible = false;
				pnlArrangeActivities.SendToBack();
				lstArrangeLocations.Items.Clear();
				lstArrangeActivities.Items.Clear();
				lstArrangeLocationActivities.Items.Clear();

				pnlMain.Enabled = true;
				menuStrip1.Enabled = true;

			} catch (Exception ex) {
				MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnCancelArrangeActivities_Click(object sender, EventArgs e) {

			// Writes the snapshot order back using the same numbering as confirm. The up/down
			// handlers change only the cached lists, so this rewrites the order loaded at opening.
			// Unlike confirm, this method has no try/catch, so an XML failure propagates out of
			// the click handler.
			int i = 0;
			foreach (string location in arrangeLocationsTemp) {
				xmlParser.XmlSetLocationIndex(location, i.ToString());
				i++;
			}
			xmlParser.XmlSaveMasterConfig();

			i = 0;
			foreach (string location in arrangeLocationsTemp) {

				foreach (string activity in (ArrayList)arrangeActivitiesTemp[location]) {
					xmlParser.XmlSetActivityIndex(location, activity, i.ToString());
					i++;
				}
			}
			xmlParser.XmlSaveConfig();

			cbCurrentLocation.Items.Clear();
			cbCurrentLocation.Items.Add("Select location...");
			foreach (string location in xmlParser.XmlGetLocations(true)) {
				cbCurrentLocation.Items.Add(location);
			}
			cbCurrentLocation.SelectedText = "Select location...";
			cbCurrentLocation.SelectedValue = "Select location...";
			cbCurrentLocation.Text = "Select location...";
			cbCurrentActivity.Items.Clear();
			cbCurrentActivity.Items.Add("Select activity...");
			cbCurrentActivity.SelectedText = "Select activity...";
			cbCurrentActivity.SelectedValue = "Select activity...";
			cbCurrentActivity.Text = "Select activity...";

			arrangeLocations = null;
			arrangeLocationsTemp = null;
			arrangeActivities = null;
			arrangeActivitiesTemp = null;
			pnlArrangeActivities.Visible = false;
			pnlArrangeActivities.SendToBack();
			lstArrangeLocations.Items.Clear();
			lstArrangeActivities.Items.Clear();
			lstArrangeLocationActivities.Items.Clear();

			pnlMain.Enabled = true;
			menuStrip1.Enabled = true;
		}

		private void btnArrangeLocationUp_Click(object sender, EventArgs e) {
			// Same adjacent swap as the spinner lists. newIndex records where the moved location
			// landed so it can be reselected.
			if (lstArrangeLocations.Items.Count > 1 && lstArrangeLocations.SelectedIndices.Count > 0 && lstArrangeLocations.SelectedIndices[0] > 0) {

				int selectedIndex = lstArrangeLocations.SelectedIndices[0];
				ArrayList swapItems = new ArrayList();

				for (int i = 0; i < lstArrangeLocations.Items.Count; i++) {
					swapItems.Add(lstArrangeLocations.Items[i]);
				}

				lstArrangeLocations.Items.Clear();
				int newIndex = 0;
				for (int i = 0; i < swapItems.Count; i++) {
					if (i == selectedIndex - 1) {
						lstArrangeLocations.Items.Add((string)swapItems[selectedIndex]);
						newIndex = i;
					} else if (i == selectedIndex) {
						lstArrangeLocations.Items.Add((string)swapItems[selectedIndex - 1]);
					} else {
						lstArrangeLocations.Items.Add((string)swapItems[i]);
					}
				}

				lstArrangeLocations.SelectedIndex = newIndex;

				// Rebuilds arrangeLocations in place from the displayed order. The same list
				// object stays cached, and confirm writes it in this order.
				arrangeLocations.Clear();
				foreach(string item in lstArrangeLocations.Items) {
					arrangeLocations.Add(item);
				}

			}
		}

		private void btnArrangeLocationDown_Click(object sender, EventArgs e) {
			// Mirror of the up move; newIndex is the slot after the original position.
			if (lstArrangeLocations.Items.Count > 1 && lstArrangeLocations.SelectedIndices.Count > 0 && lstArrangeLocations.SelectedIndices[0] < lstArrangeLocations.Items.Count - 1) {

				int selectedIndex = lstArrangeLocations.SelectedIndices[0];
				ArrayList swapItems = new ArrayList();

				for (int i = 0; i < lstArrangeLocations.Items.Count; i++) {
					swapItems.Add(lstArrangeLocations.Items[i]);
				}

				lstArrangeLocations.Items.Clear();
				int newIndex = 0;
				for (int i = 0; i < swapItems.Count; i++) {
					if (i == selectedIndex) {
						lstArrangeLocations.Items.Add((string)swapItems[selectedIndex + 1]);
					} else if (i == selectedIndex + 1) {
						lstArrangeLocations.Items.Add((string)swapItems[selectedIndex]);
						newIndex = i;
					} else {
						lstArrangeLocations.Items.Add((string)swapItems[i]);
					}
				}

				lstArrangeLocations.SelectedIndex = newIndex;

				arrangeLocations.Clear();
				foreach(string item in lstArrangeLocations.Items) {
					arrangeLocations.Add(item);
				}
			}
		}

		private void btnArrangeLocationActivityUp_Click(object sender, EventArgs e) {
			// Reorders the activities of the location currently selected in lstArrangeLocations.
			if (lstArrangeLocationActivities.Items.Count > 1 && lstArrangeLocationActivities.SelectedIndices.Count > 0 && lstArrangeLocationActivities.SelectedIndices[0] > 0) {

				int selectedIndex = lstArrangeLocationActivities.SelectedIndices[0];
				ArrayList swapItems = new ArrayList();

				for (int i = 0; i < lstArrangeLocationActivities.Items.Count; i++) {
					swapItems.Add(lstArrangeLocationActivities.Items[i]);
				}

				lstArrangeLocationActivities.Items.Clear();
				int newIndex = 0;
				for (int i = 0; i < swapItems.Count; i++) {
					if (i == selectedIndex - 1) {
						lstArrangeLocationActivities.Items.Add((string)swapItems[selectedIndex]);
						newIndex = i;
					} else if (i == selectedIndex) {
						lstArrangeLocationActivities.Items.Add((string)swapItems[selectedIndex - 1]);
					} else {
						lstArrangeLocationActivities.Items.Add((string)swapItems[i]);
					}
				}

				lstArrangeLocationActivities.SelectedIndex = newIndex;

				// currentArrangedActivities is refilled in place from the display, and the
				// dictionary entry is then pointed at it. The entry for the selected location
				// therefore matches the shown order.
				currentArrangedActivities.Clear();
				foreach(string item in lstArrangeLocationActivities.Items) {
					currentArrangedActivities.Add(item);
				}
				arrangeActivities[((string)lstArrangeLocations.SelectedItem)] = currentArrangedActivities;

			}
		}

		private void btnArrangeLocationActivityDown_Click(object sender, EventArgs e) {
			// Mirror of the activity up move. The cached list for the selected location is rebuilt
			// from the display in the same way.
			if (lstArrangeLocationActivities.Items.Count > 1 && lstArrangeLocationActivities.SelectedIndices.Count > 0 && lstArrangeLocationActivities.SelectedIndices[0] < lstArrangeLocationActivities.Items.Count - 1) {

				int selectedIndex = lstArrangeLocationActivities.SelectedIndices[0];
				ArrayList swapItems = new ArrayList();

				for (int i = 0; i < lstArrangeLocationActivities.Items.Count; i++) {
					swapItems.Add(lstArrangeLocationActivities.Items[i]);
				}

				lstArrangeLocationActivities.Items.Clear();
				int newIndex = 0;
				for (int i = 0; i < swapItems.Count; i++) {
					if (i == selectedIndex) {
						lstArrangeLocationActivities.Items.Add((string)swapItems[selectedIndex + 1]);
					} else if (i == selectedIndex + 1) {
						lstArrangeLocationActivities.Items.Add((string)swapItems[selectedIndex]);
						newIndex = i;
					} else {
						lstArrangeLocationActivities.Items.Add((string)swapItems[i]);
					}
				}

				lstArrangeLocationActivities.SelectedIndex = newIndex;

				currentArrangedActivities.Clear();
				foreach(string item in lstArrangeLocationActivities.Items) {
					currentArrangedActivities.Add(item);
				}
				arrangeActivities[((string)lstArrangeLocations.SelectedItem)] = currentArrangedActivities;
			}
		}

		private void btnArrangeActivityUp_Click(object sender, EventArgs e) {
			// Reorders only the items shown in lstArrangeActivities. No cached list is updated
			// here, so confirm and cancel do not see this order.
			if (lstArrangeActivities.Items.Count > 1 && lstArrangeActivities.SelectedIndices.Count > 0 && lstArrangeActivities.SelectedIndices[0] > 0) {

				int selectedIndex = lstArrangeActivities.SelectedIndices[0];
				ArrayList swapItems = new ArrayList();

				for (int i = 0; i < lstArrangeActivities.Items.Count; i++) {
					swapItems.Add(lstArrangeActivities.Items[i]);
				}

				lstArrangeActivities.Items.Clear();
				int newIndex = 0;
				for (int i = 0; i < swapItems.Count; i++) {
					if (i == selectedIndex - 1) {
						lstArrangeActivities.Items.Add((string)swapItems[selectedIndex]);
						newIndex = i;
					} else if (i == selectedIndex) {
						lstArrangeActivities.Items.Add((string)swapItems[selectedIndex - 1]);
					} else {
						lstArrangeActivities.Items.Add((string)swapItems[i]);
					}
				}

				lstArrangeActivities.SelectedIndex = newIndex;
			}
		}

		private void btnArrangeActivityDown_Click(object sender, EventArgs e) {
			// Mirror of the up move for lstArrangeActivities, again changing only the displayed
			// items.
			if (lstArrangeActivities.Items.Count > 1 && lstArrangeActivities.SelectedIndices.Count > 0 && lstArrangeActivities.SelectedIndices[0] < lstArrangeActivities.Items.Count - 1) {

				int selectedIndex = lstArrangeActivities.SelectedIndices[0];
				ArrayList swapItems = new ArrayList();

				for (int i = 0; i < lstArrangeActivities.Items.Count; i++) {
					swapItems.Add(lstArrangeActivities.Items[i]);
				}

				lstArrangeActivities.Items.Clear();
				int newIndex = 0;
				for (int i = 0; i < swapItems.Count; i++) {
					if (i == selectedIndex) {
						lstArrangeActivities.Items.Add((string)swapItems[selectedIndex + 1]);
					} else if (i == selectedIndex + 1) {
						lstArrangeActivities.Items.Add((string)swapItems[selectedIndex]);
						newIndex = i;
					} else {
						lstArrangeActivities.Items.Add((string)swapItems[i]);
					}
				}

				lstArrangeActivities.SelectedIndex = newIndex;
			}
		}
	}
}
