using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading.Tasks;
using GarsaTec.Application.Model;
using GarsaTec.Application.Service;
using GarsaTec.Client.SkyVersion;
using GarsaTec.Infrastructure;

namespace GarsaTec
{
    /// <summary>
    /// Helpers shared by the services and view models: the app's folders, its string resources,
    /// its version and the checks for the Office programs it uses. No WPF type appears here, so the
    /// services that use it also run without a UI.
    /// </summary>
    public static class GlobalHelpers
    {
        /// <summary>
        /// The app's string resources by key; the app sets it from its resources at start. A key
        /// it lacks reads as null.
        /// </summary>
        public static IDictionary AppResourceDictionary { get; set; }

        /// <summary>
        /// The app's own folder, which holds Templates and Main\Scripts.
        /// </summary>
        public static string DirectoryOfReportingTool
        {
            get { return AppContext.BaseDirectory; }
        }

        /// <summary>
        /// The per-user data folder (GarsaTec.json, Runs, Logs): GarsaTec under the local
        /// application data folder, e.g. %LOCALAPPDATA%\GarsaTec.
        /// </summary>
        public static string SettingsAndResultsDirectoryOfReportingTool
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), GlobalConstants.APP_CONFIG_BELNETIASUBFOLDER); }
        }

        /// <summary>
        /// True when the reports are to be mailed through Outlook (SMTP is off) and Outlook is not
        /// installed.
        /// </summary>
        public static bool ShowOutlookWarning()
        {
            bool isSMTPEnabled = false;
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                isSMTPEnabled = applicationSettings.EmailServer.IsSMTPEnabled;
            });

            return !isSMTPEnabled && !IsProgramRegistered("Outlook.Application");
        }

        public static bool IsExcelInstalled()
        {
            return IsProgramRegistered("Excel.Application");
        }

        /// <summary>
        /// An Office program is installed when its automation class is registered.
        /// </summary>
        private static bool IsProgramRegistered(string progId)
        {
            return Type.GetTypeFromProgID(progId) != null;
        }

        /// <summary>
        /// Get the file version of the app, e.g. "1.0.0.0".
        /// </summary>
        public static string GetAssemblyFileVersionString()
        {
            // First() throws if the assembly has no file version attribute.
            return Assembly.GetExecutingAssembly().GetCustomAttributes<AssemblyFileVersionAttribute>().First().Version.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts the secure string to plain string.
        /// </summary>
        public static string ConvertSecureToPlainString(SecureString secureString)
        {
            IntPtr ptr = System.IntPtr.Zero;
            if (secureString == null)
            {
                throw new ArgumentNullException("secureString");
            }

            try
            {
                ptr = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                return Marshal.PtrToStringUni(ptr);
            }
            finally
            {
                // Clears the unmanaged copy of the text before freeing it.
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }

        /// <summary>
        /// Asks the version service, at the addresses in the settings, whether a newer version of
        /// the app is out. Null when the app is up to date or when that cannot be found out.
        /// </summary>
        public static async Task<SkyVersionService.UpdateCheckResults> DetermineAppUptodateStatus()
        {
            string skyAuthBaseUri = null;
            string skyVersionBaseUri = null;
            string keycode = null;

            ApplicationService.SettingsRepository.ProcessApplicationSettings((ApplicationSettingsModel applicationSettings) =>
            {
                skyAuthBaseUri = applicationSettings.Overall.SkyAuthBaseUri;
                skyVersionBaseUri = applicationSettings.Overall.SkyVersionBaseUri;
                keycode = applicationSettings.Account.GSMKeycode;
            });

            try
            {
                return await new SkyVersionService(skyAuthBaseUri, skyVersionBaseUri, keycode).CheckForUpdateAsync(GetAssemblyFileVersionString()).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.LogString("GlobalHelpers (" + nameof(DetermineAppUptodateStatus) + "): Exception occurred: " + ex.ToString());
            }

            return null;
        }
    }
}
