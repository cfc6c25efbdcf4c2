/*
 * Declares the native calls, the shared statics, the constructor and the state and control fields
 * of the DeviceConfig window, which the other members of the class read and write. The constructor
 * registers the new window in the static instance and records the product version that
 * CheckForNewVersion later compares. It then builds the controls, gives the static IR broadcast
 * log a new list and attaches sorters to five list views; every step that touches a control comes
 * after InitializeComponent. Among the plain fields, upgrades receives CheckForNewVersion's
 * result. The help flags and helpXmlRequest are written by retrieveHelp's worker thread and read
 * on the UI thread, and publishService with mPublishing carries the Bonjour state between
 * DoPublish and StopPublish. The rest are the window's controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ionic.Zip;
using TouchControl.Properties;

namespace TouchControl
{
	public partial class DeviceConfig : Form
	{
		/// <summary>
		/// Reads key state through user32. The high-order bit of the returned short is set while
		/// the key is down, so the value is negative then. The low-order bit is the toggle state,
		/// as for Caps Lock. The value reflects the keyboard messages this thread has already
		/// processed, not the live hardware state. ExactSpelling makes the runtime bind to the name
		/// exactly as written, without trying an A or W suffix, and user32 exports this function
		/// without one.
		/// </summary>
		[DllImport("user32.dll", CharSet=CharSet.Auto, ExactSpelling=true)]
		internal static extern short GetKeyState(int virtualKeyCode);

		/// <summary>
		/// Returns the execution state that was in effect before the call, or zero if the call
		/// fails. SetLastError lets Marshal.GetLastWin32Error read the failure code right after the
		/// call. Without the continuous flag, a call only resets the idle timer once. With the
		/// continuous flag, the requested state stays on the calling thread until another
		/// continuous call replaces it.
		/// </summary>
		[DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		private static extern DeviceConfig.EXECUTION_STATE SetThreadExecutionState(DeviceConfig.EXECUTION_STATE esFlags);

		/// <summary>
		/// The return value tells whether the window was visible before the call, not whether the
		/// call worked. A false result is therefore not an error. nCmdShow takes the Win32 SW_
		/// show-command values.
		/// </summary>
		[DllImport("user32.dll")]
		internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		/// <summary>
		/// Points at the separate designer window once one exists. showLayoutHelpButton tests it
		/// for null, IsDisposed and Visible before it moves btnLayoutHelp on it, because a closed
		/// and disposed window can still be referenced here. Only when all three tests pass is the
		/// designer's copy of the button shown instead of the one on this form.
		/// </summary>
		internal Designer designer;

		/// <summary>
		/// A static field holds a single reference for the whole application domain, so creating a
		/// second DeviceConfig and assigning it here replaces the first.
		/// </summary>
		internal static DeviceConfig instance;

		/// <summary>
		/// The order of the body matters. instance and productVersion need no controls, but the
		/// five sorter assignments and the GotFocus hook dereference controls that
		/// InitializeComponent creates, so moving any of them above it would throw
		/// NullReferenceException.
		/// </summary>
		public DeviceConfig()
		{
			// Remote, the file watchers and the designer reach this window through instance, so it
			// is set before anything else runs.
			instance = this;
			// Application.ProductVersion takes the assembly's informational version when it has
			// one, otherwise its file version. CheckForNewVersion later runs this through
			// parseVersion, which keeps the leading digits and dots. For example, "2.5.1-beta"
			// stops at the hyphen after five characters and gives Version 2.5.1, which compares
			// lower than a release listed as 2.5.2.
			productVersion = Application.ProductVersion;
			InitializeComponent();
			// irBroadcastLog is static, so this line swaps the list for the whole program each
			// time a DeviceConfig is built. Entries written earlier, through the previous list,
			// are no longer reachable through the field.
			irBroadcastLog = new List<string>();
			// Setting ListViewItemSorter sorts the list straight away and makes later Add calls
			// insert by the comparer. Position in the list therefore follows the sorter's order
			// rather than the order of insertion, and the same holds for the four assignments
			// below.
			lstButtons.ListViewItemSorter = buttonListSorter;
			lstDevices.ListViewItemSorter = activityDevicesListSorter;
			lstAllDevices.ListViewItemSorter = allDevicesListSorter;
			lstAvailableMacroDevices.ListViewItemSorter = availableMacroDevicesListSorter;
			lstAvailableMacroButtons.ListViewItemSorter = availableMacroButtonsListSorter;
			// GotFocus is not offered by the designer, so it is attached here.
			txtRTDeviceSearch.GotFocus += txtDeviceSearch_GotFocus;
		}

		/// <summary>
		/// A Process object keeps an operating-system handle until Dispose or Close. HasExited,
		/// WaitForExit and Kill act only on the process it started or was attached to, and Kill on
		/// a process that has already exited throws InvalidOperationException.
		/// </summary>
		internal Process nodeProc;

		public bool isService;

		public bool isMinTray;

		/// <summary>
		/// After Close, an HttpListener is disposed and cannot be started again, so restarting
		/// needs a new instance.
		/// </summary>
		private HttpListener httpListener;

		private string irHardware;

		internal IRControl irc;

		internal XmlParser xmlParser;

		internal bool designerVisible;

		private bool dragging;

		/// <summary>
		/// This collection is a view onto its ListBox's selection, not a snapshot. Its contents
		/// follow later selection changes in that list box.
		/// </summary>
		internal ListBox.SelectedObjectCollection selectedButtonPacks;

		/// <summary>
		/// Like the selection collection, this reads through to its ListBox's items. Changes to the
		/// list box show up here and the other way round.
		/// </summary>
		internal ListBox.ObjectCollection currentButtonPacks;

		private int selectedButton;

		internal string currentPack;

		internal bool showingBackgrounds;

		internal bool showingButtons;

		internal bool showingTemplates;

		private bool showingIcons;

		private bool listenerAborted;

		/// <summary>
		/// parseVersion fails on a version whose numeric part has one component. Both "3" and
		/// "3.beta" reduce to "3", and System.Version needs at least major and minor, so it throws
		/// ArgumentException, which CheckForNewVersion's catch turns into a failed check.
		/// </summary>
		internal string productVersion;

		internal float currentScaleHeight;

		internal float originalHeight;

		internal float scaledHeight;

		internal ServerSocket sock;

		private int sockPort;

		private AHKScriptDriver scriptdriver;

		internal Service service;

		internal int buttonRotation;

		private RemoteSocket gcLearnSocket;

		private RemoteSocket transLearnSocket;

		internal string currentRemote;

		internal bool closeCancelled;

		internal bool loadRemotes;

		internal bool minRemotes;

		private ComboBox cbPacks;

		private ComboBox cbIconPacks;

		private bool gcLearning;

		private bool transLearning;

		internal bool isLandscapeIPadLayout;

		/// <summary>
		/// StringBuilder has no synchronization of its own. If text is appended on one thread and
		/// read on the UI thread, both sides must take the same lock, or a read can see a
		/// half-finished append.
		/// </summary>
		private StringBuilder learnedGCChars;

		private StringBuilder learnedTransChars;

		/// <summary>
		/// A Thread object runs once: calling Start on it a second time throws
		/// ThreadStateException, even after its method has returned, so every run needs a new
		/// Thread stored here.
		/// </summary>
		private Thread gcLearnThread;

		/// <summary>
		/// The same one-run rule as gcLearnThread applies; the two fields are separate, so either
		/// thread can be replaced without touching the other.
		/// </summary>
		private Thread transLearnThread;

		/// <summary>
		/// Qualified because both System.Threading and System.Windows.Forms are imported, and a
		/// bare Timer would be ambiguous. This timer raises Tick on the UI thread through the
		/// message loop, so its handler can touch controls directly.
		/// </summary>
		private System.Windows.Forms.Timer blinkTimer;

		private string[] previousServerValues;

		private bool shouldReloadHttpServers;

		private bool shouldReloadGCServers;

		private bool shouldReloadETServers;

		private bool shouldReloadTransServers;

		private bool shouldReloadFBServers;

		/// <summary>
		/// CheckForNewVersion assigns a new list only after the release feed has loaded and
		/// productVersion has parsed, so a failed fetch leaves the previous result here. Example:
		/// with this build at 1.9 and releases 2.1, 1.9 and 2.0 listed, 1.9 is not greater and is
		/// skipped. Sorting then gives [2.0, 2.1], and index Count - 1 supplies both the headline
		/// 2.1 and the download page. A release without a version or url attribute throws
		/// NullReferenceException and ends the check.
		/// </summary>
		internal System.Collections.ArrayList upgrades;

		private KeystrokeHelpers kh;

		internal bool testingMacro;

		internal Grabber grabber;

		/// <summary>
		/// IPEndPoint pairs an address with a port. Its constructor and Port setter accept 0 to
		/// 65535 and throw ArgumentOutOfRangeException outside that range.
		/// </summary>
		internal System.Net.IPEndPoint currentLocalEndPoint;

		internal System.Net.IPEndPoint currentDNSEndPoint;

		internal bool quickEditing;

		internal int addAllButtonsMode;

		private System.Collections.ArrayList arrangeLocations;

		/// <summary>
		/// ListDictionary keeps its entries in a linked list and searches linearly. It stays fast
		/// only while the entry count is small.
		/// </summary>
		private System.Collections.Specialized.ListDictionary arrangeActivities;

		private System.Collections.ArrayList currentArrangedActivities;

		private System.Collections.ArrayList arrangeLocationsTemp;

		/// <summary>
		/// Same linear-lookup ListDictionary as arrangeActivities. The Temp pair sits beside the
		/// main pair so each can hold its own arrangement.
		/// </summary>
		private System.Collections.Specialized.ListDictionary arrangeActivitiesTemp;

		internal System.Collections.ArrayList saveButtonInfo;

		internal ImageButton sizeButton;

		internal bool initButtonSize;

		private System.Collections.ArrayList activitiesToImport;

		/// <summary>
		/// DotNetZip's ZipFile implements IDisposable and keeps the archive open while an instance
		/// is held. Dispose it once the import is finished or abandoned.
		/// </summary>
		private ZipFile importZip;

		private string importBackground;

		internal LocalEcho localEchoForm;

		/// <summary>
		/// DoPublish builds it from an empty domain string, the service type _touchcontrol._tcp,
		/// the chosen instance name and Settings.Default.HostPort passed through Convert.ToInt32. A
		/// port setting that is not a number throws there; the catch logs it to the console and
		/// leaves this null. StopPublish stops it, disposes it and sets it back to null, and
		/// DoPublish calls StopPublish before creating a new one, so republishing withdraws the
		/// earlier advertisement first.
		/// </summary>
		private ZeroconfService.NetService publishService;

		/// <summary>
		/// Set true only after Publish has returned without throwing. StopPublish calls Stop only
		/// while it is true and clears it on every call, even when publishService is already null,
		/// so the flag is false whenever nothing is advertised.
		/// </summary>
		private bool mPublishing;

		private string currentRequest;

		private int currentScriptSource;

		private int currentScriptUrl;

		private int currentScriptFile;

		private TextBox currentScriptEditBox;

		private Panel currentScriptEditPanel;

		private bool loadingSettings;

		internal bool shouldFlashButton;

		/// <summary>
		/// ListDictionary lookups are linear, so every key lookup here walks the whole list.
		/// </summary>
		internal System.Collections.Specialized.ListDictionary webRemoteScripts;

		private bool lastDesignerClick;

		private bool shouldRestartApp;

		private HTMLRemote htmlRemote;

		private bool shouldIgnoreSelection;

		/// <summary>
		/// Set on the worker thread in retrieveHelp after the index has loaded and both topic flags
		/// are written, and before BeginInvoke is queued. If BeginInvoke then throws, for instance
		/// because the window has no handle yet, the empty catch swallows it and this stays true
		/// even though no help button was shown.
		/// </summary>
		private bool retrievedHelp;

		private Help layoutHelp;

		/// <summary>
		/// True when the fetched index has a /help/topic element whose name attribute is designer.
		/// showLayoutHelpButton returns early while it is false, so no help button appears before
		/// the index arrives or when the index lacks that topic. It is written on the worker thread
		/// before the BeginInvoke that queues showLayoutHelpButton.
		/// </summary>
		private bool showDesignerHelp;

		private bool showMainPanelHelp;

		/// <summary>
		/// Non-null from the moment retrieveHelp creates the request until the worker's finally
		/// clears it, whether the fetch succeeded or threw. A retrieveHelp call in between returns
		/// at once instead of starting a second fetch. The 8000 ms Timeout limits GetResponse;
		/// reading the body afterwards falls under ReadWriteTimeout, which is left at its default.
		/// </summary>
		private System.Net.HttpWebRequest helpXmlRequest;

		private bool dontHideActivityConfig;

		private bool useOldServerVersion;

		/// <summary>
		/// Inside CheckForNewVersion it matters only on the failure path. A successful check
		/// returns false or true from inside the try, whether or not the user asked for it.
		/// </summary>
		private bool getLatestServerVersion;

		internal bool stopUdpServer;

		/// <summary>
		/// Static, so one list is shared by every DeviceConfig. List&lt;T&gt; has no
		/// synchronization of its own, so access from more than one thread needs a lock around it.
		/// </summary>
		internal static List<string> irBroadcastLog;

		/// <summary>
		/// Holds only a file name with no directory. A path combined with it at the point of use
		/// decides where the file lives; otherwise it resolves against the current directory. As a
		/// const, its value is compiled into each place that reads it.
		/// </summary>
		internal const string nodeJsPidFile = "touchcontrol-node-pid.txt";

		private ConfigWatcher configWatcher;

		private ImageWatcher imageWatcher;

		private ScriptWatcher scriptWatcher;

		private HtmlWatcher htmlWatcher;

		private ScriptEditWatcher scriptEditWatcher;

		/// <summary>
		/// Initialized with the field, so it exists before the constructor body and
		/// InitializeComponent run. Dictionary has no synchronization of its own. Its indexer
		/// throws KeyNotFoundException when reading a missing key, while assigning through the
		/// indexer adds or overwrites.
		/// </summary>
		internal Dictionary<string, string> serverState = new Dictionary<string, string>();

		/// <summary>
		/// A ListViewItem can sit in only one ListView at a time. Adding one that is still in a
		/// list throws ArgumentException, so an item held here must be removed from its list or
		/// cloned before it is added to another.
		/// </summary>
		private List<ListViewItem> currentAllDevicesItems;

		private bool devicesStartsWithSearch;

		private bool deviceSearchKeyIsDown;

		private string GCIRDBApiKey;

		private GCIRDBLogin gcLogin;

		private List<GCIRDBBrand> gcBrands;

		private List<GCIRDBType> gcTypes;

		private List<GCIRDBModel> gcModels;

		private List<GCIRDBFunction> gcFuncs;

		private string selectedGCIRDBModelID;

		private string currentGCModule;

		private string currentGCConnector;

		private bool doGCDBImport;

		private bool normalizeDIGIT;

		private bool normalizeCURSOR;

		private bool normalizeTOGGLE;

		private bool normalizeFUNCTION;

		private bool normalizeMODE;

		private bool normalizePLUS;

		private bool normalizeMINUS;

		private bool normalizeUP;

		private bool normalizeDOWN;

		private List<string> currentGCIRDBButtons;

		private bool shouldCancelFindUnusedButtons;

		private bool shouldEnableAfterExecuteGrp;

		/// <summary>
		/// Set only by SendDeviceExport and read by ExportSharedDevice after a successful upload.
		/// </summary>
		private bool duplicateSharedDevice;

		private bool duplicateSharedActivity;

		/// <summary>
		/// Components added to this container are disposed together with it. Anything not
		/// registered here needs its own Dispose.
		/// </summary>
		private IContainer components;

		private Button btnAddDevice;

		internal ListView lstDevices;

		/// <summary>
		/// Internal, so other classes can reach the list directly. Because its sorter is attached
		/// in the constructor, an added item goes straight to its sorted place, and an index noted
		/// before an Add can name a different item afterwards.
		/// </summary>
		internal ListView lstButtons;

		/// <summary>
		/// A field named Button whose type is ColumnHeader. In expressions inside this class, the
		/// simple name Button binds to this field, not to the control type. Declarations such as
		/// "private Button btnAddButton" still name the control type.
		/// </summary>
		private ColumnHeader Button;

		/// <summary>
		/// In expressions inside this class, the simple name Type binds to this column header.
		/// Reflection calls therefore need to write System.Type in full, as in System.Type.GetType.
		/// </summary>
		private ColumnHeader Type;

		private Button btnAddButton;

		/// <summary>
		/// Hiding a panel by setting Visible to false hides every child but keeps their values, so
		/// the controls on it read the same when it is shown again.
		/// </summary>
		private Panel pnlAddDevice;

		private TextBox txtAddDeviceName;

		private System.Windows.Forms.Label label1;

		private Button btnConfirmAddDevice;

		private Button btnCancelAddDevice;

		private Panel pnlAddButton;

		private Button btnCancelAddButton;

		private Button btnConfirmAddButton;

		private TextBox txtAddButtonName;

		private System.Windows.Forms.Label lblNewButtonTextType;

		/// <summary>
		/// A column header named Data, listed alongside the Button and Type headers. Within this
		/// class, the bare name Data refers to this field.
		/// </summary>
		private ColumnHeader Data;

		private Button btnRemoveDevice;

		private Button btnRemoveButton;

		private Panel pnlLearnCode;

		private Button btnLearnDone;

		private System.Windows.Forms.Label lblLearnButton;

		private TextBox txtLearnedCode;

		private Button btnStartLearning;

		private Button btnCancelLearning;

		private Button btnStopLearning;

		internal MenuStrip menuStrip1;

		private ToolStripMenuItem fileToolStripMenuItem;

		private ToolStripMenuItem exitToolStripMenuItem;

		private ToolStripMenuItem editToolStripMenuItem;

		private ToolStripMenuItem settingsToolStripMenuItem;

		private ToolStripMenuItem exportConfigurationToolStripMenuItem;

		private ToolStripMenuItem helpToolStripMenuItem;

		private ToolStripMenuItem aboutToolStripMenuItem;

		private StatusStrip statusStrip1;

		private ToolStripMenuItem newConfigurationToolStripMenuItem;

		private ToolStripMenuItem duplicateActivityToolStripMenuItem;

		private Panel pnlNewConfig;

		private TextBox txtNewActivityName;

		private System.Windows.Forms.Label lblNewConfigName;

		private Button btnCancelNewConfig;

		private Button btnConfirmNewConfig;

		private System.Windows.Forms.Label label3;

		private ListBox lstLoadConfigs;

		private Button btnConfirmLoadConfig;

		private Button btnCancelLoadConfig;

		internal Panel pnlMain;

		/// <summary>
		/// A ToolStripStatusLabel is a ToolStripItem, not a Control, so it has no Invoke of its
		/// own. Text set from another thread goes through the form's Invoke or BeginInvoke, as
		/// retrieveHelp does for showLayoutHelpButton.
		/// </summary>
		internal ToolStripStatusLabel toolStripStatusLabel1;

		/// <summary>
		/// Another column header named after a concept (Device). Inside this class, the bare name
		/// Device in an expression binds to this field.
		/// </summary>
		private ColumnHeader Device;

		private ContextMenuStrip deviceContextMenu;

		private ToolStripMenuItem replaceHostToolStripMenuItem;

		private ContextMenuStrip buttonContextMenu;

		private ContextMenuStrip macroButtonContextMenu;

		private Button btnTestCode;

		private CheckBox cbConfigActive;

		private ToolStripMenuItem removeConfigurationToolStripMenuItem;

		private Panel pnlSettings;

		private Button btnCancelSettings;

		private System.Windows.Forms.Label label4;

		private Button btnSaveSettings;

		private System.Windows.Forms.Label label6;

		private System.Windows.Forms.Label label5;

		private ComboBox lstIRHardware;

		internal Button btnDesignLayout;

		private Button btnSetDefaultPath;

		private ToolStripMenuItem startServerToolStripMenuItem;

		private ToolStripMenuItem stopServerToolStripMenuItem;

		private System.Windows.Forms.Label lblListening;

		private ListBox lstButtonPacks;

		private System.Windows.Forms.Label label7;

		private Button btnRemoveButtonPack;

		private Button btnAddButtonPack;

		/// <summary>
		/// showLayoutHelpButton falls back to this panel when the separate designer is missing,
		/// disposed or hidden. If deviceLayout is also null or hidden, the help button is left as
		/// it is.
		/// </summary>
		private DeviceLayout deviceLayout;

		internal Panel pnlButtonImageContainer;

		/// <summary>
		/// A TableLayoutPanel places each child in the cell set by SetRow and SetColumn, or else in
		/// the next free cell. Adding past its RowCount or ColumnCount grows it according to
		/// GrowStyle, and with GrowStyle FixedSize it throws ArgumentException instead.
		/// </summary>
		internal TableLayoutPanel tableLayoutPanel1;

		private ToolStripMenuItem editButtonToolStripMenuItem;

		private ToolStripMenuItem editMacroButtonToolStripMenuItem;

		private System.Windows.Forms.Label label9;

		private TextBox txtUpdateButtonName;

		private System.Windows.Forms.Label label8;

		private System.Windows.Forms.Label lblUpdateButtonName;

		/// <summary>
		/// A NotifyIcon stays in the notification area until Visible is set false or it is
		/// disposed. If the process ends without either, the icon can remain until the pointer
		/// passes over it.
		/// </summary>
		internal NotifyIcon notifyIcon1;

		private ContextMenuStrip trayContextMenuStrip1;

		private ToolStripMenuItem trayRemoteMenuItem1;

		private ToolStripMenuItem trayRestoreMenuItem1;

		private ToolStripMenuItem trayExitMenuItem1;

		private TextBox txtHostPort;

		private System.Windows.Forms.Label label10;

		internal ListView lstAllDevices;

		private ColumnHeader columnHeader1;

		private Button btnMoveDeviceTo;

		private Button btnMoveDeviceFrom;

		private System.Windows.Forms.Label label11;

		private Panel pnlNewLocation;

		private Button btnCancelNewLocation;

		private Button btnConfirmNewLocation;

		private TextBox txtNewLocation;

		private System.Windows.Forms.Label label12;

		private ToolStripMenuItem newLocationToolStripMenuItem;

		internal ComboBox cbCurrentLocation;

		private System.Windows.Forms.Label label13;

		private System.Windows.Forms.Label label15;

		internal ComboBox cbCurrentActivity;

		internal Panel pnlNavBar;

		internal Button btnAddLayoutButton;

		/// <summary>
		/// showLayoutHelpButton puts btnLayoutHelp so that its right edge meets this button's left
		/// edge. With this button at Left 600 and the help button 80 wide, the help button moves to
		/// Left 520. The position is computed once per call, so moving this button later leaves the
		/// help button where it was.
		/// </summary>
		internal Button btnSaveLayout;

		internal System.Windows.Forms.Label lblNavBar;

		internal Button btnCancelLayoutButton;

		private MenuStrip menuStrip2;

		private ToolStripMenuItem addButtonToolStripMenuItem;

		private ToolStripMenuItem toolStripMenuItem1;

		private ToolStripMenuItem loadDeviceToolStripMenuItem;

		private ToolStripMenuItem addButtonToolStripMenuItem1;

		private ToolStripMenuItem saveDeviceToolStripMenuItem;

		private ToolStripMenuItem toolStripMenuItem2;

		private ToolStripMenuItem viewToolStripMenuItem;

		private ToolStripMenuItem zoomToolStripMenuItem;

		private ToolStripMenuItem toolStripMenuItem3;

		private ToolStripMenuItem toolStripMenuItem5;

		private ToolStripMenuItem toolStripMenuItem6;

		private ToolStripMenuItem toolStripMenuItem7;

		private ToolStripMenuItem toolStripMenuItem4;

		private System.Windows.Forms.Label lblNewDevice;

		private System.Windows.Forms.Label label16;

		private System.Windows.Forms.Label label17;

		private System.Windows.Forms.Label lblNewButon;

		private Panel pnlDuplicateActivity;

		private System.Windows.Forms.Label label20;

		private TextBox txtDuplicateActivityName;

		private System.Windows.Forms.Label label21;

		private System.Windows.Forms.Label label22;

		private ComboBox cbDuplicateActivityLocation;

		private Button btnCancelDuplicateActivity;

		private Button btnConfirmDuplicateActivity;

		private RadioButton rbButtonTypeLink;

		private RadioButton rbButtonTypeIR;

		private System.Windows.Forms.Label label23;

		private ToolStripMenuItem onnlineHelpToolStripMenuItem;

		private ToolStripMenuItem renameLocationToolStripMenuItem;

		private ToolStripMenuItem removeLocationToolStripMenuItem;

		private ToolStripMenuItem renameActivityToolStripMenuItem;

		private Panel pnlRenameLocation;

		private System.Windows.Forms.Label lblRenameLocationName;

		private System.Windows.Forms.Label label25;

		private Button btnCancelRenameLocation;

		private Button btnConfirmRenameLocation;

		private TextBox txtNewLocationName;

		private System.Windows.Forms.Label label26;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripSeparator toolStripSeparator3;

		private Panel pnlRenameActivity;

		private System.Windows.Forms.Label lblRenameActivityName;

		private System.Windows.Forms.Label label27;

		private Button btnCancelRenameActivity;

		private Button btnConfirmRenameActivity;

		private TextBox txtRenameActivityName;

		private System.Windows.Forms.Label label28;

		private ToolStripMenuItem locationToolStripMenuItem;

		private ToolStripMenuItem activityToolStripMenuItem;

		private System.Windows.Forms.Label label24;

		private System.Windows.Forms.Label lblIRTransmitRepeat;

		/// <summary>
		/// Value is a decimal kept between Minimum and Maximum. Assigning a value outside that
		/// range from code throws ArgumentOutOfRangeException, while a typed value outside it is
		/// pulled back to the nearest limit when the box validates.
		/// </summary>
		private NumericUpDown nudLearnRepeatFactor;

		private Button btnDefineCommand;

		private RadioButton rbButtonTypeCommand;

		private Panel pnlButtonCommand;

		private System.Windows.Forms.Label label48;

		private Button btnCancelButtonCommand;

		private Button btnConfirmButtonCommand;

		private TextBox txtButtonCommand;

		private RadioButton rbButtonTypeUrl;

		private CheckBox cbIrc2;

		private CheckBox cbNewVersionCheck;

		private ToolStripMenuItem importConfigurationToolStripMenuItem;

		private ToolStripMenuItem entireConfigurationToolStripMenuItem;

		private ToolStripMenuItem currentActivityToolStripMenuItem;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripMenuItem checkForNewVersionToolStripMenuItem;

		private CheckBox cbMinimizeToTray;

		internal System.Windows.Forms.Label magentaLabel;

		private CheckBox cbMouseKeyboardControl;

		private TextBox txtButtonCommandArgs;

		private System.Windows.Forms.Label lblButtonArgs;

		private System.Windows.Forms.Label lblOldButtonName;

		private RadioButton rbOpenKeyboard;

		private RadioButton rbButtonOpenMousePad;

		private RadioButton rbDoNothing;

		internal TableLayoutPanel tableLayoutPanel2;

		internal RadioButton rbButtonTypeAHK;

		private Panel pnlAHKScript;

		private System.Windows.Forms.Label label19;

		private Button btnCancelAHKScript;

		private Button btnConfirmAHKScript;

		internal TextBox txtAHKScript;

		private PictureBox pbAHKButtonInfo;

		private System.Windows.Forms.Label lblButtonInfo;

		private PictureBox pbIRC2SettingsInfo;

		private System.Windows.Forms.Label lblSettingsInfo;

		private Button btnAHKRecord;

		private Button btnClearAHKScript;

		private RadioButton rbIRCodeType;

		/// <summary>
		/// This list and lstAvailableMacroButtons get sorters in the constructor while
		/// lstIncludedMacroButtons does not, so of these three, just the two available lists are
		/// held in sorted order.
		/// </summary>
		private ListView lstAvailableMacroDevices;

		private ColumnHeader columnHeader2;

		private RadioButton rbIRButtonMacroType;

		private Button btnMoveMacroButtonFrom;

		private Button btnMoveMacroButtonTo;

		/// <summary>
		/// No sorter is attached to this list in the constructor. With Sorting left at None, a
		/// ListView keeps items in the order they were inserted, and Insert at an index places an
		/// item exactly there.
		/// </summary>
		private ListView lstIncludedMacroButtons;

		private ColumnHeader columnHeader3;

		private ListView lstAvailableMacroButtons;

		private ColumnHeader columnHeader4;

		private Button btnAddMacroMicroPause;

		private Button btnAddMacroBigPause;

		private System.Windows.Forms.Label lblMacroHelp;

		private Panel pnlAHKRecordHelp;

		private System.Windows.Forms.Label label14;

		private Button btnAHKTest;

		private ToolStripSeparator toolStripSeparator4;

		private ToolStripMenuItem generateTouchFLowImagesToolStripMenuItem;

		/// <summary>
		/// TrackBar.Value is an int held between Minimum and Maximum. Assigning a value outside
		/// that range throws ArgumentOutOfRangeException, so a number typed into another control
		/// has to be clamped before it is copied here.
		/// </summary>
		internal TrackBar tbButtonRotation;

		internal Panel pnlRotateButtons;

		private System.Windows.Forms.Label label30;

		private System.Windows.Forms.Label label29;

		private System.Windows.Forms.Label label31;

		internal RadioButton rbButtonTypeET;

		private Panel pnlETCommand;

		private System.Windows.Forms.Label label33;

		private Button btnCancelETCommand;

		private Button btnTestETCommand;

		private Button btnClearETCommand;

		private Button btnConfirmETCommand;

		private TextBox txtETCommand;

		private Panel pnlArrangeActivities;

		private System.Windows.Forms.Label label34;

		private Panel pnlArrangeByLocation;

		private RadioButton rbArrangeByActivity;

		private RadioButton rbArrangeByLocation;

		private Button btnArrangeLocationUp;

		private ListBox lstArrangeLocationActivities;

		private ListBox lstArrangeLocations;

		private System.Windows.Forms.Label label36;

		private System.Windows.Forms.Label label35;

		private Button btnArrangeLocationActivityDown;

		private Button btnArrangeLocationActivityUp;

		private Button btnArrangeLocationDown;

		private ToolStripMenuItem arrangeActivitiesForDeviceToolStripMenuItem;

		private Panel pnlArrangeByActivity;

		private System.Windows.Forms.Label label37;

		private Button btnArrangeActivityDown;

		private Button btnArrangeActivityUp;

		private ListBox lstArrangeActivities;

		private ToolStripMenuItem remoteToolStripMenuItem;

		private ToolStripSeparator toolStripSeparator5;

		/// <summary>
		/// int.Parse on its text throws FormatException for empty or non-numeric input and
		/// OverflowException beyond the Int32 range, while int.TryParse returns false for both. For
		/// example, "45" gives 45, while "45.5" and "" give false.
		/// </summary>
		internal TextBox txtRotationDegrees;

		private Button btnHideRotation;

		private Panel pnlExportActivities;

		private System.Windows.Forms.Label label38;

		private Button btnCancelExportActivities;

		private Button btnClearExportActivities;

		private Button btnConfirmExportActivities;

		/// <summary>
		/// CheckedItems lists the ticked entries, which need not be the selected ones, so the
		/// activities chosen here are read through CheckedItems or GetItemChecked. With
		/// CheckOnClick left false, the first click only selects an entry and a second one ticks
		/// it.
		/// </summary>
		private CheckedListBox clbExportActivities;

		private CheckBox cbExportActivityIncludeBackground;

		private CheckBox cbExportActivityIncludeButtons;

		private ToolStripMenuItem selectedActivitiesToolStripMenuItem;

		private Panel pnlImportActivities;

		private CheckedListBox clbImportActivityDevices;

		private CheckBox cbImportIncludeBackground;

		private System.Windows.Forms.Label label39;

		private Button btnCancelActivityImport;

		private Button btnConfirmActivityImport;

		private CheckBox cbImportActivityName;

		private CheckedListBox clbImportIncludeButtons;

		private System.Windows.Forms.Label label41;

		private System.Windows.Forms.Label label40;

		private System.Windows.Forms.Label lblImportFileName;

		private System.Windows.Forms.Label lblBackgroundFileName;

		private ComboBox cbImportSelectedLocation;

		private CheckBox cbImportLocationName;

		private TextBox txtImportDevicePrefix;

		private TextBox txtImportRenamedActivity;

		private System.Windows.Forms.Label lblImportDevicePrefix;

		private CheckBox cbImportLayoutOnly;

		private System.Windows.Forms.Label lblImportLayoutLocation;

		private System.Windows.Forms.Label lblImportLayoutActivity;

		private CheckedListBox clbImportLayoutDevice;

		private TextBox txtImportLayoutUniqueName;

		private RadioButton rbButtonTypeGesturePad;

		private Panel pnlDefineGesturePad;

		private System.Windows.Forms.Label lblDefineGesturePad;

		private Button btnCancelGesturePad;

		private Button btnConfirmGesturePad;

		private System.Windows.Forms.Label label42;

		private CheckBox cbGestureSwipeUp;

		private CheckBox cbGestureSwipeRight;

		private CheckBox cbGestureSwipeLeft;

		private CheckBox cbGestureSwipeDown;

		private Button btnGestureSwipeUpAction;

		private System.Windows.Forms.Label lblGestureSwipeRightAction;

		private System.Windows.Forms.Label lblGestureSwipeLeftAction;

		private System.Windows.Forms.Label lblGestureSwipeDownAction;

		private System.Windows.Forms.Label lblGestureSwipeUpAction;

		private Button btnGestureSwipeRightAction;

		private Button btnGestureSwipeLeftAction;

		private Button btnGestureSwipeDownAction;

		private System.Windows.Forms.Label lblGestureSwipeRightActionType;

		private System.Windows.Forms.Label lblGestureSwipeLeftActionType;

		private System.Windows.Forms.Label lblGestureSwipeDownActionType;

		private System.Windows.Forms.Label lblGestureSwipeUpActionType;

		private Panel pnlSelectGestureAction;

		private System.Windows.Forms.Label lblSelectGestureAction;

		private System.Windows.Forms.Label label44;

		private ComboBox cbSelectGestureButton;

		private ComboBox cbSelectGestureDevice;

		private Button btnCancelSelectGestureAction;

		private Button btnConfirmSelectGestureAction;

		private System.Windows.Forms.Label label45;

		private CheckBox cbGestureSingleTap;

		private System.Windows.Forms.Label lblGestureSingleTapActionType;

		private System.Windows.Forms.Label lblGestureSingleTapAction;

		private Button btnGestureSingleTapAction;

		private ToolStripMenuItem forIPhoneiPodToolStripMenuItem;

		private ToolStripMenuItem forIPadToolStripMenuItem;

		private Panel pnlActivityConfig;

		private RadioButton rbActivityTypePad;

		private RadioButton rbActivityTypePhone;

		private CheckBox cbGestureRotateLeft;

		private CheckBox cbGestureRotateRight;

		private Button btnGestureRotateRightAction;

		private Button btnGestureRotateLeftAction;

		private System.Windows.Forms.Label lblGestureRotateRightAction;

		private System.Windows.Forms.Label lblGestureRotateLeftAction;

		private System.Windows.Forms.Label lblGestureRotateRightActionType;

		private System.Windows.Forms.Label lblGestureRotateLeftActionType;

		private RadioButton rbButtonTypeLabel;

		private TextBox txtLabelText;

		private System.Windows.Forms.Label lblAHKScriptButton;

		private System.Windows.Forms.Label lblETButtonName;

		private CheckBox cbGestureMousePad;

		private System.Windows.Forms.Label lblButtonCommand;

		private ToolStripMenuItem showPortsToolStripMenuItem;

		private ToolStripMenuItem addBackgroundToolStripMenuItem;

		private Button btnArrangeMacroUp;

		private Button btnArrangeMacroDown;

		private System.Windows.Forms.Label lblETHost;

		private Button btnAddEgHost;

		private ToolStripMenuItem importPCFFileToolStripMenuItem;

		private ColumnHeader columnHeader5;

		private ToolStripMenuItem recalculatePortsToolStripMenuItem;

		private ToolStripMenuItem resetPCRemoteOptionsToolStripMenuItem;

		private System.Windows.Forms.Label label18;

		private NumericUpDown nudGPRepeatInterval;

		private CheckBox cbScaleiPad;

		internal System.Windows.Forms.Label lblPortraitIPad;

		internal System.Windows.Forms.Label lblLandscapeIPad;

		internal Button btnSwitchLayoutToLandscape;

		internal Button btnSwitchLayoutToPortrait;

		internal System.Windows.Forms.Label lblCustomIPad;

		private RadioButton rbButtonTypeWeb;

		private PictureBox pbGCButtonInfo;

		internal RadioButton rbButtonTypeGC;

		private Panel pnlGCCommand;

		private Button btnTestGCCommand;

		private System.Windows.Forms.Label lblGCButtonName;

		private System.Windows.Forms.Label label57;

		private System.Windows.Forms.Label lblGCCommandLearning;

		private Button btnCancelGCCommand;

		private Button btnClearGCCommand;

		private Button btnConfirmGCCommand;

		private TextBox txtGCCommand;

		private Button btnLearnGCCommand;

		private Button btnCancelGCLearn;

		private Button btnImportGCCommand;

		private Panel pnlSelectGCImportButton;

		/// <summary>
		/// SelectedNode is null until a node has been chosen, and Nodes holds only the top level. A
		/// deeper node is reached through its parent's Nodes or with Nodes.Find, whose
		/// searchAllChildren argument decides whether levels below the top are searched.
		/// </summary>
		private TreeView tvGCImportButtonList;

		private System.Windows.Forms.Label label55;

		private NumericUpDown nudImportGCRepeat;

		private NumericUpDown nudImportGCConnector;

		private NumericUpDown nudImportGCModule;

		private System.Windows.Forms.Label label60;

		private System.Windows.Forms.Label label58;

		private System.Windows.Forms.Label label61;

		private Button btnPerformGCImport;

		private Button btnCancelGCImport;

		private TextBox tbGCCCFImport;

		private RadioButton rbGCImportButton;

		private RadioButton rbGCImportCCF;

		private Panel pnlLearnGCCommand;

		private TextBox tbGCLearnedCommand;

		private System.Windows.Forms.Label label59;

		private System.Windows.Forms.Label lblGCRepeatSetting;

		private System.Windows.Forms.Label label63;

		private System.Windows.Forms.Label label64;

		private NumericUpDown nudGCLearnRepeat;

		private NumericUpDown nudGCLearnConnector;

		private NumericUpDown nudGCLearnModule;

		private Button btnPerformGCLearn;

		private TextBox txtGCLearnedFrequency;

		private System.Windows.Forms.Label lblGCFrequencySetting;

		private Button btnSaveGCLearnedCommand;

		private System.Windows.Forms.Label lblUirtSuccess;

		private Panel pnlRenameImportButtonPack;

		private System.Windows.Forms.Label lblImportButtonPackName;

		private System.Windows.Forms.Label lblImportRenameFile;

		private Button btnCancelRenameImportButtonPack;

		private Button btnRenameImportButtonPack;

		private TextBox txtRenameImportButtonPack;

		private System.Windows.Forms.Label label67;

		private Panel pnlRenameImportBackground;

		private Button btnCancelRenameImportBackground;

		private Button btnRenameImportBackground;

		private TextBox txtRenameImportBackground;

		private System.Windows.Forms.Label lblImportBackgroundName;

		private System.Windows.Forms.Label label69;

		private System.Windows.Forms.Label label70;

		private System.Windows.Forms.Label lblNewImportBackgroundName;

		private Button btnEditGCCommand;

		private System.Windows.Forms.Label lblGCLearning;

		private CheckBox cbAnimateLayout;

		private Panel pnlAddIPServerDevice;

		private TextBox txtSrvDevPort;

		private TextBox txtSrvDevAddress;

		private System.Windows.Forms.Label lblNewIPSrvDevSettings;

		private System.Windows.Forms.Label lblSrvDevAddress;

		private System.Windows.Forms.Label label72;

		private RadioButton rbSrvDevTypeEvent;

		private NumericUpDown nudSrvDevPort;

		private RadioButton rbSrvDevTypeOther;

		private RadioButton rbSrvDevTypeRequest;

		internal RadioButton rbSrvDevTypeGC100;

		private System.Windows.Forms.Label label73;

		private Button btnCancelSrvDevSettings;

		private Button btnSaveSrvDevSettings;

		private NumericUpDown nudSrvDev3GPort;

		private System.Windows.Forms.Label label74;

		private Panel pnlIPServersAndDevices;

		private System.Windows.Forms.Label label80;

		private Button btnCancelIPServersAndDevices;

		private Button btnSaveIPServersAndDevices;

		private ListView lstIPServersAndDevices;

		/// <summary>
		/// Column headers named IPAddress, InternalPort and ExternalPort. Inside this class, the
		/// bare name IPAddress in an expression binds to this field, not to System.Net.IPAddress.
		/// Code here that needs the network type must write System.Net.IPAddress.
		/// </summary>
		private ColumnHeader IPAddress;

		/// <summary>
		/// Like IPAddress, a column header; within this class the bare name InternalPort in an
		/// expression means this field, and the same goes for ExternalPort below.
		/// </summary>
		private ColumnHeader InternalPort;

		private ColumnHeader ExternalPort;

		private Button btnAddIPServersAndDevices;

		private Button btnIPServersAndDeviceSettings;

		private System.Windows.Forms.Label label75;

		/// <summary>
		/// A ContextMenuStrip opens on right-click only over controls whose ContextMenuStrip
		/// property names it; otherwise it appears only through an explicit Show call. Its Opening
		/// event comes before display, and setting Cancel there keeps the menu closed.
		/// </summary>
		private ContextMenuStrip lstIPSrvDevContextMenu;

		private ToolStripMenuItem EditIPSrvDevMenuItem;

		private ToolStripMenuItem DeleteIPSrvDevMenuItem;

		private ComboBox cbButtonRemoteHost;

		private ComboBox cbButtonGCHost;

		/// <summary>
		/// A column header named ServerName. Like the other header fields, the bare name resolves
		/// to the field inside this class.
		/// </summary>
		private ColumnHeader ServerName;

		private TextBox txtSrvDevName;

		private System.Windows.Forms.Label label77;

		private ToolStripMenuItem CopyIPSrvDevMenuItem;

		private Panel pnlHttpRequest;

		private System.Windows.Forms.Label lblHttpQueryBody;

		private System.Windows.Forms.Label lblHttpRequest;

		private System.Windows.Forms.Label label82;

		private System.Windows.Forms.Label label81;

		private Button btnCancelHttpRequest;

		private Button btnConfirmHttpRequest;

		private TextBox txtHttpRequestQuery;

		private TextBox txtHttpRequestPath;

		private ComboBox cbHttpRequestHost;

		private Button btnAddHttpRequestHost;

		internal RadioButton rbButtonTypeHttpRequest;

		private Button btnAddGCHost;

		private RadioButton rbHttpRequestMethodPost;

		private RadioButton rbHttpRequestMethodGet;

		private System.Windows.Forms.Label label83;

		private Button btnTestHttpRequest;

		private CheckBox cbBlockSleep;

		private System.Windows.Forms.Label label50;

		private ComboBox cbETCommandTerminator;

		private System.Windows.Forms.Label label68;

		internal RadioButton rbSrvDevTypeITach;

		private RadioButton rbGCCommandSerial;

		private RadioButton rbGCCommandIR;

		private Panel pnlGCSerialCommand;

		private TextBox tbGCSerialCommand;

		private Button btnSaveGCSerial;

		private Button btnCancelGCSerial;

		private CheckBox cbETFeedbackScript;

		private TextBox txtETFeedbackScript;

		private TextBox txtHTTPFeedbackScript;

		private CheckBox cbHTTPFeedbackScript;

		private TextBox txtGCFeedbackScript;

		private CheckBox cbGCFeedbackScript;

		private System.Windows.Forms.Label lblGCCommandTerminator;

		private ComboBox cbGCCommandTerminator;

		private TextBox txtAHKFeedbackScript;

		private CheckBox cbAHKFeedbackScript;

		private CheckBox cbAHKHotKeyMode;

		private NumericUpDown nudWebViewRefreshInterval;

		private System.Windows.Forms.Label label76;

		internal CheckBox cbWebViewAutoRefresh;

		private RadioButton rbGCCommandRelay;

		private System.Windows.Forms.Label lblGCRelayState;

		private NumericUpDown nudGCRelayState;

		private RadioButton rbGCRelayGetState;

		private RadioButton rbGCRelaySetState;

		private RadioButton rbIPServerDeviceUDP;

		private RadioButton rbIPServerDeviceTCP;

		private Panel panel2;

		private GroupBox gbButtonSettings;

		private NumericUpDown udButtonRepeatInterval;

		internal CheckBox cbButtonFeedback;

		private System.Windows.Forms.Label label62;

		private CheckBox cbButtonRepeat;

		private RadioButton rbIRButtonPressRelease;

		/// <summary>
		/// Like lstIncludedMacroButtons, it gets no sorter in the constructor, so its items keep
		/// their insertion order unless its Sorting property is set.
		/// </summary>
		private ListView lstIncludedReleaseButton;

		private ColumnHeader columnHeader8;

		private ColumnHeader columnHeader9;

		private ListView lstIncludedPressButton;

		private ColumnHeader columnHeader6;

		private ColumnHeader columnHeader7;

		private Button btnMoveReleaseButtonFrom;

		private Button btnMovePressButtonFrom;

		private Button btnMoveReleaseButtonTo;

		private Button btnMovePressButtonTo;

		private RadioButton rbButtonTypeMacro;

		private System.Windows.Forms.Label lblPressReleaseTestHelp;

		private ToolStripMenuItem renameDeviceToolStripMenuItem;

		private ToolStripMenuItem copyDeviceToolStripMenuItem;

		private ToolStripMenuItem setDefaultDeviceToolStripMenuItem;

		private Panel pnlRenameDevice;

		private System.Windows.Forms.Label label65;

		private System.Windows.Forms.Label lblRenameDeviceName;

		private Button btnCancelRenameDevice;

		private Button btnConfirmRenameDevice;

		private TextBox txtNewDeviceName;

		private System.Windows.Forms.Label label85;

		private ToolStripMenuItem resetBackgroundsToolStripMenuItem;

		private ToolStripMenuItem troubleshootingToolStripMenuItem;

		private NumericUpDown nudWebViewZoomFactor;

		internal CheckBox cbWebViewZoom;

		internal ToolStripMenuItem screenGrabToolStripMenuItem;

		private ToolStripMenuItem resetGrabberCoordinatesToolStripMenuItem;

		internal ToolStripMenuItem showScreenGrabberToolStripMenuItem;

		private ToolStripSeparator toolStripSeparator6;

		private ToolStripSeparator toolStripSeparator7;

		private ToolStripMenuItem disableAeroWhileGrabbingToolStripMenuItem;

		internal Panel pnlScreenGrabber;

		private System.Windows.Forms.Label label91;

		internal RadioButton rbGrabberImageQualityLow;

		internal RadioButton rbGrabberImageQualityMedium;

		internal RadioButton rbGrabberImageQualityHigh;

		internal Button btnSetCoords;

		internal Button btnCancelCoords;

		internal NumericUpDown nudCoordsH;

		internal NumericUpDown nudCoordsW;

		internal NumericUpDown nudCoordsY;

		internal NumericUpDown nudCoordsX;

		internal System.Windows.Forms.Label label84;

		internal System.Windows.Forms.Label label86;

		internal System.Windows.Forms.Label label87;

		internal System.Windows.Forms.Label label88;

		internal System.Windows.Forms.Label label89;

		internal System.Windows.Forms.Label label90;

		private ToolStripMenuItem stopScreenGrabberToolStripMenuItem;

		private CheckBox cbStartGrabber;

		private RadioButton rbButtonTypeSpinner;

		private RadioButton rbButtonTypeSlider;

		private Panel pnlCompositeButtons;

		private Panel pnlPrimaryButtons;

		private Panel pnlAuxButtons;

		private System.Windows.Forms.Label label93;

		private System.Windows.Forms.Label label92;

		private System.Windows.Forms.Label label94;

		private Panel grpAfterExecuteButton;

		private System.Windows.Forms.Label label95;

		private Panel pnlDefineSpinner;

		private System.Windows.Forms.Label lblSpinnerButtonName;

		private Button btnCancelSpinnerButtonConfig;

		private Button btnConfirmSpinnerButtonConfig;

		private RadioButton rbSpinnerTypeNumeric09;

		private ComboBox cbSpinnerMMDevice;

		private RadioButton rbSpinnerTypeCustom;

		private RadioButton rbSpinnerTypeNumericMinMax;

		private System.Windows.Forms.Label label96;

		private ComboBox cbSpinnerMMButton;

		private System.Windows.Forms.Label label97;

		private System.Windows.Forms.Label label98;

		private NumericUpDown nudSpinnerN09Sections;

		private System.Windows.Forms.Label label99;

		private NumericUpDown nudSpinnerMMInc;

		private NumericUpDown nudSpinnerMMMax;

		private NumericUpDown nudSpinnerMMMin;

		private System.Windows.Forms.Label label102;

		private System.Windows.Forms.Label label101;

		private System.Windows.Forms.Label label100;

		private System.Windows.Forms.Label label103;

		private RadioButton rbSpinnerMMTypeBars;

		private RadioButton rbSpinnerMMTypeNumbers;

		private Panel grpMMType;

		private Panel pnlDefineSlider;

		private RadioButton rbSliderButtonExec;

		private RadioButton rbSliderMultiExec;

		private NumericUpDown nudSliderInc;

		private NumericUpDown nudSliderMax;

		private NumericUpDown nudSliderMin;

		private ComboBox cbSliderButtonExecButton;

		private ComboBox cbSliderButtonExecDevice;

		private System.Windows.Forms.Label label104;

		private System.Windows.Forms.Label label106;

		private System.Windows.Forms.Label lblSliderButtonName;

		private System.Windows.Forms.Label label108;

		private System.Windows.Forms.Label label109;

		private System.Windows.Forms.Label label112;

		private Button btnCancelSliderButtonConfig;

		private Button btnConfirmSliderButtonConfig;

		private ComboBox cbSliderButtonMultiLeftButton;

		private ComboBox cbSliderButtonMultiLeftDevice;

		private System.Windows.Forms.Label label105;

		private System.Windows.Forms.Label label107;

		private ComboBox cbSliderButtonMultiRightButton;

		private ComboBox cbSliderButtonMultiRightDevice;

		private System.Windows.Forms.Label label113;

		private System.Windows.Forms.Label label114;

		private System.Windows.Forms.Label label111;

		private System.Windows.Forms.Label label110;

		private NumericUpDown nudSliderInit;

		private System.Windows.Forms.Label label115;

		private Panel panel6;

		private Panel panel5;

		private Panel panel4;

		private Panel panel7;

		private Panel panel12;

		private Panel panel11;

		private Panel panel10;

		private Panel panel9;

		private CheckBox cbSpinnerAutoHide;

		private ToolStripMenuItem shareToolStripMenuItem;

		private ToolStripMenuItem devicesToolStripMenuItem;

		private ToolStripMenuItem uploadToolStripMenuItem;

		private ToolStripMenuItem downloadToolStripMenuItem;

		private ToolStripSeparator toolStripSeparator8;

		private Panel pnlUploadDevices;

		private Panel panel13;

		private Panel panel14;

		private System.Windows.Forms.Label label120;

		private Button btnCancelUploadDevices;

		private Button btnConfirmUploadDevices;

		private System.Windows.Forms.Label label116;

		/// <summary>
		/// SelectedIndex is -1 and SelectedItem is null while nothing is chosen, so calling
		/// SelectedItem.ToString() then throws NullReferenceException. With an editable drop-down
		/// style, Text can also hold typed text that matches no item.
		/// </summary>
		private ComboBox lstUploadDevices;

		private Panel pnlExportDeviceInfo;

		private System.Windows.Forms.Label lblDeviceExportResult;

		/// <summary>
		/// A LinkLabel opens nothing by itself. Any navigation happens in a LinkClicked handler,
		/// and the visited colour appears only if that handler sets LinkVisited.
		/// </summary>
		private LinkLabel lnkDeviceExportDestination;

		private Button btnExportDeviceOK;

		private System.Windows.Forms.Label label117;

		private System.Windows.Forms.Label label118;

		private ToolStripMenuItem duplicateButtonToolStripMenuItem;

		private Panel pnlDuplicateButton;

		private System.Windows.Forms.Label label119;

		private TextBox txtDuplicateButtonName;

		private System.Windows.Forms.Label label121;

		private Button btnCancelDuplicateButton;

		private Button btnConfirmDuplicateButton;

		private ComboBox cbDuplicateButtonDevice;

		private System.Windows.Forms.Label label122;

		private Button btnQuickEdit;

		internal Button btnSaveQuickEdit;

		internal Button btnCancelQuickEdit;

		private ToolStripSeparator lstButtonsToolStripSeparator1;

		private ToolStripMenuItem addAllToolStripMenuItem;

		private ToolStripMenuItem startAtUpperLeftToolStripMenuItem;

		private ToolStripMenuItem choosePointToolStripMenuItem;

		private TableLayoutPanel tblQuickEdit;

		private CheckBox cbEnableAHKQuickEdit;

		private ComboBox cbSpinnerN09Device;

		private System.Windows.Forms.Label label32;

		private System.Windows.Forms.Label label52;

		private ComboBox cbCustomSpinnerButton;

		private ComboBox cbCustomSpinnerDevice;

		private System.Windows.Forms.Label label123;

		private System.Windows.Forms.Label label54;

		private Button btnAddCustomSpinnerButton;

		private ListBox tbSpinnerCustomButtons;

		private Button btnRemoveCustomSpinnerButton;

		private Button btnCustomSpinnerButtonDown;

		private Button btnCustomSpinnerButtonUp;

		private System.Windows.Forms.Label lblGCSeparationSetting;

		private NumericUpDown nudGCLearnSeparation;

		private Button btnTrimGCCommand;

		private CheckBox cbGCLearnedAutoTrim;

		private System.Windows.Forms.Label lblGCMS;

		private TextBox txtGCLearnedOffset;

		private ToolStripMenuItem cascadeButtonsToolStripMenuItem;

		private ToolStripSeparator toolStripCascadeSeparator;

		private Button btnConfirmArrangeActivities;

		private Button btnCancelArrangeActivities;

		private ToolStripMenuItem importGCButtonsFromILearnToolStripMenuItem;

		private Panel pnlImportGCIRButtons;

		private System.Windows.Forms.Label label124;

		private Button btnCancelImportGCIRButtons;

		private Button btnConfirmImportGCIRButtons;

		private ComboBox cbImportGCDevice;

		private System.Windows.Forms.Label label127;

		private System.Windows.Forms.Label lblImportGCConnector;

		private System.Windows.Forms.Label lblImportGCModule;

		private NumericUpDown nudImportGCButtonsConnector;

		private NumericUpDown nudImportGCButtonsModule;

		private ComboBox cbImportGCHost;

		private System.Windows.Forms.Label label128;

		private TextBox txtImportFileContents;

		private TextBox txtImportGCDevice;

		private System.Windows.Forms.Label lblImportGCButtonsInfo;

		private CheckBox cbImportGCIRButtonsIgnoreDuplicates;

		internal Panel pnlSetButtonSize;

		/// <summary>
		/// Internal, so other windows can read and set it. ValueChanged fires for assignments from
		/// code as well as for user edits, so a handler that writes back into the same box can run
		/// again.
		/// </summary>
		internal NumericUpDown nudSetButtonHeight;

		private System.Windows.Forms.Label label129;

		internal NumericUpDown nudSetButtonWidth;

		private System.Windows.Forms.Label label125;

		private Button btnCancelSetButtonSize;

		private Button btnConfirmSetButtonSize;

		private System.Windows.Forms.Label label126;

		internal NumericUpDown nudSetButtonLeft;

		internal System.Windows.Forms.Label lblSetButtonLeft;

		internal NumericUpDown nudSetButtonTop;

		internal System.Windows.Forms.Label lblSetButtonTop;

		private ToolStripMenuItem duplicateLocationToolStripMenuItem;

		private Panel pnlDuplicateLocation;

		private System.Windows.Forms.Label label130;

		private TextBox txtDuplicateLocationName;

		private System.Windows.Forms.Label label131;

		private Button btnCancelDuplicateLocation;

		private Button btnConfirmDuplicateLocation;

		private CheckBox cbExportActivityToSingleFile;

		private CheckBox cbGestureTap2Stage;

		private Panel pnlSetDefaultDevice;

		private System.Windows.Forms.Label lblSetDefaultHost;

		private Button btnCancelSetDefaultDevice;

		private Button btnConfirmSetDefaultDevice;

		/// <summary>
		/// SelectedItems is empty while nothing is selected, so SelectedItems[0] then throws
		/// ArgumentOutOfRangeException. With MultiSelect on, several rows can be selected at once,
		/// listed in ascending index order.
		/// </summary>
		private ListView lstSelectDefaultDevice;

		private ColumnHeader columnHeader11;

		private ColumnHeader columnHeader12;

		private ColumnHeader columnHeader13;

		private ColumnHeader columnHeader14;

		private System.Windows.Forms.Label lblCurrentDefaultDevice;

		private System.Windows.Forms.Label lblDefaultDevice;

		private System.Windows.Forms.Label lblDefaultDevice2;

		private ToolStripMenuItem localCommandEchoToolStripMenuItem;

		private Panel pnlZeroConfServerName;

		private System.Windows.Forms.Label label132;

		private System.Windows.Forms.Label label134;

		private Button btnSendServerName;

		private Button btnConfirmZeroConfServerName;

		private TextBox txtZeroConfServerName;

		private System.Windows.Forms.Label label135;

		private ToolStripMenuItem serverToolStripMenuItem;

		private ToolStripMenuItem nameToolStripMenuItem;

		private Panel panel8;

		private ComboBox cbSliderButtonReleaseButton;

		private ComboBox cbSliderButtonReleaseDevice;

		private System.Windows.Forms.Label label136;

		private System.Windows.Forms.Label label137;

		private CheckBox cbSliderButtonReleaseCommand;

		private CheckBox cbSliderSnapToTouch;

		private CheckBox cbEnableZeroConfig;

		private NumericUpDown nudGPRotateLeftTolerance;

		private System.Windows.Forms.Label label138;

		private NumericUpDown nudGPRotateRightTolerance;

		private System.Windows.Forms.Label label139;

		private TextBox txtETPostScript;

		private CheckBox cbETPostScript;

		private TextBox txtETPreScript;

		private CheckBox cbETPreScript;

		private TextBox txtGCPostScript;

		private CheckBox cbGCPostScript;

		private TextBox txtGCPreScript;

		private CheckBox cbGCPreScript;

		private TextBox txtCommandPreScript;

		private CheckBox cbCommandPreScript;

		private TextBox txtCommandPostScript;

		private CheckBox cbCommandPostScript;

		private TextBox txtAHKPreScript;

		private CheckBox cbAHKPreScript;

		private TextBox txtAHKPostScript;

		private CheckBox cbAHKPostScript;

		private TextBox txtHTTPPostScript;

		private CheckBox cbHTTPPostScript;

		private TextBox txtHTTPPreScript;

		private CheckBox cbHTTPPreScript;

		private TextBox txtIRPreScript;

		private CheckBox cbIRPreScript;

		private TextBox txtIRPostScript;

		private CheckBox cbIRPostScript;

		private Panel pnlIRMacroScript;

		private Button btnMacroShowHideScript;

		internal RadioButton rbSrvDevTypeFeedbackServer;

		internal RadioButton rbSrvDevTypeFeedbackClient;

		private RadioButton rbButtonTypeFBServer;

		private RadioButton rbButtonTypeFBClient;

		private Panel pnlFBClientServer;

		private TextBox txtFBClientServerScript;

		private System.Windows.Forms.Label label140;

		private System.Windows.Forms.Label lblFBClientServerButtonName;

		private Button btnCancelFBClientServerScript;

		private Button btnConfirmFBClientServerScript;

		private System.Windows.Forms.Label lblFBClientServerHost;

		private ComboBox cbFBClientServerRemoteHost;

		private Button btnManageFBClientServerHost;

		private Button btnTestFBClient;

		private ComboBox txtRenameActivityName2;

		/// <summary>
		/// One ToolTip serves many controls: SetToolTip stores one text per control, and passing
		/// null or an empty string removes that control's tip.
		/// </summary>
		private ToolTip myToolTip;

		private Panel pnlDefineButtonProperties;

		private Button btnConfirmButtonProperties;

		private ListView lstButtonPropertyNames;

		private ColumnHeader columnHeader15;

		private System.Windows.Forms.Label label143;

		private Button btnAddButtonProperty;

		private Button btnRemoveButtonProperty;

		private Panel pnlAddNewPropertyName;

		private System.Windows.Forms.Label label142;

		private TextBox txtNewButtonPropertyName;

		private System.Windows.Forms.Label label144;

		private Button btnCancelNewPropertyName;

		private Button btnAddNewPropertyName;

		private Panel pnlSetButtonProperties;

		private TextBox txtButtonPropertyValue;

		private System.Windows.Forms.Label label146;

		private Button btnConfirmSetButtonProperties;

		private ListView lstSetButtonProperties;

		private ColumnHeader columnHeader10;

		private System.Windows.Forms.Label label147;

		private Button btnExcludeButtonProperty;

		private Button btnIncludeButtonProperty;

		private ComboBox cbButtonPropertyName;

		private System.Windows.Forms.Label label145;

		private ColumnHeader columnHeader16;

		private Panel pnlDefineCustomScript;

		private TabControl tabsCustomScript;

		private TabPage scriptUrlsTabPage;

		private TabPage scriptSourceTabPage;

		private Panel pnlAddNewCustomScriptUrl;

		private System.Windows.Forms.Label label148;

		private TextBox txtNewCustomScriptUrl;

		private Button btnCancelNewScriptUrl;

		private Button btnAddNewScriptUrl;

		private Button btnConfirmCustomScript;

		private ListView lstScriptUrls;

		private ColumnHeader columnHeader17;

		private System.Windows.Forms.Label label150;

		private Button btnRemoveCustomScript;

		private Button btnAddCustomScript;

		private ListView lstScriptSource;

		private ColumnHeader columnHeader18;

		private ColumnHeader columnHeader19;

		private Panel pnlAddNewCustomScriptSource;

		private System.Windows.Forms.Label label151;

		private System.Windows.Forms.Label label149;

		private TextBox txtNewCustomScriptSourceName;

		private Button btnCancelNewScriptSource;

		private Button btnAddNewScriptSource;

		private TextBox txtNewCustomScriptSource;

		private System.Windows.Forms.Label label152;

		private Button btnCustomJavascript;

		private System.Windows.Forms.Label lblScriptDoubleClick;

		private ColumnHeader columnHeader20;

		private TextBox txtNewCustomScriptUrlName;

		private System.Windows.Forms.Label label155;

		private System.Windows.Forms.Label label154;

		private TabPage internalScriptTabPage;

		private ListView lstScriptInternal;

		private ColumnHeader columnHeader21;

		private RadioButton rbButtonTimerInterval;

		private RadioButton rbButtonTimerOnce;

		private CheckBox cbButtonTimer;

		private Panel panel15;

		/// <summary>
		/// Moving an entry up or down is a RemoveAt followed by an Insert at the neighbouring
		/// index. Removing the selected entry clears its selection, so SelectedIndex has to be set
		/// again. For example, moving index 2 up means removing it, inserting it at 1, then
		/// selecting 1.
		/// </summary>
		private ListBox lstSpinnerFreeText;

		private Button btnSpinnerFreeTextDown;

		private Button btnSpinnerFreeTextUp;

		private System.Windows.Forms.Label label153;

		private RadioButton rbSpinnerTypeFreeText;

		private TextBox txtSpinnerFreeText;

		private Button btnRemoveSpinnerFreeText;

		private Button btnAddSpinnerFreeText;

		private CheckBox cbSpinnerDocked;

		private Panel pnlSpinnerScript;

		private CheckBox cbSpinnerScript;

		private TextBox txtSpinnerScript;

		private Button btnSpinnerShowHideScript;

		private CheckBox cbSpinnerDisplayTable;

		private Button btnPropertyManager;

		private Button btnSliderShowHideScript;

		private Panel pnlSliderScript;

		private CheckBox cbSliderScript;

		private TextBox txtSliderScript;

		private System.Windows.Forms.Label label157;

		internal TextBox txtScriptEdit;

		private Button btnETFBScriptEdit;

		internal Button btnCancelScriptEdit;

		internal Button btnSaveScriptEdit;

		private Button btnETPostScriptEdit;

		private Button btnETPreScriptEdit;

		private Button btnAHKPostScriptEdit;

		private Button btnAHKPreScriptEdit;

		private Button btnAHKFBScriptEdit;

		private Button btnAHKScriptEdit;

		private Button btnGCPostScriptEdit;

		private Button btnGCPreScriptEdit;

		private Button btnGCFBScriptEdit;

		private Button btnHTTPPostScriptEdit;

		private Button btnHTTPPreScriptEdit;

		private Button btnHTTPFBScriptEdit;

		private Button btnSliderScriptEdit;

		private Button btnSpinnerScriptEdit;

		private Button btnClientFBScriptEdit;

		private Button btnCmdPostScriptEdit;

		private Button btnCmdPreScriptEdit;

		private Button btnIRPostScriptEdit;

		private Button btnIRPreScriptEdit;

		private System.Windows.Forms.Label statusLabel;

		private Button btnCustomScriptEdit;

		internal CheckBox cbWebViewTapRefresh;

		private CheckBox cbServerDeviceHeartbeat;

		private TextBox txtServerDeviceHeartbeatData;

		private NumericUpDown nudServerDeviceHeartbeatInterval;

		private System.Windows.Forms.Label label141;

		private TabPage scriptFilesTabPage;

		private ListView lstScriptFiles;

		private ColumnHeader columnHeader22;

		private ColumnHeader columnHeader23;

		private Panel pnlAddNewCustomScriptFile;

		private System.Windows.Forms.Label lblNewScriptFile;

		private TextBox txtNewCustomScriptFileName;

		private TextBox txtNewCustomScriptFile;

		private Button btnCancelNewScriptFile;

		private Button btnAddNewScriptFile;

		private System.Windows.Forms.Label label159;

		private System.Windows.Forms.Label label160;

		private Button btnSelectScriptFilePath;

		/// <summary>
		/// WebBrowser wraps the ActiveX browser control and needs the STA UI thread. DocumentText
		/// and Navigate load asynchronously, so the page's Document is complete only once
		/// DocumentCompleted has fired.
		/// </summary>
		private WebBrowser wbScriptEdit;

		private TextBox txtSrvDevMultiCastAddress;

		private System.Windows.Forms.Label lblSrvDevMultiCast;

		private System.Windows.Forms.Label lblMultiCastOptional;

		private Button btnHTTPQueryEdit;

		private Button btnCmdFeedbackScriptEdit;

		private TextBox txtCommandFeedbackScript;

		private CheckBox cbCommandFeedbackScript;

		private ToolStripMenuItem globalButtonPropertiesToolStripMenuItem;

		private ContextMenuStrip scriptFilesContextMenuStrip;

		private ToolStripMenuItem editScriptFileMenuItem;

		private ToolStripMenuItem setScriptFileEditorMenuItem;

		/// <summary>
		/// A text box hosted in a menu, not a form control. Its text lives on the ToolStripTextBox
		/// and is edited in place inside the menu.
		/// </summary>
		private ToolStripTextBox txtScriptFileEditor;

		private RadioButton rbButtonTypeSegmented;

		private CheckBox cbExportActivityIncludeScriptFiles;

		/// <summary>
		/// ItemCheck fires before the new state is applied, so inside that handler CheckedItems
		/// still shows the old set and the coming state is in e.NewValue. A count taken there is
		/// one off for the entry being changed.
		/// </summary>
		private CheckedListBox clbExportScriptFiles;

		private CheckedListBox clbImportIncludeScriptFiles;

		private System.Windows.Forms.Label label71;

		private System.Windows.Forms.Label lblImportScriptFileName;

		private TextBox txtRenameImportScriptFile;

		private System.Windows.Forms.Label lblRenameJs;

		private CheckBox cbLabelMarquee;

		private Button btnButtonHtmlText;

		private RadioButton rbButtonHtmlText;

		private RadioButton rbButtonTextText;

		private TextBox txtButtonTextText;

		private TextBox txtButtonHtmlText;

		private GroupBox gbButtonText;

		private ToolStripMenuItem useFrameGrabberToolStripMenuItem;

		private ToolStripMenuItem migrateButtonsToolStripMenuItem;

		private Panel pnlMigrateButtons;

		private Button btnCancelMigrateButtons;

		private System.Windows.Forms.Label label161;

		private ComboBox cbMigrateButtonsToDevice;

		private System.Windows.Forms.Label label158;

		private ComboBox cbMigrateButtonsFromDevice;

		private System.Windows.Forms.Label label66;

		private Button btnConfirmMigrateButtons;

		private System.Windows.Forms.Label lblMigrateButtonsActivity;

		private CheckBox cbMigrationUpdateAllMacros;

		private ToolStripMenuItem migrateActivityButtonsToolStripMenuItem;

		private CheckedListBox clbMigrateButtonsActivities;

		private CheckBox cbSelectAllMigrateActivities;

		private Button btnBrowserSettingsPath;

		private CheckBox cbGesturePadSwipeVelocity;

		private GroupBox groupBox1;

		private Button btnCancelSetButtonProperties;

		private ComboBox txtConfFilePath;

		private Button btnRemoveDefaultPathFromMRU;

		private Button btnCopyConfigToPath;

		private PictureBox pbTransButtonInfo;

		internal RadioButton rbButtonTypeTrans;

		private Panel pnlTransCommand;

		private TextBox txtTransCommand;

		private Button btnTransPostScriptEdit;

		private Button btnTransPreScriptEdit;

		private Button btnTransFBScriptEdit;

		private TextBox txtTransPostScript;

		private CheckBox cbTransPostScript;

		private TextBox txtTransPreScript;

		private CheckBox cbTransPreScript;

		private System.Windows.Forms.Label lblTransCommandLearning;

		private System.Windows.Forms.Label lblTransCommandTerminator;

		private ComboBox cbTransCommandTerminator;

		private TextBox txtTransFeedbackScript;

		private CheckBox cbTransFeedbackScript;

		private Button btnManageTransHost;

		private Button btnCancelTransCommand;

		private Button btnClearTransCommand;

		private Button btnConfirmTransCommand;

		private System.Windows.Forms.Label label164;

		private ComboBox cbButtonTransHost;

		private Button btnTestTransCommand;

		private System.Windows.Forms.Label lblTransButtonName;

		private Button btnImportTransCommand;

		private Button btnEditTransCommand;

		private Button btnLearnTransCommand;

		private RadioButton rbTransUDPInterface;

		private RadioButton rbTransTCPInterface;

		private Panel pnlTransSerialCommand;

		private TextBox txtTransSerialCommand;

		private Button btnSaveTransSerialCommand;

		private Button btnCancelTransSerialCommand;

		private Panel pnlImportTransCommand;

		private RadioButton rbTransImportCCF;

		private RadioButton rbTransImportButton;

		private TextBox tbTransCCFImport;

		private TreeView tvTransImportButtonList;

		private Button btnCancelTransImport;

		private Button btnPerformTransImport;

		private Panel pnlLearnTransCommand;

		private TextBox tbTransLearnedCommand;

		private NumericUpDown nudTransLearnPause;

		private NumericUpDown numericUpDown5;

		private RadioButton radioButton6;

		private RadioButton radioButton7;

		private System.Windows.Forms.Label label171;

		private System.Windows.Forms.Label lblTransLearnPauseMS;

		private System.Windows.Forms.Label label173;

		private System.Windows.Forms.Label label174;

		private System.Windows.Forms.Label label175;

		private System.Windows.Forms.Label label176;

		private System.Windows.Forms.Label label177;

		private System.Windows.Forms.Label label178;

		private NumericUpDown nudTransLearnRepeat;

		private NumericUpDown nudTransLearnMask;

		private Button btnSaveTransLearnedCommand;

		private Button btnPerformTransLearn;

		private Button btnCancelTransLearn;

		private System.Windows.Forms.Label lblTransLearning;

		internal RadioButton rbSrvDevTypeTrans;

		private CheckBox cbUndockDeisgner;

		private ComboBox cbTransLearnLED;

		/// <summary>
		/// Value is a decimal, and the way it becomes an int matters: a cast truncates, so 38.9
		/// becomes 38, while Convert.ToInt32 rounds to the nearest whole number and gives 39.
		/// </summary>
		private NumericUpDown nudTransLearnedFrequency;

		private CheckBox cbTransLearnSendmaskDefault;

		private CheckBox cbTransLearnLedDefault;

		private CheckBox cbTransLearnFreqDefault;

		private CheckBox cbTransLearnPauseDefault;

		private CheckBox cbTransLearnRepeatDefault;

		private System.Windows.Forms.Label lblTransLearnFreqDefault;

		private System.Windows.Forms.Label lblTransLearnPauseDefault;

		private System.Windows.Forms.Label lblTransLearnRepeatDefault;

		private System.Windows.Forms.Label lblTransLearnSendmaskDefault;

		private System.Windows.Forms.Label lblTransLearnLedDefault;

		private CheckBox cbTransDefaultImportACKPort;

		private CheckBox cbTransDefaultImportLED;

		private System.Windows.Forms.Label lblTransDefaultImportACKPort;

		private System.Windows.Forms.Label lblTransDefaultImportLED;

		private System.Windows.Forms.Label label169;

		private System.Windows.Forms.Label label179;

		private System.Windows.Forms.Label label180;

		private NumericUpDown nudTransImportACKPort;

		private ComboBox cbTransImportLED;

		private CheckBox cbTransLearnACKPortDefault;

		private System.Windows.Forms.Label lblTransLearnACKPortDefault;

		private System.Windows.Forms.Label label163;

		private NumericUpDown nudTransLearnACKPort;

		private Panel pnlTransLearnACKPort;

		private System.Windows.Forms.Label label162;

		private ComboBox cbTransCommandType;

		private Panel pnlTransLearnHideOptions;

		private TreeView tvTranLearnRemoteCommands;

		private CheckBox cbProtectWebRemote;

		private Panel pnlWebRemotePassword;

		/// <summary>
		/// Masking depends on PasswordChar or UseSystemPasswordChar, and Text returns the plain
		/// characters either way. Turning the mask off changes only what is drawn, not what the
		/// code reads.
		/// </summary>
		private TextBox txtWebRemotePassword;

		private System.Windows.Forms.Label label165;

		private System.Windows.Forms.Label label166;

		private Button btnCancelWebRemotePassword;

		private Button btnConfirmWebRemotePassword;

		private CheckBox cbShowWebRemotePassword;

		private ToolStripMenuItem resetToolStripMenuItem;

		private TextBox txtServerDeviceBypassFeedback;

		private System.Windows.Forms.Label label167;

		private CheckBox cbServerDeviceBypass;

		private CheckBox cbServerDeviceProxy;

		internal Panel pnlCloneButton;

		private Button btnCancelCloneButton;

		private System.Windows.Forms.Label label170;

		private RadioButton rbButtonTypeScript;

		private Panel pnlScriptButton;

		private Button btnScriptButtonScriptEdit;

		private Button btnTestScriptButton;

		private TextBox txtScriptButtonScript;

		private System.Windows.Forms.Label lblScriptType;

		private System.Windows.Forms.Label lblScriptButtonName;

		private Button btnCancelScriptButtonScript;

		private Button btnConfirmScriptButtonScript;

		private Button btnTestSrvDevSettings;

		private Button btnConfirmReplaceDevice;

		private RadioButton rbButtonTypeGroup;

		internal Panel pnlPropagateButton;

		private Button btnCancelPropagate;

		private System.Windows.Forms.Label label56;

		/// <summary>
		/// showLayoutHelpButton sets its position each time it is shown, then brings it to the
		/// front of its parent's z-order so that an overlapping sibling cannot cover it. The copy
		/// on the designer window gets the same placement against btnSaveDesigner but no
		/// BringToFront.
		/// </summary>
		internal Button btnLayoutHelp;

		private CheckBox cbToggleGroupEdit;

		private Button btnTemplateManager;

		private Panel pnlTemplateManager;

		private Button btnCloseTemplateManager;

		private System.Windows.Forms.Label lblTemplatesTitle;

		private Button btnDeleteTemplate;

		/// <summary>
		/// Assigning a new Image to a PictureBox does not dispose the previous one. When thumbnails
		/// are loaded again and again, the old image stays allocated until something disposes it or
		/// it is finalized.
		/// </summary>
		private PictureBox pbTemplateThumb;

		private TabControl tabsTemplates;

		private TabPage tabPageGroupTemplates;

		private ListView lstGroupTemplates;

		private ColumnHeader colTemplateName;

		private System.Windows.Forms.Label label133;

		private Button btnCloseTemplateThumb;

		private System.Windows.Forms.Label lblTemplateThumbName;

		internal Panel pnlTemplateName;

		internal ComboBox cbTemplateName;

		private System.Windows.Forms.Label label168;

		private Button btnConfirmNameTemplate;

		private System.Windows.Forms.Label label181;

		private Button btnConfirmTemplateName;

		private Button btnCancelTemplateName;

		private TextBox txtGCImportDynamicModule;

		private CheckBox cbGCImportDynamicModule;

		private TextBox txtGCImportDynamicConnector;

		private CheckBox cbGCImportDynamicConnector;

		private TextBox txtGCLearnDynamicConnector;

		private CheckBox cbGCLearnDynamicConnector;

		private TextBox txtGCLearnDynamicModule;

		private CheckBox cbGCLearnDynamicModule;

		private ToolStripSeparator toolStripSeparator9;

		private ToolStripMenuItem decryptToolStripMenuItem;

		/// <summary>
		/// A ToolStripTextBox placed inside the menu strip, so its text is entered from the menu
		/// rather than from a panel.
		/// </summary>
		private ToolStripTextBox tbDataToDecrypt;

		internal CheckBox cbWebViewInteractive;

		private ToolStripMenuItem nodejsScriptToolStripMenuItem;

		/// <summary>
		/// A ToolStripTextBox in the menu, edited in place like the other menu-hosted text boxes.
		/// </summary>
		private ToolStripTextBox txtNodeScriptFile;

		private CheckBox cbUSBUIRTBroadcast;

		private CheckBox cbServerDeviceProxyInternal;

		internal Panel pnlMacroPauseCount;

		private NumericUpDown nudMacroPauseCount;

		private Button btnConfirmMacroPauseCount;

		private System.Windows.Forms.Label label172;

		private Button button3;

		private System.Windows.Forms.Label label182;

		private CheckBox cbScaleLayout;

		internal Button btnRefreshButtonImages;

		private GroupBox gbUnusedSettings;

		private System.Windows.Forms.Label lblProxiedColor;

		private System.Windows.Forms.Label lblBypassedColor;

		private System.Windows.Forms.Label lblHeartbeatColor;

		private RadioButton rbButtonTypeText;

		private RadioButton rbHttpRequestMethodPut;

		private ToolStripMenuItem reloadConfigurationToolStripMenuItem;

		private ContextMenuStrip lstDropboxItemContextMenu;

		private ToolStripMenuItem editDropboxItemMenuItem;

		private ToolStripMenuItem deleteDropboxItemMenuItem;

		private CheckBox cbMacroPauseBlocking;

		private Panel pnlMultiPeerInterface;

		internal RadioButton rbSrvDevTypeMultiPeer;

		private TextBox txtMultiPeerId;

		private System.Windows.Forms.Label label191;

		private RadioButton rbMultiPeerAdvertiser;

		private RadioButton rbMultiPeerBrowser;

		private CheckBox cbSpinnerDisplayGrid;

		private CheckBox cbSpinnerGridHorzScroll;

		private ToolStripMenuItem findButtonMenuItem;

		private Panel pnlFindButton;

		private TextBox txtFindButtonName;

		private ListBox lstFindButton;

		private System.Windows.Forms.Label label193;

		private Button btnCancelFindButton;

		private Button btnConfirmFindButton;

		private System.Windows.Forms.Label label194;

		private System.Windows.Forms.Label lblFindButtonCount;

		private ToolStripMenuItem findButtonToolStripMenuItem;

		/// <summary>
		/// A RichTextBox keeps formatting in Rtf next to Text. Text returns the plain characters
		/// without RTF markup and uses a bare \n for line breaks, so text comparisons go through
		/// Text.
		/// </summary>
		private RichTextBox txtRTDeviceSearch;

		private Panel pnlGroupButton;

		private Button btnTMPostScriptEdit;

		private TextBox txtTMPostScript;

		private System.Windows.Forms.Label label197;

		private Button btnTMPreScriptEdit;

		private TextBox txtTMPreScript;

		private System.Windows.Forms.Label label196;

		private Button btnTMScriptEdit;

		private TextBox txtTMScript;

		private System.Windows.Forms.Label label192;

		private System.Windows.Forms.Label lblGroupButtonName;

		private Button btnCancelTMScript;

		private Button btnConfirmTMScript;

		private System.Windows.Forms.Label label195;

		private Button btnFindGCCommand;

		private Panel pnlFindGCCommand;

		private Button btnCancelFoundGCIRCode;

		private Button btnUseFoundGCIRCode;

		private System.Windows.Forms.Label lblRetrievingGCIRCommands;

		private ListBox lstGCIRDBBrands;

		private System.Windows.Forms.Label lblGCIRDBBrands;

		private ListBox lstGCIRDBTypes;

		private System.Windows.Forms.Label lblGCIRDBTypes;

		private ListBox lstGCIRDBModels;

		private System.Windows.Forms.Label lblGCIRDBModels;

		private ListBox lstGCIRDBFuncs;

		private System.Windows.Forms.Label lblGCIRDBFuncs;

		private NumericUpDown nudGCIRDBConnector;

		private NumericUpDown nudGCIRDBModule;

		private System.Windows.Forms.Label lblGCIRDBConnector;

		private System.Windows.Forms.Label lblGCIRDBModule;

		private Panel pnlRetrieveGCIRDBCodes;

		private NumericUpDown nudRetrieveGCIRDBConnector;

		private NumericUpDown nudRetrieveGCIRDBModule;

		private System.Windows.Forms.Label lblRetrieveGCIRDBRetrieving;

		private ListBox lstRetrieveGCIRDBModels;

		private ListBox lstRetrieveGCIRDBTypes;

		private ListBox lstRetrieveGCIRDBBrands;

		private System.Windows.Forms.Label lblRetrieveGCIRDBConnector;

		private System.Windows.Forms.Label lblRetrieveGCIRDBModule;

		private System.Windows.Forms.Label lblRetrieveGCIRDBFunctions;

		private System.Windows.Forms.Label lblRetrieveGCIRDBModels;

		private Button btnRetrieveGCIRDBCancel;

		private System.Windows.Forms.Label lblRetrieveGCIRDBTypes;

		private Button btnRetrieveGCIRDBRetrieve;

		private System.Windows.Forms.Label lblRetrieveGCIRDBBrands;

		private ListView lstRetrieveGCIRDBFunctions;

		private ComboBox cbRetrieveGCIRDBHost;

		private System.Windows.Forms.Label lblRetrieveGCIRDBHost;

		private System.Windows.Forms.Label label205;

		private ToolStripMenuItem importGCButtonsFromDatabaseToolStripMenuItem;

		private CheckBox cbRetrieveGCIRDBSelectAll;

		private System.Windows.Forms.Label lblRetrieveGCIRDBProgress;

		/// <summary>
		/// Value must stay between Minimum and Maximum, or its setter throws
		/// ArgumentOutOfRangeException; with Minimum 0 and Maximum 40, Value 10 fills a quarter of
		/// the bar. From a worker thread it is updated only through Invoke or BeginInvoke.
		/// </summary>
		private ProgressBar progRetrieveGCIRDBProgress;

		private Button btnRetrieveGCIRDBNormalize;

		private Panel pnlRetrieveGCIRDBNormalize;

		private CheckBox cbRetrieveGCIRDBNormalizeMinus;

		private CheckBox cbRetrieveGCIRDBNormalizePlus;

		private CheckBox cbRetrieveGCIRDBNormalizeFunction;

		private CheckBox cbRetrieveGCIRDBNormalizeToggle;

		private CheckBox cbRetrieveGCIRDBNormalizeCursor;

		private CheckBox cbRetrieveGCIRDBNormalizeDigit;

		private Button btnRetrieveGCIRDBNormalizeOK;

		private System.Windows.Forms.Label label198;

		private CheckBox cbRetrieveGCIRDBNormalizeDown;

		private CheckBox cbRetrieveGCIRDBNormalizeUp;

		private ComboBox cbRetrieveGCIRDBDevice;

		private System.Windows.Forms.Label lblRetrieveGCIRDBDevice;

		private CheckBox cbRetrieveGCIRDBNormalizeMode;

		private Panel pnlRetrieveGCIRDBProgress;

		private System.Windows.Forms.Label label199;

		private TextBox txtRetrieveGCIRDBDynamicConnector;

		private TextBox txtRetrieveGCIRDBDynamicModule;

		private CheckBox cbRetrieveGCIRDBDynamicModule;

		private CheckBox cbRetrieveGCIRDBDynamicConnector;

		private ToolStripMenuItem updateConfigurationReplaceAllToolStripMenuItem;

		private Panel pnlSetGCConnector;

		private System.Windows.Forms.Label label200;

		private System.Windows.Forms.Label label201;

		private Button btnCancelReplaceGCConnector;

		private Button btnConfirmReplaceGCConnector;

		private NumericUpDown nudReplaceGCConnector;

		private ToolStripMenuItem replaceGCConnectorToolStripMenuItem;

		private TextBox txtReplaceGCConnector;

		private RadioButton rbSetGCConnectorDynamic;

		private RadioButton rbSetGCConnectorValue;

		internal Panel pnlExternalScriptEditorMessage;

		private System.Windows.Forms.Label lblExternalScriptEditorMessage;

		private CheckBox cbUseExternalEditor;

		private Button btnCloseExternalScriptEditorMessage;

		private ToolStripMenuItem findUnusedButtonsToolStripMenuItem;

		/// <summary>
		/// A control on a TabPage that is not selected reports Visible as false even when its own
		/// Visible was set true, because the getter also reflects hidden parents. A control's own
		/// setting therefore cannot be read back through Visible while its page is hidden.
		/// </summary>
		private TabControl tabSettings;

		private TabPage tabPageServerSettings;

		private TabPage tabPagePrefs;

		private TabPage tabPageTools;

		private Panel pnlFindUnusedButtons;

		private System.Windows.Forms.Label lblUnusedButtonsProgress;

		private System.Windows.Forms.Label label202;

		private Button btnCancelFindUnusedButtons;

		private Button btnFindUnusedButtons;

		private RadioButton rbFindUnusedButtonsRecursive;

		private RadioButton rbFindUnusedButtonsDirect;

		private System.Windows.Forms.Label label204;

		private System.Windows.Forms.Label label203;

		private Panel pnlDefineTextField;

		private CheckBox cbProcessKeystrokes;

		private CheckBox cbSpellCheck;

		private ComboBox cbKeyboardType;

		private Button btnEditTextFieldReturnKeyScript;

		private TextBox txtReturnKeyScript;

		private System.Windows.Forms.Label label208;

		private Button btnEditTextFieldKeyScript;

		private TextBox txtKeyScript;

		private System.Windows.Forms.Label label209;

		private System.Windows.Forms.Label label206;

		private System.Windows.Forms.Label lblTextFieldButtonName;

		private Button btnCancelTextField;

		private Button btnSaveTextField;

		private ComboBox cbReturnKeyType;

		private System.Windows.Forms.Label label207;

		private ToolStripMenuItem importIconImagesToolStripMenuItem;

		private Button btnConfirmImportIcons;

		private Button btnCancelImportIcons;

		private System.Windows.Forms.Label label215;

		private System.Windows.Forms.Label label214;

		private ComboBox cbImportIconFolders;

		private System.Windows.Forms.Label label213;

		private System.Windows.Forms.Label label212;

		private System.Windows.Forms.Label label211;

		private CheckBox cbIgnoreDuplicateButtons;

		private Panel pnlImportIcons;

		private Panel pnlDefineLinkButton;

		private RadioButton rbLinkTransitionZoomFromViewCenter;

		private RadioButton rbLinkTransitionPush;

		private RadioButton rbLinkTransitionZoomFromButton;

		private RadioButton rbLinkTransitionOverlay;

		private CheckBox cbRetainHistoryLinkButton;

		private CheckBox cbDynamicLinkButton;

		private ComboBox cbLinkToActivity;

		private System.Windows.Forms.Label label210;

		private ComboBox cbLinkButtonTransitionType;

		private Button btnEditLinkButtonPreScript;

		private TextBox txtLinkButtonPreScript;

		private System.Windows.Forms.Label label217;

		private System.Windows.Forms.Label label218;

		private System.Windows.Forms.Label lblLinkButtonName;

		private Button btnCancelLinkButtonConfig;

		private Button btnConfirmLinkButtonConfig;

		private System.Windows.Forms.Label lblDesignerGridSize;

		private NumericUpDown nudDesignerGridSize;

		private RadioButton rbGestureMousePadExternal;

		private RadioButton rbGestureMousePadInternal;

		private Button btnTestButtonCommand;

		private GroupBox gbLinkCustomTransition;

		/// <summary>
		/// TrackBar raises Scroll while the user drags or uses the keys, and ValueChanged for every
		/// change, including assignments from code. Anything that mirrors the value keeps up with
		/// code assignments only if it is updated from ValueChanged.
		/// </summary>
		private TrackBar tbTransitionDuration;

		private System.Windows.Forms.Label lblTransitionDuration;

		private System.Windows.Forms.Label lblTransitionDurationValue;

		private RadioButton rbEnableCustomTransition;

		private RadioButton rbPopoverLinkButton;

		private RadioButton rbBackgroundLinkButton;

		private RadioButton rbDisableCustomLinkTransitions;

		private System.Windows.Forms.Label label216;

		private CheckBox cbHttpRequestHTTPS;

		private CheckBox cbMacroMessage;

		private Button btnEditButtonHtmlText;

		private TCLabel lblHttpUrlDisplay;

		private RadioButton rbActivityTypeWatch;

		private ComboBox cbWatchActivityType;

		internal Panel pnlWatchIndex;

		internal NumericUpDown nudWatchIndex;

		private Button btnConfirmWatchIndex;

		private Button btnCancelWatchIndex;

		private System.Windows.Forms.Label label219;

		private System.Windows.Forms.Label label220;

		private RadioButton rbRemoveWatchIndex;

		private RadioButton rbSetWatchIndex;

		private TextBox txtVoiceControl;

		private System.Windows.Forms.Label lblVoiceControl;

		private System.Windows.Forms.Label lblSelectedGCIRModel;

		private ToolStripMenuItem forceUpdateConfigMenuItem;

		private TextBox txtImageWatcher;

		private System.Windows.Forms.Label lblImageWatcher;

		private PictureBox pbImageWatcherInfo;

		private PictureBox pbLabelWatcherInfo;

		private PictureBox pbTextWatcherInfo;

		private System.Windows.Forms.Label label43;

		private TextBox txtSliderWatcher;

		private TextBox txtSpinWatcher;

		private System.Windows.Forms.Label label46;

		private ToolStripMenuItem importButtonsToolStripMenuItem;

		private Panel pnlImportButtons;

		private System.Windows.Forms.Label label2;

		private Button btnCancelImportButtonsDevice;

		private Button btnConfirmImportButtonsDevice;

		private ComboBox cbImportButtonsDevices;

		private CheckBox cbZoomWidth;

		private TextBox txtInterfaceHTTPAuthPass;

		private TextBox txtInterfaceHTTPAuthID;

		private System.Windows.Forms.Label lblInterfaceHTTPPass;

		private System.Windows.Forms.Label lblInterfaceHTTPID;

		private CheckBox cbInterfaceHTTPAuth;

		private Button btnShowInterfaceHTTPAuthPass;

		private Panel panel1;

		private CheckBox cbConfigSafeArea;

		private System.Windows.Forms.Label lblActivityConfig;

		private Panel pnlShareDevice;

		private CheckBox cbShareDeviceScript;

		private CheckBox cbShareDeviceProperties;

		private Button btnShareDevice;

		private System.Windows.Forms.Label label49;

		private System.Windows.Forms.Label label51;

		private System.Windows.Forms.Label label53;

		private Button btnCancelShareDevice;

		private System.Windows.Forms.Label lblShareDeviceName;

		private TextBox txtShareDeviceDescription;

		private System.Windows.Forms.Label lblShareDeviceActivity;

		private ToolStripMenuItem shareDeviceMenuItem;

		private CheckBox cbShareDeviceExternalScript;

		private CheckedListBox clbShareDeviceExternalScriptFiles;

		private Panel pnlShareActivity;

		private System.Windows.Forms.Label lblShareActivityActivity;

		private System.Windows.Forms.Label lblShareActivityName;

		private TextBox txtShareActivityDescription;

		private Button btnShareActivity;

		private System.Windows.Forms.Label label79;

		private System.Windows.Forms.Label label156;

		private System.Windows.Forms.Label label183;

		private Button btnCancelShareActivity;

		private TextBox txtShareActivityPath;

		private ToolStripMenuItem ShareActivityExportMenuItem;

		private ToolStripSeparator toolStripSeparator10;

		private Button btnLocationColor;

		private ContextMenuStrip contextMenuStrip1;

		private ContextMenuStrip locationColorMenuStrip;

		/// <summary>
		/// ToolStripMenuItem.Checked is not exclusive among sibling items, so checking one color
		/// item leaves the others checked until code clears them. CheckOnClick, when on, flips the
		/// mark on each click.
		/// </summary>
		private ToolStripMenuItem locationBlackMenuItem;

		private ToolStripMenuItem locationWhiteMenuItem;

		private ToolStripMenuItem locationBlueMenuItem;

		private ToolStripMenuItem locationRedMenuItem;

		private ToolStripMenuItem locationGreenMenuItem;

		private ToolStripMenuItem locationYellowMenuItem;

		private ToolStripMenuItem locationOrangeMenuItem;

		private ToolStripMenuItem locationPurpleMenuItem;

		private ToolStripMenuItem locationBrownMenuItem;

		private ToolStripMenuItem locationCyanMenuItem;

		private ToolStripMenuItem locationMagentaMenuItem;

		private ToolStripMenuItem locationGrayMenuItem;

		private ToolStripMenuItem locationLightGrayMenuItem;

		private ToolStripMenuItem locationDarkGrayMenuItem;

		private ToolStripMenuItem locationClearMenuItem;

		private ToolStripMenuItem locationCustomMenuItem;

		/// <summary>
		/// A text box hosted inside the location color context menu alongside the fixed color
		/// items, edited in place within that menu.
		/// </summary>
		private ToolStripTextBox locationCustomTextBox;

		private CheckBox cbShowLocationColor;

		private CheckBox cbActivityHaptics;

		private CheckBox cbActivityShadows;

		private Panel panel3;

		private System.Windows.Forms.Label label47;

		/// <summary>
		/// With ThreeState on, Checked is true for both the Checked and the Indeterminate state,
		/// and only CheckState tells them apart. With ThreeState off, the two properties agree.
		/// </summary>
		private CheckBox cbGestureDoubleTap;

		private System.Windows.Forms.Label lblGestureDoubleTapAction;

		private Button btnGestureDoubleTapAction;

		private System.Windows.Forms.Label lblGestureDoubleTapActionType;

		private GroupBox groupBox2;

		private CheckBox cbGestureDoubleTap2Stage;

		private CheckBox cbGestureHoldRight;

		private CheckBox cbGestureHoldLeft;

		private CheckBox cbGestureHoldDown;

		private CheckBox cbGestureHoldUp;

		private System.Windows.Forms.Label label78;

		private TextBox txtIFTTTKey;

		private CheckBox cbEnableIFTTT;

		private CheckBox cbHttpRequestIFTTT;

		private Panel pnlHttpRequestIFTTT;

		private System.Windows.Forms.Label lblIftttValue1;

		private System.Windows.Forms.Label label185;

		private TextBox txtIftttTrigger;

		private TextBox txtIftttValue3;

		private TextBox txtIftttValue2;

		private TextBox txtIftttValue1;

		private System.Windows.Forms.Label lblIftttValue3;

		private System.Windows.Forms.Label lblIftttValue2;

		private RadioButton rbIftttJSON;

		/// <summary>
		/// Radio buttons switch one another off only among siblings in the same parent container
		/// when AutoCheck is on. Two buttons placed in different panels can therefore both be
		/// checked.
		/// </summary>
		private RadioButton rbIftttValues;

		private System.Windows.Forms.Label label184;

		/// <summary>
		/// TextBox.Text never returns null; an empty box gives an empty string, so emptiness is
		/// tested with Length or string.IsNullOrEmpty rather than against null.
		/// </summary>
		private TextBox txtIftttJSON;
	}
}
