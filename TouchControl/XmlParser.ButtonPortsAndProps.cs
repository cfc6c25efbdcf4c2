/*
 * Resolves per-button connection settings and property strings by querying two XmlDocument fields:
 * touchMasterXML for devices, buttons and ipservers, and touchXML for per-activity button
 * overrides. Nothing here writes to either document. The port getters share one fallback chain. A
 * button's non-empty remoteHost names an ipservers/server whose port or port3g attribute is
 * returned. Otherwise the device's default IP device is looked up as a server of a fixed type
 * (event, gc, trans or request), and failing that the default server of that type is used.
 * Property strings are key[~~]value entries joined by [~]. The getters pass HTTPAuth entries
 * through decodeHTTPAuth, and XmlGetCombinedButtonProps merges activity and master lists, adding
 * server credentials through addHttpAuthProp for http buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;


namespace TouchControl
{
    partial class XmlParser
    {
                // XML parsing code
        #region xml editting functions
          
        internal string XmlGetButtonRemotePort(string deviceName, string buttonName)
        {
            try
            {
                // Double quotes are stripped from the button name before it goes into the XPath,
                // so a button written as Vol "Up" is matched as Vol Up. The device name is
                // inserted unchanged, so its text must match the attribute exactly.
                XmlNode node = touchMasterXML.DocumentElement
                    .SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                // A button that is not found does not end the lookup; it drops into the same
                // default-device chain used when no remoteHost is set.
                if (node != null)
                {
                    // remoteHost counts only when present and non-empty; an empty attribute is
                    // treated exactly like an absent one.
                    if (node.Attributes.GetNamedItem("remoteHost") != null &&
                        node.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        string remoteServer = node.Attributes.GetNamedItem("remoteHost").InnerText;
                        // The remoteHost value is the name attribute of a server under ipservers.
                        // When such a server exists, its own attribute answers and the per-type
                        // defaults below are never consulted.
                        XmlNode serverNode = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name=\"" + remoteServer + "\"]");
                        if(serverNode != null)
                        {
                            // A matched server without a port attribute yields an empty string
                            // rather than a default port, so callers can get "" here even though a
                            // server was found.
                            if (serverNode.Attributes.GetNamedItem("port") != null)
                                return  serverNode.Attributes.GetNamedItem("port").InnerText;
                            else
                                return "";
                        }

                        
                        else
                        {
                            // The named server does not exist, so the device's default IP device
                            // name is tried instead as a server of type event.
                            string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                            if (activeIpDevice != "")
                            {
                                // The returned array is read by position. The non-3G getters take
                                // element 2 and the 3G getters take element 3, so an array of
                                // fewer than four elements throws IndexOutOfRangeException, which
                                // the catch passes on.
                                string[] serv = XmlGetIPServerWithTypeAndName("event", activeIpDevice);
                                // Null means no event server carries that name, so the default
                                // event server for the type is used instead.
                                if (serv != null)
                                    return  serv[2];
                                else
                                    return  XmlGetDefaultIPServerForType("event")[2];
                            }
                            else
                                return  XmlGetDefaultIPServerForType("event")[2];
                        }
                    }
                    else
                    {
                        // No usable remoteHost on the button: same chain as the missing-server
                        // case above.
                        string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                            if (activeIpDevice != "")
                            {
                                string[] serv = XmlGetIPServerWithTypeAndName("event", activeIpDevice);
                                if (serv != null)
                                    return  serv[2];
                                else
                                    return  XmlGetDefaultIPServerForType("event")[2];
                            }
                            else
                                return  XmlGetDefaultIPServerForType("event")[2];
                    }

                }
                else
                {
                    // Button not found: the device still gets its default IP device's event port,
                    // or the default event server's port.
                    string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                    if (activeIpDevice != "")
                    {
                        string[] serv = XmlGetIPServerWithTypeAndName("event", activeIpDevice);
                        if (serv != null)
                            return  serv[2];
                        else
                            return  XmlGetDefaultIPServerForType("event")[2];
                    }
                    else
                        return  XmlGetDefaultIPServerForType("event")[2];
                }
            }
            catch (Exception e)
            {
                // Failures reach the caller as exceptions; unlike the property getters further
                // down, the port getters never turn an error into an empty string.
                throw e;
            }
            
        }

        /// <summary>
        /// Same resolution as XmlGetButtonRemotePort, but for the 3G port. It reads the server's
        /// port3g attribute and element 3 of the event server arrays. One branch differs: when the
        /// button itself is not found, it goes straight to the default event server without trying
        /// the device's default IP device.
        /// </summary>
        internal string XmlGetButtonRemotePort3G(string deviceName, string buttonName)
        {
            try
            {
                XmlNode node = touchMasterXML.DocumentElement
                    .SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (node != null)
                {
                    if (node.Attributes.GetNamedItem("remoteHost") != null &&
                        node.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        string remoteServer = node.Attributes.GetNamedItem("remoteHost").InnerText;
                        XmlNode serverNode = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name=\"" + remoteServer + "\"]");
                        if (serverNode != null)
                        {
                            // A matched server without port3g gives an empty string, with no
                            // fallback to the type defaults.
                            if(serverNode.Attributes.GetNamedItem("port3g") != null)
                                return serverNode.Attributes.GetNamedItem("port3g").InnerText;
                            return "";
                        }
                        else
                        {
                            string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                            if (activeIpDevice != "")
                            {
                                // Element 3 here corresponds to the port3g attribute in the same
                                // way element 2 corresponds to port in the non-3G getter.
                                string[] serv = XmlGetIPServerWithTypeAndName("event", activeIpDevice);
                                if (serv != null)
                                    return serv[3];
                                else
                                    return XmlGetDefaultIPServerForType("event")[3];
                            }
                            else
                                return XmlGetDefaultIPServerForType("event")[3];
                        }
                    }
                    else
                    {
                        string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                        if (activeIpDevice != "")
                        {
                            string[] serv = XmlGetIPServerWithTypeAndName("event", activeIpDevice);
                            if (serv != null)
                                return serv[3];
                            else
                                return XmlGetDefaultIPServerForType("event")[3];
                        }
                        else
                            return XmlGetDefaultIPServerForType("event")[3];
                    }
                }
                else
                {
                    // For example, an unknown button name returns element 3 of the default event
                    // server even when the device has a default IP device configured.
                    return XmlGetDefaultIPServerForType("event")[3];
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Resolves the port for buttons handled through the gc server type. It tries the button's
        /// remoteHost server first, then the device's default IP device looked up as a gc server,
        /// then the default gc server, reading element 2 of the server arrays in both fallback
        /// steps.
        /// </summary>
        internal string XmlGetButtonGCPort(string deviceName, string buttonName)
        {
            try
            {
                XmlNode node = touchMasterXML.DocumentElement
                    .SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (node != null)
                {
                    if (node.Attributes.GetNamedItem("remoteHost") != null &&
                        node.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        string remoteServer = node.Attributes.GetNamedItem("remoteHost").InnerText;
                        XmlNode serverNode = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name=\"" + remoteServer + "\"]");
                        // The named server's port attribute text is returned directly, and the gc
                        // chain below is only reached when no server has that name.
                        if (serverNode != null)
                            return serverNode.Attributes.GetNamedItem("port").InnerText;
                        else
                        {
                            string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                            if (activeIpDevice != "")
                            {
                                // Only the server type string changes between the gc, trans, event
                                // and request getters; the surrounding branch structure is the
                                // same.
                                string[] serv = XmlGetIPServerWithTypeAndName("gc", activeIpDevice);
                                if (serv != null)
                                    return serv[2];
                                else
                                    return XmlGetDefaultIPServerForType("gc")[2];
                            }
                            else
                                return XmlGetDefaultIPServerForType("gc")[2];
                        }
                    }
                    else
                    {
                        string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                        if (activeIpDevice != "")
                        {
                            string[] serv = XmlGetIPServerWithTypeAndName("gc", activeIpDevice);
                            if (serv != null)
                                return serv[2];
                            else
                                return XmlGetDefaultIPServerForType("gc")[2];
                        }
                        else
                            return XmlGetDefaultIPServerForType("gc")[2];
                    }
                }
                else
                {
                    // A missing button still goes through the default-device chain here, like the
                    // non-3G getters and unlike XmlGetButtonRemotePort3G and
                    // XmlGetButtonTransPort3G.
                    string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                    if (activeIpDevice != "")
                    {
                        string[] serv = XmlGetIPServerWithTypeAndName("gc", activeIpDevice);
                        if (serv != null)
                            return serv[2];
                        else
                            return XmlGetDefaultIPServerForType("gc")[2];
                    }
                    else
                        return XmlGetDefaultIPServerForType("gc")[2];
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        /// <summary>
        /// Trans-type counterpart of XmlGetButtonGCPort. It uses the same three-step chain with gc
        /// replaced by trans, and element 2 is read from the server arrays.
        /// </summary>
        internal string XmlGetButtonTransPort(string deviceName, string buttonName)
        {
             try
            {
                    XmlNode node = touchMasterXML.DocumentElement
                        .SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                    if (node != null)
                    {
                        if (node.Attributes.GetNamedItem("remoteHost") != null &&
                            node.Attributes.GetNamedItem("remoteHost").InnerText != "")
                        {
                            string remoteServer = node.Attributes.GetNamedItem("remoteHost").InnerText;
                            XmlNode serverNode = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name=\"" + remoteServer + "\"]");
                            // A server named by remoteHost wins over every trans default.
                            if (serverNode != null)
                                return serverNode.Attributes.GetNamedItem("port").InnerText;
                            else
                            {
                                string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                                if (activeIpDevice != "")
                                {
                                    // The default IP device name is reused as the name of a trans
                                    // server, so one device name can resolve to different servers
                                    // for different types.
                                    string[] serv = XmlGetIPServerWithTypeAndName("trans", activeIpDevice);
                                    if (serv != null)
                                        return serv[2];
                                    else
                                        return XmlGetDefaultIPServerForType("trans")[2];
                                }
                                else
                                    return XmlGetDefaultIPServerForType("trans")[2];
                            }
                        }
                        else
                        {
                            string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                            if (activeIpDevice != "")
                            {
                                string[] serv = XmlGetIPServerWithTypeAndName("trans", activeIpDevice);
                                if (serv != null)
                                    return serv[2];
                                else
                                    return XmlGetDefaultIPServerForType("trans")[2];
                            }
                            else
                                return XmlGetDefaultIPServerForType("trans")[2];
                        }
                    }
                    else
                    {
                        // Unknown button: the default IP device as a trans server, then the
                        // default trans server.
                        string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                        if (activeIpDevice != "")
                        {
                            string[] serv = XmlGetIPServerWithTypeAndName("trans", activeIpDevice);
                            if (serv != null)
                                return serv[2];
                            else
                                return XmlGetDefaultIPServerForType("trans")[2];
                        }
                        else
                            return XmlGetDefaultIPServerForType("trans")[2];
                    }
            }
            catch (Exception e)
            {
                throw e;    
            }
        }

        /// <summary>
        /// 3G port for trans buttons. It uses port3g of the remoteHost server, else element 3 of
        /// the trans server named by the device's default IP device, else element 3 of the default
        /// trans server. Like XmlGetButtonRemotePort3G, an unknown button skips the default-device
        /// step.
        /// </summary>
        internal string XmlGetButtonTransPort3G(string deviceName, string buttonName)
        {
            try
            {
                XmlNode node = touchMasterXML.DocumentElement
                    .SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (node != null)
                {
                    if (node.Attributes.GetNamedItem("remoteHost") != null &&
                        node.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        string remoteServer = node.Attributes.GetNamedItem("remoteHost").InnerText;
                        XmlNode serverNode = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name=\"" + remoteServer + "\"]");
                        // The named server's port3g attribute text is returned directly.
                        if (serverNode != null)
                            return serverNode.Attributes.GetNamedItem("port3g").InnerText;
                        else
                        {
                            string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                            if (activeIpDevice != "")
                            {
                                string[] serv = XmlGetIPServerWithTypeAndName("trans", activeIpDevice);
                                if (serv != null)
                                    return serv[3];
                                else
                                    return XmlGetDefaultIPServerForType("trans")[3];
                            }
                            else
                                return XmlGetDefaultIPServerForType("trans")[3];
                        }
                    }
                    else
                    {
                        string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                        if (activeIpDevice != "")
                        {
                            string[] serv = XmlGetIPServerWithTypeAndName("trans", activeIpDevice);
                            if (serv != null)
                                return serv[3];
                            else
                                return XmlGetDefaultIPServerForType("trans")[3];
                        }
                        else
                            return XmlGetDefaultIPServerForType("trans")[3];
                    }
                }
                else
                {
                    // For example, an unknown button returns the default trans server's element 3,
                    // whatever default IP device the device has.
                    return XmlGetDefaultIPServerForType("trans")[3];
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 3G port for gc buttons. Unlike the event and trans 3G getters, an unknown button still
        /// tries the device's default IP device before falling back to the default gc server.
        /// </summary>
        internal string XmlGetButtonGCPort3G(string deviceName, string buttonName)
        {
             try
            {
                XmlNode node = touchMasterXML.DocumentElement
                    .SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (node != null)
                {
                    if (node.Attributes.GetNamedItem("remoteHost") != null &&
                        node.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        string remoteServer = node.Attributes.GetNamedItem("remoteHost").InnerText;
                        XmlNode serverNode = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name=\"" + remoteServer + "\"]");
                        // The named server's port3g attribute text is returned directly.
                        if (serverNode != null)
                            return serverNode.Attributes.GetNamedItem("port3g").InnerText;
                        else
                        {
                            string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                            if (activeIpDevice != "")
                            {
                                string[] serv = XmlGetIPServerWithTypeAndName("gc", activeIpDevice);
                                if (serv != null)
                                    return serv[3];
                                else
                                    return XmlGetDefaultIPServerForType("gc")[3];
                            }
                            else
                                return XmlGetDefaultIPServerForType("gc")[3];
                        }
                    }
                    else
                    {
                        string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                        if (activeIpDevice != "")
                        {
                            string[] serv = XmlGetIPServerWithTypeAndName("gc", activeIpDevice);
                            if (serv != null)
                                return serv[3];
                            else
                                return XmlGetDefaultIPServerForType("gc")[3];
                        }
                        else
                            return XmlGetDefaultIPServerForType("gc")[3];
                    }
                }
                else
                {
                    // Unknown button: the default IP device as a gc server first, then the default
                    // gc server.
                    string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                    if (activeIpDevice != "")
                    {
                        string[] serv = XmlGetIPServerWithTypeAndName("gc", activeIpDevice);
                        if (serv != null)
                            return serv[3];
                        else
                            return XmlGetDefaultIPServerForType("gc")[3];
                    }
                    else
                        return XmlGetDefaultIPServerForType("gc")[3];
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Port for http-style buttons, resolved against servers of type request. It tries the
        /// remoteHost server's port, then the device's default IP device as a request server, then
        /// the default request server, reading element 2 of the arrays.
        /// </summary>
        internal string XmlGetButtonHttpPort(string deviceName, string buttonName)
        {
            try
            {
                XmlNode node = touchMasterXML.DocumentElement
                    .SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (node != null)
                {
                    if (node.Attributes.GetNamedItem("remoteHost") != null &&
                        node.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        
                        string remoteServer = node.Attributes.GetNamedItem("remoteHost").InnerText;
                        XmlNode serverNode = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name=\"" + remoteServer + "\"]");
                        // The named server's port attribute text is returned directly.
                        if (serverNode != null)
                            return serverNode.Attributes.GetNamedItem("port").InnerText;
                        else
                        {
                            string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                            if (activeIpDevice != "")
                            {
                                // addHttpAuthProp also looks up servers of type request, so a
                                // button's HTTP port and its credentials come from entries of the
                                // same type.
                                string[] serv = XmlGetIPServerWithTypeAndName("request", activeIpDevice);
                                if (serv != null)
                                    return serv[2];
                                else
                                    return XmlGetDefaultIPServerForType("request")[2];
                            }
                            else
                                return XmlGetDefaultIPServerForType("request")[2];
                        }
                    }
                    else
                    {
                        string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                        if (activeIpDevice != "")
                        {
                            string[] serv = XmlGetIPServerWithTypeAndName("request", activeIpDevice);
                            if (serv != null)
                                return serv[2];
                            else
                                return XmlGetDefaultIPServerForType("request")[2];
                        }
                        else
                            return XmlGetDefaultIPServerForType("request")[2];
                    }
                }
                else
                {
                    string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                    if (activeIpDevice != "")
                    {
                        string[] serv = XmlGetIPServerWithTypeAndName("request", activeIpDevice);
                        if (serv != null)
                            return serv[2];
                        else
                            return XmlGetDefaultIPServerForType("request")[2];
                    }
                    else
                        return XmlGetDefaultIPServerForType("request")[2];
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 3G variant of XmlGetButtonHttpPort, using port3g and element 3. Every branch, including
        /// an unknown button, goes through the default-device chain.
        /// </summary>
        internal string XmlGetButtonHttpPort3G(string deviceName, string buttonName)
        {
             try
            {
                XmlNode node = touchMasterXML.DocumentElement
                    .SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (node != null)
                {
                    if (node.Attributes.GetNamedItem("remoteHost") != null &&
                        node.Attributes.GetNamedItem("remoteHost").InnerText != "")
                    {
                        
                        string remoteServer = node.Attributes.GetNamedItem("remoteHost").InnerText;
                        XmlNode serverNode = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@name=\"" + remoteServer + "\"]");
                        // The named server's port3g attribute text is returned directly.
                        if (serverNode != null)
                            return serverNode.Attributes.GetNamedItem("port3g").InnerText;
                        else
                        {
                            string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                            if (activeIpDevice != "")
                            {
                                string[] serv = XmlGetIPServerWithTypeAndName("request", activeIpDevice);
                                if (serv != null)
                                    return serv[3];
                                else
                                    return XmlGetDefaultIPServerForType("request")[3];
                            }
                            else
                                return XmlGetDefaultIPServerForType("request")[3];
                        }
                    }
                    else
                    {
                        string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                        if (activeIpDevice != "")
                        {
                            string[] serv = XmlGetIPServerWithTypeAndName("request", activeIpDevice);
                            if (serv != null)
                                return serv[3];
                            else
                                return XmlGetDefaultIPServerForType("request")[3];
                        }
                        else
                            return XmlGetDefaultIPServerForType("request")[3];
                    }
                }
                else
                {
                    string activeIpDevice = XmlGetDefaultIPDevice(deviceName);
                            
                    if (activeIpDevice != "")
                    {
                        string[] serv = XmlGetIPServerWithTypeAndName("request", activeIpDevice);
                        if (serv != null)
                            return serv[3];
                        else
                            return XmlGetDefaultIPServerForType("request")[3];
                    }
                    else
                        return XmlGetDefaultIPServerForType("request")[3];
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Reads the button's remotePort attribute from the master document and returns its text
        /// unchanged. A missing button, a missing or empty attribute and any exception all give an
        /// empty string, so "" is the only not-set signal.
        /// </summary>
        internal string XmlGetButtonHttpMethod(string deviceName, string buttonName)
        {
             try
            {
                XmlNode node = touchMasterXML.DocumentElement
                    .SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (node != null)
                {
                    if (node.Attributes.GetNamedItem("remotePort") != null &&
                        node.Attributes.GetNamedItem("remotePort").InnerText != "")
                    {
                        return node.Attributes.GetNamedItem("remotePort").InnerText;
                    }
                    else
                        return "";
                }
                else
                    return "";
            }
            catch
            {
                // Unlike the port getters, errors here are swallowed and reported as an empty
                // string.
                return "";
            }
        }

        /// <summary>
        /// Returns the repeat interval text for a button, or "0.1" when the button is missing or
        /// has no non-empty interval attribute.
        /// </summary>
        internal string XmlGetButtonRepeatInterval(string deviceName, string buttonName)
        {
            try
            {
                XmlNode node = touchMasterXML.DocumentElement
                    .SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (node != null)
                {
                    if (node.Attributes.GetNamedItem("interval") != null &&
                        node.Attributes.GetNamedItem("interval").InnerText != "")
                    {
                        // Every comma becomes a dot, so "0,25" is returned as "0.25" and the
                        // result only ever uses a dot as decimal mark.
                        return node.Attributes.GetNamedItem("interval").InnerText.Replace(',', '.');
                    }
                    else
                        return "0.1";
                }
                else
                    return "0.1";
            }
            catch (Exception e)
            {
                // Exceptions are passed on rather than replaced by the "0.1" default.
                throw e;
            }
        }

        /// <summary>
        /// Builds the effective property string for a button by merging the caller-supplied
        /// activity properties with the button's master properties. When both exist, activity
        /// values override master values key by key. For buttons whose type starts with http in any
        /// case, the list is rebuilt through a dictionary so addHttpAuthProp can add an HTTPAuth
        /// entry from the request server's credentials.
        /// </summary>
        internal string XmlGetCombinedButtonProps(string activityName, string locationName, string deviceName, string buttonName, string actProps = "")
        {
            try
            {
                string activityProps = actProps;
                // An httpauth mention anywhere in the text, matched without regard to case, sends
                // the whole string through decodeHTTPAuth, which rewrites only the auth entry's
                // value and keeps the other entries.
                if (activityProps.ToLower().Contains("httpauth"))
                {
                    activityProps = instance.decodeHTTPAuth(activityProps);
                }
                // Master properties come from the button's properties element in the master
                // document; an empty string means none are defined or the lookup failed.
                string masterProps = XmlGetMasterButtonProps(deviceName, buttonName);
                if (masterProps.ToLower().Contains("httpauth"))
                {
                    masterProps = instance.decodeHTTPAuth(masterProps);
                }
                // Outer separator between entries; the inner one below separates a key from its
                // value. For example, url[~~]/on[~]method[~~]GET holds two entries.
                string[] splitString = new string[] { "[~]" };
                string[] splitInnerString = new string[] { "[~~]" };

                // Only activity properties: non-http buttons get them back as decoded above, while
                // http buttons get them parsed, given an HTTPAuth entry and re-joined.
                if (activityProps.Length > 0 && masterProps.Length == 0)
                {
                    if (XmlGetButtonType(deviceName, buttonName).ToLower().StartsWith("http"))
                    {
                        // Parsing rules shared by all branches: RemoveEmptyEntries drops empty
                        // pieces, a piece without [~~] is ignored, a key with no value is ignored,
                        // and text after a second [~~] in one piece is lost. A repeated key makes
                        // Dictionary.Add throw, which the outer catch turns into an empty result.
                        string[] parts = activityProps.Split(splitString, StringSplitOptions.RemoveEmptyEntries);
                        Dictionary<string, string> propsDict = new Dictionary<string, string>();
                        foreach (string s in parts)
                        {
                            if (s != "[~~]" && s != "[~]" && s.Contains("[~~]"))
                            {
                                string[] keyVal = s.Split(splitInnerString, StringSplitOptions.RemoveEmptyEntries);
                                if (keyVal.Length > 1)
                                    propsDict.Add(keyVal[0], keyVal[1]);
                            }
                        }

                        // addHttpAuthProp adds HTTPAuth only if that exact-case key is absent, and
                        // it returns the same dictionary instance it was given.
                        propsDict = addHttpAuthProp(propsDict, deviceName, buttonName);

                        StringBuilder sb = new StringBuilder();
                        foreach (string key in propsDict.Keys)
                        {
                            // Each entry is emitted with a trailing [~], and TrimEnd then removes
                            // the last one. TrimEnd strips any trailing run of [, ~ and ]
                            // characters, so a last value ending in those characters is shortened
                            // too; a[~~]x] comes out as a[~~]x.
                            sb.Append(key + "[~~]" + propsDict[key] + "[~]");
                        }
                        // An empty dictionary leaves the builder empty, and the props become the
                        // empty string.
                        if (sb.Length > 0)
                            activityProps = sb.ToString().TrimEnd(new char[] { '[', '~', ']' });
                        else
                            activityProps = "";

                    }
                    return activityProps;
                }
                else if (masterProps.Length > 0 && activityProps.Length == 0)
                {
                    // Only master properties: same treatment as the activity-only branch, applied
                    // to the master string.
                    if (XmlGetButtonType(deviceName, buttonName).ToLower().StartsWith("http"))
                    {
                        string[] parts = masterProps.Split(splitString, StringSplitOptions.RemoveEmptyEntries);
                        Dictionary<string, string> propsDict = new Dictionary<string, string>();
                        foreach (string s in parts)
                        {
                            if (s != "[~~]" && s != "[~]" && s.Contains("[~~]"))
                            {
                                string[] keyVal = s.Split(splitInnerString, StringSplitOptions.RemoveEmptyEntries);
                                if (keyVal.Length > 1)
                                    propsDict.Add(keyVal[0], keyVal[1]);
                            }
                        }

                        propsDict = addHttpAuthProp(propsDict, deviceName, buttonName);

                        StringBuilder sb = new StringBuilder();
                        foreach (string key in propsDict.Keys)
                        {
                            sb.Append(key + "[~~]" + propsDict[key] + "[~]");
                        }
                        if (sb.Length > 0)
                            masterProps = sb.ToString().TrimEnd(new char[] { '[', '~', ']' });
                        else
                            masterProps = "";

                    }
                    return masterProps;
                }
                else if (masterProps.Length > 0 && activityProps.Length > 0)
                {
                    // Both lists are present, so each is parsed into its own dictionary with the
                    // same rules as above.
                    string[] parts = activityProps.Split(splitString, StringSplitOptions.RemoveEmptyEntries);
                    Dictionary<string, string> actPropsDict = new Dictionary<string, string>();
                    foreach (string s in parts)
                    {
                        if (s != "[~~]" && s != "[~]" && s.Contains("[~~]"))
                        {
                            string[] keyVal = s.Split(splitInnerString, StringSplitOptions.RemoveEmptyEntries);
                            if (keyVal.Length > 1)
                                actPropsDict.Add(keyVal[0], keyVal[1]);
                        }
                    }
                    string[] parts2 = masterProps.Split(splitString, StringSplitOptions.RemoveEmptyEntries);
                    Dictionary<string, string> masterPropsDict = new Dictionary<string, string>();
                    foreach (string s in parts2)
                    {
                        if (s != "[~~]" && s != "[~]" && s.Contains("[~~]"))
                        {
                            string[] keyVal = s.Split(splitInnerString, StringSplitOptions.RemoveEmptyEntries);
                            if (keyVal.Length > 1)
                                masterPropsDict.Add(keyVal[0], keyVal[1]);
                        }
                    }
                    foreach (string key in actPropsDict.Keys)
                    {
                        //check that the key is not already there in the dictionary
                        //if it is, remove it to ensure overwriting of the master xml properties
                        if (masterPropsDict.ContainsKey(key))
                            masterPropsDict.Remove(key);

                        // For example, master url[~~]/a[~]method[~~]GET with activity url[~~]/b
                        // gives url /b and method GET. Output order follows Dictionary
                        // enumeration, which is not guaranteed to match input order.
                        masterPropsDict.Add(key, actPropsDict[key]);
                    }

                    // Auth is added after merging, so an HTTPAuth key from either source blocks
                    // the server credentials.
                    if (XmlGetButtonType(deviceName, buttonName).ToLower().StartsWith("http"))
                    {
                        masterPropsDict = addHttpAuthProp(masterPropsDict, deviceName, buttonName);
                    }
                    StringBuilder sb = new StringBuilder();
                    foreach (string key in masterPropsDict.Keys)
                    {
                        sb.Append(key + "[~~]" + masterPropsDict[key] + "[~]");
                    }
                    if (sb.Length > 0)
                        return sb.ToString().TrimEnd(new char[] { '[', '~', ']' });
                    else
                        return "";
                }
                else if (masterProps.Length == 0 && activityProps.Length == 0)
                {
                    // Neither source has properties. An http button may still get a list holding
                    // only the server-built entry, such as HTTPAuth[~~]user:pass. Other buttons
                    // drop through to the final empty return.
                    if (XmlGetButtonType(deviceName, buttonName).ToLower().StartsWith("http"))
                    {
                        Dictionary<string, string> propsDict = new Dictionary<string, string>();
                        propsDict = addHttpAuthProp(propsDict, deviceName, buttonName);
                        // With no credentials configured the dictionary stays empty, and control
                        // falls through to the empty return at the end.
                        if (propsDict.Keys.Count > 0)
                        {
                            StringBuilder sb = new StringBuilder();
                            foreach (string key in propsDict.Keys)
                            {
                                sb.Append(key + "[~~]" + propsDict[key] + "[~]");
                            }
                            if (sb.Length > 0)
                                return sb.ToString().TrimEnd(new char[] { '[', '~', ']' });
                            else
                                return "";
                        }
                    }
                }

            }
            catch
            {
                // Any failure, such as a duplicate key in either list, yields an empty property
                // string.
                return "";
            }
            // Reached for non-http buttons with no properties, and for http buttons whose server
            // supplies no credentials.
            return "";
        }

        /// <summary>
        /// Adds an HTTPAuth entry built from the request server named by the button's remote host.
        /// Nothing is added if the dictionary already has a key spelled exactly HTTPAuth. The
        /// passed dictionary is changed in place and also returned, so the argument and the result
        /// are one instance.
        /// </summary>
        internal Dictionary<string, string> addHttpAuthProp(Dictionary<string,string> props, string device, string button)
        {
            Dictionary<string, string> decodedProps = props;

            if (!decodedProps.ContainsKey("HTTPAuth"))
            {
                string remoteServer = XmlGetButtonRemoteHostName(device, button);
                // A null array, or one with seven or fewer elements, means no auth is added.
                string[] serverInfo = XmlGetIPServerWithTypeAndName("request", remoteServer);
                // Auth is on only when element 6 is exactly the string true; True or TRUE do not
                // enable it, because string equality here is ordinal and case-sensitive.
                if (serverInfo != null && serverInfo.Length > 6 && serverInfo[6] == "true")
                {
                    //use auth
                    string user = "";
                    if (serverInfo.Length > 7)
                    {
                        // The user is tried three ways in order: Crypto.Decrypt, then
                        // instance.base64Decode, then the stored text as is. A step counts as
                        // failed when it yields an empty string. Exceptions from base64Decode are
                        // ignored, while those from Crypto.Decrypt reach the caller.
                        user = Crypto.Decrypt(serverInfo[7]);
                        if (user == "")
                        {
                            try
                            {
                                user = instance.base64Decode(serverInfo[7]);
                            }
                            catch { }
                            if (user == "")
                            {
                                user = serverInfo[7];
                            }
                        }
                    }
                    string pass = "";
                    if (serverInfo.Length > 8)
                    {
                        // The password follows the same three-step order, using element 8.
                        pass = Crypto.Decrypt(serverInfo[8]);
                        if (pass == "")
                        {
                            try
                            {
                                pass = instance.base64Decode(serverInfo[8]);
                            }
                            catch { }
                            if (pass == "")
                            {
                                pass = serverInfo[8];
                            }
                        }
                    }

                    // Missing elements leave empty parts, so an array of eight elements yields
                    // user: with an empty password. Because HTTPAuth was absent, the indexer
                    // inserts a new key.
                    decodedProps["HTTPAuth"] = user + ":" + pass;
                }
            }
            return decodedProps;
        }

        /// <summary>
        /// Reads the properties text of a button inside one activity at one location from touchXML.
        /// The activity must match both name and location attributes, then device and button name,
        /// with quotes stripped from the button name as elsewhere.
        /// </summary>
        internal string XmlGetActivityButtonProps(string activityName, string locationName, string deviceName, string buttonName)
        {
            try
            {
                XmlNode node = touchXML.DocumentElement
                    .SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (node != null)
                {
                    XmlNode propsNode = node.SelectSingleNode("properties");
                    if (propsNode != null && propsNode.InnerText != "")
                    {
                        string s = propsNode.InnerText;
                        // The auth entry is passed through decodeHTTPAuth before returning; all
                        // other entries are returned as stored.
                        if (s.ToLower().Contains("httpauth"))
                        {
                            s = decodeHTTPAuth(s);
                        }
                        return s;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                    return "";
            }
            catch
            {
                // Lookup errors, missing nodes and empty properties all map to an empty string.
                return "";
            }
        }

        /// <summary>
        /// Master-document counterpart of XmlGetActivityButtonProps: returns the button's
        /// properties text with any auth entry passed through decodeHTTPAuth, or an empty string.
        /// </summary>
        internal string XmlGetMasterButtonProps(string deviceName, string buttonName)
        {
            try
            {
                XmlNode node = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                if (node != null)
                {
                    XmlNode propsNode = node.SelectSingleNode("properties");
                    if (propsNode != null && propsNode.InnerText != "")
                    {
                        string s = propsNode.InnerText;
                        if (s.ToLower().Contains("httpauth"))
                        {
                            s = decodeHTTPAuth(s);
                        }
                        return s;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Rewrites a property string so that each colon-separated part of every httpauth entry
        /// goes through Crypto.Decrypt. A part stays unchanged when decryption returns an empty
        /// string or throws. Other entries pass through as they are, and the result keeps the [~]
        /// and [~~] separators.
        /// </summary>
        internal string decodeHTTPAuth(string props)
        {
            string resultStr = "";
            string[] splitString = new string[] { "[~]" };
            string[] splitInnerString = new string[] { "[~~]" };
            char[] colonChar = new char[] { ':' };

            // Empty pieces between adjacent separators are dropped, so the output never contains
            // empty entries.
            string[] parts2 = props.Split(splitString, StringSplitOptions.RemoveEmptyEntries);

            foreach (string s in parts2)
            {
                // The match is case-insensitive and looks anywhere in the entry, so an entry whose
                // value merely contains httpauth is treated as an auth entry too.
                if (s.ToLower().Contains("httpauth"))
                {
                    string[] keyVal = s.Split(splitInnerString, StringSplitOptions.RemoveEmptyEntries);
                    // An auth entry with no value is dropped from the result entirely.
                    if (keyVal.Length > 1)
                    {
                        resultStr += keyVal[0] + "[~~]";
                        // For example, HTTPAuth[~~]U:P splits into U and P. Each decrypted part
                        // gets a trailing colon, giving HTTPAuth[~~]u:p: before the trim below.
                        string[] auth = keyVal[1].Split(colonChar);
                        foreach(string e in auth)
                        {
                            try
                            {
                                string s2 = Crypto.Decrypt(e);
                                if (s2 == "")
                                    s2 = e;
                                resultStr += s2 + ":";
                            }
                            catch
                            {
                                resultStr += e + ":";
                            }
                        }
                        // The Trim runs over the whole accumulated result, so it removes the
                        // trailing colon and also any colon at the very start, before the entry
                        // separator is appended.
                        resultStr = resultStr.Trim(colonChar) + "[~]";
                    }
                }
                else
                {
                    // Non-auth entries are copied verbatim with their separator restored.
                    resultStr += s + "[~]";
                }
            }
            // Strips the last [~] separator. This Trim removes any run of [, ~ and ] at either
            // end, including characters that belong to the first key or last value. For example,
            // url[~~]/a[~]HTTPAuth[~~]U:P ends as url[~~]/a[~]HTTPAuth[~~]u:p.
            resultStr = resultStr.Trim(new char[] { '[', '~', ']' });
            return resultStr;
        }

        /// <summary>
        /// Returns a button's properties text from the activity document when activityName is
        /// non-null, or from the master document when it is null. An empty activityName still
        /// searches activities. Auth entries are decoded in both cases, but the two sources are not
        /// merged here.
        /// </summary>
        internal string XmlGetButtonProps(string activityName, string locationName, string deviceName, string buttonName)
        {
            try
            {
                if (activityName != null)
                {
                    // A null locationName concatenates as an empty string, so it matches only an
                    // activity whose location attribute is empty.
                    XmlNode node = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                    if (node != null)
                    {
                        XmlNode propsNode = node.SelectSingleNode("properties");
                        if (propsNode != null && propsNode.InnerText != "")
                        {
                            string s = propsNode.InnerText;
                            if (s.ToLower().Contains("httpauth"))
                            {
                                s = decodeHTTPAuth(s);
                            }
                            return s;
                        }
                        else
                        {
                            return "";
                        }
                    }
                    else
                        return "";
                }
                else
                {
                    // Null activity: same lookup as XmlGetMasterButtonProps.
                    XmlNode node = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                    if (node != null)
                    {
                        XmlNode propsNode = node.SelectSingleNode("properties");
                        if (propsNode != null && propsNode.InnerText != "")
                        {
                            string s = propsNode.InnerText;
                            if (s.ToLower().Contains("httpauth"))
                            {
                                s = decodeHTTPAuth(s);
                            }
                            return s;
                        }
                        else
                        {
                            return "";
                        }
                    }
                    else
                        return "";
                }
            }
            catch
            {
                return "";
            }

        }

        internal string XmlGetButtonPropsWithIndex(string activityName, string locationName, string deviceName, string buttonName, int index)
        {
            try
            {
                if (activityName != null)
                {
                    // index.ToString() produces plain digits for non-negative values; the
                    // attribute must hold that exact text, so "02" does not match 2.
                    XmlNode node = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\" and @index=\"" + index.ToString() + "\"]");
                    if (node != null)
                    {
                        XmlNode propsNode = node.SelectSingleNode("properties");
                        if (propsNode != null && propsNode.InnerText != "")
                        {
                            string s = propsNode.InnerText;
                            if (s.ToLower().Contains("httpauth"))
                            {
                                s = decodeHTTPAuth(s);
                            }
                            return s;
                        }
                        else
                        {
                            return "";
                        }
                    }
                    else
                        return "";
                }
                else
                {
                    // Null activity: the same indexed match against the master document.
                    XmlNode node = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\" and @index=\"" + index.ToString() + "\"]");
                    if (node != null)
                    {
                        XmlNode propsNode = node.SelectSingleNode("properties");
                        if (propsNode != null && propsNode.InnerText != "")
                        {
                            string s = propsNode.InnerText;
                            if (s.ToLower().Contains("httpauth"))
                            {
                                s = decodeHTTPAuth(s);
                            }
                            return s;
                        }
                        else
                        {
                            return "";
                        }
                    }
                    else
                        return "";
                }
            }
            catch
            {
                return "";
            }
        }

         /// <summary>
         /// Returns the text of the button's script element from the master document, with one
         /// leftover level of &amp;amp; undone and bare line endings converted to
         /// Environment.NewLine. An empty string means no script, an empty script or an error.
         /// </summary>
         internal string XmlGetButtonScript(string deviceName, string buttonName)
        {
             try
             {
                 XmlNode node = touchMasterXML.DocumentElement
                    .SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"", "") + "\"]");
                 if (node != null)
                 {
                     XmlNode typeNode = node.SelectSingleNode("script");
                     if (typeNode != null && typeNode.InnerText != "")
                     {
                         string s = typeNode.InnerText;
                         // InnerText has already resolved one level of escaping, so an &amp; still
                         // present here came from text escaped twice, e.g. &amp;amp; in the file.
                         if (s.Contains("&amp;"))
                         {
                             // For example, a stored a &amp;amp; b is read as a &amp; b and
                             // returned as a & b.
                             s = s.Replace("&amp;", "&");
                         }
                         //fix case where xml has unix line termination
                         if (s.Contains("\n") && !s.Contains(Environment.NewLine))
                         {
                             // On Windows, where Environment.NewLine is \r\n, a\nb becomes a\r\nb.
                             // Text that already contains at least one Environment.NewLine is
                             // returned unchanged even if other lines end in a bare \n.
                             return s.Replace("\n", Environment.NewLine);
                         }
                         else if (s.Contains("\r") && !s.Contains(Environment.NewLine))
                         {
                             // On Windows this is only reached when the text has no \n at all, so
                             // lone \r endings, as in a\rb, become a\r\nb.
                             return s.Replace("\r", Environment.NewLine);
                         }
                         // Single-line scripts, and scripts already using Environment.NewLine, are
                         // returned as they are.
                         return s;
                     }
                     else
                     {
                         return "";
                     }
                 }
                 else
                     return "";
             }
             catch
             {
                 return "";
             }    
        }
    }
}
