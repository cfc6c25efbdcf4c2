namespace TouchControl
{
    partial class KeystrokeHelpers
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeystrokeHelpers));
            this.tcAHKKeyHelpers = new System.Windows.Forms.TabControl();
            this.tabPageAHKBasic1 = new System.Windows.Forms.TabPage();
            this.btnAHKRShiftUp = new System.Windows.Forms.Button();
            this.btnAHKLShiftUp = new System.Windows.Forms.Button();
            this.btnAHKCtrl = new System.Windows.Forms.Button();
            this.btnAHKShiftUp = new System.Windows.Forms.Button();
            this.btnAHKLShift = new System.Windows.Forms.Button();
            this.btnAHKRAltUp = new System.Windows.Forms.Button();
            this.btnAHKShift = new System.Windows.Forms.Button();
            this.btnAHKLAltUp = new System.Windows.Forms.Button();
            this.btnAHKRShift = new System.Windows.Forms.Button();
            this.btnAHKAltUp = new System.Windows.Forms.Button();
            this.btnAHKRAlt = new System.Windows.Forms.Button();
            this.btnAHKRCtrlUp = new System.Windows.Forms.Button();
            this.btnAHKLAlt = new System.Windows.Forms.Button();
            this.btnAHKLCtrlUp = new System.Windows.Forms.Button();
            this.btnAHKAlt = new System.Windows.Forms.Button();
            this.btnAHKCtrlUp = new System.Windows.Forms.Button();
            this.btnAHKRCtrl = new System.Windows.Forms.Button();
            this.btnAHKRShiftDown = new System.Windows.Forms.Button();
            this.btnAHKLCtrl = new System.Windows.Forms.Button();
            this.btnAHKLShiftDown = new System.Windows.Forms.Button();
            this.btnAHKCtrlDown = new System.Windows.Forms.Button();
            this.btnAHKShiftDown = new System.Windows.Forms.Button();
            this.btnAHKLCtrlDown = new System.Windows.Forms.Button();
            this.btnAHKRAltDown = new System.Windows.Forms.Button();
            this.btnAHKRCtrlDown = new System.Windows.Forms.Button();
            this.btnAHKLAltDown = new System.Windows.Forms.Button();
            this.btnAHKAltDown = new System.Windows.Forms.Button();
            this.tabPageAHKBasic2 = new System.Windows.Forms.TabPage();
            this.btnAHKRWinUp = new System.Windows.Forms.Button();
            this.btnAHKRWinDown = new System.Windows.Forms.Button();
            this.btnAHKLWinUp = new System.Windows.Forms.Button();
            this.btnAHKRWin = new System.Windows.Forms.Button();
            this.btnAHKLWinDown = new System.Windows.Forms.Button();
            this.btnAHKLWin = new System.Windows.Forms.Button();
            this.btnAHKRight = new System.Windows.Forms.Button();
            this.btnAHKNumLock = new System.Windows.Forms.Button();
            this.btnAHKScrollLock = new System.Windows.Forms.Button();
            this.btnAHKBack = new System.Windows.Forms.Button();
            this.btnAHKDel = new System.Windows.Forms.Button();
            this.btnAHKEnd = new System.Windows.Forms.Button();
            this.btnAHKHome = new System.Windows.Forms.Button();
            this.btnAHKEsc = new System.Windows.Forms.Button();
            this.btnAHKCapsLock = new System.Windows.Forms.Button();
            this.btnAHKPgUp = new System.Windows.Forms.Button();
            this.btnAHKIns = new System.Windows.Forms.Button();
            this.btnAHKDown = new System.Windows.Forms.Button();
            this.btnAHKLeft = new System.Windows.Forms.Button();
            this.btnAHKPgDn = new System.Windows.Forms.Button();
            this.btnAHKUp = new System.Windows.Forms.Button();
            this.btnAHKTab = new System.Windows.Forms.Button();
            this.btnAHKSpace = new System.Windows.Forms.Button();
            this.btnAHKEnter = new System.Windows.Forms.Button();
            this.tabPageAHKFKeys = new System.Windows.Forms.TabPage();
            this.btnAHKF1 = new System.Windows.Forms.Button();
            this.btnAHKF10 = new System.Windows.Forms.Button();
            this.btnAHKF13 = new System.Windows.Forms.Button();
            this.btnAHKF19 = new System.Windows.Forms.Button();
            this.btnAHKF2 = new System.Windows.Forms.Button();
            this.btnAHKF8 = new System.Windows.Forms.Button();
            this.btnAHKF22 = new System.Windows.Forms.Button();
            this.btnAHKF11 = new System.Windows.Forms.Button();
            this.btnAHKF3 = new System.Windows.Forms.Button();
            this.btnAHKF18 = new System.Windows.Forms.Button();
            this.btnAHKF14 = new System.Windows.Forms.Button();
            this.btnAHKF20 = new System.Windows.Forms.Button();
            this.btnAHKF4 = new System.Windows.Forms.Button();
            this.btnAHKF7 = new System.Windows.Forms.Button();
            this.btnAHKF15 = new System.Windows.Forms.Button();
            this.btnAHKF9 = new System.Windows.Forms.Button();
            this.btnAHKF24 = new System.Windows.Forms.Button();
            this.btnAHKF17 = new System.Windows.Forms.Button();
            this.btnAHKF5 = new System.Windows.Forms.Button();
            this.btnAHKF23 = new System.Windows.Forms.Button();
            this.btnAHKF21 = new System.Windows.Forms.Button();
            this.btnAHKF6 = new System.Windows.Forms.Button();
            this.btnAHKF16 = new System.Windows.Forms.Button();
            this.btnAHKF12 = new System.Windows.Forms.Button();
            this.tcAHKKeyHelpers.SuspendLayout();
            this.tabPageAHKBasic1.SuspendLayout();
            this.tabPageAHKBasic2.SuspendLayout();
            this.tabPageAHKFKeys.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcAHKKeyHelpers
            // 
            this.tcAHKKeyHelpers.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tcAHKKeyHelpers.Controls.Add(this.tabPageAHKBasic1);
            this.tcAHKKeyHelpers.Controls.Add(this.tabPageAHKBasic2);
            this.tcAHKKeyHelpers.Controls.Add(this.tabPageAHKFKeys);
            this.tcAHKKeyHelpers.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcAHKKeyHelpers.Location = new System.Drawing.Point(11, 9);
            this.tcAHKKeyHelpers.Margin = new System.Windows.Forms.Padding(4);
            this.tcAHKKeyHelpers.Name = "tcAHKKeyHelpers";
            this.tcAHKKeyHelpers.Padding = new System.Drawing.Point(0, 0);
            this.tcAHKKeyHelpers.SelectedIndex = 0;
            this.tcAHKKeyHelpers.Size = new System.Drawing.Size(359, 373);
            this.tcAHKKeyHelpers.TabIndex = 22;
            // 
            // tabPageAHKBasic1
            // 
            this.tabPageAHKBasic1.BackColor = System.Drawing.Color.Transparent;
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKRShiftUp);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKLShiftUp);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKCtrl);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKShiftUp);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKLShift);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKRAltUp);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKShift);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKLAltUp);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKRShift);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKAltUp);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKRAlt);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKRCtrlUp);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKLAlt);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKLCtrlUp);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKAlt);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKCtrlUp);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKRCtrl);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKRShiftDown);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKLCtrl);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKLShiftDown);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKCtrlDown);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKShiftDown);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKLCtrlDown);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKRAltDown);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKRCtrlDown);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKLAltDown);
            this.tabPageAHKBasic1.Controls.Add(this.btnAHKAltDown);
            this.tabPageAHKBasic1.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageAHKBasic1.Location = new System.Drawing.Point(4, 33);
            this.tabPageAHKBasic1.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageAHKBasic1.Name = "tabPageAHKBasic1";
            this.tabPageAHKBasic1.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageAHKBasic1.Size = new System.Drawing.Size(351, 336);
            this.tabPageAHKBasic1.TabIndex = 0;
            this.tabPageAHKBasic1.Text = "Ctrl/Alt/Shift";
            this.tabPageAHKBasic1.UseVisualStyleBackColor = true;
            // 
            // btnAHKRShiftUp
            // 
            this.btnAHKRShiftUp.AutoSize = true;
            this.btnAHKRShiftUp.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKRShiftUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKRShiftUp.FlatAppearance.BorderSize = 0;
            this.btnAHKRShiftUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRShiftUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRShiftUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKRShiftUp.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKRShiftUp.ForeColor = System.Drawing.Color.Black;
            this.btnAHKRShiftUp.Location = new System.Drawing.Point(238, 299);
            this.btnAHKRShiftUp.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKRShiftUp.Name = "btnAHKRShiftUp";
            this.btnAHKRShiftUp.Size = new System.Drawing.Size(107, 34);
            this.btnAHKRShiftUp.TabIndex = 18;
            this.btnAHKRShiftUp.Text = "RShift Up";
            this.btnAHKRShiftUp.UseVisualStyleBackColor = false;
            this.btnAHKRShiftUp.Click += new System.EventHandler(this.btnAHKRShiftUp_Click);
            // 
            // btnAHKLShiftUp
            // 
            this.btnAHKLShiftUp.AutoSize = true;
            this.btnAHKLShiftUp.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKLShiftUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKLShiftUp.FlatAppearance.BorderSize = 0;
            this.btnAHKLShiftUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLShiftUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLShiftUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKLShiftUp.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKLShiftUp.ForeColor = System.Drawing.Color.Black;
            this.btnAHKLShiftUp.Location = new System.Drawing.Point(238, 262);
            this.btnAHKLShiftUp.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKLShiftUp.Name = "btnAHKLShiftUp";
            this.btnAHKLShiftUp.Size = new System.Drawing.Size(107, 34);
            this.btnAHKLShiftUp.TabIndex = 18;
            this.btnAHKLShiftUp.Text = "LShift Up";
            this.btnAHKLShiftUp.UseVisualStyleBackColor = false;
            this.btnAHKLShiftUp.Click += new System.EventHandler(this.btnAHKLShiftUp_Click);
            // 
            // btnAHKCtrl
            // 
            this.btnAHKCtrl.AutoSize = true;
            this.btnAHKCtrl.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKCtrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKCtrl.FlatAppearance.BorderSize = 0;
            this.btnAHKCtrl.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKCtrl.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKCtrl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKCtrl.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKCtrl.ForeColor = System.Drawing.Color.Black;
            this.btnAHKCtrl.Location = new System.Drawing.Point(4, 4);
            this.btnAHKCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKCtrl.Name = "btnAHKCtrl";
            this.btnAHKCtrl.Size = new System.Drawing.Size(107, 34);
            this.btnAHKCtrl.TabIndex = 18;
            this.btnAHKCtrl.Text = "Ctrl";
            this.btnAHKCtrl.UseVisualStyleBackColor = false;
            this.btnAHKCtrl.Click += new System.EventHandler(this.btnAHKCtrl_Click);
            // 
            // btnAHKShiftUp
            // 
            this.btnAHKShiftUp.AutoSize = true;
            this.btnAHKShiftUp.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKShiftUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKShiftUp.FlatAppearance.BorderSize = 0;
            this.btnAHKShiftUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKShiftUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKShiftUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKShiftUp.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKShiftUp.ForeColor = System.Drawing.Color.Black;
            this.btnAHKShiftUp.Location = new System.Drawing.Point(238, 225);
            this.btnAHKShiftUp.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKShiftUp.Name = "btnAHKShiftUp";
            this.btnAHKShiftUp.Size = new System.Drawing.Size(107, 34);
            this.btnAHKShiftUp.TabIndex = 18;
            this.btnAHKShiftUp.Text = "Shift Up";
            this.btnAHKShiftUp.UseVisualStyleBackColor = false;
            this.btnAHKShiftUp.Click += new System.EventHandler(this.btnAHKShiftUp_Click);
            // 
            // btnAHKLShift
            // 
            this.btnAHKLShift.AutoSize = true;
            this.btnAHKLShift.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKLShift.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKLShift.FlatAppearance.BorderSize = 0;
            this.btnAHKLShift.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLShift.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLShift.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKLShift.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKLShift.ForeColor = System.Drawing.Color.Black;
            this.btnAHKLShift.Location = new System.Drawing.Point(4, 262);
            this.btnAHKLShift.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKLShift.Name = "btnAHKLShift";
            this.btnAHKLShift.Size = new System.Drawing.Size(107, 34);
            this.btnAHKLShift.TabIndex = 18;
            this.btnAHKLShift.Text = "LShft";
            this.btnAHKLShift.UseVisualStyleBackColor = false;
            this.btnAHKLShift.Click += new System.EventHandler(this.btnAHKLShift_Click);
            // 
            // btnAHKRAltUp
            // 
            this.btnAHKRAltUp.AutoSize = true;
            this.btnAHKRAltUp.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKRAltUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKRAltUp.FlatAppearance.BorderSize = 0;
            this.btnAHKRAltUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRAltUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRAltUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKRAltUp.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKRAltUp.ForeColor = System.Drawing.Color.Black;
            this.btnAHKRAltUp.Location = new System.Drawing.Point(238, 189);
            this.btnAHKRAltUp.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKRAltUp.Name = "btnAHKRAltUp";
            this.btnAHKRAltUp.Size = new System.Drawing.Size(107, 34);
            this.btnAHKRAltUp.TabIndex = 18;
            this.btnAHKRAltUp.Text = "RAlt Up";
            this.btnAHKRAltUp.UseVisualStyleBackColor = false;
            this.btnAHKRAltUp.Click += new System.EventHandler(this.btnAHKRAltUp_Click);
            // 
            // btnAHKShift
            // 
            this.btnAHKShift.AutoSize = true;
            this.btnAHKShift.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKShift.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKShift.FlatAppearance.BorderSize = 0;
            this.btnAHKShift.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKShift.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKShift.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKShift.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKShift.ForeColor = System.Drawing.Color.Black;
            this.btnAHKShift.Location = new System.Drawing.Point(4, 225);
            this.btnAHKShift.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKShift.Name = "btnAHKShift";
            this.btnAHKShift.Size = new System.Drawing.Size(107, 34);
            this.btnAHKShift.TabIndex = 18;
            this.btnAHKShift.Text = "Shft";
            this.btnAHKShift.UseVisualStyleBackColor = false;
            this.btnAHKShift.Click += new System.EventHandler(this.btnAHKShift_Click);
            // 
            // btnAHKLAltUp
            // 
            this.btnAHKLAltUp.AutoSize = true;
            this.btnAHKLAltUp.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKLAltUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKLAltUp.FlatAppearance.BorderSize = 0;
            this.btnAHKLAltUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLAltUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLAltUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKLAltUp.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKLAltUp.ForeColor = System.Drawing.Color.Black;
            this.btnAHKLAltUp.Location = new System.Drawing.Point(238, 152);
            this.btnAHKLAltUp.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKLAltUp.Name = "btnAHKLAltUp";
            this.btnAHKLAltUp.Size = new System.Drawing.Size(107, 34);
            this.btnAHKLAltUp.TabIndex = 18;
            this.btnAHKLAltUp.Text = "LAlt Up";
            this.btnAHKLAltUp.UseVisualStyleBackColor = false;
            this.btnAHKLAltUp.Click += new System.EventHandler(this.btnAHKLAltUp_Click);
            // 
            // btnAHKRShift
            // 
            this.btnAHKRShift.AutoSize = true;
            this.btnAHKRShift.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKRShift.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKRShift.FlatAppearance.BorderSize = 0;
            this.btnAHKRShift.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRShift.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRShift.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKRShift.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKRShift.ForeColor = System.Drawing.Color.Black;
            this.btnAHKRShift.Location = new System.Drawing.Point(4, 299);
            this.btnAHKRShift.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKRShift.Name = "btnAHKRShift";
            this.btnAHKRShift.Size = new System.Drawing.Size(107, 34);
            this.btnAHKRShift.TabIndex = 18;
            this.btnAHKRShift.Text = "RShft";
            this.btnAHKRShift.UseVisualStyleBackColor = false;
            this.btnAHKRShift.Click += new System.EventHandler(this.btnAHKRShift_Click);
            // 
            // btnAHKAltUp
            // 
            this.btnAHKAltUp.AutoSize = true;
            this.btnAHKAltUp.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKAltUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKAltUp.FlatAppearance.BorderSize = 0;
            this.btnAHKAltUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKAltUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKAltUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKAltUp.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKAltUp.ForeColor = System.Drawing.Color.Black;
            this.btnAHKAltUp.Location = new System.Drawing.Point(238, 115);
            this.btnAHKAltUp.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKAltUp.Name = "btnAHKAltUp";
            this.btnAHKAltUp.Size = new System.Drawing.Size(107, 34);
            this.btnAHKAltUp.TabIndex = 18;
            this.btnAHKAltUp.Text = "Alt Up";
            this.btnAHKAltUp.UseVisualStyleBackColor = false;
            this.btnAHKAltUp.Click += new System.EventHandler(this.btnAHKAltUp_Click);
            // 
            // btnAHKRAlt
            // 
            this.btnAHKRAlt.AutoSize = true;
            this.btnAHKRAlt.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKRAlt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKRAlt.FlatAppearance.BorderSize = 0;
            this.btnAHKRAlt.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRAlt.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRAlt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKRAlt.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKRAlt.ForeColor = System.Drawing.Color.Black;
            this.btnAHKRAlt.Location = new System.Drawing.Point(4, 189);
            this.btnAHKRAlt.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKRAlt.Name = "btnAHKRAlt";
            this.btnAHKRAlt.Size = new System.Drawing.Size(107, 34);
            this.btnAHKRAlt.TabIndex = 18;
            this.btnAHKRAlt.Text = "RAlt";
            this.btnAHKRAlt.UseVisualStyleBackColor = false;
            this.btnAHKRAlt.Click += new System.EventHandler(this.btnAHKRAlt_Click);
            // 
            // btnAHKRCtrlUp
            // 
            this.btnAHKRCtrlUp.AutoSize = true;
            this.btnAHKRCtrlUp.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKRCtrlUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKRCtrlUp.FlatAppearance.BorderSize = 0;
            this.btnAHKRCtrlUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRCtrlUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRCtrlUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKRCtrlUp.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKRCtrlUp.ForeColor = System.Drawing.Color.Black;
            this.btnAHKRCtrlUp.Location = new System.Drawing.Point(238, 78);
            this.btnAHKRCtrlUp.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKRCtrlUp.Name = "btnAHKRCtrlUp";
            this.btnAHKRCtrlUp.Size = new System.Drawing.Size(107, 34);
            this.btnAHKRCtrlUp.TabIndex = 18;
            this.btnAHKRCtrlUp.Text = "RCtrl Up";
            this.btnAHKRCtrlUp.UseVisualStyleBackColor = false;
            this.btnAHKRCtrlUp.Click += new System.EventHandler(this.btnAHKRCtrlUp_Click);
            // 
            // btnAHKLAlt
            // 
            this.btnAHKLAlt.AutoSize = true;
            this.btnAHKLAlt.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKLAlt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKLAlt.FlatAppearance.BorderSize = 0;
            this.btnAHKLAlt.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLAlt.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLAlt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKLAlt.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKLAlt.ForeColor = System.Drawing.Color.Black;
            this.btnAHKLAlt.Location = new System.Drawing.Point(4, 152);
            this.btnAHKLAlt.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKLAlt.Name = "btnAHKLAlt";
            this.btnAHKLAlt.Size = new System.Drawing.Size(107, 34);
            this.btnAHKLAlt.TabIndex = 18;
            this.btnAHKLAlt.Text = "LAlt";
            this.btnAHKLAlt.UseVisualStyleBackColor = false;
            this.btnAHKLAlt.Click += new System.EventHandler(this.btnAHKLAlt_Click);
            // 
            // btnAHKLCtrlUp
            // 
            this.btnAHKLCtrlUp.AutoSize = true;
            this.btnAHKLCtrlUp.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKLCtrlUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKLCtrlUp.FlatAppearance.BorderSize = 0;
            this.btnAHKLCtrlUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLCtrlUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLCtrlUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKLCtrlUp.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKLCtrlUp.ForeColor = System.Drawing.Color.Black;
            this.btnAHKLCtrlUp.Location = new System.Drawing.Point(238, 41);
            this.btnAHKLCtrlUp.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKLCtrlUp.Name = "btnAHKLCtrlUp";
            this.btnAHKLCtrlUp.Size = new System.Drawing.Size(107, 34);
            this.btnAHKLCtrlUp.TabIndex = 18;
            this.btnAHKLCtrlUp.Text = "LCtrl Up";
            this.btnAHKLCtrlUp.UseVisualStyleBackColor = false;
            this.btnAHKLCtrlUp.Click += new System.EventHandler(this.btnAHKLCtrlUp_Click);
            // 
            // btnAHKAlt
            // 
            this.btnAHKAlt.AutoSize = true;
            this.btnAHKAlt.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKAlt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKAlt.FlatAppearance.BorderSize = 0;
            this.btnAHKAlt.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKAlt.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKAlt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKAlt.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKAlt.ForeColor = System.Drawing.Color.Black;
            this.btnAHKAlt.Location = new System.Drawing.Point(4, 115);
            this.btnAHKAlt.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKAlt.Name = "btnAHKAlt";
            this.btnAHKAlt.Size = new System.Drawing.Size(107, 34);
            this.btnAHKAlt.TabIndex = 18;
            this.btnAHKAlt.Text = "Alt";
            this.btnAHKAlt.UseVisualStyleBackColor = false;
            this.btnAHKAlt.Click += new System.EventHandler(this.btnAHKAlt_Click);
            // 
            // btnAHKCtrlUp
            // 
            this.btnAHKCtrlUp.AutoSize = true;
            this.btnAHKCtrlUp.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKCtrlUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKCtrlUp.FlatAppearance.BorderSize = 0;
            this.btnAHKCtrlUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKCtrlUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKCtrlUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKCtrlUp.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKCtrlUp.ForeColor = System.Drawing.Color.Black;
            this.btnAHKCtrlUp.Location = new System.Drawing.Point(238, 4);
            this.btnAHKCtrlUp.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKCtrlUp.Name = "btnAHKCtrlUp";
            this.btnAHKCtrlUp.Size = new System.Drawing.Size(107, 34);
            this.btnAHKCtrlUp.TabIndex = 18;
            this.btnAHKCtrlUp.Text = "Ctrl Up";
            this.btnAHKCtrlUp.UseVisualStyleBackColor = false;
            this.btnAHKCtrlUp.Click += new System.EventHandler(this.btnAHKCtrlUp_Click);
            // 
            // btnAHKRCtrl
            // 
            this.btnAHKRCtrl.AutoSize = true;
            this.btnAHKRCtrl.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKRCtrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKRCtrl.FlatAppearance.BorderSize = 0;
            this.btnAHKRCtrl.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRCtrl.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRCtrl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKRCtrl.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKRCtrl.ForeColor = System.Drawing.Color.Black;
            this.btnAHKRCtrl.Location = new System.Drawing.Point(4, 78);
            this.btnAHKRCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKRCtrl.Name = "btnAHKRCtrl";
            this.btnAHKRCtrl.Size = new System.Drawing.Size(107, 34);
            this.btnAHKRCtrl.TabIndex = 18;
            this.btnAHKRCtrl.Text = "RCtrl";
            this.btnAHKRCtrl.UseVisualStyleBackColor = false;
            this.btnAHKRCtrl.Click += new System.EventHandler(this.btnAHKRCtrl_Click);
            // 
            // btnAHKRShiftDown
            // 
            this.btnAHKRShiftDown.AutoSize = true;
            this.btnAHKRShiftDown.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKRShiftDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKRShiftDown.FlatAppearance.BorderSize = 0;
            this.btnAHKRShiftDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRShiftDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRShiftDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKRShiftDown.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKRShiftDown.ForeColor = System.Drawing.Color.Black;
            this.btnAHKRShiftDown.Location = new System.Drawing.Point(114, 299);
            this.btnAHKRShiftDown.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKRShiftDown.Name = "btnAHKRShiftDown";
            this.btnAHKRShiftDown.Size = new System.Drawing.Size(121, 34);
            this.btnAHKRShiftDown.TabIndex = 18;
            this.btnAHKRShiftDown.Text = "RShift Down";
            this.btnAHKRShiftDown.UseVisualStyleBackColor = false;
            this.btnAHKRShiftDown.Click += new System.EventHandler(this.btnAHKRShiftDown_Click);
            // 
            // btnAHKLCtrl
            // 
            this.btnAHKLCtrl.AutoSize = true;
            this.btnAHKLCtrl.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKLCtrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKLCtrl.FlatAppearance.BorderSize = 0;
            this.btnAHKLCtrl.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLCtrl.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLCtrl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKLCtrl.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKLCtrl.ForeColor = System.Drawing.Color.Black;
            this.btnAHKLCtrl.Location = new System.Drawing.Point(4, 41);
            this.btnAHKLCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKLCtrl.Name = "btnAHKLCtrl";
            this.btnAHKLCtrl.Size = new System.Drawing.Size(107, 34);
            this.btnAHKLCtrl.TabIndex = 18;
            this.btnAHKLCtrl.Text = "LCtrl";
            this.btnAHKLCtrl.UseVisualStyleBackColor = false;
            this.btnAHKLCtrl.Click += new System.EventHandler(this.btnAHKLCtrl_Click);
            // 
            // btnAHKLShiftDown
            // 
            this.btnAHKLShiftDown.AutoSize = true;
            this.btnAHKLShiftDown.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKLShiftDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKLShiftDown.FlatAppearance.BorderSize = 0;
            this.btnAHKLShiftDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLShiftDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLShiftDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKLShiftDown.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKLShiftDown.ForeColor = System.Drawing.Color.Black;
            this.btnAHKLShiftDown.Location = new System.Drawing.Point(114, 262);
            this.btnAHKLShiftDown.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKLShiftDown.Name = "btnAHKLShiftDown";
            this.btnAHKLShiftDown.Size = new System.Drawing.Size(121, 34);
            this.btnAHKLShiftDown.TabIndex = 18;
            this.btnAHKLShiftDown.Text = "LShift Down";
            this.btnAHKLShiftDown.UseVisualStyleBackColor = false;
            this.btnAHKLShiftDown.Click += new System.EventHandler(this.btnAHKLShiftDown_Click);
            // 
            // btnAHKCtrlDown
            // 
            this.btnAHKCtrlDown.AutoSize = true;
            this.btnAHKCtrlDown.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKCtrlDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKCtrlDown.FlatAppearance.BorderSize = 0;
            this.btnAHKCtrlDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKCtrlDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKCtrlDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKCtrlDown.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKCtrlDown.ForeColor = System.Drawing.Color.Black;
            this.btnAHKCtrlDown.Location = new System.Drawing.Point(114, 4);
            this.btnAHKCtrlDown.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKCtrlDown.Name = "btnAHKCtrlDown";
            this.btnAHKCtrlDown.Size = new System.Drawing.Size(121, 34);
            this.btnAHKCtrlDown.TabIndex = 18;
            this.btnAHKCtrlDown.Text = "Ctrl Down";
            this.btnAHKCtrlDown.UseVisualStyleBackColor = false;
            this.btnAHKCtrlDown.Click += new System.EventHandler(this.btnAHKCtrlDown_Click);
            // 
            // btnAHKShiftDown
            // 
            this.btnAHKShiftDown.AutoSize = true;
            this.btnAHKShiftDown.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKShiftDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKShiftDown.FlatAppearance.BorderSize = 0;
            this.btnAHKShiftDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKShiftDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKShiftDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKShiftDown.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKShiftDown.ForeColor = System.Drawing.Color.Black;
            this.btnAHKShiftDown.Location = new System.Drawing.Point(114, 225);
            this.btnAHKShiftDown.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKShiftDown.Name = "btnAHKShiftDown";
            this.btnAHKShiftDown.Size = new System.Drawing.Size(121, 34);
            this.btnAHKShiftDown.TabIndex = 18;
            this.btnAHKShiftDown.Text = "Shift Down";
            this.btnAHKShiftDown.UseVisualStyleBackColor = false;
            this.btnAHKShiftDown.Click += new System.EventHandler(this.btnAHKShiftDown_Click);
            // 
            // btnAHKLCtrlDown
            // 
            this.btnAHKLCtrlDown.AutoSize = true;
            this.btnAHKLCtrlDown.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKLCtrlDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKLCtrlDown.FlatAppearance.BorderSize = 0;
            this.btnAHKLCtrlDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLCtrlDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLCtrlDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKLCtrlDown.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKLCtrlDown.ForeColor = System.Drawing.Color.Black;
            this.btnAHKLCtrlDown.Location = new System.Drawing.Point(114, 41);
            this.btnAHKLCtrlDown.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKLCtrlDown.Name = "btnAHKLCtrlDown";
            this.btnAHKLCtrlDown.Size = new System.Drawing.Size(121, 34);
            this.btnAHKLCtrlDown.TabIndex = 18;
            this.btnAHKLCtrlDown.Text = "LCtrl Down";
            this.btnAHKLCtrlDown.UseVisualStyleBackColor = false;
            this.btnAHKLCtrlDown.Click += new System.EventHandler(this.btnAHKLCtrlDown_Click);
            // 
            // btnAHKRAltDown
            // 
            this.btnAHKRAltDown.AutoSize = true;
            this.btnAHKRAltDown.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKRAltDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKRAltDown.FlatAppearance.BorderSize = 0;
            this.btnAHKRAltDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRAltDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRAltDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKRAltDown.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKRAltDown.ForeColor = System.Drawing.Color.Black;
            this.btnAHKRAltDown.Location = new System.Drawing.Point(114, 189);
            this.btnAHKRAltDown.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKRAltDown.Name = "btnAHKRAltDown";
            this.btnAHKRAltDown.Size = new System.Drawing.Size(121, 34);
            this.btnAHKRAltDown.TabIndex = 18;
            this.btnAHKRAltDown.Text = "RAlt Down";
            this.btnAHKRAltDown.UseVisualStyleBackColor = false;
            this.btnAHKRAltDown.Click += new System.EventHandler(this.btnAHKRAltDown_Click);
            // 
            // btnAHKRCtrlDown
            // 
            this.btnAHKRCtrlDown.AutoSize = true;
            this.btnAHKRCtrlDown.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKRCtrlDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKRCtrlDown.FlatAppearance.BorderSize = 0;
            this.btnAHKRCtrlDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRCtrlDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRCtrlDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKRCtrlDown.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKRCtrlDown.ForeColor = System.Drawing.Color.Black;
            this.btnAHKRCtrlDown.Location = new System.Drawing.Point(114, 78);
            this.btnAHKRCtrlDown.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKRCtrlDown.Name = "btnAHKRCtrlDown";
            this.btnAHKRCtrlDown.Size = new System.Drawing.Size(121, 34);
            this.btnAHKRCtrlDown.TabIndex = 18;
            this.btnAHKRCtrlDown.Text = "RCtrl Down";
            this.btnAHKRCtrlDown.UseVisualStyleBackColor = false;
            this.btnAHKRCtrlDown.Click += new System.EventHandler(this.btnAHKRCtrlDown_Click);
            // 
            // btnAHKLAltDown
            // 
            this.btnAHKLAltDown.AutoSize = true;
            this.btnAHKLAltDown.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKLAltDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKLAltDown.FlatAppearance.BorderSize = 0;
            this.btnAHKLAltDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLAltDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLAltDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKLAltDown.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKLAltDown.ForeColor = System.Drawing.Color.Black;
            this.btnAHKLAltDown.Location = new System.Drawing.Point(114, 152);
            this.btnAHKLAltDown.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKLAltDown.Name = "btnAHKLAltDown";
            this.btnAHKLAltDown.Size = new System.Drawing.Size(121, 34);
            this.btnAHKLAltDown.TabIndex = 18;
            this.btnAHKLAltDown.Text = "LAlt Down";
            this.btnAHKLAltDown.UseVisualStyleBackColor = false;
            this.btnAHKLAltDown.Click += new System.EventHandler(this.btnAHKLAltDown_Click);
            // 
            // btnAHKAltDown
            // 
            this.btnAHKAltDown.AutoSize = true;
            this.btnAHKAltDown.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKAltDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKAltDown.FlatAppearance.BorderSize = 0;
            this.btnAHKAltDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKAltDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKAltDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKAltDown.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKAltDown.ForeColor = System.Drawing.Color.Black;
            this.btnAHKAltDown.Location = new System.Drawing.Point(114, 115);
            this.btnAHKAltDown.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKAltDown.Name = "btnAHKAltDown";
            this.btnAHKAltDown.Size = new System.Drawing.Size(121, 34);
            this.btnAHKAltDown.TabIndex = 18;
            this.btnAHKAltDown.Text = "Alt Down";
            this.btnAHKAltDown.UseVisualStyleBackColor = false;
            this.btnAHKAltDown.Click += new System.EventHandler(this.btnAHKAltDown_Click);
            // 
            // tabPageAHKBasic2
            // 
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKRWinUp);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKRWinDown);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKLWinUp);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKRWin);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKLWinDown);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKLWin);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKRight);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKNumLock);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKScrollLock);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKBack);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKDel);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKEnd);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKHome);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKEsc);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKCapsLock);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKPgUp);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKIns);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKDown);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKLeft);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKPgDn);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKUp);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKTab);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKSpace);
            this.tabPageAHKBasic2.Controls.Add(this.btnAHKEnter);
            this.tabPageAHKBasic2.Location = new System.Drawing.Point(4, 33);
            this.tabPageAHKBasic2.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageAHKBasic2.Name = "tabPageAHKBasic2";
            this.tabPageAHKBasic2.Size = new System.Drawing.Size(351, 336);
            this.tabPageAHKBasic2.TabIndex = 2;
            this.tabPageAHKBasic2.Text = "Win Keys";
            this.tabPageAHKBasic2.UseVisualStyleBackColor = true;
            // 
            // btnAHKRWinUp
            // 
            this.btnAHKRWinUp.AutoSize = true;
            this.btnAHKRWinUp.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKRWinUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKRWinUp.FlatAppearance.BorderSize = 0;
            this.btnAHKRWinUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRWinUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRWinUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKRWinUp.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKRWinUp.ForeColor = System.Drawing.Color.Black;
            this.btnAHKRWinUp.Location = new System.Drawing.Point(238, 48);
            this.btnAHKRWinUp.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKRWinUp.Name = "btnAHKRWinUp";
            this.btnAHKRWinUp.Size = new System.Drawing.Size(107, 34);
            this.btnAHKRWinUp.TabIndex = 20;
            this.btnAHKRWinUp.Text = "RWin Up";
            this.btnAHKRWinUp.UseVisualStyleBackColor = false;
            this.btnAHKRWinUp.Click += new System.EventHandler(this.btnAHKRWinUp_Click);
            // 
            // btnAHKRWinDown
            // 
            this.btnAHKRWinDown.AutoSize = true;
            this.btnAHKRWinDown.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKRWinDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKRWinDown.FlatAppearance.BorderSize = 0;
            this.btnAHKRWinDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRWinDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRWinDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKRWinDown.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKRWinDown.ForeColor = System.Drawing.Color.Black;
            this.btnAHKRWinDown.Location = new System.Drawing.Point(116, 48);
            this.btnAHKRWinDown.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKRWinDown.Name = "btnAHKRWinDown";
            this.btnAHKRWinDown.Size = new System.Drawing.Size(117, 34);
            this.btnAHKRWinDown.TabIndex = 19;
            this.btnAHKRWinDown.Text = "RWin Down";
            this.btnAHKRWinDown.UseVisualStyleBackColor = false;
            this.btnAHKRWinDown.Click += new System.EventHandler(this.btnAHKRWinDown_Click);
            // 
            // btnAHKLWinUp
            // 
            this.btnAHKLWinUp.AutoSize = true;
            this.btnAHKLWinUp.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKLWinUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKLWinUp.FlatAppearance.BorderSize = 0;
            this.btnAHKLWinUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLWinUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLWinUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKLWinUp.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKLWinUp.ForeColor = System.Drawing.Color.Black;
            this.btnAHKLWinUp.Location = new System.Drawing.Point(238, 8);
            this.btnAHKLWinUp.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKLWinUp.Name = "btnAHKLWinUp";
            this.btnAHKLWinUp.Size = new System.Drawing.Size(107, 34);
            this.btnAHKLWinUp.TabIndex = 20;
            this.btnAHKLWinUp.Text = "LWin Up";
            this.btnAHKLWinUp.UseVisualStyleBackColor = false;
            this.btnAHKLWinUp.Click += new System.EventHandler(this.btnAHKLWinUp_Click);
            // 
            // btnAHKRWin
            // 
            this.btnAHKRWin.AutoSize = true;
            this.btnAHKRWin.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKRWin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKRWin.FlatAppearance.BorderSize = 0;
            this.btnAHKRWin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRWin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRWin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKRWin.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKRWin.ForeColor = System.Drawing.Color.Black;
            this.btnAHKRWin.Location = new System.Drawing.Point(4, 48);
            this.btnAHKRWin.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKRWin.Name = "btnAHKRWin";
            this.btnAHKRWin.Size = new System.Drawing.Size(107, 34);
            this.btnAHKRWin.TabIndex = 18;
            this.btnAHKRWin.Text = "RWin";
            this.btnAHKRWin.UseVisualStyleBackColor = false;
            this.btnAHKRWin.Click += new System.EventHandler(this.btnAHKRWin_Click);
            // 
            // btnAHKLWinDown
            // 
            this.btnAHKLWinDown.AutoSize = true;
            this.btnAHKLWinDown.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKLWinDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKLWinDown.FlatAppearance.BorderSize = 0;
            this.btnAHKLWinDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLWinDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLWinDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKLWinDown.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKLWinDown.ForeColor = System.Drawing.Color.Black;
            this.btnAHKLWinDown.Location = new System.Drawing.Point(116, 8);
            this.btnAHKLWinDown.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKLWinDown.Name = "btnAHKLWinDown";
            this.btnAHKLWinDown.Size = new System.Drawing.Size(117, 34);
            this.btnAHKLWinDown.TabIndex = 19;
            this.btnAHKLWinDown.Text = "LWin Down";
            this.btnAHKLWinDown.UseVisualStyleBackColor = false;
            this.btnAHKLWinDown.Click += new System.EventHandler(this.btnAHKLWinDown_Click);
            // 
            // btnAHKLWin
            // 
            this.btnAHKLWin.AutoSize = true;
            this.btnAHKLWin.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKLWin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKLWin.FlatAppearance.BorderSize = 0;
            this.btnAHKLWin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLWin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLWin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKLWin.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKLWin.ForeColor = System.Drawing.Color.Black;
            this.btnAHKLWin.Location = new System.Drawing.Point(4, 8);
            this.btnAHKLWin.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKLWin.Name = "btnAHKLWin";
            this.btnAHKLWin.Size = new System.Drawing.Size(107, 34);
            this.btnAHKLWin.TabIndex = 18;
            this.btnAHKLWin.Text = "LWin";
            this.btnAHKLWin.UseVisualStyleBackColor = false;
            this.btnAHKLWin.Click += new System.EventHandler(this.btnAHKLWin_Click);
            // 
            // btnAHKRight
            // 
            this.btnAHKRight.AutoSize = true;
            this.btnAHKRight.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKRight.FlatAppearance.BorderSize = 0;
            this.btnAHKRight.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRight.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKRight.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKRight.ForeColor = System.Drawing.Color.Black;
            this.btnAHKRight.Location = new System.Drawing.Point(116, 88);
            this.btnAHKRight.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKRight.Name = "btnAHKRight";
            this.btnAHKRight.Size = new System.Drawing.Size(117, 34);
            this.btnAHKRight.TabIndex = 18;
            this.btnAHKRight.Text = "Right";
            this.btnAHKRight.UseVisualStyleBackColor = false;
            this.btnAHKRight.Click += new System.EventHandler(this.btnAHKRight_Click);
            // 
            // btnAHKNumLock
            // 
            this.btnAHKNumLock.AutoSize = true;
            this.btnAHKNumLock.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKNumLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKNumLock.FlatAppearance.BorderSize = 0;
            this.btnAHKNumLock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKNumLock.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKNumLock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKNumLock.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKNumLock.ForeColor = System.Drawing.Color.Black;
            this.btnAHKNumLock.Location = new System.Drawing.Point(238, 289);
            this.btnAHKNumLock.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKNumLock.Name = "btnAHKNumLock";
            this.btnAHKNumLock.Size = new System.Drawing.Size(107, 34);
            this.btnAHKNumLock.TabIndex = 18;
            this.btnAHKNumLock.Text = "NumLock";
            this.btnAHKNumLock.UseVisualStyleBackColor = false;
            this.btnAHKNumLock.Click += new System.EventHandler(this.btnAHKNumLock_Click);
            // 
            // btnAHKScrollLock
            // 
            this.btnAHKScrollLock.AutoSize = true;
            this.btnAHKScrollLock.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKScrollLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKScrollLock.FlatAppearance.BorderSize = 0;
            this.btnAHKScrollLock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKScrollLock.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKScrollLock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKScrollLock.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKScrollLock.ForeColor = System.Drawing.Color.Black;
            this.btnAHKScrollLock.Location = new System.Drawing.Point(116, 289);
            this.btnAHKScrollLock.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKScrollLock.Name = "btnAHKScrollLock";
            this.btnAHKScrollLock.Size = new System.Drawing.Size(117, 34);
            this.btnAHKScrollLock.TabIndex = 18;
            this.btnAHKScrollLock.Text = "ScrollLock";
            this.btnAHKScrollLock.UseVisualStyleBackColor = false;
            this.btnAHKScrollLock.Click += new System.EventHandler(this.btnAHKScrollLock_Click);
            // 
            // btnAHKBack
            // 
            this.btnAHKBack.AutoSize = true;
            this.btnAHKBack.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKBack.FlatAppearance.BorderSize = 0;
            this.btnAHKBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKBack.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKBack.ForeColor = System.Drawing.Color.Black;
            this.btnAHKBack.Location = new System.Drawing.Point(238, 208);
            this.btnAHKBack.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKBack.Name = "btnAHKBack";
            this.btnAHKBack.Size = new System.Drawing.Size(107, 34);
            this.btnAHKBack.TabIndex = 18;
            this.btnAHKBack.Text = "Back";
            this.btnAHKBack.UseVisualStyleBackColor = false;
            this.btnAHKBack.Click += new System.EventHandler(this.btnAHKBack_Click);
            // 
            // btnAHKDel
            // 
            this.btnAHKDel.AutoSize = true;
            this.btnAHKDel.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKDel.FlatAppearance.BorderSize = 0;
            this.btnAHKDel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKDel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKDel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKDel.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKDel.ForeColor = System.Drawing.Color.Black;
            this.btnAHKDel.Location = new System.Drawing.Point(116, 208);
            this.btnAHKDel.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKDel.Name = "btnAHKDel";
            this.btnAHKDel.Size = new System.Drawing.Size(117, 34);
            this.btnAHKDel.TabIndex = 18;
            this.btnAHKDel.Text = "Del";
            this.btnAHKDel.UseVisualStyleBackColor = false;
            this.btnAHKDel.Click += new System.EventHandler(this.btnAHKDel_Click);
            // 
            // btnAHKEnd
            // 
            this.btnAHKEnd.AutoSize = true;
            this.btnAHKEnd.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKEnd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKEnd.FlatAppearance.BorderSize = 0;
            this.btnAHKEnd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKEnd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKEnd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKEnd.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKEnd.ForeColor = System.Drawing.Color.Black;
            this.btnAHKEnd.Location = new System.Drawing.Point(116, 168);
            this.btnAHKEnd.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKEnd.Name = "btnAHKEnd";
            this.btnAHKEnd.Size = new System.Drawing.Size(117, 34);
            this.btnAHKEnd.TabIndex = 18;
            this.btnAHKEnd.Text = "End";
            this.btnAHKEnd.UseVisualStyleBackColor = false;
            this.btnAHKEnd.Click += new System.EventHandler(this.btnAHKEnd_Click);
            // 
            // btnAHKHome
            // 
            this.btnAHKHome.AutoSize = true;
            this.btnAHKHome.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKHome.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKHome.FlatAppearance.BorderSize = 0;
            this.btnAHKHome.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKHome.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKHome.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKHome.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKHome.ForeColor = System.Drawing.Color.Black;
            this.btnAHKHome.Location = new System.Drawing.Point(4, 168);
            this.btnAHKHome.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKHome.Name = "btnAHKHome";
            this.btnAHKHome.Size = new System.Drawing.Size(107, 34);
            this.btnAHKHome.TabIndex = 18;
            this.btnAHKHome.Text = "Home";
            this.btnAHKHome.UseVisualStyleBackColor = false;
            this.btnAHKHome.Click += new System.EventHandler(this.btnAHKHome_Click);
            // 
            // btnAHKEsc
            // 
            this.btnAHKEsc.AutoSize = true;
            this.btnAHKEsc.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKEsc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKEsc.FlatAppearance.BorderSize = 0;
            this.btnAHKEsc.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKEsc.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKEsc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKEsc.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKEsc.ForeColor = System.Drawing.Color.Black;
            this.btnAHKEsc.Location = new System.Drawing.Point(238, 168);
            this.btnAHKEsc.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKEsc.Name = "btnAHKEsc";
            this.btnAHKEsc.Size = new System.Drawing.Size(107, 34);
            this.btnAHKEsc.TabIndex = 18;
            this.btnAHKEsc.Text = "Esc";
            this.btnAHKEsc.UseVisualStyleBackColor = false;
            this.btnAHKEsc.Click += new System.EventHandler(this.btnAHKEsc_Click);
            // 
            // btnAHKCapsLock
            // 
            this.btnAHKCapsLock.AutoSize = true;
            this.btnAHKCapsLock.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKCapsLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKCapsLock.FlatAppearance.BorderSize = 0;
            this.btnAHKCapsLock.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKCapsLock.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKCapsLock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKCapsLock.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKCapsLock.ForeColor = System.Drawing.Color.Black;
            this.btnAHKCapsLock.Location = new System.Drawing.Point(4, 289);
            this.btnAHKCapsLock.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKCapsLock.Name = "btnAHKCapsLock";
            this.btnAHKCapsLock.Size = new System.Drawing.Size(107, 34);
            this.btnAHKCapsLock.TabIndex = 18;
            this.btnAHKCapsLock.Text = "CapsLock";
            this.btnAHKCapsLock.UseVisualStyleBackColor = false;
            this.btnAHKCapsLock.Click += new System.EventHandler(this.btnAHKCapsLock_Click);
            // 
            // btnAHKPgUp
            // 
            this.btnAHKPgUp.AutoSize = true;
            this.btnAHKPgUp.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKPgUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKPgUp.FlatAppearance.BorderSize = 0;
            this.btnAHKPgUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKPgUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKPgUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKPgUp.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKPgUp.ForeColor = System.Drawing.Color.Black;
            this.btnAHKPgUp.Location = new System.Drawing.Point(238, 88);
            this.btnAHKPgUp.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKPgUp.Name = "btnAHKPgUp";
            this.btnAHKPgUp.Size = new System.Drawing.Size(107, 34);
            this.btnAHKPgUp.TabIndex = 18;
            this.btnAHKPgUp.Text = "PgUp";
            this.btnAHKPgUp.UseVisualStyleBackColor = false;
            this.btnAHKPgUp.Click += new System.EventHandler(this.btnAHKPgUp_Click);
            // 
            // btnAHKIns
            // 
            this.btnAHKIns.AutoSize = true;
            this.btnAHKIns.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKIns.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKIns.FlatAppearance.BorderSize = 0;
            this.btnAHKIns.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKIns.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKIns.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKIns.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKIns.ForeColor = System.Drawing.Color.Black;
            this.btnAHKIns.Location = new System.Drawing.Point(4, 208);
            this.btnAHKIns.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKIns.Name = "btnAHKIns";
            this.btnAHKIns.Size = new System.Drawing.Size(107, 34);
            this.btnAHKIns.TabIndex = 18;
            this.btnAHKIns.Text = "Ins";
            this.btnAHKIns.UseVisualStyleBackColor = false;
            this.btnAHKIns.Click += new System.EventHandler(this.btnAHKIns_Click);
            // 
            // btnAHKDown
            // 
            this.btnAHKDown.AutoSize = true;
            this.btnAHKDown.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKDown.FlatAppearance.BorderSize = 0;
            this.btnAHKDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKDown.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKDown.ForeColor = System.Drawing.Color.Black;
            this.btnAHKDown.Location = new System.Drawing.Point(116, 128);
            this.btnAHKDown.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKDown.Name = "btnAHKDown";
            this.btnAHKDown.Size = new System.Drawing.Size(117, 34);
            this.btnAHKDown.TabIndex = 18;
            this.btnAHKDown.Text = "Down";
            this.btnAHKDown.UseVisualStyleBackColor = false;
            this.btnAHKDown.Click += new System.EventHandler(this.btnAHKDown_Click);
            // 
            // btnAHKLeft
            // 
            this.btnAHKLeft.AutoSize = true;
            this.btnAHKLeft.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKLeft.FlatAppearance.BorderSize = 0;
            this.btnAHKLeft.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLeft.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKLeft.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKLeft.ForeColor = System.Drawing.Color.Black;
            this.btnAHKLeft.Location = new System.Drawing.Point(4, 88);
            this.btnAHKLeft.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKLeft.Name = "btnAHKLeft";
            this.btnAHKLeft.Size = new System.Drawing.Size(107, 34);
            this.btnAHKLeft.TabIndex = 18;
            this.btnAHKLeft.Text = "Left";
            this.btnAHKLeft.UseVisualStyleBackColor = false;
            this.btnAHKLeft.Click += new System.EventHandler(this.btnAHKLeft_Click);
            // 
            // btnAHKPgDn
            // 
            this.btnAHKPgDn.AutoSize = true;
            this.btnAHKPgDn.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKPgDn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKPgDn.FlatAppearance.BorderSize = 0;
            this.btnAHKPgDn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKPgDn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKPgDn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKPgDn.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKPgDn.ForeColor = System.Drawing.Color.Black;
            this.btnAHKPgDn.Location = new System.Drawing.Point(238, 128);
            this.btnAHKPgDn.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKPgDn.Name = "btnAHKPgDn";
            this.btnAHKPgDn.Size = new System.Drawing.Size(107, 34);
            this.btnAHKPgDn.TabIndex = 18;
            this.btnAHKPgDn.Text = "PgDn";
            this.btnAHKPgDn.UseVisualStyleBackColor = false;
            this.btnAHKPgDn.Click += new System.EventHandler(this.btnAHKPgDn_Click);
            // 
            // btnAHKUp
            // 
            this.btnAHKUp.AutoSize = true;
            this.btnAHKUp.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKUp.FlatAppearance.BorderSize = 0;
            this.btnAHKUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKUp.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKUp.ForeColor = System.Drawing.Color.Black;
            this.btnAHKUp.Location = new System.Drawing.Point(4, 128);
            this.btnAHKUp.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKUp.Name = "btnAHKUp";
            this.btnAHKUp.Size = new System.Drawing.Size(107, 34);
            this.btnAHKUp.TabIndex = 18;
            this.btnAHKUp.Text = "Up";
            this.btnAHKUp.UseVisualStyleBackColor = false;
            this.btnAHKUp.Click += new System.EventHandler(this.btnAHKUp_Click);
            // 
            // btnAHKTab
            // 
            this.btnAHKTab.AutoSize = true;
            this.btnAHKTab.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKTab.FlatAppearance.BorderSize = 0;
            this.btnAHKTab.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKTab.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKTab.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKTab.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKTab.ForeColor = System.Drawing.Color.Black;
            this.btnAHKTab.Location = new System.Drawing.Point(4, 249);
            this.btnAHKTab.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKTab.Name = "btnAHKTab";
            this.btnAHKTab.Size = new System.Drawing.Size(107, 34);
            this.btnAHKTab.TabIndex = 18;
            this.btnAHKTab.Text = "Tab";
            this.btnAHKTab.UseVisualStyleBackColor = false;
            this.btnAHKTab.Click += new System.EventHandler(this.btnAHKTab_Click);
            // 
            // btnAHKSpace
            // 
            this.btnAHKSpace.AutoSize = true;
            this.btnAHKSpace.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKSpace.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKSpace.FlatAppearance.BorderSize = 0;
            this.btnAHKSpace.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKSpace.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKSpace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKSpace.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKSpace.ForeColor = System.Drawing.Color.Black;
            this.btnAHKSpace.Location = new System.Drawing.Point(238, 249);
            this.btnAHKSpace.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKSpace.Name = "btnAHKSpace";
            this.btnAHKSpace.Size = new System.Drawing.Size(107, 34);
            this.btnAHKSpace.TabIndex = 18;
            this.btnAHKSpace.Text = "Space";
            this.btnAHKSpace.UseVisualStyleBackColor = false;
            this.btnAHKSpace.Click += new System.EventHandler(this.btnAHKSpace_Click);
            // 
            // btnAHKEnter
            // 
            this.btnAHKEnter.AutoSize = true;
            this.btnAHKEnter.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKEnter.FlatAppearance.BorderSize = 0;
            this.btnAHKEnter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKEnter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKEnter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKEnter.Font = new System.Drawing.Font("Calibri", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKEnter.ForeColor = System.Drawing.Color.Black;
            this.btnAHKEnter.Location = new System.Drawing.Point(116, 249);
            this.btnAHKEnter.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKEnter.Name = "btnAHKEnter";
            this.btnAHKEnter.Size = new System.Drawing.Size(117, 34);
            this.btnAHKEnter.TabIndex = 18;
            this.btnAHKEnter.Text = "Enter";
            this.btnAHKEnter.UseVisualStyleBackColor = false;
            this.btnAHKEnter.Click += new System.EventHandler(this.btnAHKEnter_Click);
            // 
            // tabPageAHKFKeys
            // 
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF1);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF10);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF13);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF19);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF2);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF8);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF22);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF11);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF3);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF18);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF14);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF20);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF4);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF7);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF15);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF9);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF24);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF17);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF5);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF23);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF21);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF6);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF16);
            this.tabPageAHKFKeys.Controls.Add(this.btnAHKF12);
            this.tabPageAHKFKeys.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageAHKFKeys.Location = new System.Drawing.Point(4, 33);
            this.tabPageAHKFKeys.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageAHKFKeys.Name = "tabPageAHKFKeys";
            this.tabPageAHKFKeys.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageAHKFKeys.Size = new System.Drawing.Size(351, 336);
            this.tabPageAHKFKeys.TabIndex = 1;
            this.tabPageAHKFKeys.Text = "FKeys";
            this.tabPageAHKFKeys.UseVisualStyleBackColor = true;
            // 
            // btnAHKF1
            // 
            this.btnAHKF1.AutoSize = true;
            this.btnAHKF1.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF1.FlatAppearance.BorderSize = 0;
            this.btnAHKF1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF1.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF1.Location = new System.Drawing.Point(4, 8);
            this.btnAHKF1.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF1.Name = "btnAHKF1";
            this.btnAHKF1.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF1.TabIndex = 18;
            this.btnAHKF1.Text = "F1";
            this.btnAHKF1.UseVisualStyleBackColor = false;
            this.btnAHKF1.Click += new System.EventHandler(this.btnAHKF1_Click);
            // 
            // btnAHKF10
            // 
            this.btnAHKF10.AutoSize = true;
            this.btnAHKF10.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF10.FlatAppearance.BorderSize = 0;
            this.btnAHKF10.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF10.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF10.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF10.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF10.Location = new System.Drawing.Point(4, 128);
            this.btnAHKF10.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF10.Name = "btnAHKF10";
            this.btnAHKF10.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF10.TabIndex = 18;
            this.btnAHKF10.Text = "F10";
            this.btnAHKF10.UseVisualStyleBackColor = false;
            this.btnAHKF10.Click += new System.EventHandler(this.btnAHKF10_Click);
            // 
            // btnAHKF13
            // 
            this.btnAHKF13.AutoSize = true;
            this.btnAHKF13.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF13.FlatAppearance.BorderSize = 0;
            this.btnAHKF13.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF13.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF13.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF13.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF13.Location = new System.Drawing.Point(4, 168);
            this.btnAHKF13.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF13.Name = "btnAHKF13";
            this.btnAHKF13.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF13.TabIndex = 18;
            this.btnAHKF13.Text = "F13";
            this.btnAHKF13.UseVisualStyleBackColor = false;
            this.btnAHKF13.Click += new System.EventHandler(this.btnAHKF13_Click);
            // 
            // btnAHKF19
            // 
            this.btnAHKF19.AutoSize = true;
            this.btnAHKF19.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF19.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF19.FlatAppearance.BorderSize = 0;
            this.btnAHKF19.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF19.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF19.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF19.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF19.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF19.Location = new System.Drawing.Point(4, 249);
            this.btnAHKF19.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF19.Name = "btnAHKF19";
            this.btnAHKF19.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF19.TabIndex = 18;
            this.btnAHKF19.Text = "F19";
            this.btnAHKF19.UseVisualStyleBackColor = false;
            this.btnAHKF19.Click += new System.EventHandler(this.btnAHKF19_Click);
            // 
            // btnAHKF2
            // 
            this.btnAHKF2.AutoSize = true;
            this.btnAHKF2.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF2.FlatAppearance.BorderSize = 0;
            this.btnAHKF2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF2.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF2.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF2.Location = new System.Drawing.Point(121, 8);
            this.btnAHKF2.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF2.Name = "btnAHKF2";
            this.btnAHKF2.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF2.TabIndex = 18;
            this.btnAHKF2.Text = "F2";
            this.btnAHKF2.UseVisualStyleBackColor = false;
            this.btnAHKF2.Click += new System.EventHandler(this.btnAHKF2_Click);
            // 
            // btnAHKF8
            // 
            this.btnAHKF8.AutoSize = true;
            this.btnAHKF8.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF8.FlatAppearance.BorderSize = 0;
            this.btnAHKF8.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF8.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF8.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF8.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF8.Location = new System.Drawing.Point(121, 88);
            this.btnAHKF8.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF8.Name = "btnAHKF8";
            this.btnAHKF8.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF8.TabIndex = 18;
            this.btnAHKF8.Text = "F8";
            this.btnAHKF8.UseVisualStyleBackColor = false;
            this.btnAHKF8.Click += new System.EventHandler(this.btnAHKF8_Click);
            // 
            // btnAHKF22
            // 
            this.btnAHKF22.AutoSize = true;
            this.btnAHKF22.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF22.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF22.FlatAppearance.BorderSize = 0;
            this.btnAHKF22.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF22.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF22.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF22.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF22.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF22.Location = new System.Drawing.Point(4, 289);
            this.btnAHKF22.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF22.Name = "btnAHKF22";
            this.btnAHKF22.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF22.TabIndex = 18;
            this.btnAHKF22.Text = "F22";
            this.btnAHKF22.UseVisualStyleBackColor = false;
            this.btnAHKF22.Click += new System.EventHandler(this.btnAHKF22_Click);
            // 
            // btnAHKF11
            // 
            this.btnAHKF11.AutoSize = true;
            this.btnAHKF11.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF11.FlatAppearance.BorderSize = 0;
            this.btnAHKF11.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF11.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF11.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF11.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF11.Location = new System.Drawing.Point(121, 128);
            this.btnAHKF11.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF11.Name = "btnAHKF11";
            this.btnAHKF11.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF11.TabIndex = 18;
            this.btnAHKF11.Text = "F11";
            this.btnAHKF11.UseVisualStyleBackColor = false;
            this.btnAHKF11.Click += new System.EventHandler(this.btnAHKF11_Click);
            // 
            // btnAHKF3
            // 
            this.btnAHKF3.AutoSize = true;
            this.btnAHKF3.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF3.FlatAppearance.BorderSize = 0;
            this.btnAHKF3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF3.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF3.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF3.Location = new System.Drawing.Point(238, 8);
            this.btnAHKF3.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF3.Name = "btnAHKF3";
            this.btnAHKF3.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF3.TabIndex = 18;
            this.btnAHKF3.Text = "F3";
            this.btnAHKF3.UseVisualStyleBackColor = false;
            this.btnAHKF3.Click += new System.EventHandler(this.btnAHKF3_Click);
            // 
            // btnAHKF18
            // 
            this.btnAHKF18.AutoSize = true;
            this.btnAHKF18.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF18.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF18.FlatAppearance.BorderSize = 0;
            this.btnAHKF18.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF18.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF18.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF18.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF18.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF18.Location = new System.Drawing.Point(238, 208);
            this.btnAHKF18.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF18.Name = "btnAHKF18";
            this.btnAHKF18.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF18.TabIndex = 18;
            this.btnAHKF18.Text = "F18";
            this.btnAHKF18.UseVisualStyleBackColor = false;
            this.btnAHKF18.Click += new System.EventHandler(this.btnAHKF18_Click);
            // 
            // btnAHKF14
            // 
            this.btnAHKF14.AutoSize = true;
            this.btnAHKF14.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF14.FlatAppearance.BorderSize = 0;
            this.btnAHKF14.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF14.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF14.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF14.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF14.Location = new System.Drawing.Point(121, 168);
            this.btnAHKF14.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF14.Name = "btnAHKF14";
            this.btnAHKF14.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF14.TabIndex = 18;
            this.btnAHKF14.Text = "F14";
            this.btnAHKF14.UseVisualStyleBackColor = false;
            this.btnAHKF14.Click += new System.EventHandler(this.btnAHKF14_Click);
            // 
            // btnAHKF20
            // 
            this.btnAHKF20.AutoSize = true;
            this.btnAHKF20.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF20.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF20.FlatAppearance.BorderSize = 0;
            this.btnAHKF20.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF20.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF20.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF20.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF20.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF20.Location = new System.Drawing.Point(121, 249);
            this.btnAHKF20.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF20.Name = "btnAHKF20";
            this.btnAHKF20.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF20.TabIndex = 18;
            this.btnAHKF20.Text = "F20";
            this.btnAHKF20.UseVisualStyleBackColor = false;
            this.btnAHKF20.Click += new System.EventHandler(this.btnAHKF20_Click);
            // 
            // btnAHKF4
            // 
            this.btnAHKF4.AutoSize = true;
            this.btnAHKF4.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF4.FlatAppearance.BorderSize = 0;
            this.btnAHKF4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF4.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF4.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF4.Location = new System.Drawing.Point(4, 48);
            this.btnAHKF4.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF4.Name = "btnAHKF4";
            this.btnAHKF4.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF4.TabIndex = 18;
            this.btnAHKF4.Text = "F4";
            this.btnAHKF4.UseVisualStyleBackColor = false;
            this.btnAHKF4.Click += new System.EventHandler(this.btnAHKF4_Click);
            // 
            // btnAHKF7
            // 
            this.btnAHKF7.AutoSize = true;
            this.btnAHKF7.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF7.FlatAppearance.BorderSize = 0;
            this.btnAHKF7.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF7.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF7.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF7.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF7.Location = new System.Drawing.Point(4, 88);
            this.btnAHKF7.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF7.Name = "btnAHKF7";
            this.btnAHKF7.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF7.TabIndex = 18;
            this.btnAHKF7.Text = "F7";
            this.btnAHKF7.UseVisualStyleBackColor = false;
            this.btnAHKF7.Click += new System.EventHandler(this.btnAHKF7_Click);
            // 
            // btnAHKF15
            // 
            this.btnAHKF15.AutoSize = true;
            this.btnAHKF15.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF15.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF15.FlatAppearance.BorderSize = 0;
            this.btnAHKF15.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF15.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF15.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF15.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF15.Location = new System.Drawing.Point(238, 168);
            this.btnAHKF15.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF15.Name = "btnAHKF15";
            this.btnAHKF15.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF15.TabIndex = 18;
            this.btnAHKF15.Text = "F15";
            this.btnAHKF15.UseVisualStyleBackColor = false;
            this.btnAHKF15.Click += new System.EventHandler(this.btnAHKF15_Click);
            // 
            // btnAHKF9
            // 
            this.btnAHKF9.AutoSize = true;
            this.btnAHKF9.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF9.FlatAppearance.BorderSize = 0;
            this.btnAHKF9.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF9.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF9.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF9.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF9.Location = new System.Drawing.Point(238, 88);
            this.btnAHKF9.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF9.Name = "btnAHKF9";
            this.btnAHKF9.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF9.TabIndex = 18;
            this.btnAHKF9.Text = "F9";
            this.btnAHKF9.UseVisualStyleBackColor = false;
            this.btnAHKF9.Click += new System.EventHandler(this.btnAHKF9_Click);
            // 
            // btnAHKF24
            // 
            this.btnAHKF24.AutoSize = true;
            this.btnAHKF24.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF24.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF24.FlatAppearance.BorderSize = 0;
            this.btnAHKF24.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF24.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF24.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF24.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF24.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF24.Location = new System.Drawing.Point(238, 289);
            this.btnAHKF24.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF24.Name = "btnAHKF24";
            this.btnAHKF24.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF24.TabIndex = 18;
            this.btnAHKF24.Text = "F24";
            this.btnAHKF24.UseVisualStyleBackColor = false;
            this.btnAHKF24.Click += new System.EventHandler(this.btnAHKF24_Click);
            // 
            // btnAHKF17
            // 
            this.btnAHKF17.AutoSize = true;
            this.btnAHKF17.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF17.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF17.FlatAppearance.BorderSize = 0;
            this.btnAHKF17.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF17.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF17.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF17.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF17.Location = new System.Drawing.Point(121, 208);
            this.btnAHKF17.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF17.Name = "btnAHKF17";
            this.btnAHKF17.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF17.TabIndex = 18;
            this.btnAHKF17.Text = "F17";
            this.btnAHKF17.UseVisualStyleBackColor = false;
            this.btnAHKF17.Click += new System.EventHandler(this.btnAHKF17_Click);
            // 
            // btnAHKF5
            // 
            this.btnAHKF5.AutoSize = true;
            this.btnAHKF5.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF5.FlatAppearance.BorderSize = 0;
            this.btnAHKF5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF5.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF5.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF5.Location = new System.Drawing.Point(121, 48);
            this.btnAHKF5.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF5.Name = "btnAHKF5";
            this.btnAHKF5.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF5.TabIndex = 18;
            this.btnAHKF5.Text = "F5";
            this.btnAHKF5.UseVisualStyleBackColor = false;
            this.btnAHKF5.Click += new System.EventHandler(this.btnAHKF5_Click);
            // 
            // btnAHKF23
            // 
            this.btnAHKF23.AutoSize = true;
            this.btnAHKF23.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF23.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF23.FlatAppearance.BorderSize = 0;
            this.btnAHKF23.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF23.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF23.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF23.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF23.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF23.Location = new System.Drawing.Point(121, 289);
            this.btnAHKF23.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF23.Name = "btnAHKF23";
            this.btnAHKF23.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF23.TabIndex = 18;
            this.btnAHKF23.Text = "F23";
            this.btnAHKF23.UseVisualStyleBackColor = false;
            this.btnAHKF23.Click += new System.EventHandler(this.btnAHKF23_Click);
            // 
            // btnAHKF21
            // 
            this.btnAHKF21.AutoSize = true;
            this.btnAHKF21.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF21.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF21.FlatAppearance.BorderSize = 0;
            this.btnAHKF21.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF21.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF21.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF21.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF21.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF21.Location = new System.Drawing.Point(238, 249);
            this.btnAHKF21.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF21.Name = "btnAHKF21";
            this.btnAHKF21.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF21.TabIndex = 18;
            this.btnAHKF21.Text = "F21";
            this.btnAHKF21.UseVisualStyleBackColor = false;
            this.btnAHKF21.Click += new System.EventHandler(this.btnAHKF21_Click);
            // 
            // btnAHKF6
            // 
            this.btnAHKF6.AutoSize = true;
            this.btnAHKF6.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF6.FlatAppearance.BorderSize = 0;
            this.btnAHKF6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF6.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF6.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF6.Location = new System.Drawing.Point(238, 48);
            this.btnAHKF6.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF6.Name = "btnAHKF6";
            this.btnAHKF6.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF6.TabIndex = 18;
            this.btnAHKF6.Text = "F6";
            this.btnAHKF6.UseVisualStyleBackColor = false;
            this.btnAHKF6.Click += new System.EventHandler(this.btnAHKF6_Click);
            // 
            // btnAHKF16
            // 
            this.btnAHKF16.AutoSize = true;
            this.btnAHKF16.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF16.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF16.FlatAppearance.BorderSize = 0;
            this.btnAHKF16.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF16.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF16.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF16.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF16.Location = new System.Drawing.Point(4, 208);
            this.btnAHKF16.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF16.Name = "btnAHKF16";
            this.btnAHKF16.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF16.TabIndex = 18;
            this.btnAHKF16.Text = "F16";
            this.btnAHKF16.UseVisualStyleBackColor = false;
            this.btnAHKF16.Click += new System.EventHandler(this.btnAHKF16_Click);
            // 
            // btnAHKF12
            // 
            this.btnAHKF12.AutoSize = true;
            this.btnAHKF12.BackColor = System.Drawing.Color.Transparent;
            this.btnAHKF12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAHKF12.FlatAppearance.BorderSize = 0;
            this.btnAHKF12.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF12.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAHKF12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAHKF12.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAHKF12.ForeColor = System.Drawing.Color.Black;
            this.btnAHKF12.Location = new System.Drawing.Point(238, 128);
            this.btnAHKF12.Margin = new System.Windows.Forms.Padding(4);
            this.btnAHKF12.Name = "btnAHKF12";
            this.btnAHKF12.Size = new System.Drawing.Size(107, 34);
            this.btnAHKF12.TabIndex = 18;
            this.btnAHKF12.Text = "F12";
            this.btnAHKF12.UseVisualStyleBackColor = false;
            this.btnAHKF12.Click += new System.EventHandler(this.btnAHKF12_Click);
            // 
            // KeystrokeHelpers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(381, 400);
            this.ControlBox = false;
            this.Controls.Add(this.tcAHKKeyHelpers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "KeystrokeHelpers";
            this.Text = "Keystroke Helpers";
            this.tcAHKKeyHelpers.ResumeLayout(false);
            this.tabPageAHKBasic1.ResumeLayout(false);
            this.tabPageAHKBasic1.PerformLayout();
            this.tabPageAHKBasic2.ResumeLayout(false);
            this.tabPageAHKBasic2.PerformLayout();
            this.tabPageAHKFKeys.ResumeLayout(false);
            this.tabPageAHKFKeys.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        internal System.Windows.Forms.TabControl tcAHKKeyHelpers;
        private System.Windows.Forms.TabPage tabPageAHKBasic1;
        private System.Windows.Forms.Button btnAHKCtrlDown;
        private System.Windows.Forms.Button btnAHKCtrl;
        private System.Windows.Forms.Button btnAHKLCtrl;
        private System.Windows.Forms.Button btnAHKRCtrl;
        private System.Windows.Forms.Button btnAHKAlt;
        private System.Windows.Forms.Button btnAHKLAlt;
        private System.Windows.Forms.Button btnAHKRAlt;
        private System.Windows.Forms.Button btnAHKRShift;
        private System.Windows.Forms.Button btnAHKShift;
        private System.Windows.Forms.Button btnAHKLShift;
        private System.Windows.Forms.TabPage tabPageAHKBasic2;
        private System.Windows.Forms.Button btnAHKLWin;
        private System.Windows.Forms.Button btnAHKBack;
        private System.Windows.Forms.Button btnAHKEsc;
        private System.Windows.Forms.Button btnAHKLeft;
        private System.Windows.Forms.Button btnAHKEnter;
        private System.Windows.Forms.Button btnAHKPgDn;
        private System.Windows.Forms.Button btnAHKPgUp;
        private System.Windows.Forms.Button btnAHKDel;
        private System.Windows.Forms.Button btnAHKHome;
        private System.Windows.Forms.Button btnAHKDown;
        private System.Windows.Forms.Button btnAHKTab;
        private System.Windows.Forms.Button btnAHKUp;
        private System.Windows.Forms.Button btnAHKIns;
        private System.Windows.Forms.Button btnAHKEnd;
        private System.Windows.Forms.Button btnAHKRight;
        private System.Windows.Forms.TabPage tabPageAHKFKeys;
        private System.Windows.Forms.Button btnAHKF1;
        private System.Windows.Forms.Button btnAHKF10;
        private System.Windows.Forms.Button btnAHKF13;
        private System.Windows.Forms.Button btnAHKF2;
        private System.Windows.Forms.Button btnAHKF22;
        private System.Windows.Forms.Button btnAHKF3;
        private System.Windows.Forms.Button btnAHKF14;
        private System.Windows.Forms.Button btnAHKF4;
        private System.Windows.Forms.Button btnAHKF15;
        private System.Windows.Forms.Button btnAHKF24;
        private System.Windows.Forms.Button btnAHKF5;
        private System.Windows.Forms.Button btnAHKF21;
        private System.Windows.Forms.Button btnAHKF16;
        private System.Windows.Forms.Button btnAHKF12;
        private System.Windows.Forms.Button btnAHKF6;
        private System.Windows.Forms.Button btnAHKF23;
        private System.Windows.Forms.Button btnAHKF17;
        private System.Windows.Forms.Button btnAHKF9;
        private System.Windows.Forms.Button btnAHKF7;
        private System.Windows.Forms.Button btnAHKF20;
        private System.Windows.Forms.Button btnAHKF18;
        private System.Windows.Forms.Button btnAHKF11;
        private System.Windows.Forms.Button btnAHKF8;
        private System.Windows.Forms.Button btnAHKF19;
        private System.Windows.Forms.Button btnAHKCtrlUp;
        private System.Windows.Forms.Button btnAHKLCtrlDown;
        private System.Windows.Forms.Button btnAHKLCtrlUp;
        private System.Windows.Forms.Button btnAHKRAltUp;
        private System.Windows.Forms.Button btnAHKLAltUp;
        private System.Windows.Forms.Button btnAHKAltUp;
        private System.Windows.Forms.Button btnAHKRCtrlUp;
        private System.Windows.Forms.Button btnAHKRAltDown;
        private System.Windows.Forms.Button btnAHKLAltDown;
        private System.Windows.Forms.Button btnAHKAltDown;
        private System.Windows.Forms.Button btnAHKRCtrlDown;
        private System.Windows.Forms.Button btnAHKRShiftUp;
        private System.Windows.Forms.Button btnAHKLShiftUp;
        private System.Windows.Forms.Button btnAHKShiftUp;
        private System.Windows.Forms.Button btnAHKRShiftDown;
        private System.Windows.Forms.Button btnAHKLShiftDown;
        private System.Windows.Forms.Button btnAHKShiftDown;
        private System.Windows.Forms.Button btnAHKLWinUp;
        private System.Windows.Forms.Button btnAHKLWinDown;
        private System.Windows.Forms.Button btnAHKRWinUp;
        private System.Windows.Forms.Button btnAHKRWinDown;
        private System.Windows.Forms.Button btnAHKRWin;
        private System.Windows.Forms.Button btnAHKNumLock;
        private System.Windows.Forms.Button btnAHKScrollLock;
        private System.Windows.Forms.Button btnAHKCapsLock;
        private System.Windows.Forms.Button btnAHKSpace;
    }
}
