/*
 * Builds exported activity archives and runs the rename panels used when importing activities on
 * this configuration form. saveActivityExport reopens an archive that already exists at the given
 * path once for each group of content (config and version stamp, then optional script files,
 * backgrounds and button packs), saving after each group. Files it creates on disk are deleted
 * only after the save that uses them. The export panel handlers fill clbExportActivities with
 * "location - activity" strings and restore the form when cancelled. The import handlers check
 * names against local backgrounds, button packs and script files, and open a rename panel that
 * disables confirm and cancel until the clash is resolved, recording a new name as a " -> newname"
 * suffix that other handlers read back.
 */
using Ionic.Zip;
using Ionic.Zlib;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TouchControl
{
    /// <summary>
    /// Provides methods for saving activity to zip files.
    /// </summary>
    partial class DeviceConfig
    {
        #region Export Activity panel logic
        /// <summary>
        /// Saves exported activity to zip
        /// </summary>
        /// <param name="location">location name</param>
        /// <param name="activity">activity name</param>
        /// <param name="path">zip file to save to</param>
        /// <param name="exportName">hidden config file name</param>
        /// <param name="includedScriptFiles">list of custom script files to include</param>
        private void saveActivityExport(string location, string activity, string path, string exportName, ArrayList includedScriptFiles)
        {
            // Joins ConfigDataPath and exportName, adding a backslash only when the setting lacks
            // one, so "C:\cfg" and "C:\cfg\" both give "C:\cfg\" + exportName. The file at this
            // path is added to the archive and then deleted below, so it is expected to exist
            // before this method runs.
            string configSavePath = Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath + exportName : Properties.Settings.Default.ConfigDataPath + "\\" + exportName;
            string versionFilePath = Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath + "version.txt" : Properties.Settings.Default.ConfigDataPath + "\\" + "version.txt";
            // The version stamp is written to disk first because UpdateFile takes a file path; it
            // records Application.ProductVersion in the archive root.
            File.WriteAllText(versionFilePath, Application.ProductVersion);
            // ZipFile.Read opens an archive that must already exist at path; the config file goes
            // into the "config" folder and the version file into the root ("").
            using (ZipFile zip1 = ZipFile.Read(path))
            {
                // specify the desired compression level
                zip1.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                // add xml config to config folder
                zip1.UpdateFile(configSavePath, "config");
                // add version file to base folder
                zip1.UpdateFile(versionFilePath, "");
                // Both source files are removed only after Save, so they are still on disk while
                // the archive is written.
                zip1.Save();
            }

            File.Delete(configSavePath);
            File.Delete(versionFilePath);

            // The script pass runs only when the checkbox is ticked and the list is non-null and
            // non-empty. Each element is a string[] whose [0] becomes the zip entry comment and
            // whose [1] is the file path on disk.
            if (cbExportActivityIncludeScriptFiles.Checked && includedScriptFiles != null && includedScriptFiles.Count > 0)
            {
                using (ZipFile zip1 = ZipFile.Read(path))
                {
                    // specify the desired compression level
                    zip1.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                    // add custom script files to script folder
                    foreach (string[] includedFile in includedScriptFiles)
                    {
                        // Paths that no longer exist are skipped without an error, so the archive
                        // may hold fewer scripts than were listed.
                        if (File.Exists(includedFile[1]))
                        {
                            // UpdateFile replaces an entry with the same name in "script", so two
                            // paths sharing a file name leave only the last one in the archive.
                            zip1.UpdateFile(includedFile[1], "script").Comment = includedFile[0];
                        }
                    }
                    zip1.Save();
                }
            }

            // Both location and activity empty marks a multi-activity export, which takes its
            // activities from the checked items in clbExportActivities. Otherwise only the named
            // activity's background is written.
            if (cbExportActivityIncludeBackground.Checked)
            {
                // save backgrounds:
                // use standard save method if not exporting all activities
                // otherwise need to save all backgrounds
                if (location == "" && activity == "")
                {
                    // One archive session covers all checked activities, and temp files are kept
                    // until the single Save below.
                    using (ZipFile zip2 = ZipFile.Read(path))
                    {
                        // specify the desired compression level
                        zip2.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                        // save relevant background file entries in temp folder
                        ArrayList tempFiles = new ArrayList();
                        foreach (object activityItem in clbExportActivities.CheckedItems)
                        {
                            // Each checked item must hold the " - " separator to yield both parts;
                            // for example "Home - Movie" splits into location "Home" and activity
                            // "Movie".
                            string[] splittedActivities = ((string)activityItem).Split(new string[] { " - " }, StringSplitOptions.None);
                            // The background name comes from the activity's config, and the image
                            // is read from the "backgrounds" archive; a null image means there is
                            // nothing to export and the activity is skipped.
                            Image im = deviceLayout.GetImageFromZip("backgrounds", xmlParser.XmlGetExportActivityBackground(splittedActivities[0], splittedActivities[1]));
                            if (im != null)
                            {
                                // The image is written to ConfigDataPath\export\temp\<background
                                // name>, so that folder has to exist for im.Save to succeed.
                                string tempFilePath = Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath + "export\\temp\\" + xmlParser.XmlGetExportActivityBackground(splittedActivities[0], splittedActivities[1]) : Properties.Settings.Default.ConfigDataPath + "\\" + "export\\temp\\" + xmlParser.XmlGetExportActivityBackground(splittedActivities[0], splittedActivities[1]);
                                im.Save(tempFilePath);
                                // write image files to images/background/
                                zip2.UpdateFile(tempFilePath, "images/background");
                                // Paths are collected so they can be deleted after Save. Two
                                // activities sharing a background write the same temp file and
                                // update the same "images/background" entry.
                                tempFiles.Add(tempFilePath);
                            }
                        }
                        // Temp files are deleted only after Save, since the archive needs them
                        // while it is written.
                        zip2.Save();
                        foreach (string file in tempFiles)
                        {
                            File.Delete(file);
                        }
                    }
                }
                else
                {
                    // Single-activity case: the archive is opened only when an image was found,
                    // and the temp file is removed after the save.
                    Image im = deviceLayout.GetImageFromZip("backgrounds", xmlParser.XmlGetExportActivityBackground(location, activity));
                    if (im != null)
                    {
                        string tempFilePath = Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath + "export\\temp\\" + xmlParser.XmlGetExportActivityBackground(location, activity) : Properties.Settings.Default.ConfigDataPath + "\\" + "export\\temp\\" + xmlParser.XmlGetExportActivityBackground(location, activity);
                        im.Save(tempFilePath);
                        using (ZipFile zip2 = ZipFile.Read(path))
                        {
                            // specify the desired compression level
                            zip2.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                            // write image files to images/background/
                            zip2.UpdateFile(tempFilePath, "images/background");
                            zip2.Save();
                        }
                        File.Delete(tempFilePath);
                    }
                }
            }

            // Button packs are stored as whole "<pack>.zip" files from ConfigDataPath\images into
            // the "images/buttons" folder of the archive.
            if (cbExportActivityIncludeButtons.Checked)
            {
                // save buttons:
                // if exporting all activities, save all buttons
                if (location == "" && activity == "")
                {
                    using (ZipFile zip3 = ZipFile.Read(path))
                    {
                        // specify the desired compression level
                        zip3.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                        // save relevant button pack entries
                        foreach (object activityItem in clbExportActivities.CheckedItems)
                        {
                            string[] splittedActivities = ((string)activityItem).Split(new string[] { " - " }, StringSplitOptions.None);
                            // track to avoid possible duplicates
                            ArrayList tempFiles = new ArrayList();
                            // tempFiles holds pack names, not paths, and is recreated for each
                            // activity, so names are de-duplicated within one activity. Across
                            // activities, UpdateFile replaces the same entry instead of adding a
                            // second one.
                            ArrayList xmlActivityButtons = xmlParser.XmlLoadActivityButtons(splittedActivities[0], splittedActivities[1]);
                            foreach (string[] button in xmlActivityButtons)
                            {
                                // Element [9] of each button array holds its button pack name. An
                                // empty value means no pack, and a pack with no local zip file is
                                // skipped.
                                if (button[9] != "")
                                {
                                    if (File.Exists((Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\") + "images\\" + button[9] + ".zip"))
                                    {
                                        if (tempFiles.IndexOf(button[9]) < 0)
                                        {
                                            tempFiles.Add(button[9]);
                                            // The entry keeps its file name, so pack "blue"
                                            // becomes images/buttons/blue.zip in the archive.
                                            zip3.UpdateFile((Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\") + "images\\" + button[9] + ".zip", "images/buttons");
                                        }
                                    }
                                }
                            }
                        }
                        zip3.Save();
                    }
                }
                else
                {
                    // Single-activity case: the same rules apply, using the buttons of the given
                    // location and activity.
                    ArrayList tempFiles = new ArrayList();
                    ArrayList xmlActivityButtons = xmlParser.XmlLoadActivityButtons(location, activity);
                    using (ZipFile zip3 = ZipFile.Read(path))
                    {
                        // specify the desired compression level
                        zip3.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                        // save relevant button pack files
                        foreach (string[] button in xmlActivityButtons)
                        {
                            if (button[9] != "")
                            {
                                if (File.Exists((Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\") + "images\\" + button[9] + ".zip"))
                                {
                                    if (tempFiles.IndexOf(button[9]) < 0)
                                    {
                                        tempFiles.Add(button[9]);
                                        zip3.UpdateFile((Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\") + "images\\" + button[9] + ".zip", "images/buttons");
                                    }
                                }
                            }
                        }
                        zip3.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Resets every export option to its default, empties both lists and hides the panel. It
        /// re-enables pnlMain and menuStrip1, which selectedActivitiesToolStripMenuItem_Click
        /// disables.
        /// </summary>
        private void btnCancelExportActivities_Click(object sender, EventArgs e)
        {
            cbExportActivityToSingleFile.Checked = true;
            cbExportActivityToSingleFile.Enabled = false;
            cbExportActivityIncludeScriptFiles.Checked = false;
            cbExportActivityIncludeScriptFiles.Visible = false;
            pnlExportActivities.SendToBack();
            pnlExportActivities.Visible = false;
            clbExportActivities.Items.Clear();
            cbExportActivityIncludeBackground.Checked = false;
            cbExportActivityIncludeButtons.Checked = false;
            clbExportScriptFiles.Items.Clear();
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the activity list with every entry unchecked and resets the options. The script
        /// checkbox is unticked but keeps its visibility.
        /// </summary>
        private void btnClearExportActivities_Click(object sender, EventArgs e)
        {
            clbExportActivities.Items.Clear();
            ArrayList activities = xmlParser.XmlGetAllSortedActivitiesAndLocations(true, true);
            foreach (string item in activities)
            {
                clbExportActivities.Items.Add(item);
            }
            cbExportActivityIncludeBackground.Checked = false;
            cbExportActivityIncludeButtons.Checked = false;
            cbExportActivityToSingleFile.Checked = true;
            cbExportActivityToSingleFile.Enabled = false;
            cbExportActivityIncludeScriptFiles.Checked = false;
            clbExportScriptFiles.Items.Clear();
        }

        /// <summary>
        /// Adds to the list without clearing it first. Unlike the selected-activities entry point,
        /// it leaves pnlMain and menuStrip1 enabled and does not touch the script checkbox.
        /// </summary>
        private void currentActivityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ArrayList activities = xmlParser.XmlGetAllSortedActivitiesAndLocations(false, false);
            foreach (string item in activities)
            {
                clbExportActivities.Items.Add(item);
            }
            cbExportActivityToSingleFile.Enabled = false;
            cbExportActivityToSingleFile.Checked = true;
            pnlExportActivities.BringToFront();
            pnlExportActivities.Visible = true;
        }

        private void selectedActivitiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // While the designer is visible, the designer button handler matching the
            // UndockDesigner setting is called, with null sender and args, before the export panel
            // opens.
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
            ArrayList activities = xmlParser.XmlGetAllSortedActivitiesAndLocations(true, true);
            foreach (string item in activities)
            {
                // Every activity is added unchecked; the user picks which ones saveActivityExport
                // will read from CheckedItems.
                clbExportActivities.Items.Add(item, false);
            }
            // The script option appears only when custom script files exist. Otherwise it keeps
            // the state left by the cancel handler, which hides it.
            if (xmlParser.XmlGetCustomScriptFiles().Count > 0)
            {
                cbExportActivityIncludeScriptFiles.Visible = true;
                cbExportActivityIncludeScriptFiles.Checked = false;
            }
            cbExportActivityToSingleFile.Enabled = false;
            cbExportActivityToSingleFile.Checked = true;
            pnlExportActivities.BringToFront();
            pnlExportActivities.Visible = true;
            // The main panel and menu stay disabled until btnCancelExportActivities_Click
            // re-enables them.
            pnlMain.Enabled = false;
            menuStrip1.Enabled = false;
        }
        #endregion

        #region Import Activity panel logic
        /// <summary>
        /// Unchecking clears any " -&gt; newname" chosen earlier, so the background is no longer
        /// marked for renaming.
        /// </summary>
        private void cbImportIncludeBackground_CheckedChanged(object sender, EventArgs e)
        {
            if (!cbImportIncludeBackground.Checked)
            {
                lblNewImportBackgroundName.Text = "";
                return;
            }
            // The background name is the text after the "Include background: " prefix, whose
            // length is 20; for example "Include background: sky.png" gives "sky.png".
            string background = cbImportIncludeBackground.Text.Substring(cbImportIncludeBackground.Text.IndexOf("Include background: ") + 20);
            // Opens the local backgrounds.zip only to test whether an entry "backgrounds/<name>"
            // already exists.
            ZipFile zip = ZipFile.Read(Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath + "images\\backgrounds.zip" : Properties.Settings.Default.ConfigDataPath + "\\" + "images\\backgrounds.zip");
            string filePath = "backgrounds/" + background;
            // On a clash, the rename panel opens with the old name preselected, and confirm and
            // cancel stay disabled until btnRenameImportBackground_Click or
            // btnCancelRenameImportBackground_Click re-enables them. With no clash, nothing is
            // shown.
            if (zip.ContainsEntry(filePath))
            {
                lblImportBackgroundName.Text = "\"" + background + "\"";
                pnlRenameImportBackground.BringToFront();
                pnlRenameImportBackground.Visible = true;
                txtRenameImportBackground.Text = background;
                txtRenameImportBackground.SelectAll();
                btnConfirmActivityImport.Enabled = false;
                btnCancelActivityImport.Enabled = false;
            }
            // The archive is disposed by hand here rather than through a using block, which
            // releases the file.
            zip.Dispose();
        }

        private void clbImportIncludeButtons_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Two cases are handled. An item carrying a " -> " rename that was just unchecked is
            // reverted to its original text. A checked item whose pack already exists locally
            // opens the rename panel.
            if (clbImportIncludeButtons.SelectedIndex >= 0)
            {
                if (((string)clbImportIncludeButtons.SelectedItem).Contains("->") && !clbImportIncludeButtons.GetItemChecked(clbImportIncludeButtons.SelectedIndex))
                {
                    string selectedItem = (string)clbImportIncludeButtons.SelectedItem;
                    int selectedIndex = clbImportIncludeButtons.SelectedIndex;
                    // Items are plain strings, so the text is changed by removing and reinserting
                    // at the same index; for example "pack.zip -> new.zip" becomes "pack.zip" and
                    // is left unchecked.
                    clbImportIncludeButtons.Items.RemoveAt(selectedIndex);
                    clbImportIncludeButtons.Items.Insert(selectedIndex, selectedItem.Substring(0, selectedItem.IndexOf(" ->")));
                    clbImportIncludeButtons.SetItemChecked(selectedIndex, false);
                }
                else
                {
                    if (clbImportIncludeButtons.GetItemChecked(clbImportIncludeButtons.SelectedIndex))
                    {
                        // The item text is the full file name (for example "pack.zip"), so this
                        // tests for ConfigDataPath\images\pack.zip.
                        if (File.Exists((Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\") + "images\\" + (string)clbImportIncludeButtons.SelectedItem))
                        {
                            // The label holds the name up to the first '.', in quotes (for example
                            // "pack"); the rename and cancel handlers strip the quotes again to
                            // match list items.
                            lblImportButtonPackName.Text = "\"" + ((string)clbImportIncludeButtons.SelectedItem).Substring(0, ((string)clbImportIncludeButtons.SelectedItem).IndexOf(".")) + "\"";
                            lblImportButtonPackName.BringToFront();
                            txtRenameImportButtonPack.Visible = true;
                            txtRenameImportButtonPack.BringToFront();
                            pnlRenameImportButtonPack.BringToFront();
                            pnlRenameImportButtonPack.Visible = true;
                            // lblImportRenameFile doubles as the mode flag ("ButtonPack" or
                            // "Script File") for the shared rename panel.
                            // btnRenameImportButtonPack_Click and
                            // btnCancelRenameImportButtonPack_Click branch on its exact text.
                            lblImportRenameFile.Text = "ButtonPack";
                            txtRenameImportButtonPack.Text = ((string)clbImportIncludeButtons.SelectedItem).Substring(0, ((string)clbImportIncludeButtons.SelectedItem).IndexOf("."));
                            txtRenameImportButtonPack.SelectAll();
                            txtRenameImportButtonPack.Focus();
                            btnConfirmActivityImport.Enabled = false;
                            btnCancelActivityImport.Enabled = false;
                        }
                    }
                }
            }
        }

        private void clbImportIncludeScriptFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (clbImportIncludeScriptFiles.SelectedIndex >= 0)
            {
                // currentSelectedScriptFile keeps the text before " - " of the selected item, or
                // "" when there is none. The rename handler uses it to rebuild the item's text.
                currentSelectedScriptFile = "";
                if (((string)clbImportIncludeScriptFiles.SelectedItem).IndexOf(" - ") >= 0)
                {
                    currentSelectedScriptFile = ((string)clbImportIncludeScriptFiles.SelectedItem).Substring(0, ((string)clbImportIncludeScriptFiles.SelectedItem).IndexOf(" - "));
                }

                // Same revert rule as for button packs: an unchecked item carrying " -> " gets its
                // original text back.
                if (((string)clbImportIncludeScriptFiles.SelectedItem).Contains("->") && !clbImportIncludeScriptFiles.GetItemChecked(clbImportIncludeScriptFiles.SelectedIndex))
                {
                    string selectedItem = (string)clbImportIncludeScriptFiles.SelectedItem;
                    int selectedIndex = clbImportIncludeScriptFiles.SelectedIndex;
                    clbImportIncludeScriptFiles.Items.RemoveAt(selectedIndex);
                    clbImportIncludeScriptFiles.Items.Insert(selectedIndex, selectedItem.Substring(0, selectedItem.IndexOf(" ->")));
                    clbImportIncludeScriptFiles.SetItemChecked(selectedIndex, false);
                }
                else
                {
                    string scriptFile;
                    string file;
                    if (((string)clbImportIncludeScriptFiles.SelectedItem).IndexOf(" - ") >= 0)
                    {
                        scriptFile = (Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath + "script\\" + ((string)clbImportIncludeScriptFiles.SelectedItem).Substring(((string)clbImportIncludeScriptFiles.SelectedItem).IndexOf(" - ") + 3) : Properties.Settings.Default.ConfigDataPath + "\\script\\" + ((string)clbImportIncludeScriptFiles.SelectedItem).Substring(((string)clbImportIncludeScriptFiles.SelectedItem).IndexOf(" - ") + 3));
                        file = ((string)clbImportIncludeScriptFiles.SelectedItem).Substring(((string)clbImportIncludeScriptFiles.SelectedItem).IndexOf(" - ") + 3);
                    }
                    else
                    {
                        scriptFile = (Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath + "script\\" + (string)clbImportIncludeScriptFiles.SelectedItem : Properties.Settings.Default.ConfigDataPath + "\\" + "script\\" + (string)clbImportIncludeScriptFiles.SelectedItem);
                        file = (string)clbImportIncludeScriptFiles.SelectedItem;
                    }
                    // The rename panel opens only for a checked item whose script already exists
                    // locally.
                    if (clbImportIncludeScriptFiles.GetItemChecked(clbImportIncludeScriptFiles.SelectedIndex))
                    {
                        if (File.Exists(scriptFile))
                        {
                            lblImportScriptFileName.Text = file;
                            pnlRenameImportButtonPack.BringToFront();
                            lblImportScriptFileName.BringToFront();
                            txtRenameImportScriptFile.BringToFront();
                            lblRenameJs.BringToFront();
                            // The button-pack text box is hidden so the script text box and the
                            // ".js" label show inside the shared panel.
                            txtRenameImportButtonPack.Visible = false;
                            pnlRenameImportButtonPack.Visible = true;
                            lblImportRenameFile.Text = "Script File";
                            // The proposed name drops the extension, because ".js" is appended
                            // again when the rename is confirmed.
                            txtRenameImportScriptFile.Text = file.Substring(0, file.IndexOf("."));
                            txtRenameImportScriptFile.SelectAll();
                            txtRenameImportScriptFile.Focus();
                            btnConfirmActivityImport.Enabled = false;
                            btnCancelActivityImport.Enabled = false;
                        }
                    }
                }
            }
        }

        private void btnRenameImportBackground_Click(object sender, EventArgs e)
        {
            // The new name is tested as typed against "backgrounds/<name>" entries. No extension
            // is added here, unlike the button-pack and script renames.
            ZipFile zip = ZipFile.Read(Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath + "images\\backgrounds.zip" : Properties.Settings.Default.ConfigDataPath + "\\" + "images\\backgrounds.zip");
            string filePath = "backgrounds/" + txtRenameImportBackground.Text;
            if (zip.ContainsEntry(filePath))
            {
                MessageBox.Show("A background with this name already exists.\nPlease enter a unique name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (txtRenameImportBackground.Text == lblImportBackgroundName.Text.TrimStart(new char[] { '\"' }).TrimEnd(new char[] { '\"' }))
            {
                MessageBox.Show("Please enter a unique name for this background.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Success stores the new name as " -> name" in lblNewImportBackgroundName, then
                // hides the panel and re-enables confirm and cancel.
                lblNewImportBackgroundName.Text = " -> " + txtRenameImportBackground.Text;
                lblImportBackgroundName.Text = "";
                txtRenameImportBackground.Text = "";
                pnlRenameImportBackground.Visible = false;
                pnlRenameImportBackground.SendToBack();
                btnConfirmActivityImport.Enabled = true;
                btnCancelActivityImport.Enabled = true;
            }
            // The archive is released on every branch, including the two error paths.
            zip.Dispose();
            zip = null;
        }

        private void btnCancelRenameImportBackground_Click(object sender, EventArgs e)
        {
            // Unchecking the box raises cbImportIncludeBackground_CheckedChanged when it was
            // checked, and that handler clears any new-name label.
            cbImportIncludeBackground.Checked = false;
            lblImportBackgroundName.Text = "";
            txtRenameImportBackground.Text = "";
            pnlRenameImportBackground.Visible = false;
            pnlRenameImportBackground.SendToBack();
            btnConfirmActivityImport.Enabled = true;
            btnCancelActivityImport.Enabled = true;
        }

        private void btnRenameImportButtonPack_Click(object sender, EventArgs e)
        {
            // Branches on the mode text set by the selection handlers; any other text does
            // nothing.
            if (lblImportRenameFile.Text == "ButtonPack")
            {
                // ".zip" is appended unless the trimmed input already ends with it, ignoring case;
                // "new" is checked as images\new.zip, and "New.ZIP" is kept as is.
                if (File.Exists((Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\") + "images\\" + txtRenameImportButtonPack.Text.Trim() + (txtRenameImportButtonPack.Text.Trim().ToLower().EndsWith(".zip") ? "" : ".zip")))
                {
                    MessageBox.Show("A button pack with this name already exists.\nPlease enter a unique name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Finds the first checked item whose name before the first '.' matches the label.
                // The inner loop then finds that item's position in the full Items list, because
                // CheckedItems indices differ from Items indices.
                foreach (string item in clbImportIncludeButtons.CheckedItems)
                {
                    if (item.Substring(0, item.IndexOf('.')) == lblImportButtonPackName.Text.TrimStart(new char[] { '\"' }).TrimEnd(new char[] { '\"' }))
                    {
                        int index = 0;
                        foreach (string item2 in clbImportIncludeButtons.Items)
                        {
                            if (item2.Substring(0, item2.IndexOf('.')) == lblImportButtonPackName.Text.TrimStart(new char[] { '\"' }).TrimEnd(new char[] { '\"' }))
                            {
                                // The unchanged-name check compares the untrimmed input with the
                                // original name without quotes.
                                if (txtRenameImportButtonPack.Text == lblImportButtonPackName.Text.TrimStart(new char[] { '\"' }).TrimEnd(new char[] { '\"' }))
                                {
                                    MessageBox.Show("Please enter a unique name for this button pack.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                clbImportIncludeButtons.Items.RemoveAt(index);
                                // Rewrites the item as "<old>.zip -> <new>.zip"; for example old
                                // "pack" and input "newpack" give "pack.zip -> newpack.zip". The "
                                // -> " marker is what clbImportIncludeButtons_SelectedIndexChanged
                                // looks for to revert.
                                clbImportIncludeButtons.Items.Insert(index, lblImportButtonPackName.Text.TrimStart(new char[] { '\"' }).TrimEnd(new char[] { '\"' }) + ".zip -> " + txtRenameImportButtonPack.Text + (txtRenameImportButtonPack.Text.Trim().ToLower().EndsWith(".zip") ? "" : ".zip"));
                                // The reinserted item starts unchecked, so it is checked again to
                                // stay included.
                                clbImportIncludeButtons.SetItemChecked(index, true);
                                lblImportButtonPackName.Text = "";
                                txtRenameImportButtonPack.Text = "";
                                pnlRenameImportButtonPack.Visible = false;
                                pnlRenameImportButtonPack.SendToBack();
                                btnConfirmActivityImport.Enabled = true;
                                btnCancelActivityImport.Enabled = true;
                                break;
                            }
                            index++;
                        }
                        // Only the first matching checked item is renamed.
                        break;
                    }
                }
            }
            else if (lblImportRenameFile.Text == "Script File")
            {
                // Same existence test as for packs, but in ConfigDataPath\script with ".js"
                // appended unless already present.
                if (File.Exists((Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\") + "script\\" + txtRenameImportScriptFile.Text.Trim() + (txtRenameImportScriptFile.Text.Trim().ToLower().EndsWith(".js") ? "" : ".js")))
                {
                    MessageBox.Show("A script file with this name already exists.\nPlease enter a unique name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                foreach (string item in clbImportIncludeScriptFiles.CheckedItems)
                {
                    string itemString;
                    // Any "<prefix> - " part is stripped before names are compared, so only the
                    // file part is matched.
                    if (item.IndexOf(" - ") >= 0)
                    {
                        itemString = item.Substring(item.IndexOf(" - ") + 3);
                    }
                    else
                    {
                        itemString = item;
                    }
                    if (itemString.Substring(0, itemString.IndexOf('.')) == lblImportScriptFileName.Text.Substring(0, lblImportScriptFileName.Text.IndexOf('.')))
                    {
                        int index = 0;
                        foreach (string item2 in clbImportIncludeScriptFiles.Items)
                        {
                            string item2String;
                            if (item2.IndexOf(" - ") >= 0)
                            {
                                item2String = item2.Substring(item2.IndexOf(" - ") + 3);
                            }
                            else
                            {
                                item2String = item2;
                            }
                            if (item2String.Substring(0, item2String.IndexOf('.')) == lblImportScriptFileName.Text.Substring(0, lblImportScriptFileName.Text.IndexOf('.')))
                            {
                                if (txtRenameImportScriptFile.Text == lblImportScriptFileName.Text.Substring(0, lblImportScriptFileName.Text.IndexOf('.')))
                                {
                                    MessageBox.Show("Please enter a unique name for this script file.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                clbImportIncludeScriptFiles.Items.RemoveAt(index);
                                // Rebuilds the text with the prefix kept in
                                // currentSelectedScriptFile; for example prefix "abc", file
                                // "util.js" and input "tools" give "abc - util.js -> tools.js".
                                clbImportIncludeScriptFiles.Items.Insert(index, (currentSelectedScriptFile.Length > 0 ? currentSelectedScriptFile + " - " : "") + lblImportScriptFileName.Text.Substring(0, lblImportScriptFileName.Text.IndexOf('.')) + ".js" + " -> " + txtRenameImportScriptFile.Text + (txtRenameImportScriptFile.Text.Trim().ToLower().EndsWith(".js") ? "" : ".js"));
                                // The inserted item starts unchecked, so it is checked again.
                                clbImportIncludeScriptFiles.SetItemChecked(index, true);
                                clbImportIncludeScriptFiles.Text = "";
                                txtRenameImportScriptFile.Text = "";
                                pnlRenameImportButtonPack.Visible = false;
                                pnlRenameImportButtonPack.SendToBack();
                                btnConfirmActivityImport.Enabled = true;
                                btnCancelActivityImport.Enabled = true;
                                break;
                            }
                            index++;
                        }
                        break;
                    }
                }
            }
        }

        private void btnCancelRenameImportButtonPack_Click(object sender, EventArgs e)
        {
            // index counts positions in Items, so SetItemChecked hits the matching entry.
            int index = 0;
            if (lblImportRenameFile.Text == "ButtonPack")
            {
                foreach (string item in clbImportIncludeButtons.Items)
                {
                    // Empty entries are skipped before the name is cut at the first '.'.
                    if (item.Length > 0)
                    {
                        if (item.Substring(0, item.IndexOf('.')) == lblImportButtonPackName.Text.TrimStart(new char[] { '\"' }).TrimEnd(new char[] { '\"' }))
                        {
                            // Unchecking the clashing pack means it is left out rather than
                            // imported under its existing name.
                            clbImportIncludeButtons.SetItemChecked(index, false);
                            break;
                        }
                    }
                    index++;
                }
            }
            else if (lblImportRenameFile.Text == "Script File")
            {
                foreach (string item in clbImportIncludeScriptFiles.Items)
                {
                    string itemString;
                    if (item.IndexOf(" - ") >= 0)
                    {
                        itemString = item.Substring(item.IndexOf(" - ") + 3);
                    }
                    else
                    {
                        itemString = item;
                    }
                    // Script items are matched on the file part after any " - " prefix, comparing
                    // names before the first '.'.
                    if (itemString.Substring(0, itemString.IndexOf('.')) == lblImportScriptFileName.Text.Substring(0, lblImportScriptFileName.Text.IndexOf('.')))
                    {
                        clbImportIncludeScriptFiles.SetItemChecked(index, false);
                        break;
                    }
                    index++;
                }
            }
            // Both label and text box pairs are cleared whatever the mode, so the shared panel
            // opens empty next time.
            lblImportButtonPackName.Text = "";
            txtRenameImportButtonPack.Text = "";
            lblImportScriptFileName.Text = "";
            txtRenameImportScriptFile.Text = "";
            pnlRenameImportButtonPack.Visible = false;
            pnlRenameImportButtonPack.SendToBack();
            btnConfirmActivityImport.Enabled = true;
            btnCancelActivityImport.Enabled = true;
        }
        #endregion
    }
}
