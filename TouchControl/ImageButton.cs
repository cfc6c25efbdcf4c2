/*
 * Represents one layout button as a Label-derived control that both stores the button's saved
 * attributes and draws it. Several property setters also change the control's size, font or
 * colors, so the order in which they are assigned matters. Key presses on a focused button set
 * shared static flags on DeviceLayout, move the button or the multi-selection, and call into
 * DeviceLayout and DeviceConfig. ShowLabel resolves text, alignment and font from the XML parser
 * and from props strings of "name[~~]value" entries joined by "[~]", the same format the property
 * helpers edit. OnPaint draws the border, the pack color or rounded fill, and any hand-rotated
 * content.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System;
using System.Text;


namespace TouchControl
{
    /// <summary>
    /// The drawn button uses three image slots: BackgroundImage holds the stretched button image,
    /// base.Image holds the icon, and the child Panel in buttonImage is kept at the control's size.
    /// Label text reaches the screen through base.OnPaint only for rotations 0 and ±180; other
    /// angles draw the text by hand.
    /// </summary>
    class ImageButton : Label
    {
        #region Instance Attributes

        /// <summary>
        /// Undo and redo history of button snapshots. undo() and redo() move entries between the
        /// two stacks, and copy() hands the same stack instances to the new button, so a copy
        /// shares its source's history.
        /// </summary>
        internal Stack<ImageButton> undoStack;
        internal Stack<ImageButton> redoStack;
        internal string buttonName;
        internal string deviceName;
        /// <summary>
        /// Child panel added in the constructor; its size follows the control through
        /// ImageButton_SizeChanged, and ShowLabel copies it back to the control.
        /// </summary>
        internal Panel buttonImage;
        /// <summary>
        /// Matched by substring: "on" shows text, "off" hides it and "disabled" greys it, in
        /// ShowLabel and in the TextLocation and TextColor setters.
        /// </summary>
        internal string textLocation;
        /// <summary>
        /// Starts as black in the constructor; ShowLabel applies it to ForeColor only when hexColor
        /// is empty.
        /// </summary>
        internal Color textColor;
        /// <summary>
        /// HTML color string. When not empty it is parsed with ColorTranslator.FromHtml, and
        /// ShowLabel prefers it over textColor.
        /// </summary>
        internal string hexColor;
        /// <summary>
        /// Stored button size. The ButtonWidth and ButtonHeight setters also copy it into
        /// originalRotateWidth and originalRotateHeight, but assigning these fields directly, as
        /// copy() does, leaves those two unchanged.
        /// </summary>
        internal int buttonWidth;
        internal int buttonHeight;

        internal int buttonTop;
        internal int buttonLeft;
        /// <summary>
        /// Starts as "no" in the constructor; copy() turns a null value into an empty string.
        /// </summary>
        internal string delay;
        /// <summary>
        /// Pack name that also decides the background: OnPaint treats a value ending in ")" as a
        /// filled rounded outline, a "#" prefix as an HTML color, any value containing "clear" as
        /// transparent and other values as color names.
        /// </summary>
        internal string buttonPack;
        internal string buttonFile;
        internal string altButtonFile;
        internal string textSize;
        internal string linkActivity; //linkactivity gives the ability to start an activity from a button push
        internal int repeat; //allows button pushes to be repeated
        /// <summary>
        /// Lowercased by its setter; code here checks "group", "text" and "label" exactly and
        /// "slide", "spin" and "group" as prefixes.
        /// </summary>
        internal string buttonType;
        /// <summary>
        /// While true, OnPaint draws a 2-pixel magenta border.
        /// </summary>
        internal bool isDragging;
        internal bool isRotating;
        internal bool multiSelect;
        /// <summary>
        /// Angle in degrees. OnPaint draws content by hand for any value other than 0, 180 and
        /// -180, and ShowLabel and the info text swap width and height for 90 and -90.
        /// </summary>
        internal int rotation;
        /// <summary>
        /// Copy of the assigned image resampled to ButtonWidth by ButtonHeight when set; OnPaint
        /// draws it rotated, or uses it as BackgroundImage when rotation is 0 or ±180.
        /// </summary>
        internal Image rotateImage;
        internal bool autoExec;
        internal bool autoAppear;
        internal bool autoExit;
        internal bool autoResume;
        internal bool is2x;
        internal bool is3x;
        internal string repeatInterval;
        internal bool flipped;
        internal bool flopped;
        internal Image icon;
        internal string iconFile;
        /// <summary>
        /// Defaults to 1; compared by test() and copied by copy().
        /// </summary>
        internal float scaleFactor = 1f;
        internal string remoteHost = "";
        internal string remotePort = "";
        /// <summary>
        /// Entries have the form name[~~]value and are joined by [~], for example
        /// "WatchIndex[~~]3[~]TextAlign[~~]left".
        /// </summary>
        internal string props; //for additional properties
        internal bool isDocked; //see if button is on a docking page
        /// <summary>
        /// Holds a group button's TextLocation while group editing is on: HideGroupButtons saves it
        /// here before forcing the label "on", and ShowGroupButtons restores it through ShowLabel
        /// and then clears it.
        /// </summary>
        private string groupTextLocation = "";

        /// <summary>
        /// Updated together with buttonWidth and buttonHeight by their setters, so it records the
        /// last size given through those properties.
        /// </summary>
        internal int originalRotateWidth;
        internal int originalRotateHeight;

        private string[] properties;
        /// <summary>
        /// While true, OnPaint draws a 2-pixel cyan border, which takes precedence over the
        /// dragging and selection border.
        /// </summary>
        internal bool isEditing;
        /// <summary>
        /// Passed to the XML props lookup in ShowLabel when the button has no props of its own;
        /// copy() resets it to 0.
        /// </summary>
        internal int index;
        internal bool showTouchTip;
        internal bool stationary;
        /// <summary>
        /// The containing group button, or null for a top-level button; compared by reference in
        /// test() and copied by copy().
        /// </summary>
        internal ImageButton groupParent;
        private int currentControlButtonIndex;
        private bool linkedToTemplate;
        /// <summary>
        /// Fill color of the rounded outline. OnPaint computes it from buttonPack right before
        /// calling DrawRoundRect, which fills with this field, so it must be set before that call.
        /// </summary>
        private Color roundedColor;
        private bool isGrid;
        private WatchBackgroundOverride watchBackground;
        /// <summary>
        /// When false, ShowGroupButtons leaves the group button hidden after group editing ends.
        /// </summary>
        private bool visibleInDesigner = true;

        #endregion

        #region Getters and Setters

        /// <summary>
        /// The backing fields for this and the three shortcut properties below are declared beside
        /// the key handlers and start false.
        /// </summary>
        public bool WatchHTTPDirect
        {
            set { watchHTTPDirect = value; }
            get { return watchHTTPDirect; }
        }

        public bool Shortcuts
        {
            set { shortcuts = value; }
            get { return shortcuts; }
        }

        public bool ConfirmShortcuts
        {
            set { confirmShortcuts = value; }
            get { return confirmShortcuts; }
        }

        public bool AlertShortcuts
        {
            set { alertShortcuts = value; }
            get { return alertShortcuts; }
        }

        /// <summary>
        /// Backed by watchBackground, which starts as Default because Default is the enum's first
        /// member and fields start at zero.
        /// </summary>
        public enum WatchBackgroundOverride {Default,Light,Dark,Blue,Transparent };
        public WatchBackgroundOverride WatchBackground
        {
            get { return watchBackground; }
            set { watchBackground = value; }
        }


        public bool IsGrid
        {
            set { isGrid = value; }
            get { return isGrid; }
        }

        /// <summary>
        /// The backing field is initialized to an empty string beside the constructor.
        /// </summary>
        public string ParentTemplate
        {
            set { parentTemplate = value; }
            get { return parentTemplate; }
        }

        public bool LinkedToTemplate
        {
            get { return linkedToTemplate; }
            set { linkedToTemplate = value; }
        }

        public bool QuickDragging
        {
            get { return quickDragging; }
            set { quickDragging = value; }
        }

        /// <summary>
        /// The drag fields are declared in the Events region; apart from DragSelect, which the S
        /// key switches, they are only stored here.
        /// </summary>
        public Rectangle DragRect
        {
            get { return dragRect; }
            set { dragRect = value; }
        }
        public Point CurrentDragPoint
        {
            get { return currentDragPoint; }
            set { currentDragPoint = value; }
        }
        public Point BeginDragPoint
        {
            get { return beginDragPoint; }
            set { beginDragPoint = value; }
        }
        public Point EndDragPoint
        {
            get { return endDragPoint; }
            set { endDragPoint = value; }
        }
        public bool DragSelect
        {
            get { return dragSelect; }
            set { dragSelect = value; }
        }

        /// <summary>
        /// Read by ShowGroupButtons to decide whether a group button is shown when group editing
        /// ends.
        /// </summary>
        public bool VisibleInDesigner
        {
            get { return visibleInDesigner; }
            set { visibleInDesigner = value; }
        }

        public int CurrentControlButtonIndex
        {
            get { return currentControlButtonIndex; }
            set { currentControlButtonIndex = value; }
        }

        public string GroupTextLocation
        {
            get { return groupTextLocation; }
            set { groupTextLocation = value; }
        }

        public ImageButton GroupParent
        {
            get { return groupParent; }
            set { groupParent = value; }
        }

        public bool Stationary
        {
            get { return stationary; }
            set { stationary = value; }
        }

        public bool ShowTouchTip
        {
            get { return showTouchTip; }
            set { showTouchTip = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public bool IsEditing
        {
            get { return isEditing; }
            set { isEditing = value; }
        }
        public string[] Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        public int OriginalRotateWidth
        {
            set { originalRotateWidth = value; }
            get { return originalRotateWidth; }
        }

        public int OriginalRotateHeight
        {
            set { originalRotateHeight = value; }
            get { return originalRotateHeight; }
        }

        public bool IsDocked
        {
            set { isDocked = value; }
            get { return isDocked; }
        }

        public string Props
        {
            set { props = value; }
            get { return props; }
        }

        public bool Flipped
        {
            set { flipped = value; }
            get { return flipped; }
        }

        public bool Flopped
        {
            set { flopped = value; }
            get { return flopped; }
        }

        public string RemoteHost
        {
            set { remoteHost = value; }
            get { return remoteHost; }
        }

        public string RemotePort
        {
            set { remotePort = value; }
            get { return remotePort; }
        }

        public float ScaleFactor
        {
            set { scaleFactor = value; }
            get { return scaleFactor; }
        }

        public bool Is2x
        {
            set { is2x = value; }
            get { return is2x; }
        }

        public bool Is3x
        {
            set { is3x = value; }
            get { return is3x; }
        }

        public string RepeatInterval
        {
            set { repeatInterval = value; }
            get { return repeatInterval; }
        }

        public bool AutoExec 
        {
            set { autoExec = value; }
            get { return autoExec;  }
        }

        public bool AutoAppear
        {
            set { autoAppear = value; }
            get { return autoAppear; }
        }

        public bool AutoExit
        {
            set { autoExit = value; }
            get { return autoExit; }
        }

        public bool AutoResume
        {
            set { autoResume = value; }
            get { return autoResume; }
        }

        /// <summary>
        /// Resamples the new image to ButtonWidth by ButtonHeight, so set those sizes first: a
        /// 200×100 source with ButtonWidth 80 and ButtonHeight 40 is stored as an 80×40 bitmap. A
        /// non-null image also makes BackColor transparent; assigning null clears the image but
        /// leaves BackColor as it was.
        /// </summary>
        public Image RotateImage
        {
            set { 
                Image image = null;
                if (value != null)
                {
                    image = new Bitmap(value, new Size(this.ButtonWidth, this.ButtonHeight));
                }
                this.rotateImage = image;
                if (rotateImage != null)
                {
                    BackColor = Color.Transparent;
                }
            }
            get { return rotateImage; }
        }

        /// <summary>
        /// Shows the icon through base.Image, centered, so the Label draws it over the stretched
        /// BackgroundImage. The Image setter reassigns base.Image from this field, which keeps the
        /// icon after the button image changes.
        /// </summary>
        public Image Icon
        {
            set
            {
                icon = value;
                ImageAlign = ContentAlignment.MiddleCenter;
                base.Image = icon;
            }
            get { return icon; }
        }

        public string IconFile
        {
            set { iconFile = value; }
            get { return iconFile; }
        }

        public int Rotation
        {
            set { rotation = value; }
            get { return rotation; }
        }

        public bool IsDragging
        {
            set { isDragging = value; }
            get { return isDragging; }
        }

        public bool IsRotating
        {
            set { isRotating = value; }
            get { return isRotating; }
        }

        /// <summary>
        /// Stores the type lowercased, so a null value throws. A "text" type gets a white BackColor
        /// and its pack is rewritten to "White", keeping a trailing ")" that OnPaint reads as the
        /// rounded style: "Blue)" becomes "White)", while "Blue" or null becomes "White". Other
        /// types leave BackColor and the pack unchanged.
        /// </summary>
        public string ButtonType
        {
            set 
            { 
                buttonType = value.ToLower();
                if (buttonType == "text")
                {
                    BackColor = Color.White;
                    if (buttonPack == null)
                    {
                        buttonPack = "White";
                    }
                    else
                    {
                        if (buttonPack.EndsWith(")"))
                        {
                            buttonPack = "White)";
                        }
                        else
                        {
                            buttonPack = "White";
                        }
                    }
                }
            }
            get { return buttonType; }
        }

        /// <summary>
        /// Maps the five size names, ignoring case, to bold Calibri measured in pixels: small 10,
        /// medium 14, large 21, x-large 28, xx-large 36. Any other name is stored but leaves Font
        /// unchanged, and a null value throws at ToLower. ShowLabel uses the same scale for
        /// TextFont sizes.
        /// </summary>
        public string TextSize
        {
            set 
            { 
                textSize = value;
                switch (textSize.ToLower())
                {
                    case "small":
                        Font = new Font("Calibri", 10f, FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                        break;
                    case "medium":
                        Font = new Font("Calibri", 14f, FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                        break;
                    case "large":
                        Font = new Font("Calibri", 21f, FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                        break;
                    case "x-large":
                        Font = new Font("Calibri", 28f, FontStyle.Bold, GraphicsUnit.Pixel);
                        break;
                    case "xx-large":
                        Font = new Font("Calibri", 36f, FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                        break;
                }
                Invalidate();
            }
            get { return textSize; }
        }

        public string ButtonFile
        {
            set 
            { 
                buttonFile = value;
                is2x = buttonFile.ToLower().Contains("@2x.");
                is3x = buttonFile.ToLower().Contains("@3x.");
            }
            get { return buttonFile; }
        }

        public string AltButtonFile
        {
            set { altButtonFile = value; }
            get { return altButtonFile; }
        }

        public string ButtonPack
        {
            set
            {
                buttonPack = value;
            }
            get { return buttonPack; }
        }
        public string Delay
        {
            set { delay = value; }
            get { return delay; }
        }

        public int Repeat
        {
            set { repeat = value; }
            get { return repeat; }
        }

        public string ButtonName
        {
            set { buttonName = value; }
            get { return buttonName; }
        }

        public string DeviceName
        {
            set { deviceName = value; }
            get { return deviceName; }
        }

        public Image Image
        {
            set 
            {
                if (value == null)
                {
                    if (DeviceConfig.instance.xmlParser.XmlIsDeviceTypeiPad())
                    {
                        Size = new Size(80, 80);
                    }
                    else
                    {
                        Size = new Size(40, 40);
                    }
                    BackgroundImage = null;
                }
                else
                {
                    BackgroundImage = value;
                    // The transparent BackColor lets the parent show through transparent parts of
                    // the image.
                    BackColor = Color.Transparent;

                    Width = value.Width;
                    Height = value.Height;

                    if (is2x)
                    {
                        Width = Width / 2;
                        Height = Height / 2;
                    }

                    if (is3x)
                    {
                        Width = Width / 3;
                        Height = Height / 3;
                    }
                }
                //ensure that image is still added whether or not there is a background img (for labels w~true)
                if (icon != null)
                {
                    base.Image = icon;
                }
            }
            get { return BackgroundImage; }
        }

        /// <summary>
        /// Replaces the background image without changing the control size or reapplying the icon,
        /// unlike Image.
        /// </summary>
        public Image UpdateImage
        {
            set 
            {
                if (value == null)
                {
                    BackgroundImage = null;
                }
                else
                {
                    BackgroundImage = value;
                    BackColor = Color.Transparent;
                }
            }
            get { return BackgroundImage; }
        }

        public Panel ButtonImage
        {
            set { buttonImage = value; }
            get { return buttonImage; }
        }

        /// <summary>
        /// Also resets originalRotateWidth, keeping the pair in step whenever the width is given
        /// through this property.
        /// </summary>
        public int ButtonWidth
        {
            set 
            { 
                buttonWidth = value;
                originalRotateWidth = value;
            }
            get { return buttonWidth; }
        }

        /// <summary>
        /// Also resets originalRotateHeight, as ButtonWidth does for the width.
        /// </summary>
        public int ButtonHeight
        {
            set 
            { 
                buttonHeight = value;
                originalRotateHeight = value;
            }
            get { return buttonHeight; }
        }

        /// <summary>
        /// Stores the location and greys the text when it contains "disabled"; this setter does not
        /// restore ForeColor for other values, which ShowLabel handles. A null value throws at
        /// Contains.
        /// </summary>
        public string TextLocation
        {
            set 
            { 
                textLocation = value;
                if (value.Contains("disabled"))
                {
                    ForeColor = Color.LightGray;
                }
            }
            get { return textLocation; }
        }

        /// <summary>
        /// Color.Transparent is stored but leaves ForeColor untouched. Any other color is applied
        /// unless textLocation contains "disabled", in which case the text stays light grey.
        /// Because it reads textLocation, TextLocation must be set first; a null textLocation
        /// throws here.
        /// </summary>
        public Color TextColor
        {
            set
            {
                textColor = value;
                if (value != Color.Transparent)
                {
                    if (textLocation.Contains("disabled"))
                    {
                        ForeColor = Color.LightGray;
                    }
                    else
                    {
                        ForeColor = value;
                    }
                }
            }
            get { return textColor; }
        }

        /// <summary>
        /// A non-empty value such as "#FF8000" is parsed with ColorTranslator.FromHtml and applied
        /// to ForeColor without checking textLocation, so setting it after TextLocation replaces
        /// the disabled grey. An empty string is stored and leaves ForeColor as it is.
        /// </summary>
        public string HexColor
        {
            set 
            { 
                hexColor = value;
                if (value != "")
                {
                    ForeColor = System.Drawing.ColorTranslator.FromHtml(value);
                } 
            }
            get { return hexColor; }
        }

        public string LinkActivity
        {
            set { linkActivity = value; }
            get { return linkActivity; }
        }

        #endregion

        #region Constructors - Phase 1

        /// <summary>
        /// Backs ParentTemplate.
        /// </summary>
        private string parentTemplate = "";
        /// <summary>
        /// Builds a button with no image: default size from the device type, a transparent,
        /// user-painted, double-buffered surface, a child Panel matching the size, bold 11-point
        /// Calibri, delay "no", repeat interval "0.1", and the size and key handlers attached. The
        /// textSize field is set to "medium" directly, so the TextSize setter's 14-pixel font
        /// applies only once TextSize is assigned.
        /// </summary>
        public ImageButton()
        { 
            undoStack = new Stack<ImageButton>();
            redoStack = new Stack<ImageButton>();

            is2x = false;
            is3x = false;
            rotation = 0;
            repeatInterval = "0.1";
            textColor = Color.Black;

            // Uses the same 80 or 40 square default as the Image setter uses when the image is
            // cleared.
            if (DeviceConfig.instance.xmlParser.XmlIsDeviceTypeiPad())
            {
                Size = new System.Drawing.Size(80, 80);
            }
            else
            {
                Size = new System.Drawing.Size(40, 40);
            }
            // With AutoSize off the Label does not resize itself to its text; the Image setter and
            // ShowLabel set the size instead.
            AutoSize = false;

            AllowDrop = true;

            isDragging = false;
            Padding = new Padding(0);
            Margin = new Padding(0);
            // These styles must come before BackColor is set to Transparent below, because a
            // WinForms control rejects a transparent BackColor unless SupportsTransparentBackColor
            // is on. UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint, and
            // OptimizedDoubleBuffer paints into a buffer first to reduce flicker.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Opaque, false);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            
            BackColor = Color.Transparent;
            DoubleBuffered = true;

            this.CausesValidation = false;

            // The panel is anchored top-left and resized by ImageButton_SizeChanged; ShowLabel
            // copies its size back to the control when the label is switched on or off.
            buttonImage = new Panel();
            buttonImage.Size = Size;
            buttonImage.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
            buttonImage.BackgroundImageLayout = ImageLayout.Stretch;
            buttonImage.BackColor = Color.Transparent;
            ImageAlign = ContentAlignment.MiddleCenter;

            Controls.Add(buttonImage);
            BackgroundImageLayout = ImageLayout.Stretch;
            BorderStyle = BorderStyle.None;
            FlatStyle = FlatStyle.Flat;

            Font = new Font("Calibri", 11f, FontStyle.Bold);
            textSize = "medium";
            
            // No button name has been assigned at this point in construction.
            Name = buttonName;
            delay = "no";
            SizeChanged += new EventHandler(ImageButton_SizeChanged);

            // KeyDown sets modifier flags and runs commands; KeyUp clears those flags and ends
            // held-key modes such as quick drag, outline hiding and, depending on the
            // ToggleGroupEdit setting, group editing.
            KeyDown += new KeyEventHandler(ImageButton_KeyDown);
            KeyUp += new KeyEventHandler(ImageButton_KeyUp);

            autoExec = false;
            autoAppear = false;
            autoExit = false;
            autoResume = false;
            GroupParent = null;
            // Replaces the MiddleCenter set above; the Icon setter switches it back to
            // MiddleCenter when an icon is assigned.
            ImageAlign = ContentAlignment.TopCenter;
        }
        #endregion

        internal static int labelHeight = 35;

        #region Actions
        /// <summary>
        /// Test to see if the passed ImageButton matches with this one.
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        internal bool test(ImageButton button)
        {
            // Compares fields one by one: strings and colors by value, but images, the panel and
            // GroupParent by reference, so two buttons built from the same data with separately
            // created images differ. Text, BackgroundImage, flopped, visibleInDesigner and the
            // drag fields are not compared.
            return (Location == button.Location && Size == button.Size 
                && buttonName == button.buttonName && deviceName == button.deviceName 
                && buttonImage == button.buttonImage && textLocation == button.textLocation 
                && textColor == button.textColor && hexColor == button.hexColor 
                && buttonWidth == button.buttonWidth && buttonHeight == button.buttonHeight 
                && delay == button.delay && buttonPack == button.buttonPack 
                && buttonFile == button.buttonFile && altButtonFile == button.altButtonFile 
                && textSize == button.textSize && linkActivity == button.linkActivity 
                && repeat == button.repeat && buttonType == button.buttonType 
                && isDragging == button.isDragging && isRotating == button.isRotating 
                && multiSelect == button.multiSelect && rotation == button.rotation 
                && rotateImage == button.rotateImage && autoExec == button.autoExec 
                && autoAppear == button.autoAppear && autoExit == button.autoExit 
                && autoResume == button.autoResume 
                && is2x == button.is2x && is3x == button.is3x 
                && repeatInterval == button.repeatInterval 
                && scaleFactor == button.scaleFactor 
                && remoteHost == button.remoteHost && remotePort == button.remotePort
                && flipped == button.flipped
                && icon == button.icon && iconFile == button.iconFile
                && Props == button.Props 
                && isDocked == button.isDocked && Index == button.Index
                && GroupParent == button.GroupParent
            );
        }

        /// <summary>
        /// Used for undo, redo functionality. Not fully used.
        /// </summary>
        /// <returns></returns>
        internal ImageButton copy()
        {
            // The constructor gives the copy its default size, styles, panel and handlers before
            // the fields below overwrite them.
            ImageButton newButton = new ImageButton();
            newButton.Location = Location;
            newButton.Size = Size;

            newButton.buttonName = buttonName;
            newButton.deviceName = deviceName;
            newButton.buttonImage = buttonImage;
            newButton.textLocation = textLocation;
            newButton.textColor = textColor;
            // A null hexColor, delay, buttonPack or buttonFile becomes an empty string in the
            // copy; the other strings are copied as they are, null included.
            newButton.hexColor = hexColor != null ? hexColor : "";
            newButton.buttonWidth = buttonWidth;
            newButton.buttonHeight = buttonHeight;
            newButton.delay = delay != null ? delay : "";
            newButton.buttonPack = buttonPack != null ? ButtonPack : "";
            newButton.buttonFile = buttonFile != null ? buttonFile : "";
            newButton.altButtonFile = altButtonFile;
            // Fields are assigned directly, so setter side effects such as the TextSize font, the
            // TextColor check or the rotate-size bookkeeping do not run for the copy.
            newButton.textSize = textSize;
            newButton.linkActivity = linkActivity;
            newButton.repeat = repeat;
            newButton.buttonType = buttonType;
            newButton.isDragging = isDragging;
            newButton.isRotating = isRotating;
            newButton.multiSelect = multiSelect;
            newButton.rotation = rotation;
            newButton.rotateImage = rotateImage;
            newButton.autoExec = autoExec;
            newButton.autoAppear = autoAppear;
            newButton.autoExit = autoExit;
            newButton.autoResume = autoResume;
            // The retina flags are copied before Image is assigned below, because the Image setter
            // reads them to halve or third the size.
            newButton.is2x = is2x;
            newButton.is3x = is3x;
            newButton.repeatInterval = repeatInterval;
            newButton.scaleFactor = scaleFactor;
            newButton.remoteHost = remoteHost;
            newButton.remotePort = remotePort;
            newButton.flipped = flipped;
            newButton.icon = icon;
            newButton.iconFile = iconFile;
            newButton.props = props;
            newButton.undoStack = undoStack;
            newButton.redoStack = redoStack;

            newButton.BackgroundImage = this.BackgroundImage;
            // Runs the Image setter, which resizes the copy to the image, or to the default size
            // for null, replacing the Size copied above, and reapplies the icon.
            newButton.Image = Image;
            newButton.Text = Text;

            newButton.isDocked = isDocked;
            
            newButton.GroupParent = GroupParent;
            newButton.visibleInDesigner = visibleInDesigner;
            // The copy gets index 0 instead of the source's index.
            newButton.index = 0;
            
            newButton.SizeChanged += new EventHandler(ImageButton_SizeChanged);
            newButton.KeyDown += new KeyEventHandler(ImageButton_KeyDown);
            newButton.KeyUp += new KeyEventHandler(ImageButton_KeyUp);

            return newButton;
        }

        /// <summary>
        /// Gets the value of the provided property (found in the props variable) for this button.
        /// </summary>
        /// <param name="prop"></param>
        /// <returns></returns>
        public string getPropertyValue(string prop)
        {
            // Returns "" when props is null or empty, when no entry matches, or when the matching
            // entry has no value. Entries are matched ignoring case by prefix, and the first match
            // ends the search: with props "WatchIndex[~~]3[~]Color[~~]red", "color" gives "red"
            // and "watch" gives "3". A null prop throws.
            string value = "";
            if (props != null && props.Length > 0)
            {
                var separator1 = new string[] { "[~]" };
                var separator2 = new string[] { "[~~]" };
                string[] toks = props.Split(separator1, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in toks)
                {
                    if (item.ToLower().StartsWith(prop.ToLower()))
                    {
                        // RemoveEmptyEntries makes "Color[~~]" split into one token, so the value
                        // stays "".
                        string[] propTok = item.Split(separator2, StringSplitOptions.RemoveEmptyEntries);
                        if (propTok.Length > 1)
                        {
                            value = propTok[1];
                            break;
                        }
                        break;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Sets the value of the provided property (housed in the props variable). If the property cannot be
        /// found, the property and it's value are appended to the props variable.
        /// </summary>
        /// <param name="prop"></param>
        /// <param name="value"></param>
        public void setPropertyValue(string prop, string value)
        {
            // With null or empty props the entry is written alone, with no "[~]" separator.
            if (props == null || props.Length == 0)
            {
                props = prop + "[~~]" + value;
            }
            else
            {
                var separator1 = new string[] { "[~]" };
                var separator2 = new string[] { "[~~]" };
                string[] toks = props.Split(separator1, StringSplitOptions.RemoveEmptyEntries);
                StringBuilder newProps = new StringBuilder("");
                // Keeps every entry whose name differs from prop, ignoring case, and drops all
                // that match, so duplicates collapse into one; the new entry is then appended last
                // with the caller's casing. Example: "a[~~]1[~]B[~~]2" with ("A", "9") becomes
                // "B[~~]2[~]A[~~]9".
                foreach (string item in toks)
                {
                    string[] propNameValue = item.Split(separator2, StringSplitOptions.RemoveEmptyEntries);
                    if (propNameValue[0].ToLower() != prop.ToLower())
                    {
                        newProps.Append(item + "[~]");
                    }
                }
                newProps.Append(prop + "[~~]" + value);
                props = newProps.ToString();
            }
        }

        /// <summary>
        /// Removes a property and it's value from the props variable for this button.
        /// </summary>
        /// <param name="prop"></param>
        public void removePropertyValue(string prop)
        {
            // Null or empty props are left unchanged.
            if (props != null && props.Length > 0)
            {
                var separator1 = new string[] { "[~]" };
                var separator2 = new string[] { "[~~]" };
                string[] toks = props.Split(separator1, StringSplitOptions.RemoveEmptyEntries);
                StringBuilder newProps = new StringBuilder("");
                // Uses the same filter as setPropertyValue. Each kept entry gets a trailing "[~]"
                // and the final one is trimmed afterwards: "A[~~]1[~]B[~~]2" without "b" becomes
                // "A[~~]1", and removing the only entry leaves "".
                foreach (string item in toks)
                {
                    string[] propNameValue = item.Split(separator2, StringSplitOptions.RemoveEmptyEntries);
                    if (propNameValue[0].ToLower() != prop.ToLower())
                    {
                        newProps.Append(item + "[~]");
                    }
                }
                props = newProps.ToString();
                if (props.EndsWith("[~]"))
                {
                    props = props.Substring(0, props.LastIndexOf("[~]"));
                }
            }
        }

        /// <summary>
        /// Used for undo functionality. Not fully used.
        /// </summary>
        /// <returns></returns>
        public ImageButton undo()
        {
            // The current button is pushed onto the redo stack even when there is nothing to undo;
            // in that case this button itself is returned.
            redoStack.Push(this);
            if (undoStack.Count > 0)
            {
                return undoStack.Pop();
            }
            else
            {
                return this;
            }
        }

        /// <summary>
        /// Used for redo functionality. Not fully used.
        /// </summary>
        /// <returns></returns>
        public ImageButton redo()
        {
            // Mirrors undo(): the current button goes onto the undo stack even when the redo stack
            // is empty, and then this button is returned.
            undoStack.Push(this);
            if (redoStack.Count > 0)
            {
                return redoStack.Pop();
            }
            else
            {
                return this;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Drag-selection state. DragSelect is switched by the S key on group buttons; the other
        /// fields are only stored here through the properties above.
        /// </summary>
        internal bool dragSelect;
        private bool quickDragging;
        internal Graphics dragGraphics;
        internal Pen dragPen;
        internal Point beginDragPoint;
        internal Point endDragPoint;
        internal Point currentDragPoint;
        internal Rectangle dragRect;

        /// <summary>
        /// Keyboard input for movement and other functions.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageButton_KeyUp(object sender, KeyEventArgs e)
        {
            // Delete with a multi-selection first makes the first selected button current, then
            // calls deleteToolStripMenuItem_Click with null arguments.
            if (e.KeyCode == Keys.Delete)
            {
                if (DeviceLayout.multiSelButtons.Count > 0)
                {
                    DeviceLayout.instance.currentButton = ((ImageButton)DeviceLayout.multiSelButtons[0]);
                }
                DeviceLayout.instance.deleteToolStripMenuItem_Click(null, null);
            }
            else if (e.KeyCode == Keys.D)
            {
                // Ends the quick drag that KeyDown turns on while D is held.
                DeviceLayout.quickDrag = false;
            }
            else if (e.KeyCode == Keys.S)
            {
                // Releasing S on a group ends the drag selection started in KeyDown; multiSelect
                // is left on while the mouse button is still down.
                if (ButtonType.ToLower() == "group")
                {
                    DragSelect = false;
                    if (!DeviceLayout.instance.mouseIsDown)
                    {
                        DeviceLayout.multiSelect = false;
                    }
                }
            }
            else if (e.KeyCode == Keys.G)
            {
                // With ToggleGroupEdit on, each G release flips group editing: ShowGroupButtons
                // when groupEdit is true, HideGroupButtons otherwise. With it off, KeyDown G turns
                // group editing on and this release turns it off, so it lasts only while G is
                // held.
                if (TouchControl.Properties.Settings.Default.ToggleGroupEdit)
                {
                    if (DeviceLayout.groupEdit)
                    {
                        ShowGroupButtons();
                    }
                    else
                    {
                        HideGroupButtons();
                    }
                }
                else
                {
                    ShowGroupButtons();
                }
            }
            else if (e.KeyCode == Keys.O)
            {
                // KeyDown O calls HideOutlines, so the outlines stay hidden only while O is held;
                // Handled stops further processing of the key.
                ShowOutlines();
                e.Handled = true;
            }
            else
            {
                // Any other key release clears each flag KeyDown set whose modifier is no longer
                // held: Control for multiSelect and controlIsDown, Shift for constrainProportions,
                // Alt for bigJump. buttonRotate, set by Ctrl+Shift, is not cleared here; Ctrl+S
                // clears it. Releases of Delete, D, S, G and O skip this branch.
                if (e.Control == false)
                {
                    DeviceLayout.multiSelect = false;
                    DeviceLayout.instance.controlIsDown = false;
                }
                if (e.Shift == false)
                {
                    DeviceLayout.constrainProportions = false;
                }

                if (e.Alt == false)
                {
                    DeviceLayout.bigJump = false;
                }
            }
        }

        internal static void ShowOutlines()
        {
            // Runs only when DeviceLayout.outlines is true, as HideOutlines leaves it; it clears
            // the flag, restores the border color saved by HideOutlines and repaints. A second
            // call finds the flag false and does nothing.
            if (DeviceLayout.outlines == true)
            {
                DeviceLayout.outlines = false;
                try
                {
                    DeviceLayout.buttonBorderColor = DeviceLayout.saveOutlineColor;
                    foreach (Control ctrl in DeviceLayout.instance.currentDeviceLayout.Controls)
                    {
                        // Each layout control is invalidated; group buttons also refresh their
                        // children at once, because Invalidate on the group does not include its
                        // child controls.
                        ctrl.Invalidate();
                        if (ctrl.GetType() == typeof(ImageButton))
                        {
                            if (((ImageButton)ctrl).ButtonType.ToLower() == "group")
                            {
                                foreach (var item in ctrl.Controls)
                                {
                                    ((Control)item).Refresh();
                                }
                            }
                        }
                    }
                    // Update paints the invalidated areas now, before the key handler returns.
                    DeviceLayout.instance.currentDeviceLayout.Update();
                }
                catch
                {
                    // On any failure the saved border color is still restored and the whole
                    // DeviceLayout form is repainted.
                    DeviceLayout.buttonBorderColor = DeviceLayout.saveOutlineColor;
                    DeviceLayout.instance.Invalidate();
                    DeviceLayout.instance.Update();
                }
            }
        }
        internal static void HideOutlines()
        {
            // Runs only when outlines is false: sets it true, saves the current border color in
            // saveOutlineColor and makes every border transparent, since OnPaint reads the border
            // from DeviceLayout.buttonBorderColor. A following ShowOutlines restores the saved
            // color.
            if (DeviceLayout.outlines == false)
            {
                DeviceLayout.outlines = true;
                DeviceLayout.saveOutlineColor = Color.Yellow;
                try
                {
                    int x = 1;
                    DeviceLayout.saveOutlineColor = DeviceLayout.buttonBorderColor;
                    if (x != 0)
                    {
                        DeviceLayout.buttonBorderColor = Color.Transparent;
                        foreach (Control ctrl in DeviceLayout.instance.currentDeviceLayout.Controls)
                        {
                            ctrl.Invalidate();
                            if (ctrl.GetType() == typeof(ImageButton))
                            {
                                if (((ImageButton)ctrl).ButtonType.ToLower() == "group")
                                {
                                    foreach (var item in ctrl.Controls)
                                    {
                                        ((Control)item).Refresh();
                                    }
                                }
                            }
                        }
                        DeviceLayout.instance.currentDeviceLayout.Update();
                    }
                }
                catch
                {
                    DeviceLayout.buttonBorderColor = DeviceLayout.saveOutlineColor;
                    DeviceLayout.instance.Invalidate();
                    DeviceLayout.instance.Update();
                }
            }
        }
        internal static void ShowGroupButtons()
        {
            try
            {
                // Ends group editing when it is on. Each group button gets back the TextLocation
                // saved by HideGroupButtons, its visibility follows VisibleInDesigner, and
                // DeviceLayout.instance.refreshGroup is started on a new thread with the group as
                // its argument. Exceptions from the whole pass are swallowed, so a failure can
                // stop it partway with groupEdit already false.
                if (DeviceLayout.groupEdit == true)
                {
                    DeviceLayout.groupEdit = false;
                    foreach (Control ctrl in DeviceLayout.instance.currentDeviceLayout.Controls)
                    {
                        if (ctrl.GetType() == typeof(ImageButton))
                        {
                            if (((ImageButton)ctrl).ButtonType.ToLower() == "group")
                            {
                                ((ImageButton)ctrl).ShowLabel(((ImageButton)ctrl).groupTextLocation);
                                ((ImageButton)ctrl).groupTextLocation = "";
                                // Both branches start the same refreshGroup thread; only the
                                // group's own visibility differs.
                                if (((ImageButton)ctrl).VisibleInDesigner)
                                {
                                    ctrl.Visible = true;

                                    try
                                    {
                                        System.Threading.Thread t
                                            = new System.Threading.Thread
                                                (new System.Threading.ParameterizedThreadStart(DeviceLayout.instance.refreshGroup));
                                        t.Start((ImageButton)ctrl);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    ctrl.Visible = false;
                                    try
                                    {
                                        System.Threading.Thread t
                                            = new System.Threading.Thread
                                                (new System.Threading.ParameterizedThreadStart(DeviceLayout.instance.refreshGroup));
                                        t.Start((ImageButton)ctrl);
                                    }
                                    catch
                                    { }
                                }
                            }
                        }
                    }
                    // If the current button is missing or hidden, focus and selection move to the
                    // first visible ImageButton in the layout's control order; if none is visible,
                    // the current button stays as it was.
                    if ((DeviceLayout.instance.currentButton == null)
                        || (DeviceLayout.instance.currentButton.Visible == false))
                    {
                        foreach (Control ctrl in DeviceLayout.instance.currentDeviceLayout.Controls)
                        {
                            if (ctrl.GetType() == typeof(ImageButton)
                                && ctrl.Visible == true)
                            {
                                ctrl.Focus();
                                DeviceLayout.instance.currentButton = (ImageButton)ctrl;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            { }
        }
        internal static void HideGroupButtons()
        {
            // Starts group editing when it is off. Each group button and its children are hidden,
            // its TextLocation is saved to groupTextLocation, ShowLabel("on") shows its name, and
            // the group itself is shown again, focused, made current and refreshed. Because every
            // group is made current in turn, the last group in the layout's control order ends up
            // current.
            if (DeviceLayout.groupEdit == false)
            {
                DeviceLayout.groupEdit = true;
                foreach (Control ctrl in DeviceLayout.instance.currentDeviceLayout.Controls)
                {
                    if (ctrl.GetType() == typeof(ImageButton))
                    {
                        if (((ImageButton)ctrl).ButtonType.ToLower() == "group")
                        {
                            ctrl.Visible = false;
                            foreach (Control item in ctrl.Controls)
                            {
                                item.Visible = false;
                            }
                            ((ImageButton)ctrl).groupTextLocation = ((ImageButton)ctrl).TextLocation;
                            ((ImageButton)ctrl).ShowLabel("on");
                            ctrl.Visible = true;
                            DeviceLayout.instance.currentButton = (ImageButton)ctrl;
                            ctrl.Focus();
                            ctrl.Refresh();
                        }
                    }
                }
            }
        }

        bool shortcuts;
        bool confirmShortcuts;
        bool alertShortcuts;
        bool watchHTTPDirect;

        /// <summary>
        /// Manage keyboard input for special functions.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageButton_KeyDown(object sender, KeyEventArgs e)
        {
            // Modifier flags are set on each key press while the modifier is held and cleared in
            // KeyUp: Ctrl turns on multi-select, Ctrl+Shift turns on rotation, Shift alone
            // constrains proportions, and Alt without Ctrl sets bigJump.
            if (e.Control == true)
            {
                DeviceLayout.multiSelect = true;
                DeviceLayout.instance.controlIsDown = true;
            }
            if ((e.Shift == true && e.Control == true))
            {
                DeviceLayout.buttonRotate = true;
            }
            if ((e.Shift == true && e.Control == false))
            {
                DeviceLayout.constrainProportions = true;
            }
            if (e.Alt == true && e.Control == false)
            {
                DeviceLayout.bigJump = true;
            }

            // Arrow keys map to the direction codes MoveButtons expects: 0 up, 1 right, 2 down, 3
            // left. Holding Alt asks for a grid or 20-pixel jump.
            switch (e.KeyCode)
            {
                case Keys.Up:
                    MoveButtons(0, e.Alt);
                    break;
                case Keys.Right:
                    MoveButtons(1, e.Alt);
                    break;
                case Keys.Down:
                    MoveButtons(2, e.Alt);
                    break;
                case Keys.Left:
                    MoveButtons(3, e.Alt);
                    break;
                // Quick drag stays on until D is released, and is not started during group
                // editing.
                case Keys.D:
                    if (!DeviceLayout.groupEdit)
                    {
                        DeviceLayout.quickDrag = true;
                    }
                    e.Handled = true;
                    break;
                // multiSelect is cleared before selectAllMenuItem_Click is called.
                case Keys.A:
                    if (e.Control)
                    {
                        DeviceLayout.multiSelect = false;
                        DeviceLayout.instance.selectAllMenuItem_Click(null, null);
                    }
                    break;
                case Keys.C:
                    if (e.Control)
                    {
                        DeviceLayout.instance.copyButtonToolStripMenuItem_Click(null, null);
                    }
                    break;
                // G clears quick drag; without ToggleGroupEdit it also starts group editing, which
                // the G release ends.
                case Keys.G:
                    DeviceLayout.quickDrag = false;
                    if (!TouchControl.Properties.Settings.Default.ToggleGroupEdit)
                    {
                        ImageButton.HideGroupButtons();
                    }
                    e.Handled = true;
                    break;
                case Keys.I:                   
                    if (e.Control)
                    {
                        if (!buttonType.ToLower().StartsWith("slide") 
                            && !buttonType.ToLower().StartsWith("spin"))
                        {
                            DeviceConfig.instance.chooseLayoutImage(false, false, buttonType.ToLower().StartsWith("group"));
                            e.Handled = true;
                        }
                    }
                    break;
                // Escape first cancels a pending clone or propagate choice, then calls
                // btnDesignLayout_Click in every case.
                case Keys.Escape:
                    if (DeviceLayout.instance.choosingClonedButton)
                    {
                        DeviceConfig.instance.btnCancelCloneButton_Click(null, null);
                    }
                    if (DeviceLayout.instance.choosingPropagatedButton)
                    {
                        DeviceConfig.instance.btnCancelPropagate_Click(null, null);
                    }

                    DeviceConfig.instance.btnDesignLayout_Click(null, null);
                    break;
                // Ctrl+X calls the copy handler and then the delete handler, in that order.
                case Keys.X:
                    if (e.Control)
                    {
                        DeviceLayout.instance.copyButtonToolStripMenuItem_Click(null, null);
                        DeviceLayout.instance.deleteToolStripMenuItem_Click(null, null);
                    }
                    break;
                case Keys.V:
                    if (e.Control)
                    {
                        // Ctrl+V with no current button sets intoGroup to false and outOfGroup to
                        // whether group buttons were copied: a copied container without its
                        // buttons pastes with both flags false, while copied group buttons paste
                        // with outOfGroup true. With a current button both flags are left as they
                        // are.
                        if (DeviceLayout.instance.currentButton == null)
                        {
                            if ((!DeviceLayout.instance.copiedGroupContainer && !DeviceLayout.instance.copiedGroupButtons)
                                || (DeviceLayout.instance.copiedGroupContainer && !DeviceLayout.instance.copiedGroupButtons))
                            {
                                DeviceLayout.instance.currentDeviceLayout.intoGroup = false;
                                DeviceLayout.instance.currentDeviceLayout.outOfGroup = false;
                            }
                            else
                            {
                                DeviceLayout.instance.currentDeviceLayout.intoGroup = false;
                                DeviceLayout.instance.currentDeviceLayout.outOfGroup = true;
                            }
                        }
                        DeviceLayout.instance.currentDeviceLayout.PasteButtons(null, null);
                    }
                    break;
                // Ctrl+S clears multi-select and rotation mode, then saves with the ratio of
                // original to scaled height and the current scale height. Plain S on a group
                // starts a drag selection, which KeyUp ends.
                case Keys.S:
                    if (e.Control)
                    {
                        DeviceLayout.multiSelect = false;
                        DeviceLayout.buttonRotate = false;
                        DeviceLayout.instance.SaveDeviceLayout(
                            (float)(DeviceConfig.instance.originalHeight / DeviceConfig.instance.scaledHeight)
                            , DeviceConfig.instance.currentScaleHeight
                        );
                    }
                    else
                    {
                        if (ButtonType.ToLower() == "group")
                        {
                            DeviceLayout.multiSelect = true;
                            DragSelect = true;
                            e.Handled = true;
                        }
                    }
                    break;
                // P toggles the properties display, and setThePropText runs in both directions so
                // the text matches the new state.
                case Keys.P:
                    if (!DeviceLayout.properties)
                    {
                        DeviceLayout.properties = true;
                        DeviceLayout.instance.setThePropText();
                    }
                    else
                    {
                        DeviceLayout.properties = false;
                        DeviceLayout.instance.setThePropText();
                    }
                    e.Handled = true;
                    break;

                // Outlines stay hidden until O is released, when KeyUp calls ShowOutlines.
                case Keys.O:
                    HideOutlines();
                    e.Handled = true;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Isolated for both button movement and multiple button movement. Alt moves snap to grid.
        /// </summary>
        /// <param name="direction"></param>
        /// <param name="altKey"></param>
        private void MoveButtons(int direction, bool altKey)
        {
            // With a multi-selection every selected button moves, this one only if it is part of
            // the selection; otherwise only this button moves.
            if (DeviceLayout.multiSelButtons.Count > 0)
            {
                foreach (ImageButton button in DeviceLayout.multiSelButtons)
                {
                    #region Big Jump, grid snap
                    // Alt with snap-to-grid moves to the next grid line in that direction, or a
                    // full step when already on one. With snapGridSize 10: Y 23 up gives 20 and Y
                    // 20 up gives 10; Y 23 down gives 30 and Y 20 down also gives 30. Alt without
                    // snapping falls through to the one-pixel step below.
                    if (altKey && DeviceLayout.instance.snapToGrid)
                    {
                        switch (direction)
                        {
                            case 0: //Up
                                button.Top = (
                                    ((int)Math.Round((double)(
                                   button.Location.Y - ((button.Location.Y % DeviceLayout.instance.snapGridSize) == 0 ? DeviceLayout.instance.snapGridSize : (button.Location.Y % DeviceLayout.instance.snapGridSize))))));
                                break;
                            case 1: //Right
                                button.Left = (
                                    ((int)Math.Round((double)(
                                   button.Location.X + (DeviceLayout.instance.snapGridSize - (button.Location.X % DeviceLayout.instance.snapGridSize))))));
                                break;
                            case 2: //Down
                                button.Top = (
                                    ((int)Math.Round((double)(
                                   button.Location.Y + (DeviceLayout.instance.snapGridSize - (button.Location.Y % DeviceLayout.instance.snapGridSize))))));
                                break;
                            case 3: //Left
                                button.Left = (
                                    ((int)Math.Round((double)(
                                   button.Location.X - ((button.Location.X % DeviceLayout.instance.snapGridSize) == 0 ? DeviceLayout.instance.snapGridSize : (button.Location.X % DeviceLayout.instance.snapGridSize))))));
                                break;
                        }
                        // continue skips the one-pixel step for this button.
                        continue;
                    }
                    #endregion

                    switch (direction)
                    {
                        case 0: //Up
                            button.Top--;
                            break;
                        case 1: //Right
                            button.Left++;
                            break;
                        case 2: //Down
                            button.Top++;
                            break;
                        case 3: //Left
                            button.Left--;
                            break;
                    }
                }
            }
            else
            {
                #region Big Jump, grid snap
                // For a single button, Alt with snapping aligns as in the multi-selection path,
                // and Alt without snapping jumps 20 pixels.
                if (altKey)
                {
                    switch (direction)
                    {
                        case 0: //Up
                            if (DeviceLayout.instance.snapToGrid)
                            {
                                if ((Location.Y % DeviceLayout.instance.snapGridSize) == 0)
                                {
                                    Top -= DeviceLayout.instance.snapGridSize;
                                }
                                else
                                {
                                    Top = ((int)Math.Round((double)(
                                   Location.Y - (Location.Y % DeviceLayout.instance.snapGridSize))));
                                }
                            }
                            else
                            {
                                Top -= 20;
                            }
                            break;
                        case 1: //Right
                            if (DeviceLayout.instance.snapToGrid)
                            {
                                // On a grid line the button moves a full step; otherwise it goes
                                // to the next line: with snapGridSize 10, X 47 right gives 50 and
                                // X 50 right gives 60.
                                if ((Location.X % DeviceLayout.instance.snapGridSize) == 0)
                                {
                                    Left += DeviceLayout.instance.snapGridSize;
                                }
                                else
                                {
                                    Left = ((int)Math.Round((double)(Location.X + (DeviceLayout.instance.snapGridSize - (Location.X % DeviceLayout.instance.snapGridSize)))));
                                }
                            }
                            else
                            {
                                Left += 20;
                            }
                            break;
                        case 2: //Down
                            if (DeviceLayout.instance.snapToGrid)
                            {
                                if ((Location.Y % DeviceLayout.instance.snapGridSize) == 0)
                                {
                                    Top += DeviceLayout.instance.snapGridSize;
                                }
                                else
                                {
                                    Top = ((int)Math.Round((double)(Location.Y + (DeviceLayout.instance.snapGridSize - (Location.Y % DeviceLayout.instance.snapGridSize)))));
                                }
                            }
                            else
                            {
                                Top += 20;
                            }
                            break;
                        case 3: //Left
                            if (DeviceLayout.instance.snapToGrid)
                            {
                                // X 47 left gives 40 (47 minus its remainder 7), and X 40 left
                                // gives 30.
                                if ((Location.X % DeviceLayout.instance.snapGridSize) == 0)
                                {
                                    Left -= DeviceLayout.instance.snapGridSize;
                                }
                                else
                                {
                                    Left = ((int)Math.Round((double)(
                                   Location.X - (Location.X % DeviceLayout.instance.snapGridSize))));
                                }
                            }
                            else
                            {
                                Left -= 20;
                            }
                            break;
                    }
                }
                #endregion
                else
                {
                    // Plain arrow keys move by one pixel.
                    switch (direction)
                    {
                        case 0: //Up
                            Top--;
                            break;
                        case 1: //Right
                            Left++;
                            break;
                        case 2: //Down
                            Top++;
                            break;
                        case 3: //Left
                            Left--;
                            break;
                    }
                }
            }
            // After any move the property text is cleared and rebuilt only if the properties
            // display is on; it is appended to the info text below.
            DeviceLayout.instance.propText = "";

            if (DeviceLayout.properties)
            {
                DeviceLayout.instance.setThePropText();
            }

            // The info panel describes the button that received the key, even when a whole
            // selection moved.
            DeviceLayout.instance.currentButtonInfoButton = this;

            // WatchIndex is read by prefix through getPropertyValue and shown as "--" when empty.
            string watchIndex = getPropertyValue("WatchIndex");

            if (DeviceLayout.instance.currentButton != null 
                && DeviceLayout.instance.currentButtonInfoButton != null)
            {
                // Builds the info text: name and device, then location and size divided by the
                // configuration's currentScaleHeight and rounded to whole numbers, with width and
                // height swapped for rotation ±90 to match the unrotated button, then image,
                // disabled, watch and property lines. The image line expects a dot in ButtonFile
                // after any slash: "icons/play.png" and "play.png" both show "play". The current
                // button's altButtonFile such as "^x^" shows as watch background "x", except
                // "^auto^".
                DeviceLayout.instance.currentButtonInfoText
                    = DeviceLayout.instance.currentButtonInfoButton.ButtonName
                    + " [" + DeviceLayout.instance.currentButtonInfoButton.DeviceName + "]"
                    + "\r\nloc: x="
                    + Math.Round(
                    Convert.ToDecimal(
                    (DeviceLayout.instance.currentButtonInfoButton.Location.X
                        / DeviceLayout.instance.configForm.currentScaleHeight))
                    , 0).ToString()
                    + ",y="
                    + Math.Round(
                    Convert.ToDecimal(
                    (DeviceLayout.instance.currentButtonInfoButton.Location.Y
                        / DeviceLayout.instance.configForm.currentScaleHeight))
                    , 0).ToString()
                    + "\r\nsize: w="
                        + Math.Round(
                        Convert.ToDecimal(
                        ((Math.Abs(DeviceLayout.instance.currentButtonInfoButton.rotation) == 90
                                ? DeviceLayout.instance.currentButtonInfoButton.Size.Height
                                : DeviceLayout.instance.currentButtonInfoButton.Size.Width)
                            / DeviceLayout.instance.configForm.currentScaleHeight))
                        , 0).ToString()
                        + ",h="
                        + Math.Round(
                        Convert.ToDecimal(
                        ((Math.Abs(DeviceLayout.instance.currentButtonInfoButton.rotation) == 90
                                ? DeviceLayout.instance.currentButtonInfoButton.Size.Width
                                : DeviceLayout.instance.currentButtonInfoButton.Size.Height)
                            / DeviceLayout.instance.configForm.currentScaleHeight))
                        , 0).ToString()
                    + "\r\n"
                    + ((DeviceLayout.instance.currentButtonInfoButton.ButtonType.ToLower() != "slide"
                        && DeviceLayout.instance.currentButtonInfoButton.ButtonFile != null
                        && DeviceLayout.instance.currentButtonInfoButton.ButtonFile != "")
                        ? ("image: " + DeviceLayout.instance.currentButtonInfoButton.ButtonPack + "/\r\n"
                        + DeviceLayout.instance.currentButtonInfoButton.ButtonFile.Substring(
                                0, DeviceLayout.instance.currentButtonInfoButton.ButtonFile.IndexOf("."))
                            .Substring(DeviceLayout.instance.currentButtonInfoButton.ButtonFile.IndexOf("/") + 1)
                        + "\r\n")
                        : "")
                        + (DeviceLayout.instance.currentButtonInfoButton.TextLocation.Contains("disabled")
                            ? "-- DISABLED --\r\n"
                            : "")
                        + (DeviceConfig.instance.xmlParser.XmlIsDeviceTypeWatch()
                            ? "WatchIndex: " + (watchIndex != "" ? watchIndex : "--")
                                + ((DeviceLayout.instance.currentButton.altButtonFile != null
                                    && DeviceLayout.instance.currentButton.altButtonFile.StartsWith("^") && DeviceLayout.instance.currentButton.altButtonFile != "^auto^")
                                    ? "\r\nWatch background: " + DeviceLayout.instance.currentButton.altButtonFile.Replace("^", "")
                                    : "")
                                + "\r\n"
                            : "")
                        + ((DeviceLayout.instance.propText.Length > 0) 
                            ? "\n" + DeviceLayout.instance.propText
                            : "");
            }
            // Marks the layout as changed and appends one "*" to the form title and the nav bar
            // label; the EndsWith check keeps repeated moves from adding more.
            DeviceLayout.instance.shouldSaveLayout = true;
            if (!DeviceConfig.instance.Text.EndsWith("*"))
            {
                DeviceConfig.instance.Text = DeviceConfig.instance.Text + "*";
                DeviceConfig.instance.lblNavBar.Text = DeviceConfig.instance.lblNavBar.Text + "*";
            }
        }

        /// <summary>
        /// Dealing with TextLocation values for existing and new buttons
        /// </summary>
        /// <param name="location"></param>
        public void ShowLabel(string location)
        {
            // location is matched by substring, so one value can carry several parts such as "on"
            // and "disabled"; a null value throws at Contains.
            textLocation = location;
            // "off" resets the control to the panel's size, records the button size from the
            // background image's pixels, or from the control size swapped for rotation ±90, and
            // clears the text.
            if (location.Contains("off"))
            {
                Size = buttonImage.Size;
                if (this.BackgroundImage != null)
                {
                    ButtonHeight = this.BackgroundImage.Height;
                    ButtonWidth = this.BackgroundImage.Width;
                }
                else
                {
                    if (this.Rotation == 90 || this.Rotation == -90)
                    {
                        this.ButtonHeight = this.Size.Width;
                        this.ButtonWidth = this.Size.Height;
                    }
                    else
                    {
                        this.ButtonHeight = this.Size.Height;
                        this.ButtonWidth = this.Size.Width;
                    }
                }
                Text = "";
            }
            // "on" rebuilds text, alignment, font and color from the XML data, starting from the
            // panel's size.
            if (location.Contains("on"))
            {
                Text = "";
                Size = buttonImage.Size;

                //fetch updated button text and set on form
                if (ButtonType.ToLower() == "label")
                {
                    //Label area: the learned code contains the text with \n and \r for linebreaks instead of real linebreaks
                    Text = DeviceConfig.instance.xmlParser.XmlGetLearnedCode(deviceName, buttonName)
                        .Replace("\\n", "\n").Replace("\\r", "\r").Replace("\\t", "\t");
                }
                else
                {
                    //fetch updated button text and set on form
                    string btnText = DeviceConfig.instance.xmlParser.XmlGetButtonText(deviceName, (string)ButtonName);

                    // Button text is used unless it is empty, "[<html>]", or wrapped in percent
                    // signs at both ends: "%x%" falls back to buttonName, while "%x" is shown as
                    // it is.
                    if (btnText != "" && btnText != "[<html>]" 
                        && (!btnText.StartsWith("%") || !btnText.EndsWith("%")))
                    {
                        //Property area: if the text begins with "_property." then replace with the value of the provided property
                        if (btnText.ToLower().StartsWith("_property."))
                        {
                            // "_property.Name" is replaced with that property's value. The name is
                            // the part between the first and second dot and must match an entry
                            // name exactly, case included. The button's own props are used when
                            // set, otherwise the XML props for this activity, location and index;
                            // with no match the literal "_property.Name" text is shown.
                            string[] propNameVal = btnText.Split('.');
                            string myProps = "";
                            if (props != null)
                            {
                                myProps = props;
                            }
                            else
                            {
                                myProps = DeviceConfig.instance.xmlParser.XmlGetButtonPropsWithIndex((string)DeviceConfig.instance.xmlParser.ActivityName
                                , (string)DeviceConfig.instance.xmlParser.LocationName
                                , (string)deviceName
                                , (string)ButtonName
                                , index);
                            }
                            var stringSeparators1 = new string[] { "[~]" };
                            var stringSeparators2 = new string[] { "[~~]" };

                            string[] atoks = myProps.Split(stringSeparators1, StringSplitOptions.RemoveEmptyEntries);
                            if (atoks.Length > 0)
                            {
                                foreach (string aitem in atoks)
                                {
                                    if (aitem.Contains("[~~]"))
                                    {
                                        string[] atoksValue = aitem.Split(stringSeparators2, StringSplitOptions.RemoveEmptyEntries);
                                        if (atoksValue.Length > 1 && atoksValue[0] == propNameVal[1])
                                        {
                                            // Doubled backslashes in the stored value become
                                            // single ones.
                                            btnText = atoksValue[1].Replace("\\\\", "\\");
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Escaped \n, \r and \t become real control characters, and & is doubled
                        // because a Label otherwise treats a single & as a mnemonic prefix and
                        // hides it.
                        Text = btnText.Replace("\\n", "\n").Replace("\\r", "\r").Replace("\\t", "\t").Replace("&", "&&");
                    }
                    else
                    {
                        Text = buttonName.Replace("\\n", "\n")
                            .Replace("\\r", "\r")
                            .Replace("\\t", "\t")
                            .Replace("&", "&&");
                    }
                }

                //Handle button text align from properties and set text and location
                if (buttonType.ToLower() == "text")
                {
                    // Text types align to the top row and other types to the middle row; TextAlign
                    // props below only choose the column.
                    TextAlign = ContentAlignment.TopLeft;
                }
                else
                {
                    TextAlign = ContentAlignment.MiddleCenter;
                }
                // Props for the current activity and location are read first; the loop applies any
                // TextAlign and TextFont entries found there.
                string myPropsTA = DeviceConfig.instance.xmlParser.XmlGetButtonProps(
                      (string)DeviceConfig.instance.xmlParser.ActivityName
                      , (string)DeviceConfig.instance.xmlParser.LocationName
                      , (string)deviceName
                      , (string)ButtonName);
                var stringSeparatorsTA = new string[] { "[~]" };
                var stringSeparatorsTA2 = new string[] { "[~~]" };

                bool textAlignFound = false;
                bool textFontFound = false;

                if (myPropsTA != "")
                {
                    string[] atoksTA = myPropsTA.Split(stringSeparatorsTA, StringSplitOptions.RemoveEmptyEntries);
                    if (atoksTA.Length > 0)
                    {
                        foreach (string aitemTA in atoksTA)
                        {
                            string[] atoksTAValue = aitemTA.Split(stringSeparatorsTA2, StringSplitOptions.RemoveEmptyEntries);
                            if (atoksTAValue.Length > 1)
                            { 
                                if (atoksTAValue[0] == "TextAlign")
                                {
                                    textAlignFound = true;
                                    // "left" is compared ignoring case, "right" and "center" only
                                    // in lower case; any other value keeps the default set above.
                                    if(atoksTAValue[1].ToLower() == "left")
                                    {
                                        if (buttonType.ToLower() == "text")
                                        {
                                            TextAlign = ContentAlignment.TopLeft;
                                        }
                                        else
                                        {
                                            TextAlign = ContentAlignment.MiddleLeft;
                                        }
                                    }
                                    else if (atoksTAValue[1] == "right")
                                    {
                                        if (buttonType.ToLower() == "text")
                                        { 
                                            TextAlign = ContentAlignment.TopRight;
                                        }
                                        else
                                        {
                                            TextAlign = ContentAlignment.MiddleRight;
                                        }
                                    }
                                    else if (atoksTAValue[1] == "center")
                                    {
                                        if (buttonType.ToLower() == "text")
                                        { 
                                            TextAlign = ContentAlignment.TopCenter;
                                        }
                                        else
                                        {
                                            TextAlign = ContentAlignment.MiddleCenter;
                                        }
                                    }
                                }
                                // TextFont has the form "Font^size" or "Font":
                                // "Arial-BoldItalic^large" gives family "Arial" (cut at the first
                                // hyphen), Bold and Italic from the words in the name ("black"
                                // also counts as bold), and 21 pixels. An empty family becomes
                                // Calibri, an empty size falls back to textSize, a number such as
                                // "18" is used as pixels, and an unparsable size keeps 14.
                                if (atoksTAValue[0] == "TextFont")
                                {
                                    textFontFound = true;

                                    string tfFont = "";
                                    string tfSize = "";
                                    if (atoksTAValue[1].Contains("^"))
                                    {
                                        tfFont = atoksTAValue[1].Split('^')[0];
                                        tfSize = atoksTAValue[1].Split('^')[1];
                                    }
                                    else
                                    {
                                        tfFont = atoksTAValue[1];
                                    }
                                    if (tfFont == "")
                                    {
                                        tfFont = "Calibri";
                                    }
                                    int tfSizeVal = 14;
                                    if (tfSize.Length == 0)
                                    {
                                        tfSize = textSize;
                                    }
                                    switch (tfSize.ToLower())
                                    {
                                        case "small":
                                            tfSizeVal = 10;
                                            break;
                                        case "medium":
                                            tfSizeVal = 14;
                                            break;
                                        case "large":
                                            tfSizeVal = 21;
                                            break;
                                        case "x-large":
                                            tfSizeVal = 28;
                                            break;
                                        case "xx-large":
                                            tfSizeVal = 36;
                                            break;
                                        default:
                                            if (tfSize.Length > 0)
                                            {
                                                try
                                                {
                                                    tfSizeVal = Convert.ToInt32(tfSize);
                                                }
                                                catch
                                                { 
                                                }
                                            }
                                            break;
                                    }

                                    if (tfFont.Length > 0)
                                    {
                                        FontStyle fs;
                                        if (tfFont.ToLower().Contains("italic")
                                            && (tfFont.ToLower().Contains("bold") || tfFont.ToLower().Contains("black")))
                                        {
                                            fs = FontStyle.Bold | FontStyle.Italic;
                                        }
                                        else if (tfFont.ToLower().Contains("bold") || tfFont.ToLower().Contains("black"))
                                        {
                                            fs = FontStyle.Bold;
                                        }
                                        else if (tfFont.ToLower().Contains("italic")) 
                                        {
                                            fs = FontStyle.Italic;
                                        }
                                        else
                                        {
                                            fs = FontStyle.Regular;
                                        }
                                        string fontName = tfFont; 
                                        if(tfFont.Contains("-"))
                                        {
                                            fontName = tfFont.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[0];
                                        }

                                        Font = new System.Drawing.Font(fontName, (float)tfSizeVal,
                                            fs, GraphicsUnit.Pixel);
                                    }

                                    // textSize takes the resolved size text, which may be a number
                                    // such as "18" rather than a size name.
                                    textSize = tfSize;
                                }
                            }
                        }
                    }
                }
                // Whichever of TextAlign and TextFont was not found is looked up in the button's
                // props without activity and location, using the same rules.
                if((!textAlignFound || !textFontFound))
                {
                    //fall back to the button's props without activity and location
                    string mProps = DeviceConfig.instance.xmlParser.XmlGetButtonProps(
                      (string)null
                      , (string)null
                      , (string)deviceName
                      , (string)ButtonName);
                    var stringSeparators = new string[] { "[~]" };
                    var stringSeparators2 = new string[] { "[~~]" };

                    if (mProps != "")
                    {
                        string[] toks = mProps.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                        if (toks.Length > 0)
                        {
                            foreach (string item in toks)
                            {
                                string[] toksValue = item.Split(stringSeparators2, StringSplitOptions.RemoveEmptyEntries);
                                if (toksValue.Length > 1)
                                {
                                    if (!textAlignFound && toksValue[0] == "TextAlign")
                                    {
                                        textAlignFound = true;
                                        if (toksValue[1].ToLower() == "left")
                                        {
                                            if (buttonType.ToLower() == "text")
                                            {
                                                TextAlign = ContentAlignment.TopLeft;
                                            }
                                            else
                                            {
                                                TextAlign = ContentAlignment.MiddleLeft;
                                            }
                                        }
                                        else if (toksValue[1] == "right")
                                        {
                                            if (buttonType.ToLower() == "text")
                                            {
                                                TextAlign = ContentAlignment.TopRight;
                                            }
                                            else
                                            {
                                                TextAlign = ContentAlignment.MiddleRight;
                                            }
                                        }
                                        else if (toksValue[1] == "center")
                                        {
                                            if (buttonType.ToLower() == "text")
                                            {
                                                TextAlign = ContentAlignment.TopCenter;
                                            }
                                            else
                                            {
                                                TextAlign = ContentAlignment.MiddleCenter;
                                            }
                                        }
                                    }
                                    // Unlike the first pass, an empty family here leaves the font
                                    // unchanged, though textSize is still replaced.
                                    if (!textFontFound && toksValue[0] == "TextFont")
                                    {
                                        string tfFont = "";
                                        string tfSize = "";

                                        // Splitting with None keeps an empty family for a value
                                        // like "^large", which then skips the font change.
                                        if (toksValue[1].Contains("^"))
                                        {
                                            tfFont = toksValue[1].Split(
                                                new string[] { "^" }, StringSplitOptions.None)[0];
                                            tfSize = toksValue[1].Split(
                                                new string[] { "^" }, StringSplitOptions.None)[1];
                                        }
                                        else
                                        {
                                            tfFont = toksValue[1];
                                        }
                                        if (tfFont.Length > 0)
                                        {
                                            int tfSizeVal = 14;
                                            if (tfSize.Length == 0)
                                            {
                                                tfSize = textSize;
                                            }
                                            switch (tfSize.ToLower())
                                            {
                                                case "small":
                                                    tfSizeVal = 10;
                                                    break;
                                                case "medium":
                                                    tfSizeVal = 14;
                                                    break;
                                                case "large":
                                                    tfSizeVal = 21;
                                                    break;
                                                case "x-large":
                                                    tfSizeVal = 28;
                                                    break;
                                                case "xx-large":
                                                    tfSizeVal = 36;
                                                    break;
                                                default:
                                                    if (tfSize.Length > 0)
                                                    {
                                                        try
                                                        {
                                                            tfSizeVal = Convert.ToInt32(tfSize);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    break;
                                            }
                                            FontStyle fs;
                                            if (tfFont.ToLower().Contains("italic")
                                                && (tfFont.ToLower().Contains("bold") || tfFont.ToLower().Contains("black")))
                                            {
                                                fs = FontStyle.Bold | FontStyle.Italic;
                                            }
                                            else if (tfFont.ToLower().Contains("bold") || tfFont.ToLower().Contains("black"))
                                            {
                                                fs = FontStyle.Bold;
                                            }
                                            else if (tfFont.ToLower().Contains("italic"))
                                            {
                                                fs = FontStyle.Italic;
                                            }
                                            else
                                            {
                                                fs = FontStyle.Regular;
                                            }
                                            string fontName = tfFont;
                                            if (tfFont.Contains("-"))
                                            {
                                                fontName = tfFont.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[0];
                                            }

                                            Font = new System.Drawing.Font(fontName, (float)tfSizeVal, fs, GraphicsUnit.Pixel);

                                        }
                                        textSize = tfSize;
                                    }
                                }
                            }
                        }
                    }
                }

                // HexColor wins over TextColor when it is not empty.
                if (HexColor != "")
                {
                    ForeColor = ColorTranslator.FromHtml(HexColor);
                }
                else
                {
                    ForeColor = TextColor;
                }
            }

            // Disabled text is greyed last, after any color set above, whether the label is on or
            // off.
            if (location.Contains("disabled"))
            {
                ForeColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Manage the rectangle when the button size is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageButton_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the child panel the same size as the control. A button taller than 420 and at
            // most 480 pixels also grows the layout page to its height when the page is shorter:
            // height 450 on a 400-pixel page makes the page 450, while heights over 480 leave the
            // page as it is.
            buttonImage.Size = Size;
            if ((Height > 420) && (Height <= 480) && DeviceLayout.instance.currentDeviceLayout.Height < Height)
            {
                DeviceLayout.instance.currentDeviceLayout.Height = Height;
            }
        }

        /// <summary>
        /// Manages rendering of button. Rotated labels and images are drawn manually here.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Mono paints a button as it, or its page, is removed from the layout; out of the
            // layout it is not shown, so nothing is drawn.
            if (this.Parent == null || this.Parent.Parent == null) return;
            // Picks the border first: cyan and 2 pixels while editing, magenta and 2 pixels while
            // dragged, multi-selected or being sized by DeviceConfig, otherwise 1 pixel in
            // DeviceLayout.buttonBorderColor, or transparent when the grandparent is a Remote. Any
            // exception while painting is shown in a message box.
            try
            {
                Graphics g = e.Graphics;
                bool topLRTB = false;
                Brush textBrush;

                // The brush takes ForeColor as left by ShowLabel and the color setters.
                textBrush = new System.Drawing.SolidBrush(this.ForeColor);
                int borderSize = 0;
                Color borderColor;
                // Group buttons get a dotted rectangular border here, and a dashed pen when drawn
                // with the rounded style.
                ButtonBorderStyle bbs = (ButtonType.ToLower() == "group") ? System.Windows.Forms.ButtonBorderStyle.Dotted : System.Windows.Forms.ButtonBorderStyle.Solid;

                if (IsEditing)
                {
                    borderSize = 2;
                    borderColor = Color.Cyan;
                }
                else if (isDragging || multiSelect || DeviceConfig.instance.sizeButton == this)
                {
                    borderSize = 2;
                    borderColor = Color.Magenta;
                }
                else
                {
                    //drawing a shapeline Outline around buttons with a transparent background
                    borderSize = 1;
                    if (this.Parent.Parent.GetType() == typeof(Remote))
                    {
                        //remote, no outline
                        borderColor = Color.Transparent;
                    }
                    else
                    {
                        //Designer, loading outline
                        borderColor = DeviceLayout.buttonBorderColor;
                    }
                }

                //roundrect for group
                if (buttonPack != null && buttonPack.EndsWith(")"))
                {
                    // A pack ending in ")" draws a filled rounded outline, and the ")" is dropped
                    // before reading the color. Four names map to built-in colors: brown to
                    // SaddleBrown, transdark to MidnightBlue, translight to SteelBlue,
                    // transextralight to LightSteelBlue; other names go to Color.FromName.
                    Margin = new Padding(1);

                    if (buttonPack.ToLower().Contains("clear"))
                    {
                        roundedColor = Color.Transparent;
                    }
                    else if (buttonPack.StartsWith("#"))
                    {
                        // "#00FF00)" is read as "#00FF00".
                        roundedColor = ColorTranslator.FromHtml(buttonPack.Replace(")", ""));
                    }
                    else
                    {
                        string bpc = buttonPack.Replace(")", "");
                        if (bpc.ToLower() == "brown")
                        {
                            bpc = "SaddleBrown";
                        }
                        if (bpc.ToLower() == "transdark")
                        {
                            bpc = "MidnightBlue";
                        }
                        if (bpc.ToLower() == "translight")
                        {
                            bpc = "SteelBlue";
                        }
                        if (bpc.ToLower() == "transextralight")
                        {
                            bpc = "LightSteelBlue";
                        }
                        roundedColor = Color.FromName(bpc);
                    }

                    // Pen width and dash follow the border chosen above. The rectangle is one
                    // pixel smaller than the bounds so the right and bottom strokes stay inside
                    // the control, and the corner radius is 10.
                    Pen rectPen = new Pen(borderColor, (float)borderSize);
                    rectPen.DashStyle = (ButtonType.ToLower() == "group") 
                        ? System.Drawing.Drawing2D.DashStyle.Dash 
                        : System.Drawing.Drawing2D.DashStyle.Solid;
                    DrawRoundRect(g
                        , rectPen
                        , 0, 0, Bounds.Width - 1, Bounds.Height - 1, 10);
                    // BackColor is made transparent so only the rounded fill shows behind the
                    // content and the corners stay clear.
                    BackColor = Color.Transparent;
                }
                else
                {
                    // Without the rounded marker, the pack sets BackColor by the same color rules,
                    // and a plain rectangular border is drawn on all four sides.
                    if (buttonPack != null && buttonPack != "")
                    {
                        if (buttonPack.ToLower().Contains("clear"))
                        {
                            BackColor = Color.Transparent;
                        }
                        else if (buttonPack.StartsWith("#"))
                        {
                            BackColor = ColorTranslator.FromHtml(buttonPack);
                        }
                        else
                        {
                            string bpc = buttonPack;

                            if (bpc.ToLower() == "brown")
                            {
                                bpc = "SaddleBrown";
                            }
                            if (bpc.ToLower() == "transdark")
                            {
                                bpc = "MidnightBlue";
                            }
                            if (bpc.ToLower() == "translight")
                            {
                                bpc = "SteelBlue";
                            }
                            if (bpc.ToLower() == "transextralight")
                            {
                                bpc = "LightSteelBlue";
                            }

                            BackColor = Color.FromName(bpc);
                        }
                    }

                    ControlPaint.DrawBorder(
                        g,
                        new Rectangle(0, 0, Bounds.Width, Bounds.Height),
                        borderColor, borderSize, bbs,
                        borderColor, borderSize, bbs,
                        borderColor, borderSize, bbs,
                        borderColor, borderSize, bbs);
                }
                #region TextLocation off and on
                // Angles other than 0 and ±180 are drawn by hand here, and base.OnPaint is not
                // called for them, so the Label does not also draw upright text.
                if (rotation != 0 && rotation != 180 && rotation != -180)
                {
                    double rotationAngle = (double)(rotation); //90 degree counterclockwise
                    float stringWidth = g.MeasureString(Text, Font).Width;
                    float stringHeight = g.MeasureString(Text, Font).Height;

                    // Converted to radians for Math.Sin and Math.Cos; RotateTransform below takes
                    // degrees, so the angle is converted back there. Graphics.RotateTransform
                    // turns positive angles clockwise on screen.
                    rotationAngle = (rotationAngle / 180 * Math.PI);
                    if (rotateImage != null)
                    {
                        float rotateImageWidth;
                        float rotateImageHeight;
                        // For ±90 the image's unrotated box is the control with width and height
                        // swapped.
                        if (Rotation == 90 || Rotation == -90)
                        {
                            rotateImageWidth = this.Height;
                            rotateImageHeight = this.Width;
                        }
                        else
                        {
                            rotateImageWidth = this.Width;
                            rotateImageHeight = this.Height;
                        }

                        // Translates so the rotated box is centered in the client area. With
                        // rotation 90, Width 40 and Height 80, the box is 80 wide and 40 high; sin
                        // is 1 and cos 0, so the offset is (40, 0), and after the 90-degree turn
                        // the box covers x 0 to 40 and y 0 to 80, the whole control.
                        g.TranslateTransform(
                            (this.ClientRectangle.Width + (float)(rotateImageHeight * Math.Sin(rotationAngle))
                            - (float)(rotateImageWidth * Math.Cos(rotationAngle))) / 2f,
                            (this.ClientRectangle.Height - (float)(rotateImageHeight * Math.Cos(rotationAngle))
                            - (float)(rotateImageWidth * Math.Sin(rotationAngle))) / 2f);
                        g.RotateTransform((float)rotationAngle / (float)(Math.PI / 180));

                        float factorX = 1;
                        float factorY = 1;
                        // For ±90 the image is stretched so its width fills the control's height
                        // and its height fills the control's width.
                        if (Rotation == 90 || Rotation == -90
                            || Rotation == 180 || Rotation == -180)
                        {
                            factorX = (float)this.Height / (float)RotateImage.Width;
                            factorY = (float)this.Width / (float)RotateImage.Height;
                        }
                        g.ScaleTransform(factorX, factorY);
                        // The draw point offsets the image by half the difference between the box
                        // and ButtonWidth by ButtonHeight, in the scaled coordinates.
                        g.DrawImage(rotateImage, new System.Drawing.Point((int)((rotateImageWidth / 2) - (buttonWidth / 2)), (int)((rotateImageHeight / 2) - (buttonHeight / 2))));
                        // ResetTransform clears translation, rotation and scale before the icon
                        // and text apply their own.
                        g.ResetTransform();
                    }
                    // The icon is turned about its own pixel size with the same centering formula,
                    // without scaling.
                    if (Icon != null)
                    {
                        float rotateImageWidth = Icon.Width;
                        float rotateImageHeight = Icon.Height;
                        g.TranslateTransform(
                            (this.ClientRectangle.Width + (float)(rotateImageHeight * Math.Sin(rotationAngle))
                            - (float)(rotateImageWidth * Math.Cos(rotationAngle))) / 2f,
                            (this.ClientRectangle.Height - (float)(rotateImageHeight * Math.Cos(rotationAngle))
                            - (float)(rotateImageWidth * Math.Sin(rotationAngle))) / 2f);
                        g.RotateTransform((float)rotationAngle / (float)(Math.PI / 180));
                        g.DrawImage(Icon, new System.Drawing.Point(0, 0));
                        g.ResetTransform();
                    }

                    //if true then wrap text option for Text Center buttons
                    if (this.Text.Contains(" "))
                    {
                        // While the text is wider than the control minus two pixels, double spaces
                        // collapse and the last space becomes a line break, repeating until it
                        // fits or no space is left: "Volume Up Now" can become "Volume Up\nNow"
                        // and then "Volume\nUp\nNow". This rewrites Text itself.
                        while (stringWidth > (Width - 2) && this.Text.Contains(" "))
                        {
                            this.Text = this.Text.Replace("  ", " ");
                            string replText1 = this.Text.Substring(0, this.Text.LastIndexOf(" "));
                            string replText2 = this.Text.Substring(this.Text.LastIndexOf(" ") + 1);
                            this.Text = replText1 + "\n" + replText2;
                            stringWidth = g.MeasureString(Text, Font).Width;
                            stringHeight = g.MeasureString(Text, Font).Height;
                        }
                    }

                    // The text is centered with the same formula, using the measured string size.
                    g.TranslateTransform(
                        (this.ClientRectangle.Width + (float)(stringHeight * Math.Sin(rotationAngle))
                        - (float)(stringWidth * Math.Cos(rotationAngle))) / 2f,
                        (this.ClientRectangle.Height - (float)(stringHeight * Math.Cos(rotationAngle))
                        - (float)(stringWidth * Math.Sin(rotationAngle))) / 2f);
                    g.RotateTransform((float)rotationAngle / (float)(Math.PI / 180));
                    g.DrawString(Text, Font, textBrush, (float)0, (float)0);
                    g.ResetTransform();
                }
                #endregion
                else
                {
                    if (Icon != null)
                    {
                        // At 0 and ±180 the Label paints the icon and background itself: for ±180
                        // a rotated clone of the icon becomes base.Image, leaving Icon untouched,
                        // and rotateImage becomes the background.
                        if (rotation == 180 || rotation == -180)
                        {
                            Image img = (Image)Icon.Clone();
                            img.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            base.Image = img;
                        }
                        else
                        {
                            base.Image = Icon;
                        }
                    }
                    if (rotateImage != null)
                    {
                        this.BackgroundImage = rotateImage;
                    }
                    topLRTB = true;
                }
                // Only the upright branch reaches base.OnPaint, after updating this control while
                // the mouse is up and updating the info label.
                if (topLRTB == true)
                {
                    if (!DeviceLayout.instance.mouseIsDown)
                    {
                        this.Update();
                    }
                    DeviceLayout.instance.lblButtonInfo.Update();
                    base.OnPaint(e);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Manages the drawing of the roundrect button outline
        /// </summary>
        /// <param name="g"></param>
        /// <param name="p"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="radius"></param>
        public void DrawRoundRect(Graphics g, Pen p, float x, float y, float width, float height, float radius)
        {
            //Create brush over
            System.Drawing.Drawing2D.GraphicsPath gpshadow = new System.Drawing.Drawing2D.GraphicsPath();
            // Builds the same rounded outline twice: the first path, filled with roundedColor,
            // moves the right and bottom edges out one pixel so the fill reaches the stroke's
            // outer pixels; the second is stroked with the pen. Each corner is a 90-degree arc in
            // a square of side 2 × radius, starting at 270 (top right), 0 (bottom right), 90
            // (bottom left) and 180 (top left), and the path joins each segment's end to the next
            // one's start. Example: width 99 and radius 10 put the top-right arc in the square
            // from x 79 to 99.
            gpshadow.AddLine(x + radius, y, x + width - (radius * 2), y);
            gpshadow.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);
            gpshadow.AddLine(x + width + 1, y + radius, x + width + 1, y + height - (radius * 2));
            gpshadow.AddArc(x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gpshadow.AddLine(x + width - (radius * 2), y + height + 1, x + radius, y + height + 1);
            gpshadow.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gpshadow.AddLine(x, y + height - (radius * 2), x, y + radius);
            gpshadow.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            gpshadow.CloseFigure();
            // The fill color comes from the roundedColor field, not from an argument, so OnPaint
            // sets it before calling here.
            g.FillPath(new System.Drawing.SolidBrush(roundedColor), gpshadow);
            // Each path is disposed once it has been drawn.
            gpshadow.Dispose();

            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            gp.AddLine(x + radius, y, x + width - (radius * 2), y);
            gp.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);
            gp.AddLine(x + width, y + radius, x + width, y + height - (radius * 2));
            gp.AddArc(x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddLine(x + width - (radius * 2), y + height, x + radius, y + height);
            gp.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddLine(x, y + height - (radius * 2), x, y + radius);
            gp.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            gp.CloseFigure();
            g.DrawPath(p, gp);
            gp.Dispose();
        }
        #endregion
    }
}
