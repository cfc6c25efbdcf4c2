/*
 * Imports configuration archives (zip files read with Ionic.Zip) into this form, and also holds a
 * few unrelated UI handlers. The import menu handler opens the chosen archive into the importZip
 * field and calls readImportConfigFile. That method sorts the archive into one of three kinds
 * (full backup, activity export or device export) and extracts files below ConfigDataPath, staging
 * most of them in export\temp. Full backups go on to replaceConfig, device exports to ImportDevice
 * plus a script-renaming pass, and activity exports to showImportPanel. The rest of the file holds
 * the version-check, designer-undock, drag-and-drop and listener-start handlers.
 */
namespace TouchControl
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection.Emit;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Security.Claims;
    using System.Web;
    using System.Windows.Forms;


    using Ionic.Zip;

    using TouchControl.Properties;

    #endregion

    public partial class DeviceConfig : Form
    {

        /// <summary>
        /// Returns true only for a full backup the user has confirmed. It returns false for
        /// activity exports, device exports, cancellation, unrecognised archives and exceptions.
        /// The caller tells the false cases apart through isDevice and through whether
        /// export\temp\config\TouchControlConfig.xml now exists. In the unrecognised and exception
        /// cases importZip is disposed and set to null before returning.
        /// </summary>
        bool readImportConfigFile(bool silent, ref bool showScriptMessage, ref string scriptFileLocation,ref bool showHtmlMessage, ref string htmlFileLocation, ref bool isDevice, ref string deviceFilePath, ref bool shouldDecrypt)
        {
            // This is set to true only in the full-backup branch, so activity and device exports
            // reach the final return as false.
            bool isImportConfig = false; ;


            try
            {  
                // This is set by each of the three recognised archive layouts; if it stays false,
                // the error block near the end rejects the archive.
                bool isConfigExportFile = false;

                // A full backup is detected by its export_config entry. Because it is checked
                // before TouchControlConfig.xml, an archive holding both entries is treated as a
                // full backup.
                if (importZip.ContainsEntry("config/TouchControlServer_export_config.xml"))
                {
                    isConfigExportFile = true;

                    // When silent is true, both confirmations are skipped; the menu handler in
                    // this file passes false.
                    if (!silent)
                    {
                        if (MessageBox.Show("This is a full configuration backup export file.  Importing this file will replace your entire configuration with the contents of the backup configuration.  Do you wish to proceed?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            Cursor.Current = Cursors.Default;
                            return false;
                        }

                        // This is a second confirmation. A No at either prompt returns false
                        // before any file is extracted or changed.
                        if (MessageBox.Show("Are you sure you want to replace your entire configuration with the contents of the backup configuration?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            Cursor.Current = Cursors.Default;
                            return false;
                        }
                    }

                    isImportConfig = true;

                    // The version.txt marker decides decryption: archives without it make
                    // replaceConfig call DecryptAll after reloading.
                    if (importZip.ContainsEntry("version.txt")) shouldDecrypt = false;
                    else shouldDecrypt = true;

                    // The enclosing branch already required this entry, so this test is always
                    // true here.
                    if (importZip.ContainsEntry("config/TouchControlServer_export_config.xml"))
                    {
                        // Extract keeps the entry's relative path, so the file lands in
                        // export\temp\config\, which is the path replaceConfig later moves it
                        // from.
                        importZip["config/TouchControlServer_export_config.xml"].Extract((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp", ExtractExistingFileAction.OverwriteSilently);
                        xmlParser.XmlUpdateRootNode((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp\\config\\TouchControlServer_export_config.xml");
                        // The master config is staged next to the config, because replaceConfig
                        // moves both files over the live ones.
                        importZip["config/TouchControlServer_export_masterConfig.xml"].Extract((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp", ExtractExistingFileAction.OverwriteSilently);
                        xmlParser.XmlUpdateRootNode((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp\\config\\TouchControlServer_export_masterConfig.xml");
                    }

                    ICollection<ZipEntry> zipEntries = importZip.Entries;

                    bool saveMasterConfig = false;

                    foreach (ZipEntry currentEntry in zipEntries)
                    {
                        // entryRoot is ConfigDataPath with exactly one trailing backslash; for
                        // example "C:\Cfg" becomes "C:\Cfg\". The same expression is rebuilt
                        // inline throughout the file.
                        string entryRoot = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\");
                        // Any entry whose name resolves outside the config root, such as
                        // "../x.txt", is skipped before any branch below extracts it.
                        if (!isInsideFolder(entryRoot, entryRoot + currentEntry.FileName)) continue;

                        // HTML entries are extracted into the config root with their html/ prefix
                        // kept, so they end up in root\html\.
                        if (currentEntry.FileName.StartsWith("html/"))
                        {
                            if (!Directory.Exists((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "html\\")) Directory.CreateDirectory((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "html\\");

                            importZip[currentEntry.FileName].Extract((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\"), ExtractExistingFileAction.OverwriteSilently);

                            // This makes the master config be saved once after the loop, and tells
                            // replaceConfig to report the html folder.
                            saveMasterConfig = true;
                            showHtmlMessage = true;
                            htmlFileLocation = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "html\\";
                        }
                        else if (currentEntry.FileName.StartsWith("images/"))
                        {
                            // Failures on individual image entries are swallowed, so one bad image
                            // does not abort the whole backup import.
                            try
                            {
                                importZip[currentEntry.FileName].Extract((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\"), ExtractExistingFileAction.OverwriteSilently);
                                string zipPath = ((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + currentEntry.FileName.Replace("/", "\\"));
                                // A nested zip found under images/ is reopened from its extracted
                                // location and saved again with the comment "Imported " followed
                                // by the current time.
                                if (currentEntry.FileName.EndsWith(".zip"))
                                {
                                    ZipFile tempZip = ZipFile.Read(zipPath);
                                    tempZip.Comment = "Imported " + DateTime.Now;
                                    tempZip.Save();
                                }
                            }
                            catch { }
                        }
                        else if (currentEntry.FileName.StartsWith("script/") && currentEntry.FileName.EndsWith(".js"))
                        {
                            // The script's display name comes from the entry comment. Entries
                            // without a comment can carry the name between "script/" and a '^'.
                            string comment = currentEntry.Comment;
                            string fileName = currentEntry.FileName;

                            // For example, "script/Lights^lights.js" with no comment splits into
                            // ["script/Lights", "lights.js"], giving fileName "lights.js" and
                            // comment "Lights".
                            if (comment == null && fileName.Contains("^"))
                            {
                                string[] splitFilename = fileName.Split('^');
                                string[] splitFolder = splitFilename[0].Split('/');
                                fileName = splitFilename[1];
                                comment = splitFolder[1];
                            }

                            // The file name taken from after the '^' is checked separately, since
                            // it is the name the file is moved to under root\script\.
                            if (!isInsideFolder(entryRoot + "script\\", entryRoot + "script\\" + fileName)) continue;

                            if (!Directory.Exists((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\")) Directory.CreateDirectory((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\");

                            // Extraction keeps the raw entry name, so a '^' entry first lands at a
                            // path like root\script/Lights^lights.js; the block below renames it.
                            importZip[currentEntry.FileName].Extract((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\"), ExtractExistingFileAction.OverwriteSilently);

                            // fix old path
                            if (currentEntry.FileName.Contains("^"))
                            {
                                // File.Move throws if the destination exists, so any older
                                // root\script\fileName is deleted before the extracted '^' file is
                                // moved onto that plain name.
                                if (File.Exists((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + currentEntry.FileName))
                                {
                                    File.Delete((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + fileName);
                                    File.Move((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + currentEntry.FileName, (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + fileName);
                                }
                            }

                            // Registers the script under its display name, pointing at the final
                            // path in root\script\.
                            xmlParser.XmlAddNewScriptFile(comment, (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + fileName);

                            saveMasterConfig = true;
                            showScriptMessage = true;
                            scriptFileLocation = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\";
                        }
                    }

                    // The master config is written once after all entries, and only if an html or
                    // script entry was handled.
                    if (saveMasterConfig) xmlParser.XmlSaveMasterConfig();
                }
                else if (importZip.ContainsEntry("config/TouchControlConfig.xml"))
                {
                    isConfigExportFile = true;
                    importZip["config/TouchControlConfig.xml"].Extract((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp", ExtractExistingFileAction.OverwriteSilently);
                    xmlParser.XmlUpdateRootNode((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp\\config\\TouchControlConfig.xml");
                }
                else
                {
                    // Device export: the first entry whose name contains "_tcdevice_" and resolves
                    // inside export\temp is taken, and the loop stops there.
                    foreach (ZipEntry currentEntry in importZip.Entries)
                    {
                        if (currentEntry.FileName.Contains("_tcdevice_"))
                        {
                            string saveFolder = ((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp");
                            if (!isInsideFolder(saveFolder, saveFolder + "\\" + currentEntry.FileName)) continue;

                            isConfigExportFile = true;
                            isDevice = true;

                            // This matches where Extract writes the entry, because extraction
                            // keeps its relative name below saveFolder.
                            deviceFilePath = saveFolder + "\\" + currentEntry.FileName;

                            importZip[currentEntry.FileName].Extract(saveFolder, ExtractExistingFileAction.OverwriteSilently);
                            break;
                        }
                    }
                }

                // Unrecognised archives are closed and the field is cleared. The activity-import
                // cancel handler is then called so the form returns to its normal state.
                if (!isConfigExportFile)
                {
                    MessageBox.Show("Not a configuration export file.  Please select a different file.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    importZip.Dispose();
                    importZip = null;
                    btnCancelActivityImport_Click(null, null);
                    Cursor.Current = Cursors.Default;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception during reading or extraction is shown, and the archive is closed
                // so the next import starts with a fresh ZipFile.
                MessageBox.Show("Error accessing export file.\r\n\r\n" + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                importZip.Dispose();
                importZip = null;
                Cursor.Current = Cursors.Default;
                return false;
            }

            // This is true only for a confirmed full backup; device and activity exports return
            // false here as well.
            return isImportConfig;
        }

        /// <summary>
        /// Replaces the live config and master config with the two files readImportConfigFile
        /// staged in export\temp\config, then reloads the parser and resets the location and
        /// activity combo boxes. It must only run after the full-backup branch has extracted both
        /// files, because File.Move throws when a source file is missing.
        /// </summary>
        private void replaceConfig(bool showScriptMessage, string scriptFileLocation, bool showHtmlMessage, string htmlFileLocation, bool shouldDecrypt)
        {
            string exportConfigFilePath = ((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp\\config\\TouchControlServer_export_config.xml");
            string settingsConfigFilePath = ((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "TouchControlConfig.xml");
            string exportMasterConfigFilePath = ((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp\\config\\TouchControlServer_export_masterConfig.xml");
            string masterConfigFilePath = ((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "TouchControlMasterConfig.xml");

            // The old file is deleted first because File.Move will not overwrite an existing
            // destination.
            if (File.Exists(settingsConfigFilePath)) File.Delete(settingsConfigFilePath);
            File.Move(exportConfigFilePath, settingsConfigFilePath);

            if (File.Exists(masterConfigFilePath)) File.Delete(masterConfigFilePath);
            File.Move(exportMasterConfigFilePath, masterConfigFilePath);

            // The reload has to follow both moves so the parser reads the new files. The script
            // location is then updated even when it is empty, which happens when the backup held
            // no scripts.
            xmlParser.XmlReloadXml();
            xmlParser.XmlUpdateScriptFileLocation(scriptFileLocation);

            // DecryptAll runs only for archives without version.txt, and after the reload so it
            // acts on the imported data.
            if(shouldDecrypt) xmlParser.DecryptAll();

            // The placeholder entry is added first and then also set as the displayed text, so the
            // combo shows no real location selected.
            cbCurrentLocation.Items.Clear();
            cbCurrentLocation.Items.Add("Select location...");
            foreach (string location in xmlParser.XmlGetLocations(true)) cbCurrentLocation.Items.Add(location);
            cbCurrentLocation.SelectedText = "Select location...";
            cbCurrentLocation.SelectedValue = "Select location...";
            cbCurrentLocation.Text = "Select location...";

            cbCurrentActivity.Items.Clear();
            cbCurrentActivity.Items.Add("Select activity...");
            // Each activity name is listed with a "+" appended.
            foreach (string activity in xmlParser.XmlGetAllActivities()) cbCurrentActivity.Items.Add(activity + "+");
            cbCurrentActivity.SelectedText = "Select activity...";
            cbCurrentActivity.SelectedValue = "Select activity...";
            cbCurrentActivity.Text = "Select activity...";

            // The success message always appears; the script and html folder notices follow only
            // when readImportConfigFile set their flags.
            MessageBox.Show("Configuration imported successfully.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);

            if (showScriptMessage) MessageBox.Show("Script file(s) imported to " + scriptFileLocation + ".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (showHtmlMessage) MessageBox.Show("HTML file(s) imported to " + htmlFileLocation + ".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
        private void importConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // An open designer is closed first by calling the same handler its docked or
                // undocked button uses.
                if (designerVisible)
                {
                    if (Settings.Default.UndockDesigner) btnDesignLayout_Undocked_Click(null, null);
                    else btnDesignLayout_Click(null, null);
                }

                OpenFileDialog myDlg = new OpenFileDialog();

                myDlg.InitialDirectory = ((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export");
                myDlg.DefaultExt = ".zip";
                myDlg.Filter = "Config Export Files (*.zip)|*.zip";
                myDlg.Title = "Import Configuration";
                myDlg.CheckFileExists = true;
                myDlg.CheckPathExists = true;
                // The dialog result is ignored; a cancelled dialog leaves FileName empty, and the
                // test below then skips the import.
                myDlg.ShowDialog();

                // These are the ref outputs of readImportConfigFile; they keep these defaults
                // unless the matching archive branch sets them.
                bool showScriptMessage = false;
                string scriptFileLocation = "";
                bool showHtmlMessage = false;
                string htmlFileLocation = "";
                bool importIsDevice = false;
                string deviceFilePath = "";

                bool shouldDecrypt = false;

                if ((!System.Object.ReferenceEquals(myDlg.FileName, null)) && myDlg.FileName != "")
                {
                    Cursor.Current = Cursors.WaitCursor;
                    lblImportFileName.Text = myDlg.FileName;

                    string filePath = myDlg.FileName;
                    // The archive stays in the importZip field after this handler returns, so
                    // showImportPanel and the import panel can read its entries.
                    importZip = ZipFile.Read(filePath);

                    // Passing silent as false makes the full-backup path ask for both
                    // confirmations.
                    if (readImportConfigFile(false ,ref showScriptMessage, ref scriptFileLocation, ref showHtmlMessage, ref htmlFileLocation, ref importIsDevice, ref deviceFilePath, ref shouldDecrypt))
                    {
                        replaceConfig(showScriptMessage, scriptFileLocation, showHtmlMessage, htmlFileLocation, shouldDecrypt);
                    }
                    else
                    {
                        if (importIsDevice)
                        {
                            if (File.Exists(deviceFilePath))
                            {
                                // The device name is read from the extracted device XML. An empty
                                // name skips the import and goes straight to deleting the file.
                                string deviceName = xmlParser.XmlDeviceNameFromDocAtPath(deviceFilePath);

                                if (deviceName.Length > 0)
                                {
                                    if (MessageBox.Show("Device \"" + deviceName + "\" found in export file. Continue?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    {
                                        // The device itself is imported first; the archive's
                                        // script entries are then copied with the device name as a
                                        // prefix.
                                        ImportDevice(deviceFilePath, deviceName);

                                        bool scriptsAdded = false;
                                        string tempScriptFolder = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp\\script";
                                        ArrayList addedScripts = new ArrayList();

                                        // Leftover files from an earlier import are cleared.
                                        // Directory.Delete without recursion needs the folder
                                        // empty, and the folder is deleted again after the scripts
                                        // are moved.
                                        if (Directory.Exists(tempScriptFolder))
                                        {
                                            foreach (string tempFile in Directory.GetFiles(tempScriptFolder)) File.Delete(tempFile);
                                            Directory.Delete(tempScriptFolder);
                                        }

                                        foreach (ZipEntry currentEntry in importZip.Entries)
                                        {
                                            if (currentEntry.FileName.StartsWith("script/") && currentEntry.FileName.EndsWith(".js"))
                                            {
                                                string scriptName = currentEntry.FileName;
                                                string fileName = currentEntry.FileName;

                                                // For example, with device "TV",
                                                // "script/Lights^lights.js" gives scriptName
                                                // "Lights" and fileName "lights.js". Below these
                                                // become newScriptName "TV_Lights" and fileName
                                                // "TV_lights.js", while a plain "script/a.js" gives
                                                // "TV_a.js" for both.
                                                if (scriptName.Contains("^"))
                                                {
                                                    string[] splitFilename = fileName.Split('^');
                                                    scriptName = splitFilename[0].Split('/')[1];
                                                    fileName = splitFilename[1];
                                                }

                                                if (!Directory.Exists((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\")) Directory.CreateDirectory((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\");

                                                string baseScriptName = scriptName.Replace("script/", "");
                                                string newScriptName = deviceName + "_" + baseScriptName;
                                                fileName = deviceName + "_" + fileName.Replace("script/", "");

                                                string configRoot = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\");
                                                // Both the staging location in export\temp and the
                                                // target in root\script\ must resolve inside their
                                                // folders, or the entry is skipped.
                                                if (!isInsideFolder(configRoot + "export\\temp", configRoot + "export\\temp\\" + currentEntry.FileName) || !isInsideFolder(configRoot + "script\\", configRoot + "script\\" + fileName)) continue;

                                                // Only the registered script name is made unique:
                                                // "TV_a.js" becomes "TV_a-1.js", then "TV_a-2.js",
                                                // and so on, with the counter inserted before ".js".
                                                // The file name itself is not changed.
                                                int counter = 1;
                                                while (File.Exists((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + newScriptName))
                                                {
                                                    newScriptName = deviceName + "_" + baseScriptName.Replace(".js", "-" + counter + ".js");
                                                    counter++;
                                                }

                                                // The entry is staged in export\temp with its path
                                                // kept, and then moved to root\script\ under the
                                                // prefixed name. File.Delete does not throw when the
                                                // target is absent.
                                                importZip[currentEntry.FileName].Extract((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp", ExtractExistingFileAction.OverwriteSilently);
                                                File.Delete((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + fileName);
                                                File.Move((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp\\" + currentEntry.FileName, (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + fileName);

                                                // Each copied script is registered under its unique
                                                // name, and listed with a bullet for the summary
                                                // message.
                                                xmlParser.XmlAddNewScriptFile(newScriptName, (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + fileName);

                                                addedScripts.Add("• " + newScriptName);
                                                scriptsAdded = true;
                                            }
                                        }

                                        // The master config is saved once, after all scripts are
                                        // registered, and the emptied temp script folder is then
                                        // removed.
                                        if (scriptsAdded)
                                        {
                                            xmlParser.XmlSaveMasterConfig();

                                            string scriptMessage = "The following external script files were added to your configuration:\n";
                                            foreach (string addedScript in addedScripts) scriptMessage = scriptMessage + addedScript + "\n";

                                            MessageBox.Show(scriptMessage, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            Directory.Delete(tempScriptFolder);
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("Device name not fould. Nothing imported.", "TouchControl", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }

                                // The extracted device XML is deleted once the device name has
                                // been read, whether or not the user continued.
                                File.Delete(deviceFilePath);
                            }
                            else
                            {
                                MessageBox.Show("Nothing imported.", "TouchControl", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else if (File.Exists((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp\\config\\TouchControlConfig.xml"))
                        {
                            string configFile = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp\\config\\TouchControlConfig.xml";

                            // activitiesToImport holds the activity names from the staged XML. The
                            // first name seeds the import panel and has the form "Location -
                            // Activity".
                            activitiesToImport = xmlParser.XmlActivityNamesFromStream(configFile);

                            int activityCount = activitiesToImport.Count;
                            DialogResult result = MessageBox.Show(activityCount + " activities found in export file. Continue?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (result == DialogResult.Yes)
                            {
                                if (activitiesToImport.Count > 0)
                                {
                                    showImportPanel((string)activitiesToImport[0], configFile);
                                }
                                else
                                {
                                    MessageBox.Show("No activity found in export file.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown as its message; the cursor is then reset on every path
                // below.
                MessageBox.Show(ex.Message, "TouchControl Server");
            }

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Hands the extracted device XML to the parser. When the parser returns a non-empty id,
        /// the device list is reloaded with the new device selected.
        /// </summary>
        private void ImportDevice(string path, string deviceName)
        {
            if (File.Exists(path))
            {
                string newDeviceId = xmlParser.XmlImportDevice(path, deviceName);
                if (newDeviceId.Length > 0)
                {
                    loadDeviceList(lstAllDevices, xmlParser.XmlLoadAllDevices(true), newDeviceId);
                }
            }
        }
        /// <summary>
        /// Resolves both paths to absolute form and checks, case-insensitively, that path lies
        /// under baseFolder. Adding a trailing separator stops "C:\Cfg" from matching
        /// "C:\CfgOld\x". For example, "C:\Cfg\export\temp\..\..\x" resolves to "C:\Cfg\x" and
        /// fails against base "C:\Cfg\export\temp". Any exception from GetFullPath, such as invalid
        /// characters, returns false, so the caller skips the entry.
        /// </summary>
        private static bool isInsideFolder(string baseFolder, string path)
        {
            try
            {
                string fullBase = Path.GetFullPath(baseFolder);
                if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString())) fullBase += Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Disables the main panel and the menu, shows the activity import panel, and fills it
        /// using the first activity name, the staged config XML and the entries in importZip. It
        /// does nothing when importZip is null.
        /// </summary>
        private void showImportPanel(string activityName, string configFile)
        {
            if (!System.Object.ReferenceEquals(importZip, null))
            {
                pnlMain.Enabled = false;
                menuStrip1.Enabled = false;

                pnlImportActivities.BringToFront();
                pnlImportActivities.Visible = true;
                clbImportActivityDevices.Items.Clear();
                clbImportIncludeButtons.Items.Clear();
                clbImportIncludeScriptFiles.Items.Clear();
                cbImportIncludeBackground.Text = "Include background";

                if (activityName == "")
                {
                    MessageBox.Show("No activity found in export file.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                cbImportLocationName.Checked = true;
                cbImportActivityName.Checked = true;
                cbImportSelectedLocation.Items.Clear();
                // The name is split at the first " - ": "Living Room - Movie" gives location
                // "Living Room" and activity "Movie". A name without " - " makes Substring throw,
                // because IndexOf returns -1.
                cbImportSelectedLocation.Items.Add(activityName.Substring(0, activityName.IndexOf(" - ")));
                // The source location is listed first, and the existing locations follow without
                // repeating it.
                foreach (string location in xmlParser.XmlGetLocations(true))
                {
                    if (location != activityName.Substring(0, activityName.IndexOf(" - ")))
                        cbImportSelectedLocation.Items.Add(location);
                }
                cbImportSelectedLocation.Text = activityName.Substring(0, activityName.IndexOf(" - "));
                txtImportRenamedActivity.Text = activityName.Substring(activityName.IndexOf(" - ") + 3);
                // The parser returns device names joined with '^'. Each one is listed checked,
                // with the prefix text and "_" added in front when a prefix is entered.
                string deviceNames = xmlParser.XmlDeviceNamesFromStream(configFile, txtImportRenamedActivity.Text, cbImportSelectedLocation.Text);

                if (deviceNames != "")
                {
                    string[] deviceArray = deviceNames.Split('^');

                    foreach (string device in deviceArray)
                    {
                        if (txtImportDevicePrefix.Text != "") clbImportActivityDevices.Items.Add(txtImportDevicePrefix.Text + "_" + device, true);
                        else clbImportActivityDevices.Items.Add(device, true);
                    }
                }

                // Background entries are found by prefix. If several match, the last one wins, and
                // Substring(18) removes the 18-character "images/background/" from the label.
                string backgroundFile = xmlParser.XmlBackgroundNameFromStream(configFile, txtImportRenamedActivity.Text, cbImportSelectedLocation.Text);

                bool found = false;
                foreach (ZipEntry item in importZip.Entries)
                {
                    if (item.FileName.StartsWith("images/background/" + backgroundFile))
                    {
                        importBackground = "images/background/" + backgroundFile;
                        found = true;
                        cbImportIncludeBackground.Text = "Include background: " + item.FileName.Substring(18);
                    }
                }

                // Without a matching background the checkbox is unchecked and disabled, so it
                // cannot be selected.
                if (!found)
                {
                    cbImportIncludeBackground.Text = "Include background: None found";
                    cbImportIncludeBackground.Checked = false;
                    cbImportIncludeBackground.Enabled = false;
                }
                else
                {
                    cbImportIncludeBackground.Enabled = true;
                }

                foreach (ZipEntry item in importZip.Entries)
                {
                    // Substring(15) removes "images/buttons/", and the length test skips the
                    // folder entry itself, whose remainder is empty.
                    if (item.FileName.StartsWith("images/buttons/") && item.FileName.Substring(15).Length > 0)
                    {
                        clbImportIncludeButtons.Items.Add(item.FileName.Substring(15), false);
                    }
                }

                foreach (ZipEntry item in importZip.Entries)
                {
                    if (item.FileName.StartsWith("script/"))
                    {
                        // Script entries are listed unchecked without their 7-character "script/"
                        // prefix. The entry comment and " - " are put in front when the comment is
                        // non-empty.
                        clbImportIncludeScriptFiles.Items.Add((item.Comment != null && item.Comment.Length > 0 ? item.Comment + " - " : "") + item.FileName.Substring(7), false);
                    }
                }
            }
        }

        #region Check for Update

        private void checkForNewVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is set before the check; a false result from CheckForNewVersion is reported
            // to the user as already being up to date.
            getLatestServerVersion = true;

            if (!CheckForNewVersion())
            {
                MessageBox.Show("You have the latest version.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void cbNewVersionCheck_CheckedChanged(object sender, EventArgs e)
        {
            // loadingSettings suppresses the notice while settings are being applied to the form,
            // so only a user unchecking the box sees it.
            if (!loadingSettings && !cbNewVersionCheck.Checked)
            {
                MessageBox.Show("You can also check for new versions by selecting\n\"Check For New Version\" from the Help menu.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        private void cbUndockDeisgner_Click(object sender, EventArgs e)
        {
            // A restart is needed only when the checkbox state differs from lastDesignerClick.
            // Declining the prompt flips the checkbox back and clears shouldRestartApp.
            if (cbUndockDeisgner.Checked != lastDesignerClick)
            {
                if (MessageBox.Show("You must restart TouchControl Server to make this change.  Continue?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    shouldRestartApp = true;
                }
                else
                {
                    shouldRestartApp = false;
                    cbUndockDeisgner.Checked = !cbUndockDeisgner.Checked;
                }
            }
            else shouldRestartApp = false;
        }

        private void txtButtonCommand_DragOver(object sender, DragEventArgs e)
        {
            // Dropped files and plain text are both accepted as copies; anything else is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        private void txtButtonCommand_DragDrop(object sender, DragEventArgs e)
        {
            string filePath = "";
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Only the first dropped file is used when several are dragged in.
                Array dragData = ((System.Array)e.Data.GetData(DataFormats.FileDrop));

                // Get the path of the file
                if (dragData != null) filePath = dragData.GetValue(0).ToString();
            }
            else if(e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                filePath = (string)e.Data.GetData(DataFormats.StringFormat);
            }

            txtButtonCommand.Text = filePath;
        }

        private void txtAHKScript_DragOver(object sender, DragEventArgs e)
        {
            // This uses the same acceptance rule as the button command box: files or text are
            // copied, and all other data is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        private void txtAHKScript_DragDrop(object sender, DragEventArgs e)
        {
            string filePath = "";
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                Array dragData = ((System.Array)e.Data.GetData(DataFormats.FileDrop));
                // As with the button command box, only the first file's path is placed in the text
                // box.
                if (dragData != null) filePath = dragData.GetValue(0).ToString();
            }
            else if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                filePath = (string)e.Data.GetData(DataFormats.StringFormat);
            }

            txtAHKScript.Text = filePath;
        }


        private void startServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The start item is hidden and the stop item shown before the listener starts; an
                // exception does not swap them back.
                startServerToolStripMenuItem.Enabled = false;
                startServerToolStripMenuItem.Visible = false;

                stopServerToolStripMenuItem.Enabled = true;
                stopServerToolStripMenuItem.Visible = true;

                httpListener = null;
                httpListener = new HttpListener();
                // The "+" host matches any host name on the configured port, under the
                // /touchcontrol/ path.
                string prefix = "http://+:" + Settings.Default.HostPort + "/touchcontrol/";
                httpListener.Prefixes.Add(prefix);
                httpListener.Start();

                // Sleep is blocked only when the BlockSleep setting is on.
                if(Settings.Default.BlockSleep) blockSleep();

                notifyIcon1.Text = "TouchControl (listening)";

                // The abort flag is cleared before the first asynchronous request is begun.
                listenerAborted = false;

                // A new Service instance is created before BeginGetContext begins waiting for a
                // request.
                service = new Service();
                // BeginGetContext waits for one request, with the listener passed as the state
                // object to ListenerCallback.
                httpListener.BeginGetContext(new AsyncCallback(ListenerCallback), httpListener);

                // DoPublish runs only after the listener has started without throwing.
                DoPublish();
            }
            catch(Exception ex)
            {
                MessageBox.Show("Error starting listener: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
