/*
 * Copies selected parts of an export zip, held open in the importZip field, into the configuration
 * data folder when the user confirms the activity import panel on the device configuration form.
 * Confirming runs fixed stages in order: html entries, the background image, checked button packs,
 * checked script files, then the activity itself through xmlParser. Each stage has its own try
 * block, so a failing stage shows a message and the later stages still run. Both confirm and
 * cancel reset the panel and drop the head of the activitiesToImport queue, then either show the
 * next queued activity or dispose the zip and delete the temporary extraction folders. Every path
 * built from a zip entry or list item first goes through CheckInsideFolder, which throws when the
 * path would resolve outside its target folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
using Ionic.Zlib;
using TouchControl.Properties;

namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
        /// <summary>
        /// Validates the layout-only name first. The import stages run only when lblImportFileName
        /// shows an export file name. The stage flags decide the single summary message: activity
        /// outranks background, background outranks button packs, and button packs outrank the
        /// combined background-and-pack result. Scripts get a separate message. Early returns after
        /// a cancelled overwrite prompt or a false XmlImportActivity result leave the panel open
        /// and the queue untouched, but files written by earlier stages stay in place.
        /// </summary>
        private void btnConfirmActivityImport_Click(object sender, EventArgs e)
        {
            // make sure a location name has been entered/selected
            if ((cbImportLayoutOnly.Checked) && (txtImportLayoutUniqueName.Text == ""))
            {
                // Layout-only imports are stored under the fixed location "Import", so they need a
                // name of their own; an empty box stops here before anything is written.
                MessageBox.Show("To import the layout only, you must enter a unique name for the layout.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtImportLayoutUniqueName.Focus();
                return;
            }

            // make sure uniqe layout name is unique
            if ((cbImportLayoutOnly.Checked) && (txtImportLayoutUniqueName.Text != ""))
            {
                // The same "Import_" prefix and "Import" location are used later when the activity
                // is imported, so this checks the exact name that will be created. Example:
                // entering "Den" checks for activity "Import_Den" in location "Import".
                if (xmlParser.XmlActivityExistsForLocation("Import_" + txtImportLayoutUniqueName.Text, "Import"))
                {
                    MessageBox.Show("The layout name you entered is not unique.  Please enter a different name for this imported layout.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    txtImportLayoutUniqueName.Focus();
                    return;
                }
            }

            // Stage result flags read by the summary at the end;
            // importBackgroundAndButtonPackSuccess is only set by the button pack stage, and only
            // while importBackgroundSuccess is already true.
            bool importActivitySuccess = false;
            bool importBackgroundSuccess = false;
            bool importButtonPackSuccess = false;
            bool importBackgroundAndButtonPackSuccess = false;
            bool importScriptFileSuccess = false;
            bool missingIPCodes = false;
            // Filled with the script folder path only when a script file is imported, for the
            // script success message.
            string importURL = "";
            // With no export file name shown, every import stage is skipped and only the panel
            // reset and queue handling at the end run.
            if (lblImportFileName.Text != "")
            {
                Cursor.Current = Cursors.WaitCursor;
                // Holds the zip-relative path of a renamed background, such as
                // "images/backgrounds/sky2.jpg". It stays empty when the background was not
                // renamed, and only its file name part is passed to XmlImportActivity.
                string tempBackground = "";
                // Collects "old~new" pairs of renamed button packs separated by '^', e.g.
                // "blue~blue2^red~red2" after the trailing separator is trimmed; it is passed to
                // XmlImportActivity.
                string tempButtonPacks = "";
		        string tempScriptFiles = "";
                // Set when the export has no version.txt entry; when true, xmlParser.DecryptAll
                // runs after the activity stage.
                missingIPCodes = !importZip.ContainsEntry("version.txt");
                // extract any html content (needs to be done before background import as html version may match background name)
                try
                {
                    // Entries keep their zip path when extracted, so "html/index.htm" lands in the
                    // html subfolder of the config data folder. An exception from
                    // CheckInsideFolder or a file call leaves this loop, so html entries after the
                    // failing one are not extracted.
                    foreach(ZipEntry htmlfile in importZip.Entries)
                    {
                        if (htmlfile.FileName.StartsWith("html/"))
                        {
                            // Appends a backslash only when ConfigDataPath lacks one: "C:\Data"
                            // becomes "C:\Data\" and "C:\Data\" stays as is. The same expression
                            // builds every path in this file.
                            string folder = Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\";
                            CheckInsideFolder(folder, htmlfile.FileName);
                            // The existing file is deleted before extraction; File.Delete does
                            // nothing when the file is absent, so a first-time import goes
                            // through.
                            File.Delete(folder + htmlfile.FileName);
                            importZip[htmlfile.FileName].Extract(folder, ExtractExistingFileAction.OverwriteSilently);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error importing html: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                //check to see if the background image should be imported
                if (cbImportIncludeBackground.Checked)
                {
                    try
                    {
                        foreach (ZipEntry backgroundFile in importZip.Entries)
                        {
                            // importBackground holds the zip path prefix of the export's
                            // background. A null or empty value matches no entry, so nothing is
                            // imported even when the box is checked.
                            if (importBackground != null && importBackground != "" && backgroundFile.FileName.StartsWith(importBackground))
                            {
                                // The entry keeps its zip path under export\temp, so
                                // "images/backgrounds/sky.jpg" becomes
                                // export\temp\images\backgrounds\sky.jpg; the check rejects names
                                // that would climb out of that folder.
                                CheckInsideFolder((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\", backgroundFile.FileName);

                                // put file in temp background location
                                importZip[backgroundFile.FileName].Extract((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp", ExtractExistingFileAction.OverwriteSilently);

                                // open the background zip file
                                ZipFile zip = ZipFile.Read((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"images\backgrounds.zip");

                                // see if backgound is already in the zip file and if so use the newname from the form to replace it and re-save it
                                if (zip.ContainsEntry("backgrounds" + backgroundFile.FileName.Substring(backgroundFile.FileName.LastIndexOf('/'))))
                                {
                                    // A background with the same file name is already in
                                    // backgrounds.zip, so the entry is stored under the new name
                                    // from lblNewImportBackgroundName. Without a new name the user
                                    // gets an error and nothing is added.
                                    if (lblNewImportBackgroundName.Text != "")
                                    {
                                        // Keeps the entry's folder part and replaces the file name
                                        // with the label text after "->", skipping the arrow and
                                        // the one character after it. Example: entry
                                        // "images/backgrounds/sky.jpg" and label "sky.jpg ->
                                        // sky2.jpg" give "images/backgrounds/sky2.jpg".
                                        tempBackground = (backgroundFile.FileName.Substring(0, backgroundFile.FileName.LastIndexOf('/') + 1) + lblNewImportBackgroundName.Text.Substring(lblNewImportBackgroundName.Text.IndexOf("->") + 3));
                                        // The new name comes from the form, so it is checked
                                        // against the temp folder as well. The delete that follows
                                        // clears any leftover temp file of that name so File.Move
                                        // does not fail on an existing target.
                                        CheckInsideFolder((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\", tempBackground);

                                        // delete the original background
                                        File.Delete((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\" + tempBackground);

                                        // rename the file
                                        File.Move((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\" + backgroundFile.FileName, (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\" + tempBackground);

                                        // add the file to the backgrounds.zip
                                        zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                                        // UpdateFile adds the file under the "backgrounds" folder
                                        // of the archive by its file name and replaces an entry of
                                        // that name if one exists; Save then rewrites
                                        // backgrounds.zip on disk.
                                        zip.UpdateFile((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\" + tempBackground, "backgrounds");
                                        zip.Save();

                                        // The activity stage has not run yet at this point, so a
                                        // background-only result is recorded for now and may be
                                        // changed by the button pack stage.
                                        if (!importActivitySuccess)
                                        {
                                            // this is the end result if the only thing imported is the background image
                                            importBackgroundSuccess = true;
                                        }

                                        // delete the temp file
                                        File.Delete((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\" + tempBackground);
                                    }
                                    else
                                    {
                                        // Reached on a name clash with no new name chosen; the
                                        // extracted temp file is left in export\temp and no
                                        // success flag is set.
                                        MessageBox.Show("Error importing background.  Please try again.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                }
                                else
                                {
                                    // add the file to the backgrounds.zip
                                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                                    // No clash, so the extracted file goes into the archive under
                                    // its original file name.
                                    zip.UpdateFile((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\" + backgroundFile.FileName, "backgrounds");
                                    zip.Save();

                                    if (!importActivitySuccess)
                                    {
                                        // this is the end result if the only thing imported is the background image
                                        importBackgroundSuccess = true;
                                    }
                                    
                                    // delete the temp file
                                    File.Delete((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\" + backgroundFile.FileName);
                                }               
                                // The archive is closed after the matching entry, and break stops
                                // at the first entry whose name starts with importBackground, so
                                // at most one background is imported.
                                zip.Dispose();
                                zip = null;
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error importing background: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }

                // check for and import button packs to be imported
                try
                {
                    // The same entries collection is scanned once for every checked pack.
                    ICollection<ZipEntry> packFiles = importZip.Entries;
                    // Each checked item is either a plain pack file name or "old -> new" when the
                    // pack is to be written under another name.
                    foreach (string buttonPack in clbImportIncludeButtons.CheckedItems)
                    {
                        string tempFilename = buttonPack;
                        string tempFile = "";
                        
                        if (buttonPack.Contains("->"))
                        {
                            // Example: "blue.zip -> blue2.zip" gives tempFilename "blue.zip" and
                            // tempFile "blue2.zip"; without an arrow tempFile stays empty.
                            tempFilename = buttonPack.Substring(0, buttonPack.IndexOf(" -> "));
                            tempFile = buttonPack.Substring(buttonPack.IndexOf(" -> ") + 4);
                        }

                        // check all zipped files for the button pack
                        foreach (ZipEntry buttonFile in packFiles)
                        {
                            // Matching ignores case and requires the entry to sit directly in
                            // images/buttons/ of the export.
                            if (buttonFile.FileName.ToLower() == "images/buttons/" + tempFilename.ToLower())
                            {
                                // All three names are checked before any file is touched; an empty
                                // tempFile resolves to the images folder itself and passes.
                                CheckInsideFolder((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\", buttonFile.FileName);
                                CheckInsideFolder((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "images\\", tempFilename);
                                CheckInsideFolder((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "images\\", tempFile);
                                // If a pack with this name is already in the images folder, the
                                // import is written under the new name from the list item instead.
                                if (File.Exists((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "images\\" + tempFilename))
                                {
                                    // put file in temp button pack location
                                    importZip[buttonFile.FileName].Extract((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp", ExtractExistingFileAction.OverwriteSilently);

                                    // delete the original button pack
                                    File.Delete((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "images\\" + tempFile);

                                    // rename the button pack file
                                    File.Move((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\" + buttonFile.FileName, (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "images\\" + tempFile);

                                    // add the new button pack to settings
                                    Settings.Default.ButtonPacks.Add(tempFile.Substring(0, tempFile.IndexOf('.')));
                                    // The name added above is tempFile cut at its first '.', e.g.
                                    // "blue2.zip" adds "blue2". Saving after each pack keeps
                                    // earlier additions even if a later pack throws.
                                    Settings.Default.Save();

                                    // save string to report as imported
                                    tempButtonPacks = (tempButtonPacks + tempFilename.Substring(0, tempFilename.IndexOf('.')) + "~" + tempFile.Substring(0, tempFile.IndexOf('.')) + "^");

                                    // break only leaves the scan of zip entries; the loop over
                                    // checked packs continues. The first pack imported after a
                                    // background moves the result from the background flag to the
                                    // combined flag.
                                    if (!importBackgroundSuccess)
                                    {
                                        // this is the end result if the only thing imported is the button pack
                                        importButtonPackSuccess = true;
                                        break;
                                    }
                                    else
                                    {
                                        // this is the end result if the end result was a background was imported and now a button pack
                                        importBackgroundSuccess = false;
                                        importBackgroundAndButtonPackSuccess = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    // put file in temp button pack location
                                    importZip[buttonFile.FileName].Extract((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp", ExtractExistingFileAction.OverwriteSilently);

                                    // delete the original button pack
                                    File.Delete((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "images\\" + tempFilename);

                                    // rename the button pack file
                                    File.Move((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\" + buttonFile.FileName, (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "images\\" + tempFilename);

                                  // add the new button pack to settings
                                    Settings.Default.ButtonPacks.Add(buttonFile.FileName.Substring(15).Substring(0, tempFilename.IndexOf('.')));
                                    // Substring(15) drops the 15-character "images/buttons/"
                                    // prefix, and the cut at the first '.' of tempFilename keeps
                                    // the base name, so "images/buttons/blue.zip" adds "blue".
                                    // Packs written under their own name are not added to
                                    // tempButtonPacks.
                                    Settings.Default.Save();

                                    if (!importBackgroundSuccess)
                                    {
                                        // this is the end result if the only thing imported is the button pack
                                        importButtonPackSuccess = true;
                                        break;
                                    }
                                    else
                                    {
                                        // this is the end result if the end result was a background was imported and now a button pack
                                        importBackgroundSuccess = false;
                                        importBackgroundAndButtonPackSuccess = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Removes the separator left after the last "old~new^" pair.
                    tempButtonPacks = tempButtonPacks.TrimEnd('^');
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error importing button pack(s): " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // check for and import script files to be imported
                try
                {
                    ICollection<ZipEntry> scriptFiles = importZip.Entries;
                    foreach (string script in clbImportIncludeScriptFiles.CheckedItems)
                    {
                        // Checked script items carry a label before " - "; the rest is the file
                        // name, optionally followed by " -> newname". Example: "Lights - dim.txt
                        // -> dim2.txt" gives tempScriptFilename "dim.txt" and tempFile "dim2.txt".
                        string tempFilename = script.Substring(script.IndexOf(" - ") + 3);
                        string tempScriptFilename = tempFilename;
                        string tempFile = "";

                        if (tempFilename.Contains("->"))
                        {
                            tempScriptFilename = tempFilename.Substring(0, tempFilename.IndexOf(" -> "));
                            tempFile = tempFilename.Substring(tempFilename.IndexOf(" -> ") + 4);
                        }

                        // check all zipped files for the script file
                        bool configFileChanged = false;
                        // configFileChanged is reset for each checked script, so the master config
                        // is saved once per imported script rather than once at the end.
                        foreach (ZipEntry scriptFile in scriptFiles)
                        {
                            // Matches an entry directly in script/ of the export, ignoring case.
                            if (scriptFile.FileName.ToLower() == "script/" + tempScriptFilename.ToLower())
                            {
                                CheckInsideFolder((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\", scriptFile.FileName);
                                CheckInsideFolder((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\", tempScriptFilename);
                                CheckInsideFolder((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\", tempFile);
                                // The script folder may not exist yet, so it is created before
                                // files are moved into it; the CheckInsideFolder calls above only
                                // resolve paths and do not need the folder.
                                if (!Directory.Exists((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\"))
                                {
                                    Directory.CreateDirectory((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\");
                                }
                                // An existing script of the same name is kept, and the imported
                                // one is written under the new name from the list item.
                                if (File.Exists((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + tempScriptFilename))
                                {
                                    // put file in temp script file location
                                    importZip[scriptFile.FileName].Extract((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp", ExtractExistingFileAction.OverwriteSilently);

                                    // delete the original script pack
                                    File.Delete((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + tempFile);

                                    // rename the script file
                                    File.Move((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\" + scriptFile.FileName, (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + tempFile);

                                    // add script files to config
                                    xmlParser.XmlAddNewScriptFile(scriptFile.Comment, (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + tempFile);
                                    // Marks the config for saving after XmlAddNewScriptFile, which
                                    // was given the zip entry's comment and the full path of the
                                    // written script.
                                    configFileChanged = true;

                                    // save string to report as imported
                                    tempScriptFiles = (tempScriptFiles + tempScriptFilename.Substring(0, tempScriptFilename.IndexOf('.')) + "~" + tempFile.Substring(0, tempFile.IndexOf('.')) + "^");

                                    // Only renamed scripts are listed in tempScriptFiles, in the
                                    // same "old~new^" form as button packs.
                                    importScriptFileSuccess = true;
                                    // The script folder path is shown in the final script success
                                    // message.
                                    importURL = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\";
                                    break;
                                }
                                else
                                {
                                    // put file in temp script file location
                                    importZip[scriptFile.FileName].Extract((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp", ExtractExistingFileAction.OverwriteSilently);

                                    // delete the original script pack
                                    File.Delete((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + tempScriptFilename);

                                    // rename the script file
                                    File.Move((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\" + scriptFile.FileName, (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + tempScriptFilename);

                                    // add script files to config
                                    xmlParser.XmlAddNewScriptFile(scriptFile.Comment, (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + tempScriptFilename);
                                    configFileChanged = true;

                                    importURL = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\";
                                    importScriptFileSuccess = true;
                                    break;
                                }
                            }
                        }

                        // save the update config file
                        if (configFileChanged)
                        {
                            xmlParser.XmlSaveMasterConfig();
                        }
                    }
                    // Removes the separator left after the last script pair.
                    tempScriptFiles = tempScriptFiles.TrimEnd('^');
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error importing script file(s): " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // check for and import activity to be imported
                try
                {
                    // The activity is imported only when its checkbox is set; the earlier stages
                    // run either way.
                    if (cbImportActivityName.Checked)
                    {
                        // extract the file to temp
                        try
                        {
                            // The config keeps its zip path when extracted, so it ends up at
                            // export\temp\config\TouchControlConfig.xml. That path is read below
                            // and reused when the next queued activity is shown.
                            if (importZip.ContainsEntry("config/TouchControlConfig.xml"))
                            {
                                importZip["config/TouchControlConfig.xml"].Extract((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp", ExtractExistingFileAction.OverwriteSilently);
                                // XmlUpdateRootNode works on the extracted copy, not on the zip
                                // entry.
                                xmlParser.XmlUpdateRootNode((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\config\TouchControlConfig.xml");
                            }
                            else
                            {
                                // Returning here or in the catch below closes the import panel
                                // and empties the queue. Html, background, button pack and
                                // script files written earlier stay in place.
                                MessageBox.Show("Not a configuration export file.  Please select a different file.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                importZip.Dispose();
                                importZip = null;
                                Cursor.Current = Cursors.Default;
                                // Clearing the queue first means the cancel handler finds it empty
                                // and goes straight to cleanup instead of showing another
                                // activity; importZip is already null, so it is not disposed
                                // twice.
                                activitiesToImport.Clear();
                                btnCancelActivityImport_Click(null, null);
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure while reading the export ends the whole import the same
                            // way as a missing config entry.
                            MessageBox.Show("Error accessing export file.\r\n\r\n" + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            importZip.Dispose();
                            importZip = null;
                            Cursor.Current = Cursors.Default;
                            activitiesToImport.Clear();
                            btnCancelActivityImport_Click(null, null);
                            return;
                        }
                        string locationToImport = "";
                        string activityToImport = "";
                        string importPath = Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\";
                        importPath += @"export\temp\config\TouchControlConfig.xml";
                        // XmlActivityNameFromStream is called on the extracted config before
                        // XmlImportActivity uses the same file.
                        xmlParser.XmlActivityNameFromStream(importPath);
                        // The queue head has the form "Location - Activity" and is split at the
                        // first " - ": "Den - Movie" gives location "Den" and activity "Movie".
                        // These name the activity inside the export.
                        string currentLocation = ((string)activitiesToImport[0]).Substring(0, ((string)activitiesToImport[0]).IndexOf(" - "));
                        string currentActivity = ((string)activitiesToImport[0]).Substring(((string)activitiesToImport[0]).IndexOf(" - ") + 3);

                        //set location/activity to import
                        if (cbImportLayoutOnly.Checked)
                        {
                            // Layout-only imports always go to location "Import" under the name
                            // that was checked for uniqueness at the start.
                            locationToImport = "Import";
                            activityToImport = "Import_" + txtImportLayoutUniqueName.Text;
                        }
                        else
                        {
                            // Otherwise the target is the location and activity name chosen on the
                            // panel.
                            locationToImport = cbImportSelectedLocation.Text;
                            activityToImport = txtImportRenamedActivity.Text;
                        }

                        //check for possible overwriting of existing activity
                        if (xmlParser.XmlActivityExistsForLocation(activityToImport, locationToImport))
                        {
                            // Cancelling this prompt sets the device prefix to "import" and reruns
                            // its handler so every listed device is renamed. It then returns with
                            // the panel still open, so the user can change names and confirm
                            // again.
                            if (MessageBox.Show("The activity \"" + locationToImport + " - " + activityToImport + "\" already exists. Any existing devices with the same name as the imported devices will be replaced in this activity.\r\n\r\nRESOLUTION:\r\n\r\nTo retain your current activity, PRESS CANCEL NOW and enter/select a new location and/or enter a new activity name to preserve your current activity AND Enter a device prefix to add the selected devices to your configuration with a new name\r\n\r\n\t...OR...\r\n\r\nSelect \"Import layout only\" to just import the layout design and then assign your own buttons to it.", "TouchControl Server", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                            {
                                txtImportDevicePrefix.Text = "import";
                                txtImportDevicePrefix_TextChanged(null, null);
                                Cursor.Current = Cursors.Default;
                                return;
                            }
                            // A second Yes/No prompt confirms the replacement; No returns with the
                            // panel open and the existing activity unchanged.
                            if (MessageBox.Show("Your current activity named \"" + locationToImport + " - " + activityToImport + "\" will be replaced! Proceed?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                Cursor.Current = Cursors.Default;
                                return;
                            }
                        }

                        // check layout only import
                        string devicesToImport = "";
                        bool layoutOnly = false;
                        if (cbImportLayoutOnly.Checked)
                        {
                            // Layout-only imports use just the first entry of the layout device
                            // list and clear the prefix.
                            devicesToImport = (string)clbImportLayoutDevice.Items[0];
                            txtImportDevicePrefix.Text = "";
                            layoutOnly = true;
                        }
                        else
                        {
                            // get list of devices to include from checklistbox
                            foreach (String item in clbImportActivityDevices.CheckedItems)
                            {
                                // Checked device names are joined with '^', e.g. "den_TV^den_AVR";
                                // with no device checked the string stays empty.
                                devicesToImport = devicesToImport + item + "^";
                            }
                            devicesToImport = devicesToImport.TrimEnd('^');
                        }
                        
                        // Only the file name of a renamed background is passed, e.g. "sky2.jpg".
                        // When the background was not renamed, LastIndexOf gives -1 and
                        // Substring(0) passes the empty string. tempButtonPacks passes the renamed
                        // packs.
                        if (xmlParser.XmlImportActivity(importPath, currentLocation, locationToImport, currentActivity, activityToImport, devicesToImport, txtImportDevicePrefix.Text, layoutOnly, tempBackground.Substring(tempBackground.LastIndexOf('/') + 1), tempButtonPacks))
                        {
                            importActivitySuccess = true;
                        }
                        else
                        {
                            // A false result leaves the panel open and the queue unchanged, and it
                            // skips the summary and DecryptAll.
                            Cursor.Current = Cursors.Default;
                            return;
                        }            
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error importing configuration file: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

		        // Runs after all stages when the export lacked version.txt, whether or not they
		        // succeeded; the early returns above skip it.
		        if (missingIPCodes)
		        {
			        xmlParser.DecryptAll();
		        }

                // report result
                if (importActivitySuccess)
                {
                    MessageBox.Show("Activity imported successfully.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (importBackgroundSuccess)
                {
                    MessageBox.Show("Activity background imported successfully.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (importButtonPackSuccess)
                {
                    MessageBox.Show("Activity button pack(s) imported successfully.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (importBackgroundAndButtonPackSuccess)
                {
                    MessageBox.Show("Activity background and button pack(s) imported successfully.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (!(importActivitySuccess) && !(importBackgroundSuccess) && !(importButtonPackSuccess) && !(importBackgroundAndButtonPackSuccess))
                {
                    // Reached only when no flag is set, since any set flag is caught by an earlier
                    // branch.
                    MessageBox.Show("Nothing imported.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Script results are reported separately and can follow any of the messages above.
                if(importScriptFileSuccess)
                {
                    MessageBox.Show("Script file(s) imported successfully to " + importURL + ".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information); 
                }

                // reset all the combo boxes
                cbCurrentLocation.Items.Clear();
                // The location list is rebuilt from the updated configuration behind a placeholder
                // first entry, so newly imported locations appear.
                cbCurrentLocation.Items.Add("Select location...");
                ArrayList locations = xmlParser.XmlGetLocations(true);
                foreach (string location in locations)
                {
                    cbCurrentLocation.Items.Add(location);
                }
                cbCurrentLocation.SelectedText = "Select location...";
                cbCurrentLocation.SelectedValue = "Select location...";
                cbCurrentLocation.Text = "Select location...";

                cbCurrentActivity.Items.Clear();
                cbCurrentActivity.Items.Add("Select activity...");
                ArrayList activities = xmlParser.XmlGetAllActivities();
                foreach (string activity in activities)
                {
                    cbCurrentActivity.Items.Add(activity + "+"); //include all activities
                }
                cbCurrentActivity.SelectedText = "Select activity...";
                cbCurrentActivity.SelectedValue = "Select activity...";
                cbCurrentActivity.Text = "Select activity...";
            }

            // hide and import panel
            pnlImportActivities.SendToBack();
            // Same panel reset as in btnCancelActivityImport_Click, except that the device prefix
            // is not cleared here.
            pnlImportActivities.Visible = false;
            clbImportActivityDevices.Items.Clear();
            clbImportIncludeButtons.Items.Clear();
            clbImportIncludeScriptFiles.Items.Clear();
            cbImportActivityName.Text = "activity";
            cbImportIncludeBackground.Text = "Include background";
            cbImportIncludeBackground.Checked = false;
            lblNewImportBackgroundName.Text = "";
            lblImportBackgroundName.Text = "";

            Cursor.Current = Cursors.Default;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;

            // check for any additional activities to import and display them
            if (activitiesToImport.Count > 0) { activitiesToImport.RemoveAt(0); }
            // The head of the queue is the activity just handled; once it is removed, the next one
            // is shown from the same extracted config file, and importZip stays open for it.
            if (activitiesToImport.Count > 0)
            {
                string xmlConfigPath = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\config\TouchControlConfig.xml";
                showImportPanel((string)activitiesToImport[0], xmlConfigPath);
            }
            else
            {
                // dispose of the export file object
                if (importZip != null)
                {
                    // The export zip is closed only after the last queued activity.
                    importZip.Dispose();
                    importZip = null;
                }

                // Only the config and images temp folders are removed, and any failure while
                // deleting them is ignored.
                try
                {
                    // delete the temp folder
                    DirectoryInfo di = new DirectoryInfo((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\config");
                    if (di.Exists)
                    {
                        di.Delete(true);
                    }

                    // delete the temp images folder
                    DirectoryInfo di2 = new DirectoryInfo((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\images");
                    if (di2.Exists)
                    {
                        di2.Delete(true);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Skips the current queued activity. It resets the panel like the confirm handler and also
        /// clears the device prefix, then shows the next queued activity or cleans up. The confirm
        /// handler's error paths call it after clearing the queue, which leads straight to cleanup.
        /// </summary>
        private void btnCancelActivityImport_Click(object sender, EventArgs e)
        {
            // hide the panel
            pnlImportActivities.SendToBack();
            pnlImportActivities.Visible = false;
            clbImportActivityDevices.Items.Clear();
            clbImportIncludeButtons.Items.Clear();
            clbImportIncludeScriptFiles.Items.Clear();
            cbImportActivityName.Text = "activity";
            cbImportIncludeBackground.Text = "Include background";
            cbImportIncludeBackground.Checked = false;
            lblNewImportBackgroundName.Text = "";
            lblImportBackgroundName.Text = "";
            txtImportDevicePrefix.Text = "";
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;

            // check for any additional activities to import and display them
            if (activitiesToImport != null)
            {
                // Only reached when the queue exists; a null queue skips both showing the next
                // activity and the cleanup.
                if (activitiesToImport.Count > 0) { activitiesToImport.RemoveAt(0); }
                if (activitiesToImport.Count > 0)
                {
                    string xmlConfigPath = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\config\TouchControlConfig.xml";
                    showImportPanel((string)activitiesToImport[0], xmlConfigPath);
                }
                else
                {
                    // clean up
                    try
                    {
                        // After the confirm handler's error paths the zip is already disposed and
                        // importZip is null, so this step is skipped.
                        if (importZip != null)
                        {
                            importZip.Dispose();
                            importZip = null;
                        }

                        // delete the temp folder
                        DirectoryInfo di = new DirectoryInfo((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\config");
                        if (di.Exists)
                        {
                            di.Delete(true);
                        }

                        // delete the temp images folder
                        DirectoryInfo di2 = new DirectoryInfo((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + @"export\temp\images");
                        if (di2.Exists)
                        {
                            di2.Delete(true);
                        }
                    }
                    catch
                    {
                        // Runs when anything in the cleanup throws; importZip is still set here
                        // only if the throw came before it was cleared.
                        if (importZip != null)
                        {
                            importZip.Dispose();
                            importZip = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables the activity inputs together with the activity checkbox, and greys
        /// both device lists while it is cleared; the layout device list only changes colour, not
        /// its enabled state.
        /// </summary>
        private void cbImportActivityName_CheckedChanged(object sender, EventArgs e)
        {
            clbImportActivityDevices.Enabled = cbImportActivityName.Checked;
            txtImportRenamedActivity.Enabled = cbImportActivityName.Checked;
            txtImportLayoutUniqueName.Enabled = cbImportActivityName.Checked;
            txtImportDevicePrefix.Enabled = cbImportActivityName.Checked;
            if (!cbImportActivityName.Checked)
            {
                clbImportActivityDevices.BackColor = Color.LightGray;
                clbImportLayoutDevice.BackColor = Color.LightGray;
            }
            else
            {
                clbImportActivityDevices.BackColor = Color.White;
                clbImportLayoutDevice.BackColor = Color.White;
            }
        }

        /// <summary>
        /// cbImportSelectedLocation can be used only while the location checkbox is set.
        /// </summary>
        private void cbImportLocationName_CheckedChanged(object sender, EventArgs e)
        {
            if (cbImportLocationName.Checked)
            {
                cbImportSelectedLocation.Enabled = true;
            }
            else
            {
                cbImportSelectedLocation.Enabled = false;
            }
        }

        /// <summary>
        /// Rewrites every device name with the prefix from the text box, treating the text before
        /// the first '_' as the old prefix. With prefix "den", "import_TV" and "TV" both become
        /// "den_TV". A name such as "Living_TV" also becomes "den_TV", because "Living" is taken as
        /// the old prefix.
        /// </summary>
        private void txtImportDevicePrefix_TextChanged(object sender, EventArgs e)
        {
            for (int k = 0; k < clbImportActivityDevices.Items.Count; k++)
            {
                // Mono unchecks an item whose text is replaced, so its state is put back below.
                bool isChecked = clbImportActivityDevices.GetItemChecked(k);
                if (((string)clbImportActivityDevices.Items[k]).IndexOf("_") >= 0)
                {
                    clbImportActivityDevices.Items[k] = txtImportDevicePrefix.Text + "_" + ((string)clbImportActivityDevices.Items[k]).Substring(((string)clbImportActivityDevices.Items[k]).IndexOf("_") + 1);
                }
                else
                {
                    clbImportActivityDevices.Items[k] = (txtImportDevicePrefix.Text + "_" + (string)clbImportActivityDevices.Items[k]);
                }
                // With an empty prefix the step above leaves a leading '_', which is trimmed:
                // "den_TV" becomes "_TV" and then "TV".
                clbImportActivityDevices.Items[k] = ((string)clbImportActivityDevices.Items[k]).TrimStart('_');
                clbImportActivityDevices.SetItemChecked(k, isChecked);
            }
        }

        /// <summary>
        /// Throws an IOException when relativePath, appended to folder, resolves outside that
        /// folder; callers rely on the throw to stop their stage before any file is written.
        /// </summary>
        private static void CheckInsideFolder(string folder, string relativePath)
        {
            // The folder is made absolute and given exactly one trailing separator, so
            // "C:\Data\images" and "C:\Data\images\" give the same root, and a sibling such as
            // "C:\Data\images2" cannot pass as inside it. An empty folder means the current
            // directory.
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            // GetFullPath resolves "..": folder "C:\Data\script\" with "../x.txt" gives
            // "C:\Data\x.txt", which does not start with the root and is rejected. An empty
            // relativePath gives the root itself and passes.
            string full = Path.GetFullPath(root + relativePath);
            // The comparison ignores case, as Windows paths do.
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Invalid file name in export file: " + relativePath);
            }
        }
    }
}
