/*
 * Turns the XML configuration held by XmlParser into the flat arrays that callers use, and
 * produces sorted copies of that XML. touchMasterXML holds the device and button definitions, and
 * touchXML holds the activities. The sort helpers each compile an XSLT stylesheet stored as a
 * resource string, run it over one of these documents, and parse the output into a new
 * XmlDocument, so callers read from a sorted copy rather than the live document. The button
 * loaders, the AHK and IR code collectors, and the learned-code getters and setters all read from
 * these documents. sortActivityButtons can rewrite touchXML in place by expanding group templates
 * before it sorts. LoadButtonImages reads button images out of zip packs with Ionic.Zip and can
 * prune and save the group-template archive.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Security.Principal;
using System.Xml;
using System.Xml.Xsl;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Drawing;
using Ionic.Zip;
using TouchControl.Properties;

namespace TouchControl
{
    partial class XmlParser
    {
        /// <summary>
        /// Builds one string[] per button of the named device, in the order given by the master XML
        /// sorted with buttonSort "0". XML rows hold 21 values in this order: name, type label,
        /// code flag, top, left, textPosition, textSize, textColor, delay, buttonPack, buttonFile,
        /// altButtonFile, linkActivity, repeat, interval, remoteHost, remotePort, icon, donate,
        /// properties, watchHTTPDirect. Attributes read without a null check (name, type, top,
        /// left, textPosition, textSize, textColor, delay, buttonPack, buttonFile, linkActivity)
        /// must exist on every button, or the lookup throws and the exception is rethrown.
        /// </summary>
        internal ArrayList XmlLoadDeviceButtons(string device)
        {
            try
            {
                ArrayList buttons = new ArrayList();
                // The prefix test ignores case, but only an upper-case "[IRC2]" is removed before
                // the names are compared. For example, "[IRC2] TV" is trimmed to "TV" and matches
                // an IRC2 device named "TV". When the test fails, the master XML branch runs
                // instead.
                if (IRC2Wrapper.Irc2Exists() && irc2 != null && device.ToLower().IndexOf("[irc2]") == 0)
                {
                    foreach (IRC2Wrapper.IRCDevice irc2Device in irc2.Devices)
                    {
                        if (irc2Device.Name == device.Replace("[IRC2]", "").TrimStart())
                        {
                            foreach (IRC2Wrapper.IRCButton irc2Button in irc2Device.Buttons)
                            {
                                // IRC2 rows are mostly empty. They carry the short name, the fixed
                                // type "IRC2", a "Yes" code flag, and the device and button names
                                // joined by "^".
                                string[] bArr = new string[]{
                                    irc2Button.ShortName,"IRC2","Yes","","","","","","","","","",
                                    irc2Device.Name + "^" + irc2Button.Name,"","","","","",""
                                };
                                buttons.Add(bArr);
                            }
                        }
                    }
                }
                else
                {
                    // sortMasterXml builds a new sorted document on every call, so each load runs
                    // the transform again. The device name is placed inside a double-quoted XPath
                    // literal exactly as given.
                    foreach(XmlNode button in sortMasterXml(0, false).DocumentElement.SelectNodes("devices/device[@name=\"" + device + "\"]/buttons/button"))
                    {
                        // The type label turns "command" into "CMD" and upper-cases every other
                        // type, so "ir" becomes "IR". The code flag is "YES" for a link with a
                        // non-blank linkActivity and "N/A" for a label. For client, listen, text,
                        // script and group types it is "Yes" if a script, prescript or postscript
                        // child has text. Any other type, including a link with a blank
                        // linkActivity, is judged by its code child, which must then exist. For
                        // web types with tap refresh turned off, "norefresh" replaces the delay.
                        // Interval commas become dots ("0,5" becomes "0.5"), and a missing
                        // interval defaults to "0.1".
                        string[] bArr = new string[]{
                            button.Attributes.GetNamedItem("name").InnerText,
                            (button.Attributes.GetNamedItem("type").InnerText.ToLower() == "command" ? "CMD":button.Attributes.GetNamedItem("type").InnerText.ToUpper()),
                            (button.Attributes.GetNamedItem("type").InnerText.ToLower() == "link" && button.Attributes.GetNamedItem("linkActivity").InnerText.Trim() != ""?"YES":(button.Attributes.GetNamedItem("type").InnerText.ToLower() == "label"?"N/A":((button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("client") || button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("listen") || button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("text") || button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("script") || button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("group")) ? ((button.SelectSingleNode("script") != null && button.SelectSingleNode("script").InnerText != "") || (button.SelectSingleNode("prescript") != null && button.SelectSingleNode("prescript").InnerText != "") || (button.SelectSingleNode("postscript") != null && button.SelectSingleNode("postscript").InnerText != "") ? "Yes" : "No") : (button.SelectSingleNode("code").InnerText != "" ? "Yes" : "No")))),
                            button.Attributes.GetNamedItem("top").InnerText,
                            button.Attributes.GetNamedItem("left").InnerText,
                            button.Attributes.GetNamedItem("textPosition").InnerText,
                            button.Attributes.GetNamedItem("textSize").InnerText,
                            button.Attributes.GetNamedItem("textColor").InnerText,
                            button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("web") && !XmlIsWebViewTapRefreshEnabled(device, button.Attributes.GetNamedItem("name").InnerText) ? "norefresh" : button.Attributes.GetNamedItem("delay").InnerText,
                            button.Attributes.GetNamedItem("buttonPack").InnerText,
                            button.Attributes.GetNamedItem("buttonFile").InnerText,
                            button.Attributes.GetNamedItem("altButtonFile") != null ? button.Attributes.GetNamedItem("altButtonFile").InnerText : "",
                            button.Attributes.GetNamedItem("linkActivity").InnerText,
                            button.Attributes.GetNamedItem("repeat") != null ? button.Attributes.GetNamedItem("repeat").InnerText : "",
                            button.Attributes.GetNamedItem("interval") != null ? button.Attributes.GetNamedItem("interval").InnerText.Replace(',', '.') : "0.1",
                            button.Attributes.GetNamedItem("remoteHost") != null ? button.Attributes.GetNamedItem("remoteHost").InnerText : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("et") ? XmlGetDefaultIPServerForType("event")[1] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("gc") ? XmlGetDefaultIPServerForType("gc")[1] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("http") ? XmlGetDefaultIPServerForType("request")[1] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("client") ? XmlGetDefaultIPServerForType("fbclient")[1] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("listen") ? XmlGetDefaultIPServerForType("fblistener")[1] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("trans") ? XmlGetDefaultIPServerForType("trans")[1] : "")))))),
                            button.Attributes.GetNamedItem("remotePort") != null ? button.Attributes.GetNamedItem("remotePort").InnerText : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("et") ? XmlGetDefaultIPServerForType("event")[2] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("gc") ? XmlGetDefaultIPServerForType("gc")[2] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("http") ? XmlGetDefaultIPServerForType("request")[2] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("client") ? XmlGetDefaultIPServerForType("fbclient")[2] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("listen") ? XmlGetDefaultIPServerForType("fblistener")[2] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("trans") ? XmlGetDefaultIPServerForType("trans")[2] : "")))))),
                            button.Attributes.GetNamedItem("icon") != null ? button.Attributes.GetNamedItem("icon").InnerText : "",
                            button.Attributes.GetNamedItem("donate") != null ? button.Attributes.GetNamedItem("donate").InnerText : "",
                            button.SelectSingleNode("properties") != null ? button.SelectSingleNode("properties").InnerText : "",
                            button.Attributes.GetNamedItem("watchHTTPDirect") != null ? button.Attributes.GetNamedItem("watchHTTPDirect").InnerText : ""
                        };
                        // When remoteHost or remotePort is missing, the value comes from
                        // XmlGetDefaultIPServerForType, using element 1 for the host and element 2
                        // for the port. The type prefix picks the server kind, checked in this
                        // order: et→event, gc→gc, http→request, client→fbclient,
                        // listen→fblistener, trans→trans. Any other type gets "".
                        buttons.Add(bArr);
                    }
                }
                return buttons;
            }
            catch(Exception ex) { throw ex; }
        }
        /// <summary>
        /// Runs the general touchxmlsort stylesheet over the given document and returns the result
        /// as a new XmlDocument; the input document itself is left unchanged.
        /// </summary>
        private XmlDocument sortXml(XmlDocument doc)
        {
            XmlReader reader = doc.CreateNavigator().ReadSubtree();
            XslCompiledTransform xslt = new XslCompiledTransform();
            // The stylesheet text comes from the resources and is compiled again on every call.
            XmlReader xsltReader = XmlReader.Create(new StringReader(touchcontrolresources.touchxmlsort));
            xslt.Load(xsltReader);
            StringBuilder sb = new StringBuilder();
            // Building the writer from the stylesheet's OutputSettings makes the xsl:output
            // declaration control how the result is serialised.
            XmlWriter writer = XmlWriter.Create(sb, xslt.OutputSettings);
            xslt.Transform(reader, writer);
            XmlDocument newDoc = new XmlDocument();
            // The transform output must be well-formed XML with a single root, or LoadXml throws.
            newDoc.LoadXml(sb.ToString());
            reader.Close();
            writer.Close();
            return newDoc;
        }
        /// <summary>
        /// When replaceTemplate is set, this first rewrites touchXML in place for the activity
        /// named by location and activity. Each group button linked to a template (its template
        /// attribute contains "!") is replaced by a fresh copy of that template, and its member
        /// buttons are rebuilt. Whether or not that step runs, the whole of touchXML is then passed
        /// through touchxmlbuttonsort with location and activity as parameters. The template edits
        /// stay in touchXML after the method returns.
        /// </summary>
        private XmlDocument sortActivityButtons(string location, string activity, bool replaceTemplate)
        {
            if (replaceTemplate)
            {
                // An activity is identified by its name and its location together. Both are placed
                // inside single-quoted XPath literals.
                XmlNode activityNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name='" + activity + "' and @location='" + location + "']");
                if (activityNode != null)
                {
                    // Qualifying groups are gathered into this list before any change is made, so
                    // the removals and insertions below happen outside the loops over the selected
                    // nodes.
                    ArrayList groups = new ArrayList();
                    foreach (XmlNode deviceNode in activityNode.SelectNodes("device"))
                    {
                        // Each device element must have a buttons child, or SelectNodes is called
                        // on null and the method throws.
                        foreach (XmlNode buttonNode in deviceNode.SelectSingleNode("buttons").SelectNodes("button"))
                        {
                            if (buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower() == "group" && buttonNode.Attributes.GetNamedItem("template") != null && buttonNode.Attributes.GetNamedItem("template").InnerText.Contains("!"))
                            {
                                // The info layout is: 0 name, 1 template name with every "!"
                                // removed, 2 the key "device^name", 3 index, 4 left, 5 top, 6
                                // visibleInDesigner or "". For example, group "Vol" with template
                                // "Pad!" in device "TV" gives {"Vol","Pad","TV^Vol",…}.
                                // ParentNode.ParentNode climbs from the button, through buttons,
                                // to the device element.
                                string[] info = new string[]{
                                    buttonNode.Attributes.GetNamedItem("name").InnerText,
                                    buttonNode.Attributes.GetNamedItem("template").InnerText.Replace("!",""),
                                    ((XmlElement)buttonNode.ParentNode.ParentNode).Attributes.GetNamedItem("name").InnerText + "^" + buttonNode.Attributes.GetNamedItem("name").InnerText,
                                    buttonNode.Attributes.GetNamedItem("index").InnerText,
                                    buttonNode.Attributes.GetNamedItem("left").InnerText,
                                    buttonNode.Attributes.GetNamedItem("top").InnerText,
                                    buttonNode.Attributes.GetNamedItem("visibleInDesigner") != null ? buttonNode.Attributes.GetNamedItem("visibleInDesigner").InnerText : ""
                                };
                                groups.Add(info);
                            }
                        }
                    }
                    foreach (string[] group in groups)
                    {
                        // A null result from XmlGetGroupTemplate means the template was not found,
                        // and the else branch offers to unlink the group instead.
                        XmlNodeList templateNodeList = XmlGetGroupTemplate(group[1]);
                        // This finds the collected button again in the live document, matching on
                        // device, name and the template with a trailing "!". If it is no longer
                        // there, the group is skipped.
                        XmlNode thisGroupNode = activityNode.SelectSingleNode("device[@name='" + group[2].Split('^')[0] + "']/buttons/button[@type='group' and @name='" + group[0] + "' and @template='" + group[1] + "!']");
                        if (thisGroupNode != null)
                        {
                            if (templateNodeList != null)
                            {
                                foreach (XmlNode templateGroupNode in templateNodeList)
                                {
                                    // Only the first group-type node in the template is used as
                                    // the new group button; the break at the end stops after it.
                                    if (templateGroupNode.Attributes.GetNamedItem("type").InnerText.ToLower() == "group")
                                    {
                                        // The old group button is removed here, and a copy of the
                                        // template's group node takes its place.
                                        thisGroupNode.ParentNode.RemoveChild(thisGroupNode);

                                        // The device is looked up by the name in the key. If it is
                                        // missing, it is created under the name in the template
                                        // node's device attribute and appended to the activity.
                                        XmlNode templateGroupDeviceNode = activityNode.SelectSingleNode(".//device[@name='" + group[2].Split('^')[0] + "']");
                                        if (templateGroupDeviceNode == null)
                                        {
                                            templateGroupDeviceNode = touchXML.CreateElement("device");
                                            XmlAttribute templateGroupDeviceAtt = touchXML.CreateAttribute("name");
                                            templateGroupDeviceAtt.InnerText = templateGroupNode.Attributes.GetNamedItem("device").InnerText;
                                            templateGroupDeviceNode.Attributes.Append(templateGroupDeviceAtt);
                                            activityNode.AppendChild(templateGroupDeviceNode);
                                        }

                                        XmlNode templateGroupDeviceButtonsNode = templateGroupDeviceNode.SelectSingleNode("buttons");
                                        if (templateGroupDeviceButtonsNode == null)
                                        {
                                            templateGroupDeviceButtonsNode = touchXML.CreateElement("buttons");
                                            templateGroupDeviceNode.AppendChild(templateGroupDeviceButtonsNode);
                                        }

                                        // ImportNode makes a deep copy that touchXML owns, which
                                        // is needed before the template node can be appended to
                                        // this document.
                                        XmlNode templateGroupNodeCopy = templateGroupDeviceButtonsNode.AppendChild(touchXML.ImportNode(templateGroupNode, true));
                                        // These overwrites give the copy the old button's identity
                                        // and position. The template's group node must therefore
                                        // carry name, device, index, left and top attributes.
                                        templateGroupNodeCopy.Attributes.GetNamedItem("name").InnerText = group[2].Split('^')[1];
                                        templateGroupNodeCopy.Attributes.GetNamedItem("device").InnerText = group[2].Split('^')[0];
                                        templateGroupNodeCopy.Attributes.GetNamedItem("index").InnerText = group[3];
                                        templateGroupNodeCopy.Attributes.GetNamedItem("left").InnerText = group[4];
                                        templateGroupNodeCopy.Attributes.GetNamedItem("top").InnerText = group[5];
                                        // visibleInDesigner is carried over only if the old button
                                        // had one. Otherwise the copy keeps whatever value the
                                        // template gave it.
                                        if (group[6] != "")
                                        {
                                            if (templateGroupNodeCopy.Attributes.GetNamedItem("visibleInDesigner") == null)
                                            {
                                                XmlAttribute vid = touchXML.CreateAttribute("visibleInDesigner");
                                                templateGroupNodeCopy.Attributes.Append(vid);
                                            }
                                            templateGroupNodeCopy.Attributes.GetNamedItem("visibleInDesigner").InnerText = group[6];
                                        }
                                        // The template attribute is set back to the name plus "!",
                                        // so the new group is still linked and is expanded again
                                        // on the next call.
                                        XmlAttribute groupTemplate = (XmlAttribute)templateGroupNodeCopy.Attributes.GetNamedItem("template");
                                        if (groupTemplate == null) { groupTemplate = touchXML.CreateAttribute("template"); templateGroupNodeCopy.Attributes.Append(groupTemplate); }
                                        groupTemplate.InnerText = group[1] + "!";
                                        break;
                                    }
                                }

                                // Every button, in any device of the activity, whose group
                                // attribute equals the "device^name" key is an old member of this
                                // group and is removed before the template's members are added.
                                foreach (XmlNode templateButtonNode in activityNode.SelectNodes(".//device/buttons/button[@group='" + group[2] + "']"))
                                {
                                    templateButtonNode.ParentNode.RemoveChild(templateButtonNode);
                                }
                                // Only template nodes that carry a group attribute are added as
                                // members. Each one must also have a device attribute, which
                                // chooses, or creates, the device element it goes under.
                                foreach (XmlNode templateButtonNode in templateNodeList)
                                {
                                    if (templateButtonNode.Attributes.GetNamedItem("group") != null)
                                    {
                                        XmlNode templateButtonDeviceNode = activityNode.SelectSingleNode(".//device[@name='" + templateButtonNode.Attributes.GetNamedItem("device").InnerText + "']");
                                        if (templateButtonDeviceNode == null)
                                        {
                                            templateButtonDeviceNode = touchXML.CreateElement("device");
                                            XmlAttribute templateButtonDeviceAtt = touchXML.CreateAttribute("name");
                                            templateButtonDeviceAtt.InnerText = templateButtonNode.Attributes.GetNamedItem("device").InnerText;
                                            templateButtonDeviceNode.Attributes.Append(templateButtonDeviceAtt);
                                            activityNode.AppendChild(templateButtonDeviceNode);
                                        }

                                        XmlNode templateButtonDeviceButtonsNode = templateButtonDeviceNode.SelectSingleNode("buttons");
                                        if (templateButtonDeviceButtonsNode == null)
                                        {
                                            templateButtonDeviceButtonsNode = touchXML.CreateElement("buttons");
                                            templateButtonDeviceNode.AppendChild(templateButtonDeviceButtonsNode);
                                        }

                                        XmlNode templateButtonNodeCopy = touchXML.ImportNode(templateButtonNode, true);
                                        // The copy's group is set to this instance's key, such as
                                        // "TV^Vol", so the removal step above finds these members
                                        // next time. The device attribute is used only for
                                        // placement and is removed from the copy.
                                        templateButtonNodeCopy.Attributes.GetNamedItem("group").InnerText = group[2];
                                        XmlAttribute deviceAtt = (XmlAttribute)templateButtonNodeCopy.Attributes.GetNamedItem("device");
                                        if (deviceAtt != null) templateButtonNodeCopy.Attributes.Remove(deviceAtt);
                                        templateButtonDeviceButtonsNode.AppendChild(templateButtonNodeCopy);
                                    }
                                }
                            }
                            else
                            {
                                // No prompt is shown while layout images are being generated.
                                // Answering Yes clears the template attribute, so the button no
                                // longer contains "!" and is skipped on later calls.
                                if (!DeviceLayout.instance.generatingLayoutImages && thisGroupNode.Attributes.GetNamedItem("template") != null)
                                {
                                    if (MessageBox.Show("Group template \"" + group[1] + "\" not found. Would you like to un-link group \"" + group[0] + "\" from this template?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        thisGroupNode.Attributes.GetNamedItem("template").InnerText = "";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The button-sort transform always runs over all of touchXML. Its output is a new
            // document that does not replace touchXML.
            XmlReader reader = touchXML.CreateNavigator().ReadSubtree();
            XslCompiledTransform xslt = new XslCompiledTransform();
            XmlReader xsltReader = XmlReader.Create(new StringReader(touchcontrolresources.touchxmlbuttonsort));
            xslt.Load(xsltReader);
            StringBuilder sb = new StringBuilder();
            XmlWriter writer = XmlWriter.Create(sb, xslt.OutputSettings);
            XsltArgumentList arg = new XsltArgumentList();
            // Both parameters use the empty namespace URI, so the stylesheet must declare them as
            // plain xsl:param names.
            arg.AddParam("location", "", location);
            arg.AddParam("activity", "", activity);
            xslt.Transform(reader, arg, writer);
            XmlDocument newDoc = new XmlDocument();
            newDoc.LoadXml(sb.ToString());
            reader.Close();
            writer.Close();
            return newDoc;
        }
        /// <summary>
        /// Chooses one of four stylesheets. byLocation wins over everything else; with it,
        /// byActivityName picks between the two location sorts. byActivityName is ignored without
        /// byLocation, and useIndex is considered only when byLocation is false.
        /// </summary>
        private XmlDocument sortTouchXml(bool sortButtons, bool byLocation, bool byActivityName, bool useIndex)
        {
            XmlReader reader = touchXML.CreateNavigator().ReadSubtree();
            XslCompiledTransform xslt = new XslCompiledTransform();
            StringReader sr = null;
            if (byLocation)
            {
                if (byActivityName)
                {
                    sr = new StringReader(touchcontrolresources.touchxmlsortbylocationandactivityname);
                }
                else
                {
                    sr = new StringReader(touchcontrolresources.touchxmlsortbylocation);
                }
            }
            else
            {
                if (useIndex)
                {
                    sr = new StringReader(touchcontrolresources.touchxmlsortindex);
                }
                else
                {
                    sr = new StringReader(touchcontrolresources.touchxmlsort);
                }
            }
            XmlReader xsltReader = XmlReader.Create(sr);

            xslt.Load(xsltReader);
            StringBuilder sb = new StringBuilder();
            XmlWriter writer = XmlWriter.Create(sb, xslt.OutputSettings);
            XsltArgumentList arg = new XsltArgumentList();
            // bool.ToString produces "True" or "False", so the stylesheet must test sortButtons
            // against those capitalised strings.
            arg.AddParam("sortButtons", "", sortButtons.ToString());
            xslt.Transform(reader, arg, writer);
            XmlDocument newDoc = new XmlDocument();
            newDoc.LoadXml(sb.ToString());
            reader.Close();
            writer.Close();
            return newDoc;
        }
        /// <summary>
        /// Sorts the master device XML with masterxmlsortbylocation when locationSort is set, and
        /// with masterxmlsort otherwise. The integer sort is passed to the stylesheet as the string
        /// parameter buttonSort, so 0 becomes "0".
        /// </summary>
        private XmlDocument sortMasterXml(int sort, bool locationSort)
        {
            XmlReader reader = touchMasterXML.CreateNavigator().ReadSubtree();
            XslCompiledTransform xslt = new XslCompiledTransform();
            StringReader sr = null;
            if (locationSort)//if sorting by location.
            {
                sr = new StringReader(touchcontrolresources.masterxmlsortbylocation);
            }
            else
            {
                sr = new StringReader(touchcontrolresources.masterxmlsort);
            }
            XmlReader xsltReader = XmlReader.Create(sr);
            xslt.Load(xsltReader);
            StringBuilder sb = new StringBuilder();
            XmlWriter writer = XmlWriter.Create(sb, xslt.OutputSettings);
            XsltArgumentList arg = new XsltArgumentList();
            arg.AddParam("buttonSort", "", sort.ToString());
            xslt.Transform(reader, arg, writer);
            XmlDocument newDoc = new XmlDocument();
            newDoc.LoadXml(sb.ToString());
            reader.Close();
            writer.Close();
            return newDoc;
        }
        /// <summary>
        /// Lists the AutoHotkey code of the master XML without sorting it. Each entry is the device
        /// name, the button name with every double quote removed, and the code, joined by
        /// "[touchcontrolscriptsep]". For example, device "PC", button Say "Hi" and code X give
        /// "PC[touchcontrolscriptsep]Say Hi[touchcontrolscriptsep]X".
        /// </summary>
        internal ArrayList XmlGetAHKScripts()
        {
            try
            {
                ArrayList scripts = new ArrayList();
                foreach (XmlNode device in touchMasterXML.DocumentElement.SelectNodes("devices/device"))
                {
                    // The XPath comparison is case-sensitive, so only types spelled exactly "ahk"
                    // or "ahk+" are included. Each matching button needs a code child.
                    foreach (XmlNode button in device.SelectNodes("buttons/button[@type='ahk' or @type='ahk+']"))
                    {
                        if (button.SelectSingleNode("code").InnerText != null && button.SelectSingleNode("code").InnerText != "")
                        {
                            scripts.Add(device.Attributes.GetNamedItem("name").InnerText + "[touchcontrolscriptsep]" + button.Attributes.GetNamedItem("name").InnerText.Replace("\"","") + "[touchcontrolscriptsep]" + button.SelectSingleNode("code").InnerText);
                        }
                    }
                }
                return scripts;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// Returns {name, learned code} pairs for the buttons of a device whose lower-cased type
        /// starts with type. The argument should therefore be lower-case: "ir" matches "IR" and
        /// "irda", while "IR" matches nothing. An unknown device gives an empty list, not null.
        /// </summary>
        internal ArrayList XmlGetDeviceButtonsOfType(string device, string type)
        {
            ArrayList buttons = null;
            try
            {
                buttons = new ArrayList();
                XmlNode deviceNode = sortMasterXml(0, false).DocumentElement.SelectSingleNode("devices/device[@name=\"" + device + "\"]");
                if(deviceNode!= null)
                {
                    foreach (XmlNode button in deviceNode.SelectNodes("buttons/button"))
                    {
                        if (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith(type))
                        {
                            string[] bArr = {
                                button.Attributes.GetNamedItem("name").InnerText,
                                XmlGetLearnedCode(deviceNode.Attributes.GetNamedItem("name").InnerText, button.Attributes.GetNamedItem("name").InnerText)
                            };
                            buttons.Add(bArr);
                        }
                    }
                }
            }
            catch (Exception ex) { throw ex; }
            return buttons;
        }
        /// <summary>
        /// Takes pairs shaped like the output of XmlGetDeviceButtonsOfType and writes each one back
        /// with XmlUpdateLearnedCode. Both configuration files are saved afterwards, even when the
        /// list is empty. If the device is not in the master XML, nothing is updated or saved.
        /// </summary>
        internal void XmlSetDeviceButtons(string device, ArrayList buttons)
        {
            try
            {
                if (sortMasterXml(0, false).DocumentElement.SelectSingleNode("devices/device[@name=\"" + device + "\"]") != null)
                {
                    
                    foreach (string[] button in buttons)
                    {
                        // Every update passes 0, "" and false as the remaining arguments; only the
                        // button name (element 0) and the code (element 1) of each pair are used.
                        XmlUpdateLearnedCode(device, button[0], button[1], 0, "", false);
                    }
                    
                    // Saving happens once, after all updates, with the activity config written
                    // before the master config.
                    XmlSaveConfig();
                    XmlSaveMasterConfig();
                }
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// Same as XmlLoadDeviceButtons and gives the same row layout, except that the caller's
        /// sort value is passed to the master sort as buttonSort instead of 0.
        /// </summary>
        internal ArrayList XmlLoadAllDeviceButtons(string device, int sort)
        {
            try
            {
                ArrayList buttons = new ArrayList();
                if (IRC2Wrapper.Irc2Exists() && irc2 != null && device.ToLower().IndexOf("[irc2]") == 0)
                {
                    foreach (IRC2Wrapper.IRCDevice irc2Device in irc2.Devices)
                    {
                        if (irc2Device.Name == device.Replace("[IRC2]", "").TrimStart())
                        {
                            foreach (IRC2Wrapper.IRCButton irc2Button in irc2Device.Buttons)
                            {
                                string[] bArr = new string[]{
                                    irc2Button.ShortName,"IRC2","Yes","","","","","","","","","",
                                    irc2Device.Name + "^" + irc2Button.Name,"","","","","",""
                                };
                                buttons.Add(bArr);
                            }
                        }
                    }
                }
                else
                {
                    foreach (XmlNode button in sortMasterXml(sort, false).DocumentElement.SelectNodes("devices/device[@name=\"" + device + "\"]/buttons/button"))
                    {
                        string[] bArr = new string[]{
                            button.Attributes.GetNamedItem("name").InnerText,
                            (button.Attributes.GetNamedItem("type").InnerText.ToLower() == "command" ? "CMD":button.Attributes.GetNamedItem("type").InnerText.ToUpper()),
                            (button.Attributes.GetNamedItem("type").InnerText.ToLower() == "link" && button.Attributes.GetNamedItem("linkActivity").InnerText.Trim() != ""?"YES":(button.Attributes.GetNamedItem("type").InnerText.ToLower() == "label"?"N/A":((button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("client") || button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("listen") || button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("text") || button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("script") || button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("group")) ? ((button.SelectSingleNode("script") != null && button.SelectSingleNode("script").InnerText != "") || (button.SelectSingleNode("prescript") != null && button.SelectSingleNode("prescript").InnerText != "") || (button.SelectSingleNode("postscript") != null && button.SelectSingleNode("postscript").InnerText != "") ? "Yes" : "No") : (button.SelectSingleNode("code").InnerText != "" ? "Yes" : "No")))),
                            button.Attributes.GetNamedItem("top").InnerText,
                            button.Attributes.GetNamedItem("left").InnerText,
                            button.Attributes.GetNamedItem("textPosition").InnerText,
                            button.Attributes.GetNamedItem("textSize").InnerText,
                            button.Attributes.GetNamedItem("textColor").InnerText,
                            button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("web") && !XmlIsWebViewTapRefreshEnabled(device, button.Attributes.GetNamedItem("name").InnerText) ? "norefresh" : button.Attributes.GetNamedItem("delay").InnerText,
                            button.Attributes.GetNamedItem("buttonPack").InnerText,
                            button.Attributes.GetNamedItem("buttonFile").InnerText,
                            button.Attributes.GetNamedItem("altButtonFile") != null ? button.Attributes.GetNamedItem("altButtonFile").InnerText : "",
                            button.Attributes.GetNamedItem("linkActivity").InnerText,
                            button.Attributes.GetNamedItem("repeat") != null ? button.Attributes.GetNamedItem("repeat").InnerText : "",
                            button.Attributes.GetNamedItem("interval") != null ? button.Attributes.GetNamedItem("interval").InnerText.Replace(',', '.') : "0.1",
                            button.Attributes.GetNamedItem("remoteHost") != null ? button.Attributes.GetNamedItem("remoteHost").InnerText : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("et") ? XmlGetDefaultIPServerForType("event")[1] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("gc") ? XmlGetDefaultIPServerForType("gc")[1] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("http") ? XmlGetDefaultIPServerForType("request")[1] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("client") ? XmlGetDefaultIPServerForType("fbclient")[1] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("listen") ? XmlGetDefaultIPServerForType("fblistener")[1] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("trans") ? XmlGetDefaultIPServerForType("trans")[1] : "")))))),
                            button.Attributes.GetNamedItem("remotePort") != null ? button.Attributes.GetNamedItem("remotePort").InnerText : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("et") ? XmlGetDefaultIPServerForType("event")[2] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("gc") ? XmlGetDefaultIPServerForType("gc")[2] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("http") ? XmlGetDefaultIPServerForType("request")[2] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("client") ? XmlGetDefaultIPServerForType("fbclient")[2] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("listen") ? XmlGetDefaultIPServerForType("fblistener")[2] : (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("trans") ? XmlGetDefaultIPServerForType("trans")[2] : "")))))),
                            button.Attributes.GetNamedItem("icon") != null ? button.Attributes.GetNamedItem("icon").InnerText : "",
                            button.Attributes.GetNamedItem("donate") != null ? button.Attributes.GetNamedItem("donate").InnerText : "",
                            button.SelectSingleNode("properties") != null ? button.SelectSingleNode("properties").InnerText : "",
                            button.Attributes.GetNamedItem("watchHTTPDirect") != null ? button.Attributes.GetNamedItem("watchHTTPDirect").InnerText : ""
                        };
                        buttons.Add(bArr);
                    }
                }
                return buttons;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// Collects IR codes from the unsorted master XML as {file name, code, frequency} triples.
        /// A button counts if its type starts with "ir" in any case and its code child is
        /// non-empty, contains no "[" and contains no "|". Anything from the first "#" onwards is
        /// cut off. For example, device "Living TV", button "Power On" and code "ABC#1" give
        /// {"LivingTV^PowerOn.wav","ABC","38"}.
        /// </summary>
        internal ArrayList XmlGetButtonsAndCodes()
        {
            try
            {
                ArrayList codes = new ArrayList();
                foreach (XmlNode device in touchMasterXML.DocumentElement.SelectNodes("devices/device"))
                {
                    string deviceName = device.Attributes.GetNamedItem("name").InnerText;
                    foreach (XmlNode button in device.SelectNodes("buttons/button"))
                    {
                        if (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("ir"))
                        {
                            string btName = button.Attributes.GetNamedItem("name").InnerText;
                            XmlNode buttonCodeNode = button.SelectSingleNode("code");
                            if (buttonCodeNode != null && buttonCodeNode.InnerText != "" && !buttonCodeNode.InnerText.Contains("["))
                            {
                                string code = buttonCodeNode.InnerText;
                                if (!code.Contains("|"))
                                {
                                    if (code.Contains("#")) code = code.Substring(0, code.IndexOf("#"));
                                    // The frequency stays "38" unless the device has a non-empty
                                    // freq attribute, in which case that text is used unchanged.
                                    string f = "38";
                                    if (device.Attributes.GetNamedItem("freq") != null && device.Attributes.GetNamedItem("freq").InnerText != "")
                                    {
                                        try
                                        {
                                            f = device.Attributes.GetNamedItem("freq").InnerText;
                                        }
                                        catch (Exception ex) { }
                                    }
                                    // Spaces are removed from both names, but no other characters
                                    // are changed.
                                    string[] codeArr = { deviceName.Replace(" ", "") + "^" + btName.Replace(" ", "") + ".wav", code, f };
                                    codes.Add(codeArr);
                                }
                            }
                        }
                    }
                }
                return codes;
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// Loads every PNG, GIF or JPEG in a button pack's zip as {name after the first "/",
        /// bitmap, pack, full entry name}. "Group Templates" always uses the saved-button-images
        /// archive, which is opened empty in memory if the file does not exist. Any other pack
        /// whose zip is missing is removed from the ButtonPacks setting if it is listed there, and
        /// then an exception is thrown.
        /// </summary>
        internal ArrayList LoadButtonImages(string buttonPack)
        {
            try
            {
                ArrayList images = new ArrayList();
                ZipFile zipFile = null;
                if (buttonPack == "Group Templates")
                {
                    if (File.Exists(ConfigFilePath + "images\\touchcontrol_saved_button_images.zip"))
                    {
                        zipFile = ZipFile.Read(ConfigFilePath + "images\\touchcontrol_saved_button_images.zip");
                    }
                    else
                    {
                        zipFile = new ZipFile(ConfigFilePath + "images\\touchcontrol_saved_button_images.zip");
                    }
                }
                else if (File.Exists(ConfigFilePath + "images\\" + buttonPack + ".zip"))
                {
                    zipFile = Ionic.Zip.ZipFile.Read(ConfigFilePath + "images\\" + buttonPack + ".zip");
                }
                else
                {
                    bool bFound = false;
                    // The loop breaks right after Remove, so the settings collection is not
                    // enumerated further once it has been changed.
                    foreach (string s in Properties.Settings.Default.ButtonPacks)
                    {
                        if (s == buttonPack)
                        {
                            bFound = true;
                            Properties.Settings.Default.ButtonPacks.Remove(s);
                            Properties.Settings.Default.Save();
                            break;
                        }
                    }
                    if (bFound)
                    {
                        throw new Exception("Button pack " + buttonPack + " is no longer available and will be removed from this list.");
                    }
                    else
                    {
                        // An exception with an empty message signals a missing pack that was not
                        // in the settings list.
                        throw new Exception("");
                    }
                }
                ArrayList itemsToBeRemoved = new ArrayList();
                // The extension test ignores case, so "A.PNG" is loaded; entries of any other kind
                // are skipped.
                foreach (Ionic.Zip.ZipEntry e in zipFile.Entries)
                {
                    if (e.FileName.ToLower().EndsWith(".png") || e.FileName.ToLower().EndsWith(".gif") || e.FileName.ToLower().EndsWith(".jpg") || e.FileName.ToLower().EndsWith(".jpeg"))
                    {
                        bool validItem = true;
                        if (buttonPack == "Group Templates")
                        {
                            // Entry names are expected to look like
                            // "buttons/touchcontrol_button_<id>.<ext>". The prefix is removed and
                            // the text before the first dot is kept, so
                            // "buttons/touchcontrol_button_abc.png" gives "abc".
                            string grpGuid = e.FileName.Replace("buttons/touchcontrol_button_", "").Split('.')[0];
                            if (!XmlGroupTemplateExists(grpGuid))
                            {
                                validItem = false;
                                // Entries are only recorded here and removed after the loop,
                                // because Entries is being enumerated.
                                itemsToBeRemoved.Add(e);//delete this item from the zip - it isn't in the master xml so obviously it was a deleted template
                            }
                        }
                        if (validItem)
                        {
                            MemoryStream ms = null;
                            try
                            {
                                // If extraction or decoding fails for an entry, the empty catch
                                // skips it, and that image is missing from the result without any
                                // error.
                                ms = new MemoryStream();
                                e.Extract(ms);
                                ms.Position = 0;
                                System.Drawing.Image theImage = null;
                                if (ms != null)
                                {
                                    Image tempImg = System.Drawing.Image.FromStream(ms);
                                    // The Bitmap copies the pixels, so the image no longer depends
                                    // on the stream, which is closed below.
                                    theImage = new Bitmap(tempImg);
                                    tempImg.Dispose();
                                }
                                // The folder part is removed only when a "/" appears after the
                                // first character, so "buttons/x.png" becomes "x.png".
                                string imageName = (e.FileName.IndexOf("/") > 0 ? e.FileName.Substring(e.FileName.IndexOf("/") + 1) : e.FileName);
                                if (buttonPack == "Group Templates" && imageName.Contains("^"))
                                {
                                    imageName = imageName.Replace("^", "-");//avoid having ^ in the filename for windows compatibility
                                }
                                object[] image = { imageName, theImage, buttonPack, e.FileName };
                                images.Add(image);
                                ms.Close();
                            }
                            catch { }
                        }
                    }
                }
                if (itemsToBeRemoved.Count > 0)
                {
                    // Entries whose templates are no longer in the master XML are removed from the
                    // archive, which is then saved back to its file.
                    for (int i = itemsToBeRemoved.Count - 1; i >= 0; i--)
                    {
                        zipFile.RemoveEntry((Ionic.Zip.ZipEntry)itemsToBeRemoved[i]);
                    }
                    zipFile.Save();
                }
                // Disposing the archive does not affect the returned bitmaps, because they were
                // copied out of their streams.
                zipFile.Dispose();
                zipFile = null;
                return images;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
