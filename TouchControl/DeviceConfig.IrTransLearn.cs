/*
 * Turns the learn panel's controls into one iRTrans command string in txtTransCommand, and parses
 * such a string back into those controls. The save handler first ends any learning session. It
 * then reads the command type combo box, the option check boxes and the number boxes, and
 * assembles the text for that type. Finally it hands control back to the rest of the form by
 * re-enabling its buttons and hiding the learn panel. The edit handler works in the opposite
 * direction: it matches the prefix of txtTransCommand, splits the rest, sets the same controls,
 * and disables the other buttons while the panel is open. The five option check box handlers
 * switch each option between a default label and its value control, and reset the value when the
 * option is turned off. Save and edit rely on the same token shapes: space-separated L, M, R, P, C
 * and H tokens for sndhex, and comma-separated l, p and m options for the other types.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
        #region Iltrans Code
        /// <summary>
        /// Save handler; builds the command text for the selected type and closes the learn panel.
        /// Examples traced through the branches below: sndhex with LED External 2, mask 3 and
        /// learned text " H0A1B " gives "sndhex L2 M3 H0A1B". snd with a node tagged "tv", node
        /// text "power", LED External 1 and ACK port 21000 gives "snd tv,power,l1,p21000".
        /// </summary>
        private void btnSaveTransLearnedCommand_Click(object sender, EventArgs e)
        {
            // Any exception from here on is shown in a message box and ends the handler, so the
            // form keeps whatever state the steps before the failure had set.
            try
            {
                // Ends a running learn session before the command is read. Setting the field to
                // null means a second save does not try to close the same socket again.
                if (transLearnSocket != null)
                {
                    transLearnSocket.CloseSocket();
                    transLearnSocket = null;
                }
                transLearning = false;

                // The learned text box is required only for types that take their data from it;
                // snd, sndr, asnd and asndr take theirs from the tree selection, which is checked
                // in their own branches. The comparison is lower-cased and trimmed, so an item
                // such as "Asnd" also skips this check. If sndhex is chosen with an empty box, the
                // handler stops here with only the learn session closed.
                if (cbTransCommandType.Text.ToLower().Trim() != "snd" && cbTransCommandType.Text.ToLower().Trim() != "sndr" && cbTransCommandType.Text.ToLower().Trim() != "asnd" && cbTransCommandType.Text.ToLower().Trim() != "asndr" && tbTransLearnedCommand.Text.Trim() == "")
                {
                    MessageBox.Show("Please learn a command, or enter an iRTrans command in the entry box.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Each branch appends the type as it appears in the combo box's SelectedItem, not
                // the lower-cased text used for matching, so the saved prefix keeps the list's
                // spelling.
                StringBuilder sbTemp = new StringBuilder();

                // sndhex layout: type, then optional upper-case option tokens each followed by a
                // space, then the H token holding the data. The edit handler splits on those
                // spaces to read the tokens back.
                if (cbTransCommandType.Text.ToLower().Trim() == "sndhex")
                {
                    sbTemp.Append(cbTransCommandType.SelectedItem + " ");
                    // An LED token is written only when the LED check box is ticked; unticked
                    // means no L token at all. A selected item that matches none of the names
                    // below also adds nothing.
                    if (cbTransLearnLedDefault.Checked == true)
                    {
                        if ((String)cbTransLearnLED.SelectedItem == "Internal")
                        {
                            sbTemp.Append("LI ");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External")
                        {
                            sbTemp.Append("LE ");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "All")
                        {
                            sbTemp.Append("LB ");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 1")
                        {
                            sbTemp.Append("L1 ");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 2")
                        {
                            sbTemp.Append("L2 ");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 3")
                        {
                            sbTemp.Append("L3 ");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 4")
                        {
                            sbTemp.Append("L4 ");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 5")
                        {
                            sbTemp.Append("L5 ");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 6")
                        {
                            sbTemp.Append("L6 ");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 7")
                        {
                            sbTemp.Append("L7 ");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 8")
                        {
                            sbTemp.Append("L8 ");
                        }
                    }

                    if (cbTransLearnSendmaskDefault.Checked == true)
                    {
                        // NumericUpDown.Value is a decimal and its text is appended as is, so a
                        // mask of 3 writes "M3 ". The repeat, pause and frequency options below
                        // follow the same pattern with R, P and C.
                        sbTemp.Append("M" + nudTransLearnMask.Value.ToString() + " ");
                    }
                    if (cbTransLearnRepeatDefault.Checked == true)
                    {
                        sbTemp.Append("R" + nudTransLearnRepeat.Value.ToString() + " ");
                    }
                    if (cbTransLearnPauseDefault.Checked == true)
                    {
                        sbTemp.Append("P" + nudTransLearnPause.Value.ToString() + " ");
                    }
                    if (cbTransLearnFreqDefault.Checked == true)
                    {
                        // The frequency option is the last one before the data, which keeps every
                        // option ahead of the H token.
                        sbTemp.Append("C" + nudTransLearnedFrequency.Value.ToString() + " ");
                    }
                    sbTemp.Append("H");   // must follow all options - rest is "HEX"
                    // Trim, then TrimStart('H'), then Trim again. This removes any leading H
                    // characters and any space after them, so "H 0A1B", "HH0A1B" and "0A1B" all
                    // end up as "H0A1B" after the H appended above.
                    sbTemp.Append(tbTransLearnedCommand.Text.Trim().TrimStart('H').Trim());
                }
                else if (cbTransCommandType.Text.ToLower().Trim() == "sndccf" || cbTransCommandType.Text.ToLower().Trim() == "sndccfr")
                {
                    // CCF layout: type, a space and the learned data, then comma-prefixed
                    // lower-case options. The edit handler splits on commas, so the first piece
                    // carries both the type and the data.
                    sbTemp.Append(cbTransCommandType.SelectedItem + " ");
                    sbTemp.Append(tbTransLearnedCommand.Text.Trim() + "");
                    // Same LED names as for sndhex, but written as ",l" plus the code; for example
                    // Internal gives ",lI" and External 3 gives ",l3".
                    if (cbTransLearnLedDefault.Checked == true)
                    {
                        if ((String)cbTransLearnLED.SelectedItem == "Internal")
                        {
                            sbTemp.Append(",lI");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External")
                        {
                            sbTemp.Append(",lE");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "All")
                        {
                            sbTemp.Append(",lB");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 1")
                        {
                            sbTemp.Append(",l1");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 2")
                        {
                            sbTemp.Append(",l2");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 3")
                        {
                            sbTemp.Append(",l3");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 4")
                        {
                            sbTemp.Append(",l4");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 5")
                        {
                            sbTemp.Append(",l5");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 6")
                        {
                            sbTemp.Append(",l6");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 7")
                        {
                            sbTemp.Append(",l7");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 8")
                        {
                            sbTemp.Append(",l8");
                        }
                    }

                    // The ACK port is the only other option for CCF and snd types; mask, repeat,
                    // pause and frequency are not written here. For example, port 21000 adds
                    // ",p21000".
                    if (cbTransLearnACKPortDefault.Checked == true)
                    {
                        sbTemp.Append(",p" + nudTransLearnACKPort.Value.ToString());
                    }
                }
                else if (cbTransCommandType.Text.ToLower().Trim() == "snd" || cbTransCommandType.Text.ToLower().Trim() == "sndr")
                {
                    // snd needs a selected tree node whose Tag holds a string. A node with a null
                    // Tag is refused with a message, and the handler returns before anything is
                    // changed except the closed learn session.
                    if (tvTranLearnRemoteCommands.SelectedNode == null || ((String)tvTranLearnRemoteCommands.SelectedNode.Tag) == null)
                    {
                        MessageBox.Show("Please select a command from the list.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    sbTemp.Append(cbTransCommandType.SelectedItem + " ");
                    // Writes the node's Tag, a comma, then the node's text. The edit handler reads
                    // these back as properties[0] and properties[1] and looks for properties[0]
                    // among the remote nodes under "Remotes". The command is therefore reselected
                    // only when the Tag equals the text of its parent remote node.
                    sbTemp.Append((String)tvTranLearnRemoteCommands.SelectedNode.Tag + ",");
                    sbTemp.Append(tvTranLearnRemoteCommands.SelectedNode.Text);
                    // Option order here is LED first, then ACK port, both comma-separated.
                    if (cbTransLearnLedDefault.Checked == true)
                    {
                        if ((String)cbTransLearnLED.SelectedItem == "Internal")
                        {
                            sbTemp.Append(",lI");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External")
                        {
                            sbTemp.Append(",lE");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "All")
                        {
                            sbTemp.Append(",lB");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 1")
                        {
                            sbTemp.Append(",l1");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 2")
                        {
                            sbTemp.Append(",l2");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 3")
                        {
                            sbTemp.Append(",l3");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 4")
                        {
                            sbTemp.Append(",l4");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 5")
                        {
                            sbTemp.Append(",l5");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 6")
                        {
                            sbTemp.Append(",l6");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 7")
                        {
                            sbTemp.Append(",l7");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 8")
                        {
                            sbTemp.Append(",l8");
                        }
                    }
                    if (cbTransLearnACKPortDefault.Checked == true)
                    {
                        sbTemp.Append(",p" + nudTransLearnACKPort.Value.ToString());
                    }
                }
                else if (cbTransCommandType.Text.ToLower().Trim() == "asnd" || cbTransCommandType.Text.ToLower().Trim() == "asndr")
                {
                    // asnd and asndr apply the same tree-selection rule as snd.
                    if (tvTranLearnRemoteCommands.SelectedNode == null || ((String)tvTranLearnRemoteCommands.SelectedNode.Tag) == null)
                    {
                        MessageBox.Show("Please select a command from the list.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    // Same remote,command layout as snd, read back by the asnd part of the edit
                    // handler.
                    sbTemp.Append(cbTransCommandType.SelectedItem + " ");
                    sbTemp.Append((String)tvTranLearnRemoteCommands.SelectedNode.Tag + ",");
                    sbTemp.Append(tvTranLearnRemoteCommands.SelectedNode.Text);
                    if (cbTransLearnLedDefault.Checked == true)
                    {
                        if ((String)cbTransLearnLED.SelectedItem == "Internal")
                        {
                            sbTemp.Append(",lI");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External")
                        {
                            sbTemp.Append(",lE");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "All")
                        {
                            sbTemp.Append(",lB");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 1")
                        {
                            sbTemp.Append(",l1");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 2")
                        {
                            sbTemp.Append(",l2");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 3")
                        {
                            sbTemp.Append(",l3");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 4")
                        {
                            sbTemp.Append(",l4");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 5")
                        {
                            sbTemp.Append(",l5");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 6")
                        {
                            sbTemp.Append(",l6");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 7")
                        {
                            sbTemp.Append(",l7");
                        }
                        else if ((String)cbTransLearnLED.SelectedItem == "External 8")
                        {
                            sbTemp.Append(",l8");
                        }
                    }
                    // asnd types carry a send mask as ",m" plus the value instead of an ACK port;
                    // for example, mask 3 adds ",m3". The edit handler looks for the "m" prefix
                    // only in this branch.
                    if (cbTransLearnSendmaskDefault.Checked == true)
                    {
                        sbTemp.Append(",m" + nudTransLearnMask.Value.ToString());
                    }
                }
                else if (cbTransCommandType.Text.ToLower().Trim() == "[other]")
                {
                    sbTemp.Append(tbTransLearnedCommand.Text.Trim());
                }
                else
                {
                    sbTemp.Append(tbTransLearnedCommand.Text.Trim());
                }

                // From here the form leaves learn mode. The edit handler disables the same buttons
                // that are re-enabled below.
                lblTransLearning.Text = "";

                // allow other buttons to be clicked.
                btnClearTransCommand.Enabled = true;
                btnConfirmTransCommand.Enabled = true;
                btnCancelTransCommand.Enabled = true;
                btnTestTransCommand.Enabled = true;
                btnManageTransHost.Enabled = true;
                cbButtonTransHost.Enabled = true;
                // The edit handler hides the learn button while editing, so it is shown again here
                // together with the others.
                btnPerformTransLearn.Visible = true;
                btnLearnTransCommand.Enabled = true;
                btnImportTransCommand.Enabled = true;
                btnPerformTransLearn.Enabled = true;

                // The assembled command becomes the button's command text; the earlier branches
                // only built it in the builder.
                txtTransCommand.Text = sbTemp.ToString();
                // Every save resets the terminator to carriage return, whatever it was before.
                cbTransCommandTerminator.SelectedItem = "Carriage Return";
                // The ACK port panel is hidden and the type selection cleared, so the next learn
                // or edit starts from these settings.
                pnlTransLearnACKPort.Visible = false;
                pnlTransLearnACKPort.SendToBack();
                cbTransCommandType.SelectedItem = "";
                cbTransCommandType.Enabled = true;
                // Hiding the learn panel is the last visible step before the edit button is
                // updated.
                pnlLearnTransCommand.Visible = false;

                // Editing is enabled only when there is text to parse back; an empty result leaves
                // the edit button off.
                if (txtTransCommand.Text == "")
                {
                    btnEditTransCommand.Enabled = false;
                }
                else
                {
                    btnEditTransCommand.Enabled = true;
                }
                return;
            }
            catch (Exception ex)
            {
                // Shows only the exception message; the learn panel and button states stay as they
                // were when the exception was thrown.
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Edit handler; reverses the save handler. It chooses a branch from the lower-cased prefix
        /// of txtTransCommand including its trailing space, so plain "sndhex" with nothing after it
        /// falls through to the unknown-command branch. Each branch sets the type, arranges the
        /// option panels, reads the options, and then the shared tail opens the learn panel.
        /// </summary>
        private void btnEditTransCommand_Click(object sender, EventArgs e)
        {
            // sndhex: shows the learned text box in front, hides both the ACK port panel and the
            // options-hiding panel, and selects the TCP interface option.
            if (txtTransCommand.Text.ToLower().StartsWith("sndhex "))   // HEX command
            {
                cbTransCommandType.SelectedItem = "sndhex";
                pnlTransLearnACKPort.Visible = false;
                pnlTransLearnACKPort.SendToBack();
                rbTransTCPInterface.Checked = true;
                pnlTransLearnHideOptions.SendToBack();
                pnlTransLearnHideOptions.Visible = false;
                tbTransLearnedCommand.BringToFront();
                // Splits on single spaces. For example, "sndhex L2 M3 R2 H0A1B" yields "sndhex",
                // "L2", "M3", "R2" and "H0A1B". The first token matches none of the checks below.
                // Matching is case-sensitive against upper-case codes, and when a kind of token
                // appears more than once, the later one wins.
                foreach (String stemp in txtTransCommand.Text.Split(' '))
                {
                    // LED codes must match the whole token exactly, the reverse of the names
                    // written by the save handler.
                    if (stemp == "LI")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "Internal";
                    }
                    else if (stemp == "LE")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External";
                    }
                    else if (stemp == "LB")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "All";
                    }
                    else if (stemp == "L1")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 1";
                    }
                    else if (stemp == "L2")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 2";
                    }
                    else if (stemp == "L3")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 3";
                    }
                    else if (stemp == "L4")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 4";
                    }
                    else if (stemp == "L5")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 5";
                    }
                    else if (stemp == "L6")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 6";
                    }
                    else if (stemp == "L7")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 7";
                    }
                    else if (stemp == "L8")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 8";
                    }

                    // The check box is ticked before its value is set. The ticked branch of its
                    // toggle handler only changes visibility, so the parsed value is not reset
                    // afterwards.
                    if (stemp.StartsWith("M"))
                    {
                        cbTransLearnSendmaskDefault.Checked = true;
                        try
                        {
                            // A non-numeric number such as "Mx" makes Convert.ToInt32 throw, and a
                            // value outside the box's range makes the NumericUpDown setter throw.
                            // Either way the exception is swallowed, so the option stays ticked
                            // with its previous value.
                            nudTransLearnMask.Value = Convert.ToInt32(stemp.TrimStart('M'));
                        }
                        catch { /* Just ignore */ }
                    }
                    if (stemp.StartsWith("R"))
                    {
                        cbTransLearnRepeatDefault.Checked = true;
                        try
                        {
                            nudTransLearnRepeat.Value = Convert.ToInt32(stemp.TrimStart('R'));
                        }
                        catch { /* Just ignore */ }
                    }
                    if (stemp.StartsWith("P"))
                    {
                        cbTransLearnPauseDefault.Checked = true;
                        try
                        {
                            nudTransLearnPause.Value = Convert.ToInt32(stemp.TrimStart('P'));
                        }
                        catch { /* Just ignore */ }
                    }
                    if (stemp.StartsWith("C"))
                    {
                        cbTransLearnFreqDefault.Checked = true;
                        try
                        {
                            nudTransLearnedFrequency.Value = Convert.ToInt32(stemp.TrimStart('C'));
                        }
                        catch { /* Just ignore */ }
                    }
                    // Only a token starting with H fills the learned text box; TrimStart removes
                    // every leading H, so "H0A1B" puts "0A1B" in the box.
                    if (stemp.StartsWith("H"))
                    {
                        try
                        {
                            tbTransLearnedCommand.Text = stemp.TrimStart('H');
                        }
                        catch { /* Just ignore */ }
                    }
                }
            }
            else if (txtTransCommand.Text.ToLower().StartsWith("sndccf ") || txtTransCommand.Text.ToLower().StartsWith("sndccfr "))  // CCF command
            {
                // The first test needs a space after "sndccf", so a command starting with
                // "sndccfr" always takes the second test.
                if (txtTransCommand.Text.ToLower().StartsWith("sndccf "))
                {
                    cbTransCommandType.SelectedItem = "sndccf";
                }
                else if (txtTransCommand.Text.ToLower().StartsWith("sndccfr"))
                {
                    cbTransCommandType.SelectedItem = "sndccfr";
                }

                // CCF types show the ACK port panel in front, hide the options-hiding panel, and
                // select the UDP interface option, unlike sndhex, which selects TCP.
                pnlTransLearnACKPort.Visible = true;
                pnlTransLearnACKPort.BringToFront();
                pnlTransLearnHideOptions.SendToBack();
                pnlTransLearnHideOptions.Visible = false;
                tbTransLearnedCommand.BringToFront();

                rbTransUDPInterface.Checked = true;


                // Splits on commas. For example, "sndccf 0000 006D,l1,p21000" gives "sndccf 0000
                // 006D", "l1" and "p21000". The first piece holds the type and data; the later
                // pieces are options.
                foreach (String stemp in txtTransCommand.Text.Split(','))
                {
                    if (stemp == "lI")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "Internal";
                    }
                    else if (stemp == "lE")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External";
                    }
                    else if (stemp == "lB")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "All";
                    }
                    else if (stemp == "l1")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 1";
                    }
                    else if (stemp == "l2")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 2";
                    }
                    else if (stemp == "l3")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 3";
                    }
                    else if (stemp == "l4")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 4";
                    }
                    else if (stemp == "l5")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 5";
                    }
                    else if (stemp == "l6")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 6";
                    }
                    else if (stemp == "l7")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 7";
                    }
                    else if (stemp == "l8")
                    {
                        cbTransLearnLedDefault.Checked = true;
                        cbTransLearnLED.SelectedItem = "External 8";
                    }

                    // A piece starting with "p" is the ACK port; for example, "p21000" ticks the
                    // port option and sets 21000 if the box's range allows it.
                    if (stemp.StartsWith("p"))
                    {
                        cbTransLearnACKPortDefault.Checked = true;
                        try
                        {
                            nudTransLearnACKPort.Value = Convert.ToInt32(stemp.TrimStart('p'));
                        }
                        catch { /* Just ignore */ }
                    }
                    // These prefix tests are case-sensitive, so only a lower-case "sndccf " or
                    // "sndccfr " first piece refills the data box. The trailing space in each
                    // prefix means a piece matches at most one of the two tests.
                    if (stemp.StartsWith("sndccf "))
                    {
                        try
                        {
                            tbTransLearnedCommand.Text = stemp.Replace("sndccf ", "");
                        }
                        catch { /* Just ignore */ }
                    }
                    if (stemp.StartsWith("sndccfr "))
                    {
                        try
                        {
                            tbTransLearnedCommand.Text = stemp.Replace("sndccfr ", "");
                        }
                        catch { /* Just ignore */ }
                    }
                }
            }

            else if (txtTransCommand.Text.ToLower().StartsWith("snd ") || txtTransCommand.Text.ToLower().StartsWith("sndr "))
            {
                // snd and sndr share one layout: remote, command, then ",l" and ",p" options.
                if (txtTransCommand.Text.ToLower().StartsWith("snd "))
                {
                    cbTransCommandType.SelectedItem = "snd";
                    // Removes "snd" from the text and splits on commas. For example, "snd
                    // tv,power,l1,p21000" becomes "tv", "power", "l1" and "p21000".
                    String[] properties = txtTransCommand.Text.Replace("snd", "").Trim().Split(',');
                    // The remote tree is filled only when it is empty, so a tree already loaded
                    // keeps its nodes.
                    if (tvTranLearnRemoteCommands.Nodes.Count == 0)
                    {
                        loadRemoteCommands();
                    }

                    // Unlike asnd, snd types show the ACK port panel in front and hide the
                    // options-hiding panel.
                    pnlTransLearnHideOptions.SendToBack();
                    pnlTransLearnHideOptions.Visible = false;
                    pnlTransLearnACKPort.BringToFront();
                    pnlTransLearnACKPort.Visible = true;

                    tvTranLearnRemoteCommands.BringToFront();
                    // select remote and command
                    tvTranLearnRemoteCommands.CollapseAll();
                    // At least a remote and a command are needed. With fewer pieces, no node is
                    // selected and no options are read.
                    if (properties.Length > 1)
                    {
                        string remote = properties[0];
                        string command = properties[1];
                        // Looks for the top-level node with text "Remotes", then the remote by its
                        // text, then the command by its text, breaking at the first match on each
                        // level. If the command is not found, the tree keeps its current
                        // selection.
                        foreach (TreeNode node in tvTranLearnRemoteCommands.Nodes)
                        {
                            if (node.Text == "Remotes")
                            {
                                foreach (TreeNode remoteNode in node.Nodes)
                                {
                                    if (remoteNode.Text == remote)
                                    {
                                        foreach (TreeNode commandNode in remoteNode.Nodes)
                                        {
                                            if (commandNode.Text == command)
                                            {
                                                tvTranLearnRemoteCommands.SelectedNode = commandNode;
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        // Pieces from index 2 onward are options. An unrecognised piece is
                        // skipped, and a repeated LED or port piece overwrites the earlier one.
                        for (int index = 2; index < properties.Length; index++)
                        {
                            if (properties[index] == "lI")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "Internal";
                            }
                            else if (properties[index] == "lE")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External";
                            }
                            else if (properties[index] == "lB")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "All";
                            }
                            else if (properties[index] == "l1")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 1";
                            }
                            else if (properties[index] == "l2")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 2";
                            }
                            else if (properties[index] == "l3")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 3";
                            }
                            else if (properties[index] == "l4")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 4";
                            }
                            else if (properties[index] == "l5")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 5";
                            }
                            else if (properties[index] == "l6")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 6";
                            }
                            else if (properties[index] == "l7")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 7";
                            }
                            else if (properties[index] == "l8")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 8";
                            }
                            // Port pieces work as in the CCF branch: a bad number is swallowed and
                            // the previous port value stays.
                            if (properties[index].StartsWith("p"))
                            {
                                cbTransLearnACKPortDefault.Checked = true;
                                try
                                {
                                    nudTransLearnACKPort.Value = Convert.ToInt32(properties[index].TrimStart('p'));
                                }
                                catch { /* Just ignore */ }
                            }
                        }
                    }
                }
                else if (txtTransCommand.Text.ToLower().StartsWith("sndr "))
                {
                    // sndr repeats the snd steps, but removes "sndr" before splitting.
                    cbTransCommandType.SelectedItem = "sndr";
                    // For example, "sndr tv,power,p21000" becomes "tv", "power" and "p21000".
                    String[] properties = txtTransCommand.Text.Replace("sndr", "").Trim().Split(',');
                    if (tvTranLearnRemoteCommands.Nodes.Count == 0)
                    {
                        loadRemoteCommands();
                    }

                    pnlTransLearnHideOptions.SendToBack();
                    pnlTransLearnHideOptions.Visible = false;
                    pnlTransLearnACKPort.BringToFront();
                    pnlTransLearnACKPort.Visible = true;

                    tvTranLearnRemoteCommands.BringToFront();
                    // select remote and command
                    tvTranLearnRemoteCommands.CollapseAll();
                    if (properties.Length > 1)
                    {
                        string remote = properties[0];
                        string command = properties[1];
                        foreach (TreeNode node in tvTranLearnRemoteCommands.Nodes)
                        {
                            if (node.Text == "Remotes")
                            {
                                foreach (TreeNode remoteNode in node.Nodes)
                                {
                                    if (remoteNode.Text == remote)
                                    {
                                        foreach (TreeNode commandNode in remoteNode.Nodes)
                                        {
                                            if (commandNode.Text == command)
                                            {
                                                tvTranLearnRemoteCommands.SelectedNode = commandNode;
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        // The options read here are LED and ACK port only, matching what the save
                        // handler writes for sndr.
                        for (int index = 2; index < properties.Length; index++)
                        {
                            if (properties[index] == "lI")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "Internal";
                            }
                            else if (properties[index] == "lE")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External";
                            }
                            else if (properties[index] == "lB")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "All";
                            }
                            else if (properties[index] == "l1")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 1";
                            }
                            else if (properties[index] == "l2")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 2";
                            }
                            else if (properties[index] == "l3")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 3";
                            }
                            else if (properties[index] == "l4")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 4";
                            }
                            else if (properties[index] == "l5")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 5";
                            }
                            else if (properties[index] == "l6")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 6";
                            }
                            else if (properties[index] == "l7")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 7";
                            }
                            else if (properties[index] == "l8")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 8";
                            }
                            if (properties[index].StartsWith("p"))
                            {
                                cbTransLearnACKPortDefault.Checked = true;
                                try
                                {
                                    nudTransLearnACKPort.Value = Convert.ToInt32(properties[index].TrimStart('p'));
                                }
                                catch { /* Just ignore */ }
                            }
                        }
                    }
                }
            }
            else if (txtTransCommand.Text.ToLower().StartsWith("asnd ") || txtTransCommand.Text.ToLower().StartsWith("asndr ")) // Remote Command
            {
                // asnd types use the same remote,command layout, but their options are LED and
                // send mask instead of ACK port.
                if (txtTransCommand.Text.ToLower().StartsWith("asnd "))
                {
                    // Selects the type by the list item "Asnd", with a capital A.
                    cbTransCommandType.SelectedItem = "Asnd";
                    // Removes "Asnd" from the text, then splits on commas; properties[0] and
                    // properties[1] are matched against remote and command node texts.
                    String[] properties = txtTransCommand.Text.Replace("Asnd", "").Trim().Split(',');

                    // asnd types hide the ACK port panel and bring the options-hiding panel to the
                    // front, the opposite of the snd arrangement.
                    pnlTransLearnACKPort.SendToBack();
                    pnlTransLearnACKPort.Visible = false;
                    pnlTransLearnHideOptions.BringToFront();
                    pnlTransLearnHideOptions.Visible = true;

                    tvTranLearnRemoteCommands.BringToFront();

                    // All nodes are collapsed first; only the parent of a matched command is
                    // expanded again below.
                    tvTranLearnRemoteCommands.CollapseAll();
                    if (properties.Length > 1)
                    {
                        string remote = properties[0];
                        string command = properties[1];
                        foreach (TreeNode node in tvTranLearnRemoteCommands.Nodes)
                        {
                            if (node.Text == "Remotes")
                            {
                                foreach (TreeNode remoteNode in node.Nodes)
                                {
                                    if (remoteNode.Text == remote)
                                    {
                                        foreach (TreeNode commandNode in remoteNode.Nodes)
                                        {
                                            if (commandNode.Text == command)
                                            {
                                                // Expanding the remote before selecting makes its
                                                // command visible in the collapsed tree.
                                                remoteNode.Expand();
                                                tvTranLearnRemoteCommands.SelectedNode = commandNode;
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        for (int index = 2; index < properties.Length; index++)
                        {
                            if (properties[index] == "lI")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "Internal";
                            }
                            else if (properties[index] == "lE")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External";
                            }
                            else if (properties[index] == "lB")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "All";
                            }
                            else if (properties[index] == "l1")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 1";
                            }
                            else if (properties[index] == "l2")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 2";
                            }
                            else if (properties[index] == "l3")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 3";
                            }
                            else if (properties[index] == "l4")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 4";
                            }
                            else if (properties[index] == "l5")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 5";
                            }
                            else if (properties[index] == "l6")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 6";
                            }
                            else if (properties[index] == "l7")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 7";
                            }
                            else if (properties[index] == "l8")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 8";
                            }
                            // A piece starting with "m" is the send mask, written by the save
                            // handler as ",m" plus the value. A bad number leaves the previous
                            // mask in place.
                            if (properties[index].StartsWith("m"))
                            {
                                cbTransLearnSendmaskDefault.Checked = true;
                                try
                                {
                                    nudTransLearnMask.Value = Convert.ToInt32(properties[index].TrimStart('m'));
                                }
                                catch { /* Just ignore */ }
                            }
                        }
                    }
                }
                else if (txtTransCommand.Text.ToLower().StartsWith("asndr "))
                {
                    // asndr repeats the asnd steps, using the list item "Asndr" and removing
                    // "Asndr" before splitting.
                    cbTransCommandType.SelectedItem = "Asndr";
                    String[] properties = txtTransCommand.Text.Replace("Asndr", "").Trim().Split(',');

                    pnlTransLearnACKPort.SendToBack();
                    pnlTransLearnACKPort.Visible = false;
                    pnlTransLearnHideOptions.BringToFront();
                    pnlTransLearnHideOptions.Visible = true;

                    tvTranLearnRemoteCommands.BringToFront();

                    tvTranLearnRemoteCommands.CollapseAll();
                    if (properties.Length > 1)
                    {
                        string remote = properties[0];
                        string command = properties[1];
                        foreach (TreeNode node in tvTranLearnRemoteCommands.Nodes)
                        {
                            if (node.Text == "Remotes")
                            {
                                foreach (TreeNode remoteNode in node.Nodes)
                                {
                                    if (remoteNode.Text == remote)
                                    {
                                        foreach (TreeNode commandNode in remoteNode.Nodes)
                                        {
                                            if (commandNode.Text == command)
                                            {
                                                // As with asnd, the parent remote is expanded so the
                                                // selected command is visible.
                                                remoteNode.Expand();
                                                tvTranLearnRemoteCommands.SelectedNode = commandNode;
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        for (int index = 2; index < properties.Length; index++)
                        {
                            if (properties[index] == "lI")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "Internal";
                            }
                            else if (properties[index] == "lE")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External";
                            }
                            else if (properties[index] == "lB")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "All";
                            }
                            else if (properties[index] == "l1")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 1";
                            }
                            else if (properties[index] == "l2")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 2";
                            }
                            else if (properties[index] == "l3")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 3";
                            }
                            else if (properties[index] == "l4")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 4";
                            }
                            else if (properties[index] == "l5")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 5";
                            }
                            else if (properties[index] == "l6")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 6";
                            }
                            else if (properties[index] == "l7")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 7";
                            }
                            else if (properties[index] == "l8")
                            {
                                cbTransLearnLedDefault.Checked = true;
                                cbTransLearnLED.SelectedItem = "External 8";
                            }
                            // Mask pieces are read only for the asnd types; any port piece here is
                            // ignored.
                            if (properties[index].StartsWith("m"))
                            {
                                cbTransLearnSendmaskDefault.Checked = true;
                                try
                                {
                                    nudTransLearnMask.Value = Convert.ToInt32(properties[index].TrimStart('m'));
                                }
                                catch { /* Just ignore */ }
                            }
                        }
                    }
                }
            }
            else  // unknown command
            {
                // Empty text opens the panel as a new sndhex command; any other unmatched text is
                // treated as a raw command.
                if (txtTransCommand.Text.Trim() == "")
                {
                    cbTransCommandType.SelectedItem = "sndhex";
                }
                else
                {
                    // Sets the combo box's Text rather than SelectedItem. The lower-cased text
                    // "[other]" then sends the save handler down its raw-text branch, which writes
                    // the copied text back trimmed.
                    cbTransCommandType.Text = "[other]";
                    tbTransLearnedCommand.Text = txtTransCommand.Text;
                }

                // A raw command uses neither option panel, so both are sent back and hidden, and
                // the learned text box is brought to the front.
                pnlTransLearnACKPort.SendToBack(); pnlTransLearnACKPort.Visible = false;
                pnlTransLearnHideOptions.SendToBack(); pnlTransLearnHideOptions.Visible = false;
                tbTransLearnedCommand.BringToFront();
            }


            // Shared tail for every branch: puts the form into edit mode. It disables each button
            // that the save handler enables again, hides the learn button, and leaves save as the
            // way out.
            tbTransLearnedCommand.Visible = true;
            btnPerformTransLearn.Visible = false;
            btnSaveTransLearnedCommand.Enabled = true;
            btnClearTransCommand.Enabled = false;
            btnConfirmTransCommand.Enabled = false;
            btnCancelTransCommand.Enabled = false;
            btnTestTransCommand.Enabled = false;
            btnManageTransHost.Enabled = false;
            btnImportTransCommand.Enabled = false;
            btnLearnTransCommand.Enabled = false;
            btnEditTransCommand.Enabled = false;
            cbButtonTransHost.Enabled = false;
            btnPerformTransLearn.Visible = false;
            btnSaveTransLearnedCommand.Enabled = true;

            // The learn panel is shown only after all of its controls are set, and focus goes to
            // the remote tree.
            pnlLearnTransCommand.BringToFront();
            pnlLearnTransCommand.Visible = true;
            tvTranLearnRemoteCommands.Focus();
        }

        /// <summary>
        /// LED toggle. Ticked shows the LED combo box in place of its default label; unticked shows
        /// the label again and resets the choice to Internal.
        /// </summary>
        private void cbTransLearnLedDefault_CheckedChanged(object sender, EventArgs e)
        {

            if (cbTransLearnLedDefault.Checked == true)
            {
                // When ticked with no text selected in the combo box, Internal is chosen as the
                // starting value.
                if (cbTransLearnLED.SelectedText == "")
                {
                    cbTransLearnLED.SelectedItem = "Internal";
                }
                lblTransLearnLedDefault.Visible = false;
                cbTransLearnLED.Visible = true;
            }
            else
            {
                lblTransLearnLedDefault.Visible = true;
                cbTransLearnLED.Visible = false;
                // Resetting on untick means the next tick starts from Internal rather than from
                // the last choice.
                cbTransLearnLED.SelectedItem = "Internal";
            }

        }

        /// <summary>
        /// Send mask toggle. Ticked shows the number box; unticked hides it behind its default
        /// label and puts the value back to 1, so an unticked mask writes no M or m option on save.
        /// </summary>
        private void cbTransLearnSendmaskDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (cbTransLearnSendmaskDefault.Checked == true)
            {
                lblTransLearnSendmaskDefault.Visible = false;
                nudTransLearnMask.Visible = true;
            }
            else
            {
                lblTransLearnSendmaskDefault.Visible = true;
                nudTransLearnMask.Visible = false;
                nudTransLearnMask.Value = 1;
            }
        }

        /// <summary>
        /// Repeat toggle. Unticked resets the value to 0; the save handler writes an R token only
        /// while this box is ticked.
        /// </summary>
        private void cbTransLearnRepeatDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (cbTransLearnRepeatDefault.Checked == true)
            {
                lblTransLearnRepeatDefault.Visible = false;
                nudTransLearnRepeat.Visible = true;
            }
            else
            {
                lblTransLearnRepeatDefault.Visible = true;
                nudTransLearnRepeat.Visible = false;
                nudTransLearnRepeat.Value = 0;
            }
        }

        /// <summary>
        /// Pause toggle. Also shows or hides the milliseconds label next to the number box;
        /// unticked resets the value to 20.
        /// </summary>
        private void cbTransLearnPauseDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (cbTransLearnPauseDefault.Checked == true)
            {
                lblTransLearnPauseDefault.Visible = false;
                nudTransLearnPause.Visible = true;
                lblTransLearnPauseMS.Visible = true;
            }
            else
            {
                lblTransLearnPauseDefault.Visible = true;
                nudTransLearnPause.Visible = false;
                lblTransLearnPauseMS.Visible = false;
                nudTransLearnPause.Value = 20;
            }
        }

        /// <summary>
        /// Frequency toggle. Unticked resets the value to 15; only a ticked box adds a C token to a
        /// sndhex command.
        /// </summary>
        private void cbTransLearnFreqDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (cbTransLearnFreqDefault.Checked == true)
            {
                lblTransLearnFreqDefault.Visible = false;
                nudTransLearnedFrequency.Visible = true;
            }
            else
            {
                lblTransLearnFreqDefault.Visible = true;
                nudTransLearnedFrequency.Visible = false;
                nudTransLearnedFrequency.Value = 15;
            }
        }
        #endregion
    }
}
