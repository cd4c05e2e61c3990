/*
 * Runs the reporting app's main PowerShell script as a separate dotnet pwsh process, then checks
 * the Result.json, workbooks and mail the run leaves behind. The settings it reads are written
 * with the app's own settings classes, a test server answers API calls from stored JSON, and an
 * SMTP listener collects the mail. The constructor points the sandbox at the server and stores the
 * site list that every test shares. MakeSettings has to write the account and sites before
 * RunMainScript starts the process. The last test drives the e-mail server page's view model
 * directly. Dispose releases the listener, the sandbox and the server.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using GarsaTec.Application.Model;
using GarsaTec.Application.Service;
using GarsaTec.Presentation.Model;
using GarsaTec.Presentation.ViewModel.Pages;
using Program.Tests.App002;
using Program.Tests.UnityAPIServer;
using Xunit;

namespace Program.Tests.Report008
{
    /// <summary>
    /// The report run: MainScript.ps1 started as the scheduled task starts it (another process, in
    /// the app's folder: here the test's output, which gets Main, Templates and the modules from
    /// GarsaTec.csproj), on settings made by the app's own code, against the stand-in; its
    /// Result.json read back by ResultReadingService. And the Email server page's test mail.
    /// </summary>
    [Collection("UnityAPIEnvironment")]
    public sealed class ReportRunTests : IDisposable
    {
        /// <summary>
        /// The GSM key code used in every stored API path and written into the account settings.
        /// </summary>
        private const string Gsm = "GSM-0001";
        private readonly TestServer _server = new TestServer();
        private readonly AppSandbox _sandbox = new AppSandbox();
        private readonly SmtpListener _smtp = new SmtpListener();

        public ReportRunTests()
        {
            _sandbox.UseServer(_server);
            // Three sites whose key codes match the settings' sites; the settings mark the third
            // as disabled.
            _server.Store($"api/console/gsm/{Gsm}/sites.json", "{\"TotalCount\":3,\"Sites\":[" +
                "{\"SiteId\":\"s-1\",\"SiteName\":\"Harbour Dental\",\"AccountKeyCode\":\"SAEX-0001\"}," +
                "{\"SiteId\":\"s-2\",\"SiteName\":\"Northside Bakery\",\"AccountKeyCode\":\"SAEX-0002\"}," +
                "{\"SiteId\":\"s-3\",\"SiteName\":\"Old Mill Studio\",\"AccountKeyCode\":\"SAEX-0003\"}]}");
        }

        public void Dispose()
        {
            _smtp.Dispose();
            _sandbox.Dispose();
            _server.Dispose();
        }

        /// <summary>The account, the sites (the third disabled) and the synced template, enabled.</summary>
        private void MakeSettings(string password, Action<ApplicationSettingsModel> more)
        {
            // The account uses the test server's credentials except for the password, which the
            // caller supplies so that a test can make sign-in fail.
            AppSandbox.Settings(settings =>
            {
                settings.Account.UserName = TestServer.UserName;
                settings.Account.PasswordEncrypted = AppSandbox.Encrypt(password);
                settings.Account.ClientId = TestServer.ClientId;
                settings.Account.ClientSecretEncrypted = AppSandbox.Encrypt(TestServer.ClientSecret);
                settings.Account.GSMKeycode = Gsm;
                settings.Sites.SiteList = new List<SiteModel>
                {
                    new SiteModel { Enabled = true, SiteName = "Harbour Dental", SiteKeycode = "SAEX-0001", IsEmailEnabled = true, CustomerEmails = "owner@harbour.test, it@harbour.test" },
                    new SiteModel { Enabled = true, SiteName = "Northside Bakery", SiteKeycode = "SAEX-0002", CustomerEmails = "" },
                    new SiteModel { Enabled = false, SiteName = "Old Mill Studio", SiteKeycode = "SAEX-0003" }
                };
                // The caller's changes run last inside the same callback, so they can override any
                // value set above.
                more(settings);
            });
            // Constructed only for its effect on the settings: the next line needs the template
            // list to contain the "Site Endpoints" report, and Single throws if it does not.
            new TemplateReadingService();
            AppSandbox.Settings(settings => settings.Reports.TemplateList.Single(t => t.ReportName == "Site Endpoints").Enabled = true);
            // Saved because the script runs in another process and can only see the settings that
            // were written out.
            ApplicationService.SettingsRepository.SaveSettings();
        }

        /// <summary>The SMTP listener as the e-mail server, signed in to as "mailer".</summary>
        private void UseSmtpListener(ApplicationSettingsModel settings)
        {
            settings.EmailServer.IsSMTPEnabled = true;
            settings.EmailServer.EmailServerName = "127.0.0.1";
            // The port is stored as text, the same way the settings hold it.
            settings.EmailServer.EmailServerPort = _smtp.Port.ToString();
            settings.EmailServer.FromEmailAddress = "reporter@msp.test";
            settings.EmailServer.EmailUserName = "mailer";
            settings.EmailServer.EmailUserPasswordEncrypted = AppSandbox.Encrypt("m@il-pw");
        }

        private static string RepoRoot([CallerFilePath] string file = "")
        {
            // CallerFilePath supplies this source file's path at compile time; three levels up
            // from the test's folder is the repository root.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "..", "..", ".."));
        }

        private static string Run(params string[] arguments)
        {
            // Both streams are redirected. Error is read asynchronously while output is read to
            // its end, so neither pipe fills up and stalls the child process.
            var start = new ProcessStartInfo("dotnet") { WorkingDirectory = RepoRoot(), RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (string argument in arguments)
            {
                start.ArgumentList.Add(argument);
            }
            using var process = Process.Start(start);
            var error = process.StandardError.ReadToEndAsync();
            string output = process.StandardOutput.ReadToEnd();
            // Fails the test if the process runs for more than three minutes.
            Assert.True(process.WaitForExit(180000));
            return output + error.Result;
        }

        /// <summary>As the task runs it (dotnet pwsh for powershell.exe, found from the repo's tool manifest).</summary>
        private static string RunMainScript(string arguments)
        {
            // Local tools are restored first, so that "dotnet pwsh" resolves from the repository's
            // tool manifest.
            Run("tool", "restore");
            // The working directory is the test output folder, so the script's relative paths find
            // Main and Templates there.
            return Run("pwsh", "-NoProfile", "-NonInteractive", "-WorkingDirectory", AppContext.BaseDirectory,
                "-Command", "./Main/Scripts/MainScript.ps1 " + arguments);
        }

        private static string Cell(string workbook, string sheetName, string reference)
        {
            using var document = SpreadsheetDocument.Open(workbook, false);
            var part = document.WorkbookPart;
            var sheet = part.Workbook.Descendants<Sheet>().Single(s => s.Name == sheetName);
            var cell = ((WorksheetPart)part.GetPartById(sheet.Id)).Worksheet.Descendants<Cell>().SingleOrDefault(c => c.CellReference == reference);
            // Returns null both for a missing cell and for a cell without a value, so callers can
            // assert that a row is absent.
            if (cell?.CellValue == null)
            {
                return null;
            }
            return cell.DataType?.Value == CellValues.SharedString
                ? part.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ElementAt(int.Parse(cell.CellValue.Text)).InnerText
                : cell.CellValue.Text;
        }

        [Fact]
        public void MainScriptFillsTheWorkbookPerEnabledSiteMailsItAndWritesAResultTheOverviewReads()
        {
            // Reported on the month's end ("last"): the month of the run.
            var thisMonth = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            // Site s-1's endpoints come in two pages of one endpoint each, so the script has to
            // page through them; site s-2 has no endpoints.
            _server.Store($"api/console/gsm/{Gsm}/sites/s-1/endpoints@pageNr=1.json", "{\"TotalAvailable\":2,\"PageNr\":1,\"PageSize\":1,\"Endpoints\":[" +
                "{\"HostName\":\"DESK-01\",\"GroupName\":\"Office\",\"FirstSeen\":\"" + thisMonth.ToString("s") + "\",\"InfectedNow\":2}]}");
            _server.Store($"api/console/gsm/{Gsm}/sites/s-1/endpoints@pageNr=2.json", "{\"TotalAvailable\":2,\"PageNr\":2,\"PageSize\":1,\"Endpoints\":[" +
                "{\"HostName\":\"LAPTOP-02\",\"GroupName\":\"Field\",\"FirstSeen\":\"2020-01-02T03:04:05\",\"InfectedNow\":1}]}");
            _server.Store($"api/console/gsm/{Gsm}/sites/s-2/endpoints.json", "{\"TotalAvailable\":0,\"PageNr\":1,\"PageSize\":50,\"Endpoints\":[]}");
            MakeSettings(TestServer.Password, settings =>
            {
                settings.Settings.HasKeycodeIncludeOptionEnabled = true;
                settings.Recurrence.ReportingPeriod = "last";
                settings.Emails.ToEmailRecipient = "reports@msp.test";
                settings.Emails.BCCEmailRecipients = "boss@msp.test";
                settings.Emails.EnableEmailingBCCList = true;
                settings.Emails.ShouldEmailBCCListOnNewSites = true;
                settings.Emails.EmailSubject = "Monthly report";
                UseSmtpListener(settings);
            });

            // The -AdHoc switch is what makes the result's Type "Ad Hoc", as the second
            // failing-run test shows with "Scheduled" when the switch is left out.
            string console = RunMainScript("-WriteToConsole:$true -AdHoc");

            var run = Assert.Single(new ResultReadingService().GetLastRunList());
            Assert.True(run.Status == "Success", console);
            Assert.Equal("Ad Hoc", run.Type);
            Assert.InRange(run.Date, DateTime.Now.AddMinutes(-5), DateTime.Now);
            Assert.True(run.ElapsedTime > TimeSpan.Zero);
            Assert.Contains("Report run finished: Success.", console);
            // The log sits one folder above the output folder; the run has to note that the
            // spreadsheet application is missing and still succeed.
            Assert.Contains("Excel is not installed", File.ReadAllText(Path.Combine(run.OutputFolderPath, "..", "Log.txt")));

            var workbooks = Directory.GetFiles(run.OutputFolderPath, "*.xlsx").Select(Path.GetFileName).OrderBy(f => f).ToArray();
            // Two workbooks: the disabled third site gets none, while the second site, with no
            // endpoints, still gets one.
            Assert.Equal(new[] { "Site Endpoints Report - Harbour Dental - SAEX-0001.xlsx", "Site Endpoints Report - Northside Bakery - SAEX-0002.xlsx" }, workbooks);
            string harbour = Path.Combine(run.OutputFolderPath, workbooks[0]);
            Assert.Equal(new[] { Gsm, "SAEX-0001", "Harbour Dental" }, new[] { "A3", "B3", "C3" }.Select(c => Cell(harbour, "Parameters", c)));
            // The period ends one second before the next month starts: the first day plus one
            // month minus one second is the month's last second.
            Assert.Equal(new[] { thisMonth.ToString("s"), thisMonth.AddMonths(1).AddSeconds(-1).ToString("s") }, new[] { "D3", "E3" }.Select(c => Cell(harbour, "Parameters", c)));
            Assert.Equal(thisMonth.ToString("MMMM yyyy", System.Globalization.CultureInfo.InvariantCulture), Cell(harbour, "Parameters", "F3"));
            // Host, group, new in period, infection code (2 active, 1 none): one row per endpoint of both pages.
            Assert.Equal(new[] { "DESK-01", "Office", "1", "2" }, new[] { "A3", "C3", "I3", "J3" }.Select(c => Cell(harbour, "Endpoints", c)));
            Assert.Equal(new[] { "LAPTOP-02", "Field", "0", "1" }, new[] { "A4", "C4", "I4", "J4" }.Select(c => Cell(harbour, "Endpoints", c)));
            Assert.Null(Cell(harbour, "Endpoints", "A5"));

            // The customers with the BCC list; the site without customers to the BCC list; everything to the recipient.
            var mails = _smtp.Mails.OrderBy(m => m.Recipients[0]).ToList();
            // Ordering by first recipient gives the BCC-only mail, then the customers' mail, then
            // the recipient's mail.
            Assert.Equal(3, mails.Count);
            Assert.All(mails, m => Assert.Equal(("mailer", "m@il-pw", "reporter@msp.test"), (m.User, m.Password, m.From)));
            Assert.Equal(new[] { "boss@msp.test" }, mails[0].Recipients);
            Assert.Equal(new[] { "owner@harbour.test", "it@harbour.test", "boss@msp.test" }, mails[1].Recipients);
            Assert.Equal(new[] { "reports@msp.test" }, mails[2].Recipients);
            Assert.Contains("Subject: Monthly report - Harbour Dental", mails[1].Data);
            // The BCC address travels only in the SMTP envelope and never appears in the message
            // text.
            Assert.DoesNotContain("boss@msp.test", mails[1].Data);
            // Counts attachment headers per mail: each site's mail carries its own workbook, and
            // the recipient's mail carries both.
            Assert.Equal(new[] { 1, 1, 2 }, mails.Select(m => m.Data.Split("Content-Disposition: attachment").Length - 1));
        }

        [Fact]
        public void ARunWhoseSignInFailsWritesAFailedResult()
        {
            // A wrong password makes sign-in fail; no other setting changes.
            MakeSettings("wrong password", settings => { });

            string console = RunMainScript("-WriteToConsole:$true");

            var run = Assert.Single(new ResultReadingService().GetLastRunList());
            Assert.Equal(("Failed", "Scheduled"), (run.Status, run.Type));
            Assert.Contains("Report run failed", console);
            // The output folder holds only the result and no workbook.
            Assert.Equal(new[] { "Result.json" }, Directory.GetFiles(run.OutputFolderPath).Select(Path.GetFileName));
            Assert.Empty(_smtp.Mails);
        }

        [Fact]
        public async Task TheEmailServerPagesTestMailReachesTheSmtpServer()
        {
            AppSandbox.Settings(settings =>
            {
                settings.Emails.ToEmailRecipient = "reports@msp.test";
                UseSmtpListener(settings);
            });
            var page = new EmailServerPageViewModel();
            page.OnShow();

            // Sends the test mail using the settings the page loaded in OnShow.
            await page.TestConnectionButtonPressed();

            var mail = Assert.Single(_smtp.Mails);
            Assert.Equal(("mailer", "m@il-pw", "reporter@msp.test"), (mail.User, mail.Password, mail.From));
            Assert.Equal(new[] { "reports@msp.test" }, mail.Recipients);
            Assert.Contains("Subject: Belnetia Universal Reporter Connection Test", mail.Data);
            // Off Windows the page's Set-ExecutionPolicy line also reports "not supported on this platform".
            Assert.Equal(OperatingSystem.IsWindows(), page.IsSuccessPromptVisible);
        }
    }
}
