using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TouchControl
{
    /// <summary>
    /// The TCP socket that clients and the PC remote in proxy mode (Remote.openProxySocket) send
    /// commands to. Each line is "type:version:code", and every ':' inside the code is written
    /// as "[^^^^]". Example: "gc<:5.1.0:box[^^^^]4998[^^^^]sendir,1[^^^^]1,..." runs a GC
    /// command and waits for its reply. The line runs through the Service method for its type,
    /// as buttoncommand does. When the type contains '<', the sender waits for the feedback,
    /// which is written back as one line (an empty line when there is none).
    /// </summary>
    internal class ServerSocket
    {
        private TcpListener listener;

        private readonly List<TcpClient> clients = new List<TcpClient>();

        /// <summary>
        /// The first IPv4 address of this machine, or "0.0.0.0" when it has none.
        /// </summary>
        internal string getIpAddress()
        {
            string ipAddress = "0.0.0.0";

            foreach (IPAddress ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    ipAddress = ip.ToString();
                    break;
                }
            }

            return ipAddress;
        }

        /// <summary>
        /// Starts listening and returns the port, or 0 when the socket cannot be opened. The port
        /// stored in Settings.SocketPort is reused; when it is blank, a free port is picked and
        /// stored.
        /// </summary>
        internal int OpenSocket()
        {
            CloseSocket();
            try
            {
                int port = 0;
                if (Properties.Settings.Default.SocketPort != null && Properties.Settings.Default.SocketPort.Trim() != "")
                {
                    port = Convert.ToInt32(Properties.Settings.Default.SocketPort.Trim());
                }

                listener = new TcpListener(IPAddress.Any, port);
                listener.Start();
                port = ((IPEndPoint)listener.LocalEndpoint).Port;

                if (Properties.Settings.Default.SocketPort != port.ToString())
                {
                    Properties.Settings.Default.SocketPort = port.ToString();
                    Properties.Settings.Default.Save();
                }

                Thread acceptThread = new Thread(AcceptClients);
                acceptThread.IsBackground = true;
                acceptThread.Start(listener);

                return port;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Unable to open the socket: " + ex.Message);
                listener = null;
                return 0;
            }
        }

        /// <summary>
        /// Stops listening and closes every client connection.
        /// </summary>
        internal void CloseSocket()
        {
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }

            lock (clients)
            {
                foreach (TcpClient client in clients)
                {
                    client.Close();
                }
                clients.Clear();
            }
        }

        private void AcceptClients(object state)
        {
            TcpListener myListener = (TcpListener)state;
            try
            {
                while (true)
                {
                    TcpClient client = myListener.AcceptTcpClient();
                    lock (clients)
                    {
                        clients.Add(client);
                    }

                    Thread readThread = new Thread(ReadLines);
                    readThread.IsBackground = true;
                    readThread.Start(client);
                }
            }
            catch (Exception)
            {
                // Stop() ends AcceptTcpClient with an exception; the listener is gone then.
            }
        }

        private void ReadLines(object state)
        {
            TcpClient client = (TcpClient)state;
            // One Service per connection, so the device sockets it opens are reused for the
            // following lines, as the PC remote's own Service does.
            Service service = new Service();
            try
            {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
                StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));

                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // A line with fewer than two ':' is not a command and is skipped.
                    int typeEnd = line.IndexOf(':');
                    int versionEnd = typeEnd < 0 ? -1 : line.IndexOf(':', typeEnd + 1);
                    if (versionEnd < 0)
                    {
                        continue;
                    }

                    string type = line.Substring(0, typeEnd).Trim().ToLower();
                    string code = line.Substring(versionEnd + 1).Replace("[^^^^]", ":");
                    bool waitForFeedback = type.Contains("<");

                    DeviceConfig.instance.LocalEcho("[client]" + line);

                    string feedback = "";
                    try
                    {
                        feedback = ExecuteLine(service, type, code, waitForFeedback);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Socket command " + type + " failed: " + ex.Message);
                    }

                    if (waitForFeedback)
                    {
                        writer.WriteLine((feedback ?? "").TrimEnd('\r', '\n'));
                        writer.Flush();
                    }
                }
            }
            catch (Exception)
            {
                // The client closed the connection, or CloseSocket closed it.
            }
            finally
            {
                lock (clients)
                {
                    clients.Remove(client);
                }
                client.Close();
                CloseDeviceSockets(service);
            }
        }

        /// <summary>
        /// Runs one command the way buttoncommand and executeJSONButton do and returns its feedback.
        /// </summary>
        private string ExecuteLine(Service service, string type, string code, bool waitForFeedback)
        {
            service.TestCode = code;

            if (type.StartsWith("irc2"))
            {
                service.ExecuteIrc2Command(false);
                return "";
            }
            else if (type.StartsWith("ir"))
            {
                return service.ExecuteIrCommand(false, false);
            }
            else if (type.StartsWith("mac"))
            {
                // A stored macro ({macrostart}...) is expanded into one command string first, as
                // executeJSONButton does; a client sends the expanded string itself.
                if (code.Contains("{macrostart}"))
                {
                    service.TestCode = DeviceConfig.instance.xmlParser.parseMacro("", "", "", "", code, false, false, false).Replace("[~]", "[_]").Replace("[~~]", "[__]");
                }
                return service.ExecuteIrCommand(true, false);
            }
            else if (type.StartsWith("cmd"))
            {
                return service.ExecuteCommand(waitForFeedback, false);
            }
            else if (type.StartsWith("ahk"))
            {
                return service.ExecuteAHK(waitForFeedback, false);
            }
            else if (type.StartsWith("http"))
            {
                return service.ExecuteHttp(waitForFeedback, false);
            }
            else if (type.StartsWith("et"))
            {
                return service.ExecuteET(waitForFeedback, false, false, false, false);
            }
            else if (type.StartsWith("trans"))
            {
                return service.ExecuteET(waitForFeedback, false, true, false, false);
            }
            else if (type.StartsWith("gc"))
            {
                return service.ExecuteET(waitForFeedback, true, false, false, false);
            }

            return "";
        }

        /// <summary>
        /// Closes the device sockets a connection's Service opened, as the PC remote does when it
        /// closes.
        /// </summary>
        private void CloseDeviceSockets(Service service)
        {
            try
            {
                if (service.rsockDict != null && service.rsockDict.Count > 0)
                {
                    foreach (RemoteSocket r in service.rsockDict.Values)
                    {
                        r.CloseSocket();
                    }
                    service.rsockDict = null;
                }
                else if (service.rsock != null)
                {
                    service.rsock.CloseSocket();
                    service.rsock = null;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
