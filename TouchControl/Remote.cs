using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;


namespace TouchControl
{
    
    /// <summary>
    /// Summary description for Remote.
    /// </summary>
    public class Remote : System.Windows.Forms.Form
    {
        /// <summary>
        /// Pixels of exactly this colour become see-through and pass clicks to whatever is behind
        /// the window, because the form uses it as both TransparencyKey and BackColor. Any
        /// background image or button image containing this exact colour shows holes there.
        /// </summary>
        private static Color transKey = Color.FromArgb(0,0,10);
        /// <summary>
        /// Background colour given to the server panel each time setProxyServer opens it, replacing
        /// the white set in the designer code.
        /// </summary>
        private static Color TouchControlLight = Color.FromArgb(183,182,156);
        /// <summary>
        /// Panel that holds the current page's RemoteImageButton controls under the navigation bar.
        /// LoadRemote empties, fills and sizes it, the zoom handlers scale it, and reply handling
        /// and findButton search its top-level Controls for buttons by name.
        /// </summary>
        private System.Windows.Forms.Panel RemoteLayout;
        /// <summary>
        /// Lists every page as 'Location - Activity'. Its selection change loads a page unless the
        /// clicking flag is set, and the click handlers write currentRemote back into it after each
        /// command, so it ends on whatever page currentRemote names.
        /// </summary>
        private System.Windows.Forms.ComboBox cbRemotes;
        /// <summary>
        /// Drag handle at the left end of the bar. A left drag moves the whole form, a right click
        /// opens the settings menu, and its Visible value decides in which direction Ctrl+H toggles
        /// the four bar parts.
        /// </summary>
        private System.Windows.Forms.Panel Mover;
        /// <summary>
        /// Close label at the right end of the bar. Its click runs X_Click, which releases the
        /// sockets and the server connection and then hides the form instead of closing it.
        /// </summary>
        private System.Windows.Forms.Label lblX;
        /// <summary>
        /// Bar along the top that holds Mover, cbRemotes, lblMin and lblX. Its width is set to the
        /// layout width after every load and every zoom step, and its background uses the
        /// transparency colour so only its child controls are visible.
        /// </summary>
        private System.Windows.Forms.Panel pnlNav;
        /// <summary>
        /// Server settings panel, hidden until setProxyServer opens it from the menu. While it is
        /// open the bar and the layout are disabled, and Save or Cancel enable them again.
        /// </summary>
        private System.Windows.Forms.Panel pnlProxy;
        /// <summary>
        /// Host for the remote server. openProxySocket first tries the text as an IP address and,
        /// when that fails, as a host name.
        /// </summary>
        private System.Windows.Forms.TextBox txtProxyHost;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Port for the remote server. btnSaveProxy_Click converts the text with Convert.ToInt32
        /// both to connect and to save, so text that is not a whole number ends in that handler's
        /// error message and the panel stays open.
        /// </summary>
        private System.Windows.Forms.TextBox txtProxyPort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSaveProxy;
        private System.Windows.Forms.Button btnCancelProxy;
        /// <summary>
        /// Saved as UsePCRemoteServer when Save is pressed. Only while it is checked does Save
        /// require host and port and try to connect; unchecked, Save just stores the flag.
        /// </summary>
        private System.Windows.Forms.CheckBox cbEnableRmoteProxy;
        /// <summary>
        /// Minimise label just left of lblX; its click runs Min_Click, which in tray mode also
        /// hides the window.
        /// </summary>
        private System.Windows.Forms.Label lblMin;
        /// <summary>
        /// Tray icon, visible only when DeviceConfig.instance.isMinTray is set. LoadRemote puts the
        /// current page name in its tooltip text, and Remote_Closing and X_Click hide it with the
        /// window.
        /// </summary>
        private System.Windows.Forms.NotifyIcon remoteNotifyIcon;
        /// <summary>
        /// Tray menu with Show and Close, attached to the tray icon in the designer code.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip trayContextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem trayRestoreMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem trayExitMenuItem1;
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// This form's own parser. LoadRemote sets its LocationName and ActivityName for each page,
        /// so calls that take no page arguments, such as XmlGetActivityBackground and
        /// XmlSetActivityZoom, refer to the page being shown.
        /// </summary>
        private XmlParser xmlParser;
        /// <summary>
        /// Combo item text. It first holds the page requested through the constructor, and
        /// afterwards the page the click handlers write back into the combo once a command has
        /// finished.
        /// </summary>
        private string currentRemote;
        /// <summary>
        /// Combo item of the page that was showing before the last selection change, or the page an
        /// auto-exec link moved to. Link targets of [go back] resolve to it.
        /// </summary>
        private string lastRemote;
        /// <summary>
        /// Factor that returns the layout from its current zoom to the unzoomed height. It is 1 at
        /// 100% on a freshly loaded page.
        /// </summary>
        private float resize = 1;
        /// <summary>
        /// Mirrored into TopMost and into the menu check mark by setOnTop. It lives only in this
        /// field and is not written to the settings, so every new Remote starts without it.
        /// </summary>
        private bool alwaysOnTop;
        /// <summary>
        /// topItem, hideItem, navItem, both hide sub-items, zoomItem and proxyItem are created anew
        /// on each right-click in Mover_MouseClick, so the handlers that change them always act on
        /// the menu most recently built.
        /// </summary>
        private ToolStripMenuItem topItem;
        private ToolStripMenuItem hideItem;
        private ToolStripMenuItem navItem;
        private ToolStripMenuItem hideWithMouseItem;
        private ToolStripMenuItem hideWithKeyItem;
        private ToolStripMenuItem zoomItem;
        /// <summary>
        /// zoomInItem and zoomOutItem step the zoom by 10; the five items after them set fixed
        /// presets and carry the check mark for the current zoom. All seven are created once in
        /// init and reused in every menu.
        /// </summary>
        private ToolStripMenuItem zoomInItem;
        private ToolStripMenuItem zoomOutItem;
        private ToolStripMenuItem zoom50Item;
        private ToolStripMenuItem zoom75Item;
        private ToolStripMenuItem zoom100Item;
        private ToolStripMenuItem zoom125Item;
        private ToolStripMenuItem zoom150Item;
        /// <summary>
        /// Opens the server panel through setProxyServer; its check mark shows UsePCRemoteServer as
        /// saved.
        /// </summary>
        private ToolStripMenuItem proxyItem;
        /// <summary>
        /// Zoom in percent: 100 is unscaled, and presets are 50, 75, 100, 125 and 150.
        /// </summary>
        private float zoom;
        /// <summary>
        /// Set by a right-click on the Mover just before the menu opens, read once by
        /// Mover_MouseLeave and cleared there.
        /// </summary>
        private bool moverRightClick;
        /// <summary>
        /// On-screen keyboard process started by the first click of a button whose LinkActivity is
        /// 'openkeyboard'.
        /// </summary>
        private System.Diagnostics.Process kb;
        /// <summary>
        /// Start settings for that keyboard, built on first use and kept for any later start.
        /// </summary>
        private System.Diagnostics.ProcessStartInfo kbi;
        /// <summary>
        /// Process id of the started keyboard. It is zero until the first start, and zero is the
        /// only value that lets clickThatButton start it.
        /// </summary>
        private System.Int32 kbproc;
        /// <summary>
        /// Last button in row order flagged auto-exec on the page being loaded. LoadRemote runs it
        /// once the page has been painted, and clickThatButton clears the field at the start of
        /// every command, so it fires at most once per load.
        /// </summary>
        private RemoteImageButton autoExecButton;
        /// <summary>
        /// Last button in row order flagged auto-exit on the current page. The next selection
        /// change runs it while it is still on the layout and then clears the field.
        /// </summary>
        private RemoteImageButton autoExitButton;
        /// <summary>
        /// While true, a combo selection change only records currentRemote and does not load the
        /// page.
        /// </summary>
        private bool clicking;
        /// <summary>
        /// Set on mouse-down of a hold-to-repeat button and cleared on mouse-up or when a command
        /// fails. The repeat loop runs while it is true.
        /// </summary>
        private bool buttonDown;
        /// <summary>
        /// Layout height at 100% for the current page, recorded in LoadRemote before the stored
        /// zoom is applied.
        /// </summary>
        private float originalHeight;
        /// <summary>
        /// Background of the page shown last, used to detect a page switch that keeps the same
        /// background.
        /// </summary>
        private string lastBg = "";
        /// <summary>
        /// Checked after svc.rsockDict when the event branch of clickThatButton looks up a TCP
        /// socket by 'host:port'.
        /// </summary>
        private System.Collections.Specialized.ListDictionary egDict;
        /// <summary>
        /// The same fallback lookup for the gc branch of clickThatButton.
        /// </summary>
        private System.Collections.Specialized.ListDictionary gcDict;
        private System.Collections.Specialized.ListDictionary httpDict;
        /// <summary>
        /// The same fallback lookup for the trans branch of clickThatButton.
        /// </summary>
        private System.Collections.Specialized.ListDictionary transDict;
        /// <summary>
        /// Connection to the remote server made by openProxySocket. When UsePCRemoteServer is on,
        /// the irc2, mac, ir, cmd and ahk branches of clickThatButton write a line to it instead of
        /// running the command on this machine.
        /// </summary>
        private TcpClient tcpClient;
        private NetworkStream proxyStream;
        /// <summary>
        /// Buffered writer over proxyStream. Every send writes one line of the form
        /// type:version:code and flushes it at once.
        /// </summary>
        private StreamWriter proxyWriter;
        private StreamReader proxyReader;
        /// <summary>
        /// Normal image of the button last pressed through a mouse-down handler while an alternate
        /// image replaced it. The mouse-up handlers put it back when it is not null.
        /// </summary>
        private Image saveUpImage;
        /// <summary>
        /// True when a mouse-down handler borrowed the button's current image as RotateImage for a
        /// ^auto^ press, so that mouse-up clears RotateImage again.
        /// </summary>
        private bool rotateUpImage;
        /// <summary>
        /// zoom divided by 100. Example: 125 gives 1.25.
        /// </summary>
        internal float scaleFactor;
        /// <summary>
        /// Last Remote constructed, assigned after init has run.
        /// </summary>
        internal static Remote instance;
        /// <summary>
        /// True for the duration of one LoadRemote call when the new background equals the previous
        /// one; the end of the row loop resets it.
        /// </summary>
        private bool isBackgroundLink;
        /// <summary>
        /// Created on first use by any command path, and dropped with its pooled sockets when the
        /// form closes or is hidden with X.
        /// </summary>
        private Service svc;
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Opens with the first activity in the list.
        /// </summary>
        public Remote()
        {
            // An empty name tells Remote_Load to stay on the first activity instead of selecting a
            // requested one.
            init("");
            // Assigned only after init returns, so anything that reads Remote.instance during init
            // still gets the previous form, if there was one.
            Remote.instance = this;
        }
        
        /// <summary>
        /// theCurrentRemote is a combo item in 'Location - Activity' form, selected after the first
        /// item has loaded.
        /// </summary>
        public Remote(string theCurrentRemote)
        {
            // The requested item is kept in currentRemote and selected only in Remote_Load, after
            // the first item of the list has loaded.
            init(theCurrentRemote);
            Remote.instance = this;
        }

        /// <summary>
        /// Shared setup for both constructors. It reads the configuration from
        /// Properties.Settings.Default.ConfigDataPath and uses DeviceConfig.instance, so that
        /// instance must exist before a Remote is created.
        /// </summary>
        private void init(string theCurrentRemote)
        {
            // Must come first: the lines below use pnlNav, cbRemotes and remoteNotifyIcon, which
            // InitializeComponent creates.
            InitializeComponent();

            // The constructor makes its parser XmlParser.instance; the main window's stays it.
            XmlParser mainParser = XmlParser.instance;
            xmlParser = new XmlParser(Properties.Settings.Default.ConfigDataPath);
            XmlParser.instance = mainParser ?? xmlParser;
            // Read by Remote_Load, where an empty string means no page was requested.
            currentRemote = theCurrentRemote;

            // Form and bar use the transparency colour, so only the layout and the visible bar
            // parts are drawn.
            this.TransparencyKey = transKey;
            this.BackColor = transKey;
            pnlNav.BackColor = transKey;

            // Starts at 100 to match the checked 100% item. LoadRemote replaces it through zoomTo
            // with the activity's stored zoom.
            zoom = 100;

            // The zoom items are created once and reused, because the right-click menu is rebuilt
            // on every click. Keeping these instances keeps their check marks between menus.
            if (zoomInItem == null)
            {
                // The item text shows the shortcut only as a hint; the keys themselves are handled
                // in Remote_KeyDown.
                zoomInItem = new ToolStripMenuItem("Zoom In               Ctrl +", null, new EventHandler(zoomIn));
            }
            if (zoomOutItem == null)
            {
                zoomOutItem = new ToolStripMenuItem("Zoom Out            Ctrl -", null, new EventHandler(zoomOut));
            }
            if (zoom50Item == null)
            {
                zoom50Item = new ToolStripMenuItem("50%", null, new EventHandler(this.zoom50));
            }
            if (zoom75Item == null)
            {
                zoom75Item = new ToolStripMenuItem("75%", null, new EventHandler(this.zoom75));
            }
            if (zoom100Item == null)
            {
                zoom100Item = new ToolStripMenuItem("100%", null, new EventHandler(this.zoom100));
                // Checked from the start to match zoom = 100 set above; the other four presets
                // start unchecked.
                zoom100Item.Checked = true;
            }
            if (zoom125Item == null)
            {
                zoom125Item = new ToolStripMenuItem("125%", null, new EventHandler(this.zoom125));
            }
            if (zoom150Item == null)
            {
                zoom150Item = new ToolStripMenuItem("150%", null, new EventHandler(this.zoom150));
            }

            // Zoom and hide keys are hooked on the combo as well as the form, because the combo
            // can hold focus.
            this.cbRemotes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Remote_KeyDown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Remote_KeyDown);

            // Socket pools by 'host:port', read as fallbacks in clickThatButton.
            egDict = new System.Collections.Specialized.ListDictionary();
            gcDict = new System.Collections.Specialized.ListDictionary();
            httpDict = new System.Collections.Specialized.ListDictionary();
            transDict = new System.Collections.Specialized.ListDictionary();

            // In tray mode the window is reached through the tray icon instead of the taskbar.
            remoteNotifyIcon.Visible = DeviceConfig.instance.isMinTray;
            this.ShowInTaskbar = !DeviceConfig.instance.isMinTray;

        }

