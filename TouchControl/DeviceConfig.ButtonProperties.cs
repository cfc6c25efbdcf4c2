/*
 * Implements the button-properties editor panel and the source and URL parts of a custom script
 * manager on the DeviceConfig form. showButtonPropertiesPanel fills a name combo from the XML
 * parser, adds extra names chosen by substrings of the button's type, loads the stored name/value
 * pairs into a list view, records activity, location, device and button in the panel's Tag, and
 * disables the rest of the form. The include and exclude handlers edit only the list. Confirm
 * serializes the list back through XmlSetButtonProps using the Tag, updates the buttons in the
 * layout and re-enables the form, while cancel only re-enables it. The script manager handlers
 * add, update or remove named entries in three list views whose keys must be unique across all
 * three.
 */
#region Using Statements

using System;
using System.Collections;
using System.Windows.Forms;

#endregion

namespace TouchControl
{

    #region DeviceConfig Class

    public partial class DeviceConfig : System.Windows.Forms.Form
    {

        #region setButtonProperties

        // + button property

        private void btnIncludeButtonProperty_Click(object sender, System.EventArgs e)
        {
            // An existing row with the same name has its value replaced instead of gaining a
            // second row. Only rows that already have a value subitem are matched, so a name-only
            // row loaded from stored props is left as it is and a new row with that name is
            // appended.
            bool found = false;
            foreach (ListViewItem l in lstSetButtonProperties.Items)
            {
                if (l.SubItems.Count > 1 && l.SubItems[0].Text == cbButtonPropertyName.Text)
                {
                    l.SubItems[1].Text = txtButtonPropertyValue.Text == null ? "" : txtButtonPropertyValue.Text;
                    found = true;
                    // The first match wins; later rows with the same name stay untouched.
                    break;
                }
            }
            // An empty name adds no row, but the value box is still cleared below.
            if (!found && cbButtonPropertyName.Text.Length > 0)
            {
                ListViewItem l = new ListViewItem((string[])(new string[] { cbButtonPropertyName.Text, txtButtonPropertyValue.Text == null ? "" : txtButtonPropertyValue.Text, }));
                lstSetButtonProperties.Items.Add(l);
            }
            // Clearing the value and refocusing the name combo readies the panel for the next
            // pair. Nothing reaches the XML until the confirm handler runs.
            txtButtonPropertyValue.Text = "";
            cbButtonPropertyName.Focus();
        }

        // - button property

        private void btnExcludeButtonProperty_Click(object sender, System.EventArgs e)
        {
            // Only the first selected row is removed, and with no selection the click does
            // nothing. As with adding, the removal lives only in the list until confirm.
            if (lstSetButtonProperties.SelectedItems.Count > 0)
            {
                lstSetButtonProperties.Items.Remove(lstSetButtonProperties.SelectedItems[0]);
            }
        }

