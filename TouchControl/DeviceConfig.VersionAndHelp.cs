using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
        // The vendor's list of server releases and the help index of the help windows.
        private const string latestVersionUrl = "http://www.vendor.example/server/version.xml";
        private const string helpIndexUrl = "http://www.vendor.example/server/help.xml";

        /// <summary>
        /// The help index fetched by retrieveHelp (a help element with one topic element per
        /// topic, each with a title attribute and its text); null until it has arrived. The Help
        /// window reads its topic from here.
        /// </summary>
        internal XmlDocument helpIndex;

        /// <summary>
        /// Asks the vendor's site for the server releases, keeps the ones newer than this version in
        /// upgrades (oldest first, each {version, download page, notes}) and offers the download
        /// of the newest. True when a newer version was offered; false when this version is the
        /// latest. A failed check stays silent unless the user asked for it
        /// (getLatestServerVersion), in which case the error is shown and true returned, so the
        /// caller does not also report "latest version".
        /// </summary>
        internal bool CheckForNewVersion()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(latestVersionUrl);
                request.Timeout = 8000;

                XmlDocument releases = new XmlDocument();
                releases.XmlResolver = null;
                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    releases.Load(stream);
                }

                Version current = parseVersion(productVersion);
                upgrades = new ArrayList();
                foreach (XmlNode release in releases.DocumentElement.SelectNodes("release"))
                {
                    Version version = parseVersion(release.Attributes["version"].Value);
                    if (version > current)
                    {
                        upgrades.Add(new string[] { version.ToString(), release.Attributes["url"].Value, release.InnerText.Trim() });
                    }
                }
                if (upgrades.Count == 0)
                {
                    return false;
                }
                upgrades.Sort(Comparer<string[]>.Create((a, b) => parseVersion(a[0]).CompareTo(parseVersion(b[0]))));

                StringBuilder message = new StringBuilder("TouchControl Server " + ((string[])upgrades[upgrades.Count - 1])[0] + " is available (you have " + current + ").\r\n\r\n");
                foreach (string[] upgrade in upgrades)
                {
                    message.Append(upgrade[0] + ": " + upgrade[2] + "\r\n");
                }
                message.Append("\r\nOpen the download page now?");

                if (MessageBox.Show(message.ToString(), "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    string page = ((string[])upgrades[upgrades.Count - 1])[1];
                    // Where no browser can be started (Mono without one), the address is shown.
                    try { Process.Start(page); } catch (System.ComponentModel.Win32Exception) { MessageBox.Show("Please open " + page + " in a browser.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                }
                return true;
            }
            catch (Exception ex)
            {
                if (getLatestServerVersion)
                {
                    MessageBox.Show("Unable to check for a new version: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The numeric part of a version string ("1.2.0.0+build" gives 1.2.0.0).
        /// </summary>
        private static Version parseVersion(string versionString)
        {
            int end = 0;
            while (end < versionString.Length && (char.IsDigit(versionString[end]) || versionString[end] == '.'))
            {
                end++;
            }
            return new Version(versionString.Substring(0, end).Trim('.'));
        }

        /// <summary>
        /// Fetches the help index on a worker thread, so opening the designer does not wait for
        /// it. On arrival it sets showDesignerHelp / showMainPanelHelp from the topics it holds
        /// ("designer", "mainpanel"), sets retrievedHelp, and shows the layout help button if the
        /// designer is already open. A failed fetch leaves retrievedHelp false, so the next
        /// opening of the designer asks again.
        /// </summary>
        private void retrieveHelp()
        {
            if (helpXmlRequest != null)
            {
                return;
            }

            helpXmlRequest = (HttpWebRequest)WebRequest.Create(helpIndexUrl);
            helpXmlRequest.Timeout = 8000;
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    XmlDocument index = new XmlDocument();
                    index.XmlResolver = null;
                    using (WebResponse response = helpXmlRequest.GetResponse())
                    using (Stream stream = response.GetResponseStream())
                    {
                        index.Load(stream);
                    }

                    helpIndex = index;
                    showDesignerHelp = index.SelectSingleNode("/help/topic[@name='designer']") != null;
                    showMainPanelHelp = index.SelectSingleNode("/help/topic[@name='mainpanel']") != null;
                    retrievedHelp = true;
                    BeginInvoke((MethodInvoker)showLayoutHelpButton);
                }
                catch (Exception)
                {
                }
                finally
                {
                    helpXmlRequest = null;
                }
            });
        }

        /// <summary>
        /// Shows the layout help button of the open designer, placed as opening the designer
        /// places it.
        /// </summary>
        private void showLayoutHelpButton()
        {
            if (!showDesignerHelp)
            {
                return;
            }

            if (designer != null && !designer.IsDisposed && designer.Visible)
            {
                designer.btnLayoutHelp.Left = designer.btnSaveDesigner.Left - designer.btnLayoutHelp.Width;
                designer.btnLayoutHelp.Visible = true;
            }
            else if (deviceLayout != null && deviceLayout.Visible)
            {
                btnLayoutHelp.Left = btnSaveLayout.Left - btnLayoutHelp.Width;
                btnLayoutHelp.Visible = true;
                btnLayoutHelp.BringToFront();
            }
        }
    }
}
