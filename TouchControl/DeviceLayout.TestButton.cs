/*
 * Tests the layout button that is currently selected, choosing what to do from the start of its
 * type string. Learned codes, hosts, ports and properties are all read through xmlParser. Macro
 * and press/release codes are flattened into one '|'-joined test string, which a new Service runs;
 * event, transfer, socket, UDP and HTTP types are sent directly from here. Replies of the form
 * name^image set the Text of the matching ImageButton in currentDeviceLayout, and other replies
 * appear in message boxes. Each branch creates and closes its own service or socket, and an outer
 * catch shows any exception that escapes as a message box.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Web;
using System.Net;
using System.Threading;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;

namespace TouchControl
{
    public partial class DeviceLayout : Panel
    {
		/// <summary>
		/// Handler for the test menu item. It needs currentButton to be set and xmlParser to hold
		/// the loaded configuration, because every lookup goes through it. Types are matched by
		/// prefix in a fixed order: url, irc2, mac, ir, cmd, ahk, listen, et, trans, gc, http.
		/// Because "irc2" is tested before "ir", an "irc2..." type never reaches the plain IR
		/// branch.
		/// </summary>
		private void testToolStripMenuItem_Click(object sender, System.EventArgs e) {

			// Any exception that no inner block handles ends up in the final catch, including
			// index and substring errors from badly formed codes. It is shown as a plain message
			// box, so a failed test never propagates out of the click handler.
			try {

				// The type held on the button object wins. The configuration is queried only when
				// that value is null. An empty string is kept as it is and matches none of the
				// branches below, so nothing gets tested.
				String buttonType = currentButton.ButtonType;
				if (buttonType == null) {

					buttonType = xmlParser.XmlGetButtonType(currentButton.DeviceName, currentButton.ButtonName);

				}

				// This check stands apart from the chain below, so the code goes on after the
				// warning. "link" starts with none of the later prefixes ("listen" included), so
				// no further branch runs for it.
				if (buttonType.ToLower() == "link") {
					MessageBox.Show("Unable to test activity link buttons here.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}

				// For a url button the learned code itself goes to Process.Start, so the shell
				// opens it with whatever handler is registered for that kind of target.
				if (buttonType.ToLower() == "url") {
					Process.Start(xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName));
				} else if (buttonType.ToLower().StartsWith("irc2")) {
					// LinkActivity must hold a device and a button separated by '^'. The first two
					// parts go to IRC2Wrapper.ClickButton, whose boolean result picks the Success
					// or Failed message. Without a '^', the [1] index throws and the outer catch
					// shows the error.
					if (IRC2Wrapper.ClickButton(currentButton.LinkActivity.Split('^')[0], currentButton.LinkActivity.Split('^')[1])) {
						MessageBox.Show("Success.", "TouchControl Server");
					} else {
						MessageBox.Show("Failed.", "TouchControl Server");
					}
				} else if (buttonType.ToLower().StartsWith("mac")) {

					// A fresh Service is used for each test, so no state carries over from earlier
					// runs. Its TestCode is filled from the learned code below, and any sockets it
					// opens are closed at the end of this branch.
					Service service = new Service();
					String code = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);
					// Only codes that start with "[{macrostart}" or "{press}" are turned into a
					// test string here. Both forms end up as a list of "{...}" commands joined by
					// "}|{" and are processed the same way.
					if (code.StartsWith("[{macrostart}")) {
						// usedMacros is seeded with this button's own "Button [Device]" key and
						// passed by ref to normalizeMacro. That way the call knows which macro is
						// already being expanded when it resolves nested references.
						ArrayList usedMacros = new ArrayList();
						usedMacros.Add(currentButton.ButtonName + " [" + currentButton.DeviceName + "]");
						StringBuilder sb = new StringBuilder();
						// The normalised body is wrapped again in {macrostart}/{macroend}. A
						// trailing '|' is trimmed first, so the last command is not followed by an
						// empty separator.
						String macrocmd1 = "{macrostart}" + xmlParser.normalizeMacro(code, ref usedMacros).TrimEnd('|') + "{macroend}";
						// Keeps the text between the first '}' and "{macroend}". For
						// "{macrostart}{A [TV]}|{! (3)}{macroend}" the first '}' is at index 11
						// and {macroend} at 28, so 16 characters from index 12 give "{A [TV]}|{!
						// (3)}".
						String macrocmd = macrocmd1.Substring(macrocmd1.IndexOf("}") + 1, macrocmd1.IndexOf("{macroend}") - macrocmd1.IndexOf("}") - 1);
						// Splitting on "}|{" leaves one command per element, with only the
						// outermost brace still attached. The example gives "{A [TV]" and "!
						// (3)}".
						String[] cmds = macrocmd.Split(new String[] { "}|{" }, StringSplitOptions.None);

						for (int i = 0; i < cmds.Length; i++) {
							// Strips trailing '^', leading '{' and trailing '}', then '^' again,
							// leaving bare commands such as "A [TV]" or "! (3)". Braces inside the
							// text, such as the ']' of the device, are not touched.
							String cmd = cmds[i].TrimEnd('^').TrimStart('{').TrimEnd('}').TrimEnd('^');
							// A "! (n)" command appends its marker n times. "! (3)" gives "~~~",
							// or three '»' when the command ends in 'X'. If the count does not
							// parse, the catch swallows the error and nothing is appended, since
							// num is only used inside the try.
							if (cmd.StartsWith("! (")) {
								int num = 1;
								try {
									// The count is the text between the first '(' and the next
									// ')'. For "! (12)X" that is "12", so twelve '»' markers are
									// appended.
									num = Int32.Parse(cmd.Split('(')[1].Split(')')[0]);
									for (int y = 0; y < num; y++) {
										if (cmd.EndsWith("X")) {
											sb.Append("»");
										} else {
											sb.Append("~");
										}
									}
								} catch {

								}
								// continue skips the single-marker checks below. They would
								// otherwise also match the leading '!' and append one more marker.
								continue;
							}
							// ". (n)" works like "! (n)" but with '`' markers, or '«' when the
							// command ends in 'X'. ". (2)" gives "``".
							if (cmd.StartsWith(". (")) {
								int num = 1;
								try {
									num = Int32.Parse(cmd.Split('(')[1].Split(')')[0]);
									for (int y = 0; y < num; y++) {
										if (cmd.EndsWith("X")) {
											sb.Append("«");
										} else {
											sb.Append("`");
										}
									}
								} catch {

								}
								continue;
							}
                            // Any other command starting with '!' adds exactly one '~', or one '»'
                            // for a trailing 'X'. This covers forms like "!" and "!X".
                            if (cmd.StartsWith("!")) {
                                if (cmd.EndsWith("X")) {
                                    sb.Append("»");
                                } else {
                                    sb.Append("~");
                                }
                            } else {
                                // In the same way, a command starting with '.' adds a single '`',
                                // or '«' when it ends in 'X'.
                                if (cmd.StartsWith(".")) {
                                    if (cmd.EndsWith("X")) {
                                        sb.Append("«");
                                    } else {
                                        sb.Append("`");
                                    }
                                } else {
                                    // A button reference has the form "Button [Device]", with the
                                    // '[' after at least one character. Commands with no '[' or a
                                    // leading '[' add nothing. The name split below needs " ["
                                    // (space then bracket); without it Substring throws and the
                                    // outer catch reports it.
                                    if (cmd.IndexOf('[') > 0) {
                                        // Button payloads are joined with '|', except directly
                                        // after a '`' or '~' marker, so those markers sit between
                                        // payloads with no separator while '»' and '«' are
                                        // followed by one. Example: "A [TV]", "! (2)", "B [TV]"
                                        // gives payloadA~~payloadB.
                                        if ((sb.ToString() != "") && ((!sb.ToString().EndsWith("`")) && (!sb.ToString().EndsWith("~")))) {
                                            sb.Append("|");
                                        }
                                        // The device is everything after the first '[' with
                                        // trailing ']' trimmed. For "Vol Up [TV]" that is "TV".
                                        String DeviceName = cmd.Substring(cmd.IndexOf('[') + 1).TrimEnd(']');
                                        // The button is everything before the first " [", so "Vol
                                        // Up [TV]" gives "Vol Up". Spaces inside the button name
                                        // are kept.
                                        String ButtonName = cmd.Substring(0, cmd.IndexOf(" ["));
                                        String ButtonSend = "";
                                        // The referenced button's stored type decides how its
                                        // payload is built. A button of type "link" adds no
                                        // payload of its own.
                                        String buttonFullType = xmlParser.XmlGetButtonType(DeviceName, ButtonName);
                                        if (buttonFullType.ToLower() != "link") {
                                            // Each payload starts with the stored type in square
                                            // brackets, for example "[gc]". This branch keeps the
                                            // type's stored case; the press/release loop
                                            // lowercases it.
                                            ButtonSend = "[" + buttonFullType + "]";
                                            if (buttonFullType.ToLower().StartsWith("http")) {
                                                // Button properties for the current activity and
                                                // location are attached after "[props]". "[~]" and
                                                // "[~~]" are first rewritten to "[_]" and "[__]",
                                                // because the later '~' to "=_=" replacement would
                                                // otherwise turn them into "[=_=]".
                                                String props = xmlParser.XmlGetCombinedButtonProps(xmlParser.ActivityName, xmlParser.LocationName, DeviceName, ButtonName, "").Replace("[~]", "[_]").Replace("[~~]", "[__]");
                                                String httpMethod = xmlParser.XmlGetButtonHttpMethod(DeviceName, ButtonName);
                                                String protocol = "http";
                                                // A method ending in '$' selects https, and the '$'
                                                // is then removed from the method.
                                                if (httpMethod.EndsWith("$")) {
                                                    protocol = "https";
                                                }
                                                ButtonSend += httpMethod.Replace("$", "") + ":" + protocol + "://" + xmlParser.XmlGetButtonHttpHost(DeviceName, ButtonName) + ":" + xmlParser.XmlGetButtonHttpPort(DeviceName, ButtonName) + "/" + xmlParser.XmlGetLearnedCode(DeviceName, ButtonName).TrimStart('/') + (props != null && props.Length > 0 ? "[props]" + props : "");
                                            } else {
                                                // url entries append the learned code directly after
                                                // the bracketed type, with no host or port.
                                                if (buttonFullType.ToLower().StartsWith("url")) {
                                                    ButtonSend += xmlParser.XmlGetLearnedCode(DeviceName, ButtonName);
                                                } else {
                                                    if (buttonFullType.ToLower().StartsWith("irc2")) {

                                                        // For IRC2 entries the device is the text between
                                                        // the first and second ']' of the raw command, and
                                                        // the button is the text before the first '['. Both
                                                        // are trimmed, and the literal "[IRC2]" is removed
                                                        // from the device before comparison.
                                                        String device = cmd.Split(']')[1].Trim().Replace("]", "");
                                                        String button = cmd.Split('[')[0].Trim();
                                                        // Every IRC2 device whose Name matches is scanned,
                                                        // and the first button with a matching ShortName
                                                        // appends "Name^ButtonName". break leaves only the
                                                        // inner loop, so a second device with the same Name
                                                        // can append again.
                                                        foreach (IRC2Wrapper.IRCDevice idev in xmlParser.irc2.Devices) {
                                                            if (idev.Name == device.Replace("[IRC2]", "").TrimStart()) {
                                                                foreach (IRC2Wrapper.IRCButton ibut in idev.Buttons) {
                                                                    if (ibut.ShortName == button) {
                                                                        ButtonSend += idev.Name + "^" + ibut.Name;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }


                                                    } else {
                                                        // Event entries prefix the learned code with
                                                        // "host:port:", preceded by "UDP%" when the named
                                                        // server's protocol in the "event" category is udp.
                                                        // Transfer entries below do the same using the
                                                        // "trans" category.
                                                        if (buttonFullType.ToLower().StartsWith("et")) {
                                                            String remoteHostName = xmlParser.XmlGetButtonRemoteHostName(DeviceName, ButtonName);
                                                            String serverProtocol = xmlParser.XmlGetIPServerProtocol("event", remoteHostName);
                                                            String remoteHost = xmlParser.XmlGetButtonRemoteHost(DeviceName, ButtonName);
                                                            String remotePort = xmlParser.XmlGetButtonRemotePort(DeviceName, ButtonName);
                                                            ButtonSend += (serverProtocol.ToLower() == "udp" ? "UDP%" : "") + remoteHost + ":" + remotePort+":";

                                                        } else if (buttonFullType.ToLower().StartsWith("trans")) {
                                                            // The transfer lookup mirrors the event one. Only
                                                            // the category passed to XmlGetIPServerProtocol
                                                            // differs.
                                                            String remoteHostName = xmlParser.XmlGetButtonRemoteHostName(DeviceName, ButtonName);
                                                            String serverProtocol = xmlParser.XmlGetIPServerProtocol("trans", remoteHostName);
                                                            String remoteHost = xmlParser.XmlGetButtonRemoteHost(DeviceName, ButtonName);
                                                            String remotePort = xmlParser.XmlGetButtonRemotePort(DeviceName, ButtonName);
                                                            ButtonSend += (serverProtocol.ToLower() == "udp" ? "UDP%" : "") + remoteHost + ":" + remotePort + ":";

                                                        } else if (buttonFullType.ToLower().StartsWith("gc")) {
                                                            // Socket-device entries read their own host and port
                                                            // fields rather than the remote host fields used by
                                                            // event and transfer entries.
                                                            String remoteHost = xmlParser.XmlGetButtonGCHost(DeviceName, ButtonName);
                                                            String remotePort = xmlParser.XmlGetButtonGCPort(DeviceName, ButtonName);
                                                            if (remoteHost.StartsWith("itach:") || remoteHost.StartsWith("gc100:")) {
                                                                remoteHost = remoteHost.Substring(remoteHost.IndexOf(":") + 1);
                                                            }
                                                            ButtonSend += remoteHost + ":" + remotePort + ":";

                                                        }
                                                        // For every type that is not http, url or irc2, the
                                                        // learned code follows. A type that matches none of
                                                        // the et, trans or gc prefixes gets the bare code
                                                        // right after its bracketed type.
                                                        ButtonSend += xmlParser.XmlGetLearnedCode(DeviceName, ButtonName);
                                                    }
                                                }
                                            }
                                            // Types containing "ir" but not "irc2" get "#2"
                                            // appended unless the payload already holds a '#'.
                                            // Every literal '~' becomes "=_=", which keeps it
                                            // distinct from the '~' markers in the same string.
                                            // Trailing '|' are trimmed from the payload first.
                                            if ((buttonFullType.Contains("ir")) && (!(buttonFullType.Contains("irc2"))) && ButtonSend.IndexOf('#') < 0) {
                                                sb.Append(ButtonSend.TrimEnd('|').Replace("~", "=_=") + "#2");
                                            } else {
                                                sb.Append(ButtonSend.TrimEnd('|').Replace("~", "=_="));
                                            }
                                        }
                                    }
                                }
                            }
						}
						// Trailing separators are removed so the finished test string does not end
						// in an empty command.
						service.TestCode = sb.ToString().TrimEnd('|');
					} else if (code.StartsWith("{press}")) {
                        // Press/release codes are rebuilt into the same "{...}|{...}" command form
                        // as a macro. The press part, two "{!}" commands and the release part are
                        // joined with '|'.
                        StringBuilder sb = new StringBuilder();
						// 7 is the length of "{press}" and 9 the length of "{release}". The text
						// between those markers and "{prend}" is cut out, so "{press}A
						// [TV]{release}B [TV]{prend}" yields "{A [TV]}|{!}|{!}|{B [TV]}".
						sb.Append("{" + code.Substring(code.IndexOf("{press}") + 7, code.IndexOf("{release}") - code.IndexOf("{press}") - 7) + "}");
						sb.Append("|{!}|{!}|");
						sb.Append("{" + code.Substring(code.IndexOf("{release}") + 9, code.IndexOf("{prend}") - code.IndexOf("{release}") - 9) + "}");

						// The rebuilt string is split and processed into sb2 the same way as a
						// macro. The example above ends up as payloadA~~payloadB, since each "!"
						// adds one '~' and a '~' suppresses the next separator.
						StringBuilder sb2 = new StringBuilder();
						String macrocmd = sb.ToString();                        
                        String[] cmds = macrocmd.Split(new String[] { "}|{" }, StringSplitOptions.None);

						// This loop repeats the macro rules: repeat counts, single markers and
						// "Button [Device]" payloads.
						for (int i = 0; i < cmds.Length; i++) {
							String cmd = cmds[i].TrimEnd('^').TrimStart('{').TrimEnd('}').TrimEnd('^');
							if (cmd.StartsWith("! (")) {
								int num = 1;
								try {
									num = Int32.Parse(cmd.Split('(')[1].Split(')')[0]);
									for (int y = 0; y < num; y++) {
										if (cmd.EndsWith("X")) {
											sb2.Append("»");
										} else {
											sb2.Append("~");
										}
									}
								} catch {

								}
								continue;
							}
							if (cmd.StartsWith(". (")) {
								int num = 1;
								try {
									num = Int32.Parse(cmd.Split('(')[1].Split(')')[0]);
									for (int y = 0; y < num; y++) {
										if (cmd.EndsWith("X")) {
											sb2.Append("«");
										} else {
											sb2.Append("`");
										}
									}
								} catch {

								}
								continue;
							}
							if (cmd.StartsWith("!")) {
								if (cmd.EndsWith("X")) {
									sb2.Append("»");
								} else {
									sb2.Append("~");
								}
							} else {
								if (cmd.StartsWith(".")) {
									if (cmd.EndsWith("X")) {
										sb2.Append("«");
									} else {
										sb2.Append("`");
									}
								} else {
									// Only commands with a '[' after their first character produce
									// a payload. Marker commands were handled above.
									if (cmd.IndexOf('[') > 0) {
										// Unlike the macro loop, only a trailing '~' suppresses
										// the separator here. A '`' marker is therefore followed
										// by '|'.
										if ((sb2.ToString() != "") && ((!sb2.ToString().EndsWith("~")))) {
											sb2.Append("|");
										}
										string DeviceName = cmd.Substring(cmd.IndexOf('[') + 1).TrimEnd(']');
										string ButtonName = cmd.Substring(0, cmd.IndexOf(" ["));
										String ButtonSend = "";
										String buttonFullType = xmlParser.XmlGetButtonType(DeviceName, ButtonName);
										if (buttonFullType.ToLower() != "link") {
											// Here the bracketed type is lowercased, so a stored
											// "IR" type is written as "[ir]".
											ButtonSend = "[" + buttonFullType.ToLower() + "]";
											if (buttonFullType.ToLower().StartsWith("http")) {
												// HTTP entries carry their properties after
												// "[props]", with the same "[~]" and "[~~]"
												// rewriting as the macro loop.
												String props = xmlParser.XmlGetCombinedButtonProps(xmlParser.ActivityName, xmlParser.LocationName, DeviceName, ButtonName, "").Replace("[~]", "[_]").Replace("[~~]", "[__]");
												String httpMethod = xmlParser.XmlGetButtonHttpMethod(DeviceName, ButtonName);
												String protocol = "http";
												if (httpMethod.EndsWith("$")) {
													protocol = "https";
												}
												ButtonSend += httpMethod.Replace("$", "") + ":" + protocol + "://" + xmlParser.XmlGetButtonHttpHost(DeviceName, ButtonName) + ":" + xmlParser.XmlGetButtonHttpPort(DeviceName, ButtonName) + "/" + xmlParser.XmlGetLearnedCode(DeviceName, ButtonName).TrimStart('/') + (props != null && props.Length > 0 ? "[props]" + props : "");
											} else {
												if (buttonFullType.ToLower().StartsWith("url")) {
													ButtonSend += xmlParser.XmlGetLearnedCode(DeviceName, ButtonName);
												} else {
													if (buttonFullType.ToLower().StartsWith("irc2")) {

														// The IRC2 device and button are recovered from the
														// raw command exactly as in the macro loop.
														String device = cmd.Split(']')[1].Trim().Replace("]", "");
														String button = cmd.Split('[')[0].Trim();
														foreach (IRC2Wrapper.IRCDevice idev in xmlParser.irc2.Devices) {
															if (idev.Name == device.Replace("[IRC2]", "").TrimStart()) {
																foreach (IRC2Wrapper.IRCButton ibut in idev.Buttons) {
																	if (ibut.ShortName == button) {
																		ButtonSend += idev.Name + "^" + ibut.Name;
																		break;
																	}
																}
															}
														}


													} else {
														// Event, transfer and socket-device entries get the
														// same "host:port:" prefix rules as in the macro
														// loop.
														if (buttonFullType.ToLower().StartsWith("et")) {
															String remoteHostName = xmlParser.XmlGetButtonRemoteHostName(DeviceName, ButtonName);
															String serverProtocol = xmlParser.XmlGetIPServerProtocol("event", remoteHostName);
															String remoteHost = xmlParser.XmlGetButtonRemoteHost(DeviceName, ButtonName);
															String remotePort = xmlParser.XmlGetButtonRemotePort(DeviceName, ButtonName);
															ButtonSend += (serverProtocol.ToLower() == "udp" ? "UDP%" : "") + remoteHost + ":" + remotePort + ":";

														} else if (buttonFullType.ToLower().StartsWith("trans")) {
															String remoteHostName = xmlParser.XmlGetButtonRemoteHostName(DeviceName, ButtonName);
															String serverProtocol = xmlParser.XmlGetIPServerProtocol("trans", remoteHostName);
															String remoteHost = xmlParser.XmlGetButtonRemoteHost(DeviceName, ButtonName);
															String remotePort = xmlParser.XmlGetButtonRemotePort(DeviceName, ButtonName);
															ButtonSend += (serverProtocol.ToLower() == "udp" ? "UDP%" : "") + remoteHost + ":" + remotePort + ":";

														} else if (buttonFullType.ToLower().StartsWith("gc")) {
															String remoteHost = xmlParser.XmlGetButtonGCHost(DeviceName, ButtonName);
															String remotePort = xmlParser.XmlGetButtonGCPort(DeviceName, ButtonName);
															if (remoteHost.StartsWith("itach:") || remoteHost.StartsWith("gc100:")) {
																remoteHost = remoteHost.Substring(remoteHost.IndexOf(":") + 1);
															}
															ButtonSend += remoteHost + ":" + remotePort + ":";

														}
														ButtonSend += xmlParser.XmlGetLearnedCode(DeviceName, ButtonName);
													}
												}
											}
											// The "#2" suffix and the '~' replacement follow the
											// same rules as the macro loop, and are tested against
											// the type's stored case.
											if ((buttonFullType.Contains("ir")) && (!(buttonFullType.Contains("irc2"))) && ButtonSend.IndexOf('#') < 0) {
												sb2.Append(ButtonSend.TrimEnd('|').Replace("~", "=_=") + "#2");
											} else {
												sb2.Append(ButtonSend.TrimEnd('|').Replace("~", "=_="));
											}
										}
									}
								}
							}
						}
						// Trailing '|' are trimmed from the assembled press/release string before
						// it becomes the test code.
						service.TestCode = sb2.ToString().TrimEnd('|');
					}
					// A test string that is blank after trimming shows an error and nothing is
					// run.
					if (service.TestCode.Trim() == "") {
						MessageBox.Show("No command found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					} else {
						
						if ((service.TestCode != null) && (service.TestCode != "")) {
                            // The button's repeat setting is copied onto the service before the
                            // command runs.
                            service.IrRepeat = currentButton.Repeat;
                            String val = service.ExecuteIrCommand(false, false);
                            if ((val != null) && (val != "")) {
                                // The reply is split on '|'. Items containing '^' are listed as
                                // "name: image", and the rest are listed as they are.
                                // "Power^on.png|OK" is shown as "Feedback:", a blank line, "Power:
                                // on.png" and "OK".
                                String[] vals = val.Split(new char[] { '|' });
                                String txt = "Feedback:\r\n\r\n";
                                foreach (String v in vals) {
                                    if (v.Contains("^")) {
                                        String buttonName = v.Substring(0, v.IndexOf('^'));
                                        String buttonImage = v.Substring(v.IndexOf('^') + 1);
                                        txt += buttonName + ": " + buttonImage + "\r\n";
                                    } else {
                                        txt += v + "\r\n";
                                    }
                                }
                                MessageBox.Show(txt, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
						} else {
							MessageBox.Show("No command found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
					// Sockets opened by the service are closed: every RemoteSocket in rsockDict
					// when it has entries, otherwise the single rsock. Any exception here,
					// including a null rsockDict, is swallowed so cleanup never shows a message.
					try {
						if (service.rsockDict.Count > 0) {
							foreach (Object o in service.rsockDict.Values) {
							    ((RemoteSocket)o).CloseSocket();
							}
							service.rsockDict = null;
						} else {
							if (service.rsock != null) {
								service.rsock.CloseSocket();
								service.rsock = null;
							}
						}
					} catch {

					}
					// The service reference is dropped after its sockets have been closed above.
					service = null;

				} else if (buttonType.ToLower().StartsWith("ir")) {

					// IR buttons flatten macros with the same rules as the macro branch. A code
					// that is not a macro is passed to the service unchanged, and the feedback
					// updates buttons on the layout rather than being listed.
					Service service = new Service();
					String code = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);					
					if (code.StartsWith("[{macrostart}")) {
						StringBuilder sb = new StringBuilder();
						
						ArrayList usedMacros = new ArrayList();
						usedMacros.Add(currentButton.ButtonName + " [" + currentButton.DeviceName + "]");
						// As in the macro branch, usedMacros starts with this button's key, and
						// the normalised body is rewrapped and cut between the first '}' and
						// "{macroend}".
						String macrocmd1 = "{macrostart}" + xmlParser.normalizeMacro(code, ref usedMacros).TrimEnd('|') + "{macroend}";
						String macrocmd = macrocmd1.Substring(macrocmd1.IndexOf("}") + 1, macrocmd1.IndexOf("{macroend}") - macrocmd1.IndexOf("}") - 1);
						String[] cmds = macrocmd.Split(new String[] { "}|{" }, StringSplitOptions.None);

						for (int i = 0; i < cmds.Length; i++) {
							String cmd = cmds[i].TrimEnd('^').TrimStart('{').TrimEnd('}').TrimEnd('^');
							// The repeat-count, marker and separator rules below are the same as
							// in the macro branch, including that a '`' or '~' suppresses the next
							// '|'.
							if (cmd.StartsWith("! (")) {
								int num = 1;
								try {
									num = Int32.Parse(cmd.Split('(')[1].Split(')')[0]);
									for (int y = 0; y < num; y++) {
										if (cmd.EndsWith("X")) {
											sb.Append("»");
										} else {
											sb.Append("~");
										}
									}
								} catch {

								}
								continue;
							}
							if (cmd.StartsWith(". (")) {
								int num = 1;
								try {
									num = Int32.Parse(cmd.Split('(')[1].Split(')')[0]);
									for (int y = 0; y < num; y++) {
										if (cmd.EndsWith("X")) {
											sb.Append("«");
										} else {
											sb.Append("`");
										}
									}
								} catch {

								}
								continue;
							}
							if (cmd.StartsWith("!")) {
								if (cmd.EndsWith("X")) {
									sb.Append("»");
								} else {
									sb.Append("~");
								}
							} else {
								if (cmd.StartsWith(".")) {
									if (cmd.EndsWith("X")) {
										sb.Append("«");
									} else {
										sb.Append("`");
									}
								} else {
									if (cmd.IndexOf('[') > 0) {
										if ((sb.ToString() != "") && ((!sb.ToString().EndsWith("`")) && (!sb.ToString().EndsWith("~")))) {
											sb.Append("|");
										}
										String DeviceName = cmd.Substring(cmd.IndexOf('[') + 1).TrimEnd(']');
										String ButtonName = cmd.Substring(0, cmd.IndexOf(" ["));
										String ButtonSend = "";
										String buttonFullType = xmlParser.XmlGetButtonType(DeviceName, ButtonName);
										if (buttonFullType.ToLower() != "link") {
											ButtonSend = "[" + buttonFullType + "]";
											if (buttonFullType.ToLower().StartsWith("http")) {

												// HTTP entries built in this loop carry no "[props]"
												// suffix, unlike the macro and press/release loops.
												String httpMethod = xmlParser.XmlGetButtonHttpMethod(DeviceName, ButtonName);
												String protocol = "http";
												if (httpMethod.EndsWith("$")) {
													protocol = "https";
												}
												ButtonSend += httpMethod.Replace("$", "") + ":" + protocol + "://" + xmlParser.XmlGetButtonHttpHost(DeviceName, ButtonName) + ":" + xmlParser.XmlGetButtonHttpPort(DeviceName, ButtonName) + "/" + xmlParser.XmlGetLearnedCode(DeviceName, ButtonName).TrimStart('/');

											} else {
												if (buttonFullType.ToLower().StartsWith("url")) {
													ButtonSend += xmlParser.XmlGetLearnedCode(DeviceName, ButtonName);
												} else {
													// IRC2 entries inside an IR macro are resolved
													// against xmlParser.irc2 exactly as in the macro
													// branch.
													if (buttonFullType.ToLower().StartsWith("irc2")) {

														String device = cmd.Split(']')[1].Trim().Replace("]", "");
														String button = cmd.Split('[')[0].Trim();
														foreach (IRC2Wrapper.IRCDevice idev in xmlParser.irc2.Devices) {
															if (idev.Name == device.Replace("[IRC2]", "").TrimStart()) {
																foreach (IRC2Wrapper.IRCButton ibut in idev.Buttons) {
																	if (ibut.ShortName == button) {
																		ButtonSend += idev.Name + "^" + ibut.Name;
																		break;
																	}
																}
															}
														}

													} else {
														if (buttonFullType.ToLower().StartsWith("et")) {
															String remoteHostName = xmlParser.XmlGetButtonRemoteHostName(DeviceName, ButtonName);
															String serverProtocol = xmlParser.XmlGetIPServerProtocol("event", remoteHostName);
															String remoteHost = xmlParser.XmlGetButtonRemoteHost(DeviceName, ButtonName);
															String remotePort = xmlParser.XmlGetButtonRemotePort(DeviceName, ButtonName);
															ButtonSend += (serverProtocol.ToLower() == "udp" ? "UDP%" : "") + remoteHost + ":" + remotePort + ":";

														} else if (buttonFullType.ToLower().StartsWith("trans")) {
															String remoteHostName = xmlParser.XmlGetButtonRemoteHostName(DeviceName, ButtonName);
															String serverProtocol = xmlParser.XmlGetIPServerProtocol("trans", remoteHostName);
															String remoteHost = xmlParser.XmlGetButtonRemoteHost(DeviceName, ButtonName);
															String remotePort = xmlParser.XmlGetButtonRemotePort(DeviceName, ButtonName);
															ButtonSend += (serverProtocol.ToLower() == "udp" ? "UDP%" : "") + remoteHost + ":" + remotePort + ":";

														} else if (buttonFullType.ToLower().StartsWith("gc")) {
															String remoteHost = xmlParser.XmlGetButtonGCHost(DeviceName, ButtonName);
															String remotePort = xmlParser.XmlGetButtonGCPort(DeviceName, ButtonName);
															if (remoteHost.StartsWith("itach:") || remoteHost.StartsWith("gc100:")) {
																remoteHost = remoteHost.Substring(remoteHost.IndexOf(":") + 1);
															}
															ButtonSend += remoteHost + ":" + remotePort + ":";

														}
														ButtonSend += xmlParser.XmlGetLearnedCode(DeviceName, ButtonName);
													}
												}
											}
											// "#2" is added to "ir" types that lack a '#', and '~'
											// becomes "=_=", matching the other loops.
											if ((buttonFullType.Contains("ir")) && (!(buttonFullType.Contains("irc2"))) && ButtonSend.IndexOf('#') < 0) {
												sb.Append(ButtonSend.TrimEnd('|').Replace("~", "=_=") + "#2");
											} else {
												sb.Append(ButtonSend.TrimEnd('|').Replace("~", "=_="));
											}
										}
									}
								}
							}														
						}
					
						service.TestCode = sb.ToString().TrimEnd('|');
					} else {
						// A plain learned code is tested as it is, with no '~' replacement and no
						// "#2" suffix added.
						service.TestCode = code;
					}
					
					if (service.TestCode.Trim() == "") {
						MessageBox.Show("No command found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					} else {
						
						if ((service.TestCode != null) && (service.TestCode != "")) {
							service.IrRepeat = currentButton.Repeat;
							// ExecuteIrCommand returns '|'-separated feedback. Each item is
							// handled on its own below.
							String val = service.ExecuteIrCommand(false, false);
							if ((val != null) && (val != "")) {
								String[] vals = val.Split(new char[] { '|' });
								// An item with '^' sets the Text of the first ImageButton in
								// currentDeviceLayout whose ButtonName matches. "Vol^vol50.png"
								// sets button "Vol" to "vol50.png". The comparison uses the exact
								// type, so controls derived from ImageButton are skipped. Items
								// without '^' each get their own message box.
								foreach (String v in vals) {
									if (v.Contains("^")) {
										String buttonName = v.Substring(0, v.IndexOf('^'));
                                        String buttonImage = v.Substring(v.IndexOf('^') + 1);
                                        foreach (System.Windows.Forms.Control c in currentDeviceLayout.Controls) {
											if ((c.GetType() == typeof(ImageButton))) {
												if (((ImageButton)c).ButtonName == buttonName) {
													((ImageButton)c).Text = buttonImage;
													break;
                                                }
                                            }
                                        }
									} else {
										MessageBox.Show("Feedback:\r\n" + v, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
									}
								}
							}
						} else {
							MessageBox.Show("No command found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
					// Cleanup closes the service's sockets the same way as the macro branch, with
					// every exception swallowed.
					try {
						if (service.rsockDict.Count > 0) {
							foreach (Object o in service.rsockDict.Values) {
								((RemoteSocket)o).CloseSocket();
							}
							service.rsockDict = null;
						} else {
							if (service.rsock != null) {
								service.rsock.CloseSocket();
								service.rsock = null;
							}
						}
					} catch {

					}
					service = null;

                } else if (buttonType.ToLower().StartsWith("cmd")) {
                    
                    // Command buttons hand the learned code to ExecuteCommand. The first argument
                    // is true when the resolved type contains '<'. The result is not read, so
                    // nothing is shown on success.
                    Service service = new Service();
                    service.TestCode = xmlParser.XmlGetLearnedCode(currentButton.DeviceName,currentButton.ButtonName);
     
                    if ((service.TestCode != null) && (service.TestCode != "")) {

                    service.ExecuteCommand(buttonType.Contains("<"), false);
                    } else {
                        MessageBox.Show("No command found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }

                 } else if (buttonType.ToLower().StartsWith("ahk")) {

                    // Script buttons pass the learned code to ExecuteAHK. The flag comes from
                    // currentButton.ButtonType ending in '<', so this branch needs that property
                    // to be non-null even though the type lookup above allows null.
                    Service service = new Service();
                    service.TestCode = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);

                    if ((service.TestCode != null) && (service.TestCode != ""))
                    {

                        String r = service.ExecuteAHK(currentButton.ButtonType.EndsWith("<"), false);

                        // A reply is only applied when it contains '^'. With '|' each item is
                        // split into name and image; an item without '^' throws on the [1] index
                        // and ends in the outer catch. Without '|', the whole reply is a single
                        // pair.
                        if ((r != null) && (r != "") && r.Contains("^")) {
                            if (r.Contains("|")) {
                                foreach (String v in r.Split('|')) {
                                    String buttonName = v.Split('^')[0];
                                    String buttonImage = v.Split('^')[1];
                                    foreach (System.Windows.Forms.Control c in currentDeviceLayout.Controls) {
                                        if ((c.GetType() == typeof(ImageButton))) {
                                            if (((ImageButton)c).ButtonName == buttonName) {
                                                ((ImageButton)c).Text = buttonImage;
                                                break;
                                            }
                                        }
                                    }
                                }
                            } else {
                                String buttonName = r.Split('^')[0];
                                String buttonImage = r.Split('^')[1];
                                foreach (System.Windows.Forms.Control c in currentDeviceLayout.Controls) {
                                    if ((c.GetType() == typeof(ImageButton))) {
                                        if (((ImageButton)c).ButtonName == buttonName) {
                                            ((ImageButton)c).Text = buttonImage;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    } else {
                        // An empty learned code shows a warning instead of running anything.
                        MessageBox.Show("No AutoHotKey script found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                } else if (buttonType.ToLower().StartsWith("listen")) {
                    // A non-empty RemoteHost on the button selects the button's stored host and
                    // port. Otherwise elements 1 and 2 of the default "fblistener" server entry
                    // are used.
                    String remoteHost = currentButton.RemoteHost != ""? xmlParser.XmlGetButtonRemoteHost(currentButton.DeviceName, currentButton.ButtonName) : xmlParser.XmlGetDefaultIPServerForType("fblistener")[1];
                    String remotePort = currentButton.RemoteHost != ""? xmlParser.XmlGetButtonRemotePort(currentButton.DeviceName, currentButton.ButtonName) : xmlParser.XmlGetDefaultIPServerForType("fblistener")[2];
                    String remoteHostName = xmlParser.XmlGetButtonRemoteHostName(currentButton.DeviceName, currentButton.ButtonName);
                    // The datagram's destination is built from this broadcast address together
                    // with remotePort.
                    String protocol = "255.255.255.255";
                    if (remoteHostName != null || remoteHostName != "") {
                        String serverProtocol = xmlParser.XmlGetIPServerProtocol("fblistener", remoteHostName).ToUpper();
                    }
                    
                    UdpClient sendRequestClient = new UdpClient();

                    // IPAddress.Parse handles a literal address. If parsing or connecting fails,
                    // the string overload is tried so a host name can be resolved. A second
                    // failure is rethrown to the outer catch.
                    try {
                        sendRequestClient.Connect(new IPEndPoint(IPAddress.Parse(protocol), Convert.ToInt32(remotePort)));
                    } catch {
                        // catch DNS resolve name
                        try {
                            sendRequestClient.Connect(protocol, Convert.ToInt32(remotePort));
                        } catch (Exception ex) {
                            throw ex;
                        }
                    }
                    // Broadcast is enabled on the client before anything is sent.
                    sendRequestClient.EnableBroadcast = true;

                    string requestData = "BROADCAST TEST";
                    byte[] sendBytes;

                    // The fixed text "BROADCAST TEST" is encoded as UTF-8. It is sent once and no
                    // reply is awaited or shown.
                    sendBytes = Encoding.UTF8.GetBytes(requestData);


                    sendRequestClient.Send(sendBytes, sendBytes.Length);

                } else if (buttonType.ToLower().StartsWith("et")) {
                    // Like the listener, a non-empty RemoteHost picks the button's own host and
                    // port. Otherwise elements 1 and 2 of the default "event" server entry are
                    // used.
                    String remoteHost = currentButton.RemoteHost != ""? xmlParser.XmlGetButtonRemoteHost(currentButton.DeviceName, currentButton.ButtonName) : xmlParser.XmlGetDefaultIPServerForType("event")[1];
                    String remotePort = currentButton.RemoteHost != ""? xmlParser.XmlGetButtonRemotePort(currentButton.DeviceName, currentButton.ButtonName) : xmlParser.XmlGetDefaultIPServerForType("event")[2];
                    String remoteHostName = xmlParser.XmlGetButtonRemoteHostName(currentButton.DeviceName, currentButton.ButtonName);
				    String serverProtocol = "TCP";
				    // The protocol comes from the named event server and is uppercased so it can
				    // be compared with "UDP". The "TCP" default is replaced by whatever the lookup
				    // returns.
				    if (remoteHostName != null || remoteHostName != "") {
					    serverProtocol = xmlParser.XmlGetIPServerProtocol("event", remoteHostName).ToUpper();
				    }


                    String EventTriggerCmd = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);



				    // An empty learned code shows a warning. Otherwise the suffix picks the
				    // terminator: "\/n", "\/r" or "\/rn" are turned into LF, CR or CRLF wherever
				    // they occur, a trailing "\//" is removed so no terminator is sent, and any
				    // other code gets "\n" appended. "ping" becomes "ping" plus LF.
				    if (EventTriggerCmd != "") {
					    // The suffix checks do not clash: a code ending in "\/rn" does not end in
					    // "\/n" or "\/r", so it reaches its own case.
					    if (EventTriggerCmd.EndsWith("\\/n")) {
							EventTriggerCmd = EventTriggerCmd.Replace("\\/n", "\n");
						} else if (EventTriggerCmd.EndsWith("\\/r")) {
						    EventTriggerCmd = EventTriggerCmd.Replace("\\/r", "\r");
					    } else if (EventTriggerCmd.EndsWith("\\/rn")) {
						    EventTriggerCmd = EventTriggerCmd.Replace("\\/rn", "\r\n");
						} else if (EventTriggerCmd.EndsWith("\\//")) {
							EventTriggerCmd = EventTriggerCmd.Replace("\\//", "");
						} else {
						    EventTriggerCmd += "\n";
					    }
					    // Over UDP the event is sent through UDPClient.Send and no reply is read.
					    // Any other protocol value goes over a RemoteSocket.
					    if (serverProtocol == "UDP") {
						    UDPClient c1 = new UDPClient();
						    c1.Send(remoteHost, Convert.ToInt32(remotePort), EventTriggerCmd);
					    } else {
                            RemoteSocket rsock = new RemoteSocket(remoteHost, remotePort);
                            // A socket that fails to open is set to null, so nothing is sent and
                            // no message appears.
                            if ((rsock != null) && (!(rsock.OpenSocket(true, false, false)))) {
                                rsock = null;
                            }
                            if (rsock != null) {
                                try {

                                        // The second argument is true when the stored type ends in
                                        // '<'. The reply is then handled with the name^image
                                        // rules.
                                        String r = rsock.SendRemoteEvent(EventTriggerCmd, currentButton.ButtonType.EndsWith("<"));
                                        if ((r != null) && (r != "") && r.Contains("^")) {
                                            if (r.Contains("|")) {
                                                foreach (String v in r.Split('|')) {
                                                    if (v.Contains("^")) {
                                                        String buttonName = v.Split('^')[0];
                                                        String buttonImage = v.Split('^')[1];
                                                        foreach (System.Windows.Forms.Control c in currentDeviceLayout.Controls) {
                                                            if ((c.GetType() == typeof(ImageButton))) {
                                                                if (((ImageButton)c).ButtonName == buttonName) {
                                                                    // An image value containing "[@]" is split: the text
                                                                    // before it becomes the button Text and the text
                                                                    // after it is shown in a message.
                                                                    // "Vol^50[@]vol50.png" sets "50" and reports
                                                                    // "vol50.png".
                                                                    if (buttonImage.Contains("[@]")) {
                                                                        ((ImageButton)c).Text = buttonImage.Substring(0, buttonImage.IndexOf("[@]"));
                                                                        MessageBox.Show("Button image for \"" + buttonName + "\" will be\nupdated to:\n\n" + buttonImage.Substring(buttonImage.IndexOf("[@]") + 3), "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                                        break;
                                                                    }
                                                                    ((ImageButton)c).Text = buttonImage;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            } else {
                                                // Without '|' the whole reply is one name^image
                                                // pair. The earlier Contains("^") check guarantees
                                                // that the split has a second element.
                                                String buttonName = r.Split('^')[0];
                                                String buttonImage = r.Split('^')[1];
                                                foreach (System.Windows.Forms.Control c in currentDeviceLayout.Controls) {
                                                    if ((c.GetType() == typeof(ImageButton))) {
                                                        if (((ImageButton)c).ButtonName == buttonName) {
                                                            if (buttonImage.Contains("[@]")) {
                                                                ((ImageButton)c).Text = buttonImage.Substring(0, buttonImage.IndexOf("[@]"));
                                                                MessageBox.Show("Button image for \"" + buttonName + "\" will be\nupdated to:\n\n" + buttonImage.Substring(buttonImage.IndexOf("[@]") + 3), "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                                break;
                                                            }
                                                            ((ImageButton)c).Text = buttonImage;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                        } else if ((r != null) && (r != "")) {
                                            // A reply with no '^' is shown verbatim as feedback.
                                            MessageBox.Show("Feedback = " + r, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }

                                    // On success the socket is closed here. The catch below also
                                    // closes it after showing the error, so the socket is not left
                                    // open on either path.
                                    rsock.CloseSocket();
                                    rsock = null;
                                } catch (Exception ex) {
                                    MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    rsock.CloseSocket();
                                    rsock = null;
                                }
                            }
					    }
				    } else {
					    MessageBox.Show("No EventTrigger command found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				    }

                } else if (buttonType.ToLower().StartsWith("trans")) {
                    // Transfer buttons pick host and port like event buttons, using the "trans"
                    // default entry when RemoteHost is empty.
                    String remoteHost = currentButton.RemoteHost != "" ? xmlParser.XmlGetButtonRemoteHost(currentButton.DeviceName, currentButton.ButtonName) : xmlParser.XmlGetDefaultIPServerForType("trans")[1];
                    String remotePort = currentButton.RemoteHost != "" ? xmlParser.XmlGetButtonRemotePort(currentButton.DeviceName, currentButton.ButtonName) : xmlParser.XmlGetDefaultIPServerForType("trans")[2];
                    // The server name comes from the transfer-specific lookup, and its protocol is
                    // read from the "trans" category.
                    String remoteHostName = xmlParser.XmlGetButtonTransHostName(currentButton.DeviceName, currentButton.ButtonName);
                    String serverProtocol = "TCP";
                    if (remoteHostName != null || remoteHostName != "") {
                        serverProtocol = xmlParser.XmlGetIPServerProtocol("trans", remoteHostName).ToUpper();
                    }

                    String ServiceTriggerCmd = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);



                    // Terminator handling is the same as for event commands: suffix escapes are
                    // turned into line endings, "\//" is removed, and "\n" is appended by default.
                    if (ServiceTriggerCmd != "") {
                        if (ServiceTriggerCmd.EndsWith("\\/n")) {
                            ServiceTriggerCmd = ServiceTriggerCmd.Replace("\\/n", "\n");
                        } else if (ServiceTriggerCmd.EndsWith("\\/r")) {
                            ServiceTriggerCmd = ServiceTriggerCmd.Replace("\\/r", "\r");
                        } else if (ServiceTriggerCmd.EndsWith("\\/rn")) {
                            ServiceTriggerCmd = ServiceTriggerCmd.Replace("\\/rn", "\r\n");
                        } else if (ServiceTriggerCmd.EndsWith("\\//")) {
                            ServiceTriggerCmd = ServiceTriggerCmd.Replace("\\//", "");
                        } else {
                            ServiceTriggerCmd += "\n";
                        }
                        if (serverProtocol == "UDP") {
                            UDPClient c1 = new UDPClient();

                            // Over UDP a reply is awaited through SendWithResponse and then
                            // handled with the same name^image and "[@]" rules as the socket path.
                            String r = c1.SendWithResponse(remoteHost, Convert.ToInt32(remotePort), ServiceTriggerCmd);
                            if ((r != null) && (r != "") && r.Contains("^")) {
                                if (r.Contains("|")) {
                                    foreach (String v in r.Split('|')) {
                                        if (v.Contains("^")) {
                                            String buttonName = v.Split('^')[0];
                                            String buttonImage = v.Split('^')[1];
                                            foreach (System.Windows.Forms.Control c in currentDeviceLayout.Controls) {
                                                if ((c.GetType() == typeof(ImageButton))) {
                                                    if (((ImageButton)c).ButtonName == buttonName) {
                                                        if (buttonImage.Contains("[@]")) {
                                                            ((ImageButton)c).Text = buttonImage.Substring(0, buttonImage.IndexOf("[@]"));
                                                            MessageBox.Show("Button image for \"" + buttonName + "\" will be\nupdated to:\n\n" + buttonImage.Substring(buttonImage.IndexOf("[@]") + 3), "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                            break;
                                                        }
                                                        ((ImageButton)c).Text = buttonImage;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                } else {
                                    String buttonName = r.Split('^')[0];
                                    String buttonImage = r.Split('^')[1];
                                    foreach (System.Windows.Forms.Control c in currentDeviceLayout.Controls) {
                                        if ((c.GetType() == typeof(ImageButton))) {
                                            if (((ImageButton)c).ButtonName == buttonName) {
                                                if (buttonImage.Contains("[@]")) {
                                                    ((ImageButton)c).Text = buttonImage.Substring(0, buttonImage.IndexOf("[@]"));
                                                    MessageBox.Show("Button image for \"" + buttonName + "\" will be\nupdated to:\n\n" + buttonImage.Substring(buttonImage.IndexOf("[@]") + 3), "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    break;
                                                }
                                                ((ImageButton)c).Text = buttonImage;
                                                break;
                                            }
                                        }
                                    }
                                }

                            } else if ((r != null) && (r != "")) {
                                MessageBox.Show("Feedback = " + r, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        } else {
                            RemoteSocket rsock = new RemoteSocket(remoteHost, remotePort);
                            // A TCP socket that fails to open is set to null, so the test ends
                            // silently.
                            if ((rsock != null) && (!(rsock.OpenSocket(true, false, false)))) {
                                rsock = null;
                            }
                            if (rsock != null) {
                                try {

                                    // "ASCI" is sent first and its reply ignored. The command is
                                    // sent afterwards on the same socket.
                                    rsock.SendRemoteEvent("ASCI", false, false, true);

                                    // Commands starting with "snd", other than those starting with
                                    // "sndccf", get an "A" prefix: "sndir 1" becomes "Asndir 1".
                                    // The terminator was already appended above, so it stays at
                                    // the end.
                                    if (ServiceTriggerCmd.StartsWith("snd") && !(ServiceTriggerCmd.StartsWith("sndccf"))) {
                                        ServiceTriggerCmd = "A" + ServiceTriggerCmd;
                                    }

                                    // The reply flag again comes from the stored type ending in
                                    // '<'. The two trailing arguments differ from the event
                                    // branch.
                                    String r = rsock.SendRemoteEvent(ServiceTriggerCmd, currentButton.ButtonType.EndsWith("<"), false, true);

                                     if ((r != null) && (r != "") && r.Contains("^")) {
                                        if (r.Contains("|")) {
                                            foreach (String v in r.Split('|')) {
                                                if (v.Contains("^")) {
                                                    String buttonName = v.Split('^')[0];
                                                    String buttonImage = v.Split('^')[1];
                                                    foreach (System.Windows.Forms.Control c in currentDeviceLayout.Controls) {
                                                        if ((c.GetType() == typeof(ImageButton))) {
                                                            if (((ImageButton)c).ButtonName == buttonName) {
                                                                if (buttonImage.Contains("[@]")) {
                                                                    ((ImageButton)c).Text = buttonImage.Substring(0, buttonImage.IndexOf("[@]"));
                                                                    MessageBox.Show("Button image for \"" + buttonName + "\" will be\nupdated to:\n\n" + buttonImage.Substring(buttonImage.IndexOf("[@]") + 3), "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                                    break;
                                                                }
                                                                ((ImageButton)c).Text = buttonImage;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        } else {
                                            String buttonName = r.Split('^')[0];
                                            String buttonImage = r.Split('^')[1];
                                            foreach (System.Windows.Forms.Control c in currentDeviceLayout.Controls) {
                                                if ((c.GetType() == typeof(ImageButton))) {
                                                    if (((ImageButton)c).ButtonName == buttonName) {
                                                        if (buttonImage.Contains("[@]")) {
                                                            ((ImageButton)c).Text = buttonImage.Substring(0, buttonImage.IndexOf("[@]"));
                                                            MessageBox.Show("Button image for \"" + buttonName + "\" will be\nupdated to:\n\n" + buttonImage.Substring(buttonImage.IndexOf("[@]") + 3), "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                            break;
                                                        }
                                                        ((ImageButton)c).Text = buttonImage;
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                    } else if ((r != null) && (r != "")) {
                                        MessageBox.Show("Feedback = " + r, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }

                                    // The socket is closed on success, and the catch closes it
                                    // after showing the error.
                                    rsock.CloseSocket();
                                    rsock = null;
                                } catch (Exception ex) {
                                    MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    rsock.CloseSocket();
                                    rsock = null;
                                }
                            }
                        }
                    } else {
                        MessageBox.Show("No EventTrigger command found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                } else if (buttonType.ToLower().StartsWith("gc")) {
                    // Host and port come from the button's own socket-device fields when
                    // RemoteHost is set. Otherwise elements 1 and 2 of the default "gc" server
                    // entry are used.
                    String remoteHost = currentButton.RemoteHost != "" ? xmlParser.XmlGetButtonGCHost(currentButton.DeviceName, currentButton.ButtonName) : xmlParser.XmlGetDefaultIPServerForType("gc")[1];
                    String remotePort = currentButton.RemoteHost != "" ? xmlParser.XmlGetButtonGCPort(currentButton.DeviceName, currentButton.ButtonName) : xmlParser.XmlGetDefaultIPServerForType("gc")[2];
                    // As in the macro builder, a recognised prefix before the first colon is
                    // removed from the host.
                    if (remoteHost.StartsWith("itach:") || remoteHost.StartsWith("gc100:")) {
                        remoteHost = remoteHost.Substring(remoteHost.IndexOf(":") + 1);
                    }
                    // The socket is opened before the learned code is read. A failed open sets it
                    // to null, and the send below is then skipped without a message.
                    RemoteSocket rsock = new RemoteSocket(remoteHost, remotePort);
				    if ((rsock != null) && (!(rsock.OpenSocket(true, false, false)))) {
					    rsock = null;
				    }
                    String gcCmd = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);
				    if (gcCmd != "") {
					    if (gcCmd.EndsWith("\\/n")) {
						    gcCmd = gcCmd.Replace("\\/n", "\n");
					    } else if (gcCmd.EndsWith("\\/r")) {
						    gcCmd = gcCmd.Replace("\\/r", "\r");
					    } else if (gcCmd.EndsWith("\\/rn")) {
						    gcCmd = gcCmd.Replace("\\/rn", "\r\n");
					    } else if (gcCmd.EndsWith("\\//")) {
						    gcCmd = gcCmd.Replace("\\//", "");
					    } else {
						    // Unlike event and transfer commands, a code with no suffix escape
						    // gets "\r" appended here.
						    gcCmd += "\r";
					    }
					    if (rsock != null) {
						    try {
							    // Any non-empty reply is shown as it is, with no name^image
							    // handling.
							    String r = rsock.SendRemoteEvent(gcCmd, currentButton.ButtonType.EndsWith("<"), true, false);
							    if (r != null && r != "") {
								    MessageBox.Show(r, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							    }
                                // The UI thread waits one second after the send before the socket
                                // is closed.
                                System.Threading.Thread.Sleep(1000);
							    rsock.CloseSocket();
							    rsock = null;
						    } catch (Exception ex) {
							    MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							    rsock.CloseSocket();
							    rsock = null;
						    }
					    }
				    } else {
					    // An empty learned code shows a warning. The socket opened above is not
					    // used on this path.
					    MessageBox.Show("No Global Caché command found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }

                } else if (buttonType.ToLower().StartsWith("http")) {
                
                    // Every exception in the HTTP branch, including timeouts and error statuses,
                    // is shown by this inner catch rather than the outer one.
                    try {
                        // Properties are refreshed from the configuration only when a non-empty
                        // string is found; otherwise the button keeps the Properties it already
                        // had. Entries are separated by "[~]", and empty entries are dropped.
                        String propsStr = xmlParser.XmlGetButtonProps(xmlParser.ActivityName, xmlParser.LocationName, currentButton.deviceName, currentButton.ButtonName);
                        if (propsStr != "") {
                            currentButton.Properties = propsStr.Split(new String[] { "[~]" }, StringSplitOptions.RemoveEmptyEntries);
                        }

                        // Leading '/' are trimmed because a '/' is always inserted between
                        // "host:port" and the command.
                        String HttpCmd = xmlParser.XmlGetButtonHttpRequestCommand(currentButton.DeviceName, currentButton.ButtonName).TrimStart('/');
                        String HttpMethod = xmlParser.XmlGetButtonHttpMethod(currentButton.DeviceName, currentButton.ButtonName);
                        String webRequestBuffer = HttpCmd;
                        String dataString = "";
                        if (HttpCmd != "") {
                            String protocol = "http";
                            if (HttpMethod.EndsWith("$")) {
                                protocol = "https";
                            }
                            HttpWebRequest HttpWReq = null;
                            // For GET, "[?]" becomes a real '?' in the URL. For other methods the
                            // text after "[?]" becomes the body and only the part before it forms
                            // the path: "set[?]v=1" with POST gives path "set" and body "v=1".
                            // StartsWith lets "GET$" match too.
                            if (HttpMethod.StartsWith("GET")) {
                                HttpWReq = (HttpWebRequest)WebRequest.Create(protocol + "://" + xmlParser.XmlGetButtonHttpHost(currentButton.DeviceName, currentButton.ButtonName) + ":" + xmlParser.XmlGetButtonHttpPort(currentButton.DeviceName, currentButton.ButtonName) + "/" + HttpCmd.Replace("[?]", "?"));
                                HttpWReq.Method = HttpMethod.Replace("$", "");
                            } else {
                                if (HttpCmd.Contains("[?]")) {
                                    webRequestBuffer = HttpCmd.Substring(0, HttpCmd.IndexOf("[?]"));
                                    dataString = HttpCmd.Substring(HttpCmd.IndexOf("[?]") + 3);
                                }
                                HttpWReq = (HttpWebRequest)WebRequest.Create(protocol + "://" + xmlParser.XmlGetButtonHttpHost(currentButton.DeviceName, currentButton.ButtonName) + ":" + xmlParser.XmlGetButtonHttpPort(currentButton.DeviceName, currentButton.ButtonName) + "/" + webRequestBuffer);
                                HttpWReq.Method = HttpMethod.Replace("$", "");
                            }
                            // KeepAlive starts as true and can be changed by a header entry below.
                            HttpWReq.KeepAlive = true;
                        
                            
                            if ((currentButton.Properties != null) && (currentButton.Properties.Length > 0)) {
                                foreach (String v in currentButton.Properties) {
                            
                                    // Each property has the form "name[~~]value", and only entries
                                    // with two non-empty parts are used. Names are compared in
                                    // lower case, so "HttpHeaders" also matches.
                                    if (v.Split(new String[] { "[~~]" }, StringSplitOptions.RemoveEmptyEntries).Length > 1) {
                                        if (v.Split(new String[] { "[~~]" }, StringSplitOptions.RemoveEmptyEntries)[0].ToLower() == "httpheaders") {
                                            // The header list is '^'-separated "name=value" pairs.
                                            // Headers that HttpWebRequest exposes as properties
                                            // are set through those properties, because adding
                                            // them through Headers.Add throws; everything else
                                            // goes to Headers. Pairs without '=' are skipped.
                                            String[] headers = v.Split(new String[] { "[~~]" }, StringSplitOptions.RemoveEmptyEntries)[1].Split('^');
                                            foreach (String h in headers) {
                                                if (h.Contains("=")) {
                                                    // Header names are trimmed and lowercased. The value
                                                    // is everything after the first '=', untrimmed, so
                                                    // "Accept=application/json" sets Accept to
                                                    // "application/json".
                                                    if (h.Split('=')[0].Trim().ToLower() == "connection" && (h.ToLower().Substring(h.IndexOf("=") + 1) == "keep-alive" || h.ToLower().Substring(h.IndexOf("=") + 1) == "keepalive")) {
                                                        HttpWReq.KeepAlive = true;
                                                    } else if (h.Split('=')[0].Trim().ToLower() == "keep-alive" || h.Split('=')[0].Trim().ToLower() == "keepalive") {
                                                        // The keep-alive value goes through
                                                        // Convert.ToBoolean, so only "true" or "false" in
                                                        // any case is accepted. Other text throws and is
                                                        // reported by the branch catch.
                                                        HttpWReq.KeepAlive = Convert.ToBoolean(h.Substring(h.IndexOf("=") + 1));
                                                    } else if (h.Split('=')[0].Trim().ToLower() == "user-agent" || h.Split('=')[0].Trim().ToLower() == "useragent") {
                                                        HttpWReq.UserAgent = h.Substring(h.IndexOf("=") + 1);
                                                    } else if (h.Split('=')[0].Trim().ToLower() == "accept") {
                                                        HttpWReq.Accept = h.Substring(h.IndexOf("=") + 1);
                                                    } else if (h.Split('=')[0].Trim().ToLower() == "content-type" || h.Split('=')[0].Trim().ToLower() == "contenttype") {
                                                        HttpWReq.ContentType = h.Substring(h.IndexOf("=") + 1);
                                                    } else if (h.Split('=')[0].Trim().ToLower() == "content-length" || h.Split('=')[0].Trim().ToLower() == "contentlength") {
                                                        // Content-Length is parsed as Int32 and then
                                                        // widened. For POST and PUT it is overwritten below
                                                        // by the body's byte count.
                                                        HttpWReq.ContentLength = (long)Convert.ToInt32(h.Substring(h.IndexOf("=") + 1));
                                                    } else if (h.Split('=')[0].Trim().ToLower() == "expect") {
                                                        HttpWReq.Expect = h.Substring(h.IndexOf("=") + 1);
                                                    } else if (h.Split('=')[0].Trim().ToLower() == "referer") {
                                                        HttpWReq.Referer = h.Substring(h.IndexOf("=") + 1);
                                                    } else if (h.Split('=')[0].Trim().ToLower() == "tansferencoding") {
                                                        HttpWReq.TransferEncoding = h.Substring(h.IndexOf("=") + 1);
                                                    } else {
                                                        // Any other name is added as a custom header, with
                                                        // the name trimmed and the value taken as it is.
                                                        HttpWReq.Headers.Add(h.Split('=')[0].Trim(), h.Substring(h.IndexOf("=") + 1));    
                                                    }                                                    
                                                }
                                            }
                                            // break stops at the first "httpheaders" entry, so
                                            // properties after it, including any "httpauth" entry,
                                            // are not read.
                                            break;
                                        } else if (v.Split(new String[] { "[~~]" }, StringSplitOptions.RemoveEmptyEntries)[0].ToLower() == "httpauth" && v.Split(new String[] { "[~~]" }, StringSplitOptions.RemoveEmptyEntries)[1].Contains(":")) {
                                            HttpWReq.PreAuthenticate = true;
                                            String[] login = v.Split(new String[] { "[~~]" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(':');
                                            NetworkCredential cred = new NetworkCredential(login[0], login[1]);
                                            CredentialCache credCache = new CredentialCache();
                                            credCache.Add(HttpWReq.RequestUri, "Basic", cred);
                                            HttpWReq.Credentials = credCache;
                                        }
                                            
                                    }
                                }
                            }


                            // The timeout is 5000 ms. It is set after the properties, and none of
                            // the handled properties change it.
                            HttpWReq.Timeout = 5000;

                            
                            // POST and PUT send the body as UTF-8 without a byte-order mark, which
                            // is the StreamWriter default, so the byte count matches what is
                            // written: "v=é" is 4 bytes. With no body, ContentLength is 0. Other
                            // methods send no body even when dataString is set.
                            if (HttpMethod.StartsWith("POST") || HttpMethod.StartsWith("PUT")) {
                                if (dataString != "") {                                                
                                    HttpWReq.ContentLength = new UTF8Encoding(false).GetByteCount(dataString);
                                    
                                    StreamWriter putData = new StreamWriter(HttpWReq.GetRequestStream());
                            
                                    putData.Write(dataString);
                            
                                    putData.Close();
                                } else {
                                    HttpWReq.ContentLength = 0;
                                }
                            }
      

                            // GetResponse throws for error statuses and timeouts, and the branch
                            // catch shows the message. The status text below therefore only
                            // appears for successful responses.
                            HttpWebResponse HttpWResp = (HttpWebResponse)HttpWReq.GetResponse();
                            StreamReader HttpStreamReader = new StreamReader(HttpWResp.GetResponseStream());
                            String responseString = HttpStreamReader.ReadToEnd();
                            // Every CR and LF is removed so the feedback shows on one line. A
                            // single Replace already removes every occurrence, so each loop runs
                            // at most once.
                            while(responseString.Contains("\r")){
                                responseString = responseString.Replace("\r", "");
                            }
                            while(responseString.Contains("\n")) {
                                responseString = responseString.Replace("\n", "");
                            }

					
                            HttpStreamReader.Close();
                            HttpWResp.Close();

                            // The status description and the flattened response body are shown
                            // together in one message.
                            MessageBox.Show("Response status = " + HttpWResp.StatusDescription + "\n\nFeedback value = " + responseString, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                
                        } else {
                            // An empty request command shows a warning and no request is created.
                            MessageBox.Show("No HTTP Request found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    } catch (Exception ex) {
                        MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }

            } catch (Exception ex) {
                // Last-resort handler for the whole test: the exception message is shown and the
                // handler returns normally.
                MessageBox.Show(ex.Message, "TouchControl Server");

            }
        }

    }
}
