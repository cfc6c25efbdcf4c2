using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using static TouchControl.IRC2Wrapper;

namespace TouchControl
{
	/// <summary>
	/// Class to parse our config.xml document
	/// </summary>
	internal partial class XmlParser
	{
		#region Functions

		/// <summary>
		/// Rename an activity and any references to it (e.g. host/guest buttons)
		/// </summary>
		/// <param name="oldName">Old name of the activity</param>
		/// <param name="newName">New name of the activity</param>
		/// <param name="location">Building location</param>
		internal void XmlRenameActivity(string oldName, string newName, string location)
		{
			// The activity is matched by name and location, so same-named activities in other
			// locations keep their name here.
			XmlNode xNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + oldName + "\" and @location=\"" + location + "\"]");
			if (xNode != null)
			{
				xNode.Attributes.GetNamedItem("name").InnerText = newName;
			}
			// update any buttons that use old name
			foreach (XmlNode node in touchXML.DocumentElement.SelectNodes("//button[@linkActivity='" + location + "^" + oldName + "' or @linkActivity='" + location + "^" + oldName + ":no_history']"))
			{
				// Links have the form location^name, optionally followed by ":no_history", and the
				// suffix is kept. Renaming "TV" to "Movie" in "Lounge" turns
				// "Lounge^TV:no_history" into "Lounge^Movie:no_history". Unlike the master query,
				// this one matches no "[bg]" or "[pop]" forms.
				if (node.Attributes.GetNamedItem("linkActivity").InnerText.Contains(":no_history"))
				{
					node.Attributes.GetNamedItem("linkActivity").InnerText = location + "^" + newName + ":no_history";
				}
				else
				{
					node.Attributes.GetNamedItem("linkActivity").InnerText = location + "^" + newName;
				}
			}
			// save the config
			XmlSaveConfig();
			// Update the master config as well...
			XmlNode activities = touchMasterXML.DocumentElement.SelectSingleNode("activities");
			// If the new name doesn't already exist...
			XmlNode newNode = touchMasterXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + newName + "\"]");
			// and the old name does exist...
			XmlNode oldNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + oldName + "\"]");
			if (newNode == null)
			{
				// oldNode is read from the local document after the rename above, so it is found
				// only when an activity with the old name is still there, for example in another
				// location. In that case the master keeps its old entry and gets a new one with
				// the new name. Otherwise the master entry is renamed in place. Master activities
				// are matched by name only, never by location.
				if (oldNode != null)
				{
					// create a new activity node and use the new name - just so you have it memorex document / don't lose changes
					XmlNode activity = touchMasterXML.CreateElement("activity");
					XmlAttribute atName = touchMasterXML.CreateAttribute("name");
					atName.InnerText = newName;
					activity.Attributes.Append(atName);
					activities.AppendChild(activity);
				}
				else
				{
					XmlNode xOldNode = activities.SelectSingleNode("activity[@name=\"" + oldName + "\"]");
					if (xOldNode != null)
					{
						xOldNode.Attributes.GetNamedItem("name").InnerText = newName;
					}
				}
			}
			// update any buttons that use old name
			foreach (XmlNode node in touchMasterXML.DocumentElement.SelectNodes("//button[@linkActivity='" + location + "^" + oldName + "' or @linkActivity='" + location + "^" + oldName + ":no_history' or @linkActivity='[bg]" + location + "^" + oldName + "' or @linkActivity='[pop]" + location + "^" + oldName + "']"))
			{
				// The ":no_history" test runs before the prefix tests. The query selects only the
				// four exact forms, so a link carries at most one suffix or prefix, and each
				// branch rebuilds it whole. With location "Lounge", "[pop]Lounge^TV" becomes
				// "[pop]Lounge^Movie".
				if (node.Attributes.GetNamedItem("linkActivity").InnerText.Contains(":no_history"))
				{
					node.Attributes.GetNamedItem("linkActivity").InnerText = location + "^" + newName + ":no_history";
				}
				else if (node.Attributes.GetNamedItem("linkActivity").InnerText.StartsWith("[bg]"))
				{
					node.Attributes.GetNamedItem("linkActivity").InnerText = "[bg]" + location + "^" + newName;
				}
				else if (node.Attributes.GetNamedItem("linkActivity").InnerText.StartsWith("[pop]"))
				{
					node.Attributes.GetNamedItem("linkActivity").InnerText = "[pop]" + location + "^" + newName;
				}
				else
				{
					node.Attributes.GetNamedItem("linkActivity").InnerText = location + "^" + newName;
				}
			}
			// clean any unused activites
			XmlCleanActivities();

			// save the master
			XmlSaveMasterConfig();

			// activityName takes the new name even when no activity node was found above.
			activityName = newName;
		}

		/// <summary>
		/// Rename a device and any references to it
		/// </summary>
		/// <param name="oldName">Old name of the device</param>
		/// <param name="newName">New name of the device</param>
		/// <returns>True/False indicating success</returns>
		internal bool XmlRenameDevice(string oldName, string newName)
		{
			// Get the master device name
			XmlNode mnNewNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + newName + "\"]");
			XmlNode mnOldNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + oldName + "\"]");
			// mcnt counts buttons whose code was rewritten: macros in the master, and gp, slide
			// and spin buttons in both documents. Group changes and local macro changes do not add
			// to it.
			int mcnt = 0;
			// A spin code names a device at its start or after '|' or ':', so "SmartTV^" is not a
			// reference to "TV".
			string spinDevicePattern = "(^|[|:])" + Regex.Escape(oldName) + "\\^";
			// If the new name doesn't already exist...
			if (mnNewNode == null)
			{
				// rename it...
				if (mnOldNode != null)
				{
					mnOldNode.Attributes.GetNamedItem("name").InnerText = newName;
				}
				// update any buttons that use old name
				// Macroes
				foreach (XmlNode button in touchMasterXML.DocumentElement.SelectNodes("//button[@type=\"mac\"]"))
				{
					string s = button.SelectSingleNode("code").InnerText;
					// Macro codes refer to a device as a space followed by the name in square
					// brackets. Replace changes every such reference in the code, but mcnt rises
					// once per button.
					if (s.Contains(" [" + oldName + "]"))
					{
						s = s.Replace(" [" + oldName + "]", " [" + newName + "]");
						button.SelectSingleNode("code").InnerText = s;
						mcnt++;
					}
				}
				// GlobalCache/Slider
				foreach (XmlNode button in touchMasterXML.DocumentElement.SelectNodes("//button[((@type=\"gp\" or @type=\"slide\") and contains(code, \":" + oldName + "^\")) or ((@type=\"spin\") and contains(code, \"" + oldName + "^\"))]"))
				{
					string s = button.SelectSingleNode("code").InnerText;
					// gp and slide codes name the device as ":name^", while spin codes use "name^"
					// with no colon, so each needs its own search string. With old "TV" and new
					// "Amp", ":TV^" becomes ":Amp^".
					if (button.Attributes.GetNamedItem("type").InnerText != "spin")
					{
						if (s.Contains(":" + oldName + "^"))
						{
							s = s.Replace(":" + oldName + "^", ":" + newName + "^");
							button.SelectSingleNode("code").InnerText = s;
							mcnt++;
						}
					}
					else if (Regex.IsMatch(s, spinDevicePattern))
					{
						s = Regex.Replace(s, spinDevicePattern, "${1}" + newName.Replace("$", "$$") + "^");
						button.SelectSingleNode("code").InnerText = s;
						mcnt++;
					}
				}
				// spinners
				foreach (XmlNode button in touchMasterXML.DocumentElement.SelectNodes("//button[contains(@group,'" + oldName + "^')]"))
				{
					string s = button.Attributes.GetNamedItem("group").InnerText;
					// The query matches the name anywhere in the group, but only groups that start
					// with "name^" are rewritten. Replace then changes every "name^" in that
					// group.
					if (s.StartsWith(oldName + "^"))
					{
						button.Attributes.GetNamedItem("group").InnerText =
							s.Replace(oldName + "^", newName + "^");
					}
				}
			}
			else
			{
				// The duplicate check runs against the master devices only, and it returns before
				// either document is changed.
				MessageBox.Show("A device with that name already exists.  Please enter a new name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
			// The master is saved before the local document is touched, so a failure after this
			// point leaves the two files out of step.
			XmlSaveMasterConfig();

			// Now update the devices involved in activities...
			// We check if name in use in each activity
			foreach (XmlNode activity in touchXML.DocumentElement.SelectNodes("activities/activity"))
			{
				{
					// Device entries are matched by exact name in every activity of every
					// location.
					foreach (XmlNode device in activity.SelectNodes("device"))
					{
						if (device.Attributes.GetNamedItem("name").InnerText == oldName)
						{
							device.Attributes.GetNamedItem("name").InnerText = newName;
						}
					}
				}
			}
			// update any buttons that use old name
			// Macroes
			foreach (XmlNode button in touchXML.DocumentElement.SelectNodes("//button[@type='mac']"))
			{
				string s = button.SelectSingleNode("code").InnerText;
				if (s.Contains(" [" + oldName + "]"))
				{
					s = s.Replace(" [" + oldName + "]", " [" + newName + "]");
					button.SelectSingleNode("code").InnerText = s;
				}
			}
			// GlobalCache/Slider
			foreach (XmlNode button in touchXML.DocumentElement.SelectNodes("//button[((@type=\"gp\" or @type=\"slide\") and contains(code, \":" + oldName + "^\")) or ((@type=\"spin\") and contains(code, \"" + oldName + "^\"))]"))
			{
				string s = button.SelectSingleNode("code").InnerText;
				if (button.Attributes.GetNamedItem("type").InnerText != "spin")
				{
					if (s.Contains(":" + oldName + "^"))
					{
						s = s.Replace(":" + oldName + "^", ":" + newName + "^");
						button.SelectSingleNode("code").InnerText = s;
						mcnt++;
					}
				}
				else if (Regex.IsMatch(s, spinDevicePattern))
				{
					s = Regex.Replace(s, spinDevicePattern, "${1}" + newName.Replace("$", "$$") + "^");
					button.SelectSingleNode("code").InnerText = s;
					mcnt++;
				}
			}
			// spinners
			foreach (XmlNode button in touchXML.DocumentElement.SelectNodes("//button[contains(@group,'" + oldName + "^')]"))
			{
				string s = button.Attributes.GetNamedItem("group").InnerText;
				if (s.StartsWith(oldName + "^"))
				{
					button.Attributes.GetNamedItem("group").InnerText =
						s.Replace(oldName + "^", newName + "^");
				}
			}

			XmlSaveConfig();
			// This is only shown when at least one code was rewritten.
			if (mcnt > 0)
			{
				MessageBox.Show(mcnt + " composite buttons updated with new device name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			return true;
		}

		/// <summary>
		/// Bring a button (used by a ViziBorg) to the front of display.
		/// </summary>
		/// <param name="deviceName">Name of the device to which the button belongs</param>
		/// <param name="buttonName">Name of the button to move</param>
		/// <param name="groupParent">Reference to the parent ViziBorg</param>
		internal void XmlBringButtonToFront(string deviceName, string buttonName, ImageButton groupParent)
		{
			// This works on the current activityName and locationName.
			XmlNode xNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]/device[@name=\"" + deviceName + "\"]/buttons");
			// Double quotes are stripped from the button name so it cannot end the XPath string.
			// The stripped name must still match the stored one.
			XmlNode _node = xNode.SelectSingleNode("button[@name=\"" + buttonName.Replace("\"","") + "\"]");
			if (_node != null)
			{
				XmlNode nNode = xNode.RemoveChild(_node);
				// The first child is treated as the front; XmlSendButtonToBack moves nodes to the
				// end instead.
				xNode.InsertBefore(nNode, xNode.FirstChild);
			}
		}

		/// <summary>
		/// Check if tap to refresh is enabled for a WebView button 
		/// </summary>
		/// <param name="device">Name of the device</param>
		/// <param name="button">Name of the button</param>
		/// <returns>True/false depending if tap to refresh is entabled - note if the docuemnt contains no attribute "delay" function returns false (tap to refresh is disabled by default for WebView buttons) </returns>
		internal bool XmlIsWebViewTapRefreshEnabled(string device, string button)
		{
			XmlNode xNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + device + "\"]/buttons/button[@name=\"" + button + "\"]");
			if (xNode != null)
			{
				XmlAttribute aDelay = (XmlAttribute)xNode.Attributes.GetNamedItem("delay");
				// The delay attribute doubles as the tap-to-refresh flag. A missing attribute or
				// "norefresh" means disabled; any other value, including empty, means enabled.
				// Only the master config is read.
				if (aDelay == null)
				{
					return false;
				}
				if (aDelay.InnerText == "norefresh")
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Enables/disables tap to refresh function for a WebView button 
		/// </summary>
		/// <param name="device">Name of the device</param>
		/// <param name="button">Name of the button</param>
		/// <param name="tap">Enabled (true)/disabled (false)</param>
		internal void XmlSetWebViewTapRefresh(string device, string button, Boolean tap)
		{
			// Need to update button in the master config on the PC
			XmlNode xNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + device + "\"]/buttons/button[@name=\"" + button + "\"]");
			if (xNode != null)
			{
				// The attribute is created even when enabling, so afterwards the master button
				// reads as enabled unless it holds "norefresh".
				XmlAttribute aDelay = (XmlAttribute)xNode.Attributes.GetNamedItem("delay");
				if (aDelay == null)
				{
					aDelay = touchMasterXML.CreateAttribute("delay");
					xNode.Attributes.Append(aDelay);
				}
				if (!tap)
				{
					aDelay.InnerText = "norefresh";
					XmlSaveMasterConfig();
				}
				else
				{
					// Only "norefresh" is cleared; any other delay value is kept.
					if (aDelay.InnerText == "norefresh")
					{
						aDelay.InnerText = "";
						XmlSaveMasterConfig();
					}
				}
			}
			// Also need to update for all activities that use this device and button
			foreach (XmlNode activity in touchXML.DocumentElement.SelectNodes("activities/activity"))
			{
				foreach (XmlNode dev in activity.SelectNodes("device[@name=\"" + device + "\"]"))
				{
					// Local copies are only changed for web and web+ buttons, while the master
					// button above is changed whatever its type.
					foreach (XmlNode ButtonNode in dev.SelectNodes("buttons/button[(@type=\"web\" or @type=\"web+\") and @name=\"" + button + "\"]"))
					{
						if (!tap)
						{
							if (ButtonNode.Attributes.GetNamedItem("delay") == null)
							{
								XmlAttribute aDelay = touchXML.CreateAttribute("delay");
								ButtonNode.Attributes.Append(aDelay);
							}
							ButtonNode.Attributes.GetNamedItem("delay").InnerText = "norefresh";
						}
						else
						{
							if (ButtonNode.Attributes.GetNamedItem("delay") != null)
							{
								if (ButtonNode.Attributes.GetNamedItem("delay").InnerText == "norefresh")
								{
									ButtonNode.Attributes.GetNamedItem("delay").InnerText = "";
								}
							}
						}
					}
				}
			}
			// save the changes
			XmlSaveConfig();
		}

		/// <summary>
		/// Set the rotation attribute for a given button.
		/// </summary>
		/// <param name="deviceName">Name of the device to which the button belongs</param>
		/// <param name="buttonName">Name of the button to set</param>
		/// <param name="rotation">Rotation/angle to set the button: "0"/"90"/"180"/"270"</param>
		internal void XmlSetButtonRotation(string deviceName, string buttonName, string rotation)
		{
			// Any missing name, including the current activity or location, makes this a no-op.
			if (deviceName == null || buttonName == null || rotation == null || activityName == null || locationName == null)
			{
				return;
			}
			XmlNode xNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]/device[@name=\"" + deviceName + "\"]/buttons");
			if (xNode != null)
			{
				XmlNode _node = xNode.SelectSingleNode("button[@name=\"" + buttonName.Replace("\"","")+ "\"]");
				if (_node != null)
				{
					XmlAttribute _rotation = (XmlAttribute)_node.Attributes.GetNamedItem("rotation");
					if (_rotation == null)
					{
						_rotation = touchXML.CreateAttribute("rotation");
						_node.Attributes.Append(_rotation);
					}
					// The value is stored as given, without checking it against the four angles.
					_rotation.InnerText = rotation;
				}
			}
		}

		/// <summary>
		/// Send a button to the back of display.
		/// </summary>
		/// <param name="deviceName">Name of the device to which the button belongs</param>
		/// <param name="buttonName">Name of the button to move</param>
		/// <param name="groupParent"></param>
		internal void XmlSendButtonToBack(string deviceName, string buttonName, ImageButton groupParent)
		{
			XmlNode xNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]/device[@name=\"" + deviceName + "\"]/buttons");
			if (xNode != null)
			{
				XmlNode _node = xNode.SelectSingleNode("button[@name=\"" + buttonName.Replace("\"","") + "\"]");
				if (_node != null)
				{
					XmlNode nNode = xNode.RemoveChild(_node);
					// Inserting after the last child puts the button at the end of the list, which
					// is the back.
					xNode.InsertAfter(nNode, xNode.LastChild);
				}
			}
		}

		/// <summary>
		/// Add a new device to the master XML document
		/// </summary>
		/// <param name="deviceName">New device name</param>
		internal void XmlAddDevice(string deviceName)
		{
			try
			{
				XmlNode devices = touchMasterXML.DocumentElement.SelectSingleNode("devices");
				XmlElement device = touchMasterXML.CreateElement("device");
				XmlElement buttons = touchMasterXML.CreateElement("buttons");
				XmlAttribute attrName = touchMasterXML.CreateAttribute("name");
				attrName.InnerText = deviceName;
				device.Attributes.Append(attrName);
				device.AppendChild(buttons);
				// The device gets an empty buttons child so buttons can be added later. There is
				// no check for an existing device with the same name.
				devices.AppendChild(device);
				XmlSaveMasterConfig();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Update the default IP for buttons in a given device
		/// </summary>
		/// <param name="deviceName">Name of the device for which buttons will be updated</param>
		/// <param name="defaultIpDevice">Name of the device that provides IP/HTTP/UDP/TCP remoteHost values</param>
		/// <param name="deviceType">Type of the default IP device. Buttons that don't used <paramref name="deviceType"/> won't be affected</param>
		/// <param name="replace">Whether or not to replace existing IP (if any)</param>
		internal void XmlUpdateHostForButtonsInDevice(string deviceName, string defaultIpDevice, string deviceType, bool replace)
		{
			try
			{
				XmlNode device;
				device = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]");
				if (device != null)
				{
					// Loop through all buttons in the master device ...
					foreach (XmlNode button in device.SelectNodes("buttons/button"))
					{
						// Check for correct button type
						if (
							((button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("et") && deviceType.ToLower() == "event") ||
							(button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("gc") && deviceType.ToLower() == "gc") ||
							(button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("trans") && deviceType.ToLower() == "trans") ||
							(button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("http") && deviceType.ToLower() == "request") ||
							(button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("listen") && deviceType.ToLower() == "fblistener") ||
							(button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("client") && (deviceType.ToLower() == "fbclient" || deviceType.ToLower() == "event")))
						)
						{
							// Get remoteHost attribute
							XmlAttribute attr = (XmlAttribute)button.Attributes.GetNamedItem("remoteHost");
							// The test above maps type prefixes to deviceType case-insensitively:
							// et to event, gc to gc, trans to trans, http to request, listen to
							// fblistener, and client to fbclient or event. Buttons without a
							// remoteHost attribute are skipped, and the attribute is never created
							// here.
							if (attr != null)
							{
								// Check whether we need to replace existing IPs
								if (replace || !XmlIPServerExists(attr.InnerText))
								{
									// Without replace, a host is only overwritten when
									// XmlIPServerExists returns false for its current value.
									attr.InnerText = defaultIpDevice;
								}
							}
						}
					}
				}
				// The master is saved before the local pass. An exception in the local pass is
				// only shown in a message box and leaves the local document unsaved.
				XmlSaveMasterConfig();
				// Same as above, but for the local config. We can't combine it into one loop because masterXML might not have device
				// in its document, but change the local one (it might happen for the IRC2 device).
				foreach (XmlNode activityDevice in touchXML.DocumentElement.SelectNodes("//device[@name=\"" + deviceName + "\"]"))
				{
					// The //device query finds the device in every activity and location of the
					// local document, even when the master has no such device.
					foreach (XmlNode button in activityDevice.SelectNodes("buttons/button"))
					{
						if (
							((button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("et") && deviceType.ToLower() == "event") ||
							(button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("gc") && deviceType.ToLower() == "gc") ||
							(button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("trans") && deviceType.ToLower() == "trans") ||
							(button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("http") && deviceType.ToLower() == "request") ||
							(button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("listen") && deviceType.ToLower() == "fblistener") ||
							(button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("client") && (deviceType.ToLower() == "fbclient" || deviceType.ToLower() == "event")))
						)
						{
							XmlAttribute attr = (XmlAttribute)button.Attributes.GetNamedItem("remoteHost");
							if (attr != null)
							{
								if (replace || !XmlIPServerExists(attr.InnerText))
								{
									attr.InnerText = defaultIpDevice;
								}
							}
						}
					}
				}
				XmlSaveConfig();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Set the GlobalCache connector for buttons in a given device
		/// </summary>
		/// <param name="deviceName">Name of the device for which buttons will be updated</param>
		/// <param name="newConnector">Connector number to set. IGNORED if <paramref name="isDynamic"/> == true</param>
		/// <param name="dynamicConnector">Name of the global variable. IGNORED if <paramref name="isDynamic"/> == false</param>
		/// <param name="isDynamic">Use dynamic or static connector</param>
		internal void XmlSetGCConnector(string deviceName, int newConnector, string dynamicConnector, bool isDynamic)
		{
			try
			{
				// cnt counts only master buttons. The local pass changes buttons without counting
				// them, and the message is shown even when the count is zero.
				int cnt = 0;
				XmlNode device;
				device = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]");
				if (device != null)
				{
					foreach (XmlNode button in device.SelectNodes("buttons/button"))
					{
						if (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("gc"))
						{
							XmlNode code = button.SelectSingleNode("code");
							if(code != null)
							{
								string s = code.InnerText;
								// Only sendir codes are changed, compared case-insensitively.
								// Every comma-separated field that holds a colon gets the new
								// connector after its first colon. Fields without a colon are
								// copied unchanged and the commas are put back. With connector 2,
								// "sendir,1:3,1,38000" becomes "sendir,1:2,1,38000". Anything
								// after a second colon in a field is dropped.
								if (s.Length > 0 && s.ToLower().StartsWith("sendir"))
								{
									string sn = "";
									// change the connector value
									string[] parts = s.Split(',');
									for (int i = 0; i < parts.Length; i++)
									{
										if (parts[i].Contains(":"))
										{
											// With isDynamic, the global variable name is written
											// in place of the connector number.
											string[] vals = parts[i].Split(':');
											// keep the part before the colon and replace the connector
											sn += vals[0] + ":" + (isDynamic ? dynamicConnector : newConnector.ToString());
										}
										else
										{
											sn += parts[i];
										}
										if (i < parts.Length - 1)
										{
											sn += ",";
										}
									}

									code.InnerText = sn;
									cnt++;
								}
							}
						}
					}
				}
				XmlSaveMasterConfig();
				foreach (XmlNode activityDevice in touchXML.DocumentElement.SelectNodes("//device[@name=\"" + deviceName + "\"]"))
				{
					foreach (XmlNode button in activityDevice.SelectNodes("buttons/button"))
					{
						if (button.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("gc"))
						{
							XmlNode code = button.SelectSingleNode("code");
							if (code != null)
							{
								string s = code.InnerText;
								if (s.Length > 0 && s.ToLower().StartsWith("sendir"))
								{
									string sn = "";
									// change the connector value
									string[] parts = s.Split(',');
									for (int i = 0; i < parts.Length; i++)
									{
										if (parts[i].Contains(":"))
										{
											string[] vals = parts[i].Split(':');
											// keep the part before the colon and replace the connector
											sn += vals[0] + ":" + (isDynamic ? dynamicConnector : newConnector.ToString());
										}
										else
										{
											sn += parts[i];
										}
										if (i < parts.Length - 1)
										{
											sn += ",";
										}
									}

									code.InnerText = sn;
								}
							}
						}
					}
				}
				XmlSaveConfig();
				// Show the changes
				MessageBox.Show(cnt.ToString() + " buttons updated.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Set IP device for a given device
		/// </summary>
		/// <param name="deviceName">Name of the device</param>
		/// <param name="defaultIpDevice">Name of the device that provides IP/HTTP/UDP/TCP remoteHost values</param>
		internal void XmlSetDefaultIPDevice(string deviceName, string defaultIpDevice)
		{
			try
			{
				XmlNode device;
				device = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]");
				if (device != null)
				{
					XmlAttribute attr = (XmlAttribute)device.Attributes.GetNamedItem("default");
					if (attr == null)
					{
						attr = touchMasterXML.CreateAttribute("default");
						device.Attributes.Append(attr);
					}
					attr.InnerText = defaultIpDevice;
				}
				// The master is saved even when the device was not found.
				XmlSaveMasterConfig();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Get IP device for a given device
		/// </summary>
		/// <param name="deviceName">Name of the device</param>
		/// <returns></returns>
		internal string XmlGetDefaultIPDevice(string deviceName)
		{
			string ret = "";
			try
			{
				XmlNode device;
				device = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]");
				if (device != null)
				{
					XmlAttribute attr = (XmlAttribute)device.Attributes.GetNamedItem("default");
					// An empty attribute reads the same as a missing one; both give "".
					if ((attr != null) && (attr.InnerText != ""))
					{
						ret = attr.InnerText;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			return ret;
		}

		/// <summary>
		/// Add device to the activity - when device's Enabled checkbox is clicked, or if config document has no devices associated with an activity
		/// </summary>
		/// <param name="deviceName">The device to be added to the activity</param>
		internal void XmlIncludeDevice(string deviceName)
		{
			try
			{
				// Select the activity node
				XmlNode activity = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
				// If no activity found - it means that no device has been included for the activity, so need to create the activity node
				if (activity == null)
				{
					// A new activity is created active, but it is only saved if a device is added
					// below. Otherwise it stays in memory unsaved.
					activity = touchXML.CreateElement("activity");
					XmlAttribute AttrName = touchXML.CreateAttribute("name");
					AttrName.InnerText = activityName;
					XmlAttribute AttrLoc = touchXML.CreateAttribute("location");
					AttrLoc.InnerText = locationName;
					XmlAttribute AttrActive = touchXML.CreateAttribute("active");
					AttrActive.InnerText = "yes";
					activity.Attributes.Append(AttrName);
					activity.Attributes.Append(AttrLoc);
					activity.Attributes.Append(AttrActive);
					touchXML.DocumentElement.SelectSingleNode("activities").AppendChild(activity);
				}
				// Create the node for the device which is to be added to the activity
				XmlNode newNode = null;
				// We process IRC2 devices with different code
				if (deviceName.StartsWith("[IRC2]"))
				{
					// IRC2 devices are not looked up in the master. "[IRC2]" and leading spaces
					// are stripped before matching, so "[IRC2] Amp" matches a device named "Amp",
					// while the node keeps the full prefixed name. If several devices match, the
					// last one wins; if none match, nothing is added.
					foreach (IRCDevice de in irc2.Devices)
					{
						if (de.Name == deviceName.Replace("[IRC2]", "").TrimStart())
						{
							newNode = touchXML.CreateElement("device");
							XmlAttribute AttrName = touchXML.CreateAttribute("name");
							AttrName.InnerText = deviceName;
							newNode.Attributes.Append(AttrName);
							XmlNode newButtonsNode = touchXML.CreateElement("buttons");
							newNode.AppendChild(newButtonsNode);
						}
					}
				}
				else
				{
					XmlNode cNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]");
					if (cNode != null)
					{
						// The master device is copied deep, keeping attributes such as default,
						// and then its buttons are removed, so the activity starts with an empty
						// copy.
						newNode = touchXML.ImportNode(cNode, true);
						// remove any buttons...
						XmlNode buttonNode = newNode.SelectSingleNode("buttons");
						if (buttonNode != null)
						{
							// RemoveAll also drops any attributes on the buttons element.
							buttonNode.RemoveAll();
						}
					}
				}
				// If node created/imported - insert it into activity node and update local config
				if (newNode != null)
				{
					// There is no check for a device already in the activity, so including it
					// twice gives two entries.
					activity.AppendChild(newNode);
					XmlSaveConfig();
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Remove device from activity when doing an excplicit operation -think crossing checkbox
		/// </summary>
		/// <param name="deviceName">The device to be removed from the activity</param>
		internal void XmlExcludeDevice(string deviceName)
		{
			try
			{
				// Select the activity node
				XmlNode activity = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
				if (activity != null)
				{
					// Only the first device entry with that name is removed.
					XmlNode deviceNode = activity.SelectSingleNode("device[@name=\"" + deviceName + "\"]");
					// Found activity - process it
					if (deviceNode != null)
					{
						// If node has been found - remove it
						activity.RemoveChild(deviceNode);
						// and update local config
						XmlSaveConfig();
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Check if device has existing buttons.
		/// </summary>
		/// <param name="deviceName">The device to be check</param>
		/// <returns>Returns true if device has any buttons</returns>
		internal bool XmlDeviceInUse(string deviceName)
		{
			bool bRet = false;
			try
			{
				// Select the activity node
				XmlNode activity = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
				if (activity != null)
				{
					XmlNode node = activity.SelectSingleNode("device[@name=\"" + deviceName + "\"]");
					if (node != null)
					{
						XmlNodeList nList = node.SelectNodes("buttons/button");
						if (nList != null)
						{
							// This is true only when the device in the current activity has at
							// least one button. A missing activity or device gives false, and an
							// error gives true.
							bRet = (nList.Count > 0);
						}
					}
				}
			}
			catch
			{
				// On error - treat as in use
				bRet = true;
			}
			return bRet;
		}

		/// <summary>
		/// Make a copy of a given button (for modifying PhysicalButton)  
		/// </summary>
		/// <param name="originalDevice">Name of the original device</param>
		/// <param name="originalButton">Name of the original buttin</param>
		/// <param name="duplicateDevice">Name of the device to add new button</param>
		/// <param name="duplicateButton">Name of the button to duplicate/copy</param>
		internal void XmlDuplicateButton(string originalDevice, string originalButton, string duplicateDevice, string duplicateButton)
		{
			try
			{
				XmlNode original = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + originalDevice + "\"]/buttons/button[@name=\"" + originalButton + "\"]");
				if (original != null)
				{
					// Clone copies the whole button, including code and all attributes, and only
					// the name is changed. There is no check for a button of that name in the
					// target device.
					XmlNode duplicate = original.Clone();
					if (duplicate != null)
					{
						duplicate.Attributes.GetNamedItem("name").InnerText = duplicateButton;
						XmlNode devices = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + duplicateDevice + "\"]");
						if (devices != null)
						{
							devices.SelectSingleNode("buttons").AppendChild(duplicate);
							XmlSaveMasterConfig();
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
		/// Add a new button to the Master XML file
		/// </summary>
		/// <param name="deviceName">Name of the device to add the button</param>
		/// <param name="buttonName">New button's name</param>
		/// <param name="buttonType">New button's type</param>
		/// <param name="buttonLinkActivity">New button's linkActivity</param>
		/// <param name="repeat">New button's repeat value ("true"/"false")</param>
		/// <param name="repeatInterval">New button's repeatInterval value</param>
		/// <param name="buttonText">New button's text</param>
		/// <param name="buttonHtml">New button's HTML text. Pass null if none</param>
		/// <param name="voiceText">New button's voice text</param>
		/// <param name="varImage">New button's image. Pass null if none</param>
		internal void XmlAddButton(string deviceName, string buttonName, string buttonType, string buttonLinkActivity, string repeat, string repeatInterval, string buttonText, string buttonHtml, string voiceText, string varImage)
		{
			try
			{
				// Get the device's buttons node
				XmlNode buttons = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons");

				// Create the button node
				XmlElement button = touchMasterXML.CreateElement("button");
				XmlElement code = touchMasterXML.CreateElement("code");
				// Common attributes
				XmlAttribute aName = touchMasterXML.CreateAttribute("name");
				aName.InnerText = buttonName;
				XmlAttribute aType = touchMasterXML.CreateAttribute("type");
				// The type is stored lower-case, and the prefix tests below also lower-case it, so
				// "GC" and "gc" are treated alike.
				aType.InnerText = buttonType.ToLower();
				XmlAttribute aTop = touchMasterXML.CreateAttribute("top");
				// Every attribute is created, even empty, so each new button carries the full set.
				aTop.InnerText = "";
				XmlAttribute aLeft = touchMasterXML.CreateAttribute("left");
				aLeft.InnerText = "";
				XmlAttribute aTextPosition = touchMasterXML.CreateAttribute("textPosition");
				aTextPosition.InnerText = "";
				XmlAttribute aTextSize = touchMasterXML.CreateAttribute("textSize");
				aTextSize.InnerText = "";
				XmlAttribute aTextColor = touchMasterXML.CreateAttribute("textColor");
				aTextColor.InnerText = "";
				XmlAttribute aWidth = touchMasterXML.CreateAttribute("width");
				aWidth.InnerText = "";
				XmlAttribute aHeight = touchMasterXML.CreateAttribute("height");
				aHeight.InnerText = "";
				XmlAttribute aDelay = touchMasterXML.CreateAttribute("delay");
				aDelay.InnerText = "";
				XmlAttribute aButtonPack = touchMasterXML.CreateAttribute("buttonPack");
				aButtonPack.InnerText = "";
				XmlAttribute aButtonFile = touchMasterXML.CreateAttribute("buttonFile");
				aButtonFile.InnerText = "";
				XmlAttribute aAltButtonFile = touchMasterXML.CreateAttribute("altButtonFile");
				aAltButtonFile.InnerText = "";
				XmlAttribute aLinkActivity = touchMasterXML.CreateAttribute("linkActivity");
				aLinkActivity.InnerText = buttonLinkActivity;
				XmlAttribute aRepeat = touchMasterXML.CreateAttribute("repeat");
				aRepeat.InnerText = repeat;
				XmlAttribute aInterval = touchMasterXML.CreateAttribute("interval");
				// A decimal comma becomes a dot, so "0,5" is stored as "0.5" whatever culture
				// produced the text.
				aInterval.InnerText = repeatInterval.Replace(',','.');
				XmlAttribute aRotation = touchMasterXML.CreateAttribute("rotation");
				aRotation.InnerText = "";
				XmlAttribute aAutoexec = touchMasterXML.CreateAttribute("autoexec");
				aAutoexec.InnerText = "";
				XmlAttribute aAutoappear = touchMasterXML.CreateAttribute("autoappear");
				aAutoappear.InnerText = "";
				XmlAttribute aAutoexit = touchMasterXML.CreateAttribute("autoexit");
				aAutoexit.InnerText = "";
				XmlAttribute aAutoresume = touchMasterXML.CreateAttribute("autoresume");
				aAutoresume.InnerText = "";
				XmlAttribute aIcon = touchMasterXML.CreateAttribute("icon");
				aIcon.InnerText = "";
				// Type specific attributes
				XmlAttribute aRemoteHost = null;
				XmlAttribute aRemotePort = null;
				// remoteHost and remotePort are only added for the same type prefixes that
				// XmlUpdateHostForButtonsInDevice tests. That method only changes an existing
				// remoteHost attribute, so a button created without one never receives a host from
				// it.
				if (buttonType.ToLower().StartsWith("et") || buttonType.ToLower().StartsWith("gc") || buttonType.ToLower().StartsWith("trans") || buttonType.ToLower().StartsWith("http") || buttonType.ToLower().StartsWith("client") || buttonType.ToLower().StartsWith("listen"))
				{
					aRemoteHost = touchMasterXML.CreateAttribute("remoteHost");
					aRemoteHost.InnerText = "";
					aRemotePort = touchMasterXML.CreateAttribute("remotePort");
					aRemotePort.InnerText = "";
				}
				// Common attributes cont'd
				XmlAttribute aText = touchMasterXML.CreateAttribute("text");
				aText.InnerText = buttonText;
				XmlAttribute aTouchTip = touchMasterXML.CreateAttribute("touchTip");
				aTouchTip.InnerText = "";
				XmlAttribute aVoice = touchMasterXML.CreateAttribute("voice");
				aVoice.InnerText = voiceText;
				XmlAttribute aVarImage = touchMasterXML.CreateAttribute("varImage");
				aVarImage.InnerText = varImage;
				// HTML code for button's text - only if actually have it
				XmlElement htmlElement = null;
				// htmlText is only added when the HTML text is non-empty.
				if ((buttonHtml != "") && (buttonHtml != null))
				{
					htmlElement = touchMasterXML.CreateElement("htmlText");
					htmlElement.InnerText = buttonHtml;
				}
				// Now append all attributes to a new button node, and append it, and new nodes to the Master doc - common attributes first
				button.Attributes.Append(aName);
				button.Attributes.Append(aType);
				button.Attributes.Append(aTop);
				button.Attributes.Append(aLeft);
				button.Attributes.Append(aTextPosition);
				button.Attributes.Append(aTextSize);
				button.Attributes.Append(aTextColor);
				button.Attributes.Append(aWidth);
				button.Attributes.Append(aHeight);
				button.Attributes.Append(aDelay);
				button.Attributes.Append(aButtonPack);
				button.Attributes.Append(aButtonFile);
				button.Attributes.Append(aAltButtonFile);
				button.Attributes.Append(aLinkActivity);
				button.Attributes.Append(aRepeat);
				button.Attributes.Append(aInterval);
				button.Attributes.Append(aRotation);
				button.Attributes.Append(aAutoexec);
				button.Attributes.Append(aAutoappear);
				button.Attributes.Append(aAutoexit);
				button.Attributes.Append(aAutoresume);
				button.Attributes.Append(aIcon);
				// Remaining type specific
				if (buttonType.ToLower().StartsWith("et") || buttonType.ToLower().StartsWith("gc") || buttonType.ToLower().StartsWith("trans") || buttonType.ToLower().StartsWith("http") || buttonType.ToLower().StartsWith("client") || buttonType.ToLower().StartsWith("listen"))
				{
					button.Attributes.Append(aRemoteHost);
					button.Attributes.Append(aRemotePort);
				}
				// and common attributes cont'd, and clreate nodes for code/html code snippets
				button.Attributes.Append(aText);
				button.Attributes.Append(aTouchTip);
				button.Attributes.Append(aVoice);
				button.Attributes.Append(aVarImage);
				// Every button gets a code element, even an empty one, because the rename and
				// connector methods read code from buttons.
				button.AppendChild(code);
				if (htmlElement != null)
				{
					button.AppendChild(htmlElement);
				}
				// Finally, append the buttom node to the buttons node of the device node
				buttons.AppendChild(button);
				// Save the Master doc 
				XmlSaveMasterConfig();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion
	}
}
