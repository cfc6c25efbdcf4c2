namespace TouchControl
{
    partial class GrabberFrame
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
            this.components = new System.ComponentModel.Container();
            this.frameContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.startGrabbingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flashTimer = new System.Windows.Forms.Timer(this.components);
            this.frameContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // frameContextMenu
            // 
            this.frameContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startGrabbingMenuItem,
            this.closeMenuItem});
            this.frameContextMenu.Name = "frameContextMenu";
            this.frameContextMenu.Size = new System.Drawing.Size(210, 48);
            // 
            // startGrabbingMenuItem
            // 
            this.startGrabbingMenuItem.Name = "startGrabbingMenuItem";
            this.startGrabbingMenuItem.Size = new System.Drawing.Size(209, 22);
            this.startGrabbingMenuItem.Text = "Start Grabbing";
            this.startGrabbingMenuItem.Click += new System.EventHandler(this.startGrabbingMenuItem_Click);
            // 
            // closeMenuItem
            // 
            this.closeMenuItem.Name = "closeMenuItem";
            this.closeMenuItem.Size = new System.Drawing.Size(209, 22);
            this.closeMenuItem.Text = "Close";
            this.closeMenuItem.Click += new System.EventHandler(this.closeMenuItem_Click);
            // 
            // flashTimer
            // 
            this.flashTimer.Interval = 250;
            this.flashTimer.Tick += new System.EventHandler(this.flashTimer_Tick);
            // 
            // GrabberFrame
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.OrangeRed;
            this.ClientSize = new System.Drawing.Size(330, 368);
            this.ContextMenuStrip = this.frameContextMenu;
            this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(60, 60);
            this.Name = "GrabberFrame";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TouchControl Screen Grabber";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GrabberFrame_FormClosing);
            this.LocationChanged += new System.EventHandler(this.GrabberFrame_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.GrabberFrame_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GrabberFrame_Paint);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GrabberFrame_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GrabberFrame_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GrabberFrame_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GrabberFrame_MouseUp);
            this.frameContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ContextMenuStrip frameContextMenu;
        private System.Windows.Forms.ToolStripMenuItem startGrabbingMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeMenuItem;
        private System.Windows.Forms.Timer flashTimer;
    }
}
