/*
 * Handles several parts of the device configuration form: learning IR codes, the dialogs for new
 * activities and for renaming or copying devices, filling the device, button and activity lists,
 * and owner-drawing those lists. Each dialog opens the same way: its panel is brought to the front
 * and shown while pnlMain and menuStrip1 are disabled, and its cancel or confirm handler undoes
 * this. Learning runs on the UI thread. btnStartLearning_Click calls irc.LearnCode and then pumps
 * messages until irc.LearnCompletedArgs is set or btnStopLearning_Click sets
 * irc.ShouldStopLearning. Device and button lists are rebuilt from ArrayLists of string arrays
 * returned by xmlParser, and the draw handlers resize column 0 to allow for a scrollbar before
 * painting in the TouchControl colours.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Ionic.Zip;

namespace TouchControl
{
	/// <summary>
	/// Summary description for DeviceConfiguration.
	/// </summary>
	public partial class DeviceConfig : System.Windows.Forms.Form
	{
    /// <summary>
    /// Shows or hides the IFTTT request panel and sets the URL label font to match, 9.5 pt while
    /// the panel is up and 10 pt otherwise.
    /// </summary>
    private void showHideHTTPRequestIFTTT(bool show)
    {
      if (show)
      {
        pnlHttpRequestIFTTT.BringToFront();
        lblHttpUrlDisplay.Font = new System.Drawing.Font("Calibri", 9.5F);
      }
      else
      {
        pnlHttpRequestIFTTT.SendToBack();
        lblHttpUrlDisplay.Font = new System.Drawing.Font("Calibri", 10F);
      }
      // The GET, POST and PUT radio buttons are enabled exactly when the IFTTT panel is hidden, so
      // the method cannot be changed while that panel is shown.
      rbHttpRequestMethodGet.Enabled = show == false;
      rbHttpRequestMethodPost.Enabled = show == false;
      rbHttpRequestMethodPut.Enabled = show == false;
      pnlHttpRequestIFTTT.Visible = show;
    }
		/// <summary>
		/// Learns one IR code. It creates irc on first use, starts learning, and then loops on
		/// Application.DoEvents so that a click on Stop can still be handled on this same thread.
		/// The buttons are restored at the end whether learning succeeded, produced nothing or
		/// threw.
		/// </summary>
		private void btnStartLearning_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Clears the previous code and locks Done, Test, Cancel and the menu so none of
				// them can act while learning is running.
				txtLearnedCode.Text = "";
				btnLearnDone.Enabled = false;
				btnTestCode.Enabled = false;
				btnCancelLearning.Enabled = false;
				menuStrip1.Enabled = false;
				// Update forces a repaint now, because the loop below blocks normal painting
				// except through DoEvents.
				this.Update();

				if (irc == null)
				{
					// irc is created only here, and only when it is still null, so later learns
					// reuse the same instance and its hardware connection.
					irc = new IRControl(irHardware, Properties.Settings.Default.EnableUSBUIRTBroadcast, ref irBroadcastLog);

					toolStripStatusLabel1.Text = irc.Version;
					this.Update();
				}

				// Broadcasting is turned off while learning; btnStopLearning_Click and
				// btnCancelLearning_Click set it back from the EnableUSBUIRTBroadcast setting.
				irc.ShouldBroadcast = false;
				// Clears the result fields so that the loop below waits for this run's completion
				// instead of seeing the previous run's LearnCompletedArgs.
				irc.LearnedCode = "";
				irc.LearnCompletedArgs = null;
				irc.LearnCode();

				btnStartLearning.Visible = false;
				btnStopLearning.Visible = true;
				this.Update();

				// Busy-waits until the learn completes. DoEvents keeps the form responsive, which
				// is the only way btnStopLearning_Click can set ShouldStopLearning while this loop
				// runs.
				while (irc.LearnCompletedArgs == null)
				{
					Application.DoEvents();

					// Stop was pressed before completion: learning is cancelled, the code waits
					// 500 ms, and the flag is cleared so the next learn is not stopped at once.
					if (irc.ShouldStopLearning)
					{
						if (irc.LearnCompletedArgs == null)
						{
							irc.CancelLearning();
							System.Threading.Thread.Sleep(500);
							irc.ShouldStopLearning = false;
							break;
						}
					}
				}

				// Only a non-empty LearnedCode counts as success; a cancelled or empty learn shows
				// the message instead.
				if (irc.LearnedCode != null && irc.LearnedCode != "")
				{
					txtLearnedCode.Text = irc.LearnedCode;
					btnTestCode.Enabled = true;
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Code not learned.", "TouchControl Server");
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "TouchControl Server");
			}
			
			// These lines come after the try/catch, so they run after success, failure and
			// exceptions alike; they enable Test even when no code was learned.
			btnStopLearning.Visible = false;
			btnStartLearning.Visible = true;
			btnLearnDone.Enabled = true;
			btnCancelLearning.Enabled = true;
			btnTestCode.Enabled = true;
			menuStrip1.Enabled = true;
		}

		/// <summary>
		/// Backs out of the learn/macro panel. savedMacroEdit is a stack of string lists read as
		/// [device, button, third value]. For press/release or macro types the top entry is popped.
		/// If another entry is still below it, that editor is reloaded and the method returns.
		/// Otherwise the whole panel is closed.
		/// </summary>
		private void btnCancelLearning_Click(object sender, System.EventArgs e)
		{
			//put these back
			List<string> macroData = null;

			if ((rbIRButtonPressRelease.Checked || rbIRButtonMacroType.Checked) && savedMacroEdit.Count > 0)
			{
				// Example: with entries A below B, B is popped here and A is peeked next. With
				// only one entry, the stack becomes empty and the full close below runs.
				macroData = savedMacroEdit.Pop();
			}

			//restore previous screen?
			if ((rbIRButtonPressRelease.Checked || rbIRButtonMacroType.Checked) && savedMacroEdit.Count > 0)
			{
				List<string> previousMacroData = savedMacroEdit.Peek();
				// The third argument is taken from the popped entry (macroData), not from the
				// previous entry being reloaded; it must parse as an integer or Convert throws.
				LoadMacro(previousMacroData[0], previousMacroData[1], Convert.ToInt32(macroData[2]));

				// The previous entry becomes the device and button being configured again.
				currentConfigureDevice = previousMacroData[0];
				currentConfigureButton = previousMacroData[1];

				return;
			}
        	
			//back to edit mode
			try
			{
				// Leaving edit mode resets the pause count to 1 and hides its panel.
				nudMacroPauseCount.Value = 1;
				pnlMacroPauseCount.Visible = false;
				
				if (irc != null)
				{
					// Restores broadcasting, which btnStartLearning_Click turned off.
					irc.ShouldBroadcast = Properties.Settings.Default.EnableUSBUIRTBroadcast;
				}

				// Drops the saved pre- and post-scripts and their text boxes so the next button
				// edit starts empty.
				this.savePreScript = "";
				this.savePostScript = "";
				this.txtIRPreScript.Text = "";
				this.txtIRPostScript.Text = "";
				this.pnlLearnCode.SendToBack();
				this.pnlLearnCode.Visible = false;
				// Resets the command type radio to plain IR code before the macro lists are
				// emptied.
				this.rbIRCodeType.Checked = true;

				lstAvailableMacroDevices.Items.Clear();
				lstAvailableMacroButtons.Items.Clear();
				lstIncludedMacroButtons.Items.Clear();
				lstIncludedPressButton.Items.Clear();
				lstIncludedReleaseButton.Items.Clear();
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "TouchControl Server");
			}
			// These lines run even if the reset above threw, so the main panel, menu, nav bar and
			// layout are always re-enabled.
			toolStripStatusLabel1.Text = "";
			deviceLayout.Visible = false;
			pnlMain.Enabled = true;
			menuStrip1.Enabled = true;
			deviceLayout.Enabled = true;
			pnlNavBar.Enabled = true;
			deviceLayout.Visible = true;
			deviceLayout.findNewCurrentButton();
			cancelScriptEditWatcher(true);
			// Clearing these marks that no device or button is being configured any more.
			currentConfigureButton = "";
			currentConfigureDevice = "";
		}

		/// <summary>
		/// Only raises irc.ShouldStopLearning. The loop in btnStartLearning_Click sees the flag,
		/// cancels the hardware learn and leaves the loop.
		/// </summary>
		private void btnStopLearning_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (irc != null)
				{
					irc.ShouldStopLearning = true;
					// Broadcasting goes back to the saved setting as soon as Stop is pressed.
					irc.ShouldBroadcast = Properties.Settings.Default.EnableUSBUIRTBroadcast;
				}
				btnStopLearning.Visible = false;
				btnStartLearning.Visible = true;
				btnLearnDone.Enabled = true;
				btnTestCode.Enabled = true;
				btnCancelLearning.Enabled = true;
				menuStrip1.Enabled = true;
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "TouchControl Server");
			}
		}

    private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Opens the new-activity panel as a modal-style overlay by disabling the main panel and
		/// the menu.
		/// </summary>
		private void newConfigurationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				pnlNewConfig.BringToFront();
				pnlNewConfig.Visible = true;
				menuStrip1.Enabled = false;
				txtNewActivityName.Focus();
				pnlMain.Enabled = false;
			}
			catch(Exception ex)
			{
				// If opening fails, the panel is hidden and pnlMain re-enabled.
				System.Windows.Forms.MessageBox.Show(ex.Message, "TouchControl Server");
				pnlNewConfig.Visible = false;
				pnlMain.Enabled = true;
			}
		}

		/// <summary>
		/// Closes the new-activity panel and re-enables the menu and main panel.
		/// </summary>
		private void btnCancelNewConfig_Click(object sender, System.EventArgs e)
		{
			try	
			{
				pnlNewConfig.Visible = false;
				menuStrip1.Enabled = true;
				pnlMain.Enabled = true;
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "TouchControl Server");
			}
		}

		/// <summary>
		/// Creates an activity. Checks run in order: the name is non-empty, contains none of the
		/// forbidden characters, has no " - ", and does not already exist. The activity is then
		/// written through xmlParser, the activity combo is reloaded, and the new entry is
		/// selected.
		/// </summary>
		private void btnConfirmNewConfig_Click(object sender, System.EventArgs e)
		{
			try
			{
				string newActivity = txtNewActivityName.Text;
				// Read before loadActivities runs, because that call clears the combo and would
				// lose the current selection.
				object previousActivity = this.cbCurrentActivity.SelectedItem;

				if (newActivity != "")
				{
					// check for disallowed characters
					if (newActivity.IndexOf("'") >= 0 ||
						newActivity.IndexOf("\"") >= 0 ||	newActivity.IndexOf("<") >= 0 ||
						newActivity.IndexOf("[") >= 0 ||	newActivity.IndexOf("]") >= 0 ||
						newActivity.IndexOf("|") >= 0 ||	newActivity.IndexOf(":") >= 0)
					{
						MessageBox.Show("Activity name may not contain the following characters:\n\n\t'   \"   :   <   [   ]   |\n\nPlease choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						txtNewActivityName.Focus();
						return;
					}
					else if (newActivity.IndexOf(" - ") > 0)
					{
						System.Windows.Forms.MessageBox.Show("Activity name may not contain \" - \" (dash surrounded by spaces).  A dash NOT surrounded by spaces (or multiple dashes - i.e. \" -- \") is acceptable.  Please choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						txtNewActivityName.Focus();
						return;
					}
					else
					{
						// A duplicate name shows a message and leaves the panel open with the text
						// in place.
						if (xmlParser.XmlActivityExists(newActivity))
						{
							MessageBox.Show("Activity name already exists.  Please choose a new name.",
								"TouchControl Server");
						}
						else
						{
							// write the new activity, then reload the current activities, and then set the current selection to the new activity
							try
							{
								xmlParser.XmlNewActivity(newActivity);
								txtNewActivityName.Text = "";
								pnlNewConfig.Visible = false;
								menuStrip1.Enabled = true;

								// Rebuilds the combo and selects the previously chosen entry
								// again, so the selection survives the reload.
								loadActivities((string)previousActivity);

								// A new activity is not yet tied to the location, so
								// loadActivities lists it with a "+" suffix; for example "Movie"
								// becomes "Movie+". It is only selected when a real location is
								// chosen, not the "select location" placeholder.
								if (!((string)this.cbCurrentLocation.SelectedItem).ToLower().Contains("select location"))
									cbCurrentActivity.SelectedItem = (newActivity + "+");
							}
							catch (Exception ex)
							{
								System.Windows.Forms.MessageBox.Show("Error creating activity.  Please try again. (" + ex.Message + ")", "TouchControl Server");
							}
						}
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Please enter a name and select a location for the new Activity.", "TouchControl Server");
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Fills cbCurrentActivity for the selected location. The order is: placeholder; a
		/// "Visible" header and the active activities marked "*"; a "Not visible" header and the
		/// inactive activities marked "*"; then a "Not included" header and master activities not
		/// at the location marked "+". selectedActivity must match an item's full text, suffix
		/// included.
		/// </summary>
		internal void loadActivities(string selectedActivity)
		{
			this.cbCurrentActivity.Items.Clear();
			this.cbCurrentActivity.Items.Add("Select activity...");
			this.cbCurrentActivity.SelectedIndex = 0;

			// devs starts with this location's activities; all activities are then merged in
			// without duplicates, and the loops below filter them by location.
			ArrayList devs = xmlParser.XmlGetActivitiesForLocation((string)this.cbCurrentLocation.SelectedItem, false);  // show all activities
			ArrayList ents = xmlParser.XmlGetMasterActivitiesNotForLocation((string)this.cbCurrentLocation.SelectedItem);

			ArrayList activities = xmlParser.XmlGetAllActivities();
			foreach (string s in activities)
			{
				if (!devs.Contains(s))
					devs.Add(s);
			}

			// scope2Count ends up as the index just after the visible block, header included, and
			// scope1Count as the total item count. Example: 2 visible and 1 hidden give 3 and 3,
			// then 4 and 4 after the header, then scope1Count 5. "Not visible" is inserted at
			// index 4, just before the hidden item.
			int scope1Count = 1;  // 1 for the "Select Activity" item
			int scope2Count = 1;  // 1 for the "Select Activity" item

      // if there is a current activity for home theater
      foreach (string dev in devs)
      {
        if (xmlParser.XmlActivityExistsForLocation(dev, (string)this.cbCurrentLocation.SelectedItem) && xmlParser.XmlIsActivityActive(dev, (string)this.cbCurrentLocation.SelectedItem))
        {
          this.cbCurrentActivity.Items.Add(dev + "*");
          scope1Count++;
          scope2Count++;
        }
      }
      if (scope1Count > 1)
      {
        // The header is inserted at index 1, after the placeholder, and both counters move past
        // it.
        this.cbCurrentActivity.Items.Insert(1, "=====Visible====================");
        scope1Count++;
        scope2Count++;
      }

      // now if there is a saved activity
      foreach (string dev in devs)
      {
        if (xmlParser.XmlActivityExistsForLocation(dev, (string)this.cbCurrentLocation.SelectedItem) && !xmlParser.XmlIsActivityActive(dev, (string)this.cbCurrentLocation.SelectedItem))
        {
          this.cbCurrentActivity.Items.Add(dev + "*");
          scope1Count++;
        }
      }
      // The header is added only if at least one hidden activity was found; with no visible block
      // both counts start at 1, so it goes in at index 1.
      if (scope1Count > scope2Count)
        this.cbCurrentActivity.Items.Insert(scope2Count, "=====Not visible=================");

			if (ents.Count > 0)
			{
				// The placeholder is always present, so this check always passes and the "Not
				// included" header is added whenever ents is non-empty, even if every entry is
				// filtered out below.
				if(this.cbCurrentActivity.Items.Count > 0)
					this.cbCurrentActivity.Items.Add("=====Not included====================");

				foreach (string s in ents)
				{
					if (!xmlParser.XmlActivityExistsForLocation(s, (string)this.cbCurrentLocation.SelectedItem))				
						this.cbCurrentActivity.Items.Add(s + "+");
				}
			}
			
			this.cbCurrentActivity.SelectedItem = selectedActivity;
			this.duplicateActivityToolStripMenuItem.Enabled = true;
			this.duplicateLocationToolStripMenuItem.Enabled = true;

			pnlMain.Enabled = true;
			this.txtNewActivityName.Text = "";
		}

		/// <summary>
		/// Rebuilds the given ListView from devices, whose entries are string arrays with the name
		/// first, and clears lstButtons. Names starting with "Import_" are skipped. lstAllDevices
		/// never re-adds a name already in lstDevices, and loading lstDevices removes matching
		/// names from lstAllDevices, so the two lists stay disjoint.
		/// </summary>
		internal void loadDeviceList(ListView list, ArrayList devices, string visibleDevice)
		{
			list.Items.Clear();
			lstButtons.Items.Clear();
			btnQuickEdit.Visible = false;

			// Column 0 takes the list width minus 128 px, the same sizing used in loadButtonList
			// and lstView_DrawSubItem.
			lstButtons.Columns[0].Width = lstButtons.Width - 128;

			// itemIndex counts only the items actually added, so indexToMakeVisible is a real
			// position in the list; it stays 0 if visibleDevice is not found.
			int indexToMakeVisible = 0;
			int itemIndex = 0;
			foreach (string[] device in devices)
			{
				if (!device[0].StartsWith("Import_"))
				{
					bool addToList = true;

					//IRC2 support
					if (list.Equals(lstAllDevices))
					{
						foreach (ListViewItem lvi in lstDevices.Items)
						{
							if (lvi.Text == device[0])
							{
								addToList = false;
								break;
							}

						}
					}

					if (addToList)
					{
						ListViewItem item = new ListViewItem(device);
						item.ForeColor = System.Drawing.Color.White;
						item.BackColor = TouchControlDark;
						list.Items.Add(item);

						// Selects and focuses the device whose name matches the add-device text
						// box.
						if (device[0] == this.txtAddDeviceName.Text)
						{
							item.Selected = true;
							list.FocusedItem = item;
						}

						if (visibleDevice != null)
						{
							if (device[0] == visibleDevice)
							{
								indexToMakeVisible = itemIndex;
							}
						}
						itemIndex++;
					}
				}

				//IRC2 support
				if (list.Equals(lstDevices))
				{
					foreach (System.Windows.Forms.ListViewItem lvi in lstAllDevices.Items)
					{
						if (lvi.Text == device[0])
						{
							lstAllDevices.Items.Remove(lvi);
							break;
						}
					}
				}
			}

			// Scrolls only when a visibleDevice was given and the list has items; if no name
			// matched, it scrolls to item 0.
			if (list.Items.Count > 0 && visibleDevice != null && visibleDevice != "")
			{
				list.EnsureVisible(indexToMakeVisible);
			}
		}

		/// <summary>
		/// Rebuilds lstButtons from string arrays whose second element is the command text, and
		/// restores the selection at index selectedButton. btnQuickEdit is right-aligned with the
		/// list and shown only if some command starts with "ahk" (any case) and the AHKQuickEdit
		/// setting is on.
		/// </summary>
		internal void loadButtonList(ArrayList buttons)
		{
			lstButtons.Items.Clear();
			
			btnQuickEdit.Left = lstButtons.Right - btnQuickEdit.Width;
			btnQuickEdit.Visible = false;

			lstButtons.Columns[0].Width = lstButtons.Width - 128;
			foreach(string[] button in buttons)
			{
				ListViewItem item = new ListViewItem(button);
				item.ForeColor = System.Drawing.Color.White;
				item.BackColor = TouchControlDark;
				item.UseItemStyleForSubItems = true;
        item.ToolTipText = "Drag \"" + item.Text + "\" button to activity designer panel";
				lstButtons.Items.Add(item);

				if (button[1].ToLower().StartsWith("ahk") && Properties.Settings.Default.AHKQuickEdit)
				{
					btnQuickEdit.Visible = true;
				}
			}

			// Remove and Define are disabled here no matter which item the selection step below
			// picks.
			btnRemoveButton.Enabled=false;
			btnDefineCommand.Enabled=false;
			lstButtons.Focus();

			// Example with 10 items: selectedButton 3 selects item 3 and scrolls item 4 into view
			// so the selection is not left on the bottom edge. A value of 9 scrolls to item 9
			// itself. A value of 12 is out of range and falls back to item 0.
			if (lstButtons.Items.Count > 0)
			{
				if (this.selectedButton > (lstButtons.Items.Count - 1))
				{
					lstButtons.Items[0].Selected = true;
					lstButtons.EnsureVisible(0);
				}
				else
				{
                    lstButtons.Items[this.selectedButton].Selected = true;
					if (selectedButton < (lstButtons.Items.Count - 1))
					{
						lstButtons.EnsureVisible(this.selectedButton + 1);
					}
					else
					{
						lstButtons.EnsureVisible(this.selectedButton);
					}
				}
			}

			// Gives keyboard focus to the selected item, so arrow keys continue from it.
			foreach (ListViewItem item in lstButtons.SelectedItems)
			{
				item.Focused = true;
			}
		}

		/// <summary>
		/// Owner-draws a device list item. More than 5 items is taken to mean a scrollbar is
		/// showing, so column 0 is narrowed by the scrollbar width. The row is filled blue when
		/// selected and dark otherwise, and the text is drawn white, on one line, trimmed with an
		/// ellipsis.
		/// </summary>
		private void lstViewDevices_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
			//support for scrollbar/no scrollbar
			if(((ListView)sender).Items.Count > 5)
				((ListView)sender).Columns[0].Width=((ListView)sender).Width - SystemInformation.VerticalScrollBarWidth;
			else
				((ListView)sender).Columns[0].Width=((ListView)sender).Width;		

			StringFormat sFormat = new System.Drawing.StringFormat();
			sFormat.Trimming=StringTrimming.EllipsisCharacter;
			sFormat.FormatFlags=StringFormatFlags.NoWrap;
						
			try
			{
				e.DrawBackground();
				Font f = new System.Drawing.Font("Calibri", 11F, FontStyle.Regular);

				try
				{
					Brush buttonBrush;
					if (e.Item.Selected)
					{
						buttonBrush = new SolidBrush(TouchControlBlue);
					}
					else
						buttonBrush = new SolidBrush(TouchControlDark);
				
					e.Graphics.FillRectangle(buttonBrush,e.Bounds);

					e.Graphics.DrawString(e.Item.Text, f, System.Drawing.Brushes.White, e.Bounds, sFormat);
				}
				finally
				{
					// The font and StringFormat are disposed in nested finally blocks so they are
					// released even if drawing throws.
					f.Dispose();
				}
			}
			finally
			{
				sFormat.Dispose();
			}
		}

		/// <summary>
		/// Paints like lstViewDevices_DrawItem, but resizes the column only when the sender is
		/// lstAvailableMacroDevices or lstAvailableMacroButtons.
		/// </summary>
		private void lstViewMacro_DrawItem(object sender, DrawListViewItemEventArgs e)
		{
      if (((ListView)sender).Name == "lstAvailableMacroDevices")
      {
        //support for scrollbar/no scrollbar
        if (((ListView)sender).Items.Count > 5)
          ((ListView)sender).Columns[0].Width = ((ListView)sender).Width - SystemInformation.VerticalScrollBarWidth;
        else
          ((ListView)sender).Columns[0].Width = ((ListView)sender).Width;
      }
      if (((ListView)sender).Name == "lstAvailableMacroButtons")
      {
        //support for scrollbar/no scrollbar
        if (((ListView)sender).Items.Count > 5)
          ((ListView)sender).Columns[0].Width = ((ListView)sender).Width - SystemInformation.VerticalScrollBarWidth;
        else
          ((ListView)sender).Columns[0].Width = ((ListView)sender).Width;
      }

			StringFormat sFormat = new System.Drawing.StringFormat();
			sFormat.Trimming=StringTrimming.EllipsisCharacter;
			sFormat.FormatFlags=StringFormatFlags.NoWrap;
						
			try
			{
				e.DrawBackground();
				Font f = new System.Drawing.Font("Calibri", 11F, FontStyle.Regular);

				try
				{
					Brush buttonBrush;
					if (e.Item.Selected)
					{
						buttonBrush = new SolidBrush(TouchControlBlue);
					}
					else
						buttonBrush = new SolidBrush(TouchControlDark);
				
					e.Graphics.FillRectangle(buttonBrush, e.Bounds);

					e.Graphics.DrawString(e.Item.Text, f, System.Drawing.Brushes.White, e.Bounds, sFormat);
				}
				finally
				{
					f.Dispose();
				}
			}
			finally
			{
				sFormat.Dispose();
			}		
		}

		/// <summary>
		/// For the three "included" macro lists, more than 8 items narrows column 0 for the
		/// scrollbar, and column 1 is always set to width 0 so only the name column shows. Sub-item
		/// columns after the first are centered in Webdings, 12 pt when the text equals yesIr and
		/// 10 pt otherwise; column 0 uses Calibri 10 pt.
		/// </summary>
		private void lstViewMacro_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			if (((ListView)sender).Name == "lstIncludedMacroButtons" || ((ListView)sender).Name == "lstIncludedPressButton" || ((ListView)sender).Name == "lstIncludedReleaseButton")
			{
				//support for scrollbar/no scrollbar
				if(((ListView)sender).Items.Count > 8)
				{
					((ListView)sender).Columns[0].Width = ((ListView)sender).Width - SystemInformation.VerticalScrollBarWidth;
					((ListView)sender).Columns[1].Width = 0;
				}
				else
				{
					((ListView)sender).Columns[0].Width = ((ListView)sender).Width;
					((ListView)sender).Columns[1].Width = 0;
				}
			}

			StringFormat sFormat = new StringFormat();
			sFormat.Trimming = StringTrimming.EllipsisCharacter;
			sFormat.FormatFlags = StringFormatFlags.NoWrap;
						
			try
			{
				Font f;
				if (e.ColumnIndex > 0)
				{
					sFormat.Alignment = StringAlignment.Center;

	        if (e.SubItem.Text == yesIr)
		        f = new System.Drawing.Font("Webdings", 12F, FontStyle.Regular);	  			
          else
		        f = new System.Drawing.Font("Webdings", 10F, FontStyle.Regular);	  			
				}
				else
				{
					f = new System.Drawing.Font("Calibri", 10F, FontStyle.Regular);				  			
				}

				e.DrawBackground();
				
				try
				{
					Brush buttonBrush;
					if (e.Item.Selected)
						buttonBrush = new SolidBrush(TouchControlBlue);
					else
						buttonBrush = new SolidBrush(TouchControlDark);

					e.Graphics.FillRectangle(buttonBrush,e.Bounds);

					e.Graphics.DrawString(e.SubItem.Text, f, System.Drawing.Brushes.White, e.Bounds, sFormat);
				}
				finally
				{
					f.Dispose();
				}
			}
			finally
			{
				sFormat.Dispose();
			}
		}

		/// <summary>
		/// Draws sub-items for the button list. Column 0 is sized from lstButtons' width minus 128
		/// px, and also minus the scrollbar width when there are more than 8 items. Columns after
		/// the first are centered.
		/// </summary>
		private void lstView_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			//support for scrollbar/no scrollbar
			if(((ListView)sender).Items.Count > 8)
                ((ListView)sender).Columns[0].Width = lstButtons.Width - 128 - SystemInformation.VerticalScrollBarWidth;
			else
                ((ListView)sender).Columns[0].Width = lstButtons.Width - 128 ;

			StringFormat sFormat = new System.Drawing.StringFormat();
			sFormat.Trimming=StringTrimming.EllipsisCharacter;
			sFormat.FormatFlags=StringFormatFlags.NoWrap;
			
			try
			{
				if (e.ColumnIndex > 0)
				{
					sFormat.Alignment=StringAlignment.Center;	
				}
				e.DrawBackground();
				Font f = new System.Drawing.Font("Calibri", 10F, FontStyle.Regular);

				try
				{
					Brush buttonBrush;
					if (e.Item.Selected)
						buttonBrush = new SolidBrush(TouchControlBlue);
					else
						buttonBrush = new SolidBrush(TouchControlDark);

					e.Graphics.FillRectangle(buttonBrush,e.Bounds);

					e.Graphics.DrawString(e.SubItem.Text, f, System.Drawing.Brushes.White, e.Bounds, sFormat);
				}
				finally
				{
					f.Dispose();
				}
			}
			finally
			{
				sFormat.Dispose();
			}
		}

		/// <summary>
		/// Draws column headers with a light fill and bold black text, vertically centered. Column
		/// 0 is left-aligned and the others centered, and empty header text is skipped.
		/// </summary>
		private void lstView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			StringFormat sFormat = new System.Drawing.StringFormat();
			sFormat.Alignment = StringAlignment.Near;
			sFormat.LineAlignment=StringAlignment.Center;

			try
			{
				if (e.ColumnIndex > 0)
				{
					sFormat.Alignment=StringAlignment.Center;
				}
				e.DrawBackground();
			
				Brush buttonBrush = new SolidBrush(TouchControlLight);
				e.Graphics.FillRectangle(buttonBrush,e.Bounds);
			
				Font f = new Font("Microsoft Sans Serif", 9.5F, FontStyle.Bold);
				try
				{
					if (e.Header.Text != "")
						e.Graphics.DrawString(e.Header.Text, f, System.Drawing.Brushes.Black, e.Bounds, sFormat);
				}
				finally
				{
					f.Dispose();
				}
			}
			finally
			{
				sFormat.Dispose();
			}
		}

		/// <summary>
		/// Clicking the all-devices list cancels any type-ahead search by clearing the search
		/// string and hiding its text box. If a filtered item set is held, the full list is
		/// restored with the clicked device (or "" when none is selected) passed to
		/// resetAllDevicesItems.
		/// </summary>
		private void lstAllDevices_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			shouldMoveFocusToButtons = true;
			allDevicesSearchString = "";
      txtRTDeviceSearch.Visible = false;
      txtRTDeviceSearch.Text = "";
      if (currentAllDevicesItems != null)
			{
				string activeDevice = "";
				if (lstAllDevices.SelectedItems.Count > 0)
				{
					activeDevice = lstAllDevices.SelectedItems[0].Text;
				}
			  resetAllDevicesItems(activeDevice);
        lstAllDevices.Focus();
      }
		}

		/// <summary>
		/// A right-click with a device selected opens the device context menu at the cursor.
		/// </summary>
		private void lstAllDevices_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (lstAllDevices.SelectedItems.Count > 0 && e.Button == MouseButtons.Right)
			{
				deviceContextMenu.Show(Cursor.Position, ToolStripDropDownDirection.Default);
			}
		}

		/// <summary>
		/// Opens the shared rename/copy panel in rename mode. Its label prefix, "Rename device:" or
		/// "Copy device:", is what btnConfirmRenameDevice_Click uses to pick the action. Names
		/// starting with "[IRC2]" are refused.
		/// </summary>
		private void renameDeviceToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (lstAllDevices.SelectedItems.Count > 0)
			{
				//IRC2 support
				if (lstAllDevices.SelectedItems[0].Text.StartsWith("[IRC2]"))
				{
					System.Windows.Forms.MessageBox.Show("IRCommand2 devices may only be renamed within the IRCommand2 interface.", "TouchControl Server", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					return;
				}

				lblRenameDeviceName.Text = "Rename device: " + lstAllDevices.SelectedItems[0].Text;
				this.btnConfirmRenameDevice.Text = "Rename";
				txtNewDeviceName.Text = lstAllDevices.SelectedItems[0].Text;
				txtNewDeviceName.Focus();
				pnlRenameDevice.BringToFront();
				pnlRenameDevice.Visible=true;
				pnlMain.Enabled=false;
				menuStrip1.Enabled=false;
			}
		}

		/// <summary>
		/// Resets the label to its default "Rename device:" prefix and closes the panel.
		/// </summary>
		private void btnCancelRenameDevice_Click(object sender, System.EventArgs e)
		{
			lblRenameDeviceName.Text= "Rename device:";
			txtNewDeviceName.Text="";
			pnlRenameDevice.SendToBack();
			pnlRenameDevice.Visible=false;
			pnlMain.Enabled=true;
      menuStrip1.Enabled = true;
		}

		/// <summary>
		/// Confirms the shared panel, choosing the action by the label prefix. Rename rejects " - "
		/// and the characters ' " [ ] |, while copy rejects only " - ", " and '. When xmlParser
		/// reports success, the list is reloaded scrolled to the new name and the panel closes. A
		/// false result leaves the panel open.
		/// </summary>
		private void btnConfirmRenameDevice_Click(object sender, System.EventArgs e)
		{
			if (lblRenameDeviceName.Text.StartsWith("Rename device:"))
			{
				if (txtNewDeviceName.Text.Contains(" - "))
				{
					System.Windows.Forms.MessageBox.Show("Device name may not contain \" - \". Please enter a different device name.", "TouchControl Server", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					txtNewDeviceName.Focus();
					return;
				}
        if (txtNewDeviceName.Text.Contains("'") ||
						txtNewDeviceName.Text.Contains("\"") ||
						txtNewDeviceName.Text.Contains("[") ||
						txtNewDeviceName.Text.Contains("]") ||
						txtNewDeviceName.Text.Contains("|"))
        {
          MessageBox.Show("Device name may not contain the following characters:\n\n\t'   \"   [   ]  |\n\nPlease choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          txtNewDeviceName.Focus();
          return;
        }
				if (xmlParser.XmlRenameDevice(lstAllDevices.SelectedItems[0].Text, txtNewDeviceName.Text))
				{
					// Passing the new name as visibleDevice scrolls the reloaded list to the
					// renamed device.
					loadDeviceList(lstAllDevices, xmlParser.XmlLoadAllDevices(true), txtNewDeviceName.Text);
					lstAllDevices.Focus();
					this.lstButtons.Items.Clear();
					btnQuickEdit.Visible = false;
					lblRenameDeviceName.Text = "Rename device:";
					txtNewDeviceName.Text = "";
					pnlRenameDevice.SendToBack();
					pnlRenameDevice.Visible = false;
					pnlMain.Enabled = true;
					menuStrip1.Enabled = true;
				}
			}
      else if (lblRenameDeviceName.Text.StartsWith("Copy device:"))
			{
				if (txtNewDeviceName.Text.Contains(" - "))
				{
					MessageBox.Show("Device name may not contain \" - \". Please enter a different device name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				if (txtNewDeviceName.Text.Contains("\"") || txtNewDeviceName.Text.Contains("'"))
				{
					MessageBox.Show("Device name may not contain \" or '. Please enter a different device name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// Copies the selected device under the new name, then resets the panel back to
				// rename mode.
				if(xmlParser.XmlDuplicateDevice(lstAllDevices.SelectedItems[0].Text, txtNewDeviceName.Text))
				{
					loadDeviceList(lstAllDevices, xmlParser.XmlLoadAllDevices(true), txtNewDeviceName.Text);
					lstAllDevices.Focus();
					this.lstButtons.Items.Clear();
					btnQuickEdit.Visible = false;
					lblRenameDeviceName.Text= "Rename device:";
					txtNewDeviceName.Text="";
					pnlRenameDevice.SendToBack();
					pnlRenameDevice.Visible=false;
					pnlMain.Enabled=true;
					menuStrip1.Enabled=true;
				}			
			}
		}

		/// <summary>
		/// Opens the host panel in "set default" mode. The same panel serves replace-host, and
		/// which confirm button is brought to the front, together with the label text, decides the
		/// mode.
		/// </summary>
		private void setDefaultDeviceToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (lstAllDevices.SelectedItems.Count > 0)
			{
        //IRC2 support
        if (lstAllDevices.SelectedItems[0].Text.StartsWith("[IRC2]")) {
          MessageBox.Show("IRCommand2 devices/buttons do not use TouchControl hosts.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				loadIPServersAndDevicesList(lstSelectDefaultDevice);

				string currentDefaultDevice = xmlParser.XmlGetDefaultIPDevice(lstAllDevices.SelectedItems[0].Text);
				lblCurrentDefaultDevice.Text = currentDefaultDevice;

				// Preselects the device's current default host by matching the name column.
				foreach (ListViewItem item in lstSelectDefaultDevice.Items)
				{
					// SubItems[1] is compared with the current default, so the list must have at
					// least two columns; if nothing matches, nothing is preselected.
					if (item.SubItems[1].Text == currentDefaultDevice)
					{
						item.Selected = true;
						lstSelectDefaultDevice.EnsureVisible(item.Index);
						break;
					}
				}
				lstSelectDefaultDevice.Focus();
				this.lblSetDefaultHost.Text = "Default host:";
				this.btnConfirmSetDefaultDevice.BringToFront();
				pnlSetDefaultDevice.BringToFront();
				pnlSetDefaultDevice.Visible=true;
				pnlMain.Enabled=false;
				menuStrip1.Enabled=false;
			}
		}

		/// <summary>
		/// Opens the same host panel in replace mode, with no preselection and the replace confirm
		/// button on top.
		/// </summary>
		private void replaceHostToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (lstAllDevices.SelectedItems.Count > 0)
			{
        //IRC2 support
        if (lstAllDevices.SelectedItems[0].Text.StartsWith("[IRC2]")) {
					System.Windows.Forms.MessageBox.Show("IRCommand2 devices/buttons do not use TouchControl hosts.", "TouchControl Server", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					return;
				}

				loadIPServersAndDevicesList(lstSelectDefaultDevice);

				this.lblSetDefaultHost.Text = "New host:";
				this.btnConfirmReplaceDevice.BringToFront();
				pnlSetDefaultDevice.BringToFront();
				pnlSetDefaultDevice.Visible=true;
				pnlMain.Enabled=false;
				menuStrip1.Enabled=false;
			}
		}

		private void replaceGCConnectorToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
      if (lstAllDevices.SelectedItems.Count > 0)
      {
        // Unchecking and then checking the radio guarantees the value changes when it is set to
        // true, so any CheckedChanged handler runs even if it was already checked.
        rbSetGCConnectorValue.Checked = false;

        rbSetGCConnectorValue.Checked = true;
        pnlSetGCConnector.BringToFront();
        pnlSetGCConnector.Visible = true;
        pnlMain.Enabled = false;
        menuStrip1.Enabled = false;
      }
		}
	}
}
