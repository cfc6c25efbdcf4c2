/*
 * Tests the IR database import, learning a code from a GC unit over TCP, the CCF and PCF imports,
 * images, backgrounds and icons, and the export, import and sharing of configurations, activities
 * and devices. Tests that use the network start an OnlineServer on a free port and point the
 * database URL setting and the default web proxy at it. Dispose puts both settings back after
 * every test. Most steps are started as a Task with Driver.Start, which lets the test answer each
 * message box in order before Driver.Finish. The results are then read back from the XML files and
 * zip archives in the data folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Ionic.Zip;
using OnlineServices;
using TouchControl.Properties;
using Xunit;
using Driver = TouchControl.Tests.InterfaceTests.Driver;

namespace TouchControl.Tests
{
    /// <summary>
    /// The Global Caché IR database and the imports, exports and shares, against the stand-in
    /// online services in this process.
    /// </summary>
    public class ImportExportTests : IDisposable
    {
        /// <summary>
        /// The same CCF text is fed to the GC import and to the Trans import, and each result is
        /// checked against it.
        /// </summary>
        private const string Ccf = "0000 006D 0002 0001 0010 0020 0030 0040 0050 0060";
        /// <summary>
        /// The database URL setting and the default proxy are process-wide, so their values are
        /// captured when the test instance is created and restored in Dispose.
        /// </summary>
        private readonly string savedBaseUrl = Settings.Default.GCIRDBBaseUrl;
        private readonly IWebProxy savedProxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Stays null in tests that do not call StartOnlineServices, which is why Dispose checks
        /// it.
        /// </summary>
        private OnlineServer online;

        public void Dispose()
        {
            Driver.CloseLeftovers();
            TestProgram.Stop();
            Settings.Default.GCIRDBBaseUrl = savedBaseUrl;
            WebRequest.DefaultWebProxy = savedProxy;
            if (online != null)
            {
                online.Stop();
            }
        }

        /// <summary>The stand-in answers the IR database and, as the proxy, the share hosts.</summary>
        private string StartOnlineServices()
        {
            // Each test gets its own store folder, named with eight hex characters of a new GUID.
            // Shares from earlier tests therefore never show up as duplicates.
            string store = Path.Combine(Path.GetTempPath(), "tc-store-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            online = new OnlineServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), store);
            // Port 0 lets the system pick a free port, read back through online.Port.
            online.Start(0);
            Settings.Default.GCIRDBBaseUrl = "http://127.0.0.1:" + online.Port + "/api/";
            // The default proxy sends all web requests through the server, share hosts included.
            // Requests that must reach the program directly set Proxy to null.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + online.Port + "/");
            return store;
        }

        private static XmlElement Button(string folder, string device, string button)
        {
            // The names are placed into the XPath as they are. A missing button gives null, which
            // some tests assert.
            return (XmlElement)Driver.Master(folder).SelectSingleNode("//devices/device[@name='" + device + "']/buttons/button[@name='" + button + "']");
        }

        [Fact]
        public void TheChosenDatabaseFunctionsBecomeButtonsWithNormalisedNames()
        {
            StartOnlineServices();
            string folder = ConfigBuilder.Standard();
            TestProgram.Start(folder);
            // Opens the database import from its menu item; brand, type and model then fill the
            // function list.
            Driver.Click("importGCButtonsFromDatabaseToolStripMenuItem");
            TestProgram.Ui(() =>
            {
                Driver.F<ListBox>("lstRetrieveGCIRDBBrands").SelectedItem = "Acme";
                Driver.F<ListBox>("lstRetrieveGCIRDBTypes").SelectedItem = "TV";
                Driver.F<ListBox>("lstRetrieveGCIRDBModels").SelectedIndex = 0;
                foreach (ListViewItem f in Driver.F<ListView>("lstRetrieveGCIRDBFunctions").Items)
                {
                    // Only the two checked functions are imported.
                    f.Checked = f.Text == "VOLUME UP" || f.Text == "MUTE TOGGLE";
                }
            });
            Driver.Click("btnRetrieveGCIRDBNormalize");
            TestProgram.Ui(() =>
            {
                // The "Up" and "Toggle" normalisations turn VOLUME UP into "VOLUME +" and MUTE
                // TOGGLE into "MUTE", as the loop below shows.
                Driver.F<CheckBox>("cbRetrieveGCIRDBNormalizeUp").Checked = true;
                Driver.F<CheckBox>("cbRetrieveGCIRDBNormalizeToggle").Checked = true;
            });
            Driver.Click("btnRetrieveGCIRDBNormalizeOK");

            Task retrieve = Driver.Start("btnRetrieveGCIRDBRetrieve");
            // Retrieving with no target device is refused with a box, and nothing is imported.
            Assert.Contains("select a device to import into", Driver.Answer("OK", retrieve));
            Driver.Finish(retrieve);

            TestProgram.Ui(() => Driver.F<ComboBox>("cbRetrieveGCIRDBDevice").SelectedItem = "Receiver");
            retrieve = Driver.Start("btnRetrieveGCIRDBRetrieve");
            Assert.Equal("2 buttons imported.", Driver.Answer("OK", retrieve));
            Driver.Finish(retrieve);
            // Each imported button is of type gc, hosted on GC, and has a code on connector 1:1 at
            // the frequency in the database data.
            foreach (string name in new[] { "VOLUME +", "MUTE" })
            {
                XmlElement b = Button(folder, "Receiver", name);
                Assert.Equal("gc", b.GetAttribute("type"));
                Assert.Equal("GC", b.GetAttribute("remoteHost"));
                Assert.StartsWith("sendir,1:1,1,38029,", b.SelectSingleNode("code").InnerText);
            }
            // The raw name is not kept alongside the normalised one.
            Assert.Null(Button(folder, "Receiver", "VOLUME UP"));
        }

        [Fact]
        public void ADatabaseCodeFoundInTheGCEditorTakesTheChosenConnector()
        {
            StartOnlineServices();
            TestProgram.Start(ConfigBuilder.Standard());
            Driver.OpenEditor("TV", "Power");
            Driver.Click("btnFindGCCommand");
            TestProgram.Ui(() =>
            {
                Driver.F<ListBox>("lstGCIRDBBrands").SelectedItem = "Brightway";
                Driver.F<ListBox>("lstGCIRDBTypes").SelectedItem = "Cable Box";
                Driver.F<ListBox>("lstGCIRDBModels").SelectedIndex = 0;
                Driver.F<ListBox>("lstGCIRDBFuncs").SelectedItem = "GUIDE";
                // Connector 2 chosen in the finder shows up as "1:2" in the saved command.
                Driver.F<NumericUpDown>("nudGCIRDBConnector").Value = 2;
            });
            Driver.Click("btnUseFoundGCIRCode");
            Driver.Click("btnSaveGCLearnedCommand");
            Assert.StartsWith("sendir,1:2,1,38029,1,", TestProgram.Ui(() => Driver.F<TextBox>("txtGCCommand").Text));
        }

        [Fact]
        public void ThePowerCodeIsLearnedFromTheGCUnit()
        {
            // The GC unit in the standard configuration is pointed at this listener's port, so the
            // learn request goes to it.
            using (FakeLearner unit = new FakeLearner("sendir,1:1,1,38000,1,1,100,50,20,3000"))
            {
                TestProgram.Start(ConfigBuilder.Standard(gcPort: unit.Port));
                Driver.OpenEditor("TV", "Power");
                Driver.Click("btnLearnGCCommand");
                Driver.Click("btnPerformGCLearn");
                // The frequency field is filled from the learned code's fourth field, 38000.
                Assert.Equal("38000", TestProgram.Ui(() => Driver.F<TextBox>("txtGCLearnedFrequency").Text));
                Driver.Click("btnSaveGCLearnedCommand");
                Assert.StartsWith("sendir,1:1,1,38000,1,1,100,50,20,", TestProgram.Ui(() => Driver.F<TextBox>("txtGCCommand").Text));
                // The first line the unit receives is the learn command ending in a carriage
                // return.
                Assert.StartsWith("get_IRL\r", unit.Received);
            }
        }

        [Fact]
        public void CcfCodesImportAsGCAndIRTransCommands()
        {
            TestProgram.Start(ConfigBuilder.Standard());
            Driver.OpenEditor("TV", "Power");
            Driver.Click("btnImportGCCommand");
            TestProgram.Ui(() => Driver.F<RadioButton>("rbGCImportCCF").Checked = true);
            Task import = Driver.Start("btnPerformGCImport");
            // Running the CCF import with an empty box is refused with this text.
            Assert.Contains("No CCF code found", Driver.Answer("OK", import));
            Driver.Finish(import);
            TestProgram.Ui(() => Driver.F<TextBox>("tbGCCCFImport").Text = Ccf);
            Driver.Click("btnPerformGCImport");
            // The CCF text becomes a sendir command on connector 1:1. The exact output is given by
            // the assertion.
            Assert.Equal("sendir,1:1,1,38000,1,5,16,32,48,64,80,96", TestProgram.Ui(() => Driver.F<TextBox>("txtGCCommand").Text));
            Driver.Click("btnCancelGCCommand");

            Driver.OpenEditor("TV", "Mute");
            Driver.Click("btnImportTransCommand");
            TestProgram.Ui(() => Driver.F<RadioButton>("rbTransImportCCF").Checked = true);
            // Choosing CCF for the Trans import enables its text box.
            Assert.True(TestProgram.Ui(() => Driver.F<TextBox>("tbTransCCFImport").Enabled));
            TestProgram.Ui(() => Driver.F<TextBox>("tbTransCCFImport").Text = Ccf);
            Driver.Click("btnPerformTransImport");
            // The Trans command takes the CCF text verbatim after "sndccf ".
            Assert.Equal("sndccf " + Ccf, TestProgram.Ui(() => Driver.F<TextBox>("txtTransCommand").Text));
        }

        [Fact]
        public void APcfFileBecomesADeviceUnderAFreeName()
        {
            string folder = ConfigBuilder.Standard();
            string pcf = Path.Combine(folder, "remote.pcf");
            using (ZipFile zip = new ZipFile())
            {
                // Each ITEM refers to its label through a STRING id and to its code through an
                // ACTIONLIST and an ACTION. The import has to resolve those ids to pair "Power"
                // with the first code and the escaped label with the second.
                zip.AddEntry("ConfigEdit.xml", "<?xml version=\"1.0\"?><ConfigurationFile><Items>"
                    + "<ITEM><BUTTON><Label id=\"s1\"/><ActionList id=\"l1\"/></BUTTON></ITEM>"
                    + "<ITEM><BUTTON><Label id=\"s2\"/><ActionList id=\"l2\"/></BUTTON></ITEM></Items>"
                    + "<Strings><STRING id=\"s1\"><Value>Power</Value></STRING><STRING id=\"s2\"><Value>Vol\\x2BUp</Value></STRING></Strings>"
                    + "<ActionLists><ACTIONLIST id=\"l1\"><Action id=\"a1\"/></ACTIONLIST><ACTIONLIST id=\"l2\"><Action id=\"a2\"/></ACTIONLIST></ActionLists>"
                    + "<Actions><ACTION id=\"a1\"><IRCODE><BASICIRCODE><Code>0000 6D 1 0 10 20</Code></BASICIRCODE></IRCODE></ACTION>"
                    + "<ACTION id=\"a2\"><IRCODE><BASICIRCODE><Code>0000 6D 1 0 11 22</Code></BASICIRCODE></IRCODE></ACTION></Actions></ConfigurationFile>");
                zip.Save(pcf);
            }
            TestProgram.Start(folder);
            Task import = Driver.Start("importPCFFileToolStripMenuItem");
            Driver.ChooseFile(pcf);
            // The file is read first, and the add-device panel then asks for a name.
            Driver.Finish(import);

            TestProgram.Ui(() => Driver.F<TextBox>("txtAddDeviceName").Text = "TV");
            Task rename = Driver.Start("btnConfirmAddDevice");
            // "TV" already exists, so the imported device is refused under that name.
            Assert.Contains("already exists", Driver.Answer("OK", rename));
            Driver.Finish(rename);
            TestProgram.Ui(() => Driver.F<TextBox>("txtAddDeviceName").Text = "Pronto");
            Driver.Click("btnConfirmAddDevice");

            // The code "0000 6D 1 0 10 20" is saved as "006D 0001 0000 0010 0020": the leading
            // "0000" is dropped and each remaining word is padded to four digits.
            Assert.Equal("006D 0001 0000 0010 0020", Button(folder, "Pronto", "Power").SelectSingleNode("code").InnerText);
            // The label's "\x2B" escape is stored as "+", giving the button name Vol+Up.
            Assert.Equal("006D 0001 0000 0011 0022", Button(folder, "Pronto", "Vol+Up").SelectSingleNode("code").InnerText);
            // No device under the import's working name is left behind in the master file.
            Assert.Null(Driver.Master(folder).SelectSingleNode("//device[@name='PCFImport']"));
        }

        [Fact]
        public void UploadedImagesJoinTheBackgrounds()
        {
            string folder = ConfigBuilder.Standard();
            TestProgram.Start(folder);
            byte[] png;
            // A real PNG is taken from the standard config's Blue.zip archive so the upload
            // carries valid image bytes.
            using (ZipFile blue = ZipFile.Read(Path.Combine(folder, "images", "Blue.zip")))
            using (MemoryStream image = new MemoryStream())
            {
                blue["Blue/ok.png"].Extract(image);
                png = image.ToArray();
            }
            Assert.Equal(HttpStatusCode.OK, Upload(png, "2"));
            Assert.Equal(HttpStatusCode.OK, Upload(png, "2"));
            Assert.Equal(HttpStatusCode.OK, Upload(png, null));
            using (ZipFile backgrounds = ZipFile.Read(Path.Combine(folder, "images", "backgrounds.zip")))
            {
                // Same size as the uploaded PNG, so the bytes are stored as sent.
                Assert.Equal(png.Length, backgrounds["backgrounds/upload0@2x.png"].UncompressedSize);
                Assert.True(backgrounds.ContainsEntry("backgrounds/upload1@2x.png"));
                Assert.True(backgrounds.ContainsEntry("backgrounds/upload0.png"));
            }
        }

        [Fact]
        public void ANewDataFolderTakesABackgroundAndOpensTheIconImport()
        {
            // no background or icon archive yet
            string folder = new ConfigBuilder().Location("Home", 0).Activity("Home", "Watch TV").Write();
            string picked = Path.Combine(folder, "bg.png");
            File.WriteAllText(picked, "new");
            TestProgram.Start(folder);

            Task add = Driver.Start("addBackgroundToolStripMenuItem");
            Driver.ChooseFile(picked);
            Assert.Equal("Background image \"bg.png\" added.", Driver.Answer("OK", add));
            Driver.Finish(add);
            Task import = Driver.Start("importIconImagesToolStripMenuItem");
            Driver.ChooseFile(picked);
            Driver.Finish(import);
            // The icon import opens its panel even though no icon archive exists.
            Assert.True(TestProgram.Ui(() => Driver.F<Panel>("pnlImportIcons").Visible));
        }

        [Fact]
        public void ABackgroundAddedUnderAnExistingNameIsReplacedOnlyWhenTheUserSays()
        {
            string folder = ConfigBuilder.Standard();
            using (ZipFile backgrounds = new ZipFile())
            {
                // A background with the same name is already in the archive, holding the bytes
                // "kept".
                backgrounds.AddEntry("backgrounds/bg.png", Encoding.UTF8.GetBytes("kept"));
                backgrounds.Save(Path.Combine(folder, "images", "backgrounds.zip"));
            }
            string picked = Path.Combine(folder, "export", "bg.png");
            Directory.CreateDirectory(Path.GetDirectoryName(picked));
            File.WriteAllText(picked, "new");
            TestProgram.Start(folder);

            Task add = Driver.Start("addBackgroundToolStripMenuItem");
            Driver.ChooseFile(picked);
            // Answering No to the replace question gives a second box saying it was not added.
            Assert.Equal("The background \"bg.png\" already exists. Replace?", Driver.Answer("No", add));
            Assert.Equal("Background image \"bg.png\" not added.", Driver.Answer("OK", add));
            Driver.Finish(add);
            using (ZipFile backgrounds = ZipFile.Read(Path.Combine(folder, "images", "backgrounds.zip")))
            using (MemoryStream kept = new MemoryStream())
            {
                backgrounds["backgrounds/bg.png"].Extract(kept);
                // The archive still holds the old bytes, so the refusal left the entry alone.
                Assert.Equal("kept", Encoding.UTF8.GetString(kept.ToArray()));
            }
        }

        /// <summary>
        /// Posts raw image bytes to the program's own web server and returns the response status.
        /// Proxy is null so the request goes straight to the program and not through the proxy
        /// other tests set.
        /// </summary>
        private static HttpStatusCode Upload(byte[] image, string scale)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + TestProgram.HttpPort + "/touchcontrol/uploadimage");
            req.Proxy = null;
            req.Method = "POST";
            if (scale != null)
            {
                // Without this header the image is stored with no scale suffix.
                req.Headers.Add("x-touchcontrol_imagescale", scale);
            }
            using (Stream s = req.GetRequestStream())
            {
                s.Write(image, 0, image.Length);
            }
            // GetResponse throws a WebException for an error status, so any status this returns is
            // a success.
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                return resp.StatusCode;
            }
        }

        [Fact]
        public void ImportedIconsGoIntoTheChosenFolderUnlessTheyAreToBeSkipped()
        {
            string folder = ConfigBuilder.Standard();
            // Creates the icon archive with an arrows folder, so "arrows" can be chosen as the
            // target.
            ConfigBuilder.ImageZip(folder, "buttonicons", "arrows/up.png");
            string icon = Path.Combine(folder, "star.png");
            File.WriteAllBytes(icon, new byte[] { 1, 2, 3 });
            TestProgram.Start(folder);

            // The first import stores the 3-byte icon as arrows/star.png.
            ImportIcon(icon, false);
            File.WriteAllBytes(icon, new byte[] { 4, 5, 6, 7 });
            // With skip on, the changed 4-byte file is not imported and the 3-byte entry stays.
            Assert.StartsWith("0 icon(s)", ImportIcon(icon, true));
            using (ZipFile icons = ZipFile.Read(Path.Combine(folder, "images", "buttonicons.zip")))
            {
                Assert.Equal(3, icons["arrows/star.png"].UncompressedSize);
            }
            // With skip off, the same file replaces the entry and the size becomes 4.
            Assert.StartsWith("1 icon(s)", ImportIcon(icon, false));
            using (ZipFile icons = ZipFile.Read(Path.Combine(folder, "images", "buttonicons.zip")))
            {
                Assert.Equal(4, icons["arrows/star.png"].UncompressedSize);
            }
        }

        /// <summary>
        /// Picks the file, chooses the arrows folder and the skip setting, confirms, and returns
        /// the text of the result box.
        /// </summary>
        private static string ImportIcon(string icon, bool skipExisting)
        {
            Task choose = Driver.Start("importIconImagesToolStripMenuItem");
            Driver.ChooseFile(icon);
            Driver.Finish(choose);
            TestProgram.Ui(() =>
            {
                Driver.F<ComboBox>("cbImportIconFolders").Text = "arrows";
                Driver.F<CheckBox>("cbIgnoreDuplicateButtons").Checked = skipExisting;
            });
            Task import = Driver.Start("btnConfirmImportIcons");
            string message = Driver.Answer("OK", import);
            Driver.Finish(import);
            return message;
        }

        [Fact]
        public void AFullExportImportRestoresTheConfigurationAndItsImages()
        {
            string folder = ConfigBuilder.Standard();
            DeviceConfig w = TestProgram.Start(folder);
            Task export = Driver.Start("entireConfigurationToolStripMenuItem");
            Assert.StartsWith("Configuration exported successfully", Driver.Answer("OK", export));
            Driver.Finish(export);
            // The export file name carries a changing suffix, so it is found by pattern.
            string zip = Directory.GetFiles(Path.Combine(folder, "export"), "TouchControlServer_export_full_*.zip")[0];
            // The master file is read after the export, so the import must restore exactly this
            // text.
            string exported = File.ReadAllText(Path.Combine(folder, "TouchControlMasterConfig.xml"));

            // Removing the EG server and Blue.zip makes both the XML and the image archives differ
            // from the backup.
            TestProgram.Ui(() => w.xmlParser.XmlDeleteIPServerDevice("event", "EG", "127.0.0.1", "1", "1"));
            File.Delete(Path.Combine(folder, "images", "Blue.zip"));
            Assert.Null(Driver.Server(folder, "EG"));

            Task import = Driver.Start("importConfigurationToolStripMenuItem");
            Driver.ChooseFile(zip);
            Assert.Contains("full configuration backup", Driver.Answer("Yes", import));
            // The import asks twice; both questions are answered Yes.
            Driver.Answer("Yes", import);
            Assert.Equal("Configuration imported successfully.", Driver.Answer("OK", import));
            Driver.Finish(import);
            // The master file is byte-equal to the one that was exported.
            Assert.Equal(exported, File.ReadAllText(Path.Combine(folder, "TouchControlMasterConfig.xml")));
            Assert.True(File.Exists(Path.Combine(folder, "images", "Blue.zip")));
        }

        [Fact]
        public void AnActivityImportedUnderANewNameBringsItsDevicesAndButtonPack()
        {
            string folder = ConfigBuilder.Standard();
            TestProgram.Start(folder);
            Driver.Click("selectedActivitiesToolStripMenuItem");
            TestProgram.Ui(() =>
            {
                CheckedListBox list = Driver.F<CheckedListBox>("clbExportActivities");
                // The export list shows activities as "location - activity".
                list.SetItemChecked(list.Items.IndexOf("Living Room - Watch TV"), true);
            });
            Task export = Driver.Start("btnConfirmExportActivities");
            Assert.Contains("exported successfully", Driver.Answer("Done", export));
            Driver.Finish(export);
            // Found by pattern because the file name includes more than the activity name.
            string zip = Directory.GetFiles(Path.Combine(folder, "export"), "*Watch*.zip")[0];
            File.Delete(Path.Combine(folder, "images", "Blue.zip"));

            Task open = Driver.Start("importConfigurationToolStripMenuItem");
            Driver.ChooseFile(zip);
            // Opening an activity export lists what it holds and opens the activity import panel.
            Assert.StartsWith("1 activities found", Driver.Answer("Yes", open));
            Driver.Finish(open);

            // The name is taken: Cancel gives the devices a prefix and keeps them ticked.
            Task import = Driver.Start("btnConfirmActivityImport");
            Assert.Contains("already exists", Driver.Answer("Cancel", import));
            Driver.Finish(import);
            // Cancel on the clash prefixes each device with "import_" and keeps both ticked.
            Assert.Equal(new[] { "import_TV", "import_Receiver" }, TestProgram.Ui(() =>
            {
                CheckedListBox devices = Driver.F<CheckedListBox>("clbImportActivityDevices");
                string[] ticked = new string[devices.CheckedItems.Count];
                devices.CheckedItems.CopyTo(ticked, 0);
                return ticked;
            }));

            TestProgram.Ui(() =>
            {
                Driver.F<TextBox>("txtImportRenamedActivity").Text = "Watch TV 2";
                // Ticks the first button pack, which brings its images back; Blue.zip was deleted
                // above.
                Driver.F<CheckedListBox>("clbImportIncludeButtons").SetItemChecked(0, true);
            });
            import = Driver.Start("btnConfirmActivityImport");
            Assert.Equal("Activity imported successfully.", Driver.Answer("OK", import));
            Driver.Finish(import);
            XmlDocument activities = new XmlDocument();
            activities.Load(Path.Combine(folder, "TouchControlConfig.xml"));
            // The activity under its new name holds the renamed device's Vol Up button.
            Assert.NotNull(activities.SelectSingleNode("//activity[@name='Watch TV 2' and @location='Living Room']/device[@name='import_Receiver']/buttons/button[@name='Vol Up']"));
            Assert.NotNull(Button(folder, "import_TV", "Power"));
            Assert.True(File.Exists(Path.Combine(folder, "images", "Blue.zip")));
        }

        [Fact]
        public void AnExportedDeviceIsSavedAndItsNameIsRefusedWhenImportedAgain()
        {
            string folder = ConfigBuilder.Standard();
            TestProgram.Start(folder);
            // without the export folder the save fails with a message and the form can be used again
            Directory.Delete(Path.Combine(folder, "export"), true);
            Driver.Click("uploadToolStripMenuItem");
            TestProgram.Ui(() => Driver.F<ComboBox>("lstUploadDevices").SelectedItem = "Receiver");
            Task failed = Driver.Start("btnConfirmUploadDevices");
            Assert.StartsWith("Error saving device export", Driver.Answer("OK", failed));
            Driver.Finish(failed);
            Assert.True(TestProgram.Ui(() => Driver.F<Panel>("pnlMain").Enabled && Driver.F<MenuStrip>("menuStrip1").Enabled));

            Directory.CreateDirectory(Path.Combine(folder, "export"));
            Driver.Click("uploadToolStripMenuItem");
            TestProgram.Ui(() => Driver.F<ComboBox>("lstUploadDevices").SelectedItem = "Receiver");
            Driver.Click("btnConfirmUploadDevices");
            Driver.Click("btnExportDeviceOK");
            Assert.True(TestProgram.Ui(() => Driver.F<Panel>("pnlMain").Enabled && Driver.F<MenuStrip>("menuStrip1").Enabled));
            // The export is named after the device with a changing suffix.
            string export = Directory.GetFiles(Path.Combine(folder, "export"), "Receiver_*.xml")[0];
            XmlDocument device = new XmlDocument();
            device.Load(export);
            Assert.NotNull(device.SelectSingleNode("/device[@name='Receiver']/buttons/button[@name='Vol Up']"));

            Task download = Driver.Start("downloadToolStripMenuItem");
            Driver.ChooseFile(export);
            // Importing a device whose name is taken is refused, and the master file keeps a
            // single Receiver.
            Assert.Contains("\"Receiver\" already exists", Driver.Answer("OK", download));
            Driver.Finish(download);
            Assert.Single(Driver.Master(folder).SelectNodes("//devices/device[@name='Receiver']").Cast<XmlNode>());
        }

        [Fact]
        public void ASharedDeviceIsUploadedAndDownloadedBackAsACopy()
        {
            string store = StartOnlineServices();
            string folder = ConfigBuilder.Standard();
            TestProgram.Start(folder);
            TestProgram.Ui(() =>
            {
                // Selecting TV and clearing every other row makes TV the only device the share
                // acts on.
                foreach (ListViewItem item in Driver.F<ListView>("lstAllDevices").Items)
                {
                    item.Selected = item.Text == "TV";
                }
            });
            Driver.Click("shareDeviceMenuItem");

            // No description: refused, and the panel can be used again.
            Task share = Driver.Start("btnShareDevice");
            Assert.Contains("enter a description", Driver.Answer("OK", share));
            Driver.Finish(share);
            Assert.True(TestProgram.Ui(() => Driver.F<Panel>("pnlShareDevice").Enabled));

            TestProgram.Ui(() => Driver.F<TextBox>("txtShareDeviceDescription").Text = "Living room TV");
            share = Driver.Start("btnShareDevice");
            Assert.Equal("Device uploaded successfully.", Driver.Answer("OK", share));
            Driver.Finish(share);
            Driver.Click("shareDeviceMenuItem");
            TestProgram.Ui(() => Driver.F<TextBox>("txtShareDeviceDescription").Text = "Living room TV");
            share = Driver.Start("btnShareDevice");
            // Sharing the same device again replaces the copy already in the store.
            Assert.Contains("Duplicate device was found and replaced.", Driver.Answer("OK", share));
            Driver.Finish(share);
            // A third upload still gets a connection: the earlier ones gave theirs back.
            Driver.Click("shareDeviceMenuItem");
            TestProgram.Ui(() => Driver.F<TextBox>("txtShareDeviceDescription").Text = "Living room TV");
            share = Driver.Start("btnShareDevice");
            Assert.Contains("Duplicate device was found and replaced.", Driver.Answer("OK", share));
            Driver.Finish(share);

            // Nothing listening: the failure is shown and the panel can be used again.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + TestProgram.FreePort() + "/");
            Driver.Click("shareDeviceMenuItem");
            TestProgram.Ui(() => Driver.F<TextBox>("txtShareDeviceDescription").Text = "Living room TV");
            share = Driver.Start("btnShareDevice");
            Assert.Contains("Connection refused", Driver.Answer("OK", share));
            Driver.Finish(share);
            Assert.True(TestProgram.Ui(() => Driver.F<Panel>("pnlShareDevice").Enabled));

            // The store keeps each share under devices/<publisher>/, and the publisher is read
            // from that folder's name.
            string shared = Directory.GetFiles(Path.Combine(store, "devices"), "TV.zip", SearchOption.AllDirectories)[0];
            string publisher = Path.GetFileName(Path.GetDirectoryName(shared));
            string downloaded = Path.Combine(folder, "export", "TV.zip");
            using (WebClient web = new WebClient())
            {
                web.Proxy = null;
                // Downloaded directly with no proxy, from the path the server serves shares on.
                web.DownloadFile("http://127.0.0.1:" + online.Port + "/shared/devices/" + publisher + "/TV.zip", downloaded);
            }

            Task import = Driver.Start("importConfigurationToolStripMenuItem");
            Driver.ChooseFile(downloaded);
            Assert.Contains("Device \"TV\" found", Driver.Answer("Yes", import));
            // TV is taken, so the copy is imported as TV-1.
            Assert.Contains("\"TV-1\" imported", Driver.Answer("OK", import));
            Driver.Answer("OK", import);
            Driver.Finish(import);
            XmlElement power = Button(folder, "TV-1", "Power");
            // The copy's host becomes GC-1, because GC already exists; the matching server entry
            // is created beside it.
            Assert.Equal("GC-1", power.GetAttribute("remoteHost"));
            Assert.Equal("xxx.xxx.xxx.xxx", Driver.Server(folder, "GC-1").GetAttribute("ip"));
        }

        [Theory]
        [InlineData("script/vol.js", "TV_vol.js")]
        [InlineData("script/Vol^vol.js", "TV_Vol")]
        public void AScriptFileOfAnImportedDeviceIsCopiedUnderTheDeviceNameAndRegistered(string entry, string name)
        {
            string folder = ConfigBuilder.Standard();
            string shared = Path.Combine(folder, "TV.zip");
            using (ZipFile zip = new ZipFile())
            {
                // A share with one script button; the entry below adds the script file it goes
                // with.
                zip.AddEntry("TV_tcdevice_1.xml", "<sharedDevice name=\"TV\" description=\"TV\"><device name=\"TV\"><buttons><button name=\"Js\" type=\"script\" remoteHost=\"\"><code/><script>vol();</script></button></buttons></device></sharedDevice>");
                zip.AddEntry(entry, "vol = 1;").Comment = "Vol";
                zip.Save(shared);
            }
            TestProgram.Start(folder);

            Task import = Driver.Start("importConfigurationToolStripMenuItem");
            Driver.ChooseFile(shared);
            Assert.Contains("Device \"TV\" found", Driver.Answer("Yes", import));
            Assert.Contains("\"TV-1\" imported", Driver.Answer("OK", import));
            // The third box lists each registered script after a bullet.
            Assert.Contains("• " + name, Driver.Answer("OK", import));
            Driver.Finish(import);
            Assert.Equal("vol = 1;", File.ReadAllText(Path.Combine(folder, "script", "TV_vol.js")));
            // The jsFile entry holds the full path the file was copied to.
            Assert.Equal(folder + "\\script\\TV_vol.js", Driver.Master(folder).SelectSingleNode("//javascript/jsFile[@name='" + name + "']").InnerText);
        }

        [Fact]
        public void ADeviceImportedWithoutTheInterfaceOfItsButtonKeepsTheButtonWithNoHost()
        {
            string folder = ConfigBuilder.Standard();
            string shared = Path.Combine(folder, "TV.zip");
            using (ZipFile zip = new ZipFile())
            {
                // The button's host "Gone" has no server in the share, and <ipservers/> is empty.
                zip.AddEntry("TV_tcdevice_1.xml", "<sharedDevice name=\"TV\" description=\"TV\"><device name=\"TV\"><buttons><button name=\"Power\" type=\"gc\" remoteHost=\"Gone\"><code>sendir,1:1,1,38000,1,1,341,170,21,21</code></button></buttons></device><ipservers/></sharedDevice>");
                zip.Save(shared);
            }
            TestProgram.Start(folder);

            Task import = Driver.Start("importConfigurationToolStripMenuItem");
            Driver.ChooseFile(shared);
            Assert.Contains("Device \"TV\" found", Driver.Answer("Yes", import));
            Assert.Contains("\"TV-1\" imported", Driver.Answer("OK", import));
            Driver.Answer("OK", import);
            Driver.Finish(import);
            // The button is kept with an empty host rather than dropped.
            Assert.Equal("", Button(folder, "TV-1", "Power").GetAttribute("remoteHost"));
        }

        /// <summary>
        /// A Global Caché unit in learner mode: it enables learning on "get_IRL" and, a moment
        /// later, reports the code it "received".
        /// </summary>
        private sealed class FakeLearner : IDisposable
        {
            /// <summary>
            /// Listens on loopback at a free port chosen by the system; Port reads that port back
            /// after Start.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Written by the listener thread and read by the test through Received, so both access
            /// it under a lock.
            /// </summary>
            private readonly StringBuilder received = new StringBuilder();

            internal FakeLearner(string learned)
            {
                listener.Start();
                // Serves one connection: it records bytes up to the first carriage return or the
                // end of the stream. It then answers "IR Learner Enabled", waits 500 ms, and sends
                // the learned code, each line ending in a carriage return.
                new Thread(() =>
                {
                    try
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            NetworkStream s = client.GetStream();
                            int b;
                            while ((b = s.ReadByte()) >= 0)
                            {
                                lock (received) { received.Append((char)b); }
                                if (b == '\r')
                                {
                                    break;
                                }
                            }
                            byte[] enabled = Encoding.ASCII.GetBytes("IR Learner Enabled\r");
                            s.Write(enabled, 0, enabled.Length);
                            Thread.Sleep(500);
                            byte[] code = Encoding.ASCII.GetBytes(learned + "\r");
                            s.Write(code, 0, code.Length);
                            // Holds the connection open for a while after the code, so the client
                            // can read it before the socket closes.
                            Thread.Sleep(2000);
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            internal int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

            internal string Received { get { lock (received) { return received.ToString(); } } }

            public void Dispose()
            {
                listener.Stop();
            }
        }
    }
}
