/*
 * Manages toggle logic for the DeviceConfig form: gesture checkboxes that exclude mouse-pad mode,
 * the enable, stash and restore cycle of each pre-, post- and feedback-script box, and the
 * controls shown for each command type. It also handles menu actions that show or reopen the
 * server ports, add background images to images\backgrounds.zip under ConfigDataPath, and import
 * buttons from a PCF archive into a new device through xmlParser. The script handlers share three
 * fields, savePreScript, savePostScript and saveFeedbackScript, across all command panels, so text
 * stashed from one panel's box can be restored into another's. Many handlers set other controls'
 * Checked, which raises those controls' own CheckedChanged handlers in turn.
 */
using System;
using System.Collections;
using System.Web;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Resources;
using System.Globalization;
using Ionic.Zip;

namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
		/// <summary>
		/// Swipe gestures and mouse-pad mode exclude each other: checking a swipe clears the
		/// mouse-pad box, and the hold option can only be chosen while its swipe is checked.
		/// Unchecking clears the hold box before disabling it, so a disabled hold option is never
		/// left checked, and blanks the label that showed the assigned action.
		/// </summary>
		private void cbGestureSwipeDown_CheckedChanged(object sender, EventArgs e)
		{
			if (cbGestureSwipeDown.Checked)
			{
				cbGestureMousePad.Checked = false;
				cbGestureHoldDown.Enabled = true;
			}
			else
			{
				lblGestureSwipeDownAction.Text = "";
				cbGestureHoldDown.Checked = false;
				cbGestureHoldDown.Enabled = false;
			}
		}

		/// <summary>
		/// Same rule as the swipe-down handler, applied to the left swipe and its hold option.
		/// </summary>
		private void cbGestureSwipeLeft_CheckedChanged(object sender, EventArgs e)
		{
			if (cbGestureSwipeLeft.Checked)
			{
				cbGestureMousePad.Checked = false;
				cbGestureHoldLeft.Enabled = true;
			}
			else
			{
				lblGestureSwipeLeftAction.Text = "";
				cbGestureHoldLeft.Checked = false;
				cbGestureHoldLeft.Enabled = false;
			}
		}

		/// <summary>
		/// Same rule as the swipe-down handler, applied to the right swipe and its hold option.
		/// </summary>
		private void cbGestureSwipeRight_CheckedChanged(object sender, EventArgs e)
		{
			if (cbGestureSwipeRight.Checked)
			{
				cbGestureMousePad.Checked = false;
				cbGestureHoldRight.Enabled = true;
			}
			else
			{
				lblGestureSwipeRightAction.Text = "";
				cbGestureHoldRight.Checked = false;
				cbGestureHoldRight.Enabled = false;
			}
		}

		/// <summary>
		/// Rotation gestures have a tolerance spinner instead of a hold option; while the gesture
		/// is off the spinner is disabled but keeps its value.
		/// </summary>
		private void cbGestureRotateLeft_CheckedChanged(object sender, EventArgs e)
		{
			if (cbGestureRotateLeft.Checked)
			{
				cbGestureMousePad.Checked = false;
				nudGPRotateLeftTolerance.Enabled = true;
			}
			else
			{
				lblGestureRotateLeftAction.Text = "";
				nudGPRotateLeftTolerance.Enabled = false;
			}
		}

		/// <summary>
		/// Right rotation mirrors left rotation with its own tolerance spinner.
		/// </summary>
		private void cbGestureRotateRight_CheckedChanged(object sender, EventArgs e)
		{
			if (cbGestureRotateRight.Checked)
			{
				cbGestureMousePad.Checked = false;
				nudGPRotateRightTolerance.Enabled = true;
			}
			else
			{
				lblGestureRotateRightAction.Text = "";
				nudGPRotateRightTolerance.Enabled = false;
			}
		}

		/// <summary>
		/// The two-stage option can only be changed while single tap is on; unchecking the tap
		/// disables it but leaves its checked state as it was.
		/// </summary>
		private void cbGestureSingleTap_CheckedChanged(object sender, EventArgs e)
		{
			if (cbGestureSingleTap.Checked)
			{
				cbGestureMousePad.Checked = false;
				cbGestureTap2Stage.Enabled = true;
			}
			else
			{
				lblGestureSingleTapAction.Text = "";
				cbGestureTap2Stage.Enabled = false;
			}
		}

		/// <summary>
		/// Double tap follows the single-tap rule with its own two-stage box.
		/// </summary>
		private void cbGestureDoubleTap_CheckedChanged(object sender, EventArgs e)
		{
			if (cbGestureDoubleTap.Checked)
			{
				cbGestureMousePad.Checked = false;
				cbGestureDoubleTap2Stage.Enabled = true;
			}
			else
			{
				lblGestureDoubleTapAction.Text = "";
				cbGestureDoubleTap2Stage.Enabled = false;
			}
		}

		/// <summary>
		/// Mouse-pad mode replaces all other gestures. Setting Checked raises CheckedChanged only
		/// when the value changes, so each gesture box that was on runs its own handler here and
		/// clears its action label, while boxes already off do nothing.
		/// </summary>
		private void cbGestureMousePad_CheckedChanged(object sender, EventArgs e)
		{
			if (cbGestureMousePad.Checked)
			{
				// The internal or external choice is only visible and usable while mouse-pad mode
				// is on.
				rbGestureMousePadInternal.Visible = true;
				rbGestureMousePadInternal.Enabled = true;
				rbGestureMousePadExternal.Visible = true;
				rbGestureMousePadExternal.Enabled = true;

				cbGestureSwipeUp.Checked = false;
				cbGestureSwipeDown.Checked = false;
				cbGestureSwipeLeft.Checked = false;
				cbGestureSwipeRight.Checked = false;
				cbGestureRotateLeft.Checked = false;
				cbGestureRotateRight.Checked = false;
				cbGestureSingleTap.Checked = false;
				cbGestureDoubleTap.Checked = false;
				// Reasserts mouse-pad mode after the gesture boxes are cleared; while it is still
				// checked this raises no new event, so the handler does not run again.
				cbGestureMousePad.Checked = true;

				// Mouse-pad mode has no repeat: the interval is forced to zero and locked.
				nudGPRepeatInterval.Value = 0.0M;
				nudGPRepeatInterval.Enabled = false;
			}
			else
			{
				// Leaving mouse-pad mode hides the choice and resets it to internal, so it shows
				// that default the next time it appears.
				rbGestureMousePadInternal.Visible = false;
				rbGestureMousePadInternal.Checked = true;
				rbGestureMousePadInternal.Enabled = false;
				rbGestureMousePadExternal.Visible = false;
				rbGestureMousePadExternal.Enabled = false;
				nudGPRepeatInterval.Enabled = true;
				// Restores the stored repeat interval of the selected button, only when both a
				// button and a device are selected; the device is taken from lstAllDevices when it
				// has a selection, otherwise from lstDevices.
				if (lstButtons.SelectedItems.Count > 0)
				{
					if (lstAllDevices.SelectedItems.Count > 0)
					{
						try
						{
							// The stored text is parsed with decimalProvider. A missing value, a
							// parse error or a value outside the spinner's Minimum to Maximum
							// range throws and is ignored, leaving the spinner at its current
							// value, which stays 0 when mouse-pad mode had set it.
							nudGPRepeatInterval.Value = Convert.ToDecimal(xmlParser.XmlGetButtonRepeatInterval(lstAllDevices.SelectedItems[0].Text, lstButtons.SelectedItems[0].Text), decimalProvider);
						}
						catch { }
					}
					else if (lstDevices.SelectedItems.Count > 0)
					{
						try
						{
							nudGPRepeatInterval.Value = Convert.ToDecimal(xmlParser.XmlGetButtonRepeatInterval(lstDevices.SelectedItems[0].Text, lstButtons.SelectedItems[0].Text), decimalProvider);
						}
						catch { }
					}
				}
			}
		}

        /// <summary>
        /// Ports are read from the saved settings, not from the live listeners, so the message
        /// shows whatever HostPort and SocketPort were last stored.
        /// </summary>
        private void showPortsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string portsText = "Ports currently in use:\r\n\r\nHTTP: " + Properties.Settings.Default.HostPort + "\r\nSocket: " + Properties.Settings.Default.SocketPort;
            // When any IP servers or devices are configured, the message points to the Interface
            // Manager for their ports.
            if (xmlParser.XmlGetIPServersAndDevices().Count > 0)
            {
                portsText += "\r\n\r\nPlease see \"Interface Manager\" in Settings\r\nfor additional port information.";
            }
			MessageBox.Show(portsText, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Copies a user-chosen image into images\backgrounds.zip, asking before replacing an entry
        /// of the same name. Any exception, including a missing archive, reaches the catch below
        /// and is shown as an error box.
        /// </summary>
        private void addBackgroundToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fdg = new OpenFileDialog();
                // ConfigDataPath may or may not end with a backslash; the check avoids a doubled
                // or missing separator before "export". The same pattern builds every path in this
                // file.
                fdg.InitialDirectory = (Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\") + "export";
                fdg.DefaultExt = ".png";
                fdg.Filter = "TouchControl Images|*.png;*.jpg|All Files|*.*";
                fdg.Title = "Add Background Image";
                fdg.CheckFileExists = true;
                fdg.CheckPathExists = true;
                // The dialog result is not checked; a cancelled dialog leaves FileName empty,
                // which the next test treats as nothing to do.
                fdg.ShowDialog();
                if (fdg.FileName != null && fdg.FileName != "")
                {
                    string bkimg = fdg.FileName;
                    ZipFile bkgZip = ZipFile.Read((Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\") + @"images\backgrounds.zip");
                    bool addBkg = true;
                    // The entry name is the picked file's name after its last separator. This
                    // matches the path UpdateFile uses, so the duplicate check sees the entry that
                    // would be overwritten.
                    string bf = "backgrounds/" + bkimg.Substring(bkimg.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    if (bkgZip.ContainsEntry(bf))
                    {
						// Answering No keeps the existing entry and reports that the image was not
						// added; Yes falls through and overwrites it.
						if (MessageBox.Show("The background \"" + bkimg.Substring(bkimg.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "\" already exists. Replace?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
						{
							addBkg = false;
							MessageBox.Show("Background image \"" + bkimg.Substring(bkimg.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "\" not added.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
                    }
                    if (addBkg)
                    {
                        // Level9 is the strongest compression offered by the zip library.
                        bkgZip.CompressionLevel = Ionic.Zlib.CompressionLevel.Level9;
                        // UpdateFile adds the file under the archive's "backgrounds" folder,
                        // replacing an entry of the same name, and Save writes the archive back to
                        // disk.
                        bkgZip.UpdateFile(bkimg, "backgrounds");
                        bkgZip.Save();
						MessageBox.Show("Background image \"" + bkimg.Substring(bkimg.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "\" added.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error adding background image: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores an uploaded image stream in the backgrounds archive under the first free name and
        /// reports the outcome as 200 on success or 500 on any exception.
        /// </summary>
        private Int32 addBackgroundImageFromStream(Stream image, int scale)
        {
            try
            {
                ZipFile bkgZip = ZipFile.Read((Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\") + @"images\backgrounds.zip");
                int i = 0;
                string scaleString = "";
                // Scale 2 and 3 add the "@2x" and "@3x" suffixes; any other scale, such as 1 or 0,
                // gets none.
                if (scale == 2)
                {
                    scaleString = "@2x";
                }
                else if (scale == 3)
                {
                    scaleString = "@3x";
                }
                string bf = "backgrounds/upload" + i + scaleString + ".png";
                while (bkgZip.ContainsEntry(bf))
                {
                    i++;
                    bf = "backgrounds/upload" + i + scaleString + ".png";
                }
                bkgZip.CompressionLevel = Ionic.Zlib.CompressionLevel.Level9;
                bkgZip.UpdateEntry(bf, image);
                bkgZip.Save();
                return 200;
            }
            catch
            {
                return 500;
            }
        }

        /// <summary>
        /// Imports IR buttons from a PCF archive into a new device named PCFImport, then opens the
        /// add-device panel. The archive's ConfigEdit.xml is extracted to export\temp, each ITEM's
        /// BUTTON is resolved by id through Strings, ActionLists and Actions, and each button that
        /// yields both a name and IR codes is added.
        /// </summary>
        private void importPCFFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog fdg = new OpenFileDialog();
            fdg.InitialDirectory = (Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\") + "export";
            fdg.DefaultExt = ".zip";
            fdg.Filter = "PCF Files (*.pcf)|*.pcf";
            fdg.Title = "Import PCF";
            fdg.CheckFileExists = true;
            fdg.CheckPathExists = true;
            fdg.ShowDialog();
            if (fdg.FileName != null && fdg.FileName != "")
            {
                // The chosen path is shown on the form before the archive is opened, so it stays
                // there even if reading fails.
                lblImportFileName.Text = fdg.FileName;
                ZipFile pcf;
                try
                {
                    pcf = ZipFile.Read(fdg.FileName);
                }
                catch (Exception readErr)
                {
                    MessageBox.Show(readErr.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Import stops with an error when the archive has no ConfigEdit.xml entry at its
                // root.
                if (!pcf.ContainsEntry("/ConfigEdit.xml"))
                {
                    MessageBox.Show("No configuration found in PCF file.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                try
                {
                    foreach (ZipEntry pe in pcf.Entries)
                    {
                        // Entry names are matched case-insensitively and by substring, so every
                        // entry whose name contains configedit.xml is extracted into export\temp,
                        // overwriting existing files; the load below reads
                        // export\temp\ConfigEdit.xml.
                        if (pe.FileName.ToLower().Contains("configedit.xml"))
                        {
                            pe.Extract((Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\") + @"export\temp", ExtractExistingFileAction.OverwriteSilently);
                        }
                    }
                    XmlDocument pcfDoc = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities
                    // referenced by the file.
                    pcfDoc.XmlResolver = null;
                    pcfDoc.Load((Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\") + @"export\temp\ConfigEdit.xml");
                    XmlNodeList buttonNodes = pcfDoc.SelectNodes("/ConfigurationFile/Items/ITEM");
                    ArrayList importedButtons = new ArrayList();
                    // usedActions holds the inner text of each label STRING already imported, so a
                    // later button whose label string has the same text is skipped.
                    ArrayList usedActions = new ArrayList();
                    foreach (XmlNode buttonNode in buttonNodes)
                    {
                        XmlNode buttonInfo = buttonNode.SelectSingleNode("BUTTON");
                        // Buttons without a Label that carries a non-empty id attribute are
                        // skipped.
                        if (buttonInfo != null && buttonInfo.SelectSingleNode("Label") != null && buttonInfo.SelectSingleNode("Label").Attributes.GetNamedItem("id") != null && buttonInfo.SelectSingleNode("Label").Attributes.GetNamedItem("id").InnerText != "")
                        {
                            // bCode[0] receives the decoded button name and bCode[1] the IR codes
                            // of all its actions joined by '|'.
                            string[] bCode = new string[2];
                            try
                            {
                                string buttonName = "";
                                // The XPath is built by pasting the id between single quotes; an
                                // id containing a single quote makes it invalid, the exception
                                // reaches the catch below and the button is dropped because its
                                // name is still unset.
                                XmlNode buttonLabelNode = pcfDoc.SelectSingleNode("/ConfigurationFile/Strings/STRING[@id='" + buttonInfo.SelectSingleNode("Label").Attributes.GetNamedItem("id").InnerText + "']");
                                if (buttonLabelNode != null && !usedActions.Contains(buttonLabelNode.InnerText))
                                {
                                    usedActions.Add(buttonLabelNode.InnerText);
                                    if (buttonLabelNode != null)
                                    {
                                        buttonName = buttonLabelNode.SelectSingleNode("Value").InnerText;
                                        if (buttonName.Contains("\\x"))
                                        {
                                            // Each backslash-x escape is replaced, left to right,
                                            // by the character whose code is the two hex digits
                                            // that follow, so "Vol\x2B" becomes "Vol+". An escape
                                            // followed by fewer than two characters, or by non-hex
                                            // digits, throws and ends this button's processing.
                                            while (buttonName.Contains("\\x"))
                                            {
                                                string front = buttonName.Substring(0, buttonName.IndexOf("\\x"));
                                                string zoot = buttonName.Substring(buttonName.IndexOf("\\x") + 2, 2);
                                                string end = buttonName.Substring(buttonName.IndexOf("\\x") + 4);
                                                int shortValue = Int32.Parse(zoot, System.Globalization.NumberStyles.AllowHexSpecifier);
                                                char charValue = (char)shortValue;
                                                buttonName = front + charValue.ToString() + end;
                                            }
                                        }
                                        bCode[0] = buttonName;
                                    }
                                    if (buttonInfo.SelectSingleNode("ActionList") != null)
                                    {
                                        string test = "";
                                        XmlNode actionList = pcfDoc.SelectSingleNode("/ConfigurationFile/ActionLists/ACTIONLIST[@id='" + buttonInfo.SelectSingleNode("ActionList").Attributes.GetNamedItem("id").InnerText + "']");
                                        if (actionList != null)
                                        {
                                            foreach (XmlNode actionTest in actionList.SelectNodes("Action"))
                                            {
                                                XmlNode actAction = pcfDoc.SelectSingleNode("/ConfigurationFile/Actions/ACTION[@id='" + actionTest.Attributes.GetNamedItem("id").InnerText + "']");
                                                if (actAction != null)
                                                {
                                                    XmlNode irCode = actAction.SelectSingleNode("IRCODE/BASICIRCODE/Code");
                                                    if (irCode != null && irCode.InnerText != "")
                                                    {
                                                        // The Code text is split on single spaces and its
                                                        // first token dropped; the rest are left-padded with
                                                        // zeros to four characters and rejoined with spaces.
                                                        // For "9 0 6d 22" the result is "0000 006d 0022";
                                                        // tokens of four or more characters stay as they
                                                        // are, and empty tokens from double spaces are
                                                        // skipped.
                                                        test = irCode.InnerText;
                                                        string[] hmm = test.Split(' ');
                                                        hmm[0] = "";
                                                        if (hmm.Length > 0)
                                                        {
                                                            foreach (string irc in hmm)
                                                            {
                                                                if (irc != "")
                                                                {
                                                                    string irt = irc;
                                                                    while (irt.Length < 4)
                                                                    {
                                                                        irt = "0" + irt;
                                                                    }
                                                                    // bCode[1] starts as null; string concatenation
                                                                    // treats null as empty, so the first append needs no
                                                                    // initial value.
                                                                    bCode[1] += irt + " ";
                                                                }
                                                            }
                                                            bCode[1] = bCode[1].TrimEnd(' ');
                                                        }
                                                        else
                                                        {
                                                            bCode[1] += test;
                                                        }
                                                    }
                                                }
                                                // A separator follows every Action, even one with no
                                                // ACTION node or no code, so positions line up with
                                                // the action list: actions A, a missing one, then C
                                                // give "A||C|" here and "A||C" once the trailing bar
                                                // is trimmed.
                                                bCode[1] += "|";
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception erio)
                            {
                                // An error in one button shows a plain message box and the loop
                                // moves on. Whatever bCode already holds stays, so a button can
                                // still be imported with the codes gathered before the error.
                                MessageBox.Show(erio.Message);
                            }
							if (bCode[1] != null)
							{
								bCode[1] = bCode[1].TrimEnd('|');
							}
                            // Only buttons with both a name and some code text are kept.
                            if (bCode[0] != null && bCode[0] != "" && bCode[1] != null && bCode[1] != "")
                            {
                                importedButtons.Add(bCode);
                            }
                        }
                        // Lets the form repaint and handle input while a long item list is
                        // processed.
                        Application.DoEvents();
                    }
                    // When nothing was imported, no device is created and no message appears.
                    if (importedButtons.Count > 0)
                    {
                        xmlParser.XmlAddDevice("PCFImport");
                        foreach (string[] buttonArray in importedButtons)
                        {
                            // Each imported button is added as type "ir", with its name and code
                            // string as the only non-empty data.
                            xmlParser.XmlAddImportButton("PCFImport", buttonArray[0], "ir", "", buttonArray[1], "", "");
                        }
                        // The add-device panel is brought to the front with a prompt for the new
                        // device's name.
                        lblNewDevice.Text = "Please enter new device name";
                        pnlAddDevice.BringToFront();
                        pnlAddDevice.Visible = true;
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Reopens the socket listener and shows the resulting ports. On Windows major version 6 or
        /// later the server is stopped first and restarted only if shouldStartListener is set.
        /// </summary>
        private void recalculatePortsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Environment.OSVersion.Version.Major >= 6)
            {
                stopServerToolStripMenuItem_Click(sender, e);
                if (shouldStartListener)
                {
                    startServerToolStripMenuItem_Click(sender, e);
                }
            }
			// An existing socket is closed and then reopened; when none exists, one is created
			// before opening.
			if (sock != null)
			{
				sock.CloseSocket();
			}
			else
			{
				sock = new ServerSocket();
			}
			Console.WriteLine(sock.getIpAddress());
			// The stored socket port is cleared before OpenSocket runs; the message shown at the
			// end reads SocketPort from the settings, while the port OpenSocket returns is kept in
			// sockPort.
			Properties.Settings.Default.SocketPort = "";
			if (sock != null)
			{
				sockPort = sock.OpenSocket();
			}
            // Passing null sender and arguments works because the ports handler uses neither.
            showPortsToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Turns off the PC remote server and its three navigation-hiding options, then persists
        /// the change with Save.
        /// </summary>
        private void resetPCRemoteOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.UsePCRemoteServer = false;
            Properties.Settings.Default.AutoHideRemoteNav = false;
            Properties.Settings.Default.MouseHideRemoteNav = false;
            Properties.Settings.Default.KeyHideRemoteNav = false;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Hides both orientation buttons and calls DoEvents so they vanish before the layout work
        /// starts. btnDesignLayout_Click runs once with the old isLandscapeIPadLayout value and
        /// once after it is set, so the order of these three steps matters.
        /// </summary>
        private void btnSwitchLayoutToLandscape_Click(object sender, EventArgs e)
        {
            btnSwitchLayoutToPortrait.Visible = false;
            btnSwitchLayoutToLandscape.Visible = false;
            Application.DoEvents();
            btnDesignLayout_Click(sender, e);
            isLandscapeIPadLayout = true;
            btnDesignLayout_Click(sender, e);
        }

        /// <summary>
        /// Mirrors the landscape switch, setting the flag to false between the two design-layout
        /// calls.
        /// </summary>
        private void btnSwitchLayoutToPortrait_Click(object sender, EventArgs e)
        {
            btnSwitchLayoutToPortrait.Visible = false;
            btnSwitchLayoutToLandscape.Visible = false;
            Application.DoEvents();
            btnDesignLayout_Click(sender, e);
            isLandscapeIPadLayout = false;
            btnDesignLayout_Click(sender, e);
        }

        /// <summary>
        /// Each command-type radio handler acts only when its button becomes checked; the radio
        /// losing the check raises its own event with Checked false and does nothing, so the newly
        /// checked one sets the whole state.
        /// </summary>
        private void rbGCCommandSerial_CheckedChanged(object sender, EventArgs e)
        {
            if (rbGCCommandSerial.Checked)
            {
				// Serial commands are typed by hand: the box shrinks to 51 pixels to leave room
				// for the terminator and feedback controls, the learn, import, edit and find
				// buttons are disabled, and focus moves to the text.
				txtGCCommand.Height = 51;
				cbGCFeedbackScript.Visible = true;
				cbGCFeedbackScript.BringToFront();
				cbGCCommandTerminator.Visible = true;
				cbGCCommandTerminator.BringToFront();
				lblGCCommandTerminator.Visible = true;
				lblGCCommandTerminator.BringToFront();
				txtGCFeedbackScript.Visible = true;
				txtGCFeedbackScript.BringToFront();
                btnLearnGCCommand.Enabled = false;
                btnImportGCCommand.Enabled = false;
                btnEditGCCommand.Enabled = false;
                btnFindGCCommand.Enabled = false;
                txtGCCommand.Enabled = true;
                txtGCCommand.Focus();
            }
        }

        private void rbGCCommandIR_CheckedChanged(object sender, EventArgs e)
        {
            if (rbGCCommandIR.Checked)
            {
                // IR commands are learned or imported rather than typed, so the text box is locked
                // at 80 pixels, the learn, import, edit and find buttons are enabled, and the
                // frequency and repeat labels are shown.
                tbGCLearnedCommand.Visible = true;
                tbGCLearnedCommand.BringToFront();
                txtGCCommand.Height = 80;
                cbGCCommandTerminator.Visible = false;
                lblGCCommandTerminator.Visible = false;
                btnLearnGCCommand.Enabled = true;
                btnImportGCCommand.Enabled = true;
                btnEditGCCommand.Enabled = true;
                btnFindGCCommand.Enabled = true;
                txtGCCommand.Enabled = false;
                lblGCFrequencySetting.Visible = true;
                lblGCRepeatSetting.Visible = true;
            }
        }

        private void rbGCCommandRelay_CheckedChanged(object sender, EventArgs e)
        {
            if (rbGCCommandRelay.Checked)
            {
                // Relay commands keep only the edit button and the feedback script; the
                // learned-command view, frequency, repeat and terminator controls are hidden and
                // the text box is locked.
                tbGCLearnedCommand.Visible = false;
                txtGCCommand.Height = 80;
                lblGCFrequencySetting.Visible = false;
                lblGCRepeatSetting.Visible = false;
                btnEditGCCommand.Enabled = true;
				cbGCFeedbackScript.Visible = true;
				cbGCFeedbackScript.BringToFront();
				txtGCFeedbackScript.Visible = true;
				txtGCFeedbackScript.BringToFront();
                btnLearnGCCommand.Enabled = false;
                btnImportGCCommand.Enabled = false;
                btnFindGCCommand.Enabled = false;
                txtGCCommand.Enabled = false;
				lblGCCommandTerminator.Visible = false;
				cbGCCommandTerminator.Visible = false;
            }
        }

		/// <summary>
		/// Each script box follows one cycle: unchecking disables it and, if it holds text, moves
		/// that text into the shared stash and empties the box; checking re-enables it and puts the
		/// stash back if the stash is non-empty. The edit button follows the checkbox. Because
		/// savePreScript is shared by all panels, unchecking the IR pre-script holding "A" and then
		/// checking the Command pre-script fills the Command box with "A".
		/// </summary>
		private void cbIRPreScript_CheckedChanged(object sender, EventArgs e)
		{
			txtIRPreScript.Enabled = cbIRPreScript.Checked;
			if (!cbIRPreScript.Checked)
			{
				// An empty box does not overwrite the stash, so text stashed earlier survives.
				if (txtIRPreScript.Text != "")
				{
					savePreScript = txtIRPreScript.Text;
					txtIRPreScript.Text = "";
				}
                btnIRPreScriptEdit.Enabled = false;
			}
			else
			{
				// Restoring does not clear the stash, so the same text can be restored again into
				// this or another pre-script box.
				if (savePreScript != "")
				{
					txtIRPreScript.Text = savePreScript;
				}
                btnIRPreScriptEdit.Enabled = true;
			}
		}

        /// <summary>
        /// IR post-script uses the same cycle through savePostScript, with btnIRPostScriptEdit
        /// following the checkbox.
        /// </summary>
        private void cbIRPostScript_CheckedChanged(object sender, EventArgs e)
        {
            txtIRPostScript.Enabled = cbIRPostScript.Checked;
            if (!cbIRPostScript.Checked)
            {
                if (txtIRPostScript.Text != "")
                {
                    savePostScript = txtIRPostScript.Text;
                    txtIRPostScript.Text = "";
                }
                btnIRPostScriptEdit.Enabled = false;
            }
            else
            {
                if (savePostScript != "")
                {
                    txtIRPostScript.Text = savePostScript;
                }
                btnIRPostScriptEdit.Enabled = true;
            }
        }
        
		/// <summary>
		/// Command feedback script uses saveFeedbackScript, which the ET, HTTP, GC, Trans and AHK
		/// feedback boxes share.
		/// </summary>
		private void cbCommandFeedbackScript_CheckedChanged(object sender, EventArgs e)
		{
			txtCommandFeedbackScript.Enabled = cbCommandFeedbackScript.Checked;
			if (!cbCommandFeedbackScript.Checked)
			{
				if (txtCommandFeedbackScript.Text != "")
				{
					saveFeedbackScript = txtCommandFeedbackScript.Text;
					txtCommandFeedbackScript.Text = "";
				}
                btnCmdFeedbackScriptEdit.Enabled = false;
			}
			else
			{
				if (saveFeedbackScript != "")
				{
					txtCommandFeedbackScript.Text = saveFeedbackScript;
				}
                btnCmdFeedbackScriptEdit.Enabled = true;
			}
		}

		/// <summary>
		/// Command pre-script shares savePreScript with the IR, ET, HTTP, GC, Trans and AHK
		/// pre-script boxes.
		/// </summary>
		private void cbCommandPreScript_CheckedChanged(object sender, EventArgs e)
		{
			txtCommandPreScript.Enabled = cbCommandPreScript.Checked;
			if (!cbCommandPreScript.Checked)
			{
				if (txtCommandPreScript.Text != "")
				{
					savePreScript = txtCommandPreScript.Text;
					txtCommandPreScript.Text = "";
				}
                btnCmdPreScriptEdit.Enabled = false;
			}
			else
			{
				if (savePreScript != "")
				{
					txtCommandPreScript.Text = savePreScript;
				}
                btnCmdPreScriptEdit.Enabled = true;
			}
		}

        /// <summary>
        /// Command post-script shares savePostScript with the other panels' post-script boxes.
        /// </summary>
        private void cbCommandPostScript_CheckedChanged(object sender, EventArgs e)
        {
            txtCommandPostScript.Enabled = cbCommandPostScript.Checked;
            if (!cbCommandPostScript.Checked)
            {
                if (txtCommandPostScript.Text != "")
                {
                    savePostScript = txtCommandPostScript.Text;
                    txtCommandPostScript.Text = "";
                }
                btnCmdPostScriptEdit.Enabled = false;
            }
            else
            {
                if (savePostScript != "")
                {
                    txtCommandPostScript.Text = savePostScript;
                }
                btnCmdPostScriptEdit.Enabled = true;
            }
        }

		/// <summary>
		/// ET feedback script follows the same stash cycle through saveFeedbackScript and
		/// btnETFBScriptEdit.
		/// </summary>
		private void cbETFeedbackScript_CheckedChanged(object sender, EventArgs e)
		{
			txtETFeedbackScript.Enabled = cbETFeedbackScript.Checked;
			if (!cbETFeedbackScript.Checked)
			{
				if (txtETFeedbackScript.Text != "")
				{
					saveFeedbackScript = txtETFeedbackScript.Text;
					txtETFeedbackScript.Text = "";
				}
                btnETFBScriptEdit.Enabled = false;
			}
			else
			{
				if (saveFeedbackScript != "")
				{
					txtETFeedbackScript.Text = saveFeedbackScript;
				}
                btnETFBScriptEdit.Enabled = true;
			}
		}

		/// <summary>
		/// ET pre-script follows the same stash cycle through savePreScript and btnETPreScriptEdit.
		/// </summary>
		private void cbETPreScript_CheckedChanged(object sender, EventArgs e)
		{
			txtETPreScript.Enabled = cbETPreScript.Checked;
			if (!cbETPreScript.Checked)
			{
				if (txtETPreScript.Text != "")
				{
					savePreScript = txtETPreScript.Text;
					txtETPreScript.Text = "";
				}
                btnETPreScriptEdit.Enabled = false;
			}
			else
			{
				if (savePreScript != "")
				{
					txtETPreScript.Text = savePreScript;
				}
                btnETPreScriptEdit.Enabled = true;
			}
		}

        /// <summary>
        /// ET post-script follows the same stash cycle through savePostScript and
        /// btnETPostScriptEdit.
        /// </summary>
        private void cbETPostScript_CheckedChanged(object sender, EventArgs e)
        {
            txtETPostScript.Enabled = cbETPostScript.Checked;
            if (!cbETPostScript.Checked)
            {
                if (txtETPostScript.Text != "")
                {
                    savePostScript = txtETPostScript.Text;
                    txtETPostScript.Text = "";
                }
                btnETPostScriptEdit.Enabled = false;
            }
            else
            {
                if (savePostScript != "")
                {
                    txtETPostScript.Text = savePostScript;
                }
                btnETPostScriptEdit.Enabled = true;
            }
        }

		/// <summary>
		/// Uses Click rather than CheckedChanged, so the URL display refreshes when the user clicks
		/// the box but not when code sets Checked.
		/// </summary>
		private void cbHttpRequestHTTPS_Click(object sender, EventArgs e)
		{
			displayHTTPRequestURL();
		}

		/// <summary>
		/// HTTP feedback script follows the same stash cycle through saveFeedbackScript and
		/// btnHTTPFBScriptEdit.
		/// </summary>
		private void cbHTTPFeedbackScript_CheckedChanged(object sender, EventArgs e)
		{
			txtHTTPFeedbackScript.Enabled = cbHTTPFeedbackScript.Checked;
			if (!cbHTTPFeedbackScript.Checked)
			{
				if (txtHTTPFeedbackScript.Text != "")
				{
					saveFeedbackScript = txtHTTPFeedbackScript.Text;
					txtHTTPFeedbackScript.Text = "";
				}
                btnHTTPFBScriptEdit.Enabled = false;
			}
			else
			{
				if (saveFeedbackScript != "")
				{
					txtHTTPFeedbackScript.Text = saveFeedbackScript;
				}
                btnHTTPFBScriptEdit.Enabled = true;
			}
		}

		/// <summary>
		/// HTTP pre-script follows the same stash cycle through savePreScript and
		/// btnHTTPPreScriptEdit.
		/// </summary>
		private void cbHTTPPreScript_CheckedChanged(object sender, EventArgs e)
		{
			txtHTTPPreScript.Enabled = cbHTTPPreScript.Checked;
			if (!cbHTTPPreScript.Checked)
			{
				if (txtHTTPPreScript.Text != "")
				{
					savePreScript = txtHTTPPreScript.Text;
					txtHTTPPreScript.Text = "";
				}
                btnHTTPPreScriptEdit.Enabled = false;
			}
			else
			{
				if (savePreScript != "")
				{
					txtHTTPPreScript.Text = savePreScript;
				}
                btnHTTPPreScriptEdit.Enabled = true;
			}
		}

        /// <summary>
        /// HTTP post-script follows the same stash cycle through savePostScript and
        /// btnHTTPPostScriptEdit.
        /// </summary>
        private void cbHTTPPostScript_CheckedChanged(object sender, EventArgs e)
        {
            txtHTTPPostScript.Enabled = cbHTTPPostScript.Checked;
            if (!cbHTTPPostScript.Checked)
            {
                if (txtHTTPPostScript.Text != "")
                {
                    savePostScript = txtHTTPPostScript.Text;
                    txtHTTPPostScript.Text = "";
                }
                btnHTTPPostScriptEdit.Enabled = false;
            }
            else
            {
                if (savePostScript != "")
                {
                    txtHTTPPostScript.Text = savePostScript;
                }
                btnHTTPPostScriptEdit.Enabled = true;
            }
        }

		/// <summary>
		/// GC feedback script follows the same stash cycle through saveFeedbackScript; the serial
		/// and relay radio handlers make this box visible.
		/// </summary>
		private void cbGCFeedbackScript_CheckedChanged(object sender, EventArgs e)
		{
			txtGCFeedbackScript.Enabled = cbGCFeedbackScript.Checked;
			if (!cbGCFeedbackScript.Checked)
			{
				if (txtGCFeedbackScript.Text != "")
				{
					saveFeedbackScript = txtGCFeedbackScript.Text;
					txtGCFeedbackScript.Text = "";
				}
                btnGCFBScriptEdit.Enabled = false;
			}
			else
			{
				if (saveFeedbackScript != "")
				{
					txtGCFeedbackScript.Text = saveFeedbackScript;
				}
                btnGCFBScriptEdit.Enabled = true;
			}
		}

		/// <summary>
		/// GC pre-script follows the same stash cycle through savePreScript and btnGCPreScriptEdit.
		/// </summary>
		private void cbGCPreScript_CheckedChanged(object sender, EventArgs e)
		{
			txtGCPreScript.Enabled = cbGCPreScript.Checked;
			if (!cbGCPreScript.Checked)
			{
				if (txtGCPreScript.Text != "")
				{
					savePreScript = txtGCPreScript.Text;
					txtGCPreScript.Text = "";
				}
                btnGCPreScriptEdit.Enabled = false;
			}
			else
			{
				if (savePreScript != "")
				{
					txtGCPreScript.Text = savePreScript;
				}
                btnGCPreScriptEdit.Enabled = true;
			}
		}

        /// <summary>
        /// GC post-script follows the same stash cycle through savePostScript and
        /// btnGCPostScriptEdit.
        /// </summary>
        private void cbGCPostScript_CheckedChanged(object sender, EventArgs e)
        {
            txtGCPostScript.Enabled = cbGCPostScript.Checked;
            if (!cbGCPostScript.Checked)
            {
                if (txtGCPostScript.Text != "")
                {
                    savePostScript = txtGCPostScript.Text;
                    txtGCPostScript.Text = "";
                }
                btnGCPostScriptEdit.Enabled = false;
            }
            else
            {
                if (savePostScript != "")
                {
                    txtGCPostScript.Text = savePostScript;
                }
                btnGCPostScriptEdit.Enabled = true;
            }
        }

		/// <summary>
		/// Trans feedback script follows the same stash cycle through saveFeedbackScript and
		/// btnTransFBScriptEdit.
		/// </summary>
		private void cbTransFeedbackScript_CheckedChanged(object sender, EventArgs e)
		{
			txtTransFeedbackScript.Enabled = cbTransFeedbackScript.Checked;
			if (!cbTransFeedbackScript.Checked)
			{
				if (txtTransFeedbackScript.Text != "")
				{
					saveFeedbackScript = txtTransFeedbackScript.Text;
					txtTransFeedbackScript.Text = "";
				}
                btnTransFBScriptEdit.Enabled = false;
			}
			else
			{
				if (saveFeedbackScript != "")
				{
					txtTransFeedbackScript.Text = saveFeedbackScript;
				}
                btnTransFBScriptEdit.Enabled = true;
			}
		}

		/// <summary>
		/// Trans pre-script follows the same stash cycle through savePreScript and
		/// btnTransPreScriptEdit.
		/// </summary>
		private void cbTransPreScript_CheckedChanged(object sender, EventArgs e)
		{
			txtTransPreScript.Enabled = cbTransPreScript.Checked;
			if (!cbTransPreScript.Checked)
			{
				if (txtTransPreScript.Text != "")
				{
					savePreScript = txtTransPreScript.Text;
					txtTransPreScript.Text = "";
				}
                btnTransPreScriptEdit.Enabled = false;
			}
			else
			{
				if (savePreScript != "")
				{
					txtTransPreScript.Text = savePreScript;
				}
                btnTransPreScriptEdit.Enabled = true;
			}
		}

		/// <summary>
		/// Trans post-script follows the same stash cycle through savePostScript and
		/// btnTransPostScriptEdit.
		/// </summary>
		private void cbTransPostScript_CheckedChanged(object sender, EventArgs e)
		{
			txtTransPostScript.Enabled = cbTransPostScript.Checked;
			if (!cbTransPostScript.Checked)
			{
				if (txtTransPostScript.Text != "")
				{
					savePostScript = txtTransPostScript.Text;
					txtTransPostScript.Text = "";
				}
                btnTransPostScriptEdit.Enabled = false;
			}
			else
			{
				if (savePostScript != "")
				{
					txtTransPostScript.Text = savePostScript;
				}
                btnTransPostScriptEdit.Enabled = true;
			}
		}

		/// <summary>
		/// AHK feedback script follows the same stash cycle through saveFeedbackScript and
		/// btnAHKFBScriptEdit.
		/// </summary>
		private void cbAHKFeedbackScript_CheckedChanged(object sender, EventArgs e)
		{
			txtAHKFeedbackScript.Enabled = cbAHKFeedbackScript.Checked;
			if (!cbAHKFeedbackScript.Checked)
			{
				if (txtAHKFeedbackScript.Text != "")
				{
					saveFeedbackScript = txtAHKFeedbackScript.Text;
					txtAHKFeedbackScript.Text = "";
				}
                btnAHKFBScriptEdit.Enabled = false;
			}
			else
			{
				if (saveFeedbackScript != "")
				{
					txtAHKFeedbackScript.Text = saveFeedbackScript;
				}
                btnAHKFBScriptEdit.Enabled = true;
			}
		}

		/// <summary>
		/// AHK pre-script follows the same stash cycle through savePreScript and
		/// btnAHKPreScriptEdit.
		/// </summary>
		private void cbAHKPreScript_CheckedChanged(object sender, EventArgs e)
		{
			txtAHKPreScript.Enabled = cbAHKPreScript.Checked;
			if (!cbAHKPreScript.Checked)
			{
				if (txtAHKPreScript.Text != "")
				{
					savePreScript = txtAHKPreScript.Text;
					txtAHKPreScript.Text = "";
				}
                btnAHKPreScriptEdit.Enabled = false;
			}
			else
			{
				if (savePreScript != "")
				{
					txtAHKPreScript.Text = savePreScript;
				}
                btnAHKPreScriptEdit.Enabled = true;
			}
		}

        /// <summary>
        /// AHK post-script follows the same stash cycle through savePostScript and
        /// btnAHKPostScriptEdit.
        /// </summary>
        private void cbAHKPostScript_CheckedChanged(object sender, EventArgs e)
        {
            txtAHKPostScript.Enabled = cbAHKPostScript.Checked;
            if (!cbAHKPostScript.Checked)
            {
                if (txtAHKPostScript.Text != "")
                {
                    savePostScript = txtAHKPostScript.Text;
                    txtAHKPostScript.Text = "";
                }
                btnAHKPostScriptEdit.Enabled = false;
            }
            else
            {
                if (savePostScript != "")
                {
                    txtAHKPostScript.Text = savePostScript;
                }
                btnAHKPostScriptEdit.Enabled = true;
            }
        }
    }
}
