// Stand-in for the online services the program calls by URL: the small HTTP/1.1 reader and writer the loopback server uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace OnlineServices
{
    /// <summary>
    /// One request. The target may be a path ("/api/brands") or, as a proxy receives it, an
    /// absolute URI ("http://sharing.example/shared/..."); either way Path holds the path alone,
    /// still escaped, and Host the host the client asked for.
    /// </summary>
    internal class HttpRequest
    {
        public string Method;
        public string Path;
        public string Host;
        public Dictionary<string, string> Query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];

        public string Header(string name)
        {
            string value;
            return Headers.TryGetValue(name, out value) ? value : null;
        }

        public string QueryValue(string name)
        {
            string value;
            return Query.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// Reads a request from the connection; null when the client closed it before sending one.
        /// </summary>
        public static HttpRequest Read(Stream stream)
        {
            string requestLine = readLine(stream);
            if (string.IsNullOrEmpty(requestLine))
            {
                return null;
            }

            string[] parts = requestLine.Split(' ');
            if (parts.Length != 3)
            {
                throw new InvalidDataException("Malformed request line.");
            }

            HttpRequest request = new HttpRequest();
            request.Method = parts[0].ToUpperInvariant();

            string line;
            while (!string.IsNullOrEmpty(line = readLine(stream)))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    // A repeated header keeps only its last value in this stub, while an HTTP
                    // server takes all of them, as if joined with commas.
                    request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }

            string target = parts[1];
            // xUnit makes a new instance for each test and disposes it afterwards, so every test
            // stops the program it started.
            Uri absolute;
            if (Uri.TryCreate(target, UriKind.Absolute, out absolute) && (absolute.Scheme == "http" || absolute.Scheme == "https"))
            {
                request.Host = absolute.Authority;
                target = absolute.PathAndQuery;
            }
            else
            {
                request.Host = request.Header("Host") ?? "";
            }

            int question = target.IndexOf('?');
            request.Path = question < 0 ? target : target.Substring(0, question);
            if (question >= 0)
            {
                foreach (string pair in target.Substring(question + 1).Split('&'))
                {
                    if (pair.Length > 0)
                    {
                        int equals = pair.IndexOf('=');
                        string name = equals < 0 ? pair : pair.Substring(0, equals);
                        string value = equals < 0 ? "" : pair.Substring(equals + 1);
                        request.Query[unescape(name)] = unescape(value);
                    }
                }
            }

            // A client that waits for leave to send its body gets it at once.
            if (string.Equals(request.Header("Expect"), "100-continue", StringComparison.OrdinalIgnoreCase))
            {
                byte[] goOn = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                stream.Write(goOn, 0, goOn.Length);
                stream.Flush();
            }

            if (string.Equals(request.Header("Transfer-Encoding"), "chunked", StringComparison.OrdinalIgnoreCase))
            {
                MemoryStream body = new MemoryStream();
                int size;
                while ((size = Convert.ToInt32(readLine(stream).Split(';')[0].Trim(), 16)) > 0)
                {
                    byte[] chunk = readExactly(stream, size);
                    body.Write(chunk, 0, chunk.Length);
                    readLine(stream);
                }
                // Trailer lines, up to the empty one.
                while (!string.IsNullOrEmpty(readLine(stream)))
                {
                }
                request.Body = body.ToArray();
            }
            else if (request.Header("Content-Length") != null)
            {
                request.Body = readExactly(stream, int.Parse(request.Header("Content-Length")));
            }

            return request;
        }

        private static string unescape(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }

        private static string readLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) != -1)
            {
                if (b == '\n')
                {
                    return line.ToString().TrimEnd('\r');
                }
                line.Append((char)b);
            }
            return line.Length > 0 ? line.ToString() : null;
        }

        private static byte[] readExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int read = stream.Read(buffer, done, count - done);
                if (read == 0)
                {
                    throw new EndOfStreamException("The request body ended early.");
                }
                done += read;
            }
            return buffer;
        }
    }

    internal class HttpResponse
    {
        public int Status = 200;
        public string ContentType = "text/plain; charset=utf-8";
        public byte[] Body = new byte[0];
        public Dictionary<string, string> Headers = new Dictionary<string, string>();

        public static HttpResponse Text(int status, string text)
        {
            return new HttpResponse { Status = status, Body = Encoding.UTF8.GetBytes(text) };
        }

        public static HttpResponse Bytes(string contentType, byte[] body)
        {
            return new HttpResponse { ContentType = contentType, Body = body };
        }

        /// <summary>
        /// Writes the response and asks the client to close the connection afterwards.
        /// </summary>
        public void Write(Stream stream, bool withBody)
        {
            StringBuilder head = new StringBuilder();
            head.Append("HTTP/1.1 ").Append(Status).Append(' ').Append(reason(Status)).Append("\r\n");
            head.Append("Content-Type: ").Append(ContentType).Append("\r\n");
            head.Append("Content-Length: ").Append(Body.Length).Append("\r\n");
            foreach (KeyValuePair<string, string> header in Headers)
            {
                head.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
            }
            // Every response closes the connection, unlike HTTP/1.1, where a connection stays open
            // by default for further requests.
            head.Append("Connection: close\r\n\r\n");

            byte[] headBytes = Encoding.ASCII.GetBytes(head.ToString());
            stream.Write(headBytes, 0, headBytes.Length);
            if (withBody)
            {
                stream.Write(Body, 0, Body.Length);
            }
            stream.Flush();
        }

        private static string reason(int status)
        {
            switch (status)
            {
                case 200: return "OK";
                case 201: return "Created";
                case 400: return "Bad Request";
                case 404: return "Not Found";
                case 405: return "Method Not Allowed";
                case 501: return "Not Implemented";
                default: return "Internal Server Error";
            }
        }
    }
}
