// Stand-in for the online services the program calls by URL: the share upload service and shared catalogue, the Global Caché IR database API, and the vendor's latest-version and help files, all on 127.0.0.1.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace OnlineServices
{
    /// <summary>
    /// The loopback server. It listens on 127.0.0.1 only and answers whatever host a request
    /// names, so the program's fixed host names reach it through the hosts file or through a
    /// proxy setting (a request line with an absolute URI). Paths:
    ///   POST /shared/UploadWebService.asmx/UploadFile   share upload (SharedCatalogue)
    ///   GET  /shared/...                                 the shared catalogue and its files
    ///   /api/...                                         the IR database (IrDatabase); point
    ///                                                    the GCIRDBBaseUrl setting at
    ///                                                    http://127.0.0.1:PORT/api/
    ///   GET  anything else                               a file under DATA-FOLDER\www, e.g.
    ///                                                    /server/version.xml, /server/help.xml
    /// CONNECT (an https tunnel through the proxy) is refused, so nothing leaves this machine.
    /// </summary>
    public class OnlineServer : IDisposable
    {
        private readonly string wwwFolder;
        private readonly IrDatabase irDatabase;
        private readonly SharedCatalogue catalogue;
        private TcpListener listener;

        public OnlineServer(string dataFolder, string storeFolder)
        {
            wwwFolder = Path.Combine(dataFolder, "www");
            irDatabase = new IrDatabase(Path.Combine(dataFolder, "gcirdb.xml"));
            catalogue = new SharedCatalogue(storeFolder);
        }

        /// <summary>
        /// The "data" folder beside this program.
        /// </summary>
        public static string DefaultDataFolder
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(OnlineServer).Assembly.Location), "data"); }
        }

        /// <summary>
        /// ONLINESERVICES_STORE, or onlineservices-store in the temp folder.
        /// </summary>
        public static string DefaultStoreFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("ONLINESERVICES_STORE");
                return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "onlineservices-store") : folder;
            }
        }

        /// <summary>
        /// The port listened on (the one chosen by the system when Start was given 0).
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// Where one line per request goes; null for none.
        /// </summary>
        public TextWriter Log { get; set; }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;

            Thread acceptThread = new Thread(acceptConnections);
            acceptThread.IsBackground = true;
            acceptThread.Name = "OnlineServices";
            acceptThread.Start(listener);
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void acceptConnections(object state)
        {
            TcpListener acceptor = (TcpListener)state;
            while (true)
            {
                TcpClient client;
                try
                {
                    client = acceptor.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // Stop closed the listener.
                    return;
                }
                ThreadPool.QueueUserWorkItem(serve, client);
            }
        }

        private void serve(object state)
        {
            using (TcpClient client = (TcpClient)state)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 30000;

                    HttpRequest request = null;
                    HttpResponse response;
                    try
                    {
                        request = HttpRequest.Read(stream);
                        if (request == null)
                        {
                            return;
                        }
                        response = route(request);
                    }
                    catch (Exception ex)
                    {
                        response = HttpResponse.Text(request == null ? 400 : 500, ex.Message);
                    }

                    response.Write(stream, request == null || request.Method != "HEAD");
                    writeLog(request, response);
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        private HttpResponse route(HttpRequest request)
        {
            if (request.Method == "CONNECT")
            {
                return HttpResponse.Text(501, "Tunnels are not offered; use http URLs that point here.");
            }
            if (request.Path.StartsWith("/api/", StringComparison.OrdinalIgnoreCase))
            {
                return irDatabase.Handle(request, request.Path.Substring(5), "http://" + request.Host + "/api/");
            }
            if (request.Path.Equals("/shared/UploadWebService.asmx/UploadFile", StringComparison.OrdinalIgnoreCase))
            {
                return catalogue.Upload(request);
            }
            if (request.Method != "GET" && request.Method != "HEAD")
            {
                return HttpResponse.Text(405, "Only GET is answered here.");
            }
            if (request.Path.Equals("/shared", StringComparison.OrdinalIgnoreCase) || request.Path.StartsWith("/shared/", StringComparison.OrdinalIgnoreCase))
            {
                return catalogue.Download(request.Path.Substring(7).Trim('/'));
            }
            return serveFile(request.Path);
        }

        /// <summary>
        /// A file of the www folder; the path may not climb out of it.
        /// </summary>
        private HttpResponse serveFile(string path)
        {
            string file = wwwFolder;
            foreach (string segment in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = Uri.UnescapeDataString(segment);
                if (name == ".." || name == "." || name.IndexOfAny(new[] { '/', '\\' }) >= 0)
                {
                    return HttpResponse.Text(404, "Not found.");
                }
                file = Path.Combine(file, name);
            }
            if (!File.Exists(file))
            {
                return HttpResponse.Text(404, "Not found.");
            }

            string extension = Path.GetExtension(file).ToLowerInvariant();
            string contentType = extension == ".xml" ? "text/xml; charset=utf-8" : extension == ".html" ? "text/html; charset=utf-8" : "application/octet-stream";
            return HttpResponse.Bytes(contentType, File.ReadAllBytes(file));
        }

        private void writeLog(HttpRequest request, HttpResponse response)
        {
            TextWriter log = Log;
            if (log != null && request != null)
            {
                lock (log)
                {
                    log.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + request.Method + " " + request.Host + request.Path + " -> " + response.Status);
                    log.Flush();
                }
            }
        }
    }
}
