// Stand-in for the Bonjour for .NET wrapper (ZeroconfService.dll): it records what would be published and withdrawn, and sends nothing.
using System;
using System.IO;

namespace ZeroconfService
{
    /// <summary>
    /// One DNS-SD service registration. Publish and Stop append a line (time, "publish" or
    /// "stop", domain, type, name, port) to the log file named by ZEROCONF_LOG (default
    /// zeroconf-publish.log in the temp folder) instead of announcing the service on the network.
    /// </summary>
    public class NetService : IDisposable
    {
        private static readonly object logLock = new object();

        private readonly string domain;
        private readonly string type;
        private readonly string name;
        private readonly int port;
        private bool published;

        public NetService(string domain, string type, string name, int port)
        {
            // An empty domain means the default one, as in DNS-SD.
            this.domain = string.IsNullOrEmpty(domain) ? "local." : domain;
            this.type = type;
            this.name = name;
            this.port = port;
        }

        /// <summary>
        /// Publishes the service. The arguments DNS-SD would refuse are refused here too: an
        /// instance name that is empty or longer than 63 bytes, a type other than
        /// "_service._tcp" or "_service._udp", or a port outside 1-65535.
        /// </summary>
        public void Publish()
        {
            if (string.IsNullOrEmpty(name) || System.Text.Encoding.UTF8.GetByteCount(name) > 63)
            {
                throw new ArgumentException("The service name must be 1 to 63 bytes long.");
            }
            string[] labels = (type ?? "").TrimEnd('.').Split('.');
            if (labels.Length != 2 || labels[0].Length < 2 || !labels[0].StartsWith("_") || (labels[1] != "_tcp" && labels[1] != "_udp"))
            {
                throw new ArgumentException("The service type must look like _service._tcp or _service._udp.");
            }
            if (port < 1 || port > 65535)
            {
                throw new ArgumentOutOfRangeException("port");
            }

            record("publish");
            published = true;
        }

        /// <summary>
        /// Withdraws a published service; nothing happens when it is not published.
        /// </summary>
        public void Stop()
        {
            if (published)
            {
                record("stop");
                published = false;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void record(string action)
        {
            string path = Environment.GetEnvironmentVariable("ZEROCONF_LOG");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Path.GetTempPath(), "zeroconf-publish.log");
            }

            lock (logLock)
            {
                File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + action + "\t" + domain + "\t" + type + "\t" + name + "\t" + port + Environment.NewLine);
            }
        }
    }
}
