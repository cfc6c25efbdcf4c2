using System;
using System.IO;
using System.Windows.Forms;

namespace TouchControl
{
    /// <summary>
    /// Lets the user pick button packs to add to the settings. The packs offered are the
    /// archives images\&lt;pack&gt;.zip in the data folder that are not yet in the list
    /// DeviceConfig hands over in currentButtonPacks. On OK the picks are left in
    /// DeviceConfig.selectedButtonPacks.
    /// </summary>
    public partial class ButtonPacks : Form
    {
        // Archives of the program itself that live beside the packs but hold no buttons.
        private static readonly string[] otherArchives = { "backgrounds", "buttonicons", "sliderimages" };

        public ButtonPacks()
        {
            InitializeComponent();
            this.AcceptButton = btnOKButtonPacks;
            this.CancelButton = btnCancelButtonPacks;
            if (DeviceConfig.instance != null)
            {
                this.Icon = DeviceConfig.instance.Icon;
            }
        }

        private void ButtonPacks_Load(object sender, EventArgs e)
        {
            try
            {
                string imagesPath = (Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath : Properties.Settings.Default.ConfigDataPath + "\\") + "images";
                DirectoryInfo d = new DirectoryInfo(imagesPath);
                if (d.Exists)
                {
                    foreach (FileInfo file in d.GetFiles("*.zip", SearchOption.TopDirectoryOnly))
                    {
                        // The pack name is the file name up to its first dot, as everywhere else.
                        string pack = file.Name.Substring(0, file.Name.IndexOf('.'));
                        if (pack == "" || pack.ToLower().StartsWith("touchcontrol_") || Array.IndexOf(otherArchives, pack.ToLower()) >= 0)
                        {
                            continue;
                        }
                        if (DeviceConfig.instance.currentButtonPacks != null && DeviceConfig.instance.currentButtonPacks.Contains(pack))
                        {
                            continue;
                        }
                        if (!lstAvailableButtonPacks.Items.Contains(pack))
                        {
                            lstAvailableButtonPacks.Items.Add(pack);
                        }
                    }
                }

                if (lstAvailableButtonPacks.Items.Count == 0)
                {
                    lblButtonPacks.Text = "No further button packs were found in " + imagesPath + ".";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error reading the button packs: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            btnOKButtonPacks.Enabled = lstAvailableButtonPacks.SelectedItems.Count > 0;
        }

        private void lstAvailableButtonPacks_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOKButtonPacks.Enabled = lstAvailableButtonPacks.SelectedItems.Count > 0;
        }

        private void btnOKButtonPacks_Click(object sender, EventArgs e)
        {
            if (lstAvailableButtonPacks.SelectedItems.Count == 0)
            {
                return;
            }
            DeviceConfig.instance.selectedButtonPacks = lstAvailableButtonPacks.SelectedItems;
            DialogResult = DialogResult.OK;
        }

        private void btnCancelButtonPacks_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
