/*
 * Toggles the activity layout designer between a separate window and the main configuration form.
 * When the designer opens, a new DeviceLayout is built from the held XML configuration, optionally
 * shrunk in 5% steps to fit the screen, and handed to a new Designer window placed beside the
 * form. Form state such as deviceLayout, designer, originalHeight, scaledHeight and
 * currentScaleHeight links one opening to the later closing. When the designer closes, the same
 * handler offers to save or revert the edits, disposes the layout's controls and images, closes
 * the designer and shrinks the form back to defaultWidth. designerVisible selects the branch, so
 * opening and closing alternate through this method.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
        /// <summary>
        /// A ListView sender only reloads the current layout and leaves the designer state alone.
        /// Any other sender, including null, flips between showing and hiding the designer.
        /// addAllButtonsMode is reset to 0 on every call, before either path.
        /// </summary>
        internal void btnDesignLayout_Undocked_Click(object sender, EventArgs e) // Clicking this button undocks the Designer
        {
            addAllButtonsMode = 0;

            if (sender != null && sender.GetType() == typeof(ListView))
            {
                deviceLayout.LoadLayout(sender, false);
                return;
            }
            if (designerVisible) // If the designer is currently showing
            {
                // Hiding path. Multi-selection is cleared first so no selected buttons carry into
                // the teardown below.
                deviceLayout.clearMultiSelectButtons(null, null);
                // Hide menu items
                cascadeButtonsToolStripMenuItem.Visible = false;
                toolStripCascadeSeparator.Visible = false;

                pnlMain.Enabled = true;
                menuStrip1.Enabled = true;
                // closeCancelled is reset on every hide attempt and set true again only by the
                // Cancel choice, so it tells afterwards whether the designer actually closed.
                closeCancelled = false;
                if (deviceLayout.shouldSaveLayout) // Layout has been edited
                {
                    DialogResult result = MessageBox.Show("Would you like to save the current activity layout?", "TouchControl Server", MessageBoxButtons.YesNoCancel);
                    // Cancel returns before any teardown. designerVisible stays true and the
                    // designer stays open, and the location and activity combo boxes are put back
                    // to lastLocation and lastActivity.
                    if (result == DialogResult.Cancel)
                    {
                        closeCancelled = true;
                        // The flag is held true only while the combo boxes are changed in code,
                        // and it is cleared before returning.
                        shouldIgnoreSelection = true;
                        if (lastLocation != "" && (string)cbCurrentLocation.SelectedItem != lastLocation)
                        {
                            cbCurrentLocation.SelectedItem = lastLocation;
                        }
                        if (lastActivity != "" && (string)cbCurrentActivity.SelectedItem != lastActivity)
                        {
                            cbCurrentActivity.SelectedItem = lastActivity;
                        }
                        shouldIgnoreSelection = false;
                        return;
                    }
                    else if (result == DialogResult.Yes)
                    {
                        shouldReopenDesigner = false;
                        // The first argument is the factor from the shown size back to the
                        // unscaled one, using the heights recorded when the designer opened. For
                        // example, originalHeight 1000 and scaledHeight 814 give about 1.23.
                        deviceLayout.SaveDeviceLayout((float)(originalHeight / scaledHeight), currentScaleHeight);
                        shouldReopenDesigner = true;
                    }
                    else
                    {
                        // Choosing No discards the edits by going back to the configuration held
                        // by XmlHoldConfig when the designer was opened.
                        xmlParser.XmlRevertChanges();
                    }
                }
                pnlButtonImageContainer.Visible = false;
                if(cbPacks != null)
                    cbPacks.Visible = false;
                if (cbIconPacks != null)
                    cbIconPacks.Visible = false;
                // Everything from the first asterisk on is cut from the window title and the nav
                // bar label, so "Den - Movie*" becomes "Den - Movie".
                if (Text.EndsWith("*"))
                {
                    Text = Text.Substring(0, Text.IndexOf("*"));
                    lblNavBar.Text = lblNavBar.Text.Substring(0, lblNavBar.Text.IndexOf("*"));
                }
                // Each child's background image is disposed and detached before the child itself.
                // Then the layout's own background image is disposed, and finally the layout panel
                // is removed and disposed.
                if (deviceLayout.currentDeviceLayout != null)
                {
                    foreach (Control item in deviceLayout.currentDeviceLayout.Controls)
                    {
                        if (item.BackgroundImage != null)
                        {
                            item.BackgroundImage.Dispose();
                            item.BackgroundImage = null;
                        }
                        deviceLayout.currentDeviceLayout.Controls.Remove(item);
                        item.Dispose();
                    }
                    if (deviceLayout.currentDeviceLayout.BackgroundImage != null)
                    {
                        deviceLayout.currentDeviceLayout.BackgroundImage.Dispose();
                        deviceLayout.currentDeviceLayout.BackgroundImage = null;
                    }
                    deviceLayout.Controls.Remove(deviceLayout.currentDeviceLayout);
                    deviceLayout.currentDeviceLayout.Dispose();
                    deviceLayout.currentDeviceLayout = null;
                }
                btnDesignLayout.Text = "Show Layout";
                btnDesignLayout.Image = touchcontrolresources.bluearrowright;
                btnDesignLayout.ImageAlign = ContentAlignment.MiddleRight;
                designerVisible = false;
                btnDesignLayout.Enabled = true;
                cbCurrentActivity.Enabled = true;
                cbCurrentLocation.Enabled = true;
                // Close is skipped when the designer is already closing, so this handler can run
                // during the designer's own close without closing it twice.
                if (!designer.IsClosing)
                    designer.Close(true);
                if (Properties.Settings.Default.AnimateLayoutPanel)
                {
                    // The loop steps down 10 pixels at a time and can overshoot. For example, from
                    // 745 with defaultWidth 300 it stops at 295, and the next line sets exactly
                    // 300.
                    while (Width > defaultWidth)
                    {
                        Width -= 10;
                    }
                    Width = defaultWidth;
                }
                else
                    Width = defaultWidth;
                lstButtons.ShowItemToolTips = false;
                if (lstButtons.SelectedIndices.Count > 0)
                    lstButtons.EnsureVisible(lstButtons.SelectedIndices[0]);
                magentaLabel.Text = "";
                toolStripStatusLabel1.Text = "";
                Font font = new System.Drawing.Font("Calibri", 11, FontStyle.Regular);
                toolStripStatusLabel1.Font = font;
                // Edit state is cleared last so the next opening starts with no pending save, no
                // spin ghost and no multi-selected buttons. multiSelButtons is reached through the
                // type, so it is shared by every DeviceLayout.
                deviceLayout.shouldSaveLayout = false;
                deviceLayout.spinGhost = null;
                DeviceLayout.multiSelButtons.Clear();
            }
            else // Designer is not yet visible
            {
                // Showing path. A new Designer and DeviceLayout are created on every opening. The
                // previous deviceLayout stays in the field until the new one replaces it near the
                // end.
                designer = new Designer();
                DeviceLayout newLayout = new DeviceLayout();
                // Help is fetched only while retrievedHelp is false.
                if (!retrievedHelp)
                    retrieveHelp();
                newLayout.Visible = false;
                pnlNavBar.Visible = false;
                newLayout.Enabled = true;
                newLayout.Visible = true;
                btnSaveQuickEdit.Visible = false;
                btnSaveQuickEdit.SendToBack();
                btnCancelQuickEdit.Visible = false;
                btnCancelQuickEdit.SendToBack();

                // Show menu items
                cascadeButtonsToolStripMenuItem.Visible = true;
                toolStripCascadeSeparator.Visible = true;

                btnSaveLayout.Enabled = true;
                lstButtons.ShowItemToolTips = true;
                if (lstButtons.SelectedIndices.Count > 0)
                    lstButtons.EnsureVisible(lstButtons.SelectedIndices[0]);
                if (Text.EndsWith("*"))
                {
                    Text = Text.Substring(0, Text.IndexOf("*"));
                    lblNavBar.Text = lblNavBar.Text.Substring(0, lblNavBar.Text.IndexOf("*"));
                }
                newLayout.shouldSaveLayout = false;
                // XmlHoldConfig runs before the layout receives the parser. The state held here is
                // what XmlRevertChanges returns to if the user later declines to save.
                xmlParser.XmlHoldConfig();
                newLayout.XmlParser = xmlParser;
                newLayout.LocationName = xmlParser.LocationName;
                newLayout.ActivityName = xmlParser.ActivityName;
                // The design button and both combo boxes stay locked while the designer is open,
                // so the location and activity being edited cannot change.
                btnDesignLayout.Enabled = false;
                cbCurrentActivity.Enabled = false;
                cbCurrentLocation.Enabled = false;
                designerVisible = true;
                newLayout.BringToFront();
                newLayout.configForm = this;
                newLayout.Visible = false;
                magentaLabel.Text = "";
                toolStripStatusLabel1.Text = "";
                newLayout.AutoSize = false;

                // Holding Ctrl while clicking passes true as LoadLayout's second argument;
                // otherwise false is passed.
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    newLayout.LoadLayout(designer, true);
                }
                else
                {
                    newLayout.LoadLayout(designer, false);
                }

                // The host takes the loaded layout's width, but it takes the height only when that
                // height exceeds 478 pixels.
                newLayout.Width = newLayout.currentDeviceLayout.Width;
                if (newLayout.currentDeviceLayout.Height > 478)
                    newLayout.Height = newLayout.currentDeviceLayout.Height;
                
                        pnlNavBar.Width = 320;
                        lblNavBar.Width = pnlNavBar.Width - 26;
                        pnlNavBar.Left = deviceLayout.Left;
                        // This Graphics object is used only to measure the toolbar button captions
                        // further down.
                        Graphics g = Graphics.FromHwnd(pnlNavBar.Handle);
                        // currentScaleHeight starts at 1 and originalHeight records the unscaled
                        // height. Both are used again in the save call when the designer closes.
                        currentScaleHeight = 1.0f;
                        originalHeight = newLayout.Height;
                        if (Properties.Settings.Default.ScaleLayouts)
                        { 
                            // With ScaleLayouts on, the layout shrinks by 5% per pass until its
                            // height plus 55 fits its screen's working area, and then until its
                            // width plus 10 fits. For example, a 1000 pixel layout on a 900 pixel
                            // area goes roughly 950, 902, 857, 814 and stops, and the status shows
                            // about "Image scaled to 81%".
                            while (newLayout.Height + 55 > Screen.GetWorkingArea(newLayout.currentDeviceLayout).Height)
                            {
                                SizeF scale = new SizeF(0.95f, 0.95f);
                                newLayout.Scale(scale);
                                // The nav bar is scaled horizontally only, so its height is kept.
                                SizeF newBarScale = new SizeF(0.95f, 1.0f);
                                pnlNavBar.Scale(newBarScale);
                                currentScaleHeight = newLayout.Height / originalHeight;
                                toolStripStatusLabel1.Text = "Image scaled to " + (Math.Round(currentScaleHeight, 2) * 100).ToString() + "%";
                            }
                            while (newLayout.Width + 10 > Screen.GetWorkingArea(newLayout.currentDeviceLayout).Width)
                            {
                                SizeF scale = new SizeF(0.95f, 0.95f);
                                newLayout.Scale(scale);
                                SizeF newBarScale = new SizeF(0.95f, 1.0f);
                                pnlNavBar.Scale(newBarScale);
                                currentScaleHeight = newLayout.Height / originalHeight;
                                toolStripStatusLabel1.Text = "Image scaled to " + (Math.Round(currentScaleHeight, 2) * 100).ToString() + "%";
                            }
                        }
                        else
                        {
                            // Without scaling, an oversized layout scrolls instead of shrinking.
                            newLayout.AutoScroll = true;
                        }
                        
                        // Each ImageButton is placed again from its stored buttonTop and
                        // buttonLeft times currentScaleHeight. One factor serves both axes because
                        // every scaling pass is uniform. Children of a group button are placed the
                        // same way, one level deep.
                        foreach (Control button in newLayout.currentDeviceLayout.Controls)
                        {
                            if (button.GetType() == typeof(ImageButton))
                            {
                                button.Top = (int)Math.Round(((ImageButton)button).buttonTop * currentScaleHeight, 0);
                                button.Left = (int)Math.Round(((ImageButton)button).buttonLeft * currentScaleHeight, 0);
                                if (((ImageButton)button).buttonType.ToLower() == "group".ToLower())
                                {
                                    foreach (Control groupButton in button.Controls)
                                    {
                                        if (groupButton.GetType() == typeof(ImageButton))
                                        {
                                            groupButton.Top = (int)Math.Round(((ImageButton)groupButton).buttonTop * currentScaleHeight, 0);
                                            groupButton.Left = (int)Math.Round(((ImageButton)groupButton).buttonLeft * currentScaleHeight, 0);
                                        }
                                    }
                                }
                            }
                        }

                        // Each width is the caption's measured width plus 8 pixels of padding. The
                        // cancel button copies the Background button's width.
                        btnAddLayoutButton.Width = (int)g.MeasureString("Background", btnAddLayoutButton.Font).Width + 8;
                        btnSaveLayout.Width = (int)g.MeasureString("Save", btnAddLayoutButton.Font).Width + 8;
                        btnCancelLayoutButton.Width = btnAddLayoutButton.Width;

                // scaledHeight is the height after any scaling. It becomes the divisor of the save
                // ratio when the designer closes.
                scaledHeight = newLayout.Height;

                // The image panel follows the layout's width up to 318 pixels, and the table
                // inside is 18 pixels narrower, so it is 300 at full width.
                if (newLayout.Width < 318)
                {
                    pnlButtonImageContainer.Width = newLayout.Width;
                    tableLayoutPanel1.Width = newLayout.Width - 18;
                }
                else
                {
                    pnlButtonImageContainer.Width = 318;
                    tableLayoutPanel1.Width = 300;
                }
                newLayout.SuspendLayout();
                newLayout.ResumeLayout();
                pnlButtonImageContainer.Left = pnlMain.Right + 5;
                pnlButtonImageContainer.Height = pnlNavBar.Bottom - pnlMain.Height;
                btnSaveLayout.Left = pnlNavBar.Width - btnSaveLayout.Width - 6;
                btnSaveLayout.Visible = false;
                lblNavBar.Visible = false;
                newLayout.Update();
                // Only after scaling, each button's width is changed by one and back, which raises
                // a resize on it. Group buttons do the same for their children and are then
                // refreshed.
                if (currentScaleHeight != 1)
                {
                    foreach (Control button in newLayout.currentDeviceLayout.Controls)
                    {
                        button.Width = button.Width + 1;
                        button.Width = button.Width - 1;
                        if (button.GetType() == typeof(ImageButton))
                        {
                            button.Focus();
                            deviceLayout.currentButton = (ImageButton)button;
                        }
                        if (((ImageButton)button).ButtonType.ToLower() == "group")
                        {
                            foreach (Control groupButton in button.Controls)
                            {
                                groupButton.Width = groupButton.Width + 1;
                                groupButton.Width = groupButton.Width - 1;
                                groupButton.Refresh();
                            }
                            button.Refresh();
                        }
                    }
                }
                newLayout.currentDeviceLayout.Visible = true;
                newLayout.SuspendLayout();
                newLayout.Visible = true;
                newLayout.Update();
                newLayout.ResumeLayout();
                // Focus goes to the first visible ImageButton, which becomes the new layout's
                // current button.
                foreach (Control button in newLayout.currentDeviceLayout.Controls)
                {
                    if (button.GetType() == typeof(ImageButton) && button.Visible == true)
                    {
                        button.Focus();
                        newLayout.currentButton = (ImageButton)button;
                        break;
                    }
                }
                // From here on, deviceLayout is the new layout. The save, revert and teardown
                // steps use it when the designer closes.
                deviceLayout = newLayout;
                designer.DeviceLayout = newLayout;
                // The designer opens 20 pixels to the right of this form, with the top edges
                // aligned.
                designer.Left = Right + 20;
                designer.Top = Top;
                designer.Title = xmlParser.LocationName + "-" + xmlParser.ActivityName;
                // When shown, the designer's help button sits directly left of its save button.
                // The form's own help button is hidden in either case.
                if (showDesignerHelp){
                    designer.btnLayoutHelp.Left = designer.btnSaveDesigner.Left - designer.btnLayoutHelp.Width;
                    designer.btnLayoutHelp.Visible = true;
                }
                else
                {
                    designer.btnLayoutHelp.Visible = false;
                }
                btnLayoutHelp.Visible = false;
                // The layout stays hidden while the designer is shown and sized. It becomes
                // visible only after its groups are refreshed below.
                newLayout.Visible = false;
                designer.Show(this);
                // The layout is clamped to the designer's working area less 10 pixels, and in
                // height also less the header. The designer is then sized to wrap the layout and
                // its header.
                newLayout.Width = Math.Min(newLayout.Width, Screen.GetWorkingArea(designer).Width - 10);
                designer.Width = newLayout.Width;
                designer.pnlHeader.Width = newLayout.Width;
                newLayout.Height = Math.Min(newLayout.Height, Screen.GetWorkingArea(designer).Height - 10 - designer.pnlHeader.Height);
                designer.Height = newLayout.Height + designer.pnlHeader.Height;
                // Where content still overflows, room for a scroll bar is added: a horizontal
                // bar's height when the content is too wide, and a vertical bar's width when it is
                // too tall.
                if (newLayout.currentDeviceLayout.Width > newLayout.Width)
                {
                    designer.Height += SystemInformation.HorizontalScrollBarHeight;
                    newLayout.Height += SystemInformation.HorizontalScrollBarHeight;
                }
                if (newLayout.currentDeviceLayout.Height > newLayout.Height)
                {
                    designer.Width += SystemInformation.VerticalScrollBarWidth;
                    newLayout.Width += SystemInformation.VerticalScrollBarWidth;
                    designer.pnlHeader.Width = newLayout.Width;
                }
                // Make sure the designer doesn't go offscreen
                if (designer.Right > Screen.GetWorkingArea(designer).Width)
                {
                    // The checks compare against the working area's width and height and pull the
                    // window back to 5 pixels short of that edge.
                    designer.Left = Screen.GetWorkingArea(designer).Width - designer.Width - 5;
                }
                if (designer.Bottom > Screen.GetWorkingArea(designer).Height)
                {
                    designer.Top = Screen.GetWorkingArea(designer).Height - designer.Height - 5;
                }

                newLayout.refreshAllGroups();
                newLayout.Visible = true;
                // AutoScroll is turned off again when neither scroll bar ended up visible.
                if (!newLayout.VerticalScroll.Visible && !newLayout.HorizontalScroll.Visible)
                {
                    newLayout.AutoScroll = false;
                }
            }
        }
    }
}
