/*
 * Keeps button references consistent across two XML documents: touchMasterXML, which holds
 * devices/device/buttons/button definitions, and touchXML, which holds activities whose device
 * elements carry their own copies of those buttons. Edits go to the master document first and are
 * saved with XmlSaveMasterConfig, then are repeated on the activity copies and saved with
 * XmlSaveConfig. Buttons refer to each other by text in their code elements. Macros wrap "Button
 * [Device]" in braces, and groups, sliders and spinners use "Device^Button" after a colon or
 * inside a pipe-separated list. The rename helpers rewrite those tokens, and the existence checks
 * search for them to find composites that no activity reaches.
 */
using System;
using System.Runtime.Serialization.Formatters;

using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Ionic.Zip;



namespace TouchControl
{
	internal partial class XmlParser
	{
		/// <summary>
		/// Sets the repeat attribute on the master button, then on every copy of that device/button
		/// in any activity. The XPath literals are delimited by double quotes, so quotes are
		/// stripped from buttonName to keep the expression well formed. The master document is
		/// saved even when the button is not found.
		/// </summary>
		internal void XmlSetIrRepeat(string deviceName, string buttonName, string repeat)
		{
			try
			{
				// The path is relative to the document element, so it matches only device elements
				// directly under its devices child.
				XmlNode buttonNode = this.touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
				if (buttonNode != null)
				{
					buttonNode.Attributes.GetNamedItem("repeat").InnerText = repeat;
				}
				this.XmlSaveMasterConfig();

				// also update all activities contaning this Device/Button
				foreach (XmlNode node in this.touchXML.DocumentElement.SelectNodes("//device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]"))
				{
					(node).Attributes.GetNamedItem("repeat").InnerText = repeat;
				}
				this.XmlSaveConfig();
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Reads the linkActivity attribute of the master button for this device. It returns ""
		/// when either the button or the attribute is missing, so callers never receive null.
		/// </summary>
		internal string XmlGetLinkActivity(string deviceName, string buttonName)
		{
			try
			{
				XmlNode buttonNode = this.touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
				if (buttonNode != null)
				{
					if (buttonNode.Attributes.GetNamedItem("linkActivity") != null)
					{
						return buttonNode.Attributes.GetNamedItem("linkActivity").InnerText;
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
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Looks up the button under the activity named by the activityName field, in any location,
		/// and returns its linkActivity attribute. It returns "" when either the button or the
		/// attribute is missing.
		/// </summary>
		internal string XmlGetGroupTouchMotion(string deviceName, string buttonName)
		{
			try
			{
				XmlNode buttonNode = this.touchXML.DocumentElement.SelectSingleNode("//activity[@name=\"" + activityName + "\"]/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
				if (buttonNode != null)
				{
					if (buttonNode.Attributes.GetNamedItem("linkActivity") != null)
					{
						return buttonNode.Attributes.GetNamedItem("linkActivity").InnerText;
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
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Splits a combined label at the first " - " into location and activity name. For example,
		/// "Lounge - Watch TV" gives location "Lounge" and activity "Watch TV". The label must
		/// contain " - ", because IndexOf returns -1 otherwise and Substring(0, -1) throws.
		/// </summary>
		internal bool XmlReplaceActivityDeviceForActivity(string activity, string oldDevice, string newDevice, bool updateMacros)
		{
			string location = activity.Substring(0, activity.IndexOf(" - "));
			string activityN = activity.Substring(activity.IndexOf(" - ") + 3);
			return this.XmlReplaceActivityDevice(activityN, location, oldDevice, newDevice, updateMacros);
		}
		/// <summary>
		/// Runs the device swap on the activity and location currently held in the activityName and
		/// locationName fields.
		/// </summary>
		internal bool XmlReplaceActivityDeviceForDefaultActivity(string oldDevice, string newDevice, bool updateMacros)
		{
			return this.XmlReplaceActivityDevice(this.activityName, this.locationName, oldDevice, newDevice, updateMacros);
		}

		/// <summary>
		/// Swaps oldDevice for newDevice inside one activity and refreshes each of that device's
		/// buttons from the master definition of newDevice. Matching buttons get type, text, voice,
		/// varImage, remoteHost and code copied over, and buttons that newDevice lacks are removed.
		/// It returns false when the activity has no oldDevice, when newDevice is not in the master
		/// document, or when an exception occurs (after showing a message). It returns true on
		/// success, and also when the activity itself is not found, in which case nothing is saved.
		/// </summary>
		internal bool XmlReplaceActivityDevice(string theActivity, string theLocation, string oldDevice, string newDevice, bool updateMacros)
		{
			try
			{
				// An activity is identified by both name and location, because the same name can
				// appear under different locations.
				XmlNode activityNode = this.touchXML.DocumentElement.SelectSingleNode("activities/activity[@name='" + theActivity + "' and @location='" + theLocation + "']");
				if (activityNode != null)
				{
					XmlNode deviceNode = activityNode.SelectSingleNode("device[@name='" + oldDevice + "']");
					bool saveConfig = true;

					if (deviceNode != null)
					{
						// The replacement definition must exist in the master document before
						// anything in the activity is touched, so a missing newDevice leaves the
						// activity unchanged.
						XmlNode deviceMasterNode = this.touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name='" + newDevice + "']");
						if (deviceMasterNode != null)
						{
							(deviceNode).Attributes.GetNamedItem("name").InnerText = (deviceMasterNode).Attributes.GetNamedItem("name").InnerText;
							XmlNode buttonsNode = deviceNode.SelectSingleNode("buttons");
							if (buttonsNode != null)
							{
								// Buttons are matched to the new device by name alone. A button
								// keeps its place and name and only takes the master's attributes.
								foreach (XmlNode buttonNode in buttonsNode.SelectNodes("button"))
								{
									XmlNode buttonMasterNode = deviceMasterNode.SelectSingleNode("buttons/button[@name='" + (buttonNode).Attributes.GetNamedItem("name").InnerText + "']");
									if (buttonMasterNode != null)
									{
										// Each of the five attribute blocks below follows the same
										// rule. If the master button has the attribute, its value
										// overwrites the activity copy, and the attribute is
										// created when the copy lacks it. If the master lacks it,
										// the copy keeps its current value.
										XmlAttribute typeAttribute = ((XmlAttribute)buttonMasterNode.Attributes.GetNamedItem("type"));
										if (typeAttribute != null)
										{
											XmlAttribute typeAttributeActivity = (XmlAttribute)buttonNode.Attributes.GetNamedItem("type");
											if (typeAttributeActivity != null)
											{
												typeAttributeActivity.InnerText = typeAttribute.InnerText;
											}
											else
											{
												// The attribute must be created by touchXML, the
												// document that owns buttonNode, before it can be
												// appended there.
												typeAttributeActivity = this.touchXML.CreateAttribute("type");
												buttonNode.Attributes.Append(typeAttributeActivity);
												typeAttributeActivity.InnerText = typeAttribute.InnerText;
											}
										}

										XmlAttribute textAttribute = ((XmlAttribute)buttonMasterNode.Attributes.GetNamedItem("text"));
										if (textAttribute != null)
										{
											XmlAttribute textAttributeActivity = (XmlAttribute)buttonNode.Attributes.GetNamedItem("text");
											if (textAttributeActivity != null)
											{
												textAttributeActivity.InnerText = textAttribute.InnerText;
											}
											else
											{
												textAttributeActivity = this.touchXML.CreateAttribute("text");
												buttonNode.Attributes.Append(textAttributeActivity);
												textAttributeActivity.InnerText = textAttribute.InnerText;
											}
										}

										XmlAttribute voiceAttribute = ((XmlAttribute)buttonMasterNode.Attributes.GetNamedItem("voice"));
										if (voiceAttribute != null)
										{
											XmlAttribute voiceAttributeActivity = (XmlAttribute)buttonNode.Attributes.GetNamedItem("voice");
											if (voiceAttributeActivity != null)
											{
												voiceAttributeActivity.InnerText = voiceAttribute.InnerText;
											}
											else
											{
												voiceAttributeActivity = this.touchXML.CreateAttribute("voice");
												buttonNode.Attributes.Append(voiceAttributeActivity);
												voiceAttributeActivity.InnerText = voiceAttribute.InnerText;
											}
										}

										XmlAttribute varImageAttribute = ((XmlAttribute)buttonMasterNode.Attributes.GetNamedItem("varImage"));
										if (varImageAttribute != null)
										{
											XmlAttribute varImageAttributeActivity = (XmlAttribute)buttonNode.Attributes.GetNamedItem("varImage");
											if (varImageAttributeActivity != null)
											{
												varImageAttributeActivity.InnerText = varImageAttribute.InnerText;
											}
											else
											{
												varImageAttributeActivity = this.touchXML.CreateAttribute("varImage");
												buttonNode.Attributes.Append(varImageAttributeActivity);
												varImageAttributeActivity.InnerText = varImageAttribute.InnerText;
											}
										}

										XmlAttribute remoteHostAttribute = ((XmlAttribute)buttonMasterNode.Attributes.GetNamedItem("remoteHost"));
										if (remoteHostAttribute != null)
										{
											XmlAttribute remoteHostAttributeActivity = (XmlAttribute)buttonNode.Attributes.GetNamedItem("remoteHost");
											if (remoteHostAttributeActivity != null)
											{
												remoteHostAttributeActivity.InnerText = remoteHostAttribute.InnerText;
											}
											else
											{
												remoteHostAttributeActivity = this.touchXML.CreateAttribute("remoteHost");
												buttonNode.Attributes.Append(remoteHostAttributeActivity);
												remoteHostAttributeActivity.InnerText = remoteHostAttribute.InnerText;
											}
										}

										// The code element is handled like the attributes. Its
										// text is copied into an existing code child, or into a
										// new one created by touchXML.
										XmlNode codeNode = buttonMasterNode.SelectSingleNode("code");
										if (codeNode != null)
										{
											XmlNode codeNodeActivity = buttonNode.SelectSingleNode("code");
											if (codeNodeActivity != null)
											{
												codeNodeActivity.InnerText = codeNode.InnerText;
											}
											else
											{
												codeNodeActivity = this.touchXML.CreateElement("code");
												buttonNode.AppendChild(codeNodeActivity);
												codeNodeActivity.InnerText = codeNode.InnerText;
											}
										}
										// At this point the type holds the master's value whenever
										// the master button had one. Group buttons also have their
										// group membership renamed.
										if ((buttonNode).Attributes.GetNamedItem("type").InnerText == "group")
										{
											// Group names take the form "Device^Button". For
											// example, button "Inputs" moving from "TV" to
											// "Projector" renames "TV^Inputs" to
											// "Projector^Inputs" in this activity only.
											string groupName = oldDevice + "^" + (buttonNode).Attributes.GetNamedItem("name").InnerText;
											string newGroupName = newDevice + "^" + (buttonNode).Attributes.GetNamedItem("name").InnerText;
											this.XmlUpdateActivityButtonsWithNewGroupName((activityNode).Attributes.GetNamedItem("name").InnerText, (activityNode).Attributes.GetNamedItem("location").InnerText, groupName, newGroupName);
										}
									}
									else
									{
										// A button that newDevice does not define has no master
										// data to copy, so it is dropped from the activity.
										buttonsNode.RemoveChild(buttonNode);
									}
								}
								MessageBox.Show("Buttons migrated successfully for activity \"" + theLocation + " - " + theActivity + "\".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}

							// Macro text is rewritten only on request, but group, slider and
							// spinner references to the old device name are always updated. Both
							// calls run with messages turned off.
							if (updateMacros)
							{
								this.XmlUpdateDeviceMacrosWithNewDeviceName(oldDevice, newDevice, false);
							}
							this.XmlUpdateGPSlidersSpinnersWithNewDeviceName(oldDevice, newDevice, false);
						}
						else
						{
							saveConfig = false;
							MessageBox.Show("Device \"" + newDevice + "\" not found. Nothing to do.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return false;
						}
					}
					else
					{
						saveConfig = false;
						return false;
					}

					if (saveConfig)
					{
						this.XmlSaveConfig();
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("There was a problem migrating the buttons for activity \"" + theLocation + " - " + theActivity + "\".\n\n" + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}

		/// <summary>
		/// Reports whether buttonName, given as "Button [Device]", appears in any master macro. In
		/// non-recursive mode any matching macro is enough to return true. In recursive mode, a
		/// matching macro counts only if it is itself reachable: placed in an activity, used by
		/// another macro (checked recursively), or used by a group, slider or spinner. Macros that
		/// are none of these are appended to unusedComposites. All exceptions are swallowed and
		/// give false.
		/// </summary>
		internal bool XmlButtonExistsInAnyMacro(string buttonName, bool recursive, ref bool isRecursive, ref string unusedComposites)
		{
			try
			{
				// check if we're used in any macros
				XmlNodeList nodes = this.touchMasterXML.DocumentElement.SelectNodes("//buttons/button[(@type='mac') and (contains(code,'{" + buttonName + "}') or contains(code,'}" + buttonName + "{'))]");
				if (nodes.Count > 0)
				{
					if (recursive)
					{
						foreach (XmlNode node in nodes)
						{
							// isRecursive is reset before each check, so after the loop finishes
							// it is true only because the last macro found was listed as unused.
							isRecursive = false;
							// A macro node's device name is two levels up (button, then buttons,
							// then device).
							if (this.XmlDeviceButtonExistsInAnyActivity(node.Attributes.GetNamedItem("name").InnerText, node.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText))
							{
								return true;
							}
							// the macro we found isn't in any activity, but is it used in another macro?
							isRecursive = false;
							// The macro is itself referenced in the same "Name [Device]" form, so
							// the search repeats one level up the chain of macros.
							if (this.XmlButtonExistsInAnyMacro(node.Attributes.GetNamedItem("name").InnerText + " [" + node.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText + "]", recursive, ref isRecursive, ref unusedComposites))
							{
								return true;
							}
							isRecursive = false;
							// Groups, sliders and spinners refer to the macro as "Device^Button"
							// instead.
							if (this.XmlButtonExistsInAnyGPSlideSpin(node.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText + "^" + node.Attributes.GetNamedItem("name").InnerText, recursive, ref isRecursive, ref unusedComposites))
							{
								return true;
							}
							// it is in a macro but it's not part of an activity
							unusedComposites = unusedComposites + "   >>  " + node.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText + " - " + node.Attributes.GetNamedItem("name").InnerText + "  [" + node.Attributes.GetNamedItem("type").InnerText.ToUpper() + "]\r\n";
							isRecursive = true;
						}
					}
					else
					{
						return true;
					}
				}
			}
			catch
			{ }
			return false;
		}

		/// <summary>
		/// Reports whether buttonName, given as "Device^Button", appears in any master group,
		/// slider or spinner. Groups and sliders must contain it after a colon, while spinners may
		/// contain it anywhere in their code. In recursive mode, each composite found must itself
		/// be in an activity, or it is appended to unusedComposites and isRecursive is set. Unlike
		/// the macro check, this does not recurse further. Exceptions are swallowed and give false.
		/// </summary>
		internal bool XmlButtonExistsInAnyGPSlideSpin(string buttonName, bool recursive, ref bool isRecursive, ref string unusedComposites)
		{
			try
			{
				// check if the button is used in any groups, sliders or spinners
				XmlNodeList nodes = this.touchMasterXML.DocumentElement.SelectNodes("//buttons/button[((@type='gp' or @type='slide') and contains(code,':" + buttonName + "')) or ((@type='spin') and contains(code,'" + buttonName + "'))]");
				if (nodes.Count > 0)
				{
					if (recursive)
					{
						foreach (XmlNode node in nodes)
						{
							isRecursive = false;
							if (this.XmlDeviceButtonExistsInAnyActivity(node.Attributes.GetNamedItem("name").InnerText, node.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText))
							{
								return true;
							}
							// it is in a sl/sp/gr but it's not part of an activity
							unusedComposites = unusedComposites + "   >>  " + node.ParentNode.ParentNode.Attributes.GetNamedItem("name").InnerText + " - " + node.Attributes.GetNamedItem("name").InnerText + "  [" + node.Attributes.GetNamedItem("type").InnerText.ToUpper() + "]\r\n";
							isRecursive = true;
						}
					}
					else
					{
						return true;
					}
				}
			}
			catch
			{ }
			return false;
		}

		/// <summary>
		/// Renames macro references from oldButtonName to newButtonName in every macro, first in
		/// the master document and then in all activities. Each document is saved only when it
		/// changed. The count reflects master changes only, and a macro whose text matches both
		/// brace forms counts twice.
		/// </summary>
		internal void XmlUpdateMacrosWithNewButtonName(string oldButtonName, string newButtonName, bool showMessage)
		{
			try
			{
				int count = 0;
				bool saveConfig = false;
				XmlNodeList buttonNodes = this.touchMasterXML.DocumentElement.SelectNodes("//buttons//button[@type='mac']");
				if (buttonNodes != null)
				{
					foreach (XmlNode buttonNode in buttonNodes)
					{
						XmlNode buttonCode = buttonNode.SelectSingleNode("code");
						// Replace rewrites every occurrence of a form in one call. The "}name{"
						// check runs after the first replacement, on the updated text.
						if (buttonCode != null && buttonCode.InnerText.Contains("{" + oldButtonName + "}"))
						{
							buttonCode.InnerText = buttonCode.InnerText.Replace("{" + oldButtonName + "}", "{" + newButtonName + "}");
							count++;
							saveConfig = true;
						}
						if (buttonCode != null && buttonCode.InnerText.Contains("}" + oldButtonName + "{"))
						{
							buttonCode.InnerText = buttonCode.InnerText.Replace("}" + oldButtonName + "{", "}" + newButtonName + "{");
							count++;
							saveConfig = true;
						}
					}
				}
				if (saveConfig)
				{
					this.XmlSaveMasterConfig();
				}

				// now do it for all events/activities
				saveConfig = false;
				// The activity pass uses the same matching as the master pass, but its changes are
				// not counted.
				buttonNodes = this.touchXML.DocumentElement.SelectNodes("//buttons//button[@type='mac']");
				if (buttonNodes != null)
				{
					foreach (XmlNode buttonNode in buttonNodes)
					{
						XmlNode buttonCode = buttonNode.SelectSingleNode("code");
						if (buttonCode != null && buttonCode.InnerText.Contains("{" + oldButtonName + "}"))
						{
							buttonCode.InnerText = buttonCode.InnerText.Replace("{" + oldButtonName + "}", "{" + newButtonName + "}");
							saveConfig = true;
						}
						if (buttonCode != null && buttonCode.InnerText.Contains("}" + oldButtonName + "{"))
						{
							buttonCode.InnerText = buttonCode.InnerText.Replace("}" + oldButtonName + "{", "}" + newButtonName + "{");
							saveConfig = true;
						}
					}
				}
				if (saveConfig)
				{
					this.XmlSaveConfig();
				}

				if (showMessage && count > 0)
				{
					MessageBox.Show(count + " macros updated with new button name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// After a device rename, updates macros of newDevice that still refer to its own buttons
		/// as "Button [oldDevice]". Every macro on newDevice is checked against every button name
		/// of newDevice. For example, "{Power [TV]}" becomes "{Power [Projector]}". The count is
		/// taken from the master pass only, adding one per macro/button pair for each brace form
		/// that matched.
		/// </summary>
		internal void XmlUpdateDeviceMacrosWithNewDeviceName(string oldDevice, string newDevice, bool showMessage)
		{
			try
			{
				int count = 0;
				bool saveConfig = false;
				// The button list comes from newDevice, because its buttons are the ones whose
				// old-device references need rewriting.
				XmlNodeList allButtonNodes = this.touchMasterXML.DocumentElement.SelectNodes("//devices//device[@name='" + newDevice + "']//buttons//button");
				XmlNodeList buttonNodes = this.touchMasterXML.DocumentElement.SelectNodes("//devices//device[@name='" + newDevice + "']//buttons//button[@type='mac']");
				if (buttonNodes != null && buttonNodes.Count > 0)
				{
					foreach (XmlNode buttonNode in buttonNodes)
					{
						foreach (XmlNode allButtonNode in allButtonNodes)
						{
							string oldButtonName = allButtonNode.Attributes.GetNamedItem("name").InnerText + " [" + oldDevice + "]";
							string buttonName = allButtonNode.Attributes.GetNamedItem("name").InnerText + " [" + newDevice + "]";
							XmlNode buttonCode = buttonNode.SelectSingleNode("code");
							if (buttonCode != null && buttonCode.InnerText.Contains("{" + oldButtonName + "}"))
							{
								count++;
								saveConfig = true;
								// The loop repeats the replacement until the old token no longer
								// occurs in the code text.
								while (buttonCode.InnerText.Contains("{" + oldButtonName + "}"))
								{
									buttonCode.InnerText = buttonCode.InnerText.Replace("{" + oldButtonName + "}", "{" + buttonName + "}");
								}
							}
							if (buttonCode != null && buttonCode.InnerText.Contains("}" + oldButtonName + "{"))
							{
								count++;
								saveConfig = true;
								while (buttonCode.InnerText.Contains("}" + oldButtonName + "{"))
								{
									buttonCode.InnerText = buttonCode.InnerText.Replace("}" + oldButtonName + "{", "}" + buttonName + "{");
								}
							}
						}
					}
				}

				if (saveConfig)
				{
					this.XmlSaveMasterConfig();
				}

				// now do it for all events/activities
				saveConfig = false;
				// The button names for the activity pass still come from the master definition of
				// newDevice. Only the macros searched come from touchXML, and they are found under
				// any activity.
				allButtonNodes = this.touchMasterXML.DocumentElement.SelectNodes("//devices//device[@name='" + newDevice + "']//buttons//button");
				buttonNodes = this.touchXML.DocumentElement.SelectNodes("//device[@name='" + newDevice + "']//buttons//button[@type='mac']");
				if (buttonNodes != null && buttonNodes.Count > 0)
				{
					foreach (XmlNode buttonNode in buttonNodes)
					{
						foreach (XmlNode allButtonNode in allButtonNodes)
						{
							string oldButtonName = allButtonNode.Attributes.GetNamedItem("name").InnerText + " [" + oldDevice + "]";
							string buttonName = allButtonNode.Attributes.GetNamedItem("name").InnerText + " [" + newDevice + "]";
							XmlNode buttonCode = buttonNode.SelectSingleNode("code");
							if (buttonCode != null && buttonCode.InnerText.Contains("{" + oldButtonName + "}"))
							{
								saveConfig = true;
								while (buttonCode.InnerText.Contains("{" + oldButtonName + "}"))
								{
									buttonCode.InnerText = buttonCode.InnerText.Replace("{" + oldButtonName + "}", "{" + buttonName + "}");
								}
							}
							if (buttonCode != null && buttonCode.InnerText.Contains("}" + oldButtonName + "{"))
							{
								saveConfig = true;
								while (buttonCode.InnerText.Contains("}" + oldButtonName + "{"))
								{
									buttonCode.InnerText = buttonCode.InnerText.Replace("}" + oldButtonName + "{", "}" + buttonName + "{");
								}
							}
						}
					}
				}

				if (saveConfig)
				{
					this.XmlSaveConfig();
				}

				if (showMessage && count > 0)
				{
					MessageBox.Show(count + " macros updated with new button name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Applies the same two brace-form replacements to macros found through importNode, without
		/// saving, counting or messages, so the caller decides what happens to the edited nodes.
		/// </summary>
		internal void XmlUpdateImportMacrosWithNewButtonName(ref XmlNode importNode, string oldButtonName, string newButtonName, bool showMessage)
		{
			try
			{
				// An XPath starting with // is evaluated from the root of the document that owns
				// importNode, not only below importNode itself.
				XmlNodeList buttonNodes = importNode.SelectNodes("//buttons//button[@type='mac']");
				if (buttonNodes != null)
				{
					foreach (XmlNode buttonNode in buttonNodes)
					{
						XmlNode buttonCode = buttonNode.SelectSingleNode("code");
						if (buttonCode != null && buttonCode.InnerText.Contains("{" + oldButtonName + "}"))
						{
							buttonCode.InnerText = buttonCode.InnerText.Replace("{" + oldButtonName + "}", "{" + newButtonName + "}");
						}
						if (buttonCode != null && buttonCode.InnerText.Contains("}" + oldButtonName + "{"))
						{
							buttonCode.InnerText = buttonCode.InnerText.Replace("}" + oldButtonName + "{", "}" + newButtonName + "{");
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
		/// Sets the group attribute to newGroupName on buttons whose group contains oldGroupName,
		/// in the master document and then in all activities. Both documents are saved even when no
		/// button matched.
		/// </summary>
		internal void XmlUpdateButtonsWithNewGroupName(string oldGroupName, string newGroupName)
		{
			XmlNodeList buttonNodes;

			// contains() matches oldGroupName anywhere in the attribute, and the whole attribute
			// is then replaced, not only the matched part.
			buttonNodes = this.touchMasterXML.DocumentElement.SelectNodes("//buttons//button[contains(@group, '" + oldGroupName + "')]");
			if (buttonNodes != null)
			{
				foreach (XmlNode buttonNode in buttonNodes)
				{
					buttonNode.Attributes.GetNamedItem("group").InnerText = newGroupName;
				}
			}
			this.XmlSaveMasterConfig();

			// now do it for all events/activities
			buttonNodes = this.touchXML.DocumentElement.SelectNodes("//buttons//button[contains(@group, '" + oldGroupName + "')]");
			if (buttonNodes != null)
			{
				foreach (XmlNode buttonNode in buttonNodes)
				{
					buttonNode.Attributes.GetNamedItem("group").InnerText = newGroupName;
				}
			}
			this.XmlSaveConfig();
		}

		/// <summary>
		/// Does the same group rename, limited to buttons under one activity identified by name and
		/// location. touchXML is saved on every call, including once for each group button migrated
		/// by XmlReplaceActivityDevice.
		/// </summary>
		internal void XmlUpdateActivityButtonsWithNewGroupName(string activityName, string locationName, string oldGroupName, string newGroupName)
		{
			XmlNodeList buttonNodes = this.touchXML.DocumentElement.SelectNodes("//activities//activity[@name='" + activityName + "' and @location='" + locationName + "']//buttons//button[contains(@group, '" + oldGroupName + "')]");
			if (buttonNodes != null)
			{
				foreach (XmlNode buttonNode in buttonNodes)
				{
					buttonNode.Attributes.GetNamedItem("group").InnerText = newGroupName;
				}
			}
			this.XmlSaveConfig();
		}

		/// <summary>
		/// After a device rename, rewrites "oldDevice^Button" references to "newDevice^Button" in
		/// the spinner, slider and group buttons of newDevice, first in the master document and
		/// then in all activities. Each composite is checked against every button name of
		/// newDevice. Each document is saved only if it changed. The count covers master spinner,
		/// slider and group updates, one per composite/button pair changed.
		/// </summary>
		internal void XmlUpdateGPSlidersSpinnersWithNewDeviceName(string oldDevice, string newDevice, bool showMessage)
		{
			try
			{
				int count = 0;
				bool saveConfig = false;

				XmlNodeList allButtonNodes = this.touchMasterXML.DocumentElement.SelectNodes("//devices//device[@name='" + newDevice + "']//buttons//button");
				XmlNodeList buttonNodes = this.touchMasterXML.DocumentElement.SelectNodes("//devices//device[@name='" + newDevice + "']//buttons//button[@type='spin']");
				if (buttonNodes != null)
				{
					foreach (XmlNode buttonNode in buttonNodes)
					{
						foreach (XmlNode allButtonNode in allButtonNodes)
						{
							string oldButtonName = oldDevice + "^" + allButtonNode.Attributes.GetNamedItem("name").InnerText;
							string buttonName = newDevice + "^" + allButtonNode.Attributes.GetNamedItem("name").InnerText;
							XmlNode buttonCode = buttonNode.SelectSingleNode("code");
							// Spinner code is a pipe-separated list. A pipe is added in front so
							// the first entry also has a leading delimiter. For example,
							// "TV^Up|TV^Down|" becomes "|TV^Up|TV^Down|" for matching, and the
							// added pipe is removed after replacing.
							if (buttonCode != null && ("|" + buttonCode.InnerText).Contains("|" + oldButtonName + "|"))
							{
								buttonCode.InnerText = ("|" + buttonCode.InnerText).Replace("|" + oldButtonName + "|", "|" + buttonName + "|");
								if (buttonCode.InnerText.StartsWith("|"))
								{
									buttonCode.InnerText = buttonCode.InnerText.Substring(1);
								}
								count++;
								saveConfig = true;
							}
						}
					}
				}
				buttonNodes = this.touchMasterXML.DocumentElement.SelectNodes("//devices//device[@name='" + newDevice + "']//buttons//button[@type='slide']");
				if (buttonNodes != null)
				{
					foreach (XmlNode buttonNode in buttonNodes)
					{
						foreach (XmlNode allButtonNode in allButtonNodes)
						{
							string oldButtonName = oldDevice + "^" + allButtonNode.Attributes.GetNamedItem("name").InnerText;
							string buttonName = newDevice + "^" + allButtonNode.Attributes.GetNamedItem("name").InnerText;
							XmlNode buttonCode = buttonNode.SelectSingleNode("code");
							bool updated = false;
							// Slider code refers to buttons after a colon. A reference in the
							// middle is followed by another colon, and one at the end is handled
							// by the EndsWith branch below.
							if (buttonCode != null && buttonCode.InnerText.Contains(":" + oldButtonName + ":"))
							{
								buttonCode.InnerText = buttonCode.InnerText.Replace(":" + oldButtonName + ":", ":" + buttonName + ":");
								updated = true;
								saveConfig = true;
							}
							if (buttonCode != null && buttonCode.InnerText.EndsWith(":" + oldButtonName))
							{
								// The text is cut at its last colon and the new name is appended.
								// For example, "x:TV^Vol" becomes "x" and then "x:Projector^Vol".
								buttonCode.InnerText = buttonCode.InnerText.Substring(0, buttonCode.InnerText.LastIndexOf(":"));
								buttonCode.InnerText = buttonCode.InnerText + ":" + buttonName;
								updated = true;
								saveConfig = true;
							}
							// A pair that matched both the middle form and the end form still
							// counts as one update.
							if (updated)
							{
								count++;
							}
						}
					}
				}
				buttonNodes = this.touchMasterXML.DocumentElement.SelectNodes("//devices//device[@name='" + newDevice + "']//buttons//button[@type='gp']");
				if (buttonNodes != null)
				{
					foreach (XmlNode buttonNode in buttonNodes)
					{
						foreach (XmlNode allButtonNode in allButtonNodes)
						{
							string oldButtonName = oldDevice + "^" + allButtonNode.Attributes.GetNamedItem("name").InnerText;
							string buttonName = newDevice + "^" + allButtonNode.Attributes.GetNamedItem("name").InnerText;
							XmlNode buttonCode = buttonNode.SelectSingleNode("code");
							bool updated = false;
							if (buttonCode != null && buttonCode.InnerText.Contains(":" + oldButtonName + ":"))
							{
								buttonCode.InnerText = buttonCode.InnerText.Replace(":" + oldButtonName + ":", ":" + buttonName + ":");
								updated = true;
								saveConfig = true;
							}
							// Group code can also be followed by a pipe, so groups check three
							// forms: colon, pipe and end of text.
							if (buttonCode != null && buttonCode.InnerText.Contains(":" + oldButtonName + "|"))
							{
								buttonCode.InnerText = buttonCode.InnerText.Replace(":" + oldButtonName + "|", ":" + buttonName + "|");
								updated = true;
								saveConfig = true;
							}
							if (buttonCode != null && buttonCode.InnerText.EndsWith(":" + oldButtonName))
							{
								buttonCode.InnerText = buttonCode.InnerText.Substring(0, buttonCode.InnerText.LastIndexOf(":"));
								buttonCode.InnerText = buttonCode.InnerText + ":" + buttonName;
								updated = true;
								saveConfig = true;
							}
							if (updated)
							{
								count++;
							}
						}
					}
				}

				if (saveConfig)
				{
					this.XmlSaveMasterConfig();
				}

				// now do it for all events/activities
				saveConfig = false;
				// Unlike the master pass, the activity pass takes its button names from
				// newDevice's copies across all activities in touchXML.
				allButtonNodes = this.touchXML.DocumentElement.SelectNodes("//device[@name='" + newDevice + "']//buttons//button");
				buttonNodes = this.touchXML.DocumentElement.SelectNodes("//device[@name='" + newDevice + "']//buttons//button[@type='spin']");
				if (buttonNodes != null)
				{
					foreach (XmlNode buttonNode in buttonNodes)
					{
						foreach (XmlNode allButtonNode in allButtonNodes)
						{
							string oldButtonName = oldDevice + "^" + allButtonNode.Attributes.GetNamedItem("name").InnerText;
							string buttonName = newDevice + "^" + allButtonNode.Attributes.GetNamedItem("name").InnerText;
							XmlNode buttonCode = buttonNode.SelectSingleNode("code");
							if (buttonCode != null && ("|" + buttonCode.InnerText).Contains("|" + oldButtonName + "|"))
							{
								buttonCode.InnerText = ("|" + buttonCode.InnerText).Replace("|" + oldButtonName + "|", "|" + buttonName + "|");
								if (buttonCode.InnerText.StartsWith("|"))
								{
									buttonCode.InnerText = buttonCode.InnerText.Substring(1);
								}
								saveConfig = true;
							}
						}
					}
				}
				buttonNodes = this.touchXML.DocumentElement.SelectNodes("//device[@name='" + newDevice + "']//buttons//button[@type='slide']");
				if (buttonNodes != null)
				{
					foreach (XmlNode buttonNode in buttonNodes)
					{
						foreach (XmlNode allButtonNode in allButtonNodes)
						{
							string oldButtonName = oldDevice + "^" + allButtonNode.Attributes.GetNamedItem("name").InnerText;
							string buttonName = newDevice + "^" + allButtonNode.Attributes.GetNamedItem("name").InnerText;
							XmlNode buttonCode = buttonNode.SelectSingleNode("code");
							if (buttonCode != null && buttonCode.InnerText.Contains(":" + oldButtonName + ":"))
							{
								buttonCode.InnerText = buttonCode.InnerText.Replace(":" + oldButtonName + ":", ":" + buttonName + ":");
								saveConfig = true;
							}
							if (buttonCode != null && buttonCode.InnerText.EndsWith(":" + oldButtonName))
							{
								buttonCode.InnerText = buttonCode.InnerText.Substring(0, buttonCode.InnerText.LastIndexOf(":"));
								buttonCode.InnerText = buttonCode.InnerText + ":" + buttonName;
								saveConfig = true;
							}
						}
					}
				}
				buttonNodes = this.touchXML.DocumentElement.SelectNodes("//device[@name='" + newDevice + "']//buttons//button[@type='gp']");
				if (buttonNodes != null)
				{
					foreach (XmlNode buttonNode in buttonNodes)
					{
						foreach (XmlNode allButtonNode in allButtonNodes)
						{
							string oldButtonName = oldDevice + "^" + allButtonNode.Attributes.GetNamedItem("name").InnerText;
							string buttonName = newDevice + "^" + allButtonNode.Attributes.GetNamedItem("name").InnerText;
							XmlNode buttonCode = buttonNode.SelectSingleNode("code");
							if (buttonCode != null && buttonCode.InnerText.Contains(":" + oldButtonName + ":"))
							{
								buttonCode.InnerText = buttonCode.InnerText.Replace(":" + oldButtonName + ":", ":" + buttonName + ":");
								saveConfig = true;
							}
							if (buttonCode != null && buttonCode.InnerText.Contains(":" + oldButtonName + "|"))
							{
								buttonCode.InnerText = buttonCode.InnerText.Replace(":" + oldButtonName + "|", ":" + buttonName + "|");
								saveConfig = true;
							}
							if (buttonCode != null && buttonCode.InnerText.EndsWith(":" + oldButtonName))
							{
								buttonCode.InnerText = buttonCode.InnerText.Substring(0, buttonCode.InnerText.LastIndexOf(":"));
								buttonCode.InnerText = buttonCode.InnerText + ":" + buttonName;
								saveConfig = true;
							}
						}
					}
				}
				if (saveConfig)
				{
					this.XmlSaveConfig();
				}

				if (showMessage && count > 0)
				{
					// Shown only for the master-pass count. Activity changes are saved but not
					// counted.
					MessageBox.Show(count + " slider and/or spinner buttons updated with new button name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
