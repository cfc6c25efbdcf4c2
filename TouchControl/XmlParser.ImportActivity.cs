/*
 * Merges exported configuration XML into two in-memory documents that this class holds: touchXML,
 * which holds activities with their devices and positioned buttons, and touchMasterXML, which
 * holds template groups, activity and location name lists, per-device button definitions,
 * properties, IP servers and javascript entries. XmlImportActivity and XmlImportConfiguration load
 * an import file and copy activities into touchXML. They then mirror the names and layout-free
 * button copies into touchMasterXML and save both documents through XmlSaveConfig and
 * XmlSaveMasterConfig. The existence checks build XPath expressions from the given names and query
 * one document or the other. The remaining methods read or edit the properties list and the
 * javascript node of touchMasterXML, and the script editors leave saving to their callers.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using TouchControl.Properties;

namespace TouchControl
{
    internal partial class XmlParser
    {
        /// <summary>
        /// imports an activity xml fragment into our configuration.
        /// </summary>
        internal bool XmlImportActivity(string configFileImportName, string location, string newlocation, string activity, string newactivity, string devices, string deviceprefix, bool layoutOnly, string newBackgroundName, string newButtonPackNames)
        {
            // Every step of the import runs inside this try. Any exception, such as calling
            // InnerText on an attribute that GetNamedItem returned as null, shows a message box
            // and returns false. Edits already made to touchXML and touchMasterXML stay in memory,
            // and the template merge may already have been saved. A true result does not prove
            // that an activity was imported: when no activity matches, only the templates are
            // merged.
            try
            {
                // This activities element in touchXML is the parent used both to remove a
                // conflicting activity and to append the imported one, so it has to exist.
                XmlNode activitiesNode = touchXML.DocumentElement.SelectSingleNode("activities");

                // The import file is parsed into its own document. Nodes taken from it go through
                // ImportNode before they join touchXML or touchMasterXML, because XmlDocument only
                // accepts nodes that it owns.
                XmlDocument importXML = new XmlDocument();
                StreamReader nodereader = new StreamReader(configFileImportName);
                importXML.Load(nodereader);
                nodereader.Close();

                // Template groups are merged first and independently of the activity lookup below,
                // so they are imported even when the named activity is absent.
                XmlNode templatesNode = importXML.DocumentElement.SelectSingleNode("templates/groups");

                if (templatesNode != null)
                {
                    // The templates and groups containers are created in touchMasterXML when
                    // missing, so the append below always has a parent.
                    XmlNode newTemplatesNode = touchMasterXML.DocumentElement.SelectSingleNode("templates");

                    if (newTemplatesNode == null)
                    {
                        newTemplatesNode = touchMasterXML.CreateElement("templates");

                        touchMasterXML.DocumentElement.AppendChild(newTemplatesNode);
                    }

                    XmlNode newTemplateGroupsNode = newTemplatesNode.SelectSingleNode("groups");

                    if (newTemplateGroupsNode == null)
                    {
                        newTemplateGroupsNode = touchMasterXML.CreateElement("groups");

                        newTemplatesNode.AppendChild(newTemplateGroupsNode);
                    }

                    // Each imported group carries a name attribute. If that attribute is missing,
                    // GetNamedItem returns null, and InnerText throws into the catch.
                    foreach (XmlNode templateGroupNode in templatesNode.SelectNodes("group"))
                    {
                        string importName = templateGroupNode.Attributes.GetNamedItem("name").InnerText;

                        // Groups with an empty name are skipped, because they cannot be matched or
                        // created by name.
                        if (importName != null && importName != "")
                        {
                            // The name is placed inside single quotes in the XPath, so an existing
                            // group with the same name is reused instead of duplicated.
                            XmlNode newTemplateGroupNode = newTemplateGroupsNode.SelectSingleNode("group[@name='" + importName + "']");

                            if (newTemplateGroupNode == null)
                            {
                                newTemplateGroupNode = touchMasterXML.CreateElement("group");

                                XmlAttribute xmlAttr1 = touchMasterXML.CreateAttribute("name");
                                xmlAttr1.InnerText = importName;

                                newTemplateGroupNode.Attributes.Append(xmlAttr1);

                                newTemplateGroupsNode.AppendChild(newTemplateGroupNode);
                            }

                            // Setting InnerText replaces all content of the target group with one
                            // text node. An existing group is therefore overwritten, not merged,
                            // and any child elements of the imported group arrive as their
                            // concatenated text.
                            newTemplateGroupNode.InnerText = templateGroupNode.InnerText;
                        }
                    }

                    // This runs after the merge so that it sees the updated groups. The master
                    // config is saved at this point, before the activity is even looked up.
                    getTemplateXml();

                    XmlSaveMasterConfig();
                }

                // The activity is found by its original location and name as written in the
                // export, not by the new ones.
                XmlNode activityNode = importXML.DocumentElement.SelectSingleNode("activities/activity[@location=\"" + location + "\" and @name=\"" + activity + "\"]");

                if (activityNode != null)
                {
                    // doimport starts true and nothing in this method sets it to false, so the
                    // import block below always runs once an activity is found.
                    bool doimport = true;

                    // In layout-only mode, the buttons of every device in the activity are
                    // collapsed into one device. That device is named with the whole devices
                    // string.
                    if (layoutOnly)
                    {
                        // Both attributes are renamed unconditionally here. The location and name
                        // attributes must exist on the exported activity.
                        activityNode.Attributes.GetNamedItem("location").InnerText = newlocation;
                        activityNode.Attributes.GetNamedItem("name").InnerText = newactivity;

                        // The new device and its buttons element are created in importXML, the
                        // document that owns the buttons being moved, so AppendChild accepts them
                        // without ImportNode.
                        XmlNode deviceNode = importXML.CreateElement("device");
                        XmlAttribute xmlAttr1 = importXML.CreateAttribute("name");
                        xmlAttr1.InnerText = devices;
                        deviceNode.Attributes.Append(xmlAttr1);

                        XmlNode activityButtonsNode = importXML.CreateElement("buttons");

                        foreach (XmlNode buttonNode in activityNode.SelectNodes("device"))
                        {
                            foreach (XmlNode layoutButtonNode in buttonNode.SelectNodes("buttons/button"))
                            {
                                // Appending a node that already sits in the tree first detaches it
                                // from its old parent, so each button moves out of its device
                                // instead of being copied.
                                activityButtonsNode.AppendChild(layoutButtonNode);
                            }

                            // The emptied device is dropped, leaving the single combined device as
                            // the only device element of the activity.
                            activityNode.RemoveChild(buttonNode);
                        }

                        deviceNode.AppendChild(activityButtonsNode);

                        activityNode.AppendChild(deviceNode);
                    }
                    else
                    {
                        // Outside layout mode, attributes are rewritten only when the caller asked
                        // for a different location or name.
                        if (location != newlocation)
                        {
                            activityNode.Attributes.GetNamedItem("location").InnerText = newlocation;
                        }

                        if (activity != newactivity)
                        {
                            activityNode.Attributes.GetNamedItem("name").InnerText = newactivity;
                        }

                        // When a prefix is given, the exported device names are matched against
                        // the requested names with "prefix_" removed. With prefix "LR" and devices
                        // "LR_TV^LR_AVR", a device named "TV" becomes "LR_TV". A device with no
                        // match keeps its name.
                        if (deviceprefix != "")
                        {
                            foreach (XmlNode deviceNode in activityNode.SelectNodes("device"))
                            {
                                foreach (string newDeviceName in devices.Split('^'))
                                {
                                    if (newDeviceName.Replace(deviceprefix + "_", "") == deviceNode.Attributes.GetNamedItem("name").InnerText)
                                    {
                                        // name change for importActivity / filter drop down list

                                        deviceNode.Attributes.GetNamedItem("name").InnerText = newDeviceName;
                                    }
                                }
                            }
                        }
                    }

                    // An empty string keeps the exported background. Any other value needs the
                    // activity to already carry a background attribute.
                    if (newBackgroundName != "")
                    {
                        activityNode.Attributes.GetNamedItem("background").InnerText = newBackgroundName;
                    }

                    // look for any activity name/location conflicts
                    XmlNode checkActivityNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + newactivity + "\" and @location = \"" + newlocation + "\"]");

                    // removedActivityNode keeps the detached activity that had the same new name
                    // and location, so its extra devices can be carried over below.
                    XmlNode removedActivityNode = null;

                    if (checkActivityNode != null)
                    {
                        // The conflicting activity is removed before the new one is appended, so
                        // touchXML never holds two activities with the same name and location.
                        removedActivityNode = activitiesNode.RemoveChild(checkActivityNode);
                    }

                    // Everything from here on writes the imported activity into touchXML and
                    // touchMasterXML and ends with both saves.
                    if (doimport)
                    {
                        // build the new node
                        XmlNode newActivityNode = touchXML.ImportNode(activityNode, false);

                        // loop through all the devices and set the button names for both touchXML and master XML                     

                        if (devices != "")
                        {                          
                            // newActivityNode came from a shallow ImportNode. It carries the
                            // activity attributes, with the new name, location and background, but
                            // no children, so only devices named in this '^'-separated list end up
                            // in it. When devices is empty, the activity arrives with no devices
                            // of its own.
                            foreach (string deviceName in devices.Split('^'))
                            {
                                // Names are matched exactly against the already renamed devices.
                                // In layout-only mode the single device is named with the full
                                // devices string, so it is found when that string holds one name.
                                XmlNode activityDeviceNode = activityNode.SelectSingleNode("device[@name=\"" + deviceName + "\"]");

                                if (activityDeviceNode != null)
                                {
                                    // A deep copy is made into touchXML, so every edit below
                                    // changes the new activity and leaves importXML untouched.
                                    XmlNode newDeviceNode = touchXML.ImportNode(activityDeviceNode, true);

                                    foreach (XmlNode deviceButtonNode in newDeviceNode.SelectNodes("buttons/button"))
                                    {
                                        // strip rapid fire instructions from new nodes (the rapid fire instructions are device specific)

                                        XmlNode nodeDeviceButtonConfigPath = deviceButtonNode.SelectSingleNode("code");
                                        // script, prescript and postscript are optional.
                                        // SelectSingleNode returns null for any that are absent,
                                        // and the null checks below rely on that.
                                        XmlNode nodeDeviceButtonConfigScript = deviceButtonNode.SelectSingleNode("script");

                                        // make sure we also strip the new button scripts
                                        XmlNode nodeDeviceButtonConfigPreScript = deviceButtonNode.SelectSingleNode("prescript");
                                        XmlNode nodeDeviceButtonConfigPostScript = deviceButtonNode.SelectSingleNode("postscript");

                                        // A layout-only import keeps positions and looks but drops
                                        // behaviour. The code element must exist, because its
                                        // InnerText is cleared without a null check.
                                        if (layoutOnly)
                                        {
                                            // when importing a device layout, there's no button config / macro
                                            nodeDeviceButtonConfigPath.InnerText = "";

                                            if (nodeDeviceButtonConfigScript != null)
                                            {
                                                nodeDeviceButtonConfigScript.InnerText = "";
                                                // Each script element is blanked and then removed
                                                // from the button.
                                                deviceButtonNode.RemoveChild(nodeDeviceButtonConfigScript);
                                            }

                                            if (nodeDeviceButtonConfigPreScript != null)
                                            {
                                                nodeDeviceButtonConfigPreScript.InnerText = "";
                                                deviceButtonNode.RemoveChild(nodeDeviceButtonConfigPreScript);
                                            }

                                            if (nodeDeviceButtonConfigPostScript != null)
                                            {
                                                nodeDeviceButtonConfigPostScript.InnerText = "";
                                                deviceButtonNode.RemoveChild(nodeDeviceButtonConfigPostScript);
                                            }

                                            // and no links to other activities!
                                            deviceButtonNode.Attributes.GetNamedItem("linkActivity").InnerText = "";

                                            // remoteHost and remotePort are optional attributes.
                                            // The as-cast plus null check leaves buttons without
                                            // them unchanged.
                                            XmlAttribute hostAttr = deviceButtonNode.Attributes.GetNamedItem("remoteHost") as XmlAttribute;
                                            if (hostAttr != null)
                                            {
                                                hostAttr.InnerText = "";
                                            }

                                            XmlAttribute portAttr = deviceButtonNode.Attributes.GetNamedItem("remotePort") as XmlAttribute;
                                            if (portAttr != null)
                                            {
                                                portAttr.InnerText = "";
                                            }

                                            XmlAttribute linkAttr = deviceButtonNode.Attributes.GetNamedItem("linkActivity") as XmlAttribute;
                                            if (linkAttr != null)
                                            {
                                                linkAttr.InnerText = "";
                                            }

                                            // and all of these
                                            XmlAttribute buttonAttr1 = deviceButtonNode.Attributes.GetNamedItem("autoexec") as XmlAttribute;
                                            if (buttonAttr1 != null)
                                            {
                                                buttonAttr1.InnerText = "";
                                            }

                                            XmlAttribute buttonAttr2 = deviceButtonNode.Attributes.GetNamedItem("autoappear") as XmlAttribute;
                                            if (buttonAttr2 != null)
                                            {
                                                buttonAttr2.InnerText = "";
                                            }

                                            XmlAttribute buttonAttr3 = deviceButtonNode.Attributes.GetNamedItem("autoexit") as XmlAttribute;
                                            if (buttonAttr3 != null)
                                            {
                                                buttonAttr3.InnerText = "";
                                            }

                                            XmlAttribute buttonAttr4 = deviceButtonNode.Attributes.GetNamedItem("autoresume") as XmlAttribute;
                                            if (buttonAttr4 != null)
                                            {
                                                buttonAttr4.InnerText = "";
                                            }
                                        }
                                        else
                                        {
                                            // strip rapid fire uniqifier from button config path (but not from scripts!)
                                            string nodeConfigPath = nodeDeviceButtonConfigPath.InnerText;

                                            // Outside layout mode, only the code path is cleaned.
                                            // The scripts keep any '#' markers.
                                            if (nodeConfigPath.Contains("#"))
                                            {
                                                // After the markers are removed, trailing separators
                                                // are trimmed. For example, "TV|Power#2|" becomes
                                                // "TV|Power|" after Replace and then "TV|Power"
                                                // after TrimEnd.
                                                char[] charsToTrim = { '|', '!', '.', '^' };

                                                // Each Replace runs in the order written, and the
                                                // whole chain runs only when the path contains '#'.
                                                nodeDeviceButtonConfigPath.InnerText = nodeConfigPath.Replace("#0", "").Replace("#1", "").Replace("#2", "").Replace("#3", "").Replace("#4", "").Replace("#5", "").Replace("#6", "").Replace("#7", "").Replace("#8", "").Replace("#9", "").Replace("#10", "").TrimEnd(charsToTrim);
                                            }
                                        }

                                        // fix button names and the names of any script files that need renaming!
                                        if (deviceprefix != null && deviceprefix != "")
                                        {
                                            // A group attribute has the form "device^button". Only
                                            // its device part is rewritten.
                                            if (deviceButtonNode.Attributes.GetNamedItem("group") != null && deviceButtonNode.Attributes.GetNamedItem("group").InnerText != "")
                                            {
                                                XmlAttribute gattr = deviceButtonNode.Attributes.GetNamedItem("group") as XmlAttribute;

                                                // strip the device name off
                                                foreach (string newDeviceName in devices.Split('^'))
                                                {
                                                    // With prefix "LR", devices "LR_TV" and group
                                                    // "TV^Power", the first part "TV" matches "LR_TV"
                                                    // with "LR_" removed, so the group becomes
                                                    // "LR_TV^Power".
                                                    if (newDeviceName.Replace(deviceprefix + "_", "") == gattr.InnerText.Split('^')[0])
                                                    {
                                                        // The value must contain '^', or index 1 is out of
                                                        // range and the import fails into the catch.
                                                        gattr.InnerText = newDeviceName + "^" + gattr.InnerText.Split('^')[1];
                                                        // The loop stops at the first requested device that
                                                        // matches, so later names in the list cannot rewrite
                                                        // the same group again.
                                                        break;
                                                    }
                                                }
                                            }

                                            // The device already carries its prefixed name here.
                                            // Removing "prefix_" rebuilds the exported form, so
                                            // button "Power" on device "LR_TV" gives "Power [TV]"
                                            // and "Power [LR_TV]".
                                            string oldButtonName = deviceButtonNode.Attributes.GetNamedItem("name").InnerText + " [" + newDeviceNode.Attributes.GetNamedItem("name").InnerText.Replace(deviceprefix + "_", "") + "]";
                                            string newButtonName = deviceButtonNode.Attributes.GetNamedItem("name").InnerText + " [" + newDeviceNode.Attributes.GetNamedItem("name").InnerText + "]";

                                            // The two names are equal when the device name lacks
                                            // the prefix, for example in layout-only mode or for
                                            // an unmatched device, and then no rewrite is
                                            // requested.
                                            if (newButtonName != oldButtonName)
                                            {
                                                // newDeviceNode is passed by reference together with
                                                // both names. The final argument is true here.
                                                XmlUpdateImportMacrosWithNewButtonName(ref newDeviceNode, oldButtonName, newButtonName, true);
                                            }

                                            // The same rename is done in "device^button" form:
                                            // "TV^Power" becomes "LR_TV^Power".
                                            string oldGroupName = newDeviceNode.Attributes.GetNamedItem("name").InnerText.Replace(deviceprefix + "_", "") + "^" + deviceButtonNode.Attributes.GetNamedItem("name").InnerText;
                                            string newGroupName = newDeviceNode.Attributes.GetNamedItem("name").InnerText + "^" + deviceButtonNode.Attributes.GetNamedItem("name").InnerText;

                                            if (newGroupName != oldGroupName)
                                            {
                                                XmlUpdateImportGPSlidersSpinnersWithNewButtonName(ref newDeviceNode, oldGroupName, newGroupName, true);

                                                // check if it's a group node and update redux/groupmembers
                                                if (deviceButtonNode.Attributes.GetNamedItem("type").InnerText == "group")
                                                {
                                                    XmlUpdateImportButtonsWithNewGroupName(ref newDeviceNode, oldGroupName, newGroupName);
                                                }
                                            }
                                        }
                                    }

                                    // The device is attached only after all its buttons have been
                                    // processed, so the activity never holds a half-edited copy.
                                    newActivityNode.AppendChild(newDeviceNode);
                                }
                            }
                        }

                        // Devices from the replaced activity survive only when the new activity
                        // has no device with the same name. A same-named device is dropped along
                        // with the old activity, not merged.
                        if (removedActivityNode != null)
                        {
                            // look for any device/button conflicts and transfer over any button properties that are unique to the original
                            foreach (XmlNode deviceNode in removedActivityNode.SelectNodes("device"))
                            {
                                if (newActivityNode.SelectSingleNode("device[@name=\"" + deviceNode.Attributes.GetNamedItem("name").InnerText + "\"]") == null)
                                {
                                    // Both nodes belong to touchXML, so the device moves from the
                                    // detached old activity without ImportNode. It is also handled
                                    // by the loop over devices below.
                                    newActivityNode.AppendChild(deviceNode);
                                }
                            }
                        }

                        // The activity is appended at the end of the activities list, so a
                        // replaced activity moves to the last position.
                        activitiesNode.AppendChild(newActivityNode);

                        // update import_globals.xml too so we know how this device/button is configured next time
                        XmlNode importActivityNode = touchMasterXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + newactivity + "\"]");

                        // The master activity list is keyed by name only. The same activity name
                        // in another location adds no second entry.
                        if (importActivityNode == null)
                        {
                            XmlNode newImportActivity = touchMasterXML.CreateElement("activity");

                            XmlAttribute xmlAttr1 = touchMasterXML.CreateAttribute("name");
                            xmlAttr1.InnerText = newactivity;

                            newImportActivity.Attributes.Append(xmlAttr1);

                            // The master document must already have an activities element, because
                            // it is not created here.
                            touchMasterXML.DocumentElement.SelectSingleNode("activities").AppendChild(newImportActivity);
                        }

                        // Locations are recorded the same way, by name only. The master document
                        // needs an existing locations element.
                        XmlNode importLocationNode = touchMasterXML.DocumentElement.SelectSingleNode("locations/location[@name=\"" + newlocation + "\"]");

                        if (importLocationNode == null)
                        {
                            XmlNode newImportLocation = touchMasterXML.CreateElement("location");

                            XmlAttribute xmlAttr1 = touchMasterXML.CreateAttribute("name");
                            xmlAttr1.InnerText = newlocation;

                            newImportLocation.Attributes.Append(xmlAttr1);

                            touchMasterXML.DocumentElement.SelectSingleNode("locations").AppendChild(newImportLocation);
                        }

                        // This loop covers every device of the new activity, including devices
                        // carried over from the replaced one. Each device updates touchMasterXML
                        // and then loses its scripts in touchXML.
                        foreach (XmlNode deviceNode in newActivityNode.SelectNodes("device"))
                        {
                            // check if we need to switch any button pack names
                            if (newButtonPackNames != "")
                            {
                                foreach (XmlNode buttonNode in deviceNode.SelectNodes("buttons/button"))
                                {
                                    foreach (string packNames in newButtonPackNames.Split('^'))
                                    {                                                                   
                                        // With pair "blue~Green", both "Blue" and "LR_blue" become
                                        // "Green". Pairs run in order, so a later pair can match a
                                        // name that an earlier pair set. Each button needs a
                                        // buttonPack attribute.
                                        if (buttonNode.Attributes.GetNamedItem("buttonPack").InnerText.ToLower() == packNames.Split('~')[0].ToLower() || buttonNode.Attributes.GetNamedItem("buttonPack").InnerText.ToLower().Contains("_" + packNames.Split('~')[0].ToLower()))
                                        {
                                            // we're also trying to match partial names when from RMC2 - buttonFile path & buttonPack name = formerly left button

                                            buttonNode.Attributes.GetNamedItem("buttonPack").InnerText = packNames.Split('~')[1];             
                                        }
                                    }
                                }
                            }

                            // update (or create) the overriding device node
                            XmlNode foundDeviceNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceNode.Attributes.GetNamedItem("name").InnerText + "\"]");

                            // The master copy is taken after the pack renaming but before the
                            // scripts are stripped, so touchMasterXML keeps the button scripts
                            // while touchXML loses them below.
                            XmlNode newDeviceNode = touchMasterXML.ImportNode(deviceNode, true);

                            // Every device needs a buttons element, because its buttons are
                            // selected and edited through it.
                            XmlNode newDeviceNodeButtonNode = newDeviceNode.SelectSingleNode("buttons");
                            XmlNodeList newDeviceNodeButtons = newDeviceNodeButtonNode.SelectNodes("button");

                            // button names are a real problem when importing names with devices
                            // strip any duplicates from the device we are importing or the properties will get mixed together (and become a bloody mess)
                            List<string> distinctButtonNames = new List<string>();

                            // Within one device, the first button with a given name is kept and
                            // any later same-named button is removed from the master copy. With
                            // two buttons named "Power", only the first reaches touchMasterXML.
                            foreach (XmlNode newDeviceNodeButton in newDeviceNodeButtons)
                            {
                                if (!distinctButtonNames.Contains(newDeviceNodeButton.Attributes.GetNamedItem("name").InnerText))
                                {
                                    distinctButtonNames.Add(newDeviceNodeButton.Attributes.GetNamedItem("name").InnerText);

                                    // for formatting, we only want to store non-default font formatting & button properties in master configuration for this button layout and adapter
                                    newDeviceNodeButton.Attributes.GetNamedItem("top").InnerText = "";
                                    // These layout attributes are cleared only on the master copy,
                                    // so touchXML keeps its positions and sizes. All ten
                                    // attributes must be present, or the import fails into the
                                    // catch.
                                    newDeviceNodeButton.Attributes.GetNamedItem("left").InnerText = "";
                                    newDeviceNodeButton.Attributes.GetNamedItem("textPosition").InnerText = "";
                                    newDeviceNodeButton.Attributes.GetNamedItem("textSize").InnerText = "";
                                    newDeviceNodeButton.Attributes.GetNamedItem("textColor").InnerText = "";
                                    newDeviceNodeButton.Attributes.GetNamedItem("width").InnerText = "";
                                    newDeviceNodeButton.Attributes.GetNamedItem("height").InnerText = "";
                                    newDeviceNodeButton.Attributes.GetNamedItem("delay").InnerText = "";
                                    newDeviceNodeButton.Attributes.GetNamedItem("buttonPack").InnerText = "";
                                    newDeviceNodeButton.Attributes.GetNamedItem("buttonFile").InnerText = "";

                                    // and new properties that only work with touchUI too!
                                    if (newDeviceNodeButton.Attributes.GetNamedItem("altButtonFile") != null)
                                    {
                                        newDeviceNodeButton.Attributes.GetNamedItem("altButtonFile").InnerText = "";
                                    }

                                    if (newDeviceNodeButton.Attributes.GetNamedItem("icon") != null)
                                    {
                                        newDeviceNodeButton.Attributes.GetNamedItem("icon").InnerText = "";
                                    }

                                    if (newDeviceNodeButton.Attributes.GetNamedItem("rotation") != null)
                                    {
                                        newDeviceNodeButton.Attributes.GetNamedItem("rotation").InnerText = "";
                                    }

                                    if (newDeviceNodeButton.Attributes.GetNamedItem("autoexec") != null)
                                    {
                                        newDeviceNodeButton.Attributes.GetNamedItem("autoexec").InnerText = "";
                                    }

                                    if (newDeviceNodeButton.Attributes.GetNamedItem("autoappear") != null)
                                    {
                                        newDeviceNodeButton.Attributes.GetNamedItem("autoappear").InnerText = "";
                                    }

                                    if (newDeviceNodeButton.Attributes.GetNamedItem("autoexit") != null)
                                    {
                                        newDeviceNodeButton.Attributes.GetNamedItem("autoexit").InnerText = "";
                                    }

                                    if (newDeviceNodeButton.Attributes.GetNamedItem("autoresume") != null)
                                    {
                                        newDeviceNodeButton.Attributes.GetNamedItem("autoresume").InnerText = "";
                                    }

                                    if (newDeviceNodeButton.Attributes.GetNamedItem("touchTip") != null)
                                    {
                                        newDeviceNodeButton.Attributes.GetNamedItem("touchTip").InnerText = "";
                                    }

                                    // Every button needs a code element, because its text is read
                                    // without a null check.
                                    XmlNode newButtonNode = newDeviceNodeButton.SelectSingleNode("code");

                                    string buttonConfigFile = newButtonNode.InnerText;

                                    if (buttonConfigFile.Contains("#"))
                                    {
                                        // Unlike the cleanup for touchXML, no TrimEnd follows
                                        // here, so "TV|Power#2|" is stored as "TV|Power|". Paths
                                        // already cleaned above contain no '#' and pass through
                                        // unchanged.
                                        newButtonNode.InnerText = buttonConfigFile.Replace("#0", "").Replace("#1", "").Replace("#2", "").Replace("#3", "").Replace("#4", "").Replace("#5", "").Replace("#6", "").Replace("#7", "").Replace("#8", "").Replace("#9", "").Replace("#10", "");
                                    }


                                    // For a device the master already knows, each kept button
                                    // replaces the master button with the same name or is added to
                                    // it. Other master buttons stay as they were.
                                    if (foundDeviceNode != null)
                                    {
                                        // remove existing definition from global master to add or replace with new buttons
                                        XmlNode foundButtonNode = foundDeviceNode.SelectSingleNode("buttons/button[@name=\"" + newDeviceNodeButton.Attributes.GetNamedItem("name").InnerText + "\"]");

                                        if (foundButtonNode != null)
                                        {
                                            // Both nodes belong to touchMasterXML, so ReplaceChild
                                            // and AppendChild move the button out of
                                            // newDeviceNode. That copy is only needed when the
                                            // device is new.
                                            foundDeviceNode.SelectSingleNode("buttons").ReplaceChild(newDeviceNodeButton, foundButtonNode);
                                        }
                                        else
                                        {
                                            foundDeviceNode.SelectSingleNode("buttons").AppendChild(newDeviceNodeButton);
                                        }
                                    }
                                }
                                else
                                {
                                    // strip out any duplicate button definitions from newDeviceNodeButtonNode!
                                    newDeviceNodeButtonNode.RemoveChild(newDeviceNodeButton);
                                }
                            }

                            // A device unknown to the master is added whole, with its cleared and
                            // de-duplicated buttons.
                            if (foundDeviceNode == null)
                            {
                                // it was new, so we need to add it to our global configuration if we made it this far
                                touchMasterXML.DocumentElement.SelectSingleNode("devices").AppendChild(newDeviceNode);
                            }

                            // strip out any button scripts before saving as we don't want to save them
                            foreach (XmlNode buttonNode in deviceNode.SelectNodes("buttons/button"))
                            {
                                // Scripts are stripped from the touchXML device, not from the
                                // master copy. Moving this loop above the ImportNode would remove
                                // them from touchMasterXML as well.
                                XmlNode buttonScriptNode = buttonNode.SelectSingleNode("script");

                                if (buttonScriptNode != null)
                                {
                                    buttonNode.RemoveChild(buttonScriptNode);
                                }

                                XmlNode buttonPreScriptNode = buttonNode.SelectSingleNode("prescript");

                                if (buttonPreScriptNode != null)
                                {
                                    buttonNode.RemoveChild(buttonPreScriptNode);
                                }

                                XmlNode buttonPostScriptNode = buttonNode.SelectSingleNode("postscript");

                                if (buttonPostScriptNode != null)
                                {
                                    buttonNode.RemoveChild(buttonPostScriptNode);
                                }
                            }
                        }

                        // remove default buttons for all of the buttons we imported (any button with "left" set to empty)
                        foreach (XmlNode newdeviceNode in newActivityNode.SelectNodes("device"))
                        {
                            // Each list is taken per device in the new activity after the master
                            // update, so the master copies made earlier keep these buttons.
                            XmlNodeList newdeviceNodeButtons = newdeviceNode.SelectNodes("buttons/button");
                            XmlNode newdeviceNodeButtonNode = newdeviceNode.SelectSingleNode("buttons");

                            foreach (XmlNode newbuttonNode in newdeviceNodeButtons)
                            {
                                XmlAttribute buttonAttr1 = newbuttonNode.Attributes.GetNamedItem("left") as XmlAttribute;

                                // A button with no left attribute, or an empty one, is removed
                                // from touchXML. This includes every button cleared in layout-only
                                // mode that came without a position.
                                if (buttonAttr1 == null || buttonAttr1.InnerText == "")
                                {
                                    newdeviceNodeButtonNode.RemoveChild(newbuttonNode);
                                }
                            }
                        }

                        // now update ipservers if any more didn't get imported...
                        XmlNode ipserversNode = importXML.DocumentElement.SelectSingleNode("ipservers");

                        // IP servers from the import file are added to the master only when no
                        // server with the same type and name is found.
                        if (ipserversNode != null)
                        {
                            // Every child of ipservers is treated as a server and must carry type
                            // and name attributes.
                            foreach (XmlNode serverNode in ipserversNode)
                            {
                                // A null result from XmlGetIPServerWithTypeAndName is taken to
                                // mean that the server is not configured yet.
                                if (XmlGetIPServerWithTypeAndName(serverNode.Attributes.GetNamedItem("type").InnerText, serverNode.Attributes.GetNamedItem("name").InnerText) == null)
                                {
                                    XmlNode newServerNode = touchMasterXML.ImportNode(serverNode, true);

                                    // The master ipservers container is created on first use.
                                    XmlNode ourServersNode = touchMasterXML.DocumentElement.SelectSingleNode("ipservers");

                                    if (ourServersNode == null)
                                    {
                                        ourServersNode = touchMasterXML.CreateElement("ipservers");

                                        touchMasterXML.DocumentElement.AppendChild(ourServersNode);
                                    }

                                    ourServersNode.AppendChild(newServerNode);
                                }
                            }
                        }

                        // save the configuration
                        XmlSaveConfig();
                        // touchXML and touchMasterXML are saved together only after every step
                        // above has succeeded. A failure earlier in this block leaves them unsaved
                        // but changed in memory.
                        XmlSaveMasterConfig();

                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. The caller learns of the failure through
                // the false result.
                MessageBox.Show("Error importing activity:\r\n\r\n" + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
        }

        /// <summary>
        /// imports a configuration into our application.
        /// </summary>
        internal bool XmlImportConfiguration(string configFileImportName)
        {
            // Any exception returns false with no message. Activities imported before the failure
            // stay imported, because each one is saved as soon as it is processed.
            try
            {
                // New activities are appended to this element in touchXML, which has to exist.
                XmlNode activitiesNode = touchXML.DocumentElement.SelectSingleNode("activities");

                XmlDocument importXML = new XmlDocument();
                // The whole import file is loaded into its own document. Every activity in it is
                // then brought across with ImportNode.
                StreamReader nodereader = new StreamReader(configFileImportName);
                importXML.Load(nodereader);
                nodereader.Close();

                // now loop thru activities and see which will import...
                foreach (XmlNode importActivityNode in importXML.DocumentElement.SelectNodes("activities/activity"))
                {
                    // Each activity needs name and location attributes. Together they decide which
                    // existing activity gets replaced.
                    string activity = importActivityNode.Attributes.GetNamedItem("name").InnerText;
                    string location = importActivityNode.Attributes.GetNamedItem("location").InnerText;

                    // look for any activity name/location conflicts
                    XmlNode activityNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\" and @location = \"" + location + "\"]");

                    // doimport is true in both branches, so every activity in the file is
                    // imported. A same-named activity in the same location is removed first and
                    // the new one takes its place at the end of the list.
                    bool doimport = true;
                    
                    // we are now overwriting existing activities
                    if (activityNode != null)
                    {
                        // it's there - delete the original
                        activitiesNode.RemoveChild(activityNode);
                        doimport = true;
                    }

                    if (doimport)
                    {
                        // import the activity node
                        XmlNode newActivityNode = touchXML.ImportNode(importActivityNode, true);
                        // The activity is deep-copied with all its devices and buttons, including
                        // code and scripts, without the cleanup that XmlImportActivity performs.
                        activitiesNode.AppendChild(newActivityNode);

                        // update import_globals.xml too so we know how this device/button is configured next time
                        XmlNode importActivityNode1 = touchMasterXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\"]");

                        // As in XmlImportActivity, the master activity and location lists record
                        // names only.
                        if (importActivityNode1 == null)
                        {
                            XmlNode newImportActivity = touchMasterXML.CreateElement("activity");

                            XmlAttribute xmlAttr1 = touchMasterXML.CreateAttribute("name");
                            xmlAttr1.InnerText = activity;

                            newImportActivity.Attributes.Append(xmlAttr1);

                            touchMasterXML.DocumentElement.SelectSingleNode("activities").AppendChild(newImportActivity);
                        }

                        XmlNode importLocationNode = touchMasterXML.DocumentElement.SelectSingleNode("locations/location[@name=\"" + location + "\"]");

                        if (importLocationNode == null)
                        {
                            XmlNode newImportLocation = touchMasterXML.CreateElement("location");

                            XmlAttribute xmlAttr1 = touchMasterXML.CreateAttribute("name");
                            xmlAttr1.InnerText = location;

                            newImportLocation.Attributes.Append(xmlAttr1);

                            touchMasterXML.DocumentElement.SelectSingleNode("locations").AppendChild(newImportLocation);
                        }

                        // Devices are read from the import document and each is copied again into
                        // touchMasterXML.
                        foreach (XmlNode deviceNode in importActivityNode.SelectNodes("device"))
                        {
                            XmlNode foundDeviceNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceNode.Attributes.GetNamedItem("name").InnerText + "\"]");

                            // we are now overwriting existing devices - remove current version first and then refresh our master config with new definitions
                            if (foundDeviceNode != null)
                            {
                                // An existing master device is replaced as a whole, not merged per
                                // button. Any master buttons that the import lacks are lost.
                                touchMasterXML.DocumentElement.SelectSingleNode("devices").RemoveChild(foundDeviceNode);
                            }

                            // update (or create) any existing device node in import_globals
                            XmlNode newDeviceNode = touchMasterXML.ImportNode(deviceNode, true);

                            // for formatting, we only want to store non-default font formatting, button properties and macros in master configuration for this button layout and adapter
                            foreach (XmlNode buttonNode in newDeviceNode.SelectNodes("buttons/button"))
                            {                             
                                // Layout attributes are cleared on the master copy only, and all
                                // ten must exist. Unlike XmlImportActivity, code keeps its '#'
                                // markers, duplicate button names are kept, and scripts stay in
                                // both documents.
                                buttonNode.Attributes.GetNamedItem("top").InnerText = "";
                                buttonNode.Attributes.GetNamedItem("left").InnerText = "";
                                buttonNode.Attributes.GetNamedItem("textPosition").InnerText = "";
                                buttonNode.Attributes.GetNamedItem("textSize").InnerText = "";
                                buttonNode.Attributes.GetNamedItem("textColor").InnerText = "";
                                buttonNode.Attributes.GetNamedItem("width").InnerText = "";
                                buttonNode.Attributes.GetNamedItem("height").InnerText = "";
                                buttonNode.Attributes.GetNamedItem("delay").InnerText = "";
                                buttonNode.Attributes.GetNamedItem("buttonPack").InnerText = "";
                                buttonNode.Attributes.GetNamedItem("buttonFile").InnerText = "";

                                // and new properties that only work with touchUI too!
                                if (buttonNode.Attributes.GetNamedItem("altButtonFile") != null)
                                {
                                    buttonNode.Attributes.GetNamedItem("altButtonFile").InnerText = "";
                                }

                                if (buttonNode.Attributes.GetNamedItem("icon") != null)
                                {
                                    buttonNode.Attributes.GetNamedItem("icon").InnerText = "";
                                }

                                if (buttonNode.Attributes.GetNamedItem("rotation") != null)
                                {
                                    buttonNode.Attributes.GetNamedItem("rotation").InnerText = "";
                                }

                                if (buttonNode.Attributes.GetNamedItem("autoexec") != null)
                                {
                                    buttonNode.Attributes.GetNamedItem("autoexec").InnerText = "";
                                }

                                if (buttonNode.Attributes.GetNamedItem("autoappear") != null)
                                {
                                    buttonNode.Attributes.GetNamedItem("autoappear").InnerText = "";
                                }

                                if (buttonNode.Attributes.GetNamedItem("autoexit") != null)
                                {
                                    buttonNode.Attributes.GetNamedItem("autoexit").InnerText = "";
                                }

                                if (buttonNode.Attributes.GetNamedItem("autoresume") != null)
                                {
                                    buttonNode.Attributes.GetNamedItem("autoresume").InnerText = "";
                                }

                                if (buttonNode.Attributes.GetNamedItem("touchTip") != null)
                                {
                                    buttonNode.Attributes.GetNamedItem("touchTip").InnerText = "";
                                }                                
                            }

                            // The device is appended at the end of the master devices list.
                            touchMasterXML.DocumentElement.SelectSingleNode("devices").AppendChild(newDeviceNode);
                        }

                        // Both documents are saved once per activity, so a file with N activities
                        // causes N saves of each.
                        XmlSaveConfig();
                        XmlSaveMasterConfig();

                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// checks for a device being present in our configuration.
        /// </summary>
        internal bool XmlDeviceExists(string device)
        {
            try
            {
                // Device existence is checked against the master device list. A name that breaks
                // the double-quoted XPath raises an exception, which is reported as false.
                return touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + device + "\"]") != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// checks for an activity in our configuration.
        /// </summary>
        internal bool XmlActivityExists(string activity)
        {
            try
            {
                // This check uses the master activity list, which records names only, so an
                // activity name in any location counts as present.
                return touchMasterXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\"]") != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// checks for an activity and location in our configuration.
        /// </summary>
        internal bool XmlActivityExistsForLocation(string activity, string location)
        {
            try
            {
                // Unlike XmlActivityExists, this query targets touchXML and needs both the name
                // and the location to match.
                return touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\" and @location=\"" + location + "\"]") != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// removes unused activity nodes in our configuration.
        /// </summary>
        internal void XmlCleanActivities()
        {
            try
            {
                // Master activities whose name no longer appears in any touchXML activity are
                // removed. Location plays no part in the match.
                XmlNodeList activityNodes = touchMasterXML.DocumentElement.SelectNodes("activities/activity");

                XmlNode parentActivityNode = touchMasterXML.DocumentElement.SelectSingleNode("activities");

                foreach (XmlNode activityNode in activityNodes)
                {
                    XmlNode activeNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityNode.Attributes.GetNamedItem("name").InnerText + "\"]");

                    if (activeNode == null)
                    {
                        // if not in our active config, delete it from the master config
                        parentActivityNode.RemoveChild(activityNode);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// checks for a location in our configuration.
        /// </summary>
        internal bool XmlLocationExists(string location)
        {
            try
            {
                return touchMasterXML.DocumentElement.SelectSingleNode("locations/location[@name=\"" + location + "\"]") != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// checks if any activity name exists in the location specified.
        /// </summary>
        internal int XmlAnyActivityExistsForLocation(string location)
        {
            // The result is a count, not a flag: 0 means that no activity in touchXML uses the
            // location.
            int count = 0;

            // An activity without a location attribute throws here, and the count gathered so far
            // is returned.
            try
            {
                foreach (XmlNode activityNode in touchXML.DocumentElement.SelectNodes("activities/activity"))
                {
                    if (activityNode.Attributes.GetNamedItem("location").InnerText == location)
                    {
                        count++;
                    }
                }
            }
            catch
            {
            }

            return count;
        }

        /// <summary>
        /// checks if a button exists for the given device in our configuration.
        /// </summary>
        internal bool XmlButtonExistsInDevice(string device, string button)
        {
            try
            {
                // This check queries the master device definitions, not the activities in
                // touchXML.
                return touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + device + "\"]/buttons/button[@name=\"" + button + "\"]") != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// checks if a button exists for an activity/location in our configuration.
        /// </summary>
        internal bool XmlButtonExistsInActivity(string activity, string location, string button)
        {
            try
            {
                // The // step searches every device of the matched activity for a button with that
                // name.
                return touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\" and @location=\"" + location + "\"]//buttons/button[@name=\"" + button + "\"]") != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// checks if a device button exists in any of our activities that include that device.
        /// </summary>
        internal bool XmlDeviceButtonExistsInAnyActivity(string button, string device)
        {
            try
            {
                // The leading // searches anywhere in touchXML, so a matching device in any
                // activity counts.
                return touchXML.DocumentElement.SelectSingleNode("//device[@name=\"" + device + "\"]/buttons/button[@name=\"" + button + "\"]") != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// gets an arraylist of all the button properties recorded in our master configuration.
        /// </summary>
        internal ArrayList XmlGetButtonPropertyNames()
        {
            // This method has no try, so XPath or save errors reach the caller.
            ArrayList propertyNames = new ArrayList();

            foreach (XmlNode propertyNode in touchMasterXML.DocumentElement.SelectNodes("properties/property"))
            {
                // Only non-empty property texts are returned. Empty property elements are deleted
                // as they are found.
                if (propertyNode.InnerText.Length > 0)
                {
                    propertyNames.Add(propertyNode.InnerText);
                }
                else
                {
                    // delete empty property nodes
                    touchMasterXML.DocumentElement.SelectSingleNode("properties").RemoveChild(propertyNode);

                    // The master config is saved after each empty property is removed, so N empty
                    // entries cause N saves.
                    XmlSaveMasterConfig();
                }
            }

            return propertyNames;
        }

        /// <summary>
        /// adds a new button property to our master configuration (from the cxmleditor).
        /// </summary>
        internal bool XmlAddNewButtonPropertyName(string name)
        {
            // The properties container is created when missing, and it is created before the
            // duplicate check.
            XmlNode propertiesNode = touchMasterXML.DocumentElement.SelectSingleNode("properties");

            if (propertiesNode == null)
            {
                propertiesNode = touchMasterXML.CreateElement("properties");

                touchMasterXML.DocumentElement.AppendChild(propertiesNode);
            }

            // The match compares the whole text of each property. Because the name sits inside
            // single quotes, a name containing an apostrophe breaks the XPath and throws to the
            // caller.
            XmlNode newPropertyNode = touchMasterXML.DocumentElement.SelectSingleNode("properties/property[.='" + name + "']");

            if (newPropertyNode != null)
            {
                // The message box is the only feedback for a duplicate name. The false result
                // tells the caller to ask for another one.
                MessageBox.Show("A property with that name already exists. Please enter a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            newPropertyNode = touchMasterXML.CreateElement("property");

            propertiesNode.AppendChild(newPropertyNode);

            newPropertyNode.InnerText = name;

            // A new property is saved at once, unlike the script editors below, which leave saving
            // to their callers.
            XmlSaveMasterConfig();

            return true;
        }

        /// <summary>
        /// Clears the javascript element of touchMasterXML but keeps the element itself. No save is
        /// made.
        /// </summary>
        internal void XmlRemoveScripts()
        {
            XmlNode jsNode = touchMasterXML.DocumentElement.SelectSingleNode("javascript");

            if (jsNode != null)
            {
                // RemoveAll removes both the attributes and the children, so every jsUrl, jsFile
                // and jsSource entry goes.
                jsNode.RemoveAll();
            }
        }

        /// <summary>
        /// Creates or updates one jsUrl entry by name inside the javascript element of
        /// touchMasterXML. No save is made.
        /// </summary>
        internal void XmlAddNewScriptUrl(string name, string url)
        {
            XmlNode jsNode = touchMasterXML.DocumentElement.SelectSingleNode("javascript");

            if (jsNode == null)
            {
                jsNode = touchMasterXML.CreateElement("javascript");

                touchMasterXML.DocumentElement.AppendChild(jsNode);
            }

            // An existing entry with the same name is reused, so a second call with that name only
            // replaces its URL.
            XmlNode jsUrlNode = touchMasterXML.DocumentElement.SelectSingleNode("javascript/jsUrl[@name='" + name + "']");

            if (jsUrlNode == null)
            {
                jsUrlNode = touchMasterXML.CreateElement("jsUrl");

                XmlAttribute xmlAttr1 = touchMasterXML.CreateAttribute("name");
                xmlAttr1.InnerText = name;

                jsUrlNode.Attributes.Append(xmlAttr1);

                jsNode.AppendChild(jsUrlNode);
            }

            // The URL is stored as the text of the element, which is where XmlGetCustomScriptUrls
            // reads it.
            jsUrlNode.InnerText = url;
        }

        /// <summary>
        /// Creates or updates one jsFile entry by name. A null name paired with a '^' path is first
        /// converted into a name and a file path under the config data folder.
        /// </summary>
        internal void XmlAddNewScriptFile(string name, string path)
        {
            // The path is split into two '^'-separated parts. The text after the first '/' in the
            // first part becomes the name, and the second part becomes a file name.
            if (name == null && path.Contains("^"))
            {
                // for loading from assembly
                string[] pathItems = path.Split('^');
                // The first part must contain '/', or index 1 is out of range and the call throws
                // to the caller.
                string[] pathFileParts = pathItems[0].Split('/');

                // A trailing backslash is added only when missing. With ConfigDataPath "D:\cfg"
                // and path "lib/a.js^b.js", the path becomes "D:\cfg\script\b.js" and the name
                // becomes "a.js".
                path = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "script\\" + pathItems[1];

                name = pathFileParts[1];
            }

            XmlNode jsNode = touchMasterXML.DocumentElement.SelectSingleNode("javascript");

            if (jsNode == null)
            {
                jsNode = touchMasterXML.CreateElement("javascript");

                touchMasterXML.DocumentElement.AppendChild(jsNode);
            }

            // As with URLs, an entry with the same name is reused and only its path is replaced.
            XmlNode jsFileNode = touchMasterXML.DocumentElement.SelectSingleNode("javascript/jsFile[@name='" + name + "']");

            if (jsFileNode == null)
            {
                jsFileNode = touchMasterXML.CreateElement("jsFile");

                XmlAttribute xmlAttr2 = touchMasterXML.CreateAttribute("name");
                xmlAttr2.InnerText = name;

                jsFileNode.Attributes.Append(xmlAttr2);

                jsNode.AppendChild(jsFileNode);
            }

            jsFileNode.InnerText = path;
        }

        /// <summary>
        /// Creates or updates one jsSource entry by name, with the source text as its content. No
        /// save is made.
        /// </summary>
        internal void XmlAddNewScriptSource(string name, string source)
        {
            XmlNode jsNode = touchMasterXML.DocumentElement.SelectSingleNode("javascript");

            if (jsNode == null)
            {
                jsNode = touchMasterXML.CreateElement("javascript");

                touchMasterXML.DocumentElement.AppendChild(jsNode);
            }

            // The name sits inside single quotes in the XPath, so an apostrophe in it breaks the
            // query.
            XmlNode jsSourceNode = touchMasterXML.DocumentElement.SelectSingleNode("javascript/jsSource[@name='" + name + "']");

            if (jsSourceNode == null)
            {
                jsSourceNode = touchMasterXML.CreateElement("jsSource");

                XmlAttribute xmlAttr1 = touchMasterXML.CreateAttribute("name");
                xmlAttr1.InnerText = name;

                jsSourceNode.Attributes.Append(xmlAttr1);

                jsNode.AppendChild(jsSourceNode);
            }

            jsSourceNode.InnerText = source;
        }

        /// <summary>
        /// Adds a jsSource entry marked internal="true" and leaves its text empty.
        /// </summary>
        internal void XmlAddInternalScript(string name)
        {
            XmlNode jsNode = touchMasterXML.DocumentElement.SelectSingleNode("javascript");

            if (jsNode == null)
            {
                jsNode = touchMasterXML.CreateElement("javascript");

                touchMasterXML.DocumentElement.AppendChild(jsNode);
            }

            // Unlike XmlAddNewScriptSource, no lookup by name is made, so each call appends
            // another entry.
            XmlNode jsSourceNode = touchMasterXML.CreateElement("jsSource");

            XmlAttribute xmlAttr1 = touchMasterXML.CreateAttribute("name");
            xmlAttr1.InnerText = name;

            jsSourceNode.Attributes.Append(xmlAttr1);

            XmlAttribute xmlAttr2 = touchMasterXML.CreateAttribute("internal");
            xmlAttr2.InnerText = "true";

            jsSourceNode.Attributes.Append(xmlAttr2);

            jsNode.AppendChild(jsSourceNode);
        }

        /// <summary>
        /// Returns each jsUrl as a two-element string array holding the name and then the URL.
        /// </summary>
        internal ArrayList XmlGetCustomScriptUrls()
        {
            ArrayList scriptValues = new ArrayList();

            XmlNode jsNode = touchMasterXML.DocumentElement.SelectSingleNode("javascript");

            if (jsNode != null)
            {
                // The // in the XPath searches the whole master document, not only the javascript
                // element. That element only gates whether any search happens.
                foreach (XmlNode childNode in jsNode.SelectNodes("//jsUrl"))
                {
                    // Entries with empty text or without a name attribute are skipped.
                    if (childNode.InnerText != "" && childNode.Attributes.GetNamedItem("name") != null)
                    {
                        string[] nameAndValue = { childNode.Attributes.GetNamedItem("name").InnerText, childNode.InnerText };

                        scriptValues.Add(nameAndValue);
                    }
                }
            }

            return scriptValues;
        }

        /// <summary>
        /// Returns each jsFile as a two-element string array holding the name and then the path.
        /// </summary>
        internal ArrayList XmlGetCustomScriptFiles()
        {
            ArrayList scriptValues = new ArrayList();

            XmlNode jsNode = touchMasterXML.DocumentElement.SelectSingleNode("javascript");

            if (jsNode != null)
            {
                // As with URLs, this query searches the whole document and skips entries with
                // empty text or no name.
                foreach (XmlNode childNode in jsNode.SelectNodes("//jsFile"))
                {
                    if (childNode.InnerText != "" && childNode.Attributes.GetNamedItem("name") != null)
                    {
                        string[] nameAndValue = { childNode.Attributes.GetNamedItem("name").InnerText, childNode.InnerText };

                        scriptValues.Add(nameAndValue);
                    }
                }
            }

            return scriptValues;
        }
    }
}
