namespace TouchControl
{
    partial class LocalEcho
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
            this.txtEcho = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtEcho
            // 
            this.txtEcho.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEcho.BackColor = System.Drawing.SystemColors.Window;
            this.txtEcho.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEcho.Location = new System.Drawing.Point(0, 0);
            this.txtEcho.MaxLength = 0;
            this.txtEcho.Multiline = true;
            this.txtEcho.Name = "txtEcho";
            this.txtEcho.ReadOnly = true;
            this.txtEcho.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtEcho.Size = new System.Drawing.Size(684, 452);
            this.txtEcho.TabIndex = 0;
            this.txtEcho.WordWrap = false;
            // 
            // LocalEcho
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 452);
            this.Controls.Add(this.txtEcho);
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "LocalEcho";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TouchControl Server - Local Echo";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LocalEcho_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtEcho;
    }
}
