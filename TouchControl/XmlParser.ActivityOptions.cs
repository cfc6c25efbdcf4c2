/*
 * Edits and reads the XML configuration of devices, buttons and activities. Three documents are
 * involved. touchMasterXML holds device and button definitions plus locations and activity types.
 * touchXML holds per-location activities, each with its own copies of devices and buttons. holdXML
 * is optional and gets the same activity edits when it is loaded, but these methods never save it.
 * Most activity setters use the shared activityName and locationName fields to find the current
 * activity, change touchXML and save it, and then mirror the change into holdXML; button edits
 * start from the master definition and then reach every copy.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Ionic.Zip;

namespace TouchControl
{
    partial class XmlParser
    {
        /// <summary>
        /// Appends a new button definition to the named device in the master config and saves it.
        /// The button gets a code child with the given code, a lowercased type, and a linkActivity.
        /// Every other layout attribute is created with an empty value. If no device has that name,
        /// the buttons node is null, the append throws, and the exception goes to the caller.
        /// </summary>
        internal void XmlAddImportButton(string deviceName, string buttonName, string buttonType, string buttonLinkActivity, string code, string remoteHost = "", string remotePort = "")
        {

            try
            {

                //add to master
                XmlNode buttons;
                // The XPath selects the buttons container of the device whose name attribute
                // equals deviceName, e.g. devices/device[@name="TV"]/buttons.
                buttons = touchMasterXML.DocumentElement.
                    SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons");

                //create subelements
                XmlElement button = touchMasterXML.CreateElement("button");

                // The code is stored as the text of a child element, not as an attribute;
                // XmlGetLearnedCode later reads it back through this "code" child.
                XmlElement code1 = touchMasterXML.CreateElement("code");
                code1.InnerText = code;

                XmlAttribute name = touchMasterXML.CreateAttribute("name");
                name.InnerText = buttonName;

                XmlAttribute type = touchMasterXML.CreateAttribute("type");
                // The type is stored in lower case here, while XmlEditButton later writes it as
                // given; code that compares types in this file lowercases it first, so both forms
                // match.
                type.InnerText = buttonType.ToLower();

                XmlAttribute top = touchMasterXML.CreateAttribute("top");
                // Layout and behaviour attributes are created even when empty, because other
                // methods cast GetNamedItem results and set InnerText directly: for example,
                // XmlEditButton writes linkActivity and repeat, and XmlGetIrRepeat reads repeat,
                // without checking for a missing attribute.
                top.InnerText = "";

                XmlAttribute left = touchMasterXML.CreateAttribute("left");
                left.InnerText = "";

                XmlAttribute textPosition = touchMasterXML.CreateAttribute("textPosition");
                textPosition.InnerText = "";

                XmlAttribute textSize = touchMasterXML.CreateAttribute("textSize");
                textSize.InnerText = "";

                XmlAttribute textColor = touchMasterXML.CreateAttribute("textColor");
                textColor.InnerText = "";

                XmlAttribute width = touchMasterXML.CreateAttribute("width");
                width.InnerText = "";

                XmlAttribute height = touchMasterXML.CreateAttribute("height");
                height.InnerText = "";

                XmlAttribute delay = touchMasterXML.CreateAttribute("delay");
                delay.InnerText = "";

                XmlAttribute buttonPack = touchMasterXML.CreateAttribute("buttonPack");
                buttonPack.InnerText = "";

                XmlAttribute buttonFile = touchMasterXML.CreateAttribute("buttonFile");
                buttonFile.InnerText = "";

                XmlAttribute altButtonFile = touchMasterXML.CreateAttribute("altButtonFile");
                altButtonFile.InnerText = "";

                XmlAttribute linkActivity = touchMasterXML.CreateAttribute("linkActivity");
                linkActivity.InnerText = buttonLinkActivity;

                XmlAttribute repeat = touchMasterXML.CreateAttribute("repeat");
                // New buttons start with a repeat count of "2".
                repeat.InnerText = "2";

                XmlAttribute interval = touchMasterXML.CreateAttribute("interval");
                // The interval is written with a dot as decimal separator, the same form that
                // XmlEditButton produces by turning commas into dots.
                interval.InnerText = "0.1";

                XmlAttribute rotation = touchMasterXML.CreateAttribute("rotation");
                rotation.InnerText = "";

                XmlAttribute autoexec = touchMasterXML.CreateAttribute("autoexec");
                autoexec.InnerText = "";

                XmlAttribute autoappear = touchMasterXML.CreateAttribute("autoappear");
                autoappear.InnerText = "";

                XmlAttribute autoexit = touchMasterXML.CreateAttribute("autoexit");
                autoexit.InnerText = "";

                XmlAttribute autoresume = touchMasterXML.CreateAttribute("autoresume");
                autoresume.InnerText = "";

                XmlAttribute icon = touchMasterXML.CreateAttribute("icon");
                icon.InnerText = "";

                XmlAttribute remoteHost1 = null;
                XmlAttribute remotePort1 = null;
                // Remote host and port are kept only for types whose lowercased name starts with
                // one of these six prefixes. For example, "HTTPGet" lowercases to "httpget" and
                // matches "http", so it gets both attributes, while "ir" gets neither. The value
                // passed in is used even when it is the empty default.
                if (buttonType.ToLower().StartsWith("et") || buttonType.ToLower().StartsWith("gc") || buttonType.ToLower().StartsWith("trans") || buttonType.ToLower().StartsWith("http")
                    || buttonType.ToLower().StartsWith("client") || buttonType.ToLower().StartsWith("listen"))
                {
                    remoteHost1 = touchMasterXML.CreateAttribute("remoteHost");
                    remoteHost1.InnerText = remoteHost;

                    remotePort1 = touchMasterXML.CreateAttribute("remotePort");
                    remotePort1.InnerText = remotePort;
                }

                // The touchTip attribute is created empty, like the layout attributes above.
                XmlAttribute tips = touchMasterXML.CreateAttribute("touchTip");
                tips.InnerText = "";

                //append attributes to button element
                button.Attributes.Append(name);
                // Attributes are appended in a fixed order, and that order is the one they have
                // when the document is saved.
                button.Attributes.Append(type);
                button.Attributes.Append(top);
                button.Attributes.Append(left);
                button.Attributes.Append(textPosition);
                button.Attributes.Append(textSize);
                button.Attributes.Append(textColor);
                button.Attributes.Append(width);
                button.Attributes.Append(height);
                button.Attributes.Append(delay);
                button.Attributes.Append(buttonPack);
                button.Attributes.Append(buttonFile);
                button.Attributes.Append(altButtonFile);
                button.Attributes.Append(linkActivity);
                button.Attributes.Append(repeat);
                button.Attributes.Append(interval);
                button.Attributes.Append(rotation);
                button.Attributes.Append(autoexec);
                button.Attributes.Append(autoappear);
                button.Attributes.Append(autoexit);
                button.Attributes.Append(autoresume);
                button.Attributes.Append(icon);
                // This condition must stay identical to the one above. remoteHost1 and remotePort1
                // are only created in that branch, so appending under a wider condition would pass
                // null references.
                if (buttonType.ToLower().StartsWith("et") || buttonType.ToLower().StartsWith("gc") || buttonType.ToLower().StartsWith("trans") || buttonType.ToLower().StartsWith("http")
                    || buttonType.ToLower().StartsWith("client") || buttonType.ToLower().StartsWith("listen"))
                {
                    button.Attributes.Append(remoteHost1);
                    button.Attributes.Append(remotePort1);
                }
                // touchTip is appended last, after the optional remote attributes.
                button.Attributes.Append(tips);

                //append subelements to button element
                button.AppendChild(code1);

                //append button to button folder
                buttons.AppendChild(button);

                //save config
                XmlSaveMasterConfig();
            }
            catch (Exception e)
            {
                // Any failure while building or saving the button is passed on to the caller.
                throw e;
            }

        }

        /// <summary>
        /// Renames and retypes a button in three places: first the master definition, then every
        /// copy of it in touchXML activities, then every copy in holdXML. The master and touch
        /// documents are saved; holdXML is not. The method returns true when the layout designer is
        /// visible and showing an activity that contains this device, so the caller knows to
        /// repaint.
        /// </summary>
        internal bool XmlEditButton(string deviceName, string oldButtonName, string newButtonName, string buttonType, 
            string buttonLinkActivity, string repeatInterval, string irRepeat, string buttonText, string buttonHtml, 
            string oldButtonType, string voiceText, string varImage)
        {
            // This stays false unless the touch-config loop finds the device in the activity that
            // is open in the designer.
            bool repaintNeeded=false;
            try
            {
                //for master config
                XmlNode button = touchMasterXML.DocumentElement.
                    SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + oldButtonName.Replace("\"","") + "\"]");
                // If the master has no such button, the master edits are skipped. The touch and
                // hold copies are still searched and updated, and XmlSaveConfig still runs.
                if (button != null)
                {

                    // These helpers find the button by oldButtonName, so they must run before the
                    // name attribute below is changed to newButtonName; after the rename they
                    // would not find it.
                    XmlSetButtonText(deviceName, oldButtonName, buttonText, false);
                    // The exact text "[<html>]" means the button shows HTML. The HTML text is then
                    // stored; for any other text, a stored HTML text is removed.
                    if (buttonText == "[<html>]")
                    {
                        XmlSetButtonHtmlText(deviceName, oldButtonName, buttonHtml, false);
                    }
                    else
                    {
                        XmlRemoveButtonHtmlText(deviceName, oldButtonName, false);
                    }
                    XmlSetButtonVoiceText(deviceName, oldButtonName, voiceText, false);
                    XmlSetButtonVarImage(deviceName, oldButtonName, varImage, false);

                    //change values
                    ((XmlAttribute)button.Attributes.GetNamedItem("name")).InnerText = newButtonName;
                    ((XmlAttribute)button.Attributes.GetNamedItem("type")).InnerText = buttonType;
                    ((XmlAttribute)button.Attributes.GetNamedItem("linkActivity")).InnerText = buttonLinkActivity;
                    // If the button has no interval attribute, one is created and appended, so the
                    // assignment below always has a target.
                    XmlAttribute interval = ((XmlAttribute)button.Attributes.GetNamedItem("interval"));
                    if (interval == null)
                    {
                        interval = touchMasterXML.CreateAttribute("interval");
                        button.Attributes.Append(interval);
                    }
                    // Commas become dots, e.g. "0,5" is stored as "0.5", so the stored interval
                    // uses a dot whatever decimal separator the input had.
                    interval.InnerText = repeatInterval.Replace(',', '.');
                    // An empty irRepeat leaves the existing repeat value untouched; any other
                    // value replaces it.
                    if (irRepeat != "")
                    {
                        ((XmlAttribute)button.Attributes.GetNamedItem("repeat")).InnerText = irRepeat;
                    }
                    
                    // For these four types the stored code is cleared. The comparison is an exact
                    // match on the lowercased type, unlike the prefix test in XmlAddImportButton.
                    if (buttonType.ToLower() == "link" || buttonType.ToLower() == "client"
                        || buttonType.ToLower() == "listen" || buttonType.ToLower() == "script")
                    {
                        button.SelectSingleNode("code").InnerText = "";
                    }
                    // Other buttons refer to a group button through a group attribute of the form
                    // "device^button". When a group is renamed, every such reference anywhere in
                    // the document ("//") is rewritten. For example, renaming group "Inputs" on
                    // device "TV" to "Sources" changes group="TV^Inputs" to "TV^Sources". Double
                    // quotes are stripped from the names, as in the button lookups.
                    if (buttonType.ToLower() == "group" && oldButtonName != newButtonName)
                    {
                        foreach (XmlNode node in touchMasterXML.DocumentElement.SelectNodes("//buttons/button[@group=\""
                            +deviceName+"^"+oldButtonName.Replace("\"", "") + "\"]"))
                        {
                            node.Attributes.GetNamedItem("group").InnerText = deviceName + "^" + newButtonName.Replace("\"", "");
                        }
                    }

                    //save config
                    XmlSaveMasterConfig();
                }

                //for touch config
                foreach (XmlNode activity in touchXML.DocumentElement.SelectNodes("activities/activity"))
                {
                    // Each activity may contain its own copy of the device; activities without it
                    // are skipped.
                    XmlNode device = activity.SelectSingleNode("device[@name=\"" + deviceName + "\"]");
                    if (device != null)
                    {
                        // Every button in this device copy that carries the old name is updated,
                        // not only the first one.
                        foreach (XmlNode allButton in device.SelectNodes(
                            "buttons/button[@name=\""+oldButtonName.Replace("\"","")+"\"]"))
                        {
                            ((XmlAttribute)allButton.Attributes.GetNamedItem("name")).InnerText = newButtonName;
                            ((XmlAttribute)allButton.Attributes.GetNamedItem("type")).InnerText = buttonType;
                            // This test is true unless the button is a group and was a group
                            // before. So group buttons that stay groups keep the linkActivity and
                            // interval of each activity copy, while every other case takes the new
                            // values. Example: a group turned into "ir" is overwritten, but a
                            // group that remains a group is not.
                            if (buttonType.ToLower() != "group" ||
                                (buttonType.ToLower() == "group" && oldButtonType.ToLower() != "group"))
                            {
                                ((XmlAttribute)allButton.Attributes.GetNamedItem("linkActivity")).InnerText = buttonLinkActivity;
                                XmlAttribute allInterval = ((XmlAttribute)allButton.Attributes.GetNamedItem("interval"));
                                if (allInterval == null)
                                {
                                    allInterval = touchXML.CreateAttribute("interval");
                                    allButton.Attributes.Append(allInterval);
                                }
                                allInterval.InnerText = repeatInterval.Replace(',', '.');
                            }
                            if (irRepeat != "")
                            {
                                ((XmlAttribute)allButton.Attributes.GetNamedItem("repeat")).InnerText = irRepeat;
                            }

                            if (buttonType.ToLower() == "link" || buttonType.ToLower() == "client"
                                || buttonType.ToLower() == "listen" || buttonType.ToLower() == "script")
                            {
                                allButton.SelectSingleNode("code").InnerText = "";
                            }
                            
                            // This scan runs again for each matching button copy. After the first
                            // pass no group attribute still holds the old "device^name" value, so
                            // later passes find nothing to change.
                            if (buttonType.ToLower() == "group" && oldButtonName != newButtonName)
                            {
                                foreach (XmlNode node in touchXML.DocumentElement.SelectNodes("//buttons/button[@group=\""
                                    +deviceName+"^"+oldButtonName.Replace("\"", "") + "\"]"))
                                {
                                    node.Attributes.GetNamedItem("group").InnerText = deviceName + "^" + newButtonName.Replace("\"", "");
                                }
                            }
                        }
                        // Only the activity name is compared with the one open in the designer,
                        // not its location, so a same-named activity at another location also sets
                        // repaintNeeded.
                        if (DeviceConfig.instance.designerVisible==true &&
                            DeviceLayout.instance.ActivityName==activity.Attributes.GetNamedItem("name").InnerText)
                        {
                            repaintNeeded = true;
                        }
                    }
                }
                // The touch config is saved even when no activity held the device.
                XmlSaveConfig();

                // holdXML is optional. When present, its activities get exactly the same edits as
                // touchXML, but it is not saved here.
                if (holdXML != null)
                {
                    foreach (XmlNode activity in holdXML.DocumentElement.SelectNodes("activities/activity"))
                    {
                        XmlNode device = activity.SelectSingleNode("device[@name=\"" + deviceName + "\"]");
                        if (device != null)
                        {
                            foreach (XmlNode allButton in device.SelectNodes(
                                "buttons/button[@name=\"" + oldButtonName.Replace("\"", "") + "\"]"))
                            {
                                ((XmlAttribute)allButton.Attributes.GetNamedItem("name")).InnerText = newButtonName;
                                ((XmlAttribute)allButton.Attributes.GetNamedItem("type")).InnerText = buttonType;
                                if (buttonType.ToLower() != "group" ||
                                    (buttonType.ToLower() == "group" && oldButtonType.ToLower() != "group"))
                                {
                                    ((XmlAttribute)allButton.Attributes.GetNamedItem("linkActivity")).InnerText = buttonLinkActivity;
                                    XmlAttribute allInterval = ((XmlAttribute)allButton.Attributes.GetNamedItem("interval"));
                                    if (allInterval == null)
                                    {
                                        allInterval = holdXML.CreateAttribute("interval");
                                        allButton.Attributes.Append(allInterval);
                                    }
                                    allInterval.InnerText = repeatInterval.Replace(',', '.');
                                }
                                if (irRepeat != "")
                                {
                                    ((XmlAttribute)allButton.Attributes.GetNamedItem("repeat")).InnerText = irRepeat;
                                }

                                if (buttonType.ToLower() == "link" || buttonType.ToLower() == "client"
                                    || buttonType.ToLower() == "listen" || buttonType.ToLower() == "script")
                                {
                                    allButton.SelectSingleNode("code").InnerText = "";
                                }

                                if (buttonType.ToLower() == "group" && oldButtonName != newButtonName)
                                {
                                    foreach (XmlNode node in holdXML.DocumentElement.SelectNodes("//buttons/button[@group=\""
                                        +deviceName+"^"+oldButtonName.Replace("\"", "") + "\"]"))
                                    {
                                        node.Attributes.GetNamedItem("group").InnerText = deviceName + "^" + newButtonName.Replace("\"", "");
                                    }
                                }
                            }
                            
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            // The caller decides whether to repaint from this flag; it reflects only touchXML
            // activities.
            return repaintNeeded;
        }

        /// <summary>
        /// Removes, from every activity in the touch config, the buttons whose group attribute
        /// starts with "deviceName^". The master and hold documents are not touched.
        /// </summary>
        internal void XmlRemoveGroupButtonsForDevice(string deviceName)
        {
            // Any failure while removing buttons or saving is passed on to the caller.
            try
            {
                //for touch config
                foreach (XmlNode activity in touchXML.DocumentElement.SelectNodes("activities/activity"))
                {
                    // starts-with with the "^" included limits the match to this device. For
                    // example, deviceName "TV" matches group="TV^Inputs" but not "TVRoom^Inputs".
                    // The literal is wrapped in single quotes here, unlike the double-quoted
                    // literals elsewhere.
                    foreach (XmlNode button in activity.SelectNodes("device/buttons/button[starts-with(@group,'"+deviceName+"^')]"))
                    {
                        button.ParentNode.RemoveChild(button);
                    }
                }
                // The touch config is saved once, after every activity has been processed.
                XmlSaveConfig();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Deletes the device definition from the master config, then deletes the device from every
        /// activity in the touch config. holdXML is left as it is.
        /// </summary>
        internal void XmlRemoveDevice(string deviceName)
        {
            try
            {
                //for master config
                XmlNode devices = touchMasterXML.DocumentElement.
                    SelectSingleNode("devices");
                if (devices != null)
                {
                    // The device is looked up only inside the devices container; if the master has
                    // no devices node at all, the master step is skipped.
                    XmlNode device = devices.SelectSingleNode("device[@name=\"" + deviceName + "\"]");
                    if (device != null)
                    {
                        //remove device
                        devices.RemoveChild(device);

                        //save master config
                        XmlSaveMasterConfig();

                        //refresh device list
                        XmlLoadAllDevices(true);
                        
                    }
                }
                //for touch config
                foreach (XmlNode activity in touchXML.DocumentElement.SelectNodes("activities/activity"))
                {
                    // Each activity holds at most the one device node selected here;
                    // SelectSingleNode returns the first match.
                    XmlNode device = activity.SelectSingleNode("device[@name=\"" + deviceName + "\"]");
                    if (device != null)
                    {
                        //remove device
                        activity.RemoveChild(device);
                    }
                }
                // The touch config is saved even when no activity held the device.
                XmlSaveConfig();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Marks the current activity, chosen by the activityName and locationName fields, as
        /// active in touchXML and holdXML.
        /// </summary>
        internal void XmlActivateActivity()
        {
            try
            {
                //for touch config
                XmlNode activity = touchXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" +activityName + "\" and @location=\"" +locationName+"\"]");
                if (activity != null)
                {
                    // Unlike the setters below, this writes to an existing "active" attribute and
                    // never creates one; the activity must already carry it, or the null result
                    // throws and the exception reaches the caller.
                    activity.Attributes.GetNamedItem("active").InnerText="yes";
                    XmlSaveConfig();
                }

                // The hold copy is updated in memory only; it is not saved here.
                if (holdXML != null)
                {
                    XmlNode holdActivity = holdXML.DocumentElement.
                        SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                    if (holdActivity != null)
                    {
                        holdActivity.Attributes.GetNamedItem("active").InnerText = "yes";
                    }
                }
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Sets mousekeyboard="yes" on the current activity, creating the attribute if it is
        /// absent. The touch config is saved, and the hold copy is changed in memory only.
        /// </summary>
        internal void XmlActivateMouseKeyboardActivity()
        {
            try
            {
                XmlNode activity = touchXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" +activityName + "\" and @location=\"" +locationName+"\"]");
                if (activity != null)
                {
                    // GetNamedItem returns null when the attribute is absent, and that case leads
                    // to creating it.
                    XmlAttribute mousekeyboard = ((XmlAttribute)activity.Attributes.GetNamedItem("mousekeyboard"));
                    if (mousekeyboard == null)
                    {
                        mousekeyboard = touchXML.CreateAttribute("mousekeyboard");
                        activity.Attributes.Append(mousekeyboard);
                    }
                    mousekeyboard.InnerText = "yes";
                    XmlSaveConfig();
                }

                // The same change is mirrored into holdXML when it is loaded.
                if (holdXML != null)
                {
                    XmlNode holdActivity = holdXML.DocumentElement.
                        SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                    if (holdActivity != null)
                    {
                        XmlAttribute mousekeyboard = ((XmlAttribute)holdActivity.Attributes.GetNamedItem("mousekeyboard"));
                        if (mousekeyboard == null)
                        {
                            mousekeyboard = holdXML.CreateAttribute("mousekeyboard");
                            holdActivity.Attributes.Append(mousekeyboard);
                        }
                        mousekeyboard.InnerText = "yes";
                    }
                }
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes "yes" or "no" to the current activity's scale attribute. XmlSetZoomWIdth uses the
        /// same attribute, so these two calls overwrite each other: zoom on followed by scaling off
        /// leaves "no".
        /// </summary>
        internal void XmlSetIpadScaling(bool scale)
        {
            try
            {
                // The activity is matched by both name and location, so a same-named activity at
                // another location is left alone.
                XmlNode activity = touchXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" +activityName + "\" and @location=\"" +locationName+"\"]");
                if (activity != null)
                {
                    XmlAttribute scaleDevice = ((XmlAttribute)activity.Attributes.GetNamedItem("scale"));
                    if (scaleDevice == null)
                    {
                        scaleDevice = touchXML.CreateAttribute("scale");
                        activity.Attributes.Append(scaleDevice);
                    }
                    // Only these two values are written here; "width" comes from XmlSetZoomWIdth.
                    if (scale == true)
                    {
                        scaleDevice.InnerText = "yes";
                    }
                    else
                    {
                        scaleDevice.InnerText = "no";
                    }
                    XmlSaveConfig();
                }

                // The hold copy gets the same value but is not saved here.
                if (holdXML != null)
                {
                    XmlNode holdActivity = holdXML.DocumentElement.
                        SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                    if (holdActivity != null)
                    {
                        XmlAttribute scaleDevice = ((XmlAttribute)holdActivity.Attributes.GetNamedItem("scale"));
                        if (scaleDevice == null)
                        {
                            scaleDevice = holdXML.CreateAttribute("scale");
                            holdActivity.Attributes.Append(scaleDevice);
                        }
                        if (scale == true)
                        {
                            scaleDevice.InnerText = "yes";
                        }
                        else
                        {
                            scaleDevice.InnerText = "no";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes "width" when zoom is true and "no" otherwise. It uses the same scale attribute as
        /// XmlSetIpadScaling, e.g. scaling on gives "yes", and a later zoom on replaces it with
        /// "width".
        /// </summary>
        internal void XmlSetZoomWIdth(bool zoom)
        {
            try
            {
                XmlNode activity = touchXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                if (activity != null)
                {
                    // The attribute is created on first use and then reused on later calls.
                    XmlAttribute scaleDevice = ((XmlAttribute)activity.Attributes.GetNamedItem("scale"));
                    if (scaleDevice == null)
                    {
                        scaleDevice = touchXML.CreateAttribute("scale");
                        activity.Attributes.Append(scaleDevice);
                    }
                    if (zoom == true)
                    {
                        scaleDevice.InnerText = "width";
                    }
                    else
                    {
                        scaleDevice.InnerText = "no";
                    }
                    XmlSaveConfig();
                }

                // The hold copy gets the same value but is not saved here.
                if (holdXML != null)
                {
                    XmlNode holdActivity = holdXML.DocumentElement.
                        SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                    if (holdActivity != null)
                    {
                        XmlAttribute scaleDevice = ((XmlAttribute)holdActivity.Attributes.GetNamedItem("scale"));
                        if (scaleDevice == null)
                        {
                            scaleDevice = holdXML.CreateAttribute("scale");
                            holdActivity.Attributes.Append(scaleDevice);
                        }
                        if (zoom == true)
                        {
                            scaleDevice.InnerText = "width";
                        }
                        else
                        {
                            scaleDevice.InnerText = "no";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes "yes" or "no" to the safeArea attribute of the current activity in touchXML,
        /// which is saved, and in holdXML, which is not.
        /// </summary>
        internal void XmlSetSafeArea(bool safe)
        {
            try
            {
                XmlNode activity = touchXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                if (activity != null)
                {
                    // A missing attribute is created first, so the call works on activities that
                    // never had it.
                    XmlAttribute safeDevice = ((XmlAttribute)activity.Attributes.GetNamedItem("safeArea"));
                    if (safeDevice == null)
                    {
                        safeDevice = touchXML.CreateAttribute("safeArea");
                        activity.Attributes.Append(safeDevice);
                    }
                    if (safe == true)
                    {
                        safeDevice.InnerText = "yes";
                    }
                    else
                    {
                        safeDevice.InnerText = "no";
                    }
                    XmlSaveConfig();
                }

                // The hold copy is updated in memory only.
                if (holdXML != null)
                {
                    XmlNode holdActivity = holdXML.DocumentElement.
                        SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                    if (holdActivity != null)
                    {
                        XmlAttribute safeDevice = ((XmlAttribute)holdActivity.Attributes.GetNamedItem("safeArea"));
                        if (safeDevice == null)
                        {
                            safeDevice = holdXML.CreateAttribute("safeArea");
                            holdActivity.Attributes.Append(safeDevice);
                        }
                        if (safe == true)
                        {
                            safeDevice.InnerText = "yes";
                        }
                        else
                        {
                            safeDevice.InnerText = "no";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes "yes" or "no" to the shadows attribute of the current activity, creating it if
        /// needed. The touch config is saved; the hold copy is changed in memory.
        /// </summary>
        internal void XmlSetActivityShadows(bool shadows)
        {
            try
            {
                XmlNode activity = touchXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                if (activity != null)
                {
                    // The lookup and creation follow the same pattern as the other activity flags
                    // in this file.
                    XmlAttribute shadow = ((XmlAttribute)activity.Attributes.GetNamedItem("shadows"));
                    if (shadow == null)
                    {
                        shadow = touchXML.CreateAttribute("shadows");
                        activity.Attributes.Append(shadow);
                    }
                    if (shadows == true)
                    {
                        shadow.InnerText = "yes";
                    }
                    else
                    {
                        shadow.InnerText = "no";
                    }
                    XmlSaveConfig();
                }

                // The hold copy is updated in memory only.
                if (holdXML != null)
                {
                    XmlNode holdActivity = holdXML.DocumentElement.
                        SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                    if (holdActivity != null)
                    {
                        XmlAttribute shadow = ((XmlAttribute)holdActivity.Attributes.GetNamedItem("shadows"));
                        if (shadow == null)
                        {
                            shadow = holdXML.CreateAttribute("shadows");
                            holdActivity.Attributes.Append(shadow);
                        }
                        if (shadows == true)
                        {
                            shadow.InnerText = "yes";
                        }
                        else
                        {
                            shadow.InnerText = "no";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Writes "yes" or "no" to the haptics attribute of the current activity, creating it if
        /// needed. The touch config is saved; the hold copy is changed in memory.
        /// </summary>
        internal void XmlSetActivityHaptics(bool haptics)
        {
            try
            {
                XmlNode activity = touchXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                if (activity != null)
                {
                    // A null result means the activity has no haptics attribute yet.
                    XmlAttribute haptic = ((XmlAttribute)activity.Attributes.GetNamedItem("haptics"));
                    if (haptic == null)
                    {
                        haptic = touchXML.CreateAttribute("haptics");
                        activity.Attributes.Append(haptic);
                    }
                    if (haptics == true)
                    {
                        haptic.InnerText = "yes";
                    }
                    else
                    {
                        haptic.InnerText = "no";
                    }
                    XmlSaveConfig();
                }

                // The hold copy is updated in memory only.
                if (holdXML != null)
                {
                    XmlNode holdActivity = holdXML.DocumentElement.
                        SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                    if (holdActivity != null)
                    {
                        XmlAttribute haptic = ((XmlAttribute)holdActivity.Attributes.GetNamedItem("haptics"));
                        if (haptic == null)
                        {
                            haptic = holdXML.CreateAttribute("haptics");
                            holdActivity.Attributes.Append(haptic);
                        }
                        if (haptics == true)
                        {
                            haptic.InnerText = "yes";
                        }
                        else
                        {
                            haptic.InnerText = "no";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Sets the index attribute of a location in the master config, creating it if absent.
        /// Nothing is saved here; the change stays in memory until another call saves the master
        /// config.
        /// </summary>
        internal void XmlSetLocationIndex(string location, string index)
        {
            try
            {
                // The location is matched by name only.
                XmlNode loc = touchMasterXML.DocumentElement.
                    SelectSingleNode("locations/location[@name=\"" + location + "\"]");
                if (loc != null)
                {
                    XmlAttribute locn = ((XmlAttribute)loc.Attributes.GetNamedItem("index"));
                    if (locn == null)
                    {
                        locn = touchMasterXML.CreateAttribute("index");
                        loc.Attributes.Append(locn);
                    }
                    locn.InnerText = index;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Sets the index attribute of the activity given by the location and activity arguments,
        /// not by the shared fields. Like XmlSetLocationIndex, this does not save.
        /// </summary>
        internal void XmlSetActivityIndex(string location, string activity, string index)
        {
            try
            {
                // If no activity matches both name and location, nothing changes.
                XmlNode act = touchXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" + activity + "\" and @location=\"" + location + "\"]");
                if (act != null)
                {
                    XmlAttribute acti = ((XmlAttribute)act.Attributes.GetNamedItem("index"));
                    if (acti == null)
                    {
                        acti = touchXML.CreateAttribute("index");
                        act.Attributes.Append(acti);
                    }
                    acti.InnerText = index;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Stores the device type of the current activity in three places. In the master config,
        /// the activity is matched by name alone. In touchXML and holdXML it is matched by name and
        /// location. The master and touch configs are saved; holdXML is not.
        /// </summary>
        internal void XmlSetActivityDeviceType(string type)
        {
            try
            {
                // The master activity list has no location filter, so the first activity with this
                // name gets the type.
                XmlNode actMaster = touchMasterXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" + activityName + "\"]");
                if (actMaster != null)
                {
                    XmlAttribute actMasterType = ((XmlAttribute)actMaster.Attributes.GetNamedItem("deviceType"));
                    if (actMasterType == null)
                    {
                        actMasterType = touchMasterXML.CreateAttribute("deviceType");
                        actMaster.Attributes.Append(actMasterType);
                    }
                    actMasterType.InnerText = type;
                    XmlSaveMasterConfig();
                }

                // The touch config copy is updated and saved separately from the master.
                XmlNode act = touchXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                if (act != null)
                {
                    XmlAttribute actType = ((XmlAttribute)act.Attributes.GetNamedItem("deviceType"));
                    if (actType == null)
                    {
                        actType = touchXML.CreateAttribute("deviceType");
                        act.Attributes.Append(actType);
                    }
                    actType.InnerText = type;
                    XmlSaveConfig();
                }
                // The hold copy is updated in memory only.
                if (holdXML != null)
                {
                    XmlNode holdAct = holdXML.DocumentElement.
                        SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                    if (holdAct != null)
                    {
                        XmlAttribute holdActType = ((XmlAttribute)holdAct.Attributes.GetNamedItem("deviceType"));
                        if (holdActType == null)
                        {
                            holdActType = holdXML.CreateAttribute("deviceType");
                            holdAct.Attributes.Append(holdActType);
                        }
                        holdActType.InnerText = type;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Reads the device type of the current activity from the master config. It returns "0"
        /// when the activity or the attribute is missing, or when any exception occurs, since the
        /// empty catch falls through to the default.
        /// </summary>
        internal string XmlGetActivityDeviceType()
        {
            try
            {
                // Matched by name only, the same way XmlSetActivityDeviceType writes it.
                XmlNode act = touchMasterXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" + activityName + "\"]");
                if (act != null)
                {
                    XmlAttribute actType = ((XmlAttribute)act.Attributes.GetNamedItem("deviceType"));
                    if (actType != null)
                    {
                        return actType.InnerText;
                    }
                }
            }
            catch
            {
            }
            return "0";
        }

        /// <summary>
        /// Returns the part of the master deviceType after the first "^", and "L" in every other
        /// case. For example, "3^S" gives "S", "3^S^X" also gives "S" because element 1 of the
        /// split is taken, and "3^" gives an empty string. A value without "^", a missing attribute
        /// or activity, or an exception all give "L".
        /// </summary>
        internal string XmlGetWatchActivityType()
        {
            try
            {
                XmlNode act = touchMasterXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" + activityName + "\"]");
                if (act != null)
                {
                    XmlAttribute actType = ((XmlAttribute)act.Attributes.GetNamedItem("deviceType"));
                    if (actType != null)
                    {
                        // Without a "^" there is no second part, so the default "L" is returned.
                        if (actType.InnerText.Contains("^"))
                        {
                            if (actType.InnerText.Split('^').Length > 1)
                            {
                                return actType.InnerText.Split('^')[1];
                            }
                            else
                            {
                                return "L";
                            }
                        }
                        else
                        {
                            return "L";
                        }
                    }
                }
            }
            catch
            {
            }
            return "L";
        }

        /// <summary>
        /// Sets active="no" on the current activity in touchXML, which is saved, and in holdXML,
        /// which is not. As in XmlActivateActivity, the "active" attribute must already exist.
        /// </summary>
        internal void XmlDeactivateActivity()
        {
            try
            {
                //for touch config
                XmlNode activity = touchXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" + activityName +
                    "\" and @location=\"" + locationName + "\"]");
                if (activity != null)
                {
                    // The touch config is saved only when the activity was found.
                    activity.Attributes.GetNamedItem("active").InnerText = "no";
                    XmlSaveConfig();
                }

                // The hold copy is updated in memory only.
                if (holdXML != null)
                {
                    XmlNode holdActivity = holdXML.DocumentElement.
                        SelectSingleNode("activities/activity[@name=\"" + activityName +
                        "\" and @location=\"" + locationName + "\"]");
                    if (holdActivity != null)
                    {
                        holdActivity.Attributes.GetNamedItem("active").InnerText = "no";
                    }
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Sets mousekeyboard="no" only where the attribute already exists. An activity that never
        /// had it keeps no attribute, and the touch config is saved only when a change was made.
        /// </summary>
        internal void XmlDeactivateMouseKeyboardActivity()
        {
            try
            {
                XmlNode activity = touchXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" +activityName + "\" and @location=\"" +locationName+"\"]");
                if (activity != null)
                {
                    XmlAttribute mousekeyboard = ((XmlAttribute)activity.Attributes.GetNamedItem("mousekeyboard"));
                    // A missing attribute is left missing, unlike the activate method, which
                    // creates it.
                    if (mousekeyboard != null)
                    {
                        mousekeyboard.InnerText = "no";
                        XmlSaveConfig();
                    }
                }

                // The hold copy is updated in memory only.
                if (holdXML != null)
                {
                    XmlNode holdActivity = holdXML.DocumentElement.
                        SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                    if (holdActivity != null)
                    {
                        XmlAttribute mousekeyboard = ((XmlAttribute)holdActivity.Attributes.GetNamedItem("mousekeyboard"));
                        if (mousekeyboard != null)
                        {
                            mousekeyboard.InnerText = "no";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Removes a button from the current activity's copy of the device in touchXML and from the
        /// device definition in the master config. Copies in other activities and in holdXML stay.
        /// Each document is saved only when something was removed from it.
        /// </summary>
        internal void XmlRemoveButton(string deviceName, string buttonName)
        {
            try
            {
                //for touch config
                XmlNode buttons = touchXML.DocumentElement.
                    SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]/device[@name=\"" + deviceName + "\"]/buttons");
                if (buttons != null)
                {
                    // Double quotes are stripped from the name before it goes into the XPath
                    // literal, the same way the other button lookups do it.
                    XmlNode button = buttons.SelectSingleNode("button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                    if (button != null)
                    {
                        //button itself
                        buttons.RemoveChild(button);
                        // The touch config is saved right after the removal, before the master is
                        // looked at.
                        XmlSaveConfig();
                    }
                }

                //for master config
                XmlNode buttons1 = touchMasterXML.DocumentElement.
                    SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons");
                // The master removal runs even when the current activity had no such button.
                if (buttons1 != null)
                {
                    XmlNode button = buttons1.SelectSingleNode("button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                    if (button != null)
                    {
                        //button itself
                        buttons1.RemoveChild(button);
                        XmlSaveMasterConfig();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Looks up a button in the IRC2 configuration and returns "DeviceName^ButtonName", using
        /// the button's full Name. The match is made on ShortName. It returns an empty string when
        /// the configuration, device or button is not found.
        /// </summary>
        internal string XmlGetIRC2Code(string deviceName, string buttonName)
        {
            string irc2DeviceName = deviceName;
            if (deviceName.StartsWith("[IRC2]"))
            {
                // Replace removes every occurrence of "[IRC2]", not only the leading one, e.g.
                // "[IRC2]Amp" becomes "Amp".
                irc2DeviceName = deviceName.Replace("[IRC2]", "");
            }
            string lastIrc2Code = "";
            if (irc2 == null)
            {
                // The configuration is loaded on first use and kept in the irc2 field, so later
                // calls reuse it. If loading yields null, the search is skipped and "" is
                // returned.
                irc2 = IRC2Wrapper.GetConfig();
            }
            // found lets the inner break also end the outer loop, so the first device that holds
            // the button wins. A same-named device without the button does not stop the search.
            bool found = false;
            if (irc2 != null)
            {
                foreach (IRC2Wrapper.IRCDevice device in irc2.Devices)
                {
                    if (device.Name == irc2DeviceName)
                    {
                        foreach (IRC2Wrapper.IRCButton button in device.Buttons)
                        {
                            if (button.ShortName == buttonName)
                            {
                                // For example, device "Amp" with a button whose ShortName is
                                // "Vol+" and Name is "Volume Up" gives "Amp^Volume Up".
                                lastIrc2Code = device.Name + "^" + button.Name;
                                found=true;
                                break;
                            }
                        }
                    }
                    if (found)
                    {
                        break;
                    }
                }
            }
            return lastIrc2Code;
        }

        /// <summary>
        /// Returns the text of the button's code child from the master config, or "" when the
        /// button is missing. A button found without a code child throws, and the exception reaches
        /// the caller; XmlAddImportButton always adds that child.
        /// </summary>
        internal string XmlGetLearnedCode(string deviceName, string buttonName)
        {
            try
            {
                // The node found is the button element itself; its code child is read below.
                XmlNode code = touchMasterXML.DocumentElement.
                    SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (code != null)
                {
                    return code.SelectSingleNode("code").InnerText;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the text of the button's macro child from the master config. It returns "" when
        /// the button or its macro child is missing.
        /// </summary>
        internal string XmlGetMacroCode(string deviceName, string buttonName, bool decrypt)
        {
            try
            {
                XmlNode code;
                code = touchMasterXML.DocumentElement.
                    SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (code != null)
                {
                    // A macro child is optional, so its absence is checked before it is read.
                    if (code.SelectSingleNode("macro") != null)
                    {
                        return code.SelectSingleNode("macro").InnerText;
                    }
                    return "";
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the repeat attribute of the button in the master config, or "" when the button
        /// is missing. The attribute must exist on a found button; XmlAddImportButton always
        /// creates it with "2".
        /// </summary>
        internal string XmlGetIrRepeat(string deviceName, string buttonName)
        {
            try
            {
                XmlNode code;
                code = touchMasterXML.DocumentElement.
                    SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (code != null)
                {
                    // XmlEditButton writes this same attribute when it is given a non-empty
                    // irRepeat.
                    return code.Attributes.GetNamedItem("repeat").InnerText;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }


    }
}
