using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TouchControl
{
    /// <summary>
    /// Relays to the clients what is sent to this server by UDP. Every datagram received on the
    /// HTTP port (Settings.HostPort, UDP) is broadcast on port 8850, where the clients listen
    /// for the text that /udpserver relays from HTTP. The HTTP port may not be 8850 or 8851, so
    /// the relay never receives its own broadcasts or the received-IR broadcasts (8851). It runs
    /// until DeviceConfig.stopUdpServer is set.
    /// </summary>
    internal class UDPServer
    {
        internal void Start()
        {
            DeviceConfig.instance.stopUdpServer = false;
            Thread serverThread = new Thread(Relay);
            serverThread.IsBackground = true;
            serverThread.Start();
        }

        private void Relay()
        {
            UdpClient server = null;
            UdpClient relay = null;
            try
            {
                server = new UdpClient(new IPEndPoint(IPAddress.Any, Convert.ToInt32(Properties.Settings.Default.HostPort)));
                // The receive wakes up every second, so a set stopUdpServer is seen.
                server.Client.ReceiveTimeout = 1000;
                relay = new UdpClient();
                relay.EnableBroadcast = true;
                IPEndPoint clients = new IPEndPoint(IPAddress.Broadcast, 8850);

                while (!DeviceConfig.instance.stopUdpServer)
                {
                    IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                    byte[] data;
                    try
                    {
                        data = server.Receive(ref sender);
                    }
                    catch (SocketException ex)
                    {
                        if (ex.SocketErrorCode == SocketError.TimedOut || ex.SocketErrorCode == SocketError.WouldBlock || ex.SocketErrorCode == SocketError.ConnectionReset)
                        {
                            continue;
                        }
                        throw;
                    }

                    if (data.Length == 0)
                    {
                        continue;
                    }

                    try
                    {
                        relay.Send(data, data.Length, clients);
                    }
                    catch (SocketException ex)
                    {
                        Console.WriteLine("UDP relay failed: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("UDP server stopped: " + ex.Message);
            }
            finally
            {
                if (server != null)
                {
                    server.Close();
                }
                if (relay != null)
                {
                    relay.Close();
                }
            }
        }
    }
}
