#region Using
using System;
using System.Collections;
using System.Windows.Forms;
#endregion

namespace TouchControl
{
    /// <summary>
    /// Manages the Layout Panel where the user can add/re-position skin buttons
    /// </summary>
    public partial class DeviceLayout : Panel
    {
        #region Context Menu Handlers

        /// <summary>
        /// Center the current button vertically with respect to the layout area. If a group of buttons
        /// are selected, center the group of buttons 
        /// </summary>
        private void centerVertMenuItem1_Click(object sender, EventArgs e)
        {
            // This branch runs when buttons are multi-selected and the current button is one of
            // them, as in the other group handlers.
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                // Get the top most and bottom most vertical coordinates from all selected buttons
                int top = currentButton.Parent.Height;
                // top starts at the parent height and bottom at 0, so the first button always
                // replaces both.
                int bottom = 0;
                int shiftUp = 0;
                int shiftDown = 0;
                // When the group's centre already equals half the parent height, both shifts stay
                // 0 and nothing moves.
                int center = 0;

                foreach (ImageButton button in multiSelButtons)
                {
                    if (button.Top < top)
                        top = button.Top;
                    if (button.Bottom > bottom)
                        bottom = button.Bottom;
                }

                // Integer division rounds the midpoint down. For example, top 101 and bottom 300
                // give 101 + 199 / 2 = 200.
                center = top + ((bottom - top) / 2);

                // Find the difference between the center of all of the selected buttons and the center
                // of the layout area
                if (center < (currentButton.Parent.Height / 2))
                {
                    // shiftUp is how far the group's centre sits above the middle, so adding it to
                    // Top moves the group down. With a parent height of 600 and a group spanning
                    // 100..300, the centre is 200, so shiftUp is 100 and the group ends up
                    // spanning 200..400.
                    shiftUp = (currentButton.Parent.Height / 2) - center;
                    shiftDown = 0;
                }
                else if (center > currentButton.Parent.Height / 2)
                {
                    shiftDown = center - (currentButton.Parent.Height / 2);
                    shiftUp = 0;
                }

                // Move all of the selected buttons upward or downward. Only move the group of buttons
                // either up or down. There is no need to move them both directions
                if (shiftUp > 0)
                {
                    foreach (ImageButton button in multiSelButtons)
                    {
                        button.Top += shiftUp;
                    }
                }
                else if (shiftDown > 0)
                {
                    foreach (ImageButton button in multiSelButtons)
                    {
                        button.Top -= shiftDown;
                    }
                }
            }
            else
            {
                // For a parent height of 600 and a button height of 50, Top becomes 300 - 25 =
                // 275.
                currentButton.Top = (currentButton.Parent.Height / 2) - (currentButton.Height / 2);
            }
            // Any change marks the layout as unsaved, even when the buttons did not actually move.
            DeviceLayout.instance.shouldSaveLayout = true;


            // The asterisk is added only once. The test reads the form title alone, so the title
            // and lblNavBar stay in step only if both are always changed together.
            if (!DeviceConfig.instance.Text.EndsWith("*"))
            {
                DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
                DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
            }
        }

