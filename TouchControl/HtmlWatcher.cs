/*
 * Watches the html subfolder of the configured data folder and sets
 * DeviceConfig.instance.generateNewConfig on every change, creation, deletion or rename. No Filter
 * is set, so every file in that folder counts. A missing folder leaves the watcher inactive.
 */
using System.IO;
using TouchControl.Properties;

namespace TouchControl
{
    class HtmlWatcher : FileSystemWatcher
    {
        public HtmlWatcher()
        {
            // The subfolder is appended with a backslash; the replace below turns it into the
            // platform separator.
            string htmlPath = Settings.Default.ConfigDataPath + "\\html";
            if (Directory.Exists(htmlPath))
            {
                // MONO_IOMAP does not map a watcher's path, so it gets the platform's separator.
                Path = htmlPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                Changed += OnChanged;
                Created += OnChanged;
                Deleted += OnChanged;
                Renamed += OnRenamed;
                EnableRaisingEvents = true;
            }

        }
        private static void OnChanged(object source, FileSystemEventArgs e)
        {
            DeviceConfig.instance.generateNewConfig = true;
        }
        private static void OnRenamed(object source, RenamedEventArgs e)
        {
            DeviceConfig.instance.generateNewConfig = true;
        }
    }
}
