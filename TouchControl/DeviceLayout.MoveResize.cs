/*
 * Handles mouse-driven editing of ImageButton controls on a device layout panel. Moving the mouse
 * over a button's child control does one of three things: it rubber-band selects buttons inside a
 * group, it resizes the button from an edge or corner, or it moves the button, optionally snapped
 * to a grid. newButtonControl_MouseMove turns the cursor into group or layout coordinates and
 * passes it to ResizeButton or MoveButton, and MoveButton uses SnapToGrid. When the dragged button
 * belongs to the multiSelButtons list, the resize and move paths apply its change to every
 * selected button, and both set shouldSaveLayout and mark the config form's title and nav bar
 * label with an asterisk. The quickDrag flag hides a dragged button's child controls and later
 * shows them again.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TouchControl {
	public partial class DeviceLayout : Panel {
		#region Properties

		#endregion Properties

		/// <summary>
		/// Grows or shrinks the button by one step per call. Which edge or corner changes depends
		/// on resizeButton, and whether it grows or shrinks depends on whether the cursor has
		/// passed that edge outward or come back inside it. Values 1 to 4 move the top, bottom,
		/// left and right edge; 5 to 8 move the top-right, bottom-right, bottom-left and top-left
		/// corners. Any other value changes nothing. movePoint is the cursor position that
		/// newButtonControl_MouseMove computes in group or layout client coordinates.
		/// </summary>
		private void ResizeButton(ImageButton button, Point movePoint, Point newPoint) {
			int moveAmt;
			int minSize;
			// bigJump gives coarse steps of 20 px with a 20 px floor; otherwise steps are 1 px
			// with a 10 px floor. The floor is tested before a shrink, so in bigJump mode a 21 px
			// height passes the test (21 > 20) and shrinks once to 1 px.
			if (bigJump) {
				moveAmt = 20;
				minSize = 20;
			}
			else {
				moveAmt = 1;
				minSize = 10;
			}
			switch (resizeButton) {
				case 1:
					// Top edge: the cursor must be at least one step above Top before the button
					// grows, so smaller movements do nothing. Top and Height change by the same
					// amount, which keeps the bottom edge fixed; for example, Top 100, Height 50
					// and step 1 give Top 99, Height 51.
					if (movePoint.Y <= button.Top - moveAmt) { // The mouse is moving up
						// If the dragged button is part of the multi-selection, every button in
						// multiSelButtons gets the same change; otherwise only the dragged button
						// changes.
						if (multiSelButtons.Count > 0 && button.multiSelect) {
							foreach (ImageButton multiSelButton in multiSelButtons) {
								// SuspendLayout/ResumeLayout bracket the paired position and size
								// changes so the button lays out its children once after both are
								// set.
								multiSelButton.SuspendLayout();
								multiSelButton.Top -= moveAmt;
								multiSelButton.Height += moveAmt;
								// With constrainProportions the width gets the same pixel step as
								// the height, an equal amount and not a scaled one. Left does not
								// change, so the width grows to the right.
								if (constrainProportions) {
									multiSelButton.Width += moveAmt;
								}

								multiSelButton.ResumeLayout();
								multiSelButton.Invalidate();
							}
						}
						else {
							button.SuspendLayout();
							button.Top -= moveAmt;
							button.Height += moveAmt;
							if (constrainProportions) {
								button.Width += moveAmt;
							}

							button.ResumeLayout();
						}

						// This flag feeds the asterisk update at the end of the method.
						shouldSaveLayout = true;
					}
					else if (movePoint.Y >= button.Top + buttonMoveGutter + moveAmt) { // The mouse is moving down
						// The floor is checked only on the dragged button, so smaller selected
						// buttons still shrink by the step. shouldSaveLayout is set even when the
						// floor blocks the shrink.
						if (button.Height > minSize) {
							if (multiSelButtons.Count > 0 && button.multiSelect) {
								foreach (ImageButton multiSelButton in multiSelButtons) {
									multiSelButton.SuspendLayout();
									multiSelButton.Height -= moveAmt;
									multiSelButton.Top += moveAmt;
									if (constrainProportions) {
										multiSelButton.Width -= moveAmt;
									}

									multiSelButton.ResumeLayout();
									multiSelButton.Invalidate();
								}
							}
							else {
								button.SuspendLayout();
								button.Height -= moveAmt;
								button.Top += moveAmt;
								if (constrainProportions) {
									button.Width -= moveAmt;
								}

								button.ResumeLayout();
							}
						}
						shouldSaveLayout = true;
					}
					break;
				// Bottom edge: only Height changes and Top stays put. The outward test compares
				// the cursor with Bottom, and the inward test subtracts the gutter from Bottom.
				case 2:
					if (movePoint.Y >= button.Bottom + moveAmt) { // The mouse is moving down
						if (multiSelButtons.Count > 0 && button.multiSelect) {
							foreach (ImageButton multiSelButton in multiSelButtons) {
								multiSelButton.SuspendLayout();
								multiSelButton.Height += moveAmt;
								if (constrainProportions) {
									multiSelButton.Width += moveAmt;
								}

								multiSelButton.ResumeLayout();
								multiSelButton.Invalidate();
							}
						}
						else {
							button.SuspendLayout();
							button.Height += moveAmt;
							if (constrainProportions) {
								button.Width += moveAmt;
							}

							button.ResumeLayout();
						}

						shouldSaveLayout = true;
					}
					else if (movePoint.Y <= button.Bottom - buttonMoveGutter - moveAmt) { // The mouse is moving up
						if (button.Height > minSize) {
							if (multiSelButtons.Count > 0 && button.multiSelect) {
								foreach (ImageButton multiSelButton in multiSelButtons) {
									multiSelButton.SuspendLayout();
									multiSelButton.Height -= moveAmt;
									if (constrainProportions) {
										multiSelButton.Width -= moveAmt;
									}

									multiSelButton.ResumeLayout();
									multiSelButton.Invalidate();
								}
							}
							else {
								button.SuspendLayout();
								button.Height -= moveAmt;
								if (constrainProportions) {
									button.Width -= moveAmt;
								}

								button.ResumeLayout();
							}
						}
						shouldSaveLayout = true;
					}
					break;
				// Left edge mirrors the top-edge case on the X axis. Left and Width change
				// together so the right edge stays fixed, and constrainProportions adjusts Height,
				// which grows downward from the top.
				case 3:
					if (movePoint.X <= button.Left - moveAmt) { //The mouse is moving left
						if (multiSelButtons.Count > 0 && button.multiSelect) {
							foreach (ImageButton multiSelButton in multiSelButtons) {
								multiSelButton.SuspendLayout();
								multiSelButton.Left -= moveAmt;
								multiSelButton.Width += moveAmt;
								if (constrainProportions) {
									multiSelButton.Height += moveAmt;
								}

								multiSelButton.ResumeLayout();
								multiSelButton.Invalidate();
							}
						}
						else {
							button.SuspendLayout();
							button.Left -= moveAmt;
							button.Width += moveAmt;
							if (constrainProportions) {
								button.Height += moveAmt;
							}

							button.ResumeLayout();
						}

						shouldSaveLayout = true;
					}
					else if (movePoint.X >= button.Left + buttonMoveGutter + moveAmt) { //The mouse is moving right
						if (button.Width > minSize) {
							if (multiSelButtons.Count > 0 && button.multiSelect) {
								foreach (ImageButton multiSelButton in multiSelButtons) {
									multiSelButton.SuspendLayout();
									multiSelButton.Width -= moveAmt;
									multiSelButton.Left += moveAmt;
									if (constrainProportions) {
										multiSelButton.Height -= moveAmt;
									}

									multiSelButton.ResumeLayout();
									multiSelButton.Invalidate();
								}
							}
							else {
								button.SuspendLayout();
								button.Width -= moveAmt;
								button.Left += moveAmt;
								if (constrainProportions) {
									button.Height -= moveAmt;
								}

								button.ResumeLayout();
							}

						}
						shouldSaveLayout = true;
					}
					break;
				// Right edge mirrors the bottom-edge case: only Width changes.
				case 4:
					if (movePoint.X >= button.Right + moveAmt) { //The mouse is moving right
						if (multiSelButtons.Count > 0 && button.multiSelect) {
							foreach (ImageButton multiSelButton in multiSelButtons) {
								multiSelButton.SuspendLayout();
								multiSelButton.Width += moveAmt;
								if (constrainProportions) {
									multiSelButton.Height += moveAmt;
								}

								multiSelButton.ResumeLayout();
								multiSelButton.Invalidate();
							}
						}
						else {
							button.SuspendLayout();
							button.Width += moveAmt;
							if (constrainProportions) {
								button.Height += moveAmt;
							}

							button.ResumeLayout();
						}

						shouldSaveLayout = true;
					}
					else if (movePoint.X <= button.Right - buttonMoveGutter - moveAmt) { //The mouse is moving left
						if (button.Width > minSize) {
							if (multiSelButtons.Count > 0 && button.multiSelect) {
								foreach (ImageButton multiSelButton in multiSelButtons) {
									multiSelButton.SuspendLayout();
									multiSelButton.Width -= moveAmt;
									if (constrainProportions) {
										multiSelButton.Height -= moveAmt;
									}

									multiSelButton.ResumeLayout();
									multiSelButton.Invalidate();
								}
							}
							else {
								button.SuspendLayout();
								button.Width -= moveAmt;
								if (constrainProportions) {
									button.Height -= moveAmt;
								}

								button.ResumeLayout();
							}

						}
						shouldSaveLayout = true;
					}
					break;
				// Top-right corner: the vertical part follows the top-edge rules and the
				// horizontal part follows the right-edge rules. No corner case applies
				// constrainProportions. The horizontal test is a separate if, so a diagonal drag
				// changes both axes in one call.
				case 5:
					if (movePoint.Y <= button.Top - moveAmt) { // The mouse is moving up
						if (multiSelButtons.Count > 0 && button.multiSelect) {
							foreach (ImageButton multiSelButton in multiSelButtons) {
								multiSelButton.SuspendLayout();
								multiSelButton.Top = (multiSelButton.Top - moveAmt);
								multiSelButton.Height = multiSelButton.Height + moveAmt;
								multiSelButton.ResumeLayout();
								multiSelButton.Invalidate();
							}
						}
						else {
							button.SuspendLayout();
							button.Top -= moveAmt;
							button.Height += moveAmt;
							button.ResumeLayout();
						}
										
						shouldSaveLayout = true;
					}
					else if (movePoint.Y >= button.Top + buttonMoveGutter + moveAmt) { // The mouse is moving down
						if (button.Height > minSize) {
							if (multiSelButtons.Count > 0 && button.multiSelect) {
								foreach (ImageButton multiSelButton in multiSelButtons) {
									multiSelButton.SuspendLayout();
									multiSelButton.Height = multiSelButton.Height - moveAmt;
									multiSelButton.Top = multiSelButton.Top + moveAmt;
									multiSelButton.ResumeLayout();
									multiSelButton.Invalidate();
								}
							}
							else {
								button.SuspendLayout();
								button.Height -= moveAmt;
								button.Top += moveAmt;
								button.ResumeLayout();
							}
						}
						shouldSaveLayout = true;
					}
					// The vertical step above does not change Left or Width, so this test still
					// compares against the same Right.
					if (movePoint.X >= button.Right + moveAmt) { //The mouse is moving right
						if (multiSelButtons.Count > 0 && button.multiSelect) {
							foreach (ImageButton multiSelButton in multiSelButtons) {
								multiSelButton.Width = multiSelButton.Width + moveAmt;
								multiSelButton.Invalidate();
							}
						}
						else {
							button.Width += moveAmt;
						}

						shouldSaveLayout = true;
					}
					else if (movePoint.X <= button.Right - buttonMoveGutter - moveAmt) { //The mouse is moving left
						if (button.Width > minSize) {
							if (multiSelButtons.Count > 0 && button.multiSelect) {
								foreach (ImageButton multiSelButton in multiSelButtons) {
									multiSelButton.Width = multiSelButton.Width - moveAmt;
									multiSelButton.Invalidate();
								}
							}
							else {
								button.Width -= moveAmt;
							}
						}
						shouldSaveLayout = true;
					}
					break;
				// Bottom-right corner: both axes change only size, never position, so Top and Left
				// stay fixed.
				case 6:
					if (movePoint.Y >= button.Bottom + moveAmt) { // The mouse is moving down
						if (multiSelButtons.Count > 0 && button.multiSelect) {
							foreach (ImageButton multiSelButton in multiSelButtons) {
								multiSelButton.Height = multiSelButton.Height + moveAmt;
								multiSelButton.Invalidate();
							}
						}
						else {
							button.Height += moveAmt;
						}

						shouldSaveLayout = true;
					}
					else if (movePoint.Y <= button.Bottom - buttonMoveGutter - moveAmt) { // The mouse is moving up
						if (button.Height > minSize) {
							if (multiSelButtons.Count > 0 && button.multiSelect) {
								foreach (ImageButton multiSelButton in multiSelButtons) {
									multiSelButton.Height = multiSelButton.Height - moveAmt;
									multiSelButton.Invalidate();
								}
							}
							else {
								button.Height -= moveAmt;
							}
						}
						shouldSaveLayout = true;
					}
					if (movePoint.X >= button.Right + moveAmt) { //The mouse is moving right
						if (multiSelButtons.Count > 0 && button.multiSelect) {
							foreach (ImageButton multiSelButton in multiSelButtons) {
								multiSelButton.Width = multiSelButton.Width + moveAmt;
								multiSelButton.Invalidate();
							}
						}
						else {
							button.Width += moveAmt;
						}

						shouldSaveLayout = true;
					}
					else if (movePoint.X <= button.Right - buttonMoveGutter - moveAmt) { //The mouse is moving left
						if (button.Width > minSize) {
							if (multiSelButtons.Count > 0 && button.multiSelect) {
								foreach (ImageButton multiSelButton in multiSelButtons) {
									multiSelButton.Width = multiSelButton.Width - moveAmt;
									multiSelButton.Invalidate();
								}
							}
							else {
								button.Width -= moveAmt;
							}
						}
						shouldSaveLayout = true;
					}
					break;
				// Bottom-left corner: the height changes from the bottom, while a left-side step
				// shifts Left and Width together.
				case 7:
					if (movePoint.Y >= button.Bottom + moveAmt) { // The mouse is moving down
						if (multiSelButtons.Count > 0 && button.multiSelect) {
							foreach (ImageButton multiSelButton in multiSelButtons) {
								multiSelButton.Height = multiSelButton.Height + moveAmt;
								multiSelButton.Invalidate();
							}
						}
						else {
							button.Height += moveAmt;
						}

						shouldSaveLayout = true;
					}
					else if (movePoint.Y <= button.Bottom - buttonMoveGutter - moveAmt) { // The mouse is moving up
						if (button.Height > minSize) {
							if (multiSelButtons.Count > 0 && button.multiSelect) {
								foreach (ImageButton multiSelButton in multiSelButtons) {
									multiSelButton.Height = multiSelButton.Height - moveAmt;
									multiSelButton.Invalidate();
								}
							}
							else {
								button.Height -= moveAmt;
							}
						}
						shouldSaveLayout = true;
					}
					if (movePoint.X <= button.Left - moveAmt) { //The mouse is moving left
						if (multiSelButtons.Count > 0 && button.multiSelect) {
							foreach (ImageButton multiSelButton in multiSelButtons) {
								multiSelButton.SuspendLayout();
								multiSelButton.Left = multiSelButton.Left - moveAmt;
								multiSelButton.Width = multiSelButton.Width + moveAmt;
								multiSelButton.ResumeLayout();
								multiSelButton.Invalidate();
							}
						}
						else {
							button.SuspendLayout();
							button.Left -= moveAmt;
							button.Width += moveAmt;
							button.ResumeLayout();
						}

						shouldSaveLayout = true;
					}
					else if (movePoint.X >= button.Left + buttonMoveGutter + moveAmt) { //The mouse is moving right
						if (button.Width > minSize) {
							if (multiSelButtons.Count > 0 && button.multiSelect) {
								foreach (ImageButton multiSelButton in multiSelButtons) {
									multiSelButton.SuspendLayout();
									multiSelButton.Width = multiSelButton.Width - moveAmt;
									multiSelButton.Left = multiSelButton.Left + moveAmt;
									multiSelButton.ResumeLayout();
									multiSelButton.Invalidate();
								}
							}
							else {
								button.SuspendLayout();
								button.Width -= moveAmt;
								button.Left += moveAmt;
								button.ResumeLayout();
							}
						}
						shouldSaveLayout = true;
					}
					break;
				// Top-left corner: Top/Height and Left/Width both change as pairs, which keeps the
				// bottom-right corner fixed.
				case 8:
					if (movePoint.Y <= button.Top - moveAmt) { // The mouse is moving up
						if (multiSelButtons.Count > 0 && button.multiSelect) {
							foreach (ImageButton multiSelButton in multiSelButtons) {
								multiSelButton.SuspendLayout();
								multiSelButton.Top = multiSelButton.Top - moveAmt;
								multiSelButton.Height = multiSelButton.Height + moveAmt;
								multiSelButton.ResumeLayout();
								multiSelButton.Invalidate();
							}
						}
						else {
							button.SuspendLayout();
							button.Top -= moveAmt;
							button.Height += moveAmt;
							button.ResumeLayout();
						}

						shouldSaveLayout = true;
					}
					else if (movePoint.Y >= button.Top + buttonMoveGutter + moveAmt) { // The mouse is moving down
						if (button.Height > minSize) {
							if (multiSelButtons.Count > 0 && button.multiSelect) {
								foreach (ImageButton multiSelButton in multiSelButtons) {
									multiSelButton.SuspendLayout();
									multiSelButton.Height = multiSelButton.Height - moveAmt;
									multiSelButton.Top = multiSelButton.Top + moveAmt;
									multiSelButton.ResumeLayout();
									multiSelButton.Invalidate();
								}
							}
							else {
								button.SuspendLayout();
								button.Height -= moveAmt;
								button.Top += moveAmt;
								button.ResumeLayout();
							}
						}
						shouldSaveLayout = true;
					}
					if (movePoint.X <= button.Left - moveAmt) { //The mouse is moving left
						if (multiSelButtons.Count > 0 && button.multiSelect) {
							foreach (ImageButton multiSelButton in multiSelButtons) {
								multiSelButton.SuspendLayout();
								multiSelButton.Left = multiSelButton.Left - moveAmt;
								multiSelButton.Width = multiSelButton.Width + moveAmt;
								multiSelButton.ResumeLayout();
								multiSelButton.Invalidate();
							}
						}
						else {
							button.SuspendLayout();
							button.Left -= moveAmt;
							button.Width += moveAmt;
							button.ResumeLayout();
						}

						shouldSaveLayout = true;
					}
					else if (movePoint.X >= button.Left + buttonMoveGutter + moveAmt) { //The mouse is moving right
						if (button.Width > minSize) {
							if (multiSelButtons.Count > 0 && button.multiSelect) {
								foreach (ImageButton multiSelButton in multiSelButtons) {
									multiSelButton.SuspendLayout();
									multiSelButton.Width = multiSelButton.Width - moveAmt;
									multiSelButton.Left = multiSelButton.Left + moveAmt;
									multiSelButton.ResumeLayout();
									multiSelButton.Invalidate();
								}
							}
							else {
								button.SuspendLayout();
								button.Width -= moveAmt;
								button.Left += moveAmt;
								button.ResumeLayout();
							}
						}
						shouldSaveLayout = true;
					}
					break;
			}
			// The EndsWith check adds the asterisk to the title and nav bar label only once,
			// however many steps follow. This method sets shouldSaveLayout but never clears it.
			if (shouldSaveLayout && !ConfigForm.Text.EndsWith("*")) {
				ConfigForm.Text = ConfigForm.Text + "*";
				ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
			}
			// At a rotation of 90 or -90, ButtonWidth/ButtonHeight take the control's Height and
			// Width swapped; for example, Width 40 and Height 100 at -90 store ButtonWidth 100 and
			// ButtonHeight 40. Only the dragged button's values are set, even during a
			// multi-selection resize.
			if (Math.Abs(button.Rotation) == 90) {
				button.ButtonWidth = button.Height;
				button.ButtonHeight = button.Width;
			}
			else {
				button.ButtonWidth = button.Width;
				button.ButtonHeight = button.Height;
			}
		}

		/// <summary>
		/// Places the button on the grid point nearest newPoint on each axis, with a remainder of
		/// half a cell or more rounding up to the next line. With snapGridSize 10, X 37 has
		/// remainder 7 and snaps to 40, while X 32 snaps to 30. snapGridSize must be nonzero,
		/// because % by zero throws DivideByZeroException.
		/// </summary>
		private void SnapToGrid(ImageButton button, Point newPoint) {
			int snapPointX = newPoint.X;
			int snapPointY = newPoint.Y;
			int remainderX = newPoint.X % snapGridSize;
			int remainderY = newPoint.Y % snapGridSize;
			// For a negative coordinate C#'s % gives a negative remainder, which always takes the
			// lower branch. With a grid of 10, X -3 has remainder -3 and snaps to 0.
			if (remainderX >= snapGridSize / 2) { // point is closer to the right
				snapPointX = (int)Math.Round((double)(newPoint.X), 0) + snapGridSize - remainderX;
			}
			else if (remainderX < snapGridSize / 2) { // point is closer to the left
				snapPointX = (int)Math.Round((double)(newPoint.X), 0) - remainderX;
			}

			if (remainderY >= snapGridSize / 2) { // point is closer to the bottom
				snapPointY = (int)Math.Round((double)(newPoint.Y), 0) + snapGridSize - remainderY;
			}
			else if (remainderY < snapGridSize / 2) { // point is closer to the top
				snapPointY = (int)Math.Round((double)(newPoint.Y), 0) - remainderY;
			}
			button.Location = new Point(snapPointX, snapPointY);
		}

		/// <summary>
		/// Moves the dragged button, or the whole selection it belongs to, so that the dragged
		/// button's top-left corner heads to newPoint. For a selection every member gets the same
		/// delta, so the members keep their spacing unless snapping rounds them to different lines.
		/// A lone button is placed without the panel-bounds check.
		/// </summary>
		private void MoveButton(ImageButton button, Point newPoint) {
			int moveX;
			int moveY;
			if (snapToGrid) {
				moveX = newPoint.X - button.Location.X;
				// The delta is newPoint minus the dragged button's location; for example, location
				// (100,40) and newPoint (112,38) give (12,-2).
				moveY = newPoint.Y - button.Location.Y;
				// don't let movement push anything out of the parent panel
				if (multiSelButtons.Count > 0 && button.multiSelect) {
					// don't let movement push any buttons out of the parent panel
					foreach (ImageButton multiSelButton in multiSelButtons) {
						// If any selected button would cross an edge of currentDeviceLayout, that
						// axis's delta drops to 0 for the whole selection, so the selection stops
						// at the edge as one piece. A resulting Left or Top of exactly 0 also
						// counts as outside. Example: panel width 300, X 250, Width 40 and moveX
						// 15 give 305 > 300, so moveX becomes 0.
						if (multiSelButton.Location.X + moveX <= 0 || multiSelButton.Location.X + moveX + multiSelButton.Width > currentDeviceLayout.Width) {
							moveX = 0;
						}
						if (multiSelButton.Location.Y + moveY <= 0 || multiSelButton.Location.Y + moveY + multiSelButton.Height > currentDeviceLayout.Height) {
							moveY = 0;
						}
					}

					foreach (ImageButton multiSelButton in multiSelButtons) {
						// When a selected button's GroupParent is also selected, the group parent
						// is moved instead and the child itself is left where it is.
						if (multiSelButton.GroupParent != null && multiSelButton.GroupParent.multiSelect) {
							SnapToGrid(multiSelButton.groupParent, new Point(multiSelButton.GroupParent.Location.X + moveX, multiSelButton.GroupParent.Location.Y + moveY));
							multiSelButton.GroupParent.Invalidate();
						}
						else {
							// Each member is snapped on its own, so members that were off the grid
							// can end up at different offsets from one another.
							SnapToGrid(multiSelButton, new Point(multiSelButton.Location.X + moveX, multiSelButton.Location.Y + moveY));
							multiSelButton.Invalidate();
						}
					}
				}
				else {
					// A single button snaps straight from newPoint, with no bounds check.
					SnapToGrid(button, newPoint);
				}
				shouldSaveLayout = true;
			}
			else {
				moveX = newPoint.X - button.Location.X;
				moveY = newPoint.Y - button.Location.Y;
				// don't let movement push anything out of the parent panel
				if (multiSelButtons.Count > 0 && button.multiSelect) {
					foreach (ImageButton multiSelButton in multiSelButtons) {
						if (multiSelButton.Location.X + moveX <= 0 || multiSelButton.Location.X + moveX + multiSelButton.Width > currentDeviceLayout.Width) {
							moveX = 0;
						}
						if (multiSelButton.Location.Y + moveY <= 0 || multiSelButton.Location.Y + moveY + multiSelButton.Height > currentDeviceLayout.Height) {
							moveY = 0;
						}
					}

					foreach (ImageButton multiSelButton in multiSelButtons) {
						if (multiSelButton.GroupParent != null && multiSelButton.GroupParent.multiSelect) {
							multiSelButton.GroupParent.Location = new Point(multiSelButton.GroupParent.Location.X + moveX, multiSelButton.GroupParent.Location.Y + moveY);
							multiSelButton.GroupParent.Invalidate();
						}
						else {
							multiSelButton.Location = new Point(multiSelButton.Location.X + moveX, multiSelButton.Location.Y + moveY);
							multiSelButton.Invalidate();
						}
					}
				}
				else {
					// Without snapping, a single button is placed exactly at newPoint.
					button.Location = new Point(newPoint.X, newPoint.Y);
				}
				shouldSaveLayout = true;
			}
			if (shouldSaveLayout && !ConfigForm.Text.EndsWith("*")) {
				ConfigForm.Text = ConfigForm.Text + "*";
				ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
			}
			// Copies the new location into the size panel's Left/Top fields only when no
			// multi-selection exists. NumericUpDown.Value throws ArgumentOutOfRangeException if
			// the location lies outside the control's Minimum/Maximum.
			if (configForm.pnlSetButtonSize.Visible && multiSelButtons.Count == 0) {
				configForm.nudSetButtonLeft.Value = button.Location.X;
				configForm.nudSetButtonTop.Value = button.Location.Y;
			}
		}

		/// <summary>
		/// Handles mouse moves over a control inside an ImageButton; sender's Parent is the button
		/// being edited. Each move becomes a rubber-band selection, a resize or a move, and
		/// afterwards the button's child controls are hidden or shown for quick dragging.
		/// buttonLocation and mouseLocation act as the drag origin: the new position is the button
		/// origin plus the cursor's travel since mouseLocation.
		/// </summary>
		private void newButtonControl_MouseMove(object sender, MouseEventArgs e) {
			// Rubber-band selection applies only while currentButton is of type "group" (compared
			// through ToLower), DragSelect is on and the left button is held.
			if (currentButton.buttonType.ToLower() == "group" && currentButton.DragSelect && e.Button == MouseButtons.Left) {
				if (((ImageButton)((Control)sender).Parent).dragGraphics != null) {
					// multiSelect stays true after this call, and the check after this block then
					// stops every later move or resize while it remains true.
					multiSelect = true;
					((ImageButton)((Control)sender).Parent).dragGraphics.Clear(Color.Transparent);
					((ImageButton)((Control)sender).Parent).CurrentDragPoint = ((ImageButton)((Control)sender).Parent).PointToClient(Control.MousePosition);
					// The four branches order the start and current points so Rectangle.FromLTRB
					// always gets left <= right and top <= bottom, whichever way the cursor moved.
					// For example, begin (50,50) and current (20,80) take the third branch and
					// give LTRB (20,50,50,80).
					if (((ImageButton)((Control)sender).Parent).CurrentDragPoint.X >= ((ImageButton)((Control)sender).Parent).BeginDragPoint.X && ((ImageButton)((Control)sender).Parent).CurrentDragPoint.Y >= ((ImageButton)((Control)sender).Parent).BeginDragPoint.Y) {
						((ImageButton)((Control)sender).Parent).DragRect = Rectangle.FromLTRB(((ImageButton)((Control)sender).Parent).BeginDragPoint.X, ((ImageButton)((Control)sender).Parent).BeginDragPoint.Y, ((ImageButton)((Control)sender).Parent).CurrentDragPoint.X, ((ImageButton)((Control)sender).Parent).CurrentDragPoint.Y);
					}
					else if (((ImageButton)((Control)sender).Parent).CurrentDragPoint.X >= ((ImageButton)((Control)sender).Parent).BeginDragPoint.X && ((ImageButton)((Control)sender).Parent).CurrentDragPoint.Y < ((ImageButton)((Control)sender).Parent).BeginDragPoint.Y) {
						((ImageButton)((Control)sender).Parent).DragRect = Rectangle.FromLTRB(((ImageButton)((Control)sender).Parent).BeginDragPoint.X, ((ImageButton)((Control)sender).Parent).CurrentDragPoint.Y, ((ImageButton)((Control)sender).Parent).CurrentDragPoint.X, ((ImageButton)((Control)sender).Parent).BeginDragPoint.Y);
					}
					else if (((ImageButton)((Control)sender).Parent).CurrentDragPoint.X < ((ImageButton)((Control)sender).Parent).BeginDragPoint.X && ((ImageButton)((Control)sender).Parent).CurrentDragPoint.Y >= ((ImageButton)((Control)sender).Parent).BeginDragPoint.Y) {
						((ImageButton)((Control)sender).Parent).DragRect = Rectangle.FromLTRB(((ImageButton)((Control)sender).Parent).CurrentDragPoint.X, ((ImageButton)((Control)sender).Parent).BeginDragPoint.Y, ((ImageButton)((Control)sender).Parent).BeginDragPoint.X, ((ImageButton)((Control)sender).Parent).CurrentDragPoint.Y);
					}
					else if (((ImageButton)((Control)sender).Parent).CurrentDragPoint.X < ((ImageButton)((Control)sender).Parent).BeginDragPoint.X && ((ImageButton)((Control)sender).Parent).CurrentDragPoint.Y < ((ImageButton)((Control)sender).Parent).BeginDragPoint.Y) {
						((ImageButton)((Control)sender).Parent).DragRect = Rectangle.FromLTRB(((ImageButton)((Control)sender).Parent).CurrentDragPoint.X, ((ImageButton)((Control)sender).Parent).CurrentDragPoint.Y, ((ImageButton)((Control)sender).Parent).BeginDragPoint.X, ((ImageButton)((Control)sender).Parent).BeginDragPoint.Y);
					}
					((ImageButton)((Control)sender).Parent).dragGraphics.DrawRectangle(((ImageButton)((Control)sender).Parent).dragPen, ((ImageButton)((Control)sender).Parent).dragRect);
					// Only exact ImageButton children of the group take part; GetType() equality
					// excludes subclasses, and currentButton and buttons hidden in the designer
					// are skipped. Each is added to or removed from multiSelButtons as the
					// rectangle covers or leaves it, and the Contains checks keep duplicates out
					// of the list.
					foreach (Control controlInPanel in ((Control)sender).Parent.Controls) {
						if (controlInPanel.GetType() == typeof(ImageButton) && controlInPanel != currentButton && ((ImageButton)controlInPanel).VisibleInDesigner) {
							if (((ImageButton)((Control)sender).Parent).DragRect.IntersectsWith(controlInPanel.Bounds)) {
								if (!multiSelButtons.Contains((ImageButton)controlInPanel)) {
									((ImageButton)controlInPanel).multiSelect = true;
									multiSelButtons.Add((ImageButton)controlInPanel);
									controlInPanel.Refresh();
								}
							}
							else {
								if (multiSelButtons.Contains((ImageButton)controlInPanel)) {
									((ImageButton)controlInPanel).multiSelect = false;
									multiSelButtons.Remove((ImageButton)controlInPanel);
									controlInPanel.Refresh();
								}
							}
						}
					}
					// Returning here keeps a selecting drag from also moving or resizing the
					// group.
					return;
				}
				else {
					// Without drag graphics, drag selection is switched off and the handler goes
					// on to normal moving.
					currentButton.DragSelect = false;
					((ImageButton)((Control)sender).Parent).Cursor = Cursors.Default;
				}
			}
			// Nothing is moved or resized while multiSelect is set or while the size panel is
			// open.
			if (multiSelect || configForm.pnlSetButtonSize.Visible) {
				return;
			}
			// The layout is suspended before positions are read; the cloned-button path below
			// resumes it before returning.
			currentDeviceLayout.SuspendLayout();
			int x;
			int y;
			// Inside a group the cursor is measured in the GroupParent's client space, otherwise
			// in the layout's. For example, buttonLocation (100,40), mouseLocation (110,45) and
			// cursor (130,50) give a new location of (120,45).
			if (((ImageButton)((Control)sender).Parent).GroupParent != null) {
				x = buttonLocation.X + (((ImageButton)((Control)sender).Parent).GroupParent.PointToClient(Control.MousePosition).X - mouseLocation.X);
				y = buttonLocation.Y + (((ImageButton)((Control)sender).Parent).GroupParent.PointToClient(Control.MousePosition).Y - mouseLocation.Y);
			}
			else {
				x = buttonLocation.X + (currentDeviceLayout.PointToClient(Control.MousePosition).X - mouseLocation.X);
				y = buttonLocation.Y + (currentDeviceLayout.PointToClient(Control.MousePosition).Y - mouseLocation.Y);
			}
			Point newPoint = new Point(x, y);
			Point newMovePoint;
			// newMovePoint is the raw cursor in the same space, which ResizeButton compares
			// against the button's edges.
			if (((ImageButton)((Control)sender).Parent).GroupParent != null) {
				newMovePoint = ((ImageButton)((Control)sender).Parent).GroupParent.PointToClient(Control.MousePosition);
			}
			else {
				newMovePoint = currentDeviceLayout.PointToClient(Control.MousePosition);
			}
			// While choosingClonedButton is set, the mouse move is ignored.
			if (choosingClonedButton) {
				currentDeviceLayout.ResumeLayout();
				return;
			}
			if (e.Button == MouseButtons.Left) {
				// A nonzero resizeButton means an edge or corner is held, so the move becomes a
				// resize. Otherwise the button moves only if movingButton is set and the computed
				// point differs from its current location.
				if (resizeButton > 0) {
					ResizeButton((ImageButton)((Control)sender).Parent, newMovePoint, newPoint);
				}
				else {
					if (!(((ImageButton)((Control)sender).Parent).Location.X == newPoint.X && ((ImageButton)((Control)sender).Parent).Location.Y == newPoint.Y)) {
						if (movingButton) {
							MoveButton((ImageButton)((Control)sender).Parent, newPoint);
						}
					}
				}
			}
			// quickDrag hides each dragged button's children once, with QuickDragging as the guard
			// so later moves do not repeat it. The button itself is hidden while its children are
			// hidden and then shown again.
			if (quickDrag) {
				if (multiSelButtons.Count > 0 && ((ImageButton)((Control)sender).Parent).multiSelect) {
					foreach (ImageButton multiSelButton in multiSelButtons) {
						if (!multiSelButton.QuickDragging) {
							multiSelButton.Visible = false;
							foreach (object control in multiSelButton.Controls) {
								((Control)control).Visible = false;
							}
							multiSelButton.Visible = true;
							multiSelButton.QuickDragging = true;
						}
					}
				}
				else {
					if (!((ImageButton)((Control)sender).Parent).QuickDragging) {
						((Control)sender).Parent.Visible = false;
						foreach (object control in ((Control)sender).Parent.Controls) {
							((Control)control).Visible = false;
						}
						((Control)sender).Parent.Visible = true;
						((ImageButton)((Control)sender).Parent).QuickDragging = true;
					}
				}
			}
			else {
				// With quickDrag off, any button still marked QuickDragging is updated and its
				// children are shown and updated again, unless it is a "group" and groupEdit is
				// set, in which case they stay hidden. The flag is cleared either way.
				if (multiSelButtons.Count > 0 && ((ImageButton)((Control)sender).Parent).multiSelect) {
					foreach (ImageButton multiSelButton in multiSelButtons) {
						if (multiSelButton.QuickDragging) {
							((ImageButton)multiSelButton).Update();
							if (!(multiSelButton.ButtonType.ToLower() == "group" && groupEdit && multiSelButton.ButtonType.ToLower() == "group")) {
								multiSelButton.SuspendLayout();

								foreach (Control control in multiSelButton.Controls) {
									control.Visible = true;
									control.Update();
								}
								multiSelButton.ResumeLayout();
							}
							multiSelButton.QuickDragging = false;
						}
					}
				}
				else {
					// The same restore for a dragged button that is not part of a multi-selection.
					if (((ImageButton)((Control)sender).Parent).QuickDragging) {
						((Control)sender).Parent.Update();
						if (!(((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "group" && groupEdit && ((ImageButton)((Control)sender).Parent).ButtonType.ToLower() == "group")) {
							((Control)sender).Parent.SuspendLayout();
							foreach (Control control in ((Control)sender).Parent.Controls) {
								control.Visible = true;
								control.Update();
							}
							((Control)((Control)sender).Parent).ResumeLayout();
						}
						((ImageButton)((Control)sender).Parent).QuickDragging = false;
					}
				}
			}
		}
	}
}
