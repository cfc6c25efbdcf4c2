using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TouchControl
{
    /// <summary>
    /// The screen grabber. Its frame marks the part of the screen that clients see through
    /// {grabimage} and /grabber; the place is kept in Settings.GrabberFrame (x, y, width,
    /// height). While the frame is shown it can be moved and sized; a double-click starts
    /// grabbing, which hides the frame (grabbing is then true). GrabImage is called from the
    /// listener threads.
    /// </summary>
    internal class Grabber
    {
        internal GrabberFrame frame;

        /// <summary>True after the user started grabbing and the frame was put away.</summary>
        internal bool grabbing;

        // The screen area clients see. Written on the UI thread, read by the listener threads.
        private Rectangle area;
        private readonly object areaLock = new object();

        // One capture at a time: Mono reaches the X display through a single connection.
        private static readonly object grabLock = new object();

        internal Grabber()
        {
            ShowGrabberFrame();
        }

        internal Rectangle Area
        {
            get
            {
                lock (areaLock)
                {
                    return area;
                }
            }
        }

        /// <summary>
        /// Returns the framed part of the screen as JPEG bytes, or an empty array when it can't
        /// be grabbed. A quality of 0 or less takes a medium quality (60).
        /// </summary>
        internal byte[] GrabImage(int quality)
        {
            try
            {
                Rectangle r = Area;
                if (r.Width <= 0 || r.Height <= 0)
                {
                    return new byte[0];
                }
                if (quality <= 0)
                {
                    quality = 60;
                }

                lock (grabLock)
                {
                    using (Bitmap bmp = new Bitmap(r.Width, r.Height))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.CopyFromScreen(r.Location, Point.Empty, r.Size);
                            if (Properties.Settings.Default.GrabberCaptureMousePointer)
                            {
                                DrawCursor(g, r.Location);
                            }
                        }

                        ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                        using (EncoderParameters ep = new EncoderParameters(1))
                        using (MemoryStream ms = new MemoryStream())
                        {
                            ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Math.Min(quality, 100));
                            bmp.Save(ms, jpeg, ep);
                            return ms.ToArray();
                        }
                    }
                }
            }
            catch
            {
                return new byte[0];
            }
        }

        /// <summary>
        /// Shows the frame again so it can be moved or sized (grabbing stops until it is started
        /// again).
        /// </summary>
        internal void ShowFrame()
        {
            if (frame == null || frame.IsDisposed || !frame.Visible)
            {
                ShowGrabberFrame();
                return;
            }
            frame.BringToFront();
            frame.Activate();
        }

        /// <summary>
        /// Opens the frame at the place kept in the settings.
        /// </summary>
        internal void ShowGrabberFrame()
        {
            if (frame == null || frame.IsDisposed)
            {
                frame = new GrabberFrame(this);
            }
            grabbing = false;
            SetArea(ReadArea());
            frame.Show();
            frame.BringToFront();
            frame.Activate();
        }

        /// <summary>
        /// Blinks the frame a few times, to show what is being grabbed.
        /// </summary>
        internal void FlashGrabber()
        {
            frame.Flash();
        }

        /// <summary>
        /// Puts the frame away and ends the grabbing mode. Clients are still served the area.
        /// </summary>
        internal void closeGrabberFrame()
        {
            grabbing = false;
            if (frame != null && !frame.IsDisposed)
            {
                frame.ControlAero(true);
                frame.Hide();
            }
        }

        // Double-click on the frame: keep its place, put it away and start grabbing.
        internal void StartGrabbing()
        {
            SaveArea();
            grabbing = true;
            frame.ControlAero(false);
            frame.Hide();
        }

        // The frame's own Close: the menu then offers Show Screen Grabber to bring it back.
        internal void CloseFromFrame()
        {
            closeGrabberFrame();
            DeviceConfig.instance.screenGrabToolStripMenuItem.Visible = false;
            DeviceConfig.instance.showScreenGrabberToolStripMenuItem.Visible = true;
        }

        // Called by the frame whenever it moves or changes size.
        internal void FrameChanged(Rectangle frameArea)
        {
            lock (areaLock)
            {
                area = frameArea;
            }
        }

        internal void SaveArea()
        {
            Rectangle r = Area;
            ArrayList al = new ArrayList();
            al.Add(r.X);
            al.Add(r.Y);
            al.Add(r.Width);
            al.Add(r.Height);
            Properties.Settings.Default.GrabberFrame = al;
            Properties.Settings.Default.Save();
        }

        private void SetArea(Rectangle r)
        {
            lock (areaLock)
            {
                area = r;
            }
            if (frame != null && !frame.IsDisposed)
            {
                frame.SetGrabArea(r);
            }
        }

        private static Rectangle ReadArea()
        {
            try
            {
                ArrayList al = Properties.Settings.Default.GrabberFrame;
                Rectangle r = new Rectangle(Convert.ToInt32(al[0]), Convert.ToInt32(al[1]), Convert.ToInt32(al[2]), Convert.ToInt32(al[3]));
                if (r.Width > 0 && r.Height > 0)
                {
                    return r;
                }
            }
            catch
            {
            }
            // the values Reset Grabber Coordinates stores
            return new Rectangle(91, 69, 318, 340);
        }

        private static void DrawCursor(Graphics g, Point origin)
        {
            Point p = Cursor.Position;
            p.Offset(-origin.X, -origin.Y);
            Cursor c = Cursors.Default;
            if (!c.Size.IsEmpty)
            {
                c.Draw(g, new Rectangle(p.X - c.HotSpot.X, p.Y - c.HotSpot.Y, c.Size.Width, c.Size.Height));
            }
            else
            {
                // Mono on X11 gives no cursor image, so an arrow is drawn in its place.
                Point[] arrow = { p, new Point(p.X, p.Y + 16), new Point(p.X + 4, p.Y + 12), new Point(p.X + 7, p.Y + 18),
                                  new Point(p.X + 9, p.Y + 17), new Point(p.X + 6, p.Y + 11), new Point(p.X + 11, p.Y + 11) };
                g.FillPolygon(Brushes.White, arrow);
                g.DrawPolygon(Pens.Black, arrow);
            }
        }
    }
}
