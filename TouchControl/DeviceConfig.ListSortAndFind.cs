/*
 * Handles keyboard and menu events on the device configuration form: it decodes text typed into a
 * help-menu box, starts and stops a Node.js script, restricts a peer id field, sorts five list
 * views by the clicked column, and runs two search features. Typing on lstAllDevices filters it
 * live against a snapshot of its items kept in currentAllDevicesItems, and the search text is
 * shown in an overlay box. KeyDown, KeyPress and KeyUp share flags that switch between substring
 * and starts-with matching, and resetAllDevicesItems restores the full list and clears that state.
 * The find-button panel lists buttons whose names match the typed text across devices; confirming
 * a match loads that device's buttons and selects the match. While the find or share panel is
 * open, the main panel, menu and layout controls are disabled, and reEnableAfterFind turns them
 * back on for the find panel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Diagnostics;
using TouchControl.Properties;

namespace TouchControl
{
    public partial class DeviceConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// Acts only on Return. Decoding is tried as base64 first, and any exception from
        /// base64Decode is dropped so the text falls through to Crypto.Decrypt. A null or empty
        /// base64 result takes the same second path. The outcome is shown in a message box, or a
        /// warning is shown when the box was empty.
        /// </summary>
        private void tbDataToDecrypt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (tbDataToDecrypt.Text.Length > 0)
                    {
                        string decrypted = null;
                        try
                        {
                            decrypted = xmlParser.base64Decode(tbDataToDecrypt.Text);
                        }
                        catch
                        {
                        }
                        if (decrypted == null || decrypted.Length == 0)
                        {
                            decrypted = Crypto.Decrypt(tbDataToDecrypt.Text);
                        }
                        if (decrypted != null && decrypted.Length > 0)
                        {
                            MessageBox.Show("Decrypted result:\n\n" + decrypted, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("Decrypt resulted in an empty string.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Nothing to decrypt.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Reached after each of the three messages, so the box is cleared and the Help
                    // dropdown closed unless an exception went to the outer catch.
                    helpToolStripMenuItem.DropDown.Hide();
                    tbDataToDecrypt.Text = "";
                }
            }
            catch(Exception ex)
            {
                // Exceptions from Crypto.Decrypt are not guarded locally and end up here. In that
                // case the text box keeps its content.
                MessageBox.Show("Error decrypting data: "+ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void editToolStripMenuItem_Opening(object sender, EventArgs e)
        {
            // The hidden menu items appear only when Ctrl is held as the menu opens.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                nodejsScriptToolStripMenuItem.Visible = true;
                // Reloads the stored script path into the menu's text box each time the menu opens
                // with Ctrl held.
                txtNodeScriptFile.Text = Settings.Default.NodeScript;
            }
            else
            {
                nodejsScriptToolStripMenuItem.Visible = false;
                txtNodeScriptFile.Text = "";
                // Only this branch sets updateConfigurationReplaceAllToolStripMenuItem, so opening
                // the menu with Ctrl leaves that item's visibility as it was.
                updateConfigurationReplaceAllToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Stops the node process recorded by an earlier run, then launches the configured script
        /// through service.NodeJS. The earlier process is found by the PID saved in a file beside
        /// the script. A process is killed only when it is named "node" and its id matches the
        /// saved one. A missing, unreadable or non-numeric PID file leaves nodeJsId at -1, so
        /// nothing is killed.
        /// </summary>
        private void startNodeJs()
        {
            try
            {
                Process[] procs = System.Diagnostics.Process.GetProcessesByName("node");
                int nodeJsId = -1;
                // This keeps the script's folder with its trailing separator. Example: a script in
                // C:\scripts\ gives C:\scripts\ plus nodeJsPidFile. With no separator, LastIndexOf
                // returns -1 and the prefix becomes empty.
                nodePidFile = Settings.Default.NodeScript.Substring(0, Settings.Default.NodeScript.LastIndexOf(Path.DirectorySeparatorChar)+1) + nodeJsPidFile;
                if(File.Exists(nodePidFile))
                {
                    try
                    {
                        // Convert.ToInt32 throws on text that is not a number; swallowing that
                        // exception keeps the -1 and skips the kill loop.
                        nodeJsId = Convert.ToInt32(System.IO.File.ReadAllText(nodePidFile));
                    } catch { }
                    if (nodeJsId >= 0)
                    {
                        foreach (Process p in procs)
                        {
                            if (p.Id == nodeJsId)
                            {
                                p.Kill();
                                p.Close();
                            }
                        }
                    }
                }
                // An empty or missing script path skips the launch, although a matching old
                // process may already have been killed above.
                if (Settings.Default.NodeScript != "" && File.Exists(Settings.Default.NodeScript))
                {
                    service.NodeJS(Settings.Default.NodeScript);
                }
            }
            catch(Exception ex)
            {
                // Any exception from the steps above clears nodeProc and is only written to the
                // console.
                nodeProc = null;
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Acts only when nodeProc holds a process. The PID file is deleted after the kill so that
        /// a later startNodeJs finds no saved id to act on. If Kill throws, the catch still clears
        /// nodeProc but the file is left in place.
        /// </summary>
        private void killNodeJs()
        {
            try
            {
                if (nodeProc != null)
                {
                    nodeProc.Kill();
                    nodeProc.Close();
                    nodeProc.Dispose();
                    nodeProc = null;
                    if (File.Exists(nodePidFile))
                    {
                        File.Delete(nodePidFile);
                    }
                }
            }
            catch (Exception ex)
            {
                nodeProc = null;
                Console.WriteLine(ex.Message);
            }
        }

        private void reloadConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            reloadConfiguration();
        }

        /// <summary>
        /// Caps the id at 15 characters and strips disallowed characters one at a time. Each
        /// assignment to Text raises TextChanged again, so the handler runs once per change until
        /// the text passes. Example: pasting "ab_c" reaches '_' at count 3 and removes index 2, and
        /// the nested run sees "abc" and passes.
        /// </summary>
        private void txtMultiPeerId_TextChanged(object sender, EventArgs e)
        {
            if(txtMultiPeerId.Text.Length > 15)
            {
                // Truncating re-runs this handler on the 15-character text before this run
                // continues. The caret is moved to the end because assigning Text resets it.
                txtMultiPeerId.Text = (String)txtMultiPeerId.Text.Substring(0, 15);
                txtMultiPeerId.SelectionStart = txtMultiPeerId.Text.Length;
            }

            // test holds the text as it was after truncation; nested runs started below read the
            // updated Text themselves.
            string test = txtMultiPeerId.Text;
            int count = 0;
            // Allowed characters are '-', the digits and lowercase a to z. Uppercase letters are
            // removed, not lowered. The first removal reassigns Text, which re-runs this handler on
            // the shorter text, so this run stops there.
            foreach (char c in test)
            {
                // count is the one-based position of c, so count-1 is its index for Remove.
                count++;
                switch(c)
                {
                    case '-':
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                    case 'a':
                    case 'b':
                    case 'c':
                    case 'd':
                    case 'e':
                    case 'f':
                    case 'g':
                    case 'h':
                    case 'i':
                    case 'j':
                    case 'k':
                    case 'l':
                    case 'm':
                    case 'n':
                    case 'o':
                    case 'p':
                    case 'q':
                    case 'r':
                    case 's':
                    case 't':
                    case 'u':
                    case 'v':
                    case 'w':
                    case 'x':
                    case 'y':
                    case 'z':
                        break;
                    default:
                        // The assignment has re-run this handler on the rest of the text.
                        txtMultiPeerId.Text = txtMultiPeerId.Text.Remove(count-1, 1);
                        txtMultiPeerId.SelectionStart = txtMultiPeerId.Text.Length;
                        return;
                }
            }
        }

        #region list column sorters

        /// <summary>
        /// Clicking the column that is already sorted flips its order, and clicking another column
        /// sorts by it ascending. Example: two clicks on column 1 give ascending, then descending;
        /// a following click on column 2 gives ascending by column 2. These handlers only change
        /// SortColumn and Order on buttonListSorter; Sort() then compares rows through the list's
        /// ListViewItemSorter.
        /// </summary>
        private void lstButtons_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // An empty list is left alone, so its sorter keeps the previous column and order.
            if (lstButtons.Items.Count > 0)    // Determine if clicked column is already the column that is being sorted.
            {
                if (e.Column == buttonListSorter.SortColumn)
                {
                    if (buttonListSorter.Order == SortOrder.Ascending)
                        buttonListSorter.Order = SortOrder.Descending;
                    else
                        buttonListSorter.Order = SortOrder.Ascending;
                }
                else
                {
                    buttonListSorter.SortColumn = e.Column;
                    buttonListSorter.Order = SortOrder.Ascending;
                }
                lstButtons.Sort();
                // After sorting, the first row is selected and scrolled into view.
                if (lstButtons.Items.Count > 0)
                {
                    lstButtons.Items[0].Selected = true;
                    lstButtons.Items[0].EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Same toggle as the button list, kept in activityDevicesListSorter.
        /// </summary>
        private void lstDevices_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (lstDevices.Items.Count > 0)    // Determine if clicked column is already the column that is being sorted.
            {
                if (e.Column == activityDevicesListSorter.SortColumn)
                {
                    if (activityDevicesListSorter.Order == SortOrder.Ascending)
                        activityDevicesListSorter.Order = SortOrder.Descending;
                    else
                        activityDevicesListSorter.Order = SortOrder.Ascending;
                }
                else
                {
                    activityDevicesListSorter.SortColumn = e.Column;
                    activityDevicesListSorter.Order = SortOrder.Ascending;
                }
                lstDevices.Sort();
                if (lstDevices.Items.Count > 0)
                {
                    lstDevices.Items[0].Selected = true;
                    lstDevices.Items[0].EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Same toggle, kept in allDevicesListSorter. While a search filter is active, only the
        /// filtered rows are on screen to be sorted.
        /// </summary>
        private void lstAllDevices_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (lstAllDevices.Items.Count > 0)    // Determine if clicked column is already the column that is being sorted.
            {
                if (e.Column == allDevicesListSorter.SortColumn)
                {
                    if (allDevicesListSorter.Order == SortOrder.Ascending)
                        allDevicesListSorter.Order = SortOrder.Descending;
                    else
                        allDevicesListSorter.Order = SortOrder.Ascending;
                }
                else
                {
                    allDevicesListSorter.SortColumn = e.Column;
                    allDevicesListSorter.Order = SortOrder.Ascending;
                }
                lstAllDevices.Sort();
                if (lstAllDevices.Items.Count > 0)
                {
                    lstAllDevices.Items[0].Selected = true;
                    lstAllDevices.Items[0].EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Same toggle, kept in availableMacroDevicesListSorter.
        /// </summary>
        private void lstAvailableMacroDevices_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (lstAvailableMacroDevices.Items.Count > 0)    // Determine if clicked column is already the column that is being sorted.
            {
                if (e.Column == availableMacroDevicesListSorter.SortColumn)
                {
                    if (availableMacroDevicesListSorter.Order == SortOrder.Ascending)
                        availableMacroDevicesListSorter.Order = SortOrder.Descending;
                    else
                        availableMacroDevicesListSorter.Order = SortOrder.Ascending;
                }
                else
                {
                    availableMacroDevicesListSorter.SortColumn = e.Column;
                    availableMacroDevicesListSorter.Order = SortOrder.Ascending;
                }
                lstAvailableMacroDevices.Sort();
                if (lstAvailableMacroDevices.Items.Count > 0)
                {
                    lstAvailableMacroDevices.Items[0].Selected = true;
                    lstAvailableMacroDevices.Items[0].EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Same toggle, kept in availableMacroButtonsListSorter.
        /// </summary>
        private void lstAvailableMacroButtons_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (lstAvailableMacroButtons.Items.Count > 0)    // Determine if clicked column is already the column that is being sorted.
            {
                if (e.Column == availableMacroButtonsListSorter.SortColumn)
                {
                    if (availableMacroButtonsListSorter.Order == SortOrder.Ascending)
                        availableMacroButtonsListSorter.Order = SortOrder.Descending;
                    else
                        availableMacroButtonsListSorter.Order = SortOrder.Ascending;
                }
                else
                {
                    availableMacroButtonsListSorter.SortColumn = e.Column;
                    availableMacroButtonsListSorter.Order = SortOrder.Ascending;
                }
                lstAvailableMacroButtons.Sort();
                if (lstAvailableMacroButtons.Items.Count > 0)
                {
                    lstAvailableMacroButtons.Items[0].Selected = true;
                    lstAvailableMacroButtons.Items[0].EnsureVisible();
                }
            }
        }

        #endregion

        #region find button functionality
        /// <summary>
        /// Opens the find panel as a modal overlay. The panel is brought to the front, its results
        /// are cleared and the name box is focused. The main panel, menu and layout controls stay
        /// disabled until reEnableAfterFind runs.
        /// </summary>
        private void findButtonMenuItem_Click(object sender, EventArgs e)
        {
            pnlFindButton.BringToFront();
            pnlFindButton.Visible = true;
            // Only the old results are cleared here; reEnableAfterFind clears the name box when
            // the panel closes.
            lstFindButton.Items.Clear();
            txtFindButtonName.Focus();
            pnlMain.Enabled = false;
            menuStrip1.Enabled = false;
            deviceLayout.Enabled = false;
            btnAddLayoutButton.Enabled = false;
            btnSaveLayout.Enabled = false;
        }

        #endregion

        #region share device functionality
        /// <summary>
        /// Fills the share panel for the first selected row of lstAllDevices and resets its fields:
        /// script and properties checked, external script unchecked, activity label empty. A row
        /// must be selected, since SelectedItems[0] throws on an empty selection. The same controls
        /// as for the find panel are disabled.
        /// </summary>
        private void shareDeviceMenuItem_Click(object sender, EventArgs e)
        {
            lblShareDeviceName.Text = lstAllDevices.SelectedItems[0].Text;
            txtShareDeviceDescription.Text = "";
            txtShareDeviceDescription.Focus();
            cbShareDeviceScript.Checked = true;
            cbShareDeviceProperties.Checked = true;
            cbShareDeviceExternalScript.Checked = false;
            lblShareDeviceActivity.Text = "";
            pnlShareDevice.BringToFront();
            pnlShareDevice.Enabled = true;
            pnlShareDevice.Visible = true;
            pnlMain.Enabled = false;
            menuStrip1.Enabled = false;
            deviceLayout.Enabled = false;
            btnAddLayoutButton.Enabled = false;
            btnSaveLayout.Enabled = false;
        }

        #endregion

        #region full text string search functionality

        /// <summary>
        /// Drives the live filter on lstAllDevices. The first keystroke snapshots the full list.
        /// Printable keys extend allDevicesSearchString, Backspace and Delete shorten it, Escape
        /// drops the filter, and Enter loads the selected device's buttons. Matching is by
        /// substring unless devicesStartsWithSearch is set; that happens when auto-repeat of a held
        /// key delivers the same character twice, and from then on rows must start with the text.
        /// </summary>
        private void lstAllDevices_KeyPress(object sender, KeyPressEventArgs e)
        {
            // In starts-with mode, further characters from a held key are swallowed, so
            // auto-repeat adds nothing after the first character.
            if (deviceSearchKeyIsDown && devicesStartsWithSearch)
            {
                e.Handled = true;
                return;
            }
            else if (e.KeyChar == '\n')
            {
                return;
            }

            try
            {
                // While the find panel is visible, a keystroke that reaches the list cancels any
                // filter instead of searching.
                if (pnlFindButton.Visible)
                {
                    txtRTDeviceSearch.Text = "";
                    txtRTDeviceSearch.Visible = false;
                    resetAllDevicesItems("");
                    return;
                }

                if (currentAllDevicesItems == null)
                {
                    // A ListViewItem can belong to only one ListView, so the snapshot holds clones
                    // that belong to none (Mono cannot clone an item of a hidden ListView). The snapshot is taken on the first keystroke of a
                    // search and kept until resetAllDevicesItems drops it.
                    currentAllDevicesItems = new List<ListViewItem>();
                    foreach (ListViewItem i in lstAllDevices.Items)
                    {
                        ListViewItem il = (ListViewItem)i.Clone();
                        currentAllDevicesItems.Add(il);
                    }
                }

                shouldMoveFocusToButtons = false;
                // The key is lowered, so the search text is always lowercase. The substring test
                // below lowers only the item text.
                string key = e.KeyChar.ToString().ToLower();

                // 27 is Escape. It acts only while the overlay is showing; otherwise the key is
                // not marked handled.
                if(e.KeyChar == 27)
                {
                    if (txtRTDeviceSearch.Visible)
                    {
                        allDevicesSearchString = "";
                        txtRTDeviceSearch.Text = "";
                        txtRTDeviceSearch.Visible = false;
                        resetAllDevicesItems("");
                        lstAllDevices.Focus();
                        e.Handled = true;
                    }
                }
                else if (e.KeyChar == '\r')
                {
                    // Enter with a selection clears the search, loads the selected device's
                    // buttons into lstButtons and focuses that list.
                    if(lstAllDevices.SelectedItems.Count > 0)
                    {
                        shouldMoveFocusToButtons = true;
                        allDevicesSearchString = "";
                        txtRTDeviceSearch.Text = "";
                        txtRTDeviceSearch.Visible = false;
                        ArrayList buttons = xmlParser.XmlLoadDeviceButtons(lstAllDevices.SelectedItems[0].Text);
                        loadButtonList(buttons);
                        if (lstButtons.Items.Count > 0)
                            lstButtons.Items[0].Selected = true;
                        lstButtons.Focus();
                        // The argument is read before the reset clears and rebuilds the list, so
                        // the rebuilt copy of the same device is selected and scrolled to the top.
                        resetAllDevicesItems(lstAllDevices.SelectedItems[0].Text);
                        e.Handled = true;
                    }
                }
                else
                {
                    // 8 is Backspace and 127 is Delete; both drop the last character. On empty
                    // text they change nothing, but the refresh below still runs.
                    if (e.KeyChar == 8 || e.KeyChar == 127)
                    {
                        if (allDevicesSearchString.Length > 0)
                        {
                            allDevicesSearchString = allDevicesSearchString.Substring(0, allDevicesSearchString.Length - 1);
                        }
                    }
                    else if ((e.KeyChar >= (Char)(32)) && (e.KeyChar <= 126))
                    {
                        // A second identical character while the key is still held is auto-repeat,
                        // and it switches to starts-with mode instead of being appended. Example:
                        // holding "t" appends "t" once, then the repeat sets the mode, so only
                        // rows starting with "t" are kept.
                        if (deviceSearchKeyIsDown && key == lastDeviceSearchKey)
                        {
                            devicesStartsWithSearch = true;
                        }
                        else
                        {
                            allDevicesSearchString += key;
                            lastDeviceSearchKey = key;
                        }
                    }

                    // The overlay covers the top of the list, inset one pixel on each side, and is
                    // hidden once the text is empty.
                    txtRTDeviceSearch.Text = allDevicesSearchString;
                    if (allDevicesSearchString.Length > 0)
                    {
                        txtRTDeviceSearch.Left = lstAllDevices.Left + 1;
                        txtRTDeviceSearch.Top = lstAllDevices.Top + 1;
                        txtRTDeviceSearch.Width = lstAllDevices.Width - 2;
                        txtRTDeviceSearch.Visible = true;
                    }
                    else
                    {
                        txtRTDeviceSearch.Visible = false;
                        // Empty text restores the full list and drops the snapshot.
                        // currentAllDevicesItems is then null, so the filter loop below is skipped
                        // and focus returns to the list.
                        resetAllDevicesItems("");
                    }
                    txtRTDeviceSearch.SelectAll();
                    txtRTDeviceSearch.SelectionBackColor = Color.Gainsboro;

                    // Matches are added as fresh clones, so the snapshot items never belong to a
                    // ListView and can be cloned again on the next keystroke.
                    List<ListViewItem> reducedList = new List<ListViewItem>();
                    if (currentAllDevicesItems != null)
                    {
                        foreach (ListViewItem i in currentAllDevicesItems)
                        {
                            bool add = false;
                            if (devicesStartsWithSearch)
                            {
                                string iString = i.Text.ToLower();
                                string reducedXmlString = allDevicesSearchString.ToLower();
                                if (iString.StartsWith(reducedXmlString))
                                {
                                    add = true;
                                }
                            }
                            else
                            {
                                if (i.Text.ToLower().Contains(allDevicesSearchString))
                                {
                                    add = true;
                                }
                            }
                            if (add)
                            {
                                reducedList.Add((ListViewItem)i.Clone());
                            }
                            // The list view is refilled from reducedList. The row with Index 0
                            // becomes selected and focused, and the list is left empty when
                            // nothing matches.
                            if (reducedList.Count > 0)
                            {
                                lstAllDevices.Items.Clear();
                                foreach (ListViewItem item in reducedList)
                                {
                                    lstAllDevices.Items.Add(item);
                                    if (item.Index == 0)
                                    {
                                        item.Selected = true;
                                        lstAllDevices.FocusedItem = item;
                                    }
                                }
                            }
                            else
                            {
                                lstAllDevices.Items.Clear();
                            }
                        }
                    }
                    else
                    {
                        lstAllDevices.Focus();
                    }
                    // Every key reaching this branch is marked handled, so the ListView's own
                    // type-ahead does not also move the selection.
                    e.Handled = true;
                }
            }
            catch(Exception ex)
            {
                // Errors are shown to the user, and the search state stays as it was.
                MessageBox.Show(ex.Message,"TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

         /// <summary>
         /// Releasing any key ends the held-key state, so the next press of the same key is
         /// appended again rather than treated as a repeat.
         /// </summary>
         private void lstAllDevices_KeyUp(object sender, KeyEventArgs e)
        {
            deviceSearchKeyIsDown = false;
            lastDeviceSearchKey = "";
        }

        /// <summary>
        /// Any Ctrl combination clears both the held-key and starts-with flags. Ctrl+F opens the
        /// find panel and drops the filter. Ctrl+Enter, when xmlParser.ActivityName is not empty,
        /// calls btnMoveDeviceTo_Click and clears the search. Other keys mark a key as held unless
        /// starts-with mode is already on.
        /// </summary>
        private void lstAllDevices_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Control)
            {
                deviceSearchKeyIsDown = false;
                devicesStartsWithSearch = false;
                if (e.KeyCode == Keys.F)
                {
                    findButtonMenuItem_Click(null, null);
                    txtRTDeviceSearch.Text = "";
                    txtRTDeviceSearch.Visible = false;
                    resetAllDevicesItems("");
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Enter && xmlParser.ActivityName != "")
                {
                    shouldMoveFocusToButtons = true;
                    allDevicesSearchString = "";
                    txtRTDeviceSearch.Text = "";
                    txtRTDeviceSearch.Visible = false;
                    btnMoveDeviceTo_Click(null, null);
                    txtRTDeviceSearch.Text = "";
                    txtRTDeviceSearch.Visible = false;
                    allDevicesSearchString = "";
                    e.Handled = true;
                }
            }
            else
            {
                // In starts-with mode, deviceSearchKeyIsDown stays false, so KeyPress accepts each
                // new character; if it were true, the early return in KeyPress would drop them.
                if (!devicesStartsWithSearch)
                {
                    deviceSearchKeyIsDown = true;
                }
            }
        }
        
        /// <summary>
        /// Restores lstAllDevices from the snapshot and ends the search. The list is rebuilt only
        /// when it shows fewer rows than the snapshot, which is the case after filtering; otherwise
        /// the displayed rows are kept. The snapshot is dropped either way, so the next search
        /// keystroke takes a fresh one. A rebuilt row whose text equals selectedText is selected,
        /// focused and scrolled to the top.
        /// </summary>
        private void resetAllDevicesItems(string selectedText="")
        {
            ListViewItem selectedLvi = null;
            if (currentAllDevicesItems != null && lstAllDevices.Items.Count < currentAllDevicesItems.Count)
            {
                // The list stays hidden while it is cleared and refilled, and it is shown again
                // below.
                lstAllDevices.Visible = false;
                lstAllDevices.Items.Clear();
                foreach (ListViewItem i in currentAllDevicesItems)
                {
                    // Clones are added, so the list never takes ownership of the snapshot's own
                    // items.
                    ListViewItem il = (ListViewItem)i.Clone();
                    lstAllDevices.Items.Add(il);
                    if (il.Text == selectedText)
                    {
                        il.Selected = true;
                        selectedLvi = il;
                    }
                }
            }
            txtRTDeviceSearch.Text = "";
            allDevicesSearchString = "";
            currentAllDevicesItems = null;
            lstAllDevices.Visible = true;
            devicesStartsWithSearch = false;
            if (selectedLvi != null)
            {
                lstAllDevices.FocusedItem = selectedLvi;
                lstAllDevices.TopItem = selectedLvi;
            }
        }

        /// <summary>
        /// Selects item and scrolls so that it does not sit at an edge of the view. itemsPerPage is
        /// the number of rows that fit in the client area minus one: a 200-pixel area with 17-pixel
        /// rows gives floor(11.76) - 1 = 10. Any exception, such as GetItemRect(0) on an empty
        /// list, is ignored.
        /// </summary>
        private void scrollListViewItemToTop(ListView listView, ListViewItem item, int index)
        {
            try
            {
                int selectedIndex = item.Index;
                listView.SelectedItems.Clear();
                listView.Items[selectedIndex].Selected = true;
                listView.FocusedItem = item;
                int topIndex = listView.TopItem.Index;
                int itemsPerPage = (int)Math.Floor((double)listView.ClientSize.Height / (double)listView.GetItemRect(0).Height) - 1;

                // Scrolls only when the item is at or above the top row, or past topIndex +
                // itemsPerPage. Above the view, the row index places earlier is made visible.
                // Below it, the row itemsPerPage - index places later is made visible, capped at
                // the last row. Items at index 3 or less use the item itself, or itemsPerPage - 1,
                // instead of index. Example: top 20, page 10, item 35 of 100, index 2 makes row 43
                // visible.
                if (topIndex >= selectedIndex || selectedIndex > topIndex + itemsPerPage)
                {
                    if (topIndex >= selectedIndex)
                    {
                        if (selectedIndex > 3)
                        {
                            listView.Items[selectedIndex - index].EnsureVisible();
                        }
                        else
                        {
                            item.EnsureVisible();
                        }
                    }
                    else
                    {
                        if (selectedIndex + itemsPerPage > listView.Items.Count - 1)
                        {
                            listView.Items[listView.Items.Count - 1].EnsureVisible();
                        }
                        else if (selectedIndex > 3)
                        {
                            listView.Items[selectedIndex + itemsPerPage - index].EnsureVisible();
                        }
                        else
                        {
                            listView.Items[selectedIndex + itemsPerPage - 1].EnsureVisible();
                        }
                    }
                }
            }
            catch { }
        }

        #endregion

        #region full text function search button

        /// <summary>
        /// Escape closes the panel only while it is visible. Return confirms the current selection
        /// and does nothing when none exists.
        /// </summary>
        private void lstFindButton_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape)
            {
                if (pnlFindButton.Visible)
                {
                    btnCancelFindButton_Click(null, null);
                    return;
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                btnConfirmFindButton_Click(null, null);
                return;
            }
        }

        /// <summary>
        /// Re-runs the search on every edit. Blank or whitespace-only text clears the results and
        /// disables Confirm. Each match is shown as "button [device]", where the device is the name
        /// attribute of the button node's grandparent. Devices whose name starts with "import_", in
        /// any case, are skipped. Example: button Power in device TV shows as "Power [TV]".
        /// </summary>
        private void txtFindButtonName_TextChanged(object sender, EventArgs e)
        {
            if (txtFindButtonName.Text.Trim() == "")
            {
                lstFindButton.Items.Clear();
                btnConfirmFindButton.Enabled = false;
                lblFindButtonCount.Text = "Found: 0";
                return;
            }
            XmlNodeList buttons = xmlParser.XmlFindButtonsByName(((TextBox)sender).Text);
            lstFindButton.Items.Clear();
            int count = 0;
            foreach (XmlNode button in buttons)
            {
                if (!button.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText.ToLower().StartsWith("import_"))
                {
                    string lstFindButtonDisplay = button.Attributes.GetNamedItem("name").InnerText + " [" + button.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText + "]";
                    lstFindButton.Items.Add(lstFindButtonDisplay);
                    // Setting SelectedIndex to 0 after each add keeps the first match selected.
                    lstFindButton.SelectedIndex = 0;
                    count++;
                }
            }
            // count excludes the skipped import_ devices, so it can be lower than the number of
            // nodes returned.
            lblFindButtonCount.Text = "Found: "+count;
            btnConfirmFindButton.Enabled = (count > 0);
        }
        
        /// <summary>
        /// Keeps focus in the name box while arrow and page keys move the selection in
        /// lstFindButton, so the user can type and pick without switching focus. Escape and Return
        /// also drop any device-list filter. Keys are marked handled only when the list has items;
        /// with no results, the text box treats them normally.
        /// </summary>
        private void txtFindButtonName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancelFindButton_Click(null, null);
                resetAllDevicesItems("");
                return;
            }
            else if (e.KeyCode == Keys.Return && lstFindButton.Items.Count > 0)
            {
                btnConfirmFindButton_Click(null, null);
                resetAllDevicesItems("");
                return;
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (lstFindButton.Items.Count > lstFindButton.SelectedIndex + 1)
                {
                    lstFindButton.SelectedIndex = lstFindButton.SelectedIndex + 1;
                }
                if (lstFindButton.Items.Count > 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (lstFindButton.SelectedIndex > 0)
                {
                    lstFindButton.SelectedIndex = lstFindButton.SelectedIndex - 1;
                }
                if (lstFindButton.Items.Count > 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyCode == Keys.Next)
            {
                // Page Down moves 15 rows and stops at the last row. Example: with 20 results at
                // index 10, the test 20 > 25 fails, so the selection goes to 19.
                if (lstFindButton.Items.Count > lstFindButton.SelectedIndex + 15)
                {
                    lstFindButton.SelectedIndex = lstFindButton.SelectedIndex + 15;
                }
                else
                {
                    lstFindButton.SelectedIndex = lstFindButton.Items.Count - 1;
                }
                if (lstFindButton.Items.Count > 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyCode == Keys.Prior)
            {
                // Page Up moves 15 rows and stops at the first row. Example: index 20 goes to 5,
                // and index 10 goes to 0.
                if (lstFindButton.SelectedIndex > 14)
                {
                    lstFindButton.SelectedIndex = lstFindButton.SelectedIndex - 15;
                }
                else if (lstFindButton.Items.Count > 0)
                {
                    lstFindButton.SelectedIndex = 0;
                }
                if (lstFindButton.Items.Count > 0)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Closes the panel without a result and returns focus to the device list.
        /// </summary>
        private void btnCancelFindButton_Click(object sender, EventArgs e)
        {
            reEnableAfterFind();
            lstAllDevices.Focus();
        }

        /// <summary>
        /// Reverses what findButtonMenuItem_Click disabled and clears the panel, so the next
        /// opening starts empty.
        /// </summary>
        private void reEnableAfterFind()
        {
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            btnAddLayoutButton.Enabled = true;
            btnSaveLayout.Enabled = true;
            pnlFindButton.Visible = false;
            btnConfirmFindButton.Enabled = false;
            lstFindButton.Items.Clear();
            txtFindButtonName.Text = "";
            pnlFindButton.SendToBack();
        }

        /// <summary>
        /// Splits the selected entry back into its two names, loads that device's buttons and
        /// selects the matching button. The device is looked up in lstDevices first and only then
        /// in lstAllDevices. Focus ends on lstButtons if the device was found in either list,
        /// otherwise on lstAllDevices. With no selection nothing happens and the panel stays open.
        /// </summary>
        private void btnConfirmFindButton_Click(object sender, EventArgs e)
        {
            if (lstFindButton.SelectedItems.Count > 0)
            {
                // Example: "Power [TV]" splits at '[' into "Power " and "TV]". Trimming gives
                // "Power", and splitting "TV]" at ']' gives "TV".
                string buttonName = ((string)lstFindButton.SelectedItems[0]).Split(new char[]{'['})[0].Trim();
                string deviceName = ((string)lstFindButton.SelectedItems[0]).Split(new char[] { '[' })[1].Split(new char[] { ']' })[0].Trim();

                ArrayList buttons = null;
                buttons = xmlParser.XmlLoadDeviceButtons(deviceName);

                loadButtonList(buttons);
                foreach (ListViewItem l in lstButtons.Items)
                {
                    // Compares the first column exactly, case included, and stops at the first
                    // matching row.
                    if (l.SubItems[0].Text == buttonName)
                    {
                        l.Selected = true;
                        l.EnsureVisible();
                        lstButtons.FocusedItem = l;
                        break;
                    }
                }
                
                bool devicesFound = false;
                foreach (ListViewItem l in lstDevices.Items)
                {
                    if (l.Text == deviceName)
                    {
                        l.Selected = true;
                        l.EnsureVisible();
                        lstDevices.FocusedItem = l;
                        devicesFound = true;
                        break;
                    }
                }
                if (!devicesFound)
                {
                    foreach (ListViewItem l in lstAllDevices.Items)
                    {
                        if (l.Text == deviceName)
                        {
                            l.Selected = true;
                            l.EnsureVisible();
                            lstAllDevices.FocusedItem = l;
                            devicesFound = true;
                            break;
                        }
                    }
                }
                // The panel closes after the lists are updated, whether or not the device was
                // found.
                reEnableAfterFind();
                if (!devicesFound)
                {
                    lstAllDevices.Focus();
                    return;
                }
                lstButtons.Focus();
            }
        }

        #endregion

        /// <summary>
        /// Passes focus on to lstAllDevices, so typed characters reach its KeyPress filter rather
        /// than this box.
        /// </summary>
        private void txtDeviceSearch_GotFocus(object sender, EventArgs e)
        {
            lstAllDevices.Focus();
        }
    }
}
