// Stand-in for the share upload service and the shared catalogue: it keeps what the program uploads and serves it back for download.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace OnlineServices
{
    /// <summary>
    /// Shared activities and devices, both zip archives as the program uploads them (a device's
    /// holds its NAME_tcdevice_TICKS.xml), kept as STORE-FOLDER\TYPE\PUBLISHER\NAME.zip, with
    /// publisher and name escaped as in a URL.
    /// A publisher that uploads a name again replaces its earlier upload.
    /// </summary>
    internal class SharedCatalogue
    {
        private readonly string storeFolder;
        private readonly object storeLock = new object();

        public SharedCatalogue(string storeFolder)
        {
            this.storeFolder = storeFolder;
        }

        /// <summary>
        /// The upload the program POSTs: the file is the body, and the headers
        /// x-touchcontrol_type ("activities" or "devices"), x-touchcontrol_name and
        /// x-touchcontrol_publisher say what it is. 200 for a new share, 201 when it replaced the
        /// publisher's earlier share of the same name, 400 with the reason otherwise.
        /// </summary>
        public HttpResponse Upload(HttpRequest request)
        {
            if (request.Method != "POST")
            {
                return HttpResponse.Text(405, "Uploads are POSTed.");
            }

            string type = request.Header("x-touchcontrol_type");
            string name = request.Header("x-touchcontrol_name");
            string publisher = request.Header("x-touchcontrol_publisher");
            if (string.IsNullOrEmpty(type) || string.IsNullOrEmpty(name) || string.IsNullOrEmpty(publisher))
            {
                return HttpResponse.Text(400, "The x-touchcontrol_type, x-touchcontrol_name and x-touchcontrol_publisher headers are required.");
            }

            if (type != "activities" && type != "devices")
            {
                return HttpResponse.Text(400, "Unknown share type \"" + type + "\".");
            }
            if (request.Body.Length < 4 || request.Body[0] != 'P' || request.Body[1] != 'K' || request.Body[2] != 3 || request.Body[3] != 4)
            {
                return HttpResponse.Text(400, "A share is uploaded as a zip archive.");
            }
            string extension = ".zip";

            string folder = Path.Combine(storeFolder, type, Uri.EscapeDataString(publisher));
            string file = Path.Combine(folder, Uri.EscapeDataString(name) + extension);
            lock (storeLock)
            {
                Directory.CreateDirectory(folder);
                bool replaced = File.Exists(file);
                File.WriteAllBytes(file, request.Body);
                return replaced ? HttpResponse.Text(201, "Replaced the earlier share of \"" + name + "\".") : HttpResponse.Text(200, "Shared \"" + name + "\".");
            }
        }

        /// <summary>
        /// "" lists everything shared, "TYPE" the shares of one type, "TYPE/PUBLISHER/FILE" is the
        /// file itself (the program's File > Import reads both kinds).
        /// </summary>
        public HttpResponse Download(string path)
        {
            string[] segments = path.Length == 0 ? new string[0] : path.Split('/');
            for (int i = 0; i < segments.Length; i++)
            {
                segments[i] = Uri.UnescapeDataString(segments[i]);
                if (segments[i].Length == 0 || segments[i] == "." || segments[i] == ".." || segments[i].IndexOfAny(new[] { '/', '\\' }) >= 0)
                {
                    return HttpResponse.Text(404, "Not found.");
                }
            }

            lock (storeLock)
            {
                if (segments.Length == 3)
                {
                    string file = Path.Combine(storeFolder, segments[0], segments[1], segments[2]);
                    if (!File.Exists(file))
                    {
                        return HttpResponse.Text(404, "Not found.");
                    }
                    HttpResponse response = HttpResponse.Bytes(file.EndsWith(".zip") ? "application/zip" : "text/xml; charset=utf-8", File.ReadAllBytes(file));
                    response.Headers["Content-Disposition"] = "attachment; filename=\"" + Uri.UnescapeDataString(Path.GetFileNameWithoutExtension(file)) + Path.GetExtension(file) + "\"";
                    return response;
                }
                if (segments.Length > 1)
                {
                    return HttpResponse.Text(404, "Not found.");
                }

                StringBuilder page = new StringBuilder("<html><head><title>Shared catalogue</title></head><body>");
                foreach (string type in segments.Length == 1 ? segments : new[] { "activities", "devices" })
                {
                    page.Append("<h2>").Append(WebUtility.HtmlEncode(type)).Append("</h2><ul>");
                    string typeFolder = Path.Combine(storeFolder, type);
                    if (Directory.Exists(typeFolder))
                    {
                        foreach (string publisherFolder in Directory.GetDirectories(typeFolder))
                        {
                            foreach (string file in Directory.GetFiles(publisherFolder))
                            {
                                string href = "/shared/" + Uri.EscapeDataString(type) + "/" + Uri.EscapeDataString(Path.GetFileName(publisherFolder)) + "/" + Uri.EscapeDataString(Path.GetFileName(file));
                                page.Append("<li><a href=\"").Append(href).Append("\">")
                                    .Append(WebUtility.HtmlEncode(Uri.UnescapeDataString(Path.GetFileNameWithoutExtension(file)))).Append("</a> (publisher ")
                                    .Append(WebUtility.HtmlEncode(Uri.UnescapeDataString(Path.GetFileName(publisherFolder)))).Append(", ")
                                    .Append(File.GetLastWriteTime(file).ToString("yyyy-MM-dd HH:mm")).Append(")</li>");
                            }
                        }
                    }
                    page.Append("</ul>");
                }
                page.Append("</body></html>");

                HttpResponse listing = HttpResponse.Text(200, page.ToString());
                listing.ContentType = "text/html; charset=utf-8";
                return listing;
            }
        }
    }
}
