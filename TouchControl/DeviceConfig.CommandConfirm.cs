/*
 * Handles the confirm, cancel and test buttons of the device configuration form's command panels,
 * and builds the full configuration export. The confirm handlers first normalise what the user
 * typed. They then pick the device and button to update: the target stored in
 * currentConfigureDevice and currentConfigureButton, or else the list selections. Through
 * xmlParser they write the command with its feedback, pre and post scripts, and then reload the
 * button list. Confirm and cancel handlers end the same way: they hide their panel, re-enable the
 * main panel, menu and nav bar, refresh deviceLayout, call cancelScriptEditWatcher and clear the
 * stored target, so the next opening starts with no target. The HTTP test handler sends one
 * request built from the panel and shows the reply, while the export packs config XML, version
 * file, images, custom scripts and html files into a timestamped zip.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using TouchControl.Properties;

namespace TouchControl
{
	public partial class DeviceConfig : Form
	{		
        /// <summary>
        /// Confirm the configured GC command and register button command as gc
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirmGCCommand_Click(System.Object sender, System.EventArgs e)
		{
			// Any exception during validation or saving is shown in a message box. The restore
			// steps after the catch still run, so the form is re-enabled even when nothing was
			// saved. The one exception is the early return on a bad hex command, which skips those
			// steps.
			try
			{
				// A command starting with the 0x: prefix, in any case, is treated as hex text.
				if (txtGCCommand.Text.ToLower().StartsWith("0x:"))
				{
					// The hex part after the three-character prefix is trimmed at both ends and
					// must have an even length, unless it contains an \x sequence. For example,
					// "0x: 0A1 " trims to "0A1", which has 3 characters and is rejected, while
					// "0x:0A0B" passes.
					if (txtGCCommand.Text.Substring(3).Trim().Length % 2 != 0 && !txtGCCommand.Text.ToLower().Contains("\\x"))
					{
						MessageBox.Show("Hex commands must have an even number of characters.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
						// Returning from inside the try skips the restore steps below, so the
						// panel stays as it is and the user can correct the command.
						return;
					}
					// Rewrites the field with a lower-case prefix and the trimmed hex part, so
					// "0X: 0A0B " becomes "0x:0A0B". The later steps read this normalised text.
					txtGCCommand.Text = "0x:" + txtGCCommand.Text.Substring(3).Trim();
				}
				// This suffix is appended to the stored command. It stays empty if none of the
				// cases below matches.
				string suffix = "";
				// Commands that begin with these four keywords get the same suffix as the Carriage
				// Return choice, whatever the terminator combo box shows. The check is
				// case-sensitive, so "SENDIR," does not match and goes to the combo box instead.
				if (txtGCCommand.Text.StartsWith("sendir,") || txtGCCommand.Text.StartsWith("setstate,") || txtGCCommand.Text.StartsWith("getstate,") || txtGCCommand.Text.StartsWith("stopir,"))
				{
					suffix = "\\/r";
				}
				else
				{
					// The combo box text picks one of four marker strings. Any other selection,
					// including none, leaves the suffix empty.
					if ((string)cbGCCommandTerminator.SelectedItem == "Line Feed")
					{
						suffix = "\\/n";
					}
					else if ((string)cbGCCommandTerminator.SelectedItem == "Carriage Return")
					{
						suffix = "\\/r";
					}
					else if ((string)cbGCCommandTerminator.SelectedItem == "Carriage Return + Line Feed")
					{
						suffix = "\\/rn";
					}
					else if ((string)cbGCCommandTerminator.SelectedItem == "Nothing")
					{
						suffix = "\\//";
					}
				}
				// The selection is remembered even for the keyword commands above, where it did
				// not affect the suffix.
				lastCommandTerminator = (string)cbGCCommandTerminator.SelectedItem;
				// The script stays empty when the feedback field, after trimming, reads exactly
				// "Feedback disabled". This keeps that placeholder text from being saved as a
				// script.
				string feedbackScript = "";
				// Use feedback script unless feedback is disabled
				if (txtGCFeedbackScript.Text.Trim() != "Feedback disabled")
				{
					feedbackScript = txtGCFeedbackScript.Text.Trim();
				}
                /* 5.9a added scripts before/after sending command */
                string preScript = txtGCPreScript.Text.Trim();
                string postScript = txtGCPostScript.Text.Trim();
				// This is the normalised text from the hex step when that step ran.
				string command = txtGCCommand.Text;
				// IR codes must be on a single line
				if (txtGCCommand.Text.ToLower().StartsWith("sendir"))
				{
					// Removing every CR and LF joins a multi-line sendir code into one line.
					// Unlike the suffix check, this prefix test ignores case.
					command = command.Replace("\r", "").Replace("\n", "");
				}
				// The device comes from currentConfigureDevice when it is set, else from the first
				// selected item of lstDevices, else from lstAllDevices. It stays empty if none of
				// these applies.
				string savedDevice = "";
				string savedButton = "";
				// Determine device & button, preferring saved device first from whence invoked
				if (currentConfigureDevice != null && currentConfigureDevice != "")
				{
					savedDevice = currentConfigureDevice;
				}
				else if (lstDevices.SelectedItems.Count > 0)
				{
					savedDevice = lstDevices.SelectedItems[0].Text;
				}
				else if (lstAllDevices.SelectedItems.Count > 0)
				{
					savedDevice = lstAllDevices.SelectedItems[0].Text;
				}
				// The button works the same way: the stored currentConfigureButton first, else the
				// first selected item of lstButtons.
				if (currentConfigureButton != null && currentConfigureButton != "")
				{
					savedButton = currentConfigureButton;
				}
				else
				{
					// With no stored button and nothing selected in lstButtons, this indexing
					// throws. The catch then shows the message and nothing is written.
					savedButton = lstButtons.SelectedItems[0].Text;
				}
				// The command is trimmed before the suffix is added, so the suffix is always the
				// last text stored. The host name from the combo box and the type gc are saved
				// with it.
				xmlParser.XmlUpdateButtonEtCommand(savedDevice, savedButton, command.Trim() + suffix, (string)cbButtonGCHost.SelectedItem, "", "", "gc");
				// The scripts are saved after the command, for the same device and button. If this
				// call throws, the command above is already saved but the scripts are not.
				xmlParser.XmlSetButtonScript(savedDevice, savedButton, feedbackScript, preScript, postScript);
				// Clears the GC module and connector state and the dynamic learn and import
				// fields, so the next GC panel opening starts blank.
				currentGCModule = "";
				currentGCConnector = "";
				txtGCLearnDynamicModule.Text = "";
				txtGCLearnDynamicConnector.Text = "";
				cbGCLearnDynamicModule.Checked = false;
				cbGCLearnDynamicConnector.Checked = false;
				txtGCImportDynamicModule.Text = "";
				txtGCImportDynamicConnector.Text = "";
				cbGCImportDynamicModule.Checked = false;
				cbGCImportDynamicConnector.Checked = false;
				// Puts the learn button back in front and hides the GC panel.
				btnLearnGCCommand.BringToFront();
				lblGCButtonName.Text = "Button:";
				pnlGCCommand.SendToBack();
				pnlGCCommand.Visible = false;
				txtGCCommand.Text = "";
				pnlMain.Enabled = true;
				menuStrip1.Enabled = true;

				// Reloads the buttons of whichever device list has a selection, with lstDevices
				// taking priority. If neither list has a selection, loadButtonList receives null.
				ArrayList buttonDetailsArray = null;
				if (lstDevices.SelectedItems.Count > 0)
				{
					buttonDetailsArray = xmlParser.XmlLoadDeviceButtons(lstDevices.SelectedItems[0].Text);
				}
				else if (lstAllDevices.SelectedItems.Count > 0)
				{
					buttonDetailsArray = xmlParser.XmlLoadAllDeviceButtons(lstAllDevices.SelectedItems[0].Text, 0);
				}
				loadButtonList(buttonDetailsArray);
				// Clears the scripts kept while editing, so they are not carried into the next
				// panel.
				saveFeedbackScript = "";
				// 5.9a reset pre/post scripts
				savePreScript = "";
				savePostScript = "";
			}
			catch (System.Exception exx)
			{
				MessageBox.Show(exx.Message, "TouchControl Server");
			}
			// These restore steps run after both success and a caught failure. deviceLayout is
			// hidden while the controls are re-enabled and shown again before findNewCurrentButton
			// is called.
			deviceLayout.Visible = false;
			pnlMain.Enabled = true;
			menuStrip1.Enabled = true;
			deviceLayout.Enabled = true;
			pnlNavBar.Enabled = true;
			deviceLayout.Visible = true;
			deviceLayout.findNewCurrentButton();
			cancelScriptEditWatcher(true);
            // Because the stored target is cleared last, the next confirm falls back to the list
            // selections unless a new target is recorded first.
            currentConfigureDevice = "";
            currentConfigureButton = "";
		}
        /// <summary>
        /// Test HTTP Request
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTestHttpRequest_Click(System.Object sender, System.EventArgs e)
        {
            // Sends one request built from the panel's current fields and shows its status and
            // body. The host fallback and the extra headers come from the saved button data. Any
            // failure lands in the catch, including a timeout or an error status, since
            // GetResponse throws for those.
            try
            {
                // Determine host, port
                string[] ipServer = xmlParser.XmlGetIPServerWithTypeAndName("request", (string)cbHttpRequestHost.SelectedItem);
                string httpHost = "";
                string httpPort = "";
                // If the selected host name is found among the request-type IP servers, elements 1
                // and 2 of the returned array are its host and port. Otherwise the saved host and
                // port of the button being configured are used.
                if (ipServer != null)
                {
                    httpHost = ipServer[1];
                    httpPort = ipServer[2];
                }
                else
                {
                    httpHost = xmlParser.XmlGetButtonHttpHost(currentConfigureDevice, currentConfigureButton);
                    httpPort = xmlParser.XmlGetButtonHttpPort(currentConfigureDevice, currentConfigureButton);

                }
                // Determine HTTP method
                string httpMethod = "GET";
                // GET stays the default when no method radio button is checked.
                if (rbHttpRequestMethodGet.Checked)
                {
                    httpMethod = "GET";
                }
                else if (rbHttpRequestMethodPut.Checked)
                {
                    httpMethod = "PUT";
                }
                else if (rbHttpRequestMethodPost.Checked)
                {
                    httpMethod = "POST";
                }
                // Determine any additional headers to use in HTTP header.
                string props = xmlParser.XmlGetCombinedButtonProps(xmlParser.ActivityName, xmlParser.LocationName, currentConfigureDevice, currentConfigureButton, "");
                string[] propStrArray = null;
                if (props != "")
                {
                    string[] splitter = { "[~]" };
                    propStrArray = props.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                }
                string httpScheme = "http";
                // The scheme only changes the URL. The port still comes from the host settings.
                if (cbHttpRequestHTTPS.Checked == true) httpScheme = "https";
                HttpWebRequest req = null;

                // The IFTTT branch ignores the path and query fields. It builds the trigger URL
                // from the trigger name and the IFTTT key setting.
                if (cbHttpRequestIFTTT.Checked == true)
                {
                    // IFTTT trigger
                    // http://maker.ifttt.com/trigger/TRIGGER_NAME/with/key/KEY
                    // http://maker.ifttt.com/trigger/TRIGGER_NAME/with/key/KEY?value1=value1&value2=value2&value3=value3
                    if (rbIftttJSON.Checked == true)
                    {
                        // JSON mode puts /json before /with/key and writes the JSON field as the
                        // body at once. ContentLength is the UTF-8 byte count, so {"a":"é"} is 10
                        // bytes for 9 characters.
                        req = (HttpWebRequest)WebRequest.Create(httpScheme + "://" + httpHost + ":" + httpPort + "/trigger/" + txtIftttTrigger.Text + "/json/with/key/" + Properties.Settings.Default.IFTTTKey);
                        req.Method = httpMethod;
                        req.ContentType = "application/json";
                        req.ContentLength = System.Text.Encoding.UTF8.GetByteCount(txtIftttJSON.Text);
                        StreamWriter myWriter = new StreamWriter(req.GetRequestStream());
                        myWriter.Write(txtIftttJSON.Text);
                        myWriter.Close();
                    }
                    else
                    {
                        // Values mode sends the three value fields, as typed, in the value1,
                        // value2 and value3 query parameters.
                        req = (HttpWebRequest)WebRequest.Create(httpScheme + "://" + httpHost + ":" + httpPort + "/trigger/" + txtIftttTrigger.Text + "/with/key/" + Properties.Settings.Default.IFTTTKey + "?value1=" + txtIftttValue1.Text + "&value2=" + txtIftttValue2.Text + "&value3=" + txtIftttValue3.Text);
                        req.Method = httpMethod;
                    }
                }
                else if (httpMethod == "GET")
                {
                    // For GET, leading slashes and trailing question marks are stripped from the
                    // path, and leading question marks from the query. A ? is added only when the
                    // trimmed query is not empty, so path "/status?" with query "?x=1" gives
                    // "/status?x=1".
                    req = (HttpWebRequest)WebRequest.Create(httpScheme + "://" + httpHost + ":" + httpPort + "/" + txtHttpRequestPath.Text.TrimStart('/').TrimEnd('?') + (txtHttpRequestQuery.Text.Trim().Length > 0 ? "?" + txtHttpRequestQuery.Text.TrimStart('?') : ""));
                    req.Method = httpMethod;
                }
                else
                {
                    // For PUT and POST the query field is left out of the URL because it becomes
                    // the request body further down.
                    req = (HttpWebRequest)WebRequest.Create(httpScheme + "://" + httpHost + ":" + httpPort + "/" + txtHttpRequestPath.Text.TrimStart('/').TrimEnd('?'));
                    req.Method = httpMethod;
                }
                // Default keep connection alive.
                req.KeepAlive = true;
                // Apply any headers
                if (propStrArray != null)
                {
                    // An httpheaders entry holds name=value pairs separated by ^. The name is the
                    // trimmed text before the first =, matched in any case, and the value is
                    // everything after that first =, so "a=b=c" sets header a to "b=c". Pairs
                    // without = are skipped.
                    if (propStrArray.Length > 0)
                    {
                        foreach (string thisStr in propStrArray)
                        {
                            string[] splitter = { "[~~]" };
                            if (thisStr.Split(splitter, StringSplitOptions.RemoveEmptyEntries)[0].ToLower() == "httpheaders")
                            {
                                string[] thisArr = thisStr.Split(splitter, StringSplitOptions.RemoveEmptyEntries)[1].Split('^');
                                foreach (string s in thisArr)
                                {
                                    if (s.Contains("="))
                                    {
                                        // A Connection value of keep-alive or keepalive, in any
                                        // case, only keeps KeepAlive on and skips to the next
                                        // pair. Any other Connection value goes on to the checks
                                        // below.
                                        if (s.Split('=')[0].Trim().ToLower() == "connection")
                                        {
                                            if (s.ToLower().Substring(s.IndexOf("=") + 1) == "keep-alive" || s.ToLower().Substring(s.IndexOf("=") + 1) == "keepalive")
                                            {
                                                req.KeepAlive = true;
                                                continue;
                                            }
                                        }

                                        // Names that HttpWebRequest exposes as properties are set
                                        // through those properties. KeepAlive needs a value that
                                        // Convert.ToBoolean accepts, such as true or false, or it
                                        // throws, and so does a content-length value that is not
                                        // an integer.
                                        if (s.Split('=')[0].Trim().ToLower() == "keep-alive" || s.Split('=')[0].Trim().ToLower() == "keepalive")
                                        {
                                            req.KeepAlive = Convert.ToBoolean(s.Substring(s.IndexOf("=") + 1));
                                        }
                                        else if (s.Split('=')[0].Trim().ToLower() == "user-agent" || s.Split('=')[0].Trim().ToLower() == "useragent")
                                        {
                                            req.UserAgent = s.Substring(s.IndexOf("=") + 1);
                                        }
                                        else if (s.Split('=')[0].Trim().ToLower() == "accept")
                                        {
                                            req.Accept = s.Substring(s.IndexOf("=") + 1);
                                        }
                                        else if (s.Split('=')[0].Trim().ToLower() == "content-type" || s.Split('=')[0].Trim().ToLower() == "contenttype")
                                        {
                                            req.ContentType = s.Substring(s.IndexOf("=") + 1);
                                        }
                                        else if (s.Split('=')[0].Trim().ToLower() == "content-length" || s.Split('=')[0].Trim().ToLower() == "contentlength")
                                        {
                                            req.ContentLength = Convert.ToInt32(s.Substring(s.IndexOf("=") + 1));
                                        }
                                        else if (s.Split('=')[0].Trim().ToLower() == "expect")
                                        {
                                            req.Expect = s.Substring(s.IndexOf("=") + 1);
                                        }
                                        else if (s.Split('=')[0].Trim().ToLower() == "referer")
                                        {
                                            req.Referer = s.Substring(s.IndexOf("=") + 1);
                                        }
                                        else if (s.Split('=')[0].Trim().ToLower() == "tansferencoding")
                                        {
                                            req.TransferEncoding = s.Substring(s.IndexOf("=") + 1);
                                        }
                                        else
                                        {
                                            // Any other name is added as a plain header with its
                                            // value.
                                            req.Headers.Add(s.Split('=')[0].Trim(), s.Substring(s.IndexOf("=") + 1));
                                        }
                                    }
                                }
                                // Only the first httpheaders entry is applied. The loop stops
                                // here, so an httpauth entry that comes after it is never read.
                                break;
                            }
                            else if (thisStr.Split(splitter, StringSplitOptions.RemoveEmptyEntries)[0].ToLower() == "httpauth")
                            {
                                // An httpauth value is split on ":" into a user name (part 0) and
                                // a password (part 1). These are registered as Basic credentials
                                // for the request URI, and PreAuthenticate is turned on.
                                if (thisStr.Split(splitter, StringSplitOptions.RemoveEmptyEntries)[1].Contains(":"))
                                {
                                    req.PreAuthenticate = true;
                                    string[] authArr = thisStr.Split(splitter, StringSplitOptions.RemoveEmptyEntries)[1].Split(':');
                                    NetworkCredential netCred = new NetworkCredential(authArr[0], authArr[1]);
                                    CredentialCache cache = new CredentialCache();
                                    cache.Add(req.RequestUri, "Basic", netCred);
                                    req.Credentials = cache;
                                }
                            }
                        }
                    }
                }
                // Five-second timeout.
                req.Timeout = 5000;
                // The body is written only for POST and PUT outside IFTTT mode. The IFTTT JSON
                // body was already written when the request was created.
                if (httpMethod == "POST" || httpMethod == "PUT")
                {
                    if (cbHttpRequestIFTTT.Checked == false)
                    {
                        if (txtHttpRequestQuery.Text != "")
                        {
                            // The body length is the UTF-8 byte count of the text, and an empty
                            // field sends ContentLength 0. Either value overrides a content-length
                            // header from props.
                            req.ContentLength = System.Text.Encoding.UTF8.GetByteCount(txtHttpRequestQuery.Text);
                            StreamWriter myWriter = new StreamWriter(req.GetRequestStream());
                            myWriter.Write(txtHttpRequestQuery.Text);
                            myWriter.Close();
                        }
                        else
                        {
                            req.ContentLength = 0;
                        }
                    }
                }
                // The message box below is only reached for a successful status.
                HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                StreamReader sr = new StreamReader(resp.GetResponseStream());
                string results = sr.ReadToEnd();
                // Every CR and LF is removed so the feedback shows on one line, so "ok\r\n"
                // becomes "ok".
                while (results.Contains("\r")) { results = results.Replace("\r", ""); }
                while (results.Contains("\n")) { results = results.Replace("\n", ""); }
                sr.Close();
                resp.Close();
                MessageBox.Show("Response status = " + resp.StatusDescription + "\n\nFeedback value = " + results, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (System.Exception exx)
            {
                MessageBox.Show(exx.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Confirm the configured HTTP Request command and register button command as http
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirmHttpRequest_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Determine mehod
                string httpMethod = "";
                // Unlike the test handler, the method stays empty when no radio button is checked.
                if (rbHttpRequestMethodGet.Checked)
                {
                    httpMethod = "GET";
                }
                else if (rbHttpRequestMethodPut.Checked)
                {
                    httpMethod = "PUT";
                }
                else if (rbHttpRequestMethodPost.Checked)
                {
                    httpMethod = "POST";
                }
                // A trailing $ on the stored method marks HTTPS, as in POST$. With HTTPS off, any
                // $ is removed, though the value built above never contains one.
                if (cbHttpRequestHTTPS.Checked == true)
                {
                    httpMethod = httpMethod + "$";
                }
                else
                {
                    httpMethod = httpMethod.Replace("$", "");
                }

                // Add feedback script if it exists.
                string feedbackScript = "";
                // Use feedback script unless feedback is disabled
                if (txtHTTPFeedbackScript.Text.Trim() != "Feedback disabled")
                {
                    feedbackScript = txtHTTPFeedbackScript.Text.Trim();
                }
                /* 5.9a added scripts to run before/after sending command */
                string preScript = txtHTTPPreScript.Text.Trim();
                string postScript = txtHTTPPostScript.Text.Trim();
                // The path and query are both trimmed before they are saved.
                string httpPath = txtHttpRequestPath.Text.Trim();
                string httpQuery = txtHttpRequestQuery.Text.Trim();
                // Parse path, query if possible when not using query field(GET only).
                // i.e. Let user "paste" combined URL & separate out path and query automatically
                if (cbHttpRequestIFTTT.Checked == false && rbHttpRequestMethodGet.Checked == true && httpPath.Contains("?") && !httpPath.Contains("[?]") && httpQuery == "")
                {
                    try
                    {
                        string s = httpPath.Substring(0, httpPath.IndexOf('?'));
                        httpQuery = httpPath.Substring(httpPath.IndexOf('?') + 1);
                        httpPath = s;
                    }
                    catch { }
                }
                // Remove any trailing '?' characters in either field
                if (rbHttpRequestMethodGet.Checked == true)
                {
                    if (httpPath.Contains("?"))
                    {
                        httpPath = httpPath.Replace("?", "");
                    }
                    if (httpQuery.Contains("?"))
                    {
                        httpQuery = httpQuery.Replace("?", "");
                    }
                }
                // For IFTTT, the trigger name is stored as the path and the query gets a leading
                // marker. Values a, b and c give
                // "[_IFTTT_VALUES_][IFTTTVALUE1]a^[IFTTTVALUE2]b^[IFTTTVALUE3]c", and JSON mode
                // gives "[_IFTTT_JSON_]" followed by the trimmed JSON.
                if (cbHttpRequestIFTTT.Checked == true)
                {
                    httpPath = txtIftttTrigger.Text;
                    if (rbIftttValues.Checked == true)
                    {
                        httpQuery = "[_IFTTT_VALUES_][IFTTTVALUE1]" + txtIftttValue1.Text.Trim() + "^[IFTTTVALUE2]" + txtIftttValue2.Text.Trim() + "^[IFTTTVALUE3]" + txtIftttValue3.Text.Trim();
                    }
                    else
                    {
                        httpQuery = "[_IFTTT_JSON_]" + txtIftttJSON.Text.Trim();
                    }
                }
                // Device and button are chosen in the same order as in the GC confirm. With no
                // stored button and no selection in lstButtons, the indexing throws and nothing is
                // saved.
                string savedDevice = "";
                string savedButton = "";
                // Determine device & button, preferring saved device first from whence invoked
                if (currentConfigureDevice != null && currentConfigureDevice != "")
                {
                    savedDevice = currentConfigureDevice;
                }
                else if (lstDevices.SelectedItems.Count > 0)
                {
                    savedDevice = lstDevices.SelectedItems[0].Text;
                }
                else if (lstAllDevices.SelectedItems.Count > 0)
                {
                    savedDevice = lstAllDevices.SelectedItems[0].Text;
                }
                if (currentConfigureButton != null && currentConfigureButton != "")
                {
                    savedButton = currentConfigureButton;
                }
                else
                {
                    savedButton = lstButtons.SelectedItems[0].Text;
                }
                // The host is saved by its name from the combo box. The checks below read the
                // resolved host and port back for the saved button.
                xmlParser.XmlUpdateButtonHttpRequest(savedDevice, savedButton, httpPath, httpQuery, (string)cbHttpRequestHost.SelectedItem, httpMethod);
                xmlParser.XmlSetButtonScript(savedDevice, savedButton, feedbackScript, preScript, postScript);

                lblHttpRequest.Text = "HTTP Request:";
                pnlHttpRequest.SendToBack();
                pnlHttpRequest.Visible = false;
                txtHttpRequestPath.Text = "";
                txtHttpRequestQuery.Text = "";
                pnlMain.Enabled = true;
                menuStrip1.Enabled = true;

                // Reloads the button list from the selected device, preferring lstDevices, just as
                // the GC confirm does.
                ArrayList buttonDetailsArray = null;
                if (lstDevices.SelectedItems.Count > 0)
                {
                    buttonDetailsArray = xmlParser.XmlLoadDeviceButtons(lstDevices.SelectedItems[0].Text);
                }
                else if (lstAllDevices.SelectedItems.Count > 0)
                {
                    buttonDetailsArray = xmlParser.XmlLoadAllDeviceButtons(lstAllDevices.SelectedItems[0].Text, 0);
                }
                loadButtonList(buttonDetailsArray);
                saveFeedbackScript = "";
                // 5.9a reset pre/post scripts
                savePreScript = "";
                savePostScript = "";
                lblHttpQueryBody.Text = "Query:";

                // If IFTTT was chosen, check whether the host is configured correctly
                if (cbHttpRequestIFTTT.Checked == true)
                {
                    string hostName = XmlParser.instance.XmlGetButtonHttpHostName(savedDevice, savedButton);
                    string httpHost = XmlParser.instance.XmlGetButtonHttpHost(savedDevice, savedButton);
                    string httpPort = XmlParser.instance.XmlGetButtonHttpPort(savedDevice, savedButton);

                    // The host must equal the IFTTT maker host name, in any case. A matching host
                    // whose port is not 443 gets the port warning instead.
                    if (httpHost.ToLower() != "maker.ifttt.com")
                    {
                        MessageBox.Show("Check Host!\n\nYou have selected the IFTTT option for this request, " +
                            "but the selected host (\""
                            + hostName + "\") does not include \"maker.ifttt.com\" in its address.\n\n" +
                            "Please use Interface Manager to update the address for this host, or " +
                            "deselect the IFTTT option."

                            , "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if (httpPort != "443")
                    {
                        MessageBox.Show("Check Host Port!\n\nYou have selected the IFTTT option for this request, " +
                            "but the selected host (\""
                            + hostName + "\") is not configured to use port 443 (currently using port "
                            + httpPort + ").\n\nPlease use Interface Manager to update the LAN port for host \""
                            + hostName + "\", or deselect the IFTTT option.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else if (cbHttpRequestHTTPS.Checked == true)
                {
                    // With HTTPS but not IFTTT, only the port is checked against 443, not the
                    // host.
                    string hostName = XmlParser.instance.XmlGetButtonHttpHostName(savedDevice, savedButton);
                    string httpPort = XmlParser.instance.XmlGetButtonHttpPort(savedDevice, savedButton);
                    if (httpPort != "443")
                    {
                        MessageBox.Show("Check Host Port!\n\nYou have selected the HTTPS option for this request, " +
                            "but the selected host (\""
                            + hostName + "\") is not configured to use port 443 (currently using port "
                            + httpPort + ").\n\nIf this is incorrect, please use Interface Manager to update the LAN port for host \""
                             + hostName + "\".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (System.Exception exx)
            {
                // The IFTTT fields and the restore steps below run after both success and failure.
                MessageBox.Show(exx.Message, "TouchControl Server");
            }
            // 5.9a reset IFTTT
            txtIftttTrigger.Text = "";
            txtIftttValue1.Text = "";
            txtIftttValue2.Text = "";
            txtIftttValue3.Text = "";
            txtIftttJSON.Text = "";
            txtIftttJSON.Visible = false;
            txtIftttJSON.Enabled = false;
            txtIftttJSON.SendToBack();
            // The URL preview is cleared together with the IFTTT fields.
            lblHttpUrlDisplay.Text = "";
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            deviceLayout.findNewCurrentButton();
            cancelScriptEditWatcher(true);
            currentConfigureDevice = "";
            currentConfigureButton = "";
        }
        /// <summary>
        /// Clear processed AHK settings and hide
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelAHKScript_Click(System.Object sender, System.EventArgs e)
		{
			// kh is only touched when it exists. Hot-key mode is switched off before kh is hidden.
			if (kh != null)
			{
				cbAHKHotKeyMode.Checked = false;
				kh.Hide();
			}
			// Cancel writes nothing to the configuration. It only clears the kept scripts and the
			// panel fields and restores the main view.
			saveFeedbackScript = "";
            // 5.9a reset pre/post scripts
            savePreScript = "";
            savePostScript = "";
            txtAHKPostScript.Text = "";
            txtAHKPreScript.Text = "";
			txtAHKFeedbackScript.Text = "";
			lblAHKScriptButton.Text = "Button:";
			pnlAHKScript.SendToBack();
			pnlAHKScript.Visible = false;
			txtAHKScript.Text = "";
			deviceLayout.Visible = false;
			pnlMain.Enabled = true;
			menuStrip1.Enabled = true;
			deviceLayout.Enabled = true;
			pnlNavBar.Enabled = true;
			deviceLayout.Visible = true;
			deviceLayout.findNewCurrentButton();
			// The cancel handlers return focus to lstButtons, which the confirm handlers do not.
			lstButtons.Focus();
			cancelScriptEditWatcher(true);
            currentConfigureDevice = "";
            currentConfigureButton = "";
        }
        /// <summary>
        /// Clear processed ET settings and hide
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelETCommand_Click(System.Object sender, System.EventArgs e)
        {
            // ET cancel clears the same shared script state as the other cancel handlers.
            saveFeedbackScript = "";
            // 5.9a reset pre/post scripts
            savePreScript = "";
            savePostScript = "";
            txtETPostScript.Text = "";
            txtETPreScript.Text = "";
            txtETFeedbackScript.Text = "";
            lblETButtonName.Text = "Button:";
            pnlETCommand.SendToBack();
            pnlETCommand.Visible = false;
            txtETCommand.Text = "";
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            deviceLayout.findNewCurrentButton();
            lstButtons.Focus();
            cancelScriptEditWatcher(true);
            currentConfigureDevice = "";
            currentConfigureButton = "";
        }
        /// <summary>
        /// Clear processed gc settings and hide
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelGCCommand_Click(System.Object sender, System.EventArgs e)
		{
			// GC cancel clears the module and connector state that confirm also clears. It leaves
			// the dynamic learn and import fields as they are.
			currentGCModule = "";
			currentGCConnector = "";
			saveFeedbackScript = "";
            // 5.9a reset pre/post scripts
            savePreScript = "";
            savePostScript = "";
			txtGCPostScript.Text = "";
			txtGCPreScript.Text = "";
			txtGCFeedbackScript.Text = "";
			btnLearnGCCommand.BringToFront();
			lblGCButtonName.Text = "Button:";
			pnlGCCommand.SendToBack();
			pnlGCCommand.Visible = false;
			txtGCCommand.Text = "";
			deviceLayout.Visible = false;
			pnlMain.Enabled = true;
			menuStrip1.Enabled = true;
			deviceLayout.Enabled = true;
			pnlNavBar.Enabled = true;
			deviceLayout.Visible = true;
			deviceLayout.findNewCurrentButton();
			lstButtons.Focus();
			cancelScriptEditWatcher(true);
            currentConfigureDevice = "";
            currentConfigureButton = "";
        }
        /// <summary>
        /// Clear processed HTTP Request settings and hide
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelHttpRequest_Click(System.Object sender, System.EventArgs e)
        {
            // HTTP cancel also clears the IFTTT fields and hides the JSON box, matching what
            // confirm resets.
            saveFeedbackScript = "";
            // 5.9a reset pre/post scripts
            savePreScript = "";
            savePostScript = "";
            txtHTTPPostScript.Text = "";
            txtHTTPPreScript.Text = "";
            txtHTTPFeedbackScript.Text = "";
            lblHttpRequest.Text = "HTTP Request:";
            pnlHttpRequest.SendToBack();
            pnlHttpRequest.Visible = false;
            txtHttpRequestPath.Text = "";
            txtHttpRequestQuery.Text = "";
            lblHttpQueryBody.Text = "Query:";
            lblHttpUrlDisplay.Text = "";
            // 5.9a reset IFTTT
            txtIftttTrigger.Text = "";
            txtIftttValue1.Text = "";
            txtIftttValue2.Text = "";
            txtIftttValue3.Text = "";
            txtIftttJSON.Text = "";
            txtIftttJSON.Visible = false;
            txtIftttJSON.Enabled = false;
            txtIftttJSON.SendToBack();
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            deviceLayout.findNewCurrentButton();
            lstButtons.Focus();
            cancelScriptEditWatcher(true);
            currentConfigureDevice = "";
            currentConfigureButton = "";
        }

        /// <summary>
        /// Export full configuration from File menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void entireConfigurationToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			// The main panel and menu are disabled and a wait cursor is shown while the export
			// runs synchronously on the UI thread.
			pnlMain.Enabled = false;
			menuStrip1.Enabled = false;
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// Passing false marks a normal run, so images are included and message boxes are
			// shown.
			buildFullConfigExport(false);
			Cursor.Current = System.Windows.Forms.Cursors.Default;
			pnlMain.Enabled = true;
			menuStrip1.Enabled = true;
		}
		
		// Build full export (config, designer, images, scripts)
		internal string buildFullConfigExport(bool recovery)
		{
			// Exported file will be a .zip file in the export folder of the config data path
			
			// Config folder
			DirectoryInfo configFolder = new DirectoryInfo((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export");
			// The zip is built in stages: each stage reopens the file, adds its entries and saves.
			// The zip path is returned even when the export failed or threw, so the file it names
			// may be empty or partly filled. The export folder is created on demand under the
			// config data path, with a trailing backslash added to the path if it lacks one.
			if (!configFolder.Exists)
			{
				configFolder.Create();
			}
            // Temp folder
			DirectoryInfo tempFolder = new DirectoryInfo((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp");
			// The temp folder holds the exported XML files until they are added to the zip.
			if (!tempFolder.Exists)
			{
				tempFolder.Create();
			}
			// The file name carries the local year, month, day, hour, minute and second, each but
			// the year padded to two digits, so a run at 9:05:07 ends in "090507.zip". Two exports
			// in the same second use the same file.
			string zipFile = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\TouchControlServer_export_full_" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0') + ".zip";

			// Create zip file
			if (!System.IO.File.Exists(zipFile))
			{
				// 5.9a lock
				lock (zipFile)
				{
					// Writes an empty zip so that ZipFile.Read below can open it. If the file
					// already exists, it is reused and updated instead.
					Ionic.Zip.ZipOutputStream s = new Ionic.Zip.ZipOutputStream(zipFile);
					s.Close();
				}
			}
			string xmlFile = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp\\TouchControlServer_export_config.xml";
            string xmlMasterFile = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "export\\temp\\TouchControlServer_export_masterConfig.xml";
			string configFile = (Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "version.txt";
			// The running product version is written to version.txt in the config data folder
			// itself, not the temp folder, and goes into the zip root below.
			File.WriteAllText(configFile, Application.ProductVersion);
			// Export xml to xmlFile
			try
			{
				// XmlExportConfig writes both XML files. If it returns false, nothing else is
				// added and the zip stays empty.
				if (xmlParser.XmlExportConfig(xmlFile, xmlMasterFile) == true)
				{
					// Export XML and html to zip
					using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(zipFile))
					{
						// 5.9a lock
						lock (zip)
						{
							zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
							// UpdateFile adds the file, or replaces an entry of the same name,
							// under the given folder in the zip. The empty folder name puts
							// version.txt at the root.
							zip.UpdateFile(xmlFile, "config");
							zip.UpdateFile(xmlMasterFile, "config");
							// 5.3 move to root
							zip.UpdateFile(configFile, "");
							zip.Save();
							// Add a short pause after initial save()
							System.Threading.Thread.Sleep(250);
						}
					}
					// Delete xml file now
					File.Delete(xmlFile);
                    // The temp XML files are deleted only after the first save succeeds. If
                    // anything throws before this, they stay in the temp folder.
                    File.Delete(xmlMasterFile);
					// Export images to zip
					if (recovery == false)
					{
						// We don't want images in automatic backup because it will slow things down considerabily as images are added, and the data will add
						// little to recovery
						DirectoryInfo ImageFolder = new DirectoryInfo((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "images");
						// Only *.zip files directly in the images folder are added, under images.
						// A missing images folder throws, and the catch leaves the zip with the
						// config part already saved.
						using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(zipFile))
						{
							zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
							foreach (FileInfo file in ImageFolder.GetFiles("*.zip"))
							{
								// 5.9a lock
								lock (zip)
								{
									zip.UpdateFile(file.FullName, "images");
								}
							}
							zip.Save();
						}
					}
					// Export any custom scripts to zip. Scripts in user data folder or scripts folder that were
					// added by the user on the Script Selection screen.  Any script file that was added.
					ArrayList scriptFiles = xmlParser.XmlGetCustomScriptFiles();
					// Each script entry is an array: element 1 is the file path and element 0
					// becomes the zip entry comment. Entries whose file no longer exists are
					// skipped.
					using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(zipFile))
					{
						zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
						foreach (string[] thisArr in scriptFiles)
						{
							if (System.IO.File.Exists(thisArr[1]))
							{
								// 5.9a lock
								lock (zip)
								{
									zip.UpdateFile(thisArr[1], "script").Comment = thisArr[0];
								}
							}
						}
						zip.Save();
					}
					// 5.3.2 Export html files, if any
					DirectoryInfo HtmlFolder = new DirectoryInfo((Settings.Default.ConfigDataPath.EndsWith("\\") ? Settings.Default.ConfigDataPath : Settings.Default.ConfigDataPath + "\\") + "html");
					// Only files directly in the html folder are added, without subfolders. A
					// missing html folder throws into the catch after the earlier stages have been
					// saved.
					using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(zipFile))
					{

						zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
						foreach (FileInfo file in HtmlFolder.GetFiles())
						{
							// 5.9a lock
							lock (zip)
							{
								zip.UpdateFile(file.FullName, "html");
							}
						}
						zip.Save();
					}
					// The success message appears only on non-recovery runs.
					if (recovery == false)
					{
						MessageBox.Show("Configuration exported successfully to " + zipFile + ".", "TouchControl Server");
					}
				}
				else
				{
					if (recovery == false)
					{
						MessageBox.Show("Configuration export failed.  Please try again.", "TouchControl Server");
					}
				}
			}
			catch (System.Exception exx)
			{
				// Errors are silent on recovery runs, and the path is still returned below.
				if (recovery == false)
				{
					MessageBox.Show(exx.Message, "TouchControl Server");
				}
			}
			return zipFile;
		}
    }
}
