/*
 * Runs a stored button when a request asks for it, and drives the editor screens for building
 * macros and press/release pairs. A request reaches executeJSONButton either directly or through
 * executeJSONButtonThread after a delay. The button type prefix picks a branch that loads the
 * stored code through xmlParser, builds a command string in service.TestCode, substitutes %key%
 * variables and hands the string to one of the service Execute methods. Only the direct call
 * answers the HttpListenerContext with JSON; the threaded call leaves the response alone. The
 * remaining WinForms handlers stop the listener and release sleep blocking, record a client
 * version in settings, and show, fill, order and empty the macro and press/release lists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Ionic.Zip;
using ZeroconfService;
using System.Collections;
using static TouchControl.IRC2Wrapper;


namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
        /// <summary>
        /// Thread entry point taking every argument packed in one ArrayList, in this order: delay
        /// in seconds, device name, button name, button type, dynamic variables, feedback flag,
        /// HTTP context. Element 0 must be a boxed float, because unboxing a double or an int to
        /// float throws InvalidCastException. A delay of 0.5 sleeps 500 ms. The call passes
        /// fromThread as true, so nothing is written to the context here, and whoever queued the
        /// thread owns that response.
        /// </summary>
        private void executeJSONButtonThread(Object threadParam)
        {
            ArrayList parms = (ArrayList)threadParam;


            //sleep here if necessary to allow setting to save before executing button
            Thread.Sleep((int)((float)parms[0] * 1000));

            // Each element is cast to the type executeJSONButton expects, so a list built in a
            // different order fails here with InvalidCastException rather than running the wrong
            // button.
            executeJSONButton((string)parms[1],(string)parms[2],(string)parms[3],(Dictionary<string,string>)parms[4],(string)parms[5], (HttpListenerContext)parms[6],true);


        }

        /// <summary>
        /// Executes one button and, unless called from the thread wrapper, answers the HTTP
        /// request. The type is matched case-insensitively by prefix, and the branches are tested
        /// in order, so "irc2" must come before "ir" or IRC2 buttons would be sent down the plain
        /// IR path. A type matching no branch runs nothing and leaves result empty. dynamicVars
        /// must not be null, because every branch reads its Count.
        /// </summary>
        private void executeJSONButton(string deviceName, string buttonName, string buttonType, Dictionary<string,string> dynamicVars, string buttonFeedback, HttpListenerContext context, bool fromThread = false)
        {


            // Stays empty for branches that return nothing (IRC2 and URL), so a feedback reply for
            // them carries an empty string.
            string result = "";

            if (buttonType.ToLower().StartsWith("irc2"))
            {
                string irc2Command = "";
                // The IRC2 configuration is loaded once and cached on xmlParser; later calls reuse
                // that copy, so edits made after the first load are not seen here.
                if (xmlParser.irc2 == null)
                {
                    xmlParser.irc2 = IRC2Wrapper.GetConfig();
                }

                // The flag lets the outer loop stop at the first device whose name matches and
                // that holds the button. When several devices share a name, a later one is still
                // searched if the first lacks the button.
                bool found = false;
                foreach (IRC2Wrapper.IRCDevice irCDevice in xmlParser.irc2.Devices)
                {

                    if (irCDevice.Name == deviceName)
                    {

                        foreach (IRC2Wrapper.IRCButton irCommand in irCDevice.Buttons)
                        {
                            // Matching is on the button's ShortName, but the command built below
                            // uses its full Name joined to the device name with "^". For example,
                            // device "TV" with a button named "Power On" gives "TV^Power On".
                            if (irCommand.ShortName == buttonName)
                            {
                                irc2Command = irCDevice.Name + "^" + irCommand.Name;
                                found = true;
                                break;
                            }
                        }
                    }
                    if (found)
                    {
                        break;
                    }
                }

                // When no device or button matched, the command stays empty and nothing is sent,
                // with no error reported to the caller.
                if (irc2Command != "")
                {
                    service.TestCode = irc2Command;
                    service.ExecuteIrc2Command(false);
                }

            }
            else if (buttonType.ToLower().StartsWith("ir"))
            {
                // Raw IR code as stored for this device and button; variable substitution works on
                // the copy in service.TestCode, so the stored code is never changed.
                string buttonCode = xmlParser.XmlGetLearnedCode(deviceName, buttonName);
                service.TestCode = buttonCode;
                //process dynamic variables embedded in buttons
                if (dynamicVars.Count > 0)
                {
                    // Every %key% in the code is replaced with its value, and all occurrences are
                    // replaced. For example, key "vol" with value "20" turns "SET %vol%" into "SET
                    // 20". Keys are applied one after another to the already-replaced text, so a
                    // value that itself contains %otherkey% can be replaced again when that key
                    // comes later in enumeration.
                    foreach (string key in dynamicVars.Keys)
                    {
                        if (service.TestCode.Contains("%" + key + "%"))
                        {
                            service.TestCode = service.TestCode.Replace("%" + key + "%", dynamicVars[key]);
                        }
                    }
                }


                //since this is a remote, we cannot allow pausing, we must execute immediately
                result = service.ExecuteIrCommand(false, true);
            }
            else if (buttonType.ToLower().StartsWith("mac"))
            {
                // Expands the stored macro through parseMacro before anything runs, so the string
                // executed is the expanded form and not the stored one.
                string buttonCode = xmlParser.parseMacro("", "", buttonName, deviceName, xmlParser.XmlGetLearnedCode(deviceName, buttonName), false, false, false);

                // After expansion, every "[~]" becomes "[_]" and every "[~~]" becomes "[__]".
                // Neither marker contains the other, so the order of the two Replace calls does
                // not change the outcome.
                service.TestCode = buttonCode.Replace("[~]", "[_]").Replace("[~~]", "[__]");
                //process dynamic variables embedded in buttons
                if (dynamicVars.Count > 0)
                {
                    foreach (string key in dynamicVars.Keys)
                    {
                        if (service.TestCode.Contains("%" + key + "%"))
                        {
                            service.TestCode = service.TestCode.Replace("%" + key + "%", dynamicVars[key]);
                        }
                    }
                }

                //since this is a remote (even if local), we cannot allow pausing, we must execute immediately
                result = service.ExecuteIrCommand(true, true);
            }
            else if (buttonType.ToLower().StartsWith("cmd"))
            {
                string buttonCode = xmlParser.XmlGetLearnedCode(deviceName, buttonName);
                service.TestCode = buttonCode;
                //process dynamic variables embedded in buttons
                if (dynamicVars.Count > 0)
                {
                    foreach (string key in dynamicVars.Keys)
                    {
                        if (service.TestCode.Contains("%" + key + "%"))
                        {
                            service.TestCode = service.TestCode.Replace("%" + key + "%", dynamicVars[key]);
                        }
                    }
                }

                //since this is a remote, we cannot allow pausing, we must execute immediately
                result = service.ExecuteCommand(Convert.ToBoolean(buttonFeedback), true);
            }
            else if (buttonType.ToLower().StartsWith("ahk"))
            {
                string buttonCode = xmlParser.XmlGetLearnedCode(deviceName, buttonName);
                service.TestCode = buttonCode;
                //process dynamic variables embedded in buttons
                if (dynamicVars.Count > 0)
                {
                    foreach (string key in dynamicVars.Keys)
                    {
                        if (service.TestCode.Contains("%" + key + "%"))
                        {
                            service.TestCode = service.TestCode.Replace("%" + key + "%", dynamicVars[key]);
                        }
                    }
                }
                // Same build-and-substitute pattern as the command branch, handed to the AHK
                // executor with the same feedback flag.
                result = service.ExecuteAHK(Convert.ToBoolean(buttonFeedback), true);
            }
            else if (buttonType.ToLower().StartsWith("http"))
            {
                // The HTTP request is assembled from separately stored host, port, method and
                // path, plus optional properties.
                string buttonHost = xmlParser.XmlGetButtonHttpHost(deviceName, buttonName);
                string buttonPort = xmlParser.XmlGetButtonHttpPort(deviceName, buttonName);
                string buttonMethod = xmlParser.XmlGetButtonHttpMethod(deviceName, buttonName);
                string buttonCode = xmlParser.XmlGetLearnedCode(deviceName, buttonName);
                string buttonProps = xmlParser.XmlGetButtonProps(null, null, deviceName, buttonName);
                // Credentials from the remote host's server settings are appended only when the
                // button's own properties do not already mention httpauth, so per-button
                // credentials take precedence. If both ID and password are empty, nothing is
                // added.
                if (!buttonProps.ToLower().Contains("httpauth"))
                {
                    string buttonRemoteHostName = xmlParser.XmlGetButtonRemoteHostName(deviceName, buttonName);
                    string serverID = xmlParser.XmlGetIPServerAuthID(buttonRemoteHostName);
                    string serverPass = xmlParser.XmlGetIPServerAuthPass(buttonRemoteHostName);
                    if (serverID.Length > 0 || serverPass.Length > 0)
                    {
                        buttonProps += "[~]httpauth[~~]" + serverID + ":" + serverPass;
                    }
                }
                string httpString = "http";
                if (buttonMethod.EndsWith("$"))
                {
                    httpString = "https";
                }
                service.TestCode = buttonMethod.Replace("$", "") + ":" + httpString + "://" + buttonHost + (buttonPort != "" ? (":" + buttonPort) : "") + "/" + buttonCode.TrimStart('/');
                //process dynamic variables embedded in buttons
                if (dynamicVars.Count > 0)
                {
                    // Substitution runs on the URL line only; the properties block is appended
                    // afterwards, so %key% markers inside properties are left as they are.
                    foreach (string key in dynamicVars.Keys)
                    {
                        if (service.TestCode.Contains("%" + key + "%"))
                        {
                            service.TestCode = service.TestCode.Replace("%" + key + "%", dynamicVars[key]);
                        }
                    }
                }
                // Properties are wrapped in a <properties> element at the end of TestCode and are
                // omitted entirely when empty.
                if (buttonProps.Length > 0)
                {
                    service.TestCode += "<properties>" + buttonProps + "</properties>";
                }

                result = service.ExecuteHttp(Convert.ToBoolean(buttonFeedback), true);
            }
            else if (buttonType.ToLower().StartsWith("et"))
            {
                string server = xmlParser.XmlGetButtonRemoteHostName(deviceName, buttonName);
                // The protocol is looked up under "event" for the button's remote host name and
                // upper-cased, so "udp" and "UDP" both match below.
                string isUDP = xmlParser.XmlGetIPServerProtocol("event", server).ToUpper();

                string eventHost = xmlParser.XmlGetButtonRemoteHost(deviceName, buttonName);
                string eventPort = xmlParser.XmlGetButtonRemotePort(deviceName, buttonName);
                string eventString = xmlParser.XmlGetLearnedCode(deviceName, buttonName);
                // The command has the form host:port:string, with a "UDP%" prefix when the server
                // protocol is UDP. For example, host "hub", port "9000" and string "ON" over UDP
                // give "UDP%hub:9000:ON".
                service.TestCode = (isUDP == "UDP" ? "UDP%" : "") + eventHost + ":" + eventPort + ":" + eventString;

                //process dynamic variables embedded in buttons
                if (dynamicVars.Count > 0)
                {
                    foreach (string key in dynamicVars.Keys)
                    {
                        if (service.TestCode.Contains("%" + key + "%"))
                        {
                            service.TestCode = service.TestCode.Replace("%" + key + "%", dynamicVars[key]);
                        }
                    }
                }

                // The event, trans and gc branches all call ExecuteET and differ only in its
                // second and third arguments: false/false here, false/true for trans, true/false
                // for gc.
                result = service.ExecuteET(Convert.ToBoolean(buttonFeedback), false, false, false, true);
            }
            else if (buttonType.ToLower().StartsWith("trans"))
            {
                string server = xmlParser.XmlGetButtonRemoteHostName(deviceName, buttonName);
                // Same as the event branch, but the protocol is looked up under "trans", and the
                // host and port come from the trans-specific settings.
                string isUDP = xmlParser.XmlGetIPServerProtocol("trans", server).ToUpper();

                string transHost = xmlParser.XmlGetButtonTransHost(deviceName, buttonName);
                string transPort = xmlParser.XmlGetButtonTransPort(deviceName, buttonName);
                string transString = xmlParser.XmlGetLearnedCode(deviceName, buttonName);
                service.TestCode = (isUDP == "UDP" ? "UDP%" : "") + transHost + ":" + transPort + ":" + transString;

                //process dynamic variables embedded in buttons
                if (dynamicVars.Count > 0)
                {
                    foreach (string key in dynamicVars.Keys)
                    {
                        if (service.TestCode.Contains("%" + key + "%"))
                        {
                            service.TestCode = service.TestCode.Replace("%" + key + "%", dynamicVars[key]);
                        }
                    }
                }

                result = service.ExecuteET(Convert.ToBoolean(buttonFeedback), false, true, false, true);
            }
            else if (buttonType.ToLower().StartsWith("gc"))
            {
                // No protocol lookup here, so a gc command never gets the "UDP%" prefix.
                string gcHost = xmlParser.XmlGetButtonGCHost(deviceName, buttonName);
                string gcPort = xmlParser.XmlGetButtonGCPort(deviceName, buttonName);
                string gcString = xmlParser.XmlGetLearnedCode(deviceName, buttonName);
                service.TestCode = gcHost + ":" + gcPort + ":" + gcString;

                //process dynamic variables embedded in buttons
                if (dynamicVars.Count > 0)
                {
                    foreach (string key in dynamicVars.Keys)
                    {
                        if (service.TestCode.Contains("%" + key + "%"))
                        {
                            service.TestCode = service.TestCode.Replace("%" + key + "%", dynamicVars[key]);
                        }
                    }
                }

                result = service.ExecuteET(Convert.ToBoolean(buttonFeedback), true, false, false, true);
            }
            else if (buttonType.ToLower().StartsWith("url"))
            {
                // The stored code is used directly as the target to open, after substitution;
                // service.TestCode is not touched in this branch.
                string url = xmlParser.XmlGetLearnedCode(deviceName, buttonName);
                //process dynamic variables embedded in buttons
                if (dynamicVars.Count > 0)
                {
                    foreach (string key in dynamicVars.Keys)
                    {
                        if (url.Contains("%" + key + "%"))
                        {
                            url = url.Replace("%" + key + "%", dynamicVars[key]);
                        }
                    }
                }

                // Forcing feedback off makes the reply "{}" whatever the request asked for, since
                // this branch has no result to return.
                buttonFeedback = "false";
                // Process.Start with a single string opens it through the operating system shell,
                // so a web address opens in the default handler. The call throws if the target
                // cannot be opened, and then no reply is written.
                Process.Start(url);
            }


            //grant direct comms
            if (!fromThread)
            {
                // The reply is written only on the direct path. Both shapes return 200 with a JSON
                // body and an open CORS header, then close the response, so the context cannot be
                // used again after this.
                if (Convert.ToBoolean(buttonFeedback))
                {


                    // Backslashes are escaped first so the backslashes added for quotes, newlines
                    // and carriage returns are not doubled. For example, a result of a"b becomes
                    // {"feedback":"a\"b"}.
                    string returnstring = "{\"feedback\":\"" + result.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n","\\n").Replace("\r", "\\r") + "\"}";

                    context.Response.StatusCode = (int)HttpStatusCode.OK;
                    context.Response.ContentType = "application/json";
                    context.Response.Headers.Add("Access-Control-Allow-Origin", "*");
                    byte[] buffer = System.Text.Encoding.UTF8.GetBytes(returnstring);
                    context.Response.OutputStream.Write(buffer, 0, buffer.Length);
                    context.Response.Close();
                }
                else
                {


                    // Without feedback, an empty JSON object still tells the caller the request
                    // was accepted.
                    string returnstring = "{}";
                    context.Response.StatusCode = (int)HttpStatusCode.OK;
                    context.Response.ContentType = "application/json";
                    context.Response.Headers.Add("Access-Control-Allow-Origin", "*");
                    byte[] buffer = System.Text.Encoding.UTF8.GetBytes(returnstring);
                    context.Response.OutputStream.Write(buffer, 0, buffer.Length);
                    context.Response.Close();


                }
            }

        }

        /// <summary>
        /// Holds the system awake, including away mode, until allowSleep clears the request; with
        /// ES_CONTINUOUS the setting stays in force for this thread rather than applying once.
        /// </summary>
        internal void blockSleep()
        {
            // Where the system has no SetThreadExecutionState (kernel32), serving goes on without it.
            try { SetThreadExecutionState(EXECUTION_STATE.ES_SYSTEM_REQUIRED | EXECUTION_STATE.ES_AWAYMODE_REQUIRED | EXECUTION_STATE.ES_CONTINUOUS); } catch (TypeLoadException) { }
        }
        /// <summary>
        /// Calling with ES_CONTINUOUS alone clears the earlier system and away-mode requirements,
        /// undoing blockSleep.
        /// </summary>
        internal void allowSleep()
        {
            try { SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS); } catch (TypeLoadException) { }
        }

        /// <summary>
        /// Only raises the generateNewConfig flag; this handler builds nothing itself.
        /// </summary>
        private void ForceUpdateConfigMenuItem_Click(object sender, EventArgs e)
        {
            generateNewConfig = true;
        }

        private void stopServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sleep is allowed again first, so the machine may idle even if later steps throw.
            allowSleep();
            if (httpListener != null)
            {

                // The aborted flag is set before Abort so it already reads true when the abort
                // takes effect. Nulling the field afterwards makes a second Stop skip this block.
                listenerAborted = true;
                httpListener.Abort();
                httpListener = null;
            }

            // Publishing is stopped whether or not a listener was running.
            StopPublish();

            notifyIcon1.Text = "TouchControl (not listening)";
            startServerToolStripMenuItem.Enabled = true;
            startServerToolStripMenuItem.Visible = true;
            stopServerToolStripMenuItem.Enabled = false;
            stopServerToolStripMenuItem.Visible = false;
            // The title is reset to the configured ZeroConf name, or empty, and then every IPv4
            // address of this host is appended after " - ". With name "Den" and two IPv4
            // addresses, it reads "Den - first - second". IPv6 addresses are skipped.
            this.Text = TouchControl.Properties.Settings.Default.ZeroConfName != null && TouchControl.Properties.Settings.Default.ZeroConfName != "" ? TouchControl.Properties.Settings.Default.ZeroConfName : "";
            foreach (IPAddress ipaddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (ipaddress.AddressFamily == AddressFamily.InterNetwork)
                {
                    this.Text += " - " + ipaddress;
                }
            }


        }




        /// <summary>
        /// Compares a version string with assumed 3.0 version important to us
        /// </summary>
        private void CheckClientVersion(string version)
        {

            // Marks the client as 3.0-capable in settings when the given version is 3.0.0 or
            // later. Each part is parsed on its own, and a missing or non-numeric part stays 0.
            // For example, "3.1" gives 3.1.0 and passes, "3" gives 3.0.0 and passes, and "2.9.9"
            // fails. Settings are changed and saved only on a pass; a null or empty version, or a
            // lower one, leaves them as they are.
            try
            {
                int major = 3;
                int minor = 0;
                int build = 0;
                if (version != null && version != "")
                {


                    int v_major = 0;
                    int v_minor = 0;
                    int v_build = 0;

                    try
                    {
                        v_major = Convert.ToInt32(version.Split(new char[] { '.' })[0]);
                    }
                    catch { };
                    try
                    {
                        v_minor = Convert.ToInt32(version.Split(new char[] { '.' })[1]);
                    }
                    catch { };
                    try
                    {
                        v_build = Convert.ToInt32(version.Split(new char[] { '.' })[2]);
                    }
                    catch { };

                    // The compound test is the same as comparing major, then minor, then build
                    // against 3.0.0 and passing when the version is equal or greater.
                    if (v_major == major && v_minor == minor && v_build == build || (v_major > major) || (v_major == major && v_minor > minor) || (v_major == major && v_minor == minor && v_build > build))
                    {
                        TouchControl.Properties.Settings.Default.Client2_1 = true;
                        // The second flag is stored as Crypto.Encrypt output rather than a plain
                        // boolean, so anything reading it must decrypt it first.
                        TouchControl.Properties.Settings.Default.Client3_0 = Crypto.Encrypt("true");

                        TouchControl.Properties.Settings.Default.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only a failure outside the per-part parses reaches here, such as a settings save
                // error, and it is shown to the user instead of being thrown.
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }



        }


        /// <summary>
        /// CheckedChanged fires on both the button losing and the button gaining the check, so each
        /// mode handler acts only when its own button becomes checked. IR mode hides all macro and
        /// press/release controls, clears both pick lists and shows the learned-code, repeat,
        /// script and learn controls.
        /// </summary>
        private void rbIRCodeType_CheckedChanged(object sender, EventArgs e)
        {
            if (rbIRCodeType.Checked)
            {
                lstAvailableMacroDevices.Visible = false;
                lstAvailableMacroButtons.Visible = false;
                btnMoveMacroButtonTo.Visible = false;
                btnMoveMacroButtonFrom.Visible = false;
                cbMacroMessage.Visible = false;
                lstIncludedMacroButtons.Visible = false;
                btnAddMacroBigPause.Visible = false;
                btnAddMacroMicroPause.Visible = false;
                btnArrangeMacroUp.Visible = false;
                btnArrangeMacroDown.Visible = false;
                lblMacroHelp.Visible = false;
                lstAvailableMacroButtons.Items.Clear();
                lstAvailableMacroDevices.Items.Clear();

                btnMovePressButtonTo.Visible = false;
                btnMovePressButtonFrom.Visible = false;
                btnMoveReleaseButtonTo.Visible = false;
                btnMoveReleaseButtonFrom.Visible = false;

                lstIncludedPressButton.Visible = false;
                lstIncludedReleaseButton.Visible = false;

                txtLearnedCode.Visible = true;
                lblIRTransmitRepeat.Visible = true;
                nudLearnRepeatFactor.Visible = true;

                cbIRPreScript.Visible = true;
                txtIRPreScript.Visible = true;
                cbIRPostScript.Visible = true;
                txtIRPostScript.Visible = true;
                pnlIRMacroScript.Visible = true;

                btnStartLearning.Visible = true;
                // The status bar shows the device version only when a device object exists;
                // otherwise it keeps its previous text.
                if (irc != null)
                {
                    toolStripStatusLabel1.Text = irc.Version;
                }
            }
        }
        /// <summary>
        /// Macro mode hides the learning controls, including Stop, and the press/release lists. It
        /// shows the pick lists and the ordered macro list, then reloads the device list from
        /// xmlParser, so devices added since the last switch appear.
        /// </summary>
        private void rbIRButtonMacroType_CheckedChanged(object sender, EventArgs e)
        {
            if (rbIRButtonMacroType.Checked)
            {
                txtLearnedCode.Visible = false;
                lblIRTransmitRepeat.Visible = false;
                nudLearnRepeatFactor.Visible = false;
                btnStartLearning.Visible = false;
                btnStopLearning.Visible = false;

                cbIRPreScript.Visible = true;
                txtIRPreScript.Visible = true;
                cbIRPostScript.Visible = true;
                txtIRPostScript.Visible = true;
                pnlIRMacroScript.Visible = false;

                btnMovePressButtonTo.Visible = false;
                btnMovePressButtonFrom.Visible = false;
                btnMoveReleaseButtonTo.Visible = false;
                btnMoveReleaseButtonFrom.Visible = false;

                lstIncludedPressButton.Visible = false;
                lstIncludedReleaseButton.Visible = false;
                lblPressReleaseTestHelp.Visible = false;

                lstAvailableMacroDevices.Visible = true;
                lstAvailableMacroButtons.Visible = true;
                btnMoveMacroButtonTo.Visible = true;
                btnMoveMacroButtonFrom.Visible = true;
                cbMacroMessage.Visible = true;
                lstIncludedMacroButtons.Visible = true;
                btnAddMacroBigPause.Visible = true;
                btnAddMacroMicroPause.Visible = true;
                btnArrangeMacroUp.Visible = true;
                btnArrangeMacroDown.Visible = true;
                lblMacroHelp.Visible = true;
                lblMacroHelp.Text = "Add buttons from above to macro below.  Add ! and . pauses as needed.";

                lstAvailableMacroButtons.Items.Clear();
                lstAvailableMacroDevices.Items.Clear();

                ArrayList devices = xmlParser.XmlLoadAllDevices(true);
                // Each device record is a string array whose first element is the device name,
                // which is the only part shown.
                foreach (string[] info in devices)
                {
                    lstAvailableMacroDevices.Items.Add(info[0]);
                }

                toolStripStatusLabel1.Text = "";

            }


        }

        /// <summary>
        /// Press/release mode shares the device and button pick lists with macro mode, but replaces
        /// the ordered list with two single-item lists, one for press and one for release. It hides
        /// the macro ordering and pause buttons.
        /// </summary>
        private void rbIRButtonPressRelease_CheckedChanged(object sender, EventArgs e)
        {
            if (rbIRButtonPressRelease.Checked)
            {
                txtLearnedCode.Visible = false;
                lblIRTransmitRepeat.Visible = false;
                nudLearnRepeatFactor.Visible = false;
                btnStartLearning.Visible = false;
                btnStopLearning.Visible = false;

                cbIRPreScript.Visible = true;
                txtIRPreScript.Visible = true;
                cbIRPostScript.Visible = true;
                txtIRPostScript.Visible = true;
                pnlIRMacroScript.Visible = false;

                lstAvailableMacroDevices.Visible = true;
                lstAvailableMacroButtons.Visible = true;
                btnMoveMacroButtonTo.Visible = false;
                btnMoveMacroButtonFrom.Visible = false;
                cbMacroMessage.Visible = false;
                lstIncludedMacroButtons.Visible = false;
                btnAddMacroBigPause.Visible = false;
                btnAddMacroMicroPause.Visible = false;
                btnArrangeMacroUp.Visible = false;
                btnArrangeMacroDown.Visible = false;
                lblPressReleaseTestHelp.Visible = true;

                btnMovePressButtonTo.Visible = true;
                btnMovePressButtonFrom.Visible = true;
                btnMoveReleaseButtonTo.Visible = true;
                btnMoveReleaseButtonFrom.Visible = true;

                lstIncludedPressButton.Visible = true;
                lstIncludedReleaseButton.Visible = true;

                lblMacroHelp.Visible = true;
                lblMacroHelp.Text = "Add a single button from above to both Press && Release macros below.";

                lstAvailableMacroButtons.Items.Clear();
                lstAvailableMacroDevices.Items.Clear();

                ArrayList devices = xmlParser.XmlLoadAllDevices(true);
                foreach (string[] info in devices)
                {
                    lstAvailableMacroDevices.Items.Add(info[0]);
                }

                toolStripStatusLabel1.Text = "";

            }
        }
        /// <summary>
        /// Refills the button pick list for the chosen device, keeping only button types that can
        /// run inside a macro: prefixes mac, ir, cmd, ahk, et, gc, trans, script and http, plus
        /// exactly "link" or "url". Because matching is by prefix, "ir" also admits irc2 buttons.
        /// </summary>
        private void lstAvailableMacroDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstAvailableMacroDevices.SelectedIndices.Count > 0)
            {
                lstAvailableMacroButtons.Items.Clear();
                ArrayList buttons = xmlParser.XmlLoadDeviceButtons(lstAvailableMacroDevices.SelectedItems[0].Text);
                foreach (string[] info in buttons)
                {

                    // The device being edited comes from whichever device list has a selection,
                    // checking lstDevices first. When neither has one, it stays empty and never
                    // equals a device name.
                    string selectedDevice = "";
                    if (lstDevices.SelectedItems.Count > 0)
                    {
                        selectedDevice = lstDevices.SelectedItems[0].Text;
                    }
                    else if (lstAllDevices.SelectedItems.Count > 0)
                    {
                        selectedDevice = lstAllDevices.SelectedItems[0].Text;
                    }
                    //only include macro for ir (file) buttons
                    if (info[1].ToLower().StartsWith("mac") ||
                        info[1].ToLower().StartsWith("ir") ||
                        info[1].ToLower().StartsWith("cmd") ||
                        info[1].ToLower().StartsWith("ahk") ||
                        info[1].ToLower().StartsWith("et") ||
                        info[1].ToLower().StartsWith("gc") ||
                        info[1].ToLower().StartsWith("trans") ||
                        info[1].ToLower().StartsWith("script") ||
                        info[1].ToLower().StartsWith("http") ||
                        info[1].ToLower() == "link" ||
                        info[1].ToLower() == "url")
                    {
                        //if button is on same device and is same as selected (so avoid macro infinite recursion)
                        if (lstAvailableMacroDevices.SelectedItems[0].Text == selectedDevice && info[0] == lstButtons.SelectedItems[0].SubItems[0].Text)
                        {
                            // Leaving out the button being edited when it sits on the same device
                            // stops a macro from listing itself, which would make it expand into
                            // itself without end.
                            continue;
                        }
                        lstAvailableMacroButtons.Items.Add(info[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the chosen button to the end of the macro as "Button [Device]" and selects it.
        /// </summary>
        private void btnMoveMacroButtonTo_Click(object sender, EventArgs e)
        {
            if (lstAvailableMacroButtons.SelectedItems.Count > 0)
            {
                // Names beginning with "." or "!" are refused because those characters are the
                // pause entries added by the pause buttons, and a button with such a name could
                // not be told apart from a pause.
                if (lstAvailableMacroButtons.SelectedItems[0].Text.StartsWith(".") ||
                    lstAvailableMacroButtons.SelectedItems[0].Text.StartsWith("!"))
                {
                    MessageBox.Show("Buttons used within macros cannot begin with  .  or  !\nPlease rename this button or choose a different button.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ListViewItem lvi;
                // Link buttons and codes that begin with "[{macrostart}" get naIr in the second
                // column; all others get noIr.
                if (xmlParser.XmlGetButtonType(lstAvailableMacroDevices.SelectedItems[0].Text, lstAvailableMacroButtons.SelectedItems[0].Text).ToLower() == "link" ||
                    xmlParser.XmlGetLearnedCode(lstAvailableMacroDevices.SelectedItems[0].Text, lstAvailableMacroButtons.SelectedItems[0].Text).StartsWith("[{macrostart}"))
                {
                    lvi = new ListViewItem(new string[] { lstAvailableMacroButtons.SelectedItems[0].Text + " [" + lstAvailableMacroDevices.SelectedItems[0].Text + "]", naIr });
                }
                else
                {
                    lvi = new ListViewItem(new string[] { lstAvailableMacroButtons.SelectedItems[0].Text + " [" + lstAvailableMacroDevices.SelectedItems[0].Text + "]", noIr });
                }
                lvi.ForeColor = Color.White;
                lvi.BackColor = TouchControlDark;
                lvi.UseItemStyleForSubItems = true;
                lvi.Selected = true;
                lstIncludedMacroButtons.Items.Add(lvi);
                lstIncludedMacroButtons.EnsureVisible(lstIncludedMacroButtons.Items.Count - 1);
            }
        }

        /// <summary>
        /// Removes the first selected macro entry and moves the selection to the entry that took
        /// its place. For example, with five entries, removing index 2 selects the new index 2,
        /// while removing index 4 leaves four entries and selects index 3. An emptied list gets no
        /// selection.
        /// </summary>
        private void btnMoveMacroButtonFrom_Click(object sender, EventArgs e)
        {
            if (lstIncludedMacroButtons.SelectedItems.Count > 0)
            {
                int lastIndex = lstIncludedMacroButtons.SelectedIndices[0];
                lstIncludedMacroButtons.Items.RemoveAt(lstIncludedMacroButtons.SelectedIndices[0]);
                if (lstIncludedMacroButtons.Items.Count >= lastIndex + 1)
                {
                    lstIncludedMacroButtons.Items[lastIndex].Selected = true;
                }
                else
                {
                    if (lstIncludedMacroButtons.Items.Count > 0)
                    {
                        lstIncludedMacroButtons.Items[lstIncludedMacroButtons.Items.Count - 1].Selected = true;
                    }
                }
            }
        }
        /// <summary>
        /// Press and release each hold at most one entry, so removing it means clearing the whole
        /// list; nothing happens unless that entry is selected.
        /// </summary>
        private void btnMovePressButtonFrom_Click(object sender, EventArgs e)
        {
            if (lstIncludedPressButton.SelectedItems.Count > 0)
            {
                lstIncludedPressButton.Items.Clear();
            }
        }
        private void btnMoveReleaseButtonFrom_Click(object sender, EventArgs e)
        {
            if (lstIncludedReleaseButton.SelectedItems.Count > 0)
            {
                lstIncludedReleaseButton.Items.Clear();
            }

        }

        /// <summary>
        /// Adds a "!" pause entry at the end and selects it. Unlike button entries, it keeps the
        /// default list colours.
        /// </summary>
        private void btnAddMacroBigPause_Click(object sender, EventArgs e)
        {
            ListViewItem lvi;
            lvi = new ListViewItem(new string[] { "!", naIr });
            lvi.Selected = true;
            lstIncludedMacroButtons.Items.Add(lvi);
            lstIncludedMacroButtons.EnsureVisible(lstIncludedMacroButtons.Items.Count - 1);

        }

        /// <summary>
        /// Adds a "." pause entry at the end, marked and selected like the "!" pause.
        /// </summary>
        private void btnAddMacroMicroPause_Click(object sender, EventArgs e)
        {
            ListViewItem lvi;
            lvi = new ListViewItem(new string[] { ".", naIr });
            lvi.Selected = true;
            lstIncludedMacroButtons.Items.Add(lvi);
            lstIncludedMacroButtons.EnsureVisible(lstIncludedMacroButtons.Items.Count - 1);
        }

        /// <summary>
        /// Swaps the selected entry with the one above it by copying both column texts of every
        /// entry, clearing the list and re-adding in the new order. For example, [A,B,C] with C
        /// selected becomes [A,C,B] with C still selected. Only the two texts are carried over, so
        /// colours set when an entry was added are not kept. The guard skips the top entry and
        /// lists shorter than two.
        /// </summary>
        private void btnArrangeMacroUp_Click(object sender, EventArgs e)
        {
            if (lstIncludedMacroButtons.Items.Count > 1 &&
                lstIncludedMacroButtons.SelectedIndices.Count > 0 &&
                lstIncludedMacroButtons.SelectedIndices[0] > 0)
            {
                int selectedIndex = lstIncludedMacroButtons.SelectedIndices[0];
                ArrayList lvis = new ArrayList();
                for (int i = 0; i < lstIncludedMacroButtons.Items.Count; i++)
                {
                    string[] info = new string[] { lstIncludedMacroButtons.Items[i].SubItems[0].Text, lstIncludedMacroButtons.Items[i].SubItems[1].Text };
                    lvis.Add(info);
                }
                lstIncludedMacroButtons.Items.Clear();
                for (int i = 0; i < lvis.Count; i++)
                {
                    if (i == selectedIndex - 1)
                    {
                        lstIncludedMacroButtons.Items.Add(new ListViewItem((string[])lvis[selectedIndex]));
                        lstIncludedMacroButtons.Items[i].Selected = true;
                        lstIncludedMacroButtons.Items[i].EnsureVisible();
                    }
                    else if (i == selectedIndex)
                    {
                        lstIncludedMacroButtons.Items.Add(new ListViewItem((string[])lvis[selectedIndex - 1]));
                    }
                    else
                    {
                        lstIncludedMacroButtons.Items.Add(new ListViewItem((string[])lvis[i]));
                    }
                }
            }
        }
        /// <summary>
        /// Moves the selected entry to the front by rebuilding the list without it and inserting it
        /// at index 0. For example, [A,B,C] with C selected becomes [C,A,B]. Entries rebuild from
        /// their two texts only, as in the other arrange handlers.
        /// </summary>
        private void btnArrangeMacroTop_Click(object sender, EventArgs e)
        {
            if (lstIncludedMacroButtons.Items.Count > 1 &&
                lstIncludedMacroButtons.SelectedIndices.Count > 0 &&
                lstIncludedMacroButtons.SelectedIndices[0] > 0)
            {
                int selectedIndex = lstIncludedMacroButtons.SelectedIndices[0];
                ArrayList lvis = new ArrayList();
                for (int i = 0; i < lstIncludedMacroButtons.Items.Count; i++)
                {
                    string[] info = new string[] { lstIncludedMacroButtons.Items[i].SubItems[0].Text, lstIncludedMacroButtons.Items[i].SubItems[1].Text };
                    lvis.Add(info);
                }
                lstIncludedMacroButtons.Items.Clear();
                for (int i = 0; i < lvis.Count; i++)
                {
                    if (i != selectedIndex)
                    {
                        lstIncludedMacroButtons.Items.Add(new ListViewItem((string[])lvis[i]));
                    }
                }
                lstIncludedMacroButtons.Items.Insert(0, new ListViewItem((string[])lvis[selectedIndex]));
                lstIncludedMacroButtons.Items[0].Selected = true;
                lstIncludedMacroButtons.Items[0].EnsureVisible();
            }
        }
        /// <summary>
        /// Swaps the selected entry with the one below it using the same copy, clear and rebuild
        /// approach. For example, [A,B,C] with A selected becomes [B,A,C]. The guard excludes the
        /// last entry, so the index selectedIndex + 1 always exists.
        /// </summary>
        private void btnArrangeMacroDown_Click(object sender, EventArgs e)
        {
            if (lstIncludedMacroButtons.Items.Count > 1 &&
                lstIncludedMacroButtons.SelectedIndices.Count > 0 &&
                lstIncludedMacroButtons.SelectedIndices[0] < lstIncludedMacroButtons.Items.Count - 1)
            {
                int selectedIndex = lstIncludedMacroButtons.SelectedIndices[0];
                ArrayList lvis = new ArrayList();
                for (int i = 0; i < lstIncludedMacroButtons.Items.Count; i++)
                {
                    string[] info = new string[] { lstIncludedMacroButtons.Items[i].SubItems[0].Text, lstIncludedMacroButtons.Items[i].SubItems[1].Text };
                    lvis.Add(info);
                }
                lstIncludedMacroButtons.Items.Clear();
                for (int i = 0; i < lvis.Count; i++)
                {
                    if (i == selectedIndex)
                    {
                        lstIncludedMacroButtons.Items.Add(new ListViewItem((string[])lvis[selectedIndex + 1]));
                    }
                    else if (i == selectedIndex + 1)
                    {
                        lstIncludedMacroButtons.Items.Add(new ListViewItem((string[])lvis[selectedIndex]));
                        lstIncludedMacroButtons.Items[i].Selected = true;
                        lstIncludedMacroButtons.Items[i].EnsureVisible();
                    }
                    else
                    {
                        lstIncludedMacroButtons.Items.Add(new ListViewItem((string[])lvis[i]));
                    }
                }
            }
        }
        /// <summary>
        /// Moves the selected entry to the end by rebuilding without it and appending it. For
        /// example, [A,B,C] with A selected becomes [B,C,A] with A selected.
        /// </summary>
        private void btnArrangeMacroBottom_Click(object sender, EventArgs e)
        {
            if (lstIncludedMacroButtons.Items.Count > 1 &&
                lstIncludedMacroButtons.SelectedIndices.Count > 0 &&
                lstIncludedMacroButtons.SelectedIndices[0] < lstIncludedMacroButtons.Items.Count - 1)
            {
                int selectedIndex = lstIncludedMacroButtons.SelectedIndices[0];
                ArrayList lvis = new ArrayList();
                for (int i = 0; i < lstIncludedMacroButtons.Items.Count; i++)
                {
                    string[] info = new string[] { lstIncludedMacroButtons.Items[i].SubItems[0].Text, lstIncludedMacroButtons.Items[i].SubItems[1].Text };
                    lvis.Add(info);
                }
                lstIncludedMacroButtons.Items.Clear();
                for (int i = 0; i < lvis.Count; i++)
                {
                    if (i != selectedIndex)
                    {
                        lstIncludedMacroButtons.Items.Add(new ListViewItem((string[])lvis[i]));
                    }
                }
                lstIncludedMacroButtons.Items.Add(new ListViewItem((string[])lvis[selectedIndex]));
                lstIncludedMacroButtons.Items[lstIncludedMacroButtons.Items.Count - 1].Selected = true;
                lstIncludedMacroButtons.Items[lstIncludedMacroButtons.Items.Count - 1].EnsureVisible();
            }
        }

        /// <summary>
        /// Sets the single press entry, replacing any earlier one, as "Button [Device]". Unlike the
        /// macro add, this check also gives url buttons naIr, and names starting with "." or "!"
        /// are not refused.
        /// </summary>
        private void btnMovePressButtonTo_Click(object sender, EventArgs e)
        {
            if (lstAvailableMacroButtons.SelectedItems.Count > 0)
            {
                ListViewItem lvi;
                if (xmlParser.XmlGetButtonType(lstAvailableMacroDevices.SelectedItems[0].Text, lstAvailableMacroButtons.SelectedItems[0].Text).ToLower() == "link" ||
                    xmlParser.XmlGetButtonType(lstAvailableMacroDevices.SelectedItems[0].Text, lstAvailableMacroButtons.SelectedItems[0].Text).ToLower() == "url" ||
                    xmlParser.XmlGetLearnedCode(lstAvailableMacroDevices.SelectedItems[0].Text, lstAvailableMacroButtons.SelectedItems[0].Text).StartsWith("[{macrostart}"))
                {
                    lvi = new ListViewItem(new string[] { lstAvailableMacroButtons.SelectedItems[0].Text + " [" + lstAvailableMacroDevices.SelectedItems[0].Text + "]", naIr });
                }
                else
                {
                    lvi = new ListViewItem(new string[] { lstAvailableMacroButtons.SelectedItems[0].Text + " [" + lstAvailableMacroDevices.SelectedItems[0].Text + "]", noIr });
                }
                lvi.ForeColor = Color.White;
                lvi.BackColor = TouchControlDark;
                lvi.UseItemStyleForSubItems = true;
                lstIncludedPressButton.Items.Clear();
                lstIncludedPressButton.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Sets the single release entry the same way as the press entry, again replacing any
        /// earlier one.
        /// </summary>
        private void btnMoveReleaseButtonTo_Click(object sender, EventArgs e)
        {
            if (lstAvailableMacroButtons.SelectedItems.Count > 0)
            {
                ListViewItem lvi;
                if (xmlParser.XmlGetButtonType(lstAvailableMacroDevices.SelectedItems[0].Text, lstAvailableMacroButtons.SelectedItems[0].Text).ToLower() == "link" ||
                    xmlParser.XmlGetButtonType(lstAvailableMacroDevices.SelectedItems[0].Text, lstAvailableMacroButtons.SelectedItems[0].Text).ToLower() == "url" ||
                    xmlParser.XmlGetLearnedCode(lstAvailableMacroDevices.SelectedItems[0].Text, lstAvailableMacroButtons.SelectedItems[0].Text).StartsWith("[{macrostart}"))
                {
                    lvi = new ListViewItem(new string[] { lstAvailableMacroButtons.SelectedItems[0].Text + " [" + lstAvailableMacroDevices.SelectedItems[0].Text + "]", naIr });
                }
                else
                {
                    lvi = new ListViewItem(new string[] { lstAvailableMacroButtons.SelectedItems[0].Text + " [" + lstAvailableMacroDevices.SelectedItems[0].Text + "]", noIr });
                }
                lvi.ForeColor = Color.White;
                lvi.BackColor = TouchControlDark;
                lvi.UseItemStyleForSubItems = true;
                lstIncludedReleaseButton.Items.Clear();
                lstIncludedReleaseButton.Items.Add(lvi);
            }
        }

    }
}
