/*
 * Hosts a DeviceLayout in a borderless, draggable window whose near-black key colour lets the
 * layout area show through to whatever lies behind it. The caller assigns DeviceLayout before the
 * form loads; Load restores the saved screen position and calls Reset, which places the layout
 * under the header, sizes the form and centres the two header labels. The icon, header panel and
 * both labels share one grab offset, so pressing any of them drags the whole form. Save hands the
 * layout scaling values read from DeviceConfig.instance. Cancel and Close(bool) both go through
 * DeviceConfig's design-layout handler and close only if its closeCancelled flag stays clear.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TouchControl.Properties;

#endregion

namespace TouchControl
{
    /// <summary>
    ///     Transparent designer form
    /// </summary>
    public class Designer : Form
    {
        #region Static Properties
        /// <summary>
        /// Pixels of exactly this colour are drawn transparent once it is the TransparencyKey. It
        /// is close to black but not Color.Black, so true black elsewhere stays visible.
        /// </summary>
        internal static Color transKey = Color.FromArgb(0, 0, 10);
        #endregion

        #region Member Properties
        /// <summary>
        /// Set only through the DeviceLayout property. Reset dereferences it and its
        /// currentDeviceLayout without null checks.
        /// </summary>
        private DeviceLayout deviceLayout;
        private bool isClosing;
        /// <summary>
        /// Written by Close(bool). Each branch that finds it true clears it again, so it never
        /// stays set after a close attempt.
        /// </summary>
        private bool externalClose = false;
        /// <summary>
        /// Grab offset shared by all four drag handler pairs. Each MouseDown overwrites it in the
        /// coordinates of the control that was pressed, and the matching MouseMove reads it back.
        /// </summary>
        private Point clientPos;
        #endregion

        #region Controls
        private IContainer components = null;
        /// <summary>
        /// Its height sets the layout's top edge and is added to the layout's height to give the
        /// form height in Reset.
        /// </summary>
        internal Panel pnlHeader;
        private Button btnCancelDesigner;
        internal Button btnSaveDesigner;
        private PictureBox pbIcon;
        private Label lblTitle;
        private Label lblDesigner;
        internal Button btnLayoutHelp;
        #endregion

        #region Properties
        /// <summary>
        /// Lets other code tell whether a close is in progress while Designer_Closing saves the
        /// location.
        /// </summary>
        public bool IsClosing
        {
            get { return this.isClosing; }
        }

        /// <summary>
        ///     Gets and sets the currently attached layout.
        /// </summary>
        public DeviceLayout DeviceLayout
        {
            get { return this.deviceLayout; }
            set
            {
                // The value must be non-null, because the next statement dereferences it.
                this.deviceLayout = value;
                // The layout and its inner layout take the key colour so they show through with
                // the form.
                this.deviceLayout.BackColor = transKey;
				// Unlike in Reset, the inner layout may be null here, so it is checked first.
				if (this.deviceLayout.currentDeviceLayout != null)
				{
					this.deviceLayout.currentDeviceLayout.BackColor = transKey;
				}
			}
        }

        /// <summary>
        /// Reset centres lblTitle using the width it has at that moment. Changing Title after Reset
        /// moves no label until Reset runs again.
        /// </summary>
        public string Title
        {
            get { return this.lblTitle.Text; }
            set { this.lblTitle.Text = value; }
        }

        /// <summary>
        /// Routes colour changes to the hosted layouts so the form and its content always share one
        /// background.
        /// </summary>
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;

                // The constructor sets BackColor before any layout is attached, so the layout may
                // still be null here.
                if (this.deviceLayout != null)
                {
                    this.deviceLayout.BackColor = value;
					if (this.deviceLayout.currentDeviceLayout != null)
					{
						this.deviceLayout.currentDeviceLayout.BackColor = value;
					}
				}

				// Only the key colour turns transparency on. Other colours leave any key that was
				// set earlier in place.
				if (value == Designer.transKey)
				{
					// From here on, every pixel painted in transKey on the form or its children is
					// see-through.
					TransparencyKey = Designer.transKey;
				}
			}
        }
        #endregion

        #region Setup
        /// <summary>
        ///     Initializes a new instance of the <see cref="Designer" /> class.
        /// </summary>
        public Designer()
        {
            // Must run before the handlers below are attached, since it creates the controls they
            // subscribe to.
            InitializeComponent();
			// Events
			this.Load += this.Designer_Load;
            this.Closing += this.Designer_Closing;
			this.Resize += this.Designer_Resize;
            this.pbIcon.MouseDown += this.pbIcon_MouseDown;
            this.pbIcon.MouseMove += this.pbIcon_MouseMove;
            this.pnlHeader.MouseMove += this.pnlHeader_MouseMove;
            this.pnlHeader.MouseDown += this.pnlHeader_MouseDown;
            this.lblTitle.MouseDown += this.lblTitle_MouseDown;
			this.lblTitle.MouseMove += this.lblTitle_MouseMove;
			this.lblDesigner.MouseDown += this.lblDesigner_MouseDown;
			this.lblDesigner.MouseMove += this.lblDesigner_MouseMove;
			// Allows a transparent BackColor on the form itself, which is then painted normally
			// because Opaque is off.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.Opaque, false);
			// Goes through the override above. Black is not the key colour, so the constructor
			// does not turn transparency on.
			BackColor = Color.Black;
		}

        private void Designer_DoubleClick(object sender, EventArgs e)
        {
            MessageBox.Show("hey!");
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Runs on the first Show, so a layout assigned later than that is never placed by this
        /// handler.
        /// </summary>
        private void Designer_Load(object sender, EventArgs e)
        {
            try
            {
                // If the stored location cannot be read, the form keeps its default position.
                // StartPosition is Manual.
                this.Location = Settings.Default.DesignerLocation;
            }
            catch
            {
            }
            // Reset needs DeviceLayout assigned before the form loads. Otherwise it throws on the
            // null layout.
            Reset();
        }

        /// <summary>
        /// The location is written on every close, whichever path started it.
        /// </summary>
        private void Designer_Closing(object sender, EventArgs e)
        {
            // IsClosing reads true only while this handler is running.
            this.isClosing = true;
            if (externalClose)
            {
                externalClose = false;
            }

            SaveDesignerLocation();
            this.isClosing = false;
        }

        /// <summary>
        /// Persists immediately. Designer_Load reads the same setting back the next time the form
        /// opens.
        /// </summary>
        internal void SaveDesignerLocation()
        {
            Settings.Default.DesignerLocation = this.Location;
            Settings.Default.Save();
        }

        private void Designer_Resize(object sender, EventArgs e)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        ///     Resets the form based on the controlLayout
        /// </summary>
        internal void Reset()
        {
            this.deviceLayout.Top = this.pnlHeader.Height;
            // The layout spans the full client width from the left edge.
            this.deviceLayout.Left = 0;

            // Adding the layout to Controls puts it on the form below the header.
            this.Controls.Add(this.deviceLayout);

            // ReSharper disable RedundantArgumentName
            ClientSize = new Size(
                                  width: this.deviceLayout.Width,
                                  height: this.deviceLayout.Height + this.pnlHeader.Height);
            // ReSharper restore RedundantArgumentName

            this.pnlHeader.Width = this.deviceLayout.Width - 2;

            // Centres the title between the icon's right edge and the Save button. With the
            // designer defaults: 194/2 + 33/2 - 88/2 = 97 + 16 - 44 = 69.
            this.lblTitle.Left = this.btnSaveDesigner.Left / 2 + this.pbIcon.Right / 2 -
                                 this.lblTitle.Width / 2;

            // 33 is the icon's right edge (2 + 31). This keeps a long title from sliding under the
            // icon.
            if (this.lblTitle.Left < 33)
            {
                // A long title that would start left of the icon's edge is held at the clamp.
                this.lblTitle.Left = 33;
            }

            // When the title was clamped, the Designer label is pinned to the same left edge so
            // the two stay aligned.
            if (this.lblTitle.Left == 33)
            {
                this.lblDesigner.Left = 33;
            }
            else
            {
                // With the default 60-pixel label: 97 + 16 - 30 = 83. The integer division
                // truncates 33/2 to 16.
                this.lblDesigner.Left = this.btnSaveDesigner.Left / 2 + this.pbIcon.Right / 2 -
                                     this.lblDesigner.Width / 2;

                if (this.lblDesigner.Left < 33)
                {
                    this.lblDesigner.Left = 33;
                }
            }
            // The final height follows currentDeviceLayout, which must be non-null here, and
            // overrides the height set through ClientSize above.
            deviceLayout.Height = deviceLayout.currentDeviceLayout.Height;
            // Sets the window height, which matches the client height because the form has no
            // border.
            this.Height = deviceLayout.currentDeviceLayout.Height + this.pnlHeader.Height;
        }

        /// <summary>
        /// Shrinking by 2 and shifting by 1 keeps the button centred for a pressed look. MouseUp
        /// must undo it exactly, or the size drifts.
        /// </summary>
        private void btn_MouseDown(object sender, MouseEventArgs e)
        {
            ((Button)sender).Size = new Size(((Button)sender).Width - 2, ((Button)sender).Height - 2);
            ((Button)sender).Location = new Point(((Button)sender).Left + 1, ((Button)sender).Top + 1);
        }

        /// <summary>
        /// Undoes btn_MouseDown. For example, Save at 59x28 at (194,2) becomes 57x26 at (195,3) on
        /// press and returns to 59x28 at (194,2) on release.
        /// </summary>
        private void btn_MouseUp(object sender, MouseEventArgs e)
        {
            ((Button)sender).Size = new Size(((Button)sender).Width + 2, ((Button)sender).Height + 2);
            ((Button)sender).Location = new Point(((Button)sender).Left - 1, ((Button)sender).Top - 1);
        }

        /// <summary>
        /// Same close sequence as Close(false). DeviceConfig's handler gets null sender and args.
        /// </summary>
        private void btnCancelDesigner_Click(object sender, EventArgs e)
        {
            if (!this.externalClose)
            {
                DeviceConfig.instance.btnDesignLayout_Undocked_Click(null, null);
            }
            else
            {
                this.externalClose = false;
            }
            if (!DeviceConfig.instance.closeCancelled)
                this.Close();
            // Runs even when closeCancelled kept the form open.
            DeviceConfig.instance.showingBackgrounds = false;
        }

        /// <summary>
        /// Entry point for other code to close the designer through the same checks as the Close
        /// button.
        /// </summary>
        internal void Close(bool isExternal)
        {
            this.externalClose = isExternal;
            // When the close is not external, DeviceConfig's design-layout handler runs first and
            // may set closeCancelled. The form closes only if that flag is clear.
            if (!externalClose)
            {
                DeviceConfig.instance.btnDesignLayout_Undocked_Click(null, null);
            }
            else
            {
                this.externalClose = false;
            }
            if (!DeviceConfig.instance.closeCancelled)
                this.Close();
            // Background display is switched off even when the close was cancelled.
            DeviceConfig.instance.showingBackgrounds = false;
        }



        private void pbIcon_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag. Other buttons leave the previous offset in
            // place.
            if (e.Button == MouseButtons.Left)
            {
                // Stores the grab offset inside the icon. MouseMove subtracts it from the cursor
                // position to place the form.
                this.clientPos = this.pbIcon.PointToClient(Control.MousePosition);
            }
        }

        /// <summary>
        /// With no border, the client origin and the window corner coincide. Example: form at
        /// (100,100), pressed at (10,5) in the icon, cursor now at (15,8) in the icon gives newPos
        /// (115,108) and Location (105,103).
        /// </summary>
        private void pbIcon_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The form's new location is the converted cursor point minus the offset stored on
                // mouse down.
                var newPos = this.PointToScreen(new Point(e.X, e.Y));
                this.Location = new Point(newPos.X - this.clientPos.X, newPos.Y - this.clientPos.Y);
            }
        }

        /// <summary>
        /// Same drag scheme as the icon, with the offset measured in the header panel's
        /// coordinates.
        /// </summary>
        private void pnlHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.clientPos = this.pnlHeader.PointToClient(Control.MousePosition);
            }
        }

        private void pnlHeader_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var newPos = this.PointToScreen(new Point(e.X, e.Y));
                this.Location = new Point(newPos.X - this.clientPos.X, newPos.Y - this.clientPos.Y);
            }
        }

        /// <summary>
        /// Lets the Designer label start a drag, so the header stays draggable across its whole
        /// surface.
        /// </summary>
        private void lblDesigner_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.clientPos = this.lblDesigner.PointToClient(Control.MousePosition);
            }
        }

        private void lblDesigner_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var newPos = this.PointToScreen(new Point(e.X, e.Y));
                this.Location = new Point(newPos.X - this.clientPos.X, newPos.Y - this.clientPos.Y);
            }
        }

        /// <summary>
        /// Same offset capture for the title label, whose own MouseMove applies it.
        /// </summary>
        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.clientPos = this.lblTitle.PointToClient(Control.MousePosition);
            }
        }

        private void lblTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var newPos = this.PointToScreen(new Point(e.X, e.Y));
                this.Location = new Point(newPos.X - this.clientPos.X, newPos.Y - this.clientPos.Y);
            }
        }
        #endregion

        /// <summary>
        /// A failed save keeps the designer open and reports the exception message. The layout is
        /// left in the state reached before the throw.
        /// </summary>
        private void btnSaveDesigner_Click(object sender, EventArgs e)
        {
			try {
				// Multi-selection is cleared before saving. The layout is saved with the
				// original-to-scaled height ratio and the current scale height.
				this.deviceLayout.clearMultiSelectButtons(null, null);
				// The first argument is the ratio of original to scaled height. The second is the
				// scale height in use when Save is pressed.
				this.deviceLayout.SaveDeviceLayout((float)(DeviceConfig.instance.originalHeight / DeviceConfig.instance.scaledHeight), DeviceConfig.instance.currentScaleHeight);
			}
			catch (Exception ex) {
				MessageBox.Show(this, "The layout could not be saved: " + ex.Message, "Designer", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Help is handled entirely by DeviceConfig's own handler, with the original sender and
		/// args passed through.
		/// </summary>
		private void btnLayoutHelp_Click(object sender, EventArgs e) {
			DeviceConfig.instance.btnLayoutHelp_Click(sender, e);
		}

        #region Designer
        /// <summary>
        /// Releases the components container if one exists, then lets the base Form dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The coordinates set here feed Reset: Save's left edge (194) and the icon's right edge (2
        /// + 31) set the title centring. Moving either control shifts the centred labels, but the
        /// 33-pixel clamp in Reset does not follow.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Designer));
            this.pnlHeader = new Panel();
            this.btnCancelDesigner = new Button();
            this.btnSaveDesigner = new Button();
            this.btnLayoutHelp = new Button();
            this.lblDesigner = new Label();
            this.lblTitle = new Label();
            this.pbIcon = new PictureBox();
            this.pnlHeader.SuspendLayout();
            ((ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.Transparent;
            this.pnlHeader.BackgroundImage = touchcontrolresources.navbarbackground;
            this.pnlHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlHeader.BorderStyle = BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.btnCancelDesigner);
            this.pnlHeader.Controls.Add(this.btnSaveDesigner);
            this.pnlHeader.Controls.Add(this.btnLayoutHelp);
            this.pnlHeader.Controls.Add(this.lblDesigner);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Controls.Add(this.pbIcon);
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Margin = new Padding(2);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(320, 34);
            this.pnlHeader.TabIndex = 0;
            // 
            // btnCancelDesigner
            // 
            this.btnCancelDesigner.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancelDesigner.BackgroundImage = touchcontrolresources.webremotebutton2;
            this.btnCancelDesigner.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnCancelDesigner.Cursor = Cursors.Hand;
            this.btnCancelDesigner.FlatAppearance.BorderSize = 0;
            this.btnCancelDesigner.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCancelDesigner.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCancelDesigner.FlatStyle = FlatStyle.Flat;
            this.btnCancelDesigner.Font = new Font("Calibri", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelDesigner.Location = new Point(256, 2);
            this.btnCancelDesigner.Margin = new Padding(2);
            this.btnCancelDesigner.Name = "btnCancelDesigner";
            this.btnCancelDesigner.Size = new Size(59, 28);
            this.btnCancelDesigner.TabIndex = 0;
            this.btnCancelDesigner.Text = "Close";
            this.btnCancelDesigner.UseVisualStyleBackColor = true;
            this.btnCancelDesigner.Click += this.btnCancelDesigner_Click;
            this.btnCancelDesigner.MouseDown += this.btn_MouseDown;
            this.btnCancelDesigner.MouseUp += this.btn_MouseUp;
            // 
            // btnSaveDesigner
            // 
            this.btnSaveDesigner.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSaveDesigner.BackgroundImage = touchcontrolresources.webremotebutton2;
            this.btnSaveDesigner.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnSaveDesigner.Cursor = Cursors.Hand;
            this.btnSaveDesigner.FlatAppearance.BorderSize = 0;
            this.btnSaveDesigner.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnSaveDesigner.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnSaveDesigner.FlatStyle = FlatStyle.Flat;
            this.btnSaveDesigner.Font = new Font("Calibri", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveDesigner.Location = new Point(194, 2);
            this.btnSaveDesigner.Margin = new Padding(2);
            this.btnSaveDesigner.Name = "btnSaveDesigner";
            this.btnSaveDesigner.Size = new Size(59, 28);
            this.btnSaveDesigner.TabIndex = 0;
            this.btnSaveDesigner.Text = "Save";
            this.btnSaveDesigner.UseVisualStyleBackColor = true;
            this.btnSaveDesigner.Click += this.btnSaveDesigner_Click;
            this.btnSaveDesigner.MouseDown += this.btn_MouseDown;
            this.btnSaveDesigner.MouseUp += this.btn_MouseUp;
            // 
            // btnLayoutHelp
            // 
            this.btnLayoutHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnLayoutHelp.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnLayoutHelp.Cursor = Cursors.Help;
            this.btnLayoutHelp.FlatAppearance.BorderSize = 0;
            this.btnLayoutHelp.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnLayoutHelp.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnLayoutHelp.FlatStyle = FlatStyle.Flat;
            this.btnLayoutHelp.Font = new Font("Calibri", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnLayoutHelp.ForeColor = Color.White;
            this.btnLayoutHelp.Location = new Point(172, -4);
            this.btnLayoutHelp.Margin = new Padding(4);
            this.btnLayoutHelp.Name = "btnLayoutHelp";
            this.btnLayoutHelp.Size = new Size(22, 42);
            this.btnLayoutHelp.TabIndex = 4;
            this.btnLayoutHelp.TabStop = false;
            this.btnLayoutHelp.Text = "?";
            this.btnLayoutHelp.UseVisualStyleBackColor = true;
            this.btnLayoutHelp.Click += this.btnLayoutHelp_Click;
            // 
            // lblDesigner
            // 
            this.lblDesigner.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDesigner.AutoSize = true;
            this.lblDesigner.Font = new Font("Calibri", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblDesigner.ForeColor = Color.White;
            this.lblDesigner.Location = new Point(32, 0);
            this.lblDesigner.Margin = new Padding(2, 0, 2, 0);
            this.lblDesigner.Name = "lblDesigner";
            this.lblDesigner.Size = new Size(60, 17);
            this.lblDesigner.TabIndex = 2;
            this.lblDesigner.Text = "Designer";
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Calibri", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(32, 16);
            this.lblTitle.Margin = new Padding(2, 0, 2, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(88, 17);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "TouchControl";
            // 
            // pbIcon
            // 
            this.pbIcon.Cursor = Cursors.Default;
            this.pbIcon.Image = ((Image)(resources.GetObject("pbIcon.Image")));
            this.pbIcon.Location = new Point(2, 1);
            this.pbIcon.Margin = new Padding(2);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new Size(31, 30);
            this.pbIcon.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbIcon.TabIndex = 3;
            this.pbIcon.TabStop = false;
            // 
            // Designer
            // 
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(320, 515);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Designer";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
	}
}
