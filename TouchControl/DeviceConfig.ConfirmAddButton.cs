using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Web;

using Ionic.Zip;

namespace TouchControl
{
	/// <summary>
	/// Device configuration form.
	/// </summary>
	public partial class DeviceConfig : System.Windows.Forms.Form
	{
        /// <summary>
        /// Saves the add/edit panel in one of two modes, picked by the exact text of lblNewButon.
        /// Each mode validates the input and resolves the device, builds the type string and
        /// arguments, writes them through xmlParser, then reloads lstButtons and moves to the saved
        /// row. Validation messages do not close the panel, so the user can correct the input and
        /// click again. After the try block, the shared controls are reset on every path except the
        /// early return for a bad image value.
        /// </summary>
        private void btnConfirmAddButton_Click(object sender, System.EventArgs e)
        {
            // Only the edit path assigns this, from the return value of XmlEditButton. It stays
            // false in add mode and on every failed validation, so in those cases the layout
            // hide/show and findNewCurrentButton at the end always run.
            bool refreshNavigation = false;

            // Any exception raised inside either mode is caught below and its message shown.
            // Execution then falls through to the control reset after the catch, which leaves the
            // panel in whatever state it had reached when the exception was thrown.
            try
            {
                // The image value is optional. An empty box skips the check, and an empty string
                // is then passed on as the watch value.
                if (txtImageWatcher.Text != "")
                {
                    // Validate image watcher value if present
                    if (!txtImageWatcher.Text.StartsWith("%") ||
                        !txtImageWatcher.Text.EndsWith("%"))
                    {
                        // Only the first and last characters are tested. For example "%x%" passes,
                        // while "x%" or "%x" fails, and a lone "%" passes because it both starts
                        // and ends with the sign.
                        MessageBox.Show("The image value must begin and end with \"%\".",
                            "TouchControl Server",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

                        // This return leaves the whole method, so the reset of the HTML text
                        // controls and the deviceLayout refresh after the try block are skipped.
                        // The panel also stays open with its input intact.
                        return;
                    }
                }

                // The mode comes from the exact label text, including the trailing colon. Because
                // the edit test below is a separate if and not an else-if, a label matching
                // neither string means no save happens and only the script-editor message is
                // hidden.
                if (lblNewButon.Text == "New Button:")
                {
                    // An empty name goes to the plain message at the end of this block. A name
                    // made only of spaces is not empty, so it gets past this test.
                    if (txtAddButtonName.Text != "")
                    {
                        // Six characters are refused in a new name: single quote, double quote,
                        // both square brackets, backslash and the vertical bar. Brackets matter
                        // because the edit path builds names of the form "Name [Device]" and
                        // splits on '[', so a bracket inside the name would cut it at the wrong
                        // place.
                        if (txtAddButtonName.Text.IndexOf("'") >= 0 ||
                            txtAddButtonName.Text.IndexOf("\"") >= 0 ||
                            txtAddButtonName.Text.IndexOf("[") >= 0 ||
                            txtAddButtonName.Text.IndexOf("]") >= 0 ||
                            txtAddButtonName.Text.IndexOf("\\") >= 0 ||
                            txtAddButtonName.Text.IndexOf("|") >= 0)
                        {
                            // No return follows this warning. Control drops out of the mode blocks
                            // to the shared reset after the try, while pnlAddButton stays visible
                            // so the name can be edited.
                            MessageBox.Show("Button name may not contain the following characters:\n\n\t'   \"   [   ]   |   \\\n\nPlease choose a different name.",
                                "TouchControl Server",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);

                            // Focus moves back to the name box so the user can correct the
                            // offending character straight away.
                            txtAddButtonName.Focus();
                        }
                        else if (txtButtonTextText.Text.IndexOf("'") >= 0 ||
                            txtButtonTextText.Text.IndexOf("\"") >= 0 ||
                            txtButtonTextText.Text.IndexOf("[") >= 0 ||
                            txtButtonTextText.Text.IndexOf("]") >= 0 ||
                            txtButtonTextText.Text.IndexOf("|") >= 0)
                        {
                            // Button text refuses the same characters as the name except the
                            // backslash. This box is checked even when the HTML text option is
                            // selected, because it is read before that choice is looked at.
                            MessageBox.Show("Button text may not contain the following characters:\n\n\t'   \"   [   ]   |\n\nPlease enter different text.",
                                "TouchControl Server",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);

                            // Focus moves to the text box, and the panel stays open as it does
                            // after the name warning.
                            txtButtonTextText.Focus();
                        }
                        else
                        {
                            // Determine device in which button will be added from selected proxy
                            ListView lvd = null;
                            // lstAllDevices wins when both lists have a selection. Only the text
                            // of the first selected item is used as the device name in every
                            // parser call below.
                            if (lstAllDevices.SelectedItems.Count > 0)
                            {
                                // Picking the list itself, not its item, means every later lookup
                                // reads SelectedItems[0] again from this same control.
                                lvd = lstAllDevices;
                            }
                            else if (lstDevices.SelectedItems.Count > 0)
                            {
                                lvd = lstDevices;
                            }

                            // When neither list has a selection, lvd stays null and the error
                            // message further down is shown instead of saving.
                            if (lvd != null)
                            {
                                // Check if button already exists
                                if (xmlParser.XmlButtonExistsInDevice(lvd.SelectedItems[0].Text, txtAddButtonName.Text))
                                {
                                    // The duplicate check is per device, so the same name can
                                    // exist under a different device. On a duplicate the panel
                                    // stays open with the name still in place.
                                    MessageBox.Show("Button \"" + txtAddButtonName.Text + "\" already exists.  Please enter a different button name.",
                                        "TouchControl Server",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    // The type string is a base keyword plus optional suffix
                                    // characters. If no type radio button is checked, it stays
                                    // empty and is still passed to XmlAddButton.
                                    string buttonType = "";
                                    // Args holds one fixed option word for the type, or an empty
                                    // string when the type takes none.
                                    string args = "";
                                    // The interval stays empty for types that never set it, such
                                    // as spin, slide, seg, url, client, listen, link and gp.
                                    string interval = "";
                                    // Immediately after its declaration this is filled from the
                                    // IrRepeat setting. Only the web branch replaces it, so every
                                    // other type is saved with the IrRepeat value in this slot.
                                    string iZoom = "";
                                    // This copies the image value that was checked above, or an
                                    // empty string when the box was left blank.
                                    string webImageWatchValue = "";
                                    // This defaults to true and is only used below when the type
                                    // string starts with "web", so its value is ignored for every
                                    // other type.
                                    bool doWebTapRefresh = true;

                                    // At this point the value is either empty or begins and ends
                                    // with "%", because of the early return at the top of the
                                    // method.
                                    webImageWatchValue = txtImageWatcher.Text;

                                    // IR Transmit repeat delay
                                    iZoom = Properties.Settings.Default.IrRepeat.ToString();

                                    // Macro
                                    if (rbButtonTypeMacro.Checked)
                                    {
                                        // The macro base keyword may gain one repeat suffix, but
                                        // there is no feedback suffix here, unlike cmd, ahk, et,
                                        // gc, trans and http.
                                        buttonType = "mac";
                                        // NumericUpDown.Value is a decimal and is turned into text
                                        // with ToString, so a value of 250 is saved as "250". The
                                        // interval is recorded even when repeat is off.
                                        interval = udButtonRepeatInterval.Value.ToString();

                                        // Repeat suffixes work like this: repeat without the timer
                                        // adds "+", the timer with the once option adds "!", and
                                        // the timer with the interval option adds "#". For
                                        // example, repeat on with the timer off gives "mac+".
                                        if (cbButtonRepeat.Checked)
                                        {
                                            // If the timer box is checked but neither timer radio
                                            // button is, nothing is appended and the keyword stays
                                            // bare even though repeat was chosen.
                                            if (cbButtonTimer.Checked)
                                            {
                                                // The once option is tested first, so "!" is chosen
                                                // whenever it is checked.
                                                if (rbButtonTimerOnce.Checked)
                                                {
                                                    // With repeat, timer and the once option all
                                                    // checked, a macro is saved as "mac!".
                                                    buttonType += "!";
                                                }
                                                else if (rbButtonTimerInterval.Checked)
                                                {
                                                    // With repeat, timer and the interval option all
                                                    // checked, a macro is saved as "mac#".
                                                    buttonType += "#";
                                                }
                                            }
                                            else
                                            {
                                                // This "+" is reached only when repeat is on and the
                                                // timer is off. The timer box has no effect unless
                                                // repeat is checked.
                                                buttonType += "+";
                                            }
                                        }

                                        // The mouse pad option outranks the keyboard option. When
                                        // neither is checked, args is cleared to an empty string.
                                        if (rbButtonOpenMousePad.Checked)
                                        {
                                            args = "openmousepad";
                                        }
                                        else if (rbOpenKeyboard.Checked)
                                        {
                                            args = "openkeyboard";
                                        }
                                        else
                                        {
                                            args = "";
                                        }
                                    }

                                    // Label
                                    else if (rbButtonTypeLabel.Checked)
                                    {
                                        // A label takes no interval. Its display text is written
                                        // separately after the add, through XmlUpdateLearnedCode.
                                        buttonType = "label";

                                        // The marquee checkbox is the only label option that is
                                        // stored in args.
                                        if (cbLabelMarquee.Checked)
                                        {
                                            args = "marquee";
                                        }
                                        else
                                        {
                                            args = "";
                                        }
                                    }

                                    // Web View
                                    else if (rbButtonTypeWeb.Checked)
                                    {
                                        // Web view uses its own refresh up-down for the interval
                                        // instead of udButtonRepeatInterval.
                                        buttonType = "web";
                                        // For example, a refresh value of 30 is saved as the
                                        // interval "30", whether or not auto refresh is checked.
                                        interval = nudWebViewRefreshInterval.Value.ToString();

                                        // This overwrites the IrRepeat value loaded earlier, so a
                                        // web button always stores either "1.0" or "0" in the zoom
                                        // slot.
                                        if (cbWebViewZoom.Checked)
                                        {
                                            iZoom = "1.0";
                                        }
                                        else
                                        {
                                            iZoom = "0";
                                        }

                                        // The "+" is the only suffix web view can get. Timers and
                                        // feedback are not checked for this type.
                                        if (cbWebViewAutoRefresh.Checked)
                                        {
                                            buttonType += "+";
                                        }

                                        // The tap-refresh choice is not part of the add call. It
                                        // is written in a separate parser call once the button
                                        // exists.
                                        doWebTapRefresh = cbWebViewTapRefresh.Checked;

                                        // The interactive option sets the single args word for web
                                        // view; leaving it unchecked stores an empty string.
                                        if (cbWebViewInteractive.Checked)
                                        {
                                            args = "interactive";
                                        }
                                        else
                                        {
                                            args = "";
                                        }
                                    }

                                    // Spinner
                                    else if (rbButtonTypeSpinner.Checked)
                                    {
                                        // Spinner, slider, segmented, URL, client and listen
                                        // buttons all save an empty args string and an empty
                                        // interval in add mode.
                                        buttonType = "spin";
                                        args = "";
                                    }

                                    // Slider
                                    else if (rbButtonTypeSlider.Checked)
                                    {
                                        buttonType = "slide";
                                        args = "";
                                    }

                                    // Segmented
                                    else if (rbButtonTypeSegmented.Checked)
                                    {
                                        buttonType = "seg";
                                        args = "";
                                    }

                                    // URL
                                    else if (rbButtonTypeUrl.Checked)
                                    {
                                        buttonType = "url";
                                        args = "";
                                    }

                                    // FB Client
                                    else if (rbButtonTypeFBClient.Checked)
                                    {
                                        buttonType = "client";
                                        args = "";
                                    }

                                    // FB Server
                                    else if (rbButtonTypeFBServer.Checked)
                                    {
                                        buttonType = "listen";
                                        args = "";
                                    }

                                    // Text
                                    else if (rbButtonTypeText.Checked)
                                    {
                                        // Text buttons store an explicit "0" interval instead of
                                        // an empty one.
                                        buttonType = "text";
                                        args = "";
                                        interval = "0";
                                    }

                                    // Script
                                    else if (rbButtonTypeScript.Checked)
                                    {
                                        // Script follows the macro suffix rules, with no feedback
                                        // suffix.
                                        buttonType = "script";
                                        args = "";
                                        // The script interval reuses the same repeat up-down as
                                        // the macro and command types.
                                        interval = udButtonRepeatInterval.Value.ToString();

                                        if (cbButtonRepeat.Checked)
                                        {
                                            if (cbButtonTimer.Checked)
                                            {
                                                if (rbButtonTimerOnce.Checked)
                                                {
                                                    buttonType += "!";
                                                }
                                                else if (rbButtonTimerInterval.Checked)
                                                {
                                                    buttonType += "#";
                                                }
                                            }
                                            else
                                            {
                                                buttonType += "+";
                                            }
                                        }

                                        // The mouse pad or keyboard option replaces the empty args
                                        // set at the start of this branch.
                                        if (rbButtonOpenMousePad.Checked)
                                        {
                                            args = "openmousepad";
                                        }
                                        else if (rbOpenKeyboard.Checked)
                                        {
                                            args = "openkeyboard";
                                        }
                                        else
                                        {
                                            args = "";
                                        }
                                    }

                                    // Group
                                    else if (rbButtonTypeGroup.Checked)
                                    {
                                        // Group buttons, like text buttons, store the interval
                                        // "0".
                                        buttonType = "group";
                                        args = "";
                                        interval = "0";
                                    }

                                    // Link
                                    else if (rbButtonTypeLink.Checked)
                                    {
                                        // In add mode a link starts with empty args. The edit path
                                        // instead asks the parser for the linked activity.
                                        buttonType = "link";
                                        args = "";
                                    }

                                    // Command
                                    else if (rbButtonTypeCommand.Checked)
                                    {
                                        // Command is the first type here that also reads the
                                        // feedback checkbox.
                                        buttonType = "cmd";
                                        args = "";
                                        interval = udButtonRepeatInterval.Value.ToString();

                                        if (cbButtonRepeat.Checked)
                                        {
                                            if (cbButtonTimer.Checked)
                                            {
                                                if (rbButtonTimerOnce.Checked)
                                                {
                                                    buttonType += "!";
                                                }
                                                else if (rbButtonTimerInterval.Checked)
                                                {
                                                    buttonType += "#";
                                                }
                                            }
                                            else
                                            {
                                                buttonType += "+";
                                            }
                                        }

                                        // "<" is appended after any repeat suffix. For example,
                                        // repeat, timer and the interval option plus feedback give
                                        // "cmd#<", while feedback alone gives "cmd<".
                                        if (cbButtonFeedback.Checked)
                                        {
                                            buttonType += "<";
                                        }

                                        if (rbButtonOpenMousePad.Checked)
                                        {
                                            args = "openmousepad";
                                        }
                                        else if (rbOpenKeyboard.Checked)
                                        {
                                            args = "openkeyboard";
                                        }
                                        else
                                        {
                                            args = "";
                                        }
                                    }

                                    // AHK
                                    else if (rbButtonTypeAHK.Checked)
                                    {
                                        // ahk uses the same repeat, feedback and args rules as
                                        // cmd; only the base keyword differs.
                                        buttonType = "ahk";
                                        args = "";
                                        interval = udButtonRepeatInterval.Value.ToString();

                                        if (cbButtonRepeat.Checked)
                                        {
                                            if (cbButtonTimer.Checked)
                                            {
                                                if (rbButtonTimerOnce.Checked)
                                                {
                                                    buttonType += "!";
                                                }
                                                else if (rbButtonTimerInterval.Checked)
                                                {
                                                    buttonType += "#";
                                                }
                                            }
                                            else
                                            {
                                                buttonType += "+";
                                            }
                                        }

                                        if (cbButtonFeedback.Checked)
                                        {
                                            buttonType += "<";
                                        }

                                        if (rbButtonOpenMousePad.Checked)
                                        {
                                            args = "openmousepad";
                                        }
                                        else if (rbOpenKeyboard.Checked)
                                        {
                                            args = "openkeyboard";
                                        }
                                        else
                                        {
                                            args = "";
                                        }
                                    }

                                    // ET
                                    else if (rbButtonTypeET.Checked)
                                    {
                                        // et follows the cmd rules, so repeat without the timer
                                        // plus feedback gives "et+<".
                                        buttonType = "et";
                                        args = "";
                                        interval = udButtonRepeatInterval.Value.ToString();

                                        if (cbButtonRepeat.Checked)
                                        {
                                            if (cbButtonTimer.Checked)
                                            {
                                                if (rbButtonTimerOnce.Checked)
                                                {
                                                    buttonType += "!";
                                                }
                                                else if (rbButtonTimerInterval.Checked)
                                                {
                                                    buttonType += "#";
                                                }
                                            }
                                            else
                                            {
                                                buttonType += "+";
                                            }
                                        }

                                        if (cbButtonFeedback.Checked)
                                        {
                                            buttonType += "<";
                                        }

                                        if (rbButtonOpenMousePad.Checked)
                                        {
                                            args = "openmousepad";
                                        }
                                        else if (rbOpenKeyboard.Checked)
                                        {
                                            args = "openkeyboard";
                                        }
                                        else
                                        {
                                            args = "";
                                        }
                                    }

                                    // GC
                                    else if (rbButtonTypeGC.Checked)
                                    {
                                        // gc follows the cmd rules, so the timer once option plus
                                        // feedback gives "gc!<".
                                        buttonType = "gc";
                                        args = "";
                                        interval = udButtonRepeatInterval.Value.ToString();

                                        if (cbButtonRepeat.Checked)
                                        {
                                            if (cbButtonTimer.Checked)
                                            {
                                                if (rbButtonTimerOnce.Checked)
                                                {
                                                    buttonType += "!";
                                                }
                                                else if (rbButtonTimerInterval.Checked)
                                                {
                                                    buttonType += "#";
                                                }
                                            }
                                            else
                                            {
                                                buttonType += "+";
                                            }
                                        }

                                        if (cbButtonFeedback.Checked)
                                        {
                                            buttonType += "<";
                                        }

                                        if (rbButtonOpenMousePad.Checked)
                                        {
                                            args = "openmousepad";
                                        }
                                        else if (rbOpenKeyboard.Checked)
                                        {
                                            args = "openkeyboard";
                                        }
                                        else
                                        {
                                            args = "";
                                        }
                                    }

                                    // Transmit
                                    else if (rbButtonTypeTrans.Checked)
                                    {
                                        // trans follows the cmd rules, so with no options checked
                                        // it is saved as the bare "trans".
                                        buttonType = "trans";
                                        args = "";
                                        interval = udButtonRepeatInterval.Value.ToString();

                                        if (cbButtonRepeat.Checked)
                                        {
                                            if (cbButtonTimer.Checked)
                                            {
                                                if (rbButtonTimerOnce.Checked)
                                                {
                                                    buttonType += "!";
                                                }
                                                else if (rbButtonTimerInterval.Checked)
                                                {
                                                    buttonType += "#";
                                                }
                                            }
                                            else
                                            {
                                                buttonType += "+";
                                            }
                                        }

                                        if (cbButtonFeedback.Checked)
                                        {
                                            buttonType += "<";
                                        }

                                        if (rbButtonOpenMousePad.Checked)
                                        {
                                            args = "openmousepad";
                                        }
                                        else if (rbOpenKeyboard.Checked)
                                        {
                                            args = "openkeyboard";
                                        }
                                        else
                                        {
                                            args = "";
                                        }
                                    }

                                    // HTTP Request
                                    else if (rbButtonTypeHttpRequest.Checked)
                                    {
                                        // http follows the cmd rules, so repeat without the timer
                                        // and no feedback gives "http+".
                                        buttonType = "http";
                                        args = "";
                                        interval = udButtonRepeatInterval.Value.ToString();

                                        if (cbButtonRepeat.Checked)
                                        {
                                            if (cbButtonTimer.Checked)
                                            {
                                                if (rbButtonTimerOnce.Checked)
                                                {
                                                    buttonType += "!";
                                                }
                                                else if (rbButtonTimerInterval.Checked)
                                                {
                                                    buttonType += "#";
                                                }
                                            }
                                            else
                                            {
                                                buttonType += "+";
                                            }
                                        }

                                        if (cbButtonFeedback.Checked)
                                        {
                                            buttonType += "<";
                                        }

                                        if (rbButtonOpenMousePad.Checked)
                                        {
                                            args = "openmousepad";
                                        }
                                        else if (rbOpenKeyboard.Checked)
                                        {
                                            args = "openkeyboard";
                                        }
                                        else
                                        {
                                            args = "";
                                        }
                                    }

                                    // IR TX
                                    else if (rbButtonTypeIR.Checked)
                                    {
                                        // IR reads the repeat and args options but not the
                                        // feedback checkbox, so its string never ends in "<".
                                        buttonType = "ir";
                                        args = "";
                                        interval = udButtonRepeatInterval.Value.ToString();

                                        if (cbButtonRepeat.Checked)
                                        {
                                            if (cbButtonTimer.Checked)
                                            {
                                                if (rbButtonTimerOnce.Checked)
                                                {
                                                    buttonType += "!";
                                                }
                                                else if (rbButtonTimerInterval.Checked)
                                                {
                                                    buttonType += "#";
                                                }
                                            }
                                            else
                                            {
                                                buttonType += "+";
                                            }
                                        }

                                        // The last type-specific args choice for IR; the same pair
                                        // of radio buttons is shared by every repeatable type.
                                        if (rbButtonOpenMousePad.Checked)
                                        {
                                            args = "openmousepad";
                                        }
                                        else if (rbOpenKeyboard.Checked)
                                        {
                                            args = "openkeyboard";
                                        }
                                        else
                                        {
                                            args = "";
                                        }
                                    }

                                    // Gesture Pad
                                    else if (rbButtonTypeGesturePad.Checked)
                                    {
                                        // Gesture pad saves empty args. Its interval stays empty
                                        // and its zoom slot keeps the IrRepeat value.
                                        buttonType = "gp";
                                        args = "";
                                    }

                                    // Get Button Text
                                    string label = "";
                                    // This holds the HTML source when the HTML text option is
                                    // chosen, and stays empty for plain text.
                                    string buttonTextBackup = "";
                                    string voiceControlPhrase = "";

                                    // If neither text option is checked, both the label and its
                                    // backup are saved as empty strings.
                                    if (rbButtonTextText.Checked)
                                    {
                                        label = txtButtonTextText.Text;
                                    }
                                    else if (rbButtonHtmlText.Checked)
                                    {
                                        // The marker "[<html>]" stands in for the label, and the
                                        // real markup goes in the backup field.
                                        label = "[<html>]";
                                        buttonTextBackup = txtButtonHtmlText.Text;
                                    }

                                    // The voice phrase is taken as typed, with no character check,
                                    // unlike the name and text.
                                    voiceControlPhrase = txtVoiceControl.Text;

                                    // The zoom value is passed before the interval in this call.
                                    // The edit call further down passes these two the other way
                                    // round, so keep each call's own order when changing either
                                    // one.
                                    xmlParser.XmlAddButton(
                                        lvd.SelectedItems[0].Text,
                                        txtAddButtonName.Text,
                                        buttonType,
                                        args,
                                        iZoom,
                                        interval,
                                        label,
                                        buttonTextBackup,
                                        voiceControlPhrase,
                                        webImageWatchValue);

                                    // This runs after the add call and targets the button by its
                                    // new name, passing the label box's text.
                                    if (rbButtonTypeLabel.Checked)
                                    {
                                        xmlParser.XmlUpdateLearnedCode(lvd.SelectedItems[0].Text,
                                            txtAddButtonName.Text,
                                            txtLabelText.Text,
                                            -1,
                                            "",
                                            true);
                                    }

                                    // StartsWith matches both "web" and "web+". The tap-refresh
                                    // flag is therefore written whether or not auto refresh was
                                    // chosen.
                                    if (buttonType.ToLower().StartsWith("web"))
                                    {
                                        xmlParser.XmlSetWebViewTapRefresh(lvd.SelectedItems[0].Text,
                                            txtAddButtonName.Text, doWebTapRefresh);
                                    }

                                    // The list is read back from the parser after the write, so it
                                    // includes the new button.
                                    System.Collections.ArrayList x = null;
                                    // Each item is treated below as an object array whose first
                                    // element is the button name.
                                    x = xmlParser.XmlLoadAllDeviceButtons(lvd.SelectedItems[0].Text, 0);
                                    // i ends up as the zero-based position of the first row whose
                                    // name matches exactly. For example, a match in the third row
                                    // gives 2. With no match, i ends up equal to the list's count.
                                    int i = 0;
                                    foreach (object aaa in x)
                                    {
                                        // The comparison is an ordinal string equality, so it is
                                        // case sensitive and "Power" does not match "power".
                                        if ((string)((object[])aaa).GetValue(0) == txtAddButtonName.Text)
                                        {
                                            // Breaking here keeps i on the matching row instead of
                                            // counting past it.
                                            break;
                                        }
                                        // i is only incremented for rows that do not match.
                                        i++;
                                    }

                                    // The same list is handed to loadButtonList. The index found
                                    // above is then used against lstButtons.Items, which relies on
                                    // the list being filled in the same order as x.
                                    loadButtonList(x);

                                    // Close add button
                                    pnlMain.Enabled = true;
                                    // The main panel and the menu strip are enabled again, and the
                                    // add panel is hidden and sent behind the other controls.
                                    menuStrip1.Enabled = true;
                                    // Hiding the panel ends the add dialog; the reset after the
                                    // try block then clears the HTML text controls.
                                    pnlAddButton.Visible = false;
                                    // Sending the panel to the back keeps it behind the other
                                    // controls of the form.
                                    pnlAddButton.SendToBack();
                                    // Focus goes to the add button so another button can be added
                                    // from the keyboard.
                                    btnAddButton.Focus();
                                    // The name is cleared here only on success. The failure paths
                                    // keep it so the user can correct it.
                                    txtAddButtonName.Text = "";

                                    // Scroll to and select new button
                                    lstButtons.EnsureVisible(i);
                                    // Selecting the item also makes it the focused row, so the new
                                    // button is highlighted and ready for further actions.
                                    lstButtons.Items[i].Selected = true;
                                    // Setting FocusedItem as well as Selected keeps the focus
                                    // rectangle and the selection on the same row.
                                    lstButtons.FocusedItem = lstButtons.Items[i];
                                }
                            }
                            else
                            {
                                // This message is reached when neither device list has a selection
                                // at the moment confirm is clicked.
                                MessageBox.Show("Please select a device to add the button to.",
                                    "TouchControl Server",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {
                        // This plain message shows the default OK button with no icon, unlike the
                        // validation warnings above.
                        MessageBox.Show("Please enter a name for the new button.", "TouchControl Server");
                    }
                }

                // Edit mode. This is a separate if, so it is evaluated after the add block as
                // well, but only one label text can match.
                if (lblNewButon.Text == "Edit Button:")
                {
                    // An empty name is refused here with the same message text as in add mode.
                    if (txtAddButtonName.Text != "")
                    {
                        // Edit mode only refuses the two quote characters, a smaller set than the
                        // six checked when a button is added.
                        if (txtAddButtonName.Text.IndexOf("'") >= 0 ||
                            txtAddButtonName.Text.IndexOf("\"") >= 0)
                        {
                            // No return and no focus change follow this warning. Control falls
                            // through to the shared reset after the try.
                            MessageBox.Show("Button name may not contain ' or \".  " +
                                "Please choose a different name.",
                                "TouchControl Server",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // Determine device to edit from selected proxy
                            ListView lvd = null;
                            // The device is resolved with the same preference order as in add
                            // mode, checking lstAllDevices first.
                            if (lstAllDevices.SelectedItems.Count > 0)
                            {
                                lvd = lstAllDevices;
                            }
                            else if (lstDevices.SelectedItems.Count > 0)
                            {
                                lvd = lstDevices;
                            }

                            // Without a device selection, the edit is not saved and the error
                            // below is shown.
                            if (lvd != null)
                            {
                                // oldButtonName has the form "Name [Device]". Splitting on '[' and
                                // trimming leaves "Name", so "Power [TV]" is looked up as "Power"
                                // in the parser's current activity and location.
                                if (designerVisible
                                    && xmlParser.XmlButtonExistsInActivity(
                                        xmlParser.ActivityName,
                                        xmlParser.LocationName,
                                        oldButtonName.Split('[')[0].Trim()))
                                {
                                    // The design-layout click handler is called directly with null
                                    // sender and arguments, and only when the designer is visible
                                    // and the button exists in that activity.
                                    btnDesignLayout_Click(null, null);
                                }

                                // The same type string encoding as in add mode is used, but args
                                // starts from the stored previous value instead of empty.
                                string buttonType = "";
                                // Several branches below keep this carried-over value when the
                                // type is unchanged, and clear it when the type changes.
                                string args = oldButtonLinkActivity;
                                string interval = "";
                                // The zoom starts empty in edit mode. Only the web branch sets it,
                                // so every other type is saved with an empty zoom value here.
                                string iZoom = "";
                                // The image value is read straight from the box; the check at the
                                // top of the method has already passed.
                                string webImageWatchValue = txtImageWatcher.Text;
                                // As in add mode, this flag only matters when the saved type
                                // string starts with "web".
                                bool doWebTapRefresh = true;

                                // Macro
                                if (rbButtonTypeMacro.Checked)
                                {
                                    // Macro clears args when neither the mouse pad nor the
                                    // keyboard option is checked, so a carried-over value is
                                    // always dropped.
                                    buttonType = "mac";
                                    interval = udButtonRepeatInterval.Value.ToString();

                                    if (cbButtonRepeat.Checked)
                                    {
                                        if (cbButtonTimer.Checked)
                                        {
                                            if (rbButtonTimerOnce.Checked)
                                            {
                                                buttonType += "!";
                                            }
                                            else if (rbButtonTimerInterval.Checked)
                                            {
                                                buttonType += "#";
                                            }
                                        }
                                        else
                                        {
                                            buttonType += "+";
                                        }
                                    }

                                    if (rbButtonOpenMousePad.Checked)
                                    {
                                        args = "openmousepad";
                                    }
                                    else if (rbOpenKeyboard.Checked)
                                    {
                                        args = "openkeyboard";
                                    }
                                    else
                                    {
                                        args = "";
                                    }
                                }

                                // Label
                                else if (rbButtonTypeLabel.Checked)
                                {
                                    // Label always replaces args with either "marquee" or an empty
                                    // string.
                                    buttonType = "label";

                                    if (cbLabelMarquee.Checked)
                                    {
                                        args = "marquee";
                                    }
                                    else
                                    {
                                        args = "";
                                    }
                                }

                                // Web View
                                else if (rbButtonTypeWeb.Checked)
                                {
                                    // Web view always overwrites args with "interactive" or an
                                    // empty string, and sets the zoom to "1.0" or "0".
                                    buttonType = "web";
                                    interval = nudWebViewRefreshInterval.Value.ToString();

                                    if (cbWebViewZoom.Checked)
                                    {
                                        iZoom = "1.0";
                                    }
                                    else
                                    {
                                        iZoom = "0";
                                    }

                                    if (cbWebViewAutoRefresh.Checked)
                                    {
                                        buttonType += "+";
                                    }

                                    doWebTapRefresh = cbWebViewTapRefresh.Checked;

                                    if (cbWebViewInteractive.Checked)
                                    {
                                        args = "interactive";
                                    }
                                    else
                                    {
                                        args = "";
                                    }
                                }

                                // Spinner
                                else if (rbButtonTypeSpinner.Checked)
                                {
                                    // Args are kept only when the old type was exactly "spin".
                                    // Changing a slider into a spinner clears them.
                                    buttonType = "spin";

                                    // oldButtonType is compared as a whole string, so a stored
                                    // type that carries a suffix would not count as equal to the
                                    // bare keyword.
                                    if (oldButtonType != "spin")
                                    {
                                        args = "";
                                    }
                                }

                                // Slider
                                else if (rbButtonTypeSlider.Checked)
                                {
                                    // Slider keeps its previous args only when it was already a
                                    // slider.
                                    buttonType = "slide";

                                    if (oldButtonType != "slide")
                                    {
                                        args = "";
                                    }
                                }

                                // Segmented
                                else if (rbButtonTypeSegmented.Checked)
                                {
                                    // Segmented always clears args, even when the button was
                                    // already segmented, unlike spin and slide.
                                    buttonType = "seg";
                                    args = "";
                                }

                                // URL
                                else if (rbButtonTypeUrl.Checked)
                                {
                                    // URL keeps its previous args only when the old type was
                                    // "url".
                                    buttonType = "url";

                                    if (oldButtonType != "url")
                                    {
                                        args = "";
                                    }
                                }

                                // FB Client
                                else if (rbButtonTypeFBClient.Checked)
                                {
                                    // Client keeps its previous args only when the old type was
                                    // "client".
                                    buttonType = "client";

                                    if (oldButtonType != "client")
                                    {
                                        args = "";
                                    }
                                }

                                // FB Server
                                else if (rbButtonTypeFBServer.Checked)
                                {
                                    // Listen keeps its previous args only when the old type was
                                    // "listen".
                                    buttonType = "listen";

                                    if (oldButtonType != "listen")
                                    {
                                        args = "";
                                    }
                                }

                                // Text
                                else if (rbButtonTypeText.Checked)
                                {
                                    // Text keeps its previous args only when the old type was
                                    // "text".
                                    buttonType = "text";

                                    if (oldButtonType != "text")
                                    {
                                        args = "";
                                    }

                                    // The interval is set to "0" whatever the old value was, as in
                                    // add mode.
                                    interval = "0";
                                }

                                // Script
                                else if (rbButtonTypeScript.Checked)
                                {
                                    // Script keeps its previous args only when the old type was
                                    // "script".
                                    buttonType = "script";

                                    if (oldButtonType != "script")
                                    {
                                        args = "";
                                    }

                                    interval = udButtonRepeatInterval.Value.ToString();

                                    if (cbButtonRepeat.Checked)
                                    {
                                        if (cbButtonTimer.Checked)
                                        {
                                            if (rbButtonTimerOnce.Checked)
                                            {
                                                buttonType += "!";
                                            }
                                            else if (rbButtonTimerInterval.Checked)
                                            {
                                                buttonType += "#";
                                            }
                                        }
                                        else
                                        {
                                            buttonType += "+";
                                        }
                                    }

                                    // There is no else here. With neither option checked, args
                                    // keeps the carried-over value, or the empty string when the
                                    // type changed, instead of being cleared as in the macro
                                    // branch.
                                    if (rbButtonOpenMousePad.Checked)
                                    {
                                        args = "openmousepad";
                                    }
                                    else if (rbOpenKeyboard.Checked)
                                    {
                                        args = "openkeyboard";
                                    }
                                }

                                // Group
                                else if (rbButtonTypeGroup.Checked)
                                {
                                    // Group keeps its previous args only when the old type was
                                    // "group", and always stores the interval "0".
                                    buttonType = "group";

                                    if (oldButtonType != "group")
                                    {
                                        args = "";
                                    }

                                    interval = "0";
                                }

                                // Link
                                else if (rbButtonTypeLink.Checked)
                                {
                                    buttonType = "link";
                                    // Link ignores the carried-over value. It asks the parser for
                                    // the linked activity by device name and the old button name
                                    // shown in lblOldButtonName.
                                    args = xmlParser.XmlGetLinkActivity(lvd.SelectedItems[0].Text, lblOldButtonName.Text);
                                }

                                // Command
                                else if (rbButtonTypeCommand.Checked)
                                {
                                    // Command keeps its previous args only when the old type was
                                    // "cmd", then applies the repeat and feedback suffixes.
                                    buttonType = "cmd";

                                    if (oldButtonType != "cmd")
                                    {
                                        args = "";
                                    }

                                    interval = udButtonRepeatInterval.Value.ToString();

                                    if (cbButtonRepeat.Checked)
                                    {
                                        if (cbButtonTimer.Checked)
                                        {
                                            if (rbButtonTimerOnce.Checked)
                                            {
                                                buttonType += "!";
                                            }
                                            else if (rbButtonTimerInterval.Checked)
                                            {
                                                buttonType += "#";
                                            }
                                        }
                                        else
                                        {
                                            buttonType += "+";
                                        }
                                    }

                                    if (cbButtonFeedback.Checked)
                                    {
                                        buttonType += "<";
                                    }

                                    // As in the script branch, no else clears args, so the earlier
                                    // value stays when neither option is checked.
                                    if (rbButtonOpenMousePad.Checked)
                                    {
                                        args = "openmousepad";
                                    }
                                    else if (rbOpenKeyboard.Checked)
                                    {
                                        args = "openkeyboard";
                                    }
                                }

                                // AHK
                                else if (rbButtonTypeAHK.Checked)
                                {
                                    // ahk keeps its previous args when it was already ahk, and has
                                    // the same suffix and option rules as cmd.
                                    buttonType = "ahk";

                                    if (oldButtonType != "ahk")
                                    {
                                        args = "";
                                    }

                                    interval = udButtonRepeatInterval.Value.ToString();

                                    if (cbButtonRepeat.Checked)
                                    {
                                        if (cbButtonTimer.Checked)
                                        {
                                            if (rbButtonTimerOnce.Checked)
                                            {
                                                buttonType += "!";
                                            }
                                            else if (rbButtonTimerInterval.Checked)
                                            {
                                                buttonType += "#";
                                            }
                                        }
                                        else
                                        {
                                            buttonType += "+";
                                        }
                                    }

                                    if (cbButtonFeedback.Checked)
                                    {
                                        buttonType += "<";
                                    }

                                    if (rbButtonOpenMousePad.Checked)
                                    {
                                        args = "openmousepad";
                                    }
                                    else if (rbOpenKeyboard.Checked)
                                    {
                                        args = "openkeyboard";
                                    }
                                }

                                // ET
                                else if (rbButtonTypeET.Checked)
                                {
                                    // et keeps its previous args when it was already et, with the
                                    // cmd suffix rules.
                                    buttonType = "et";

                                    if (oldButtonType != "et")
                                    {
                                        args = "";
                                    }

                                    interval = udButtonRepeatInterval.Value.ToString();

                                    if (cbButtonRepeat.Checked)
                                    {
                                        if (cbButtonTimer.Checked)
                                        {
                                            if (rbButtonTimerOnce.Checked)
                                            {
                                                buttonType += "!";
                                            }
                                            else if (rbButtonTimerInterval.Checked)
                                            {
                                                buttonType += "#";
                                            }
                                        }
                                        else
                                        {
                                            buttonType += "+";
                                        }
                                    }

                                    if (cbButtonFeedback.Checked)
                                    {
                                        buttonType += "<";
                                    }

                                    if (rbButtonOpenMousePad.Checked)
                                    {
                                        args = "openmousepad";
                                    }
                                    else if (rbOpenKeyboard.Checked)
                                    {
                                        args = "openkeyboard";
                                    }
                                }

                                // GC
                                else if (rbButtonTypeGC.Checked)
                                {
                                    // gc keeps its previous args when it was already gc, with the
                                    // cmd suffix rules.
                                    buttonType = "gc";

                                    if (oldButtonType != "gc")
                                    {
                                        args = "";
                                    }

                                    interval = udButtonRepeatInterval.Value.ToString();

                                    if (cbButtonRepeat.Checked)
                                    {
                                        if (cbButtonTimer.Checked)
                                        {
                                            if (rbButtonTimerOnce.Checked)
                                            {
                                                buttonType += "!";
                                            }
                                            else if (rbButtonTimerInterval.Checked)
                                            {
                                                buttonType += "#";
                                            }
                                        }
                                        else
                                        {
                                            buttonType += "+";
                                        }
                                    }

                                    if (cbButtonFeedback.Checked)
                                    {
                                        buttonType += "<";
                                    }

                                    if (rbButtonOpenMousePad.Checked)
                                    {
                                        args = "openmousepad";
                                    }
                                    else if (rbOpenKeyboard.Checked)
                                    {
                                        args = "openkeyboard";
                                    }
                                }

                                // Transmit
                                else if (rbButtonTypeTrans.Checked)
                                {
                                    // trans keeps its previous args when it was already trans,
                                    // with the cmd suffix rules.
                                    buttonType = "trans";

                                    if (oldButtonType != "trans")
                                    {
                                        args = "";
                                    }

                                    interval = udButtonRepeatInterval.Value.ToString();

                                    if (cbButtonRepeat.Checked)
                                    {
                                        if (cbButtonTimer.Checked)
                                        {
                                            if (rbButtonTimerOnce.Checked)
                                            {
                                                buttonType += "!";
                                            }
                                            else if (rbButtonTimerInterval.Checked)
                                            {
                                                buttonType += "#";
                                            }
                                        }
                                        else
                                        {
                                            buttonType += "+";
                                        }
                                    }

                                    if (cbButtonFeedback.Checked)
                                    {
                                        buttonType += "<";
                                    }

                                    if (rbButtonOpenMousePad.Checked)
                                    {
                                        args = "openmousepad";
                                    }
                                    else if (rbOpenKeyboard.Checked)
                                    {
                                        args = "openkeyboard";
                                    }
                                }

                                // HTTP Request
                                else if (rbButtonTypeHttpRequest.Checked)
                                {
                                    // http keeps its previous args when it was already http, with
                                    // the cmd suffix rules.
                                    buttonType = "http";

                                    if (oldButtonType != "http")
                                    {
                                        args = "";
                                    }

                                    interval = udButtonRepeatInterval.Value.ToString();

                                    if (cbButtonRepeat.Checked)
                                    {
                                        if (cbButtonTimer.Checked)
                                        {
                                            if (rbButtonTimerOnce.Checked)
                                            {
                                                buttonType += "!";
                                            }
                                            else if (rbButtonTimerInterval.Checked)
                                            {
                                                buttonType += "#";
                                            }
                                        }
                                        else
                                        {
                                            buttonType += "+";
                                        }
                                    }

                                    if (cbButtonFeedback.Checked)
                                    {
                                        buttonType += "<";
                                    }

                                    if (rbButtonOpenMousePad.Checked)
                                    {
                                        args = "openmousepad";
                                    }
                                    else if (rbOpenKeyboard.Checked)
                                    {
                                        args = "openkeyboard";
                                    }
                                }

                                // IR TX
                                else if (rbButtonTypeIR.Checked)
                                {
                                    // IR keeps its previous args when it was already IR. It
                                    // applies the repeat suffix only and never the feedback
                                    // suffix.
                                    buttonType = "ir";

                                    if (oldButtonType != "ir")
                                    {
                                        args = "";
                                    }

                                    interval = udButtonRepeatInterval.Value.ToString();

                                    if (cbButtonRepeat.Checked)
                                    {
                                        if (cbButtonTimer.Checked)
                                        {
                                            if (rbButtonTimerOnce.Checked)
                                            {
                                                buttonType += "!";
                                            }
                                            else if (rbButtonTimerInterval.Checked)
                                            {
                                                buttonType += "#";
                                            }
                                        }
                                        else
                                        {
                                            buttonType += "+";
                                        }
                                    }

                                    if (rbButtonOpenMousePad.Checked)
                                    {
                                        args = "openmousepad";
                                    }
                                    else if (rbOpenKeyboard.Checked)
                                    {
                                        args = "openkeyboard";
                                    }
                                }

                                // Gesture Pad
                                else if (rbButtonTypeGesturePad.Checked)
                                {
                                    // Gesture pad keeps its previous args only when the old type
                                    // was "gp".
                                    buttonType = "gp";

                                    if (oldButtonType != "gp")
                                    {
                                        args = "";
                                    }
                                }

                                // Get Button Text
                                string label = "";
                                string buttonTextBackup = "";
                                string voiceControlPhrase = "";

                                // This is the same label choice as in add mode: the plain text, or
                                // the "[<html>]" marker with the markup kept in the backup field.
                                if (rbButtonTextText.Checked)
                                {
                                    label = txtButtonTextText.Text;
                                }
                                else if (rbButtonHtmlText.Checked)
                                {
                                    label = "[<html>]";
                                    buttonTextBackup = txtButtonHtmlText.Text;
                                }

                                // The voice phrase is saved as typed, with no character check.
                                voiceControlPhrase = txtVoiceControl.Text;

                                // The boolean result is kept in refreshNavigation. When it is
                                // true, the deviceLayout hide/show and findNewCurrentButton at the
                                // end of the method are skipped. This call also takes the old name
                                // and currentButtonType.
                                refreshNavigation = xmlParser.XmlEditButton(lvd.SelectedItems[0].Text,
                                    lblOldButtonName.Text,
                                    txtAddButtonName.Text,
                                    buttonType,
                                    args,
                                    interval,
                                    iZoom,
                                    label,
                                    buttonTextBackup,
                                    currentButtonType,
                                    voiceControlPhrase,
                                    webImageWatchValue);

                                // The label text is written after the edit, under the new name,
                                // exactly as in add mode.
                                if (rbButtonTypeLabel.Checked)
                                {
                                    xmlParser.XmlUpdateLearnedCode(lvd.SelectedItems[0].Text,
                                        txtAddButtonName.Text,
                                        txtLabelText.Text,
                                        -1,
                                        "",
                                        true);
                                }

                                // Web view tap refresh is written after the edit, keyed by the new
                                // name.
                                if (buttonType.ToLower().StartsWith("web"))
                                {
                                    xmlParser.XmlSetWebViewTapRefresh(lvd.SelectedItems[0].Text,
                                        txtAddButtonName.Text, doWebTapRefresh);
                                }

                                // Find the button position
                                System.Collections.ArrayList x = null;
                                // The list is reloaded after the edit, so the search below finds
                                // the button under its new name.
                                x = xmlParser.XmlLoadAllDeviceButtons(lvd.SelectedItems[0].Text, 0);
                                int i = 0;
                                foreach (object aaa in x)
                                {
                                    // This is an exact, case-sensitive match on the new name. A
                                    // button renamed only in letter case is found under its new
                                    // spelling.
                                    if ((string)((object[])aaa).GetValue(0) == txtAddButtonName.Text)
                                    {
                                        break;
                                    }
                                    i++;
                                }

                                // The reloaded list fills lstButtons, and i is then used as a row
                                // index into it.
                                loadButtonList(x);

                                // Rename this button in macros
                                string buttonNameUpdate = txtAddButtonName.Text + " [" + lvd.SelectedItems[0].Text + "]";
                                // The new display name is built as "Name [Device]", for example
                                // "Power [TV]". Macros are only updated when this differs from
                                // oldButtonName, so an unchanged name makes no call.
                                if (buttonNameUpdate != oldButtonName)
                                {
                                    // The old and new display names are passed with the flag set
                                    // to true.
                                    xmlParser.XmlUpdateMacrosWithNewButtonName(oldButtonName, buttonNameUpdate, true);
                                }

                                // This is a separately stored old name, compared against the
                                // "Device^Name" form built on the next line.
                                string localOldButtonName = oldButtonNameSlideSpin;
                                // For example, device "TV" and name "Power" give "TV^Power".
                                string localNewButtonName = lvd.SelectedItems[0].Text + "^" + txtAddButtonName.Text;

                                // Rename this button in GP sliders and spinners
                                if (localNewButtonName != localOldButtonName)
                                {
                                    // References held by sliders and spinners are renamed from the
                                    // old caret form to the new one.
                                    xmlParser.XmlUpdateGPSlidersSpinnersWithNewButtonName(
                                        localOldButtonName,
                                        localNewButtonName,
                                        true);

                                    // The group rename is made only when the saved type is exactly
                                    // "group", since a group never gets a suffix.
                                    if (buttonType == "group")
                                    {
                                        // This passes the same old and new caret-form names to the
                                        // group rename.
                                        xmlParser.XmlUpdateButtonsWithNewGroupName(localOldButtonName, localNewButtonName);
                                    }
                                }

                                // Close add button
                                pnlAddButton.Visible = false;
                                // Unlike add mode, the panel is hidden before the main panel and
                                // menu are enabled again. Both orders end in the same visible
                                // state.
                                pnlAddButton.SendToBack();
                                pnlMain.Enabled = true;
                                menuStrip1.Enabled = true;
                                // Unlike the add path, the edited row is only scrolled into view
                                // and is not selected or given focus.
                                btnAddButton.Focus();
                                // The name box is cleared only after a successful edit, so the
                                // failure paths keep it.
                                txtAddButtonName.Text = "";

                                // Scroll to the edited button
                                lstButtons.EnsureVisible(i);

                                // Show edit button effects
                                Application.DoEvents();

                                // The five suffix characters are stripped to get the base type.
                                // For example "cmd#<" becomes "cmd" and "web+" becomes "web".
                                string baseType = buttonType.Replace("+", "").Replace("<", "").Replace("%", "").Replace("!", "").Replace("#", "");
                                
                                // Inform user about base type change
                                if (baseType != currentButtonType && baseType != "link")
                                {
                                    // This warning appears only when the base type differs from
                                    // currentButtonType, and links are exempt. For example,
                                    // changing "ir" to "cmd" shows "IR" and "CMD" in the text.
                                    MessageBox.Show(
                                        "You have changed the base button type from \"" + currentButtonType.ToUpper() + "\" to \"" + baseType.ToUpper() + "\".\n\n" +
                                        "Please re-select the button, click \"Configure\", and re-save the button configuration to ensure proper command execution.",
                                        "TouchControl Server",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                }
                            }
                            else
                            {
                                // This error appears when no device is selected in either list
                                // during an edit.
                                MessageBox.Show("Please select a device.",
                                    "TouchControl Server",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {
                        // This is the same empty-name message as in add mode.
                        MessageBox.Show("Please enter a name for the new button.", "TouchControl Server");
                    }
                }

                // The script-editor message is hidden on every path that stays inside the try,
                // including the validation failures.
                pnlExternalScriptEditorMessage.Visible = false;
                pnlExternalScriptEditorMessage.SendToBack();
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. The reset below still runs afterwards.
                MessageBox.Show(ex.Message, "TouchControl Server");
            }

            // Hide and clear some controls
            rbButtonTypeHttpRequest.Visible = true;
            // The HTTP request option is made visible again and the three option panels are
            // re-enabled, so the next time the panel opens every type can be chosen.
            pnlPrimaryButtons.Enabled = true;
            pnlCompositeButtons.Enabled = true;
            pnlAuxButtons.Enabled = true;

            // The HTML text box is hidden and emptied, even when the panel stays open after a
            // validation warning.
            txtButtonHtmlText.Visible = false;
            txtButtonHtmlText.SendToBack();
            txtButtonHtmlText.Text = "";
            // The toggle button goes back to "Show" with a right arrow on the right, matching the
            // hidden text box.
            btnButtonHtmlText.Text = "Show";
            btnButtonHtmlText.Image = global::TouchControl.touchcontrolresources.bluearrowright;
            btnButtonHtmlText.ImageAlign = ContentAlignment.MiddleRight;

            // In add mode, and on any failure, this flag is false, so the layout control is
            // hidden, re-enabled, shown again and told to find its current button.
            if (!refreshNavigation)
            {
                // Visible is set to false before Enabled and back to true after it, so the control
                // goes through a full hide and show.
                deviceLayout.Visible = false;
                deviceLayout.Enabled = true;
                deviceLayout.Visible = true;

                // This runs after the button list has been reloaded, so the layout works from the
                // saved data.
                deviceLayout.findNewCurrentButton();
            }
        }

        /// <summary>
        /// Closes the add/edit panel without saving and restores the same shared controls as the
        /// confirm handler. It also resets the type choice to IR and focuses the button list. The
        /// deviceLayout refresh sits outside the try, so it runs even when an exception was shown.
        /// </summary>
        private void btnCancelAddButton_Click(object sender, System.EventArgs e)
        {
            // Any exception in the reset steps is shown as a message, and the remaining steps
            // inside the try are skipped.
            try
            {
                // Close add button
                pnlMain.Enabled = true;
                // The main panel and the menu strip are enabled again before the add panel is
                // hidden.
                menuStrip1.Enabled = true;

                // Hiding and sending the panel to the back matches the close steps of the confirm
                // handler.
                pnlAddButton.Visible = false;
                pnlAddButton.SendToBack();
                // The name is cleared here, which the confirm handler does only after a successful
                // save.
                txtAddButtonName.Text = "";

                // Hide and clear some controls
                rbButtonTypeHttpRequest.Visible = true;
                // The option panels are re-enabled and the HTTP option is shown again, as at the
                // end of the confirm handler.
                pnlPrimaryButtons.Enabled = true;
                pnlCompositeButtons.Enabled = true;
                pnlAuxButtons.Enabled = true;

                // The HTML text box is hidden and emptied, and its toggle button goes back to its
                // "Show" state.
                txtButtonHtmlText.Visible = false;
                txtButtonHtmlText.SendToBack();
                txtButtonHtmlText.Text = "";
                btnButtonHtmlText.Text = "Show";
                btnButtonHtmlText.Image = global::TouchControl.touchcontrolresources.bluearrowright;
                btnButtonHtmlText.ImageAlign = ContentAlignment.MiddleRight;

                // The script-editor message is hidden here inside the try; in the confirm handler
                // this is done just before its catch.
                pnlExternalScriptEditorMessage.Visible = false;
                pnlExternalScriptEditorMessage.SendToBack();

                // Select IR type selection by default to reset select
                try
                {
                    // Checking IR makes it the selected type for the next time the panel is
                    // opened. Any exception raised while setting it is swallowed, so the focus
                    // change still runs.
                    rbButtonTypeIR.Checked = true;
                }
                catch { }

                // Set focus to button list
                lstButtons.Focus();
            }
            catch (Exception ex)
            {
                // This shows the exception message only; the layout refresh below still runs.
                MessageBox.Show(ex.Message, "TouchControl Server");
            }
            // The same hide, enable and show sequence as at the end of the confirm handler, run
            // unconditionally here.
            deviceLayout.Visible = false;
            deviceLayout.Enabled = true;
            deviceLayout.Visible = true;

            // Cancelling always asks the layout control to find its current button again.
            deviceLayout.findNewCurrentButton();
        }
	}
}
