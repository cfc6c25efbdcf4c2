/*
 * Turns saved button records (positional string arrays) into ImageButton controls on the layout or
 * inside a group, and writes the layout's buttons back through the XML parser. LoadButton reads
 * each field by fixed index and falls back to a default when a field is malformed. It then places
 * the button, adjusts the layout or the wayward counters the caller passes by reference, and, when
 * pasting, adds the button to the multi-selection. SaveDeviceLayout rescales the layout, clears
 * the stored activity buttons, and calls includeButton for every top-level ImageButton with one
 * shared running index that recursion into groups also advances. It then restores the scale, saves
 * and commits. Both paths share currentDeviceLayout, xmlParser, configForm and the layout's
 * one-per-layout Auto* flags, and the "!", hex and colour-name encodings written on save are the
 * same ones parsed on load.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Net.Sockets;
using Ionic.Zip;
using ZeroconfService;

namespace TouchControl
{
    /// <summary>
    /// The display surface for a device's activity layout.
    /// </summary>
	public partial class DeviceLayout : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Load a single saved button into the current layout, or into its
        /// parent group, tracking buttons that fall outside the background.
        /// </summary>
		internal void LoadButton(string[] button, ref int waywardButtons,
            ref int waywardHeight, ref int waywardWidth, bool ctrlKey,
            ImageButton parent, bool pasting, bool intoGroup, bool outOfGroup)
        {
            // Field 4 is the saved Left value; a record with an empty Left is skipped entirely, so
            // no control is created and the wayward counters passed by reference stay unchanged.
            if (button[4] != "")
            {
                // Field 27 is the stored index; an empty or non-numeric value falls back to 0 and
                // does not stop the load.
                ImageButton myButton = new ImageButton();
                //If button index value is unset, follow loading man
                //and carry on. If set, assign index based on saved value            
                if (button[27] != "") //index
                {
                    try
                    {
                        myButton.Index = Convert.ToInt32(button[27]);
                    }
                    catch
                    {
                        myButton.index = 0;
                    }
                }
                else
                {
                    myButton.index = 0;
                }
                // Fields 0 and 1 are the name and type; ButtonType is later lower-cased and
                // prefix-matched, so it is assumed non-null from here on.
                myButton.ButtonName = button[0];
                myButton.ButtonType = button[1];
                string buttonTop = button[3];

                // A "!" anywhere in the Top field marks a stationary button and is stripped before
                // parsing, e.g. "120!" gives Stationary = true and Top = 120; includeButton
                // appends the "!" again on save.
                if (buttonTop.Contains("!"))
                {
                    myButton.Stationary = true;
                    buttonTop = buttonTop.Replace("!", "");
                }

                try
                {
                    // Convert.ToInt32 throws on text that is not an integer, including an empty
                    // string, so a bad Top or Left becomes 0 rather than aborting the load.
                    myButton.Top = Convert.ToInt32(buttonTop);
                }
                catch
                {
                    myButton.Top = 0;
                }
                try
                {
                    myButton.Left = Convert.ToInt32(button[4]);
                }
                catch
                {
                    myButton.Left = 0;
                }

                // buttonTop and buttonLeft keep the loaded position next to the live Top/Left; the
                // negative-coordinate snap and the group relocation further down update both
                // together.
                myButton.buttonTop = myButton.Top;
                myButton.buttonLeft = myButton.Left;

                myButton.TextLocation = button[5];
                myButton.TextSize = button[6];

                // A text colour starting with "#" is kept verbatim in HexColor and TextColor is
                // set to Transparent; includeButton writes HexColor back whenever it is non-empty,
                // so hex colours round-trip unchanged.
                if (button[7].StartsWith("#"))
                {
                    myButton.TextColor = Color.Transparent;
                    myButton.HexColor = button[7];
                }
                else
                {
                    myButton.HexColor = "";
                    // Named colours are matched case-insensitively and any unknown name becomes
                    // Black; "brown" maps to SaddleBrown, which includeButton turns back into
                    // "Brown" on save.
                    switch (button[7].ToLower())
                    {
                        case "white":
                            myButton.TextColor = Color.White;
                            break;
                        case "black":
                            myButton.TextColor = Color.Black;
                            break;
                        case "blue":
                            myButton.TextColor = Color.Blue;
                            break;
                        case "red":
                            myButton.TextColor = Color.Red;
                            break;
                        case "green":
                            myButton.TextColor = Color.Green;
                            break;
                        case "yellow":
                            myButton.TextColor = Color.Yellow;
                            break;
                        case "orange":
                            myButton.TextColor = Color.Orange;
                            break;
                        case "purple":
                            myButton.TextColor = Color.Purple;
                            break;
                        case "brown":
                            myButton.TextColor = Color.SaddleBrown;
                            break;
                        case "cyan":
                            myButton.TextColor = Color.Cyan;
                            break;
                        case "magenta":
                            myButton.TextColor = Color.Magenta;
                            break;
                        case "gray":
                            myButton.TextColor = Color.Gray;
                            break;
                        case "lightgray":
                            myButton.TextColor = Color.LightGray;
                            break;
                        case "darkgray":
                            myButton.TextColor = Color.DarkGray;
                            break;
                        default:
                            myButton.TextColor = Color.Black;
                            break;
                    }
                }

                // Fields 8, 9, 10 and 20 are copied as raw strings; ButtonPack is interpreted
                // below only when there is no button file.
                myButton.Delay = button[8];
                myButton.ButtonPack = button[9];
                myButton.ButtonFile = button[10];
                myButton.AltButtonFile = button[20];
				// Field 20 doubles as a watch background marker when it is one of the
				// caret-wrapped keywords; any other value leaves WatchBackground as the
				// constructor set it, and AltButtonFile keeps the string either way.
				if (myButton.altButtonFile == "^default^")
				{
					myButton.WatchBackground = ImageButton.WatchBackgroundOverride.Default;
				}
				else if (myButton.altButtonFile == "^light^")
				{
					myButton.WatchBackground = ImageButton.WatchBackgroundOverride.Light;
				}
				else if (myButton.altButtonFile == "^dark^")
				{
					myButton.WatchBackground = ImageButton.WatchBackgroundOverride.Dark;
				}
				else if (myButton.altButtonFile == "^blue^")
				{
					myButton.WatchBackground = ImageButton.WatchBackgroundOverride.Blue;
				}
				else if (myButton.altButtonFile == "^transparent^")
				{
					myButton.WatchBackground = ImageButton.WatchBackgroundOverride.Transparent;
				}
                myButton.IconFile = button[24];
                    
                // Field 25 holds the property string; one containing "httpauth" in any case is
                // passed through the parser's decodeHTTPAuth before it is stored.
                string props = button[25];

                if (props.ToLower().Contains("httpauth"))
                {
                    props = XmlParser.instance.decodeHTTPAuth(props);
                }

                myButton.Props = props;
                try
                {
                    // Convert.ToBoolean accepts "True"/"False" in any case; anything else,
                    // including an empty field, throws and leaves the touch tip off.
                    myButton.showTouchTip = Convert.ToBoolean(button[28]);
                }
                catch
                {
                    myButton.showTouchTip = false;
                }
                // With no button image file, ButtonPack is read as a background colour: a "#"
                // value goes through ColorTranslator, otherwise a colour name; any ")" is removed
                // first in both cases, so "Red)" and "#FF0000)" both parse.
                if (myButton.buttonFile == null || myButton.ButtonFile == "")
                {
                    if (myButton.buttonPack != null && myButton.ButtonPack != "")
                    {
                        if (myButton.buttonPack.StartsWith("#"))
                        {
                            myButton.BackColor = ColorTranslator.FromHtml(myButton.buttonPack.Replace(")", ""));
                        }
                        else
                        {
                            // Unrecognised pack names are rewritten to "White" for text buttons
                            // and "Clear" for every other type, so the next save stores the
                            // normalised name rather than the original one.
                            switch (myButton.ButtonPack.ToLower().Replace(")", ""))
                            {
                                case "clear":
                                    myButton.BackColor = Color.Transparent;
                                    break;
                                case "black":
                                    myButton.BackColor = Color.Black;
                                    break;
                                case "white":
                                    myButton.BackColor = Color.White;
                                    break;
                                case "blue":
                                    myButton.BackColor = Color.Blue;
                                    break;
                                case "red":
                                    myButton.BackColor = Color.Red;
                                    break;
                                case "green":
                                    myButton.BackColor = Color.Green;
                                    break;
                                case "yellow":
                                    myButton.BackColor = Color.Yellow;
                                    break;
                                case "orange":
                                    myButton.BackColor = Color.Orange;
                                    break;
                                case "purple":
                                    myButton.BackColor = Color.Purple;
                                    break;
                                case "brown":
                                    myButton.BackColor = Color.SaddleBrown;
                                    break;
                                case "cyan":
                                    myButton.BackColor = Color.Cyan;
                                    break;
                                case "magenta":
                                    myButton.BackColor = Color.Magenta;
                                    break;
                                case "gray":
                                    myButton.BackColor = Color.Gray;
                                    break;
                                case "lightgray":
                                    myButton.BackColor = Color.LightGray;
                                    break;
                                case "darkgray":
                                    myButton.BackColor = Color.DarkGray;
                                    break;
                                case "transdark":
                                    myButton.BackColor = Color.MidnightBlue;
                                    break;
                                case "translight":
                                    myButton.BackColor = Color.SteelBlue;
                                    break;
                                case "transextralight":
                                    myButton.BackColor = Color.LightSteelBlue;
                                    break;
                                default:
                                    if (myButton.buttonType.ToLower() == "text")
                                    {
                                        myButton.ButtonPack = "White";
                                        myButton.BackColor = Color.White;
                                    }
                                    else
                                    {
                                        myButton.ButtonPack = "Clear";
                                        myButton.BackColor = Color.Transparent;
                                    }
                                    break;
                            }
                        }
                    }
                }

                // Only types starting with et, gc, http, client or listen read host and port from
                // fields 21 and 22; these are the same prefixes includeButton checks when it
                // blanks out default servers on save.
                if (myButton.ButtonType.ToLower().StartsWith("et")
                    || myButton.ButtonType.ToLower().StartsWith("gc")
                    || myButton.ButtonType.ToLower().StartsWith("http")
                    || myButton.ButtonType.ToLower().StartsWith("client")
                    || myButton.ButtonType.ToLower().StartsWith("listen"))
                {
                    myButton.RemoteHost = button[21];
                    myButton.RemotePort = button[22];
                }

                myButton.DeviceName = button[13];

                // A pasted button can refer to a device the current configuration does not
                // include; in that case the device is added and both device list boxes on the
                // config form are rebuilt.
                if (pasting)
                {
                    ArrayList realDevices = xmlParser.XmlLoadDevices();
                    bool containsDevice = false;
                    foreach (string[] checkReal in realDevices)
                    {
                        if (checkReal[0] == myButton.deviceName)
                        {
                            containsDevice = true;
                            break;
                        }
                    }

                    if (!containsDevice)
                    {
                        xmlParser.XmlIncludeDevice(myButton.deviceName);

                        // The all-devices list is filtered to leave only devices that are not
                        // active, so the two lists shown never share an entry.
                        ArrayList filteredDevices = xmlParser.XmlLoadAllDevices(true);
                        ArrayList activeDevices = xmlParser.XmlLoadDevices();

                        foreach (string[] activeDevice in activeDevices)
                        {
                            int existCheck = filteredDevices.Count;
                            // The loop walks backwards so that removing an entry does not shift
                            // the unvisited ones; each active device removes every matching entry
                            // in the filtered list.
                            for ( existCheck = filteredDevices.Count - 1; existCheck >= 0; existCheck-- )
                            {
                                if (((string[])filteredDevices[existCheck])[0] == activeDevice[0])
                                {
                                    filteredDevices.Remove(filteredDevices[existCheck]);
                                }
                            }
                        }

                        // The full list is reloaded with null as the third argument and the active
                        // list with the pasted button's device name.
                        configForm.loadDeviceList(configForm.lstAllDevices, filteredDevices, null);
                        configForm.loadDeviceList(configForm.lstDevices, activeDevices, myButton.deviceName);
                    }
                }

                // Field 11 is the linked activity; for "irc2" buttons includeButton saves this
                // value as the button contents.
                myButton.LinkActivity = button[11];

                string buttonCode = "";

                // For spinners the learned code's suffix sets the mode: a code ending in "DOCK",
                // "BOTH" or "YES" docks it, and one ending ":grid" in any case sets IsGrid.
                if (myButton.ButtonType.ToLower() == "spin")
                {
                    buttonCode = xmlParser.XmlGetLearnedCode(myButton.DeviceName, myButton.ButtonName);
                    if (buttonCode.EndsWith("DOCK") || buttonCode.EndsWith("BOTH") || buttonCode.EndsWith("YES"))
                    {
                        myButton.IsDocked = true;
                    }
                    if (buttonCode.ToLower().EndsWith(":grid"))
                    {
                        myButton.IsGrid = true;
                    }
                    if (myButton.IsDocked)
                    {
                        // A docked spinner is kept in spinGhost; if several docked spinners load,
                        // the last one loaded stays there.
                        spinGhost = myButton;
                    }
                    // The image checks are case-sensitive, so a code ending ":GRID" gets both
                    // IsGrid and the grid image, while one ending ":grid" gets IsGrid with the
                    // spinner image.
                    if (buttonCode.EndsWith("TABLE"))
                    {
                        myButton.Image = touchcontrolresources.table_image;
                    }
                    else if (buttonCode.EndsWith("GRID"))
                    {
                        myButton.Image = touchcontrolresources.grid_image;
                    }
                    else
                    {
                        myButton.Image = touchcontrolresources.spinner_image;
                    }
                }

                // Icons are read from the "buttonicons" archive by file name; any failure is
                // swallowed, so the button loads without an icon.
                if (myButton.IconFile != null && myButton.IconFile != "")
                {
                    string iconFolder = Properties.Settings.Default.ConfigDataPath;
                    iconFolder = iconFolder.EndsWith("\\") ? iconFolder : iconFolder + "\\";

                    try
                    {
                        myButton.Icon = GetImageFromZip("buttonicons", myButton.IconFile);
                    }
                    catch
                    {
                        //some kind of not found...
                    }
                }
                // Field 16 is the rotation, and any fractional part is cut off here, e.g. "-90.5"
                // becomes "-90". The trimmed string is written back into the caller's array, so
                // every later comparison sees the trimmed value.
                if (button[16].Contains("."))
                {
                    button[16] = button[16].Split('.')[0];
                }
                try
                {
                    // A rotation that still fails to parse becomes 0, but the string comparisons
                    // below go by the field text, not by Rotation.
                    myButton.Rotation = Convert.ToInt32(button[16]);
                }
                catch
                {
                    myButton.Rotation = 0;
                }

                // Sized as an image button when it has an image file, is a slider, or is a spinner
                // whose code ends in "GRID" in any case; every other button takes the plain sizing
                // branch further down.
                if ((myButton.ButtonFile != null && myButton.ButtonFile != "")
                    || (myButton.ButtonType.ToLower() == "slide")
                    || (myButton.ButtonType.ToLower() == "spin" && buttonCode.ToUpper().EndsWith("GRID")))
                {
                    if (myButton.ButtonType.ToLower() == "slide")
                    {
                        myButton.Image = touchcontrolresources.slider_design;
                    }
                    else
                    {
                        string iconFolder = Properties.Settings.Default.ConfigDataPath;
                        iconFolder = iconFolder.EndsWith("\\") ? iconFolder : iconFolder + "\\";

                        try
                        {
                            // The image comes from the archive named by ButtonPack, entry
                            // ButtonFile; on failure the swallowed exception leaves whatever image
                            // was already set, such as the grid image chosen above.
                            myButton.Image = GetImageFromZip(myButton.ButtonPack, myButton.ButtonFile);
                        }
                        catch
                        {
                            //some kind of not found...
                        }
                    }

                    try
                    {
                        // Fields 14 and 15 are the stored unrotated width and height. At ±180 the
                        // width stays, at ±90 width and height swap, and any other non-zero angle
                        // uses the larger side for both so the rotated image fits. For example, 45
                        // degrees with 60x40 gives a 60x60 control.
                        if (button[16] != "" && button[16] != "0")
                        {
                            if (button[16] == "180" || button[16] == "-180")
                            {
                                myButton.Width = Convert.ToInt32(button[14]);
                            }
                            else if (button[16] == "90" || button[16] == "-90")
                            {
                                myButton.Width = Convert.ToInt32(button[15]);
                            }
                            else
                            {
                                myButton.Width = Math.Max(Convert.ToInt32(button[14]),
                                    Convert.ToInt32(button[15]));
                            }
                        }
                        else
                        {
                            myButton.Width = Convert.ToInt32(button[14]);
                        }
                    }
                    catch
                    {
                    }
                    // Height follows the same rotation rules as Width; if either field fails to
                    // parse, the empty catch keeps the control's previous size.
                    try
                    {
                        if (button[16] != "" && button[16] != "0")
                        {
                            if (button[16] == "180" || button[16] == "-180")
                            {
                                myButton.Height = Convert.ToInt32(button[15]);
                            }
                            else if (button[16] == "90" || button[16] == "-90")
                            {
                                myButton.Height = Convert.ToInt32(button[14]);
                            }
                            else
                            {
                                myButton.Height = Math.Max(Convert.ToInt32(button[14]),
                                    Convert.ToInt32(button[15]));
                            }
                        }
                        else
                        {
                            myButton.Height = Convert.ToInt32(button[15]);
                        }
                    }
                    catch
                    {
                    }

                    // ButtonWidth and ButtonHeight always keep the unrotated size (40 when a field
                    // is malformed); includeButton saves these rather than the control size for
                    // rotations other than 0 and ±180.
                    try
                    {
                        myButton.ButtonWidth = Convert.ToInt32(button[14]);
                    }
                    catch
                    {
                        myButton.ButtonWidth = 40;
                    }

                    try
                    {
                        myButton.ButtonHeight = Convert.ToInt32(button[15]);
                    }
                    catch
                    {
                        myButton.ButtonHeight = 40;
                    }

                    // For a rotated button the current background image moves into RotateImage and
                    // a blank bitmap of the unrotated size takes its place; at ±180 the moved
                    // image is flipped in place and Flipped is set.
                    if (button[16] != "" && button[16] != "0")
                    {
                        myButton.RotateImage = myButton.BackgroundImage;
                        System.Drawing.Bitmap image = new Bitmap(myButton.ButtonWidth, myButton.ButtonHeight);
                        myButton.BackgroundImage = image;
                        if ((button[16] == "180" || button[16] == "-180") && myButton.RotateImage != null)
                        {
                            myButton.RotateImage.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
                            myButton.Flipped = true;
                        }
                    }
                }
                else
                {
                    // Plain buttons only swap width and height at ±90; any other rotation uses the
                    // stored sizes as they are, and malformed fields fall back to 40.
                    try
                    {
                        if (button[16] == "90" || button[16] == "-90")
                        {
                            myButton.Width = Convert.ToInt32(button[15]);
                        }
                        else
                        {
                            myButton.Width = Convert.ToInt32(button[14]);
                        }
                    }
                    catch
                    {
                        myButton.Width = 40;
                    }
                    try
                    {
                        if (button[16] == "90" || button[16] == "-90")
                        {
                            myButton.Height = Convert.ToInt32(button[14]);
                        }
                        else
                        {
                            myButton.Height = Convert.ToInt32(button[15]);
                        }
                    }
                    catch
                    {
                        myButton.Height = 40;
                    }

                    try
                    {
                        myButton.ButtonWidth = Convert.ToInt32(button[14]);
                    }
                    catch
                    {
                        myButton.ButtonWidth = 40;
                    }

                    try
                    {
                        myButton.ButtonHeight = Convert.ToInt32(button[15]);
                    }
                    catch
                    {
                        myButton.ButtonHeight = 40;
                    }
                }

                // A docked spinner outside a watch layout is stretched across the full layout
                // width and pinned to the bottom, whatever position was loaded. Its height is 216
                // plus 40 on iPad or plus 30 otherwise, e.g. a 480-high phone layout gives Height
                // 246 and Top 234.
                if ((myButton.ButtonType.ToLower() == "spin"
                    && myButton.IsDocked) && !xmlParser.XmlIsDeviceTypeWatch())
                {
                    myButton.Width = currentDeviceLayout.Width;
                    myButton.Height = 216;
                    if (xmlParser.XmlIsDeviceTypeiPad())
                    {
                        myButton.Height += 40;
                    }
                    else
                    {
                        myButton.Height += 30;
                    }

                    myButton.Top = currentDeviceLayout.Height - myButton.Height;
                    myButton.Left = 0;
                }

                try
                {
                    // Field 12 is the repeat count; a missing or malformed value becomes 2, not 0.
                    myButton.Repeat = Convert.ToInt32(button[12]);
                }
                catch
                {
                    myButton.Repeat = 2;
                }

                // Only one button per layout can auto-execute: the first record that parses to
                // true sets HasAutoExec, and every later one is forced to false. A record that
                // parses to false stores false in the flag, which leaves the slot open for the
                // next button.
                if (button[17] == "")
                {
                    myButton.AutoExec = false;
                }
                else
                {
                    try
                    {
                        if (!currentDeviceLayout.HasAutoExec)
                        {
                            try
                            {
                                myButton.AutoExec = Convert.ToBoolean(button[17]);
                            }
                            catch
                            {
                                myButton.AutoExec = false;
                            }
                            currentDeviceLayout.HasAutoExec = myButton.AutoExec;
                        }
                        else
                        {
                            myButton.AutoExec = false;
                        }
                    }
                    catch
                    {
                        myButton.AutoExec = false;
                    }
                }

                // Field 36 is read without a length check, so every record must have at least 37
                // fields; the single-owner rule works as for AutoExec, using HasAutoAppear.
                if (button[36] == "")
                {
                    myButton.AutoAppear = false;
                }
                else
                {
                    try
                    {
                        if (!currentDeviceLayout.HasAutoAppear)
                        {
                            try
                            {
                                myButton.AutoAppear = Convert.ToBoolean(button[36]);
                            }
                            catch
                            {
                                myButton.AutoAppear = false;
                            }
                            currentDeviceLayout.HasAutoAppear = myButton.AutoAppear;
                        }
                        else
                        {
                            myButton.AutoAppear = false;
                        }
                    }
                    catch
                    {
                        myButton.AutoAppear = false;
                    }
                }

                // Field 18 follows the same first-true-wins rule through HasAutoExit.
                if (button[18] == "")
                {
                    myButton.AutoExit = false;
                }
                else
                {
                    try
                    {
                        if (!currentDeviceLayout.HasAutoExit)
                        {
                            try
                            {
                                myButton.AutoExit = Convert.ToBoolean(button[18]);
                            }
                            catch
                            {
                                myButton.AutoExit = false;
                            }
                            currentDeviceLayout.HasAutoExit = myButton.AutoExit;
                        }
                        else
                        {
                            myButton.AutoExit = false;
                        }
                    }
                    catch
                    {
                        myButton.AutoExit = false;
                    }
                }

                // Field 26 follows the same first-true-wins rule through HasAutoResume; an empty
                // field sets false and leaves the layout flag unchanged.
                if (button[26] == "")
                {
                    myButton.AutoResume = false;
                }
                else
                {
                    try
                    {
                        if (!currentDeviceLayout.HasAutoResume)
                        {
                            try
                            {
                                myButton.AutoResume = Convert.ToBoolean(button[26]);
                            }
                            catch
                            {
                                myButton.autoResume = false;
                            }
                            currentDeviceLayout.HasAutoResume = myButton.AutoResume;
                        }
                        else
                        {
                            myButton.AutoResume = false;
                        }
                    }
                    catch
                    {
                        myButton.AutoResume = false;
                    }
                }
                // Field 37 is optional. "confirmalert" sets all three shortcut flags, "confirm"
                // and "alert" each add one of them to Shortcuts, and "true" sets Shortcuts alone.
                // Any other non-empty text clears all three, while an empty field leaves the
                // constructor defaults.
                if (button.Length > 37)
                {
                    if (button[37] != "")
                    {
                        if (button[37] == "confirmalert")
                        {
                            myButton.Shortcuts = true;
                            myButton.ConfirmShortcuts = true;
                            myButton.AlertShortcuts = true;
                        }
                        else if (button[37] == "confirm")
                        {
                            myButton.Shortcuts = true;
                            myButton.ConfirmShortcuts = true;
                            myButton.AlertShortcuts = false;
                        }
                        else if (button[37] == "alert")
                        {
                            myButton.Shortcuts = true;
                            myButton.ConfirmShortcuts = false;
                            myButton.AlertShortcuts = true;
                        }
                        else if (button[37] == "true")
                        {
                            myButton.Shortcuts = true;
                            myButton.ConfirmShortcuts = false;
                            myButton.AlertShortcuts = false;
                        }
                        else
                        {
                            myButton.Shortcuts = false;
                            myButton.ConfirmShortcuts = false;
                            myButton.AlertShortcuts = false;
                        }
                    }
                }
				// Field 38 is optional and only the exact lower-case "true" turns direct HTTP on;
				// any other non-empty text turns it off.
				if (button.Length > 38)
				{					
					if (button[38] != "")
					{
						myButton.WatchHTTPDirect = (button[38] == "true") ? true : false;
					}
				}
                // Field 19 is kept as text; includeButton writes it back unchanged.
                myButton.RepeatInterval = button[19];

                // The label is shown from TextLocation only once all visual properties above have
                // been assigned.
                myButton.ShowLabel(myButton.TextLocation);

                SetButtonDelegates(myButton);

                // A button with a parent group is added to the group's controls and raised to the
                // front; it is disabled when the group is linked to a template.
                if (parent != null)
                {
                    myButton.GroupParent = parent;

                    parent.Controls.Add(myButton);
                    myButton.BringToFront();

                    if (myButton.groupParent.LinkedToTemplate)
                    {
                        myButton.Enabled = false;
                    }

                    if (pasting)
                    {
                        //rebase clipboard size
                        if (button.Length > 32)
                        {
                            // Clipboard records carry the source container size in fields 31 and
                            // 32 and the relative position in 33 and 34. If the target group is
                            // smaller in either dimension, the position is rescaled, e.g. a
                            // 200-wide group with 0.25 gives Left 50.
                            if (parent.Width < Convert.ToInt32(button[31]) ||
                            parent.Height < Convert.ToInt32(button[32]))
                            {
                                myButton.Left = (int)(parent.Width * Convert.ToDouble(button[33]));
                                myButton.Top = (int)(parent.Height * Convert.ToDouble(button[34]));
                            }
                        }

                        // A pasted child joins the multi-selection only when its group is not
                        // already selected, so a selected group and its own children are not both
                        // selected.
                        if (!parent.multiSelect)
                        { 
                            myButton.multiSelect = true;
                            myButton.Invalidate();
                            multiSelButtons.Add(myButton);
                        }
                    }
                }
                else
                {
                    // Top-level buttons go straight onto the layout; when pasting, the same
                    // clipboard rebasing runs against the layout size, and every pasted top-level
                    // button is selected.
                    currentDeviceLayout.Controls.Add(myButton);
                    if (pasting)
                    {
                        if (button.Length > 32)
                        {
                            //rebase clipboard size
                            if (currentDeviceLayout.Width < Convert.ToInt32(button[31]) ||
                                currentDeviceLayout.Height < Convert.ToInt32(button[32]))
                            {
                                myButton.Left = (int)(currentDeviceLayout.Width * Convert.ToDouble(button[33]));
                                myButton.Top = (int)(currentDeviceLayout.Height * Convert.ToDouble(button[34]));
                            }
                        }

                        myButton.multiSelect = true;
                        myButton.Invalidate();
                        multiSelButtons.Add(myButton);
                    }
                }

                try
                {
                    // Field 30 sets designer visibility and defaults to visible when malformed;
                    // Visible simply mirrors it.
                    myButton.VisibleInDesigner = Convert.ToBoolean(button[30]);
                }
                catch
                {
                    myButton.VisibleInDesigner = true;
                }

                myButton.Visible = myButton.VisibleInDesigner;

                if (pasting)
                {
                    myButton.BringToFront();
                    // A pasted button's index is set past every control currently in the layout
                    // plus those in its group, which places it after the existing buttons.
                    myButton.Index = currentDeviceLayout.Controls.Count + (parent != null ? parent.Controls.Count : 0);

                    //LinkTemplate
                    if (button.Length > 35)
                    {
                        if (button[35] != "")
                        {
                            // A trailing "!" means the button is linked to the template, e.g.
                            // "Base!" gives ParentTemplate "Base" and LinkedToTemplate true;
                            // includeButton writes the "!" back on save.
                            myButton.ParentTemplate = button[35].Replace("!", "");
                            if (button[35].Contains("!"))
                            {
                                myButton.LinkedToTemplate = true;
                            }
                        }
                    }
                }
                else
                {
                    if (button.Length > 31)
                    {
                        if (button[31] != "")
                        {
                            myButton.ParentTemplate = button[31].Replace("!", "");
                            if (button[31].Contains("!"))
                            {
                                myButton.LinkedToTemplate = true;
                            }
                        }
                    }
                }

                // Top-level buttons are checked against the background image, whose pixel size is
                // divided by 2 or 3 for high-density images to get layout units, e.g. 640x1136
                // with is2x gives 320x568.
                if (parent == null)
                {
                    if (currentDeviceLayout.BackgroundImage != null)
                    {
                        int bgHeight = currentDeviceLayout.BackgroundImage.Height;
                        int bgWidth = currentDeviceLayout.BackgroundImage.Width;
                        if (is2x)
                        {
                            bgHeight = bgHeight / 2;
                            bgWidth = bgWidth / 2;
                        }
                        if (is3x)
                        {
                            bgHeight = bgHeight / 3;
                            bgWidth = bgWidth / 3;
                        }

                        // if the button is placed in negative coordinates snap it back to 0
                        if (myButton.Bottom < 0) { myButton.Top = 0; myButton.buttonTop = 0; }
                        if (myButton.Right < 0) { myButton.Left = 0; myButton.buttonLeft = 0; }

                        // counts wayward buttons
                        // check if bottom of button is lower than background, or top of button is greater than bg height
                        if (ctrlKey && (myButton.Bottom > bgHeight || myButton.Right > bgWidth)
                            || (myButton.Top >= bgHeight || myButton.Left >= bgWidth))
                        {
                            // Because && binds tighter than ||, a button counts as wayward when
                            // ctrlKey is set and it extends past the background, or in any mode
                            // when it starts at or beyond the background's bottom or right edge.
                            waywardButtons++;
                        }

                        // this updates the total height of the tab layout to accommodate waywards
                        if (ctrlKey)
                        {
                            // update the wayward height if bottom of btn is greater than bg height
                            if (myButton.Bottom > bgHeight && myButton.Bottom > waywardHeight)
                            {
                                // The wayward height is stored back in image pixels, e.g. a Bottom
                                // of 600 with is2x gives 1200; with ctrlKey set, any overhang
                                // counts.
                                if (is2x)
                                {
                                    waywardHeight = myButton.Bottom * 2;
                                }
                                else if (is3x)
                                {
                                    waywardHeight = myButton.Bottom * 3;
                                }
                                else
                                {
                                    waywardHeight = myButton.Bottom;
                                }
                            }
                        }
                        // update the wayward height if top of btn is greater than bg height
                        else if (myButton.Top >= bgHeight && (myButton.Top + myButton.Height) > waywardHeight)
                        {
                            // Without ctrlKey only buttons that start below the background grow
                            // the wayward height, measured to their lower edge.
                            if (is2x)
                            {
                                waywardHeight = ((myButton.Top + myButton.Height) * 2);
                            }
                            else if (is3x)
                            {
                                waywardHeight = (myButton.Top + myButton.Height) * 3;
                            }
                            else
                            {
                                waywardHeight = (myButton.Top + myButton.Height);
                            }
                        }
                        // this updates the total width of the tab layout to accommodate waywards
                        // update wayward width if the right of btn is greater than bg width
                        if (ctrlKey)
                        {
                            // With ctrlKey set, width is tracked from the button's right edge and
                            // scaled back to image pixels the same way as height.
                            if (myButton.Right > bgWidth && myButton.Right > waywardWidth)
                            {
                                if (is2x)
                                {
                                    waywardWidth = myButton.Right * 2;
                                }
                                else if (is3x)
                                {
                                    waywardWidth = myButton.Right * 3;
                                }
                                else
                                {
                                    waywardWidth = myButton.Right;
                                }
                            }
                        }
                        // update the wayward width if left of btn is greater than bg width
                        else if (myButton.Left >= bgWidth && (myButton.Left + myButton.Width) > waywardWidth)
                        {
                            if (is2x)
                            {
                                waywardWidth = (myButton.Left + myButton.Width) * 2;
                            }
                            else if (is3x)
                            {
                                waywardWidth = (myButton.Left + myButton.Width) * 3;
                            }
                            else
                            {
                                waywardWidth = (myButton.Left + myButton.Width);
                            }
                        }
                        /* allows the layout panel to pad itself to fit the new button position
                            * only applies to non tablet layouts because tablet layouts have clearly defined areas
                            * phone layouts don't, and they're always black below wherever the buttons squash the image,
                            * so it is to our gain to allow this behavior only WHEN the bkg image for the layout loads */
                        if (xmlParser.XmlGetActivityDeviceType() == "0" && currentDeviceLayout.Height < 960)
                        {
                            // On phone layouts shorter than 960, the layout grows to a button's
                            // lower edge when that edge is 480 or less. If the edge is past 480
                            // and the background is shorter than 480, the layout is clamped to
                            // 480. For example, an edge at 450 gives height 450, and an edge at
                            // 520 over a 400-high background gives 480.
                            if (xmlParser.XmlGetActivityDeviceType() == "0" && myButton.Top + myButton.Height >= currentDeviceLayout.Height && myButton.Top + myButton.Height <= 480)
                            {
                                currentDeviceLayout.Height = myButton.Top + myButton.Height;
                            }
                            else if (xmlParser.XmlGetActivityDeviceType() == "0" && myButton.Top + myButton.Height >= currentDeviceLayout.Height && bgHeight < 480 && (myButton.Top + myButton.Height) > 480)
                            {
                                currentDeviceLayout.Height = 480;
                            }
                        }
                    }
                    else
                    {
                        // Without a background image the layout simply grows so every top-level
                        // button fits, e.g. a button at Top 500 and Height 60 makes the layout at
                        // least 560 high.
                        if (myButton.Top + myButton.Height >= currentDeviceLayout.Height)
                        {
                            currentDeviceLayout.Height = myButton.Top + myButton.Height;
                        }
                        if (myButton.Left + myButton.Width >= currentDeviceLayout.Width)
                        {
                            currentDeviceLayout.Width = myButton.Left + myButton.Width;
                        }
                    }
                    //END BACKGROUND CHECK
                }
                else
                {
                    // Group children are only checked for starting at or beyond the group's
                    // bounds, so partial overhang is left alone; they never affect the wayward
                    // counters.
                    if (myButton.Top >= parent.Height || myButton.Left >= parent.Width)
                    {
                        if (MessageBox.Show("Button " + myButton.buttonName + " is outside its parent group's bounds." +
                            " Would you like to relocate this button?", "TouchControl Server",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // On confirmation the button is moved flush with the group's far edge,
                            // e.g. a 100-high group and a 30-high button at Top 150 move to Top
                            // 70; the stored buttonTop/buttonLeft follow the move.
                            if (myButton.Top >= parent.Height)
                            {
                                myButton.Top = (parent.Height - myButton.Height);
                                myButton.buttonTop = myButton.Top;
                            }
                            if (myButton.Left >= parent.Width)
                            {
                                myButton.Left = (parent.Width - myButton.Width);
                                myButton.buttonLeft = myButton.Left;
                            }
                        }
                    }
                }
                //END GROUP CHECK
            }
        }

        /// <summary>
        /// Save all the buttons comprising a device's current layout to the XmlParser
        /// object, scaling along the way if necessary.
        /// </summary>
        /// <param name="originalScaleHeight"></param>
        /// <param name="currentScaleSize"></param>
        internal void SaveDeviceLayout(float originalScaleHeight, float currentScaleSize)
        {
            // Any button left in edit mode is taken out of it and repainted, and the form's
            // selected-button index is reset to -1 before saving.
            if (editingButton != null)
            {
                editingButton.IsEditing = false;
                editingButton.Invalidate();
                editingButton = null;
                configForm.currentControlButtonIndex = -1;
            }
            // 1 for iPad, 2 for watch and 0 otherwise; the iPad check comes first.
            int deviceType = xmlParser.XmlIsDeviceTypeiPad() ? 1 : xmlParser.XmlIsDeviceTypeWatch() ? 2 : 0;
            try
            {
                currentDeviceLayout.DeviceLayoutPanel_MouseClick(null, null);
                // saving is set back to false only at the end of the try block; the catch below
                // shows the message and leaves the flag as it is.
                saving = true;
                if (!xmlParser.XmlIsDeviceTypeWatch())
                {
                    // Watch layouts skip the layout image save and removal; the other layouts pass
                    // whether the activity is inactive to both calls.
                    saveLayoutImage(true, deviceType, !xmlParser.XmlIsActivityActive());
                    removeLayoutImage(!xmlParser.XmlIsActivityActive());
                }

                // Layout is suspended for the whole rescale-and-write pass and resumed without an
                // immediate layout pass at the end.
                SuspendLayout();

                SizeF sizeOriginal = new SizeF(originalScaleHeight, originalScaleHeight);
                // Control.Scale multiplies positions and sizes by the factor, so the values
                // written below are those after scaling by originalScaleHeight; the later Scale by
                // currentScaleSize sets the on-screen size again.
                this.Scale(sizeOriginal);
                // Stored buttons are cleared first, so the saved set is exactly the ImageButtons
                // now on the layout.
                xmlParser.XmlRemoveActivityButtons();
                int buttonIndex = 0;
                foreach (Control certButton in currentDeviceLayout.Controls)
                {
                    // The exact type check counts only direct ImageButton children; controls
                    // inside groups are written by includeButton's recursion.
                    if (certButton.GetType() == typeof(ImageButton))
                    {
                        // buttonIndex is passed by reference so group children use up indexes too.
                        // For example, a group at 0 with two children writes 0, 1 and 2, and the
                        // next top-level button gets 3.
                        includeButton((ImageButton)certButton, ref buttonIndex);
                        buttonIndex++;
                    }
                }
                // The background image name is stored as the activity background along with the
                // buttons.
                xmlParser.XmlSetActivityBackground(currentDeviceLayout.BackgroundImageName, false);
                SizeF sizeNew = new SizeF(currentScaleSize, currentScaleSize);
                this.Scale(sizeNew);

                // When the original scale was not 1, each control and each group child has its
                // width bumped by one and restored while the layout is hidden, which puts every
                // control through a resize after rescaling.
                if (originalScaleHeight != 1)
                {
                    currentDeviceLayout.Visible = false;
                    Application.DoEvents();
                    foreach (Control buttonRefresh in currentDeviceLayout.Controls)
                    {
                        buttonRefresh.Width = buttonRefresh.Width + 1;
                        buttonRefresh.Width = buttonRefresh.Width - 1;
                        if (buttonRefresh.GetType() == typeof(ImageButton) && ((ImageButton)buttonRefresh).ButtonType.ToLower() == "group")
                        {
                            foreach (Control gpRefresh in buttonRefresh.Controls)
                            {
                                gpRefresh.Width = gpRefresh.Width + 1;
                                gpRefresh.Width = gpRefresh.Width - 1;
                            }
                        }
                    }
                    currentDeviceLayout.Visible = true;
                    Application.DoEvents();
                }

                findNewCurrentButton();
                // The config is saved before the unsaved marker is cleared and before the changes
                // are committed at the end.
                xmlParser.XmlSaveConfig();
                shouldSaveLayout = false;
                // The unsaved marker is removed by cutting both texts at their first "*", e.g.
                // "Layout*" becomes "Layout"; the nav bar text is assumed to contain a "*"
                // whenever the form title ends with one.
                if (ConfigForm.Text.EndsWith("*"))
                {
                    ConfigForm.Text = ConfigForm.Text.Substring(0, ConfigForm.Text.IndexOf("*"));
                    ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text.Substring(0, ConfigForm.lblNavBar.Text.IndexOf("*"));
                }
                ResumeLayout(false);
                xmlParser.XmlCommitChanges();
                saving = false;
            }
            catch (Exception xcp)
            {
                // Any failure during saving ends up here as a message box; the exception is not
                // rethrown to the caller.
                System.Windows.Forms.MessageBox.Show(xcp.Message, "TouchControl Server");
            }
        }

        private void includeButton(ImageButton button, ref int buttonIndex)
        {
            Size btnSize;
            // For rotations other than 0 and ±180 the control's size was swapped or enlarged on
            // load, so the unrotated ButtonWidth/ButtonHeight are saved. For example, a button at
            // 90 degrees shown as 40x60 saves as 60x40.
            if (button.Rotation != 0 && button.Rotation != 180 && button.Rotation != -180)
            {
                btnSize = new Size(button.ButtonWidth, button.ButtonHeight);
            }
            else
            {
                btnSize = button.Size;
            }

            // A button with no type takes it from the parser's master entry for its device and
            // name before any type checks below.
            if (button.ButtonType == null)
            {
                button.ButtonType = xmlParser.XmlGetButtonType(button.DeviceName, button.ButtonName);
            }

            string buttonContents = "";
            // "irc2" buttons store their linked activity as the contents; every other type stores
            // the learned code for its device and name.
            if (button.ButtonType.ToLower() == "irc2")
            {
                buttonContents = button.LinkActivity;
            }
            else
            {
                buttonContents = xmlParser.XmlGetLearnedCode(button.DeviceName, button.ButtonName);
            }

            // the updated way of handling Remote host and Remote port. If it's still numbers here, 
            // Manage Buttons didn't update them because they are default - so what we have to do
            // is to actually check whether there is a default. If not, numbers stay - if there IS
            // one, they get sanitised
            if (button.RemoteHost == "")
            {
                // Empty host or port values are filled from the master button definition first, so
                // the default checks below compare real values.
                button.RemoteHost = xmlParser.XmlGetMasterButtonRemoteHost(button.deviceName, button.buttonName);
            }
            if (button.RemotePort == "")
            {
                button.RemotePort = xmlParser.XmlGetMasterButtonRemotePort(button.deviceName, button.buttonName);
            } 

            // For each remote type, a host or port equal to that type's default server (entries 1
            // and 2 of the returned array) is blanked, so the saved record keeps only overrides
            // and follows later default changes.
            if (button.ButtonType.ToLower().StartsWith("et"))
            {
                if (button.RemoteHost == xmlParser.XmlGetDefaultIPServerForType("event")[1])
                {
                    button.RemoteHost = "";
                }
                if (button.RemotePort == xmlParser.XmlGetDefaultIPServerForType("event")[2])
                {
                    button.RemotePort = "";
                }
            }
            if (button.ButtonType.ToLower().StartsWith("gc"))
            {
                    if(button.RemoteHost == xmlParser.XmlGetDefaultIPServerForType("gc")[1])
                    {
                        button.RemoteHost = "";
                    }
                    if(button.RemotePort == xmlParser.XmlGetDefaultIPServerForType("gc")[2])
                    {
                        button.RemotePort = "";
                    }
            }
            if (button.ButtonType.ToLower().StartsWith("http"))
            {
                if (button.RemoteHost == xmlParser.XmlGetDefaultIPServerForType("request")[1])
                {
                    button.RemoteHost = "";
                }
                if (button.RemotePort == xmlParser.XmlGetDefaultIPServerForType("request")[2])
                {
                    button.RemotePort = "";
                }
                // For HTTP buttons the first "?" in the contents is stored as "[?]" unless the
                // marker is already present, e.g. "path?x=1" becomes "path[?]x=1"; later question
                // marks are left as they are.
                if (buttonContents.Contains("?") &&
                    !buttonContents.Contains("[?]"))
                {
                    buttonContents = buttonContents.Substring(0, buttonContents.IndexOf('?')) + "[?]"
                        + buttonContents.Substring(buttonContents.IndexOf('?') + 1);
                }
            }

            // Client and listener types apply the same blanking rule against their own default
            // servers.
            if (button.ButtonType.ToLower().StartsWith("client"))
            {
                if (button.RemoteHost == xmlParser.XmlGetDefaultIPServerForType("fbclient")[1])
                {
                    button.RemoteHost = "";
                }
                if (button.RemotePort == xmlParser.XmlGetDefaultIPServerForType("fbclient")[2])
                {
                    button.RemotePort = "";
                }
            }

            if (button.ButtonType.ToLower().StartsWith("listen"))
            {
                if (button.RemoteHost == xmlParser.XmlGetDefaultIPServerForType("fblistener")[1])
                {
                    button.RemoteHost = "";
                }
                if (button.RemotePort == xmlParser.XmlGetDefaultIPServerForType("fblistener")[2])
                {
                    button.RemotePort = "";
                }
            }
            // A hex colour is saved as given; otherwise the colour's Name is used, with
            // SaddleBrown written as "Brown" to match the name LoadButton accepts.
            string btnTextColor = "";
            if (button.HexColor != "")
            {
                btnTextColor = button.HexColor;
            }
            else
            {
                btnTextColor = button.TextColor.Name;
                if (btnTextColor.ToLower() == "saddlebrown")
                {
                    btnTextColor = "Brown";
                }
            }
            // Top gets a trailing "!" when stationary and the template name gets one when linked,
            // which are the markers LoadButton parses. The argument order has to match the
            // parser's field order.
            xmlParser.XmlIncludeButton(button.DeviceName, button.ButtonName,
                button.ButtonType, button.Top + (button.Stationary ? "!" : ""), button.Left.ToString(), 
                button.TextLocation, button.TextSize, btnTextColor, 
                btnSize.Width.ToString(), btnSize.Height.ToString(),
                button.Delay, button.ButtonPack, button.ButtonFile,
                button.AltButtonFile, button.IconFile, buttonContents,
                button.Props, button.linkActivity, button.Repeat.ToString(), 
                button.Rotation.ToString(), button.AutoExec.ToString(), 
                button.AutoAppear.ToString(), button.AutoExit.ToString(), 
                button.AutoResume.ToString(), button.RepeatInterval,
                button.RemoteHost, button.RemotePort, buttonIndex, button.showTouchTip,
                button.GroupParent, button.VisibleInDesigner, button.ParentTemplate +
                    (button.LinkedToTemplate ? "!" : ""),
                button.Shortcuts, button.ConfirmShortcuts, button.AlertShortcuts, button.WatchHTTPDirect);
            // The control's own index is updated to match the index it was saved under.
            button.index = buttonIndex;
            // A group's children are written straight after it with consecutive indexes, each
            // increment coming before the recursive call. Children that are themselves groups are
            // skipped, so nested groups are not saved through this path.
            if (button.ButtonType.ToLower().StartsWith("group"))
            {
                foreach (Control gpControl in button.Controls)
                {
                    if (gpControl.GetType() == typeof(ImageButton) &&
                        !((ImageButton)gpControl).ButtonType.ToLower().StartsWith("group"))
                    {
                        buttonIndex++;
                        includeButton((ImageButton)gpControl, ref buttonIndex);
                    }
                }
            }
        }
    }
}
