/*
 * Starts the program: builds a DeviceConfig form, sets its startup flags from the command-line
 * arguments, and runs it as the main window. Once the form's message loop ends, it closes the
 * form's socket if one exists and hides the tray icon. Each setup and cleanup step is wrapped so
 * that its failure is ignored and the next step still runs.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;

namespace TouchControl
{
    public static class TouchControlWin
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // If visual-style setup fails, the failure is ignored and startup continues.
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }
            catch { }
            // A handler's exception is shown and the program goes on, as Windows Forms does by
            // default; under Mono it would end the program. Attached once, however often Main runs.
            Application.ThreadException -= ShowThreadException;
            Application.ThreadException += ShowThreadException;
            DeviceConfig f = new DeviceConfig();
            if (args.Length != 0)
            {
                // Arguments are matched by prefix in this order, so "-mintray" must be tested
                // before "-min" and "-rm" before "-r"; otherwise "-mintray" would take the "-min"
                // branch and "-rm" the "-r" branch.
                foreach (string arg in args)
                {
                    if (arg.StartsWith("-service"))
                    {
                        f.isService = true;
                        f.isMinTray = true;
                        f.IsVisible = false;
                        f.ShowInTaskbar = false;
                        f.WindowState = FormWindowState.Minimized;
                    }
                    else if (arg.StartsWith("-mintray"))
                    {
                        f.isMinTray = true;
                        f.IsVisible = false;
                        f.ShowInTaskbar = false;
                        f.WindowState = FormWindowState.Minimized;
                    }
                    else if (arg.StartsWith("-min"))
                    {
                        f.IsVisible = false;
                        // The taskbar button is hidden only when the saved MinToTray setting is
                        // on.
                        f.ShowInTaskbar = !Properties.Settings.Default.MinToTray;
                        f.WindowState = FormWindowState.Minimized;
                    }
                    else if (arg.StartsWith("-nolisten"))
                    {
                        f.shouldStartListener = false;
                    }
                    else if (arg.StartsWith("-rm"))
                    {
                        f.IsVisible = false;
                        f.loadRemotes = true;
                        f.minRemotes = true;
                    }
                    else if (arg.StartsWith("-r"))
                    {
                        f.IsVisible = false;
                        f.loadRemotes = true;
                    }
                    else
                    {
                        // Any argument matching no prefix is taken as loadRemote; with several,
                        // the last one wins.
                        f.loadRemote = arg;
                    }
                }
            }
            try
            {
                // Blocks until the form's message loop ends; an exception escaping it is swallowed
                // so the cleanup below still runs.
                Application.Run(f);
            }
            catch { }
            try
            {
                if (f.sock != null)
                {
                    f.sock.CloseSocket();
                }
            }
            catch { }
            try
            {
                f.notifyIcon1.Visible = false;
            }
            catch { }
        }

        private static void ShowThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // The dialog is disposed once the user closes it.
            using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(e.Exception))
            {
                dialog.ShowDialog();
            }
        }

        public static void Exit()
        {
            // Ends the message loop, so Application.Run in Main returns and the cleanup there
            // runs.
            Application.Exit();
        }
    }
}
