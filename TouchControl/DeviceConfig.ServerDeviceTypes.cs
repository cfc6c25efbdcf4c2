/*
 * Handlers for the interface-host settings panel of the device configuration form. Deleting a row
 * from the server/device list confirms with the user and removes the entry through xmlParser. It
 * then reloads the list, keeps a checked row in the affected group, and rebuilds the host combo
 * box matching the deleted type. Each type radio button sets up the shared address, port,
 * protocol, heartbeat, proxy and HTTP-auth controls for its type. The cancel handler puts those
 * controls back to their blank state and hides the panel.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using ZeroconfService;

/********************* DEVICE CONFIGURATION  **********************/

namespace TouchControl
{
	public partial class DeviceConfig : System.Windows.Forms.Form
	{
		/// <summary>
		/// Deletes the first selected list row after a Yes/No prompt; indexing SelectedItems[0]
		/// needs at least one row to be selected. The dialog reads sub-item 1 as the server name, 2
		/// as the address, and 3 and 4 as the LAN and WAN ports, and it leaves out the ports for
		/// multipeer rows.
		/// </summary>
		private void DeleteSrvDevMenuItem_Click(object sender, EventArgs e)
		{
			// The group Name serves as the type key for the XML lookups and the reload flags
			// below, while the Header is only the display text shown in the prompt.
			string deviceType = lstIPServersAndDevices.SelectedItems[0].Group.Name;
			string deleteMsg = lstIPServersAndDevices.SelectedItems[0].Group.Header;

			if (MessageBox.Show("Delete this " + deleteMsg + " entry?" +
				"\n\nServer name: " + lstIPServersAndDevices.SelectedItems[0].SubItems[1].Text +
				"\nAddress: " + lstIPServersAndDevices.SelectedItems[0].SubItems[2].Text +
				(deviceType.ToLower() == "multipeer" ? "" :
			    "\nLAN Port: " + lstIPServersAndDevices.SelectedItems[0].SubItems[3].Text +
			    "\nWAN port: " + lstIPServersAndDevices.SelectedItems[0].SubItems[4].Text),
				"TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Multipeer rows are stored with an identifier instead of a LAN port, so their
				// delete key needs that identifier in the fourth argument.
				string mpUid = "";

				if (deviceType.ToLower() == "multipeer") {
					// Looks up the full multipeer record by type and server name; element 4 of the
					// returned array is taken as the identifier.
					string[] multiPeerInfo = xmlParser.XmlGetIPServerWithTypeAndName(deviceType.ToLower(),
						lstIPServersAndDevices.SelectedItems[0].SubItems[1].Text);

					mpUid = multiPeerInfo[4];
				}

				string subItem3Text = lstIPServersAndDevices.SelectedItems[0].SubItems[3].Text;
				if (deviceType.ToLower() == "multipeer") {
					subItem3Text = mpUid;
				}

				// The list is refreshed only when the XML delete reports success; the reload flags
				// further down are set either way.
				if (xmlParser.XmlDeleteIPServerDevice(deviceType, lstIPServersAndDevices.SelectedItems[0].SubItems[1].Text,
					lstIPServersAndDevices.SelectedItems[0].SubItems[2].Text, subItem3Text,
					lstIPServersAndDevices.SelectedItems[0].SubItems[4].Text))
				{
					// Rebuilds the list from the XML store so the group counts and checked states
					// below reflect the entry being gone.
					loadIPServersAndDevicesList(lstIPServersAndDevices);
					pnlIPServersAndDevices.Update();
					// Processes pending window messages so the rebuilt list and panel repaint
					// before the group is inspected.
					Application.DoEvents();

					// Groups are indexed by the same name taken from the deleted row. If the group
					// still has items but none of them is checked, the first remaining row is
					// passed to XmlSetIPServerDeviceDefault.
					if (lstIPServersAndDevices.Groups[deviceType].Items.Count > 0)
					{
						bool exists = false;

						for (int i = 0; i < lstIPServersAndDevices.Groups[deviceType].Items.Count; i++)
						{
							if (lstIPServersAndDevices.Groups[deviceType].Items[i].Checked)
							{
								exists = true;
								break;
							}
						}

						if (!exists)
						{
							// Passes sub-items 0 to 3 of the group's first row, then reloads the
							// list so its checked state is read again from the store.
							xmlParser.XmlSetIPServerDeviceDefault(lstIPServersAndDevices.Groups[deviceType].Items[0].SubItems[0].Text,
								lstIPServersAndDevices.Groups[deviceType].Items[0].SubItems[1].Text,
								lstIPServersAndDevices.Groups[deviceType].Items[0].SubItems[2].Text,
								lstIPServersAndDevices.Groups[deviceType].Items[0].SubItems[3].Text);
							loadIPServersAndDevicesList(lstIPServersAndDevices);
							pnlIPServersAndDevices.Update();
						}
					}
				}

				// Clears all five flags so that only the combo box for the deleted type is
				// rebuilt. fbclient and fblistener share one flag, and multipeer or any other type
				// sets none, so nothing is reloaded for those.
				shouldReloadETServers = false;
				shouldReloadGCServers = false;
				shouldReloadTransServers = false;
				shouldReloadHttpServers = false;
				shouldReloadFBServers = false;

				if (deviceType == "event") { shouldReloadETServers = true; }
				else if (deviceType == "gc") { shouldReloadGCServers = true; }
				else if (deviceType == "trans") { shouldReloadTransServers = true; }
				else if (deviceType == "request") { shouldReloadHttpServers = true; }
				else if (deviceType == "fbclient") { shouldReloadFBServers = true; }
				else if (deviceType == "fblistener") { shouldReloadFBServers = true; }

				// Each rebuild refills its combo box with column 0 of every stored row of its type
				// and selects the first entry. With more than one entry, it then tries to select
				// the item whose text matches the name box.
				if (shouldReloadHttpServers)
				{
					cbHttpRequestHost.Items.Clear();

					foreach (string[] deviceRow in xmlParser.XmlGetIPServersForType("request"))
					{
						cbHttpRequestHost.Items.Add(deviceRow[0]);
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

				if (shouldReloadGCServers)
				{
					cbButtonGCHost.Items.Clear();

					foreach (string[] deviceRow in xmlParser.XmlGetIPServersForType("gc"))
					{
						cbButtonGCHost.Items.Add(deviceRow[0]);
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

				if (shouldReloadTransServers)
				{
					cbButtonTransHost.Items.Clear();

					foreach (string[] deviceRow in xmlParser.XmlGetIPServersForType("trans"))
					{
						cbButtonTransHost.Items.Add(deviceRow[0]);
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

				if (shouldReloadETServers)
				{
					cbButtonRemoteHost.Items.Clear();

					foreach (string[] deviceRow in xmlParser.XmlGetIPServersForType("event"))
					{
						cbButtonRemoteHost.Items.Add(deviceRow[0]);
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

				// The feedback combo is filled from whichever of fbclient or fblistener was
				// deleted. deviceRows stays null only if neither matches, and the flag is never
				// set in that case.
				if (shouldReloadFBServers)
				{
					cbFBClientServerRemoteHost.Items.Clear();

					ArrayList deviceRows = null;

					if (deviceType == "fbclient")
					{
						deviceRows = xmlParser.XmlGetIPServersForType("fbclient");
					}
					else if (deviceType == "fblistener")
					{
						deviceRows = xmlParser.XmlGetIPServersForType("fblistener");
					}

					if (deviceRows != null)
					{
						foreach (string[] deviceRow in deviceRows)
						{
							cbFBClientServerRemoteHost.Items.Add(deviceRow[0]);
						}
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
			}
		}

		/// <summary>
		/// Returns the add/edit panel to its blank state. The heading text set here is the value
		/// the type handlers compare against before they write default ports. HTTP auth is shown
		/// and then hidden again, so it ends hidden, with the password box masked and the fields
		/// cleared.
		/// </summary>
		private void btnCancelSrvDevSettings_Click(object sender, EventArgs e)
		{
			lblNewIPSrvDevSettings.Text = "New Interface Host Settings";

			// Zero ports and disabled address and port fields stay in place until a type radio
			// button enables them.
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
			rbSrvDevTypeTrans.Checked = false;
			rbSrvDevTypeMultiPeer.Checked = false;
			rbSrvDevTypeOther.Checked = false;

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

			txtMultiPeerId.Text = "";
			rbMultiPeerBrowser.Checked = false;
			rbMultiPeerAdvertiser.Checked = false;

			pnlMultiPeerInterface.Visible = false;
			pnlMultiPeerInterface.SendToBack();

			lstIPServersAndDevices.Focus();
			showHideInterfaceHTTPAuth(true);
			pnlAddIPServerDevice.Visible = false;
			pnlAddIPServerDevice.SendToBack();

			txtInterfaceHTTPAuthID.Text = "";
			txtInterfaceHTTPAuthPass.Text = "";
			txtInterfaceHTTPAuthPass.UseSystemPasswordChar = true;
			cbInterfaceHTTPAuth.Checked = false;
			showHideInterfaceHTTPAuth(false);
		}

		/// <summary>
		/// Remote event type: the defaults are 8821 for both ports, and the address, ports and both
		/// protocol buttons are enabled. Like most type handlers, it has no Checked test, so it
		/// also runs when the button is cleared.
		/// </summary>
		private void rbSrvDevTypeEvent_CheckedChanged(object sender, EventArgs e)
		{
			btnTestSrvDevSettings.Visible = false;

			pnlMultiPeerInterface.Visible = false;
			pnlMultiPeerInterface.SendToBack();

			// Default ports are written only while the heading still holds the text the cancel
			// handler sets; with any other heading, the port values already present are kept.
			if (lblNewIPSrvDevSettings.Text == "New Interface Host Settings")
			{
				nudSrvDevPort.Value = 8821;
				nudSrvDev3GPort.Value = 8821;
			}

			txtSrvDevAddress.Enabled = true;
			lblSrvDevAddress.Visible = true;
			txtSrvDevAddress.Visible = true;

			lblSrvDevMultiCast.Visible = false;
			lblMultiCastOptional.Visible = false;
			txtSrvDevMultiCastAddress.Visible = false;

			// Clears the placeholder the feedback-server type puts in the address box, compared
			// case-insensitively, so it is not kept as a real address.
			if (txtSrvDevAddress.Text.ToLower() == "local device")
			{
				txtSrvDevAddress.Text = "";
			}

			nudSrvDevPort.Enabled = true;
			nudSrvDev3GPort.Enabled = true;

			rbIPServerDeviceTCP.Enabled = true;
			rbIPServerDeviceUDP.Enabled = true;

			// Heartbeat is enabled only when TCP is already selected; with UDP selected, its
			// enabled state is left as it was.
			if (rbIPServerDeviceTCP.Checked)
			{
				cbServerDeviceHeartbeat.Enabled = true;
			}

			cbServerDeviceProxy.Visible = true;
			cbServerDeviceProxyInternal.Visible = true;

			showHideInterfaceHTTPAuth(false);
			txtSrvDevName.Focus();
		}

		/// <summary>
		/// GC type: the defaults are 4998 for both ports. TCP is forced on and both protocol
		/// buttons are locked, and heartbeat is disabled.
		/// </summary>
		private void rbSrvDevTypeGC_CheckedChanged(object sender, EventArgs e)
		{
			btnTestSrvDevSettings.Visible = false;

			pnlMultiPeerInterface.Visible = false;
			pnlMultiPeerInterface.SendToBack();

			btnTestSrvDevSettings.Visible = false;

			if (lblNewIPSrvDevSettings.Text == "New Interface Host Settings")
			{
				nudSrvDevPort.Value = 4998;
				nudSrvDev3GPort.Value = 4998;
			}

			txtSrvDevAddress.Enabled = true;
			lblSrvDevAddress.Visible = true;
			txtSrvDevAddress.Visible = true;

			lblSrvDevMultiCast.Visible = false;
			lblMultiCastOptional.Visible = false;
			txtSrvDevMultiCastAddress.Visible = false;

			if (txtSrvDevAddress.Text.ToLower() == "local device")
			{
				txtSrvDevAddress.Text = "";
			}

			nudSrvDevPort.Enabled = true;
			nudSrvDev3GPort.Enabled = true;

			rbIPServerDeviceTCP.Checked = true;
			rbIPServerDeviceTCP.Enabled = false;
			rbIPServerDeviceUDP.Enabled = false;

			cbServerDeviceHeartbeat.Enabled = false;

			cbServerDeviceProxy.Visible = true;
			cbServerDeviceProxyInternal.Visible = true;

			showHideInterfaceHTTPAuth(false);
			txtSrvDevName.Focus();
		}

		/// <summary>
		/// Trans type is the only handler that shows the test button; its defaults are 21000 for
		/// both ports.
		/// </summary>
		private void rbSrvDevTypeTrans_CheckedChanged(object sender, EventArgs e)
		{
			btnTestSrvDevSettings.Visible = true;

			pnlMultiPeerInterface.Visible = false;
			pnlMultiPeerInterface.SendToBack();

			if (lblNewIPSrvDevSettings.Text == "New Interface Host Settings")
			{
				nudSrvDevPort.Value = 21000;
				nudSrvDev3GPort.Value = 21000;
			}

			txtSrvDevAddress.Enabled = true;
			lblSrvDevAddress.Visible = true;
			txtSrvDevAddress.Visible = true;

			lblSrvDevMultiCast.Visible = false;
			lblMultiCastOptional.Visible = false;
			txtSrvDevMultiCastAddress.Visible = false;

			if (txtSrvDevAddress.Text.ToLower() == "local device")
			{
				txtSrvDevAddress.Text = "";
			}

			nudSrvDevPort.Enabled = true;
			nudSrvDev3GPort.Enabled = true;

			// Because TCP is checked just above, the disable-then-enable heartbeat sequence leaves
			// heartbeat enabled.
			rbIPServerDeviceTCP.Checked = true;

			rbIPServerDeviceTCP.Enabled = true;
			rbIPServerDeviceUDP.Enabled = true;

			cbServerDeviceHeartbeat.Enabled = false;

			if (rbIPServerDeviceTCP.Checked)
			{
				cbServerDeviceHeartbeat.Enabled = true;
			}

			cbServerDeviceProxy.Visible = true;
			cbServerDeviceProxyInternal.Visible = true;

			showHideInterfaceHTTPAuth(false);
			txtSrvDevName.Focus();
		}

		/// <summary>
		/// Feedback client type: ports default to 0, TCP is preselected but UDP can still be
		/// chosen, heartbeat is enabled, and both proxy options are hidden and unchecked.
		/// </summary>
		private void rbSrvDevTypeFeedbackClient_CheckedChanged(object sender, EventArgs e)
		{
			btnTestSrvDevSettings.Visible = false;

			pnlMultiPeerInterface.Visible = false;
			pnlMultiPeerInterface.SendToBack();

			if (lblNewIPSrvDevSettings.Text == "New Interface Host Settings")
			{
				nudSrvDevPort.Value = 0;
				nudSrvDev3GPort.Value = 0;
			}

			txtSrvDevAddress.Enabled = true;
			lblSrvDevAddress.Visible = true;
			txtSrvDevAddress.Visible = true;

			lblSrvDevMultiCast.Visible = false;
			lblMultiCastOptional.Visible = false;
			txtSrvDevMultiCastAddress.Visible = false;

			if (txtSrvDevAddress.Text.ToLower() == "local device")
			{
				txtSrvDevAddress.Text = "";
			}

			nudSrvDevPort.Enabled = true;
			nudSrvDev3GPort.Enabled = true;

			rbIPServerDeviceTCP.Checked = true;

			rbIPServerDeviceTCP.Enabled = true;
			rbIPServerDeviceUDP.Enabled = true;

			cbServerDeviceHeartbeat.Enabled = true;

			cbServerDeviceProxy.Visible = false;
			cbServerDeviceProxy.Checked = false;

			cbServerDeviceProxyInternal.Visible = false;
			cbServerDeviceProxyInternal.Checked = false;

			showHideInterfaceHTTPAuth(false);
			txtSrvDevName.Focus();
		}

		/// <summary>
		/// Multipeer brings its own panel to the front when checked and hides it when cleared.
		/// The address, port and protocol controls stay as the last type left them.
		/// </summary>
		private void rbSrvDevTypeMultiPeer_CheckedChanged(object sender, EventArgs e)
		{
			if (!rbSrvDevTypeMultiPeer.Checked)
			{
				pnlMultiPeerInterface.Visible = false;
				pnlMultiPeerInterface.SendToBack();
				return;
			}

			pnlMultiPeerInterface.BringToFront();
			showHideInterfaceHTTPAuth(false);
			pnlMultiPeerInterface.Visible = true;
		}

		/// <summary>
		/// Feedback server type acts only when its button becomes checked. It replaces the address
		/// with the Local device placeholder and hides it, and it shows the optional multicast
		/// field in its place.
		/// </summary>
		private void rbSrvDevTypeFeedbackServer_CheckedChanged(object sender, EventArgs e)
		{
			btnTestSrvDevSettings.Visible = false;

			pnlMultiPeerInterface.Visible = false;
			pnlMultiPeerInterface.SendToBack();

			if (rbSrvDevTypeFeedbackServer.Checked)
			{
				if (lblNewIPSrvDevSettings.Text == "New Interface Host Settings")
				{
					nudSrvDevPort.Value = 0;
					nudSrvDev3GPort.Value = 0;
				}

				txtSrvDevAddress.Text = "Local device";
				txtSrvDevAddress.Enabled = false;

				lblSrvDevAddress.Visible = false;
				txtSrvDevAddress.Visible = false;

				lblSrvDevMultiCast.Visible = true;
				lblMultiCastOptional.Visible = true;
				txtSrvDevMultiCastAddress.Visible = true;

				// Only the first port stays editable for this type. UDP is forced and locked, and
				// heartbeat and proxy are turned off.
				nudSrvDevPort.Enabled = true;
				nudSrvDev3GPort.Enabled = false;

				rbIPServerDeviceUDP.Checked = true;

				rbIPServerDeviceTCP.Enabled = false;
				rbIPServerDeviceUDP.Enabled = false;

				cbServerDeviceHeartbeat.Enabled = false;

				cbServerDeviceProxy.Visible = false;
				cbServerDeviceProxy.Checked = false;

				cbServerDeviceProxyInternal.Visible = false;
				cbServerDeviceProxyInternal.Checked = false;

				showHideInterfaceHTTPAuth(false);
				txtSrvDevName.Focus();
			}
		}

		/// <summary>
		/// Service type: both ports default to 80, and TCP is forced and locked. It is the only
		/// type handler that shows the HTTP auth controls.
		/// </summary>
		private void rbSrvDevTypeService_CheckedChanged(object sender, EventArgs e)
		{
			btnTestSrvDevSettings.Visible = false;

			pnlMultiPeerInterface.Visible = false;
			pnlMultiPeerInterface.SendToBack();

			if (lblNewIPSrvDevSettings.Text == "New Interface Host Settings")
			{
				nudSrvDevPort.Value = 80;
				nudSrvDev3GPort.Value = 80;
			}

			txtSrvDevAddress.Enabled = true;
			lblSrvDevAddress.Visible = true;
			txtSrvDevAddress.Visible = true;

			lblSrvDevMultiCast.Visible = false;
			lblMultiCastOptional.Visible = false;
			txtSrvDevMultiCastAddress.Visible = false;

			if (txtSrvDevAddress.Text.ToLower() == "local device")
			{
				txtSrvDevAddress.Text = "";
			}

			nudSrvDevPort.Enabled = true;
			nudSrvDev3GPort.Enabled = true;

			rbIPServerDeviceTCP.Checked = true;

			rbIPServerDeviceTCP.Enabled = false;
			rbIPServerDeviceUDP.Enabled = false;

			cbServerDeviceHeartbeat.Enabled = false;

			cbServerDeviceProxy.Visible = false;
			cbServerDeviceProxy.Checked = false;

			cbServerDeviceProxyInternal.Visible = false;
			cbServerDeviceProxyInternal.Checked = false;

			showHideInterfaceHTTPAuth(true);
			txtSrvDevName.Focus();
		}

		/// <summary>
		/// Sets the visibility of the HTTP auth checkbox, both labels, both text boxes and the
		/// show-password button together. It does not change their contents or the checkbox state.
		/// </summary>
		private void showHideInterfaceHTTPAuth(bool show)
		{
			cbInterfaceHTTPAuth.Visible = show;
			lblInterfaceHTTPID.Visible = show;
			lblInterfaceHTTPPass.Visible = show;
			txtInterfaceHTTPAuthID.Visible = show;
			txtInterfaceHTTPAuthPass.Visible = show;
			btnShowInterfaceHTTPAuthPass.Visible = show;
		}

		/// <summary>
		/// Other type: ports default to 0, the address and ports are enabled, and proxy and HTTP
		/// auth are hidden. The test button, the multipeer panel, the protocol buttons and
		/// heartbeat keep whatever state the previously selected type set.
		/// </summary>
		private void rbSrvDevTypeOther_CheckedChanged(object sender, EventArgs e)
		{
			if (lblNewIPSrvDevSettings.Text == "New Interface Host Settings")
			{
				nudSrvDevPort.Value = 0;
				nudSrvDev3GPort.Value = 0;
			}

			txtSrvDevAddress.Enabled = true;
			lblSrvDevAddress.Visible = true;
			txtSrvDevAddress.Visible = true;

			lblSrvDevMultiCast.Visible = false;
			lblMultiCastOptional.Visible = false;
			txtSrvDevMultiCastAddress.Visible = false;

			if (txtSrvDevAddress.Text.ToLower() == "local device")
			{
				txtSrvDevAddress.Text = "";
			}

			cbServerDeviceProxy.Visible = false;
			cbServerDeviceProxy.Checked = false;

			cbServerDeviceProxyInternal.Visible = false;
			cbServerDeviceProxyInternal.Checked = false;

			nudSrvDevPort.Enabled = true;
			nudSrvDev3GPort.Enabled = true;

			showHideInterfaceHTTPAuth(false);
			txtSrvDevName.Focus();
		}
	}
}
