/*
 * Hosts the touch-layout designer surface as a Windows Forms panel and holds the shared editing
 * state for the buttons placed on it: the current and editing button, a static multi-selection
 * list, the resize code and drag flags, and many static mode switches. The constructor turns on
 * double-buffered user painting, reads the grid size from settings, publishes the panel through
 * the static instance field and routes clicks on the bare panel to clearMultiSelectButtons. That
 * handler ends any single-button edit through clearEditingButton, deselects every multi-selected
 * button and resets the config form's side panels. A button's mouse-down handler records the
 * button and cursor positions and prepares quick drag. It then hit-tests the press against the
 * button's edges and corners to choose between moving and one of eight resize directions, storing
 * the choice in resizeButton for the mouse-move handler it attaches.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using System.Timers;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace TouchControl
{
    public partial class DeviceLayout : System.Windows.Forms.Panel
    {
        internal string propText = "";
        /// <summary>
        /// Starting value only; the constructor overwrites it with the DeisgnerGridSize setting
        /// after InitializeComponent has run.
        /// </summary>
        internal int snapGridSize = 10;
        /// <summary>
        /// Depth in pixels of the edge bands that newButton_MouseDown treats as resize handles;
        /// corner squares use this value plus 2. With 2, the top band covers Top to Top+2 and the
        /// top-right square covers Top to Top+4 vertically.
        /// </summary>
        private int buttonMoveGutter = 2;

        /// <summary>
        /// Declared without new, so it hides Control.Enabled: the extra work in the setter runs
        /// only when the caller holds a DeviceLayout reference, while code using a Control or Panel
        /// reference reaches the base property directly.
        /// </summary>
        public Boolean Enabled
        {
            get
            {
                return base.Enabled;
            }

            set
            {
                // The panel is hidden while the enabled state changes and groups are refreshed,
                // and it is always made visible at the end, even if it was hidden before the call.
                this.Visible = false;
                base.Enabled = value;

                // Groups are refreshed only when the designer is undocked and its window is
                // currently showing; otherwise only the enabled state changes.
                if (Properties.Settings.Default.UndockDesigner
                    && DeviceConfig.instance.designerVisible)
                {
                    refreshAllGroups();
                }
                this.Visible = true;
            }
        }

        /// <summary>
        /// Assigned by each constructor call, so it refers to the most recently constructed layout.
        /// </summary>
        internal static DeviceLayout instance;
        /// <summary>
        /// Button that holds designer focus; findNewCurrentButton picks one when this is null and
        /// refocuses it otherwise.
        /// </summary>
        internal ImageButton currentButton;
        internal ImageButton menuButton;
        internal Boolean saving = false;
        private string activityName;
        private string locationName;
        internal string configButtonName;

        internal Point configButtonPoint;

        internal DeviceLayoutPanel currentDeviceLayout;
        private XmlParser xmlParser;
        internal Point ConfigButtonPoint
        {
            get
            {
                return this.configButtonPoint;
            }
            set
            {
                this.configButtonPoint = value;
            }
        }

        /// <summary>
        /// Config window whose panels and labels this panel updates; clearMultiSelectButtons and
        /// clearEditingButton dereference it, so it must be assigned before either of them runs.
        /// </summary>
        internal DeviceConfig configForm;

        internal DeviceConfig ConfigForm
        {
            get { return this.configForm; }
            set
            {
                this.configForm = value;
                // Dereferences the new value, so assigning null throws a NullReferenceException;
                // writing the configForm field directly skips this label reset.
                configForm.lblNavBar.Text = "";
            }
        }
        internal XmlParser XmlParser
        {
            get
            {
                return this.xmlParser;
            }
            set
            {
                this.xmlParser = value;
            }
        }

        //required for app and logos folders
        public string ActivityName
        {
            get { return this.activityName; }
            set { this.activityName = value; }
        }
        public string LocationName
        {
            get { return this.locationName; }
            set { this.locationName = value; }
        }

        /// <summary>
        /// Both are recorded on each button mouse-down: the button's Location in its own parent's
        /// coordinates, and the cursor in currentDeviceLayout's client coordinates. The two use
        /// different coordinate spaces whenever the button's parent is not currentDeviceLayout.
        /// </summary>
        private Point buttonLocation;
        private Point mouseLocation;
        /// <summary>
        /// Raised by CurrentDeviceLayout_Layout on every layout pass.
        /// </summary>
        internal Boolean shouldSaveLayout = false;
        // resizeButton
        // 0 = not resizing
        // 1 = resize button by dragging top
        // 2 = resize button by dragging bottom
        // 3 = resize button by dragging left
        // 4 = resize button by dragging right
        // 5 = resize button by dragging top right
        // 6 = resize button by dragging bottom right
        // 7 = resize button by dragging bottom left
        // 8 = resize button by dragging top left

        internal int resizeButton = 0;

        /// <summary>
        /// While true, newButton_MouseDown skips the handle hit-test entirely; that method sets it
        /// only for rotated buttons.
        /// </summary>
        private Boolean movingButton = false;
        internal ListViewItem droppedItem = null;
        /// <summary>
        /// These mode switches are static, so all DeviceLayout instances share them, and each
        /// constructor call resets the border colour to yellow for every instance.
        /// </summary>
        internal static Color buttonBorderColor = Color.Yellow;
        /// <summary>
        /// While true, clicks on the bare panel leave the selection and editing state alone,
        /// because clearMultiSelectButtons acts only when this is false.
        /// </summary>
        internal static bool multiSelect = false;
        internal static bool buttonRotate = false;
        internal static bool constrainProportions = false;
        internal static bool bigJump = false;
        /// <summary>
        /// When set, a button mouse-down hides the child controls of the pressed button, or of
        /// every selected button, and marks those buttons QuickDragging.
        /// </summary>
        internal static bool quickDrag = false;
        internal static bool groupEdit = false;
        internal static bool outlines = false;
        internal static bool properties = false;
        internal static Color saveOutlineColor = Color.FromArgb(215, 255, 255);
        internal Boolean snapToGrid = true;
        /// <summary>
        /// Set true by a left press in newButton_MouseDown.
        /// </summary>
        internal Boolean mouseIsDown = false;
        internal Boolean is2x = false;
        internal Boolean is3x = false;
        internal Boolean altImage = false;
        internal Boolean iconImage = false;

        internal ImageButton spinGhost;
        internal ImageButton editingButton = null;
        internal Boolean choosingClonedButton = false;
        internal Boolean choosingPropagatedButton = false;
        internal ImageButton thePropagatedButton;
        internal ImageButton dragDropSender;
        internal Boolean copiedGroupButtons = false;
        internal Boolean copiedGroupContainer = false;
        internal Boolean generatingLayoutImages = false;
        internal Boolean controlIsDown = false;
        internal ImageButton currentSavingButton;
        internal Boolean suppressButtonInfo;
        internal Boolean groupTemplate;
        internal ImageButton currentButtonInfoButton;
        internal string currentButtonInfoText;

        private System.ComponentModel.IContainer components;
        private Panel pnlSpacer;
        internal Label lblButtonInfo;
        private ContextMenuStrip buttonContextMenu;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem showLabelOnToolStripMenuItem;
        private ToolStripMenuItem onTopToolStripMenuItem;
        private ToolStripMenuItem hideToolStripMenuItem;
        private ToolStripMenuItem labelColorToolStripMenuItem;
        private ToolStripMenuItem blackToolStripMenuItem;
        private ToolStripMenuItem whiteToolStripMenuItem;
        private ToolStripMenuItem blueToolStripMenuItem;
        private ToolStripMenuItem redToolStripMenuItem;
        private ToolStripMenuItem greenToolStripMenuItem;
        private ToolStripMenuItem delayTouchToolStripMenuItem;
        private ToolStripMenuItem setImageToolStripMenuItem;
        internal ToolStripMenuItem setPressedImageToolStripMenuItem;
        private ToolStripMenuItem layoutMenuItem1;
        private ToolStripMenuItem bringToFrontMenuItem1;
        private ToolStripMenuItem sendToBackMenuItem1;
        private ToolStripMenuItem testToolStripMenuItem;
        private ToolStripMenuItem setTextSizeToolStripMenuItem1;
        private ToolStripMenuItem setSmallTextToolStripMenuItem1;
        private ToolStripMenuItem setMediumTextToolStripMenuItem1;
        private ToolStripMenuItem setLargeTextToolStripMenuItem1;
        private ToolStripMenuItem setXLargeTextToolStripMenuItem1;
        private ToolStripMenuItem setButtonToolStripMenuItem;
        private ToolStripMenuItem rotateToolStripMenuItem1;
        private ToolStripMenuItem autoExecToolStripMenuItem;
        private ToolStripMenuItem autoExitToolStripMenuItem;
        private ToolStripMenuItem autoExecExitToolStripMenuItem1;
        private ToolStripMenuItem imageToolStripMenuItem;
        private ToolStripMenuItem resetImageToolStripMenuItem;
        private ToolStripMenuItem selectPressedButtonImage;
        private ToolStripMenuItem autoPressedButtonImage;
        private ToolStripMenuItem nonePressedButtonImage;
        private Label label51;
        private Label label52;
        private Label label53;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private GroupBox groupBox1;
        private ToolStripMenuItem setBackgroundColorMenuItem;
        private ToolStripMenuItem clearBackgroundMenuItem;
        private ToolStripMenuItem blackBackgroundMenuItem;
        private ToolStripMenuItem whiteBackgroundMenuItem;
        private ToolStripMenuItem blueBackgroundMenuItem;
        private ToolStripMenuItem redBackgroundMenuItem;
        private ToolStripMenuItem greenBackgroundMenuItem;
        private ToolStripMenuItem yellowBackgroundMenuItem;
        private ToolStripMenuItem iconToolStripMenuItem;
        private ToolStripMenuItem disableAnimationtoolStripMenuItem;
        private ToolStripMenuItem customTextColorMenuItem;
        private ToolStripTextBox customTextColorMenuTextBox;
        private ToolStripMenuItem alignToolStripMenuItem;
        private ToolStripMenuItem alignTopsToolStripMenuItem;
        private ToolStripMenuItem alignBottomsToolStripMenuItem;
        private ToolStripMenuItem alignLeftsToolStripMenuItem;
        private ToolStripMenuItem alignRightsToolStripMenuItem;
        private ToolStripMenuItem buttonSizeToolStripMenuItem;
        private ToolStripMenuItem undoButtonChangeToolStripMenuItem;
        private ToolStripMenuItem enabledToolStripMenuItem;
        private ToolStripMenuItem copyButtonToolStripMenuItem;
        private ToolStripMenuItem buttonPropertiesMenuItem;
        private ToolStripMenuItem selectAllMenuItem;
        private ToolStripMenuItem autoResumeToolStripMenuItem;
        private ToolStripMenuItem touchTipMenuItem;
        private ToolStripMenuItem stationaryMenuItem;
        private ToolStripMenuItem touchMoveMenuItem;
        private ToolStripMenuItem moveVerticalMenuItem;
        private ToolStripMenuItem moveHorizontalMenuItem;
        private ToolStripMenuItem moveAllMenuItem;
        private ToolStripMenuItem constrainedMoveMenuItem;
        private ToolStripMenuItem hideInDesignerMenuItem;
        private ToolStripMenuItem propagateMenuItem;
        private ToolStripMenuItem saveGroupToolStripMenuItem;
        private ToolStripMenuItem linkTemplateToolStripMenuItem;
        private ToolStripMenuItem centerHorzMenuItem1;
        private ToolStripMenuItem centerVertMenuItem1;
        private ToolStripMenuItem pinnedMoveMenuItem;
        private ToolStripMenuItem otherTouchTipMenuItem;
        private ToolStripMenuItem setXXLargeTextToolStripMenuItem1;
        private ToolStripMenuItem roundedBackgroundMenuItem;
        private ToolStripSeparator disableAnimationSeparator;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator backgroundColorToolStripSeparator;
        private ToolStripMenuItem yellowToolStripMenuItem;
        private ToolStripMenuItem orangeToolStripMenuItem;
        private ToolStripMenuItem purpleToolStripMenuItem;
        private ToolStripMenuItem brownToolStripMenuItem;
        private ToolStripMenuItem cyanToolStripMenuItem;
        private ToolStripMenuItem magentaToolStripMenuItem;
        private ToolStripMenuItem grayToolStripMenuItem;
        private ToolStripMenuItem lightGrayToolStripMenuItem;
        private ToolStripMenuItem darkGrayToolStripMenuItem;
        private ToolStripMenuItem orangeBackgroundMenuItem;
        private ToolStripMenuItem purpleBackgroundMenuItem;
        private ToolStripMenuItem brownBackgroundMenuItem;
        private ToolStripMenuItem cyanBackgroundMenuItem;
        private ToolStripMenuItem magentaBackgroundMenuItem;
        private ToolStripMenuItem grayBackgroundMenuItem;
        private ToolStripMenuItem lightGrayBackgroundMenuItem;
        private ToolStripMenuItem darkGrayBackgroundMenuItem;
        private ToolStripMenuItem disableFlicksMenuItem;
        private ToolStripMenuItem watchButtonBackgroundToolStripMenuItem;
        private ToolStripMenuItem watchDefaultBackgroundItem;
        private ToolStripMenuItem watchLightBackgroundItem;
        private ToolStripMenuItem watchDarkBackgroundItem;
        private ToolStripMenuItem watchBlueBackgroundItem;
        private ToolStripMenuItem watchTransparentBackgroundItem;
        private ToolStripMenuItem watchIndexToolStripMenuItem;
        private ToolStripMenuItem transDarkBackgroundMenuItem;
        private ToolStripMenuItem transLightBackgroundMenuItem;
        private ToolStripMenuItem transExtraLightBackgroundMenuItem;
        private ToolStripMenuItem autoAppearToolStripMenuItem;
        private ToolStripMenuItem shortcutsToolStripMenuItem;
        private ToolStripMenuItem enableShortcutsToolStripMenuItem;
        private ToolStripSeparator shortcutsToolStripSeparator1;
        private ToolStripMenuItem confirmShortcutsToolStripMenuItem;
        private ToolStripMenuItem alertShortcutsToolStripMenuItem;
        private ToolStripMenuItem customBackgroundMenuItem;
        private ToolStripTextBox txtCustomBackgroundColor;
        private ToolStripMenuItem watchHTTPDirectToolStripMenuItem;

        public DeviceLayout()
        {
            InitializeComponent();
            // SupportsTransparentBackColor lets BackColor carry an alpha below 255; UserPaint,
            // AllPaintingInWmPaint and DoubleBuffer make the control paint itself only during
            // WM_PAINT, into an off-screen buffer. UpdateStyles then applies the whole set.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
            // Resets the static border colour that all instances share.
            buttonBorderColor = Color.Yellow;
            this.DoubleBuffered = true;
            // MouseClick on the panel fires only for clicks that land on the panel itself and not
            // on a child button, so a click on empty space clears the selection.
            this.MouseClick += new MouseEventHandler(clearMultiSelectButtons);
            // Replaces the field's default of 10 with the user's grid setting.
            snapGridSize = Properties.Settings.Default.DeisgnerGridSize;
            // Published only after the control is fully set up.
            instance = this;
        }

        #region methods
        /// <summary>
        /// Does nothing while the panel is hidden or disabled. If no button is current, it takes
        /// the first qualifying control in currentDeviceLayout's Controls order, focuses it and
        /// makes it current; if a button is already current, it is only refocused. When there is no
        /// layout, or no control qualifies, currentButton stays null.
        /// </summary>
        internal void findNewCurrentButton()
        {
            if (this.Visible && this.Enabled)
            {
                if (this.currentButton == null)
                {
                    // changing context so the current button replaced
                    if (this.currentDeviceLayout != null)
                    {
                        foreach (var control in currentDeviceLayout.Controls)
                        {
                            // An exact GetType comparison, so instances of classes derived from
                            // ImageButton never qualify, and neither do buttons hidden in the
                            // designer.
                            if (control.GetType() == typeof(ImageButton) && ((ImageButton)control).VisibleInDesigner)
                            {
                                ((Control)control).Focus();
                                this.currentButton = (ImageButton)control;
                                break;
                            }
                        }
                    }
                }
                else {
                    currentButton.Focus();
                }
            }
        }
        #endregion
        // This is used when selecting a button to edit
        internal void clearEditingButton()
        {
            // Runs only while a button is being edited and the config form holds its original
            // child index (0 or more; -1 means none recorded). The button goes back to that index
            // in its owner's Controls: its group container if it has one, otherwise
            // currentDeviceLayout. Any exception raised while restoring the order is written to
            // the console, and the cleanup below still runs.
            if (editingButton != null && configForm.currentControlButtonIndex >= 0)
            {
                Boolean doRefresh = false;
                try
                {
                    if (editingButton.groupParent != null)
                    {
                        editingButton.groupParent.Controls.SetChildIndex(editingButton, configForm.currentControlButtonIndex);
                        // After reordering inside a group, the group's background image control is
                        // pushed to the back so it stays behind every member button.
                        editingButton.groupParent.buttonImage.SendToBack();
                    }
                    else
                    {
                        currentDeviceLayout.Controls.SetChildIndex(editingButton, configForm.currentControlButtonIndex);
                    }             
                }
                catch (Exception e) { Console.Write(e.Message); }

                // Turns off the edit state and requests a repaint so the button redraws without
                // it.
                editingButton.IsEditing = false;
                editingButton.Invalidate();
                // Editing a group button refreshes every group; the comparison ignores case.
                if (editingButton.ButtonType.ToLower() == "group" || doRefresh)
                {                  
                    refreshAllGroups();
                }
                else if (doRefresh)
                {
                    refreshGroup(editingButton.groupParent);
                }
                // Both markers are reset together, so the guard at the top turns a second call
                // into a no-op.
                editingButton = null;
                configForm.currentControlButtonIndex = -1;
            }
        }
        /// <summary>
        /// Panel click handler that clears the selection state unless multi-select mode is on. It
        /// first ends any single-button edit, then clears each selected button's multiSelect flag,
        /// repaints the button and refreshes it when its type contains "group" in any case, and
        /// finally empties the shared list. Whether or not anything was selected, it then hides the
        /// rotate panel and sends it back, turns rotate mode off, shows the main config panel and
        /// lets showActivityConfigIfNecessary decide what follows.
        /// </summary>
        internal void clearMultiSelectButtons(Object sender, MouseEventArgs e)
        {
            if (!multiSelect)
            {
                clearEditingButton();
                if (multiSelButtons.Count > 0)
                {
                    foreach (ImageButton item in multiSelButtons)
                    {
                        item.multiSelect = false;
                        item.Invalidate();

                        if (item.ButtonType.ToLower().Contains("group"))
                        {
                            refreshGroup(item); // not in multi-select mode
                        }
                    }
                    multiSelButtons.Clear();
                    multiSelect = false;
                }
                configForm.pnlRotateButtons.Visible = false;
                configForm.pnlRotateButtons.SendToBack();
                buttonRotate = false;

                configForm.pnlMain.Visible = true;
                configForm.showActivityConfigIfNecessary();
            }
        }
        /// <summary>
        /// Any layout pass, whatever triggered it, marks the layout as needing a save.
        /// </summary>
        private void CurrentDeviceLayout_Layout(object sender, LayoutEventArgs e)
        {
            shouldSaveLayout = true;
        }
        #region New Button Event Handlers

        /// <summary>
        /// Win32 call that fills lpRect with the window's bounding rectangle in screen coordinates
        /// and returns false when it fails.
        /// </summary>
        [DllImport("User32.dll")]
        internal static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

        /// <summary>
        /// Static list of the ImageButtons in the current multi-selection, shared by all instances.
        /// clearMultiSelectButtons empties it, and newButton_MouseDown uses it to quick-drag the
        /// whole selection.
        /// </summary>
        internal static ArrayList multiSelButtons=new ArrayList();

        /// <summary>
        /// Mouse-down handler for placed buttons; sender is cast to ImageButton without a check, so
        /// the handler must only be attached to ImageButtons.
        /// </summary>
        private void newButton_MouseDown(object sender, MouseEventArgs e)
        {


            // A press normally discards any pending dropped list item; while a clone source is
            // being chosen, the item is kept.
            if (!choosingClonedButton)
            {
                this.droppedItem = null;
            }

            // Quick drag hides each affected button's child controls and sets QuickDragging,
            // hiding the button itself during the change and showing it again afterwards. The
            // whole selection is affected only when the pressed button belongs to it; otherwise
            // only the pressed button is.
            if (quickDrag)
            {
                if (multiSelButtons.Count > 0 && ((ImageButton)sender).multiSelect)
                {
                    foreach (ImageButton item in multiSelButtons)
                    {
                        item.Visible = false;
                        item.QuickDragging = true;
                        foreach (var control in item.Controls)
                        {
                            ((Control)control).Visible = false;
                        }
                        item.Visible = true;
                    }
                }
                else {
                    ((ImageButton)sender).Visible = false;
                    ((ImageButton)sender).QuickDragging = true;
                    foreach (var control in ((ImageButton)sender).Controls)
                    {
                        ((Control)control).Visible = false;
                    }
                    ((ImageButton)sender).Visible = true;
                }
            }
            // Recorded before the spin check below, so a docked spin button also updates both
            // points even though the rest of the handler is skipped for it.
            this.buttonLocation = ((ImageButton)sender).Location;
            this.mouseLocation = this.currentDeviceLayout.PointToClient(MousePosition);
            #region spin
            // clicks on docked spin buttons are not handled here
            if (((ImageButton)sender).ButtonType.ToLower() == "spin" && ((ImageButton)sender).IsDocked == true)
            {
                return;
            }
            #endregion
            // Only the left button starts a move or resize; any other button stops here, after the
            // positions and any quick-drag setup are recorded.
            if (e.Button == MouseButtons.Left)
            {
                // Attaches newButton_MouseMove to the pressed button so that later cursor motion
                // over it reaches that handler.
                this.mouseIsDown = true;
                ((ImageButton)sender).MouseMove += new MouseEventHandler(this.newButton_MouseMove);
                // Get the bounds within which the cursor 
                // can move.
                Rectangle bounds = ((Control)sender).Bounds;
                // Bounds and pt are both in the coordinates of the button's parent.
                Point pt = ((Control)sender).Parent.PointToClient(MousePosition);
                // Check if the cursor is in the bounds within
                // which it can move.
                if (bounds.Contains(pt))
                {
                    // The hit-test runs only when no move is already under way. The branches are
                    // checked in order, corners before edges, so a point that lies in both a
                    // corner square and an edge band counts as the corner.
                    if (movingButton == false)
                    {
                        // Rotated buttons are only moved, never resized: any nonzero rotation
                        // selects move mode, except slides at 90, -90, 180 or -180 degrees, which
                        // fall through to the handle tests. For example, a slide at 90 goes on to
                        // the handle tests, while a slide at 45, or a button of any other type at
                        // 90, is moved.
                        if (((ImageButton)sender).Rotation != 0 && !((Math.Abs(((ImageButton)sender).Rotation) == 90 || Math.Abs(((ImageButton)sender).Rotation) == 180) && ((ImageButton)sender).ButtonType.ToLower() == "slide"))
                        {
                            resizeButton = 0;
                            Cursor.Current = Cursors.SizeAll;
                            this.movingButton = true;
                        }
                        else if (pt.Y >= bounds.Top && pt.Y <= bounds.Top + buttonMoveGutter + 2 && pt.X <= bounds.Right && pt.X >= bounds.Right - buttonMoveGutter - 2)
                        {
                            // topRight
                            if (((ImageButton)sender).ButtonType.ToLower() != "slide")
                            {
                                // Corner squares reach buttonMoveGutter + 2 pixels in from each
                                // edge. With Left 100 and Width 50, Right is 150 but Contains
                                // admits X only up to 149, so the top-right square spans X 146 to
                                // 149 and Y Top to Top+4. Slides never get corner resizing.
                                Cursor.Current = Cursors.SizeNESW;
                                if (e.Button == MouseButtons.Left)
                                {
                                    resizeButton = 5;
                                }
                            }
                        }
                        else if (pt.Y <= bounds.Bottom && pt.Y >= bounds.Bottom - buttonMoveGutter - 2 && pt.X <= bounds.Right && pt.X >= bounds.Right - buttonMoveGutter - 2)
                        {
                            if (((ImageButton)sender).ButtonType.ToLower() != "slide")
                            {
                                // bottomRight
                                Cursor.Current = Cursors.SizeNWSE;
                                if (e.Button == MouseButtons.Left)
                                {
                                    resizeButton = 6;
                                }
                            }
                        }
                        else if (pt.X >= bounds.Left && pt.X <= bounds.Left + buttonMoveGutter + 2 && pt.Y <= bounds.Bottom && pt.Y >= bounds.Bottom - buttonMoveGutter - 2)
                        {
                            if (((ImageButton)sender).ButtonType.ToLower() != "slide")
                            {
                                // bottomLeft
                                Cursor.Current = Cursors.SizeNESW;
                                if (e.Button == MouseButtons.Left)
                                {
                                    resizeButton = 7;
                                }
                            }
                        }
                        else if (pt.X >= bounds.Left && pt.X <= bounds.Left + buttonMoveGutter + 2 && pt.Y >= bounds.Top && pt.Y <= bounds.Top + buttonMoveGutter + 2)
                        {
                            if (((ImageButton)sender).ButtonType.ToLower() != "slide")
                            {
                                // topLeft
                                Cursor.Current = Cursors.SizeNWSE;
                                if (e.Button == MouseButtons.Left)
                                {
                                    resizeButton = 8;
                                }
                            }
                        }
                        else if (pt.Y >= bounds.Top && pt.Y <= bounds.Top + buttonMoveGutter)
                        {
                            // Edge bands reach buttonMoveGutter pixels in. A slide accepts the top
                            // and bottom handles only at 90 or -90 degrees, and the left and right
                            // handles only at 0, 180 or -180; every other button type accepts all
                            // four edges. A slide at 90 pressed on its left band therefore gets
                            // neither a resize code nor a new cursor.
                            if ((((ImageButton)sender).ButtonType.ToLower() == "slide") && ((((ImageButton)sender).rotation == 90) || (((ImageButton)sender).rotation == -90)) || (((ImageButton)sender).ButtonType.ToLower() != "slide"))
                            {
                                // top
                                Cursor.Current = Cursors.SizeNS;
                                if (e.Button == MouseButtons.Left)
                                {
                                    resizeButton = 1;
                                }
                            }
                        }
                        else if (pt.Y <= bounds.Bottom && pt.Y >= bounds.Bottom - buttonMoveGutter)
                        {
                            if ((((ImageButton)sender).ButtonType.ToLower() == "slide") && ((((ImageButton)sender).rotation == 90) || (((ImageButton)sender).rotation == -90)) || (((ImageButton)sender).ButtonType.ToLower() != "slide"))
                            {
                                // bottom
                                Cursor.Current = Cursors.SizeNS;
                                if (e.Button == MouseButtons.Left)
                                {
                                    resizeButton = 2;
                                }
                            }
                        }
                        else if (pt.X >= bounds.Left && pt.X <= bounds.Left + buttonMoveGutter)
                        {
                            if ((((ImageButton)sender).ButtonType.ToLower() == "slide") && ((((ImageButton)sender).rotation == 0) || (((ImageButton)sender).rotation == 180) || (((ImageButton)sender).rotation == -180)) || (((ImageButton)sender).ButtonType.ToLower() != "slide"))
                            {
                                // left
                                Cursor.Current = Cursors.SizeWE;
                                if (e.Button == MouseButtons.Left)
                                {
                                    resizeButton = 3;
                                }
                            }
                        }
                        else if (pt.X <= bounds.Right && pt.X >= bounds.Right - buttonMoveGutter)
                        {
                            if ((((ImageButton)sender).ButtonType.ToLower() == "slide") && ((((ImageButton)sender).rotation == 0) || (((ImageButton)sender).rotation == 180) || (((ImageButton)sender).rotation == -180)) || (((ImageButton)sender).ButtonType.ToLower() != "slide"))
                            {
                                // right
                                Cursor.Current = Cursors.SizeWE;
                                if (e.Button == MouseButtons.Left)
                                {
                                    resizeButton = 4;
                                }
                            }
                        }
                        else
                        {
                            // A press inside the handle bands only shows the move cursor; this
                            // path leaves resizeButton unchanged.
                            Cursor.Current = Cursors.SizeAll;
                        }
                    }
                }
                else if (resizeButton == 0)
                {
                    // A press outside the button's bounds shows the move cursor only when no
                    // resize code is set.
                    Cursor.Current = Cursors.SizeAll;
                }
            }
        }
        #endregion
    }
}