        /// <summary>
        /// Sets the current button's background color to 'default'
        /// </summary>
        private void watchDefaultBackgroundItem_Click(object sender, EventArgs e)
        {
            // Group mode needs a non-empty selection and a current button that is itself part of
            // it; otherwise only currentButton changes.
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                foreach (ImageButton button in multiSelButtons)
                {
                    button.WatchBackground = ImageButton.WatchBackgroundOverride.Default;
                    // WatchBackground and AltButtonFile are always set as a pair, with the marker
                    // string matching the style. A new style needs both set in every handler.
                    button.AltButtonFile = "^default^";
                }
            }
            else
            {
                // Exactly one of the five background items is left checked. The check marks are
                // only updated for a single button, not for a group.
                watchDefaultBackgroundItem.Checked = true;
                watchLightBackgroundItem.Checked = false;
                watchDarkBackgroundItem.Checked = false;
                watchBlueBackgroundItem.Checked = false;
                watchTransparentBackgroundItem.Checked = false;

                currentButton.WatchBackground = ImageButton.WatchBackgroundOverride.Default;
                currentButton.AltButtonFile = "^default^";
            }
            // Marks the layout as unsaved.
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
        }

        /// <summary>
        /// Sets the current button's background color to 'light'
        /// </summary>
        private void watchLightBackgroundItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                foreach (ImageButton button in multiSelButtons)
                {
                    button.WatchBackground = ImageButton.WatchBackgroundOverride.Light;
                    button.AltButtonFile = "^light^";
                }
            }
            else
            {
                watchDefaultBackgroundItem.Checked = false;
                watchLightBackgroundItem.Checked = true;
                watchDarkBackgroundItem.Checked = false;
                watchBlueBackgroundItem.Checked = false;
                watchTransparentBackgroundItem.Checked = false;

                currentButton.WatchBackground = ImageButton.WatchBackgroundOverride.Light;
                currentButton.AltButtonFile = "^light^";
            }
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
        }

        /// <summary>
        /// Sets the current button's background color to 'dark'
        /// </summary>
        private void watchDarkBackgroundItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                foreach (ImageButton button in multiSelButtons)
                {
                    button.WatchBackground = ImageButton.WatchBackgroundOverride.Dark;
                    button.AltButtonFile = "^dark^";
                }
            }
            else
            {
                watchDefaultBackgroundItem.Checked = false;
                watchLightBackgroundItem.Checked = false;
                watchDarkBackgroundItem.Checked = true;
                watchBlueBackgroundItem.Checked = false;
                watchTransparentBackgroundItem.Checked = false;

                currentButton.WatchBackground = ImageButton.WatchBackgroundOverride.Dark;
                currentButton.AltButtonFile = "^dark^";
            }
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
        }

        /// <summary>
        /// Sets the current button's background color to 'blue'
        /// </summary>
        private void watchBlueBackgroundItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                foreach (ImageButton button in multiSelButtons)
                {
                    button.WatchBackground = ImageButton.WatchBackgroundOverride.Blue;
                    button.AltButtonFile = "^blue^";
                }
            }
            else
            {
                watchDefaultBackgroundItem.Checked = false;
                watchLightBackgroundItem.Checked = false;
                watchDarkBackgroundItem.Checked = false;
                watchBlueBackgroundItem.Checked = true;
                watchTransparentBackgroundItem.Checked = false;

                currentButton.WatchBackground = ImageButton.WatchBackgroundOverride.Blue;
                currentButton.AltButtonFile = "^blue^";
            }
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
        }

        /// <summary>
        /// Sets the current button's background color to 'transparent'
        /// </summary>
        private void watchTransparentBackgroundItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                foreach (ImageButton button in multiSelButtons)
                {
                    button.WatchBackground = ImageButton.WatchBackgroundOverride.Transparent;
                    button.AltButtonFile = "^transparent^";
                }
            }
            else
            {
                watchDefaultBackgroundItem.Checked = false;
                watchLightBackgroundItem.Checked = false;
                watchDarkBackgroundItem.Checked = false;
                watchBlueBackgroundItem.Checked = false;
                watchTransparentBackgroundItem.Checked = true;

                currentButton.WatchBackground = ImageButton.WatchBackgroundOverride.Transparent;
                currentButton.AltButtonFile = "^transparent^";
            }
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
        }

        /// <summary>
        /// Sets the watch index for current button
        /// </summary>
        private void WatchIndexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Set the max value of the watch index control. The max depends on the watch type
            string devType = DeviceConfig.instance.xmlParser.XmlGetActivityDeviceType();

            // These watch types allow a lot of different key codes
            if (devType.StartsWith("2^L"))
            {
                // The "2^L" types are matched by prefix and all share the large limit; every other
                // type below must match exactly.
                DeviceConfig.instance.nudWatchIndex.Maximum = 10000;
            }
            // Remote watches can only use the literal 0-9
            else if (devType == "2^G")
            {
                DeviceConfig.instance.nudWatchIndex.Maximum = 9;
            }
            else if (devType == "2^1")
            {
                DeviceConfig.instance.nudWatchIndex.Maximum = 9;
            }
            else if (devType == "2^2")
            {
                DeviceConfig.instance.nudWatchIndex.Maximum = 7;
            }
            else if (devType == "2^3")
            {
                DeviceConfig.instance.nudWatchIndex.Maximum = 6;
            }
            else if (devType == "2^4")
            {
                DeviceConfig.instance.nudWatchIndex.Maximum = 3;
            }
            else if (devType == "2^5")
            {
                DeviceConfig.instance.nudWatchIndex.Maximum = 3;
            }
            // Otherwise, set the max index just to be safe.
            else
            {
                DeviceConfig.instance.nudWatchIndex.Maximum = 10000;
            }

            // A button with null or empty props skips loading, so the control keeps whatever value
            // it last showed.
            if (currentButton.props != null && currentButton.props.Length > 0)
            {
                string watchIndex = currentButton.getPropertyValue("watchindex");

                // Only update the watch index value if the property is defined. Otherwise leave it current value
                if (watchIndex.Length > 0)
                {
                    try
                    {
                        int val = Convert.ToInt32(watchIndex);
                        // Maximum is set before Value above because NumericUpDown rejects a Value
                        // outside Minimum..Maximum. The empty catch absorbs that rejection as well
                        // as non-numeric or overflowing text from Convert.ToInt32, leaving the
                        // control at its previous value.
                        DeviceConfig.instance.nudWatchIndex.Value = val;
                    }
                    catch { }
                }
            }

            // If we have undocked the design window, shift the watch index screen to the middle of the design window
            if (Properties.Settings.Default.UndockDesigner)
            {
                // The panel is centred on the first quarter of this layout's width. For example,
                // Left 100, Width 800 and a panel width of 300 give 100 + 200 - 150 = 150.
                DeviceConfig.instance.pnlWatchIndex.Left = this.Left + (this.Width / 4) - (configForm.pnlWatchIndex.Width / 2);
            }
            DeviceConfig.instance.pnlWatchIndex.BringToFront();
            DeviceConfig.instance.pnlWatchIndex.Visible = true;
            // Disabling the main panel, the menu strip and this layout leaves the watch index
            // panel as the only live input. This method does not re-enable them.
            DeviceConfig.instance.pnlMain.Enabled = false;
            DeviceConfig.instance.menuStrip1.Enabled = false;
            Enabled = false;
        }

        /// <summary>
        /// Force the HTTP action defined for this button to be sent directly to the watch
        /// </summary>
        private void WatchHTTPDirectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggle the checked state
            currentButton.WatchHTTPDirect = !currentButton.WatchHTTPDirect;

            // The current button is toggled first and its new state is then copied to the group.
            // Every selected button therefore ends with the same value, even if their states
            // differed before.
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                foreach (ImageButton button in multiSelButtons)
                {
                    button.WatchHTTPDirect = currentButton.WatchHTTPDirect;
                }
            }
            // The group is marked unsaved only once, after every selected button has been updated.
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
        }

        /// <summary>
        /// Enables keystroke shortcuts for this button
        /// </summary>
        private void EnableShortcutsToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (enableShortcutsToolStripMenuItem.Checked)
            {
                // Confirm and alert only become selectable while shortcuts are enabled.
                confirmShortcutsToolStripMenuItem.Enabled = true;
                alertShortcutsToolStripMenuItem.Enabled = true;
                currentButton.Shortcuts = true;
                // shortcutsToolStripMenuItem mirrors the enable item so both show the same state.
                shortcutsToolStripMenuItem.Checked = true;
            }
            else
            {
                currentButton.Shortcuts = false;
                confirmShortcutsToolStripMenuItem.Enabled = false;
                alertShortcutsToolStripMenuItem.Enabled = false;
                // Clearing these checks raises their CheckedChanged events, so if the handlers
                // below are wired to them, ConfirmShortcuts and AlertShortcuts are reset as well.
                // Only currentButton is changed here, never the multi-selected group.
                confirmShortcutsToolStripMenuItem.Checked = false;
                alertShortcutsToolStripMenuItem.Checked = false;
                shortcutsToolStripMenuItem.Checked = false;
            }
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
        }

        /// <summary>
        /// Enables a modal dialog box to confirm the action before sending
        /// </summary>
        private void ConfirmShortcutsToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (confirmShortcutsToolStripMenuItem.Checked)
            {
                // Only currentButton is changed, never the multi-selected group.
                currentButton.ConfirmShortcuts = true;
            }
            else
            {
                currentButton.ConfirmShortcuts = false;
            }
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
        }

        /// <summary>
        /// Enables a modal dialog box to alert the user after a shortcut action succeeds
        /// </summary>
        private void AlertShortcutsToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (alertShortcutsToolStripMenuItem.Checked)
            {
                // Only currentButton is changed, never the multi-selected group.
                currentButton.AlertShortcuts = true;
            }
            else
            {
                currentButton.AlertShortcuts = false;
            }
            shouldSaveLayout = true;
            if (!ConfigForm.Text.EndsWith("*"))
            {
                ConfigForm.Text = ConfigForm.Text + "*";
                ConfigForm.lblNavBar.Text = ConfigForm.lblNavBar.Text + "*";
            }
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components may be null when the designer created no components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
