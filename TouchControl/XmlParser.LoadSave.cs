using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using TouchControl.Properties;
using Ionic.Zip;

namespace TouchControl
{
	/// <summary>
	/// This class wraps common operations for access to
	/// XML configuration for TouchControl
	/// </summary>
	internal partial class XmlParser
	{
		/// <summary>
		/// Load devices in an sorted order (not user defined sorting)
		/// </summary>
		internal ArrayList XmlLoadDevicesForActivity(string location, string activity) 
		{
			try 
			{
				XmlDocument doc = sortTouchXml (true, false, false, false);
				ArrayList loaded = new ArrayList();
				ArrayList deviceNames = new ArrayList ();
				
				XmlNodeList nodes = doc.DocumentElement.SelectNodes ("activities/activity[@name=\"" + activity + 
					"\" and @location=\"" + location + "\"]/device"); 
			
				foreach (XmlNode node in nodes)
				{
					if ( deviceNames.Contains(node.Attributes.GetNamedItem("name").InnerText) == false )
					{
						if ( node.Attributes.GetNamedItem("name").InnerText.Contains("[IRC2]") == false || 
							(node.Attributes.GetNamedItem("name").InnerText.Contains("[IRC2]") == true && 
							Settings.Default.UseIrc2 == true) )
						{
							string[] ar = { node.Attributes.GetNamedItem("name").InnerText 
										  };
							

							loaded.Add(ar);
							deviceNames.Add( node.Attributes.GetNamedItem("name").InnerText );	
						}
					}
				}
				
				return loaded;
			}
			catch (Exception ex) 
			{
				throw ex;
			}
		} //XmlLoadDevicesForActivity

		/// <summary>
		/// Load devices in an sorted order (not user defined sorting)
		/// </summary>
		internal ArrayList XmlLoadDevices() 
		{
			try 
			{
				XmlDocument doc = sortTouchXml (true, false, false, false);
				ArrayList loaded = new ArrayList();
				ArrayList deviceNames = new ArrayList ();
				
				XmlNodeList nodes = doc.DocumentElement.SelectNodes ("activities/activity[@name=\"" + activityName + 
											"\" and @location=\"" + locationName + "\"]/device"); 
	
				foreach (XmlNode node in nodes)
				{
					if ( XmlDeviceExists( node.Attributes.GetNamedItem("name").InnerText ) == false )
					{
						//throw away group buttons for this device:
						XmlRemoveGroupButtonsForDevice(node.Attributes.GetNamedItem("name").InnerText);
						
						//throw away colliding device reference
						XmlRemoveDevice(node.Attributes.GetNamedItem("name").InnerText);
					}
					else
					{
						if ( deviceNames.Contains(node.Attributes.GetNamedItem("name").InnerText) == false )
						{
							if ( node.Attributes.GetNamedItem("name").InnerText.Contains("[IRC2]") == false || 
								(node.Attributes.GetNamedItem("name").InnerText.Contains("[IRC2]") == true && 
								Settings.Default.UseIrc2 == true) )
							{
								string[] ar = { node.Attributes.GetNamedItem("name").InnerText 
											  };
								
	
								loaded.Add(ar);
								deviceNames.Add( node.Attributes.GetNamedItem("name").InnerText );	
							}
						}
					}
					
				}
				
				return loaded;
			}
			catch (Exception ex) 
			{
				throw ex;
			}
		} //XmlLoadDevices

		/// <summary>
		/// Get an export device from the Master Config
		/// </summary>
		/// <returns>The export device.</returns>
		/// <param name="device">Device.</param>
		internal XmlNode XmlGetExportDevice(string device)
		{
			return touchMasterXML.DocumentElement.SelectSingleNode ( "devices/device[@name=\"" + device +"\"]" );
		}

