/*
 * Writes messages to a local echo window when the setting allows, and relaunches the executable
 * with its arguments plus a restart flag.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using TouchControl.Properties;

namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
        internal void LocalEcho(string message)
        {
            // Without the setting or an open form, the message is dropped.
            if(TouchControl.Properties.Settings.Default.LocalEcho && localEchoForm != null)
                localEchoForm.WriteString(message);
        }

        internal void RestartSelf()
        {
            string arguments = string.Empty;
            string[] cmdArgs = Environment.GetCommandLineArgs();
            // Index 0 is the program path, so only real arguments are kept.
            for (int i = 1; i < cmdArgs.Length; i++)
                arguments += cmdArgs[i] + " ";
            // Substring test, so repeated restarts add the flag only once.
            if (!arguments.Contains("restartserver"))
                arguments += "restartserver";
            Application.Exit();
            Process.Start(Application.ExecutablePath, arguments);
        }
    }
}
