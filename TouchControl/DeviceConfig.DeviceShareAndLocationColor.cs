/*
 * Shares the current device by exporting it as XML and posting it to a shared catalogue web
 * service. It also sets the colour of the current location through a context menu, a colour dialog
 * or a typed hex code, and keeps the IFTTT options of the HTTP request editor consistent with each
 * other. Sharing runs from ExportSharedDevice through SaveSharedDevice, SerializeSharedDevice,
 * UploadSharedDevice and SendDeviceExport. Along the way a status label is updated and
 * Application.DoEvents is called so the label repaints during the blocking work. SendDeviceExport
 * sets the duplicateSharedDevice field, and ExportSharedDevice reads it to word its success
 * message. A location colour is stored through the XML parser as a colour name or a "#"-prefixed
 * hex code, and configureLocationColorMenu maps that stored value back to a checked menu item.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;

namespace TouchControl
{
    public partial class DeviceConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// Entry point for sharing. The check is on the description text box, and an empty box
        /// stops the share before anything is serialized. The share panel is enabled again so the
        /// user can fill the box in and retry.
        /// </summary>
        private void ExportSharedDevice(string name, string description, bool includeScript, bool includeProperties, ArrayList includedScriptFiles)
        {
            if (txtShareDeviceDescription.Text.Length == 0)
            {
                MessageBox.Show("Please enter a description to share this device.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                pnlShareDevice.Enabled = true;
                return;
            }

            Stream deviceExport = SaveSharedDevice(name, description, includeScript, includeProperties, includedScriptFiles);
            // The && short-circuits, so an export with zero length never reaches the network.
            // SaveSharedDevice has already shown its error in that case.
            if (deviceExport.Length > 0 && this.UploadSharedDevice(deviceExport, name))
            {
                lblShareDeviceActivity.Text = "";
                // Lets the cleared status label repaint before the modal message box blocks the UI
                // thread.
                Application.DoEvents();

                String message = "Device uploaded successfully.";
                // SendDeviceExport resets this field at the start of every send and sets it only
                // on a 201 reply, so it describes the upload that just finished.
                if (duplicateSharedDevice)
                {
                    message += "\n\nDuplicate device was found and replaced.";
                }
                MessageBox.Show(message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);

                cbShareDeviceExternalScript.Checked = false;

                // On success the share panel is hidden and pushed behind the other controls, and
                // the main panel, menu, layout and layout buttons are enabled again.
                pnlShareDevice.Enabled = true;
                pnlShareDevice.Visible = false;
                pnlShareDevice.SendToBack();
                pnlMain.Enabled = true;
                menuStrip1.Enabled = true;
                deviceLayout.Enabled = true;
                btnAddLayoutButton.Enabled = true;
                btnSaveLayout.Enabled = true;

            }
            else
            {
                // Reset the form
                lblShareDeviceActivity.Text = "";
                // Reached when the export is empty or the upload returns false. Each of those
                // paths has already shown its own error box, so only the panel is restored, and it
                // stays visible so the user can try again.
                pnlShareDevice.Enabled = true;
            }
        }


        /// <summary>
        /// Serializes the device and warns when the result is empty. The stream is returned either
        /// way, and the caller decides by its Length whether to upload.
        /// </summary>
        private Stream SaveSharedDevice(string name, string description, bool includeScript, bool includeProperties, ArrayList includedScriptFiles)
        {
            // The label text is set and DoEvents is called before serializing, so the message is
            // on screen while the export runs.
            lblShareDeviceActivity.Text = "Saving device...";
            Application.DoEvents();

            Stream deviceExport = this.SerializeSharedDevice(name, description, includeScript, includeProperties, includedScriptFiles);

            if (deviceExport.Length == 0)
            {
                MessageBox.Show("There was an error saving your device.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return deviceExport;
        }

        /// <summary>
        /// Delegates to the form's xmlParser, passing through the name, description, script and
        /// property flags and the chosen script file list unchanged.
        /// </summary>
        private Stream SerializeSharedDevice(string name, string description, bool includeScript, bool includeProperties, ArrayList includedScriptFiles)
        {
            return this.xmlParser.XmlExportDevice(name, description, includeScript, includeProperties, includedScriptFiles);
        }

        /// <summary>
        /// Shows the upload status and returns SendDeviceExport's result, which is true only for a
        /// 200 or 201 reply.
        /// </summary>
        private bool UploadSharedDevice(Stream deviceExport, string name)
        {
            lblShareDeviceActivity.Text = "Uploading device...";
            Application.DoEvents();

            return this.SendDeviceExport(deviceExport, name);
        }

        /// <summary>
        /// Posts the raw export stream as the request body, with the type, name and publisher ID in
        /// custom headers. A 201 Created reply means the server replaced an existing device of that
        /// name, 200 OK means a plain upload, and any other status is a failure.
        /// </summary>
        private bool SendDeviceExport(Stream deviceExport, string name)
        {
            // Cleared before any early return, so a true value left by an earlier upload cannot
            // leak into this one's success message.
            duplicateSharedDevice = false;
            string problem = "An unknown error occurred during upload.";

            HttpWebRequest httprequest = (HttpWebRequest)WebRequest.Create("http://www.shared-catalogue.example/shared/UploadWebService.asmx/UploadFile");
            httprequest.Headers.Add("x-touchcontrol_type", "devices");
            httprequest.Headers.Add("x-touchcontrol_name", name);
            httprequest.Headers.Add("x-touchcontrol_publisher", Properties.Settings.Default.UniqueID.ToString()); //set this to the UID for the publisher
            httprequest.Method = "POST";
            // The timeout is 8000 ms, so 8 seconds. When it expires, the WebException carries no
            // response and takes the early-return branch below.
            httprequest.Timeout = 8000;

            HttpWebResponse httpResponse;
            try
            {
                Stream requestStream = httprequest.GetRequestStream();
                // CopyTo copies from the current position, so rewinding sends the whole export
                // wherever the serializer left the position.
                deviceExport.Seek(0, SeekOrigin.Begin);
                deviceExport.CopyTo(requestStream);
                requestStream.Close();

                httpResponse = (HttpWebResponse)httprequest.GetResponse();
            }
            catch (WebException ex)
            {
                // An error status arrives as an exception that carries the server's response, which
                // the status check below reports. A timeout or a failed connection has no response.
                if (ex.Response == null)
                {
                    presentDeviceUploadErrorMessage(ex.Message);
                    return false;
                }
                // The error response is treated like a normal one from here on, so its status code
                // and body reach the checks below.
                httpResponse = (HttpWebResponse)ex.Response;
            }
            StreamReader sr = new StreamReader(httpResponse.GetResponseStream());

            // Worked cases: a 201 sets duplicateSharedDevice and returns true; a 500 with body
            // "Name taken" shows "Name taken" and returns false; a 500 with an empty body shows
            // the generic problem text.
            if (httpResponse.StatusCode == HttpStatusCode.Created)
            {
                //overwrite sucessful
                this.duplicateSharedDevice = true;
            }
            else if (httpResponse.StatusCode != HttpStatusCode.OK)
            {
                //an error occurred

                string message = problem;
                // The body is read only on the error path, where the server's text becomes the
                // message shown to the user.
                string serverResponse = sr.ReadToEnd();
                sr.Close();
                if (serverResponse.Length > 0)
                {
                    message = serverResponse;
                }

                presentDeviceUploadErrorMessage(message);
                return false;
            }

            // Closing the reader closes the response, which gives the connection back for the
            // next upload.
            sr.Close();
            return true;
        }

        /// <summary>
        /// Shared by the no-response exception path and the bad-status path, so both kinds of
        /// upload failure appear with the same title and error icon.
        /// </summary>
        private void presentDeviceUploadErrorMessage(string message)
        {
            MessageBox.Show(message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Rebuilds the script file checklist on every toggle. Clearing first stops entries from
        /// piling up when the box is checked repeatedly.
        /// </summary>
        private void cbShareDeviceExternalScript_CheckedChanged(object sender, EventArgs e)
        {
            clbShareDeviceExternalScriptFiles.Items.Clear();

            if (cbShareDeviceExternalScript.Checked)
            {
                ArrayList customScriptFiles = xmlParser.XmlGetCustomScriptFiles();

                // Each entry from XmlGetCustomScriptFiles is a string array, and only its first
                // element is listed. An entry of any other type would throw an
                // InvalidCastException in this foreach.
                foreach (string[] customScript in customScriptFiles)
                {
                    clbShareDeviceExternalScriptFiles.Items.Add(customScript[0]);
                }

                clbShareDeviceExternalScriptFiles.Visible = true;
            }
            else
            {
                clbShareDeviceExternalScriptFiles.Visible = false;
            }
        }

        /// <summary>
        /// Unchecks all sixteen colour items and empties the custom hex box. Every colour path
        /// calls this first, so at most one item ends up checked.
        /// </summary>
        private void resetLocationColorItemStates()
        {
            this.locationBlackMenuItem.Checked = false;
            this.locationWhiteMenuItem.Checked = false;
            this.locationBlueMenuItem.Checked = false;
            this.locationRedMenuItem.Checked = false;
            this.locationGreenMenuItem.Checked = false;
            this.locationYellowMenuItem.Checked = false;
            this.locationOrangeMenuItem.Checked = false;
            this.locationPurpleMenuItem.Checked = false;
            this.locationBrownMenuItem.Checked = false;
            this.locationCyanMenuItem.Checked = false;
            this.locationMagentaMenuItem.Checked = false;
            this.locationGrayMenuItem.Checked = false;
            this.locationLightGrayMenuItem.Checked = false;
            this.locationDarkGrayMenuItem.Checked = false;
            this.locationClearMenuItem.Checked = false;
            this.locationCustomMenuItem.Checked = false;
            this.locationCustomTextBox.Text = "";
        }

        /// <summary>
        /// Stores the colour name for the location currently in the combo box, paints the colour
        /// button to match, then checks the chosen item. The reset has to come first, or it would
        /// uncheck the item just selected.
        /// </summary>
        private void setLocationColor(string colorName, ToolStripMenuItem menuItem)
        {
            this.resetLocationColorItemStates();

            string location = this.cbCurrentLocation.Text;
            XmlParser.instance.XmlSetLocationColor(location, colorName);
            // colorFromName turns the stored name into the button colour, so a name written here
            // must be one it can handle.
            this.btnLocationColor.BackColor = colorFromName(colorName);
            menuItem.Checked = true;            
        }

        private void locationBlackMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("Black", this.locationBlackMenuItem);
        }

        private void locationWhiteMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("White", this.locationWhiteMenuItem);
        }

        private void locationBlueMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("Blue", this.locationBlueMenuItem);
        }

        private void locationRedMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("Red", this.locationRedMenuItem);
        }

        private void locationGreenMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("Green", this.locationGreenMenuItem);
        }

        private void locationYellowMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("Yellow", this.locationYellowMenuItem);
        }

        private void locationOrangeMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("Orange", this.locationOrangeMenuItem);
        }

        private void locationPurpleMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("Purple", this.locationPurpleMenuItem);
        }

        private void locationBrownMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("Brown", this.locationBrownMenuItem);
        }

        private void locationCyanMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("Cyan", this.locationCyanMenuItem);
        }

        private void locationMagentaMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("Magenta", this.locationMagentaMenuItem);
        }

        private void locationGrayMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("Gray", this.locationGrayMenuItem);
        }

        /// <summary>
        /// The name is stored in mixed case. configureLocationColorMenu lowercases it on the way
        /// back, so "LightGray" matches "lightgray" and checks this item.
        /// </summary>
        private void locationLightGrayMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("LightGray", this.locationLightGrayMenuItem);
        }

        private void locationDarkGrayMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("DarkGray", this.locationDarkGrayMenuItem);
        }

        private void locationClearMenuItem_Click(object sender, EventArgs e)
        {
            this.setLocationColor("Clear", this.locationClearMenuItem);
        }               

        /// <summary>
        /// Opens a full colour dialog seeded with the user's saved custom colours and the
        /// location's current hex colour. On OK it stores the chosen colour as "#"-prefixed hex.
        /// The dialog's custom colours are written back to settings whether or not the user pressed
        /// OK.
        /// </summary>
        private void locationCustomMenuItem_Click(object sender, EventArgs e)
        {
            this.resetLocationColorItemStates();

            String location = this.cbCurrentLocation.Text;
            this.locationCustomMenuItem.Checked = true;
            ColorDialog colorDialog = new ColorDialog();
            int[] cs;

            try
            {
                // The setting is an ArrayList of boxed values, and each one is unboxed with an
                // (int) cast. An element of another type throws, and the catch below shows the
                // message and leaves the dialog's default custom colours in place.
                if (Properties.Settings.Default.CustomColors != null && Properties.Settings.Default.CustomColors.Count > 0)
                {
                    cs = new int[Properties.Settings.Default.CustomColors.Count];
                    for (int i = 0; i < Properties.Settings.Default.CustomColors.Count; i++)
                    {
                        cs[i] = (int)Properties.Settings.Default.CustomColors[i];
                    }

                    colorDialog.CustomColors = cs;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            String xmlColor = xmlParser.XmlGetLocationColor(location);

            // Only a hex value can be preselected in the dialog. A named colour such as "Red"
            // leaves the dialog at its default colour and the hex box empty.
            if (xmlColor != null && xmlColor != "" && xmlColor.StartsWith("#"))
            {
                colorDialog.Color = System.Drawing.ColorTranslator.FromHtml(xmlColor);
                this.locationCustomTextBox.Text = xmlColor;
            }


            //default
            colorDialog.AllowFullOpen = true;
            colorDialog.FullOpen = true;

            //close the menu
            this.locationColorMenuStrip.Hide();

            //show dialog as a modal dialog
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                // The "#" prefix is what lets configureLocationColorMenu recognise the stored
                // value as a custom colour and check the Custom item.
                this.locationCustomTextBox.Text = "#" + DeviceLayout.ColorToHexString(colorDialog.Color);
                this.xmlParser.XmlSetLocationColor(location, this.locationCustomTextBox.Text);
                this.btnLocationColor.BackColor = colorDialog.Color;
            }

            // Serialize the user's custom colors collection
            if (Properties.Settings.Default.CustomColors != null)
            {
                // The list is emptied and rebuilt from the dialog even after Cancel, so any custom
                // colours the user defined in the dialog are kept. Without the Clear, every use of
                // the dialog would add to the list again.
                Properties.Settings.Default.CustomColors.Clear();
            }
            else
            {
                Properties.Settings.Default.CustomColors = new System.Collections.ArrayList();
            }

            try
            {
                for (int i = 0; i < colorDialog.CustomColors.Length; i++)
                {
                    Properties.Settings.Default.CustomColors.Add(colorDialog.CustomColors[i]);
                }
                // Save persists the rebuilt list, so the next opening of the dialog is seeded with
                // it.
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void locationCustomTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // A "#" is added if the user typed bare hex. The button colour is set before the
                // value is stored, so text that FromHtml cannot parse is refused with a message
                // before anything reaches the XML.
                this.locationCustomTextBox.Text = this.locationCustomTextBox.Text.StartsWith("#") ? this.locationCustomTextBox.Text : String.Format("#{0}", this.locationCustomTextBox.Text);
                try
                {
                    this.btnLocationColor.BackColor = ColorTranslator.FromHtml(this.locationCustomTextBox.Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The colour is stored only after FromHtml has accepted the text.
                // configureLocationColorMenu then reads it back, checks the Custom item and shows
                // it in upper case. For example, typing ff8800 stores "#ff8800" and the box then
                // shows "#FF8800".
                this.xmlParser.XmlSetLocationColor(this.cbCurrentLocation.Text, this.locationCustomTextBox.Text);
                this.configureLocationColorMenu();
                this.locationColorMenuStrip.Hide();
            }
        }

        /// <summary>
        /// Syncs the menu's check marks with the colour stored for the selected location. A value
        /// that is neither one of the fifteen names nor a "#" hex code leaves every item unchecked.
        /// </summary>
        private void configureLocationColorMenu()
        {
            this.resetLocationColorItemStates();

            // An empty combo box or its placeholder text means no location is selected. Returning
            // here leaves the menu fully reset, with nothing looked up.
            if (this.cbCurrentLocation.Text == "Select location..." || this.cbCurrentLocation.Text.Length == 0)
            {
                // No location, nothing to show
                return;
            }

            // Lowercasing makes the name match case-insensitive. The hex branch restores upper
            // case for display.
            string storedColor = XmlParser.instance.XmlGetLocationColor(this.cbCurrentLocation.Text).ToLower();

            if (storedColor == "clear")
            {
                this.locationClearMenuItem.Checked = true;
            }
            else if (storedColor == "black")
            {
                this.locationBlackMenuItem.Checked = true;
            }
            else if (storedColor == "white")
            {
                this.locationWhiteMenuItem.Checked = true;
            }
            else if (storedColor == "blue")
            {
                this.locationBlueMenuItem.Checked = true;
            }
            else if (storedColor == "red")
            {
                this.locationRedMenuItem.Checked = true;
            }
            else if (storedColor == "green")
            {
                this.locationGreenMenuItem.Checked = true;
            }
            else if (storedColor == "yellow")
            {
                this.locationYellowMenuItem.Checked = true;
            }
            else if (storedColor == "orange")
            {
                this.locationOrangeMenuItem.Checked = true;
            }
            else if (storedColor == "purple")
            {
                this.locationPurpleMenuItem.Checked = true;
            }
            else if (storedColor == "brown")
            {
                this.locationBrownMenuItem.Checked = true;
            }
            else if (storedColor == "cyan")
            {
                this.locationCyanMenuItem.Checked = true;
            }
            else if (storedColor == "magenta")
            {
                this.locationMagentaMenuItem.Checked = true;
            }
            else if (storedColor == "gray")
            {
                this.locationGrayMenuItem.Checked = true;
            }
            else if (storedColor == "lightgray")
            {
                this.locationLightGrayMenuItem.Checked = true;
            }
            else if (storedColor == "darkgray")
            {
                this.locationDarkGrayMenuItem.Checked = true;
            }
            else if (storedColor.StartsWith("#"))
            {
                // It's a hex code for a custom color
                this.locationCustomMenuItem.Checked = true;
                // This runs after the reset at the top of the method has emptied the box, so the
                // box ends up holding only the stored hex code.
                this.locationCustomTextBox.Text = storedColor.ToUpper();
            }
        }

        /// <summary>
        /// Opens the colour menu at the mouse pointer's screen position, which is where the click
        /// happened.
        /// </summary>
        private void btnLocationColor_Click(object sender, EventArgs e)
        {
            Point cursorLocation = Cursor.Position;
            this.locationColorMenuStrip.Show(cursorLocation);
        }

        private void cbEnableIFTTT_CheckedChanged(object sender, EventArgs e)
        {
            // Toggle the IFTTT Maker Key textfield enabled
            this.txtIFTTTKey.Enabled = this.cbEnableIFTTT.Checked;
        }

        /// <summary>
        /// When IFTTT mode is on, the HTTPS box and the PUT option are disabled, HTTPS is forced on
        /// and the Values format is selected. When it is off, those controls are enabled again.
        /// </summary>
        private void cbHttpRequestIFTTT_CheckedChanged(object sender, EventArgs e)
        {
            this.showHideHTTPRequestIFTTT(this.cbHttpRequestIFTTT.Checked);

            // Toggle these fields
            this.cbHttpRequestHTTPS.Enabled = !this.cbHttpRequestIFTTT.Checked;
            this.rbHttpRequestMethodPut.Enabled = !this.cbHttpRequestIFTTT.Checked;

            // A checked PUT is switched to GET whichever way the IFTTT box went, so no disabled
            // option is left selected.
            if (this.rbHttpRequestMethodPut.Checked) // Deselect the put option
            {
                this.rbHttpRequestMethodPut.Checked = false;
                this.rbHttpRequestMethodGet.Checked = true;
            }

            if (this.cbHttpRequestIFTTT.Checked)
            {
                this.cbHttpRequestHTTPS.Checked = true;
                this.rbIftttJSON.Checked = false;
                this.rbIftttValues.Checked = true;
            }

            // The URL preview is rebuilt last, once every option above has its final value.
            this.displayHTTPRequestURL();
        }
        
        /// <summary>
        /// Each of the trigger and value text boxes rebuilds the preview on every change, so it
        /// follows typing character by character.
        /// </summary>
        private void txtIftttTrigger_TextChanged(object sender, EventArgs e)
        {
            this.displayHTTPRequestURL();
        }

        private void txtIftttValue1_TextChanged(object sender, EventArgs e)
        {
            this.displayHTTPRequestURL();
        }

        private void txtIftttValue2_TextChanged(object sender, EventArgs e)
        {
            this.displayHTTPRequestURL();
        }

        private void txtIftttValue3_TextChanged(object sender, EventArgs e)
        {
            this.displayHTTPRequestURL();
        }

        /// <summary>
        /// A radio button raises CheckedChanged both when it is checked and when it is unchecked.
        /// The guard lets only the newly selected format change the controls, while the preview is
        /// refreshed both times.
        /// </summary>
        private void rbIftttValues_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbIftttValues.Checked)
            {
                this.txtIftttJSON.Visible = false;
                this.txtIftttJSON.Enabled = false;
                // The JSON box is hidden, disabled and sent behind the other controls, so it does
                // not overlap them while the Values format is in use.
                this.txtIftttJSON.SendToBack();
                
                // Force GET instead of POST
                this.rbHttpRequestMethodGet.Checked = true;
                this.rbHttpRequestMethodPost.Checked = false;
            }
            this.displayHTTPRequestURL();
        }

        private void rbIftttJSON_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbIftttJSON.Checked)
            {
                // Brought to the front and shown so the JSON body can be edited. JSON mode pairs
                // with POST, just as Values mode pairs with GET.
                this.txtIftttJSON.BringToFront();
                this.txtIftttJSON.Enabled = true;
                this.txtIftttJSON.Visible = true;
                
                // Force POST instead of GET
                this.rbHttpRequestMethodPost.Checked = true;
                this.rbHttpRequestMethodGet.Checked = false;
            }
            this.displayHTTPRequestURL();
        }
        
        /// <summary> Clean up any resources being used. </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container exists only when the form has designer components. It is
            // disposed only on an explicit Dispose, not from the finalizer, before the base form
            // releases its own resources.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
