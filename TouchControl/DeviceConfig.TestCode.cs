/*
 * Handles DeviceConfig form events for copying a device, the button list's mouse actions, testing
 * a learned code or macro, the per-activity option checkboxes and removing an activity. The test
 * path reads the command mode from three radio buttons. It turns the selected entries into one
 * pipe-separated command string by looking up each button's type, host, port and learned code
 * through xmlParser. That string goes to a new Service as TestCode, which is run, and any feedback
 * is shown. The checkbox handlers write their state straight through xmlParser, and the activation
 * and removal handlers then rebuild the activity and location combo boxes from xmlParser queries.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Linq;
using System.Text;
using System.Web;
using System.Runtime.InteropServices;
using Ionic.Zip;
using static TouchControl.IRC2Wrapper;

namespace TouchControl
    {
    public partial class DeviceConfig : System.Windows.Forms.Form
        {
        /// <summary>
        /// Reuses the rename panel for copying: the label, the confirm button caption and the
        /// prefilled name switch to the copy wording, and the main panel and menu strip are
        /// disabled so only the panel takes input. Nothing happens when no device is selected, and
        /// only the first selected item is used.
        /// </summary>
        private void copyDeviceToolStripMenuItem_Click(object sender, EventArgs e)
            {
            if (this.lstAllDevices.SelectedItems.Count > 0)
                {
                // Items whose text starts with "[IRC2]" are refused with an error box before the
                // panel is touched.
                if (this.lstAllDevices.SelectedItems[0].Text.StartsWith("[IRC2]"))
                    {
                    MessageBox.Show("You may not copy an IRCommand2 device here. To duplicate an IRCommand2 device, use the IRCommand2 interface.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                    }
                this.lblRenameDeviceName.Text = "Copy device: " + this.lstAllDevices.SelectedItems[0].Text;
                this.btnConfirmRenameDevice.Text = "Copy";
                this.txtNewDeviceName.Text = this.lstAllDevices.SelectedItems[0].Text;
                this.txtNewDeviceName.Focus();
                this.pnlRenameDevice.BringToFront();
                this.pnlRenameDevice.Visible = true;
                this.pnlMain.Enabled = false;
                this.menuStrip1.Enabled = false;
                }
            }

        private void lstButtons_MouseDown(object sender, MouseEventArgs e)
            {
            // Set on every mouse press in the button list, whichever mouse button is used and
            // whether or not an item is selected.
            this.shouldFlashButton = true;
            }

        private void lstButtons_MouseUp(object sender, MouseEventArgs e)
            {
            // The context menu opens only for a right-button release with at least one selected
            // item; any exception while preparing or showing it is swallowed.
            try
                {
                if (this.lstButtons.SelectedItems.Count > 0 && e.Button == MouseButtons.Right)
                    {
                    // The separator and the add-all item are shown only while the designer is
                    // visible and a device is selected in lstDevices; otherwise both are hidden
                    // again, so a later opening never keeps them from an earlier one.
                    if (this.designerVisible && this.lstDevices.SelectedItems.Count > 0)
                        {
                        this.lstButtonsToolStripSeparator1.Visible = true;
                        this.addAllToolStripMenuItem.Visible = true;
                        }
                    else
                        {
                        this.lstButtonsToolStripSeparator1.Visible = false;
                        this.addAllToolStripMenuItem.Visible = false;
                        }

                    // Opens at the current screen cursor position rather than at the list
                    // coordinates carried by the mouse event.
                    this.buttonContextMenu.Show(Cursor.Position, ToolStripDropDownDirection.Default);
                    }
                }
            catch {}
            }

        /// <summary>
        /// Builds a command string from the current editor mode, sends it once through a fresh
        /// Service and reports the feedback. A raw code goes out unchanged, while a macro or a
        /// press/release pair is first expanded into button commands and pause characters. The
        /// service's sockets are closed at the end after both success and a caught exception.
        /// </summary>
        internal void btnTestCode_Click(object sender, EventArgs e)
            {
            // The macro pause count is reset to 1 and its panel hidden before any test, whichever
            // mode is selected.
            this.nudMacroPauseCount.Value = 1;
            this.pnlMacroPauseCount.Visible = false;
            Service service = new Service();
            try
                {
                // The trimmed code is written back into the text box, so the box shows exactly the
                // text that is sent.
                this.txtLearnedCode.Text = this.txtLearnedCode.Text.Trim();
                if (this.rbIRCodeType.Checked)
                    {
                    this.toolStripStatusLabel1.Text = "Transmitting code...";
                    // Update repaints the status strip now, because the send below runs on the UI
                    // thread and the label would otherwise not appear until it finished.
                    this.Update();
                    service.TestCode = this.txtLearnedCode.Text;
                    }
                else if (this.rbIRButtonMacroType.Checked)
                    {
                    // An empty macro list stops here with an error box, returning before the
                    // status reset and socket cleanup that follow the catch.
                    if (this.lstIncludedMacroButtons.Items.Count == 0)
                        {
                        MessageBox.Show("No macro to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                        }
                    // Reset to false after the try/catch, which runs whether the test succeeded or
                    // threw.
                    this.testingMacro = true;
                    // Each macro row becomes "{text}", with "^^" before the closing brace when its
                    // second column equals yesIr, and rows are joined by '|'. Rows "Power [TV]"
                    // (marked yes) and "!" give "[{macrostart}{Power [TV]^^}|{!}{macroend}]".
                    StringBuilder configSB = new StringBuilder();
                    configSB.Append("[{macrostart}");
                    foreach (ListViewItem item in this.lstIncludedMacroButtons.Items)
                        {
                        configSB.Append("{" + item.SubItems[0].Text + (item.SubItems[1].Text == yesIr ? "^^" : "") + "}");
                        configSB.Append('|');
                        }
                    string config = configSB.ToString().TrimEnd('|').TrimEnd('|') + "{macroend}]";
                    StringBuilder usb = new StringBuilder();
                    ArrayList macroNames = new ArrayList();
                    // macroNames starts with the entry being configured, written as "button
                    // [device]", and is passed by reference into normalizeMacro.
                    macroNames.Add(this.currentConfigureButton + " [" + this.currentConfigureDevice + "]");
                    // The normalized body is wrapped in the start and end markers again so the
                    // substring below can find where the body begins and ends.
                    String macroDefContent = "{macrostart}" + this.xmlParser.normalizeMacro(config, ref macroNames).TrimEnd('|') + "{macroend}";
                    // Keeps everything between the first '}' and "{macroend}". For
                    // "{macrostart}{Power [TV]^^}|{!}{macroend}" that is "{Power [TV]^^}|{!}",
                    // which the split on "}|{" turns into "{Power [TV]^^" and "!}".
                    string strippedMacro = macroDefContent.Substring(macroDefContent.IndexOf("}") + 1, (macroDefContent.IndexOf("{macroend}") - (macroDefContent.IndexOf("}") + 1)));
                    foreach (string cmd in strippedMacro.Split(new string[] { "}|{" }, StringSplitOptions.None))
                        {
                        // Trimming '^' both before and after the brace removal strips the yes
                        // marker whether or not a closing brace follows it: "{Power [TV]^^" and
                        // "Power [TV]^^}" both become "Power [TV]".
                        string command = cmd.TrimEnd('^').TrimStart('{').TrimEnd('}').TrimEnd('^');
                        // A counted pause such as "! (3)" appends the pause character three times,
                        // with the variant chosen by a trailing "X". A count of zero or less adds
                        // nothing, and a count that fails to parse drops the whole entry without
                        // even one pause.
                        if (command.StartsWith("! ("))
                            {
                            int ON_PAUSE_COUNT = 1;
                            try
                                {
                                ON_PAUSE_COUNT = Int32.Parse(command.Split('(')[1].Split(')')[0]);
                                for (int i = 0; i < ON_PAUSE_COUNT; i++)
                                    {
                                    if (command.EndsWith("X"))
                                        usb.Append("\x00bb");
                                    else
                                        usb.Append("\x007e");
                                    }
                                // Skipping to the next entry matters here, because the
                                // single-pause test below also matches the "!" prefix and would
                                // add one more pause.
                                continue;
                                }
                            catch { continue; }
                            }
                        // Same handling as the counted pause above, using the short-pause
                        // characters instead.
                        if (command.StartsWith(". ("))
                            {
                            int OFF_PAUSE_COUNT = 1;
                            try
                                {
                                OFF_PAUSE_COUNT = Int32.Parse(command.Split('(')[1].Split(')')[0]);
                                for (int i = 0; i < OFF_PAUSE_COUNT; i++)
                                    {
                                    if (command.EndsWith("X"))
                                        usb.Append("\x00ab");
                                    else
                                        usb.Append("\x0060");
                                    }
                                continue;
                                }
                            catch { continue; }
                            }
                        // Any remaining entry starting with '!' or '.' is a single pause, whatever
                        // text follows the first character.
                        if (command.StartsWith("!"))
                            {
                            if (command.EndsWith("X"))
                                usb.Append("\x00bb");
                            else
                                usb.Append("\x007e"); // 0.5 second pause
                            }
                        else if (command.StartsWith("."))
                            {
                            if (command.EndsWith("X"))
                                usb.Append("\x00ab");
                            else
                                usb.Append("\x0060"); // 0.1 second pause
                            }
                        else if (command.IndexOf('[') > 0)
                            {
                            // A '|' goes in before each button command unless the buffer is empty
                            // or ends in one of the two unmarked pause characters, so those pauses
                            // sit directly against the command that follows.
                            if (usb.ToString() != "" && !usb.ToString().EndsWith("`") && !usb.ToString().EndsWith("~"))
                                usb.Append("|");

                            // The first argument is the bracketed text and the second is the text
                            // before " ["; every xmlParser lookup in this loop takes the same
                            // pair.
                            string buttonType = xmlParser.XmlGetButtonType(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                            // Link buttons add no command, though the separator above has already
                            // been appended for them.
                            if (buttonType.ToLower() != "link")
                                {
                                // Every command starts with its lower-cased type in brackets; the
                                // branches below only add what follows that prefix.
                                string usbString = "[" + buttonType.ToLower() + "]";
                                if (buttonType.ToLower().StartsWith("http"))
                                    {
                                    // Properties are read for the current activity and location.
                                    // "[~]" and "[~~]" become "[_]" and "[__]" here, before the
                                    // tilde replacement further down would turn them into "[=_=]".
                                    string buttonProps = this.xmlParser.XmlGetCombinedButtonProps(this.xmlParser.ActivityName, this.xmlParser.LocationName, command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")), "").Replace("[~]", "[_]").Replace("[~~]", "[__]");
                                    string httpMethod = this.xmlParser.XmlGetButtonHttpMethod(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                    string httpProtocol = "http";
                                    if (httpMethod.EndsWith("$"))
                                        httpProtocol = "https";
                                    usbString += httpMethod.Replace("$", "") + ":" + httpProtocol + "://" + xmlParser.XmlGetButtonHttpHost(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" ["))) + ":" + xmlParser.XmlGetButtonHttpPort(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" ["))) + "/" + xmlParser.XmlGetLearnedCode(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" ["))).TrimStart('/') + (buttonProps!= null && buttonProps.Length>0 ? "[props]" + buttonProps : "");
                                    }
                                else if (buttonType.ToLower().StartsWith("url"))
                                    {
                                    // URL buttons carry only the stored learned code after the
                                    // type prefix.
                                    usbString += xmlParser.XmlGetLearnedCode(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                    }
                                else
                                    {
                                    // For irc2 buttons the device name is the text between the
                                    // first and second ']', and the short name is the text before
                                    // the first '['. A match adds "device^button" using the
                                    // device's and button's full names.
                                    if (buttonType.ToLower().StartsWith("irc2"))
                                        {
                                        string irc2DeviceName = command.Split(']')[1].Trim().Replace("]", "");
                                        string irc2ButtonShortName = command.Split('[')[0].Trim();
                                        // Leading "[IRC2]" text and spaces are removed from the
                                        // parsed name before comparing. The break ends only the
                                        // button search, so the device loop goes on and every
                                        // device with that name can add its match.
                                        foreach (IRCDevice device in this.xmlParser.irc2.Devices)
                                            {
                                            if (device.Name == irc2DeviceName.Replace("[IRC2]", "").TrimStart())
                                                {
                                                foreach (IRCButton button in device.Buttons)
                                                    {
                                                    if (button.ShortName == irc2ButtonShortName)
                                                        {
                                                        usbString += device.Name + "^" + button.Name;
                                                        break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    else if (buttonType.ToLower().StartsWith("et"))
                                        {
                                        // Event buttons use the protocol of the named remote
                                        // server under "event"; a protocol of udp in any case adds
                                        // the "UDP%" prefix. The part ends in "host:port:", ready
                                        // for the learned code appended below.
                                        string remoteHostName = xmlParser.XmlGetButtonRemoteHostName(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        string protocol = xmlParser.XmlGetIPServerProtocol("event", remoteHostName);
                                        string remoteHost = xmlParser.XmlGetButtonRemoteHost(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        string remotePort = xmlParser.XmlGetButtonRemotePort(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        usbString += (protocol.ToLower() == "udp"?"UDP%":"") + remoteHost + ":" + remotePort + ":";
                                        }
                                    else if (buttonType.ToLower().StartsWith("trans"))
                                        {
                                        // Same layout as the event branch, but the protocol is
                                        // looked up under "trans".
                                        string remoteHostName = xmlParser.XmlGetButtonRemoteHostName(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        string protocol = xmlParser.XmlGetIPServerProtocol("trans", remoteHostName);
                                        string remoteHost = xmlParser.XmlGetButtonRemoteHost(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        string remotePort = xmlParser.XmlGetButtonRemotePort(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        usbString += (protocol.ToLower() == "udp" ? "UDP%" : "") + remoteHost + ":" + remotePort + ":";
                                        }
                                    else if (buttonType.ToLower().StartsWith("gc"))
                                        {
                                        // A host stored as "itach:box" or "gc100:box" loses
                                        // everything up to and including its first colon, leaving
                                        // "box"; other hosts are used as stored.
                                        string remoteHost = xmlParser.XmlGetButtonGCHost(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        string remotePort = xmlParser.XmlGetButtonGCPort(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        if (remoteHost.StartsWith("itach:") || remoteHost.StartsWith("gc100:"))
                                            remoteHost = remoteHost.Substring(remoteHost.IndexOf(":") + 1);
                                        usbString += remoteHost + ":" + remotePort + ":";
                                        }
                                    // Every branch except http, url and link ends with the learned
                                    // code, irc2 included, where the code follows the
                                    // "device^button" part.
                                    usbString += xmlParser.XmlGetLearnedCode(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                    // When the command text contains sendir, stopir, setstate or
                                    // getstate in any letter case, the characters backslash, slash
                                    // and 'r' are appended once; text already containing them is
                                    // left as it is.
                                    if (usbString.ToLower().Contains("sendir") || usbString.ToLower().Contains("stopir") || usbString.ToLower().Contains("setstate") || usbString.ToLower().Contains("getstate"))
                                        {
                                        if (!usbString.Contains("\\/r"))
                                            {
                                            usbString += "\\/r";
                                            }
                                        }
                                    }
                                // The type test is case-sensitive and uses the type as stored, so
                                // only types containing lower-case "ir" but not "irc2" get "#2",
                                // and only when the command has no '#' yet. Every '~' in a command
                                // becomes "=_=", so no tilde from command text ends up in the
                                // buffer beside the pause characters.
                                if (buttonType.Contains("ir") && !buttonType.Contains("irc2") && usbString.IndexOf("#") < 0) // handle <device><setting>ir code w/ 3 params</setting><type>ir</type><code>0000 0073 0000 0064 0100 0000 0000 0000 00CF</code></device>
                                    usb.Append(usbString.TrimEnd('|').Replace("~", "=_=") + "#2"); // insert IR repeat count of '2' so ACAS will accept these commands
                                else
                                    usb.Append(usbString.TrimEnd('|').Replace("~", "=_="));
                                }
                            }
                        }
                    // A trailing separator left by a final link entry is removed. A macro that
                    // yields no command text ends up empty and is reported below.
                    service.TestCode = usb.ToString().TrimEnd('|');
                    }
                else if (this.rbIRButtonPressRelease.Checked)
                    {
                    // Both lists must hold at least one item; only the first item of each is used.
                    if (this.lstIncludedPressButton.Items.Count == 0 || this.lstIncludedReleaseButton.Items.Count == 0)
                        {
                        MessageBox.Show("Please select an action for both Press and Release.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                        }
                    this.testingMacro = true;
                    StringBuilder configSB = new StringBuilder();
                    // The pair becomes "{press}|{!}|{!}|{release}", with two single pauses between
                    // press and release, each button getting "^^" when its second column equals
                    // yesIr. Unlike the macro path, this string goes straight to the split,
                    // without normalizeMacro or the start and end markers.
                    configSB.Append("{" + this.lstIncludedPressButton.Items[0].SubItems[0].Text + (this.lstIncludedPressButton.Items[0].SubItems[1].Text == yesIr ? "^^" : "") + "}");
                    configSB.Append("|{!}|{!}|");
                    configSB.Append("{" + this.lstIncludedReleaseButton.Items[0].SubItems[0].Text + (this.lstIncludedReleaseButton.Items[0].SubItems[1].Text == yesIr ? "^^" : "") + "}");
                    StringBuilder usb = new StringBuilder();
                    // Splitting "{P [TV]}|{!}|{!}|{R [TV]}" on "}|{" gives "{P [TV]", "!", "!" and
                    // "R [TV]}", which the trims below reduce to "P [TV]", "!", "!" and "R [TV]".
                    foreach (string cmd in configSB.ToString().Split(new string[] { "}|{" }, StringSplitOptions.None))
                        {
                        string command = cmd.TrimEnd('^').TrimStart('{').TrimEnd('}').TrimEnd('^');
                        // Pause handling repeats the macro loop: counted pauses repeat the
                        // character, and an unparsable count drops the entry.
                        if (command.StartsWith("! ("))
                            {
                            int ON_PAUSE_COUNT = 1;
                            try
                                {
                                ON_PAUSE_COUNT = Int32.Parse(command.Split('(')[1].Split(')')[0]);
                                for (int i = 0; i < ON_PAUSE_COUNT; i++)
                                    {
                                    if (command.EndsWith("X"))
                                        usb.Append("\x00bb");
                                    else
                                        usb.Append("\x007e");
                                    }
                                continue;
                                }
                            catch { continue; }
                            }
                        if (command.StartsWith(". ("))
                            {
                            int OFF_PAUSE_COUNT = 1;
                            try
                                {
                                OFF_PAUSE_COUNT = Int32.Parse(command.Split('(')[1].Split(')')[0]);
                                for (int i = 0; i < OFF_PAUSE_COUNT; i++)
                                    {
                                    if (command.EndsWith("X"))
                                        usb.Append("\x00ab");
                                    else
                                        usb.Append("\x0060");
                                    }
                                continue;
                                }
                            catch { continue; }
                            }
                        if (command.StartsWith("!"))
                            {
                            if (command.EndsWith("X"))
                                usb.Append("\x00bb");
                            else
                                usb.Append("\x007e"); // 0.5 second pause
                            }
                        else if (command.StartsWith("."))
                            {
                            if (command.EndsWith("X"))
                                usb.Append("\x00ab");
                            else
                                usb.Append("\x0060"); // 0.1 second pause
                            }
                        else if (command.IndexOf('[') > 0)
                            {
                            // Here the separator is skipped only when the buffer ends in the
                            // half-second pause character. For an ir press and release the result
                            // is the press command, two pause characters, then the release
                            // command, with no '|' between them.
                            if (usb.ToString() != "" && !usb.ToString().EndsWith("~"))
                                usb.Append("|");

                            string buttonType = xmlParser.XmlGetButtonType(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                            if (buttonType.ToLower() != "link")
                                {
                                string usbString = "[" + buttonType.ToLower() + "]";
                                if (buttonType.ToLower().StartsWith("http"))
                                    {
                                    string buttonProps = this.xmlParser.XmlGetCombinedButtonProps(this.xmlParser.ActivityName, this.xmlParser.LocationName, command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")), "").Replace("[~]", "[_]").Replace("[~~]", "[__]");
                                    string httpMethod = this.xmlParser.XmlGetButtonHttpMethod(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                    string httpProtocol = "http";
                                    if (httpMethod.EndsWith("$"))
                                        httpProtocol = "https";
                                    usbString += httpMethod.Replace("$", "") + ":" + httpProtocol + "://" + xmlParser.XmlGetButtonHttpHost(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" ["))) + ":" + xmlParser.XmlGetButtonHttpPort(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" ["))) + "/" + xmlParser.XmlGetLearnedCode(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" ["))).TrimStart('/') + (buttonProps!= null && buttonProps.Length > 0 ? "[props]" + buttonProps : "");
                                    }
                                else if (buttonType.ToLower().StartsWith("url"))
                                    {
                                    usbString += xmlParser.XmlGetLearnedCode(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                    }
                                else
                                    {
                                    // The irc2, event, trans and gc branches build the same
                                    // strings as in the macro loop.
                                    if (buttonType.ToLower().StartsWith("irc2"))
                                        {
                                        string irc2DeviceName = command.Split(']')[1].Trim().Replace("]", "");
                                        string irc2ButtonShortName = command.Split('[')[0].Trim();
                                        foreach (IRCDevice device in this.xmlParser.irc2.Devices)
                                            {
                                            if (device.Name == irc2DeviceName.Replace("[IRC2]", "").TrimStart())
                                                {
                                                foreach (IRCButton button in device.Buttons)
                                                    {
                                                    if (button.ShortName == irc2ButtonShortName)
                                                        {
                                                        usbString += device.Name + "^" + button.Name;
                                                        break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    else if (buttonType.ToLower().StartsWith("et"))
                                        {
                                        string remoteHostName = xmlParser.XmlGetButtonRemoteHostName(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        string protocol = xmlParser.XmlGetIPServerProtocol("event", remoteHostName);
                                        string remoteHost = xmlParser.XmlGetButtonRemoteHost(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        string remotePort = xmlParser.XmlGetButtonRemotePort(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        usbString += (protocol.ToLower() == "udp" ? "UDP%" : "") + remoteHost + ":" + remotePort + ":";
                                        }
                                    else if (buttonType.ToLower().StartsWith("trans"))
                                        {
                                        string remoteHostName = xmlParser.XmlGetButtonRemoteHostName(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        string protocol = xmlParser.XmlGetIPServerProtocol("trans", remoteHostName);
                                        string remoteHost = xmlParser.XmlGetButtonRemoteHost(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        string remotePort = xmlParser.XmlGetButtonRemotePort(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        usbString += (protocol.ToLower() == "udp" ? "UDP%" : "") + remoteHost + ":" + remotePort + ":";
                                        }
                                    else if (buttonType.ToLower().StartsWith("gc"))
                                        {
                                        string remoteHost = xmlParser.XmlGetButtonGCHost(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        string remotePort = xmlParser.XmlGetButtonGCPort(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                        if (remoteHost.StartsWith("itach:") || remoteHost.StartsWith("gc100:"))
                                            remoteHost = remoteHost.Substring(remoteHost.IndexOf(":") + 1);
                                        usbString += remoteHost + ":" + remotePort + ":";
                                        }
                                    // Unlike the macro loop, no backslash-slash-r suffix is added
                                    // after the learned code here.
                                    usbString += xmlParser.XmlGetLearnedCode(command.Substring(command.IndexOf('[') + 1).TrimEnd(']'), command.Substring(0, command.IndexOf(" [")));
                                    }
                                // Same repeat rule as the macro loop: types containing lower-case
                                // "ir" other than irc2, with no '#' in the command, get "#2".
                                if (buttonType.Contains("ir") && !buttonType.Contains("irc2") && usbString.IndexOf("#") < 0) // handle <device><setting>ir code w/ 3 params</setting><type>ir</type><code>0000 0073 0000 0064 0100 0000 0000 0000 00CF</code></device>
                                    usb.Append(usbString.TrimEnd('|').Replace("~", "=_=") + "#2"); // insert IR repeat count of '2' so ACAS will accept these commands
                                else
                                    usb.Append(usbString.TrimEnd('|').Replace("~", "=_="));
                                }
                            }
                        }
                    service.TestCode = usb.ToString().TrimEnd('|');
                    }
                // Covers all three modes: a blank raw code, or a macro or pair that produced no
                // command text, shows an error box and nothing is sent.
                if (service.TestCode == null || service.TestCode.Trim() == "")
                {
                    MessageBox.Show("No command found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // The repeat factor from the learn panel applies to the whole test string.
                    service.IrRepeat = (int)this.nudLearnRepeatFactor.Value;
                    // Runs synchronously on the UI thread; any exception lands in the catch below
                    // and is shown as its message.
                    string response = service.ExecuteIrCommand(false, false);
                    if (response != null && response != "")
                        {
                        // Each '|'-separated part containing '^' is shown as "command: result",
                        // split at its first '^'; other parts are shown unchanged. "Power^OK|Done"
                        // yields "Feedback:" followed by "Power: OK" and "Done" on separate lines.
                        string[] responseList = response.Split('|');
                        string feedback = "Feedback:\r\n\r\n";
                        foreach (string str in responseList)
                            {
                            if (str.Contains("^"))
                                {
                                string cmd = str.Substring(0, str.IndexOf('^'));
                                string result = str.Substring(str.IndexOf('^') + 1);
                                feedback += cmd + ": " + result + "\r\n";
                                }
                            else
                                feedback += str + "\r\n";
                            }
                        MessageBox.Show(feedback, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                }
                this.toolStripStatusLabel1.Text = "";
                }
            catch (Exception ex)
                {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            // Cleared again after the catch, so an exception never leaves "Transmitting code..."
            // in the status strip.
            this.toolStripStatusLabel1.Text = "";
            this.testingMacro = false;
            // Runs after both success and a caught exception, but not after the early returns
            // above. When the dictionary has entries, each socket is closed and the dictionary is
            // dropped; otherwise the single rsock is closed if present. Any exception raised
            // during cleanup is ignored.
            try // clean up any new or pre-existing sockets
                {
                if (service.rsockDict.Count > 0)
                    {
                    foreach (RemoteSocket rsock in service.rsockDict.Values)
                        rsock.CloseSocket();
                    service.rsockDict = null;
                    }
                else if (service.rsock != null)
                    {
                    service.rsock.CloseSocket();
                    service.rsock = null;
                    }
                }
            catch { }
            service = null;
            }

        /// <summary>
        /// Writes the activation change, then rebuilds the activity combo in three groups under
        /// header rows: active activities of the current location, inactive ones, then master
        /// activities not included in the location, marked with "+". dontHideActivityConfig stays
        /// set while the list is rebuilt and the selection changes.
        /// </summary>
        private void cbConfigActive_Click(object sender, EventArgs e)
            {
            if (this.cbConfigActive.Checked == true)
                {
                this.xmlParser.XmlActivateActivity();
                }
            else
                {
                this.xmlParser.XmlDeactivateActivity();
                }
            // Read after the activation call and used to find the entry to reselect.
            string currentActivityName = this.xmlParser.ActivityName;
            this.dontHideActivityConfig = true;
            this.cbCurrentActivity.Items.Clear();
            this.cbCurrentActivity.Items.Add("Select activity...");
            this.cbCurrentActivity.SelectedIndex = 0;
            ArrayList allActivitiesForDevices = this.xmlParser.XmlGetActivitiesForLocation((string)this.cbCurrentLocation.SelectedItem, false);
            ArrayList notActivateActivityList = this.xmlParser.XmlGetMasterActivitiesNotForLocation((string)this.cbCurrentLocation.SelectedItem);
            // Activities from XmlGetAllActivities that the location list lacks are appended after
            // it, so the location's order comes first and no name appears twice.
            foreach (string str in this.xmlParser.XmlGetAllActivities())
                {
                if (!allActivitiesForDevices.Contains(str))
                    allActivitiesForDevices.Add(str);
                }
            // TAB tracks the index each entry will have once the headers are in, and TAB_COUNT
            // marks where "Not visible" goes. With two active activities and one inactive: the
            // actives land at 1 and 2 and TAB reaches 3; "Visible" inserted at 1 pushes them to 2
            // and 3, and TAB becomes 4. The inactive one is added at 4 with TAB 5, and "Not
            // visible" inserted at 4 moves it to 5, matching CURRENT_ACTIVITY_INDEX.
            int TAB = 1;
            int TAB_COUNT = 1;
            int CURRENT_ACTIVITY_INDEX = -1;
            foreach (string activity in allActivitiesForDevices)
                {
                if (this.xmlParser.XmlActivityExistsForLocation(activity, (string)this.cbCurrentLocation.SelectedItem) && this.xmlParser.XmlIsActivityActive(activity, (string)this.cbCurrentLocation.SelectedItem))
                    {
                    this.cbCurrentActivity.Items.Add(activity + "*");
                    TAB++;
                    TAB_COUNT++;
                    if (activity == currentActivityName)
                        CURRENT_ACTIVITY_INDEX = TAB;
                    }
                }
            // The "Visible" header is inserted only when at least one active activity was added;
            // TAB and TAB_COUNT both move past it.
            if (TAB>1)
                {
                this.cbCurrentActivity.Items.Insert(1, "=====Visible====================");
                TAB++;
                TAB_COUNT++;
                }
            foreach (string activity in allActivitiesForDevices)
                {
                if (this.xmlParser.XmlActivityExistsForLocation(activity, (string)this.cbCurrentLocation.SelectedItem) && !this.xmlParser.XmlIsActivityActive(activity, (string)this.cbCurrentLocation.SelectedItem))
                    {
                    this.cbCurrentActivity.Items.Add(activity + "*");
                    TAB++;
                    if (activity == currentActivityName)
                        CURRENT_ACTIVITY_INDEX = TAB;
                    }
                }
            // TAB above TAB_COUNT means at least one inactive activity was added, so "Not visible"
            // goes directly in front of the first of them.
            if (TAB>TAB_COUNT)
                this.cbCurrentActivity.Items.Insert(TAB_COUNT, "=====Not visible=================");
            // Master activities that already exist for the location are skipped here, since they
            // are listed in the groups above.
            if (notActivateActivityList.Count>0)
                {
                if (this.cbCurrentActivity.Items.Count > 0)
                    this.cbCurrentActivity.Items.Add("=====Not included====================");
                foreach (string activity in notActivateActivityList)
                    {
                    if (!this.xmlParser.XmlActivityExistsForLocation(activity, (string)this.cbCurrentLocation.SelectedItem))
                        {
                        this.cbCurrentActivity.Items.Add(activity + "+");
                        }
                    }
                }
            // If the current activity was not found, the index stays -1, which leaves the combo
            // with no selection.
            this.cbCurrentActivity.SelectedIndex = CURRENT_ACTIVITY_INDEX;
            this.dontHideActivityConfig = false;
            }

        private void cbMouseKeyboardControl_Click(object sender, EventArgs e)
            {
            // Writes the checkbox state straight through xmlParser; no other control changes.
            if (this.cbMouseKeyboardControl.Checked == true)
                {
                this.xmlParser.XmlActivateMouseKeyboardActivity();
                }
            else
                {
                this.xmlParser.XmlDeactivateMouseKeyboardActivity();
                }
            }

        private void cbScaleiPad_Click(object sender, EventArgs e)
            {
            // The iPad scaling and zoom-width options exclude each other, so checking this one
            // clears the zoom box. Setting Checked in code does not raise the zoom box's Click, so
            // only the scaling value is written here.
            if (this.cbScaleiPad.Checked && this.cbZoomWidth.Checked)
                this.cbZoomWidth.Checked = false;
            this.xmlParser.XmlSetIpadScaling(this.cbScaleiPad.Checked);
            }

        private void cbZoomWidth_Click(object sender, EventArgs e)
            {
            // Mirror of the scaling handler: checking zoom width clears the scaling box, and only
            // the zoom value is written.
            if (this.cbZoomWidth.Checked && this.cbScaleiPad.Checked)
                this.cbScaleiPad.Checked = false;
            this.xmlParser.XmlSetZoomWIdth(this.cbZoomWidth.Checked);
            }

        private void cbConfigSafeArea_Click(object sender, EventArgs e)
            {
            // Each of these three handlers writes its checkbox state straight through xmlParser.
            this.xmlParser.XmlSetSafeArea(this.cbConfigSafeArea.Checked);
            }

        private void cbActivityShadows_Click(object sender, EventArgs e)
            {
            this.xmlParser.XmlSetActivityShadows(this.cbActivityShadows.Checked);
            }

        private void cbActivityHaptics_Click(object sender, EventArgs e)
            {
            this.xmlParser.XmlSetActivityHaptics(this.cbActivityHaptics.Checked);
            }

        private void removeConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
            {
            try
                {
                // Asks only when an activity is loaded and removes it only after a Yes. The device
                // and button lists are then cleared, every activity option is unchecked and
                // disabled, and the activity-specific buttons and menu items are disabled.
                if (this.xmlParser.ActivityName != null && this.xmlParser.ActivityName != "" && MessageBox.Show("Do you wish to remove activity \"" + this.xmlParser.LocationName + " - " + this.xmlParser.ActivityName + "\"?", "TouchControl Server", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                    this.xmlParser.XmlRemoveActivity();
                    this.lstDevices.Items.Clear();
                    this.lstButtons.Items.Clear();
                    this.btnQuickEdit.Visible = false;
                    this.lstButtons.Columns[0].Width = lstButtons.Width - 128;
                    this.hideActivityConfig();
                    this.cbConfigActive.Checked = false;
                    this.cbConfigActive.Enabled = false;
                    this.cbScaleiPad.Checked = false;
                    this.cbScaleiPad.Enabled = false;
                    this.cbZoomWidth.Checked = false;
                    this.cbZoomWidth.Enabled = false;
                    this.cbConfigSafeArea.Checked = false;
                    this.cbConfigSafeArea.Enabled = false;
                    this.cbActivityShadows.Checked = false;
                    this.cbActivityShadows.Enabled = false;
                    this.cbActivityHaptics.Checked = false;
                    this.cbActivityHaptics.Enabled = false;
                    this.cbMouseKeyboardControl.Checked = false;
                    this.cbMouseKeyboardControl.Enabled = false;
                    this.btnRemoveDevice.Enabled = false;
                    this.btnAddButton.Enabled = false;
                    this.btnRemoveButton.Enabled = false;
                    this.btnDefineCommand.Enabled = false;
                    this.toolStripStatusLabel1.Text = "";
                    this.currentActivityToolStripMenuItem.Enabled = false;
                    ArrayList allActivities = this.xmlParser.XmlGetAllActivities();
                    this.cbCurrentActivity.Items.Clear();
                    this.cbCurrentActivity.Items.Add("Select activity...");
                    // Activities existing for the selected location get "*", all others "+". This
                    // runs before the location combo is cleared, because it reads that combo's
                    // selected item.
                    foreach (string activity in allActivities)
                        {
                        if (this.xmlParser.XmlActivityExistsForLocation(activity, (string)this.cbCurrentLocation.SelectedItem))
                            this.cbCurrentActivity.Items.Add(activity + "*");
                        else
                            this.cbCurrentActivity.Items.Add(activity + "+");
                        }
                    // Index 0 is the "Select activity..." placeholder added just above.
                    this.cbCurrentActivity.SelectedIndex = 0;
                    this.cbCurrentActivity.SelectedText = "Select activity...";
                    this.cbCurrentActivity.SelectedValue = "Select activity...";
                    this.duplicateActivityToolStripMenuItem.Enabled = false;
                    this.duplicateLocationToolStripMenuItem.Enabled = false;
                    this.removeConfigurationToolStripMenuItem.Enabled = false;
                    this.renameActivityToolStripMenuItem.Enabled = false;
                    this.migrateButtonsToolStripMenuItem.Enabled = false;
                    // The main panel is re-enabled while the activity-specific controls above stay
                    // disabled.
                    this.pnlMain.Enabled = true;
                    this.cbCurrentLocation.Items.Clear();
                    // The location list is refilled only after the activity list, which needed the
                    // old location selection.
                    ArrayList locations = xmlParser.XmlGetLocations(true);
                    this.cbCurrentLocation.Items.Add("Select location...");
                    foreach (string location in locations)
                        {
                        this.cbCurrentLocation.Items.Add(location);
                        }
                    this.cbCurrentLocation.SelectedIndex = 0;
                    this.cbCurrentLocation.Text = "Select location...";
                    }
                }
            catch (Exception ex)
                {
                // Any failure during removal or the control reset is shown with the activity name
                // and the exception message.
                MessageBox.Show("Error removing activity \"" + this.xmlParser.ActivityName + "\". Please try again. (" + ex.Message + ")", "TouchControl Server");
                }
            }

        }
    }
