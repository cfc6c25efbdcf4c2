/*
 * Backs the Global Caché and script-editing parts of the device configuration form. A pasted or
 * learned IR code is split into the form's module, connector, frequency, repeat and offset fields.
 * parseLearnedGC rebuilds the pulse list, and the save handler assembles a sendir, stopir,
 * setstate or getstate string in txtGCCommand. LearnGC reads one learned code from gcLearnSocket
 * into learnedGCChars, and the cancel handler aborts gcLearnThread and resets gcLearning and
 * blinkTimer. The test handler sends the command to a GC host, and the confirm handlers write AHK
 * scripts and ET commands through xmlParser. Both confirm handlers then clear
 * currentConfigureDevice and currentConfigureButton.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Json;

namespace TouchControl {
    public partial class DeviceConfig : Form {

        #region gc / learn-gc functions

        /// <summary>
        /// When the text begins with "sendir", the header fields go into the form controls and the
        /// box is left holding only the duration values. Setting Text from inside this handler
        /// fires it again. On that pass the text no longer starts with "sendir", so only the button
        /// states at the end are updated. For example, "sendir,1:2,1,38000,1,1,100,200,1000" leaves
        /// "100,200,1000" in the box, with module 1, connector 2, frequency 38000, repeat 1 and
        /// offset 1.
        /// </summary>
        private void tbGCLearnedCommand_TextChanged(object sender, EventArgs e) {
            if (tbGCLearnedCommand.Text.ToLower().Trim().StartsWith("sendir")) {
                try {

                    // enable 'trim' button
                    btnTrimGCCommand.Visible = true;

                    // Fields 1 to 5 are indexed before any length check. A code with fewer than
                    // six comma-separated fields throws here, and the outer catch swallows it
                    // silently.
                    string[] sendirParts = tbGCLearnedCommand.Text.ToLower().Trim().Split(new char[] { ',' });

                    string moduleValue = tbGCLearnedCommand.Text.ToLower().Trim().Split(new char[] { ',' })[1].Split(new char[] { ':' })[0];
                    string connectorValue = tbGCLearnedCommand.Text.ToLower().Trim().Split(new char[] { ',' })[1].Split(new char[] { ':' })[1];
                    // The third field is only checked for being non-empty. The fourth field,
                    // stored in specialFrequencyValue, is the one used as the frequency.
                    string frequencyValue = tbGCLearnedCommand.Text.ToLower().Trim().Split(new char[] { ',' })[2];
                    string specialFrequencyValue = tbGCLearnedCommand.Text.ToLower().Trim().Split(new char[] { ',' })[3];
                    string repeatValue = tbGCLearnedCommand.Text.ToLower().Trim().Split(new char[] { ',' })[4];
                    string offsetValue = tbGCLearnedCommand.Text.ToLower().Trim().Split(new char[] { ',' })[5];
                    string durationValue = sendirParts[sendirParts.Length - 1];

                    // The check on specialFrequencyValue.Length rejects frequencies shorter than
                    // four characters, such as "380".
                    if (sendirParts.Length >= 7) {
                        if ((moduleValue == "") || (connectorValue == "") ||
                            (frequencyValue == "") || (specialFrequencyValue == "") ||
                            (specialFrequencyValue.Length < 4) || (repeatValue == "") || (offsetValue == "")) {
                            MessageBox.Show("Invalid IR command format.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    if (sendirParts.Length >= 7) {
                        try {
                            try {
                                // A value containing "%" is a dynamic placeholder. The numeric
                                // control is left unchanged for it, and a conversion failure here
                                // is ignored so the rest of the parse still runs.
                                if (!moduleValue.Contains("%")) {
                                    nudGCLearnModule.Value = Convert.ToInt32(moduleValue);
                                }
                            } catch { }
                            try {
                                if (!connectorValue.Contains("%")) {
                                    nudGCLearnConnector.Value = Convert.ToInt32(connectorValue);
                                }
                            } catch { }
                            // A non-numeric repeat, or any later conversion failure, lands in the
                            // catch below and shows the format error without stripping the header.
                            nudGCLearnRepeat.Value = Convert.ToInt32(repeatValue);
                            txtGCLearnedFrequency.Text = specialFrequencyValue;
                            txtGCLearnedOffset.Text = offsetValue;
                            // The last duration divided by the frequency, divided by 0.001,
                            // rounded up. For example, 1000 / 38000 = 0.0263, then / 0.001 = 26.3,
                            // which rounds up to 27.
                            nudGCLearnSeparation.Value = (int)Math.Ceiling((Convert.ToDouble(durationValue) / Convert.ToDouble(specialFrequencyValue)) / 0.001);
                            string finalString = "";
                            // Starts at field 6, the first duration, and runs through the last
                            // one. The final gap value therefore stays in the list; only the
                            // header is dropped.
                            for (int i = 6; i < sendirParts.Length; i++) {
                                finalString = finalString + sendirParts[i] + ",";
                            }
                            tbGCLearnedCommand.Text = finalString.TrimEnd(new char[] { ',' });
                        } catch {
                            MessageBox.Show("Invalid IR command format.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                } catch { }
            }

            // Runs on every text change, including the re-entrant one above. An empty box disables
            // saving and hides the trim button.
            if (tbGCLearnedCommand.Text == "") {
                btnSaveGCLearnedCommand.Enabled = false;
                btnTrimGCCommand.Visible = false;
            } else {
                btnSaveGCLearnedCommand.Enabled = true;
                btnTrimGCCommand.Visible = true;
            }
        }

        /// <summary>
        /// Validates the IR inputs, re-enables the command editor controls, and builds the final
        /// command into txtGCCommand according to the selected command type. The frequency must
        /// parse as an Int32, so the "detect..." placeholder set by the cancel handler is always
        /// rejected here.
        /// </summary>
        private void btnSaveGCLearnedCommand_click(object sender, EventArgs e) {
            if (rbGCCommandIR.Checked && tbGCLearnedCommand.Text.Trim() == "") {
                MessageBox.Show("Please enter a GC IR command in the entry box to the right.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (rbGCCommandIR.Checked && (txtGCLearnedFrequency.Text.ToLower() == "detect..." || txtGCLearnedFrequency.Text.Trim() == "")) {
                MessageBox.Show("Please enter a valid frequency for this command.\r\n\r\nIf you are pasting GC IR codes into the entry box to the right, you may paste the *entire* GC code, including the \"sendir,\" prefix, as well as the other parameters for module:connector, frequency, repeat, etc.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (rbGCCommandIR.Checked) {
                try { Convert.ToInt32(txtGCLearnedFrequency.Text); } catch {
                    MessageBox.Show("Please enter a valid frequency for this command.\r\n\r\nIf you are pasting GC IR codes into the entry box to the right, you may paste the *entire* GC code, including the \"sendir,\" prefix, as well as the other parameters for module:connector, frequency, repeat, etc.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            lblGCLearning.Text = "";
            btnClearGCCommand.Enabled = true;
            btnConfirmGCCommand.Enabled = true;
            btnCancelGCCommand.Enabled = true;
            btnTestGCCommand.Enabled = true;
            btnFindGCCommand.Enabled = true;
            btnAddGCHost.Enabled = true;
            rbGCCommandIR.Enabled = true;
            rbGCCommandSerial.Enabled = true;
            rbGCCommandRelay.Enabled = true;
            cbButtonGCHost.Enabled = true;

            string moduleValue = "";
            // With the dynamic option checked, the typed text is used verbatim, for example a
            // placeholder containing "%", in place of the numeric control.
            if (cbGCLearnDynamicModule.Checked) {
                if (txtGCLearnDynamicModule.Text.Length > 0) {
                    moduleValue = txtGCLearnDynamicModule.Text;
                } else {
                    MessageBox.Show("Please enter a dynamic module value.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            } else {
                moduleValue = nudGCLearnModule.Value.ToString();
            }
            string connectorValue = "";
            if (cbGCLearnDynamicConnector.Checked) {
                if (txtGCLearnDynamicConnector.Text.Length > 0) {
                    connectorValue = txtGCLearnDynamicConnector.Text;
                } else {
                    MessageBox.Show("Please enter a dynamic connector value.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            } else {
                connectorValue = nudGCLearnConnector.Value.ToString();
            }

            // Relay commands take the form "setstate,module:connector,state" or
            // "getstate,module:connector". For example, module 1, connector 3 and state 1 give
            // "setstate,1:3,1".
            if (rbGCCommandRelay.Checked) {
                btnPerformGCLearn.Visible = false;
                btnLearnGCCommand.Enabled = false;
                btnImportGCCommand.Enabled = false;
                btnPerformGCLearn.Enabled = false;

                StringBuilder gcCommand = new StringBuilder();
                if (rbGCRelaySetState.Checked) {
                    gcCommand.Append("setstate");
                } else if (rbGCRelayGetState.Checked) {
                    gcCommand.Append("getstate");
                }
                gcCommand.Append(",");
                gcCommand.Append(moduleValue + ":" + connectorValue);
                if (rbGCRelaySetState.Checked) {
                    gcCommand.Append(",");
                    gcCommand.Append(nudGCRelayState.Value.ToString());
                }
                txtGCCommand.Text = gcCommand.ToString();
            } else if (rbGCCommandIR.Checked) {
                btnPerformGCLearn.Visible = true;
                btnLearnGCCommand.Enabled = true;
                btnImportGCCommand.Enabled = true;
                btnPerformGCLearn.Enabled = true;

                StringBuilder gcCommand = new StringBuilder();
                // A learned text of just "stopir" (any case) produces "stopir,module:connector"
                // with no timing fields.
                if (tbGCLearnedCommand.Text.Trim().ToLower() == "stopir") {
                    gcCommand.Append("stopir");
                    gcCommand.Append(",");
                    gcCommand.Append(moduleValue + ":" + connectorValue);
                } else {
                    // The ID field is always written as 1. Repeat comes from the numeric control,
                    // and offset comes from the text box filled by parsing or trimming.
                    gcCommand.Append("sendir");
                    gcCommand.Append(",");
                    gcCommand.Append(moduleValue + ":" + connectorValue);
                    gcCommand.Append(",");
                    gcCommand.Append("1");
                    gcCommand.Append(",");
                    gcCommand.Append(txtGCLearnedFrequency.Text);
                    gcCommand.Append(",");
                    gcCommand.Append(nudGCLearnRepeat.Value.ToString());
                    gcCommand.Append(",");
                    gcCommand.Append(txtGCLearnedOffset.Text);
                    gcCommand.Append(",");
                    // parseLearnedGC with trimGC false replaces the last duration with a gap
                    // derived from the separation setting. It returns "" after showing its own
                    // message, and returning here leaves the learn panel open so the code can be
                    // corrected.
                    string durations = parseLearnedGC(tbGCLearnedCommand.Text.Trim(), false);
                    if (durations == "") {
                        return;
                    }
                    gcCommand.Append(durations);
                }
                txtGCCommand.Text = gcCommand.ToString();
            }
            // Reached for relay and IR. With the serial type selected, neither branch runs and
            // txtGCCommand keeps its previous value.
            pnlLearnGCCommand.Visible = false;

            if (txtGCCommand.Text == "") {
                btnEditGCCommand.Enabled = false;
            } else {
                btnEditGCCommand.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the serial command text into txtGCCommand unchanged, closes the serial panel, and
        /// restores the editor controls.
        /// </summary>
        private void btnSaveGCSerial_click(object sender, EventArgs e) {
            btnLearnGCCommand.Enabled = true;
            btnClearGCCommand.Enabled = true;
            btnConfirmGCCommand.Enabled = true;
            btnCancelGCCommand.Enabled = true;
            btnTestGCCommand.Enabled = true;
            btnAddGCHost.Enabled = true;
            btnImportGCCommand.Enabled = true;
            btnPerformGCLearn.Enabled = true;
            rbGCCommandIR.Enabled = true;
            rbGCCommandSerial.Enabled = true;
            cbButtonGCHost.Enabled = true;

            txtGCCommand.Text = tbGCSerialCommand.Text;
            pnlGCSerialCommand.Visible = false;

            if (txtGCCommand.Text == "") {
                btnEditGCCommand.Enabled = false;
            } else {
                btnEditGCCommand.Enabled = true;
            }
        }

        /// <summary>
        /// Turns a learned or pasted pulse list into the comma-separated duration part of a sendir
        /// command. On success the value count is always even. On any failure it shows a message
        /// and returns "". With trimGC true, the code is split into runs of short values separated
        /// by long gaps, and repeated runs are collapsed into a repeat count. With trimGC false,
        /// only the final value is replaced. Both modes write into the repeat, separation, offset
        /// and frequency controls as a side effect.
        /// </summary>
        private string parseLearnedGC(string code, bool trimGC) {
            try {
                StringBuilder stringOut = new StringBuilder();

                string[] codeParts = code.Split(new char[] { ',' });

                // replace type, module:connector, repetition, and offset with correct values, if learned code is formatted as 'sendir' command
                int length = 0;
                // The comparison is case-sensitive. A header is only recognised when the first
                // field is exactly "sendir", in which case the six header fields are skipped by
                // starting the loops at index 6.
                if (codeParts[0].ToString() == "sendir") {
                    // Defaults of 1 and 20 stay in place if the repeat or separation conversion
                    // below fails.
                    nudGCLearnRepeat.Value = 1;
                    nudGCLearnSeparation.Value = 20;
                    try {
                        nudGCLearnRepeat.Value = Convert.ToInt32(codeParts[4]);
                        nudGCLearnSeparation.Value = (int)Math.Ceiling((Convert.ToDouble(codeParts[codeParts.Length - 1]) / Convert.ToDouble(codeParts[3])) / 0.001);
                    } catch { }
                    txtGCLearnedOffset.Text = codeParts[5];
                    txtGCLearnedFrequency.Text = codeParts[3];
                    txtGCLearnedFrequency.Enabled = true;
                    length = 6;
                }

                if (trimGC) {
                    ArrayList arrayList1 = new ArrayList();
                    ArrayList arrayList2 = new ArrayList();
                    // The threshold separating short values from gaps is 1% of the frequency,
                    // rounded down, with 390 kept when the frequency is not numeric. For example,
                    // 38000 gives 380.
                    int min = 390;
                    try {
                        min = (int)Math.Floor(Convert.ToInt32(txtGCLearnedFrequency.Text) * 0.01);
                    } catch { }
                    StringBuilder stringb = new StringBuilder();

                    // build array lists of the on duration / off duration values
                    for (int i = length; i < codeParts.Length; i++) {
                        try {
                            // on period
                            if (Convert.ToInt32(codeParts[i]) < min) {
                                stringb.Append(codeParts[i] + ",");
                            } else {
                                arrayList2.Add(codeParts[i]);
                                arrayList1.Add(stringb.ToString());
                                stringb.Remove(0, stringb.Length);
                            }
                        } catch { }
                    }

                    // run comparisons, build new code arrays with non-repeating (aka identical) on duration and off duration values removed
                    int repeatCount = 0;
                    // Copies of both lists so that a partial collapse can be undone when a later
                    // run breaks the repetition.
                    ArrayList clonedArrayList1 = new ArrayList(arrayList1.ToArray());
                    ArrayList clonedArrayList2 = new ArrayList(arrayList2.ToArray());
                    if (arrayList1.Count > 1) {
                        int x = 0;
                        int y = 1;
                        string offsetFirst = "";

                        // if there are only one unique on-period and one unique off-period value, then stop now.
                        bool uniqueOn = true;
                        bool foundAMatch = false;
                        for (int z = 1; z < arrayList1.Count; z++) {
                            if (arrayList1[0] != arrayList1[z]) {
                                uniqueOn = false;
                                break;
                            }
                        }
                        if (uniqueOn) {
                            arrayList1.RemoveRange(1, (arrayList1.Count - 1));
                            arrayList2.RemoveRange(1, arrayList1.Count - 1);
                        } else {
                            // Compares run x with run x+y by string value. On a match, y runs are
                            // removed at x+y and repeatCount grows. For example, three identical
                            // runs [A,A,A] reaching this loop collapse to [A] with repeatCount 2.
                            // The first mismatch at x = 0 treats run 0 as a lead-in and moves x to
                            // 1. Later mismatches widen y. A mismatch after a match restores the
                            // cloned lists and zeroes the count.
                            do {
                                if ((string)arrayList1[x] == (string)arrayList1[x + y]) {
                                    foundAMatch = true;
                                    arrayList1.RemoveRange(x + y, y);
                                    arrayList2.RemoveRange(x + y, y);
                                    repeatCount = repeatCount + 1;
                                    if ((x + y) >= arrayList1.Count) {
                                        break;
                                    }
                                } else {
                                    if (foundAMatch) {
                                        arrayList1 = null;
                                        arrayList1 = new ArrayList(clonedArrayList1.ToArray());
                                        arrayList2 = null;
                                        arrayList2 = new ArrayList(clonedArrayList2.ToArray());
                                        repeatCount = 0;
                                        break;
                                    }

                                    // check if this is the first instance of an 'offset' everal times less than the 'on' duration
                                    if ((x == 0) && (offsetFirst == "")) {
                                        // The offset becomes the number of values in the lead-in
                                        // run plus 2. For example, a lead-in "10,20," gives an
                                        // offset of 4. An empty lead-in is marked "none" so this
                                        // branch runs only once.
                                        offsetFirst = ((string)arrayList1[x]).TrimEnd(new char[] { ',' });
                                        if (offsetFirst != "") {
                                            try {
                                                txtGCLearnedOffset.Text = Convert.ToString(offsetFirst.Split(new char[] { ',' }).Length + 2);
                                                x = x + 1;
                                            } catch { }
                                        } else {
                                            offsetFirst = "none";
                                        }
                                    } else {
                                        y = y + 1;
                                    }
                                    if ((x + y) >= arrayList1.Count) {
                                        break;
                                    }
                                }
                            } while (arrayList1.Count > 1);
                        }
                    }

                    // cap off the repeating values
                    // first, set the repeat count in the form
                    nudGCLearnRepeat.Value = repeatCount;
                    // then, put together the actual code
                    for (int i = 0; i < arrayList1.Count; i++) {
                        if (i == (arrayList1.Count - 1)) {
                            // for the final value, expand the trailing ",XXX" as calculated off of the separation length value
                            try {
                                stringOut.Append(((string)arrayList1[i]) + Math.Floor(((int)nudGCLearnSeparation.Value * 0.001) * Convert.ToInt32(txtGCLearnedFrequency.Text)).ToString() + ",");
                            } catch { }
                        } else {
                            try {
                                stringOut.Append(((string)arrayList1[i]) + ((string)arrayList2[i]) + ",");
                            } catch { }
                        }
                    }
                } else {
                    // trim trailing ",XXX" times and replace with ",#"
                    for (int i = length; i < (codeParts.Length - 1); i++) {
                        stringOut.Append(codeParts[i] + ",");
                    }
                    try {
                        stringOut.Append(Math.Floor(((int)nudGCLearnSeparation.Value * 0.001) * Convert.ToInt32(txtGCLearnedFrequency.Text)).ToString());
                    } catch { }
                }

                // A valid code is made of on/off pairs, so the value count must be even. For
                // example, "100,200,1026" (three values) is rejected and "100,200" is returned.
                string retValue = stringOut.ToString().Trim().TrimEnd(new char[] { ',' }).Trim();
                string[] x2 = retValue.Split(new char[] { ',' });
                int x3 = (x2.Length % 2);
                if (x3 == 0) {
                    return retValue;
                } else {
                    MessageBox.Show("Invalid code.  Please try again.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return "";
                }
            } catch (Exception e) {
                MessageBox.Show("Error:\r\n\r\n" + e.Message + "\r\n\r\nPlease try again.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
        }

        /// <summary>
        /// Trims the text box contents in place. The result no longer starts with "sendir", so the
        /// TextChanged handler it triggers only updates the button states.
        /// </summary>
        private void btnTrimGCCommand_Click(object sender, EventArgs e) {
            string code = parseLearnedGC(tbGCLearnedCommand.Text.Trim(), true);
            if (code != "") {
                tbGCLearnedCommand.Text = code;
            }
        }

        /// <summary>
        /// Reads one learned code from gcLearnSocket, character by character, up to a carriage
        /// return or end of stream, and appends it to learnedGCChars. This method never clears
        /// learnedGCChars. The carriage return itself is not stored. Application.DoEvents runs
        /// between reads. Every exit path clears gcLearning, closes the reader, and then stops
        /// blinkTimer.
        /// </summary>
        void LearnGC() {
            StreamReader myReader = null;
            try {
                // Opens the learn socket only when it is not already readable.
                if (!gcLearnSocket.isReadable()) {
                    gcLearnSocket.OpenSocket(false, true, false);
                }
                myReader = gcLearnSocket.getReader();
                int ch = 0;
                while (ch != 0x0d && ch != -1) {
                    Application.DoEvents();
                    ch = myReader.Read();
                    if (ch != 0x0d && ch != -1) {
                        learnedGCChars.Append((char)ch);
                    }
                }
                if (myReader != null) {
                    myReader.DiscardBufferedData();
                    myReader.Close();
                }
                gcLearning = false;
            } catch (System.Threading.ThreadAbortException) {
                if (myReader != null) {
                    myReader.DiscardBufferedData();
                    myReader.Close();
                }
                MessageBox.Show("Learning cancelled.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                gcLearning = false;
            } catch (Exception e) {
                // Errors are reported only while gcLearning is still set. The cancel handler
                // clears it before the reader fails, so that failure stays silent. A timeout is
                // recognised by its exception message text.
                if (gcLearning) {
                    if (e.Message.ToLower().Contains("after a period of time")) {
                        MessageBox.Show("Timed out waiting for IR signal.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } else {
                        MessageBox.Show(e.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (myReader != null) {
                    myReader.DiscardBufferedData();
                    myReader.Close();
                }
                gcLearning = false;
            }

            if (blinkTimer != null) {
                blinkTimer.Stop();
            }
        }

        /// <summary>
        /// Stops an in-progress learn and returns the editor to its idle state. The learn, import
        /// and perform buttons come back only for the IR type. The frequency box is reset to the
        /// "detect..." placeholder, which the save handler refuses. Edit is enabled for IR and
        /// relay whatever the command text holds.
        /// </summary>
        private void btnCancelGCLearn_Click(object sender, EventArgs e) {
            try {
                if (gcLearnThread != null) {
                    gcLearnThread.Abort();
                }
                if (blinkTimer != null) {
                    blinkTimer.Stop();
                }
                gcLearning = false;

                if (rbGCCommandIR.Checked) {
                    btnPerformGCLearn.Enabled = true;
                    btnPerformGCLearn.Visible = true;
                    btnLearnGCCommand.Enabled = true;
                    btnImportGCCommand.Enabled = true;
                }
                btnClearGCCommand.Enabled = true;
                btnConfirmGCCommand.Enabled = true;
                btnCancelGCCommand.Enabled = true;
                btnTestGCCommand.Enabled = true;
                btnFindGCCommand.Enabled = true;
                btnAddGCHost.Enabled = true;

                pnlLearnGCCommand.Visible = false;

                rbGCCommandIR.Enabled = true;
                rbGCCommandSerial.Enabled = true;
                rbGCCommandRelay.Enabled = true;
                cbButtonGCHost.Enabled = true;

                txtGCLearnedFrequency.Text = "detect...";
                if (rbGCCommandIR.Checked || rbGCCommandRelay.Checked) {
                    btnEditGCCommand.Enabled = true;
                } else {
                    btnEditGCCommand.Enabled = false;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes the serial panel without copying its text. Edit stays enabled only if
        /// txtGCCommand already holds a command.
        /// </summary>
        private void btnCancelGCSerial_Click(object sender, EventArgs e) {
            try {
                btnLearnGCCommand.Enabled = true;
                btnClearGCCommand.Enabled = true;
                btnConfirmGCCommand.Enabled = true;
                btnCancelGCCommand.Enabled = true;
                btnTestGCCommand.Enabled = true;
                btnAddGCHost.Enabled = true;

                pnlGCSerialCommand.Visible = false;

                btnImportGCCommand.Enabled = true;
                btnPerformGCLearn.Enabled = true;
                rbGCCommandIR.Enabled = true;
                rbGCCommandSerial.Enabled = true;
                cbButtonGCHost.Enabled = true;

                if (txtGCCommand.Text == "") {
                    btnEditGCCommand.Enabled = false;
                } else {
                    btnEditGCCommand.Enabled = true;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends txtGCCommand once to a GC host so the user can hear or see the result, and shows
        /// any reply. Commands containing "%" are refused because their addresses are only
        /// placeholders. The host and port come from the server entry named in cbButtonGCHost,
        /// falling back to the button's own stored host and port.
        /// </summary>
        private void btnGCTestCommand_Click(object sender, EventArgs e) {
            try {
                if (txtGCCommand.Text.Contains("%")) {
                    MessageBox.Show("Unable to test a Global Caché command using dynamic module and/or connector addresses.\n\nTo test this command, click the 'Edit' button, disable the 'Dynamic' settings, provide static module & connector addresses, then save and re-test.\n\nWhen finished testing, remember to re-enable the 'Dynamic' module and/or connector address settings.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                string remoteHost = "";
                string remotePort = "";
                string[] ip = xmlParser.XmlGetIPServerWithTypeAndName("gc", (string)cbButtonGCHost.SelectedItem);
                if (ip != null) {
                    remoteHost = ip[1];
                    remotePort = ip[2];
                } else {
                    remoteHost = xmlParser.XmlGetButtonRemoteHost(currentConfigureDevice, currentConfigureButton);
                    remotePort = xmlParser.XmlGetButtonRemotePort(currentConfigureDevice, currentConfigureButton);
                }
                // Stored hosts may carry an "itach:" or "gc100:" type prefix. Only the part after
                // the first colon is used to connect, so "itach:host" becomes "host".
                if (remoteHost.StartsWith("itach:") || remoteHost.StartsWith("gc100:")) {
                    remoteHost = remoteHost.Substring(remoteHost.IndexOf(":") + 1);
                }
                if (txtGCCommand.Text != "") {
                    string cmd = "";
                    cmd = txtGCCommand.Text;

                    RemoteSocket rs = new RemoteSocket(remoteHost, remotePort);
                    if (rs != null) {
                        if (!rs.OpenSocket(true, true, false)) {
                            rs = null;
                            MessageBox.Show("Unable to connect to " + remoteHost + ". Please make sure your device is available and try again.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    if (rs != null) {
                        try {
                            string suffix = "";
                            // sendir and setstate always end with a carriage return, whatever the
                            // terminator box says. Other commands use the selected terminator, and
                            // an unrecognised selection sends no suffix.
                            if ((cmd.StartsWith("sendir,")) || (cmd.StartsWith("setstate,"))) {
                                suffix = "\r";
                            } else if ((string)cbGCCommandTerminator.SelectedItem == "Line Feed") {
                                suffix = "\n";
                            } else if ((string)cbGCCommandTerminator.SelectedItem == "Carriage Return") {
                                suffix = "\r";
                            } else if ((string)cbGCCommandTerminator.SelectedItem == "Carriage Return + Line Feed") {
                                suffix = "\r\n";
                            } else if ((string)cbGCCommandTerminator.SelectedItem == "Nothing") {
                                suffix = "";
                            }

                            string cmdToSend = cmd.Trim() + suffix;
                            // The second argument is true when the selected button's second column
                            // ends with "<".
                            string response = rs.SendRemoteEvent(cmdToSend, (lstButtons.SelectedItems[0].SubItems[1].Text.EndsWith("<")), true, false);

                            // inform the user of the port response, if any
                            if ((response != null) && (response != "")) {
                                MessageBox.Show("Result: " + response, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                            // wait 1 second, then close the socket
                            Thread.Sleep(1000);
                            rs.CloseSocket();
                            rs = null;
                        } catch (Exception ex) {
                            MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            rs.CloseSocket();
                            rs = null;
                        }
                    }
                } else {
                    MessageBox.Show("No GC command found to test.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region auto hot key code

        private void btnClearAHKScript_Click(object sender, EventArgs e) {
            txtAHKScript.Text = "";
        }

        private void btnClearETCommand_Click(object sender, EventArgs e) {
            txtETCommand.Text = "";
        }

        /// <summary>
        /// Clears the command and disables Edit, since there is nothing left to edit.
        /// </summary>
        private void btnClearGCCommand_Click(object sender, EventArgs e) {
            txtGCCommand.Text = "";
            btnEditGCCommand.Enabled = false;
            txtGCCommand.Enabled = true;
        }

        /// <summary>
        /// Saves the AHK script and its feedback, pre- and post-scripts for the device and button
        /// being configured, then closes the script panel and reloads the button list. The layout,
        /// the edit watcher and the configure state are reset after the try, so they are restored
        /// even when saving fails.
        /// </summary>
        private void btnConfirmAHKScript_Click(object sender, EventArgs e) {
            try {
                // Turns hotkey mode off before hiding kh.
                if (kh != null) {
                    cbAHKHotKeyMode.Checked = false;
                    kh.Hide();
                }
                // The "Feedback disabled" placeholder is stored as an empty feedback script.
                string feedback = ((txtAHKFeedbackScript.Text.Trim() == "Feedback disabled") ? "" : txtAHKFeedbackScript.Text.Trim());
                string preScript = txtAHKPreScript.Text.Trim();
                string postScript = txtAHKPostScript.Text.Trim();
                string script = txtAHKScript.Text;
                string currentDevice = "";
                string currentButton = "";
                // The device is taken from currentConfigureDevice if set, otherwise from the
                // selection in lstDevices, then lstAllDevices. If none of these applies, the
                // device name stays empty.
                if ((currentConfigureDevice != null) && (currentConfigureDevice != "")) {
                    currentDevice = currentConfigureDevice;
                } else if (lstDevices.SelectedItems.Count > 0) {
                    currentDevice = this.lstDevices.SelectedItems[0].Text;
                } else if (lstAllDevices.SelectedItems.Count > 0) {
                    currentDevice = this.lstAllDevices.SelectedItems[0].Text;
                }
                if ((currentConfigureButton != null) && (currentConfigureButton != "")) {
                    currentButton = currentConfigureButton;
                } else {
                    // With no configure button set and nothing selected in lstButtons, this throws
                    // and the catch shows the message; nothing is written.
                    currentButton = this.lstButtons.SelectedItems[0].Text;
                }

                xmlParser.XmlUpdateButtonCommand(currentDevice, currentButton, script, true);
                xmlParser.XmlSetButtonScript(currentDevice, currentButton, feedback, preScript, postScript);

                this.lblAHKScriptButton.Text = "Button:";
                this.pnlAHKScript.SendToBack();
                this.pnlAHKScript.Visible = false;
                this.txtAHKScript.Text = "";
                this.pnlMain.Enabled = true;
                this.menuStrip1.Enabled = true;
                ArrayList buttons = null;
                if (this.lstDevices.SelectedItems.Count > 0) {
                    buttons = this.xmlParser.XmlLoadDeviceButtons(this.lstDevices.SelectedItems[0].Text);
                } else if (this.lstAllDevices.SelectedItems.Count > 0) {
                    buttons = this.xmlParser.XmlLoadAllDeviceButtons(this.lstAllDevices.SelectedItems[0].Text, 0);
                }

                this.loadButtonList(buttons);
                this.saveFeedbackScript = "";
                this.savePreScript = "";
                this.savePostScript = "";

            } catch (Exception exception) {
                MessageBox.Show(exception.Message, "TouchControl Server");
            }
            // Hiding and re-showing deviceLayout around re-enabling it, then calling
            // findNewCurrentButton, refreshes the layout's current button after the list reload.
            this.deviceLayout.Visible = false;
            this.pnlMain.Enabled = true;
            this.menuStrip1.Enabled = true;
            this.deviceLayout.Enabled = true;
            this.pnlNavBar.Enabled = true;
            this.deviceLayout.Visible = true;
            this.deviceLayout.findNewCurrentButton();
            cancelScriptEditWatcher(true);

            // Clearing these makes the next edit resolve its device and button from the list
            // selections.
            currentConfigureDevice = "";
            currentConfigureButton = "";
        }

        /// <summary>
        /// Normalises and saves an ET command with a terminator marker and its scripts, then closes
        /// the ET panel and reloads the button list. The layout and configure-state reset after the
        /// try runs on every path, as in the AHK handler.
        /// </summary>
        private void btnConfirmETCommand_Click(object sender, EventArgs e) {
            try {
                // Hex commands start with "0x:". Spaces are removed, and if further colons appear
                // the text is lowercased and they are removed too. For example, "0x:0A:1B" becomes
                // "0x:0a1b". An odd digit count is rejected unless the text contains a "\x"
                // escape.
                if (txtETCommand.Text.ToLower().StartsWith("0x:")) {
                    if (txtETCommand.Text.Trim().Contains(" ")) {
                        txtETCommand.Text = txtETCommand.Text.Trim().Replace(" ", "");
                    }
                    if (txtETCommand.Text.ToLower().Trim().Replace("0x:", "").Contains(":")) {
                        txtETCommand.Text = "0x:" + txtETCommand.Text.ToLower().Trim().Replace("0x:", "").Replace(":", "");
                    }
                    if ((txtETCommand.Text.Substring(3).Trim().Length % 2) != 0 && !txtETCommand.Text.ToLower().Contains("\\x")) {
                        MessageBox.Show("Hex commands must have an even number of characters.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    txtETCommand.Text = "0x:" + txtETCommand.Text.Substring(3).Trim();
                }

                // Each terminator choice maps to a marker text appended to the stored command. The
                // line feed marker is the default when the selection matches no choice.
                string commandTerminator = "\\/n";
                if ((string)cbETCommandTerminator.SelectedItem == "Line Feed") {
                    commandTerminator = "\\/n";
                } else if ((string)cbETCommandTerminator.SelectedItem == "Carriage Return") {
                    commandTerminator = "\\/r";
                } else if ((string)cbETCommandTerminator.SelectedItem == "Carriage Return + Line Feed") {
                    commandTerminator = "\\/rn";
                } else if ((string)cbETCommandTerminator.SelectedItem == "Nothing") {
                    commandTerminator = "\\//";
                }
                // Remembers the chosen terminator by its display text.
                lastCommandTerminator = (string)cbETCommandTerminator.SelectedItem;

                string feedback = ((txtETFeedbackScript.Text.Trim() == "Feedback disabled") ? "" : txtETFeedbackScript.Text.Trim());
                string preScript = txtETPreScript.Text.Trim();
                string postScript = txtETPostScript.Text.Trim();
                string currentDevice = "";
                string currentButton = "";
                if ((currentConfigureDevice != null) && (currentConfigureDevice != "")) {
                    currentDevice = currentConfigureDevice;
                } else if (lstDevices.SelectedItems.Count > 0) {
                    currentDevice = this.lstDevices.SelectedItems[0].Text;
                } else if (lstAllDevices.SelectedItems.Count > 0) {
                    currentDevice = this.lstAllDevices.SelectedItems[0].Text;
                }
                if ((currentConfigureButton != null) && (currentConfigureButton != "")) {
                    currentButton = currentConfigureButton;
                } else {
                    currentButton = this.lstButtons.SelectedItems[0].Text;
                }
                // The command is stored with the selected remote host and the "et" type.
                xmlParser.XmlUpdateButtonEtCommand(currentDevice, currentButton, txtETCommand.Text.Trim() + commandTerminator, (string)cbButtonRemoteHost.SelectedItem, "", "", "et");
                xmlParser.XmlSetButtonScript(currentDevice, currentButton, feedback, preScript, postScript);

                this.lblETButtonName.Text = "Button:";
                this.pnlETCommand.SendToBack();
                this.pnlETCommand.Visible = false;
                this.txtETCommand.Text = "";
                this.pnlMain.Enabled = true;
                this.menuStrip1.Enabled = true;
                ArrayList buttons = null;
                if (this.lstDevices.SelectedItems.Count > 0) {
                    buttons = this.xmlParser.XmlLoadDeviceButtons(this.lstDevices.SelectedItems[0].Text);
                } else if (this.lstAllDevices.SelectedItems.Count > 0) {
                    buttons = this.xmlParser.XmlLoadAllDeviceButtons(this.lstAllDevices.SelectedItems[0].Text, 0);
                }
                this.loadButtonList(buttons);
                this.saveFeedbackScript = "";
                this.savePreScript = "";
                this.savePostScript = "";
            } catch (Exception exception) {
                MessageBox.Show(exception.Message, "TouchControl Server");
            }
            deviceLayout.Visible = false;
            this.pnlMain.Enabled = true;
            this.menuStrip1.Enabled = true;
            this.deviceLayout.Enabled = true;
            this.pnlNavBar.Enabled = true;
            deviceLayout.Visible = true;
            this.deviceLayout.findNewCurrentButton();
            cancelScriptEditWatcher(true);

            currentConfigureDevice = "";
            currentConfigureButton = "";
        }

        #endregion

    }

}
