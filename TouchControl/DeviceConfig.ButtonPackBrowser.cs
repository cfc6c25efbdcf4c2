/*
 * Drives the designer's side panel for choosing button images, icon images, backgrounds and
 * templates for a device layout. The entry points are the add button, refresh, a template
 * thumbnail click and chooseLayoutImage. They switch between tableLayoutPanel1 (image tiles) and
 * tableLayoutPanel2 (backgrounds) and disable the designer while a choice is pending.
 * btnCancelLayoutButton_Click gives control back to the designer. showButtonPack fills
 * tableLayoutPanel1 from a button pack or from one folder of the buttonicons archive, creating
 * pack combo boxes on first use whose change handlers call back into it. The fields
 * showingButtons, showingIcons, currentPack and lastPack record what is on show, so asking again
 * for the same pack only repositions the combo instead of rebuilding the tiles.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using System.Drawing.Printing;

namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
        /// <summary>
        /// Handles a click on a template thumbnail. It ends template choosing, re-enables the main
        /// panel and menu, and creates the activity for the current location, either from the
        /// chosen template or empty. It then rebuilds the activity combo so the new activity
        /// appears marked as existing. The sender's Tag selects the path; an empty Tag means no
        /// template.
        /// </summary>
        private void templateThumb_MouseClick(object sender, MouseEventArgs e)
        {
            if(deviceLayout.currentDeviceLayout!=null)
            {
                deviceLayout.currentDeviceLayout.Invalidate();
            }
            // Re-enables the controls that were locked while templates were shown, and hides the
            // image chooser with its cancel and refresh buttons since no image is being picked.
            btnCancelLayoutButton.Enabled = true;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;

            pnlButtonImageContainer.Visible = false;
            btnCancelLayoutButton.Visible = false;
            btnRefreshButtonImages.Visible = false;

            // Watch layouts never get the add-button control, here or in
            // btnCancelLayoutButton_Click.
            if (!xmlParser.XmlIsDeviceTypeWatch())
            {
                btnAddLayoutButton.Visible = true;
            }

            if((string)((Control)sender).Tag!="")
            {
                // A non-empty Tag holds two parts joined by '^'. They are passed to
                // XmlActivityFromTemplate in reverse order, second part first.
                string[] tags = ((string)((Control)sender).Tag).Split('^');
                xmlParser.XmlActivityFromTemplate(tags[1], tags[0]);
            }
            else
            {
                // Combo entries carry a "+" or "*" suffix (see the rebuild below), so both are
                // stripped to get the bare activity name before it is created.
                xmlParser.XmlNewActivityForLocation(((string)cbCurrentActivity.SelectedItem).Replace("+", "").Replace("*", ""), (string)cbCurrentLocation.SelectedItem);
            }

            tableLayoutPanel2.Hide();
            tableLayoutPanel1.Show();
            showingBackgrounds = false;
            showingTemplates = false;

            // With the undocked designer the layout is opened through its own button handler;
            // otherwise the docked layout is repainted in place.
            if (Properties.Settings.Default.UndockDesigner)
            {
                btnDesignLayout_Undocked_Click(null, null);
            }
            else
            {
                deviceLayout.currentDeviceLayout.Invalidate();
            }

            btnSaveLayout.Enabled = true;
            // Computes the combo text for after the rebuild, marking the activity with "*" since
            // it now exists for the location. For example "Movie+" becomes "Movie*" and "Movie"
            // becomes "Movie*"; an entry already ending in "*" leaves addStar empty.
            string addStar = "";
            if (((string)cbCurrentActivity.SelectedItem).EndsWith("+"))
            {
                addStar = ((string)cbCurrentActivity.SelectedItem).Substring(0, ((string)cbCurrentActivity.SelectedItem).Length - 1) + "*";
            }
            else if (!((string)cbCurrentActivity.SelectedItem).EndsWith("*"))
            {
                addStar = (string)cbCurrentActivity.SelectedItem + "*";
            }

            cbCurrentActivity.Items.Clear();
            cbCurrentActivity.Items.Add("Select activity...");
            cbCurrentActivity.SelectedIndex = 0;

            // Starts from the location's activities and appends every other known activity not yet
            // in the list, skipping duplicates. The loops below keep only those that actually
            // exist for the location.
            ArrayList activitiesForLocation = xmlParser.XmlGetActivitiesForLocation((string)cbCurrentLocation.SelectedItem, false);
            ArrayList activitesNotForLocation = xmlParser.XmlGetMasterActivitiesNotForLocation((string)cbCurrentLocation.SelectedItem);
            foreach(string activity in xmlParser.XmlGetAllActivities())
            {
                if(!activitiesForLocation.Contains(activity))
                {
                    activitiesForLocation.Add(activity);
                }
            }

            // Both counters start at 1 to count "Select activity..." at index 0. visibleCount
            // tracks the end of all listed entries and topVisibleCount the end of the visible
            // group, so headers can be inserted at the right index afterwards.
            int visibleCount = 1;
            int topVisibleCount = 1;
            foreach (string activity in activitiesForLocation)
            {
                if (xmlParser.XmlActivityExistsForLocation(activity, (string)cbCurrentLocation.SelectedItem))
                {
                    if (xmlParser.XmlIsActivityActive(activity, (string)cbCurrentLocation.SelectedItem))
                    {
                        cbCurrentActivity.Items.Add(activity + "*");
                        visibleCount++;
                        topVisibleCount++;
                    }
                }
            }

            // Example with active A and B and inactive C: after the first loop the items are
            // [Select, A*, B*] and both counts are 3. The header goes in at 1 and both counts
            // become 4. C* then raises visibleCount to 5, so "Not visible" is inserted at 4,
            // giving [Select, Visible, A*, B*, Not visible, C*].
            if (visibleCount > 1)
            {
                cbCurrentActivity.Items.Insert(1, "=====Visible====================");
                visibleCount++;
                topVisibleCount++;
            }

            foreach (string activity in activitiesForLocation)
            {
                if (xmlParser.XmlActivityExistsForLocation(activity, (string)cbCurrentLocation.SelectedItem))
                {
                    if (!xmlParser.XmlIsActivityActive(activity, (string)cbCurrentLocation.SelectedItem))
                    {
                        cbCurrentActivity.Items.Add(activity + "*");
                        visibleCount++;
                    }
                }
            }

            // The header is inserted only when at least one inactive activity was added, that is,
            // when visibleCount has moved past topVisibleCount.
            if (visibleCount > topVisibleCount)
            {
                cbCurrentActivity.Items.Insert(topVisibleCount, "=====Not visible=================");
            }

            if(activitesNotForLocation.Count>0)
            {
                if(cbCurrentActivity.Items.Count>0)
                {
                    cbCurrentActivity.Items.Add("=====Not included====================");
                }
                // Master activities not yet created for this location are listed with a "+"
                // suffix. This is the marker that the "+" handling above and the new-activity call
                // expect.
                foreach (string activity in activitesNotForLocation)
                {
                    if(!xmlParser.XmlActivityExistsForLocation(activity, (string)cbCurrentLocation.SelectedItem))
                    {
                        cbCurrentActivity.Items.Add(activity + "+");
                    }
                }
            }

            // Shows the new activity's name with its "*" marker as the combo text.
            cbCurrentActivity.Text = addStar;
        }

        /// <summary>
        /// Re-opens the current chooser with freshly loaded images. btnCancelLayoutButton_Click
        /// clears showingBackgrounds and deviceLayout.iconImage, so both are captured first and
        /// iconImage is restored afterwards, and the same kind of chooser is rebuilt.
        /// </summary>
        private void btnRefreshButtonImages_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            bool showingButtons = this.showingBackgrounds;
            bool iconImage = deviceLayout.iconImage;

            this.btnCancelLayoutButton_Click(null, null);
            deviceLayout.iconImage = iconImage;

            // Background mode repeats the steps of btnAddLayoutButton_Click: lock the designer,
            // refill the backgrounds, show tableLayoutPanel2 and swap the add button for cancel
            // and refresh.
            if(showingButtons)
            {
                deviceLayout.Visible = false;
                deviceLayout.Enabled = false;
                deviceLayout.Visible = true;
                this.showBackgrounds();
                this.pnlButtonImageContainer.Visible = true;
                pnlButtonImageContainer.BringToFront();
                btnSaveLayout.Enabled = false;
                btnCancelLayoutButton.Visible = true;
                btnRefreshButtonImages.Left = btnCancelLayoutButton.Right + 4;
                btnRefreshButtonImages.Visible = true;
                btnAddLayoutButton.Visible = false;
                tableLayoutPanel1.Visible = false;

                tableLayoutPanel2.Visible = true;
                tableLayoutPanel2.BringToFront();
                tableLayoutPanel2.Focus();
            }
            else
            {
                // Clearing currentPack makes the same-pack checks in chooseLayoutImage fail, so
                // the pack list is rebuilt rather than the shown tiles being kept. In icon mode,
                // dropping cbIconPacks makes showButtonPack create a new icon combo and refill its
                // folder list.
                currentPack = "";
                if(iconImage)
                {
                    cbIconPacks = null;
                }

                // The group flag comes from the first of currentButton, dragDropSender and
                // droppedItem that is set. For droppedItem the type is read from its second
                // column.
                bool isGroup = false;
                if(deviceLayout.currentButton!=null)
                {
                    if(deviceLayout.currentButton.buttonType.ToLower()=="group")
                    {
                        isGroup = true;
                    }
                }
                else if (deviceLayout.dragDropSender != null)
                {
                    if (deviceLayout.dragDropSender.buttonType.ToLower() == "group")
                    {
                        isGroup = true;
                    }
                }
                else if (deviceLayout.droppedItem != null)
                {
                    if (deviceLayout.droppedItem.SubItems[1].Text.ToLower() == "group")
                    {
                        isGroup = true;
                    }
                }

                chooseLayoutImage(false, false, isGroup);
            }

            btnDesignLayout.Enabled = false;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Closes whichever chooser is open and gives control back to the layout designer. It is
        /// also called from btnRefreshButtonImages_Click, and from showButtonPack when a pack fails
        /// to load.
        /// </summary>
        private void btnCancelLayoutButton_Click(object sender, EventArgs e)
        {
            btnRefreshButtonImages.Visible = false;
            // Lets the form process pending messages so the refresh button disappears on screen
            // before the longer work below.
            Application.DoEvents();

            deviceLayout.altImage = false;
            deviceLayout.iconImage = false;

            btnSaveLayout.Enabled = true;

            // The form was widened for the side panel in undocked or template mode. With animation
            // on it shrinks back in steps of 10, then is set exactly to defaultWidth because the
            // last step can undershoot: 1005 goes to 995 and is then set to 1000.
            if (Properties.Settings.Default.UndockDesigner || showingTemplates)
            {
                if (Properties.Settings.Default.AnimateLayoutPanel)
                {
                    while (Width > defaultWidth)
                    {
                        Width -= 10;
                    }

                    Width = defaultWidth;
                }
                else
                {
                    Width = defaultWidth;
                }
            }

            pnlButtonImageContainer.Visible = false;
            if (cbPacks != null)
            {
                cbPacks.Visible = false;
            }
            if (cbIconPacks != null)
            {
                cbIconPacks.Visible = false;
            }

            btnDesignLayout.Enabled = true;

            if (!xmlParser.XmlIsDeviceTypeWatch())
            {
                btnAddLayoutButton.Visible = true;
            }
            
            btnCancelLayoutButton.Visible = false;

            tableLayoutPanel2.Hide();
            tableLayoutPanel1.Show();
            tableLayoutPanel1.BringToFront();
            showingBackgrounds = false;

            // Matches the SuspendLayout calls made on the layout when the chooser was opened by
            // btnAddLayoutButton_Click or chooseLayoutImage.
            if (deviceLayout.currentDeviceLayout != null)
            {
                deviceLayout.currentDeviceLayout.Refresh();
                deviceLayout.currentDeviceLayout.ResumeLayout();
            }

            // Hiding, enabling and showing again re-enables the designer, reversing the
            // hide-disable-show pattern the choosers used to disable it.
            deviceLayout.Visible = false;
            deviceLayout.Enabled = true;
            deviceLayout.Visible = true;
            deviceLayout.refreshAllGroups();
            deviceLayout.findNewCurrentButton();

            // Template mode had locked the main panel and menu, so they are re-enabled and the
            // activity list is reloaded.
            if (showingTemplates)
            {
                pnlMain.Enabled = true;
                menuStrip1.Enabled = true;
                loadActivities("");

                showingTemplates = false;
            }
        }

        /// <summary>
        /// Saves the layout. Any open group edit is closed first by showing group buttons and
        /// refreshing groups, and multi-selection is cleared. SaveDeviceLayout then receives the
        /// ratio of original to scaled height (1920 over 960 gives 2) and currentScaleHeight. Any
        /// exception is reported in a message box and not rethrown.
        /// </summary>
        private void btnSaveLayout_Click(object sender, EventArgs e)
        {
            try
            {
                if (DeviceLayout.groupEdit)
                {
                    ImageButton.ShowGroupButtons();
                    deviceLayout.refreshAllGroups();
                }

                deviceLayout.clearMultiSelectButtons(null, null);
                deviceLayout.SaveDeviceLayout((float)(this.originalHeight / this.scaledHeight), currentScaleHeight);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens the background chooser for adding a button to the layout. Groups being edited are
        /// closed, the designer is disabled and backgrounds are loaded into tableLayoutPanel2. The
        /// save and add controls are swapped for cancel and refresh. The layout stays suspended
        /// until btnCancelLayoutButton_Click resumes it.
        /// </summary>
        internal void btnAddLayoutButton_Click(object sender, EventArgs e)
        {
            if (DeviceLayout.groupEdit)
            {
                ImageButton.ShowGroupButtons();
                deviceLayout.refreshAllGroups();
            }

            deviceLayout.currentDeviceLayout.SuspendLayout();
            this.pnlButtonImageContainer.SuspendLayout();

            Cursor.Current = Cursors.WaitCursor;
            deviceLayout.Visible = false;
            deviceLayout.Enabled = false;
            deviceLayout.Visible = true;

            // showBackgrounds runs only when the backgrounds are not already shown, so reopening
            // keeps the existing list.
            if (!showingBackgrounds)
            {
                showBackgrounds();
            }

            btnDesignLayout.Enabled = false;

            this.pnlButtonImageContainer.Visible = true;
            pnlButtonImageContainer.BringToFront();

            Cursor.Current = Cursors.Default;
            btnSaveLayout.Enabled = false;
            btnCancelLayoutButton.Visible = true;
            // The refresh button is placed 4 pixels right of the cancel button each time it is
            // shown, the same placement the other chooser paths use.
            btnRefreshButtonImages.Left = btnCancelLayoutButton.Right + 4;
            btnRefreshButtonImages.Visible = true;

            btnAddLayoutButton.Visible = false;
            tableLayoutPanel1.Visible = false;

            tableLayoutPanel2.Visible = true;

            this.pnlButtonImageContainer.ResumeLayout();

            tableLayoutPanel2.BringToFront();
            tableLayoutPanel2.Focus();
        }

        /// <summary>
        /// Starts choosing an image for a button. Sliders and spinners get a fixed built-in image
        /// applied at once, with no chooser. Every other button opens the side panel with either
        /// the icon folders or the button packs.
        /// </summary>
        internal void chooseLayoutImage(bool isSlider, bool isSpinner, bool isGroup)
        {
            deviceLayout.Visible = false;
            deviceLayout.Enabled = false;
            deviceLayout.Visible = true;
            deviceLayout.currentDeviceLayout.SuspendLayout();

            if (isSlider)
            {
                Image slider = touchcontrolresources.slider_design;
                // A PictureBox is built and passed through buttonImageThumb_MouseClick as if the slider tile had
                // been clicked, with null event args and an empty Tag like the hotspot tile.
                PictureBox pbSlider = new PictureBox();
                pbSlider.Image = slider;
                pbSlider.Tag = "";

                buttonImageThumb_MouseClick(pbSlider, null);
            }
            else if(isSpinner)
            {
                // The device comes from lstDevices if it has a selection, else from lstAllDevices,
                // else stays empty. The learned-code lookup then needs a selected item in
                // lstButtons; with none, indexing SelectedItems[0] throws.
                string device = "";
                if(lstDevices.SelectedItems.Count > 0)
                {
                    device = lstDevices.SelectedItems[0].Text;
                }
                else if(lstAllDevices.SelectedItems.Count>0)
                {
                    device = lstAllDevices.SelectedItems[0].Text;
                }

                string commandPath = xmlParser.XmlGetLearnedCode(device, lstButtons.SelectedItems[0].Text);

                Image spinner = null;
                // The ending of the learned code picks the image: "TABLE" gives the table image,
                // "GRID" the grid image, and anything else the spinner image.
                if(commandPath.EndsWith("TABLE"))
                {
                    spinner = touchcontrolresources.table_image;
                }
                else if(commandPath.EndsWith("GRID"))
                {
                    spinner = touchcontrolresources.grid_image;
                }
                else
                {
                    spinner = touchcontrolresources.spinner_image;
                }

                PictureBox pbSpinner = new PictureBox();
                pbSpinner.Image = spinner;
                pbSpinner.Tag = "";

                buttonImageThumb_MouseClick(pbSpinner, null);
            }
            else
            {
                // The chooser column sits 5 pixels right of pnlMain. In undocked mode the nav bar
                // is fixed at 320 wide and the image container fills the space from its bottom
                // down to pnlMain's bottom.
                pnlNavBar.Left = pnlMain.Right + 5;
                pnlButtonImageContainer.Left = pnlNavBar.Left;
                if (Properties.Settings.Default.UndockDesigner)
                {
                    pnlNavBar.Width = 320;
                    pnlButtonImageContainer.Top = pnlNavBar.Bottom;
                    pnlButtonImageContainer.Height = pnlMain.Bottom - pnlNavBar.Bottom;
                    pnlNavBar.Visible = true;

                    if (Properties.Settings.Default.AnimateLayoutPanel)
                    {
                        
                        // Grows the form 5 pixels at a time up to the target. The assignment below
                        // then sets the exact width in every mode, which also removes any
                        // overshoot.
                        while (Width < pnlNavBar.Right + (SystemInformation.FrameBorderSize.Width * 4))
                        {
                            Width += 5;
                        }
                    }
                }



                // The target width is the nav bar's right edge plus four frame border widths.
                Width = pnlNavBar.Right + (SystemInformation.FrameBorderSize.Width * 4);

                // Icon mode loads from the buttonicons archive with the default folder and hides
                // both combos; showButtonPack then shows the icon combo again.
                if (deviceLayout.iconImage)
                {
                    if (cbPacks != null)
                    {
                        cbPacks.Visible = false;
                    }
                    if (cbIconPacks != null)
                    {
                        cbIconPacks.Visible = false;
                    }
                    btnSaveLayout.Enabled = false;
                    showButtonPack("buttonicons", "", true);
                }
                else
                {
                    // A full load with a null pack runs when button tiles are not on show or the
                    // table is empty. showButtonPack then fills the pack list and selects the
                    // first configured pack.
                    if (!showingButtons || tableLayoutPanel1.Controls.Count==0)
                    {
                        if (cbIconPacks != null)
                        {
                            cbIconPacks.Visible = false;
                        }
                        if (cbPacks != null)
                        {
                            cbPacks.Visible = true;
                        }
                        showButtonPack(null, "", false);
                    }
                    else
                    {
                        if (cbPacks != null)
                        {
                            // && binds tighter than ||, so this is true in two cases. Either the
                            // dropped item is not a group and the icon folder shown last is still
                            // selected, or button tiles are shown and currentPack equals lastPack.
                            // In both cases showButtonPack takes its early return and only
                            // repositions the combo and adjusts its "Group Templates" entry.
                            if(((deviceLayout.droppedItem != null && deviceLayout.droppedItem.SubItems[1].Text.ToLower() != "group") && currentPack == "buttonicons" && showingIcons && cbIconPacks!=null && lastPack == cbIconPacks.Text) || currentPack != "buttonicons" && showingButtons && currentPack == lastPack)
                            {
                                showButtonPack(currentPack, "", false);
                            }
                            else if ((deviceLayout.menuButton != null && deviceLayout.menuButton.ButtonType.ToLower() != "group" && currentPack == "buttonicons" && showingIcons && cbIconPacks != null && lastPack == cbIconPacks.Text) || currentPack != "buttonicons" && showingButtons && currentPack == lastPack)
                            {
                                showButtonPack(currentPack, "", false);
                            }
                            else
                            {
                                // Otherwise the pack list is rebuilt with "Group Templates" first,
                                // only for a group item, followed by the configured packs. This
                                // branch does not call showButtonPack. The pack is loaded by
                                // cbPacks_SelectedValueChanged when picking an entry changes the
                                // selection while showingButtons is true.
                                cbPacks.Visible = true;
                                Properties.Settings.Default.Reload();
                                cbPacks.Items.Clear();

                                if (deviceLayout.droppedItem != null && deviceLayout.droppedItem.SubItems[1].Text.ToLower() == "group")
                                {
                                    cbPacks.Items.Add("Group Templates");
                                }
                                else if(deviceLayout.menuButton != null && deviceLayout.menuButton.ButtonType.ToLower() == "group")
                                {
                                    cbPacks.Items.Add("Group Templates");
                                }

                                foreach (string pack in Properties.Settings.Default.ButtonPacks)
                                {
                                    cbPacks.Items.Add(pack);
                                }

                                // Selects currentPack, or the first configured pack when
                                // currentPack is empty. Exceptions here are ignored, and an empty
                                // result falls back to the first configured pack.
                                try
                                {
                                    if (currentPack == null || currentPack=="")
                                    {
                                        cbPacks.Text = (string)Properties.Settings.Default.ButtonPacks[0];
                                    }
                                    else
                                    {
                                        cbPacks.Text = currentPack;
                                    }
                                }
                                catch
                                {
                                }

                                if (cbPacks.Text == "")
                                {
                                    cbPacks.Text = (string)Properties.Settings.Default.ButtonPacks[0];
                                }
                            }
                        }
                    }

                    btnSaveLayout.Enabled = false;
                }

                btnSaveLayout.Enabled = false;

                btnCancelLayoutButton.Visible = true;
                btnRefreshButtonImages.Left = btnCancelLayoutButton.Right + 4;
                btnRefreshButtonImages.Visible = true;
                btnAddLayoutButton.Visible = false;
                tableLayoutPanel2.Visible = false;

                tableLayoutPanel1.Visible = true;
                tableLayoutPanel1.BringToFront();
                pnlButtonImageContainer.Visible = true;
                pnlButtonImageContainer.BringToFront();
            }
        }

        /// <summary>
        /// Reloads the tiles for the newly selected pack, but only while button tiles are on show;
        /// selections made while icons are shown are ignored. The field currentPack is updated
        /// first, and that value is what showButtonPack receives.
        /// </summary>
        private void cbPacks_SelectedValueChanged(object sender, EventArgs e)
        {
            if(showingButtons)
            {
                this.currentPack = ((ComboBox)sender).Text;
                showButtonPack(currentPack, "", false);
            }
        }

        /// <summary>
        /// Icon counterpart of the handler above: the chosen folder name is stored in currentPack
        /// and passed as the folder, while the pack stays "buttonicons".
        /// </summary>
        private void cbIconPacks_SelectedValueChanged(object sender, EventArgs e)
        {
            if(showingIcons)
            {
                this.currentPack = ((ComboBox)sender).Text;
                showButtonPack("buttonicons", currentPack, false);
            }
        }

        /// <summary>
        /// Lists the distinct top-level folder names inside images\&lt;pack&gt;.zip under the
        /// configured data path, adding a trailing backslash to the path when it is missing.
        /// Directory entries have the pack name and slashes removed: "buttonicons/arrows/" gives
        /// "arrows", and "buttonicons/" gives an empty name that is skipped. File entries use the
        /// text before their first '/' or '\': "arrows/up.png" gives "arrows", and
        /// "buttonicons/arrows/up.png" gives "buttonicons". Root files are skipped. Any exception
        /// is swallowed and the folders found so far are returned, possibly none.
        /// </summary>
        internal ArrayList GetFoldersFromZip(string buttonPack)
        {
            ArrayList folders = new ArrayList();
            try
            {
                ZipFile zip = ZipFile.Read((Properties.Settings.Default.ConfigDataPath.EndsWith(@"\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + @"\") + @"images\" + buttonPack + ".zip");
                foreach (ZipEntry zipEntry in zip.Entries)
                {
                    string folder = "";
                    if (zipEntry.IsDirectory)
                    {
                        folder = zipEntry.FileName.Replace(buttonPack, "").Replace("/", "").Replace(@"\","");
                    }
                    else
                    {
                        if (zipEntry.FileName.Contains("/"))
                        {
                            folder = zipEntry.FileName.Substring(0, zipEntry.FileName.IndexOf('/'));
                        }
                        else if (zipEntry.FileName.Contains(@"\"))
                        {
                            folder = zipEntry.FileName.Substring(0, zipEntry.FileName.IndexOf('\\'));
                        }
                    }

                    if (folder != "")
                    {
                        if (!folders.Contains(folder))
                        {
                            folders.Add(folder);
                        }
                    }
                }

                zip.Dispose();
                zip = null;
            }
            catch
            {
            }

            return folders;
        }

        /// <summary>
        /// Fills tableLayoutPanel1 with clickable tiles, one per image in a pack or in one folder
        /// of the buttonicons archive, plus a leading no-image tile. The parameter currentPack
        /// hides the field of the same name, so inside this method currentPack always means the
        /// argument. When the requested pack or folder is the one shown last, the method only
        /// repositions the combo and returns without rebuilding tiles.
        /// </summary>
        void showButtonPack(string currentPack, string folder, bool enableSave)
        {
            // The chooser is at most 320 pixels wide, and 5 pixels narrower than the layout when
            // the layout is under 320.
            if (deviceLayout.Width >= 320)
            {
                this.pnlButtonImageContainer.Width = 320;
            }
            else
            {
                this.pnlButtonImageContainer.Width = deviceLayout.Width - 5;
            }

            this.pnlButtonImageContainer.Left = pnlNavBar.Left;
            if (!Properties.Settings.Default.UndockDesigner)
            {
                this.pnlButtonImageContainer.Height = deviceLayout.Height;
            }

            // Same cached-pack test as in chooseLayoutImage: icons with the last-shown folder
            // still selected, or button tiles with currentPack equal to lastPack.
            if ((currentPack == "buttonicons" && showingIcons && cbIconPacks != null && lastPack == cbIconPacks.Text) || currentPack != "buttonicons" && showingButtons && currentPack == lastPack)
            {
                if (showingButtons && cbPacks != null)
                {
                    cbPacks.Left = pnlButtonImageContainer.Left;
                    cbPacks.Visible = true;
                    cbPacks.BringToFront();
                    pnlButtonImageContainer.Height = statusStrip1.Top - cbPacks.Bottom;
                    this.pnlButtonImageContainer.Top = cbPacks.Bottom;
                }
                else if (showingIcons && cbIconPacks != null)
                {
                    cbIconPacks.Left = pnlButtonImageContainer.Left;
                    cbIconPacks.Visible = true;
                    cbIconPacks.BringToFront();
                    pnlButtonImageContainer.Height = statusStrip1.Top - cbIconPacks.Bottom;
                    this.pnlButtonImageContainer.Top = cbIconPacks.Bottom;
                }

                // Keeps "Group Templates" at index 0 only for a group dropped item: it is removed
                // for non-groups and inserted for groups. After a removal, index 0 is selected
                // again, which can raise cbPacks_SelectedValueChanged and reload the first pack.
                if (deviceLayout.droppedItem!=null)
                {
                    if(deviceLayout.droppedItem.SubItems[1].Text.ToLower()!="group")
                    {
                        if((string)cbPacks.Items[0]=="Group Templates")
                        {
                            cbPacks.Items.RemoveAt(0);
                            cbPacks.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        if((string)cbPacks.Items[0]!="Group Templates")
                        {
                            cbPacks.Items.Insert(0, "Group Templates");
                        }
                    }
                }
                else if (deviceLayout.menuButton != null)
                {
                    if (!showingIcons && showingButtons)
                    {
                        if ((string)cbPacks.Items[0] == "Group Templates")
                        {
                            cbPacks.Items.RemoveAt(0);
                            cbPacks.SelectedIndex = 0;
                        }
                    }
                }

                return;
            }

            // From here the tiles are rebuilt. The table is reset to a single column with no rows,
            // and its layout is suspended while tiles are added.
            this.showingBackgrounds = false;
            if (!enableSave)
            {
                btnSaveLayout.Enabled = false;
            }
            
            this.pnlButtonImageContainer.BackColor = TouchControlLight;
            this.tableLayoutPanel1.Width = pnlButtonImageContainer.Width - 15;
            this.tableLayoutPanel1.BackColor = TouchControlLight;
            this.tableLayoutPanel1.Controls.Clear();
            this.tableLayoutPanel1.RowCount = 0;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.Height = 0;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            this.tableLayoutPanel1.Update();
            this.tableLayoutPanel1.SuspendLayout();

            ArrayList buttonImages = null;

            if (currentPack != "buttonicons")
            {
                if (cbIconPacks != null)
                {
                    cbIconPacks.Visible = false;
                }

                // The combo is created only once and its handler is attached at creation, so
                // repeated calls never add a second handler.
                if (cbPacks == null)
                {
                    cbPacks = new ComboBox();
                    cbPacks.Size = new Size(pnlButtonImageContainer.Width - 25, 10);
                    cbPacks.Font = new Font("Calibri", 16, FontStyle.Bold);
                    cbPacks.DropDownStyle = ComboBoxStyle.DropDownList;
                    Controls.Add(cbPacks);
                    cbPacks.Top = pnlNavBar.Bottom;
                    cbPacks.Width = this.pnlButtonImageContainer.Width;

                    cbPacks.SelectedValueChanged += new EventHandler(cbPacks_SelectedValueChanged);
                }

                cbPacks.Left = pnlButtonImageContainer.Left;
                cbPacks.Visible = true;
                cbPacks.BringToFront();
                // The image container starts under the combo and stretches down to the status
                // strip.
                pnlButtonImageContainer.Height = statusStrip1.Top - cbPacks.Bottom;
                this.pnlButtonImageContainer.Top = cbPacks.Bottom;
                this.tableLayoutPanel1.Top = 0;

                // Reload re-reads the stored settings, so the pack list reflects packs saved since
                // the last read.
                Properties.Settings.Default.Reload();

                // The list is filled only when empty, so a list already built by chooseLayoutImage
                // keeps its entries and selection. A null pack with no packs configured shows a
                // message and stops.
                if (cbPacks.Items.Count == 0)
                {
                    if (deviceLayout.droppedItem != null)
                    {
                        if(deviceLayout.droppedItem.SubItems[1].Text.ToLower() == "group")
                        {
                            cbPacks.Items.Add("Group Templates");
                        }
                    }

                    foreach (string pack in Properties.Settings.Default.ButtonPacks)
                    {
                        cbPacks.Items.Add(pack);
                    }

                    if (currentPack == null)
                    {
                        if (Properties.Settings.Default.ButtonPacks.Count == 0)
                        {
                            MessageBox.Show("No button packs found. Open settings and add one or more button packs before adding buttons to this layout.", "TouchControl", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }

                        cbPacks.Text = (string)Properties.Settings.Default.ButtonPacks[0];
                    }
                    else
                    {
                        cbPacks.Text = currentPack;
                    }
                }

                // When the pack fails to load, the error is shown if it has text and the chooser
                // is closed. The list, showingButtons and lastPack are then reset so the next call
                // rebuilds from scratch.
                try
                {
                    buttonImages = xmlParser.LoadButtonImages(cbPacks.Text);
                }
                catch (Exception ex)
                {
                    if (ex.Message.Length > 0)
                    {
                        MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    this.btnCancelLayoutButton_Click(null, null);
                    cbPacks.Items.Clear();
                    showingButtons = false;
                    lastPack = "";
                    tableLayoutPanel1.ResumeLayout();
                    this.tableLayoutPanel1.Update();
                    return;
                }
            }
            else
            {
                if (cbPacks != null)
                {
                    cbPacks.Visible = false;
                }

                if (cbIconPacks == null)
                {
                    cbIconPacks = new ComboBox();
                    cbIconPacks.Size = new Size(pnlButtonImageContainer.Width - 25, 10);
                    cbIconPacks.Font = new Font("Calibri", 16, FontStyle.Bold);
                    cbIconPacks.DropDownStyle = ComboBoxStyle.DropDownList;
                    Controls.Add(cbIconPacks);
                    cbIconPacks.Top = pnlNavBar.Bottom;
                    cbIconPacks.Width = this.pnlButtonImageContainer.Width;

                    cbIconPacks.SelectedValueChanged += new EventHandler(cbIconPacks_SelectedValueChanged);
                }

                cbIconPacks.Left = pnlButtonImageContainer.Left;
                cbIconPacks.Visible = true;
                cbIconPacks.BringToFront();
                pnlButtonImageContainer.Height = statusStrip1.Top - cbIconPacks.Bottom;
                this.pnlButtonImageContainer.Top = cbIconPacks.Bottom;
                this.tableLayoutPanel1.Top = 0;

                // Folder names are sorted and, apart from "buttonicons" itself, fill the icon
                // combo while it is still empty. A non-empty folder argument picks the initial
                // selection.
                ArrayList folders = GetFoldersFromZip("buttonicons");
                folders.Sort();

                if (cbIconPacks.Items.Count == 0 && folders.Count>0)
                {
                    foreach (string folderName in folders)
                    {
                        if(folderName!="buttonicons")
                        {
                            cbIconPacks.Items.Add(folderName);
                        }
                    }

                    if (folder == "")
                    {
                        cbIconPacks.Text = (string)folders[0];
                    }
                    else
                    {
                        cbIconPacks.Text = folder;
                    }
                }

                buttonImages = xmlParser.LoadButtonImagesFromFolder("buttonicons", cbIconPacks.Text);
            }

            // Records which kind of tiles is on show and under which pack or folder name. The
            // early-return tests at the start compare against these values.
            if(currentPack=="buttonicons")
            {
                showingButtons = false;
                showingIcons = true;
                lastPack = cbIconPacks.Text;
            }
            else
            {
                showingButtons = true;
                showingIcons = false;
                lastPack = cbPacks.Text;
            }

            // Every list except group templates starts with a tile that has no image and an empty
            // Tag, labelled "No icon" for icons and "Hotspot" for button packs. Its panel is 40 +
            // 25 + 10 + 30 = 105 pixels high, with the picture 30 from the top and the label at
            // 105 - 30 = 75.
            if (currentPack != "Group Templates" && lastPack!=null && lastPack!= "Group Templates")
            {
                Image hSpotImage = null;
                this.tableLayoutPanel1.RowCount++;
                Panel noImgDiv = new Panel();
                PictureBox pbNoImg = new PictureBox();
                pbNoImg.Size = new Size(40, 40);
                pbNoImg.BorderStyle = BorderStyle.Fixed3D;
                pbNoImg.Image = hSpotImage;
                pbNoImg.Anchor = AnchorStyles.Top;

                if(currentPack=="buttonicons")
                {
                    pbNoImg.MouseClick += new MouseEventHandler(iconThumb_MouseClick);
                }
                else
                {
                    pbNoImg.MouseClick += new MouseEventHandler(buttonImageThumb_MouseClick);
                }
                pbNoImg.Tag = "";

                Label lblHotspot = new Label();
                lblHotspot.Height = 25;
                lblHotspot.AutoSize = false;
                lblHotspot.Anchor = AnchorStyles.Left;
                Font labelFont = new Font("Calibri", 10);
                lblHotspot.Font = labelFont;
                lblHotspot.TextAlign = ContentAlignment.TopCenter;
                if(currentPack=="buttonicons")
                {
                    lblHotspot.Text = "No icon";
                }
                else
                {
                    lblHotspot.Text = "Hotspot";
                }
                lblHotspot.Width = this.tableLayoutPanel1.Width;

                noImgDiv.Height = pbNoImg.Height + lblHotspot.Height + 10 + 30;
                noImgDiv.Width = tableLayoutPanel1.Width;
                noImgDiv.Controls.Add(pbNoImg);
                pbNoImg.Top = 30;
                // Centers the picture: in a 305-pixel-wide panel it is placed at 152 - 20 = 132.
                pbNoImg.Left = noImgDiv.Width / 2 - pbNoImg.Width / 2;
                noImgDiv.Controls.Add(lblHotspot);
                lblHotspot.Top = noImgDiv.Height - 30;
                lblHotspot.Left = 0;

                this.tableLayoutPanel1.Controls.Add(noImgDiv);
                this.tableLayoutPanel1.SetColumn(noImgDiv, 0);
                this.tableLayoutPanel1.SetRow(noImgDiv, this.tableLayoutPanel1.RowCount - 1);

            }

            // Each entry is an object array: index 0 is the file name, 1 the Image, and 2 and 3
            // are strings used to build the tile's Tag.
            foreach (Object[] buttonImage in buttonImages)
            {
                this.tableLayoutPanel1.RowCount++;
                Panel mainDiv = new Panel();
                Image b = (Image)buttonImage[1];

                PictureBox pb = new PictureBox();
                // File names containing "@2x" or "@3x" are drawn at a half or a third of their
                // pixel size, stretched as a background; a 200x100 "@2x" image gives a 105x55
                // tile. Other images keep their natural size plus 5 pixels.
                if (((string)buttonImage[0]).ToLower().Contains("@2x"))
                {
                    pb.Size = new Size(b.Size.Width / 2 + 5, b.Size.Height / 2 + 5);
                    pb.BackgroundImageLayout = ImageLayout.Stretch;
                    pb.BackgroundImage = b;
                }
                else if (((string)buttonImage[0]).ToLower().Contains("@3x"))
                {
                    pb.Size = new Size(b.Size.Width / 3 + 5, b.Size.Height / 3 + 5);
                    pb.BackgroundImageLayout = ImageLayout.Stretch;
                    pb.BackgroundImage = b;
                }
                else
                {
                    pb.Size = new Size(b.Size.Width + 5, b.Size.Height + 5);
                    pb.Image = b;
                }

                // Tiles wider than 240 pixels are converted once to a stretched background image,
                // then shrunk by 5% per pass. A 300-pixel-wide tile takes five passes to fall to
                // about 232.
                while (pb.Size.Width > 240)
                {
                    if (pb.Image != null && pb.BackgroundImage == null)
                    {
                        pb.BackgroundImage = pb.Image;
                        pb.Image = null;
                        pb.BackgroundImageLayout = ImageLayout.Stretch;
                    }
                    SizeF scale = new SizeF(0.95f, 0.95f);
                    pb.Scale(scale);
                }
                pb.BorderStyle = BorderStyle.Fixed3D;
                pb.Anchor = AnchorStyles.Top;
                // Icon tiles get element 3 as their Tag, and button tiles get elements 2 and 3
                // joined by "[^]". The matching click handler reads this Tag.
                if (currentPack == "buttonicons")
                {
                    pb.MouseClick += new MouseEventHandler(iconThumb_MouseClick);
                    pb.Tag = (string)buttonImage[3];
                }
                else
                {
                    pb.MouseClick += new MouseEventHandler(buttonImageThumb_MouseClick);
                    pb.Tag = (string)buttonImage[2] + "[^]" + (string)buttonImage[3];
                }

                Label lblImage = new Label();
                lblImage.Height = 25;
                lblImage.AutoSize = false;
                lblImage.Anchor = AnchorStyles.Left;
                Font labelFont = new Font("Calibri", 10);
                lblImage.Font = labelFont;
                lblImage.TextAlign = ContentAlignment.TopCenter;

                // Group template labels drop the extension and the "touchcontrol_button_" prefix,
                // so "touchcontrol_button_round.png" shows "round"; icon labels drop only the
                // extension. Both take the text before the first '.', so a file name without one
                // makes Substring throw.
                if (currentPack == "Group Templates")
                {
                    string templateName = ((string)buttonImage[0]).Substring(0, ((string)buttonImage[0]).IndexOf("."));
                    lblImage.Text = templateName.Replace("touchcontrol_button_","");
                }
                else if(currentPack=="buttonicons")
                {
                    lblImage.Text = ((string)buttonImage[0]).Substring(0, ((string)buttonImage[0]).IndexOf("."));
                }
                else
                {
                    lblImage.Text = (string)buttonImage[0];
                }

                lblImage.Width = this.tableLayoutPanel1.Width;

                // The panel leaves 35 pixels under the picture and places the label 30 above the
                // bottom, which puts it 5 pixels below the picture.
                mainDiv.Height = pb.Height + lblImage.Height + 10;
                mainDiv.Width = tableLayoutPanel1.Width;
                mainDiv.Controls.Add(pb);
                pb.Top = 0;
                pb.Left = mainDiv.Width / 2 - pb.Width / 2;
                mainDiv.Controls.Add(lblImage);
                lblImage.Top = mainDiv.Height - 30;
                lblImage.Left = 0;
                mainDiv.Location = new Point(tableLayoutPanel1.Width - mainDiv.Width, 0);

                this.tableLayoutPanel1.Controls.Add(mainDiv);
                this.tableLayoutPanel1.SetColumn(mainDiv, 0);
                this.tableLayoutPanel1.SetRow(mainDiv, this.tableLayoutPanel1.RowCount - 1);
            }

            this.tableLayoutPanel1.Left = 0;
            this.tableLayoutPanel1.Left = 0;
            // Ends the SuspendLayout started before the tiles were added, then scrolls the
            // container to show the table.
            this.tableLayoutPanel1.ResumeLayout();
            this.tableLayoutPanel1.Update();
            this.tableLayoutPanel1.Focus();
            this.pnlButtonImageContainer.ScrollControlIntoView(tableLayoutPanel1);
        }
    }
}
