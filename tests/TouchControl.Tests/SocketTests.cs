/*
 * Checks the program's line-based TCP socket and the RemoteSocket client, using the program and
 * loopback listeners that ServerFixture starts for this class. Commands written to the socket are
 * judged by what the GC and event listeners receive, and replies are read back line by line
 * through Connect. The recalculate test moves the socket to a new port, so every test reads
 * Settings.Default.SocketPort at the time it connects.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TouchControl.Properties;
using Xunit;

namespace TouchControl.Tests
{
    public class SocketTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture f;

        public SocketTests(ServerFixture fixture)
        {
            f = fixture;
        }

        private static StreamWriter Connect(int port, out StreamReader reader)
        {
            TcpClient client = new TcpClient("127.0.0.1", port);
            // The 20 s receive timeout makes a missing reply fail ReadLine instead of hanging, and
            // AutoFlush sends each WriteLine at once.
            client.ReceiveTimeout = 20000;
            reader = new StreamReader(client.GetStream());
            return new StreamWriter(client.GetStream()) { AutoFlush = true };
        }

        [Fact]
        public void AReplyLengthAskedForOneSendIsNotAskedOfTheNext()
        {
            // A listener for this test alone: getstate,1:1 gets a state reply, any other line gets
            // ok.
            using (LoopbackTcp gc = new LoopbackTcp { Reply = s => s.StartsWith("getstate,1:1") ? "state,1:1,1\r" : "ok\r" })
            {
                RemoteSocket socket = new RemoteSocket("127.0.0.1", gc.Port.ToString());
                // The first send passes the extra arguments 8, "" and 0 and the second omits them;
                // each must still get its own whole reply.
                Assert.Equal("state,1:1,1\r", socket.SendRemoteEvent("getstate,1:1\r", true, true, false, 8, "", 0));
                Assert.Equal("ok\r", socket.SendRemoteEvent("getstate,1:2\r", true, true, false));
                socket.CloseSocket();
            }
        }

        [Fact]
        public void EachLineRunsItsCommandAndAWaitingTypeGetsTheFeedback()
        {
            StreamReader reader;
            using (StreamWriter writer = Connect(int.Parse(Settings.Default.SocketPort), out reader))
            {
                writer.WriteLine("no command here");
                // [^^^^] stands for the colon between host, port and code, and inside the code it
                // becomes a colon as well, giving sendir,1:1,7,... with \r appended at the GC
                // listener.
                writer.WriteLine("et:1.0.0.0:127.0.0.1[^^^^]" + f.Events.Port + "[^^^^]lights off");
                writer.WriteLine("gc<:1.0.0.0:127.0.0.1[^^^^]" + f.Gc.Port + "[^^^^]sendir,1[^^^^]1,7,38000,1,1,9,9");
                // The first line read back is the gc< command's feedback, so neither the line
                // without a command nor the et line wrote a reply.
                Assert.Equal("completeir,1:1,1", reader.ReadLine());
            }
            Assert.Contains("sendir,1:1,7,38000,1,1,9,9\r", f.Gc.Received);
            f.Events.WaitFor("lights off\n");
        }

        [Fact]
        public void PCRemoteInProxyModeSendsItsButtonsThroughTheSocket()
        {
            // Proxy mode pointed at the program's own socket makes the remote send its buttons
            // through that socket.
            Settings.Default.UsePCRemoteServer = true;
            Settings.Default.PCRemoteHost = "127.0.0.1";
            Settings.Default.PCRemotePort = int.Parse(Settings.Default.SocketPort);
            Remote remote = null;
            try
            {
                string before = f.Gc.Received;
                remote = TestProgram.Ui(() => { Remote r = new Remote("Living Room - Watch TV"); r.Show(); return r; });
                RemoteImageButton allOn = null;
                // The remote's buttons are searched on the UI thread until All On exists.
                TestProgram.WaitFor(() => (allOn = TestProgram.Ui(() => Buttons(remote).FirstOrDefault(b => b.ButtonName == "All On"))) != null);
                TestProgram.Ui(() => remote.clickThatButton(allOn));
                f.Events.WaitFor("guide\n");
                Assert.Equal(before + "sendir,1:1,1,38000,1,1,341,170,21,21\r", f.Gc.Received);
            }
            finally
            {
                Settings.Default.UsePCRemoteServer = false;
                if (remote != null)
                {
                    TestProgram.Ui(() => remote.Close());
                }
            }
        }

        private static RemoteImageButton[] Buttons(Control parent)
        {
            // Walks the whole control tree depth first, so buttons nested inside panels are found
            // too.
            return parent.Controls.Cast<Control>().SelectMany(c => (c is RemoteImageButton ? new[] { (RemoteImageButton)c } : new RemoteImageButton[0]).Concat(Buttons(c))).ToArray();
        }

        [Fact]
        public void RecalculatePortsOpensANewSocketAndShowsThePorts()
        {
            int old = int.Parse(Settings.Default.SocketPort);
            // BeginInvoke is used rather than Press because the handler waits on a message box
            // that this test must close itself.
            IAsyncResult pressed = TestProgram.Window.BeginInvoke(new Action(() =>
                typeof(DeviceConfig).GetMethod("recalculatePortsToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(TestProgram.Window, new object[] { null, EventArgs.Empty })));
            Form box = null;
            TestProgram.WaitFor(() => (box = TestProgram.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(fm => fm.GetType().Name == "MessageBoxForm"))) != null);
            // The box's text is read from its private msgbox_text field by reflection.
            string text = TestProgram.Ui(() => (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
            TestProgram.Ui(() => box.Close());
            // Closing the box lets the handler return, which must happen within 20 s.
            Assert.True(pressed.AsyncWaitHandle.WaitOne(20000));

            Assert.NotEqual(old.ToString(), Settings.Default.SocketPort);
            Assert.Contains("HTTP: " + TestProgram.HttpPort + "\r\nSocket: " + Settings.Default.SocketPort, text);
            // getsockport must report the new port, and an et line sent to it must reach the event
            // listener.
            Assert.Equal(Settings.Default.SocketPort, TestProgram.Http("getsockport"));
            StreamReader reader;
            using (StreamWriter writer = Connect(int.Parse(Settings.Default.SocketPort), out reader))
            {
                writer.WriteLine("et:1.0.0.0:127.0.0.1[^^^^]" + f.Events.Port + "[^^^^]after recalculate");
                f.Events.WaitFor("after recalculate\n");
            }
        }
    }
}
