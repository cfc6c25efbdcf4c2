/*
 * Reads and edits a touch-panel configuration held in two places: button images stored as entries
 * in zip archives under the images folder of ConfigFilePath, and the XML document touchXML, where
 * each activity is keyed by its name and location attributes and holds devices, each with a
 * buttons element of button elements. Most XML members find the current activity through the
 * shared activityName and locationName fields, then read, add or remove attributes and child
 * elements. Setters either take a save flag, always call XmlSaveConfig and XmlReloadXml, or leave
 * saving entirely to the caller, so the caller must know which applies. XmlIncludeButton writes
 * the attribute layout that XmlGetDeviceButton later reads back as a fixed-position string array,
 * and the "[?]" marker it puts into HTTP codes is the separator FormatHttpRequestForIFTTT splits
 * on.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using System.Web.UI;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace TouchControl
{
    partial class XmlParser
    {
        #region Button Images

        /// <summary>
        /// Removes one image entry from a button pack archive, matched by exact, case-sensitive
        /// comparison with the entry's stored FileName, which includes any folder path. The archive
        /// is saved only when a match was found, so an unknown imageName leaves the file untouched.
        /// </summary>
        internal void DeleteButtonImage(string buttonPack, string imageName)
        {
            try
            {
                Ionic.Zip.ZipFile zf = null;
                // "Group Templates" is not an archive name; that pack is redirected to the shared
                // saved-button-images archive, while every other pack name maps to "<pack>.zip".
                if (buttonPack == "Group Templates")
                {
                    zf = Ionic.Zip.ZipFile.Read(ConfigFilePath + "images\\touchcontrol_saved_button_images.zip");
                }
                else
                {
                    zf = Ionic.Zip.ZipFile.Read(ConfigFilePath + "images\\" + buttonPack + ".zip");
                }

                // The match is recorded and removed only after the loop, so the entry collection
                // is not changed while it is being enumerated; the break means only the first
                // matching entry is removed.
                Ionic.Zip.ZipEntry entryToRemove = null;
                foreach (Ionic.Zip.ZipEntry ze in zf.Entries)
                {
                    if (ze.FileName == imageName)
                    {
                        entryToRemove = ze;
                        break;
                    }
                }
                if (entryToRemove != null)
                {
                    zf.RemoveEntry(entryToRemove);
                    zf.Save();
                }
                zf.Dispose();
                zf = null;
            }
            catch (Exception e)
            {
                // Any failure, including a missing or unreadable archive, reaches the caller as an
                // exception.
                throw e;
            }
        }

        /// <summary>
        /// Returns one object[4] per image found in the given folder of a pack archive: [0] the
        /// file name after the last '/', [1] a Bitmap, [2] the pack name and [3] the full entry
        /// path, which is the value DeleteButtonImage expects as imageName. The list is empty when
        /// no entry matches.
        /// </summary>
        internal ArrayList LoadButtonImagesFromFolder(string buttonPack, string folderName)
        {
            try
            {
                ArrayList buttons = new ArrayList();
                Ionic.Zip.ZipFile zf = Ionic.Zip.ZipFile.Read(ConfigFilePath + "images\\" + buttonPack + ".zip");
                foreach (Ionic.Zip.ZipEntry ze in zf.Entries)
                {
                    // The test looks for the folder name followed by either separator anywhere in
                    // the entry path, so both "Blue/ok.png" and "Packs/Blue/sub/ok.png" match
                    // folderName "Blue".
                    if (ze.FileName.Contains(folderName + "\\") || ze.FileName.Contains(folderName + "/"))
                    {
                        // The extension check lowercases the name first, so "OK.PNG" is accepted;
                        // only png, gif, jpg and jpeg entries are loaded and all other files are
                        // skipped.
                        if (ze.FileName.ToLower().EndsWith(".png") || ze.FileName.ToLower().EndsWith(".gif") ||     
                            ze.FileName.ToLower().EndsWith(".jpg") || ze.FileName.ToLower().EndsWith(".jpeg"))
                        {
                            // Image.FromStream needs its stream to stay open for the life of the
                            // image, so the decoded image is copied into a new Bitmap; the copy no
                            // longer depends on the stream, which lets the temporary image be
                            // disposed and the memory stream closed.
                            MemoryStream fileStream = new MemoryStream();
                            ze.Extract(fileStream);
                            System.Drawing.Image tempImage = System.Drawing.Image.FromStream(fileStream);
                            System.Drawing.Image image = new System.Drawing.Bitmap(tempImage);
                            tempImage.Dispose();
                            Object[] o = new Object[4];
                            // For "Blue/ok.png" this gives "ok.png"; a name with no '/' after
                            // position 0, such as one using backslashes, is kept whole.
                            o[0] = ze.FileName.IndexOf("/") > 0 ? ze.FileName.Substring(ze.FileName.LastIndexOf("/") + 1) : ze.FileName;
                            o[1] = image;
                            o[2] = buttonPack;
                            o[3] = ze.FileName;
                            buttons.Add(o);
                            fileStream.Close();
                        }
                    }
                }
                zf.Dispose();
                zf = null;
                return buttons;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        #region Button Icons

        /// <summary>
        /// Lists the directory entries of the button icon archive, with names exactly as stored in
        /// the archive and untrimmed. Folders that exist only implicitly in file paths, without
        /// their own directory entry, are not listed.
        /// </summary>
        internal List<string> GetButtonIconFolders()
        {
            try
            {
                List<string> folders = new List<string>();
                Ionic.Zip.ZipFile zf = Ionic.Zip.ZipFile.Read(ConfigFilePath + "images\\buttonicons.zip");
                foreach (Ionic.Zip.ZipEntry ze in zf.Entries)
                {
                    if (ze.IsDirectory)
                    {
                        folders.Add(ze.FileName);
                    }
                }
                zf.Dispose();
                zf = null;
                return folders;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        #region Xml Methods

        /// <summary>
        /// Returns the current activity's named button on the given device as 20 strings in a fixed
        /// order that callers index by position: name, TYPE, code present, top, left, textPosition,
        /// textSize, textColor, delay, buttonPack, buttonFile, altButtonFile, linkActivity, repeat,
        /// interval, remoteHost, remotePort, icon, properties, watchHTTPDirect. When no such button
        /// exists, an empty array is returned.
        /// </summary>
        internal string[] XmlGetDeviceButton(string device, string button)
        {
            try
            {
                // The lookup runs on the document returned by sortTouchXml rather than on touchXML
                // itself; when several buttons share the name, the first in that document's order
                // is used.
                XmlDocument doc = sortTouchXml(true, false, false, false);
                ArrayList buttons = new ArrayList();
                XmlNode buttonNode = doc.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]/device[@name=\"" + device + "\"]/buttons/button[@name=\"" + button + "\"]");
                if (buttonNode != null)
                {
                    buttons.Add(buttonNode.Attributes.GetNamedItem("name").InnerText);
                    // The type is stored lowercase by XmlIncludeButton and reported here in
                    // uppercase.
                    buttons.Add(buttonNode.Attributes.GetNamedItem("type").InnerText.ToUpper());
                    // Only whether the code element has any text is reported, as "Yes" or "No",
                    // not the code itself.
                    buttons.Add(buttonNode.SelectSingleNode("code").InnerText != "" ? "Yes" : "No");
                    buttons.Add(buttonNode.Attributes.GetNamedItem("top").InnerText);
                    buttons.Add(buttonNode.Attributes.GetNamedItem("left").InnerText);
                    buttons.Add(buttonNode.Attributes.GetNamedItem("textPosition").InnerText);
                    buttons.Add(buttonNode.Attributes.GetNamedItem("textSize").InnerText);
                    buttons.Add(buttonNode.Attributes.GetNamedItem("textColor").InnerText);
                    // For types beginning with "web", the delay slot carries "norefresh" unless
                    // tap refresh is enabled for that button; for example, a "webview" button with
                    // refresh off reports "norefresh", and with refresh on reports its delay
                    // attribute.
                    buttons.Add(buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("web") && !XmlIsWebViewTapRefreshEnabled(device, button) ? "norefresh" : buttonNode.Attributes.GetNamedItem("delay").InnerText);
                    buttons.Add(buttonNode.Attributes.GetNamedItem("buttonPack").InnerText);
                    buttons.Add(buttonNode.Attributes.GetNamedItem("buttonFile").InnerText);
                    // Optional attributes fall back when absent: altButtonFile and repeat to "",
                    // and interval to "0.1" on the next lines.
                    buttons.Add(buttonNode.Attributes.GetNamedItem("altButtonFile") != null ? buttonNode.Attributes.GetNamedItem("altButtonFile").InnerText : "");
                    buttons.Add(buttonNode.Attributes.GetNamedItem("linkActivity").InnerText);
                    buttons.Add(buttonNode.Attributes.GetNamedItem("repeat") != null ? buttonNode.Attributes.GetNamedItem("repeat").InnerText : "");
                    // Commas become dots, so a stored "0,5" is returned as "0.5", the same form
                    // XmlIncludeButton writes.
                    buttons.Add(buttonNode.Attributes.GetNamedItem("interval") != null ? buttonNode.Attributes.GetNamedItem("interval").InnerText.Replace(',', '.') : "0.1");
                    // With no remoteHost attribute, the type prefix chooses a default server kind,
                    // checked in this order: et to event, gc to gc, http to request, client to
                    // fbclient, listen to fblistener, trans to trans. Element [1] of that default
                    // is used, and any other type gets "".
                    buttons.Add(buttonNode.Attributes.GetNamedItem("remoteHost") != null ? buttonNode.Attributes.GetNamedItem("remoteHost").InnerText : buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("et") ? XmlGetDefaultIPServerForType("event")[1] : buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("gc") ? XmlGetDefaultIPServerForType("gc")[1] : buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("http") ? XmlGetDefaultIPServerForType("request")[1] : buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("client") ? XmlGetDefaultIPServerForType("fbclient")[1] : buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("listen") ? XmlGetDefaultIPServerForType("fblistener")[1] : buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("trans") ? XmlGetDefaultIPServerForType("trans")[1] : "");
                    // The same prefix chain as for the host, taking element [2] of the default
                    // server entry for the port.
                    buttons.Add(buttonNode.Attributes.GetNamedItem("remotePort") != null ? buttonNode.Attributes.GetNamedItem("remotePort").InnerText : buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("et") ? XmlGetDefaultIPServerForType("event")[2] : buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("gc") ? XmlGetDefaultIPServerForType("gc")[2] : buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("http") ? XmlGetDefaultIPServerForType("request")[2] : buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("client") ? XmlGetDefaultIPServerForType("fbclient")[2] : buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("listen") ? XmlGetDefaultIPServerForType("fblistener")[2] : buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("trans") ? XmlGetDefaultIPServerForType("trans")[2] : "");
                    buttons.Add(buttonNode.Attributes.GetNamedItem("icon") != null ? buttonNode.Attributes.GetNamedItem("icon").InnerText : "");
                    // The properties text is returned exactly as stored, which for HTTP-auth
                    // properties is the form produced by encodeHTTPAuth when the button was
                    // written.
                    buttons.Add(buttonNode.SelectSingleNode("properties") != null ? buttonNode.SelectSingleNode("properties").InnerText : "");
                    buttons.Add(buttonNode.Attributes.GetNamedItem("watchHTTPDirect") != null ? buttonNode.Attributes.GetNamedItem("watchHTTPDirect").InnerText : "");
                }
                return (string[])buttons.ToArray(typeof(string));
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Sets the image attribute of the current activity, creating it if absent; nothing happens
        /// when the activity is not found, and the document is saved only when save is true.
        /// </summary>
        internal void XmlUpdateActivityImage(string image, bool save)
        {
            try
            {
                XmlNode activity = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                if (activity != null)
                {
                    XmlAttribute imageAtt = activity.Attributes["image"];
                    if (imageAtt == null)
                    {
                        imageAtt = touchXML.CreateAttribute("image");
                        activity.Attributes.Append(imageAtt);
                    }
                    imageAtt.InnerText = image;

                    if (save)
                    {
                        XmlSaveConfig();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// The background attribute holds an image optionally followed by ":" and one more segment
        /// and then by a "[map]" suffix. Only the image part is replaced, and the other parts are
        /// preserved. Example: stored "old.png:2[m1]" with background "new.png" gives mapName "m1"
        /// and "old.png:2", then "new.png:2", then "new.png:2[m1]".
        /// </summary>
        internal void XmlSetActivityBackground(string background, bool save)
        {
            try
            {
                //Set the background to the attribute (add if needed)
                XmlNode activity = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                if (activity != null)
                {
                    XmlAttribute bkgdAtt = activity.Attributes["background"];
                    if (bkgdAtt == null)
                    {
                        bkgdAtt = touchXML.CreateAttribute("background");
                        activity.Attributes.Append(bkgdAtt);
                    }

                    string mapName = "";
                    if (bkgdAtt.InnerText.Contains("["))
                    {
                        // mapName is the text between the first '[' and the ']' after it; the
                        // attribute is cut back to everything before that '[' so the colon
                        // handling below never sees the suffix.
                        mapName = bkgdAtt.InnerText.Split('[')[1].Split(']')[0];
                        bkgdAtt.InnerText = bkgdAtt.InnerText.Split('[')[0];
                    }
                    if (bkgdAtt.InnerText.Contains(":"))
                    {
                        // Only the segment after the first colon is kept, so stored "a:b:c"
                        // becomes background + ":b".
                        bkgdAtt.InnerText = background + ":" + bkgdAtt.InnerText.Split(':')[1];
                    }
                    else
                    {
                        bkgdAtt.InnerText = background;
                    }
                    // The map suffix is appended last so it stays at the end, the layout that the
                    // getters' Split('[') expects.
                    if (mapName.Length > 0)
                    {
                        bkgdAtt.InnerText = bkgdAtt.InnerText + "[" + mapName + "]";
                    }                    
                    
                    if (save)
                    {
                        XmlSaveConfig();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Returns only the image part of the current activity's background. Colon is checked
        /// first, so "img.png:2[m]" and "img.png[m]" both give "img.png". A missing activity, a
        /// missing attribute or any exception gives "".
        /// </summary>
        internal string XmlGetActivityBackground()
        {
            try
            {
                XmlNode activity = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                if (activity != null)
                {
                    XmlAttribute bkgdAtt = activity.Attributes["background"];
                    if (bkgdAtt != null)
                    {
                        if (bkgdAtt.InnerText.Contains(":"))
                        {
                            return bkgdAtt.InnerText.Split(':')[0];
                        }
                        else if (bkgdAtt.InnerText.Contains("["))
                        {
                            return bkgdAtt.InnerText.Split('[')[0];
                        }
                        else
                        {
                            return bkgdAtt.InnerText;
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Unlike most members here, this reads an explicitly named activity and location rather
        /// than the current one. It returns 100 when the activity or attribute is missing, the
        /// value is empty, or parsing fails.
        /// </summary>
        internal float XmlGetActivityZoom(string activity, string location)
        {
            try
            {
                XmlNode activityNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\" and @location=\"" + location + "\"]");
                if (activityNode != null)
                {
                    XmlAttribute zoomAtt = activityNode.Attributes["zoom"];
                    if (zoomAtt != null && zoomAtt.InnerText != "")
                    {
                        // Single.Parse uses the current culture, as does the zoom.ToString() that
                        // XmlSetActivityZoom writes, so "87,5" parses under a comma-decimal
                        // culture.
                        return Single.Parse(zoomAtt.InnerText);
                    }
                }
            }
            catch { }
            return 100f;
        }

        /// <summary>
        /// Unlike the image and background setters, this always calls XmlSaveConfig and then
        /// XmlReloadXml once the attribute is set. Any exception, including one from saving, is
        /// swallowed, so the caller gets no signal of failure.
        /// </summary>
        internal void XmlSetActivityZoom(float zoom)
        {
            try
            {
                XmlNode activity = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                if (activity != null)
                {
                    XmlAttribute zoomAtt = activity.Attributes["zoom"];
                    if (zoomAtt == null)
                    {
                        zoomAtt = touchXML.CreateAttribute("zoom");
                        activity.Attributes.Append(zoomAtt);
                    }
                    zoomAtt.InnerText = zoom.ToString();
                    XmlSaveConfig();
                    XmlReloadXml();
                }
            }
            catch { }
        }

        /// <summary>
        /// Same image-part extraction as XmlGetActivityBackground, but for a named activity; note
        /// that location comes first here, while XmlGetActivityZoom takes the activity first.
        /// </summary>
        internal string XmlGetExportActivityBackground (string location, string activity)
        {
            try
            {
                XmlNode act = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\" and @location=\"" + location + "\"]");
                if (act != null)
                {
                    XmlAttribute bkgdAtt = act.Attributes["background"];
                    if (bkgdAtt != null)
                    {
                        if (bkgdAtt.InnerText.Contains(":"))
                        {
                            return bkgdAtt.InnerText.Split(':')[0];
                        }
                        else if (bkgdAtt.InnerText.Contains("["))
                        {
                            return bkgdAtt.InnerText.Split('[')[0];
                        }
                        else
                        {
                            return bkgdAtt.InnerText;
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Empties every device's buttons element in the current activity but keeps the devices and
        /// their buttons elements; XmlExcludeEmptyDevices can then prune the devices. Nothing is
        /// saved here. The current activity must exist, since the null node raises an exception
        /// that is rethrown.
        /// </summary>
        internal void XmlRemoveActivityButtons()
        {
            try
            {
                XmlNode activity = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                foreach (XmlNode device in activity.SelectNodes("device"))
                {
                    XmlNode buttons = device.SelectSingleNode("buttons");
                    if (buttons != null)
                    {
                        // RemoveAll removes both the child buttons and any attributes of the
                        // buttons element.
                        buttons.RemoveAll();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Removes devices of the current activity that have no child nodes or whose buttons
        /// element has no children; devices holding at least one button stay. This method has no
        /// try block, so failures propagate directly.
        /// </summary>
        internal void XmlExcludeEmptyDevices(bool shouldSave)
        {
            XmlNode activity = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
            if (activity != null)
            {
                foreach (XmlNode device in activity.SelectNodes("device"))
                {
                    if (device.ChildNodes == null || device.ChildNodes.Count == 0)
                    {
                        activity.RemoveChild(device);
                    }
                    else
                    {
                        XmlNode buttons = device.SelectSingleNode("buttons");
                        if (buttons.ChildNodes == null || buttons.ChildNodes.Count == 0)
                        {
                            activity.RemoveChild(device);
                        }
                    }
                }
            }
            // Saving and reloading happen whenever shouldSave is true, even if the activity was
            // not found and nothing was removed.
            if (shouldSave)
            {
                XmlSaveConfig();
                XmlReloadXml();
            }
        }

        /// <summary>
        /// Appends a new button element, built from the arguments, to the named device of the
        /// current activity, creating the device and its buttons element when needed. It never
        /// looks for an existing button with the same name or index, so calling it twice adds two
        /// buttons. Nothing is saved here.
        /// </summary>
        internal void XmlIncludeButton(string deviceName, string buttonName, string type, string top, string left, string textPosition, string textSize, string textColor,
            string width, string height, string delay, string buttonPack, string buttonFile, string altButtonFile, string icon,
            string code, string props, string buttonLinkActivity, string repeat, string rotation, string autoexec, string autoappear, 
            string autoexit, string autoresume, string repeatInterval, string remoteHost, string remotePort, int buttonIndex, bool touchTip, 
            ImageButton groupParent, bool visibleInDesigner, string groupTemplate, bool shortcuts, bool confirmShortcuts, bool alertShortcuts,
            bool watchHTTPDirect)
        {
            try
            {
                // A new device gets only a name attribute and an empty buttons element; it is
                // attached to the activity only when the activity exists.
                XmlNode device = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]/device[@name=\"" + deviceName + "\"]");
                if (device == null)
                {
                    //device does not exist in the file, add it
                    device = touchXML.CreateElement("device");
                    XmlAttribute deviceAtt = touchXML.CreateAttribute("name");
                    deviceAtt.InnerText = deviceName;
                    device.Attributes.Append(deviceAtt);
                    XmlNode activity = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                    if (activity != null)
                    {
                        activity.AppendChild(device);
                    }
                    XmlNode buttons = touchXML.CreateElement("buttons");
                    device.AppendChild(buttons);
                }
                if (device != null)
                {
                    // Looked up again so that an existing device lacking a buttons element also
                    // gets one before the button is added.
                    XmlNode buttons = device.SelectSingleNode("buttons");
                    if (buttons == null)
                    {
                        buttons = touchXML.CreateElement("buttons");
                        device.AppendChild(buttons);
                    }
                    XmlElement button = touchXML.CreateElement("button");
                    XmlElement code2 = touchXML.CreateElement("code");
                    XmlElement props2 = touchXML.CreateElement("properties");

                    // Properties mentioning "httpauth" in any letter case are passed through
                    // instance.encodeHTTPAuth before storing; all other properties are stored as
                    // given.
                    if (props.ToLower().Contains("httpauth"))
                    {
                        string propString = instance.encodeHTTPAuth(props);
                        props2.InnerText = propString;
                    } else
                    {
                        props2.InnerText = props;
                    }

                    // Empty code is stored empty for every type. Otherwise the branches are tested
                    // in order by type prefix, and most store the code unchanged; only http types
                    // and the final fallback alter it.
                    if (code == "")
                    {
                        code2.InnerText = "";
                    }
                    else
                    {
                        if (type.ToLower() == "label")
                        {
                            code2.InnerText = code;
                        }
                        else if (type.ToLower().StartsWith("web"))
                        {
                            code2.InnerText = code;
                        }
                        else if (type.ToLower() == "url")
                        {
                            code2.InnerText = code;
                        }
                        else if (type.ToLower() == "irc2")
                        {
                            code2.InnerText = code;
                        }
                        else if (type.ToLower().StartsWith("cmd"))
                        {
                            code2.InnerText = code;
                        }
                        else if (type.ToLower().StartsWith("ahk"))
                        {
                            code2.InnerText = code;
                        }
                        else if (type.ToLower().StartsWith("et"))
                        {
                            code2.InnerText = code;
                        }
                        else if (type.ToLower().StartsWith("gc"))
                        {
                            code2.InnerText = code;
                        }
                        else if (type.ToLower().StartsWith("trans"))
                        {
                            code2.InnerText = code;
                        }
                        else if (type.ToLower().StartsWith("http"))
                        {
                            // The first '?' becomes the "[?]" separator unless the code already
                            // has one, so "host/path?a=1" is stored as "host/path[?]a=1", while
                            // "host/x[?]a=1" is kept as is.
                            if (code.Contains("?") && !code.Contains("[?]"))
                            {
                                try
                                {
                                    code = code.Substring(0, code.IndexOf('?')) + "[?]" + code.Substring(code.IndexOf('?') + 1);
                                }
                                catch { }
                            }
                            code2.InnerText = code;
                        }
                        else if (type.ToLower().StartsWith("mac"))
                        {
                            code2.InnerText = code;
                        }
                        else if (type.ToLower().StartsWith("spin"))
                        {
                            code2.InnerText = code;
                        }
                        else if (type.ToLower().StartsWith("slide"))
                        {
                            code2.InnerText = code;
                        }
                        else if (type.ToLower().StartsWith("gp"))
                        {
                            code2.InnerText = code;
                        }
                        else
                        {
                            // Any type not matched above gets "#" plus the repeat value appended
                            // when the code has no '#'; for example, code "power" with repeat "3"
                            // becomes "power#3", and with a null repeat "power#".
                            if (code.IndexOf("#") < 0 && type.ToLower() != "label")
                            {
                                code2.InnerText = code + "#" + (repeat != null ? repeat : "");
                            }
                            else
                            {
                                code2.InnerText = code;
                            }
                        }
                    }

                    XmlAttribute name = touchXML.CreateAttribute("name");
                    name.InnerText = buttonName;
                    XmlAttribute typ = touchXML.CreateAttribute("type");
                    // The type is always stored lowercase, so later prefix tests in this class can
                    // compare lowercase text.
                    typ.InnerText = type.ToLower();
                    XmlAttribute top2 = touchXML.CreateAttribute("top");
                    top2.InnerText = top;
                    XmlAttribute left2 = touchXML.CreateAttribute("left");
                    left2.InnerText = left;
                    XmlAttribute textPosition2 = touchXML.CreateAttribute("textPosition");
                    textPosition2.InnerText = textPosition;
                    XmlAttribute textSize2 = touchXML.CreateAttribute("textSize");
                    textSize2.InnerText = textSize;
                    XmlAttribute textColor2 = touchXML.CreateAttribute("textColor");
                    textColor2.InnerText = textColor;
                    XmlAttribute width2 = touchXML.CreateAttribute("width");
                    width2.InnerText = width;
                    XmlAttribute height2 = touchXML.CreateAttribute("height");
                    height2.InnerText = height;
                    XmlAttribute delay2 = touchXML.CreateAttribute("delay");
                    delay2.InnerText = delay;
                    XmlAttribute buttonPack2 = touchXML.CreateAttribute("buttonPack");
                    // Null optional arguments become "", so each of these attributes is always
                    // written even when it has no value.
                    buttonPack2.InnerText = buttonPack != null ? buttonPack : "";
                    XmlAttribute buttonFile2 = touchXML.CreateAttribute("buttonFile");
                    buttonFile2.InnerText = buttonFile != null ? buttonFile : "";
                    XmlAttribute altButtonFile2 = touchXML.CreateAttribute("altButtonFile");
                    altButtonFile2.InnerText = altButtonFile != null ? altButtonFile : "";
                    XmlAttribute linkActivity2 = touchXML.CreateAttribute("linkActivity");
                    linkActivity2.InnerText = buttonLinkActivity != null ? buttonLinkActivity : "";
                    XmlAttribute repeat2 = touchXML.CreateAttribute("repeat");
                    repeat2.InnerText = repeat != null ? repeat : "";
                    XmlAttribute repeatInterval2 = touchXML.CreateAttribute("interval");
                    // A null interval is written as "0.1", and commas become dots, so "0,25" is
                    // stored as "0.25".
                    repeatInterval2.InnerText = repeatInterval != null ? repeatInterval.Replace(',', '.') : "0.1";
                    XmlAttribute rotation2 = touchXML.CreateAttribute("rotation");
                    rotation2.InnerText = rotation != null ? rotation : "";
                    XmlAttribute autoexec2 = touchXML.CreateAttribute("autoexec");
                    autoexec2.InnerText = autoexec != null ? autoexec : "";
                    XmlAttribute autoappear2 = touchXML.CreateAttribute("autoappear");
                    autoappear2.InnerText = autoappear != null ? autoappear : "";
                    XmlAttribute autoexit2 = touchXML.CreateAttribute("autoexit");
                    autoexit2.InnerText = autoexit != null ? autoexit : "";
                    XmlAttribute autoresume2 = touchXML.CreateAttribute("autoresume");
                    autoresume2.InnerText = autoresume != null ? autoresume : "";
                    XmlAttribute icon2 = touchXML.CreateAttribute("icon");
                    icon2.InnerText = icon != null ? icon : "";
                    XmlAttribute remoteHost2 = null;
                    XmlAttribute remotePort2 = null;
                    // Host and port attributes exist only for the network-type prefixes et, gc,
                    // trans, http, client and listen, which are the same prefixes
                    // XmlGetDeviceButton uses to pick a default server when the attributes are
                    // absent.
                    if (type.ToLower().StartsWith("et") || type.ToLower().StartsWith("gc") || type.ToLower().StartsWith("trans") || type.ToLower().StartsWith("http") || type.ToLower().StartsWith("client") || type.ToLower().StartsWith("listen"))
                    {
                        remoteHost2 = touchXML.CreateAttribute("remoteHost");
                        remoteHost2.InnerText = remoteHost != null ? remoteHost : "";
                        remotePort2 = touchXML.CreateAttribute("remotePort");
                        remotePort2.InnerText = remotePort != null ? remotePort : "";
                    }
                    XmlAttribute touchTip2 = touchXML.CreateAttribute("touchTip");
                    // bool.ToString writes "True" or "False", whereas watchHTTPDirect below is
                    // written as lowercase "true" or "false".
                    touchTip2.InnerText = touchTip.ToString();
                    XmlAttribute group2 = null;
                    if (groupParent != null)
                    {
                        group2 = touchXML.CreateAttribute("group");
                        // The group is written as the parent's device and button names joined by
                        // '^', e.g. "TV^Power".
                        group2.InnerText = groupParent.deviceName + "^" + groupParent.buttonName;
                    }
                    XmlAttribute visibleInDesigner2 = null;
                    // Written only when the button is hidden in the designer, so a visible button
                    // carries no visibleInDesigner attribute.
                    if (!visibleInDesigner)
                    {
                        visibleInDesigner2 = touchXML.CreateAttribute("visibleInDesigner");
                        visibleInDesigner2.InnerText = "false";
                    }
                    XmlAttribute template2 = null;
                    if (groupTemplate != "")
                    {
                        template2 = touchXML.CreateAttribute("template");
                        template2.InnerText = groupTemplate;
                    }
                    XmlAttribute donate2 = null;
                    // The donate value combines the two flags: both give "confirmalert", confirm
                    // alone "confirm", alert alone "alert", and neither "true". When shortcuts is
                    // false the attribute is omitted and both flags are ignored.
                    if (shortcuts)
                    {
                        donate2 = touchXML.CreateAttribute("donate");
                        if (confirmShortcuts && alertShortcuts)
                        {
                            donate2.InnerText = "confirmalert";
                        }
                        else if (confirmShortcuts)
                        {
                            donate2.InnerText = "confirm";
                        }
                        else if (alertShortcuts)
                        {
                            donate2.InnerText = "alert";
                        }
                        else
                        {
                            donate2.InnerText = "true";
                        }
                    }
                    XmlAttribute watchHTTPDirect2 = touchXML.CreateAttribute("watchHTTPDirect");
                    watchHTTPDirect2.InnerText = watchHTTPDirect ? "true" : "false";
                    XmlAttribute index2 = touchXML.CreateAttribute("index");
                    // The index is written as a decimal string; XmlExcludeButton identifies a
                    // button by name and this index together.
                    index2.InnerText = buttonIndex.ToString();
                    // The order of these Append calls fixes the order of attributes in the saved
                    // XML; the optional attributes are appended under the same conditions that
                    // created them.
                    button.Attributes.Append(name);
                    button.Attributes.Append(typ);
                    button.Attributes.Append(top2);
                    button.Attributes.Append(left2);
                    button.Attributes.Append(textPosition2);
                    button.Attributes.Append(textSize2);
                    button.Attributes.Append(textColor2);
                    button.Attributes.Append(width2);
                    button.Attributes.Append(height2);
                    button.Attributes.Append(delay2);
                    button.Attributes.Append(buttonPack2);
                    button.Attributes.Append(buttonFile2);
                    button.Attributes.Append(altButtonFile2);
                    button.Attributes.Append(linkActivity2);
                    button.Attributes.Append(repeat2);
                    button.Attributes.Append(repeatInterval2);
                    button.Attributes.Append(rotation2);
                    button.Attributes.Append(autoexec2);
                    button.Attributes.Append(autoappear2);
                    button.Attributes.Append(autoexit2);
                    button.Attributes.Append(autoresume2);
                    button.Attributes.Append(icon2);
                    if (type.ToLower().StartsWith("et") || type.ToLower().StartsWith("gc") || type.ToLower().StartsWith("trans") || type.ToLower().StartsWith("http") || type.ToLower().StartsWith("client") || type.ToLower().StartsWith("listen"))
                    {
                        button.Attributes.Append(remoteHost2);
                        button.Attributes.Append(remotePort2);
                    }
                    button.Attributes.Append(touchTip2);
                    if (groupParent != null)
                    {
                        button.Attributes.Append(group2);
                    }
                    if (!visibleInDesigner)
                    {
                        button.Attributes.Append(visibleInDesigner2);
                    }
                    if (groupTemplate != "")
                    {
                        button.Attributes.Append(template2);
                    }
                    if (shortcuts)
                    {
                        button.Attributes.Append(donate2);
                    }
                    button.Attributes.Append(watchHTTPDirect2);
                    button.Attributes.Append(index2);
                    // The code element is always added, even when empty, which XmlGetDeviceButton
                    // relies on when it reads the code text; properties are added only when
                    // non-empty.
                    button.AppendChild(code2);
                    if (props2.InnerText != "")
                    {
                        button.AppendChild(props2);
                    }
                    buttons.AppendChild(button);
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Removes the current activity's button on the device that matches both name and index,
        /// then removes the device itself if its buttons element is left with no children. Nothing
        /// is saved here.
        /// </summary>
        internal void XmlExcludeButton(string deviceName, string buttonName, int index)
        {
            try
            {
                XmlNode buttons = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]/device[@name=\"" + deviceName + "\"]/buttons");
                if (buttons != null)
                {
                    // Double quotes are stripped from buttonName so the XPath string literal stays
                    // well formed; the match then uses the stripped name, and index.ToString()
                    // must equal the stored index text exactly.
                    XmlNode button = buttons.SelectSingleNode("button[@name=\"" + buttonName.Replace("\"", "") + "\" and @index=\"" + index.ToString() + "\"]");
                    if (button != null)
                    {
                        buttons.RemoveChild(button);
                    }
                    //Now check if this is the last button removed on this device, if so then remove the device as well
                    if (buttons.ChildNodes.Count == 0)
                    {
                        XmlNode activity = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
                        XmlNode device = activity.SelectSingleNode("device[@name=\"" + deviceName + "\"]");
                        activity.RemoveChild(device);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Makes the button's properties element match combinedProps: nothing happens when both are
        /// empty, an existing element is deleted when combinedProps is empty, a missing element is
        /// created when combinedProps is not empty, and otherwise the existing element's text is
        /// overwritten.
        /// </summary>
        private void XmlReplaceButtonPropsNode(XmlDocument doc, XmlNode button, string combinedProps)
        {
            XmlNode props = button.SelectSingleNode("properties");
            if (props == null && combinedProps.Length == 0)
            {
                return;
            }
            else if (props != null && combinedProps.Length == 0)
            {
                //delete the node
                button.RemoveChild(props);
                return;
            } 
            else if (props == null)
            {
                //create the node
                props = doc.CreateElement("properties");
                button.AppendChild(props);
            }
            //set the node value
            props.InnerText = combinedProps;
        }

        /// <summary>
        /// Removes the first script, prescript and postscript child of the button, each
        /// independently if present; SelectSingleNode means any further elements of the same name
        /// stay.
        /// </summary>
        private void XmlRemoveButtonScriptNodes(XmlNode button)
        {
            //delete the node
            XmlNode script = button.SelectSingleNode("script");
            if (script != null)
            {
                button.RemoveChild(script);
            }
            XmlNode preScript = button.SelectSingleNode("prescript");
            if (preScript != null)
            {
                button.RemoveChild(preScript);
            }
            XmlNode postScript = button.SelectSingleNode("postscript");
            if (postScript != null)
            {
                button.RemoveChild(postScript);
            }
        }

        /// <summary>
        /// Turns an HTTP code of the form "event[?]body" into an IFTTT trigger path carrying the
        /// IFTTTKey setting. The code must contain "[?]", or indexing [1] throws; because Split
        /// cuts at every "[?]", only the text between the first and second marker becomes the body.
        /// Prefix and body are trimmed.
        /// </summary>
        internal string FormatHttpRequestForIFTTT(string code)
        {

            string[] split = new string[] { "[?]" };
            string prefix = code.Split(split, StringSplitOptions.None)[0].Trim();
            string body = code.Split(split, StringSplitOptions.None)[1].Trim();

            //"trigger/" starts the prefix
            string iftttRequest = "trigger/";
            //Add the event name
            iftttRequest += prefix;
            //End the prefix and start the main request
            //If it has [_IFTTT_VALUES_], strip that and then add /with/key/ + Settings.IFTTTKey + "[?]" at the separator site
            if (body.Contains("[_IFTTT_VALUES_]"))
            {
                // Example: "doorbell[?][_IFTTT_VALUES_][IFTTTVALUE1]on^[IFTTTVALUE2]x" becomes
                // "trigger/doorbell/with/key/" + key + "[?]value1=on&amp;value2=x". The Replace
                // calls run over the whole string, prefix and key included.
                iftttRequest += "/with/key/";
                iftttRequest += Properties.Settings.Default.IFTTTKey;
                iftttRequest += "[?]";
                iftttRequest += body;

                // The marker is removed only after the body has been appended, so it is stripped
                // wherever it appears in the body.
                iftttRequest = iftttRequest.Replace("[_IFTTT_VALUES_]", "");
                //Replace [IFTTTVALUE1], ^[IFTTTVALUE2] and ^[IFTTTVALUE3] with the value parameters
                iftttRequest = iftttRequest.Replace("[IFTTTVALUE1]", "value1=");
                // The second and third values are joined with the literal text "&amp;", not a bare
                // "&".
                iftttRequest = iftttRequest.Replace("^[IFTTTVALUE2]", "&amp;value2=");
                iftttRequest = iftttRequest.Replace("^[IFTTTVALUE3]", "&amp;value3=");

            }
            else
            {
                //Otherwise prepend the body handling /json then key = Settings.IFTTTKey + "[?]" before the body
                iftttRequest += "/json/with/key/";
                iftttRequest += Properties.Settings.Default.IFTTTKey;
                iftttRequest += "[?]";
                iftttRequest += body;

                // Example: "lamp[?][_IFTTT_JSON_]{...}" becomes "trigger/lamp/json/with/key/" +
                // key + "[?]{...}"; a body with neither marker also takes this JSON route
                // unchanged.
                iftttRequest = iftttRequest.Replace("[_IFTTT_JSON_]", "");
            }
            return iftttRequest;
        }

        #endregion

    }
}
