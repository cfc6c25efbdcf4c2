/*
 * A transparent Label that draws a remote-control button in layers: a stretched background image,
 * then an optional overlay image rotated about the centre, then an optional icon, then caption
 * text. Each layer is rotated by Rotation and scaled by Remote.instance.scaleFactor. Most
 * properties only store configuration strings. TextSize, ButtonFile, Rotation, Icon, Image,
 * TextColor and HexColor also change fonts, size flags, colours or size. ShowLabel reads
 * ButtonType, deviceName, buttonName, HexColor and TextColor and looks up the caption in
 * DeviceConfig's XML, so those must be set before it is called. ShowLabel also sets textLocation,
 * which TextColor's setter needs whenever the colour is not Transparent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TouchControl
{
    /// <summary>
    /// Uses UserPaint, so the content is drawn only by the OnPaint override below; the inherited
    /// Label drawing of text and Image is not used.
    /// </summary>
    class RemoteImageButton : Label
    {
        #region Variables
        string activityName;
        string buttonName, deviceName, textLocation;
        Panel buttonImage;
        Color textColor;
		/// <summary>
		/// HTML colour string such as "#FF0000"; an empty string means TextColor is used for the
		/// caption instead.
		/// </summary>
		internal string hexColor;
        int buttonWidth, buttonHeight;
        string delay, buttonPack, buttonFile, altButtonFile, textSize, linkActivity;
        int repeat;
        string buttonType;
        bool isDragging, isRotating;
        /// <summary>
        /// Rotation angle in degrees, applied to the overlay image, the icon and the text in
        /// OnPaint.
        /// </summary>
        internal int rotation;
        Image rotateImage;
        bool autoExec;
        bool autoExit;
        bool is2x, is3x;
        string repeatInterval;
        int rotateText;
        string remoteHost, remotePort;
        string pressCode, releaseCode;
        int sliderValue;
        bool sliderAction;
        ImageButton groupParent;
        internal Image icon;
        internal string iconFile;

        /// <summary>
        /// Held for callers only; nothing in this class reads it.
        /// </summary>
        string[] properties;
        #endregion

        #region Properties

        public ImageButton GroupParent
        {
            get { return groupParent; }
            set { groupParent = value; }
        }

        public bool SliderAction
        {
            get { return sliderAction; }
            set { sliderAction = value; }
        }

        public int SliderValue
        {
            get { return sliderValue; }
            set { sliderValue = value; }
        }

        public string ActivityName
        {
            get { return activityName; }
            set { activityName = value; }
        }

        public string[] Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        public string PressCode
        {
            get { return pressCode; }
            set { pressCode = value; }
        }

        public string ReleaseCode
        {
            get { return releaseCode; }
            set { releaseCode = value; }
        }

        public string RemoteHost
        {
            get { return remoteHost; }
            set { remoteHost = value; }
        }

        public string RemotePort
        {
            get { return remotePort; }
            set { remotePort = value; }
        }

        public int RotateText
        {
            get { return rotateText; }
            set { rotateText = value; }
        }

        public bool Is2x
        {
            get { return is2x; }
            set { is2x = value; }
        }

        public bool Is3x
        {
            get { return is3x; }
            set { is3x = value; }
        }

        public string RepeatInterval
        {
            get { return repeatInterval; }
            set { repeatInterval = value; }
        }

        public bool AutoExec
        {
            get { return autoExec; }
            set { autoExec = value; }
        }

        public bool AutoExit
        {
            get { return autoExit; }
            set { autoExit = value; }
        }

        public Image RotateImage
        {
            get { return rotateImage; }
            set { rotateImage = value; }
        }

        /// <summary>
        /// Also stores the icon in the inherited Label.Image; the Image setter below reapplies it
        /// there after changing the background.
        /// </summary>
        public Image Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                base.Image = icon;
            }
        }

        public string IconFile
        {
            get { return iconFile; }
            set { iconFile = value; }
        }

        /// <summary>
        /// Keeps rotateText equal to rotation, so both always hold the last angle set here.
        /// </summary>
        public int Rotation
        {
            get { return rotation; }
            set
            {
                rotation = value;
                rotateText = value;
            }
        }

        public bool IsDragging
        {
            get { return isDragging; }
            set { isDragging = value; }
        }

        public bool IsRotating
        {
            get { return isRotating; }
            set { isRotating = value; }
        }

        /// <summary>
        /// Stored lower-cased so comparisons such as "label" in ShowLabel need no case folding; a
        /// null value throws.
        /// </summary>
        public string ButtonType
        {
            get { return buttonType; }
            set { buttonType = value.ToLower(); }
        }

        /// <summary>
        /// Maps the size keyword to a bold Calibri font in pixels: small 10, medium 14, large 21,
        /// x-large 28, xx-large 36. An unknown keyword is still stored but leaves the current Font
        /// unchanged. A null value throws.
        /// </summary>
        public string TextSize
        {
            get { return textSize; }
            set
            {
                textSize = value;
                switch (textSize.ToLower())
                {
                    case "small":
                        this.Font = new Font("Calibri", 10, FontStyle.Bold, GraphicsUnit.Pixel);
                        break;
                    case "medium":
                        this.Font = new Font("Calibri", 14, FontStyle.Bold, GraphicsUnit.Pixel);
                        break;
                    case "large":
                        this.Font = new Font("Calibri", 21, FontStyle.Bold, GraphicsUnit.Pixel);
                        break;
                    case "x-large":
                        this.Font = new Font("Calibri", 28, FontStyle.Bold, GraphicsUnit.Pixel);
                        break;
                    case "xx-large":
                        this.Font = new Font("Calibri", 36, FontStyle.Bold, GraphicsUnit.Pixel);
                        break;
                }
                // Repaint so the caption is drawn with the new font.
                this.Invalidate();
            }
        }

        public string ButtonFile
        {
            get { return buttonFile; }
            set
            {
                buttonFile = value;
                is2x = buttonFile.ToLower().Contains("@2x."); //@2x is double size, @3x is triple size image
                is3x = buttonFile.ToLower().Contains("@3x.");
            }
        }

        public string AltButtonFile
        {
            get { return altButtonFile; }
            set { altButtonFile = value; }
        }

        public string ButtonPack
        {
            get { return buttonPack; }
            set { buttonPack = value; }
        }

        public string Delay
        {
            get { return delay; }
            set { delay = value; }
        }

        public int Repeat
        {
            get { return repeat; }
            set { repeat = value; }
        }

        public string ButtonName
        {
            get { return buttonName; }
            set { buttonName = value; }
        }

        public string DeviceName
        {
            get { return deviceName; }
            set { deviceName = value; }
        }

        /// <summary>
        /// Hides Label.Image and maps it onto BackgroundImage, which is drawn stretched across the
        /// control.
        /// </summary>
        new public Image Image
        {
            get { return this.BackgroundImage; }
            set
            {
                // Clearing the image resets the control to the default size: 80x80 when the XML
                // describes an iPad, otherwise 40x40.
                if (value == null)
                {
                    if (DeviceConfig.instance.xmlParser.XmlIsDeviceTypeiPad())
                        this.Size = new Size(80, 80);
                    else
                        this.Size = new Size(40, 40);
                    this.BackgroundImage = null;
                }
                else
                    this.BackgroundImage = value;

                // Keeps the icon in the inherited Image slot whenever the background changes.
                if (icon != null)
                    base.Image = icon;
            }
        }

        public Panel ButtonImage
        {
            get { return buttonImage; }
            set { buttonImage = value; }
        }

        public int ButtonWidth
        {
            get { return buttonWidth; }
            set { buttonWidth = value; }
        }

        public int ButtonHeight
        {
            get { return buttonHeight; }
            set { buttonHeight = value; }
        }

        public string TextLocation
        {
            get { return textLocation; }
            set { textLocation = value; }
        }

        /// <summary>
        /// Transparent is stored but leaves ForeColor as it is. In a "disabled" location the
        /// caption is forced to LightGray whatever colour is given. textLocation must already be
        /// set, or Contains throws on null.
        /// </summary>
        public Color TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                if (value != Color.Transparent)
                {
                    if (textLocation.Contains("disabled"))
				    {
					    this.ForeColor = Color.LightGray;
					    return;
				    }
					this.ForeColor = value;
                }
            }
        }

		/// <summary>
		/// An empty string is stored without touching ForeColor; any other value is parsed with
		/// ColorTranslator.FromHtml and applied at once.
		/// </summary>
		public string HexColor
		{
			get { return hexColor; }
			set
			{
				hexColor = value;
				if (value != "")
					this.ForeColor = ColorTranslator.FromHtml(value);
			}
		}

        public string LinkActivity
        {
            get { return linkActivity; }
            set { linkActivity = value; }
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Sets defaults: no scaling flags, zero rotation, a 0.1 repeat interval, black text and
        /// the device-dependent 80 or 40 pixel size.
        /// </summary>
        public RemoteImageButton()
        {
            is2x = false;
            is3x = false;
            rotation = 0;
            rotateText = 0;
            repeatInterval = "0.1";
            textColor = Color.Black;
            if (DeviceConfig.instance.xmlParser.XmlIsDeviceTypeiPad())
                this.Size = new Size(80, 80);
            else
                this.Size = new Size(40, 40);
            this.AutoSize = false;
            this.AllowDrop = true;
            isDragging = false;
            // These style flags make OnPaint the only painter, allow the transparent BackColor set
            // below, and double-buffer drawing to avoid flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.Opaque, false);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;

            // Child panel sized to match the button; the SizeChanged handler keeps its size equal
            // to the control's size after later resizes.
            buttonImage = new Panel();
            buttonImage.Size = this.Size;
            buttonImage.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            buttonImage.BackgroundImageLayout = ImageLayout.Stretch;
            buttonImage.BackColor = Color.Transparent;
            this.Controls.Add(buttonImage);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.BorderStyle = BorderStyle.None;
            this.FlatStyle = FlatStyle.Flat;
            this.ImageAlign = ContentAlignment.MiddleCenter;
            this.Font = new Font("Calibri", 11, FontStyle.Bold);
            textSize = "medium";
            this.Name = buttonName;
            delay = "no";
            this.SizeChanged += RemoteImageButton_SizeChanged;
            autoExec = false;
            autoExit = false;
        }

        /// <summary>
        /// location is tested for the keywords "off", "on" and "disabled" independently and in that
        /// order. A string containing several of them runs each matching block, so "disabled" can
        /// clear text that "on" just set.
        /// </summary>
        public void ShowLabel(string location)
        {
            textLocation = location;
            if (location.Contains("off"))
            {
                this.Size = buttonImage.Size;
                if (this.BackgroundImage != null)
                {
                    // Records the background's pixel size when one exists, otherwise the control's
                    // current size.
                    buttonHeight = this.BackgroundImage.Height;
                    buttonWidth = this.BackgroundImage.Width;
                }
                else
                {
                    buttonHeight = this.Size.Height;
                    buttonWidth = this.Size.Width;
                }
                this.Text = "";
            }

            if (location.Contains("on"))
            {
                this.Text = "";
                this.Size = buttonImage.Size;
                if (this.BackgroundImage != null)
                {
                    buttonHeight = this.BackgroundImage.Height;
                    buttonWidth = this.BackgroundImage.Width;
                }
                else
                {
                    buttonHeight = this.Size.Height;
                    buttonWidth = this.Size.Width;
                }
                //Assign text to place holder button first, based on learned code comment
                if (this.ButtonType.ToLower() == "label")
                    this.Text = DeviceConfig.instance.xmlParser.XmlGetLearnedCode(deviceName, buttonName).Replace("\\n", "\n").Replace("\\r", "\r");
                else
                {
                    String buttonText = DeviceConfig.instance.xmlParser.XmlGetButtonText(deviceName, this.buttonName);
                    // Empty text or the "[<html>]" marker falls back to the button name, with
                    // ampersands doubled.
                    if (buttonText != "" && buttonText != "[<html>]")
                        this.Text = buttonText.Replace("\\n", "\n").Replace("\\r", "\r");
                    else
                        this.Text = buttonName.Replace("\\n", "\n").Replace("\\r", "\r").Replace("&", "&&");
                }
                TextAlign = ContentAlignment.MiddleCenter;
				// A hex colour takes precedence over TextColor for the caption.
				if (HexColor != "")
					this.ForeColor = ColorTranslator.FromHtml(HexColor);
				else
					this.ForeColor = TextColor;
            }

            // Disabled buttons show no caption; TextColor also greys any text set later.
            if (location.Contains("disabled"))
            {
                this.Text = "";
            }
        }

        private void RemoteImageButton_SizeChanged(object sender, EventArgs e)
        {
            //Whenever this button is resized, also resize the background image panel
            buttonImage.Size = this.Size;
        }

        /// <summary>
        /// Converts rotation to radians for the centring maths; for example, 45 degrees gives theta
        /// = π/4. After each layer, ResetTransform returns the Graphics to identity before the next
        /// layer is drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            double rAngle = (double)rotation;
            Graphics g = e.Graphics;
            double theta = (rAngle / 180) * Math.PI;
            // The overlay image is drawn only when rotateImage is set and the angle is not ±90 or
            // ±180, so it is drawn at 0 and at angles such as 45.
            if (rotateImage != null && rAngle != 180 && rAngle != -180 && rAngle != 90 && rAngle != -90)
            {
                // like regular image transform but put on a translate at 1/2 the width and height to get it to rotate about the center
                float w, h;
                if ((this.Rotation == 90) || (this.Rotation == -90))
                {
                    // The size on screen divides @2x images by 2 and @3x images by about 3, then
                    // multiplies by scaleFactor. For example, a 100x60 "@2x" image at scaleFactor
                    // 1 gives w=50, h=30.
                    w = rotateImage.Height * (buttonFile.Contains("@2x") ? 0.5f : (buttonFile.Contains("@3x") ? 0.333f : 1.0f)) * Remote.instance.scaleFactor;
                    h = rotateImage.Width * (buttonFile.Contains("@2x") ? 0.5f : (buttonFile.Contains("@3x") ? 0.333f : 1.0f)) * Remote.instance.scaleFactor;
                }
                else
                {
                    w = rotateImage.Width * (buttonFile.Contains("@2x") ? 0.5f : (buttonFile.Contains("@3x") ? 0.333f : 1.0f)) * Remote.instance.scaleFactor;
                    h = rotateImage.Height * (buttonFile.Contains("@2x") ? 0.5f : (buttonFile.Contains("@3x") ? 0.333f : 1.0f)) * Remote.instance.scaleFactor;
                }
                // Translates so that the rotated w-by-h box is centred in the client area. At
                // angle 0 (sin 0, cos 1) with an 80x80 client and w=50, h=30, the origin moves to
                // ((80-50)/2, (80-30)/2) = (15, 25).
                g.TranslateTransform((ClientRectangle.Width + ((h * (float)Math.Sin(theta))) - (w * (float)Math.Cos(theta))) / 2, (ClientRectangle.Height - ((h * (float)Math.Cos(theta))) - (w * (float)Math.Sin(theta))) / 2);
                g.RotateTransform((float)rAngle);
                // The image is drawn at its native pixel size, so these scales shrink it by the
                // density factor and scaleFactor to match the w and h used for centring.
                if (buttonFile.Contains("@2x"))
                    g.ScaleTransform(0.5f, 0.5f);
                if (buttonFile.Contains("@3x"))
                    g.ScaleTransform(0.333f, 0.333f);
                g.ScaleTransform(Remote.instance.scaleFactor, Remote.instance.scaleFactor, MatrixOrder.Prepend);
                // @2x images are shifted by half the difference between the computed size and the
                // recorded button size; other images are drawn at the translated origin.
                if (buttonFile.Contains("@2x"))
                    g.DrawImage(rotateImage, new Point((int)((w/2) - (ButtonWidth / 2)), (int)((h/2) - (buttonHeight / 2))));
                else
                    g.DrawImage(rotateImage, 0, 0);
                g.ResetTransform();
            }

            // The icon is centred and rotated the same way, but its size uses only scaleFactor
            // with no density division.
            if (Icon != null)
            {
                // like regular image transform but put on a translate at 1/2 the width and height to get it to rotate about the center
                float w = Icon.Width * Remote.instance.scaleFactor;
                float h = Icon.Height * Remote.instance.scaleFactor;
                g.TranslateTransform((ClientRectangle.Width + ((h * (float)Math.Sin(theta))) - (w * (float)Math.Cos(theta))) / 2, (ClientRectangle.Height - ((h * (float)Math.Cos(theta))) - (w * (float)Math.Sin(theta))) / 2);
                g.RotateTransform((float)rAngle);
                g.ScaleTransform(Remote.instance.scaleFactor, Remote.instance.scaleFactor);
                g.DrawImage(Icon, 0, 0);
                g.ResetTransform();
            }

            if (this.Text != null && this.Text != "")
            {
                // Measured width and height are multiplied by scaleFactor so they are comparable
                // with the client size.
                float w = g.MeasureString(this.Text, this.Font).Width * Remote.instance.scaleFactor;
                float h = g.MeasureString(this.Text, this.Font).Height * Remote.instance.scaleFactor;

                // draw a text in horizontal (default) orientation. If rotation is > 0, then set the rotation event if there is no bitmap
                if (this.Text.Contains(" "))
                {
                    // Wraps until the text fits within Width-2 or has no spaces left. Each pass
                    // collapses double spaces, replaces the last space with a newline and measures
                    // again. For example, "Volume Up Now" becomes "Volume Up\nNow" and then
                    // "Volume\nUp\nNow" if it is still too wide. Every pass removes a space, so
                    // the loop ends. The wrapped string is written back to Text, so the wrapping
                    // remains after painting.
                    while (w > (this.Width - 2) && this.Text.Contains(" "))
                    {
                        // replace double spaces by single spaces
                        this.Text = this.Text.Replace("  ", " ");
                        string leftpart = this.Text.Substring(0, this.Text.LastIndexOf(" "));
                        string rightpart = this.Text.Substring(this.Text.LastIndexOf(" ") + 1);
                        this.Text = leftpart + "\n" + rightpart;
                        w = g.MeasureString(this.Text, this.Font).Width * Remote.instance.scaleFactor;
                        h = g.MeasureString(this.Text, this.Font).Height * Remote.instance.scaleFactor;
                    }
                }
                System.Drawing.Brush brush = new SolidBrush(this.ForeColor);
                this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;
                // Any angle other than 0 or ±180, including ±90, draws the text at a translated
                // and rotated origin using the same centring formula as the images. An angle of
                // 180 is drawn unrotated.
                if (rAngle != 0 && rAngle != 180 && rAngle != -180)
                {
                    g.TranslateTransform((this.ClientRectangle.Width + ((h * (float)Math.Sin(theta))) - (w * (float)Math.Cos(theta))) / 2, (this.ClientRectangle.Height - ((h * (float)Math.Cos(theta))) - ((w * (float)Math.Sin(theta)))) / 2);
                    g.RotateTransform((float)rAngle);
                    g.ScaleTransform(Remote.instance.scaleFactor, Remote.instance.scaleFactor);
                    g.DrawString(this.Text, this.Font, brush, 0, 0);
                    g.ResetTransform();
                }
                else
                {
                    g.ScaleTransform(Remote.instance.scaleFactor, Remote.instance.scaleFactor);
                    // The layout rectangle is the client area divided by scaleFactor, so after
                    // scaling it covers the whole control. For example, an 80x80 client at
                    // scaleFactor 2 gives a 40x40 rectangle drawn at 80x80, with the text centred
                    // both ways.
                    g.DrawString(this.Text, this.Font, brush, new Rectangle(0, 0, (int)(ClientRectangle.Width / Remote.instance.scaleFactor), (int)(ClientRectangle.Height / Remote.instance.scaleFactor)), stringFormat);
                    g.ResetTransform();
                }
            }
        }
        #endregion
    }
}
