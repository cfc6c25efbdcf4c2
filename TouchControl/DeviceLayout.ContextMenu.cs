/*
 * Handles a designer button's clicks and its context menu, applies the menu's edits to buttons,
 * and writes layout screenshots into the image archives. Every click goes to buttonClicked, which
 * either finishes a pending clone or propagate, changes the selection, or calls
 * showButtonContextMenu to set each menu item from the button's current values. Each menu handler
 * edits the buttons that targetButtons returns, which is the multi-selection when the current
 * button is in it and otherwise currentButton alone. It then marks the layout unsaved through
 * markLayoutChanged and either hides the menu or shows it again, so toggles can be set one after
 * another. Colour and text-size items are matched to backgroundColors, textColors and textSizes by
 * index, so each array must keep the same order as the item array built beside it. saveLayoutImage
 * and generateLayoutImages copy the on-screen layout to JPEG and store it in Ionic.Zip archives
 * under the configured data path.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ionic.Zip;

namespace TouchControl
{
    public partial class DeviceLayout : Panel
    {
        #region Button selection and context menu

        /// <summary>
        /// Handles clicks that land on the ImageButton itself, so the sender is the button and is
        /// passed on directly.
        /// </summary>
        private void newButton_MouseClick(object sender, MouseEventArgs e)
        {
            buttonClicked((ImageButton)sender, e);
        }

        /// <summary>
        /// The image panel fills its button, so most clicks arrive here; the button is its parent.
        /// </summary>
        private void newButtonControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Parent is cast without a check, so this handler may only be attached to controls
            // whose parent is an ImageButton.
            buttonClicked((ImageButton)((Control)sender).Parent, e);
        }

        /// <summary>
        /// A double click opens the button's editor, as a click in the main window's button list
        /// does.
        /// </summary>
        private void newButtonControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double click opens the editor. While a clone or propagate target is
            // being chosen, the click belongs to buttonClicked and the editor stays closed.
            if (e.Button != MouseButtons.Left || choosingClonedButton || choosingPropagatedButton)
            {
                return;
            }
            ImageButton button = (ImageButton)((Control)sender).Parent;
            // The editor disables the layout, so the release of this press never reaches the
            // button. The drag state set by the press is ended here instead.
            mouseIsDown = false;
            // These three are cleared together, so the next press starts with no half-finished
            // move or resize.
            movingButton = false;
            resizeButton = 0;
            ((Control)sender).MouseMove -= newButtonControl_MouseMove;
            // The editor is reached through the main window by the button's device and button
            // names, not through the control.
            configForm.configureButton(button.DeviceName, button.ButtonName, false);
        }

        /// <summary>
        /// A left click picks the button for a pending clone or propagate, or else selects it (Ctrl
        /// adds it to or removes it from the multi-selection). A right click opens the button's
        /// context menu.
        /// </summary>
        private void buttonClicked(ImageButton button, MouseEventArgs e)
        {
            // An exception from the clone, propagate or selection steps is shown in a message box
            // instead of escaping the mouse event.
            try
            {
                // While a clone or propagate is pending, a click only picks the target. A right
                // click does nothing, and neither the selection nor the menu changes.
                if (choosingClonedButton || choosingPropagatedButton)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (choosingClonedButton)
                        {
                            // cloneButton takes the clicked button as its source. The cancel
                            // handler is then called directly to leave choosing mode, as if Cancel
                            // had been pressed.
                            cloneButton(button);
                            configForm.btnCancelCloneButton_Click(null, null);
                        }
                        else
                        {
                            // propagateButton takes no argument and works from currentButton, so
                            // the clicked button is made current before it runs.
                            currentButton = button;
                            propagateButton();
                            configForm.btnCancelPropagate_Click(null, null);
                        }
                    }
                    return;
                }

                if (e.Button == MouseButtons.Left)
                {
                    // Ctrl flips the button's own multiSelect flag and keeps multiSelButtons in
                    // step with it. The Contains check stops a button from being listed twice.
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        button.multiSelect = !button.multiSelect;
                        if (button.multiSelect && !multiSelButtons.Contains(button))
                        {
                            multiSelButtons.Add(button);
                        }
                        else if (!button.multiSelect)
                        {
                            multiSelButtons.Remove(button);
                        }
                        // Invalidate repaints the button so its drawing follows the new flag.
                        button.Invalidate();
                    }
                    else if (!button.multiSelect)
                    {
                        // A plain click outside the selection ends it, so keys and menu items act on
                        // this button alone.
                        clearMultiSelectButtons(null, null);
                    }
                    // The clicked button becomes current in every left-click case, including one
                    // that Ctrl just took out of the selection. Focus lets key presses reach it.
                    currentButton = button;
                    button.Focus();
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // The right-clicked button is made current before the menu opens, because
                    // every menu handler acts on currentButton or on the selection that holds it.
                    currentButton = button;
                    showButtonContextMenu(button);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets every check, caption and visible item of the button menu from the button, then
        /// shows the menu at the pointer.
        /// </summary>
        private void showButtonContextMenu(ImageButton button)
        {
            // Button types are compared in lower case, so "Group" and "group" both count as a
            // group.
            bool isGroup = button.ButtonType.ToLower() == "group";
            bool isWatch = xmlParser.XmlIsDeviceTypeWatch();
            string textLocation = button.TextLocation ?? "";
            // The rounded marker ")" is removed so the pack can be compared with the colour names.
            // For example, "Blue)" becomes "Blue", which checks the Blue item, while the rounded
            // item reads the raw value further down.
            string pack = (button.ButtonPack ?? "").Replace(")", "");
            string alt = button.AltButtonFile ?? "";

            // TextLocation packs several facts into one string: a "disabled" suffix, and "on" or
            // "off" for the label. For example, "ondisabled" leaves Enabled unchecked and checks
            // On Top.
            enabledToolStripMenuItem.Checked = !textLocation.Contains("disabled");
            onTopToolStripMenuItem.Checked = textLocation.Contains("on");
            hideToolStripMenuItem.Checked = textLocation.Contains("off");
            string textSize = (button.TextSize ?? "").ToLower();
            // textSizeItems and textSizes are paired by index, so the five items line up with the
            // five size names. TextSize is lower-cased first, so "Large" still checks the large
            // item.
            for (int i = 0; i < textSizeItems().Length; i++)
            {
                textSizeItems()[i].Checked = textSizes[i] == textSize;
            }
            ToolStripMenuItem[] textItems = textColorItems();
            // The loop covers textColors only, so the trailing custom item in textItems is set by
            // the next line instead. A named colour is checked only when no HexColor is set.
            for (int i = 0; i < textColors.Length; i++)
            {
                textItems[i].Checked = (button.HexColor ?? "") == "" && button.TextColor == textColors[i];
            }
            customTextColorMenuItem.Checked = (button.HexColor ?? "") != "";
            customTextColorMenuTextBox.Text = button.HexColor ?? "";
            touchTipMenuItem.Checked = button.ShowTouchTip;
            otherTouchTipMenuItem.Checked = button.ShowTouchTip;

            // Only a button without an image takes its background from buttonPack.
            setBackgroundColorMenuItem.Visible = (button.ButtonFile == null || button.ButtonFile == "") && !button.ButtonType.ToLower().Contains("slide");
            ToolStripMenuItem[] backgroundItems = backgroundColorItems();
            // Only the eighteen named colours are compared here, ignoring case. The nineteenth
            // item, custom, is checked when the pack starts with "#", and its text box then shows
            // that value.
            for (int i = 0; i < backgroundColors.Length; i++)
            {
                backgroundItems[i].Checked = pack.ToLower() == backgroundColors[i].ToLower();
            }
            customBackgroundMenuItem.Checked = pack.StartsWith("#");
            txtCustomBackgroundColor.Text = pack.StartsWith("#") ? pack : "";
            // The raw ButtonPack is tested here because the local pack has already lost its ")".
            roundedBackgroundMenuItem.Checked = button.ButtonPack != null && button.ButtonPack.EndsWith(")");

            // "^..^" values other than ^auto^ are markers (no animation, watch backgrounds), not a
            // pressed image.
            nonePressedButtonImage.Checked = alt == "" || (alt.StartsWith("^") && alt != "^auto^");
            // Auto is checked only for the exact ^auto^ value.
            autoPressedButtonImage.Checked = alt == "^auto^";
            // Select is checked exactly when neither None nor Auto is, so exactly one of the three
            // pressed-image items is checked.
            selectPressedButtonImage.Checked = !nonePressedButtonImage.Checked && !autoPressedButtonImage.Checked;
            // The caption shows the pressed image's name after its first "/". For example,
            // "pack/on.png" gives "Pressed Image [on.png]", and a name without "/" is shown whole.
            setPressedImageToolStripMenuItem.Text = "Pressed Image [" + (autoPressedButtonImage.Checked ? "Auto" : nonePressedButtonImage.Checked ? "None" : (alt.Contains("/") ? alt.Substring(alt.IndexOf("/") + 1) : alt)) + "]";
            disableAnimationtoolStripMenuItem.Checked = alt == "^no_animation^";

            // isDelayed decides this check, so web buttons holding "norefresh" show as not
            // delayed.
            delayTouchToolStripMenuItem.Checked = isDelayed(button);
            stationaryMenuItem.Checked = button.Stationary;
            autoExecToolStripMenuItem.Checked = button.AutoExec;
            autoAppearToolStripMenuItem.Checked = button.AutoAppear;
            autoResumeToolStripMenuItem.Checked = button.AutoResume;
            autoExitToolStripMenuItem.Checked = button.AutoExit;
            // The parent item is checked when any of the four auto flags is set, so the closed
            // submenu still shows that something inside it is on.
            autoExecExitToolStripMenuItem1.Checked = button.AutoExec || button.AutoAppear || button.AutoExit || button.AutoResume;

            updateTouchMoveMenuItems();
            touchMoveMenuItem.Visible = isGroup;
            hideInDesignerMenuItem.Visible = isGroup;
            hideInDesignerMenuItem.Checked = !button.VisibleInDesigner;
            saveGroupToolStripMenuItem.Visible = isGroup;
            // A group linked to a template cannot be saved as a group from this menu. The link
            // item appears only when the group names a parent template.
            saveGroupToolStripMenuItem.Enabled = !button.LinkedToTemplate;
            linkTemplateToolStripMenuItem.Visible = isGroup && button.ParentTemplate != null && button.ParentTemplate != "";
            linkTemplateToolStripMenuItem.Checked = button.LinkedToTemplate;
            // Propagate is offered for single buttons only, not for groups.
            propagateMenuItem.Visible = !isGroup;
            // Rotation is offered only for a button that is neither a group nor docked.
            rotateToolStripMenuItem1.Visible = !isGroup && !button.IsDocked;
            // Align appears only when the right-clicked button is itself part of a non-empty
            // multi-selection, matching what targetButtons will return.
            alignToolStripMenuItem.Visible = multiSelButtons.Count > 0 && button.multiSelect;

            // These items write the button from CheckedChanged, so they are set detached.
            enableShortcutsToolStripMenuItem.CheckedChanged -= EnableShortcutsToolStripMenuItem_CheckedChanged;
            confirmShortcutsToolStripMenuItem.CheckedChanged -= ConfirmShortcutsToolStripMenuItem_CheckedChanged;
            alertShortcutsToolStripMenuItem.CheckedChanged -= AlertShortcutsToolStripMenuItem_CheckedChanged;
            enableShortcutsToolStripMenuItem.Checked = button.Shortcuts;
            confirmShortcutsToolStripMenuItem.Checked = button.ConfirmShortcuts;
            alertShortcutsToolStripMenuItem.Checked = button.AlertShortcuts;
            // Confirm and alert stay enabled only while shortcuts are on for this button, so they
            // can be changed only then.
            confirmShortcutsToolStripMenuItem.Enabled = button.Shortcuts;
            alertShortcutsToolStripMenuItem.Enabled = button.Shortcuts;
            shortcutsToolStripMenuItem.Checked = button.Shortcuts;
            // The handlers are attached again only after every value is set, so opening the menu
            // writes nothing back to the button.
            enableShortcutsToolStripMenuItem.CheckedChanged += EnableShortcutsToolStripMenuItem_CheckedChanged;
            confirmShortcutsToolStripMenuItem.CheckedChanged += ConfirmShortcutsToolStripMenuItem_CheckedChanged;
            alertShortcutsToolStripMenuItem.CheckedChanged += AlertShortcutsToolStripMenuItem_CheckedChanged;

            // The watch items appear only for a watch device. Their five background checks compare
            // AltButtonFile exactly with the ^name^ markers.
            watchIndexToolStripMenuItem.Visible = isWatch;
            watchButtonBackgroundToolStripMenuItem.Visible = isWatch;
            watchHTTPDirectToolStripMenuItem.Visible = isWatch;
            watchHTTPDirectToolStripMenuItem.Checked = button.WatchHTTPDirect;
            watchDefaultBackgroundItem.Checked = alt == "^default^";
            watchLightBackgroundItem.Checked = alt == "^light^";
            watchDarkBackgroundItem.Checked = alt == "^dark^";
            watchBlueBackgroundItem.Checked = alt == "^blue^";
            watchTransparentBackgroundItem.Checked = alt == "^transparent^";

            // Cursor.Position is in screen coordinates, which is what this Show overload expects.
            buttonContextMenu.Show(Cursor.Position, ToolStripDropDownDirection.Default);
        }

        /// <summary>
        /// The buttons an edit applies to: the selection when the current button is part of it,
        /// otherwise the current button alone.
        /// </summary>
        private ArrayList targetButtons()
        {
            // When the selection is non-empty, currentButton is dereferenced, so it must already
            // be set. The live multiSelButtons list is returned, not a copy.
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                return multiSelButtons;
            }
            // Otherwise a new one-item list is returned, so every handler can loop over its
            // targets the same way.
            return new ArrayList { currentButton };
        }

        private void markLayoutChanged()
        {
            // The asterisk is added once to both the window title and the navigation bar label.
            // The EndsWith check on the title stops repeated edits from adding more.
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
        }

        /// <summary>
        /// Makes a group of items behave like radio choices.
        /// </summary>
        private static void checkOnly(ToolStripMenuItem[] items, ToolStripMenuItem item)
        {
            foreach (ToolStripMenuItem i in items)
            {
                // Items are compared by reference, so exactly the given item ends up checked. An
                // item missing from the array leaves every item unchecked.
                i.Checked = i == item;
            }
        }

        #endregion

        #region Background colour

        // Saved as buttonPack; LoadButton maps the same names back (DeviceLayout.LoadSaveButtons.cs).
        private static readonly string[] backgroundColors = { "Clear", "Black", "White", "Blue", "Red", "Green", "Yellow", "Orange", "Purple", "Brown", "Cyan", "Magenta", "Gray", "LightGray", "DarkGray", "TransDark", "TransLight", "TransExtraLight" };

        /// <summary>
        /// Builds a new array on each call, in backgroundColors order, with the custom item added
        /// as the extra last entry.
        /// </summary>
        private ToolStripMenuItem[] backgroundColorItems()
        {
            return new ToolStripMenuItem[] { clearBackgroundMenuItem, blackBackgroundMenuItem, whiteBackgroundMenuItem, blueBackgroundMenuItem, redBackgroundMenuItem, greenBackgroundMenuItem, yellowBackgroundMenuItem, orangeBackgroundMenuItem, purpleBackgroundMenuItem, brownBackgroundMenuItem, cyanBackgroundMenuItem, magentaBackgroundMenuItem, grayBackgroundMenuItem, lightGrayBackgroundMenuItem, darkGrayBackgroundMenuItem, transDarkBackgroundMenuItem, transLightBackgroundMenuItem, transExtraLightBackgroundMenuItem, customBackgroundMenuItem };
        }

        private void setButtonBackground(string colorName, Color color, ToolStripMenuItem item)
        {
            // Buttons that fail the test are skipped silently, so a mixed selection changes only
            // its eligible members, while the chosen item is still checked.
            foreach (ImageButton button in targetButtons())
            {
                // Slides take no background colour, and an image button's buttonPack names its
                // image pack.
                if (!button.buttonType.ToLower().Contains("slide") && (button.ButtonFile == null || button.ButtonFile == ""))
                {
                    // The rounded marker follows the menu's current check. For example, Blue with
                    // Rounded checked is saved as "Blue)".
                    button.ButtonPack = colorName + (roundedBackgroundMenuItem.Checked ? ")" : "");
                    button.BackColor = color;
                    button.Invalidate();
                }
            }
            checkOnly(backgroundColorItems(), item);
            markLayoutChanged();
            // The menu closes after a colour pick, whereas the toggle items below show it again.
            buttonContextMenu.Hide();
        }

        private void clearBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            // The saved name "Clear" is drawn as a transparent BackColor.
            setButtonBackground("Clear", Color.Transparent, clearBackgroundMenuItem);
        }

        private void blackBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("Black", Color.Black, blackBackgroundMenuItem);
        }

        private void whiteBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("White", Color.White, whiteBackgroundMenuItem);
        }

        private void blueBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("Blue", Color.Blue, blueBackgroundMenuItem);
        }

        private void redBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("Red", Color.Red, redBackgroundMenuItem);
        }

        private void greenBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("Green", Color.Green, greenBackgroundMenuItem);
        }

        private void yellowBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("Yellow", Color.Yellow, yellowBackgroundMenuItem);
        }

        private void orangeBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("Orange", Color.Orange, orangeBackgroundMenuItem);
        }

        private void purpleBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("Purple", Color.Purple, purpleBackgroundMenuItem);
        }

        private void brownBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            // The saved name and the colour drawn here can differ: Brown is drawn as SaddleBrown.
            setButtonBackground("Brown", Color.SaddleBrown, brownBackgroundMenuItem);
        }

        private void cyanBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("Cyan", Color.Cyan, cyanBackgroundMenuItem);
        }

        private void magentaBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("Magenta", Color.Magenta, magentaBackgroundMenuItem);
        }

        private void grayBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("Gray", Color.Gray, grayBackgroundMenuItem);
        }

        private void lightGrayBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("LightGray", Color.LightGray, lightGrayBackgroundMenuItem);
        }

        private void darkGrayBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("DarkGray", Color.DarkGray, darkGrayBackgroundMenuItem);
        }

        private void transDarkBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            // The three Trans names are saved as written but drawn here in opaque blue shades.
            setButtonBackground("TransDark", Color.MidnightBlue, transDarkBackgroundMenuItem);
        }

        private void transLightBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("TransLight", Color.SteelBlue, transLightBackgroundMenuItem);
        }

        private void transExtraLightBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            setButtonBackground("TransExtraLight", Color.LightSteelBlue, transExtraLightBackgroundMenuItem);
        }

        /// <summary>
        /// Toggles the trailing ")" that marks a rounded background on buttonPack.
        /// </summary>
        private void roundedBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            // The new state is the inverse of the menu check, not of each button, so a mixed
            // selection ends up either all rounded or all square.
            bool rounded = !roundedBackgroundMenuItem.Checked;
            foreach (ImageButton button in targetButtons())
            {
                string pack = (button.ButtonPack ?? "").Replace(")", "");
                // A button with an empty pack never gets a bare ")". For example, "Red" becomes
                // "Red)", and "Red)" turns back into "Red".
                if (pack != "" && !button.buttonType.ToLower().Contains("slide") && (button.ButtonFile == null || button.ButtonFile == ""))
                {
                    button.ButtonPack = pack + (rounded ? ")" : "");
                    button.Invalidate();
                }
            }
            roundedBackgroundMenuItem.Checked = rounded;
            markLayoutChanged();
            // Showing the menu again at its own location keeps it where it was, so several toggles
            // can be set in one visit.
            buttonContextMenu.Show(buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        #endregion

        #region Text

        /// <summary>
        /// Same order as textColorItems without its trailing custom item, since
        /// showButtonContextMenu pairs the two by index.
        /// </summary>
        private static readonly Color[] textColors = { Color.Black, Color.White, Color.Blue, Color.Red, Color.Green, Color.Yellow, Color.Orange, Color.Purple, Color.SaddleBrown, Color.Cyan, Color.Magenta, Color.Gray, Color.LightGray, Color.DarkGray };

        /// <summary>
        /// Builds a new array on each call, with the custom item last.
        /// </summary>
        private ToolStripMenuItem[] textColorItems()
        {
            return new ToolStripMenuItem[] { blackToolStripMenuItem, whiteToolStripMenuItem, blueToolStripMenuItem, redToolStripMenuItem, greenToolStripMenuItem, yellowToolStripMenuItem, orangeToolStripMenuItem, purpleToolStripMenuItem, brownToolStripMenuItem, cyanToolStripMenuItem, magentaToolStripMenuItem, grayToolStripMenuItem, lightGrayToolStripMenuItem, darkGrayToolStripMenuItem, customTextColorMenuItem };
        }

        /// <summary>
        /// A named text colour clears HexColor, so the save writes TextColor's name.
        /// </summary>
        private void setButtonTextColor(Color color, ToolStripMenuItem item)
        {
            foreach (ImageButton button in targetButtons())
            {
                // Spin and slide buttons keep their text colour.
                if (!button.buttonType.ToLower().Contains("spin") && !button.buttonType.ToLower().Contains("slide"))
                {
                    // HexColor is cleared first because the menu treats any non-empty HexColor as
                    // a custom colour.
                    button.HexColor = "";
                    button.TextColor = color;
                }
            }
            // The custom box is emptied so it does not keep showing a colour that no longer
            // applies.
            customTextColorMenuTextBox.Text = "";
            checkOnly(textColorItems(), item);
            markLayoutChanged();
            buttonContextMenu.Hide();
        }

        private void blackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextColor(Color.Black, blackToolStripMenuItem);
        }

        private void whiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextColor(Color.White, whiteToolStripMenuItem);
        }

        private void blueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextColor(Color.Blue, blueToolStripMenuItem);
        }

        private void redToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextColor(Color.Red, redToolStripMenuItem);
        }

        private void greenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextColor(Color.Green, greenToolStripMenuItem);
        }

        private void yellowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextColor(Color.Yellow, yellowToolStripMenuItem);
        }

        private void orangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextColor(Color.Orange, orangeToolStripMenuItem);
        }

        private void purpleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextColor(Color.Purple, purpleToolStripMenuItem);
        }

        private void brownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextColor(Color.SaddleBrown, brownToolStripMenuItem);
        }

        private void cyanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextColor(Color.Cyan, cyanToolStripMenuItem);
        }

        private void magentaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextColor(Color.Magenta, magentaToolStripMenuItem);
        }

        private void grayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextColor(Color.Gray, grayToolStripMenuItem);
        }

        private void lightGrayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextColor(Color.LightGray, lightGrayToolStripMenuItem);
        }

        private void darkGrayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextColor(Color.DarkGray, darkGrayToolStripMenuItem);
        }

        /// <summary>
        /// Enter applies the typed "#RRGGBB" (the "#" may be left off) as the text colour.
        /// </summary>
        private void customTextColorMenuTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys other than Enter just edit the text box and change nothing.
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    // The "#" is added when missing. For example, "FF8800" becomes "#FF8800".
                    string hex = customTextColorMenuTextBox.Text.StartsWith("#") ? customTextColorMenuTextBox.Text : "#" + customTextColorMenuTextBox.Text;
                    // FromHtml is called only to check the value. A value it rejects throws into
                    // the catch, which shows the message and leaves every button unchanged.
                    ColorTranslator.FromHtml(hex);
                    foreach (ImageButton button in targetButtons())
                    {
                        if (!button.buttonType.ToLower().Contains("spin") && !button.buttonType.ToLower().Contains("slide"))
                        {
                            // TextColor is set to Transparent so HexColor alone carries the
                            // colour.
                            button.TextColor = Color.Transparent;
                            button.HexColor = hex;
                        }
                    }
                    // The text box is given the form with "#", which is the form that was stored.
                    customTextColorMenuTextBox.Text = hex;
                    checkOnly(textColorItems(), customTextColorMenuItem);
                    markLayoutChanged();
                    buttonContextMenu.Hide();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        // The values ImageButton.TextSize knows.
        private static readonly string[] textSizes = { "small", "medium", "large", "x-large", "xx-large" };

        private ToolStripMenuItem[] textSizeItems()
        {
            return new ToolStripMenuItem[] { setSmallTextToolStripMenuItem1, setMediumTextToolStripMenuItem1, setLargeTextToolStripMenuItem1, setXLargeTextToolStripMenuItem1, setXXLargeTextToolStripMenuItem1 };
        }

        /// <summary>
        /// size indexes both textSizes and the item array, so it must be between 0 and 4. For
        /// example, 3 writes "x-large" and checks the x-large item.
        /// </summary>
        private void setButtonTextSize(int size)
        {
            foreach (ImageButton button in targetButtons())
            {
                if (!button.buttonType.ToLower().Contains("spin") && !button.buttonType.ToLower().Contains("slide"))
                {
                    button.TextSize = textSizes[size];
                }
            }
            checkOnly(textSizeItems(), textSizeItems()[size]);
            markLayoutChanged();
            buttonContextMenu.Hide();
        }

        private void smallTextToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            setButtonTextSize(0);
        }

        private void mediumTextToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            setButtonTextSize(1);
        }

        private void largeTextToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            setButtonTextSize(2);
        }

        private void xLargeTextToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            setButtonTextSize(3);
        }

        private void xxLargeTextToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            setButtonTextSize(4);
        }

        /// <summary>
        /// "on" or "off" replaces the text position, and a "disabled" marker is kept.
        /// </summary>
        private void setButtonTextShown(bool show)
        {
            foreach (ImageButton button in targetButtons())
            {
                // For example, showing the label on a button with TextLocation "offdisabled" gives
                // "ondisabled".
                button.ShowLabel((show ? "on" : "off") + ((button.TextLocation ?? "").Contains("disabled") ? "disabled" : ""));
            }
            // Both checks are set directly, because exactly one of On Top and Hide applies after
            // this.
            onTopToolStripMenuItem.Checked = show;
            hideToolStripMenuItem.Checked = !show;
            markLayoutChanged();
            buttonContextMenu.Hide();
        }

        private void onTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextShown(true);
        }

        private void hideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setButtonTextShown(false);
        }

        #endregion

        #region Flags

        /// <summary>
        /// A disabled button keeps its text position with a "disabled" suffix, which greys its
        /// text.
        /// </summary>
        private void enabledToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The new state is the inverse of the menu check as it was set when the menu opened.
            bool enable = !enabledToolStripMenuItem.Checked;
            foreach (ImageButton button in targetButtons())
            {
                // The suffix is removed first, so it is never doubled. For example, disabling
                // "ondisabled" again still gives "ondisabled", and enabling it gives "on".
                string location = (button.TextLocation ?? "").Replace("disabled", "");
                button.ShowLabel(enable ? location : location + "disabled");
            }
            enabledToolStripMenuItem.Checked = enable;
            markLayoutChanged();
            buttonContextMenu.Show(buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        private void touchTipMenuItem_Click(object sender, EventArgs e)
        {
            // The direction of the toggle comes from currentButton alone and is then applied to
            // every target. Two menu items show this flag, and both are updated.
            bool show = !currentButton.ShowTouchTip;
            foreach (ImageButton button in targetButtons())
            {
                button.ShowTouchTip = show;
            }
            touchTipMenuItem.Checked = show;
            otherTouchTipMenuItem.Checked = show;
            markLayoutChanged();
            buttonContextMenu.Show(buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        /// <summary>
        /// Saved as "!" after the button's top.
        /// </summary>
        private void stationaryMenuItem_Click(object sender, EventArgs e)
        {
            // As with the touch tip, currentButton sets the direction for the whole selection.
            bool stationary = !currentButton.Stationary;
            foreach (ImageButton button in targetButtons())
            {
                button.Stationary = stationary;
            }
            stationaryMenuItem.Checked = stationary;
            markLayoutChanged();
            buttonContextMenu.Show(buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        /// <summary>
        /// "no" is the default delay. A web button's delay slot holds its tap-refresh flag
        /// ("norefresh"), so web buttons are left alone.
        /// </summary>
        private static bool isDelayed(ImageButton button)
        {
            // Null, empty, "no" and "norefresh" all count as not delayed. Any other value counts
            // as delayed.
            return button.Delay != null && button.Delay != "" && button.Delay != "no" && button.Delay != "norefresh";
        }

        private void delayTouchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The direction comes from currentButton, so a web button that is current always
            // toggles toward "yes", even though web buttons are not written.
            bool delay = !isDelayed(currentButton);
            foreach (ImageButton button in targetButtons())
            {
                // Buttons whose type starts with "web" are skipped, which keeps their "norefresh"
                // value.
                if (!button.buttonType.ToLower().StartsWith("web"))
                {
                    button.Delay = delay ? "yes" : "no";
                }
            }
            delayTouchToolStripMenuItem.Checked = delay;
            markLayoutChanged();
            buttonContextMenu.Show(buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        #endregion

        #region Icon and size

        private void iconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The main window's layout button stays disabled while the chooser is open.
            DeviceConfig.instance.btnDesignLayout.Enabled = false;
            // altImage is cleared and iconImage is set, so the chooser's thumbnail handler applies
            // the pick as an icon and not as a pressed image.
            altImage = false;
            // The chooser shows the icon packs, and iconThumb_MouseClick applies the icon and marks
            // the layout changed.
            iconImage = true;
            configForm.chooseLayoutImage(false, false, false);
        }

        /// <summary>
        /// Opens the size panel with the current button's on-screen size and location, in the same
        /// units MoveButton keeps in step (DeviceLayout.MoveResize.cs).
        /// </summary>
        private void buttonSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // NumericUpDown.Value throws when a value lies outside the control's Minimum and
                // Maximum. The catch turns that into a message box before the panel opens.
                configForm.nudSetButtonWidth.Value = currentButton.Width;
                configForm.nudSetButtonHeight.Value = currentButton.Height;
                configForm.nudSetButtonLeft.Value = currentButton.Left;
                configForm.nudSetButtonTop.Value = currentButton.Top;
                if (Properties.Settings.Default.UndockDesigner)
                {
                    // With the designer undocked, the panel is centred on the first quarter of
                    // this panel's width. For example, Left 100, Width 800 and a panel width of
                    // 200 give 100 + 200 - 100 = 200.
                    configForm.pnlSetButtonSize.Left = this.Left + (this.Width / 4) - (configForm.pnlSetButtonSize.Width / 2);
                }
                configForm.pnlSetButtonSize.BringToFront();
                configForm.pnlSetButtonSize.Visible = true;
                // As for the watch index panel, the rest of the window waits for confirm or cancel.
                configForm.pnlMain.Enabled = false;
                configForm.menuStrip1.Enabled = false;
                // The designer is disabled as well, so no button can be moved while its size is
                // being set.
                Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Layout images

        private static string layoutImagesZip(string zipName)
        {
            // The data path may or may not end in a backslash. Either way, the result is the path
            // followed by images\name.zip.
            return Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath + "images\\" + zipName + ".zip" : Properties.Settings.Default.ConfigDataPath + "\\images\\" + zipName + ".zip";
        }

        private string layoutImageEntry()
        {
            // The entry name has no scale suffix or extension. Callers add "@2x.jpg", "@3x.jpg" or
            // ".jpg", so the name depends on the current LocationName and ActivityName.
            return "layouts/touchcontrol_remote_" + LocationName + "^" + ActivityName;
        }

        /// <summary>
        /// Removes every variant (@2x, @3x, plain) of this layout's picture; true when one was
        /// there.
        /// </summary>
        private bool removeLayoutImageEntries(ZipFile zf)
        {
            bool removed = false;
            foreach (string suffix in new string[] { "@2x.jpg", "@3x.jpg", ".jpg" })
            {
                // The Ionic ZipFile indexer returns null for an entry that is not there, so only
                // the variants that exist are removed.
                if (zf[layoutImageEntry() + suffix] != null)
                {
                    zf.RemoveEntry(layoutImageEntry() + suffix);
                    removed = true;
                }
            }
            return removed;
        }

        /// <summary>
        /// Captures the layout from the screen, as saveButtonImage does for a button, and stores
        /// it as layouts/touchcontrol_remote_Location^Activity[@2x].jpg (@2x when retina) in the
        /// iPhone (0) or iPad (1) layouts archive, or in the hidden layouts archive for an inactive
        /// activity. Other variants of the name are dropped, as the picker takes @2x first. The
        /// template picker (DeviceConfig.ActivitySelection.cs) reads it from there. A failure does not stop the
        /// layout save that calls this.
        /// </summary>
        internal void saveLayoutImage(bool retina, int deviceType, bool inactive)
        {
            // The border colour is saved before the try so it can be restored whatever happens
            // inside.
            Color origBorderColor = buttonBorderColor;
            try
            {
                // The button outlines are designer-only, so they are left out of the picture.
                buttonBorderColor = Color.Transparent;
                // Hiding the info, refreshing and pumping messages makes sure the repaint without
                // outlines has reached the screen before it is copied.
                HideButtonInfo();
                currentDeviceLayout.Refresh();
                Application.DoEvents();

                // The client area is converted to screen coordinates because CopyFromScreen reads
                // screen pixels. Anything covering the layout on screen is copied too.
                Rectangle rect = currentDeviceLayout.RectangleToScreen(currentDeviceLayout.ClientRectangle);
                using (Bitmap btmp = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppArgb))
                using (Graphics gfxScreenshot = Graphics.FromImage(btmp))
                using (MemoryStream jpg = new MemoryStream())
                {
                    gfxScreenshot.CopyFromScreen(rect.Left, rect.Top, 0, 0, rect.Size, CopyPixelOperation.SourceCopy);
                    // The image is saved as JPEG, so the alpha channel of the 32bpp bitmap is not
                    // kept.
                    btmp.Save(jpg, ImageFormat.Jpeg);

                    // When inactive is true, the hidden archive is used whatever deviceType is.
                    // Otherwise, deviceType 1 picks the iPad archive and any other value picks the
                    // iPhone archive.
                    String zipFileName = layoutImagesZip(inactive ? "touchcontrol_hidden_layouts" : deviceType == 1 ? "touchcontrol_remote_layouts_ipad" : "touchcontrol_remote_layouts_iphone");
                    if (!File.Exists(zipFileName))
                    {
                        // An empty archive is written first so that ZipFile.Read has a file to
                        // open.
                        new ZipOutputStream(zipFileName).Close();
                    }
                    using (ZipFile zf = ZipFile.Read(zipFileName))
                    {
                        // Old variants are removed before the new entry is added, so the archive
                        // never holds two resolutions of one layout and AddEntry is never given a
                        // name already present.
                        removeLayoutImageEntries(zf);
                        zf.AddEntry(layoutImageEntry() + (retina ? "@2x" : "") + ".jpg", jpg.ToArray());
                        zf.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // The border colour is restored outside the try, so a failed capture still leaves the
            // outlines as they were. The invalidate then repaints them.
            buttonBorderColor = origBorderColor;
            currentDeviceLayout.Invalidate(true);
        }

        /// <summary>
        /// An activity's picture lives in one archive only: an inactive activity's is removed from
        /// its device's layouts archive, an active one's from the hidden layouts archive.
        /// </summary>
        internal void removeLayoutImage(bool inactive)
        {
            try
            {
                // The flag is reversed here. inactive true targets the device archive, chosen by
                // the current device type, and inactive false targets the hidden archive, so this
                // clears the copy that saveLayoutImage did not just write.
                String zipFileName = layoutImagesZip(!inactive ? "touchcontrol_hidden_layouts" : xmlParser.XmlIsDeviceTypeiPad() ? "touchcontrol_remote_layouts_ipad" : "touchcontrol_remote_layouts_iphone");
                if (File.Exists(zipFileName))
                {
                    using (ZipFile zf = ZipFile.Read(zipFileName))
                    {
                        // The archive is rewritten only when an entry was actually removed.
                        if (removeLayoutImageEntries(zf))
                        {
                            zf.Save();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        private void unloadLayout()
        {
            // Does nothing when no layout is loaded. Otherwise the layout control is removed,
            // disposed and cleared, so LoadLayout can build a fresh one.
            if (currentDeviceLayout != null)
            {
                Controls.Remove(currentDeviceLayout);
                currentDeviceLayout.Dispose();
                currentDeviceLayout = null;
            }
        }

        /// <summary>
        /// Loads every iPhone (0) or iPad (1) activity in turn into this designer and saves its
        /// layout picture. The designer is shown (and its window widened) while it runs; an open
        /// designer is reopened on its own activity afterwards.
        /// </summary>
        internal void generateLayoutImages(int deviceType)
        {
            // Refused while edits are unsaved, because each activity in turn replaces the layout
            // loaded here.
            if (shouldSaveLayout)
            {
                MessageBox.Show("Please save the current layout before generating layout images.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Names, visibility and sizes are saved so the current activity and window can be
            // restored after the loop.
            string origLocation = xmlParser.LocationName;
            string origActivity = xmlParser.ActivityName;
            bool origVisible = Visible;
            Size origSize = Size;
            Form host = FindForm();
            Size origHostSize = host != null ? host.ClientSize : Size.Empty;
            int generated = 0;
            // The flag stays set for the whole run. It is cleared after the catch, so an error
            // does not leave it on.
            generatingLayoutImages = true;
            try
            {
                Visible = true;
                BringToFront();
                // For example, "Kitchen - Movie" is split at the first " - " into location
                // "Kitchen" and activity "Movie".
                foreach (string actLoc in xmlParser.XmlGetAllSortedActivitiesAndLocations(true, true))
                {
                    // "Location - Activity"
                    xmlParser.LocationName = actLoc.Substring(0, actLoc.IndexOf(" - "));
                    xmlParser.ActivityName = actLoc.Substring(actLoc.IndexOf(" - ") + 3);
                    // The parser's names are set first because these checks read them. Watch
                    // activities are skipped, as are activities whose iPad type does not match
                    // deviceType.
                    if (xmlParser.XmlIsDeviceTypeWatch() || xmlParser.XmlIsDeviceTypeiPad() != (deviceType == 1))
                    {
                        continue;
                    }
                    LocationName = xmlParser.LocationName;
                    ActivityName = xmlParser.ActivityName;
                    unloadLayout();
                    LoadLayout(this, false);
                    // The width is the layout's width plus 2. The height is the larger of the
                    // original height and the layout's height plus 2.
                    Size = new Size(currentDeviceLayout.Width + 2, Math.Max(origSize.Height, currentDeviceLayout.Height + 2));
                    // The picture is taken from the screen, so the whole layout must be inside the
                    // window.
                    if (host != null && (host.ClientSize.Width < Right || host.ClientSize.Height < Bottom))
                    {
                        // The host window only grows here, up to this panel's right and bottom
                        // edges. The original size is restored after the loop.
                        host.ClientSize = new Size(Math.Max(host.ClientSize.Width, Right), Math.Max(host.ClientSize.Height, Bottom));
                    }
                    currentDeviceLayout.Visible = true;
                    Application.DoEvents();
                    // The image is always saved as the @2x variant, into the archive that matches
                    // whether the activity is active, and the copy in the other archive is then
                    // removed.
                    saveLayoutImage(true, deviceType, !xmlParser.XmlIsActivityActive());
                    removeLayoutImage(!xmlParser.XmlIsActivityActive());
                    // saveLayoutImage handles its own errors, so an activity is counted even when
                    // its capture failed.
                    generated++;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Everything from here on runs whether the loop finished or failed, because the catch
            // does not return.
            generatingLayoutImages = false;
            xmlParser.LocationName = origLocation;
            xmlParser.ActivityName = origActivity;
            LocationName = origLocation;
            ActivityName = origActivity;
            // The last generated activity's layout is dropped, so the designer does not keep
            // showing it.
            unloadLayout();
            Size = origSize;
            if (host != null)
            {
                host.ClientSize = origHostSize;
            }
            if (configForm.designerVisible)
            {
                // Closing and reopening rebuilds and scales the designer's own layout.
                configForm.btnDesignLayout_Click(null, null);
                configForm.btnDesignLayout_Click(null, null);
            }
            else
            {
                Visible = origVisible;
            }
            // The count covers only activities that matched the device type.
            MessageBox.Show(generated.ToString() + " layout images generated.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }

    /// <summary>
    /// Orders ImageButtons by Index, the z-order slot written on save (0 = front).
    /// </summary>
    internal class ButtonIndexSorter : IComparer
    {
        /// <summary>
        /// The default is Ascending. Any value other than Ascending or Descending makes every pair
        /// compare as equal.
        /// </summary>
        public SortOrder Order { get; set; } = SortOrder.Ascending;

        public int Compare(object x, object y)
        {
            // The casts throw for anything that is not an ImageButton. For example, Index 2
            // against 5 gives a negative result in ascending order and a positive one in
            // descending order.
            int result = ((ImageButton)x).Index.CompareTo(((ImageButton)y).Index);
            if (Order == SortOrder.Descending)
            {
                return -result;
            }
            return Order == SortOrder.Ascending ? result : 0;
        }
    }

    /// <summary>
    /// The Win32 RECT filled by GetWindowRect.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct RECT
    {
        /// <summary>
        /// The fields follow the Win32 RECT order (left, top, right, bottom), which sequential
        /// layout keeps for marshalling. Right and Bottom are edges, not width and height.
        /// </summary>
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
