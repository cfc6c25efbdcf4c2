/*
 * Handles the layout designer's button context-menu commands, loads the layout panel for the
 * current device type, reads button images and their sizes out of per-pack zip archives, and
 * accepts list view items dropped onto the layout. The methods share the current button, the
 * multi-selection list, the layout panel and the unsaved-changes state. Edits set shouldSaveLayout
 * and append a "*" to the config form's title and nav bar label, while LoadLayout strips the
 * marker and clears the flag. A drop records the dropped item, its name and its drop point, then
 * passes control to the config form's image chooser, the spinner ghost or clone-pick mode.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TouchControl
{
    public partial class DeviceLayout : Panel
    {
        /// <summary>
        /// Enters a pick mode with the current button recorded as the source. The main panel, menu
        /// and nav bar are disabled so that only the propagate panel stays usable. The
        /// choosingPropagatedButton flag and thePropagatedButton are left set for whatever handles
        /// the following pick; nothing here resets them.
        /// </summary>
        private void propagateMenuItem_Click(object sender, EventArgs e)
        {
            choosingPropagatedButton = true;
            thePropagatedButton = currentButton;
            Cursor.Current = System.Windows.Forms.Cursors.Hand;
            configForm.pnlMain.Enabled = false;
            configForm.menuStrip1.Enabled = false;
            configForm.pnlNavBar.Enabled = false;
            configForm.pnlPropagateButton.Visible = true;
            configForm.pnlPropagateButton.BringToFront();
        }


        /// <summary>
        /// Updates the touch move menu items.
        /// </summary>
        private void updateTouchMoveMenuItems()
        {
            // Every move item is first made visible and unchecked, and the three modifier items
            // are disabled. Only a recognised move keyword in LinkActivity re-enables the
            // modifiers, so stale checks from a previously selected button never carry over.
            touchMoveMenuItem.Visible = true;
            moveVerticalMenuItem.Visible = true;
            moveHorizontalMenuItem.Visible = true;
            moveAllMenuItem.Visible = true;
            constrainedMoveMenuItem.Visible = true;
            pinnedMoveMenuItem.Visible = true;

            touchMoveMenuItem.Checked = false;
            moveVerticalMenuItem.Checked = false;
            moveHorizontalMenuItem.Checked = false;
            moveAllMenuItem.Checked = false;
            constrainedMoveMenuItem.Checked = false;
            constrainedMoveMenuItem.Enabled = false;
            pinnedMoveMenuItem.Checked = false;
            pinnedMoveMenuItem.Enabled = false;
            disableFlicksMenuItem.Checked = false;
            disableFlicksMenuItem.Enabled = false;

            // The combined keyword must be tested first because "movehorzvert" also contains
            // "movehorz". Tested later, it would match the horizontal branch and leave vertical
            // unchecked. For example, "MoveHorzVert!" checks both directions and enables all three
            // modifiers.
            if (currentButton.LinkActivity.ToLower().Contains("movehorzvert"))
            {
                touchMoveMenuItem.Checked = true;
                moveVerticalMenuItem.Checked = true;
                moveHorizontalMenuItem.Checked = true;
                constrainedMoveMenuItem.Enabled = true;
                pinnedMoveMenuItem.Enabled = true;
                disableFlicksMenuItem.Enabled = true;
            }
            else if (currentButton.LinkActivity.ToLower().Contains("movevert"))
            {
                touchMoveMenuItem.Checked = true;
                moveVerticalMenuItem.Checked = true;
                constrainedMoveMenuItem.Enabled = true;
                pinnedMoveMenuItem.Enabled = true;
                disableFlicksMenuItem.Enabled = true;
            }
            else if (currentButton.LinkActivity.ToLower().Contains("movehorz"))
            {
                touchMoveMenuItem.Checked = true;
                moveHorizontalMenuItem.Checked = true;
                constrainedMoveMenuItem.Enabled = true;
                pinnedMoveMenuItem.Enabled = true;
                disableFlicksMenuItem.Enabled = true;
            }
            else if (currentButton.LinkActivity.ToLower().Contains("moveall"))
            {
                touchMoveMenuItem.Checked = true;
                moveAllMenuItem.Checked = true;
                constrainedMoveMenuItem.Enabled = true;
                pinnedMoveMenuItem.Enabled = false;
                disableFlicksMenuItem.Enabled = false;
            }

            // The modifier markers are searched in the raw string and each counts only if the
            // branch above enabled that item. If no move keyword matched, "!", "|" and "~" leave
            // everything unchecked.
            if (constrainedMoveMenuItem.Enabled && currentButton.LinkActivity.Contains("!"))
            {
                constrainedMoveMenuItem.Checked = true;
            }
            if (pinnedMoveMenuItem.Enabled && currentButton.LinkActivity.Contains("|"))
            {
                pinnedMoveMenuItem.Checked = true;
            }
            if (disableFlicksMenuItem.Enabled && currentButton.linkActivity.Contains("~"))
            {
                disableFlicksMenuItem.Checked = true;
            }
        }

        private void alignTopsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts only when a multi-selection exists and the current button belongs to it. Every
            // selected button, the current one included, takes the current button's top edge.
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                foreach (ImageButton ib in multiSelButtons)
                {
                    ib.Top = currentButton.Top;
                }
                markLayoutChanged();
            }
        }

        private void alignBottomsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                foreach (ImageButton ib in multiSelButtons)
                {
                    // Bottoms line up by placing each top at the current bottom minus the button's
                    // own height. For example, a current button with Top 100 and Height 50 gives a
                    // 30-high button Top 120, so both end at 150.
                    ib.Top = (currentButton.Top + currentButton.Height) - ib.Height;
                }
                markLayoutChanged();
            }
        }

        private void alignLeftsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                foreach (ImageButton ib in multiSelButtons)
                {
                    // Every selected button, the current one included, takes the current button's
                    // left edge.
                    ib.Left = currentButton.Left;
                }
                markLayoutChanged();
            }
        }

        private void alignRightsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                foreach (ImageButton ib in multiSelButtons)
                {
                    // Right edges match the same way. A current button with Left 10 and Width 80
                    // places a 40-wide button at Left 50, so both end at 90.
                    ib.Left = (currentButton.Left + currentButton.Width) - ib.Width;
                }
                markLayoutChanged();
            }
        }

        internal void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With a multi-selection that includes the current button, every selected button is
            // deleted. Otherwise only the current button is deleted.
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                foreach (ImageButton alb in multiSelButtons)
                {
                    currentDeviceLayout.Controls.Remove(alb);
                    // Each button is removed from the panel and excluded from the XML by device,
                    // name and index before it is disposed.
                    xmlParser.XmlExcludeButton(alb.DeviceName, alb.ButtonName, alb.Index);
                    alb.multiSelect = false;
                    alb.Dispose();
                }
                multiSelButtons.Clear();
				// The static DeviceLayout.multiSelect is cleared in addition to each button's own
				// flag and the emptied list.
				DeviceLayout.multiSelect = false;
            }
            else
            {
                // Clearing spinGhost lets the next spin drop create a new spinner ghost, since
                // layoutPanel_DragDrop only builds one while spinGhost is null.
                if (currentButton.ButtonType.ToLower() == "spin" && currentButton.linkActivity.ToLower() != "freetext")
                {
                    spinGhost = null;
                }
                // Single delete excludes the button from the XML while its properties are still
                // readable, before it is removed and disposed.
                xmlParser.XmlExcludeButton(currentButton.DeviceName, currentButton.ButtonName, currentButton.Index);
                currentDeviceLayout.Controls.Remove(currentButton);
                currentButton.Dispose();
            }
            // Marks the layout unsaved, adding the "*" to the title and nav bar only once.
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
            HideButtonInfo();
            // Focus goes to the first remaining control whose exact type is ImageButton. If there
            // is none, it goes to the save button. The return stops the search at the first match.
            foreach (Control c in currentDeviceLayout.Controls)
            {
                if (c.GetType() == typeof(ImageButton))
                {
                    c.Focus();
                    return;
                }
            }
            configForm.btnSaveLayout.Focus();
        }

        private void autoExecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Auto-exec is exclusive across the layout: it is cleared on every ImageButton before
            // the current one is set. Because of that clearing, the new value comes from the menu
            // item's check, not from the button's own previous value.
            foreach (Control c in currentDeviceLayout.Controls)
            {
                if (c.GetType() == typeof(ImageButton))
                {
                    ((ImageButton)c).AutoExec = false;
                }
            }
            // The menu item's Checked still shows the state from when the menu opened, so negating
            // it toggles the setting. For example, an unchecked item turns auto-exec on for this
            // button alone.
            currentButton.AutoExec = !autoExecToolStripMenuItem.Checked;
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
            // The parent item is checked while any of the four auto flags is set on the current
            // button. The context menu is reopened at its old location so the user can keep
            // toggling.
            autoExecExitToolStripMenuItem1.Checked = currentButton.AutoExec || currentButton.AutoAppear || currentButton.AutoExit || currentButton.AutoResume;
            autoExecToolStripMenuItem.Checked = currentButton.autoExec;
            buttonContextMenu.Show(buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        private void autoAppearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same exclusive toggle as auto-exec, applied to AutoAppear: every ImageButton is
            // cleared and then the current button takes the negated menu check.
            foreach (Control c in currentDeviceLayout.Controls)
            {
                if (c.GetType() == typeof(ImageButton))
                {
                    ((ImageButton)c).AutoAppear = false;
                }
            }
            currentButton.AutoAppear = !autoAppearToolStripMenuItem.Checked;
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
            autoExecExitToolStripMenuItem1.Checked = currentButton.AutoExec || currentButton.AutoAppear || currentButton.AutoExit || currentButton.AutoResume;
            autoAppearToolStripMenuItem.Checked = currentButton.autoAppear;
            buttonContextMenu.Show(buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        private void autoExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same exclusive toggle, applied to AutoExit.
            foreach (Control c in currentDeviceLayout.Controls)
            {
                if (c.GetType() == typeof(ImageButton))
                {
                    ((ImageButton)c).AutoExit = false;
                }
            }
            currentButton.AutoExit = !autoExitToolStripMenuItem.Checked;
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
            autoExecExitToolStripMenuItem1.Checked = currentButton.AutoExec || currentButton.AutoAppear || currentButton.AutoExit || currentButton.AutoResume;
            autoExitToolStripMenuItem.Checked = currentButton.AutoExit;
            buttonContextMenu.Show(buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        private void autoResumeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same exclusive toggle, applied to AutoResume.
            foreach (Control c in currentDeviceLayout.Controls)
            {
                if (c.GetType() == typeof(ImageButton))
                {
                    ((ImageButton)c).AutoResume = false;
                }
            }
            currentButton.AutoResume = !autoResumeToolStripMenuItem.Checked;
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
            autoExecExitToolStripMenuItem1.Checked = currentButton.AutoExec || currentButton.AutoAppear || currentButton.AutoExit || currentButton.AutoResume;
            autoResumeToolStripMenuItem.Checked = currentButton.AutoResume;
            buttonContextMenu.Show(buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        internal void LoadLayout(object sender, bool ctrlKey)
        {
            try
            {
                // Because && binds tighter than ||, the panel is rebuilt when a non-null sender is
                // anything other than a ListView, or when no panel exists yet. A null sender with
                // an existing panel skips the rebuild and only resets the unsaved state and the
                // group box.
                if (sender != null && sender.GetType() != typeof (ListView) || currentDeviceLayout == null)
                {
                    if (currentDeviceLayout == null)
                    {
                        // A new panel is named from the location and activity joined by "_" and
                        // added to this control.
                        currentDeviceLayout = new DeviceLayoutPanel(locationName + "_" + activityName);
                        Controls.Add(currentDeviceLayout);
                    }
                    // The panel stays hidden while it is rebuilt. DoEvents processes pending
                    // window messages before the load starts.
                    currentDeviceLayout.Visible = false;
                    Application.DoEvents();
                    if (!configForm.showingTemplates)
                    {
                        configForm.lblNavBar.Text = locationName + "\r\n" + activityName;
                    }
                    // The size depends on the device type. iPad is 1024x704 in landscape or
                    // 768x960 in portrait, and the switch button offers the other orientation.
                    // iPhone is 375x667 and watch is 320x320. Any other type keeps the panel's
                    // previous size.
                    if (xmlParser.XmlIsDeviceTypeiPad())
                    {
                        if (configForm.isLandscapeIPadLayout)
                        {
                            currentDeviceLayout.Size = new Size(1024, 704);
                            configForm.btnSwitchLayoutToPortrait.Visible = true;
                            configForm.btnSwitchLayoutToLandscape.Visible = false;
                        }
                        else
                        {
                            currentDeviceLayout.Size = new Size(768, 960);
                            configForm.btnSwitchLayoutToPortrait.Visible = false;
                            configForm.btnSwitchLayoutToLandscape.Visible = true;
                        }
                    }
                    else if (xmlParser.XmlIsDeviceTypeiPhone())
                    {
                        currentDeviceLayout.Size = new Size(375, 667);
                    }
                    else if (xmlParser.XmlIsDeviceTypeWatch())
                    {
                        currentDeviceLayout.Size = new Size(320, 320);
                    }
                    currentDeviceLayout.Location = new Point(0, 0);
                    currentDeviceLayout.AllowDrop = true;
                    currentDeviceLayout.DragOver += layoutPanel_DragOver;
                    currentDeviceLayout.DragDrop += layoutPanel_DragDrop;
                    currentDeviceLayout.DragLeave += layoutPanel_DragLeave;
                    currentDeviceLayout.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    currentDeviceLayout.BringToFront();
                    currentDeviceLayout.AutoSize = false;
                    // The grid size is read from settings before LoadDeviceLayout runs.
                    snapGridSize = Properties.Settings.Default.DeisgnerGridSize;

                    LoadDeviceLayout(false, false, false, false, ctrlKey);

                    // After the load, the panel is scaled down for 2x or 3x. For example, 750x1334
                    // becomes 375x667 at 2x. The two checks are independent, so with both flags
                    // set the size is divided by 2 and then by 3.
                    if (is2x)
                    {
                        currentDeviceLayout.Size = new Size(currentDeviceLayout.Size.Width/2, currentDeviceLayout.Size.Height/2);
                    }
                    if (is3x)
                    {
                        currentDeviceLayout.Size = new Size(currentDeviceLayout.Size.Width / 3, currentDeviceLayout.Size.Height / 3);
                    }
                    
                }
                // The add-button control is shown for every device type except watch.
                if (!xmlParser.XmlIsDeviceTypeWatch())
                {
                    configForm.btnAddLayoutButton.Visible = true;    
                }
                currentDeviceLayout.Invalidate();
                // A freshly loaded layout counts as saved. Everything from the first "*" onward is
                // cut from the title and nav bar, and shouldSaveLayout is cleared.
                if (configForm.Text.EndsWith("*"))
                {
                    configForm.Text = configForm.Text.Substring(0, configForm.Text.IndexOf("*"));
                }
                if (configForm.lblNavBar.Text.EndsWith("*"))
                {
                    configForm.lblNavBar.Text = configForm.lblNavBar.Text.Substring(0, configForm.lblNavBar.Text.IndexOf("*"));
                }
                shouldSaveLayout = false;
                groupBox1.ForeColor = Color.Magenta;
                groupBox1.Location = new Point(-2, 413); //initialize
                groupBox1.Height = 66; //initialize
                label51.Top = 7;
                pictureBox1.Top = 8;
                // label52 and pictureBox2 sit 2 pixels above the group box's bottom edge. For
                // example, a 20-high label in the 66-high box gets Top 44.
                label52.Top = groupBox1.Height - label52.Height - 2;
                pictureBox2.Top = groupBox1.Height - pictureBox2.Height - 2;
                // A panel 320 wide or less is treated as a watch layout. It gets a fixed 323-wide
                // group box, with pictureBox3 right-aligned at its natural image width and label53
                // placed directly to its left.
                if (currentDeviceLayout.Width <= 320)
                {
                    //watch device
                    groupBox1.Width = 323;
                    pictureBox3.Width = pictureBox3.Image.Width;
                    pictureBox3.Left = groupBox1.Width - pictureBox3.Width;
                    label53.Left = pictureBox3.Left - label53.Width;
                    label53.Top = 30;
                    pictureBox3.Top = 30;
                }
                else
                {
                    //everyone else
                    groupBox1.Width = currentDeviceLayout.Width + 10;
                }
            }
            catch (Exception e)
            {
                // Any failure during loading is reported in a message box and not rethrown.
                MessageBox.Show(e.Message, "TouchControl Server");
            }
        }

        internal string GetImageSizeFromZip(string buttonPack, string imageFileName)
        {
            try
            {
                // A bare file name is placed in the pack's folder. For example, "play.png" in pack
                // "icons" becomes "icons/play.png".
                if (imageFileName.IndexOf("/") < 0)
                {
                    imageFileName = buttonPack + "/" + imageFileName;
                }
                // The archive is read from ConfigDataPath\images\<pack>.zip, and a trailing
                // backslash is added only when the setting lacks one.
                string zp = (Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\");
                Ionic.Zip.ZipFile aZip = Ionic.Zip.ZipFile.Read(zp + "images\\" + buttonPack + ".zip");
                if (aZip.ContainsEntry(imageFileName))
                {
                    var aStream = new MemoryStream();
                    aZip[imageFileName].Extract(aStream);
                    aStream.Position = 0;
                    Image aImage = Image.FromStream(aStream);
                    string theSize = (imageFileName.ToLower().Contains("@2x") ? (aImage.Size.Width / 2).ToString() : aImage.Size.Width.ToString()) + ":" + (imageFileName.ToLower().Contains("@2x") ? (aImage.Size.Height / 2).ToString() : aImage.Size.Height.ToString());
                    aImage.Dispose();
                    aZip.Dispose();
                    aZip = null;
                    return theSize;
                }
                else if (imageFileName.StartsWith("buttonicons/") && aZip.ContainsEntry(imageFileName.Substring(imageFileName.IndexOf("buttonicons/") + 12)))
                {
                    var aStream = new MemoryStream();
                    aZip[imageFileName.Substring(imageFileName.IndexOf("buttonicons/") + 12)].Extract(aStream);
                    aStream.Position = 0;
                    Image aImage = Image.FromStream(aStream);
                    string theSize = (imageFileName.ToLower().Contains("@2x") ? (aImage.Size.Width / 2).ToString() : aImage.Size.Width.ToString()) + ":" + (imageFileName.ToLower().Contains("@2x") ? (aImage.Size.Height / 2).ToString() : aImage.Size.Height.ToString());
                    aImage.Dispose();
                    aZip.Dispose();
                    aZip = null;
                    return theSize;
                }
                else if (imageFileName.StartsWith("buttonicons/buttonicons/") && aZip.ContainsEntry(imageFileName.Substring(imageFileName.IndexOf("buttonicons/buttonicons/") + 24)))
                {
                    var aStream = new MemoryStream();
                    aZip[imageFileName.Substring(imageFileName.IndexOf("buttonicons/buttonicons/") + 24)].Extract(aStream);
                    aStream.Position = 0;
                    Image aImage = Image.FromStream(aStream);
                    string theSize = (imageFileName.ToLower().Contains("@2x") ? (aImage.Size.Width / 2).ToString() : aImage.Size.Width.ToString()) + ":" + (imageFileName.ToLower().Contains("@2x") ? (aImage.Size.Height / 2).ToString() : aImage.Size.Height.ToString());
                    aImage.Dispose();
                    aZip.Dispose();
                    aZip = null;
                    return theSize;
                }
                aZip.Dispose();
                aZip = null;
                return "";
            }
            catch (Exception e)
            {
                // Failures such as a missing archive or undecodable image data reach the caller.
                throw e;
            }
        }

        /// <summary>
        /// Uses the same three-step entry lookup as GetImageSizeFromZip, but returns the decoded
        /// image, or null when no entry matches.
        /// </summary>
        internal Image GetImageFromZip(string buttonPack, string imageFileName)
        {
            try
            {
                if (imageFileName.IndexOf("/") < 0)
                {
                    imageFileName = buttonPack + "/" + imageFileName;
                }
                string zp = (Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\");
                Ionic.Zip.ZipFile aZip = Ionic.Zip.ZipFile.Read(zp + "images\\" + buttonPack + ".zip");
                if (aZip.ContainsEntry(imageFileName))
                {
                    var aStream = new MemoryStream();
                    aZip[imageFileName].Extract(aStream);
                    aStream.Position = 0;
                    Image aImage = Image.FromStream(aStream);
                    // A new Bitmap copy is returned because an image from Image.FromStream depends
                    // on its source stream. The copy stays usable after the decoded image is
                    // disposed.
                    Image bImage = new Bitmap(aImage);
                    aImage.Dispose();
                    aZip.Dispose();
                    aZip = null;
                    return bImage;
                }
                else if (imageFileName.StartsWith("buttonicons/") && aZip.ContainsEntry(imageFileName.Substring(imageFileName.IndexOf("buttonicons/") + 12)))
                {
                    var aStream = new MemoryStream();
                    aZip[imageFileName.Substring(imageFileName.IndexOf("buttonicons/") + 12)].Extract(aStream);
                    aStream.Position = 0;
                    Image aImage = Image.FromStream(aStream);
                    Image bImage = new Bitmap(aImage);
                    aImage.Dispose();
                    aZip.Dispose();
                    aZip = null;
                    return bImage;
                }
                else if (imageFileName.StartsWith("buttonicons/buttonicons/") && aZip.ContainsEntry(imageFileName.Substring(imageFileName.IndexOf("buttonicons/buttonicons/") + 24)))
                {
                    var aStream = new MemoryStream();
                    aZip[imageFileName.Substring(imageFileName.IndexOf("buttonicons/buttonicons/") + 24)].Extract(aStream);
                    aStream.Position = 0;
                    Image aImage = Image.FromStream(aStream);
                    Image bImage = new Bitmap(aImage);
                    aImage.Dispose();
                    aZip.Dispose();
                    aZip = null;
                    return bImage;
                }
                aZip.Dispose();
                aZip = null;
                return null;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void layoutPanel_DragOver(object sender, DragEventArgs e)
        {
            // Sub-item 0 of the dragged list view item is the button name and sub-item 1 is its
            // type.
            var anLVItem = ((ListViewItem)e.Data.GetData(typeof(ListViewItem)));
            // Watch layouts refuse spin, slide, gp, client, listen, group and text items. Every
            // other item, and every item on other device types, is accepted.
            if (xmlParser.XmlIsDeviceTypeWatch() && (anLVItem.SubItems[1].Text.ToLower() == "spin" || anLVItem.SubItems[1].Text.ToLower() == "slide" || anLVItem.SubItems[1].Text.ToLower() == "gp" || anLVItem.SubItems[1].Text.ToLower() == "client" || anLVItem.SubItems[1].Text.ToLower() == "listen" || anLVItem.SubItems[1].Text.ToLower() == "group" || anLVItem.SubItems[1].Text.ToLower() == "text"))
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.All;
            }
        }

        private void layoutPanel_DragLeave(object sender, EventArgs e)
        {
        }

        void layoutPanel_DragDrop(object sender, DragEventArgs e)
        {
            // Any multi-selection is cleared before a drop is handled.
            clearMultiSelectButtons(null, null);
            // A drop onto a group button makes that group the drop target. Its IsDragging flag is
            // cleared and it is repainted.
            if (sender.GetType() == typeof(ImageButton) && ((ImageButton)sender).ButtonType.ToLower() == "group")
            {
                dragDropSender = ((ImageButton)sender);
                dragDropSender.IsDragging = false;
                dragDropSender.Invalidate();
            }
            // Drops carrying anything other than a ListViewItem are ignored.
            if (!e.Data.GetDataPresent(typeof(ListViewItem)))
                return;
            // currentButton is cleared so the new button's configuration does not act on the
            // previously selected one.
            currentButton = null;

            droppedItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));

            // A group cannot be dropped into a group. Both drop fields are reset before returning.
            if (droppedItem.SubItems[1].Text.ToLower() == "group" && dragDropSender != null && dragDropSender.buttonType.ToLower() == "group")
            {
                MessageBox.Show("You may not add a group to another group.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                dragDropSender = null;
                droppedItem = null;
                return;
            }

            if (droppedItem.SubItems[1].Text.ToLower() == "group")
            {
                foreach (Control c in currentDeviceLayout.Controls)
                {
                    // A group from the selected device may appear only once per layout; the name
                    // and device must both match to reject the drop.
                    if (c.GetType() == typeof(ImageButton) && ((ImageButton)c).ButtonType.ToLower() == "group" && ((ImageButton)c).ButtonName == droppedItem.SubItems[0].Text && ((ImageButton)c).DeviceName == configForm.lstDevices.SelectedItems[0].Text)
                    {
                        MessageBox.Show("Unable to add group \"" + droppedItem.SubItems[0].Text + "\" from device \"" + configForm.lstDevices.SelectedItems[0].Text + ".\"\nOnly one instance of a group may exist on an activity layout.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            // The name and drop point are stored for the image-chooser flow that follows.
            configButtonName = droppedItem.SubItems[0].Text;
            if (dragDropSender != null && dragDropSender.buttonType.ToLower() == "group")
            {
                // A point inside a group stays in the group's unscaled client coordinates.
                this.configButtonPoint = dragDropSender.PointToClient(Control.MousePosition);
            }
            else
            {
                this.configButtonPoint = this.currentDeviceLayout.PointToClient(Control.MousePosition);
                // A point on the panel is divided by currentScaleHeight on both axes. For example,
                // at scale 0.5 a client point of (100,200) becomes (200,400).
                this.configButtonPoint = new Point((int)(this.configButtonPoint.X / configForm.currentScaleHeight), (int)(this.configButtonPoint.Y / configForm.currentScaleHeight));
            }
            if (!xmlParser.XmlIsDeviceTypeWatch() && droppedItem.SubItems[1].Text.ToLower() == "spin")
            {
                var hasSpinBG = false;
                // For spin items on non-watch layouts, the learned code decides the path. A code
                // ending in BOTH, DOCK or YES means a spinner background, which uses the ghost.
                // Any other ending opens the image chooser with its second flag set.
                string lc = xmlParser.XmlGetLearnedCode(configForm.lstDevices.SelectedItems[0].Text, droppedItem.SubItems[0].Text);
                if (lc.ToUpper().EndsWith("BOTH") || lc.ToUpper().EndsWith("DOCK") || lc.ToUpper().EndsWith("YES"))
                {
                    hasSpinBG = true;
                }
                if (!hasSpinBG)
                {
                    this.iconImage = false;
                    configForm.chooseLayoutImage(false, true, false);
                }
                else
                {
					// Only one spinner ghost is created while spinGhost is non-null. Deleting a
					// single spin button resets it.
					if (spinGhost == null)
					{
						spinGhost = new ImageButton();
						spinGhost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
						spinGhost.Image = touchcontrolresources.spinner_image;
						// The ghost is a 216-high band anchored to the panel's bottom; a 704-high
						// panel gives Top 488.
						spinGhost.Top = currentDeviceLayout.Height - 216;
						spinGhost.Left = 0;
						spinGhost.Height = 216;
						// On iPad the width follows orientation: 1024 when the panel is wider than
						// tall, otherwise 768. Other devices use the panel's own width.
						if (xmlParser.XmlIsDeviceTypeiPad())
						{
							if (currentDeviceLayout.Width > currentDeviceLayout.Height)
							{
								spinGhost.Width = 1024;
							}
							else
							{
								spinGhost.Width = 768;
							}
						}
						else
						{
							spinGhost.Width = currentDeviceLayout.Width;
						}
						// ButtonWidth and ButtonHeight mirror the control's size, and the ghost is
						// then passed to configForm.addSpinner.
						spinGhost.ButtonWidth = spinGhost.Width;
						spinGhost.ButtonHeight = spinGhost.Height;
						currentDeviceLayout.Controls.Add(spinGhost);
						currentDeviceLayout.Invalidate();
						configForm.addSpinner(spinGhost);
					}
                }
            }
            else if (!xmlParser.XmlIsDeviceTypeWatch() && droppedItem.SubItems[1].Text.ToLower() == "slide")
            {
                // Slide items open the image chooser with only its first flag set.
                this.iconImage = false;
                configForm.chooseLayoutImage(true, false, false);
            }
            else
            {
                this.iconImage = false;
                // A KeyState of exactly 8 means Ctrl alone, with no other key or mouse bit set.
                // This enters clone-pick mode, which disables the form like propagate mode.
                if (e.KeyState == 8)
                {
                    choosingClonedButton = true;
                    Cursor.Current = Cursors.Cross;
                    configForm.pnlMain.Enabled = false;
                    configForm.menuStrip1.Enabled = false;
                    configForm.pnlNavBar.Enabled = false;
                    configForm.pnlCloneButton.Visible = true;
                    configForm.pnlCloneButton.BringToFront();
                }
                else
                {
                    // Otherwise the image chooser opens, with its third flag set only for group
                    // items.
                    configForm.chooseLayoutImage(false, false, droppedItem.SubItems[1].Text.ToLower() == "group");
                }
            }
        }

    }
}
