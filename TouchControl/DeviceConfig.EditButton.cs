/*
 * Manages parts of the device configuration window: checking for the USB-UIRT infrared hardware,
 * filling the button editor from a selected button, moving devices between the full list and the
 * included list, tray and menu handlers, and adding a location. The button editor reads its values
 * from two places. The selected row of lstButtons supplies the name in column 0, a type code with
 * modifier characters in column 1 and the after-execute action in column 11. Everything else comes
 * from xmlParser, looked up by the linked device name and the button name. Each handler that
 * changes device or location data reloads the affected lists or combo boxes from xmlParser
 * afterwards, so the view always reflects the stored data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Linq;
using System.Media;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using ZeroconfService;
using System.Net.NetworkInformation;

namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
        /// <summary>
        /// Sets the colour and tooltip of lblUirtSuccess to show the USB-UIRT state, then makes it
        /// visible. irc is built at most once. Once it exists, later calls skip construction and
        /// only run the probe transmit. A construction error whose message contains the
        /// driver-missing text clears shouldCheckForUsbUirt. From then on every call skips both the
        /// construction and the probe and just shows the black "not installed" state. Any other
        /// construction error leaves the flag set, so the probe below still runs on the same call.
        /// </summary>
        private void checkForUsbUirt()
        {

            // access the irHardware tool separately, as an attempt to find out if the USB-UIRT hardware is plugged in to the computer.
            // if an exception occurs, the USB-UIRT will be deemed not plugged in.
            if (shouldCheckForUsbUirt && irc == null)
            {
                // The broadcast setting and the irBroadcastLog reference go straight into the
                // IRControl constructor, so any exception it throws is handled here and not by the
                // caller.
                try
                {
                    irc = new IRControl(TouchControl.Properties.Settings.Default.IrHardware, TouchControl.Properties.Settings.Default.EnableUSBUIRTBroadcast, ref irBroadcastLog);
                }
                catch (Exception ex)
                {
                    // Matching on the lowercased message text is what separates a missing driver,
                    // which stops further checks, from any other failure, which keeps checking on
                    // later calls.
                    if (ex.Message.ToLower().Contains("unable to find usb-uirt driver"))
                    {
                        shouldCheckForUsbUirt = false;
                        lblUirtSuccess.BackColor = Color.Black;
                        myToolTip.SetToolTip(lblUirtSuccess, "USB-UIRT not installed");
                    }
                    else
                    {
                        lblUirtSuccess.BackColor = Color.Firebrick;
                        myToolTip.SetToolTip(lblUirtSuccess, "USB-UIRT error");
                    }
                }
            }

            // check if the usb-uirt is plugged in.
            try
            {
                // The probe is a transmit of a fixed code string. If the call returns, the device
                // is shown as found in green. If it throws, the catch below shows red "not found".
                if (shouldCheckForUsbUirt)
                {
                    irc.TransmitCodeAsync("0000 0000 0000 0000 0000 0000", 0);
                    lblUirtSuccess.BackColor = Color.ForestGreen;
                    myToolTip.SetToolTip(lblUirtSuccess, "USB-UIRT found");
                }
                else
                {
                    lblUirtSuccess.BackColor = Color.Black;
                    myToolTip.SetToolTip(lblUirtSuccess, "USB-UIRT not installed");
                }
            }
            catch
            {
                lblUirtSuccess.BackColor = Color.Firebrick;
                myToolTip.SetToolTip(lblUirtSuccess, "USB-UIRT not found");
            }

            // show it.
            lblUirtSuccess.Visible = true;
        }

        /// <summary>
        /// Switches the add-button panel into edit mode and fills it from the button selected in
        /// lstButtons. The editor is refused in two cases: while the layout has unsaved changes,
        /// and for IRCommand2 buttons. If nothing is selected, the indexer SelectedItems[0] throws
        /// and the outer catch shows the message in a box. The order of the steps matters. The
        /// editor controls are first reset to a neutral state. Then the modifier characters in the
        /// type code switch on repeat, timer and feedback options. Last, the switch on the bare
        /// type picks the type radio button and the fields that type shows.
        /// </summary>
        private void editButtonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                // don't allow the user to start editing a button if the layout has changes
                // that haven't been saved yet.
                if (deviceLayout.shouldSaveLayout)
                {
                    MessageBox.Show("Please save & close the current layout before editing buttons.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Three type radio buttons are only selectable when their matching application
                // setting is on, so a disabled type still shows its checked state but can't be
                // chosen.
                rbButtonTypeAHK.Enabled = Properties.Settings.Default.Client2_1;
                rbButtonTypeET.Enabled = Properties.Settings.Default.UseET;
                rbButtonTypeGC.Enabled = Properties.Settings.Default.UseGC;

                // The check compares the whole lowercased type text with "irc2". A type with
                // modifier characters attached would not match here, so it would not be blocked.
                if (lstButtons.SelectedItems[0].SubItems[1].Text.ToLower() == "irc2")
                {
                    MessageBox.Show("IRCommand2 buttons may only be modified within the IRCommand2 interface", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The linked device comes from the included-devices list first, then from the
                // all-devices list. With neither selected it stays "", and every xmlParser lookup
                // below uses that empty device name.
                String linkedDevice = "";
                if (lstDevices.SelectedItems.Count > 0)
                    linkedDevice = lstDevices.SelectedItems[0].Text;
                else if (lstAllDevices.SelectedItems.Count > 0)
                    linkedDevice = lstAllDevices.SelectedItems[0].Text;

                // remember what button we're editing, since we're about to overwrite these variables with what we want to save.
                lblNewButon.Text = "Edit Button:";
                btnConfirmAddButton.Text = "Update";
                lblOldButtonName.Text = lstButtons.SelectedItems[0].SubItems[0].Text;
                txtAddButtonName.Text = lstButtons.SelectedItems[0].SubItems[0].Text;
                // The original identity is stored in two formats before the user can change the
                // name. For example, a button "Power" on device "TV" gives oldButtonName "Power
                // [TV]" and oldButtonNameSlideSpin "TV^Power".
                oldButtonName = txtAddButtonName.Text + " [" + linkedDevice + "]";
                // oldButtonType keeps the full lowercased type, modifiers included.
                // currentButtonType, set further down, has the modifiers removed.
                oldButtonType = lstButtons.SelectedItems[0].SubItems[1].Text.ToLower();
                oldButtonLinkActivity = xmlParser.XmlGetLinkActivity(linkedDevice, lstButtons.SelectedItems[0].SubItems[0].Text);
                oldButtonNameSlideSpin = linkedDevice + "^" + txtAddButtonName.Text;

                lblUirtSuccess.Visible = false;

                // The value "[<html>]" in the stored plain text is skipped, so it never shows in
                // the plain-text box. A null value also skips this block.
                String linkedText = xmlParser.XmlGetButtonText(linkedDevice, lstButtons.SelectedItems[0].SubItems[0].Text);
                if (linkedText != null && linkedText != "[<html>]")
                {
                    txtButtonTextText.Text = linkedText;
                    txtButtonTextText.Enabled = true;
                    rbButtonTextText.Checked = true;
                }

                // A non-null HTML text switches the editor to HTML mode. It is loaded after the
                // plain text so that HTML mode wins when both exist, unless the HTML text is
                // empty.
                String linkedHtmlText = xmlParser.XmlGetButtonHtmlText(linkedDevice, lstButtons.SelectedItems[0].SubItems[0].Text);
                if (linkedHtmlText != null)
                {
                    txtButtonHtmlText.Text = linkedHtmlText;
                    txtButtonHtmlText.Enabled = true;
                    rbButtonHtmlText.Checked = true;
                }

                // Null or empty HTML text always ends in plain-text mode, even when the plain text
                // was itself null or "[<html>]".
                if (linkedHtmlText == null || linkedHtmlText == "")
                {
                    rbButtonTextText.Checked = true;
                    txtButtonTextText.Enabled = true;
                }

                String myVoice = xmlParser.XmlGetButtonVoiceText(linkedDevice, lstButtons.SelectedItems[0].SubItems[0].Text);
                if (myVoice != null)
                    txtVoiceControl.Text = myVoice;
                else
                    txtVoiceControl.Text = "";

                String myImageReference = xmlParser.XmlGetButtonVarImage(linkedDevice, lstButtons.SelectedItems[0].SubItems[0].Text);
                if (myImageReference != null)
                    txtImageWatcher.Text = myImageReference;
                else
                    txtImageWatcher.Text = "";

                // The first hardware check is wrapped so that a failure only writes the message to
                // the console and the editor still opens. The label is hidden again a few lines
                // below and only shown for IR buttons.
                try
                {
                    checkForUsbUirt();
                }
                catch (Exception ex)
                {
                    Console.Write(ex.Message);
                }

                String repeatSetting = "";

                // Stripping the five modifier characters leaves the bare type. For example,
                // "cmd+<" becomes "cmd". The switch further down strips the same set again from
                // the raw column text.
                currentButtonType = lstButtons.SelectedItems[0].SubItems[1].Text.ToLower();
                currentButtonType = currentButtonType.Replace("+", "").Replace("<", "").Replace("%", "").Replace("!", "").Replace("#", "");

                // Every repeat, timer, feedback and after-execute control is reset here. Without
                // this, settings from a previously edited button would carry over into this one.
                cbButtonRepeat.Checked = false;
                cbButtonRepeat.Enabled = false;
                udButtonRepeatInterval.Enabled = false;
                cbButtonTimer.Enabled = false;
                cbButtonTimer.Checked = false;
                rbButtonTimerOnce.Enabled = false;
                rbButtonTimerOnce.Checked = false;
                rbButtonTimerInterval.Enabled = false;
                rbButtonTimerInterval.Checked = false;
                cbButtonFeedback.Checked = false;
                cbButtonFeedback.Enabled = false;
                cbButtonFeedback.Visible = false;

                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                rbDoNothing.Checked = true;

                grpAfterExecuteButton.Enabled = false;

                lblUirtSuccess.Visible = false;

                gbButtonSettings.Visible = true;

                // A "+" means the button repeats. Non-web types load their repeat interval from
                // xmlParser into the repeat box and default to a one-time timer. Web types put the
                // same stored interval into the auto-refresh box instead.
                if (!lstButtons.SelectedItems[0].SubItems[1].Text.ToLower().Contains("web") && lstButtons.SelectedItems[0].SubItems[1].Text.ToLower().Contains("+"))
                {
                    cbButtonRepeat.Enabled = true;
                    cbButtonRepeat.Checked = true;
                    udButtonRepeatInterval.Enabled = true;
                    // If the stored interval can't be converted with decimalProvider, or lies
                    // outside the control's Minimum/Maximum, the assignment throws and the catch
                    // falls back to 0.1.
                    try { udButtonRepeatInterval.Value = Convert.ToDecimal(xmlParser.XmlGetButtonRepeatInterval(linkedDevice, lstButtons.SelectedItems[0].SubItems[0].Text), decimalProvider); }
                    catch { udButtonRepeatInterval.Value = 0.1m; }
                    cbButtonTimer.Enabled = true;
                    rbButtonTimerOnce.Checked = true;
                }
                else if (lstButtons.SelectedItems[0].SubItems[1].Text.ToLower().Contains("web") && lstButtons.SelectedItems[0].SubItems[1].Text.ToLower().Contains("+"))
                {
                    cbWebViewAutoRefresh.Enabled = true;
                    cbWebViewAutoRefresh.Checked = true;
                    nudWebViewRefreshInterval.Enabled = true;
                    // Web views fall back to a refresh interval of 5 when the stored value can't
                    // be converted or doesn't fit the control.
                    try { nudWebViewRefreshInterval.Value = Convert.ToDecimal(xmlParser.XmlGetButtonRepeatInterval(linkedDevice, lstButtons.SelectedItems[0].SubItems[0].Text), decimalProvider); }
                    catch { nudWebViewRefreshInterval.Value = 5; }
                }


                // A "#" loads the same repeat interval but turns the timer on in interval mode.
                // These modifier checks are independent ifs, so a type with several modifiers runs
                // each matching block in turn. The later blocks overwrite the timer radio buttons
                // set by earlier ones.
                if (lstButtons.SelectedItems[0].SubItems[1].Text.ToLower().Contains("#"))
                {
                    cbButtonRepeat.Enabled = true;
                    cbButtonRepeat.Checked = true;
                    udButtonRepeatInterval.Enabled = true;
                    try { udButtonRepeatInterval.Value = Convert.ToDecimal(xmlParser.XmlGetButtonRepeatInterval(linkedDevice, lstButtons.SelectedItems[0].SubItems[0].Text), decimalProvider); }
                    catch { udButtonRepeatInterval.Value = 0.1m; }
                    cbButtonTimer.Enabled = true;
                    cbButtonTimer.Checked = true;
                    rbButtonTimerInterval.Checked = true;

                }

                // A "!" turns on the timer in one-time mode and resets the after-execute choice to
                // do nothing. For types whose case below re-enables grpAfterExecuteButton and
                // reads column 11, the switch then sets that choice again from the stored action.
                if (lstButtons.SelectedItems[0].SubItems[1].Text.ToLower().Contains("!"))
                {
                    cbButtonRepeat.Enabled = true;
                    cbButtonRepeat.Checked = true;
                    udButtonRepeatInterval.Enabled = true;
                    try { udButtonRepeatInterval.Value = Convert.ToDecimal(xmlParser.XmlGetButtonRepeatInterval(linkedDevice, lstButtons.SelectedItems[0].SubItems[0].Text), decimalProvider); }
                    catch { udButtonRepeatInterval.Value = 0.1m; }
                    cbButtonTimer.Enabled = true;
                    cbButtonTimer.Checked = true;
                    rbButtonTimerOnce.Checked = true;


                    rbButtonOpenMousePad.Checked = false;
                    rbOpenKeyboard.Checked = false;
                    rbDoNothing.Checked = true;
                    grpAfterExecuteButton.Enabled = false;
                }

                // A "<" shows the feedback checkbox and ticks it. It does not untick anything set
                // by the other modifiers.
                if (lstButtons.SelectedItems[0].SubItems[1].Text.ToLower().Contains("<"))
                {
                    cbButtonRepeat.Enabled = true;
                    cbButtonFeedback.Visible = true;
                    cbButtonFeedback.Enabled = true;
                    cbButtonFeedback.Checked = true;
                }

                // Each case first sets the type radio to false and then to true. A WinForms radio
                // button only raises CheckedChanged when its value actually changes, so this
                // forces that type's handler to run even if the radio was already checked from an
                // earlier edit.
                switch (lstButtons.SelectedItems[0].SubItems[1].Text.ToLower().Replace("+", "").Replace("<", "").Replace("!", "").Replace("#", "").Replace("%", ""))
                {
                    // Macro buttons hide the general button settings group. Like the other
                    // command-style types, they read the after-execute action from column 11 of
                    // the row: "openmousepad", "openkeyboard", or anything else for do nothing.
                    case "mac":
                        lblVoiceControl.Visible = true;
                        txtVoiceControl.Visible = true;
                        lblImageWatcher.Visible = true;
                        txtImageWatcher.Visible = true;
                        pbImageWatcherInfo.Visible = true;
                        rbButtonTypeMacro.Checked = false; rbButtonTypeMacro.Checked = true;
                        gbButtonSettings.Visible = false;

                        grpAfterExecuteButton.Enabled = true;
                        if (lstButtons.SelectedItems[0].SubItems[11].Text == "openmousepad") rbButtonOpenMousePad.Checked = true;
                        else if (lstButtons.SelectedItems[0].SubItems[11].Text == "openkeyboard") rbOpenKeyboard.Checked = true;
                        else rbDoNothing.Checked = true;

                        break;

                    // IR buttons are the only type that runs the USB-UIRT check again here,
                    // without a surrounding try, and leave its status label visible.
                    case "ir":
                        lblVoiceControl.Visible = true;
                        txtVoiceControl.Visible = true;
                        rbButtonTypeIR.Checked = false; rbButtonTypeIR.Checked = true;
                        cbButtonRepeat.Enabled = true;
                        lblUirtSuccess.Visible = true;
                        grpAfterExecuteButton.Enabled = true;
                        if (lstButtons.SelectedItems[0].SubItems[11].Text == "openmousepad") rbButtonOpenMousePad.Checked = true;
                        else if (lstButtons.SelectedItems[0].SubItems[11].Text == "openkeyboard") rbOpenKeyboard.Checked = true;
                        else rbDoNothing.Checked = true;
                        checkForUsbUirt();
                        break;
                    case "cmd":
                        lblVoiceControl.Visible = true;
                        txtVoiceControl.Visible = true;
                        lblImageWatcher.Visible = true;
                        txtImageWatcher.Visible = true;
                        pbImageWatcherInfo.Visible = true;
                        rbButtonTypeCommand.Checked = false; rbButtonTypeCommand.Checked = true;
                        cbButtonRepeat.Enabled = true;
                        cbButtonFeedback.Visible = true;
                        cbButtonFeedback.Enabled = true;

                        grpAfterExecuteButton.Enabled = true;
                        if (lstButtons.SelectedItems[0].SubItems[11].Text == "openmousepad") rbButtonOpenMousePad.Checked = true;
                        else if (lstButtons.SelectedItems[0].SubItems[11].Text == "openkeyboard") rbOpenKeyboard.Checked = true;
                        else rbDoNothing.Checked = true;

                        break;
                    case "ahk":
                        lblVoiceControl.Visible = true;
                        txtVoiceControl.Visible = true;
                        lblImageWatcher.Visible = true;
                        txtImageWatcher.Visible = true;
                        pbImageWatcherInfo.Visible = true;
                        rbButtonTypeAHK.Checked = false; rbButtonTypeAHK.Checked = true;
                        cbButtonRepeat.Enabled = true;
                        cbButtonFeedback.Visible = true;
                        cbButtonFeedback.Enabled = true;

                        grpAfterExecuteButton.Enabled = true;
                        if (lstButtons.SelectedItems[0].SubItems[11].Text == "openmousepad") rbButtonOpenMousePad.Checked = true;
                        else if (lstButtons.SelectedItems[0].SubItems[11].Text == "openkeyboard") rbOpenKeyboard.Checked = true;
                        else rbDoNothing.Checked = true;

                        break;
                    case "et":
                        lblVoiceControl.Visible = true;
                        txtVoiceControl.Visible = true;
                        lblImageWatcher.Visible = true;
                        txtImageWatcher.Visible = true;
                        pbImageWatcherInfo.Visible = true;
                        rbButtonTypeET.Checked = false; rbButtonTypeET.Checked = true;
                        cbButtonRepeat.Enabled = true;
                        cbButtonFeedback.Visible = true;
                        cbButtonFeedback.Enabled = true;

                        grpAfterExecuteButton.Enabled = true;
                        if (lstButtons.SelectedItems[0].SubItems[11].Text == "openmousepad") rbButtonOpenMousePad.Checked = true;
                        else if (lstButtons.SelectedItems[0].SubItems[11].Text == "openkeyboard") rbOpenKeyboard.Checked = true;
                        else rbDoNothing.Checked = true;

                        break;
                    case "gc":
                        lblVoiceControl.Visible = true;
                        txtVoiceControl.Visible = true;
                        lblImageWatcher.Visible = true;
                        txtImageWatcher.Visible = true;
                        pbImageWatcherInfo.Visible = true;
                        rbButtonTypeGC.Checked = false; rbButtonTypeGC.Checked = true;
                        cbButtonRepeat.Enabled = true;
                        cbButtonFeedback.Visible = true;
                        cbButtonFeedback.Enabled = true;

                        grpAfterExecuteButton.Enabled = true;
                        if (lstButtons.SelectedItems[0].SubItems[11].Text == "openmousepad") rbButtonOpenMousePad.Checked = true;
                        else if (lstButtons.SelectedItems[0].SubItems[11].Text == "openkeyboard") rbOpenKeyboard.Checked = true;
                        else rbDoNothing.Checked = true;

                        break;
                    case "trans":
                        lblVoiceControl.Visible = true;
                        txtVoiceControl.Visible = true;
                        lblImageWatcher.Visible = true;
                        txtImageWatcher.Visible = true;
                        pbImageWatcherInfo.Visible = true;
                        rbButtonTypeTrans.Checked = false; rbButtonTypeTrans.Checked = true;
                        cbButtonRepeat.Enabled = true;
                        cbButtonFeedback.Visible = true;
                        cbButtonFeedback.Enabled = true;

                        grpAfterExecuteButton.Enabled = true;
                        if (lstButtons.SelectedItems[0].SubItems[11].Text == "openmousepad") rbButtonOpenMousePad.Checked = true;
                        else if (lstButtons.SelectedItems[0].SubItems[11].Text == "openkeyboard") rbOpenKeyboard.Checked = true;
                        else rbDoNothing.Checked = true;

                        break;
                    case "http":
                        lblVoiceControl.Visible = true;
                        txtVoiceControl.Visible = true;
                        lblImageWatcher.Visible = true;
                        txtImageWatcher.Visible = true;
                        pbImageWatcherInfo.Visible = true;
                        rbButtonTypeHttpRequest.Checked = false; rbButtonTypeHttpRequest.Checked = true;
                        cbButtonRepeat.Enabled = true;
                        cbButtonFeedback.Visible = true;
                        cbButtonFeedback.Enabled = true;

                        grpAfterExecuteButton.Enabled = true;
                        if (lstButtons.SelectedItems[0].SubItems[11].Text == "openmousepad") rbButtonOpenMousePad.Checked = true;
                        else if (lstButtons.SelectedItems[0].SubItems[11].Text == "openkeyboard") rbOpenKeyboard.Checked = true;
                        else rbDoNothing.Checked = true;

                        break;
                    case "link":
                        lblVoiceControl.Visible = true;
                        txtVoiceControl.Visible = true;
                        lblImageWatcher.Visible = true;
                        txtImageWatcher.Visible = true;
                        pbImageWatcherInfo.Visible = true;
                        rbButtonTypeLink.Checked = false; rbButtonTypeLink.Checked = true;
                        break;
                    // For web views, the value stored in the IR repeat field doubles as the zoom
                    // flag: only the exact text "1.0" ticks zoom. A "-1" becomes "0" before the
                    // comparison, so it also leaves zoom unticked. The link-activity value
                    // "interactive" ticks the interactive box.
                    case "web":
                        rbButtonTypeWeb.Checked = false; rbButtonTypeWeb.Checked = true;

                        cbWebViewAutoRefresh.Enabled = true;


                        cbWebViewTapRefresh.Enabled = true;
                        cbWebViewTapRefresh.Checked = xmlParser.XmlIsWebViewTapRefreshEnabled(linkedDevice, lstButtons.SelectedItems[0].SubItems[0].Text);


                        cbWebViewZoom.Enabled = true;
                        cbWebViewInteractive.Enabled = true;
                        repeatSetting = xmlParser.XmlGetIrRepeat(linkedDevice, lstButtons.SelectedItems[0].SubItems[0].Text);
                        if (repeatSetting == "-1") repeatSetting = "0";
                        if (repeatSetting == "1.0") cbWebViewZoom.Checked = true;
                        else cbWebViewZoom.Checked = false;
                        if (xmlParser.XmlGetLinkActivity(linkedDevice, lstButtons.SelectedItems[0].SubItems[0].Text) == "interactive") cbWebViewInteractive.Checked = true;
                        else cbWebViewInteractive.Checked = false;
                        break;
                    case "url":
                        lblVoiceControl.Visible = true;
                        txtVoiceControl.Visible = true;
                        lblImageWatcher.Visible = true;
                        txtImageWatcher.Visible = true;
                        pbImageWatcherInfo.Visible = true;
                        rbButtonTypeUrl.Checked = false; rbButtonTypeUrl.Checked = true;

                        break;
                    case "client":
                        rbButtonTypeFBClient.Checked = false; rbButtonTypeFBClient.Checked = true;
                        break;
                    case "listen":
                        rbButtonTypeFBServer.Checked = false; rbButtonTypeFBServer.Checked = true;
                        break;
                    case "text":
                        lblVoiceControl.Visible = false;
                        txtVoiceControl.Visible = false;
                        lblImageWatcher.Visible = true;
                        txtImageWatcher.Visible = true;
                        pbImageWatcherInfo.Visible = true;
                        rbButtonTypeText.Checked = false; rbButtonTypeText.Checked = true;
                        break;
                    case "script":
                        lblVoiceControl.Visible = true;
                        txtVoiceControl.Visible = true;
                        lblImageWatcher.Visible = true;
                        txtImageWatcher.Visible = true;
                        pbImageWatcherInfo.Visible = true;
                        rbButtonTypeScript.Checked = false; rbButtonTypeScript.Checked = true;
                        break;
                    case "group":
                        lblVoiceControl.Visible = false;
                        txtVoiceControl.Visible = false;
                        lblImageWatcher.Visible = true;
                        txtImageWatcher.Visible = true;
                        pbImageWatcherInfo.Visible = true;
                        rbButtonTypeGroup.Checked = false; rbButtonTypeGroup.Checked = true;
                        break;
                    case "gp":
                        lblVoiceControl.Visible = false;
                        txtVoiceControl.Visible = false;
                        lblImageWatcher.Visible = true;
                        txtImageWatcher.Visible = true;
                        pbImageWatcherInfo.Visible = true;
                        rbButtonTypeGesturePad.Checked = false; rbButtonTypeGesturePad.Checked = true;
                        break;
                    case "spin":
                        rbButtonTypeSpinner.Checked = false; rbButtonTypeSpinner.Checked = true;
                        break;
                    case "slide":
                        rbButtonTypeSlider.Checked = false; rbButtonTypeSlider.Checked = true;
                        break;
                    case "seg":
                        rbButtonTypeSegmented.Checked = false; rbButtonTypeSegmented.Checked = true;
                        break;
                    // Label buttons keep their display text in the learned-code field and their
                    // marquee flag in the link-activity field. The flag is compared
                    // case-insensitively with "marquee".
                    case "label":
                        lblVoiceControl.Visible = false;
                        txtVoiceControl.Visible = false;
                        lblImageWatcher.Visible = true;
                        txtImageWatcher.Visible = true;
                        pbImageWatcherInfo.Visible = true;
                        rbButtonTypeLabel.Checked = false; rbButtonTypeLabel.Checked = true;
                        gbButtonSettings.Visible = false;
                        txtLabelText.Enabled = true;
                        txtLabelText.Text = xmlParser.XmlGetLearnedCode(linkedDevice, lstButtons.SelectedItems[0].SubItems[0].Text);
                        cbLabelMarquee.Enabled = true;
                        cbLabelMarquee.Checked = xmlParser.XmlGetLinkActivity(linkedDevice, lstButtons.SelectedItems[0].SubItems[0].Text).ToLower() == "marquee" ? true : false;
                        break;

                }

                // The editor panel is brought forward while the menu and layout are disabled, so
                // the user can't change the layout or open other commands while a button is being
                // edited.
                pnlAddButton.Visible = true;
                pnlAddButton.BringToFront();
                menuStrip1.Enabled = false;
                deviceLayout.Visible = false; // make it hide & show so that it redraws the helper grid
                deviceLayout.Enabled = false;
                deviceLayout.Visible = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a new Remote window on each click. Several remote windows can be open at once.
        /// </summary>
        private void trayRemoteMenuItem1_Click(object sender, EventArgs e)
        {
            Remote rm = new Remote();
            rm.Show(); // make it a modeless window so we can use the regular UI while you're using the remote
        }

        /// <summary>
        /// The restore only happens when not running as a service. It shows the form at normal size
        /// and adds it back to the taskbar.
        /// </summary>
        private void trayRestoreMenuItem1_Click(object sender, EventArgs e)
        {
            if (!isService)
            {
                isVisible = false;
                this.Visible = true;
                this.WindowState = FormWindowState.Normal;
                this.ShowInTaskbar = true;
            }
        }

        /// <summary>
        /// Puts the main window at screen position (100,100). The designer window, if open, is
        /// docked 10 pixels to the right of the main window's right edge with the same top. For
        /// example, a main window 600 pixels wide puts the designer at x = 710. The form is then
        /// restored through the tray handler, which still does nothing when running as a service.
        /// </summary>
        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Location = new Point(100,100);
            if (designer != null)
                designer.Location = new Point(this.Right + 10, this.Top);
            trayRestoreMenuItem1_Click(null, null);
        }

        private void trayExitMenuItem1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Marks the device selected in the all-devices list as included, then rebuilds both lists
        /// from the stored data. Afterwards the moved device is selected in the included list, and
        /// the add-button is enabled only if that device is found there. The remove and
        /// define-command buttons are disabled, because no button is selected after the reload.
        /// </summary>
        private void btnMoveDeviceTo_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstAllDevices.SelectedItems.Count > 0)
                {
                    String thisDevice = lstAllDevices.SelectedItems[0].Text;
                    xmlParser.XmlIncludeDevice(thisDevice);
                    ArrayList allDevices = xmlParser.XmlLoadAllDevices(true);
                    ArrayList myDevices = xmlParser.XmlLoadDevices();
                    // Removes from the all-devices list every entry whose first field matches an
                    // included device, so each device appears in only one list. The loop runs
                    // backwards, so removing entry i only shifts entries that have already been
                    // checked, and none is skipped. The string comparison is ordinal and
                    // case-sensitive.
                    foreach (String[] d in myDevices)
                    {
                        for (int i = allDevices.Count - 1; i >= 0; i--)
                        {
                            if (((String[])allDevices[i])[0] == d[0])
                                allDevices.Remove(allDevices[i]);
                        }
                    }
                    loadDeviceList(lstAllDevices, allDevices, null);
                    loadDeviceList(lstDevices, myDevices, thisDevice);
                    btnAddButton.Enabled = false;

                    foreach (ListViewItem device in lstDevices.Items)
                        if (device.Text == thisDevice)
                        {
                            device.Selected = true;
                            device.EnsureVisible();
                            btnAddButton.Enabled = true;
                        }

                    btnRemoveButton.Enabled = false;
                    btnDefineCommand.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Excludes the selected device from the included list. If an activity is still showing
        /// buttons from it, the user is asked first, and answering No leaves everything unchanged.
        /// On removal, both lists are rebuilt with the same filtering as when moving a device in,
        /// and nothing is left selected, so the button actions are disabled.
        /// </summary>
        private void btnMoveDeviceFrom_Click(object sender, EventArgs e)
        {
            if (lstDevices.SelectedItems.Count > 0)
            {
                bool remove = true;

                if (xmlParser.XmlDeviceInUse(lstDevices.SelectedItems[0].Text))
                    if (MessageBox.Show("This activity is currently showing buttons from this device.  Do you want to remove it?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        remove = false;

                if (remove)
                {
                    xmlParser.XmlExcludeDevice(lstDevices.SelectedItems[0].Text);
                    ArrayList allDevices = xmlParser.XmlLoadAllDevices(true);
                    ArrayList myDevices = xmlParser.XmlLoadDevices();
                    foreach (String[] d in myDevices)
                    {
                        for (int i = allDevices.Count - 1; i >= 0; i--)
                        {
                            if (((String[])allDevices[i])[0] == d[0])
                                allDevices.Remove(allDevices[i]);
                        }
                    }
                    loadDeviceList(lstDevices, myDevices, null);
                    loadDeviceList(lstAllDevices, allDevices, null);
                    btnAddButton.Enabled = false;
                    btnRemoveButton.Enabled = false;
                    btnDefineCommand.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Menu items use white text normally and black while hovered. When an item is pressed with
        /// its drop-down open, leaving it keeps the black text. The text then turns white again
        /// when the drop-down closes.
        /// </summary>
        private void toolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            if (!((ToolStripMenuItem)sender).Pressed)
                ((ToolStripMenuItem)sender).ForeColor = System.Drawing.Color.White;
        }

        private void toolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            ((ToolStripMenuItem)sender).ForeColor = System.Drawing.Color.Black;
        }

        private void toolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            ((ToolStripMenuItem)sender).ForeColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Checks a new location name in this order: forbidden characters, the " - " separator,
        /// then a duplicate name. The first failed check shows a warning and nothing is written.
        /// For example, "Living Room" passes, "Den: Left" fails the character check, and "Den -
        /// Left" fails the separator check.
        /// </summary>
        private void btnConfirmNewLocation_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtNewLocation.Text.IndexOf("'") >= 0 || txtNewLocation.Text.IndexOf("\"") >= 0 || txtNewLocation.Text.IndexOf("<") >= 0 || txtNewLocation.Text.IndexOf("[") >= 0 || txtNewLocation.Text.IndexOf("]") >= 0 || txtNewLocation.Text.IndexOf("|") >= 0 || txtNewLocation.Text.IndexOf(":") >= 0)
                {
                    MessageBox.Show("Location name may not contain the following characters:\n\n\t'   \"   :   <   [   ]   |\n\nPlease choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (txtNewLocation.Text.IndexOf(" - ") > 0)
                {
                    MessageBox.Show("Location name may not contain \" - \" (dash surrounded by spaces).  A dash NOT surrounded by spaces (or multiple dashes - i.e. \" -- \") is acceptable.  Please choose a different name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNewLocation.Focus();
                }
                else if (xmlParser.XmlLocationExists(txtNewLocation.Text))
                {
                    MessageBox.Show("Location name already exists.  Please choose a new name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNewLocation.Focus();
                }
                else
                {
                    // Once the location is created, the panel is closed and the menu and main
                    // panel are enabled again. Both combo boxes are then rebuilt from the stored
                    // data with their placeholder prompt first.
                    xmlParser.XmlNewLocation(txtNewLocation.Text);
                    pnlNewLocation.SendToBack();
                    pnlNewLocation.Visible = false;
                    menuStrip1.Enabled = true;
                    pnlMain.Enabled = true;

                    cbCurrentLocation.Items.Add(txtNewLocation.Text);

                    cbCurrentLocation.Items.Clear();
                    cbCurrentLocation.Items.Add("Select location...");
                    foreach (String location in xmlParser.XmlGetLocations(true))
                    {
                        cbCurrentLocation.Items.Add(location);
                    }

                    cbCurrentLocation.SelectedText = "Select location...";
                    cbCurrentLocation.SelectedValue = "Select location...";
                    cbCurrentLocation.Text = "Select location...";
                    cbCurrentActivity.Items.Clear();
                    cbCurrentActivity.Items.Add("Select activity...");
                    foreach (String activity in xmlParser.XmlGetAllActivities())
                    {
                        // Each activity name is added with a trailing "+" appended, so the
                        // activity combo shows the stored names with that suffix.
                        cbCurrentActivity.Items.Add(activity + "+");
                    }
                    cbCurrentActivity.SelectedText = "Select activity...";
                    cbCurrentActivity.SelectedValue = "Select activity...";
                    cbCurrentActivity.Text = "Select activity...";

                    txtNewLocation.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes the new-location panel without writing anything, enables the menu and main panel
        /// again, and clears the typed name so the panel opens empty next time.
        /// </summary>
        private void btnCancelNewLocation_Click(object sender, EventArgs e)
        {
            pnlNewLocation.SendToBack();
            pnlNewLocation.Visible = false;
            menuStrip1.Enabled = true;
            pnlMain.Enabled = true;
            txtNewLocation.Text = "";
        }
    }
}
