/*
 * Acts as the design surface for one device's activity layout: a black, double-buffered panel
 * whose child ImageButton controls are selected, hidden, shown and pasted through static state in
 * DeviceLayout and the shared DeviceLayout.instance and DeviceConfig.instance objects. A
 * left-button drag runs MouseDown, then MouseMove, then MouseUp: the first creates the Graphics
 * and pen, the second draws the selection rectangle and keeps DeviceLayout.multiSelButtons in step
 * with it, and the third disposes both. Holding O hides outlines and holding G enters group edit,
 * each until the key is released; P toggles property text and V pastes. A right click builds a
 * fresh context menu whose handlers write settings through xmlParser and mark the layout unsaved
 * with a trailing asterisk.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Ionic.Zip;

namespace TouchControl
{
	/// <summary> 
	/// DeviceLayoutPanel is a layout panel that provides all of the positioning
	///		tools used to design a device layout.
	/// </summary>
	internal class DeviceLayoutPanel : Panel
	{
		#region --- private class variables ---
		/// <summary>
		/// Device name passed to the constructor; the properties below only expose the backing
		/// fields and add no checks.
		/// </summary>
		private string device;
        public bool HasAutoExec
        {
            get { return hasAutoExec; }
            set { hasAutoExec = value; }
        }
        private string backgroundImageName;
        public bool HasAutoAppear
        {
            get { return hasAutoAppear; }
            set { hasAutoAppear = value; }
        }
        public bool HasAutoResume
        {
            get { return hasAutoResume; }
            set { hasAutoResume = value; }
        }
        public bool HasAutoExit
        {
            get { return hasAutoExit; }
            set { hasAutoExit = value; }
        }
		/// <summary>
		/// Starting size of the panel in pixels; the constructor applies 322 by 420 before any
		/// layout is loaded.
		/// </summary>
		private int defaultWidth = 322;
		/// <summary>
		/// Snap menu item kept as a field because setSnapToGrid reads its Checked state to flip it;
		/// it is replaced on each right click.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem snapitem;
		private System.Windows.Forms.ToolStripMenuItem bgitem;
		private bool hasAutoExec = false;
        private bool hasAutoAppear = false;
        private bool hasAutoResume = false;
        private bool hasAutoExit = false;
		private int defaultHeight = 420;
		/// <summary>
		/// Client-space corner where the current left-button drag started, set in MouseDown and
		/// used as the fixed corner of dragRect.
		/// </summary>
		private Point beginDragPoint;
		private Point currentDragPoint;
		private Point endDragPoint;
		/// <summary>
		/// Last rectangle drawn during a drag, normalised so its left and top are never greater
		/// than its right and bottom; internal, so other code in the assembly can read it.
		/// </summary>
		internal Rectangle dragRect;
		/// <summary>
		/// Graphics and pen exist only for the length of one left-button drag: both are created in
		/// MouseDown and disposed in MouseUp.
		/// </summary>
		private Graphics g;
		private Pen mp;

		#endregion

		#region --- constructor ---

        public string BackgroundImageName
        {
            get { return backgroundImageName; }
            set { backgroundImageName = value; }
        }
        public string Device
        {
            get { return device; }
            set { device = value; }
        }
		/// <summary> 
		/// Constructs a DeviceLayoutPanel object.
		/// </summary>
		public DeviceLayoutPanel(string deviceName)
		{
			//store the device name
			device = deviceName;
			//turn double buffering on
			this.DoubleBuffered = true;
			// Set initial Location of the panel
			this.Location = new Point(0, 0);
			// Set initial size of the panel
			this.Size = new Size(defaultWidth, defaultHeight);
			// Set initial color of the panel
			this.BackColor = Color.Black;
			// UserPaint with AllPaintingInWmPaint and DoubleBuffer makes the panel paint itself in
			// WM_PAINT into an off-screen buffer, which keeps repaints during button moves from
			// flickering.
			BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// Setup the panel's draw and refresh styles
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			// Apply the new styles to this control
			UpdateStyles();
			// Invalidate queues a first repaint so the new styles and colour take effect before
			// the mouse and size handlers below are attached.
			Invalidate();

			// Add Mouseclick to DeviceLayoutPanel
			MouseClick += new MouseEventHandler(DeviceLayoutPanel_MouseClick);

			//Add mouse move and drag 
			this.MouseMove += new MouseEventHandler(DeviceLayoutPanel_MouseMove);

			// Add an event handler for when size changes
			SizeChanged += new EventHandler(DeviceLayoutPanel_SizeChanged);

			//wire up mouse down for dragging rectangle to select buttons
			this.MouseDown += new MouseEventHandler(DeviceLayoutPanel_MouseDown);
			//wire up mouse up to remove rectangle invalidate device layout & set multisel button visibility to false
			this.MouseUp += new MouseEventHandler(DeviceLayoutPanel_MouseUp);
			//set causes validation to false (when true, click event lost)
			this.CausesValidation = false;
		}

		#endregion

		#region --- event handlers ---
		/// <summary>
		/// Ends a left-button drag: repaints the panel and the layout to wipe the rectangle drawn
		/// straight on the window, and refreshes groups only if MouseMove actually switched on
		/// multi-select.
		/// </summary>
		private void DeviceLayoutPanel_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.Invalidate();
				DeviceLayout.instance.Invalidate();
				// Selected buttons stay in multiSelButtons after release; only the multiSelect
				// flag is cleared, so the selection survives for later commands.
				if (DeviceLayout.multiSelect == true)
				{
					DeviceLayout.instance.refreshAllGroups();
				}
				DeviceLayout.multiSelect = false;
				// g is null only if no left MouseDown has happened yet; after disposal the field
				// keeps its old reference until the next MouseDown replaces it.
				if (g != null)
				{
					endDragPoint = PointToClient(MousePosition);
					g.Dispose();
					mp.Dispose();
				}
			}
		}
		/// <summary>
		/// Starts a left-button drag by dropping any earlier selection, then taking a Graphics for
		/// the window handle so the rectangle can be drawn outside OnPaint.
		/// </summary>
		private void DeviceLayoutPanel_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// clear any multi select buttons
				DeviceLayout.instance.clearMultiSelectButtons(null, null);

				//establish drawing surface and pen
				g = Graphics.FromHwnd(this.Handle);
				// Magenta, two pixels wide; this pen is disposed in MouseUp together with g.
				mp = new Pen(Color.Magenta, 2.0F);
				// get beginning point of rectangle
				beginDragPoint = PointToClient(MousePosition);
			}
		}

		/// <summary>
		/// During a left-button drag, redraws the selection rectangle and rebuilds the selection
		/// from it on every move; without the left button held it does nothing beyond the mode
		/// check.
		/// </summary>
		private void DeviceLayoutPanel_MouseMove(object sender, MouseEventArgs e)
		{

			// In the custom add-button mode the panel only shows a cross cursor and the next click
			// places a button, so no selection rectangle is drawn.
			if (DeviceConfig.instance.addAllButtonsMode == (int)DeviceConfig.AddAllButtonsModes.udAddAllButtonsModeCustomDS)
			{
				//establish cross hair for designating location
				Cursor.Current = Cursors.Cross;
				//if direct add button process, then return
				return;
			}

			//if left mouse button pressed draw selection rectangle
			if (e.Button == MouseButtons.Left)
			{
				//display 
				Cursor.Current = Cursors.Cross;
				//set multi select mode
				DeviceLayout.multiSelect = true;
				if (g != null)
				{
					try
					{
						//erase rectangle but not buttons 
						g.Clear(Color.Transparent);
						// The four branches below order the corners so FromLTRB always gets
						// left<=right and top<=bottom; e.g. begin (100,80) and current (40,120)
						// take the third branch and give FromLTRB(40,80,100,120), a 60 by 40
						// rectangle.
						currentDragPoint = PointToClient(MousePosition);
						//comparison to determine how and where to draw the selection rectangle
						if (currentDragPoint.X >= beginDragPoint.X && currentDragPoint.Y >= beginDragPoint.Y)
						{
							//draw from upper left to lower right
							dragRect = Rectangle.FromLTRB(beginDragPoint.X, beginDragPoint.Y, currentDragPoint.X, currentDragPoint.Y);
						}
						//if comparison is true then drag is from bottom left to upper right
						else if (currentDragPoint.X >= beginDragPoint.X && currentDragPoint.Y < beginDragPoint.Y)
						{
							//draw from lower left to upper right
							dragRect = Rectangle.FromLTRB(beginDragPoint.X, currentDragPoint.Y, currentDragPoint.X, beginDragPoint.Y);
						}
						//if comparison is true then drag is from bottom right to upper left
						else if (currentDragPoint.X < beginDragPoint.X && currentDragPoint.Y >= beginDragPoint.Y)
						{
							//draw from lower right to upper left
							dragRect = Rectangle.FromLTRB(currentDragPoint.X, beginDragPoint.Y, beginDragPoint.X, currentDragPoint.Y);
						}
						//if comparison is true then drag is from upper right to lower left
						else if (currentDragPoint.X < beginDragPoint.X && currentDragPoint.Y < beginDragPoint.Y)
						{
							//draw from upper right to lower left
							dragRect = Rectangle.FromLTRB(currentDragPoint.X, currentDragPoint.Y, beginDragPoint.X, beginDragPoint.Y);
						}
						//draw rect
						g.DrawRectangle(mp, dragRect);
						//iterate through controls & determine if buttons are visible in rectangle
						foreach (Control p in this.Controls)
						{
							// Exact type match, so only direct ImageButton children of the panel
							// are tested; buttons nested inside a group control are not visited
							// here.
							if (p.GetType() == typeof(ImageButton))
							{
								//only execute when button is visible
								if (((ImageButton)p).VisibleInDesigner == true)
								{
									//test for intersection of button with selection rectangle
									if (dragRect.IntersectsWith(p.Bounds))
									{
										//intersection found
										//add button if not present in array list
										if (DeviceLayout.multiSelButtons.Contains((ImageButton)p) != true)
										{
											//set button to multi select mode
											((ImageButton)p).multiSelect = true;
											//add buttons to multi select array list
											DeviceLayout.multiSelButtons.Add((ImageButton)p);
											//if button is a group then invalidate and refresh
											if (((ImageButton)p).buttonType.ToLower() == "group")
											{
												// Groups get Invalidate plus refreshGroup so their
												// child buttons repaint too; a plain button is
												// repainted at once with Refresh.
												p.Invalidate();
												DeviceLayout.instance.refreshGroup((ImageButton)p);
											}
											else
											{
												//refresh button
												p.Refresh();
											}
										}
									}
									else
									{
										//if button is on multi select array list then remove from list and make visible
										if (DeviceLayout.multiSelButtons.Contains((ImageButton)p) == true)
										{
											//restore artwork
											((ImageButton)p).multiSelect = false;
											//remove from array list
											DeviceLayout.multiSelButtons.Remove((ImageButton)p);
											//if group then invalidate
											if (((ImageButton)p).buttonType.ToLower() == "group")
											{
												// Removal mirrors the add branch, so after each move
												// the list holds exactly the visible buttons that
												// the current rectangle touches, with no duplicates
												// thanks to the Contains checks.
												p.Invalidate();
												DeviceLayout.instance.refreshGroup((ImageButton)p);
											}
											else
											{
												//refresh button
												p.Refresh();
											}
										}
									}
								}
							}
						}
					}
					catch
					{
						//ignore draw requests until mouse up event occurs & properties are reset
					}
				}
			}
		}
		/// <summary>
		/// Handles editor shortcuts on key press; base.OnKeyDown runs at the end for every key so
		/// KeyDown subscribers still fire.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.P)
			{
				// P flips the properties flag either way and then asks the layout to redraw its
				// property text.
				if (DeviceLayout.properties == false)
				{
					DeviceLayout.properties = true;
					DeviceLayout.instance.setThePropText();
				}
				else
				{
					DeviceLayout.properties = false;
					DeviceLayout.instance.setThePropText();
				}
			}
			else if (e.KeyCode == Keys.O)
			{
				// The outlines flag makes only the first KeyDown count while O is held;
				// auto-repeat would otherwise save Transparent as the colour to restore on
				// release.
				if (DeviceLayout.outlines == false)
				{
					//make outlines visible during editing
					DeviceLayout.outlines = true;
					DeviceLayout.saveOutlineColor = Color.Yellow;
					try
					{
						int i = 1;
						// The current border colour is stored so OnKeyUp can put it back once
						// outlines are made transparent.
						DeviceLayout.saveOutlineColor = DeviceLayout.buttonBorderColor;
						if (i != 0)
						{
							DeviceLayout.buttonBorderColor = Color.Transparent;
							//invalidate buttons
							foreach (Control p in this.Controls)
							{
								// Every child is invalidated, and children of group buttons are
								// refreshed as well, since they do not belong to the panel's own
								// Controls.
								p.Invalidate();
								if (p.GetType() == typeof(ImageButton))
								{
									if (((ImageButton)p).ButtonType.ToLower() == "group")
									{
										//refresh all buttons inside group
										foreach (Control c in p.Controls)
										{
											c.Refresh();
										}
									}
								}
							}
							this.Update();
						}
					}
					catch
					{
						// error condition
						DeviceLayout.buttonBorderColor = DeviceLayout.saveOutlineColor;
						// On any failure the saved colour is put back at once and the panel
						// repainted, so a partial change does not leave buttons without outlines.
						this.Invalidate();
						this.Update();
					}
					e.Handled = true;
				}
			}
			else if (e.KeyCode == Keys.G)
			{
				// G enters group edit once per press: each group button is hidden with its
				// children, its text position is saved, and its label is forced on.
				if (DeviceLayout.groupEdit == false)
				{
					DeviceLayout.groupEdit = true;

					//get group button
					foreach (Control x in DeviceLayout.instance.currentDeviceLayout.Controls)
					{
						if (x.GetType() == typeof(ImageButton))
						{
							if (((ImageButton)x).ButtonType.ToLower() == "group")
							{
								//turn off group button
								x.Visible = false;
								//hide all buttons inside group
								foreach (Control c in x.Controls)
								{
									c.Visible = false;
								}
								//show label
								((ImageButton)x).GroupTextLocation = ((ImageButton)x).TextLocation;
								((ImageButton)x).ShowLabel("on");
								// currentButton is set to each group in turn, so with several
								// groups it ends on the last one in Controls order.
								DeviceLayout.instance.currentButton = (ImageButton)x;
								x.Visible = true;
							}
						}
					}
				}
			}
			else if (e.KeyCode == Keys.V)
			{
				// With no current button, the paste target is the panel itself: only copied group
				// buttons without their container set outOfGroup, so they leave their group; other
				// copies keep their own membership.
				if (DeviceLayout.instance.currentButton == null)
				{
					if ((DeviceLayout.instance.copiedGroupContainer == false && DeviceLayout.instance.copiedGroupButtons == false) || (DeviceLayout.instance.copiedGroupContainer == true && DeviceLayout.instance.copiedGroupButtons == true) || (DeviceLayout.instance.copiedGroupContainer == true && DeviceLayout.instance.copiedGroupButtons == false))
					{
						intoGroup = false;
						outOfGroup = false;
					}
					else
					{
						intoGroup = false;
						outOfGroup = true;
					}
				}
				// With a current button selected the flags are left as they are; PasteButtons
				// resets both to false when it finishes.
				PasteButtons(null, null);
			}
			base.OnKeyDown(e);
		}
		/// <summary>
		/// Reverses the held-key modes from OnKeyDown when O or G is released; other keys only
		/// reach the base handler.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.O)
			{
				if (DeviceLayout.outlines == true)
				{
					//turn off outline of visible buttons
					DeviceLayout.outlines = false;
					try
					{
						// Restores the colour saved on O press and repaints all buttons, with
						// group children refreshed explicitly as in OnKeyDown.
						DeviceLayout.buttonBorderColor = DeviceLayout.saveOutlineColor;
						//invalidate buttons
						foreach (Control p in this.Controls)
						{
							p.Invalidate();
							if (p.GetType() == typeof(ImageButton))
							{
								if (((ImageButton)p).ButtonType.ToLower() == "group")
								{
									//refresh all buttons inside group
									foreach (Control c in p.Controls)
									{
										c.Refresh();
									}
								}
							}
						}
						this.Update();
					}
					catch
					{
						//error condition
						DeviceLayout.buttonBorderColor = DeviceLayout.saveOutlineColor;
						this.Invalidate();
						this.Update();
					}
					e.Handled = true;
				}
			}
			else if (e.KeyCode == Keys.G)
			{
				// Leaving group edit restores each group label from the saved text position and
				// clears the saved value so the next G press starts clean.
				if (DeviceLayout.groupEdit == true)
				{
					DeviceLayout.groupEdit = false;
					//get group button
					foreach (Control x in DeviceLayout.instance.currentDeviceLayout.Controls)
					{
						if (x.GetType() == typeof(ImageButton))
						{
							if (((ImageButton)x).ButtonType.ToLower() == "group")
							{
								//turn off group button
								x.Visible = false;
								//restore label
								((ImageButton)x).ShowLabel(((ImageButton)x).GroupTextLocation);
								((ImageButton)x).GroupTextLocation = "";
								// A group shown in the designer gets its children back; a hidden
								// group leaves them hidden.
								if (((ImageButton)x).VisibleInDesigner == true)
								{
									x.Refresh();
									//make visible all buttons inside group
									foreach (Control c in x.Controls)
									{
										c.Visible = true;
									}
									x.Refresh();
								}
								else
								{
									//get first available button and assign as currentButton
									foreach (Control p in DeviceLayout.instance.currentDeviceLayout.Controls)
									{
										if (p.GetType() == typeof(ImageButton))
										{
											if (p.Visible == true)
											{
												p.Focus();
												if (DeviceLayout.instance.currentButton == (ImageButton)x)
												{
													DeviceLayout.instance.currentButton = (ImageButton)p;
												}
												break;
											}
										}
									}
								}
								// The group is shown again only when it is marked visible in the
								// designer; otherwise it stays hidden as set above.
								if (((ImageButton)x).VisibleInDesigner == true)
								{
									x.Visible = true;
								}
							}
						}
					}

				}
			}
			base.OnKeyUp(e);
		}
		// Device LayoutPanel size changed
		private void DeviceLayoutPanel_SizeChanged(object sender, System.EventArgs e)
		{
			//(re)establish focus within designer
			BringToFront();
			// After a resize both the panel and the layout are brought forward so they stay on top
			// in the designer and keep focus.
			DeviceLayout.instance.BringToFront();
		}

		#region --- runtime variables & methods ---
		/// <summary>
		/// Context menu from the latest right click; the watch and background-variable handlers
		/// hide it after applying a change.
		/// </summary>
		internal ContextMenuStrip activityContextStrip;
		/// <summary>
		/// Paste direction flags: outOfGroup clears each copied button's group membership,
		/// intoGroup puts the copies in the current group; PasteButtons resets both to false when
		/// it finishes.
		/// </summary>
		internal bool outOfGroup = false;
		internal bool intoGroup = false;
		private System.Windows.Forms.ToolStripTextBox backgroundVariableMenuTextBox;
		private System.Windows.Forms.ToolStripMenuItem bgParallaxOff;
		private System.Windows.Forms.ToolStripMenuItem bgParallaxDisabled;
		private System.Windows.Forms.ToolStripMenuItem bgParallaxLow;
		private System.Windows.Forms.ToolStripMenuItem bgParallaxMedium;
		private System.Windows.Forms.ToolStripMenuItem bgParallaxHigh;
		/// <summary>
		/// Internal so it can also be called directly; a null e takes the branch that only clears
		/// the multi-selection.
		/// </summary>
		internal void DeviceLayoutPanel_MouseClick(object sender, MouseEventArgs e)
		{
			// While a cloned button is being chosen, clicks on the panel are ignored.
			if (DeviceLayout.instance.choosingClonedButton == true)
			{
				return;
			}

			// In custom add mode the click point is stored on the layout as the place for the new
			// button, and image selection starts.
			if (DeviceConfig.instance.addAllButtonsMode == (int)DeviceConfig.AddAllButtonsModes.udAddAllButtonsModeCustomDS)
			{
				//get cursor
				DeviceLayout.instance.configButtonPoint = PointToClient(MousePosition);
				//set cursor
				Cursor.Current = Cursors.Default;
				DeviceLayout.instance.iconImage = false;
				DeviceConfig.instance.chooseLayoutImage(false, false, false);
				return;
			}

			// Do context menu stuff
			if (e == null)
			{
				//clear multi-selected buttons
				DeviceLayout.instance.clearMultiSelectButtons(sender, e);
			}
			else if (e.Button == MouseButtons.Right)
			{
				// Create context menu
				activityContextStrip = new ContextMenuStrip();
				// The whole menu is rebuilt on each right click, so each checkmark reflects the
				// current settings at that moment.
				snapitem = new ToolStripMenuItem("Snap to grid", null, new System.EventHandler(setSnapToGrid));
				snapitem.Checked = DeviceLayout.instance.snapToGrid;

				//change the color of the button outlines on the layout
				ToolStripMenuItem miYellowBorder = new ToolStripMenuItem("Yellow", null, new System.EventHandler(YellowBorder));
				// Only one of the five colour items can be checked, and none is if the current
				// border colour is not one of them.
				miYellowBorder.Checked = (DeviceLayout.buttonBorderColor == Color.Yellow);

				ToolStripMenuItem miBlackBorder = new ToolStripMenuItem("Black", null, new System.EventHandler(BlackBorder));
				miBlackBorder.Checked = (DeviceLayout.buttonBorderColor == Color.Black);

				ToolStripMenuItem miWhiteBorder = new ToolStripMenuItem("White", null, new System.EventHandler(WhiteBorder));
				miWhiteBorder.Checked = (DeviceLayout.buttonBorderColor == Color.White);

				ToolStripMenuItem miBlueBorder = new ToolStripMenuItem("Blue", null, new System.EventHandler(BlueBorder));
				miBlueBorder.Checked = (DeviceLayout.buttonBorderColor == Color.Blue);

				ToolStripMenuItem miRedBorder = new ToolStripMenuItem("Red", null, new System.EventHandler(RedBorder));
				miRedBorder.Checked = (DeviceLayout.buttonBorderColor == Color.Red);

				ToolStripMenuItem miButtonOutlines = new ToolStripMenuItem("Button border color", null, new ToolStripItem[] { miYellowBorder, miBlackBorder, miWhiteBorder, miRedBorder, miBlueBorder });

				ToolStripMenuItem miActivityChanges = new ToolStripMenuItem("Undo all changes", null, new System.EventHandler(undoActivityChanges));
				// Undo is offered only when the layout has unsaved changes.
				if (DeviceLayout.instance.shouldSaveLayout == false)
					miActivityChanges.Enabled = false;

				// Add picture menu choice if undocked
				if (Properties.Settings.Default.UndockDesigner == true)
				{
					// Set background is added only when the designer is undocked, and is placed
					// first in the menu.
					bgitem = new ToolStripMenuItem("Set background...", null, new System.EventHandler(DeviceConfig.instance.btnAddLayoutButton_Click));
					// Add the menu items to the context menu strip
					activityContextStrip.Items.Add(bgitem);
				}

				activityContextStrip.Items.Add(snapitem);
				activityContextStrip.Items.Add(miActivityChanges);
				activityContextStrip.Items.Add(miButtonOutlines);

				// The flag test holds for every combination of the two copied flags, so in effect
				// the Paste item appears whenever copyButtons has at least one entry.
				if (((DeviceLayout.instance.copiedGroupContainer == false && DeviceLayout.instance.copiedGroupButtons == false) || (DeviceLayout.instance.copiedGroupContainer == true || DeviceLayout.instance.copiedGroupButtons == true)) && DeviceConfig.instance.copyButtons.Count > 0)
				{
					// Only copied group buttons without their container paste out of their group;
					// the three other flag combinations leave membership as copied.
					if ((DeviceLayout.instance.copiedGroupContainer == false && DeviceLayout.instance.copiedGroupButtons == false) || (DeviceLayout.instance.copiedGroupContainer == true && DeviceLayout.instance.copiedGroupButtons == false))
					{
						intoGroup = false;
						outOfGroup = false;
					}
					else
					{
						intoGroup = false;
						outOfGroup = true;
					}
					ToolStripMenuItem pasteItem = new ToolStripMenuItem("Paste", null, new System.EventHandler(PasteButtons));
					activityContextStrip.Items.Add(pasteItem);
				}

				// The text box starts with the variable name currently stored in the layout XML;
				// typing and Enter go through backgroundVariableMenuTextBox_KeyDown.
				string backgroundVariableName = DeviceConfig.instance.xmlParser.XmlGetBackgroundVariable();
				backgroundVariableMenuTextBox = new ToolStripTextBox();
				backgroundVariableMenuTextBox.Text = backgroundVariableName;
				backgroundVariableMenuTextBox.AcceptsReturn = true;
				backgroundVariableMenuTextBox.Name = "backgroundVariableMenuTextBox";
				backgroundVariableMenuTextBox.Size = new System.Drawing.Size(140, 23);
				backgroundVariableMenuTextBox.ToolTipText = "Enter a variable name which holds\r\nthe background image filename.\r\nPress ENTER when done.";
				backgroundVariableMenuTextBox.KeyDown += new KeyEventHandler(this.backgroundVariableMenuTextBox_KeyDown);

				ToolStripMenuItem backgroundVariableMenu = new ToolStripMenuItem("Background Variable");
				// For watch layouts the same text box is relabelled as the watch activity
				// background, and the parallax menu below is left out.
				if (DeviceConfig.instance.xmlParser.XmlIsDeviceTypeWatch())
				{
					backgroundVariableMenu.Text = "Watch activity background";
				}
				backgroundVariableMenu.Name = "backgroundVariableMenuItem";
				backgroundVariableMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { backgroundVariableMenuTextBox });
				// Under Mono, Enter in the text box closes the menu as an item click instead of raising KeyDown;
				// the entry is applied once the menu has closed.
				backgroundVariableMenu.DropDown.Closed += (s, ev) => { if (ev.CloseReason == ToolStripDropDownCloseReason.ItemClicked) BeginInvoke((MethodInvoker)(() => backgroundVariableMenuTextBox_KeyDown(s, new KeyEventArgs(Keys.Return)))); };
				backgroundVariableMenu.Size = new System.Drawing.Size(125, 22);
				backgroundVariableMenu.ToolTipText = "Enter a variable name which holds\r\nthe background image filename.\r\nPress ENTER when done.";
				((ToolStripDropDownMenu)backgroundVariableMenu.DropDown).ShowCheckMargin = false;
				((ToolStripDropDownMenu)backgroundVariableMenu.DropDown).ShowImageMargin = false;
				activityContextStrip.Items.Add(backgroundVariableMenu);

				// Parallax items do not use CheckOnClick; each click handler writes the value and
				// sets all five checkmarks itself, keeping exactly one checked.
				if (!DeviceConfig.instance.xmlParser.XmlIsDeviceTypeWatch())
				{
					string backgroundParallax = DeviceConfig.instance.xmlParser.XmlGetBackgroundParallax();
					bgParallaxOff = new ToolStripMenuItem("Off");
					bgParallaxOff.Name = "backgroundParallaxOffMenuItem";
					// An empty stored value is shown as Off.
					if (backgroundParallax == "off" || backgroundParallax == "")
						bgParallaxOff.Checked = true;
					bgParallaxOff.Click += new EventHandler(BgParallaxOff_Click);

					bgParallaxDisabled = new ToolStripMenuItem("Disabled");
					bgParallaxDisabled.Name = "backgroundParallaxDisabledMenuItem";
					if (backgroundParallax == "disabled")
						bgParallaxDisabled.Checked = true;
					bgParallaxDisabled.Click += new EventHandler(BgParallaxDisabled_Click);

					bgParallaxLow = new ToolStripMenuItem("Low");
					bgParallaxLow.Name = "backgroundParallaxLowMenuItem";
					if (backgroundParallax == "low")
						bgParallaxLow.Checked = true;
					bgParallaxLow.Click += new EventHandler(BgParallaxLow_Click);

					bgParallaxMedium = new ToolStripMenuItem("Medium");
					bgParallaxMedium.Name = "backgroundParallaxMediumMenuItem";
					if (backgroundParallax == "medium")
						bgParallaxMedium.Checked = true;
					bgParallaxMedium.Click += new EventHandler(BgParallaxMedium_Click);

					bgParallaxHigh = new ToolStripMenuItem("High");
					bgParallaxHigh.Name = "backgroundParallaxHighMenuItem";
					if (backgroundParallax == "high")
						bgParallaxHigh.Checked = true;
					bgParallaxHigh.Click += new EventHandler(BgParallaxHigh_Click);

					ToolStripMenuItem backgroundParallaxMenu = new ToolStripMenuItem("Background Parallax");
					backgroundParallaxMenu.Name = "backgroundParallaxMenuItem";
					backgroundParallaxMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { bgParallaxOff, bgParallaxHigh, bgParallaxMedium, bgParallaxLow, bgParallaxDisabled });
					backgroundParallaxMenu.Size = new System.Drawing.Size(125, 22);
					backgroundParallaxMenu.ToolTipText = "Enable parallax effect for activity background image.";
					activityContextStrip.Items.Add(backgroundParallaxMenu);
				}

				// Watch button colours use CheckOnClick, so clicking an unchecked item checks it
				// and fires its CheckedChanged handler, while clicking a checked one unchecks it
				// and writes nothing.
				if (DeviceConfig.instance.xmlParser.XmlIsDeviceTypeWatch())
				{
					string watchButtonBackground = DeviceConfig.instance.xmlParser.XmlGetWatchButtonBackground();
					ToolStripMenuItem watchButtonMenu = new ToolStripMenuItem("Watch button background");
					watchButtonMenu.Name = "watchButtonMenuItem";

					ToolStripMenuItem watchButtonLight = new ToolStripMenuItem("Light");
					watchButtonLight.CheckOnClick = true;
					watchButtonLight.Name = "watchButtonLight";
					// An empty stored value is shown as Light.
					if (watchButtonBackground == "light" || watchButtonBackground == "")
						watchButtonLight.Checked = true;
					watchButtonLight.CheckedChanged += new EventHandler(watchButtonLight_CheckedChanged);

					ToolStripMenuItem watchButtonDark = new ToolStripMenuItem("Dark");
					watchButtonDark.CheckOnClick = true;
					watchButtonDark.Name = "watchButtonDark";
					if (watchButtonBackground == "dark")
						watchButtonDark.Checked = true;
					watchButtonDark.CheckedChanged += new EventHandler(watchButtonDark_CheckedChanged);

					ToolStripMenuItem watchButtonBlue = new ToolStripMenuItem("Blue");
					watchButtonBlue.CheckOnClick = true;
					watchButtonBlue.Name = "watchButtonBlue";
					if (watchButtonBackground == "blue")
						watchButtonBlue.Checked = true;
					watchButtonBlue.CheckedChanged += new EventHandler(watchButtonBlue_CheckedChanged);

					ToolStripMenuItem watchButtonTransparent = new ToolStripMenuItem("Transparent");
					watchButtonTransparent.CheckOnClick = true;
					watchButtonTransparent.Name = "watchButtonTransparent";
					if (watchButtonBackground == "transparent")
						watchButtonTransparent.Checked = true;
					watchButtonTransparent.CheckedChanged += new EventHandler(watchButtonTransparent_CheckedChanged);

					watchButtonMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { watchButtonLight, watchButtonDark, watchButtonBlue, watchButtonTransparent });
					activityContextStrip.Items.Add(watchButtonMenu);
				}

				// Show it
				activityContextStrip.Show(Cursor.Position, ToolStripDropDownDirection.Default);
			}
			else
			{
				// Any click that is neither right nor null, such as a plain left click, clears the
				// current button.
				DeviceLayout.instance.currentButton = null;
			}
		}
		/// <summary>
		/// Each parallax handler acts only if its item was not already checked: it stores the level
		/// in the XML, sets the checkmarks so only its own item is checked, and marks the layout
		/// unsaved.
		/// </summary>
		void BgParallaxOff_Click(object sender, EventArgs e)
		{
			if (bgParallaxOff.Checked == false)
			{
				DeviceConfig.instance.xmlParser.XmlSetBackgroundParallax("off");
				bgParallaxOff.Checked = true;
				bgParallaxDisabled.Checked = false;
				bgParallaxLow.Checked = false;
				bgParallaxMedium.Checked = false;
				bgParallaxHigh.Checked = false;
				DeviceLayout.instance.shouldSaveLayout = true;
				// The EndsWith check keeps the asterisk from being appended twice to the window
				// title and to lblNavBar.
				if (!DeviceConfig.instance.Text.EndsWith("*"))
				{
					DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
					DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
				}
			}
		}
		void BgParallaxDisabled_Click(object sender, EventArgs e)
		{
			if (bgParallaxDisabled.Checked == false)
			{
				DeviceConfig.instance.xmlParser.XmlSetBackgroundParallax("disabled");
				bgParallaxOff.Checked = false;
				bgParallaxDisabled.Checked = true;
				bgParallaxLow.Checked = false;
				bgParallaxMedium.Checked = false;
				bgParallaxHigh.Checked = false;
				DeviceLayout.instance.shouldSaveLayout = true;
				if (!DeviceConfig.instance.Text.EndsWith("*"))
				{
					DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
					DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
				}
			}
		}
		void BgParallaxLow_Click(object sender, EventArgs e)
		{
			if (bgParallaxLow.Checked == false)
			{
				DeviceConfig.instance.xmlParser.XmlSetBackgroundParallax("low");
				bgParallaxOff.Checked = false;
				bgParallaxDisabled.Checked = false;
				bgParallaxLow.Checked = true;
				bgParallaxMedium.Checked = false;
				bgParallaxHigh.Checked = false;
				DeviceLayout.instance.shouldSaveLayout = true;
				if (!DeviceConfig.instance.Text.EndsWith("*"))
				{
					DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
					DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
				}
			}
		}
		void BgParallaxMedium_Click(object sender, EventArgs e)
		{
			if (bgParallaxMedium.Checked == false)
			{
				DeviceConfig.instance.xmlParser.XmlSetBackgroundParallax("medium");
				bgParallaxOff.Checked = false;
				bgParallaxDisabled.Checked = false;
				bgParallaxLow.Checked = false;
				bgParallaxMedium.Checked = true;
				bgParallaxHigh.Checked = false;
				DeviceLayout.instance.shouldSaveLayout = true;
				if (!DeviceConfig.instance.Text.EndsWith("*"))
				{
					DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
					DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
				}
			}
		}
		void BgParallaxHigh_Click(object sender, EventArgs e)
		{
			if (bgParallaxHigh.Checked == false)
			{
				DeviceConfig.instance.xmlParser.XmlSetBackgroundParallax("high");
				bgParallaxOff.Checked = false;
				bgParallaxDisabled.Checked = false;
				bgParallaxLow.Checked = false;
				bgParallaxMedium.Checked = false;
				bgParallaxHigh.Checked = true;
				DeviceLayout.instance.shouldSaveLayout = true;
				if (!DeviceConfig.instance.Text.EndsWith("*"))
				{
					DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
					DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
				}
			}
		}
		/// <summary>
		/// Writes the colour only on the transition to checked, then closes the menu; the other
		/// items keep their checkmarks, which do not matter because the menu is rebuilt on the next
		/// right click.
		/// </summary>
		void watchButtonLight_CheckedChanged(object sender, EventArgs e)
		{
			//catches both from checking and from unchecking (which is good)
			if (((ToolStripMenuItem)sender).Checked)
			{
				DeviceConfig.instance.xmlParser.XmlSetWatchButtonBackground("light");
				DeviceLayout.instance.shouldSaveLayout = true;
				if (!DeviceConfig.instance.Text.EndsWith("*"))
				{
					DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
					DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
				}
				activityContextStrip.Hide();
			}
		}
		void watchButtonDark_CheckedChanged(object sender, EventArgs e)
		{
			if (((ToolStripMenuItem)sender).Checked)
			{
				DeviceConfig.instance.xmlParser.XmlSetWatchButtonBackground("dark");
				DeviceLayout.instance.shouldSaveLayout = true;
				if (!DeviceConfig.instance.Text.EndsWith("*"))
				{
					DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
					DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
				}
				activityContextStrip.Hide();
			}
		}
		void watchButtonBlue_CheckedChanged(object sender, EventArgs e)
		{
			if (((ToolStripMenuItem)sender).Checked)
			{
				DeviceConfig.instance.xmlParser.XmlSetWatchButtonBackground("blue");
				DeviceLayout.instance.shouldSaveLayout = true;
				if (!DeviceConfig.instance.Text.EndsWith("*"))
				{
					DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
					DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
				}
				activityContextStrip.Hide();
			}
		}
		void watchButtonTransparent_CheckedChanged(object sender, EventArgs e)
		{
			if (((ToolStripMenuItem)sender).Checked)
			{
				DeviceConfig.instance.xmlParser.XmlSetWatchButtonBackground("transparent");
				DeviceLayout.instance.shouldSaveLayout = true;
				if (!DeviceConfig.instance.Text.EndsWith("*"))
				{
					DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
					DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
				}
				activityContextStrip.Hide();
			}
		}
		/// <summary>
		/// Reads backgroundVariableMenuTextBox directly, not sender, so the call from the menu's
		/// Closed lambda works although its sender is the dropdown.
		/// </summary>
		private void backgroundVariableMenuTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Semicolons are blocked so they can never be typed into the variable name.
			if (e.KeyCode == Keys.OemSemicolon)
			{
				e.SuppressKeyPress = true;
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Return)
			{
				// Enter stores the text as typed, with an empty box stored as empty, then marks
				// the layout unsaved and closes the menu.
				DeviceConfig.instance.xmlParser.XmlSetBackgroundVariable(backgroundVariableMenuTextBox.Text);
				DeviceLayout.instance.shouldSaveLayout = true;
				if (!DeviceConfig.instance.Text.EndsWith("*"))
				{
					DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
					DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
				}
				activityContextStrip.Hide();
			}
		}
		/// <summary>
		/// Pastes the rows in DeviceConfig.instance.copyButtons into this layout, or into the
		/// current group, by rewriting their group membership and handing them to LoadDeviceLayout.
		/// </summary>
		internal void PasteButtons(object sender, EventArgs e)
		{
			//establish wait cursor
			Cursor.Current = Cursors.WaitCursor;
			//clear all highlighted components
			try
			{
				//unhighlight any multi-select components
				if (DeviceLayout.multiSelect == true || DeviceLayout.multiSelButtons.Count > 0)
				{
					// Any existing selection is cleared first so the selection highlight is
					// removed from buttons before new ones appear.
					foreach (ImageButton p in DeviceLayout.multiSelButtons)
					{
						p.multiSelect = false;
						p.Invalidate();
					}
					DeviceLayout.multiSelect = false;
					DeviceLayout.multiSelButtons.Clear();
				}
				//temp collection of pasted buttons
				ArrayList tempButtons = new ArrayList();
				// Each row is copied element by element into tempButtons before s[29] is rewritten
				// below, so the rows can be restored as they were copied once the paste is done.
				foreach (string[] currentButton in DeviceConfig.instance.copyButtons)
				{
					//create temp array, copy string array to temp
					string[] s = new string[currentButton.Length];
					Array.Copy(currentButton, s, currentButton.Length);
					//add temp button to arraylist
					tempButtons.Add(s);
				}
				//iterate through the button array list and see if this is a group button
				//and a current button on layout
				foreach (string[] s in DeviceConfig.instance.copyButtons)
				{
					// Column 1 holds the button type, column 0 its name and column 13 its device;
					// a copied group matching a group already on the panel in name and device
					// stops the whole paste.
					if (s[1].ToLower() == "group")
					{
						foreach (Control p in this.Controls)
						{
							if (p.GetType() == typeof(ImageButton))
							{
								if (((ImageButton)p).ButtonType.ToLower() == "group")
								{
									if (((ImageButton)p).ButtonName == s[0] && ((ImageButton)p).DeviceName == s[13])
									{
										if (DeviceLayout.instance.groupTemplate == true)
										{
											MessageBox.Show("Unable to add group \"" + s[0] + "\" from device \"" + s[13] + ".\"\nOnly one instance of a group may exist on an activity layout.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
										}
										else
										{
											MessageBox.Show("Unable to paste group \"" + s[0] + "\" from device \"" + s[13] + ".\"\nOnly one instance of a group may exist on an activity layout.\nPaste operation cancelled.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
										}
										// copyButtons has not been changed yet, so returning here
										// leaves the copied rows as they were.
										return;
									}
								}
							}
						}
					}
				}

				//if paste to parent then set group membership to "" (null)
				if (outOfGroup == true)
				{
					// Column 29 holds the group membership; an empty value places the button at
					// the root of the layout.
					foreach (string[] s in DeviceConfig.instance.copyButtons)
					{
						//set button group membership to root parent
						s[29] = "";
					}
				}
				else
				{
					// Pasting while a group is the current button, with no group container among
					// the copies, puts every copy inside that group.
					if (DeviceLayout.instance.currentButton != null && DeviceLayout.instance.currentButton.buttonType.ToLower() == "group" && DeviceLayout.instance.copiedGroupContainer == false)
					{
						//buttons copied into a group
						intoGroup = true;
						// Membership is written as device name, a caret, then button name; for a
						// group named Inputs on device TV the value is TV^Inputs.
						outOfGroup = false;
						//1 copy/paste to group is congruent with a cut/paste
						//2 an established sibling relationship is preserved
						foreach (string[] s in DeviceConfig.instance.copyButtons)
						{
							//set button group membership to group button name
							s[29] = DeviceLayout.instance.currentButton.deviceName + "^" + DeviceLayout.instance.currentButton.ButtonName;
						}
					}
				}
				//if paste to group then turn off button until new local coordinates calculated
				if (DeviceLayout.instance.currentButton != null && intoGroup == true)
				{
					// The target group stays hidden while LoadDeviceLayout places the new buttons,
					// and is shown again after.
					DeviceLayout.instance.currentButton.Visible = false;
				}

				//paste buttons
				DeviceLayout.instance.LoadDeviceLayout(true, intoGroup, outOfGroup, DeviceLayout.instance.groupTemplate,false);
				// groupTemplate applies to one paste only and is cleared here.
				DeviceLayout.instance.groupTemplate = false;
				//put back the original copied buttons
				DeviceConfig.instance.copyButtons = new ArrayList();
				foreach (string[] s in tempButtons)
				{
					string[] currentButton = new string[s.Length];
					Array.Copy(s, currentButton, s.Length);
					DeviceConfig.instance.copyButtons.Add(currentButton);
				}
				tempButtons = null;


				//if paste to group then turn on button with new local coordinates
				if (DeviceLayout.instance.currentButton != null && intoGroup == true)
				{
					DeviceLayout.instance.currentButton.Visible = true;
				}
				if (!DeviceConfig.instance.Text.EndsWith("*"))
				{
					DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
					DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
				}
				DeviceLayout.instance.shouldSaveLayout = true;
			}
			catch (Exception exceptionMessage)
			{
				MessageBox.Show(exceptionMessage.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Cursor reset, flag reset and group refresh run after both success and a caught
			// exception; the flags go back to false so the next paste decides its direction anew.
			Cursor.Current = Cursors.Default;
			intoGroup = false;
			outOfGroup = false;
			DeviceLayout.instance.refreshAllGroups();
		}
		private void setSnapToGrid(System.Object sender, System.EventArgs e)
		{
			// The new snap state is the opposite of the item's checkmark, and the checkmark is
			// flipped to match.
			DeviceLayout.instance.snapToGrid = !snapitem.Checked;
			snapitem.Checked = !snapitem.Checked;
		}
		private void undoActivityChanges(System.Object sender, System.EventArgs e)
		{
			// Undo is handled by DeviceLayout, which is given the clicked menu item as sender.
			DeviceLayout.UndoCurrentChanges(sender);
		}
		//items below set the border color for button outlines
		private void BlackBorder(System.Object sender, System.EventArgs e)
		{
			// Each colour handler sets the shared border colour, refreshes all groups so their
			// children repaint, and invalidates the panel for the top-level buttons.
			DeviceLayout.buttonBorderColor = Color.Black;
			DeviceLayout.instance.refreshAllGroups();
			this.Invalidate();
		}
		private void WhiteBorder(System.Object sender, System.EventArgs e)
		{
			DeviceLayout.buttonBorderColor = Color.White;
			DeviceLayout.instance.refreshAllGroups();
			this.Invalidate();
		}
		private void BlueBorder(System.Object sender, System.EventArgs e)
		{
			DeviceLayout.buttonBorderColor = Color.Blue;
			DeviceLayout.instance.refreshAllGroups();
			this.Invalidate();
		}
		private void RedBorder(System.Object sender, System.EventArgs e)
		{
			DeviceLayout.buttonBorderColor = Color.Red;
			DeviceLayout.instance.refreshAllGroups();
			this.Invalidate();
		}
		private void YellowBorder(System.Object sender, System.EventArgs e)
		{
			DeviceLayout.buttonBorderColor = Color.Yellow;
			DeviceLayout.instance.refreshAllGroups();
			this.Invalidate();
		}

		#endregion

		#endregion
	} // end DeviceLayoutPanel class
}
