/*
 * Lets the user edit a device's script text inside the configuration form or in an external
 * editor, and loads learned IR macro and press/release button data into the form. Each per-box
 * edit button records the panel that owns the box in currentScriptEditPanel and passes the box to
 * openScriptEditor. openScriptEditor either writes the text to a temp file, starts the configured
 * editor and hands the file to a ScriptEditWatcher, or docks txtScriptEdit beside pnlMain and
 * widens the form. Save copies the docked editor's text back into currentScriptEditBox, and Save
 * and Cancel both end in closeScriptEditor, which shrinks the form and re-enables that same panel.
 * The AutoHotKey QuickEdit table uses the same widen-and-dock layout, and LoadMacro parses a
 * stored learned-code string into the included-button lists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Timers;
using Ionic.Zip;
using ZeroconfService;

using System.Web; // for Server.HtmlDecode, HtmlEncode

namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
        /// <summary>
        /// Opens the AutoHotKey QuickEdit table: one row per "ahk" button of the selected device,
        /// with a label for its name and a multiline box for its script. Nothing happens while the
        /// table is already visible, so a second click cannot rebuild or widen it again.
        /// </summary>
        private void btnQuickEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(tblQuickEdit.Visible))
                {
                    // With no device selected in either list there is no device to read buttons
                    // from, so the click is ignored.
                    if (lstAllDevices.SelectedItems.Count == 0 && lstDevices.SelectedItems.Count == 0) return;

                    // The designer and the QuickEdit table use the same space right of pnlMain, so
                    // an open designer is toggled closed first through its own click handler.
                    if (this.designerVisible) btnDesignLayout_Click(sender, e);

                    if (TouchControl.Properties.Settings.Default.UndockDesigner)
                        pnlNavBar.Visible = true;

                    ListView targetList = null; 
                    // lstAllDevices takes priority; lstDevices is used only when the first list
                    // has no selection, so targetList is never null past this point.
                    if (lstAllDevices.SelectedItems.Count > 0)
                    {
                        targetList = lstAllDevices;
                    }
                    else if (lstDevices.SelectedItems.Count > 0)
                    {
                        targetList = lstDevices; 
                    }


                    tblQuickEdit.BackColor = TouchControlLight;
                    // The table is emptied and reset to two columns (name, script) before rows are
                    // added, so rows from an earlier QuickEdit session do not remain.
                    tblQuickEdit.Controls.Clear();
                    tblQuickEdit.RowCount = 0;
                    tblQuickEdit.ColumnCount = 2;


                    // Layout is suspended on both the form and the table while sizes are set and
                    // rows are added, so each change does not trigger its own relayout.
                    this.SuspendLayout();
                    tblQuickEdit.SuspendLayout();
                    tblQuickEdit.Left = pnlMain.Right + 5;
                    tblQuickEdit.Width = 320;

                    // The animation grows the form in 10 px steps until it reaches the table's
                    // right edge plus four frame-border widths, and the assignment below then
                    // snaps it to that exact width. For a target of 1000 from a width of 985, the
                    // loop runs 985, 995, 1005 and the snap sets 1000.
                    if (TouchControl.Properties.Settings.Default.AnimateLayoutPanel)
                    {
                        while (this.Width < (tblQuickEdit.Right + (SystemInformation.FrameBorderSize.Width * 4)))
                        {
                            this.Width += 10;
                        }
                    }
                    this.Width = tblQuickEdit.Right + (SystemInformation.FrameBorderSize.Width * 4);
                    tblQuickEdit.CellBorderStyle = TableLayoutPanelCellBorderStyle.Outset;
                    tblQuickEdit.Padding = new Padding(2, 0, 6, 0);
                    tblQuickEdit.Margin = new Padding(0, 0, 0, 0);

                    // Each tuple holds the button name at index 0 and its script at index 1;
                    // RowCount is raised before the controls are placed, so RowCount - 1 is the
                    // row just added.
                    foreach (string [] tuple in xmlParser.XmlGetDeviceButtonsOfType(targetList.SelectedItems[0].Text, "ahk")) 
                    { 
                        tblQuickEdit.RowCount++;
                        var button = new Label();
                        button.BorderStyle = BorderStyle.None;
                        button.Size = new Size(105, 80);
                        button.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
                        button.TextAlign = ContentAlignment.MiddleCenter;
                        button.Font = new Font("Calibri", 11f, FontStyle.Bold);
                        button.Text = tuple[0];
                        tblQuickEdit.Controls.Add(button);
                        tblQuickEdit.SetColumn(button, 0);
                        tblQuickEdit.SetRow(button, tblQuickEdit.RowCount - 1);

                        var box = new TextBox();
                        // The script box width comes from the table width: with the 320 px table,
                        // Math.Floor(320 * .8) - 28 = 256 - 28 = 228 px.
                        box.Size = new Size((int) Math.Floor(tblQuickEdit.Width * .8) - 28, 90);
                        box.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left);
                        box.ScrollBars = ScrollBars.Both;
                        box.BorderStyle = BorderStyle.FixedSingle;
                        box.Multiline = true;
                        box.Font = new Font("Calibri", 11f);
                        box.Text = tuple[1];
                        tblQuickEdit.Controls.Add(box);
                        tblQuickEdit.SetColumn(box, 1);
                        tblQuickEdit.SetRow(box, tblQuickEdit.RowCount - 1);
                    }
                    tblQuickEdit.BringToFront();
                    tblQuickEdit.Update();

                      
                    tblQuickEdit.Visible = true;
                    tblQuickEdit.ResumeLayout();
                    this.ResumeLayout();
                    // quickEditing records that QuickEdit mode is active for other code in the
                    // form.
                    quickEditing = true;


                    // The table fills the space from the bottom of the nav bar down to the top of
                    // the status strip.
                    tblQuickEdit.Top = pnlNavBar.Bottom;
                    tblQuickEdit.Height = statusStrip1.Top - pnlNavBar.Bottom;
                    lblNavBar.Text = "\r\nAutoHotKey QuickEdit";
                    // The nav bar is aligned over the table and given the same 320 px width, so
                    // its label and buttons sit directly above the rows.
                    pnlNavBar.Width = 320;
                    pnlNavBar.Left = tblQuickEdit.Left;
                    lblNavBar.Width = pnlNavBar.Width;
                    lblNavBar.Left = 0;

                    deviceLayout.Visible = false;

                    Graphics g = Graphics.FromHwnd(pnlNavBar.Handle);
                    // Each button is sized to its measured caption plus 8 px of padding, and Save
                    // is right-aligned inside the nav bar with a 5 px margin.
                    btnCancelQuickEdit.Width = (int)g.MeasureString("Cancel", btnCancelQuickEdit.Font).Width + 8;
                    btnSaveQuickEdit.Width = (int)g.MeasureString("Save", btnSaveQuickEdit.Font).Width + 8;
                    btnSaveQuickEdit.Left = pnlNavBar.Width - btnSaveQuickEdit.Width - 5;
                    btnSaveQuickEdit.Visible = true;
                    btnSaveQuickEdit.BringToFront();
                    btnCancelQuickEdit.Visible = true;
                    btnCancelQuickEdit.BringToFront();

                    // While QuickEdit is open, the layout buttons, pnlMain, the menu and the
                    // QuickEdit button itself are disabled or hidden, so the user cannot start
                    // another edit mode or change the device selection underneath it.
                    btnQuickEdit.Enabled = false;
                    btnAddLayoutButton.Visible = false;
                    btnCancelLayoutButton.Visible = false;
                    btnRefreshButtonImages.Visible = false;
                    btnSaveLayout.Visible = false;
                    pnlMain.Enabled = false;
                    this.menuStrip1.Enabled = false;

                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error); }

        }

        /// <summary>
        /// Shows the layout designer help window, creating a new Help instance each time the window
        /// is not already visible.
        /// </summary>
        internal void btnLayoutHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // A help window that is already showing is left as it is, so repeated clicks do
                // not stack windows or reset its position.
                if (this.layoutHelp != null && this.layoutHelp.Visible)
                {
                    return; 
                }

                // A hidden but undisposed earlier window is disposed before it is replaced, so its
                // resources are released.
                if (this.layoutHelp != null && !(this.layoutHelp.IsDisposed)) this.layoutHelp.Dispose(); 
                this.layoutHelp = null; 
                this.layoutHelp = new Help("designer");
                this.layoutHelp.Show();

                // The saved location and size are applied after Show; if applying them throws, the
                // window stays where Show placed it.
                try
                {
                    this.layoutHelp.Location = TouchControl.Properties.Settings.Default.LayoutHelpLocation;
                    this.layoutHelp.Size = TouchControl.Properties.Settings.Default.LayoutHelpSize;
                }
                catch (Exception) { }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// The HTML text box must be visible to be edited, so when it is hidden its own button
        /// handler runs first, with null sender and arguments.
        /// </summary>
        private void btnEditButtonHtmlText_Click(object sender, EventArgs e)
        {
            if (!this.txtButtonHtmlText.Visible) this.btnButtonHtmlText_Click(null, null); 
            this.currentScriptEditPanel = pnlAddButton;
            this.openScriptEditor(txtButtonHtmlText, sender, e);
        }

        private void btnEditLinkButtonPreScript_Click(object sender, EventArgs e)
        {
            // Each edit handler below follows the same two steps: it records the panel that owns
            // the text box, which is disabled while the docked editor is open and re-enabled by
            // closeScriptEditor, then opens the editor on that box.
            this.currentScriptEditPanel = pnlDefineLinkButton;
            this.openScriptEditor(txtLinkButtonPreScript, sender, e);
        }

        private void btnETFBScriptEdit_Click(object sender, EventArgs e)
        {
            // The feedback, pre and post script boxes of one command type share a panel, so all
            // three handlers record the same panel.
            this.currentScriptEditPanel = pnlETCommand; 
            this.openScriptEditor(txtETFeedbackScript, sender, e);
        }

        private void btnETPreScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlETCommand;
            this.openScriptEditor(txtETPreScript, sender, e);
        }

        private void btnETPostScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlETCommand;
            this.openScriptEditor(txtETPostScript, sender, e);
        }

        private void btnAHKScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlAHKScript;
            this.openScriptEditor(txtAHKScript, sender, e);
        }

        private void btnAHKFBScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlAHKScript;
            this.openScriptEditor(txtAHKFeedbackScript, sender, e);
        }

        private void btnAHKPreScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlAHKScript;
            this.openScriptEditor(txtAHKPreScript, sender, e);
        }

        private void btnAHKPostScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlAHKScript;
            this.openScriptEditor(txtAHKPostScript, sender, e);
        }

        private void btnGCFBScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlGCCommand; 
            this.openScriptEditor(txtGCFeedbackScript, sender, e);
        }

        private void btnGCPreScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlGCCommand;
            this.openScriptEditor(txtGCPreScript, sender, e);
        }

        private void btnGCPostScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlGCCommand;
            this.openScriptEditor(txtGCPostScript, sender, e);
        }

        private void btnTransFBScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlTransCommand;
            this.openScriptEditor(txtTransFeedbackScript, sender, e);
        }

        private void btnTransPreScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlTransCommand;
            this.openScriptEditor(txtTransPreScript, sender, e);
        }

        private void btnTransPostScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlTransCommand;
            this.openScriptEditor(txtTransPostScript, sender, e);
        }

        private void btnHTTPQueryEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlHttpRequest;
            this.openScriptEditor(txtHttpRequestQuery, sender, e);
        }
        private void btnHTTPFBScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlHttpRequest;
            this.openScriptEditor(txtHTTPFeedbackScript, sender, e);
        }


        private void btnHTTPPreScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlHttpRequest;
            this.openScriptEditor(txtHTTPPreScript, sender, e);
        }

        private void btnHTTPPostScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlHttpRequest;
            this.openScriptEditor(txtHTTPPostScript, sender, e);
        }

        private void btnSliderScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlDefineSlider;
            this.openScriptEditor(txtSliderScript, sender, e);
        }

        private void btnSpinnerScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlDefineSpinner;
            this.openScriptEditor(txtSpinnerScript, sender, e);
        }

        private void btnClientFBScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlFBClientServer;
            this.openScriptEditor(txtFBClientServerScript, sender, e);
        }

        private void btnScriptButtonScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlScriptButton;
            this.openScriptEditor(txtScriptButtonScript, sender, e);
        }

        // group
        private void btnTMPreScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlGroupButton;
            this.openScriptEditor(txtTMPreScript, sender, e);
        }
        private void btnTMScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlGroupButton;
            this.openScriptEditor(txtTMScript, sender, e);
        }
        private void btnTMPostScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlGroupButton;
            this.openScriptEditor(txtTMPostScript, sender, e);
        }


        private void btnCmdFeedbackScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlButtonCommand;
            this.openScriptEditor(txtCommandFeedbackScript, sender, e);
        }

        private void btnCmdPreScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlButtonCommand; 
            this.openScriptEditor(txtCommandPreScript, sender, e);
        }

        private void btnCmdPostScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlButtonCommand; 
            this.openScriptEditor(txtCommandPostScript, sender, e);
        }

        private void btnIRPreScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlLearnCode;
            this.openScriptEditor(txtIRPreScript, sender, e);
        }

        private void btnIRPostScriptEdit_Click(object sender, EventArgs e)
        {
            this.currentScriptEditPanel = pnlLearnCode;
            this.openScriptEditor(txtIRPostScript, sender, e);
        }


        private void btnCustomScriptEdit_Click(object sender, EventArgs e)
        {
            // Script library source goes through the same editor; a name containing "customscript"
            // gives the "Script Library" heading in the docked path.
            this.currentScriptEditPanel = pnlDefineCustomScript;
            this.openScriptEditor(this.txtNewCustomScriptSource, sender, e);
        }

        /// <summary>
        /// Copies the docked editor's text into the box recorded by openScriptEditor and then
        /// closes the editor; Cancel only closes it, so the box keeps its text.
        /// </summary>
        private void btnSaveScriptEdit_Click(object sender, EventArgs e)
        {
            currentScriptEditBox.Text = this.txtScriptEdit.Text;
            this.closeScriptEditor(); 
        }

        private void btnCancelScriptEdit_Click(object sender, EventArgs e)
        {
            this.closeScriptEditor(); 
        }

        /// <summary>
        /// Undoes the docked editor layout: it hides Save, Cancel and the status label, shrinks the
        /// form back to defaultWidth, hides txtScriptEdit and re-enables the panel that
        /// openScriptEditor disabled.
        /// </summary>
        private void closeScriptEditor()
        {
            if (TouchControl.Properties.Settings.Default.UndockDesigner)
                pnlNavBar.Visible = false;

            this.statusLabel.Text = "";
            this.statusLabel.Visible = false;
            this.btnSaveScriptEdit.Visible = false;
            // The hidden buttons are also sent to the back so they do not sit above nav bar
            // controls used by other modes.
            this.btnSaveScriptEdit.SendToBack();
            this.btnCancelScriptEdit.Visible = false;
            this.btnCancelScriptEdit.SendToBack();

            try
            {
                // The form shrinks in 10 px steps while it is wider than defaultWidth, then the
                // assignment snaps it to defaultWidth exactly, since the last step can go below
                // it.
                if (TouchControl.Properties.Settings.Default.AnimateLayoutPanel)
                {
                    while (this.Width > this.defaultWidth)
                    {
                        this.Width -= 10;
                    }
                }
                this.Width = this.defaultWidth;
                this.txtScriptEdit.Visible = false;
                this.txtScriptEdit.SendToBack();
                // The add-layout-button control is shown again only when the device type is not a
                // watch; Save Layout is shown in both cases.
                if (!xmlParser.XmlIsDeviceTypeWatch())
                {
                    this.btnAddLayoutButton.Visible = true;

                }
                this.btnSaveLayout.Visible = true;
                lblNavBar.Text = "";
                // currentScriptEditPanel must have been set by one of the edit handlers before the
                // editor was opened.
                currentScriptEditPanel.Enabled = true;

            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The nav bar is disabled after the try block, so this still happens when restoring
            // the layout throws.
            this.pnlNavBar.Enabled = false; 
        }


        /// <summary>
        /// Loads the contents of the temp script file into the given box. When called from a thread
        /// other than the box's UI thread, the work is marshalled through Invoke; the 250 ms pause
        /// then runs on the UI thread before the read.
        /// </summary>
        internal void updateEditedScript(string tmpFilePath, TextBox source)
        {
            try
            {
                if (source.InvokeRequired)
                {
                    source.Invoke(new MethodInvoker(
                        delegate
                        {
                            System.Threading.Thread.Sleep(250);
                            source.Text = System.IO.File.ReadAllText(tmpFilePath);
                        }));
                }
                else
                {
                    source.Text = System.IO.File.ReadAllText(tmpFilePath);
                }
            }
            catch (Exception) { }

        }

        /// <summary>
        /// Stops the current watcher from raising events and drops the reference. With remove true
        /// it also deletes the temp script file and hides the external-editor message panel.
        /// </summary>
        private void cancelScriptEditWatcher(bool remove)
        {
            if (this.scriptEditWatcher != null)
            {
                this.scriptEditWatcher.EnableRaisingEvents = false;
                this.scriptEditWatcher = null;

            }
            // With remove false the temp file and message panel stay, as when openScriptEditor
            // replaces one watcher with another.
            if (remove)
            {
                if (File.Exists(tempScriptFilePath))
                {
                    File.Delete(tempScriptFilePath);
                }
                this.pnlExternalScriptEditorMessage.Visible = false;
                this.pnlExternalScriptEditorMessage.SendToBack(); 
            }
        }

        /// <summary>
        /// Opens a script box for editing, either in the configured external editor or in the
        /// docked txtScriptEdit. The external path is taken only when the setting is on and an
        /// editor path is set, and it returns without docking anything.
        /// </summary>
        private void openScriptEditor(TextBox source, object sender, EventArgs e)
        {
            try
            {
                if (TouchControl.Properties.Settings.Default.UseExternalScriptEditor &&
                    TouchControl.Properties.Settings.Default.ScriptFileEditor != null &&
                    TouchControl.Properties.Settings.Default.ScriptFileEditor != "")
                {
                    // The temp file sits in the temp folder under ConfigDataPath, with any
                    // trailing backslash trimmed so the separator is not doubled. The extension
                    // follows the box name: a case-sensitive "AHK" gives .txt, otherwise "html" in
                    // any case gives .html, and anything else .js. For example txtAHKScript gives
                    // .txt, txtButtonHtmlText gives .html and txtGCPreScript gives .js.
                    this.tempScriptFilePath = TouchControl.Properties.Settings.Default.ConfigDataPath.TrimEnd('\\') +
                        "\\temp\\tmpscriptedit" + (source.Name.Contains("AHK") ? ".txt" :
                        (source.Name.ToLower().Contains("html") ? ".html" : ".js"));

                    // An earlier watcher is stopped before a new one is created, so only one
                    // watcher at a time writes back into a box; the temp file is kept because the
                    // same path is reused.
                    this.cancelScriptEditWatcher(false); 

                    // The new watcher is created before the box text is written to the file.
                    this.scriptEditWatcher = new ScriptEditWatcher(this.tempScriptFilePath, source);

                    this.pnlExternalScriptEditorMessage.BringToFront(); 
                    this.pnlExternalScriptEditorMessage.Visible = true; 
                    System.IO.File.WriteAllText(this.tempScriptFilePath, source.Text);

                    // The temp path is quoted so a path with spaces reaches the editor as one
                    // argument, and given with the platform's separator, as the editor opens it.
                    System.Diagnostics.Process.Start(TouchControl.Properties.Settings.Default.ScriptFileEditor, "\"" + this.tempScriptFilePath.Replace('\\', System.IO.Path.DirectorySeparatorChar) + "\"");
                    return;
                }

                if (TouchControl.Properties.Settings.Default.UndockDesigner)
                    pnlNavBar.Visible = true;

                // From here on the docked editor is used: the nav bar is enabled and the box is
                // recorded as the Save target.
                this.pnlNavBar.Enabled = true; 
                this.statusLabel.Visible = true;  
                this.currentScriptEditBox = source;
                // Layout, heading and control state are set only when the editor is not already
                // open, so a second call does not widen the form again.
                if (!(this.txtScriptEdit.Visible))
                {
                    if (this.designerVisible) btnDesignLayout_Click(sender, e); 
                    // targetId is chosen with the same priority as QuickEdit, lstAllDevices before
                    // lstDevices, and stays null when neither list has a selection.
                    string targetId = null;
                    if (this.lstAllDevices.SelectedItems.Count > 0)
                    {
                        targetId = this.lstAllDevices.SelectedItems[0].Text; 
                    }
                    else if (this.lstDevices.SelectedItems.Count > 0)
                    {
                        targetId = this.lstDevices.SelectedItems[0].Text;
                    }


                    this.SuspendLayout();
                    this.txtScriptEdit.Left = this.pnlMain.Right + 5;
                    this.txtScriptEdit.SuspendLayout(); 

                    // Grows the form in 5 px steps, then snaps it to the editor's right edge plus
                    // four frame-border widths.
                    if (TouchControl.Properties.Settings.Default.AnimateLayoutPanel)
                    {
                        while (this.Width < (this.txtScriptEdit.Right + (SystemInformation.FrameBorderSize.Width * 4)))
                        {
                            this.Width += 5;
                        }
                    }
                    this.Width = this.txtScriptEdit.Right + (SystemInformation.FrameBorderSize.Width * 4);
                    // The editor gets a copy of the box text, so changes reach the box only
                    // through Save.
                    this.txtScriptEdit.Text = source.Text;
                    this.txtScriptEdit.BringToFront();
                    this.txtScriptEdit.Update();
                    this.txtScriptEdit.Visible = true;
                    this.txtScriptEdit.ResumeLayout();
                    this.ResumeLayout();

                    pnlNavBar.Width = txtScriptEdit.Width;
                    pnlNavBar.Left = txtScriptEdit.Left;
                    lblNavBar.Width = pnlNavBar.Width;
                    lblNavBar.Left = 0;
                    string scriptTypeHeading = "";
                    // The heading comes from the first substring of the lowercased box name that
                    // matches, so the order of these tests decides which heading a name gets; an
                    // unmatched name leaves the heading empty.
                    if (source.Name.ToLower().Contains("feedback")) scriptTypeHeading = "Feedback Script";
                    else if (source.Name.ToLower().Contains("prescript")) scriptTypeHeading = "Pre-Script";
                    else if (source.Name.ToLower().Contains("postscript")) scriptTypeHeading = "Post-Script";
                    else if (source.Name.ToLower().Contains("ahkscript")) scriptTypeHeading = "AutoHotKey Script";
                    else if (source.Name.ToLower().Contains("sliderscript")) scriptTypeHeading = "Slider Script";
                    else if (source.Name.ToLower().Contains("spinnerscript")) scriptTypeHeading = "Spinner Script";
                    else if (source.Name.ToLower().Contains("clientserver")) scriptTypeHeading = "Feedback Script";
                    else if (source.Name.ToLower().Contains("customscript")) scriptTypeHeading = "Script Library";
                    else if (source.Name.ToLower().Contains("tmscript")) scriptTypeHeading = "TouchMotion Script";
                    else if (source.Name.ToLower().Contains("tmprescript")) scriptTypeHeading = "TouchMotion Pre-Script";
                    else if (source.Name.ToLower().Contains("tmpostscript")) scriptTypeHeading = "TouchMotion Post-Script";
                    else if (source.Name.ToLower().Contains("buttonhtmltext")) scriptTypeHeading = "Button HTML Text";

                    lblNavBar.Text = "\n" + scriptTypeHeading;

                    Graphics g = Graphics.FromHwnd(pnlNavBar.Handle);
                    // Same sizing as in QuickEdit: caption width plus 8 px, with Save
                    // right-aligned 5 px inside the nav bar.
                    btnCancelScriptEdit.Width = (int)g.MeasureString("Cancel", btnCancelScriptEdit.Font).Width + 8;
                    btnSaveScriptEdit.Width = (int)g.MeasureString("Save", btnSaveScriptEdit.Font).Width + 8;
                    btnSaveScriptEdit.Left = pnlNavBar.Width - btnSaveScriptEdit.Width - 5;
                    btnSaveScriptEdit.Visible = true; 
                    btnSaveScriptEdit.BringToFront();
                    btnCancelScriptEdit.Visible = true; 
                    btnCancelScriptEdit.BringToFront();
                    btnAddLayoutButton.Visible = false;
                    btnCancelLayoutButton.Visible = false;
                    btnRefreshButtonImages.Visible = false;
                    btnSaveLayout.Visible = false;
                    // The owning panel, pnlMain and the menu are disabled while editing;
                    // closeScriptEditor re-enables the owning panel.
                    currentScriptEditPanel.Enabled = false;
                    pnlMain.Enabled = false;
                    this.menuStrip1.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Opens the button configuration for the selected button of the selected device, taking
        /// the device from lstAllDevices before lstDevices.
        /// </summary>
        private void btnDefineCommand_Click(object sender, EventArgs e)
        {
            ListView iDev = null; 
            if (this.lstAllDevices.SelectedItems.Count > 0)
            {
                iDev = this.lstAllDevices; 
            }
            else if (this.lstDevices.SelectedItems.Count > 0)
            {
                iDev = this.lstDevices; 
            }
            if (iDev == null) return;
            // A button must be selected in lstButtons; with no selection, SelectedItems[0] throws.
            this.configureButton(iDev.SelectedItems[0].Text, lstButtons.SelectedItems[0].SubItems[0].Text, false); 
        }

        /// <summary>
        /// Fills the IR learning controls from the stored learned code of a device button. Index
        /// picks which macro row to select and scroll to; a negative index selects none and skips
        /// the scroll.
        /// </summary>
        internal void LoadMacro(string device, string button, int index) {
            this.lstIncludedMacroButtons.Items.Clear();
            this.lstIncludedPressButton.Items.Clear();
            this.lstIncludedReleaseButton.Items.Clear();

            bool isMacroType = false; 
            bool isPressRelType = false; 

            this.lblLearnButton.Text = device + " - " + button;
            string storedLearnedRawIr = xmlParser.XmlGetLearnedCode(device, button); 
            // A stored code ending in "]!" marks the button as a macro message.
            this.cbMacroMessage.Checked = storedLearnedRawIr.EndsWith("]!");
            // Macro type is preselected and is set again below once the stored string has been
            // classified.
            this.rbIRButtonMacroType.Checked = true; 
            if (storedLearnedRawIr.StartsWith("[{macrostart}")) { 
                // this is a macro button 
                isMacroType = true;
                isPressRelType = false; 
                // The text between the first "}" (the end of "{macrostart}") and "{macroend}" is
                // split on "}|{". For "[{macrostart}{A}|{B^^}{macroend}]" the content is
                // "{A}|{B^^}", which splits into "{A" and "B^^}" and trims to "A" and "B^^".
                string[] buttonList = storedLearnedRawIr.Substring(storedLearnedRawIr.IndexOf("}") + 1,
                    storedLearnedRawIr.IndexOf("{macroend}") - storedLearnedRawIr.IndexOf("}") - 1).Split(new string[] { "}|{" }, StringSplitOptions.None);
                int buttonCounter = 0; 
                foreach (string b in buttonList)
                {
                    string[] item = new string[2]; 
                    string unparsedBName = b.TrimStart('{').TrimEnd('}');
                    string bName = ""; 
                    string mvp = "";
                    // A trailing "^^" marks a wait entry; its name is the text before "^^", so
                    // "B^^" gives "B".
                    if (unparsedBName.EndsWith("^^"))
                    {
                        // wait
                        bName = unparsedBName.Substring(0, unparsedBName.IndexOf("^^"));
                        mvp = naIr;
                    }
                    else
                    {
                        bName = unparsedBName;
                        if (unparsedBName.Contains("["))
                        {
                            mvp = this.xmlParser.XmlGetButtonType(unparsedBName.Substring(unparsedBName.IndexOf("[") + 1, unparsedBName.IndexOf("]") - unparsedBName.IndexOf("[") - 1),
                                                                  unparsedBName.Substring(0, unparsedBName.IndexOf("[")).Trim());
                        }
                        mvp = naIr; 
                    }
                    item.SetValue(bName, 0);
                    item.SetValue(mvp, 1);

                    ListViewItem li = new ListViewItem(item);
                    // Only the row whose position equals index is selected; an index past the last
                    // row selects nothing.
                    if (index == buttonCounter)
                    {
                        li.Selected = true;
                    }
                    this.lstIncludedMacroButtons.Items.Add(li);
                    buttonCounter++; 
                }
                // A non-negative index must be below the row count here, since EnsureVisible is
                // given that index.
                if (this.lstIncludedMacroButtons.Items.Count > 0 && index >= 0)
                {
                    this.lstIncludedMacroButtons.EnsureVisible(index);
                }

            }
            else if (storedLearnedRawIr.StartsWith("{press}"))
            {
                this.rbIRButtonPressRelease.Checked = true;
                isMacroType = false; isPressRelType = true; 
                // this is a press-release button 
                string [] pressBtn = new string[2]; 
                // The offsets 7 and 9 are the lengths of "{press}" and "{release}". For
                // "{press}Power^^{release}Off{prend}" the press part is "Power^^" and the release
                // part is "Off", which becomes a wait entry named "Power" and an entry named
                // "Off".
                string pressString = storedLearnedRawIr.Substring(storedLearnedRawIr.IndexOf("{press}") + 7,
                    storedLearnedRawIr.IndexOf("{release}") - storedLearnedRawIr.IndexOf("{press}") - 7);
                string relString = storedLearnedRawIr.Substring(storedLearnedRawIr.IndexOf("{release}") + 9,
                    storedLearnedRawIr.IndexOf("{prend}") - storedLearnedRawIr.IndexOf("{release}") - 9);

                if (pressString.EndsWith("^^"))
                {
                    // wait
                    pressBtn.SetValue(pressString.Substring(0, pressString.IndexOf("^^")), 0);
                    pressBtn.SetValue(
                        naIr
                        , 1);
                }
                else
                {
                    pressBtn.SetValue(pressString, 0);
                    if (pressString.Contains("["))
                    {
                        this.xmlParser.XmlGetButtonType(pressString.Substring(pressString.IndexOf("[") + 1, pressString.IndexOf("]") - pressString.IndexOf("[") - 1),
                                                        pressString.Substring(0, pressString.IndexOf("[")).Trim());
                    }
                    pressBtn.SetValue(naIr, 1);
                }
                // Press and release each get a single row in their own list.
                ListViewItem pressLvi = new ListViewItem(pressBtn);
                this.lstIncludedPressButton.Items.Add(pressLvi);

                string[] relBtn = new string[2];
                if (relString.EndsWith("^^"))
                {
                    // wait
                    relBtn.SetValue(relString.Substring(0, relString.IndexOf("^^")), 0);
                    relBtn.SetValue(naIr, 1);

                }
                else
                {
                    relBtn.SetValue(relString, 0);
                    if (relString.Contains("["))
                    {
                        this.xmlParser.XmlGetButtonType(relString.Substring(relString.IndexOf("[") + 1, relString.IndexOf("]") - relString.IndexOf("[") - 1),
                                                       relString.Substring(0, relString.IndexOf("[")).Trim());
                    }
                    relBtn.SetValue(naIr, 1);
                }

                ListViewItem relLvi = new ListViewItem(relBtn);
                this.lstIncludedReleaseButton.Items.Add(relLvi);
            }
            // A string with neither prefix leaves both flags false, and the status bar shows the
            // IR controller version when one is present.
            if (isMacroType)
            {
                this.rbIRButtonMacroType.Checked = true;

            }
            else if (isPressRelType)
            {
                this.rbIRButtonPressRelease.Checked = true;

            }
            else
            {
                if (this.irc != null) this.toolStripStatusLabel1.Text = this.irc.Version; 

            }

            // Pre- and post-script boxes are enabled and their checkboxes ticked only when the
            // stored script is non-empty, so an empty script shows as switched off.
            this.txtIRPreScript.Text = xmlParser.XmlGetButtonPreScript(device, button);
            if (this.txtIRPreScript.Text != "")
            {
                this.txtIRPreScript.Enabled = true;
                this.cbIRPreScript.Checked = true;
            }
            else
            {
                this.txtIRPreScript.Enabled = false;
                this.cbIRPreScript.Checked = false;
            }
            this.txtIRPostScript.Text = xmlParser.XmlGetButtonPostScript(device, button);
            if (this.txtIRPostScript.Text != "")
            {
                this.txtIRPostScript.Enabled = true;
                this.cbIRPostScript.Checked = true;

            } else
            {
                this.txtIRPostScript.Enabled = false;
                this.cbIRPostScript.Checked = false;
            }


        }
    }
}
