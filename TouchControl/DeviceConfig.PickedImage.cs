/*
 * Builds and handles the designer's image picker for a device layout. showBackgrounds fills a side
 * panel with a "[no background]" tile and one thumbnail per background image from the XML parser;
 * those tiles report clicks to backgroundThumb_MouseClick. iconThumb_MouseClick and
 * buttonImageThumb_MouseClick handle clicks on picker tiles. They apply the tile's image and its
 * Tag ("pack[^]file" for button images, empty for "none") to the current button, to every
 * multi-selected button, to a newly created button, or to one new button per entry in lstButtons.
 * Both handlers mark the layout unsaved, close the picker and restore the form width, and
 * includeGroup loads and pastes a group template for the group-template tiles.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace TouchControl
{
    public partial class DeviceConfig : System.Windows.Forms.Form
    {
        #region Methods

        /// <summary>
        /// Opens the picker in background mode: it places and sizes pnlButtonImageContainer, then
        /// rebuilds tableLayoutPanel2 as a single column of tiles. The first tile is the blank one
        /// and the rest come from the "backgrounds" pack.
        /// </summary>
        private void showBackgrounds()
        {
            // The picker container always sits 5 pixels to the right of the main panel, whether
            // the designer is docked or undocked.
            pnlButtonImageContainer.Left = pnlMain.Right + 5;
            // When undocked, the form is widened so the container fits, and the nav bar moves to
            // sit above it; when docked, only the container width is set.
            if (Properties.Settings.Default.UndockDesigner)
            {
                pnlNavBar.Left = pnlButtonImageContainer.Left;
                pnlNavBar.Visible = true;
                if (Properties.Settings.Default.AnimateLayoutPanel)
                {
                    // Animated widening grows the form 5 pixels per step until it covers the
                    // container's right edge plus four frame borders. Steps of 5 can overshoot, so
                    // the next line sets the exact width.
                    while (this.Width < pnlButtonImageContainer.Right + SystemInformation.FrameBorderSize.Width * 4)
                        this.Width += 5;
                    this.Width = pnlButtonImageContainer.Right + SystemInformation.FrameBorderSize.Width * 4;
                }
                else
                {
                    this.Width = pnlButtonImageContainer.Right + SystemInformation.FrameBorderSize.Width * 4;
                }
            }
            else
            {
                // Docked width is capped at 320 pixels; a layout narrower than that gives its own
                // width, e.g. 240 gives 240 and 480 gives 320.
                if (deviceLayout.Width > 320)
                    pnlButtonImageContainer.Width = 320;
                else
                    pnlButtonImageContainer.Width = deviceLayout.Width;
            }
            pnlButtonImageContainer.Top = pnlNavBar.Bottom;
            // The container fills the vertical space between the bottom of the nav bar and the top
            // of the status strip.
            pnlButtonImageContainer.Height = statusStrip1.Top - pnlNavBar.Bottom;
            pnlButtonImageContainer.BackColor = TouchControlLight;
            // The three showing flags act as a mode: background mode is on and the button and icon
            // modes are off. Saving stays disabled until a tile is picked.
            this.showingBackgrounds = true;
            showingButtons = false;
            showingIcons = false;
            this.btnSaveLayout.Enabled = false;

            // The table is 15 pixels narrower than the container; it is right-aligned further
            // down.
            this.tableLayoutPanel2.Width = pnlButtonImageContainer.Width - 15;
            this.tableLayoutPanel2.BackColor = TouchControlLight;
            // Clearing the controls and resetting the row count and height discards tiles from any
            // earlier opening before the new ones are added.
            this.tableLayoutPanel2.Controls.Clear();
            this.tableLayoutPanel2.RowCount = 0;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.Height = 0;

            // Layout is suspended while tiles are added and resumed once after the loop, so the
            // table is laid out once, not once per tile.
            this.tableLayoutPanel2.SuspendLayout();

            this.tableLayoutPanel2.RowCount = this.tableLayoutPanel2.RowCount + 1;

            DirectoryInfo di = new DirectoryInfo(Properties.Settings.Default.ConfigDataPath + (Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? "" : "\\") + "images\\backgrounds\\");
            string packName = "backgrounds";
            // Each entry of the returned list is an object array: index 0 becomes the tile's Tag,
            // index 1 is the Image and index 3 is the display name.
            ArrayList button_images = this.xmlParser.LoadButtonImages(packName);

            //None
            this.tableLayoutPanel2.RowCount = this.tableLayoutPanel2.RowCount + 1;
            Panel panel1 = new Panel();
            // The blank tile's panel is 180 pixels high, with a 160 by 160 empty picture box
            // centred horizontally at the top.
            panel1.Size = new Size(pnlButtonImageContainer.Width, 180);

            Bitmap i = null;
            PictureBox pb = new PictureBox();
            pb.Size = new Size(160, 160);
            pb.BorderStyle = BorderStyle.Fixed3D;
            pb.Image = i;
            pb.Anchor = AnchorStyles.Top;
            pb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.backgroundThumb_MouseClick);
            // An empty Tag is the marker that the click handler reads as "no background".
            pb.Tag = "";
            pb.Location = new System.Drawing.Point((panel1.Width / 2) - (pb.Width / 2), 0);
            panel1.Controls.Add(pb);

            Label label3 = new Label();
            label3.Height = 20;
            label3.Width = 160;
            label3.Text = "   ";
            pb.Controls.Add(label3);

            Label label2 = new Label();
            label2.Height = 20;
            label2.Width = pb.Width - 6;
            label2.BackColor = Color.Transparent;
            label2.TextAlign = ContentAlignment.MiddleCenter;
            label2.AutoSize = false;
            label2.Anchor = AnchorStyles.Left;
            Font f3 = new Font("Calibri", 10);
            label2.Font = f3;
            label2.TextAlign = ContentAlignment.TopCenter; 
            label2.Text = "[no background]";
            label2.Tag = "";
            label2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.backgroundThumb_MouseClick);
            // The caption is centred: for a 320-wide panel and a 154-wide label, X = 160 - 77 =
            // 83. Y = 90 - 10 = 80, so the 20-pixel label sits across the middle of the 180-pixel
            // panel.
            label2.Location = new Point((panel1.Width / 2) - (label2.Width / 2), (panel1.Height / 2) - 10);
            panel1.Controls.Add(label2);
            // BringToFront keeps the caption above the picture box, so both the caption and the
            // box respond to clicks.
            label2.BringToFront();

            this.tableLayoutPanel2.Controls.Add(panel1);
            this.tableLayoutPanel2.SetColumn(panel1, 0);
            this.tableLayoutPanel2.SetRow(panel1, this.tableLayoutPanel2.RowCount - 1);

            // One panel and one row are added per background image, in the order the parser
            // returned them.
            foreach (object [] or in button_images)
            {
                Panel panel = new Panel();
                this.tableLayoutPanel2.RowCount = this.tableLayoutPanel2.RowCount + 1;

                Image b = (Image)or[1];

                PictureBox pb2 = new PictureBox();
                pb2.Size = b.Size;
                float scale;

                // The thumbnail is scaled so a landscape image becomes 160 wide and a portrait
                // image becomes 240 high. For example, 320x200 gives scale 0.5, so 160x100, and
                // 200x480 gives 240/480 = 0.5, so 100x240. A square image keeps scale 1 and its
                // full size.
                if (b.Width > b.Height)
                {
                    scale = 160.0f / b.Width;
                }
                else if(b.Height > b.Width)
                {
                    scale = 240.0f / b.Height;
                }
                else
                {
                    scale = 1.0f;
                }

                pb2.BorderStyle = BorderStyle.Fixed3D;
                pb2.Image = b;
                // StretchImage makes the picture fill the box, so the scaled box size is the size
                // shown.
                pb2.SizeMode = PictureBoxSizeMode.StretchImage;
                pb2.Anchor = AnchorStyles.Top;
                pb2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.backgroundThumb_MouseClick);
                pb2.Tag = or[0];
                // The box first gets the image's own size, and Scale multiplies both dimensions by
                // the same factor, which keeps the aspect ratio.
                pb2.Scale(new SizeF(scale, scale));
                
                panel.Controls.Add(pb2);
                pb2.Location = new System.Drawing.Point((panel.Width / 2) - (pb2.Width / 2), 0);
                Label label = new Label();
                label.Height = 20;
                label.Width = pnlButtonImageContainer.Width;
                label.BackColor = Color.Transparent;
                label.TextAlign = ContentAlignment.MiddleCenter;
                label.AutoSize = false;
                label.Anchor = AnchorStyles.Left;
                Font f2 = new Font("Calibri", 10);
                label.Font = f2;
                label.TextAlign = ContentAlignment.TopCenter; 
                // The caption drops everything up to and including the first slash, so
                // "backgrounds/wood.jpg" shows as "wood.jpg". A slash at position 0 fails the > 0
                // test and the whole name is shown.
                label.Text = ((string)or[3]).IndexOf("/") > 0 ? ((string)or[3]).Substring(((string)or[3]).IndexOf("/") + 1) : (string) or[3];
                // The caption's Tag is empty, so it carries the blank-tile marker instead of the
                // image's tag.
                label.Tag = "";
                label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.backgroundThumb_MouseClick);

                // Panel height is the thumbnail plus the 20-pixel caption plus 10; a 100-high
                // thumbnail gives 130, and the caption is placed at 130 - 26 = 104.
                panel.Size = new Size(pnlButtonImageContainer.Width, pb2.Height + label.Height + 10);
                label.Location = new Point((panel.Width / 2) - (label.Width / 2), panel.Height - 26);
                panel.Controls.Add(label);

                this.tableLayoutPanel2.Controls.Add(panel);
                panel.Location = new Point(tableLayoutPanel2.Width - panel.Width, 0);
                this.tableLayoutPanel2.SetColumn(panel, 0);
                this.tableLayoutPanel2.SetRow(panel, this.tableLayoutPanel2.RowCount - 1);
            }

            // Right-aligns the table with a 5-pixel margin; with a 320-wide container the table is
            // 305 wide and its left edge is at 10.
            this.tableLayoutPanel2.Left = this.pnlButtonImageContainer.Width - this.tableLayoutPanel2.Width - 5;

            this.tableLayoutPanel2.ResumeLayout();
            this.tableLayoutPanel2.Update();
            this.tableLayoutPanel2.Focus();
            // After layout resumes, the table gets focus and is scrolled into view inside the
            // container.
            pnlButtonImageContainer.ScrollControlIntoView(this.tableLayoutPanel2);
        }

        /// <summary>
        /// Handles a click on an icon tile. It sets Icon and IconFile on the current button, or on
        /// each multi-selected button, marks the layout unsaved, then closes the picker. An empty
        /// Tag clears the icon.
        /// </summary>
        internal void iconThumb_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Without a current button nothing changes. This return is inside the try block,
                // so the refresh and re-enable steps after the catch do not run on this path.
                if (deviceLayout.currentButton == null)
                    return;

                // The layout control is hidden and shown again around enabling it, so it is
                // redrawn with the new state.
                deviceLayout.Visible = false;
                deviceLayout.Enabled = true;
                deviceLayout.Visible = true;

                deviceLayout.iconImage = false;
                this.btnSaveLayout.Enabled = true;
                // The asterisk marks unsaved changes on both the form title and the nav bar label,
                // and the EndsWith check adds it once only.
                if (!this.Text.EndsWith("*"))
                {
                    this.Text = this.Text + "*";
                    lblNavBar.Text = lblNavBar.Text + "*";
                }
                deviceLayout.shouldSaveLayout = true;
                if ((string)((PictureBox)sender).Tag == "")
                {
                    // The multi-select path runs only when buttons are selected and the current
                    // button is one of them. Otherwise only the current button changes.
                    if (DeviceLayout.multiSelButtons.Count > 0 && deviceLayout.currentButton.multiSelect)
                    {
                        foreach (ImageButton b in DeviceLayout.multiSelButtons)
                        {
                            // The type test is a case-insensitive substring match, so any type
                            // containing "spin", "slide" or "text" keeps its icon.
                            if (!b.buttonType.ToLower().Contains("spin") &&
                                !b.buttonType.ToLower().Contains("slide") &&
                                !b.buttonType.ToLower().Contains("text"))
                            {
                                b.Icon = null;
                            }
                        }
                    }
                    else
                    {
                        deviceLayout.currentButton.Icon = null;
                    }
                }
                else
                {
                    if (DeviceLayout.multiSelButtons.Count > 0 && deviceLayout.currentButton.multiSelect)
                    {
                        foreach (ImageButton b in DeviceLayout.multiSelButtons)
                        {
                            if (!b.buttonType.ToLower().Contains("spin") &&
                                !b.buttonType.ToLower().Contains("slide") &&
                                !b.buttonType.ToLower().Contains("text"))
                            {
                                // Each button gets its own Clone of the tile image rather than
                                // sharing the one shown in the picker.
                                b.Icon = (Image)((PictureBox)sender).Image.Clone();
                            }
                        }
                    }
                    else
                    {
                        // A single button prefers the tile's Image and falls back to its
                        // BackgroundImage; if both are null the icon is left as it was.
                        if (((PictureBox)sender).Image != null)
                            deviceLayout.currentButton.Icon = (Image)((PictureBox)sender).Image.Clone();
                        else if (((PictureBox)sender).BackgroundImage != null)
                            deviceLayout.currentButton.Icon = (Image)((PictureBox)sender).BackgroundImage.Clone();
                    }
                }

                // IconFile is set to the raw Tag in a separate pass after the image, using the
                // same multi-select rule and type exclusions; the blank tile stores "".
                if (DeviceLayout.multiSelButtons.Count > 0 && deviceLayout.currentButton.multiSelect)
                {
                    foreach (ImageButton b in DeviceLayout.multiSelButtons)
                    {
                        if (!b.buttonType.ToLower().Contains("spin") &&
                            !b.buttonType.ToLower().Contains("slide") && !b.buttonType.ToLower().Contains("text"))
                        {
                            b.IconFile = (string)((PictureBox)sender).Tag;
                        }
                    }
                }
                else
                {
                    deviceLayout.currentButton.IconFile = (string)((PictureBox)sender).Tag;
                }

                if (cbIconPacks != null)
                    cbIconPacks.Visible = false;

                // Closing mirrors the widening in showBackgrounds: the form shrinks by 10-pixel
                // steps or in one step, and always ends exactly at defaultWidth.
                if (Properties.Settings.Default.UndockDesigner)
                {
                    if (Properties.Settings.Default.AnimateLayoutPanel)
                    {
                        while (this.Width > defaultWidth)
                            this.Width -= 10;
                        this.Width = defaultWidth;
                    }
                    else
                    {
                        this.Width = defaultWidth;
                    }
                }

                pnlButtonImageContainer.Visible = false;
                btnCancelLayoutButton.Visible = false;
                btnRefreshButtonImages.Visible = false;
                // The add-button control is shown again only for non-watch device types.
                if (!xmlParser.XmlIsDeviceTypeWatch())
                {
                    btnAddLayoutButton.Visible = true;
                }

                deviceLayout.currentDeviceLayout.Visible = true;
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box, and the statements after this catch
                // still run.
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // These steps run after both a normal finish and a caught error: the design button is
            // re-enabled, layout resumes, and every group is refreshed.
            btnDesignLayout.Enabled = true;

            deviceLayout.currentDeviceLayout.Refresh();
            deviceLayout.currentDeviceLayout.ResumeLayout();
            deviceLayout.refreshAllGroups();
        }

        /// <summary>
        /// Handles a click on a button-image tile. The action depends on state: a group-template
        /// tile pastes a template, pressed-image mode sets AltButtonFile, and otherwise the main
        /// image is applied. The main image goes to the multi-selection or the current button, to a
        /// new button, or to one new button per lstButtons row, depending on addAllButtonsMode.
        /// </summary>
        internal void buttonImageThumb_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                deviceLayout.Visible = false;
                deviceLayout.Enabled = true;
                deviceLayout.Visible = true;
                // Tags have the form "pack[^]file", so splitting on "[^]" gives the pack at index
                // 0 and the file at index 1.
                string[] delim2 = { "[^]" };

                this.btnSaveLayout.Enabled = true;
                if (!this.Text.EndsWith("*"))
                {
                    this.Text = this.Text + "*";
                    lblNavBar.Text = lblNavBar.Text + "*";
                }
                deviceLayout.shouldSaveLayout = true;

                // Column 1 of a dropped list item is the button type. The group test reads the
                // dropped item first and the menu button second.
                if ((deviceLayout.droppedItem != null && deviceLayout.droppedItem.SubItems[1].Text.ToLower() == "group") ||
                     (deviceLayout.menuButton != null && deviceLayout.menuButton.ButtonType.ToLower() == "group"))
                {
                    // For "Group Templates[^]buttons/touchcontrol_button_tv.png", the file part
                    // loses its prefix to give "tv.png", and the split on '.' leaves the group
                    // name "tv".
                    if (((string)((PictureBox)sender).Tag).Split(delim2, StringSplitOptions.None)[0] == "Group Templates")
                    {
                        if (((string)((PictureBox)sender).Tag).Contains("^"))
                        {
                            string group = ((string)((PictureBox)sender).Tag).Split(delim2, StringSplitOptions.None)[1].Replace("buttons/touchcontrol_button_", "").Split('.')[0];
                            includeGroup(group);
                        }
                        // The group-template path closes the picker itself and returns. Because
                        // the return is inside the try block, the re-enable and refresh steps
                        // after the catch are skipped, and refreshAllGroups is called here
                        // instead.
                        pnlButtonImageContainer.Visible = false;
                        if (cbPacks != null)
                            cbPacks.Visible = false;
                        btnCancelLayoutButton.Visible = false;
                        btnRefreshButtonImages.Visible = false;

                        if (!xmlParser.XmlIsDeviceTypeWatch())
                        {
                            btnAddLayoutButton.Visible = true;
                        }

                        deviceLayout.currentDeviceLayout.Visible = true;
                        if (Properties.Settings.Default.UndockDesigner)
                        {
                            if (Properties.Settings.Default.AnimateLayoutPanel)
                            {
                                while (this.Width > defaultWidth)
                                    this.Width -= 10;
                                this.Width = defaultWidth;
                            }
                            else
                            {
                                this.Width = defaultWidth;
                            }
                        }
                        deviceLayout.refreshAllGroups();
                        return;
                    }
                }

                // In pressed-image mode the flag is cleared, so the next pick sets the normal
                // image again.
                if (deviceLayout.altImage)
                {
                    if (sender != null && DeviceLayout.multiSelButtons.Count > 0 && deviceLayout.currentButton.multiSelect)
                    {
                        foreach (ImageButton b in DeviceLayout.multiSelButtons)
                        {
                            // Pressed images skip types containing "spin" or "slide"; text buttons
                            // are included here, unlike in the icon handler.
                            if (!b.buttonType.ToLower().Contains("spin") && !b.buttonType.ToLower().Contains("slide"))
                            {
                                deviceLayout.altImage = false;
                                if ((string)((PictureBox)sender).Tag == "")
                                {
                                    b.AltButtonFile = "";
                                }
                                else
                                {
                                    // Only the file half of the Tag is stored as the pressed
                                    // image; the pack half is dropped.
                                    b.AltButtonFile = ((string)((PictureBox)sender).Tag).Split(delim2, StringSplitOptions.None)[1];
                                }
                            }
                        }
                    }
                    else
                    {
                        deviceLayout.altImage = false;
                        if (deviceLayout.currentButton == null)
                        {
                            deviceLayout.currentButton.AltButtonFile = "";
                            deviceLayout.setPressedImageToolStripMenuItem.Text = "Pressed Image [None]";
                        }
                        else if ((string)((PictureBox)sender).Tag == "")
                        {
                            deviceLayout.currentButton.AltButtonFile = "";
                            deviceLayout.setPressedImageToolStripMenuItem.Text = "Pressed Image [None]";
                        }
                        else
                        {
                            deviceLayout.currentButton.AltButtonFile = ((string)((PictureBox)sender).Tag).Split(delim2, StringSplitOptions.None)[1];
                            // The menu caption shows the file after its first slash, so
                            // "buttons/red.png" gives "Pressed Image [red.png]".
                            deviceLayout.setPressedImageToolStripMenuItem.Text = "Pressed Image [" + (deviceLayout.currentButton.AltButtonFile.Contains("/") ? deviceLayout.currentButton.AltButtonFile.Substring(deviceLayout.currentButton.AltButtonFile.IndexOf("/") + 1) : deviceLayout.currentButton.AltButtonFile) + "]";
                        }
                    }
                }
                else
                {
                    // The same factor, currentScaleHeight, is used for both width and height, so
                    // new buttons keep their proportions.
                    SizeF s = new SizeF(this.currentScaleHeight, this.currentScaleHeight);

                    //Multi Select
                    if (sender != null && DeviceLayout.multiSelButtons.Count > 0 && deviceLayout.currentButton.multiSelect)
                    {
                        foreach (ImageButton b in DeviceLayout.multiSelButtons)
                        {
                            // In the main-image multi-select path only types containing "slide"
                            // are skipped.
                            if (!b.buttonType.ToLower().Contains("slide"))
                            {
                                // A blank tile clears the image. Rotated buttons lose RotateImage,
                                // spin types get the built-in spinner image, and all others get no
                                // image. ButtonPack "Clear" with an empty ButtonFile records the
                                // blank choice.
                                if ((string)((PictureBox)sender).Tag == "")
                                {
                                    if (b.Rotation != 0)
                                    {
                                        b.RotateImage = null;
                                    }
                                    else if (b.buttonType.ToLower().Contains("spin"))
                                    {
                                        b.Image = touchcontrolresources.spinner_image;
                                    }
                                    else
                                    {
                                        b.Image = null;
                                    }
                                    b.ButtonPack = "Clear";
                                    b.ButtonFile = "";
                                }
                                else
                                {
                                    // Rotated buttons receive the picture through RotateImage, and
                                    // unrotated ones through UpdateImage.
                                    if (b.Rotation != 0)
                                    {
                                        if (((PictureBox)sender).Image != null)
                                            b.RotateImage = (Image)((PictureBox)sender).Image.Clone();
                                        else
                                            b.RotateImage = (Image)((PictureBox)sender).BackgroundImage.Clone();
                                    }
                                    else
                                    {
                                        if (((PictureBox)sender).Image != null)
                                            b.UpdateImage = (Image)((PictureBox)sender).Image.Clone();
                                        else
                                            b.UpdateImage = (Image)((PictureBox)sender).BackgroundImage.Clone();
                                    }
                                    b.ButtonPack = ((string)((PictureBox)sender).Tag).Split(delim2, StringSplitOptions.None)[0];
                                    b.ButtonFile = ((string)((PictureBox)sender).Tag).Split(delim2, StringSplitOptions.None)[1];
                                    int top = b.Top;
                                    int left = b.Left;
                                    b.Top = top;
                                    b.Left = left;
                                }
                            }
                        }
                    }
                    else
                    {
                        //Update
                        if (sender != null && deviceLayout.currentButton != null && addAllButtonsMode == 0)
                        {
                            if ((string)((PictureBox)sender).Tag == "")
                            {
                                if (deviceLayout.currentButton.Rotation != 0)
                                {
                                    deviceLayout.currentButton.RotateImage = null;
                                }
                                else if (deviceLayout.currentButton.buttonType.ToLower() == "spin")
                                {
                                    deviceLayout.currentButton.UpdateImage = touchcontrolresources.spinner_image;
                                }
                                else
                                {
                                    deviceLayout.currentButton.UpdateImage = null;
                                }
                                deviceLayout.currentButton.ButtonPack = "Clear";
                                deviceLayout.currentButton.ButtonFile = "";
                            }
                            else
                            {
                                // Pack and file are written before the image here. In the
                                // multi-select path they are written after it.
                                deviceLayout.currentButton.ButtonPack = ((string)((PictureBox)sender).Tag).Split(delim2, StringSplitOptions.None)[0];
                                deviceLayout.currentButton.ButtonFile = ((string)((PictureBox)sender).Tag).Split(delim2, StringSplitOptions.None)[1];
                                if (deviceLayout.currentButton.Rotation != 0)
                                {
                                    if (((PictureBox)sender).Image != null)
                                        deviceLayout.currentButton.RotateImage = (Image)((PictureBox)sender).Image.Clone();
                                    else
                                        deviceLayout.currentButton.RotateImage = (Image)((PictureBox)sender).BackgroundImage.Clone();

                                    // For a button at 180 degrees, the stored rotated image is
                                    // turned a further 180 degrees after it is assigned.
                                    if (deviceLayout.currentButton.Rotation == 180 || deviceLayout.currentButton.Rotation == 180)
                                        deviceLayout.currentButton.rotateImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                                }
                                else
                                {
                                    if (((PictureBox)sender).Image != null)
                                        deviceLayout.currentButton.UpdateImage = (Image)((PictureBox)sender).Image.Clone();
                                    else
                                        deviceLayout.currentButton.UpdateImage = (Image)((PictureBox)sender).BackgroundImage.Clone();
                                }
                                int top = deviceLayout.currentButton.Top;
                                int left = deviceLayout.currentButton.Left;
                                deviceLayout.currentButton.Top = top;
                                deviceLayout.currentButton.Left = left;
                                // Focus moves back to the edited button once the picker is closed.
                                deviceLayout.currentButton.Focus();
                            }
                        }
                        else if (addAllButtonsMode == 0)
                        {
                            //Add new button
                            ImageButton ib = new ImageButton();
                            ib.Index = -1;
                            ib.Location = deviceLayout.configButtonPoint;
                            if (deviceLayout.droppedItem != null)
                            {
                                ib.ButtonName = deviceLayout.droppedItem.SubItems[0].Text;
                                ib.ButtonType = deviceLayout.droppedItem.SubItems[1].Text;
                            }
                            else if (deviceLayout.menuButton != null)
                            {
                                ib.ButtonName = deviceLayout.menuButton.buttonName;
                                ib.ButtonType = deviceLayout.menuButton.ButtonType;
                            }

                            // Slide and spin buttons always take the tile's picture but never its
                            // pack or file; other types take all three only when the Tag is
                            // non-empty.
                            if ((sender != null && (string)((PictureBox)sender).Tag != "") || ((ib.ButtonType.ToLower() == "slide") || (ib.ButtonType.ToLower() == "spin")))
                            {
                                if (ib.ButtonType.ToLower() != "slide" && ib.ButtonType.ToLower() != "spin")
                                {
                                    ib.ButtonPack = ((string)((PictureBox)sender).Tag).Split(delim2, StringSplitOptions.None)[0];
                                    ib.ButtonFile = ((string)((PictureBox)sender).Tag).Split(delim2, StringSplitOptions.None)[1];
                                }
                                if (((PictureBox)sender).Image != null)
                                    ib.Image = (Image)((PictureBox)sender).Image.Clone();
                                else
                                    ib.Image = (Image)((PictureBox)sender).BackgroundImage.Clone();
                            }
                            // The layout's event handlers are attached before the remaining
                            // properties are filled in.
                            deviceLayout.SetButtonDelegates(ib);
                            // Remote host and port come from columns 15 and 16 when the dropped
                            // item has more than 15 subitems. With no dropped item they come from
                            // the menu button. Shorter items get empty strings.
                            if (deviceLayout.droppedItem == null || deviceLayout.droppedItem.SubItems.Count > 15)
                            {
                                if (deviceLayout.droppedItem != null)
                                {
                                    ib.RemoteHost = deviceLayout.droppedItem.SubItems[15].Text;
                                    ib.RemotePort = deviceLayout.droppedItem.SubItems[16].Text;
                                }
                                else if (deviceLayout.menuButton != null)
                                {
                                    ib.RemoteHost = deviceLayout.menuButton.remoteHost;
                                    ib.RemotePort = deviceLayout.menuButton.remotePort;
                                }
                            }
                            else
                            {
                                ib.RemoteHost = "";
                                ib.RemotePort = "";
                            }

                            if (deviceLayout.droppedItem != null)
                            {
                                // Props are copied only from items with at least 19 subitems,
                                // which is column 18.
                                if (deviceLayout.droppedItem.SubItems.Count > 18)
                                {
                                    ib.Props = deviceLayout.droppedItem.SubItems[18].Text;
                                }
                            }
                            else if (deviceLayout.menuButton != null)
                            {
                                if (deviceLayout.menuButton.props != null)
                                {
                                    ib.Props = deviceLayout.menuButton.props;
                                }
                            }

                            if (deviceLayout.droppedItem != null)
                            {
                                ib.LinkActivity = deviceLayout.droppedItem.SubItems[12].Text;
                                ib.RepeatInterval = deviceLayout.droppedItem.SubItems[14].Text;
                            }
                            else if (deviceLayout.menuButton != null)
                            {
                                ib.LinkActivity = deviceLayout.menuButton.LinkActivity;
                                ib.RepeatInterval = deviceLayout.menuButton.RepeatInterval;
                            }
                            // The device name comes from the first selected entry in lstDevices,
                            // so a device must be selected.
                            ib.DeviceName = lstDevices.SelectedItems[0].Text;

                            // Every new button starts with medium text.
                            ib.TextSize = "medium";

                            if (sender != null)
                            {
                                // The label is shown when a real image was picked and for label,
                                // slide, spin and text types. It stays off for a blank tile on
                                // other types or when there is no sender.
                                if ((string)((PictureBox)sender).Tag != "" || ib.ButtonType.ToLower() == "label" || ib.ButtonType.ToLower() == "slide" ||
                                    ib.ButtonType.ToLower() == "spin" || ib.ButtonType.ToLower() == "text")
                                {
                                    ib.ShowLabel("on");
                                }
                                else
                                {
                                    ib.ShowLabel("off");
                                }
                            }
                            else
                            {
                                ib.ShowLabel("off");
                            }

                            // Repeat is never set for "irc2" buttons. Column 13 is parsed when
                            // non-empty, and a value such as "abc" makes Convert.ToInt32 throw,
                            // which is swallowed and leaves Repeat unchanged.
                            if (ib.ButtonType.ToLower() != "irc2")
                            {
                                if (deviceLayout.droppedItem != null)
                                {
                                    if (deviceLayout.droppedItem.SubItems[13].Text != "")
                                    {
                                        try
                                        {
                                            ib.Repeat = Convert.ToInt32(deviceLayout.droppedItem.SubItems[13].Text);
                                        }
                                        catch { }
                                    }
                                }
                                else if (deviceLayout.menuButton != null)
                                {
                                    try
                                    {
                                        ib.Repeat = deviceLayout.menuButton.Repeat;
                                    }
                                    catch { }
                                }
                            }
                            
                            // A free-text spin button gets a fixed height of 216, width 320 on
                            // iPad and 162 on iPhone, and 0 by 0 on a watch. Other device types
                            // keep the default width.
                            if (ib.ButtonType.ToLower() == "spin" && ib.linkActivity.ToLower() == "freetext")
                            {
                                ib.Height = 216;
                                if (xmlParser.XmlIsDeviceTypeiPad())
                                    ib.Width = 320;
                                else if (xmlParser.XmlIsDeviceTypeiPhone())
                                    ib.Width = 162;
                                else if (xmlParser.XmlIsDeviceTypeWatch())
                                {
                                    ib.Width = 0;
                                    ib.Height = 0;
                                }
                            }

                            // A spin button whose learned code ends in ":grid", in any case, is
                            // marked as a grid.
                            if (ib.ButtonType.ToLower() == "spin" && xmlParser.XmlGetLearnedCode(ib.deviceName, ib.buttonName).ToLower().EndsWith(":grid"))
                            {
                                ib.IsGrid = true;
                            }

                            // ButtonWidth and ButtonHeight record the size before scaling, because
                            // Scale changes Width and Height on the next line.
                            ib.ButtonWidth = ib.Width;
                            ib.ButtonHeight = ib.Height;

                            ib.Scale(s);

                            ib.Width = ib.Width + 1;
                            ib.Width = ib.Width - 1;

                            // A non-group button dropped onto a group goes into that group's
                            // container and is linked through GroupParent. dragDropSender is then
                            // cleared, so the next add goes to the layout. Group buttons are
                            // always added to the layout itself.
                            if (ib.ButtonType.ToLower() != "group" && deviceLayout.dragDropSender != null)
                            {
                                ib.Location = deviceLayout.configButtonPoint;
                                deviceLayout.dragDropSender.Controls.Add(ib);
                                ib.GroupParent = deviceLayout.dragDropSender;
                                deviceLayout.dragDropSender = null;
                            }
                            else
                            {
                                deviceLayout.currentDeviceLayout.Controls.Add(ib);
                            }

                            ib.BringToFront();
                            // The new button becomes the current button, so later edits and picks
                            // apply to it.
                            deviceLayout.currentButton = ib;
                            deviceLayout.currentButton.Focus();
                        }
                        else
                        {
                            //Add All Buttons
                            Control copyContainer = deviceLayout.currentDeviceLayout;
                            Point setPoint;

                            //Paste Group
                            if (addAllButtonsMode == (int)AddAllButtonsModes.udAddAllButtonsModeCustomDS)
                            {
                                setPoint = deviceLayout.configButtonPoint;
                                if (deviceLayout.currentButton != null && deviceLayout.currentButton.buttonType.ToLower().StartsWith("group"))
                                {
                                    copyContainer = deviceLayout.currentButton;
                                }
                            }
                            else
                                setPoint = new Point(0, 0);

                            foreach (ListViewItem l in this.lstButtons.Items)
                            {
                                ImageButton ib = new ImageButton();
                                ib.ButtonName = l.SubItems[0].Text;
                                ib.ButtonType = l.SubItems[1].Text;

                                // Spin buttons take the image only when the Tag is non-empty. With
                                // a blank tile they fall to the branch that clears pack, file and
                                // image.
                                if ((sender != null && (string)((PictureBox)sender).Tag != "") || ib.ButtonType.ToLower() == "slide")
                                {
                                    if (ib.ButtonType.ToLower() != "slide" && ib.ButtonType.ToLower() != "spin")
                                    {
                                        ib.ButtonPack = ((string)((PictureBox)sender).Tag).Split(delim2, StringSplitOptions.None)[0];
                                        ib.ButtonFile = ((string)((PictureBox)sender).Tag).Split(delim2, StringSplitOptions.None)[1];
                                    }
                                    // The hotspot tile has no image; a slider then gets its design
                                    // image, as when it is added alone.
                                    if (((PictureBox)sender).Image != null)
                                        ib.Image = (Image)((PictureBox)sender).Image.Clone();
                                    else if (((PictureBox)sender).BackgroundImage != null)
                                        ib.Image = (Image)((PictureBox)sender).BackgroundImage.Clone();
                                    else
                                        ib.Image = touchcontrolresources.slider_design;
                                }
                                else
                                {
                                    ib.ButtonPack = "";
                                    ib.ButtonFile = "";
                                    ib.Image = null;
                                }
                                deviceLayout.SetButtonDelegates(ib);          

                                // The same column layout as the single-add path is used: 15 and 16
                                // for host and port when present, 18 for props, 12 for link
                                // activity, 13 for repeat and 14 for the repeat interval.
                                if (l.SubItems.Count > 15)
                                {
                                    ib.RemoteHost = l.SubItems[15].Text;
                                    ib.RemotePort = l.SubItems[16].Text;
                                }
                                else
                                {
                                    ib.RemoteHost = "";
                                    ib.RemotePort = "";
                                }

                                if (l.SubItems.Count > 18)
                                {
                                    ib.Props = l.SubItems[18].Text;
                                }

                                ib.LinkActivity = l.SubItems[12].Text;
                                ib.RepeatInterval = l.SubItems[14].Text;
                                ib.DeviceName = lstDevices.SelectedItems[0].Text;

                                ib.TextSize = "medium";

                                if (sender != null)
                                {
                                    if ((string)((PictureBox)sender).Tag != "" || ib.ButtonType.ToLower() == "label" || ib.ButtonType.ToLower() == "slide" ||
                                        ib.ButtonType.ToLower() == "spin")
                                    {
                                        ib.ShowLabel("on");
                                    }
                                    else
                                    {
                                        ib.ShowLabel("off");
                                    }
                                }
                                else
                                {
                                    ib.ShowLabel("off");
                                }

                                if (ib.ButtonType.ToLower() != "irc2")
                                {
                                    if (l.SubItems[13].Text != "")
                                    {
                                        try
                                        {
                                            ib.Repeat = Convert.ToInt32(l.SubItems[13].Text);
                                        }
                                        catch { }
                                    }
                                }
                                ib.Scale(s);
                                ib.Width = ib.Width + 1;
                                ib.Width = ib.Width - 1;
                                // The button is placed at setPoint before the point moves on.
                                ib.Location = setPoint;

                                // The wrap test checks room for two more buttons of this width
                                // plus 2 pixels. With a 320-wide container and 100-wide buttons, X
                                // goes 0 to 102 to 204; at 204, 204 + 202 = 406 exceeds 320, so X
                                // resets to 0 and Y moves down by the height plus 2, giving three
                                // per row.
                                if (setPoint.X + (ib.Width * 2) + 2 > copyContainer.Width)
                                {
                                    setPoint.X = 0;
                                    setPoint.Y = setPoint.Y + ib.Height + 2;
                                }
                                else
                                {
                                    setPoint.X = setPoint.X + ib.Width + 2;
                                }

                                copyContainer.Controls.Add(ib);
                                // Added buttons are linked to the current button whenever it is
                                // group-type, independent of which container received them.
                                if (deviceLayout.currentButton != null && deviceLayout.currentButton.buttonType.ToLower().StartsWith("group"))
                                {
                                    ib.GroupParent = deviceLayout.currentButton;
                                }

                                ib.BringToFront();
                                ib.Focus();
                            }
                            // The mode is reset after one use, so the next click goes back to the
                            // normal paths.
                            addAllButtonsMode = 0;
                        }
                    }
                }
                // The picker closes after all paths except the early group-template return, with
                // the pack chooser hidden and the add button shown again for non-watch devices.
                pnlButtonImageContainer.Visible = false;
                if(cbPacks != null)
                    cbPacks.Visible = false;
                btnCancelLayoutButton.Visible = false;
                btnRefreshButtonImages.Visible = false;
                
                if (!xmlParser.XmlIsDeviceTypeWatch())
                {
                    btnAddLayoutButton.Visible = true;
                }

                deviceLayout.currentDeviceLayout.Visible = true;
                // The form shrinks back to defaultWidth, in 10-pixel steps when animation is on,
                // with a final exact assignment.
                if (Properties.Settings.Default.UndockDesigner)
                {
                    if (Properties.Settings.Default.AnimateLayoutPanel)
                    {
                        while (this.Width > defaultWidth)
                            this.Width -= 10;
                        this.Width = defaultWidth;
                    }
                    else
                    {
                        this.Width = defaultWidth;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            btnDesignLayout.Enabled = true;

            deviceLayout.currentDeviceLayout.Refresh();
            deviceLayout.currentDeviceLayout.ResumeLayout();
            deviceLayout.refreshAllGroups();
        }

        /// <summary>
        /// Loads the group template named by group for the selected device. The key is
        /// "device^groupName", with the group name taken from the dropped item's name column or the
        /// menu button's name. A non-empty result is pasted.
        /// </summary>
        internal void includeGroup(string group)
        {
            string groupName = "";
            if (deviceLayout.droppedItem != null)
            {
                groupName = deviceLayout.droppedItem.SubItems[0].Text;
            }
            else if (deviceLayout.menuButton != null)
            {
                groupName = deviceLayout.menuButton.buttonName;
            }
            ArrayList c = xmlParser.XmlLoadGroupTemplate(group, lstDevices.SelectedItems[0].Text + "^" + groupName);                    

            // A null or empty template leaves the layout and copyButtons untouched.
            if (c != null && c.Count > 0)
            {
                // The template's buttons go into the shared copy buffer, and the two flags are set
                // before PasteButtons runs, so the paste treats them as a group template.
                copyButtons = c;
                deviceLayout.copiedGroupContainer = true;
                deviceLayout.groupTemplate = true;
                deviceLayout.currentDeviceLayout.PasteButtons(null, null);
            }
        }
        #endregion
    }
}
