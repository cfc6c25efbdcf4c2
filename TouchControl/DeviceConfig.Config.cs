/*
 * Event handlers on the device configuration form cover three areas: choosing between a
 * layout-only import and a full activity import, assigning a device button to each touch gesture,
 * and editing the current activity's device type and display options through xmlParser. For a
 * gesture, its button opens the shared pnlSelectGestureAction panel, fills the device combo from
 * lstDevices and then lstAllDevices, and preselects the device already stored for that gesture. It
 * then calls cbSelectGestureDevice_SelectedIndexChanged directly so the button combo is filled and
 * preselected too. Each gesture's choice is held only as label text, "device - button" plus a type
 * label, which the confirm handler writes and the open handlers parse back. Confirm and cancel
 * both hide the panel and empty both combos, so every open starts clean.
 */
using System;
using System.Collections;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Web;
using System.Windows.Forms;

namespace TouchControl
{
    public partial class DeviceConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// Switches the import controls between layout-only mode (unique name box and a one-entry
        /// device list) and full import mode (selected location, renamed activity, device prefix
        /// and activity device list). In both modes the activity-name and location-name boxes end
        /// up checked, and they are locked while layout-only is on.
        /// </summary>
        private void cbImportLayoutOnly_CheckedChanged(object sender, EventArgs e)
        {
            // Places the name box just right of the activity label each time this runs, so it
            // follows the label's current width.
            txtImportLayoutUniqueName.Left = lblImportLayoutActivity.Left + lblImportLayoutActivity.Width;

            // Checked is forced true in both directions; only Enabled follows the mode, so leaving
            // layout-only mode never returns these boxes to an unchecked state.
            cbImportActivityName.Checked = true;
            cbImportActivityName.Enabled = !cbImportLayoutOnly.Checked;

            cbImportLocationName.Checked = true;
            cbImportLocationName.Enabled = !cbImportLayoutOnly.Checked;

            // The layout-only controls get the checkbox state, and the full-import controls below
            // get its inverse, so exactly one set is visible at a time.
            lblImportLayoutLocation.Visible = cbImportLayoutOnly.Checked;
            lblImportLayoutActivity.Visible = cbImportLayoutOnly.Checked;
            txtImportLayoutUniqueName.Visible = cbImportLayoutOnly.Checked;
            clbImportLayoutDevice.Visible = cbImportLayoutOnly.Checked;

            cbImportSelectedLocation.Visible = (!cbImportLayoutOnly.Checked);
            txtImportRenamedActivity.Visible = (!cbImportLayoutOnly.Checked);
            clbImportActivityDevices.Visible = (!cbImportLayoutOnly.Checked);
            txtImportDevicePrefix.Visible = (!cbImportLayoutOnly.Checked);
            lblImportDevicePrefix.Visible = (!cbImportLayoutOnly.Checked);

            // The prompt appears only when turning layout-only on with no name entered yet. An
            // existing name skips it, and so does turning the mode off.
            if (cbImportLayoutOnly.Checked && txtImportLayoutUniqueName.Text == "")
            {
                // Cancel unchecks the box. That change fires this handler again with Checked
                // false, which restores the full-import controls, and the return skips focusing a
                // box that is now hidden.
                if (MessageBox.Show("Please enter a unique name for this imported layout.\r\n\r\nNOTE: Importing the layout only will not import any button IR codes, commands, scripts, etc.  Only the layout design will be imported.", "TouchControl Server", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Cancel)
                {
                    cbImportLayoutOnly.Checked = false;
                    return;
                }

                // Focusing the name box lets the user type straight away. Each keystroke then
                // rebuilds the layout device list in txtImportLayoutUniqueName_TextChanged.
                txtImportLayoutUniqueName.Focus();
            }
        }

        /// <summary>
        /// Keeps clbImportLayoutDevice at exactly one entry, "Import_" plus the typed name, and
        /// does so only while layout-only mode is on. For example, typing "Den" gives a checked
        /// "Import_Den", while an empty box gives an unchecked "Import_".
        /// </summary>
        private void txtImportLayoutUniqueName_TextChanged(object sender, EventArgs e)
        {
            if (cbImportLayoutOnly.Checked)
            {
                // Clearing first makes each text change replace the single entry instead of
                // appending another one.
                clbImportLayoutDevice.Items.Clear();
                if (txtImportLayoutUniqueName.Text == "")
                {
                    clbImportLayoutDevice.Items.Add("Import_", false);
                }
                else
                {
                    clbImportLayoutDevice.Items.Add("Import_" + txtImportLayoutUniqueName.Text, true);
                }
            }
        }

        /// <summary>
        /// Fills the button combo for the chosen device. Two callers reach it: the combo's own
        /// change, and the gesture open handlers, which call it directly with their Button as
        /// sender. Only the direct call preselects the button already stored for that gesture.
        /// After a manual device change the cleared combo has no selection.
        /// </summary>
        private void cbSelectGestureDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSelectGestureDevice.SelectedItem != null)
            {
                // Each entry is a string array. Element [0] is the button name that is shown and
                // compared, and element [1] is tested for a "mac" prefix.
                ArrayList buttonList = xmlParser.XmlLoadAllDeviceButtons((string)cbSelectGestureDevice.SelectedItem, 0);
                cbSelectGestureButton.Items.Clear();
                int i = 0;

                foreach (string[] button in buttonList)
                {
                    // Entries whose [1] starts with "mac" (any case) are offered only when the
                    // panel title ends with "tap", which covers both "Tap" and "Double Tap". Swipe
                    // and rotate gestures never list them.
                    if (lblSelectGestureAction.Text.ToLower().EndsWith("tap") || !button[1].ToLower().StartsWith("mac"))
                    {
                        cbSelectGestureButton.Items.Add(button[0]);

                        // The sender is a Button only on the direct call from an open handler.
                        // When the combo raises the event itself, no preselection happens.
                        if (sender.GetType() == typeof(Button))
                        {
                            // Stored labels read "device - button". Swapping " - " for '^' and
                            // splitting gives [0] as the device and [1] as the button, so "TV -
                            // Power" yields "Power". The empty-text test comes first, so an
                            // unassigned gesture is never split for [1].
                            if (((Button)sender).Name == "btnGestureSwipeUpAction" && lblGestureSwipeUpAction.Text != "" && lblGestureSwipeUpAction.Text.Replace(" - ", "^").Split('^')[1] == button[0])
                            {
                                cbSelectGestureButton.SelectedIndex = i;
                            }

                            if (((Button)sender).Name == "btnGestureSwipeDownAction" && lblGestureSwipeDownAction.Text != "" && lblGestureSwipeDownAction.Text.Replace(" - ", "^").Split('^')[1] == button[0])
                            {
                                cbSelectGestureButton.SelectedIndex = i;
                            }

                            if (((Button)sender).Name == "btnGestureSwipeLeftAction" && lblGestureSwipeLeftAction.Text != "" && lblGestureSwipeLeftAction.Text.Replace(" - ", "^").Split('^')[1] == button[0])
                            {
                                cbSelectGestureButton.SelectedIndex = i;
                            }

                            if (((Button)sender).Name == "btnGestureSwipeRightAction" && lblGestureSwipeRightAction.Text != "" && lblGestureSwipeRightAction.Text.Replace(" - ", "^").Split('^')[1] == button[0])
                            {
                                cbSelectGestureButton.SelectedIndex = i;
                            }

                            if (((Button)sender).Name == "btnGestureRotateLeftAction" && lblGestureRotateLeftAction.Text != "" && lblGestureRotateLeftAction.Text.Replace(" - ", "^").Split('^')[1] == button[0])
                            {
                                cbSelectGestureButton.SelectedIndex = i;
                            }

                            if (((Button)sender).Name == "btnGestureRotateRightAction" && lblGestureRotateRightAction.Text != "" && lblGestureRotateRightAction.Text.Replace(" - ", "^").Split('^')[1] == button[0])
                            {
                                cbSelectGestureButton.SelectedIndex = i;
                            }

                            if (((Button)sender).Name == "btnGestureSingleTapAction" && lblGestureSingleTapAction.Text != "" && lblGestureSingleTapAction.Text.Replace(" - ", "^").Split('^')[1] == button[0])
                            {
                                cbSelectGestureButton.SelectedIndex = i;
                            }

                            if (((Button)sender).Name == "btnGestureDoubleTapAction" && lblGestureDoubleTapAction.Text != "" && lblGestureDoubleTapAction.Text.Replace(" - ", "^").Split('^')[1] == button[0])
                            {
                                cbSelectGestureButton.SelectedIndex = i;
                            }
                        }

                        // i counts only the entries actually added, so it stays equal to the combo
                        // index when "mac" entries are skipped. With entries A (mac), B and C on a
                        // swipe, B sits at index 0 and C at index 1.
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the chosen device and button into the label pair of the gesture named in the
        /// panel title. If either combo has no selection, no label changes and the panel simply
        /// closes.
        /// </summary>
        private void btnConfirmSelectGestureAction_Click(object sender, EventArgs e)
        {
            if (cbSelectGestureDevice.SelectedItem != null && cbSelectGestureButton.SelectedItem != null)
            {
                // The title is routed with Contains, so branch order matters. "Double Tap" must be
                // tested before the plain "Tap" branch, because "Double Tap" also contains "Tap".
                if (lblSelectGestureAction.Text.Contains("Swipe Up"))
                {
                    // A device listed with the "[IRC2]" prefix is stored without the prefix and
                    // gets the fixed type "irc2". The open handlers add the prefix back when they
                    // match the stored device against the list.
                    if (((string)cbSelectGestureDevice.SelectedItem).StartsWith("[IRC2]"))
                    {
                        lblGestureSwipeUpAction.Text = ((string)cbSelectGestureDevice.SelectedItem).Replace("[IRC2]", "") + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        lblGestureSwipeUpActionType.Text = "irc2";
                    }
                    else
                    {
                        lblGestureSwipeUpAction.Text = cbSelectGestureDevice.SelectedItem.ToString() + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        // Other devices take their type from XmlGetButtonType with every '+'
                        // removed. The swipe and rotate branches strip '+' this way.
                        lblGestureSwipeUpActionType.Text = xmlParser.XmlGetButtonType((string)cbSelectGestureDevice.SelectedItem, (string)cbSelectGestureButton.SelectedItem).Replace("+", "");
                    }
                }

                else if (lblSelectGestureAction.Text.Contains("Swipe Down"))
                {
                    // Same pattern as Swipe Up, writing to the Swipe Down label pair.
                    if (((string)cbSelectGestureDevice.SelectedItem).StartsWith("[IRC2]"))
                    {
                        lblGestureSwipeDownAction.Text = ((string)cbSelectGestureDevice.SelectedItem).Replace("[IRC2]", "") + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        lblGestureSwipeDownActionType.Text = "irc2";
                    }
                    else
                    {
                        lblGestureSwipeDownAction.Text = cbSelectGestureDevice.SelectedItem.ToString() + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        lblGestureSwipeDownActionType.Text = xmlParser.XmlGetButtonType((string)cbSelectGestureDevice.SelectedItem, (string)cbSelectGestureButton.SelectedItem).Replace("+", "");
                    }
                }

                else if (lblSelectGestureAction.Text.Contains("Swipe Left"))
                {
                    // Same pattern, writing to the Swipe Left label pair.
                    if (((string)cbSelectGestureDevice.SelectedItem).StartsWith("[IRC2]"))
                    {
                        lblGestureSwipeLeftAction.Text = ((string)cbSelectGestureDevice.SelectedItem).Replace("[IRC2]", "") + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        lblGestureSwipeLeftActionType.Text = "irc2";
                    }
                    else
                    {
                        lblGestureSwipeLeftAction.Text = cbSelectGestureDevice.SelectedItem.ToString() + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        lblGestureSwipeLeftActionType.Text = xmlParser.XmlGetButtonType((string)cbSelectGestureDevice.SelectedItem, (string)cbSelectGestureButton.SelectedItem).Replace("+", "");
                    }
                }

                else if (lblSelectGestureAction.Text.Contains("Swipe Right"))
                {
                    // Same pattern, writing to the Swipe Right label pair.
                    if (((string)cbSelectGestureDevice.SelectedItem).StartsWith("[IRC2]"))
                    {
                        lblGestureSwipeRightAction.Text = ((string)cbSelectGestureDevice.SelectedItem).Replace("[IRC2]", "") + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        lblGestureSwipeRightActionType.Text = "irc2";
                    }
                    else
                    {
                        lblGestureSwipeRightAction.Text = cbSelectGestureDevice.SelectedItem.ToString() + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        lblGestureSwipeRightActionType.Text = xmlParser.XmlGetButtonType((string)cbSelectGestureDevice.SelectedItem, (string)cbSelectGestureButton.SelectedItem).Replace("+", "");
                    }
                }

                else if (lblSelectGestureAction.Text.Contains("Rotate Left"))
                {
                    // Same pattern, writing to the Rotate Left label pair.
                    if (((string)cbSelectGestureDevice.SelectedItem).StartsWith("[IRC2]"))
                    {
                        lblGestureRotateLeftAction.Text = ((string)cbSelectGestureDevice.SelectedItem).Replace("[IRC2]", "") + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        lblGestureRotateLeftActionType.Text = "irc2";
                    }
                    else
                    {
                        lblGestureRotateLeftAction.Text = cbSelectGestureDevice.SelectedItem.ToString() + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        lblGestureRotateLeftActionType.Text = xmlParser.XmlGetButtonType((string)cbSelectGestureDevice.SelectedItem, (string)cbSelectGestureButton.SelectedItem).Replace("+", "");
                    }
                }

                else if (lblSelectGestureAction.Text.Contains("Rotate Right"))
                {
                    // Same pattern, writing to the Rotate Right label pair.
                    if (((string)cbSelectGestureDevice.SelectedItem).StartsWith("[IRC2]"))
                    {
                        lblGestureRotateRightAction.Text = ((string)cbSelectGestureDevice.SelectedItem).Replace("[IRC2]", "") + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        lblGestureRotateRightActionType.Text = "irc2";
                    }
                    else
                    {
                        lblGestureRotateRightAction.Text = cbSelectGestureDevice.SelectedItem.ToString() + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        lblGestureRotateRightActionType.Text = xmlParser.XmlGetButtonType((string)cbSelectGestureDevice.SelectedItem, (string)cbSelectGestureButton.SelectedItem).Replace("+", "");
                    }
                }

                else if (lblSelectGestureAction.Text.Contains("Double Tap"))
                {
                    // Double Tap is handled here, ahead of the "Tap" test below.
                    if (((string)cbSelectGestureDevice.SelectedItem).StartsWith("[IRC2]"))
                    {
                        lblGestureDoubleTapAction.Text = ((string)cbSelectGestureDevice.SelectedItem).Replace("[IRC2]", "") + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        lblGestureDoubleTapActionType.Text = "irc2";
                    }
                    else
                    {
                        lblGestureDoubleTapAction.Text = cbSelectGestureDevice.SelectedItem.ToString() + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        // Unlike the swipe and rotate branches, the tap branches store the type
                        // exactly as XmlGetButtonType returns it, with no '+' removed.
                        lblGestureDoubleTapActionType.Text = xmlParser.XmlGetButtonType((string)cbSelectGestureDevice.SelectedItem, (string)cbSelectGestureButton.SelectedItem);
                    }
                }

                else if (lblSelectGestureAction.Text.Contains("Tap"))
                {
                    if (((string)cbSelectGestureDevice.SelectedItem).StartsWith("[IRC2]"))
                    {
                        lblGestureSingleTapAction.Text = ((string)cbSelectGestureDevice.SelectedItem).Replace("[IRC2]", "") + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        lblGestureSingleTapActionType.Text = "irc2";
                    }
                    else
                    {
                        lblGestureSingleTapAction.Text = cbSelectGestureDevice.SelectedItem.ToString() + " - " + cbSelectGestureButton.SelectedItem.ToString();
                        lblGestureSingleTapActionType.Text = xmlParser.XmlGetButtonType((string)cbSelectGestureDevice.SelectedItem, (string)cbSelectGestureButton.SelectedItem);
                    }
                }
            }

            // The teardown runs whether or not anything was assigned. Emptying both combos ensures
            // the next open rebuilds them from the lists rather than adding to stale items.
            pnlSelectGestureAction.Visible = false;
            pnlSelectGestureAction.SendToBack();
            cbSelectGestureDevice.Items.Clear();
            cbSelectGestureButton.Items.Clear();
        }

        /// <summary>
        /// Closes the panel the same way as confirm but leaves every gesture label unchanged.
        /// </summary>
        private void btnCancelSelectGestureAction_Click(object sender, EventArgs e)
        {
            pnlSelectGestureAction.Visible = false;
            pnlSelectGestureAction.SendToBack();
            cbSelectGestureDevice.Items.Clear();
            cbSelectGestureButton.Items.Clear();
        }

        /// <summary>
        /// Opens the selection panel for Swipe Up. The title text is load-bearing: confirm routes
        /// on Contains("Swipe Up"), and the button filter checks whether the title ends with "tap".
        /// </summary>
        private void btnGestureSwipeUpAction_Click(object sender, EventArgs e)
        {
            pnlSelectGestureAction.Visible = true;
            pnlSelectGestureAction.BringToFront();
            lblSelectGestureAction.Text = "Select gesture action for:\r\nSwipe Up";

            // i runs across both loops, so it matches the combined combo order of lstDevices
            // followed by lstAllDevices. With 3 items in lstDevices and 2 in lstAllDevices, the
            // second lstAllDevices item is index 4.
            int i = 0;
            cbSelectGestureDevice.Items.Clear();
            foreach (ListViewItem deviceItem in lstDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                // An item matches if its text equals the stored device, or, when the stored type
                // is "irc2", "[IRC2]" plus the stored device. The second form is needed because
                // confirm stripped the prefix. If several items match, the later one wins.
                if ((lblGestureSwipeUpActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureSwipeUpAction.Text.Replace(" - ", "^").Split('^')[0]) == deviceItem.Text) || (lblGestureSwipeUpAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            // Items from lstAllDevices follow those from lstDevices in the same combo and use the
            // same matching rule.
            foreach (ListViewItem deviceItem in lstAllDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                if ((lblGestureSwipeUpActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureSwipeUpAction.Text.Replace(" - ", "^").Split('^')[0]) == deviceItem.Text) || (lblGestureSwipeUpAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            // The gesture button is passed as sender so the handler lists that device's buttons
            // and preselects the stored one. If no device matched, SelectedItem is null and the
            // button combo is left as it is.
            cbSelectGestureDevice_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Same open sequence as Swipe Up, reading and matching the Swipe Down label pair.
        /// </summary>
        private void btnGestureSwipeDownAction_Click(object sender, EventArgs e)
        {
            pnlSelectGestureAction.Visible = true;
            pnlSelectGestureAction.BringToFront();
            lblSelectGestureAction.Text = "Select gesture action for:\r\nSwipe Down";

            int i = 0;
            cbSelectGestureDevice.Items.Clear();
            foreach (ListViewItem deviceItem in lstDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                // && binds tighter than ||, so this condition matches the same cases as the Swipe
                // Up version despite its different parentheses. The same holds for every handler
                // below.
                if (lblGestureSwipeDownActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureSwipeDownAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text) || (lblGestureSwipeDownAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            foreach (ListViewItem deviceItem in lstAllDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                if (lblGestureSwipeDownActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureSwipeDownAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text) || (lblGestureSwipeDownAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            // Passes the button so the Swipe Down stored button is preselected.
            cbSelectGestureDevice_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Same open sequence, reading and matching the Swipe Left label pair.
        /// </summary>
        private void btnGestureSwipeLeftAction_Click(object sender, EventArgs e)
        {
            pnlSelectGestureAction.Visible = true;
            pnlSelectGestureAction.BringToFront();
            lblSelectGestureAction.Text = "Select gesture action for:\r\nSwipe Left";

            int i = 0;
            cbSelectGestureDevice.Items.Clear();
            foreach (ListViewItem deviceItem in lstDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                if (lblGestureSwipeLeftActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureSwipeLeftAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text) || (lblGestureSwipeLeftAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            foreach (ListViewItem deviceItem in lstAllDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                if (lblGestureSwipeLeftActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureSwipeLeftAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text) || (lblGestureSwipeLeftAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            // Passes the button so the Swipe Left stored button is preselected.
            cbSelectGestureDevice_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Same open sequence, reading and matching the Swipe Right label pair.
        /// </summary>
        private void btnGestureSwipeRightAction_Click(object sender, EventArgs e)
        {
            pnlSelectGestureAction.Visible = true;
            pnlSelectGestureAction.BringToFront();
            lblSelectGestureAction.Text = "Select gesture action for:\r\nSwipe Right";

            int i = 0;
            cbSelectGestureDevice.Items.Clear();
            foreach (ListViewItem deviceItem in lstDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                if (lblGestureSwipeRightActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureSwipeRightAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text) || (lblGestureSwipeRightAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            foreach (ListViewItem deviceItem in lstAllDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                if (lblGestureSwipeRightActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureSwipeRightAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text) || (lblGestureSwipeRightAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            // Passes the button so the Swipe Right stored button is preselected.
            cbSelectGestureDevice_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Same open sequence, reading and matching the Rotate Left label pair.
        /// </summary>
        private void btnGestureRotateLeftAction_Click(object sender, EventArgs e)
        {
            pnlSelectGestureAction.Visible = true;
            pnlSelectGestureAction.BringToFront();
            lblSelectGestureAction.Text = "Select gesture action for:\r\nRotate Left";

            int i = 0;
            cbSelectGestureDevice.Items.Clear();
            foreach (ListViewItem deviceItem in lstDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                if (lblGestureRotateLeftActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureRotateLeftAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text) || (lblGestureRotateLeftAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            foreach (ListViewItem deviceItem in lstAllDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                if (lblGestureRotateLeftActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureRotateLeftAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text) || (lblGestureRotateLeftAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            // Passes the button so the Rotate Left stored button is preselected.
            cbSelectGestureDevice_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Same open sequence, reading and matching the Rotate Right label pair.
        /// </summary>
        private void btnGestureRotateRightAction_Click(object sender, EventArgs e)
        {
            pnlSelectGestureAction.Visible = true;
            pnlSelectGestureAction.BringToFront();
            lblSelectGestureAction.Text = "Select gesture action for:\r\nRotate Right";

            int i = 0;
            cbSelectGestureDevice.Items.Clear();
            foreach (ListViewItem deviceItem in lstDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                if (lblGestureRotateRightActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureRotateRightAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text) || (lblGestureRotateRightAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            foreach (ListViewItem deviceItem in lstAllDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                if (lblGestureRotateRightActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureRotateRightAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text) || (lblGestureRotateRightAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            // Passes the button so the Rotate Right stored button is preselected.
            cbSelectGestureDevice_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Same open sequence for a single tap. Its title ends with "Tap", so "mac" buttons are
        /// listed and confirm reaches the plain Tap branch.
        /// </summary>
        private void btnGestureSingleTapAction_Click(object sender, EventArgs e)
        {
            pnlSelectGestureAction.Visible = true;
            pnlSelectGestureAction.BringToFront();
            lblSelectGestureAction.Text = "Select gesture action for:\r\nTap";

            int i = 0;
            cbSelectGestureDevice.Items.Clear();
            foreach (ListViewItem deviceItem in lstDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                if (lblGestureSingleTapActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureSingleTapAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text) || (lblGestureSingleTapAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            foreach (ListViewItem deviceItem in lstAllDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                if (lblGestureSingleTapActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureSingleTapAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text) || (lblGestureSingleTapAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            // Passes the button so the single tap stored button is preselected.
            cbSelectGestureDevice_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Same open sequence for Double Tap. Its title also ends with "tap" in lower case, so
        /// "mac" buttons are listed for it too.
        /// </summary>
        private void btnGestureDoubleTapAction_Click(object sender, EventArgs e)
        {
            pnlSelectGestureAction.Visible = true;
            pnlSelectGestureAction.BringToFront();
            lblSelectGestureAction.Text = "Select gesture action for:\r\nDouble Tap";

            int i = 0;
            cbSelectGestureDevice.Items.Clear();
            foreach (ListViewItem deviceItem in lstDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                if (lblGestureDoubleTapActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureDoubleTapAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text) || (lblGestureDoubleTapAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            foreach (ListViewItem deviceItem in lstAllDevices.Items)
            {
                cbSelectGestureDevice.Items.Add(deviceItem.Text);

                if (lblGestureDoubleTapActionType.Text.ToLower() == "irc2" && ("[IRC2]" + lblGestureDoubleTapAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text) || (lblGestureDoubleTapAction.Text.Replace(" - ", "^").Split('^')[0] == deviceItem.Text))
                {
                    cbSelectGestureDevice.SelectedIndex = i;
                }

                i++;
            }

            // Passes the button so the Double Tap stored button is preselected.
            cbSelectGestureDevice_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Hides the activity settings panel and its label and leaves no device-type radio checked.
        /// The watch combo ends up visible after the two assignments.
        /// </summary>
        internal void hideActivityConfig()
        {
            cbWatchActivityType.Visible = false;
            cbWatchActivityType.Visible = true;
            // Unchecking the radios writes nothing back, because each radio handler acts only when
            // its own button becomes checked.
            rbActivityTypePad.Checked = false;
            rbActivityTypePhone.Checked = false;
            rbActivityTypeWatch.Checked = false;

            pnlActivityConfig.Visible = false;
            pnlActivityConfig.SendToBack();
            lblActivityConfig.Visible = false;
            lblActivityConfig.SendToBack();
        }

        /// <summary>
        /// Loads the current activity's device type and option flags from xmlParser into the
        /// controls, then shows the panel. If the parser reports none of the three types, no radio
        /// is checked.
        /// </summary>
        private void showActivityConfig()
        {
            try
            {
                // The checks run in a fixed order, iPad, then iPhone, then watch, and the first
                // true one selects its radio.
                if (xmlParser.XmlIsDeviceTypeiPad())
                {
                    rbActivityTypePad.Checked = true;
                }
                else if (xmlParser.XmlIsDeviceTypeiPhone())
                {
                    rbActivityTypePhone.Checked = true;
                }
                else if (xmlParser.XmlIsDeviceTypeWatch())
                {
                    rbActivityTypeWatch.Checked = true;
                }
                // The checkboxes are read again after the radio is set. This leaves them holding
                // the stored values even if a radio handler changed them along the way.
                cbScaleiPad.Checked = xmlParser.XmlGetIpadScaling();
                cbZoomWidth.Checked = xmlParser.XmlGetZoomWidth();
                cbConfigSafeArea.Checked = xmlParser.XmlGetSafeArea();
                cbActivityShadows.Checked = xmlParser.XmlGetActivityShadows();
                cbActivityHaptics.Checked = xmlParser.XmlGetActivityHaptics();
                cbMouseKeyboardControl.Checked = xmlParser.XmlIsMouseKeyboardControl();
                pnlActivityConfig.BringToFront();
                pnlActivityConfig.Visible = true;
                lblActivityConfig.BringToFront();
                lblActivityConfig.Visible = true;
                // DoEvents processes pending messages so the panel paints before this method
                // returns.
                Application.DoEvents();
            }
            catch
            { }
        }

        /// <summary>
        /// On selecting phone, stores device type "0", enables the option checkboxes and reloads
        /// each one from xmlParser. The watch layout combo is disabled and its selection cleared,
        /// since it applies only to watch activities.
        /// </summary>
        private void rbActivityTypePhone_CheckedChanged(object sender, EventArgs e)
        {
            if (rbActivityTypePhone.Checked)
            {
                xmlParser.XmlSetActivityDeviceType("0");
                cbScaleiPad.Enabled = true;
                cbScaleiPad.Checked = xmlParser.XmlGetIpadScaling();
                cbZoomWidth.Enabled = true;
                cbZoomWidth.Checked = xmlParser.XmlGetZoomWidth();
                cbConfigSafeArea.Enabled = true;
                cbConfigSafeArea.Checked = xmlParser.XmlGetSafeArea();
                cbActivityShadows.Enabled = true;
                cbActivityShadows.Checked = xmlParser.XmlGetActivityShadows();
                cbActivityHaptics.Enabled = true;
                cbActivityHaptics.Checked = xmlParser.XmlGetActivityHaptics();
                cbMouseKeyboardControl.Enabled = true;
                cbMouseKeyboardControl.Checked = xmlParser.XmlIsMouseKeyboardControl();
                cbWatchActivityType.Enabled = false;
                cbWatchActivityType.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Same as the phone handler, except that it stores device type "1".
        /// </summary>
        private void rbActivityTypePad_CheckedChanged(object sender, EventArgs e)
        {
            if (rbActivityTypePad.Checked)
            {
                xmlParser.XmlSetActivityDeviceType("1");
                cbScaleiPad.Enabled = true;
                cbScaleiPad.Checked = xmlParser.XmlGetIpadScaling();
                cbZoomWidth.Enabled = true;
                cbZoomWidth.Checked = xmlParser.XmlGetZoomWidth();
                cbConfigSafeArea.Enabled = true;
                cbConfigSafeArea.Checked = xmlParser.XmlGetSafeArea();
                cbActivityShadows.Enabled = true;
                cbActivityShadows.Checked = xmlParser.XmlGetActivityShadows();
                cbActivityHaptics.Enabled = true;
                cbActivityHaptics.Checked = xmlParser.XmlGetActivityHaptics();
                cbMouseKeyboardControl.Enabled = true;
                cbMouseKeyboardControl.Checked = xmlParser.XmlIsMouseKeyboardControl();
                cbWatchActivityType.Enabled = false;
                cbWatchActivityType.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// On selecting watch, stores device type as "2^" followed by the watch layout code already
        /// saved. For example, code "L2" gives "2^L2". All option checkboxes are then disabled and
        /// unchecked in the form.
        /// </summary>
        private void rbActivityTypeWatch_CheckedChanged(object sender, EventArgs e)
        {
            if (rbActivityTypeWatch.Checked)
            {
                string watchType = xmlParser.XmlGetWatchActivityType();
                xmlParser.XmlSetActivityDeviceType("2^" + watchType);
                cbScaleiPad.Enabled = false;
                cbScaleiPad.Checked = false;
                cbZoomWidth.Enabled = false;
                cbZoomWidth.Checked = false;
                cbConfigSafeArea.Enabled = false;
                cbConfigSafeArea.Checked = false;
                cbActivityShadows.Enabled = false;
                cbActivityShadows.Checked = false;
                cbActivityHaptics.Enabled = false;
                cbActivityHaptics.Checked = false;
                cbMouseKeyboardControl.Enabled = false;
                cbMouseKeyboardControl.Checked = false;
                cbWatchActivityType.Enabled = true;
            
                // Maps the stored code to a combo entry: "L" and "L1" both show "List 1", "L2" and
                // "L3" their list, and "G" shows "Grid". Any other code is shown as "Style " plus
                // the code, so "3" selects "Style 3".
                if (watchType == "L" || watchType == "L1")
                {
                    cbWatchActivityType.SelectedItem = "List 1";
                }
                else if (watchType == "L2")
                {
                    cbWatchActivityType.SelectedItem = "List 2";
                }
                else if (watchType == "L3")
                {
                    cbWatchActivityType.SelectedItem = "List 3";
                }
                else if (watchType == "G")
                {
                    cbWatchActivityType.SelectedItem = "Grid";
                }
                else
                {
                    cbWatchActivityType.SelectedItem = "Style " + watchType;
                }
            }
        }

        /// <summary>
        /// Produces the layout images through deviceLayout. When the designer is set to undock and
        /// is showing, the undocked design handler runs first.
        /// </summary>
        private void generateTouchFLowImagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.UndockDesigner && designerVisible)
            {
                btnDesignLayout_Undocked_Click(sender, e);
            }

            // The form and parser are handed to deviceLayout, and it is made visible, before
            // generateLayoutImages runs.
            deviceLayout.configForm = this;
            deviceLayout.XmlParser = xmlParser;
            deviceLayout.Visible = true;
            deviceLayout.generateLayoutImages(0);
            // With the undock setting on, deviceLayout is hidden again once the images are
            // generated.
            if (Properties.Settings.Default.UndockDesigner)
            {
                deviceLayout.Visible = false;
            }
        }

        /// <summary>
        /// Turning Swipe Up on unchecks the mouse pad gesture and enables the hold option. Turning
        /// it off clears the assigned action and unchecks and disables hold.
        /// </summary>
        private void cbGestureSwipeUp_CheckedChanged(object sender, EventArgs e)
        {
            if (cbGestureSwipeUp.Checked)
            {
                cbGestureMousePad.Checked = false;
                cbGestureHoldUp.Enabled = true;
            }
            else
            {
                // Clearing the label also means the next Swipe Up open preselects no device, since
                // the empty device part matches no item unless one has empty text.
                lblGestureSwipeUpAction.Text = "";
                cbGestureHoldUp.Checked = false;
                cbGestureHoldUp.Enabled = false;
            }
        }
    }
}
