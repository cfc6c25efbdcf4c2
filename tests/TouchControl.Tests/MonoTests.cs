using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TouchControl.Properties;
using Xunit;

namespace TouchControl.Tests
{
    /// <summary>Paths that reach a Windows-only call and still run under Mono.</summary>
    public class MonoTests : IDisposable
    {
        public void Dispose()
        {
            TestProgram.Stop();
        }

        private static ToolStripMenuItem MenuItem(DeviceConfig w, string name)
        {
            return (ToolStripMenuItem)typeof(DeviceConfig).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w);
        }

        /// <summary>
        /// No COM here: IRCommand2 counts as absent instead of stopping the configuration from
        /// loading (XmlParser's constructor asks). Called by name because IRC2Wrapper derives from
        /// System.Web.HttpApplication, which the tests do not reference.
        /// </summary>
        [Fact]
        public void IRCommand2IsAbsentWithoutCom()
        {
            Assert.Equal(false, typeof(XmlParser).Assembly.GetType("TouchControl.IRC2Wrapper").GetMethod("Irc2Exists").Invoke(null, null));
        }

        /// <summary>The Tools (Edit) menu opens, its Ctrl-only items hidden when Ctrl is not held.</summary>
        [Fact]
        public void EditMenuOpens()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            TestProgram.Ui(() =>
            {
                ToolStripMenuItem edit = MenuItem(w, "editToolStripMenuItem");
                edit.ShowDropDown();
                Assert.True(edit.DropDown.Visible);
                Assert.False(MenuItem(w, "nodejsScriptToolStripMenuItem").Available);
                edit.HideDropDown();
            });
        }

        /// <summary>
        /// A handler's exception is shown in the exception dialog, as Windows Forms does, and the
        /// program goes on: here the PC remote opened at start for a remote that does not exist.
        /// </summary>
        [Fact]
        public void AHandlersExceptionIsShownAndTheProgramGoesOn()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard(), "Nowhere - Nothing");
            TestProgram.WaitFor(() => TestProgram.Ui(() => Application.OpenForms.OfType<ThreadExceptionDialog>().Any()));
            // Ignore (a result set before the dialog is modal is not taken, so it is set until it closes)
            TestProgram.WaitFor(() => TestProgram.Ui(() =>
            {
                foreach (ThreadExceptionDialog d in Application.OpenForms.OfType<ThreadExceptionDialog>().ToList())
                {
                    d.DialogResult = DialogResult.Ignore;
                }
                return !Application.OpenForms.OfType<ThreadExceptionDialog>().Any();
            }));
            Assert.False(w.IsDisposed);
            Assert.StartsWith("TouchControl Server version", TestProgram.Http("getserverinfo"));
        }

        /// <summary>With "keep the computer awake" on, the server stops and starts again from the File menu.</summary>
        [Fact]
        public void ServerStopsAndStartsWithBlockSleep()
        {
            DeviceConfig w = TestProgram.Start(ConfigBuilder.Standard());
            Settings.Default.BlockSleep = true;
            TestProgram.Ui(() => MenuItem(w, "stopServerToolStripMenuItem").PerformClick());
            Assert.ThrowsAny<Exception>(() => TestProgram.Http("getserverinfo"));
            TestProgram.Ui(() => MenuItem(w, "startServerToolStripMenuItem").PerformClick());
            Assert.StartsWith("TouchControl Server version", TestProgram.Http("getserverinfo"));
        }
    }
}
