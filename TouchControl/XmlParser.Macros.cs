/*
 * Converts macro definitions stored in the XML configuration into one flat command string, and
 * renames buttons and locations in both configuration documents. parseMacro first calls
 * normalizeMacro, which recursively inlines nested macros into a list of "{step}|" entries. It
 * then walks each step and appends either a repeat marker or a bracket-tagged segment built from
 * the button's type and settings. prepScript escapes delimiter characters in script and property
 * text, and compressGC shortens sendir codes before they are embedded. The rename methods edit
 * touchXML and touchMasterXML, save each one, and then update the shared locationName field.
 */
using System;
using System.Collections;
using System.Xml;
using System.Text;

namespace TouchControl
{
    partial class XmlParser
    {

        /// <summary>
        /// Gets the UTF-8 bytes of the text and Base64-encodes all of them, so "Hi" becomes "SGk=".
        /// </summary>
        internal string base64Encode(string toEncode)
        {
            byte[] byt = System.Text.Encoding.UTF8.GetBytes(toEncode);
            return System.Convert.ToBase64String(byt, 0, byt.Length);
        }

        /// <summary>
        /// Reverses base64Encode by decoding Base64 to bytes and then reading them as UTF-8;
        /// Convert.FromBase64String throws FormatException on malformed input.
        /// </summary>
        internal string base64Decode(string toDecode)
        {
            byte[] byt = System.Convert.FromBase64String(toDecode);
            return System.Text.Encoding.UTF8.GetString(byt);
        }
        /// <summary>
        /// Rewrites script or property text so that characters used as delimiters in the macro
        /// string are replaced by bracketed tokens. The order of the replacements matters because
        /// each pass sees the output of the ones before it. isMacro also escapes the two marker
        /// characters '~' and '`'. isProps drops the surrounding newlines.
        /// </summary>
        private string prepScript(string script, bool isMacro, bool isProps)
        {
            // Tabs are deleted outright, not turned into spaces, so "a\tb" becomes "ab".
            while(script.Contains("\t"))
            {
                script = script.Replace("\t", "");
            }

            // A single Replace call does not rescan its own output, so a loop is needed: four
            // spaces become two on the first pass and one on the second.
            while(script.Contains("  "))
            {
                script = script.Replace("  ", " ");
            }

            // Square brackets first go to angle-bracket placeholders. If '[' were rewritten
            // straight to a bracketed token, the ']' pass below would also hit the closing bracket
            // of that new token.
            if(script.Contains("["))
            {
                script = script.Replace("[", "<_^^^_>");
            }

            if(script.Contains("]"))
            {
                script = script.Replace("]", "<_^^^^_>");
            }

            // Converts the placeholders into their bracketed form only after both bracket passes
            // have finished.
            script = script.Replace("<_^^^_>", "[_^^^_]");
            script = script.Replace("<_^^^^_>", "[_^^^^_]");

            // Pipes separate macro segments, so any pipe inside a script becomes "[^]". One pass
            // removes every pipe, so the loop body runs at most once.
            while(script.Contains("|"))
            {
                script = script.Replace("|", "[^]");
            }

            // '!' and '.' start repeat-marker steps in parseMacro. Here '!', '_' and ':' are
            // turned into their own bracket tokens.
            while(script.Contains("!"))
            {
                script = script.Replace("!", "[^^]");
            }

            while(script.Contains("_"))
            {
                script = script.Replace("_", "[^^^]");
            }

            // Colons separate the host, port and code fields in a segment, so they are escaped in
            // the script as well.
            while(script.Contains(":"))
            {
                script = script.Replace(":", "[^^^^]");
            }

            // These are the characters parseMacro appends as repeat markers. Escaping them keeps
            // script text from being read as markers.
            if(isMacro)
            {
                while(script.Contains("~"))
                {
                    script = script.Replace("~", "[_^^_]");
                }

                while(script.Contains("`"))
                {
                    script = script.Replace("`", "[_^_]");
                }
            }

            // Empty input stays empty. Otherwise non-property text is wrapped in newlines, so
            // "a|b" becomes "\na[^]b\n", while property text is returned without them.
            return (script != "") ? (isProps ? "" : "\n") + script + (isProps ? "" : "\n") : "";
        }

