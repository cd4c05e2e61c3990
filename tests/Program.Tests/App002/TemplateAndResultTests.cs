/*
 * Covers the two readers that scan folders on disk. TemplateReadingService syncs the template
 * manifests under the reporting tool's Templates folder into the saved template list.
 * ResultReadingService builds past-run entries from the Result.json files under the sandbox's Runs
 * folder. The template test writes into the real tool directory, so it prefixes its folder names
 * with App002, filters its assertions to those names, and removes the folders in finally.
 */
using GarsaTec;
using GarsaTec.Application.Service;
using GarsaTec.Presentation.Model;
using Xunit;

namespace Program.Tests.App002
{
    [Collection("UnityAPIEnvironment")]
    public class TemplateAndResultTests
    {
        [Fact]
        public void TemplateManifestsAreSyncedIntoTheSettings()
        {
            using var sandbox = new AppSandbox();
            string templates = Path.Combine(GlobalHelpers.DirectoryOfReportingTool, "Templates");
            // Recorded before any folder is created, so cleanup deletes Templates only when this
            // test made it and leaves an existing folder in place.
            bool createdTemplates = !Directory.Exists(templates);
            string[] folders = { "App002Kept", "App002Changed", "App002New", "App002Broken", "App002Empty" };
            void Manifest(string folder, string json)
            {
                Directory.CreateDirectory(Path.Combine(templates, folder));
                File.WriteAllText(Path.Combine(templates, folder, "Manifest.json"), json);
            }
            try
            {
                Manifest("App002Kept", "{\"ReportName\":\"App002 Kept\",\"Version\":\"1\",\"Author\":\"New author\",\"ReportGeneratedNameAlias\":\"Kept\"}");
                Manifest("App002Changed", "{\"ReportName\":\"App002 Changed\",\"Version\":\"2\"}");
                Manifest("App002New", "{\"ReportName\":\"App002 New\",\"Version\":\"1\"}");
                Manifest("App002Broken", "{\"ReportName\":");
                Manifest("App002Empty", "");
                // Seeds the saved list with three entries: a lowercase name that matches
                // App002Kept, which shows names are compared without regard to case; an entry with
                // an older version than App002Changed; and one whose folder does not exist.
                AppSandbox.Settings(settings => settings.Reports.TemplateList = new List<TemplateModel>
                {
                    new TemplateModel { Enabled = true, ReportName = "app002 kept", Version = "1", Author = "Old author" },
                    new TemplateModel { Enabled = true, ReportName = "App002 Changed", Version = "1" },
                    new TemplateModel { Enabled = true, ReportName = "App002 Gone", Version = "1" },
                });

                // Constructing the service is enough to run the sync; the instance itself is not
                // used afterwards.
                new TemplateReadingService();

                ApplicationService.SettingsRepository = null;
                AppSandbox.Settings(settings =>
                {
                    var mine = settings.Reports.TemplateList.Where(t => t.ReportName.StartsWith("App002")).OrderBy(t => t.ReportName).ToList();
                    Assert.Equal(new[] { "App002 Changed", "App002 Kept", "App002 New" }, mine.Select(t => t.ReportName));
                    // Sorted by name, the entries are Changed, Kept and New. The changed and new
                    // ones come back disabled, and the kept one keeps its Enabled flag and takes
                    // the manifest's author and spelling. App002 Gone is removed, and the broken
                    // and empty manifests add nothing.
                    Assert.Equal(new[] { false, true, false }, mine.Select(t => t.Enabled));
                    Assert.Equal("2", mine[0].Version);
                    Assert.Equal("New author", mine[1].Author);
                    Assert.Equal("Kept", mine[1].GeneratedReportNameAlias);
                    Assert.Equal(Path.Combine(templates, "App002New"), mine[2].FolderPath);
                    Assert.True(mine[2].Size > 0);
                });
                Assert.Contains("JsonConvert.DeserializeObject failed", sandbox.Log);
                Assert.Contains("returned no manifest", sandbox.Log);
            }
            finally
            {
                foreach (string folder in folders)
                {
                    Directory.Delete(Path.Combine(templates, folder), true);
                }
                if (createdTemplates)
                {
                    Directory.Delete(templates);
                }
            }
        }

        [Fact]
        public void PastRunsAreReadFromTheirResultJson()
        {
            using var sandbox = new AppSandbox();
            void Run(string run, string json)
            {
                string output = Path.Combine(sandbox.SettingsFolder, "Runs", run, "Output");
                Directory.CreateDirectory(output);
                if (json != null)
                {
                    File.WriteAllText(Path.Combine(output, "Result.json"), json);
                }
            }
            // Five runs cover the cases: full data, a duration that is not a number, no Type and
            // no Duration, truncated JSON, and no Result.json at all. Only the first two are
            // expected back.
            Run("run1", "{\"Status\":\"Success\",\"Date\":\"2024-03-01T10:00:00\",\"Duration\":{\"TotalMilliseconds\":1500.5},\"Type\":\"ADHOC\"}");
            Run("run2", "{\"Status\":\"Failed\",\"Date\":\"2024-04-01T10:00:00\",\"Duration\":{\"TotalMilliseconds\":\"n/a\"},\"Type\":\"Recurring\"}");
            Run("run3", "{\"Status\":\"Success\",\"Date\":\"2024-05-01T10:00:00\"}");
            Run("run4", "{\"Status\":");
            Run("run5", null);

            var runs = new ResultReadingService().GetLastRunList().OrderBy(r => r.Date).ToList();

            Assert.Equal(new[] { "Success", "Failed" }, runs.Select(r => r.Status));
            Assert.Equal(new DateTime(2024, 3, 1, 10, 0, 0), runs[0].Date);
            Assert.Equal(TimeSpan.FromMilliseconds(1500.5), runs[0].ElapsedTime);
            Assert.Equal(TimeSpan.Zero, runs[1].ElapsedTime);
            // Type is mapped for display, so ADHOC reads as Ad Hoc, while Recurring passes through
            // unchanged.
            Assert.Equal(new[] { "Ad Hoc", "Recurring" }, runs.Select(r => r.Type));
            Assert.Equal(Path.Combine(sandbox.SettingsFolder, "Runs", "run1", "Output"), runs[0].OutputFolderPath);
        }
    }
}