        /// <summary>
        /// Opens the modal-style properties panel for one button. With a null activity the props
        /// argument is ignored and the button's stored props are read from the parser; otherwise
        /// the caller's props string is shown. The panel stays open until
        /// btnConfirmSetButtonProperties_Click or btnCancelSetButtonProperties_Click closes it and
        /// re-enables the form.
        /// </summary>
        internal void showButtonPropertiesPanel(string activity, string location, string device, string button, string props)
        {
            // The type is read once and every test below lowercases it and checks for a substring,
            // so one type can collect names from several groups.
            string buttontype = this.xmlParser.XmlGetButtonType(device, button);

            // With an activity and no multi-selection, the layout's current button is remembered
            // in sizeButton; the confirm handler clears it again on the single-button path and
            // cancel always clears it.
            if (activity != null && DeviceLayout.multiSelButtons.Count == 0)
            {
                sizeButton = deviceLayout.currentButton;
            }

            // store device and button in the panel tag
            pnlSetButtonProperties.Tag = (activity != null ? (activity + "[-]" + location) : "__nullactivity__[-]") + "[^]" + device + "[^]" + button;

            // populate the combo with our attributes
            ArrayList attributes = this.xmlParser.XmlGetButtonPropertyNames();
            // The combo is cleared before refilling, and each Contains check below keeps a name
            // from being listed twice when the parser already returned it.
            cbButtonPropertyName.Items.Clear();
            foreach (string s in attributes)
            {
                cbButtonPropertyName.Items.Add(s);
            }
            // TextAlign and TextFont are offered unless the type contains slide, listen, client or
            // web. For example, a type containing "web" gets UserAgent below but not these two.
            if (buttontype.ToLower().Contains("slide") == false &&
                buttontype.ToLower().Contains("listen") == false &&
                buttontype.ToLower().Contains("client") == false &&
                buttontype.ToLower().Contains("web") == false
                )
            {
                if (cbButtonPropertyName.Items.Contains("TextAlign") == false)
                {
                    cbButtonPropertyName.Items.Add("TextAlign");
                }
                if (cbButtonPropertyName.Items.Contains("TextFont") == false)
                {
                    cbButtonPropertyName.Items.Add("TextFont");
                }
            }
            // Slider types get three extra names for the bar's two sides and the thumb.
            if (buttontype.ToLower().Contains("slide"))
            {
                if (cbButtonPropertyName.Items.Contains("sliderBarLeft") == false)
                {
                    cbButtonPropertyName.Items.Add("sliderBarLeft");
                }
                if (cbButtonPropertyName.Items.Contains("sliderBarRight") == false)
                {
                    cbButtonPropertyName.Items.Add("sliderBarRight");
                }
                if (cbButtonPropertyName.Items.Contains("sliderThumb") == false)
                {
                    cbButtonPropertyName.Items.Add("sliderThumb");
                }
            }
            // Any type containing "http" gets the header and authentication names.
            if (buttontype.ToLower().Contains("http"))
            {
                if (cbButtonPropertyName.Items.Contains("HTTPHeaders") == false)
                {
                    cbButtonPropertyName.Items.Add("HTTPHeaders");
                }
                if (cbButtonPropertyName.Items.Contains("HTTPAuth") == false)
                {
                    cbButtonPropertyName.Items.Add("HTTPAuth");
                }
            }
            // Only "web" types get UserAgent, and they are the ones excluded from the text names
            // above.
            if (buttontype.ToLower().Contains("web"))
            {
                if (cbButtonPropertyName.Items.Contains("UserAgent") == false)
                {
                    cbButtonPropertyName.Items.Add("UserAgent");
                }
            }
            // A plain "gp" substring test, so any type name containing those two letters
            // qualifies.
            if (buttontype.ToLower().Contains("gp"))
            {
                if (cbButtonPropertyName.Items.Contains("MouseServer") == false)
                {
                    cbButtonPropertyName.Items.Add("MouseServer");
                }
            }
            if (buttontype.ToLower().Contains("group"))
            {
                if (cbButtonPropertyName.Items.Contains("TouchMotionXExtents") == false)
                {
                    cbButtonPropertyName.Items.Add("TouchMotionXExtents");
                }
                if (cbButtonPropertyName.Items.Contains("TouchMotionYExtents") == false)
                {
                    cbButtonPropertyName.Items.Add("TouchMotionYExtents");
                }
            }
            // These two checks match the button's exact name, not its type.
            if (button == "_deviceMotion")
            {
                if (cbButtonPropertyName.Items.Contains("MotionInterval") == false)
                {
                    cbButtonPropertyName.Items.Add("MotionInterval");
                }
            }
            if (button == "_mouseMoveButton")
            {
                if (cbButtonPropertyName.Items.Contains("MouseThrottle") == false)
                {
                    cbButtonPropertyName.Items.Add("MouseThrottle");
                }
            }
            // DisplayFrame needs both a label type and the exact button name _macroMessage.
            if (buttontype.ToLower().Contains("label") && button == "_macroMessage")
            {
                if (cbButtonPropertyName.Items.Contains("DisplayFrame") == false)
                {
                    cbButtonPropertyName.Items.Add("DisplayFrame");
                }
            }
            // WatchIndex depends on the device type as reported by the parser, not on the button,
            // so it is offered for every button of such a device.
            if (this.xmlParser.XmlIsDeviceTypeWatch())
            {
                if (cbButtonPropertyName.Items.Contains("WatchIndex") == false)
                {
                    cbButtonPropertyName.Items.Add("WatchIndex");
                }
            }
            // CornerRadius uses a different exclusion set from the text names: spin types are
            // excluded here, while web types still get it.
            if (buttontype.ToLower().Contains("slide") == false &&
                buttontype.ToLower().Contains("spin") == false &&
                buttontype.ToLower().Contains("client") == false &&
                buttontype.ToLower().Contains("listen") == false)
            {
                if (cbButtonPropertyName.Items.Contains("CornerRadius") == false)
                {
                    cbButtonPropertyName.Items.Add("CornerRadius");
                }
            }
            // A bare "et" substring test, so it matches any type name containing those two letters
            // anywhere.
            if (buttontype.ToLower().Contains("et"))
            {
                if (cbButtonPropertyName.Items.Contains("MPSendDataMode") == false)
                {
                    cbButtonPropertyName.Items.Add("MPSendDataMode");
                }
                if (cbButtonPropertyName.Items.Contains("MPAutoAccept") == false)
                {
                    cbButtonPropertyName.Items.Add("MPAutoAccept");
                }
                if (cbButtonPropertyName.Items.Contains("MPConnectScript") == false)
                {
                    cbButtonPropertyName.Items.Add("MPConnectScript");
                }
                if (cbButtonPropertyName.Items.Contains("MPDisconnectScript") == false)
                {
                    cbButtonPropertyName.Items.Add("MPDisconnectScript");
                }
            }
            // Setting index 0 on a just-cleared combo raises SelectedIndexChanged, which moves
            // focus to the value box; the Focus call further down returns it to the name combo.
            if (cbButtonPropertyName.Items.Count > 0)
            {
                cbButtonPropertyName.SelectedIndex = 0;
            }
            // populate the list with existing props
            lstSetButtonProperties.Items.Clear();

            // if no activity specified then we need to store props for this button
            if (activity == null)
            {
                // Only this path records oldbuttonprops, which confirm passes to XmlSetButtonProps
                // as the previous value. When an activity is given, oldbuttonprops keeps whatever
                // value it had, which confirm and cancel both reset to an empty string.
                props = this.xmlParser.XmlGetButtonProps(null, null, device, button);
                oldbuttonprops = props;
            }

            // An empty string leaves the list empty; splitting it would otherwise add one blank
            // row.
            if (props != "")
            {
                foreach (string s in props.Split((string[])new string[] { "[~]", }, StringSplitOptions.None))
                {
                    // Stored props look like "name[~~]value[~]name[~~]value". "&amp;" is unescaped
                    // before doubled backslashes are collapsed. A row with no "[~~]" gets only a
                    // name subitem, and the confirm handler does not write such rows back. A value
                    // that itself contains "[~~]" produces extra subitems, and only the first two
                    // are saved.
                    ListViewItem l = new ListViewItem((string[])s
                        .Replace("&amp;", "&")
                        .Replace("\\\\", "\\")
                        .Split((string[])new string[] { "[~~]", }, StringSplitOptions.None));
                    lstSetButtonProperties.Items.Add(l);
                }
            }
            // The other panels, the menu, the layout and the nav bar are disabled while the panel
            // is up, which is how this panel acts as a modal dialog; both the confirm and cancel
            // handlers re-enable the same four controls.
            this.txtButtonPropertyValue.Text = "";
            pnlSetButtonProperties.BringToFront();
            this.cbButtonPropertyName.Focus();
            this.pnlMain.Enabled = false;
            this.menuStrip1.Enabled = false;
            this.deviceLayout.Enabled = false;
            this.pnlNavBar.Enabled = false;

            pnlSetButtonProperties.Visible = true;
        }

