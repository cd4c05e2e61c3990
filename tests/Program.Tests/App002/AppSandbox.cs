/*
 * Gives each test its own empty settings location and a way to aim the SDK client at a TestServer,
 * and undoes both on Dispose. The constructor redirects XDG_DATA_HOME to a new temp folder and
 * clears ApplicationService.SettingsRepository, so settings used after it come from that folder
 * and not from an earlier test. Set records each variable's value from before the sandbox changed
 * it, and Dispose writes those back. Tests create it with using, so the restore and the folder
 * deletion also run when an assertion fails.
 */
using System.Security;
using GarsaTec.Application.Model;
using GarsaTec.Application.Service;
using Program.Tests.UnityAPIServer;

namespace Program.Tests.App002
{
    /// <summary>
    /// Points the app's settings folder (the local application data folder, i.e. XDG_DATA_HOME
    /// here) at a fresh temp folder and drops the loaded settings; UseServer points the app's SDK
    /// client at a stand-in. Dispose puts the variables back and deletes the folder.
    /// </summary>
    internal sealed class AppSandbox : IDisposable
    {
        private readonly Dictionary<string, string> _saved = new Dictionary<string, string>();

        public AppSandbox()
        {
            DataHome = Path.Combine(Path.GetTempPath(), "app002-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataHome);
            Set("XDG_DATA_HOME", DataHome);
            ApplicationService.SettingsRepository = null;
        }

        public string DataHome { get; }
        public string SettingsFolder => Path.Combine(DataHome, "GarsaTec");
        public string Log
        {
            get
            {
                string log = Path.Combine(SettingsFolder, "Logs", "GarsaTec.log");
                return File.Exists(log) ? File.ReadAllText(log) : "";
            }
        }

        public void UseServer(TestServer server)
        {
            Set("UNITYAPI_AUTH_SERVER_BASE_URI", server.AuthBaseUri);
            Set("UNITYAPI_API_SERVER_BASE_URI", server.ApiBaseUri);
        }

        public static void Settings(Action<ApplicationSettingsModel> action)
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(action);
        }

        public static string Encrypt(string text)
        {
            var secure = new SecureString();
            foreach (char c in text)
            {
                secure.AppendChar(c);
            }
            return ApplicationSettingsModel_Account.EncryptPassword(secure);
        }

        private void Set(string name, string value)
        {
            // TryAdd keeps only the value seen before the first Set of a name, so setting a name
            // twice, for example by calling UseServer again, still restores the value from before
            // the sandbox. A variable that was unset is saved as null, and Dispose unsets it
            // again.
            _saved.TryAdd(name, Environment.GetEnvironmentVariable(name));
            Environment.SetEnvironmentVariable(name, value);
        }

        public void Dispose()
        {
            foreach (var saved in _saved)
            {
                Environment.SetEnvironmentVariable(saved.Key, saved.Value);
            }
            ApplicationService.SettingsRepository = null;
            Directory.Delete(DataHome, true);
        }
    }
}
