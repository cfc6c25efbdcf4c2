using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace TouchControl.Tests
{
    /// <summary>Rules of the first commit that jobs rest on, through the code that applies them.</summary>
    public class RuleTests : IDisposable
    {
        public void Dispose()
        {
            TestProgram.Stop();
        }

        private static XmlParser Parser(string master, string touch = "<activities/>")
        {
            XmlParser p = (XmlParser)FormatterServices.GetUninitializedObject(typeof(XmlParser));
            p.touchMasterXML = new XmlDocument();
            p.touchMasterXML.LoadXml("<touchControl platform=\"win\">" + master + "</touchControl>");
            p.touchXML = new XmlDocument();
            p.touchXML.LoadXml("<touchControl platform=\"win\">" + touch + "</touchControl>");
            return p;
        }

        /// <summary>The licence names the version without its trailing zero parts.</summary>
        [Theory]
        [InlineData("1.0.0.0", "1")]
        [InlineData("2.1.0.0", "2.1")]
        [InlineData("2.0.3.0", "2.0.3")]
        [InlineData("3.0.0.4", "3.0.0.4")]
        public void EulaNamesTheShortVersion(string productVersion, string shown)
        {
            using (Eula eula = new Eula(productVersion))
            {
                Assert.StartsWith("TouchControl Server " + shown + "\r\n", eula.Controls["txtEula"].Text);
            }
        }

        /// <summary>
        /// Codes for an iTach are sent compressed: a repeated pulse pair becomes the letter of its
        /// first appearance, a comma only between two written pairs, one \/r terminator.
        /// </summary>
        [Theory]
        [InlineData("sendir,1:1,1,38000,1,1,10,20,30,40,10,20,10,20,30,40", "sendir,1:1,1,38000,1,1,10,20,30,40AAB\\/r")]
        [InlineData("sendir,1:1,1,38000,1,1,10,20,10,20,50,60\\/r", "sendir,1:1,1,38000,1,1,10,20A50,60\\/r")]
        [InlineData("sendir,1:1,1,38000,1,1,10,20A", "sendir,1:1,1,38000,1,1,10,20A\\/r")]
        [InlineData("stopir,1:1", "stopir,1:1\\/r")]
        [InlineData("setstate,1:1,1", "setstate,1:1,1\\/r")]
        [InlineData("getdevices", "getdevices")]
        public void GlobalCacheCodesAreCompressed(string code, string sent)
        {
            Assert.Equal(sent, Parser("").compressGC(code));
        }

        /// <summary>A button without its own host goes to the default server of its type, else the first one.</summary>
        [Theory]
        [InlineData("gc", "GC2")]
        [InlineData("event", "EG1")]
        [InlineData("trans", "")]
        public void ButtonsWithoutAHostUseTheDefaultServerOfTheirType(string type, string name)
        {
            XmlParser p = Parser("<ipservers>"
                + "<server type=\"gc\" name=\"GC1\" ip=\"127.0.0.1\" port=\"4998\" port3g=\"\"/>"
                + "<server type=\"gc\" name=\"GC2\" ip=\"127.0.0.1\" port=\"4999\" port3g=\"\" default=\"true\"/>"
                + "<server type=\"event\" name=\"EG1\" ip=\"127.0.0.1\" port=\"1024\" port3g=\"\"/>"
                + "<server type=\"event\" name=\"EG2\" ip=\"127.0.0.1\" port=\"1025\" port3g=\"\"/>"
                + "</ipservers>");
            string[] server = p.XmlGetDefaultIPServerForType(type);
            Assert.Equal(9, server.Length);
            Assert.Equal(name, server[0]);
        }

        /// <summary>
        /// An httpauth property is stored with its user and password encrypted (once, however
        /// often the button is saved) and comes back readable; other properties stay as they are.
        /// </summary>
        [Fact]
        public void HttpAuthIsStoredEncryptedAndReadBack()
        {
            XmlParser p = Parser("");
            string props = "httpAuth[~~]bob:secret[~]color[~~]red";
            string stored = p.encodeHTTPAuth(props);
            Assert.DoesNotContain("bob", stored);
            Assert.DoesNotContain("secret", stored);
            Assert.EndsWith("[~]color[~~]red", stored);
            Assert.Equal(stored, p.encodeHTTPAuth(stored));
            Assert.Equal(props, p.decodeHTTPAuth(stored));
        }

        /// <summary>The layout shows the background picture without the position / mode suffixes stored with it.</summary>
        [Theory]
        [InlineData("bg.png:center[tile]", "bg.png")]
        [InlineData("bg.png[tile]", "bg.png")]
        [InlineData("bg.png", "bg.png")]
        public void ActivityBackgroundIsThePictureName(string stored, string picture)
        {
            XmlParser p = Parser("", "<activities><activity name=\"Watch TV\" location=\"Den\" background=\"" + stored + "\"/></activities>");
            p.ActivityName = "Watch TV";
            p.LocationName = "Den";
            Assert.Equal(picture, p.XmlGetActivityBackground());
        }

        /// <summary>
        /// With hot-key mode on, the keystroke helper window opens; each of its buttons inserts
        /// its token at the caret of the AHK script box and leaves the caret just after it.
        /// </summary>
        [Fact]
        public void KeystrokeHelperButtonsInsertTheirTokensAtTheCaret()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            List<string> wrong = TestProgram.Ui(() =>
            {
                ((CheckBox)w.Controls.Find("cbAHKHotKeyMode", true)[0]).Checked = true;
                KeystrokeHelpers kh = Application.OpenForms.OfType<KeystrokeHelpers>().Single();
                List<string> faults = new List<string>();
                int buttons = 0;
                foreach (TabPage page in kh.tcAHKKeyHelpers.TabPages)
                {
                    kh.tcAHKKeyHelpers.SelectedTab = page;
                    foreach (Button b in page.Controls.OfType<Button>())
                    {
                        w.txtAHKScript.Text = "Send ,";
                        w.txtAHKScript.SelectionStart = 5;
                        b.PerformClick();
                        string text = w.txtAHKScript.Text;
                        string token = text.Length > 6 ? text.Substring(5, text.Length - 6) : "";
                        if (!text.StartsWith("Send ") || !text.EndsWith(",") || !token.StartsWith("{") || !token.EndsWith("}") || w.txtAHKScript.SelectionStart != 5 + token.Length)
                        {
                            faults.Add(b.Name + ": \"" + text + "\" caret " + w.txtAHKScript.SelectionStart);
                        }
                        buttons++;
                    }
                }
                if (buttons == 0)
                {
                    faults.Add("no buttons");
                }
                return faults;
            });
            Assert.Empty(wrong);
        }
    }
}
