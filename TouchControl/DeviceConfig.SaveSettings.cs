/*
 * Handles the settings panel's save and cancel actions for the DeviceConfig form, plus small
 * helpers for location colors and button press images. Saving first validates the port and the
 * required fields. If the data directory changed, it adopts an existing configuration there,
 * restores one from a full-export zip, or copies the current directory's files into it, and then
 * repoints the shared XML parser. It then writes the panel controls into the application settings,
 * applies sleep, publishing and IRC2 choices, and re-enables the main UI. When a reload was
 * flagged, it rebuilds the file watchers and the button-pack list; cancel only hides the panel and
 * restores the same enabled state.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Ionic.Zip;
using System.Security.Cryptography;
using System.Linq;

namespace TouchControl
{
	public partial class DeviceConfig : Form
	{
		void btnSaveSettings_Click(object sender, EventArgs e)
		{
			try
			{
				// Both port checks run before anything else, so a rejected port stops the save
				// with nothing changed; the comparison trims whitespace, so " 8850 " is rejected
				// as well.
				if (txtHostPort.Text.Trim() == "8850")
				{
					MessageBox.Show("Port number may not be 8850.  Please enter a different port number.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				if (txtHostPort.Text.Trim() == "8851")
				{
					MessageBox.Show("Port number may not be 8851.  Please enter a different port number.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// Set by every branch that points the program at a different data directory; after
				// the settings are stored it drives the watcher rebuild and the button-pack
				// refresh.
				bool shouldReloadEverything = false;
				// Snapshot of the list box taken now, before a reload may refill lstButtonPacks;
				// it is what gets stored at 238, and it is replaced at 418 only if a reload
				// happens.
				ArrayList buttonPacks = new ArrayList();
				foreach (string s in lstButtonPacks.Items)
				{
					buttonPacks.Add(s);
				}
				// Missing input only shows a message; the code after the else block (listener
				// start, reload, restart) still runs.
				if (txtConfFilePath.Text == "" || lstIRHardware.Text == "" || txtHostPort.Text == "")
				{
					MessageBox.Show("Please select/enter all information before saving.", "TouchControl Server");
				}
				else
				{
					// Directory handling happens only when the path text differs from
					// oldConfigFilePath by exact string comparison, so a trailing backslash or a
					// change of case counts as a new directory.
					if (txtConfFilePath.Text != oldConfigFilePath)
					{
						try
						{
							// overWrite decides whether copied files replace ones already in the
							// target; copyFilesNow starts true, so a freshly created directory
							// receives a full copy.
							bool overWrite = false;
							bool copyFilesNow = true;
							DirectoryInfo newPath = new DirectoryInfo(txtConfFilePath.Text);

							if (!newPath.Exists)
							{
								if (MessageBox.Show("The specified data directory does not exist. Would you like to create this directory and copy the current configuration into it?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
								{
									newPath.Create();
								}
								else
								{
									MessageBox.Show("Please enter or select a valid TouchControl data directory.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
									return;
								}
							}
							else
							{
								// Both config files must exist for the directory to count as
								// holding a configuration; TrimEnd makes "C:\Data\" and "C:\Data"
								// yield the same file path.
								string configFile = txtConfFilePath.Text.TrimEnd('\\') + "\\" + XmlParser.configFileName;
								string masterConfigFile = txtConfFilePath.Text.TrimEnd('\\') + "\\" + XmlParser.masterConfigFileName;
								if (!File.Exists(configFile) || !File.Exists(masterConfigFile))
								{
									if (MessageBox.Show("No configuration found in " + txtConfFilePath.Text + ". Would you like to copy the active configuration into this directory?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
									{
										copyFilesNow = true;
										overWrite = true;
									}
									else
									{
                                        // Declining the copy makes the code search the directory's
                                        // zips for a full-export entry; if none is accepted, the
                                        // save ends with an error.
                                        bool foundImport = false;
										foreach (FileInfo fi in newPath.GetFiles("*.zip"))
										{
											// importZip is a form field rather than a local, and
											// it still holds this archive while
											// readImportConfigFile and replaceConfig run.
											importZip = ZipFile.Read(fi.FullName);
											try
											{
												if (importZip.ContainsEntry("config/TouchControlServer_export_config.xml"))
												{
													if (MessageBox.Show("Found a full config export in the new directory.  Would you like to use it?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
													{
                                                        foundImport = true;
                                                        copyFilesNow = false;
														// ConfigDataPath is set to the new directory before
														// the restore runs, and export\temp subfolders are
														// created inside it.
														TouchControl.Properties.Settings.Default.ConfigDataPath = txtConfFilePath.Text;
														DirectoryInfo exportDir = newPath.CreateSubdirectory("export");
														if (exportDir != null)
														{
															exportDir.CreateSubdirectory("temp");
														}
														bool restoreButtonPacks = false;
														string buttonPacksList = "";
														bool restoreIrc = false;
														string confPath = "";
														bool restoreHID = false;
														bool overwriteConfig = false;
                                                        string hidAlias = "";
														// readImportConfigFile fills these flags and strings
														// through ref; only a true result repoints the
														// parser and runs replaceConfig with the returned
														// values.
														if (readImportConfigFile(true, ref restoreButtonPacks, ref buttonPacksList, ref restoreIrc, ref confPath, ref restoreHID, ref hidAlias, ref overwriteConfig))
														{
															if (xmlParser == null)
															{
																xmlParser = new XmlParser(txtConfFilePath.Text);
															}
															else
															{
																xmlParser.ConfigFilePath = txtConfFilePath.Text;
																xmlParser.MasterConfigFilePath = txtConfFilePath.Text;
															}
															replaceConfig(restoreButtonPacks, buttonPacksList, restoreIrc, confPath, overwriteConfig);
															shouldReloadEverything = true;
														}
														// The loop stops at the first export the user
														// accepts, even when the restore returned false;
														// foundImport is already true, so the save
														// continues.
														break;
													}
												}
											}
											catch
											{
											}
										}
                                        if (!foundImport)
                                        {
                                            MessageBox.Show("Please enter or select a valid TouchControl data directory.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                            return;
                                        }
									}
								}
								else
								{
									// The directory already holds a configuration, so nothing is
									// copied; the activity and location combos are cleared so they
									// refill from the new files at 353.
									copyFilesNow = false;
									shouldReloadEverything = true;
									cbCurrentLocation.Items.Clear();
									cbCurrentActivity.Items.Clear();
								}
							}

							// Copies one level of subdirectories plus the top-level files of the
							// old directory; deeper nesting is not walked. With overWrite false, a
							// file that already exists makes CopyTo throw, and that file is
							// skipped silently.
							if (copyFilesNow)
							{
								Cursor.Current = Cursors.WaitCursor;
								// DoEvents lets the wait cursor appear before the copy occupies
								// the UI thread.
								Application.DoEvents();
								DirectoryInfo oldPath = new DirectoryInfo(oldConfigFilePath);
								foreach (DirectoryInfo di in oldPath.GetDirectories())
								{
									// newDir is built from the path text, so it can be used as the
									// copy target whether or not CreateSubdirectory just made it.
									DirectoryInfo newDir = new DirectoryInfo(newPath.FullName + "\\" + di.Name);
									if (!newDir.Exists)
									{
										newPath.CreateSubdirectory(di.Name);
									}
									foreach (FileInfo fi in di.GetFiles())
									{
										try
										{
											fi.CopyTo(newDir.FullName + "\\" + fi.Name, overWrite);
										}
										catch
										{
										}
									}
								}
								foreach (FileInfo fi in oldPath.GetFiles())
								{
									try
									{
										fi.CopyTo(newPath.FullName + "\\" + fi.Name, overWrite);
									}
									catch
									{
									}
								}
								shouldReloadEverything = true;
								Cursor.Current = Cursors.Default;
								cbCurrentLocation.Items.Clear();
								cbCurrentActivity.Items.Clear();
							}

							// Every branch that did not return reaches this point, so the parser
							// ends up pointed at the new directory, including after an import that
							// already repointed it.
							if (xmlParser == null)
							{
								xmlParser = new XmlParser(txtConfFilePath.Text);
							}
							else
							{
								xmlParser.ConfigFilePath = txtConfFilePath.Text;
								xmlParser.MasterConfigFilePath = txtConfFilePath.Text;
							}

							// The file names are appended to ConfigFilePath directly, with no
							// separator added.
							string confFile1 = xmlParser.ConfigFilePath + XmlParser.configFileName;
							string confFile2 = xmlParser.ConfigFilePath + XmlParser.masterConfigFileName;
							// Both files have their root node updated before the reload; a failed
							// XmlReloadXml ends the save before ConfigDataPath is stored at 201.
							xmlParser.XmlUpdateRootNode(confFile1);
							xmlParser.XmlUpdateRootNode(confFile2);
							if (!xmlParser.XmlReloadXml())
							{
								return;
							}

							TouchControl.Properties.Settings.Default.ConfigDataPath = txtConfFilePath.Text;
							// Calling the menu handlers with null arguments reuses their reset
							// logic once the directory has switched.
							resetBackgroundsToolStripMenuItem_Click(null, null);
							resetButtonIconsToolStripMenuItem_Click(null, null);
							resetSliderImagesToolStripMenuItem_Click(null, null);
							resetLayoutImages();
						}
						catch (Exception ex)
						{
							// Any failure during the switch shows this message; the save then goes
							// on to store settings only if a parser exists and reloads
							// successfully.
							MessageBox.Show("Error copying data to new directory: " + ex.Message, "TouchControl Server");
							if (xmlParser == null || !xmlParser.XmlReloadXml())
							{
								return;
							}
						}

					}

					// The current path is added once, then the list is rebuilt keeping only
					// directories that still exist, so removed paths drop out while the remaining
					// order is kept.
					if (TouchControl.Properties.Settings.Default.DataPathMRU == null)
					{
						TouchControl.Properties.Settings.Default.DataPathMRU = new ArrayList();
					}
					if (!TouchControl.Properties.Settings.Default.DataPathMRU.Contains(txtConfFilePath.Text))
					{
						TouchControl.Properties.Settings.Default.DataPathMRU.Add(txtConfFilePath.Text);
					}
					ArrayList mru = new ArrayList();
					foreach (string path in TouchControl.Properties.Settings.Default.DataPathMRU)
					{
						if (Directory.Exists(path))
						{
							mru.Add(path);
						}
					}
					TouchControl.Properties.Settings.Default.DataPathMRU = mru;

					// Captured before Initialized is set, so firstSave is true only on the first
					// save that gets this far, and it triggers startUdpServer at 307.
					bool firstSave = !TouchControl.Properties.Settings.Default.Initialized;
					TouchControl.Properties.Settings.Default.Initialized = true;
					TouchControl.Properties.Settings.Default.ButtonPacks = buttonPacks;
					TouchControl.Properties.Settings.Default.IrHardware = lstIRHardware.Text;
					TouchControl.Properties.Settings.Default.HostPort = txtHostPort.Text;
					TouchControl.Properties.Settings.Default.VersionCheck = cbNewVersionCheck.Checked;
					TouchControl.Properties.Settings.Default.BlockSleep = cbBlockSleep.Checked;
					TouchControl.Properties.Settings.Default.MinToTray = cbMinimizeToTray.Checked;
					// IrRepeat is always stored as 1, whatever the panel shows.
					TouchControl.Properties.Settings.Default.IrRepeat = 1;
					TouchControl.Properties.Settings.Default.StartGrabWithServer = cbStartGrabber.Checked;
					TouchControl.Properties.Settings.Default.AHKQuickEdit = cbEnableAHKQuickEdit.Checked;
					TouchControl.Properties.Settings.Default.UndockDesigner = cbUndockDeisgner.Checked;
					TouchControl.Properties.Settings.Default.ToggleGroupEdit = cbToggleGroupEdit.Checked;
					TouchControl.Properties.Settings.Default.AnimateLayoutPanel = cbAnimateLayout.Checked;
					TouchControl.Properties.Settings.Default.ScaleLayouts = cbScaleLayout.Checked;
					TouchControl.Properties.Settings.Default.ProtectWebRemote = cbProtectWebRemote.Checked;
					TouchControl.Properties.Settings.Default.EnableUSBUIRTBroadcast = cbUSBUIRTBroadcast.Checked;
					TouchControl.Properties.Settings.Default.UseExternalScriptEditor = cbUseExternalEditor.Checked;
					TouchControl.Properties.Settings.Default.DeisgnerGridSize = (int)nudDesignerGridSize.Value;
					TouchControl.Properties.Settings.Default.LocationColors = cbShowLocationColor.Checked;
					TouchControl.Properties.Settings.Default.UseIFTTT = cbEnableIFTTT.Checked;
					TouchControl.Properties.Settings.Default.IFTTTKey = txtIFTTTKey.Text;
					// With location colors on, the location combo narrows from 167 to 140 to make
					// room for the color button, which appears only once a real location is
					// selected.
					if (TouchControl.Properties.Settings.Default.LocationColors)
					{
						cbCurrentLocation.Width = 140;
						configureLocationColorMenu();
						if (cbCurrentLocation.Text != "Select location..." && cbCurrentLocation.Text.Length > 0)
						{
							btnLocationColor.Visible = true;
							string clrName = xmlParser.XmlGetLocationColor(cbCurrentLocation.Text);
							// Values beginning with "#" are parsed as HTML colors, e.g. "#FF0000";
							// any other value goes through colorFromName's fixed list.
							if (clrName.StartsWith("#"))
							{
								btnLocationColor.BackColor = ColorTranslator.FromHtml(clrName);
							}
							else
							{
								btnLocationColor.BackColor = colorFromName(clrName);
							}
						}
					}
					else
					{
						cbCurrentLocation.Width = 167;
						btnLocationColor.Visible = false;
					}
					{
						// Comparing against the stored value means generateNewConfig is set only
						// when the IRC2 checkbox actually changed.
						bool orig = TouchControl.Properties.Settings.Default.UseIrc2;
						TouchControl.Properties.Settings.Default.UseIrc2 = cbIrc2.Checked;
						if (TouchControl.Properties.Settings.Default.UseIrc2 != orig)
						{
							instance.generateNewConfig = true;
						}
						if (irc != null)
						{
							irc.ShouldBroadcast = TouchControl.Properties.Settings.Default.EnableUSBUIRTBroadcast;
						}
						// Publishing restarts only when the stored flag was "no", so saving with
						// the box already checked does not publish again; unchecking always stores
						// "no" and stops publishing.
						if (cbEnableZeroConfig.Checked)
						{
							if (TouchControl.Properties.Settings.Default.UseBonjour == "no")
							{
								TouchControl.Properties.Settings.Default.UseBonjour = "";
								DoPublish();
							}
						}
						else
						{
							TouchControl.Properties.Settings.Default.UseBonjour = "no";
							StopPublish();
						}

						// Settings are persisted before the UI is re-enabled, so the first-save
						// UDP start sees the port just stored.
						TouchControl.Properties.Settings.Default.Save();
						if (firstSave)
						{
							// the UDP server waited for the port chosen here
							startUdpServer();
						}
						pnlSettings.Visible = false;
						pnlSettings.SendToBack();
						Application.DoEvents();
						if (TouchControl.Properties.Settings.Default.BlockSleep)
						{
							blockSleep();
						}
						else
						{
							allowSleep();
						}
						// A parser is created here only if no earlier branch made one, so the
						// lookups below have one to use.
						if (xmlParser == null)
						{
							xmlParser = new XmlParser(txtConfFilePath.Text);
						}
						// irc2 is loaded only when the hardware was found and the option is on;
						// turning the option off clears it.
						if (irc2Found && TouchControl.Properties.Settings.Default.UseIrc2 && xmlParser != null)
						{
							xmlParser.GetIRC2();
						}
						else if (xmlParser != null && !TouchControl.Properties.Settings.Default.UseIrc2)
						{
							xmlParser.irc2 = null;
						}
						if (xmlParser != null && xmlParser.GetActivityCount() > 0)
						{
							duplicateActivityToolStripMenuItem.Enabled = true;
						}
						menuStrip1.Enabled = true;
						pnlMain.Enabled = true;
						pnlNavBar.Enabled = true;
						deviceLayout.Visible = false;
						deviceLayout.Enabled = true;
						deviceLayout.Visible = true;
						deviceLayout.findNewCurrentButton();
						btnCancelSettings.Enabled = true;
						btnIPServersAndDeviceSettings.Enabled = true;
						btnCustomJavascript.Enabled = true;
						btnPropertyManager.Enabled = true;
						btnTemplateManager.Enabled = true;
						if (xmlParser != null)
						{
							// The combos refill only when empty, which after a directory switch
							// they are because of the earlier clears; a placeholder entry is added
							// and selected at index 0 first.
							if (cbCurrentActivity.Items.Count == 0)
							{
								cbCurrentActivity.Items.Add("Select activity...");
								cbCurrentActivity.SelectedIndex = 0;
								foreach (string s in xmlParser.XmlGetAllActivities())
								{
									cbCurrentActivity.Items.Add(s);
								}
							}
							if (cbCurrentLocation.Items.Count == 0)
							{
								cbCurrentLocation.Items.Add("Select location...");
								cbCurrentLocation.SelectedIndex = 0;
								foreach (string s in xmlParser.XmlGetLocations(true))
								{
									cbCurrentLocation.Items.Add(s);
								}
							}
							loadDeviceList(lstAllDevices, xmlParser.XmlLoadAllDevices(true), null);
							loadDeviceList(lstDevices, xmlParser.XmlLoadDevices(), null);
						}
					}
				}
				// Runs even when validation failed at 41. It starts the server if one was expected
				// but never created, or if one exists but has stopped listening.
				if ((shouldStartListener && httpListener == null) || (httpListener != null && !httpListener.IsListening))
				{
					startServerToolStripMenuItem_Click(this, null);
				}
				if (shouldReloadEverything)
				{
					// Each watcher has events disabled and is dropped before a new one is built,
					// so the old instance stops raising events; the replacements are constructed
					// without arguments.
					if (configWatcher != null)
					{
						configWatcher.EnableRaisingEvents = false;
						configWatcher = null;
					}
					configWatcher = new ConfigWatcher();
					if (imageWatcher != null)
					{
						imageWatcher.EnableRaisingEvents = false;
						imageWatcher = null;
					}
					imageWatcher = new ImageWatcher();
					if (scriptWatcher != null)
					{
						scriptWatcher.EnableRaisingEvents = false;
						scriptWatcher = null;
					}
					scriptWatcher = new ScriptWatcher();
					if (htmlWatcher != null)
					{
						htmlWatcher.EnableRaisingEvents = false;
						htmlWatcher = null;
					}
					htmlWatcher = new HtmlWatcher();
					instance.generateNewConfig = true;

					if (xmlParser != null)
					{
						// After a reload, the pack list comes from the packs the loaded
						// configuration uses, sorted, and replaces the snapshot stored at 238.
						buttonPacks = xmlParser.XmlGetAllButtonPacksInUse();
						buttonPacks.Sort();
						lstButtonPacks.Items.Clear();

						foreach (string s in buttonPacks)
						{
							lstButtonPacks.Items.Add(s);
						}
						TouchControl.Properties.Settings.Default.ButtonPacks = buttonPacks;
						TouchControl.Properties.Settings.Default.Save();
					}

					if (designerVisible)
					{
						btnDesignLayout_Click(null, null);
					}
					string root = getAppDataPath();
					createSubDirectories(root);
					// An existing Service is replaced with a new instance; none is created if
					// there was none.
					if (service != null)
					{
						service = null;
						service = new Service();
					}
					MessageBox.Show("New configuration loaded.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error saving settings: " + ex.Message, "TouchControl Server");
			}
			// Checked after the try/catch, so a restart happens even after a save error; the new
			// process starts before the current one is killed, and any failure here is ignored.
			if (shouldRestartApp)
			{
				try
				{
					MessageBox.Show("TouchControl Server will now restart.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
					System.Diagnostics.Process.GetCurrentProcess().Kill();
				}
                catch
                {
                }
			}
		}

		/// <summary>
		/// Case-insensitive match against a fixed set of names, e.g. "Red" gives Color.Red; null,
		/// empty and unknown names all give DimGray, and "clear" gives Transparent.
		/// </summary>
		internal Color colorFromName(string name)
		{
			if (name == null || name.Length == 0)
				return Color.DimGray;
			if (name.ToLower() == "black")
				return Color.Black;
			if (name.ToLower() == "white")
				return Color.White;
			if (name.ToLower() == "blue")
				return Color.Blue;
			if (name.ToLower() == "red")
				return Color.Red;
			if (name.ToLower() == "green")
				return Color.Green;
			if (name.ToLower() == "yellow")
				return Color.Yellow;
			if (name.ToLower() == "orange")
				return Color.Orange;
			if (name.ToLower() == "purple")
				return Color.Purple;
			if (name.ToLower() == "brown")
				return Color.Brown;
			if (name.ToLower() == "cyan")
				return Color.Cyan;
			if (name.ToLower() == "magenta")
				return Color.Magenta;
			if (name.ToLower() == "gray")
				return Color.Gray;
			if (name.ToLower() == "lightgray")
				return Color.LightGray;
			if (name.ToLower() == "darkgray")
				return Color.DarkGray;
			if (name.ToLower() == "clear")
				return Color.Transparent;
			return Color.DimGray;
		}

		/// <summary>
		/// Update repaints the form right away, so the pressed image shows without waiting for the
		/// message loop.
		/// </summary>
		internal void btn_MouseDown(object sender, MouseEventArgs e)
		{
			((Button)sender).BackgroundImage = (Image)touchcontrolresources.largebluebutton4;
			this.Update();
		}

		internal void btn_MouseUp(object sender, MouseEventArgs e)
		{
			((Button)sender).BackgroundImage = (Image)touchcontrolresources.largedarkbutton4;
			this.Update();
		}

		/// <summary>
		/// Same as btn_MouseUp: it restores the dark image and repaints at once.
		/// </summary>
		private void btnLight_MouseUp(object sender, MouseEventArgs e)
		{
			((Button)sender).BackgroundImage = (Image)touchcontrolresources.largedarkbutton4;
			this.Update();
		}

		/// <summary>
		/// Leaves every setting unchanged; it only hides the panel and re-enables the main form the
		/// same way a save does, without reloading lists or saving.
		/// </summary>
		void btnCancelSettings_Click(object sender, EventArgs e)
		{
			pnlSettings.Visible = false;
			pnlSettings.SendToBack();
			deviceLayout.Visible = false;
			pnlMain.Enabled = true;
			pnlNavBar.Enabled = true;
			deviceLayout.Enabled = true;
			menuStrip1.Enabled = true;
			deviceLayout.Visible = true;
			deviceLayout.findNewCurrentButton();
		}
	}
}
