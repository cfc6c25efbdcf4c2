/*
 * Saves a button and its direct ImageButton children as a named group template in templateXML,
 * then refreshes every placed group in touchXML that uses that template. XmlSaveGroupTemplate
 * turns each control into a <button> element with attributes plus code, script and properties
 * child elements, and replaces any <group> of the same name. It then passes the group's top button
 * and the whole group element to XmlUpdateGroupsWithTemplate. That method finds group buttons
 * whose template attribute is the name plus "!", and imports fresh copies into touchXML that keep
 * each instance's name, index and position. It swaps in new member buttons, removes the old
 * instance and calls XmlSaveConfig, and only afterwards does the save method call
 * XmlSaveMasterConfig.
 */
namespace TouchControl
{
    using System;
    using System.Windows.Forms;

    internal partial class XmlParser
    {
        /// <summary>
        /// Builds a &lt;group name="templateName"&gt; element whose first child is the record for
        /// currentButton and whose later children are records for its direct ImageButton children,
        /// in Controls order. Returns true when building, updating and saving finish. Any exception
        /// thrown here is shown in a message box and returns false. Failures inside
        /// XmlUpdateGroupsWithTemplate are caught and shown there, so they do not make this return
        /// false.
        /// </summary>
        internal bool XmlSaveGroupTemplate(ImageButton currentButton, string templateName)
        {
            // One handler covers the whole build, so a failure part way through can leave a partly
            // built group. That group is never attached to groupRoot, because the append comes
            // near the end.
            try
            {
                // An empty templateXML gets a bare <groups/> root first, so every later
                // SelectSingleNode and AppendChild has a non-null parent.
                System.Xml.XmlNode groupRoot = templateXML.DocumentElement;
                if (groupRoot == null)
                {
                    templateXML.LoadXml("<groups/>");
                }
                // Read again because LoadXml replaces the document element, and the value read
                // above is still null in that case.
                groupRoot = templateXML.DocumentElement;

                // The lookup matches only a direct <group> child of the root whose name attribute
                // equals templateName exactly, including case.
                System.Xml.XmlNode groupNode = groupRoot.SelectSingleNode("group[@name='" + templateName + "']");
                // Removing the old element means the rebuilt group is appended at the end of the
                // root. A re-saved template therefore moves to the last position among the groups.
                if (groupNode != null)
                {
                    // Overrwite existing template
                    groupRoot.RemoveChild(groupNode);
                }

                // The group element carries only the name attribute; all button data lives in its
                // <button> children.
                groupNode = templateXML.CreateElement("group");
                System.Xml.XmlAttribute attr = templateXML.CreateAttribute("name");
                attr.InnerText = templateName;
                groupNode.Attributes.Append(attr);

                // The record for the button being saved is always the first child of the group.
                // XmlUpdateGroupsWithTemplate receives it separately as the instance's own button.
                System.Xml.XmlNode newButton = templateXML.CreateElement("button");

                // Use displayed W X H since buttonToSave may be rotated
                System.Drawing.Size sizeButton;
                // Only 0, 180 and -180 keep the control's Size. Any other angle, for example 90 or
                // 270, takes width and height from ButtonWidth and ButtonHeight instead.
                if (currentButton.Rotation == 0 || currentButton.Rotation == 180 || currentButton.Rotation == -180)
                {
                    sizeButton = currentButton.Size; // if button rotated then use ButtonWidth/Height for true size
                }
                else
                {
                    sizeButton = new System.Drawing.Size(currentButton.ButtonWidth, currentButton.ButtonHeight);
                }
                // A non-empty HexColor wins over the named TextColor. Otherwise the colour's Name,
                // such as "Red", is written.
                string txtColor = "";
                if (currentButton.HexColor != "")
                {
                    txtColor = currentButton.HexColor;
                }
                else
                {
                    txtColor = currentButton.TextColor.Name;
                    if (txtColor.ToLower() == "saddlebrown") txtColor = "Brown";  // XMLColor hates SaddleBrown for some reason!
                }
                // The type is needed below, where ToLower is called on it. When missing, it is
                // looked up by device and button name and stored back on the control itself, so
                // the button keeps that value afterwards.
                if (currentButton.ButtonType == null)
                {
                    currentButton.ButtonType = XmlGetButtonType(currentButton.DeviceName, currentButton.ButtonName);
                }
                string codeString = "";
                // Learned code and the three scripts are fetched by DeviceName and ButtonName, not
                // read from the control. They become child elements of the record further down.
                codeString = XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);

                string scriptString = "";
                scriptString = XmlGetButtonScript(currentButton.DeviceName, currentButton.ButtonName);

                string prescriptString = "";
                prescriptString = XmlGetButtonPreScript(currentButton.DeviceName, currentButton.ButtonName);

                string postscriptString = "";
                postscriptString = XmlGetButtonPostScript(currentButton.DeviceName, currentButton.ButtonName);

                System.Xml.XmlAttribute attrDevice = templateXML.CreateAttribute("device");
                System.Xml.XmlAttribute attrName = templateXML.CreateAttribute("name");
                System.Xml.XmlAttribute attrType = templateXML.CreateAttribute("type");
                System.Xml.XmlAttribute attrTop = templateXML.CreateAttribute("top");
                System.Xml.XmlAttribute attrLeft = templateXML.CreateAttribute("left");
                System.Xml.XmlAttribute attrTextPosition = templateXML.CreateAttribute("textPosition");
                System.Xml.XmlAttribute attrTextSize = templateXML.CreateAttribute("textSize");
                System.Xml.XmlAttribute attrTextColor = templateXML.CreateAttribute("textColor");
                System.Xml.XmlAttribute attrWidth = templateXML.CreateAttribute("width");
                System.Xml.XmlAttribute attrHeight = templateXML.CreateAttribute("height");
                System.Xml.XmlAttribute attrDelay = templateXML.CreateAttribute("delay");
                System.Xml.XmlAttribute attrButtonPack = templateXML.CreateAttribute("buttonPack");
                System.Xml.XmlAttribute attrButtonFile = templateXML.CreateAttribute("buttonFile");
                System.Xml.XmlAttribute attrAltButtonFile = templateXML.CreateAttribute("altButtonFile");
                System.Xml.XmlAttribute attrLinkActivity = templateXML.CreateAttribute("linkActivity");
                System.Xml.XmlAttribute attrRepeat = templateXML.CreateAttribute("repeat");
                System.Xml.XmlAttribute attrRepeatInterval = templateXML.CreateAttribute("interval");
                System.Xml.XmlAttribute attrRotation = templateXML.CreateAttribute("rotation");
                System.Xml.XmlAttribute attrAutoExec = templateXML.CreateAttribute("autoexec");
                System.Xml.XmlAttribute attrAutoAppear = templateXML.CreateAttribute("autoappear");
                System.Xml.XmlAttribute attrAutoExit = templateXML.CreateAttribute("autoexit");
                System.Xml.XmlAttribute attrAutoResume = templateXML.CreateAttribute("autoresume");
                System.Xml.XmlAttribute attrIcon = templateXML.CreateAttribute("icon");
                System.Xml.XmlAttribute attrTouchTip = templateXML.CreateAttribute("touchTip");
                // Group and visibility attributes start as null and are created only when their
                // condition holds. The append step checks for null, so records without them have
                // no such attribute at all.
                System.Xml.XmlAttribute attrGroup = null;
                System.Xml.XmlAttribute attrVisible = null;
                System.Xml.XmlAttribute attrWatchHTTPDirect = templateXML.CreateAttribute("watchHTTPDirect");
                System.Xml.XmlAttribute attrIndex = templateXML.CreateAttribute("index");

                // Every attribute gets its text before any is appended. The later append order
                // fixes the attribute order in the saved XML.
                attrDevice.InnerText = currentButton.DeviceName;
                attrName.InnerText = currentButton.ButtonName;
                attrType.InnerText = currentButton.ButtonType.ToLower();
                // A stationary button's top gets a "!" suffix. For example, Top 120 with
                // Stationary set is written as "120!", and 120 without it as "120".
                attrTop.InnerText = currentButton.Top + (currentButton.Stationary ? "!" : "");
                attrLeft.InnerText = currentButton.Left.ToString();
                attrTextPosition.InnerText = currentButton.TextLocation;
                attrTextSize.InnerText = currentButton.TextSize;
                attrTextColor.InnerText = txtColor;
                attrWidth.InnerText = sizeButton.Width.ToString();
                attrHeight.InnerText = sizeButton.Height.ToString();
                attrDelay.InnerText = currentButton.Delay;
                // Null file, pack and link values become empty strings, so these attributes are
                // always present even when unset.
                attrButtonPack.InnerText = (currentButton.ButtonPack != null) ? currentButton.ButtonPack : "";
                attrButtonFile.InnerText = (currentButton.ButtonFile != null) ? currentButton.ButtonFile : "";
                attrAltButtonFile.InnerText = (currentButton.AltButtonFile != null) ? currentButton.AltButtonFile : "";
                attrLinkActivity.InnerText = (currentButton.LinkActivity != null) ? currentButton.LinkActivity : "";
                attrRepeat.InnerText = currentButton.Repeat.ToString();
                // A comma decimal separator is turned into a dot, so "0,5" is stored as "0.5". A
                // null interval is written as the default "0.1".
                attrRepeatInterval.InnerText = (currentButton.RepeatInterval != null) ? currentButton.RepeatInterval.Replace(',', '.') : "0.1";
                attrRotation.InnerText = currentButton.Rotation.ToString();
                attrAutoExec.InnerText = currentButton.AutoExec.ToString();
                attrAutoAppear.InnerText = currentButton.AutoAppear.ToString();
                attrAutoExit.InnerText = currentButton.AutoExit.ToString();
                attrAutoResume.InnerText = currentButton.AutoResume.ToString();
                attrIcon.InnerText = (currentButton.IconFile != null) ? currentButton.IconFile : "";
                attrTouchTip.InnerText = currentButton.ShowTouchTip.ToString();
                // The group reference is written as the parent's device name and button name
                // joined by "^". For example, device "Lounge" and button "Panel" give
                // "Lounge^Panel". XmlUpdateGroupsWithTemplate builds and matches the same format.
                if (currentButton.GroupParent != null)
                {
                    attrGroup = templateXML.CreateAttribute("group");
                    attrGroup.InnerText = currentButton.GroupParent.deviceName + "^" + currentButton.GroupParent.buttonName;
                }
                // The attribute is written only when the button is hidden in the designer, and
                // then always as "false". A visible button has no visibleInDesigner attribute.
                if (!currentButton.VisibleInDesigner)
                {
                    attrVisible = templateXML.CreateAttribute("visibleInDesigner");
                    attrVisible.InnerText = "false";
                }
                attrWatchHTTPDirect.InnerText = currentButton.WatchHTTPDirect.ToString();
                attrIndex.InnerText = currentButton.Index.ToString();

                // Attributes are appended in a fixed order with the optional group and visibility
                // ones near the end. The child records below follow the same order, with
                // remoteHost and remotePort added after icon.
                newButton.Attributes.Append(attrDevice);
                newButton.Attributes.Append(attrName);
                newButton.Attributes.Append(attrType);
                newButton.Attributes.Append(attrTop);
                newButton.Attributes.Append(attrLeft);
                newButton.Attributes.Append(attrTextPosition);
                newButton.Attributes.Append(attrTextSize);
                newButton.Attributes.Append(attrTextColor);
                newButton.Attributes.Append(attrWidth);
                newButton.Attributes.Append(attrHeight);
                newButton.Attributes.Append(attrDelay);
                newButton.Attributes.Append(attrButtonPack);
                newButton.Attributes.Append(attrButtonFile);
                newButton.Attributes.Append(attrAltButtonFile);
                newButton.Attributes.Append(attrLinkActivity);
                newButton.Attributes.Append(attrRepeat);
                newButton.Attributes.Append(attrRepeatInterval);
                newButton.Attributes.Append(attrRotation);
                newButton.Attributes.Append(attrAutoExec);
                newButton.Attributes.Append(attrAutoAppear);
                newButton.Attributes.Append(attrAutoExit);
                newButton.Attributes.Append(attrAutoResume);
                newButton.Attributes.Append(attrIcon);
                newButton.Attributes.Append(attrTouchTip);
                if (attrGroup != null)
                {
                    newButton.Attributes.Append(attrGroup);
                }
                if (attrVisible != null)
                {
                    newButton.Attributes.Append(attrVisible);
                }
                newButton.Attributes.Append(attrWatchHTTPDirect);
                newButton.Attributes.Append(attrIndex);

                // A <code> element is always written, even when the learned code is empty. The
                // script, prescript, postscript and properties elements follow only when their
                // text is non-empty, in that order.
                System.Xml.XmlElement codeChild = templateXML.CreateElement("code");
                codeChild.InnerText = codeString;
                newButton.AppendChild(codeChild);
                if (scriptString != null && scriptString.Length > 0)
                {
                    System.Xml.XmlElement scriptChild = templateXML.CreateElement("script");
                    scriptChild.InnerText = scriptString;
                    newButton.AppendChild(scriptChild);
                }
                if (prescriptString != null && prescriptString.Length > 0)
                {
                    System.Xml.XmlElement prescriptChild = templateXML.CreateElement("prescript");
                    prescriptChild.InnerText = prescriptString;
                    newButton.AppendChild(prescriptChild);
                }
                if (postscriptString != null && postscriptString.Length > 0)
                {
                    System.Xml.XmlElement postscriptChild = templateXML.CreateElement("postscript");
                    postscriptChild.InnerText = postscriptString;
                    newButton.AppendChild(postscriptChild);
                }
                // Props are written only when neither null nor empty, as the inner text of a
                // <properties> element.
                if (currentButton.Props != null && currentButton.Props != "")
                {
                    System.Xml.XmlElement PropsChild = templateXML.CreateElement("properties");
                    PropsChild.InnerText = currentButton.Props;
                    newButton.AppendChild(PropsChild);
                }
                // Appending the top button first is what makes it the group's first child, ahead
                // of all member records.
                groupNode.AppendChild(newButton);

                // Only the immediate Controls collection is walked. A control counts only if its
                // runtime type is exactly ImageButton, so a subclass of ImageButton is not saved.
                foreach (System.Windows.Forms.Control c in currentButton.Controls)
                {
                    if (c.GetType() == typeof(ImageButton))
                    {
                        // Each child record repeats the top-level steps: size by rotation, colour,
                        // type lookup, scripts, attributes and child elements.
                        System.Xml.XmlNode groupChildNode = templateXML.CreateElement("button");

                        // Use displayed W X H since buttonToSave may be rotated
                        System.Drawing.Size sizeChildButton;
                        // Same rotation rule as for the top button: 0 and ±180 keep Size, and any
                        // other angle uses ButtonWidth and ButtonHeight.
                        if (((ImageButton)c).Rotation == 0 || ((ImageButton)c).Rotation == 180 || ((ImageButton)c).Rotation == -180)
                        {
                            sizeChildButton = ((ImageButton)c).Size; // if button rotated then use ButtonWidth/Height for true size
                        }
                        else
                        {
                            sizeChildButton = new System.Drawing.Size(((ImageButton)c).ButtonWidth, ((ImageButton)c).ButtonHeight);
                        }
                        string childTxtColor = "";
                        // A non-empty HexColor takes precedence, otherwise the TextColor name is
                        // used.
                        if (((ImageButton)c).HexColor != "")
                        {
                            childTxtColor = ((ImageButton)c).HexColor;
                        }
                        else
                        {
                            childTxtColor = ((ImageButton)c).TextColor.Name;
                            if (childTxtColor.ToLower() == "saddlebrown") childTxtColor = "Brown";  // XMLColor hates SaddleBrown for some reason!
                        }
                        // Must run before the type is lowercased in the remote-host test and in
                        // the type attribute below.
                        if (((ImageButton)c).ButtonType == null)
                        {
                            ((ImageButton)c).ButtonType = XmlGetButtonType(((ImageButton)c).DeviceName, ((ImageButton)c).ButtonName);
                        }
                        string childCodeString = "";
                        // As with the top button, code and scripts come from the lookup methods by
                        // this child's device and button name.
                        childCodeString = XmlGetLearnedCode(((ImageButton)c).DeviceName, ((ImageButton)c).ButtonName);

                        string childScriptString = "";
                        childScriptString = XmlGetButtonScript(((ImageButton)c).DeviceName, ((ImageButton)c).ButtonName);

                        string childPrescriptString = "";
                        childPrescriptString = XmlGetButtonPreScript(((ImageButton)c).DeviceName, ((ImageButton)c).ButtonName);

                        string childPostscriptString = "";
                        childPostscriptString = XmlGetButtonPostScript(((ImageButton)c).DeviceName, ((ImageButton)c).ButtonName);

                        System.Xml.XmlAttribute childAttrDevice = templateXML.CreateAttribute("device");
                        System.Xml.XmlAttribute childAttrName = templateXML.CreateAttribute("name");
                        System.Xml.XmlAttribute childAttrType = templateXML.CreateAttribute("type");
                        System.Xml.XmlAttribute childAttrTop = templateXML.CreateAttribute("top");
                        System.Xml.XmlAttribute childAttrLeft = templateXML.CreateAttribute("left");
                        System.Xml.XmlAttribute childAttrTextPosition = templateXML.CreateAttribute("textPosition");
                        System.Xml.XmlAttribute childAttrTextSize = templateXML.CreateAttribute("textSize");
                        System.Xml.XmlAttribute childAttrTextColor = templateXML.CreateAttribute("textColor");
                        System.Xml.XmlAttribute childAttrWidth = templateXML.CreateAttribute("width");
                        System.Xml.XmlAttribute childAttrHeight = templateXML.CreateAttribute("height");
                        System.Xml.XmlAttribute childAttrDelay = templateXML.CreateAttribute("delay");
                        System.Xml.XmlAttribute childAttrButtonPack = templateXML.CreateAttribute("buttonPack");
                        System.Xml.XmlAttribute childAttrButtonFile = templateXML.CreateAttribute("buttonFile");
                        System.Xml.XmlAttribute childAttrAltButtonFile = templateXML.CreateAttribute("altButtonFile");
                        System.Xml.XmlAttribute childAttrLinkActivity = templateXML.CreateAttribute("linkActivity");
                        System.Xml.XmlAttribute childAttrRepeat = templateXML.CreateAttribute("repeat");
                        System.Xml.XmlAttribute childAttrRepeatInterval = templateXML.CreateAttribute("interval");
                        System.Xml.XmlAttribute childAttrRotation = templateXML.CreateAttribute("rotation");
                        System.Xml.XmlAttribute childAttrAutoExec = templateXML.CreateAttribute("autoexec");
                        System.Xml.XmlAttribute childAttrAutoAppear = templateXML.CreateAttribute("autoappear");
                        System.Xml.XmlAttribute childAttrAutoExit = templateXML.CreateAttribute("autoexit");
                        System.Xml.XmlAttribute childAttrAutoResume = templateXML.CreateAttribute("autoresume");
                        System.Xml.XmlAttribute childAttrIcon = templateXML.CreateAttribute("icon");
                        // Remote host and port attributes are created only for some kinds of child
                        // buttons, and stay null for all others.
                        System.Xml.XmlAttribute childAttrRemoteHost = null;
                        System.Xml.XmlAttribute childAttrRemotePort = null;
                        // The test is on the lowercased type prefix: "et", "gc", "trans", "http",
                        // "client" or "listen". For example, "HTTPGet" lowercases to "httpget" and
                        // qualifies, while "ir" does not. This test is repeated twice below and
                        // must stay identical in all three places. The filling and appending code
                        // dereferences attributes that exist only when this test passed.
                        if (((ImageButton)c).ButtonType.ToLower().StartsWith("et") || ((ImageButton)c).ButtonType.ToLower().StartsWith("gc") || ((ImageButton)c).ButtonType.ToLower().StartsWith("trans") ||
                            ((ImageButton)c).ButtonType.ToLower().StartsWith("http") || ((ImageButton)c).ButtonType.ToLower().StartsWith("client") || ((ImageButton)c).ButtonType.ToLower().StartsWith("listen"))
                        {
                            childAttrRemoteHost = templateXML.CreateAttribute("remoteHost");
                            childAttrRemotePort = templateXML.CreateAttribute("remotePort");
                        }
                        System.Xml.XmlAttribute childAttrTouchTip = templateXML.CreateAttribute("touchTip");
                        System.Xml.XmlAttribute childAttrGroup = null;
                        System.Xml.XmlAttribute childAttrVisible = null;
                        System.Xml.XmlAttribute childAttrWatchHTTPDirect = templateXML.CreateAttribute("watchHTTPDirect");
                        System.Xml.XmlAttribute childAttrIndex = templateXML.CreateAttribute("index");

                        childAttrDevice.InnerText = ((ImageButton)c).DeviceName;
                        childAttrName.InnerText = ((ImageButton)c).ButtonName;
                        childAttrType.InnerText = ((ImageButton)c).ButtonType.ToLower();
                        // The "!" suffix marks a stationary child, as for the top button.
                        childAttrTop.InnerText = ((ImageButton)c).Top + (((ImageButton)c).Stationary ? "!" : "");
                        childAttrLeft.InnerText = ((ImageButton)c).Left.ToString();
                        childAttrTextPosition.InnerText = ((ImageButton)c).TextLocation;
                        childAttrTextSize.InnerText = ((ImageButton)c).TextSize;
                        childAttrTextColor.InnerText = childTxtColor;
                        childAttrWidth.InnerText = sizeChildButton.Width.ToString();
                        childAttrHeight.InnerText = sizeChildButton.Height.ToString();
                        childAttrDelay.InnerText = ((ImageButton)c).Delay;
                        childAttrButtonPack.InnerText = (((ImageButton)c).ButtonPack != null) ? ((ImageButton)c).ButtonPack : "";
                        childAttrButtonFile.InnerText = (((ImageButton)c).ButtonFile != null) ? ((ImageButton)c).ButtonFile : "";
                        childAttrAltButtonFile.InnerText = (((ImageButton)c).AltButtonFile != null) ? ((ImageButton)c).AltButtonFile : "";
                        childAttrLinkActivity.InnerText = (((ImageButton)c).LinkActivity != null) ? ((ImageButton)c).LinkActivity : "";
                        childAttrRepeat.InnerText = ((ImageButton)c).Repeat.ToString();
                        // A comma becomes a dot and null becomes "0.1", matching the top-level
                        // interval rule.
                        childAttrRepeatInterval.InnerText = (((ImageButton)c).RepeatInterval != null) ? ((ImageButton)c).RepeatInterval.Replace(',', '.') : "0.1";
                        childAttrRotation.InnerText = ((ImageButton)c).Rotation.ToString();
                        childAttrAutoExec.InnerText = ((ImageButton)c).AutoExec.ToString();
                        childAttrAutoAppear.InnerText = ((ImageButton)c).AutoAppear.ToString();
                        childAttrAutoExit.InnerText = ((ImageButton)c).AutoExit.ToString();
                        childAttrAutoResume.InnerText = ((ImageButton)c).AutoResume.ToString();
                        childAttrIcon.InnerText = (((ImageButton)c).IconFile != null) ? ((ImageButton)c).IconFile : "";
                        // Only in this case were the two attributes created above. Null host or
                        // port values are written as empty strings.
                        if (((ImageButton)c).ButtonType.ToLower().StartsWith("et") || ((ImageButton)c).ButtonType.ToLower().StartsWith("gc") || ((ImageButton)c).ButtonType.ToLower().StartsWith("trans") ||
                            ((ImageButton)c).ButtonType.ToLower().StartsWith("http") || ((ImageButton)c).ButtonType.ToLower().StartsWith("client") || ((ImageButton)c).ButtonType.ToLower().StartsWith("listen"))
                        {
                            childAttrRemoteHost.InnerText = (((ImageButton)c).RemoteHost != null) ? ((ImageButton)c).RemoteHost : "";  // ET + GC
                            childAttrRemotePort.InnerText = (((ImageButton)c).RemotePort != null) ? ((ImageButton)c).RemotePort : ""; // ET + GC
                        }
                        childAttrTouchTip.InnerText = ((ImageButton)c).ShowTouchTip.ToString();
                        // The child's group reference uses the same "device^button" format that
                        // XmlUpdateGroupsWithTemplate searches for.
                        if (((ImageButton)c).GroupParent != null)
                        {
                            childAttrGroup = templateXML.CreateAttribute("group");
                            childAttrGroup.InnerText = ((ImageButton)c).GroupParent.deviceName + "^" + ((ImageButton)c).GroupParent.buttonName;
                        }
                        // Written only for hidden children, and always with the value "false".
                        if (!((ImageButton)c).VisibleInDesigner)
                        {
                            childAttrVisible = templateXML.CreateAttribute("visibleInDesigner");
                            childAttrVisible.InnerText = "false";
                        }
                        childAttrWatchHTTPDirect.InnerText = ((ImageButton)c).WatchHTTPDirect.ToString();
                        childAttrIndex.InnerText = ((ImageButton)c).Index.ToString();

                        groupChildNode.Attributes.Append(childAttrDevice);
                        groupChildNode.Attributes.Append(childAttrName);
                        groupChildNode.Attributes.Append(childAttrType);
                        groupChildNode.Attributes.Append(childAttrTop);
                        groupChildNode.Attributes.Append(childAttrLeft);
                        groupChildNode.Attributes.Append(childAttrTextPosition);
                        groupChildNode.Attributes.Append(childAttrTextSize);
                        groupChildNode.Attributes.Append(childAttrTextColor);
                        groupChildNode.Attributes.Append(childAttrWidth);
                        groupChildNode.Attributes.Append(childAttrHeight);
                        groupChildNode.Attributes.Append(childAttrDelay);
                        groupChildNode.Attributes.Append(childAttrButtonPack);
                        groupChildNode.Attributes.Append(childAttrButtonFile);
                        groupChildNode.Attributes.Append(childAttrAltButtonFile);
                        groupChildNode.Attributes.Append(childAttrLinkActivity);
                        groupChildNode.Attributes.Append(childAttrRepeat);
                        groupChildNode.Attributes.Append(childAttrRepeatInterval);
                        groupChildNode.Attributes.Append(childAttrRotation);
                        groupChildNode.Attributes.Append(childAttrAutoExec);
                        groupChildNode.Attributes.Append(childAttrAutoAppear);
                        groupChildNode.Attributes.Append(childAttrAutoExit);
                        groupChildNode.Attributes.Append(childAttrAutoResume);
                        groupChildNode.Attributes.Append(childAttrIcon);
                        // Host and port sit between icon and touchTip in the child record's
                        // attribute order.
                        if (((ImageButton)c).ButtonType.ToLower().StartsWith("et") || ((ImageButton)c).ButtonType.ToLower().StartsWith("gc") || ((ImageButton)c).ButtonType.ToLower().StartsWith("trans") ||
                            ((ImageButton)c).ButtonType.ToLower().StartsWith("http") || ((ImageButton)c).ButtonType.ToLower().StartsWith("client") || ((ImageButton)c).ButtonType.ToLower().StartsWith("listen"))
                        {
                            groupChildNode.Attributes.Append(childAttrRemoteHost);
                            groupChildNode.Attributes.Append(childAttrRemotePort);
                        }
                        groupChildNode.Attributes.Append(childAttrTouchTip);
                        if (childAttrGroup != null)
                        {
                            groupChildNode.Attributes.Append(childAttrGroup);
                        }
                        if (childAttrVisible != null)
                        {
                            groupChildNode.Attributes.Append(childAttrVisible);
                        }
                        groupChildNode.Attributes.Append(childAttrWatchHTTPDirect);
                        groupChildNode.Attributes.Append(childAttrIndex);

                        // <code> is always present, and the other child elements only when
                        // non-empty, as in the top-level record.
                        System.Xml.XmlElement childCodeChild = templateXML.CreateElement("code");
                        childCodeChild.InnerText = childCodeString;
                        groupChildNode.AppendChild(childCodeChild);
                        if (childScriptString != null && childScriptString.Length > 0)
                        {
                            System.Xml.XmlElement childScriptChild = templateXML.CreateElement("script");
                            childScriptChild.InnerText = childScriptString;
                            groupChildNode.AppendChild(childScriptChild);
                        }
                        if (childPrescriptString != null && childPrescriptString.Length > 0)
                        {
                            System.Xml.XmlElement childPrescriptChild = templateXML.CreateElement("prescript");
                            childPrescriptChild.InnerText = childPrescriptString;
                            groupChildNode.AppendChild(childPrescriptChild);
                        }
                        if (childPostscriptString != null && childPostscriptString.Length > 0)
                        {
                            System.Xml.XmlElement childPostscriptChild = templateXML.CreateElement("postscript");
                            childPostscriptChild.InnerText = childPostscriptString;
                            groupChildNode.AppendChild(childPostscriptChild);
                        }
                        if (((ImageButton)c).Props != null && ((ImageButton)c).Props != "")
                        {
                            System.Xml.XmlElement childPropsChild = templateXML.CreateElement("properties");
                            childPropsChild.InnerText = ((ImageButton)c).Props;
                            groupChildNode.AppendChild(childPropsChild);
                        }
                        // Members are appended in the order of currentButton.Controls, after the
                        // top button.
                        groupNode.AppendChild(groupChildNode);
                    }
                }
                // The finished group is attached only now. An exception during the build leaves
                // templateXML's root without the new group, though a same-named group removed
                // above stays removed.
                groupRoot.AppendChild(groupNode);

                // Update other groups using this template
                XmlUpdateGroupsWithTemplate(templateName, newButton, groupNode);

                // Runs only after the group instances have been refreshed. An exception from it
                // reaches the catch below and makes the method return false.
                XmlSaveMasterConfig();
            }
            catch (Exception ex)
            {
                // The exception message is shown to the user; the false result is the caller's
                // only other signal.
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Refreshes every placed group built from templateName. groupButton is the template's top
        /// record, which becomes each instance's own group button. groupNode supplies the member
        /// records. Each instance keeps its name, index, top and left but takes everything else
        /// from the template. It is placed under the device named by the template, its members are
        /// replaced, and the old instance is deleted. Errors are shown in a message box and not
        /// passed to the caller. In that case XmlSaveConfig is skipped.
        /// </summary>
        private void XmlUpdateGroupsWithTemplate(string templateName, System.Xml.XmlNode groupButton, System.Xml.XmlNode groupNode)
        {
            // Update all groups on all pages using this template
            try
            {
                // Matches group buttons at any depth in touchXML whose template attribute is the
                // name with "!" appended. For example, template "Remote" matches
                // template="Remote!", not "Remote" or "remote!".
                System.Xml.XmlNodeList groupNodes = touchXML.DocumentElement.SelectNodes(".//button[@type='group' and @template='" + templateName + "!']");
                // The matches are copied into an array first. The loop appends and removes nodes
                // in touchXML, and the array keeps the set of instances fixed while it does.
                System.Xml.XmlNode[] groupNodeArray = new System.Xml.XmlNode[groupNodes.Count];
                for (int i = 0; i < groupNodeArray.Length; i++)
                {
                    groupNodeArray[i] = groupNodes[i];
                }
                foreach (System.Xml.XmlNode groupInstance in groupNodeArray)
                {
                    // Get group details from target group
                    string groupInstanceName = groupInstance.Attributes.GetNamedItem("name").InnerText;
                    string groupInstancePageDeviceName;
                    // Each instance sits in a buttons element inside a device element. The
                    // grandparent's name is therefore the page device the instance belongs to, and
                    // the members' group references are built from it.
                    groupInstancePageDeviceName = groupInstance.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText;

                    // A deep import copies the template's top button and its child elements into
                    // touchXML, because nodes from templateXML cannot be added there directly.
                    System.Xml.XmlNode newGroup = touchXML.ImportNode(groupButton, true);
                    // Index, top and left come from the instance, so its position survives; that
                    // includes a "!" stationary suffix on top. These attributes must exist on both
                    // nodes, or the null result throws and the whole update stops at the catch.
                    newGroup.Attributes.GetNamedItem("index").InnerText = groupInstance.Attributes.GetNamedItem("index").InnerText;
                    newGroup.Attributes.GetNamedItem("top").InnerText = groupInstance.Attributes.GetNamedItem("top").InnerText;
                    newGroup.Attributes.GetNamedItem("left").InnerText = groupInstance.Attributes.GetNamedItem("left").InnerText;
                    // The instance keeps its own name, not the name of the button the template was
                    // saved from. Members are pointed at this name below.
                    newGroup.Attributes.GetNamedItem("name").InnerText = groupInstanceName;
                    System.Xml.XmlAttribute attrTemplate;
                    // The template's record normally has no template attribute, so one is created.
                    // It is set to name plus "!" so the query above finds this instance again the
                    // next time the template is saved.
                    attrTemplate = (System.Xml.XmlAttribute)newGroup.Attributes.GetNamedItem("template");
                    if (attrTemplate == null)
                    {
                        attrTemplate = touchXML.CreateAttribute("template");
                        newGroup.Attributes.Append(attrTemplate);
                    }
                    attrTemplate.InnerText = templateName + "!";
                    // When the template's device is the instance's own page device, the new button
                    // joins the same buttons element. Otherwise it goes under the matching device
                    // element of the same page.
                    if (newGroup.Attributes.GetNamedItem("device").InnerText == groupInstance.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText)
                    {
                        // Same page
                        groupInstance.ParentNode.AppendChild(newGroup);
                    }
                    else
                    {
                        // Different page device
                        System.Xml.XmlNode pageDevice = groupInstance.ParentNode.ParentNode.ParentNode.SelectSingleNode("device[@name='" + newGroup.Attributes.GetNamedItem("device").InnerText + "']");
                        // When the page has no element for that device, a device element with a
                        // buttons child is created and appended to the page. The else branch
                        // assumes an existing device already has a buttons child.
                        System.Xml.XmlNode pageDeviceGroup = null;
                        if (pageDevice == null)
                        {
                            // create page device node
                            pageDevice = touchXML.CreateElement("device");
                            System.Xml.XmlAttribute attrName;
                            attrName = touchXML.CreateAttribute("name");
                            attrName.InnerText = newGroup.Attributes.GetNamedItem("device").InnerText;
                            pageDevice.Attributes.Append(attrName);
                            pageDeviceGroup = touchXML.CreateElement("buttons");
                            pageDevice.AppendChild(pageDeviceGroup);
                            groupInstance.ParentNode.ParentNode.ParentNode.AppendChild(pageDevice);
                        }
                        else
                        {
                            pageDeviceGroup = pageDevice.SelectSingleNode("buttons");
                        }
                        // add group to correct group and page
                        pageDeviceGroup.AppendChild(newGroup);
                    }
                    // The device attribute is dropped after placement. The enclosing device
                    // element now carries it, as the lookups above do.
                    System.Xml.XmlAttribute attrDevice;
                    attrDevice = (System.Xml.XmlAttribute)newGroup.Attributes.GetNamedItem("device");
                    if (attrDevice != null)
                    {
                        newGroup.Attributes.Remove(attrDevice);
                    }

                    // Remove all child buttons from target group
                    System.Xml.XmlNodeList groupButtons = groupInstance.ParentNode.ParentNode.ParentNode.SelectNodes(".//button[@group='" + groupInstance.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText + "^" + groupInstance.Attributes.GetNamedItem("name").InnerText + "']");
                    // Every button anywhere on the page whose group attribute is the instance's
                    // "pageDevice^name" is detached. That clears the old members before the
                    // template's members are added.
                    foreach (System.Xml.XmlNode childButton in groupButtons)
                    {
                        childButton.ParentNode.RemoveChild(childButton);
                    }
                    // Add child buttons from template to target group
                    foreach (System.Xml.XmlNode button in groupNode.ChildNodes)
                    {
                        // The template's own group button is also a child of groupNode. When its
                        // type is "group" this test skips it, so it is not added a second time as
                        // a member.
                        if (button.Attributes.GetNamedItem("type").InnerText.ToLower() != "group")
                        {
                            // Each member is deep-imported, bringing its code and script elements
                            // with it, and placed by its own device attribute. That device can
                            // differ from the group's.
                            System.Xml.XmlNode newButton = touchXML.ImportNode(button, true);
                            // add buttons to correct page device
                            System.Xml.XmlNode pageDeviceButton = groupInstance.ParentNode.ParentNode.ParentNode.SelectSingleNode("device[@name='" + button.Attributes.GetNamedItem("device").InnerText + "']");
                            System.Xml.XmlNode pageDeviceGroupButton = null;
                            // A missing device element is created with an empty buttons child and
                            // appended to the page, in the same way as for the group button above.
                            if (pageDeviceButton == null)
                            {
                                // create page device node
                                pageDeviceButton = touchXML.CreateElement("device");
                                System.Xml.XmlAttribute attrName;
                                attrName = touchXML.CreateAttribute("name");
                                attrName.InnerText = button.Attributes.GetNamedItem("device").InnerText;
                                pageDeviceButton.Attributes.Append(attrName);
                                pageDeviceGroupButton = touchXML.CreateElement("buttons");
                                pageDeviceButton.AppendChild(pageDeviceGroupButton);
                                groupInstance.ParentNode.ParentNode.ParentNode.AppendChild(pageDeviceButton);
                            }
                            else
                            {
                                pageDeviceGroupButton = pageDeviceButton.SelectSingleNode("buttons");
                            }
                            // add group to correct group and page
                            System.Xml.XmlAttribute attrGroup;
                            // The member's group reference is rewritten to the instance, not left
                            // pointing at the group the template was saved from. For example,
                            // instance "Grp2" on page device "Living" gives "Living^Grp2".
                            attrGroup = (System.Xml.XmlAttribute)newButton.Attributes.GetNamedItem("group");
                            if (attrGroup == null)
                            {
                                attrGroup = touchXML.CreateAttribute("group");
                                newButton.Attributes.Append(attrGroup);
                            }
                            attrGroup.InnerText = groupInstancePageDeviceName + "^" + groupInstanceName;
                            // The member is appended before its device attribute is removed. The
                            // lookup above needed that attribute from the template record, not
                            // from this copy.
                            pageDeviceGroupButton.AppendChild(newButton);
                            System.Xml.XmlAttribute attrDeviceButton;
                            attrDeviceButton = (System.Xml.XmlAttribute)newButton.Attributes.GetNamedItem("device");
                            if (attrDeviceButton != null)
                            {
                                newButton.Attributes.Remove(attrDeviceButton);
                            }
                        }
                    }
                    // Remove old group
                    groupInstance.ParentNode.RemoveChild(groupInstance);
                }
                // touchXML is saved once, after every instance has been processed. It is also
                // saved when no instance matched, and skipped when any step above threw.
                XmlSaveConfig();
            }
            catch (Exception ex)
            {
                // The error is shown but not returned. XmlSaveGroupTemplate still goes on to
                // XmlSaveMasterConfig and can report success.
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