        /// <summary>
        /// Rebuilds the props string from the list, saves it for the device and button recorded in
        /// the panel's Tag, then updates the layout or the button list depending on whether an
        /// activity was given.
        /// </summary>
        private void btnConfirmSetButtonProperties_Click(object sender, System.EventArgs e)
        {
            string props = "";
            bool showalert = false;
            if (this.lstSetButtonProperties.Items.Count > 0)
            {
                foreach (ListViewItem l in this.lstSetButtonProperties.Items)
                {
                    // Rows with only a name subitem are dropped, and subitems past the second are
                    // ignored.
                    if (l.SubItems.Count > 1)
                    {
                        props = props + l.SubItems[0].Text + "[~~]" + l.SubItems[1].Text + "[~]";
                    }
                }
                // Example: rows (TextAlign, Center) and (CornerRadius, 8) build
                // "TextAlign[~~]Center[~]CornerRadius[~~]8[~]", and the trailing separator is cut
                // to give "TextAlign[~~]Center[~]CornerRadius[~~]8". If every row was skipped,
                // props stays empty and is saved as an empty string.
                if (props.EndsWith("[~]"))
                {
                    props = props.Substring(0, props.LastIndexOf("[~]"));
                }
                // The Tag has the form "activity[-]location[^]device[^]button". For example,
                // "Main[-]2[^]TV[^]Power" yields activity "Main", location "2", device "TV" and
                // button "Power". With no activity the first part is "__nullactivity__[-]", so the
                // activity argument is that marker text and the location is an empty string.
                this.xmlParser.XmlSetButtonProps(
                    ((string)pnlSetButtonProperties.Tag).Split((string[])new string[] { "[^]" }, StringSplitOptions.None)[0].Split((string[])new string[] { "[-]" }, StringSplitOptions.None)[0],
                    ((string)pnlSetButtonProperties.Tag).Split((string[])new string[] { "[^]" }, StringSplitOptions.None)[0].Split((string[])new string[] { "[-]" }, StringSplitOptions.None)[1],   // location - group id!
                    ((string)pnlSetButtonProperties.Tag).Split((string[])new string[] { "[^]" }, StringSplitOptions.None)[1],
                    ((string)pnlSetButtonProperties.Tag).Split((string[])new string[] { "[^]" }, StringSplitOptions.None)[2],
                    props,
                    oldbuttonprops);     // old button props

                // text alignment or font changes need the layout reopened to show
                if (props.ToLower().Contains("textalign[~~]") || props.ToLower().Contains("textfont[~~]"))
                {
                    // The text alert is raised further down, only on the activity path.
                    showalert = true;
                }
            }
            else
            {
                // An empty list still overwrites the stored props with an empty string for the
                // same Tag target.
                this.xmlParser.XmlSetButtonProps(
                    ((string)pnlSetButtonProperties.Tag).Split((string[])new string[] { "[^]" }, StringSplitOptions.None)[0].Split((string[])new string[] { "[-]" }, StringSplitOptions.None)[0],
                    ((string)pnlSetButtonProperties.Tag).Split((string[])new string[] { "[^]" }, StringSplitOptions.None)[0].Split((string[])new string[] { "[-]" }, StringSplitOptions.None)[1],   // location - group id!
                    ((string)pnlSetButtonProperties.Tag).Split((string[])new string[] { "[^]" }, StringSplitOptions.None)[1],
                    ((string)pnlSetButtonProperties.Tag).Split((string[])new string[] { "[^]" }, StringSplitOptions.None)[2],
                    "",
                    oldbuttonprops);     // old button props
            }
            // Set after every confirm, whether or not anything changed.
            generateNewConfig = true;
            oldbuttonprops = "";
            this.cbButtonPropertyName.Items.Clear();
            this.txtButtonPropertyValue.Text = "";

            this.pnlSetButtonProperties.Visible = false;
            this.pnlSetButtonProperties.SendToBack();

            // The layout is hidden while the form's panels are re-enabled and shown again before
            // findNewCurrentButton runs against it.
            this.deviceLayout.Visible = false;
            this.pnlMain.Enabled = true;
            this.menuStrip1.Enabled = true;
            this.deviceLayout.Enabled = true;
            this.pnlNavBar.Enabled = true;

            this.deviceLayout.Visible = true;
            this.deviceLayout.findNewCurrentButton();

            // Without an activity the button was edited from the device button list, so that list
            // is reloaded from the parser and the previously selected index is selected and
            // scrolled into view again. Index 0 is used when nothing was selected.
            if (((string)pnlSetButtonProperties.Tag).Split((string[])new string[] { "[^]" }, StringSplitOptions.None)[0].StartsWith("__nullactivity__"))
            {
                int selidx = 0;
                if (lstButtons.SelectedIndices.Count > 0)
                {
                    selidx = lstButtons.SelectedIndices[0];
                }
                // refresh button list
                if (lstDevices.SelectedIndices.Count > 0)
                {
                    // The device name comes from lstDevices when it has a selection, otherwise
                    // from lstAllDevices.
                    this.loadButtonList(this.xmlParser.XmlLoadAllDeviceButtons(lstDevices.SelectedItems[0].Text, 0));
                }
                else if (lstAllDevices.SelectedIndices.Count > 0)
                {
                    this.loadButtonList(this.xmlParser.XmlLoadAllDeviceButtons(lstAllDevices.SelectedItems[0].Text, 0));
                }
                lstButtons.Items[selidx].Selected = true;
                lstButtons.EnsureVisible(selidx);
            }
            else
            {
                // In the designer, a trailing asterisk marks the form title and nav bar as unsaved
                // exactly once, and the layout is flagged to be saved.
                if (designerVisible)
                {
                    if (this.Text.EndsWith("*") == false)
                    {
                        // mark layout as unsaved!
                        this.Text = this.Text + "*";
                        lblNavBar.Text = lblNavBar.Text + "*";
                    }
                    DeviceLayout.instance.shouldSaveLayout = true;
                }

                if (showalert)
                {
                    // Shown when the saved string contains a textalign or textfont entry, checked
                    // case-insensitively.
                    MessageBox.Show("Please save, close and re-open the activity layout to view the button text property value.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // we only need to alert in a case where the button text uses a property
                    string btntxt = this.xmlParser.XmlGetButtonText(deviceLayout.currentButton.deviceName, deviceLayout.currentButton.ButtonName);
                    // Button text such as "_property.Volume" shows a property value. Splitting on
                    // '.' gives headertmp[1] = "Volume", and the alert is shown once if a saved
                    // prop has exactly that name. The prefix test ignores case but the name
                    // comparison does not.
                    if (btntxt != "" && btntxt != "[<html>]" &&
                        btntxt.ToLower().StartsWith("_property."))
                    {
                        // check if this is one of the props the user just changed
                        string[] headertmp = btntxt.Split(new char[] { '.' });
                        string[] props2 = props.Split((string[])new string[] { "[~]", }, StringSplitOptions.RemoveEmptyEntries);
                        if (props2.Length > 0)
                        {
                            foreach (string p in props2)
                            {
                                if (p.Contains("[~~]"))
                                {
                                    // Only the name before "[~~]" is compared; the first matching
                                    // prop shows the alert and ends the loop.
                                    if (p.Split((string[])new string[] { "[~~]", }, StringSplitOptions.RemoveEmptyEntries)[0] == headertmp[1])
                                    {
                                        MessageBox.Show("Please save, close and re-open the activity layout to view the button text property value.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                //load button
                if (DeviceLayout.multiSelButtons.Count > 0)
                {
                    // Every multi-selected button receives the same props string, although only
                    // the button in the Tag was written through the parser above.
                    foreach (Object o in DeviceLayout.multiSelButtons)
                    {
                        ((ImageButton)o).Props = props;
                    }
                }
                else
                {
                    // On the single-button path sizeButton is cleared and the current button takes
                    // the new props directly.
                    this.sizeButton = null;
                    this.deviceLayout.currentButton.Props = props;
                }
                // Invalidating with children repaints the layout so the updated props are drawn.
                if (this.deviceLayout.currentDeviceLayout != null)
                {
                    this.deviceLayout.currentDeviceLayout.Invalidate(true);
                }
            }

            // Cleared on both the activity and non-activity paths.
            this.deviceLayout.currentButtonInfoButton = null;
        }

        /// <summary>
        /// Closes the panel without writing anything back. The Tag and the list rows are left as
        /// they are; the next call to showButtonPropertiesPanel replaces both.
        /// </summary>
        private void btnCancelSetButtonProperties_Click(object sender, System.EventArgs e)
        {
            oldbuttonprops = "";
            this.cbButtonPropertyName.Items.Clear();
            this.txtButtonPropertyValue.Text = "";

            this.pnlSetButtonProperties.Visible = false;
            this.pnlSetButtonProperties.SendToBack();

            this.deviceLayout.Visible = false;
            this.pnlMain.Enabled = true;
            this.menuStrip1.Enabled = true;
            this.deviceLayout.Enabled = true;
            this.pnlNavBar.Enabled = true;

            this.deviceLayout.Visible = true;
            this.deviceLayout.findNewCurrentButton();
            // Unlike confirm, cancel always clears sizeButton.
            this.sizeButton = null;

            if (this.deviceLayout.currentDeviceLayout != null)
            {
                this.deviceLayout.currentDeviceLayout.Invalidate(true);
            }
        }

        /// <summary>
        /// Choosing a name moves focus to the value box so a value can be typed straight away.
        /// </summary>
        private void cbButtonPropertyName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.txtButtonPropertyValue.Focus();
        }

        /// <summary>
        /// Clicking a row loads it back into the editors; pressing include then overwrites that
        /// row, since rows are matched by name.
        /// </summary>
        private void lstSetButtonProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((ListView)sender).SelectedItems.Count > 0)
            {
                this.cbButtonPropertyName.Text = ((ListView)sender).SelectedItems[0].SubItems[0].Text;
                // A name-only row leaves the value box as it was.
                if (((ListView)sender).SelectedItems[0].SubItems.Count > 1) this.txtButtonPropertyValue.Text = ((ListView)sender).SelectedItems[0].SubItems[1].Text;
            }
        }
        #endregion setButtonProperties

        #region customScriptManager
        /// <summary>
        /// The fourth tab has no add or remove action, so its buttons and hint label are hidden
        /// there and shown again on every other tab.
        /// </summary>
        private void tabsCustomScript_TabIndexChanged(object sender, EventArgs e)
        {
            if (tabsCustomScript.SelectedTab == tabsCustomScript.TabPages[3])
            {
                btnAddCustomScript.Visible = false;
                btnRemoveCustomScript.Visible = false;
                lblScriptDoubleClick.Visible = false;
            }
            else
            {
                btnAddCustomScript.Visible = true;
                btnRemoveCustomScript.Visible = true;
                lblScriptDoubleClick.Visible = true;
            }
        }

        private void btnAddCustomScript_Click(object sender, EventArgs e)
        {
            // Tabs 0, 1 and 2 map to the source, URL and file sub-panels; each is opened with
            // empty fields.
            if (tabsCustomScript.SelectedTab == tabsCustomScript.TabPages[0]) //Add Source
            {
                this.txtNewCustomScriptSourceName.Text = "";
                this.txtNewCustomScriptSource.Text = "";
                pnlAddNewCustomScriptSource.BringToFront();
                pnlAddNewCustomScriptSource.Visible = true;
            }
            else if (tabsCustomScript.SelectedTab == tabsCustomScript.TabPages[1]) //Add Url
            {
                this.txtNewCustomScriptUrlName.Text = "";
                this.txtNewCustomScriptUrl.Text = "";
                pnlAddNewCustomScriptUrl.BringToFront();
                pnlAddNewCustomScriptUrl.Visible = true;
            }
            else if (tabsCustomScript.SelectedTab == tabsCustomScript.TabPages[2]) //Add Script File
            {
                this.txtNewCustomScriptFileName.Text = "";
                this.txtNewCustomScriptFile.Text = "";
                this.lblNewScriptFile.Text = "New Script File";
                pnlAddNewCustomScriptFile.BringToFront();
                pnlAddNewCustomScriptFile.Visible = true;
            }

            // The tabs and the main script buttons stay disabled until a sub-panel's add or cancel
            // handler re-enables them, so only one add panel is active at a time.
            tabsCustomScript.Enabled = false;
            btnAddCustomScript.Enabled = false;
            btnRemoveCustomScript.Enabled = false;
            btnConfirmCustomScript.Enabled = false;

        }

        /// <summary>
        /// Removes the first selected entry of the active tab's list after a Yes answer; without a
        /// selection nothing happens. The fourth tab matches no branch.
        /// </summary>
        private void btnRemoveCustomScript_Click(object sender, EventArgs e)
        {
            if (tabsCustomScript.SelectedTab == tabsCustomScript.TabPages[0]) //Remove Source
            {
                if (lstScriptSource.SelectedItems.Count > 0)
                {
                    if (MessageBox.Show("Remove selected script named " + lstScriptSource.SelectedItems[0].SubItems[0].Text + "?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        lstScriptSource.Items.Remove(lstScriptSource.SelectedItems[0]);
                    }
                }
            }
            else if (tabsCustomScript.SelectedTab == tabsCustomScript.TabPages[1]) //Remove Url
            {
                if (lstScriptUrls.SelectedItems.Count > 0)
                {
                    if (MessageBox.Show("Remove selected URL named " + lstScriptUrls.SelectedItems[0].SubItems[0].Text + "?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        lstScriptUrls.Items.Remove(lstScriptUrls.SelectedItems[0]);
                    }
                }
            }
            else if (tabsCustomScript.SelectedTab == tabsCustomScript.TabPages[2]) //Remove Script File
            {
                if (lstScriptFiles.SelectedItems.Count > 0)
                {
                    if (MessageBox.Show("Remove selected file named " + lstScriptFiles.SelectedItems[0].SubItems[0].Text + "?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        lstScriptFiles.Items.Remove(lstScriptFiles.SelectedItems[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a new source entry, or updates the one at currentScriptSource when the button reads
        /// "Update". The name is checked for emptiness, then for the characters ' " &amp; &lt;
        /// &gt;, then the source text for emptiness, and each failure returns focus to the
        /// offending box.
        /// </summary>
        private void btnAddNewScriptSource_Click(object sender, EventArgs e)
        {
            if (txtNewCustomScriptSourceName.Text.Trim() == "")
            {
                MessageBox.Show("Please enter a name for this script.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtNewCustomScriptSourceName.Focus();
            }
            else if (txtNewCustomScriptSourceName.Text.IndexOf("'") >= 0 ||
                txtNewCustomScriptSourceName.Text.IndexOf("\"") >= 0 ||
                txtNewCustomScriptSourceName.Text.IndexOf("&") >= 0 ||
                txtNewCustomScriptSourceName.Text.IndexOf("<") >= 0 ||
                txtNewCustomScriptSourceName.Text.IndexOf(">") >= 0)
            {
                MessageBox.Show("Script name may not contain the following characters: ' \" & < >.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtNewCustomScriptSourceName.Focus();
                txtNewCustomScriptSourceName.SelectAll();
            }
            else if (txtNewCustomScriptSource.Text.Trim() == "")
            {
                MessageBox.Show("Script may not be empty.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtNewCustomScriptSource.Focus();
            }
            else
            {
                // The button's caption acts as the mode flag; after a successful update it is set
                // back to "Add".
                if (btnAddNewScriptSource.Text == "Update") //Update Changes
                {
                    // The key is the trimmed name with all spaces removed, so "My Script" and
                    // "MyScript" collide. A key match is rejected only when it belongs to a
                    // different item, so renaming an entry to its own current key is allowed.
                    if (lstScriptSource.Items.IndexOfKey(this.txtNewCustomScriptSourceName.Text.Trim().Replace(" ", "")) >= 0 && 
                        (!lstScriptSource.Items[lstScriptSource.Items.IndexOfKey(this.txtNewCustomScriptSourceName.Text.Trim().Replace(" ", ""))].Equals(lstScriptSource.Items[this.currentScriptSource]))
                        )
                    {
                        MessageBox.Show("Script Manager already contains an entry with that name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtNewCustomScriptSourceName.Focus();
                        txtNewCustomScriptSourceName.SelectAll();
                        return;
                    }
                    // The same key must not already exist in the URL or file lists either.
                    if (lstScriptUrls.Items.IndexOfKey(this.txtNewCustomScriptSourceName.Text.Trim().Replace(" ", "")) >= 0 ||
                        lstScriptFiles.Items.IndexOfKey(this.txtNewCustomScriptSourceName.Text.Trim().Replace(" ", "")) >= 0)
                    {
                        MessageBox.Show("Script Manager already contains an entry with that name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtNewCustomScriptSourceName.Focus();
                        txtNewCustomScriptSourceName.SelectAll();
                        return;
                    }
                    // Text and Name are both updated, since the Name is the key that later
                    // uniqueness checks look up.
                    lstScriptSource.Items[this.currentScriptSource].SubItems[0].Text = this.txtNewCustomScriptSourceName.Text.Trim().Replace(" ", "");
                    lstScriptSource.Items[this.currentScriptSource].SubItems[1].Text = this.txtNewCustomScriptSource.Text;
                    lstScriptSource.Items[this.currentScriptSource].Name = this.txtNewCustomScriptSourceName.Text.Trim().Replace(" ", "");
                    // Only the update path resets the caption here.
                    btnAddNewScriptSource.Text = "Add";
                }
                else //Add New Source
                {
                    // A new key must be absent from all three lists.
                    if (lstScriptUrls.Items.ContainsKey(this.txtNewCustomScriptSourceName.Text.Trim().Replace(" ", "")) ||
                        lstScriptSource.Items.ContainsKey(this.txtNewCustomScriptSourceName.Text.Trim().Replace(" ", "")) ||
                        lstScriptFiles.Items.ContainsKey(this.txtNewCustomScriptSourceName.Text.Trim().Replace(" ", ""))
                        )
                    {
                        MessageBox.Show("Script Manager already contains an entry with that name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtNewCustomScriptSourceName.Focus();
                        txtNewCustomScriptSourceName.SelectAll();
                        return;
                    }
                    ListViewItem l = new ListViewItem((string[])(new string[] { this.txtNewCustomScriptSourceName.Text.Trim().Replace(" ", ""), this.txtNewCustomScriptSource.Text, }));
                    // Setting Name makes the item findable by ContainsKey and IndexOfKey in later
                    // checks.
                    l.Name = this.txtNewCustomScriptSourceName.Text.Trim().Replace(" ", "");
                    lstScriptSource.Items.Add(l);
                }
                // After any successful add or update the sub-panel closes and the controls
                // disabled by btnAddCustomScript_Click are enabled again.
                this.txtNewCustomScriptSourceName.Text = "";
                this.txtNewCustomScriptSource.Text = "";
                pnlAddNewCustomScriptSource.Visible = false;
                pnlAddNewCustomScriptSource.SendToBack();
                tabsCustomScript.Enabled = true;
                btnAddCustomScript.Enabled = true;
                btnRemoveCustomScript.Enabled = true;
                btnConfirmCustomScript.Enabled = true;
            }
        }

        /// <summary>
        /// Cancelling also resets the caption to "Add", so an abandoned update does not leave the
        /// panel in update mode.
        /// </summary>
        private void btnCancelNewScriptSource_Click(object sender, EventArgs e)
        {
            btnAddNewScriptSource.Text = "Add";
            this.txtNewCustomScriptSourceName.Text = "";
            this.txtNewCustomScriptSource.Text = "";
            pnlAddNewCustomScriptSource.Visible = false;
            pnlAddNewCustomScriptSource.SendToBack();
            tabsCustomScript.Enabled = true;
            btnAddCustomScript.Enabled = true;
            btnRemoveCustomScript.Enabled = true;
            btnConfirmCustomScript.Enabled = true;
        }

        /// <summary>
        /// Mirrors btnAddNewScriptSource_Click for the URL list, with currentScriptUrl as the index
        /// of the entry being updated.
        /// </summary>
        private void btnAddNewScriptUrl_Click(object sender, EventArgs e)
        {
            if (txtNewCustomScriptUrlName.Text.Trim() == "")
            {
                MessageBox.Show("Please enter a name for this script URL.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtNewCustomScriptUrlName.Focus();
            }
            else if (txtNewCustomScriptUrlName.Text.IndexOf("'") >= 0 ||
               txtNewCustomScriptUrlName.Text.IndexOf("\"") >= 0 ||
               txtNewCustomScriptUrlName.Text.IndexOf("&") >= 0 ||
               txtNewCustomScriptUrlName.Text.IndexOf("<") >= 0 ||
               txtNewCustomScriptUrlName.Text.IndexOf(">") >= 0)
            {
                MessageBox.Show("URL name may not contain the following characters: ' \" & < >.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtNewCustomScriptUrlName.Focus();
                txtNewCustomScriptUrlName.SelectAll();
            }
            else if (txtNewCustomScriptUrl.Text.Trim() == "")
            {
                MessageBox.Show("Please enter a URL to add.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtNewCustomScriptUrl.Focus();
            }
            else
            {
                // "Update" on the caption selects edit mode for the entry at currentScriptUrl.
                if (btnAddNewScriptUrl.Text == "Update") //Update Changes
                {
                    // A key match with another URL entry is rejected, while a match with the entry
                    // being edited is allowed.
                    if (lstScriptUrls.Items.IndexOfKey(this.txtNewCustomScriptUrlName.Text.Trim().Replace(" ", "")) >= 0 && 
                        (!lstScriptUrls.Items[lstScriptUrls.Items.IndexOfKey(this.txtNewCustomScriptUrlName.Text.Trim().Replace(" ", ""))].Equals(lstScriptUrls.Items[this.currentScriptUrl]))
                        )
                    {
                        MessageBox.Show("Script Manager already contains an entry with that name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtNewCustomScriptUrlName.Focus();
                        txtNewCustomScriptUrlName.SelectAll();
                        return;
                    }
                    // Keys already used by source or file entries are rejected as well.
                    if (lstScriptSource.Items.IndexOfKey(this.txtNewCustomScriptUrlName.Text.Trim().Replace(" ", "")) >= 0 ||
                        lstScriptFiles.Items.IndexOfKey(this.txtNewCustomScriptUrlName.Text.Trim().Replace(" ", "")) >= 0)
                    {
                        MessageBox.Show("Script Manager already contains an entry with that name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtNewCustomScriptUrlName.Focus();
                        txtNewCustomScriptUrlName.SelectAll();
                        return;
                    }
                    // Text and Name change together so the new key is what later checks see.
                    lstScriptUrls.Items[this.currentScriptUrl].SubItems[0].Text = this.txtNewCustomScriptUrlName.Text.Trim().Replace(" ", "");
                    lstScriptUrls.Items[this.currentScriptUrl].SubItems[1].Text = this.txtNewCustomScriptUrl.Text;
                    lstScriptUrls.Items[this.currentScriptUrl].Name = this.txtNewCustomScriptUrlName.Text.Trim().Replace(" ", "");
                    btnAddNewScriptUrl.Text = "Add";
                }
                else //Add New Url
                {
                    // A new URL key must be unique across the source, URL and file lists.
                    if (lstScriptUrls.Items.ContainsKey(this.txtNewCustomScriptUrlName.Text.Trim().Replace(" ", "")) ||
                        lstScriptSource.Items.ContainsKey(this.txtNewCustomScriptUrlName.Text.Trim().Replace(" ", "")) ||
                        lstScriptFiles.Items.ContainsKey(this.txtNewCustomScriptUrlName.Text.Trim().Replace(" ", ""))
                        )
                    {
                        MessageBox.Show("Script Manager already contains an entry with that name.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtNewCustomScriptUrlName.Focus();
                        txtNewCustomScriptUrlName.SelectAll();
                        return;
                    }
                    ListViewItem l = new ListViewItem((string[])(new string[] { this.txtNewCustomScriptUrlName.Text.Trim().Replace(" ", ""), this.txtNewCustomScriptUrl.Text, }));
                    // The Name holds the space-stripped key used by the uniqueness checks.
                    l.Name = this.txtNewCustomScriptUrlName.Text.Trim().Replace(" ", "");
                    lstScriptUrls.Items.Add(l);
                }
                // A successful add or update closes the URL sub-panel and re-enables the script
                // manager controls.
                this.txtNewCustomScriptUrlName.Text = "";
                this.txtNewCustomScriptUrl.Text = "";
                pnlAddNewCustomScriptUrl.Visible = false;
                pnlAddNewCustomScriptUrl.SendToBack();
                tabsCustomScript.Enabled = true;
                btnAddCustomScript.Enabled = true;
                btnRemoveCustomScript.Enabled = true;
                btnConfirmCustomScript.Enabled = true;
            }
        }

        /// <summary>
        /// Resets update mode and the fields, then re-enables the same controls as a successful
        /// add.
        /// </summary>
        private void btnCancelNewScriptUrl_Click(object sender, EventArgs e)
        {
            btnAddNewScriptUrl.Text = "Add";
            this.txtNewCustomScriptUrlName.Text = "";
            this.txtNewCustomScriptUrl.Text = "";
            pnlAddNewCustomScriptUrl.Visible = false;
            pnlAddNewCustomScriptUrl.SendToBack();
            tabsCustomScript.Enabled = true;
            btnAddCustomScript.Enabled = true;
            btnRemoveCustomScript.Enabled = true;
            btnConfirmCustomScript.Enabled = true;
        }
        #endregion customScriptManager
    }

    #endregion
}
