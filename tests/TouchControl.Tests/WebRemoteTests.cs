/*
 * Drives the running program's web remote over HTTP as a browser would, and checks the pages, the
 * script they load and what the commands they lead to do. Each test starts the program with
 * TestProgram.Start on a folder from ConfigBuilder, and Dispose stops it afterwards. The first
 * test follows one button from the home page to its activity page and script, then posts the
 * command found there and waits for it on a loopback listener. The others check the password gate
 * and how httpAuth button properties are stored.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using TouchControl.Properties;
using Xunit;

namespace TouchControl.Tests
{
    public class WebRemoteTests : IDisposable
    {
        /// <summary>
        /// A page request as the browser makes it: HTMLRemote reads the User-Agent (mobile or
        /// not), and the form posts its fields.
        /// </summary>
        internal static string Browser(string pathAndQuery, string body = null)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + TestProgram.HttpPort + "/touchcontrol/" + pathAndQuery);
            req.Proxy = null;
            req.Timeout = 20000;
            // A desktop browser's User-Agent, so the pages come out in their non-mobile form.
            req.UserAgent = "Mozilla/5.0 (X11; Linux x86_64) Chrome/120.0 Safari/537.36";
            if (body != null)
            {
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                using (Stream s = req.GetRequestStream())
                {
                    s.Write(bytes, 0, bytes.Length);
                }
            }
            using (WebResponse resp = req.GetResponse())
            using (StreamReader r = new StreamReader(resp.GetResponseStream()))
            {
                return r.ReadToEnd();
            }
        }

        /// <summary>
        /// Runs after each test. Settings.Default is shared by every start, and Start turns
        /// ProtectWebRemote off but leaves WebRemotePassword as it is, so both are cleared here.
        /// </summary>
        public void Dispose()
        {
            TestProgram.Stop();
            Settings.Default.ProtectWebRemote = false;
            Settings.Default.WebRemotePassword = "";
        }

        [Fact]
        public void PagesCallTheScriptAndAButtonCommandRunsOnItsBox()
        {
            using (LoopbackTcp gc = new LoopbackTcp())
            using (LoopbackTcp events = new LoopbackTcp())
            {
                // Answers every line the program sends with a completeir line, as for a finished
                // IR send.
                gc.Reply = s => "completeir,1:1,1\r";
                TestProgram.Start(ConfigBuilder.Standard(gc.Port, events.Port));

                string home = Browser("webremote");
                Assert.Contains("<script src='tcwebremotejs'", home);
                Assert.Contains("onclick='showHideActivities(\"Living Room^activities\")'", home);
                Assert.Contains("onclick='javascript:selectActivity(\"Living Room^Watch TV\")'", home);

                string page = Browser("webremote?Living Room^Watch TV");
                Assert.Contains("<script src='getscriptfile?Living Room^Watch TV'", page);
                Assert.Contains("id='Power' name='remoteButton'", page);
                Assert.Contains("onmousedown='javascript:_TV_Power_1(this);' onmouseup='javascript:_f3();'", page);

                // the script the page loads, and the command its press handler hands to sendButtonCommandHTTP
                Assert.Contains("function sendButtonCommandHTTP(", Browser("tcwebremotejs"));
                string script = Browser("getscriptfile?Living Room^Watch TV");
                // Takes the first _f8 call inside the Power press handler and captures its first
                // two quoted arguments, the command and its type, and the bare word after them,
                // the fb flag.
                Match press = Regex.Match(script, "function _TV_Power_1\\(button\\)\\{.*?_f8\\(\"([^\"]*)\",\"([^\"]*)\",(\\w+),");
                Assert.True(press.Success, script);
                Assert.Contains("sendButtonCommandHTTP(cmd,type,fb,int,button,buttonname,ispr)", script);

                // Posts the captured command as the body, with type and fb in the query, as
                // sendButtonCommandHTTP would.
                TestProgram.Http("buttoncommand?type=" + press.Groups[2].Value + "&fb=" + press.Groups[3].Value, press.Groups[1].Value);
                Assert.Contains("sendir,1:1,1,38000,1,1,341,170,21,21", gc.WaitFor("sendir"));
                // The second listener has received nothing from the button press.
                Assert.Equal("", events.Received);
            }
        }

        [Fact]
        public void ProtectedWebRemoteAsksForThePasswordFirst()
        {
            TestProgram.Start(ConfigBuilder.Standard());
            // Set after Start, because Start itself turns protection off.
            Settings.Default.ProtectWebRemote = true;
            Settings.Default.WebRemotePassword = Crypto.Encrypt("s3cret:pw");

            // commands are refused until the password is given
            HttpStatusCode status;
            TestProgram.Http("buttoncommand?type=mac&fb=false", "", out status);
            Assert.Equal(HttpStatusCode.Forbidden, status);

            string first = Browser("webremote");
            Assert.Contains("<form name='wrpassform' method='post'>", first);
            Assert.DoesNotContain("locationButton", first);
            Assert.Contains("wrpassform", Browser("webremote", "wrpass=wrong"));

            // the browser posts the form URL-encoded
            string remote = Browser("webremote", "wrpass=s3cret%3Apw");
            Assert.Contains("name='locationButton'", remote);
            Assert.Contains("selectActivity(\"Den^Movie\")", remote);
            TestProgram.Http("buttoncommand?type=mac&fb=false", "", out status);
            Assert.Equal(HttpStatusCode.OK, status);
        }

        [Fact]
        public void HttpAuthPropertiesAreStoredEncryptedAndForeignTextStaysAsIs()
        {
            string folder = ConfigBuilder.Standard();
            DeviceConfig w = TestProgram.Start(folder);
            XmlParser p = w.xmlParser;

            // Writes the properties straight into the master configuration file. Only the httpAuth
            // part is encrypted, so the file shows neither the user nor the password, while zone
            // keeps its plain value.
            TestProgram.Ui(() => p.XmlSetButtonProps("__nullactivity__", null, "Receiver", "Vol Up", "httpAuth[~~]bob:pass:word[~]zone[~~]2", ""));
            string master = File.ReadAllText(Path.Combine(folder, "TouchControlMasterConfig.xml"));
            Assert.DoesNotContain("bob", master);
            Assert.DoesNotContain("word", master);
            Assert.Contains("zone[~~]2", master);
            Assert.Equal("httpAuth[~~]bob:pass:word[~]zone[~~]2", p.XmlGetButtonProps(null, null, "Receiver", "Vol Up"));

            // plain text, plain base64 and a damaged cipher are not Crypto's: Decrypt gives "" and
            // the stored text is kept
            string cipher = Crypto.Encrypt("alice");
            // Swaps the last two characters for "AA", or for "BB" when the cipher already ends in
            // "AA", so the text always changes. A cipher ending in "Qx" ends in "AA"; one ending
            // in "AA" ends in "BB".
            string damaged = cipher.Substring(0, cipher.Length - 2) + (cipher.EndsWith("AA") ? "BB" : "AA");
            Assert.Equal("", Crypto.Decrypt(damaged));
            // Neither the base64 part nor the damaged cipher decrypts, so decodeHTTPAuth returns
            // the whole text unchanged.
            Assert.Equal("httpAuth[~~]alice:YWxpY2U=:" + damaged, p.decodeHTTPAuth("httpAuth[~~]alice:YWxpY2U=:" + damaged));
        }
    }
}