        /// <summary>
        /// Paints the bar in the transparency colour, so its background is see-through wherever no
        /// control covers it. The bar sits at (0,0), so its Bounds match its own client area.
        /// </summary>
        private void pnlNav_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Brush b = new SolidBrush(Remote.transKey);
            g.FillRectangle(b, this.pnlNav.Bounds);
        }

        /// <summary>
        /// Ctrl with the '=' / '+' key (Oemplus) zooms in and Ctrl with '-' zooms out. Ctrl+H
        /// toggles the bar only in auto-hide key mode.
        /// </summary>
        private void Remote_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only Ctrl combinations are handled. The three key tests are separate ifs, and each
            // needs its own key code, so one key press triggers at most one of them.
            if (e.Control)
            {
                // Keys.Oemplus is the key carrying '=' and '+' on the main keyboard. The plus key
                // of the numeric keypad has a different key code and is not handled here.
                if (e.KeyCode == Keys.Oemplus)
                {
                    this.zoomIn(null, null);
                }
                if (e.KeyCode == Keys.OemMinus)
                {
                    this.zoomOut(null, null);
                }
                // Ctrl+H is ignored unless auto-hide is on and key mode is chosen, so in
                // mouse-hover mode the bar cannot be toggled from the keyboard.
                if (e.KeyCode == Keys.H && Properties.Settings.Default.AutoHideRemoteNav && Properties.Settings.Default.KeyHideRemoteNav)
                {
                    this.showHideNav();
                }
            }
        }

        private void Remote_Shown(object sender, System.EventArgs e)
        {
            this.Mover.Focus();
        }
        
        /// <summary>
        /// Order matters here: the server connection opens before the first item is selected,
        /// because selecting loads the page and may run its auto-exec button.
        /// </summary>
        private void Remote_Load(object sender, System.EventArgs e)
        {
            // Closing is hooked here, not in the designer code.
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Remote_Closing);
            // Wired during Load, which runs before the form is first shown, so Remote_Shown still
            // fires for that first showing.
            this.Shown += new System.EventHandler(this.Remote_Shown);

            // No right-click has happened yet, so the first time the pointer leaves the Mover it
            // may hide the bar.
            moverRightClick = false;

            // The combo lists activities as 'Location - Activity', the form the selection handler
            // splits on.
            foreach (string s in xmlParser.XmlGetAllSortedActivitiesAndLocations(false, false))
            {
                // Added in the order XmlGetAllSortedActivitiesAndLocations returns, so index 0
                // below is the first entry of that sorted list.
                cbRemotes.Items.Add(s);
            }

            // The connection is opened before the first page loads, so an auto-exec button on that
            // page that uses the remote server finds the connection already open.
            if (Properties.Settings.Default.UsePCRemoteServer)
            {
                this.openProxySocket(Properties.Settings.Default.PCRemoteHost, Properties.Settings.Default.PCRemotePort);
            }

            // Selecting index 0 loads the first page and requires at least one activity; an empty
            // list throws here.
            cbRemotes.SelectedIndex = 0;

            // These three handlers are wired once here, after the first page has been selected, so
            // they do not apply while that first page loads.
            Mover.MouseClick += new MouseEventHandler(Mover_MouseClick);
            cbRemotes.MouseClick += new MouseEventHandler(cbRemotes_MouseClick);
            Mover.MouseMove += new MouseEventHandler(Mover_MouseMove);

            // The menu items are still null at this point, so these calls return without changing
            // anything. The block below does the mouse-hover wiring.
            if (Properties.Settings.Default.AutoHideRemoteNav)
            {
                if (Properties.Settings.Default.MouseHideRemoteNav)
                {
                    this.setMouseHideNav(null, null);
                }
                else if (Properties.Settings.Default.KeyHideRemoteNav)
                {
                    this.setKeyHideNav(null, null);
                }
            }

            // Mouse-hover mode: entering the bar shows it, and leaving any of its parts hides it
            // again.
            if (Properties.Settings.Default.AutoHideRemoteNav && Properties.Settings.Default.MouseHideRemoteNav)
            {
                pnlNav.MouseEnter += new EventHandler(pnlNav_MouseEnter);
                Mover.MouseLeave += new EventHandler(Mover_MouseLeave);
                cbRemotes.MouseLeave += new EventHandler(cbRemotes_MouseLeave);
                lblX.MouseLeave += new EventHandler(lblX_MouseLeave);
                lblMin.MouseLeave += new EventHandler(lblMin_MouseLeave);
            }

            // A requested start page replaces the first one. The first page is therefore loaded
            // before it, and its auto-exec and auto-exit buttons run.
            if (currentRemote != "")
            {
                this.cbRemotes.SelectedItem = currentRemote;
            }

            // In auto-hide mode the bar starts hidden, and only the transparent bar area remains.
            if (Properties.Settings.Default.AutoHideRemoteNav)
            {
                Mover.Visible = false;
                cbRemotes.Visible = false;
                lblX.Visible = false;
                lblMin.Visible = false;
            }

            // lblX sits at the right edge, lblMin to its left, and the combo takes the rest after
            // the Mover. Example: a 345 px wide bar with 18 px labels and a 26 px Mover gives lblX
            // at 327, lblMin at 309 and a 283 px combo.
            lblX.Left = pnlNav.Width - lblX.Width;
            lblMin.Left = (pnlNav.Width - lblX.Width) - lblMin.Width;
            cbRemotes.Width = RemoteLayout.Width - lblX.Width - lblMin.Width - Mover.Width;
            // The bar takes the combo's height, which comes from the combo's font; LoadRemote and
            // the zoom handlers place the layout directly under that height.
            pnlNav.Height = cbRemotes.Height;

            // The Mover and the labels are 2 px taller than the bar and start 1 px above it, so
            // they overlap its top and bottom edges by 1 px each.
            Mover.Height = pnlNav.Height + 2;
            lblMin.Height = pnlNav.Height + 2;
            lblX.Height = pnlNav.Height + 2;
            cbRemotes.Top = 0;
            Mover.Top = -1;
            lblMin.Top = -1;
            lblX.Top = -1;
        }

        /// <summary>
        /// Closes every pooled socket, or the single rsock when the pool is empty, and then the
        /// server connection. Socket errors are ignored so the form still closes.
        /// </summary>
        private void Remote_Closing(object sender, CancelEventArgs e)
        {
            // close socket connections if pushthrough is on
            try
            {
                // svc is null if no command has run since the form opened or since the last X
                // click; then only the server connection is closed.
                if (svc != null)
                {
                    if (svc.rsockDict.Count > 0)
                    {
                        // Each pooled socket is closed before the pool reference is dropped; the
                        // single rsock is closed only when the pool is empty.
                        foreach (RemoteSocket r in svc.rsockDict.Values)
                        {
                            r.CloseSocket();
                        }
                        svc.rsockDict = null;
                    }
                    else if (svc.rsock != null)
                    {
                        svc.rsock.CloseSocket();
                        svc.rsock = null;
                    }
                    // Dropping svc means any later command builds a new Service with an empty
                    // socket pool.
                    svc = null;
                }
            }
            catch { }

            // close socket to remote server
            if (tcpClient != null && tcpClient.Connected)
            {
                tcpClient.Close();
                tcpClient = null;
            }

            // The tray icon is hidden as the form closes, so it does not stay in the notification
            // area.
            remoteNotifyIcon.Visible = false;
        }

        /// <summary>
        /// Closes the server connection also when the window handle goes away without Closing.
        /// </summary>
        private void Remote_HandleDestroyed(object sender, System.EventArgs e)
        {
            // close socket to remote server
            if (tcpClient != null && tcpClient.Connected)
            {
                tcpClient.Close();
                tcpClient = null;
            }
        }

		/// <summary>
		/// Clicking the combo shows the whole bar, even in auto-hide mode.
		/// </summary>
		private void cbRemotes_MouseClick(object sender, MouseEventArgs e)
		{
            Mover.Visible = true;
            cbRemotes.Visible = true;
            lblX.Visible = true;
            lblMin.Visible = true;
        }

        /// <summary>
        /// Dragging the Mover keeps its centre under the cursor. Example: a 26x26 Mover and the
        /// cursor at (500,300) put the form at (487,287).
        /// </summary>
        private void Mover_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a left-button drag moves the form; a right press is left to Mover_MouseClick,
            // which opens the menu.
            if (e.Button == MouseButtons.Left)
            {
                // MousePosition is in screen coordinates, the same space as a top-level form's
                // Location, so no conversion is needed.
                Point p = Control.MousePosition;

                this.Location = new Point(p.X - Mover.Width / 2, p.Y - Mover.Height / 2);
            }
        }

        /// <summary>
        /// Mouse-hover mode: the bar reappears when the pointer enters its area.
        /// </summary>
        private void pnlNav_MouseEnter(object sender, EventArgs e)
        {
            // Acts only while the bar is hidden, so moving the pointer within the visible bar does
            // not reassign visibility.
            if (!Mover.Visible)
            {
                Mover.Visible = true;
                cbRemotes.Visible = true;
                lblX.Visible = true;
                lblMin.Visible = true;
            }
        }
        
        private void pnlNav_MouseLeave(object sender, EventArgs e)
        {
            // Hides the bar parts only when auto-hide is on and mouse-hover mode is chosen.
            if (Properties.Settings.Default.AutoHideRemoteNav && Properties.Settings.Default.MouseHideRemoteNav)
            {
                Mover.Visible = false;
                cbRemotes.Visible = false;
                lblX.Visible = false;
                lblMin.Visible = false;
            }
        }

        /// <summary>
        /// The move into the right-click menu also counts as leaving the Mover. moverRightClick
        /// suppresses that single hide, and the flag is cleared afterwards.
        /// </summary>
        private void Mover_MouseLeave(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.AutoHideRemoteNav && !moverRightClick)
            {
                Mover.Visible = false;
                cbRemotes.Visible = false;
                lblX.Visible = false;
                lblMin.Visible = false;
            }
            moverRightClick = false;
        }

        private void cbRemotes_MouseLeave(object sender, EventArgs e)
        {
            // Only the auto-hide flag is tested here. Whether hover hiding is active depends on
            // whether this handler is subscribed, which Remote_Load, setMouseHideNav and
            // setKeyHideNav change.
            if (Properties.Settings.Default.AutoHideRemoteNav)
            {
                Mover.Visible = false;
                cbRemotes.Visible = false;
                lblX.Visible = false;
                lblMin.Visible = false;
            }
        }

        private void lblX_MouseLeave(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.AutoHideRemoteNav)
            {
                Mover.Visible = false;
                cbRemotes.Visible = false;
                lblX.Visible = false;
                lblMin.Visible = false;
            }
        }

        private void lblMin_MouseLeave(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.AutoHideRemoteNav)
            {
                Mover.Visible = false;
                cbRemotes.Visible = false;
                lblX.Visible = false;
                lblMin.Visible = false;
            }
        }

        /// <summary>
        /// The menu is rebuilt on each right-click so its check marks reflect the current settings.
        /// The zoom items are the shared instances created in init.
        /// </summary>
        private void Mover_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the right button opens the menu; left presses on the Mover are handled by
            // Mover_MouseMove for dragging.
            if (e.Button == MouseButtons.Right)
            {
                moverRightClick = true;

                // A fresh strip for every right-click. The items are added to it below and it is
                // shown at the cursor.
                ContextMenuStrip cmsMover = new ContextMenuStrip();

                topItem = new ToolStripMenuItem("Always on top", null, new EventHandler(this.setOnTop));
                // Reflects alwaysOnTop, which setOnTop toggles when this item is chosen.
                topItem.Checked = alwaysOnTop;

                hideItem = new ToolStripMenuItem("Hide", null, new EventHandler(this.setHideNav));
                // The hide item and its two sub-items are read from the saved settings each time,
                // so the menu matches what setHideNav, setMouseHideNav and setKeyHideNav last
                // stored.
                hideItem.Checked = Properties.Settings.Default.AutoHideRemoteNav;
                hideWithMouseItem = new ToolStripMenuItem(@". . . Mouse hover", null, new EventHandler(setMouseHideNav));
                hideWithMouseItem.Checked = Properties.Settings.Default.AutoHideRemoteNav && Properties.Settings.Default.MouseHideRemoteNav;
                // The two sub-modes can only be chosen while auto-hide is on; with auto-hide off
                // they are shown greyed out.
                hideWithMouseItem.Enabled = Properties.Settings.Default.AutoHideRemoteNav;
                hideWithKeyItem = new ToolStripMenuItem(@". . . Toggle (Ctrl+h)", null, new EventHandler(setKeyHideNav));
                hideWithKeyItem.Checked = Properties.Settings.Default.AutoHideRemoteNav && Properties.Settings.Default.KeyHideRemoteNav;
                hideWithKeyItem.Enabled = Properties.Settings.Default.AutoHideRemoteNav;
                // Groups the hide item and its two sub-items as the drop-down of 'Navigation bar'.
                navItem = new ToolStripMenuItem("Navigation bar", null, hideItem, hideWithMouseItem, hideWithKeyItem);
                // Mono leaves the shared items in the last menu's Zoom too, and then shows them in neither.
                if (zoomItem != null)
                {
                    zoomItem.DropDownItems.Clear();
                }
                // The seven zoom entries created in init are reused here, so their check marks
                // carry over from the last zoom change instead of being rebuilt.
                zoomItem = new ToolStripMenuItem("Zoom", null, zoomInItem, zoomOutItem, zoom50Item, zoom75Item, zoom100Item, zoom125Item, zoom150Item);

                proxyItem = new ToolStripMenuItem("Use Remote Server", null, new EventHandler(this.setProxyServer));
                // Checked while the remote server is in use, as saved in the settings.
                proxyItem.Checked = Properties.Settings.Default.UsePCRemoteServer;

                cmsMover.Items.Add(topItem);
                cmsMover.Items.Add(navItem);
                cmsMover.Items.Add(zoomItem);
                cmsMover.Items.Add(proxyItem);
                // Shown where the right-click happened.
                cmsMover.Show(Cursor.Position, ToolStripDropDownDirection.Default);
                // In auto-hide mode, closing the menu hides the bar again, because the pointer may
                // never re-enter it to trigger a leave.
                cmsMover.Closed += new ToolStripDropDownClosedEventHandler(moverContextStrip_Closed);
            }
        }

        void moverContextStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Runs on every close of the menu, whether an item was chosen or the menu was
            // dismissed.
            if (Properties.Settings.Default.AutoHideRemoteNav)
            {
                Mover.Visible = false;
                cbRemotes.Visible = false;
                lblX.Visible = false;
                lblMin.Visible = false;
            }
        }

        private void setOnTop(object sender, EventArgs e)
        {
            // Flips the state, applies it to the window and mirrors it in the menu item that was
            // clicked.
            alwaysOnTop = !alwaysOnTop;
            this.TopMost = alwaysOnTop;
            topItem.Checked = alwaysOnTop;
            // After the choice the bar hides again in auto-hide mode, since the pointer may be
            // outside it.
            if (Properties.Settings.Default.AutoHideRemoteNav)
            {
                Mover.Visible = false;
                cbRemotes.Visible = false;
                lblX.Visible = false;
                lblMin.Visible = false;
            }
        }

        /// <summary>
        /// Acts only when mouse mode is not already checked, so choosing it again does not
        /// subscribe the handlers a second time. It is a no-op until the right-click menu has been
        /// built once.
        /// </summary>
        private void setMouseHideNav(object sender, EventArgs e)
        {
            if (hideWithMouseItem != null && !hideWithMouseItem.Checked)
            {
                // Mouse mode and key mode are saved as two exclusive flags: choosing one turns the
                // other off.
                Properties.Settings.Default.MouseHideRemoteNav = true;
                Properties.Settings.Default.KeyHideRemoteNav = false;
                // write this setting to persistent storage
                Properties.Settings.Default.Save();

                // From now on, entering the bar shows it and leaving any of its four parts hides
                // it.
                pnlNav.MouseEnter += new EventHandler(pnlNav_MouseEnter);
                Mover.MouseLeave += new EventHandler(Mover_MouseLeave);
                cbRemotes.MouseLeave += new EventHandler(cbRemotes_MouseLeave);
                lblX.MouseLeave += new EventHandler(lblX_MouseLeave);
                lblMin.MouseLeave += new EventHandler(lblMin_MouseLeave);

                // The check marks change on the menu currently built; the next right-click
                // rebuilds them from the saved settings.
                hideWithKeyItem.Checked = false;
                hideWithMouseItem.Checked = true;
            }
        }

        private void setKeyHideNav(object sender, EventArgs e)
        {
            // Acts only when key mode is not already checked, so choosing it again does nothing.
            if (hideWithKeyItem != null && !hideWithKeyItem.Checked)
            {
                Properties.Settings.Default.MouseHideRemoteNav = false;
                Properties.Settings.Default.KeyHideRemoteNav = true;
                // write this setting to persistent storage
                Properties.Settings.Default.Save();
                hideWithKeyItem.Checked = true;
                hideWithMouseItem.Checked = false;

                // Delegates compare by target and method, so -= with a new delegate removes the
                // handler added earlier with +=.
                pnlNav.MouseEnter -= new EventHandler(pnlNav_MouseEnter);
                Mover.MouseLeave -= new EventHandler(Mover_MouseLeave);
                cbRemotes.MouseLeave -= new EventHandler(cbRemotes_MouseLeave);
                lblX.MouseLeave -= new EventHandler(lblX_MouseLeave);
                lblMin.MouseLeave -= new EventHandler(lblMin_MouseLeave);
            }
        }

        /// <summary>
        /// Toggles auto-hide and saves it. Both sub-modes start unchecked. If neither mode is saved
        /// yet, mouse mode is chosen as the default.
        /// </summary>
        private void setHideNav(object sender, EventArgs e)
        {
            // Flips auto-hide and saves it. The two sub-mode flags in the settings are not changed
            // by this toggle.
            Properties.Settings.Default.AutoHideRemoteNav = !Properties.Settings.Default.AutoHideRemoteNav;
            // write this setting to persistent storage
            Properties.Settings.Default.Save();
            hideItem.Checked = Properties.Settings.Default.AutoHideRemoteNav;
            // With auto-hide off all four bar parts are shown; with it on they are hidden
            // immediately.
            Mover.Visible = !Properties.Settings.Default.AutoHideRemoteNav;
            cbRemotes.Visible = !Properties.Settings.Default.AutoHideRemoteNav;
            lblX.Visible = !Properties.Settings.Default.AutoHideRemoteNav;
            lblMin.Visible = !Properties.Settings.Default.AutoHideRemoteNav;
            // Both branches clear the sub-mode check marks; only whether the sub-items can be
            // chosen differs.
            if (Properties.Settings.Default.AutoHideRemoteNav)
            {
                hideWithMouseItem.Checked = false;
                hideWithKeyItem.Checked = false;
                hideWithMouseItem.Enabled = true;
                hideWithKeyItem.Enabled = true;
            }
            else
            {
                hideWithMouseItem.Checked = false;
                hideWithKeyItem.Checked = false;
                hideWithMouseItem.Enabled = false;
                hideWithKeyItem.Enabled = false;
            }
            // When either mode is already saved, that saved value is kept and nothing is called.
            // Otherwise mouse mode becomes the default, which sets its check mark and subscribes
            // the hover handlers.
            if (!Properties.Settings.Default.MouseHideRemoteNav && !Properties.Settings.Default.KeyHideRemoteNav)
            {
                this.setMouseHideNav(null, null);
            }
        }

        /// <summary>
        /// Ctrl+H toggles all four bar parts together, keyed on the Mover's visibility.
        /// </summary>
        private void showHideNav()
        {
            // A hidden Mover means the whole bar is shown; a visible one means all four parts are
            // hidden.
            if (!Mover.Visible)
            {
                Mover.Visible = true;
                cbRemotes.Visible = true;
                lblX.Visible = true;
                lblMin.Visible = true;
            }
            else
            {
                Mover.Visible = false;
                cbRemotes.Visible = false;
                lblX.Visible = false;
                lblMin.Visible = false;
            }
        }

        /// <summary>
        /// Opens the server panel. The fields are filled from settings only while they are empty,
        /// so text typed earlier is kept. The bar and the layout are disabled while the panel is
        /// shown.
        /// </summary>
        private void setProxyServer(object sender, EventArgs e)
        {
            try
            {
                if (txtProxyHost.Text == "" && Properties.Settings.Default.PCRemoteHost != null)
                {
                    txtProxyHost.Text = Properties.Settings.Default.PCRemoteHost;
                }
                // A port of 0 in the settings counts as none saved, so the field stays empty.
                if (txtProxyPort.Text == "" && Properties.Settings.Default.PCRemotePort != 0)
                {
                    txtProxyPort.Text = Properties.Settings.Default.PCRemotePort.ToString();
                }
            }
            catch { }
            
            // The designer's white is replaced by this colour each time the panel opens.
            pnlProxy.BackColor = Remote.TouchControlLight;

            // The check box shows the saved flag, so an earlier change that was cancelled is not
            // kept.
            this.cbEnableRmoteProxy.Checked = Properties.Settings.Default.UsePCRemoteServer;

            // The bar is shown even in auto-hide mode while the panel is open; Save and Cancel
            // hide it again in that mode.
            pnlProxy.Visible = true;
            Mover.Visible = true;
            cbRemotes.Visible = true;
            lblX.Visible = true;
            lblMin.Visible = true;
            pnlProxy.BringToFront();

            // Bar and layout are disabled so that only the panel reacts to input;
            // btnCancelProxy_Click and btnSaveProxy_Click enable them again.
            Mover.Enabled = false;
            cbRemotes.Enabled = false;
            lblX.Enabled = false;
            lblMin.Enabled = false;
            // Layout is suspended while the layout panel is disabled.
            RemoteLayout.SuspendLayout();
            RemoteLayout.Enabled = false;
            RemoteLayout.ResumeLayout();

            // Focus goes to the host box when it is still empty, otherwise to the Enabled check
            // box.
            if (txtProxyHost.Text == "")
            {
                txtProxyHost.Focus();
            }
            else
            {
                cbEnableRmoteProxy.Focus();
            }
        }
        
        /// <summary>
        /// Applies a zoom factor without undoing the current one first. It is only correct while
        /// the layout is at its unzoomed size, as it is right after LoadRemote builds a page and
        /// records originalHeight. Unlike the menu handlers, it does not write the zoom back to the
        /// configuration, because the value it applies was just read from there.
        /// </summary>
        private void zoomTo(float zoom)
        {
            // Layout stays suspended while the layout is scaled and the bar is fitted, and resumes
            // before the new height is read.
            this.RemoteLayout.SuspendLayout();
            // The parameter has the same name as the field. From here on both hold the same value,
            // and the preset checks at the end read the parameter.
            this.zoom = zoom;
            // Example: a stored zoom of 125 gives scaleFactor 1.25, so an unzoomed 320x480 layout
            // becomes 400x600.
            scaleFactor = this.zoom / 100;
            SizeF scale = new SizeF(scaleFactor, scaleFactor);
            RemoteLayout.Scale(scale);
            // The bar follows the scaled layout width, and the labels and combo are placed in it
            // as in Remote_Load.
            this.pnlNav.Width = this.RemoteLayout.Width;
            this.lblX.Left = pnlNav.Width - lblX.Width;
            this.lblMin.Left = (pnlNav.Width - lblX.Width) - lblMin.Width;

            cbRemotes.Width = RemoteLayout.Width - lblX.Width - lblMin.Width - Mover.Width;
            // The layout sits under the bar, whose height Remote_Load sets equal to the combo's.
            this.RemoteLayout.Top = cbRemotes.Height;

            // DoEvents runs any queued messages in the middle of the zoom, including user input,
            // before layout resumes and the new height is read.
            Application.DoEvents();
            this.RemoteLayout.ResumeLayout();
            // Example: originalHeight 480 scaled to 600 at 125% gives resize 0.8, the factor the
            // next zoom step applies first to get back to 480.
            resize = originalHeight / RemoteLayout.Height;
            // All five presets are cleared before the matching one, if any, is checked.
            zoom50Item.Checked = false;
            zoom75Item.Checked = false;
            zoom100Item.Checked = false;
            zoom125Item.Checked = false;
            zoom150Item.Checked = false;
            // Only the five preset values get a check mark. Any other zoom, such as 110 after one
            // Ctrl +, leaves all five unchecked.
            if(zoom == 50)
            {
                zoom50Item.Checked = true;
            }
            else
                if (zoom == 75)
                {
                    zoom75Item.Checked = true;
                }
                else
                    if (zoom == 100)
                    {
                        zoom100Item.Checked = true;
                    }
                    else
                        if (zoom == 125)
                        {
                            zoom125Item.Checked = true;
                        }
                        else
                            if (zoom == 150)
                            {
                                zoom150Item.Checked = true;
                            }

        }
        
        /// <summary>
        /// Every zoom step first scales by resize, which returns the layout to its unzoomed height,
        /// and then scales by the new absolute factor, so steps never compound. Example: unzoomed
        /// height 480 at 100% gives resize 1. Zoom in scales by 1 and then 1.1 to 528, and sets
        /// resize to 480/528, about 0.909. The next zoom in scales 528 by 0.909 back to 480 and
        /// then by 1.2 to 576.
        /// </summary>
        private void zoomIn(object sender, EventArgs e)
        {
            // Layout is suspended until both scale steps and the bar changes are done.
            this.RemoteLayout.SuspendLayout();
            // The layout stays hidden across both Scale calls, so the intermediate unzoomed size
            // is never painted.
            this.RemoteLayout.Visible = false;
            // Steps of 10 starting from 100 give 110, 120, 130 and so on. The 75 and 125 presets
            // are therefore reached only through their menu items, and any step off a preset
            // leaves all five check marks cleared.
            this.zoom += 10;
            // First step: resize brings the layout back to its unzoomed height, whatever zoom it
            // had.
            SizeF scale = new SizeF(resize, resize);
            RemoteLayout.Scale(scale);
            // Second step: the absolute factor for the new zoom, for example 1.1 at 110 or 1.6 at
            // 160.
            scaleFactor = this.zoom / 100;
            scale = new SizeF(scaleFactor, scaleFactor);
            RemoteLayout.Scale(scale);
            // The bar, labels and combo follow the new layout width, as in Remote_Load.
            this.pnlNav.Width = this.RemoteLayout.Width;
            this.lblX.Left = pnlNav.Width - lblX.Width;
            this.lblMin.Left = (pnlNav.Width - lblX.Width) - lblMin.Width;

            cbRemotes.Width = RemoteLayout.Width - lblX.Width - lblMin.Width - Mover.Width;

            // Control.Scale also scales the layout's own position. Example: Top 26 at 150% would
            // become 39. Setting Top back to the navigation bar height keeps the layout directly
            // under the bar.
            this.RemoteLayout.Top = pnlNav.Height;
            this.RemoteLayout.Visible = true;
            this.RemoteLayout.ResumeLayout();
            // resize is recomputed from the integer height the layout actually has after scaling,
            // so the rounding done by Scale is taken into account in the next undo step.
            resize = originalHeight / RemoteLayout.Height;
            // All five check marks are cleared; the test below checks one again only on an exact
            // preset value.
            zoom50Item.Checked = false;
            zoom75Item.Checked = false;
            zoom100Item.Checked = false;
            zoom125Item.Checked = false;
            zoom150Item.Checked = false;
            if (zoom == 50)
            {
                zoom50Item.Checked = true;
            }
            else
                if (zoom == 75)
                {
                    zoom75Item.Checked = true;
                }
                else
                    if (zoom == 100)
                    {
                        zoom100Item.Checked = true;
                    }
                    else
                        if (zoom == 125)
                        {
                            zoom125Item.Checked = true;
                        }
                        else
                            if (zoom == 150)
                            {
                                zoom150Item.Checked = true;
                            }

            // Stores the new zoom for the current activity. LoadRemote reads it back through
            // XmlGetActivityZoom the next time this page is opened.
            this.xmlParser.XmlSetActivityZoom(this.zoom);
        }
        
        private void zoomOut(object sender, EventArgs e)
        {
            // Because zoom is above 10 before the step, it is always above 0 after it. So the
            // scale factor never reaches zero, and neither does the height that resize is divided
            // by.
            if (zoom > 10)
            {
                this.RemoteLayout.SuspendLayout();
                this.RemoteLayout.Visible = false;
                // Example: from 100 this gives 90 and scaleFactor 0.9, so a 480-high page becomes
                // 432 high.
                this.zoom -= 10;
                // Same two-step scaling as zoomIn: back to the unzoomed size with resize, then to
                // the new factor.
                SizeF scale = new SizeF(resize, resize);
                RemoteLayout.Scale(scale);
                scaleFactor = this.zoom / 100;
                scale = new SizeF(scaleFactor, scaleFactor);
                RemoteLayout.Scale(scale);
                this.pnlNav.Width = this.RemoteLayout.Width;
                this.lblX.Left = pnlNav.Width - lblX.Width;
                this.lblMin.Left = (pnlNav.Width - lblX.Width) - lblMin.Width;

                cbRemotes.Width = RemoteLayout.Width - lblX.Width - lblMin.Width - Mover.Width;

                this.RemoteLayout.Top = pnlNav.Height;
                this.RemoteLayout.Visible = true;
                this.RemoteLayout.ResumeLayout();
                // resize is recomputed from the actual height, for example 480/432, about 1.11,
                // for the next step.
                resize = originalHeight / RemoteLayout.Height;
                zoom50Item.Checked = false;
                zoom75Item.Checked = false;
                zoom100Item.Checked = false;
                zoom125Item.Checked = false;
                zoom150Item.Checked = false;
                if (zoom == 50)
                {
                    zoom50Item.Checked = true;
                }
                else
                    if (zoom == 75)
                    {
                        zoom75Item.Checked = true;
                    }
                    else
                        if (zoom == 100)
                        {
                            zoom100Item.Checked = true;
                        }
                        else
                            if (zoom == 125)
                            {
                                zoom125Item.Checked = true;
                            }
                            else
                                if (zoom == 150)
                                {
                                    zoom150Item.Checked = true;
                                }

                // Saves the new zoom for the current activity, as zoomIn does, so the next load of
                // this page starts at it.
                this.xmlParser.XmlSetActivityZoom(this.zoom);
            }
        }
        
        /// <summary>
        /// Same undo-then-apply sequence as zoomIn, but with a fixed target of 50%. The 75, 100,
        /// 125 and 150 handlers below differ only in the target value and in which item gets the
        /// check mark.
        /// </summary>
        private void zoom50(object sender, EventArgs e)
        {
            this.RemoteLayout.SuspendLayout();
            this.RemoteLayout.Visible = false;
            // The target is set first. resize still describes the old zoom, which the next two
            // lines undo before applying 0.5.
            this.zoom = 50;
            // Undoes the current zoom first. Skipping this would multiply the new factor onto the
            // old one, so 50% chosen from 150% would give 75% of the original.
            SizeF scale = new SizeF(resize, resize);
            RemoteLayout.Scale(scale);
            // scaleFactor 0.5, so an unzoomed 320x480 page becomes 160x240.
            scaleFactor = this.zoom / 100;
            scale = new SizeF(scaleFactor, scaleFactor);
            RemoteLayout.Scale(scale);
            this.pnlNav.Width = this.RemoteLayout.Width;
            this.lblX.Left = pnlNav.Width - lblX.Width;
            this.lblMin.Left = (pnlNav.Width - lblX.Width) - lblMin.Width;

            cbRemotes.Width = RemoteLayout.Width - lblX.Width - lblMin.Width - Mover.Width;

            this.RemoteLayout.Top = pnlNav.Height;
            this.RemoteLayout.Visible = true;
            this.RemoteLayout.ResumeLayout();
            // Example: originalHeight 480 at 50% gives height 240 and resize 2.
            resize = originalHeight / RemoteLayout.Height;
            // Only this handler's preset gets the check mark.
            zoom50Item.Checked = true;
            zoom75Item.Checked = false;
            zoom100Item.Checked = false;
            zoom125Item.Checked = false;
            zoom150Item.Checked = false;

            // Saves 50 as this activity's zoom.
            this.xmlParser.XmlSetActivityZoom(this.zoom);
        }

        private void zoom75(object sender, EventArgs e)
        {
            this.RemoteLayout.SuspendLayout();
            this.RemoteLayout.Visible = false;
            // Target 75; the other steps match zoom50. Example: 480 high unzoomed gives 360 high
            // and resize about 1.33.
            this.zoom = 75;
            SizeF scale = new SizeF(resize, resize);
            RemoteLayout.Scale(scale);
            scaleFactor = this.zoom / 100;
            scale = new SizeF(scaleFactor, scaleFactor);
            RemoteLayout.Scale(scale);
            this.pnlNav.Width = this.RemoteLayout.Width;
            this.lblX.Left = pnlNav.Width - lblX.Width;
            this.lblMin.Left = (pnlNav.Width - lblX.Width) - lblMin.Width;

            cbRemotes.Width = RemoteLayout.Width - lblX.Width - lblMin.Width - Mover.Width;

            this.RemoteLayout.Top = pnlNav.Height;
            this.RemoteLayout.Visible = true;
            this.RemoteLayout.ResumeLayout();
            resize = originalHeight / RemoteLayout.Height;
            zoom50Item.Checked = false;
            zoom75Item.Checked = true;
            zoom100Item.Checked = false;
            zoom125Item.Checked = false;
            zoom150Item.Checked = false;

            // Saves 75 as this activity's zoom.
            this.xmlParser.XmlSetActivityZoom(this.zoom);
        }

        private void zoom100(object sender, EventArgs e)
        {
            this.RemoteLayout.SuspendLayout();
            this.RemoteLayout.Visible = false;
            // Target 100. The second scale is by 1.0, so only the undo step by resize changes the
            // size, returning the layout to its unzoomed size apart from rounding.
            this.zoom = 100;
            SizeF scale = new SizeF(resize, resize);
            RemoteLayout.Scale(scale);
            scaleFactor = this.zoom / 100;
            scale = new SizeF(scaleFactor, scaleFactor);
            RemoteLayout.Scale(scale);
            this.pnlNav.Width = this.RemoteLayout.Width;
            this.lblX.Left = pnlNav.Width - lblX.Width;
            this.lblMin.Left = (pnlNav.Width - lblX.Width) - lblMin.Width;

            cbRemotes.Width = RemoteLayout.Width - lblX.Width - lblMin.Width - Mover.Width;

            this.RemoteLayout.Top = pnlNav.Height;
            this.RemoteLayout.Visible = true;
            this.RemoteLayout.ResumeLayout();
            // At 100% resize comes back to about 1.
            resize = originalHeight / RemoteLayout.Height;
            zoom50Item.Checked = false;
            zoom75Item.Checked = false;
            zoom100Item.Checked = true;
            zoom125Item.Checked = false;
            zoom150Item.Checked = false;

            // Saves 100 as this activity's zoom.
            this.xmlParser.XmlSetActivityZoom(this.zoom);
        }

        private void zoom125(object sender, EventArgs e)
        {
            this.RemoteLayout.SuspendLayout();
            this.RemoteLayout.Visible = false;
            // Target 125. Example: 480 high unzoomed gives 600 high and resize 0.8.
            this.zoom = 125;
            SizeF scale = new SizeF(resize, resize);
            RemoteLayout.Scale(scale);
            scaleFactor = this.zoom / 100;
            scale = new SizeF(scaleFactor, scaleFactor);
            RemoteLayout.Scale(scale);
            this.pnlNav.Width = this.RemoteLayout.Width;
            this.lblX.Left = pnlNav.Width - lblX.Width;
            this.lblMin.Left = (pnlNav.Width - lblX.Width) - lblMin.Width;

            cbRemotes.Width = RemoteLayout.Width - lblX.Width - lblMin.Width - Mover.Width;

            this.RemoteLayout.Top = pnlNav.Height;
            this.RemoteLayout.Visible = true;
            this.RemoteLayout.ResumeLayout();
            resize = originalHeight / RemoteLayout.Height;
            zoom50Item.Checked = false;
            zoom75Item.Checked = false;
            zoom100Item.Checked = false;
            zoom125Item.Checked = true;
            zoom150Item.Checked = false;

            // Saves 125 as this activity's zoom.
            this.xmlParser.XmlSetActivityZoom(this.zoom);
        }

        private void zoom150(object sender, EventArgs e)
        {
            this.RemoteLayout.SuspendLayout();
            this.RemoteLayout.Visible = false;
            // Target 150. Example: 480 high unzoomed gives 720 high and resize about 0.67.
            this.zoom = 150;
            SizeF scale = new SizeF(resize, resize);
            RemoteLayout.Scale(scale);
            scaleFactor = this.zoom / 100;
            scale = new SizeF(scaleFactor, scaleFactor);
            RemoteLayout.Scale(scale);
            this.pnlNav.Width = this.RemoteLayout.Width;
            this.lblX.Left = pnlNav.Width - lblX.Width;
            this.lblMin.Left = (pnlNav.Width - lblX.Width) - lblMin.Width;

            cbRemotes.Width = RemoteLayout.Width - lblX.Width - lblMin.Width - Mover.Width;

            this.RemoteLayout.Top = pnlNav.Height;
            this.RemoteLayout.Visible = true;
            this.RemoteLayout.ResumeLayout();
            resize = originalHeight / RemoteLayout.Height;
            zoom50Item.Checked = false;
            zoom75Item.Checked = false;
            zoom100Item.Checked = false;
            zoom125Item.Checked = false;
            zoom150Item.Checked = true;

            // Saves 150 as this activity's zoom.
            this.xmlParser.XmlSetActivityZoom(this.zoom);
        }

        private void cbRemotes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // clicking is true while a button command runs. A selection change made during that
            // time only records the new item in currentRemote and does not load the page. The
            // button handlers write currentRemote back into the combo after the command.
            if (!clicking)
            {
                // A new selection hides the bar again in auto-hide mode.
                if (Properties.Settings.Default.AutoHideRemoteNav)
                {
                    Mover.Visible = false;
                    cbRemotes.Visible = false;
                    lblX.Visible = false;
                    lblMin.Visible = false;
                }

                // The page's auto-exit button runs before Controls.Clear. At that point it is
                // still on the layout, and DeviceConfig still names the page it belongs to, so
                // chained [#] buttons from its reply can still be found.
                if (autoExitButton != null)
                {
                    // clicking is already false in this branch; it stays false while the auto-exit
                    // button runs.
                    this.clicking = false;
                    clickThatButton(autoExitButton);
                    // Cleared after one run, so the auto-exit command fires once per page leave
                    // and not again on the next selection.
                    this.autoExitButton = null;
                }

                // Removes the old page's buttons. findButton and reply handling search only this
                // collection, so from here on only the new page's buttons can be found.
                this.RemoteLayout.Controls.Clear();

                // lastRemote keeps the page being left. A link target of [go back] in
                // clickThatButton returns to it.
                lastRemote = DeviceConfig.instance.currentRemote;
                // From here DeviceConfig names the page being loaded.
                DeviceConfig.instance.currentRemote = (string)cbRemotes.SelectedItem;

                // These are reset to 100% here. zoomTo, called from LoadRemote, sets them again
                // from the activity's stored zoom.
                this.zoom50Item.Checked = false;
                this.zoom75Item.Checked = false;
                this.zoom100Item.Checked = true;
                this.zoom125Item.Checked = false;
                this.zoom150Item.Checked = false;
                // Items have the form 'Location - Activity' and are split at the first ' - '.
                // Example: 'Living Room - Watch TV' loads location 'Living Room' and activity
                // 'Watch TV'. Every item must contain ' - '; otherwise IndexOf returns -1 and
                // Substring throws.
                LoadRemote(((string)cbRemotes.SelectedItem).Substring(0, ((string)cbRemotes.SelectedItem).IndexOf(" - ")), ((string)cbRemotes.SelectedItem).Substring(((string)cbRemotes.SelectedItem).IndexOf(" - ") +3));

                // The window caption follows the selected page.
                this.Text = (string)this.cbRemotes.SelectedItem;
            }
            else
            {
                // While a command runs, only the selection is recorded here. The clicking handler
                // writes it back to the combo when the command ends.
                currentRemote = (string)this.cbRemotes.SelectedItem;
            }
            this.Mover.Focus();
        }

        /// <summary>
        /// Builds the page for one location and activity from the configuration. It sizes the
        /// layout from the background, creates a RemoteImageButton for each button row, wires the
        /// handlers, applies the stored zoom and finally fires the page's auto-exec button.
        /// </summary>
        private void LoadRemote(string location, string activity)
        {
            // load new remote view
            remoteNotifyIcon.Text = location + " - " + activity;

            // Set before the background lookup and the later zoom calls, which take no page
            // arguments and read these two values.
            xmlParser.LocationName = location;
            xmlParser.ActivityName = activity;
            // An empty result means the activity has no background; that case gets a 320x480
            // layout that grows with its buttons.
            string background = xmlParser.XmlGetActivityBackground();
            // Set only when there is no background, so that the buttons can widen and heighten the
            // layout.
            Boolean unsized = false;

            // When the new page uses the same background as the previous one, the layout is not
            // hidden or reset to the default size and buttons are not invalidated, so the shared
            // background stays on screen during the switch. Two pages without a background also
            // count as the same.
            if (lastBg == background)
            {
                isBackgroundLink = true;
            }
            // Recorded for the next load's comparison.
            lastBg = background;

            if (!isBackgroundLink)
            {
                RemoteLayout.Visible = false;
                // The default size applies until the background image, or the button extents,
                // decide the final size.
                RemoteLayout.Size = new Size(320, 420);
            }
            // Suspended until after the zoom has been applied near the end of this method.
            this.RemoteLayout.SuspendLayout();

            // The layout sits directly under the navigation bar, whose height equals the combo's.
            RemoteLayout.Top = cbRemotes.Height;

            if (background != "")
            {
                // Loaded from 'backgrounds' through DeviceLayout.instance.GetImageFromZip. A null
                // result leaves the size chosen above unchanged.
                RemoteLayout.BackgroundImage = DeviceLayout.instance.GetImageFromZip("backgrounds", background);
                if (RemoteLayout.BackgroundImage != null)
                {
                    // Stretch draws the image at the layout size, so a '@2x.' or '@3x.' image
                    // shown at a fraction of its pixel size is scaled down to fit.
                    RemoteLayout.BackgroundImageLayout = ImageLayout.Stretch; 
                    // Backgrounds named with '@2x.' or '@3x.' are shown at half or a third of
                    // their pixel size. Example: a 640x960 '@2x.' image gives a 320x480 layout.
                    // Any other image sets the layout to its own size.
                    if (background.ToLower().Contains("@2x."))
                    {
                        // Size is compared before assigning, so an unchanged size does not trigger
                        // another layout pass.
                        if (RemoteLayout.Size != new Size(RemoteLayout.BackgroundImage.Size.Width / 2, RemoteLayout.BackgroundImage.Height / 2))
                        {
                            RemoteLayout.Size = new Size(RemoteLayout.BackgroundImage.Size.Width / 2, RemoteLayout.BackgroundImage.Height / 2);
                        }
                    }
                    else
                        if (background.ToLower().Contains("@3x."))
                        {
                            // Example: a 960x1440 '@3x.' image gives a 320x480 layout.
                            if (RemoteLayout.Size != new Size(RemoteLayout.BackgroundImage.Size.Width / 3, RemoteLayout.BackgroundImage.Height / 3))
                            {
                                RemoteLayout.Size = new Size(RemoteLayout.BackgroundImage.Size.Width / 3, RemoteLayout.BackgroundImage.Height / 3);
                            }
                        }
                        else
                            if (RemoteLayout.Size != RemoteLayout.BackgroundImage.Size)
                            {
                                // Example: a 480x800 image without a suffix gives a 480x800
                                // layout.
                                RemoteLayout.Size = RemoteLayout.BackgroundImage.Size;
                            }
                }
            }
            else
            {
                // With no background, the layout starts at 320x480, and unsized lets it grow to
                // hold every button.
                RemoteLayout.BackgroundImage = null;
                // This is 60 px taller than the 320x420 default used while a named background
                // loads.
                RemoteLayout.Size = new Size(320, 480);
                unsized = true;

            }

            // Each entry is one button row as a string array, read for this location and activity.
            ArrayList buttons = xmlParser.XmlLoadActivityButtons(location, activity);

            foreach (string[] temp in buttons)
            {
                // Each row has its own try, so one bad row does not stop the rest of the page from
                // loading.
                try
                {
                    // Rows whose type is 'slide', or whose left position is empty, produce no
                    // button.
                    if (temp[1].ToLower() != "slide" && temp[4] != "")
                    {
                        // Row fields used below: [0] name, [1] type, [3] top (a '!' is dropped),
                        // [4] left, [5] text location (contains 'disabled' for buttons whose
                        // handlers ignore clicks), [6] text size, [7] text colour, [8] delay, [9]
                        // pack, [10] file, [11] link, [12] repeat, [13] device, [14] width, [15]
                        // height, [16] rotation, [17] auto-exec, [18] auto-exit, [19] repeat
                        // interval, [20] alternate file, [21] host, [22] port, [24] icon, [29]
                        // parent slider as device^button. A row shorter than 30 entries throws and
                        // is reported by the catch at the end of the loop.
                        RemoteImageButton newButton = new RemoteImageButton();

                        // Taken from the parser, which was set to this activity above.
                        newButton.ActivityName = xmlParser.ActivityName;
                        newButton.ButtonName = temp[0];
                        newButton.ButtonType = temp[1];

                        try
                        {
                            // A '!' in the top value is dropped before parsing, and a value that
                            // does not parse puts the button at 0.
                            newButton.Top = Convert.ToInt32(temp[3].Replace("!", ""));
                        }
                        catch { newButton.Top = 0; }

                        try
                        {
                            // Left gets the same fallback to 0, without the '!' removal.
                            newButton.Left = Convert.ToInt32(temp[4]);
                        }
                        catch { newButton.Left = 0; }

                        // TextLocation also carries the 'disabled' marker, which turns off icons,
                        // images and click handling for the button.
                        newButton.TextLocation = temp[5];
                        newButton.TextSize = temp[6];
                        // A '#' colour puts a transparent TextColor on the button and keeps the
                        // text in HexColor. Colour names are matched case-insensitively, 'brown'
                        // gives SaddleBrown, and unknown names give Black.
                        if (temp[7].StartsWith("#"))
                        {
                            newButton.TextColor = Color.Transparent;
                            newButton.HexColor = temp[7];
                        }
                        else
                        {
                            newButton.HexColor = "";
                            // Example: 'Red' gives Color.Red and 'brown' gives Color.SaddleBrown;
                            // '#123456' would have taken the branch above and been kept as text.
                            switch (temp[7].ToLower())
                            {
                                case "white":
                                    newButton.TextColor = Color.White;
                                    break;
                                case "black":
                                    newButton.TextColor = Color.Black;
                                    break;
                                case "blue":
                                    newButton.TextColor = Color.Blue;
                                    break;
                                case "red":
                                    newButton.TextColor = Color.Red;
                                    break;
                                case "green":
                                    newButton.TextColor = Color.Green;
                                    break;
                                case "yellow":
                                    newButton.TextColor = Color.Yellow;
                                    break;
                                case "orange":
                                    newButton.TextColor = Color.Orange;
                                    break;
                                case "purple":
                                    newButton.TextColor = Color.Purple;
                                    break;
                                case "brown":
                                    newButton.TextColor = Color.SaddleBrown;
                                    break;
                                case "cyan":
                                    newButton.TextColor = Color.Cyan;
                                    break;
                                case "magenta":
                                    newButton.TextColor = Color.Magenta;
                                    break;
                                case "gray":
                                    newButton.TextColor = Color.Gray;
                                    break;
                                case "lightgray":
                                    newButton.TextColor = Color.LightGray;
                                    break;
                                case "darkgray":
                                    newButton.TextColor = Color.DarkGray;
                                    break;
                                default:
                                    newButton.TextColor = Color.Black;
                                    break;
                            }
                        }
                        // Delay and the file names are kept as text. ButtonPack is the first
                        // argument to GetImageFromZip for the button's images, and ButtonFile or
                        // AltButtonFile the second.
                        newButton.Delay = temp[8];
                        newButton.ButtonPack = temp[9];
                        newButton.ButtonFile = temp[10];
                        // AltButtonFile is either an image shown while the button is pressed or
                        // '^auto^', which turns the button by 180 degrees while pressed.
                        newButton.AltButtonFile = temp[20];
                        newButton.IconFile = temp[24];
                        // RemoteHost names the server clickThatButton looks up for event, trans,
                        // gc and http buttons; an empty value selects the default server of that
                        // type.
                        newButton.RemoteHost = temp[21];
                        newButton.RemotePort = temp[22];

                        // DeviceName and ButtonName together identify the button for every later
                        // configuration lookup.
                        newButton.DeviceName = temp[13];
                        // Properties combined for this button on this page; an empty result leaves
                        // Properties unset.
                        string props = xmlParser.XmlGetCombinedButtonProps(activity, location, newButton.DeviceName, newButton.ButtonName, "");
                        if (props != "")
                        {
                            // Properties are separated by '[~]', and empty entries are dropped.
                            newButton.Properties = props.Split(new string[] { "[~]" }, StringSplitOptions.RemoveEmptyEntries);
                        }

                        // Icons are loaded only for buttons that are not disabled.
                        if (newButton.IconFile != null && newButton.IconFile != "" && !newButton.TextLocation.Contains("disabled"))
                        {
                            string mapLoc = Properties.Settings.Default.ConfigDataPath;
                            mapLoc = mapLoc.EndsWith("\\") ? mapLoc : mapLoc + "\\";
                            // Icons come from 'buttonicons'.
                            newButton.Icon = DeviceLayout.instance.GetImageFromZip("buttonicons", newButton.IconFile);
                        }
                        if (newButton.ButtonFile != null && newButton.ButtonFile != "")
                        {
                            if (!newButton.TextLocation.Contains("disabled"))
                            {
                                if (newButton.ButtonType.ToLower() == "slide")
                                {
                                    newButton.Image = touchcontrolresources.slider_design;
                                }
                                else
                                {
                                    string mapLoc = Properties.Settings.Default.ConfigDataPath;
                                    mapLoc = mapLoc.EndsWith("\\") ? mapLoc : mapLoc + "\\";
                                    // The button image comes from the button's own pack.
                                    Image im = DeviceLayout.instance.GetImageFromZip(newButton.ButtonPack, newButton.ButtonFile);
                                    newButton.Image = im;
                                }
                                try
                                {
                                    // The layout size follows the rotation. At 0 or ±180 the row's
                                    // width and height are kept. At ±90 they swap. At any other
                                    // angle both become the larger of the two, so the turned image
                                    // fits a square. Example: 40x20 at 45 degrees gives 40x40. A
                                    // value that does not parse gives 20.
                                    if (temp[16] != "" && temp[16] != "0")
                                    {
                                        if (temp[16] == "180" || temp[16] == "-180")
                                        {
                                            try
                                            {
                                                // Example: width '40' at 180 degrees gives Width 40,
                                                // the same as with no rotation.
                                                newButton.Width = Convert.ToInt32(temp[14]);
                                            }
                                            catch
                                            {
                                                newButton.Width = 20;
                                            }
                                        }
                                        else
                                            if (temp[16] == "90" || temp[16] == "-90")
                                            {
                                                try
                                                {
                                                    // At ±90 the row height becomes the width. Example:
                                                    // a 40x20 row gives Width 20.
                                                    newButton.Width = Convert.ToInt32(temp[15]);
                                                }
                                                catch
                                                {
                                                    newButton.Width = 20;
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    newButton.Width = Math.Max(Convert.ToInt32(temp[14]), Convert.ToInt32(temp[15]));
                                                }
                                                catch
                                                {
                                                    newButton.Width = 20;
                                                }
                                            }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // No rotation: the row width is used directly, with 20
                                            // when it does not parse.
                                            newButton.Width = Convert.ToInt32(temp[14]);
                                        }
                                        catch
                                        {
                                            newButton.Width = 20;
                                        }
                                    }
                                }
                                catch { }
                                
                                try
                                {
                                    // Height follows the same rules as Width above, with the two
                                    // fields swapped for ±90.
                                    if (temp[16] != "" && temp[16] != "0")
                                    {
                                        if (temp[16] == "180" || temp[16] == "-180")
                                        {
                                            try
                                            {
                                                newButton.Height = Convert.ToInt32(temp[15]);
                                            }
                                            catch
                                            {
                                                newButton.Height = 20;
                                            }
                                        }
                                        else
                                            if (temp[16] == "90" || temp[16] == "-90")
                                            {
                                                try
                                                {
                                                    // Example: a 40x20 row at 90 degrees gives Height
                                                    // 40.
                                                    newButton.Height = Convert.ToInt32(temp[14]);
                                                }
                                                catch
                                                {
                                                    newButton.Height = 20;
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    newButton.Height = Math.Max(Convert.ToInt32(temp[14]), Convert.ToInt32(temp[15]));
                                                }
                                                catch
                                                {
                                                    newButton.Height = 20;
                                                }
                                            }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // No rotation: the row height is used directly, with
                                            // 20 when it does not parse.
                                            newButton.Height = Convert.ToInt32(temp[15]);
                                        }
                                        catch
                                        {
                                            newButton.Height = 20;
                                        }
                                    }
                                }
                                catch { }
                                // ±180 and ±90 are applied to the image once here. Any other angle
                                // keeps the original image in RotateImage and shows a blank bitmap
                                // of button size, as the comment below states.
                                if (temp[16] != "" && temp[16] != "0")
                                {
                                    if (temp[16] == "180" || temp[16] == "-180")
                                    {
                                        // Turns the loaded image once here, so it is drawn turned
                                        // without further work at paint time.
                                        newButton.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                                    }
                                    else
                                        if (temp[16] == "90")
                                        {
                                            // 90 turns the image a quarter turn clockwise.
                                            newButton.BackgroundImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                        }
                                        else
                                            if (temp[16] == "-90")
                                            {
                                                // -90 uses Rotate90FlipX, a quarter turn combined
                                                // with a horizontal flip.
                                                newButton.BackgroundImage.RotateFlip(RotateFlipType.Rotate90FlipX);
                                            }
                                            else
                                            {
                                                // set a transparent placeholder so the auto-rotation background image 
                                                // will be drawn
                                                newButton.RotateImage = newButton.BackgroundImage;
                                                // The blank bitmap has the size chosen above, so at
                                                // other angles it is a square of the larger side.
                                                Bitmap b = new Bitmap(newButton.Width, newButton.Height);
                                                newButton.BackgroundImage = b;
                                            }
                                }
                            }
                        }
                        else
                        {
                            // Buttons without an image file fall back to 40 instead of 20 when a
                            // size does not parse, and also record ButtonWidth and ButtonHeight.
                            try
                            {
                                // Example: width text 'abc' gives Width 40 and ButtonWidth 40.
                                newButton.Width = Convert.ToInt32(temp[14]);
                            }
                            catch
                            {
                                newButton.Width = 40;
                            }
                            try
                            {
                                newButton.Height = Convert.ToInt32(temp[15]);
                            }
                            catch
                            {
                                newButton.Height = 40;
                            }
                            try
                            {
                                newButton.ButtonWidth = Convert.ToInt32(temp[14]);
                            }
                            catch
                            {
                                newButton.ButtonWidth = 40;
                            }
                            try
                            {
                                newButton.ButtonHeight = Convert.ToInt32(temp[15]);
                            }
                            catch
                            {
                                newButton.ButtonHeight = 40;
                            }

                            if (newButton.TextLocation.Contains("disabled"))
                            {
                                // Disabled buttons without an image are fully transparent.
                                newButton.BackColor = Color.Transparent;
                            }
                            else
                                if (newButton.ButtonFile == null || newButton.ButtonFile == "")
                                {
                                    if (newButton.ButtonPack != "")
                                    {
                                        // Without an image file, the pack name selects a fill
                                        // colour, with any ')' ignored. 'clear' and unknown names
                                        // give Transparent. The trans* names map to three shades
                                        // of blue.
                                        switch (newButton.ButtonPack.ToLower().Replace(")", ""))
                                        {
                                            case "clear":
                                                newButton.BackColor = Color.Transparent;
                                                break;
                                            case "black":
                                                newButton.BackColor = Color.Black;
                                                break;
                                            case "white":
                                                newButton.BackColor = Color.White;
                                                break;
                                            case "blue":
                                                newButton.BackColor = Color.Blue;
                                                break;
                                            case "red":
                                                newButton.BackColor = Color.Red;
                                                break;
                                            case "green":
                                                newButton.BackColor = Color.Green;
                                                break;
                                            case "yellow":
                                                newButton.BackColor = Color.Yellow;
                                                break;
                                            case "orange":
                                                newButton.BackColor = Color.Orange;
                                                break;
                                            case "purple":
                                                newButton.BackColor = Color.Purple;
                                                break;
                                            case "brown":
                                                newButton.BackColor = Color.SaddleBrown;
                                                break;
                                            case "cyan":
                                                newButton.BackColor = Color.Cyan;
                                                break;
                                            case "magenta":
                                                newButton.BackColor = Color.Magenta;
                                                break;
                                            case "gray":
                                                newButton.BackColor = Color.Gray;
                                                break;
                                            case "lightgray":
                                                newButton.BackColor = Color.LightGray;
                                                break;
                                            case "darkgray":
                                                newButton.BackColor = Color.DarkGray;
                                                break;
                                            case "transdark":
                                                newButton.BackColor = Color.MidnightBlue;
                                                break;
                                            case "translight":
                                                newButton.BackColor = Color.SteelBlue;
                                                break;
                                            case "transextralight":
                                                newButton.BackColor = Color.LightSteelBlue;
                                                break;
                                            default:
                                                newButton.BackColor = Color.Transparent;
                                                break;
                                        }
                                    }
                                }
                        }

                        // LinkActivity is the link target for link buttons, 'Device^Button' for
                        // irc2 buttons, and 'openkeyboard' makes any click start the on-screen
                        // keyboard.
                        newButton.LinkActivity = temp[11];

                        // Values that do not parse fall back to repeat 1 and rotation 0. Auto-exec
                        // and auto-exit are true only for text that Convert.ToBoolean reads as
                        // true, such as 'True' or 'true'.
                        try
                        {
                            newButton.Repeat = Convert.ToInt32(temp[12]);
                        }
                        catch
                        {
                            newButton.Repeat = 1;
                        }

                        try
                        {
                            newButton.Rotation = Convert.ToInt32(temp[16]);
                        }
                        catch
                        {
                            newButton.Rotation = 0;
                        }
                        
                        try
                        {
                            newButton.AutoExec = Convert.ToBoolean(temp[17]);
                        }
                        catch
                        {
                            newButton.AutoExec = false;
                        }

                        try
                        {
                            newButton.AutoExit = Convert.ToBoolean(temp[18]);
                        }
                        catch
                        {
                            newButton.AutoExit = false;
                        }

                        // Kept as text and parsed only when hold-to-repeat waits between sends.
                        newButton.RepeatInterval = temp[19];

                        // Only the last auto-exec button and the last auto-exit button in row
                        // order are kept for the page.
                        if (newButton.AutoExec)
                        {
                            // A later auto-exec row replaces an earlier one.
                            autoExecButton = newButton as RemoteImageButton;
                        }

                        if (newButton.AutoExit)
                        {
                            autoExitButton = newButton as RemoteImageButton;
                        }

                        // show the label last because we use font size for automatic button sizing
                        newButton.ShowLabel(newButton.TextLocation);

                        //get the button code now in case needed for button size
                        string buttonCode = xmlParser.XmlGetLearnedCode(newButton.DeviceName, newButton.ButtonName);

                        // Press/release macros store '{press}...{release}...{prend}'. The offsets
                        // 7 and 9 are the lengths of '{press}' and '{release}'. Example:
                        // '{press}Power [TV]{release}Off [TV]{prend}' gives press 'Power [TV]' and
                        // release 'Off [TV]'. When {press} is present, {release} and {prend} must
                        // follow it, or Substring throws.
                        if (newButton.ButtonType.ToLower().StartsWith("mac") && buttonCode.IndexOf("{press}") >= 0)
                        {
                            // One builder serves both parts; it is emptied after PressCode is set.
                            StringBuilder press = new StringBuilder();

                            string pressMacro = buttonCode.Substring(buttonCode.IndexOf("{press}") + 7, buttonCode.IndexOf("{release}") - buttonCode.IndexOf("{press}") - 7);
                            string releaseMacro = buttonCode.Substring(buttonCode.IndexOf("{release}") + 9, buttonCode.IndexOf("{prend}") - buttonCode.IndexOf("{release}") - 9);

                            // IndexOf('[') > 0 requires a name before the bracket. A part without
                            // one leaves the code empty, and an empty PressCode makes mouse-down
                            // take the hold-to-repeat path.
                            if (pressMacro.IndexOf('[') > 0)
                            {
                                // Device name is the text inside the brackets. Example: 'Power
                                // [TV]' gives 'TV'.
                                string s = pressMacro.Substring(pressMacro.IndexOf('[') + 1).TrimEnd(']');
                                // Button name is the text before ' ['. Example: 'Power [TV]' gives
                                // 'Power'. The part needs ' [' with a space, or Substring throws.
                                string n = pressMacro.Substring(0, pressMacro.IndexOf(" ["));
                                // The step's own button type, lowercased, picks the format built
                                // below.
                                string t = xmlParser.XmlGetButtonType(s, n).ToLower();
                                string c = "";
                                if (t.StartsWith("et"))
                                {
                                    c = xmlParser.XmlGetLearnedCode(s, n);
                                    // A terminator marker is added when the code has none. It is
                                    // turned into a real line ending only when the code is sent.
                                    if (!c.EndsWith("\\/n") && !c.EndsWith("\\/r") && !c.EndsWith("\\/rn") && !c.EndsWith("\\//"))
                                    {
                                        c = c.Trim() + @"\/n";
                                    }
                                    // Host and ports come from the step's button, not from the
                                    // macro button.
                                    string host1 = xmlParser.XmlGetButtonRemoteHost(s, n);
                                    string port1 = xmlParser.XmlGetButtonRemotePort(s, n);
                                    string port3g1 = xmlParser.XmlGetButtonRemotePort3G(s, n);
                                    string p = xmlParser.XmlGetIPServerProtocol("event", xmlParser.XmlGetButtonRemoteHostName(s, n));
                                    // Format: [type], then 'UDP%' for a UDP server, then
                                    // host:port:port3g:code. Example: type 'et', a UDP server,
                                    // host 'box', ports 9000 and 9001, code 'PWR\/n' give
                                    // '[et]UDP%box:9000:9001:PWR\/n'.
                                    press.Append("[" + t + "]" + (p == "UDP" ? "UDP%" : "") + host1 + ":" + port1 + ":" + port3g1 + ":" + c.TrimEnd('|').TrimStart('/'));
                                }
                                else if (t.StartsWith("gc"))
                                {
                                    // GC host of the step's button; its prefix decides how the
                                    // code is prepared.
                                    string gchost1 = xmlParser.XmlGetButtonGCHost(s, n);
                                    if (gchost1.StartsWith("itach:"))
                                    {
                                        // For 'itach:' hosts the learned code is passed through
                                        // compressGC; 'gc100:' and other hosts keep it as learned.
                                        // The prefix itself is removed from the host.
                                        c = xmlParser.compressGC(xmlParser.XmlGetLearnedCode(s, n));
                                        gchost1 = gchost1.Substring(gchost1.IndexOf(":") + 1);
                                    }
                                    else if (gchost1.StartsWith("gc100:"))
                                    {
                                        c = xmlParser.XmlGetLearnedCode(s, n);
                                        gchost1 = gchost1.Substring(gchost1.IndexOf(":") + 1);
                                    }
                                    else
                                    {
                                        c = xmlParser.XmlGetLearnedCode(s, n);
                                    }
                                    string gcport1 = xmlParser.XmlGetButtonGCPort(s, n);
                                    string gcport3g1 = xmlParser.XmlGetButtonGCPort3G(s, n);
                                    // Example: type 'gc', host 'box', ports 4998 and 4999 and code
                                    // 'X|' give '[gc]box:4998:4999:X'.
                                    press.Append("[" + t + "]" + gchost1 + ":" + gcport1 + ":" + gcport3g1 + ":" + c.TrimEnd('|'));
                                }
                                else if (t.StartsWith("http"))
                                {
                                    // HTTP steps carry host, ports and method before the code,
                                    // with any leading '/' removed from the code.
                                    c = xmlParser.XmlGetLearnedCode(s, n);
                                    string httphost1 = xmlParser.XmlGetButtonHttpHost(s, n);
                                    string httpport1 = xmlParser.XmlGetButtonHttpPort(s, n);
                                    string httpport3g1 = xmlParser.XmlGetButtonHttpPort3G(s, n);
                                    string httpmethod1 = xmlParser.XmlGetButtonHttpMethod(s, n);

                                    // Example: type 'http', host 'h', ports 80 and 8080, method
                                    // 'GET' and code '/vol' give '[http]h:80:8080:GET:vol'.
                                    press.Append("[" + t + "]" + httphost1 + ":" + httpport1 + ":" + httpport3g1 + ":" + httpmethod1 + ":" + c.TrimEnd('|').TrimStart('/'));

                                    // Property separators are rewritten to [_] and [__] so they
                                    // contain no '~'. Mouse-down replaces every '~' in the whole
                                    // code before sending.
                                    string macroProps = xmlParser.XmlGetCombinedButtonProps(xmlParser.ActivityName, xmlParser.LocationName, s, n, "").Replace("[~]", "[_]").Replace("[~~]", "[__]");
                                    if (macroProps != "")
                                    {
                                        press.Append("<properties>" + macroProps + "</properties>");
                                    }
                                }
                                else if (t == "url")
                                {
                                    // URL steps append the learned code untouched.
                                    c = xmlParser.XmlGetLearnedCode(s, n);
                                    press.Append("[" + t + "]" + c);
                                }
                                else if (t == "link")
                                {
                                    // Link steps store the target page instead of a code and end
                                    // with '|', which is removed when PressCode is set.
                                    c = xmlParser.XmlGetLinkActivity(s, n);
                                    press.Append("[link]" + c + "|");
                                }
                                else if (t.StartsWith("ahk"))
                                {
                                    // Steps whose type starts with 'ahk' keep their code with any
                                    // trailing '|' removed.
                                    c = xmlParser.XmlGetLearnedCode(s, n);
                                    press.Append("[" + t + "]" + c.TrimEnd('|'));
                                }
                                else
                                {
                                    // Any other type, such as ir, gets the learned code after
                                    // '[type]'.
                                    c = xmlParser.XmlGetLearnedCode(s, n);
                                    press.Append("[" + t + "]" + c.TrimEnd('|'));
                                }
                            }

                            // A trailing '|', such as the one after a [link] target, is removed.
                            newButton.PressCode = press.ToString().TrimEnd('|');

                            // The same builder is emptied and reused for the release part.
                            press.Remove(0, press.Length);

                            // The release part is built exactly like the press part above.
                            if (releaseMacro.IndexOf('[') > 0)
                            {
                                // Device and name are read as for the press part, with the same '
                                // [' requirement.
                                string s = releaseMacro.Substring(releaseMacro.IndexOf('[') + 1).TrimEnd(']');
                                string n = releaseMacro.Substring(0, releaseMacro.IndexOf(" ["));
                                string t = xmlParser.XmlGetButtonType(s, n).ToLower();
                                string c = "";
                                if (t.StartsWith("et"))
                                {
                                    c = xmlParser.XmlGetLearnedCode(s, n);
                                    if (!c.EndsWith("\\/n") && !c.EndsWith("\\/r") && !c.EndsWith("\\/rn") && !c.EndsWith("\\//"))
                                    {
                                        c = c.Trim() + @"\/n";
                                    }
                                    string host1 = xmlParser.XmlGetButtonRemoteHost(s, n);
                                    string port1 = xmlParser.XmlGetButtonRemotePort(s, n);
                                    string port3g1 = xmlParser.XmlGetButtonRemotePort3G(s, n);
                                    string p = xmlParser.XmlGetIPServerProtocol("event", xmlParser.XmlGetButtonRemoteHostName(s, n));
                                    press.Append("[" + t + "]" + (p == "UDP" ? "UDP%" : "") + host1 + ":" + port1 + ":" + port3g1 + ":" + c.TrimEnd('|').TrimStart('/'));
                                }
                                else if (t.StartsWith("gc"))
                                {
                                    string gchost1 = xmlParser.XmlGetButtonGCHost(s, n);
                                    if (gchost1.StartsWith("itach:"))
                                    {
                                        c = xmlParser.compressGC(xmlParser.XmlGetLearnedCode(s, n));
                                        gchost1 = gchost1.Substring(gchost1.IndexOf(":") + 1);
                                    }
                                    else if (gchost1.StartsWith("gc100:"))
                                    {
                                        c = xmlParser.XmlGetLearnedCode(s, n);
                                        gchost1 = gchost1.Substring(gchost1.IndexOf(":") + 1);
                                    }
                                    else
                                    {
                                        c = xmlParser.XmlGetLearnedCode(s, n);
                                    }
                                    string gcport1 = xmlParser.XmlGetButtonGCPort(s, n);
                                    string gcport3g1 = xmlParser.XmlGetButtonGCPort3G(s, n);
                                    press.Append("[" + t + "]" + gchost1 + ":" + gcport1 + ":" + gcport3g1 + ":" + c.TrimEnd('|'));
                                }
                                else if (t.StartsWith("http"))
                                {
                                    c = xmlParser.XmlGetLearnedCode(s, n);
                                    string httphost1 = xmlParser.XmlGetButtonHttpHost(s, n);
                                    string httpport1 = xmlParser.XmlGetButtonHttpPort(s, n);
                                    string httpport3g1 = xmlParser.XmlGetButtonHttpPort3G(s, n);
                                    string httpmethod1 = xmlParser.XmlGetButtonHttpMethod(s, n);

                                    press.Append("[" + t + "]" + httphost1 + ":" + httpport1 + ":" + httpport3g1 + ":" + httpmethod1 + ":" + c.TrimEnd('|').TrimStart('/'));

                                    string macroProps = xmlParser.XmlGetCombinedButtonProps(xmlParser.ActivityName, xmlParser.LocationName, s, n, "").Replace("[~]", "[_]").Replace("[~~]", "[__]");
                                    if (macroProps != "")
                                    {
                                        press.Append("<properties>" + macroProps + "</properties>");
                                    }
                                }
                                else if (t == "url")
                                {
                                    c = xmlParser.XmlGetLearnedCode(s, n);
                                    press.Append("[" + t + "]" + c);
                                }
                                else if (t == "link")
                                {
                                    c = xmlParser.XmlGetLinkActivity(s, n);
                                    press.Append("[link]" + c + "|");
                                }
                                else if (t.StartsWith("ahk"))
                                {
                                    c = xmlParser.XmlGetLearnedCode(s, n);
                                    press.Append("[" + t + "]" + c.TrimEnd('|'));
                                }
                                else
                                {
                                    c = xmlParser.XmlGetLearnedCode(s, n);
                                    press.Append("[" + t + "]" + c.TrimEnd('|'));
                                }
                            }

                            // Same trailing '|' removal as for PressCode.
                            newButton.ReleaseCode = press.ToString().TrimEnd('|');

                            // Macros with a {press} part send PressCode on mouse-down and
                            // ReleaseCode on mouse-up.
                            newButton.MouseDown += new MouseEventHandler(remoteButton_MouseDown);
                            newButton.MouseUp += new MouseEventHandler(remoteButton_MouseUp);
                            // The inner ButtonImage control receives clicks that land on the
                            // picture itself, so it gets its own handlers, which find the button
                            // through Parent.
                            newButton.ButtonImage.MouseDown += new MouseEventHandler(remoteButtonControl_MouseDown);
                            newButton.ButtonImage.MouseUp += new MouseEventHandler(remoteButtonControl_MouseUp);
                        }
                        // set up some new event handlers for slider buttons
                        else if (newButton.ButtonType.EndsWith("+") || newButton.ButtonType.EndsWith("+<"))
                        {
                            // Slider types, ending in '+' or '+<', use the same down/up handlers.
                            // All other buttons send once per click.
                            newButton.MouseDown += new MouseEventHandler(remoteButton_MouseDown);
                            newButton.MouseUp += new MouseEventHandler(remoteButton_MouseUp);
                            newButton.ButtonImage.MouseDown += new MouseEventHandler(remoteButtonControl_MouseDown);
                            newButton.ButtonImage.MouseUp += new MouseEventHandler(remoteButtonControl_MouseUp);
                        }
                        else
                        {
                            // Ordinary buttons send once on a completed left click, through
                            // clickThatButton.
                            newButton.MouseClick += new MouseEventHandler(remoteButton_MouseClick);
                            newButton.ButtonImage.MouseClick += new MouseEventHandler(remoteButtonControl_MouseClick);
                        }
                        if (!newButton.TextLocation.Contains("disabled"))
                        {
                            // The hand cursor appears only on active buttons.
                            newButton.Cursor = Cursors.Hand;
                        }

                        // add button to activity or as child of slider (if found as a control)
                        if (temp[29] != null && temp[29] != "" && temp[29].Contains("^"))
                        {
                            // A button naming a parent slider as 'device^button' is nested inside
                            // it. Only buttons already added at the top level are searched, so the
                            // slider row must come earlier in the list. If no slider is found, the
                            // button goes on the layout itself.
                            string sliderDevice = temp[29].Split(new char[] { '^' })[0];
                            string sliderButton = temp[29].Split(new char[] { '^' })[1];
                            RemoteImageButton foundSlider = null;

                            foreach (Control c in RemoteLayout.Controls)
                            {
                                // Only top-level controls are compared, so a slider that is itself
                                // nested cannot serve as a parent.
                                if (c.GetType() == typeof(RemoteImageButton) && ((RemoteImageButton)c).DeviceName == sliderDevice && ((RemoteImageButton)c).ButtonName == sliderButton)
                                {
                                    foundSlider = (RemoteImageButton)c;
                                    break;
                                }
                            }

                            if (foundSlider != null)
                            {
                                // The nested button keeps its Top and Left, which now count from
                                // the slider's corner.
                                foundSlider.Controls.Add(newButton);

                                // The slider's own image is sent to the back so the nested button
                                // draws above it.
                                if (foundSlider.ButtonImage != null)
                                {
                                    foundSlider.ButtonImage.SendToBack();
                                }
                            }
                            else
                            {
                                RemoteLayout.Controls.Add(newButton);
                            }
                        }
                        else
                        {
                            RemoteLayout.Controls.Add(newButton);
                        }

                        // When the background is shared with the previous page, the invalidate is
                        // skipped.
                        if (!isBackgroundLink)
                        {
                            newButton.Invalidate();
                        }
                        // The layout grows to cover each button plus 2 px. Example: a button at
                        // top 450 with height 40 makes a 480-high layout 492 high.
                        if (unsized)
                        {
                            if (newButton.Top + newButton.Height > RemoteLayout.Height)
                            {
                                RemoteLayout.Height = newButton.Top + newButton.Height + 2;
                            }
                            if (newButton.Left + newButton.Width > RemoteLayout.Width)
                            {
                                RemoteLayout.Width = newButton.Left + newButton.Width + 2;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A bad row shows its error and the loop continues with the next row, so one
                    // message box can appear per faulty row.
                    MessageBox.Show(ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Reset here so the shared-background state applies to this load only.
            isBackgroundLink = false;
            // Bar, labels and combo are fitted to the final unzoomed layout width before the zoom
            // is applied.
            this.pnlNav.Width = this.RemoteLayout.Width;
            this.lblX.Left = pnlNav.Width - lblX.Width;
            this.lblMin.Left = (pnlNav.Width - lblX.Width) - lblMin.Width;

            cbRemotes.Width = RemoteLayout.Width - lblX.Width - lblMin.Width - Mover.Width;

            // load zoom level and apply
            float z = xmlParser.XmlGetActivityZoom(activity, location);
            // originalHeight must be recorded before zoomTo. Every later zoom step computes resize
            // from it to get back to this unzoomed size.
            this.originalHeight = RemoteLayout.Height;
            // The layout is at its unzoomed size here, as zoomTo requires.
            this.zoomTo(z);

            // The layout, hidden at the start of the load unless the background was shared, is
            // shown again.
            this.RemoteLayout.Visible = true;
            this.RemoteLayout.ResumeLayout();
            // Update paints the layout at once instead of waiting for the message queue.
            this.RemoteLayout.Update();

            // The page is shown and painted before its auto-exec command runs.
            if (autoExecButton != null)
            {
                // clicking is cleared so a link run by the auto-exec button loads its page.
                clicking = false;
                // Show makes the window visible before the command runs, and DoEvents lets it
                // paint.
                Show();
                Application.DoEvents();
                clickThatButton(autoExecButton);
            }
        }

        private void remoteButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Disabled buttons ignore presses.
            if (((RemoteImageButton)sender).TextLocation.Contains("disabled"))
            {
                return;
            }

            // Only the left button sends anything.
            if (e.Button == MouseButtons.Left)
            {
                // A press code marks a press/release macro: the code runs here and the release
                // code in mouse-up.
                if (((RemoteImageButton)sender).PressCode != null && ((RemoteImageButton)sender).PressCode != "")
                {
                    // saveUpImage and rotateUpImage are single form fields, so they describe only
                    // the most recent press.
                    saveUpImage = null;
                    rotateUpImage = false;
                    ((RemoteImageButton)sender).Visible = false;
                    // Pressed look, undone by the mouse-up handler. An alternate image is swapped
                    // in and the normal one kept in saveUpImage. With ^auto^ the drawing is turned
                    // by 180 degrees. Otherwise the button is shifted 2 px right and down.
                    if (((RemoteImageButton)sender).AltButtonFile != null && ((RemoteImageButton)sender).AltButtonFile != "" && ((RemoteImageButton)sender).AltButtonFile != "^auto^")
                    {
                        // The normal image is kept for mouse-up, which puts it back.
                        saveUpImage = ((RemoteImageButton)sender).Image;
                        ((RemoteImageButton)sender).Image = DeviceLayout.instance.GetImageFromZip(((RemoteImageButton)sender).ButtonPack, ((RemoteImageButton)sender).AltButtonFile);
                    }
                    else
                        if (((RemoteImageButton)sender).AltButtonFile != null && ((RemoteImageButton)sender).AltButtonFile == "^auto^")
                        {
                            // A button without a RotateImage borrows its current image for the
                            // turn. rotateUpImage marks the borrowed image to be cleared again on
                            // release.
                            if (((RemoteImageButton)sender).RotateImage == null)
                            {
                                ((RemoteImageButton)sender).RotateImage = ((RemoteImageButton)sender).Image;
                                rotateUpImage = true;
                            }
                            // The ±180 step maps 0 to 180, 180 to 0, 90 to -90 and -90 to 90.
                            // Applying it again on release therefore restores the original angle.
                            // RotateText receives the angle from before the turn.
                            int temp = ((RemoteImageButton)sender).rotation;
                            if (((RemoteImageButton)sender).rotation <= 0)
                            {
                                ((RemoteImageButton)sender).rotation += 180;
                            }
                            else
                            {
                                ((RemoteImageButton)sender).rotation -= 180;
                            }

                            ((RemoteImageButton)sender).RotateText = temp;
                        }
                        else
                        {
                            ((RemoteImageButton)sender).Top += 2;
                            ((RemoteImageButton)sender).Left += 2;
                        }
                    ((RemoteImageButton)sender).Invalidate();
                    ((RemoteImageButton)sender).Visible = true;

                    // Combo item to switch to when the press code is a link.
                    string execButton = "";

                    // A press code containing [link] has the form [link]Location^Activity,
                    // optionally followed by :no_history, and switches pages instead of sending
                    // anything. Example: '[link]Den^Movies:no_history' selects 'Den - Movies'. The
                    // part after '^' is required; without it the [1] index throws.
                    if (((RemoteImageButton)sender).PressCode.ToLower().Contains("[link]"))
                    {
                        // Lets pending paints run, so the pressed look shows before the page
                        // changes.
                        Application.DoEvents();
                        // Text after the first ']'. Example: '[link]Den^Movies:no_history' gives
                        // 'Den^Movies:no_history'.
                        string remote = ((RemoteImageButton)sender).PressCode.Substring(((RemoteImageButton)sender).PressCode.IndexOf("]") + 1);
                        if (remote != null && remote != "")
                        {
                            // remove :no_history
                            execButton = remote.Split(new char[] { '^' })[0] +" - "+ remote.Split(new char[] { '^' })[1];
                            // Example: 'Den - Movies:no_history' becomes 'Den - Movies'.
                            execButton = execButton.Replace(":no_history","");
                        }

                        if (execButton != "")
                        {
                            // clicking is false while the combo is set, so the selection handler
                            // loads the page; currentRemote then names that page.
                            this.clicking = false;
                            this.cbRemotes.SelectedItem = execButton;
                            currentRemote = execButton;
                            this.clicking = true;
                            // Returns right after the page switch. Reloading the page removed the
                            // old buttons, including this one.
                            return;
                        }
                    }
                    else
                    {
                        // Service is created by the first command that needs it and kept until the
                        // form closes or is hidden with X.
                        if (svc == null)
                        {
                            svc = new Service();
                        }
                        // '~' in the code reaches Service as '=_='. LoadRemote rewrote macro
                        // property separators to [_] and [__] so they carry no '~' into this
                        // replacement.
                        svc.TestCode = ((RemoteImageButton)sender).PressCode.Replace("~", "=_=");
                        if (svc.TestCode != null && svc.TestCode != "")
                        {
                            // Both flags are false here. The reply may update one label below.
                            string s = svc.ExecuteIrCommand(false, false);
                            // A reply of the form Name^text sets the label of the first top-level
                            // button with that ButtonName. Name^text[@]pack/file also loads that
                            // image, taking the pack from the part before the first '/'. Example:
                            // 'Input^HDMI[@]icons/hdmi.png' sets Text to 'HDMI' and loads
                            // 'icons/hdmi.png' from pack 'icons'.
                            if (s != null && s != "" && s.Contains("^"))
                            {
                                // Button name before the first '^'; the rest is the new label,
                                // optionally with '[@]' and an image path.
                                string bname = s.Substring(0, s.IndexOf('^'));
                                string thestring = s.Substring(s.IndexOf('^') + 1);
                                // Only top-level buttons of the page are searched, and the first
                                // match is changed.
                                foreach (Control c in RemoteLayout.Controls)
                                {
                                    if (c.GetType() == typeof(RemoteImageButton))
                                    {
                                        if (((RemoteImageButton)c).ButtonName == bname)
                                        {
                                            if (thestring.Contains("[@]"))
                                            {
                                                string text = thestring.Substring(0, thestring.IndexOf("[@]"));
                                                string path = thestring.Substring(thestring.IndexOf("[@]") + 3);
                                                ((RemoteImageButton)c).Text = text;
                                                ((RemoteImageButton)c).BackgroundImage = DeviceLayout.instance.GetImageFromZip(path.Substring(0,path.IndexOf("/")), path);
                                                break;
                                            }
                                            else
                                            {
                                                ((RemoteImageButton)c).Text = thestring;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A button without a press code sends on mouse-down and then repeats while it
                    // is held. The mouse-up handler clears buttonDown.
                    this.buttonDown = true;

                    Application.DoEvents();
                    // While clicking is true, a selection change inside the command only records
                    // currentRemote instead of loading a page.
                    this.clicking = true;
                    // Page showing before the command.
                    currentRemote = (string)cbRemotes.SelectedItem;
                    this.clickThatButton((RemoteImageButton)sender);
                    // Written back after the command, so the combo ends on whatever page
                    // currentRemote names.
                    this.cbRemotes.SelectedItem = currentRemote;
                    this.clicking = false;

                    // Blocks in a loop until mouse-up clears buttonDown or a command fails.
                    StartRepeating(sender, e);
                }
            }
        }
        
        /// <summary>
        /// Same as remoteButton_MouseDown, but for clicks on the button's inner ButtonImage
        /// control, reached through Parent, which must be a RemoteImageButton. Unlike the button
        /// handler, this one applies the pressed look before checking for a press code.
        /// </summary>
        private void remoteButtonControl_MouseDown(object sender, MouseEventArgs e)
        {
            // The sender is the inner image control; its Parent is the button whose settings are
            // used throughout.
            if (((RemoteImageButton)((Control)sender).Parent).TextLocation.Contains("disabled"))
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                // The pressed look is applied here for every left press, before the press code is
                // checked.
                saveUpImage = null;
                rotateUpImage = false;
                ((RemoteImageButton)((Control)sender).Parent).Visible = false;
                if (((RemoteImageButton)((Control)sender).Parent).AltButtonFile != null && ((RemoteImageButton)((Control)sender).Parent).AltButtonFile != "" && ((RemoteImageButton)((Control)sender).Parent).AltButtonFile != "^auto^")
                {
                    saveUpImage = ((RemoteImageButton)((Control)sender).Parent).Image;
                    ((RemoteImageButton)((Control)sender).Parent).Image = DeviceLayout.instance.GetImageFromZip(((RemoteImageButton)((Control)sender).Parent).ButtonPack, ((RemoteImageButton)((Control)sender).Parent).AltButtonFile);
                }
                else
                    if (((RemoteImageButton)((Control)sender).Parent).AltButtonFile != null && ((RemoteImageButton)((Control)sender).Parent).AltButtonFile == "^auto^")
                    {
                        if (((RemoteImageButton)((Control)sender).Parent).RotateImage == null)
                        {
                            ((RemoteImageButton)((Control)sender).Parent).RotateImage = ((RemoteImageButton)((Control)sender).Parent).Image;
                            rotateUpImage = true;
                        }
                        int temp = ((RemoteImageButton)((Control)sender).Parent).rotation;
                        if (((RemoteImageButton)((Control)sender).Parent).rotation <= 0)
                        {
                            ((RemoteImageButton)((Control)sender).Parent).rotation += 180;
                        }
                        else
                        {
                            ((RemoteImageButton)((Control)sender).Parent).rotation -= 180;
                        }

                        ((RemoteImageButton)((Control)sender).Parent).RotateText = temp;
                    }
                    else
                    {
                        ((RemoteImageButton)((Control)sender).Parent).Top += 2;
                        ((RemoteImageButton)((Control)sender).Parent).Left += 2;
                    }
                ((RemoteImageButton)((Control)sender).Parent).Invalidate();
                ((RemoteImageButton)((Control)sender).Parent).Visible = true;

                // From here the branches match remoteButton_MouseDown, with the button taken from
                // Parent.
                if (((RemoteImageButton)((Control)sender).Parent).PressCode != null && ((RemoteImageButton)((Control)sender).Parent).PressCode != "")
                {
                    Application.DoEvents();

                    string execButton = "";
                    if (((RemoteImageButton)((Control)sender).Parent).PressCode.ToLower().Contains("[link]"))
                    {
                        string remote = ((RemoteImageButton)((Control)sender).Parent).PressCode.Substring(((RemoteImageButton)((Control)sender).Parent).PressCode.IndexOf("]") + 1);
                        if (remote != null && remote != "")
                        {
                            // remove :no_history
                            execButton = remote.Split(new char[] { '^' })[0] + " - " + remote.Split(new char[] { '^' })[1];
                            execButton = execButton.Replace(":no_history", "");
                        }

                        if (execButton != "")
                        {
                            this.clicking = false;
                            this.cbRemotes.SelectedItem = execButton;
                            currentRemote = execButton;
                            this.clicking = true;
                            return;
                        }
                    }
                    else
                    {
                        if (svc == null)
                        {
                            svc = new Service();
                        }
                        svc.TestCode = ((RemoteImageButton)((Control)sender).Parent).PressCode.Replace("~", "=_=");
                        if (svc.TestCode != null && svc.TestCode != "")
                        {
                            string s = svc.ExecuteIrCommand(false, false);
                            if (s != null && s != "" && s.Contains("^"))
                            {
                                string bname = s.Substring(0, s.IndexOf('^'));
                                string thestring = s.Substring(s.IndexOf('^') + 1);
                                foreach (Control c in RemoteLayout.Controls)
                                {
                                    if (c.GetType() == typeof(RemoteImageButton))
                                    {
                                        if (((RemoteImageButton)c).ButtonName == bname)
                                        {
                                            if (thestring.Contains("[@]"))
                                            {
                                                string text = thestring.Substring(0, thestring.IndexOf("[@]"));
                                                string path = thestring.Substring(thestring.IndexOf("[@]") + 3);
                                                ((RemoteImageButton)c).Text = text;
                                                ((RemoteImageButton)c).BackgroundImage = DeviceLayout.instance.GetImageFromZip(path.Substring(0, path.IndexOf("/")), path);
                                                break;
                                            }
                                            else
                                            {
                                                ((RemoteImageButton)c).Text = thestring;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // No press code: send once, then repeat while held, as for presses on the
                    // button itself.
                    this.buttonDown = true;

                    Application.DoEvents();
                    this.clicking = true;
                    currentRemote = (string)cbRemotes.SelectedItem;
                    this.clickThatButton((RemoteImageButton)((Control)sender).Parent);
                    this.cbRemotes.SelectedItem = currentRemote;
                    this.clicking = false;

                    // The control variant reads the button from Parent on each pass of the loop.
                    StartRepeatingControl(sender, e);
                }
            }
        }

        /// <summary>
        /// Sends the release code of a press/release macro, or ends hold-to-repeat, and then undoes
        /// the pressed look.
        /// </summary>
        private void remoteButton_MouseUp(object sender, MouseEventArgs e) 
        {
            // Disabled buttons ignore releases, as they ignore presses.
            if (((RemoteImageButton)sender).TextLocation.Contains("disabled"))
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // A release code runs only for press/release macros; other buttons only end
                // hold-to-repeat below.
                if (((RemoteImageButton)sender).ReleaseCode != null && ((RemoteImageButton)sender).ReleaseCode != "")
                {
                    string execButton = "";

                    // A link in the release code switches the page. Unlike mouse-down there is no
                    // return here, so the pressed look is undone afterwards.
                    if (((RemoteImageButton)sender).ReleaseCode.ToLower().Contains("[link]"))
                    {
                        string remote = ((RemoteImageButton)sender).ReleaseCode.Substring(((RemoteImageButton)sender).ReleaseCode.IndexOf("]") + 1);
                        if (remote != null && remote != "")
                        {
                            // remove :no_history
                            execButton = remote.Split(new char[] { '^' })[0] + " - " + remote.Split(new char[] { '^' })[1];
                            execButton = execButton.Replace(":no_history", "");
                        }

                        if (execButton != "")
                        {
                            this.clicking = false;
                            this.cbRemotes.SelectedItem = execButton;
                            currentRemote = execButton;
                            this.clicking = true;
                        }
                    }
                    else
                    {
                        if (svc == null)
                        {
                            svc = new Service();
                        }
                        // Same '~' replacement as for the press code.
                        svc.TestCode = ((RemoteImageButton)sender).ReleaseCode.Replace("~", "=_=");
                        if (svc.TestCode != null && svc.TestCode != "")
                        {
                            // The reply gets the same single Name^text handling as in mouse-down.
                            string s = svc.ExecuteIrCommand(false, false);
                            if (s != null && s != "" && s.Contains("^"))
                            {
                                string bname = s.Substring(0, s.IndexOf('^'));
                                string thestring = s.Substring(s.IndexOf('^') + 1);
                                foreach (Control c in RemoteLayout.Controls)
                                {
                                    if (c.GetType() == typeof(RemoteImageButton))
                                    {
                                        if (((RemoteImageButton)c).ButtonName == bname)
                                        {
                                            if (thestring.Contains("[@]"))
                                            {
                                                string text = thestring.Substring(0, thestring.IndexOf("[@]"));
                                                string path = thestring.Substring(thestring.IndexOf("[@]") + 3);
                                                ((RemoteImageButton)c).Text = text;
                                                ((RemoteImageButton)c).BackgroundImage = DeviceLayout.instance.GetImageFromZip(path.Substring(0, path.IndexOf("/")), path);
                                                break;
                                            }
                                            else
                                            {
                                                ((RemoteImageButton)c).Text = thestring;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without a release code, the mouse-up only stops the repeat loop that is
                    // running inside mouse-down.
                    buttonDown = false;
                }
                ((RemoteImageButton)sender).Visible = false;
                // Undoes the pressed look in the same three cases. saveUpImage is checked first,
                // so an alternate image takes precedence over ^auto^.
                if (saveUpImage != null)
                {
                    ((RemoteImageButton)sender).Image = saveUpImage;
                }
                else
                    if (((RemoteImageButton)sender).AltButtonFile != null && ((RemoteImageButton)sender).AltButtonFile == "^auto^")
                    {
                        // Applying the ±180 step again restores the angle. Example: 180 after the
                        // press goes back to 0.
                        if (((RemoteImageButton)sender).rotation <= 0)
                        {
                            ((RemoteImageButton)sender).rotation += 180;
                        }
                        else
                        {
                            ((RemoteImageButton)sender).rotation -= 180;
                        }
                        if (rotateUpImage)
                        {
                            ((RemoteImageButton)sender).RotateImage = null;
                        }
                    }
                    else
                    {
                        ((RemoteImageButton)sender).Top -= 2;
                        ((RemoteImageButton)sender).Left -= 2;
                    }
                ((RemoteImageButton)sender).Invalidate();
                ((RemoteImageButton)sender).Visible = true;
                // Lets the restored button paint at once.
                Application.DoEvents();
            }
        }
        
        /// <summary>
        /// Same as remoteButton_MouseUp, but for the inner ButtonImage control, reaching the button
        /// through Parent.
        /// </summary>
        private void remoteButtonControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Checks the parent button, like the press handler for the inner control.
            if (((RemoteImageButton)((Control)sender).Parent).TextLocation.Contains("disabled"))
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // Release handling matches remoteButton_MouseUp, with the button taken from
                // Parent.
                if (((RemoteImageButton)((Control)sender).Parent).ReleaseCode != null && ((RemoteImageButton)((Control)sender).Parent).ReleaseCode != "")
                {
                    string execButton = "";

                    if (((RemoteImageButton)((Control)sender).Parent).ReleaseCode.ToLower().Contains("[link]"))
                    {
                        string remote = ((RemoteImageButton)((Control)sender).Parent).ReleaseCode.Substring(((RemoteImageButton)((Control)sender).Parent).ReleaseCode.IndexOf("]") + 1);
                        if (remote != null && remote != "")
                        {
                            // remove :no_history
                            execButton = remote.Split(new char[] { '^' })[0] + " - " + remote.Split(new char[] { '^' })[1];
                            execButton = execButton.Replace(":no_history", "");
                        }

                        if (execButton != "")
                        {
                            this.clicking = false;
                            this.cbRemotes.SelectedItem = execButton;
                            currentRemote = execButton;
                            this.clicking = true;
                        }
                    }
                    else
                    {
                        if (svc == null)
                        {
                            svc = new Service();
                        }
                        svc.TestCode = ((RemoteImageButton)((Control)sender).Parent).ReleaseCode.Replace("~", "=_=");
                        if (svc.TestCode != null && svc.TestCode != "")
                        {
                            string s = svc.ExecuteIrCommand(false, false);
                            if (s != null && s != "" && s.Contains("^"))
                            {
                                string bname = s.Substring(0, s.IndexOf('^'));
                                string thestring = s.Substring(s.IndexOf('^') + 1);
                                foreach (Control c in RemoteLayout.Controls)
                                {
                                    if (c.GetType() == typeof(RemoteImageButton))
                                    {
                                        if (((RemoteImageButton)c).ButtonName == bname)
                                        {
                                            if (thestring.Contains("[@]"))
                                            {
                                                string text = thestring.Substring(0, thestring.IndexOf("[@]"));
                                                string path = thestring.Substring(thestring.IndexOf("[@]") + 3);
                                                ((RemoteImageButton)c).Text = text;
                                                ((RemoteImageButton)c).BackgroundImage = DeviceLayout.instance.GetImageFromZip(path.Substring(0, path.IndexOf("/")), path);
                                                break;
                                            }
                                            else
                                            {
                                                ((RemoteImageButton)c).Text = thestring;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Ends the repeat loop of StartRepeatingControl.
                    buttonDown = false;
                }
                ((RemoteImageButton)((Control)sender).Parent).Visible = false;
                if (saveUpImage != null)
                {
                    ((RemoteImageButton)((Control)sender).Parent).Image = saveUpImage;
                }
                else
                    if (((RemoteImageButton)((Control)sender).Parent).AltButtonFile != null && ((RemoteImageButton)((Control)sender).Parent).AltButtonFile == "^auto^")
                    {
                        if (((RemoteImageButton)((Control)sender).Parent).rotation <= 0)
                        {
                            ((RemoteImageButton)((Control)sender).Parent).rotation += 180;
                        }
                        else
                        {
                            ((RemoteImageButton)((Control)sender).Parent).rotation -= 180;
                        }
                        if (rotateUpImage)
                        {
                            ((RemoteImageButton)((Control)sender).Parent).RotateImage = null;
                        }
                    }
                    else
                    {
                        ((RemoteImageButton)((Control)sender).Parent).Top -= 2;
                        ((RemoteImageButton)((Control)sender).Parent).Left -= 2;
                    }
                ((RemoteImageButton)((Control)sender).Parent).Invalidate();
                ((RemoteImageButton)((Control)sender).Parent).Visible = true;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Sends the button again every RepeatInterval seconds until buttonDown is cleared. The
        /// loop runs on the UI thread: DoEvents is what lets the mouse-up handler run and clear
        /// buttonDown, and Thread.Sleep blocks all input in between, so a release is noticed only
        /// after the current sleep. Example: RepeatInterval '0.25' waits 250 ms after each send,
        /// after an initial 250 ms hold delay.
        /// </summary>
        private void StartRepeating(object sender, MouseEventArgs e)
        {
            // Initial hold delay before the first repeat.
            Thread.Sleep(250);
            // Lets a quick release run mouse-up and clear buttonDown, so a short press sends only
            // once.
            Application.DoEvents();
            while (buttonDown)
            {
                // Same clicking bracket as a single click, so a link inside the repeated command
                // still moves the page.
                this.clicking = true;
                currentRemote = (string)cbRemotes.SelectedItem;
                this.clickThatButton((RemoteImageButton)sender);
                this.cbRemotes.SelectedItem = currentRemote;
                this.clicking = false;

                // Processes input, including the mouse-up that ends the loop.
                Application.DoEvents();

                // RepeatInterval must parse as a float in the current culture. An empty or
                // non-numeric value throws out of this loop.
                Thread.Sleep((int)(float.Parse(((RemoteImageButton)sender).RepeatInterval) * 1000));
            }
        }

        /// <summary>
        /// Same as StartRepeating for a press on the inner ButtonImage control. The button is taken
        /// from Parent on every pass.
        /// </summary>
        private void StartRepeatingControl(object sender, MouseEventArgs e)
        {
            // Same 250 ms hold delay as StartRepeating.
            Thread.Sleep(250);
            Application.DoEvents();
            while (buttonDown)
            {
                this.clicking = true;
                currentRemote = (string)cbRemotes.SelectedItem;
                this.clickThatButton((RemoteImageButton)((Control)sender).Parent);
                this.cbRemotes.SelectedItem = currentRemote;
                this.clicking = false;

                Application.DoEvents();

                // Example: RepeatInterval '1.5' waits 1500 ms. The value is read from the parent
                // on each pass.
                Thread.Sleep((int)(float.Parse(((RemoteImageButton)((Control)sender).Parent).RepeatInterval) * 1000));
            }
        }

        private void remoteButton_MouseClick(object sender, MouseEventArgs e)
        {
            // Disabled buttons ignore clicks.
            if (((RemoteImageButton)sender).TextLocation.Contains("disabled"))
            {
                return;
            }

            // Only the left button sends.
            if (e.Button == MouseButtons.Left)
            {
                // currentRemote is read before the command and written back after it. A link
                // inside the command sets currentRemote to the linked page, so the combo stays
                // there. Otherwise the combo returns to the page that was showing.
                this.clicking = true;
                currentRemote = (string)cbRemotes.SelectedItem;
                this.clickThatButton((RemoteImageButton)sender);
                this.cbRemotes.SelectedItem = currentRemote;
                this.clicking = false;
            }
        }

        /// <summary>
        /// Same as remoteButton_MouseClick for a click on the inner ButtonImage control.
        /// </summary>
        private void remoteButtonControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (((RemoteImageButton)((Control)sender).Parent).TextLocation.Contains("disabled"))
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                // Same bracket around clickThatButton as in remoteButton_MouseClick, for clicks on
                // the inner image.
                this.clicking = true;
                currentRemote = (string)cbRemotes.SelectedItem;
                this.clickThatButton((RemoteImageButton)((Control)sender).Parent);
                this.cbRemotes.SelectedItem = currentRemote;
                this.clicking = false;
            }
        }

        /// <summary>
        /// Opens the line-based connection to the remote server. Failures are reported here and not
        /// rethrown, so callers carry on either way.
        /// </summary>
        private void openProxySocket(string host, int port)
        {
            try
            {
                // A new client replaces the field on every call.
                tcpClient = new TcpClient();
                try
                {
                    // The host is tried as an IP literal first. IPAddress.Parse throws for a name,
                    // which falls through to a connect by host name.
                    tcpClient.Connect(IPAddress.Parse(host), port);
                }
                catch
                {
                    try
                    {
                        // Connect by host name, used when the host is not an IP literal or the
                        // connect to the literal failed.
                        tcpClient.Connect(host, port);
                    }
                    catch (Exception e)
                    {
                        // A failed name connect goes to the outer catch and its message box.
                        throw e;
                    }
                } 
                // The writer buffers, so each send flushes its line.
                if (tcpClient.Connected)
                {
                    // Stream, writer and reader are created only for a connected client; the send
                    // paths use the writer.
                    proxyStream = tcpClient.GetStream();
                    proxyWriter = new StreamWriter(proxyStream);
                    proxyReader = new StreamReader(proxyStream);
                }
				else
                {
                    // Shown when Connect returned without an exception but the client is not
                    // connected.
                    MessageBox.Show("Unable to connect to remote TouchControl Server at " +host +":" +port +".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception e)
            {
                // Any exception is shown here and not rethrown, so the caller carries on.
                MessageBox.Show(e.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs one button's command with a press animation around it. It chooses the transport
        /// from the button type, applies Name^text replies to button labels, and afterwards clicks
        /// every button listed after [#] in a reply. Exceptions from any transport reach the catch
        /// near the end and produce one message box.
        /// </summary>
        internal void clickThatButton(RemoteImageButton currentButton)
        {
            // Text after [#] in a reply: the list of buttons clicked once this one has finished.
            string testString = null;
            // The pending auto-exec button is taken over and the field cleared, so LoadRemote's
            // auto-exec fires only once. Comparing execAtEnd with currentButton tells whether this
            // call is the page's auto-exec run.
            RemoteImageButton execAtEnd = autoExecButton;
            autoExecButton = null;

            // True when this call borrowed the current image as RotateImage for the ^auto^ turn.
            bool restoreRotateImage = false;

            // Normal image saved while the alternate image is shown; restored at the end.
            Image saveImage = null;
            currentButton.Visible = false;
            if (currentButton.AltButtonFile != null && currentButton.AltButtonFile != "" && currentButton.AltButtonFile != "^auto^")
            {
                saveImage = currentButton.Image;
                // If the alternate image cannot be loaded, the normal one stays; it is still put
                // back at the end.
                try
                {
                    currentButton.Image = DeviceLayout.instance.GetImageFromZip(currentButton.ButtonPack, currentButton.AltButtonFile);
                }
                catch { }
            }
            else
                if (currentButton.AltButtonFile != null && currentButton.AltButtonFile == "^auto^")
                {
                    if (currentButton.RotateImage == null)
                    {
                        currentButton.RotateImage = currentButton.Image;
                        restoreRotateImage = true;
                    }
                    // temp holds the angle from before the turn for RotateText.
                    int temp = currentButton.rotation;
                    if (currentButton.rotation <= 0)
                    {
                        currentButton.rotation += 180;
                    }
                    else
                    {
                        currentButton.rotation -= 180;
                    }

                    currentButton.RotateText = temp;
                }
                else
                {
                    // 2 px shift for the pressed look; undone at the end of the method.
                    currentButton.Top += 2;
                    currentButton.Left += 2;
                }
            currentButton.Invalidate();
            currentButton.Visible = true;
            // Lets the pressed look paint before the command runs.
            Application.DoEvents();

            try
            {
                // ButtonType from the row; only a null type is looked up again in the
                // configuration.
                string testType = currentButton.ButtonType;
                if (testType == null)
                {
                    testType = xmlParser.XmlGetButtonType(currentButton.DeviceName, currentButton.ButtonName);
                }

                // Link buttons switch pages instead of sending a command.
                if (testType.ToLower() == "link")
                {
                    string remote = "";

                    // The [bg] and [pop] prefixes are removed from LinkActivity on the button
                    // itself, so later clicks see only the bare target.
                    if (currentButton.LinkActivity.StartsWith("[bg]"))
                    {
                        currentButton.LinkActivity = currentButton.LinkActivity.Replace("[bg]", "");
                    }
                    else if (currentButton.LinkActivity.StartsWith("[pop]"))
                    {
                        currentButton.LinkActivity = currentButton.LinkActivity.Replace("[pop]", "");
                    }

                    // 'Location^Activity' becomes the combo item 'Location - Activity', and
                    // ':no_history' is removed. Example: 'Den^Movies:no_history' selects 'Den -
                    // Movies'.
                    if (currentButton.LinkActivity.Contains("^"))
                    {
                        // Example: 'Den^Movies' becomes 'Den - Movies'.
                        remote = currentButton.LinkActivity.Split(new char[] { '^' })[0] + " - " + currentButton.LinkActivity.Split(new char[] { '^' })[1];
                        remote = remote.Replace(":no_history","");
                    }
                    else
                    {
                        // A target of [go back] returns to lastRemote. Any other target without
                        // '^' leaves remote empty.
                        if (currentButton.LinkActivity.Contains("[go back]"))
                        {
                            // The page left on the last selection change.
                            remote = lastRemote;
                        }
                    }

                    // clicking is dropped so that this assignment loads the linked page.
                    // currentRemote is then set to that page, so the caller writing currentRemote
                    // back does not move the combo away from it.
                    this.clicking = false;
                    cbRemotes.SelectedItem = remote;
                    // For a page's auto-exec link, lastRemote becomes the page just selected
                    // instead of the page that held the button.
                    if (currentButton == execAtEnd)
                    {
                        lastRemote = (string)cbRemotes.SelectedItem;
                    }
                    // currentRemote names the linked page, which the calling handler writes back
                    // into the combo.
                    currentRemote = remote;
                    this.clicking = true;
                }
                // This is a separate if, not an else-if, so a link button also walks the type
                // chain below. 'link' matches none of its prefixes, so nothing further is sent for
                // it.
                if (testType.ToLower() == "url")
                {
                    // The learned code is passed to Process.Start, so the shell opens it with its
                    // default program.
                    Process.Start(xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName));
                }
                else
                {
                    // Order matters here: irc2 is tested before the plain 'ir' branch further
                    // down, because a type such as 'irc2' also starts with 'ir'.
                    if (testType.ToLower().StartsWith("irc2"))
                    {
                        // With the remote server in use, irc2 buttons are sent there as a line;
                        // otherwise they are clicked locally through IRC2Wrapper.
                        if (Properties.Settings.Default.UsePCRemoteServer)
                        {
                            // Not connected: an error is shown and nothing is sent.
                            if (tcpClient == null || !tcpClient.Connected)
                            {
                                // not connected
                                MessageBox.Show("Not connected to remote TouchControl Server " + Properties.Settings.Default.PCRemoteHost + ":" + Properties.Settings.Default.PCRemotePort + ".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                                if (tcpClient.Connected)
                                {
                                    // The server line has the form type:version:code, and every
                                    // ':' inside the code is replaced by [^^^^] so that only the
                                    // first two colons separate fields. Example: type 'ir' and
                                    // code 'a:b' give 'ir:' + productVersion + ':a[^^^^]b'. Flush
                                    // pushes the buffered line onto the socket right away.
                                    proxyWriter.WriteLine(testType.ToLower() + ":" + DeviceConfig.instance.productVersion + ":" + xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName).Replace(":", "[^^^^]"));
                                    proxyWriter.Flush();
                                }
                        }
                        else
                        {
                            // irc2 buttons keep 'Device^Button' in LinkActivity. Both parts are
                            // required, because the [1] index needs the '^'.
                            IRC2Wrapper.ClickButton(currentButton.LinkActivity.Split(new char[] { '^' })[0], currentButton.LinkActivity.Split(new char[] { '^' })[1]);
                        }
                    }
                    else if (testType.ToLower().StartsWith("mac"))
                    {
                        // Macros go to the remote server as one line when it is in use, like irc2.
                        if (Properties.Settings.Default.UsePCRemoteServer)
                        {
                            if (tcpClient == null || !tcpClient.Connected)
                            {
                                // not connected
                                MessageBox.Show("Not connected to remote TouchControl Server " + Properties.Settings.Default.PCRemoteHost + ":" + Properties.Settings.Default.PCRemotePort + ".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                                if (tcpClient.Connected)
                                {
                                    proxyWriter.WriteLine(testType.ToLower() + ":" + DeviceConfig.instance.productVersion + ":" + xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName).Replace(":", "[^^^^]"));
                                    proxyWriter.Flush();
                                }
                        }
                        else
                        {
                            // Learned code of the macro.
                            string m = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);
                            if (svc == null)
                            {
                                svc = new Service();
                            }
                            // Set when a link step is met; instButton then holds the page to
                            // switch to once the macro has been sent.
                            Boolean hasInstruction = false;
                            string instButton = "";
                            // Macros stored as [{macrostart}...] are expanded by normalizeMacro
                            // and rebuilt into one command string for Service. Any other macro
                            // code is handed to Service unchanged.
                            if (m.StartsWith("[{macrostart}"))
                            {
                                // Collects the command string for Service.
                                StringBuilder a = new StringBuilder();
                                System.Collections.ArrayList h = new System.Collections.ArrayList();
                                // h starts with this macro's own key in 'Name [Device]' form and
                                // is passed by ref to normalizeMacro.
                                h.Add(currentButton.ButtonName + " [" + currentButton.DeviceName + "]");
                                // normalizeMacro returns the expanded steps. The trailing '|' is
                                // removed and the text is wrapped in start and end markers again.
                                string q = "{macrostart}" + xmlParser.normalizeMacro(m, ref h).TrimEnd('|') + "{macroend}";
                                // w is the text between the first '}' and {macroend}, and its
                                // steps are separated by '}|{'. Example: if normalizeMacro returns
                                // '{A [TV]}|{! (2)}', the steps are 'A [TV]' and '! (2)' after the
                                // brace trimming below.
                                string w = q.Substring(q.IndexOf("}") + 1, q.IndexOf("{macroend}") - q.IndexOf("}") - 1);
                                // Steps are separated by '}|{'.
                                string[] y = w.Split(new string[] { "}|{" }, StringSplitOptions.None);
                                foreach (string r in y)
                                {
                                    string t = r.TrimEnd('^').TrimStart('{').TrimEnd('}').TrimEnd('^');
                                    // Step markers become single characters in the command string.
                                    // '! (n)' gives n copies of '~', or of '»' when the step ends
                                    // in X. '. (n)' does the same with '`' and '«'. Example: '!
                                    // (3)' adds '~~~'. A count that does not parse adds nothing,
                                    // not one, because the loop is inside the try.
                                    if (t.StartsWith("! ("))
                                    {
                                        int count = 1;
                                        try
                                        {
                                            // The count is the text between '(' and ')'. Example:
                                            // '. (4)' gives 4.
                                            count = Int32.Parse(t.Split('(')[1].Split(')')[0]);
                                            for (int i = 0; i < count; i++)
                                            {
                                                // Example: '! (2) X' adds '»»'.
                                                if (t.EndsWith("X"))
                                                {
                                                    a.Append("»");
                                                }
                                                else
                                                {
                                                    a.Append("~");
                                                }
                                            }
                                        }
                                        catch { }
                                    }
                                    else if (t.StartsWith(". ("))
                                    {
                                        int count = 1;
                                        try
                                        {
                                            count = Int32.Parse(t.Split('(')[1].Split(')')[0]);
                                            for (int i = 0; i < count; i++)
                                            {
                                                if (t.EndsWith("X"))
                                                {
                                                    a.Append("«");
                                                }
                                                else
                                                {
                                                    a.Append("`");
                                                }
                                            }
                                        }
                                        catch { }
                                    }
                                    else if (t.StartsWith("!"))
                                    {
                                        // A bare '!' or '.' step adds exactly one marker
                                        // character, using the same X rule as the counted form.
                                        if (t.EndsWith("X"))
                                        {
                                            a.Append("»");
                                        }
                                        else
                                        {
                                            a.Append("~");
                                        }
                                    }
                                    else if (t.StartsWith("."))
                                    {
                                        if (t.EndsWith("X"))
                                        {
                                            a.Append("«");
                                        }
                                        else
                                        {
                                            a.Append("`");
                                        }
                                    }
                                    else if (t.IndexOf('[') > 0)
                                    {
                                        // add delimiter
                                        if (a.ToString() != "" && !a.ToString().EndsWith("`") && !a.ToString().EndsWith("~"))
                                        {
                                            // No '|' is placed at the start of the string or
                                            // directly after a '`' or '~' marker. It is still
                                            // placed after '»' and '«'.
                                            a.Append("|");
                                        }

                                        // A command step has the form 'Name [Device]'. The device
                                        // is the text inside the brackets, and the name is the
                                        // text before ' ['.
                                        string testString2 = xmlParser.XmlGetButtonType(t.Substring(t.IndexOf('[') + 1).TrimEnd(']'), t.Substring(0, t.IndexOf(" [")));
                                        // Script steps are left out of the string. Link steps send
                                        // nothing; they only choose a page to switch to once the
                                        // macro has run.
                                        if (!testString2.ToLower().StartsWith("script"))
                                        {
                                            if (testString2.ToLower() != "link")
                                            {
                                                // Each command step starts with its type in
                                                // brackets.
                                                string str = "[" + testString2 + "]";
                                                if (testString2.ToLower().StartsWith("http"))
                                                {
                                                    string props = xmlParser.XmlGetCombinedButtonProps(xmlParser.ActivityName, xmlParser.LocationName, t.Substring(t.IndexOf('[') + 1).TrimEnd(']'), t.Substring(0, t.IndexOf(" [")), "").Replace("[~]", "[_]").Replace("[~~]", "[__]");
                                                    string httpmeth = xmlParser.XmlGetButtonHttpMethod(t.Substring(t.IndexOf('[') + 1).TrimEnd(']'), t.Substring(0, t.IndexOf(" [")));
                                                    string httpwarp = "http";
                                                    // A method ending in '$' selects https, and the '$'
                                                    // is removed from the method.
                                                    if (httpmeth.EndsWith("$"))
                                                    {
                                                        httpwarp = "https";
                                                    }
                                                    str += httpmeth.Replace("$", "") + ":" + httpwarp + "://" + xmlParser.XmlGetButtonHttpHost(t.Substring(t.IndexOf('[') + 1).TrimEnd(']'), t.Substring(0, t.IndexOf(" [")))
                                                        + ":" + xmlParser.XmlGetButtonHttpPort(t.Substring(t.IndexOf('[') + 1).TrimEnd(']'), t.Substring(0, t.IndexOf(" [")))
                                                        + "/" + xmlParser.XmlGetLearnedCode(t.Substring(t.IndexOf('[') + 1).TrimEnd(']'), t.Substring(0, t.IndexOf(" ["))).TrimStart('/') + (props != null && props.Length > 0 ? "[props]" + props : "");
                                                }
                                                else if (testString2.ToLower().StartsWith("url"))
                                                {
                                                    // URL steps append the learned code as is.
                                                    str += xmlParser.XmlGetLearnedCode(t.Substring(t.IndexOf('[') + 1).TrimEnd(']'), t.Substring(0, t.IndexOf(" [")));
                                                }
                                                else
                                                {
                                                    if (testString2.ToLower().StartsWith("irc2"))
                                                    {
                                                        // For irc2 steps, the device is the text between the
                                                        // first and second ']', trimmed, and the button is
                                                        // the text before the first '['. If no device and
                                                        // button pair matches, only '[type]' is appended.
                                                        string devName = t.Split(']')[1].Trim().Replace("]", "");
                                                        // Button name is the text before the first '[',
                                                        // trimmed.
                                                        string btnName = t.Split('[')[0].Trim();
                                                        foreach (IRC2Wrapper.IRCDevice dev in xmlParser.irc2.Devices)
                                                        {
                                                            if (dev.Name == devName.Replace("[IRC2]", "").TrimStart())
                                                            {
                                                                foreach (IRC2Wrapper.IRCButton but in dev.Buttons)
                                                                {
                                                                    if (but.ShortName == btnName)
                                                                    {
                                                                        // On a match the step becomes '[type]Device^Button'
                                                                        // with the full button name.
                                                                        str += dev.Name + "^" + but.Name;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (testString2.ToLower().StartsWith("et"))
                                                        {
                                                            // Event-type steps get 'host:port:' in front of the
                                                            // learned code.
                                                            string host = xmlParser.XmlGetButtonRemoteHost(t.Substring(t.IndexOf('[') + 1).TrimEnd(']'), t.Substring(0, t.IndexOf(" [")));
                                                            string port = xmlParser.XmlGetButtonRemotePort(t.Substring(t.IndexOf('[') + 1).TrimEnd(']'), t.Substring(0, t.IndexOf(" [")));
                                                            // Example: host 'box' and port '9000' give
                                                            // 'box:9000:' before the code.
                                                            str += host + ":" + port + ":";
                                                        }
                                                        else if (testString2.ToLower().StartsWith("gc"))
                                                        {
                                                            string gchost = xmlParser.XmlGetButtonGCHost(t.Substring(t.IndexOf('[') + 1).TrimEnd(']'), t.Substring(0, t.IndexOf(" [")));
                                                            string gcport = xmlParser.XmlGetButtonGCPort(t.Substring(t.IndexOf('[') + 1).TrimEnd(']'), t.Substring(0, t.IndexOf(" [")));
                                                            // The 'itach:' and 'gc100:' prefixes are stripped
                                                            // from the host. Example: 'itach:box' with port 4998
                                                            // gives 'box:4998:' in front of the code.
                                                            if (gchost.StartsWith("itach:") || gchost.StartsWith("gc100:"))
                                                            {
                                                                gchost = gchost.Substring(gchost.IndexOf(":") + 1);
                                                            }
                                                            str += gchost + ":" + gcport + ":";
                                                        }
                                                        // The learned code follows the host and port prefix,
                                                        // or stands alone for other types.
                                                        str += xmlParser.XmlGetLearnedCode(t.Substring(t.IndexOf('[') + 1).TrimEnd(']'), t.Substring(0, t.IndexOf(" [")));
                                                    }
                                                }
                                                // IR types other than irc2 get '#2' appended unless
                                                // the string already contains a '#'. The test uses
                                                // Contains("ir"), not StartsWith, and '~' in each
                                                // step is sent as '=_='.
                                                if (testString2.Contains("ir") && !testString2.Contains("irc2") && str.IndexOf("#") < 0)
                                                {
                                                    // Example: type 'ir' and code 'X' give '[ir]X#2'.
                                                    a.Append(str.TrimEnd('|').Replace("~", "=_=") + "#2");
                                                }
                                                else
                                                {
                                                    // Other steps are appended as built, with '~'
                                                    // replaced.
                                                    a.Append(str.TrimEnd('|').Replace("~", "=_="));
                                                }
                                            }
                                            else
                                            {
                                                // in case of [go back]
                                                if (currentButton == execAtEnd)
                                                {
                                                    // When this is the page's auto-exec run, lastRemote
                                                    // becomes the current page before a [go back] target
                                                    // is resolved below.
                                                    lastRemote = (string)cbRemotes.SelectedItem;
                                                }
                                                // Link target of the step's button, in
                                                // 'Location^Activity' form or containing [go back].
                                                string remote = xmlParser.XmlGetLinkActivity(t.Substring(t.IndexOf('[') + 1).TrimEnd(']'), t.Substring(0, t.IndexOf(" [")));
                                                if (remote != null && remote != "")
                                                {
                                                    // remove :no_history
                                                    if (remote.Contains("^"))
                                                    {
                                                        // Example: 'Den^Movies' gives 'Den - Movies'.
                                                        instButton = remote.Split(new char[] { '^' })[0] + " - " + remote.Split(new char[] { '^' })[1];
                                                        // [bg] and [pop] are removed here too, so the combo
                                                        // item text matches the 'Location - Activity' form.
                                                        instButton = instButton.Replace(":no_history", "").Replace("[bg]", "").Replace("[pop]", "");
                                                    }
                                                    else
                                                    {
                                                        if (remote.Contains("[go back]"))
                                                        {
                                                            // Resolves to lastRemote, which for an auto-exec run
                                                            // was set to the current page just above.
                                                            instButton = lastRemote;
                                                        }
                                                    }
                                                }

                                                // Set even when no target was found; the switch
                                                // below also needs a non-empty instButton.
                                                hasInstruction = true;
                                            }
                                        }
                                    }
                                }
                                // The trailing '|' is removed. An expansion that yields no command
                                // leaves TestCode empty, and nothing is sent.
                                svc.TestCode = a.ToString().TrimEnd('|');
                            }
                            else
                            {
                                // Macros not in [{macrostart} form are sent unchanged.
                                svc.TestCode = m;
                            }

                            if (svc.TestCode != null && svc.TestCode != "")
                            {
                                // The button's Repeat count, which is 1 when its row had no valid
                                // number, goes to Service with the command.
                                svc.IrRepeat = currentButton.Repeat;
                                // Both flags are false; the reply is parsed below.
                                string s = svc.ExecuteIrCommand(false, false);
                                if (s != null && s != "")
                                {
                                    // [!] cuts off the rest of the reply first, so a [#] list
                                    // after [!] is dropped. The part after [#] is kept in
                                    // testString and clicked at the end. The rest is a '|' list of
                                    // Name^text updates. Example: 'Vol^42|Mute^off[#]TV^Power'
                                    // sets two labels and then clicks Power on device TV.
                                    if (s.Contains("[!]"))
                                    {
                                        // Example: 'Vol^42[!]rest' keeps 'Vol^42'.
                                        s = s.Substring(0, s.IndexOf("[!]"));
                                    }

                                    if (s.Contains("[#]"))
                                    {
                                        // Everything after the first [#] is kept for the chained
                                        // clicks.
                                        testString = s.Substring(s.IndexOf("[#]") + 3);
                                        s = s.Substring(0, s.IndexOf("[#]"));
                                    }

                                    // Only top-level buttons on the layout are searched, and the
                                    // first button with a matching ButtonName is updated. Buttons
                                    // nested inside sliders are not reached.
                                    string[] sa = s.Trim().Split(new char[] { '|' });
                                    // Each '|' entry with '^' updates one label.
                                    foreach (string cfx in sa)
                                    {
                                        if (cfx.Contains("^") || cfx.Contains("[@]"))
                                        {
                                            // Button name before the first '^'; the remaining text
                                            // is the label, optionally with '[@]' and an image
                                            // path.
                                            string bname = cfx.Substring(0, cfx.IndexOf('^'));
                                            string thestring = cfx.Substring(cfx.IndexOf('^') + 1);
                                            foreach (Control c in RemoteLayout.Controls)
                                            {
                                                if (c.GetType() == typeof(RemoteImageButton))
                                                {
                                                    if (((RemoteImageButton)c).ButtonName == bname)
                                                    {
                                                        if (thestring.Contains("[@]"))
                                                        {
                                                            string text = thestring.Substring(0, thestring.IndexOf("[@]"));
                                                            string path = thestring.Substring(thestring.IndexOf("[@]") + 3);
                                                            ((RemoteImageButton)c).Text = text;
                                                            ((RemoteImageButton)c).BackgroundImage = DeviceLayout.instance.GetImageFromZip(path.Substring(0,path.IndexOf("/")), path);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            ((RemoteImageButton)c).Text = thestring;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // The page switch chosen by a link step happens only after the whole
                            // macro has been sent.
                            if (hasInstruction && instButton != "")
                            {
                                hasInstruction = false;

                                // clicking false makes the selection load the linked page.
                                this.clicking = false;
                                this.cbRemotes.SelectedItem = instButton;
                                // currentRemote names the linked page, so the caller's write-back
                                // keeps it.
                                currentRemote = instButton;
                                // For the page's auto-exec run clicking stays false, because
                                // LoadRemote calls this method directly and does not reset the
                                // flag afterwards; for other calls it goes back to true for the
                                // calling handler.
                                if (currentButton == execAtEnd)
                                {
                                    this.clicking = false;
                                }
                                else
                                {
                                    this.clicking = true;
                                }
                            }
                        }
                    }
                    else
                        if (testType.ToLower().StartsWith("ir"))
                        {
                            // As for irc2, the remote server takes the line when it is in use.
                            if (Properties.Settings.Default.UsePCRemoteServer)
                            {
                                if (tcpClient == null || !tcpClient.Connected)
                                {
                                    // not connected
                                    MessageBox.Show("Not connected to remote TouchControl Server " + Properties.Settings.Default.PCRemoteHost + ":" + Properties.Settings.Default.PCRemotePort + ". Please try again.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    // For ir and cmd, a missing connection is also retried through
                                    // btnSaveProxy_Click using the values in the proxy panel. That
                                    // only connects when the panel's Enabled box is checked and
                                    // both fields are filled.
                                    this.btnSaveProxy_Click(currentButton, null);
                                }
                                else
                                    if (tcpClient.Connected)
                                    {
                                        proxyWriter.WriteLine(testType.ToLower() + ":" + DeviceConfig.instance.productVersion + ":" + xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName).Replace(":", "[^^^^]"));
                                        proxyWriter.Flush();
                                    }
                            }
                            else
                            {
                                // Learned IR code, sent through Service.
                                string m = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);
                                if (svc == null)
                                {
                                    svc = new Service();
                                }
                                Boolean hasInstruction = false;
                                string instButton = "";

                                // Plain IR codes go to Service unchanged, without the '~'
                                // replacement used for press and release codes.
                                svc.TestCode = m;
                                if (svc.TestCode != null && svc.TestCode != "")
                                {
                                    // The row's repeat count goes with the command.
                                    svc.IrRepeat = currentButton.Repeat;
                                    string s = svc.ExecuteIrCommand(false, false);
                                    // Only a single Name^text update is applied; [#] and '|' lists
                                    // are not split here.
                                    if (s != null && s != "" && s.Contains("^"))
                                    {
                                        string bname = s.Substring(0, s.IndexOf('^'));
                                        string thestring = s.Substring(s.IndexOf('^') + 1);
                                        foreach (Control c in RemoteLayout.Controls)
                                        {
                                            if (c.GetType() == typeof(RemoteImageButton))
                                            {
                                                if (((RemoteImageButton)c).ButtonName == bname)
                                                {
                                                    if (thestring.Contains("[@]"))
                                                    {
                                                        string text = thestring.Substring(0, thestring.IndexOf("[@]"));
                                                        string path = thestring.Substring(thestring.IndexOf("[@]") + 3);
                                                        ((RemoteImageButton)c).Text = text;
                                                        ((RemoteImageButton)c).BackgroundImage = DeviceLayout.instance.GetImageFromZip(path.Substring(0, path.IndexOf("/")), path);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        ((RemoteImageButton)c).Text = thestring;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                if (hasInstruction && instButton != "")
                                {
                                    hasInstruction = false;

                                    this.clicking = false;
                                    this.cbRemotes.SelectedItem = instButton;
                                    currentRemote = instButton;
                                    this.clicking = true;
                                }
                            }
                        }
                        else
                            if (testType.ToLower().StartsWith("cmd"))
                            {
                                // With the remote server in use, cmd buttons are sent there as a
                                // line.
                                if (Properties.Settings.Default.UsePCRemoteServer)
                                {
                                    if (tcpClient == null || !tcpClient.Connected)
                                    {
                                        // not connected
                                        MessageBox.Show("Not connected to remote TouchControl Server " + Properties.Settings.Default.PCRemoteHost + ":" + Properties.Settings.Default.PCRemotePort + ". Please try again.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        // Retries the connection through the panel's Save logic,
                                        // with the button as sender.
                                        this.btnSaveProxy_Click(currentButton, null);
                                    }
                                    else
                                        if (tcpClient.Connected)
                                        {
                                            proxyWriter.WriteLine(testType.ToLower() + ":" + DeviceConfig.instance.productVersion + ":" + xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName).Replace(":", "[^^^^]"));
                                            proxyWriter.Flush();
                                        }
                                }
                                else
                                {
                                    if (svc == null)
                                    {
                                        svc = new Service();
                                    }

                                    // Learned command text of the button.
                                    string s = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);
                                    // %value% is replaced only for a slider-driven click.
                                    // SliderAction is reset at the end of every click, so a later
                                    // plain click sends the code as stored.
                                    if (currentButton.SliderAction)
                                    {
                                        s = s.Replace("%value%", currentButton.SliderValue.ToString());
                                    }

                                    svc.TestCode = s;
                                    if (svc.TestCode != null && svc.TestCode != "")
                                    {
                                        // The first flag is true when the type contains '<'. The
                                        // ahk branch passes true only when ButtonType ends with
                                        // '<'.
                                        string cr = svc.ExecuteCommand(testType.Contains("<"), false);
                                        if (cr != null && cr != "")
                                        {
                                            // [!] cuts off the rest of the reply, as in the macro
                                            // branch.
                                            if (cr.Contains("[!]"))
                                            {
                                                cr = cr.Substring(0, cr.IndexOf("[!]"));
                                            }

                                            if (cr.Contains("[#]"))
                                            {
                                                testString = cr.Substring(cr.IndexOf("[#]") + 3);
                                                cr = cr.Substring(0, cr.IndexOf("[#]"));
                                            }

                                            // '|' separated Name^text updates, as in the macro
                                            // branch.
                                            string[] sa = cr.Trim().Split(new char[] { '|' });
                                            foreach (string cfx in sa)
                                            {
                                                if (cfx.Contains("^") || cfx.Contains("[@]"))
                                                {
                                                    string bname = cfx.Substring(0, cfx.IndexOf('^'));
                                                    string thestring = cfx.Substring(cfx.IndexOf('^') + 1);
                                                    foreach (Control c in RemoteLayout.Controls)
                                                    {
                                                        if (c.GetType() == typeof(RemoteImageButton))
                                                        {
                                                            if (((RemoteImageButton)c).ButtonName == bname)
                                                            {
                                                                if (thestring.Contains("[@]"))
                                                                {
                                                                    string text = thestring.Substring(0, thestring.IndexOf("[@]"));
                                                                    string path = thestring.Substring(thestring.IndexOf("[@]") + 3);
                                                                    ((RemoteImageButton)c).Text = text;
                                                                    ((RemoteImageButton)c).BackgroundImage = DeviceLayout.instance.GetImageFromZip(path.Substring(0, path.IndexOf("/")), path);
                                                                    break;
                                                                }
                                                                else
                                                                {
                                                                    ((RemoteImageButton)c).Text = thestring;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                                if (testType.ToLower().StartsWith("ahk"))
                                {
                                    // ahk buttons follow the same remote-server rule as cmd.
                                    if (Properties.Settings.Default.UsePCRemoteServer)
                                    {
                                        if (tcpClient == null || !tcpClient.Connected)
                                        {
                                            // not connected
                                            MessageBox.Show("Not connected to remote TouchControl Server " + Properties.Settings.Default.PCRemoteHost + ":" + Properties.Settings.Default.PCRemotePort + ".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                        else
                                            if (tcpClient.Connected)
                                            {
                                                proxyWriter.WriteLine(testType.ToLower() + ":" + DeviceConfig.instance.productVersion + ":" + xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName).Replace(":", "[^^^^]"));
                                                proxyWriter.Flush();
                                            }
                                    }
                                    else
                                    {
                                        if (svc == null)
                                        {
                                            svc = new Service();
                                        }

                                        // Learned script text, with %value% filled for a
                                        // slider-driven click.
                                        string s = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);
                                        if (currentButton.SliderAction)
                                        {
                                            s = s.Replace("%value%", currentButton.SliderValue.ToString());
                                        }

                                        svc.TestCode = s;
                                        if (svc.TestCode != null && svc.TestCode != "")
                                        {
                                            // The first flag is true when the button type ends
                                            // with '<'; the reply is handled as for cmd.
                                            string cr = svc.ExecuteAHK(currentButton.ButtonType.EndsWith("<"), false);
                                            if (cr != null && cr != "")
                                            {
                                                if (cr.Contains("[!]"))
                                                {
                                                    cr = cr.Substring(0, cr.IndexOf("[!]"));
                                                }

                                                if (cr.Contains("[#]"))
                                                {
                                                    testString = cr.Substring(cr.IndexOf("[#]") + 3);
                                                    cr = cr.Substring(0, cr.IndexOf("[#]"));
                                                }

                                                string[] sa = cr.Trim().Split(new char[] { '|' });
                                                foreach (string cfx in sa)
                                                {
                                                    if (cfx.Contains("^") || cfx.Contains("[@]"))
                                                    {
                                                        string bname = cfx.Substring(0, cfx.IndexOf('^'));
                                                        string thestring = cfx.Substring(cfx.IndexOf('^') + 1);
                                                        foreach (Control c in RemoteLayout.Controls)
                                                        {
                                                            if (c.GetType() == typeof(RemoteImageButton))
                                                            {
                                                                if (((RemoteImageButton)c).ButtonName == bname)
                                                                {
                                                                    if (thestring.Contains("[@]"))
                                                                    {
                                                                        string text = thestring.Substring(0, thestring.IndexOf("[@]"));
                                                                        string path = thestring.Substring(thestring.IndexOf("[@]") + 3);
                                                                        ((RemoteImageButton)c).Text = text;
                                                                        ((RemoteImageButton)c).BackgroundImage = DeviceLayout.instance.GetImageFromZip(path.Substring(0, path.IndexOf("/")), path);
                                                                        break;
                                                                    }
                                                                    else
                                                                    {
                                                                        ((RemoteImageButton)c).Text = thestring;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                    if (testType.ToLower().StartsWith("et"))
                                    {
                                        // Service is created here too, because new sockets are
                                        // pooled in its rsockDict.
                                        if (svc == null)
                                        {
                                            svc = new Service();
                                        }
                                        // Socket used for a TCP server; stays null for UDP.
                                        RemoteSocket currentSocket = null;

                                        // Server choice: an empty RemoteHost means the default
                                        // 'event' server, and a named server that is not found
                                        // also falls back to the default. svrInfo holds the host
                                        // at [1], the port at [2] and the protocol text at [4].
                                        string svr = currentButton.RemoteHost;
                                        string[] svrInfo = null;
                                        // Empty RemoteHost: default event server.
                                        if (svr == "")
                                        {
                                            svrInfo = xmlParser.XmlGetDefaultIPServerForType("event");
                                        }
                                        else
                                        {
                                            svrInfo = xmlParser.XmlGetIPServerWithTypeAndName("event", svr);
                                        }
                                        if (svrInfo == null)
                                        {
                                            svrInfo = xmlParser.XmlGetDefaultIPServerForType("event");
                                        }
                                        if (svrInfo == null)
                                        {
                                            MessageBox.Show("Host not found. Please check your Interface Manager configuration", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                        else
                                        {
                                            svr = svrInfo[1];
                                            string prt = svrInfo[2];
                                            string svrProt = svrInfo[4];
                                            // TCP sockets are pooled by 'host:port', looked up
                                            // first in svc.rsockDict and then in egDict. A new
                                            // socket is added to svc.rsockDict only, so the next
                                            // click to the same host and port reuses it until the
                                            // form is closed or hidden.
                                            if (svrProt.ToLower().Contains("tcp"))
                                            {
                                                // Example: host 'box' and port '9000' use the key
                                                // 'box:9000'.
                                                if (svc.rsockDict.Contains(svr + ":" + prt))
                                                {
                                                    currentSocket = (RemoteSocket)svc.rsockDict[svr + ":" + prt];
                                                }
                                                else if (egDict.Contains(svr + ":" + prt))
                                                {
                                                    currentSocket = (RemoteSocket)egDict[svr + ":" + prt];
                                                }
                                                else
                                                {
                                                    // A new socket is created for a host and port not
                                                    // yet pooled.
                                                    currentSocket = new RemoteSocket(svr, prt);
                                                    svc.rsockDict.Add(svr + ":" + prt, currentSocket);
                                                }

                                                // Learned code for this button; %value% is filled
                                                // only for a slider-driven click.
                                                string e = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);
                                                if (currentButton.SliderAction)
                                                {
                                                    e = e.Replace("%value%", currentButton.SliderValue.ToString());
                                                }
                                                // A code ending in a terminator marker chooses the
                                                // line ending: \/n gives LF, \/r gives CR, \/rn
                                                // gives CRLF and \// gives none. With no marker, LF
                                                // is appended. Replace changes every occurrence of
                                                // the marker, not only the last. Example: 'PWR
                                                // ON\/rn' is sent as 'PWR ON' plus CRLF, and 'PWR
                                                // ON' is sent with a trailing LF.
                                                if (e.EndsWith("\\/n"))
                                                {
                                                    e = e.Replace("\\/n", "\n");
                                                }
                                                else
                                                    if (e.EndsWith("\\/r"))
                                                    {
                                                        e = e.Replace("\\/r", "\r");
                                                    }
                                                    else
                                                        if (e.EndsWith("\\/rn"))
                                                        {
                                                            e = e.Replace("\\/rn", "\r\n");
                                                        }
                                                        else
                                                            if (e.EndsWith("\\//"))
                                                            {
                                                                e = e.Replace("\\//", "");
                                                            }
                                                            else
                                                            {
                                                                e += "\n";
                                                            }
                                                // An empty learned code sends nothing.
                                                if (e != "" && currentSocket != null)
                                                {
                                                    try
                                                    {
                                                        // Socket errors are rethrown here and shown by the
                                                        // outer catch, which also stops hold-to-repeat.
                                                        string g = currentSocket.SendRemoteEvent(e, currentButton.ButtonType.EndsWith("<"), false, false);
                                                        if (g != null && g != "")
                                                        {
                                                            // [!] in the reply also closes the pooled socket.
                                                            // The socket stays in svc.rsockDict under its key.
                                                            if (g.Contains("[!]"))
                                                            {
                                                                g = g.Substring(0, g.IndexOf("[!]"));
                                                                currentSocket.CloseSocket();
                                                            }

                                                            // The [#] part is kept for the chained clicks.
                                                            if (g.Contains("[#]"))
                                                            {
                                                                testString = g.Substring(g.IndexOf("[#]") + 3);
                                                                g = g.Substring(0, g.IndexOf("[#]"));
                                                            }

                                                            // Each '|' entry with '^' updates one label.
                                                            string[] sa = g.Trim().Split(new char[] { '|' });
                                                            foreach (string cfx in sa)
                                                            {
                                                                if (cfx.Contains("^") || cfx.Contains("[@]"))
                                                                {
                                                                    // Fields are split on '^' and trimmed, and only the
                                                                    // text up to a second '^' is used. Example:
                                                                    // 'Vol^42^x' sets the label to '42'.
                                                                    string bname = cfx.Split(new char[] { '^' })[0].Trim();
                                                                    string thestring = cfx.Split(new char[] { '^' })[1].Trim();

                                                                    foreach (Control c in RemoteLayout.Controls)
                                                                    {
                                                                        if (c.GetType() == typeof(RemoteImageButton))
                                                                        {
                                                                            if (((RemoteImageButton)c).ButtonName == bname)
                                                                            {
                                                                                if (thestring.Contains("[@]"))
                                                                                {
                                                                                    string text = thestring.Substring(0, thestring.IndexOf("[@]"));
                                                                                    string path = thestring.Substring(thestring.IndexOf("[@]") + 3);
                                                                                    ((RemoteImageButton)c).Text = text;
                                                                                    ((RemoteImageButton)c).BackgroundImage = DeviceLayout.instance.GetImageFromZip(path.Substring(0, path.IndexOf("/")), path);
                                                                                    break;
                                                                                }
                                                                                else
                                                                                {
                                                                                    ((RemoteImageButton)c).Text = thestring;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // beyond local echo setttings -- always show to the user
                                                        throw ex;
                                                    }
                                                }
                                            }
                                            else // UDP?
                                                if (svrProt.ToLower().Contains("udp"))
                                                {
                                                    // The UDP path creates a new UDPClient for every
                                                    // click and shows its own errors here. A UDP failure
                                                    // therefore never reaches the outer catch and does
                                                    // not stop hold-to-repeat.
                                                    UDPClient client = new UDPClient();
                                                    try
                                                    {
                                                        // Same code preparation as the TCP path.
                                                        string e = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);
                                                        if (currentButton.SliderAction)
                                                        {
                                                            e = e.Replace("%value%", currentButton.SliderValue.ToString());
                                                        }
                                                        if (e.EndsWith("\\/n"))
                                                        {
                                                            e = e.Replace("\\/n", "\n");
                                                        }
                                                        else
                                                            if (e.EndsWith("\\/r"))
                                                            {
                                                                e = e.Replace("\\/r", "\r");
                                                            }
                                                            else
                                                                if (e.EndsWith("\\/rn"))
                                                                {
                                                                    e = e.Replace("\\/rn", "\r\n");
                                                                }
                                                                else
                                                                    if (e.EndsWith("\\//"))
                                                                    {
                                                                        e = e.Replace("\\//", "");
                                                                    }
                                                                    else
                                                                    {
                                                                        e += "\n";
                                                                    }
                                                        if (e != "")
                                                        {
                                                            // The port text is converted here; a non-numeric
                                                            // port ends in the UDP error message.
                                                            string cr = client.SendWithResponse(svr, Convert.ToInt32(prt), e);
                                                            // UDP replies get the same [#] and Name^text
                                                            // handling as TCP replies, but no [!] handling.
                                                            if (cr.Contains("[#]"))
                                                            {
                                                                testString = cr.Substring(cr.IndexOf("[#]") + 3);
                                                                cr = cr.Substring(0, cr.IndexOf("[#]"));
                                                            }

                                                            string[] sa = cr.Trim().Split(new char[] { '|' });
                                                            foreach (string cfx in sa)
                                                            {
                                                                if (cfx.Contains("^") || cfx.Contains("[@]"))
                                                                {
                                                                    string bname = cfx.Split(new char[] { '^' })[0].Trim();
                                                                    string thestring = cfx.Split(new char[] { '^' })[1].Trim();

                                                                    foreach (Control c in RemoteLayout.Controls)
                                                                    {
                                                                        if (c.GetType() == typeof(RemoteImageButton))
                                                                        {
                                                                            if (((RemoteImageButton)c).ButtonName == bname)
                                                                            {
                                                                                if (thestring.Contains("[@]"))
                                                                                {
                                                                                    string text = thestring.Substring(0, thestring.IndexOf("[@]"));
                                                                                    string path = thestring.Substring(thestring.IndexOf("[@]") + 3);
                                                                                    ((RemoteImageButton)c).Text = text;
                                                                                    ((RemoteImageButton)c).BackgroundImage = DeviceLayout.instance.GetImageFromZip(path.Substring(0, path.IndexOf("/")), path);
                                                                                    break;
                                                                                }
                                                                                else
                                                                                {
                                                                                    ((RemoteImageButton)c).Text = thestring;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // UDP errors are shown here and not rethrown.
                                                        MessageBox.Show("Error sending UDP command: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    }
                                                }
                                        }
                                    }
                                    else
                                        if (testType.ToLower().StartsWith("trans"))
                                        {
                                            // iRTrans command mode (tcp)
                                            if (svc == null)
                                            {
                                                svc = new Service();
                                            }
                                            RemoteSocket currentSocket = null;

                                            // Same flow as the event branch, but with server type
                                            // 'trans' and the transDict pool. The last
                                            // SendRemoteEvent flag is true here and false for
                                            // event buttons.
                                            string svr = currentButton.RemoteHost;
                                            string[] svrInfo = null;
                                            if (svr == "")
                                            {
                                                // Empty RemoteHost: default trans server.
                                                svrInfo = xmlParser.XmlGetDefaultIPServerForType("trans");
                                            }
                                            else
                                            {
                                                svrInfo = xmlParser.XmlGetIPServerWithTypeAndName("trans", svr);
                                            }
                                            if (svrInfo == null)
                                            {
                                                svrInfo = xmlParser.XmlGetDefaultIPServerForType("trans");
                                            }
                                            if (svrInfo == null)
                                            {
                                                MessageBox.Show("Host not found. Please check your Interface Manager configuration", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                            else
                                            {
                                                svr = svrInfo[1];
                                                string prt = svrInfo[2];
                                                string svrProt = svrInfo[4];
                                                if (svrProt.ToLower().Contains("tcp"))
                                                {
                                                    // Pool lookup as for event servers: svc.rsockDict
                                                    // first, then transDict.
                                                    if (svc.rsockDict.Contains(svr + ":" + prt))
                                                    {
                                                        currentSocket = (RemoteSocket)svc.rsockDict[svr + ":" + prt];
                                                    }
                                                    else if (transDict.Contains(svr + ":" + prt))
                                                    {
                                                        currentSocket = (RemoteSocket)transDict[svr + ":" + prt];
                                                    }
                                                    else
                                                    {
                                                        // New sockets are added to svc.rsockDict, as in the
                                                        // event branch.
                                                        currentSocket = new RemoteSocket(svr, prt);
                                                        svc.rsockDict.Add(svr + ":" + prt, currentSocket);
                                                    }

                                                    string e = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);
                                                    if (currentButton.SliderAction)
                                                    {
                                                        e = e.Replace("%value%", currentButton.SliderValue.ToString());
                                                    }
                                                    if (e.EndsWith("\\/n"))
                                                    {
                                                        e = e.Replace("\\/n", "\n");
                                                    }
                                                    else
                                                        if (e.EndsWith("\\/r"))
                                                        {
                                                            e = e.Replace("\\/r", "\r");
                                                        }
                                                        else
                                                            if (e.EndsWith("\\/rn"))
                                                            {
                                                                e = e.Replace("\\/rn", "\r\n");
                                                            }
                                                            else
                                                                if (e.EndsWith("\\//"))
                                                                {
                                                                    e = e.Replace("\\//", "");
                                                                }
                                                                else
                                                                {
                                                                    e += "\n";
                                                                }
                                                    if (e != "" && currentSocket != null)
                                                    {
                                                        try
                                                        {
                                                            // The last flag is true for trans buttons.
                                                            string g = currentSocket.SendRemoteEvent(e, currentButton.ButtonType.EndsWith("<"), false, true);
                                                            if (g != null && g != "")
                                                            {
                                                                if (g.Contains("[!]"))
                                                                {
                                                                    g = g.Substring(0, g.IndexOf("[!]"));
                                                                    currentSocket.CloseSocket();
                                                                }

                                                                if (g.Contains("[#]"))
                                                                {
                                                                    testString = g.Substring(g.IndexOf("[#]") + 3);
                                                                    g = g.Substring(0, g.IndexOf("[#]"));
                                                                }

                                                                string[] sa = g.Trim().Split(new char[] { '|' });
                                                                foreach (string cfx in sa)
                                                                {
                                                                    if (cfx.Contains("^") || cfx.Contains("[@]"))
                                                                    {
                                                                        string bname = cfx.Split(new char[] { '^' })[0].Trim();
                                                                        string thestring = cfx.Split(new char[] { '^' })[1].Trim();

                                                                        foreach (Control c in RemoteLayout.Controls)
                                                                        {
                                                                            if (c.GetType() == typeof(RemoteImageButton))
                                                                            {
                                                                                if (((RemoteImageButton)c).ButtonName == bname)
                                                                                {
                                                                                    if (thestring.Contains("[@]"))
                                                                                    {
                                                                                        string text = thestring.Substring(0, thestring.IndexOf("[@]"));
                                                                                        string path = thestring.Substring(thestring.IndexOf("[@]") + 3);
                                                                                        ((RemoteImageButton)c).Text = text;
                                                                                        ((RemoteImageButton)c).BackgroundImage = DeviceLayout.instance.GetImageFromZip(path.Substring(0, path.IndexOf("/")), path);
                                                                                        break;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        ((RemoteImageButton)c).Text = thestring;
                                                                                        break;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            // beyond local echo setttings -- always show to the user
                                                            throw ex;
                                                        }
                                                    }
                                                }
                                                else // UDP?
                                                    if (svrProt.ToLower().Contains("udp"))
                                                    {
                                                        // A new UDP client for every click, as in the event
                                                        // branch.
                                                        UDPClient client = new UDPClient();
                                                        try
                                                        {
                                                            string e = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);
                                                            if (currentButton.SliderAction)
                                                            {
                                                                e = e.Replace("%value%", currentButton.SliderValue.ToString());
                                                            }
                                                            if (e.EndsWith("\\/n"))
                                                            {
                                                                e = e.Replace("\\/n", "\n");
                                                            }
                                                            else
                                                                if (e.EndsWith("\\/r"))
                                                                {
                                                                    e = e.Replace("\\/r", "\r");
                                                                }
                                                                else
                                                                    if (e.EndsWith("\\/rn"))
                                                                    {
                                                                        e = e.Replace("\\/rn", "\r\n");
                                                                    }
                                                                    else
                                                                        if (e.EndsWith("\\//"))
                                                                        {
                                                                            e = e.Replace("\\//", "");
                                                                        }
                                                                        else
                                                                        {
                                                                            e += "\n";
                                                                        }
                                                            if (e != "")
                                                            {
                                                                // The port is converted here; a non-numeric port
                                                                // ends in the error message below.
                                                                string cr = client.SendWithResponse(svr, Convert.ToInt32(prt), e);
                                                                if (cr.Contains("[#]"))
                                                                {
                                                                    testString = cr.Substring(cr.IndexOf("[#]") + 3);
                                                                    cr = cr.Substring(0, cr.IndexOf("[#]"));
                                                                }

                                                                string[] sa = cr.Trim().Split(new char[] { '|' });
                                                                foreach (string cfx in sa)
                                                                {
                                                                    if (cfx.Contains("^") || cfx.Contains("[@]"))
                                                                    {
                                                                        string bname = cfx.Split(new char[] { '^' })[0].Trim();
                                                                        string thestring = cfx.Split(new char[] { '^' })[1].Trim();

                                                                        foreach (Control c in RemoteLayout.Controls)
                                                                        {
                                                                            if (c.GetType() == typeof(RemoteImageButton))
                                                                            {
                                                                                if (((RemoteImageButton)c).ButtonName == bname)
                                                                                {
                                                                                    if (thestring.Contains("[@]"))
                                                                                    {
                                                                                        string text = thestring.Substring(0, thestring.IndexOf("[@]"));
                                                                                        string path = thestring.Substring(thestring.IndexOf("[@]") + 3);
                                                                                        ((RemoteImageButton)c).Text = text;
                                                                                        ((RemoteImageButton)c).BackgroundImage = DeviceLayout.instance.GetImageFromZip(path.Substring(0, path.IndexOf("/")), path);
                                                                                        break;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        ((RemoteImageButton)c).Text = thestring;
                                                                                        break;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            MessageBox.Show("Error sending command to iRTrans: " + ex.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        }
                                                    }
                                            }
                                        }
                                        else
                                            if (testType.ToLower().StartsWith("gc"))
                                            {
                                                // Service is created for its socket pool, as in the
                                                // event branch.
                                                if (svc == null)
                                                {
                                                    svc = new Service();
                                                }
                                                RemoteSocket currentSocket = null;

                                                // Unlike the event and trans branches, a named gc
                                                // server that is not found does not fall back to the
                                                // default; the host-not-found message is shown
                                                // instead.
                                                string gcsvr = currentButton.RemoteHost;
                                                string[] svrInfo = null;
                                                if (gcsvr == "")
                                                {
                                                    // Empty RemoteHost: default gc server.
                                                    svrInfo = xmlParser.XmlGetDefaultIPServerForType("gc");
                                                }
                                                else
                                                {
                                                    svrInfo = xmlParser.XmlGetIPServerWithTypeAndName("gc", gcsvr);
                                                }
                                                // Stays null when no server entry was found.
                                                string gcprt = null;
                                                if (svrInfo != null)
                                                {
                                                    gcsvr = svrInfo[1];
                                                    gcprt = svrInfo[2];
                                                }
                                                // Stays empty when no server was found, so nothing
                                                // is sent below.
                                                string s = "";
                                                if (svrInfo == null)
                                                {
                                                    MessageBox.Show("Host not found. Please check your Interface Manager configuration", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                                else if (gcsvr != null)
                                                {
                                                    // The 'itach:' and 'gc100:' prefixes are stripped
                                                    // before pooling, so the pool key is the plain
                                                    // 'host:port'.
                                                    if (gcsvr.StartsWith("itach:") || gcsvr.StartsWith("gc100:"))
                                                    {
                                                        gcsvr = gcsvr.Substring(gcsvr.IndexOf(":") + 1);
                                                    }
                                                    // Pool lookup: svc.rsockDict first, then gcDict.
                                                    if (svc.rsockDict.Contains(gcsvr + ":" + gcprt))
                                                    {
                                                        currentSocket = (RemoteSocket)svc.rsockDict[gcsvr + ":" + gcprt];
                                                    }
                                                    else if (gcDict.Contains(gcsvr + ":" + gcprt))
                                                    {
                                                        currentSocket = (RemoteSocket)gcDict[gcsvr + ":" + gcprt];
                                                    }
                                                    else
                                                    {
                                                        currentSocket = new RemoteSocket(gcsvr, gcprt);
                                                        svc.rsockDict.Add(gcsvr + ":" + gcprt, currentSocket);
                                                    }

                                                    // Learned code, with %value% filled for a
                                                    // slider-driven click.
                                                    s = xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName);
                                                    if (currentButton.SliderAction)
                                                    {
                                                        s = s.Replace("%value%", currentButton.SliderValue.ToString());
                                                    }
                                                    if (s.EndsWith("\\/n"))
                                                    {
                                                        s = s.Replace("\\/n", "\n");
                                                    }
                                                    else
                                                        if (s.EndsWith("\\/r"))
                                                        {
                                                            s = s.Replace("\\/r", "\r");
                                                        }
                                                        else
                                                            if (s.EndsWith("\\/rn"))
                                                            {
                                                                s = s.Replace("\\/rn", "\r\n");
                                                            }
                                                            else
                                                                if (s.EndsWith("\\//"))
                                                                {
                                                                    s = s.Replace("\\//", "");
                                                                }
                                                                else
                                                                {
                                                                    // With no terminator marker, gc codes get CR
                                                                    // appended, where event and trans codes get LF.
                                                                    s += "\r";
                                                                }
                                                }
                                                // Sends only when a code was prepared and a socket
                                                // chosen.
                                                if (s != "" && currentSocket != null)
                                                {
                                                    try
                                                    {
                                                        // gc sends use the fixed flags (false, true, false),
                                                        // whatever the button type's suffix.
                                                        string rr = currentSocket.SendRemoteEvent(s, false, true, false);
                                                        if (rr != null && rr != "")
                                                        {
                                                            if (rr.Contains("[!]"))
                                                            {
                                                                rr = rr.Substring(0, rr.IndexOf("[!]"));
                                                                currentSocket.CloseSocket();
                                                            }

                                                            if (rr.Contains("[#]"))
                                                            {
                                                                testString = rr.Substring(rr.IndexOf("[#]") + 3);
                                                                rr = rr.Substring(0, rr.IndexOf("[#]"));
                                                            }

                                                            string[] sa = rr.Trim().Split(new char[] { '|' });
                                                            foreach (string cfx in sa)
                                                            {
                                                                if (cfx.Contains("^") || cfx.Contains("[@]"))
                                                                {
                                                                    // Unlike the event and trans branches, name and
                                                                    // label are not trimmed here.
                                                                    string bname = cfx.Split(new char[] { '^' })[0];
                                                                    string thestring = cfx.Split(new char[] { '^' })[1];

                                                                    foreach (Control c in RemoteLayout.Controls)
                                                                    {
                                                                        if (c.GetType() == typeof(RemoteImageButton))
                                                                        {
                                                                            if (((RemoteImageButton)c).ButtonName == bname)
                                                                            {
                                                                                if (thestring.Contains("[@]"))
                                                                                {
                                                                                    string text = thestring.Substring(0, thestring.IndexOf("[@]"));
                                                                                    string path = thestring.Substring(thestring.IndexOf("[@]") + 3);
                                                                                    ((RemoteImageButton)c).Text = text;
                                                                                    ((RemoteImageButton)c).BackgroundImage = DeviceLayout.instance.GetImageFromZip(path.Substring(0, path.IndexOf("/")), path);
                                                                                    break;
                                                                                }
                                                                                else
                                                                                {
                                                                                    ((RemoteImageButton)c).Text = thestring;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        throw ex;
                                                    }
                                                }
                                            }
                                            else
                                                if (testType.ToLower().StartsWith("http"))
                                                {
                                                    // The server entry found here only feeds the local
                                                    // echo line. The request itself is built from the
                                                    // button's own XmlGetButtonHttpHost and
                                                    // XmlGetButtonHttpPort.
                                                    string httpsvr = currentButton.RemoteHost;
                                                    string[] httpInfo;
                                                    // Empty RemoteHost: default 'request' server.
                                                    if (httpsvr == "")
                                                    {
                                                        httpInfo = xmlParser.XmlGetDefaultIPServerForType("request");
                                                    }
                                                    else
                                                    {
                                                        httpInfo = xmlParser.XmlGetIPServerWithTypeAndName("request", httpsvr);
                                                    }
                                                    if (httpInfo == null)
                                                    {
                                                        httpInfo = xmlParser.XmlGetDefaultIPServerForType("request");
                                                    }
                                                    if (httpInfo == null)
                                                    {
                                                        // A warning only; no request is sent.
                                                        MessageBox.Show("No HTTP host found for this button. Please verify your button configuration.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                    }
                                                    else
                                                    {
                                                        // Host and port of the server entry, used for the
                                                        // echo line.
                                                        httpsvr = httpInfo[1];
                                                        string httpprt = httpInfo[2];

                                                        // A method ending in '$' selects https.
                                                        string method = xmlParser.XmlGetButtonHttpMethod(currentButton.DeviceName, currentButton.ButtonName);
                                                        string protocol = "http";
                                                        if (method.EndsWith("$"))
                                                        {
                                                            protocol = "https";
                                                        }

                                                        // The GET default only affects the echo text. The
                                                        // request uses method2.
                                                        if (method == null || method == "")
                                                        {
                                                            method = "GET";
                                                        }
                                                        // With local echo on and its form open, the request
                                                        // is written there in readable form.
                                                        if (Properties.Settings.Default.LocalEcho && DeviceConfig.instance.localEchoForm != null)
                                                        {
                                                            DeviceConfig.instance.localEchoForm.WriteString("[" + testType.ToLower() + " " + method.Replace("$", "") + "]" + protocol + @"://" + httpsvr + @":" + httpprt + "/" + xmlParser.XmlGetLearnedCode(currentButton.DeviceName, currentButton.ButtonName).TrimStart('/'));
                                                        }
                                                        // Stored request command without a leading '/';
                                                        // %value% is filled for a slider-driven click.
                                                        string s = xmlParser.XmlGetButtonHttpRequestCommand(currentButton.DeviceName, currentButton.ButtonName).TrimStart('/');
                                                        if (currentButton.SliderAction)
                                                        {
                                                            s = s.Replace("%value%", currentButton.SliderValue.ToString());
                                                        }
                                                        // The method is read again for the request itself; a
                                                        // trailing '$' again selects https.
                                                        string method2 = xmlParser.XmlGetButtonHttpMethod(currentButton.DeviceName, currentButton.ButtonName);
                                                        if (method2.EndsWith("$"))
                                                        {
                                                            protocol = "https";
                                                        }
                                                        // sUrl and sData start as the whole command and an
                                                        // empty body.
                                                        string sUrl = s;
                                                        string sData = "";
                                                        if (s != "")
                                                        {
                                                            HttpWebRequest httpWebRequest = null;
                                                            // For GET, '[?]' in the stored command becomes '?'
                                                            // and the whole command is the path. For any other
                                                            // method, the text before '[?]' is the path and the
                                                            // text after it is the body. Example:
                                                            // 'api/vol[?]level=5' sent as POST goes to
                                                            // '/api/vol' with body 'level=5'; sent as GET it
                                                            // requests '/api/vol?level=5'.
                                                            if (method2.StartsWith("GET"))
                                                            {
                                                                httpWebRequest = (HttpWebRequest)WebRequest.Create(protocol + @"://" + xmlParser.XmlGetButtonHttpHost(currentButton.DeviceName, currentButton.ButtonName) + @":" + xmlParser.XmlGetButtonHttpPort(currentButton.DeviceName, currentButton.ButtonName) + "/" + s.Replace("[?]", "?"));
                                                                // The '$' marker is removed before the method is
                                                                // set.
                                                                httpWebRequest.Method = method2.Replace("$", "");
                                                            }
                                                            else
                                                            {
                                                                if (s.Contains("[?]"))
                                                                {
                                                                    // The path is the text before '[?]', the body the
                                                                    // text after it.
                                                                    sUrl = s.Split(new string[] { "[?]" }, StringSplitOptions.RemoveEmptyEntries)[0].TrimStart('/');
                                                                    sData = s.Substring(s.IndexOf("[?]") + 3);
                                                                }
                                                                httpWebRequest = (HttpWebRequest)WebRequest.Create(protocol + @"://" + xmlParser.XmlGetButtonHttpHost(currentButton.DeviceName, currentButton.ButtonName) + @":" + xmlParser.XmlGetButtonHttpPort(currentButton.DeviceName, currentButton.ButtonName) + "/" + sUrl);
                                                                httpWebRequest.Method = method2.Replace("$", "");
                                                            }
                                                            // KeepAlive starts as true. An httpheaders property
                                                            // can change it.
                                                            httpWebRequest.KeepAlive = true;
                                                            // Button properties may add headers or credentials.
                                                            if (currentButton.Properties != null && currentButton.Properties.Length > 0)
                                                            {
                                                                foreach (string prop in currentButton.Properties)
                                                                {
                                                                    // Properties are name[~~]value pairs. httpheaders
                                                                    // holds name=value headers separated by '^', each
                                                                    // split at its first '='. Headers that
                                                                    // HttpWebRequest exposes as its own properties are
                                                                    // mapped to those properties, because Headers.Add
                                                                    // rejects them. Any other name goes to Headers.Add.
                                                                    if (prop.Split(new string[] { "[~~]" }, StringSplitOptions.RemoveEmptyEntries)[0].ToLower() == "httpheaders")
                                                                    {
                                                                        // set headers
                                                                        string[] headers = prop.Split(new string[] { "[~~]" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new char[] { '^' });
                                                                        // Each header entry is 'name=value'; entries without
                                                                        // '=' are skipped.
                                                                        foreach (string hd in headers)
                                                                        {
                                                                            if (hd.Contains("="))
                                                                            {
                                                                                if (hd.Split(new char[] { '=' })[0].Trim().ToLower() == "connection")
                                                                                {
                                                                                    // Connection=keep-alive or keepalive only sets
                                                                                    // KeepAlive, and continue keeps it out of
                                                                                    // Headers.Add.
                                                                                    if (hd.ToLower().Substring(hd.IndexOf("=") + 1) == "keep-alive" || hd.ToLower().Substring(hd.IndexOf("=") + 1) == "keepalive")
                                                                                    {
                                                                                        httpWebRequest.KeepAlive = true;
                                                                                        continue;
                                                                                    }
                                                                                }
                                                                                // The value is read with Convert.ToBoolean, so
                                                                                // 'true' or 'false' in any case is expected; other
                                                                                // text throws and ends in the outer message box.
                                                                                if (hd.Split(new char[] { '=' })[0].Trim().ToLower() == "keep-alive" || hd.Split(new char[] { '=' })[0].Trim().ToLower() == "keepalive")
                                                                                {
                                                                                    httpWebRequest.KeepAlive = Convert.ToBoolean(hd.Substring(hd.IndexOf("=") + 1));
                                                                                }
                                                                                else
                                                                                    if (hd.Split(new char[] { '=' })[0].Trim().ToLower() == "user-agent" || hd.Split(new char[] { '=' })[0].Trim().ToLower() == "useragent")
                                                                                    {
                                                                                        // Example: 'User-Agent=Remote' sets UserAgent to
                                                                                        // 'Remote'.
                                                                                        httpWebRequest.UserAgent = hd.Substring(hd.IndexOf("=") + 1);
                                                                                    }
                                                                                    else
                                                                                        if (hd.Split(new char[] { '=' })[0].Trim().ToLower() == "accept")
                                                                                        {
                                                                                            httpWebRequest.Accept = hd.Substring(hd.IndexOf("=") + 1);
                                                                                        }
                                                                                        else
                                                                                            if (hd.Split(new char[] { '=' })[0].Trim().ToLower() == "content-type" || hd.Split(new char[] { '=' })[0].Trim().ToLower() == "contenttype")
                                                                                            {
                                                                                                httpWebRequest.ContentType = hd.Substring(hd.IndexOf("=") + 1);
                                                                                            }
                                                                                            else
                                                                                                if (hd.Split(new char[] { '=' })[0].Trim().ToLower() == "content-length" || hd.Split(new char[] { '=' })[0].Trim().ToLower() == "contentlength")
                                                                                                {
                                                                                                    // The content-length header is overwritten below for
                                                                                                    // POST and PUT requests that have a body.
                                                                                                    httpWebRequest.ContentLength = Convert.ToInt32(hd.Substring(hd.IndexOf("=") + 1));
                                                                                                }
                                                                                                else
                                                                                                    if (hd.Split(new char[] { '=' })[0].Trim().ToLower() == "expect")
                                                                                                    {
                                                                                                        httpWebRequest.Expect = hd.Substring(hd.IndexOf("=") + 1);
                                                                                                    }
                                                                                                    else
                                                                                                        if (hd.Split(new char[] { '=' })[0].Trim().ToLower() == "referer")
                                                                                                        {
                                                                                                            httpWebRequest.Referer = hd.Substring(hd.IndexOf("=") + 1);
                                                                                                        }
                                                                                                        else
                                                                                                            if (hd.Split(new char[] { '=' })[0].Trim().ToLower() == "tansferencoding")
                                                                                                            {
                                                                                                                httpWebRequest.TransferEncoding = hd.Substring(hd.IndexOf("=") + 1);
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                // Any other header goes to Headers.Add, with its
                                                                                                                // name trimmed.
                                                                                                                httpWebRequest.Headers.Add(hd.Split(new char[] { '=' })[0].Trim(), hd.Substring(hd.IndexOf("=") + 1));
                                                                                                            }
                                                                            }

                                                                        }
                                                                        // The loop stops after the httpheaders entry. An
                                                                        // httpauth entry is therefore only read when it
                                                                        // comes before httpheaders in Properties.
                                                                        break;
                                                                    }
                                                                    else if (prop.Split(new string[] { "[~~]" }, StringSplitOptions.RemoveEmptyEntries)[0].ToLower() == "httpauth" && prop.Split(new string[] { "[~~]" }, StringSplitOptions.RemoveEmptyEntries)[1].Contains(":"))
                                                                    {
                                                                        // An httpauth value of user:password becomes a Basic
                                                                        // credential bound to this request URI. The password
                                                                        // ends at the next ':'.
                                                                        httpWebRequest.PreAuthenticate = true;
                                                                        // Example: 'user:pw' gives user 'user' and password
                                                                        // 'pw'.
                                                                        string[] cred = prop.Split(new string[] { "[~~]" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new char[] { ':' });

                                                                        NetworkCredential myNetworkCredential = new NetworkCredential(cred[0], cred[1]);
                                                                        CredentialCache myCredentialCache = new CredentialCache();
                                                                        // The credential is bound to this request's URI and
                                                                        // the Basic scheme.
                                                                        myCredentialCache.Add(httpWebRequest.RequestUri, "Basic", myNetworkCredential);
                                                                        httpWebRequest.Credentials = myCredentialCache;
                                                                    }

                                                                }
                                                            }

                                                            // %value% in the body is replaced with the slider
                                                            // value only for a slider-driven click.
                                                            if (currentButton.SliderAction)
                                                            {
                                                                sUrl = sUrl.Replace("%value%", currentButton.SliderValue.ToString());
                                                                sData = sData.Replace("%value%", currentButton.SliderValue.ToString());
                                                            }
                                                            // The 5 s timeout applies to both GetRequestStream
                                                            // and GetResponse.
                                                            httpWebRequest.Timeout = 5000;
                                                            // A body is written only for POST and PUT requests
                                                            // that have one.
                                                            if (method2.StartsWith("POST") || method2.StartsWith("PUT"))
                                                            {
                                                                if (sData != "")
                                                                {
                                                                    // ContentLength is the count of the UTF-8 bytes that
                                                                    // StreamWriter writes.
                                                                    httpWebRequest.ContentLength = System.Text.Encoding.UTF8.GetByteCount(sData);
                                                                    // The request stream is opened, written and closed
                                                                    // before the response is requested.
                                                                    StreamWriter httpRequestStream = new StreamWriter(httpWebRequest.GetRequestStream());
                                                                    httpRequestStream.Write(sData);
                                                                    httpRequestStream.Close();
                                                                }
                                                            }

                                                            // GetResponse throws for error status codes and
                                                            // timeouts. The exception reaches the outer catch,
                                                            // which shows the message and ends hold-to-repeat.
                                                            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                                                            // The response body is read only when the type
                                                            // contains '<'. Its [#] part and Name^text list are
                                                            // handled as for socket replies, and the response is
                                                            // closed either way.
                                                            if (testType.ToLower().Contains("<"))
                                                            {
                                                                try
                                                                {
                                                                    // The whole body is read as one string.
                                                                    System.IO.StreamReader httpResponseReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream());
                                                                    string resp = httpResponseReader.ReadToEnd();
                                                                    if (resp != null && resp != "")
                                                                    {

                                                                        if (resp.Contains("[#]"))
                                                                        {
                                                                            // The [#] part is kept for the chained clicks.
                                                                            testString = resp.Substring(resp.IndexOf("[#]") + 3);
                                                                            resp = resp.Substring(0, resp.IndexOf("[#]"));
                                                                        }

                                                                        string[] sa = resp.Trim().Split(new char[] { '|' });
                                                                        foreach (string cfx in sa)
                                                                        {
                                                                            if (cfx.Contains("^") || cfx.Contains("[@]"))
                                                                            {
                                                                                string bname = cfx.Split(new char[] { '^' })[0];
                                                                                string thestring = cfx.Split(new char[] { '^' })[1];

                                                                                foreach (Control c in RemoteLayout.Controls)
                                                                                {
                                                                                    if (c.GetType() == typeof(RemoteImageButton))
                                                                                    {
                                                                                        if (((RemoteImageButton)c).ButtonName == bname)
                                                                                        {
                                                                                            if (thestring.Contains("[@]"))
                                                                                            {
                                                                                                string text = thestring.Substring(0, thestring.IndexOf("[@]"));
                                                                                                string path = thestring.Substring(thestring.IndexOf("[@]") + 3);
                                                                                                ((RemoteImageButton)c).Text = text;
                                                                                                ((RemoteImageButton)c).BackgroundImage = DeviceLayout.instance.GetImageFromZip(path.Substring(0, path.IndexOf("/")), path);
                                                                                                break;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                ((RemoteImageButton)c).Text = thestring;
                                                                                                break;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    httpResponseReader.Close();
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    throw ex;
                                                                }
                                                            }
                                                            // The response is closed whether or not its body was
                                                            // read.
                                                            httpWebResponse.Close();
                                                        }
                                                        else
                                                        {
                                                            // Shown when the stored request command is empty.
                                                            MessageBox.Show("HTTP Request not defined.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                        }
                                                    }
                                                }
                }
                // kbproc becomes non-zero after the first start and is assigned nowhere else, so
                // only the first openkeyboard click starts the on-screen keyboard.
                if (currentButton.LinkActivity == "openkeyboard" && kbproc == 0)
                {
                    // only once in case it's open already
                    if (kbi == null)
                    {
                        // Fixed path to the Windows on-screen keyboard.
                        kbi = new ProcessStartInfo("C:\\windows\\system32\\osk.exe");
                        kbi.WindowStyle = ProcessWindowStyle.Normal;
                        kbi.RedirectStandardOutput = false;
                        kbi.UseShellExecute = false;
                        kbi.CreateNoWindow = false;
                    }
                    // The id recorded here blocks any later start.
                    kb = Process.Start(kbi);
                    kbproc = kb.Id;
                }
            }
            catch (Exception exc)
            {
                // Message shown for any failure in the command paths above.
                MessageBox.Show(exc.Message, "TouchControl Server");
                // A failed command also ends hold-to-repeat by clearing buttonDown.
                this.buttonDown = false;
            }

            // Clears the slider flag so the next plain click does not substitute a stale %value%.
            currentButton.SliderAction = false;

            // Hidden while the pressed look is undone.
            currentButton.Visible = false;
            // Undoes the pressed look applied at the start, in the same three cases. The
            // alternate-image case is checked first.
            if (saveImage != null)
            {
                // Alternate image case: the normal image goes back.
                currentButton.Image = saveImage;
            }
            else
                if (currentButton.AltButtonFile != null && currentButton.AltButtonFile == "^auto^")
                {
                    // ^auto^ case: the ±180 step is applied again, restoring the angle.
                    if (currentButton.rotation <= 0)
                    {
                        currentButton.rotation += 180;
                    }
                    else
                    {
                        currentButton.rotation -= 180;
                    }
                    // A borrowed RotateImage is cleared again.
                    if (restoreRotateImage)
                    {
                        currentButton.RotateImage = null;
                    }
                }
                else
                {
                    // Undoes the 2 px shift.
                    currentButton.Top -= 2;
                    currentButton.Left -= 2;
                }
            currentButton.Invalidate();
            currentButton.Visible = true;
            // Lets the restored button paint before any chained click starts.
            Application.DoEvents();

            // Chained clicks run after this button has been restored. Each chained click can
            // return its own [#] list, which is handled the same way.
            if (testString != null && testString != "")
            {
                // Entries are separated by '|'; each is a button name or 'Device^Name'.
                string[] execButtons = testString.Split(new char[] { '|' });
                foreach (string execButton2 in execButtons)
                {
                    // Surrounding line breaks are trimmed in either order. Example: 'TV^Power\r\n'
                    // becomes 'TV^Power'. Entries that match no button are skipped.
                    RemoteImageButton foundButton = findButton(execButton2.Trim(new char[] { '\n' }).Trim(new char[] { '\r' }).Trim(new char[] { '\n' }).Trim(new char[] { '\r' }));
                    if (foundButton != null)
                    {
                        // Each chained click runs through this method with its own pressed look
                        // and reply handling.
                        this.clickThatButton(foundButton);
                    }
                }
            }

        }

        /// <summary>
        /// 'Device^Name' must match both DeviceName and ButtonName; a plain name matches ButtonName
        /// only. Only top-level controls of the layout are searched, and the first match wins.
        /// Returns null when nothing matches.
        /// </summary>
        private RemoteImageButton findButton(string execButton)
        {
            // 'Device^Name' form: both parts must match.
            if (execButton.Contains("^"))
            {
                // Example: 'TV^Power' looks for device 'TV' and button 'Power'.
                string dev = execButton.Split(new char[] { '^' })[0];
                string name = execButton.Split(new char[] { '^' })[1];

                foreach (Control c in RemoteLayout.Controls)
                {
                    if (c.GetType() == typeof(RemoteImageButton))
                    {
                        if (((RemoteImageButton)c).DeviceName == dev && ((RemoteImageButton)c).ButtonName == name)
                        {
                            return (RemoteImageButton)c;
                        }
                    }
                }
            }
            else
            {
                // Plain name: the first button with that ButtonName, whatever its device.
                foreach (Control c in RemoteLayout.Controls)
                {
                    if (c.GetType() == typeof(RemoteImageButton))
                    {
                        if (((RemoteImageButton)c).ButtonName == execButton)
                        {
                            return (RemoteImageButton)c;
                        }
                    }
                }
            }

            // No match; clickThatButton then skips the entry.
            return null;
        }

        /// <summary>
        /// Releases the sockets like Remote_Closing but only hides the form, so the instance and
        /// its page stay. A new Service is created on the next command.
        /// </summary>
        private void X_Click(object sender, System.EventArgs e)
        {
            // close socket connections if pushthrough is on
            try
            {
                // Same socket release as Remote_Closing.
                if (svc != null)
                {
                    if (svc.rsockDict.Count > 0)
                    {
                        foreach (RemoteSocket r in svc.rsockDict.Values)
                        {
                            r.CloseSocket();
                        }
                        svc.rsockDict = null;
                    }
                    else if (svc.rsock != null)
                    {
                        svc.rsock.CloseSocket();
                        svc.rsock = null;
                    }
                    svc = null;
                }
            }
            catch { }

            // close socket to remote server
            if (tcpClient != null && tcpClient.Connected)
            {
                tcpClient.Close();
                tcpClient = null;
            }
            // Hides instead of closing, so the instance and its page stay for a later Show.
            Hide();
            // The tray icon goes away with the window.
            remoteNotifyIcon.Visible = false;
        }

        /// <summary>
        /// In tray mode, minimising hides the window completely. The tray icon's double-click
        /// restores it.
        /// </summary>
        private void Min_Click(object sender, System.EventArgs e)
        {
            // Minimised first, so a restore sets the state back to Normal.
            WindowState = FormWindowState.Minimized;
            if (DeviceConfig.instance.isMinTray)
            {
                // In tray mode the hidden window leaves only the tray icon.
                Visible = false;
            }
        }
        
        /// <summary>
        /// Closes the server panel without saving and re-enables the bar and the layout.
        /// </summary>
        private void btnCancelProxy_Click(object sender, EventArgs e) 
        {
            // The panel closes; text typed into the fields stays there for the next opening.
            pnlProxy.Visible = false;
            // Auto-hide mode hides the bar again, as it was before the panel opened.
            if (Properties.Settings.Default.AutoHideRemoteNav)
            {
                Mover.Visible = false;
                cbRemotes.Visible = false;
                lblX.Visible = false;
                lblMin.Visible = false;
            }
            // Bar and layout become usable again.
            Mover.Enabled = true;
            cbRemotes.Enabled = true;
            lblX.Enabled = true;
            lblMin.Enabled = true;
            RemoteLayout.SuspendLayout();
            RemoteLayout.Enabled = true;
            RemoteLayout.ResumeLayout();
        }

        /// <summary>
        /// Saves the server settings and connects. A port that is not a number throws and is shown
        /// by the catch.
        /// </summary>
        private void btnSaveProxy_Click(object sender, EventArgs e) 
        {
            try
            {
                // Enabled: connect, then save host, port and flag.
                if (cbEnableRmoteProxy.Checked)
                {
                    // Both fields are required.
                    if (txtProxyHost.Text != "" && txtProxyPort.Text != "")
                    {
                        // openProxySocket reports its own failures and returns normally, so the
                        // settings are saved even when the connection failed.
                        this.openProxySocket(txtProxyHost.Text, Convert.ToInt32(txtProxyPort.Text));
                        // save this configuration
                        Properties.Settings.Default.UsePCRemoteServer = cbEnableRmoteProxy.Checked;
                        Properties.Settings.Default.PCRemoteHost = txtProxyHost.Text;
                        Properties.Settings.Default.PCRemotePort = Convert.ToInt32(txtProxyPort.Text);
                        // flush settings
                        Properties.Settings.Default.Save();

                        // The panel closes and the window is enabled again only when both fields
                        // were filled.
                        pnlProxy.Visible = false;
                        if (Properties.Settings.Default.AutoHideRemoteNav)
                        {
                            Mover.Visible = false;
                            cbRemotes.Visible = false;
                            lblX.Visible = false;
                            lblMin.Visible = false;
                        }
                        Mover.Enabled = true;
                        cbRemotes.Enabled = true;
                        lblX.Enabled = true;
                        lblMin.Enabled = true;
                        RemoteLayout.SuspendLayout();
                        RemoteLayout.Enabled = true;
                        RemoteLayout.ResumeLayout();
                    }
                    else
                    {
                        // The panel stays open so the values can be completed.
                        MessageBox.Show("Please enter both a server IP address and port number.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // save this configuration
                    Properties.Settings.Default.UsePCRemoteServer = cbEnableRmoteProxy.Checked;
                    // flush settings
                    Properties.Settings.Default.Save();

                    // Turning the server off only saves the flag. An open connection stays until
                    // the form is closed or hidden with X.
                    pnlProxy.Visible = false;
                    if (Properties.Settings.Default.AutoHideRemoteNav)
                    {
                        Mover.Visible = false;
                        cbRemotes.Visible = false;
                        lblX.Visible = false;
                        lblMin.Visible = false;
                    }
                    Mover.Enabled = true;
                    cbRemotes.Enabled = true;
                    lblX.Enabled = true;
                    lblMin.Enabled = true;
                    RemoteLayout.SuspendLayout();
                    RemoteLayout.Enabled = true;
                    RemoteLayout.ResumeLayout();
                }
            }
            catch (Exception exc)
            {
                // Conversion errors end here, and the panel stays open.
                MessageBox.Show(exc.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Swaps the panel button image for press feedback, and Update paints it at once.
        /// </summary>
        private void btn_MouseDown(object sender, MouseEventArgs e)
        {
            ((Button)sender).BackgroundImage = touchcontrolresources.largebluebutton4;
            // Update repaints the form at once, so the pressed image shows.
            this.Update();
        }

        private void btn_MouseUp(object sender, MouseEventArgs e)
        {
            ((Button)sender).BackgroundImage = touchcontrolresources.largedarkbutton4;
            // The dark image is the normal look, as set in the designer code.
            this.Update();
        }

        /// <summary>
        /// Restores the window from the tray, undoing the hidden and minimised state set by
        /// Min_Click.
        /// </summary>
        private void remoteNotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Visible again before the state goes back to Normal.
            Visible = true;
            WindowState = FormWindowState.Normal;
            Show();
        }

        private void trayRestoreMenuItem1_Click(object sender, EventArgs e)
        {
            // Tray Show does the same as a double-click on the icon.
            remoteNotifyIcon_MouseDoubleClick(null, null);
        }

        private void trayExitMenuItem1_Click(object sender, EventArgs e)
        {
            // Tray Close runs X_Click, which hides the form and its tray icon.
            X_Click(null, null);
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components created by the designer code, such as the tray icon, are disposed with
            // the form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Remote));
            this.RemoteLayout = new System.Windows.Forms.Panel();
            this.pnlProxy = new System.Windows.Forms.Panel();
            this.cbEnableRmoteProxy = new System.Windows.Forms.CheckBox();
            this.btnCancelProxy = new System.Windows.Forms.Button();
            this.btnSaveProxy = new System.Windows.Forms.Button();
            this.txtProxyPort = new System.Windows.Forms.TextBox();
            this.txtProxyHost = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbRemotes = new System.Windows.Forms.ComboBox();
            this.Mover = new System.Windows.Forms.Panel();
            this.lblX = new System.Windows.Forms.Label();
            this.pnlNav = new System.Windows.Forms.Panel();
            this.lblMin = new System.Windows.Forms.Label();
            this.remoteNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.trayContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.trayRestoreMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.trayExitMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlProxy.SuspendLayout();
            this.pnlNav.SuspendLayout();
            this.trayContextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // RemoteLayout
            // 
            this.RemoteLayout.BackColor = System.Drawing.Color.Transparent;
            this.RemoteLayout.Location = new System.Drawing.Point(0, 24);
            this.RemoteLayout.Name = "RemoteLayout";
            this.RemoteLayout.Size = new System.Drawing.Size(345, 255);
            this.RemoteLayout.TabIndex = 0;
            // 
            // pnlProxy
            // 
            this.pnlProxy.BackColor = System.Drawing.Color.White;
            this.pnlProxy.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlProxy.Controls.Add(this.cbEnableRmoteProxy);
            this.pnlProxy.Controls.Add(this.btnCancelProxy);
            this.pnlProxy.Controls.Add(this.btnSaveProxy);
            this.pnlProxy.Controls.Add(this.txtProxyPort);
            this.pnlProxy.Controls.Add(this.txtProxyHost);
            this.pnlProxy.Controls.Add(this.label2);
            this.pnlProxy.Controls.Add(this.label3);
            this.pnlProxy.Controls.Add(this.label1);
            this.pnlProxy.Location = new System.Drawing.Point(1, 27);
            this.pnlProxy.Name = "pnlProxy";
            this.pnlProxy.Size = new System.Drawing.Size(227, 225);
            this.pnlProxy.TabIndex = 1;
            this.pnlProxy.Visible = false;
            // 
            // cbEnableRmoteProxy
            // 
            this.cbEnableRmoteProxy.AutoSize = true;
            this.cbEnableRmoteProxy.BackColor = System.Drawing.Color.Transparent;
            this.cbEnableRmoteProxy.Font = new System.Drawing.Font("Calibri", 14F);
            this.cbEnableRmoteProxy.Location = new System.Drawing.Point(66, 30);
            this.cbEnableRmoteProxy.Name = "cbEnableRmoteProxy";
            this.cbEnableRmoteProxy.Size = new System.Drawing.Size(90, 27);
            this.cbEnableRmoteProxy.TabIndex = 1;
            this.cbEnableRmoteProxy.Text = "Enabled";
            this.cbEnableRmoteProxy.UseVisualStyleBackColor = false;
            // 
            // btnCancelProxy
            // 
            this.btnCancelProxy.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelProxy.BackgroundImage = global::TouchControl.touchcontrolresources.largedarkbutton4;
            this.btnCancelProxy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancelProxy.FlatAppearance.BorderSize = 0;
            this.btnCancelProxy.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancelProxy.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancelProxy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelProxy.Font = new System.Drawing.Font("Calibri", 11.25F);
            this.btnCancelProxy.ForeColor = System.Drawing.Color.White;
            this.btnCancelProxy.Location = new System.Drawing.Point(15, 175);
            this.btnCancelProxy.Name = "btnCancelProxy";
            this.btnCancelProxy.Size = new System.Drawing.Size(87, 32);
            this.btnCancelProxy.TabIndex = 4;
            this.btnCancelProxy.Text = "Cancel";
            this.btnCancelProxy.UseVisualStyleBackColor = false;
            this.btnCancelProxy.Click += new System.EventHandler(this.btnCancelProxy_Click);
            this.btnCancelProxy.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
            this.btnCancelProxy.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_MouseUp);
            // 
            // btnSaveProxy
            // 
            this.btnSaveProxy.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveProxy.BackgroundImage = global::TouchControl.touchcontrolresources.largedarkbutton4;
            this.btnSaveProxy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSaveProxy.FlatAppearance.BorderSize = 0;
            this.btnSaveProxy.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveProxy.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveProxy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveProxy.Font = new System.Drawing.Font("Calibri", 11.25F);
            this.btnSaveProxy.ForeColor = System.Drawing.Color.White;
            this.btnSaveProxy.Location = new System.Drawing.Point(121, 176);
            this.btnSaveProxy.Name = "btnSaveProxy";
            this.btnSaveProxy.Size = new System.Drawing.Size(87, 32);
            this.btnSaveProxy.TabIndex = 5;
            this.btnSaveProxy.Text = "Save";
            this.btnSaveProxy.UseVisualStyleBackColor = false;
            this.btnSaveProxy.Click += new System.EventHandler(this.btnSaveProxy_Click);
            this.btnSaveProxy.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
            this.btnSaveProxy.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_MouseUp);
            // 
            // txtProxyPort
            // 
            this.txtProxyPort.Font = new System.Drawing.Font("Calibri", 11F);
            this.txtProxyPort.Location = new System.Drawing.Point(28, 134);
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new System.Drawing.Size(93, 25);
            this.txtProxyPort.TabIndex = 3;
            // 
            // txtProxyHost
            // 
            this.txtProxyHost.Font = new System.Drawing.Font("Calibri", 11F);
            this.txtProxyHost.Location = new System.Drawing.Point(28, 81);
            this.txtProxyHost.Name = "txtProxyHost";
            this.txtProxyHost.Size = new System.Drawing.Size(165, 25);
            this.txtProxyHost.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Calibri", 11F);
            this.label2.Location = new System.Drawing.Point(25, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "PC Remote Host Port:";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Calibri", 13F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(7, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(212, 24);
            this.label3.TabIndex = 0;
            this.label3.Text = "Remote TouchControl Server";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Calibri", 11F);
            this.label1.Location = new System.Drawing.Point(25, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "PC Remote Host IP:";
            // 
            // cbRemotes
            // 
            this.cbRemotes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRemotes.Font = new System.Drawing.Font("Calibri", 11F);
            this.cbRemotes.FormattingEnabled = true;
            this.cbRemotes.Location = new System.Drawing.Point(26, 0);
            this.cbRemotes.Name = "cbRemotes";
            this.cbRemotes.Size = new System.Drawing.Size(283, 26);
            this.cbRemotes.TabIndex = 0;
            this.cbRemotes.SelectedIndexChanged += new System.EventHandler(this.cbRemotes_SelectedIndexChanged);
            // 
            // Mover
            // 
            this.Mover.BackColor = System.Drawing.Color.MidnightBlue;
            this.Mover.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Mover.BackgroundImage")));
            this.Mover.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Mover.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Mover.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.Mover.Location = new System.Drawing.Point(0, 0);
            this.Mover.Name = "Mover";
            this.Mover.Size = new System.Drawing.Size(26, 26);
            this.Mover.TabIndex = 1;
            // 
            // lblX
            // 
            this.lblX.BackColor = System.Drawing.Color.DarkRed;
            this.lblX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblX.Font = new System.Drawing.Font("Arial Black", 11F, System.Drawing.FontStyle.Bold);
            this.lblX.ForeColor = System.Drawing.Color.White;
            this.lblX.Image = global::TouchControl.Properties.Resources.x;
            this.lblX.Location = new System.Drawing.Point(326, 0);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(18, 26);
            this.lblX.TabIndex = 0;
            this.lblX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblX.Click += new System.EventHandler(this.X_Click);
            // 
            // pnlNav
            // 
            this.pnlNav.BackColor = System.Drawing.Color.Black;
            this.pnlNav.Controls.Add(this.cbRemotes);
            this.pnlNav.Controls.Add(this.lblMin);
            this.pnlNav.Controls.Add(this.lblX);
            this.pnlNav.Controls.Add(this.Mover);
            this.pnlNav.Location = new System.Drawing.Point(0, 0);
            this.pnlNav.Name = "pnlNav";
            this.pnlNav.Size = new System.Drawing.Size(345, 26);
            this.pnlNav.TabIndex = 0;
            // 
            // lblMin
            // 
            this.lblMin.BackColor = System.Drawing.Color.Navy;
            this.lblMin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMin.Font = new System.Drawing.Font("Arial Black", 16F, System.Drawing.FontStyle.Bold);
            this.lblMin.ForeColor = System.Drawing.Color.White;
            this.lblMin.Image = global::TouchControl.Properties.Resources.smalldash;
            this.lblMin.Location = new System.Drawing.Point(308, 0);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(18, 26);
            this.lblMin.TabIndex = 0;
            this.lblMin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblMin.Click += new System.EventHandler(this.Min_Click);
            // 
            // remoteNotifyIcon
            // 
            this.remoteNotifyIcon.ContextMenuStrip = this.trayContextMenuStrip1;
            this.remoteNotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("remoteNotifyIcon.Icon")));
            this.remoteNotifyIcon.Text = "Remote";
            this.remoteNotifyIcon.Visible = true;
            this.remoteNotifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.remoteNotifyIcon_MouseDoubleClick);
            // 
            // trayContextMenuStrip1
            // 
            this.trayContextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.trayContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.trayRestoreMenuItem1,
            this.trayExitMenuItem1});
            this.trayContextMenuStrip1.Name = "trayContextMenuStrip1";
            this.trayContextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.trayContextMenuStrip1.Size = new System.Drawing.Size(104, 48);
            // 
            // trayRestoreMenuItem1
            // 
            this.trayRestoreMenuItem1.Name = "trayRestoreMenuItem1";
            this.trayRestoreMenuItem1.Size = new System.Drawing.Size(103, 22);
            this.trayRestoreMenuItem1.Text = "Show";
            this.trayRestoreMenuItem1.Click += new System.EventHandler(this.trayRestoreMenuItem1_Click);
            // 
            // trayExitMenuItem1
            // 
            this.trayExitMenuItem1.Name = "trayExitMenuItem1";
            this.trayExitMenuItem1.Size = new System.Drawing.Size(103, 22);
            this.trayExitMenuItem1.Text = "Close";
            this.trayExitMenuItem1.Click += new System.EventHandler(this.trayExitMenuItem1_Click);
            // 
            // Remote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(345, 280);
            this.Controls.Add(this.pnlProxy);
            this.Controls.Add(this.pnlNav);
            this.Controls.Add(this.RemoteLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Remote";
            this.Text = "Remote";
            this.Load += new System.EventHandler(this.Remote_Load);
            this.HandleDestroyed += new System.EventHandler(this.Remote_HandleDestroyed);
            this.pnlProxy.ResumeLayout(false);
            this.pnlProxy.PerformLayout();
            this.pnlNav.ResumeLayout(false);
            this.trayContextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
