/*
 * Builds, for one browser request, the HTML page of a web remote and the JavaScript that goes with
 * it. Init resets the page buffer, writes the head and body shell, and then calls Remote_Load.
 * Remote_Load shows one of three things: a password form, a menu of locations and their active
 * activities, or, when currentRemote has the form "location^activity", the activity laid out by
 * LoadRemote. LoadRemote writes one element per button through the recursive LoadButton, which
 * also adds generated handler functions to a script string passed by reference. LoadRemote then
 * adds shared helpers and variables to that string and stores it in
 * DeviceConfig.instance.webRemoteScripts under currentRemote. RemoteHTML returns the finished
 * page, so Init must run first.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;


namespace TouchControl
{
    /// <summary>
    /// The constructor registers each new object in the static instance field. Every buffer and
    /// layout field is rebuilt on each Init, except authUsers, which persists across requests for
    /// as long as the object lives.
    /// </summary>
    public class HTMLRemote
    {
        
        /// <summary>
        /// Page buffer. It is replaced by a new builder on every Init, and it stays null before the
        /// first Init, a case RemoteHTML maps to an empty string.
        /// </summary>
        private StringBuilder htmlDoc;
        /// <summary>
        /// Per-request parser built in Init. LoadRemote sets its LocationName and ActivityName, and
        /// LoadButton's http, et and mac branches read those values back, so the order of calls
        /// matters.
        /// </summary>
        private XmlParser xmlParser;
        /// <summary>
        /// Either empty or null, which selects the menu, or "location^activity". It is the key of
        /// the stored script, the query of the getscriptfile tag, and a JavaScript global.
        /// </summary>
        private string currentRemote;
        internal static HTMLRemote instance;
        /// <summary>
        /// Set from the user agent. It chooses touch events over mouse events and makes _f7, _f8
        /// and _f9 use their delayed mobile variants.
        /// </summary>
        private bool isMobile;
        /// <summary>
        /// Starts at the background height and is raised by LoadButton whenever a button's top plus
        /// height reaches lower. LoadRemote compares it with originalBgHeight.
        /// </summary>
        private int bgHeight;
        private int bgWidth;
        private int originalBgHeight;
        /// <summary>
        /// Address the browser used to reach the server, possibly with ":port". LoadButton uses it
        /// for the %% substitution and for the grabber URL.
        /// </summary>
        private string hostAddress;
        /// <summary>
        /// Accepted user strings. Authenticate and IsAuthenticated use exact matches, but
        /// Unauthenticate matches by prefix.
        /// </summary>
        internal ArrayList authUsers;

        /// <summary>
        /// Returns the page built by the last Init, or "" when Init has never run.
        /// </summary>
        public string RemoteHTML
        {
            get
            {
                if (htmlDoc != null) return htmlDoc.ToString();
                else return "";
            }
        }

        public HTMLRemote()
        {
            HTMLRemote.instance = this;
        }

        private string getIpAddress()
        {
            string ipAddress = "0.0.0.0";

            // Nothing in this method catches a failing DNS lookup. A failure during LoadRemote's
            // variable block propagates out of Init, while a failure inside LoadButton ends in
            // that method's message box.
            foreach (IPAddress ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    ipAddress = ip.ToString();
                    break;
                }
            }

            return ipAddress;
        }

        /// <summary>
        /// Returns the physical address of the first Ethernet interface that is up. If there is
        /// none, it returns that of the first Wi-Fi interface that is up, and if there is none of
        /// those either, it returns "". PhysicalAddress.ToString gives hex digits with no
        /// separators.
        /// </summary>
        private string getMacAddress()
        {
            string macAddress = "";

            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet && nic.OperationalStatus == OperationalStatus.Up)
                {
                    // The break stops the loop after the first match, so at most one interface
                    // ever contributes, even though the code appends.
                    macAddress += nic.GetPhysicalAddress().ToString();
                    break;
                }
            }

            // The Wi-Fi pass runs only when no Ethernet interface is up.
            if (macAddress == "")
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 && nic.OperationalStatus == OperationalStatus.Up)
                    {
                        macAddress += nic.GetPhysicalAddress().ToString();
                        break;
                    }
                }

            return macAddress;
        }

        /// <summary>
        /// Entry point for each page request. user is the authentication key checked in
        /// Remote_Load, and theCurrentRemote chooses between the menu and an activity. After Init
        /// returns, RemoteHTML holds the complete document.
        /// </summary>
        internal void Init(string user, string theCurrentRemote, string userHostAddress, string userAgent)
        {
            // Case-insensitive substring test, so any user agent containing "Mobile" in any casing
            // gets touch handlers.
            if (userAgent.ToLower().Contains("mobile")) isMobile = true;
            else isMobile = false;

            hostAddress = userHostAddress;

            // A fresh builder drops the previous request's page. RemoteHTML reflects only the
            // latest Init.
            htmlDoc = new StringBuilder();

            // The shared script dictionary is created lazily, so LoadRemote can always add to it.
            if (DeviceConfig.instance.webRemoteScripts == null) DeviceConfig.instance.webRemoteScripts = new ListDictionary();

            // The constructor makes its parser XmlParser.instance; the main window's stays it.
            XmlParser mainParser = XmlParser.instance;
            xmlParser = new XmlParser(global::TouchControl.Properties.Settings.Default.ConfigDataPath);
            // If no parser was registered before, the one just built stays registered.
            XmlParser.instance = mainParser ?? xmlParser;

            // The script tag below and Remote_Load both read this value, so it has to be set
            // before either runs.
            currentRemote = theCurrentRemote;

            htmlDoc.Append("<html>");

            htmlDoc.Append("<head>");

            htmlDoc.Append("<META HTTP-EQUIV=\"Pragma\" CONTENT=\"no-cache\">");
            htmlDoc.Append("<META HTTP-EQUIV=\"Expires\" CONTENT=\"-1\">");
            // Fixed scale by default. LoadRemote can append a script that rewrites this same tag
            // for iPad scaling.
            htmlDoc.Append("<meta name='viewport' content='initial-scale = 1.0,maximum-scale = 1.0' />");
            htmlDoc.Append("<script src='tcwebremotejs' type='text/javascript'></script>");
            // The query is the same currentRemote string that LoadRemote later uses as the
            // webRemoteScripts key. That entry is written by Remote_Load within this same Init
            // call, before the page is returned.
            if (currentRemote != null && currentRemote != "")
                htmlDoc.Append("<script src='getscriptfile?" + WebUtility.HtmlEncode(currentRemote) + "' type='text/javascript'></script>");

            htmlDoc.Append("<link rel=StyleSheet href='tcwebremotecss' type='text/css' media=screen>");

            htmlDoc.Append("<link rel='shortcut icon' type='image/x-icon' href='?getImage?/touchcontrolicon.ico'>");

            htmlDoc.Append("</head>");

            // The onload handler runs once the page loads. LoadButton can set the autoExecButton
            // global for the button marked to run automatically.
            htmlDoc.Append("<body onload='autoExec();' style='");
            string backgroundImageName = "webremotebg";
            // The plain webremotebg.png is preferred. The @2x name is used only when the plain
            // image is missing, an empty size string counting as missing, and the @2x image
            // exists. When both are missing, the plain name stays.
            if (DeviceLayout.instance.GetImageSizeFromZip("backgrounds", backgroundImageName + ".png") == "" && DeviceLayout.instance.GetImageSizeFromZip("backgrounds", "webremotebg@2x.png") != "")
                backgroundImageName = "webremotebg@2x";
            // Percent-escapes characters that have meaning in a URL query. "%" goes first so that
            // escapes added later are not escaped again. For example "50%&" becomes "50%25%26",
            // whereas replacing "&" first would give "50%2526".
            htmlDoc.Append("background-image:url(\"getimage?backgrounds/" + backgroundImageName.Replace("%", "%25").Replace("&", "%26").Replace("?", "%3F").Replace("+", "%2B").Replace("^", "%5E").Replace("#", "%23") + ".png\");");
            htmlDoc.Append("'>");

            // Writes all body content between the opening body tag above and the closing tags
            // below.
            Remote_Load(user);

            htmlDoc.Append("</body></html>");
        }

        private static string jsString(string value)
        {
            if (value == null) return "";
            StringBuilder encoded = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                // char.IsLetterOrDigit also accepts non-ASCII letters, so accented names pass
                // through unescaped.
                if (char.IsLetterOrDigit(c) || c == ' ' || c == '^' || c == '.' || c == '-' || c == '_' || c == ':')
                    encoded.Append(c);
                else
                    encoded.Append("\\u" + ((int)c).ToString("x4"));
            }
            return encoded.ToString();
        }

        /// <summary>
        /// Adds the user at most once, so repeated logins leave a single entry.
        /// </summary>
        internal void Authenticate(string authUser)
        {
            // The list is created lazily, and IsAuthenticated and Unauthenticate treat a null list
            // as empty.
            if (authUsers == null) authUsers = new ArrayList();

            if (!authUsers.Contains(authUser)) authUsers.Add(authUser);
        }

        /// <summary>
        /// Removes only the first entry that starts with authUser, so a shorter string can log out
        /// a longer session entry that begins with it.
        /// </summary>
        internal void Unauthenticate(string authUser)
        {
            if (authUsers == null) return;

            foreach (string thisUserSession in authUsers)
            {
                if (thisUserSession.StartsWith(authUser))
                {
                    authUsers.Remove(thisUserSession);

                    // Leaving the loop right after Remove is required, because continuing to
                    // enumerate an ArrayList that was changed throws InvalidOperationException.
                    break;
                }
            }
        }

        /// <summary>
        /// Exact match only, unlike the prefix match in Unauthenticate.
        /// </summary>
        internal bool IsAuthenticated(string authUser)
        {
            if (authUsers == null) return false;

            return authUsers.Contains(authUser);
        }

        /// <summary>
        /// Writes the password prompt instead of any remote content. The form has no action
        /// attribute, so the browser posts the wrpass field back to the current page URL.
        /// </summary>
        private void ShowAuth()
        {
            htmlDoc.Append("<center><br/>");
            htmlDoc.Append("<div style='color:white;font-size:20px;'>");
            htmlDoc.Append("<form name='wrpassform' method='post'>");
            htmlDoc.Append("Password:&nbsp;");
            htmlDoc.Append("<input id='wrpass' name='wrpass' type='password' style='font-size:20px;'></input>&nbsp;");
            htmlDoc.Append("<input type='submit' value='Submit' style='font-size:20px;'></input>");
            htmlDoc.Append("</form>");
            htmlDoc.Append("</div>");
            htmlDoc.Append("</center>");
        }

        /// <summary>
        /// Chooses the body content. Protected remotes show the password form to users who are not
        /// authenticated, a "location^activity" value opens that activity, and any other value
        /// lists locations.
        /// </summary>
        private void Remote_Load(string authUser)
        {
            // The protection setting is read on every request, so changing it affects the next
            // page load without any restart.
            if (Properties.Settings.Default.ProtectWebRemote && !IsAuthenticated(authUser))
            {
                ShowAuth();

                return;
            }

            // A value such as "Den^Movie" calls LoadRemote("Den", "Movie"). Anything after a
            // second "^" is ignored.
            if (currentRemote != "" && currentRemote.Contains("^"))
            {
                LoadRemote(currentRemote.Split('^')[0], currentRemote.Split('^')[1]);

                return;
            }

            // Menu path: one button per location, each followed by a hidden block of that
            // location's activity buttons.
            ArrayList xmlLocations = xmlParser.XmlGetLocations(false);

            htmlDoc.Append("<center>");

            foreach (string thisLocation in xmlLocations)
            {
                // A location appears only when at least one of its activities reports as active.
                // Its activities are queried again below to build the block.
                bool atLeastOneActivityActive = false;

                ArrayList xmlActivities = xmlParser.XmlGetActivitiesForLocation(thisLocation, true);

                foreach (string thisActivity in xmlActivities)
                {
                    if (xmlParser.XmlIsActivityActive(thisActivity, thisLocation))
                    {
                        atLeastOneActivityActive = true;
                        break;
                    }
                }

                if (atLeastOneActivityActive)
                {
                    // A clearViewStack call is emitted once for each listed location.
                    htmlDoc.Append("<script>clearViewStack();</script>");
                    htmlDoc.Append("<input type='button' class='a' ");
                    // The location string serves both as the button id and as its label. The
                    // hidden block's id adds "^activities", which is the value showHideActivities
                    // receives.
                    htmlDoc.Append("id='" + thisLocation + "' ");
                    htmlDoc.Append("name='locationButton' ");
                    htmlDoc.Append("onclick='showHideActivities(\"" + thisLocation + "^activities\")' ");
                    htmlDoc.Append("value='" + thisLocation + "'/>");
                    htmlDoc.Append("<br/>");

                    htmlDoc.Append("<div ");
                    htmlDoc.Append("id='" + thisLocation + "^activities' ");
                    htmlDoc.Append("name='locationButtons' ");
                    htmlDoc.Append("style='display:none;'>");

                    // Second pass over the same list. It emits buttons only for activities that
                    // are active, using the same test as the first pass.
                    foreach (string thisActivity in xmlActivities)
                    {
                        if (xmlParser.XmlIsActivityActive(thisActivity, thisLocation))
                        {
                            htmlDoc.Append("<input type='button' class='b' ");
                            // The id and the selectActivity argument use the "location^activity"
                            // form that Remote_Load splits when currentRemote holds such a value.
                            htmlDoc.Append("id='" + thisLocation + "^" + thisActivity + "' ");
                            htmlDoc.Append("name='activityButton' ");
                            htmlDoc.Append("onclick='javascript:selectActivity(\"" + thisLocation + "^" + thisActivity + "\")' ");
                            htmlDoc.Append("value='" + thisActivity + "'/>");
                            htmlDoc.Append("<br/>");
                        }
                    }

                    htmlDoc.Append("</div>");
                }
            }


            htmlDoc.Append("</center>");
        }

        /// <summary>
        /// Lays out one activity. It reads the background size, opens a positioned container,
        /// writes each top-level button through LoadButton, and then finishes the activity's script
        /// and stores it under currentRemote.
        /// </summary>
        private void LoadRemote(string location, string activity)
        {
            string theLocationScripts = "";

            // This context has to be set before the background and scaling lookups and before
            // LoadButton runs, because those calls read it from the parser.
            xmlParser.LocationName = location;
            xmlParser.ActivityName = activity;

            string activityBackground = xmlParser.XmlGetActivityBackground();
            bool scaleForIpad = xmlParser.XmlGetIpadScaling();

            // The size string has the form "width:height", and "" means the image was not found.
            // For example "640:960" gives 640 by 960, while "" falls back to 320 by 480.
            string backgroundSize = DeviceLayout.instance.GetImageSizeFromZip("backgrounds", activityBackground);
            bgWidth = backgroundSize != "" ? Convert.ToInt32(backgroundSize.Split(':')[0]) : 320;
            bgHeight = backgroundSize != "" ? Convert.ToInt32(backgroundSize.Split(':')[1]) : 480;
            // Baseline for the check after the buttons. LoadButton only ever raises bgHeight.
            originalBgHeight = bgHeight;

            // A full-size table with a vertically centred cell centres the fixed-size remote in
            // the browser window.
            htmlDoc.Append("<table style='width:100%;height:100%;' cellpadding='0' cellspacing='0'><tr><td style='vertical-align:middle'><center>");

            htmlDoc.Append("<div id='" + WebUtility.HtmlEncode(location + "^" + activity) + "' ");
            htmlDoc.Append("style='");
            htmlDoc.Append("position:relative;");
            htmlDoc.Append("width:" + bgWidth.ToString() + ";");
            htmlDoc.Append("height:" + bgHeight.ToString() + ";");
            htmlDoc.Append("background-image:url(\"getimage?backgrounds/" + activityBackground.Replace("%", "%25").Replace("&", "%26").Replace("?", "%3F").Replace("+", "%2B").Replace("^", "%5E").Replace("#", "%23") + "\");");
            htmlDoc.Append("background-repeat:no-repeat;");
            htmlDoc.Append("background-size:100% 100%;' "); //for removing black lines
            htmlDoc.Append(">");
            // With iPad scaling, the viewport written in the head is replaced by one sized to the
            // background that allows zooming.
            if (scaleForIpad)
            {
                htmlDoc.Append("<script>");
                htmlDoc.Append("var viewport = document.querySelector('meta[name=viewport]');");
                htmlDoc.Append("viewport.setAttribute('content', 'initial-scale=1.0,minimum-scale=0.1,width=" + bgWidth.ToString() + ",height=" + bgHeight.ToString() + ",user-scalable=1');");
                htmlDoc.Append("</script>");
            }

            ArrayList ActivityButtons = xmlParser.XmlLoadActivityButtons(location, activity);
            // Buttons are visited from the last list entry to the first, so later entries are
            // written earlier in the HTML.
            for (int buttonCount = ActivityButtons.Count - 1; buttonCount >= 0; buttonCount--)
            {
                string[] thisButton = (string[])ActivityButtons[buttonCount];
                // Only buttons whose element 29 is empty are laid out here. Others are not written
                // at this level.
                if (thisButton[29] == "")
                {
                    // The script string is passed by reference so that every button, including
                    // group members reached through recursion, appends its handlers to one shared
                    // script.
                    LoadButton(thisButton, location, activity, ref theLocationScripts);
                }
            }
            htmlDoc.Append("</div>");

            htmlDoc.Append("</center></td></tr></table>");


            // True when some button reaches below the background. For example, with a 480-pixel
            // background and a button at top 450 with height 60, bgHeight becomes 510, and _f0
            // calls adjustHeight with the container id and 510.
            if (bgHeight > originalBgHeight)
            {
                theLocationScripts += "function _f0(){adjustHeight('" + jsString(location + "^" + activity) + "'," + bgHeight.ToString() + ");}\n";

                htmlDoc.Append("<script>_f0();/*viewStack.push(\"" + jsString(location + "^" + activity) + "\");*/</script>");
            }

            // Short helper names called by the handlers LoadButton generates. Function
            // declarations are hoisted in JavaScript, so defining these after the per-button
            // functions in the same script still works.
            theLocationScripts += "function _f1(na){selectActivity(na);}\n";
            theLocationScripts += "function _f2(u){launchUrl(u);}\n";
            theLocationScripts += "function _f3(){stopRepeater();}\n";
            theLocationScripts += "function _f4(ca){pushViewStack(ca);}\n";
            theLocationScripts += "function _f5(){startLongPressGoBack();}\n";
            theLocationScripts += "function _f6(){cancelLongPressGoBack();}\n";

            // Bound to touchmove on mobile pages. The button is animated up and, on mobile,
            // cancelCommand is also called.
            theLocationScripts += "function _f7(releasebutton){animateButtonUp(releasebutton);" + (isMobile ? "cancelCommand();" : "return;") + "}\n";

            // Press sender. When ispr is truthy it sets didExecutePress. On mobile it also sets
            // shouldRepeat and delays the send by 100 ms, keeping the timer in commandTimeout.
            theLocationScripts += "function _f8(cmd,type,fb,int,button,buttonname,ispr){if(ispr){didExecutePress=true;};" + (isMobile ? "shouldRepeat=true;commandTimeout=window.setTimeout(function(){" : "") + "sendButtonCommandHTTP(cmd,type,fb,int,button,buttonname,ispr);" + (isMobile ? "},100);" : "") + "}\n";


            // Release sender. A release flagged ispr is dropped unless a flagged press set
            // didExecutePress, and a release that goes through clears that flag. On mobile the
            // send and the animation wait 100 ms and the timer is kept in releaseCommandTimeout.
            theLocationScripts += "function _f9(cmd,type,fb,int,button,buttonname,ispr,releasebutton){if(ispr && !didExecutePress){return;}else{didExecutePress=false;};" + (isMobile ? "releaseCommandTimeout=window.setTimeout(function(){" : "") + "sendButtonCommandHTTP(cmd,type,fb,int,button,buttonname,ispr);animateButtonUp(releasebutton);" + (isMobile ? "},100);" : "") + "}\n";
            
            theLocationScripts += "function _null(){return;}\n";

            // Globals for the client. hostAddress and currentRemote go through jsString, while the
            // IP and MAC values are inserted directly, since they are made of digits, dots or hex
            // characters.
            theLocationScripts += "hostAddress='" + jsString(hostAddress) + "';\n";
            theLocationScripts += "ipAddress='" + getIpAddress() + "';\n";
            theLocationScripts += "grabberRequresMACAddress=" + (global::TouchControl.Properties.Settings.Default.GrabberRequresMACAddress ? "true" : "false") + ";\n";
            theLocationScripts += "macAddress='" + getMacAddress() + "';\n";
            theLocationScripts += "isMobile=" + (isMobile ? "true" : "false") + ";\n";
            theLocationScripts += "currentRemote='" + jsString(currentRemote) + "';\n";

            // ListDictionary.Add throws on a duplicate key, so the old script for this remote is
            // removed first and the newest generation replaces it.
            if (DeviceConfig.instance.webRemoteScripts.Contains(currentRemote))
                DeviceConfig.instance.webRemoteScripts.Remove(currentRemote);

            DeviceConfig.instance.webRemoteScripts.Add(currentRemote, theLocationScripts);

        }

        /// <summary>
        /// Writes one button. Element 13 and element 0 together identify it in every parser lookup.
        /// Markup goes to htmlDoc, and handler functions are appended to thisWebRemoteScript. Group
        /// buttons call this method again for each member.
        /// </summary>
        private void LoadButton(string[] button, string location, string activity, ref string thisWebRemoteScript)
        {
            // Identifies the button to the command senders. A press macro that names another
            // device and button replaces this value further down.
            string buttonid = button[13] + "^" + button[0];

            // Turns both parts into characters usable in a JavaScript function name: punctuation
            // becomes letter codes and spaces, backticks and parentheses are dropped, then the
            // parts are joined with "_". For example "TV 1" and "Vol+" give "TV1_Volpls", so the
            // handlers are _TV1_Volpls_1 and _TV1_Volpls_2.
            string id = button[13].Replace("\\n", "lf").Replace("\\r", "cr").Replace("\\t", "tab").Replace(" ", "").Replace("+", "pls").Replace("-", "min").Replace("=", "eq").Replace(".", "dot").Replace("*", "ast").Replace("#", "pnd").Replace("@", "at").Replace("!", "ex").Replace("~", "tld").Replace("&", "amp").Replace("%", "pct").Replace("'", "tic").Replace("/", "slsh").Replace("/", "bslsh").Replace("?", "qu").Replace(">", "gt").Replace("<", "lt").Replace(",", "cma").Replace(";", "semi").Replace(":", "col").Replace("[", "sql").Replace("]", "sqr").Replace("{", "cbl").Replace("}", "cbr").Replace("|", "pip").Replace("`", "").Replace("\"", "qot").Replace("(","").Replace(")","") + "_" + button[0].Replace("\\n", "lf").Replace("\\r", "cr").Replace("\\t", "tab").Replace(" ", "").Replace("+", "pls").Replace("-", "min").Replace("=", "eq").Replace(".", "dot").Replace("*", "ast").Replace("#", "pnd").Replace("@", "at").Replace("!", "ex").Replace("~", "tld").Replace("&", "amp").Replace("%", "pct").Replace("'", "tic").Replace("/", "slsh").Replace("/", "bslsh").Replace("?", "qu").Replace(">", "gt").Replace("<", "lt").Replace(",", "cma").Replace(";", "semi").Replace(":", "col").Replace("[", "sql").Replace("]", "sqr").Replace("{", "cbl").Replace("}", "cbr").Replace("|", "pip").Replace("`", "").Replace("\"", "qot").Replace("(", "").Replace(")", "");
            
            // An exception while writing this button shows a message box and leaves this method.
            // Markup already appended stays in htmlDoc, and LoadRemote's loop continues with the
            // next button.
            try
            {
                // Buttons of type "slide" produce no output at all.
                if (button[1].ToLower() != "slide")
                {
                    // Types starting with "web" embed their learned code, either as an iframe URL
                    // or as inline HTML.
                    if (button[1].ToLower().StartsWith("web"))
                    {
                        // Stored "\n" and "\r" escape pairs become real line breaks before any
                        // further processing.
                        string sourceCode = DeviceConfig.instance.xmlParser.XmlGetLearnedCode(button[13], button[0]).Replace("\\n", "\n").Replace("\\r", "\r");
                        if (sourceCode.Contains("%%"))
                        {
                            if (!hostAddress.Contains(getIpAddress()))
                            {
                                string[] sourceCodeSplit = sourceCode.Split(new string[] { "%%" }, StringSplitOptions.None);
                                if (sourceCodeSplit.Length > 2)
                                {
                                    if (hostAddress.Contains(":"))
                                        sourceCode = sourceCodeSplit[0] + hostAddress.Split(':')[0] + sourceCodeSplit[2];
                                    else
                                        sourceCode = sourceCodeSplit[0] + hostAddress + sourceCodeSplit[2];
                                }
                            }
                            else sourceCode = sourceCode.Replace("%%", "");
                        }

                        // The grabber placeholder becomes a URL on the address the browser used.
                        // When the MAC setting is on, it gets an id query holding the base64 of
                        // getMacAddress.
                        sourceCode = sourceCode.Replace("%touchcontrolserver/grabber%", "http://" + hostAddress + "/touchcontrol/grabber" + (global::TouchControl.Properties.Settings.Default.GrabberRequresMACAddress ? "?id=" +(DeviceConfig.instance.xmlParser.base64Encode(getMacAddress())) : ""));

                        // With local echo enabled and its form open, grabber sources are written
                        // to that form.
                        if (sourceCode.ToLower().Contains("/grabber") && global::TouchControl.Properties.Settings.Default.LocalEcho && DeviceConfig.instance.localEchoForm != null)
                            DeviceConfig.instance.localEchoForm.WriteString("[WebRemote:grabberSource]" + sourceCode);

                        // Quoted relative "images/" paths are rewritten so the browser requests
                        // them through getimage, like every other image on the page.
                        if (sourceCode.Contains("\"images/"))
                            sourceCode = sourceCode.Replace("\"images/", "\"getimage?images/");
                        if (sourceCode.Contains("'images/"))
                            sourceCode = sourceCode.Replace("'images/", "'getimage?images/");

                        // Code starting with "<" is written inline inside a div, and anything else
                        // becomes an iframe src. Both take element 10 as a background image,
                        // escaped as in Init.
                        if (!sourceCode.StartsWith("<"))
                            htmlDoc.Append("<iframe class='h' id='" + buttonid + "' frameborder='0' src='" + sourceCode + "' scrolling='auto' style='background-image:url(\"getimage?" + button[10].Replace("%", "%25").Replace("&", "%26").Replace("?", "%3F").Replace("+", "%2B").Replace("^", "%5E").Replace("#", "%23") + "\");");
                        else
                            htmlDoc.Append("<div class='h' id='" + buttonid + "' style='background-image:url(\"getimage?" + button[10].Replace("%", "%25").Replace("&", "%26").Replace("?", "%3F").Replace("+", "%2B").Replace("^", "%5E").Replace("#", "%23") + "\");");

                        try
                        {
                            // Element 3 can carry "!" characters, which are removed before
                            // parsing, so "!120" gives 120. A value that does not parse falls back
                            // to 0.
                            htmlDoc.Append("top:" + Convert.ToInt32(button[3].Replace("!", "")).ToString() + ";");
                        }
                        catch { htmlDoc.Append("top:0;"); }

                        try
                        {
                            htmlDoc.Append("left:" + Convert.ToInt32(button[4]).ToString() + ";");
                        }
                        catch { htmlDoc.Append("left:0;"); }

                        try
                        {
                            // Width and height are inserted as given, with no numeric check.
                            htmlDoc.Append("width:" + button[14] + ";");
                        }
                        catch { htmlDoc.Append("width:40;"); }

                        try
                        {
                            htmlDoc.Append("height:" + button[15] + ";");
                        }
                        catch { htmlDoc.Append("height:40;"); }

                        htmlDoc.Append("'>");
                        // Closes whichever element was opened above, putting fallback text inside
                        // an iframe and the inline HTML inside a div.
                        if (!sourceCode.StartsWith("<"))
                            htmlDoc.Append("iFrame not supported in this browser</iframe>");
                        else htmlDoc.Append(sourceCode + "</div>");
                    }
                    else if (button[4] != "")
                    {
                        // Every other type is written only when element 4, the left position, is
                        // non-empty. It gets an outer span that carries position, size, colour,
                        // image and rotation.
                        htmlDoc.Append("<span ");
                        // Class d is for enabled buttons with an image, c for disabled buttons,
                        // and e for enabled buttons without an image. Disabled means element 5
                        // contains "disabled".
                        if (!button[5].Contains("disabled") && button[10] != "")
                        {
                            htmlDoc.Append("class='d' ");
                        }
                        else if (button[5].Contains("disabled"))
                        {
                            htmlDoc.Append("class='c' ");
                        }
                        else
                        {
                            htmlDoc.Append("class='e' ");
                        }
                        htmlDoc.Append("style='");
                        // Only enabled buttons without an image get element 9 as a solid
                        // background colour.
                        if (!button[5].Contains("disabled") && button[10] == "")
                        {
                            htmlDoc.Append("background-color:" + button[9] + ";");
                        }
                        try
                        {
                            htmlDoc.Append("top:" + Convert.ToInt32(button[3].Replace("!", "")).ToString() + ";");
                        }
                        catch { htmlDoc.Append("top:0;"); }

                        try
                        {
                            htmlDoc.Append("left:" + Convert.ToInt32(button[4]).ToString() + ";");
                        }
                        catch { htmlDoc.Append("left:0;"); }

                        try
                        {
                            htmlDoc.Append("width:" + button[14] + ";");
                        }
                        catch { htmlDoc.Append("width:40;"); }

                        try
                        {
                            htmlDoc.Append("height:" + button[15] + ";");
                        }
                        catch { htmlDoc.Append("height:40;"); }

                        // Unlike the guarded style values above, these conversions are not caught
                        // locally. Non-numeric top or height values end in the method's outer
                        // catch. Otherwise bgHeight rises to the button's bottom edge, as in the
                        // 450 plus 60 example in LoadRemote.
                        if (Convert.ToInt32(button[3].Replace("!", "")) + Convert.ToInt32(button[15]) > bgHeight)
                            bgHeight = Convert.ToInt32(button[3].Replace("!", "")) + Convert.ToInt32(button[15]);

                        if (!button[5].Contains("disabled") && button[10] != "")
                        {
                            htmlDoc.Append("background-image:url(\"getimage?" + button[10].Replace("%", "%25").Replace("&", "%26").Replace("?", "%3F").Replace("+", "%2B").Replace("^", "%5E").Replace("#", "%23") + "\");");
                        }

                        // Element 16 is a rotation in degrees, and "0" means no rotation. The
                        // property is written in three prefixed forms so different browsers honour
                        // it.
                        if (button[16] != "0")
                        {
                            string rotate = button[16];
                            htmlDoc.Append("transform: rotate(" + rotate + "deg);");
                            htmlDoc.Append("-moz-transform: rotate(" + rotate + "deg);");
                            htmlDoc.Append("-webkit-transform: rotate(" + rotate + "deg);");
                        }
                        htmlDoc.Append("'>");


                        // Non-group buttons get an inner control. Groups recurse into their member
                        // buttons instead.
                        if (button[1].ToLower() != "group")
                        {

                            // The text "[<html>]" marks a button whose content is HTML. It becomes
                            // a button element filled with XmlGetButtonHtmlText further down,
                            // while any other text becomes an input whose value is the label.
                            string labeltext = DeviceConfig.instance.xmlParser.XmlGetButtonText(button[13], button[0]);

                            if (labeltext == "[<html>]") htmlDoc.Append("<button class='f' ");
                            else htmlDoc.Append("<input type='button' class='f' ");
                            // The inner control's id is element 0 alone, unlike the "device^name"
                            // buttonid.
                            htmlDoc.Append("id='" + button[0] + "' ");
                            htmlDoc.Append("name='remoteButton' ");

                            htmlDoc.Append("style='");

                            if (button[1].ToLower() == "label")
                            {
                                htmlDoc.Append("cursor:auto; ");
                            }

                            // Named sizes map to fixed numbers, for example "large" to 21. Any
                            // other value, such as "18", is used unchanged.
                            string buttonFontSize = button[6];

                            switch (buttonFontSize)
                            {
                                case "small":
                                    buttonFontSize = "10";
                                    break;
                                case "medium":
                                    buttonFontSize = "14";
                                    break;
                                case "large":
                                    buttonFontSize = "21";
                                    break;
                                case "x-large":
                                    buttonFontSize = "28";
                                    break;
                                case "xx-large":
                                    buttonFontSize = "36";
                                    break;
                                default:
                                    break;
                            }
                            htmlDoc.Append("font-size:" + buttonFontSize + ";");

                            htmlDoc.Append("color:" + button[7] + ";");


                            if (button[10] != null && button[10] != "" && !button[5].Contains("disabled"))
                            {
                                string AppDataFolder = global::TouchControl.Properties.Settings.Default.ConfigDataPath;
                                AppDataFolder = AppDataFolder.EndsWith("\\") ? AppDataFolder : AppDataFolder + "\\";
                            }

                            // For an input this opens the value attribute, and the quote written
                            // after the text closes it. For the HTML form no value attribute is
                            // opened, so that same quote closes the style attribute.
                            if (labeltext != "[<html>]") htmlDoc.Append("' value='");

                            // Labels show their learned code. Other buttons show their label text,
                            // or element 0 when the label is empty. "|" separates lines, so
                            // "Vol|Up" shows as "Vol", a line break, then "Up".
                            string onText = "";
                            if (button[1].ToLower() == "label")
                            {
                                onText = DeviceConfig.instance.xmlParser.XmlGetLearnedCode(button[13], button[0]).Replace("\\n", "\n").Replace("\\r", "\r");
                            }
                            else if (labeltext != "[<html>]")
                            {
                                if (labeltext != "")
                                {
                                    if (labeltext.IndexOf("|") >= 0)
                                    {
                                        string[] lines = labeltext.Split(new string[] { "|" }, StringSplitOptions.None);
                                        for (int i = 0; i < lines.Length; i++)
                                        {
                                            onText += lines.GetValue(i);
                                            if (i < lines.Length - 1)
                                                onText += "\n";
                                        }
                                    }
                                    else onText = labeltext.Replace("\\n", "\n").Replace("\\r", "\n");
                                }
                                else if (button[0].IndexOf("|") >= 0)
                                {
                                    string[] lines = button[0].Split(new string[] { "|" }, StringSplitOptions.None);
                                    for (int i = 0; i < lines.Length; i++)
                                    {
                                        onText += lines.GetValue(i);
                                        if (i < lines.Length - 1)
                                            onText += "\n";
                                    }
                                }
                                else onText = button[0].Replace("\\n", "\n").Replace("\\r", "\n");
                            }

                            // The text is shown only when element 5 contains "on". When it
                            // contains "off" and element 28 is "true", the text goes into a title
                            // tooltip instead.
                            if (button[5].Contains("on"))
                                htmlDoc.Append(onText);
                            htmlDoc.Append("' ");

                            if (button[5].Contains("off") && button[28].ToLower() == "true") htmlDoc.Append("title='" + onText + "' ");

                            string webLink = "";
                            bool isWebLinkMacro = false;
                            string onPress = "";
                            string onPress_string = "";
                            string onPress_device = "";
                            string onPress_button = "";
                            string onPressIsLearned = "";
                            string testReleaseButton = "";
                            string webLinkIsPopup = "";
                            string webLinkPopupLocation = "";
                            string webLinkPopupActivity = "";
                            string onRelease = "";
                            string onRelease_string = "";
                            string onRelease_device = "";
                            string onRelease_button = "";
                            string onReleaseIsLearned = "";
                            bool shouldNotRepeat = false;
                            bool isScript = false;
                            string preScript = "";
                            string setupScript = "";
                            string postScript = "";
                            string script = "";
                            // Types containing "+", "#" or "!" take their repeat value from
                            // element 19, and all others use 0.25. The value is inserted unquoted
                            // into the _f8 and _f9 calls, so it has to be numeric JavaScript.
                            string repeatCount = button[1].Contains("+") || button[1].Contains("#") || button[1].Contains("!") ? button[19] : "0.25";
                            string releaseCount = "";
                            // "#" marks a script type and "!" a type that does not repeat. For
                            // either one, the release handlers do not call stopRepeater.
                            string onActionType = button[1].ToLower();
                            if (onActionType.Contains("#"))
                            {
                                isScript = true;
                            }
                            else if (onActionType.Contains("!"))
                            {
                                shouldNotRepeat = true;
                            }

                            // The button's own pre, main and post scripts are wrapped in tags,
                            // joined, base64-encoded and put after a "[:]" marker. This suffix is
                            // appended to the command strings built below.
                            preScript = xmlParser.XmlGetButtonPreScript(button[13], button[0]);
                            setupScript = xmlParser.XmlGetButtonScript(button[13], button[0]);
                            postScript = xmlParser.XmlGetButtonPostScript(button[13], button[0]);
                            if (preScript != "" || setupScript != "" || postScript != "")
                            {
                                if (preScript != "") preScript = "<prescript>" + preScript + "</prescript>";
                                if (setupScript != "") setupScript = "<script>" + setupScript + "</script>";
                                if (postScript != "") postScript = "<postscript>" + postScript + "</postscript>";
                                script = "[:]" + xmlParser.base64Encode(preScript + setupScript + postScript);
                            }

                            // Links drop the [bg] and [pop] markers. A "location^activity" target
                            // pushes the current remote onto the view stack and selects the
                            // target, and "[go back]" selects the popped entry. Any other value
                            // gets no handler.
                            if (onActionType.ToLower().StartsWith("link"))
                            {
                                webLink = button[11];
                                webLink = webLink.Replace("[bg]", "");
                                webLink = webLink.Replace("[pop]", "");
                                if (webLink.Contains("^"))
                                {
                                    htmlDoc.Append("onclick='javascript:_f4(\"" + jsString(currentRemote) + "\");_f1(\"" + webLink + "\");' ");
                                }
                                else if (webLink.ToLower() == "[go back]")
                                {
                                    htmlDoc.Append("onclick='javascript:_f1(popViewStack());' ");
                                }
                            }
                            else if (onActionType.ToLower().StartsWith("url"))
                            {
                                // URL buttons pass their learned code to _f2 when pressed.
                                string theWebUrl = DeviceConfig.instance.xmlParser.XmlGetLearnedCode(button[13], button[0]);
                                htmlDoc.Append((isMobile ? "ontouchstart" : "onmousedown") + "='javascript:_f2(\"" + theWebUrl + "\");' ");
                            }
                            else if (onActionType.ToLower().StartsWith("ir") || onActionType.ToLower().StartsWith("cmd") || onActionType.ToLower().StartsWith("ahk") || onActionType.ToLower().StartsWith("script") || onActionType.ToLower().StartsWith("http") || onActionType.ToLower().StartsWith("et") || onActionType.ToLower().StartsWith("gc") || onActionType.ToLower().StartsWith("mac"))
                            {
                                // The types handled from here on share one press and release
                                // scheme. Single quotes in the learned code are escaped as "\'".
                                webLink = DeviceConfig.instance.xmlParser.XmlGetLearnedCode(button[13], button[0]).Replace("'", "\\'");

                                // The learned code with these escape sequences stripped, then
                                // trimmed. It only decides whether a type sends a base64 payload
                                // or the text "[null]".
                                string macroBufferCommands = webLink.Replace("\\//", "").Replace("\\/n","").Replace("\\/r","").Replace("\\/rn","").Trim();

                                // "irc2" has to be tested before "ir", since it also starts with
                                // "ir". It encodes element 11 instead of the learned code. Most
                                // command strings look like "type:ProductVersion:payload" followed
                                // by any "[:]" script suffix.
                                if (onActionType.ToLower().StartsWith("irc2"))
                                {
                                    webLink = onActionType + ":" + System.Windows.Forms.Application.ProductVersion + ":" + xmlParser.base64Encode(button[11]) + script;
                                }
                                else if (onActionType.ToLower().StartsWith("ir"))
                                {
                                    webLink = onActionType + ":" + System.Windows.Forms.Application.ProductVersion + ":" + (macroBufferCommands != "" ? xmlParser.base64Encode(webLink) : "[null]") + script;
                                }
                                else if (onActionType.ToLower().StartsWith("cmd"))
                                {
                                    webLink = onActionType + ":" + System.Windows.Forms.Application.ProductVersion + ":" + (macroBufferCommands != "" ? xmlParser.base64Encode(webLink) : "[null]") + script;
                                }
                                else if (onActionType.ToLower().StartsWith("ahk"))
                                {
                                    webLink = onActionType + ":" + System.Windows.Forms.Application.ProductVersion + ":" + (macroBufferCommands != "" ? xmlParser.base64Encode(webLink) : "[null]") + script;
                                }
                                else if (onActionType.ToLower().StartsWith("script"))
                                {
                                    // Script buttons send no payload, only "[null]" and their
                                    // script suffix.
                                    webLink = onActionType + ":" + System.Windows.Forms.Application.ProductVersion + ":[null]" + script;
                                }
                                else if (onActionType.ToLower().StartsWith("http"))
                                {
                                    string properties = xmlParser.XmlGetButtonProps(xmlParser.ActivityName, xmlParser.LocationName, button[13], button[0]);

                                    string requestUri = xmlParser.XmlGetButtonHttpRequestCommand(button[13], button[0]).TrimStart('/');
                                    string method = xmlParser.XmlGetButtonHttpMethod(button[13], button[0]);
                                    string httpCommand = "";
                                    string protocol_prefix = "http";

                                    if (method.EndsWith("$"))
                                    {
                                        protocol_prefix = "https";
                                    }

                                    if (requestUri != "")
                                        httpCommand = method.Replace("$", "")
                                            + ":" + protocol_prefix + "://" + xmlParser.XmlGetButtonHttpHost(button[13], button[0]) + ":" + xmlParser.XmlGetButtonHttpPort(button[13], button[0]) + "/" + requestUri + (properties != "" ? "<properties>" + properties + "</properties>" : "");

                                    webLink = onActionType + ":" + System.Windows.Forms.Application.ProductVersion + ":" + (macroBufferCommands != "" ? xmlParser.base64Encode(httpCommand) : "[null]") + script;
                                }
                                else if (onActionType.ToLower().StartsWith("et"))
                                {
                                    // A non-empty element 21 takes host and port from the button.
                                    // Otherwise they come from entries 1 and 2 of the default
                                    // event server.
                                    string url = button[21] != "" ? xmlParser.XmlGetButtonRemoteHost(button[13], button[0]) : xmlParser.XmlGetDefaultIPServerForType("event")[1];
                                    string port = button[21] != "" ? xmlParser.XmlGetButtonRemotePort(button[13], button[0]) : xmlParser.XmlGetDefaultIPServerForType("event")[2];

                                    string host = xmlParser.XmlGetButtonRemoteHostName(button[13], button[0]);
                                    string protocol = "TCP";
                                    if (host != null || host != "")
                                        protocol = xmlParser.XmlGetIPServerProtocol("event", host).ToUpper();

                                    // Prefixes the learned code with the target. For example host
                                    // "h", port 9000 and code "X" give "h:9000:X", or
                                    // "UDP%h:9000:X" when the protocol is UDP.
                                    webLink = (protocol.ToLower() == "udp" ? "UDP%" : "") + url + ":" + port + ":" + webLink;
                                    
                                    webLink = onActionType + ":" + System.Windows.Forms.Application.ProductVersion + ":" + (macroBufferCommands != "" ? xmlParser.base64Encode(webLink) : "[null]") + script;
                                }
                                else if (onActionType.ToLower().StartsWith("gc"))
                                {
                                    // Uses the same host and port rule as the et type, but with
                                    // the default "gc" server. The result carries no type or
                                    // version prefix: it is only the base64 payload plus the
                                    // script suffix.
                                    string url = button[21] != "" ? xmlParser.XmlGetButtonGCHost(button[13], button[0]) : xmlParser.XmlGetDefaultIPServerForType("gc")[1];
                                    string port = button[21] != "" ? xmlParser.XmlGetButtonGCPort(button[13], button[0]) : xmlParser.XmlGetDefaultIPServerForType("gc")[2];

                                    webLink = url + ":" + port + ":" + webLink;

                                    webLink = (macroBufferCommands != "" ? xmlParser.base64Encode(webLink) : "[null]") + script;
                                }
                                else if (onActionType.ToLower().StartsWith("mac"))
                                {
                                    // Macros come in three forms. A full {macrostart} macro is
                                    // expanded in one step, a {press}...{prend} macro is split
                                    // into separate press and release parts, and anything else is
                                    // base64-encoded as it stands.
                                    if (webLink.ToLower().Contains("{macrostart}"))
                                    {
                                        webLink = DeviceConfig.instance.xmlParser.parseMacro(xmlParser.ActivityName, xmlParser.LocationName, button[0], button[13], webLink, true, false, false);
                                        // When the expanded macro contains "[link]", the text
                                        // after it, without [bg] and [pop], names a
                                        // "location^activity" that the press handler opens after
                                        // sending.
                                        if (webLink.Contains("[link]"))
                                        {
                                            webLinkIsPopup = webLink.Substring(webLink.IndexOf("[link]") + 6).Replace("[bg]", "").Replace("[pop]", "");

                                            if (webLinkIsPopup.Contains("^"))
                                            {
                                                webLinkPopupLocation = webLinkIsPopup.Split('^')[0];
                                                webLinkPopupActivity = webLinkIsPopup.Split('^')[1];
                                            }
                                        }
                                    }
                                    else if (webLink.ToLower().Contains("{press}") && webLink.ToLower().Contains("{prend}"))
                                    {
                                        isWebLinkMacro = true;
                                        // The code expects "{release}" between the markers. For
                                        // example "{press}A{release}B{prend}" gives the press part
                                        // "{macrostart}A{macroend}" and, further down, the release
                                        // part "{macrostart}B{macroend}". Each part is expanded on
                                        // its own.
                                        string onPressCommand = webLink.Substring(0, webLink.IndexOf("{release}") + 9).Replace("{press}", "{macrostart}").Replace("{release}", "{macroend}");

                                        onPress = DeviceConfig.instance.xmlParser.parseMacro(xmlParser.ActivityName, xmlParser.LocationName, button[0], button[13], onPressCommand, false, false, false);
                                        onPress_button = "";
                                        onPress_device = "";

                                        string onPressAdditionalProps = "";

                                        // The properties block is split on "[~]" into
                                        // "key[~~]value" entries. The repeat, name and device keys
                                        // are taken out and the rest are kept. For example
                                        // "__TC__buttonRepeat[~~]0.5[~]x[~~]1" sets repeatCount to
                                        // "0.5" and keeps "x[~~]1[~]".
                                        if (onPress.Contains("<properties>") && onPress.Contains("__TC__buttonRepeat"))
                                        {
                                            string[] whead = new string[] { "<properties>" };
                                            string[] wtop = new string[] { "[~]" };
                                            string[] wbot = new string[] { "[~~]" };
                                            foreach (string n in onPress.Split(whead, StringSplitOptions.None)[1].Replace("</properties>", "").Split(wtop, StringSplitOptions.None))
                                            {
                                                if (n.Split(wbot, StringSplitOptions.None)[0].ToLower().Contains("__tc__buttonrepeat"))
                                                    repeatCount = n.Split(wbot, StringSplitOptions.None)[1];
                                                else if (n.Split(wbot, StringSplitOptions.None)[0].ToLower().Contains("__tc__buttonname"))
                                                    onPress_button = n.Split(wbot, StringSplitOptions.None)[1];
                                                else if (n.Split(wbot, StringSplitOptions.None)[0].ToLower().Contains("__tc__buttondevice"))
                                                    onPress_device = n.Split(wbot, StringSplitOptions.None)[1];
                                                else onPressAdditionalProps += n + "[~]";

                                                // Once both name and device are known, the press is
                                                // sent under that button's identity instead of this
                                                // button's.
                                                if (onPress_button != "" && onPress_device != "")
                                                    buttonid = onPress_device + "^" + onPress_button;
                                            }
                                            // A repeat value that is not a decimal number falls
                                            // back to element 19, so the unquoted argument stays
                                            // numeric.
                                            try
                                            {
                                                Convert.ToDecimal(repeatCount);
                                            }
                                            catch
                                            {
                                                repeatCount = button[19];
                                            }
                                            // Rebuilds the press command without the extracted
                                            // keys, and leaves out the properties block when
                                            // nothing else remains.
                                            onPress = onPress.Split(whead, StringSplitOptions.None)[0];
                                            if (onPressAdditionalProps != "")
                                                onPress += "<properties>" + onPressAdditionalProps + "</properties>";
                                        }
                                        // When the referenced button has scripts, each tag
                                        // combines this button's script with the referenced one,
                                        // this button's first, and the result replaces the script
                                        // suffix.
                                        if (onPress_button != "" && onPress_device != "")
                                        {
                                            string pre = xmlParser.XmlGetButtonPreScript(onPress_device, onPress_button);
                                            string setup = xmlParser.XmlGetButtonScript(onPress_device, onPress_button);
                                            string post = xmlParser.XmlGetButtonPostScript(onPress_device, onPress_button);
                                            if (pre != "" || setup != "" || post != "")
                                            {
                                                if (pre != "" || preScript != "") pre = "<prescript>" + preScript.Replace("<prescript>", "").Replace("</prescript>", "") + pre + "</prescript>";
                                                if (setup != "" || setupScript != "") setup = "<script>" + setupScript.Replace("<script>", "").Replace("</script>", "") + setup + "</script>";
                                                if (post != "" || postScript != "") post = "<postscript>" + postScript.Replace("<postscript>", "").Replace("</postscript>", "") + post + "</postscript>";
                                                script = "[:]" + xmlParser.base64Encode(pre + setup + post);
                                            }
                                        }

                                        // A leading "[type]" tag is kept as the press type. "+"
                                        // and "<" in it become flags appended to the action type,
                                        // and "<" also sets the fb argument.
                                        if (onPress.StartsWith("["))
                                        {
                                            string thisOnPressActionType = onPress.Substring(1, onPress.IndexOf("]") - 1);
                                            if (thisOnPressActionType.Contains("+")) onPressIsLearned = "+";
                                            if (thisOnPressActionType.Contains("<")) onPressIsLearned += "<";
                                            onPress_string = thisOnPressActionType;
                                        }


                                        string onReleaseCommand = webLink.Substring(webLink.IndexOf("{release}")).Replace("{release}", "{macrostart}").Replace("{prend}", "{macroend}");

                                        onRelease = DeviceConfig.instance.xmlParser.parseMacro(xmlParser.ActivityName, xmlParser.LocationName, button[0], button[13], onReleaseCommand, false, false, false);
                                        onRelease_button = "";
                                        onRelease_device = "";
                                        string onReleaseAdditionalProps = "";

                                        // Same parsing as for the press part, except that it runs
                                        // only when a button name is present. The release keeps no
                                        // repeat value, and the referenced button goes into
                                        // testReleaseButton.
                                        if (onRelease.Contains("<properties>") && onRelease.Contains("__TC__buttonName"))
                                        {
                                            string[] whead2 = new string[] { "<properties>" };
                                            string[] wtop2 = new string[] { "[~]" };
                                            string[] wbot2 = new string[] { "[~~]" };
                                            foreach (String n in onRelease.Split(whead2, StringSplitOptions.None)[1].Replace("</properties>", "").Split(wtop2, StringSplitOptions.None))
                                            {
                                                if (n.Split(wbot2, StringSplitOptions.None)[0].ToLower().Contains("__tc__buttonname"))
                                                    onRelease_button = n.Split(wbot2, StringSplitOptions.None)[1];
                                                else if (n.Split(wbot2, StringSplitOptions.None)[0].ToLower().Contains("__tc__buttondevice"))
                                                    onRelease_device = n.Split(wbot2, StringSplitOptions.None)[1];
                                                else onReleaseAdditionalProps += n + "[~]";

                                                if (onRelease_button != "" && onRelease_device != "")
                                                    testReleaseButton = onRelease_device + "^" + onRelease_button;
                                            }
                                            onRelease = onRelease.Split(whead2, StringSplitOptions.None)[0];
                                            if (onReleaseAdditionalProps != "")
                                                onRelease += "<properties>" + onReleaseAdditionalProps + "</properties>";
                                        }


                                        // Release scripts come only from the referenced button.
                                        // They are stored in releaseCount, which is used only as
                                        // the suffix of the encoded release command.
                                        if (onRelease_button != "" && onRelease_device != "")
                                        {
                                            string pre = xmlParser.XmlGetButtonPreScript(onRelease_device, onRelease_button);
                                            string setup = xmlParser.XmlGetButtonScript(onRelease_device, onRelease_button);
                                            string post = xmlParser.XmlGetButtonPostScript(onRelease_device, onRelease_button);
                                            if (pre != "" || setup != "" || post != "")
                                            {
                                                if (pre != "") pre = "<prescript>" + pre + "</prescript>";
                                                if (setup != "") setup = "<script>" + setup + "</script>";
                                                if (post != "") post = "<postscript>" + post + "</postscript>";
                                                releaseCount = "[:]" + xmlParser.base64Encode(pre + setup + post);
                                            }
                                        }

                                        // Only "<" is taken from the release tag as a flag.
                                        if (onRelease.StartsWith("["))
                                        {
                                            string thisOnActionType = onRelease.Substring(1, onRelease.IndexOf("]") - 1);
                                            if (thisOnActionType.Contains("<")) onReleaseIsLearned = "<";
                                            onRelease_string = thisOnActionType;
                                        }
                                    }

                                    // Before base64 encoding, "[~]" and "[~~]" become "[_]" and
                                    // "[__]".
                                    if (isWebLinkMacro)
                                    {
                                        onPress = xmlParser.base64Encode(onPress.Replace("[~]", "[_]").Replace("[~~]", "[__]")) + script;
                                        onRelease = xmlParser.base64Encode(onRelease.Replace("[~]", "[_]").Replace("[~~]", "[__]")) + releaseCount;
                                    }
                                    else
                                    {
                                        webLink = xmlParser.base64Encode(webLink.Replace("[~]", "[_]").Replace("[~~]", "[__]")) + script;
                                    }
                                }

                                // Press handler _id_1. For split macros it first routes the
                                // container's mouseup to _id_2, so a release outside the button
                                // still fires. It schedules _f6 after one second and calls _f8
                                // with cmd, type, fb, int, button, buttonname and ispr, where ispr
                                // is "{press}" only for split macros. For popups it then pushes
                                // the view and selects the target.
                                thisWebRemoteScript += "function _" + id + "_1(button){" + (isWebLinkMacro ? "document.getElementById('" + jsString(location + "^" + activity) + "').onmouseup=function(){_" + id + "_2(button);}; " : "") + "window.setTimeout(function(){_f6();},1000);_f8(\"" + (isWebLinkMacro ? onPress : webLink) + "\",\"" + (isWebLinkMacro && onPress_string.Contains("script") ? onPress_string : onActionType.ToLower() + (isWebLinkMacro ? onPressIsLearned : "")) + "\"," + (isWebLinkMacro && onPressIsLearned.Contains("<") ? "true" : onActionType.ToLower().Contains("<") ? "true" : "false") + "," + repeatCount + ",button,\"" + buttonid + "\",\"" + (isWebLinkMacro ? "{press}" : "") + "\");" + (webLinkIsPopup != "" ? "_f4(\"" + jsString(currentRemote) + "\");_f1(\"" + webLinkPopupLocation + "^" + webLinkPopupActivity + "\");" : "") + "}\n";

                                htmlDoc.Append((isMobile ? "ontouchstart" : "onmousedown") + "='javascript:_" + id + "_1(this);' ");
                                if (isWebLinkMacro)
                                {
                                    // Release handler _id_2. It points the container's mouseup
                                    // back at _f6, stops the repeater unless the type contains "!"
                                    // or "#", and calls _f9 with "{release}". Because that value
                                    // is truthy, the release is sent only after a flagged press.
                                    thisWebRemoteScript += "function _" + id + "_2(button){document.getElementById('" + jsString(location + "^" + activity) + "').onmouseup=function(){_f6();}; " + (!shouldNotRepeat && !isScript ? "stopRepeater();" : "") + "_f9(\"" + onRelease + "\",\"" + (isWebLinkMacro && onRelease_string.Contains("script") ? onRelease_string : onActionType.ToLower() + (isWebLinkMacro ? onReleaseIsLearned : "")) + "\"," + (isWebLinkMacro && onReleaseIsLearned.Contains("<") ? "true" : onActionType.ToLower().Contains("<") ? "true" : "false") + "," + repeatCount + ",null,\"" + testReleaseButton + "\",\"{release}\",button);}\n";

                                    htmlDoc.Append((isMobile ? "ontouchend" : "onmouseup") + "='javascript:_" + id + "_2(this);' ");
                                    if (isMobile)
                                    {
                                        // Touch-cancel variant of _id_2. It does not reset the
                                        // container's mouseup.
                                        thisWebRemoteScript += "function _" + id + "_3(button){" + (!shouldNotRepeat && !isScript ? "stopRepeater();" : "") + "_f9(\"" + onRelease + "\",\"" + (isWebLinkMacro && onRelease_string.Contains("script") ? onRelease_string : onActionType.ToLower() + (isWebLinkMacro ? onReleaseIsLearned : "")) + "\"," + (isWebLinkMacro && onReleaseIsLearned.Contains("<") ? "true" : onActionType.ToLower().Contains("<") ? "true" : "false") + "," + repeatCount + ",null,\"" + testReleaseButton + "\",\"{release}\",button);}\n";

                                        htmlDoc.Append("ontouchcancel='javascript:_" + id + "_3(this);' ");
                                    }
                                }
                                else if (!shouldNotRepeat && !isScript)
                                {
                                    // Buttons that are neither split macros nor no-repeat or
                                    // script types stop repeating on release through _f3.
                                    htmlDoc.Append((isMobile ? "ontouchend" : "onmouseup") + "='javascript:_f3();' ");
                                    if (isMobile)
                                    {
                                        htmlDoc.Append("ontouchcancel='_f3();' ");
                                    }
                                }
                                // On mobile, dragging a finger over the button calls _f7.
                                htmlDoc.Append(isMobile ? "ontouchmove='javascript:_f7(this);' " : "");
                            }

                            // An input closes itself, while the HTML form leaves its button
                            // element open for the content written below.
                            if (labeltext != "[<html>]")
                                htmlDoc.Append("/>");
                            else
                                htmlDoc.Append(">");

                            // Element 24 names an icon, which is centred with integer halves. For
                            // example a 100 by 60 button and a "32:32" icon give left 34 and top
                            // 14. A "buttonicons/" prefix is added when it is missing.
                            if (!button[5].Contains("disabled") && button[24] != null && button[24] != "")
                            {
                                string buttonIconSize = DeviceLayout.instance.GetImageSizeFromZip("buttonicons", button[24]);
                                if (buttonIconSize != "")
                                {
                                    int left = (Convert.ToInt32(button[14]) / 2) - (Convert.ToInt32(buttonIconSize.Split(':')[0]) / 2);
                                    int top = (Convert.ToInt32(button[15]) / 2) - (Convert.ToInt32(buttonIconSize.Split(':')[1]) / 2);
                                    htmlDoc.Append("<img src='getimage?" + (!button[24].ToLower().StartsWith("buttonicons/") ? "buttonicons/" : "") + button[24].Replace("%", "%25").Replace("&", "%26").Replace("?", "%3F").Replace("^", "%5E").Replace("#", "%23") + "' class='g' style='top:" + top + ";left:" + left + ";' ");
                                    htmlDoc.Append("/>");
                                }
                            }

                            // Fills the open button element with its stored HTML and closes it.
                            if (labeltext == "[<html>]")
                            {
                                String buttonHtml = DeviceConfig.instance.xmlParser.XmlGetButtonHtmlText(button[13], button[0]);
                                htmlDoc.Append(buttonHtml);
                                htmlDoc.Append("</button>");
                            }
                        }
                        else
                        {
                            // Loads the group's members by this button's buttonid, visits them
                            // from last to first, and writes them inside this group's span while
                            // sharing the same script string.
                            ArrayList GroupButtons = xmlParser.XmlLoadGroupButtons(location, activity, buttonid);
                            for (int buttonCount = GroupButtons.Count - 1; buttonCount >= 0; buttonCount--)
                            {
                                String[] thisButton = (string[])GroupButtons[buttonCount];

                                LoadButton(thisButton, location, activity, ref thisWebRemoteScript);
                            }
                        }

                        htmlDoc.Append("</span>");

                        // Element 17 set to "true" stores this button's element-0 id in
                        // autoExecButton, for the body's onload handler.
                        if (button[17].ToLower() == "true") htmlDoc.Append("<script>autoExecButton='" + button[0] + "';</script>");
                    }
                }

            }
            catch (Exception ex)
            {
                // MessageBox.Show is modal, so the thread building the page waits on the server
                // until the message is dismissed.
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
    }
}
