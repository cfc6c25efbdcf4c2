namespace TouchControl
{
    partial class Eula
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Eula));
            this.txtEula = new System.Windows.Forms.TextBox();
            this.btnAcceptEula = new System.Windows.Forms.Button();
            this.btnDeclineEula = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtEula
            // 
            this.txtEula.Location = new System.Drawing.Point(24, 25);
            this.txtEula.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.txtEula.Multiline = true;
            this.txtEula.Name = "txtEula";
            this.txtEula.ReadOnly = true;
            this.txtEula.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtEula.Size = new System.Drawing.Size(558, 377);
            this.txtEula.TabIndex = 0;
            // 
            // btnAcceptEula
            // 
            this.btnAcceptEula.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAcceptEula.Location = new System.Drawing.Point(211, 422);
            this.btnAcceptEula.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.btnAcceptEula.Name = "btnAcceptEula";
            this.btnAcceptEula.Size = new System.Drawing.Size(184, 69);
            this.btnAcceptEula.TabIndex = 1;
            this.btnAcceptEula.Text = "OK";
            this.btnAcceptEula.UseVisualStyleBackColor = true;
            this.btnAcceptEula.Click += new System.EventHandler(this.btnAcceptEula_Click);
            // 
            // btnDeclineEula
            // 
            this.btnDeclineEula.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDeclineEula.Location = new System.Drawing.Point(302, 422);
            this.btnDeclineEula.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.btnDeclineEula.Name = "btnDeclineEula";
            this.btnDeclineEula.Size = new System.Drawing.Size(184, 69);
            this.btnDeclineEula.TabIndex = 1;
            this.btnDeclineEula.Text = "Decline";
            this.btnDeclineEula.UseVisualStyleBackColor = true;
            this.btnDeclineEula.Visible = false;
            this.btnDeclineEula.Click += new System.EventHandler(this.btnDeclineEula_Click);
            // 
            // Eula
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(607, 503);
            this.ControlBox = false;
            this.Controls.Add(this.btnAcceptEula);
            this.Controls.Add(this.btnDeclineEula);
            this.Controls.Add(this.txtEula);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.Name = "Eula";
            this.Text = "TouchControl Server";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtEula;
        private System.Windows.Forms.Button btnAcceptEula;
        private System.Windows.Forms.Button btnDeclineEula;
    }
}
