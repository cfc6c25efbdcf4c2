/*
 * Runs the configuration form's docked layout designer and its data-path and button-pack settings.
 * The designer button toggles between two states kept in designerVisible. Opening loads the
 * current activity's layout into deviceLayout, shrinks it to fit the screen, places its buttons
 * and grows the window around it. Closing asks whether to save, disposes the layout's buttons and
 * images and shrinks the window back to its default size. The close path's save reads
 * originalHeight, scaledHeight and currentScaleHeight, which only the open path sets. The other
 * handlers copy the active configuration folder to a new path, edit the most-recently-used path
 * list, pick a folder, and add or remove button packs in a list box.
 */
using System;
using System.IO;
using Ionic.Zip;
using System.ComponentModel;
using System.Windows.Forms;
using TouchControl.Properties;
using System.Security;
using System.Security.Permissions;
using System.Drawing;


namespace TouchControl
{
    public partial class DeviceConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// Toggles the docked designer. The button is disabled at the start and re-enabled on each
        /// return path and after a caught exception, so clicks cannot re-enter while
        /// Application.DoEvents pumps messages during the resize animations.
        /// </summary>
        internal void btnDesignLayout_Click(object sender, EventArgs e)
        {
            btnDesignLayout.Enabled = false;

            try
            {
                // With the undocked designer setting on, the undocked handler takes over. The
                // button is re-enabled first because this method returns before reaching the
                // re-enable at its end.
                if (Settings.Default.UndockDesigner)
                {
                    btnDesignLayout.Enabled = true;
                    btnDesignLayout_Undocked_Click(sender, e);
                    return;
                }

                // Every entry, including a reload from the list view, clears addAllButtonsMode to
                // 0 first.
                addAllButtonsMode = 0;

                // The check uses GetType, so it matches a sender of exactly type ListView. Such a
                // call only reloads the layout for that sender and leaves designerVisible and the
                // window size unchanged.
                if (sender != null && sender.GetType() == typeof(ListView))
                {
                    deviceLayout.LoadLayout(sender, false);
                    btnDesignLayout.Enabled = true;
                    return;
                }

                // Close path: the designer is showing, so it is torn down and the window restored.
                if (designerVisible)
                {

                    // When group editing is active, group buttons are shown again and all groups
                    // are refreshed before the multi-selection is cleared.
                    if (DeviceLayout.groupEdit)
                    {
                        ImageButton.ShowGroupButtons();
                        deviceLayout.refreshAllGroups();
                    }

                    // Hides the image picker, plus the two pack combo boxes when they exist; they
                    // are checked for null because they may not have been created.
                    pnlButtonImageContainer.Visible = false;

                    if (cbPacks != null)
                    {
                        cbPacks.Visible = false;
                    }
                    if (cbIconPacks != null)
                    {
                        cbIconPacks.Visible = false;
                    }

                    // Called with null sender and event arguments, the way another handler would
                    // call it.
                    deviceLayout.clearMultiSelectButtons(null, null);

                    // The cascade menu item and its separator are shown only while the designer is
                    // open; the open path turns them back on.
                    cascadeButtonsToolStripMenuItem.Visible = false;
                    toolStripCascadeSeparator.Visible = false;

                    // Re-enables the main panel and menu strip, and DoEvents lets them repaint
                    // before the modal save prompt blocks.
                    pnlMain.Enabled = true;
                    menuStrip1.Enabled = true;

                    Application.DoEvents();

                    // The prompt appears only when the layout has been marked as changed. An
                    // unchanged layout closes with no save and no revert.
                    if (deviceLayout.shouldSaveLayout)
                    {
                        closeCancelled = false;

                        DialogResult retVal = MessageBox.Show("Would you like to save the current activity layout?", "TouchControl Server", MessageBoxButtons.YesNoCancel);

                        // Cancel aborts the close and returns before any teardown, so the designer
                        // stays open. closeCancelled records this for other code. The location and
                        // activity combo boxes are put back to their last values while
                        // shouldIgnoreSelection is held true.
                        if (retVal == DialogResult.Cancel)
                        {
                            closeCancelled = true;

                            shouldIgnoreSelection = true;

                            // An empty lastLocation or lastActivity leaves the matching combo box
                            // as it is.
                            if (lastLocation != "" && (string)cbCurrentLocation.SelectedItem != lastLocation)
                            {
                                cbCurrentLocation.SelectedItem = lastLocation;
                            }
                            if (lastActivity != "" && (string)cbCurrentActivity.SelectedItem != lastActivity)
                            {
                                cbCurrentActivity.SelectedItem = lastActivity;
                            }

                            shouldIgnoreSelection = false;

                            btnDesignLayout.Enabled = true;
                            return;
                        }

                        else if (retVal == DialogResult.Yes)
                        {
                            // shouldReopenDesigner is false only while the save runs. The save
                            // receives the ratio of the unscaled to the fitted layout height, plus
                            // the current scale factor.
                            shouldReopenDesigner = false;

                            deviceLayout.SaveDeviceLayout((float)(originalHeight / scaledHeight), currentScaleHeight);

                            shouldReopenDesigner = true;

                        }
                        else
                        {
                            // No discards the edits by reverting to the configuration that
                            // XmlHoldConfig kept when the designer opened.
                            xmlParser.XmlRevertChanges();
                        }
                    }

                    // remove any astrisks that may have been added to text
                    if (Text.EndsWith("*"))
                    {
                        // Drops everything from the first asterisk onward, e.g. "Kitchen*" becomes
                        // "Kitchen". The nav bar label is cut at its own first asterisk.
                        Text = Text.Substring(0, Text.IndexOf("*"));
                        lblNavBar.Text = lblNavBar.Text.Substring(0, lblNavBar.Text.IndexOf("*"));
                    }

                    pnlNavBar.Visible = false;

                    // Each child control's background image is disposed and removed, then the
                    // child itself is removed and disposed. After that the layout's own image
                    // goes, and the layout control is removed, disposed and set to null. The open
                    // path reads it again only after LoadLayout.
                    if (deviceLayout.currentDeviceLayout != null)
                    {
                        foreach (Control currentButton in deviceLayout.currentDeviceLayout.Controls)
                        {
                            if (currentButton.BackgroundImage != null)
                            {
                                currentButton.BackgroundImage.Dispose();
                                currentButton.BackgroundImage = null;
                            }
                            // remove and dispose all the ImageButtons
                            deviceLayout.currentDeviceLayout.Controls.Remove(currentButton);
                            currentButton.Dispose();
                        }
                        // Remove the image used by the deviceLayout
                        if (deviceLayout.currentDeviceLayout.BackgroundImage != null)
                        {
                            deviceLayout.currentDeviceLayout.BackgroundImage.Dispose();
                            deviceLayout.currentDeviceLayout.BackgroundImage = null;
                        }

                        deviceLayout.Controls.Remove(deviceLayout.currentDeviceLayout);
                        deviceLayout.currentDeviceLayout.Dispose();
                        deviceLayout.currentDeviceLayout = null;
                    }

                    magentaLabel.Text = "";
                    toolStripStatusLabel1.Text = "";
                    Font tmpFont = new Font("Calibri", 11, FontStyle.Regular);
                    toolStripStatusLabel1.Font = tmpFont;
                    // designerVisible becomes false before the window shrinks, so the rest of the
                    // teardown already sees the closed state.
                    designerVisible = false;

                    // The panel is hidden and its layout suspended while the window shrinks. It
                    // gets the 338 by 480 default size both before and after the shrink.
                    deviceLayout.SuspendLayout();
                    deviceLayout.Visible = false;
                    deviceLayout.Size = new Size(338, 480);
                    // shrink app container to default size
                    if (Settings.Default.AnimateLayoutPanel)
                    {
                        // The animated shrink steps by 10 pixels, with DoEvents so each step
                        // paints. The final assignment snaps to the exact default because a step
                        // can go past it. Example: height 905 and default 600 stop the loop at
                        // 595, then Height is set to 600.
                        if (Height > defaultHeight)
                        {
                            while (Height > defaultHeight)
                            {
                                Height = Height - 10;
                                Application.DoEvents();
                            }
                            Height = defaultHeight;
                        }

                        while (Width > defaultWidth)
                        {
                            Width = Width - 10;
                            Application.DoEvents();

                        }
                        Width = defaultWidth;

                    }
                    else
                    {
                        Width = defaultWidth;
                        Height = defaultHeight;
                    }

                    deviceLayout.Size = new Size(338, 480);
                    pnlNavBar.Visible = true;
                    deviceLayout.ResumeLayout();

                    SizeF scaleFactor = new SizeF((float)(originalHeight / scaledHeight), 1);

                    // Tooltips on the button list are on only while the designer is open, and the
                    // selected item is scrolled back into view after the resize.
                    lstButtons.ShowItemToolTips = false;

                    if (lstButtons.SelectedIndices.Count > 0)
                    {
                        lstButtons.EnsureVisible(lstButtons.SelectedIndices[0]);
                    }

                    // Clears the changed flag, the spin ghost and the shared multi-selection so
                    // the next open starts with no pending changes or selection.
                    deviceLayout.shouldSaveLayout = false;

                    deviceLayout.spinGhost = null;

                    DeviceLayout.multiSelButtons.Clear();

                    // The toggle returns to its "Show Layout" text with a right arrow; the open
                    // path sets the opposite.
                    btnDesignLayout.Text = "Show Layout";
                    btnDesignLayout.Image = touchcontrolresources.bluearrowright;
                    btnDesignLayout.ImageAlign = ContentAlignment.MiddleRight;
                    // Stretches the main panel down to the status strip, but only when the strip
                    // lies below the panel's top, so the height stays positive.
                    if (statusStrip1.Top - pnlMain.Top > 0)
                    {
                        pnlMain.Height = statusStrip1.Top - pnlMain.Top;
                    }
                }
                else
                {

                    // Open path. Help content is fetched once, on the first open after
                    // retrievedHelp is false.
                    if (!retrievedHelp)
                    {
                        retrieveHelp();
                    }

                    // show the deviceLayout and editing
                    deviceLayout.Visible = false;
                    // DoEvents processes the hide before the nav bar and the other controls
                    // change.
                    Application.DoEvents();

                    pnlNavBar.Enabled = true;
                    pnlNavBar.Visible = true;


                    deviceLayout.Enabled = true;

                    // The quick-edit save and cancel buttons are hidden and sent to the back of
                    // the z-order while the designer is open.
                    btnSaveQuickEdit.Visible = false;
                    btnSaveQuickEdit.SendToBack();

                    btnCancelQuickEdit.Visible = false;
                    btnCancelQuickEdit.SendToBack();

                    cascadeButtonsToolStripMenuItem.Visible = true;
                    toolStripCascadeSeparator.Visible = true;

                    btnSaveLayout.Enabled = true;

                    lstButtons.ShowItemToolTips = true;

                    if (lstButtons.SelectedIndices.Count > 0)
                    {
                        lstButtons.EnsureVisible(lstButtons.SelectedIndices[0]);
                    }


                    // Same asterisk trim as in the close path.
                    if (Text.EndsWith("*"))
                    {
                        Text = Text.Substring(0, Text.IndexOf("*"));
                        lblNavBar.Text = lblNavBar.Text.Substring(0, lblNavBar.Text.IndexOf("*"));
                    }

                    deviceLayout.shouldSaveLayout = false;
                    // XmlHoldConfig keeps the current configuration so that a later No at the save
                    // prompt can restore it through XmlRevertChanges. The parser and its location
                    // and activity names must be set on the layout before LoadLayout runs.
                    xmlParser.XmlHoldConfig();
                    deviceLayout.XmlParser = xmlParser;
                    deviceLayout.LocationName = xmlParser.LocationName;
                    deviceLayout.ActivityName = xmlParser.ActivityName;
                    designerVisible = true;

                    deviceLayout.BringToFront();
                    deviceLayout.configForm = this;

                    magentaLabel.Text = "";
                    toolStripStatusLabel1.Text = "";

                    // Watch devices get no Background button; every other device type shows it.
                    if (xmlParser.XmlIsDeviceTypeWatch())
                    {
                        btnAddLayoutButton.Visible = false;
                    }
                    else
                    {
                        btnAddLayoutButton.Visible = true;
                    }

                    btnRefreshButtonImages.Visible = false;

                    deviceLayout.AutoSize = false;

                    // Holding Ctrl while clicking passes true to LoadLayout; a plain click passes
                    // false.
                    if ((ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        deviceLayout.LoadLayout(this, true);
                    }
                    else
                    {
                        deviceLayout.LoadLayout(this, false);
                    }

                    // Any status text left by LoadLayout is put aside and cleared during resizing.
                    // It is restored near the end, where a scaling message can still replace it.
                    string savedLine = "";
                    if (toolStripStatusLabel1.Text != "")
                    {
                        savedLine = toolStripStatusLabel1.Text;
                        toolStripStatusLabel1.Text = "";
                    }

                    // Template view forces a 320-pixel-wide layout whose height fills the window
                    // below the nav bar, less 35 pixels.
                    if (showingTemplates)
                    {
                        deviceLayout.currentDeviceLayout.Width = 320;
                        deviceLayout.currentDeviceLayout.Height = Height - pnlNavBar.Height - 35;
                    }

                    // The outer panel is 2 pixels wider than the layout. It is 2 pixels taller
                    // only for layouts over 478 pixels high, which with that margin passes the 480
                    // default height.
                    deviceLayout.Width = deviceLayout.currentDeviceLayout.Width + 2;

                    if (deviceLayout.currentDeviceLayout.Height > 478)
                    {
                        deviceLayout.Height = deviceLayout.currentDeviceLayout.Height + 2;
                    }

                    // The nav bar matches the panel width, and its title starts 26 pixels in from
                    // the left and is 26 pixels narrower than the bar.
                    pnlNavBar.Width = deviceLayout.Width;

                    lblNavBar.Width = pnlNavBar.Width - 26;

                    // This Graphics is used further down to measure the button captions.
                    Graphics g = System.Drawing.Graphics.FromHwnd(pnlNavBar.Handle);
                    btnSaveLayout.Left = pnlNavBar.Width - btnSaveLayout.Width - 2;

                    lblNavBar.Left = 26;
                    // The scale starts at 1, and originalHeight keeps the unscaled panel height as
                    // the base of every currentScaleHeight ratio.
                    currentScaleHeight = 1;

                    originalHeight = deviceLayout.Height;

                    pnlNavBar.Visible = false;

                    // With scaling on, the panel shrinks by 5% per pass until it fits the screen's
                    // working area less 10 pixels. Height is fitted first, counting nav bar,
                    // status strip and caption, then width alongside the main panel. The nav bar
                    // shrinks only horizontally. Two passes give a scale of about 0.95 × 0.95 =
                    // 0.9025. Without scaling, the panel scrolls instead.
                    if (Settings.Default.ScaleLayouts)
                    {
                        // start scaling image down, if necesary, by 5%...
                        while (deviceLayout.Height + pnlNavBar.Height + statusStrip1.Height + SystemInformation.CaptionHeight > Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Height - 10)
                        {
                            SizeF scaleFactor = new SizeF(0.95F, 0.95F);
                            deviceLayout.Scale(scaleFactor);


                            SizeF navFactor = new SizeF(0.95F, 1);
                            pnlNavBar.Scale(navFactor);

                            currentScaleHeight = (float)deviceLayout.Height / originalHeight;
                        }
                        while (deviceLayout.Width + pnlMain.Width > Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Width - 10)
                        {
                            SizeF scaleFactor = new SizeF(0.95F, 0.95F);
                            deviceLayout.Scale(scaleFactor);

                            SizeF navFactor = new SizeF(0.95F, 1);
                            pnlNavBar.Scale(navFactor);

                            currentScaleHeight = (float)deviceLayout.Height / originalHeight;
                        }

                    }
                    else
                    {
                        deviceLayout.AutoScroll = true;
                    }

                    // Each ImageButton is placed from its stored unscaled buttonTop and buttonLeft
                    // times the scale, rounded, and children of group buttons get the same
                    // treatment. Both axes use the height ratio, which matches because the panel
                    // was scaled equally in both. Example: buttonTop 200 at 0.9025 gives 180.5,
                    // which rounds to even, 180.
                    foreach (Control b in deviceLayout.currentDeviceLayout.Controls)
                    {
                        if (b.GetType() == typeof(ImageButton))
                        {
                            b.Top = (int)Math.Round(((ImageButton)b).buttonTop * currentScaleHeight, 0);
                            b.Left = (int)Math.Round(((ImageButton)b).buttonLeft * currentScaleHeight, 0);

                            if (((ImageButton)b).buttonType.ToLower() == "group")
                            {
                                foreach (Control c in b.Controls)
                                {
                                    if (c.GetType() == typeof(ImageButton))
                                    {
                                        c.Top = (int)Math.Round(((ImageButton)c).buttonTop * currentScaleHeight, 0);
                                        c.Left = (int)Math.Round(((ImageButton)c).buttonLeft * currentScaleHeight, 0);
                                    }
                                }
                            }
                        }
                    }

                    // Button widths fit their captions plus 8 pixels, and the cancel button copies
                    // the Background button's width.
                    btnAddLayoutButton.Width = (int)g.MeasureString("Background", btnAddLayoutButton.Font).Width + 8;
                    btnSaveLayout.Width = (int)g.MeasureString("Save", btnAddLayoutButton.Font).Width + 8;
                    btnCancelLayoutButton.Width = btnAddLayoutButton.Width;

                    // scaledHeight keeps the fitted height for the save ratio used on close.
                    // radioHeight adds nav bar, caption and frame allowances to the layout height,
                    // less the main panel and status strip. It is zero or negative when the layout
                    // is short.
                    scaledHeight = deviceLayout.Height;
                    int radioHeight = deviceLayout.currentDeviceLayout.Height - (pnlMain.Height + statusStrip1.Height) + (pnlNavBar.Height + (pnlNavBar.Height - menuStrip1.Height)) + SystemInformation.CaptionHeight + (SystemInformation.FrameBorderSize.Height * 4);

                    // Outside template view, the image-picker container matches a narrow layout or
                    // is capped at 318 wide, with its table 18 pixels narrower (300). In template
                    // view the layout takes the container's width instead.
                    if (!showingTemplates)
                    {
                        if (deviceLayout.Width < 318)
                        {
                            pnlButtonImageContainer.Width = deviceLayout.Width;
                            tableLayoutPanel1.Width = deviceLayout.Width - 18;

                        }
                        else
                        {
                            pnlButtonImageContainer.Width = 318;
                            tableLayoutPanel1.Width = 300;
                        }
                    }
                    else
                    {
                        deviceLayout.Width = pnlButtonImageContainer.Width;
                    }

                    // The designer sits 5 pixels to the right of the main panel.
                    deviceLayout.Left = pnlMain.Right + 5;

                    deviceLayout.SuspendLayout();

                    // The window widens to the designer's right edge plus four frame borders,
                    // capped at the working-area width less 10. The animated branch steps by 10
                    // with DoEvents, then snaps to the same targets the plain branch assigns
                    // directly.
                    if (Settings.Default.AnimateLayoutPanel)
                    {
                        while (Width < deviceLayout.Right + (SystemInformation.FrameBorderSize.Width * 4) && Width < (Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Width - 10))
                        {
                            Width += 10;
                            Application.DoEvents();
                        }
                        Width = Math.Min(deviceLayout.Right + (SystemInformation.FrameBorderSize.Width * 4), Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Width - 10);

                        // With a positive radioHeight, the target height is the main panel plus
                        // radioHeight plus 32, capped at the working-area height less 10. The
                        // window only grows toward it, never shrinks.
                        if (radioHeight > 0)
                        {
                            if (Math.Min((pnlMain.Height + radioHeight + 32), Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Height - 10) > Height)
                            {
                                while (Height < (pnlMain.Height + radioHeight + 32) && Height < (Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Height - 10))
                                {
                                    Height += 10;
                                    Application.DoEvents();
                                }
                                Height = Math.Min((pnlMain.Height + radioHeight + 32), Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Height - 10);
                            }
                        }
                        else
                        {
                            // Height grows only for a layout taller than the main panel, status
                            // strip and 32 pixels. Taking Max against the working-area height less
                            // 10, then Min with that same value, always gives the working-area
                            // height less 10.
                            if (deviceLayout.currentDeviceLayout.Height > pnlMain.Height + statusStrip1.Height + 32)
                            {
                                if (Math.Min(Math.Max((pnlMain.Height + statusStrip1.Height + pnlNavBar.Height + 32), Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Height - 10), Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Height - 10) > Height)
                                {
                                    while (Height < Math.Max((pnlMain.Height + statusStrip1.Height + pnlNavBar.Height + 32), Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Height - 10) && Height < (Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Height - 10))
                                    {
                                        Height += 10;
                                        Application.DoEvents();
                                    }
                                    Height = Math.Min(Math.Max((pnlMain.Height + statusStrip1.Height + pnlNavBar.Height + 32), Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Height - 10), Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Height - 10);

                                }
                            }
                        }
                    }
                    else
                    {
                        // In this branch, the layout-height check covers both radioHeight cases,
                        // and the window height is assigned directly, so it can also shrink.
                        Width = Math.Min(deviceLayout.Right + (SystemInformation.FrameBorderSize.Width * 4), Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Width - 10);

                        if (deviceLayout.currentDeviceLayout.Height > pnlMain.Height + statusStrip1.Height + 32)
                        {
                            if (radioHeight > 0)
                            {
                                Height = Math.Min((pnlMain.Height + radioHeight + 32), Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Height - 10);
                            }

                            else
                            {
                                Height = Math.Min(Math.Max((pnlMain.Height + statusStrip1.Height + pnlNavBar.Height + 32), Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Height - 10), Screen.GetWorkingArea(deviceLayout.currentDeviceLayout).Height - 10);
                            }

                        }

                    }

                    // The designer then fills the window to the right of the main panel, less
                    // frame borders, caption and status strip.
                    deviceLayout.Width = Width - deviceLayout.Left - (SystemInformation.FrameBorderSize.Width * 4);
                    deviceLayout.Height = Height - deviceLayout.Top - (SystemInformation.FrameBorderSize.Width * 3) - SystemInformation.CaptionHeight - statusStrip1.Height;

                    // If the layout still overflows the panel, the window and panel widen by a
                    // vertical scroll bar's width or grow by a horizontal bar's height, making
                    // room for the scroll bar.
                    if (deviceLayout.currentDeviceLayout.Height > deviceLayout.Height)
                    {
                        Width += SystemInformation.VerticalScrollBarWidth;
                        deviceLayout.Width += SystemInformation.VerticalScrollBarWidth;
                    }
                    if (deviceLayout.currentDeviceLayout.Width > deviceLayout.Width)
                    {
                        Height += SystemInformation.HorizontalScrollBarHeight;
                        deviceLayout.Height += SystemInformation.HorizontalScrollBarHeight;
                    }

                    deviceLayout.ResumeLayout();
                    // After layout resumes, the designer sits under the nav bar and the bar takes
                    // its position and width. The title is centred, then shifted by half the
                    // difference between the Background button and the Save and help buttons.
                    deviceLayout.Top = pnlNavBar.Height;

                    pnlNavBar.Left = deviceLayout.Left;
                    pnlNavBar.Width = deviceLayout.Width;
                    lblNavBar.Left = (pnlNavBar.Width / 2) - (lblNavBar.Width / 2) + ((btnAddLayoutButton.Width - (btnSaveLayout.Width + btnLayoutHelp.Width)) / 2);

                    pnlNavBar.Visible = true;

                    pnlButtonImageContainer.Left = pnlMain.Right + 5;

                    // The image-picker container takes the layout's height.
                    pnlButtonImageContainer.Height = deviceLayout.currentDeviceLayout.Height;

                    // Save is placed 6 pixels from the nav bar's right edge, replacing the 2-pixel
                    // offset set before the resize.
                    btnSaveLayout.Left = pnlNavBar.Width - btnSaveLayout.Width - 6;

                    pnlNavBar.BringToFront();
                    // Mono stacks the bar's children in creation order, which leaves the title
                    // label over these buttons. Save goes first: it moves Background off the front
                    // slot, so bringing Background back raises it too.
                    btnSaveLayout.BringToFront();
                    btnAddLayoutButton.BringToFront();

                    if (savedLine != "")
                    {
                        toolStripStatusLabel1.Text = savedLine;
                    }


                    // A scale other than 1 is shown as a percentage, rounded to two decimals
                    // before multiplying by 100. It overwrites any restored status line.
                    if (currentScaleHeight != 1)
                    {
                        toolStripStatusLabel1.Text = "Image scaled to " + (Math.Round(currentScaleHeight, 2) * 100).ToString() + "%";
                    }

                    // After scaling, each control's width is nudged up and back by one pixel to
                    // force a redraw. Each ImageButton is focused and made current in turn.
                    // Children of group buttons are nudged and refreshed as well.
                    if (currentScaleHeight != 1)
                    {
                        foreach (Control x in deviceLayout.currentDeviceLayout.Controls)
                        {
                            // this forces the button to refresh itself
                            x.Width = x.Width + 1;
                            x.Width = x.Width - 1;

                            if (x.GetType() == typeof(ImageButton))
                            {
                                x.Focus();
                                deviceLayout.currentButton = (ImageButton)x;
                            }


                            if (((ImageButton)x).ButtonType.ToLower() == "group")
                            {
                                foreach (Control c in x.Controls)
                                {
                                    // this forces the button to refresh itself
                                    c.Width = c.Width + 1;
                                    c.Width = c.Width - 1;
                                    c.Refresh();
                                }

                                x.Refresh();
                            }

                        }
                    }

                    // The help button sits just left of Save and shows only when designer help is
                    // on.
                    if (showDesignerHelp)
                    {
                        btnLayoutHelp.Left = btnSaveLayout.Left - btnLayoutHelp.Width;
                        btnLayoutHelp.Visible = true;
                        btnLayoutHelp.BringToFront();
                    }
                    else
                    {
                        btnLayoutHelp.Visible = false;
                    }

                    // The panel is shown inside a suspended layout, and DoEvents lets it paint
                    // before layout resumes.
                    deviceLayout.SuspendLayout();

                    deviceLayout.Visible = true;
                    Application.DoEvents();
                    deviceLayout.ResumeLayout();


                    // seems to get locked up anyway, so lets select something to focus it...
                    foreach (Control x in deviceLayout.currentDeviceLayout.Controls)
                    {
                        // The first visible ImageButton gets focus and becomes the layout's
                        // current button. If none is visible, the current button stays as set
                        // earlier.
                        if (x.GetType() == typeof(ImageButton) && x.Visible == true)
                        {
                            x.Focus();
                            deviceLayout.currentButton = (ImageButton)x;
                            break;
                        }
                    }

                    // Groups are refreshed and the toggle switches to "Hide Layout" with a left
                    // arrow. Update and DoEvents paint the layout before it is marked visible.
                    deviceLayout.refreshAllGroups();

                    btnDesignLayout.Text = "Hide Layout";

                    btnDesignLayout.Image = touchcontrolresources.bluearrowleft;
                    btnDesignLayout.ImageAlign = ContentAlignment.MiddleLeft;

                    deviceLayout.currentDeviceLayout.Update();
                    Application.DoEvents();
                    deviceLayout.currentDeviceLayout.Visible = true;
                    Application.DoEvents();
                }

                statusStrip1.Visible = true;

            }
            catch (Exception ex)
            {
                // Exceptions from either path are only written to the console, and execution
                // continues to the re-enable below.
                Console.WriteLine(ex.Message);

            }

            btnDesignLayout.Enabled = true;

        }

        /// <summary>
        /// Writes a line to the console, the same output the designer handler uses for errors.
        /// </summary>
        internal void WriteLine(string str)
        {
            Console.WriteLine(str);
        }

        /// <summary>
        /// Points the data path at a TouchControl folder under the user's Personal folder, adding a
        /// backslash only when one is missing, e.g. "...\Documents" becomes
        /// "...\Documents\TouchControl\". The setting is assigned but not saved here.
        /// </summary>
        private void btnSetDefaultPath_Click(object sender, EventArgs e)
        {
            Update();
            string confDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            confDataPath = confDataPath + (confDataPath.EndsWith("\\") ? "" : "\\") + "TouchControl\\";

            txtConfFilePath.Text = confDataPath;
            Settings.Default.ConfigDataPath = confDataPath;
        }

        private void btnCopyConfigToPath_Click(object sender, EventArgs e)
        {
            // Trailing backslashes are ignored, so "C:\Data" and "C:\Data\" count as the same
            // folder.
            if (txtConfFilePath.Text.TrimEnd('\\') == Settings.Default.ConfigDataPath.TrimEnd('\\'))
            {
                MessageBox.Show("The displayed path already contains the active configuration.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A missing target folder is created. An existing folder holding both the config and
            // master config files needs two Yes answers before its files are overwritten. Any
            // other existing folder is copied into without overwriting.
            if (MessageBox.Show("Would you like to copy the currently active configuration to the path: " + txtConfFilePath.Text + "?", "TouchControl Server", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                try
                {
                    bool overwriteFiles = false;
                    bool doCopy = true;

                    System.IO.DirectoryInfo newConfigData = new System.IO.DirectoryInfo(txtConfFilePath.Text);

                    if (!newConfigData.Exists)
                    {
                        newConfigData.Create();
                    }
                    else
                    {
                        string testconf = txtConfFilePath.Text.TrimEnd('\\') + "\\" + XmlParser.configFileName;
                        string testmaster = txtConfFilePath.Text.TrimEnd('\\') + "\\" + XmlParser.masterConfigFileName;
                        if (File.Exists(testconf) && File.Exists(testmaster))
                        {
                            if (MessageBox.Show("Existing configuration found in " + txtConfFilePath.Text + ". Would you like to copy your configuration into this directory and replace the configuration found there?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                if (MessageBox.Show("Are you sure you want to replace any configuration found in " + txtConfFilePath.Text + " with the current configuration?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    overwriteFiles = true;
                                }
                                else
                                {
                                    MessageBox.Show("The existing configuration in " + txtConfFilePath.Text + " was not replaced.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    overwriteFiles = false;
                                    doCopy = false;
                                }
                            }
                            else
                            {
                                doCopy = false;
                            }
                        }
                    }

                    // Copies the top-level files and one level of subfolders from
                    // oldConfigFilePath; deeper folders are not walked. Errors on single files,
                    // such as a file that already exists while overwriting is off, are ignored and
                    // the remaining files still copy.
                    if (doCopy)
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        System.IO.DirectoryInfo oldConfigData = new System.IO.DirectoryInfo(oldConfigFilePath);

                        foreach (System.IO.DirectoryInfo d in oldConfigData.GetDirectories())
                        {
                            System.IO.DirectoryInfo newSubData = new System.IO.DirectoryInfo(newConfigData.FullName + "\\" + d.Name);

                            if (!newSubData.Exists)
                            {
                                newConfigData.CreateSubdirectory(d.Name);
                            }

                            foreach (System.IO.FileInfo f in d.GetFiles())
                            {
                                try
                                {
                                    f.CopyTo(newSubData.FullName + "\\" + f.Name, overwriteFiles);
                                }
                                catch
                                {
                                }
                            }
                        }

                        foreach (System.IO.FileInfo f in oldConfigData.GetFiles())
                        {
                            try
                            {
                                f.CopyTo(newConfigData.FullName + "\\" + f.Name, overwriteFiles);
                            }
                            catch
                            {
                            }
                        }

                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Configuration successfully copied to: " + txtConfFilePath.Text + ".\n\nClick the \"Save\" button to load this new configuration.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    // Failures outside the single-file copies, such as creating the folder, are
                    // reported, and the XML is then reloaded.
                    MessageBox.Show("Error copying data to directory: " + txtConfFilePath.Text + "\n\n" + ex.Message, "TouchControl Server");
                    xmlParser.XmlReloadXml();
                }
            }
        }

        /// <summary>
        /// Removes the shown path from the saved most-recently-used list, saving settings only when
        /// it was there, and from the combo box. The first remaining entry is then shown, or blank
        /// if none remain.
        /// </summary>
        private void btnRemoveDefaultPathFromMRU_Click(object sender, EventArgs e)
        {

            if (Settings.Default.DataPathMRU != null)
            {
                if (Settings.Default.DataPathMRU.Contains(txtConfFilePath.Text))
                {
                    Settings.Default.DataPathMRU.Remove(txtConfFilePath.Text);
                    Settings.Default.Save();
                }
            }

            txtConfFilePath.Items.Remove(txtConfFilePath.Text);

            // pick to list MRU item to show.
            if (txtConfFilePath.Items.Count > 0)
            {
                txtConfFilePath.Text = (string)txtConfFilePath.Items[0];
            }
            else
            {
                txtConfFilePath.Text = "";
            }
        }

        private void btnBrowserSettingsPath_Click(object sender, EventArgs e)
        {
            var dialog = new FolderBrowserDialog();
            dialog.Description = "Select new TouchControl Server data directory...";
            dialog.ShowNewFolderButton = true;
            dialog.SelectedPath = txtConfFilePath.Text;

            if (dialog.ShowDialog() != DialogResult.Cancel)
            {
                // A selected path that contains a dot has its leading and trailing backslashes
                // trimmed; any other path is used as returned.
                txtConfFilePath.Text = dialog.SelectedPath.Contains(".") ? dialog.SelectedPath.Trim('\\') : dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Removal is blocked if any selected pack is in use, and only the first such pack is
        /// reported. Items are removed from the highest selected index down, so earlier removals do
        /// not shift the indices still to go.
        /// </summary>
        private void btnRemoveButtonPack_Click(object sender, EventArgs e)
        {
            bool isClear = true;
            for (int i = 0; i < lstButtonPacks.SelectedIndices.Count; i++)
            {
                if (xmlParser.XmlButtonPackInUse((string)lstButtonPacks.SelectedItems[i]))
                {
                    MessageBox.Show("Button pack \"" + (string)lstButtonPacks.SelectedItems[i] + "\" is in use.  Please remove any buttons using this button pack before removing the pack.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    isClear = false;
                    break;
                }
            }

            if (isClear && lstButtonPacks.SelectedItems.Count > 0)
            {
                if (MessageBox.Show("Do you want to remove the " + lstButtonPacks.SelectedItems.Count.ToString() + " selected button pack(s)?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    for (int i = lstButtonPacks.SelectedIndices.Count - 1; i >= 0; i--)
                    {
                        lstButtonPacks.Items.RemoveAt(lstButtonPacks.SelectedIndices[i]);
                    }
                }
            }
        }

        /// <summary>
        /// currentButtonPacks holds the list's items before the dialog opens. After OK, the
        /// existing names and the entries in selectedButtonPacks are merged, sorted and reloaded
        /// into the list, and duplicates are not filtered.
        /// </summary>
        private void btnAddButtonPack_Click(object sender, EventArgs e)
        {
            ButtonPacks frmButtonPacks = new ButtonPacks();

            currentButtonPacks = lstButtonPacks.Items;

            if (frmButtonPacks.ShowDialog(this) == DialogResult.OK)
            {
                System.Collections.ArrayList newButtonPacks = new System.Collections.ArrayList();

                foreach (string s in lstButtonPacks.Items)
                {
                    newButtonPacks.Add(s);
                }

                foreach (object o in selectedButtonPacks)
                {
                    newButtonPacks.Add(o);
                }

                newButtonPacks.Sort();

                lstButtonPacks.Items.Clear();

                foreach (string s in newButtonPacks)
                {
                    lstButtonPacks.Items.Add(s);
                }
            }
        }

        /// <summary>
        /// Remove is enabled exactly when at least one pack is selected.
        /// </summary>
        private void lstButtonPacks_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstButtonPacks.SelectedIndices.Count > 0)
            {
                btnRemoveButtonPack.Enabled = true;
            }
            else
            {
                btnRemoveButtonPack.Enabled = false;
            }
        }

        /// <summary>
        /// Repeats the selection check on mouse clicks, so Remove also updates after a click.
        /// </summary>
        private void lstButtonPacks_MouseClick(object sender, MouseEventArgs e)
        {
            if (lstButtonPacks.SelectedIndices.Count > 0)
            {
                btnRemoveButtonPack.Enabled = true;
            }
            else
            {
                btnRemoveButtonPack.Enabled = false;
            }
        }

    }
}
