/*
 * Moves activities and devices between the in-memory configuration documents and standalone XML
 * files. Export builds a new touchControl document from chosen activities in touchXML. It fills
 * each exported device's buttons with scripts, text and other data held in touchMasterXML, then
 * appends the master buttons the activity does not use. It also adds the group templates and IP
 * server entries those buttons refer to, with credentials masked. Import reads a file, renames the
 * device and any referenced interfaces until their names are free in touchMasterXML, appends them
 * there and saves through XmlSaveMasterConfig.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using TouchControl;

namespace TouchControl
{
    partial class XmlParser
    {
        /// <summary>
        /// Each entry of activities is a string array holding the location at index 0 and the
        /// activity name at index 1. Returns false if the user declines the macro prompt or if any
        /// step throws. Otherwise it saves the document and returns true.
        /// </summary>
        internal bool XmlExportActivities(ArrayList activities, string exportName)
        {
            try
            {
                //export build result to new XML document
                StringBuilder strExportXml = new StringBuilder();
                strExportXml.Append("<?xml version=\"1.0\"?><touchControl platform=\"win\">");
                strExportXml.Append("<activities>");

                // Collects raw group template XML; a substring check below keeps each template
                // from being appended twice.
                StringBuilder strGroups = new StringBuilder();


                foreach (string[] a in activities)
                {
                    // Finds buttons of type mac or mac+ at any depth under the selected activity,
                    // so the user can be warned before exporting.
                    XmlNodeList macroList = touchXML.DocumentElement.SelectNodes("activities/activity[@name=\"" + a[1] + "\" and @location=\"" + a[0] + "\"]//button[@type=\"mac\" or @type=\"mac+\"]");
                    if (macroList.Count > 0)
                    {
                        string macroNames = "";
                        foreach (XmlNode b in macroList)
                        {
                            // Each line names the button's grandparent element and then the button
                            // itself, for example "    TV - Power".
                            macroNames += "    " + b.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText + " - " + b.Attributes.GetNamedItem("name").InnerText + "\r\n";
                        }
                        if (MessageBox.Show("Activity \"" + a[0] + " - " + a[1] + "\" contains " + macroList.Count + " macros:\r\n" + macroNames + "\r\nPlease ensure that any devices/buttons referenced in these macros are also contained in activity \"" + a[1] + " - " + a[0] + "\".\r\n\r\nContinue?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) 
                            return false;
                    }

                    // Selected activities that are not found are skipped silently, so the export
                    // holds only the ones that match.
                    XmlNode actNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + a[1] + "\" and @location=\"" + a[0] + "\"]");
                    if (actNode != null)
                    {
                        strExportXml.Append(actNode.OuterXml);
                    }
                }

				// Gathers the distinct non-empty remoteHost values of exported buttons; they are
				// resolved into an ipservers block at the end.
				var ipServers = new List<string>();

                strExportXml.Append("</activities>");
                strExportXml.Append("</touchControl>");

                XmlDocument exportDoc = new XmlDocument();
                // Parsing the assembled string gives a DOM that the loops below can enrich in
                // place.
                exportDoc.LoadXml(strExportXml.ToString());

                // The pattern //device matches devices in every exported activity, so a device
                // used by two activities is processed once for each.
                foreach (XmlNode device in exportDoc.DocumentElement.SelectNodes("//device"))
                {
					XmlNode masterButtonListNode = null;
					if (touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name='" + device.Attributes.GetNamedItem("name").InnerText + "']/buttons") != null)
					{
                        // A clone is taken so that removing used buttons below leaves
                        // touchMasterXML unchanged.
                        masterButtonListNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name='" + device.Attributes.GetNamedItem("name").InnerText + "']/buttons").Clone();
					}

					if (masterButtonListNode != null)
					{
						// This is a snapshot of the clone's buttons; each one matching an exported
						// button is removed, leaving only master buttons the activity does not
						// use.
						var usedButtonList = masterButtonListNode.SelectNodes("button");
						var deviceName = device.Attributes.GetNamedItem("name").InnerText;
						XmlNode buttonsNode = device.SelectSingleNode("buttons");

						foreach (XmlNode exportButton in device.SelectNodes("buttons/button"))
						{
							var exportButtonName = exportButton.Attributes.GetNamedItem("name").InnerText;

							// Matches a master button by name whose grandparent element carries
							// the device's name.
							XmlNode dataButton = touchMasterXML.DocumentElement.SelectSingleNode("//button[@name=\"" + exportButtonName + "\" and ../../@name=\"" + deviceName + "\"]");
							if (dataButton != null)
							{
								XmlNode dataScriptNode = dataButton.SelectSingleNode("script");
								if (dataScriptNode != null)
								{
									XmlElement exportScriptNode = exportDoc.CreateElement("script");
									exportScriptNode.InnerText = dataScriptNode.InnerText;
									exportButton.AppendChild(exportScriptNode);
								}
								XmlNode dataPreScriptNode = dataButton.SelectSingleNode("prescript");
								if (dataPreScriptNode != null)
								{
									XmlElement exportPreScriptNode = exportDoc.CreateElement("prescript");
									exportPreScriptNode.InnerText = dataPreScriptNode.InnerText;
									exportButton.AppendChild(exportPreScriptNode);
								}
								XmlNode dataPostScriptNode = dataButton.SelectSingleNode("postscript");
								if (dataPostScriptNode != null)
								{
									XmlElement exportPostScriptNode = exportDoc.CreateElement("postscript");
									exportPostScriptNode.InnerText = dataPostScriptNode.InnerText;
									exportButton.AppendChild(exportPostScriptNode);
								}
								XmlNode exportPropertiesNode = exportButton.SelectSingleNode("properties");
								if (exportPropertiesNode != null)
								{
									string exportProperties = exportPropertiesNode.InnerText;
									// The case-insensitive check means properties are rebuilt only
									// when an HTTPAuth entry is present. Entries are separated by
									// "[~]", and empty entries are dropped. For example,
									// "A[~]HTTPAuth[~~]u:p" splits into "A" and "HTTPAuth[~~]u:p"
									// and is rebuilt as "A[~]HTTPAuth[~~]xxxx:xxxx[~]". Trim then
									// strips any '[', '~' or ']' characters from both ends, giving
									// "A[~]HTTPAuth[~~]xxxx:xxxx".
									if (exportProperties.ToLower().Contains("httpauth"))
									{
										string newProps = "";
										foreach (string p in exportProperties.Split(new string[] { "[~]" }, StringSplitOptions.RemoveEmptyEntries))
										{
											if (p.ToLower().StartsWith("httpauth"))
											{
												newProps += "HTTPAuth[~~]xxxx:xxxx";
											}
											else
											{
												newProps += p;
											}
											newProps += "[~]";
										}
										newProps = newProps.Trim('[', '~', ']');
										exportPropertiesNode.InnerText = newProps;
									}
								}
								XmlAttribute dataTextAttribute = (XmlAttribute)dataButton.Attributes.GetNamedItem("text");
								if (dataTextAttribute != null)
								{
									XmlAttribute exportTextAttribute = exportDoc.CreateAttribute("text");
									exportTextAttribute.InnerText = dataTextAttribute.InnerText;
									exportButton.Attributes.Append(exportTextAttribute);
								}
								XmlNode dataHtmlNode = dataButton.SelectSingleNode("htmlText");
								if (dataHtmlNode != null)
								{
									XmlElement exportHtmlNode = exportDoc.CreateElement("htmlText");
									exportHtmlNode.InnerText = dataHtmlNode.InnerText;
									exportButton.AppendChild(exportHtmlNode);
								}
								XmlAttribute dataVoiceAttribute = (XmlAttribute)dataButton.Attributes.GetNamedItem("voice");
								if (dataVoiceAttribute != null)
								{
									XmlAttribute exportVoiceAttribute = exportDoc.CreateAttribute("voice");
									exportVoiceAttribute.InnerText = dataVoiceAttribute.InnerText;
									exportButton.Attributes.Append(exportVoiceAttribute);
								}
								XmlAttribute dataVarImgAttribute = (XmlAttribute)dataButton.Attributes.GetNamedItem("varImage");
								if (dataVarImgAttribute != null)
								{
									XmlAttribute exportVarImgAttribute = exportDoc.CreateAttribute("varImage");
									exportVarImgAttribute.InnerText = dataVarImgAttribute.InnerText;
									exportButton.Attributes.Append(exportVarImgAttribute);
								}

								// For group buttons, the template comes from the activity's own
								// copy of the button in touchXML, because device.ParentNode is the
								// exported activity element.
								if (dataButton.Attributes.GetNamedItem("type").InnerText.ToLower() == "group")
								{
									XmlNode actNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name='" + device.ParentNode.Attributes.GetNamedItem("name").InnerText + "' and @location='" + device.ParentNode.Attributes.GetNamedItem("location").InnerText + "']");
									if (actNode != null)
									{
										XmlNode actDevNode = actNode.SelectSingleNode("device[@name='" + device.Attributes.GetNamedItem("name").InnerText + "']/buttons");
										if (actDevNode != null)
										{
											XmlNode groupNode = actDevNode.SelectSingleNode("button[@name='" + exportButtonName + "' and @type='group']");
											if (groupNode != null)
											{
												if (groupNode.Attributes.GetNamedItem("template") != null)
												{
													string tmpTemplate = groupNode.Attributes.GetNamedItem("template").InnerText;
													// Only templates marked with "!" are exported. The
													// group name is the template with "!" removed, while
													// the attribute written to the export keeps the "!".
													if (tmpTemplate.Contains("!"))
													{
														if (tmpTemplate != "" && !strGroups.ToString().Contains("<group name=\"" + tmpTemplate.Replace("!", "") + "\">"))
														{
															strGroups.Append(XmlGetGroupTemplateRaw(tmpTemplate.Replace("!", "")));
														}

														XmlAttribute tmpAttr = exportDoc.CreateAttribute("template");
														tmpAttr.InnerText = tmpTemplate;
														exportButton.Attributes.Append(tmpAttr);
													}
												}		
											}
										}
									}
								}
							}
							

							// An empty remoteHost is treated the same as a missing one.
							if (exportButton.Attributes.GetNamedItem("remoteHost") != null && exportButton.Attributes.GetNamedItem("remoteHost").InnerText != "")
							{
								if (!ipServers.Contains(exportButton.Attributes.GetNamedItem("remoteHost").InnerText))
								{
									ipServers.Add(exportButton.Attributes.GetNamedItem("remoteHost").InnerText);
								}
							}

							// Removes the used button from the cloned list; any error from
							// RemoveChild is ignored.
							foreach (XmlNode btn in usedButtonList)
							{
								if (btn.Attributes.GetNamedItem("name").InnerText == exportButtonName)
								{
									try { masterButtonListNode.RemoveChild(btn); }
									catch { }
								}
							}
						}
						// The remaining master buttons are imported into the export document, so
						// the exported device carries its full button set.
						if (masterButtonListNode.ChildNodes.Count > 0)
						{
							foreach (XmlNode btn in masterButtonListNode.SelectNodes("button"))
							{
                                XmlNode importNode = exportDoc.ImportNode(btn, true);
                                buttonsNode.AppendChild(importNode);
							}
						}
					}
                }

                // The concatenated group fragments are parsed through InnerXml under a
                // templates/groups wrapper.
                if (strGroups.ToString() != "")
                {
                    XmlElement templateNode = exportDoc.CreateElement("templates");
                    XmlElement groupNode = exportDoc.CreateElement("groups");
                    templateNode.AppendChild(groupNode);
                    groupNode.InnerXml = strGroups.ToString();
                    exportDoc.DocumentElement.AppendChild(templateNode);
                }

				// Each host is looked up with XmlGetIPServerWithName, and names with no match are
				// skipped. On the imported copy only, authId and authPass are overwritten with
				// "xxxx".
				if (ipServers.Count > 0)
				{
					XmlElement ipBlockNode = exportDoc.CreateElement("ipservers");
					foreach (string server in ipServers)
					{
						XmlNode refNode = XmlGetIPServerWithName(server);
						if (refNode != null)
						{
							var importNode = exportDoc.ImportNode(refNode, true);
							if (importNode.Attributes.GetNamedItem("authId") != null)
							{
								importNode.Attributes.GetNamedItem("authId").InnerText = "xxxx";
							}
							if (importNode.Attributes.GetNamedItem("authPass") != null)
							{
								importNode.Attributes.GetNamedItem("authPass").InnerText = "xxxx";
							}
							ipBlockNode.AppendChild(importNode);
						}
					}
					exportDoc.DocumentElement.AppendChild(ipBlockNode);
				}

                // configFilePath and exportName are joined as plain strings, with no separator
                // added.
                exportDoc.Save(configFilePath + exportName);

                return true;
            }
            catch
            {
                return false;
            }
        }

		/// <summary>
		/// Appends a deep copy of the node to the master devices list without renaming it, then
		/// saves. Exceptions reach the caller.
		/// </summary>
		internal void XmlImportDevice(XmlNode deviceNode)
		{
			try
			{
				XmlNode importedNode = touchMasterXML.ImportNode(deviceNode, true);
				touchMasterXML.DocumentElement.SelectSingleNode("devices").AppendChild(importedNode);
				XmlSaveMasterConfig();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns the root's name attribute only when the root element is sharedDevice; otherwise
		/// it returns "". File and parse errors propagate to the caller.
		/// </summary>
		internal string XmlDeviceNameFromDocAtPath(string path)
		{
			string result = "";
			XmlDocument tmpDoc = new XmlDocument();
			tmpDoc.LoadXml(File.ReadAllText(path));
			XmlNode exportNode = tmpDoc.DocumentElement;
			if (exportNode != null && exportNode.Name == "sharedDevice")
			{
				result = exportNode.Attributes.GetNamedItem("name").InnerText;
			}
			return result;
		}

		/// <summary>
		/// The suffix is always appended to the original name. For example, "TV" becomes "TV-2"
		/// when "TV" and "TV-1" already exist.
		/// </summary>
		private string XmlNewDeviceName(string name)
		{
			string result  = name;
			int i = 1;
			while (touchMasterXML.DocumentElement.SelectSingleNode("./devices/device[@name=\"" + result + "\"]") != null)
			{
				result = name + "-" + i.ToString();
				i++;
			}
			return result;
		}

		/// <summary>
		/// Returns the name under which the device was stored. It returns "" when the master has no
		/// devices element or the file's root has no direct device child. The file is read only
		/// after the free name has been chosen.
		/// </summary>
		internal string XmlImportDevice(string path, string deviceName)
		{
            string result = "";
			string newName = XmlNewDeviceName(deviceName);
            XmlNode masterDeviceListNode = touchMasterXML.DocumentElement.SelectSingleNode("./devices");
			if (masterDeviceListNode != null)
			{
				XmlDocument exportDoc = new XmlDocument();
				exportDoc.LoadXml(File.ReadAllText(path));
				// Only the first device child of the root is imported.
				XmlNode exportDeviceNode = exportDoc.DocumentElement.SelectSingleNode("./device");
				if (exportDeviceNode != null)
				{
					XmlNode nameAttribute = exportDeviceNode.Attributes.GetNamedItem("name");
					if (nameAttribute != null)
					{
						nameAttribute.InnerText = newName;
					}

					// Maps each original remoteHost to its imported server name, so a server
					// referenced by many buttons is imported only once.
					ListDictionary ipReplaceList = new ListDictionary();
					foreach (XmlNode btn in exportDeviceNode.SelectNodes("./buttons/button"))
					{
						XmlNode remoteHostAttr = btn.Attributes.GetNamedItem("remoteHost");
						if (remoteHostAttr != null)
						{
							string remoteHostName = remoteHostAttr.InnerText;
							if (remoteHostName.Length > 0)
							{
								// When the file has no matching server, XmlImportInterface returns
								// "". That non-null value is cached, and the button's remoteHost
								// becomes empty.
								if (ipReplaceList[remoteHostName] == null)
								{
									string serverName = XmlImportInterface(remoteHostName, exportDoc);
									ipReplaceList[remoteHostName] = serverName;
								}
								
								remoteHostAttr.InnerText = ipReplaceList[remoteHostName].ToString();
							}
						}
					}

					// Renaming is done in the loaded file's DOM before the copy is made, so the
					// copy carries the new names.
					XmlNode importedNode = touchMasterXML.ImportNode(exportDeviceNode, true);
					masterDeviceListNode.AppendChild(importedNode);
					MessageBox.Show("Device \"" + newName + "\" imported successfully.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
					// The second message lists the mapped interface name for each host that was
					// encountered.
					if (ipReplaceList.Count > 0)
					{
						string importedIPs = "The following interfaces were imported successfully:\n";
						foreach (string key in ipReplaceList.Keys)
						{
							importedIPs += "• " + ipReplaceList[key] + "\n";
						}
						MessageBox.Show(importedIPs, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					XmlSaveMasterConfig();
					result = newName;
				}
			}
            return result;
		}

		/// <summary>
		/// Uses the same suffix scheme as XmlNewDeviceName, checked against ipservers/server names.
		/// </summary>
		private string XmlNewInterfaceName(string name)
		{
			string result = name;
			int i = 1;
			while (touchMasterXML.DocumentElement.SelectSingleNode("./ipservers/server[@name=\"" + result + "\"]") != null)
			{
				result = name + "-" + i.ToString();
				i++;
			}
			return result;
		}

		/// <summary>
		/// Returns the interface's new name. It returns "" when the master has no ipservers element
		/// or the import document has no server with that name.
		/// </summary>
		private string XmlImportInterface(string name, XmlDocument importDoc)
		{
            string result = "";
			XmlNode masterServerListNode = touchMasterXML.DocumentElement.SelectSingleNode("./ipservers");
			if (masterServerListNode != null)
			{
				XmlNode exportServerNode = importDoc.DocumentElement.SelectSingleNode("./ipservers/server[@name=\"" + name + "\"]");
				string serverName = exportServerNode != null ? exportServerNode.Attributes.GetNamedItem("name").InnerText : null;
				if (serverName != null && serverName.Length > 0)
				{
					string newName = XmlNewInterfaceName(serverName);
					// Renaming changes importDoc as well as the copy appended to the master.
					exportServerNode.Attributes.GetNamedItem("name").InnerText = newName;

					var importedNode = touchMasterXML.ImportNode(exportServerNode, true);
					masterServerListNode.AppendChild(importedNode);
                    result = newName;
                }
			}
            return result;
		}
	}
}
