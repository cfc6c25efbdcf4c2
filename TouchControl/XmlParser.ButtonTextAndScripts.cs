/*
 * Reads and writes per-button settings kept in two in-memory XML documents: touchMasterXML, laid
 * out as devices/device/buttons/button, and touchXML, where copies of buttons sit under
 * activities/activity/device/buttons/button, with holdXML as an optional third document. Every
 * method finds its button with an XPath string built by joining the device and button names into
 * quoted literals. Getters hand back a default ("", null or false) when a node is missing or
 * anything throws. Setters create missing attributes or elements and then save through
 * XmlSaveMasterConfig or XmlSaveConfig. The methods that change a button's code, host or
 * properties write each activity copy in touchXML first, save, and then update the master copy.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Media;
using ZeroconfService;
using System.Security.Policy;
using System.Security.Cryptography.X509Certificates;

using Ionic.Zip;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Linq;
using System.Web;
using System.Drawing.Drawing2D;
using System.Runtime.Versioning;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Reflection.Emit;
using System.Net.WebSockets;
using System.Net.NetworkInformation;
using System.Web.Script.Serialization;
using System.Runtime.Serialization.Json;

namespace TouchControl
{
    internal partial class XmlParser
    {
        /// <summary>
        /// Returns the text of the button's "prescript" child element from the master config, with
        /// doubled escaping undone and line breaks made uniform. It returns "" when the button is
        /// not found, the element is missing or empty, or any step throws.
        /// </summary>
        internal string XmlGetButtonPreScript(String deviceName, String buttonName)
        {
            try
            {
                // The device name goes into the XPath literal unchanged, but every double quote is
                // removed from the button name first, so the name compared is the stripped one: a
                // button name of Vol "Up" is searched for as Vol Up.
                XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                if (buttonNode != null)
                {
                    XmlNode preScriptNode = buttonNode.SelectSingleNode("prescript");
                    // An element that exists but holds only an empty string takes the same path as
                    // a missing one and gives "".
                    if (preScriptNode != null && preScriptNode.InnerText != "")
                    {
                        string pre = preScriptNode.InnerText;
                        // InnerText already undoes one level of XML escaping, so a literal "&amp;"
                        // still present means the text was escaped twice. For example, "a
                        // &amp;amp; b" in the file reads as "a &amp; b" and is returned as "a &
                        // b".
                        if (pre.Contains("&amp;"))
                        {
                            pre = pre.Replace("&amp;", "&");
                        }

                        // Bare "\n" breaks are widened only when the text has no
                        // Environment.NewLine anywhere. On Windows, where NewLine is "\r\n",
                        // "a\nb" becomes "a\r\nb", while "a\r\nb\nc" already contains one "\r\n"
                        // and is returned with its mixed breaks left as they are.
                        if (pre.Contains("\n") && !pre.Contains(System.Environment.NewLine))
                        {
                            pre = pre.Replace("\n", System.Environment.NewLine);  // corrects server script
                            return pre;
                        }
                        else if (pre.Contains("\r") && !pre.Contains(System.Environment.NewLine))
                        {
                            // Bare "\r" breaks are widened the same way, so "a\rb" becomes
                            // "a\r\nb". Because of the else, a text holding both bare "\n" and
                            // bare "\r" is only converted for "\n".
                            pre = pre.Replace("\r", System.Environment.NewLine);
                            return pre;
                        }

                        // Reached when the text has no line breaks or already uses NewLine
                        // somewhere.
                        return pre;
                    }
                    else
                    {
                        return ""; // no prescript yet
                    }
                }
                else
                {
                    return ""; // no button yet
                }
            }
            catch
            {
            }
            // Reached only through the empty catch, for example when touchMasterXML or its
            // DocumentElement is null or the built XPath does not parse.
            return "";
        }

        /// <summary>
        /// Same lookup and clean-up as XmlGetButtonPreScript, but reads the button's "postscript"
        /// element. The result is "" in the same cases.
        /// </summary>
        internal string XmlGetButtonPostScript(String deviceName, String buttonName)
        {
            try
            {
                XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                if (buttonNode != null)
                {
                    // The variable is named preScriptNode here, but it holds the "postscript"
                    // element.
                    XmlNode preScriptNode = buttonNode.SelectSingleNode("postscript");
                    if (preScriptNode != null && preScriptNode.InnerText != "")
                    {
                        string pre = preScriptNode.InnerText;
                        // As in the prescript getter, a literal "&amp;" left after InnerText has
                        // unescaped once is turned into "&".
                        if (pre.Contains("&amp;"))
                        {
                            pre = pre.Replace("&amp;", "&");
                        }

                        // The same line-break rule as the prescript getter: only bare "\n" or bare
                        // "\r" is widened, and only when no NewLine is present.
                        if (pre.Contains("\n") && !pre.Contains(System.Environment.NewLine))
                        {
                            pre = pre.Replace("\n", System.Environment.NewLine);  // corrects server script
                            return pre;
                        }
                        else if (pre.Contains("\r") && !pre.Contains(System.Environment.NewLine))
                        {
                            pre = pre.Replace("\r", System.Environment.NewLine);
                            return pre;
                        }

                        return pre;
                    }
                    else
                    {
                        return ""; // no postscript yet
                    }
                }
                else
                {
                    return ""; // no button yet
                }
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Returns the raw value of the master button's "text" attribute, or "" when the button or
        /// the attribute is missing. Unlike the script getters it does no unescaping or line-break
        /// work.
        /// </summary>
        internal string XmlGetButtonText(String deviceName, String buttonName)
        {
            try
            {
                XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                if (buttonNode != null)
                {
                    // GetNamedItem returns null for a missing attribute, and the cast passes null
                    // through, so the null check below covers the absent case.
                    XmlAttribute strTextAttribute = (XmlAttribute)buttonNode.Attributes.GetNamedItem("text");

                    if (strTextAttribute != null)
                    {
                        return strTextAttribute.InnerText;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Returns the master button's "voice" attribute, or "" when the button or the attribute is
        /// missing or a lookup throws.
        /// </summary>
        internal string XmlGetButtonVoiceText(String deviceName, String buttonName)
        {
            try
            {
                XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                if (buttonNode != null)
                {
                    XmlAttribute strTextAttribute = (XmlAttribute)buttonNode.Attributes.GetNamedItem("voice");

                    if (strTextAttribute != null)
                    {
                        return strTextAttribute.InnerText;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch
            {
            }
            return "";
        }
        /// <summary>
        /// Returns the master button's "varImage" attribute, or "" in the same missing or failing
        /// cases as the other attribute getters.
        /// </summary>
        internal string XmlGetButtonVarImage(String deviceName, String buttonName)
        {
            try
            {
                XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                if (buttonNode != null)
                {
                    XmlAttribute strTextAttribute = (XmlAttribute)buttonNode.Attributes.GetNamedItem("varImage");

                    if (strTextAttribute != null)
                    {
                        return strTextAttribute.InnerText;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch
            {
            }
            return "";
        }
        /// <summary>
        /// Returns the button's "htmlText" element, but only when its "text" attribute is the
        /// marker "[&lt;html&gt;]". Every other outcome returns null rather than "", so callers can
        /// tell "no HTML" apart from an empty HTML text.
        /// </summary>
        internal string XmlGetButtonHtmlText(String deviceName, String buttonName)
        {
            try
            {
                XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                if (buttonNode != null)
                {
                    XmlAttribute strTextAttribute = (XmlAttribute)buttonNode.Attributes.GetNamedItem("text");

                    if (strTextAttribute != null)
                    {
                        // The marker must match exactly and with the same case. A button whose
                        // text is "[<HTML>]" or "[<html>] " returns null even if it has an
                        // htmlText element.
                        if (strTextAttribute.InnerText == "[<html>]")
                        {
                            XmlNode htmlNode = buttonNode.SelectSingleNode("htmlText");

                            if (htmlNode != null)
                            {
                                // The same line-break normalisation as the script getters, applied
                                // to InnerText each time it is read. The element's stored value is
                                // not changed.
                                if (htmlNode.InnerText.Contains("\n") && !htmlNode.InnerText.Contains(System.Environment.NewLine))
                                {
                                    return htmlNode.InnerText.Replace("\n", System.Environment.NewLine);
                                }
                                else if (htmlNode.InnerText.Contains("\r") && !htmlNode.InnerText.Contains(System.Environment.NewLine))
                                {
                                    return htmlNode.InnerText.Replace("\r", System.Environment.NewLine);
                                }
                                return htmlNode.InnerText;
                            }
                            else
                            {
                                return null; // this signals failed/not found
                            }
                        }
                        else
                        {
                            return null; // this signals failed/not found
                        }
                    }
                    else
                    {
                        return null; // this signals failed/not found
                    }
                }
                else
                {
                    return null; // this signals failed/not found
                }
            }
            catch
            {
            }
            return null; // this signals failed/not found
        }

        /// <summary>
        /// Writes the master button's "text" attribute. A null text never creates the attribute.
        /// When the button is not found nothing changes and nothing is saved, even with saveConfig
        /// set.
        /// </summary>
        internal void XmlSetButtonText(String deviceName, String buttonName, String text, bool saveConfig)
        {
            try
            {
                XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                if (buttonNode != null)
                {
                    XmlAttribute strTextAttribute = (XmlAttribute)buttonNode.Attributes.GetNamedItem("text");

                    // The attribute must be appended to this button before the value is set.
                    // CreateAttribute only makes a detached attribute owned by touchMasterXML.
                    if (strTextAttribute == null && text != null)
                    {
                        strTextAttribute = touchMasterXML.CreateAttribute("text");
                        buttonNode.Attributes.Append(strTextAttribute); // then attribute did not exist before so create it
                    }

                    if (strTextAttribute != null)
                    {
                        // Setting "[<html>]" here is what makes XmlGetButtonHtmlText read the
                        // htmlText element, so the two setters work as a pair.
                        strTextAttribute.InnerText = text;
                    }

                    // Passing false lets a caller batch several edits and save the master config
                    // once at the end.
                    if (saveConfig)
                    {
                        XmlSaveMasterConfig();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the master button's "voice" attribute. A null voiceText returns before any
        /// lookup, so null can never clear an existing voice value, whereas "" does.
        /// </summary>
        internal void XmlSetButtonVoiceText(String deviceName, String buttonName, String voiceText, bool saveConfig)
        {
            try
            {
                if (voiceText == null)
                {
                    return;
                }

                XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                if (buttonNode != null)
                {
                    // An existing attribute is reused and only its value replaced. A duplicate
                    // attribute is never added.
                    XmlAttribute strTextAttribute = (XmlAttribute)buttonNode.Attributes.GetNamedItem("voice");

                    if (strTextAttribute == null && voiceText != null)
                    {
                        strTextAttribute = touchMasterXML.CreateAttribute("voice");
                        buttonNode.Attributes.Append(strTextAttribute); // then attribute did not exist before so create it
                    }

                    if (strTextAttribute != null)
                    {
                        strTextAttribute.InnerText = voiceText;
                    }

                    if (saveConfig)
                    {
                        XmlSaveMasterConfig();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the master button's "varImage" attribute, creating it when absent. A null value
        /// returns early and leaves any existing attribute as it is.
        /// </summary>
        internal void XmlSetButtonVarImage(String deviceName, String buttonName, String varImage, bool saveConfig)
        {
            try
            {
                if (varImage == null)
                {
                    return;
                }

                XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                if (buttonNode != null)
                {
                    // Looked up by name on this button only. Copies of the same button in touchXML
                    // activities are not touched.
                    XmlAttribute strTextAttribute = (XmlAttribute)buttonNode.Attributes.GetNamedItem("varImage");

                    if (strTextAttribute == null && varImage != null)
                    {
                        strTextAttribute = touchMasterXML.CreateAttribute("varImage");
                        buttonNode.Attributes.Append(strTextAttribute); // then attribute did not exist before so create it
                    }

                    if (strTextAttribute != null)
                    {
                        strTextAttribute.InnerText = varImage;
                    }

                    if (saveConfig)
                    {
                        XmlSaveMasterConfig();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes the master button's "htmlText" child element, creating it with CreateElement when
        /// absent and htmlText is not null. It does not set the "text" marker that
        /// XmlGetButtonHtmlText checks.
        /// </summary>
        internal void XmlSetButtonHtmlText(String deviceName, String buttonName, String htmlText, bool saveConfig)
        {
            try
            {
                XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                if (buttonNode != null)
                {
                    XmlNode strHtmlTextNode = buttonNode.SelectSingleNode("htmlText");
                    // SelectSingleNode takes the first htmlText child, so if several exist only
                    // the first is ever read or written.
                    if (strHtmlTextNode == null && htmlText != null)
                    {
                        strHtmlTextNode = touchMasterXML.CreateElement("htmlText");
                        buttonNode.AppendChild(strHtmlTextNode); // then attribute did not exist before so create it
                    }

                    if (strHtmlTextNode != null)
                    {
                        strHtmlTextNode.InnerText = htmlText;
                    }

                    if (saveConfig)
                    {
                        XmlSaveMasterConfig();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the first "htmlText" child element of the master button, if there is one. When
        /// saveConfig is set the master config is saved even if nothing was removed, as long as the
        /// button exists.
        /// </summary>
        internal void XmlRemoveButtonHtmlText(String deviceName, String buttonName, bool saveConfig)
        {
            try
            {
                XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                if (buttonNode != null)
                {
                    XmlNode strHtmlTextNode = buttonNode.SelectSingleNode("htmlText");

                    if (strHtmlTextNode != null)
                    {
                        // The button's "text" attribute is left unchanged. If it still holds
                        // "[<html>]", XmlGetButtonHtmlText will now return null.
                        buttonNode.RemoveChild(strHtmlTextNode);
                    }

                    if (saveConfig)
                    {
                        XmlSaveMasterConfig();
                    }
                }
            }
            catch
            {
            }
        }

        internal string XmlFindInScript(string scriptString)
        {

            XmlNodeList scriptNodes = touchMasterXML.DocumentElement.SelectNodes("//button[contains(@script,'" + scriptString + "')]");
            XmlNodeList preScriptNodes = touchMasterXML.DocumentElement.SelectNodes("//button[contains(@prescript,'" + scriptString + "')]");
            XmlNodeList postScriptNodes = touchMasterXML.DocumentElement.SelectNodes("//button[contains(@postscript,'" + scriptString + "')]");

            return "";
        }

        /// <summary>
        /// Reads the master button's "touchTip" attribute as a bool. It returns false when the
        /// button or the attribute is missing.
        /// </summary>
        internal bool XmlGetButtonTouchTip(String deviceName, String buttonName)
        {
            try
            {
                XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                if (buttonNode != null)
                {
                    XmlAttribute strTextAttribute = (XmlAttribute)buttonNode.Attributes.GetNamedItem("touchTip");

                    if (strTextAttribute != null)
                    {
                        // Convert.ToBoolean accepts "true" or "false" in any case, with
                        // surrounding whitespace. Any other text, such as "yes" or "1", throws a
                        // FormatException, which the empty catch turns into false.
                        return Convert.ToBoolean(strTextAttribute.InnerText);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Writes the master button's "touchTip" attribute as lowercase "true" or "false", the form
        /// Convert.ToBoolean in the getter reads back. Unlike the string setters, the attribute is
        /// created whenever it is missing.
        /// </summary>
        internal void XmlSetButtonTouchTip(String deviceName, String buttonName, bool touchTip, bool saveConfig)
        {
            try
            {
                XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                if (buttonNode != null)
                {
                    XmlAttribute strTextAttribute = (XmlAttribute)buttonNode.Attributes.GetNamedItem("touchTip");

                    if (strTextAttribute == null)
                    {
                        strTextAttribute = touchMasterXML.CreateAttribute("touchTip");
                        buttonNode.Attributes.Append(strTextAttribute); // then attribute did not exist before so create it
                    }

                    if (strTextAttribute != null)
                    {
                        strTextAttribute.InnerText = touchTip ? "true" : "false";
                    }

                    if (saveConfig)
                    {
                        XmlSaveMasterConfig();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the master button's "script", "prescript" and "postscript" child elements in one
        /// call and then saves the master config whenever the button is found. There is no
        /// saveConfig flag here.
        /// </summary>
        internal void XmlSetButtonScript(String deviceName, String buttonName,
        String script, String prescript, String postscript)
        {
            try
            {
                XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                if (buttonNode != null)
                {
                    XmlNode scriptNode = buttonNode.SelectSingleNode("script");
                    // A missing element is created only for a value that is not null and not blank
                    // after Trim. An existing element is overwritten even with "" or whitespace.
                    // So passing "  " for a button with no script creates nothing, while the same
                    // value clears an existing script's text.
                    if (scriptNode == null && script != null && script.Trim() != "")
                    {
                        scriptNode = touchMasterXML.CreateElement("script");
                        buttonNode.AppendChild(scriptNode); // then attribute did not exist before so create it
                    }

                    if (scriptNode != null)
                    {
                        // The value is written as it was given, untrimmed. The getters undo only
                        // doubled "&amp;" escaping and line-break differences.
                        scriptNode.InnerText = script;
                    }

                    // Prescript follows the same create-if-non-blank, overwrite-if-present rule as
                    // script, independently of what happened to script.
                    XmlNode preScriptNode = buttonNode.SelectSingleNode("prescript");
                    if (preScriptNode == null && prescript != null && prescript.Trim() != "")
                    {
                        preScriptNode = touchMasterXML.CreateElement("prescript");
                        buttonNode.AppendChild(preScriptNode); // then attribute did not exist before so create it
                    }

                    if (preScriptNode != null)
                    {
                        preScriptNode.InnerText = prescript;
                    }

                    // Postscript follows the same rule. Each of the three elements is decided on
                    // its own value.
                    XmlNode postScriptNode = buttonNode.SelectSingleNode("postscript");
                    if (postScriptNode == null && postscript != null && postscript.Trim() != "")
                    {
                        postScriptNode = touchMasterXML.CreateElement("postscript");
                        buttonNode.AppendChild(postScriptNode); // then attribute did not exist before so create it
                    }

                    if (postScriptNode != null)
                    {
                        postScriptNode.InnerText = postscript;
                    }

                    // The save happens after all three elements are written, so a caller sees
                    // either the whole update on disk or, if an earlier step threw into the empty
                    // catch, none of it.
                    XmlSaveMasterConfig();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds a property string of entries separated by "[~]", each written as key "[~~]"
        /// value, encrypting the colon-separated parts of any entry that mentions "httpauth". For
        /// example, "httpAuth[~~]user:pw[~]x[~~]1" becomes "httpAuth[~~]" + Encrypt("user") + ":" +
        /// Encrypt("pw") + "[~]x[~~]1". Other entries are copied unchanged and in order.
        /// </summary>
        internal string encodeHTTPAuth(String props)
        {
            string retval = "";
            string[] propBreaks = { "[~]" };
            string[] equalBreaks = { "[~~]" };
            char[] colonSplitter = { ':' };
            char[] squareSplitter = { '[', '~', ']' };

            // RemoveEmptyEntries drops empty entries, so "a[~~]1[~][~]b[~~]2" comes back without
            // the empty middle entry.
            string[] propLines = props.Split(propBreaks, StringSplitOptions.RemoveEmptyEntries);

            foreach (string propLine in propLines)
            {
                // The test looks at the whole entry, key and value, without regard to case. An
                // entry whose value merely contains "HttpAuth" is treated the same way as an
                // httpauth key.
                if (propLine.ToLower().Contains("httpauth"))
                {
                    string[] keyVal = propLine.Split(equalBreaks, StringSplitOptions.RemoveEmptyEntries);
                    // A matching entry with no "[~~]" value yields fewer than two parts and is
                    // dropped from the output entirely, separator included. Any parts after a
                    // second "[~~]" are also dropped.
                    if (keyVal.Length > 1)
                    {
                        retval += keyVal[0] + "[~~]";
                        // Every colon-separated part is handled alone, so "user:pa:ss" gives three
                        // encrypted parts rejoined with ":".
                        string[] vals = keyVal[1].Split(colonSplitter);
                        foreach (string val in vals)
                        {
                            try
                            {
                                string strEncrypt = "";
                                // A part is treated as already encrypted when Crypto.Decrypt
                                // returns a non-empty string, and is then copied as it is. This
                                // keeps re-saving an already encoded string from encrypting it a
                                // second time.
                                if (Crypto.Decrypt(val) == "")
                                {
                                    strEncrypt = Crypto.Encrypt(val);
                                    retval += strEncrypt + ":";
                                }
                                else
                                {
                                    retval += val + ":";
                                }
                            }
                            catch
                            {
                                // If Decrypt or Encrypt throws, the part is kept in plain text
                                // rather than failing the whole string.
                                retval += val + ":";
                            }
                        }
                        // Trimming the colons removes the one left after the last part, so
                        // "E1:E2:" becomes "E1:E2" before the entry separator is added.
                        retval = retval.Trim(colonSplitter) + "[~]";
                    }
                }
                else
                {
                    // Non-matching entries are copied exactly and followed by the separator, which
                    // the final Trim takes off the last entry.
                    retval += propLine + "[~]";
                }
            }
            // Trim works on single characters, not on the "[~]" sequence. It strips every leading
            // and trailing '[', '~' or ']', which removes the final separator and also any such
            // characters at the very start of the first key or the very end of the last value.
            retval = retval.Trim(squareSplitter);

            return retval;
        }

        /// <summary>
        /// Stores a button's "properties" text. With the sentinel activity "__nullactivity__" it
        /// writes the master button and then carries changed values into the activity copies in
        /// touchXML. With any other activity it writes only that activity's copy, chosen by
        /// activity name and location. Any exception, including the one from a null props, is
        /// swallowed and nothing more is written.
        /// </summary>
        internal void XmlSetButtonProps(string activityName, string locationName, String deviceName, String buttonName, String props, String oldprops)
        {
            try
            {
                // HTTP credentials are encrypted before being stored on either path, so both
                // documents hold the encoded form.
                if (props.ToLower().Contains("httpauth"))
                {
                    props = encodeHTTPAuth(props);
                }
                if (activityName == "__nullactivity__")
                {
                    // The master path searches touchMasterXML by device and button name only. The
                    // activity and location arguments are not used on this path.
                    XmlNode buttonNode = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                    if (buttonNode != null)
                    {
                        XmlNode propsNode = buttonNode.SelectSingleNode("properties");
                        // An empty or null props does not create a missing properties element, but
                        // an existing element is overwritten with the new text.
                        if (propsNode == null && props != null && props != "")
                        {
                            propsNode = touchMasterXML.CreateElement("properties");
                            buttonNode.AppendChild(propsNode); // then attribute did not exist before so create it
                        }

                        if (propsNode != null)
                        {
                            propsNode.InnerText = props;
                        }

                        // The master config is saved whenever the button is found, before the
                        // activity copies are compared, so the master change stands even if
                        // propagation later throws.
                        XmlSaveMasterConfig();

                        string[] propBreaks = { "[~]" };
                        string[] varBreaks = { "[~~]" };
                        // Propagation runs only when an earlier value was given and it differs
                        // from the new one. An empty oldprops means there is nothing to compare
                        // against, and no activity copy is changed.
                        if (oldprops != "" && props != oldprops)
                        {
                            if (DeviceConfig.instance.designerVisible)
                            {
                                DeviceConfig.instance.btnDesignLayout_Click(null, null);  // turn off property window
                            }

                            // Only entries containing "[~~]" are parsed, each into a string array
                            // of key, value and any further parts. Split with None keeps empty
                            // keys and values, so "a[~~]" gives ["a", ""].
                            ArrayList props1 = new ArrayList();
                            foreach (String prop in props.Split(propBreaks, StringSplitOptions.None))
                            {
                                if (prop.Contains("[~~]"))
                                {
                                    props1.Add(prop.Split(varBreaks, StringSplitOptions.None));
                                }
                            }
                            ArrayList props2 = new ArrayList();
                            foreach (String prop in oldprops.Split(propBreaks, StringSplitOptions.None))
                            {
                                if (prop.Contains("[~~]"))
                                {
                                    props2.Add(prop.Split(varBreaks, StringSplitOptions.None));
                                }
                            }
                            // With no parsable old entries no key can match, so the activity
                            // copies are left alone.
                            if (props2.Count > 0)
                            {
                                // "//device" searches the whole touchXML document, so every
                                // activity copy of the button is visited, wherever its device
                                // element sits.
                                XmlNodeList nodeList = touchXML.DocumentElement.SelectNodes("//device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                                bool changes = false;
                                foreach (XmlNode node in nodeList)
                                {
                                    bool changed = false;
                                    // A copy without properties, or with empty properties, is
                                    // skipped and never receives the new values.
                                    if (node.SelectSingleNode("properties") != null && node.SelectSingleNode("properties").InnerText != "")
                                    {
                                        ArrayList propsB = new ArrayList();
                                        foreach (String prop in node.SelectSingleNode("properties").InnerText.Split(propBreaks, StringSplitOptions.None))
                                        {
                                            if (prop.Contains("[~~]"))
                                            {
                                                propsB.Add(prop.Split(varBreaks, StringSplitOptions.None));
                                            }
                                        }

                                        // The rule, per key of an activity copy: the value is
                                        // replaced only if it still equals that key's old master
                                        // value, so values edited in the activity are kept. For
                                        // example, old "vol[~~]5", new "vol[~~]7" and copy
                                        // "vol[~~]5[~]mode[~~]a" give "vol[~~]7[~]mode[~~]a",
                                        // while a copy holding vol 3 stays at 3.
                                        foreach (string[] propB in propsB)
                                        {
                                            foreach (string[] prop2 in props2)
                                            {
                                                if (propB[0] == prop2[0])
                                                {
                                                    if (propB[1] == prop2[1])
                                                    {
                                                        foreach (string[] prop1 in props1)
                                                        {
                                                            // Only keys that still exist in the new props are
                                                            // updated. A key removed from the master keeps its
                                                            // value in the copies, and a key new to the master
                                                            // is not added to them.
                                                            if (propB[0] == prop1[0])
                                                            {
                                                                propB[1] = prop1[1];
                                                                changed = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    // The search stops at the first old entry with the
                                                    // same key, whether or not its value matched, so a
                                                    // key repeated in oldprops is compared only against
                                                    // its first value.
                                                    break;
                                                }
                                            }
                                        }
                                        if (changed)
                                        {
                                            // The copy's string is rebuilt from the parsed entries
                                            // only. Entries without "[~~]", and any parts after a
                                            // second "[~~]", are dropped from the rewritten text.
                                            string propStringB = "";
                                            foreach (string[] propB in propsB)
                                            {
                                                propStringB += propB[0] + "[~~]" + propB[1] + "[~]";
                                            }

                                            if (propStringB.EndsWith("[~]"))
                                            {
                                                // Removes the trailing separator added after the
                                                // last entry, so two entries end as
                                                // "a[~~]1[~]b[~~]2".
                                                propStringB = propStringB.Substring(0, propStringB.LastIndexOf("[~]"));
                                            }

                                            node.SelectSingleNode("properties").InnerText = propStringB;
                                            changes = true;
                                        }
                                    }
                                }
                                // touchXML is saved once, and only if at least one activity copy
                                // was rewritten.
                                if (changes)
                                {
                                    XmlSaveConfig();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The activity path matches both the activity name and its location attribute.
                    // These are inserted unchanged, while only the button name has its quotes
                    // removed.
                    XmlNode buttonNode = touchXML.DocumentElement.SelectSingleNode("activities/activity[@name=\"" + activityName + "\" and @location=\"" + locationName + "\"]/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                    if (buttonNode != null)
                    {
                        XmlNode propsNode = buttonNode.SelectSingleNode("properties");
                        if (propsNode == null && props != null && props != "")
                        {
                            propsNode = touchXML.CreateElement("properties");
                            buttonNode.AppendChild(propsNode); // then attribute did not exist before so create it
                        }

                        if (propsNode != null)
                        {
                            propsNode.InnerText = props;
                        }

                        // The activity document is saved whenever the button is found. No other
                        // copy of the button is changed on this path.
                        XmlSaveConfig();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores a newly learned code and repeat count on a button: first in each activity copy in
        /// touchXML, then in holdXML if it is loaded, then in the master button. Each button is
        /// expected to have a "code" child and "type" and "repeat" attributes. If one is missing, a
        /// NullReferenceException is thrown to the caller, and edits already made in memory stay.
        /// </summary>
        internal void XmlUpdateLearnedCode(String deviceName, String buttonName, String code, int repeat, String code2, bool save)
        {
            try
            {
                // Look thru all of the buttons for all of the activities
                foreach (XmlNode activity in touchXML.DocumentElement.SelectNodes("activities/activity"))
                {
                    // Is this the device we are updating?
                    XmlNode deviceNode = activity.SelectSingleNode("device[@name=\"" + deviceName + "\"]");

                    // If so update
                    if (deviceNode != null)
                    {

                        // More than one button of the same name under a device is handled, and
                        // every match is updated.
                        XmlNodeList buttonNodes = deviceNode.SelectNodes("buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                        foreach (XmlNode buttonNode in buttonNodes)
                        {
                            // In activity copies a non-empty code2 wins and replaces the code
                            // outright. In the master, code2 is kept in a separate "macro" element
                            // instead, as shown further down.
                            if (code2 != "")
                            {
                                buttonNode.SelectSingleNode("code").InnerText = code2;
                            }
                            else if (code == "")
                            {
                                // An IR button is one whose type starts with "ir" but not "irc",
                                // in any case. A code without "#" gets the repeat appended, so
                                // "1234" with repeat 3 is stored as "1234#3", while "1234#2" is
                                // stored as given.
                                buttonNode.SelectSingleNode("code").InnerText = "";
                            }
                            else if (code.IndexOf("#") < 0 && buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("ir")
                                    && !buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("irc"))
                            {
                                // add the repeat value on the end of the code to send to the device (only valid for IR codes)
                                buttonNode.SelectSingleNode("code").InnerText = code + "#" + repeat.ToString();
                            }
                            else if (buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("et") ||
                                    buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("gc") ||
                                    buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("trans") ||
                                    buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("http") ||
                                    buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("url") ||
                                    buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("web") ||
                                    buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower() == "label" ||
                                    buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower() == "spin" ||
                                    buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower() == "slide")
                            {
                                // For http types the first "?" becomes "[?]", so "/api?x=1" is
                                // stored as "/api[?]x=1". Because code itself is reassigned, later
                                // copies and the master receive the converted text, and the "[?]"
                                // check stops a second conversion.
                                if (buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("http") && code.Contains("?") && !code.Contains("[?]"))
                                {
                                    try
                                    {
                                        code = code.Substring(0, code.IndexOf('?')) + "[?]" + code.Substring(code.IndexOf('?') + 1);
                                    }
                                    catch { }
                                }
                                buttonNode.SelectSingleNode("code").InnerText = code;
                            }
                            else
                            {
                                buttonNode.SelectSingleNode("code").InnerText = code;
                            }
                            // The repeat attribute is written on every path, including the code2
                            // and empty-code cases.
                            buttonNode.Attributes.GetNamedItem("repeat").InnerText = repeat.ToString();
                        }
                    }
                }

                // touchXML is saved before holdXML and the master are changed. holdXML is never
                // saved here, and the master is saved only below, so a throw between them leaves
                // the saves out of step.
                if (save)
                {
                    XmlSaveConfig();
                }

                // holdXML goes through exactly the same per-button rules as touchXML, so switching
                // to it later shows the new code too.
                if (holdXML != null)
                {
                    // Look thru all of the buttons for all of the activities
                    foreach (XmlNode activity in holdXML.DocumentElement.SelectNodes("activities/activity"))
                    {
                        // Is this the device we are updating?
                        XmlNode deviceNode = activity.SelectSingleNode("device[@name=\"" + deviceName + "\"]");

                        // If so update
                        if (deviceNode != null)
                        {

                            XmlNodeList buttonNodes = deviceNode.SelectNodes("buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                            foreach (XmlNode buttonNode in buttonNodes)
                            {
                                if (code2 != "")
                                {
                                    buttonNode.SelectSingleNode("code").InnerText = code2;
                                }
                                else if (code == "")
                                {
                                    buttonNode.SelectSingleNode("code").InnerText = "";
                                }
                                else if (code.IndexOf("#") < 0 && buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("ir")
                                        && !buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("irc"))
                                {
                                    // add the repeat value on the end of the code to send to the device (only valid for IR codes)
                                    buttonNode.SelectSingleNode("code").InnerText = code + "#" + repeat.ToString();
                                }
                                else if (buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("et") ||
                                        buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("gc") ||
                                        buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("trans") ||
                                        buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("http") ||
                                        buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("url") ||
                                        buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("web") ||
                                        buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower() == "label" ||
                                        buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower() == "spin" ||
                                        buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower() == "slide")
                                {
                                    // By this point code may already hold "[?]" from the touchXML
                                    // loop, in which case it is stored unchanged.
                                    if (buttonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("http") && code.Contains("?") && !code.Contains("[?]"))
                                    {
                                        try
                                        {
                                            code = code.Substring(0, code.IndexOf('?')) + "[?]" + code.Substring(code.IndexOf('?') + 1);
                                        }
                                        catch { }
                                    }
                                    buttonNode.SelectSingleNode("code").InnerText = code;
                                }
                                else
                                {
                                    buttonNode.SelectSingleNode("code").InnerText = code;
                                }
                                buttonNode.Attributes.GetNamedItem("repeat").InnerText = repeat.ToString();
                            }
                        }
                    }
                }

                // Also update the master config with the new code

                XmlNode masterDeviceNode = this.touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]");

                // The master is updated only if it has the device and button. A missing master
                // button is skipped without an error.
                if (masterDeviceNode != null)
                {
                    XmlNode masterButtonNode = masterDeviceNode.SelectSingleNode("buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                    if (masterButtonNode != null)
                    {
                        // The master checks its cases in a different order from the activity
                        // copies. The type list, which here also includes "client" and "listen",
                        // is tested before the IR rule, and code2 plays no part in choosing the
                        // code.
                        if (code == "")
                        {
                            masterButtonNode.SelectSingleNode("code").InnerText = "";
                        }
                        else if (masterButtonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("et") ||
                                    masterButtonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("gc") ||
                                    masterButtonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("trans") ||
                                    masterButtonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("http") ||
                                    masterButtonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("client") ||
                                    masterButtonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("listen") ||
                                    masterButtonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("url") ||
                                    masterButtonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("web") ||
                                    masterButtonNode.Attributes.GetNamedItem("type").InnerText.ToLower() == "label" ||
                                    masterButtonNode.Attributes.GetNamedItem("type").InnerText.ToLower() == "spin" ||
                                    masterButtonNode.Attributes.GetNamedItem("type").InnerText.ToLower() == "slide")
                        {
                            if (masterButtonNode.Attributes.GetNamedItem("type").InnerText.StartsWith("http") && code.Contains("?") && !code.Contains("[?]"))
                            {
                                try
                                {
                                    code = code.Substring(0, code.IndexOf('?')) + "[?]" + code.Substring(code.IndexOf('?') + 1);
                                }
                                catch { }
                            }
                            masterButtonNode.SelectSingleNode("code").InnerText = code;
                        }
                        else if (code.IndexOf("#") < 0 && masterButtonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("ir")
                                    && !masterButtonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("irc"))
                        {
                            // add the repeat value on the end of the code to send to the device (only valid for IR codes)
                            masterButtonNode.SelectSingleNode("code").InnerText = code + "#" + repeat.ToString();
                        }
                        else
                        {
                            masterButtonNode.SelectSingleNode("code").InnerText = code;
                        }
                        XmlNode masterButtonNode2 = masterButtonNode.SelectSingleNode("macro");
                        // A macro element is created only when code2 has a value. An empty code2
                        // clears an existing macro without removing it.
                        if (code2 != "")
                        {
                            if (masterButtonNode2 == null)
                            {
                                masterButtonNode2 = touchMasterXML.CreateElement("macro");
                                masterButtonNode.AppendChild(masterButtonNode2); // then attribute did not exist before so create it
                            }
                            masterButtonNode2.InnerText = code2;
                        }
                        else if (masterButtonNode2 != null)
                        {
                            masterButtonNode2.InnerText = "";
                        }

                        masterButtonNode.Attributes.GetNamedItem("repeat").InnerText = repeat.ToString();

                        // The master config is saved only when save is true and the master button
                        // exists.
                        if (save)
                        {
                            XmlSaveMasterConfig();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are passed back to the caller here, unlike the getters and setters above,
                // which swallow them.
                throw ex;
            }
        }

        /// <summary>
        /// Stores a command string as the "code" of every activity copy of the button and of the
        /// master button, unchanged. It saves touchXML and, when the master button exists, the
        /// master config. Unlike XmlUpdateLearnedCode there is no repeat suffix, type check or "?"
        /// conversion.
        /// </summary>
        internal void XmlUpdateButtonCommand(String deviceName, String buttonName, String command, bool encrypt)
        {
            try
            {
                // Look thru all of the buttons for all of the activities
                foreach (XmlNode activity in touchXML.DocumentElement.SelectNodes("activities/activity"))
                {
                    // Is this the device we are updating?
                    XmlNode deviceNode = activity.SelectSingleNode("device[@name=\"" + deviceName + "\"]");

                    // If so update
                    if (deviceNode != null)
                    {
                        XmlNodeList buttonNodes = deviceNode.SelectNodes("buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                        foreach (XmlNode buttonNode in buttonNodes)
                        {
                            // An empty command clears the code. Each button is expected to have a
                            // "code" child, and a missing one throws to the caller.
                            if (command == "")
                            {
                                buttonNode.SelectSingleNode("code").InnerText = "";
                            }
                            else if (encrypt)
                            {
                                buttonNode.SelectSingleNode("code").InnerText = command;
                            }
                            else
                            {
                                buttonNode.SelectSingleNode("code").InnerText = command;
                            }
                        }
                    }
                }

                // touchXML is saved even if no activity contained the device.
                XmlSaveConfig();

                // Also update the master config with the new code

                XmlNode masterDeviceNode = this.touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]");

                if (masterDeviceNode != null)
                {
                    XmlNode masterButtonNode = masterDeviceNode.SelectSingleNode("buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                    if (masterButtonNode != null)
                    {
                        if (command == "")
                        {
                            masterButtonNode.SelectSingleNode("code").InnerText = "";
                        }
                        else if (encrypt)
                        {
                            masterButtonNode.SelectSingleNode("code").InnerText = command;
                        }
                        else
                        {
                            masterButtonNode.SelectSingleNode("code").InnerText = command;
                        }

                        // Saved only inside the found branch, so a missing master button means no
                        // master save.
                        XmlSaveMasterConfig();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stores an HTTP request on a button. The "code" holds path, or path + "[?]" + query. The
        /// "remoteHost" attribute holds host, and the "remotePort" attribute holds the method, in
        /// every activity copy and the master. For example, path "/api" with query "x=1" gives
        /// "/api[?]x=1", and an empty path with query "x=1" gives "[?]x=1".
        /// </summary>
        internal void XmlUpdateButtonHttpRequest(String deviceName, String buttonName, String path, String query, String host, String method)
        {
            try
            {
                // Element 1 of the returned array is compared with host below. If the array has
                // fewer than two elements, the indexing throws once a matching activity button is
                // reached, and the error is passed to the caller.
                string[] defaultIPServer = XmlGetDefaultIPServerForType("request");
                // Look thru all of the buttons for all of the activities
                foreach (XmlNode activity in touchXML.DocumentElement.SelectNodes("activities/activity"))
                {
                    // Is this the device we are updating?
                    XmlNode deviceNode = activity.SelectSingleNode("device[@name=\"" + deviceName + "\"]");

                    // If so update
                    if (deviceNode != null)
                    {
                        XmlNodeList buttonNodes = deviceNode.SelectNodes("buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                        foreach (XmlNode buttonNode in buttonNodes)
                        {
                            // Both parts empty clears the code. A query without a path still
                            // produces the "[?]" prefix.
                            if (path == "" && query == "")
                            {
                                buttonNode.SelectSingleNode("code").InnerText = "";
                            }
                            else if (query != "")
                            {
                                buttonNode.SelectSingleNode("code").InnerText = path + "[?]" + query;
                            }
                            else
                            {
                                buttonNode.SelectSingleNode("code").InnerText = path;
                            }

                            // Attributes for activity copies are created from touchXML, the
                            // document that owns those nodes. An attribute from another document
                            // could not be appended to them.
                            XmlAttribute remoteHost = (XmlAttribute)buttonNode.Attributes.GetNamedItem("remoteHost");
                            if (remoteHost == null)
                            {
                                remoteHost = touchXML.CreateAttribute("remoteHost");
                                buttonNode.Attributes.Append(remoteHost);
                            }
                            // In activity copies a host equal to the default server's is stored as
                            // "", so those copies keep an empty remoteHost for the default, while
                            // any other host is written as given.
                            if (host != defaultIPServer[1])
                            {
                                remoteHost.InnerText = host;
                            }
                            else
                            {
                                remoteHost.InnerText = "";
                            }

                            XmlAttribute remotePort = (XmlAttribute)buttonNode.Attributes.GetNamedItem("remotePort");
                            if (remotePort == null)
                            {
                                remotePort = touchXML.CreateAttribute("remotePort");
                                buttonNode.Attributes.Append(remotePort); // then attribute did not exist before so create it
                            }
                            // remotePort is overwritten with the method string as passed, with no
                            // check of its value.
                            remotePort.InnerText = method;

                        }
                    }
                }

                // The activity changes are saved before the master is looked up.
                XmlSaveConfig();

                // Also update the master config with the new code

                XmlNode masterDeviceNode = this.touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]");

                if (masterDeviceNode != null)
                {
                    XmlNode masterButtonNode = masterDeviceNode.SelectSingleNode("buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                    if (masterButtonNode != null)
                    {
                        if (path == "" && query == "")
                        {
                            masterButtonNode.SelectSingleNode("code").InnerText = "";
                        }
                        else if (query != "")
                        {
                            masterButtonNode.SelectSingleNode("code").InnerText = path + "[?]" + query;
                        }
                        else
                        {
                            masterButtonNode.SelectSingleNode("code").InnerText = path;
                        }

                        // On the master button the attribute is created from touchMasterXML, which
                        // owns that node.
                        XmlAttribute remoteHost = (XmlAttribute)masterButtonNode.Attributes.GetNamedItem("remoteHost");
                        if (remoteHost == null)
                        {
                            remoteHost = touchMasterXML.CreateAttribute("remoteHost");
                            masterButtonNode.Attributes.Append(remoteHost);
                        }
                        // Both branches write host, so the master always stores the host text,
                        // including when it equals the default server host.
                        if (host != defaultIPServer[1])
                        {
                            remoteHost.InnerText = host;
                        }
                        else
                        {
                            remoteHost.InnerText = host;
                        }

                        XmlAttribute remotePort = (XmlAttribute)masterButtonNode.Attributes.GetNamedItem("remotePort");
                        if (remotePort == null)
                        {
                            remotePort = touchMasterXML.CreateAttribute("remotePort");
                            masterButtonNode.Attributes.Append(remotePort); // then attribute did not exist before so create it
                        }
                        remotePort.InnerText = method;

                        // The master is saved only when its device and button exist.
                        XmlSaveMasterConfig();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the "remoteHost" attribute to host on every activity copy of the button in touchXML
        /// and on the master button, creating the attribute where missing. Then it saves touchXML
        /// and, if the master button exists, the master config. Errors are passed back to the
        /// caller.
        /// </summary>
        internal void XmlUpdateFBButtonRemoteHost(String deviceName, String buttonName, String host, String type)
        {
            try
            {
                string[] defaultIPServer = XmlGetDefaultIPServerForType(type);
                // Look thru all of the buttons for all of the activities
                foreach (XmlNode activity in touchXML.DocumentElement.SelectNodes("activities/activity"))
                {
                    // Is this the device we are updating?
                    XmlNode deviceNode = activity.SelectSingleNode("device[@name=\"" + deviceName + "\"]");

                    // If so update
                    if (deviceNode != null)
                    {
                        XmlNodeList buttonNodes = deviceNode.SelectNodes("buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                        foreach (XmlNode buttonNode in buttonNodes)
                        {
                            XmlAttribute remoteHost = (XmlAttribute)buttonNode.Attributes.GetNamedItem("remoteHost");
                            if (remoteHost == null)
                            {
                                remoteHost = touchXML.CreateAttribute("remoteHost");
                                buttonNode.Attributes.Append(remoteHost);
                            }
                            // Unlike XmlUpdateButtonHttpRequest, the host is written unchanged
                            // even when it matches a default server, and code and remotePort are
                            // left as they are.
                            remoteHost.InnerText = host;
                        }
                    }
                }

                // touchXML is saved even when no activity held the device.
                XmlSaveConfig();

                // Also update the master config with the new code

                XmlNode masterDeviceNode = this.touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]");

                if (masterDeviceNode != null)
                {
                    XmlNode masterButtonNode = masterDeviceNode.SelectSingleNode("buttons/button[@name=\"" + (buttonName.Replace("\"", "")) + "\"]");
                    if (masterButtonNode != null)
                    {
                        XmlAttribute remoteHost = (XmlAttribute)masterButtonNode.Attributes.GetNamedItem("remoteHost");
                        if (remoteHost == null)
                        {
                            remoteHost = touchMasterXML.CreateAttribute("remoteHost");
                            masterButtonNode.Attributes.Append(remoteHost);
                        }
                        // The master receives the same host text as the activity copies.
                        remoteHost.InnerText = host;

                        XmlSaveMasterConfig();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including in the saves, reaches the caller after the earlier
                // in-memory changes have already been made.
                throw ex;
            }
        }
    }
}
