using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TouchControl
{
    /// <summary>
    /// The grabber's frame: a ring around the grabbed area with a caption strip on top. The
    /// window's region leaves the area itself out, so the frame never shows in a grab. Drag the
    /// ring to move it, the lower right corner to size it; double-click to start grabbing; the
    /// right button opens its menu.
    /// </summary>
    public partial class GrabberFrame : Form
    {
        private const int Border = 6;
        private const int Caption = 22;
        private const int Grip = 20;

        private readonly Grabber grabber;
        private Point dragStart;
        private Rectangle boundsAtDragStart;
        private bool dragging;
        private bool resizing;
        private int flashCount;

        [DllImport("dwmapi.dll")]
        private static extern int DwmEnableComposition(uint uCompositionAction);

        internal GrabberFrame(Grabber grabber)
        {
            this.grabber = grabber;
            InitializeComponent();
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>The part of the screen inside the ring.</summary>
        internal Rectangle GrabArea
        {
            get { return new Rectangle(Left + Border, Top + Caption, Width - 2 * Border, Height - Caption - Border); }
        }

        internal void SetGrabArea(Rectangle r)
        {
            Bounds = new Rectangle(r.X - Border, r.Y - Caption, r.Width + 2 * Border, r.Height + Caption + Border);
            // SizeChanged does not come when the size stays the same
            UpdateRegion();
        }

        // Cuts the grabbed area out of the window, leaving the ring.
        private void UpdateRegion()
        {
            Region ring = new Region(new Rectangle(0, 0, Width, Height));
            ring.Exclude(new Rectangle(Border, Caption, Width - 2 * Border, Height - Caption - Border));
            Region = ring;
        }

        /// <summary>
        /// Switches desktop composition (Aero) back on, or off while grabbing when "Disable Aero
        /// While Grabbing" is set. Only Windows has it; elsewhere this does nothing.
        /// </summary>
        internal void ControlAero(bool enable)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.OSVersion.Version.Major < 6)
            {
                return;
            }
            if (!enable && !Properties.Settings.Default.AeroDisabled)
            {
                return;
            }
            try
            {
                DwmEnableComposition(enable ? 1u : 0u);
            }
            catch
            {
            }
        }

        internal void Flash()
        {
            flashCount = 6;
            Visible = true;
            flashTimer.Start();
        }

        private void flashTimer_Tick(object sender, EventArgs e)
        {
            flashCount--;
            if (flashCount <= 0)
            {
                flashTimer.Stop();
                // ends hidden while grabbing, shown otherwise
                Visible = !grabber.grabbing;
                return;
            }
            Visible = !Visible;
        }

        private void GrabberFrame_SizeChanged(object sender, EventArgs e)
        {
            UpdateRegion();
            grabber.FrameChanged(GrabArea);
            Invalidate();
        }

        private void GrabberFrame_LocationChanged(object sender, EventArgs e)
        {
            grabber.FrameChanged(GrabArea);
        }

        private void GrabberFrame_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawString("Screen Grabber - double-click to start", Font, Brushes.White, Border, 4);
            // the sizing grip in the lower right corner
            e.Graphics.FillRectangle(Brushes.White, Width - Grip, Height - Border, Grip, Border);
            e.Graphics.FillRectangle(Brushes.White, Width - Border, Height - Grip, Border, Grip);
        }

        private void GrabberFrame_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                dragging = true;
                resizing = e.X >= Width - Grip && e.Y >= Height - Grip;
                dragStart = Cursor.Position;
                boundsAtDragStart = Bounds;
            }
        }

        private void GrabberFrame_MouseMove(object sender, MouseEventArgs e)
        {
            if (!dragging)
            {
                Cursor = (e.X >= Width - Grip && e.Y >= Height - Grip) ? Cursors.SizeNWSE : Cursors.SizeAll;
                return;
            }
            int dx = Cursor.Position.X - dragStart.X;
            int dy = Cursor.Position.Y - dragStart.Y;
            if (resizing)
            {
                Size = new Size(Math.Max(MinimumSize.Width, boundsAtDragStart.Width + dx), Math.Max(MinimumSize.Height, boundsAtDragStart.Height + dy));
            }
            else
            {
                Location = new Point(boundsAtDragStart.X + dx, boundsAtDragStart.Y + dy);
            }
        }

        private void GrabberFrame_MouseUp(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                dragging = false;
                grabber.SaveArea();
            }
        }

        private void GrabberFrame_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                grabber.StartGrabbing();
            }
        }

        private void startGrabbingMenuItem_Click(object sender, EventArgs e)
        {
            grabber.StartGrabbing();
        }

        private void closeMenuItem_Click(object sender, EventArgs e)
        {
            grabber.CloseFromFrame();
        }

        private void GrabberFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Alt+F4 puts the frame away like its Close item; the grabber keeps the window.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                grabber.CloseFromFrame();
            }
        }
    }
}
