using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Web.Security;
using System.Collections;
using System.Collections.Generic;
using Ionic.Zip;

namespace TouchControl
{
	internal partial class XmlParser
	{
        // <summary>
        // Update the host/command for the specified device/button in the user config XML.
        // </summary>
        // <param name="deviceName"></param>
        // <param name="buttonName"></param>
        // <param name="command"></param>
        // <param name="host"></param>
        // <param name="port"></param>
        // <param name="port3g"></param>
        // <param name="type"></param>
		internal void XmlUpdateButtonEtCommand(string deviceName, string buttonName, string command, string host, string port, string port3g, string type)
		{
			try
			{
				// Every activity holding this device is updated so all copies of the button stay
				// in step. The user config is saved before the master config is touched, so an
				// exception in the master step leaves the user file already changed.
				foreach (XmlNode activityNode in touchXML.DocumentElement.SelectNodes("activities/activity"))
				{
					XmlNode deviceNode = activityNode.SelectSingleNode("device[@name=\"" + deviceName + "\"]");
					if (deviceNode != null)
					{
						// Double quotes are stripped because they delimit the XPath literal. Each
						// matching button must already have a code child, or the assignment below
						// throws.
						foreach (XmlNode buttonNode in deviceNode.SelectNodes("buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]"))
						{
							//Update code
							if (command == "") { buttonNode.SelectSingleNode("code").InnerText = ""; }
							else { buttonNode.SelectSingleNode("code").InnerText = command; }
							
							//Update net button details
							XmlAttribute remoteHostAttr = (XmlAttribute)buttonNode.Attributes.GetNamedItem("remoteHost");
							// remoteHost is always present after this. If type matches none of the
							// prefixes below, a new attribute stays empty and an existing one
							// keeps its value.
							if (remoteHostAttr == null)
							{ remoteHostAttr = touchXML.CreateAttribute("remoteHost"); buttonNode.Attributes.Append(remoteHostAttr); }

							// The host is written only for types beginning "et", "gc" or "trans",
							// compared case-insensitively.
							if (type.ToLower().StartsWith("et"))
							{ remoteHostAttr.InnerText = host; }
							else if (type.ToLower().StartsWith("gc"))
							{ remoteHostAttr.InnerText = host; }
							else if (type.ToLower().StartsWith("trans"))
							{ remoteHostAttr.InnerText = host; }
						}
					}
				}

				//Save to disk
				XmlSaveConfig();

				// Only the first matching button in the master device is updated, and the master
				// file is saved only when that button exists.
				XmlNode deviceMasterNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]");
				if (deviceMasterNode != null)
				{
					XmlNode buttonNode = deviceMasterNode.SelectSingleNode("buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
					if (buttonNode != null)
					{
						//Update code
						if (command == "") { buttonNode.SelectSingleNode("code").InnerText = ""; }
						else { buttonNode.SelectSingleNode("code").InnerText = command; }
						
						//Update net button details
						XmlAttribute remoteHostAttr = (XmlAttribute)buttonNode.Attributes.GetNamedItem("remoteHost");
						if (remoteHostAttr == null)
						{ remoteHostAttr = touchMasterXML.CreateAttribute("remoteHost"); buttonNode.Attributes.Append(remoteHostAttr); }

						if (type.ToLower().StartsWith("et"))
						{ remoteHostAttr.InnerText = host; }
						else if (type.ToLower().StartsWith("gc"))
						{ remoteHostAttr.InnerText = host; }
						else if (type.ToLower().StartsWith("trans"))
						{ remoteHostAttr.InnerText = host; }

						//Save to disk
						XmlSaveMasterConfig();
					}
				}
			}
			catch (Exception e)
			{ throw e; }
		}
		
