/*
 * Context-menu handlers for the layout panel that change a button's text color, background color,
 * pressed-image setting, size, stacking order and rotation. Most handlers branch the same way:
 * when a multi-selection exists and currentButton is part of it, they apply the change to each
 * eligible button in multiSelButtons, skipping types by a case-insensitive substring of
 * buttonType; otherwise they change only currentButton and reset the matching menu check marks.
 * After an edit they set shouldSaveLayout and append one "*" to the config form's title and nav
 * bar label. The two color-dialog handlers load ColorDialog's custom colors from
 * Settings.Default.CustomColors and save the dialog's custom colors back when it closes.
 * Background colors live in buttonPack as "#RRGGBB", with ")" appended when the rounded-background
 * item is checked, and that ")" is stripped before parsing.
 */
using System.Drawing;
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using Ionic.Zip;
using Settings = TouchControl.Properties.Settings;
using System.Web;
using ZeroconfService;

namespace TouchControl
{
    public partial class DeviceLayout : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Uppercase hex lookup table indexed by a 4-bit value from 0 to 15; ColorToHexString reads
        /// one entry for each nibble.
        /// </summary>
        private static Char[] hexDigits =
           {
         '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'
        };

        /// <summary>
        /// Only the Enter key does anything. The typed text is checked by parsing it and then
        /// stored as the background color, with the same multi-select, check-mark and
        /// rounded-marker handling as customBackgroundMenuItem_Click.
        /// </summary>
        private void txtCustomBackgroundColor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Adds a leading "#" when it is missing, so "FF8800" and "#FF8800" both become
                // "#FF8800".
                string customColor = txtCustomBackgroundColor.Text.StartsWith("#") ? txtCustomBackgroundColor.Text : "#" + txtCustomBackgroundColor.Text;
                try
                {
                    // The parsed value is discarded; the call only checks the text. Invalid text
                    // throws, shows the message and returns before any button changes. ")" is
                    // removed first, the same way the text is parsed when BackColor is set below.
                    ColorTranslator.FromHtml(customColor.Replace(")", ""));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The selection is used only if the button the menu was opened on is itself
                // selected; otherwise only that button changes.
                if (multiSelButtons.Count > 0 && currentButton.multiSelect)
                {
                    foreach (ImageButton button in multiSelButtons)
                    {
                        // Buttons whose type contains "slide" keep their background.
                        if (!button.buttonType.ToLower().Contains("slide"))
                        {
                            button.buttonPack = customColor;
                            // BackColor is parsed before the rounded marker is appended, so the
                            // ")" is added only to the stored buttonPack string.
                            button.BackColor = ColorTranslator.FromHtml(button.buttonPack.Replace(")", ""));
                            if (roundedBackgroundMenuItem.Checked)
                            {
                                // A trailing ")" on buttonPack records the rounded-background
                                // choice; customBackgroundMenuItem_Click strips it again when it
                                // reads the color back.
                                button.buttonPack += ")";
                            }
                        }
                    }
                }
                else
                {
                    currentButton.buttonPack = customColor;
                    // Writes the normalized "#..." form back so the text box shows what was
                    // stored.
                    txtCustomBackgroundColor.Text = currentButton.buttonPack;
                    // Unchecks every preset background item so that only the custom item below
                    // shows as checked for this button.
                    clearBackgroundMenuItem.Checked = false;
                    blackBackgroundMenuItem.Checked = false;
                    whiteBackgroundMenuItem.Checked = false;
                    blueBackgroundMenuItem.Checked = false;
                    redBackgroundMenuItem.Checked = false;
                    greenBackgroundMenuItem.Checked = false;
                    yellowBackgroundMenuItem.Checked = false;
                    orangeBackgroundMenuItem.Checked = false;
                    purpleBackgroundMenuItem.Checked = false;
                    brownBackgroundMenuItem.Checked = false;
                    cyanBackgroundMenuItem.Checked = false;
                    magentaBackgroundMenuItem.Checked = false;
                    grayBackgroundMenuItem.Checked = false;
                    lightGrayBackgroundMenuItem.Checked = false;
                    darkGrayBackgroundMenuItem.Checked = false;
                    transDarkBackgroundMenuItem.Checked = false;
                    transLightBackgroundMenuItem.Checked = false;
                    transExtraLightBackgroundMenuItem.Checked = false;
                    customBackgroundMenuItem.Checked = true;
                    currentButton.BackColor = ColorTranslator.FromHtml(currentButton.buttonPack.Replace(")", ""));
                    if (roundedBackgroundMenuItem.Checked)
                    {
                        currentButton.buttonPack += ")";
                    }
                }
                // Marks the layout as needing a save. The EndsWith guard keeps repeated edits from
                // stacking asterisks, e.g. "Layout*" stays "Layout*".
                shouldSaveLayout = true;
                if (!ConfigForm.Text.EndsWith("*"))
                {
                    ConfigForm.Text = ConfigForm.Text + "*";
                    ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
                }
                buttonContextMenu.Hide();
            }
        }
        /// <summary>
        /// Returns six uppercase hex digits for R, G and B with no "#" and no alpha; callers add
        /// the "#". Example: R=255, G=136, B=0 gives 255 as 15,15 → "FF", 136 as 8,8 → "88", 0 →
        /// "00", result "FF8800".
        /// </summary>
        public static string ColorToHexString(Color color)
        {
            byte[] bytes = new byte[3];
            bytes[0] = color.R;
            bytes[1] = color.G;
            bytes[2] = color.B;
            // Two characters for each byte: the high nibble (b >> 4) then the low nibble (b &
            // 0xF).
            char[] chars = new char[bytes.Length * 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                int b = bytes[i];
                chars[i * 2] = hexDigits[b >> 4];
                chars[i * 2 + 1] = hexDigits[b & 0xF];
            }
            return new string(chars);
        }
        /// <summary>
        /// Opens a color dialog for the button text color and stores the choice as "#RRGGBB" in
        /// HexColor, for the selection or for currentButton.
        /// </summary>
        private void customTextColorMenuItem_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            try
            {
                // Loads the saved custom colors into the dialog. Each stored item is unboxed as
                // int, and an item of another type throws; the error is shown and the dialog opens
                // without the saved colors.
                if (Settings.Default.CustomColors != null && Settings.Default.CustomColors.Count > 0)
                {
                    int[] list = new int[Settings.Default.CustomColors.Count];
                    for (int i = 0; i < Settings.Default.CustomColors.Count; i++)
                    {
                        list[i] = (int)Settings.Default.CustomColors[i];
                    }
                    colorDialog.CustomColors = list;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Pre-fills only when nothing is multi-selected. An empty or null HexColor leaves the
            // dialog on its default color.
            if (multiSelButtons.Count == 0)
            {
                if (currentButton.HexColor != null && currentButton.HexColor != "")
                {
                    colorDialog.Color = ColorTranslator.FromHtml(currentButton.HexColor);
                }
                customTextColorMenuTextBox.Text = currentButton.HexColor;
            }
            colorDialog.AllowFullOpen = true;
            colorDialog.FullOpen = true;
            // The context menu is closed before the modal dialog opens.
            buttonContextMenu.Hide();
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                // After OK the text box always holds "#" plus six digits, so the StartsWith checks
                // below always find the "#".
                customTextColorMenuTextBox.Text = "#" + ColorToHexString(colorDialog.Color);

                if (multiSelButtons.Count > 0 && currentButton.multiSelect)
                {
                    foreach (ImageButton button in multiSelButtons)
                    {
                        // Spin and slide button types keep their text color.
                        if (!button.buttonType.ToLower().Contains("spin") && !button.buttonType.ToLower().Contains("slide"))
                        {
                            button.HexColor = customTextColorMenuTextBox.Text.StartsWith("#") ? customTextColorMenuTextBox.Text : "#" + customTextColorMenuTextBox.Text;
                        }
                    }
                }
                else
                {
                    // In the single-button path every preset text-color item is unchecked and the
                    // custom item checked, so the menu reflects the new hex color.
                    currentButton.TextColor = Color.Transparent;
                    currentButton.HexColor = customTextColorMenuTextBox.Text.StartsWith("#") ? customTextColorMenuTextBox.Text : "#" + customTextColorMenuTextBox.Text;
                    customTextColorMenuTextBox.Text = currentButton.HexColor;
                    blackToolStripMenuItem.Checked = false;
                    whiteToolStripMenuItem.Checked = false;
                    blueToolStripMenuItem.Checked = false;
                    redToolStripMenuItem.Checked = false;
                    greenToolStripMenuItem.Checked = false;
                    yellowToolStripMenuItem.Checked = false;
                    orangeToolStripMenuItem.Checked = false;
                    purpleToolStripMenuItem.Checked = false;
                    brownToolStripMenuItem.Checked = false;
                    cyanToolStripMenuItem.Checked = false;
                    magentaToolStripMenuItem.Checked = false;
                    grayToolStripMenuItem.Checked = false;
                    lightGrayToolStripMenuItem.Checked = false;
                    darkGrayToolStripMenuItem.Checked = false;
                    customTextColorMenuItem.Checked = true;
                }
                shouldSaveLayout = true;
                if (!ConfigForm.Text.EndsWith("*"))
                {
                    ConfigForm.Text = ConfigForm.Text + "*";
                    ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
                }
                buttonContextMenu.Hide();
            }
            // Runs whether the dialog ended with OK or Cancel. The stored list is emptied, or
            // created if null, then refilled from the dialog's whole custom-color array, so edits
            // the user made to the custom palette persist either way.
            if (Settings.Default.CustomColors != null)
            {
                Settings.Default.CustomColors.Clear();
            }
            else
            {
                Settings.Default.CustomColors = new ArrayList();
            }
            try
            {
                for (int i = 0; i < colorDialog.CustomColors.Length; i++)
                {
                    Settings.Default.CustomColors.Add(colorDialog.CustomColors[i]);
                }
                // Errors while saving settings are only shown to the user; the button changes
                // above stay in effect.
                Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Same flow as customTextColorMenuItem_Click, but for the background: the result goes into
        /// buttonPack and BackColor, and slider types are the only ones skipped.
        /// </summary>
        private void customBackgroundMenuItem_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();

            try
            {
                // Saved custom colors are loaded as in the text-color handler; a bad item shows
                // the error and the dialog opens without them.
                if (Settings.Default.CustomColors != null && Settings.Default.CustomColors.Count > 0)
                {
                    int[] list = new int[Settings.Default.CustomColors.Count];
                    for (int i = 0; i < Settings.Default.CustomColors.Count; i++)
                    {
                        list[i] = (int)Settings.Default.CustomColors[i];
                    }
                    colorDialog.CustomColors = list;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            if (multiSelButtons.Count == 0)
            {
                // buttonPack counts as a color only when it starts with "#". Any other value, or
                // null, clears the text box and leaves the dialog on its default color. The
                // rounded ")" is removed both for parsing and for display.
                if (currentButton.buttonPack != null && currentButton.buttonPack.StartsWith("#"))
                {
                    colorDialog.Color = ColorTranslator.FromHtml(currentButton.buttonPack.Replace(")", ""));
                    txtCustomBackgroundColor.Text = currentButton.buttonPack.Replace(")", "");
                }
                else
                {
                    txtCustomBackgroundColor.Text = "";
                }
            }
            colorDialog.AllowFullOpen = true;
            colorDialog.FullOpen = true;
            buttonContextMenu.Hide();
            // Nothing is applied on Cancel, but the custom palette below is still saved.
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                txtCustomBackgroundColor.Text = "#" + ColorToHexString(colorDialog.Color);

                if (multiSelButtons.Count > 0 && currentButton.multiSelect)
                {
                    foreach (ImageButton button in multiSelButtons)
                    {
                        // Slider types are skipped here as in the Enter-key handler.
                        if (!button.buttonType.ToLower().Contains("slide"))
                        {
                            button.buttonPack = txtCustomBackgroundColor.Text.StartsWith("#") ? txtCustomBackgroundColor.Text : "#" + txtCustomBackgroundColor.Text;
                            // The color is read back through ButtonPack right after buttonPack is
                            // set, and ")" is still stripped before parsing.
                            button.BackColor = ColorTranslator.FromHtml(button.ButtonPack.Replace(")", ""));
                            if (roundedBackgroundMenuItem.Checked)
                            {
                                button.buttonPack += ")";
                            }
                        }
                    }
                }
                else
                {
                    // The text box was just set to "#" plus hex, so this stores that value
                    // unchanged.
                    currentButton.buttonPack = txtCustomBackgroundColor.Text.StartsWith("#") ? txtCustomBackgroundColor.Text : "#" + txtCustomBackgroundColor.Text;
                    clearBackgroundMenuItem.Checked = false;
                    blackBackgroundMenuItem.Checked = false;
                    whiteBackgroundMenuItem.Checked = false;
                    blueBackgroundMenuItem.Checked = false;
                    redBackgroundMenuItem.Checked = false;
                    greenBackgroundMenuItem.Checked = false;
                    yellowBackgroundMenuItem.Checked = false;
                    orangeBackgroundMenuItem.Checked = false;
                    purpleBackgroundMenuItem.Checked = false;
                    brownBackgroundMenuItem.Checked = false;
                    cyanBackgroundMenuItem.Checked = false;
                    magentaBackgroundMenuItem.Checked = false;
                    grayBackgroundMenuItem.Checked = false;
                    lightGrayBackgroundMenuItem.Checked = false;
                    darkGrayBackgroundMenuItem.Checked = false;
                    transDarkBackgroundMenuItem.Checked = false;
                    transLightBackgroundMenuItem.Checked = false;
                    transExtraLightBackgroundMenuItem.Checked = false;
                    customBackgroundMenuItem.Checked = true;
                    // BackColor is set from the plain "#RRGGBB" before the rounded marker is
                    // appended.
                    currentButton.BackColor = ColorTranslator.FromHtml(currentButton.ButtonPack.Replace(")", ""));
                    if (roundedBackgroundMenuItem.Checked)
                    {
                        currentButton.buttonPack += ")";
                    }
                }
                shouldSaveLayout = true;
                if (!ConfigForm.Text.EndsWith("*"))
                {
                    ConfigForm.Text = ConfigForm.Text + "*";
                    ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
                }
                buttonContextMenu.Hide();
            }
            // As in the text-color handler, the dialog's custom colors replace the stored list
            // whatever the dialog result was.
            if (Settings.Default.CustomColors != null)
            {
                Settings.Default.CustomColors.Clear();
            }
            else
            {
                Settings.Default.CustomColors = new ArrayList();
            }
            try
            {
                for (int i = 0; i < colorDialog.CustomColors.Length; i++)
                {
                    Settings.Default.CustomColors.Add(colorDialog.CustomColors[i]);
                }
                Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void setBackgroundColorMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Toggles the "^no_animation^" marker in AltButtonFile, which the pressed-image handlers
        /// below test for.
        /// </summary>
        private void disableAnimationtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                foreach (ImageButton button in multiSelButtons)
                {
                    // Spin, slide, label, web, text, client and listen types are excluded by
                    // substring. Each remaining button is toggled on its own, so a mixed selection
                    // ends up inverted button by button rather than all set the same way.
                    if (!button.buttonType.ToLower().Contains("spin") && !button.buttonType.ToLower().Contains("slide") && !button.buttonType.ToLower().Contains("label") && !button.buttonType.ToLower().Contains("web") && !button.buttonType.ToLower().Contains("text") && !button.buttonType.ToLower().Contains("client") && !button.buttonType.ToLower().Contains("listen"))
                    {
                        if (button.AltButtonFile == "^no_animation^")
                        {
                            button.AltButtonFile = "";
                        }
                        else
                        {
                            // In the multi-select path any existing pressed-image file is replaced
                            // by the marker without a prompt.
                            button.AltButtonFile = "^no_animation^";
                        }

                    }
                }


            }
            else
            {
                // In single-button mode a button that already has the marker is set back to "" (no
                // pressed image).
                if (currentButton.AltButtonFile == "^no_animation^")
                {
                    currentButton.AltButtonFile = "";
                    return;
                }
                // An existing pressed-image file is replaced only if the user answers Yes; No
                // leaves AltButtonFile unchanged.
                if (currentButton.AltButtonFile != null && currentButton.AltButtonFile != "")
                {
                    if (MessageBox.Show("Pressed image will be disabled for this button. Continue?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        currentButton.AltButtonFile = "^no_animation^";
                        return;
                    }
                }
                else
                {
                    // No pressed image was set (null or ""), so the marker is set without asking.
                    currentButton.AltButtonFile = "^no_animation^";
                }
            }
        }
        /// <summary>
        /// Resizes buttons to their image's natural size scaled by configForm.currentScaleHeight,
        /// or to a default square when they have no image file.
        /// </summary>
        private void resetImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                foreach (ImageButton button in multiSelButtons)
                {
                    if (!button.buttonType.ToLower().Contains("spin") && !button.buttonType.ToLower().Contains("slide"))
                    {
                        // Without an image file the button becomes a square: 80 for iPad layouts,
                        // 40 otherwise, times the scale. Example: scale 0.5 on iPad gives
                        // Math.Round(40.0) = 40 px per side.
                        if (button.ButtonFile == null || button.ButtonFile == "")
                        {
                            if (configForm.xmlParser.XmlIsDeviceTypeiPad())
                            {
                                button.Width = (int)Math.Round(80f * configForm.currentScaleHeight, 0);
                                button.Height = (int)Math.Round(80f * configForm.currentScaleHeight, 0);
                            }
                            else
                            {
                                button.Width = (int)Math.Round(40f * configForm.currentScaleHeight, 0);
                                button.Height = (int)Math.Round(40f * configForm.currentScaleHeight, 0);
                            }
                        }
                        else
                        {
                            // The image is read from the zip named by ButtonPack, using ButtonFile
                            // as the entry.
                            Image image = GetImageFromZip(button.ButtonPack, button.ButtonFile);
                            // Files with "@2x." are drawn at half their pixel size. Example: a
                            // 120×80 "@2x." image at scale 1.5 gives 60×1.5 = 90 by 40×1.5 = 60.
                            // The halving uses integer division, so 121 wide becomes 60 before
                            // scaling.
                            if (button.ButtonFile.Contains("@2x."))
                            {
                                button.Width = (int)Math.Round(((image.Width / 2) * configForm.currentScaleHeight), 0);
                                button.Height = (int)Math.Round(((image.Height / 2) * configForm.currentScaleHeight), 0);
                            }
                            else
                            {
                                button.Width = (int)Math.Round(image.Width * configForm.currentScaleHeight, 0);
                                button.Height = (int)Math.Round(image.Height * configForm.currentScaleHeight, 0);
                            }
                            // For any rotation other than 0, 180 or -180 the bounds become a
                            // square of the larger side, e.g. 90×60 at 90° becomes 90×90, so the
                            // rotated image does not change the bounds.
                            if (button.Rotation != 0 && button.Rotation != 180 && button.Rotation != -180)
                            {
                                button.Width = button.Width > button.Height ? button.Width : button.Height;
                                button.Height = button.Width;
                            }
                            image = null;
                        }
                        // Repaints each resized button in the selection.
                        button.Invalidate();
                    }
                }
            }
            else
            {
                // Same sizing rules as the multi-select loop above, applied to currentButton only.
                if (currentButton.ButtonFile == null || currentButton.ButtonFile == "")
                {
                    if (configForm.xmlParser.XmlIsDeviceTypeiPad())
                    {
                        currentButton.Width = (int)Math.Round(80f * configForm.currentScaleHeight, 0);
                        currentButton.Height = (int)Math.Round(80f * configForm.currentScaleHeight, 0);
                    }
                    else
                    {
                        currentButton.Width = (int)Math.Round(40f * configForm.currentScaleHeight, 0);
                        currentButton.Height = (int)Math.Round(40f * configForm.currentScaleHeight, 0);
                    }
                }
                else
                {
                    Image image = GetImageFromZip(currentButton.ButtonPack, currentButton.ButtonFile);
                    if (currentButton.ButtonFile.Contains("@2x."))
                    {
                        currentButton.Width = (int)Math.Round(((image.Width / 2) * configForm.currentScaleHeight), 0);
                        currentButton.Height = (int)Math.Round(((image.Height / 2) * configForm.currentScaleHeight), 0);
                    }
                    else
                    {
                        currentButton.Width = (int)Math.Round(image.Width * configForm.currentScaleHeight, 0);
                        currentButton.Height = (int)Math.Round(image.Height * configForm.currentScaleHeight, 0);
                    }
                    if (currentButton.Rotation != 0 && currentButton.Rotation != 180 && currentButton.Rotation != -180)
                    {
                        currentButton.Width = currentButton.Width > currentButton.Height ? currentButton.Width : currentButton.Height;
                        currentButton.Height = currentButton.Width;
                    }
                    image = null;
                }
            }
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
        }
        /// <summary>
        /// Opens the image chooser for the main button image. altImage and iconImage are cleared
        /// first, and they say which image the chooser's result replaces; the third argument is
        /// true only for "group" buttons.
        /// </summary>
        private void setImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The design-layout button on the device config form is disabled while the chooser is
            // in use.
            DeviceConfig.instance.btnDesignLayout.Enabled = false;
            altImage = false;
            iconImage = false;
            configForm.chooseLayoutImage(false, false, currentButton.buttonType.ToLower() == "group");
            // The layout is marked dirty here, when the chooser is opened, not after a selection.
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
        }


        /// <summary>
        /// Opens the chooser for the pressed (alternate) image. altImage=true sends the result to
        /// AltButtonFile instead of the main image.
        /// </summary>
        private void selectPressedButtonImage_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                // disabledMsg lets the loop act at most once. The first pass either shows the
                // message or opens the chooser, and every later pass does nothing. The marker
                // check reads currentButton on each pass, and the group flag comes from the first
                // button in the list.
                bool disabledMsg = false;
                foreach (ImageButton button in multiSelButtons)
                {
                    if (currentButton.AltButtonFile == "^no_animation^")
                    {
                        if (!disabledMsg)
                        {
                            MessageBox.Show("Pressed image not available when button animation is disabled.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            disabledMsg = true;
                        }
                    }
                    else
                    {
                        if (!disabledMsg)
                        {
                            altImage = true;
                            iconImage = false;
                            configForm.chooseLayoutImage(false, false, button.buttonType.ToLower() == "group");
                            disabledMsg = true;
                        }
                    }
                }
            }
            else
            {
                // A button with animation disabled cannot get a pressed image, so the chooser is
                // not opened.
                if (currentButton.AltButtonFile == "^no_animation^")
                {
                    MessageBox.Show("Pressed image not available when button animation is disabled.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                altImage = true;
                iconImage = false;
                configForm.chooseLayoutImage(false, false, currentButton.buttonType.ToLower() == "group");
            }
        }
        /// <summary>
        /// Sets AltButtonFile to the "^auto^" marker for buttons that do not have animation
        /// disabled.
        /// </summary>
        private void autoPressedButtonImage_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                // Buttons with the no-animation marker are skipped. disabledMsg makes sure the
                // error is shown at most once however many such buttons are in the selection.
                bool disabledMsg = false;
                foreach (ImageButton button in multiSelButtons)
                {
                    if (button.AltButtonFile == "^no_animation^")
                    {
                        if (!disabledMsg)
                        {
                            MessageBox.Show("Pressed image not available when button animation is disabled.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            disabledMsg = true;
                        }
                    }
                    else
                    {
                        altImage = true;
                        button.AltButtonFile = "^auto^";
                        shouldSaveLayout = true;
                        if (!ConfigForm.Text.EndsWith("*"))
                        {
                            ConfigForm.Text = ConfigForm.Text + "*";
                            ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
                        }
                    }
                }
            }
            else
            {
                if (currentButton.AltButtonFile == "^no_animation^")
                {
                    MessageBox.Show("Pressed image not available when button animation is disabled.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                altImage = true;
                currentButton.AltButtonFile = "^auto^";
                // Only the single-button path updates the menu caption to show the new mode.
                setPressedImageToolStripMenuItem.Text = "Pressed Image [Auto]";
                shouldSaveLayout = true;
                if (!ConfigForm.Text.EndsWith("*"))
                {
                    ConfigForm.Text = ConfigForm.Text + "*";
                    ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
                }
            }
        }
        /// <summary>
        /// Clears AltButtonFile to "" (no pressed image), except on buttons whose animation is
        /// disabled.
        /// </summary>
        private void nonePressedButtonImage_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                foreach (ImageButton button in multiSelButtons)
                {
                    // Reaching a button with the no-animation marker ends the whole handler.
                    // Buttons earlier in the list have already been cleared; the rest stay
                    // unchanged.
                    if (button.AltButtonFile == "^no_animation^")
                    {
                        return;
                    }
                    altImage = true;
                    button.AltButtonFile = "";
                    shouldSaveLayout = true;
                    if (!ConfigForm.Text.EndsWith("*"))
                    {
                        ConfigForm.Text = ConfigForm.Text + "*";
                        ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
                    }
                }
            }
            else
            {
                // Returns without a message when animation is disabled, unlike the auto handler.
                if (currentButton.AltButtonFile == "^no_animation^")
                {
                    return;
                }
                altImage = true;
                currentButton.AltButtonFile = "";
                // The caption changes only in the single-button path, as in the auto handler.
                setPressedImageToolStripMenuItem.Text = "Pressed Image [None]";
                shouldSaveLayout = true;
                if (!ConfigForm.Text.EndsWith("*"))
                {
                    ConfigForm.Text = ConfigForm.Text + "*";
                    ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
                }
            }
        }
        /// <summary>
        /// Raises the selection, or currentButton, to the top both in the panel's control order and
        /// in the XML layout, so the saved order matches what is shown. Any non-empty selection is
        /// used here, without checking currentButton.multiSelect.
        /// </summary>
        private void bringToFrontMenuItem1_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0)
            {
                foreach (ImageButton button in multiSelButtons)
                {
                    button.BringToFront();
                    xmlParser.XmlBringButtonToFront(button.DeviceName, button.ButtonName, button.GroupParent);
                }
            }
            else
            {
                currentButton.BringToFront();
                xmlParser.XmlBringButtonToFront(currentButton.DeviceName, currentButton.ButtonName, currentButton.GroupParent);
            }
            // In WinForms BringToFront moves a control to index 0 of its parent's Controls, so
            // index 0 now points at the front-most button.
            configForm.currentControlButtonIndex = 0;
            // Group display is refreshed after the z-order changes.
            refreshAllGroups();
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }            
        }
        /// <summary>
        /// Lowers the selection, or currentButton, to the bottom of the control order and of the
        /// XML layout.
        /// </summary>
        private void sendToBackMenuItem1_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0)
            {
                foreach (ImageButton button in multiSelButtons)
                {
                    button.SendToBack();
                    // After the button is sent back, its group parent's ButtonImage, when there is
                    // one, is sent back too. Because it goes second it ends up behind the button.
                    if (button.GroupParent != null)
                    {
                        if (button.groupParent.ButtonImage != null)
                        {
                            button.groupParent.ButtonImage.SendToBack();
                        }
                    }
                    xmlParser.XmlSendButtonToBack(button.DeviceName, button.ButtonName, button.GroupParent);
                }
            }
            else
            {
                currentButton.SendToBack();
                if (currentButton.GroupParent != null)
                {
                    if (currentButton.groupParent.ButtonImage != null)
                    {
                        currentButton.groupParent.ButtonImage.SendToBack();
                    }
                }
                xmlParser.XmlSendButtonToBack(currentButton.DeviceName, currentButton.ButtonName, currentButton.GroupParent);
            }
            // SendToBack puts a control at the end of the Controls collection, so the count is
            // used as the back index.
            configForm.currentControlButtonIndex = currentDeviceLayout.Controls.Count;
            refreshAllGroups();
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }            
        }
        /// <summary>
        /// The rotate panel turns the buttons in multiSelButtons, so a button outside the selection
        /// becomes the selection.
        /// </summary>
        private void rotateToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // A button outside the current selection replaces it: clearMultiSelectButtons is
            // called with null arguments, then currentButton is marked, added and repainted so the
            // selection outline shows.
            if (!(multiSelButtons.Count > 0 && currentButton.multiSelect))
            {
                clearMultiSelectButtons(null, null);
                currentButton.multiSelect = true;
                multiSelButtons.Add(currentButton);
                currentButton.Invalidate();
            }
            // buttonRotate is set, and the main panel and menu strip are hidden and disabled while
            // the rotate panel is shown on top of them.
            buttonRotate = true;
            configForm.pnlMain.Visible = false;
            configForm.menuStrip1.Enabled = false;
            configForm.pnlRotateButtons.Visible = true;
            configForm.pnlRotateButtons.BringToFront();
        }
    }
}
