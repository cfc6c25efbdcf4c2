/*
 * Watches the configured data folder and all its subfolders for .js files and sets
 * DeviceConfig.instance.generateNewConfig on any change, creation, deletion or rename, so edited
 * scripts trigger a config rebuild. A missing folder leaves the watcher inactive.
 */
using System.IO;
using TouchControl.Properties;

namespace TouchControl
{
    class ScriptWatcher : FileSystemWatcher
    {
        public ScriptWatcher()
        {
            string scriptPath = Settings.Default.ConfigDataPath;
            if (Directory.Exists(scriptPath))
            {
                // MONO_IOMAP does not map a watcher's path, so it gets the platform's separator.
                Path = scriptPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                // Unlike the XML watcher on the same folder, subfolders are included here.
                IncludeSubdirectories = true;
                Filter = "*.js";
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