		/// <summary>
		/// Update the actions/interval for the specified device/button in the user config XML.
		/// </summary>
		/// <param name="deviceName"></param>
		/// <param name="buttonName"></param>
		/// <param name="actions"></param>
		/// <param name="interval"></param>
		internal void XmlUpdateGpActions(string deviceName, string buttonName, string masterActions, string actions, float interval, bool swipeVelocity)
		{
			try
			{
				foreach (XmlNode activityNode in touchXML.DocumentElement.SelectNodes("activities/activity"))
				{
					XmlNode deviceNode = activityNode.SelectSingleNode("device[@name=\"" + deviceName + "\"]");
					if (deviceNode != null)
					{
						// code receives masterActions. The interval and linkActivity attributes
						// are created on first use.
						foreach (XmlNode buttonNode in deviceNode.SelectNodes("buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]"))
						{
							//Update code
							if (masterActions == "") { buttonNode.SelectSingleNode("code").InnerText = ""; }
							else { buttonNode.SelectSingleNode("code").InnerText = masterActions; }

							//Update interval
							XmlAttribute gpInterval = (XmlAttribute)buttonNode.Attributes.GetNamedItem("interval");
							if (gpInterval == null)
							{
								gpInterval = touchXML.CreateAttribute("interval");
								buttonNode.Attributes.Append(gpInterval);
							}
							// Convert.ToString uses the current culture, so on a comma-decimal
							// locale 0.5 becomes "0,5"; swapping the comma keeps the stored value
							// "0.5" on any machine.
							gpInterval.InnerText = Convert.ToString(interval).Replace(',', '.');

							//Update link activity
							XmlAttribute gpLinkAct = (XmlAttribute)buttonNode.Attributes.GetNamedItem("linkActivity");
							if (gpLinkAct == null)
							{
								gpLinkAct = touchXML.CreateAttribute("linkActivity");
								buttonNode.Attributes.Append(gpLinkAct);
							}
							// When velocity is off, linkActivity is kept but left empty rather
							// than removed.
							gpLinkAct.InnerText = (swipeVelocity ? "velocity" : "");
						}
					}
				}

				//Save to disk
				XmlSaveConfig();

				XmlNode deviceMasterNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]");
				if (deviceMasterNode != null)
				{
					XmlNode buttonNode = deviceMasterNode.SelectSingleNode("buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
					if (buttonNode != null)
					{
						//Update code
						if (masterActions == "") { buttonNode.SelectSingleNode("code").InnerText = ""; }
						else { buttonNode.SelectSingleNode("code").InnerText = masterActions; }

						//Update interval
						XmlAttribute gpInterval = (XmlAttribute)buttonNode.Attributes.GetNamedItem("interval");
						if (gpInterval == null)
						{
							gpInterval = touchMasterXML.CreateAttribute("interval");
							buttonNode.Attributes.Append(gpInterval);
						}
						gpInterval.InnerText = Convert.ToString(interval).Replace(',', '.');

						//Update link activity
						XmlAttribute gpLinkAct = (XmlAttribute)buttonNode.Attributes.GetNamedItem("linkActivity");
						if (gpLinkAct == null)
						{
							gpLinkAct = touchMasterXML.CreateAttribute("linkActivity");
							buttonNode.Attributes.Append(gpLinkAct);
						}
						gpLinkAct.InnerText = (swipeVelocity ? "velocity" : "");
						
						//Save to disk
						XmlSaveMasterConfig();
					}
				}
			}
			catch (Exception e)
			{ throw e; }
		}
		
		/// <summary>
		/// Update the freq for the specified device in the user config XML.
		/// </summary>
		/// <param name="deviceName"></param>
		/// <param name="frequency"></param>
		internal void XmlUpdateDeviceFreq(string deviceName, int frequency)
		{
			try
			{
				// freq is set on this device in every activity, then on the master device.
				foreach (XmlNode activityNode in touchXML.DocumentElement.SelectNodes("activities/activity"))
				{
					XmlNode deviceNode = activityNode.SelectSingleNode("device[@name=\"" + deviceName + "\"]");
					if (deviceNode != null)
					{
						//Update freq
						XmlAttribute freqAttribute = (XmlAttribute)deviceNode.Attributes.GetNamedItem("freq");
						if (freqAttribute == null)
						{ freqAttribute = touchXML.CreateAttribute("freq"); deviceNode.Attributes.Append(freqAttribute); }
						freqAttribute.InnerText = frequency.ToString();
					}
				}

				//Save to disk
				XmlSaveConfig();

				XmlNode deviceMasterNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]");
				if (deviceMasterNode != null)
				{
					//Update freq
					XmlAttribute freqAttribute = (XmlAttribute)deviceMasterNode.Attributes.GetNamedItem("freq");
					if (freqAttribute == null)
					{ freqAttribute = touchMasterXML.CreateAttribute("freq"); deviceMasterNode.Attributes.Append(freqAttribute); }
					freqAttribute.InnerText = frequency.ToString();

					//Save to disk
					XmlSaveMasterConfig();
				}
			}
			catch (Exception e)
			{ throw e; }
		}

		/// <summary>
		/// Get the freq for the specified device in the master config XML.
		/// </summary>
		/// <param name="deviceName"></param>
		internal int XmlGetDeviceFreq(string deviceName)
		{
			// This fallback is returned when the master device is missing, has no freq or an empty
			// one, or freq is not an integer (the catch swallows the conversion error). Only the
			// master config is read.
			int deviceFreq = 38;
			try
			{
				XmlNode deviceNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]");
				if (deviceNode != null)
				{
					//Read freq
					XmlAttribute freqAttribute = (XmlAttribute)deviceNode.Attributes.GetNamedItem("freq");
					if (freqAttribute != null && freqAttribute.InnerText != "")
					{ deviceFreq = Convert.ToInt32(freqAttribute.InnerText); }
				}
			}
			catch { }

