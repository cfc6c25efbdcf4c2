/*
 * Handles pressing and dragging layout buttons in the designer: a press on a child control of an
 * ImageButton records where the button and the mouse started and picks one mode, which is a move,
 * a resize from one of eight edge or corner zones, or a rubber-band selection inside a group. A
 * mouse move then uses those recorded fields to compute the new position and passes it to
 * ResizeButton or MoveButton, or draws the selection rectangle and updates the shared
 * multiSelButtons list. State shared between the two handlers includes buttonLocation,
 * mouseLocation, resizeButton, movingButton, mouseIsDown and the static quickDrag, multiSelect and
 * multiSelButtons. With quickDrag on, a button's child controls are hidden for the drag and its
 * QuickDragging flag is set; a later move with quickDrag off shows them again and clears the flag.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TouchControl
{
    public partial class DeviceLayout : Panel
    {
        #region Variables

        #endregion Variables

        /// <summary>
        /// The sender is a child control inside an ImageButton, so every step works on
        /// sender.Parent. The order is fixed: hide contents for a quick drag, record the start
        /// anchor, leave early for docked spin buttons, then choose the gesture mode.
        /// </summary>
        private void newButtonControl_MouseDown(object sender, MouseEventArgs e)
        {
            // While a cloned button is being chosen, droppedItem is kept; any other press clears
            // it.
            if (!choosingClonedButton)
                droppedItem = null;
            // All selected buttons are hidden together only when the pressed button is itself in
            // the multi-selection; otherwise only the pressed button is hidden.
            if (quickDrag)
            {
                //Hide the contents of the dragged buttons while they are being moved.
                if (multiSelButtons.Count > 0 && ((ImageButton)((Control)sender).Parent).multiSelect)
                {
                    foreach (ImageButton btn in multiSelButtons)
                    {
                        // The button is made invisible while its children are switched off and
                        // then visible again, so it is redrawn without its contents.
                        btn.Visible = false;
                        // QuickDragging marks which buttons have hidden contents; the MouseMove
                        // code relies on it to tell which buttons still need hiding and which need
                        // restoring.
                        btn.QuickDragging = true;
                        foreach (Control subControl in btn.Controls)
                            subControl.Visible = false;
                        btn.Visible = true;
                    }
                }
                else
                {
                    ((Control)sender).Parent.Visible = false;
                    ((ImageButton)((Control)sender).Parent).QuickDragging = true;
                    foreach (Control subControl in ((ImageButton)((Control)sender).Parent).Controls)
                        subControl.Visible = false;
                    ((Control)sender).Parent.Visible = true;
                }
            }
            // buttonLocation and mouseLocation form the anchor that MouseMove adds the mouse delta
            // to. The mouse is measured in the client coordinates of the container holding the
            // button, which is the group if there is one and otherwise the layout, the same space
            // as Location.
            buttonLocation = ((ImageButton)((Control)sender).Parent).Location;
            if (((ImageButton)((Control)sender).Parent).GroupParent != null)
                mouseLocation = ((ImageButton)((Control)sender).Parent).GroupParent.PointToClient(Control.MousePosition);
            else
                mouseLocation = currentDeviceLayout.PointToClient(Control.MousePosition);

            // A docked spin button gets its anchor recorded but no mode and no MouseMove handler;
            // MouseMove also returns early for it.
            if (((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "spin" && ((ImageButton)((Control)sender).Parent).IsDocked)
                return;

            // Only a left press starts a gesture. Because mouseIsDown is set before the handler is
            // attached, a further press does not attach newButtonControl_MouseMove again while the
            // flag stays true.
            if (e.Button == MouseButtons.Left && !this.mouseIsDown)
            {
                this.mouseIsDown = true;
                ((Control)sender).MouseMove += new MouseEventHandler(newButtonControl_MouseMove);

                // A group in drag-select mode starts a rubber-band selection instead of a move or
                // resize.
                if (((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "group" && ((ImageButton)((Control)sender).Parent).DragSelect)
                {
                    // The existing selection is cleared with multiSelect switched off. Turning
                    // multiSelect back on makes newButton_MouseMove return before reaching its
                    // move and resize code.
                    DeviceLayout.multiSelect = false;
                    this.clearMultiSelectButtons(null, null);
                    DeviceLayout.multiSelect = true;
                    ((ImageButton)((Control)sender).Parent).dragGraphics = Graphics.FromHwnd(((ImageButton)((Control)sender).Parent).Handle);
                    ((ImageButton)((Control)sender).Parent).dragPen = new Pen(Color.Magenta, 2);
                    ((ImageButton)((Control)sender).Parent).beginDragPoint = ((ImageButton)((Control)sender).Parent).PointToClient(Control.MousePosition);
                    ((ImageButton)((Control)sender).Parent).ButtonImage.Visible = false;
                    ((ImageButton)((Control)sender).Parent).Cursor = Cursors.Cross;
                    // Child ImageButtons are refreshed before the group itself so that the hidden
                    // group image and the children are redrawn first.
                    foreach (Control grpButton in ((Control)sender).Parent.Controls)
                    {
                        if (grpButton.GetType() == typeof(ImageButton))
                            grpButton.Refresh();
                    }
                    ((Control)sender).Parent.Refresh();
                    // DoEvents processes the pending repaints before returning, so the rubber band
                    // is drawn over an already repainted group.
                    Application.DoEvents();
                    return;
                }
                else
                {
                    // Bounds is in the coordinates of the button's container, and point is
                    // converted into that same space, so Contains compares like with like.
                    Rectangle square = ((Control)sender).Parent.Bounds;
                    Point point;
                    if (((ImageButton)((Control)sender).Parent).GroupParent != null)
                        point = ((ImageButton)((Control)sender).Parent).GroupParent.PointToClient(Control.MousePosition);
                    else
                        point = currentDeviceLayout.PointToClient(Control.MousePosition);
                    if (square.Contains(point))
                    {
                        // A rotated button can be resized only if it is a slide at rotation ±90 or
                        // ±180. For example, a slide at 45 degrees or any non-slide at 90 degrees
                        // is always moved as a whole.
                        if (((ImageButton)((Control)sender).Parent).Rotation != 0)
                        {
                            if (!(Math.Abs(((ImageButton)((Control)sender).Parent).Rotation) == 90
                                || Math.Abs(((ImageButton)((Control)sender).Parent).Rotation) == 180) ||
                                !(((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "slide"))
                            {
                                this.resizeButton = 0;
                                Cursor.Current = Cursors.SizeAll;
                                this.movingButton = true;
                                return;
                            }
                        }
                        // Corner zones are buttonMoveGutter+2 pixels square and are tested before
                        // the edges, so a point inside both gets the diagonal code (5 is
                        // top-right, 6 bottom-right, 7 bottom-left, 8 top-left). Example with a
                        // gutter of 5 and bounds L100 T50 R200 B150: the point (197,52) has Y in
                        // 50..57 and X in 193..200, which gives code 5.
                        if (point.Y >= square.Top && point.Y <= square.Top + this.buttonMoveGutter + 2 && point.X <= square.Right && point.X >= square.Right - this.buttonMoveGutter - 2)
                        {
                            // Slides ignore corner zones: a slide pressed there sets no code and
                            // does not enter move mode.
                            if (((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                Cursor.Current = Cursors.SizeNESW;
                                if (e.Button == MouseButtons.Left) this.resizeButton = 5;
                            }
                        }
                        else if (point.Y <= square.Bottom && point.Y >= square.Bottom - this.buttonMoveGutter - 2 && point.X <= square.Right && point.X >= square.Right - this.buttonMoveGutter - 2)
                        {
                            if (((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                Cursor.Current = Cursors.SizeNWSE;
                                if (e.Button == MouseButtons.Left) this.resizeButton = 6;
                            }
                        }
                        else if (point.X >= square.Left && point.X <= square.Left + this.buttonMoveGutter + 2 && point.Y <= square.Bottom && point.Y >= square.Bottom - this.buttonMoveGutter - 2)
                        {
                            if (((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                Cursor.Current = Cursors.SizeNESW;
                                if (e.Button == MouseButtons.Left) this.resizeButton = 7;
                            }
                        }
                        else if (point.X >= square.Left && point.X <= square.Left + this.buttonMoveGutter + 2 && point.Y >= square.Top && point.Y <= square.Top + this.buttonMoveGutter + 2)
                        {
                            if (((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                Cursor.Current = Cursors.SizeNWSE;
                                if (e.Button == MouseButtons.Left) this.resizeButton = 8;
                            }
                        }
                        else if (point.Y >= square.Top && point.Y <= square.Top + this.buttonMoveGutter)
                        {
                            // Edge zones are only buttonMoveGutter wide. In the example above,
                            // (150,53) gives top-edge code 1, while (150,56) falls through every
                            // edge test to the interior move. Slides accept top and bottom
                            // resizing only at rotation 90 or -90.
                            if ((((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "slide"
                                && (((ImageButton)((Control)sender).Parent).rotation == 90
                                || ((ImageButton)((Control)sender).Parent).rotation == -90))
                                || ((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                Cursor.Current = Cursors.SizeNS;
                                if (e.Button == MouseButtons.Left) this.resizeButton = 1;
                            }
                        }
                        else if (point.Y <= square.Bottom && point.Y >= square.Bottom - this.buttonMoveGutter)
                        {
                            // Bottom edge is code 2, with the same slide rotation rule as the top
                            // edge.
                            if ((((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "slide"
                                && (((ImageButton)((Control)sender).Parent).rotation == 90
                                || ((ImageButton)((Control)sender).Parent).rotation == -90))
                                || ((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                Cursor.Current = Cursors.SizeNS;
                                if (e.Button == MouseButtons.Left) this.resizeButton = 2;
                            }
                        }
                        else if (point.X >= square.Left && point.X <= square.Left + this.buttonMoveGutter)
                        {
                            // Left edge is code 3. Slides accept left and right resizing only at
                            // rotation 0 or ±180; any other button type always accepts it.
                            if ((((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "slide"
                                && (((ImageButton)((Control)sender).Parent).rotation == 0
                                || ((ImageButton)((Control)sender).Parent).rotation == 180
                                || ((ImageButton)((Control)sender).Parent).rotation == -180))
                                || ((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                Cursor.Current = Cursors.SizeWE;
                                if (e.Button == MouseButtons.Left) this.resizeButton = 3;
                            }
                        }
                        else if (point.X <= square.Right && point.X >= square.Right - this.buttonMoveGutter)
                        {
                            // Right edge is code 4, with the same slide rotation rule as the left
                            // edge.
                            if ((((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "slide"
                                && (((ImageButton)((Control)sender).Parent).rotation == 0
                                || ((ImageButton)((Control)sender).Parent).rotation == 180
                                || ((ImageButton)((Control)sender).Parent).rotation == -180))
                                || ((ImageButton)((Control)sender).Parent).ButtonType.ToLower() != "slide")
                            {
                                Cursor.Current = Cursors.SizeWE;
                                if (e.Button == MouseButtons.Left) this.resizeButton = 4;
                            }
                        }
                        else
                        {
                            // A point inside the button but outside every zone starts a move.
                            Cursor.Current = Cursors.SizeAll;
                            this.movingButton = true;
                            return;
                        }
                    }
                    else
                    {
                        // If the press point lies outside the bounds, the move cursor is shown
                        // only when no resize code has been set.
                        if (this.resizeButton == 0)
                        {
                            Cursor.Current = Cursors.SizeAll;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a mouse move over an ImageButton. A group in drag-select mode extends the rubber
        /// band; any other case moves or resizes the button using the anchor recorded at the press,
        /// then hides or restores contents depending on quickDrag.
        /// </summary>
        private void newButton_MouseMove(object sender, MouseEventArgs e)
        {
            //If this is a GroupBox with DragSelect enabled (meaning when the group button is in select mode and the user has
            //initiated the select mode for this particular group), provide the functionality for the multi-select drag
            if (currentButton.buttonType.ToLower() == "group" && currentButton.DragSelect)
            {
                // dragGraphics is created at the press. If it is missing, DragSelect is switched
                // off and control falls through to the move code below.
                if (e.Button == MouseButtons.Left)
                {
                    if (((ImageButton)sender).dragGraphics != null)
                    {
                        DeviceLayout.multiSelect = true;
                        ((ImageButton)sender).ButtonImage.Visible = false;
                        ((ImageButton)sender).dragGraphics.Clear(Color.Transparent);
                        ((ImageButton)sender).CurrentDragPoint = ((ImageButton)sender).PointToClient(Control.MousePosition);
                        // These four branches order the corners so FromLTRB always receives
                        // left<=right and top<=bottom. Example: begin (50,40) and current (20,70)
                        // match the third branch, which gives LTRB(20,40,50,70), a 30x30
                        // rectangle.
                        if (((ImageButton)sender).CurrentDragPoint.X >= ((ImageButton)sender).BeginDragPoint.X && ((ImageButton)sender).CurrentDragPoint.Y >= ((ImageButton)sender).BeginDragPoint.Y)
                            ((ImageButton)sender).DragRect = Rectangle.FromLTRB(((ImageButton)sender).BeginDragPoint.X, ((ImageButton)sender).BeginDragPoint.Y, ((ImageButton)sender).CurrentDragPoint.X, ((ImageButton)sender).CurrentDragPoint.Y);
                        else if (((ImageButton)sender).CurrentDragPoint.X >= ((ImageButton)sender).BeginDragPoint.X && ((ImageButton)sender).CurrentDragPoint.Y < ((ImageButton)sender).BeginDragPoint.Y)
                            ((ImageButton)sender).DragRect = Rectangle.FromLTRB(((ImageButton)sender).BeginDragPoint.X, ((ImageButton)sender).CurrentDragPoint.Y, ((ImageButton)sender).CurrentDragPoint.X, ((ImageButton)sender).BeginDragPoint.Y);
                        else if (((ImageButton)sender).CurrentDragPoint.X < ((ImageButton)sender).BeginDragPoint.X && ((ImageButton)sender).CurrentDragPoint.Y >= ((ImageButton)sender).BeginDragPoint.Y)
                            ((ImageButton)sender).DragRect = Rectangle.FromLTRB(((ImageButton)sender).CurrentDragPoint.X, ((ImageButton)sender).BeginDragPoint.Y, ((ImageButton)sender).BeginDragPoint.X, ((ImageButton)sender).CurrentDragPoint.Y);
                        else if (((ImageButton)sender).CurrentDragPoint.X < ((ImageButton)sender).BeginDragPoint.X && ((ImageButton)sender).CurrentDragPoint.Y < ((ImageButton)sender).BeginDragPoint.Y)
                            ((ImageButton)sender).DragRect = Rectangle.FromLTRB(((ImageButton)sender).CurrentDragPoint.X, ((ImageButton)sender).CurrentDragPoint.Y, ((ImageButton)sender).BeginDragPoint.X, ((ImageButton)sender).BeginDragPoint.Y);

                        ((ImageButton)sender).dragGraphics.DrawRectangle(((ImageButton)sender).dragPen, ((ImageButton)sender).dragRect);
                        // Because of the breaks, at most one child's selection changes per mouse
                        // event; the others are caught up on later moves.
                        foreach (Control buttonBox in ((Control)sender).Controls)
                        {
                            if (buttonBox.GetType() == typeof(ImageButton) && buttonBox != currentButton)
                            {
                                if (((ImageButton)buttonBox).VisibleInDesigner)
                                {
                                    if (((ImageButton)sender).DragRect.IntersectsWith(buttonBox.Bounds))
                                    {
                                        // A child that intersects but is already selected is
                                        // skipped, so it is never added to multiSelButtons twice.
                                        if (DeviceLayout.multiSelButtons.Contains((ImageButton)buttonBox) || ((ImageButton)buttonBox).multiSelect) continue;
                                        ((ImageButton)buttonBox).multiSelect = true;
                                        DeviceLayout.multiSelButtons.Add((ImageButton)buttonBox);
                                        buttonBox.Refresh();
                                        break;
                                    }
                                    else if (DeviceLayout.multiSelButtons.Contains((ImageButton)buttonBox) && ((ImageButton)buttonBox).multiSelect)
                                    {
                                        ((ImageButton)buttonBox).multiSelect = false;
                                        DeviceLayout.multiSelButtons.Remove((ImageButton)buttonBox);
                                        buttonBox.Refresh();
                                        break;
                                    }
                                }
                            }
                        }
                        // A rubber-band move never moves or resizes anything.
                        return;
                    }
                    else
                    {
                        // A drag-select group without drag graphics leaves drag-select mode, and
                        // this event is then handled as an ordinary move.
                        currentButton.DragSelect = false;
                    }
                }
                else
                    ((ImageButton)sender).Cursor = Cursors.Default;
            }
            else
            {
                ((ImageButton)sender).Cursor = Cursors.Default;
            }
            
            // No move or resize happens while a multi-selection is active or while the button-size
            // panel is shown.
            if (DeviceLayout.multiSelect || configForm.pnlSetButtonSize.Visible) return;
            
            if (DeviceLayout.multiSelect || configForm.pnlSetButtonSize.Visible) return;
            
            // Every path after this point must reach ResumeLayout, including the early return
            // below.
            currentDeviceLayout.SuspendLayout();
            // The new location is the start location plus how far the mouse has travelled.
            // Example: start (40,60), press mouse (50,70) and current mouse (65,68) give (55,58).
            int newButtonX = buttonLocation.X + (currentDeviceLayout.PointToClient(Control.MousePosition).X - mouseLocation.X);
            int newButtonY = buttonLocation.Y + (currentDeviceLayout.PointToClient(Control.MousePosition).Y - mouseLocation.Y);
            Point newButtonPoint = new Point(newButtonX, newButtonY);
            // The raw mouse point is passed to ResizeButton together with the shifted location.
            Point point = currentDeviceLayout.PointToClient(Control.MousePosition);
            // Cloned-button picking and docked spin buttons are never moved; layout is resumed
            // before returning to keep the suspend balanced.
            if (this.choosingClonedButton || (((ImageButton)sender).ButtonType.ToLower() == "spin" && ((ImageButton)sender).IsDocked)) { currentDeviceLayout.ResumeLayout(); return; }

            if (e.Button == MouseButtons.Left)
            {
                // The "*" marker is appended only once to the form title and the navigation label.
                if (!this.ConfigForm.Text.EndsWith("*"))
                {
                    this.ConfigForm.Text += "*";
                    this.ConfigForm.lblNavBar.Text += "*";
                }
                this.shouldSaveLayout = true;

                // resizeButton, set at the press, chooses the operation: 0 means move, 1 to 8 name
                // the edge or corner being dragged.
                if (this.resizeButton > 0)
                {
                    ResizeButton((ImageButton)sender, point, newButtonPoint);
                }
                else
                {
                    this.movingButton = true;
                    MoveButton((ImageButton)sender, newButtonPoint);
                }
            }
            // The layout is painted at the new position before any button contents are hidden or
            // shown again.
            currentDeviceLayout.Update();

            // Buttons that were pressed while quickDrag was off are hidden here once it is on; the
            // QuickDragging flag stops them being hidden again on every move.
            if (DeviceLayout.quickDrag)
            {
                if (DeviceLayout.multiSelButtons.Count > 0 && ((ImageButton)sender).multiSelect)
                {
                    foreach (ImageButton btn in DeviceLayout.multiSelButtons)
                    {
                        if (!btn.QuickDragging)
                        {
                            btn.Visible = false;
                            foreach (Control subControl in btn.Controls)
                                subControl.Visible = false;
                            btn.Visible = true;
                            btn.QuickDragging = true;
                        }
                    }
                }
                else if (!((ImageButton)sender).QuickDragging)
                {
                    ((ImageButton)sender).Visible = false;
                    foreach (Control subControl in ((ImageButton)sender).Controls)
                        subControl.Visible = false;
                    ((ImageButton)sender).Visible = true;
                    ((ImageButton)sender).QuickDragging = true;
                }
            }
            else
            {

                // With quickDrag off, only buttons still flagged QuickDragging get their contents
                // restored.
                if (DeviceLayout.multiSelButtons.Count > 0 && ((ImageButton)sender).multiSelect)
                {
                    foreach (ImageButton btn in DeviceLayout.multiSelButtons)
                    {
                        if (btn.QuickDragging)
                        {
                            btn.Update();
                            // This condition reduces to "not a group while groupEdit is on": such
                            // groups keep their children hidden, but their flag is still cleared.
                            if (!(btn.ButtonType.ToLower() == "group" && DeviceLayout.groupEdit) || btn.ButtonType.ToLower() != "group")
                            {
                                btn.SuspendLayout();
                                foreach (Control subControl in btn.Controls)
                                {
                                    subControl.Visible = true;
                                    subControl.Update();
                                }
                                btn.ResumeLayout();
                            }
                            // Clearing the flag stops later move events from restoring this button
                            // again.
                            btn.QuickDragging = false;
                        }
                    }
                }
                else if (((ImageButton)sender).QuickDragging)
                {
                    ((ImageButton)sender).Update();
                    // Same rule as for the multi-selection: the children are shown again unless
                    // this is a group while groupEdit is on.
                    if (!(((ImageButton)sender).ButtonType.ToLower() == "group" && DeviceLayout.groupEdit) || ((ImageButton)sender).ButtonType.ToLower() != "group")
                    {
                        ((ImageButton)sender).SuspendLayout();
                        foreach (Control subControl in ((ImageButton)sender).Controls)
                        {
                            subControl.Visible = true;
                            subControl.Update();
                        }
                        ((ImageButton)sender).ResumeLayout();
                    }
                    ((ImageButton)sender).QuickDragging = false;
                }
            }
            // This balances the SuspendLayout at the top of the move path.
            currentDeviceLayout.ResumeLayout();
        }
    }
}
