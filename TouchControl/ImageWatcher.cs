/*
 * Watches the images subfolder of the configured data folder for zip files and, when one is
 * changed, created, deleted or renamed, sets DeviceConfig.instance.generateNewConfig so the
 * configuration is rebuilt. If the folder is missing, nothing is watched.
 */
using System.IO;
using TouchControl.Properties;

namespace TouchControl
{
    class ImageWatcher : FileSystemWatcher
    {
        public ImageWatcher()
        {
            string imagesPath = Settings.Default.ConfigDataPath + "\\images";
            if (Directory.Exists(imagesPath))
            {                
                // MONO_IOMAP does not map a watcher's path, so it gets the platform's separator.
                Path = imagesPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                Filter = "*.zip";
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
