using System;
using System.Windows.Forms;

namespace TouchControl
{
    /// <summary>
    /// A non-modal window that lists the outcome of a long job, such as the buttons a GC IR
    /// database import normalised, skipped or could not find, or the unused buttons found.
    /// </summary>
    public partial class ViewResults : Form
    {
        public ViewResults()
        {
            InitializeComponent();
            if (DeviceConfig.instance != null)
            {
                this.Icon = DeviceConfig.instance.Icon;
            }
        }

        internal void setTitle(string title)
        {
            this.Text = title;
        }

        internal void setResults(string results)
        {
            txtResults.Text = results;
            // Starts at the top with nothing selected.
            txtResults.Select(0, 0);
        }

        private void btnCloseResults_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
