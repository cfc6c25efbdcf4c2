namespace TouchControl
{
    partial class ButtonPacks
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblButtonPacks = new System.Windows.Forms.Label();
            this.lstAvailableButtonPacks = new System.Windows.Forms.ListBox();
            this.btnOKButtonPacks = new System.Windows.Forms.Button();
            this.btnCancelButtonPacks = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblButtonPacks
            // 
            this.lblButtonPacks.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblButtonPacks.Location = new System.Drawing.Point(12, 9);
            this.lblButtonPacks.Name = "lblButtonPacks";
            this.lblButtonPacks.Size = new System.Drawing.Size(296, 36);
            this.lblButtonPacks.TabIndex = 0;
            this.lblButtonPacks.Text = "Select the button packs to add:";
            // 
            // lstAvailableButtonPacks
            // 
            this.lstAvailableButtonPacks.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstAvailableButtonPacks.FormattingEnabled = true;
            this.lstAvailableButtonPacks.IntegralHeight = false;
            this.lstAvailableButtonPacks.Location = new System.Drawing.Point(12, 48);
            this.lstAvailableButtonPacks.Name = "lstAvailableButtonPacks";
            this.lstAvailableButtonPacks.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAvailableButtonPacks.Size = new System.Drawing.Size(296, 250);
            this.lstAvailableButtonPacks.Sorted = true;
            this.lstAvailableButtonPacks.TabIndex = 1;
            this.lstAvailableButtonPacks.SelectedIndexChanged += new System.EventHandler(this.lstAvailableButtonPacks_SelectedIndexChanged);
            // 
            // btnOKButtonPacks
            // 
            this.btnOKButtonPacks.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOKButtonPacks.Location = new System.Drawing.Point(102, 310);
            this.btnOKButtonPacks.Name = "btnOKButtonPacks";
            this.btnOKButtonPacks.Size = new System.Drawing.Size(100, 32);
            this.btnOKButtonPacks.TabIndex = 2;
            this.btnOKButtonPacks.Text = "Add";
            this.btnOKButtonPacks.UseVisualStyleBackColor = true;
            this.btnOKButtonPacks.Click += new System.EventHandler(this.btnOKButtonPacks_Click);
            // 
            // btnCancelButtonPacks
            // 
            this.btnCancelButtonPacks.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelButtonPacks.Location = new System.Drawing.Point(208, 310);
            this.btnCancelButtonPacks.Name = "btnCancelButtonPacks";
            this.btnCancelButtonPacks.Size = new System.Drawing.Size(100, 32);
            this.btnCancelButtonPacks.TabIndex = 3;
            this.btnCancelButtonPacks.Text = "Cancel";
            this.btnCancelButtonPacks.UseVisualStyleBackColor = true;
            this.btnCancelButtonPacks.Click += new System.EventHandler(this.btnCancelButtonPacks_Click);
            // 
            // ButtonPacks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 354);
            this.Controls.Add(this.btnCancelButtonPacks);
            this.Controls.Add(this.btnOKButtonPacks);
            this.Controls.Add(this.lstAvailableButtonPacks);
            this.Controls.Add(this.lblButtonPacks);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ButtonPacks";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Button Packs";
            this.Load += new System.EventHandler(this.ButtonPacks_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblButtonPacks;
        private System.Windows.Forms.ListBox lstAvailableButtonPacks;
        private System.Windows.Forms.Button btnOKButtonPacks;
        private System.Windows.Forms.Button btnCancelButtonPacks;
    }
}
