using System;
using System.Windows.Forms;
using TouchControl.Properties;

namespace TouchControl
{
    public partial class DeviceConfig : Form
    {
        /// <summary>
        /// Advertises the running HTTP server by Bonjour, so clients find it: instance name
        /// ZeroConfName (or the machine's name when it is blank), port HostPort. Nothing is
        /// published while UseBonjour is "no" or the listener is stopped. A failure (no Bonjour
        /// on this machine) leaves the server running unpublished.
        /// </summary>
        internal void DoPublish()
        {
            if (Settings.Default.UseBonjour == "no" || httpListener == null)
            {
                return;
            }

            StopPublish();
            try
            {
                string name = Settings.Default.ZeroConfName != null && Settings.Default.ZeroConfName != "" ? Settings.Default.ZeroConfName : Environment.MachineName;
                publishService = new ZeroconfService.NetService("", "_touchcontrol._tcp", name, Convert.ToInt32(Settings.Default.HostPort));
                publishService.Publish();
                mPublishing = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Bonjour publishing failed: " + ex.Message);
                publishService = null;
            }
        }

        /// <summary>
        /// Withdraws the Bonjour advertisement, if there is one.
        /// </summary>
        internal void StopPublish()
        {
            if (publishService != null)
            {
                try
                {
                    if (mPublishing)
                    {
                        publishService.Stop();
                    }
                    publishService.Dispose();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Bonjour withdrawal failed: " + ex.Message);
                }
                publishService = null;
            }
            mPublishing = false;
        }
    }
}