		/// <summary>
		/// Saves the xml loaded in TouchControl to disk, but skips the backup copy
		/// </summary>
		internal void XmlSaveMasterConfigNoBackup()
		{
			try 
			{
				touchMasterXML.Save (masterConfigFilePath + masterConfigFileName);

				#if DEBUG
				Debug.WriteLine ("XML saved!\n");
				#endif
				
				DeviceConfig.instance.generateNewConfig = true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		} //XmlSaveMasterConfigNoBackup

		/// <summary>
		/// Saves the xml loaded in TouchControl to disk
		/// </summary>
		internal void XmlSaveMasterConfig()
		{
			try 
			{
				// See if we have any group templates to insert into touch master xml
				if(templateXML != null)
				{
					// Grab or create a templates node in Master Xml
					XmlNode rootNode = touchMasterXML.DocumentElement.SelectSingleNode("templates");
					if (rootNode == null)
					{
						rootNode = touchMasterXML.CreateElement("templates");
						touchMasterXML.DocumentElement.AppendChild(rootNode);
					}
					
					// Delete existing groups node if it existed
					XmlNode existingGroups = rootNode.SelectSingleNode("groups");
					if ( existingGroups != null )
					{
						rootNode.RemoveChild(existingGroups);
					}

					// Add current groups from template Document
					XmlNode newRoot = templateXML.DocumentElement;
					if (newRoot != null)
					{
						// Create an editable copy of the template xml and encode child node xml data
						XmlNode editableCopy = touchMasterXML.ImportNode(newRoot, true);
						if (editableCopy != null)
						{
							XmlNodeList groups = editableCopy.SelectNodes ("group");
							foreach (XmlNode node in groups)
							{
								string nodeXml = node.InnerXml;
								node.InnerText = base64Encode(nodeXml);
							}
						}
						// Add the children of the "groups" node to the Master xml
						rootNode.AppendChild(editableCopy);
					}
				}
				
				lock ( touchMasterXML )
				{
					touchMasterXML.Save (masterConfigFilePath + masterConfigFileName);

					#if DEBUG
					Debug.WriteLine ("XML saved!\n");
					#endif
					
					DeviceConfig.instance.generateNewConfig = true;
				}
				
				System.Threading.Thread.Sleep(250);

				lock ( touchMasterXML )
				{
					backupMasterConfigFile ();
				}
			} 
			catch (Exception ex)
			{
				throw ex;
			}
		} //XmlSaveMasterConfig

		/// <summary>
		/// Saves the xml loaded in TouchControl to disk, but skips the backup copy
		/// </summary>
		internal void XmlSaveConfigNoBackup()
		{
			try 
			{
				touchXML.Save (configFilePath + configFileName);

				#if DEBUG
				Debug.WriteLine ("XML saved!\n");
				#endif
				
				DeviceConfig.instance.generateNewConfig = true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		} //XmlSaveConfigNoBackup

		/// <summary>
		/// Saves the xml loaded in TouchControl to disk
		/// </summary>
		internal void XmlSaveConfig()
		{
			try 
			{
			
				lock ( touchXML )
				{
					touchXML.Save (configFilePath + configFileName);

					#if DEBUG
					Debug.WriteLine ("XML saved!\n");
					#endif
					
					DeviceConfig.instance.generateNewConfig = true;
				}
				lock ( touchXML )
				{
					backupConfigFile ();
				}
			} 
			catch (Exception ex)
			{
				throw ex;
			}
		} //XmlSaveConfig

		/// <summary>
		/// String replacement function for emergency changes, like replacing a resource name
		/// for example.
		/// </summary>
		/// <param name="fromString">text to search for</param>
		/// <param name="toString">text to replace with</param>
		internal void replace(string fromString, string toString)
		{
			string preInnerXml = touchXML.InnerXml;
			string preMasterInnerXml = touchMasterXML.InnerXml;
			
			try
			{
				string innerXml = preInnerXml.Replace(fromString, toString);
				touchXML.LoadXml(innerXml);
				XmlSaveConfig();

				string masterInnerXml = preMasterInnerXml.Replace(fromString, toString);
				touchMasterXML.LoadXml(masterInnerXml);
				XmlSaveMasterConfig();
			
				XmlReloadXml();
			}
			catch (Exception ex)
			{
				touchXML.LoadXml(preInnerXml);
				XmlSaveConfig();

				touchMasterXML.LoadXml(preMasterInnerXml);
				XmlSaveMasterConfig();

				XmlReloadXml();
				MessageBox.Show("Error attempting to load altered XML. All changes reverted.\n\n" + ex.Message,
					"TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Copies a backup of your config file to a location less likely to be  lost
		/// during upgrades
		/// </summary>
		internal void backupConfigFile()
		{
			string appDataPath = "";

			if (Settings.Default.ConfigDataPath == "")
			{
				string windowsDocuments = Environment.GetFolderPath(
						Environment.SpecialFolder.Personal);
				appDataPath = windowsDocuments + (windowsDocuments.EndsWith("\\")?"":"\\") + "TouchControl\\";
			}
			else
			{
				appDataPath = Settings.Default.ConfigDataPath;
				if ( appDataPath.EndsWith("\\") == false )
				{
					appDataPath = appDataPath + "\\"; //incase it's left off of their setting
				}
			}

			FileInfo fi = new FileInfo(appDataPath + configFileName);
			if ( fi.Exists == true )
			{
				try
				{
					fi.CopyTo(appDataPath + "backup\\" + configFileName, true);
				}
				catch   // OK, maybe we couldn't copy the file, whatever.
				{
				}
			}
		}

		/// <summary>
		/// Copies a backup of your config file to a location less likely to be  lost
		/// during upgrades
		/// </summary>
		internal void backupMasterConfigFile()
		{
			string appDataPath = "";

			if (Settings.Default.ConfigDataPath == "")
			{
				string windowsDocuments = Environment.GetFolderPath(
						Environment.SpecialFolder.Personal);
				appDataPath = windowsDocuments + (windowsDocuments.EndsWith("\\")?"":"\\") + "TouchControl\\";
			}
			else
			{
				appDataPath = Settings.Default.ConfigDataPath;
				if ( appDataPath.EndsWith("\\") == false )
				{
					appDataPath = appDataPath + "\\"; //incase it's left off of their setting
				}
			}

			FileInfo fi = new FileInfo(appDataPath + masterConfigFileName);
			if ( fi.Exists == true )
			{
				try
				{
					fi.CopyTo(appDataPath + "backup\\" + masterConfigFileName, true);
				}
				catch   // OK, maybe we couldn't copy the file, whatever.
				{
				}
			}
		}

		/// <summary>
		/// Load all of the buttons on a given device
		/// </summary>
		internal ArrayList XmlLoadActivityButtons(string location, string activity)
		{
			try 
			{
				XmlDocument doc = sortActivityButtons (location, activity, true);
				ArrayList loadedControls = new ArrayList();

				XmlNodeList nodes = doc.DocumentElement.SelectNodes ("//button"); 

				foreach (XmlNode node in nodes)
				{
					string type = XmlGetButtonType ( node.Attributes.GetNamedItem("device").InnerText, node.Attributes.GetNamedItem("name").InnerText);
					if ( type == "" )
					{
						type = node.Attributes.GetNamedItem("type").InnerText;
					}

					string[] ar = {
									  node.Attributes.GetNamedItem("name").InnerText.Replace("\x27", "\x27"),
									  (type.ToLower() == "command" ? "CMD" : type.ToUpper()),
									  (
										  type.ToLower() == "link" && 
										  node.Attributes.GetNamedItem("linkActivity").InnerText.Trim() != "" ? "YES" : 
										  (
											  type.ToLower() == "label" ? "N/A" :
											  (
												 (
													(type.ToLower().StartsWith("client") || type.ToLower().StartsWith("listen") || type.ToLower().StartsWith("text") || type.ToLower().StartsWith("script") || type.ToLower().StartsWith("group"))
												 ) ? 
												 (
													(
														(
															node.SelectSingleNode("script") != null &&	node.SelectSingleNode("script").InnerText != ""
														) ||
														(
															node.SelectSingleNode("prescript") != null &&	node.SelectSingleNode("prescript").InnerText != ""
														) ||
														(
															node.SelectSingleNode("postscript") != null &&	node.SelectSingleNode("postscript").InnerText != ""
														)
													) ? 
													("Yes") : 
													("No")
												 ) :
												 (
													node.SelectSingleNode("code").InnerText != "" ? "Yes" :"No"
												 )
											  )
										  )
									  ),
									  node.Attributes.GetNamedItem("top").InnerText,
									  node.Attributes.GetNamedItem("left").InnerText,
									  node.Attributes.GetNamedItem("textPosition").InnerText,
									  node.Attributes.GetNamedItem("textSize").InnerText,
									  node.Attributes.GetNamedItem("textColor").InnerText,
									  (node.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("web") == true
									   && XmlIsWebViewTapRefreshEnabled(node.Attributes.GetNamedItem("device").InnerText, node.Attributes.GetNamedItem("name").InnerText) == false
									  ? "norefresh" : node.Attributes.GetNamedItem("delay").InnerText),
									  node.Attributes.GetNamedItem("buttonPack").InnerText,
									  node.Attributes.GetNamedItem("buttonFile").InnerText,
									  (type.ToLower() == "irc2" ? node.SelectSingleNode("code").InnerText : node.Attributes.GetNamedItem("linkActivity").InnerText),
									  node.Attributes.GetNamedItem("repeat")!=null ? node.Attributes.GetNamedItem("repeat").InnerText : "",
									  node.Attributes.GetNamedItem("device").InnerText,
									  node.Attributes.GetNamedItem("width").InnerText,
									  node.Attributes.GetNamedItem("height").InnerText,
									  node.Attributes.GetNamedItem("rotation")!=null ? node.Attributes.GetNamedItem("rotation").InnerText : "0",
									  node.Attributes.GetNamedItem("autoexec")!=null ? node.Attributes.GetNamedItem("autoexec").InnerText : "false",
									  node.Attributes.GetNamedItem("autoexit")!=null ? node.Attributes.GetNamedItem("autoexit").InnerText : "false",
									  node.Attributes.GetNamedItem("interval")!=null ? node.Attributes.GetNamedItem("interval").InnerText.Replace(',', '.') : "0.1",
									  node.Attributes.GetNamedItem("altButtonFile")!=null ? node.Attributes.GetNamedItem("altButtonFile").InnerText : "",
									  node.Attributes.GetNamedItem("remoteHost")!=null ? node.Attributes.GetNamedItem("remoteHost").InnerText : 
									  (
										  type.ToLower().StartsWith("et") ? XmlGetDefaultIPServerForType("event")[1] :
										  (
											  type.ToLower().StartsWith("gc") ? XmlGetDefaultIPServerForType("gc")[1] :
											  (
												  type.ToLower().StartsWith("http") ? XmlGetDefaultIPServerForType("request")[1] :
												  ( 
													  type.ToLower().StartsWith("client") ? XmlGetDefaultIPServerForType("fbclient")[1] :
													  (
													  	  type.ToLower().StartsWith("listen") ? XmlGetDefaultIPServerForType("fblistener")[1] :
														  (
													      	  type.ToLower().StartsWith("trans") ? XmlGetDefaultIPServerForType("trans")[1] :
													      "")
													  )
												  )
											  )
										  )
									  ),
									  node.Attributes.GetNamedItem("remotePort")!=null ? node.Attributes.GetNamedItem("remotePort").InnerText :
									  (
										  type.ToLower().StartsWith("et") ? XmlGetDefaultIPServerForType("event")[2] :
										  (
											  type.ToLower().StartsWith("gc") ? XmlGetDefaultIPServerForType("gc")[2] :
											  (
												  type.ToLower().StartsWith("http") ? XmlGetDefaultIPServerForType("request")[2] :
												  ( 
												      type.ToLower().StartsWith("client") ? XmlGetDefaultIPServerForType("fbclient")[2] :
													  (
													  	  type.ToLower().StartsWith("listen") ? XmlGetDefaultIPServerForType("fblistener")[2] :
														  (
													      	  type.ToLower().StartsWith("trans") ? XmlGetDefaultIPServerForType("trans")[2] :
													      "")
													  )
												  )
											  )
										  )
									  ),
									  "",
									  node.Attributes.GetNamedItem("icon") != null ? node.Attributes.GetNamedItem("icon").InnerText : "",
									  node.SelectSingleNode("properties") != null ? node.SelectSingleNode("properties").InnerText : "",
									  node.Attributes.GetNamedItem("autoresume") != null ? node.Attributes.GetNamedItem("autoresume").InnerText : "false",
									  node.Attributes.GetNamedItem("index") != null ? node.Attributes.GetNamedItem("index").InnerText : "0",
									  node.Attributes.GetNamedItem("touchTip") != null ? node.Attributes.GetNamedItem("touchTip").InnerText : "false",
									  //group and visibleInDesigner settings
									  node.Attributes.GetNamedItem("group") != null ? node.Attributes.GetNamedItem("group").InnerText : "",
									  (node.Attributes.GetNamedItem("visibleInDesigner") == null ? "true" : (node.Attributes.GetNamedItem("visibleInDesigner").InnerText == "" ? "true" : node.Attributes.GetNamedItem("visibleInDesigner").InnerText)),
									  node.Attributes.GetNamedItem("template")!=null ? node.Attributes.GetNamedItem("template").InnerText : "",
									  "",
									  "",
									  "",
									  "",
									  node.Attributes.GetNamedItem("autoappear")!=null ? node.Attributes.GetNamedItem("autoappear").InnerText : "false",
									  node.Attributes.GetNamedItem("donate")!=null ? node.Attributes.GetNamedItem("donate").InnerText : "",
									  node.Attributes.GetNamedItem("watchHTTPDirect")!=null ? node.Attributes.GetNamedItem("watchHTTPDirect").InnerText : ""
								  };
					

					loadedControls.Add(ar);

				}

				return loadedControls;
			}
			catch (Exception ex) 
			{
				throw ex;
			}
		} //XmlLoadActivityButtons

		/// <summary>
		/// Load all of the buttons on a given device and group
		/// </summary>
		internal ArrayList XmlLoadGroupButtons(string location, string activity, string parent)
		{
			try 
			{
				XmlDocument doc = sortActivityButtons (location, activity, false);
				ArrayList loadedControls = new ArrayList();

				XmlNodeList nodes = doc.DocumentElement.SelectNodes ("//button"); 

				foreach (XmlNode node in nodes)
				{
					if ( node.Attributes.GetNamedItem("group") != null && 
						 node.Attributes.GetNamedItem("group").InnerText == parent )
					{
						string type = XmlGetButtonType ( node.Attributes.GetNamedItem("device").InnerText, node.Attributes.GetNamedItem("name").InnerText);
						if ( type == "" )
						{
							type = node.Attributes.GetNamedItem("type").InnerText;
						}

						string[] ar = {
										  node.Attributes.GetNamedItem("name").InnerText.Replace("\x27", "\x27"),
										  (type.ToLower() == "command" ? "CMD" : type.ToUpper()),
										  (
											  type.ToLower() == "link" &&
											  node.Attributes.GetNamedItem("linkActivity").InnerText.Trim() != "" ? "YES" : 
											  (
												  type.ToLower() =="label" ? "N/A" :
												  (
													 (
														(type.ToLower().StartsWith("client") || type.ToLower().StartsWith("listen") || type.ToLower().StartsWith("text") || type.ToLower().StartsWith("script") || type.ToLower().StartsWith("group"))
													 ) ? 
													 (
														(
															(
																node.SelectSingleNode("script") != null &&	node.SelectSingleNode("script").InnerText != ""
															) ||
															(
																node.SelectSingleNode("prescript") != null &&	node.SelectSingleNode("prescript").InnerText != ""
															) ||
															(
																node.SelectSingleNode("postscript") != null &&	node.SelectSingleNode("postscript").InnerText != ""
															)
														) ? 
														("Yes") : 
														("No")
													 ) :
													 (
														node.SelectSingleNode("code").InnerText != "" ? "Yes" :"No"
													 )
												  )
											  )
										  ),
										  node.Attributes.GetNamedItem("top").InnerText,
										  node.Attributes.GetNamedItem("left").InnerText,
										  node.Attributes.GetNamedItem("textPosition").InnerText,
										  node.Attributes.GetNamedItem("textSize").InnerText,
										  node.Attributes.GetNamedItem("textColor").InnerText,
										  (node.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("web") == true
									       && XmlIsWebViewTapRefreshEnabled(node.Attributes.GetNamedItem("device").InnerText, node.Attributes.GetNamedItem("name").InnerText) == false
									      ? "norefresh" : node.Attributes.GetNamedItem("delay").InnerText),
										  node.Attributes.GetNamedItem("buttonPack").InnerText,
										  node.Attributes.GetNamedItem("buttonFile").InnerText,
										  (type.ToLower() == "irc2" ? node.SelectSingleNode("code").InnerText : node.Attributes.GetNamedItem("linkActivity").InnerText),
										  node.Attributes.GetNamedItem("repeat")!=null ? node.Attributes.GetNamedItem("repeat").InnerText : "",
										  node.Attributes.GetNamedItem("device").InnerText,
										  node.Attributes.GetNamedItem("width").InnerText,
										  node.Attributes.GetNamedItem("height").InnerText,
										  node.Attributes.GetNamedItem("rotation")!=null ? node.Attributes.GetNamedItem("rotation").InnerText : "0",
										  node.Attributes.GetNamedItem("autoexec")!=null ? node.Attributes.GetNamedItem("autoexec").InnerText : "false",
										  node.Attributes.GetNamedItem("autoexit")!=null ? node.Attributes.GetNamedItem("autoexit").InnerText : "false",
										  node.Attributes.GetNamedItem("interval")!=null ? node.Attributes.GetNamedItem("interval").InnerText.Replace(',', '.') : "0.1",
										  node.Attributes.GetNamedItem("altButtonFile")!=null ? node.Attributes.GetNamedItem("altButtonFile").InnerText : "",
										  node.Attributes.GetNamedItem("remoteHost")!=null ? node.Attributes.GetNamedItem("remoteHost").InnerText : 
										  (
											  type.ToLower().StartsWith("et") ? XmlGetDefaultIPServerForType("event")[1] :
											  (
												  type.ToLower().StartsWith("gc") ? XmlGetDefaultIPServerForType("gc")[1] :
												  (
													  type.ToLower().StartsWith("http") ? XmlGetDefaultIPServerForType("request")[1] :
													  (
														  type.ToLower().StartsWith("client") ? XmlGetDefaultIPServerForType("fbclient")[1] :
														  (
													     	  type.ToLower().StartsWith("listen") ? XmlGetDefaultIPServerForType("fblistener")[1] :
														      (
													      		type.ToLower().StartsWith("trans") ? XmlGetDefaultIPServerForType("trans")[1] :
													      "")
														  )
													  )
												  )
											  )
										  ),
										  node.Attributes.GetNamedItem("remotePort")!=null ? node.Attributes.GetNamedItem("remotePort").InnerText : 
										  ( 
											  type.ToLower().StartsWith("et") ? XmlGetDefaultIPServerForType("event")[2] :
											  (
												  type.ToLower().StartsWith("gc") ? XmlGetDefaultIPServerForType("gc")[2] :
												  (
													  type.ToLower().StartsWith("http") ? XmlGetDefaultIPServerForType("request")[2] :
													  (
													  	  type.ToLower().StartsWith("client") ? XmlGetDefaultIPServerForType("fbclient")[2] :
														  (
													  	  	type.ToLower().StartsWith("listen") ? XmlGetDefaultIPServerForType("fblistener")[2] :
														    (
													      		type.ToLower().StartsWith("trans") ? XmlGetDefaultIPServerForType("trans")[2] :
													      "")
														  )
													  )
												  )
											  )
										  ),
										  "",
										  node.Attributes.GetNamedItem("icon") != null ? node.Attributes.GetNamedItem("icon").InnerText : "",
										  node.SelectSingleNode("properties") != null ? node.SelectSingleNode("properties").InnerText : "",
										  node.Attributes.GetNamedItem("autoresume") != null ? node.Attributes.GetNamedItem("autoresume").InnerText : "false",
										  node.Attributes.GetNamedItem("index") != null ? node.Attributes.GetNamedItem("index").InnerText : "0",
										  node.Attributes.GetNamedItem("touchTip") != null ? node.Attributes.GetNamedItem("touchTip").InnerText : "false",
										  //group and visibleInDesigner settings
										  node.Attributes.GetNamedItem("group") != null ? node.Attributes.GetNamedItem("group").InnerText : "",
										  (node.Attributes.GetNamedItem("visibleInDesigner") == null ? "true" : (node.Attributes.GetNamedItem("visibleInDesigner").InnerText == "" ? "true" : node.Attributes.GetNamedItem("visibleInDesigner").InnerText)),
										  "0",
										  "0",
										  "1",
										  "1",
										  "",
										  node.Attributes.GetNamedItem("autoappear")!=null ? node.Attributes.GetNamedItem("autoappear").InnerText : "false",
										  node.Attributes.GetNamedItem("donate")!=null ? node.Attributes.GetNamedItem("donate").InnerText : "",
									      node.Attributes.GetNamedItem("watchHTTPDirect")!=null ? node.Attributes.GetNamedItem("watchHTTPDirect").InnerText : ""
									  };
						

						loadedControls.Add(ar);
					}

				}

				return loadedControls;
			}
			catch (Exception ex) 
			{
				throw ex;
			}
		} //XmlLoadGroupButtons

		/// <summary>
		/// load the group templates in the template section as a list o' strings
		/// </summary>
		internal ArrayList XmlGetGroupTemplateNames()
		{
			ArrayList names = new ArrayList();
			XmlNode root = templateXML.DocumentElement;
			if (root != null)
			{
				XmlNodeList groups = root.SelectNodes("group");
				foreach (XmlNode node in groups)
				{
					names.Add(node.Attributes.GetNamedItem("name").InnerText);
				}
			}
			return names;
		}

		/// <summary>
		/// delete a group template
		/// </summary>
		/// <param name="template">Template.</param>
		internal void XmlDeleteGroupTemplate(string template)
		{
			XmlNode root = templateXML.DocumentElement;
			if (root != null)
			{
				XmlNode group = root.SelectSingleNode("group[@name='" + template + "']");
				if (group != null)
				{
					root.RemoveChild(group);
					XmlSaveMasterConfig();
				}
			}

			// Also need to clear any locally cached images for this template or 
			// we can crash if the same template name is reused for a new but
			// different group template

			try
			{
				if(System.IO.File.Exists( ConfigFilePath + "images\\touchcontrol_saved_button_images.zip" ) )
				{
					ZipFile zip = ZipFile.Read(ConfigFilePath + "images\\touchcontrol_saved_button_images.zip");
					ArrayList entriesToRemove = new ArrayList();
					foreach( ZipEntry entry in zip.Entries )
					{
						if(entry.FileName.Contains("buttons/touchcontrol_button_" + template + "."))
						{
							entriesToRemove.Add(entry);
						}
					}

					if (entriesToRemove.Count > 0)
					{
						//since you can't remove them while iterating through them, a separate process is need
						for (int removeItemIndex = entriesToRemove.Count - 1; removeItemIndex >= 0; removeItemIndex--)
						{
							zip.RemoveEntry((ZipEntry)entriesToRemove[removeItemIndex]);
						}

						zip.Save();
					}

					zip.Dispose();
					zip = null;
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Fetch a group template in raw xml form from the master xml
		/// </summary>
		internal XmlNodeList XmlGetGroupTemplate(string template)
		{
			XmlNode root = templateXML.DocumentElement;
			if (root != null)
			{
				XmlNode group = root.SelectSingleNode("group[@name='" + template + "']");
				if (group != null)
				{
					return group.ChildNodes;
				}
			}
			return null;
		}

		/// <summary>
		/// Check for the existence of a group template in memory
		/// </summary>
		internal bool XmlGroupTemplateExists(string template)
		{
			XmlNode root = templateXML.DocumentElement;
			return (root != null && root.SelectSingleNode("group[@name='" + template + "']") != null );
		}

		/// <summary>
		/// Fetch a doc node from the master xml. Only used in edit mode
		/// </summary>
		/// <param name="template"></param>
		/// <returns></returns>
		internal string XmlGetGroupTemplateRaw(string template)
		{
			XmlNode root = touchMasterXML.DocumentElement.SelectSingleNode("templates/groups");
			if (root != null)
			{
				XmlNode group = root.SelectSingleNode("group[@name='" + template + "']");
				if (group != null)
				{
					return group.OuterXml;
				}
			}

			return "";
		}
	}
}
