/*
 * Handles mouse release, drag-and-drop from the device list and hover feedback for the ImageButton
 * controls placed on the layout panel. SetButtonDelegates connects each new button, and its
 * ButtonImage child, to these handlers, and chooses the DragDrop handler from the button's type at
 * that moment. The handlers share layout-level state (quickDrag, mouseIsDown, movingButton,
 * resizeButton, multiSelButtons, groupEdit, currentButtonInfoButton, propText). The mouse-up
 * handlers clear that drag state, show child controls again and update spin buttons. The hover
 * handler builds the info text and sets resizeButton to a code from 1 to 8 for the edge or corner
 * under the pointer.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Resources;

namespace TouchControl
{
	public partial class DeviceLayout : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Runs when the button itself, not its image child, is released. It first makes child
		/// controls visible and refreshes them, for every selected button or only the sender. On a
		/// left release it ends the move or resize. Last, it re-reads the learned code of spin
		/// buttons and repaints them.
		/// </summary>
		private void newButton_MouseUp(object sender, MouseEventArgs e)
		{
            // Cleared on every release, whichever mouse button it was.
            quickDrag = false;
			// The whole selection is treated only when the released button carries its own
			// multiSelect flag; otherwise only the sender is touched.
			if (multiSelButtons.Count > 0 && ((ImageButton)sender).multiSelect)
			{
				foreach (ImageButton b in multiSelButtons)
				{
					b.Refresh();
					// Group buttons in group-edit mode keep their children's visibility as it is;
					// only the outer Refresh above runs for them.
					if (b.ButtonType.ToLower() == "group" && groupEdit && b.ButtonType.ToLower() == "group")
					{
						continue;
					}
					
					// Layout is suspended while the children are shown, then resumed once, so they
					// are not laid out one by one.
					b.SuspendLayout();
					foreach (Control c in b.Controls)
					{
						c.Visible = true;
						c.Refresh();
					}

					b.ResumeLayout();
				}
			}
			else
			{
				((ImageButton) sender).Refresh();
				// Same group-edit exception as the selection branch, applied to the sender alone.
				if (!(((ImageButton) sender).ButtonType.ToLower() == "group" && groupEdit && ((ImageButton) sender).ButtonType.ToLower() == "group"))
				{
                    ((ImageButton) sender).SuspendLayout();
					foreach (Control c in ((ImageButton) sender).Controls)
					{
					    c.Visible = true;
						c.Refresh();
					}
                    ((ImageButton) sender).ResumeLayout();
				}
			}
            // Only a left release ends a move or resize. resizeButton 0 means no edge or corner is
            // being dragged.
            if (e.Button == MouseButtons.Left)
            {
                // Only the per-drag newButton_MouseMove handler is detached here; the hover
                // handler newButton1_MouseMove attached in SetButtonDelegates stays subscribed.
                mouseIsDown = false;
				movingButton = false;
				resizeButton = 0;
                ((ImageButton)sender).MouseMove -= newButton_MouseMove;
                ((ImageButton)sender).ResumeLayout();
            }
           

			// The result of XmlGetLearnedCode is not kept here. In the selection branch every
			// selected button is repainted, but in the single branch only a spin button is.
			if (multiSelButtons.Count > 0 && ((ImageButton) sender).multiSelect)
			{
				foreach (ImageButton b in multiSelButtons)
				{
					if (b.ButtonType.ToLower() == "spin")
					{
						xmlParser.XmlGetLearnedCode(b.DeviceName, b.ButtonName);
					}
					b.Invalidate();
				}
			}
			else if (((ImageButton)sender).ButtonType.ToLower() == "spin")
			{
				xmlParser.XmlGetLearnedCode(((ImageButton)sender).DeviceName, ((ImageButton)sender).ButtonName);
                ((ImageButton)sender).Invalidate();

			}
		}

		/// <summary>
		/// Same role as newButton_MouseUp for a release on the ButtonImage child. The sender is the
		/// child, so its Parent is cast to ImageButton throughout. A left release on a group while
		/// the layout's multiSelect is set ends a rubber-band selection and returns early.
		/// Otherwise the handler shows children, clears drag state and stores the size of non-grid
		/// spin buttons.
		/// </summary>
		private void newButtonControl_MouseUp(object sender, MouseEventArgs e)
		{
            quickDrag = false;

         	// QuickDragging on the parent button is reset on every release.
         	if (((ImageButton)((Control)sender).Parent).QuickDragging)
			{
				((ImageButton)((Control)sender).Parent).QuickDragging = false;
			}

            if (e.Button == MouseButtons.Left)
            {
                mouseIsDown = false;
                ((Control)sender).MouseMove -= newButtonControl_MouseMove;
                ((ImageButton)((Control)sender).Parent).Cursor = Cursors.Default;

                // Here multiSelect is the layout's field, not the button's. The end point is
                // stored in the group's own coordinates, and the group's image is shown again.
                if (((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "group" && multiSelect)
                {
                    ((ImageButton)((Control)sender).Parent).DragSelect = false;
                    multiSelect = false;
                    ((ImageButton)((Control)sender).Parent).endDragPoint = ((ImageButton)((Control) sender).Parent).PointToClient(Control.MousePosition);
                    ((ImageButton)((Control)sender).Parent).Invalidate();
                    ((ImageButton)((Control)sender).Parent).ButtonImage.Visible = true;

                    // The Graphics and Pen used to draw the selection rectangle are disposed
                    // together and nulled, so the next drag-selection starts without them.
                    if (((ImageButton)((Control)sender).Parent).dragGraphics != null)
                    {
                        ((ImageButton)((Control)sender).Parent).dragGraphics.Dispose();
                        ((ImageButton)((Control)sender).Parent).dragPen.Dispose();
                        ((ImageButton)((Control)sender).Parent).dragGraphics = null;
                        ((ImageButton)((Control)sender).Parent).dragPen = null;
                    }

                    // Refreshing every child and then the group repaints over the rectangle drawn
                    // during the drag.
                    foreach (Control c in ((Control)sender).Parent.Controls)
                    {
                        c.Refresh();
                    }
                    ((Control)sender).Parent.Refresh();
                    this.currentDeviceLayout.ResumeLayout();
                    // Lets pending paint messages run before returning. The visibility and size
                    // steps below are skipped for this case.
                    Application.DoEvents();
                    
                    return;
                }
            }

			// Same visibility restore as in newButton_MouseUp, but driven by the parent button's
			// multiSelect flag.
			if (multiSelButtons.Count > 0 && ((ImageButton) ((Control) sender).Parent).multiSelect)
			{
				foreach (ImageButton b in multiSelButtons)
				{
					b.Refresh();
					if (b.ButtonType.ToLower() == "group" && groupEdit && b.ButtonType.ToLower() == "group")
					{
						continue;
					}

					b.SuspendLayout();
					foreach (Control c in b.Controls)
					{
                        c.Visible = true;
						c.Refresh();
					}

					b.ResumeLayout();
				}
			}
			else
			{
				((ImageButton) ((Control) sender).Parent).Refresh();
				if (!(((ImageButton) ((Control) sender).Parent).ButtonType.ToLower() == "group" && groupEdit && ((ImageButton) ((Control) sender).Parent).ButtonType.ToLower() == "group"))
				{
                    ((ImageButton)((Control)sender).Parent).SuspendLayout();
        			// Only children whose runtime type is exactly ImageButton are shown; other
        			// child controls, and subclasses of ImageButton, keep their visibility.
        			foreach (Control c in ((ImageButton) ((Control) sender).Parent).Controls)
					{
                        if (c.GetType() == typeof(ImageButton))
                        {
                            c.Visible = true;
                            c.Refresh();
                        }
					}
                    ((ImageButton)((Control)sender).Parent).ResumeLayout();
                }
			}

            // Second left-button block: mouseIsDown was already cleared above, and this one ends
            // the move or resize.
            if (e.Button == MouseButtons.Left)
            {
                movingButton = false;
				resizeButton = 0;
                ((Control)sender).MouseMove -= newButtonControl_MouseMove;
                ((Control)sender).Parent.ResumeLayout();
            }

			if (multiSelButtons.Count > 0 && ((ImageButton) ((Control) sender).Parent).multiSelect)
			{
				foreach (ImageButton b in multiSelButtons)
				{
					bool webLink = b.linkActivity.ToLower() != "freetext";

					// For spin buttons whose learned code does not end in "GRID"
					// (case-insensitive), the stored size is taken from the control's current
					// size. At rotation ±90 the control lies sideways, so width and height swap.
					// Example: a control 40 wide and 120 high at rotation 90 stores buttonWidth
					// 120 and buttonHeight 40.
					if (b.ButtonType.ToLower() == "spin" && xmlParser.XmlGetLearnedCode(b.DeviceName, b.ButtonName).ToUpper().EndsWith("GRID") == false)
					{
						if (Math.Abs(b.rotation) == 90)
						{
							b.buttonHeight = b.Width;
							b.buttonWidth = b.Height;
						}
						else
						{
							b.buttonHeight = b.Height;
							b.buttonWidth = b.Width;
						}
                        b.Invalidate();
					}
				}
			}
			else if (((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "spin" && !((ImageButton)((Control)sender).Parent).IsGrid)
			{
				// The single-button branch tests IsGrid instead of the learned code, then applies
				// the same ±90 swap.
				if (Math.Abs(((ImageButton) ((Control) sender).Parent).rotation) == 90)
				{
					((ImageButton) ((Control) sender).Parent).buttonHeight = ((ImageButton) ((Control) sender).Parent).Width;
					((ImageButton) ((Control) sender).Parent).buttonWidth = ((ImageButton) ((Control) sender).Parent).Height;
				}
				else
				{
					((ImageButton) ((Control) sender).Parent).buttonHeight = ((ImageButton) ((Control) sender).Parent).Height;
					((ImageButton) ((Control) sender).Parent).buttonWidth = ((ImageButton) ((Control) sender).Parent).Width;
				}

                ((ImageButton)((Control)sender).Parent).Invalidate();

            } 
			// Reached on every path except the group-selection return, which resumes layout
			// itself.
			currentDeviceLayout.ResumeLayout();
        }

		/// <summary>
		/// Sets the drop effect while a dragged item is over a button, and turns on the button's
		/// drag highlight through IsDragging.
		/// </summary>
		private void newButton_DragOver(object sender, DragEventArgs e)
		{
            // KeyState 8, 9 or 10 is Ctrl alone or with the left or right mouse button. Such drags
            // are refused on any target other than a group.
            if (((ImageButton)sender).ButtonType.ToLower() != "group" && e.KeyState >= 8 && e.KeyState <= 10)
			{
				e.Effect = DragDropEffects.None;
                return;
			}

			// On a watch device, list rows of type spin, slide, gp, client, listen, group or text
			// cannot go onto an existing button. Any other row, or data that is not a
			// ListViewItem, gets DragDropEffects.All.
			if (xmlParser.XmlIsDeviceTypeWatch() && e.Data.GetDataPresent(typeof (System.Windows.Forms.ListViewItem)) && (((ListViewItem) e.Data.GetData(typeof (System.Windows.Forms.ListViewItem))).SubItems[1].Text.ToLower() == "spin" || ((ListViewItem)e.Data.GetData(typeof(System.Windows.Forms.ListViewItem))).SubItems[1].Text.ToLower() == "slide" || ((ListViewItem)e.Data.GetData(typeof(System.Windows.Forms.ListViewItem))).SubItems[1].Text.ToLower() == "gp" || ((ListViewItem)e.Data.GetData(typeof(System.Windows.Forms.ListViewItem))).SubItems[1].Text.ToLower() == "client"
				|| ((ListViewItem)e.Data.GetData(typeof(System.Windows.Forms.ListViewItem))).SubItems[1].Text.ToLower() == "listen" || ((ListViewItem) e.Data.GetData(typeof (System.Windows.Forms.ListViewItem))).SubItems[1].Text.ToLower() == "group" ||
                ((ListViewItem)e.Data.GetData(typeof(System.Windows.Forms.ListViewItem))).SubItems[1].Text.ToLower() == "text"))
			{
				e.Effect = DragDropEffects.None;
			}
			else
			{
				e.Effect =  DragDropEffects.All;
			}

			// A non-label row dropped on a label is handed to layoutPanel_DragDrop at the end of the drop
			// instead of replacing the label.
			bool label = false;
			if (e.Data.GetDataPresent(typeof(System.Windows.Forms.ListViewItem)) && ((System.Windows.Forms.ListViewItem)e.Data.GetData(typeof(System.Windows.Forms.ListViewItem))).SubItems[1].Text.ToLower() != "label" && ((ImageButton)sender).ButtonType.ToLower() == "label")
				label = true;
			
			// && binds tighter than ||. So the highlight turns on when the button is not yet
			// highlighted, not gp, not web* and not a label receiving another row type. It also
			// turns on whenever the target is a label and KeyState is exactly 8.
			if (!((ImageButton)sender).IsDragging && ((ImageButton)sender).ButtonType.ToLower() != "gp" && !label && ((ImageButton)sender).ButtonType.ToLower().StartsWith("web") == false || (((ImageButton)sender).ButtonType.ToLower() == "label" && e.KeyState == 8))
			{
				((ImageButton)sender).IsDragging = true;
                ((ImageButton)sender).Invalidate();
			}
		}

		/// <summary>
		/// Leaving the button clears the highlight that DragOver set.
		/// </summary>
		private void newButton_DragLeave(object sender, EventArgs e)
		{
			((ImageButton)sender).IsDragging = false;
            ((ImageButton)sender).Invalidate();
        }

		/// <summary>
		/// Subscribed only for button types other than gp, group and web*. It replaces the target's
		/// name, device, type and options with the dropped list row once the user confirms.
		/// </summary>
		private void newButton_DragDrop(object sender, DragEventArgs e)
		{
			// Drops made with Ctrl held (KeyState 8 to 10) are ignored.
			if (e.KeyState >= 8 && e.KeyState <= 10)
				return;

			// Any other drop first clears the multi-selection.
			clearMultiSelectButtons(null, null);
			bool label = false;
			if (e.Data.GetDataPresent(typeof(System.Windows.Forms.ListViewItem)) && ((System.Windows.Forms.ListViewItem)e.Data.GetData(typeof(System.Windows.Forms.ListViewItem))).SubItems[1].Text.ToLower() != "label" && ((ImageButton)sender).ButtonType.ToLower() == "label")
				label = true;
			
			// Replacement applies to ordinary targets only. A label receiving a non-label row
			// skips it and is forwarded at the end instead.
			if (((ImageButton)sender).ButtonType.ToLower() != "gp" && !label && ((ImageButton)sender).ButtonType.ToLower() != "group" && ((ImageButton)sender).ButtonType.ToLower().StartsWith("web") == false)
			{
				// Only ListViewItem rows can replace a button.
				if (!e.Data.GetDataPresent(typeof (System.Windows.Forms.ListViewItem)))
					return;
				System.Windows.Forms.ListViewItem item =
					(System.Windows.Forms.ListViewItem) e.Data.GetData(typeof (System.Windows.Forms.ListViewItem));
				if (e.KeyState == 8)
				{
					// clone this new button
					choosingClonedButton = true;
					Cursor.Current = Cursors.Cross;
					configForm.pnlMain.Enabled = false;
					configForm.menuStrip1.Enabled = false;
					configForm.pnlNavBar.Enabled = false;
					configForm.pnlCloneButton.Visible = true;
					configForm.pnlCloneButton.BringToFront();
				}
				else if (MessageBox.Show("Do you want to replace this button:\n\n   " + ((ImageButton)sender).DeviceName + " - " + ((ImageButton)sender).ButtonName + "\n\nwith this button?\n\n   " + configForm.lstDevices.SelectedItems[0].Text + " - " + item.SubItems[0].Text, "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					((ImageButton)sender).ButtonName = item.SubItems[0].Text;
					((ImageButton)sender).DeviceName = configForm.lstDevices.SelectedItems[0].Text;
					((ImageButton)sender).Text = item.SubItems[0].Text;
					((ImageButton)sender).ShowLabel(((ImageButton)sender).TextLocation);
					((ImageButton)sender).ButtonType = item.SubItems[1].Text;
					((ImageButton)sender).LinkActivity = item.SubItems[12].Text;
					// The row supplies name (column 0), type (1) and link activity (12); the
					// device name comes from the row selected in configForm.lstDevices. Remote
					// host and port are read only from rows with more than 15 sub-items, and Props
					// only from rows with more than 18.
					if (item.SubItems.Count > 15)
					{
						((ImageButton)sender).RemoteHost = item.SubItems[15].Text;
						((ImageButton)sender).RemotePort = item.SubItems[16].Text;
					}
                    if (item.SubItems.Count > 18)
                    {
                        ((ImageButton)sender).Props = item.SubItems[18].Text;
                    }
					// Repeat is taken from column 13 unless the type is irc2 or the cell is empty;
					// a non-numeric value is swallowed and Repeat keeps its old value.
					if (((ImageButton)sender).ButtonType.ToLower() != "irc2" && item.SubItems[13].Text != "")
					{
						try
						{
							((ImageButton)sender).Repeat = Convert.ToInt32(item.SubItems[13].Text);
						}
						catch { }
					}

					// A trailing "*" is added once to the form title and the nav-bar label to mark
					// unsaved changes; shouldSaveLayout flags the layout for saving.
					if (configForm.Text.EndsWith("*") == false)
					{
						configForm.Text = configForm.Text + "*";
						configForm.lblNavBar.Text = configForm.lblNavBar.Text + "*";
					}
					shouldSaveLayout = true;
				}
			}
			((ImageButton)sender).IsDragging = false;
			((ImageButton)sender).Invalidate();

			// The highlight is cleared first, then the drop is passed to layoutPanel_DragDrop, so
			// the row is placed on the layout instead of replacing the label.
			if (label)
			{
                layoutPanel_DragDrop(sender, e);
                return;
            }
        }

        /// <summary>
        /// Each += adds a subscription, so calling this twice for one button would run every
        /// handler twice. The DragDrop handler is chosen from ButtonType at call time; changing the
        /// type later does not rewire it.
        /// </summary>
        internal void SetButtonDelegates(ImageButton newButton)
		{
            newButton.MouseDown += newButton_MouseDown;
            newButton.MouseUp += newButton_MouseUp;
            newButton.MouseClick += newButton_MouseClick;
            // This hover handler stays attached for the button's lifetime, unlike the per-drag
            // newButton_MouseMove that the mouse-up handlers detach.
            newButton.MouseMove += newButton1_MouseMove;
            newButton.MouseLeave += newButton_MouseLeave;

            newButton.ButtonImage.MouseDown += newButtonControl_MouseDown;
            newButton.ButtonImage.MouseUp += newButtonControl_MouseUp;
            newButton.ButtonImage.MouseClick += newButtonControl_MouseClick;
            newButton.ButtonImage.MouseDoubleClick += newButtonControl_MouseDoubleClick;
            newButton.ButtonImage.MouseMove += newButtonControl1_MouseMove;
            newButton.ButtonImage.MouseLeave += newButtonControl1_MouseLeave;

            newButton.DragOver += newButton_DragOver;
            newButton.DragLeave += newButton_DragLeave;
			if (newButton.ButtonType.ToLower() == "gp" || newButton.ButtonType.ToLower() == "group" || newButton.ButtonType.ToLower().StartsWith("web"))
			{
				newButton.DragDrop += layoutPanel_DragDrop;
			}
			else
			{
				newButton.DragDrop += newButton_DragDrop;
			}
		}
		protected override System.Drawing.Point ScrollToControl(Control activeControl)
        {
            // Returning the current location prevents the panel from
            // scrolling to the active control when the panel loses and regains focus
            try
            {
                return DisplayRectangle.Location;
            }
            catch { }
            // Used only if reading DisplayRectangle throws; the panel then reports the origin.
            return new System.Drawing.Point(0, 0);
        }
        /// <summary>
        /// Leaving the image child with no mouse button down hides the info panel and clears the
        /// hover state and any pending resize code. The parent's cursor is reset in every case.
        /// </summary>
        private void newButtonControl1_MouseLeave(object sender, System.EventArgs e)
        {
            if (!mouseIsDown)
            {
                propText = "";
                HideButtonInfo();
                currentButtonInfoButton = null;
                resizeButton = 0;
            }
            ((ImageButton)((Control)sender).Parent).Cursor = Cursors.Default;
        }



        /// <summary>
        /// Builds propText from the current info button's props string, rebuilds
        /// currentButtonInfoText and shows it at (0,0). Entries are separated by "[~]" and name
        /// from value by "[~~]". Example: "Color[~~]red[~]Size[~~]2" becomes "Properties:\nColor =
        /// red\nSize = 2\n\n".
        /// </summary>
        internal void setThePropText()
        {
            propText = "";
            // With properties off or no button under the pointer, propText stays empty.
            if (properties && currentButtonInfoButton != null)
            {
                string props = currentButtonInfoButton.props;

                if (props.Length > 0)
                {
                    propText = "Properties:\n";
                    string[] ss = {"[~]"};
                    foreach (string prop in props.Split(ss, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // "&" is doubled so a Windows Forms label shows it literally instead of as
                        // a mnemonic prefix, and a doubled backslash is reduced to one.
                        propText = propText + prop.Replace("[~~]", " = ").Replace("&", "&&").Replace("\\\\", "\\") + "\n";
                    }
                }
                if (propText.Length > 0)
                {
                    propText += "\n";
                }
            }

            if (currentButtonInfoButton != null)
            {
                // The watch-background part below reads currentButton, not
                // currentButtonInfoButton.
                string watchIndex = currentButtonInfoButton.getPropertyValue("WatchIndex");

                // Location and size are divided by configForm.currentScaleHeight and rounded, with
                // width and height swapped at rotation ±90. The image name is cut between the
                // first "/" and the first ".", so "set/blue.png" shows "blue". A watch device
                // shows "--" for an empty WatchIndex; a background appears when altButtonFile
                // starts with "^" and is not "^auto^", with the carets removed.
                currentButtonInfoText = currentButtonInfoButton.ButtonName + " [" + currentButtonInfoButton.DeviceName + "]" +
                                        "\r\nloc: x=" + Math.Round(Convert.ToDecimal(currentButtonInfoButton.Location.X / configForm.currentScaleHeight), 0) + ",y=" + Math.Round(Convert.ToDecimal(currentButtonInfoButton.Location.Y / configForm.currentScaleHeight), 0) +
                                        "\r\nsize: w=" + Math.Round(Convert.ToDecimal((Math.Abs(currentButtonInfoButton.rotation) == 90 ? currentButtonInfoButton.Size.Height : currentButtonInfoButton.Size.Width) / configForm.currentScaleHeight), 0) + ",h=" + Math.Round(Convert.ToDecimal((Math.Abs(currentButtonInfoButton.rotation) == 90 ? currentButtonInfoButton.Size.Width : currentButtonInfoButton.Size.Height) / configForm.currentScaleHeight), 0) +
                                        "\r\n" + (currentButtonInfoButton.ButtonType.ToLower() != "slide" && currentButtonInfoButton.ButtonFile != null && currentButtonInfoButton.ButtonFile != "" ? "image: " + currentButtonInfoButton.ButtonPack + "/\r\n" + currentButtonInfoButton.ButtonFile.Substring(0, currentButtonInfoButton.ButtonFile.IndexOf(".")).Substring(currentButtonInfoButton.ButtonFile.IndexOf("/") + 1) + "\r\n" : "") +
                                        (currentButtonInfoButton.TextLocation.Contains("disabled") ? "-- DISABLED --\r\n" : "") +
                                        (DeviceConfig.instance.xmlParser.XmlIsDeviceTypeWatch() ? "WatchIndex: " + (watchIndex != "" ? watchIndex : "--") + (currentButton.altButtonFile != null && currentButton.altButtonFile.StartsWith("^") && currentButton.altButtonFile != "^auto^" ? "\r\nWatch background: " + currentButton.altButtonFile.Replace("^", "") : "") + "\r\n" : "") +
                                        (propText.Length > 0 ? "\n" + propText : "");

                ShowButtonInfo(currentButtonInfoButton, new Point(0, 0));
            }
        }

        /// <summary>
        /// Hover handler for the button. It tracks the current button, focuses it, shows the info
        /// panel near the pointer, then chooses the resize cursor and, with the left button down,
        /// the resizeButton code.
        /// </summary>
        private void newButton1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // While the image-picker panel is open, currentButton stays on the button it was set
            // to before.
            if (!configForm.pnlButtonImageContainer.Visible)
            {
                currentButton = (ImageButton)sender;
            }
            if (!((ImageButton)sender).Focused)
            {
                ((ImageButton)sender).Refresh();
            }

            ((ImageButton)sender).Focus();

			// Pointer position in layout coordinates, shifted by half the button's size. A pointer
			// at (200,150) over an 80x40 button gives (160,130).
			System.Drawing.Point dataLoc = new System.Drawing.Point(currentDeviceLayout.PointToClient(Control.MousePosition).X - ((ImageButton)sender).Size.Width / 2, currentDeviceLayout.PointToClient(Control.MousePosition).Y - ((ImageButton) sender).Size.Height / 2);

            // The info text is rebuilt only for a newly hovered button or while the left button is
            // held; otherwise the cached text is shown again.
            if (currentButtonInfoButton != (ImageButton)sender || e.Button == MouseButtons.Left)
            {
                currentButtonInfoButton = (ImageButton)sender;
                if (properties)
                {
                    setThePropText();
                }

                string watchIndex = currentButtonInfoButton.getPropertyValue("WatchIndex");

                currentButtonInfoText = currentButtonInfoButton.ButtonName + " [" + currentButtonInfoButton.DeviceName + "]" +
                                        "\r\nloc: x=" + Math.Round(Convert.ToDecimal(currentButtonInfoButton.Location.X / configForm.currentScaleHeight), 0) + ",y=" + Math.Round(Convert.ToDecimal(currentButtonInfoButton.Location.Y / configForm.currentScaleHeight), 0) +
                                        "\r\nsize: w=" + Math.Round(Convert.ToDecimal((Math.Abs(currentButtonInfoButton.rotation) == 90 ? currentButtonInfoButton.Size.Height : currentButtonInfoButton.Size.Width) / configForm.currentScaleHeight), 0) + ",h=" + Math.Round(Convert.ToDecimal((Math.Abs(currentButtonInfoButton.rotation) == 90 ? currentButtonInfoButton.Size.Width : currentButtonInfoButton.Size.Height) / configForm.currentScaleHeight), 0) +
                                        "\r\n" + (currentButtonInfoButton.ButtonType.ToLower() != "slide" && currentButtonInfoButton.ButtonFile != null && currentButtonInfoButton.ButtonFile != "" ? "image: " + currentButtonInfoButton.ButtonPack + "/\r\n" + currentButtonInfoButton.ButtonFile.Substring(0, currentButtonInfoButton.ButtonFile.IndexOf(".")).Substring(currentButtonInfoButton.ButtonFile.IndexOf("/") + 1) + "\r\n" : "") + 
                                        (currentButtonInfoButton.TextLocation.Contains("disabled") ? "-- DISABLED --\r\n" : "") +
										(DeviceConfig.instance.xmlParser.XmlIsDeviceTypeWatch() ? "WatchIndex: " + (watchIndex != "" ? watchIndex : "--") + (currentButton.altButtonFile != null && currentButton.altButtonFile.StartsWith("^") && currentButton.altButtonFile != "^auto^" ? "\r\nWatch background: " + currentButton.altButtonFile.Replace("^", "") : "")  + "\r\n" : "" ) + 
										(propText.Length > 0 ? "\n" + propText : "");

			}

			ShowButtonInfo(currentButtonInfoButton, dataLoc);

            Rectangle rect;
            Point p;

            rect = ((Control) sender).Bounds;
            p = currentDeviceLayout.PointToClient(Control.MousePosition);

			// In clone-choosing mode, and for docked spin buttons, the cursor and resize code are
			// left unchanged.
			if (choosingClonedButton || (((ImageButton)sender).ButtonType.ToLower() == "spin" && ((ImageButton)sender).IsDocked))
			{
				// no resizing docked spins...
				return;
			}

			if (rect.Contains(p))
			{
				// the mouse is in the control

				if (movingButton || Convert.ToBoolean(resizeButton))
				{

				}
				else
				{
					// Rotated buttons can only be moved; only slides at ±90 or ±180 go on to the
					// edge tests. A label at 45 degrees gets SizeAll and resizeButton 0.
					if (((ImageButton)sender).Rotation != 0 && !((Math.Abs(((ImageButton)sender).Rotation) == 90 || Math.Abs(((ImageButton)sender).Rotation) == 180) && ((ImageButton)sender).ButtonType.ToLower() == "slide"))
					{
						resizeButton = 0;
						Cursor.Current = Cursors.SizeAll;
						return;
					}

					// Corner bands are buttonMoveGutter + 2 pixels deep on each axis, and edge
					// bands are buttonMoveGutter deep. Corners are tested first, so they win where
					// bands overlap. Codes: 1 top, 2 bottom, 3 left, 4 right, 5 top-right, 6
					// bottom-right, 7 bottom-left, 8 top-left.
					if (p.Y >= rect.Top && p.Y <= rect.Top + buttonMoveGutter + 2 && p.X <= rect.Right && p.X >= rect.Right - buttonMoveGutter - 2) // top-right
					{
						// A slide in a corner band gets neither a cursor nor a code, because the
						// edge tests that follow are else-branches.
						if (((ImageButton)sender).ButtonType.ToLower() != "slide")
						{
                            Cursor.Current = Cursors.SizeNESW;
							// A code is stored only while the left button is down; plain hovering
							// changes just the cursor.
							if (e.Button == MouseButtons.Left)
							{
								resizeButton = 5;
							}
						}
                    }
					else if (p.Y <= rect.Bottom && p.Y >= rect.Bottom - buttonMoveGutter - 2 && p.X <= rect.Right && p.X >= rect.Right - buttonMoveGutter - 2) // bottom-right
					{
						if (((ImageButton) sender).ButtonType.ToLower() != "slide")
						{
                            Cursor.Current = Cursors.SizeNWSE;
							if (e.Button == MouseButtons.Left)
							{
								resizeButton = 6;
							}
						}
                    }
					else if (p.X >= rect.Left && p.X <= rect.Left + buttonMoveGutter + 2 && p.Y <= rect.Bottom && p.Y >= rect.Bottom - buttonMoveGutter - 2) // bottom-left
					{
						if (((ImageButton)sender).ButtonType.ToLower() != "slide")
						{
                            Cursor.Current = Cursors.SizeNESW;
							if (e.Button == MouseButtons.Left)
							{
								resizeButton = 7;
							}
						}
                    }
					else if (p.X >= rect.Left && p.X <= rect.Left + buttonMoveGutter + 2 && p.Y >= rect.Top && p.Y <= rect.Top + buttonMoveGutter + 2) // top-left
					{
						if (((ImageButton)sender).ButtonType.ToLower() != "slide")
						{
                            Cursor.Current = Cursors.SizeNWSE;
							if (e.Button == MouseButtons.Left)
							{
								resizeButton = 8;
							}
						}
                    }
					else if (p.Y >= rect.Top && p.Y <= rect.Top + buttonMoveGutter)
					{
						// top
						if ((((ImageButton)sender).ButtonType.ToLower() == "slide" && (((ImageButton)sender).rotation == 90 || ((ImageButton)sender).rotation == -90)) || ((ImageButton)sender).ButtonType.ToLower() != "slide")
						{
                            // Slides resize only along their long axis: top and bottom only at
                            // rotation 90 or -90.
                            Cursor.Current = Cursors.SizeNS;
							if (e.Button == MouseButtons.Left)
							{
								resizeButton = 1;
							}
						}
                    }
					else if (p.Y <= rect.Bottom && p.Y >= rect.Bottom - buttonMoveGutter)
					{
						// bottom
						if ((((ImageButton)sender).ButtonType.ToLower() == "slide" && (((ImageButton)sender).rotation == 90 || ((ImageButton)sender).rotation == -90)) || ((ImageButton)sender).ButtonType.ToLower() != "slide")
                        {
                            Cursor.Current = Cursors.SizeNS;
							if (e.Button == MouseButtons.Left)
							{
								resizeButton = 2;
							}
						}
                    }
					else if (p.X >= rect.Left && p.X <= rect.Left + buttonMoveGutter)
					{
						// left
						if ((((ImageButton)sender).ButtonType.ToLower() == "slide" && (((ImageButton)sender).rotation == 0 || ((ImageButton)sender).rotation == 180 || ((ImageButton)sender).rotation == -180)) || ((ImageButton)sender).ButtonType.ToLower() != "slide")
						{
                            // Left and right edges resize slides only at rotation 0, 180 or -180.
                            Cursor.Current = Cursors.SizeWE;
							if (e.Button == MouseButtons.Left)
							{
								resizeButton = 3;
							}
						}
                    }
					else if (p.X <= rect.Right && p.X >= rect.Right - buttonMoveGutter)
					{
						// right
						if ((((ImageButton)sender).ButtonType.ToLower() == "slide" && (((ImageButton)sender).rotation == 0 || ((ImageButton)sender).rotation == 180 || ((ImageButton)sender).rotation == -180)) || ((ImageButton)sender).ButtonType.ToLower() != "slide")
						{
                            Cursor.Current = Cursors.SizeWE;
							if (e.Button == MouseButtons.Left)
							{
								resizeButton = 4;
							}
						}
                    }
					else if (resizeButton == 0)
					{
						// Pointer inside the button but in no band: the move cursor is shown.
						Cursor.Current = Cursors.SizeAll;
					}
				}
			}
            else if (resizeButton == 0)
            {
                // the mouse is outside the control
                Cursor.Current = Cursors.SizeAll;
            }
        }
    }
}
