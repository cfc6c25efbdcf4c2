#pragma warning disable CA1416

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.IO.Ports;
using TouchControl.Properties;
namespace TouchControl
{
    public partial class DeviceConfig
    {
        /// <summary>
        /// Opens the editor panel that fits the button's type and fills it from the stored
        /// settings. Types are matched by lower-cased prefix, and each branch is a separate if, so
        /// the prefixes must stay distinct. Each editor disables pnlMain and the menu while it is
        /// open.
        /// </summary>
        internal void configureButton(string device, string button, bool macroEdit)
        {
            // Both fields are set before the guards below. After an early return for an unsaved
            // layout or an IRCommand2 type, they still name the button that was asked for. The
            // macro branch assigns them again after LoadMacro.
            currentConfigureDevice = device;
            currentConfigureButton = button;
            // The stored type keeps the case it was saved with. Every test below lower-cases it
            // first, so "IR", "Ir" and "ir" all pick the same branch. Marks such as '<' are read
            // from this same string.
            string type = xmlParser.XmlGetButtonType(device, button);
            // Falls back to the type shown in the button list's second column when the stored type
            // is empty.
            if (type == "" && lstButtons.SelectedItems.Count > 0)
            {
                // Only the first selected row is used. When nothing is selected and storage has no
                // type, type stays empty and none of the prefix tests below match, so no editor
                // panel is opened.
                type = lstButtons.SelectedItems[0].SubItems[1].Text.ToLower();
            }
            // One try covers every branch. Because the catch sits outside them, an exception in
            // one branch skips the rest of that branch and every later prefix test.
            try
            {
                // Nothing is opened while the layout has unsaved changes.
                if (deviceLayout.shouldSaveLayout == true) {
                    // Apart from the two fields set above, no control has been changed when this
                    // message appears and the method returns. Hand is the stop-sign icon.
                    MessageBox.Show("Please save the current layout before updating button data.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Stretches the learn label so its right edge meets the panel's right edge. For a
                // panel 400 px wide and a label at Left 20, Width becomes 380. This runs for every
                // type, not only for IR and macro buttons.
                lblLearnButton.Width = pnlLearnCode.Width - lblLearnButton.Left;
                // This type is rejected before the "ir" branch below, which would otherwise also
                // match its prefix.
                if (type.ToLower() == "irc2") {
                    MessageBox.Show("IRCommand2 buttons may only be configured within the IRCommand2 interface.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Labels and segmented controls have no command editor and leave the layout
                // usable. Every other type hides the layout, disables it and shows it again
                // disabled, with the nav bar off.
                if (!type.ToLower().StartsWith("label") && !type.ToLower().StartsWith("seg"))
                {
                    deviceLayout.Visible = false;
                    deviceLayout.Enabled = false;
                    // Nothing later in this method turns the nav bar back on, so it stays disabled
                    // for every branch that opens a panel.
                    pnlNavBar.Enabled = false;
                    deviceLayout.Visible = true;
                }
                // Link buttons keep their target in the link-activity field and their transition
                // in the repeat-interval field. This branch decodes both into pnlDefineLinkButton.
                if (type.ToLower().StartsWith("link"))
                {
                    // Defaults are reset first. The panel is reused for every link button, so
                    // values from the previous button would otherwise remain.
                    cbRetainHistoryLinkButton.Checked = true;
                    cbDynamicLinkButton.Checked = false;
                    // The combo starts as a pick-only list. It switches to DropDown further down
                    // only when the target turns out to be dynamic.
                    cbLinkToActivity.DropDownStyle = ComboBoxStyle.DropDownList;
                    rbDisableCustomLinkTransitions.Checked = true;
                    rbBackgroundLinkButton.Checked = false;
                    rbPopoverLinkButton.Checked = false;
                    rbEnableCustomTransition.Checked = false;
                    // The four sub-option radios start hidden. The switch below may check them but
                    // never changes their visibility.
                    rbLinkTransitionOverlay.Visible = false;
                    rbLinkTransitionPush.Visible = false;
                    rbLinkTransitionZoomFromButton.Visible = false;
                    rbLinkTransitionZoomFromViewCenter.Visible = false;
                    // Each pair starts on its first option, overlay and zoom from the button. Any
                    // transition whose switch case does not touch a pair keeps these values.
                    rbLinkTransitionOverlay.Checked = true;
                    rbLinkTransitionPush.Checked = false;
                    rbLinkTransitionZoomFromButton.Checked = true;
                    rbLinkTransitionZoomFromViewCenter.Checked = false;
                    // The count check is needed because setting SelectedIndex to 0 on an empty
                    // ComboBox throws ArgumentOutOfRangeException.
                    if (cbLinkButtonTransitionType.Items.Count > 0)
                    {
                        // Setting -1 before 0 forces a selection change even when index 0 was
                        // already selected, so the handlers tied to the change run.
                        cbLinkButtonTransitionType.SelectedIndex = -1;
                        cbLinkButtonTransitionType.SelectedIndex = 0;
                    }
                    // Entry 0 is always "[go back]". It is selected by default only when at least
                    // one activity exists.
                    cbLinkToActivity.Items.Clear();
                    cbLinkToActivity.Items.Add("[go back]");
                    ArrayList allActivities = xmlParser.XmlGetAllSortedActivitiesAndLocations(true, true);
                    // Each ArrayList entry is cast to String. An entry of any other type throws
                    // InvalidCastException, which ends at the catch at the bottom of the method.
                    foreach (String activity in allActivities)
                    {
                        cbLinkToActivity.Items.Add(activity);
                    }
                    if (allActivities.Count > 0)
                        cbLinkToActivity.SelectedIndex = 0;
                    // The stored '^' separator is shown as " - ". The target can carry an optional
                    // "[bg]" (background) or "[pop]" (popover) prefix and an optional
                    // ":no_history" suffix. A '%' anywhere marks a dynamic target that is typed as
                    // free text rather than picked from the list.
                    string linkActivity = xmlParser.XmlGetLinkActivity(device, button).Replace("^", " - ");
                    // The prefix tests form one if/else chain, so a target starting with "[bg]"
                    // never reaches the "[pop]" test. A target with neither prefix is treated as a
                    // plain link.
                    if (linkActivity.StartsWith("[bg]"))
                    {
                        // 4 is the length of "[bg]", so "[bg]Room^TV" becomes "Room - TV".
                        linkActivity = linkActivity.Substring(4);
                        if (linkActivity.Contains("%"))
                        {
                            // A dynamic target is not one of the list items. The selection is
                            // therefore cleared and the raw text is assigned, rather than matched
                            // through SelectedItem.
                            cbLinkToActivity.SelectedIndex = -1;
                            cbLinkToActivity.Text = linkActivity;
                        }
                        else
                        {
                            // A plain target is picked by value from the list built above.
                            cbLinkToActivity.SelectedItem = linkActivity;
                        }
                        rbBackgroundLinkButton.Checked = true;
                    }
                    else if (linkActivity.StartsWith("[pop]"))
                    {
                        // 5 is the length of "[pop]".
                        linkActivity = linkActivity.Substring(5);
                        if (linkActivity.Contains("%"))
                        {
                            cbLinkToActivity.SelectedIndex = -1;
                            cbLinkToActivity.Text = linkActivity;
                        }
                        else
                        {
                            cbLinkToActivity.SelectedItem = linkActivity;
                        }
                        rbPopoverLinkButton.Checked = true;
                    }
                    else
                    {
                        // With no prefix this is a plain link, so every link-mode radio is put
                        // back to its default before the target is shown.
                        rbDisableCustomLinkTransitions.Checked = true;
                        rbBackgroundLinkButton.Checked = false;
                        rbPopoverLinkButton.Checked = false;
                        rbEnableCustomTransition.Checked = false;
                        if (linkActivity.Contains("%"))
                        {
                            cbLinkToActivity.SelectedIndex = -1;
                            cbLinkToActivity.Text = linkActivity;
                        }
                        else
                        {
                            cbLinkToActivity.SelectedItem = linkActivity;
                        }
                    }
                    // The prefix is already removed before this test. "[pop]X:no_history"
                    // therefore yields target "X" with history retention off.
                    if (linkActivity.EndsWith(":no_history")) 
                    {
                        // EndsWith has already confirmed the suffix, so IndexOf cannot return -1
                        // here. "Room - TV:no_history" becomes "Room - TV". The trimmed target is
                        // shown again because the branches above still placed the text with the
                        // suffix.
                        linkActivity = linkActivity.Substring(0, linkActivity.IndexOf(":no_history"));
                        if (linkActivity.Contains("%"))
                        {
                            cbLinkToActivity.SelectedIndex = -1;
                            cbLinkToActivity.Text = linkActivity;
                        }
                        else
                        {
                            cbLinkToActivity.SelectedItem = linkActivity;
                        }
                        // Unchecking history retention is the only effect of the suffix besides
                        // trimming the target.
                        cbRetainHistoryLinkButton.Checked = false;
                    }
                    else {
                        if (linkActivity.Contains("%"))
                        {
                            cbLinkToActivity.SelectedIndex = -1;
                            cbLinkToActivity.Text = linkActivity;
                        }
                        else
                        {
                            cbLinkToActivity.SelectedItem = linkActivity;
                        }
                        // A target without the suffix keeps history on, the same as the default
                        // set at the top of the branch.
                        cbRetainHistoryLinkButton.Checked = true; 
                    }

                    // This last block decides the displayed target and overwrites the selections
                    // made in the branches above. The style must become DropDown before Text is
                    // set, because a DropDownList combo can only show one of its items.
                    if (linkActivity.Contains("%")) {
                        cbDynamicLinkButton.Checked = true;
                        cbLinkToActivity.DropDownStyle = ComboBoxStyle.DropDown;
                        cbLinkToActivity.Text = linkActivity;
                    }
                    else
                    {
                        cbDynamicLinkButton.Checked = false;
                        cbLinkToActivity.DropDownStyle = ComboBoxStyle.DropDownList;
                        cbLinkToActivity.SelectedItem = linkActivity;
                    }
                    // Custom transition
                    string transition = xmlParser.XmlGetButtonRepeatInterval(device, button);
                    int transitionInt = 0;
                    // The default of 4 steps (0.4 s) is kept when the stored value has no ':' part
                    // or its duration does not parse.
                    Double transitionDuration = 4.0;
                    if (transition.Contains(":"))
                    {
                        try
                        {
                            // Split(':')[0] must be an integer. With "3:abc" this line succeeds
                            // and the next one throws, so transitionInt is 3 while the duration
                            // keeps its 4.0 default.
                            transitionInt = Convert.ToInt32(transition.Split(':')[0]);
                            transitionDuration = Convert.ToDouble(transition.Split(':')[1].Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)) / 0.1;
                        }
                        catch (Exception e) 
                        { 
                            // The error is only written to the console. The panel still opens with
                            // whatever was parsed before the failure.
                            Console.WriteLine(e.Message);
                        }
                    }
                    else
                    {
                        try
                        {
                            // A value without ':' holds only the transition number. A non-numeric
                            // value leaves 0, which means no custom transition.
                            transitionInt = Convert.ToInt32(transition);
                        }
                        catch {}
                    }
                    // The custom transition stays off unless a positive transition number was
                    // read.
                    rbEnableCustomTransition.Checked = false;
                    gbLinkCustomTransition.Enabled = false;
                    if (transitionInt > 0)
                    {
                        rbEnableCustomTransition.Checked = true;
                        gbLinkCustomTransition.Enabled = true;
                        // Math.Round absorbs the floating error from the division. 0.3 / 0.1 is
                        // 2.9999999999999996, which rounds to 3 where a plain cast would give 2.
                        // The label converts steps back to seconds. A step count outside the
                        // trackbar's Minimum and Maximum throws and is reported by the catch at
                        // the end of the method.
                        tbTransitionDuration.Value = (int)Math.Round(transitionDuration);
                        // The label turns steps back into seconds at 0.1 each, so 5 steps reads as
                        // 0.5. Convert.ToString formats the number with the current culture's
                        // separator.
                        lblTransitionDurationValue.Text = Convert.ToString(tbTransitionDuration.Value * 0.1);
                        // Odd slide numbers are overlay and the next even number is push in the
                        // same direction. 9 and 10 are zoom from the button and from the view
                        // centre. 11 to 17 have no sub-option. Numbers above 17 fall back to slide
                        // in left with overlay.
                        switch (transitionInt)
                        {
                            case 1:
                                // Each string must equal one of the combo's item texts, or
                                // SelectedItem cannot select it.
                                cbLinkButtonTransitionType.SelectedItem = "Slide in left";
                                rbLinkTransitionOverlay.Checked = true;
                                break;
                            case 2:
                                cbLinkButtonTransitionType.SelectedItem = "Slide in left";
                                rbLinkTransitionPush.Checked = true;
                                break;
                            case 3:
                                cbLinkButtonTransitionType.SelectedItem = "Slide in right";
                                rbLinkTransitionOverlay.Checked = true;
                                break;
                            case 4:
                                cbLinkButtonTransitionType.SelectedItem = "Slide in right";
                                rbLinkTransitionPush.Checked = true;
                                break;
                            case 5:
                                cbLinkButtonTransitionType.SelectedItem = "Slide in up";
                                rbLinkTransitionOverlay.Checked = true;
                                break;
                            case 6:
                                cbLinkButtonTransitionType.SelectedItem = "Slide in up";
                                rbLinkTransitionPush.Checked = true;
                                break;
                            case 7:
                                cbLinkButtonTransitionType.SelectedItem = "Slide in down";
                                rbLinkTransitionOverlay.Checked = true;
                                break;
                            case 8:
                                cbLinkButtonTransitionType.SelectedItem = "Slide in down";
                                rbLinkTransitionPush.Checked = true;
                                break;
                            case 9:
                                cbLinkButtonTransitionType.SelectedItem = "Zoom in";
                                rbLinkTransitionZoomFromButton.Checked = true;
                                break;
                            case 10:
                                cbLinkButtonTransitionType.SelectedItem = "Zoom in";
                                rbLinkTransitionZoomFromViewCenter.Checked = true;
                                break;
                            // Flip, curl and dissolve have no overlay/push or zoom choice, so both
                            // radio pairs keep the defaults set at the top of the branch.
                            case 11:
                                cbLinkButtonTransitionType.SelectedItem = "Flip from left";
                                break;
                            case 12:
                                cbLinkButtonTransitionType.SelectedItem = "Flip from right";
                                break;
                            case 13:
                                cbLinkButtonTransitionType.SelectedItem = "Flip from top";
                                break;
                            case 14:
                                cbLinkButtonTransitionType.SelectedItem = "Flip from bottom";
                                break;
                            case 15:
                                cbLinkButtonTransitionType.SelectedItem = "Curl up";
                                break;
                            case 16:
                                cbLinkButtonTransitionType.SelectedItem = "Curl down";
                                break;
                            case 17:
                                cbLinkButtonTransitionType.SelectedItem = "Dissolve";
                                break;
                            default:
                                cbLinkButtonTransitionType.SelectedItem = "Slide in left";
                                rbLinkTransitionOverlay.Checked = true;
                                break;
                        }
                    }

                    // The pre-script is loaded even when it is empty, which replaces any text left
                    // from the link button opened before.
                    string preScript = xmlParser.XmlGetButtonPreScript(device, button);
                    txtLinkButtonPreScript.Text = preScript;
                    lblLinkButtonName.Width= pnlDefineLinkButton.Width - lblLinkButtonName.Left;
                    lblLinkButtonName.Text = "Button: \"" + button + "\"";
                    // The trackbar gets the same light colour that this method gives to locked
                    // feedback boxes.
                    tbTransitionDuration.BackColor = TouchControlLight;
                    pnlDefineLinkButton.BringToFront();
                    pnlDefineLinkButton.Visible = true;
                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                }
                // Macro buttons reuse pnlLearnCode, with the script area collapsed behind a Show
                // Script button.
                if (type.ToLower().StartsWith("mac"))
                {
                    // The script area is hidden and painted black here. The IR branch below shows
                    // it with a transparent background instead.
                    pnlIRMacroScript.BackColor = Color.Black;
                    pnlIRMacroScript.Visible = false;
                    btnMacroShowHideScript.Text = "Show Script";
                    btnMacroShowHideScript.Visible = true;
                    pnlIRMacroScript.BorderStyle = BorderStyle.None;
                    // Records device, button and the selected row of the included-button list (-1
                    // when none) on savedMacroEdit before LoadMacro runs.
                    List<String> editMacro = new List<String> {};
                    editMacro.Add(device);
                    editMacro.Add(button);
                    if (lstIncludedMacroButtons.SelectedIndices.Count > 0)
                        editMacro.Add(lstIncludedMacroButtons.SelectedIndices[0].ToString());
                    else
                        editMacro.Add("-1");
                    // Push places this entry on top of any earlier ones, so entries from nested
                    // edits sit most recent first.
                    savedMacroEdit.Push(editMacro);
                    // LoadMacro is called after the push, so this button's entry is already on
                    // savedMacroEdit when it runs.
                    LoadMacro(device, button, -1);
                    // Macro buttons see the macro and press/release type radios but not the
                    // plain-code radio. IR buttons below see none of the three.
                    rbIRCodeType.Visible = false;
                    rbIRButtonMacroType.Visible = true;
                    rbIRButtonPressRelease.Visible = true;
                    // The fields are set again after LoadMacro, so they name this device and
                    // button whatever state LoadMacro leaves them in.
                    currentConfigureDevice = device;
                    currentConfigureButton = button;
                    pnlLearnCode.BringToFront();
                    pnlLearnCode.Visible = true;
                    menuStrip1.Enabled = false;
                    pnlMain.Enabled = false;
                }
                // The "irc2" type has already returned, so this branch takes every other type that
                // starts with "ir". A learned code has one of three shapes: a macro list, a
                // press/release pair or a plain code.
                if (type.ToLower().StartsWith("ir"))
                {
                    // These two flags record which shape was found. After parsing, they decide
                    // which type radio ends up checked.
                    bool isMacro = false;
                    bool isPR = false;
                    lblLearnButton.Text = device + " - " + button;
                    string code = xmlParser.XmlGetLearnedCode(device, button);
                    // The macro test and the press test below are separate ifs. A macro code
                    // therefore also runs the else branch of the press test, which shows the
                    // script area with the code text.
                    if (code.StartsWith("[{macrostart}"))
                    {
                        // A code ending in "]!" rather than "]" marks the macro message option.
                        if (code.EndsWith("]!"))
                            cbMacroMessage.Checked = true;
                        else
                            cbMacroMessage.Checked = false;
                        isMacro = true;
                        isPR = false;
                        // Example: "[{macrostart}{A[Dev1]}|{B[Dev2]}{macroend}]" gives macroStr
                        // "{A[Dev1]}|{B[Dev2]}". Splitting on "}|{" gives "{A[Dev1]" and
                        // "B[Dev2]}", and the trims below remove the leftover braces. The first
                        // '}' found is the one that closes "{macrostart}".
                        string macroStr = code.Substring(code.IndexOf("}") + 1, code.IndexOf("{macroend}") - code.IndexOf("}") - 1);
                        // Splitting on the three-character "}|{" removes only the separators
                        // between entries. A brace inside a single entry stays.
                        string[] macroCodes = macroStr.Split(new[] { "}|{" }, StringSplitOptions.None);
                        foreach (string c in macroCodes)
                        {
                            String[] includedMacroButton = new String[2];
                            // TrimStart and TrimEnd remove every leading '{' and every trailing
                            // '}', not just one of each.
                            string x = c.TrimStart('{').TrimEnd('}');
                            // A trailing "^^" is a marker that is cut off for display. The second
                            // column is naIr in every case.
                            if (x.EndsWith("^^"))
                            {
                                // The cut is made at the first "^^", so "Power^^" is listed as
                                // "Power".
                                includedMacroButton.SetValue(x.Substring(0, x.IndexOf("^^")), 0);
                                includedMacroButton.SetValue(naIr, 1);
                            }
                            else
                            {
                                includedMacroButton.SetValue(x, 0);
                                if (x.Contains("["))
                                {
                                    string includedMacroDevice = x.Substring(x.IndexOf("[") + 1, x.IndexOf("]") - (x.IndexOf("[") + 1));
                                    string includedMacroButton1 = x.Substring(0, x.IndexOf("[")).Trim();
                                    string includedMacroButtonType = xmlParser.XmlGetButtonType(includedMacroDevice, includedMacroButton1);
                                }
                                includedMacroButton.SetValue(naIr, 1);
                            }
                            // The first array element becomes the item text and the second its
                            // first sub-item, so each row shows the entry with naIr in the second
                            // column.
                            ListViewItem lvi = new ListViewItem(includedMacroButton);
                            lstIncludedMacroButtons.Items.Add(lvi);
                        }
                    }
                    if (code.StartsWith("{press}"))
                    {
                        isMacro = false;
                        isPR = true;
                        // 7 and 9 are the lengths of "{press}" and "{release}".
                        // "{press}P1{release}R1{prend}" yields press "P1" and release "R1". A code
                        // without "{release}" or "{prend}" gives a negative length, throws, and is
                        // reported by the catch at the end.
                        string press = code.Substring(code.IndexOf("{press}") + 7, code.IndexOf("{release}") - code.IndexOf("{press}") - 7);
                        string release = code.Substring(code.IndexOf("{release}") + 9, code.IndexOf("{prend}") - code.IndexOf("{release}") - 9);
                        // Press and release are each listed as a one-row list, built the same way
                        // as the macro entries above.
                        string[] pressCodes = new String[2];
                        if (press.EndsWith("^^"))
                        {
                            pressCodes.SetValue(press.Substring(0, press.IndexOf("^^")), 0);
                            pressCodes.SetValue(naIr, 1);
                        }
                        else
                        {
                            pressCodes.SetValue(press, 0);
                            if (press.Contains("["))
                            {
                                string includedMacroDevice = press.Substring(press.IndexOf("[") + 1, press.IndexOf("]") - (press.IndexOf("[") + 1));
                                string includedMacroButton1 = press.Substring(0, press.IndexOf("[")).Trim();
                                string includedMacroButtonType = xmlParser.XmlGetButtonType(includedMacroDevice, includedMacroButton1);
                            }
                            pressCodes.SetValue(naIr, 1);
                        }
                        ListViewItem pressLvi = new ListViewItem(pressCodes);
                        lstIncludedPressButton.Items.Add(pressLvi);
                        String[] releaseCodes = new String[2];
                        if (release.EndsWith("^^"))
                        {
                            releaseCodes.SetValue(release.Substring(0, release.IndexOf("^^")), 0);
                            releaseCodes.SetValue(naIr, 1);
                        }
                        else
                        {
                            releaseCodes.SetValue(release, 0);
                            if (release.Contains("["))
                            {
                                string includedMacroDevice = release.Substring(release.IndexOf("[") + 1, release.IndexOf("]") - (release.IndexOf("[") + 1));
                                string includedMacroButton1 = release.Substring(0, release.IndexOf("[")).Trim();
                                string includedMacroButtonType = xmlParser.XmlGetButtonType(includedMacroDevice, includedMacroButton1);
                            }
                            releaseCodes.SetValue(naIr, 1);
                        }
                        ListViewItem releaseLvi = new ListViewItem(releaseCodes);
                        lstIncludedReleaseButton.Items.Add(releaseLvi);
                    }
                    else
                    {
                        // This is reached for any code that does not start with "{press}".
                        pnlIRMacroScript.Visible = true;
                        // The script area is shown directly here, without the Show/Hide button
                        // that the macro branch uses.
                        btnMacroShowHideScript.Visible = false;
                        pnlIRMacroScript.BackColor = Color.Transparent;
                        pnlIRMacroScript.BorderStyle = BorderStyle.None;
                        // Only the part before the first '#' is shown.
                        if (code.Contains("#"))
                            txtLearnedCode.Text = code.Substring(0, code.IndexOf("#"));
                        else
                            txtLearnedCode.Text = code;

                        try
                        {
                            try
                            {
                                // Quote characters are stripped from the button name for this
                                // lookup only. A non-numeric or out-of-range repeat value throws
                                // and is ignored, which leaves the control's previous value.
                                nudLearnRepeatFactor.Value = Convert.ToInt32(xmlParser.XmlGetIrRepeat(device, button.Replace("\"", "")));
                            }
                            catch
                            {
                            }
                        }
                        catch
                        {
                            nudLearnRepeatFactor.Value = 1;
                        }

                        // Pre-script
                        txtIRPreScript.Text = xmlParser.XmlGetButtonPreScript(device, button);
                        // A non-empty stored script switches its checkbox on and unlocks the box.
                        // An empty one leaves both off. Every script box in this method follows
                        // this rule.
                        if (txtIRPreScript.Text != "")
                        {
                            txtIRPreScript.Enabled = true;
                            cbIRPreScript.Checked = true;
                        }
                        else
                        {
                            txtIRPreScript.Enabled = false;
                            cbIRPreScript.Checked = false;
                        }
                        // Post-script
                        txtIRPostScript.Text = xmlParser.XmlGetButtonPostScript(device, button);
                        if (txtIRPostScript.Text != "")
                        {
                            txtIRPostScript.Enabled = true;
                            cbIRPostScript.Checked = true;
                        }
                        else
                        {
                            txtIRPostScript.Enabled = false;
                            cbIRPostScript.Checked = false;
                        }
                    }
                    // All three type radios are hidden for IR buttons. One is still checked below
                    // to record the code shape.
                    rbIRCodeType.Visible = false;
                    rbIRButtonMacroType.Visible = false;
                    rbIRButtonPressRelease.Visible = false;
                    // The code-type radio is checked first and then overridden for macros or
                    // press/release, so the last assignment wins.
                    rbIRCodeType.Checked = true;
                    lblPressReleaseTestHelp.Visible = false;
                    if (isMacro)
                    {
                        rbIRButtonMacroType.Checked = true;
                    }
                    else
                    {
                        if (isPR)
                        {
                            rbIRButtonPressRelease.Checked = true;
                        }
                        else
                        {
                            // Only a plain code updates the status bar, and only when irc is set.
                            if (irc != null)
                                toolStripStatusLabel1.Text = irc.Version;
                        }
                    }
                    pnlLearnCode.BringToFront();
                    pnlLearnCode.Visible = true;
                    menuStrip1.Enabled = false;
                    pnlMain.Enabled = false;
                }
                // Command buttons share pnlButtonCommand with web and URL buttons, which hide or
                // relabel some of its controls.
                if (type.ToLower().StartsWith("cmd"))
                {
                    // These controls are shown explicitly because the web and URL branches hide
                    // some of them on the same panel.
                    btnTestButtonCommand.Visible = true;
                    lblButtonCommand.Width = pnlButtonCommand.Width - lblButtonCommand.Left;
                    lblButtonCommand.Text = "Button: \"" + button + "\"";
                    lblButtonArgs.Visible = true;
                    txtButtonCommandArgs.Visible = true;
                    // A fixed height of 57 replaces the heights that the web and URL branches
                    // compute from checkbox positions.
                    txtButtonCommand.Height = 57;
                    pnlButtonCommand.BringToFront();
                    pnlButtonCommand.Visible = true;
                    txtCommandFeedbackScript.Visible = true;
                    txtCommandPreScript.Visible = true;
                    txtCommandPostScript.Visible = true;
                    cbCommandFeedbackScript.Visible = true;
                    cbCommandPreScript.Visible = true;
                    cbCommandPostScript.Visible = true;
                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    string txt = "";
                    // A '<' in the button type marks feedback as enabled. Without it the feedback
                    // box is locked and shows a placeholder. The other branches follow the same
                    // rule.
                    if (type.ToLower().Contains("<"))
                    {
                        cbCommandFeedbackScript.Enabled = true;
                        txtCommandFeedbackScript.Text = "";
                        txtCommandFeedbackScript.Text = xmlParser.XmlGetButtonScript(device, button);
                        if (txtCommandFeedbackScript.Text != "")
                        {
                            txtCommandFeedbackScript.Enabled = true;
                            cbCommandFeedbackScript.Checked = true;
                        }
                        else
                        {
                            txtCommandFeedbackScript.Enabled = false;
                            cbCommandFeedbackScript.Checked = false;
                        }
                        // An enabled feedback box is white. The locked box in the else branch
                        // takes the light colour instead.
                        txtCommandFeedbackScript.BackColor = Color.White;
                        btnCmdFeedbackScriptEdit.Visible = true;
                    }
                    else
                    {
                        cbCommandFeedbackScript.Checked = false;
                        cbCommandFeedbackScript.Enabled = false;
                        btnCmdFeedbackScriptEdit.Enabled = false;
                        txtCommandFeedbackScript.Text = "Feedback disabled";
                        txtCommandFeedbackScript.Enabled = false;
                        txtCommandFeedbackScript.BackColor = TouchControlLight;
                    }
                    // The one learned-code field holds both the command and its arguments.
                    txt = xmlParser.XmlGetLearnedCode(device, button);
                    string cmd = "";
                    string args = "";
                    // Command and arguments share one stored string, split by
                    // "^touchcontrolargs^". "app.exe^touchcontrolargs^-x" gives command "app.exe"
                    // and arguments "-x". Only the first two pieces are used.
                    string[] cmdargs = new string[] { "^touchcontrolargs^" };
                    if (txt.IndexOf("^touchcontrolargs^") >= 0)
                    {
                        cmd = txt.Split(cmdargs, StringSplitOptions.None)[0];
                        // IndexOf has found the separator, so Split returns at least two pieces
                        // and index 1 exists. "app.exe^touchcontrolargs^" gives an empty arguments
                        // string.
                        args = txt.Split(cmdargs, StringSplitOptions.None)[1];
                    }
                    else
                    {
                        // Without the separator the whole code is the command, and args stays
                        // empty, which clears the arguments box.
                        cmd = txt;
                    }
                    txtButtonCommand.Text = cmd;
                    txtButtonCommandArgs.Text = args;
                    // Pre-script
                    txtCommandPreScript.Text = xmlParser.XmlGetButtonPreScript(device, button);
                    if (txtCommandPreScript.Text != "")
                    {
                        txtCommandPreScript.Enabled = true;
                        cbCommandPreScript.Checked = true;
                    }
                    else
                    {
                        txtCommandPreScript.Enabled = false;
                        cbCommandPreScript.Checked = false;
                    }
                    // Post-script
                    txtCommandPostScript.Text = xmlParser.XmlGetButtonPostScript(device, button);
                    if (txtCommandPostScript.Text != "")
                    {
                        txtCommandPostScript.Enabled = true;
                        cbCommandPostScript.Checked = true;
                    }
                    else
                    {
                        txtCommandPostScript.Enabled = false;
                        cbCommandPostScript.Checked = false;
                    }
                    txtButtonCommand.Focus();
                }
                // Buttons of type "ahk" get a script panel whose boxes are re-stacked from the
                // bottom on every open.
                if (type.ToLower().StartsWith("ahk"))
                {
                    lblAHKScriptButton.Width = pnlAHKScript.Width - lblAHKScriptButton.Left;
                    // Controls are stacked upward from the confirm button. The post-script box
                    // sits 10 px above it, with its checkbox 22 px and edit button 23 px above the
                    // box. The pre-script group sits 11 px above the post-script checkbox, and the
                    // feedback group sits above that. Each Top depends on the one set before it,
                    // so the order must stay.
                    txtAHKPostScript.Top = btnConfirmAHKScript.Top - txtAHKPostScript.Height - 10;
                    cbAHKPostScript.Top = txtAHKPostScript.Top - 22;
                    btnAHKPostScriptEdit.Top = txtAHKPostScript.Top - 23;
                    // Example: with the confirm button at Top 500 and a 60 px post-script box,
                    // that box sits at 430, its checkbox at 408 and its edit button at 407. A 60
                    // px pre-script box then sits at 408 - 60 - 11 = 337.
                    txtAHKPreScript.Top = cbAHKPostScript.Top - txtAHKPreScript.Height - 11;
                    cbAHKPreScript.Top = txtAHKPreScript.Top - 22;
                    btnAHKPreScriptEdit.Top = txtAHKPreScript.Top - 23;
                    txtAHKFeedbackScript.Top = cbAHKPreScript.Top - txtAHKFeedbackScript.Height - 11;
                    cbAHKFeedbackScript.Top = txtAHKFeedbackScript.Top - 22;
                    btnAHKFBScriptEdit.Top = txtAHKFeedbackScript.Top - 23;
                    // With feedback, the script box ends 6 px above the feedback checkbox. Without
                    // it, the feedback group is hidden and the box grows down to 6 px above the
                    // pre-script checkbox.
                    if (type.ToLower().Contains("<"))
                    {
                        // If cbAHKFeedbackScript.Top is 300 and txtAHKScript.Top is 40, the script
                        // box becomes 300 - 40 - 6 = 254 px high.
                        txtAHKScript.Height = cbAHKFeedbackScript.Top - txtAHKScript.Top - 6;
                        cbAHKFeedbackScript.Visible = true;
                        txtAHKFeedbackScript.Visible = true;
                        btnAHKFBScriptEdit.Visible = true;
                        cbAHKFeedbackScript.Enabled = true;
                        txtAHKFeedbackScript.Text = "";
                        txtAHKFeedbackScript.Text = xmlParser.XmlGetButtonScript(device, button);
                        if (txtAHKFeedbackScript.Text != "")
                        {
                            txtAHKFeedbackScript.Enabled = true;
                            cbAHKFeedbackScript.Checked = true;
                        }
                        else
                        {
                            txtAHKFeedbackScript.Enabled = false;
                            cbAHKFeedbackScript.Checked = false;
                        }
                        txtAHKFeedbackScript.BackColor = Color.White;
                        btnAHKFBScriptEdit.Visible = true;
                    }
                    else
                    {
                        txtAHKScript.Height = cbAHKPreScript.Top - txtAHKScript.Top - 6;
                        cbAHKFeedbackScript.Visible = false;
                        txtAHKFeedbackScript.Visible = false;
                        btnAHKFBScriptEdit.Visible = false;
                        cbAHKFeedbackScript.Checked = false;
                        cbAHKFeedbackScript.Enabled = false;
                        txtAHKFeedbackScript.Text = "Feedback disabled";
                        txtAHKFeedbackScript.Enabled = false;
                        txtAHKFeedbackScript.BackColor = TouchControlLight;
                    }
                    //Pre-script
                    txtAHKPreScript.Text = xmlParser.XmlGetButtonPreScript(device, button);
                    if (txtAHKPreScript.Text != "")
                    {
                        txtAHKPreScript.Enabled = true;
                        cbAHKPreScript.Checked = true;
                    }
                    else
                    {
                        txtAHKPreScript.Enabled = false;
                        cbAHKPreScript.Checked = false;
                    }
                    //Post-script
                    txtAHKPostScript.Text = xmlParser.XmlGetButtonPostScript(device, button);
                    if (txtAHKPostScript.Text != "")
                    {
                        txtAHKPostScript.Enabled = true;
                        cbAHKPostScript.Checked = true;
                    }
                    else
                    {
                        txtAHKPostScript.Enabled = false;
                        cbAHKPostScript.Checked = false;
                    }
                    pnlAHKScript.BringToFront();
                    pnlAHKScript.Visible = true;
                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    lblAHKScriptButton.Text = "Button: \"" + button + "\"";
                    string txt = "";
                    // The main script is the learned code. It is loaded after the panel is shown
                    // and then focused.
                    txt = xmlParser.XmlGetLearnedCode(device, button);
                    txtAHKScript.Text = txt;
                    txtAHKScript.Focus();
                }
                // Buttons of type "et" hold a text command, its line terminator and a remote host
                // chosen from the "event" and "multipeer" servers.
                if (type.ToLower().StartsWith("et"))
                {
                    // This uses the same upward stacking as the script panel, starting from a host
                    // row 10 px above the confirm button. The host button, label and combo share
                    // that row's Top.
                    btnAddEgHost.Top = btnConfirmETCommand.Top - btnAddEgHost.Height - 10;
                    // With the confirm button at Top 500 and a host button 23 px high, the whole
                    // host row sits at 500 - 23 - 10 = 467.
                    lblETHost.Top = btnConfirmETCommand.Top - btnAddEgHost.Height - 10;
                    cbButtonRemoteHost.Top = btnConfirmETCommand.Top - btnAddEgHost.Height - 10;
                    // The post-script box stacks up from the host row, not from the confirm button
                    // as in the script panel.
                    txtETPostScript.Top = btnAddEgHost.Top - txtETPostScript.Height - 10;
                    cbETPostScript.Top = txtETPostScript.Top - 22;
                    btnETPostScriptEdit.Top = txtETPostScript.Top - 23;
                    txtETPreScript.Top = cbETPostScript.Top - txtETPreScript.Height - 11;
                    cbETPreScript.Top = txtETPreScript.Top - 22;
                    btnETPreScriptEdit.Top = txtETPreScript.Top - 23;
                    txtETFeedbackScript.Top = cbETPreScript.Top - txtETFeedbackScript.Height - 11;
                    cbETFeedbackScript.Top = txtETFeedbackScript.Top - 22;
                    btnETFBScriptEdit.Top = txtETFeedbackScript.Top - 23;
                    if (type.ToLower().Contains("<"))
                    {
                        cbETFeedbackScript.Enabled = true;
                        txtETFeedbackScript.Text = "";
                        txtETFeedbackScript.Text = xmlParser.XmlGetButtonScript(device, button);
                        if (txtETFeedbackScript.Text != "")
                        {
                            txtETFeedbackScript.Enabled = true;
                            cbETFeedbackScript.Checked = true;
                        }
                        else
                        {
                            txtETFeedbackScript.Enabled = false;
                            cbETFeedbackScript.Checked = false;
                        }
                        txtETFeedbackScript.BackColor = Color.White;
                    }
                    else
                    {
                        cbETFeedbackScript.Checked = false;
                        cbETFeedbackScript.Enabled = false;
                        txtETFeedbackScript.Text = "Feedback disabled";
                        txtETFeedbackScript.Enabled = false;
                        txtETFeedbackScript.BackColor = TouchControlLight;
                    }
                    //Pre-script
                    txtETPreScript.Text = xmlParser.XmlGetButtonPreScript(device, button);
                    if (txtETPreScript.Text != "")
                    {
                        txtETPreScript.Enabled = true;
                        cbETPreScript.Checked = true;
                    }
                    else
                    {
                        txtETPreScript.Enabled = false;
                        cbETPreScript.Checked = false;
                    }
                    //Post-script
                    txtETPostScript.Text = xmlParser.XmlGetButtonPostScript(device, button);
                    if (txtETPostScript.Text != "")
                    {
                        txtETPostScript.Enabled = true;
                        cbETPostScript.Checked = true;
                    }
                    else
                    {
                        txtETPostScript.Enabled = false;
                        cbETPostScript.Checked = false;
                    }
                    // The host list is rebuilt on every open, so hosts from an earlier button do
                    // not remain.
                    cbButtonRemoteHost.Items.Clear();
                    // Each server entry is a string array, and element 0 is the name shown in the
                    // list.
                    ArrayList spseg = xmlParser.XmlGetIPServersForType("event");
                    ArrayList spsittest = xmlParser.XmlGetIPServersForType("multipeer");
                    // Tag holds only the "event" servers. "multipeer" names are appended after
                    // them in the list, so list positions past the event count have no Tag entry.
                    cbButtonRemoteHost.Tag = spseg;
                    foreach (String[] server in spseg)
                    {
                        cbButtonRemoteHost.Items.Add((string)server[0]);
                    }
                    foreach (String[] server in spsittest)
                    {
                        cbButtonRemoteHost.Items.Add((string)server[0]);
                    }
                    // Only the selection is conditional; the braced block below always runs.
                    if (cbButtonRemoteHost.Items.Count > 0)
                        cbButtonRemoteHost.SelectedIndex = 0;
                    {
                        // The default host is the device's default IP device name looked up among
                        // "event" servers, or else the default "event" server. It may be null and
                        // is kept in the panel's Tag.
                        string newDef = xmlParser.XmlGetDefaultIPDevice(device);
                        string[] dhost;
                        if (newDef != "")
                        {
                            dhost = xmlParser.XmlGetIPServerWithTypeAndName("event", newDef);
                        }
                        else
                        {
                            dhost = xmlParser.XmlGetDefaultIPServerForType("event");
                        }

                        // The panel's Tag keeps the default host array, which may be null. The
                        // combo's own Tag keeps the server list.
                        pnlETCommand.Tag = dhost;
                        pnlETCommand.BringToFront();
                        pnlETCommand.Visible = true;
                        pnlMain.Enabled = false;
                        menuStrip1.Enabled = false;
                        lblETButtonName.Text = "Button: \"" + button + "\"";
                        string curcmd = xmlParser.XmlGetLearnedCode(device, button);
                        // Stored suffixes mark the line terminator: "\/n" line feed, "\/r"
                        // carriage return, "\/rn" both, "\//" none. "PWR ON\/r" is shown as "PWR
                        // ON" with Carriage Return. LastIndexOf keeps any earlier copy of the
                        // marker inside the command.
                        if (curcmd.EndsWith("\\/n"))
                        {
                            // EndsWith has confirmed the marker, so LastIndexOf cuts off exactly
                            // the final copy. "A\/nB\/n" is shown as "A\/nB".
                            txtETCommand.Text = curcmd.Substring(0, curcmd.LastIndexOf("\\/n"));
                            cbETCommandTerminator.SelectedItem = "Line Feed";
                        }
                        else if (curcmd.EndsWith("\\/r"))
                        {
                            txtETCommand.Text = curcmd.Substring(0, curcmd.LastIndexOf("\\/r"));
                            cbETCommandTerminator.SelectedItem = "Carriage Return";
                        }
                        else if (curcmd.EndsWith("\\/rn"))
                        {
                            txtETCommand.Text = curcmd.Substring(0, curcmd.LastIndexOf("\\/rn"));
                            cbETCommandTerminator.SelectedItem = "Carriage Return + Line Feed";
                        }
                        else if (curcmd.EndsWith("\\//"))
                        {
                            txtETCommand.Text = curcmd.Substring(0, curcmd.LastIndexOf("\\//"));
                            cbETCommandTerminator.SelectedItem = "Nothing";
                        }
                        else
                        {
                            // A command without a known marker is shown whole and treated as
                            // having no terminator.
                            txtETCommand.Text = curcmd;
                            cbETCommandTerminator.SelectedItem = "Nothing";
                        }
                        string newDH = xmlParser.XmlGetButtonRemoteHostName(device, button);
                        // The button's own host name wins. Otherwise the default host's name is
                        // used, or "" when there is no default host.
                        cbButtonRemoteHost.SelectedItem = (newDH == "" ? (dhost == null ? "" : dhost[0]) : newDH);
                        txtETCommand.Focus();
                    }
                }
                // Buttons of type "gc" hold a command whose text decides between IR, relay and
                // serial modes, plus optional scripts and a host from the "gc" servers.
                if (type.ToLower().StartsWith("gc"))
                {
                    // The module and connector fields are cleared so that nothing from an earlier
                    // gc button carries over.
                    currentGCModule = "";
                    currentGCConnector = "";
                    // This is the same right-edge stretch as the learn label at the top: the width
                    // is the panel's width less the label's Left.
                    lblGCButtonName.Width = pnlGCCommand.Width - lblGCButtonName.Left;
                    if (type.ToLower().Contains("<"))
                    {
                        cbGCFeedbackScript.Enabled = true;
                        txtGCFeedbackScript.Text = "";
                        txtGCFeedbackScript.Text = xmlParser.XmlGetButtonScript(device, button);
                        if (txtGCFeedbackScript.Text != "")
                        {
                            txtGCFeedbackScript.Enabled = true;
                            cbGCFeedbackScript.Checked = true;
                        }
                        else
                        {
                            txtGCFeedbackScript.Enabled = false;
                            cbGCFeedbackScript.Checked = false;
                        }
                        txtGCFeedbackScript.BackColor = Color.White;
                    }
                    else
                    {
                        cbGCFeedbackScript.Checked = false;
                        cbGCFeedbackScript.Enabled = false;
                        txtGCFeedbackScript.Text = "Feedback disabled";
                        txtGCFeedbackScript.Enabled = false;
                        txtGCFeedbackScript.BackColor = TouchControlLight;
                    }
                    //Pre-script
                    txtGCPreScript.Text = xmlParser.XmlGetButtonPreScript(device, button);
                    if (txtGCPreScript.Text != "")
                    {
                        txtGCPreScript.Enabled = true;
                        cbGCPreScript.Checked = true;
                    }
                    else
                    {
                        txtGCPreScript.Enabled = false;
                        cbGCPreScript.Checked = false;
                    }
                    //Post-script
                    txtGCPostScript.Text = xmlParser.XmlGetButtonPostScript(device, button);
                    if (txtGCPostScript.Text != "")
                    {
                        txtGCPostScript.Enabled = true;
                        cbGCPostScript.Checked = true;
                    }
                    else
                    {
                        txtGCPostScript.Enabled = false;
                        cbGCPostScript.Checked = false;
                    }
                    // The host list is rebuilt from the "gc" servers on every open.
                    cbButtonGCHost.Items.Clear();
                    ArrayList specgc = xmlParser.XmlGetIPServersForType("gc");
                    // Tag holds the same server arrays the list shows, in the same order, so a
                    // list index matches the Tag index.
                    cbButtonGCHost.Tag = specgc;
                    foreach (String[] server in specgc)
                    {
                        cbButtonGCHost.Items.Add((string)server[0]);
                    }
                    if (cbButtonGCHost.Items.Count > 0)
                        cbButtonGCHost.SelectedIndex = 0;
                    {
                        string newDef = xmlParser.XmlGetDefaultIPDevice(device);
                        string[] dhost;
                        if (newDef != "")
                        {
                            dhost = xmlParser.XmlGetIPServerWithTypeAndName("gc", newDef);
                        }
                        else
                        {
                            dhost = xmlParser.XmlGetDefaultIPServerForType("gc");
                        }

                        // pnlGCCommand.Tag keeps the default host array. It is null when neither
                        // lookup finds a host, which the host selection below allows for.
                        pnlGCCommand.Tag = dhost;
                        lblGCButtonName.Text = "Button: \"" + button + "\"";

                        string learnedCode = xmlParser.XmlGetLearnedCode(device, button);
                        // These are the same terminator suffixes as the event command. A code
                        // without one is shown whole with "Nothing".
                        if (learnedCode.EndsWith("\\/r"))
                        {
                            // The four markers cannot shadow one another, so the order of the
                            // tests does not matter. "\/rn" ends in "rn", which is neither "\/r"
                            // nor "\/n".
                            txtGCCommand.Text = learnedCode.Substring(0, learnedCode.IndexOf("\\/r"));
                            cbGCCommandTerminator.SelectedItem = "Carriage Return";
                        }
                        else if (learnedCode.EndsWith("\\/n"))
                        {
                            txtGCCommand.Text = learnedCode.Substring(0, learnedCode.IndexOf("\\/n"));
                            cbGCCommandTerminator.SelectedItem = "Line Feed";
                        }
                        else if (learnedCode.EndsWith("\\/rn"))
                        {
                            txtGCCommand.Text = learnedCode.Substring(0, learnedCode.IndexOf("\\/rn"));
                            cbGCCommandTerminator.SelectedItem = "Carriage Return + Line Feed";
                        }
                        else if (learnedCode.EndsWith("\\//"))
                        {
                            txtGCCommand.Text = learnedCode.Substring(0, learnedCode.IndexOf("\\//"));
                            cbGCCommandTerminator.SelectedItem = "Nothing";
                        }
                        else
                        {
                            txtGCCommand.Text = learnedCode;
                            cbGCCommandTerminator.SelectedItem = "Nothing";
                        }
                        string newDH = xmlParser.XmlGetButtonGCHostName(device, button);
                        // This follows the same host rule as the event branch, using the button's
                        // gc host name.
                        cbButtonGCHost.SelectedItem = (newDH == "" ? (dhost == null ? "" : dhost[0]) : newDH);
                        // A stored command is locked and is changed through the edit button, while
                        // an empty one can be typed directly. The branches below may override
                        // this.
                        if (txtGCCommand.Text == "")
                        {
                            btnEditGCCommand.Enabled = false;
                            txtGCCommand.Enabled = true;
                        }
                        else
                        {
                            btnEditGCCommand.Enabled = true;
                            txtGCCommand.Enabled = false;
                        }


                        // The command text picks the mode. "sendir"/"stopir" means IR,
                        // "setstate"/"getstate" means relay, and anything else is serial. Only
                        // serial uses a terminator, so the terminator controls are hidden for the
                        // other two.
                        if (txtGCCommand.Text.Contains("sendir") || txtGCCommand.Text.Contains("stopir"))
                        {
                            // IR codes get an 80 px box. Serial commands below use 51 px, which
                            // leaves room for the terminator row.
                            txtGCCommand.Height = 80;
                            // Feedback is unchecked first and then re-read, so only a stored
                            // script checks it again.
                            cbGCFeedbackScript.Checked = false;
                            cbGCCommandTerminator.Visible = false;
                            lblGCCommandTerminator.Visible = false;
                            if (type.ToLower().Contains("<"))
                            {
                                txtGCFeedbackScript.Text = xmlParser.XmlGetButtonScript(device, button);
                                if (txtGCFeedbackScript.Text != "")
                                {
                                    txtGCFeedbackScript.Enabled = true;
                                    cbGCFeedbackScript.Checked = true;
                                    cbGCFeedbackScript.Enabled = true;
                                }
                                else
                                {
                                    txtGCFeedbackScript.Enabled = false;
                                    cbGCFeedbackScript.Checked = false;
                                    cbGCFeedbackScript.Enabled = true;
                                }
                            }
                            else
                            {
                                cbGCFeedbackScript.Enabled = false;
                                txtGCFeedbackScript.Text = "Feedback disabled";
                                txtGCFeedbackScript.Enabled = false;
                            }
                            // IR mode unlocks learn, import and edit. It locks the text box even
                            // when the empty-command rule above had unlocked it.
                            rbGCCommandRelay.Checked = false;
                            rbGCCommandIR.Checked = true;
                            rbGCCommandSerial.Checked = false;
                            btnLearnGCCommand.Enabled = true;
                            btnImportGCCommand.Enabled = true;
                            btnEditGCCommand.Enabled = true;
                            txtGCCommand.Enabled = false;
                        }
                        else if (txtGCCommand.Text.Contains("setstate") || txtGCCommand.Text.Contains("getstate"))
                        {
                            rbGCCommandRelay.Checked = true;
                            rbGCCommandIR.Checked = false;
                            rbGCCommandSerial.Checked = false;
                            txtGCCommand.Height = 80;
                            cbGCFeedbackScript.Visible = true;
                            cbGCFeedbackScript.BringToFront();
                            txtGCFeedbackScript.Visible = true;
                            cbGCCommandTerminator.Visible = false;
                            lblGCCommandTerminator.Visible = false;
                            txtGCFeedbackScript.BringToFront();
                            if (type.ToLower().Contains("<"))
                            {
                                txtGCFeedbackScript.Text = xmlParser.XmlGetButtonScript(device, button);
                                if (txtGCFeedbackScript.Text != "")
                                {
                                    txtGCFeedbackScript.Enabled = true;
                                    cbGCFeedbackScript.Checked = true;
                                    cbGCFeedbackScript.Enabled = true;
                                }
                                else
                                {
                                    txtGCFeedbackScript.Enabled = false;
                                    cbGCFeedbackScript.Checked = false;
                                    cbGCFeedbackScript.Enabled = true;
                                }
                            }
                            // The learn and import buttons are locked for relay commands. Only the
                            // edit button stays on, and the text box is locked.
                            btnLearnGCCommand.Enabled = false;
                            btnImportGCCommand.Enabled = false;
                            btnEditGCCommand.Enabled = true;
                            txtGCCommand.Enabled = false;
                        }
                        else
                        {
                            // Serial is chosen for any text not matched above, an empty command
                            // included.
                            txtGCCommand.Height = 51;
                            cbGCFeedbackScript.Visible = true;
                            cbGCFeedbackScript.BringToFront();
                            txtGCFeedbackScript.Visible = true;
                            cbGCCommandTerminator.Visible = true;
                            lblGCCommandTerminator.Visible = true;
                            txtGCFeedbackScript.BringToFront();
                            if (type.ToLower().Contains("<"))
                            {
                                txtGCFeedbackScript.Text = xmlParser.XmlGetButtonScript(device, button);
                                if (txtGCFeedbackScript.Text != "")
                                {
                                    txtGCFeedbackScript.Enabled = true;
                                    cbGCFeedbackScript.Checked = true;
                                    cbGCFeedbackScript.Enabled = true;
                                }
                                else
                                {
                                    txtGCFeedbackScript.Enabled = false;
                                    cbGCFeedbackScript.Checked = false;
                                    cbGCFeedbackScript.Enabled = true;
                                }
                            }
                            rbGCCommandRelay.Checked = false;
                            rbGCCommandIR.Checked = false;
                            rbGCCommandSerial.Checked = true;
                            btnLearnGCCommand.Enabled = false;
                            btnImportGCCommand.Enabled = false;
                            // In serial mode the command is typed into the box directly, so the
                            // edit button is locked.
                            btnEditGCCommand.Enabled = false;
                            txtGCCommand.Enabled = true;
                            txtGCCommand.Focus();
                        }


                        // An empty command has already gone through the serial branch above. Only
                        // the radio is switched to IR; the control states set there remain.
                        if (txtGCCommand.Text == "")
                        {
                            rbGCCommandIR.Checked = true;
                        }

                        pnlGCCommand.BringToFront();
                        pnlGCCommand.Visible = true;
                        pnlMain.Enabled = false;
                        menuStrip1.Enabled = false;
                        txtGCCommand.Focus();
                    }
                }
                // Buttons of type "trans" follow the gc panel pattern, with "trans" servers and
                // the terminator row always shown.
                if (type.ToLower().StartsWith("trans"))
                {
                    if (type.ToLower().Contains("<"))
                    {
                        cbTransFeedbackScript.Enabled = true;
                        txtTransFeedbackScript.Text = "";
                        txtTransFeedbackScript.Text = xmlParser.XmlGetButtonScript(device, button);
                        if (txtGCFeedbackScript.Text != "")
                        {
                            txtTransFeedbackScript.Enabled = true;
                            cbTransFeedbackScript.Checked = true;
                        }
                        else
                        {
                            txtTransFeedbackScript.Enabled = false;
                            cbTransFeedbackScript.Checked = false;
                        }
                        txtTransFeedbackScript.BackColor = Color.White;
                    }
                    else
                    {
                        cbTransFeedbackScript.Checked = false;
                        cbTransFeedbackScript.Enabled = false;
                        txtTransFeedbackScript.Text = "Feedback disabled";
                        txtTransFeedbackScript.Enabled = false;
                        txtTransFeedbackScript.BackColor = TouchControlLight;
                    }
                    //Pre-script
                    txtTransPreScript.Text = xmlParser.XmlGetButtonPreScript(device, button);
                    if (txtTransPreScript.Text != "")
                    {
                        txtTransPreScript.Enabled = true;
                        cbTransPreScript.Checked = true;
                    }
                    else
                    {
                        txtTransPreScript.Enabled = false;
                        cbTransPreScript.Checked = false;
                    }
                    //Post-script
                    txtTransPostScript.Text = xmlParser.XmlGetButtonPostScript(device, button);
                    if (txtTransPostScript.Text != "")
                    {
                        txtTransPostScript.Enabled = true;
                        cbTransPostScript.Checked = true;
                    }
                    else
                    {
                        txtTransPostScript.Enabled = false;
                        cbTransPostScript.Checked = false;
                    }
                    // The host list and its Tag follow the same pattern as the gc branch, using
                    // the "trans" servers.
                    cbButtonTransHost.Items.Clear();
                    ArrayList spstrans = xmlParser.XmlGetIPServersForType("trans");
                    cbButtonTransHost.Tag = spstrans;
                    foreach (String[] server in spstrans)
                    {
                        cbButtonTransHost.Items.Add((string)server[0]);
                    }
                    if (cbButtonTransHost.Items.Count > 0)
                        cbButtonTransHost.SelectedIndex = 0;
                    {
                        string newDef = xmlParser.XmlGetDefaultIPDevice(device);
                        string[] dhost;
                        if (newDef != "")
                        {
                            dhost = xmlParser.XmlGetIPServerWithTypeAndName("trans", newDef);
                        }
                        else
                        {
                            dhost = xmlParser.XmlGetDefaultIPServerForType("trans");
                        }

                        pnlTransCommand.Tag = dhost;
                        lblTransButtonName.Text = "Button: \"" + button + "\"";

                        string learnedCode = xmlParser.XmlGetLearnedCode(device, button);
                        if (learnedCode.EndsWith("\\/r"))
                        {
                            txtTransCommand.Text = learnedCode.Substring(0, learnedCode.IndexOf("\\/r"));
                            cbTransCommandTerminator.SelectedItem = "Carriage Return";
                        }
                        else if (learnedCode.EndsWith("\\/n"))
                        {
                            txtTransCommand.Text = learnedCode.Substring(0, learnedCode.IndexOf("\\/n"));
                            cbTransCommandTerminator.SelectedItem = "Line Feed";
                        }
                        else if (learnedCode.EndsWith("\\/rn"))
                        {
                            txtTransCommand.Text = learnedCode.Substring(0, learnedCode.IndexOf("\\/rn"));
                            cbTransCommandTerminator.SelectedItem = "Carriage Return + Line Feed";
                        }
                        else if (learnedCode.EndsWith("\\//"))
                        {
                            txtTransCommand.Text = learnedCode.Substring(0, learnedCode.IndexOf("\\//"));
                            cbTransCommandTerminator.SelectedItem = "Nothing";
                        }
                        else
                        {
                            txtTransCommand.Text = learnedCode;
                            cbTransCommandTerminator.SelectedItem = "Nothing";
                        }
                        string newDH = xmlParser.XmlGetButtonTransHostName(device, button);
                        cbButtonTransHost.SelectedItem = (newDH == "" ? (dhost == null ? "" : dhost[0]) : newDH);
                        if (txtTransCommand.Text == "")
                        {
                            btnEditTransCommand.Enabled = false;
                        }
                        else
                        {
                            btnEditTransCommand.Enabled = true;
                        }
                        btnLearnTransCommand.Enabled = true;
                        btnEditTransCommand.Enabled = true;
                        btnImportTransCommand.Enabled = true;

                        txtTransCommand.Height = 51;
                        cbTransFeedbackScript.Visible = true;
                        cbTransFeedbackScript.BringToFront();
                        txtTransFeedbackScript.Visible = true;
                        cbTransCommandTerminator.Visible = true;
                        lblTransCommandTerminator.Visible = true;
                        txtTransFeedbackScript.BringToFront();
                        // With feedback on, the feedback script is read again, and its checkbox
                        // stays enabled whether or not a script is stored.
                        if (type.ToLower().Contains("<"))
                        {
                            txtTransFeedbackScript.Text = xmlParser.XmlGetButtonScript(device, button);
                            if (txtTransFeedbackScript.Text != "")
                            {
                                txtTransFeedbackScript.Enabled = true;
                                cbTransFeedbackScript.Checked = true;
                                cbTransFeedbackScript.Enabled = true;
                            }
                            else
                            {
                                txtTransFeedbackScript.Enabled = false;
                                cbTransFeedbackScript.Checked = false;
                                cbTransFeedbackScript.Enabled = true;
                            }
                        }
                        // This overrides the fixed height of 51 set above. The box grows down to 3
                        // pixels above the terminator combo.
                        txtTransCommand.Height = cbTransCommandTerminator.Top - txtTransCommand.Top - 3;
                        pnlTransCommand.BringToFront();
                        pnlTransCommand.Visible = true;
                        pnlMain.Enabled = false;
                        menuStrip1.Enabled = false;
                        txtTransCommand.Focus();
                    }
                }
                // Buttons of type "http" hold a request path with a query or body, a method with
                // an optional HTTPS mark, and a host from the "request" servers.
                if (type.ToLower().StartsWith("http"))
                {
                    if (type.ToLower().Contains("<"))
                    {
                        cbHTTPFeedbackScript.Enabled = true;
                        txtHTTPFeedbackScript.Text = "";
                        txtHTTPFeedbackScript.Text = xmlParser.XmlGetButtonScript(device, button);
                        if (txtHTTPFeedbackScript.Text != "")
                        {
                            txtHTTPFeedbackScript.Enabled = true;
                            cbHTTPFeedbackScript.Checked = true;
                        }
                        else
                        {
                            txtHTTPFeedbackScript.Enabled = false;
                            cbHTTPFeedbackScript.Checked = false;
                        }
                        txtHTTPFeedbackScript.BackColor = Color.White;
                        btnHTTPFBScriptEdit.Visible = true;
                    }
                    else
                    {
                        cbHTTPFeedbackScript.Checked = false;
                        cbHTTPFeedbackScript.Enabled = false;
                        btnHTTPFBScriptEdit.Enabled = false;
                        txtHTTPFeedbackScript.Text = "Feedback disabled";
                        txtHTTPFeedbackScript.Enabled = false;
                        txtHTTPFeedbackScript.BackColor = TouchControlLight;
                    }
                    lblHttpRequest.Width = pnlHttpRequest.Width - lblHttpRequest.Left;
                    //Pre-script
                    txtHTTPPreScript.Text = xmlParser.XmlGetButtonPreScript(device, button);
                    if (txtHTTPPreScript.Text != "")
                    {
                        txtHTTPPreScript.Enabled = true;
                        cbHTTPPreScript.Checked = true;
                    }
                    else
                    {
                        txtHTTPPreScript.Enabled = false;
                        cbHTTPPreScript.Checked = false;
                    }
                    //Post-script
                    txtHTTPPostScript.Text = xmlParser.XmlGetButtonPostScript(device, button);
                    if (txtHTTPPostScript.Text != "")
                    {
                        txtHTTPPostScript.Enabled = true;
                        cbHTTPPostScript.Checked = true;
                    }
                    else
                    {
                        txtHTTPPostScript.Enabled = false;
                        cbHTTPPostScript.Checked = false;
                    }
                    cbHttpRequestHost.Items.Clear();
                    // Obtain request hosts and set the select list and Tag
                    ArrayList sphttp = xmlParser.XmlGetIPServersForType("request");
                    cbHttpRequestHost.Tag = sphttp;
                    foreach (String[] server in sphttp)
                    {
                        cbHttpRequestHost.Items.Add((string)server[0]);
                    }
                    // Obtain button request host, fetch corresponding server entry and set pnlHttpRequest.Tag
                    // accordingly; then pre-populate the fields related to the selected request
                    {
                        string newDef = xmlParser.XmlGetDefaultIPDevice(device);
                        string[] dhost;
                        if (newDef != "")
                        {
                            dhost = xmlParser.XmlGetIPServerWithTypeAndName("request", newDef);
                        }
                        else
                        {
                            dhost = xmlParser.XmlGetDefaultIPServerForType("request");
                        }
                        pnlHttpRequest.Tag = dhost;
                        lblHttpRequest.Text = "HTTP Request: \"" + button + "\"";

                        // Both values are read before the '?' conversion below, which rewrites
                        // only this local copy.
                        string buttonHttpMethod = xmlParser.XmlGetButtonHttpMethod(device, button);
                        string learnedCode = xmlParser.XmlGetLearnedCode(device, button);

                        // A GET path stored with an appended query string is converted to the
                        // "[?]" separator convention used by this panel.
                        if (buttonHttpMethod.StartsWith("GET"))
                        {
                            // Example: "status?x=1" becomes "status[?]x=1". A path that already
                            // holds "[?]" is left alone, and only the first '?' is replaced.
                            if (learnedCode.Contains("?") && !learnedCode.Contains("[?]"))
                            {
                                try
                                {
                                    // Only the first '?' becomes "[?]". Any later '?' stays in the
                                    // query text.
                                    learnedCode = learnedCode.Substring(0, learnedCode.IndexOf('?')) + "[?]" + learnedCode.Substring(learnedCode.IndexOf('?') + 1);
                                } catch {}
                            }
                        }

                        // IFTTT state is reset before parsing. The option is only shown when
                        // Settings.UseIFTTT is set.
                        cbHttpRequestIFTTT.Checked = false;
                        cbHttpRequestHTTPS.Enabled = true;
                        if (Settings.Default.UseIFTTT) cbHttpRequestIFTTT.Visible = true;
                        else cbHttpRequestIFTTT.Visible = false;
                        // The IFTTT sub-panel starts hidden and sent back. It is shown only
                        // through showHideHTTPRequestIFTTT(true) further down, for IFTTT queries
                        // when the setting is on.
                        pnlHttpRequestIFTTT.Visible = false;
                        pnlHttpRequestIFTTT.SendToBack();

                        if (learnedCode != "" )
                        {
                            // Text before "[?]" goes to the path field. The rest, after those 3
                            // characters, goes to the query field.
                            if (learnedCode.Contains("[?]"))
                            {
                                // For "status[?]x=1" the path is "status" and the query is "x=1".
                                string path = learnedCode.Substring(0, learnedCode.IndexOf("[?]"));
                                string query = learnedCode.Substring(learnedCode.IndexOf("[?]") + 3);
                                // A query starting with "[_IFTTT_" marks an IFTTT request, and its
                                // path holds the trigger name. The IFTTT panel and the HTTPS lock
                                // apply only when Settings.UseIFTTT is on. The trigger and values
                                // are filled either way.
                                if (query.StartsWith("[_IFTTT_")) {
                                    if (Settings.Default.UseIFTTT) {
                                        cbHttpRequestIFTTT.Checked = true;
                                        cbHttpRequestHTTPS.Checked = true;
                                        cbHttpRequestHTTPS.Enabled = false;
                                        showHideHTTPRequestIFTTT(true);
                                    }
                                    txtIftttTrigger.Text = path;
                                    string[] delimiters = new string[] { "^" };
                                    // Values form:
                                    // "[_IFTTT_VALUES_][IFTTTVALUE1]a^[IFTTTVALUE2]b^[IFTTTVALUE3]c"
                                    // fills the three value boxes with a, b and c. It turns the
                                    // query into "value1=a&value2=b&value3=c". A value that itself
                                    // contains '^' is split at that point.
                                    if (query.StartsWith("[_IFTTT_VALUES_]")) {
                                        // Each piece between '^' separators is checked against the
                                        // three value markers. A piece that matches none of them
                                        // is ignored.
                                        foreach (string value in query.Replace("[_IFTTT_VALUES_]", "").Split(delimiters, StringSplitOptions.None)) {
                                            if (value.StartsWith("[IFTTTVALUE1]")) {
                                                txtIftttValue1.Text = value.Replace("[IFTTTVALUE1]", "");
                                            }
                                            if (value.StartsWith("[IFTTTVALUE2]")) {
                                                txtIftttValue2.Text = value.Replace("[IFTTTVALUE2]", "");
                                            }
                                            if (value.StartsWith("[IFTTTVALUE3]")) {
                                                txtIftttValue3.Text = value.Replace("[IFTTTVALUE3]", "");
                                            }
                                        }
                                        rbIftttJSON.Checked = false;
                                        rbIftttValues.Checked = true;
                                        // The markers for values 2 and 3 are replaced together
                                        // with their leading '^'. That is how the separators
                                        // become '&'.
                                        query = query.Replace("[_IFTTT_VALUES_]", "");
                                        query = query.Replace("[IFTTTVALUE1]", "value1=");
                                        query = query.Replace("^[IFTTTVALUE2]","&value2=");
                                        query = query.Replace("^[IFTTTVALUE3]", "&value3=");
                                    }
                                    else if (query.StartsWith("[_IFTTT_JSON_]")) {
                                        // For JSON the JSON box gets the query without its marker,
                                        // and the query field below receives the same text.
                                        txtIftttJSON.Text = query.Replace("[_IFTTT_JSON_]","");
                                        rbIftttValues.Checked = false;
                                        rbIftttJSON.Checked = true;
                                        query = query.Replace("[_IFTTT_JSON_]", "");
                                    }
                                    // The request method is fixed for IFTTT requests, so the
                                    // method radios are locked.
                                    rbHttpRequestMethodPut.Checked = false;
                                    rbHttpRequestMethodGet.Enabled = false;
                                    rbHttpRequestMethodPost.Enabled = false;
                                    rbHttpRequestMethodPut.Enabled = false;
                                }

                                // Path and query are written after any IFTTT conversion. A values
                                // query therefore appears in the query box as
                                // "value1=a&value2=b&value3=c".
                                txtHttpRequestPath.Text = path;
                                txtHttpRequestQuery.Text = query;
                            }
                            else
                            {
                                txtHttpRequestPath.Text = learnedCode;
                            }
                        }
                        string newDH = xmlParser.XmlGetButtonHttpHostName(device, button);
                        cbHttpRequestHost.SelectedItem = (newDH == "" ? (dhost == null ? "" : dhost[0]) : newDH);
                        // The label is reset to "Query:" first, so "Body:" from a PUT or POST
                        // button opened earlier does not remain.
                        lblHttpQueryBody.Text = "Query:";
                        // The method string is matched by prefix, and anything other than GET, PUT
                        // or POST is treated as GET. PUT and POST send a body, so the label reads
                        // "Body:".
                        if (buttonHttpMethod.StartsWith("GET"))
                        {
                            rbHttpRequestMethodGet.Checked = true;
                        }
                        else if (buttonHttpMethod.StartsWith("PUT"))
                        {
                            rbHttpRequestMethodPut.Checked = true;
                            lblHttpQueryBody.Text = "Body:";
                        }
                        else if (buttonHttpMethod.StartsWith("POST"))
                        {
                            rbHttpRequestMethodPost.Checked = true;
                            lblHttpQueryBody.Text = "Body:";
                        }
                        else
                        {
                            rbHttpRequestMethodGet.Checked = true;
                        }
                        // A method string ending in '$' means HTTPS, e.g. "POST$". This runs after
                        // the IFTTT branch, so it decides the final checkbox state.
                        cbHttpRequestHTTPS.Checked = buttonHttpMethod.EndsWith("$");
                        txtHttpRequestPath.Focus();
                        // displayHTTPRequestURL is called only after method, host, path, query and
                        // HTTPS have all been set.
                        displayHTTPRequestURL();
                        pnlHttpRequest.BringToFront();
                        pnlHttpRequest.Visible = true;
                        pnlMain.Enabled = false;
                        menuStrip1.Enabled = false;
                    }
                }
                if (type.ToLower().StartsWith("web"))
                {
                    // Web buttons reuse the command panel without the test button, arguments,
                    // pre-script or feedback. The post-script checkbox is relabelled "Script:".
                    btnTestButtonCommand.Visible = false;
                    lblButtonCommand.Width = pnlButtonCommand.Width - lblButtonCommand.Left;
                    lblButtonCommand.Text = "Button \"" + button + "\"";
                    // For web buttons the field label reads "URL/HTML:". The URL branch sets it to
                    // "URL:".
                    label48.Text = "URL/HTML:";
                    lblButtonArgs.Visible = false;
                    txtButtonCommandArgs.Visible = false;
                    pnlButtonCommand.BringToFront();
                    pnlButtonCommand.Visible = true;
                    txtCommandPreScript.Visible = false;
                    txtCommandPostScript.Visible = true;
                    cbCommandPreScript.Visible = false;
                    cbCommandPostScript.Visible = true;
                    txtCommandPostScript.Enabled = true;
                    cbCommandPostScript.Enabled = true;
                    cbCommandPostScript.Text = "Script:";
                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    cbCommandFeedbackScript.Checked = false;
                    cbCommandFeedbackScript.Enabled = false;
                    cbCommandFeedbackScript.Visible = false;
                    btnCmdFeedbackScriptEdit.Enabled = false;
                    btnCmdFeedbackScriptEdit.Visible = false;
                    txtCommandFeedbackScript.Text = "";
                    txtCommandFeedbackScript.Enabled = false;
                    txtCommandFeedbackScript.Visible = false;
                    // The whole learned code is the URL or HTML. Unlike the command branch, there
                    // is no argument split.
                    string web = xmlParser.XmlGetLearnedCode(device, button);
                    txtButtonCommand.Text = web;
                    txtCommandPostScript.Text = xmlParser.XmlGetButtonPostScript(device, button);
                    if (txtCommandPostScript.Text != "")
                    {
                        txtCommandPostScript.Enabled = true;
                        cbCommandPostScript.Checked = true;
                    }
                    else
                    {
                        txtCommandPostScript.Enabled = false;
                        cbCommandPostScript.Checked = false;
                    }
                    // The URL/HTML box grows down to 6 px above the script checkbox.
                    txtButtonCommand.Height = cbCommandPostScript.Top - txtButtonCommand.Top - 6;
                    txtButtonCommand.Focus();
                }
                if (type.ToLower().StartsWith("url"))
                {
                    // URL buttons also reuse the command panel, with pre- and post-script but no
                    // arguments or feedback.
                    btnTestButtonCommand.Visible = false;
                    lblButtonCommand.Width = pnlButtonCommand.Width - lblButtonCommand.Left;
                    lblButtonCommand.Text = "Button \"" + button + "\"";
                    label48.Text = "URL:";
                    lblButtonArgs.Visible = false;
                    txtButtonCommandArgs.Visible = false;
                    // Here the box ends 6 px above the pre-script checkbox, which stays visible
                    // for URL buttons.
                    txtButtonCommand.Height = cbCommandPreScript.Top - txtButtonCommand.Top - 6;
                    pnlButtonCommand.BringToFront();
                    pnlButtonCommand.Visible = true;
                    txtCommandPreScript.Visible = true;
                    txtCommandPostScript.Visible = true;
                    cbCommandPreScript.Visible = true;
                    cbCommandPostScript.Visible = true;

                    cbCommandFeedbackScript.Checked = false;
                    cbCommandFeedbackScript.Enabled = false;
                    cbCommandFeedbackScript.Visible = false;
                    btnCmdFeedbackScriptEdit.Enabled = false;
                    btnCmdFeedbackScriptEdit.Visible = false;
                    txtCommandFeedbackScript.Text = "";
                    txtCommandFeedbackScript.Enabled = false;
                    txtCommandFeedbackScript.Visible = false;
                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    string url = xmlParser.XmlGetLearnedCode(device, button);
                    txtButtonCommand.Text = url;
                    // Pre-script
                    txtCommandPreScript.Text = xmlParser.XmlGetButtonPreScript(device, button);
                    if (txtCommandPreScript.Text != "")
                    {
                        txtCommandPreScript.Enabled = true;
                        cbCommandPreScript.Checked = true;
                    }
                    else
                    {
                        txtCommandPreScript.Enabled = false;
                        cbCommandPreScript.Checked = false;
                    }
                    // Post-script
                    txtCommandPostScript.Text = xmlParser.XmlGetButtonPostScript(device, button);
                    if (txtCommandPostScript.Text != "")
                    {
                        txtCommandPostScript.Enabled = true;
                        cbCommandPostScript.Checked = true;
                    }
                    else
                    {
                        txtCommandPostScript.Enabled = false;
                        cbCommandPostScript.Checked = false;
                    }
                    txtButtonCommand.Focus();
                }
                // Buttons of type "client" edit one script and pick a remote host in
                // pnlFBClientServer, which "listen" buttons also use.
                if (type.ToLower().StartsWith("client"))
                {
                    lblFBClientServerButtonName.Width = pnlFBClientServer.Width - lblFBClientServerButtonName.Left;
                    lblFBClientServerButtonName.Text = "Button \"" + button + "\"";
                    pnlFBClientServer.BringToFront();
                    pnlFBClientServer.Visible = true;
                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    string cscript = "";
                    // The panel's script box shows the button's script field.
                    cscript = xmlParser.XmlGetButtonScript(device, button);
                    txtFBClientServerScript.Text = cscript;
                    cbFBClientServerRemoteHost.Items.Clear();
                    // Client hosts come from XmlGetIPServersAndDevices and show element 1 of each
                    // entry. The other host lists show element 0.
                    ArrayList spsf = xmlParser.XmlGetIPServersAndDevices();
                    cbFBClientServerRemoteHost.Tag = spsf;
                    foreach (String[] server in spsf)
                    {
                        cbFBClientServerRemoteHost.Items.Add((string)server[1]);
                    }
                    {
                        string newDef = xmlParser.XmlGetDefaultIPDevice(device);
                        string[] dhost;
                        // The default host is looked up under type "fbclient".
                        if (newDef != "")
                        {
                            dhost = xmlParser.XmlGetIPServerWithTypeAndName("fbclient", newDef);
                        }
                        else
                        {
                            dhost = xmlParser.XmlGetDefaultIPServerForType("fbclient");
                        }

                        // The button's own remote host name is preferred. Otherwise element 0 of
                        // the default host is used, or "" when there is none.
                        string newDH = xmlParser.XmlGetButtonRemoteHostName(device, button);
                        cbFBClientServerRemoteHost.SelectedItem = (newDH == "" ? (dhost == null ? "" : dhost[0]) : newDH);
                        pnlFBClientServer.Tag = dhost;
                        txtFBClientServerScript.Focus();

                    }
                }
                // Same panel and steps as the client branch, except that the host list holds only
                // "fblistener" servers and shows element 0.
                if (type.ToLower().StartsWith("listen"))
                {
                    lblFBClientServerButtonName.Width = pnlFBClientServer.Width - lblFBClientServerButtonName.Left;
                    lblFBClientServerButtonName.Text = "Button \"" + button + "\"";
                    pnlFBClientServer.BringToFront();
                    pnlFBClientServer.Visible = true;
                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    string lscript = "";
                    lscript = xmlParser.XmlGetButtonScript(device, button);
                    txtFBClientServerScript.Text = lscript;
                    cbFBClientServerRemoteHost.Items.Clear();
                    // Listener buttons share the client panel but list only "fblistener" servers.
                    ArrayList spsfs = xmlParser.XmlGetIPServersForType("fblistener");
                    cbFBClientServerRemoteHost.Tag = spsfs;
                    foreach (String[] server in spsfs)
                    {
                        cbFBClientServerRemoteHost.Items.Add((string)server[0]);
                    }
                    {
                        string newDef = xmlParser.XmlGetDefaultIPDevice(device);
                        string[] dhost;
                        if (newDef != "")
                        {
                            dhost = xmlParser.XmlGetIPServerWithTypeAndName("fblistener", newDef);
                        }
                        else
                        {
                            dhost = xmlParser.XmlGetDefaultIPServerForType("fblistener");
                        }

                        string newDH = xmlParser.XmlGetButtonRemoteHostName(device, button);
                        cbFBClientServerRemoteHost.SelectedItem = (newDH == "" ? (dhost == null ? "" : dhost[0]) : newDH);
                        pnlFBClientServer.Tag = dhost;
                        txtFBClientServerScript.Focus();
                    }
                }
                // Buttons of type "text" are text fields, with a keystroke script, a return-key
                // script and keyboard options.
                if (type.ToLower().StartsWith("text"))
                {
                    lblTextFieldButtonName.Width = pnlDefineTextField.Width - lblTextFieldButtonName.Left;
                    lblTextFieldButtonName.Text = "Button \"" + button + "\"";

                    var cPreScript = "";
                    cPreScript = xmlParser.XmlGetButtonPreScript(device, button);

                    // Defaults are set before parsing, so any option missing from the stored
                    // string ends up at these values.
                    cbProcessKeystrokes.Checked = true;
                    cbSpellCheck.Checked = false;
                    cbKeyboardType.Text = "Default";
                    cbReturnKeyType.Text = "Default";

                    // The key script is the button's script field and the return-key script its
                    // post-script field. The options use the pre-script field instead.
                    txtKeyScript.Text = xmlParser.XmlGetButtonScript(device, button);
                    txtReturnKeyScript.Text = xmlParser.XmlGetButtonPostScript(device, button);

                    // Options are stored in the pre-script as name[~~]value pairs joined by "[~]",
                    // e.g. "spellcheck[~~]yes[~]keyboardtype[~~]numpad". Names are compared
                    // case-insensitively. Unknown names and values are ignored, which keeps the
                    // defaults set above.
                    if (cPreScript != "")
                    {
                        // RemoveEmptyEntries drops empty pieces: "a[~~]b[~][~]" yields only the
                        // single option "a[~~]b".
                        string[] sendTypes = cPreScript.Split(new string[] { "[~]" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (String t in sendTypes)
                        {
                            // An option without "[~~]", such as a bare "spellcheck", splits to one
                            // element. type1[1] then throws IndexOutOfRangeException, which the
                            // catch at the end reports.
                            string[] type1 = t.Split(new string[] { "[~~]" }, StringSplitOptions.RemoveEmptyEntries);
                            if (type1[0].ToLower() == "returnkeyscript")
                            {
                                // A return-key script found among the options is used only when
                                // the post-script is empty.
                                if (txtReturnKeyScript.Text == "" && type1[1] != "")
                                    txtReturnKeyScript.Text = type1[1];
                            }
                            else if (type1[0].ToLower() == "spellcheck")
                            {
                                // Spell check stays off unless the value is "true" or "yes".
                                // Keystroke processing stays on unless the value is "false" or
                                // "no".
                                if (type1[1].ToLower() == "true" || type1[1].ToLower() == "yes")
                                {
                                    cbSpellCheck.Checked = true;
                                }
                            }
                            else if (type1[0].ToLower() == "processkeystrokes")
                            {
                                if (type1[1].ToLower() == "false" || type1[1].ToLower() == "no")
                                {
                                    cbProcessKeystrokes.Checked = false;
                                }
                            }
                            else if (type1[0].ToLower() == "keyboardtype")
                            {
                                // An unrecognised keyboard type keeps "Default".
                                if (type1[1].ToLower() == "numpad")
                                {
                                    cbKeyboardType.Text = "Number Pad";
                                }
                                else if (type1[1].ToLower() == "decimalpad")
                                {
                                    cbKeyboardType.Text = "Decimal Pad";
                                }
                            }
                            else if (type1[0].ToLower() == "returnkeytype")
                            {
                                // Any return key type other than done, go, next and send keeps
                                // "Default".
                                if (type1[1].ToLower() == "done")
                                {
                                    cbReturnKeyType.Text = "Done";
                                }
                                else if (type1[1].ToLower() == "go")
                                {
                                    cbReturnKeyType.Text = "Go";
                                }
                                else if (type1[1].ToLower() == "next")
                                {
                                    cbReturnKeyType.Text = "Next";
                                }
                                else if (type1[1].ToLower() == "send")
                                {
                                    cbReturnKeyType.Text = "Send";
                                }
                            }
                        }
                    }

                    pnlDefineTextField.BringToFront();
                    pnlDefineTextField.Visible = true;
                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    txtKeyScript.Focus();
                }
                // Buttons of type "script" hold a single script in the script field.
                if (type.ToLower().StartsWith("script"))
                {
                    lblScriptButtonName.Width = pnlScriptButton.Width - lblScriptButtonName.Left;
                    lblScriptButtonName.Text = "Button \"" + button + "\"";
                    lblScriptType.Text = "Script:";
                    // The external-editor button appears only when the UseExternalScriptEditor
                    // setting is on.
                    if (Settings.Default.UseExternalScriptEditor)
                    {
                        btnScriptButtonScriptEdit.Visible = true;
                    }
                    else
                    {
                        btnScriptButtonScriptEdit.Visible = false;
                    }
                    pnlScriptButton.BringToFront();
                    pnlScriptButton.Visible = true;
                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    string scrip = "";
                    scrip = xmlParser.XmlGetButtonScript(device, button);
                    txtScriptButtonScript.Text = scrip;
                    txtScriptButtonScript.Focus();
                }
                // Buttons of type "group" show their pre-script, script and post-script fields in
                // three boxes, loaded as stored.
                if (type.ToLower().StartsWith("group"))
                {
                    lblGroupButtonName.Width = pnlGroupButton.Width - lblGroupButtonName.Left;
                    lblGroupButtonName.Text = "Group \"" + button + "\"";
                    pnlGroupButton.BringToFront();
                    pnlGroupButton.Visible = true;
                    string cPreScript = "";
                    string cscript = "";
                    string cPostScript = "";
                    cPreScript = xmlParser.XmlGetButtonPreScript(device, button);
                    cscript = xmlParser.XmlGetButtonScript(device, button);
                    cPostScript = xmlParser.XmlGetButtonPostScript(device, button);
                    txtTMPreScript.Text = cPreScript;
                    txtTMScript.Text = cscript;
                    txtTMPostScript.Text = cPostScript;
                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    // Focus goes to the first non-empty script of the three. When all three are
                    // empty, none is focused.
                    if (txtTMPreScript.Text.Length > 0) {
                        txtTMPreScript.Focus();
                    } else if (txtTMScript.Text.Length > 0) {
                        txtTMScript.Focus();
                    } else if (txtTMPostScript.Text.Length > 0) {
                        txtTMPostScript.Focus();
                    }
                }
                // Spinner buttons spread their settings over several fields. The link-activity
                // field holds the kind, the learned code holds the layout and display ending, and
                // the button text holds the watcher text. The IR repeat, repeat-interval and
                // post-script fields hold extras.
                if (type.ToLower().StartsWith("spin"))
                {
                    lblSpinnerButtonName.Text = device + " - " + button;
                    string attr = xmlParser.XmlGetLinkActivity(device, button);
                    string curcmd = xmlParser.XmlGetLearnedCode(device, button);
                    string freeText = xmlParser.XmlGetButtonText(device, button);
                    // The defaults are reset first because the panel is reused for each spinner.
                    txtSpinnerScript.Text = "";
                    cbSpinnerScript.Checked = false;
                    cbSpinnerDisplayTable.Enabled = false;
                    cbSpinnerDisplayTable.Checked = false;
                    cbSpinnerDisplayGrid.Enabled = false;
                    cbSpinnerDisplayGrid.Checked = false;
                    cbSpinnerGridHorzScroll.Enabled = false;
                    cbSpinnerGridHorzScroll.Checked = false;
                    lstSpinnerFreeText.Items.Clear();

                    // The ending of the learned code picks the display, ignoring case. TABLE and
                    // GRID lock auto-hide and docking off. BOTH, DOCK, YES and NO set
                    // auto-hide/docked to on/on, off/on, on/off and off/off. Any other ending
                    // leaves those two checkboxes as they were.
                    if (curcmd.ToUpper().EndsWith("TABLE"))
                    {
                        cbSpinnerDisplayTable.Enabled = true;
                        cbSpinnerDisplayTable.Checked = true;
                        cbSpinnerAutoHide.Checked = false;
                        cbSpinnerDocked.Checked = false;
                        cbSpinnerAutoHide.Enabled = false;
                        cbSpinnerDocked.Enabled = false;
                    }
                    else if (curcmd.ToUpper().EndsWith("GRID"))
                    {
                        cbSpinnerDisplayGrid.Enabled = true;
                        cbSpinnerDisplayGrid.Checked = true;
                        cbSpinnerGridHorzScroll.Enabled = true;
                        int gridOption = 0; 
                        try {
                            // For grid display the repeat-interval field holds the scroll option.
                            // 1 turns on horizontal scrolling. Any other or unparsable value
                            // leaves it off.
                            gridOption = Convert.ToInt32(xmlParser.XmlGetButtonRepeatInterval(device, button));
                        }
                        catch {}
                        if (gridOption == 1)
                        {
                            cbSpinnerGridHorzScroll.Checked = true;
                        }
                        cbSpinnerAutoHide.Checked = false;
                        cbSpinnerDocked.Checked = false;
                        cbSpinnerAutoHide.Enabled = false;
                        cbSpinnerDocked.Enabled = false;
                    }
                    else if (curcmd.ToUpper().EndsWith("BOTH"))
                    {
                        cbSpinnerAutoHide.Checked = true;
                        cbSpinnerDocked.Checked = true;
                    }
                    else if (curcmd.ToUpper().EndsWith("DOCK"))
                    {
                        cbSpinnerAutoHide.Checked = false;
                        cbSpinnerDocked.Checked = true;
                    }
                    else if (curcmd.ToUpper().EndsWith("YES"))
                    {
                        cbSpinnerAutoHide.Checked = true;
                        cbSpinnerDocked.Checked = false;
                    }
                    else if (curcmd.ToUpper().EndsWith("NO"))
                    {
                        cbSpinnerAutoHide.Checked = false;
                        cbSpinnerDocked.Checked = false;
                    }

                    // Auto-hide implies docked here, so a stored YES ends with both checked.
                    if (cbSpinnerAutoHide.Checked && !cbSpinnerDocked.Checked)
                        cbSpinnerDocked.Checked = true;

                    // The spinner kind is read from the link-activity field. An empty value means
                    // numeric 0-9.
                    if (attr.ToLower() == "numeric_0-9" || attr.ToLower() == "")
                    {
                        rbSpinnerTypeNumeric09.Checked = true;
                        nudSpinnerN09Sections.Enabled = true;

                        try {
                            // The number of sections comes from the IR repeat field. A bad or
                            // out-of-range value keeps the control's value.
                            nudSpinnerN09Sections.Value = Convert.ToInt32(xmlParser.XmlGetIrRepeat(device, button));
                        }
                        catch {
                        }
                        cbSpinnerN09Device.Items.Clear();
                        cbSpinnerN09Device.Enabled = false;
                        foreach (string[] allD in xmlParser.XmlLoadAllDevices(true))
                        {
                            cbSpinnerN09Device.Items.Add((string)allD[0]);
                        }
                        if (cbSpinnerN09Device.Items.Count > 0)
                            cbSpinnerN09Device.SelectedIndex = 0;

                        grpMMType.Enabled = false;

                        nudSpinnerMMMin.Enabled = false;
                        nudSpinnerMMMax.Enabled = false;
                        nudSpinnerMMInc.Enabled = false;
                        cbSpinnerMMDevice.Enabled = false;
                        cbSpinnerMMDevice.Items.Clear();
                        cbSpinnerMMButton.Enabled = false;
                        cbSpinnerMMButton.Items.Clear();
                        tbSpinnerCustomButtons.Enabled = false;

                        // Grid display is turned off for this kind even when the learned code
                        // ended in GRID, because the display test ran before this branch.
                        cbSpinnerDisplayGrid.Enabled = false;
                        cbSpinnerDisplayGrid.Checked = false;
                        cbSpinnerGridHorzScroll.Enabled = false;
                        cbSpinnerGridHorzScroll.Checked = false;

                        try
                        {
                            // The device name is the learned code's text before the first ':'.
                            if (curcmd != null && curcmd != "" &&curcmd.Contains(":"))
                                cbSpinnerN09Device.SelectedItem = curcmd.Split(':')[0];
                        }
                        catch { }
                        cbSpinnerN09Device.Enabled = true;
                        txtSpinWatcher.Enabled = false;
                    }
                    else if (attr.ToLower() == "numeric_min-max")
                    {
                        // Min-max enables its range, increment, device and button controls and the
                        // style radios. It locks the 0-9 and custom controls.
                        rbSpinnerTypeNumericMinMax.Checked = true;
                        nudSpinnerN09Sections.Enabled = false;

                        grpMMType.Enabled = true;

                        nudSpinnerMMMin.Enabled = true;
                        nudSpinnerMMMax.Enabled = true;
                        nudSpinnerMMInc.Enabled = true;
                        cbSpinnerMMDevice.Enabled = true;
                        cbSpinnerMMButton.Enabled = true;
                        cbSpinnerN09Device.Enabled = false;

                        cbSpinnerDisplayGrid.Enabled = false;
                        cbSpinnerDisplayGrid.Checked = false;
                        cbSpinnerGridHorzScroll.Enabled = false;
                        cbSpinnerGridHorzScroll.Checked = false;

                        cbSpinnerN09Device.Items.Clear();
                        cbSpinnerMMDevice.Items.Clear();
                        cbSpinnerMMButton.Items.Clear();
                        foreach (string[] allD in xmlParser.XmlLoadAllDevices(true))
                        {
                            cbSpinnerMMDevice.Items.Add((string)allD[0]);
                        }
                        if (cbSpinnerMMDevice.Items.Count > 0) {
                            // Selecting the first device fills its button list
                            // (cbSpinnerMMDevice_SelectedIndexChanged) before the stored device is
                            // selected below.
                            cbSpinnerMMDevice.SelectedIndex = 0;
                        }
                        // Min-max layout is "min:max:inc:device^button:style", e.g.
                        // "0:100:5:Amp^Vol:bars". Each part is set in its own try, so a missing or
                        // bad part skips only that field. Style is "numbers" or "bars"; anything
                        // else leaves the radios as they were.
                        if (curcmd.Contains(":"))
                        {
                            String[] parts = curcmd.Split(':');
                            try
                            {
                                nudSpinnerMMMin.Value = Convert.ToInt32(parts[0]);
                            }
                            catch { }
                            try
                            {
                                nudSpinnerMMMax.Value = Convert.ToInt32(parts[1]);
                            }
                            catch { }
                            try
                            {
                                nudSpinnerMMInc.Value = Convert.ToInt32(parts[2]);
                            }
                            catch { }
                            if (cbSpinnerMMDevice.Items.Count > 0)
                            {
                                try
                                {
                                    // parts[3] holds "device^button". The device is selected
                                    // before the button, so the button is looked up in the list
                                    // filled for that device.
                                    cbSpinnerMMDevice.SelectedItem = parts[3].Split('^')[0];
                                }
                                catch { }
                                try
                                {
                                    cbSpinnerMMButton.SelectedItem = parts[3].Split('^')[1];
                                }
                                catch { }
                            }
                            try
                            {
                                if (parts[4] == "numbers")
                                    rbSpinnerMMTypeNumbers.Checked = true;
                                else if (parts[4] == "bars")
                                    rbSpinnerMMTypeBars.Checked = true;
                            }
                            catch { }
                        }
                        tbSpinnerCustomButtons.Enabled = false;
                        if (freeText.Trim().Length > 0)
                            txtSpinWatcher.Text = freeText.Trim();
                    }
                    else if (attr.ToLower() == "custom")
                    {
                        // Custom layout holds the button entries before the first ':' as
                        // "name^text" joined by '|', with a trailing '|' allowed. Each entry is
                        // listed as "text [name]".
                        string buttonInformation = curcmd.Split(':')[0];
                        if (buttonInformation != "")
                        {
                            // TrimEnd('|') removes every trailing '|'. "Play^Start|Stop^Halt|"
                            // lists "Start [Play]" and "Halt [Stop]". An entry without '^' makes
                            // Split('^')[1] throw, and the catch at the end reports it.
                            string[] buttonArray = buttonInformation.TrimEnd('|').Split('|');
                            foreach (string s in buttonArray)
                            {
                                string buttonName = s.Split('^')[0].Trim();
                                string buttonText = s.Split('^')[1].Trim();
                                tbSpinnerCustomButtons.Items.Add(buttonText + " [" + buttonName + "]");
                            }
                        }
                        // Of the four kind branches, only custom leaves grid display enabled. The
                        // other three clear it.
                        cbSpinnerDisplayGrid.Enabled = true;
                        rbSpinnerTypeCustom.Checked = true;
                        tbSpinnerCustomButtons.Enabled = true;
                        nudSpinnerN09Sections.Enabled = false;
                        grpMMType.Enabled = false;
                        nudSpinnerMMMin.Enabled = false;
                        nudSpinnerMMMax.Enabled = false;
                        nudSpinnerMMInc.Enabled = false;
                        cbSpinnerMMDevice.Enabled = false;
                        cbSpinnerMMDevice.Items.Clear();
                        cbSpinnerMMButton.Enabled = false;
                        cbSpinnerMMButton.Items.Clear();
                        cbSpinnerN09Device.Enabled = false;
                        cbSpinnerN09Device.Items.Clear();
                        if (freeText.Trim().Length > 0)
                            txtSpinWatcher.Text = freeText.Trim();
                    }
                    else if (attr.ToLower() == "freetext")
                    {
                        string cPostScript = "";
                        cPostScript = xmlParser.XmlGetButtonPostScript(device, button);
                        if (cPostScript != "")
                        {
                            cbSpinnerScript.Checked = true;
                            txtSpinnerScript.Enabled = true;
                            txtSpinnerScript.Text = cPostScript;
                        }
                        cbSpinnerDisplayTable.Enabled = true;
                        // Free-text layout holds the entries before the first ':' joined by '|',
                        // with a trailing '|' trimmed. An empty first part adds nothing.
                        String[] buttonFreeTexts = curcmd.Split(':');
                        lstSpinnerFreeText.Items.Clear();
                        if (buttonFreeTexts[0] != "")
                        {
                            // "On|Off|Auto|" lists On, Off and Auto.
                            string[] buttonArray = buttonFreeTexts[0].TrimEnd('|').Split('|');
                            foreach (string s in buttonArray)
                            {
                                lstSpinnerFreeText.Items.Add(s);
                            }
                        }
                        txtSpinnerFreeText.Enabled = true;
                        btnRemoveSpinnerFreeText.Enabled = true;
                        btnAddSpinnerFreeText.Enabled = true;
                        btnSpinnerFreeTextUp.Enabled = true;
                        btnSpinnerFreeTextDown.Enabled = true;
                        lstSpinnerFreeText.Enabled = true;
                        rbSpinnerTypeFreeText.Checked = true;
                        tbSpinnerCustomButtons.Enabled = false;
                        nudSpinnerN09Sections.Enabled = false;
                        cbSpinnerDisplayGrid.Enabled = false;
                        cbSpinnerDisplayGrid.Checked = false;
                        cbSpinnerGridHorzScroll.Enabled = false;
                        cbSpinnerGridHorzScroll.Checked = false;
                        grpMMType.Enabled = false;
                        nudSpinnerMMMin.Enabled = false;
                        nudSpinnerMMMax.Enabled = false;
                        nudSpinnerMMInc.Enabled = false;
                        cbSpinnerMMDevice.Enabled = false;
                        cbSpinnerMMDevice.Items.Clear();
                        cbSpinnerMMButton.Enabled = false;
                        cbSpinnerMMButton.Items.Clear();
                        cbSpinnerN09Device.Enabled = false;
                        cbSpinnerN09Device.Items.Clear();
                        txtSpinnerFreeText.Focus();
                    }
                    pnlDefineSpinner.BringToFront();
                    pnlDefineSpinner.Visible = true;
                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                    // Watcher text from the button text applies to every kind except numeric 0-9.
                    // This repeats what the min-max and custom branches already set.
                    if (attr.ToLower() != "numeric_0-9" && freeText.Trim().Length > 0)
                        txtSpinWatcher.Text = freeText.Trim();
                }
                // Slider buttons use either the exec_button or the multi-exec layout, chosen by
                // the link-activity field.
                if (type.ToLower().StartsWith("slide"))
                {
                    lblSliderButtonName.Text = device + " - " + button;
                    string attr = xmlParser.XmlGetLinkActivity(device, button);
                    string freeText = xmlParser.XmlGetButtonText(device, button);
                    txtSliderScript.Text = "";
                    cbSliderScript.Checked = false;
                    // exec_button layout is
                    // "min:max:inc:init:device^button[:releaseDevice^releaseButton]", e.g.
                    // "0:10:1:5:TV^Vol". A sixth part turns on the release command.
                    if (attr.ToLower() == "exec_button")
                    {
                        rbSliderButtonExec.Checked = true;
                        cbSliderButtonExecDevice.Enabled = true;
                        cbSliderButtonExecButton.Enabled = true;
                        cbSliderSnapToTouch.Enabled = true;
                        cbSliderSnapToTouch.Checked = false;
                        cbSliderButtonMultiLeftDevice.Enabled = false;
                        cbSliderButtonMultiLeftButton.Enabled = false;
                        cbSliderButtonMultiRightDevice.Enabled = false;
                        cbSliderButtonMultiRightButton.Enabled = false;
                        cbSliderButtonExecDevice.Items.Clear();
                        cbSliderButtonExecButton.Items.Clear();
                        // "[none]" comes ahead of all real devices, so this list is never empty.
                        cbSliderButtonExecDevice.Items.Add("[none]");

                        // An IR repeat value of "1" means snap to touch.
                        if (xmlParser.XmlGetIrRepeat(device, button) == "1")
                        {
                            cbSliderSnapToTouch.Checked = true;
                        }

                        foreach (string[] allD in xmlParser.XmlLoadAllDevices(true))
                        {
                            cbSliderButtonExecDevice.Items.Add((string)allD[0]);
                        }
                        if (cbSliderButtonExecDevice.Items.Count > 0)
                        {
                            cbSliderButtonExecDevice.SelectedIndex = 0;
                            foreach (string[] b in xmlParser.XmlLoadDeviceButtons((string)cbSliderButtonExecDevice.Items[0]))
                            {
                                cbSliderButtonExecButton.Items.Add((string)b[0]);
                            }
                        }
                        string curcmd = xmlParser.XmlGetLearnedCode(device, button);
                        if (curcmd.Contains(":"))
                        {
                            String[] parts = curcmd.Split(':');
                            try
                            {
                                // Each part is set in its own try. A missing, non-numeric or
                                // out-of-range part skips only that field.
                                nudSliderMin.Value = Convert.ToInt32(parts[0]);
                            }
                            catch { }
                            try
                            {
                                nudSliderMax.Value = Convert.ToInt32(parts[1]);
                            }
                            catch { }
                            try
                            {
                                nudSliderInc.Value = Convert.ToInt32(parts[2]);
                            }
                            catch { }
                            try
                            {
                                nudSliderInit.Value = Convert.ToInt32(parts[3]);
                            }
                            catch { }
                            if (cbSliderButtonExecDevice.Items.Count > 0)
                            {
                                try
                                {
                                    // parts[4] holds "device^button", so "TV^Vol" selects device
                                    // TV and button Vol. A part without '^' throws on index 1,
                                    // which skips only the button.
                                    cbSliderButtonExecDevice.SelectedItem = parts[4].Split('^')[0];
                                }
                                catch { }
                                try
                                {
                                    cbSliderButtonExecButton.SelectedItem = parts[4].Split('^')[1];
                                }
                                catch { }
                            }
                            if (parts.Length > 5)
                            {
                                // The release lists are refilled and enabled only when the code
                                // has a sixth part.
                                cbSliderButtonReleaseCommand.Checked = true;
                                cbSliderButtonReleaseDevice.Enabled = true;
                                cbSliderButtonReleaseButton.Enabled = true;
                                cbSliderButtonReleaseDevice.Items.Clear();
                                cbSliderButtonReleaseButton.Items.Clear();
                                foreach (string[] allD in xmlParser.XmlLoadAllDevices(true))
                                {
                                    cbSliderButtonReleaseDevice.Items.Add((string)allD[0]);
                                }
                                if (cbSliderButtonReleaseDevice.Items.Count > 0)
                                {
                                    cbSliderButtonReleaseDevice.SelectedIndex = 0;
                                    foreach (string[] b in xmlParser.XmlLoadDeviceButtons((string)cbSliderButtonReleaseDevice.Items[0]))
                                    {
                                        cbSliderButtonReleaseButton.Items.Add((string)b[0]);
                                    }
                                    try
                                    {
                                        cbSliderButtonReleaseDevice.SelectedItem = parts[5].Split('^')[0];
                                    }
                                    catch { }
                                    try
                                    {
                                        cbSliderButtonReleaseButton.SelectedItem = parts[5].Split('^')[1];
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other kind is multi-exec:
                        // "min:max:inc:init:leftDevice^leftButton:rightDevice^rightButton[:release]",
                        // e.g. "0:10:1:5:TV^Down:TV^Up". A seventh part turns on the release
                        // command.
                        rbSliderMultiExec.Checked = true;
                        cbSliderButtonMultiLeftDevice.Enabled = true;
                        cbSliderButtonMultiLeftButton.Enabled = true;
                        cbSliderButtonMultiRightDevice.Enabled = true;
                        cbSliderButtonMultiRightButton.Enabled = true;
                        cbSliderButtonExecDevice.Enabled = false;
                        cbSliderButtonExecButton.Enabled = false;
                        // Snap to touch belongs to exec_button only, so it is locked and cleared
                        // here.
                        cbSliderSnapToTouch.Enabled = false;
                        cbSliderSnapToTouch.Checked = false;
                        cbSliderButtonMultiLeftDevice.Items.Clear();
                        cbSliderButtonMultiLeftButton.Items.Clear();
                        foreach (string[] allD in xmlParser.XmlLoadAllDevices(true))
                        {
                            cbSliderButtonMultiLeftDevice.Items.Add((string)allD[0]);
                        }
                        if (cbSliderButtonMultiLeftDevice.Items.Count > 0)
                        {
                            cbSliderButtonMultiLeftDevice.SelectedIndex = 0;
                            foreach (string[] b in xmlParser.XmlLoadDeviceButtons((string)cbSliderButtonMultiLeftDevice.Items[0]))
                            {
                                cbSliderButtonMultiLeftButton.Items.Add((string)b[0]);
                            }
                        }
                        string curcmd = xmlParser.XmlGetLearnedCode(device, button);
                        if (curcmd.Contains(":"))
                        {
                            String[] parts = curcmd.Split(':');
                            try
                            {
                                nudSliderMin.Value = Convert.ToInt32(parts[0]);
                            }
                            catch { }
                            try
                            {
                                nudSliderMax.Value = Convert.ToInt32(parts[1]);
                            }
                            catch { }
                            try
                            {
                                nudSliderInc.Value = Convert.ToInt32(parts[2]);
                            }
                            catch { }
                            try
                            {
                                nudSliderInit.Value = Convert.ToInt32(parts[3]);
                            }
                            catch { }
                            if (cbSliderButtonMultiLeftDevice.Items.Count > 0)
                            {
                                try
                                {
                                    cbSliderButtonMultiLeftDevice.SelectedItem = parts[4].Split('^')[0];
                                }
                                catch { }
                                try
                                {
                                    cbSliderButtonMultiLeftButton.SelectedItem = parts[4].Split('^')[1];
                                }
                                catch { }
                            }
                        }
                        // The right-hand lists are filled outside the first parse, so they are
                        // ready even when the code has no ':'.
                        cbSliderButtonMultiRightDevice.Items.Clear();
                        cbSliderButtonMultiRightButton.Items.Clear();
                        foreach (string[] allD in xmlParser.XmlLoadAllDevices(true))
                        {
                            cbSliderButtonMultiRightDevice.Items.Add((string)allD[0]);
                        }
                        if (cbSliderButtonMultiRightDevice.Items.Count > 0)
                        {
                            cbSliderButtonMultiRightDevice.SelectedIndex = 0;
                            foreach (string[] b in xmlParser.XmlLoadDeviceButtons((string)cbSliderButtonMultiRightDevice.Items[0]))
                            {
                                cbSliderButtonMultiRightButton.Items.Add((string)b[0]);
                            }
                        }
                        // The code is split again for the right-hand and release parts, after the
                        // right-hand lists are filled.
                        if (curcmd.Contains(":"))
                        {
                            String[] parts = curcmd.Split(':');
                            if (cbSliderButtonMultiRightDevice.Items.Count > 0)
                            {
                                try
                                {
                                    // parts[5] is the right-hand "device^button". When the code
                                    // has only five parts, both tries throw and both selections
                                    // are skipped.
                                    cbSliderButtonMultiRightDevice.SelectedItem = parts[5].Split('^')[0];
                                }
                                catch { }
                                try
                                {
                                    cbSliderButtonMultiRightButton.SelectedItem = parts[5].Split('^')[1];
                                }
                                catch { }
                            }
                            if (parts.Length > 6)
                            {
                                cbSliderButtonReleaseCommand.Checked = true;
                                cbSliderButtonReleaseDevice.Enabled = true;
                                cbSliderButtonReleaseButton.Enabled = true;
                                cbSliderButtonReleaseDevice.Items.Clear();
                                cbSliderButtonReleaseButton.Items.Clear();
                                foreach (string[] allD in xmlParser.XmlLoadAllDevices(true))
                                {
                                    cbSliderButtonReleaseDevice.Items.Add((string)allD[0]);
                                }
                                if (cbSliderButtonReleaseDevice.Items.Count > 0)
                                {
                                    cbSliderButtonReleaseDevice.SelectedIndex = 0;
                                    foreach (string[] b in xmlParser.XmlLoadDeviceButtons((string)cbSliderButtonReleaseDevice.Items[0]))
                                    {
                                        cbSliderButtonReleaseButton.Items.Add((string)b[0]);
                                    }
                                    try
                                    {
                                        cbSliderButtonReleaseDevice.SelectedItem = parts[6].Split('^')[0];
                                    }
                                    catch { }
                                    try
                                    {
                                        cbSliderButtonReleaseButton.SelectedItem = parts[6].Split('^')[1];
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                    // For both layouts the slider script comes from the post-script field. An
                    // empty one leaves the text empty and the checkbox unchecked, as the reset
                    // above set them.
                    string cPostScript = "";
                    cPostScript = xmlParser.XmlGetButtonPostScript(device, button);
                    if (cPostScript != "")
                    {
                        cbSliderScript.Checked = true;
                        txtSliderScript.Enabled = true;
                        txtSliderScript.Text = cPostScript;
                    }
                    // Trimmed button text becomes the watcher text only when it has non-space
                    // content.
                    if (freeText.Trim().Length > 0)
                        txtSliderWatcher.Text = freeText.Trim();
                    pnlDefineSlider.BringToFront();
                    pnlDefineSlider.Visible = true;
                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;

                }
                // Gesture pad buttons list their gestures in the learned code. The repeat interval
                // comes from the repeat-interval field and the velocity flag from the
                // link-activity field.
                if (type.ToLower().StartsWith("gp"))
                {
                    nudGPRepeatInterval.Enabled = true;
                    lblDefineGesturePad.Text = "Gesture Pad - " + button;
                    string gestures = "";
                    gestures = xmlParser.XmlGetLearnedCode(device, button);
                    try
                    {
                        // This is parsed with decimalProvider rather than the current culture. A
                        // bad value keeps the control's value.
                        nudGPRepeatInterval.Value = Convert.ToDecimal(xmlParser.XmlGetButtonRepeatInterval(device, button), decimalProvider);
                    }
                    catch { }
                    // Only the word "velocity", in any case, checks swipe velocity. Any other
                    // value does not touch the checkbox.
                    if (xmlParser.XmlGetLinkActivity(device, button).ToLower() == "velocity")
                    {
                        cbGesturePadSwipeVelocity.Checked = true;
                    }
                    // The two-stage tap options stay locked unless a matching tap gesture is
                    // present.
                    cbGestureTap2Stage.Enabled = false;
                    cbGestureTap2Stage.Checked = false;
                    cbGestureDoubleTap2Stage.Enabled = false;
                    cbGestureDoubleTap2Stage.Checked = false;
                    {
                        // Gestures are '|'-separated entries of the form
                        // "id:actionType:action[:extra]". Ids: 0 mouse pad, 1 to 4 swipe up, down,
                        // left, right, 5 and 6 rotate left and right, 7 single tap, 8 double tap.
                        // A '%' prefix on a swipe id marks the hold variant. "%7", "*7" and "%8"
                        // mark two-stage taps. Unknown ids match no case and are ignored.
                        string[] gesturesArray = gestures.Split('|');
                        foreach (string s in gesturesArray)
                        {
                            // An empty gestures string splits into one empty entry whose id ""
                            // matches no case. A swipe, rotate or tap entry with fewer than three
                            // parts makes gestureData[2] throw, and the catch at the end reports
                            // it.
                            string[] gestureData = s.Split(':');
                            switch (gestureData[0])
                            {
                                case "0":
                                    {
                                        // A mouse-pad action ending in "_e" selects the external
                                        // pad. The mouse pad forces the repeat interval to 0 and
                                        // locks it, overriding the value read before the loop.
                                        if (gestureData[1].EndsWith("_e"))
                                        {
                                            rbGestureMousePadExternal.Checked = true;
                                            rbGestureMousePadInternal.Checked = false;
                                        }
                                        else
                                        {
                                            rbGestureMousePadInternal.Checked = true;
                                            rbGestureMousePadExternal.Checked = false;
                                        }
                                        cbGestureMousePad.Checked = true;
                                        // The M suffix makes the literal a decimal, the type that
                                        // NumericUpDown.Value takes.
                                        nudGPRepeatInterval.Value = 0.0M;
                                        nudGPRepeatInterval.Enabled = false;
                                    }
                                    break;
                                case "1":
                                    {
                                        cbGestureSwipeUp.Checked = true;
                                        // '+' is dropped from swipe and rotate action types but
                                        // not from tap types. '^' in the action is shown as " - ".
                                        lblGestureSwipeUpActionType.Text = gestureData[1].Replace("+", "");
                                        lblGestureSwipeUpAction.Text = gestureData[2].Replace("^", " - ");
                                        cbGestureHoldUp.Enabled = true;
                                        cbGestureHoldUp.Checked = false;
                                    }
                                    break;
                                // Example: "%1:key:Vol^Up" checks swipe up with hold on, shows
                                // action type "key" and action "Vol - Up".
                                case "%1":
                                    {
                                        cbGestureSwipeUp.Checked = true;
                                        lblGestureSwipeUpActionType.Text = gestureData[1].Replace("+", "");
                                        lblGestureSwipeUpAction.Text = gestureData[2].Replace("^", " - ");
                                        cbGestureHoldUp.Enabled = true;
                                        cbGestureHoldUp.Checked = true;
                                    }
                                    break;
                                case "2":
                                    {
                                        cbGestureSwipeDown.Checked = true;
                                        lblGestureSwipeDownActionType.Text = gestureData[1].Replace("+", "");
                                        lblGestureSwipeDownAction.Text = gestureData[2].Replace("^", " - ");
                                        cbGestureHoldDown.Enabled = true;
                                        cbGestureHoldDown.Checked = false;
                                    }
                                    break;
                                case "%2":
                                    {
                                        cbGestureSwipeDown.Checked = true;
                                        lblGestureSwipeDownActionType.Text = gestureData[1].Replace("+", "");
                                        lblGestureSwipeDownAction.Text = gestureData[2].Replace("^", " - ");
                                        cbGestureHoldDown.Enabled = true;
                                        cbGestureHoldDown.Checked = true;
                                    }
                                    break;
                                case "3":
                                    {
                                        cbGestureSwipeLeft.Checked = true;
                                        lblGestureSwipeLeftActionType.Text = gestureData[1].Replace("+", "");
                                        lblGestureSwipeLeftAction.Text = gestureData[2].Replace("^", " - ");
                                        cbGestureHoldLeft.Enabled = true;
                                        cbGestureHoldLeft.Checked = false;
                                    }
                                    break;
                                case "%3":
                                    {
                                        cbGestureSwipeLeft.Checked = true;
                                        lblGestureSwipeLeftActionType.Text = gestureData[1].Replace("+", "");
                                        lblGestureSwipeLeftAction.Text = gestureData[2].Replace("^", " - ");
                                        cbGestureHoldLeft.Enabled = true;
                                        cbGestureHoldLeft.Checked = true;
                                    }
                                    break;
                                case "4":
                                    {
                                        cbGestureSwipeRight.Checked = true;
                                        lblGestureSwipeRightActionType.Text = gestureData[1].Replace("+", "");
                                        lblGestureSwipeRightAction.Text = gestureData[2].Replace("^", " - ");
                                        cbGestureHoldRight.Enabled = true;
                                        cbGestureHoldRight.Checked = false;
                                    }
                                    break;
                                case "%4":
                                    {
                                        cbGestureSwipeRight.Checked = true;
                                        lblGestureSwipeRightActionType.Text = gestureData[1].Replace("+", "");
                                        lblGestureSwipeRightAction.Text = gestureData[2].Replace("^", " - ");
                                        cbGestureHoldRight.Enabled = true;
                                        cbGestureHoldRight.Checked = true;
                                    }
                                    break;
                                case "5":
                                    {
                                        cbGestureRotateLeft.Checked = true;
                                        lblGestureRotateLeftActionType.Text = gestureData[1].Replace("+", "");
                                        lblGestureRotateLeftAction.Text = gestureData[2].Replace("^", " - ");
                                        // An optional fourth part is the rotation tolerance. A bad
                                        // value is ignored.
                                        if (gestureData.Length > 3)
                                            try
                                            {
                                                // The parsed int is cast to Decimal for Value. A
                                                // non-integer or out-of-range tolerance throws and
                                                // is dropped by the empty catch, which keeps the
                                                // previous tolerance.
                                                nudGPRotateLeftTolerance.Value = (Decimal)Convert.ToInt32(gestureData[3]);
                                            }
                                            catch
                                            {
                                            }
                                    }
                                    break;
                                case "6":
                                    {
                                        cbGestureRotateRight.Checked = true;
                                        lblGestureRotateRightActionType.Text = gestureData[1].Replace("+", "");
                                        lblGestureRotateRightAction.Text = gestureData[2].Replace("^", " - ");
                                        if (gestureData.Length > 3)
                                            try
                                            {
                                                nudGPRotateRightTolerance.Value = (Decimal)Convert.ToInt32(gestureData[3]);
                                            }
                                            catch
                                            {
                                            }
                                    }
                                    break;
                                case "7":
                                    {
                                        cbGestureSingleTap.Checked = true;
                                        // Tap action types are shown as stored, with any '+' kept.
                                        lblGestureSingleTapActionType.Text = gestureData[1];
                                        lblGestureSingleTapAction.Text = gestureData[2].Replace("^", " - ");
                                        cbGestureTap2Stage.Enabled = true;
                                        cbGestureTap2Stage.Checked = false;
                                    }
                                    break;
                                case "%7":
                                    {
                                        cbGestureSingleTap.Checked = true;
                                        lblGestureSingleTapActionType.Text = gestureData[1];
                                        lblGestureSingleTapAction.Text = gestureData[2].Replace("^", " - ");
                                        cbGestureTap2Stage.Enabled = true;
                                        cbGestureTap2Stage.Checked = true;
                                    }
                                    break;
                                // "*7" sets the same controls as "%7", and both check the
                                // two-stage tap.
                                case "*7":
                                    {
                                        cbGestureSingleTap.Checked = true;
                                        lblGestureSingleTapActionType.Text = gestureData[1];
                                        lblGestureSingleTapAction.Text = gestureData[2].Replace("^", " - ");
                                        cbGestureTap2Stage.Enabled = true;
                                        cbGestureTap2Stage.Checked = true;
                                    }
                                    break;
                                case "8":
                                    {
                                        cbGestureDoubleTap.Checked = true;
                                        lblGestureDoubleTapActionType.Text = gestureData[1];
                                        lblGestureDoubleTapAction.Text = gestureData[2].Replace("^", " - ");
                                        cbGestureDoubleTap2Stage.Enabled = true;
                                        cbGestureDoubleTap2Stage.Checked = false;
                                    }
                                    break;
                                case "%8":
                                    {
                                        cbGestureDoubleTap.Checked = true;
                                        lblGestureDoubleTapActionType.Text = gestureData[1];
                                        lblGestureDoubleTapAction.Text = gestureData[2].Replace("^", " - ");
                                        cbGestureDoubleTap2Stage.Enabled = true;
                                        cbGestureDoubleTap2Stage.Checked = true;
                                    }
                                    break;
                            }
                        }
                    }
                    pnlDefineGesturePad.BringToFront();
                    pnlDefineGesturePad.Visible = true;
                    pnlMain.Enabled = false;
                    menuStrip1.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from a branch ends here with its message. Controls changed before
                // the throw keep their new state.
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
