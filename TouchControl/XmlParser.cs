/*
 * Loads, queries and edits two XML configuration documents: a master document holding locations,
 * activities, devices, templates and script file entries, and a local document holding the
 * activities placed at each location along with their per-activity settings. The constructor loads
 * both from disk, creating minimal empty documents when the files are absent, then builds a
 * template document by decoding the master's template groups. Most methods select nodes with XPath
 * strings built from names, change the in-memory documents and then call XmlSaveConfig or
 * XmlSaveMasterConfig. Several methods act on the activity and location held in the ActivityName
 * and LocationName fields, so callers must set those first. XmlHoldConfig, XmlRevertChanges and
 * XmlCommitChanges keep a snapshot of the local document so edits can be rolled back.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace TouchControl
{
    internal partial class XmlParser
    {
        /// <summary>
        /// Set near the end of the first constructor block, after the master document is loaded and
        /// GetIRC2 has run; the reference is kept even if a later constructor step throws.
        /// </summary>
        internal static XmlParser instance = null;
        /// <summary>
        /// Local document; its root holds an activities element whose activity children carry name,
        /// location, active, index and other settings attributes.
        /// </summary>
        internal XmlDocument touchXML = null;
        /// <summary>
        /// Master document; a freshly created one has locations, activities and devices under a
        /// touchControl root with platform="win".
        /// </summary>
        internal XmlDocument touchMasterXML = null;
        /// <summary>
        /// Snapshot of touchXML taken by XmlHoldConfig and restored by XmlRevertChanges; null when
        /// no snapshot is held.
        /// </summary>
        private  XmlDocument holdXML = null;
        /// <summary>
        /// Built from the master's templates/groups element; stays an empty document with no root
        /// when the master has no templates element.
        /// </summary>
        private  XmlDocument templateXML = null;
        private  string configFilePath = "";
        private  string masterConfigFilePath = "";
        /// <summary>
        /// Current activity name used by the parameterless queries, removal, duplication and
        /// template copying; XmlRemoveActivity resets it to "".
        /// </summary>
        private  string activityName = "";
        /// <summary>
        /// Current location name paired with activityName; XmlRemoveLocation resets it to "".
        /// </summary>
        private  string locationName = "";
        /// <summary>
        /// Assigned only by GetIRC2, and only when both its conditions hold; otherwise it keeps its
        /// previous value, null on a new parser.
        /// </summary>
        internal IRC2Wrapper.IRCConfig irc2 = null;

        public string ConfigFilePath
        {
            // Guarantees a trailing backslash so file names can be appended directly, e.g.
            // "C:\cfg" becomes "C:\cfg\" while "C:\cfg\" is stored unchanged.
            set { this.configFilePath = value.EndsWith("\\") ? value : value + "\\"; }
            get { return this.configFilePath; }
        }

        public string MasterConfigFilePath
        {
            // Same trailing-backslash rule as ConfigFilePath.
            set { this.masterConfigFilePath = value.EndsWith("\\") ? value : value + "\\"; }
            get { return this.masterConfigFilePath; }
        }
        public string ActivityName
        {
            get { return activityName; }
            set { activityName = value; }
        }
        public string LocationName
        {
            get { return locationName; }
            set { locationName = value; }
        }

        /// <summary>
        /// Both documents are loaded from the same directory when a path is given; otherwise from
        /// the existing field values. The steps run in order: master document, IRC2 config,
        /// instance, local document, templates, then cleanUpImportedDevices.
        /// </summary>
        public XmlParser(string path)
        {
            try
            {
                touchMasterXML = new XmlDocument();

                string masterFile = "";

                // if we're provided a path, we're starting from scratch, so use provided path
                if (path != null && path != "")
                {
                    // Normalises the path once here; the second block's identical check then finds
                    // the backslash already present.
                    if (!path.EndsWith("\\")) path += "\\";
                    masterFile = path + masterConfigFileName;
                    masterConfigFilePath = path;
                }
                else // if not, we're reloading (possibly), so use the path already set
                {
                    if (!masterConfigFilePath.EndsWith("\\")) masterConfigFilePath += "\\";
                    masterFile = masterConfigFilePath + masterConfigFileName;
                }

                if (File.Exists(masterFile))
                {
                    // Rewrites older root elements on disk before loading, so the loaded document
                    // always has the platform="win" root form.
                    XmlUpdateRootNode(masterFile);

                    StreamReader fileStream = new StreamReader(masterFile);
                    touchMasterXML.Load(fileStream);
                    fileStream.Close();
                }
                else
                {
                    // Missing master file: start with the three empty sections and write them out
                    // at once so later loads find a file.
                    string sXML = "<?xml version=\"1.0\"?><touchControl platform=\"win\"><locations/><activities/><devices/></touchControl>";
                    touchMasterXML.LoadXml(sXML);
                    XmlSaveMasterConfigNoBackup();
                }

                GetIRC2();

                instance = this; // must do this here before the template is loaded below
            }
            catch (Exception ex)
            {
                // Errors in the master stage are rethrown without a dialog, unlike the local and
                // template stages below.
                throw ex;
            }

            string localFile = "";

            try
            {
                touchXML = new XmlDocument();

                // if we're provided a path, we're starting from scratch, so use provided path
                if (path != null && path != "")
                {
                    if (!path.EndsWith("\\")) path += "\\";
                    localFile = path + configFileName;
                    configFilePath = path;
                }
                else // if not, we're reloading (possibly), so use the path already set
                {
                    if (!configFilePath.EndsWith("\\")) configFilePath += "\\";
                    localFile = configFilePath + configFileName;

                }

                if (File.Exists(localFile))
                {
                    XmlUpdateRootNode(localFile);

                    StreamReader fileStream = new StreamReader(localFile);
                    touchXML.Load(fileStream);
                    fileStream.Close();
                }
                else
                {
                    // Missing local file: start with an empty activities section and write it
                    // immediately.
                    string strXML = "<?xml version=\"1.0\"?><touchControl platform=\"win\"><activities/></touchControl>";
                    touchXML.LoadXml(strXML);
                    XmlSaveConfigNoBackup();
                }
            }
            catch (Exception ex)
            {
                // A load failure shows the backup folder beneath configFilePath, then throws a
                // generic "error_loading_config" exception so callers can detect it by message.
                MessageBox.Show("There was a problem loading your TouchControl configuration.\r\n\r\nError:\r\n" + ex.Message + "\r\n\r\nIf needed, you may recover your configuration from the " +
                                "backup files located at:\r\n\r\n" + configFilePath + "backup\r\n\r\n" +
                                "Please visit the \"Troubleshooting\" page at http://www.support-portal.example for more help.",
                                "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                throw new Exception("error_loading_config");
            }

            try
            {
                // Runs only after the master document has loaded, because it reads the master's
                // templates element.
                getTemplateXml();
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was a problem loading your TouchControl configuration.\r\n\r\nError:\r\n" + ex.Message + "\r\n\r\nIf needed, you may recover your configuration from the " +
                                "backup files located at:\r\n\r\n" + configFilePath + "backup\r\n\r\n" +
                                "Please visit the \"Troubleshooting\" page at http://www.support-portal.example for more help.",
                                "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                throw new Exception("error_loading_config");
            }

            cleanUpImportedDevices();
        }

        /// <summary>
        /// Works on a clone of the master's groups element, so decoding never modifies the master
        /// document. Each group's text is passed to base64Decode; when that returns non-empty text
        /// without throwing, it becomes the group's inner XML, and otherwise the group is kept as
        /// it was. A templates element without groups gives an empty &lt;groups/&gt; document.
        /// </summary>
        internal void getTemplateXml()
        {
            try
            {
                // start a brand new empty template file
                templateXML = new XmlDocument();

                if (touchMasterXML != null)
                {
                    XmlNode templates = touchMasterXML.DocumentElement.SelectSingleNode("templates");
                    if (templates != null)
                    {
                        XmlNode groupsNode = templates.SelectSingleNode("groups");
                        if (groupsNode != null)
                        {
                            XmlNode clonedGroups = groupsNode.Clone();
                            // The loop decodes each group in place on the clone; any exception
                            // from one group is swallowed so the other groups still load.
                            if (clonedGroups != null)
                            {
                                foreach (XmlNode groupNode in clonedGroups.SelectNodes("group"))
                                {
                                    string groupText = groupNode.InnerText;
                                    if (groupText != "")
                                    {
                                        try
                                        {
                                            string decodedGroup = base64Decode(groupText);
                                            if (decodedGroup != "")
                                            {
                                                groupNode.InnerXml = decodedGroup;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }

                                // Serialises the clone and reparses it, making templateXML an
                                // independent document whose root is the groups element.
                                templateXML.LoadXml(clonedGroups.OuterXml);
                            }
                        }
                        else
                        {
                            templateXML.LoadXml("<groups/>");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Text-level rewrite of the root start tag: "&lt;touchControl&gt;" and "&lt;touchControl
        /// platform=\"mac\"&gt;" both become "&lt;touchControl platform=\"win\"&gt;". Only exact
        /// matches of those strings are changed. The file is written back only when a replacement
        /// happened, and the text is parsed first, so unparsable content throws and leaves the file
        /// untouched.
        /// </summary>
        internal void XmlUpdateRootNode(string path)
        {
            // change the root node back in case the user is already using a config that was created with a previous version of the app

            StreamReader fileStream = new StreamReader(path);

            XmlDocument xDoc = new XmlDocument();

            string fileContents = fileStream.ReadToEnd();
            fileStream.Close();

            bool updated = false;

            if (fileContents.Contains("<touchControl>"))
            {
                fileContents = fileContents.Replace("<touchControl>", "<touchControl platform=\"win\">");
                updated = true;
            }

            if (fileContents.Contains("<touchControl platform=\"mac\">"))
            {
                fileContents = fileContents.Replace("<touchControl platform=\"mac\">", "<touchControl platform=\"win\">");
                updated = true;
            }

            if (updated)
            {
                xDoc.LoadXml(fileContents);
                xDoc.Save(path);
            }
        }

        /// <summary>
        /// Both file names are built from configFilePath, and both files must exist or a dialog
        /// appears and false is returned with nothing reloaded. Errors while loading either file
        /// propagate without a dialog; only the template rebuild that follows is wrapped in the
        /// dialog and the "error_loading_config" exception. Any unsaved in-memory edits to either
        /// document are replaced by the file contents.
        /// </summary>
        internal bool XmlReloadXml()
        {
            if (!configFilePath.EndsWith("\\")) configFilePath += "\\";
            string filename = configFilePath + configFileName;
            string masterFilename = configFilePath + masterConfigFileName;

            if (!File.Exists(filename) || !File.Exists(masterFilename))
            {
                MessageBox.Show("No valid configuration found in specified directory.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            StreamReader fileStream = new StreamReader(filename);
            touchXML.Load(fileStream);
            fileStream.Close();
            fileStream.Dispose();

            StreamReader fileStream2 = new StreamReader(masterFilename);
            touchMasterXML.Load(fileStream2);
            fileStream2.Close();
            fileStream2.Dispose();

            try
            {
                // Repeats the template rebuild done in getTemplateXml so templateXML matches the
                // freshly loaded master document.
                templateXML = new XmlDocument();

                if (touchMasterXML != null)
                {
                    XmlNode templates = touchMasterXML.DocumentElement.SelectSingleNode("templates");
                    if (templates != null)
                    {
                        XmlNode groupsNode = templates.SelectSingleNode("groups");
                        if (groupsNode != null)
                        {
                            XmlNode clonedGroups = groupsNode.Clone();
                            if (clonedGroups != null)
                            {
                                foreach (XmlNode groupNode in clonedGroups.SelectNodes("group"))
                                {
                                    string groupText = groupNode.InnerText;
                                    if (groupText != "")
                                    {
                                        try
                                        {
                                            string decodedGroup = base64Decode(groupText);
                                            if (decodedGroup != "")
                                            {
                                                groupNode.InnerXml = decodedGroup;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }

                                templateXML.LoadXml(clonedGroups.OuterXml);
                            }
                        }
                        else
                        {
                            templateXML.LoadXml("<groups/>");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was a problem loading your TouchControl configuration.\r\n\r\nError:\r\n" + ex.Message + "\r\n\r\nIf needed, you may recover your configuration from the " +
                                "backup files located at:\r\n\r\n" + configFilePath + "backup\r\n\r\n" +
                                "Please visit the \"Troubleshooting\" page at http://www.support-portal.example for more help.",
                                "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                throw new Exception("error_loading_config");
            }

            return true;
        }

        /// <summary>
        /// Round-trips through InnerXml, so the snapshot is a separate document that later edits to
        /// touchXML cannot change.
        /// </summary>
        internal void XmlHoldConfig()
        {
            holdXML = new XmlDocument();
            holdXML.LoadXml(touchXML.InnerXml);
        }

        /// <summary>
        /// Restores touchXML from the snapshot and then takes a fresh snapshot, so repeated reverts
        /// keep returning to the same state; returns false when no snapshot was ever taken.
        /// </summary>
        internal bool XmlRevertChanges()
        {
            if (holdXML != null)
            {
                touchXML.LoadXml(holdXML.InnerXml);
                holdXML = null;
                XmlHoldConfig();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts the current state by making it the new rollback point.
        /// </summary>
        internal void XmlCommitChanges()
        {
            holdXML = null;
            XmlHoldConfig();
        }

        internal void XmlUpdateScriptFileLocation(string scriptFileLocation)
        {
            XmlNodeList fileList = touchMasterXML.DocumentElement.SelectNodes("javascript/jsFile");

            if (fileList.Count > 0)
            {
                foreach (XmlNode jsFile in fileList)
                {
                    // Replace swaps characters one for one, so the index found in the replaced
                    // text is also valid for the original text.
                    string fileName = jsFile.InnerText.Substring(jsFile.InnerText.Replace("/", "\\").LastIndexOf("\\") + 1);
                    jsFile.InnerText = scriptFileLocation + fileName;
                }

                // Saved only when at least one jsFile entry exists.
                XmlSaveMasterConfig();
            }
        }

        internal void GetIRC2()
        {
            if (IRC2Wrapper.Irc2Exists() && Properties.Settings.Default.UseIrc2)
            {
                irc2 = IRC2Wrapper.GetConfig();
            }
        }

        /// <summary>
        /// Names come back in the order of the document returned by sortTouchXml; every activity
        /// node needs a name attribute or a NullReferenceException is thrown.
        /// </summary>
        internal ArrayList XmlGetActivities()
        {
            XmlDocument act = sortTouchXml(true, false, false, false);

            ArrayList actList = new ArrayList();

            foreach (XmlNode xNode in act.DocumentElement.SelectNodes("activities/activity"))
            {
                actList.Add(xNode.Attributes.GetNamedItem("name").InnerText);
            }

            return actList;
        }

        internal ArrayList XmlGetAllActivities()
        {
            XmlDocument act = sortMasterXml(0, false);

            ArrayList actList = new ArrayList();

            foreach (XmlNode xNode in act.DocumentElement.SelectNodes("activities/activity"))
            {
                actList.Add(xNode.Attributes.GetNamedItem("name").InnerText);
            }

            return actList;
        }

        /// <summary>
        /// Reads touchXML directly with no sorting and formats each entry as "location - name", so
        /// every activity must have both attributes.
        /// </summary>
        internal ArrayList XmlGetAllActivitiesAndLocations()
        {
            ArrayList actList = new ArrayList();

            foreach (XmlNode xNode in touchXML.DocumentElement.SelectNodes("activities/activity"))
            {
                actList.Add(xNode.Attributes.GetNamedItem("location").InnerText + " - " + xNode.Attributes.GetNamedItem("name").InnerText);
            }

            return actList;
        }

        internal ArrayList XmlGetActivitiesForLocation(string location, bool useIndex)
        {
            XmlDocument act = sortTouchXml(true, false, false, useIndex);

            ArrayList actList = new ArrayList();

            // The location is placed inside single quotes in the XPath, so a location containing
            // an apostrophe makes the expression invalid.
            foreach (XmlNode xNode in act.DocumentElement.SelectNodes("activities/activity[@location='" + location + "']"))
            {
                actList.Add(xNode.Attributes.GetNamedItem("name").InnerText);
            }

            return actList;
        }

        /// <summary>
        /// Only an active attribute exactly equal to "yes" counts as visible; the attribute must
        /// exist on each matching activity.
        /// </summary>
        internal ArrayList XmlGetVisibleActivitiesForLocation(string location, bool useIndex)
        {
            XmlDocument act = sortTouchXml(true, false, false, useIndex);

            ArrayList actList = new ArrayList();

            foreach (XmlNode xNode in act.DocumentElement.SelectNodes("activities/activity[@location='" + location + "']"))
            {
                if (xNode.Attributes.GetNamedItem("active").InnerText == "yes")
                {
                    actList.Add(xNode.Attributes.GetNamedItem("name").InnerText);
                }
            }

            return actList;
        }

        /// <summary>
        /// Scans the index attributes of the location's activities for the smallest integer.
        /// 10000000 is the "none found" sentinel and unparsable values become 10000001, so they can
        /// never win. Example: indexes "3", "x" and "1" give 1; a location with no usable index
        /// gives 0.
        /// </summary>
        internal int XmlGetLowestIndexForLocation(string location)
        {
            int result = 10000000;

            foreach (XmlNode item in touchXML.DocumentElement.SelectNodes("activities/activity[@location='" + location + "']"))
            {
                XmlAttribute index = (XmlAttribute)item.Attributes.GetNamedItem("index");
                if (index != null)
                {
                    int num = 10000001;

                    try
                    {
                        num = Convert.ToInt32(index.InnerText);
                    }
                    catch
                    {
                        // do nothing
                    }

                    if (num < result)
                    {
                        result = num;
                    }
                }
            }

            // Also maps any real minimum of 10000000 or more to 0.
            if (result >= 10000000) return 0;

            return result;
        }

        internal ArrayList XmlGetActivitiesNotForLocation(string location)
        {
            XmlDocument act = sortTouchXml(true, false, false, false);

            ArrayList actList = new ArrayList();

            // An XPath != comparison against a missing attribute is false, so activities with no
            // location attribute are left out as well.
            foreach (XmlNode xNode in act.DocumentElement.SelectNodes("activities/activity[@location != '" + location + "']"))
            {
                actList.Add(xNode.Attributes.GetNamedItem("name").InnerText);
            }

            return actList;
        }

        /// <summary>
        /// Returns master activity names that have no local activity at the given location, in the
        /// order of sortMasterXml's document.
        /// </summary>
        internal ArrayList XmlGetMasterActivitiesNotForLocation(string location)
        {
            XmlDocument mAct = sortMasterXml(0, false);
            XmlDocument act = sortTouchXml(true, false, false, false);

            ArrayList actList = new ArrayList();

            foreach (XmlNode xNode in mAct.DocumentElement.SelectNodes("activities/activity"))
            {
                XmlNode result = act.DocumentElement.SelectSingleNode("activities/activity[@name = '" + xNode.Attributes.GetNamedItem("name").InnerText + "' and @location = '" + location + "']");
                if (result == null)
                {
                    actList.Add(xNode.Attributes.GetNamedItem("name").InnerText);
                }
            }

            return actList;
        }

        /// <summary>
        /// The two flags are passed straight to sortTouchXml, and entries use the same "location -
        /// name" format as XmlGetAllActivitiesAndLocations.
        /// </summary>
        internal ArrayList XmlGetAllSortedActivitiesAndLocations(bool byLocation, bool byActivityName)
        {
            XmlDocument actLoc = sortTouchXml(true, byLocation, byActivityName, false);

            ArrayList actList = new ArrayList();

            foreach (XmlNode xNode in actLoc.DocumentElement.SelectNodes("activities/activity"))
            {
                actList.Add(xNode.Attributes.GetNamedItem("location").InnerText + " - " + xNode.Attributes.GetNamedItem("name").InnerText);
            }

            return actList;
        }

        internal int GetActivityCount()
        {
            XmlNodeList list = touchXML.DocumentElement.SelectNodes("activities/activity");
            if (list == null) return 0;

            return list.Count;
        }

        /// <summary>
        /// Adds the name to the master only, with no duplicate check; the reload afterwards
        /// re-reads both documents from disk, and its false return is ignored here.
        /// </summary>
        internal void XmlNewActivity(String activity)
        {
            XmlNode newNode = touchMasterXML.CreateElement("activity");
            XmlAttribute aNode = touchMasterXML.CreateAttribute("name");
            aNode.InnerText = activity;

            newNode.Attributes.Append(aNode);
            touchMasterXML.DocumentElement.SelectSingleNode("activities").AppendChild(newNode);

            XmlSaveMasterConfig();

            XmlReloadXml();
        }

        /// <summary>
        /// Same pattern as XmlNewActivity but for the master's locations list.
        /// </summary>
        internal void XmlNewLocation(string locationName)
        {
            XmlNode newNode = touchMasterXML.CreateElement("location");
            XmlAttribute aNode = touchMasterXML.CreateAttribute("name");
            aNode.InnerText = locationName;

            newNode.Attributes.Append(aNode);
            touchMasterXML.DocumentElement.SelectSingleNode("locations").AppendChild(newNode);

            XmlSaveMasterConfig();

            XmlReloadXml();
        }

        /// <summary>
        /// New activities start active with mouse and keyboard control off.
        /// </summary>
        internal void XmlNewActivityForLocation(string activity, string location)
        {
            XmlNode newNode       = touchXML.CreateElement("activity");
            XmlAttribute aNode    = touchXML.CreateAttribute("name");        aNode.InnerText = activity;
            XmlAttribute lNode    = touchXML.CreateAttribute("location");    lNode.InnerText = location;
            XmlAttribute acNode   = touchXML.CreateAttribute("active");      acNode.InnerText = "yes";
            XmlAttribute aktNode  = touchXML.CreateAttribute("mousekeyboard"); aktNode.InnerText = "no";

            newNode.Attributes.Append(aNode);
            newNode.Attributes.Append(lNode);
            newNode.Attributes.Append(acNode);
            newNode.Attributes.Append(aktNode);

            // The new activity receives the location's current lowest index (0 if none), e.g.
            // existing indexes 2 and 5 give the new one index 2, so it orders alongside the first
            // entry.
            int lowestIndex = XmlGetLowestIndexForLocation(location);
            XmlAttribute indexAttr = touchXML.CreateAttribute("index"); 
            indexAttr.InnerText = lowestIndex.ToString();
            newNode.Attributes.Append(indexAttr);

            touchXML.DocumentElement.SelectSingleNode("activities").AppendChild(newNode);

            XmlSaveConfig();
        }

        /// <summary>
        /// Deep-copies the named activity with all its settings and children, then renames the copy
        /// to the current activityName and locationName fields, which must already be set. Nothing
        /// is added when the source is missing, and there is no check that the target name already
        /// exists.
        /// </summary>
        internal void XmlActivityFromTemplate(string templateName, string inLocation)
        {
            XmlNode template = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + templateName + "\" and @location=\"" + inLocation + "\"]");

            if (template != null)
            {
                XmlNode newNode = template.CloneNode(true);
                newNode.Attributes.GetNamedItem("name").InnerText = activityName;
                newNode.Attributes.GetNamedItem("location").InnerText = locationName;

                touchXML.DocumentElement.SelectSingleNode("activities").AppendChild(newNode);

                XmlSaveConfig();

                XmlReloadXml();
            }
        }

        /// <summary>
        /// Returns false only when the target name and location pair already exists. The source is
        /// the current activityName and locationName pair; if it is missing, nothing is copied but
        /// true is still returned. The copy is saved first, and the name is then added to the
        /// master list if it is new.
        /// </summary>
        internal bool XmlDuplicateActivity(string activity, string location)
        {
            if (touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\" and @location=\"" + location + "\"]") != null)
            {
                return false;
            }

            XmlNode originalActivity = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");

            if (originalActivity != null)
            {
                XmlNode newNode = originalActivity.CloneNode(true);
                newNode.Attributes.GetNamedItem("name").InnerText = activity;
                newNode.Attributes.GetNamedItem("location").InnerText = location;

                touchXML.DocumentElement.SelectSingleNode("activities").AppendChild(newNode);

                XmlSaveConfig();

                if (touchMasterXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\"]") == null)
                {
                    XmlNode newMasterNode = touchMasterXML.CreateElement("activity");
                    XmlAttribute anode = touchMasterXML.CreateAttribute("name");
                    anode.InnerText = activity;
                    newMasterNode.Attributes.Append(anode);
                    touchMasterXML.DocumentElement.SelectSingleNode("activities").AppendChild(newMasterNode);
                    
                    XmlSaveMasterConfig();
                }
            }

            return true;
        }

        /// <summary>
        /// Copies every activity of the current locationName to the new location, then registers
        /// the location in the master. Returns false, copying nothing, when the master already
        /// lists that location.
        /// </summary>
        internal bool XmlDuplicateLocation(string location)
        {
            if (touchMasterXML.DocumentElement.SelectSingleNode("locations/location[@name=\"" + location + "\"]") != null)
            {
                return false;
            }

            foreach (XmlNode xNode in touchXML.DocumentElement.SelectNodes("activities/activity[@location=\"" + locationName + "\"]"))
            {
                XmlNode newNode = xNode.CloneNode(true);
                newNode.Attributes.GetNamedItem("location").InnerText = location;
                touchXML.DocumentElement.SelectSingleNode("activities").AppendChild(newNode);
            }

            XmlSaveConfig();

            if (touchMasterXML.DocumentElement.SelectSingleNode("locations/location[@name=\"" + location + "\"]") == null)
            {
                XmlNode newMasterNode = touchMasterXML.CreateElement("location");
                XmlAttribute anode = touchMasterXML.CreateAttribute("name");
                anode.InnerText = location;
                newMasterNode.Attributes.Append(anode);
                touchMasterXML.DocumentElement.SelectSingleNode("locations").AppendChild(newMasterNode);

                XmlSaveMasterConfig();
            }

            return true;
        }

        /// <summary>
        /// Shows a dialog and returns false when the new name is already taken or the original
        /// device is not found; otherwise appends a renamed deep copy to the master.
        /// </summary>
        internal bool XmlDuplicateDevice(String originalDevice, String newDevice)
        {
            if (touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + newDevice + "\"]") != null)
            {
                MessageBox.Show("A device with that name already exists.  Please enter a new device name.", 
                                "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            XmlNode template = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + originalDevice + "\"]");

            if (template != null)
            {
                XmlNode newNode = template.CloneNode(true);
                newNode.Attributes.GetNamedItem("name").InnerText = newDevice;
                touchMasterXML.DocumentElement.SelectSingleNode("devices").AppendChild(newNode);

                XmlSaveMasterConfig();
            }
            else
            {
                MessageBox.Show("Error copying device.",
                                "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Finds the activity at the location or creates it as active with an empty background. It
        /// then copies in each listed master device that the activity does not already contain.
        /// Names missing from the master are skipped, and nothing is removed from any other
        /// activity.
        /// </summary>
        internal void XmlMoveActivity(string activity, string location, ArrayList devices)
        {
            XmlNode moveNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\" and @location=\"" + location + "\"]");
            if (moveNode == null)
            {
                moveNode = touchXML.CreateElement("activity");
                XmlAttribute anode = touchXML.CreateAttribute("name");
                anode.InnerText = activity;
                XmlAttribute lnode = touchXML.CreateAttribute("location");
                lnode.InnerText = location;
                XmlAttribute afnode = touchXML.CreateAttribute("active");
                afnode.InnerText = "yes";
                XmlAttribute bgNode = touchXML.CreateAttribute("background");
                bgNode.InnerText = "";
                moveNode.Attributes.Append(anode);
                moveNode.Attributes.Append(lnode);
                moveNode.Attributes.Append(afnode);
                moveNode.Attributes.Append(bgNode);
                touchXML.DocumentElement.SelectSingleNode("activities").AppendChild(moveNode);
            }

            XmlNode masterDevices = touchMasterXML.DocumentElement.SelectSingleNode("devices");
            foreach (String device in devices)
            {
                if (moveNode.SelectSingleNode("device[@name=\"" + device + "\"]") == null)
                {
                    XmlNode template = masterDevices.SelectSingleNode("device[@name=\"" + device + "\"]");
                    if (template != null)
                    {
                        // Master nodes belong to a different XmlDocument, so they must be imported
                        // into touchXML before they can be appended.
                        XmlNode newNode = touchXML.ImportNode(template, true);
                        moveNode.AppendChild(newNode);
                    }
                }
            }

            XmlSaveConfig();
        }

        /// <summary>
        /// The sort flag is passed as the second argument to sortMasterXml.
        /// </summary>
        internal ArrayList XmlGetLocations(Boolean sort)
        {
            XmlDocument loc = sortMasterXml(0, sort);

            ArrayList locList = new ArrayList();

            foreach (XmlNode xNode in loc.DocumentElement.SelectNodes("locations/location"))
            {
                locList.Add(xNode.Attributes.GetNamedItem("name").InnerText);
            }

            return locList;
        }

        /// <summary>
        /// Empty or null names return without saving. For any other name the master is saved even
        /// if the location was not found.
        /// </summary>
        internal void XmlSetLocationColor(String locationName, String colorName)
        {
            if (locationName == null || locationName.Length == 0) return;
            XmlNode result = touchMasterXML.DocumentElement.SelectSingleNode("locations").SelectSingleNode("location[@name=\"" + locationName + "\"]");
            if (result != null)
            {
                XmlAttribute cAttr = (XmlAttribute)result.Attributes.GetNamedItem("color");
                if (cAttr == null)
                {
                    cAttr = touchMasterXML.CreateAttribute("color");
                    cAttr.InnerText = colorName;
                    result.Attributes.Append(cAttr);
                }
                else
                {
                    cAttr.InnerText = colorName;
                }
            }

            XmlSaveMasterConfig();
        }

        /// <summary>
        /// Returns null for an empty name and "black" when the location or its color attribute is
        /// missing.
        /// </summary>
        internal String XmlGetLocationColor(String locationName)
        {
            if (locationName == null || locationName.Length == 0) return null;
            XmlNode result = touchMasterXML.DocumentElement.SelectSingleNode("locations").SelectSingleNode("location[@name=\"" + locationName + "\"]");
            if (result != null)
            {
                XmlAttribute cAttr = (XmlAttribute)result.Attributes.GetNamedItem("color");
                if (cAttr != null)
                {
                    return cAttr.InnerText;
                }
            }

            return "black";
        }

        /// <summary>
        /// Removes the activity named by activityName at locationName. The name is also dropped
        /// from the master once no location uses it anymore, and its removal is written by the
        /// final XmlSaveMasterConfig. activityName is cleared before XmlCleanActivities runs, while
        /// locationName is left as it was.
        /// </summary>
        internal void XmlRemoveActivity()
        {
            XmlNode activities = touchXML.DocumentElement.SelectSingleNode("activities");
            XmlNode remNode = activities.SelectSingleNode("activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");

            if (remNode != null)
            {
                activities.RemoveChild(remNode);
            }

            XmlSaveConfig();

            if (activities.SelectSingleNode("activity[@name=\"" + activityName + "\"]") == null)
            {
                XmlNode masterActivities = touchMasterXML.DocumentElement.SelectSingleNode("activities");
                XmlNode masterRem = masterActivities.SelectSingleNode("activity[@name=\"" + activityName + "\"]");
                if (masterRem != null)
                {
                    masterActivities.RemoveChild(masterRem);
                }
            }

            // Names starting with "Import_" also trigger cleanUpImportedDevices, which runs before
            // activityName is cleared.
            if (activityName.StartsWith("Import_"))
            {
                cleanUpImportedDevices();
            }

            activityName = "";

            XmlCleanActivities();

            XmlSaveMasterConfig();
        }

        /// <summary>
        /// Every activity node must carry a location attribute, since each one is read before
        /// comparing. Removes all activities at the location and the location from the master, and
        /// clears locationName. The location "Import" also triggers cleanUpImportedDevices.
        /// </summary>
        internal void XmlRemoveLocation(string location)
        {
            XmlNode activities = touchXML.DocumentElement.SelectSingleNode("activities");

            foreach (XmlNode remNode in activities.SelectNodes("activity"))
            {
                if (remNode.Attributes.GetNamedItem("location").InnerText == location)
                {
                    activities.RemoveChild(remNode);
                }
            }

            XmlSaveConfig();

            XmlNode locations = touchMasterXML.DocumentElement.SelectSingleNode("locations");
            XmlNode masterRem = locations.SelectSingleNode("location[@name=\"" + location + "\"]");
            if (masterRem != null)
            {
                locations.RemoveChild(masterRem);
            }

            if (location == "Import")
            {
                cleanUpImportedDevices();
            }

            locationName = "";

            XmlSaveMasterConfig();
        }

        internal bool XmlButtonPackInUse(String buttonPack)
        {
            if (buttonPack.Contains("'"))
            {
                // if the image name contains a ' apostrophe, just return false so we don't get an
                //   exception in the query in the next lines, because apostrophes ruin all
                return false;
            }

            // The // axis searches the whole local document at any depth for a button element with
            // that buttonPack value.
            XmlNode bGroup = touchXML.DocumentElement.SelectSingleNode("//button[@buttonPack = '" + buttonPack+ "']");
            return bGroup != null;
        }

        /// <summary>
        /// Treats each top-level .zip file in the images folder as a pack named by the text before
        /// its first dot, e.g. "Glass.zip" gives "Glass". Returns an empty list when the folder
        /// does not exist.
        /// </summary>
        internal ArrayList XmlGetAllButtonPacksInUse()
        {
            // go through the image directory and check each button pack against the buttons in the config
            DirectoryInfo d = new DirectoryInfo(Properties.Settings.Default.ConfigDataPath + "\\images\\");

            ArrayList buttonPacksInUse = new ArrayList();

            if (d.Exists)
            {
                FileInfo[] Files = d.GetFiles("*.zip", SearchOption.TopDirectoryOnly);
                foreach (FileInfo file in Files)
                {
                    string thumbName = file.Name.Substring(0, file.Name.IndexOf('.'));
                    if (XmlButtonPackInUse(thumbName))
                    {
                        buttonPacksInUse.Add(thumbName);
                    }
                }
            }

            return buttonPacksInUse;
        }

        /// <summary>
        /// False when the current activity is missing; when it exists, its active attribute must be
        /// present.
        /// </summary>
        internal Boolean XmlIsActivityActive()
        {
            XmlNode act = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
            return act != null && act.Attributes.GetNamedItem("active").InnerText == "yes";
        }

        internal Boolean XmlIsActivityActive(String actName, String locName)
        {
            XmlNode act = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + actName + "\" and @location=\"" + locName + "\"]");
            return act != null && act.Attributes.GetNamedItem("active").InnerText == "yes";
        }

        /// <summary>
        /// Unlike the active check, a missing mousekeyboard attribute simply gives false.
        /// </summary>
        internal Boolean XmlIsMouseKeyboardControl()
        {
            XmlNode act = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
            return act != null && act.Attributes.GetNamedItem("mousekeyboard") != null && act.Attributes.GetNamedItem("mousekeyboard").InnerText == "yes";
        }

        /// <summary>
        /// deviceType "0" means iPhone and a missing attribute also counts as iPhone, so an
        /// activity with no deviceType reports iPhone but not iPad or watch.
        /// </summary>
        internal Boolean XmlIsDeviceTypeiPhone()
        {
            XmlNode act = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
            if (act != null)
            {
                if (act.Attributes.GetNamedItem("deviceType") == null) return true; //by default we chose iPhone as our main type unless otherwise selected
                return act.Attributes.GetNamedItem("deviceType").InnerText == "0";
            }

            return false;
        }
        
        /// <summary>
        /// Only the exact value "1" counts as iPad.
        /// </summary>
        internal Boolean XmlIsDeviceTypeiPad()
        {
            XmlNode act = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
            if (act != null)
            {
                if (act.Attributes.GetNamedItem("deviceType") == null) return false;
                return act.Attributes.GetNamedItem("deviceType").InnerText == "1";
            }

            return false;
        }

        /// <summary>
        /// Any value starting with "2", such as "2" or "21", counts as a watch.
        /// </summary>
        internal Boolean XmlIsDeviceTypeWatch()
        {
            XmlNode act = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
            if (act != null)
            {
                if (act.Attributes.GetNamedItem("deviceType") == null) return false;
                return act.Attributes.GetNamedItem("deviceType").InnerText.StartsWith("2");
            }

            return false;
        }

        /// <summary>
        /// Note the argument order: location first, then activity.
        /// </summary>
        internal Boolean XmlGetIpadScaling()
        {
            return XmlGetIpadScaling(locationName, activityName);
        }

        /// <summary>
        /// The shared scale attribute holds the setting: "yes" in any case means iPad scaling,
        /// while "width" is read by XmlGetZoomWidth, so the two can never both be true.
        /// </summary>
        internal Boolean XmlGetIpadScaling(string location, string activity)
        {
            XmlNode act = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\" and @location=\"" + location + "\"]");
            if (act != null)
            {
                if (act.Attributes.GetNamedItem("scale") == null) return false;
                return act.Attributes.GetNamedItem("scale").InnerText.ToLower() == "yes";
            }

            return false;
        }

        internal Boolean XmlGetZoomWidth()
        {
            return XmlGetZoomWidth(locationName, activityName);
        }

        /// <summary>
        /// True only when the scale attribute equals "width" ignoring case.
        /// </summary>
        internal Boolean XmlGetZoomWidth(string location, string activity)
        {
            XmlNode act = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\" and @location=\"" + location + "\"]");
            if (act != null)
            {
                if (act.Attributes.GetNamedItem("scale") == null) return false;
                return act.Attributes.GetNamedItem("scale").InnerText.ToLower() == "width";
            }

            return false;
        }

        internal Boolean XmlGetSafeArea()
        {
            return XmlGetSafeArea(locationName, activityName);
        }

        /// <summary>
        /// Case-insensitive "yes" on safeArea; a missing activity or attribute gives false.
        /// </summary>
        internal Boolean XmlGetSafeArea(string location, string activity)
        {
            XmlNode act = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\" and @location=\"" + location + "\"]");
            if (act != null)
            {
                if (act.Attributes.GetNamedItem("safeArea") == null) return false;
                return act.Attributes.GetNamedItem("safeArea").InnerText.ToLower() == "yes";
            }

            return false;
        }

        internal Boolean XmlGetActivityShadows()
        {
            return XmlGetActivityShadows(locationName, activityName);
        }

        /// <summary>
        /// Case-insensitive "yes" on shadows; a missing activity or attribute gives false.
        /// </summary>
        internal Boolean XmlGetActivityShadows(string location, string activity)
        {
            XmlNode act = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\" and @location=\"" + location + "\"]");
            if (act != null)
            {
                if (act.Attributes.GetNamedItem("shadows") == null) return false;
                return act.Attributes.GetNamedItem("shadows").InnerText.ToLower() == "yes";
            }

            return false;
        }

        internal Boolean XmlGetActivityHaptics()
        {
            return XmlGetActivityHaptics(locationName, activityName);
        }

        /// <summary>
        /// Case-insensitive "yes" on haptics; a missing activity or attribute gives false.
        /// </summary>
        internal Boolean XmlGetActivityHaptics(string location, string activity)
        {
            XmlNode act = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\" and @location=\"" + location + "\"]");
            if (act != null)
            {
                if (act.Attributes.GetNamedItem("haptics") == null) return false;
                return act.Attributes.GetNamedItem("haptics").InnerText.ToLower() == "yes";
            }

            return false;
        }

        /// <summary>
        /// Each list entry is a one-element string array holding a device name. Master devices come
        /// first in sortMasterXml order, followed by IRC2 devices whose names are prefixed with
        /// "[IRC2]" so they can be told apart.
        /// </summary>
        internal ArrayList XmlLoadAllDevices(Boolean includeIRC2)
        {
            try
            {
                XmlDocument devXML = sortMasterXml(0, false);
                ArrayList devList = new ArrayList();

                foreach (XmlNode xNode in devXML.DocumentElement.SelectNodes("devices/device"))
                {
                    string[] device = { xNode.Attributes.GetNamedItem("name").InnerText };
                    devList.Add(device);
                }


                // irc2 is filled only by GetIRC2, so this branch is skipped when it was not set
                // when the parser was built.
                if (includeIRC2 && Properties.Settings.Default.UseIrc2 && irc2 != null)
                {
                    foreach (IRC2Wrapper.IRCDevice irc2Dev in irc2.Devices)
                    {
                        string[] device = { "[IRC2]" + irc2Dev.Name };
                        devList.Add(device);
                    }
                }

                return devList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
