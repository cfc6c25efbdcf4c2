/*
 * Answers every HTTP request the configuration window receives. Each request is accepted in one
 * asynchronous callback, which re-arms the listener at once and then routes on substrings of the
 * lowercased URL. The routes cover screen grabs, server state, image, script and style assets,
 * config and archive downloads, the browser remote, a JSON API over locations, activities, devices
 * and buttons, UDP broadcast and command execution. Routing is two chains of tests whose order
 * matters, because several keys contain others, such as getbutton inside getbuttons. All
 * concurrent requests share the service instance, the busy marker currentRequest and the
 * status-label snapshot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using ZeroconfService;

namespace TouchControl
{
	public partial class DeviceConfig : System.Windows.Forms.Form
	{
        /// <summary>
        /// Completion callback for BeginGetContext. The listener is re-armed before the request is
        /// handled, so callbacks for different clients can run at the same time on pool threads,
        /// and they all share the fields of this form. A return inside the try skips the label
        /// restore at the end of the method. That restore runs only when no branch returned: the
        /// listener was gone, there was no request, or the catch ran.
        /// </summary>
        public void ListenerCallback(IAsyncResult result)
        {
            // Declared outside the try so the catch can tell the two kinds of failure apart. If it
            // is still null, the failure came from obtaining the request. If it is set, the
            // failure came while answering one, and the catch can try to send a 400 on it.
            HttpListenerContext context = null;

            try
            {
                // Call EndGetContext to complete the asynchronous operation.
                if (httpListener != null && !listenerAborted)
                {
                    // EndGetContext completes the accept that produced result. The very next step
                    // re-arms the listener, so a slow archive or config build in this callback
                    // does not stop other clients from connecting. With the listener stopped or
                    // flagged aborted, nothing here runs and control drops to the final label
                    // restore.
                    context = httpListener.EndGetContext(result);

                    // restart the async receive
                    httpListener.BeginGetContext(new AsyncCallback(ListenerCallback), httpListener);

                    // A label still showing the config-in-progress text from an earlier request is
                    // cleared. Form controls may only be touched on the UI thread, so from a pool
                    // thread the change is marshalled through Invoke, which blocks until the UI
                    // thread has run it. On the UI thread it is applied directly.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(delegate ()
                        {
                            if (toolStripStatusLabel1.Text == " Generating config...")
                            {
                                toolStripStatusLabel1.Text = "";
                            }
                        }));
                    }
                    else
                    {
                        if (toolStripStatusLabel1.Text == " Generating config...")
                        {
                            toolStripStatusLabel1.Text = "";
                        }
                    }

                    // This snapshot is what the config branch, the 404 branch, the catch and the
                    // method's end write back into the label. It is taken after the clearing
                    // above, so it does not normally hold the config-in-progress text.
                    currentStatusLabelText = this.toolStripStatusLabel1.Text;

                    // Every route below reads this request and writes its reply. With no request
                    // the callback skips straight to the label restore at the end.
                    if (context.Request != null)
                    {
                        // Frequent asset fetches (images, scripts and the web remote files) are
                        // kept out of the echo log. Every other request is echoed with its full
                        // absolute URL. The comparison is on the lowercased URL, so any letter
                        // case is recognised.
                        if (!context.Request.Url.AbsoluteUri.ToLower().Contains("getimage") && !context.Request.Url.AbsoluteUri.ToLower().Contains("getscriptfile") && !context.Request.Url.AbsoluteUri.ToLower().Contains("tcwebremote"))
                        {
                            LocalEcho("[client]" + context.Request.Url.AbsoluteUri);
                        }

                        // The decoded URL is used only for the two brace commands below, because
                        // their braces arrive percent-encoded. For example, %7Bgrabimage%7D
                        // decodes to {grabimage}, which the plain AbsoluteUri would not contain.
                        string tURL = HttpUtility.UrlDecode(context.Request.Url.AbsoluteUri);

                        // restartserver is handled before anything else. It answers 200 with an
                        // empty body, and the response is fully closed before RestartSelf runs, so
                        // the client receives its reply before the restart begins. Nothing after
                        // the call runs for this request.
                        if (context.Request.RawUrl.ToLower().IndexOf("restartserver") > 0)
                        {
                            context.Response.StatusCode = 200;
                            context.Response.OutputStream.Flush();
                            context.Response.OutputStream.Close();
                            context.Response.Close();

                            RestartSelf();

                            return;
                        }

                        // The pointer-capture setting becomes true only when the lowercased
                        // decoded URL contains :on somewhere. So {grabcursor:on} turns capture on,
                        // and {grabcursor:off} or any other value turns it off, because :off does
                        // not contain :on.
                        if (tURL.ToLower().Contains("{grabcursor:"))
                        {
                            // get value            
                            TouchControl.Properties.Settings.Default.GrabberCaptureMousePointer = tURL.ToLower().Contains(":on");
                            // Saving the settings persists the choice at once, so it survives a
                            // restart of the application.
                            TouchControl.Properties.Settings.Default.Save();

                            // The reply carries no body; status 200 and its description alone
                            // confirm the change.
                            context.Response.StatusCode = 200;
                            context.Response.StatusDescription = "OK";
                            context.Response.OutputStream.Flush();
                            context.Response.Close();

                            return;
                        }

                        // This is tested before the /grabber route, so a URL carrying both forms
                        // is answered here.
                        if (tURL.ToLower().Contains("{grabimage}"))
                        {
                            // With no grabber, the reply depends on ShowGrabberNotRunning. If it
                            // is set, the bundled bitmap goes out as PNG, or the inline HTML
                            // message if encoding it fails. If it is not set, the client gets 200
                            // with an empty body and outArray is never filled.
                            if (grabber == null)
                            {
                                byte[] outArray = null;
                                if (TouchControl.Properties.Settings.Default.ShowGrabberNotRunning)
                                {
                                    try
                                    {
                                        // The resource bitmap is encoded to PNG in memory so its
                                        // bytes can be written straight to the response stream.
                                        MemoryStream ms = new MemoryStream();
                                        touchcontrolresources.grabbernotrunning.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                                        outArray = ms.ToArray();
                                        context.Response.ContentType = "image/png";
                                    }
                                    catch
                                    {
                                        // This fallback body is used when the bitmap cannot be
                                        // saved, and the content type is switched to HTML to match
                                        // it.
                                        outArray = Encoding.UTF8.GetBytes(@"<html><body><div style='font-size:60;font-weight:bold;color:red;width:100%;height:100%'><center>Grabber not running</center></div></body></html>");
                                        context.Response.ContentType = "text/html";
                                    }
                                }

                                context.Response.StatusCode = 200;
                                context.Response.StatusDescription = "OK";
                                // The setting is tested again because outArray is filled only when
                                // it is set. Without the check, the write would be given a null
                                // array.
                                if (TouchControl.Properties.Settings.Default.ShowGrabberNotRunning)
                                {
                                    context.Response.OutputStream.Write(outArray, 0, outArray.Length);
                                    context.Response.OutputStream.Flush();
                                    context.Response.OutputStream.Close();
                                }
                            }
                            else
                            {
                                // A running grabber supplies the bytes through GrabImage(0). No
                                // content type is set on this path, unlike the /grabber route.
                                byte[] outputArray = grabber.GrabImage(0);

                                // An empty grab is answered with 404, so a client can tell a
                                // failed capture from a real image.
                                if (outputArray.Length != 0)
                                {
                                    context.Response.StatusCode = 200;
                                    context.Response.StatusDescription = "OK";

                                    context.Response.OutputStream.Write(outputArray, 0, outputArray.Length);
                                    context.Response.OutputStream.Flush();
                                }
                                else
                                {
                                    context.Response.StatusCode = 404;
                                }
                            }

                            // Closing the response sends whichever status was chosen above, along
                            // with any body already written.
                            context.Response.Close();

                            return;
                        }

                        // Unlike {grabimage}, this route answers 200 in every case. A null or
                        // empty grab falls back to the not-running image or HTML when the setting
                        // allows. Otherwise it yields a bodiless 200 instead of a 404.
                        if (context.Request.Url.AbsoluteUri.ToLower().Contains("/grabber"))
                        {
                            // A running grabber serves the grab; otherwise the "not running" reply.
                            byte[] outArray = (grabber != null) ? grabber.GrabImage(0) : null;
                            if (outArray != null && outArray.Length > 0)
                            {
                                // Grabbed bytes are labelled JPEG. Fallback bodies get PNG or HTML
                                // in the branch below.
                                context.Response.ContentType = "image/jpeg";
                            }
                            else if (TouchControl.Properties.Settings.Default.ShowGrabberNotRunning)
                            {
                                try
                                {
                                    MemoryStream ms = new MemoryStream();
                                    touchcontrolresources.grabbernotrunning.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                                    outArray = ms.ToArray();
                                    context.Response.ContentType = "image/png";
                                }
                                catch
                                {
                                    outArray = Encoding.UTF8.GetBytes(@"<html><body><div style='font-size:60;font-weight:bold;color:red;width:100%;height:100%'><center>Grabber not running</center></div></body></html>");
                                    context.Response.ContentType = "text/html";
                                }
                            }

                            context.Response.StatusCode = 200;
                            context.Response.StatusDescription = "OK";
                            // A body is written only when the grab or a fallback produced bytes;
                            // otherwise the 200 goes out empty.
                            if (outArray != null && outArray.Length > 0)
                            {
                                context.Response.OutputStream.Write(outArray, 0, outArray.Length);
                                context.Response.OutputStream.Flush();
                                context.Response.OutputStream.Close();
                            }
                            context.Response.Close();

                            return;
                        }

                        // Stored in a form field that holds the local endpoint of the latest
                        // request to get this far. Every such request overwrites it, including
                        // concurrent ones.
                        currentLocalEndPoint = context.Request.LocalEndPoint;

                        // The Host value is split at its first colon, so host:8080 gives host and
                        // 8080. A Host without a port leaves the whole name in both variables,
                        // because IndexOf returns -1 and Substring(0) keeps the entire string.
                        string clientIPAddress = context.Request.UserHostName.Split(':')[0];
                        string clientPort = context.Request.UserHostName.Substring(context.Request.UserHostName.IndexOf(":") + 1);

                        // Header lookups in this collection ignore case, so the x-touchcontrol_
                        // headers below match however the client capitalises them.
                        NameValueCollection headerValues = context.Request.Headers;

                        // One service instance is created lazily and reused by all later requests.
                        // Its context, port, parser and version are reassigned on every request
                        // that reaches this point, so the methods called on it below act on
                        // whichever request set them last.
                        if (service == null) service = new Service();

                        service.Context = context;
                        service.SockPort = sockPort;
                        service.Parser = xmlParser;
                        service.ServerVersionString = productVersion;

                        // The header is added before any body is written, so it goes out on every
                        // reply from the routes below that sends headers.
                        context.Response.Headers.Add("x-touchcontrol_sockport", sockPort.ToString());

                        // First route chain. Each test looks for its key anywhere in the
                        // lowercased raw path and query, and each branch answers and returns. The
                        // one exception is a /json/ request that matches no JSON route: it falls
                        // through to the second chain further down.
                        if (context.Request.RawUrl.ToLower().IndexOf("getserverinfo") > 0)
                        {
                            // The version text is the only body. Closing the writer also closes
                            // the response stream underneath it.
                            StreamWriter sw = new StreamWriter(context.Response.OutputStream);
                            sw.Write("TouchControl Server version " + productVersion);
                            sw.Flush();
                            sw.Close();

                            context.Response.StatusCode = 200;
                            context.Response.OutputStream.Flush();
                            context.Response.OutputStream.Close();
                            context.Response.Close();

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("getserverstate") > 0)
                        {
                            // The query is URL-decoded and then split on &, and each whole piece
                            // is passed as a key to the shared service. So ?a&b yields
                            // a=value&b=value, joined back with &. Because decoding happens before
                            // splitting, an encoded ampersand also separates keys.
                            string[] keys = HttpUtility.UrlDecode(context.Request.Url.Query.TrimStart('?')).Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
                            List<string> rStr = new List<string>();

                            foreach (string key in keys)
                            {
                                string value = service.GetServerState(key);
                                rStr.Add(key + "=" + value);
                            }

                            // A request with no keys gets 200 with an empty body.
                            if (rStr.Count > 0)
                            {
                                string resultStr = string.Join("&", rStr);

                                if (resultStr.Length > 0)
                                {
                                    StreamWriter sw = new StreamWriter(context.Response.OutputStream);
                                    sw.Write(resultStr);
                                    sw.Flush();
                                    sw.Close();
                                }
                            }

                            context.Response.StatusCode = 200;
                            context.Response.OutputStream.Flush();
                            context.Response.OutputStream.Close();
                            context.Response.Close();

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("setserverstate") > 0)
                        {
                            // The body is read as name=value pairs split on & and then on =.
                            // Pieces without = are skipped. Only the text between the first and
                            // second = is used, so a=1=2 sets a to 1. Values are passed on without
                            // URL decoding.
                            string postText = new StreamReader(context.Request.InputStream).ReadToEnd();
                            string[] postStateChanges = postText.Split('&');

                            foreach (string stateChange in postStateChanges)
                            {
                                if (stateChange.Contains("="))
                                {
                                    service.SetServerState(stateChange.Split('=')[0], stateChange.Split('=')[1]);
                                }
                            }

                            context.Response.StatusCode = 200;
                            context.Response.OutputStream.Flush();
                            context.Response.OutputStream.Close();
                            context.Response.Close();

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("uploadimage") > 0)
                        {
                            // Scale defaults to 1, and a non-numeric header leaves it at 1. A
                            // missing header reads as null, which passes the empty-string test,
                            // and Convert.ToInt32 maps null to 0, so scale becomes 0 in that case.
                            int scale = 1;

                            try
                            {
                                if (headerValues["x-touchcontrol_imagescale"] != "")
                                {
                                    try
                                    {
                                        scale = Convert.ToInt32(headerValues["x-touchcontrol_imagescale"]);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }

                            // addBackgroundImageFromStream reads the request body, and the status
                            // code it returns becomes the reply status. No body is written here.
                            context.Response.StatusCode = addBackgroundImageFromStream(context.Request.InputStream, scale);
                            context.Response.Close();

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("getsockport") > 0)
                        {
                            // The socket port is sent as plain text, whatever its value.
                            StreamWriter sw = new StreamWriter(context.Response.OutputStream);
                            sw.Write(sockPort.ToString());
                            sw.Flush();
                            sw.Close();

                            // A port of 0 is flagged with status 500, while the body still carries
                            // the 0.
                            if (sockPort == 0)
                                context.Response.StatusCode = 500;
                            else
                                context.Response.StatusCode = 200;

                            context.Response.OutputStream.Flush();
                            context.Response.OutputStream.Close();
                            context.Response.Close();

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("getegsockinfo") > 0)
                        {
                            StreamWriter sw = new StreamWriter(context.Response.OutputStream);

                            // Whether a RemoteSocket opens decides the reply. On success the reply
                            // is elements 1 and 2 of the default event server entry joined by a
                            // colon; on failure it is 0:0. The status is 200 either way, so
                            // clients must read the body to tell the two apart.
                            RemoteSocket rs = new RemoteSocket();
                            if (rs.OpenSocket(false, false, false))
                            {
                                sw.Write(xmlParser.XmlGetDefaultIPServerForType("event")[1] + ":" + xmlParser.XmlGetDefaultIPServerForType("event")[2]);
                            }
                            else
                            {
                                sw.Write("0:0");
                            }

                            context.Response.StatusCode = 200;
                            sw.Flush();
                            sw.Close();

                            context.Response.OutputStream.Flush();
                            context.Response.OutputStream.Close();
                            context.Response.Close();

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("getrecoveryarchive") > 0)
                        {
                            // the request header should contain: x-touchcontrol_appversion = app version string
                            // optionally the request header can contain: x-touchcontrol_retrycount = number of retry attempts in case of failure

                            string request = "";
                            // The udid header names the requester. When it is absent or empty,
                            // request stays empty, so assigning it to currentRequest below does
                            // not mark the server busy, and concurrent requests are then not
                            // turned away.
                            if (headerValues["x-touchcontrol_udid"] != null && headerValues["x-touchcontrol_udid"] != "")
                            {
                                request = headerValues["x-touchcontrol_udid"];
                            }

                            // clear the current request if this is the first attempt
                            if (headerValues["x-touchcontrol_retrycount"] != null && headerValues["x-touchcontrol_retrycount"] != "" && headerValues["x-touchcontrol_retrycount"] == "0")
                            {
                                // A first attempt, with retrycount 0, clears the busy marker, so a
                                // marker left by an earlier failed attempt cannot block a fresh
                                // start. Retries with any other count keep the marker, so they
                                // wait for the running build.
                                currentRequest = "";
                            }

                            // currentRequest is a busy marker shared by the recovery, HTML and
                            // config routes; while it holds a udid, requests to any of them get
                            // 503. Example: client A, with udid X and retrycount 0, clears the
                            // marker and then sets it to X. Client B, arriving during the build
                            // with retrycount 1, gets 503 and retries. After A's build the marker
                            // is reset to empty.
                            if (currentRequest == null || currentRequest == "")
                            {
                                currentRequest = request;

                                try
                                {
                                    // The three version parts are parsed only so that a missing
                                    // part is logged to the console; the values are discarded. A
                                    // missing header makes Split run on null, and that exception
                                    // lands in each catch in turn.
                                    Convert.ToInt32(headerValues["x-touchcontrol_appversion"].Split('.')[0]);
                                }
                                catch
                                {
                                    Console.Write("no major version");
                                }
                                try
                                {
                                    Convert.ToInt32(headerValues["x-touchcontrol_appversion"].Split('.')[1]);
                                }
                                catch
                                {
                                    Console.Write("no minor version");
                                }
                                try
                                {
                                    Convert.ToInt32(headerValues["x-touchcontrol_appversion"].Split('.')[2]);
                                }
                                catch
                                {
                                    Console.Write("no build version");
                                }

                                try
                                {
                                    // The recovery archive is built by a fresh service holding
                                    // this request's context, so it does not use the shared
                                    // instance that later requests reassign. Any failure is
                                    // swallowed, and the marker is cleared right after either way.
                                    Service s = new Service();

                                    s.Context = context;
                                    s.SockPort = sockPort;
                                    s.Parser = xmlParser;
                                    s.ServerVersionString = productVersion;

                                    s.GetRecoveryArchive();
                                }
                                catch
                                {
                                }

                                // The marker is cleared whether the archive succeeded or threw, so
                                // the next request is not turned away with 503.
                                currentRequest = "";
                            }
                            else
                            {
                                // another request for the archive is running: the client retries
                                context.Response.StatusCode = 503;
                                context.Response.Close();
                            }

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("gethtmlarchive") > 0)
                        {
                            // This route uses the same busy-marker handling as the recovery
                            // archive. It differs in two ways: missing version parts are not
                            // logged, and the archive comes from the shared service, whose context
                            // was set to this request above.
                            string request = "";
                            if (headerValues["x-touchcontrol_udid"] != null && headerValues["x-touchcontrol_udid"] != "")
                            {
                                request = headerValues["x-touchcontrol_udid"];
                            }

                            // clear the current request if this is the first attempt
                            if (headerValues["x-touchcontrol_retrycount"] != null && headerValues["x-touchcontrol_retrycount"] != "" && headerValues["x-touchcontrol_retrycount"] == "0")
                            {
                                currentRequest = "";
                            }

                            if (currentRequest == null || currentRequest == "")
                            {
                                currentRequest = request;

                                try
                                {
                                    Convert.ToInt32(headerValues["x-touchcontrol_appversion"].Split('.')[0]);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    Convert.ToInt32(headerValues["x-touchcontrol_appversion"].Split('.')[1]);
                                }
                                catch
                                {
                                }
                                try
                                {
                                    Convert.ToInt32(headerValues["x-touchcontrol_appversion"].Split('.')[2]);
                                }
                                catch
                                {
                                }

                                try
                                {
                                    // GetHtmlArchive runs on the shared service instance, so it
                                    // uses whatever context was assigned to it most recently.
                                    service.GetHtmlArchive();
                                }
                                catch
                                {
                                }

                                currentRequest = "";
                            }
                            else
                            {
                                // another request for the archive is running: the client retries
                                context.Response.StatusCode = 503;
                                context.Response.Close();
                            }
                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("getconfigxml") > 0)
                        {
                            // The label shows config generation for as long as this request runs.
                            // It is restored from the snapshot at the end of this branch, and also
                            // by the catch if anything throws.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    toolStripStatusLabel1.Text = " Generating config...";
                                }));
                            }
                            else
                            {
                                toolStripStatusLabel1.Text = " Generating config...";
                            }

                            string request = "";
                            if (headerValues["x-touchcontrol_udid"] != null && headerValues["x-touchcontrol_udid"] != "")
                            {
                                request = headerValues["x-touchcontrol_udid"];
                            }

                            // The devicefunctions value must be true or false, in any letter case.
                            // Any other non-empty value makes Convert.ToBoolean throw, and the
                            // outer catch then answers 400 before the busy check is reached.
                            bool deviceFunctions = false;
                            if (headerValues["x-touchcontrol_devicefunctions"] != null && headerValues["x-touchcontrol_devicefunctions"] != "")
                            {
                                deviceFunctions = Convert.ToBoolean(headerValues["x-touchcontrol_devicefunctions"]);
                            }

                            // clear the current request if this is the first attempt
                            if (headerValues["x-touchcontrol_retrycount"] != null && headerValues["x-touchcontrol_retrycount"] != "" && headerValues["x-touchcontrol_retrycount"] == "0")
                            {
                                currentRequest = "";
                            }

                            // A forced update runs before the busy check, so even a request that
                            // is later refused with 503 reloads the XML. The forced path sets
                            // generateNewConfig and calls the reset-backgrounds click handler
                            // directly on this thread, with null sender and arguments. Without a
                            // force, a pending generateNewConfig only triggers the reload and is
                            // not cleared here.
                            if ((headerValues["x-touchcontrol_forceupdate"] != null) && (headerValues["x-touchcontrol_forceupdate"] == "true"))
                            {
                                xmlParser.XmlReloadXml();
                                generateNewConfig = true;

                                resetBackgroundsToolStripMenuItem_Click(null, null);
                            }
                            else if (generateNewConfig)
                            {
                                xmlParser.XmlReloadXml();
                            }

                            // A request is served only when no other archive or config build holds
                            // the marker. Otherwise it falls to the 503 branch, and the label is
                            // still restored afterwards.
                            if (currentRequest == null || currentRequest == "")
                            {
                                currentRequest = request;

                                // Only the major part of the app version decides the format.
                                // Version 6 or higher gets the config archive from a fresh
                                // service; lower versions get the XML from the shared one. For
                                // example, 6.1.0 gives 6 and the archive, while 3.5 gives 3 and
                                // the XML, with no build version logged. A missing or non-numeric
                                // major part leaves appBuild at 0, which takes the XML path.
                                int appBuild = 0;
                                try
                                {
                                    appBuild = Convert.ToInt32(headerValues["x-touchcontrol_appversion"].Split('.')[0]);
                                }
                                catch
                                {
                                    Console.Write("no major version");
                                }
                                try
                                {
                                    Convert.ToInt32(headerValues["x-touchcontrol_appversion"].Split('.')[1]);
                                }
                                catch
                                {
                                    Console.Write("no minor version");
                                }
                                try
                                {
                                    Convert.ToInt32(headerValues["x-touchcontrol_appversion"].Split('.')[2]);
                                }
                                catch
                                {
                                    Console.Write("no build version");
                                }

                                // so we don't need hardware variants for TC 3.x clients
                                try
                                {
                                    // The echo is written only when verbose local echo is enabled.
                                    if (TouchControl.Properties.Settings.Default.LocalEchoVerbose)
                                    {
                                        LocalEcho("[server]Retrieving current configuration");
                                    }

                                    if (appBuild >= 6)
                                    {
                                        Service s = new Service();

                                        s.Context = context;
                                        s.SockPort = sockPort;
                                        s.Parser = xmlParser;
                                        s.ServerVersionString = productVersion;

                                        s.GetConfigArchive();
                                    }
                                    else
                                    {
                                        // The XML builder receives the requester's udid and the
                                        // device-functions flag read from the headers above.
                                        service.GetConfigXml(request, deviceFunctions);
                                    }
                                }
                                catch
                                {
                                    // A failure here is swallowed after the label is restored, so
                                    // the outer catch and its 400 reply do not run for it. The
                                    // busy marker is still cleared on the next line.
                                    if (this.InvokeRequired)
                                    {
                                        this.Invoke(new MethodInvoker(delegate ()
                                        {
                                            toolStripStatusLabel1.Text = currentStatusLabelText;
                                        }));
                                    }
                                    else
                                    {
                                        toolStripStatusLabel1.Text = currentStatusLabelText;
                                    }
                                }

                                // The marker is cleared after both success and swallowed failure,
                                // so the next attempt can start.
                                currentRequest = "";
                            }
                            else
                            {
                                // another request for the archive is running: the client retries
                                context.Response.StatusCode = 503;
                                context.Response.Close();
                            }

                            // The label is restored after both the served path and the 503 path,
                            // because it was set before the busy check.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    toolStripStatusLabel1.Text = currentStatusLabelText;
                                }));
                            }
                            else
                            {
                                toolStripStatusLabel1.Text = currentStatusLabelText;
                            }

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("getscriptfile") > 0 && context.Request.QueryString != null)
                        {
                            // The first query value names the script, whatever its key. An unknown
                            // name or an empty script gives 200 with an empty JavaScript body. A
                            // query string with no entries makes the index throw, and the outer
                            // catch answers 400.
                            string name = context.Request.QueryString[0];

                            context.Response.ContentType = "text/javascript";
                            context.Response.StatusCode = 200;
                            // webRemoteScripts is looked up by name, and the stored value is cast
                            // to a string before it is sent as UTF-8.
                            if (webRemoteScripts.Contains(name))
                            {
                                string command = (string)webRemoteScripts[name];

                                if ((command != null) && (command != ""))
                                {
                                    byte[] outArray = Encoding.UTF8.GetBytes(command);
                                    context.Response.OutputStream.Write(outArray, 0, outArray.Length);
                                }
                            }

                            context.Response.OutputStream.Flush();
                            context.Response.OutputStream.Close();
                            context.Response.Close();

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("getimagesize") > 0)
                        {
                            // This route is tested before getimage, because the getimage key is
                            // contained in this one and would catch these requests first.
                            if (context.Request.QueryString != null)
                            {
                                if (context.Request.QueryString.Count > 0)
                                {
                                    string name = context.Request.QueryString[0];

                                    // The first query value must be background/screen, and only
                                    // its first two segments are used. Names without a slash, or
                                    // images that cannot be found, give an empty body.
                                    if (name.Contains("/"))
                                    {
                                        StreamWriter sw = new StreamWriter(context.Response.OutputStream);

                                        string backgroundName = name.Split('/')[0];
                                        string screenName = name.Split('/')[1];

                                        Image image = deviceLayout.GetImageFromZip(backgroundName, screenName);

                                        if (image != null)
                                        {
                                            sw.Write("width:" + (screenName.ToLower().Contains("@2x") ? (image.Width / 2).ToString() : (screenName.ToLower().Contains("@3x") ? (image.Width / 3).ToString() : image.Width.ToString())) + ";" + "height:" + (screenName.ToLower().Contains("@2x") ? (image.Height / 2).ToString() : (screenName.ToLower().Contains("@3x") ? (image.Height / 3).ToString() : image.Height.ToString())) + ";");

                                            context.Response.StatusCode = 200;

                                            sw.Flush();
                                            sw.Close();
                                        }
                                    }
                                }
                            }

                            context.Response.OutputStream.Flush();
                            context.Response.OutputStream.Close();
                            context.Response.Close();

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("getimage") > 0)
                        {
                            // The status is 200 before any lookup, so a missing image still
                            // answers 200 with an empty body.
                            context.Response.StatusCode = 200;
                            if (context.Request.QueryString != null)
                            {
                                if (context.Request.QueryString.Count > 0)
                                {
                                    // Spaces and leading slashes are trimmed off, and an images/
                                    // prefix is cut, 7 being its length. For example,
                                    // /images/bg1/play.png becomes bg1/play.png.
                                    string name = context.Request.QueryString[0].Trim().TrimStart('/').Trim();

                                    // strip the start of path off the name so we just have the resource name
                                    if (name.StartsWith("images/"))
                                    {
                                        name = name.Substring(name.IndexOf("images/") + 7);
                                    }

                                    Image image = null;
                                    Icon icon = null;

                                    string thisReqName = "";

                                    // Built-in assets are matched first, by case-insensitive
                                    // substring, before any zip lookup. Within webremotebutton,
                                    // only names containing webremotebutton1 or webremotebutton2
                                    // in exactly that case get an image; any other name gets none
                                    // and an empty body.
                                    if (name.ToLower().Contains("webremotebg"))
                                    {
                                        thisReqName = name;
                                        image = touchcontrolresources.webremotebg_2x;
                                    }
                                    else if (name.ToLower().Contains("touchcontrolicon"))
                                    {
                                        thisReqName = name;
                                        icon = touchcontrolresources.touchcontrolicon;
                                    }
                                    else if (name.ToLower().Contains("webremotebutton"))
                                    {
                                        thisReqName = name;
                                        if (name.Contains("webremotebutton1"))
                                        {
                                            image = touchcontrolresources.webremotebutton1;
                                        }
                                        else if (name.Contains("webremotebutton2"))
                                        {
                                            image = touchcontrolresources.webremotebutton2;
                                        }
                                    }
                                    else if (name.Contains("/"))
                                    {
                                        // The first segment names the background and the rest
                                        // names the resource. For example, bg1/icons/play.png
                                        // gives background bg1 and resource icons/play.png once
                                        // the loop's trailing slash is trimmed. A two-segment name
                                        // such as bg1/play.png gives just play.png.
                                        string[] nameArray = name.Split('/');

                                        string backgroundName = nameArray[0];

                                        if (nameArray.Length > 2)
                                        {
                                            // get multi section resource name
                                            for (int i = 1; i < nameArray.Length; i++)
                                            {
                                                thisReqName += nameArray[i] + "/";
                                            }
                                        }
                                        else
                                        {
                                            // just get single section resource name                
                                            thisReqName = name.Split('/')[1];
                                        }

                                        // For the buttonicons background the folder stays in the
                                        // resource name, so buttonicons/play.png is looked up as
                                        // buttonicons/play.png inside that background.
                                        if (backgroundName == "buttonicons")
                                        {
                                            thisReqName = "buttonicons/" + thisReqName;
                                        }

                                        // This removes the slash the multi-segment loop appends
                                        // after its last piece.
                                        thisReqName = thisReqName.TrimEnd('/');

                                        image = deviceLayout.GetImageFromZip(backgroundName, thisReqName);
                                    }

                                    // Only one of image and icon can be set. A name that matched
                                    // nothing, or a zip miss, leaves both null and the body empty.
                                    if (image != null)
                                    {
                                        try
                                        {
                                            // ImageConverter serialises the image to a byte array.
                                            // If that fails the body stays empty, but the image is
                                            // still disposed below.
                                            ImageConverter converter = new ImageConverter();
                                            byte[] outArray = (byte[])converter.ConvertTo(image, typeof(byte[]));

                                            context.Response.OutputStream.Write(outArray, 0, outArray.Length);
                                        }
                                        catch
                                        {
                                        }

                                        image.Dispose();
                                        image = null;
                                    }
                                    else if (icon != null)
                                    {
                                        try
                                        {
                                            // The icon is saved into a memory stream, and that
                                            // stream's buffer is written as the body.
                                            MemoryStream ms = new MemoryStream();
                                            icon.Save(ms);
                                            byte[] buffer = ms.GetBuffer();

                                            context.Response.OutputStream.Write(buffer, 0, buffer.Length);

                                            ms.Close();
                                        }
                                        catch
                                        {
                                        }

                                        icon.Dispose();
                                        icon = null;
                                    }
                                }
                            }

                            context.Response.OutputStream.Flush();
                            context.Response.OutputStream.Close();
                            context.Response.Close();

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("tcwebremotecachemanifest") > 0)
                        {
                            // serve up the data
                            string cacheLine = Encoding.UTF8.GetString(touchcontrolresources.tcwebremotecache);

                            // The cache manifest is stored as a byte resource, and it is decoded
                            // as UTF-8 and sent back as plain text. This asset route and the two
                            // after it are tested before the plain webremote route, whose key each
                            // of them contains.
                            if (cacheLine != null)
                            {
                                StreamWriter sw = new StreamWriter(context.Response.OutputStream);
                                sw.Write(cacheLine);
                                sw.Flush();
                                sw.Close();
                            }

                            context.Response.ContentType = "text/plain";
                            context.Response.StatusCode = 200;

                            context.Response.OutputStream.Flush();
                            context.Response.OutputStream.Close();
                            context.Response.Close();

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("tcwebremotejs") > 0)
                        {
                            // The remote's script resource is a string and is sent as UTF-8
                            // JavaScript. An empty resource gives a 200 with no body.
                            string name = touchcontrolresources.tcwebremotejs;
                            context.Response.ContentType = "text/javascript";
                            context.Response.StatusCode = 200;

                            if ((name != null) && (name != ""))
                            {
                                byte[] outArray = Encoding.UTF8.GetBytes(name);
                                context.Response.OutputStream.Write(outArray, 0, outArray.Length);
                            }

                            context.Response.OutputStream.Flush();
                            context.Response.OutputStream.Close();
                            context.Response.Close();

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("tcwebremotecss") > 0)
                        {
                            // This is the stylesheet counterpart of the script route above: a
                            // string resource sent as UTF-8 CSS.
                            string name = touchcontrolresources.tcwebremotecss;
                            context.Response.ContentType = "text/css";
                            context.Response.StatusCode = 200;

                            if ((name != null) && (name != ""))
                            {
                                byte[] outArray = Encoding.UTF8.GetBytes(name);
                                context.Response.OutputStream.Write(outArray, 0, outArray.Length);
                            }

                            context.Response.OutputStream.Flush();
                            context.Response.OutputStream.Close();
                            context.Response.Close();

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("webremote") > 0)
                        {
                            // Only the first query value is passed on to the remote page, whatever
                            // its key.
                            string qsString = "";

                            if (context.Request.QueryString != null && context.Request.QueryString.Count > 0)
                            {
                                qsString = context.Request.QueryString[0];
                            }

                            if (htmlRemote == null)
                            {
                                // One remote page object is created lazily and shared by all
                                // clients. It keeps the record of which clients are authenticated.
                                htmlRemote = new HTMLRemote();
                            }

                            // With protection on, a client is identified by its address plus the
                            // local short date. The port is cut off the remote endpoint and the
                            // date appended, so an authentication lapses when the local date
                            // changes, and the password must then be given again.
                            if (TouchControl.Properties.Settings.Default.ProtectWebRemote)
                            {
                                string ipAddress = context.Request.RemoteEndPoint.ToString();

                                if (ipAddress.Contains(":"))
                                {
                                    ipAddress = ipAddress.Split(':')[0];
                                }

                                string ipAddressAndDate = ipAddress + ":" + DateTime.Now.ToShortDateString();

                                // read the posted form data if we are not authenticated yet
                                if (!htmlRemote.IsAuthenticated(ipAddressAndDate))
                                {
                                    // Only a client that is not yet authenticated has its body
                                    // read for the form.
                                    StreamReader sr = new StreamReader(context.Request.InputStream);
                                    string formData = sr.ReadToEnd();
                                    sr.Close();

                                    string password = "";
                                    // The loop stops at the first pair whatever that pair holds.
                                    // So the password is found only when wrpass is the first
                                    // field, and its value is URL-decoded. It is then compared
                                    // exactly with the decrypted stored password.
                                    if (formData.Contains("wrpass"))
                                    {
                                        string[] formDataPairs = formData.Split('&');

                                        foreach (string formDataPair in formDataPairs)
                                        {
                                            if (formDataPair.Split('=')[0] == "wrpass")
                                            {
                                                password = HttpUtility.UrlDecode(formDataPair.Split('=')[1]);
                                                break;
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }

                                        if (password == Crypto.Decrypt(TouchControl.Properties.Settings.Default.WebRemotePassword))
                                        {
                                            // successful authentication if the password supplied in the posted form data matches the configured password
                                            htmlRemote.Unauthenticate(ipAddress);
                                            htmlRemote.Authenticate(ipAddressAndDate);
                                        }
                                    }
                                }

                                // Init receives the dated key, so the page can reflect this
                                // client's authentication state. The generated RemoteHTML is
                                // written as the body with status 200.
                                htmlRemote.Init(ipAddressAndDate, qsString, context.Request.UserHostName, context.Request.UserAgent);
                            }
                            else
                            {
                                // With protection off, Init receives null in place of the dated
                                // key.
                                htmlRemote.Init(null, qsString, context.Request.UserHostName, context.Request.UserAgent);
                            }

                            context.Response.StatusCode = 200;
                            StreamWriter sw = new StreamWriter(context.Response.OutputStream);
                            sw.Write(htmlRemote.RemoteHTML);

                            sw.Flush();
                            sw.Close();

                            context.Response.OutputStream.Flush();
                            context.Response.OutputStream.Close();
                            context.Response.Close();

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("buttoncommand") > 0)
                        {
                            // With the web remote protected, only a client that has given the password today may run commands.
                            if (TouchControl.Properties.Settings.Default.ProtectWebRemote && (htmlRemote == null || !htmlRemote.IsAuthenticated(context.Request.RemoteEndPoint.ToString().Split(':')[0] + ":" + DateTime.Now.ToShortDateString())))
                            {
                                // The refusal is 403 with no body, and no command runs.
                                context.Response.StatusCode = 403;
                                context.Response.Close();

                                return;
                            }

                            string commandType = "";
                            string feedBack = "";
                            string cmdResult = "";

                            // The shared service's TestCode is cleared before any command runs.
                            service.TestCode = "";

                            if (context.Request.QueryString != null)
                            {
                                if (context.Request.QueryString.Count > 0)
                                {
                                    // type selects the command family and fb says whether a result
                                    // is sent back. Both are read by name from the query string.
                                    commandType = context.Request.QueryString["type"];

                                    feedBack = context.Request.QueryString["fb"];
                                }
                            }

                            // irc2 must be tested before ir, which it starts with. A missing type
                            // leaves commandType null, so ToLower throws and the outer catch
                            // answers 400. Every branch passes true as its last argument.
                            if (commandType.ToLower().StartsWith("irc2"))
                            {
                                service.ExecuteIrc2Command(true);
                            }
                            else if (commandType.ToLower().StartsWith("ir"))
                            {
                                // ir and mac both go through ExecuteIrCommand; mac sets the first
                                // flag and ir leaves it clear.
                                cmdResult = service.ExecuteIrCommand(false, true);
                            }
                            else if (commandType.ToLower().StartsWith("mac"))
                            {
                                cmdResult = service.ExecuteIrCommand(true, true);
                            }
                            else if (commandType.ToLower().StartsWith("cmd"))
                            {
                                cmdResult = service.ExecuteCommand(Convert.ToBoolean(feedBack), true);
                            }
                            else if (commandType.ToLower().StartsWith("ahk"))
                            {
                                cmdResult = service.ExecuteAHK(Convert.ToBoolean(feedBack), true);
                            }
                            else if (commandType.ToLower().StartsWith("http"))
                            {
                                cmdResult = service.ExecuteHttp(Convert.ToBoolean(feedBack), true);
                            }
                            else if (commandType.ToLower().StartsWith("et"))
                            {
                                // The et, trans and gc families all call ExecuteET and differ only
                                // in one flag. et sets neither flag, gc sets the one after the
                                // feedback argument, and trans sets the one after that.
                                cmdResult = service.ExecuteET(Convert.ToBoolean(feedBack), false, false, false, true);
                            }
                            else if (commandType.ToLower().StartsWith("trans"))
                            {
                                cmdResult = service.ExecuteET(Convert.ToBoolean(feedBack), false, true, false, true);
                            }
                            else if (commandType.ToLower().StartsWith("gc"))
                            {
                                cmdResult = service.ExecuteET(Convert.ToBoolean(feedBack), true, false, false, true);
                            }

                            // fb must parse as a boolean. An absent fb reads as null, which
                            // Convert.ToBoolean treats as false. A request with no query string at
                            // all leaves the empty default, which throws, and the outer catch
                            // answers 400. The result is written only when fb is true and the
                            // result is non-empty; irc2 never produces one.
                            if ((Convert.ToBoolean(feedBack)) && (cmdResult != ""))
                            {
                                StreamWriter sw = new StreamWriter(context.Response.OutputStream);
                                sw.Write(cmdResult);
                                sw.Flush();
                                sw.Close();
                            }

                            // Any exception from closing the reply is swallowed here rather than
                            // reaching the outer 400 handler.
                            try
                            {
                                context.Response.StatusCode = 200;

                                context.Response.OutputStream.Flush();
                                context.Response.OutputStream.Close();
                                context.Response.Close();
                            }
                            catch
                            {
                            }

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("/json/") > 0)
                        {
                            // we want to return JSON here
                            // we are expecting one of the following:
                            //
                            // getLocations () - get the configured locations
                            // getActivities () - get the available activities for a location, or across all locations
                            // getDevices () - get the available devices for an activity, or all devices
                            // getButtons () - get all available buttons for the supplied activity or device
                            // getButton () - get the name, and type of a button for supplied device and button name
                            // executeButton () - execute command associated with supplied device and button

                            string serverIP = context.Request.LocalEndPoint.Address.ToString();
                            // Links in each JSON reply use the local address and port the client
                            // reached, so they point back to this server on the same interface.
                            // Names are inserted into the JSON text as they are, with escaping
                            // applied only to backslash sequences in button names.
                            int serverPort = context.Request.LocalEndPoint.Port;
                            string serverPortString = serverPort.ToString();

                            // The JSON routes are tested in this order: getlocations,
                            // getactivities, getdevices, getbuttons, getbutton, executebutton.
                            // getbuttons must come before getbutton, which it contains. A /json/
                            // path that matches none of them leaves this block with no reply and
                            // reaches the second chain, which ends in 404.
                            if (context.Request.RawUrl.ToLower().IndexOf("getlocations") > 0)
                            {
                                ArrayList locations = xmlParser.XmlGetLocations(false);

                                StringBuilder sbReturn = new StringBuilder("[");

                                foreach (string l in locations)
                                {
                                    // A length above 1 means an object already follows the opening
                                    // bracket, so every object except the first is preceded by a
                                    // comma. Each location links to its own activities list.
                                    sbReturn.Append((sbReturn.Length > 1 ? "," : "") + "{\"location\":\"" + l + "\",");
                                    sbReturn.Append("\"activityUrl\":\"http://" + serverIP + ":" + serverPortString + "/touchcontrol/json/getactivities?location=" + l + "\"}");
                                }

                                sbReturn.Append("]");

                                context.Response.StatusCode = 200;
                                context.Response.ContentType = "application/json";
                                // This header allows scripts from any origin to read the reply.
                                context.Response.Headers.Add("Access-Control-Allow-Origin", "*");

                                byte[] outArray = Encoding.UTF8.GetBytes(sbReturn.ToString());
                                context.Response.OutputStream.Write(outArray, 0, outArray.Length);
                                context.Response.Close();

                                return;
                            }
                            else if (context.Request.RawUrl.ToLower().IndexOf("getactivities") > 0)
                            {
                                StringBuilder sbReturn = new StringBuilder("[");

                                string qsLocation = "";
                                string qsVisible = "";

                                // For GET, the query string is used, and its values are already
                                // URL-decoded. POST and PUT bodies are split on & and = by hand
                                // and taken as sent, without decoding. A body pair without = makes
                                // the index throw, and the outer catch answers 400. Other methods,
                                // and a POST with no body, leave the collection empty.
                                NameValueCollection reqData = new NameValueCollection();

                                if (context.Request.HttpMethod == "GET")
                                {
                                    reqData = context.Request.QueryString;
                                }
                                else if (context.Request.HttpMethod == "POST" || context.Request.HttpMethod == "PUT")
                                {
                                    if (context.Request.HasEntityBody)
                                    {
                                        StreamReader sr = new StreamReader(context.Request.InputStream);
                                        string formData = sr.ReadToEnd();
                                        sr.Close();

                                        string[] formDataPairs = formData.Split('&');

                                        foreach (string formDataPair in formDataPairs)
                                        {
                                            reqData.Add(formDataPair.Split('=')[0], formDataPair.Split('=')[1]);
                                        }
                                    }
                                }

                                // A NameValueCollection joins repeated keys with commas, so only
                                // the first value is used: location=A&location=B gives A. A
                                // request with parameters but neither location nor visible gets an
                                // empty array.
                                if (reqData != null && reqData.Count > 0)
                                {
                                    if (reqData["location"] != null)
                                    {
                                        qsLocation = reqData["location"].Split(',')[0];
                                    }

                                    if (reqData["visible"] != null)
                                    {
                                        qsVisible = reqData["visible"].Split(',')[0];
                                    }

                                    if (!string.IsNullOrEmpty(qsLocation))
                                    {
                                        ArrayList activities = xmlParser.XmlGetActivitiesForLocation(qsLocation, false);

                                        foreach (string a in activities)
                                        {
                                            bool validActivity = true;

                                            // visible=true keeps only active activities and
                                            // visible=false keeps only inactive ones. Any other
                                            // value keeps them all.
                                            if (!string.IsNullOrEmpty(qsVisible))
                                            {
                                                if (qsVisible.ToLower() == "true" && !xmlParser.XmlIsActivityActive(a, qsLocation) ||
                                                    qsVisible.ToLower() == "false" && xmlParser.XmlIsActivityActive(a, qsLocation))
                                                {
                                                    validActivity = false;
                                                }
                                            }

                                            if (validActivity)
                                            {
                                                sbReturn.Append((sbReturn.Length > 1 ? "," : "") + "{\"activity\":\"" + a + "\",");
                                                sbReturn.Append("\"deviceUrl\":\"http://" + serverIP + ":" + serverPortString + "/touchcontrol/json/getdevices?location=" + qsLocation + "&activity=" + a + "\",");
                                                sbReturn.Append("\"buttonUrl\":\"http://" + serverIP + ":" + serverPortString + "/touchcontrol/json/getbuttons?location=" + qsLocation + "&activity=" + a + "\"}");
                                            }
                                        }
                                    }
                                    else if (!string.IsNullOrEmpty(qsVisible))
                                    {
                                        // Without a location, the visible filter runs over every
                                        // activity of every location. Each entry has the form
                                        // location - activity and is split on that separator, so
                                        // Lounge - Watch TV gives Lounge and Watch TV.
                                        ArrayList locations = xmlParser.XmlGetAllActivitiesAndLocations();

                                        string[] splitOn = new string[] { " - " };

                                        foreach (string l in locations)
                                        {
                                            bool validActivity = true;

                                            if (qsVisible.ToLower() == "true" && !xmlParser.XmlIsActivityActive(l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[1], l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[0]) ||
                                                qsVisible.ToLower() == "false" && xmlParser.XmlIsActivityActive(l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[1], l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[0]))
                                            {
                                                validActivity = false;
                                            }

                                            if (validActivity)
                                            {
                                                sbReturn.Append((sbReturn.Length > 1 ? "," : "") + "{\"location\":\"" + l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[0] + "\",");
                                                sbReturn.Append("\"activity\":\"" + l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[1] + "\",");
                                                sbReturn.Append("\"deviceUrl\":\"http://" + serverIP + ":" + serverPortString + "/touchcontrol/json/getdevices?location=" + l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[0] + "&activity=" + l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[1] + "\",");
                                                sbReturn.Append("\"buttonUrl\":\"http://" + serverIP + ":" + serverPortString + "/touchcontrol/json/getbuttons?location=" + l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[0] + "&activity=" + l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[1] + "\"}");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // With no parameters at all, every activity of every location
                                    // is listed without filtering, each with its devices and
                                    // buttons links.
                                    ArrayList locations = xmlParser.XmlGetAllActivitiesAndLocations();

                                    string[] splitOn = new string[] { " - " };

                                    foreach (string l in locations)
                                    {
                                        sbReturn.Append((sbReturn.Length > 1 ? "," : "") + "{\"location\":\"" + l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[0] + "\",\"activity\":\"" + l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[1] + "\",");
                                        sbReturn.Append("\"deviceUrl\":\"http://" + serverIP + ":" + serverPortString + "/touchcontrol/json/getdevices?location=" + l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[0] + "&activity=" + l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[1] + "\",");
                                        sbReturn.Append("\"buttonUrl\":\"http://" + serverIP + ":" + serverPortString + "/touchcontrol/json/getbuttons?location=" + l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[0] + "&activity=" + l.Split(splitOn, StringSplitOptions.RemoveEmptyEntries)[1] + "\"}");
                                    }
                                }

                                sbReturn.Append("]");

                                context.Response.StatusCode = 200;
                                context.Response.ContentType = "application/json";
                                context.Response.Headers.Add("Access-Control-Allow-Origin", "*");

                                byte[] outArray = Encoding.UTF8.GetBytes(sbReturn.ToString());
                                context.Response.OutputStream.Write(outArray, 0, outArray.Length);
                                context.Response.Close();

                                return;
                            }
                            else if (context.Request.RawUrl.ToLower().IndexOf("getdevices") > 0)
                            {
                                StringBuilder sbReturn = new StringBuilder("[");

                                string qsActivity = "";
                                string qsLocation = "";

                                // Request data is gathered exactly as in getactivities, with the
                                // same rules for GET and for bodies.
                                NameValueCollection reqData = new NameValueCollection();

                                if (context.Request.HttpMethod == "GET")
                                {
                                    reqData = context.Request.QueryString;
                                }
                                else if (context.Request.HttpMethod == "POST" || context.Request.HttpMethod == "PUT")
                                {
                                    if (context.Request.HasEntityBody)
                                    {
                                        StreamReader sr = new StreamReader(context.Request.InputStream);
                                        string formData = sr.ReadToEnd();
                                        sr.Close();

                                        string[] formDataPairs = formData.Split('&');

                                        foreach (string formDataPair in formDataPairs)
                                        {
                                            reqData.Add(formDataPair.Split('=')[0], formDataPair.Split('=')[1]);
                                        }
                                    }
                                }

                                if (reqData != null && reqData.Count > 0)
                                {
                                    if (reqData["location"] != null)
                                    {
                                        qsLocation = reqData["location"].Split(',')[0];
                                    }

                                    if (reqData["activity"] != null)
                                    {
                                        qsActivity = reqData["activity"].Split(',')[0];
                                    }

                                    // Listing an activity's devices needs both location and
                                    // activity. With parameters but either one missing, the array
                                    // stays empty. Each device links to its buttons by device name
                                    // only.
                                    if (qsLocation != null && qsLocation != "" && qsActivity != null && qsActivity != "")
                                    {
                                        foreach (string[] d in xmlParser.XmlLoadDevicesForActivity(qsLocation, qsActivity))
                                        {
                                            sbReturn.Append((sbReturn.Length > 1 ? "," : "") + "{\"device\":\"" + d[0] + "\",");
                                            sbReturn.Append("\"buttonUrl\":\"http://" + serverIP + ":" + serverPortString + "/touchcontrol/json/getbuttons?device=" + d[0] + "\"}");
                                        }
                                    }
                                }
                                else
                                {
                                    // With no parameters, every device is listed.
                                    foreach (string[] d in xmlParser.XmlLoadAllDevices(true))
                                    {
                                        sbReturn.Append((sbReturn.Length > 1 ? "," : "") + "{\"device\":\"" + d[0] + "\",");
                                        sbReturn.Append("\"buttonUrl\":\"http://" + serverIP + ":" + serverPortString + "/touchcontrol/json/getbuttons?device=" + d[0] + "\"}");
                                    }
                                }

                                sbReturn.Append("]");

                                context.Response.StatusCode = 200;
                                context.Response.ContentType = "application/json";
                                context.Response.Headers.Add("Access-Control-Allow-Origin", "*");

                                byte[] outArray = Encoding.UTF8.GetBytes(sbReturn.ToString());
                                context.Response.OutputStream.Write(outArray, 0, outArray.Length);
                                context.Response.Close();

                                return;
                            }
                            else if (context.Request.RawUrl.ToLower().IndexOf("getbuttons") > 0)
                            {
                                StringBuilder sbReturn = new StringBuilder("[");

                                string qsActivity = "";
                                string qsLocation = "";
                                string qsDevice = "";

                                // Parameters are gathered as in getactivities. Then location,
                                // activity and device each keep only their first comma-joined
                                // value.
                                NameValueCollection reqData = new NameValueCollection();

                                if (context.Request.HttpMethod == "GET")
                                {
                                    reqData = context.Request.QueryString;
                                }
                                else if (context.Request.HttpMethod == "POST" || context.Request.HttpMethod == "PUT")
                                {
                                    if (context.Request.HasEntityBody)
                                    {
                                        StreamReader sr = new StreamReader(context.Request.InputStream);
                                        string formData = sr.ReadToEnd();
                                        sr.Close();

                                        string[] formDataPairs = formData.Split('&');

                                        foreach (string formDataPair in formDataPairs)
                                        {
                                            reqData.Add(formDataPair.Split('=')[0], formDataPair.Split('=')[1]);
                                        }
                                    }
                                }

                                if (reqData != null && reqData.Count > 0)
                                {
                                    if (reqData["location"] != null)
                                    {
                                        qsLocation = reqData["location"].Split(',')[0];
                                    }

                                    if (reqData["activity"] != null)
                                    {
                                        qsActivity = reqData["activity"].Split(',')[0];
                                    }

                                    if (reqData["device"] != null)
                                    {
                                        qsDevice = reqData["device"].Split(',')[0];
                                    }

                                    // Only buttons whose type starts with one of the listed
                                    // command prefixes are returned. irc2 is already covered by ir
                                    // but is listed as well.
                                    if (qsLocation != null && qsLocation != "" && qsActivity != null && qsActivity != "")
                                    {
                                        foreach (string[] b in xmlParser.XmlLoadActivityButtons(qsLocation, qsActivity))
                                        {
                                            bool validButton = true;

                                            if (!b[1].ToLower().StartsWith("ir") && !b[1].ToLower().StartsWith("cmd") && !b[1].ToLower().StartsWith("ahk") && !b[1].ToLower().StartsWith("http") && !b[1].ToLower().StartsWith("gc") && !b[1].ToLower().StartsWith("trans") && !b[1].ToLower().StartsWith("irc2") && !b[1].ToLower().StartsWith("url") && !b[1].ToLower().StartsWith("mac"))
                                            {
                                                validButton = false;
                                            }

                                            if (validButton && qsDevice != null && qsDevice != "")
                                            {
                                                // With location and activity given, a device
                                                // parameter further keeps only buttons whose element
                                                // 13 matches it. Element 13 is also the value
                                                // emitted as device.
                                                if (b[13] != qsDevice)
                                                {
                                                    validButton = false;
                                                }
                                            }

                                            if (validButton)
                                            {
                                                // A literal backslash-n or backslash-r in a name is
                                                // escaped once for the name field and twice inside
                                                // execUrl, which is a URL carried in JSON. For
                                                // example, a name A\nB is emitted as A\\nB, which
                                                // decodes to A\nB. In execUrl it is emitted as
                                                // A\\\\nB, which decodes to A\\nB.
                                                sbReturn.Append((sbReturn.Length > 1 ? "," : "") + "{\"name\":\"" + b[0].Replace("\\n", "\\\\n").Replace("\\r", "\\\\r") + "\",");
                                                sbReturn.Append("\"type\":\"" + b[1].ToLower() + "\",");
                                                sbReturn.Append("\"device\":\"" + b[13] + "\",");
                                                sbReturn.Append("\"execUrl\":\"http://" + serverIP + ":" + serverPortString + "/touchcontrol/json/executebutton?device=" + b[13] + "&button=" + b[0].Replace("\\n", "\\\\\\\\n").Replace("\\r", "\\\\\\\\r") + "\"}");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // get buttons for device if specified
                                        if (qsDevice != null && qsDevice != "")
                                        {
                                            // get buttons for device
                                            foreach (string[] b in xmlParser.XmlLoadAllDeviceButtons(qsDevice, 0))
                                            {
                                                // Without location and activity but with a device,
                                                // all of that device's buttons of a supported type
                                                // are listed under the requested device name.
                                                // Element 13 is not consulted on this path.
                                                if (b[1].ToLower().StartsWith("ir") || b[1].ToLower().StartsWith("cmd") || b[1].ToLower().StartsWith("ahk") || b[1].ToLower().StartsWith("http") || b[1].ToLower().StartsWith("gc") || b[1].ToLower().StartsWith("trans") || b[1].ToLower().StartsWith("irc2") || b[1].ToLower().StartsWith("url") || b[1].ToLower().StartsWith("mac"))
                                                {
                                                    sbReturn.Append((sbReturn.Length > 1 ? "," : "") + "{\"name\":\"" + b[0].Replace("\\n", "\\\\n").Replace("\\r", "\\\\r") + "\",");
                                                    sbReturn.Append("\"type\":\"" + b[1].ToLower() + "\",");
                                                    sbReturn.Append("\"device\":\"" + qsDevice + "\",");
                                                    sbReturn.Append("\"execUrl\":\"http://" + serverIP + ":" + serverPortString + "/touchcontrol/json/executebutton?device=" + qsDevice + "&button=" + b[0].Replace("\\n", "\\\\\\\\n").Replace("\\r", "\\\\\\\\r") + "\"}");
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // get buttons for all devices
                                    foreach (string[] d in xmlParser.XmlLoadAllDevices(true))
                                    {
                                        // With no parameters, every device's buttons are gathered,
                                        // so the reply covers the whole configuration. Devices
                                        // without buttons add nothing.
                                        ArrayList buttons = xmlParser.XmlLoadDeviceButtons(d[0]);

                                        if (buttons.Count > 0)
                                        {
                                            foreach (string[] b in buttons)
                                            {
                                                if (b[1].ToLower().StartsWith("ir") || b[1].ToLower().StartsWith("cmd") || b[1].ToLower().StartsWith("ahk") || b[1].ToLower().StartsWith("http") || b[1].ToLower().StartsWith("gc") || b[1].ToLower().StartsWith("trans") || b[1].ToLower().StartsWith("irc2") || b[1].ToLower().StartsWith("url") || b[1].ToLower().StartsWith("mac"))
                                                {
                                                    sbReturn.Append((sbReturn.Length > 1 ? "," : "") + "{\"name\":\"" + b[0].Replace("\\n", "\\\\n").Replace("\\r", "\\\\r") + "\",");
                                                    sbReturn.Append("\"type\":\"" + b[1].ToLower() + "\",");
                                                    sbReturn.Append("\"device\":\"" + d[0] + "\",");
                                                    sbReturn.Append("\"execUrl\":\"http://" + serverIP + ":" + serverPortString + "/touchcontrol/json/executebutton?device=" + d[0] + "&button=" + b[0].Replace("\\n", "\\\\\\\\n").Replace("\\r", "\\\\\\\\r") + "\"}");
                                                }
                                            }
                                        }
                                    }
                                }

                                sbReturn.Append("]");

                                context.Response.StatusCode = 200;
                                context.Response.ContentType = "application/json";
                                context.Response.Headers.Add("Access-Control-Allow-Origin", "*");

                                byte[] outArray = Encoding.UTF8.GetBytes(sbReturn.ToString());
                                context.Response.OutputStream.Write(outArray, 0, outArray.Length);
                                context.Response.Close();

                                return;
                            }
                            else if (context.Request.RawUrl.ToLower().IndexOf("getbutton") > 0)
                            {
                                // Unlike the list routes, this route returns a single object
                                // rather than an array. The body is empty when device or button is
                                // missing or the button is not found, and it is an empty object
                                // for an unsupported type. The type is echoed in its stored case
                                // rather than lowercased.
                                StringBuilder sbReturn = new StringBuilder();

                                string qsDevice = "";
                                string qsButton = "";

                                NameValueCollection reqData = new NameValueCollection();

                                if (context.Request.HttpMethod == "GET")
                                {
                                    reqData = context.Request.QueryString;
                                }
                                else if (context.Request.HttpMethod == "POST" || context.Request.HttpMethod == "PUT")
                                {
                                    if (context.Request.HasEntityBody)
                                    {
                                        StreamReader sr = new StreamReader(context.Request.InputStream);
                                        string formData = sr.ReadToEnd();
                                        sr.Close();

                                        string[] formDataPairs = formData.Split('&');

                                        foreach (string formDataPair in formDataPairs)
                                        {
                                            reqData.Add(formDataPair.Split('=')[0], formDataPair.Split('=')[1]);
                                        }
                                    }
                                }

                                if (reqData != null && reqData.Count > 0)
                                {
                                    if (reqData["device"] != null)
                                    {
                                        qsDevice = reqData["device"].Split(',')[0];
                                    }

                                    if (reqData["button"] != null)
                                    {
                                        qsButton = reqData["button"].Split(',')[0];
                                    }

                                    if (qsDevice != null && qsDevice != "" && qsButton != null && qsButton != "")
                                    {
                                        XmlNode buttonNode = xmlParser.XmlGetButton(qsDevice, qsButton);
                                        if (buttonNode != null)
                                        {
                                            // A button node without a name or type attribute makes
                                            // GetNamedItem return null, the read throws, and the
                                            // outer catch answers 400.
                                            string buttonName = buttonNode.Attributes.GetNamedItem("name").InnerText;
                                            string buttonType = buttonNode.Attributes.GetNamedItem("type").InnerText;
                                            if (buttonType.ToLower().StartsWith("ir") || buttonType.ToLower().StartsWith("cmd") || buttonType.ToLower().StartsWith("ahk") || buttonType.ToLower().StartsWith("http") || buttonType.ToLower().StartsWith("gc") || buttonType.ToLower().StartsWith("trans") || buttonType.ToLower().StartsWith("irc2") || buttonType.ToLower().StartsWith("url") || buttonType.ToLower().StartsWith("mac"))
                                            {
                                                sbReturn.Append("{\"name\":\"" + buttonName.Replace("\\n", "\\\\n").Replace("\\r", "\\\\r") + "\",");
                                                sbReturn.Append("\"type\":\"" + buttonType + "\",");
                                                sbReturn.Append("\"device\":\"" + qsDevice + "\",");
                                                sbReturn.Append("\"execUrl\":\"http://" + serverIP + ":" + serverPortString + "/touchcontrol/json/executebutton?device=" + qsDevice + "&button=" + buttonName.Replace("\\n", "\\\\\\\\n").Replace("\\r", "\\\\\\\\r") + "\"}");
                                            }
                                            else
                                            {
                                                // An empty object tells the client the button exists
                                                // but has a type this API does not run.
                                                sbReturn.Append("{");
                                                // no name, type, exec url for an unsupported command type
                                                sbReturn.Append("}");
                                            }
                                        }
                                    }
                                }

                                context.Response.StatusCode = 200;
                                context.Response.ContentType = "application/json";
                                context.Response.Headers.Add("Access-Control-Allow-Origin", "*");

                                byte[] outArray = Encoding.UTF8.GetBytes(sbReturn.ToString());
                                context.Response.OutputStream.Write(outArray, 0, outArray.Length);
                                context.Response.Close();

                                return;
                            }
                            else if (context.Request.RawUrl.ToLower().IndexOf("executebutton") > 0)
                            {
                                string qsDevice = "";
                                string qsButton = "";
                                string commandType = "";
                                // feedback defaults to the text false, so a request without it
                                // still parses as a boolean further down.
                                string feedBack = "false";
                                string txtDelay = "";

                                service.TestCode = "";

                                // These are the extra request parameters passed on to the command,
                                // keyed by parameter name.
                                Dictionary<string, string> reqArgs = new Dictionary<string, string>();

                                NameValueCollection reqData = new NameValueCollection();

                                if (context.Request.HttpMethod == "GET")
                                {
                                    reqData = context.Request.QueryString;
                                }
                                else if (context.Request.HttpMethod == "POST" || context.Request.HttpMethod == "PUT")
                                {
                                    if (context.Request.HasEntityBody)
                                    {
                                        StreamReader sr = new StreamReader(context.Request.InputStream);
                                        string formData = sr.ReadToEnd();
                                        sr.Close();

                                        string[] formDataPairs = formData.Split('&');

                                        foreach (string formDataPair in formDataPairs)
                                        {
                                            reqData.Add(formDataPair.Split('=')[0], formDataPair.Split('=')[1]);
                                        }
                                    }
                                }

                                if (reqData != null && reqData.Count > 0)
                                {
                                    if (reqData["device"] != null)
                                    {
                                        qsDevice = reqData["device"].Split(',')[0];
                                    }

                                    if (reqData["button"] != null)
                                    {
                                        qsButton = reqData["button"].Split(',')[0];
                                    }

                                    if (reqData["feedback"] != null)
                                    {
                                        feedBack = reqData["feedback"].Split(',')[0];
                                    }

                                    if (reqData["delay"] != null)
                                    {
                                        txtDelay = reqData["delay"].Split(',')[0];
                                    }

                                    // Every parameter other than device, button, feedback and
                                    // delay becomes a command argument, with comma-joined values
                                    // for repeated keys.
                                    foreach (string key in reqData.AllKeys)
                                    {
                                        if (key != "device" && key != "button" && key != "feedback" && key != "delay")
                                        {
                                            reqArgs.Add(key, reqData[key]);
                                        }
                                    }
                                }

                                // Both device and button are required; if either is missing, the
                                // reply is 400.
                                if (qsDevice != null && qsDevice != "" && qsButton != null && qsButton != "")
                                {
                                    // or is this from the inter-touchcontrol server command?
                                    if (qsDevice.StartsWith("[IRC2]"))
                                    {
                                        // A device prefixed with [IRC2] is run as an irc2 command
                                        // without any button-type lookup, and the prefix is
                                        // removed with surrounding spaces trimmed. For example,
                                        // [IRC2] Den TV becomes Den TV.
                                        commandType = "irc2";
                                        qsDevice = qsDevice.Replace("[IRC2]", "").TrimStart().TrimEnd();
                                    }
                                    else
                                    {
                                        // An empty type means the button was not found in the
                                        // configuration, and the request is answered with 400
                                        // below.
                                        commandType = xmlParser.XmlGetButtonType(qsDevice, qsButton);
                                    }

                                    if (commandType != "")
                                    {
                                        // An explicit delay takes precedence; a non-numeric delay
                                        // leaves 0 and the command runs at once. Without one, a
                                        // type containing ! takes its delay from the button's
                                        // repeat interval. That interval must parse as a float, or
                                        // the outer catch answers 400.
                                        float delayInt = 0.0f;

                                        if (txtDelay.Length > 0)
                                        {
                                            try
                                            {
                                                delayInt = float.Parse(txtDelay);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        else
                                        {
                                            if (commandType.Contains("!"))
                                            {
                                                delayInt = float.Parse(xmlParser.XmlGetButtonRepeatInterval(qsDevice, qsButton));
                                            }
                                        }

                                        // A positive delay hands the command to a new thread and
                                        // answers at once, before the command has run. With no
                                        // delay, the command runs on this thread through
                                        // executeJSONButton with false as the last argument, and
                                        // no reply is written in this method on that path.
                                        if (delayInt > 0)
                                        {
                                            // start the thread that handles sending the command
                                            Thread thisThread = new Thread(executeJSONButtonThread);

                                            // add all of the arguments to an arraylist and send it to the thread
                                            ArrayList commandArgs = new ArrayList();
                                            // The thread receives one list in this fixed order:
                                            // delay, device, button, type, arguments, feedback,
                                            // then the request context.
                                            commandArgs.Add(delayInt);
                                            commandArgs.Add(qsDevice);
                                            commandArgs.Add(qsButton);
                                            commandArgs.Add(commandType);
                                            commandArgs.Add(reqArgs);
                                            commandArgs.Add(feedBack);
                                            commandArgs.Add(context);

                                            thisThread.Start(commandArgs);

                                            // return an empty result with a 200 OK status
                                            if (Convert.ToBoolean(feedBack))
                                            {
                                                // The result is not known yet, so a feedback request
                                                // gets a JSON object whose feedback value is empty.
                                                // feedback must parse as a boolean here; if it does
                                                // not, the outer catch answers 400 after the thread
                                                // has already started.
                                                string rtnResult = "{\"feedback\":\"\"}";

                                                context.Response.StatusCode = 200;
                                                context.Response.ContentType = "application/json";
                                                context.Response.Headers.Add("Access-Control-Allow-Origin", "*");

                                                byte[] outArray = Encoding.UTF8.GetBytes(rtnResult);
                                                context.Response.OutputStream.Write(outArray, 0, outArray.Length);
                                                context.Response.Close();
                                            }
                                            else
                                            {
                                                // Without feedback, the reply is a bare 200.
                                                context.Response.StatusCode = 200;
                                                context.Response.Close();
                                            }

                                            return;
                                        }
                                        else
                                        {
                                            // send the command directly
                                            executeJSONButton(qsDevice, qsButton, commandType, reqArgs, feedBack, context, false);
                                        }
                                    }
                                    else
                                    {
                                        // button not found - return 400 bad request
                                        try
                                        {
                                            // This 400 carries no body; a failure while sending it
                                            // is swallowed.
                                            context.Response.StatusCode = 400;

                                            context.Response.OutputStream.Flush();
                                            context.Response.OutputStream.Close();
                                            context.Response.Close();
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                else
                                {
                                    // device and/or button not specified - return 400 bad request
                                    try
                                    {
                                        context.Response.StatusCode = 400;

                                        context.Response.OutputStream.Flush();
                                        context.Response.OutputStream.Close();
                                        context.Response.Close();
                                    }
                                    catch
                                    {
                                    }
                                }

                                return;
                            }
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("udpserver") > 0)
                        {
                            // udpserver relays text onto the local network. The text comes from
                            // the data query value, or from the whole body when the query has no
                            // entries. With entries but no data key the value is null and reading
                            // its length throws; the local catch logs that, and the reply is 200
                            // whatever happens.
                            try
                            {
                                // get the data from the query string or the request body
                                string udpSendData = "";

                                if (context.Request.QueryString != null)
                                {
                                    if (context.Request.QueryString.Count > 0)
                                    {
                                        udpSendData = context.Request.QueryString["data"];
                                    }
                                }

                                // An empty data value also falls back to the request body.
                                if (udpSendData.Length == 0)
                                {
                                    var reader = new StreamReader(context.Request.InputStream);
                                    udpSendData = reader.ReadToEnd();
                                    reader.Close();
                                }

                                if (udpSendData.Length > 0)
                                {
                                    // convert it to ASCII bytes
                                    Byte[] sendBytes = Encoding.ASCII.GetBytes(udpSendData);

                                    // attempt to send it as UDP
                                    UdpClient udpClient = new UdpClient();
                                    // The text is sent as ASCII to the broadcast address on port
                                    // 8850, so any character outside ASCII becomes a question
                                    // mark. Nothing is sent for empty text.
                                    udpClient.Connect(System.Net.IPAddress.Broadcast, 8850);
                                    udpClient.EnableBroadcast = true;
                                    udpClient.Send(sendBytes, sendBytes.Length);
                                    udpClient.Close();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only the message reaches the console; the client still gets 200
                                // below.
                                Console.WriteLine(ex.Message);
                                // we failed, not much we can do
                            }

                            context.Response.StatusCode = 200;
                            context.Response.Close();

                            return;
                        }

                        // Second route chain, reached by requests that no branch above answered.
                        // The commandtype header chooses the family, matched case-insensitively by
                        // prefix except for irc2. A missing header or any other type runs an IR
                        // command.
                        if (context.Request.RawUrl.ToLower().IndexOf("executecommand") > 0 || context.Request.RawUrl.ToLower().IndexOf("executeircommand") > 0)
                        {
                            service.TestCode = "";
                            if (headerValues["x-touchcontrol_commandtype"] != null && headerValues["x-touchcontrol_commandtype"].ToLower().StartsWith("cmd"))
                            {
                                // For cmd, feedback is requested by a < anywhere in the header
                                // value. For ahk, et and gc, the header must end with <.
                                service.ExecuteCommand(headerValues["x-touchcontrol_commandtype"].Contains("<"), false);
                            }
                            else if (headerValues["x-touchcontrol_commandtype"] != null && headerValues["x-touchcontrol_commandtype"].ToLower().StartsWith("ahk"))
                            {
                                if (headerValues["x-touchcontrol_commandtype"].EndsWith("<"))
                                {
                                    service.ExecuteAHK(true, false);
                                }
                                else
                                {
                                    service.ExecuteAHK(false, false);
                                }
                            }
                            else if (headerValues["x-touchcontrol_commandtype"] != null && headerValues["x-touchcontrol_commandtype"].ToLower().StartsWith("et"))
                            {
                                if (headerValues["x-touchcontrol_commandtype"].EndsWith("<"))
                                {
                                    // Only the et and gc feedback paths write and close the reply
                                    // in this method. A non-empty result is echoed as the body.
                                    // The other paths write nothing here and return.
                                    string etResult = service.ExecuteET(true, false, false, false, true);

                                    if (etResult != "")
                                    {
                                        // we have text to echo to the stream
                                        StreamWriter sw = new StreamWriter(context.Response.OutputStream);
                                        sw.Write(etResult);
                                        sw.Flush();
                                        sw.Close();
                                    }

                                    try
                                    {
                                        context.Response.StatusCode = 200;

                                        context.Response.OutputStream.Flush();
                                        context.Response.OutputStream.Close();
                                        context.Response.Close();
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                    service.ExecuteET(false, false, false, false, false);
                            }
                            else if (headerValues["x-touchcontrol_commandtype"] != null && headerValues["x-touchcontrol_commandtype"].ToLower().StartsWith("gc"))
                            {
                                if (headerValues["x-touchcontrol_commandtype"].EndsWith("<"))
                                {
                                    string etResult = service.ExecuteET(true, true, false, false, true);

                                    if (etResult != "")
                                    {
                                        // we have text to echo to the stream
                                        StreamWriter sw = new StreamWriter(context.Response.OutputStream);
                                        sw.Write(etResult);
                                        sw.Flush();
                                        sw.Close();
                                    }

                                    try
                                    {
                                        context.Response.StatusCode = 200;

                                        context.Response.OutputStream.Flush();
                                        context.Response.OutputStream.Close();
                                        context.Response.Close();
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                    service.ExecuteET(false, true, false, false, false);
                            }
                            else if (headerValues["x-touchcontrol_commandtype"] != null && headerValues["x-touchcontrol_commandtype"].ToLower() == "irc2")
                            {
                                // The header must equal irc2, in any case, rather than merely
                                // start with it.
                                service.ExecuteIrc2Command(false);
                            }
                            else
                            {
                                // This default also covers requests without the header.
                                service.ExecuteIrCommand(false, false);
                            }

                            return;
                        }
                        else if (context.Request.RawUrl.ToLower().IndexOf("getbuttonarchive") > 0)
                        {
                            // The archive name is the text after the last slash of the raw URL, so
                            // /touchcontrol/getbuttonarchive/Play gives Play. A URL ending in a
                            // slash gives an empty name, and nothing is served.
                            string guess = context.Request.RawUrl.Substring(context.Request.RawUrl.LastIndexOf('/') + 1);

                            if (guess != null && guess != "")
                            {
                                service.GetButtonArchive(guess);
                            }

                            // The busy marker is cleared even though this route never sets it,
                            // which also releases a marker held by another request.
                            currentRequest = "";

                            return;
                        }
                        else
                        {
                            // Anything that matched no route gets 404 with a description and no
                            // body, and the label is restored from the snapshot.
                            context.Response.StatusCode = 404;
                            context.Response.StatusDescription = "Requested function not found.";

                            context.Response.Close();

                            if (this.InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    toolStripStatusLabel1.Text = currentStatusLabelText;
                                }));
                            }
                            else
                            {
                                toolStripStatusLabel1.Text = currentStatusLabelText;
                            }

                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception that escapes a branch lands here. The busy marker is cleared so
                // that archive and config requests are not locked out afterwards.
                currentRequest = "";

                try
                {
                    // A 400 is attempted only when a request was obtained; any failure while
                    // sending it is swallowed.
                    if (context != null)
                    {
                        context.Response.StatusCode = 400;

                        context.Response.OutputStream.Flush();
                        context.Response.OutputStream.Close();
                        context.Response.Close();
                    }
                }
                catch
                {
                }

                // The label is restored here as well, so a failed config request does not leave
                // the in-progress text on screen.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate ()
                    {
                        toolStripStatusLabel1.Text = currentStatusLabelText;
                    }));
                }
                else
                {
                    toolStripStatusLabel1.Text = currentStatusLabelText;
                }

                // restart the async receive when the failure came before it was restarted
                if (context == null && httpListener != null && !listenerAborted)
                {
                    // When EndGetContext itself failed, the listener was never re-armed above, so
                    // it is re-armed here. Once a request was obtained it had already been
                    // re-armed, and this condition keeps a second accept from being queued.
                    httpListener.BeginGetContext(new AsyncCallback(ListenerCallback), httpListener);
                }
            }

            // Reached only when no branch returned: the listener was gone or aborted, there was no
            // request, or the catch ran. The snapshot is written back to the label.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    toolStripStatusLabel1.Text = currentStatusLabelText;
                }));
            }
            else
            {
                toolStripStatusLabel1.Text = currentStatusLabelText;
            }
        }
    }
}
