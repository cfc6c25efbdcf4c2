/*
 * Drives the hover feedback for buttons on the device layout. On each mouse move over a button's
 * inner control, it builds a multi-line info text for the parent ImageButton and shows it in a
 * floating label near the cursor. It also sets a cursor that offers either moving the button or
 * resizing it from one of eight edges and corners. The chosen edge is stored in resizeButton only
 * while the left mouse button is held; hovering alone just changes the cursor. Mouse leave clears
 * propText and, unless mouseIsDown, hides the label and resets resizeButton.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace TouchControl
{
    public partial class DeviceLayout : System.Windows.Forms.Panel
    {
        /// <summary>
        /// The sender is a child control and its Parent is cast to ImageButton throughout, so a
        /// parent of any other type throws and ends up in the catch block at the bottom.
        /// </summary>
        private void newButtonControl1_MouseMove(object sender, MouseEventArgs e)
        {
            // A control that has no parent yet has no button to describe, so nothing is done.
            if (((Control)sender).Parent == null) return;
            try
            {
                // For group buttons, a left-button drag-select or the custom add-all-buttons mode
                // shows a cross cursor and skips the info and resize handling entirely.
                if (((ImageButton)((Control)sender).Parent).buttonType.ToLower() == "group")
                {
                    
                    if (( ((ImageButton)((Control)sender).Parent).DragSelect && e.Button == MouseButtons.Left) || DeviceConfig.instance.addAllButtonsMode == (int)DeviceConfig.AddAllButtonsModes.udAddAllButtonsModeCustomDS)
                    {
                        ((ImageButton)((Control)sender).Parent).Cursor = System.Windows.Forms.Cursors.Cross;
                        return;
                    }
                }
                ((ImageButton)((Control)sender).Parent).Focus();
                // DoEvents processes queued window messages so the focus change takes effect
                // before the info text is built; other handlers can run during this call.
                Application.DoEvents();
                
                // currentButton only follows the hover while the image container panel is hidden,
                // so the button being edited stays selected while an image is picked.
                if (!configForm.pnlButtonImageContainer.Visible)
                {
                    currentButton = (ImageButton)((Control)sender).Parent;
                }
                // screenLoc is the cursor position in the container's client coordinates (the
                // group for grouped buttons), shifted by half the button size; cursor (200,150)
                // with an 80x40 button gives (160,130).
                Point screenLoc;
                if(((ImageButton)((Control)sender).Parent).GroupParent != null)
                    screenLoc = new Point(((ImageButton)((Control)sender).Parent).GroupParent.PointToClient(Control.MousePosition).X - ((ImageButton)((Control)sender).Parent).Size.Width / 2, ((ImageButton)((Control)sender).Parent).GroupParent.PointToClient(Control.MousePosition).Y - ((ImageButton)((Control)sender).Parent).Size.Height / 2);
                else
                    screenLoc = new Point(currentDeviceLayout.PointToClient(Control.MousePosition).X - ((ImageButton)((Control)sender).Parent).Size.Width/2, currentDeviceLayout.PointToClient(Control.MousePosition).Y - ((ImageButton)((Control)sender).Parent).Size.Height / 2);
                // The text is rebuilt when the hover moves to another button, or on every move
                // while the left button is held, so location and size stay current during a drag.
                if ((currentButtonInfoButton != ((ImageButton)((Control)sender).Parent)) || e.Button ==MouseButtons.Left)
                {
                    currentButtonInfoButton = (ImageButton)((Control)sender).Parent;

                    // An empty WatchIndex is shown as "--" in the text below.
                    string watchIndex = currentButtonInfoButton.getPropertyValue("WatchIndex");
                    // With the properties flag set, setThePropText fills propText, which is
                    // appended at the end of the info text.
                    if(properties)
                        setThePropText();

                    // Location and size are divided by currentScaleHeight and rounded, and width
                    // and height are swapped at ±90 rotation. The image line takes the part
                    // between the first "/" and the first "." of ButtonFile, so "icons/play.png"
                    // shows as "play"; a name without "." makes Substring throw. The watch
                    // background is read from currentButton, which can differ from the hovered
                    // button while the image panel is open.
                    currentButtonInfoText = currentButtonInfoButton.ButtonName + " [" + currentButtonInfoButton.DeviceName + "]" +
                        "\r\nloc: x=" + Math.Round(Convert.ToDecimal(currentButtonInfoButton.Location.X/ configForm.currentScaleHeight), 0) + ",y=" + Math.Round(Convert.ToDecimal(currentButtonInfoButton.Location.Y / configForm.currentScaleHeight), 0) +
                        "\r\nsize: w=" + Math.Round(Convert.ToDecimal((Math.Abs(currentButtonInfoButton.rotation)==90?currentButtonInfoButton.Size.Height: currentButtonInfoButton.Size.Width) / configForm.currentScaleHeight), 0) + ",h=" + Math.Round(Convert.ToDecimal((Math.Abs(currentButtonInfoButton.rotation)==90?currentButtonInfoButton.Size.Width:currentButtonInfoButton.Size.Height) / configForm.currentScaleHeight), 0) + "\r\n" +
                        (currentButtonInfoButton.ButtonType.ToLower()!="slide" && currentButtonInfoButton.ButtonFile != null && currentButtonInfoButton.ButtonFile !=""?"image: " + currentButtonInfoButton.ButtonPack +
                        
                        "/\r\n" + currentButtonInfoButton.ButtonFile.Substring(0, currentButtonInfoButton.ButtonFile.IndexOf("."))
                        .Substring(currentButtonInfoButton.ButtonFile.IndexOf("/")+1) + "\r\n":"") +
                        (currentButtonInfoButton.TextLocation.Contains("disabled")?"-- DISABLED --\r\n":"") +
                        (DeviceConfig.instance.xmlParser.XmlIsDeviceTypeWatch()?
                        "WatchIndex: " + (watchIndex != ""?watchIndex:"--") +
                        (currentButton.altButtonFile !=null && currentButton.altButtonFile.StartsWith("^") && currentButton.altButtonFile != "^auto^"
                        ? "\r\nWatch background: " + currentButton.altButtonFile.Replace("^",""):"") +
                        "\r\n":"") +
                        (propText.Length >0? "\n" + propText:"");
                }
                // Called on every move, not just when the text changes, so the label follows the
                // cursor.
                ShowButtonInfo(currentButtonInfoButton, screenLoc);

                // Parent.Bounds is in the container's coordinates, so mouseLocation is taken from
                // the same container (group or layout) for the Contains test to be valid.
                Rectangle buttonBorder = ((Control)sender).Parent.Bounds;
                Point mouseLocation;

                if (((ImageButton)((Control)sender).Parent).GroupParent != null)
                    mouseLocation = ((ImageButton)((Control)sender).Parent).GroupParent.PointToClient(Control.MousePosition);
                else
                    mouseLocation = currentDeviceLayout.PointToClient(Control.MousePosition);
               
                // While a cloned button is being chosen, and for docked spin buttons, the cursor
                // is left as is and no resize edge is offered.
                if(choosingClonedButton || (((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "spin" && ((ImageButton)((Control)sender).Parent).IsDocked)) return;
               
                if (buttonBorder.Contains(mouseLocation))
                {
                    // An edge is only chosen when no move or resize is in progress, so a drag
                    // keeps its mode even if the cursor crosses other edges.
                    if (!movingButton && resizeButton == 0)
                    {
                        // Any rotated non-slide button, and a slide at an angle other than 0, ±90
                        // or ±180, gets only the move cursor. A non-slide at 90 passes this test
                        // and is move-only; a slide at 90 fails it and goes on to the edge checks.
                        if (((ImageButton)((Control)sender).Parent).Rotation !=0 &&
                            ((Math.Abs(((ImageButton)((Control)sender).Parent).Rotation) != 90 && Math.Abs(((ImageButton)((Control)sender).Parent).Rotation) != 180)
                            || ((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide"))
                        {
                            resizeButton = 0;
                            ((ImageButton)((Control)sender).Parent).Cursor = System.Windows.Forms.Cursors.SizeAll;
                        }
                        else if (mouseLocation.Y >= buttonBorder.Top && mouseLocation.Y <= buttonBorder.Top + buttonMoveGutter + 2 && mouseLocation.X <= buttonBorder.Right && mouseLocation.X >= buttonBorder.Right - buttonMoveGutter - 2)
                        {
                            // Corners are tested before edges with a gutter 2 pixels wider, and
                            // are never offered for slides. The codes are 5 for top-right, 6 for
                            // bottom-right, 7 for bottom-left and 8 for top-left.
                            if (((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                ((ImageButton)((Control)sender).Parent).Cursor = System.Windows.Forms.Cursors.SizeNESW;
                                // resizeButton is set only while the left button is down; hovering
                                // just shows the cursor.
                                if (e.Button == MouseButtons.Left) resizeButton = 5;
                            }
                        }
                        else if (mouseLocation.Y <= buttonBorder.Bottom && mouseLocation.Y >= buttonBorder.Bottom - buttonMoveGutter - 2 && mouseLocation.X <= buttonBorder.Right && mouseLocation.X >= buttonBorder.Right - buttonMoveGutter - 2)
                        {
                            if (((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                ((ImageButton)((Control)sender).Parent).Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                                if (e.Button == MouseButtons.Left) resizeButton = 6;
                            }
                        }
                        else if (mouseLocation.X >= buttonBorder.Left && mouseLocation.X <= buttonBorder.Left + buttonMoveGutter + 2 && mouseLocation.Y <= buttonBorder.Bottom && mouseLocation.Y >= buttonBorder.Bottom - buttonMoveGutter - 2)
                        {
                            if (((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                ((ImageButton)((Control)sender).Parent).Cursor = System.Windows.Forms.Cursors.SizeNESW;
                                if (e.Button == MouseButtons.Left) resizeButton = 7;
                            }
                        }
                        else if (mouseLocation.X >= buttonBorder.Left && mouseLocation.X <= buttonBorder.Left + buttonMoveGutter + 2 && mouseLocation.Y >= buttonBorder.Top && mouseLocation.Y <= buttonBorder.Top + buttonMoveGutter + 2)
                        {
                            if (((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                ((ImageButton)((Control)sender).Parent).Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                                if (e.Button == MouseButtons.Left) resizeButton = 8;
                            }
                        }
                        else if (mouseLocation.Y >= buttonBorder.Top && mouseLocation.Y <= buttonBorder.Top + buttonMoveGutter)
                        {
                            // The edge codes are 1 for top, 2 for bottom, 3 for left and 4 for
                            // right. A slide gets top and bottom only at ±90, and left and right
                            // only at 0 or ±180.
                            if ((((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "slide" && (((ImageButton)((Control)sender).Parent).rotation == 90 || ((ImageButton)((Control)sender).Parent).rotation == -90)) || ((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                ((ImageButton)((Control)sender).Parent).Cursor = System.Windows.Forms.Cursors.SizeNS;
                                if (e.Button == MouseButtons.Left) resizeButton = 1;
                            }
                        }
                        else if (mouseLocation.Y <= buttonBorder.Bottom && mouseLocation.Y >= buttonBorder.Bottom - buttonMoveGutter)
                        {
                            if ((((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "slide" && (((ImageButton)((Control)sender).Parent).rotation == 90 || ((ImageButton)((Control)sender).Parent).rotation == -90)) || ((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                ((ImageButton)((Control)sender).Parent).Cursor = System.Windows.Forms.Cursors.SizeNS;
                                if (e.Button == MouseButtons.Left) resizeButton = 2;
                            }
                        }
                        else if (mouseLocation.X >= buttonBorder.Left && mouseLocation.X <= buttonBorder.Left + buttonMoveGutter)
                        {
                            if ((((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "slide" && (((ImageButton)((Control)sender).Parent).rotation == 0 || ((ImageButton)((Control)sender).Parent).rotation == 180 || ((ImageButton)((Control)sender).Parent).rotation == -180)) || ((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                ((ImageButton)((Control)sender).Parent).Cursor = System.Windows.Forms.Cursors.SizeWE;
                                if (e.Button == MouseButtons.Left) resizeButton = 3;
                            }
                        }
                        else if (mouseLocation.X <= buttonBorder.Right && mouseLocation.X >= buttonBorder.Right - buttonMoveGutter)
                        {
                            if ((((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "slide" && (((ImageButton)((Control)sender).Parent).rotation == 0 || ((ImageButton)((Control)sender).Parent).rotation == 180 || ((ImageButton)((Control)sender).Parent).rotation == -180)) || ((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                ((ImageButton)((Control)sender).Parent).Cursor = System.Windows.Forms.Cursors.SizeWE;
                                if (e.Button == MouseButtons.Left) resizeButton = 4;
                            }
                        }
                        else if (resizeButton == 0)
                        {
                            ((ImageButton)((Control)sender).Parent).Cursor = System.Windows.Forms.Cursors.SizeAll;
                        }
                    }
                }
                else if (resizeButton == 0)
                {
                    ((ImageButton)((Control)sender).Parent).Cursor = System.Windows.Forms.Cursors.SizeAll;
                }
            }
            catch (Exception ex1)
            {
                // Any exception is written to the console and swallowed, leaving the label and
                // resize state as they were before it.
                Console.WriteLine(ex1.Message);
            }
        }

        /// <summary>
        /// Ends the hover feedback when the cursor leaves the button.
        /// </summary>
        private void newButton_MouseLeave(object sender, EventArgs e)
        {
            // propText is cleared so the next hover starts from a fresh property text.
            propText = "";
            // While the mouse is held, a drag or resize is under way, so the label and resize mode
            // are kept.
            if (!mouseIsDown)
            {
                HideButtonInfo();
                resizeButton = 0;
            }
        }

        private void HideButtonInfo()
        {
            lblButtonInfo.Visible = false;
            // Update repaints the invalidated area at once, so the hidden label disappears without
            // waiting for the next paint.
            currentDeviceLayout.Update();
        }

        private void ShowButtonInfo(ImageButton button, Point location)
        {
            try
            {
                // The return inside try also skips the final Update, so nothing is repainted while
                // info is suppressed.
                if (suppressButtonInfo) return;
                    lblButtonInfo.Text = currentButtonInfoText;
                // The label starts at the cursor's X, with its bottom edge 50 pixels above the
                // cursor.
                int displayXLocation = this.PointToClient(Control.MousePosition).X;
                int displayYLocation = this.PointToClient(Control.MousePosition).Y - lblButtonInfo.Height - 50;
                // If the label would cross the right edge (less the vertical scrollbar width when
                // it is visible), it is pinned 5 pixels inside. Width 800, scrollbar 17, label 200
                // and cursor X 700 give 900 > 783, so X becomes 578.
                if (this.PointToClient(Control.MousePosition).X + lblButtonInfo.Width > this.Width - (VerticalScroll.Visible?SystemInformation.VerticalScrollBarWidth:0))
                {
                    displayXLocation = this.Width - (VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0) - lblButtonInfo.Width - 5;

                }
                // When there is no room above the cursor, the label goes 50 pixels below it
                // instead.
                if(displayYLocation < 0)
                {
                    displayYLocation = this.PointToClient(Control.MousePosition).Y +50;
                }
                lblButtonInfo.Location = new System.Drawing.Point(displayXLocation,displayYLocation);
                // Colours and z-order are set only when the label first appears, not on every
                // move.
                if (!lblButtonInfo.Visible)
                {
                    lblButtonInfo.BackColor = Color.White;
                    lblButtonInfo.ForeColor = Color.Black;
                    lblButtonInfo.BringToFront();
                    lblButtonInfo.Visible = true;
                }
            }
            catch { }
            // Forces a repaint so the moved or newly shown label is drawn straight away.
            currentDeviceLayout.Update();
        }


    }
}
