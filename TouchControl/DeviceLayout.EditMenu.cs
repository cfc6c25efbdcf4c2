/*
 * Implements the layout designer's button context-menu and edit-menu actions. These cover
 * reverting the layout, selecting buttons and copying them into configForm.copyButtons. They also
 * toggle movement markers on group buttons, hide groups in the designer, centre buttons, and
 * capture a group as a zipped image for a template. Selection state lives in multiSelButtons and
 * currentButton, and a non-empty multiSelButtons takes precedence in every handler that checks it.
 * Most toggle handlers edit a marker inside a group's linkActivity string, set shouldSaveLayout
 * and append "*" once to the form title and nav bar. They then call updateTouchMoveMenuItems and
 * reopen buttonContextMenu. Group repaints are pushed to one thread per group, and each control
 * call is marshalled back through Invoke when needed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Ionic.Zip;
using System.Reflection;

namespace TouchControl
{
    public partial class DeviceLayout : Panel
    {
        /// <summary>
        /// Reverts the layout only if the user confirms and XmlRevertChanges reports success; a
        /// refusal or a failed revert leaves everything as it is.
        /// </summary>
        internal static void UndoCurrentChanges(object sender)
        {
            if (MessageBox.Show("Undo all current changes to this layout?", "TouchControl Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (XmlParser.instance.XmlRevertChanges() == true)
                {
                    // The save flag is cleared before the designer button handler runs, so the
                    // reverted layout is not left marked as having unsaved edits.
                    instance.shouldSaveLayout = false;
                    // The design-layout handler is called twice in a row on the shared
                    // DeviceConfig instance; both calls pass the same sender and a null EventArgs.
                    DeviceConfig.instance.btnDesignLayout_Click(sender, null);
                    DeviceConfig.instance.btnDesignLayout_Click(sender, null);
                }
            }
        }

        /// <summary>
        /// Replaces the selected button with the earlier state that undo() returns; a null result
        /// means there is nothing to undo and the layout is left alone.
        /// </summary>
        internal void undoButtonChangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImageButton b = this.currentButton.undo();

            if (b != null)
            {
                // The index is read before Remove, because removing shifts later children. If the
                // old button sat at child index 3, the replacement, which Add appends at the end,
                // is moved back to 3 so the stacking order is kept.
                int idx = this.currentDeviceLayout.Controls.IndexOf(this.currentButton);
                this.currentDeviceLayout.Controls.Remove(this.currentButton);
                this.currentDeviceLayout.Controls.Add(b);
                this.currentDeviceLayout.Controls.SetChildIndex(b, idx);
                // The old button is no longer on the layout, so currentButton is cleared rather
                // than left pointing at a detached control.
                this.currentButton = null;
                this.currentDeviceLayout.Invalidate(true);
            }
        }

        private void buttonPropertiesMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the property panel for the selected button; a null Props value is passed on as
            // an empty string.
            configForm.showButtonPropertiesPanel(this.xmlParser.ActivityName, this.xmlParser.LocationName, this.currentButton.deviceName, this.currentButton.ButtonName, this.currentButton.Props == null ? "" : this.currentButton.Props);
        }

        /// <summary>
        /// Rebuilds the multi-selection from scratch. With a group selected, only that group's
        /// direct ImageButton children are selected; otherwise every undocked top-level ImageButton
        /// on the layout is selected, groups included.
        /// </summary>
        internal void selectAllMenuItem_Click(object sender, EventArgs e)
        {
            // Earlier selections are cleared first, so repeated Select All calls never add a
            // button to multiSelButtons twice.
            clearMultiSelectButtons(null, null);

            if (this.currentButton != null && this.currentButton.ButtonType.ToLower() == "group")
            {
                this.currentButton.Refresh();

                foreach (Control bc in this.currentButton.Controls)
                {
                    // The exact type comparison means only controls whose runtime type is
                    // ImageButton itself are picked up, not subclasses.
                    if (bc.GetType() == typeof(ImageButton))
                    {
                        multiSelButtons.Add((ImageButton)bc);
                        ((ImageButton)bc).multiSelect = true;
                        ((ImageButton)bc).Refresh();
                    }
                }

                this.currentDeviceLayout.Refresh();
            }
            else
            {
                foreach (Control b in this.currentDeviceLayout.Controls)
                {
                    // Docked buttons are never part of a Select All on the layout.
                    if (b.GetType() == typeof(ImageButton) && !((ImageButton)b).IsDocked)
                    {
                        multiSelButtons.Add((ImageButton)b);
                        ((ImageButton)b).multiSelect = true;

                        // A selected group is refreshed together with its ImageButton children,
                        // and base.Update makes the panel process pending paints at once. Plain
                        // buttons are only invalidated and repaint later.
                        if (((ImageButton)b).ButtonType.ToLower() == "group")
                        {
                            ((ImageButton)b).Refresh();

                            foreach (Control c in ((ImageButton)b).Controls)
                            {
                                if (c.GetType() == typeof(ImageButton))
                                {
                                    c.Refresh();
                                }
                            }

                            base.Update();
                        }
                        else
                        {
                            ((ImageButton)b).Invalidate();
                        }
                    }
                }
            }

            this.currentDeviceLayout.Refresh();
        }

        /// <summary>
        /// Flattens one button into a positional string array appended to configForm.copyButtons
        /// and recurses into group children. The array is read by position, so inserting or
        /// reordering entries shifts every later field.
        /// </summary>
        private void doButtonCopy(ImageButton copyButton)
        {
            // An explicit hex colour wins. Otherwise the colour's name is stored, with SaddleBrown
            // stored as "Brown".
            String textColor = "";
            if (copyButton.HexColor != "")
            {
                textColor = copyButton.HexColor;
            }
            else
            {
                textColor = copyButton.TextColor.Name;

                if (textColor.ToLower() == "saddlebrown")
                {
                    textColor = "Brown";
                }
            }

            String linkActivity = "";

            // For "irc2" buttons the stored link activity is used. For every other type the
            // learned code is fetched from the XML by device and button name, and field three only
            // records whether that value is non-empty.
            if (copyButton.ButtonType.ToLower() == "irc2")
            {
                linkActivity = copyButton.LinkActivity;
            }
            else
            {
                linkActivity = this.xmlParser.XmlGetLearnedCode(copyButton.DeviceName, copyButton.ButtonName);
            }

            // Parent size and relative position default to "0". They are always overwritten,
            // either from the group parent or from the layout.
            String parentWidth = "0";
            String parentHeight = "0";
            String parentX = "0";
            String parentY = "0";

            if (copyButton.groupParent != null)
            {
                parentWidth = copyButton.groupParent.Width.ToString();
                parentHeight = copyButton.groupParent.Height.ToString();
                // Position is stored as a fraction of the container. A button at Left 50 inside a
                // group 200 wide gives parentX "0.25"; Top 30 in a height of 120 gives parentY
                // "0.25".
                parentX = ((float)((float)copyButton.Left / (float)copyButton.groupParent.Width)).ToString();
                parentY = ((float)((float)copyButton.Top / (float)copyButton.groupParent.Height)).ToString();
            }
            else
            {
                parentWidth = this.currentDeviceLayout.Width.ToString();
                parentHeight = this.currentDeviceLayout.Height.ToString();
                parentX = ((float)((float)copyButton.Left / (float)this.currentDeviceLayout.Width)).ToString();
                parentY = ((float)((float)copyButton.Top / (float)this.currentDeviceLayout.Height)).ToString();
            }
            // When rotation is 90 or -90, width and height are swapped, so a 40x100 control
            // rotated 90 records width 100 and height 40. The template field gets a trailing "!"
            // when linked. The shortcut field becomes "confirmalert", "confirm", "alert", "true"
            // or "false", checked in that order.
            String[] additionalConfiguration = new string[]{
                copyButton.buttonName,
                copyButton.buttonType,
                linkActivity != "" ? "Yes" : "No",
                copyButton.Location.Y.ToString(),
                copyButton.Location.X.ToString(),
                copyButton.textLocation,
                copyButton.textSize,
                textColor == null ? "" : textColor,
                copyButton.delay,
                copyButton.buttonPack == null ? "" : copyButton.buttonPack,
                copyButton.buttonFile == null ? "" : copyButton.buttonFile,
                copyButton.linkActivity,
                copyButton.Repeat.ToString(),
                copyButton.deviceName,
                Math.Abs(copyButton.rotation) == 90 ? copyButton.Size.Height.ToString() : copyButton.Size.Width.ToString(),
                Math.Abs(copyButton.rotation) == 90 ? copyButton.Size.Width.ToString() : copyButton.Size.Height.ToString(),
                copyButton.Rotation.ToString(),
                Convert.ToString(copyButton.autoExec),
                Convert.ToString(copyButton.autoExit),
                copyButton.repeatInterval,
                copyButton.altButtonFile == null ? "" : copyButton.altButtonFile,
                copyButton.remoteHost,
                copyButton.remotePort,
                "",
                copyButton.iconFile == null ? "" : copyButton.iconFile,
                copyButton.Props,
                Convert.ToString(copyButton.autoResume),
                copyButton.Index.ToString(),
                Convert.ToString(copyButton.showTouchTip),
                copyButton.groupParent != null ? copyButton.groupParent.deviceName + "^" + copyButton.groupParent.buttonName : "",
                Convert.ToString(copyButton.VisibleInDesigner).ToLower(),
                parentWidth,
                parentHeight,
                parentX,
                parentY,
                copyButton.ParentTemplate + (copyButton.LinkedToTemplate == true ? "!" : ""),
                Convert.ToString(copyButton.autoAppear),
                copyButton.ConfirmShortcuts == true && copyButton.AlertShortcuts == true ? "confirmalert" : copyButton.ConfirmShortcuts == true ? "confirm" : copyButton.AlertShortcuts == true ? "alert" : copyButton.Shortcuts == true ? "true" : "false",
                Convert.ToString(copyButton.WatchHTTPDirect).ToLower()
            };

            // The parent's entry is appended before any of its children, so a group always
            // precedes its contents in copyButtons.
            configForm.copyButtons.Add(additionalConfiguration);

            if (copyButton.ButtonType.ToLower() == "group")
            {
                copiedGroupContainer = true;

                if (copyButton.Controls.Count > 0)
                {
                    // Children are walked from the last control index down to the first, and each
                    // ImageButton child is copied recursively.
                    for (int c = copyButton.Controls.Count - 1; c >= 0; c--)
                    {
                        if (copyButton.Controls[c].GetType() == typeof(ImageButton))
                        {
                            this.doButtonCopy((ImageButton)copyButton.Controls[c]);
                        }
                    }
                }
            }
            else
            {
                // A group child copied without its container sets copiedGroupButtons. Children
                // reached through a copied group do not, because copiedGroupContainer is already
                // true by then.
                if (copyButton.groupParent != null)
                {
                    if (!copiedGroupContainer)
                    {
                        copiedGroupButtons = true;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the multi-selection, or the single current button when nothing is multi-selected.
        /// With neither, copyButtons keeps its earlier contents.
        /// </summary>
        internal void copyButtonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both group flags are reset per copy so doButtonCopy sees only this operation's
            // buttons.
            copiedGroupContainer = false;
            copiedGroupButtons = false;

            // The selection is sorted in descending order with ButtonIndexSorter before copying,
            // so copyButtons is filled in that order.
            ButtonIndexSorter bis = new ButtonIndexSorter();
            bis.Order = SortOrder.Descending;
            multiSelButtons.Sort(bis);

            if (multiSelButtons.Count > 0)
            {
                this.configForm.copyButtons.Clear();

                foreach (ImageButton copyButtonX in multiSelButtons)
                {
                    doButtonCopy(copyButtonX);

                    // When no button is current, the first copied button becomes current.
                    if (this.currentButton == null)
                    {
                        this.currentButton = copyButtonX;
                    }
                }
            }
            else
            {
                if (this.currentButton != null)
                {
                    this.configForm.copyButtons.Clear();
                    doButtonCopy(this.currentButton);
                }
            }
        }

        /// <summary>
        /// Toggles the "!" constrained-move marker on groups. With a multi-selection, the marker is
        /// forced on, not toggled, for each group whose activity is non-empty once "!" is removed.
        /// Groups with an empty activity get no marker.
        /// </summary>
        internal void constrainedMoveMenuItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0)
            {
                foreach (ImageButton li in multiSelButtons)
                {
                    if (li.ButtonType.ToLower() == "group")
                    {
                        // Stripping before appending keeps this idempotent: "moveAll!" stays
                        // "moveAll!" and "moveAll" becomes "moveAll!".
                        if (li.linkActivity.Replace("!", "") != "")
                        {
                            li.LinkActivity = li.linkActivity.Replace("!", "") + "!";
                        }
                    }
                }
            }
            else if (this.currentButton != null && this.currentButton.ButtonType.ToLower() == "group")
            {
                // With a single group the marker flips each time, so "moveVert!" becomes
                // "moveVert" and "moveVert" becomes "moveVert!".
                if (this.currentButton.linkActivity.Contains("!"))
                {
                    this.currentButton.linkActivity = this.currentButton.linkActivity.Replace("!", "");
                }
                else
                {
                    this.currentButton.LinkActivity = this.currentButton.linkActivity.Replace("!", "") + "!";
                }
            }

            // The layout is marked dirty even when no group was changed, for example when only
            // plain buttons were selected.
            this.shouldSaveLayout = true;

            // The "*" is appended only when absent, so repeated edits never stack asterisks on the
            // title or nav bar.
            if (this.configForm.Text.EndsWith("*") == false)
            {
                this.configForm.Text = this.configForm.Text + "*";
                this.configForm.lblNavBar.Text = this.configForm.lblNavBar.Text + "*";
            }

            updateTouchMoveMenuItems();
            // The menu is shown again at its last location, so it stays open for further toggles
            // after each click.
            this.buttonContextMenu.Show(this.buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        /// <summary>
        /// Same pattern as the constrained-move handler, using "|" as the marker: forced on for
        /// multi-selected groups with a non-empty activity, toggled for a single group.
        /// </summary>
        internal void pinnedMoveMenuItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0)
            {
                foreach (ImageButton li in multiSelButtons)
                {
                    if (li.ButtonType.ToLower() == "group")
                    {
                        // "moveHorz|" stays "moveHorz|" and "moveHorz" becomes "moveHorz|"; an
                        // activity made only of "|" is left unchanged.
                        if (li.linkActivity.Replace("|", "") != "")
                        {
                            li.LinkActivity = li.linkActivity.Replace("|", "") + "|";
                        }
                    }
                }
            }
            else if (this.currentButton != null && this.currentButton.ButtonType.ToLower() == "group")
            {
                if (this.currentButton.linkActivity.Contains("|"))
                {
                    this.currentButton.linkActivity = this.currentButton.linkActivity.Replace("|", "");
                }
                else
                {
                    this.currentButton.LinkActivity = this.currentButton.linkActivity.Replace("|", "") + "|";
                }
            }

            this.shouldSaveLayout = true;

            if (this.configForm.Text.EndsWith("*") == false)
            {
                this.configForm.Text = this.configForm.Text + "*";
                this.configForm.lblNavBar.Text = this.configForm.lblNavBar.Text + "*";
            }

            updateTouchMoveMenuItems();

            this.buttonContextMenu.Show(this.buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        /// <summary>
        /// Same pattern again, with "~" as the marker on group activities.
        /// </summary>
        internal void disableFlicksMenuItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0)
            {
                foreach (ImageButton li in multiSelButtons)
                {
                    if (li.ButtonType.ToLower() == "group")
                    {
                        if (li.linkActivity.Replace("~", "") != "")
                        {
                            li.LinkActivity = li.linkActivity.Replace("~", "") + "~";
                        }
                    }
                }
            }
            else if (this.currentButton != null && this.currentButton.ButtonType.ToLower() == "group")
            {
                if (this.currentButton.linkActivity.Contains("~"))
                {
                    this.currentButton.linkActivity = this.currentButton.linkActivity.Replace("~", "");
                }
                else
                {
                    this.currentButton.LinkActivity = this.currentButton.linkActivity.Replace("~", "") + "~";
                }
            }

            this.shouldSaveLayout = true;

            if (this.configForm.Text.EndsWith("*") == false)
            {
                this.configForm.Text = this.configForm.Text + "*";
                this.configForm.lblNavBar.Text = this.configForm.lblNavBar.Text + "*";
            }

            updateTouchMoveMenuItems();
            this.buttonContextMenu.Show(this.buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        /// <summary>
        /// Toggles vertical movement on group activities. Each multi-selected group is toggled on
        /// its own rather than forced. moveHorzVert becomes moveHorz, moveHorz becomes
        /// moveHorzVert, moveVert is cleared, and anything else becomes moveVert.
        /// </summary>
        internal void moveVerticalMenuItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0)
            {
                foreach (ImageButton li in multiSelButtons)
                {
                    if (li.ButtonType.ToLower() == "group")
                    {
                        // "moveHorzVert" must be tested before "moveHorz", because the shorter
                        // name is contained in the longer one and would otherwise match first.
                        if (li.linkActivity.Contains("moveHorzVert"))
                        {
                            li.linkActivity = li.linkActivity.Replace("moveHorzVert", "moveHorz");
                        }
                        else if (li.linkActivity.Contains("moveHorz"))
                        {
                            li.linkActivity = li.linkActivity.Replace("moveHorz", "moveHorzVert");
                        }
                        else if (li.linkActivity.Contains("moveVert"))
                        {
                            // Clearing to an empty string also drops any "!", "|" or "~" markers
                            // the activity carried.
                            li.linkActivity = "";
                        }
                        else if (li.LinkActivity.Contains("!"))
                        {
                            // Only "!" survives a fresh assignment: "moveAll!|" becomes
                            // "moveVert!", and "moveAll|" becomes "moveVert".
                            li.LinkActivity = "moveVert!";
                        }
                        else
                        {
                            li.LinkActivity = "moveVert";
                        }
                    }
                }
            }
            else if (this.currentButton != null && this.currentButton.ButtonType.ToLower() == "group")
            {
                // Single-group path, using the same cycle as the multi-selection above.
                if (this.currentButton.linkActivity.Contains("moveHorzVert"))
                {
                    this.currentButton.linkActivity = this.currentButton.linkActivity.Replace("moveHorzVert", "moveHorz");
                }
                else if (this.currentButton.linkActivity.Contains("moveHorz"))
                {
                    this.currentButton.linkActivity = this.currentButton.linkActivity.Replace("moveHorz", "moveHorzVert");
                }
                else if (this.currentButton.linkActivity.Contains("moveVert"))
                {
                    this.currentButton.linkActivity = "";
                }
                else if (this.currentButton.LinkActivity.Contains("!"))
                {
                    this.currentButton.LinkActivity = "moveVert!";
                }
                else
                {
                    this.currentButton.LinkActivity = "moveVert";
                }
            }

            // Marks the layout dirty and stars the title once, even when no group was changed.
            this.shouldSaveLayout = true;

            if (this.configForm.Text.EndsWith("*") == false)
            {
                this.configForm.Text = this.configForm.Text + "*";
                this.configForm.lblNavBar.Text = this.configForm.lblNavBar.Text + "*";
            }

            updateTouchMoveMenuItems();
            this.buttonContextMenu.Show(this.buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        /// <summary>
        /// Mirror of the vertical toggle. moveHorzVert becomes moveVert, moveVert becomes
        /// moveHorzVert, moveHorz is cleared, and anything else becomes moveHorz. The Replace
        /// branches keep other markers, so "moveVert|" becomes "moveHorzVert|".
        /// </summary>
        internal void moveHorizontalMenuItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0)
            {
                foreach (ImageButton li in multiSelButtons)
                {
                    if (li.ButtonType.ToLower() == "group")
                    {
                        // The combined name is tested first so that its "moveHorz" prefix is not
                        // taken for plain horizontal movement.
                        if (li.linkActivity.Contains("moveHorzVert"))
                        {
                            li.linkActivity = li.linkActivity.Replace("moveHorzVert", "moveVert");
                        }
                        else if (li.linkActivity.Contains("moveVert"))
                        {
                            li.linkActivity = li.linkActivity.Replace("moveVert", "moveHorzVert");
                        }
                        else if (li.linkActivity.Contains("moveHorz"))
                        {
                            // This branch is reached only for plain moveHorz, which is switched
                            // off entirely, markers included.
                            li.linkActivity = "";
                        }
                        else if (li.LinkActivity.Contains("!"))
                        {
                            li.LinkActivity = "moveHorz!";
                        }
                        else
                        {
                            li.LinkActivity = "moveHorz";
                        }
                    }
                }
            }
            else if (this.currentButton != null && this.currentButton.ButtonType.ToLower() == "group")
            {
                if (this.currentButton.linkActivity.Contains("moveHorzVert"))
                {
                    this.currentButton.linkActivity = this.currentButton.linkActivity.Replace("moveHorzVert", "moveVert");
                }
                else if (this.currentButton.linkActivity.Contains("moveVert"))
                {
                    this.currentButton.linkActivity = this.currentButton.linkActivity.Replace("moveVert", "moveHorzVert");
                }
                else if (this.currentButton.linkActivity.Contains("moveHorz"))
                {
                    this.currentButton.linkActivity = "";
                }
                else if (this.currentButton.LinkActivity.Contains("!"))
                {
                    this.currentButton.LinkActivity = "moveHorz!";
                }
                else
                {
                    this.currentButton.LinkActivity = "moveHorz";
                }
            }

            this.shouldSaveLayout = true;

            if (this.configForm.Text.EndsWith("*") == false)
            {
                this.configForm.Text = this.configForm.Text + "*";
                this.configForm.lblNavBar.Text = this.configForm.lblNavBar.Text + "*";
            }

            updateTouchMoveMenuItems();
            this.buttonContextMenu.Show(this.buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        /// <summary>
        /// Toggles "moveAll" on group activities. If present, the whole activity is cleared;
        /// otherwise it is replaced by "moveAll", keeping only a "!" marker.
        /// </summary>
        internal void moveAllMenuItem_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0)
            {
                foreach (ImageButton li in multiSelButtons)
                {
                    if (li.ButtonType.ToLower() == "group")
                    {
                        // Contains is used, so "moveAll!" or "moveAll|" are also treated as on and
                        // cleared.
                        if (li.linkActivity.Contains("moveAll"))
                        {
                            li.linkActivity = "";
                        }
                        else if (li.LinkActivity.Contains("!"))
                        {
                            li.LinkActivity = "moveAll!";
                        }
                        else
                        {
                            li.LinkActivity = "moveAll";
                        }
                    }
                }
            }
            else if (this.currentButton != null && this.currentButton.ButtonType.ToLower() == "group")
            {
                if (this.currentButton.linkActivity.Contains("moveAll"))
                {
                    this.currentButton.linkActivity = "";
                }
                else if (this.currentButton.LinkActivity.Contains("!"))
                {
                    this.currentButton.LinkActivity = "moveAll!";
                }
                else
                {
                    this.currentButton.LinkActivity = "moveAll";
                }
            }

            this.shouldSaveLayout = true;

            if (this.configForm.Text.EndsWith("*") == false)
            {
                this.configForm.Text = this.configForm.Text + "*";
                this.configForm.lblNavBar.Text = this.configForm.lblNavBar.Text + "*";
            }

            updateTouchMoveMenuItems();
            this.buttonContextMenu.Show(this.buttonContextMenu.Bounds.Location, ToolStripDropDownDirection.Default);
        }

        /// <summary>
        /// Hides groups in the designer, or shows again the group the menu was opened on. The guard
        /// uses menuButton only: hiding a visible group needs at least one other ImageButton on the
        /// layout with VisibleInDesigner set, or the action is refused.
        /// </summary>
        private void hideInDesignerMenuItem_Click(object sender, EventArgs e)
        {
            if (this.menuButton != null && this.menuButton.ButtonType.ToLower() == "group" && this.menuButton.VisibleInDesigner == true)
            {
                bool visibleChildrenFound = false;

                // Only top-level ImageButtons are counted; buttons inside groups do not satisfy
                // the guard.
                foreach (Control b in this.currentDeviceLayout.Controls)
                {
                    if (b.GetType() == typeof(ImageButton) && (ImageButton)b != this.menuButton)
                    {
                        if (((ImageButton)b).VisibleInDesigner == true)
                        {
                            visibleChildrenFound = true;
                            break;
                        }
                    }
                }

                if (!visibleChildrenFound)
                {
                    MessageBox.Show("You must have at least one visible button on your layout.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            bool updated = false;

            // The multi-selection path only ever hides selected groups; it never makes one visible
            // again.
            if (multiSelButtons.Count > 0)
            {
                foreach (ImageButton li in multiSelButtons)
                {
                    if (li.ButtonType.ToLower() == "group")
                    {
                        li.Visible = false;
                        li.VisibleInDesigner = false;
                        updated = true;
                    }
                }
            }
            else if (this.menuButton != null && this.menuButton.ButtonType.ToLower() == "group")
            {
                // A single group toggles. After hiding, focus and currentButton move to the first
                // ImageButton on the layout that is still Visible, which cannot be the group just
                // hidden.
                if (this.menuButton.VisibleInDesigner == true)
                {
                    this.menuButton.Visible = false;
                    this.menuButton.VisibleInDesigner = false;
                    updated = true;

                    foreach (Control b in this.currentDeviceLayout.Controls)
                    {
                        if (b.GetType() == typeof(ImageButton))
                        {
                            if (b.Visible == true)
                            {
                                b.Focus();
                                this.currentButton = (ImageButton)b;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Showing the group again also makes it the current button.
                    this.menuButton.Visible = true;
                    this.menuButton.VisibleInDesigner = true;
                    this.currentButton = menuButton;
                    updated = true;
                }
            }

            // Pending window messages are processed so the visibility changes take effect before
            // the group refresh threads start.
            Application.DoEvents();
            refreshAllGroups();

            // Unlike the move toggles, the layout is marked dirty only when a visibility actually
            // changed.
            if (updated)
            {
                this.shouldSaveLayout = true;

                if (this.configForm.Text.EndsWith("*") == false)
                {
                    this.configForm.Text = this.configForm.Text + "*";
                    this.configForm.lblNavBar.Text = this.configForm.lblNavBar.Text + "*";
                }
            }
        }

        /// <summary>
        /// Starts one new thread per top-level group, each running refreshGroup. The threads are
        /// not joined, so this returns before the refreshes finish, and errors while enumerating
        /// the controls are discarded.
        /// </summary>
        internal void refreshAllGroups()
        {
            try
            {
                foreach (Control c in this.currentDeviceLayout.Controls)
                {
                    if (c.GetType() == typeof(ImageButton) && ((ImageButton)c).ButtonType.ToLower() == "group")
                    {
                        Thread updateThread = new Thread(new ParameterizedThreadStart(refreshGroup));
                        updateThread.Start(((ImageButton)c));
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same fan-out as refreshAllGroups but runs updateGroup, which only processes paints
        /// already pending.
        /// </summary>
        internal void updateAllGroups()
        {
            try
            {
                foreach (Control c in this.currentDeviceLayout.Controls)
                {
                    if (c.GetType() == typeof(ImageButton) && ((ImageButton)c).ButtonType.ToLower() == "group")
                    {
                        Thread updateThread = new Thread(new ParameterizedThreadStart(updateGroup));
                        updateThread.Start(((ImageButton)c));
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs synchronously on the caller's thread: for each top-level group, the group's child
        /// controls are invalidated, then the group itself.
        /// </summary>
        internal void invalidateAllGroups()
        {
            try
            {
                foreach (Control c in this.currentDeviceLayout.Controls)
                {
                    if (c.GetType() == typeof(ImageButton) && ((ImageButton)c).ButtonType.ToLower() == "group")
                    {
                        foreach (Control d in c.Controls)
                        {
                            if (c.GetType() == typeof(ImageButton))
                            {
                                d.Invalidate();
                            }
                        }

                        c.Invalidate();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Can run on a worker thread from refreshAllGroups or on the UI thread from
        /// saveButtonImage. Each control call goes through Invoke when required, which blocks the
        /// worker until the UI thread has run it. Any exception is discarded.
        /// </summary>
        internal void refreshGroup(object o)
        {
            try
            {
                if (((ImageButton)o).InvokeRequired)
                {
                    ((ImageButton)o).Invoke(new MethodInvoker(() => ((ImageButton)o).SuspendLayout()));
                }
                else
                {
                    ((ImageButton)o).SuspendLayout();
                }

                // Layout is suspended for the group while its children are refreshed, so the
                // children do not trigger layout passes one by one.
                foreach (Control d in ((ImageButton)o).Controls)
                {
                    if (d.InvokeRequired)
                    {
                        // Every child control is forced visible before it is repainted, whatever
                        // its earlier visibility.
                        d.Invoke(new MethodInvoker(() => { d.Visible = true; d.Refresh(); }));
                    }
                    else
                    {
                        d.Visible = true;
                        d.Refresh();
                    }
                }

                // The group is refreshed and pending messages are pumped before layout is resumed,
                // so the children's repaints are processed first.
                if (((ImageButton)o).InvokeRequired)
                {
                    ((ImageButton)o).Invoke(new MethodInvoker(() => { ((ImageButton)o).Refresh(); Application.DoEvents(); ((ImageButton)o).ResumeLayout(); }));
                }
                else
                {
                    ((ImageButton)o).Refresh();
                    Application.DoEvents();
                    ((ImageButton)o).ResumeLayout();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same structure as refreshGroup but calls Update, which repaints only regions already
        /// invalidated and changes no visibility.
        /// </summary>
        internal void updateGroup(object o)
        {
            try
            {
                if (((ImageButton)o).InvokeRequired)
                {
                    ((ImageButton)o).Invoke(new MethodInvoker(() => ((ImageButton)o).SuspendLayout()));
                }
                else
                {
                    ((ImageButton)o).SuspendLayout();
                }

                foreach (Control d in ((ImageButton)o).Controls)
                {
                    if (d.InvokeRequired)
                    {
                        d.Invoke(new MethodInvoker(() => { d.Update(); }));
                    }
                    else
                    {
                        d.Update();
                    }
                }

                if (((ImageButton)o).InvokeRequired)
                {
                    ((ImageButton)o).Invoke(new MethodInvoker(() => { ((ImageButton)o).Update(); ((ImageButton)o).ResumeLayout(); }));
                }
                else
                {
                    ((ImageButton)o).Update();
                    ((ImageButton)o).ResumeLayout();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Synchronous version for a single group: only ImageButton children are invalidated, then
        /// the group, and errors are discarded.
        /// </summary>
        internal void invalidateGroup(ImageButton o)
        {
            try
            {
                foreach (Control d in (o).Controls)
                {
                    if (d.GetType() == typeof(ImageButton))
                    {
                        d.Invalidate();
                    }
                }

                o.Invalidate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opening the menu snapshots currentButton into menuButton, so later menu actions apply to
        /// the button the menu was opened for even if currentButton changes. Closing the menu calls
        /// ImageButton.ShowGroupButtons.
        /// </summary>
        private void buttonContextMenu_VisibleChanged(object sender, EventArgs e)
        {
            if (this.buttonContextMenu.Visible == true)
            {
                this.menuButton = this.currentButton;
            }
            else
            {
                ImageButton.ShowGroupButtons();
            }
        }

        /// <summary>
        /// While the menu is open, G calls ShowGroupButtons when groupEdit is off, and O hides
        /// outlines when outlines is off. P flips the properties flag and then refreshes the
        /// property text.
        /// </summary>
        private void buttonContextMenu_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.G && groupEdit == false)
            {
                ImageButton.ShowGroupButtons();
                e.Handled = true;
            }

            if (e.KeyCode == Keys.O && outlines == false)
            {
                ImageButton.HideOutlines();
                e.Handled = true;
            }

            // Both branches call setThePropText after setting the flag, so the text always
            // reflects the new value.
            if (e.KeyCode == Keys.P)
            {
                if (properties == false)
                {
                    properties = true;
                    this.setThePropText();
                }
                else
                {
                    properties = false;
                    this.setThePropText();
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Key release is the other half of the G and O handling: ShowGroupButtons runs when
        /// groupEdit is on, and outlines are shown when outlines is on.
        /// </summary>
        private void buttonContextMenu_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.G && groupEdit == true)
            {
                ImageButton.ShowGroupButtons();
                e.Handled = true;
            }

            if (e.KeyCode == Keys.O && outlines == true)
            {
                ImageButton.ShowOutlines();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Prepares the template-name panel for saving the current group as a template. It refuses
        /// while the layout has unsaved changes. Errors are shown in a message box.
        /// </summary>
        private void saveGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (shouldSaveLayout)
                {
                    MessageBox.Show("Please save the layout before saving this group template.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // The button is stored in currentSavingButton so the save can continue after the
                // user finishes with the template-name panel, even if currentButton changes.
                this.currentSavingButton = this.currentButton;

                configForm.cbTemplateName.Text = "";

                if (this.currentSavingButton.buttonType.ToLower() == "group")
                {
                    // Existing template names fill the combo box, and the group's own
                    // ParentTemplate, if listed, is preselected with its text highlighted.
                    foreach (String gn in xmlParser.XmlGetGroupTemplateNames())
                    {
                        configForm.cbTemplateName.Items.Add(gn);

                        if (this.currentSavingButton.ParentTemplate == gn)
                        {
                            configForm.cbTemplateName.Text = gn;
                            configForm.cbTemplateName.SelectAll();
                        }
                    }

                    // The main panel, the menu strip and this designer are disabled, so the
                    // template panel is the only thing the user can interact with.
                    configForm.pnlMain.Enabled = false;
                    configForm.menuStrip1.Enabled = false;

                    this.Enabled = false;
                    // The panel is centred on half the designer width when docked, or on a quarter
                    // when undocked. With Left 0, width 800 and a 200-wide panel, docked gives 400
                    // - 100 = 300.
                    configForm.pnlTemplateName.Left = this.Left + ((this.Width / (Properties.Settings.Default.UndockDesigner == true ? 4 : 2)) - (configForm.pnlTemplateName.Width / 2));
                    configForm.pnlTemplateName.BringToFront();
                    configForm.pnlTemplateName.Visible = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Saves a screen capture of the button as "touchcontrol_button_&lt;imageName&gt;.jpg"
        /// under the images folder, adds it to the zip archive, then deletes the loose file.
        /// buttonBorderColor is set to transparent for the capture and restored afterwards.
        /// </summary>
        internal void saveButtonImage(ImageButton currentSavingButton, String imageName)
        {
            Color origBorderColor = Color.Yellow;

            try
            {
                origBorderColor = buttonBorderColor;
                buttonBorderColor = Color.Transparent;

                // The rectangle is in screen coordinates because the image is copied from the
                // screen itself. Anything drawn over the button at that moment ends up in the
                // image.
                Rectangle rect = currentSavingButton.RectangleToScreen(currentSavingButton.ClientRectangle);

                String buttonImageFile = "touchcontrol_button_" + imageName + ".jpg";
                // Joins the path whether or not ConfigDataPath ends in a backslash: "data" and
                // "data\\" both give "data\\images\\" followed by the file name.
                String fullPath = Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath + "images\\" + buttonImageFile : Properties.Settings.Default.ConfigDataPath + "\\images\\" + buttonImageFile;

                try
                {
                    // Any earlier file of the same name is removed first; a failure here, such as
                    // a missing file, is ignored.
                    File.Delete(fullPath);
                }
                catch
                {
                }

                // The info display is hidden, the group is refreshed and messages are pumped
                // before the capture, so the screen shows the button as it should be saved.
                this.HideButtonInfo();

                refreshGroup(currentSavingButton);
                Application.DoEvents();

                // The bitmap has exactly the button's screen size and a 32-bit ARGB format;
                // CopyFromScreen fills it from that rectangle's top-left corner.
                Bitmap btmp = new Bitmap(rect.Right - rect.Left, rect.Bottom - rect.Top, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics gfxScreenshot = Graphics.FromImage(btmp);

                gfxScreenshot.CopyFromScreen(rect.Left, rect.Top, 0, 0, new Size(rect.Right - rect.Left, rect.Bottom - rect.Top), CopyPixelOperation.SourceCopy);

                // Written through a stream, as GDI+ itself does not map a "\\" path under Mono.
                using (FileStream jpg = File.Create(fullPath)) btmp.Save(jpg, System.Drawing.Imaging.ImageFormat.Jpeg);

                // Read back from memory (Image.FromFile misses a "\\" path under Mono), so the
                // file is not held open for the delete below.
                Image x = Image.FromStream(new MemoryStream(File.ReadAllBytes(fullPath)));

                // The image is archived while the JPEG still exists on disk, since
                // archiveButtonImage reads the file back by name.
                archiveButtonImage(buttonImageFile);

                x.Dispose();
                btmp.Dispose();
                gfxScreenshot.Dispose();
                gfxScreenshot = null;

                // Once archived, the loose JPEG is deleted, leaving the zip entry as the saved
                // copy; a failed delete is ignored.
                try
                {
                    System.IO.File.Delete(fullPath);
                }
                catch
                {
                }

                // The border colour is restored and a group is refreshed again, so it repaints
                // with its usual border.
                buttonBorderColor = origBorderColor;

                if (currentSavingButton.buttonType.ToLower() == "group")
                {
                    refreshGroup(currentSavingButton);
                }
            }
            catch
            {
                // On any failure a group is still refreshed, so the designer does not keep the
                // state prepared for the capture.
                if (currentSavingButton.buttonType.ToLower() == "group")
                {
                    refreshGroup(currentSavingButton);
                }
            }
        }

        private void archiveButtonImage(String buttonImageFile)
        {
            try
            {
                String zipFileName = Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath + "images\\touchcontrol_saved_button_images.zip" : Properties.Settings.Default.ConfigDataPath + "\\images\\touchcontrol_saved_button_images.zip";

                // A missing archive is first created empty, so ZipFile.Read always has a file to
                // open.
                if (!File.Exists(zipFileName))
                {
                    new ZipOutputStream(zipFileName).Close();
                }

                string docontent = Properties.Settings.Default.ConfigDataPath.EndsWith("\\") ? Properties.Settings.Default.ConfigDataPath + "images\\" + buttonImageFile : Properties.Settings.Default.ConfigDataPath + "\\images\\" + buttonImageFile;

                using (ZipFile zf = ZipFile.Read(zipFileName))
                {
                    zf.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                    zf.UpdateEntry("buttons/" + buttonImageFile, File.ReadAllBytes(docontent));
                    zf.Save();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the group's template link to the opposite of the menu item's Checked state. While
        /// linked, the group cannot be saved as a template and its ImageButton children are
        /// disabled.
        /// </summary>
        private void linkTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.menuButton.LinkedToTemplate = !linkTemplateToolStripMenuItem.Checked;

            saveGroupToolStripMenuItem.Enabled = !this.menuButton.LinkedToTemplate;

            foreach (Control rc in this.menuButton.Controls)
            {
                if (rc.GetType() == typeof(ImageButton))
                {
                    ((ImageButton)rc).Enabled = !this.menuButton.LinkedToTemplate;
                }
            }

            // Linking does not reload the group from its template; the message tells the user to
            // reopen the designer for that.
            if (this.menuButton.LinkedToTemplate)
            {
                MessageBox.Show("Please close and re-open the layout designer to refresh this group from its template, if needed.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // The static instances are used here to mark the layout dirty and star the title,
            // unlike the instance fields used by the other handlers.
            instance.shouldSaveLayout = true;

            if (DeviceConfig.instance.Text.EndsWith("*") == false)
            {
                DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
                DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
            }
        }

        /// <summary>
        /// Centres horizontally within the current button's parent. A multi-selection is used only
        /// when the current button is itself part of it.
        /// </summary>
        private void centerHorzMenuItem1_Click(object sender, EventArgs e)
        {
            if (multiSelButtons.Count > 0 && currentButton.multiSelect)
            {
                // selLeft starts at the parent width and selRight at 0, so the first button always
                // sets both bounds of the selection box.
                int selLeft = this.currentButton.Parent.Width;
                int selRight = 0;
                int difference = 0;
                int moveLeft = 0;
                int selPoint = 0;

                foreach(ImageButton curButton in multiSelButtons)
                {
                    if (curButton.Left < selLeft)
                    {
                        selLeft = curButton.Left;
                    }

                    if (curButton.Right > selRight)
                    {
                        selRight = curButton.Right;
                    }
                }

                // Whole-selection centre with integer division. For a selection spanning 100 to
                // 300 in a parent 800 wide, selPoint is 200, and difference 400 - 200 = 200 moves
                // every button right, keeping their spacing.
                selPoint = selLeft + ((selRight - selLeft) / 2);

                if (selPoint < (this.currentButton.Parent.Width / 2))
                {
                    difference = (this.currentButton.Parent.Width / 2) - selPoint;
                }
                else if (selPoint > (this.currentButton.Parent.Width / 2))
                {
                    moveLeft = selPoint - (this.currentButton.Parent.Width / 2);
                }

                // Only one of the two offsets can be positive; when the selection is already
                // centred, both are 0 and nothing moves.
                if (difference > 0)
                {
                    foreach (object curButton in multiSelButtons)
                    {
                        (curButton as ImageButton).Left += difference;
                    }
                }
                else if (moveLeft > 0)
                {
                    foreach (object curButton in multiSelButtons)
                    {
                        (curButton as ImageButton).Left -= moveLeft;
                    }
                }
            }
            else
            {
                // A single button is centred directly: a 100-wide button in an 800-wide parent
                // gets Left 400 - 50 = 350.
                this.currentButton.Left = (this.currentButton.Parent.Width / 2) - (this.currentButton.Width / 2);
            }

            // Marks the layout dirty and stars the title once, as the other edit actions do.
            instance.shouldSaveLayout = true;

            if (DeviceConfig.instance.Text.EndsWith("*") == false)
            {
                DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
                DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
            }
        }
    }
}
