/*
 * Reshapes the button editor of the DeviceConfig form whenever a button-kind radio or an option
 * checkbox is checked. Each kind handler acts only when its own control becomes checked. It shows
 * or hides the voice, settings and text groups, unchecks other kind radios, clears label text and
 * web-view options, and resets the after-execute choice to doing nothing. Setting Checked in code
 * raises CheckedChanged whenever the value changes, so one handler's clearing steps can run the
 * repeat, timer, auto-refresh or label handlers. That is why each handler sets
 * grpAfterExecuteButton.Enabled near its end, after all the clears.
 */
using Ionic.Zip;
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Windows.Forms;

namespace TouchControl
{
    public partial class DeviceConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// Configures the editor for a command button. The AHK, ET, GC, Trans and HttpRequest
        /// handlers below repeat these steps exactly. When another handler unchecks this radio, the
        /// same event fires, but the guard lets it fall through with no change.
        /// </summary>
        private void rbButtonTypeCommand_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the newly selected kind does work; the radio being unchecked at the same moment
            // does nothing.
            if (rbButtonTypeCommand.Checked)
            {
                // Show as appropriate.
                lblVoiceControl.Visible = true;
                // Command buttons can repeat and give feedback, so both controls are enabled here,
                // in case a label, slider or similar kind had hidden or cleared them.
                txtVoiceControl.Visible = true;
                cbButtonRepeat.Enabled = true;
                cbButtonFeedback.Visible = true;
                cbButtonFeedback.Enabled = true;
                // Hides the USB-UIRT status that the IR kind may have shown; the same assignment
                // is repeated at the end of the method.
                lblUirtSuccess.Visible = false;
                gbButtonSettings.Visible = true;
                gbButtonText.Visible = true;
                rbButtonHtmlText.Enabled = true;

                // Stop editing button as a label.
                rbButtonTypeMacro.Checked = false;
                // Unchecks every non-command kind. The other command kinds and IR are not
                // unchecked here. Unchecking the label radio runs its else branch, which also
                // disables and clears the marquee option.
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;
                rbButtonTypeLabel.Checked = false;
                rbButtonTypeLink.Checked = false;
                rbButtonTypeUrl.Checked = false;
                rbButtonTypeWeb.Checked = false;
                rbButtonTypeFBClient.Checked = false;
                rbButtonTypeFBServer.Checked = false;
                rbButtonTypeScript.Checked = false;
                rbButtonTypeGroup.Checked = false;
                rbButtonTypeText.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                // The label text box is emptied and locked because only the label kind edits it.
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewTapRefresh.Enabled = false;
                // Tap refresh is left checked as the default, even though it is disabled for this
                // kind.
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                // If auto refresh was checked, clearing it runs
                // cbWebViewAutoRefresh_CheckedChanged, whose else branch resets the interval to 5
                // and disables grpAfterExecuteButton. The later line that re-enables the group
                // must therefore stay below this one.
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewZoom.Enabled = false;

                // Resets the follow-up action to doing nothing, so neither the mouse pad nor the
                // keyboard opens after execution.
                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Re-enables follow-up actions after the clearing steps above, which may have
                // disabled them through other handlers.
                grpAfterExecuteButton.Enabled = true;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Configures the editor for an AHK button in the same way as the command kind. It enables
        /// voice control, repeat and feedback, and leaves the other command kinds and IR checked as
        /// they were.
        /// </summary>
        private void rbButtonTypeAHK_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbButtonTypeAHK.Checked)
            {
                // Show as appropriate.
                lblVoiceControl.Visible = true;
                txtVoiceControl.Visible = true;
                // Repeat is enabled but not checked; its own handler opens the interval and timer
                // controls once the user ticks it.
                cbButtonRepeat.Enabled = true;
                cbButtonFeedback.Visible = true;
                cbButtonFeedback.Enabled = true;
                lblUirtSuccess.Visible = false;
                gbButtonSettings.Visible = true;
                gbButtonText.Visible = true;
                rbButtonHtmlText.Enabled = true;

                // Stop editing button as a label.
                rbButtonTypeMacro.Checked = false;
                // Unchecks the non-command kinds in the same order as the command handler.
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;
                rbButtonTypeLabel.Checked = false;
                rbButtonTypeLink.Checked = false;
                rbButtonTypeUrl.Checked = false;
                rbButtonTypeWeb.Checked = false;
                rbButtonTypeFBClient.Checked = false;
                rbButtonTypeFBServer.Checked = false;
                rbButtonTypeScript.Checked = false;
                rbButtonTypeGroup.Checked = false;
                rbButtonTypeText.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewTapRefresh.Enabled = false;
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                // Clearing auto refresh here can disable the after-execute group through its
                // handler, which is why the group is enabled again further down.
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Follow-up actions stay available for this kind, so this must run after the
                // clearing steps.
                grpAfterExecuteButton.Enabled = true;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Configures the editor for an ET button with the same steps as the command kind.
        /// </summary>
        private void rbButtonTypeET_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbButtonTypeET.Checked)
            {
                // Show as appropriate.
                lblVoiceControl.Visible = true;
                txtVoiceControl.Visible = true;
                // Enables repeat and feedback, which the gesture pad, slider, spinner and similar
                // kinds leave unchecked.
                cbButtonRepeat.Enabled = true;
                cbButtonFeedback.Visible = true;
                cbButtonFeedback.Enabled = true;
                lblUirtSuccess.Visible = false;
                gbButtonSettings.Visible = true;
                gbButtonText.Visible = true;
                rbButtonHtmlText.Enabled = true;

                // Stop editing button as a label.
                rbButtonTypeMacro.Checked = false;
                // Unchecking these kinds raises their CheckedChanged events, but their handlers
                // act only when checked, except the label handler's else branch.
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;
                rbButtonTypeLabel.Checked = false;
                rbButtonTypeLink.Checked = false;
                rbButtonTypeUrl.Checked = false;
                rbButtonTypeWeb.Checked = false;
                rbButtonTypeFBClient.Checked = false;
                rbButtonTypeFBServer.Checked = false;
                rbButtonTypeScript.Checked = false;
                rbButtonTypeGroup.Checked = false;
                rbButtonTypeText.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewTapRefresh.Enabled = false;
                // Tap refresh is always left checked here while it is disabled, so it starts
                // checked if a web kind is chosen later.
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Enables follow-up actions once the web-view resets above have run.
                grpAfterExecuteButton.Enabled = true;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Configures the editor for a GC button with the same steps as the command kind.
        /// </summary>
        private void rbButtonTypeGC_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbButtonTypeGC.Checked)
            {
                // Show as appropriate.
                lblVoiceControl.Visible = true;
                txtVoiceControl.Visible = true;
                // Makes repeat usable again; kinds such as URL and link leave it unchecked and its
                // group hidden.
                cbButtonRepeat.Enabled = true;
                cbButtonFeedback.Visible = true;
                cbButtonFeedback.Enabled = true;
                lblUirtSuccess.Visible = false;
                gbButtonSettings.Visible = true;
                gbButtonText.Visible = true;
                rbButtonHtmlText.Enabled = true;

                // Stop editing button as a label.
                rbButtonTypeMacro.Checked = false;
                // Clears the macro, slider, spinner, segmented, gesture pad, label, link, URL,
                // web, FB, script, group and text kinds.
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;
                rbButtonTypeLabel.Checked = false;
                rbButtonTypeLink.Checked = false;
                rbButtonTypeUrl.Checked = false;
                rbButtonTypeWeb.Checked = false;
                rbButtonTypeFBClient.Checked = false;
                rbButtonTypeFBServer.Checked = false;
                rbButtonTypeScript.Checked = false;
                rbButtonTypeGroup.Checked = false;
                rbButtonTypeText.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewTapRefresh.Enabled = false;
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                // Unchecking auto refresh can reset its interval to 5 through its handler, even
                // though the interval box is already disabled on the line above.
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Set after the clears so that no handler they trigger leaves the group disabled.
                grpAfterExecuteButton.Enabled = true;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Configures the editor for a Trans button with the same steps as the command kind.
        /// </summary>
        private void rbButtonTypeTrans_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbButtonTypeTrans.Checked)
            {
                // Show as appropriate.
                lblVoiceControl.Visible = true;
                txtVoiceControl.Visible = true;
                // Repeat and feedback are enabled here; their checked state is kept from before.
                cbButtonRepeat.Enabled = true;
                cbButtonFeedback.Visible = true;
                cbButtonFeedback.Enabled = true;
                lblUirtSuccess.Visible = false;
                gbButtonSettings.Visible = true;
                gbButtonText.Visible = true;
                rbButtonHtmlText.Enabled = true;

                // Stop editing button as a label.
                rbButtonTypeMacro.Checked = false;
                // Unchecks the non-command kinds; IR and the other command kinds are left
                // unchanged.
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;
                rbButtonTypeLabel.Checked = false;
                rbButtonTypeLink.Checked = false;
                rbButtonTypeUrl.Checked = false;
                rbButtonTypeWeb.Checked = false;
                rbButtonTypeFBClient.Checked = false;
                rbButtonTypeFBServer.Checked = false;
                rbButtonTypeScript.Checked = false;
                rbButtonTypeGroup.Checked = false;
                rbButtonTypeText.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewTapRefresh.Enabled = false;
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                // Auto refresh is cleared after its Enabled flag is turned off; the else branch of
                // its handler runs either way.
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Follow-up actions are available to this kind, so they are enabled last.
                grpAfterExecuteButton.Enabled = true;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Configures the editor for an HTTP request button with the same steps as the command
        /// kind.
        /// </summary>
        private void rbButtonTypeHttpRequest_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbButtonTypeHttpRequest.Checked)
            {
                // Show as appropriate.
                lblVoiceControl.Visible = true;
                txtVoiceControl.Visible = true;
                // Enables repeat and feedback and shows the settings and text groups, which other
                // kinds may have hidden.
                cbButtonRepeat.Enabled = true;
                cbButtonFeedback.Visible = true;
                cbButtonFeedback.Enabled = true;
                lblUirtSuccess.Visible = false;
                gbButtonSettings.Visible = true;
                gbButtonText.Visible = true;
                rbButtonHtmlText.Enabled = true;

                // Stop editing button as a label.
                rbButtonTypeMacro.Checked = false;
                // Unchecks every kind that is neither a command kind nor IR.
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;
                rbButtonTypeLabel.Checked = false;
                rbButtonTypeLink.Checked = false;
                rbButtonTypeUrl.Checked = false;
                rbButtonTypeWeb.Checked = false;
                rbButtonTypeFBClient.Checked = false;
                rbButtonTypeFBServer.Checked = false;
                rbButtonTypeScript.Checked = false;
                rbButtonTypeGroup.Checked = false;
                rbButtonTypeText.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewTapRefresh.Enabled = false;
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                // If this unchecks auto refresh, its handler disables grpAfterExecuteButton, which
                // the line below grpAfterExecuteButton's reset re-enables.
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Enables follow-up actions after all the clearing steps.
                grpAfterExecuteButton.Enabled = true;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Configures the editor for a gesture pad. Voice control and the settings group are
        /// hidden, while the text group stays visible. Options that a hidden group would otherwise
        /// keep checked are cleared, and follow-up actions are locked.
        /// </summary>
        private void rbButtonTypeGesturePad_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbButtonTypeGesturePad.Checked)
            {
                // Show as appropriate.
                lblVoiceControl.Visible = false;
                // Hides the voice control but does not empty its text.
                txtVoiceControl.Visible = false;
                gbButtonSettings.Visible = false;
                gbButtonText.Visible = true;
                rbButtonHtmlText.Enabled = true;

                // Clear options.
                cbButtonFeedback.Checked = false;
                // If repeat was checked, clearing it runs cbButtonRepeat_CheckedChanged's else
                // branch. That branch resets the interval to 0.1, unchecks the timer and enables
                // grpAfterExecuteButton, which is disabled again at the end of this method.
                cbButtonRepeat.Checked = false;
                cbButtonTimer.Checked = false;
                // Unchecks IR and all command kinds. The macro, slider, spinner and segmented
                // kinds are not unchecked here.
                rbButtonTypeIR.Checked = false;
                rbButtonTypeCommand.Checked = false;
                rbButtonTypeAHK.Checked = false;
                rbButtonTypeET.Checked = false;
                rbButtonTypeGC.Checked = false;
                rbButtonTypeTrans.Checked = false;
                rbButtonTypeHttpRequest.Checked = false;

                // Stop editing button as a label.
                rbButtonTypeLabel.Checked = false;
                rbButtonTypeLink.Checked = false;
                rbButtonTypeUrl.Checked = false;
                rbButtonTypeWeb.Checked = false;
                rbButtonTypeFBClient.Checked = false;
                rbButtonTypeFBServer.Checked = false;
                rbButtonTypeScript.Checked = false;
                rbButtonTypeGroup.Checked = false;
                rbButtonTypeText.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewTapRefresh.Enabled = false;
                // Tap refresh is left checked as the disabled default.
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Disabled last so that the repeat handler triggered above cannot leave follow-up
                // actions enabled.
                grpAfterExecuteButton.Enabled = false;
                lblUirtSuccess.Visible = false;
            }
        }
		
        /// <summary>
        /// Configures the editor for a slider. Both the settings and text groups are hidden, and
        /// the button text, HTML text and voice text are emptied. The visibility of the voice
        /// control is left as it was.
        /// </summary>
        private void rbButtonTypeSlider_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbButtonTypeSlider.Checked)
            {
                // Show as appropriate.
                gbButtonSettings.Visible = false;
                // Hides the text group, so the text-mode radios and text boxes below are reset
                // rather than left with hidden values.
                gbButtonText.Visible = false;

                // Clear options.
                rbButtonTextText.Checked = false;
                // Neither text mode stays selected while the text group is hidden.
                rbButtonHtmlText.Checked = false;
                txtButtonTextText.Text = "";
                // Empties the voice text even though this method does not hide the voice control.
                txtVoiceControl.Text = "";
                txtButtonHtmlText.Text = "";
                cbButtonFeedback.Checked = false;
                // Clearing repeat can run its handler, which resets the repeat interval and
                // enables follow-up actions until the line below grpAfterExecuteButton disables
                // them.
                cbButtonRepeat.Checked = false;
                cbButtonTimer.Checked = false;
                // Unchecks IR and all command kinds; the macro, spinner, segmented and gesture pad
                // kinds are not unchecked here.
                rbButtonTypeIR.Checked = false;
                rbButtonTypeCommand.Checked = false;
                rbButtonTypeAHK.Checked = false;
                rbButtonTypeET.Checked = false;
                rbButtonTypeGC.Checked = false;
                rbButtonTypeTrans.Checked = false;
                rbButtonTypeHttpRequest.Checked = false;

                // Stop editing button as a label.
                rbButtonTypeLabel.Checked = false;
                // Unchecks the label and other display kinds; the label handler's else branch
                // disables the marquee option.
                rbButtonTypeLink.Checked = false;
                rbButtonTypeUrl.Checked = false;
                rbButtonTypeWeb.Checked = false;
                rbButtonTypeFBClient.Checked = false;
                rbButtonTypeFBServer.Checked = false;
                rbButtonTypeScript.Checked = false;
                rbButtonTypeGroup.Checked = false;
                rbButtonTypeText.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewTapRefresh.Enabled = false;
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                // Auto refresh is cleared after the interval box is disabled; its handler also
                // sets the interval back to 5.
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Follow-up actions are locked for sliders and set after the clears so that no
                // triggered handler overrides this.
                grpAfterExecuteButton.Enabled = false;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Configures the editor for a spinner with the same steps as the slider kind. It hides
        /// both groups, empties all text fields and locks follow-up actions.
        /// </summary>
        private void rbButtonTypeSpinner_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbButtonTypeSpinner.Checked)
            {
                // Show as appropriate.
                gbButtonSettings.Visible = false;
                // With both groups hidden, only the reset steps below shape what is saved for the
                // text options.
                gbButtonText.Visible = false;

                // Clear options.
                rbButtonTextText.Checked = false;
                rbButtonHtmlText.Checked = false;
                // The button text, voice text and HTML text are all emptied.
                txtButtonTextText.Text = "";
                txtVoiceControl.Text = "";
                txtButtonHtmlText.Text = "";
                cbButtonFeedback.Checked = false;
                // If repeat was checked, its handler runs here, resets the interval to 0.1 and
                // unchecks the timer.
                cbButtonRepeat.Checked = false;
                cbButtonTimer.Checked = false;
                // Unchecks IR and all command kinds.
                rbButtonTypeIR.Checked = false;
                rbButtonTypeCommand.Checked = false;
                rbButtonTypeAHK.Checked = false;
                rbButtonTypeET.Checked = false;
                rbButtonTypeGC.Checked = false;
                rbButtonTypeTrans.Checked = false;
                rbButtonTypeHttpRequest.Checked = false;

                // Stop editing button as a label.
                rbButtonTypeLabel.Checked = false;
                // Unchecks the label and display kinds.
                rbButtonTypeLink.Checked = false;
                rbButtonTypeUrl.Checked = false;
                rbButtonTypeWeb.Checked = false;
                rbButtonTypeFBClient.Checked = false;
                rbButtonTypeFBServer.Checked = false;
                rbButtonTypeScript.Checked = false;
                rbButtonTypeGroup.Checked = false;
                rbButtonTypeText.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewTapRefresh.Enabled = false;
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                // Unchecking auto refresh may also run its handler, which disables
                // grpAfterExecuteButton.
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Locks follow-up actions after every clear above.
                grpAfterExecuteButton.Enabled = false;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Configures the editor for a segmented control. It hides only the settings group.
        /// Visibility of the text group and voice control, and the text fields, are left as they
        /// were.
        /// </summary>
        private void rbButtonTypeSegmented_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbButtonTypeSegmented.Checked)
            {
                // Show as appropriate.
                gbButtonSettings.Visible = false;

                // Clear options.
                cbButtonFeedback.Checked = false;
                // Clears repeat and timer while their group is hidden; the repeat handler's else
                // branch may enable grpAfterExecuteButton, which the line below disables.
                cbButtonRepeat.Checked = false;
                cbButtonTimer.Checked = false;
                // Unchecks IR and all command kinds; the macro, slider, spinner and gesture pad
                // kinds are not unchecked here.
                rbButtonTypeIR.Checked = false;
                rbButtonTypeCommand.Checked = false;
                rbButtonTypeAHK.Checked = false;
                rbButtonTypeET.Checked = false;
                rbButtonTypeGC.Checked = false;
                rbButtonTypeTrans.Checked = false;
                rbButtonTypeHttpRequest.Checked = false;

                // Stop editing button as a label.
                rbButtonTypeLabel.Checked = false;
                // Unchecks the label and display kinds, so a previously checked label loses its
                // marquee option through its handler.
                rbButtonTypeLink.Checked = false;
                rbButtonTypeUrl.Checked = false;
                rbButtonTypeWeb.Checked = false;
                rbButtonTypeFBClient.Checked = false;
                rbButtonTypeFBServer.Checked = false;
                rbButtonTypeScript.Checked = false;
                rbButtonTypeGroup.Checked = false;
                rbButtonTypeText.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewTapRefresh.Enabled = false;
                // Leaves tap refresh checked as the disabled default.
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Follow-up actions stay locked for this kind, set after the clearing steps.
                grpAfterExecuteButton.Enabled = false;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Links repeat to the follow-up actions. A repeating button forces doing nothing
        /// afterwards and unlocks the interval and timer controls. Turning repeat off restores
        /// follow-up actions and resets every repeat-related control.
        /// </summary>
        private void cbButtonRepeat_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs both when the user ticks the box and when another handler sets Checked in code.
            if (cbButtonRepeat.Checked)
            {
                // Stop any navigation to mouse pad or number pad.
                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // The follow-up choice is fixed to doing nothing while repeat is on.
                this.grpAfterExecuteButton.Enabled = false;
                // Allow repeat interval to be set.
                udButtonRepeatInterval.Enabled = true;
                // The interval box gets a white background when enabled and the TouchControlLight
                // colour when disabled.
                udButtonRepeatInterval.BackColor = System.Drawing.Color.White;
                // The timer is only offered for repeating buttons.
                cbButtonTimer.Enabled = true;
            }
            else
            {
                // Re-enables follow-up actions. Kind handlers that clear repeat run this branch,
                // so they disable the group again afterwards when their kind does not allow
                // follow-ups.
                this.grpAfterExecuteButton.Enabled = true;
                // Resets the interval to 0.1. The value must lie within the control's Minimum and
                // Maximum, or NumericUpDown.Value throws an ArgumentOutOfRangeException.
                udButtonRepeatInterval.Value = (decimal)0.1;
                udButtonRepeatInterval.Enabled = false;
                udButtonRepeatInterval.BackColor = TouchControlLight;
                cbButtonTimer.Enabled = false;
                // Unchecking the timer runs cbButtonTimer_CheckedChanged's else branch, which
                // disables and unchecks both timer modes.
                cbButtonTimer.Checked = false;
                // Both timer modes are also unchecked here directly, so they end cleared even if
                // the timer was already unchecked and its handler does not run.
                rbButtonTimerOnce.Checked = false;
                rbButtonTimerInterval.Checked = false;
            }
        }

        /// <summary>
        /// Turns the timer mode radios on or off with the timer checkbox. It picks Once as the
        /// default mode when the timer is ticked.
        /// </summary>
        private void cbButtonTimer_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbButtonTimer.Checked)
            {
                // Show the display options.
                rbButtonTimerOnce.Enabled = true;
                // Checks Once by default so that a ticked timer always starts with a mode
                // selected.
                rbButtonTimerOnce.Checked = true;
                rbButtonTimerInterval.Enabled = true;
            }
            else
            {
                // Disables both modes and then unchecks them, leaving neither selected.
                rbButtonTimerOnce.Enabled = false;
                rbButtonTimerInterval.Enabled = false;
                rbButtonTimerOnce.Checked = false;
                rbButtonTimerInterval.Checked = false;
            }
        }

        /// <summary>
        /// Pairs web-view auto refresh with its interval box. When checked, it forces doing nothing
        /// as the follow-up and unlocks the interval. When unchecked, it resets the interval to 5
        /// and disables it.
        /// </summary>
        private void cbWebViewAutoRefresh_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbWebViewAutoRefresh.Checked)
            {
                // Stop any navigation to mouse pad or number pad.
                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Auto refresh locks follow-up actions to doing nothing.
                this.grpAfterExecuteButton.Enabled = false;
                // Allow refresh interval to be set.
                nudWebViewRefreshInterval.Enabled = true;
                nudWebViewRefreshInterval.BackColor = System.Drawing.Color.White;
            }
            else
            {
                // Both branches leave grpAfterExecuteButton disabled. Kind handlers that allow
                // follow-ups, such as the command kinds, therefore enable the group after clearing
                // auto refresh.
                this.grpAfterExecuteButton.Enabled = false;
                // Resets the interval to 5; this value must lie within the control's range, or
                // NumericUpDown.Value throws.
                nudWebViewRefreshInterval.Value = (decimal)5;
                nudWebViewRefreshInterval.Enabled = false;
                nudWebViewRefreshInterval.BackColor = TouchControlLight;
            }
        }

        /// <summary>
        /// When zoom is ticked, forces doing nothing as the follow-up action. In both branches the
        /// after-execute group ends disabled.
        /// </summary>
        private void cbWebViewZoom_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbWebViewZoom.Checked)
            {
                // Stop any navigation to mouse pad or number pad.
                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Disables the follow-up choice after forcing doing nothing.
                this.grpAfterExecuteButton.Enabled = false;
            }
            else
            {
                // Unticking zoom also leaves follow-up actions disabled.
                this.grpAfterExecuteButton.Enabled = false;
            }
        }

        /// <summary>
        /// Configures the editor for a URL button. It keeps voice control and the text group, hides
        /// the settings group and locks follow-up actions.
        /// </summary>
        private void rbButtonTypeUrl_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbButtonTypeUrl.Checked)
            {
                // Show as appropriate.
                lblVoiceControl.Visible = true;
                txtVoiceControl.Visible = true;
                // Hides repeat, timer and feedback, which are then unchecked below.
                gbButtonSettings.Visible = false;
                gbButtonText.Visible = true;
                rbButtonHtmlText.Enabled = true;

                // Clear options.
                cbButtonFeedback.Checked = false;
                // If repeat was checked, its handler runs here and enables grpAfterExecuteButton
                // until the final lines of this method disable it again.
                cbButtonRepeat.Checked = false;
                cbButtonTimer.Checked = false;
                rbButtonTypeIR.Checked = false;
                rbButtonTypeCommand.Checked = false;
                rbButtonTypeAHK.Checked = false;
                rbButtonTypeET.Checked = false;
                rbButtonTypeGC.Checked = false;
                rbButtonTypeTrans.Checked = false;
                rbButtonTypeHttpRequest.Checked = false;
                // Besides IR and the command kinds, this also unchecks the macro, slider, spinner,
                // segmented and gesture pad kinds. The label, link, web, FB, script, group and
                // text kinds are not unchecked here.
                rbButtonTypeMacro.Checked = false;
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                // Auto refresh is disabled first and then cleared, which can run its handler to
                // reset the interval to 5.
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewTapRefresh.Enabled = false;
                // Tap refresh is left checked as the disabled default.
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Locks follow-up actions after all the clearing steps.
                grpAfterExecuteButton.Enabled = false;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Configures the editor for a web view. It hides both groups, empties every text field and
        /// unlocks the web-view options with default values. Follow-up actions are locked.
        /// </summary>
        private void rbButtonTypeWeb_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbButtonTypeWeb.Checked)
            {
                // Show as appropriate.
                gbButtonSettings.Visible = false;
                // With both groups hidden, the reset steps below shape the text and option values.
                gbButtonText.Visible = false;

                // Clear options.
                rbButtonTextText.Checked = false;
                rbButtonHtmlText.Checked = false;
                // Empties button text, voice text and HTML text.
                txtButtonTextText.Text = "";
                txtVoiceControl.Text = "";
                txtButtonHtmlText.Text = "";
                cbButtonFeedback.Checked = false;
                // Clearing repeat can run its handler, which enables grpAfterExecuteButton until
                // it is disabled at the end of this method.
                cbButtonRepeat.Checked = false;
                cbButtonTimer.Checked = false;
                rbButtonTypeIR.Checked = false;
                rbButtonTypeCommand.Checked = false;
                rbButtonTypeAHK.Checked = false;
                rbButtonTypeET.Checked = false;
                rbButtonTypeGC.Checked = false;
                rbButtonTypeTrans.Checked = false;
                rbButtonTypeHttpRequest.Checked = false;
                // Also unchecks the macro, slider, spinner, segmented and gesture pad kinds; the
                // label, link, URL, FB, script, group and text kinds are not unchecked here.
                rbButtonTypeMacro.Checked = false;
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                // Enables auto refresh, zoom, tap refresh and interactive. The refresh interval
                // box is not enabled here; cbWebViewAutoRefresh_CheckedChanged enables it once
                // auto refresh is ticked.
                cbWebViewAutoRefresh.Enabled = true;
                cbWebViewZoom.Enabled = true;
                cbWebViewTapRefresh.Enabled = true;
                // Tap refresh starts checked and interactive starts unchecked as the defaults for
                // a new web view.
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = true;
                cbWebViewInteractive.Checked = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Follow-up actions stay locked for web views; ticking auto refresh or zoom keeps
                // them locked too.
                grpAfterExecuteButton.Enabled = false;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Puts the editor into label mode. It hides voice, settings and text controls, empties the
        /// text fields and opens the label text box and marquee option. When the radio is
        /// unchecked, the else branch locks and clears those label-only controls.
        /// </summary>
        private void rbButtonTypeLabel_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbButtonTypeLabel.Checked)
            {
                // Show as appropriate.
                lblVoiceControl.Visible = false;
                // Hides the voice control and also empties its text below.
                txtVoiceControl.Visible = false;
                gbButtonSettings.Visible = false;
                gbButtonText.Visible = false;

                // Clear options.
                rbButtonTextText.Checked = false;
                // Neither text mode stays selected, and the button text, voice text and HTML text
                // are emptied.
                rbButtonHtmlText.Checked = false;
                txtButtonTextText.Text = "";
                txtVoiceControl.Text = "";
                txtButtonHtmlText.Text = "";
                cbButtonFeedback.Checked = false;
                // If repeat was checked, its handler runs here and enables follow-up actions until
                // the line near the end of this method disables them.
                cbButtonRepeat.Checked = false;
                cbButtonTimer.Checked = false;
                rbButtonTypeIR.Checked = false;
                rbButtonTypeCommand.Checked = false;
                rbButtonTypeAHK.Checked = false;
                rbButtonTypeET.Checked = false;
                rbButtonTypeGC.Checked = false;
                rbButtonTypeTrans.Checked = false;
                rbButtonTypeHttpRequest.Checked = false;
                // Unchecks the macro, slider, spinner, segmented and gesture pad kinds, along with
                // IR and the command kinds; the link, URL, web, FB, script, group and text kinds
                // are not unchecked here.
                rbButtonTypeMacro.Checked = false;
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;

                // Start editing as a label.
                txtLabelText.Enabled = true;
                // Moves focus to the label text box so the user can type straight away; the box
                // must be enabled first for it to take focus.
                txtLabelText.Focus();
                // The marquee option is only enabled while the label kind is selected.
                cbLabelMarquee.Enabled = true;

                // Reset everything as necessary.
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewTapRefresh.Enabled = false;
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                // Auto refresh is cleared after being disabled, which can run its handler and
                // reset the interval to 5.
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Follow-up actions are locked for labels and set after all clears.
                grpAfterExecuteButton.Enabled = false;
                lblUirtSuccess.Visible = false;
            }
            else
            {
                // Runs whenever the label radio loses its check, including when another kind
                // handler unchecks it. The other kind handlers do not touch cbLabelMarquee, so
                // this is where the marquee option is cleared.
                txtLabelText.Enabled = false;
                cbLabelMarquee.Enabled = false;
                cbLabelMarquee.Checked = false;
            }
        }

        /// <summary>
        /// Configures the editor for an FB client button. It hides both groups, empties all text
        /// fields, resets the web-view options and locks follow-up actions.
        /// </summary>
        private void rbButtonTypeFBClient_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbButtonTypeFBClient.Checked)
            {
                // Show as appropriate.
                gbButtonSettings.Visible = false;
                // With both groups hidden, the text and option values are reset below.
                gbButtonText.Visible = false;

                // Clear options.
                rbButtonTextText.Checked = false;
                rbButtonHtmlText.Checked = false;
                txtButtonTextText.Text = "";
                txtVoiceControl.Text = "";
                txtButtonHtmlText.Text = "";
                cbButtonFeedback.Checked = false;
                // Clearing repeat can run its handler, which resets the interval to 0.1 and
                // briefly enables follow-up actions.
                cbButtonRepeat.Checked = false;
                cbButtonTimer.Checked = false;
                rbButtonTypeIR.Checked = false;
                rbButtonTypeCommand.Checked = false;
                rbButtonTypeAHK.Checked = false;
                rbButtonTypeET.Checked = false;
                rbButtonTypeGC.Checked = false;
                rbButtonTypeTrans.Checked = false;
                rbButtonTypeHttpRequest.Checked = false;
                rbButtonTypeMacro.Checked = false;
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;
                // Also unchecks the URL kind, as well as every command, macro, slider, spinner,
                // segmented and gesture pad kind; the label, link, web, FB server, script, group
                // and text kinds are not unchecked here.
                rbButtonTypeUrl.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                // Disables auto refresh and then clears it; its handler, if it runs, resets the
                // interval to 5.
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewTapRefresh.Enabled = false;
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Follow-up actions are locked after all clears.
                grpAfterExecuteButton.Enabled = false;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Configures the editor for an FB server button with the same steps as the FB client kind.
        /// </summary>
        private void rbButtonTypeFBServer_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rbButtonTypeFBServer.Checked)
            {
                // Show as appropriate.
                gbButtonSettings.Visible = false;
                // Both groups are hidden, so the text fields and option boxes are reset below.
                gbButtonText.Visible = false;

                // Clear options.
                rbButtonTextText.Checked = false;
                rbButtonHtmlText.Checked = false;
                txtButtonTextText.Text = "";
                txtVoiceControl.Text = "";
                txtButtonHtmlText.Text = "";
                cbButtonFeedback.Checked = false;
                // If repeat was checked, clearing it runs its else branch, which also unchecks the
                // timer and its modes.
                cbButtonRepeat.Checked = false;
                cbButtonTimer.Checked = false;
                rbButtonTypeIR.Checked = false;
                rbButtonTypeCommand.Checked = false;
                rbButtonTypeAHK.Checked = false;
                rbButtonTypeET.Checked = false;
                rbButtonTypeGC.Checked = false;
                rbButtonTypeTrans.Checked = false;
                rbButtonTypeHttpRequest.Checked = false;
                rbButtonTypeMacro.Checked = false;
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;
                // Unchecks the URL kind too; the label, link, web, FB client, script, group and
                // text kinds are not unchecked here.
                rbButtonTypeUrl.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                // Clearing auto refresh after disabling it can reset its interval to 5 through its
                // handler.
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewTapRefresh.Enabled = false;
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Locks follow-up actions after the clears.
                grpAfterExecuteButton.Enabled = false;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Handles choosing IR (USB-UIRT). Like the command kind it shows voice control and repeat
        /// and allows follow-up actions, but it has no feedback and shows the USB-UIRT status.
        /// </summary>
        private void rbButtonTypeIR_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs only for the newly checked IR radio; unchecking it elsewhere falls through.
            if (rbButtonTypeIR.Checked)
            {
                // Show as appropriate.
                lblVoiceControl.Visible = true;
                txtVoiceControl.Visible = true;
                cbButtonRepeat.Enabled = true;
                // Feedback is hidden but not unchecked, so any earlier checked state is kept.
                cbButtonFeedback.Visible = false;
                gbButtonSettings.Visible = true;
                gbButtonText.Visible = true;
                rbButtonHtmlText.Enabled = true;

                // Stop editing button as a label.
                rbButtonTypeMacro.Checked = false;
                // Unchecks the non-command kinds; the command kinds are not unchecked here.
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;
                rbButtonTypeLabel.Checked = false;
                rbButtonTypeLink.Checked = false;
                rbButtonTypeUrl.Checked = false;
                rbButtonTypeWeb.Checked = false;
                rbButtonTypeFBClient.Checked = false;
                rbButtonTypeFBServer.Checked = false;
                rbButtonTypeScript.Checked = false;
                rbButtonTypeGroup.Checked = false;
                rbButtonTypeText.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewTapRefresh.Enabled = false;
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                // If auto refresh was checked, its handler disables grpAfterExecuteButton, which
                // is re-enabled two steps later.
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Follow-up actions are enabled after the clears, because IR buttons allow them.
                grpAfterExecuteButton.Enabled = true;
                // Shows the USB-UIRT status label.
                checkForUsbUirt();
            }
        }

        /// <summary>
        /// Handles choosing an IR macro. It shows voice control and button text, hides the button
        /// settings and allows follow-up actions. Repeat keeps its state, which the edit code reads
        /// from the stored type before it chooses this kind.
        /// </summary>
        private void rbButtonTypeMacro_CheckedChanged(object sender, System.EventArgs e)
        {
            // Acts only when the macro radio becomes checked.
            if (rbButtonTypeMacro.Checked)
            {
                // Show as appropriate.
                lblVoiceControl.Visible = true;
                txtVoiceControl.Visible = true;
                // The settings group is hidden, but repeat, feedback and timer are not unchecked
                // here.
                gbButtonSettings.Visible = false;
                gbButtonText.Visible = true;
                rbButtonHtmlText.Enabled = true;

                // Clear options.
                rbButtonTypeIR.Checked = false;
                rbButtonTypeCommand.Checked = false;
                rbButtonTypeAHK.Checked = false;
                rbButtonTypeET.Checked = false;
                rbButtonTypeGC.Checked = false;
                rbButtonTypeTrans.Checked = false;
                rbButtonTypeHttpRequest.Checked = false;

                // Stop editing button as a label.
                rbButtonTypeLabel.Checked = false;
                rbButtonTypeLink.Checked = false;
                rbButtonTypeUrl.Checked = false;
                rbButtonTypeWeb.Checked = false;
                rbButtonTypeFBClient.Checked = false;
                rbButtonTypeFBServer.Checked = false;
                rbButtonTypeScript.Checked = false;
                rbButtonTypeGroup.Checked = false;
                rbButtonTypeText.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                cbWebViewTapRefresh.Enabled = false;
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                // Clearing auto refresh can disable grpAfterExecuteButton through its handler,
                // which is why the group is enabled last.
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Macros allow follow-up actions, so the group is enabled after all clears.
                grpAfterExecuteButton.Enabled = true;
                lblUirtSuccess.Visible = false;
            }
        }

        /// <summary>
        /// Handles choosing a link. Like the URL kind it keeps voice control and button text but
        /// hides repeat, timer and feedback, and it locks follow-up actions.
        /// </summary>
        private void rbButtonTypeLink_CheckedChanged(object sender, System.EventArgs e)
        {
            // Acts only when the link radio becomes checked.
            if (rbButtonTypeLink.Checked)
            {
                // Show as appropriate.
                lblVoiceControl.Visible = true;
                txtVoiceControl.Visible = true;
                gbButtonSettings.Visible = false;
                gbButtonText.Visible = true;
                rbButtonHtmlText.Enabled = true;

                // Clear options.
                cbButtonFeedback.Checked = false;
                // If repeat was checked, its handler runs here, resets the interval to 0.1 and
                // enables follow-up actions until the end of this method.
                cbButtonRepeat.Checked = false;
                cbButtonTimer.Checked = false;
                rbButtonTypeIR.Checked = false;
                rbButtonTypeCommand.Checked = false;
                rbButtonTypeAHK.Checked = false;
                rbButtonTypeET.Checked = false;
                rbButtonTypeGC.Checked = false;
                rbButtonTypeTrans.Checked = false;
                rbButtonTypeHttpRequest.Checked = false;
                // Also unchecks the macro, slider, spinner, segmented and gesture pad kinds; the
                // label, URL, web, FB, script, group and text kinds are not unchecked here.
                rbButtonTypeMacro.Checked = false;
                rbButtonTypeSlider.Checked = false;
                rbButtonTypeSpinner.Checked = false;
                rbButtonTypeSegmented.Checked = false;
                rbButtonTypeGesturePad.Checked = false;

                // Reset everything as necessary.
                txtLabelText.Text = "";
                txtLabelText.Enabled = false;
                cbWebViewAutoRefresh.Enabled = false;
                // Auto refresh is disabled and then cleared, which can reset its interval to 5
                // through its handler.
                cbWebViewAutoRefresh.Checked = false;
                cbWebViewTapRefresh.Enabled = false;
                cbWebViewTapRefresh.Checked = true;
                cbWebViewInteractive.Enabled = false;
                cbWebViewInteractive.Checked = false;
                nudWebViewRefreshInterval.Enabled = false;
                cbWebViewZoom.Enabled = false;

                rbDoNothing.Checked = true;
                rbButtonOpenMousePad.Checked = false;
                rbOpenKeyboard.Checked = false;
                // Follow-up actions are locked for links, set after all the clearing steps.
                grpAfterExecuteButton.Enabled = false;
                lblUirtSuccess.Visible = false;
            }
        }
    }
}
