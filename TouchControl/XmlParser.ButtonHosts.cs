using System;
using System.Net.Sockets;
using System.Xml;
using System.Windows.Forms;


namespace TouchControl
{
	partial class XmlParser
	{
        /// <summary>
        /// Renames every reference to oldButtonName in the code of spin, slide and gp buttons,
        /// first in touchMasterXML and then in touchXML. Each document is saved only if something
        /// in it changed. Buttons that have no code child are skipped.
        /// </summary>
        internal void XmlUpdateGPSlidersSpinnersWithNewButtonName(String oldButtonName, String newButtonName, Boolean showMessage)
        {
            try
            {
                int buttonCount = 0;
                // This is true once any code node in touchMasterXML has changed. Only then is the
                // master file written.
                bool foundPanel = false;

                // look for ALL sliders and spinners across all panels and adapt name
                XmlNodeList spinnerButtons = touchMasterXML.DocumentElement.SelectNodes("//buttons//button[@type='spin']");
                if (spinnerButtons != null)
                {
                    foreach (XmlNode spinnerButton in spinnerButtons)
                    {
                        // Buttons without a code child are left untouched.
                        XmlNode codeNode = spinnerButton.SelectSingleNode("code");
                        if (codeNode != null && ("|" + codeNode.InnerText).Contains("|" + oldButtonName + "|"))
                        {
                            // The leading "|" is added so the first entry, which has no pipe
                            // before it, can match "|old|" like every other entry. Example: code
                            // "Up|Down|" with oldButtonName "Up" becomes "|Up|Down|", and Replace
                            // turns that into "|New|Down|".
                            codeNode.InnerText = ("|" + codeNode.InnerText).Replace("|" + oldButtonName + "|", "|" + newButtonName + "|");
                            // Both the search string and the replacement begin with "|", so after
                            // a match the text always starts with the pipe added above. This strip
                            // removes only that pipe, turning "|New|Down|" into "New|Down|".
                            if (codeNode.InnerText.StartsWith("|"))
                            {
                                codeNode.InnerText = codeNode.InnerText.Substring(1);
                            }
                            buttonCount++;
                            foundPanel = true;
                        }
                    }
                }

                XmlNodeList slideButtons = touchMasterXML.DocumentElement.SelectNodes("//buttons//button[@type='slide']");
                if (slideButtons != null)
                {
                    foreach (XmlNode slideButton in slideButtons)
                    {
                        XmlNode codeNode = slideButton.SelectSingleNode("code");
                        // This flag is set per button, so a code node that matches both the middle
                        // check and the end check still adds only one to buttonCount.
                        Boolean foundButton = false;
                        // Slider code is colon-separated, and a trailing entry has no closing
                        // colon. Wrapping the name in colons matches whole entries only, so
                        // renaming "Up" leaves "a:Upper:b" unchanged.
                        if (codeNode != null && codeNode.InnerText.Contains(":" + oldButtonName + ":"))
                        {
                            codeNode.InnerText = codeNode.InnerText.Replace(":" + oldButtonName + ":", ":" + newButtonName + ":");
                            foundButton = true;
                            foundPanel = true;
                        }
                        // The name can also end a slider's code, with no colon after it
                        if (codeNode != null && codeNode.InnerText.EndsWith(":" + oldButtonName))
                        {
                            // This cuts at the last colon, which is the one just before the
                            // trailing name, and then appends the new name. Example: "vol:Up:Down"
                            // with oldButtonName "Down" becomes "vol:Up" and then "vol:Up:New".
                            codeNode.InnerText = codeNode.InnerText.Substring(0, codeNode.InnerText.LastIndexOf(":"));
                            codeNode.InnerText = codeNode.InnerText + ":" + newButtonName;
                            foundButton = true;
                            foundPanel = true;
                        }

                        if (foundButton)
                        {
                            buttonCount++;
                        }
                    }
                }

                XmlNodeList gpButtons = touchMasterXML.DocumentElement.SelectNodes("//buttons//button[@type='gp']");
                if (gpButtons != null)
                {
                    foreach (XmlNode gpButton in gpButtons)
                    {
                        XmlNode codeNode = gpButton.SelectSingleNode("code");
                        Boolean foundButton = false;
                        // The three checks are independent. A single code string can hold the name
                        // in the middle, before a pipe and at the end, and all three places are
                        // updated on the same pass.
                        if (codeNode != null && codeNode.InnerText.Contains(":" + oldButtonName + ":"))
                        {
                            codeNode.InnerText = codeNode.InnerText.Replace(":" + oldButtonName + ":", ":" + newButtonName + ":");
                            foundButton = true;
                            foundPanel = true;
                        }
                        // Multi-button code joins entries with "|", so a name can sit between a
                        // colon and a pipe. Example: "dev:Power|dev:Mute" with oldButtonName
                        // "Power" becomes "dev:New|dev:Mute".
                        if (codeNode != null && codeNode.InnerText.Contains(":" + oldButtonName + "|"))
                        {
                            codeNode.InnerText = codeNode.InnerText.Replace(":" + oldButtonName + "|", ":" + newButtonName + "|");
                            foundButton = true;
                            foundPanel = true;
                        }
                        // The name can also end a gesture pad's code, with no colon after it
                        if (codeNode != null && codeNode.InnerText.EndsWith(":" + oldButtonName))
                        {
                            codeNode.InnerText = codeNode.InnerText.Substring(0, codeNode.InnerText.LastIndexOf(":"));
                            codeNode.InnerText = codeNode.InnerText + ":" + newButtonName;
                            foundButton = true;
                            foundPanel = true;
                        }

                        if (foundButton)
                        {
                            buttonCount++;
                        }
                    }
                }


                // If the panel changes are made save config file now
                if (foundPanel)
                {
                    // The master document is saved before touchXML is searched. If the second pass
                    // throws, the master changes are already on disk while the touchXML changes
                    // are not saved.
                    XmlSaveMasterConfig();
                }

                // now do the same for any other panels
                bool foundPanelTouch = false;
                // This uses the same matching rules as the master pass, applied to touchXML.
                // Changes found here set foundPanelTouch but do not add to buttonCount.
                XmlNodeList spinnerButtonsTouch = touchXML.DocumentElement.SelectNodes("//buttons//button[@type='spin']");
                if (spinnerButtonsTouch != null)
                {
                    foreach (XmlNode spinnerButton in spinnerButtonsTouch)
                    {
                        XmlNode codeNode = spinnerButton.SelectSingleNode("code");
                        // Same leading-pipe trick as the master pass, so the first entry matches
                        // too.
                        if (codeNode != null && ("|" + codeNode.InnerText).Contains("|" + oldButtonName + "|"))
                        {
                            codeNode.InnerText = ("|" + codeNode.InnerText).Replace("|" + oldButtonName + "|", "|" + newButtonName + "|");
                            if (codeNode.InnerText.StartsWith("|"))
                            {
                                codeNode.InnerText = codeNode.InnerText.Substring(1);
                            }
                            foundPanelTouch = true;
                        }
                    }
                }

                XmlNodeList slideButtonsTouch = touchXML.DocumentElement.SelectNodes("//buttons//button[@type='slide']");
                if (slideButtonsTouch != null)
                {
                    foreach (XmlNode slideButton in slideButtonsTouch)
                    {
                        XmlNode codeNode = slideButton.SelectSingleNode("code");
                        if (codeNode != null && codeNode.InnerText.Contains(":" + oldButtonName + ":"))
                        {
                            codeNode.InnerText = codeNode.InnerText.Replace(":" + oldButtonName + ":", ":" + newButtonName + ":");
                            foundPanelTouch = true;
                        }
                        // The name can also end a slider's code, with no colon after it
                        if (codeNode != null && codeNode.InnerText.EndsWith(":" + oldButtonName))
                        {
                            codeNode.InnerText = codeNode.InnerText.Substring(0, codeNode.InnerText.LastIndexOf(":"));
                            codeNode.InnerText = codeNode.InnerText + ":" + newButtonName;
                            foundPanelTouch = true;
                        }
                    }
                }

                XmlNodeList gpButtonsTouch = touchXML.DocumentElement.SelectNodes("//buttons//button[@type='gp']");
                if (gpButtonsTouch != null)
                {
                    foreach (XmlNode gpButton in gpButtonsTouch)
                    {
                        XmlNode codeNode = gpButton.SelectSingleNode("code");
                        if (codeNode != null && codeNode.InnerText.Contains(":" + oldButtonName + ":"))
                        {
                            codeNode.InnerText = codeNode.InnerText.Replace(":" + oldButtonName + ":", ":" + newButtonName + ":");
                            foundPanelTouch = true;
                        }
                        if (codeNode != null && codeNode.InnerText.Contains(":" + oldButtonName + "|"))
                        {
                            codeNode.InnerText = codeNode.InnerText.Replace(":" + oldButtonName + "|", ":" + newButtonName + "|");
                            foundPanelTouch = true;
                        }
                        // The name can also end a gesture pad's code, with no colon after it
                        if (codeNode != null && codeNode.InnerText.EndsWith(":" + oldButtonName))
                        {
                            codeNode.InnerText = codeNode.InnerText.Substring(0, codeNode.InnerText.LastIndexOf(":"));
                            codeNode.InnerText = codeNode.InnerText + ":" + newButtonName;
                            foundPanelTouch = true;
                        }
                    }
                }

                // If the panel changes are made save config file now
                if (foundPanelTouch)
                {
                    XmlSaveConfig();
                }

                // buttonCount only counts buttons changed in touchMasterXML. Matches in touchXML
                // are saved but not counted, so no message appears when only touchXML changed.
                if (showMessage && buttonCount > 0)
                {
                    MessageBox.Show(buttonCount.ToString() + " slider and/or spinner buttons updated with new button name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Applies the same rename rules, but only to buttons under an activity whose name and
        /// location both match. Only touchXML is searched and saved. Buttons under other activities
        /// keep the old name.
        /// </summary>
        internal void XmlUpdateActivityGPSlidersSpinnersWithNewButtonName(String activityName, String locationName, String oldButtonName, String newButtonName, Boolean showMessage)
        {
            try
            {
                int buttonCount = 0;
                bool foundPanel = false;

                // look for activity sliders and spinners across all panels and adapt name
                XmlNodeList spinnerButtons = touchXML.DocumentElement.SelectNodes("//activities//activity[@name='"+activityName+"' and @location='"+locationName+"']//buttons//button[@type='spin']");
                if (spinnerButtons != null)
                {
                    foreach (XmlNode spinnerButton in spinnerButtons)
                    {
                        XmlNode codeNode = spinnerButton.SelectSingleNode("code");
                        if (codeNode != null && ("|" + codeNode.InnerText).Contains("|" + oldButtonName + "|"))
                        {
                            codeNode.InnerText = ("|" + codeNode.InnerText).Replace("|" + oldButtonName + "|", "|" + newButtonName + "|");
                            if (codeNode.InnerText.StartsWith("|"))
                            {
                                codeNode.InnerText = codeNode.InnerText.Substring(1);
                            }
                            foundPanel = true;
                        }
                    }
                }

                XmlNodeList slideButtons = touchXML.DocumentElement.SelectNodes("//activities//activity[@name='" + activityName + "' and @location='" + locationName + "']//buttons//button[@type='slide']");
                if (slideButtons != null)
                {
                    foreach (XmlNode slideButton in slideButtons)
                    {
                        XmlNode codeNode = slideButton.SelectSingleNode("code");
                        if (codeNode != null && codeNode.InnerText.Contains(":" + oldButtonName + ":"))
                        {
                            codeNode.InnerText = codeNode.InnerText.Replace(":" + oldButtonName + ":", ":" + newButtonName + ":");
                            foundPanel = true;
                        }
                        // The name can also end a slider's code, with no colon after it
                        if (codeNode != null && codeNode.InnerText.EndsWith(":" + oldButtonName))
                        {
                            codeNode.InnerText = codeNode.InnerText.Substring(0, codeNode.InnerText.LastIndexOf(":"));
                            codeNode.InnerText = codeNode.InnerText + ":" + newButtonName;
                            foundPanel = true;
                        }
                    }
                }

                XmlNodeList gpButtons = touchXML.DocumentElement.SelectNodes("//activities//activity[@name='" + activityName + "' and @location='" + locationName + "']//buttons//button[@type='gp']");
                if (gpButtons != null)
                {
                    foreach (XmlNode gpButton in gpButtons)
                    {
                        XmlNode codeNode = gpButton.SelectSingleNode("code");
                        if (codeNode != null && codeNode.InnerText.Contains(":" + oldButtonName + ":"))
                        {
                            codeNode.InnerText = codeNode.InnerText.Replace(":" + oldButtonName + ":", ":" + newButtonName + ":");
                            foundPanel = true;
                        }
                        if (codeNode != null && codeNode.InnerText.Contains(":" + oldButtonName + "|"))
                        {
                            codeNode.InnerText = codeNode.InnerText.Replace(":" + oldButtonName + "|", ":" + newButtonName + "|");
                            foundPanel = true;
                        }
                        // The name can also end a gesture pad's code, with no colon after it
                        if (codeNode != null && codeNode.InnerText.EndsWith(":" + oldButtonName))
                        {
                            codeNode.InnerText = codeNode.InnerText.Substring(0, codeNode.InnerText.LastIndexOf(":"));
                            codeNode.InnerText = codeNode.InnerText + ":" + newButtonName;
                            foundPanel = true;
                        }
                    }
                }


                // If the panel changes are made save config file now
                if (foundPanel)
                {
                    // Only touchXML can change in this method, so only that file is saved.
                    XmlSaveConfig();
                }

                if (showMessage && buttonCount > 0)
                {
                    MessageBox.Show(buttonCount.ToString() + " slider and/or spinner buttons updated with new button name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Applies the same rename rules to the XML that importNode belongs to, in memory only.
        /// Nothing is saved here, so writing the result out is left to the caller.
        /// </summary>
        internal void XmlUpdateImportGPSlidersSpinnersWithNewButtonName(ref XmlNode importNode, String oldButtonName, String newButtonName, Boolean showMessage)
        {
            try
            {
                // look for ALL sliders and spinners across all panels and adapt name
                XmlNodeList spinnerButtons = importNode.SelectNodes("//buttons//button[@type='spin']");
                if (spinnerButtons != null)
                {
                    foreach (XmlNode spinnerButton in spinnerButtons)
                    {
                        XmlNode codeNode = spinnerButton.SelectSingleNode("code");
                        if (codeNode != null && ("|" + codeNode.InnerText).Contains("|" + oldButtonName + "|"))
                        {
                            codeNode.InnerText = ("|" + codeNode.InnerText).Replace("|" + oldButtonName + "|", "|" + newButtonName + "|");
                            if (codeNode.InnerText.StartsWith("|"))
                            {
                                codeNode.InnerText = codeNode.InnerText.Substring(1);
                            }
                        }
                    }
                }

                XmlNodeList slideButtons = importNode.SelectNodes("//buttons//button[@type='slide']");
                if (slideButtons != null)
                {
                    foreach (XmlNode slideButton in slideButtons)
                    {
                        XmlNode codeNode = slideButton.SelectSingleNode("code");
                        if (codeNode != null && codeNode.InnerText.Contains(":" + oldButtonName + ":"))
                        {
                            codeNode.InnerText = codeNode.InnerText.Replace(":" + oldButtonName + ":", ":" + newButtonName + ":");
                        }
                        // The name can also end a slider's code, with no colon after it
                        if (codeNode != null && codeNode.InnerText.EndsWith(":" + oldButtonName))
                        {
                            codeNode.InnerText = codeNode.InnerText.Substring(0, codeNode.InnerText.LastIndexOf(":"));
                            codeNode.InnerText = codeNode.InnerText + ":" + newButtonName;
                        }
                    }
                }

                XmlNodeList gpButtons = importNode.SelectNodes("//buttons//button[@type='gp']");
                if (gpButtons != null)
                {
                    foreach (XmlNode gpButton in gpButtons)
                    {
                        XmlNode codeNode = gpButton.SelectSingleNode("code");
                        if (codeNode != null && codeNode.InnerText.Contains(":" + oldButtonName + ":"))
                        {
                            codeNode.InnerText = codeNode.InnerText.Replace(":" + oldButtonName + ":", ":" + newButtonName + ":");
                        }
                        if (codeNode != null && codeNode.InnerText.Contains(":" + oldButtonName + "|"))
                        {
                            codeNode.InnerText = codeNode.InnerText.Replace(":" + oldButtonName + "|", ":" + newButtonName + "|");
                        }
                        // The name can also end a gesture pad's code, with no colon after it
                        if (codeNode != null && codeNode.InnerText.EndsWith(":" + oldButtonName))
                        {
                            codeNode.InnerText = codeNode.InnerText.Substring(0, codeNode.InnerText.LastIndexOf(":"));
                            codeNode.InnerText = codeNode.InnerText + ":" + newButtonName;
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
        /// Replaces the whole group attribute with newGroupName on every matched button. Nothing is
        /// saved here.
        /// </summary>
        internal void XmlUpdateImportButtonsWithNewGroupName(ref XmlNode importNode, String oldGroupName, String newGroupName)
        {
            XmlNodeList buttons = importNode.SelectNodes("//buttons//button[contains(@group, '"+oldGroupName+"')]");
            if (buttons != null)
            {
                foreach (XmlNode button in buttons)
                {
                    // With a non-empty oldGroupName, only buttons that have a group attribute
                    // satisfy the contains() predicate, so GetNamedItem finds the attribute.
                    button.Attributes.GetNamedItem("group").InnerText = newGroupName;
                }
            }
        }


        /// <summary>
        /// Returns null when the device or button does not exist, or when the query throws. The
        /// path is relative to the document element, so only devices/device/buttons/button chains
        /// of direct children match.
        /// </summary>
        internal XmlNode XmlGetButton(String deviceName, String buttonName)
        {
            XmlNode button = null;

            try
            {
                // Double quotes are removed from the button name because the name is placed inside
                // a double-quoted XPath literal.
                button = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
            }
            catch { }

            return button;
        }

        /// <summary>
        /// Case-insensitive substring search over button names, run against the document returned
        /// by sortMasterXml. An empty buttonName matches every button. Returns an empty list when
        /// nothing matches, and null if the query throws.
        /// </summary>
        internal XmlNodeList XmlFindButtonsByName(String buttonName)
        {
            XmlDocument tempMasterXML = sortMasterXml(0, false);
            XmlNodeList buttons = null;
            
            try
            {
                // translate() folds only A to Z to lower case, and the search term is lowered with
                // ToLower. Both sides therefore agree for ASCII letters.
                buttons = tempMasterXML.DocumentElement.SelectNodes("//buttons/button[contains(translate(@name, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz'),'" + buttonName.ToLower().Replace("\"", "") + "')]");
            }
            catch { }
            
            return buttons;
        }

		/// <summary>
		/// Any device whose name starts with "[IRC2]" gets "irc2" without looking at the XML. For
		/// other devices this returns the button's type attribute, or "" when the button is not
		/// found.
		/// </summary>
		internal String XmlGetButtonType(String deviceName, String buttonName)
		{
			String buttonType = "";

			try
			{
                if (deviceName.StartsWith("[IRC2]"))
                {
                    buttonType = "irc2";
                }
                else
                {
                    XmlNode button = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                    if (button != null)
                    {
                        // Every stored button is expected to have a type attribute. Without one,
                        // GetNamedItem returns null and this line throws.
                        buttonType = button.Attributes.GetNamedItem("type").InnerText;
                    }
                }
			}
            catch (Exception ex)
			{
                throw ex;
			}

			return buttonType;
		}

		/// <summary>
		/// Returns the text of the button's code element. It returns "" when the button, the code
		/// element or its text is missing, or when the lookup throws, and never returns null.
		/// </summary>
		internal String XmlGetButtonHttpRequestCommand(String deviceName, String buttonName)
		{
            try
            {
                XmlNode button = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (button != null)
                {
                    XmlNode codeNode = button.SelectSingleNode("code");
                    // Empty code text is treated the same as a missing code element.
                    if (codeNode != null && codeNode.InnerText != "")
                    {
                        return codeNode.InnerText;
                    }
                    return "";
                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Finds the host name for an "event" command in this order: the button's own remoteHost,
        /// then the "event" server of the device's default IP device, then the general default
        /// "event" server. The same chain runs when the button itself is not found, so an unknown
        /// button still gets a host.
        /// </summary>
        internal String XmlGetButtonRemoteHostName(String deviceName, String buttonName)
        {
            try
            {
                XmlNode button = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (button != null)
                {
                    if (button.Attributes.GetNamedItem("remoteHost") != null && button.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        // found a specific button host name
                        return button.Attributes.GetNamedItem("remoteHost").InnerText;
                    }

                    // look for the default remote host for this device
                    String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                    // An empty string from XmlGetDefaultIPDevice means the device has no default
                    // IP device, so the lookup skips straight to the general server for the type.
                    if (defaultDevice != "")
                    {
                        // Default device for this device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("event", defaultDevice);
                        // A null array means the default IP device has no server of this type.
                        // That case falls through to the general default server.
                        if (defaultServer != null)
                        {
                            // Element 0 of the server array is returned as the host name here, in
                            // the same role as the remoteHost attribute above. The methods that
                            // return an IP use element 1.
                            return defaultServer[0];
                        }
                        else
                        {
                            // default IP device does not have a [event] type server, use the general event server name
                            return XmlGetDefaultIPServerForType("event")[0];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general event server name
                        return XmlGetDefaultIPServerForType("event")[0];
                    }
                }
                else
                {
                    // The button was not found, but the device's default IP device is still tried,
                    // so this returns a host rather than "".
                    String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                    if (defaultDevice != "")
                    {
                        // Device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("event", defaultDevice);
                        if (defaultServer != null)
                        {
                            return defaultServer[0];
                        }
                        else
                        {
                            // default IP device does not have a [event] type server, use the general event server name
                            return XmlGetDefaultIPServerForType("event")[0];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general event server name
                        return XmlGetDefaultIPServerForType("event")[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike XmlGetButtonRemoteHostName, there is no fallback here. The button's own
        /// remoteHost is returned if it is set, and "" otherwise or on any error.
        /// </summary>
        internal String XmlGetMasterButtonRemoteHost(String deviceName, String buttonName)
        {
            try
            {
                XmlNode button = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (button != null && button.Attributes.GetNamedItem("remoteHost") != null && button.Attributes.GetNamedItem("remoteHost").InnerText != "")
                {
                    return button.Attributes.GetNamedItem("remoteHost").InnerText;
                }
            }
            catch {}
            return "";
        }

        /// <summary>
        /// Returns the remotePort attribute exactly as stored, without parsing it. It returns ""
        /// when the attribute is absent or empty, or on any error.
        /// </summary>
        internal String XmlGetMasterButtonRemotePort(String deviceName, String buttonName)
        {
            try
            {
                XmlNode button = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (button != null && button.Attributes.GetNamedItem("remotePort") != null && button.Attributes.GetNamedItem("remotePort").InnerText != "")
                {
                    return button.Attributes.GetNamedItem("remotePort").InnerText;
                }
            }
            catch { }
            return "";
        }

        /// <summary>
        /// Uses the same three-step host-name chain as XmlGetButtonRemoteHostName, with server type
        /// "gc".
        /// </summary>
        internal String XmlGetButtonGCHostName(String deviceName, String buttonName)
        {
            try
            {
                XmlNode button = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (button != null)
                {
                    if (button.Attributes.GetNamedItem("remoteHost") != null && button.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        // found a specific button host name
                        return button.Attributes.GetNamedItem("remoteHost").InnerText;
                    }

                    // look for the default remote host for this device
                    String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                    if (defaultDevice != "")
                    {
                        // Default device for this device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("gc", defaultDevice);
                        if (defaultServer != null)
                        {
                            return defaultServer[0];
                        }
                        else
                        {
                            // default IP device does not have a [gc] type server, use the general gc server name
                            return XmlGetDefaultIPServerForType("gc")[0];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general gc server name
                        return XmlGetDefaultIPServerForType("gc")[0];
                    }
                }
                else
                {
                    String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                    if (defaultDevice != "")
                    {
                        // Device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("gc", defaultDevice);
                        if (defaultServer != null)
                        {
                            return defaultServer[0];
                        }
                        else
                        {
                            // default IP device does not have a [gc] type server, use the general gc server name
                            return XmlGetDefaultIPServerForType("gc")[0];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general gc server name
                        return XmlGetDefaultIPServerForType("gc")[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same three-step host-name chain as XmlGetButtonRemoteHostName, with server type
        /// "trans".
        /// </summary>
        internal String XmlGetButtonTransHostName(String deviceName, String buttonName)
        {
            try
            {
                XmlNode button = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (button != null)
                {
                    if (button.Attributes.GetNamedItem("remoteHost") != null && button.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        // found a specific button host name
                        return button.Attributes.GetNamedItem("remoteHost").InnerText;
                    }

                    // look for the default remote host for this device
                    String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                    if (defaultDevice != "")
                    {
                        // Default device for this device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("trans", defaultDevice);
                        if (defaultServer != null)
                        {
                            return defaultServer[0];
                        }
                        else
                        {
                            // default IP device does not have a [trans] type server, use the general trans server name
                            return XmlGetDefaultIPServerForType("trans")[0];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general trans server name
                        return XmlGetDefaultIPServerForType("trans")[0];
                    }
                }
                else
                {
                    String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                    if (defaultDevice != "")
                    {
                        // Device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("trans", defaultDevice);
                        if (defaultServer != null)
                        {
                            return defaultServer[0];
                        }
                        else
                        {
                            // default IP device does not have a [trans] type server, use the general trans server name
                            return XmlGetDefaultIPServerForType("trans")[0];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general trans server name
                        return XmlGetDefaultIPServerForType("trans")[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same three-step host-name chain as XmlGetButtonRemoteHostName, with server type
        /// "request".
        /// </summary>
        internal String XmlGetButtonHttpHostName(String deviceName, String buttonName)
        {
            try
            {
                XmlNode button = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (button != null)
                {
                    if (button.Attributes.GetNamedItem("remoteHost") != null && button.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        // found a specific button host name
                        return button.Attributes.GetNamedItem("remoteHost").InnerText;
                    }

                    // look for the default remote host for this device
                    String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                    if (defaultDevice != "")
                    {
                        // Default device for this device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("request", defaultDevice);
                        if (defaultServer != null)
                        {
                            return defaultServer[0];
                        }
                        else
                        {
                            // default IP device does not have a [request] type server, use the general [request] server name
                            return XmlGetDefaultIPServerForType("request")[0];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general [request] server name
                        return XmlGetDefaultIPServerForType("request")[0];
                    }
                }
                else
                {
                    String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                    if (defaultDevice != "")
                    {
                        // Device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("request", defaultDevice);
                        if (defaultServer != null)
                        {
                            return defaultServer[0];
                        }
                        else
                        {
                            // default IP device does not have a [request] type server, use the general [request] server name
                            return XmlGetDefaultIPServerForType("request")[0];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general [request] server name
                        return XmlGetDefaultIPServerForType("request")[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Resolves an "event" button to an IP. A remoteHost on the button is looked up by name in
        /// ipservers and that server's ip attribute is returned. If no server has that name, this
        /// falls back exactly like a button without remoteHost, using element 1 of the server
        /// arrays.
        /// </summary>
        internal String XmlGetButtonRemoteHost(String deviceName, String buttonName)
        {
            try
            {
                XmlNode button = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (button != null)
                {
                    String hostName;
                    if (button.Attributes.GetNamedItem("remoteHost") != null && button.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        // found a specific button host name
                        hostName = button.Attributes.GetNamedItem("remoteHost").InnerText;
                        // The server is matched by its name attribute, so remoteHost must hold a
                        // server name from ipservers, not an address.
                        XmlNode device = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name=\"" + hostName + "\"]");
                        if (device != null)
                        {
                            // A matching server that has no ip attribute makes this line throw.
                            return device.Attributes.GetNamedItem("ip").InnerText;
                        }
                        else
                        {
                            // unable to find this hostname so use the default node
                            String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                            if (defaultDevice != "")
                            {
                                // Default device for this device exists, use its remote host name
                                String[] defaultServer = XmlGetIPServerWithTypeAndName("event", defaultDevice);
                                if (defaultServer != null)
                                {
                                    // Element 1 is used where the direct path returns the ip
                                    // attribute, so the fallbacks yield the same kind of value.
                                    return defaultServer[1];
                                }
                                else
                                {
                                    // default IP device does not have a [event] type server, use the general event server name
                                    return XmlGetDefaultIPServerForType("event")[1];
                                }
                            }
                            else
                            {
                                // Default device does not exist, use the general event server name
                                return XmlGetDefaultIPServerForType("event")[1];
                            }
                        }
                    }

                    // look for the default remote host for this device
                    String defaultDevice1 = XmlGetDefaultIPDevice(deviceName);
                    // This is reached only when the button has no usable remoteHost. A remoteHost
                    // that names an unknown server has already returned in the branch above.
                    if (defaultDevice1 != "")
                    {
                        // Default device for this device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("event", defaultDevice1);
                        if (defaultServer != null)
                        {
                            return defaultServer[1];
                        }
                        else
                        {
                            // default IP device does not have a [event] type server, use the general event server name
                            return XmlGetDefaultIPServerForType("event")[1];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general event server name
                        return XmlGetDefaultIPServerForType("event")[1];
                    }
                }
                else
                {
                    // An unknown button still resolves through the device's default IP device or
                    // the general "event" server.
                    String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                    if (defaultDevice != "")
                    {
                        // Device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("event", defaultDevice);
                        if (defaultServer != null)
                        {
                            return defaultServer[1];
                        }
                        else
                        {
                            // default IP device does not have a [event] type server, use the general event server name
                            return XmlGetDefaultIPServerForType("event")[1];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general event server name
                        return XmlGetDefaultIPServerForType("event")[1];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Works like XmlGetButtonRemoteHost, but resolves the IP with server type "gc".
        /// </summary>
        internal String XmlGetButtonGCHost(String deviceName, String buttonName)
        {
            try
            {
                XmlNode button = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (button != null)
                {
                    String hostName;
                    if (button.Attributes.GetNamedItem("remoteHost") != null && button.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        // found a specific button host name
                        hostName = button.Attributes.GetNamedItem("remoteHost").InnerText;
                        XmlNode device = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name=\"" + hostName + "\"]");
                        if (device != null)
                        {
                            // A matching server that has no ip attribute makes this line throw.
                            return device.Attributes.GetNamedItem("ip").InnerText;
                        }
                        else
                        {
                            // unable to find this hostname so use the default node
                            String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                            if (defaultDevice != "")
                            {
                                // Default device for this device exists, use its remote host name
                                String[] defaultServer = XmlGetIPServerWithTypeAndName("gc", defaultDevice);
                                if (defaultServer != null)
                                {
                                    return defaultServer[1];
                                }
                                else
                                {
                                    // default IP device does not have a [gc] type server, use the general gc server name
                                    return XmlGetDefaultIPServerForType("gc")[1];
                                }
                            }
                            else
                            {
                                // Default device does not exist, use the general gc server name
                                return XmlGetDefaultIPServerForType("gc")[1];
                            }
                        }
                    }

                    // look for the default remote host for this device
                    String defaultDevice1 = XmlGetDefaultIPDevice(deviceName);
                    if (defaultDevice1 != "")
                    {
                        // Default device for this device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("gc", defaultDevice1);
                        if (defaultServer != null)
                        {
                            return defaultServer[1];
                        }
                        else
                        {
                            // default IP device does not have a [gc] type server, use the general gc server name
                            return XmlGetDefaultIPServerForType("gc")[1];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general gc server name
                        return XmlGetDefaultIPServerForType("gc")[1];
                    }
                }
                else
                {
                    String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                    if (defaultDevice != "")
                    {
                        // Device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("gc", defaultDevice);
                        if (defaultServer != null)
                        {
                            return defaultServer[1];
                        }
                        else
                        {
                            // default IP device does not have a [gc] type server, use the general gc server name
                            return XmlGetDefaultIPServerForType("gc")[1];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general gc server name
                        return XmlGetDefaultIPServerForType("gc")[1];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Works like XmlGetButtonRemoteHost, but resolves the IP with server type "trans".
        /// </summary>
        internal String XmlGetButtonTransHost(String deviceName, String buttonName)
        {
            try
            {
                XmlNode button = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (button != null)
                {
                    String hostName;
                    if (button.Attributes.GetNamedItem("remoteHost") != null && button.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        // found a specific button host name
                        hostName = button.Attributes.GetNamedItem("remoteHost").InnerText;
                        XmlNode device = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name=\"" + hostName + "\"]");
                        if (device != null)
                        {
                            // A matching server that has no ip attribute makes this line throw.
                            return device.Attributes.GetNamedItem("ip").InnerText;
                        }
                        else
                        {
                            // unable to find this hostname so use the default node
                            String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                            if (defaultDevice != "")
                            {
                                // Default device for this device exists, use its remote host name
                                String[] defaultServer = XmlGetIPServerWithTypeAndName("trans", defaultDevice);
                                if (defaultServer != null)
                                {
                                    return defaultServer[1];
                                }
                                else
                                {
                                    // default IP device does not have a [trans] type server, use the general trans server name
                                    return XmlGetDefaultIPServerForType("trans")[1];
                                }
                            }
                            else
                            {
                                // Default device does not exist, use the general trans server name
                                return XmlGetDefaultIPServerForType("trans")[1];
                            }
                        }
                    }

                    // look for the default remote host for this device
                    String defaultDevice1 = XmlGetDefaultIPDevice(deviceName);
                    if (defaultDevice1 != "")
                    {
                        // Default device for this device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("trans", defaultDevice1);
                        if (defaultServer != null)
                        {
                            return defaultServer[1];
                        }
                        else
                        {
                            // default IP device does not have a [trans] type server, use the general trans server name
                            return XmlGetDefaultIPServerForType("trans")[1];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general trans server name
                        return XmlGetDefaultIPServerForType("trans")[1];
                    }
                }
                else
                {
                    String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                    if (defaultDevice != "")
                    {
                        // Device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("trans", defaultDevice);
                        if (defaultServer != null)
                        {
                            return defaultServer[1];
                        }
                        else
                        {
                            // default IP device does not have a [trans] type server, use the general trans server name
                            return XmlGetDefaultIPServerForType("trans")[1];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general trans server name
                        return XmlGetDefaultIPServerForType("trans")[1];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Works like XmlGetButtonRemoteHost, but resolves the IP with server type "request".
        /// </summary>
        internal String XmlGetButtonHttpHost(String deviceName, String buttonName)
        {
            try
            {
                XmlNode button = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (button != null)
                {
                    String hostName;
                    if (button.Attributes.GetNamedItem("remoteHost") != null && button.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        // found a specific button host name
                        hostName = button.Attributes.GetNamedItem("remoteHost").InnerText;
                        XmlNode device = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name=\"" + hostName + "\"]");
                        if (device != null)
                        {
                            // A matching server that has no ip attribute makes this line throw.
                            return device.Attributes.GetNamedItem("ip").InnerText;
                        }
                        else
                        {
                            // unable to find this hostname so use the default node
                            String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                            if (defaultDevice != "")
                            {
                                // Default device for this device exists, use its remote host name
                                String[] defaultServer = XmlGetIPServerWithTypeAndName("request", defaultDevice);
                                if (defaultServer != null)
                                {
                                    return defaultServer[1];
                                }
                                else
                                {
                                    // default IP device does not have a [request] type server, use the general [request] server name
                                    return XmlGetDefaultIPServerForType("request")[1];
                                }
                            }
                            else
                            {
                                // Default device does not exist, use the general [request] server name
                                return XmlGetDefaultIPServerForType("request")[1];
                            }
                        }
                    }

                    // look for the default remote host for this device
                    String defaultDevice1 = XmlGetDefaultIPDevice(deviceName);
                    if (defaultDevice1 != "")
                    {
                        // Default device for this device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("request", defaultDevice1);
                        if (defaultServer != null)
                        {
                            return defaultServer[1];
                        }
                        else
                        {
                            // default IP device does not have a [request] type server, use the general [request] server name
                            return XmlGetDefaultIPServerForType("request")[1];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general [request] server name
                        return XmlGetDefaultIPServerForType("request")[1];
                    }
                }
                else
                {
                    String defaultDevice = XmlGetDefaultIPDevice(deviceName);
                    if (defaultDevice != "")
                    {
                        // Device exists, use its remote host name
                        String[] defaultServer = XmlGetIPServerWithTypeAndName("request", defaultDevice);
                        if (defaultServer != null)
                        {
                            return defaultServer[1];
                        }
                        else
                        {
                            // default IP device does not have a [request] type server, use the general [request] server name
                            return XmlGetDefaultIPServerForType("request")[1];
                        }
                    }
                    else
                    {
                        // Default device does not exist, use the general [request] server name
                        return XmlGetDefaultIPServerForType("request")[1];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
	}
}
