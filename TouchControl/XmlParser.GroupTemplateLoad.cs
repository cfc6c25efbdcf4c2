/*
 * Builds the button rows for one group in the template document, so callers can place that
 * template into a target group. The result is a list of 39-field string arrays. The first row
 * stands for the group itself and the others for its buttons. The incoming intoGroup text is split
 * on '^' into a device part and a name part. The header row takes both parts, and each child row
 * records the whole text as its parent. Button types and default host or port values come from
 * sibling helpers on the same parser. Any failure shows a message box, and the method then returns
 * null.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;


namespace TouchControl
{
  // Xml parser functions
  partial class XmlParser
  {
    // Load a template group from the template document into a list of button rows
    internal ArrayList XmlLoadGroupTemplate(string group, string intoGroup)
    {

      // Any exception thrown while reading the template ends up in the catch below. That covers a
      // missing required attribute or child node, and an intoGroup value without a '^'. The method
      // then returns null instead of a partial list.
      try
      {
        // If templateXML has no document element, the method skips all parsing and returns null.
        XmlNode Root = this.templateXML.DocumentElement;
        if (Root != null)
        {
          // The group is matched by its name attribute among the direct children of the root
          // element only.
          XmlNode groupNode = Root.SelectSingleNode("group[@name='" + group + "']");
          // An unknown group name also falls through to return null, just as an error does, so
          // callers cannot tell the two cases apart.
          if (groupNode != null)
          {
            //here we get the button items
            ArrayList templates = new ArrayList();
            // The list is read in document order, and position 0 is taken as the group's own
            // definition. A group with no button children makes the header lookup fail and drops
            // into the catch.
            XmlNodeList buttons = groupNode.SelectNodes("button");

            // Add group node. The first is always the group definition button...
            XmlNode buttonNode = buttons[0];
            // XmlGetButtonType is consulted first with the node's device and name. Only an empty
            // answer falls back to the type attribute written in the template.
            string buttonType = XmlGetButtonType(buttonNode.Attributes.GetNamedItem("device").InnerText, buttonNode.Attributes.GetNamedItem("name").InnerText);
            if (buttonType == "")
            {
              buttonType = buttonNode.Attributes.GetNamedItem("type").InnerText;
            }

            // The script value stays null when no script child exists, as opposed to an empty
            // script. Field 2 depends on that difference.
            string script = buttonNode.SelectSingleNode("script")?.InnerText;
            // This is the header row. Field 0 is the part after the first '^' in intoGroup and
            // field 13 is the part before it, so "dev^Room" gives name "Room" and device "dev".
            // Field 2 gives "YES" for a link with a non-blank linkActivity and "N/A" for a label.
            // For client, listen, text, script or group types with a script node, it gives "Yes"
            // or "No" by whether the script is empty. Otherwise it checks the code child, which
            // must then exist. Field 35 marks the row as a template group by appending '!', so
            // "Lights" becomes "Lights!".
            string[] rowData = new string[] {
              intoGroup.Split(new[] { '^' })[1].Replace("'", "'"), // 0 name
              buttonType.ToLower() == "command" ? "CMD" : buttonType.ToUpper(), // 1 type
              buttonType.ToLower() == "link" && buttonNode.Attributes.GetNamedItem("linkActivity").InnerText.Trim() != "" ? "YES" : // 2 ShowCr buttomtype=="link"
                buttonType.ToLower() == "label" ? "N/A" :
                ((buttonType.ToLower().StartsWith("client") || buttonType.ToLower().StartsWith("listen") ||
                  buttonType.ToLower().StartsWith("text") || buttonType.ToLower().StartsWith("script") ||
                  buttonType.ToLower().StartsWith("group")) && script != null ? (script != "" ? "Yes" : "No") :
                  (buttonNode.SelectSingleNode("code").InnerText != "" ? "Yes" : "No")),
              buttonNode.Attributes.GetNamedItem("top").InnerText, // 3 top
              buttonNode.Attributes.GetNamedItem("left").InnerText, // 4 left
              buttonNode.Attributes.GetNamedItem("textPosition").InnerText, //5 textposition
              buttonNode.Attributes.GetNamedItem("textSize").InnerText, //6 TxtSize
              buttonNode.Attributes.GetNamedItem("textColor").InnerText, // 7 color
              (buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("web") && !XmlIsWebViewTapRefreshEnabled(buttonNode.Attributes.GetNamedItem("device").InnerText, buttonNode.Attributes.GetNamedItem("name").InnerText) ? "norefresh" : buttonNode.Attributes.GetNamedItem("delay").InnerText), // 8 rdelay
              buttonNode.Attributes.GetNamedItem("buttonPack").InnerText, // 9 own
              buttonNode.Attributes.GetNamedItem("buttonFile").InnerText, // 10 upPic
              (buttonType.ToLower() == "irc2" ? buttonNode.SelectSingleNode("code").InnerText : buttonNode.Attributes.GetNamedItem("linkActivity").InnerText), // 11 Cmd
              (buttonNode.Attributes.GetNamedItem("repeat") != null ? buttonNode.Attributes.GetNamedItem("repeat").InnerText : ""), // 12
              intoGroup.Split(new[] { '^' })[0], // 13 device
              buttonNode.Attributes.GetNamedItem("width").InnerText, // 14
              buttonNode.Attributes.GetNamedItem("height").InnerText,  // 15
              (buttonNode.Attributes.GetNamedItem("rotation") != null ? // 16
                buttonNode.Attributes.GetNamedItem("rotation").InnerText : "0"),
              (buttonNode.Attributes.GetNamedItem("autoexec") != null ? // 17
                buttonNode.Attributes.GetNamedItem("autoexec").InnerText : "false"),
              (buttonNode.Attributes.GetNamedItem("autoexit") != null ? // 18
                buttonNode.Attributes.GetNamedItem("autoexit").InnerText : "false"),
              (buttonNode.Attributes.GetNamedItem("interval") != null ? // 19
                buttonNode.Attributes.GetNamedItem("interval").InnerText.Replace(',', '.') : "0.1"),
              (buttonNode.Attributes.GetNamedItem("altButtonFile") != null ? // 20
                buttonNode.Attributes.GetNamedItem("altButtonFile").InnerText : ""),
              (buttonNode.Attributes.GetNamedItem("remoteHost") != null ? // 21
               buttonNode.Attributes.GetNamedItem("remoteHost").InnerText :
                 buttonType.ToLower().StartsWith("et") ? XmlGetDefaultIPServerForType("event")[1] :
                 buttonType.ToLower().StartsWith("gc") ? XmlGetDefaultIPServerForType("gc")[1] :
                 buttonType.ToLower().StartsWith("http") ? XmlGetDefaultIPServerForType("request")[1] :
                 buttonType.ToLower().StartsWith("client") ? XmlGetDefaultIPServerForType("fbclient")[1] :
                 buttonType.ToLower().StartsWith("listen") ? XmlGetDefaultIPServerForType("fblistener")[1] :
                 buttonType.ToLower().StartsWith("trans") ? XmlGetDefaultIPServerForType("trans")[1] : ""),
              (buttonNode.Attributes.GetNamedItem("remotePort") != null ? // 22
               buttonNode.Attributes.GetNamedItem("remotePort").InnerText :
                 buttonType.ToLower().StartsWith("et") ? XmlGetDefaultIPServerForType("event")[2] :
                 buttonType.ToLower().StartsWith("gc") ? XmlGetDefaultIPServerForType("gc")[2] :
                 buttonType.ToLower().StartsWith("http") ? XmlGetDefaultIPServerForType("request")[2] :
                 buttonType.ToLower().StartsWith("client") ? XmlGetDefaultIPServerForType("fbclient")[2] :
                 buttonType.ToLower().StartsWith("listen") ? XmlGetDefaultIPServerForType("fblistener")[2] :
                 buttonType.ToLower().StartsWith("trans") ? XmlGetDefaultIPServerForType("trans")[2] : ""),
              "", // 23
              (buttonNode.Attributes.GetNamedItem("icon") != null ? // 24
                buttonNode.Attributes.GetNamedItem("icon").InnerText : ""),
              (buttonNode.SelectSingleNode("properties") != null ? // 25
                buttonNode.SelectSingleNode("properties").InnerText : ""),
              (buttonNode.Attributes.GetNamedItem("autoresume") != null ? // 26
                buttonNode.Attributes.GetNamedItem("autoresume").InnerText : "false"),
              (buttonNode.Attributes.GetNamedItem("index") != null ? // 27
                buttonNode.Attributes.GetNamedItem("index").InnerText : "0"),
              (buttonNode.Attributes.GetNamedItem("touchTip") != null ? // 28
                buttonNode.Attributes.GetNamedItem("touchTip").InnerText : "false"),
              "", //29 parent
              (buttonNode.Attributes.GetNamedItem("visibleInDesigner") != null ? // 30 
                (buttonNode.Attributes.GetNamedItem("visibleInDesigner").InnerText == "" ? "true" : buttonNode.Attributes.GetNamedItem("visibleInDesigner").InnerText) : "true"),
              "0", // 31 hidden
              "0", // 32 locked
              "1", // 33 selected
              "1", // 34 level
              group+"!", // 35 templateGroup
              (buttonNode.Attributes.GetNamedItem("autoappear") != null ? buttonNode.Attributes.GetNamedItem("autoappear").InnerText : "false"), // 36 autoappear
              "false", // 37 reservered
              (buttonNode.Attributes.GetNamedItem("watchHTTPDirect") != null ? buttonNode.Attributes.GetNamedItem("watchHTTPDirect").InnerText : "false") // 38 watchDirect
            };
            // The header row is always added first, so index 0 of the returned list is the group
            // definition.
            templates.Add(rowData);
            // The loop walks backwards and stops before index 0. Buttons A, B, C, D therefore
            // yield rows A(header), D, C, B, and the child rows come out in reverse document
            // order.
            for (int i = buttons.Count - 1; i > 0; i--)
            {
              // The same type resolution as the header repeats here. The fallback uses the
              // template's type attribute when XmlGetButtonType returns an empty string.
              buttonNode = buttons[i];
              buttonType = XmlGetButtonType(buttonNode.Attributes.GetNamedItem("device").InnerText, buttonNode.Attributes.GetNamedItem("name").InnerText);
              if (buttonType == "")
              {
                buttonType = buttonNode.Attributes.GetNamedItem("type").InnerText;
              }
              // The script is re-read per button, so a button without a script node gets null
              // rather than the previous button's text.
              script = buttonNode.SelectSingleNode("script")?.InnerText;
              // Child rows use the same 39-field layout as the header row, with a few differences.
              // The name and device come from the button's own attributes. Field 29 holds the full
              // intoGroup text as the parent, and field 35 is empty. Field 37 carries the donate
              // attribute. Field 8 checks the raw type attribute rather than the resolved type,
              // and yields "norefresh" for web buttons whose tap refresh is disabled. Field 11
              // holds the code text for irc2 buttons and linkActivity for all others. Field 19
              // swaps a comma for a dot, so "0,5" becomes "0.5", and defaults to "0.1".
              rowData = new string[] {
                buttonNode.Attributes.GetNamedItem("name").InnerText.Replace("'", "'"), // 0 name
                (buttonType.ToLower() == "command" ? "CMD" : buttonType.ToUpper()), // 1 type
                (buttonType.ToLower() == "link" && buttonNode.Attributes.GetNamedItem("linkActivity").InnerText.Trim() != "" ? "YES" : // 2 ShowCr buttomtype=="link"
                  (buttonType.ToLower() == "label" ? "N/A" :
                  ((buttonType.ToLower().StartsWith("client") || buttonType.ToLower().StartsWith("listen") ||
                  buttonType.ToLower().StartsWith("text") || buttonType.ToLower().StartsWith("script") ||
                  buttonType.ToLower().StartsWith("group")) && script != null ? (script != "" ? "Yes" : "No") :
                  (buttonNode.SelectSingleNode("code").InnerText != "" ? "Yes" : "No")))),
                buttonNode.Attributes.GetNamedItem("top").InnerText, // 3 top
              buttonNode.Attributes.GetNamedItem("left").InnerText, // 4 left
              buttonNode.Attributes.GetNamedItem("textPosition").InnerText, //5 textposition
              buttonNode.Attributes.GetNamedItem("textSize").InnerText, //6 TxtSize
              buttonNode.Attributes.GetNamedItem("textColor").InnerText, // 7 color
              (buttonNode.Attributes.GetNamedItem("type").InnerText.ToLower().StartsWith("web") && !XmlIsWebViewTapRefreshEnabled(buttonNode.Attributes.GetNamedItem("device").InnerText, buttonNode.Attributes.GetNamedItem("name").InnerText) ? "norefresh" : buttonNode.Attributes.GetNamedItem("delay").InnerText), // 8 rdelay
              buttonNode.Attributes.GetNamedItem("buttonPack").InnerText, // 9 own
              buttonNode.Attributes.GetNamedItem("buttonFile").InnerText, // 10 upPic
              (buttonType.ToLower() == "irc2" ? buttonNode.SelectSingleNode("code").InnerText : buttonNode.Attributes.GetNamedItem("linkActivity").InnerText), // 11 Cmd
              (buttonNode.Attributes.GetNamedItem("repeat") != null ? buttonNode.Attributes.GetNamedItem("repeat").InnerText : ""), // 12
              buttonNode.Attributes.GetNamedItem("device").InnerText, // 13
              buttonNode.Attributes.GetNamedItem("width").InnerText, // 14
              buttonNode.Attributes.GetNamedItem("height").InnerText,  // 15
              (buttonNode.Attributes.GetNamedItem("rotation") != null ? // 16
                buttonNode.Attributes.GetNamedItem("rotation").InnerText : "0"),
              (buttonNode.Attributes.GetNamedItem("autoexec") != null ? // 17
                buttonNode.Attributes.GetNamedItem("autoexec").InnerText : "false"),
              (buttonNode.Attributes.GetNamedItem("autoexit") != null ? // 18
                buttonNode.Attributes.GetNamedItem("autoexit").InnerText : "false"),
              (buttonNode.Attributes.GetNamedItem("interval") != null ? // 19
                buttonNode.Attributes.GetNamedItem("interval").InnerText.Replace(',', '.') : "0.1"),
              (buttonNode.Attributes.GetNamedItem("altButtonFile") != null ? // 20
                buttonNode.Attributes.GetNamedItem("altButtonFile").InnerText : ""),
              (buttonNode.Attributes.GetNamedItem("remoteHost") != null ? // 21
               buttonNode.Attributes.GetNamedItem("remoteHost").InnerText :
                 (buttonType.ToLower().StartsWith("et") ? XmlGetDefaultIPServerForType("event")[1] :
                 (buttonType.ToLower().StartsWith("gc") ? XmlGetDefaultIPServerForType("gc")[1] :
                 (buttonType.ToLower().StartsWith("http") ? XmlGetDefaultIPServerForType("request")[1] :
                 (buttonType.ToLower().StartsWith("client") ? XmlGetDefaultIPServerForType("fbclient")[1] :
                  (buttonType.ToLower().StartsWith("listen") ? XmlGetDefaultIPServerForType("fblistener")[1] :
                  (buttonType.ToLower().StartsWith("trans") ? XmlGetDefaultIPServerForType("trans")[1] : ""))))))),
              (buttonNode.Attributes.GetNamedItem("remotePort") != null ? // 22
               buttonNode.Attributes.GetNamedItem("remotePort").InnerText :
                 (buttonType.ToLower().StartsWith("et") ? XmlGetDefaultIPServerForType("event")[2] :
                 (buttonType.ToLower().StartsWith("gc") ? XmlGetDefaultIPServerForType("gc")[2] :
                 (buttonType.ToLower().StartsWith("http") ? XmlGetDefaultIPServerForType("request")[2] :
                 (buttonType.ToLower().StartsWith("client") ? XmlGetDefaultIPServerForType("fbclient")[2] :
                  (buttonType.ToLower().StartsWith("listen") ? XmlGetDefaultIPServerForType("fblistener")[2] :
                  (buttonType.ToLower().StartsWith("trans") ? XmlGetDefaultIPServerForType("trans")[2] : ""))))))),
              "", // 23
              (buttonNode.Attributes.GetNamedItem("icon") != null ? // 24
                buttonNode.Attributes.GetNamedItem("icon").InnerText : ""),
              (buttonNode.SelectSingleNode("properties") != null ? // 25
                buttonNode.SelectSingleNode("properties").InnerText : ""),
              (buttonNode.Attributes.GetNamedItem("autoresume") != null ? // 26
                buttonNode.Attributes.GetNamedItem("autoresume").InnerText : "false"),
              (buttonNode.Attributes.GetNamedItem("index") != null ? // 27
                buttonNode.Attributes.GetNamedItem("index").InnerText : "0"),
              (buttonNode.Attributes.GetNamedItem("touchTip") != null ? // 28
                buttonNode.Attributes.GetNamedItem("touchTip").InnerText : "false"),
              intoGroup,
              (buttonNode.Attributes.GetNamedItem("visibleInDesigner") != null ? // 30 
                (buttonNode.Attributes.GetNamedItem("visibleInDesigner").InnerText == "" ? "true" : buttonNode.Attributes.GetNamedItem("visibleInDesigner").InnerText) : "true"),
              "0", // 31 hidden
              "0", // 32 locked
              "1", // 33 selected
              "1", // 34 level
              "", // 35 templateGroup
              (buttonNode.Attributes.GetNamedItem("autoappear") != null ? buttonNode.Attributes.GetNamedItem("autoappear").InnerText : "false"), // 36 autoappear
              (buttonNode.Attributes.GetNamedItem("donate") != null ? buttonNode.Attributes.GetNamedItem("donate").InnerText : "false"), // 37 donate-flag
              (buttonNode.Attributes.GetNamedItem("watchHTTPDirect") != null ? buttonNode.Attributes.GetNamedItem("watchHTTPDirect").InnerText : "false") // 38 watchDirect
            };
              // Every child row is appended after the header in loop order, so the list holds one
              // row per button node, header included.
              templates.Add(rowData);
            }
            // Success returns the filled list. Every other path reaches the final return null.
            return templates;
          }
        }
      }
      catch (Exception e)
      {
        // Only the exception message is shown, as a modal error box with the server title. The
        // method then continues to return null, so the caller gets no exception.
        MessageBox.Show(e.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      // This null covers a missing root, an unknown group and any exception, and callers must
      // check for it before use.
      return null;
    }
  }
}
