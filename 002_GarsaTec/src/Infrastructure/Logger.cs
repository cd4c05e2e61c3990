using System;
using System.Globalization;
using System.IO;

namespace GarsaTec.Infrastructure
{
    /// <summary>
    /// The app's log: one time-stamped line per call, appended to Logs\GarsaTec.log in the
    /// settings folder. Calls from several threads are written one after the other.
    /// </summary>
    public static class Logger
    {
        private static readonly object _lock = new object();

        public static void LogString(string text)
        {
            string logsFolder = Path.Combine(GlobalHelpers.SettingsAndResultsDirectoryOfReportingTool, GlobalConstants.APP_CONFIG_LOGSSUBFOLDER);

            lock (_lock)
            {
                Directory.CreateDirectory(logsFolder);
                File.AppendAllText(Path.Combine(logsFolder, GlobalConstants.APP_LOG_NAME + ".log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + text + Environment.NewLine);
            }
        }
    }
}
