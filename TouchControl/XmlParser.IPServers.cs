/*
 * Reads and edits two in-memory XML documents for the XmlParser class. touchMasterXML holds custom
 * script sources, button property names and the ipservers list, and touchXML holds attributes of
 * the activity element picked by the activityName and locationName fields. Setters change the DOM
 * in place and then call XmlSaveMasterConfig or XmlSaveConfig, depending on which document they
 * touched. Getters return plain strings, string arrays or ArrayLists of string arrays, falling
 * back to "", "false" or "TCP" when an element or attribute is missing. Server lookups build XPath
 * predicates on the type, name, ip, port and protocol attributes that XmlAddIPServerDevice writes,
 * so readers and that writer must agree on those attribute names.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
namespace TouchControl
{
    internal partial class XmlParser
    {
        #region XmlJavascript

        /// <summary>
        /// Returns an ArrayList of two-element string arrays, each holding a jsSource element's
        /// name attribute and its text. Elements with empty text or no name attribute are skipped.
        /// </summary>
        internal ArrayList XmlGetCustomScriptSource()
        {
            ArrayList result = new ArrayList();

            // The javascript element only decides whether the search runs at all. The "//jsSource"
            // path below is absolute, so it matches jsSource elements anywhere in the master
            // document, not just those under this node.
            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("javascript");
            if (n != null)
            {
                foreach (XmlNode item in n.SelectNodes("//jsSource"))
                {
                    if (item.InnerText != "" && item.Attributes.GetNamedItem("name") != null)
                    {
                        String[] arrSource = { item.Attributes.GetNamedItem("name").InnerText, item.InnerText };
                        result.Add(arrSource);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns only the name strings of jsSource elements marked internal='true'. Unlike
        /// XmlGetCustomScriptSource, an empty body does not exclude an element here.
        /// </summary>
        internal ArrayList XmlGetCustomScriptInternal()
        {
            ArrayList result = new ArrayList();

            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("javascript");
            if (n != null)
            {
                // As in XmlGetCustomScriptSource, the leading "//" searches the whole document.
                // The attribute test is an exact string comparison, so a value such as "True" does
                // not match.
                foreach (XmlNode item in n.SelectNodes("//jsSource[@internal='true']"))
                {
                    if (item.Attributes.GetNamedItem("name") != null)
                    {
                        result.Add(item.Attributes.GetNamedItem("name").InnerText);
                    }
                }
            }

            return result;
        }
        #endregion
        #region XmlButtonProperties

        /// <summary>
        /// Removes the first property element under properties whose text equals name. The master
        /// config is saved even when nothing matched and no change was made.
        /// </summary>
        internal void XmlRemoveButtonPropertyName(String name)
        {
            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("properties");
            // The name is inserted directly between single quotes, so it must not itself contain a
            // single quote for the XPath to parse.
            XmlNode p = touchMasterXML.DocumentElement.SelectSingleNode("properties/property[.='" + name + "']");
            if (p != null)
            {
                n.RemoveChild(p);
            }
            XmlSaveMasterConfig();
        }

        #endregion
        #region XmlBackground
        /// <summary>
        /// Rewrites the variable part of the activity's background attribute, which has the form
        /// image:variable[parallax]. The image and parallax parts are kept. An empty or null
        /// varName removes the variable part.
        /// </summary>
        internal void XmlSetBackgroundVariable(String varName)
        {
            // Every activity lookup in this file uses this same predicate built from the
            // activityName and locationName fields. When no activity matches, nothing changes, but
            // XmlSaveConfig is still called at the end.
            XmlNode n = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name='" + activityName + "' and @location='" + locationName + "']");
            if (n != null)
            {
                // A missing attribute is created with empty text, so the else branch below handles
                // the first write.
                XmlAttribute a = n.Attributes.GetNamedItem("background") as XmlAttribute;
                if (a == null)
                {
                    a = touchXML.CreateAttribute("background");
                    n.Attributes.Append(a);
                }
                if (a.InnerText != "")
                {
                    string background = a.InnerText;
                    string varOld = "";
                    // The bracketed parallax part is split off first, so the colon test below sees
                    // only image:variable. For example, "bg.png:old[0.5]" gives background
                    // "bg.png:old" and varOld "0.5".
                    if (background.Contains("["))
                    {
                        background = background.Split('[')[0];
                        varOld = a.InnerText.Split('[')[1].Split(']')[0];
                    }
                    if (background.Contains(":"))
                    {
                        background = background.Split(':')[0];
                    }
                    // Example: with varName "new", "bg.png:old[0.5]" becomes "bg.png", then
                    // "bg.png:new", then "bg.png:new[0.5]".
                    a.InnerText = background;
                    if (varName != null && varName != "")
                    {
                        a.InnerText += ":" + varName;
                    }
                    if (varOld != "")
                    {
                        a.InnerText += "[" + varOld + "]";
                    }
                }
                else if (varName != null && varName != "")
                {
                    // With no image and no parallax yet, the attribute starts with a bare colon,
                    // for example ":new". If varName is also empty, the attribute is left empty
                    // but still attached.
                    a.InnerText = ":" + varName;
                }
            }
            XmlSaveConfig();
        }

        /// <summary>
        /// Returns the text between the first colon and the first "[" of the background attribute.
        /// For "bg.png:myVar[0.5]" this is "myVar". It returns "" when there is no colon, for
        /// example "[0.5]" or "bg.png".
        /// </summary>
        internal String XmlGetBackgroundVariable()
        {
            XmlNode n = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name='" + activityName + "' and @location='" + locationName + "']");
            if (n != null)
            {
                XmlNode a = n.Attributes.GetNamedItem("background");
                if (a != null && a.InnerText.Contains(":"))
                {
                    string[] backgroundNames = a.InnerText.Split(':');
                    return (backgroundNames[1].Split('[')[0]);
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the text between the first "[" and the following "]". For "bg.png:myVar[0.5]"
        /// this is "0.5". It returns "" when no "[" is present.
        /// </summary>
        internal String XmlGetBackgroundParallax()
        {
            XmlNode n = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name='" + activityName + "' and @location='" + locationName + "']");
            if (n != null)
            {
                XmlNode a = n.Attributes.GetNamedItem("background");
                if (a != null && a.InnerText.Contains("["))
                {
                    string[] backgroundNames = a.InnerText.Split('[');
                    return (backgroundNames[1].Split(']')[0]);
                }
            }
            return "";
        }

        /// <summary>
        /// Replaces or removes the bracketed parallax suffix and keeps the image:variable prefix.
        /// For example, "bg.png:v[0.5]" with parallax "2" becomes "bg.png:v[2]", and with "" or
        /// null it becomes "bg.png:v".
        /// </summary>
        internal void XmlSetBackgroundParallax(String parallax)
        {
            XmlNode n = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name='" + activityName + "' and @location='" + locationName + "']");
            if (n != null)
            {
                XmlAttribute a = n.Attributes.GetNamedItem("background") as XmlAttribute;
                if (a == null)
                {
                    a = touchXML.CreateAttribute("background");
                    n.Attributes.Append(a);
                }
                if (a.InnerText != "")
                {
                    string background = a.InnerText;
                    if (background.Contains("["))
                    {
                        background = background.Split('[')[0];
                    }
                    a.InnerText = background;
                    if (parallax != null && parallax != "")
                    {
                        a.InnerText += "[" + parallax + "]";
                    }
                }
                else if (parallax != null && parallax != "")
                {
                    // An empty attribute gets only the bracket part, such as "[2]".
                    // XmlGetBackgroundVariable then returns "" for it because there is no colon.
                    a.InnerText = "[" + parallax + "]";
                }
            }
            XmlSaveConfig();
        }

        /// <summary>
        /// Returns the activity's watchButtonDefault attribute. A missing attribute, an empty
        /// attribute and an unmatched activity all give "".
        /// </summary>
        internal String XmlGetWatchButtonBackground()
        {
            XmlNode n = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name='" + activityName + "' and @location='" + locationName + "']");
            if (n != null)
            {
                XmlNode b = n.Attributes.GetNamedItem("watchButtonDefault");
                if (b != null && b.InnerText.Length > 0)
                {
                    return b.InnerText;
                }
            }
            return "";
        }

        /// <summary>
        /// A null argument returns at once without saving. An empty string is written as an empty
        /// attribute and the config is saved.
        /// </summary>
        internal void XmlSetWatchButtonBackground(String var)
        {
            if (var != null)
            {
                XmlNode n = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name='" + activityName + "' and @location='" + locationName + "']");
                if (n != null)
                {
                    XmlAttribute b = n.Attributes.GetNamedItem("watchButtonDefault") as XmlAttribute;
                    if (b == null)
                    {
                        b = touchXML.CreateAttribute("watchButtonDefault");
                        n.Attributes.Append(b);
                    }
                    b.InnerText = var;
                }
                XmlSaveConfig();
            }
        }
        #endregion



        #region IPServers

        /// <summary>
        /// This adds a server or updates one in place. An existing server is reused only when type,
        /// name, ip and port all match (multipeer servers have no port and match on type, name, ip
        /// and protocol); any difference appends a new server element. The master
        /// config is saved at the end.
        /// </summary>
        internal void XmlAddIPServerDevice(
            String type,
            String name,
            String address,
            String multicast,
            String port,
            String port3g,
            String protocol,
            Boolean heartbeat,
            int heartbeatInterval,
            String heartbeatData,
            Boolean bypass,
            String bypassFeedback,
            Boolean proxy,
            Boolean proxyInternal,
            String multiPeerId,
            Boolean isMPBrowser,
            Boolean isMPAdvertiser,
            Boolean httpAuth,
            String authID,
            String authPass
            )
        {

            // updateDefault decides the default attribute written further down. It becomes true
            // only when this call creates the ipservers element or when no server of this type
            // exists yet.
            bool updateDefault = false;
            XmlNode ipServersNode = touchMasterXML.DocumentElement.SelectSingleNode("ipservers");
            if (ipServersNode == null)
            {
                updateDefault = true;
                ipServersNode = touchMasterXML.CreateElement("ipservers");
                touchMasterXML.DocumentElement.AppendChild(ipServersNode);
            }

            // The type is counted before any new element is appended. A server that is about to be
            // updated is counted too, so re-saving it leaves updateDefault false.
            XmlNodeList serversOfType = ipServersNode.SelectNodes("server[@type=\"" + type + "\"]");
            if (serversOfType == null || serversOfType.Count == 0)
            {
                updateDefault = true;
            }
            // Multipeer servers are matched on multiPeerId stored in ip and on protocol "browse"
            // or "advertise" taken from isMPBrowser. All other types are matched on address and
            // port. The type is compared case-insensitively here but matched exactly inside the
            // XPath.
            XmlNode serverNode = (type.ToLower() == "multipeer")
                ? ipServersNode.SelectSingleNode("server[@type=\"" + type + "\" and @name=\"" + name + "\" and @ip=\"" + multiPeerId + "\" and @protocol=\"" + (isMPBrowser ? "browse" : "advertise") + "\"]")
                : ipServersNode.SelectSingleNode("server[@type=\"" + type + "\" and @name=\"" + name + "\" and @ip=\"" + address + "\" and @port=\"" + port + "\"]");
            if (serverNode == null)
            {
                serverNode = touchMasterXML.CreateElement("server");
                ipServersNode.AppendChild(serverNode);
            }
            // Each attribute follows the same create-if-missing, then overwrite pattern, so a
            // reused element keeps any attributes this call does not touch.
            XmlAttribute typeAttr = serverNode.Attributes.GetNamedItem("type") as XmlAttribute;
            if (typeAttr == null)
            {
                typeAttr = touchMasterXML.CreateAttribute("type");
                serverNode.Attributes.Append(typeAttr);
            }
            typeAttr.InnerText = type;
            XmlAttribute nameAttr = serverNode.Attributes.GetNamedItem("name") as XmlAttribute;
            if (nameAttr == null)
            {
                nameAttr = touchMasterXML.CreateAttribute("name");
                serverNode.Attributes.Append(nameAttr);
            }
            nameAttr.InnerText = name;
            XmlAttribute ipAttr = serverNode.Attributes.GetNamedItem("ip") as XmlAttribute;
            if (ipAttr == null)
            {
                ipAttr = touchMasterXML.CreateAttribute("ip");
                serverNode.Attributes.Append(ipAttr);
            }
            // The multipeer branch writes only ip and protocol. No port, port3g, default or
            // multicast attributes are written, and the getters that read port unconditionally
            // expect those attributes to exist.
            if (type.ToLower() == "multipeer")
            {
                ipAttr.InnerText = multiPeerId;
                XmlAttribute protocolAttr = serverNode.Attributes.GetNamedItem("protocol") as XmlAttribute;
                if (protocolAttr == null)
                {
                    protocolAttr = touchMasterXML.CreateAttribute("protocol");
                    serverNode.Attributes.Append(protocolAttr);
                }
                protocolAttr.InnerText = (isMPBrowser ? "browse" : "advertise");
            }
            else
            {
                ipAttr.InnerText = address;
                // The multicast attribute is written only for the fblistener type, and only in
                // this branch.
                if (type.ToLower() == "fblistener")
                {
                    XmlAttribute multicastAttr = serverNode.Attributes.GetNamedItem("multicast") as XmlAttribute;
                    if (multicastAttr == null)
                    {
                        multicastAttr = touchMasterXML.CreateAttribute("multicast");
                        serverNode.Attributes.Append(multicastAttr);
                    }
                    multicastAttr.InnerText = multicast;
                }
                XmlAttribute portAttr = serverNode.Attributes.GetNamedItem("port") as XmlAttribute;
                if (portAttr == null)
                {
                    portAttr = touchMasterXML.CreateAttribute("port");
                    serverNode.Attributes.Append(portAttr);
                }
                portAttr.InnerText = port;
                XmlAttribute port3gAttr = serverNode.Attributes.GetNamedItem("port3g") as XmlAttribute;
                if (port3gAttr == null)
                {
                    port3gAttr = touchMasterXML.CreateAttribute("port3g");
                    serverNode.Attributes.Append(port3gAttr);
                }
                port3gAttr.InnerText = port3g;
                XmlAttribute protocolAttr = serverNode.Attributes.GetNamedItem("protocol") as XmlAttribute;
                if (protocolAttr == null)
                {
                    protocolAttr = touchMasterXML.CreateAttribute("protocol");
                    serverNode.Attributes.Append(protocolAttr);
                }
                protocolAttr.InnerText = protocol;
                // The default attribute is created here, but its value is set only after the auth
                // handling below.
                XmlAttribute defaultAttr = serverNode.Attributes.GetNamedItem("default") as XmlAttribute;
                if (defaultAttr == null)
                {
                    defaultAttr = touchMasterXML.CreateAttribute("default");
                    serverNode.Attributes.Append(defaultAttr);
                }

                // Credentials are stored only for the request type. When httpAuth is false, an
                // existing auth flag is set to "false", while existing authId and authPass
                // attributes are left in place, and no auth attribute is created if there was
                // none.
                if (type.ToLower() == "request")
                {
                    if (httpAuth)
                    {
                        XmlAttribute authAttr = serverNode.Attributes.GetNamedItem("auth") as XmlAttribute;
                        if (authAttr == null)
                        {
                            authAttr = touchMasterXML.CreateAttribute("auth");
                            serverNode.Attributes.Append(authAttr);
                        }
                        authAttr.InnerText = "true";
                        XmlAttribute authIdAttr = serverNode.Attributes.GetNamedItem("authId") as XmlAttribute;
                        if (authIdAttr == null)
                        {
                            authIdAttr = touchMasterXML.CreateAttribute("authId");
                            serverNode.Attributes.Append(authIdAttr);
                        }
                        // authID and authPass are stored exactly as passed in.
                        // XmlGetIPServerAuthID and XmlGetIPServerAuthPass later try Crypto.Decrypt
                        // and base64 on whatever text is stored here.
                        authIdAttr.InnerText = authID;
                        XmlAttribute authPassAttr = serverNode.Attributes.GetNamedItem("authPass") as XmlAttribute;
                        if (authPassAttr == null)
                        {
                            authPassAttr = touchMasterXML.CreateAttribute("authPass");
                            serverNode.Attributes.Append(authPassAttr);
                        }
                        authPassAttr.InnerText = authPass;
                    }
                    else
                    {
                        XmlAttribute authAttr = serverNode.Attributes.GetNamedItem("auth") as XmlAttribute;
                        if (authAttr != null)
                        {
                            authAttr.InnerText = "false";
                        }
                    }
                }

                // The value is "true" only for the first server of a type. In every other case it
                // is set to empty, which also clears the flag on an updated server that previously
                // held it.
                if (updateDefault)
                {
                    defaultAttr.InnerText = "true";
                }
                else
                {
                    defaultAttr.InnerText = "";
                }

            }
            // A heartbeat child is added only when heartbeat is true and none exists yet. An
            // existing heartbeat keeps its old interval and data, and passing false never removes
            // one.
            if (heartbeat)
            {
                XmlNode heartbeatNode = serverNode.SelectSingleNode("heartbeat");
                if (heartbeatNode == null)
                {
                    heartbeatNode = touchMasterXML.CreateElement("heartbeat");
                    XmlAttribute enabledAttr = touchMasterXML.CreateAttribute("enabled");
                    enabledAttr.InnerText = (heartbeat ? "true" : "false");
                    heartbeatNode.Attributes.Append(enabledAttr);
                    XmlAttribute intervalAttr = touchMasterXML.CreateAttribute("interval");
                    intervalAttr.InnerText = heartbeatInterval.ToString();
                    heartbeatNode.Attributes.Append(intervalAttr);
                    // heartbeatData must be non-null when heartbeat is true, because Trim is
                    // called on it.
                    heartbeatNode.InnerText = heartbeatData.Trim();
                    serverNode.AppendChild(heartbeatNode);
                }
            }
            // Bypass works the same way as heartbeat: it is created only if absent, never updated
            // or removed here, and bypassFeedback must be non-null when bypass is true.
            if (bypass)
            {
                XmlNode bypassNode = serverNode.SelectSingleNode("bypass");
                if (bypassNode == null)
                {
                    bypassNode = touchMasterXML.CreateElement("bypass");
                    XmlAttribute enabledAttr = touchMasterXML.CreateAttribute("enabled");
                    enabledAttr.InnerText = (bypass ? "true" : "false");
                    bypassNode.Attributes.Append(enabledAttr);
                    bypassNode.InnerText = bypassFeedback.Trim();
                    serverNode.AppendChild(bypassNode);
                }
            }
            // The proxy attribute is written only when at least one flag is set. It encodes proxy
            // alone as "true", proxyInternal alone as "internal" and both as "both". When both
            // flags are false, an existing proxy attribute keeps its old value.
            if (proxy || proxyInternal)
            {
                XmlAttribute proxyAttr = serverNode.Attributes.GetNamedItem("proxy") as XmlAttribute;
                if (proxyAttr == null)
                {
                    proxyAttr = touchMasterXML.CreateAttribute("proxy");
                    serverNode.Attributes.Append(proxyAttr);
                }
                if (proxy && !proxyInternal)
                {
                    proxyAttr.InnerText = "true";
                }
                else if (!proxy && proxyInternal)
                {
                    proxyAttr.InnerText = "internal";
                }
                else if (proxy && proxyInternal)
                {
                    proxyAttr.InnerText = "both";
                }
                else
                {
                    proxyAttr.InnerText = "false";
                }
            }

            // The save runs after every branch, so one call persists all attribute and child
            // changes together.
            XmlSaveMasterConfig();
        }

        /// <summary>
        /// Returns nine strings in this order: name, ip, port, port3g, protocol, multicast, auth,
        /// authId, authPass. It prefers the server of this type marked default='true', then the
        /// first server of the type in document order, and otherwise nine empty strings.
        /// </summary>
        internal String[] XmlGetDefaultIPServerForType(String type)
        {
            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type='" + type + "' and @default='true']");
            if (n != null)
            {
                // name, ip, port and port3g are read without null checks, so the matched element
                // must carry all four, as non-multipeer servers written by XmlAddIPServerDevice
                // do. An empty or missing protocol is reported as "TCP".
                return (new String[] {
                    n.Attributes.GetNamedItem("name").InnerText,
                    n.Attributes.GetNamedItem("ip").InnerText,
                    n.Attributes.GetNamedItem("port").InnerText,
                    n.Attributes.GetNamedItem("port3g").InnerText,
                    (n.Attributes.GetNamedItem("protocol") != null ? (n.Attributes.GetNamedItem("protocol").InnerText != "") ? n.Attributes.GetNamedItem("protocol").InnerText : "TCP" : "TCP"),
                    (n.Attributes.GetNamedItem("multicast") != null ? n.Attributes.GetNamedItem("multicast").InnerText : ""),
                    (n.Attributes.GetNamedItem("auth") != null ? n.Attributes.GetNamedItem("auth").InnerText : ""),
                    (n.Attributes.GetNamedItem("authId") != null ? n.Attributes.GetNamedItem("authId").InnerText : ""),
                    (n.Attributes.GetNamedItem("authPass") != null ? n.Attributes.GetNamedItem("authPass").InnerText : "")
                });
            }
            else
            {
                // This fallback covers types whose default flag was cleared or never set, for
                // example after an existing server was re-saved.
                XmlNodeList o = touchMasterXML.DocumentElement.SelectNodes("ipservers/server[@type='" + type + "']");
                if (o.Count > 0)
                {
                    return (new String[] {
                        o[0].Attributes.GetNamedItem("name").InnerText,
                        o[0].Attributes.GetNamedItem("ip").InnerText,
                        o[0].Attributes.GetNamedItem("port").InnerText,
                        o[0].Attributes.GetNamedItem("port3g").InnerText,
                        (o[0].Attributes.GetNamedItem("protocol") != null ? (o[0].Attributes.GetNamedItem("protocol").InnerText != "") ? o[0].Attributes.GetNamedItem("protocol").InnerText : "TCP" : "TCP"),
                        (o[0].Attributes.GetNamedItem("multicast") != null ? o[0].Attributes.GetNamedItem("multicast").InnerText : ""),
                        (o[0].Attributes.GetNamedItem("auth") != null ? o[0].Attributes.GetNamedItem("auth").InnerText : ""),
                        (o[0].Attributes.GetNamedItem("authId") != null ? o[0].Attributes.GetNamedItem("authId").InnerText : ""),
                        (o[0].Attributes.GetNamedItem("authPass") != null ? o[0].Attributes.GetNamedItem("authPass").InnerText : "")
                    });
                }
            }
            return (new String[] { "", "", "", "", "", "", "", "", "" });
        }

        /// <summary>
        /// Returns the multicast attribute of the first server matching both type and name. It
        /// returns "" when either the server or the attribute is missing.
        /// </summary>
        internal String XmlGetIPServerMulticast(String type, String name)
        {
            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type=\"" + type + "\" and @name=\"" + name + "\"]");
            if (n != null)
            {
                XmlAttribute a = n.Attributes.GetNamedItem("multicast") as XmlAttribute;
                if (a == null)
                {
                    return "";
                }
                else
                {
                    return a.InnerText;
                }
            }
            return "";
        }

        /// <summary>
        /// Gives "TCP" whenever the server is missing or its protocol is missing or empty. For the
        /// exact type "event" only, it also tries a multipeer server with the same name, which
        /// yields "browse" or "advertise".
        /// </summary>
        internal String XmlGetIPServerProtocol(String type, String name)
        {
            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type=\"" + type + "\" and @name=\"" + name + "\"]");
            if (type == "event" && n == null)
            {
                n = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type=\"multipeer\" and @name=\"" + name + "\"]");
            }
            if (n != null)
            {
                XmlAttribute a = n.Attributes.GetNamedItem("protocol") as XmlAttribute;
                if (a == null)
                {
                    return "TCP";
                }
                else if (a.InnerText == "")
                {
                    return "TCP";
                }
                else
                {
                    return a.InnerText;
                }
            }
            return "TCP";
        }

        /// <summary>
        /// Returns the bypass enabled flag and feedback text. A missing server or bypass child
        /// gives {"false", ""}. An existing bypass child must carry an enabled attribute.
        /// </summary>
        internal String[] XmlGetIPServerBypass(String type, String name)
        {
            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type=\"" + type + "\" and @name=\"" + name + "\"]");
            if (n != null)
            {
                XmlNode x = n.SelectSingleNode("bypass");
                if (x == null)
                {
                    return new String[] { 
                        "false",
                        ""
                    };
                }
                return new String[] { 
                    x.Attributes.GetNamedItem("enabled").InnerText,
                    x.InnerText
                };
            }
            return new String[] { 
                "false",
                ""
            };

        }

        /// <summary>
        /// Collects servers that have a bypass child whose enabled is "true", or is "false" with
        /// non-empty feedback. Each array holds name, ip, port, port3g, an always-empty slot,
        /// feedback and enabled, so feedback and enabled sit at indexes 5 and 6.
        /// </summary>
        internal ArrayList XmlGetIPServersWithBypass()
        {
            ArrayList result = new ArrayList();

            XmlNodeList n = touchMasterXML.DocumentElement.SelectNodes("ipservers/server[bypass]");
            foreach (XmlNode x in n)
            {
                XmlNode d = x.SelectSingleNode("bypass");
                if (d != null)
                {
                    string enabled = d.Attributes.GetNamedItem("enabled").InnerText;
                    if (enabled == "true" || (enabled == "false" && d.InnerText != ""))
                    {
                        string ip = x.Attributes.GetNamedItem("ip").InnerText;
                        if (ip.Contains(":"))
                        {
                            ip = ip.Substring(ip.IndexOf(':') + 1);
                        }
                        String[] arrServer = { 
                            x.Attributes.GetNamedItem("name").InnerText,
                            ip,
                            x.Attributes.GetNamedItem("port").InnerText,
                            x.Attributes.GetNamedItem("port3g").InnerText,
                            "",
                            d.InnerText,
                            enabled
                        };
                        result.Add(arrServer);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// True when proxy is "true" or "both". A missing server, a missing attribute or any other
        /// value gives false.
        /// </summary>
        internal bool XmlGetIPServerProxy(String type, String name)
        {
            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type=\"" + type + "\" and @name=\"" + name + "\"]");
            if (n != null)
            {
                XmlAttribute a = n.Attributes.GetNamedItem("proxy") as XmlAttribute;
                if (a == null)
                {
                    return false;
                }
                return (a.InnerText == "true" || a.InnerText == "both");
            }
            return false;
        }

        /// <summary>
        /// The counterpart of XmlGetIPServerProxy, true when proxy is "internal" or "both".
        /// </summary>
        internal bool XmlGetIPServerProxyInternal(String type, String name)
        {
            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type=\"" + type + "\" and @name=\"" + name + "\"]");
            if (n != null)
            {
                XmlAttribute a = n.Attributes.GetNamedItem("proxy") as XmlAttribute;
                if (a == null)
                {
                    return false;
                }
                return (a.InnerText == "internal" || a.InnerText == "both");
            }
            return false;
        }

        /// <summary>
        /// Only request-type servers are searched, matching the only type for which
        /// XmlAddIPServerDevice writes auth. Only the exact text "true" counts as enabled.
        /// </summary>
        internal bool XmlGetIPServerAuth(String name)
        {
            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type=\"request\" and @name=\"" + name + "\"]");
            if (n != null)
            {
                XmlAttribute a = n.Attributes.GetNamedItem("auth") as XmlAttribute;
                if (a == null)
                {
                    return false;
                }
                return (a.InnerText == "true");
            }
            return false;
        }

        /// <summary>
        /// Tries three readings in order: Crypto.Decrypt, then instance.base64Decode with any
        /// exception swallowed, then the raw attribute text. An empty result from a step is taken
        /// to mean that step failed. For example, text that neither decrypts nor base64-decodes is
        /// returned as stored.
        /// </summary>
        internal String XmlGetIPServerAuthID(String name)
        {
            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type=\"request\" and @name=\"" + name + "\"]");
            if (n != null)
            {
                XmlAttribute a = n.Attributes.GetNamedItem("authId") as XmlAttribute;
                if (a == null)
                {
                    return "";
                }
                string resultSource = Crypto.Decrypt(a.InnerText);
                if (resultSource == "")
                {
                    try
                    {
                        resultSource = instance.base64Decode(a.InnerText);
                    }
                    catch { }
                    if (resultSource == "")
                    {
                        resultSource = a.InnerText;
                    }
                }
                if (resultSource != "")
                {
                    return resultSource;
                }
                // Reached only when every step produced "", which means the raw text itself is
                // empty.
                return a.InnerText;
            }
            return "";
        }

        /// <summary>
        /// Uses the same decrypt, then base64, then raw fallback chain as XmlGetIPServerAuthID,
        /// applied to the authPass attribute.
        /// </summary>
        internal String XmlGetIPServerAuthPass(String name)
        {
            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type=\"request\" and @name=\"" + name + "\"]");
            if (n != null)
            {
                XmlAttribute a = n.Attributes.GetNamedItem("authPass") as XmlAttribute;
                if (a == null)
                {
                    return "";
                }
                string resultSource = Crypto.Decrypt(a.InnerText);
                if (resultSource == "")
                {
                    try
                    {
                        resultSource = instance.base64Decode(a.InnerText);
                    }
                    catch { }
                    if (resultSource == "")
                    {
                        resultSource = a.InnerText;
                    }
                }
                if (resultSource != "")
                {
                    return resultSource;
                }
                return a.InnerText;
            }
            return "";
        }




        internal ArrayList XmlGetIPServersWithProxy()
        {
            ArrayList result = new ArrayList();

            XmlNodeList n = touchMasterXML.DocumentElement.SelectNodes("ipservers/server[@proxy]");
            foreach (XmlNode x in n)
            {
                XmlNode d = x.Attributes.GetNamedItem("proxy");
                if (d != null)
                {
                    if (d.InnerText == "true")
                    {
                        String ip = x.Attributes.GetNamedItem("ip").InnerText;
                        if (ip.Contains(":"))
                        {
                            ip = ip.Substring(ip.IndexOf(':') + 1);
                        }
                        result.Add(ip);
                    }
                    else if (d.InnerText == "internal")
                    {
                        String ip = x.Attributes.GetNamedItem("ip").InnerText;
                        if (ip.Contains(":"))
                        {
                            ip = ip.Substring(ip.IndexOf(':') + 1);
                        }
                        ip = ip + ":internal";
                        result.Add(ip);
                    }
                    else if (d.InnerText == "both")
                    {
                        String ip = x.Attributes.GetNamedItem("ip").InnerText;
                        if (ip.Contains(":"))
                        {
                            ip = ip.Substring(ip.IndexOf(':') + 1);
                        }
                        ip = ip + ":both";
                        result.Add(ip);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns enabled, interval and data from the heartbeat child. A missing server or
        /// heartbeat gives {"false", "1", ""}, and an existing child must carry both enabled and
        /// interval attributes.
        /// </summary>
        internal String[] XmlGetIPServerHeartbeat(String type, String name)
        {
            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type=\"" + type + "\" and @name=\"" + name + "\"]");
            if (n != null)
            {
                XmlNode x = n.SelectSingleNode("heartbeat");
                if (x == null)
                {
                    return new String[] { 
                        "false",
                        "1",
                        ""
                    };
                }
                return new String[] { 
                    x.Attributes.GetNamedItem("enabled").InnerText,
                    x.Attributes.GetNamedItem("interval").InnerText,
                    x.InnerText
                };
            }
            return new String[] { 
                "false",
                "1",
                ""
            };

        }

        /// <summary>
        /// Collects only servers whose heartbeat enabled is exactly "true". Each array holds name,
        /// stripped ip, port, port3g, interval and heartbeat data.
        /// </summary>
        internal ArrayList XmlGetIPServersWithHeartbeat()
        {
            ArrayList result = new ArrayList();

            XmlNodeList n = touchMasterXML.DocumentElement.SelectNodes("ipservers/server[heartbeat]");
            foreach (XmlNode x in n)
            {
                XmlNode d = x.SelectSingleNode("heartbeat");
                if (d != null && d.Attributes.GetNamedItem("enabled").InnerText == "true")
                {
                    String ip = x.Attributes.GetNamedItem("ip").InnerText;
                    if (ip.Contains(":"))
                    {
                        ip = ip.Substring(ip.IndexOf(':') + 1);
                    }
                    // port and port3g are read unconditionally, so every server with an enabled
                    // heartbeat must carry both attributes.
                    String[] arrServer = { 
                        x.Attributes.GetNamedItem("name").InnerText,
                        ip,
                        x.Attributes.GetNamedItem("port").InnerText,
                        x.Attributes.GetNamedItem("port3g").InnerText,
                        d.Attributes.GetNamedItem("interval").InnerText,
                        d.InnerText
                    };
                    result.Add(arrServer);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the same nine-field layout as XmlGetDefaultIPServerForType, but every field
        /// tolerates a missing attribute. It returns null, not an empty array, when no server
        /// matches.
        /// </summary>
        internal String[] XmlGetIPServerWithTypeAndName(String type, String name)
        {
            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type=\"" + type + "\" and @name=\"" + name + "\"]");
            if (n != null)
            {
                return (new String[] {
                    (n.Attributes.GetNamedItem("name") != null ? n.Attributes.GetNamedItem("name").InnerText : ""),
                    (n.Attributes.GetNamedItem("ip") != null ? n.Attributes.GetNamedItem("ip").InnerText : ""),
                    (n.Attributes.GetNamedItem("port") != null ? n.Attributes.GetNamedItem("port").InnerText : ""),
                    (n.Attributes.GetNamedItem("port3g") != null ? n.Attributes.GetNamedItem("port3g").InnerText : ""),
                    (n.Attributes.GetNamedItem("protocol") != null ? (n.Attributes.GetNamedItem("protocol").InnerText != "") ? n.Attributes.GetNamedItem("protocol").InnerText : "TCP" : "TCP"),
                    (n.Attributes.GetNamedItem("multicast") != null ? n.Attributes.GetNamedItem("multicast").InnerText : ""),
                    (n.Attributes.GetNamedItem("auth") != null ? n.Attributes.GetNamedItem("auth").InnerText : ""),
                    (n.Attributes.GetNamedItem("authId") != null ? n.Attributes.GetNamedItem("authId").InnerText : ""),
                    (n.Attributes.GetNamedItem("authPass") != null ? n.Attributes.GetNamedItem("authPass").InnerText : "")
                });
            }
            return null;
        }

        /// <summary>
        /// Matches on name alone across all types and returns the first element in document order,
        /// or null when none matches.
        /// </summary>
        internal XmlNode XmlGetIPServerWithName(String name)
        {
            XmlNode n = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name=\"" + name + "\"]");
            if (n != null)
            {
                return n;
            }
            return null;
        }

        /// <summary>
        /// Compares ip exactly against the stored attribute, including any prefix before a colon.
        /// Each array holds type, name, ip, port, port3g, protocol (defaulting to "TCP") and
        /// multicast, and it requires the type, name, port and port3g attributes.
        /// </summary>
        internal ArrayList XmlGetIPServersWithIp(String ip)
        {
            ArrayList result = new ArrayList();

            XmlNodeList n = touchMasterXML.DocumentElement.SelectNodes("ipservers/server[@ip=\"" + ip + "\"]");
            foreach (XmlNode x in n)
            {
                String[] arrServer = (new String[] {
                    x.Attributes.GetNamedItem("type").InnerText,
                    x.Attributes.GetNamedItem("name").InnerText,
                    x.Attributes.GetNamedItem("ip").InnerText,
                    x.Attributes.GetNamedItem("port").InnerText,
                    x.Attributes.GetNamedItem("port3g").InnerText,
                    (x.Attributes.GetNamedItem("protocol") != null ? (x.Attributes.GetNamedItem("protocol").InnerText != "") ? x.Attributes.GetNamedItem("protocol").InnerText : "TCP" : "TCP"),
                    (x.Attributes.GetNamedItem("multicast") != null ? x.Attributes.GetNamedItem("multicast").InnerText : "")
                });
                result.Add(arrServer);
            }
            return result;
        }

        /// <summary>
        /// Checks name only, so a server of any type with that name makes this true.
        /// </summary>
        internal bool XmlIPServerExists(String name)
        {
            return touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name=\"" + name + "\"]") != null;
        }

        /// <summary>
        /// Runs the whole master document through the stylesheet held in
        /// touchcontrolresources.masterxmlsortipservers and then queries the result. The order of
        /// the returned servers therefore follows the transformed output, not the stored document,
        /// and the stylesheet must keep the ipservers/server structure under the root.
        /// </summary>
        internal ArrayList XmlGetIPServersForType(String type)
        {
            XmlReader tmpReader = this.touchMasterXML.CreateNavigator().ReadSubtree();
            XslCompiledTransform tmpTransform = new XslCompiledTransform();
            XmlReader tmpTransformXml = XmlReader.Create(new StringReader(TouchControl.touchcontrolresources.masterxmlsortipservers));
            tmpTransform.Load(tmpTransformXml);
            StringBuilder ResultBldr = new StringBuilder();
            XmlWriter HtmlWriter = XmlWriter.Create(ResultBldr, tmpTransform.OutputSettings);
            tmpTransform.Transform(tmpReader, HtmlWriter);
            // The transformed text is parsed into a separate XmlDocument, so the returned values
            // come from a copy and editing touchMasterXML afterwards does not change them.
            XmlDocument tmpMasterXml = new XmlDocument();
            tmpMasterXml.LoadXml(ResultBldr.ToString());

            // The nodes are selected before the reader and writer are closed. The loop below reads
            // only tmpMasterXml, which stays usable after both are closed.
            XmlNodeList n = tmpMasterXml.DocumentElement.SelectNodes("ipservers/server[@type='" + type + "']");

            tmpReader.Close();
            HtmlWriter.Close();

            ArrayList result = new ArrayList();
            foreach (XmlNode x in n)
            {
                // Only name is required on each server. The other fields default to "", or to
                // "TCP" for protocol, and the array uses the same nine-field layout as
                // XmlGetDefaultIPServerForType.
                String[] arrServer = (new String[] {
                    x.Attributes.GetNamedItem("name").InnerText,
                    (x.Attributes.GetNamedItem("ip") != null ? x.Attributes.GetNamedItem("ip").InnerText : ""),
                    (x.Attributes.GetNamedItem("port") != null ? x.Attributes.GetNamedItem("port").InnerText : ""),
                    (x.Attributes.GetNamedItem("port3g") != null ? x.Attributes.GetNamedItem("port3g").InnerText : ""),
                    (x.Attributes.GetNamedItem("protocol") != null ? (x.Attributes.GetNamedItem("protocol").InnerText != "") ? x.Attributes.GetNamedItem("protocol").InnerText : "TCP" : "TCP"),
                    (x.Attributes.GetNamedItem("multicast") != null ? x.Attributes.GetNamedItem("multicast").InnerText : ""),
                    (x.Attributes.GetNamedItem("auth") != null ? x.Attributes.GetNamedItem("auth").InnerText : ""),
                    (x.Attributes.GetNamedItem("authId") != null ? x.Attributes.GetNamedItem("authId").InnerText : ""),
                    (x.Attributes.GetNamedItem("authPass") != null ? x.Attributes.GetNamedItem("authPass").InnerText : "")
                });
                result.Add(arrServer);
            }

            return result;
        }
        #endregion

    }
}
