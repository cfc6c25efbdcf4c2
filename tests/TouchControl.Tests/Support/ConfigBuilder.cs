/*
 * Builds a test data folder from fluent calls that gather locations, activities, devices, master
 * buttons, placements and servers as rendered XML fragments and lookup maps. Write joins them into
 * TouchControlMasterConfig.xml and TouchControlConfig.xml in a new temporary folder. Device must
 * come before Button for that device, and Button before Place for the same device and name, as
 * each later call looks up what the earlier one stored. ImageZip then adds archives to the written
 * folder, and Standard chains the set most tests use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security;
using System.Text;
using Ionic.Zip;

namespace TouchControl.Tests
{
    /// <summary>
    /// Writes a hand-made data folder: TouchControlMasterConfig.xml, TouchControlConfig.xml (the
    /// schema of settings-resources section 4) and image archives.
    /// </summary>
    internal sealed class ConfigBuilder
    {
        /// <summary>
        /// Location elements, already rendered, in call order.
        /// </summary>
        private readonly StringBuilder locations = new StringBuilder();
        /// <summary>
        /// A set, so each activity name is written once to the master file even when several
        /// locations use it.
        /// </summary>
        private readonly SortedSet<string> activityNames = new SortedSet<string>();
        /// <summary>
        /// Rendered master button elements per device name.
        /// </summary>
        private readonly Dictionary<string, StringBuilder> devices = new Dictionary<string, StringBuilder>();
        /// <summary>
        /// Text of the default attribute per device, empty when the device has no default server.
        /// </summary>
        private readonly Dictionary<string, string> deviceAttrs = new Dictionary<string, string>();
        private readonly StringBuilder servers = new StringBuilder();
        /// <summary>
        /// One row per Activity call: location, name, "yes" or "no", index as text, extra attribute
        /// text; Write reads the row by these positions.
        /// </summary>
        private readonly List<string[]> activities = new List<string[]>();
        /// <summary>
        /// Placed buttons keyed first by "location^activity", then by device name.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, StringBuilder>> placed = new Dictionary<string, Dictionary<string, StringBuilder>>();
        /// <summary>
        /// Type of each master button keyed by "device^name", copied by Place into the placed
        /// element.
        /// </summary>
        private readonly Dictionary<string, string> buttonTypes = new Dictionary<string, string>();
        private readonly Dictionary<string, string> buttonCodes = new Dictionary<string, string>();
        /// <summary>
        /// Shared across all activities, so placed buttons get 0, 1, 2 and so on in Place call
        /// order; Standard's nine placements get 0 to 8.
        /// </summary>
        private int nextIndex;

        /// <summary>
        /// Escapes &amp;, &lt;, &gt;, quotes and apostrophes so the text is valid inside an
        /// attribute or element; null becomes empty.
        /// </summary>
        private static string A(string s) { return SecurityElement.Escape(s ?? ""); }

        internal ConfigBuilder Location(string name, int index, string color = "black")
        {
            locations.Append("<location name=\"" + A(name) + "\" index=\"" + index + "\" color=\"" + A(color) + "\"/>");
            return this;
        }

        internal ConfigBuilder Activity(string location, string name, bool active = true, int index = 0, string extraAttributes = "")
        {
            activityNames.Add(name);
            // extraAttributes is inserted into the tag unescaped, so it must already be
            // well-formed attribute text.
            activities.Add(new[] { location, name, active ? "yes" : "no", index.ToString(), extraAttributes });
            return this;
        }

        internal ConfigBuilder Device(string name, string defaultServer = "")
        {
            // Calling Device again for the same name starts its button list afresh.
            devices[name] = new StringBuilder();
            // No default server gives no attribute at all rather than an empty one.
            deviceAttrs[name] = defaultServer == "" ? "" : " default=\"" + A(defaultServer) + "\"";
            return this;
        }

        /// <summary>A master button; remoteHost names an ipserver, remotePort is the HTTP method for http.</summary>
        internal ConfigBuilder Button(string device, string name, string type, string code, string text = "", string remoteHost = "", string remotePort = "", string linkActivity = "", string extraAttributes = "")
        {
            // A second Button with the same device and name replaces the stored type and code,
            // while both elements stay in the master file.
            buttonTypes[device + "^" + name] = type;
            buttonCodes[device + "^" + name] = code;
            // Throws KeyNotFoundException when Device was not called for this device first.
            devices[device].Append("<button name=\"" + A(name) + "\" type=\"" + A(type) + "\" top=\"\" left=\"\" textPosition=\"\" textSize=\"\" textColor=\"\" width=\"\" height=\"\" delay=\"\" buttonPack=\"\" buttonFile=\"\" altButtonFile=\"\" linkActivity=\"" + A(linkActivity) + "\" repeat=\"1\" interval=\"0.1\" rotation=\"\" autoexec=\"\" autoappear=\"\" autoexit=\"\" autoresume=\"\" icon=\"\" text=\"" + A(text) + "\" touchTip=\"\" voice=\"\" varImage=\"\" remoteHost=\"" + A(remoteHost) + "\" remotePort=\"" + A(remotePort) + "\" " + extraAttributes + "><code>" + A(code) + "</code></button>");
            return this;
        }

        /// <summary>Places a master button on an activity's layout.</summary>
        internal ConfigBuilder Place(string location, string activity, string device, string name, int top, int left, int width = 120, int height = 44, string buttonPack = "", string buttonFile = "")
        {
            string key = location + "^" + activity;
            if (!placed.ContainsKey(key))
            {
                placed[key] = new Dictionary<string, StringBuilder>();
            }
            if (!placed[key].ContainsKey(device))
            {
                placed[key][device] = new StringBuilder();
            }
            // Type and code come from the master button, so the lookups throw unless Button ran
            // first for this device and name; the counter is read, then incremented.
            placed[key][device].Append("<button name=\"" + A(name) + "\" type=\"" + A(buttonTypes[device + "^" + name]) + "\" top=\"" + top + "\" left=\"" + left + "\" textPosition=\"on\" textSize=\"medium\" textColor=\"White\" width=\"" + width + "\" height=\"" + height + "\" delay=\"\" buttonPack=\"" + A(buttonPack) + "\" buttonFile=\"" + A(buttonFile) + "\" altButtonFile=\"\" linkActivity=\"\" repeat=\"1\" interval=\"0.1\" rotation=\"0\" autoexec=\"False\" autoappear=\"False\" autoexit=\"False\" autoresume=\"False\" icon=\"\" touchTip=\"False\" watchHTTPDirect=\"false\" remoteHost=\"\" remotePort=\"\" index=\"" + (nextIndex++) + "\"><code>" + A(buttonCodes[device + "^" + name]) + "</code></button>");
            return this;
        }

        internal ConfigBuilder Server(string type, string name, string ip, int port, string protocol = "TCP", bool isDefault = true)
        {
            // The same port is written as port and port3g; isDefault false leaves default empty;
            // type and protocol are not escaped.
            servers.Append("<server type=\"" + type + "\" name=\"" + A(name) + "\" ip=\"" + A(ip) + "\" port=\"" + port + "\" port3g=\"" + port + "\" protocol=\"" + protocol + "\" default=\"" + (isDefault ? "true" : "") + "\"/>");
            return this;
        }

        /// <summary>Writes the configuration into a new temporary folder and returns its path.</summary>
        internal string Write()
        {
            // Eight hex digits of a new GUID make each folder unique; nothing here deletes it.
            string folder = Path.Combine(Path.GetTempPath(), "tc-test-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // Creates the images subfolder that ImageZip later saves into.
            Directory.CreateDirectory(Path.Combine(folder, "images"));
            StringBuilder m = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><touchControl platform=\"win\"><locations>");
            m.Append(locations).Append("</locations><activities>");
            // Master activities carry only their name and a deviceType of 0.
            foreach (string a in activityNames)
            {
                m.Append("<activity name=\"" + A(a) + "\" deviceType=\"0\"/>");
            }
            m.Append("</activities><devices>");
            foreach (KeyValuePair<string, StringBuilder> d in devices)
            {
                m.Append("<device name=\"" + A(d.Key) + "\"" + deviceAttrs[d.Key] + "><buttons>").Append(d.Value).Append("</buttons></device>");
            }
            m.Append("</devices><ipservers>").Append(servers).Append("</ipservers></touchControl>");
            File.WriteAllText(Path.Combine(folder, "TouchControlMasterConfig.xml"), m.ToString());

            StringBuilder l = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><touchControl platform=\"win\"><activities>");
            foreach (string[] a in activities)
            {
                // Activities are written in call order; the fifth row element follows background
                // unescaped.
                l.Append("<activity name=\"" + A(a[1]) + "\" location=\"" + A(a[0]) + "\" active=\"" + a[2] + "\" mousekeyboard=\"no\" index=\"" + a[3] + "\" background=\"\" " + a[4] + ">");
                Dictionary<string, StringBuilder> devs;
                // Same "location^activity" key as Place, so placements for an activity never
                // declared are not written, and an activity without placements stays empty.
                if (placed.TryGetValue(a[0] + "^" + a[1], out devs))
                {
                    foreach (KeyValuePair<string, StringBuilder> d in devs)
                    {
                        l.Append("<device name=\"" + A(d.Key) + "\"><buttons>").Append(d.Value).Append("</buttons></device>");
                    }
                }
                l.Append("</activity>");
            }
            l.Append("</activities></touchControl>");
            File.WriteAllText(Path.Combine(folder, "TouchControlConfig.xml"), l.ToString());
            return folder;
        }

        /// <summary>Adds images\&lt;pack&gt;.zip holding &lt;pack&gt;/&lt;file&gt; PNGs of one colour.</summary>
        internal static void ImageZip(string folder, string pack, params string[] files)
        {
            // Each file becomes a 40 by 40 PNG of one colour, held in memory and added as the
            // entry pack/file.
            using (ZipFile zip = new ZipFile())
            {
                foreach (string f in files)
                {
                    using (Bitmap b = new Bitmap(40, 40))
                    using (Graphics g = Graphics.FromImage(b))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        g.Clear(Color.SteelBlue);
                        b.Save(ms, ImageFormat.Png);
                        zip.AddEntry(pack + "/" + f, ms.ToArray());
                    }
                }
                // Needs the images folder that Write created.
                zip.Save(Path.Combine(folder, "images", pack + ".zip"));
            }
        }

        /// <summary>
        /// The hand-made configuration most tests share: two locations, several activities, devices
        /// with buttons of several types whose hosts are loopback listeners, a button pack and a
        /// background archive.
        /// </summary>
        internal static string Standard(int gcPort = 1, int eventPort = 1, int transPort = 1, int httpPort = 1)
        {
            // Ports default to 1; tests that need a device to answer pass the ports of their own
            // listeners.
            string folder = new ConfigBuilder()
                .Location("Living Room", 0, "blue").Location("Den", 1)
                .Activity("Living Room", "Watch TV", true, 0).Activity("Living Room", "Music", true, 1).Activity("Den", "Movie", true, 2).Activity("Den", "Games", false, 3)
                .Server("gc", "GC", "127.0.0.1", gcPort).Server("event", "EG", "127.0.0.1", eventPort)
                .Server("trans", "IRT", "127.0.0.1", transPort).Server("request", "AVR", "127.0.0.1", httpPort)
                .Device("TV").Device("Receiver", "AVR")
                .Button("TV", "Power", "gc", "sendir,1:1,1,38000,1,1,341,170,21,21", "Power", "GC")
                .Button("TV", "Guide", "et", "guide", "Guide", "EG")
                .Button("TV", "Mute", "trans", "snd tv,mute", "Mute", "IRT")
                .Button("TV", "Status", "label", "TV ready", "")
                .Button("TV", "To Music", "link", "", "Music", linkActivity: "Living Room^Music")
                .Button("Receiver", "Vol Up", "http", "/api/volume[?]step=up", "Vol +", "AVR", "GET")
                .Button("Receiver", "Input", "cmd", "echo^touchcontrolargs^input", "Input")
                .Place("Living Room", "Watch TV", "TV", "Power", 20, 20, buttonPack: "Blue", buttonFile: "Blue/ok.png")
                .Place("Living Room", "Watch TV", "TV", "Guide", 80, 20)
                .Place("Living Room", "Watch TV", "TV", "Mute", 140, 20)
                .Place("Living Room", "Watch TV", "TV", "Status", 200, 20)
                .Place("Living Room", "Watch TV", "TV", "To Music", 260, 20)
                .Place("Living Room", "Watch TV", "Receiver", "Vol Up", 20, 160)
                .Place("Living Room", "Watch TV", "Receiver", "Input", 80, 160)
                .Place("Living Room", "Music", "Receiver", "Vol Up", 20, 20)
                .Place("Den", "Movie", "TV", "Power", 20, 20)
                .Write();
            // The Power placement's buttonFile "Blue/ok.png" matches the entry name pack/file in
            // this archive.
            ImageZip(folder, "Blue", "ok.png", "cancel.png");
            ImageZip(folder, "backgrounds", "bg.png");
            return folder;
        }
    }
}
