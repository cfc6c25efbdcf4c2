/*
 * Event handlers that run the device configuration form's pop-up panels: text field and link
 * button definition, button and icon import, the HTTP request URL preview, watch activity type and
 * watch index, HTTP auth fields, and device sharing. Opening a panel brings it to the front and
 * disables pnlMain, menuStrip1 and deviceLayout, and the matching confirm or cancel handler hides
 * the panel and enables them again. Confirm handlers write through xmlParser and then refresh the
 * button list with loadButtonList and the layout with deviceLayout.findNewCurrentButton. The
 * shared fields currentConfigureDevice and currentConfigureButton, when non-empty, take priority
 * over the list selections, and the save and cancel handlers reset them to empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TouchControl
{
    /// <summary>
    /// Provides a user interface for configuring devices, activities, and buttons.
    /// </summary>
    public partial class DeviceConfig : Form
    {
        #region Define Text Field Button

        /// <summary>
        /// Saves a text field button. It gathers the key script, the return key script and a
        /// property string built from the keyboard options, stores them for the chosen device and
        /// button, closes the panel and reloads the button list. The layout is restored after the
        /// catch block, so that part runs even when saving throws.
        /// </summary>
        private void btnSaveTextField_Click(System.Object sender, System.EventArgs e)
        {
            // An exception from the lookup, the save or the reload is shown in a message box. The
            // panel-closing lines inside the try are then skipped, but the lines after the catch
            // still enable the main UI and clear the current device and button.
            try
            {
                string keyScript = txtKeyScript.Text.Trim();
                string returnKeyScript = txtReturnKeyScript.Text.Trim();
                // Determine which device and button we are editing.
                string device = "";
                string button = "";
                // Device priority: a non-empty currentConfigureDevice wins, then the selection in
                // lstDevices, then the selection in lstAllDevices. If none applies, device stays
                // empty.
                if (currentConfigureDevice != null && currentConfigureDevice != "")
                {
                    device = currentConfigureDevice;
                }
                else if (lstDevices.SelectedItems.Count > 0)
                {
                    device = lstDevices.SelectedItems[0].Text;
                }
                else if (lstAllDevices.SelectedItems.Count > 0)
                {
                    device = lstAllDevices.SelectedItems[0].Text;
                }

                if (currentConfigureButton != null && currentConfigureButton != "")
                {
                    button = currentConfigureButton;
                }
                else
                {
                    // When currentConfigureButton is empty and lstButtons has no selected row,
                    // this index throws, and the catch below reports the error.
                    button = lstButtons.SelectedItems[0].Text;
                }

                // Save keyboard properties
                string props = "";
                // Only non-default choices are written, each as Name[~~]value followed by [~]. For
                // example, a number pad with return key "Go", spell check on and keystrokes
                // processed gives
                // "KeyboardType[~~]numpad[~]ReturnKeyType[~~]go[~]SpellCheck[~~]true" once the
                // trailing separator is removed.
                if (cbKeyboardType.Text.ToLower() == "number pad")
                {
                    props += "KeyboardType[~~]numpad[~]";
                }
                else if (cbKeyboardType.Text.ToLower() == "decimal pad")
                {
                    props += "KeyboardType[~~]decimalpad[~]";
                }
                // The return key name is stored lower-cased exactly as shown in the combo box, so
                // any item other than "default" becomes its own value.
                if (cbReturnKeyType.Text.ToLower() != "default")
                {
                    props += "ReturnKeyType[~~]" + cbReturnKeyType.Text.ToLower() + "[~]";
                }
                if (cbSpellCheck.Checked == true)
                {
                    props += "SpellCheck[~~]true[~]";
                }
                // This is written only when unchecked, which makes processing keystrokes the
                // implied default when the entry is absent.
                if (cbProcessKeystrokes.Checked == false)
                {
                    props += "ProcessKeystrokes[~~]false[~]";
                }
                // Removes the final [~] so separators appear only between entries. When no option
                // differs from its default, props stays empty and this step does nothing.
                if (props.EndsWith("[~]"))
                {
                    props = props.Substring(0, props.LastIndexOf("[~]"));
                }

                // The arguments are the trimmed key script, the props string and the trimmed
                // return key script, in that order. The link button handler uses the same call
                // with a different set of arguments.
                xmlParser.XmlSetButtonScript(device, button, keyScript, props, returnKeyScript);

                // Clear our text fields in case we don't get the chance to next time we Open the form.
                pnlDefineTextField.SendToBack();
                pnlDefineTextField.Visible = false;
                txtKeyScript.Text = "";
                txtReturnKeyScript.Text = "";
                lblTextFieldButtonName.Text = "Button:";

                // Enable main UI elements.
                pnlMain.Enabled = true;
                menuStrip1.Enabled = true;

                // Reload button list.
                ArrayList buttons = null;
                // The device is read again from the list selections, ignoring
                // currentConfigureDevice, so the reloaded list belongs to the device shown in the
                // lists. If neither list has a selection, device keeps the value chosen above.
                if (lstDevices.SelectedItems.Count > 0)
                {
                    device = lstDevices.SelectedItems[0].Text;
                }
                else if (lstAllDevices.SelectedItems.Count > 0)
                {
                    device = lstAllDevices.SelectedItems[0].Text;
                }

                buttons = xmlParser.XmlLoadDeviceButtons(device);
                loadButtonList(buttons);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server");
            }
            
            // These lines run whether or not the save succeeded, so the learn-code panel and the
            // main controls always become usable again.
            pnlLearnCode.Enabled = true;

            // Update layout display.
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            deviceLayout.findNewCurrentButton();

            cancelScriptEditWatcher(true);
            // Clearing both fields makes the next edit fall back to the list selections unless a
            // caller sets them again.
            currentConfigureDevice = "";
            currentConfigureButton = "";
        }

        /// <summary>
        /// Closes the text field panel without writing anything, using the same restore sequence as
        /// the save handler and then moving focus back to the button list.
        /// </summary>
        private void btnCancelTextField_Click(System.Object sender, System.EventArgs e)
        {
            pnlLearnCode.Enabled = true;

            // Hide this panel.
            pnlDefineTextField.SendToBack();
            pnlDefineTextField.Visible = false;

            // Clear our text fields in case we don't get the chance to next time we Open the form.
            txtKeyScript.Text = "";
            txtReturnKeyScript.Text = "";
            lblTextFieldButtonName.Text = "Button:";

            // Update layout display.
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
        /// Both script edit buttons first record pnlDefineTextField as currentScriptEditPanel and
        /// then hand the target text box to openScriptEditor. The editor is told which panel it
        /// came from and which box to fill.
        /// </summary>
        private void btnEditTextFieldKeyScript_Click(System.Object sender, System.EventArgs e)
        {
            currentScriptEditPanel = pnlDefineTextField;
            openScriptEditor(txtKeyScript, sender, e);
        }

        private void btnEditTextFieldReturnKeyScript_Click(System.Object sender, System.EventArgs e)
        {
            currentScriptEditPanel = pnlDefineTextField;
            openScriptEditor(txtReturnKeyScript, sender, e);
        }

        #endregion

        #region Import Buttons

        /// <summary>
        /// Asks for one import file, remembers its path in buttonsImportFilePath and opens the
        /// import panel with a device combo box. The confirm button is turned off first and enabled
        /// only after at least one device name has been loaded, so the import cannot start with no
        /// target device.
        /// </summary>
        private void importButtonsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fileName = "";
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            dlg.Title = "Import Buttons";
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;
            dlg.Multiselect = false;
            // The dialog result is not checked. A cancelled dialog leaves FileNames empty, so the
            // block below is skipped and no panel opens.
            dlg.ShowDialog();
            if (dlg.FileNames.Length > 0)
            {
                fileName = dlg.FileName;
                if (fileName.Length > 0)
                {
                    // Initialize import buttons dialog.
                    btnConfirmImportButtonsDevice.Enabled = false;
                    buttonsImportFilePath = fileName;

                    // Display import buttons dialog.
                    pnlImportButtons.BringToFront();
                    pnlImportButtons.Visible = true;
                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    deviceLayout.Enabled = false;

                    try
                    {
                        // Each device entry is a string array whose first element is the name
                        // shown in the combo box. The first device is preselected.
                        ArrayList devices = xmlParser.XmlLoadAllDevices(false);
                        if (devices.Count > 0)
                        {
                            foreach (string[] device in devices)
                            {
                                cbImportButtonsDevices.Items.Add(device[0]);
                            }
                            cbImportButtonsDevices.SelectedIndex = 0;
                            btnConfirmImportButtonsDevice.Enabled = true;
                        }
                        else
                        {
                            MessageBox.Show("No devices found. Please add a device first.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error getting device names.\n\n" + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick one or more PNG, JPG or ZIP files and stores every chosen path in
        /// importIconFiles. It then opens the icon import panel with the list of icon folders to
        /// import into.
        /// </summary>
        private void importIconImagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fileName = "";
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            dlg.DefaultExt = ".png";
            dlg.Filter = "Image files (*.png/*.jpg)|*.png;*.jpg|Image archives (*.zip)|*.zip";
            dlg.Title = "Import Icons";
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;
            dlg.Multiselect = true;
            dlg.ShowDialog();
            if (dlg.FileNames.Length > 0)
            {
                fileName = dlg.FileName;
                importIconFiles = dlg.FileNames;

                pnlImportIcons.BringToFront();
                pnlImportIcons.Visible = true;
                pnlMain.Enabled = false;
                menuStrip1.Enabled = false;
                deviceLayout.Enabled = false;

                // The folder list is cleared before it is filled, so reopening the panel does not
                // list any folder twice.
                cbImportIconFolders.Items.Clear();
                foreach (string iFolder in xmlParser.GetButtonIconFolders())
                {
                    cbImportIconFolders.Items.Add(iFolder);
                }
            }
        }

        /// <summary>
        /// Closes the icon import panel and enables the main controls again. importIconFiles is
        /// left as it is.
        /// </summary>
        private void btnCancelImportIcons_Click(object sender, EventArgs e)
        {
            pnlImportIcons.Visible = false;
            pnlImportIcons.SendToBack();
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
        }

        #endregion

        #region Define Link Button

        /// <summary>
        /// Shows the sub-options that fit the chosen transition family. Types starting with "slide"
        /// offer overlay or push, and types starting with "zoom" offer from-button or
        /// from-view-centre. When neither option of the visible pair is checked, the first one is
        /// checked, so confirm always finds a choice. A null selection changes nothing.
        /// </summary>
        private void cbLinkButtonTransitionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbLinkButtonTransitionType.SelectedItem != null)
            {
                if (((string)cbLinkButtonTransitionType.SelectedItem).ToLower().StartsWith("slide"))
                {
                    rbLinkTransitionOverlay.Visible = true;
                    rbLinkTransitionPush.Visible = true;
                    rbLinkTransitionZoomFromButton.Visible = false;
                    rbLinkTransitionZoomFromViewCenter.Visible = false;

                    if (rbLinkTransitionOverlay.Checked == false && rbLinkTransitionPush.Checked == false)
                    {
                        rbLinkTransitionOverlay.Checked = true;
                    }
                }
                else if (((string)cbLinkButtonTransitionType.SelectedItem).ToLower().StartsWith("zoom"))
                {
                    rbLinkTransitionOverlay.Visible = false;
                    rbLinkTransitionPush.Visible = false;
                    rbLinkTransitionZoomFromButton.Visible = true;
                    rbLinkTransitionZoomFromViewCenter.Visible = true;

                    if (rbLinkTransitionZoomFromButton.Checked == false && rbLinkTransitionZoomFromViewCenter.Checked == false)
                    {
                        rbLinkTransitionZoomFromButton.Checked = true;
                    }
                }
                else
                {
                    // Other types (flip, curl, dissolve) use no sub-option, so all four are
                    // unchecked and hidden. Switching back to a slide or zoom type then applies
                    // that family's default again.
                    rbLinkTransitionOverlay.Checked = false;
                    rbLinkTransitionOverlay.Visible = false;
                    rbLinkTransitionPush.Checked = false;
                    rbLinkTransitionPush.Visible = false;
                    rbLinkTransitionZoomFromButton.Checked = false;
                    rbLinkTransitionZoomFromButton.Visible = false;
                    rbLinkTransitionZoomFromViewCenter.Checked = false;
                    rbLinkTransitionZoomFromViewCenter.Visible = false;
                }
            }
        }

        /// <summary>
        /// Saves a link button. It builds the link target string and the animation string from the
        /// panel, rewrites the button as type "link" while passing back its existing texts, stores
        /// the pre-script, reloads the button list and closes the panel. Nothing here catches
        /// exceptions, so a missing button selection (no currentConfigureButton and no row in
        /// lstButtons) raises out of the handler.
        /// </summary>
        private void btnConfirmLinkButtonConfig_Click(object sender, EventArgs e)
        {
            // Determine which device and button we are editing.
            string device = "";
            string button = "";
            if (currentConfigureDevice != null && currentConfigureDevice != "")
            {
                device = currentConfigureDevice;
            }
            else if (lstDevices.SelectedItems.Count > 0)
            {
                device = lstDevices.SelectedItems[0].Text;
            }
            else if (lstAllDevices.SelectedItems.Count > 0)
            {
                device = lstAllDevices.SelectedItems[0].Text;
            }

            if (currentConfigureButton != null && currentConfigureButton != "")
            {
                button = currentConfigureButton;
            }
            else
            {
                button = lstButtons.SelectedItems[0].Text;
            }

            // Create a linkto string from the linkto value.
            string linkTo = "";
            // With nothing picked from the list, the typed text is used. In both cases every " - "
            // becomes "^", so "Living Room - Watch TV" is stored as "Living Room^Watch TV". Empty
            // text gives an empty target.
            if (cbLinkToActivity.SelectedItem == null)
            {
                if ((cbLinkToActivity.Text != null && cbLinkToActivity.Text != ""))
                {
                    if (cbLinkToActivity.Text.Contains(" - "))
                    {
                        linkTo = cbLinkToActivity.Text.Replace(" - ", "^");
                    }
                    else
                    {
                        linkTo = cbLinkToActivity.Text;
                    }
                }
                else
                {
                    linkTo = "";
                }
            }
            else
            {
                if (((string)cbLinkToActivity.SelectedItem).Contains(" - "))
                {
                    linkTo = ((string)cbLinkToActivity.SelectedItem).Replace(" - ", "^");
                }
                else
                {
                    linkTo = (string)cbLinkToActivity.SelectedItem;
                }
            }
            // Check for special options and add them.
            if (rbBackgroundLinkButton.Checked == true)
            {
                linkTo = "[bg]" + linkTo;
            }
            else if (rbPopoverLinkButton.Checked == true)
            {
                linkTo = "[pop]" + linkTo;
            }
            // Background and popover links force the retain-history box on, which also changes the
            // checkbox the user sees. As a result, ":no_history" is never appended to those links.
            if (rbBackgroundLinkButton.Checked == true)
            {
                cbRetainHistoryLinkButton.Checked = true;
            }
            if (rbPopoverLinkButton.Checked == true)
            {
                cbRetainHistoryLinkButton.Checked = true;
            }
            // For example, a plain link to "TV" with history off becomes "TV:no_history", while a
            // popover link to "TV" becomes "[pop]TV".
            if (cbRetainHistoryLinkButton.Checked == false)
            {
                linkTo += ":no_history";
            }

            // The animation string has the form "id:duration". "0:0" is kept when custom
            // transitions are off.
            string animation = "0:0";
            // Create animation string from values.
            if (rbEnableCustomTransition.Checked == true)
            {
                // The cases match the combo box's display text exactly, so renaming an item
                // changes which id is saved. Slide types use odd ids for overlay and even ids for
                // push, zoom uses 9 or 10, flip, curl and dissolve use 11 to 17, and any other
                // text falls back to "1".
                switch (cbLinkButtonTransitionType.Text)
                {
                    case "Slide in left":
                        if (rbLinkTransitionOverlay.Checked == true)
                        {
                            animation = "1";
                        }
                        else if (rbLinkTransitionPush.Checked == true)
                        {
                            animation = "2";
                        }
                        break;
                    case "Slide in right":
                        if (rbLinkTransitionOverlay.Checked == true)
                        {
                            animation = "3";
                        }
                        else if (rbLinkTransitionPush.Checked == true)
                        {
                            animation = "4";
                        }
                        break;
                    case "Slide in up":
                        if (rbLinkTransitionOverlay.Checked == true)
                        {
                            animation = "5";
                        }
                        else if (rbLinkTransitionPush.Checked == true)
                        {
                            animation = "6";
                        }
                        break;
                    case "Slide in down":
                        if (rbLinkTransitionOverlay.Checked == true)
                        {
                            animation = "7";
                        }
                        else if (rbLinkTransitionPush.Checked == true)
                        {
                            animation = "8";
                        }
                        break;
                    case "Zoom in":
                        if (rbLinkTransitionZoomFromButton.Checked == true)
                        {
                            animation = "9";
                        }
                        else if (rbLinkTransitionZoomFromViewCenter.Checked == true)
                        {
                            animation = "10";
                        }
                        break;
                    case "Flip from left":
                        animation = "11";
                        break;
                    case "Flip from right":
                        animation = "12";
                        break;
                    case "Flip from top":
                        animation = "13";
                        break;
                    case "Flip from bottom":
                        animation = "14";
                        break;
                    case "Curl up":
                        animation = "15";
                        break;
                    case "Curl down":
                        animation = "16";
                        break;
                    case "Dissolve":
                        animation = "17";
                        break;
                    default:
                        animation = "1";
                        break;
                }
                // The trackbar value is scaled by 0.1 and rounded to two decimals, so value 3
                // gives 0.3 and, for "Slide in left" with overlay, the final string "1:0.3".
                // Convert.ToString formats the number with the current culture's decimal
                // separator.
                string animationDuration = System.Convert.ToString((Math.Round((tbTransitionDuration.Value * 0.1), 2)));
                animation = animation + ":" + animationDuration;
            }

            // Save button changes.
            string oldText = xmlParser.XmlGetButtonText(device, button);
            string oldHtmlText = xmlParser.XmlGetButtonHtmlText(device, button);
            string oldVoiceText = xmlParser.XmlGetButtonVoiceText(device, button);
            xmlParser.XmlEditButton(device, button, button, "link", linkTo, animation, "", oldText, oldHtmlText, "link", oldVoiceText, null);

            // Here the pre-script goes in the fourth argument, the position that holds the props
            // string in the text field save. The key and return scripts are passed empty.
            xmlParser.XmlSetButtonScript(device, button, "", txtLinkButtonPreScript.Text.Trim(), "");

            // Reload button list.
            ArrayList buttons = null;
            // lstDevices reloads through XmlLoadDeviceButtons, while lstAllDevices uses
            // XmlLoadAllDeviceButtons with 0. When neither list has a selection, buttons stays
            // null and null is what loadButtonList receives.
            if (lstDevices.SelectedItems.Count > 0)
            {
                buttons = xmlParser.XmlLoadDeviceButtons(lstDevices.SelectedItems[0].Text);
            }
            else if (lstAllDevices.SelectedItems.Count > 0)
            {
                buttons = xmlParser.XmlLoadAllDeviceButtons(lstAllDevices.SelectedItems[0].Text, 0);
            }
            loadButtonList(buttons);

            // Close form.
            pnlDefineLinkButton.Visible = false;
            pnlDefineLinkButton.SendToBack();

            // Update layout display.
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            deviceLayout.findNewCurrentButton();

            currentConfigureDevice = "";
            currentConfigureButton = "";
        }

        /// <summary>
        /// Closes the link panel without saving. Unlike the text field cancel, it does not call
        /// findNewCurrentButton, and it leaves pnlLearnCode as it is.
        /// </summary>
        private void btnCancelLinkButtonConfig_Click(object sender, EventArgs e)
        {
            // Hide this panel.
            pnlDefineLinkButton.Visible = false;
            pnlDefineLinkButton.SendToBack();

            // Update layout display.
            deviceLayout.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;

            currentConfigureDevice = "";
            currentConfigureButton = "";
        }

        /// <summary>
        /// Shows the trackbar value scaled by 0.1, without the rounding that the save applies.
        /// </summary>
        private void tbTransitionDuration_Scroll(object sender, EventArgs e)
        {
            lblTransitionDurationValue.Text = System.Convert.ToString((tbTransitionDuration.Value * 0.1));
        }

        /// <summary>
        /// Turning custom transitions on or off resets the panel to defaults: first transition
        /// type, overlay, and trackbar value 3. For a link whose selected item is "[go back]" and
        /// whose text has no "%", the option is unchecked again right away. That unchecking raises
        /// this handler once more and runs the else branch, which disables the group.
        /// </summary>
        private void rbEnableCustomTransition_CheckedChanged(object sender, EventArgs e)
        {
            if (rbEnableCustomTransition.Checked == true)
            {
                gbLinkCustomTransition.Enabled = true;
                // Changing SelectedIndex can raise
                // cbLinkButtonTransitionType_SelectedIndexChanged, which sets the sub-option
                // visibility for the first type before overlay is checked here.
                cbLinkButtonTransitionType.SelectedIndex = 0;
                rbLinkTransitionOverlay.Checked = true;
                tbTransitionDuration.Value = 3;
                lblTransitionDurationValue.Text = System.Convert.ToString((tbTransitionDuration.Value * 0.1));

                // A [go back] button cannot have a custom transition.
                if (!cbLinkToActivity.Text.Contains("%") && (string)cbLinkToActivity.SelectedItem == "[go back]")
                {
                    rbEnableCustomTransition.Checked = false;
                    MessageBox.Show("A '[go back]' link button cannot have a custom transition.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                gbLinkCustomTransition.Enabled = false;
                cbLinkButtonTransitionType.SelectedIndex = 0;
                rbLinkTransitionOverlay.Checked = true;
                tbTransitionDuration.Value = 3;
                lblTransitionDurationValue.Text = "";
            }
        }

        #endregion

        #region Define HTTP Request Button

        /// <summary>
        /// Rebuilds the URL preview whenever a different request host is chosen.
        /// </summary>
        private void cbHttpRequestHost_SelectedValueChanged(object sender, EventArgs e)
        {
            displayHTTPRequestURL();
        }

        /// <summary>
        /// Builds the preview URL shown in lblHttpUrlDisplay. It looks up the chosen host among the
        /// "request" IP servers, where element 0 is the name, element 1 the host and element 2 the
        /// port. If no name matches, the placeholders "host" and "0" stay. The IFTTT checkbox then
        /// selects between a trigger URL and a plain request URL.
        /// </summary>
        private void displayHTTPRequestURL()
        {
            string httpRequestHost = "host";
            string httpRequestPort = "0";
            string httpProtocol = "http";

            // Get IP Servers.
            foreach (string[] httpServer in xmlParser.XmlGetIPServersForType("request"))
            {
                if (httpServer[0] == cbHttpRequestHost.Text)
                {
                    httpRequestHost = httpServer[1];
                    httpRequestPort = httpServer[2].ToString();
                    break;
                }
            }

            // The HTTPS checkbox only affects the plain request URL. The IFTTT branch always
            // starts with https.
            httpProtocol = cbHttpRequestHTTPS.Checked == true ? "https" : "http";

            // IFTTT
            if (cbHttpRequestIFTTT.Checked == true)
            {

                string iftttUrl = "https://";
                iftttUrl += httpRequestHost;
                // For IFTTT the port is added only when it is not 80, 443 or empty. Port 8080 adds
                // ":8080" after the host, while 443 adds nothing.
                iftttUrl += (httpRequestPort != "80" && httpRequestPort != "443" && httpRequestPort != "") ? ":" + httpRequestPort : "";
                iftttUrl += "/trigger/";
                iftttUrl += txtIftttTrigger.Text.Trim();
                // Query values are added in order 1 to 3, with "?" before the first non-empty one
                // and "&" before later ones. For example, value1 empty, value2 "a" and value3 "b"
                // give "?value2=a&value3=b".
                if (rbIftttValues.Checked == true)
                {
                    iftttUrl += "/with/key/";
                    iftttUrl += Properties.Settings.Default.IFTTTKey;
                    if (txtIftttValue1.Text.Trim() != "")
                    {
                        iftttUrl += "?value1=" + txtIftttValue1.Text.Trim();
                    }
                    if (txtIftttValue2.Text.Trim() != "")
                    {
                        iftttUrl += ((txtIftttValue1.Text.Trim() != "") ? "&" : "?") + "value2=" + txtIftttValue2.Text.Trim();
                    }
                    if (txtIftttValue3.Text.Trim() != "")
                    {
                        iftttUrl += ((txtIftttValue1.Text.Trim() != "" || txtIftttValue2.Text.Trim() != "") ? "&" : "?") + "value3=" + txtIftttValue3.Text.Trim();
                    }
                }
                else
                {
                    iftttUrl += "/json/with/key/";
                    iftttUrl += Properties.Settings.Default.IFTTTKey;
                }
                lblHttpUrlDisplay.Text = iftttUrl;
            }
            else
            {
                // Normal HTTP Request

                string httpRequestPath = txtHttpRequestPath.Text.Trim('/');
                string httpRequestParameters = "";
                if (rbHttpRequestMethodGet.Checked == true)
                {
                    httpRequestParameters = txtHttpRequestQuery.Text.Trim('?');
                }

                // Unlike the IFTTT branch, this always includes ":port", even 80 or 443. For host
                // h, port 8080, path "/api/" and a GET query "?x=1", the parts joined are the
                // protocol, h, ":8080", "/api" and "?x=1". A "/" is added only when the path is
                // not empty.
                lblHttpUrlDisplay.Text = httpProtocol + "://" + httpRequestHost + ":" + httpRequestPort + ((httpRequestPath.Trim().Trim('?').Length > 0)? "/" : "") + httpRequestPath + ((rbHttpRequestMethodGet.Checked == true) ? (httpRequestParameters.Trim().Trim('?').Length > 0) ? "?" + httpRequestParameters : "" : "");
            }
        }

        /// <summary>
        /// Double-clicking the preview copies the URL text to the clipboard.
        /// </summary>
        private void lblHttpUrlDisplay_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Clipboard.SetText(lblHttpUrlDisplay.Text);
        }

        /// <summary>
        /// Updates the preview as the path is typed, reusing the host already shown instead of
        /// looking it up again. Everything after the first "://" is cut at its first "/" or,
        /// failing that, its first "?". For "h:80/old?q" that leaves "h:80", so the port shown so
        /// far is kept. Nothing happens until the preview contains "://".
        /// </summary>
        private void txtHttpRequestPath_TextChanged(object sender, EventArgs e)
        {
            if ((lblHttpUrlDisplay.Text.Length > 0) && (lblHttpUrlDisplay.Text.Contains("://")))
            {
                string[] splitArray = new string[] { "://" };

                // Normal HTTP Request
                string httpProtocol = (cbHttpRequestHTTPS.Checked == true) ? "https" : "http";

                string httpRequestHost = "";

                // The checks require the "/" or "?" to come after at least one character. When the
                // text starts with one of them, the whole remainder is taken as the host.
                if (lblHttpUrlDisplay.Text.Split(splitArray, StringSplitOptions.None)[1].IndexOf("/") > 0)
                {
                    httpRequestHost = lblHttpUrlDisplay.Text.Split(splitArray, StringSplitOptions.None)[1].Substring(0, lblHttpUrlDisplay.Text.Split(splitArray, StringSplitOptions.None)[1].IndexOf("/"));
                }
                else if (lblHttpUrlDisplay.Text.Split(splitArray, StringSplitOptions.None)[1].IndexOf("?") > 0)
                {
                    httpRequestHost = lblHttpUrlDisplay.Text.Split(splitArray, StringSplitOptions.None)[1].Substring(0, lblHttpUrlDisplay.Text.Split(splitArray, StringSplitOptions.None)[1].IndexOf("?"));
                }
                else
                {
                    httpRequestHost = lblHttpUrlDisplay.Text.Split(splitArray, StringSplitOptions.None)[1];
                }

                // A leading "/" is added only for a non-empty path, and the path's own slashes are
                // trimmed away. The query is appended only for GET, so POST previews end at the
                // path.
                string httpRequestPath = (txtHttpRequestPath.Text.Trim().Trim('?').Length > 0 ? "/" : "") + txtHttpRequestPath.Text.Trim().Trim('/');

                string httpRequestParameters = txtHttpRequestQuery.Text.Trim().Trim('?').Length > 0 ? "?" + txtHttpRequestQuery.Text.Trim().Trim('?') : "";

                lblHttpUrlDisplay.Text = httpProtocol + "://" + httpRequestHost + httpRequestPath + (rbHttpRequestMethodGet.Checked ? httpRequestParameters : "");
            }
        }

        /// <summary>
        /// Same rebuild as the path handler, triggered by the query box. The two must stay
        /// identical, or typing in one box would reshape the URL differently from typing in the
        /// other.
        /// </summary>
        private void txtHttpRequestQuery_TextChanged(object sender, EventArgs e)
        {
            if ((lblHttpUrlDisplay.Text.Length > 0) && (lblHttpUrlDisplay.Text.Contains("://")))
            {
                string[] splitArray = new string[] { "://" };

                // Normal HTTP Request
                string httpProtocol = (cbHttpRequestHTTPS.Checked == true) ? "https" : "http";

                string httpRequestHost = "";

                if (lblHttpUrlDisplay.Text.Split(splitArray, StringSplitOptions.None)[1].IndexOf("/") > 0)
                {
                    httpRequestHost = lblHttpUrlDisplay.Text.Split(splitArray, StringSplitOptions.None)[1].Substring(0, lblHttpUrlDisplay.Text.Split(splitArray, StringSplitOptions.None)[1].IndexOf("/"));
                }
                else if (lblHttpUrlDisplay.Text.Split(splitArray, StringSplitOptions.None)[1].IndexOf("?") > 0)
                {
                    httpRequestHost = lblHttpUrlDisplay.Text.Split(splitArray, StringSplitOptions.None)[1].Substring(0, lblHttpUrlDisplay.Text.Split(splitArray, StringSplitOptions.None)[1].IndexOf("?"));
                }
                else
                {
                    httpRequestHost = lblHttpUrlDisplay.Text.Split(splitArray, StringSplitOptions.None)[1];
                }

                string httpRequestPath = (txtHttpRequestPath.Text.Trim().Trim('?').Length > 0 ? "/" : "") + txtHttpRequestPath.Text.Trim().Trim('/');

                string httpRequestParameters = txtHttpRequestQuery.Text.Trim().Trim('?').Length > 0 ? "?" + txtHttpRequestQuery.Text.Trim().Trim('?') : "";

                lblHttpUrlDisplay.Text = httpProtocol + "://" + httpRequestHost + httpRequestPath + (rbHttpRequestMethodGet.Checked ? httpRequestParameters : "");
            }
        }

        #endregion

        #region Define Watch Activity Button

        /// <summary>
        /// Maps the chosen watch layout to a device type code with the prefix "2^": List 1 to 3
        /// give L1 to L3, Grid gives G, and "Style N" gives N. Empty or unrecognised text sends
        /// nothing.
        /// </summary>
        private void cbWatchActivityType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbWatchActivityType.Text.Length > 0)
            {
                if (cbWatchActivityType.Text == "List 1")
                {
                    xmlParser.XmlSetActivityDeviceType("2^L1");
                }
                else if (cbWatchActivityType.Text == "List 2")
                {
                    xmlParser.XmlSetActivityDeviceType("2^L2");
                }
                else if (cbWatchActivityType.Text == "List 3")
                {
                    xmlParser.XmlSetActivityDeviceType("2^L3");
                }
                else if (cbWatchActivityType.Text == "Grid")
                {
                    xmlParser.XmlSetActivityDeviceType("2^G");
                }
                else if (cbWatchActivityType.Text.StartsWith("Style "))
                {
                    string styleID = cbWatchActivityType.Text.Replace("Style ", "");
                    xmlParser.XmlSetActivityDeviceType("2^" + styleID);
                }
            }
        }

        #endregion

        #region Watch Button Index

        /// <summary>
        /// Closes the watch index panel without changes and resets it to "set" mode with value 1
        /// for the next time it opens.
        /// </summary>
        private void btnCancelWatchIndex_Click(object sender, EventArgs e)
        {
            rbSetWatchIndex.Checked = true;
            nudWatchIndex.Enabled = true;
            nudWatchIndex.Value = 1;
            pnlWatchIndex.Visible = false;
            pnlWatchIndex.SendToBack();
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
        }

        /// <summary>
        /// Applies the watch index to the layout's current button, either removing the property or
        /// setting it to the numeric value. It then marks the layout unsaved. With no current
        /// button, the panel just closes.
        /// </summary>
        private void btnConfirmWatchIndex_Click(object sender, EventArgs e)
        {
            if (deviceLayout.currentButton != null)
            {
                if (rbRemoveWatchIndex.Checked)
                {
                    deviceLayout.currentButton.removePropertyValue("watchindex");
                }
                else
                {
                    deviceLayout.currentButton.setPropertyValue("WatchIndex", nudWatchIndex.Value.ToString());
                }
                // Clears the cached info button so it is taken from the edited button again.
                deviceLayout.currentButtonInfoButton = null;
                // The form title and the nav bar label each get one "*" as an unsaved marker. The
                // check on the title stops repeated edits from adding more.
                if (!Text.EndsWith("*"))
                {
                    Text += "*";
                    lblNavBar.Text += "*";
                }
                deviceLayout.shouldSaveLayout = true;
            }

            // Close the window.
            rbSetWatchIndex.Checked = true;
            nudWatchIndex.Enabled = true;
            nudWatchIndex.Value = 1;
            pnlWatchIndex.Visible = false;
            pnlWatchIndex.SendToBack();
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
        }

        /// <summary>
        /// Choosing "set" re-enables the numeric box.
        /// </summary>
        private void rbSetWatchIndex_CheckedChanged(object sender, EventArgs e)
        {
            nudWatchIndex.Enabled = true;
        }

        #endregion

        /// <summary>
        /// Imports buttons from the chosen file into the device picked in the combo box, one button
        /// per line. A literal comma in a field is written as "[,]". It is swapped for a
        /// placeholder before splitting on commas and restored in each field afterwards. Each line
        /// that adds successfully is counted, and then the master config is saved, the
        /// configuration reloaded and the panel closed.
        /// </summary>
        private void btnConfirmImportButtonsDevice_Click(object sender, EventArgs e)
        {
            // Start the import.
            StreamReader file = new StreamReader(File.OpenRead(buttonsImportFilePath));
            // A zero-length file only shows an error. The panel stays open so another file can be
            // chosen.
            if (file.BaseStream.Length > 0)
            {
                int count = 0;
                while (file.EndOfStream == false)
                {
                    string buttonData = file.ReadLine();
                    buttonData = buttonData.Replace("[,]", "[--^-^--]");
                    string buttonType = "";
                    string buttonName = "";
                    string buttonText = "";
                    string buttonCommand = "";
                    string httpHost = "";
                    string httpParams = "";
                    string httpHeaders = "";
                    string httpAuth = "";
                    string[] dataSeparator = new string[] { "," };
                    // Example: "ir,Power,Power On[,]Off,PWR" splits into "ir", "Power", "Power
                    // On,Off" and "PWR", giving type ir, name Power, text "Power On,Off" and
                    // command PWR.
                    string[] buttonDataSplit = buttonData.Split(dataSeparator, StringSplitOptions.None);
                    ArrayList buttonDataSplit2 = new ArrayList();
                    foreach (string datum in buttonDataSplit)
                    {
                        buttonDataSplit2.Add(datum.Replace("[--^-^--]", ","));
                    }

                    // Each line consists of:
                    // (type),(name),(text),(command)
                    // or, for HTTP buttons:
                    // (type),(name),(text),(host),(command),(params),(headers),(auth)
                    if (buttonDataSplit2.Count > 0)
                    {
                        buttonType = buttonDataSplit2[0].ToString();
                    }
                    // Lines with an empty first field, such as blank lines, are skipped and not
                    // counted.
                    if (buttonType.Length > 0)
                    {
                        if (buttonDataSplit2.Count > 1)
                        {
                            buttonName = buttonDataSplit2[1].ToString();
                        }
                        if (buttonDataSplit2.Count > 2)
                        {
                            buttonText = buttonDataSplit2[2].ToString();
                        }
                        if (buttonDataSplit2.Count > 3)
                        {
                            // Any type starting with "http", in any letter case, uses the longer
                            // layout: field 3 is the host, and the command moves to field 4.
                            // Missing trailing fields stay empty.
                            if (buttonType.ToLower().StartsWith("http"))
                            {
                                httpHost = buttonDataSplit2[3].ToString();
                            }
                            else
                            {
                                buttonCommand = buttonDataSplit2[3].ToString();
                            }
                        }
                        if (buttonType.ToLower().StartsWith("http"))
                        {
                            if (buttonDataSplit2.Count > 4)
                            {
                                buttonCommand = buttonDataSplit2[4].ToString();
                            }
                            if (buttonDataSplit2.Count > 5)
                            {
                                httpParams = buttonDataSplit2[5].ToString();
                            }
                            if (buttonDataSplit2.Count > 6)
                            {
                                httpHeaders = buttonDataSplit2[6].ToString();
                            }
                            if (buttonDataSplit2.Count > 7)
                            {
                                httpAuth = buttonDataSplit2[7].ToString();
                            }
                        }
                        // HTTP parameters are attached to the command after "[?]". For example,
                        // command "/on" with params "x=1" becomes "/on[?]x=1".
                        string fullCmd = buttonCommand;
                        if (buttonType.ToLower().StartsWith("http") && httpParams.Length > 0)
                        {
                            fullCmd += "[?]";
                            fullCmd += httpParams;
                        }

                        // Add the button.
                        try
                        {
                            xmlParser.XmlAddImportButton(cbImportButtonsDevices.Text, buttonName, buttonType, "", fullCmd, httpHost);
                            xmlParser.XmlSetButtonText(cbImportButtonsDevices.Text, buttonName, buttonText, false);
                            // A button is counted once it has been added and its text set, even if
                            // storing its HTTP properties fails afterwards.
                            count++;

                            // Add HTTP parameters.
                            if (buttonType.ToLower().StartsWith("http"))
                            {
                                // Headers and auth use the same Name[~~]value form as the text
                                // field properties. Both present give
                                // "HTTPHeaders[~~]h[~]HTTPAuth[~~]a".
                                if (httpHeaders.Length > 0 || httpAuth.Length > 0)
                                {
                                    string httpProps = "";
                                    if (httpHeaders.Length > 0)
                                    {
                                        httpProps += "HTTPHeaders[~~]" + httpHeaders + "[~]";
                                    }
                                    if (httpAuth.Length > 0)
                                    {
                                        httpProps += "HTTPAuth[~~]" + httpAuth;
                                    }
                                    xmlParser.XmlSetButtonProps("__nullactivity__", "", cbImportButtonsDevices.Text, buttonName, httpProps, "");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure is reported for that line only, and the loop goes on with
                            // the next line.
                            MessageBox.Show("Error adding button.\n\n" + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // The count covers only successful lines, so it can be lower than the number of
                // lines in the file.
                MessageBox.Show(count.ToString() + " buttons imported.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                // Save.
                xmlParser.XmlSaveMasterConfig();
                reloadConfiguration();

                // Close dialog.
                pnlImportButtons.SendToBack();
                pnlImportButtons.Visible = false;
                pnlMain.Enabled = true;
                menuStrip1.Enabled = true;
                deviceLayout.Enabled = true;
            }
            else
            {
                MessageBox.Show("File is empty or unable to read file. Please select a different file.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes the import panel without reading the file.
        /// </summary>
        private void btnCancelImportButtonsDevice_Click(object sender, EventArgs e)
        {
            pnlImportButtons.SendToBack();
            pnlImportButtons.Visible = false;
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
        }

        /// <summary>
        /// Enables the ID and password fields, their labels and the show button only while HTTP
        /// auth is ticked. Either way the password is masked again.
        /// </summary>
        private void cbInterfaceHTTPAuth_CheckedChanged(object sender, EventArgs e)
        {
            if (cbInterfaceHTTPAuth.Checked)
            {
                txtInterfaceHTTPAuthID.Enabled = true;
                txtInterfaceHTTPAuthPass.Enabled = true;
                lblInterfaceHTTPID.Enabled = true;
                lblInterfaceHTTPPass.Enabled = true;
                btnShowInterfaceHTTPAuthPass.Enabled = true;
            }
            else
            {
                txtInterfaceHTTPAuthID.Enabled = false;
                txtInterfaceHTTPAuthPass.Enabled = false;
                lblInterfaceHTTPID.Enabled = false;
                lblInterfaceHTTPPass.Enabled = false;
                btnShowInterfaceHTTPAuthPass.Enabled = false;
            }
            this.txtInterfaceHTTPAuthPass.UseSystemPasswordChar = true;
        }

        /// <summary>
        /// Switches the password between masked and plain text and puts the focus back in the
        /// field.
        /// </summary>
        private void btnShowInterfaceHTTPAuthPass_Click(object sender, EventArgs e)
        {
            this.txtInterfaceHTTPAuthPass.UseSystemPasswordChar = !this.txtInterfaceHTTPAuthPass.UseSystemPasswordChar;
            this.txtInterfaceHTTPAuthPass.Focus();
        }

        #region Share Device

        /// <summary>
        /// Closes the share panel and resets its fields: description empty, script and properties
        /// ticked, external scripts unticked. It also re-enables the main controls and the add and
        /// save layout buttons.
        /// </summary>
        private void btnCancelShareDevice_Click(object sender, EventArgs e)
        {
            pnlShareDevice.Visible = false;
            pnlShareDevice.SendToBack();
            lblShareDeviceName.Text = "";
            txtShareDeviceDescription.Text = "";
            cbShareDeviceScript.Checked = true;
            cbShareDeviceProperties.Checked = true;
            cbShareDeviceExternalScript.Checked = false;
            lblShareDeviceActivity.Text = "";

            // Enable main UI elements.
            pnlMain.Enabled = true;
            menuStrip1.Enabled = true;
            deviceLayout.Enabled = true;
            btnAddLayoutButton.Enabled = true;
            btnSaveLayout.Enabled = true;
        }


        /// <summary>
        /// Gathers the share options and passes them to ExportSharedDevice. The device name comes
        /// from the label, and the description is escaped with Uri.EscapeDataString. The share
        /// panel is disabled first and is not re-enabled in this method.
        /// </summary>
        private void btnShareDevice_Click(object sender, EventArgs e)
        {
            pnlShareDevice.Enabled = false;

            // Add device scripts
            ArrayList deviceScriptFilesList = new ArrayList();

            // External script files are included only when their checkbox is ticked. Otherwise an
            // empty list is passed.
            if (cbShareDeviceExternalScript.Checked)
            {
                ArrayList scriptFiles = xmlParser.XmlGetCustomScriptFiles();
                // Every script file entry whose first element equals a checked name is added. If
                // two entries share a name, both are included.
                foreach (string includedScriptFile in clbShareDeviceExternalScriptFiles.CheckedItems)
                {
                    foreach (string[] scriptFile in scriptFiles)
                    {
                        if (includedScriptFile == scriptFile[0])
                        {
                            deviceScriptFilesList.Add(scriptFile);
                        }
                    }
                }
            }

            // Export device
            ExportSharedDevice(lblShareDeviceName.Text, Uri.EscapeDataString(txtShareDeviceDescription.Text), cbShareDeviceScript.Checked, cbShareDeviceProperties.Checked, deviceScriptFilesList);
        }

        #endregion

    }
}
