/*
 * Lets the user browse an online IR code database by brand, type, model and function, and choose
 * functions to bring in as buttons on an existing device. The menu handler fills the host and
 * device combos, logs in and loads brands into a panel that blocks the main form. Each selection
 * in the brand, type or model list clears the lists below it and fetches the next level as JSON
 * over HTTP. A separate normalize panel edits a colon-separated setting; initializeNormalize turns
 * that setting into flags that normalizeButtonName uses to shorten names and avoid duplicates on
 * the target device. The Cancel button cycles through Stop and Done, and on Done reloads the
 * device's buttons and hides the panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
		/// <summary>
		/// Opens the import panel and fills the brand list. The brand list is cached in gcBrands
		/// across openings and is fetched only while it is null. A fresh fetch also drops gcTypes
		/// and gcModels, because both depend on the brand.
		/// </summary>
		private void importGCButtonsFromDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// DoEvents lets the wait cursor appear before the blocking XML reads and network calls
			// that follow.
			Application.DoEvents();

			// If the layout designer is showing, the designer button handler that matches the
			// UndockDesigner setting is called with null sender and arguments.
			if (designerVisible)
			{
				if (Properties.Settings.Default.UndockDesigner)
				{
					btnDesignLayout_Undocked_Click(null, null);
				}
				else
				{
					btnDesignLayout_Click(null, null);
				}
			}

			// populate Host list
			cbRetrieveGCIRDBHost.Items.Clear();
			// Each host entry is a string array, and only its first element is shown in the combo.
			foreach (string[] s in xmlParser.XmlGetIPServersForType("gc"))
			{
				cbRetrieveGCIRDBHost.Items.Add(s[0]);
			}
			if (cbRetrieveGCIRDBHost.Items.Count > 0)
			{
				cbRetrieveGCIRDBHost.SelectedIndex = 0;
			}

			// get all devices from XML file into combo box in import buttons panel
			System.Collections.ArrayList allDevices = xmlParser.XmlLoadAllDevices(false);
			// With no devices there is nothing to import into, so the cursor is restored and the
			// method returns before the panel is shown.
			if (allDevices.Count == 0)
			{
				MessageBox.Show("No devices found to import into. Please add a device first.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				return;
			}
			cbRetrieveGCIRDBDevice.Items.Clear();
			// A blank first entry is added and selected, so no target device is preselected.
			// Because of this entry, the count check below always passes.
			cbRetrieveGCIRDBDevice.Items.Add("");
			foreach (string[] s in allDevices)
			{
				cbRetrieveGCIRDBDevice.Items.Add(s[0]);
			}
			if (cbRetrieveGCIRDBDevice.Items.Count > 0)
			{
				cbRetrieveGCIRDBDevice.SelectedIndex = 0;
			}

			// The outer catch shows a generic message and the inner catch shows the exception
			// text. Both hide the panel and re-enable the main form.
			try
			{
				// Retrieve stays disabled until a function is checked, either through the function
				// list's ItemCheck handler or through Select All.
				btnRetrieveGCIRDBRetrieve.Enabled = false;

				pnlRetrieveGCIRDBCodes.Visible = true;
				pnlRetrieveGCIRDBCodes.BringToFront();
				// Disabling pnlMain and menuStrip1 makes the panel act as a modal dialog. Every
				// failure path below re-enables them; on success, they stay disabled until Cancel
				// reaches Done.
				pnlMain.Enabled = false;
				menuStrip1.Enabled = false;
				lblRetrieveGCIRDBRetrieving.Visible = true;
				// Repaints the panel and the "retrieving" label before the synchronous login and
				// download block the UI thread.
				Application.DoEvents();

				try
				{
					// clear lists
					lstRetrieveGCIRDBBrands.Items.Clear();
					lstRetrieveGCIRDBTypes.Items.Clear();
					lstRetrieveGCIRDBModels.Items.Clear();
					lstRetrieveGCIRDBFunctions.Items.Clear();

					// login with API and get device buttons from GC
					gcAPILogin();

					// gcAPILogin is expected to set gcLogin, and the code continues only when its
					// Status is exactly "success". Otherwise the panel is hidden without a message
					// from this method.
					if (gcLogin != null && gcLogin.Status == "success")
					{
						if (gcBrands == null)
						{
							try
							{
								// query server for brands
								using (var web = new System.Net.WebClient())
								{
									web.Headers.Add("Content-type", "application/json");
									// Sends a GET to the "brands" path under GCIRDBBaseUrl and
									// deserializes the body as a JSON array of GCIRDBBrand.
									byte[] bytes = web.DownloadData(GCIRDBBaseUrl + "brands");
									System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
									var serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(List<GCIRDBBrand>));
									gcBrands = (List<GCIRDBBrand>)serializer.ReadObject(stream);
								}

								gcTypes = null;
								gcModels = null;
							}
							catch (System.Net.WebException ex)
							{
								// Only network errors are handled here. After one, gcBrands stays
								// null, so the else branch below closes the panel. Other errors,
								// such as a malformed JSON body, reach the catch further out.
								MessageBox.Show("Error attempting to access online IR code database: " + ex.Message + " Please try again later.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}

						if (gcBrands != null && gcBrands.Count > 0)
						{
							foreach (GCIRDBBrand b in gcBrands)
							{
								lstRetrieveGCIRDBBrands.Items.Add(b.Name);
							}
							lstRetrieveGCIRDBBrands.Enabled = true;
							lstRetrieveGCIRDBBrands.Focus();
							
							lblRetrieveGCIRDBBrands.Visible = true;
							lstRetrieveGCIRDBBrands.Visible = true;
							lblRetrieveGCIRDBTypes.Visible = true;
							lstRetrieveGCIRDBTypes.Visible = true;
							lblRetrieveGCIRDBModels.Visible = true;
							lstRetrieveGCIRDBModels.Visible = true;
							lblRetrieveGCIRDBFunctions.Visible = true;
							lstRetrieveGCIRDBFunctions.Visible = true;
							cbRetrieveGCIRDBSelectAll.Visible = true;
							cbRetrieveGCIRDBDynamicModule.Visible = true;
							// The module and connector each show either a free-text box or a
							// numeric box, depending on their Dynamic checkbox. This is the same
							// choice the two CheckedChanged handlers below make.
							if (cbRetrieveGCIRDBDynamicModule.Checked)
							{
								txtRetrieveGCIRDBDynamicModule.Visible = true;
								nudRetrieveGCIRDBModule.Visible = false;
							}
							else
							{
								nudRetrieveGCIRDBModule.Visible = true;
								txtRetrieveGCIRDBDynamicModule.Visible = false;
							}
							cbRetrieveGCIRDBDynamicConnector.Visible = true;
							if (cbRetrieveGCIRDBDynamicConnector.Checked)
							{
								txtRetrieveGCIRDBDynamicConnector.Visible = true;
								nudRetrieveGCIRDBConnector.Visible = false;
							}
							else
							{
								nudRetrieveGCIRDBConnector.Visible = true;
								txtRetrieveGCIRDBDynamicConnector.Visible = false;
							}
							lblRetrieveGCIRDBModule.Visible = true;
							lblRetrieveGCIRDBConnector.Visible = true;
							lblRetrieveGCIRDBHost.Visible = true;
							cbRetrieveGCIRDBHost.Visible = true;
							btnRetrieveGCIRDBNormalize.Visible = true;
							cbRetrieveGCIRDBDevice.Visible = true;
							lblRetrieveGCIRDBDevice.Visible = true;
						}
						else
						{
							// When the brand list is empty or failed to load, the panel is closed
							// and the method returns early. The "retrieving" label is left as it
							// was.
							pnlRetrieveGCIRDBCodes.Visible = false;
							pnlRetrieveGCIRDBCodes.SendToBack();
							pnlMain.Enabled = true;
							menuStrip1.Enabled = true;

							Cursor.Current = System.Windows.Forms.Cursors.Default;
							return;
						}

						// Success path: the "retrieving" label gives way to the Retrieve and
						// Cancel buttons.
						lblRetrieveGCIRDBRetrieving.Visible = false;
						btnRetrieveGCIRDBRetrieve.Visible = true;
						btnRetrieveGCIRDBCancel.Visible = true;
					}
					else
					{
						pnlRetrieveGCIRDBCodes.Visible = false;
						pnlRetrieveGCIRDBCodes.SendToBack();
						pnlMain.Enabled = true;
						menuStrip1.Enabled = true;
					}
				}
				catch (System.Exception ex)
				{
					// Errors caught here are shown, then the panel is hidden and the main form
					// re-enabled.
					MessageBox.Show("Error: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
					pnlRetrieveGCIRDBCodes.Visible = false;
					pnlRetrieveGCIRDBCodes.SendToBack();
					pnlMain.Enabled = true;
					menuStrip1.Enabled = true;
				}
			}
			catch
			{
				MessageBox.Show("Error importing GC buttons. Please try again.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
				pnlRetrieveGCIRDBCodes.Visible = false;
				pnlRetrieveGCIRDBCodes.SendToBack();
				pnlMain.Enabled = true;
				menuStrip1.Enabled = true;
			}

			Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Opens the normalize options panel on top of the import panel. Checkboxes named in the
		/// setting are ticked; boxes not named in the setting keep whatever state they had. Every
		/// import control is then disabled, so only the normalize panel can be used until its OK
		/// handler re-enables them.
		/// </summary>
		private void btnRetrieveGCIRDBNormalize_Click(object sender, EventArgs e)
		{
			if (Properties.Settings.Default.NormalizeGCButtons != null)
			{
				// The setting is a colon-separated token list. For example, "DIGIT:PLUS:UP" ticks
				// the Digit, Plus and Up boxes. Unknown tokens are ignored, and so is the single
				// empty token produced by splitting an empty setting.
				string[] settings = Properties.Settings.Default.NormalizeGCButtons.Split(':');
				foreach (string s in settings)
				{
					if (s == "DIGIT") { cbRetrieveGCIRDBNormalizeDigit.Checked = true; }
					else if (s == "CURSOR") { cbRetrieveGCIRDBNormalizeCursor.Checked = true; }
					else if (s == "TOGGLE") { cbRetrieveGCIRDBNormalizeToggle.Checked = true; }
					else if (s == "FUNCTION") { cbRetrieveGCIRDBNormalizeFunction.Checked = true; }
					else if (s == "MODE") { cbRetrieveGCIRDBNormalizeMode.Checked = true; }
					else if (s == "PLUS") { cbRetrieveGCIRDBNormalizePlus.Checked = true; }
					else if (s == "MINUS") { cbRetrieveGCIRDBNormalizeMinus.Checked = true; }
					else if (s == "UP") { cbRetrieveGCIRDBNormalizeUp.Checked = true; }
					else if (s == "DOWN") { cbRetrieveGCIRDBNormalizeDown.Checked = true; }
				}
			}

			// Persists the settings as they currently stand, including any NormalizeGCButtons
			// value written by an earlier OK click.
			Properties.Settings.Default.Save();
			lstRetrieveGCIRDBBrands.Enabled = false;
			lstRetrieveGCIRDBTypes.Enabled = false;
			lstRetrieveGCIRDBModels.Enabled = false;
			lstRetrieveGCIRDBFunctions.Enabled = false;
			nudRetrieveGCIRDBModule.Enabled = false;
			nudRetrieveGCIRDBConnector.Enabled = false;
			txtRetrieveGCIRDBDynamicModule.Enabled = false;
			txtRetrieveGCIRDBDynamicConnector.Enabled = false;
			cbRetrieveGCIRDBDynamicModule.Enabled = false;
			cbRetrieveGCIRDBDynamicConnector.Enabled = false;
			cbRetrieveGCIRDBHost.Enabled = false;
			btnRetrieveGCIRDBRetrieve.Enabled = false;
			btnRetrieveGCIRDBCancel.Enabled = false;
			cbRetrieveGCIRDBSelectAll.Enabled = false;
			btnRetrieveGCIRDBNormalize.Enabled = false;
			cbRetrieveGCIRDBDevice.Enabled = false;

			pnlRetrieveGCIRDBNormalize.BringToFront();
			pnlRetrieveGCIRDBNormalize.Visible = true;
		}

		/// <summary>
		/// Resets all nine normalize flags and sets only those named in the NormalizeGCButtons
		/// setting, using the same token rules as the normalize panel. normalizeButtonName reads
		/// these flags, so it follows the setting as of the last call here.
		/// </summary>
		private void initializeNormalize()
		{
			normalizeDIGIT = false;
			normalizeCURSOR = false;
			normalizeTOGGLE = false;
			normalizeFUNCTION = false;
			normalizeMODE = false;
			normalizePLUS = false;
			normalizeMINUS = false;
			normalizeUP = false;
			normalizeDOWN = false;
			if (Properties.Settings.Default.NormalizeGCButtons != null)
			{
				string[] settings = Properties.Settings.Default.NormalizeGCButtons.Split(':');
				foreach (string s in settings)
				{
					if (s == "DIGIT") { normalizeDIGIT = true; }
					else if (s == "CURSOR") { normalizeCURSOR = true; }
					else if (s == "TOGGLE") { normalizeTOGGLE = true; }
					else if (s == "FUNCTION") { normalizeFUNCTION = true; }
					else if (s == "MODE") { normalizeMODE = true; }
					else if (s == "PLUS") { normalizePLUS = true; }
					else if (s == "MINUS") { normalizeMINUS = true; }
					else if (s == "UP") { normalizeUP = true; }
					else if (s == "DOWN") { normalizeDOWN = true; }
				}
			}
		}

		/// <summary>
		/// Rebuilds the setting from the checkboxes in a fixed order, appending a colon after each
		/// token and trimming the trailing one. For example, with Digit and Minus ticked, the value
		/// goes from "DIGIT:MINUS:" to "DIGIT:MINUS". With nothing ticked, it is "". The import
		/// controls are then re-enabled and the panel is hidden.
		/// </summary>
		private void btnRetrieveGCIRDBNormalizeOK_Click(object sender, EventArgs e)
		{
			Properties.Settings.Default.NormalizeGCButtons = "";
			if (cbRetrieveGCIRDBNormalizeDigit.Checked) { Properties.Settings.Default.NormalizeGCButtons += "DIGIT:"; }
			if (cbRetrieveGCIRDBNormalizeCursor.Checked) { Properties.Settings.Default.NormalizeGCButtons += "CURSOR:"; }
			if (cbRetrieveGCIRDBNormalizeToggle.Checked) { Properties.Settings.Default.NormalizeGCButtons += "TOGGLE:"; }
			if (cbRetrieveGCIRDBNormalizeFunction.Checked) { Properties.Settings.Default.NormalizeGCButtons += "FUNCTION:"; }
			if (cbRetrieveGCIRDBNormalizeMode.Checked) { Properties.Settings.Default.NormalizeGCButtons += "MODE:"; }
			if (cbRetrieveGCIRDBNormalizePlus.Checked) { Properties.Settings.Default.NormalizeGCButtons += "PLUS:"; }
			if (cbRetrieveGCIRDBNormalizeMinus.Checked) { Properties.Settings.Default.NormalizeGCButtons += "MINUS:"; }
			if (cbRetrieveGCIRDBNormalizeUp.Checked) { Properties.Settings.Default.NormalizeGCButtons += "UP:"; }
			if (cbRetrieveGCIRDBNormalizeDown.Checked) { Properties.Settings.Default.NormalizeGCButtons += "DOWN:"; }
			Properties.Settings.Default.NormalizeGCButtons = Properties.Settings.Default.NormalizeGCButtons.TrimEnd(':');

			lstRetrieveGCIRDBBrands.Enabled = true;
			lstRetrieveGCIRDBTypes.Enabled = true;
			lstRetrieveGCIRDBModels.Enabled = true;
			lstRetrieveGCIRDBFunctions.Enabled = true;
			nudRetrieveGCIRDBModule.Enabled = true;
			nudRetrieveGCIRDBConnector.Enabled = true;
			txtRetrieveGCIRDBDynamicModule.Enabled = true;
			txtRetrieveGCIRDBDynamicConnector.Enabled = true;
			cbRetrieveGCIRDBDynamicModule.Enabled = true;
			cbRetrieveGCIRDBDynamicConnector.Enabled = true;
			cbRetrieveGCIRDBHost.Enabled = true;
			btnRetrieveGCIRDBRetrieve.Enabled = true;
			btnRetrieveGCIRDBCancel.Enabled = true;
			cbRetrieveGCIRDBSelectAll.Enabled = true;
			btnRetrieveGCIRDBNormalize.Enabled = true;
			cbRetrieveGCIRDBDevice.Enabled = true;

			pnlRetrieveGCIRDBNormalize.Visible = false;
			pnlRetrieveGCIRDBNormalize.SendToBack();
		}

		/// <summary>
		/// Returns the name to use for a new button on the device chosen in cbRetrieveGCIRDBDevice,
		/// or null when the button should be skipped. Word removals run first, then the symbol
		/// replacements, then the duplicate check against the device XML.
		/// </summary>
		private string normalizeButtonName(string buttonName)
		{
			string name = buttonName;

			// Each enabled word is removed as a leading, inner or trailing whole word, and the
			// match is case-sensitive. Replace removes every occurrence of the matched form, one
			// pass collapses double spaces, and the result is trimmed. For example, "DIGIT 5"
			// becomes "5", and "INPUT CURSOR UP" with CURSOR enabled becomes "INPUT UP".
			if (normalizeDIGIT && name.StartsWith("DIGIT ")) { name = name.Replace("DIGIT ", "").Replace("  ", " ").Trim(); }
			if (normalizeDIGIT && name.Contains(" DIGIT ")) { name = name.Replace(" DIGIT ", " ").Replace("  ", " ").Trim(); }
			if (normalizeDIGIT && name.EndsWith(" DIGIT")) { name = name.Replace(" DIGIT", "").Replace("  ", " ").Trim(); }

			if (normalizeCURSOR && name.StartsWith("CURSOR ")) { name = name.Replace("CURSOR ", "").Replace("  ", " ").Trim(); }
			if (normalizeCURSOR && name.Contains(" CURSOR ")) { name = name.Replace(" CURSOR ", " ").Replace("  ", " ").Trim(); }
			if (normalizeCURSOR && name.EndsWith(" CURSOR")) { name = name.Replace(" CURSOR", "").Replace("  ", " ").Trim(); }

			if (normalizeTOGGLE && name.StartsWith("TOGGLE ")) { name = name.Replace("TOGGLE ", "").Replace("  ", " ").Trim(); }
			if (normalizeTOGGLE && name.Contains(" TOGGLE ")) { name = name.Replace(" TOGGLE ", " ").Replace("  ", " ").Trim(); }
			if (normalizeTOGGLE && name.EndsWith(" TOGGLE")) { name = name.Replace(" TOGGLE", "").Replace("  ", " ").Trim(); }

			if (normalizeFUNCTION && name.StartsWith("FUNCTION ")) { name = name.Replace("FUNCTION ", "").Replace("  ", " ").Trim(); }
			if (normalizeFUNCTION && name.Contains(" FUNCTION ")) { name = name.Replace(" FUNCTION ", " ").Replace("  ", " ").Trim(); }
			if (normalizeFUNCTION && name.EndsWith(" FUNCTION")) { name = name.Replace(" FUNCTION", "").Replace("  ", " ").Trim(); }

			if (normalizeMODE && name.StartsWith("MODE ")) { name = name.Replace("MODE ", "").Replace("  ", " ").Trim(); }
			if (normalizeMODE && name.Contains(" MODE ")) { name = name.Replace(" MODE ", " ").Replace("  ", " ").Trim(); }
			if (normalizeMODE && name.EndsWith(" MODE")) { name = name.Replace(" MODE", "").Replace("  ", " ").Trim(); }

			// Unlike the word removals, PLUS and MINUS are replaced anywhere, even inside a word,
			// so "CHANNELPLUS" becomes "CHANNEL+". A change is kept only if the result is longer
			// than one character, so a bare "PLUS" stays "PLUS" rather than becoming "+".
			if (normalizePLUS && name.Contains("PLUS"))
			{
				string replName = name.Replace("PLUS", "+").Replace("  ", " ").Trim();
				if (replName.Length > 1)
				{
					name = replName;
				}
			}
			if (normalizeMINUS && name.Contains("MINUS"))
			{
				string replName = name.Replace("MINUS", "-").Replace("  ", " ").Trim();
				if (replName.Length > 1)
				{
					name = replName;
				}
			}
			// UP and DOWN become + and - only when they follow a space. The trailing form is
			// handled first, then the inner form. For example, "VOLUME UP" becomes "VOLUME +", and
			// "CH DOWN 10" becomes "CH - 10".
			if (normalizeUP && name.EndsWith(" UP"))
			{
				string replName = name.Replace(" UP", " +").Replace("  ", " ").Trim();
				if (replName.Length > 1)
				{
					name = replName;
				}
			}
			if (normalizeDOWN && name.EndsWith(" DOWN"))
			{
				string replName = name.Replace(" DOWN", " -").Replace("  ", " ").Trim();
				if (replName.Length > 1)
				{
					name = replName;
				}
			}
			if (normalizeUP && name.Contains(" UP "))
			{
				string replName = name.Replace(" UP ", " + ").Replace("  ", " ").Trim();
				if (replName.Length > 1)
				{
					name = replName;
				}
			}
			if (normalizeDOWN && name.Contains(" DOWN "))
			{
				string replName = name.Replace(" DOWN ", " - ").Replace("  ", " ").Trim();
				if (replName.Length > 1)
				{
					name = replName;
				}
			}

			// Prefers the normalized name, falls back to the original name, and skips only when
			// both already exist on the device. For example, if "VOLUME +" exists but "VOLUME UP"
			// does not, "VOLUME UP" is returned. Skipped names accumulate in
			// duplicateGCIRDBButtons, one per CRLF-terminated line.
			if (name != buttonName)
			{
				// name changed, see if new name already exists...
				if (!xmlParser.XmlButtonExistsInDevice(cbRetrieveGCIRDBDevice.Text, name))
				{
					// button with new name does not exist, name it now
					return name;
				}
				else
				{
					// button with new name DOES exist, see if old name already exists...
					if (!xmlParser.XmlButtonExistsInDevice(cbRetrieveGCIRDBDevice.Text, buttonName))
					{
						// button with old name does not exist, name it now
						return buttonName;
					}
					else
					{
						// button with old name also already exists, skip it and record that we skipped it
						duplicateGCIRDBButtons += buttonName + "\r\n";
						return null;
					}
				}
			}
			else
			{
				// name didn't change, see if old name already exists...
				if (!xmlParser.XmlButtonExistsInDevice(cbRetrieveGCIRDBDevice.Text, buttonName))
				{
					// button with old name does not exist, name it now
					return buttonName;
				}
				else
				{
					// button with old name also already exists, skip it and record that we skipped it
					duplicateGCIRDBButtons += buttonName + "\r\n";
					return null;
				}
			}
		}

		/// <summary>
		/// Every click clears doGCDBImport. When the button reads "Stop", it is only relabelled
		/// "Done". When it reads "Done", the device's buttons are reloaded and the panel is closed.
		/// With any other text, only the flag is cleared.
		/// </summary>
		private void btnRetrieveGCIRDBCancel_Click(object sender, EventArgs e)
		{
			doGCDBImport = false;

			if (btnRetrieveGCIRDBCancel.Text == "Stop")
			{
				// Stop was clicked, change to Done
				btnRetrieveGCIRDBCancel.Text = "Done";
			}
			else if (btnRetrieveGCIRDBCancel.Text == "Done")
			{
				// refresh left/right buttons list
				System.Collections.ArrayList buttonsArr = null;
				// Reloads the target device's buttons into the button list, then selects that
				// device in lstAllDevices by its text so the selection matches the list shown.
				buttonsArr = xmlParser.XmlLoadAllDeviceButtons(cbRetrieveGCIRDBDevice.Text, 0);
				loadButtonList(buttonsArr);
				foreach (ListViewItem item in lstAllDevices.Items)
                {
					if (item.Text == cbRetrieveGCIRDBDevice.Text)
                    {
						item.Selected = true;
						break;
                    }
                }

				pnlMain.Enabled = true;
				menuStrip1.Enabled = true;

				// Hides every import control, so that the next opening through the menu handler
				// shows only the set that handler chooses.
				pnlRetrieveGCIRDBCodes.Visible = false;
				pnlRetrieveGCIRDBCodes.SendToBack();
				lblRetrieveGCIRDBBrands.Visible = false;
				lstRetrieveGCIRDBBrands.Visible = false;
				lblRetrieveGCIRDBTypes.Visible = false;
				lstRetrieveGCIRDBTypes.Visible = false;
				lblRetrieveGCIRDBModels.Visible = false;
				lstRetrieveGCIRDBModels.Visible = false;
				lblRetrieveGCIRDBFunctions.Visible = false;
				lstRetrieveGCIRDBFunctions.Visible = false;
				cbRetrieveGCIRDBDynamicModule.Visible = false;
				cbRetrieveGCIRDBDynamicConnector.Visible = false;
				lblRetrieveGCIRDBModule.Visible = false;
				nudRetrieveGCIRDBModule.Visible = false;
				txtRetrieveGCIRDBDynamicModule.Visible = false;
				lblRetrieveGCIRDBConnector.Visible = false;
				nudRetrieveGCIRDBConnector.Visible = false;
				txtRetrieveGCIRDBDynamicConnector.Visible = false;
				lblRetrieveGCIRDBHost.Visible = false;
				cbRetrieveGCIRDBHost.Visible = false;
				btnRetrieveGCIRDBRetrieve.Visible = false;
				btnRetrieveGCIRDBCancel.Visible = false;
				cbRetrieveGCIRDBSelectAll.Visible = false;
				btnRetrieveGCIRDBNormalize.Visible = false;
				cbRetrieveGCIRDBDevice.Visible = false;
				lblRetrieveGCIRDBDevice.Visible = false;
			}
		}

		/// <summary>
		/// Setting gcTypes to null first makes the null check below always true, so the types are
		/// fetched again on every brand change. The brand passes through cleanGCIRDBString into the
		/// path "brands/{brand}/types". When the selection is null, such as after the list is
		/// cleared, the lists below are just left empty.
		/// </summary>
		private void lstRetrieveGCIRDBBrands_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				btnRetrieveGCIRDBRetrieve.Enabled = false;

				// This runs before the function list is cleared. If Select All was checked, its
				// handler therefore still sees the old functions, unchecks them all and disables
				// Retrieve.
				cbRetrieveGCIRDBSelectAll.Checked = false;
				lstRetrieveGCIRDBTypes.Items.Clear();
				lstRetrieveGCIRDBModels.Items.Clear();
				lstRetrieveGCIRDBFunctions.Items.Clear();
				gcTypes = null;

				if (lstRetrieveGCIRDBBrands.SelectedItem != null)
				{
					// query server for types
					if (gcTypes == null)
					{
						try
						{
							using (var web = new System.Net.WebClient())
							{
								web.Headers.Add("Content-type", "application/json");
								byte[] bytes = web.DownloadData(GCIRDBBaseUrl + "brands/" + cleanGCIRDBString(lstRetrieveGCIRDBBrands.SelectedItem.ToString()) + "/types");
								System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
								var serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(List<GCIRDBType>));
								gcTypes = (List<GCIRDBType>)serializer.ReadObject(stream);
							}

							// A successfully fetched type list makes any cached models stale.
							gcModels = null;
						}
						catch (System.Net.WebException ex)
						{
							MessageBox.Show("Error attempting to access online IR code database: " + ex.Message + " Please try again later.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}

					if (gcTypes != null && gcTypes.Count > 0)
					{
						foreach (GCIRDBType t in gcTypes)
						{
							lstRetrieveGCIRDBTypes.Items.Add(t.Type);
						}
						lstRetrieveGCIRDBTypes.Enabled = true;
					}
				}
			}
			catch (System.Exception ex)
			{
				// Errors that are not network errors and whose message contains "not found" (any
				// case) put a "Not found" placeholder in the types list and disable the lists
				// below it. Any other error is shown in a message box.
				if (ex.Message.ToLower().Contains("not found"))
				{
					lstRetrieveGCIRDBTypes.Items.Add("Not found");
					lstRetrieveGCIRDBTypes.Enabled = false;
					lstRetrieveGCIRDBModels.Enabled = false;
				}
				else
				{
					MessageBox.Show("Error: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Same pattern as the brand handler, one level down. gcModels is always refetched from
		/// "brands/{brand}/types/{type}/models", and btnUseFoundGCIRCode is disabled.
		/// </summary>
		private void lstRetrieveGCIRDBTypes_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				btnUseFoundGCIRCode.Enabled = false;

				cbRetrieveGCIRDBSelectAll.Checked = false;
				lstRetrieveGCIRDBModels.Items.Clear();
				lstRetrieveGCIRDBFunctions.Items.Clear();
				gcModels = null;

				if (lstRetrieveGCIRDBTypes.SelectedItem != null)
				{
					// query server for models
					if (gcModels == null)
					{
						try
						{
							using (var web = new System.Net.WebClient())
							{
								web.Headers.Add("Content-type", "application/json");
								byte[] bytes = web.DownloadData(GCIRDBBaseUrl + "brands/" + cleanGCIRDBString(lstRetrieveGCIRDBBrands.SelectedItem.ToString()) + "/types/" + cleanGCIRDBString(lstRetrieveGCIRDBTypes.SelectedItem.ToString()) + "/models");
								System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
								var serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(List<GCIRDBModel>));
								gcModels = (List<GCIRDBModel>)serializer.ReadObject(stream);
							}
						}
						catch (System.Net.WebException ex)
						{
							MessageBox.Show("Error attempting to access online IR code database: " + ex.Message + " Please try again later.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}

					if (gcModels != null && gcModels.Count > 0)
					{
						// The models list holds ListViewItem objects, and DisplayMember makes it
						// show each item's Text, which is the model name.
						lstRetrieveGCIRDBModels.DisplayMember = "Text";
						foreach (GCIRDBModel m in gcModels)
						{
							// Sub-item 0 holds the name and sub-item 1 holds the ID. The model
							// handler reads SubItems[1] to get the codeset ID for the functions
							// request.
							ListViewItem item = new ListViewItem(new[] { m.Name, m.ID });
							item.Text = m.Name;
							item.Checked = true;
							lstRetrieveGCIRDBModels.Items.Add(item);
						}
						lstRetrieveGCIRDBModels.Enabled = true;
					}
				}
			}
			catch (System.Exception ex)
			{
				if (ex.Message.ToLower().Contains("not found"))
				{
					lstRetrieveGCIRDBModels.Items.Add("Not found");
					lstRetrieveGCIRDBModels.Enabled = false;
				}
				else
				{
					MessageBox.Show("Error: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Shows the selected model's name, stores its ID in selectedGCIRDBModelID, and always
		/// refetches gcFuncs from "codesets/{ID}/functions". Each function is added unchecked, so
		/// Retrieve stays disabled until one is ticked.
		/// </summary>
		private void lstRetrieveGCIRDBModels_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (lstRetrieveGCIRDBModels.SelectedItem != null)
				{
					lblSelectedGCIRModel.Text = ((ListViewItem)lstRetrieveGCIRDBModels.SelectedItem).SubItems[0].Text;
				}
				btnUseFoundGCIRCode.Enabled = false;

				cbRetrieveGCIRDBSelectAll.Checked = false;
				lstRetrieveGCIRDBFunctions.Items.Clear();
				gcFuncs = null;

				if (lstRetrieveGCIRDBModels.SelectedItem != null)
				{
					selectedGCIRDBModelID = ((ListViewItem)lstRetrieveGCIRDBModels.SelectedItem).SubItems[1].Text;

					// query server for functions
					if (gcFuncs == null)
					{
						try
						{
							using (var web = new System.Net.WebClient())
							{
								web.Headers.Add("Content-type", "application/json");
								byte[] bytes = web.DownloadData(GCIRDBBaseUrl + "codesets/" + cleanGCIRDBString(selectedGCIRDBModelID) + "/functions");
								System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
								var serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(List<GCIRDBFunction>));
								gcFuncs = (List<GCIRDBFunction>)serializer.ReadObject(stream);
							}

						}
						catch (System.Net.WebException ex)
						{
							MessageBox.Show("Error attempting to access online IR code database: " + ex.Message + " Please try again later.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}

					if (gcFuncs != null && gcFuncs.Count > 0)
					{
						foreach (GCIRDBFunction f in gcFuncs)
						{
							ListViewItem item = new ListViewItem(f.Function);
							item.Checked = false;
							lstRetrieveGCIRDBFunctions.Items.Add(item);
						}
						lstRetrieveGCIRDBFunctions.BringToFront();
						lstRetrieveGCIRDBFunctions.Enabled = true;
						lstRetrieveGCIRDBFunctions.Visible = true;
					}
				}
			}
			catch (System.Exception ex)
			{
				if (ex.Message.ToLower().Contains("not found"))
				{
					// The placeholder is a plain string and is shown in a disabled list, so it
					// cannot be checked.
					lstRetrieveGCIRDBFunctions.Items.Add("Not found");
					lstRetrieveGCIRDBFunctions.BringToFront();
					lstRetrieveGCIRDBFunctions.Enabled = false;
					lstRetrieveGCIRDBFunctions.Visible = true;
				}
				else
				{
					MessageBox.Show("Error: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// With no functions listed, the box forces itself unchecked. That re-raises this handler
		/// once, which finds the box already false and returns without another event. Checking or
		/// unchecking each item also raises ItemCheck, and the explicit Retrieve state set after
		/// each loop is the one that holds.
		/// </summary>
		private void cbRetrieveGCIRDBSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			if (lstRetrieveGCIRDBFunctions.Items.Count == 0)
			{
				cbRetrieveGCIRDBSelectAll.Checked = false;
				return;
			}

			if (cbRetrieveGCIRDBSelectAll.Checked)
			{
				foreach (ListViewItem item in lstRetrieveGCIRDBFunctions.Items)
				{
					item.Checked = true;
				}
				btnRetrieveGCIRDBRetrieve.Enabled = true;
			}
			else
			{
				foreach (ListViewItem item in lstRetrieveGCIRDBFunctions.Items)
				{
					item.Checked = false;
				}
				btnRetrieveGCIRDBRetrieve.Enabled = false;
			}
		}

		/// <summary>
		/// Shows the free-text module box when Dynamic is checked and the numeric box otherwise.
		/// The connector handler below makes the same choice for the connector.
		/// </summary>
		private void cbRetrieveGCIRDBDynamicModule_CheckedChanged(object sender, EventArgs e)
		{
			if (cbRetrieveGCIRDBDynamicModule.Checked)
			{
				nudRetrieveGCIRDBModule.Visible = false;
				txtRetrieveGCIRDBDynamicModule.Visible = true;
			}
			else
			{
				txtRetrieveGCIRDBDynamicModule.Visible = false;
				nudRetrieveGCIRDBModule.Visible = true;
			}
		}

		private void cbRetrieveGCIRDBDynamicConnector_CheckedChanged(object sender, EventArgs e)
		{
			if (cbRetrieveGCIRDBDynamicConnector.Checked)
			{
				nudRetrieveGCIRDBConnector.Visible = false;
				txtRetrieveGCIRDBDynamicConnector.Visible = true;
			}
			else
			{
				txtRetrieveGCIRDBDynamicConnector.Visible = false;
				nudRetrieveGCIRDBConnector.Visible = true;
			}
		}

		/// <summary>
		/// ItemCheck fires before the state changes, so CheckedItems still holds the old set. For
		/// example, with two items checked, unchecking one gives a count of 2, which is more than
		/// 1, so Retrieve stays enabled. With one item checked, unchecking it gives a count of 1,
		/// so Retrieve is disabled. Retrieve is enabled only while doGCDBImport is not true.
		/// </summary>
		private void lstRetrieveGCIRDBFunctions_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (e.NewValue == CheckState.Checked || (e.NewValue == CheckState.Unchecked && lstRetrieveGCIRDBFunctions.CheckedItems.Count > 1))
			{
				if (doGCDBImport != true)
				{
					btnRetrieveGCIRDBRetrieve.Enabled = true;
				}
				else
				{
					btnRetrieveGCIRDBRetrieve.Enabled = false;
				}
			}
			else
			{
				btnRetrieveGCIRDBRetrieve.Enabled = false;
			}
		}

	}
}
