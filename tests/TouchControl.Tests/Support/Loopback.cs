using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TouchControl.Tests
{
    /// <summary>
    /// A device on 127.0.0.1 (Global Caché box, IRTrans box, event server, ...): records what it
    /// receives and answers each received chunk with Reply(received) when that gives text.
    /// </summary>
    internal sealed class LoopbackTcp : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, read back through Port.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly StringBuilder received = new StringBuilder();
        /// <summary>
        /// Returns null by default, so nothing is sent back; it runs on the serving threads.
        /// </summary>
        internal Func<string, string> Reply = s => null;

        internal LoopbackTcp()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        internal int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>
        /// Locked because several serving threads append to the log at once.
        /// </summary>
        internal string Received { get { lock (received) { return received.ToString(); } } }

        /// <summary>Waits until the received text contains what; returns all received text.</summary>
        internal string WaitFor(string what, int timeoutMs = 10000)
        {
            TestProgram.WaitFor(() => Received.Contains(what), timeoutMs);
            return Received;
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    // A thread per connection lets several clients be served together.
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream s = client.GetStream();
                    byte[] buf = new byte[8192];
                    int n;
                    // Read returns 0 when the client closes, which ends this connection.
                    while ((n = s.Read(buf, 0, buf.Length)) > 0)
                    {
                        // Chunks follow the reads, so Reply may see one command split across calls
                        // or several joined in one.
                        string chunk = Encoding.UTF8.GetString(buf, 0, n);
                        lock (received) { received.Append(chunk); }
                        string answer = Reply(chunk);
                        if (answer != null)
                        {
                            byte[] a = Encoding.UTF8.GetBytes(answer);
                            s.Write(a, 0, a.Length);
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        public void Dispose()
        {
            // Stopping makes AcceptTcpClient throw, which ends the accept loop silently;
            // connections already open go on until their client closes.
            listener.Stop();
        }
    }

    /// <summary>An HTTP server on 127.0.0.1 that records each request and answers Body.</summary>
    internal sealed class LoopbackHttp : IDisposable
    {
        internal sealed class Request
        {
            internal string Method, Url, Body, Authorization;
            internal System.Collections.Specialized.NameValueCollection Headers;
        }

        private readonly HttpListener listener = new HttpListener();
        internal readonly List<Request> Requests = new List<Request>();
        internal string Body = "ok";
        internal int Port;

        internal LoopbackHttp()
        {
            Port = TestProgram.FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        internal Request WaitForRequest(int timeoutMs = 10000)
        {
            TestProgram.WaitFor(() => { lock (Requests) return Requests.Count > 0; }, timeoutMs);
            // Returns the most recent request, not the first one.
            lock (Requests) return Requests[Requests.Count - 1];
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext c = listener.GetContext();
                    Request r = new Request { Method = c.Request.HttpMethod, Url = c.Request.Url.PathAndQuery, Headers = c.Request.Headers, Authorization = c.Request.Headers["Authorization"] };
                    using (StreamReader sr = new StreamReader(c.Request.InputStream))
                    {
                        r.Body = sr.ReadToEnd();
                    }
                    lock (Requests) Requests.Add(r);
                    // Body is read for each request, so a test may change the answer between
                    // requests.
                    byte[] b = Encoding.UTF8.GetBytes(Body);
                    c.Response.ContentLength64 = b.Length;
                    c.Response.OutputStream.Write(b, 0, b.Length);
                    c.Response.Close();
                }
            }
            catch (Exception) { }
        }

        public void Dispose()
        {
            // Any exception from Stop is ignored.
            try { listener.Stop(); } catch (Exception) { }
        }
    }
}