			return deviceFreq;
		}

		/// <summary>
		/// Get activity name from config XML in stream.
		/// </summary>
		/// <param name="stream">File stream.</param>
		/// <returns></returns>
		internal string XmlActivityNameFromStream(string stream)
		{
			XmlDocument inputXML = new XmlDocument();

			// The argument is a file path. Load errors and missing location or name attributes are
			// thrown to the caller.
			StreamReader sr = new StreamReader(stream);
			inputXML.Load(sr);
			sr.Close();

			// Only the first activity is read. The result is "location - name", e.g. "Lounge -
			// Watch TV", or "" when the file has no activities.
			XmlNode activityNode = inputXML.DocumentElement.SelectSingleNode("activities/activity");
			if (activityNode != null)
			{ return activityNode.Attributes.GetNamedItem("location").InnerText + " - " + activityNode.Attributes.GetNamedItem("name").InnerText; }

			return "";
		}
		
		/// <summary>
		/// Get all activity names from config XML in stream.
		/// </summary>
		/// <param name="stream">File stream.</param>
		/// <returns></returns>
		internal ArrayList XmlActivityNamesFromStream(string stream)
		{
			ArrayList activityNames = new ArrayList();
			
			XmlDocument inputXML = new XmlDocument();

			StreamReader sr = new StreamReader(stream);
			inputXML.Load(sr);
			sr.Close();

			// One "location - name" entry per activity in document order; the list is empty when
			// there are none.
			foreach (XmlNode activityNode in inputXML.DocumentElement.SelectNodes("activities/activity"))
			{ activityNames.Add(activityNode.Attributes.GetNamedItem("location").InnerText + " - " + activityNode.Attributes.GetNamedItem("name").InnerText); }

			return activityNames;
		}

		/// <summary>
		/// Get device names (joined by ^) for the specified activity and location from config XML in stream.
		/// </summary>
		/// <param name="stream">File stream.</param>
		/// <returns></returns>
		internal string XmlDeviceNamesFromStream(string stream, string actName, string locName)
		{
			try
			{
				XmlDocument inputXML = new XmlDocument();

				StreamReader sr = new StreamReader(stream);
				inputXML.Load(sr);
				sr.Close();

				// The result is e.g. "TV^Amp". It is "" when the activity is missing, when it has
				// no devices and when the file cannot be read, so callers cannot tell these apart.
				XmlNode activityNode = inputXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + actName + "\" and @location=\"" + locName + "\"]");
				if (activityNode != null)
				{
					string output = "";
					foreach (XmlNode deviceNode in activityNode.SelectNodes("device"))
					{
						output += deviceNode.Attributes.GetNamedItem("name").InnerText + "^";
					}

					return output.TrimEnd('^');
				}
			}
			catch { }

			return "";
		}

		/// <summary>
		/// Get background name for the specified activity and location from config XML in stream.
		/// </summary>
		/// <param name="stream">File stream.</param>
		/// <returns></returns>
		internal string XmlBackgroundNameFromStream(string stream, string actName, string locName)
		{
			try
			{
				XmlDocument inputXML = new XmlDocument();

				StreamReader sr = new StreamReader(stream);
				inputXML.Load(sr);
				sr.Close();

				XmlNode activityNode = inputXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + actName + "\" and @location=\"" + locName + "\"]");
				if (activityNode != null)
				{
					XmlAttribute bgAttr = activityNode.Attributes["background"];
					if (bgAttr != null)
					{
						// ':' is checked before '[': "wood:2" and "wood[1]" both give "wood", and
						// "a[b:c" gives "a[b".
						if (bgAttr.InnerText.Contains(":")) { return bgAttr.InnerText.Split(':')[0]; }
						else if (bgAttr.InnerText.Contains("[")) { return bgAttr.InnerText.Split('[')[0]; }
						else { return bgAttr.InnerText; }
					}
				}
			}
			catch { }

			return "";
		}

        // <summary>
        // Export user config and master config files.
        // </summary>
        // <param name="configFileExportPath"></param>
        // <param name="masterConfigFileExportPath"></param>
        // <returns></returns>
		internal bool XmlExportConfig(string configFileExportPath, string masterConfigFileExportPath)
		{
			try
			{
				// Existing targets are overwritten. If the second copy fails, false is returned
				// even though the first file has already been written.
				File.Copy(configFilePath + configFileName, configFileExportPath, true);
				File.Copy(masterConfigFilePath + masterConfigFileName, masterConfigFileExportPath, true);

				return true;
			}
			catch { }

			return false;
		}

        // <summary>
        // Export definition for shared device in master config file.
        // </summary>
        // <param name="name"></param>
        // <param name="description"></param>
        // <param name="includeScript"></param>
        // <param name="includeProperties"></param>
        // <param name="includedScriptFiles"></param>
        // <returns></returns>
		internal Stream XmlExportDevice(string name, string description, bool includeScript, bool includeProperties, ArrayList includedScriptFiles)
		{
			// Any failure returns null, including a name with no device in the master config,
			// because Clone on null throws.
			try
			{
				// Store details of all network servers associated with this device in a list so we can export any used on the read config file.
				List<string> remoteComputers = new List<string>();

				StringBuilder exportXml = new StringBuilder();
				exportXml.Append("<?xml version=\"1.0\"?>" +
					"<sharedDevice name=\"" + System.Security.SecurityElement.Escape(name) + "\" description=\"" + System.Security.SecurityElement.Escape(description) + "\" publisher=\"" + Properties.Settings.Default.UniqueID + "\">" +
					"</sharedDevice>");

				// Load device into a new XmlDocument
				XmlNode deviceNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + name + "\"]");

				XmlDocument xmlOut = new XmlDocument();
				xmlOut.LoadXml(exportXml.ToString());

				// The edits work on an imported copy, so stripping scripts and properties never
				// changes the master config in memory.
				XmlNode threadParentSelf = deviceNode.Clone();
				XmlNode self = xmlOut.ImportNode(threadParentSelf, true);
				XmlNode root = xmlOut.DocumentElement;

				// REMOVE ALL SCRIPTS & PROPERTIES IF NECESSARY
				foreach (XmlNode button in self.SelectNodes("buttons/button"))
				{
					if (includeScript)
					{
						// BASIC
						XmlNode basicch = button.SelectSingleNode("script");
						// Setting InnerText escapes again, so "a&b" is stored as the text
						// "a&amp;b" and serialised as "a&amp;amp;b"; one XML decode on import
						// gives "a&amp;b".
						if (basicch != null) { basicch.InnerText = basicch.InnerText.Replace("&", "&amp;"); }

						// PRESCRIPT
						XmlNode precriptch = button.SelectSingleNode("prescript");
						if (precriptch != null) { precriptch.InnerText = precriptch.InnerText.Replace("&", "&amp;"); }

						// POSTSCRIPT
						XmlNode postcriptch = button.SelectSingleNode("postscript");
						if (postcriptch != null) { postcriptch.InnerText = postcriptch.InnerText.Replace("&", "&amp;"); }
					}
					else
					{
						// BASIC
						XmlNode basicch = button.SelectSingleNode("script");
						if (basicch != null) { button.RemoveChild(basicch); }

						// PRESCRIPT
						XmlNode precriptch = button.SelectSingleNode("prescript");
						if (precriptch != null) { button.RemoveChild(precriptch); }

						// POSTSCRIPT
						XmlNode postcriptch = button.SelectSingleNode("postscript");
						if (postcriptch != null) { button.RemoveChild(postcriptch); }
					}

					// PROPERTIES
					XmlNode propsNode = button.SelectSingleNode("properties");
					if (propsNode != null)
					{
						if (includeProperties)
						{
							// Remove any stored HTTP-Auth passwords and replace with dummy text. There is no need for HTTP-Auth session data.
							string propsInnerText = propsNode.InnerText;
							if (propsInnerText.Length > 0)
							{
								// Entries are separated by "[~]". Any entry starting with
								// httpauth, case-insensitively, is replaced whole, e.g.
								// "color[~~]red[~]HTTPAuth[~~]me:pw" becomes
								// "color[~~]red[~]HTTPAuth[~~]xxxx:xxxx". Empty entries are
								// dropped.
								if (propsInnerText.ToLower().Contains("httpauth"))
								{
									string newProps = "";
									foreach (string prop in propsInnerText.Split(new string[] { "[~]" }, StringSplitOptions.RemoveEmptyEntries))
									{
										if (prop.ToLower().StartsWith("httpauth"))
										{ newProps += "HTTPAuth[~~]xxxx:xxxx"; }
										else
										{ newProps += prop; }

										newProps += "[~]";
									}
									// This removes the separator appended after the last entry.
									newProps = newProps.TrimEnd(new char[] { '[', '~', ']' });
									propsNode.InnerText = newProps;
								}
							}
						}
						else
						{ button.RemoveChild(propsNode); }
					}

					// Store details of remote host for adding to list later.
					XmlNode remoteHostAttr = button.Attributes.GetNamedItem("remoteHost");
					// Hosts are collected distinct, non-empty and in first-seen order; each yields
					// at most one ipservers entry.
					if (remoteHostAttr != null && remoteHostAttr.InnerText != "")
					{
						if (!remoteComputers.Contains(remoteHostAttr.InnerText))
						{ remoteComputers.Add(remoteHostAttr.InnerText); }
					}
				}

				root.AppendChild(self);

				// If there are one or more remote servers parse them into the XML, obfusticating IP and auth details first.
				if (remoteComputers.Count > 0)
				{
					XmlElement ipServersNode = xmlOut.CreateElement("ipservers");

					foreach (string computerName in remoteComputers)
					{
						// Host names with no matching server are skipped without error.
						XmlNode configComputer = XmlGetIPServerWithName(computerName);
						if (configComputer != null)
						{
							// Clone the templateServer node, import it and append into xmlOut.
							XmlNode threadParentSelf2 = configComputer.Clone();
							XmlNode self2 = xmlOut.ImportNode(threadParentSelf2, true);
							if (self2 != null)
							{
								XmlNode ipAddressAttr = self2.Attributes.GetNamedItem("ip");
								if (ipAddressAttr != null)
								{
									if (ipAddressAttr.InnerText.StartsWith("itach:") && !ipAddressAttr.InnerText.StartsWith("itach:%")) { ipAddressAttr.InnerText = "itach:xxx.xxx.xxx.xxx"; }
									else if (ipAddressAttr.InnerText.StartsWith("gc100:") && !ipAddressAttr.InnerText.StartsWith("gc100:%")) { ipAddressAttr.InnerText = "gc100:xxx.xxx.xxx.xxx"; }
									else if (!ipAddressAttr.InnerText.StartsWith("%") && !ipAddressAttr.InnerText.Contains(".255.255.") && !ipAddressAttr.InnerText.Contains("0.0.0.0") && !ipAddressAttr.InnerText.Contains("tc-sender") && !ipAddressAttr.InnerText.Contains("tc-receiver"))
									{ ipAddressAttr.InnerText = "xxx.xxx.xxx.xxx"; }
								}

								XmlNode defaultAttr = self2.Attributes.GetNamedItem("default");
								if (defaultAttr != null) { defaultAttr.InnerText = ""; }

								XmlNode authId = self2.Attributes.GetNamedItem("authId");
								// Only non-empty credentials are masked here, so an empty authId
								// stays empty.
								if (authId != null && authId.InnerText != "") { authId.InnerText = "xxxx"; }

								XmlNode authPass = self2.Attributes.GetNamedItem("authPass");
								if (authPass != null && authPass.InnerText != "") { authPass.InnerText = "xxxx"; }

								ipServersNode.AppendChild(self2);
							}
						}
					}

					root.AppendChild(ipServersNode);
				}

				// SETUP OUTPUT FILE NAME
				string ticks = DateTime.Now.Ticks.ToString();
				// The tick count gives each export its own file name, even for repeated exports of
				// the same device.
				string exportFile = name + "_tcdevice_" + ticks + ".xml";

				// STORE XML FILE IN ZIP
				ZipFile exportZip = new ZipFile();
				exportZip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;

				// AddEntry accepts either a string for the content, or a byte array.
				// The fileName is used to specify the path to the entry within the zip file.
				exportZip.AddEntry(exportFile, System.Text.Encoding.UTF8.GetBytes(xmlOut.OuterXml));

				// Add any supplied scripts to the zip archive.
				if (includedScriptFiles != null && includedScriptFiles.Count > 0)
				{
					// Each item must be a string[] with the file path in [1] and the name to
					// record in [0]. Missing files are skipped. Entries go under the archive
					// folder "script", and the entry comment carries the name.
					foreach (string[] scriptFile in includedScriptFiles)
					{
						if (File.Exists(scriptFile[1]))
						{
                            // DotNetZip has problems parsing some file names with spaces, LUA file name is stored instead in the comments and the archive is returned instead
                            exportZip.UpdateFile(scriptFile[1], "script").Comment = scriptFile[0];
                        }
					}
				}

				// After Save the stream position is at the end of the data, so a reader must
				// rewind it first.
				Stream archiveStream = new MemoryStream();
				exportZip.Save(archiveStream);

				return archiveStream;
			}
			catch { }

			return null;
		}

		/// <summary>
		/// Create a new file using just the current activity from the user config XML.
		/// </summary>
		/// <param name="configFileExportName"></param>
		/// <returns></returns>
		internal bool XmlExportCurrentActivity(string configFileExportName)
		{
			try
			{
				// Parse everything into stringbuilder
				StringBuilder exportXml = new StringBuilder();
				exportXml.Append("<?xml version=\"1.0\"?><touchControl platform=\"win\"><activities>");
				// Uses the current activity and location fields. If they match nothing, a file
				// with an empty activities element is still written and true is returned.
				XmlNode exportNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]");
				if (exportNode != null) { exportXml.Append(exportNode.OuterXml); }
				exportXml.Append("</activities></touchControl>");

				// Load into XmlDocument
				XmlDocument xmlOut = new XmlDocument();
				xmlOut.LoadXml(exportXml.ToString());

				// Save to specified file
				xmlOut.Save(configFilePath + configFileExportName);

				return true;
			}
			catch { }

			return false;
		}
		
		/// <summary>
		/// Create a new file for the single specified activity from the user config XML. Device definitions are read from master config XML.
		/// </summary>
		/// <param name="location"></param>
		/// <param name="activity"></param>
		/// <param name="exportName"></param>
		/// <returns></returns>
		internal bool XmlExportActivity(string location, string activity, string exportName)
		{
			try
			{
				// First check if there are any TouchMaster/Mac buttons, if so prompt user, since they may not have what is referrenced in the macros.
				bool exportIRCommand2Config = false;
				// Matches mac and mac+ buttons anywhere under the activity. Answering No returns
				// false before anything is written.
				XmlNodeList macroButtons = touchXML.DocumentElement.SelectNodes("activities/activity[@name=\"" + activity + "\" and @location=\"" + location + "\"]//button[@type=\"mac\" or @type=\"mac+\"]");
				if (macroButtons.Count > 0)
				{
					string macroList = "";
					// ParentNode.ParentNode is the device, since buttons sit under device/buttons.
					foreach (XmlNode macroButton in macroButtons) { macroList += "    " + macroButton.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText + " - " + macroButton.Attributes.GetNamedItem("name").InnerText + "\r\n"; }

					if (System.Windows.Forms.MessageBox.Show("Activity \"" + location + " - " + activity + "\" contains " + macroButtons.Count + " macros:\r\n" + macroList + "\r\nPlease ensure that any devices/buttons referenced in these macros are also contained in this activity.\r\n\r\nContinue?",
						"TouchControl Server", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
					{ return false; }
				}

				// Parse everything into stringbuilder
				StringBuilder exportXml = new StringBuilder();
				exportXml.Append("<?xml version=\"1.0\"?><touchControl platform=\"win\"><activities>");
				StringBuilder templateAdditions = new StringBuilder();

				XmlNode exportNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activity + "\" and @location=\"" + location + "\"]");
				if (exportNode != null)
				{ exportXml.Append(exportNode.OuterXml); }

				// Store details of all network servers associated with this activity in a list so we can export any used on the read config file.
				List<string> remoteComputers = new List<string>();
				exportXml.Append("</activities></touchControl>");
				XmlDocument xmlOut = new XmlDocument();
				xmlOut.LoadXml(exportXml.ToString());

				// Now parse the definition for each device in this activity from the master config file
				foreach (XmlNode deviceNode in xmlOut.DocumentElement.SelectNodes("//device"))
				{
					// If the device is an IRCommand2 device, there is no definition to parse, it will be read from its own file.
					if (!exportIRCommand2Config && deviceNode.Attributes.GetNamedItem("name").InnerText.StartsWith("[IRC2]"))
					{
						exportIRCommand2Config = true;
						continue;
					}

					XmlNode deviceButtonsNode = null;

					if (touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name='" + deviceNode.Attributes.GetNamedItem("name").InnerText + "']/buttons") != null)
					{ deviceButtonsNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name='" + deviceNode.Attributes.GetNamedItem("name").InnerText + "']/buttons").Clone(); }

					if (deviceButtonsNode != null)
					{
						// Each button to replace
						XmlNodeList deviceButtons = deviceButtonsNode.SelectNodes("button");
						string deviceName = deviceNode.Attributes.GetNamedItem("name").InnerText;

						// Replace buttons
						XmlNode deviceButtonsNode2 = deviceNode.SelectSingleNode("buttons");
						foreach (XmlNode btn in deviceNode.SelectNodes("buttons/button"))
						{
							string buttonName = btn.Attributes.GetNamedItem("name").InnerText;

							// The button is found by its own name and its grandparent device's
							// name, searched anywhere in the master config.
							XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("//button[@name=\"" + buttonName + "\" and ../../@name=\"" + deviceName + "\"]");
							if (buttonNode != null)
							{
								// BASIC
								XmlNode basic = buttonNode.SelectSingleNode("script");
								if (basic != null)
								{
									XmlElement basic2 = xmlOut.CreateElement("script");
									basic2.InnerText = basic.InnerText;
									btn.AppendChild(basic2);
								}

								// PRESCRIPT 
								XmlNode prescript = buttonNode.SelectSingleNode("prescript");
								if (prescript != null)
								{
									XmlElement prescript2 = xmlOut.CreateElement("prescript");
									prescript2.InnerText = prescript.InnerText;
									btn.AppendChild(prescript2);
								}

								// POSTSCRIPT
								XmlNode postscript = buttonNode.SelectSingleNode("postscript");
								if (postscript != null)
								{
									XmlElement postscript2 = xmlOut.CreateElement("postscript");
									postscript2.InnerText = postscript.InnerText;
									btn.AppendChild(postscript2);
								}

								// PROPERTIES
								XmlNode buttonProperties = btn.SelectSingleNode("properties");
								// Properties come from the activity's button, not the master's,
								// and are masked the same way as in the device export.
								if (buttonProperties != null)
								{
									// Remove any stored HTTP-Auth passwords and replace with dummy text. There is no need for HTTP-Auth session data.
									string propsInnerText = buttonProperties.InnerText;
									if (propsInnerText.ToLower().Contains("httpauth"))
									{
										string newProps = "";
										foreach (string prop in propsInnerText.Split(new string[] { "[~]" }, StringSplitOptions.RemoveEmptyEntries))
										{
											if (prop.ToLower().StartsWith("httpauth"))
											{ newProps += "HTTPAuth[~~]xxxx:xxxx"; }
											else
											{ newProps += prop; }

											newProps += "[~]";
										}
										newProps = newProps.Trim(new char[] { '[', '~', ']' });
										buttonProperties.InnerText = newProps;
									}
								}

								// TEXT FORMAT
								XmlAttribute textFormat = (XmlAttribute)buttonNode.Attributes.GetNamedItem("text");
								if (textFormat != null)
								{
									XmlAttribute textFormat2 = xmlOut.CreateAttribute("text");
									textFormat2.InnerText = textFormat.InnerText;
									btn.Attributes.Append(textFormat2);
								}

								// HTML TEXT
								XmlNode htmlText = buttonNode.SelectSingleNode("htmlText");
								if (htmlText != null)
								{
									XmlElement htmlText2 = xmlOut.CreateElement("htmlText");
									htmlText2.InnerText = htmlText.InnerText;
									btn.AppendChild(htmlText2);
								}

								// VOICE
								XmlAttribute voice = (XmlAttribute)buttonNode.Attributes.GetNamedItem("voice");
								if (voice != null)
								{
									XmlAttribute voice2 = xmlOut.CreateAttribute("voice");
									voice2.InnerText = voice.InnerText;
									btn.Attributes.Append(voice2);
								}

								// VARIABLE IMAGE
								XmlAttribute varImage = (XmlAttribute)buttonNode.Attributes.GetNamedItem("varImage");
								if (varImage != null)
								{
									XmlAttribute varImage2 = xmlOut.CreateAttribute("varImage");
									varImage2.InnerText = varImage.InnerText;
									btn.Attributes.Append(varImage2);
								}

								// If button type is group store it to retrieve any groups later
								if (buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower() == "group")
								{
									XmlNode reReadActivityNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name='" + activity + "' and @location='" + location + "']");
									if (reReadActivityNode != null)
									{
										XmlNode reReadDeviceButtonsNote = reReadActivityNode.SelectSingleNode("device[@name='" + deviceNode.Attributes.GetNamedItem("name").InnerText + "']/buttons");
										if (reReadDeviceButtonsNote != null)
										{
											XmlNode reReadButtonNode = reReadDeviceButtonsNote.SelectSingleNode("button[@name='" + buttonName + "' and @type='group']");
											if (reReadButtonNode != null && reReadButtonNode.Attributes.GetNamedItem("template") != null)
											{
												string buttonGroupTemplateName = reReadButtonNode.Attributes.GetNamedItem("template").InnerText;
												// Only templates marked with '!' are exported. The
												// '!' is removed for the lookup and the duplicate
												// check but kept in the copied template attribute.
												if (buttonGroupTemplateName.Contains("!"))
												{
													// templateAdditions is searched for the group's
													// opening tag so each group is added once.
													if (buttonGroupTemplateName != "" && !templateAdditions.ToString().Contains("<group name=\"" + buttonGroupTemplateName.Replace("!", "") + "\">"))
													{ templateAdditions.Append(XmlGetGroupTemplateRaw(buttonGroupTemplateName.Replace("!", ""))); }

													XmlAttribute buttonGroupTemplate2 = xmlOut.CreateAttribute("template");
													buttonGroupTemplate2.InnerText = buttonGroupTemplateName;
													btn.Attributes.Append(buttonGroupTemplate2);
												}
											}
										}
									}
								}
							}

							// Store details of remote host for adding to list later.
							if (btn.Attributes.GetNamedItem("remoteHost") != null && btn.Attributes.GetNamedItem("remoteHost").InnerText != "" && !remoteComputers.Contains(btn.Attributes.GetNamedItem("remoteHost").InnerText))
							{ remoteComputers.Add(btn.Attributes.GetNamedItem("remoteHost").InnerText); }

							// Remove button in the exported device that has been replaced.
							foreach (XmlNode btnToRemove in deviceButtons)
							{
								// Master buttons already present in the activity are removed from
								// the clone, leaving only master-only buttons to append.
								if (btnToRemove.Attributes.GetNamedItem("name").InnerText == buttonName)
								{
									try { deviceButtonsNode.RemoveChild(btnToRemove); }
									catch { }
								}
							}
						}

						// Import any remaining buttons to be exported in the device
						if (deviceButtonsNode.ChildNodes.Count > 0)
						{
							XmlNode deviceButtons3 = deviceNode.SelectSingleNode("buttons");

							foreach (XmlNode deviceButton in deviceButtonsNode.SelectNodes("button"))
							{
								try
								{
									XmlNode importDeviceButton = xmlOut.ImportNode(deviceButton, true);
									deviceButtonsNode2.AppendChild(importDeviceButton);
								}
								catch (Exception ex) { Console.Write(ex.Message); }
							}
						}
					}
				}

				// If one or more groups were found append them into the activity in a templates node
				if (templateAdditions.ToString() != "")
				{
					XmlElement templatesNode = xmlOut.CreateElement("templates");
					XmlElement groupsNode = xmlOut.CreateElement("groups");
					templatesNode.AppendChild(groupsNode);
					// The joined template XML must form well-formed fragments, or InnerXml throws
					// and the export fails.
					groupsNode.InnerXml = templateAdditions.ToString();
					// templates is appended to touchControl, beside activities, not inside the
					// activity.
					xmlOut.DocumentElement.AppendChild(templatesNode);
				}

				// If one or more remote servers parse them into the XML, obfusticating IP and auth details first.
				if (remoteComputers.Count > 0)
				{
					XmlElement ipServersNode = xmlOut.CreateElement("ipservers");
					
					foreach (string computerName in remoteComputers)
					{
						XmlNode configComputer = XmlGetIPServerWithName(computerName);
						if (configComputer != null)
						{
							// Import the server node and append into xmlOut.
							XmlNode computerImport = xmlOut.ImportNode(configComputer, true);
							XmlNode ipAddressAttr = computerImport.Attributes.GetNamedItem("ip");
							if (ipAddressAttr != null)
							{
								if (ipAddressAttr.InnerText.StartsWith("itach:") && !ipAddressAttr.InnerText.StartsWith("itach:%")) { ipAddressAttr.InnerText = "itach:xxx.xxx.xxx.xxx"; }
								else if (ipAddressAttr.InnerText.StartsWith("gc100:") && !ipAddressAttr.InnerText.StartsWith("gc100:%")) { ipAddressAttr.InnerText = "gc100:xxx.xxx.xxx.xxx"; }
								else if (!ipAddressAttr.InnerText.StartsWith("%") && !ipAddressAttr.InnerText.Contains(".255.255.") && !ipAddressAttr.InnerText.Contains("0.0.0.0") && !ipAddressAttr.InnerText.Contains("tc-sender") && !ipAddressAttr.InnerText.Contains("tc-receiver"))
								{ ipAddressAttr.InnerText = "xxx.xxx.xxx.xxx"; }
							}

							// Unlike the device export, credentials are overwritten even when
							// empty, and default is left unchanged.
							if (computerImport.Attributes.GetNamedItem("authId") != null) { computerImport.Attributes.GetNamedItem("authId").InnerText = "xxxx"; }
							if (computerImport.Attributes.GetNamedItem("authPass") != null) { computerImport.Attributes.GetNamedItem("authPass").InnerText = "xxxx"; }

							ipServersNode.AppendChild(computerImport);
						}
					}

					xmlOut.DocumentElement.AppendChild(ipServersNode);
				}

				// SAVE CONFIG FILE AT THIS POINT, then reload both files.
				xmlOut.Save(configFilePath + exportName);

                XmlReloadXml();
				
				if (exportIRCommand2Config)
				{
					System.Windows.Forms.MessageBox.Show("Activity \"" + location + " - " + activity + "\" includes IRCommand2 buttons. Please make sure you save your IRCommand2 configuration and include it with this config export.",
						"TouchControl Server", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				
				return true;
			}
			catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message, "TouchControl Server", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
			
			return false;
		}
	}
}
