/*
 * Lets the device configuration form try out a button's command before it is saved, and fill its
 * command fields from other sources. The test handlers send a command through a new Service, a UDP
 * or socket client, or a Wake-on-LAN packet, then show any reply. The reply is split at '^' into
 * button and value, and EventTrigger replies are also split at '|'. Other handlers record a script
 * with an external recorder, open an import tree of learned IR buttons, and browse an online IR
 * code database. The database handlers share the login, API key and cached brand and type lists,
 * which gcAPILogout clears all at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Net.Sockets;
using ZeroconfService;

namespace TouchControl
{
    public partial class DeviceConfig : Form
	{
		private void btnAHKRecord_Click(object sender, EventArgs e)
		{
			// Relative names: the recorder and its script resolve against the working directory,
			// while the output path handed to the recorder is made absolute from
			// Application.StartupPath.
			string recorderExe = "AutoHotKey.exe";
			string recorderScript = "AutoScriptRecorder.ahk";
			string tempScriptFile = "temp-record-script.ahk";
			try
			{
				if (MessageBox.Show("Please press Ctrl+q when you are finished recording\n(rather than the \"Stop\" button which appears on your desktop)", "TouchControl Server", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
				{
					pnlAHKRecordHelp.Visible = true;
					// Removes any leftover recording so the File.Exists check below only sees
					// output from this run; File.Delete does not throw when the file is absent.
					File.Delete(tempScriptFile);
					ProcessStartInfo processStartInfo = new ProcessStartInfo(recorderExe);
					processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					processStartInfo.RedirectStandardOutput = true;
					processStartInfo.UseShellExecute = false;
					// Arguments are the recorder script, then the quoted absolute output path, so
					// a startup path containing spaces still arrives as a single argument.
					processStartInfo.Arguments = recorderScript + " \"" + Application.StartupPath + "\\" + tempScriptFile + "\"";
					processStartInfo.CreateNoWindow = true;
					// Blocks the UI thread until the recorder exits, which happens when the user
					// presses Ctrl+q; the help panel stays visible for that whole time.
					Process.Start(processStartInfo).WaitForExit();
					pnlAHKRecordHelp.Visible = false;
					if (File.Exists(tempScriptFile))
					{
						string[] recordedLines = File.ReadAllLines(tempScriptFile, Encoding.ASCII);
						if (recordedLines != null && recordedLines.Length != 0)
						{
							foreach (string line in recordedLines)
							{
								// Drops recorded window-matching lines whose title argument is
								// empty (the ", , " pattern), since they match no particular
								// window; every other line is kept in order.
								if (!line.Contains("WinWait, , ") && !line.Contains("IfWinNotActive, , , ") && !line.Contains("WinActivate, , ") && !line.Contains("WinWaitActive, , "))
								{
									TextBox textBox = txtAHKScript;
									// Appends to whatever script is already in the box rather than
									// replacing it, ending each line with CRLF for the multiline
									// textbox.
									textBox.Text = textBox.Text + line + "\r\n";
								}
							}
							// Closes the appended block with "return", which is added only when at
							// least one line was read, even if every line was filtered out.
							txtAHKScript.Text += "return";
						}
						File.Delete(tempScriptFile);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void btnTestButtonCommand_Click(object sender, EventArgs e)
		{
			try
			{
				// Prefixes are matched case-insensitively after leading whitespace is trimmed
				// (TrimStart with an empty array trims whitespace). Commands in braces such as
				// "{toggle sleep}" or "{screen..." run on the client device, so the server cannot
				// try them here.
				if (txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("{toggle sleep}") || txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("{enable sleep}") || txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("{disable sleep}") || txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("{get sleep}") || txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("{screen") || txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("{keyboard") || txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("{fullscreen") || txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("{scroll"))
				{
					MessageBox.Show("Unable to test device-side commands.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// Mouse and keyboard control commands are refused too. These prefixes have no
				// brace, so "  MouseMove 10,20" is caught here after trimming and lowercasing.
				if (txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("mousemove") || txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("mousepos") || txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("mouseclick") || txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("buttondown") || txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("buttonup") || txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("vscroll") || txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("hscroll") || txtButtonCommand.Text.ToLower().TrimStart(new char[0]).StartsWith("keyboard"))
				{
					MessageBox.Show("Unable to test mouse control commands.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				Service service = new Service();
				service.TestCode = txtButtonCommand.Text;
				if (txtButtonCommandArgs.Text.Trim() != "")
				{
					// Arguments travel inside TestCode after the "^touchcontrolargs^" marker, so a
					// command "run" with args "x" becomes "run^touchcontrolargs^x".
					service.TestCode = service.TestCode + "^touchcontrolargs^" + txtButtonCommandArgs.Text;
				}
				if (service.TestCode != null && service.TestCode != "")
				{
					// The first flag is whether the selected button's second column ends in '<'. A
					// button must be selected in lstButtons, otherwise indexing SelectedItems[0]
					// throws and the catch below shows the message.
					string feedback = service.ExecuteCommand(lstButtons.SelectedItems[0].SubItems[1].Text.EndsWith("<"), false);
					if (feedback != null && feedback != "")
					{
						if (feedback.Contains("^"))
						{
							// Splits at the first '^' only, so "vol^5^x" shows button "vol" and
							// value "5^x".
							string feedbackButton = feedback.Substring(0, feedback.IndexOf('^'));
							string feedbackValue = feedback.Substring(feedback.IndexOf('^') + 1);
							MessageBox.Show("Feedback from command:\n\nButton: \"" + feedbackButton + "\"\nValue: \"" + feedbackValue + "\"", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("Feedback from command:\n\n" + feedback, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
				}
				else
				{
					MessageBox.Show("No command found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void btnAHKTest_Click(object sender, EventArgs e)
		{
			try
			{
				Service service = new Service();
				service.TestCode = txtAHKScript.Text;
				if (service.TestCode != null && service.TestCode != "")
				{
					// Same reply handling as the command test, except the script text goes to
					// ExecuteAHK and arguments are not appended.
					string feedback = service.ExecuteAHK(lstButtons.SelectedItems[0].SubItems[1].Text.EndsWith("<"), false);
					if (feedback != null && feedback != "")
					{
						if (feedback.Contains("^"))
						{
							string feedbackButton = feedback.Substring(0, feedback.IndexOf('^'));
							string feedbackValue = feedback.Substring(feedback.IndexOf('^') + 1);
							MessageBox.Show("Feedback from AutoHotKey:\n\nButton: \"" + feedbackButton + "\"\nValue: \"" + feedbackValue + "\"", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							MessageBox.Show("Feedback from AutoHotKey:\n\n" + feedback, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
				}
				else
				{
					MessageBox.Show("No AutoHotKey script found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void btnETTest_Click(object sender, EventArgs e)
		{
			try
			{
				string host = "";
				string port = "";
				// Looks up the selected named event server first. If it is found, elements 1 and 2
				// of the returned array are its host and port; otherwise the host and port stored
				// on the button being configured are used.
				string protocol = xmlParser.XmlGetIPServerProtocol("event", (string)cbButtonRemoteHost.SelectedItem);
				string[] serverInfo = xmlParser.XmlGetIPServerWithTypeAndName("event", (string)cbButtonRemoteHost.SelectedItem);
				if (serverInfo != null)
				{
					host = serverInfo[1];
					port = serverInfo[2];
				}
				else
				{
					host = xmlParser.XmlGetButtonRemoteHost(currentConfigureDevice, currentConfigureButton);
					port = xmlParser.XmlGetButtonRemotePort(currentConfigureDevice, currentConfigureButton);
				}
				// Line feed is the default, so an unrecognised terminator selection behaves like
				// "Line Feed".
				string terminator = "\n";
				if ((string)cbETCommandTerminator.SelectedItem == "Line Feed")
				{
					terminator = "\n";
				}
				else if ((string)cbETCommandTerminator.SelectedItem == "Carriage Return")
				{
					terminator = "\r";
				}
				else if ((string)cbETCommandTerminator.SelectedItem == "Carriage Return + Line Feed")
				{
					terminator = "\r\n";
				}
				else if ((string)cbETCommandTerminator.SelectedItem == "Nothing")
				{
					terminator = "";
				}
				// CRLF from the textbox is first collapsed to LF, then typed escape sequences
				// become control characters. For example, typed PWR\r with "Carriage Return"
				// selected sends "PWR" followed by two CR characters.
				string command = txtETCommand.Text.Trim().Replace("\r\n", "\n").Replace("\\r", "\r")
					.Replace("\\n", "\n")
					.Replace("\\t", "\t") + terminator;
				// Tests the raw text, not the trimmed command, so whitespace-only input still goes
				// on and sends just the terminator.
				if (txtETCommand.Text != "")
				{
					if (txtETCommand.Text.Contains("WOL["))
					{
						// Removes every "WOL[" and every "]", so the remaining text has to be
						// exactly twelve hex digits with no separators. "WOL[001122334455]" gives
						// "001122334455", and a colon-separated address makes byte.Parse throw
						// into the outer catch.
						string macAddress = txtETCommand.Text.Replace("WOL[", "").Replace("]", "");
						int offset = 0;
						// The Wake-on-LAN magic packet is six 0xFF bytes followed by the six-byte
						// MAC repeated sixteen times: 6 + 16 × 6 = 102 bytes.
						byte[] magicPacket = new byte[102];
						for (int i = 0; i < 6; i++)
						{
							magicPacket[offset++] = byte.MaxValue;
						}
						for (int i = 0; i < 16; i++)
						{
							// Restarts at the first hex pair for each of the sixteen repetitions,
							// reading pairs at offsets 0, 2, 4, 6, 8 and 10.
							int macOffset = 0;
							for (int j = 0; j < 6; j++)
							{
								magicPacket[offset++] = byte.Parse(macAddress.Substring(macOffset, 2), System.Globalization.NumberStyles.HexNumber);
								macOffset += 2;
							}
						}
						UdpClient udpClient = new UdpClient();
						try
						{
							// Tries the host as a literal IP address first. If parsing or
							// connecting fails, the overload taking a host name resolves it
							// through DNS.
							udpClient.Connect(new IPEndPoint(System.Net.IPAddress.Parse(host), Convert.ToInt32(port)));
						}
						catch
						{
							try
							{
								udpClient.Connect(host, Convert.ToInt32(port));
							}
							catch (Exception ex)
							{
								throw ex;
							}
						}
						// Broadcast is enabled before sending, so a broadcast address can be used
						// as the host to reach a machine on the local subnet.
						udpClient.EnableBroadcast = true;
						udpClient.Send(magicPacket, magicPacket.Length);
					}
					else
					{
						// In UDP mode the command is sent without waiting for a reply, and the
						// method returns whether or not the send succeeded, so no feedback is
						// shown.
						if (protocol.ToLower() == "udp")
						{
							UDPClient udpSender = new UDPClient();
							try
							{
								udpSender.Send(host, Convert.ToInt32(port), command);
								return;
							}
							catch
							{
								return;
							}
						}
						RemoteSocket remoteSocket = new RemoteSocket(host, port);
						// When OpenSocket reports failure the socket is dropped, and the method
						// falls through to the return below without showing any message.
						if (remoteSocket != null && !remoteSocket.OpenSocket(true, false, false))
						{
							remoteSocket = null;
						}
						if (remoteSocket != null)
						{
							try
							{
								// The flags after the command are the selected button's
								// trailing-'<' test and three false values, so lstButtons again
								// needs a selected item.
								string response = remoteSocket.SendRemoteEvent(command, lstButtons.SelectedItems[0].SubItems[1].Text.EndsWith("<"), false, false);
								if (response != null && response != "")
								{
									if (response.Contains("|"))
									{
										// A '|' separates several replies. Each piece containing
										// '^' becomes its own Button/Value block, and the other
										// pieces are joined with '|'.
										string[] responseParts = response.Split(new char[]
										{
											'|'
										});
										string feedbackText = "";
										foreach (string part in responseParts)
										{
											if (part.Contains("^"))
											{
												feedbackText = feedbackText + "\n\nButton: " + part.Split(new char[]
												{
													'^'
												})[0];
												// When the feedback script contains "[0x]", the
												// value is shown as hex digits instead of text.
												if (txtETFeedbackScript.Text.Contains("[0x]"))
												{
													feedbackText += "\nValue: ";
													foreach (char ch in part.Split(new char[]
													{
														'^'
													})[1].ToCharArray())
													{
														// Each character is written as uppercase hex, padded
														// to two digits. A line feed (10) gives "A" and is
														// shown as "0A", while characters above 0xFF give
														// more than two digits.
														feedbackText = feedbackText + ((string.Format("{0:X}", Convert.ToInt32(ch)).Length == 1) ? "0" : "") + string.Format("{0:X}", Convert.ToInt32(ch));
													}
												}
												else
												{
													// Split('^')[1] keeps only the text between the
													// first and second '^', unlike the IndexOf split
													// used for Service feedback.
													feedbackText = feedbackText + "\nValue: " + part.Split(new char[]
													{
														'^'
													})[1];
												}
												continue;
											}
											// The '|' separator is added only when text has
											// already been gathered, so a first plain piece has no
											// leading bar.
											feedbackText += ((feedbackText != "") ? "|" : "");
											if (txtETFeedbackScript.Text.Contains("[0x]"))
											{
												foreach (char ch in part.ToCharArray())
												{
													feedbackText = feedbackText + ((string.Format("{0:X}", Convert.ToInt32(ch)).Length == 1) ? "0" : "") + string.Format("{0:X}", Convert.ToInt32(ch));
												}
											}
											else
											{
												feedbackText += part;
											}
										}
										MessageBox.Show("Feedback from EventTrigger:" + feedbackText, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									}
									else
									{
										string feedbackText = "";
										if (response.Contains("^"))
										{
											// A single reply with '^' is shown as a quoted button
											// and value. Without '^', the whole reply follows a
											// blank line.
											feedbackText = feedbackText + "\n\nButton: \"" + response.Split(new char[]
											{
												'^'
											})[0] + "\"";
											feedbackText += "\nValue: \"";
											if (txtETFeedbackScript.Text.Contains("[0x]"))
											{
												foreach (char ch in response.Split(new char[]
												{
													'^'
												})[1].ToCharArray())
												{
													feedbackText = feedbackText + ((string.Format("{0:X}", Convert.ToInt32(ch)).Length == 1) ? "0" : "") + string.Format("{0:X}", Convert.ToInt32(ch));
												}
											}
											else
											{
												feedbackText += response.Split(new char[]
												{
													'^'
												})[1];
											}
											feedbackText += "\"";
										}
										else
										{
											feedbackText += "\n\n";
											if (txtETFeedbackScript.Text.Contains("[0x]"))
											{
												foreach (char ch in response.ToCharArray())
												{
													feedbackText = feedbackText + ((string.Format("{0:X}", Convert.ToInt32(ch)).Length == 1) ? "0" : "") + string.Format("{0:X}", Convert.ToInt32(ch));
												}
											}
											else
											{
												feedbackText += response;
											}
										}
										MessageBox.Show("Feedback from EventTrigger:" + feedbackText, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									}
								}
								// The socket is closed on both the success and the failure path
								// before returning; an empty reply closes it with no message.
								remoteSocket.CloseSocket();
								remoteSocket = null;
								return;
							}
							catch (Exception ex2)
							{
								remoteSocket.CloseSocket();
								remoteSocket = null;
								MessageBox.Show(ex2.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
								return;
							}
						}
					}
					return;
				}
				MessageBox.Show("No EventTrigger command found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			catch (Exception ex3)
			{
				MessageBox.Show(ex3.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void btnGCImportCommand_Click(object sender, EventArgs e)
		{
			// Locks the command editor controls while the import panel is open, so the command
			// cannot be changed underneath it.
			btnClearGCCommand.Enabled = false;
			btnConfirmGCCommand.Enabled = false;
			btnCancelGCCommand.Enabled = false;
			btnTestGCCommand.Enabled = false;
			btnFindGCCommand.Enabled = false;
			btnAddGCHost.Enabled = false;
			btnImportGCCommand.Enabled = false;
			btnLearnGCCommand.Enabled = false;
			btnEditGCCommand.Enabled = false;
			rbGCCommandIR.Enabled = false;
			rbGCCommandSerial.Enabled = false;
			cbButtonGCHost.Enabled = false;
			// The tree is built only the first time the panel opens and is then reused. Devices or
			// buttons added later will not appear until the tree is emptied.
			if (tvGCImportButtonList.Nodes.Count == 0)
			{
				TreeNode rootNode = new TreeNode();
				rootNode.Name = "devices";
				rootNode.Text = "Devices";
				tvGCImportButtonList.Nodes.Add(rootNode);
				ArrayList devices = xmlParser.XmlLoadAllDevices(true);
				if (devices.Count > 0)
				{
					foreach (string[] device in devices)
					{
						TreeNode deviceNode = new TreeNode(device[0]);
						ArrayList buttons = xmlParser.XmlLoadAllDeviceButtons(device[0], 0);
						if (buttons.Count > 0)
						{
							foreach (string[] button in buttons)
							{
								// Only buttons whose type starts with "ir" and whose learned code
								// has no '[' are listed. A device node is added whenever the
								// device has any buttons, even if none of them pass this filter.
								if (button[1].ToLower().StartsWith("ir") && !xmlParser.XmlGetLearnedCode(device[0], button[0]).Contains("["))
								{
									TreeNode buttonNode = new TreeNode(button[0]);
									deviceNode.Nodes.Add(buttonNode);
								}
							}
							rootNode.Nodes.Add(deviceNode);
							rootNode.Expand();
						}
					}
				}
			}
			// The learn panel's module and connector are copied only when they differ from their
			// defaults (empty text, or the value 1), so values already set for import are not
			// overwritten by defaults.
			if (txtGCLearnDynamicModule.Text.Length > 0)
			{
				txtGCImportDynamicModule.Text = txtGCLearnDynamicModule.Text;
			}
			if (txtGCLearnDynamicConnector.Text.Length > 0)
			{
				txtGCImportDynamicConnector.Text = txtGCLearnDynamicConnector.Text;
			}
			if (nudGCLearnModule.Value != 1m)
			{
				nudImportGCModule.Value = nudGCLearnModule.Value;
			}
			if (nudGCLearnConnector.Value != 1m)
			{
				nudImportGCConnector.Value = nudGCLearnConnector.Value;
			}
			rbGCImportButton.Checked = true;
			pnlSelectGCImportButton.BringToFront();
			pnlSelectGCImportButton.Visible = true;
		}

		private string cleanGCIRDBString(string gcString)
		{
			// Replaces characters that would break a URL path segment with letter tokens, so a
			// brand name can be placed in the request path. For example, "A&B/C" becomes
			// "AxampxBxfslxC". The tokens contain only letters, so later replacements cannot
			// change earlier ones.
			return gcString.Replace("&", "xampx").Replace("/", "xfslx").Replace(">", "xgtx").Replace("<", "xltx")
				.Replace(":", "xcolx")
				.Replace("?", "xquex")
				.Replace("%", "xmodx")
				.Replace("+", "xaddx");
		}

		private void gcAPILogin()
		{
			try
			{
				try
				{
					WebClient webClient = new WebClient();
					webClient.Headers.Add("Content-type", "application/json");
					byte[] bytes = Encoding.ASCII.GetBytes("{\"Email\":\"<GCIRDB_USER>\", \"Password\":\"<GCIRDB_PASSWORD>\" }");
					// Posts the JSON credentials to the login endpoint and reads the reply as a
					// GCIRDBLogin.
					byte[] response = webClient.UploadData(GCIRDBBaseUrl + "account/login", "POST", bytes);
					// An empty reply leaves gcLogin as it was, so an earlier successful login can
					// still pass the status check below.
					if (response.Length != 0)
					{
						MemoryStream stream = new MemoryStream(response);
						DataContractJsonSerializer dataContractJsonSerializer = new DataContractJsonSerializer(typeof(GCIRDBLogin));
						gcLogin = (GCIRDBLogin)dataContractJsonSerializer.ReadObject(stream);
					}
					if (gcLogin != null && gcLogin.Status == "success")
					{
						// The API key is taken from the account only when the status is "success";
						// otherwise it is cleared, so later calls see no key.
						GCIRDBApiKey = gcLogin.Account.ApiKey;
					}
					else
					{
						GCIRDBApiKey = null;
					}
				}
				catch (WebException ex)
				{
					MessageBox.Show("Error attempting to access online IR code database: " + ex.Message + " Please try again later.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			catch (Exception ex2)
			{
				MessageBox.Show("Error: " + ex2.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void gcAPILogout()
		{
			try
			{
				// The logout request is sent only when a login object exists. The local state
				// below is cleared in every case that reaches it.
				if (gcLogin != null)
				{
					try
					{
						WebClient webClient = new WebClient();
						webClient.Headers.Add("Content-type", "application/json");
						byte[] bytes = Encoding.ASCII.GetBytes("");
						byte[] response = webClient.UploadData(GCIRDBBaseUrl + "account/logout?apikey=" + GCIRDBApiKey, "POST", bytes);
						if (response.Length != 0)
						{
							MemoryStream stream = new MemoryStream(response);
							DataContractJsonSerializer dataContractJsonSerializer = new DataContractJsonSerializer(typeof(GCIRDBLogin));
							gcLogin = (GCIRDBLogin)dataContractJsonSerializer.ReadObject(stream);
						}
					}
					catch (WebException ex)
					{
						MessageBox.Show("Error attempting to access online IR code database: " + ex.Message + " Please try again later.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				// Clearing the login and every cached list means the next search logs in again and
				// downloads brands from scratch.
				gcLogin = null;
				GCIRDBApiKey = null;
				gcBrands = null;
				gcTypes = null;
				gcModels = null;
				gcFuncs = null;
				selectedGCIRDBModelID = null;
			}
			catch (Exception ex2)
			{
				MessageBox.Show("Error: " + ex2.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void btnGCFindCommand_Click(object sender, EventArgs e)
		{
			// DoEvents repaints the form, so the wait cursor and the hidden lists show before the
			// network calls block the UI thread.
			Cursor.Current = Cursors.WaitCursor;
			Application.DoEvents();
			btnClearGCCommand.Enabled = false;
			btnConfirmGCCommand.Enabled = false;
			btnCancelGCCommand.Enabled = false;
			btnTestGCCommand.Enabled = false;
			btnAddGCHost.Enabled = false;
			btnImportGCCommand.Enabled = false;
			btnLearnGCCommand.Enabled = false;
			btnEditGCCommand.Enabled = false;
			rbGCCommandIR.Enabled = false;
			rbGCCommandSerial.Enabled = false;
			rbGCCommandRelay.Enabled = false;
			cbButtonGCHost.Enabled = false;
			lstGCIRDBBrands.Visible = false;
			lstGCIRDBTypes.Visible = false;
			lstGCIRDBModels.Visible = false;
			lstGCIRDBFuncs.Visible = false;
			lblGCIRDBBrands.Visible = false;
			lblGCIRDBTypes.Visible = false;
			lblGCIRDBModels.Visible = false;
			lblGCIRDBFuncs.Visible = false;
			nudGCIRDBModule.Visible = false;
			nudGCIRDBConnector.Visible = false;
			lblGCIRDBModule.Visible = false;
			lblGCIRDBConnector.Visible = false;
			lblRetrievingGCIRCommands.Visible = true;
			// Takes module and connector from the current sendir command when the learn panel is
			// not open. For "sendir,1:3,1,38000,..." the first comma-separated part containing ':'
			// is "1:3", giving module "1" and connector "3".
			if (!pnlLearnGCCommand.Visible && txtGCCommand.Text.Length > 0 && txtGCCommand.Text.StartsWith("sendir"))
			{
				string[] commandParts = txtGCCommand.Text.Split(new char[]
				{
					','
				});
				foreach (string part in commandParts)
				{
					if (part.Contains(":"))
					{
						currentGCModule = part.Split(new char[]
						{
							':'
						})[0];
						currentGCConnector = part.Split(new char[]
						{
							':'
						})[1];
						break;
					}
				}
			}
			if (currentGCModule != null && currentGCModule.Length > 0)
			{
				try
				{
					// Text that is not a number, or a value outside the numeric controls' range,
					// throws and is ignored, leaving the previous values.
					nudGCIRDBModule.Value = Convert.ToInt32(currentGCModule);
					nudGCIRDBConnector.Value = Convert.ToInt32(currentGCConnector);
				}
				catch
				{
				}
			}
			lblRetrievingGCIRCommands.BringToFront();
			btnUseFoundGCIRCode.Enabled = false;
			btnFindGCCommand.Enabled = false;
			// When a login is active and all four lists still hold entries from an earlier search,
			// the panel is shown again as it was, with no network request.
			if (gcLogin != null && gcLogin.Status == "success" && lstGCIRDBBrands.Items.Count > 0 && lstGCIRDBTypes.Items.Count > 0 && lstGCIRDBModels.Items.Count > 0 && lstGCIRDBFuncs.Items.Count > 0)
			{
				lblRetrievingGCIRCommands.Visible = false;
				lstGCIRDBBrands.Visible = true;
				lstGCIRDBBrands.Enabled = true;
				lstGCIRDBTypes.Visible = true;
				lstGCIRDBTypes.Enabled = true;
				lstGCIRDBModels.Visible = true;
				lstGCIRDBModels.Enabled = true;
				lstGCIRDBFuncs.Visible = true;
				lstGCIRDBFuncs.Enabled = true;
				lblGCIRDBBrands.Visible = true;
				lblGCIRDBTypes.Visible = true;
				lblGCIRDBModels.Visible = true;
				lblGCIRDBFuncs.Visible = true;
				nudGCIRDBModule.Visible = true;
				nudGCIRDBConnector.Visible = true;
				lblGCIRDBModule.Visible = true;
				lblGCIRDBConnector.Visible = true;
				lstGCIRDBFuncs.Focus();
				pnlFindGCCommand.Visible = true;
				pnlFindGCCommand.Enabled = true;
				pnlFindGCCommand.BringToFront();
				return;
			}
			pnlFindGCCommand.Visible = true;
			pnlFindGCCommand.Enabled = true;
			pnlFindGCCommand.BringToFront();
			Application.DoEvents();
			try
			{
				lstGCIRDBBrands.Items.Clear();
				lstGCIRDBTypes.Items.Clear();
				lstGCIRDBModels.Items.Clear();
				lstGCIRDBFuncs.Items.Clear();
				// Logs in again on every search that reaches this point, then downloads the brand
				// list only if it is not already cached.
				gcAPILogin();
				if (gcLogin != null && gcLogin.Status == "success")
				{
					if (gcBrands == null)
					{
						try
						{
							WebClient webClient = new WebClient();
							webClient.Headers.Add("Content-type", "application/json");
							MemoryStream stream = new MemoryStream(webClient.DownloadData(GCIRDBBaseUrl + "brands"));
							DataContractJsonSerializer dataContractJsonSerializer = new DataContractJsonSerializer(typeof(List<GCIRDBBrand>));
							gcBrands = (List<GCIRDBBrand>)dataContractJsonSerializer.ReadObject(stream);
							// A new brand list makes any cached types and models stale, so they
							// are cleared.
							gcTypes = null;
							gcModels = null;
						}
						catch (WebException ex)
						{
							MessageBox.Show("Error attempting to access online IR code database: " + ex.Message + " Please try again later.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
					if (gcBrands != null && gcBrands.Count > 0)
					{
						foreach (GCIRDBBrand gcBrand in gcBrands)
						{
							lstGCIRDBBrands.Items.Add(gcBrand.Name);
						}
						lstGCIRDBBrands.Enabled = true;
						lstGCIRDBBrands.Focus();
						lblGCIRDBBrands.Visible = true;
						lstGCIRDBBrands.Visible = true;
						lblGCIRDBTypes.Visible = true;
						lstGCIRDBTypes.Visible = true;
						lblGCIRDBModels.Visible = true;
						lstGCIRDBModels.Visible = true;
						lblGCIRDBFuncs.Visible = true;
						lstGCIRDBFuncs.Visible = true;
						lblGCIRDBModule.Visible = true;
						nudGCIRDBModule.Visible = true;
						lblGCIRDBConnector.Visible = true;
						nudGCIRDBConnector.Visible = true;
					}
					else
					{
						// With no brands the panel is closed and the editor controls are turned
						// back on through setGCCommandControlsEnabled, and the method returns
						// before the lower reset.
						pnlFindGCCommand.Visible = false;
						pnlFindGCCommand.Enabled = false;
						pnlFindGCCommand.SendToBack();
						setGCCommandControlsEnabled(true);
						Cursor.Current = Cursors.Default;
						return;
					}
					lblRetrievingGCIRCommands.Visible = false;
					btnUseFoundGCIRCode.Visible = true;
					btnCancelFoundGCIRCode.Visible = true;
				}
				else
				{
					// A failed login turns the editor controls back on one by one and hides both
					// the learn and find panels.
					btnClearGCCommand.Enabled = true;
					btnConfirmGCCommand.Enabled = true;
					btnCancelGCCommand.Enabled = true;
					btnTestGCCommand.Enabled = true;
					btnAddGCHost.Enabled = true;
					btnImportGCCommand.Enabled = true;
					btnLearnGCCommand.Enabled = true;
					btnEditGCCommand.Enabled = true;
					btnFindGCCommand.Enabled = true;
					rbGCCommandIR.Enabled = true;
					rbGCCommandSerial.Enabled = true;
					rbGCCommandRelay.Enabled = true;
					cbButtonGCHost.Enabled = true;
					pnlLearnGCCommand.Visible = false;
					pnlLearnGCCommand.SendToBack();
					pnlFindGCCommand.Visible = false;
					pnlFindGCCommand.Enabled = false;
					pnlFindGCCommand.SendToBack();
				}
			}
			catch (Exception ex2)
			{
				MessageBox.Show("Error: " + ex2.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			Cursor.Current = Cursors.Default;
		}

		private void lstGCIRDBBrands_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				btnUseFoundGCIRCode.Enabled = false;
				// Each new brand selection clears the type, model and function lists and the
				// cached types, so lists from the previous brand never remain.
				lstGCIRDBTypes.Items.Clear();
				lstGCIRDBModels.Items.Clear();
				lstGCIRDBFuncs.Items.Clear();
				gcTypes = null;
				if (lstGCIRDBBrands.SelectedItem != null)
				{
					if (gcTypes == null)
					{
						try
						{
							WebClient webClient = new WebClient();
							webClient.Headers.Add("Content-type", "application/json");
							// The brand name is encoded with cleanGCIRDBString before it is placed
							// in the types URL path.
							MemoryStream stream = new MemoryStream(webClient.DownloadData(GCIRDBBaseUrl + "brands/" + cleanGCIRDBString((string)lstGCIRDBBrands.SelectedItem) + "/types"));
							DataContractJsonSerializer dataContractJsonSerializer = new DataContractJsonSerializer(typeof(List<GCIRDBType>));
							gcTypes = (List<GCIRDBType>)dataContractJsonSerializer.ReadObject(stream);
							// New types invalidate the cached models for the previous brand.
							gcModels = null;
						}
						catch (WebException ex)
						{
							MessageBox.Show("Error attempting to access online IR code database: " + ex.Message + " Please try again later.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
					if (gcTypes != null && gcTypes.Count > 0)
					{
						foreach (GCIRDBType gcType in gcTypes)
						{
							lstGCIRDBTypes.Items.Add(gcType.Type);
						}
						lstGCIRDBTypes.Enabled = true;
					}
				}
			}
			catch (Exception ex2)
			{
				// WebException is handled above, so this branch covers other exceptions. A message
				// containing "not found" puts a disabled "Not found" entry in the types list
				// instead of showing a dialog.
				if (ex2.Message.ToLower().Contains("not found"))
				{
					lstGCIRDBTypes.Items.Add("Not found");
					lstGCIRDBTypes.Enabled = false;
					lstGCIRDBModels.Enabled = false;
				}
				else
				{
					MessageBox.Show("Error: " + ex2.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}
	}
}