        /// <summary>
        /// Builds the command string for a macro button. When checkmcode lacks "{macrostart}", the
        /// result is "". Otherwise each step becomes either a marker character or a segment shaped
        /// as
        /// "[type]address:code&lt;script..&gt;&lt;prescript..&gt;&lt;postscript..&gt;&lt;properties..&gt;&lt;/properties&gt;".
        /// parseScript controls whether scripts are embedded, useMacroMessage enables the trailing
        /// "[-!-]" flag, and forGP turns every pipe into "[^]".
        /// </summary>
        internal string parseMacro(string activityName, string locationName, string buttonName, string deviceName, string checkmcode, bool parseScript, bool useMacroMessage, bool forGP)
        {
            string newCode = "";

            if (checkmcode.IndexOf("{macrostart}") >= 0)
            {
                // Seeds the chain of macros being expanded with this macro's own reference,
                // written as "name [device]" with quotes removed. This lets normalizeMacro drop
                // any step that points back to it.
                ArrayList topmacros = new ArrayList();
                topmacros.Add(buttonName.Replace("\"", "") + " [" + deviceName + "]");
                // normalizeMacro ends every step with '|'. The last pipe is trimmed and the start
                // and end markers are re-added so the substring below can find the body again.
                string mcode = "{macrostart}" + (normalizeMacro(checkmcode, ref topmacros)).TrimEnd('|') + "{macroend}";

                StringBuilder sb = new StringBuilder();
                // Holds only the text of the last "link" step. It is appended after all other
                // segments, not at its position in the sequence.
                string serverMacro = "";
                string quotesdots = ".!";
                // Trailing ']' and '^' are trimmed from device names taken from steps.
                char[] charsToTrim2 = { ']', '^' };
                // Takes the text between the first '}' and "{macroend}", and removes any trailing
                // '.' or '!'.
                string macro = mcode.Substring(mcode.IndexOf("}") + 1, mcode.IndexOf("{macroend}") - mcode.IndexOf("}") - 1).TrimEnd(quotesdots.ToCharArray());

                string[] steps = { "}|{" };
                string[] chunks = macro.Split(steps, StringSplitOptions.None);

                foreach (string mbuttonStr in chunks)
                {
                    string mbutton = mbuttonStr.TrimStart('{').TrimEnd('}');
                    // The "! (n)" test has to come before the plain "!" test, because both start
                    // with '!'.
                    if (mbutton.StartsWith("! ("))
                    {
                        // Int32.Parse throws before the loop starts when the count is not a
                        // number. The catch then swallows the error and the step appends nothing,
                        // so the initial value 1 is never used.
                        int reps = 1;

                        try
                        {
                            // Reads the count between '(' and ')'. "! (3)" appends "~~~", and "!
                            // (3)X" appends "»»»". A count of zero or less appends nothing.
                            reps = Int32.Parse((mbutton.Split('(')[1]).Split(')')[0]);
                            for (int i = 0; i < reps; i++)
                            {
                                if (mbutton.EndsWith("X"))
                                {
                                    sb.Append("»");
                                }
                                else
                                {
                                    sb.Append("~");
                                }
                            }
                        }
                        catch { }
                    }
                    else if (mbutton.StartsWith(". ("))
                    {
                        // Same count handling as the '!' form, but the markers are "«" for steps
                        // ending in X and "`" for others. ". (2)" appends "``".
                        int reps = 1;

                        try
                        {
                            reps = Int32.Parse((mbutton.Split('(')[1]).Split(')')[0]);

                            for (int i = 0; i < reps; i++)
                            {
                                if (mbutton.EndsWith("X"))
                                {
                                    sb.Append("«");
                                }
                                else
                                {
                                    sb.Append("`");
                                }
                            }
                        }
                        catch { }
                    }
                    else if (mbutton.StartsWith("!"))
                    {
                        // A bare '!' step appends a single marker, "»" when the step ends with X
                        // and "~" otherwise.
                        if (mbutton.EndsWith("X"))
                        {
                            sb.Append("»");
                        }
                        else
                        {
                            sb.Append("~");
                        }
                    }
                    else if (mbutton.StartsWith("."))
                    {
                        // A bare '.' step appends a single "«" or "`".
                        if (mbutton.EndsWith("X"))
                        {
                            sb.Append("«");
                        }
                        else
                        {
                            sb.Append("`");
                        }
                    }
                    else if (mbutton.IndexOf('[') > 0)
                    {
                        // A button step is "name [device]". The device is everything after the
                        // first '[', with trailing ']' and '^' removed. The name is the text
                        // before " [", including the space, and Substring throws if that exact
                        // sequence is missing.
                        string deviceName2 = mbutton.Substring(mbutton.IndexOf('[') + 1).TrimEnd(charsToTrim2);
                        string buttonName2 = mbutton.Substring(0, mbutton.IndexOf(" ["));
                        // A pipe is added only between two segments. After a marker character the
                        // next segment follows directly, so "A", "! (1)", "B" produce
                        // "[..]A..~[..]B..", while "A", "B" produce "[..]A..|[..]B..".
                        if ( sb.ToString() != "" && !sb.ToString().EndsWith("`") &&
                            !sb.ToString().EndsWith("~") &&
                            !sb.ToString().EndsWith("»") &&
                            !sb.ToString().EndsWith("«"))
                        {
                            sb.Append("|");
                        }

                        // Branches are chosen by prefix of the lowercased type, in order "et",
                        // "gc", "trans", "http", then exact "url" and "link", then "ahk" and
                        // "script". Any other type falls to the last branch, so the first matching
                        // prefix wins.
                        string buttonType = XmlGetButtonType(deviceName2, buttonName2).ToLower();

                        if (buttonType.StartsWith("et"))
                        {
                            // The learned code's own '~' and '`' are escaped so they cannot be
                            // read as the repeat markers placed between segments.
                            string buttonCode = XmlGetLearnedCode(deviceName2, buttonName2);
                            buttonCode = buttonCode.Replace("~", "[_^^_]").Replace("`", "[_^_]");
                            string buttonScript = "", buttonPreScript = "", buttonPostScript = "";
                            // Scripts are fetched only when parseScript is true. Otherwise they
                            // stay empty and their tags are left out of the segment.
                            if(parseScript)
                            {
                                buttonScript = XmlGetButtonScript(deviceName2, buttonName2);
                                // An embedded "</script>" is replaced with a token so that it
                                // cannot close the "<script>" wrapper added around this text.
                                buttonScript = prepScript(buttonScript, true, false).Replace("</script>" , "[__tc_embedded_script_end_tag__]");

                                buttonPreScript = XmlGetButtonPreScript(deviceName2, buttonName2);
                                buttonPreScript = prepScript(buttonPreScript, true, false);

                                buttonPostScript = XmlGetButtonPostScript(deviceName2, buttonName2);
                                buttonPostScript = prepScript(buttonPostScript, true, false);
                            }

                            // Properties are always included, whatever parseScript is. They are
                            // prepared with isProps set, so no newlines are added around them.
                            string buttonProps = XmlGetCombinedButtonProps(activityName, locationName, deviceName2, buttonName2, "");
                            buttonProps = prepScript(buttonProps, true, true);

                            // Unless the code already ends in \/n, \/r, \/rn or \//, it is trimmed
                            // and \/n is appended; for example, "PWR" becomes "PWR\/n".
                            if (!buttonCode.EndsWith("\\/n") && !buttonCode.EndsWith("\\/r") && !buttonCode.EndsWith("\\/rn") && !buttonCode.EndsWith("\\//"))
                                buttonCode = buttonCode.Trim() + "\\/n";

                            string remoteHost = XmlGetButtonRemoteHost(deviceName2, buttonName2);
                            string remotePort = XmlGetButtonRemotePort(deviceName2, buttonName2);
                            string remote3gPort = XmlGetButtonRemotePort3G(deviceName2, buttonName2);
                            string remoteHostName = XmlGetButtonRemoteHostName(deviceName2, buttonName2);
                            // The protocol is looked up by the button's remote host name under the
                            // "event" category.
                            string commProto = XmlGetIPServerProtocol("event", remoteHostName);
                            // For "browse" and "advertise", the address is
                            // "MP%host[^]protocol[^]hostname" with both ports written as 0. The
                            // else branch puts "UDP%" before the host only when the protocol is
                            // exactly "UDP", followed by host:port:3Gport.
                            if (commProto == "browse" || commProto == "advertise")
                            {
                                // In the properties block, "[~]" is added after non-empty
                                // properties that lack it, followed by name, device and repeat
                                // entries written as key[~~]value and separated by "[~]".
                                // Newlines, carriage returns and tabs in the name and device
                                // become backslash escapes. With empty properties the block starts
                                // "<properties>__TC__buttonName[~~]".
                                sb.Append("[" + buttonType + "]MP%" + remoteHost + "[^]" + commProto + "[^]" + remoteHostName + ":0:0:" + buttonCode.TrimEnd('|') +
                                    ((buttonScript.Trim() != "") ? "<script>" + buttonScript + "</script>" : "") +
                                    ((buttonPreScript.Trim() != "") ? "<prescript>" + buttonPreScript + "</prescript>" : "") +
                                    ((buttonPostScript.Trim() != "") ? "<postscript>" + buttonPostScript + "</postscript>" : "") +
                                    "<properties>" + ((buttonProps.Length > 0 && !buttonProps.EndsWith("[~]")) ? buttonProps + "[~]" : buttonProps) + "__TC__buttonName[~~]" +
                                    (buttonName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                    "[~]__TC__buttonDevice[~~]" + (deviceName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                    "[~]__TC__buttonRepeat[~~]" + XmlGetButtonRepeatInterval(deviceName2, buttonName2) + "</properties>");
                            }
                            else
                            {
                                sb.Append("[" + buttonType + "]" + ((commProto == "UDP") ? "UDP%" : "") + remoteHost + ":" + remotePort + ":" + remote3gPort + ":" + buttonCode.TrimEnd('|') +
                                    ((buttonScript.Trim() != "") ? "<script>" + buttonScript + "</script>" : "") +
                                    ((buttonPreScript.Trim() != "") ? "<prescript>" + buttonPreScript + "</prescript>" : "") +
                                    ((buttonPostScript.Trim() != "") ? "<postscript>" + buttonPostScript + "</postscript>" : "") +
                                    "<properties>" + ((buttonProps.Length > 0 && !buttonProps.EndsWith("[~]")) ? buttonProps + "[~]" : buttonProps) + "__TC__buttonName[~~]" +
                                    (buttonName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                    "[~]__TC__buttonDevice[~~]" + (deviceName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                    "[~]__TC__buttonRepeat[~~]" + XmlGetButtonRepeatInterval(deviceName2, buttonName2) + "</properties>");
                            }
                        }
                        else if (buttonType.StartsWith("gc"))
                        {
                            // A GC host prefixed "itach:" gets its code compressed and the prefix
                            // removed, so "itach:hostA" becomes "hostA". "gc100:" only removes the
                            // prefix. Any other host keeps both the host and the raw code.
                            string buttonGCHost = XmlGetButtonGCHost(deviceName2, buttonName2);
                            string buttonCode;
                            if (buttonGCHost.StartsWith("itach:"))
                            {
                                buttonCode = compressGC(XmlGetLearnedCode(deviceName2, buttonName2));
                                buttonGCHost = buttonGCHost.Substring(buttonGCHost.IndexOf(":") + 1);
                            }
                            else if (buttonGCHost.StartsWith("gc100:"))
                            {
                                 buttonCode = XmlGetLearnedCode(deviceName2, buttonName2);
                                buttonGCHost = buttonGCHost.Substring(buttonGCHost.IndexOf(":") + 1);
                            }
                            else
                            {
                                buttonCode = XmlGetLearnedCode(deviceName2, buttonName2);
                            }    

                            // The marker characters are escaped after compressGC runs, so
                            // compression sees the unescaped code.
                            buttonCode = buttonCode.Replace("~", "[_^^_]").Replace("`", "[_^_]");

                            // sendir, stopir, setstate and getstate commands must carry \/r.
                            // Because the check uses Contains, a code that compressGC already
                            // terminated is not terminated a second time.
                            if (buttonCode.ToLower().StartsWith("sendir") || buttonCode.ToLower().Contains("stopir") || buttonCode.ToLower().Contains("setstate") || buttonCode.ToLower().Contains("getstate"))
                            {
                                if (!buttonCode.Contains("\\/r"))
                                    buttonCode = buttonCode.TrimEnd('|') + "\\/r";
                            }

                            string buttonScript = "", buttonPreScript = "", buttonPostScript = "";
                            if (parseScript)
                            {
                                buttonScript = XmlGetButtonScript(deviceName2, buttonName2);
                                buttonScript = prepScript(buttonScript, true, false).Replace("</script>", "[__tc_embedded_script_end_tag__]");

                                buttonPreScript = XmlGetButtonPreScript(deviceName2, buttonName2);
                                buttonPreScript = prepScript(buttonPreScript, true, false);

                                buttonPostScript = XmlGetButtonPostScript(deviceName2, buttonName2);
                                buttonPostScript = prepScript(buttonPostScript, true, false);
                            }

                            string buttonProps = XmlGetCombinedButtonProps(activityName, locationName, deviceName2, buttonName2, "");
                            buttonProps = prepScript(buttonProps, true, true);

                            string buttonGCPort = XmlGetButtonGCPort(deviceName2, buttonName2);
                            string buttonGC3GPort = XmlGetButtonGCPort3G(deviceName2, buttonName2);
                            // GC segments always use host:port:3Gport:code, with no UDP or MP
                            // prefix.
                            sb.Append("[" + buttonType + "]" + buttonGCHost + ":" + buttonGCPort + ":" + buttonGC3GPort + ":" + buttonCode.TrimEnd('|') +
                                ((buttonScript.Trim() != "") ? "<script>" + buttonScript + "</script>" : "") +
                                ((buttonPreScript.Trim() != "") ? "<prescript>" + buttonPreScript + "</prescript>" : "") +
                                ((buttonPostScript.Trim() != "") ? "<postscript>" + buttonPostScript + "</postscript>" : "") +
                                "<properties>" + ((buttonProps.Length > 0 && !buttonProps.EndsWith("[~]")) ? buttonProps + "[~]" : buttonProps) + "__TC__buttonName[~~]" +
                                (buttonName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                "[~]__TC__buttonDevice[~~]" + (deviceName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                "[~]__TC__buttonRepeat[~~]" + XmlGetButtonRepeatInterval(deviceName2, buttonName2) + "</properties>");
                        }
                        else if (buttonType.StartsWith("trans"))
                        {
                            // Works like the "et" branch, except the protocol is looked up under
                            // the "trans" category and there is no browse or advertise layout.
                            string buttonCode = XmlGetLearnedCode(deviceName2, buttonName2);
                            buttonCode = buttonCode.Replace("~", "[_^^_]").Replace("`", "[_^_]");
                            string buttonScript = "", buttonPreScript = "", buttonPostScript = "";
                            if (parseScript)
                            {
                                buttonScript = XmlGetButtonScript(deviceName2, buttonName2);
                                buttonScript = prepScript(buttonScript, true, false).Replace("</script>", "[__tc_embedded_script_end_tag__]");

                                buttonPreScript = XmlGetButtonPreScript(deviceName2, buttonName2);
                                buttonPreScript = prepScript(buttonPreScript, true, false);

                                buttonPostScript = XmlGetButtonPostScript(deviceName2, buttonName2);
                                buttonPostScript = prepScript(buttonPostScript, true, false);
                            }

                            string buttonProps = XmlGetCombinedButtonProps(activityName, locationName, deviceName2, buttonName2, "");
                            buttonProps = prepScript(buttonProps, true, true);


                            if (!buttonCode.EndsWith("\\/n") && !buttonCode.EndsWith("\\/r") && !buttonCode.EndsWith("\\/rn") && !buttonCode.EndsWith("\\//"))
                                buttonCode = buttonCode.Trim() + "\\/n";

                            string remoteHost = XmlGetButtonRemoteHost(deviceName2, buttonName2);
                            string remotePort = XmlGetButtonRemotePort(deviceName2, buttonName2);
                            string remote3gPort = XmlGetButtonRemotePort3G(deviceName2, buttonName2);
                            string commProto = XmlGetIPServerProtocol("trans", XmlGetButtonRemoteHostName(deviceName2, buttonName2));
                            sb.Append("[" + buttonType + "]" + ((commProto == "UDP") ? "UDP%" : "") + remoteHost + ":" + remotePort + ":" + remote3gPort + ":" + buttonCode.TrimEnd('|') +
                                ((buttonScript.Trim() != "") ? "<script>" + buttonScript + "</script>" : "") +
                                ((buttonPreScript.Trim() != "") ? "<prescript>" + buttonPreScript + "</prescript>" : "") +
                                ((buttonPostScript.Trim() != "") ? "<postscript>" + buttonPostScript + "</postscript>" : "") +
                                "<properties>" + ((buttonProps.Length > 0 && !buttonProps.EndsWith("[~]")) ? buttonProps + "[~]" : buttonProps) + "__TC__buttonName[~~]" +
                                (buttonName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                "[~]__TC__buttonDevice[~~]" + (deviceName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                "[~]__TC__buttonRepeat[~~]" + XmlGetButtonRepeatInterval(deviceName2, buttonName2) + "</properties>");
                        }
                        else if (buttonType.StartsWith("http"))
                        {
                            string buttonCode = XmlGetLearnedCode(deviceName2, buttonName2);
                            // Replaces only the first '?' with "[?]", and only if the code has no
                            // "[?]" yet, so "/api?x=1" becomes "/api[?]x=1".
                            if (buttonCode.Contains("?") && !buttonCode.Contains("[?]"))
                            {
                                try
                                {
                                    buttonCode = buttonCode.Substring(0, buttonCode.IndexOf('?')) + "[?]" + buttonCode.Substring(buttonCode.IndexOf('?') + 1);
                                }
                                catch { }
                            }
                            // Only query strings that begin with "_IFTTT_" after the "[?]" token
                            // are passed to FormatHttpRequestForIFTTT.
                            if (buttonCode.Contains("[?][_IFTTT_"))
                            {
                                buttonCode = FormatHttpRequestForIFTTT(buttonCode);
                            }
                            // The marker characters are escaped after the IFTTT formatting, so
                            // they are escaped in its result as well.
                            buttonCode = buttonCode.Replace("~", "[_^^_]").Replace("`", "[_^_]");
                            string buttonScript = "", buttonPreScript = "", buttonPostScript = "";
                            if (parseScript)
                            {
                                buttonScript = XmlGetButtonScript(deviceName2, buttonName2);
                                buttonScript = prepScript(buttonScript, true, false).Replace("</script>", "[__tc_embedded_script_end_tag__]");

                                buttonPreScript = XmlGetButtonPreScript(deviceName2, buttonName2);
                                buttonPreScript = prepScript(buttonPreScript, true, false);

                                buttonPostScript = XmlGetButtonPostScript(deviceName2, buttonName2);
                                buttonPostScript = prepScript(buttonPostScript, true, false);
                            }
                            
                            string buttonProps = XmlGetCombinedButtonProps(activityName, locationName, deviceName2, buttonName2, "");
                            buttonProps = prepScript(buttonProps, true, true);


                            string remoteHost = XmlGetButtonHttpHost(deviceName2, buttonName2);
                            string remotePort = XmlGetButtonHttpPort(deviceName2, buttonName2);
                            string remote3gPort = XmlGetButtonHttpPort3G(deviceName2, buttonName2);
                            string method = XmlGetButtonHttpMethod(deviceName2, buttonName2);
                            // HTTP segments add the request method as an extra field before the
                            // code. Leading slashes are trimmed, so "/api[?]x=1" is written as
                            // "GET:api[?]x=1" when the method is GET.
                            sb.Append("[" + buttonType + "]" + remoteHost + ":" + remotePort + ":" + remote3gPort + ":" + method + ":" + buttonCode.TrimEnd('|').TrimStart('/') +
                                ((buttonScript.Trim() != "") ? "<script>" + buttonScript + "</script>" : "") +
                                ((buttonPreScript.Trim() != "") ? "<prescript>" + buttonPreScript + "</prescript>" : "") +
                                ((buttonPostScript.Trim() != "") ? "<postscript>" + buttonPostScript + "</postscript>" : "") +
                                "<properties>" + ((buttonProps.Length > 0 && !buttonProps.EndsWith("[~]")) ? buttonProps + "[~]" : buttonProps) + "__TC__buttonName[~~]" +
                                (buttonName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                "[~]__TC__buttonDevice[~~]" + (deviceName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                "[~]__TC__buttonRepeat[~~]" + XmlGetButtonRepeatInterval(deviceName2, buttonName2) + "</properties>");
                        }
                        else if (buttonType == "url")
                        {
                            // URL steps carry only the type tag and the raw learned code, with no
                            // scripts, properties or marker escaping.
                            string buttonCode = XmlGetLearnedCode(deviceName2, buttonName2);
                            sb.Append("[" + buttonType + "]" + buttonCode);
                        }
                        else if (buttonType == "link")
                        {
                            // A link step writes nothing into the builder; it only replaces
                            // serverMacro. If several link steps appear, only the last one is
                            // emitted.
                            string linkActivity = XmlGetLinkActivity(deviceName2, buttonName2);
                            string repeatInterval = XmlGetButtonRepeatInterval(deviceName2, buttonName2);
                            // A repeat interval with a colon other than "0:0" is attached after
                            // "[-^-]" with colons written as "[:]", so activity "Act" with "2:5"
                            // becomes "Act[-^-]2[:]5".
                            if (repeatInterval.Contains(":") && repeatInterval != "0:0")
                                linkActivity = linkActivity + "[-^-]" + repeatInterval.Replace(":", "[:]");

                            serverMacro = "|[link]" + linkActivity;
                        }
                        else if (buttonType.StartsWith("ahk"))
                        {
                            // The learned code goes through Crypto.Encrypt before the markers are
                            // escaped, and the segment has no host or port fields.
                            string buttonCode = Crypto.Encrypt(XmlGetLearnedCode(deviceName2, buttonName2));
                            buttonCode = buttonCode.Replace("~", "[_^^_]").Replace("`", "[_^_]");
                            string buttonScript = "", buttonPreScript = "", buttonPostScript = "";
                            if (parseScript)
                            {
                                buttonScript = XmlGetButtonScript(deviceName2, buttonName2);
                                buttonScript = prepScript(buttonScript, true, false).Replace("</script>", "[__tc_embedded_script_end_tag__]");

                                buttonPreScript = XmlGetButtonPreScript(deviceName2, buttonName2);
                                buttonPreScript = prepScript(buttonPreScript, true, false);

                                buttonPostScript = XmlGetButtonPostScript(deviceName2, buttonName2);
                                buttonPostScript = prepScript(buttonPostScript, true, false);
                            }

                            string buttonProps = XmlGetCombinedButtonProps(activityName, locationName, deviceName2, buttonName2, "");
                            buttonProps = prepScript(buttonProps, true, true);

                            sb.Append("[" + buttonType + "]" + buttonCode.TrimEnd('|') +
                                ((buttonScript.Trim() != "") ? "<script>" + buttonScript + "</script>" : "") +
                                ((buttonPreScript.Trim() != "") ? "<prescript>" + buttonPreScript + "</prescript>" : "") +
                                ((buttonPostScript.Trim() != "") ? "<postscript>" + buttonPostScript + "</postscript>" : "") +
                                "<properties>" + ((buttonProps.Length > 0 && !buttonProps.EndsWith("[~]")) ? buttonProps + "[~]" : buttonProps) + "__TC__buttonName[~~]" +
                                (buttonName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                "[~]__TC__buttonDevice[~~]" + (deviceName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                "[~]__TC__buttonRepeat[~~]" + XmlGetButtonRepeatInterval(deviceName2, buttonName2) + "</properties>");
                        }
                        else if (buttonType.StartsWith("script"))
                        {
                            // Script buttons have no code and never get pre- or post-scripts. Only
                            // the main script is fetched, so the type tag is followed directly by
                            // "<script>" or "<properties>".
                            string buttonCode = "", buttonPreScript = "", buttonPostScript = "";
                            string buttonScript = "";

                            if (parseScript)
                            {
                                buttonScript = XmlGetButtonScript(deviceName2, buttonName2);
                                buttonScript = prepScript(buttonScript, true, false).Replace("</script>", "[__tc_embedded_script_end_tag__]");
                            }


                            string buttonProps = XmlGetCombinedButtonProps(activityName, locationName, deviceName2, buttonName2, "");
                            buttonProps = prepScript(buttonProps, true, true);

                            sb.Append("[" + buttonType + "]" + buttonCode.TrimEnd('|') +
                                ((buttonScript.Trim() != "") ? "<script>" + buttonScript + "</script>" : "") +
                                ((buttonPreScript.Trim() != "") ? "<prescript>" + buttonPreScript + "</prescript>" : "") +
                                ((buttonPostScript.Trim() != "") ? "<postscript>" + buttonPostScript + "</postscript>" : "") +
                                "<properties>" + ((buttonProps.Length > 0 && !buttonProps.EndsWith("[~]")) ? buttonProps + "[~]" : buttonProps) + "__TC__buttonName[~~]" +
                                (buttonName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                "[~]__TC__buttonDevice[~~]" + (deviceName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                "[~]__TC__buttonRepeat[~~]" + XmlGetButtonRepeatInterval(deviceName2, buttonName2) + "</properties>");
                        }

                        else
                        {
                            string buttonCode;
                            // Device names beginning "[IRC2]" use XmlGetIRC2Code only when the
                            // UseIrc2 setting is on; otherwise the code is empty and the segment
                            // keeps only its tag, scripts and properties.
                            if (deviceName2.StartsWith("[IRC2]"))
                            {
                                if (Properties.Settings.Default.UseIrc2)
                                {
                                    buttonCode = XmlGetIRC2Code(deviceName2, buttonName2);
                                }
                                else
                                {
                                    buttonCode = "";
                                }
                            }
                            else
                            {
                                buttonCode = XmlGetLearnedCode(deviceName2, buttonName2);
                                // The code goes through Crypto.Encrypt unless, in lowercase, it
                                // contains one of the listed brace commands or starts with one of
                                // the listed mouse, scroll, button or keyboard keywords. Those
                                // codes are written as plain text.
                                if (!buttonCode.ToLower().Contains("{toggle sleep}") &&
                                   !buttonCode.ToLower().Contains("{enable sleep}") &&
                                   !buttonCode.ToLower().Contains("{disable sleep}") &&
                                   !buttonCode.ToLower().Contains("{get sleep}") &&
                                   !buttonCode.ToLower().Contains("{screen") &&
                                   !buttonCode.ToLower().Contains("{keyboard") &&
                                   !buttonCode.ToLower().Contains("{fullscreen") &&
                                   !buttonCode.ToLower().Contains("{scroll") &&
                                   !buttonCode.ToLower().Contains("{imagepicker") &&
                                   !buttonCode.ToLower().Contains("{background dim") &&
                                   !buttonCode.ToLower().Contains("{voicecontrol") &&
                                   !buttonCode.ToLower().Contains("{grabimage}") &&
                                   !buttonCode.ToLower().StartsWith("mousemove") &&
                                   !buttonCode.ToLower().StartsWith("mousepos") &&
                                   !buttonCode.ToLower().StartsWith("mouseclick") &&
                                   !buttonCode.ToLower().StartsWith("buttondown") &&
                                   !buttonCode.ToLower().StartsWith("buttonup") &&
                                   !buttonCode.ToLower().StartsWith("vscroll") &&
                                   !buttonCode.ToLower().StartsWith("hscroll") &&
                                   !buttonCode.ToLower().StartsWith("keyboard"))
                                    buttonCode = Crypto.Encrypt(buttonCode);
                            }

                            string buttonScript = "", buttonPreScript = "", buttonPostScript = "";
                            if (parseScript)
                            {
                                buttonScript = XmlGetButtonScript(deviceName2, buttonName2);
                                buttonScript = prepScript(buttonScript, true, false).Replace("</script>", "[__tc_embedded_script_end_tag__]");

                                buttonPreScript = XmlGetButtonPreScript(deviceName2, buttonName2);
                                buttonPreScript = prepScript(buttonPreScript, true, false);

                                buttonPostScript = XmlGetButtonPostScript(deviceName2, buttonName2);
                                buttonPostScript = prepScript(buttonPostScript, true, false);
                            }

                            string buttonProps = XmlGetCombinedButtonProps(activityName, locationName, deviceName2, buttonName2, "");
                            buttonProps = prepScript(buttonProps, true, true);

                            sb.Append("[" + buttonType + "]" + buttonCode.TrimEnd('|') +
                                ((buttonScript.Trim() != "") ? "<script>" + buttonScript + "</script>" : "") +
                                ((buttonPreScript.Trim() != "") ? "<prescript>" + buttonPreScript + "</prescript>" : "") +
                                ((buttonPostScript.Trim() != "") ? "<postscript>" + buttonPostScript + "</postscript>" : "") +
                                "<properties>" + ((buttonProps.Length > 0 && !buttonProps.EndsWith("[~]")) ? buttonProps + "[~]" : buttonProps) + "__TC__buttonName[~~]" +
                                (buttonName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                "[~]__TC__buttonDevice[~~]" + (deviceName2).Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t").Replace("'", "\'") +
                                "[~]__TC__buttonRepeat[~~]" + XmlGetButtonRepeatInterval(deviceName2, buttonName2) + "</properties>");
                        }
                    }
                }
                // newCode is still empty here, so the result is the built segments minus any
                // trailing pipe, followed by the link text. When there are no segments the link's
                // leading pipe is dropped, giving "[link]Act" instead of "|[link]Act".
                newCode = newCode + sb.ToString().TrimEnd('|');
                if(newCode == "")
                    newCode += serverMacro.TrimStart('|');
                else
                    newCode += serverMacro;

                // The "[-!-]" flag depends on the original macro text ending in "]!", not on the
                // normalized steps.
                if (useMacroMessage && checkmcode.EndsWith("]!"))
                {
                    newCode += "[-!-]";
                }
            }

            // With forGP, every pipe, including the one before a link, becomes "[^]". Pipes inside
            // scripts were already escaped by prepScript.
            return forGP ? newCode.Replace("|" , "[^]") : newCode;
        }

        /// <summary>
        /// Flattens a macro and any macros it references into "{step}|" entries. topmacros holds
        /// the chain currently being expanded, and a step already in that chain is dropped, which
        /// stops self and circular references. The caller must pass text with a '}' before
        /// "{macroend}"; otherwise Substring gets a negative length and throws.
        /// </summary>
        internal string normalizeMacro(string mcode, ref ArrayList topmacros)
        {
            StringBuilder sb = new StringBuilder();
            string macro = mcode.Substring(mcode.IndexOf("}") + 1, mcode.IndexOf("{macroend}") - mcode.IndexOf("}") - 1);
            string[] steps = { "}|{" };
            string[] chunks = macro.Split(steps, StringSplitOptions.None);
            foreach (string mbuttonStr in chunks)
            {
                string mbutton = mbuttonStr.TrimStart('{').TrimEnd('}');
                // Steps equal to an entry in the chain are skipped entirely, including non-button
                // steps with the same text.
                if (!topmacros.Contains(mbutton))
                {
                    // Steps without '[', such as "! (3)", are copied unchanged. Only button
                    // references are looked up.
                    if (mbutton.Contains("["))
                    {
                        string buttonCode = "";
                        // Only ']' is trimmed from the device here, and the name again needs " ["
                        // for Substring to succeed.
                        string deviceName2 = mbutton.Substring(mbutton.IndexOf('[') + 1).TrimEnd(']');
                        string buttonName2 = mbutton.Substring(0, mbutton.IndexOf(" ["));
                        if (deviceName2.StartsWith("[IRC2]"))
                        {
                            if (Properties.Settings.Default.UseIrc2)
                            {
                                // For IRC2 devices the "[IRC2]" text is removed before the lookup.
                                // When UseIrc2 is off, the code stays empty and the step is kept
                                // as a plain button.
                                buttonCode = XmlGetIRC2Code(deviceName2.Replace("[IRC2]", ""), buttonName2);
                            }
                        }
                        else
                        {
                            buttonCode = XmlGetLearnedCode(deviceName2, buttonName2);
                        }


                        // The match is on "{macrostart" without the closing brace.
                        if (buttonCode.Contains("{macrostart"))
                        {
                            // The button is pushed before recursing and popped afterwards. A macro
                            // is therefore blocked only inside its own expansion and can still
                            // appear again in sibling steps.
                            topmacros.Add(mbutton);
                            sb.Append(normalizeMacro(buttonCode, ref topmacros));
                            topmacros.Remove(mbutton);
                        }
                        else
                        {
                            // Re-wraps the step in the "{...}|" form that parseMacro splits on, so
                            // "A [TV]" becomes "{A [TV]}|".
                            sb.Append("{" + mbutton + "}|");
                        }
                    }
                    else
                    {
                        sb.Append("{" + mbutton + "}|");
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Shortens a sendir code by writing each repeated on/off pair as a letter A–O that refers
        /// to the first 15 distinct pairs, numbered in order of first appearance. Other GC commands
        /// are returned with a \/r terminator ensured (setstate, getstate, stopir) or unchanged.
        /// Empty input gives "".
        /// </summary>
        internal string compressGC(string code)
        {
            if (code == "")
                return "";

            if (code.ToLower().Contains("setstate") || code.ToLower().Contains("getstate"))
            {
                if (!code.EndsWith("\\/r"))
                    return code + "\\/r";

                return code;
            }

            if (code.ToLower().Contains("stopir"))
            {
                if (!code.EndsWith("\\/r"))
                    return code + "\\/r";

                return code;
            }

            // The prefix check ignores case, but the header copy below requires the first field to
            // be exactly "sendir".
            if (!code.ToLower().StartsWith("sendir"))
                return code;

            // A sendir code that already contains any uppercase letter from A to O is not
            // recompressed; at most \/r is added.
            if (code.Contains("A") || code.Contains("B") || code.Contains("C") || code.Contains("D") || code.Contains("E") || code.Contains("F") || code.Contains("G") || code.Contains("H") || code.Contains("I") || code.Contains("J") || code.Contains("K") || code.Contains("L") || code.Contains("M") || code.Contains("N") || code.Contains("O"))
            {
                if (!code.EndsWith("\\/r"))
                    return code + "\\/r";

                return code;
            }

            if (code.EndsWith("\\/r"))
            {
                // Everything from the first \/r onwards is removed before splitting; the
                // terminator is added back at the end.
                code = code.Substring(0, code.IndexOf("\\/r"));
            }

            try
            {
                string[] codeParts;
                StringBuilder newCode = new StringBuilder();
                // A trailing carriage return is removed before the fields are split on commas.
                codeParts = code.Trim().TrimEnd(new char[] { '\r' }).Split(',');
                int i = 0;
                // The first six fields are copied unchanged and pair scanning starts at index 6.
                // With fewer than six fields the indexing throws, and the catch returns the code
                // as it stands after the terminator was removed.
                if (codeParts[0] == "sendir")
                {
                    newCode.Append(codeParts[0]);
                    newCode.Append(",");
                    newCode.Append(codeParts[1]);
                    newCode.Append(",");
                    newCode.Append(codeParts[2]);
                    newCode.Append(",");
                    newCode.Append(codeParts[3]);
                    newCode.Append(",");
                    newCode.Append(codeParts[4]);
                    newCode.Append(",");
                    newCode.Append(codeParts[5]);
                    newCode.Append(",");
                    i = 6;
                }
                string pair = "";

                string[] codeChars = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O" };
                ArrayList pulsePairs = new ArrayList();
                // Set to true after a literal pair is written and false after a letter. It decides
                // whether a comma is needed before the next literal pair.
                bool codeCharLastUsed = false;
                // Fields are read two at a time. An odd number of pair fields makes codeParts[j +
                // 1] throw, which leads to the catch.
                for (int j = i; j < codeParts.Length; j += 2)
                {
                    pair = codeParts[j].Trim() + "," + codeParts[j + 1].Trim();
                    if (pulsePairs.Count == 0)
                    {
                        newCode.Append(pair.Trim());
                        pulsePairs.Add(pair.Trim());
                        codeCharLastUsed = true;
                    }
                    else
                    {
                        int pulsePairsCount = pulsePairs.Count;
                        bool found = false;
                        int k;
                        for (k = 0; k < pulsePairsCount; k++)
                        {
                            if (((string)pulsePairs[k]).Trim() == pair.Trim())
                            {
                                found = true;
                                break;
                            }
                        }
                        // A pair whose first occurrence is at index 15 or higher has no letter. It
                        // is written out again and added to the list a second time.
                        if (found && k < 15)
                        {
                            newCode.Append(codeChars[k]);
                            codeCharLastUsed = false;
                        }
                        else
                        {
                            // A comma goes only between two literal pairs, so a pair following a
                            // letter is joined directly, as in "A50,60".
                            if (codeCharLastUsed)
                                newCode.Append(",");

                            newCode.Append(pair.Trim());
                            pulsePairs.Add(pair.Trim());
                            codeCharLastUsed = true;
                        }
                    }
                }
                // Worked example: "sendir,1:1,1,38000,1,1,10,20,30,40,10,20,10,20" becomes
                // "sendir,1:1,1,38000,1,1,10,20,30,40AA\/r". "10,20" and "30,40" are new pairs,
                // and the two repeats of "10,20" become A.
                return newCode.ToString().Trim().TrimStart(',').TrimEnd(',').Trim() + "\\/r";
            }
            catch
            {
                // Any exception returns the input without compression and without the \/r it had
                // before.
                return code;
            }
        }


        /// <summary>
        /// Renames the button under the given device in every activity of touchXML, then in the
        /// master device list. Double quotes are removed from the old name before it goes into the
        /// XPath. A null or empty newName changes nothing, but touchXML is still saved.
        /// </summary>
        internal void XmlRenameButton(string deviceName, string buttonName, string newName)
        {
            foreach (XmlNode activity in touchXML.DocumentElement.SelectNodes(@"activities/activity"))
            {
                XmlNode button = activity.SelectSingleNode("device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"" , "") + "\"]");
                if (button != null && newName != null && newName != "")
                {
                    button.Attributes.GetNamedItem("name").InnerText = newName;
                }
            }
            // The configuration is saved even when no activity held a matching button.
            XmlSaveConfig();

            // The master copy is looked up under devices/device and saved only when the button
            // exists there.
            XmlNode mbutton = touchMasterXML.DocumentElement.SelectSingleNode("devices/device[@name=\"" + deviceName + "\"]/buttons/button[@name=\"" + buttonName.Replace("\"" , "") + "\"]");
            if (mbutton != null)
            {
                if (newName != null && newName != "")
                {
                    mbutton.Attributes.GetNamedItem("name").InnerText = newName;
                }
                XmlSaveMasterConfig();
            }
        }


        /// <summary>
        /// Renames a location in the activities' location attributes, in every "location^activity"
        /// linkActivity value, and in the master location list, in both documents, and then sets
        /// locationName.
        /// </summary>
        internal void XmlRenameLocation(string oldName, string newName)
        {
            foreach (XmlNode activity in touchXML.DocumentElement.SelectNodes("activities/activity[@location=\"" + oldName + "\"]"))
            {
                activity.Attributes.GetNamedItem("location").InnerText = newName;
            }
            foreach (XmlNode button in touchXML.DocumentElement.SelectNodes(@"//button[@linkActivity != '']"))
            {
                // The prefix check includes '^', so renaming "Den" leaves "Dena^Movie" alone.
                // "Den^Movie" becomes "Lounge^Movie", keeping only the text between the first and
                // second '^'.
                if (button.Attributes.GetNamedItem("linkActivity").InnerText.StartsWith(oldName + "^"))
                {
                    button.Attributes.GetNamedItem("linkActivity").InnerText = newName + "^" + button.Attributes.GetNamedItem("linkActivity").InnerText.Split('^')[1];
                }
            }
            XmlSaveConfig();

            // If the master has no such location, only its link attributes are updated, but the
            // master is still saved.
            XmlNode mlocation = touchMasterXML.DocumentElement.SelectSingleNode("locations/location[@name=\"" + oldName + "\"]");
            if (mlocation != null)
            {
                    mlocation.Attributes.GetNamedItem("name").InnerText = newName;
            }
            foreach (XmlNode button in touchMasterXML.DocumentElement.SelectNodes(@"//button[@linkActivity != '']"))
            {
                if (button.Attributes.GetNamedItem("linkActivity").InnerText.StartsWith(oldName + "^"))
                {
                    button.Attributes.GetNamedItem("linkActivity").InnerText = newName + "^" + button.Attributes.GetNamedItem("linkActivity").InnerText.Split('^')[1];
                }
            }
            XmlSaveMasterConfig();

            // The shared current-location field is updated only after both documents have been
            // saved.
            locationName = newName;
        }

    }
}
