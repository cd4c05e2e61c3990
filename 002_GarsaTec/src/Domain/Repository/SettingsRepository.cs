using System;
using System.IO;
using System.Reflection;
using GarsaTec.Application.Model;
using GarsaTec.Infrastructure;
using Newtonsoft.Json;

namespace GarsaTec.Domain.Repository
{
    /// <summary>
    /// Keeps the app's settings in GarsaTec.json in the settings folder, with the model's property
    /// names as the JSON keys (MainScript.ps1 reads the same file). Every read and change goes
    /// through ProcessApplicationSettings under one lock; the lock is re-entrant, so a callback may
    /// itself call ProcessApplicationSettings or SaveSettings.
    /// </summary>
    public class SettingsRepository
    {
        private readonly object _lock = new object();
        private ApplicationSettingsModel _applicationSettings = new ApplicationSettingsModel();

        /// <summary>
        /// Reads the settings file. A missing file leaves the defaults; an unreadable one is
        /// logged and leaves them too.
        /// </summary>
        public void LoadSettings()
        {
            lock (_lock)
            {
                string settingsFile = GetSettingsFileNameAndPath();
                if (!File.Exists(settingsFile))
                {
                    return;
                }

                try
                {
                    _applicationSettings = JsonConvert.DeserializeObject<ApplicationSettingsModel>(File.ReadAllText(settingsFile)) ?? new ApplicationSettingsModel();
                }
                catch (Exception ex)
                {
                    Logger.LogString("SettingsRepository (" + MethodBase.GetCurrentMethod().Name + "): " + settingsFile + " could not be read. Exception occurred: " + ex.ToString());
                }
            }
        }

        public void ProcessApplicationSettings(Action<ApplicationSettingsModel> action)
        {
            lock (_lock)
            {
                action(_applicationSettings);
            }
        }

        /// <summary>
        /// Writes the settings file; a failure is logged, and the settings in memory stay as they
        /// are.
        /// </summary>
        public void SaveSettings()
        {
            lock (_lock)
            {
                try
                {
                    Directory.CreateDirectory(GlobalHelpers.SettingsAndResultsDirectoryOfReportingTool);
                    File.WriteAllText(GetSettingsFileNameAndPath(), JsonConvert.SerializeObject(_applicationSettings, Formatting.Indented));
                }
                catch (Exception ex)
                {
                    Logger.LogString("SettingsRepository (" + MethodBase.GetCurrentMethod().Name + "): Exception occurred: " + ex.ToString());
                }
            }
        }

        protected static string GetSettingsFileNameAndPath()
        {
            return Path.Combine(GlobalHelpers.SettingsAndResultsDirectoryOfReportingTool, GlobalConstants.APP_CONFIG_NAME);
        }
    }
}
