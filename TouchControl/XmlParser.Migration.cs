/*
 * Upgrades the user config (touchXML) and the master config (touchMasterXML) from older layouts.
 * It moves per-button host and port attributes into named server entries, retypes IR buttons whose
 * code holds '[' as macros, decrypts stored button codes and drops imported master devices that no
 * activity references. Each method edits the in-memory documents, then persists the user config
 * with XmlSaveConfig and the master config with XmlSaveMasterConfig. XmlConvertMacros and
 * DecryptAll also set a settings flag and save the settings. In XmlInitIPServers the address list
 * and name counters carry over from the user-config passes to the master-config passes, so both
 * documents share one numbering and one set of addresses.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Linq;

using System.Windows.Forms;
using System.Xml;
using Ionic.Zip;
using TouchControl.Properties;

namespace TouchControl
{
    internal partial class XmlParser
    {
        /// <summary>
        /// File names of the user config and master config; both are static and not readonly, so
        /// they are shared by every instance and can be reassigned.
        /// </summary>
        internal static string configFileName = "TouchControlConfig.xml";
        internal static string masterConfigFileName = "TouchControlMasterConfig.xml";

        /// <summary>
        /// Builds server entries from the saved preferences and from old-style eg and itach
        /// buttons, points each button at its entry by name through a remoteHost attribute, then
        /// renames the button types and strips the old address attributes.
        /// </summary>
        internal void XmlInitIPServers()
        {
            // Once an ipservers element exists in the master document, the whole migration is
            // skipped, so repeated calls do nothing after the first successful run.
            if (touchMasterXML.DocumentElement.SelectSingleNode("ipservers") != null)
            {
                return;
            }

            ArrayList ipAddrs = new ArrayList();

            // Next numeric suffix for event and GC server names. If the preferences supply an
            // event host, it becomes EventServer1 and the first one found on a button becomes
            // EventServer2; otherwise the button-derived server becomes EventServer1.
            int nEG = 1;
            int nGC = 1;

            //Add initial server entries for the EG and GC ones entered in the Preferences
            if (Settings.Default.EGServerHost != "")
            {
                // Seeding the list with the preferences address means buttons that use the same
                // host and port reuse this entry instead of creating a second one.
                ipAddrs.Add(Settings.Default.EGServerHost + ":" + Settings.Default.EGServerPort);

                // The preference port is passed for both port arguments, with TCP as the protocol;
                // the remaining arguments are empty strings, false flags and 1.
                XmlAddIPServerDevice("event", "EventServer1", Settings.Default.EGServerHost, "",
                    Settings.Default.EGServerPort,
                Settings.Default.EGServerPort, "TCP", false, 1,
                    "", false, "", false, false, "", false, false, false, "", "");

                nEG++;
            }
            if (Settings.Default.ITServerHost != "")
            {
                ipAddrs.Add(Settings.Default.ITServerHost + ":" + Settings.Default.ITServerPort);

                XmlAddIPServerDevice("gc", "GCDevice1", Settings.Default.ITServerHost, "",
                    Settings.Default.ITServerPort,
                Settings.Default.ITServerPort, "TCP", false, 1,
                    "", false, "", false, false, "", false, false, false, "", "");

                nGC++;
            }
            XmlSaveMasterConfig();

            //Add server entries for the old-style button definitions
            foreach (XmlNode buttonNode in touchXML.DocumentElement.SelectNodes
                ("//buttons/button[(@type='eg' or @type='eg+' or @type='eg<' or @type='eg+<') and @egHost!='']"))
            {
                // The XPath already skips buttons with no egHost or an empty one. egPort is read
                // without a null check, so a button without that attribute throws a
                // NullReferenceException.
                if (buttonNode.Attributes.GetNamedItem("egHost") != null &&
                    buttonNode.Attributes.GetNamedItem("egHost").InnerText != "")
                {
                    if (!ipAddrs.Contains(buttonNode.Attributes.GetNamedItem("egHost").InnerText + ":" +
                        buttonNode.Attributes.GetNamedItem("egPort").InnerText))
                    {
                        ipAddrs.Add(buttonNode.Attributes.GetNamedItem("egHost").InnerText + ":" +
                        buttonNode.Attributes.GetNamedItem("egPort").InnerText);

                        XmlAddIPServerDevice("event", "EventServer"+nEG.ToString(), 
                            buttonNode.Attributes.GetNamedItem("egHost").InnerText, "",
                            buttonNode.Attributes.GetNamedItem("egPort").InnerText,
                        buttonNode.Attributes.GetNamedItem("egPort").InnerText, "TCP", false, 1,
                            "", false, "", false, false, "", false, false, false, "", "");
                        nEG++;
                    }

                    //Mark the target EG server in the button with type eg, etc.
                    XmlNode ipServerEntry = touchMasterXML.DocumentElement.SelectSingleNode
                        ("ipservers/server[@ip='" + buttonNode.Attributes.GetNamedItem("egHost").InnerText +
                        "' and @port='" + buttonNode.Attributes.GetNamedItem("egPort").InnerText + "']");

                    // This lookup matches a server of any type with this ip and port, unlike the
                    // GC lookup below, which also requires type gc. If none matches, the button
                    // gets no remoteHost.
                    if (ipServerEntry != null)
                    {
                        // The attribute is created from the document that owns the button; an
                        // attribute from another document cannot be appended to it.
                        XmlAttribute newAttr = touchXML.CreateAttribute("remoteHost");
                        // The button stores the server's name, such as EventServer2, rather than
                        // its address.
                        newAttr.InnerText = ipServerEntry.Attributes.GetNamedItem("name").InnerText;

                        // If the button already has a remoteHost attribute, Append replaces it
                        // with this one.
                        buttonNode.Attributes.Append(newAttr);
                    }
                }
            }
            
            // itach buttons keep their address in the same egHost and egPort attributes. ipAddrs
            // is shared with the event pass, so a host:port already registered as an event server
            // adds no GC device here.
            foreach (XmlNode buttonNode in touchXML.DocumentElement.SelectNodes
                ("//buttons/button[(@type='itach' or @type='itach+') and @egHost!='']"))

            {
                if (buttonNode.Attributes.GetNamedItem("egHost") != null &&
                    buttonNode.Attributes.GetNamedItem("egHost").InnerText != "")
                {
                    if (!ipAddrs.Contains(buttonNode.Attributes.GetNamedItem("egHost").InnerText + ":" +
                        buttonNode.Attributes.GetNamedItem("egPort").InnerText))
                    {

                        ipAddrs.Add(buttonNode.Attributes.GetNamedItem("egHost").InnerText + ":" +
                        buttonNode.Attributes.GetNamedItem("egPort").InnerText);

                        XmlAddIPServerDevice("gc", 
                            "GCDevice" + nGC.ToString(),
                            buttonNode.Attributes.GetNamedItem("egHost").InnerText, "",
                            buttonNode.Attributes.GetNamedItem("egPort").InnerText,
                        buttonNode.Attributes.GetNamedItem("egPort").InnerText, "TCP", false, 1,
                            "", false, "", false, false, "", false, false , false, "", "");
                        nGC++;
                    }

                    //Mark the target GC server in the button
                    XmlNode ipServerEntry = touchMasterXML.DocumentElement.SelectSingleNode
                        ("ipservers/server[@type='gc' and @ip='" + buttonNode.Attributes.GetNamedItem("egHost").InnerText +
                        "' and @port='" + buttonNode.Attributes.GetNamedItem("egPort").InnerText + "']");

                    // Because the lookup requires type gc, a button whose address was taken by an
                    // event server only gets a remoteHost if a gc entry with that ip and port
                    // exists.
                    if (ipServerEntry != null)
                    {
                        XmlAttribute newAttr = touchXML.CreateAttribute("remoteHost");
                        newAttr.InnerText = ipServerEntry.Attributes.GetNamedItem("name").InnerText;

                        buttonNode.Attributes.Append(newAttr);
                    }
                }
            }

            //Rename the button type
            foreach (XmlNode buttonNode in touchXML.DocumentElement.SelectNodes
                ("//buttons/button[@type='eg' or @type='eg+' or @type='eg<' or @type='eg+<' or @type='itach' or @type='itach+']"))

            {
                // Only eg-family buttons get a line terminator. A code that ends in none of the
                // four suffixes is trimmed and given "\/n", so "POWER " becomes "POWER\/n". A code
                // that already ends in one of them is left untrimmed. A button without a code
                // child throws here.
                if (buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("eg"))
                {
                    string codeStr = buttonNode.SelectSingleNode("code").InnerText;
                    if (!codeStr.EndsWith("\\/n") && !codeStr.EndsWith("\\/r") &&
                        !codeStr.EndsWith("\\/rn") && !codeStr.EndsWith("\\//"))
                    {
                        buttonNode.SelectSingleNode("code").InnerText = codeStr.Trim() + "\\/n";
                    }
                }
                // The XPath limits types to these six values, so each holds one occurrence to
                // replace: "eg+<" becomes "et+<" and "itach+" becomes "gc+". The "eg" replacement
                // cannot touch itach types because "itach" contains no "eg".
                buttonNode.Attributes.GetNamedItem("type").InnerText =
                    buttonNode.Attributes.GetNamedItem("type").InnerText.Replace("eg", "et");
                buttonNode.Attributes.GetNamedItem("type").InnerText =
                    buttonNode.Attributes.GetNamedItem("type").InnerText.Replace("itach", "gc");

                //Remove the IP addr and port attributes, they are not needed anymore
                if (buttonNode.Attributes.GetNamedItem("egHost") != null)
                {
                    // Removal comes after the remoteHost step, which still needs these attributes.
                    // Once removed, the egHost filter in the earlier XPath no longer selects the
                    // button. Buttons with an empty egHost are renamed here but got no remoteHost
                    // above.
                    buttonNode.Attributes.Remove((XmlAttribute)buttonNode.Attributes.GetNamedItem("egHost"));
                }
                if (buttonNode.Attributes.GetNamedItem("egPort") != null)
                {
                    buttonNode.Attributes.Remove((XmlAttribute)buttonNode.Attributes.GetNamedItem("egPort"));
                }
                if (buttonNode.Attributes.GetNamedItem("egPort3g")
                    != null)
                {
                    buttonNode.Attributes.Remove(
                        (XmlAttribute)buttonNode.Attributes.GetNamedItem("egPort3g"));
                }
            }


            // The user config is saved before the master passes begin, so a later failure leaves
            // the user config already migrated on disk.
            XmlSaveConfig();

            //Do the same for Master config devices

            //Add server entries for the old-style button definitions
            foreach (XmlNode buttonNode in touchMasterXML.DocumentElement.SelectNodes
                ("//buttons/button[(@type='eg' or @type='eg+' or @type='eg<' or @type='eg+<') and @egHost!='']"))
            {
                // This repeats the event pass for master buttons. ipAddrs, nEG and nGC continue
                // from the user-config passes: if those produced EventServer1 to EventServer3, the
                // next new master server is EventServer4, and an address seen there reuses its
                // entry.
                if (buttonNode.Attributes.GetNamedItem("egHost") != null &&
                    buttonNode.Attributes.GetNamedItem("egHost").InnerText != "")
                {
                    if (!ipAddrs.Contains(buttonNode.Attributes.GetNamedItem("egHost").InnerText + ":" +
                        buttonNode.Attributes.GetNamedItem("egPort").InnerText))
                    {
                        ipAddrs.Add(buttonNode.Attributes.GetNamedItem("egHost").InnerText + ":" +
                        buttonNode.Attributes.GetNamedItem("egPort").InnerText);

                        XmlAddIPServerDevice("event", "EventServer"+nEG.ToString(),
                            buttonNode.Attributes.GetNamedItem("egHost").InnerText,
                            "", buttonNode.Attributes.GetNamedItem("egPort").InnerText,
                        buttonNode.Attributes.GetNamedItem("egPort").InnerText, "TCP", false, 1,
                            "", false, "", false, false, "", false, false , false, "", "");
                        nEG++;
                    }
                    //Mark the target EG server in the button with type eg, etc.
                    XmlNode ipServerEntry = touchMasterXML.DocumentElement.SelectSingleNode
                        ("ipservers/server[@ip='" + buttonNode.Attributes.GetNamedItem("egHost").InnerText +
                        "' and @port='" + buttonNode.Attributes.GetNamedItem("egPort").InnerText + "']");

                    if (ipServerEntry != null)
                    {
                        // The attribute is created from the master document because the button
                        // belongs to it.
                        XmlAttribute newAttr = touchMasterXML.CreateAttribute("remoteHost");
                        newAttr.InnerText = ipServerEntry.Attributes.GetNamedItem("name").InnerText;

                        buttonNode.Attributes.Append(newAttr);
                    }
                }
            }

            // This repeats the GC pass for master buttons, with the same shared address list and
            // the same type='gc' lookup.
            foreach (XmlNode buttonNode in touchMasterXML.DocumentElement.SelectNodes
                ("//buttons/button[(@type='itach' or @type='itach+') and @egHost!='']"))

            {
                if (buttonNode.Attributes.GetNamedItem("egHost") != null &&
                    buttonNode.Attributes.GetNamedItem("egHost").InnerText != "")
                {
                    if (!ipAddrs.Contains(buttonNode.Attributes.GetNamedItem("egHost").InnerText + ":" +
                        buttonNode.Attributes.GetNamedItem("egPort").InnerText))
                    {

                        ipAddrs.Add(buttonNode.Attributes.GetNamedItem("egHost").InnerText + ":" +
                        buttonNode.Attributes.GetNamedItem("egPort").InnerText);

                        XmlAddIPServerDevice("gc", "GCDevice"+nGC.ToString(),
                            buttonNode.Attributes.GetNamedItem("egHost").InnerText,
                            "", buttonNode.Attributes.GetNamedItem("egPort").InnerText,
                        buttonNode.Attributes.GetNamedItem("egPort").InnerText, "TCP", false, 1,
                            "", false, "", false, false, "", false, false, false, "", "");
                        nGC++;
                    }
                    //Mark the target GC server in the button
                    XmlNode ipServerEntry = touchMasterXML.DocumentElement.SelectSingleNode
                        ("ipservers/server[@type='gc' and @ip='" + buttonNode.Attributes.GetNamedItem("egHost").InnerText +
                        "' and @port='" + buttonNode.Attributes.GetNamedItem("egPort").InnerText + "']");

                    if (ipServerEntry != null)
                    {
                        XmlAttribute newAttr = touchMasterXML.CreateAttribute("remoteHost");
                        newAttr.InnerText = ipServerEntry.Attributes.GetNamedItem("name").InnerText;

                        buttonNode.Attributes.Append(newAttr);
                    }
                }
            }

            //Rename the button type
            foreach (XmlNode buttonNode in touchMasterXML.DocumentElement.SelectNodes
                ("//buttons/button[@type='eg' or @type='eg+' or @type='eg<' or @type='eg+<' or @type='itach' or @type='itach+']"))

            {
                // This repeats the rename and cleanup on master buttons, with the same terminator
                // rule for eg-family codes.
                if (buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("eg"))
                {
                    string codeStr = buttonNode.SelectSingleNode("code").InnerText;
                    if (!codeStr.EndsWith("\\/n") && !codeStr.EndsWith("\\/r") &&
                        !codeStr.EndsWith("\\/rn") && !codeStr.EndsWith("\\//"))
                    {
                        buttonNode.SelectSingleNode("code").InnerText = codeStr.Trim() + "\\/n";
                    }
                }
                buttonNode.Attributes.GetNamedItem("type").InnerText =
                    buttonNode.Attributes.GetNamedItem("type").InnerText.Replace("eg", "et");
                buttonNode.Attributes.GetNamedItem("type").InnerText =
                    buttonNode.Attributes.GetNamedItem("type").InnerText.Replace("itach", "gc");

                //Remove the IP addr and port attributes, they are not needed anymore
                if (buttonNode.Attributes.GetNamedItem("egHost") != null)
                {
                    buttonNode.Attributes.Remove((XmlAttribute)buttonNode.Attributes.GetNamedItem("egHost"));
                }
                if (buttonNode.Attributes.GetNamedItem("egPort") != null)
                {
                    buttonNode.Attributes.Remove((XmlAttribute)buttonNode.Attributes.GetNamedItem("egPort"));
                }
                if (buttonNode.Attributes.GetNamedItem("egPort3g")
                    != null)
                {
                    buttonNode.Attributes.Remove(
                        (XmlAttribute)buttonNode.Attributes.GetNamedItem("egPort3g"));
                }
            }

            // Later calls skip the migration only if an ipservers element now exists in the master
            // document.
            XmlSaveMasterConfig();
        }

        /// <summary>
        /// Retypes ir and ir+ buttons whose code contains '[' as "mac", so "[POWER][VOL+]" becomes
        /// a macro. ir+ buttons lose the plus. The XPath //button matches buttons at any depth, not
        /// only under a buttons element.
        /// </summary>
        internal void XmlConvertMacros()
        {
            foreach (XmlNode buttonNode in touchXML.DocumentElement.SelectNodes
                ("//button[@type='ir' or @type='ir+']"))
            {
                // A matching button without a code child throws a NullReferenceException here.
                if (buttonNode.SelectSingleNode("code").InnerText.Contains("["))
                {
                    buttonNode.Attributes.GetNamedItem("type").InnerText = "mac";
                }
            }

            // The user config is saved before the master pass, matching the order used by the
            // other migrations.
            XmlSaveConfig();

            foreach (XmlNode buttonNode in touchMasterXML.DocumentElement.SelectNodes
    ("//button[@type='ir' or @type='ir+']"))
            {
                if (buttonNode.SelectSingleNode("code").InnerText.Contains("["))
                {
                    buttonNode.Attributes.GetNamedItem("type").InnerText = "mac";
                }
            }

            XmlSaveMasterConfig();

            // The flag is set only after both documents are saved; if either step throws, it stays
            // unset.
            Properties.Settings.Default.ConvertMacros = true;
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Replaces each non-empty button code with its decrypted text. In the user config it walks
        /// activities, then devices, then buttons; in the master config it walks devices, then
        /// buttons. Both paths are relative to the root element.
        /// </summary>
        internal void DecryptAll()
        {
            foreach (XmlNode activityNode in touchXML.DocumentElement.SelectNodes("activities/activity"))
            {
                foreach (XmlNode deviceNode in activityNode.SelectNodes("device"))
                {
                    foreach (XmlNode buttonNode in deviceNode.SelectNodes
                        ("buttons/button"))
                    {
                        XmlNode codeNode = buttonNode.SelectSingleNode("code");
                        // Buttons with no code child or an empty code are skipped, so Decrypt is
                        // never called with empty text.
                        if (codeNode != null && codeNode.InnerText != "")
                        {
                            string decryptStr = Crypto.Decrypt(codeNode.InnerText);
                            // An empty result from Decrypt leaves the stored code as it was
                            // instead of blanking it.
                            if (decryptStr != "")
                            {
                                codeNode.InnerText = decryptStr;
                            }

                        }
                    }
                }
               
            }

            // The user config is saved before the master devices are processed, so each document
            // is written once.
            XmlSaveConfig();

            // Master devices hold their own button codes outside any activity, so they need this
            // separate walk.
            foreach (XmlNode deviceNode in touchMasterXML.DocumentElement.SelectNodes("devices/device"))
            {
                foreach (XmlNode buttonNode in deviceNode.SelectNodes
                    ("buttons/button"))
                {
                    XmlNode codeNode = buttonNode.SelectSingleNode("code");
                    if (codeNode != null && codeNode.InnerText != "")
                    {
                        string decryptStr = Crypto.Decrypt(codeNode.InnerText);
                        if (decryptStr != "")
                        {
                            codeNode.InnerText = decryptStr;
                        }

                    }
                }
            }

            XmlSaveMasterConfig();

            // The flag is set only after both saves complete; if an earlier step throws, it stays
            // unset.
            Properties.Settings.Default.Decrypted = true;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Removes master devices whose names start with "Import_" when no activity in the user
        /// config has a device element with the same name; all other devices are kept.
        /// </summary>
        internal void cleanUpImportedDevices()
        {
            XmlNode devicesNode = touchMasterXML.DocumentElement.SelectSingleNode("devices");
            // The matches are copied into a List first, so removing children from devicesNode
            // during the loop does not disturb the enumeration.
            foreach (XmlNode deviceNode in devicesNode.SelectNodes("device").Cast<XmlNode>().ToList())
            {
                // A device without a name attribute throws a NullReferenceException here.
                string deviceName = deviceNode.Attributes.GetNamedItem("name").InnerText;
                // The prefix check is case-sensitive, so "import_Tv" is never removed.
                if (deviceName.StartsWith("Import_"))
                {
                    // Any activity/device with this exact name anywhere in the user config keeps
                    // the master device.
                    XmlNodeList activityDevices = 
                        touchXML.DocumentElement.SelectNodes("//activity/device[@name='" + deviceName + "']");
                    if (activityDevices == null || activityDevices.Count == 0)
                    {
                        //none of the activities are using this device, remove it
                        devicesNode.RemoveChild(deviceNode);
                    }
                }
            }

            // Saved even when nothing was removed.
            XmlSaveMasterConfig();
        }
    }
}
