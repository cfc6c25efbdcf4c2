using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace TouchControl
{
    /// <summary>
    /// Sends text datagrams to UDP event servers and iRTrans boxes.
    /// </summary>
    internal class UDPClient
    {
        /// <summary>
        /// Milliseconds SendWithResponse waits for the reply datagram.
        /// </summary>
        private const int replyTimeout = 2000;

        /// <summary>
        /// Sends one datagram and does not wait for a reply.
        /// </summary>
        internal void Send(string host, int port, string data)
        {
            using (UdpClient udpClient = Connect(host, port))
            {
                byte[] sendBytes = Encoding.UTF8.GetBytes(data);
                udpClient.Send(sendBytes, sendBytes.Length);
            }
        }

        /// <summary>
        /// Sends one datagram and returns the text of the first reply, or "" when none comes in
        /// time.
        /// </summary>
        internal string SendWithResponse(string host, int port, string data)
        {
            using (UdpClient udpClient = Connect(host, port))
            {
                byte[] sendBytes = Encoding.UTF8.GetBytes(data);
                udpClient.Send(sendBytes, sendBytes.Length);
                udpClient.Client.ReceiveTimeout = replyTimeout;
                try
                {
                    IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    byte[] reply = udpClient.Receive(ref remote);
                    return Encoding.UTF8.GetString(reply);
                }
                catch (SocketException)
                {
                    // timed out, or the host refused the datagram
                    return "";
                }
            }
        }

        /// <summary>
        /// The host is tried as an IP address first and then resolved as a name.
        /// </summary>
        private UdpClient Connect(string host, int port)
        {
            UdpClient udpClient = new UdpClient();
            try
            {
                try
                {
                    udpClient.Connect(new IPEndPoint(IPAddress.Parse(host), port));
                }
                catch (FormatException)
                {
                    udpClient.Connect(host, port);
                }
            }
            catch
            {
                udpClient.Close();
                throw;
            }
            return udpClient;
        }
    }
}
