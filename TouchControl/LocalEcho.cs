using System;
using System.Windows.Forms;

namespace TouchControl
{
    /// <summary>
    /// Shows the commands the server receives and sends ([client], [server], [gc], [et], ...)
    /// while Local Echo is on. WriteString is called from the listener and socket threads.
    /// </summary>
    public partial class LocalEcho : Form
    {
        public LocalEcho()
        {
            InitializeComponent();
            if (DeviceConfig.instance != null)
            {
                this.Icon = DeviceConfig.instance.Icon;
            }
        }

        /// <summary>
        /// Adds one line. From another thread the line is posted to the window's own thread, so
        /// the caller never waits for the window. Lines for a closed window are dropped.
        /// </summary>
        internal void WriteString(string message)
        {
            try
            {
                if (IsDisposed || !IsHandleCreated)
                {
                    return;
                }
                if (InvokeRequired)
                {
                    BeginInvoke(new Action<string>(WriteString), message);
                    return;
                }
                // A message's own line end is dropped, so each message stays on one line.
                txtEcho.AppendText(DateTime.Now.ToString("HH:mm:ss") + " " + message.TrimEnd('\r', '\n') + "\r\n");
            }
            catch
            {
                // the window was closed while the line was on its way
            }
        }

        private void LocalEcho_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A closed window can't be shown again, so DeviceConfig stops writing to it.
            if (DeviceConfig.instance != null && DeviceConfig.instance.localEchoForm == this)
            {
                DeviceConfig.instance.localEchoForm = null;
            }
        }
    }
}
