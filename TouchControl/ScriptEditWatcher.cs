/*
 * Watches the temp subfolder of the configured data folder for tmpscriptedit.* files and, on each
 * change, passes the stored temp file path and text box to DeviceConfig.updateEditedScript.
 */
using System.IO;
using System.Windows.Forms;
using TouchControl.Properties;

namespace TouchControl
{
    class ScriptEditWatcher : FileSystemWatcher
    {
        public ScriptEditWatcher(string tmpFilePath, TextBox source)
        {
            // TrimEnd avoids a doubled backslash when the setting already ends with one.
            string scriptPath = Settings.Default.ConfigDataPath.TrimEnd('\\') + "\\temp";
            if (Directory.Exists(scriptPath))
            {
                // A watcher takes the path as it is (MONO_IOMAP does not map it), so it is given
                // the platform's separator.
                Path = scriptPath.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                IncludeSubdirectories = false;
                Filter = "tmpscriptedit.*";
                Changed += OnChanged;
                EnableRaisingEvents = true;
            }
            // Stored even when the folder is missing, so they are always overwritten by the latest
            // construction.
            tempFilePath = tmpFilePath;
            sourceTextBox = source;
        }
        
        /// <summary>
        /// Static, so every instance shares these; the handler runs on a thread-pool thread because
        /// no SynchronizingObject is set.
        /// </summary>
        private static TextBox sourceTextBox = null;
        private static string tempFilePath = "";

        private static void OnChanged(object source, FileSystemEventArgs e)
        {
            DeviceConfig.instance.updateEditedScript(tempFilePath, sourceTextBox);
        }
    }
}
