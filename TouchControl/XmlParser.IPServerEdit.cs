/*
 * Edits the ipservers list kept in the master XML document and keeps button references to those
 * servers in step. Deleting or renaming a server also walks the buttons under
 * activities/activity/device in touchXML and under devices/device in the master document, clearing
 * or rewriting each remoteHost that held the server's name, and both documents are saved in turn.
 * Servers are found by XPath built from the caller's strings, matching on type, name, address and
 * port attributes, with gc addresses matched with or without an itach: or gc100: prefix. A listing
 * method turns each server element into a fixed-position string array, and another marks servers
 * of one type as default by setting or clearing a flag on each.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;

namespace TouchControl
{
    partial class XmlParser
    {
        #region Devices and IP Servers

        /// <summary>
        /// Delete an entry in the ipservers list.
        /// </summary>
        /// <returns>False if an error occurred, otherwise true.</returns>
        internal bool XmlDeleteIPServerDevice(string type, string name, string address, string port, string port3g)
        {
            // Any exception from the lookups, edits or saves below is caught and reported as
            // false; a server that is simply not found is not an error and still returns true.
            try
            {
                string xmladdress = address;
                // Only the itach: and gc100: prefixes are removed; any other address is compared
                // exactly as given.
                if (address.StartsWith("itach:") || address.StartsWith("gc100:"))
                {
                    xmladdress = address.Substring(address.IndexOf(":") + 1);
                }

                // Without an ipservers element nothing is removed, no save is made and the method
                // still returns true.
                XmlNode ipservernode = touchMasterXML.DocumentElement.SelectSingleNode("ipservers");
                if (ipservernode != null)
                {
                    XmlNode serverdel;
                    if (type == "gc")
                        serverdel = ipservernode.SelectSingleNode("server[@type=\"" + type + "\" and @name=\"" + name + "\" and (@ip=\"itach:" + xmladdress + "\" or @ip=\"gc100:" + xmladdress + "\") and @port=\"" + port + "\" and @port3g=\"" + port3g + "\"]");
                    else if (type == "fblistener")
                        serverdel = ipservernode.SelectSingleNode("server[@type=\"" + type + "\" and @name=\"" + name + "\" and @ip=\"0.0.0.0\" and @port=\"" + port + "\" and @port3g=\"0\"]");
                    else if (type == "multipeer")
                        serverdel = ipservernode.SelectSingleNode("server[@type=\"" + type + "\" and @name=\"" + name + "\" and @ip=\"" + xmladdress + "\" and @protocol=\"" + port + "\"]");
                    else
                        serverdel = ipservernode.SelectSingleNode("server[@type=\"" + type + "\" and @name=\"" + name + "\" and @ip=\"" + xmladdress + "\" and @port=\"" + port + "\" and @port3g=\"" + port3g + "\"]");

                    // SelectSingleNode returns only the first match, so if two identical entries
                    // exist one call removes only one of them.
                    if (serverdel != null)
                    {
                        // XmlSaveMasterConfig is called right after the removal, before any button
                        // is touched, so the deletion is already saved even if clearing the
                        // buttons below throws and false is returned.
                        ipservernode.RemoveChild(serverdel);
                        XmlSaveMasterConfig();

                        // Only these types lead to et, gc and trans buttons being cleared; any
                        // other type, such as request, is removed without touching any button.
                        if ((type == "event") || (type == "gc") || (type == "trans") || (type == "multipeer"))
                        {
                            // Buttons in the per-activity document come first and are saved with
                            // XmlSaveConfig before the master document's own device buttons are
                            // handled.
                            foreach (XmlNode activitynode in touchXML.DocumentElement.SelectNodes("activities/activity"))
                            {
                                foreach (XmlNode devicenode in activitynode.SelectNodes("device"))
                                {
                                    // The filter names each et, gc and trans variant one by one,
                                    // so a button type not written out here keeps its remoteHost.
                                    foreach (XmlNode todel in devicenode.SelectNodes("buttons/button[@type='et' or @type='et+' or @type='et<' or @type='et+<' or @type='et!' or @type='et#' or @type='et!<' or @type='et#<' or @type='gc' or @type='gc+' or @type='gc<' or @type='gc+<' or @type='gc!' or @type='gc#' or @type='gc!<' or @type='gc#<' or @type='trans' or @type='trans+' or @type='trans<' or @type='trans+<' or @type='trans!' or @type='trans#' or @type='trans!<' or @type='trans#<']"))
                                    {
                                        // The match is on the name alone, not on the server type,
                                        // so any listed button whose remoteHost equals the deleted
                                        // name is cleared. The attribute is emptied rather than
                                        // removed, leaving the button with no host.
                                        if ((todel.Attributes.GetNamedItem("remoteHost") != null) && (todel.Attributes.GetNamedItem("remoteHost").InnerText == name))
                                        {
                                            todel.Attributes.GetNamedItem("remoteHost").InnerText = "";
                                        }
                                    }
                                }
                            }
                            XmlSaveConfig();

                            // The master document holds a separate devices/device tree whose
                            // buttons carry the same remoteHost references and are cleared the
                            // same way.
                            foreach (XmlNode devicenode in touchMasterXML.DocumentElement.SelectNodes("devices/device"))
                            {
                                foreach (XmlNode todel in devicenode.SelectNodes("buttons/button[@type='et' or @type='et+' or @type='et<' or @type='et+<' or @type='et!' or @type='et#' or @type='et!<' or @type='et#<' or @type='gc' or @type='gc+' or @type='gc<' or @type='gc+<' or @type='gc!' or @type='gc#' or @type='gc!<' or @type='gc#<' or @type='trans' or @type='trans+' or @type='trans<' or @type='trans+<' or @type='trans!' or @type='trans#' or @type='trans!<' or @type='trans#<']"))
                                {
                                    if ((todel.Attributes.GetNamedItem("remoteHost") != null) && (todel.Attributes.GetNamedItem("remoteHost").InnerText == name))
                                    {
                                        todel.Attributes.GetNamedItem("remoteHost").InnerText = "";
                                    }
                                }
                            }
                            // A second master save is needed because the first one happened before
                            // these button edits.
                            XmlSaveMasterConfig();
                        }
                        else if ((type == "fblistener") || (type == "fbclient"))
                        {
                            // Feedback servers are referenced only by listen and client buttons,
                            // so those alone are cleared here, in the same two-document order as
                            // above.
                            foreach (XmlNode activitynode in touchXML.DocumentElement.SelectNodes("activities/activity"))
                            {
                                foreach (XmlNode devicenode in activitynode.SelectNodes("device"))
                                {
                                    foreach (XmlNode todel in devicenode.SelectNodes("buttons/button[@type='listen' or @type='client']"))
                                    {
                                        if ((todel.Attributes.GetNamedItem("remoteHost") != null) && (todel.Attributes.GetNamedItem("remoteHost").InnerText == name))
                                        {
                                            todel.Attributes.GetNamedItem("remoteHost").InnerText = "";
                                        }
                                    }
                                }
                            }
                            XmlSaveConfig();

                            foreach (XmlNode devicenode in touchMasterXML.DocumentElement.SelectNodes("devices/device"))
                            {
                                foreach (XmlNode todel in devicenode.SelectNodes("buttons/button[@type='listen' or @type='client']"))
                                {
                                    if ((todel.Attributes.GetNamedItem("remoteHost") != null) && (todel.Attributes.GetNamedItem("remoteHost").InnerText == name))
                                    {
                                        todel.Attributes.GetNamedItem("remoteHost").InnerText = "";
                                    }
                                }
                            }
                            XmlSaveMasterConfig();
                        }
                    }
                }
            }
            catch
            {
                // A failure at any step leaves whatever was already saved in place; the caller
                // only learns that something went wrong.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Update an entry in the ipservers list. 
        /// </summary>
        /// <returns>Always true.</returns>
        internal bool XmlUpdateIPServerDevice(string[] oldvals, string[] newvals, bool heartbeat, int heartbeatInterval, string heartbeatData,
            bool bypass, string bypassFeedback, bool proxy, bool proxyInternal, string multiPeerId, 
            bool isMPBrowser, bool isMPAdvertiser, bool httpAuth, string authID, string authPass)
        {
            // The first lookup uses only newvals, laid out as type, name, address, port, port3g,
            // protocol and multicast at indices 0 to 6. If a server already has all of those
            // values, only its option children and proxy attribute are rewritten.
            XmlNode ipservernode;
            // The address in newvals[2] is tried plain, with either gc prefix, or as the multicast
            // value. Every attribute named in the predicate must exist, so a server with no
            // protocol or no multicast attribute never matches here and falls through to the
            // old-values path.
            ipservernode = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type=\"" + newvals[0] + "\" and @name=\"" + newvals[1] + "\" and (@ip=\"" + newvals[2] + "\" or @ip=\"gc100:" + newvals[2] + "\" or @ip=\"itach:" + newvals[2] + "\" or @multicast=\"" + newvals[2] + "\") and @port=\"" + newvals[3] + "\" and @port3g=\"" + newvals[4] + "\" and @protocol=\"" + newvals[5] + "\" and @multicast =\"" + newvals[6] + "\"]");
            if (ipservernode != null)
            {
                XmlNode heartbeatnode = ipservernode.SelectSingleNode("heartbeat");
                // Turning heartbeat off removes the whole heartbeat element, including its data
                // and interval, rather than marking it disabled.
                if (!heartbeat)
                {
                    if (heartbeatnode != null)
                    {
                        ipservernode.RemoveChild(heartbeatnode);
                    }
                }
                else
                {
                    if (heartbeatnode == null)
                    {
                        heartbeatnode = touchMasterXML.CreateElement("heartbeat");
                        ipservernode.AppendChild(heartbeatnode);
                    }
                    // The heartbeat payload is stored trimmed as the element text, e.g. "  PING "
                    // is saved as "PING".
                    heartbeatnode.InnerText = heartbeatData.Trim();

                    XmlAttribute heartbeatenablednode = (XmlAttribute)heartbeatnode.Attributes.GetNamedItem("enabled");
                    if (heartbeatenablednode == null)
                    {
                        heartbeatenablednode = touchMasterXML.CreateAttribute("enabled");
                        heartbeatnode.Attributes.Append(heartbeatenablednode);
                    }
                    // Inside this branch heartbeat is true, so enabled is written as "true"; a
                    // disabled heartbeat shows as the element being absent.
                    heartbeatenablednode.InnerText = heartbeat ? "true" : "false";

                    XmlAttribute heartbeatintervalnode = (XmlAttribute)heartbeatnode.Attributes.GetNamedItem("interval");
                    if (heartbeatintervalnode == null)
                    {
                        heartbeatintervalnode = touchMasterXML.CreateAttribute("interval");
                        heartbeatnode.Attributes.Append(heartbeatintervalnode);
                    }
                    // The interval is written with int.ToString, e.g. 30 becomes "30"; no range
                    // check is made here.
                    heartbeatintervalnode.InnerText = heartbeatInterval.ToString();
                }

                // Unlike heartbeat, the bypass element is always kept, created if missing, and its
                // enabled attribute records the flag, so an updated server always has one.
                XmlNode bypassnode = ipservernode.SelectSingleNode("bypass");
                if (bypassnode == null)
                {
                    bypassnode = touchMasterXML.CreateElement("bypass");
                    ipservernode.AppendChild(bypassnode);
                }
                bypassnode.InnerText = bypassFeedback.Trim();

                XmlAttribute bypassenablednode = (XmlAttribute)bypassnode.Attributes.GetNamedItem("enabled");
                if (bypassenablednode == null)
                {
                    bypassenablednode = touchMasterXML.CreateAttribute("enabled");
                    bypassnode.Attributes.Append(bypassenablednode);
                }
                bypassenablednode.InnerText = bypass ? "true" : "false";

                XmlAttribute proxyenablednode = (XmlAttribute)ipservernode.Attributes.GetNamedItem("proxy");
                if (proxyenablednode == null)
                {
                    proxyenablednode = touchMasterXML.CreateAttribute("proxy");
                    ipservernode.Attributes.Append(proxyenablednode);
                }
                // The two proxy flags map to one attribute value: proxy only gives "true",
                // internal only gives "internal", both give "both", neither gives "false". For
                // example proxy=false with proxyInternal=true takes the second branch and writes
                // "internal".
                if (proxy && !proxyInternal)
                {
                    proxyenablednode.InnerText = "true";
                }
                else if (!proxy & proxyInternal)
                {
                    proxyenablednode.InnerText = "internal";
                }
                else if (proxy & proxyInternal)
                {
                    proxyenablednode.InnerText = "both";
                }
                else
                {
                    proxyenablednode.InnerText = "false";
                }

                // This path saves only the master document and returns without renaming any button
                // remoteHost.
                XmlSaveMasterConfig();
                return true;
            }
            else
            {
                // Otherwise the entry is located by its old values and rewritten in place, keeping
                // its position in the list and any child elements not handled below.
                XmlNode oldipservernode = null;
                // A multipeer has no port match, so oldvals[3] is compared with its protocol; for
                // other types oldvals[3] is the port, and port3g, protocol and multicast are not
                // part of the match.
                if (oldvals[0] == "multipeer")
                {
                    oldipservernode = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type=\"" + oldvals[0] + "\" and @name=\"" + oldvals[1] + "\" and @ip=\"" + oldvals[2] + "\" and @protocol=\"" + oldvals[3] + "\"]");
                }
                else
                {
                    oldipservernode = touchMasterXML.DocumentElement.SelectSingleNode("ipservers/server[@type=\"" + oldvals[0] + "\" and @name=\"" + oldvals[1] + "\" and (@ip=\"" + oldvals[2] + "\" or @ip=\"gc100:" + oldvals[2] + "\" or @ip=\"itach:" + oldvals[2] + "\" or @multicast=\"" + oldvals[2] + "\") and @port=\"" + oldvals[3] + "\"]");
                }
                // If no old entry is found nothing is edited, but the master save and the button
                // renaming below still run, using oldvals[1] as the name to replace.
                if (oldipservernode != null)
                {
                    // type, name, ip, port and port3g are overwritten only when already present; a
                    // missing one is not added, unlike multicast and protocol below.
                    XmlAttribute typeatt = (XmlAttribute)oldipservernode.Attributes.GetNamedItem("type");
                    if (typeatt != null)
                    {
                        typeatt.InnerText = newvals[0];
                    }

                    XmlAttribute nameatt = (XmlAttribute)oldipservernode.Attributes.GetNamedItem("name");
                    if (nameatt != null)
                    {
                        nameatt.InnerText = newvals[1];
                    }

                    XmlAttribute ipatt = (XmlAttribute)oldipservernode.Attributes.GetNamedItem("ip");
                    if (ipatt != null)
                    {
                        ipatt.InnerText = newvals[2];
                    }

                    // multicast is written only for a fblistener; for other types an existing
                    // multicast attribute keeps its old value.
                    if (newvals[0].ToLower() == "fblistener")
                    {
                        XmlAttribute multicastatt = (XmlAttribute)oldipservernode.Attributes.GetNamedItem("multicast");
                        if (multicastatt == null)
                        {
                            multicastatt = touchMasterXML.CreateAttribute("multicast");
                            oldipservernode.Attributes.Append(multicastatt);
                        }
                        multicastatt.InnerText = newvals[6];
                    }

                    XmlAttribute portatt = (XmlAttribute)oldipservernode.Attributes.GetNamedItem("port");
                    if (portatt != null)
                    {
                        portatt.InnerText = newvals[3];
                    }

                    XmlAttribute port3gatt = (XmlAttribute)oldipservernode.Attributes.GetNamedItem("port3g");
                    if (port3gatt != null)
                    {
                        port3gatt.InnerText = newvals[4];
                    }

                    // protocol is always written, created if absent, so every entry edited here
                    // carries one afterwards.
                    XmlAttribute protocolatt = (XmlAttribute)oldipservernode.Attributes.GetNamedItem("protocol");
                    if (protocolatt == null)
                    {
                        protocolatt = touchMasterXML.CreateAttribute("protocol");
                        oldipservernode.Attributes.Append(protocolatt);
                    }
                    protocolatt.InnerText = newvals[5];

                    // The heartbeat, bypass and proxy handling repeats the rules of the match path
                    // above, applied to the old entry.
                    XmlNode heartbeatnode = oldipservernode.SelectSingleNode("heartbeat");
                    if (!heartbeat)
                    {
                        if (heartbeatnode != null)
                        {
                            oldipservernode.RemoveChild(heartbeatnode);
                        }
                    }
                    else
                    {
                        if (heartbeatnode == null)
                        {
                            heartbeatnode = touchMasterXML.CreateElement("heartbeat");
                            oldipservernode.AppendChild(heartbeatnode);
                        }
                        heartbeatnode.InnerText = heartbeatData.Trim();

                        XmlAttribute heartbeatenablednode = (XmlAttribute)heartbeatnode.Attributes.GetNamedItem("enabled");
                        if (heartbeatenablednode == null)
                        {
                            heartbeatenablednode = touchMasterXML.CreateAttribute("enabled");
                            heartbeatnode.Attributes.Append(heartbeatenablednode);
                        }
                        heartbeatenablednode.InnerText = heartbeat ? "true" : "false";

                        XmlAttribute heartbeatintervalnode = (XmlAttribute)heartbeatnode.Attributes.GetNamedItem("interval");
                        if (heartbeatintervalnode == null)
                        {
                            heartbeatintervalnode = touchMasterXML.CreateAttribute("interval");
                            heartbeatnode.Attributes.Append(heartbeatintervalnode);
                        }
                        heartbeatintervalnode.InnerText = heartbeatInterval.ToString();
                    }

                    XmlNode bypassnode = oldipservernode.SelectSingleNode("bypass");
                    if (bypassnode == null)
                    {
                        bypassnode = touchMasterXML.CreateElement("bypass");
                        oldipservernode.AppendChild(bypassnode);
                    }
                    bypassnode.InnerText = bypassFeedback.Trim();

                    XmlAttribute bypassenablednode = (XmlAttribute)bypassnode.Attributes.GetNamedItem("enabled");
                    if (bypassenablednode == null)
                    {
                        bypassenablednode = touchMasterXML.CreateAttribute("enabled");
                        bypassnode.Attributes.Append(bypassenablednode);
                    }
                    bypassenablednode.InnerText = bypass ? "true" : "false";

                    XmlAttribute proxyenablednode = (XmlAttribute)oldipservernode.Attributes.GetNamedItem("proxy");
                    if (proxyenablednode == null)
                    {
                        proxyenablednode = touchMasterXML.CreateAttribute("proxy");
                        oldipservernode.Attributes.Append(proxyenablednode);
                    }
                    if (proxy && !proxyInternal)
                    {
                        proxyenablednode.InnerText = "true";
                    }
                    else if (!proxy & proxyInternal)
                    {
                        proxyenablednode.InnerText = "internal";
                    }
                    else if (proxy & proxyInternal)
                    {
                        proxyenablednode.InnerText = "both";
                    }
                    else
                    {
                        proxyenablednode.InnerText = "false";
                    }

                    // HTTP authentication is only touched for the request type; for any other type
                    // existing auth attributes are left as they are.
                    if (newvals[0].ToLower() == "request")
                    {
                        if (httpAuth)
                        {
                            XmlAttribute authenablednode = (XmlAttribute)oldipservernode.Attributes.GetNamedItem("auth");
                            if (authenablednode == null)
                            {
                                authenablednode = touchMasterXML.CreateAttribute("auth");
                                oldipservernode.Attributes.Append(authenablednode);
                            }
                            authenablednode.InnerText = "true";

                            XmlAttribute authIDnode = (XmlAttribute)oldipservernode.Attributes.GetNamedItem("authId");
                            if (authIDnode == null)
                            {
                                authIDnode = touchMasterXML.CreateAttribute("authId");
                                oldipservernode.Attributes.Append(authIDnode);
                            }
                            // The ID and password are stored through Crypto.Encrypt, and the
                            // listing method returns the stored text unchanged, so its callers
                            // receive the stored, encrypted form.
                            authIDnode.InnerText = Crypto.Encrypt(authID);

                            XmlAttribute authPassnode = (XmlAttribute)oldipservernode.Attributes.GetNamedItem("authPass");
                            if (authPassnode == null)
                            {
                                authPassnode = touchMasterXML.CreateAttribute("authPass");
                                oldipservernode.Attributes.Append(authPassnode);
                            }
                            authPassnode.InnerText = Crypto.Encrypt(authPass);
                        }
                        else
                        {
                            // Switching auth off sets auth to "false" but keeps the stored authId
                            // and authPass; when no auth attribute exists, none is added.
                            XmlAttribute authenablednode = (XmlAttribute)oldipservernode.Attributes.GetNamedItem("auth");
                            if (authenablednode != null)
                            {
                                authenablednode.InnerText = "false";
                            }
                        }
                    }
                }

                // The server edit is saved before any button is renamed, so a failure in the loops
                // below does not undo it.
                XmlSaveMasterConfig();

                // update any buttons that use an old id with the new
                // save the config
                foreach (XmlNode activitynode in touchXML.DocumentElement.SelectNodes("activities/activity"))
                {
                    foreach (XmlNode devicenode in activitynode.SelectNodes("device"))
                    {
                        // This rename covers the http button family as well as et, gc and trans,
                        // and applies whatever the server type; listen and client buttons are not
                        // in the filter.
                        foreach (XmlNode tochange in devicenode.SelectNodes("buttons/button[@type='et' or @type='et+' or @type='et<' or @type='et+<' or @type='et!' or @type='et#' or @type='et!<' or @type='et#<' or @type='gc' or @type='gc+' or @type='gc<' or @type='gc+<' or @type='gc!' or @type='gc#' or @type='gc!<' or @type='gc#<' or @type='trans' or @type='trans+' or @type='trans<' or @type='trans+<' or @type='trans!' or @type='trans#' or @type='trans!<' or @type='trans#<' or @type='http' or @type='http+' or @type='http<' or @type='http+<' or @type='http!' or @type='http#' or @type='http!<' or @type='http#<']"))
                        {
                            // Only a remoteHost equal to the old name is renamed. For example,
                            // renaming "Den" to "Office" leaves a remoteHost of "Den2" as it is.
                            if ((tochange.Attributes.GetNamedItem("remoteHost") != null) && (tochange.Attributes.GetNamedItem("remoteHost").InnerText == oldvals[1]))
                            {
                                tochange.Attributes.GetNamedItem("remoteHost").InnerText = newvals[1];
                            }
                        }
                    }
                }

                // The per-activity document is saved once after all its buttons are visited, then
                // the master document's own device buttons are renamed and saved in turn.
                XmlSaveConfig();

                foreach (XmlNode devicenode in touchMasterXML.DocumentElement.SelectNodes("devices/device"))
                {
                    foreach (XmlNode tochange in devicenode.SelectNodes("buttons/button[@type='et' or @type='et+' or @type='et<' or @type='et+<' or @type='et!' or @type='et#' or @type='et!<' or @type='et#<' or @type='gc' or @type='gc+' or @type='gc<' or @type='gc+<' or @type='gc!' or @type='gc#' or @type='gc!<' or @type='gc#<' or @type='trans' or @type='trans+' or @type='trans<' or @type='trans+<' or @type='trans!' or @type='trans#' or @type='trans!<' or @type='trans#<' or @type='http' or @type='http+' or @type='http<' or @type='http+<' or @type='http!' or @type='http#' or @type='http!<' or @type='http#<']"))
                    {
                        if ((tochange.Attributes.GetNamedItem("remoteHost") != null) && (tochange.Attributes.GetNamedItem("remoteHost").InnerText == oldvals[1]))
                        {
                            tochange.Attributes.GetNamedItem("remoteHost").InnerText = newvals[1];
                        }
                    }
                }

                XmlSaveMasterConfig();

                // prompt user to inspect feedback listeners
                if (newvals[0] == "fblistener")
                {
                    // Listen and client buttons are not in the rename filters above, so for a
                    // fblistener the user is asked to re-save them by hand; the modal box blocks
                    // this call until it is dismissed.
                    System.Windows.Forms.MessageBox.Show("IMPORTANT!!!\n\nPlease edit and re-save any Feedback Listener buttons using this service.", "TouchControl Server",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                }

                // The method returns true on every path, including when no old entry was found.
                return true;
            }
        }

        /// <summary>
        /// Returns an arraylist of available ip servers.
        /// </summary>
        /// <returns>An arraylist with the body of the ipserver.</returns>
        internal System.Collections.ArrayList XmlGetIPServersAndDevices()
        {
            // Each list item is a string[] of 14 entries in a fixed order: type, name, ip, port,
            // port3g, default, protocol, multicast, bypass enabled, proxy, heartbeat enabled,
            // auth, authId, authPass.
            System.Collections.ArrayList availservers = new System.Collections.ArrayList();

            // The navigator reads the in-memory master document, so the transform sees its current
            // state, including edits not yet saved.
            XmlReader xread = touchMasterXML.CreateNavigator().ReadSubtree();

            XslCompiledTransform transform = new XslCompiledTransform();
            // The stylesheet text comes from the masterxmlsortipservers resource; the list order
            // is whatever order its output gives the server elements.
            XmlReader xslread = XmlReader.Create(new StringReader(touchcontrolresources.masterxmlsortipservers));
            transform.Load(xslread);

            StringBuilder resultout = new StringBuilder();
            // The writer uses the stylesheet's own output settings, and the result is parsed into
            // a fresh XmlDocument, so the loop reads a copy and nothing done to it reaches
            // touchMasterXML.
            XmlWriter outwrite = XmlWriter.Create(resultout, transform.OutputSettings);

            transform.Transform(xread, outwrite);

            XmlDocument sortedxml = new XmlDocument();
            sortedxml.LoadXml(resultout.ToString());

            xread.Close();
            outwrite.Close();

            foreach (XmlNode ipservernode in sortedxml.DocumentElement.SelectNodes("ipservers/server"))
            {
                // bypass and heartbeat default to "false" when their element is missing; when
                // present, the element must carry an enabled attribute, or reading its InnerText
                // throws.
                string useBypass = "false";
                XmlNode usebypassnode = ipservernode.SelectSingleNode("bypass");
                if (usebypassnode != null)
                {
                    useBypass = usebypassnode.Attributes.GetNamedItem("enabled").InnerText;
                }
                string heartbeat = "false";
                XmlNode heartbeatnode = ipservernode.SelectSingleNode("heartbeat");
                if (heartbeatnode != null)
                {
                    heartbeat = heartbeatnode.Attributes.GetNamedItem("enabled").InnerText;
                }

                // The type comparison ignores case. A multipeer entry keeps the 14-entry layout
                // with protocol at index 6, so indices 3 to 5 and 7 to 13 hold empty strings.
                if (ipservernode.Attributes.GetNamedItem("type").InnerText.ToLower() == "multipeer")
                {
                    // add fields at left size of ArrayList
                    string[] newserver = { ipservernode.Attributes.GetNamedItem("type").InnerText, ipservernode.Attributes.GetNamedItem("name").InnerText, ipservernode.Attributes.GetNamedItem("ip").InnerText, "", "", "",
                                            ipservernode.Attributes.GetNamedItem("protocol").InnerText, "", "", "", "", "", "", "" };
                    availservers.Add(newserver);
                }
                else
                {
                    // For other types port and port3g must exist or the read throws; protocol
                    // falls back to "TCP" when missing or empty, proxy to "false", and the other
                    // optional attributes to an empty string. For example a server with
                    // protocol="" and no proxy attribute gives "TCP" at index 6 and "false" at
                    // index 9.
                    string[] newserver = { ipservernode.Attributes.GetNamedItem("type").InnerText, ipservernode.Attributes.GetNamedItem("name").InnerText, ipservernode.Attributes.GetNamedItem("ip").InnerText,
                                            ipservernode.Attributes.GetNamedItem("port").InnerText, ipservernode.Attributes.GetNamedItem("port3g").InnerText, 
                                            (ipservernode.Attributes.GetNamedItem("default") != null) ? ipservernode.Attributes.GetNamedItem("default").InnerText : "", 
                                            (ipservernode.Attributes.GetNamedItem("protocol") != null) ? ((ipservernode.Attributes.GetNamedItem("protocol").InnerText != "") ? ipservernode.Attributes.GetNamedItem("protocol").InnerText : "TCP") : "TCP",
                                            (ipservernode.Attributes.GetNamedItem("multicast") != null) ? ipservernode.Attributes.GetNamedItem("multicast").InnerText : "",
                                            useBypass, (ipservernode.Attributes.GetNamedItem("proxy") != null) ? ipservernode.Attributes.GetNamedItem("proxy").InnerText : "false", heartbeat,
                                            (ipservernode.Attributes.GetNamedItem("auth") != null) ? ipservernode.Attributes.GetNamedItem("auth").InnerText : "",
                                            (ipservernode.Attributes.GetNamedItem("authId") != null) ? ipservernode.Attributes.GetNamedItem("authId").InnerText : "",
                                            (ipservernode.Attributes.GetNamedItem("authPass") != null) ? ipservernode.Attributes.GetNamedItem("authPass").InnerText: ""};
                    availservers.Add(newserver);
                }
            }

            // An ipservers element with no server children gives an empty list, not null.
            return availservers;
        }

        /// <summary>
        /// Set an IP Server device to default.
        /// </summary>
        internal void XmlSetIPServerDeviceDefault(string type, string name, string address, string port)
        {
            if (address.ToLower() == "local device") { address = "0.0.0.0"; }

            // Only servers of the given type are visited; each ends with default set to "true" if
            // it matches and to an empty string if not, so calling this again for another server
            // of the type moves the flag. Servers of other types keep their default value.
            XmlNodeList sourcenodes = touchMasterXML.DocumentElement.SelectNodes("ipservers/server[@type='" + type + "']");
            if (sourcenodes != null)
            {
                foreach (XmlNode ipservernode in sourcenodes)
                {
                    // A server lacking a name, ip or port attribute is skipped and its default
                    // value left unchanged.
                    XmlAttribute nameatt = (XmlAttribute)ipservernode.Attributes.GetNamedItem("name");
                    if (nameatt != null)
                    {
                        XmlAttribute ipatt = (XmlAttribute)ipservernode.Attributes.GetNamedItem("ip");
                        if (ipatt != null)
                        {
                            XmlAttribute portatt = (XmlAttribute)ipservernode.Attributes.GetNamedItem("port");
                            if (portatt != null)
                            {
                                // A gc address matches with or without its itach: or gc100:
                                // prefix, which the interface list does not show.
                                if ((nameatt.InnerText == name) && (ipatt.InnerText == address || ipatt.InnerText == "itach:" + address || ipatt.InnerText == "gc100:" + address) && (portatt.InnerText == port))
                                {
                                    // Every entry matching name, address and port is marked, so
                                    // identical entries would all end up "true".
                                    XmlAttribute defaultnode = (XmlAttribute)ipservernode.Attributes.GetNamedItem("default");
                                    if (defaultnode == null)
                                    {
                                        defaultnode = touchMasterXML.CreateAttribute("default");
                                        ipservernode.Attributes.Append(defaultnode);
                                    }
                                    defaultnode.InnerText = "true";
                                }
                                else
                                {
                                    XmlAttribute defaultnode = (XmlAttribute)ipservernode.Attributes.GetNamedItem("default");
                                    if (defaultnode == null)
                                    {
                                        defaultnode = touchMasterXML.CreateAttribute("default");
                                        ipservernode.Attributes.Append(defaultnode);
                                    }
                                    // Non-matching entries keep an empty default attribute rather
                                    // than losing it, which the listing returns as an empty string
                                    // at index 5, just as for a missing one.
                                    defaultnode.InnerText = "";
                                }
                            }
                        }
                    }
                }

                // The master document is saved even when no server matched, in which case every
                // visited server of the type has had its default cleared.
                XmlSaveMasterConfig();
            }
        }

        #endregion
    }
}
