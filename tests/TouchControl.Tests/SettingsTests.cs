using System;
using System.IO;
using System.Linq;
using TouchControl.Properties;
using Xunit;

namespace TouchControl.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// A first start (every setting at its default) that imports a button pack
        /// (ButtonPacks.Add, DeviceConfig.ActivityImport.cs) and saves the settings panel: after Reload (the
        /// next start) the pack, the chosen folder and the untouched default port are all there.
        /// </summary>
        [Fact]
        public void FirstSaveKeepsDefaultsAndListsChangedInPlace()
        {
            Settings s = Settings.Default;
            string marker = Guid.NewGuid().ToString();
            s.UniqueID = marker;
            s.Save();
            string userConfig = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "user.config", SearchOption.AllDirectories)
                .First(f => File.ReadAllText(f).Contains(marker));
            File.Delete(userConfig);
            s.Reload();
            Assert.Equal("", s.UniqueID);

            try
            {
                s.ButtonPacks.Add("Blue");
                s.ConfigDataPath = "/tmp/tc-settings-data";
                s.Save();
                s.Reload();
                Assert.Equal(new object[] { "Blue" }, s.ButtonPacks.ToArray());
                Assert.Equal("/tmp/tc-settings-data", s.ConfigDataPath);
                Assert.Equal("8080", s.HostPort);
            }
            finally
            {
                s.ButtonPacks.Clear();
                s.ConfigDataPath = "";
                s.Save();
            }
        }
    }
}
