/*
 * Runs button commands for two kinds of caller and serves the clients their configuration. A local
 * caller, such as a socket connection, sets TestCode. The HTTP listener sets Context and leaves
 * TestCode empty, so GetCommand reads the command from the request body. Each Execute method gets
 * its code through GetCommand and passes it to a Run helper, which may go through RunMacro and
 * RunStep. Unless callerReplies is set, the Execute method then answers the request with Reply.
 * The configuration paths build XML or zip bytes, cache them in a static dictionary under
 * configLock and write them with WriteResponse. Device sockets are pooled per instance in rsock
 * and rsockDict, and server state lives in DeviceConfig.instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml;
using Ionic.Zip;
using TouchControl.Properties;

namespace TouchControl
{
    /// <summary>
    /// Runs button commands (USB-UIRT, Global Cache, iRTrans, event servers, HTTP, command line,
    /// AutoHotKey, IRCommand2 and macros of these) and serves the clients their configuration and
    /// archives. Local callers set TestCode; the HTTP listener sets Context and leaves TestCode ""
    /// when the command travels in the request body.
    /// </summary>
    internal class Service
    {
        /// <summary>
        /// Static, so every Service instance shares this lock and the cache below, whichever socket
        /// connection or listener owns it.
        /// </summary>
        private static readonly object configLock = new object();
        /// <summary>
        /// Keys are the kind of configuration plus ":SockPort:ServerVersionString" (see
        /// CachedConfig). The values are the finished XML or zip bytes, and every caller is handed
        /// the same array.
        /// </summary>
        private static Dictionary<string, byte[]> configCache = new Dictionary<string, byte[]>();

        // Per thread: the HTTP listener serves requests side by side through one Service.
        private readonly ThreadLocal<string> testCode = new ThreadLocal<string>(() => "");
        /// <summary>
        /// Thread-local, so requests handled side by side through one Service each see their own
        /// context. A thread that never set it reads null.
        /// </summary>
        private readonly ThreadLocal<HttpListenerContext> requestContext = new ThreadLocal<HttpListenerContext>();
        /// <summary>
        /// Not thread-local: one repeat count holds for every thread using this instance. It is
        /// only a fallback for codes without their own #n.
        /// </summary>
        private int irRepeat = 1;
        /// <summary>
        /// Shared by every thread of this instance. GetSocket locks it before adding, and the owner
        /// may replace it with null when it closes the sockets.
        /// </summary>
        private ListDictionary socketPool = new ListDictionary();

        internal HttpListenerContext Context
        {
            get { return requestContext.Value; }
            // Sets the context for the current thread only. It must be set before an Execute or
            // Get method runs on that thread.
            set { requestContext.Value = value; }
        }
        /// <summary>
        /// Optional. When null, GetParser falls back to DeviceConfig's parser and then to
        /// XmlParser.instance.
        /// </summary>
        internal XmlParser Parser { get; set; }
        /// <summary>
        /// Written into the configuration's root as sockPort and made part of the config cache key.
        /// </summary>
        internal int SockPort { get; set; }
        /// <summary>
        /// Goes into the root's version attribute, into the archive's version.txt and into the
        /// cache key. Null is written as "".
        /// </summary>
        internal string ServerVersionString { get; set; }

        /// <summary>
        /// The command to run. "" on the HTTP paths means the command is in the request body.
        /// </summary>
        internal string TestCode
        {
            // Each thread starts with "" and sees only what it set itself.
            get { return testCode.Value; }
            set { testCode.Value = value; }
        }

        /// <summary>
        /// USB-UIRT repeat count for IR codes that carry no #n of their own.
        /// </summary>
        internal int IrRepeat
        {
            get { return irRepeat; }
            // Values of zero or below are treated as 1 by RunIr.
            set { irRepeat = value; }
        }

        /// <summary>
        /// The socket to the default event server.
        /// </summary>
        internal RemoteSocket rsock { get; set; }

        /// <summary>
        /// TCP sockets by "host:port", shared with the callers that close them.
        /// </summary>
        internal ListDictionary rsockDict
        {
            // Setting null is allowed: GetSocket creates a new pool when it next needs one.
            get { return socketPool; }
            set { socketPool = value; }
        }

        #region commands

        /// <summary>
        /// Runs a bare USB-UIRT code or a command string of [type]payload steps and returns the
        /// feedback of the steps as Name^text|...
        /// </summary>
        internal string ExecuteIrCommand(bool isMacro, bool callerReplies)
        {
            bool fromRequest;
            // For a request, the body is read here and can't be read a second time, so each
            // Execute method calls GetCommand exactly once.
            string code = GetCommand(out fromRequest);
            string result = "";

            // An empty or blank command runs nothing, but a request still gets its empty reply
            // below.
            if (code.Trim() != "")
            {
                // the legacy executeircommand path also carries trans, http and mac commands
                string requestType = fromRequest ? RequestCommandType() : "";
                if (requestType.StartsWith("trans"))
                {
                    // Example: a type of "trans<" sends to iRTrans and waits for the reply, while
                    // "trans" sends without waiting.
                    result = RunEvent(code, requestType.Contains("<"), false, true, false);
                }
                else if (requestType.StartsWith("http"))
                {
                    result = RunHttp(code, requestType.Contains("<"));
                }
                else if (isMacro || requestType.StartsWith("mac") || IsCommandString(code))
                {
                    result = RunMacro(code);
                }
                else
                {
                    // Anything else is taken as a bare USB-UIRT code, optionally ending in #n.
                    result = RunIr(code);
                }
            }

            // With callerReplies set, the caller writes the response itself. Otherwise the request
            // is answered and closed here, and the caller must not write to it again.
            if (fromRequest && !callerReplies)
            {
                Reply(result);
            }
            return result;
        }

        /// <summary>
        /// Runs exe^touchcontrolargs^args and returns its standard output when feedback is wanted.
        /// </summary>
        internal string ExecuteCommand(bool waitForFeedback, bool callerReplies)
        {
            bool fromRequest;
            string code = GetCommand(out fromRequest);
            // The code may come encrypted from parseMacro output, so it is decrypted before it is
            // split into program and arguments.
            string result = code.Trim() != "" ? RunCommand(Decrypted(code), waitForFeedback) : "";

            if (fromRequest && !callerReplies)
            {
                Reply(result);
            }
            return result;
        }

        /// <summary>
        /// Runs the AutoHotKey script in TestCode and returns its standard output when feedback is
        /// wanted.
        /// </summary>
        internal string ExecuteAHK(bool waitForFeedback, bool callerReplies)
        {
            bool fromRequest;
            string code = GetCommand(out fromRequest);
            // As with ExecuteCommand, the script is decrypted when it was encrypted, and an empty
            // script starts nothing.
            string result = code.Trim() != "" ? RunAHK(Decrypted(code), waitForFeedback) : "";

            if (fromRequest && !callerReplies)
            {
                Reply(result);
            }
            return result;
        }

        /// <summary>
        /// Sends METHOD:http(s)://host:port/path (or host:port:port3g:METHOD:path) with its
        /// properties and returns the response body when feedback is wanted.
        /// </summary>
        internal string ExecuteHttp(bool waitForFeedback, bool callerReplies)
        {
            bool fromRequest;
            string code = GetCommand(out fromRequest);
            // No decryption on this path. The command text goes to RunHttp as it came, with any
            // properties attached.
            string result = code.Trim() != "" ? RunHttp(code, waitForFeedback) : "";

            if (fromRequest && !callerReplies)
            {
                Reply(result);
            }
            return result;
        }

        /// <summary>
        /// Sends [UDP%]host:port[:port3g]:code to an event server, a Global Cache or an iRTrans
        /// box and returns the reply when feedback is wanted.
        /// </summary>
        internal string ExecuteET(bool waitForFeedback, bool isGC, bool isTrans, bool useUdp, bool callerReplies)
        {
            bool fromRequest;
            string code = GetCommand(out fromRequest);
            // The flags only choose the default server and the line end. A payload with its own
            // host:port goes there whatever the flags say.
            string result = code.Trim() != "" ? RunEvent(code, waitForFeedback, isGC, isTrans, useUdp) : "";

            if (fromRequest && !callerReplies)
            {
                Reply(result);
            }
            return result;
        }

        /// <summary>
        /// Clicks Device^Button in IRCommand2.
        /// </summary>
        internal bool ExecuteIrc2Command(bool callerReplies)
        {
            bool fromRequest;
            string code = GetCommand(out fromRequest);
            // Runs even for an empty code, which simply yields false because it has no '^'.
            bool clicked = RunIrc2(code);

            if (fromRequest && !callerReplies)
            {
                // The request is answered with an empty 200 whether or not the button was clicked.
                // Only the local caller sees the result.
                Reply("");
            }
            return clicked;
        }

        /// <summary>
        /// Starts node with the script, keeps the process on the main form and writes its id to
        /// the id file in the script's folder, where startNodeJs looks for it.
        /// </summary>
        internal void NodeJS(string scriptPath)
        {
            // Keeps the trailing separator, for example "C:\s\run.js" gives "C:\s\". A bare file
            // name gives "", and then no working directory is set and the id file lands in the
            // current directory.
            string scriptFolder = scriptPath.Substring(0, scriptPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);

            ProcessStartInfo processStartInfo = new ProcessStartInfo("node");
            processStartInfo.Arguments = "\"" + scriptPath + "\"";
            // Started without the shell and without a window, so node runs hidden in the
            // background.
            processStartInfo.UseShellExecute = false;
            processStartInfo.CreateNoWindow = true;
            processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            if (scriptFolder != "")
            {
                processStartInfo.WorkingDirectory = scriptFolder;
            }

            // The new process replaces whatever nodeProc held before. This method doesn't stop the
            // earlier one.
            DeviceConfig.instance.nodeProc = Process.Start(processStartInfo);
            // The file holds only the decimal process id.
            File.WriteAllText(scriptFolder + DeviceConfig.nodeJsPidFile, DeviceConfig.instance.nodeProc.Id.ToString());
        }

        #endregion

        #region server state

        internal string GetServerState(string key)
        {
            // The dictionary is shared by all Service instances, so reads and writes lock on it.
            Dictionary<string, string> state = DeviceConfig.instance.serverState;
            lock (state)
            {
                string value;
                // A null key and a missing key both give "", so callers can't tell "unset" from
                // "set to empty".
                return (key != null && state.TryGetValue(key, out value)) ? value : "";
            }
        }

        internal void SetServerState(string key, string value)
        {
            Dictionary<string, string> state = DeviceConfig.instance.serverState;
            lock (state)
            {
                // Adds or overwrites. A null key makes Dictionary throw, and that exception
                // reaches the caller.
                state[key] = value;
            }
        }

        #endregion

        #region client configuration and archives

        /// <summary>
        /// Writes the client configuration XML (apps before 6) to the response.
        /// </summary>
        internal void GetConfigXml(string udid, bool deviceFunctions)
        {
            // The status and headers are written by WriteResponse. A build error becomes a 500.
            WriteResponse("text/xml; charset=utf-8", delegate ()
            {
                // The key is "xml:True" or "xml:False", so the variants with and without device
                // functions are cached apart.
                return CachedConfig("xml:" + deviceFunctions, delegate () { return BuildConfigXml(deviceFunctions); });
            });
        }

        /// <summary>
        /// Writes the client configuration archive (apps 6 and later) to the response: the
        /// configuration XML, version.txt and the images, html and script it refers to.
        /// </summary>
        internal void GetConfigArchive()
        {
            WriteResponse("application/zip", delegate ()
            {
                // The archive is always built with device functions, because BuildConfigArchive
                // calls BuildConfigXml(true).
                return CachedConfig("archive", BuildConfigArchive);
            });
        }

        /// <summary>
        /// Writes the recovery export (configuration and scripts, no images) to the response.
        /// </summary>
        internal void GetRecoveryArchive()
        {
            WriteResponse("application/zip", delegate ()
            {
                // Not cached: the export is built again on every request. A missing file gives
                // null, which becomes a 404.
                string zipFile = DeviceConfig.instance.buildFullConfigExport(true);
                return File.Exists(zipFile) ? File.ReadAllBytes(zipFile) : null;
            });
        }

        /// <summary>
        /// Writes a zip of the html folder to the response.
        /// </summary>
        internal void GetHtmlArchive()
        {
            WriteResponse("application/zip", delegate ()
            {
                // DataPath always ends in a backslash, so this is "<data path>\html".
                string htmlFolder = DataPath() + "html";
                if (!Directory.Exists(htmlFolder))
                {
                    // Without an html folder the client gets a 404, not an empty zip.
                    return null;
                }
                using (ZipFile zip = new ZipFile())
                using (MemoryStream ms = new MemoryStream())
                {
                    // The folder's contents go under "html/" inside the zip.
                    zip.AddDirectory(htmlFolder, "html");
                    zip.Save(ms);
                    return ms.ToArray();
                }
            });
        }

        /// <summary>
        /// Writes the button pack images\&lt;name&gt;.zip to the response.
        /// </summary>
        internal void GetButtonArchive(string name)
        {
            // Only the file name part of the decoded name is kept, so a name like "a/b" looks for
            // images\b.zip. This is worked out before the delegate runs.
            string pack = Path.GetFileName(HttpUtility.UrlDecode(name));
            WriteResponse("application/zip", delegate ()
            {
                string zipFile = DataPath() + "images\\" + pack + ".zip";
                // An empty name or a missing pack gives null, and so a 404.
                return (pack != "" && File.Exists(zipFile)) ? File.ReadAllBytes(zipFile) : null;
            });
        }

        /// <summary>
        /// Returns the cached configuration, building it when missing. A set generateNewConfig
        /// (the watchers set it on every change) drops every cached configuration and is cleared.
        /// </summary>
        private byte[] CachedConfig(string key, Func<byte[]> build)
        {
            lock (configLock)
            {
                // Checked and cleared under the same lock as the lookup, so the first request
                // after a change rebuilds every kind of configuration.
                if (DeviceConfig.instance.generateNewConfig)
                {
                    configCache.Clear();
                    DeviceConfig.instance.generateNewConfig = false;
                }

                // Example: kind "xml:True" with SockPort 9000 and version "5.1" gives the key
                // "xml:True:9000:5.1". A changed port or version therefore never reuses older
                // bytes.
                key += ":" + SockPort + ":" + ServerVersionString;
                byte[] config;
                if (!configCache.TryGetValue(key, out config))
                {
                    // The build runs while the lock is held, so requests for any configuration
                    // wait for it. A build that throws stores nothing.
                    config = build();
                    configCache[key] = config;
                }
                return config;
            }
        }

        private byte[] BuildConfigArchive()
        {
            // Built afresh rather than taken from the "xml:True" cache entry. The bytes are the
            // same, but the cache is keyed per kind.
            byte[] configXml = BuildConfigXml(true);

            XmlDocument config = new XmlDocument();
            using (MemoryStream ms = new MemoryStream(configXml))
            {
                // The bytes are parsed again only to find which image packs the layout refers to.
                config.Load(ms);
            }

            // the image archives the layouts use
            List<string> packs = new List<string>();
            // Any activity with a background needs the shared "backgrounds" pack.
            foreach (XmlElement activity in config.SelectNodes("touchControl/activities/activity"))
            {
                if (activity.GetAttribute("background") != "")
                {
                    AddPack(packs, "backgrounds");
                }
            }
            foreach (XmlElement button in config.SelectNodes("touchControl/activities/activity/device/buttons/button"))
            {
                // An empty buttonPack attribute adds nothing, because AddPack ignores "".
                AddPack(packs, button.GetAttribute("buttonPack"));
                foreach (string file in new string[] { button.GetAttribute("buttonFile"), button.GetAttribute("altButtonFile") })
                {
                    // A file such as "glass/power.png" names its pack before the first '/', here
                    // "glass". A file without '/' adds no pack.
                    if (file.Contains("/"))
                    {
                        AddPack(packs, file.Substring(0, file.IndexOf('/')));
                    }
                }
                if (button.GetAttribute("icon") != "")
                {
                    AddPack(packs, "buttonicons");
                }
                // Slider and spinner buttons, matched by the start of their type, need the
                // "sliderimages" pack.
                if (button.GetAttribute("type").ToLower().StartsWith("slide") || button.GetAttribute("type").ToLower().StartsWith("spin"))
                {
                    AddPack(packs, "sliderimages");
                }
            }

            using (ZipFile zip = new ZipFile())
            using (MemoryStream ms = new MemoryStream())
            {
                // The configuration XML sits at the root of the zip under the parser's
                // configuration file name.
                zip.AddEntry(XmlParser.configFileName, configXml);
                zip.AddEntry("version.txt", ServerVersionString ?? "");

                foreach (string pack in packs)
                {
                    string zipFile = DataPath() + "images\\" + pack + ".zip";
                    // A pack that is listed but has no zip on disk is skipped, with no error.
                    if (File.Exists(zipFile))
                    {
                        // The pack's zip file is stored whole, inside the archive's images folder.
                        zip.AddFile(zipFile, "images");
                    }
                }

                string htmlFolder = DataPath() + "html";
                if (Directory.Exists(htmlFolder))
                {
                    zip.AddDirectory(htmlFolder, "html");
                }

                // Each row holds a value at [0], which becomes the entry comment, and a file path
                // at [1].
                foreach (string[] scriptFile in GetParser().XmlGetCustomScriptFiles())
                {
                    // Scripts are keyed by file name alone, so of two scripts with the same name
                    // in different folders, only the first goes into the archive.
                    if (File.Exists(scriptFile[1]) && !zip.ContainsEntry("script/" + Path.GetFileName(scriptFile[1])))
                    {
                        zip.AddFile(scriptFile[1], "script").Comment = scriptFile[0];
                    }
                }

                // Saved to memory and returned as bytes, so CachedConfig can keep it.
                zip.Save(ms);
                return ms.ToArray();
            }
        }

        private static void AddPack(List<string> packs, string pack)
        {
            // Compared without regard to case, and the first spelling seen is kept. For example,
            // "Glass" and "glass" give one entry, "Glass".
            if (pack != "" && !packs.Exists(delegate (string p) { return p.ToLower() == pack.ToLower(); }))
            {
                packs.Add(pack);
            }
        }

        /// <summary>
        /// The client configuration: the master locations, the local activities with every
        /// button's definition from the master (type, text, code, scripts, combined properties),
        /// the master devices when deviceFunctions is set, the IP servers with their heartbeat
        /// and bypass settings, and the master javascript, properties and templates.
        /// </summary>
        private byte[] BuildConfigXml(bool deviceFunctions)
        {
            // Layout data comes from touchXML and definitions from touchMasterXML. Neither
            // document is changed: everything below works on imported copies.
            XmlParser parser = GetParser();
            XmlElement master = parser.touchMasterXML.DocumentElement;

            XmlDocument config = new XmlDocument();
            config.AppendChild(config.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = config.CreateElement("touchControl");
            root.SetAttribute("platform", "win");
            root.SetAttribute("version", ServerVersionString ?? "");
            root.SetAttribute("sockPort", SockPort.ToString());
            // The root's attributes are set before any section is appended, and the sections then
            // follow in a fixed order.
            config.AppendChild(root);

            // Copied whole from the master when there. A master without locations adds nothing.
            ImportSection(root, master, "locations");

            XmlNode localActivities = parser.touchXML.DocumentElement.SelectSingleNode("activities");
            // A deep import, so the edits below change only this copy. A layout with no activities
            // still gets an empty activities element.
            XmlElement activities = (XmlElement)root.AppendChild(localActivities != null ? config.ImportNode(localActivities, true) : config.CreateElement("activities"));
            foreach (XmlElement activity in activities.SelectNodes("activity"))
            {
                string activityName = activity.GetAttribute("name");
                string locationName = activity.GetAttribute("location");

                XmlElement masterActivity = master.SelectSingleNode("activities/activity[@name=\"" + activityName + "\"]") as XmlElement;
                // The master's deviceType fills in only when the layout activity has none, so a
                // deviceType in the layout wins.
                if (masterActivity != null && !activity.HasAttribute("deviceType") && masterActivity.HasAttribute("deviceType"))
                {
                    activity.SetAttribute("deviceType", masterActivity.GetAttribute("deviceType"));
                }

                foreach (XmlElement device in activity.SelectNodes("device"))
                {
                    string deviceName = device.GetAttribute("name");
                    // Each device gets its IR frequency as a freq attribute.
                    device.SetAttribute("freq", parser.XmlGetDeviceFreq(deviceName).ToString());

                    foreach (XmlElement button in device.SelectNodes("buttons/button"))
                    {
                        AddButtonDefinition(parser, button, activityName, locationName, deviceName);
                    }
                }
            }

            // Device definitions go only into configurations that ask for them.
            if (deviceFunctions)
            {
                ImportSection(root, master, "devices");
            }

            // servers keep their stored attributes (proxy included); only enabled heartbeats are
            // listed
            XmlElement servers = (XmlElement)root.AppendChild(config.CreateElement("ipservers"));
            ArrayList heartbeats = parser.XmlGetIPServersWithHeartbeat();
            ArrayList bypasses = parser.XmlGetIPServersWithBypass();
            foreach (XmlElement masterServer in master.SelectNodes("ipservers/server"))
            {
                // A shallow import copies the server's attributes but not its children. Only the
                // heartbeat and bypass built below are added as children.
                XmlElement server = (XmlElement)servers.AppendChild(config.ImportNode(masterServer, false));
                string serverName = server.GetAttribute("name");
                // rows: name, ip, port, port3g, interval, data
                foreach (string[] heartbeat in heartbeats)
                {
                    // The first row with the server's name wins. Later rows with the same name are
                    // ignored.
                    if (heartbeat[0] == serverName)
                    {
                        XmlElement heartbeatElement = (XmlElement)server.AppendChild(config.CreateElement("heartbeat"));
                        heartbeatElement.SetAttribute("enabled", "true");
                        heartbeatElement.SetAttribute("interval", heartbeat[4]);
                        // The heartbeat data from the row's last field becomes the element's text.
                        heartbeatElement.InnerText = heartbeat[5];
                        break;
                    }
                }
                // rows: name, ip, port, port3g, "", feedback, enabled
                foreach (string[] bypass in bypasses)
                {
                    if (bypass[0] == serverName)
                    {
                        XmlElement bypassElement = (XmlElement)server.AppendChild(config.CreateElement("bypass"));
                        // The bypass's enabled flag is copied as stored, and its feedback becomes
                        // the element's text.
                        bypassElement.SetAttribute("enabled", bypass[6]);
                        bypassElement.InnerText = bypass[5];
                        break;
                    }
                }
            }

            // These three master sections come after ipservers, each copied whole when present.
            ImportSection(root, master, "javascript");
            ImportSection(root, master, "properties");
            ImportSection(root, master, "templates");

            using (MemoryStream ms = new MemoryStream())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                // UTF-8 without a byte order mark, matching the content type the response
                // declares.
                settings.Encoding = new UTF8Encoding(false);
                using (XmlWriter writer = XmlWriter.Create(ms, settings))
                {
                    // The writer is disposed before ms.ToArray, so all output has been flushed
                    // into the stream.
                    config.Save(writer);
                }
                return ms.ToArray();
            }
        }

        private static void ImportSection(XmlElement root, XmlElement master, string section)
        {
            // Takes the first direct child with that name. When there is none, the root is left
            // unchanged.
            XmlNode node = master.SelectSingleNode(section);
            if (node != null)
            {
                root.AppendChild(root.OwnerDocument.ImportNode(node, true));
            }
        }

        /// <summary>
        /// Completes a layout button with its master definition. Macro codes are expanded by
        /// parseMacro (with scripts), IRC2 device codes become Device^Button.
        /// </summary>
        private void AddButtonDefinition(XmlParser parser, XmlElement button, string activityName, string locationName, string deviceName)
        {
            string buttonName = button.GetAttribute("name");

            // The master button is found by device name and button name, with double quotes
            // removed from the button name first.
            XmlElement masterButton = parser.touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]") as XmlElement;
            if (masterButton != null)
            {
                // Master attributes only fill gaps: an attribute set on the layout button keeps
                // its layout value.
                foreach (XmlAttribute attribute in masterButton.Attributes)
                {
                    if (!button.HasAttribute(attribute.Name))
                    {
                        button.SetAttribute(attribute.Name, attribute.Value);
                    }
                }
            }
            if (!button.HasAttribute("touchTip"))
            {
                // Filled from the parser only when neither the layout nor the master set touchTip.
                button.SetAttribute("touchTip", parser.XmlGetButtonTouchTip(deviceName, buttonName) ? "true" : "false");
            }

            // Read after the merge above, so a type that only the master defines still counts.
            string type = button.GetAttribute("type").ToLower();
            string code;
            if (deviceName.StartsWith("[IRC2]"))
            {
                // IRC2 devices get their Device^Button code only when IRC2 use is enabled, and ""
                // otherwise.
                code = Settings.Default.UseIrc2 ? parser.XmlGetIRC2Code(deviceName, buttonName) : "";
            }
            else
            {
                // The master's code element is preferred. Without a master button, the layout's
                // own code element is used, or "" when there is none.
                code = ChildText(masterButton != null ? masterButton : button, "code");
                try
                {
                    // A macro starting with {macrostart} is expanded whole, scripts included.
                    if (type.StartsWith("mac") && code.Contains("{macrostart}"))
                    {
                        code = parser.parseMacro(activityName, locationName, buttonName, deviceName, code, true, true, false);
                    }
                    else if (type.StartsWith("mac") && code.Contains("{press}") && code.Contains("{release}") && code.Contains("{prend}"))
                    {
                        // Example: for "{press}A{release}B{prend}", the text up to the end of
                        // "{release}" (9 characters) becomes "{macrostart}A{macroend}", and the
                        // text from "{release}" on becomes "{macrostart}B{macroend}".
                        string press = code.Substring(0, code.IndexOf("{release}") + 9).Replace("{press}", "{macrostart}").Replace("{release}", "{macroend}");
                        string release = code.Substring(code.IndexOf("{release}")).Replace("{release}", "{macrostart}").Replace("{prend}", "{macroend}");
                        // Both halves are expanded separately and wrapped again in {press},
                        // {release} and {prend}, so the client still sees which half runs on press
                        // and which on release.
                        code = "{press}" + parser.parseMacro(activityName, locationName, buttonName, deviceName, press, true, true, false) +
                            "{release}" + parser.parseMacro(activityName, locationName, buttonName, deviceName, release, true, true, false) + "{prend}";
                    }
                }
                catch (Exception ex)
                {
                    // a macro that does not parse goes to the client as stored
                    Console.WriteLine(ex.Message);
                }
            }

            // The code element is always written, even empty. The other children below appear only
            // when they have content.
            SetChild(button, "code", code, true);
            SetChild(button, "htmlText", parser.XmlGetButtonHtmlText(deviceName, buttonName), false);
            SetChild(button, "script", parser.XmlGetButtonScript(deviceName, buttonName), false);
            SetChild(button, "prescript", parser.XmlGetButtonPreScript(deviceName, buttonName), false);
            SetChild(button, "postscript", parser.XmlGetButtonPostScript(deviceName, buttonName), false);
            // The activity's own button properties are combined with the rest by
            // XmlGetCombinedButtonProps.
            SetChild(button, "properties", parser.XmlGetCombinedButtonProps(activityName, locationName, deviceName, buttonName, parser.XmlGetActivityButtonProps(activityName, locationName, deviceName, buttonName)), false);
            SetChild(button, "macro", parser.XmlGetMacroCode(deviceName, buttonName, false), false);
        }

        private static string ChildText(XmlElement element, string name)
        {
            XmlNode child = element.SelectSingleNode(name);
            // The first matching child's text. A missing child gives "".
            return child != null ? child.InnerText : "";
        }

        private static void SetChild(XmlElement element, string name, string value, bool always)
        {
            // Null never writes. "" writes only when always is set.
            if (value == null || (value == "" && !always))
            {
                return;
            }
            XmlNode child = element.SelectSingleNode(name);
            if (child == null)
            {
                // An existing child is reused and overwritten, so repeated calls never duplicate
                // it.
                child = element.AppendChild(element.OwnerDocument.CreateElement(name));
            }
            child.InnerText = value;
        }

        /// <summary>
        /// Writes what content returns (404 for null, 500 on an error) and closes the response on
        /// every path.
        /// </summary>
        private void WriteResponse(string contentType, Func<byte[]> content)
        {
            // Read once into a local, so all steps below use the same response.
            HttpListenerContext context = Context;
            try
            {
                // The content is produced inside the try, so a failing build becomes a 500 and not
                // an unanswered request.
                byte[] data = content();
                if (data == null)
                {
                    context.Response.StatusCode = 404;
                }
                else
                {
                    context.Response.StatusCode = 200;
                    context.Response.ContentType = contentType;
                    // The length is set before the body is written, as HttpListener needs for a
                    // fixed-length response.
                    context.Response.ContentLength64 = data.Length;
                    context.Response.OutputStream.Write(data, 0, data.Length);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                try
                {
                    // Once output has begun, the status may no longer be changeable, hence the
                    // inner try that ignores this.
                    context.Response.StatusCode = 500;
                }
                catch
                {
                }
            }
            finally
            {
                try
                {
                    // Closing on every path, errors included, stops the client from waiting.
                    context.Response.Close();
                }
                catch
                {
                }
            }
        }

        #endregion

        #region running commands

        private XmlParser GetParser()
        {
            // An explicitly set parser wins, then DeviceConfig's parser, and last
            // XmlParser.instance.
            if (Parser != null)
            {
                return Parser;
            }
            return DeviceConfig.instance.xmlParser != null ? DeviceConfig.instance.xmlParser : XmlParser.instance;
        }

        private static string DataPath()
        {
            string path = Settings.Default.ConfigDataPath;
            // Example: "C:\data" becomes "C:\data\", while "C:\data\" stays as it is.
            return path.EndsWith("\\") ? path : path + "\\";
        }

        /// <summary>
        /// TestCode, or the command in the request body when TestCode is "" and a request is
        /// there. The web remote posts type:version:base64(code) (gc and mac: base64 alone),
        /// optionally followed by [:]base64(client scripts), which the server does not run.
        /// </summary>
        private string GetCommand(out bool fromRequest)
        {
            HttpListenerContext context = Context;
            // A non-empty TestCode wins even when a request is present. Without a request,
            // TestCode is the only source.
            if (!string.IsNullOrEmpty(TestCode) || context == null)
            {
                fromRequest = false;
                // The ?? turns a null TestCode into "", so callers can always call Trim on the
                // result.
                return TestCode ?? "";
            }

            fromRequest = true;
            string body;
            // The body is read to its end, and disposing the reader closes the request's input
            // stream.
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd().Trim();
            }

            string decoded;
            // Trailing client scripts are cut off only when the text after "[:]" is valid base64.
            // Otherwise "[:]" and the rest stay in the command.
            if (body.Contains("[:]") && TryBase64(body.Substring(body.IndexOf("[:]") + 3), out decoded))
            {
                body = body.Substring(0, body.IndexOf("[:]"));
            }

            string requestType = RequestCommandType();
            // At most three fields, so the ':' characters inside the code itself survive.
            string[] fields = body.Split(new char[] { ':' }, 3);
            // Example: "gc<:5.1.0:Ym94..." matches: a known type with optional <+!# markers, then
            // a version made only of digits and dots.
            if (fields.Length == 3 && Regex.IsMatch(fields[0], @"^(ir|irc2|cmd|ahk|script|http|et|gc|trans|mac|url)[<+!#]*$", RegexOptions.IgnoreCase) && Regex.IsMatch(fields[1], @"^[0-9.]*$"))
            {
                // type:version:code, as the web remote and the PC remote's proxy lines send it
                if (fields[2] == "[null]")
                {
                    return "";
                }
                // A base64 code is decoded. Anything else is taken as plain text with "[^^^^]"
                // turned back into ':'.
                return TryBase64(fields[2], out decoded) ? decoded : fields[2].Replace("[^^^^]", ":");
            }
            // The gc and mac types may post bare base64 with no type:version prefix.
            if ((requestType.StartsWith("gc") || requestType.StartsWith("mac")) && TryBase64(body, out decoded))
            {
                return decoded;
            }
            // Any other body is used as sent, apart from "[null]".
            return body == "[null]" ? "" : body;
        }

        /// <summary>
        /// The command type of the current request: buttoncommand's type, or the legacy
        /// x-touchcontrol_commandtype header.
        /// </summary>
        private string RequestCommandType()
        {
            HttpListenerContext context = Context;
            if (context == null)
            {
                return "";
            }
            // The query's type wins over the header. Both are lowercased, and when neither is
            // present the type is "".
            string type = context.Request.QueryString["type"];
            if (type == null)
            {
                type = context.Request.Headers["x-touchcontrol_commandtype"];
            }
            return type != null ? type.ToLower() : "";
        }

        private static bool TryBase64(string text, out string decoded)
        {
            decoded = "";
            // Cheap checks before decoding: the length must be a multiple of 4 and only base64
            // characters may appear. For example, "abc" fails, while "YWJj" decodes to "abc".
            if (text.Length == 0 || text.Length % 4 != 0 || !Regex.IsMatch(text, @"^[A-Za-z0-9+/]+={0,2}$"))
            {
                return false;
            }
            try
            {
                // A throwing decoder is used, so bytes that are not valid UTF-8 make this return
                // false instead of producing replacement characters.
                decoded = new UTF8Encoding(false, true).GetString(Convert.FromBase64String(text));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Answers the request whose command this Service ran, for callers that leave the response
        /// open.
        /// </summary>
        private void Reply(string text)
        {
            HttpListenerContext context = Context;
            try
            {
                // The status is 200 even for an empty result. A response that is already closed
                // throws, and the catch below ignores that.
                context.Response.StatusCode = 200;
                if (text != null && text != "")
                {
                    byte[] outArray = Encoding.UTF8.GetBytes(text);
                    context.Response.OutputStream.Write(outArray, 0, outArray.Length);
                }
                context.Response.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Codes from parseMacro output (client config, JSON macros) are encrypted; all others are
        /// plain.
        /// </summary>
        private static string Decrypted(string code)
        {
            try
            {
                // An empty decryption result and any exception both fall back to the input, so
                // plain codes pass through unchanged.
                string plain = Crypto.Decrypt(code);
                return plain != "" ? plain : code;
            }
            catch
            {
                return code;
            }
        }

        private static bool IsCommandString(string code)
        {
            // Leading whitespace is ignored. A code counts as a command string when it starts with
            // '[' or one of the pause markers RunMacro knows.
            string start = code.TrimStart();
            return start.StartsWith("[") || start.StartsWith("~") || start.StartsWith("`") || start.StartsWith("\u00bb") || start.StartsWith("\u00ab");
        }

        /// <summary>
        /// Runs a command string: [type]payload steps separated by '|', with the pause markers
        /// ~ and » (0.5 s), ` and « (0.1 s; also $%) between them, with or without '|'. Returns
        /// the steps' feedback joined by '|'.
        /// </summary>
        private string RunMacro(string macro)
        {
            List<string> feedback = new List<string>();
            StringBuilder step = new StringBuilder();

            // The loop runs one position past the end and reads a virtual '|' there, which flushes
            // the last step. Example: "[ir]A~[gc]B" runs "[ir]A", waits 500 ms, then runs "[gc]B".
            for (int i = 0; i <= macro.Length; i++)
            {
                char c = i < macro.Length ? macro[i] : '|';
                // A '<' that opens a script, prescript, postscript or properties section makes the
                // whole section part of the step, so the '|', '~' and '`' inside it never split
                // the macro.
                int sectionEnd = c == '<' ? SectionEnd(macro, i) : -1;
                if (sectionEnd > i)
                {
                    // parseMacro leaves the [~] and [~~] separators of properties as they are
                    step.Append(macro, i, sectionEnd - i);
                    // Set to one before the section's end because the loop's i++ moves to the
                    // section's end.
                    i = sectionEnd - 1;
                    continue;
                }
                int pause = 0;
                if (c == '~' || c == '\u00bb')
                {
                    pause = 500;
                }
                else if (c == '`' || c == '\u00ab')
                {
                    pause = 100;
                }
                else if (c == '$' && i + 1 < macro.Length && macro[i + 1] == '%')
                {
                    pause = 100;
                    i++;
                }

                if (pause > 0 || c == '|')
                {
                    // A blank step runs nothing, but its pause is still kept. For example, "~~"
                    // waits 1 s.
                    if (step.ToString().Trim() != "")
                    {
                        string result = RunStep(step.ToString().Trim());
                        // Empty feedback is left out, so the joined result has no empty slots.
                        if (result.Trim() != "")
                        {
                            feedback.Add(result.Trim());
                        }
                    }
                    step.Length = 0;
                    if (pause > 0)
                    {
                        // The pause comes after the step before the marker has run.
                        Thread.Sleep(pause);
                    }
                }
                else
                {
                    step.Append(c);
                }
            }

            // Example: two steps replying "OK" and "ON" give "OK|ON". Steps that gave no feedback
            // give "".
            return string.Join("|", feedback.ToArray());
        }

        /// <summary>
        /// The index after the closing tag of the script, prescript, postscript or properties
        /// section that starts at start, or -1.
        /// </summary>
        private static int SectionEnd(string macro, int start)
        {
            foreach (string tag in new string[] { "script>", "prescript>", "postscript>", "properties>" })
            {
                // Compares the text right after '<' with each tag, ordinally and case-sensitively.
                if (string.CompareOrdinal(macro, start + 1, tag, 0, tag.Length) == 0)
                {
                    int end = macro.IndexOf("</" + tag, start);
                    // Example: "<script>x</script>" from 0 finds "</script>" at 9 and returns 9 +
                    // 7 + 2 = 18, the string's length. A section that is never closed runs to the
                    // end of the macro.
                    return end < 0 ? macro.Length : end + tag.Length + 2;
                }
            }
            return -1;
        }

        /// <summary>
        /// Runs one [type]payload step. The payload may end in &lt;script&gt;, &lt;prescript&gt;,
        /// &lt;postscript&gt; (client side, not run here) and &lt;properties&gt; sections.
        /// </summary>
        private string RunStep(string step)
        {
            // A step without a [type] prefix is treated as an IR code.
            string type = "ir";
            string payload = step;
            if (step.StartsWith("[") && step.IndexOf(']') > 0)
            {
                // Example: "[GC<]box:4998:..." gives the type "gc<" and the payload
                // "box:4998:...".
                type = step.Substring(1, step.IndexOf(']') - 1).ToLower();
                payload = step.Substring(step.IndexOf(']') + 1);
            }

            string properties = "";
            int propertiesStart = payload.IndexOf("<properties>");
            if (propertiesStart >= 0)
            {
                int propertiesEnd = payload.IndexOf("</properties>", propertiesStart);
                // The properties are taken out before the payload is cut below. 12 is the length
                // of "<properties>", and an unclosed section runs to the end.
                properties = propertiesEnd > 0 ? payload.Substring(propertiesStart + 12, propertiesEnd - propertiesStart - 12) : payload.Substring(propertiesStart + 12);
            }
            foreach (string tag in new string[] { "<script>", "<prescript>", "<postscript>", "<properties>" })
            {
                if (payload.IndexOf(tag) >= 0)
                {
                    // The payload is cut at each tag in turn, so everything from the earliest
                    // section on is dropped.
                    payload = payload.Substring(0, payload.IndexOf(tag));
                }
            }
            // Undoes the escapes builders use for '~' and '`' inside payloads.
            payload = payload.Replace("=_=", "~").Replace("[_^^_]", "~").Replace("[_^_]", "`");

            // A '<' anywhere in the type, as in "et<", asks for feedback.
            bool waitForFeedback = type.Contains("<");
            // Checked before "ir" because "irc2" also starts with "ir".
            if (type.StartsWith("irc2"))
            {
                RunIrc2(payload);
                return "";
            }
            if (type.StartsWith("ir"))
            {
                return RunIr(payload);
            }
            if (type.StartsWith("cmd"))
            {
                return RunCommand(Decrypted(payload), waitForFeedback);
            }
            if (type.StartsWith("ahk"))
            {
                return RunAHK(Decrypted(payload), waitForFeedback);
            }
            if (type.StartsWith("et"))
            {
                return RunEvent(payload, waitForFeedback, false, false, false);
            }
            if (type.StartsWith("trans"))
            {
                return RunEvent(payload, waitForFeedback, false, true, false);
            }
            if (type.StartsWith("gc"))
            {
                return RunEvent(payload, waitForFeedback, true, false, false);
            }
            if (type.StartsWith("http"))
            {
                // Only HTTP steps get their properties back, as a <properties> section RunHttp
                // parses again.
                return RunHttp(payload + (properties != "" ? "<properties>" + properties + "</properties>" : ""), waitForFeedback);
            }
            if (type.StartsWith("url") && payload.Trim() != "")
            {
                // The payload goes straight to Process.Start as a file or address to open. Nothing
                // comes back as feedback.
                Process.Start(payload.Trim());
            }
            // link, script and the client-side types have nothing to run on the server
            return "";
        }

        /// <summary>
        /// Sends a code through the USB-UIRT: code#n repeats n times, otherwise IrRepeat times.
        /// </summary>
        private string RunIr(string code)
        {
            // '=_=' is turned back into '~' before decrypting, so an escaped code decrypts the
            // same way as an unescaped one.
            code = Decrypted(code.Replace("=_=", "~").Trim());
            if (code.StartsWith("{"))
            {
                // {press}/{macrostart} text and client-side commands are no IR codes
                return "";
            }
            // Example: with IrRepeat 0, the code is sent once.
            int repeat = IrRepeat > 0 ? IrRepeat : 1;
            int hash = code.LastIndexOf('#');
            int count;
            // Example: "ABC#3" is sent 3 times as "ABC". A '#' at index 0, or one not followed by
            // a number, stays part of the code.
            if (hash > 0 && int.TryParse(code.Substring(hash + 1).Trim(), out count))
            {
                repeat = count;
                code = code.Substring(0, hash).Trim();
            }
            if (code == "")
            {
                return "";
            }

            // The IR controller is created on the first IR code and kept in DeviceConfig for every
            // later call.
            if (DeviceConfig.instance.irc == null)
            {
                DeviceConfig.instance.irc = new IRControl(Settings.Default.IrHardware, Settings.Default.EnableUSBUIRTBroadcast, ref DeviceConfig.irBroadcastLog);
            }
            // its "Finished transmitting code." is no feedback for the buttons
            DeviceConfig.instance.irc.TransmitCode(code, repeat);
            return "";
        }

        private bool RunIrc2(string code)
        {
            code = code.Trim();
            // Without '^' nothing is sent and the result is false.
            if (!code.Contains("^"))
            {
                return false;
            }
            // Split at the first '^': "TV^Power" clicks "Power" on "TV". IRC2Wrapper.GetConfig
            // must have run before, since ClickButton uses the instance it created.
            return IRC2Wrapper.ClickButton(code.Substring(0, code.IndexOf('^')), code.Substring(code.IndexOf('^') + 1));
        }

        /// <summary>
        /// Runs exe^touchcontrolargs^args. Codes starting with '{' are commands for the client
        /// device and are not run here.
        /// </summary>
        private string RunCommand(string code, bool waitForFeedback)
        {
            if (code.Trim() == "" || code.TrimStart().StartsWith("{"))
            {
                return "";
            }
            // Split at the first marker only. Example: "notepad.exe^touchcontrolargs^a.txt" starts
            // "notepad.exe" with the arguments "a.txt".
            string[] parts = code.Split(new string[] { "^touchcontrolargs^" }, 2, StringSplitOptions.None);
            ProcessStartInfo processStartInfo = new ProcessStartInfo(parts[0].Trim(), parts.Length > 1 ? parts[1] : "");

            if (!waitForFeedback)
            {
                // The Process object is disposed at once. The started program keeps running, and
                // no output is read.
                using (Process.Start(processStartInfo))
                {
                }
                return "";
            }

            // Redirecting output requires UseShellExecute to be false, so feedback runs don't go
            // through the shell.
            processStartInfo.UseShellExecute = false;
            processStartInfo.RedirectStandardOutput = true;
            processStartInfo.CreateNoWindow = true;
            processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            using (Process process = Process.Start(processStartInfo))
            {
                // The output is read to its end before WaitForExit, so a program with a lot of
                // output can't fill the pipe and stall.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Trim();
            }
        }

        /// <summary>
        /// Writes the script to a temporary .ahk file and runs AutoHotKey.exe on it, as the
        /// recorder does. The file is deleted when AutoHotKey ends.
        /// </summary>
        private string RunAHK(string script, bool waitForFeedback)
        {
            // A new GUID per call, so parallel runs never share a script file.
            string scriptFile = Path.Combine(Path.GetTempPath(), "touchcontrol_" + Guid.NewGuid().ToString("N") + ".ahk");
            File.WriteAllText(scriptFile, script);

            ProcessStartInfo processStartInfo = new ProcessStartInfo("AutoHotKey.exe");
            processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            processStartInfo.RedirectStandardOutput = waitForFeedback;
            processStartInfo.UseShellExecute = false;
            processStartInfo.Arguments = "\"" + scriptFile + "\"";
            processStartInfo.CreateNoWindow = true;

            Process process;
            try
            {
                process = Process.Start(processStartInfo);
            }
            catch
            {
                // When AutoHotKey can't be started, the file is removed and the error goes to the
                // caller.
                File.Delete(scriptFile);
                throw;
            }

            if (!waitForFeedback)
            {
                // Exited is raised only with EnableRaisingEvents set. Without it, the temporary
                // file would stay on disk.
                process.EnableRaisingEvents = true;
                process.Exited += delegate (object sender, EventArgs e)
                {
                    try
                    {
                        File.Delete(scriptFile);
                    }
                    catch
                    {
                    }
                };
                return "";
            }

            // The output is read fully before waiting for the exit, and the file is deleted only
            // after AutoHotKey has finished.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Dispose();
            File.Delete(scriptFile);
            return output.Trim();
        }

        /// <summary>
        /// Sends [UDP%|MP%]host:port[:port3g]:code. A payload without host and port goes to the
        /// default server of its kind. The code's line-end marker (\/n LF, \/r CR, \/rn CRLF, \//
        /// none) is turned into the line end; without one, gc codes get CR and the others LF.
        /// </summary>
        private string RunEvent(string payload, bool waitForFeedback, bool isGC, bool isTrans, bool useUdp)
        {
            payload = payload.Replace("=_=", "~").Trim();
            if (payload.StartsWith("MP%"))
            {
                // multipeer hosts are reached by the client itself
                return "";
            }
            // UDP is used when the caller asks for it or the payload starts with "UDP%", or later
            // when the default server is set to UDP.
            bool udp = useUdp;
            if (payload.StartsWith("UDP%"))
            {
                udp = true;
                payload = payload.Substring(4);
            }
            payload = StripGCPrefix(payload);

            string host;
            string port;
            string code;
            // At most four fields, so the code keeps its own ':' characters.
            string[] fields = payload.Split(new char[] { ':' }, 4);
            if (fields.Length >= 3 && IsPort(fields[1]))
            {
                host = fields[0];
                port = fields[1];
                // A third field that is a number or empty, as in "host:4998::code", is the 3G port
                // and is skipped.
                if (fields.Length == 4 && (fields[2] == "" || IsPort(fields[2])))
                {
                    // host:port:port3g:code
                    code = fields[3];
                }
                else
                {
                    code = payload.Substring(fields[0].Length + fields[1].Length + 2);
                }
            }
            else
            {
                // Without an explicit host:port, the whole payload is the code. The default server
                // row gives the host at [1], the port at [2] and the protocol at [4].
                string[] server = GetParser().XmlGetDefaultIPServerForType(isGC ? "gc" : (isTrans ? "trans" : "event"));
                host = StripGCPrefix(server[1]);
                port = server[2];
                udp = udp || server[4].ToUpper() == "UDP";
                code = payload;
            }

            // Replace changes every occurrence, not only the last one. Example: "PING\/rn" is sent
            // as "PING\r\n".
            if (code.EndsWith("\\/n"))
            {
                code = code.Replace("\\/n", "\n");
            }
            else if (code.EndsWith("\\/r"))
            {
                code = code.Replace("\\/r", "\r");
            }
            else if (code.EndsWith("\\/rn"))
            {
                code = code.Replace("\\/rn", "\r\n");
            }
            else if (code.EndsWith("\\//"))
            {
                code = code.Replace("\\//", "");
            }
            else
            {
                // Without a marker, gc codes get CR and all others LF. Example: "getdevices" is
                // sent as "getdevices\r".
                code += isGC ? "\r" : "\n";
            }

            string reply;
            if (udp)
            {
                UDPClient udpClient = new UDPClient();
                if (!waitForFeedback)
                {
                    // Sending without feedback returns at once, and no reply is read.
                    udpClient.Send(host, Convert.ToInt32(port), code);
                    return "";
                }
                reply = udpClient.SendWithResponse(host, Convert.ToInt32(port), code);
            }
            else
            {
                // TCP goes through a reused socket, so following commands to the same host:port
                // share one connection.
                RemoteSocket socket = GetSocket(host, port, isGC, isTrans);
                reply = socket.SendRemoteEvent(code, waitForFeedback, isGC, isTrans);
                // A reply containing "[!]" closes the socket.
                if (reply != null && reply.Contains("[!]"))
                {
                    socket.CloseSocket();
                }
            }
            // The reply is returned only when feedback was asked for, trimmed of CR, LF and NUL at
            // both ends. A null reply gives "".
            return (waitForFeedback && reply != null) ? reply.Trim('\r', '\n', '\0') : "";
        }

        private static string StripGCPrefix(string host)
        {
            // Only the first "itach:" or "gc100:" is removed. Other hosts are returned as they
            // are.
            if (host.StartsWith("itach:") || host.StartsWith("gc100:"))
            {
                return host.Substring(host.IndexOf(':') + 1);
            }
            return host;
        }

        private static bool IsPort(string text)
        {
            int port;
            // Any non-negative integer counts, with no upper bound. "0" is a port here too.
            return int.TryParse(text, out port) && port >= 0;
        }

        /// <summary>
        /// The socket for host:port: rsock for the default event server, otherwise the pooled one.
        /// </summary>
        private RemoteSocket GetSocket(string host, string port, bool isGC, bool isTrans)
        {
            // The default event server is recognised by exact string equality of host and port.
            string[] defaultEvent = GetParser().XmlGetDefaultIPServerForType("event");
            if (!isGC && !isTrans && host == defaultEvent[1] && port == defaultEvent[2])
            {
                // Created on first use and kept for every later command on this instance.
                if (rsock == null)
                {
                    rsock = new RemoteSocket(host, port);
                }
                return rsock;
            }

            // The pool may have been set to null by the code that closed its sockets, so it is
            // created again here.
            if (rsockDict == null)
            {
                rsockDict = new ListDictionary();
            }
            // The lock lets parallel requests that look for the same host:port share one socket.
            lock (rsockDict)
            {
                if (!rsockDict.Contains(host + ":" + port))
                {
                    rsockDict.Add(host + ":" + port, new RemoteSocket(host, port));
                }
                return (RemoteSocket)rsockDict[host + ":" + port];
            }
        }

        /// <summary>
        /// Sends METHOD:http(s)://host[:port]/path or host:port:port3g:METHOD[$]:path, followed by
        /// [props]... or &lt;properties&gt;...&lt;/properties&gt;. For GET, [?] is the query's '?';
        /// for other methods the text after [?] is the body. The properties httpheaders
        /// (name=value^...) and httpauth (user:password, Basic) apply, as in the PC remote.
        /// </summary>
        private string RunHttp(string command, bool waitForFeedback)
        {
            string properties = "";
            // A <properties> section is preferred over [props]. An unclosed section runs to the
            // end of the command.
            if (command.Contains("<properties>"))
            {
                int start = command.IndexOf("<properties>");
                int end = command.IndexOf("</properties>", start);
                properties = end > 0 ? command.Substring(start + 12, end - start - 12) : command.Substring(start + 12);
                command = command.Substring(0, start);
            }
            else if (command.Contains("[props]"))
            {
                properties = command.Substring(command.IndexOf("[props]") + 7);
                command = command.Substring(0, command.IndexOf("[props]"));
            }
            // Undoes the escapes for '~' and '`' before parsing the address.
            command = command.Replace("[_^^_]", "~").Replace("[_^_]", "`").Trim();

            string method;
            string url;
            Match match = Regex.Match(command, @"^([A-Za-z]*)\$?:(https?://.*)$", RegexOptions.Singleline);
            if (match.Success)
            {
                method = match.Groups[1].Value;
                url = match.Groups[2].Value;
            }
            else
            {
                string[] fields = command.Split(new char[] { ':' }, 5);
                if (fields.Length < 5)
                {
                    // A command that fits neither form sends nothing and returns "".
                    return "";
                }
                // An empty port falls back to the 3G port. When both are empty, the address has no
                // port.
                string port = fields[1] != "" ? fields[1] : fields[2];
                method = fields[3].Replace("$", "");
                url = (fields[3].EndsWith("$") ? "https" : "http") + "://" + fields[0] + (port != "" ? ":" + port : "") + "/" + fields[4].TrimStart('/');
            }
            method = method.ToUpper();
            if (method == "")
            {
                // An empty method means GET.
                method = "GET";
            }

            string sData = "";
            if (method.StartsWith("GET"))
            {
                // For GET, "[?]" is simply the query's '?'. Example: "/a[?]b=1" becomes "/a?b=1".
                url = url.Replace("[?]", "?");
            }
            else if (url.Contains("[?]"))
            {
                // For other methods, the text after "[?]" is the body and is cut off the address.
                sData = url.Substring(url.IndexOf("[?]") + 3);
                url = url.Substring(0, url.IndexOf("[?]"));
            }

            DeviceConfig.instance.LocalEcho("[http " + method + "]" + url);

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = method;
            httpWebRequest.KeepAlive = true;

            // Each property is key[~~]value, separated by [~]. Properties with no value are
            // skipped.
            foreach (string prop in DecodeProperties(properties).Split(new string[] { "[~]" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] keyValue = prop.Split(new string[] { "[~~]" }, 2, StringSplitOptions.None);
                if (keyValue.Length < 2)
                {
                    continue;
                }
                if (keyValue[0].Trim().ToLower() == "httpheaders")
                {
                    // Headers are given as "name=value^name=value". Entries without '=' are
                    // ignored.
                    foreach (string header in keyValue[1].Split('^'))
                    {
                        if (header.Contains("="))
                        {
                            SetHeader(httpWebRequest, header.Substring(0, header.IndexOf('=')).Trim(), header.Substring(header.IndexOf('=') + 1));
                        }
                    }
                }
                else if (keyValue[0].Trim().ToLower() == "httpauth" && keyValue[1].Contains(":"))
                {
                    // Split at the first ':' only, so a password may contain ':'.
                    string[] credentials = keyValue[1].Split(new char[] { ':' }, 2);
                    httpWebRequest.PreAuthenticate = true;
                    CredentialCache credentialCache = new CredentialCache();
                    // The credentials apply to this request's address only, with the Basic scheme.
                    credentialCache.Add(httpWebRequest.RequestUri, "Basic", new NetworkCredential(credentials[0], credentials[1]));
                    httpWebRequest.Credentials = credentialCache;
                }
            }

            // Applies to getting the request stream and the response.
            httpWebRequest.Timeout = 5000;
            // Only POST and PUT send a body. For other methods, the text after "[?]" is dropped.
            if ((method.StartsWith("POST") || method.StartsWith("PUT")) && sData != "")
            {
                byte[] body = Encoding.UTF8.GetBytes(sData);
                httpWebRequest.ContentLength = body.Length;
                using (Stream requestStream = httpWebRequest.GetRequestStream())
                {
                    requestStream.Write(body, 0, body.Length);
                }
            }

            // The response is fetched even when no feedback is wanted, so the request has
            // completed before this returns. A failing status makes GetResponse throw.
            using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            {
                if (!waitForFeedback)
                {
                    return "";
                }
                using (StreamReader reader = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Headers that HttpWebRequest keeps as properties go there; all others to Headers.
        /// </summary>
        private static void SetHeader(HttpWebRequest httpWebRequest, string name, string value)
        {
            // HttpWebRequest refuses these names in Headers, so each one goes to its own property.
            switch (name.ToLower())
            {
                case "connection":
                case "keep-alive":
                case "keepalive":
                    // Example: "Connection=close" turns keep-alive off. Only "keep-alive",
                    // "keepalive" and "true" keep it on.
                    httpWebRequest.KeepAlive = value.ToLower() == "keep-alive" || value.ToLower() == "keepalive" || value.ToLower() == "true";
                    break;
                case "user-agent":
                case "useragent":
                    httpWebRequest.UserAgent = value;
                    break;
                case "accept":
                    httpWebRequest.Accept = value;
                    break;
                case "content-type":
                case "contenttype":
                    httpWebRequest.ContentType = value;
                    break;
                case "content-length":
                case "contentlength":
                    // A non-numeric value throws here, and the exception ends the whole HTTP
                    // command.
                    httpWebRequest.ContentLength = Convert.ToInt64(value);
                    break;
                case "expect":
                    httpWebRequest.Expect = value;
                    break;
                case "referer":
                    httpWebRequest.Referer = value;
                    break;
                case "transfer-encoding":
                case "transferencoding":
                    httpWebRequest.TransferEncoding = value;
                    break;
                default:
                    httpWebRequest.Headers.Add(name, value);
                    break;
            }
        }

        /// <summary>
        /// Properties arrive as k[~~]v[~]..., as k[__]v[_]... (builders that turn '~' into "=_=")
        /// or escaped by parseMacro's prepScript; all come back as k[~~]v[~]...
        /// </summary>
        private static string DecodeProperties(string properties)
        {
            // Example: "k[__]v[_]" becomes "k[~~]v[~]". The escapes for ':', '_', '!', '|', ']'
            // and '[' are undone as well.
            return properties.Replace("[__]", "[~~]").Replace("[_]", "[~]")
                .Replace("[_^_]", "`").Replace("[_^^_]", "~").Replace("[^^^^]", ":").Replace("[^^^]", "_")
                .Replace("[^^]", "!").Replace("[^]", "|").Replace("[_^^^^_]", "]").Replace("[_^^^_]", "[");
        }

        #endregion
    }
}
