using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using TouchControl.Properties;

namespace TouchControl
{
    /// <summary>
    /// A non-modal window with the help for one topic of the help index that
    /// DeviceConfig.retrieveHelp fetched. Its place is kept in LayoutHelpLocation and
    /// LayoutHelpSize when it closes; its opener puts it back there.
    /// </summary>
    public partial class Help : Form
    {
        public Help(string topic)
        {
            InitializeComponent();

            XmlNode entry = null;
            XmlDocument index = DeviceConfig.instance != null ? DeviceConfig.instance.helpIndex : null;
            if (index != null)
            {
                foreach (XmlNode t in index.SelectNodes("/help/topic"))
                {
                    if (t.Attributes["name"] != null && t.Attributes["name"].Value == topic)
                    {
                        entry = t;
                        break;
                    }
                }
            }

            if (entry != null)
            {
                if (entry.Attributes["title"] != null)
                {
                    this.Text = entry.Attributes["title"].Value;
                }
                txtHelp.Text = entry.InnerText.Trim().Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
            else
            {
                txtHelp.Text = "No help was found for \"" + topic + "\".";
            }
            // No selection, so the text is not shown highlighted.
            txtHelp.Select(0, 0);
        }

        private void Help_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // A minimised or maximised window keeps the place it will return to.
                Rectangle bounds = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
                Settings.Default.LayoutHelpLocation = bounds.Location;
                Settings.Default.LayoutHelpSize = bounds.Size;
                Settings.Default.Save();
            }
            catch (Exception)
            {
            }
        }
    }
}
