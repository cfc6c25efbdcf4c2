/*
 * Watches the configured data folder for XML files being changed, created, deleted or renamed, and
 * on any such event sets DeviceConfig.instance.generateNewConfig so the configuration is rebuilt.
 * If the folder does not exist at construction, the watcher is left without a path and never
 * raises events.
 */
using System.IO;
using TouchControl.Properties;

namespace TouchControl
{
    class ConfigWatcher : FileSystemWatcher
    {
        public ConfigWatcher()
        {
            string configPath = Settings.Default.ConfigDataPath;
            if (Directory.Exists(configPath))
            {
                // MONO_IOMAP does not map a watcher's path, so it gets the platform's separator.
                Path = configPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                Filter = "*.xml";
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
