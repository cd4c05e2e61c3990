/*
 * Checks the settings round trip inside a sandbox. Values changed in a ProcessApplicationSettings
 * callback, including a nested call on the same thread, are saved to the JSON file in the sandbox
 * folder, with the password stored only in encrypted form. They are then read back after the
 * cached repository is dropped. The second test supplies a truncated JSON file and a text that
 * cannot be decrypted, and expects the defaults, an empty password and log entries rather than an
 * exception.
 */
using GarsaTec;
using GarsaTec.Application.Model;
using GarsaTec.Application.Service;
using Xunit;

namespace Program.Tests.App002
{
    [Collection("UnityAPIEnvironment")]
    public class SettingsTests
    {
        [Fact]
        public void SettingsAreSavedToGarsaTecJsonAndLoadedBackWithTheSecretsEncrypted()
        {
            using var sandbox = new AppSandbox();
            AppSandbox.Settings(settings =>
            {
                settings.Account.UserName = "user@example.test";
                settings.Account.PasswordEncrypted = AppSandbox.Encrypt("pa55-word");
                // Re-entered from inside a callback on the same thread, as MainWindowViewModel does.
                ApplicationService.SettingsRepository.ProcessApplicationSettings(inner => inner.Overall.WindowWidth = 1000);
                ApplicationService.SettingsRepository.SaveSettings();
            });

            string json = File.ReadAllText(Path.Combine(GlobalHelpers.SettingsAndResultsDirectoryOfReportingTool, "GarsaTec.json"));
            // Confirms that the app's settings directory was resolved under the redirected
            // XDG_DATA_HOME, so the file read above belongs to the sandbox and not to the real
            // user profile.
            Assert.StartsWith(sandbox.SettingsFolder, GlobalHelpers.SettingsAndResultsDirectoryOfReportingTool);
            Assert.Contains("\"PasswordEncrypted\": \"", json);
            Assert.Contains("\"WindowWidth\": 1000", json);
            Assert.DoesNotContain("pa55-word", json);

            // Dropping the repository makes the second Settings call load from disk instead of
            // handing back the in-memory values that were just set.
            ApplicationService.SettingsRepository = null;
            AppSandbox.Settings(settings =>
            {
                Assert.Equal("user@example.test", settings.Account.UserName);
                Assert.Equal(1000, settings.Overall.WindowWidth);
                Assert.Equal("pa55-word", GlobalHelpers.ConvertSecureToPlainString(ApplicationSettingsModel_Account.DecryptPassword(settings.Account.PasswordEncrypted)));
            });
        }

        [Fact]
        public void AnUnreadableSettingsFileOrSecretIsLoggedAndLeavesTheDefaults()
        {
            using var sandbox = new AppSandbox();
            Directory.CreateDirectory(sandbox.SettingsFolder);
            File.WriteAllText(Path.Combine(sandbox.SettingsFolder, "GarsaTec.json"), "{ \"Overall\": { \"WindowWidth\": ");

            AppSandbox.Settings(settings => Assert.Equal(945, settings.Overall.WindowWidth));
            Assert.Contains("GarsaTec.json could not be read", sandbox.Log);

            Assert.Equal(0, ApplicationSettingsModel_Account.DecryptPassword("not an encrypted text").Length);
            Assert.Contains("Password could not be decrypted", sandbox.Log);
        }
    }
}
