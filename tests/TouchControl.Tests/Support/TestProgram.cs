using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using TouchControl.Properties;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TouchControl.Tests
{
    /// <summary>
    /// Starts the program as a user does (TouchControlWin.Main on its own UI thread) on a data folder
    /// of the test's, and runs code on that UI thread. One program runs at a time.
    /// </summary>
    internal static class TestProgram
    {
        private static Thread uiThread;

        /// <summary>
        /// Requests the program makes to the outside (help index, version check, ...) go to a
        /// closed port on this machine, unless a test points them at a stand-in first.
        /// </summary>
        static TestProgram()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            if (proxy == null || proxy.GetProxy(new Uri("http://www.vendor.example/")).Host != "127.0.0.1")
            {
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9/");
            }
        }

        internal static DeviceConfig Window { get { return DeviceConfig.instance; } }

        internal static int HttpPort { get { return int.Parse(Settings.Default.HostPort); } }

        /// <summary>
        /// Settings as a user who has accepted the licence and saved the settings panel leaves them,
        /// pointing at dataFolder and a free HTTP port; then Main with args. Returns when start-up
        /// has finished.
        /// </summary>
        internal static DeviceConfig Start(string dataFolder, params string[] args)
        {
            Stop();
            Settings.Default.Initialized = true;
            Settings.Default.IrHardware = "USB-UIRT";
            Settings.Default.ConfigDataPath = dataFolder;
            Settings.Default.HostPort = FreePort().ToString();
            Settings.Default.SocketPort = "";
            Settings.Default.VersionCheck = false;
            Settings.Default.StartGrabWithServer = false;
            Settings.Default.NodeScript = "";
            Settings.Default.BlockSleep = false;
            Settings.Default.MinToTray = false;
            Settings.Default.ProtectWebRemote = false;
            Settings.Default.UsePCRemoteServer = false;
            Settings.Default.LocalEcho = false;
            return Run(args, () => Window.sock != null && Window.cbCurrentLocation.Items.Count > 0);
        }

        /// <summary>Runs Main with args and waits until ready() holds (on the UI thread).</summary>
        internal static DeviceConfig Run(string[] args, Func<bool> ready)
        {
            DeviceConfig.instance = null;
            uiThread = new Thread(() => TouchControlWin.Main(args));
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
            WaitFor(() => Window != null && Window.IsHandleCreated && Ui(ready), 30000);
            return Window;
        }

        internal static void Stop()
        {
            if (uiThread == null)
            {
                return;
            }
            Thread program = uiThread;
            uiThread = null;
            try
            {
                if (Window != null && !Window.IsDisposed)
                {
                    // The process goes on after the program, so the windows it left open are
                    // closed too, lest the next start find them; only its own, as closing a window
                    // of another thread waits for that thread. Its dialogs go first, each in a call
                    // of its own: the main window closed from inside a dialog's loop would leave the
                    // program's main loop running, as the dialog's loop takes its end.
                    WaitFor(() => Ui(() =>
                    {
                        List<Form> dialogs = Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired).ToList();
                        dialogs.ForEach(f => f.Close());
                        return dialogs.Count == 0;
                    }), 30000);
                    Ui(() =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Window && !f.InvokeRequired).ToList())
                        {
                            f.Close();
                        }
                        Window.Close();
                    });
                }
            }
            catch (Exception) { }
            if (!program.Join(20000))
            {
                // A program left running would go on reading the X events of the whole process,
                // and Mono's scrolling in the next program waits for an X event such a loop takes,
                // then never returns.
                program.Abort();
                if (!program.Join(20000))
                {
                    throw new TimeoutException("The program's window thread did not end");
                }
            }
        }

        /// <summary>
        /// Runs action on the window's thread. BeginInvoke always posts to that thread; under Mono
        /// InvokeRequired may answer false on another thread, and Invoke would then run here. On the
        /// window's thread itself (a nested call) it runs at once. A window thread that does not run
        /// it within UiTimeoutMs fails the test with the caller's place, so a stuck window ends the
        /// test instead of the run.
        /// </summary>
        internal static void Ui(Action action, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            Ui<object>(() => { action(); return null; }, file, line);
        }

        internal static T Ui<T>(Func<T> func, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            if (Thread.CurrentThread == uiThread)
            {
                return func();
            }
            IAsyncResult call = Window.BeginInvoke(func);
            if (!call.AsyncWaitHandle.WaitOne(UiTimeoutMs))
            {
                throw new TimeoutException("The window thread did not run the call of " + Path.GetFileName(file) + ":" + line + " within " + UiTimeoutMs / 1000 + " s");
            }
            return (T)Window.EndInvoke(call);
        }

        internal const int UiTimeoutMs = 60000;

        /// <summary>Polls cond (any thread) until it holds; fails the test after timeoutMs with the caller's place.</summary>
        internal static void WaitFor(Func<bool> cond, int timeoutMs = 10000, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            Exception last = null;
            while (true)
            {
                try
                {
                    if (cond())
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {
                    last = ex;
                }
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("The condition of " + Path.GetFileName(file) + ":" + line + " was not met in " + timeoutMs + " ms" + (last == null ? "" : " (last error: " + last.Message + ")"));
                }
                Thread.Sleep(50);
            }
        }

        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>GET (or POST when body != null) on the running HTTP server, 127.0.0.1.</summary>
        internal static string Http(string pathAndQuery, string body = null)
        {
            HttpStatusCode status;
            return Http(pathAndQuery, body, out status);
        }

        internal static string Http(string pathAndQuery, string body, out HttpStatusCode status)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + HttpPort + "/touchcontrol/" + pathAndQuery);
            req.Proxy = null;
            req.Timeout = 20000;
            if (body != null)
            {
                req.Method = "POST";
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
                req.ContentType = "text/plain";
                req.ContentLength = bytes.Length;
                using (Stream s = req.GetRequestStream())
                {
                    s.Write(bytes, 0, bytes.Length);
                }
            }
            HttpWebResponse resp;
            try
            {
                resp = (HttpWebResponse)req.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                resp = (HttpWebResponse)ex.Response;
            }
            using (resp)
            using (StreamReader r = new StreamReader(resp.GetResponseStream()))
            {
                status = resp.StatusCode;
                return r.ReadToEnd();
            }
        }
    }
}
