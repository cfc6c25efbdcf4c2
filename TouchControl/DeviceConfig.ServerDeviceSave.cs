/*
 * Runs the form's panel for adding, editing and copying interface hosts, which are stored through
 * xmlParser and listed in lstIPServersAndDevices. Each list item's Tag holds the type string, and
 * its sub-items 1 to 4 hold the name, the address (the session ID for MultiPeer), the port and the
 * 3G port. The Edit and Copy menu handlers fill the panel from the selected item and set the
 * shouldReload flags and lblNewIPSrvDevSettings. Edit also stores previousServerValues. The save
 * handler reads that label to choose between adding and updating, using previousServerValues as
 * the key for an update, so Edit must run before an update save. After a successful save it
 * reloads the list, marks a default host and refreshes the flagged combo boxes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO.Ports;


namespace TouchControl
{
	public partial class DeviceConfig : System.Windows.Forms.Form
	{
        /// <summary>
        /// Checks the panel in order and stops at the first failing check with an error box. It
        /// then maps the chosen radio button to a type string, adds or updates the record, and on
        /// success refreshes the list and the combo boxes and resets and hides the panel.
        /// </summary>
        private void btnSaveSrvDevSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // Because && binds tighter than ||, this reads as (no type is selected) || (the
                // type is not MultiPeer and the address is empty). So every type except MultiPeer
                // needs some address text.
                if (!rbSrvDevTypeEvent.Checked && !rbSrvDevTypeGC100.Checked && !rbSrvDevTypeITach.Checked && !rbSrvDevTypeTrans.Checked && !rbSrvDevTypeRequest.Checked && !rbSrvDevTypeOther.Checked && !rbSrvDevTypeFeedbackClient.Checked && !rbSrvDevTypeFeedbackServer.Checked &&
                    !rbSrvDevTypeMultiPeer.Checked || ((!rbSrvDevTypeMultiPeer.Checked) && (txtSrvDevAddress.Text == "")))
                {
                    MessageBox.Show("Please select an interface type, and enter a valid IP address.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The remaining MultiPeer checks run only after the empty-ID check has passed.
                if ((rbSrvDevTypeMultiPeer.Checked) && (txtMultiPeerId.Text == ""))
                {
                    MessageBox.Show("Please enter a MultiPeer session ID.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if ((rbSrvDevTypeMultiPeer.Checked) && (!rbMultiPeerBrowser.Checked) && (!rbMultiPeerAdvertiser.Checked))
                {
                    MessageBox.Show("Please select Browser or Advertiser.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Rejects any ID for which IsDigitsOnly returns true, such as "1234".
                if ((rbSrvDevTypeMultiPeer.Checked) && (IsDigitsOnly(txtMultiPeerId.Text)))
                {
                    MessageBox.Show("The MultiPeer session ID must contain at least one letter.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if ((rbSrvDevTypeMultiPeer.Checked) && (!IsLowerCaseAlphaOrNumericOrHyphenOnly(txtMultiPeerId.Text)))
                {
                    MessageBox.Show("The MultiPeer session ID may only contain lower-case letters, numbers, or a hyphen.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // At most 15 characters are allowed: "abcdefghijklmno" (15) passes, and a
                // 16-character ID is rejected.
                if ((rbSrvDevTypeMultiPeer.Checked) && (txtMultiPeerId.Text.Length > 15))
                {
                    MessageBox.Show("The MultiPeer session ID must be less than 16 characters long.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (rbSrvDevTypeMultiPeer.Checked)
                {
                    // The lower-cased text is written back to the box because both the add and the
                    // update calls read txtMultiPeerId.Text.
                    txtMultiPeerId.Text = txtMultiPeerId.Text.ToLower();
                }
                // The address check applies only to TCP hosts that are not feedback servers and
                // that have an address. It also skips an address that both starts and ends with
                // "%".
                if (!rbSrvDevTypeFeedbackServer.Checked && rbIPServerDeviceTCP.Checked && (txtSrvDevAddress.Text != "" ) && !((txtSrvDevAddress.Text.StartsWith("%")) && (txtSrvDevAddress.Text.EndsWith("%"))))
                {
                    // This is only a count of dot-separated parts, not a parse. "192.168.1" has 3
                    // parts and passes. "myhost" has 1 part and fails, unless it is exactly
                    // "localhost".
                    if (((txtSrvDevAddress.Text.Split(new char[] { '.' })).Length < 3) && (txtSrvDevAddress.Text != "localhost"))
                    {
                        MessageBox.Show("Interface host address is not a valid IP address.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // The multicast address is checked only for a UDP feedback server and only when it
                // is filled in. It needs at least 4 dot-separated parts, so "239.1.1" (3 parts) is
                // rejected and an empty value is allowed.
                if (rbSrvDevTypeFeedbackServer.Checked && rbIPServerDeviceUDP.Checked && (txtSrvDevMultiCastAddress.Text != "" ) && ((txtSrvDevMultiCastAddress.Text.Split(new char[] { '.' })).Length < 4))
                {
                    MessageBox.Show("Multicast address is not a valid IP address.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Only a false return from the update call clears _dataOK. The add call's result
                // is not checked.
                Boolean _dataOK = true;
                string _deviceType = "";
                string httpUser = "";
                string httpPass = "";
                string multicast = "";
                // GC100 and iTach both map to "gc". These strings are stored as the type and are
                // also used as the list view group keys read after the reload.
                if (rbSrvDevTypeEvent.Checked)
                    _deviceType = "event";
                else if (rbSrvDevTypeGC100.Checked || rbSrvDevTypeITach.Checked)
                    _deviceType = "gc";
                else if (rbSrvDevTypeTrans.Checked)
                    _deviceType = "trans";
                else if (rbSrvDevTypeRequest.Checked)
                {
                    _deviceType = "request";
                    // Credentials are kept only when the auth box is checked and at least one of
                    // ID or password is non-empty. Otherwise the box is cleared, so empty strings
                    // are saved with auth off.
                    if ((cbInterfaceHTTPAuth.Checked && txtInterfaceHTTPAuthID.Text.Length > 0) || (cbInterfaceHTTPAuth.Checked && txtInterfaceHTTPAuthPass.Text.Length > 0))
                    {
                        httpUser = txtInterfaceHTTPAuthID.Text;
                        httpPass = txtInterfaceHTTPAuthPass.Text;
                    }
                    else
                    {
                        cbInterfaceHTTPAuth.Checked = false;
                    }
                }
                else if (rbSrvDevTypeFeedbackClient.Checked)
                    _deviceType = "fbclient";
                else if (rbSrvDevTypeFeedbackServer.Checked)
                    _deviceType = "fblistener";
                else if (rbSrvDevTypeMultiPeer.Checked)
                    _deviceType = "multipeer";
                else if (rbSrvDevTypeOther.Checked)
                    _deviceType = "other";

                string devaddr = txtSrvDevAddress.Text;
                if (rbSrvDevTypeFeedbackServer.Checked)
                {
                    devaddr = "0.0.0.0";
                    multicast = txtSrvDevMultiCastAddress.Text;
                }

                // Edit sets the label to "Update Interface Host Settings". Copy's "Copy Interface
                // Host Settings" and the reset text "New Interface Host Settings" both fall into
                // this add branch, so a copy becomes a new record.
                if (lblNewIPSrvDevSettings.Text != "Update Interface Host Settings")  // add a new server
                {
                    // The address gets a "gc100:" or "itach:" prefix for those devices, and the
                    // ports are cut to int. The protocol is "TCP" unless only UDP is checked.
                    xmlParser.XmlAddIPServerDevice(_deviceType, txtSrvDevName.Text, ((rbSrvDevTypeGC100.Checked ? "gc100:" : (rbSrvDevTypeITach.Checked ? "itach:" : "")) + devaddr), multicast, ((int)nudSrvDevPort.Value).ToString(), ((int)nudSrvDev3GPort.Value).ToString(), (rbIPServerDeviceTCP.Checked ? "TCP" : (rbIPServerDeviceUDP.Checked ? "UDP" : "TCP")), cbServerDeviceHeartbeat.Checked, (int)nudServerDeviceHeartbeatInterval.Value, (txtServerDeviceHeartbeatData.Text), cbServerDeviceBypass.Checked, (txtServerDeviceBypassFeedback.Text), cbServerDeviceProxy.Checked, cbServerDeviceProxyInternal.Checked, (txtMultiPeerId.Text), rbMultiPeerBrowser.Checked, rbMultiPeerAdvertiser.Checked, cbInterfaceHTTPAuth.Checked, httpUser, httpPass);
                }
                else // edit an existing server
                {
                    // The old values from Edit identify the stored record. The new array is
                    // ordered: type, name, address, port, 3G port, protocol, multicast. For
                    // MultiPeer, the address slot holds the session ID, the port and multicast
                    // slots are empty, and the protocol slot holds "browse" or "advertise".
                    if (!xmlParser.XmlUpdateIPServerDevice(this.previousServerValues, new string[] { _deviceType,
                            txtSrvDevName.Text,
                            (_deviceType != "multipeer" ? ((rbSrvDevTypeGC100.Checked ? "gc100:" : (rbSrvDevTypeITach.Checked ? "itach:" : "")) + devaddr) : txtMultiPeerId.Text),
                            (_deviceType != "multipeer" ? ((int)nudSrvDevPort.Value).ToString() : ""),
                            (_deviceType != "multipeer" ? ((int)nudSrvDev3GPort.Value).ToString() : ""), (_deviceType != "multipeer" ? (rbIPServerDeviceTCP.Checked ? "TCP" : (rbIPServerDeviceUDP.Checked ? "UDP" : "TCP")) : (rbMultiPeerBrowser.Checked ? "browse" : (rbMultiPeerAdvertiser.Checked ? "advertise" : ""))),
                            (_deviceType != "multipeer" ? multicast : "")}, cbServerDeviceHeartbeat.Checked, (int)nudServerDeviceHeartbeatInterval.Value, (txtServerDeviceHeartbeatData.Text), cbServerDeviceBypass.Checked, (txtServerDeviceBypassFeedback.Text), cbServerDeviceProxy.Checked, cbServerDeviceProxyInternal.Checked, (txtMultiPeerId.Text), rbMultiPeerBrowser.Checked, rbMultiPeerAdvertiser.Checked, cbInterfaceHTTPAuth.Checked, httpUser, httpPass))
                    {
                        // On a false return no message is shown here and the panel stays open with
                        // its values, because the whole success block is skipped.
                        _dataOK = false;
                    }
                }
                if (_dataOK == true)
                {
                    // Puts the panel back into add mode, so a later save updates only if Edit runs
                    // again.
                    lblNewIPSrvDevSettings.Text = "New Interface Host Settings";
                    // The saved item must be in the list before the group is inspected below.
                    loadIPServersAndDevicesList(lstIPServersAndDevices);			// reload the list
                    pnlIPServersAndDevices.Update();						// reload the data
                    // Lets pending window messages run after the reload, before the group's items
                    // are read.
                    Application.DoEvents();
                    // The group is looked up by the type string, such as "gc" or "request". Within
                    // it, a checked item marks the type's default host.
                    if (lstIPServersAndDevices.Groups[_deviceType].Items.Count > 0)
                    {
                        // Stays true only if no item in the group is checked.
                        bool shouldUpdateMarkers = true;
                        for (int i = 0; i < lstIPServersAndDevices.Groups[_deviceType].Items.Count; i++)
                        {
                            if (lstIPServersAndDevices.Groups[_deviceType].Items[i].Checked)
                            {
                                shouldUpdateMarkers = false;
                                break;
                            }
                        }
                        // if no markers defined, set the first server as default
                        if (shouldUpdateMarkers)
                        {
                            // The first item's four sub-items are passed to
                            // XmlSetIPServerDeviceDefault, and the list is reloaded so the new
                            // check mark appears. For example, saving the first "trans" host makes
                            // it that type's default.
                            xmlParser.XmlSetIPServerDeviceDefault(lstIPServersAndDevices.Groups[_deviceType].Items[0].SubItems[0].Text, lstIPServersAndDevices.Groups[_deviceType].Items[0].SubItems[1].Text, lstIPServersAndDevices.Groups[_deviceType].Items[0].SubItems[2].Text, lstIPServersAndDevices.Groups[_deviceType].Items[0].SubItems[3].Text);
                            loadIPServersAndDevicesList(lstIPServersAndDevices);			// reload the list
                            pnlIPServersAndDevices.Update();						// reload the data
                        }
                    }
                    // update button interface list
                    if (shouldReloadHttpServers)
                    {
                        // Refills the request-host combo box with the names (element 0) of all
                        // "request" hosts. It selects the first one and, when there are several,
                        // tries to select the name just saved. The flag comes from whether the
                        // HTTP request panel was visible when Edit or Copy ran.
                        cbHttpRequestHost.Items.Clear();
                        foreach (string[] s in xmlParser.XmlGetIPServersForType("request"))
                        {
                            cbHttpRequestHost.Items.Add(s[0]);
                        }
                        if (cbHttpRequestHost.Items.Count > 0)
                        {
                            cbHttpRequestHost.SelectedIndex = 0;
                            if (cbHttpRequestHost.Items.Count > 1)
                            {
                                cbHttpRequestHost.SelectedItem = txtSrvDevName.Text;
                            }
                        }
                    }
                    // Same refill for the GC button panel, from the "gc" hosts, which cover both
                    // GC100 and iTach.
                    if (shouldReloadGCServers)
                    {
                        cbButtonGCHost.Items.Clear();
                        foreach (string[] s in xmlParser.XmlGetIPServersForType("gc"))
                        {
                            cbButtonGCHost.Items.Add(s[0]);
                        }
                        if (cbButtonGCHost.Items.Count > 0)
                        {
                            cbButtonGCHost.SelectedIndex = 0;
                            if (cbButtonGCHost.Items.Count > 1)
                            {
                                cbButtonGCHost.SelectedItem = txtSrvDevName.Text;
                            }
                        }
                    }
                    // Same refill for the transmit button panel, from the "trans" hosts.
                    if (shouldReloadTransServers)
                    {
                        cbButtonTransHost.Items.Clear();
                        foreach (string[] s in xmlParser.XmlGetIPServersForType("trans"))
                        {
                            cbButtonTransHost.Items.Add(s[0]);
                        }
                        if (cbButtonTransHost.Items.Count > 0)
                        {
                            cbButtonTransHost.SelectedIndex = 0;
                            if (cbButtonTransHost.Items.Count > 1)
                            {
                                cbButtonTransHost.SelectedItem = txtSrvDevName.Text;
                            }
                        }
                    }
                    // Same refill for the remote-host combo box, from the "event" hosts.
                    if (shouldReloadETServers)
                    {
                        cbButtonRemoteHost.Items.Clear();
                        foreach (string[] s in xmlParser.XmlGetIPServersForType("event"))
                        {
                            cbButtonRemoteHost.Items.Add(s[0]);
                        }
                        if (cbButtonRemoteHost.Items.Count > 0)
                        {
                            cbButtonRemoteHost.SelectedIndex = 0;
                            if (cbButtonRemoteHost.Items.Count > 1)
                            {
                                cbButtonRemoteHost.SelectedItem = txtSrvDevName.Text;
                            }
                        }
                    }
                    // The feedback combo box is refreshed only when the saved host itself is a
                    // feedback client or a feedback listener, and it lists just that one type. The
                    // type condition guarantees that _tmpServers is assigned before the loop.
                    if (shouldReloadFBServers && (_deviceType == "fbclient" || _deviceType == "fblistener"))
                    {
                        cbFBClientServerRemoteHost.Items.Clear();
                        ArrayList _tmpServers = null;
                        if (_deviceType == "fbclient")
                        {
                            _tmpServers = xmlParser.XmlGetIPServersForType("fbclient");
                        }
                        else if (_deviceType == "fblistener")
                        {
                            _tmpServers = xmlParser.XmlGetIPServersForType("fblistener");
                        }
                        foreach (string[] s in _tmpServers)
                        {
                            cbFBClientServerRemoteHost.Items.Add(s[0]);
                        }
                        if (cbFBClientServerRemoteHost.Items.Count > 0)
                        {
                            cbFBClientServerRemoteHost.SelectedIndex = 0;
                            if (cbFBClientServerRemoteHost.Items.Count > 1)
                            {
                                cbFBClientServerRemoteHost.SelectedItem = txtSrvDevName.Text;
                            }
                        }
                    }
                    // Returns the panel's controls to their blank defaults and hides the MultiPeer
                    // panel, the multicast field, the proxy options and the HTTP auth fields,
                    // ready for the next add.
                    nudSrvDevPort.Value = 0;
                    nudSrvDev3GPort.Value = 0;
                    txtSrvDevAddress.Enabled = false;
                    lblSrvDevAddress.Visible = true;
                    txtSrvDevAddress.Visible = true;
                    lblSrvDevMultiCast.Visible = false;
                    lblMultiCastOptional.Visible = false;
                    txtSrvDevMultiCastAddress.Visible = false;
                    nudSrvDevPort.Enabled = false;
                    nudSrvDev3GPort.Enabled = false;
                    rbSrvDevTypeEvent.Checked = false;
                    rbSrvDevTypeGC100.Checked = false;
                    rbSrvDevTypeRequest.Checked = false;
                    rbSrvDevTypeOther.Checked = false;
                    rbSrvDevTypeMultiPeer.Checked = false;
                    txtMultiPeerId.Text = "";
                    rbMultiPeerBrowser.Checked = false;
                    rbMultiPeerAdvertiser.Checked = false;
                    pnlMultiPeerInterface.Visible = false;
                    pnlMultiPeerInterface.SendToBack();
                    cbServerDeviceBypass.Checked = false;
                    txtServerDeviceHeartbeatData.Text = "";
                    txtServerDeviceHeartbeatData.Enabled = false;
                    cbServerDeviceHeartbeat.Checked = false;
                    txtServerDeviceBypassFeedback.Text = "";
                    txtServerDeviceBypassFeedback.Enabled = false;
                    cbServerDeviceProxy.Checked = false;
                    cbServerDeviceProxy.Visible = false;
                    cbServerDeviceProxyInternal.Checked = false;
                    cbServerDeviceProxyInternal.Visible = false;
                    cbInterfaceHTTPAuth.Checked = false;
                    txtInterfaceHTTPAuthID.Text = "";
                    txtInterfaceHTTPAuthPass.Text = "";
                    // Masks the password field again in case it had been switched to plain text.
                    txtInterfaceHTTPAuthPass.UseSystemPasswordChar = true;
                    cbInterfaceHTTPAuth.Checked = false;
                    // Called only after both auth boxes have been emptied and the checkbox
                    // cleared.
                    showHideInterfaceHTTPAuth(false);
                    // txtSrvDevName is not cleared above, so it still holds the saved name. The
                    // first list item whose name column matches is scrolled into view, selected
                    // and focused.
                    if (txtSrvDevName.Text != "")
                    {
                        foreach (ListViewItem item in lstIPServersAndDevices.Items)
                        {
                            if (item.SubItems[1].Text == txtSrvDevName.Text)
                            {
                                lstIPServersAndDevices.EnsureVisible(item.Index);
                                item.Selected = true;
                                item.Focused = true;
                                lstIPServersAndDevices.Focus();
                                break;
                            }
                        }
                    }
                    // The panel is hidden last, so any earlier exception leaves it open for
                    // correction.
                    pnlAddIPServerDevice.Visible = false;
                    pnlAddIPServerDevice.SendToBack();
                }
            }
            catch (Exception ex)
            {
                // Errors from validation, xmlParser or the UI refresh all end here with their
                // message.
                MessageBox.Show("Error adding or updating interface:\n\n" + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills the panel from the first selected list item for an in-place update. Each
        /// shouldReload flag records whether its command panel is visible now, so the save
        /// refreshes only the combo boxes on screen.
        /// </summary>
        private void EditIPSrvDevMenuItem_Click(object sender, System.EventArgs e)
        {
            if (pnlHttpRequest.Visible)
                shouldReloadHttpServers = true;
            else
                shouldReloadHttpServers = false;
            if (pnlGCCommand.Visible)
                shouldReloadGCServers = true;
            else
                shouldReloadGCServers = false;
            if (pnlTransCommand.Visible)
                shouldReloadTransServers = true;
            else
                shouldReloadTransServers = false;
            if (pnlETCommand.Visible)
                shouldReloadETServers = true;
            else
                shouldReloadETServers = false;

            // This text switches the save handler to its update branch.
            lblNewIPSrvDevSettings.Text = "Update Interface Host Settings";
            txtSrvDevName.Text = lstIPServersAndDevices.SelectedItems[0].SubItems[1].Text;

            // MultiPeer items keep their session ID in the address column. Every other type shows
            // the address and the ports.
            if ((string)lstIPServersAndDevices.SelectedItems[0].Tag != "multipeer")
            {
                txtSrvDevAddress.Text = lstIPServersAndDevices.SelectedItems[0].SubItems[2].Text;
                if (txtSrvDevAddress.Text == "Local device")
                {
                    txtSrvDevAddress.Enabled = false;
                    nudSrvDev3GPort.Enabled = false;
                }
                else
                {
                    txtSrvDevAddress.Enabled = true;
                    nudSrvDev3GPort.Enabled = true;
                }
                // If the port text cannot be converted, or the value is outside the control's
                // range, the exception is swallowed and the previous value stays.
                try { nudSrvDevPort.Value = Convert.ToInt32(lstIPServersAndDevices.SelectedItems[0].SubItems[3].Text); }
                catch { };
                // A 3G port of "n/a", in any case, is loaded as 0.
                if (lstIPServersAndDevices.SelectedItems[0].SubItems[4].Text.ToLower() == "n/a")
                    nudSrvDev3GPort.Value = 0;
                else
                {
                    try { nudSrvDev3GPort.Value = Convert.ToInt32(lstIPServersAndDevices.SelectedItems[0].SubItems[4].Text); }
                    catch { };
                }
                lblSrvDevAddress.Visible = true;
                txtSrvDevAddress.Visible = true;
                txtSrvDevAddress.BringToFront();
                lblSrvDevMultiCast.Visible = false;
                lblMultiCastOptional.Visible = false;
                txtSrvDevMultiCastAddress.Visible = false;
            }
            else
            {
                txtMultiPeerId.Text = lstIPServersAndDevices.SelectedItems[0].SubItems[2].Text;
                pnlMultiPeerInterface.BringToFront();
                pnlMultiPeerInterface.Visible = true;
            }
            string multicast = "";
            string _deviceType = "";
            if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "multipeer")
            {
                rbSrvDevTypeMultiPeer.Checked = true;
                _deviceType = "multipeer";
                // The mode comes from the protocol field. Any value other than "browse" or
                // "advertise" leaves both mode buttons as they were.
                string mode = xmlParser.XmlGetIPServerProtocol("multipeer", txtSrvDevName.Text);
                if (mode.ToLower() == "browse")
                    rbMultiPeerBrowser.Checked = true;
                else if (mode.ToLower() == "advertise")
                    rbMultiPeerAdvertiser.Checked = true;
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "event")
            {
                // Event, transmit and feedback-client hosts may use TCP or UDP. Any stored
                // protocol except "udp" selects TCP.
                rbSrvDevTypeEvent.Checked = true;
                _deviceType = "event";
                rbIPServerDeviceTCP.Enabled = true;
                rbIPServerDeviceUDP.Enabled = true;
                if (xmlParser.XmlGetIPServerProtocol("event", txtSrvDevName.Text).ToLower() == "udp")
                    rbIPServerDeviceUDP.Checked = true;
                else
                    rbIPServerDeviceTCP.Checked = true;
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "trans")
            {
                btnTestSrvDevSettings.Visible = true;
                rbSrvDevTypeTrans.Checked = true;
                _deviceType = "trans";
                rbIPServerDeviceTCP.Enabled = true;
                rbIPServerDeviceUDP.Enabled = true;
                if (xmlParser.XmlGetIPServerProtocol("trans", txtSrvDevName.Text).ToLower() == "udp")
                    rbIPServerDeviceUDP.Checked = true;
                else
                    rbIPServerDeviceTCP.Checked = true;
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "itach" || (string)lstIPServersAndDevices.SelectedItems[0].Tag == "gc100")         // itach and gc100 are in the same button interface
            {
                // GC100 and iTach share the "gc" type and are locked to TCP.
                if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "itach")
                {
                    rbSrvDevTypeITach.Checked = true;
                    rbIPServerDeviceTCP.Checked = true;
                    rbIPServerDeviceTCP.Enabled = false;
                    rbIPServerDeviceUDP.Enabled = false;
                }
                else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "gc100")
                {
                    rbSrvDevTypeGC100.Checked = true;
                }
                _deviceType = "gc";
                rbIPServerDeviceTCP.Checked = true;
                rbIPServerDeviceTCP.Enabled = false;
                rbIPServerDeviceUDP.Enabled = false;
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "request")
            {
                // HTTP request hosts are locked to TCP. The auth fields are emptied first, so a
                // host without auth never shows another host's credentials.
                rbSrvDevTypeRequest.Checked = true;
                _deviceType = "request";
                rbIPServerDeviceTCP.Checked = true;
                rbIPServerDeviceTCP.Enabled = false;
                rbIPServerDeviceUDP.Enabled = false;
                txtInterfaceHTTPAuthID.Text = "";
                txtInterfaceHTTPAuthPass.Text = "";
                txtInterfaceHTTPAuthPass.UseSystemPasswordChar = true;
                cbInterfaceHTTPAuth.Checked = false;
                if (XmlParser.instance.XmlGetIPServerAuth(txtSrvDevName.Text))
                {
                    cbInterfaceHTTPAuth.Checked = true;
                    txtInterfaceHTTPAuthID.Text = XmlParser.instance.XmlGetIPServerAuthID(txtSrvDevName.Text);
                    txtInterfaceHTTPAuthPass.Text = XmlParser.instance.XmlGetIPServerAuthPass(txtSrvDevName.Text);
                }
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "fbclient")
            {
                rbSrvDevTypeFeedbackClient.Checked = true;
                _deviceType = "fbclient";
                rbIPServerDeviceTCP.Enabled = true;
                rbIPServerDeviceUDP.Enabled = true;
                if (xmlParser.XmlGetIPServerProtocol("fbclient", txtSrvDevName.Text).ToLower() == "udp")
                    rbIPServerDeviceUDP.Checked = true;
                else
                    rbIPServerDeviceTCP.Checked = true;
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "fblistener")
            {
                // A feedback listener shows its multicast field in place of the address and locks
                // the protocol buttons. The multicast value read here also becomes the address key
                // in previousServerValues.
                rbSrvDevTypeFeedbackServer.Checked = true;
                _deviceType = "fblistener";
                txtSrvDevAddress.Enabled = false;
                if (xmlParser.XmlGetIPServerProtocol("fblistener", txtSrvDevName.Text).ToLower() == "udp")
                    rbIPServerDeviceUDP.Checked = true;
                else
                    rbIPServerDeviceTCP.Checked = true;
                rbIPServerDeviceTCP.Enabled = false;
                rbIPServerDeviceUDP.Enabled = false;
                lblSrvDevAddress.Visible = false;
                txtSrvDevAddress.Visible = false;
                lblSrvDevMultiCast.Visible = true;
                lblMultiCastOptional.Visible = true;
                txtSrvDevMultiCastAddress.Visible = true;
                txtSrvDevMultiCastAddress.BringToFront();
                multicast = xmlParser.XmlGetIPServerMulticast("fblistener", txtSrvDevName.Text);
                txtSrvDevMultiCastAddress.Text = multicast;
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "other")
            {
                rbSrvDevTypeOther.Checked = true;
                _deviceType = "other";
            }
            // Heartbeat applies only to event, feedback-client, gc and trans hosts. hbdata[0] is
            // the "true" flag, hbdata[1] the interval (converted to an int) and hbdata[2] the
            // payload. Both branches load the interval and payload, and only the checkbox differs.
            if (_deviceType == "event" || _deviceType == "fbclient" || _deviceType == "gc" || _deviceType == "trans")
            {
                cbServerDeviceHeartbeat.Enabled = true;
                string[] hbdata = xmlParser.XmlGetIPServerHeartbeat(_deviceType, txtSrvDevName.Text);
                if (hbdata[0] == "true")
                {
                    cbServerDeviceHeartbeat.Checked = true;
                    nudServerDeviceHeartbeatInterval.Value = Convert.ToInt32(hbdata[1]);
                    txtServerDeviceHeartbeatData.Text = hbdata[2];
                }
                else
                {
                    cbServerDeviceHeartbeat.Checked = false;
                    nudServerDeviceHeartbeatInterval.Value = Convert.ToInt32(hbdata[1]);
                    txtServerDeviceHeartbeatData.Text = hbdata[2];
                }
            }
            else
            {
                cbServerDeviceHeartbeat.Checked = false;
                cbServerDeviceHeartbeat.Enabled = false;
            }
            // Bypass is read for every type. byhb[0] is the flag and byhb[1] the feedback text,
            // which is shown even when the box is off, but greyed out.
            cbServerDeviceBypass.Enabled = true;
            string[] byhb = xmlParser.XmlGetIPServerBypass(_deviceType, txtSrvDevName.Text);
            if (byhb[0] == "true")
            {
                cbServerDeviceBypass.Checked = true;
                txtServerDeviceBypassFeedback.Text = byhb[1];
                txtServerDeviceBypassFeedback.Enabled = true;
            }
            else
            {
                cbServerDeviceBypass.Checked = false;
                txtServerDeviceBypassFeedback.Text = byhb[1];
                txtServerDeviceBypassFeedback.Enabled = false;
            }
            // The proxy options are shown and loaded only for event, gc and trans hosts. Every
            // other type has them hidden and unchecked, so the save sends false.
            if (_deviceType == "event" || _deviceType == "gc" || _deviceType == "trans")
            {
                if (_deviceType != "fbclient")
                {
                    cbServerDeviceProxy.Visible = true;
                    cbServerDeviceProxy.Checked = xmlParser.XmlGetIPServerProxy(_deviceType, txtSrvDevName.Text);
                }
                else
                {
                    cbServerDeviceProxy.Visible = false;
                    cbServerDeviceProxy.Checked = false;
                }
                cbServerDeviceProxyInternal.Visible = true;
                cbServerDeviceProxyInternal.Checked = xmlParser.XmlGetIPServerProxyInternal(_deviceType, txtSrvDevName.Text);
            }
            else
            {
                cbServerDeviceProxy.Visible = false;
                cbServerDeviceProxy.Checked = false;
                cbServerDeviceProxyInternal.Visible = false;
                cbServerDeviceProxyInternal.Checked = false;
            }    
            this.previousServerValues = new string[] { _deviceType, txtSrvDevName.Text, (_deviceType != "multipeer" ? (((multicast != "" ) ? (multicast) : ((txtSrvDevAddress.Text.ToLower() == "local device") ? "0.0.0.0" : txtSrvDevAddress.Text))) : (txtMultiPeerId.Text)), (_deviceType != "multipeer" ? (nudSrvDevPort.Value.ToString()) : (rbMultiPeerBrowser.Checked) ? "browse" : (rbMultiPeerAdvertiser.Checked ? "advertise" : "")), (_deviceType != "multipeer" ? (nudSrvDev3GPort.Value.ToString()) : "" )};
            nudSrvDevPort.Enabled = true;
            pnlAddIPServerDevice.BringToFront();
            pnlAddIPServerDevice.Visible = true;
            txtSrvDevName.Focus();
        }

        /// <summary>
        /// Fills the panel from the selected item under a new name, so the save adds a copy. Only
        /// the type, name, address, ports and MultiPeer fields are copied. The heartbeat, bypass,
        /// proxy and HTTP auth controls keep whatever the panel already holds.
        /// </summary>
        private void CopyIPSrvDevMenuItem_Click(object sender, System.EventArgs e)
        {
            if (pnlHttpRequest.Visible)
                shouldReloadHttpServers = true;
            else
                shouldReloadHttpServers = false;
            if (pnlGCCommand.Visible)
                shouldReloadGCServers = true;
            else
                shouldReloadGCServers = false;
            if (pnlTransCommand.Visible)
                shouldReloadTransServers = true;
            else
                shouldReloadTransServers = false;
            if (pnlETCommand.Visible)
                shouldReloadETServers = true;
            else
                shouldReloadETServers = false;

            // All protocol, address and port controls are unlocked first. The fblistener branch
            // below locks its own again.
            rbIPServerDeviceUDP.Enabled = true;
            rbIPServerDeviceTCP.Enabled = true;
            txtSrvDevAddress.Enabled = true;
            nudSrvDevPort.Enabled = true;
            nudSrvDev3GPort.Enabled = true;
            lblNewIPSrvDevSettings.Text = "Copy Interface Host Settings";
            // The suffix keeps the copy's name different from the original. For example, "Amp"
            // becomes "Amp_2".
            txtSrvDevName.Text = lstIPServersAndDevices.SelectedItems[0].SubItems[1].Text + "_2";
            txtSrvDevAddress.Text = lstIPServersAndDevices.SelectedItems[0].SubItems[2].Text;
            try { nudSrvDevPort.Value = Convert.ToInt32(lstIPServersAndDevices.SelectedItems[0].SubItems[3].Text); }
            catch { };
            if (lstIPServersAndDevices.SelectedItems[0].SubItems[4].Text.ToLower() == "n/a")
                nudSrvDev3GPort.Value = 0;
            else
            {
                try { nudSrvDev3GPort.Value = Convert.ToInt32(lstIPServersAndDevices.SelectedItems[0].SubItems[4].Text); }
                catch { };
            }

            if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "event")
            {
                rbSrvDevTypeEvent.Checked = true;
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "gc100")
            {
                rbSrvDevTypeGC100.Checked = true;
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "itach")
            {
                rbSrvDevTypeITach.Checked = true;
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "trans")
            {
                rbSrvDevTypeTrans.Checked = true;
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "request")
            {
                rbSrvDevTypeRequest.Checked = true;
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "multipeer")
            {
                rbSrvDevTypeMultiPeer.Checked = true;
                // Element 4 of the stored MultiPeer record holds the mode, "browse" or
                // "advertise". The address box is emptied because the session ID is shown in its
                // own field.
                string[] interfaceDetails = xmlParser.XmlGetIPServerWithTypeAndName((string)lstIPServersAndDevices.SelectedItems[0].Tag, lstIPServersAndDevices.SelectedItems[0].SubItems[1].Text);
                if (interfaceDetails[4].ToLower() == "browse")
                {
                    rbMultiPeerBrowser.Checked = true;
                    rbMultiPeerAdvertiser.Checked = false;
                }
                else if (interfaceDetails[4].ToLower() == "advertise")
                {
                    rbMultiPeerAdvertiser.Checked = true;
                    rbMultiPeerBrowser.Checked = false;
                }
                txtMultiPeerId.Text = lstIPServersAndDevices.SelectedItems[0].SubItems[2].Text;
                txtSrvDevAddress.Text = "";
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "fbclient")
            {
                rbSrvDevTypeFeedbackClient.Checked = true;
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "fblistener")
            {
                // A copied feedback listener is forced to UDP with its address, 3G port and
                // protocol buttons locked.
                rbSrvDevTypeFeedbackServer.Checked = true;
                txtSrvDevAddress.Enabled = false;
                nudSrvDev3GPort.Enabled = false;
                rbIPServerDeviceUDP.Checked = true;
                rbIPServerDeviceTCP.Checked = false;
                rbIPServerDeviceUDP.Enabled = false;
                rbIPServerDeviceTCP.Enabled = false;
            }
            else if ((string)lstIPServersAndDevices.SelectedItems[0].Tag == "other")
            {
                rbSrvDevTypeOther.Checked = true;
            }
            // The panel is shown only after every field has been filled.
            pnlAddIPServerDevice.BringToFront();
            pnlAddIPServerDevice.Visible = true;
            txtSrvDevName.Focus();
        }
    }
}
