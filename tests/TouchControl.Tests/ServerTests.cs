/*
 * Runs the program's HTTP server on a generated configuration whose gc, event and request servers
 * are loopback listeners, and checks each /touchcontrol/ function by its reply and by what reaches
 * the listeners. ServerFixture builds that configuration and starts the program once. xUnit hands
 * the same fixture to every test of ServerTests, so the listeners' Received text and the server
 * state carry over between tests, and tests that count sends first capture the text as it stands.
 * Request, Zip and Text fetch and unpack replies. Press runs DeviceConfig menu handlers on the UI
 * thread, as the stop and start tests need.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;
using TouchControl.Properties;
using Xunit;

namespace TouchControl.Tests
{
    /// <summary>
    /// The program running on ServerTests.Config, with the devices its buttons talk to on loopback
    /// listeners. One program serves every test of a class.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        /// <summary>
        /// Answers each line starting with sendir with a completeir reply, which becomes a gc
        /// button's feedback; for any other line Reply gives null.
        /// </summary>
        internal readonly LoopbackTcp Gc = new LoopbackTcp { Reply = s => s.StartsWith("sendir") ? "completeir,1:1,1\r" : null };
        /// <summary>
        /// Answers only lines containing "ask", with Vol^42 and a newline; the buttoncommand test
        /// expects that text back as feedback.
        /// </summary>
        internal readonly LoopbackTcp Events = new LoopbackTcp { Reply = s => s.Contains("ask") ? "Vol^42\n" : null };
        /// <summary>
        /// Every HTTP request gets the body Vol^7|, which the Set Vol button must hand back as its
        /// feedback.
        /// </summary>
        internal readonly LoopbackHttp Avr = new LoopbackHttp { Body = "Vol^7|" };
        internal readonly string Folder;

        public ServerFixture()
        {
            // The configuration is built from the listeners' ports, so the listeners must exist
            // first; field initializers run before the constructor body, which ensures that.
            Folder = ServerTests.Config(Gc.Port, Events.Port, Avr.Port);
            TestProgram.Start(Folder);
        }

        public void Dispose()
        {
            // The program is stopped before the listeners its servers point at are closed.
            TestProgram.Stop();
            Gc.Dispose();
            Events.Dispose();
            Avr.Dispose();
        }
    }

    public class ServerTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture f;

        public ServerTests(ServerFixture fixture)
        {
            f = fixture;
        }

        /// <summary>
        /// Two locations, two activities, a TV (gc, et) and a receiver (http with a variable, a
        /// macro of the TV's buttons), the used pack Blue, the unused pack Red, backgrounds and an
        /// html folder.
        /// </summary>
        internal static string Config(int gcPort, int eventPort, int httpPort)
        {
            // Power is the only placement with a button pack, which makes Blue the pack in use.
            // Den/Movie holds only Set Vol, which the json tests rely on. The All On macro refers
            // to Power [TV] and Guide [TV] and sends nothing of its own.
            string folder = new ConfigBuilder()
                .Location("Living Room", 0, "blue").Location("Den", 1)
                .Activity("Living Room", "Watch TV", true, 0).Activity("Den", "Movie", true, 1)
                .Server("gc", "GC", "127.0.0.1", gcPort).Server("event", "EG", "127.0.0.1", eventPort).Server("request", "AVR", "127.0.0.1", httpPort)
                .Device("TV").Device("Receiver", "AVR")
                .Button("TV", "Power", "gc", "sendir,1:1,1,38000,1,1,341,170,21,21", "Power", "GC")
                .Button("TV", "Guide", "et", "guide", "Guide", "EG")
                .Button("Receiver", "Set Vol", "http", "/api/volume[?]level=%level%", "Vol", "AVR", "GET")
                .Button("Receiver", "All On", "mac", "{macrostart}{Power [TV]}|{!}|{Guide [TV]}{macroend}", "All On")
                .Place("Living Room", "Watch TV", "TV", "Power", 20, 20, buttonPack: "Blue", buttonFile: "Blue/ok.png")
                .Place("Living Room", "Watch TV", "TV", "Guide", 80, 20)
                .Place("Living Room", "Watch TV", "Receiver", "All On", 140, 20)
                .Place("Den", "Movie", "Receiver", "Set Vol", 20, 20)
                .Write();
            ConfigBuilder.ImageZip(folder, "Blue", "ok.png");
            // Red is zipped like Blue but placed on no button, so the app 6 archive must leave it
            // out.
            ConfigBuilder.ImageZip(folder, "Red", "ok.png");
            ConfigBuilder.ImageZip(folder, "backgrounds", "bg.png");
            Directory.CreateDirectory(Path.Combine(folder, "html"));
            // panel.html is the file the html and config archives must carry; the rebuild test
            // adds a second file to this folder.
            File.WriteAllText(Path.Combine(folder, "html", "panel.html"), "<p>panel</p>");
            return folder;
        }

        /// <summary>A request to the running server with "name: value" headers; body null means GET.</summary>
        internal static byte[] Request(string path, byte[] body, out HttpStatusCode status, params string[] headers)
        {
            // Every path is relative to /touchcontrol/ on the port the program serves HTTP on.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + TestProgram.HttpPort + "/touchcontrol/" + path);
            // Without a proxy, loopback requests go straight to the program, and the 20 s timeouts
            // turn a hung handler into a failure.
            req.Proxy = null;
            req.Timeout = 20000;
            req.ReadWriteTimeout = 20000;
            foreach (string h in headers)
            {
                // Splits each header at its first colon and trims the value, so
                // "x-touchcontrol_appversion: 6.0.1" gives the name x-touchcontrol_appversion and
                // the value 6.0.1.
                req.Headers.Add(h.Substring(0, h.IndexOf(':')), h.Substring(h.IndexOf(':') + 1).Trim());
            }
            if (body != null)
            {
                // Any body, even an empty array, makes the request a POST of that length.
                req.Method = "POST";
                req.ContentLength = body.Length;
                using (Stream s = req.GetRequestStream())
                {
                    s.Write(body, 0, body.Length);
                }
            }
            HttpWebResponse resp;
            try
            {
                resp = (HttpWebResponse)req.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // Error statuses such as 404 and 400 arrive as a WebException carrying the
                // response, and taking that response lets tests assert the status. A WebException
                // with no response, as when nothing listens, still propagates.
                resp = (HttpWebResponse)ex.Response;
            }
            using (resp)
            using (MemoryStream ms = new MemoryStream())
            {
                status = resp.StatusCode;
                // The whole body is buffered so it outlives the disposed response.
                resp.GetResponseStream().CopyTo(ms);
                return ms.ToArray();
            }
        }

        internal static ZipFile Zip(string path, params string[] headers)
        {
            HttpStatusCode status;
            byte[] data = Request(path, null, out status, headers);
            // Checking the status before unzipping makes an error reply fail as a status rather
            // than as a broken archive.
            Assert.Equal(HttpStatusCode.OK, status);
            return ZipFile.Read(new MemoryStream(data));
        }

        internal static string Text(ZipFile zip, string entry)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Extracts one named entry to memory and decodes it as UTF-8.
                zip[entry].Extract(ms);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>
        /// Runs a DeviceConfig handler (menu item, button) on the UI thread; fails when it has not
        /// returned in 20 s (a message box it opened waits for a click).
        /// </summary>
        internal static void Press(string handler)
        {
            // The handler is looked up by name, whether public or not, so private menu handlers
            // are found.
            MethodInfo m = typeof(DeviceConfig).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            // BeginInvoke runs the handler on the window's thread with a null sender and empty
            // EventArgs, leaving the test thread free to time out.
            IAsyncResult r = TestProgram.Window.BeginInvoke(new Action(() => m.Invoke(TestProgram.Window, new object[] { null, EventArgs.Empty })));
            // A handler that opens a message box blocks until it is clicked; waiting at most 20 s
            // turns that into a failure naming the handler.
            Assert.True(r.AsyncWaitHandle.WaitOne(20000), handler + " did not return");
            TestProgram.Window.EndInvoke(r);
        }

        [Fact]
        public void ServerInfoNamesTheVersionAndSockPortTheOpenSocket()
        {
            Assert.NotEmpty(TestProgram.Window.productVersion);
            // getserverinfo's text is the fixed prefix followed by the window's productVersion.
            Assert.Equal("TouchControl Server version " + TestProgram.Window.productVersion, TestProgram.Http("getserverinfo"));
            HttpStatusCode status;
            // getsockport replies with the SocketPort setting and status 200; the port must be
            // something other than 0.
            Assert.Equal(Settings.Default.SocketPort, TestProgram.Http("getsockport", null, out status));
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.NotEqual("0", Settings.Default.SocketPort);
        }

        [Fact]
        public void ServerStateIsKeptAcrossRequestsAndServerRestarts()
        {
            TestProgram.Http("setserverstate", "mode=movie&vol=12");
            // Stopping and starting through the menu handlers shows that the stored state outlives
            // a server restart.
            Press("stopServerToolStripMenuItem_Click");
            Press("startServerToolStripMenuItem_Click");
            // getserverstate answers the asked keys in the order asked, as key=value joined by &;
            // a key never set, here none, comes back with an empty value.
            Assert.Equal("mode=movie&vol=12&none=", TestProgram.Http("getserverstate?mode&vol&none"));
        }

        [Fact]
        public void ConfigXmlForApp5HasTheLayoutsWithTheirMasterButtons()
        {
            HttpStatusCode status;
            // App version 5.2.0 gets the configuration as plain XML, not as an archive.
            string xml = Encoding.UTF8.GetString(Request("getconfigxml", null, out status, "x-touchcontrol_appversion: 5.2.0", "x-touchcontrol_udid: phone", "x-touchcontrol_retrycount: 0"));
            Assert.Equal(HttpStatusCode.OK, status);
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // The reply may begin with a byte-order mark, which LoadXml rejects as text before the
            // root, so it is trimmed.
            doc.LoadXml(xml.TrimStart('\uFEFF'));
            Assert.Equal(Settings.Default.SocketPort, doc.DocumentElement.GetAttribute("sockPort"));
            Assert.Equal(2, doc.SelectNodes("touchControl/locations/location").Count);
            System.Xml.XmlNode power = doc.SelectSingleNode("touchControl/activities/activity[@name='Watch TV']/device[@name='TV']/buttons/button[@name='Power']");
            Assert.Equal("sendir,1:1,1,38000,1,1,341,170,21,21", power.SelectSingleNode("code").InnerText);
            Assert.Equal("gc", power.Attributes["type"].Value);
            // Apps of version 5 get no devices element, while the app 6 archive test expects one.
            Assert.Null(doc.SelectSingleNode("touchControl/devices"));
        }

        [Fact]
        public void ConfigArchiveForApp6HoldsTheConfigAndWhatItRefersTo()
        {
            using (ZipFile zip = Zip("getconfigxml", "x-touchcontrol_appversion: 6.0.1", "x-touchcontrol_udid: pad", "x-touchcontrol_retrycount: 0"))
            {
                // Blue.zip is in because Power is placed with the Blue pack; Red.zip is out
                // because no placement uses it.
                Assert.True(zip.ContainsEntry("images/Blue.zip"));
                Assert.False(zip.ContainsEntry("images/Red.zip"));
                Assert.Equal("<p>panel</p>", Text(zip, "html/panel.html"));
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(Text(zip, "TouchControlConfig.xml").TrimStart('\uFEFF'));
                Assert.NotNull(doc.SelectSingleNode("touchControl/devices/device[@name='Receiver']"));
                // All On's code must arrive with its macro markers gone and the referenced
                // buttons' codes written in, so Power's sendir appears in it.
                string macro = doc.SelectSingleNode("touchControl/activities/activity[@name='Watch TV']/device[@name='Receiver']/buttons/button[@name='All On']/code").InnerText;
                Assert.DoesNotContain("{macrostart}", macro);
                Assert.Contains("sendir", macro);
            }
        }

        [Fact]
        public void ConfigArchiveIsRebuiltWhenTheConfigurationChanged()
        {
            // The first request builds the archive, which is disposed at once.
            Zip("getconfigxml", "x-touchcontrol_appversion: 6.0.1", "x-touchcontrol_retrycount: 0").Dispose();
            File.WriteAllText(Path.Combine(f.Folder, "html", "added.html"), "<p>added</p>");
            // A new file in the html folder is expected to set generateNewConfig; only after that
            // flag is true is the archive asked for again, so it must be rebuilt and carry the
            // file.
            TestProgram.WaitFor(() => TestProgram.Window.generateNewConfig);
            using (ZipFile zip = Zip("getconfigxml", "x-touchcontrol_appversion: 6.0.1", "x-touchcontrol_retrycount: 0"))
            {
                Assert.True(zip.ContainsEntry("html/added.html"));
            }
        }

        [Fact]
        public void HtmlArchiveHoldsTheHtmlFolder()
        {
            using (ZipFile zip = Zip("gethtmlarchive", "x-touchcontrol_retrycount: 0"))
            {
                Assert.Equal("<p>panel</p>", Text(zip, "html/panel.html"));
            }
        }

        [Fact]
        public void RecoveryArchiveHoldsBothConfigurationsWithoutImages()
        {
            using (ZipFile zip = Zip("getrecoveryarchive", "x-touchcontrol_appversion: 6.0.1", "x-touchcontrol_retrycount: 0"))
            {
                // Watch TV is an activity name and All On a master button name, so each export is
                // checked by a name from its own side of the configuration.
                Assert.Contains("Watch TV", Text(zip, "config/TouchControlServer_export_config.xml"));
                Assert.Contains("All On", Text(zip, "config/TouchControlServer_export_masterConfig.xml"));
                Assert.True(zip.ContainsEntry("version.txt"));
                Assert.DoesNotContain(zip.EntryFileNames, n => n.StartsWith("images/"));
            }
        }

        [Fact]
        public void ButtonArchiveIsTheNamedPack()
        {
            using (ZipFile zip = Zip("getbuttonarchive/Blue"))
            {
                // The pack archive has exactly one entry, kept under the pack's folder name.
                Assert.Equal(new[] { "Blue/ok.png" }, zip.EntryFileNames.ToArray());
            }
        }

        [Fact]
        public void ImageAndImageSizeComeFromThePack()
        {
            HttpStatusCode status;
            // getimage takes a path inside the packs after the ?, and the test expects Blue's
            // ok.png to be 40 by 40; getimagesize gives that size as width:W;height:H;.
            byte[] png = Request("getimage?Blue/ok.png", null, out status);
            using (Bitmap b = new Bitmap(new MemoryStream(png)))
            {
                Assert.Equal(new Size(40, 40), b.Size);
            }
            Assert.Equal("width:40;height:40;", TestProgram.Http("getimagesize?Blue/ok.png"));
        }

        [Fact]
        public void UploadedImageIsAddedToTheBackgrounds()
        {
            byte[] png;
            using (Bitmap b = new Bitmap(30, 20))
            using (MemoryStream ms = new MemoryStream())
            {
                b.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                png = ms.ToArray();
            }
            HttpStatusCode status;
            Request("uploadimage", png, out status, "x-touchcontrol_imagescale: 2");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("width:15;height:10;", TestProgram.Http("getimagesize?backgrounds/upload0@2x.png"));
        }

        [Fact]
        public void JsonListsLocationsActivitiesDevicesAndButtons()
        {
            // Each JSON entry carries a URL for the next level built on this base, and location
            // names such as Living Room stay unescaped in it.
            string b = "http://127.0.0.1:" + TestProgram.HttpPort + "/touchcontrol/json/";
            Assert.Equal("[{\"location\":\"Living Room\",\"activityUrl\":\"" + b + "getactivities?location=Living Room\"},{\"location\":\"Den\",\"activityUrl\":\"" + b + "getactivities?location=Den\"}]", TestProgram.Http("json/getlocations"));
            Assert.Equal("[{\"activity\":\"Movie\",\"deviceUrl\":\"" + b + "getdevices?location=Den&activity=Movie\",\"buttonUrl\":\"" + b + "getbuttons?location=Den&activity=Movie\"}]", TestProgram.Http("json/getactivities?location=Den"));
            Assert.Equal("[{\"device\":\"Receiver\",\"buttonUrl\":\"" + b + "getbuttons?device=Receiver\"}]", TestProgram.Http("json/getdevices?location=Den&activity=Movie"));
            Assert.Equal("[{\"name\":\"Power\",\"type\":\"gc\",\"device\":\"TV\",\"execUrl\":\"" + b + "executebutton?device=TV&button=Power\"}]", TestProgram.Http("json/getbuttons?device=TV"));
            // getbutton returns one object rather than an array, and the space in the button name
            // is sent as %20.
            Assert.Equal("{\"name\":\"Set Vol\",\"type\":\"http\",\"device\":\"Receiver\",\"execUrl\":\"" + b + "executebutton?device=Receiver&button=Set Vol\"}", TestProgram.Http("json/getbutton?device=Receiver&button=Set%20Vol"));
        }

        [Fact]
        public void ExecuteButtonFillsVariablesAndRepliesWithFeedback()
        {
            // Power goes to the GC listener with \r appended, and the listener's completeir reply
            // comes back as feedback without its \r.
            Assert.Equal("{\"feedback\":\"completeir,1:1,1\"}", TestProgram.Http("json/executebutton?device=TV&button=Power&feedback=true"));
            Assert.Contains("sendir,1:1,1,38000,1,1,341,170,21,21\r", f.Gc.Received);
            // level=33 from the query fills %level% and [?] becomes ?, giving
            // /api/volume?level=33; the feedback is the AVR listener's body.
            Assert.Equal("{\"feedback\":\"Vol^7|\"}", TestProgram.Http("json/executebutton?device=Receiver&button=Set%20Vol&level=33&feedback=true"));
            Assert.Equal("/api/volume?level=33", f.Avr.WaitForRequest().Url);
        }

        [Fact]
        public void ExecuteButtonRunsAMacroStepByStep()
        {
            // Received holds the sends of earlier tests, so only what follows this text is
            // compared.
            string before = f.Gc.Received;
            TestProgram.Http("json/executebutton?device=Receiver&button=All%20On");
            // Guide is the macro's last step, so once guide reaches the event listener the GC text
            // must have grown by exactly one Power code.
            f.Events.WaitFor("guide\n");
            Assert.Equal(before + "sendir,1:1,1,38000,1,1,341,170,21,21\r", f.Gc.Received);
        }

        [Fact]
        public void ButtonCommandAndLegacyExecuteCommandRunTheCommandInTheirBody()
        {
            string code = Convert.ToBase64String(Encoding.UTF8.GetBytes("127.0.0.1:" + f.Events.Port + ":ask volume"));
            Assert.Equal("Vol^42", TestProgram.Http("buttoncommand?type=et&fb=true", "et:1.0.0.0:" + code));
            HttpStatusCode status;
            // executecommand takes host:port:command as plain text and its type from the
            // x-touchcontrol_commandtype header.
            Request("executecommand", Encoding.UTF8.GetBytes("127.0.0.1:" + f.Events.Port + ":legacy"), out status, "x-touchcontrol_commandtype: et");
            Assert.Equal(HttpStatusCode.OK, status);
            // Both commands reach the event listener as lines ending in \n, in the order they were
            // sent.
            f.Events.WaitFor("ask volume\nlegacy\n");
        }

        [Fact]
        public void TwoCommandsServedSideBySideAnswerTheirOwnRequests()
        {
            HttpStatusCode status;
            System.Threading.Tasks.Task<byte[]> slow = System.Threading.Tasks.Task.Run(() =>
                Request("executecommand", Encoding.UTF8.GetBytes("sh^touchcontrolargs^-c \"sleep 2; echo slow\""), out status, "x-touchcontrol_commandtype: cmd<"));
            // Half a second lets the slow request start first; the fast one must answer while the
            // slow one still sleeps, which needs the two to be served side by side.
            System.Threading.Thread.Sleep(500);
            Assert.Equal("fast", Encoding.UTF8.GetString(Request("executecommand", Encoding.UTF8.GetBytes("echo^touchcontrolargs^fast"), out status, "x-touchcontrol_commandtype: cmd<")));
            Assert.Equal("slow", Encoding.UTF8.GetString(slow.Result));
        }

        [Theory]
        [InlineData("nosuchfunction", HttpStatusCode.NotFound)]
        [InlineData("json/nosuchlist", HttpStatusCode.NotFound)]
        [InlineData("getbuttonarchive/Green", HttpStatusCode.NotFound)]
        [InlineData("json/executebutton?device=TV&button=Eject", HttpStatusCode.BadRequest)]
        public void UnknownRequestsAreRefused(string path, HttpStatusCode expected)
        {
            HttpStatusCode status;
            // An unknown function, an unknown json list and a missing pack give 404; a known
            // device with an unknown button gives 400.
            TestProgram.Http(path, null, out status);
            Assert.Equal(expected, status);
        }

        [Fact]
        public void HostHeaderWithoutPortIsServed()
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + TestProgram.HttpPort + "/touchcontrol/getserverinfo");
            req.Proxy = null;
            // The Host header carries no port, and the server must still serve the request.
            req.Host = "localhost";
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                Assert.Equal(HttpStatusCode.OK, resp.StatusCode);
            }
        }

        [Fact]
        public void StopAndStartWithdrawAndPublishTheServer()
        {
            string log = Path.Combine(f.Folder, "zeroconf.log");
            // With ZEROCONF_LOG set, each publish and stop is expected as one line in this file;
            // the first tab-separated field of each line is dropped before comparing.
            Environment.SetEnvironmentVariable("ZEROCONF_LOG", log);
            try
            {
                // The name changes while the server runs: stop is expected to name the machine,
                // and start to publish the new name on the same HTTP port.
                Settings.Default.ZeroConfName = "Den Server";
                Press("stopServerToolStripMenuItem_Click");
                Press("startServerToolStripMenuItem_Click");
                string[] lines = File.ReadAllLines(log).Select(l => l.Substring(l.IndexOf('\t') + 1)).ToArray();
                Assert.Equal(new[] { "stop\tlocal.\t_touchcontrol._tcp\t" + Environment.MachineName + "\t" + TestProgram.HttpPort, "publish\tlocal.\t_touchcontrol._tcp\tDen Server\t" + TestProgram.HttpPort }, lines);
            }
            finally
            {
                // Resetting both keeps later tests from logging or publishing under the test name.
                Environment.SetEnvironmentVariable("ZEROCONF_LOG", null);
                Settings.Default.ZeroConfName = "";
            }
        }

        [Fact]
        public void ServerStopsAndStartsWithBlockSleepSet()
        {
            Settings.Default.BlockSleep = true;
            try
            {
                Press("stopServerToolStripMenuItem_Click");
                // With BlockSleep on, a stopped server must refuse connections, so the request
                // fails with a WebException, and start must bring it back.
                Assert.ThrowsAny<WebException>(() => TestProgram.Http("getserverinfo"));
                Press("startServerToolStripMenuItem_Click");
                Assert.StartsWith("TouchControl Server version", TestProgram.Http("getserverinfo"));
            }
            finally
            {
                Settings.Default.BlockSleep = false;
            }
        }
    }
}
