/*
 * Drives the location and activity pickers of the device configuration form and the template
 * picker used when a new activity is created. Choosing a location rebuilds the activity list from
 * xmlParser queries. The list is grouped under header rows into visible, not visible and not
 * included sections, with a trailing "*" or "+" marker on each entry. Choosing an activity sets
 * xmlParser.ActivityName, reloads the device lists and checkboxes, or offers to add a missing
 * activity, blank or from a template thumbnail grid built by showTemplates. Both handlers share
 * shouldIgnoreSelection, closeCancelled, designerVisible and dontHideActivityConfig, and record
 * lastActivity and lastLocation when they finish normally.
 */
namespace TouchControl
{
    using TouchControl.Properties;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class DeviceConfig : Form
    {
		#region event handlers
		
		/// <summary>
		/// Shows the new-location panel on top and disables the menu strip and main panel, so only
		/// that panel accepts input while it is open.
		/// </summary>
		private void newLocationToolStripMenuItem_Click(object sender, EventArgs e) {
			pnlNewLocation.Visible = true;
			pnlNewLocation.BringToFront();
			menuStrip1.Enabled = false;
			pnlMain.Enabled = false;
		}

        /// <summary>
        /// Enables the per-activity checkboxes and the add-device button, then fills lstAllDevices
        /// with the devices not yet in the current activity and lstDevices with those that are.
        /// </summary>
        private void btnLoadDevices_Click(object sender, EventArgs e)
        {
            btnAddDevice.Enabled = true;
            cbConfigActive.Enabled = true;
            cbScaleiPad.Enabled = true;
            cbZoomWidth.Enabled = true;
            cbMouseKeyboardControl.Enabled = true;
            // load all activities && activity devices
            ArrayList allDevices = xmlParser.XmlLoadAllDevices(true);
            // Each entry in both lists is a string array whose first element is the device key
            // used for matching.
            ArrayList devices = xmlParser.XmlLoadDevices();
            lstAllDevices.Items.Clear();
            lstDevices.Items.Clear();
            // Removes from allDevices every device whose key matches an activity device, so the
            // two lists never show the same device. For example, all {TV, AVR, DVD} and activity
            // {TV} leaves AVR and DVD in lstAllDevices.
            foreach (string[] d in devices)
            {
                // Walks backwards so that removing index i never shifts an entry that has not been
                // checked yet.
                for (int i = allDevices.Count - 1; i>= 0; i--)
                {
                    if (((string[]) allDevices[i])[0] == d[0])
                    {
                        // ArrayList.Remove compares with Equals, which for arrays is reference
                        // equality, so this removes exactly the entry found at index i.
                        allDevices.Remove(allDevices[i]);
                    }
                }
            }
            // The null third argument is passed the same way at every loadDeviceList call in this
            // file.
            loadDeviceList(lstAllDevices, allDevices, null);
            loadDeviceList(lstDevices, devices, null);
            removeConfigurationToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Runs whenever the activity selection changes, including changes made by code in this
        /// file. Setting SelectedIndex to 0 here can run this handler again before the outer call
        /// continues.
        /// </summary>
        private void cbCurrentActivity_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Returning inside the try skips the lastActivity and lastLocation updates at the
                // end. The same holds for every early return below.
                if (shouldIgnoreSelection) return;

                lblDefaultDevice.Text = "";
                lblDefaultDevice2.Text = "";
                // With an undocked designer, the form is shrunk back to defaultWidth. Otherwise an
                // open docked designer is closed through its own button handler.
                if (Settings.Default.UndockDesigner)
                {
                    if (Settings.Default.AnimateLayoutPanel)
                    {
                        // Shrinks in steps of 10 so the narrowing is visible. The loop can stop up
                        // to 9 pixels below defaultWidth: for example, 1005 with a default of 800
                        // ends at 795.
                        while (this.Width > defaultWidth)
                        {
                            this.Width -= 10;
                        }
                        // Snaps to the exact width after the stepped loop overshoots.
                        this.Width = defaultWidth;
                    }
                    else
                    {
                        this.Width = defaultWidth;
                    }
                }
                else
                {
                    // Closes the docked designer only when no close was cancelled and it is
                    // showing, using the same path as clicking the designer button.
                    if (!closeCancelled && designerVisible)
                    {
                        btnDesignLayout_Click(sender, e);
                    }
                }
                // A pending cancelled close abandons this selection change and clears the flag, so
                // the next change proceeds normally.
                if (closeCancelled)
                {
                    closeCancelled = false;
                    return;
                }
                // Reloads the configuration before reading activity data, then disables the
                // button-editing controls until a device's buttons are loaded.
                xmlParser.XmlReloadXml();
                btnAddButton.Enabled = false;
                btnRemoveButton.Enabled = false;
                btnDefineCommand.Enabled = false;
                
                // Real work happens only when both pickers hold a real entry rather than their
                // placeholder text.
                if ((string)cbCurrentActivity.SelectedItem != "Select activity..." && (string)cbCurrentLocation.SelectedItem != "Select location...")
                {
                    // Strips one trailing "*" (activity exists for the location) or "+" (master
                    // activity not yet included) so the bare name can be used in lookups. For
                    // example, "Movies*" becomes "Movies".
                    string currentActivityText = ((string)cbCurrentActivity.SelectedItem).EndsWith("*") || ((string)cbCurrentActivity.SelectedItem).EndsWith("+") ? ((string)cbCurrentActivity.SelectedItem).Substring(0,((string)cbCurrentActivity.SelectedItem).Length-1) : (string)cbCurrentActivity.SelectedItem;
                    // Header rows such as "=====Visible..." are not selectable activities, so
                    // picking one falls back to the placeholder.
                    if (currentActivityText.StartsWith("====="))
                    {
                        cbCurrentActivity.SelectedText = "Select activity...";
                        cbCurrentActivity.SelectedValue = "Select activity...";
                        cbCurrentActivity.Text = "Select activity...";
                        // Setting index 0 raises this event again, which runs the placeholder
                        // cleanup. This outer call then also reaches the placeholder block at the
                        // end.
                        cbCurrentActivity.SelectedIndex = 0;
                        
                    }
                    else
                    {
                        
                        // An activity picked from the "+" section, or otherwise absent for this
                        // location, is offered for creation before it is loaded.
                        if (!xmlParser.XmlActivityExistsForLocation(currentActivityText, (string)cbCurrentLocation.SelectedItem))
                        {
                            DialogResult res  = MessageBox.Show("Would you like to add " + (string)cbCurrentLocation.SelectedItem + " - " + currentActivityText + " to your configuration?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                            if (res == DialogResult.Yes)
                            {
                                // The template option is offered only when the layout image
                                // archive exists under ConfigDataPath. A backslash is added when
                                // the path lacks a trailing one.
                                FileInfo tpl = new FileInfo(Settings.Default.ConfigDataPath + (Settings.Default.ConfigDataPath.EndsWith(@"\") ? "" : @"\") + "images\\touchcontrol_remote_layouts_iphone.zip");
                                if (tpl.Exists && MessageBox.Show("Create from template?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // Opens the template grid. Execution then continues below to
                                    // load the activity like any other.
                                    selectTemplateActivity();
                                }
                                else
                                {
                                    // Creates an empty activity for the location, then rebuilds
                                    // the picker so the new entry appears with its "*" marker.
                                    xmlParser.XmlNewActivityForLocation(currentActivityText, (string)cbCurrentLocation.SelectedItem);
                                    string newText = "";
                                    // Works out the new display text: "Name+" becomes "Name*" and
                                    // an unmarked "Name" becomes "Name*". For a name already
                                    // ending in "*", newText stays empty.
                                    if (((string)cbCurrentActivity.SelectedItem).EndsWith("+"))
                                    {
                                        newText = ((string)cbCurrentActivity.SelectedItem).Substring(0, ((string)cbCurrentActivity.SelectedItem).Length - 1) + "*";
                                    }
                                    else if (!((string)cbCurrentActivity.SelectedItem).EndsWith("*"))
                                    {
                                        newText = (string)cbCurrentActivity.SelectedItem + "*";
                                    }
                                    // From here to the Text assignment, the picker is rebuilt the
                                    // same way as in cbCurrentLocation_SelectedIndexChanged.
                                    cbCurrentActivity.Items.Clear();
                                    cbCurrentActivity.Items.Add("Select activity...");
                                    cbCurrentActivity.SelectedIndex = 0;
                                    // Starts from the location's activities and appends every
                                    // other known activity not already listed. The loops below
                                    // then keep only those that exist for the location.
                                    ArrayList activities = xmlParser.XmlGetActivitiesForLocation((string)cbCurrentLocation.SelectedItem, false);
                                    // Master activities not assigned to this location become the
                                    // "+" entries of the "Not included" section.
                                    ArrayList activities2 = xmlParser.XmlGetMasterActivitiesNotForLocation((string)cbCurrentLocation.SelectedItem);
                                    foreach (string a in xmlParser.XmlGetAllActivities())
                                    {
                                        if (!activities.Contains(a))
                                        {
                                            activities.Add(a);
                                        }
                                    }
                                    // max counts the items in the list and max2 marks where the
                                    // "Not visible" header goes. Both start at 1 for the
                                    // placeholder row.
                                    int max = 1;
                                    int max2 = 1;
                                    // Active activities for this location come first.
                                    foreach (string loc in activities)
                                    {
                                        if (xmlParser.XmlActivityExistsForLocation(loc, (string)cbCurrentLocation.SelectedItem) && xmlParser.XmlIsActivityActive(loc, (string)cbCurrentLocation.SelectedItem))
                                        {
                                            cbCurrentActivity.Items.Add(loc + "*");
                                            max++;
                                            max2++;
                                        }
                                    }
                                    // Puts the "Visible" header just under the placeholder when
                                    // any active activity was added. For example, with A and B
                                    // active, the list is placeholder, header, A*, B* and both
                                    // counters reach 4.
                                    if (max > 1)
                                    {
                                        cbCurrentActivity.Items.Insert(1, "=====Visible====================");
                                        max++;
                                        max2++;
                                    }
                                    // Inactive activities for this location follow the active
                                    // ones.
                                    foreach (string loc in activities)
                                    {
                                        if (xmlParser.XmlActivityExistsForLocation(loc, (string)cbCurrentLocation.SelectedItem) && !xmlParser.XmlIsActivityActive(loc, (string)cbCurrentLocation.SelectedItem))
                                        {
                                            cbCurrentActivity.Items.Add(loc + "*");
                                            max++;
                                        }
                                    }
                                    // A "Not visible" header is inserted at max2 only if inactive
                                    // entries were added. Continuing the example with inactive C,
                                    // max is 5 and the header lands at index 4, just before C*.
                                    if (max > max2)
                                    {
                                        cbCurrentActivity.Items.Insert(max2, "=====Not visible=================");
                                    }
                                    // Appends the "Not included" header, followed by each master
                                    // activity that still does not exist for the location, marked
                                    // with "+".
                                    if (activities2.Count > 0)
                                    {
                                        if (cbCurrentActivity.Items.Count > 0)
                                        {
                                            cbCurrentActivity.Items.Add("=====Not included====================");
                                        }
                                        foreach (string act in activities2)
                                        {
                                            if (!xmlParser.XmlActivityExistsForLocation(act, (string)cbCurrentLocation.SelectedItem))
                                            {
                                                cbCurrentActivity.Items.Add(act + "+");
                                            }
                                        }
                                    }
                                    // Shows the "*"-marked name for the newly created activity,
                                    // then reveals the activity settings.
                                    cbCurrentActivity.Text = newText;
                                    showActivityConfig();
                                }
                            }
                            else if (res == DialogResult.No)
                            {
                                // Declining creation resets the picker and clears the activity
                                // context and lists, then leaves without loading anything.
                                cbCurrentActivity.SelectedIndex = 0;
                                xmlParser.ActivityName = "";
                                lstDevices.Items.Clear();
                                lstButtons.Items.Clear();
                                btnQuickEdit.Visible = false;
                                lstButtons.Columns[0].Width = lstButtons.Width - 128;
                                btnMoveDeviceFrom.Enabled = false;
                                btnMoveDeviceTo.Enabled = false;
                                loadDeviceList(lstAllDevices, xmlParser.XmlLoadAllDevices(true), null);
                                btnDesignLayout.Enabled = false;
                                return;
                            }
                        }
                        // The current activity name is set on xmlParser before the device reload
                        // and the argument-free activity queries that follow.
                        xmlParser.ActivityName = currentActivityText;
                        duplicateActivityToolStripMenuItem.Enabled = true;
                        removeConfigurationToolStripMenuItem.Enabled = true;
                        renameActivityToolStripMenuItem.Enabled = true;
                        migrateButtonsToolStripMenuItem.Enabled = true;
                        lstDevices.Enabled = true;
                        // Reuses the load-devices handler to rebuild both device lists for the
                        // chosen activity.
                        btnLoadDevices_Click(sender, e);
                        cbConfigActive.Enabled = true;
                        cbScaleiPad.Enabled = true;
                        cbZoomWidth.Enabled = true;
                        cbMouseKeyboardControl.Enabled = true;
                        // Mirrors the stored active and mouse/keyboard flags of the activity into
                        // their checkboxes.
                        if (xmlParser.XmlIsActivityActive())
                        {
                            cbConfigActive.Checked = true;
                        }
                        else
                        {
                            cbConfigActive.Checked = false;
                        }
                        if (xmlParser.XmlIsMouseKeyboardControl())
                        {
                            cbMouseKeyboardControl.Checked = true;
                        }
                        else
                        {
                            cbMouseKeyboardControl.Checked = false;
                        }
                        showActivityConfig();
                        btnDesignLayout.Enabled = true;
                        currentActivityToolStripMenuItem.Enabled = true;
                        // Selects the first device in the list, if there is one.
                        if (lstDevices.Items.Count > 0)
                        {
                            lstDevices.Select();
                            lstDevices.Focus();
                            lstDevices.FocusedItem = lstDevices.Items[0];
                            lstDevices.Items[0].Selected = true; // triggers load of buttons for device
                        }
                    }
                }

                // Also runs after a header row was turned back into the placeholder. It disables
                // activity menus, clears the device and button lists, and shows all devices as
                // available.
                if ((string)cbCurrentActivity.SelectedItem == "Select activity...")
                {
                    duplicateActivityToolStripMenuItem.Enabled = false;
                    removeConfigurationToolStripMenuItem.Enabled = false;
                    renameActivityToolStripMenuItem.Enabled = false;
                    migrateButtonsToolStripMenuItem.Enabled = false;
                    xmlParser.ActivityName = "";
                    lstDevices.Items.Clear();
                    lstButtons.Items.Clear();
                    btnQuickEdit.Visible = false;
                    lstButtons.Columns[0].Width = lstButtons.Width - 128;
                    btnMoveDeviceFrom.Enabled = false;
                    btnMoveDeviceTo.Enabled = false;
                    loadDeviceList(lstAllDevices, xmlParser.XmlLoadAllDevices(true), null);
                    btnDesignLayout.Enabled = false;
                    cbConfigActive.Checked = false;
                    cbMouseKeyboardControl.Enabled = false;
                    // The activity settings panel stays open when dontHideActivityConfig is set.
                    if (!dontHideActivityConfig) 
                        hideActivityConfig();
                    currentActivityToolStripMenuItem.Enabled = false;
                    btnAddButton.Enabled = false;
                    btnRemoveButton.Enabled = false;
                    btnDefineCommand.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the handler is reported in a message box rather than
                // propagated, and the last-selection fields below are still updated.
                MessageBox.Show(ex.Message, "TouchControl Server"); 
            }
            // Records the final selections, using an empty string when nothing is selected.
            lastActivity = (string)cbCurrentActivity.SelectedItem == null ? "" : (string)cbCurrentActivity.SelectedItem;
            lastLocation = (string)cbCurrentLocation.SelectedItem == null ? "" : (string)cbCurrentLocation.SelectedItem;
        }

        /// <summary>
        /// Opening either picker clears closeCancelled, so a selection made after the click is not
        /// swallowed by an earlier cancelled close.
        /// </summary>
        private void cbCurrentLocation_Click(object sender, EventArgs e)
        {
            closeCancelled = false;
        }

        private void cbCurrentActivity_Click(object sender, EventArgs e)
        {
            closeCancelled = false;
        }

        /// <summary>
        /// Runs when the location changes. It resets the activity picker, then either rebuilds it
        /// for the new location or clears all activity state when the placeholder or an empty entry
        /// is chosen.
        /// </summary>
        private void cbCurrentLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (shouldIgnoreSelection) return;
                lblDefaultDevice.Text = "";
                lblDefaultDevice2.Text = "";
                if (shouldIgnoreSelection) return;
                // Same designer handling as in the activity handler: shrink an undocked form, or
                // close a visible docked designer unless a close was cancelled.
                if (Settings.Default.UndockDesigner)
                {
                    if (Settings.Default.AnimateLayoutPanel)
                    {
                        while (this.Width > defaultWidth)
                        {
                            this.Width -= 10;
                        }
                        this.Width = defaultWidth;
                    }
                    else
                    {
                        this.Width = defaultWidth;
                    }
                }
                else
                {
                    if (!closeCancelled && designerVisible)
                    {
                        btnDesignLayout_Click(sender, e);
                    }
                }
                if (closeCancelled)
                {
                    closeCancelled = false;
                    return;
                }
                // Resets the activity to the placeholder before rebuilding. This can raise the
                // activity handler, which then runs its placeholder cleanup.
                cbCurrentActivity.SelectedItem = "Select activity...";
                btnAddButton.Enabled = false;
                btnRemoveButton.Enabled = false;
                btnDefineCommand.Enabled = false;
                
                // An empty string is treated like the placeholder and goes to the reset branch.
                if ((string)cbCurrentLocation.SelectedItem != "Select location..." && (string)cbCurrentLocation.SelectedItem != "")
                {
                    // Builds the grouped activity list with the same counters as the activity
                    // handler. For example, with one active A and one inactive B the result is
                    // placeholder, "Visible", A*, "Not visible", B*.
                    cbCurrentActivity.Items.Clear();
                    cbCurrentActivity.Items.Add("Select activity...");
                    cbCurrentActivity.SelectedIndex = 0;
                    ArrayList activities = xmlParser.XmlGetActivitiesForLocation((string)cbCurrentLocation.SelectedItem, false);
                    ArrayList activities2 = xmlParser.XmlGetMasterActivitiesNotForLocation((string)cbCurrentLocation.SelectedItem);
                    foreach (string a in xmlParser.XmlGetAllActivities())
                    {
                        if (!activities.Contains(a))
                        {
                            activities.Add(a);
                        }
                    }
                    int max = 1;
                    int max2 = 1;
                    foreach (string loc in activities)
                    {
                        if (xmlParser.XmlActivityExistsForLocation(loc, (string)cbCurrentLocation.SelectedItem) && xmlParser.XmlIsActivityActive(loc, (string)cbCurrentLocation.SelectedItem))
                        {
                            cbCurrentActivity.Items.Add(loc + "*");
                            max++;
                            max2++;
                        }
                    }
                    if (max > 1)
                    {
                        cbCurrentActivity.Items.Insert(1, "=====Visible====================");
                        max++;
                        max2++;
                    }
                    foreach (string loc in activities)
                    {
                        if (xmlParser.XmlActivityExistsForLocation(loc, (string)cbCurrentLocation.SelectedItem) && !xmlParser.XmlIsActivityActive(loc, (string)cbCurrentLocation.SelectedItem))
                        {
                            cbCurrentActivity.Items.Add(loc + "*");
                            max++;
                        }
                    }
                    if (max > max2)
                    {
                        cbCurrentActivity.Items.Insert(max2, "=====Not visible=================");
                    }
                    if (activities2.Count > 0)
                    {
                        if (cbCurrentActivity.Items.Count > 0)
                        {
                            cbCurrentActivity.Items.Add("=====Not included====================");
                        }
                        foreach (string act in activities2)
                        {
                            if (!xmlParser.XmlActivityExistsForLocation(act, (string)cbCurrentLocation.SelectedItem))
                            {
                                cbCurrentActivity.Items.Add(act + "+");
                            }
                        }
                    }
                    // Enables the activity picker and location menus only once a real location is
                    // selected. Setting xmlParser.LocationName here scopes later argument-free
                    // queries to it.
                    cbCurrentActivity.Enabled = true;
                    xmlParser.LocationName = (string)cbCurrentLocation.SelectedItem;
                    renameLocationToolStripMenuItem.Enabled = true;
                    removeLocationToolStripMenuItem.Enabled = true;
                    duplicateLocationToolStripMenuItem.Enabled = true;
                }
                else
                {
                    // Clears the location context and unchecks and disables every per-activity
                    // option, so nothing from the previous location stays editable.
                    xmlParser.LocationName = "";
                    cbCurrentActivity.SelectedIndex = 0;
                    cbCurrentActivity.Enabled = false;
                    lstDevices.Items.Clear();
                    lstButtons.Items.Clear();
                    btnQuickEdit.Visible = false;
                    lstButtons.Columns[0].Width = lstButtons.Width - 128;
                    loadDeviceList(lstAllDevices, xmlParser.XmlLoadAllDevices(true), null);
                    renameLocationToolStripMenuItem.Enabled = false;
                    removeLocationToolStripMenuItem.Enabled = false;
                    cbConfigActive.Checked = false;
                    cbConfigActive.Enabled = false;
                    cbScaleiPad.Checked = false;
                    cbScaleiPad.Enabled = false;
                    cbZoomWidth.Checked = false;
                    cbZoomWidth.Enabled = false;
                    cbConfigSafeArea.Checked = false;
                    cbConfigSafeArea.Enabled = false;
                    cbActivityShadows.Checked = false;
                    cbActivityShadows.Enabled = false;
                    cbActivityHaptics.Checked = false;
                    cbActivityHaptics.Enabled = false;
                    cbMouseKeyboardControl.Checked = false;
                    cbMouseKeyboardControl.Enabled = false;
                    // The settings panel is hidden unless dontHideActivityConfig asks for it to
                    // stay visible.
                    if (!dontHideActivityConfig) 
                        hideActivityConfig();
                    duplicateLocationToolStripMenuItem.Enabled = false;
                    btnAddButton.Enabled = false;
                    btnRemoveButton.Enabled = false;
                    btnDefineCommand.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server"); 
            }
            lastActivity = (string)cbCurrentActivity.SelectedItem == null ? "" : (string)cbCurrentActivity.SelectedItem;
            lastLocation = (string)cbCurrentLocation.SelectedItem == null ? "" : (string)cbCurrentLocation.SelectedItem;
            // The colour button appears only when location colours are enabled and a real location
            // is shown. This step is skipped when the handler returned early.
            if (Settings.Default.LocationColors && cbCurrentLocation.Text != "Select location...")
            {
                configureLocationColorMenu();
                string colorName = xmlParser.XmlGetLocationColor(cbCurrentLocation.Text);
                // Values starting with "#" are parsed as HTML colour codes, such as "#FF8000".
                // Other values are resolved by colorFromName.
                if (colorName.StartsWith("#"))
                {
                    btnLocationColor.BackColor = ColorTranslator.FromHtml(colorName);
                }
                else
                {
                    btnLocationColor.BackColor = colorFromName(colorName);
                }
                btnLocationColor.Visible = true;
            }
            else
            {
                btnLocationColor.Visible = false;
            }
        }
        #endregion
        #region supporting items
        /// <summary>
        /// Opens the template grid for a newly added activity. It builds the grid only if it is not
        /// already showing, opens the docked designer when needed, and swaps the button table for
        /// the template table.
        /// </summary>
        private void selectTemplateActivity()	  // choose template for selected activity
        {

            if (!showingTemplates)
            {
                showTemplates();
            }

            // Null sender and arguments are passed because the designer button handler is called
            // directly here, not from a click.
            if (!Settings.Default.UndockDesigner && !designerVisible)
            {
                btnDesignLayout_Click(null, null);
            }
            // Layout is suspended while several visibility changes are made, so the container is
            // laid out once.
            pnlButtonImageContainer.SuspendLayout();
            pnlButtonImageContainer.Visible = true;
            pnlButtonImageContainer.BringToFront();

            btnSaveLayout.Enabled = false;
            btnCancelLayoutButton.Visible = true;
            btnRefreshButtonImages.Visible = false;
            btnAddLayoutButton.Visible = false;
            // tableLayoutPanel2 holds the template thumbnails and replaces tableLayoutPanel1 while
            // templates are shown.
            tableLayoutPanel1.Visible = false;
            tableLayoutPanel2.Visible = true;
            pnlButtonImageContainer.ResumeLayout();
            tableLayoutPanel2.BringToFront();
            tableLayoutPanel2.Focus();
        }

        /// <summary>
        /// Fills tableLayoutPanel2 with a two-column grid. The first cell is a "[no template]"
        /// choice, followed by one thumbnail per activity and location pair that exists. Every
        /// clickable thumbnail and label goes to templateThumb_MouseClick.
        /// </summary>
        private void showTemplates()
        {
            // The main panel and menu are disabled until the template choice is finished or
            // cancelled.
            pnlMain.Enabled = false;
            menuStrip1.Enabled = false;

            if (Settings.Default.UndockDesigner)
            {
                // Undocked: the container sits right of pnlMain, under a nav bar of the same
                // width, and the form widens to show it.
                pnlButtonImageContainer.Left = pnlMain.Right;
                pnlNavBar.Left = pnlButtonImageContainer.Left;
                pnlNavBar.Visible = true;

                // Narrow containers are doubled: 300 becomes 600, while 450 is left as is.
                if (pnlButtonImageContainer.Width < 400)
                {
                    pnlButtonImageContainer.Width = pnlButtonImageContainer.Width * 2;
                }
                pnlNavBar.Width = pnlButtonImageContainer.Width;
                // Widens in steps of 5 for the animation, then snaps to the container's right edge
                // plus 18.
                if (Settings.Default.AnimateLayoutPanel)
                { 
                    while (this.Width < (pnlButtonImageContainer.Right + 18))
                    {
                        this.Width += 5;
                    }
                    this.Width = pnlButtonImageContainer.Right + 18;
                }
                else
                {
                    this.Width = pnlButtonImageContainer.Right + 18;
                }
            }
            else
            {
                // Docked: the width is first capped at 320 or the layout width minus 5. Because
                // both results are under 400, the doubling below always applies, so a 300-wide
                // layout gives 295 and then 590.
                if (deviceLayout.Width > 320)
                {
                    pnlButtonImageContainer.Width = 320;
                }
                else
                {
                    pnlButtonImageContainer.Width = deviceLayout.Width - 5;
                }
                if (pnlButtonImageContainer.Width < 400)
                {
                    pnlButtonImageContainer.Width = pnlButtonImageContainer.Width * 2;
                }
                pnlButtonImageContainer.Left = pnlMain.Right + 5;
                if (!Settings.Default.UndockDesigner)
                {
                    pnlButtonImageContainer.Height = this.Height - pnlNavBar.Height - 35;
                }
            }
            // The leading line break in the nav bar title is part of the displayed text.
            lblNavBar.Text = "\r\nSelect Template";
            pnlButtonImageContainer.Top = pnlNavBar.Bottom;
            pnlButtonImageContainer.Height = statusStrip1.Top - pnlNavBar.Bottom;
            pnlButtonImageContainer.BackColor = TouchControlLight;
            // Only the templates flag is set. The other picker modes are cleared so handlers that
            // check these flags see templates as the active content.
            showingTemplates = true;
            showingBackgrounds = false;
            showingButtons = false;
            showingIcons = false;
            btnSaveLayout.Enabled = false;
            tableLayoutPanel2.Width = pnlButtonImageContainer.Width - 15;
            tableLayoutPanel2.BackColor = TouchControlLight;
            // Clears the grid and starts from zero rows with two columns. The first RowCount
            // increment creates row 0 for the "[no template]" cell.
            tableLayoutPanel2.Controls.Clear();
            tableLayoutPanel2.RowCount = 0;
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.Height = 0;
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel2.RowCount++;
            // This directory value is not read anywhere below. Thumbnails come from the image
            // archives through deviceLayout.GetImageFromZip.
            DirectoryInfo dir = new DirectoryInfo(Settings.Default.ConfigDataPath + (Settings.Default.ConfigDataPath.EndsWith(@"\") ? "" : @"\") + "images\\touchcontrol_remote_layouts_iphone\\");
            // Each entry has the form "Location - Activity".
            ArrayList activities = xmlParser.XmlGetAllSortedActivitiesAndLocations(true, true);
            // Builds the "[no template]" cell: an empty bordered 160 by 220 box with a centred
            // label. Both have an empty Tag and the same click handler as real thumbnails.
            Panel newPanel = new Panel();
            newPanel.Size = new Size(tableLayoutPanel2.Width / 2, 240);
            Image addNewImage = null;
            PictureBox pbAddNew = new PictureBox();
            pbAddNew.Size = new Size(160, 220);
            pbAddNew.BorderStyle = BorderStyle.Fixed3D;
            pbAddNew.Image = addNewImage;
            pbAddNew.Anchor = AnchorStyles.Top;
            // The box and its label are both wired to the click handler, so clicking either one
            // selects the blank option.
            pbAddNew.MouseClick += new MouseEventHandler(templateThumb_MouseClick);
            pbAddNew.Tag = "";
            pbAddNew.Location = new Point(newPanel.Width / 2 - pbAddNew.Width / 2, 0);
            newPanel.Controls.Add(pbAddNew);
            Label lbl2 = new Label();
            lbl2.Height = 20;
            lbl2.Width = 160;
            lbl2.Text = "   "; // for padding around link text
            pbAddNew.Controls.Add(lbl2);
            Label lbl = new Label();
            lbl.Height = 20;
            lbl.Width = pbAddNew.Width - 6;
            lbl.BackColor = Color.Transparent;
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.AutoSize = false;
            lbl.Anchor = AnchorStyles.Left;
            Font f = new Font("Calibri", 11);
            lbl.Font = f;
            lbl.TextAlign = ContentAlignment.TopCenter;
            lbl.Text = "[no template]";
            lbl.Tag = "";
            lbl.MouseClick += new MouseEventHandler(templateThumb_MouseClick);
            lbl.Location = new Point(newPanel.Width / 2 - lbl.Width / 2, newPanel.Height / 2 - 10);
            newPanel.Controls.Add(lbl);
            lbl.BringToFront();
            newPanel.Location = new Point(0, 0);
            tableLayoutPanel2.Controls.Add(newPanel);
            tableLayoutPanel2.SetColumn(newPanel, 0);
            // The blank option fills row 0, column 0, so the first real template goes to row 0,
            // column 1.
            tableLayoutPanel2.SetRow(newPanel, tableLayoutPanel2.RowCount - 1);
            // Makes sure the missing-images warning is shown at most once per call.
            bool missingImage = false;
            // Secondary archive, searched only when a thumbnail is missing from the main layouts
            // archive.
            string zipFile = (Settings.Default.ConfigDataPath.EndsWith(@"\")? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + @"\") + @"images\touchcontrol_hidden_layouts.zip";
            int i = 0;
            // i counts only the templates that exist. Odd i goes to column 1 of the current row
            // and even i opens a new row in column 0. For example, i=1 goes to row 0 column 1, i=2
            // to row 1 column 0, and i=3 to row 1 column 1.
            foreach (object l in activities)
            {
                // "Living Room - Watch TV" becomes "Living Room^Watch TV". Element 0 is the
                // location and element 1 the activity, and they are passed to the existence check
                // in activity, location order.
                string actLoc = ((string)l).Replace(" - ", "^");
                if (xmlParser.XmlActivityExistsForLocation(actLoc.Split('^')[1], actLoc.Split('^')[0]))
                {
                    i++;
                    Panel newPanel2 = new Panel();
                    if (i % 2 == 0)
                    {
                        tableLayoutPanel2.RowCount++;
                    }
                    // Tries the @2x image, then the @3x image, then the plain .jpg name inside the
                    // main layouts archive.
                    Image img = deviceLayout.GetImageFromZip("touchcontrol_remote_layouts_iphone", "layouts/touchcontrol_remote_" + actLoc + "@2x.jpg");
                    if (img == null)
                    {
                        img = deviceLayout.GetImageFromZip("touchcontrol_remote_layouts_iphone", "layouts/touchcontrol_remote_" + actLoc + "@3x.jpg");
                    }
                    if (img == null)
                    {
                        img = deviceLayout.GetImageFromZip("touchcontrol_remote_layouts_iphone", "layouts/touchcontrol_remote_" + actLoc + ".jpg");
                    }
                    // If none is found and the hidden archive file exists, the same three names
                    // are tried there. Otherwise the one-time warning is shown.
                    if (img == null)
                    {
                        FileInfo backupZip = new FileInfo(zipFile);
                        if (!backupZip.Exists)
                        {
                            if (!missingImage)
                            {
                                missingImage = true;
                                MessageBox.Show("Some template images may be missing. Use \"Tools -> Generate Layout Images\" to ensure all template images are available.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            if (img == null)
                            {
                                img = deviceLayout.GetImageFromZip("touchcontrol_hidden_layouts", "layouts/touchcontrol_remote_" + actLoc + "@2x.jpg");
                            }
                            if (img == null)
                            {
                                img = deviceLayout.GetImageFromZip("touchcontrol_hidden_layouts", "layouts/touchcontrol_remote_" + actLoc + "@3x.jpg");
                            }
                            if (img == null)
                            {
                                img = deviceLayout.GetImageFromZip("touchcontrol_hidden_layouts", "layouts/touchcontrol_remote_" + actLoc + ".jpg");
                            }
                        }
                    }
                    // A thumbnail still missing after both archives shows the built-in no-layout
                    // image, after the warning if it has not yet appeared.
                    if (img == null)
                    {
                        if (!missingImage)
                        {
                            missingImage = true;
                            MessageBox.Show("Some template images may be missing. Use \"Tools -> Generate Layout Images\" to ensure all template images are available.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        img = touchcontrolresources.nolayoutimage;
                    }
                    PictureBox pb3 = new PictureBox();
                    pb3.Size = img.Size;
                    // Scales landscape images to 160 wide and portrait images to 240 high. For
                    // example, 750 by 1334 gives 240/1334, about 0.18, so roughly 135 by 240.
                    // Square images keep their size.
                    float dim;
                    if (img.Width > img.Height)
                    {
                        dim = 160F / img.Width;
                    }
                    else if (img.Height > img.Width)
                    {
                        dim = 240F / img.Height;
                    }
                    else
                    {
                        dim = 1F;
                    }
                    pb3.BorderStyle = BorderStyle.Fixed3D;
                    pb3.Image = img;
                    pb3.SizeMode = PictureBoxSizeMode.Zoom;
                    pb3.Anchor = AnchorStyles.Top;
                    pb3.MouseClick += new MouseEventHandler(templateThumb_MouseClick);
                    // The tag carries the "Location^Activity" key that the click handler receives.
                    // The caption label's tag is left empty.
                    pb3.Tag = actLoc;
                    // Control.Scale multiplies the box's size by dim, so the Zoom size mode then
                    // fits the whole image inside the smaller box.
                    pb3.Scale(new SizeF(dim, dim));
                    newPanel2.Controls.Add(pb3);
                    pb3.Location = new Point(newPanel2.Width / 2 - pb3.Width / 2, 0);
                    Label lblTemplate = new Label();
                    lblTemplate.Height = 20;
                    lblTemplate.Width = pnlButtonImageContainer.Width;
                    lblTemplate.BackColor = Color.Transparent;
                    lblTemplate.TextAlign = ContentAlignment.MiddleCenter;
                    lblTemplate.AutoSize = false;
                    lblTemplate.Anchor = AnchorStyles.Left;
                    Font f2 = new Font("Calibri", 11);
                    lblTemplate.Font = f2;
                    lblTemplate.TextAlign = ContentAlignment.TopCenter;
                    lblTemplate.Text = actLoc.Replace("^", "-");
                    lblTemplate.Tag = "";
                    lblTemplate.MouseClick += new MouseEventHandler(templateThumb_MouseClick);
                    // The cell height fits the scaled thumbnail, the 20-pixel caption and 10
                    // pixels of spacing. The caption sits 26 pixels above the cell's bottom.
                    newPanel2.Size = new Size(tableLayoutPanel2.Width / 2, pb3.Height + lblTemplate.Height + 10);
                    lblTemplate.Location = new Point(newPanel2.Width / 2 - lblTemplate.Width / 2, newPanel2.Height - 26);
                    newPanel2.Controls.Add(lblTemplate);
                    tableLayoutPanel2.Controls.Add(newPanel2);
                    newPanel2.Location = new Point(0, 0);
                    // Column and row follow the odd/even rule of i described above, with RowCount
                    // - 1 always being the newest row.
                    tableLayoutPanel2.SetColumn(newPanel2, i % 2 == 0 ? 0 : 1);
                    tableLayoutPanel2.SetRow(newPanel2, tableLayoutPanel2.RowCount - 1);
                }
            }
            // Right-aligns the grid inside the container, 5 pixels from its edge.
            tableLayoutPanel2.Left = pnlButtonImageContainer.Width - tableLayoutPanel2.Width - 5;
            tableLayoutPanel2.ResumeLayout();
            tableLayoutPanel2.Update();
            tableLayoutPanel2.Focus();
            // After layout resumes, the grid is focused and scrolled into view, and the cancel
            // button is enabled and brought forward so the choice can be abandoned.
            pnlButtonImageContainer.ScrollControlIntoView(tableLayoutPanel2);
            btnCancelLayoutButton.Enabled = true;
            btnCancelLayoutButton.BringToFront();
        }
		#endregion
    }
}
