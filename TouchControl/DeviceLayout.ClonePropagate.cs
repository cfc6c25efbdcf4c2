/*
 * Builds, restyles and reloads buttons in the device layout editor. cloneButton makes a new
 * ImageButton from a dropped list row plus a source button's look and adds it to a group or the
 * layout. doPropagate copies one stored button's look onto a target button, and propagateButton
 * runs it over the current button or the multi-selection while the layout is hidden.
 * LoadDeviceLayout loads the activity background and its button rows (from the XML store, or from
 * the copy buffer when pasting), nests group members under their group, can grow the layout to fit
 * outlying buttons, and then lays out the nav bar controls. The clone and propagate paths both set
 * shouldSaveLayout and add a single "*" to the form title and nav bar label.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TouchControl
{
    public partial class DeviceLayout : Panel
    {
        /// <summary>
        /// Needs droppedItem (the dropped list row), configButtonPoint and a selected device in
        /// configForm.lstDevices. Name, type, remote settings, link activity, repeat values and
        /// device come from that row. Look, text, flags and size come from clonedButton. When
        /// clonedButton is null nothing is added. droppedItem is cleared on every exit.
        /// </summary>
        private void cloneButton(ImageButton clonedButton)
        {
            try
            {
                // Both axes use currentScaleHeight, so the scale is uniform. Sizes below are
                // divided by it and then multiplied back by Scale at the end.
                SizeF scale = new SizeF(configForm.currentScaleHeight, configForm.currentScaleHeight);
                ImageButton newButton = new ImageButton();
                newButton.Location = configButtonPoint;
                // Subitems 0 and 1 of the dropped row hold the button name and button type.
                // ButtonType later decides repeat parsing and group placement.
                newButton.ButtonName = droppedItem.SubItems[0].Text;
                newButton.ButtonType = droppedItem.SubItems[1].Text;
                if (clonedButton != null)
                {
                    if (clonedButton.ButtonPack != null)
                        newButton.ButtonPack = clonedButton.ButtonPack;
                    else
                        newButton.ButtonPack = "";

                    if (clonedButton.ButtonFile != null)
                        newButton.ButtonFile = clonedButton.ButtonFile;
                    else
                        newButton.ButtonFile = "";

                    // The image is cloned, so disposing or changing the source button's image does
                    // not touch the new button.
                    if (clonedButton.Image != null)
                        newButton.Image = (Image)clonedButton.Image.Clone();
                    else
                        newButton.Image = null;

                    // With no image, the pack string picks a solid back color by prefix. "#"
                    // strings go through ColorTranslator.FromHtml with every ")" removed.
                    // Otherwise the first prefix that matches in this order wins, so "redglossy"
                    // gives Red. An empty pack matches nothing and leaves BackColor unchanged.
                    if (newButton.Image == null && newButton.ButtonPack != null)
                    {
                        if (newButton.ButtonPack.ToLower().StartsWith("#"))
                            newButton.BackColor = ColorTranslator.FromHtml(newButton.buttonPack.Replace(")", ""));
                        else if (newButton.ButtonPack.ToLower().StartsWith("clear"))
                            newButton.BackColor = Color.Transparent;
                        else if (newButton.ButtonPack.ToLower().StartsWith("black"))
                            newButton.BackColor = Color.Black;
                        else if (newButton.buttonPack.ToLower().StartsWith("white"))
                            newButton.BackColor = Color.White;
                        else if (newButton.buttonPack.ToLower().StartsWith("blue"))
                            newButton.BackColor = Color.Blue;
                        else if (newButton.buttonPack.ToLower().StartsWith("red"))
                            newButton.BackColor = Color.Red;
                        else if (newButton.buttonPack.ToLower().StartsWith("green"))
                            newButton.BackColor = Color.Green;
                        else if (newButton.buttonPack.ToLower().StartsWith("yellow"))
                            newButton.BackColor = Color.Yellow;
                        else if (newButton.buttonPack.ToLower().StartsWith("orange"))
                            newButton.BackColor = Color.Orange;
                        else if (newButton.buttonPack.ToLower().StartsWith("purple"))
                            newButton.BackColor = Color.Purple;
                        else if (newButton.buttonPack.ToLower().StartsWith("brown"))
                            newButton.BackColor = Color.SaddleBrown;
                        else if (newButton.buttonPack.ToLower().StartsWith("cyan"))
                            newButton.BackColor = Color.Cyan;
                        else if (newButton.buttonPack.ToLower().StartsWith("magenta"))
                            newButton.BackColor = Color.Magenta;
                        else if (newButton.buttonPack.ToLower().StartsWith("gray"))
                            newButton.BackColor = Color.Gray;
                        else if (newButton.buttonPack.ToLower().StartsWith("lightgray"))
                            newButton.BackColor = Color.LightGray;
                        else if (newButton.buttonPack.ToLower().StartsWith("darkgray"))
                            newButton.BackColor = Color.DarkGray;
                        else if (newButton.buttonPack.ToLower().StartsWith("transdark"))
                            newButton.BackColor = Color.MidnightBlue;                      
                        else if (newButton.buttonPack.ToLower().StartsWith("translight"))
                            newButton.BackColor = Color.SteelBlue;                      
                        else if (newButton.buttonPack.ToLower().StartsWith("transextralight"))
                            newButton.BackColor = Color.LightSteelBlue;
                    }

                    if (clonedButton.Icon != null)
                        newButton.Icon = (Image)clonedButton.Icon.Clone();
                    else
                        newButton.Icon = null;

                    if (clonedButton.IconFile != null)
                        newButton.IconFile = clonedButton.IconFile;
                    else
                        newButton.IconFile = "";

                    // SetButtonDelegates is called once the image and icon are set and before the
                    // remote and text settings are copied.
                    SetButtonDelegates(newButton);

                    // The remote host and port are read from subitems 15 and 16 only when the row
                    // has more than 15 subitems. Otherwise both become empty strings.
                    if (droppedItem.SubItems.Count > 15)
                    {
                        newButton.RemoteHost = droppedItem.SubItems[15].Text;
                        newButton.RemotePort = droppedItem.SubItems[16].Text;
                    }
                    else
                    {
                        newButton.RemoteHost = "";
                        newButton.RemotePort = "";
                    }

                    // Props is set only when the row has more than 18 subitems. Otherwise it keeps
                    // whatever value the new button starts with.
                    if (droppedItem.SubItems.Count > 18)
                        newButton.Props = droppedItem.SubItems[18].Text;

                    // Subitems 12 and 14 are read with no count check, so a row with fewer
                    // subitems throws, and the catch at the end of the method reports it.
                    newButton.LinkActivity = droppedItem.SubItems[12].Text;
                    newButton.RepeatInterval = droppedItem.SubItems[14].Text;
                    // The device name comes from the first selected entry in lstDevices. With no
                    // selection this throws, and the outer catch shows the message.
                    newButton.DeviceName = configForm.lstDevices.SelectedItems[0].Text;

                    newButton.TextSize = clonedButton.TextSize;
                    newButton.TextLocation = clonedButton.TextLocation;
                    // A hex text color starting with "#" makes TextColor transparent. Otherwise
                    // the source's TextColor is copied. HexColor itself is always copied on the
                    // next line.
                    if (clonedButton.hexColor != null && clonedButton.HexColor.StartsWith("#"))
                        newButton.TextColor = Color.Transparent;
                    else
                        newButton.TextColor = clonedButton.TextColor;
                    newButton.HexColor = clonedButton.HexColor;
                    // An Index of -1 marks the button as not yet having a saved position in the
                    // layout's button order.
                    newButton.Index = -1;
                    // ShowLabel is called after TextSize, TextLocation and the colors are set, so
                    // the label is built from the copied values.
                    newButton.ShowLabel(newButton.TextLocation);

                    newButton.showTouchTip = clonedButton.showTouchTip;

                    newButton.AltButtonFile = clonedButton.AltButtonFile;

                    newButton.Delay = clonedButton.Delay;
                    newButton.Is2x = clonedButton.Is2x;
                    newButton.Is3x = clonedButton.Is3x;
                    newButton.Stationary = clonedButton.Stationary;
                    newButton.ScaleFactor = clonedButton.ScaleFactor;
                    // Repeat is parsed from subitem 13 unless the type is "irc2" (any case) or the
                    // text is empty. A value that won't convert is ignored and Repeat keeps its
                    // prior value.
                    if (newButton.ButtonType.ToLower() != "irc2" && droppedItem.SubItems[13].Text != "")
                    {
                        try
                        {
                            newButton.Repeat = Convert.ToInt32(droppedItem.SubItems[13].Text);
                        }
                        catch { }
                    }
                    // For a rotated source, the unrotated original size is restored first.
                    // multiSelButtons then holds only the new button while the rotation text box
                    // is written. The text is set to "0" first so that writing the real angle
                    // changes the text even if that angle was already shown. The list is emptied
                    // again afterward.
                    if (clonedButton.Rotation != 0)
                    {
                        multiSelButtons.Clear();
                        configForm.txtRotationDegrees.Text = "0";
                        // Example: OriginalRotateHeight 90 with a scale of 1.5 gives ButtonHeight
                        // 60. Scale later brings the control back to 90 pixels.
                        newButton.ButtonHeight = (int)Math.Round(clonedButton.OriginalRotateHeight / configForm.currentScaleHeight);
                        newButton.ButtonWidth = (int)Math.Round(clonedButton.OriginalRotateWidth / configForm.currentScaleHeight);
                        newButton.Height = newButton.ButtonHeight;
                        newButton.Width = newButton.ButtonWidth;
                        if (clonedButton.RotateImage != null)
                            newButton.RotateImage = clonedButton.RotateImage;
                        multiSelButtons.Add(newButton);
                        configForm.txtRotationDegrees.Text = clonedButton.Rotation.ToString();
                        multiSelButtons.Clear();
                    }
                    else
                    {
                        // Unrotated sources use their current on-screen size. Example: Width 120
                        // at a scale of 1.5 gives 80, and Scale(1.5, 1.5) restores 120.
                        newButton.ButtonWidth = (int)Math.Round(clonedButton.Width / configForm.currentScaleHeight);
                        newButton.ButtonHeight = (int)Math.Round(clonedButton.Height / configForm.currentScaleHeight);
                        newButton.Width = (int)Math.Round(clonedButton.Width / configForm.currentScaleHeight);
                        newButton.Height = (int)Math.Round(clonedButton.Height / configForm.currentScaleHeight);
                    }
                    // Control.Scale multiplies location as well as size. The group branch
                    // therefore reassigns configButtonPoint afterward.
                    newButton.Scale(scale);

                    // Non-group buttons dropped onto a group control become its children and
                    // record it as GroupParent. dragDropSender is cleared so the next drop does
                    // not reuse it. Group buttons, and drops with no sender, go straight onto the
                    // layout.
                    if (newButton.ButtonType.ToLower() != "group" && dragDropSender != null)
                    {
                        newButton.Location = configButtonPoint;
                        dragDropSender.Controls.Add(newButton);
                        newButton.GroupParent = dragDropSender;
                        dragDropSender = null;
                    }
                    else
                    {
                        currentDeviceLayout.Controls.Add(newButton);
                    }
                    newButton.BringToFront();
                    // Growing and then shrinking the width by one pixel fires two size changes.
                    // This makes resize-driven drawing run while the final width stays the same.
                    newButton.Width++;
                    newButton.Width--;
                    currentButton = newButton;
                    currentButton.Focus();
                    this.shouldSaveLayout = true;
                    // The "*" marker is added only once, however many edits follow.
                    if (!ConfigForm.Text.EndsWith("*"))
                    {
                        ConfigForm.Text = ConfigForm.Text + "*";
                        ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure inside the clone is shown as a stop box rather than thrown. A partly
                // built button that was never added to a container is dropped.
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            droppedItem = null;
        }

        /// <summary>
        /// Copies the look of the field thePropagatedButton onto theCurrentButton. It does not
        /// change the target's name, type, device, location or commands. When thePropagatedButton
        /// is null the method does nothing, not even the dirty marking.
        /// </summary>
        private void doPropagate(ImageButton theCurrentButton)
        {
            if (thePropagatedButton != null)
            {
                if (thePropagatedButton.ButtonPack != null)
                    theCurrentButton.ButtonPack = thePropagatedButton.ButtonPack;
                else
                    theCurrentButton.ButtonPack = "";

                if (thePropagatedButton.ButtonFile != null)
                    theCurrentButton.ButtonFile = thePropagatedButton.ButtonFile;
                else
                    theCurrentButton.ButtonFile = "";

                // The image and background image are cloned, so each target owns its own copy and
                // none shares the source's Image object.
                if (thePropagatedButton.Image != null)
                    theCurrentButton.Image = (Image)thePropagatedButton.Image.Clone();
                else
                    theCurrentButton.Image = null;

                if (thePropagatedButton.BackgroundImage != null)
                    theCurrentButton.BackgroundImage = (Image)thePropagatedButton.BackgroundImage.Clone();
                else
                    theCurrentButton.BackgroundImage = null;

                // This uses the same prefix-to-color choice as cloneButton, applied to the target
                // after its pack is replaced. It runs only when the copied image is null.
                if (theCurrentButton.Image == null && theCurrentButton.ButtonPack != null)
                {
                    if (theCurrentButton.ButtonPack.ToLower().StartsWith("#"))
                        theCurrentButton.BackColor = ColorTranslator.FromHtml(theCurrentButton.buttonPack.Replace(")", ""));
                    else if (theCurrentButton.ButtonPack.ToLower().StartsWith("clear"))
                        theCurrentButton.BackColor = Color.Transparent;
                    else if (theCurrentButton.ButtonPack.ToLower().StartsWith("black"))
                        theCurrentButton.BackColor = Color.Black;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("white"))
                        theCurrentButton.BackColor = Color.White;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("blue"))
                        theCurrentButton.BackColor = Color.Blue;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("red"))
                        theCurrentButton.BackColor = Color.Red;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("green"))
                        theCurrentButton.BackColor = Color.Green;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("yellow"))
                        theCurrentButton.BackColor = Color.Yellow;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("orange"))
                        theCurrentButton.BackColor = Color.Orange;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("purple"))
                        theCurrentButton.BackColor = Color.Purple;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("brown"))
                        theCurrentButton.BackColor = Color.SaddleBrown;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("cyan"))
                        theCurrentButton.BackColor = Color.Cyan;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("magenta"))
                        theCurrentButton.BackColor = Color.Magenta;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("gray"))
                        theCurrentButton.BackColor = Color.Gray;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("lightgray"))
                        theCurrentButton.BackColor = Color.LightGray;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("darkgray"))
                        theCurrentButton.BackColor = Color.DarkGray;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("transdark"))
                        theCurrentButton.BackColor = Color.MidnightBlue;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("translight"))
                        theCurrentButton.BackColor = Color.SteelBlue;
                    else if (theCurrentButton.buttonPack.ToLower().StartsWith("transextralight"))
                        theCurrentButton.BackColor = Color.LightSteelBlue;
                }

                if (thePropagatedButton.Icon != null)
                    theCurrentButton.Icon = (Image)thePropagatedButton.Icon.Clone();
                else
                    theCurrentButton.Icon = null;
                if (thePropagatedButton.IconFile != null)
                    theCurrentButton.IconFile = thePropagatedButton.IconFile;
                else
                    theCurrentButton.IconFile = "";

                // The target keeps its own "disabled" marker while taking the source's label
                // position. Example: target "topdisabled" with source "bottom" gives
                // "bottomdisabled". Target "top" with source "centerdisabled" gives "center".
                if (!theCurrentButton.TextLocation.Contains("disabled"))
                {
                    theCurrentButton.TextLocation = thePropagatedButton.TextLocation.Replace("disabled", "");
                }
                else
                {
                    string location = thePropagatedButton.TextLocation.Replace("disabled", "");
                    theCurrentButton.TextLocation = location + "disabled";
                }
                theCurrentButton.TextSize = thePropagatedButton.TextSize;
                // When the source's HexColor is null, TextColor is left as it was, but HexColor is
                // still set to null on the next line.
                if (thePropagatedButton.HexColor != null)
                {
                    if (thePropagatedButton.HexColor.StartsWith("#"))
                        theCurrentButton.TextColor = Color.Transparent;
                    else
                        theCurrentButton.TextColor = thePropagatedButton.TextColor;
                }
                theCurrentButton.HexColor = thePropagatedButton.HexColor;
                // The label is rebuilt from the merged TextLocation, so the disabled marker chosen
                // above takes effect.
                theCurrentButton.ShowLabel(theCurrentButton.TextLocation);
                theCurrentButton.showTouchTip = thePropagatedButton.showTouchTip;
                theCurrentButton.AltButtonFile = thePropagatedButton.AltButtonFile;
                theCurrentButton.Is2x = thePropagatedButton.Is2x;
                theCurrentButton.Is3x = thePropagatedButton.Is3x;
                theCurrentButton.ScaleFactor = thePropagatedButton.ScaleFactor;
                // Sizes are copied as they stand, with no division by currentScaleHeight, unlike
                // the cloning path.
                theCurrentButton.ButtonWidth = thePropagatedButton.ButtonWidth;
                theCurrentButton.ButtonHeight = thePropagatedButton.ButtonHeight;
                theCurrentButton.Width = thePropagatedButton.Width;
                theCurrentButton.Height = thePropagatedButton.Height;
                theCurrentButton.Rotation = thePropagatedButton.Rotation;
                // A 180 or -180 rotation sets Flipped. Any other angle, including 0, leaves
                // Flipped as it was.
                if (theCurrentButton.Rotation != 0)
                {
                    theCurrentButton.RotateImage = thePropagatedButton.RotateImage;
                    if (theCurrentButton.Rotation == 180 || theCurrentButton.Rotation == -180)
                        theCurrentButton.Flipped = true;
                }

                // This fires two size changes with no net change in width, as in cloneButton.
                theCurrentButton.Width++;
                theCurrentButton.Width--;
                // The target becomes currentButton, so after a multi-selection pass the last
                // processed button is current until findNewCurrentButton runs.
                currentButton = theCurrentButton;
                currentButton.Focus();
                this.shouldSaveLayout = true;
                if (!ConfigForm.Text.EndsWith("*"))
                {
                    ConfigForm.Text = ConfigForm.Text + "*";
                    ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
                }
            }

        }

        /// <summary>
        /// Applies doPropagate to the multi-selection when one is active, otherwise to
        /// currentButton alone. The layout is hidden for the whole pass, and it is shown again even
        /// after an error, because the catch only shows a message.
        /// </summary>
        private void propagateButton()
        {
            currentDeviceLayout.Visible = false;
            try
            {
                if (multiSelButtons.Count > 0 && currentButton.multiSelect)
                {
                    foreach (ImageButton ib in multiSelButtons)
                    {
                        // With Control held, buttons whose TextLocation contains "disabled" are
                        // skipped. Without Control, every selected button is restyled.
                        if ((controlIsDown && !ib.TextLocation.Contains("disabled")) || (!controlIsDown))
                            doPropagate(ib);
                    }
                }
                else
                {
                    doPropagate(currentButton);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            currentDeviceLayout.Visible = true;
            // The current button is chosen again only after the layout is visible.
            findNewCurrentButton();
        }

        /// <summary>
        /// Uses reflection to call Control's non-public SetState on the given control, clearing the
        /// state bit 0x400000 (passing false). Any change to SetState's signature would show up
        /// only at run time.
        /// </summary>
        private void ResetExceptionState(Control control)
        {
            typeof(Control).InvokeMember("SetState",
                  System.Reflection.BindingFlags.NonPublic |
                  System.Reflection.BindingFlags.Instance |
                  System.Reflection.BindingFlags.InvokeMethod, null, control,
                  new object[] { 0x400000, false });
        }

        /// <summary>
        /// Rebuilds the layout's buttons from the activity's saved rows, or from
        /// configForm.copyButtons when pasting. The flags are passed on to LoadButton.
        /// groupTemplate stops group members from being loaded, and ctrlKey decides whether
        /// outlying buttons grow the layout without asking.
        /// </summary>
        internal void LoadDeviceLayout(bool pasting, bool intoGroup, bool outOfGroup, bool groupTemplate, bool ctrlKey)
        {
            // Any button still in edit mode is closed first, and the selected control-button index
            // is reset to -1.
            if (editingButton != null)
            {
                editingButton.IsEditing = false;
                editingButton.Invalidate();
                editingButton = null;
                configForm.currentControlButtonIndex = -1;
            }

            // The background is loaded only for a full load, not for a paste. is2x and is3x are
            // reset, then set from an "@2x." or "@3x." marker in the file name when the image
            // loads. A loaded image sets the layout's size and hides both orientation switch
            // buttons.
            if (!pasting)
            {
                String activityName = null;
                activityName = xmlParser.XmlGetActivityBackground();
                is2x = false;
                is3x = false;
                if (activityName != "")
                {
                    currentDeviceLayout.BackgroundImageName = activityName;
                    currentDeviceLayout.BackgroundImage = GetImageFromZip("backgrounds", activityName);
                    if (currentDeviceLayout.BackgroundImage != null)
                    {
                        is2x = activityName.ToLower().Contains("@2x.");
                        is3x = activityName.ToLower().Contains("@3x.");
                    }
                    if (currentDeviceLayout.BackgroundImage != null)
                    {
                        currentDeviceLayout.BackgroundImageLayout = ImageLayout.Stretch;
                        currentDeviceLayout.Size = currentDeviceLayout.BackgroundImage.Size;
                        configForm.btnSwitchLayoutToPortrait.Visible = false;
                        configForm.btnSwitchLayoutToLandscape.Visible = false;
                    }
                }
            }

            // With an undocked designer, the background color is Designer.transKey when a
            // background name is set, otherwise black.
            if (Properties.Settings.Default.UndockDesigner && configForm.designer != null)
            {
                if (currentDeviceLayout.BackgroundImageName != null && currentDeviceLayout.BackgroundImageName != "")
                {
                    configForm.designer.BackColor = Designer.transKey;
                }
                else
                    configForm.designer.BackColor = Color.Black;
            }


            ArrayList result;
            if (pasting)
                result = configForm.copyButtons;
            else
                result = xmlParser.XmlLoadActivityButtons(this.LocationName, this.ActivityName);
            // Zero rows skips button loading and the bounds check, but the nav bar setup at the
            // end still runs.
            if (result.Count > 0)
            {
                bool popupMessage = false;
                // LoadButton updates outsideBounds, maxLayoutHeight and maxLayoutWidth through
                // ref. The -1 starting values mean the layout is not grown unless a button reports
                // a larger extent.
                int outsideBounds = 0;
                int maxLayoutHeight = -1;
                int maxLayoutWidth = -1;

                foreach (string[] buttonControls in result)
                {
                    try
                    {
                        // Column 29 holds a "device^button" reference to a parent group. An empty
                        // value loads the row at top level with no parent.
                        if (buttonControls[29] == "")
                            LoadButton(buttonControls, ref outsideBounds, ref maxLayoutHeight, ref maxLayoutWidth, ctrlKey, null, pasting, intoGroup, outOfGroup);
                        else
                        {
                            // A pasted row with a parent reference is attached to the first
                            // ImageButton on the layout whose deviceName and buttonName match.
                            // With no match ib stays null and LoadButton gets no parent. During a
                            // full load, rows that have a parent are not loaded here; they come in
                            // through the group branch below.
                            if (pasting && buttonControls[29] != "" && buttonControls[29].Contains("^"))
                            {
                                ImageButton ib = null;
                                String device = buttonControls[29].Split('^')[0];
                                String button = buttonControls[29].Split('^')[1];
                                foreach (Control c in currentDeviceLayout.Controls)
                                {
                                    if (c.GetType() == typeof(ImageButton) && ((ImageButton)c).deviceName == device && ((ImageButton)c).buttonName == button)
                                    {
                                        ib = (ImageButton)c;
                                        break;
                                    }
                                }
                                LoadButton(buttonControls, ref outsideBounds, ref maxLayoutHeight, ref maxLayoutWidth, ctrlKey, ib, pasting, intoGroup, outOfGroup);
                            }
                        }

                        // For each group row in a full load, its members are fetched using the key
                        // column 13 + "^" + column 0. The group control that was just loaded is
                        // found by device and name, and its members are loaded into it from the
                        // last row to the first.
                        if (!pasting && !groupTemplate && buttonControls[1].ToLower() == "group")
                        {
                            ArrayList buttons = xmlParser.XmlLoadGroupButtons(this.LocationName, this.ActivityName, buttonControls[13] + "^" + buttonControls[0]);
                            ImageButton ib = null;
                            foreach (Control c in currentDeviceLayout.Controls)
                            {
                                if (c.GetType() == typeof(ImageButton) && ((ImageButton)c).deviceName == buttonControls[13] && ((ImageButton)c).buttonName == buttonControls[0])
                                {
                                    ib = (ImageButton)c;
                                    break;
                                }
                            }
                            for (int i = buttons.Count - 1; i >= 0; i--)
                                LoadButton((string[])buttons[i], ref outsideBounds, ref maxLayoutHeight, ref maxLayoutWidth, ctrlKey, ib, pasting, intoGroup, outOfGroup);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                // The bounds warning is skipped while layout images are being generated.
                if (!generatingLayoutImages)
                {
                    if (outsideBounds > 0 && !popupMessage)
                    {
                        popupMessage = true;
                        // Without Ctrl the user is asked before the layout grows. With Ctrl it
                        // grows silently. In both cases the layout only grows, never shrinks.
                        // Example: height 480 with maxLayoutHeight 600 becomes 600, while 400
                        // leaves 480.
                        if (!ctrlKey)
                        {
                            if (MessageBox.Show("There are " + outsideBounds.ToString() + " buttons in this activity that are located outside " +
                                "the normal bounds of the current background image. If this is not your intent, you should reposition any " +
                                "outlying buttons to reside within the background frame, or choose a larger background image.\r\n\r\n" +
                                "Would you like to expand the activity layout to display all buttons?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                if (maxLayoutHeight > currentDeviceLayout.Height)
                                    currentDeviceLayout.Height = maxLayoutHeight;
                                if (maxLayoutWidth > currentDeviceLayout.Width)
                                    currentDeviceLayout.Width = maxLayoutWidth;
                            }
                        }
                        else
                        {
                            if (maxLayoutHeight > currentDeviceLayout.Height)
                                currentDeviceLayout.Height = maxLayoutHeight;
                            if (maxLayoutWidth > currentDeviceLayout.Width)
                                currentDeviceLayout.Width = maxLayoutWidth;
                        }                        
                    }
                }
            }

            // The add-button control is shown unless the device type is a watch. If it is already
            // visible it stays visible.
            if (!xmlParser.XmlIsDeviceTypeWatch())
                configForm.btnAddLayoutButton.Visible = true;
            configForm.btnAddLayoutButton.Left = 2;                       
            configForm.btnCancelLayoutButton.Left = 2;
            configForm.btnSaveLayout.Visible = true;
            // The save button sits 5 pixels inside the nav bar's right edge, with help just to its
            // left. Example: a nav bar 400 wide and a save button 60 wide give Left 335, and a
            // help button 30 wide then sits at 305.
            configForm.btnSaveLayout.Left = configForm.pnlNavBar.Width - configForm.btnSaveLayout.Width - 5;
            configForm.btnLayoutHelp.Left = configForm.btnSaveLayout.Left - configForm.btnLayoutHelp.Width;
            configForm.pnlNavBar.BringToFront();
            
        }
    }
}
