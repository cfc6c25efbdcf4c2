/*
 * Keeps one TCP connection to a remote endpoint and sends text or byte commands over it; the host
 * and port come from the constructor or from the "event" entry of the device configuration.
 * OpenSocket connects on demand with a five-second limit per attempt, first treating the host as
 * an IP address and then as a host name, and every SendRemoteEvent overload ends up in the
 * four-argument one, which reopens the connection if it has dropped. Before writing, that method
 * turns escape sequences and "0x:" hex or "\x" forms into bytes and can echo them to a local form.
 * For commands that expect a reply it reads until a carriage return (isGC) or until the stream
 * runs dry, honouring an optional wait, length and terminator that the seven-argument overload
 * places in shared fields. startReading loops on the same stream and rebroadcasts each received
 * block as a UDP datagram on port 8852, and CloseSocket releases both the stream and the client.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Collections;
using System.Net;

namespace TouchControl
{
    /// <summary>
    /// Contains the socket stuff we use a lot
    /// </summary>
    internal class RemoteSocket
    {
        /// <summary>
        /// The one connection used by OpenSocket, both send and read paths, and CloseSocket;
        /// OpenSocket replaces it whenever it is missing or not connected, and it is null before
        /// the first open and after a successful CloseSocket.
        /// </summary>
        private TcpClient tcpClient;
        /// <summary>
        /// Stream of tcpClient, assigned only when a connect succeeds; isReadable, startReading and
        /// getReader use it directly, so they need OpenSocket to have succeeded first or they hit a
        /// null reference.
        /// </summary>
        private NetworkStream socketForRemote;
        private string myHost;
        /// <summary>
        /// Kept as text and converted with Convert.ToInt32 at each connect attempt, so a
        /// non-numeric value fails there rather than here.
        /// </summary>
        private string myPort;
        /// <summary>
        /// Seconds to sleep after the next write before any reply is read; the send method clears
        /// it right after sleeping.
        /// </summary>
        private int scriptWait = 0;
        /// <summary>
        /// Minimum reply length the readers must reach before they may stop; -1, or any value of
        /// zero or less, means no minimum.
        /// </summary>
        private int scriptLen = -1;
        /// <summary>
        /// Text the reply must contain before reading may stop; empty means no terminator is
        /// required.
        /// </summary>
        private string scriptTerm = "";

        /// <summary>
        /// Instantiates a new instance of RemoteSocket.
        /// </summary>
        public RemoteSocket(string host, string port)
        {
            myHost = host;
            myPort = port;
        }

        /// <summary>
        /// Instantiates a new instance of RemoteSocket.
        /// </summary>
        public RemoteSocket()
        {
            // Elements 1 and 2 of the array returned for "event" are taken as host and port; the
            // lookup runs once for each.
            myHost = DeviceConfig.instance.xmlParser.XmlGetDefaultIPServerForType("event")[1];
            myPort = DeviceConfig.instance.xmlParser.XmlGetDefaultIPServerForType("event")[2];
        }

        /// <summary>
        /// Opens TCP socket for remote.
        /// </summary>
        /// <param name="alert">show alert on fail</param>
        /// <param name="isGC">if true then is GC socket</param>
        /// <returns>success</returns>
        internal bool OpenSocket(bool alert, bool isGC, bool test)
        {
            // The outer and inner catch blocks treat errors the same way: rethrow when test is
            // true, otherwise report failure by returning false.
            try
            {
                // A client that is still connected is reused as-is, so repeated calls do not
                // reconnect; any error raised while checking it is ignored and leads to a fresh
                // connect.
                if (null != tcpClient)
                {
                    try
                    {
                        if (tcpClient.Connected)
                            return true;
                    }
                    catch { }
                }

                try
                {
                    // Each fresh client turns off send coalescing so short commands go out at
                    // once, and gets 10-second send and receive timeouts.
                    tcpClient = null;
                    tcpClient = new TcpClient();
                    tcpClient.NoDelay = true;
                    tcpClient.ReceiveTimeout = 10000;
                    tcpClient.SendTimeout = 10000;
                    tcpClient.Client.ExclusiveAddressUse = false;

                    try
                    {
                        // IPAddress.Parse throws FormatException for a host name and a timeout
                        // throws ApplicationException; both fall into the catch below, which
                        // retries with the host string. A dotted IPv4 literal connects here, a
                        // name connects through the second attempt.
                        IAsyncResult connectResults = tcpClient.BeginConnect(IPAddress.Parse(myHost), Convert.ToInt32(myPort), null, null);

                        // WaitOne only bounds the wait at 5000 ms; a refused connection also
                        // completes it, which is why Connected is checked after both attempts.
                        if (!connectResults.AsyncWaitHandle.WaitOne(5000, true))
                        {
                            // The connection failed because our TcpClient didn't connect in the alotted time.
                            tcpClient.Close();
                            throw new ApplicationException("Timeout opening connection.");
                        }
                    }
                    catch
                    {
                        try
                        {
                            // The second attempt passes the host as a string so names are
                            // resolved; it also runs after a timeout on the literal-address
                            // attempt, so an unresponsive host costs two 5-second waits.
                            tcpClient = new TcpClient();
                            tcpClient.NoDelay = true;
                            tcpClient.ReceiveTimeout = 10000;
                            tcpClient.SendTimeout = 10000;
                            tcpClient.Client.ExclusiveAddressUse = false;
                            IAsyncResult connectResults = tcpClient.BeginConnect(myHost, Convert.ToInt32(myPort), null, null);

                            if (!connectResults.AsyncWaitHandle.WaitOne(5000, true))
                            {
                                // The connection failed because our TcpClient didn't connect in the alotted time.
                                tcpClient.Close();
                                throw new ApplicationException("Timeout opening connection.");
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure of the second attempt reaches the catch below, which
                            // rethrows or returns false depending on test.
                            throw ex;
                        }
                    }

                    // A completed wait does not mean success; when Connected is still false the
                    // client is closed and the stream cleared so later sends know to reopen.
                    if (tcpClient.Connected)
                    {
                        socketForRemote = tcpClient.GetStream();

                        return true;
                    }
                    else
                    {
                        tcpClient.Close();
                        socketForRemote = null;
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // With test false every failure becomes a plain false, so callers that ignore
                    // the result, such as SendRemoteEvent, learn of it only through the Connected
                    // check that follows.
                    if (test)
                        throw ex;
                    else
                        return false;
                }

            }
            catch (Exception ex)
            {
                if (test)
                    throw ex;
                else
                    return false;
            }
        }

        /// <summary>
        /// Throws NullReferenceException if no connection has been opened yet, because
        /// socketForRemote is only assigned after a successful connect.
        /// </summary>
        internal bool isReadable()
        {
            return socketForRemote.CanRead;
        }

        /// <summary>
        /// Sends (local) remote event to remote server.
        /// </summary>
        /// <param name="remoteEvent">remote event</param>
        /// <param name="waitForFeedback">wait for remote feedback</param>
        internal string SendRemoteEvent(string remoteEvent, bool waitForFeedback)
        {
            // Sends with neither isGC nor isTrans, using whatever wait, length and terminator are
            // currently held in the fields.
            return SendRemoteEvent(remoteEvent, waitForFeedback, false, false);
        }

        /// <summary>
        /// Sends (local) remote event to remote server.
        /// </summary>
        /// <param name="remoteEvent">remote event</param>
        /// <param name="waitForFeedback">wait for remote feedback</param>
        /// <param name="isGC">if true then is GC event</param>
        /// <returns>GC feedback</returns>
        internal string SendRemoteEvent(string remoteEvent, bool waitForFeedback, bool isGC, bool isTrans, int fbLen, string fbTerm, int waitTime)
        {
            // The wait, length and terminator apply to this send only. Zero, negative or empty
            // arguments mean none.
            if (waitTime > 0) scriptWait = waitTime;
            // Example: fbLen 10 and fbTerm "OK" keep the read going until at least 10 units are
            // collected and "OK" has appeared.
            if (fbLen > 0) scriptLen = fbLen;
            if (fbTerm != "") scriptTerm = fbTerm;
            string reply = SendRemoteEvent(remoteEvent, waitForFeedback, isGC, isTrans);
            // scriptWait is not reset here because the inner send clears it after sleeping.
            scriptLen = -1;
            scriptTerm = "";
            return reply;
        }

        /// <summary>
        /// Blocks the calling thread until the connection check in the loop fails.
        /// </summary>
        internal void startReading()
        {
            // Datagrams go to the limited broadcast address on port 8852; EnableBroadcast is
            // required or the socket refuses broadcast sends.
            IPEndPoint ep = new IPEndPoint(IPAddress.Broadcast, 8852);
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            s.EnableBroadcast = true;

            while ((tcpClient != null) && (tcpClient.Client != null) && (tcpClient.Connected))
            {
                string response = "";
                // -1 disables the read timeout, so waiting for the next block never ends in a
                // timeout exception.
                socketForRemote.ReadTimeout = -1;
                StreamReader responseReader = null;
                // leaveOpen true lets this reader be closed on every pass without closing the
                // network stream.
                responseReader = new StreamReader(socketForRemote, Encoding.UTF7, true, 1024, true);
                StringBuilder hexString = new StringBuilder();
                ArrayList rbytes = new ArrayList();
                int rchr = -1;
                rchr = responseReader.Read();

                // Collection stops when Read returns -1 at end of stream or returns a NUL
                // character, since the test is greater than zero.
                while (rchr > 0)
                {
                    // Each character is narrowed to one byte, and '+' is stored as "+-" because in
                    // UTF-7 a bare '+' opens an encoded run while "+-" decodes to a literal '+'.
                    // Example: received "a+b" is stored as a,+,-,b and decodes back to "a+b".
                    if (rchr == '+')
                    {
                        rbytes.Add((byte)rchr);
                        rbytes.Add((byte)'-');
                    }
                    else
                    {
                        rbytes.Add((byte)rchr);
                    }

                    hexString.Append((String.Format("{0:X}", rchr).Length == 1 ? "0" : "") + String.Format("{0:X}", rchr));
                    rchr = responseReader.Read();
                }

                response = Encoding.UTF7.GetString((byte[])rbytes.ToArray(typeof(byte)));

                responseReader.Close();
                responseReader = null;
                socketForRemote.Flush();

                // Encoding.ASCII replaces characters outside ASCII with '?' in the datagram.
                byte[] data = Encoding.ASCII.GetBytes(response);
                s.SendTo(data, data.Length, SocketFlags.None, ep);
            }
            // Reached only once the connection check fails; the UDP socket is released here.
            s.Close();
            s.Dispose();
            s = null;
        }

        /// <summary>
        /// Sends (local) remote event to remote server.
        /// </summary>
        /// <param name="remoteEvent">remote event</param>
        /// <param name="waitForFeedback">wait for remote feedback</param>
        /// <param name="isGC">if true then is GC event</param>
        /// <returns>GC feedback</returns>
        internal string SendRemoteEvent(string remoteEvent, bool waitForFeedback, bool isGC, bool isTrans)
        {
            // Unescapes typed sequences: backslash-n becomes a newline, while a doubled backslash
            // before n is first parked as "[\]n" and then restored as literal backslash-n.
            // Example: a\nb becomes a, newline, b, but a\\nb becomes the text a\nb. The r and t
            // lines below work the same way.
            if (remoteEvent.Contains("\\n"))
                remoteEvent = remoteEvent.Replace("\\\\n", "[\\]n").Replace("\\n", "\n").Replace("[\\]n", "\\n");
            if (remoteEvent.Contains("\\r"))
                remoteEvent = remoteEvent.Replace("\\\\r", "[\\]r").Replace("\\r", "\r").Replace("[\\]r", "\\r");
            if (remoteEvent.Contains("\\t"))
                remoteEvent = remoteEvent.Replace("\\\\t", "[\\]t").Replace("\\t", "\t").Replace("[\\]t", "\\t");

            string retString = "";

            try
            {
                // Reopens with test false, so a failed open shows up only as the "Not connected"
                // exception thrown further down.
                if ((null == tcpClient) || (null == tcpClient.Client) || !tcpClient.Connected || !tcpClient.Client.Connected)
                    OpenSocket(false, isGC, false);

                // If the client or its socket is null after the open attempt, nothing is sent and
                // an empty string is returned.
                if ((null != tcpClient) && (null != tcpClient.Client))
                {
                    if (tcpClient.Connected)
                    {
                        // When the stream is not writable nothing is sent and the result stays
                        // empty.
                        if (socketForRemote.CanWrite)
                        {
                            Byte[] remote;

                            // The three mode branches encode the same way; the mode only changes
                            // the echo tag, the error text and how a reply is read.
                            if (isGC)
                            {
                                // Hex form: a "0x:" prefix in any case and no \x escape; the
                                // trimmed rest is read as hex pairs. Odd length returns "" without
                                // sending, and a non-hex pair throws FormatException, which
                                // reaches the caller. Example: "0x: 0D0A" sends bytes 0x0D and
                                // 0x0A.
                                if (remoteEvent.ToLower().StartsWith("0x:") && (!remoteEvent.ToLower().Contains("\\x")))
                                {
                                    //*** not escaped - from LIRC
                                    //sendir,1:1,12,34340,1,1,16,16,...

                                    if ((remoteEvent.Substring(3).Trim().Length % 2) == 0)
                                    {
                                        // remoteEvent now holds only the hex digits, which matters
                                        // for the reply-prefix check further down.
                                        remoteEvent = remoteEvent.Substring(3).Trim();
                                        int NumberChars = remoteEvent.Length;
                                        remote = new byte[NumberChars / 2];
                                        for (int n = 0; n < NumberChars; n += 2)
                                            remote[n / 2] = Convert.ToByte(remoteEvent.Substring(n, 2), 16);
                                    }
                                    else
                                        return "";
                                }
                                else if ((remoteEvent.ToLower().StartsWith("0x:") && remoteEvent.ToLower().Contains("\\x")) || (remoteEvent.ToLower().Contains("\\x") && !remoteEvent.ToLower().Contains("\\\\x")))
                                {
                                    //*** escaped
                                    //sendir,1:3,325,04F904FC,1,1,\x01\x02\xF9\x04\xFC...

                                    if (remoteEvent.ToLower().StartsWith("0x:"))
                                        remoteEvent = remoteEvent.Substring(3).Trim();

                                    // Escaped form, chosen when \x appears with a "0x:" prefix, or
                                    // when \x appears and no doubled backslash before x does;
                                    // anything else is plain text. After each \x the next two
                                    // characters are copied as hex, and every other character adds
                                    // its code as two lowercase hex digits. Example: "A\x0D"
                                    // builds "410D", giving bytes 0x41 and 0x0D.
                                    string cbixBytes = "";
                                    for (int i = 0; i < remoteEvent.Trim().Length; i++)
                                    {
                                        if (i + 1 < remoteEvent.Length && remoteEvent.Substring(i, 2) == "\\x")
                                        {
                                            cbixBytes += remoteEvent.Substring(i + 2, 2);
                                            // With the loop increment this skips all four
                                            // characters of the escape; a \x with fewer than two
                                            // characters after it throws
                                            // ArgumentOutOfRangeException.
                                            i = i + 3;
                                        }
                                        else
                                        {
                                            int nChar = remoteEvent[i];
                                            cbixBytes += string.Format("{0:x2}", Convert.ToUInt32(nChar.ToString()));
                                        }
                                    }

                                    // Each pair of hex digits becomes one byte.
                                    remote = new byte[cbixBytes.Length / 2];
                                    for (int n = 0; n < cbixBytes.Length; n += 2)
                                        remote[n / 2] = Convert.ToByte(cbixBytes.Substring(n, 2), 16);
                                }
                                else
                                {
                                    //*** plain text
                                    //sendir,1:1,1,36091,1,1,342,n72,17,..

                                    remote = System.Text.Encoding.UTF8.GetBytes(remoteEvent);
                                }
                            }
                            else if (isTrans)
                            {
                                // Same three encodings as the isGC branch above.
                                if (remoteEvent.ToLower().StartsWith("0x:") && (!remoteEvent.ToLower().Contains("\\x")))
                                {
                                    //*** not escaped - from LIRC
                                    //Hello,1,7,40000,562,1687,1687,1687,562,562,1687,562,562,562,1687,562,562,1687,1687,1687,562,562,562,1687,1687,1687,1687,1687,562,562
                                    if ((remoteEvent.Substring(3).Trim().Length % 2) == 0)
                                    {
                                        remoteEvent = remoteEvent.Substring(3).Trim();
                                        int NumberChars = remoteEvent.Length;
                                        remote = new byte[NumberChars / 2];
                                        for (int n = 0; n < NumberChars; n += 2)
                                            remote[n / 2] = Convert.ToByte(remoteEvent.Substring(n, 2), 16);
                                    }
                                    else
                                        return "";
                                }
                                else if ((remoteEvent.ToLower().StartsWith("0x:") && remoteEvent.ToLower().Contains("\\x")) || (remoteEvent.ToLower().Contains("\\x") && !remoteEvent.ToLower().Contains("\\\\x")))
                                {
                                    //*** escaped
                                    //Hello,1,7,40000,562,1687,1687,1687,562,562,1687,562,562,562,1687,562,562,1687,1687,1687,562,562,562,1687,1687,1687,1687,1687,562,562
                                    if (remoteEvent.ToLower().StartsWith("0x:"))
                                        remoteEvent = remoteEvent.Substring(3).Trim();

                                    string cbixBytes = "";
                                    for (int i = 0; i < remoteEvent.Trim().Length; i++)
                                    {
                                        if (i + 1 < remoteEvent.Length && remoteEvent.Substring(i, 2) == "\\x")
                                        {
                                            cbixBytes += remoteEvent.Substring(i + 2, 2);
                                            i = i + 3;
                                        }
                                        else
                                        {
                                            int nChar = remoteEvent[i];
                                            cbixBytes += string.Format("{0:x2}", Convert.ToUInt32(nChar.ToString()));
                                        }
                                    }

                                    remote = new byte[cbixBytes.Length / 2];
                                    for (int n = 0; n < cbixBytes.Length; n += 2)
                                        remote[n / 2] = Convert.ToByte(cbixBytes.Substring(n, 2), 16);
                                }
                                else
                                {
                                    //*** plain text
                                    //Hello,1,7,40000,562,1687,1687,1687,562,562,1687,562,562,562,1687,562,562,1687,1687,1687,562,562,562,1687,1687,1687,1687,1687,562,562
                                    remote = System.Text.Encoding.UTF8.GetBytes(remoteEvent);
                                }

                            }
                            else
                            {
                                // Same three encodings again, for events sent with neither flag.
                                if (remoteEvent.ToLower().StartsWith("0x:") && (!remoteEvent.ToLower().Contains("\\x")))
                                {
                                    //*** not escaped - from LIRC
                                    //sendir,1:1,12,34340,1,1,16,16,...

                                    if ((remoteEvent.Substring(3).Trim().Length % 2) == 0)
                                    {
                                        remoteEvent = remoteEvent.Substring(3).Trim();
                                        int NumberChars = remoteEvent.Length;
                                        remote = new byte[NumberChars / 2];
                                        for (int n = 0; n < NumberChars; n += 2)
                                            remote[n / 2] = Convert.ToByte(remoteEvent.Substring(n, 2), 16);
                                    }
                                    else
                                        return "";
                                }
                                else if ((remoteEvent.ToLower().StartsWith("0x:") && remoteEvent.ToLower().Contains("\\x")) || (remoteEvent.ToLower().Contains("\\x") && !remoteEvent.ToLower().Contains("\\\\x")))
                                {
                                    //*** escaped
                                    //sendir,1:3,325,04F904FC,1,1,\x01\x02\xF9\x04\xFC...

                                    if (remoteEvent.ToLower().StartsWith("0x:"))
                                        remoteEvent = remoteEvent.Substring(3).Trim();

                                    string cbixBytes = "";
                                    for (int i = 0; i < remoteEvent.Trim().Length; i++)
                                    {
                                        if (i + 1 < remoteEvent.Length && remoteEvent.Substring(i, 2) == "\\x")
                                        {
                                            cbixBytes += remoteEvent.Substring(i + 2, 2);
                                            i = i + 3;
                                        }
                                        else
                                        {
                                            int nChar = remoteEvent[i];
                                            cbixBytes += string.Format("{0:x2}", Convert.ToUInt32(nChar.ToString()));
                                        }
                                    }

                                    remote = new byte[cbixBytes.Length / 2];
                                    for (int n = 0; n < cbixBytes.Length; n += 2)
                                        remote[n / 2] = Convert.ToByte(cbixBytes.Substring(n, 2), 16);
                                }
                                else
                                {
                                    //*** plain text
                                    //sendir,1:1,1,36091,1,1,342,n72,17,..

                                    remote = System.Text.Encoding.UTF8.GetBytes(remoteEvent);
                                }
                            }

                            try
                            {
                                // The echo line starts with a tag, "gc", "trans" or "et", plus "<"
                                // when a reply is awaited, then the bytes decoded as UTF-8, e.g.
                                // "[et<]hello". Echo failures show a message box but do not stop
                                // the send.
                                if ((Properties.Settings.Default.LocalEcho) && (DeviceConfig.instance.localEchoForm != null))
                                    DeviceConfig.instance.localEchoForm.WriteString("[" + (isGC ? "gc" : (isTrans ? "trans" : "et")) + (waitForFeedback == true ? "<" : "") + "]" + System.Text.Encoding.UTF8.GetString(remote));
                            }
                            catch (Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            socketForRemote.Write(remote, 0, remote.Length);

                            // The pause happens once, between the write and any read, because
                            // scriptWait is cleared right after.
                            if (scriptWait > 0)
                            {
                                Thread.Sleep(scriptWait * 1000);
                                scriptWait = 0;
                            }

                            // Every mode gets a 5-second read timeout; a read that blocks longer
                            // throws, and unless the message mentions a forcibly closed connection
                            // the exception reaches the caller.
                            if (isGC)
                                socketForRemote.ReadTimeout = 5000;
                            else if (isTrans)
                                socketForRemote.ReadTimeout = 5000;
                            else
                                socketForRemote.ReadTimeout = 5000;

                            // A criterion counts as already met when it was not requested: length
                            // zero or less, or an empty terminator.
                            bool scriptLenOK = (scriptLen > 0 ? false : true);
                            bool scriptTermOK = (scriptTerm != "" ? false : true);

                            // A reply is read when waitForFeedback is set, or in isGC mode when
                            // the text starts with sendir, setstate or getstate in any case. The
                            // text tested is remoteEvent after encoding, so a "0x:" hex command,
                            // now only hex digits, needs waitForFeedback for its reply to be read.
                            if ((isGC && (remoteEvent.ToLower().StartsWith("sendir,") || remoteEvent.ToLower().StartsWith("setstate,") || remoteEvent.ToLower().StartsWith("getstate,"))) || waitForFeedback == true)
                            {
                                StreamReader responseReader = null;

                                if (isGC)
                                {
                                    // leaveOpen true keeps the network stream open when this
                                    // reader is closed below.
                                    responseReader = new StreamReader(socketForRemote, System.Text.Encoding.UTF8, true, 1024, true);
                                    StringBuilder response = new StringBuilder();
                                    StringBuilder hexString = new StringBuilder();

                                    int rchr = -1;

                                    // Stops at a carriage return only when length and terminator
                                    // are both satisfied; a CR seen earlier is dropped and reading
                                    // continues. End of stream (-1) stops at once.
                                    while ((rchr != 13) || (scriptLenOK == false || scriptTermOK == false))
                                    {
                                        rchr = responseReader.Read();
                                        if (rchr == -1)
                                            break;

                                        if (rchr != 13)
                                        {
                                            // A NUL is stored as the two characters backslash and
                                            // 0, so it counts as two toward the length.
                                            if (rchr == 0)
                                                response.Append("\\0");
                                            else
                                                response.Append((char)rchr);
                                            hexString.Append((String.Format("{0:X}", rchr).Length == 1 ? "0" : "") + String.Format("{0:X}", rchr));
                                            // Length counts characters in the response so far, and
                                            // the terminator is searched across the whole response
                                            // so far.
                                            if ((scriptLenOK == false) && (response.Length >= scriptLen))
                                                scriptLenOK = true;
                                            if ((scriptTermOK == false) && response.ToString().Contains(scriptTerm))
                                                scriptTermOK = true;
                                        }
                                    }

                                    // The CR is put back once at the end, so a device reply "OK\r"
                                    // returns "OK\r", even when the read ended at end of stream.
                                    response.Append('\r');
                                    retString = response.ToString();
                                }
                                else if (isTrans)
                                {
                                    responseReader = new StreamReader(socketForRemote, System.Text.Encoding.UTF8, true, 1024, true);
                                    StringBuilder hexString = new StringBuilder();
                                    ArrayList rbytes = new ArrayList();
                                    int rchr = -1;

                                    // Continues while Peek shows more characters or while a
                                    // requested length or terminator is still missing; Read
                                    // returning -1 ends it in any case.
                                    while ((responseReader.Peek() >= 0) || (scriptLenOK == false || scriptTermOK == false))
                                    {
                                        rchr = responseReader.Read();
                                        if (rchr == -1)
                                            break;

                                        // The same '+' to "+-" byte handling as startReading, so
                                        // the UTF-7 decoding below keeps '+' literal; each
                                        // character is narrowed to one byte.
                                        if (rchr == '+')
                                        {
                                            rbytes.Add((byte)rchr);
                                            rbytes.Add((byte)'-');
                                        }
                                        else
                                        {
                                            rbytes.Add((byte)rchr);
                                        }

                                        hexString.Append((String.Format("{0:X}", rchr).Length == 1 ? "0" : "") + String.Format("{0:X}", rchr));
                                        // Length counts stored bytes, where each '+' counts twice;
                                        // e.g. the reply "1+1" reaches a count of 4.
                                        if ((scriptLenOK == false) && (rbytes.Count >= scriptLen))
                                            scriptLenOK = true;
                                        // The terminator test decodes the whole byte list again
                                        // for each character read.
                                        if ((scriptTermOK == false) && System.Text.Encoding.UTF7.GetString((byte[])rbytes.ToArray(typeof(byte))).Contains(scriptTerm))
                                            scriptTermOK = true;
                                    }

                                    // The result is decoded as UTF-7 although this reader decoded
                                    // the stream as UTF-8.
                                    retString = System.Text.Encoding.UTF7.GetString((byte[])rbytes.ToArray(typeof(byte)));
                                }
                                else
                                {
                                    // Unlike the isTrans branch, this reader itself decodes the
                                    // stream as UTF-7.
                                    responseReader = new StreamReader(socketForRemote, System.Text.Encoding.UTF7, true, 1024, true);
                                    StringBuilder hexString = new StringBuilder();
                                    ArrayList rbytes = new ArrayList();
                                    int rchr = -1;

                                    while ((responseReader.Peek() >= 0) || (scriptLenOK == false || scriptTermOK == false))
                                    {
                                        rchr = responseReader.Read();
                                        if (rchr == -1)
                                            break;

                                        if (rchr == '+')
                                        {
                                            rbytes.Add((byte)rchr);
                                            rbytes.Add((byte)'-');
                                        }
                                        else
                                        {
                                            rbytes.Add((byte)rchr);
                                        }

                                        hexString.Append((String.Format("{0:X}", rchr).Length == 1 ? "0" : "") + String.Format("{0:X}", rchr));
                                        if ((scriptLenOK == false) && (rbytes.Count >= scriptLen))
                                            scriptLenOK = true;
                                        if ((scriptTermOK == false) && System.Text.Encoding.UTF7.GetString((byte[])rbytes.ToArray(typeof(byte))).Contains(scriptTerm))
                                            scriptTermOK = true;
                                    }

                                    retString = System.Text.Encoding.UTF7.GetString((byte[])rbytes.ToArray(typeof(byte)));
                                }

                                // Closing the reader drops its internal buffer but, because of
                                // leaveOpen, not the network stream.
                                responseReader.Close();
                                responseReader = null;
                            }

                            socketForRemote.Flush();
                        }
                    }
                    else
                    {
                        // The message depends on the mode, and the exception passes through the
                        // catch below to the caller.
                        Exception ex;
                        if (isGC)
                            ex = new System.Exception("Not connected to GC device");
                        else if (isTrans)
                            ex = new System.Exception("Not connected to iRTrans device");
                        else
                            ex = new System.Exception("Not connected to remote server");

                        throw ex;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only errors whose message mentions a connection forcibly closed by the remote
                // host are swallowed; the method then returns retString, which is empty unless the
                // read had already finished. All other errors are rethrown.
                if (!ex.Message.Contains("forcibly closed by the remote host"))
                    throw ex;
            }

            return retString;
        }

        /// <summary>
        /// Get reader for remote.
        /// </summary>
        /// <returns>reader</returns>
        internal StreamReader getReader()
        {
            // Uses StreamReader defaults, UTF-8 and no leaveOpen, so closing this reader also
            // closes the network stream.
            return new StreamReader(socketForRemote);
        }

        /// <summary>
        /// Closes TCP socket for remote.
        /// </summary>
        internal void CloseSocket()
        {
            // Errors while closing are ignored; the two fields are set to null only when both
            // Close calls succeed.
            try
            {
                socketForRemote.Close();
                tcpClient.Close();
                socketForRemote = null;
                tcpClient = null;
            }
            catch { }
        }
    }
}
