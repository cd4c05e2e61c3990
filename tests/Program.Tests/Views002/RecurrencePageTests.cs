/*
 * Drives the Recurrence and Settings view models inside an AppSandbox and checks the task XML that
 * Probe reads back, along with the settings saved to GarsaTec.json. Each test first clears both
 * scheduled tasks through CleanScheduler, so a task left over from an earlier test cannot satisfy
 * an assertion. Setting ScheduledReportingDay registers or deletes the recurring task, while
 * setting only the time leaves it unregistered.
 */
using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;
using GarsaTec;
using GarsaTec.Application.Service;
using GarsaTec.Presentation.ViewModel.Pages;
using Program.Tests.App002;
using Xunit;

namespace Program.Tests.Views002
{
    /// <summary>
    /// The Recurrence page's schedule on the Task Scheduler stand-in, and the Settings page's
    /// re-registration of it.
    /// </summary>
    [Collection("UnityAPIEnvironment")]
    public class RecurrencePageTests
    {
        /// <summary>
        /// Returns the inner text of the first name element matched by the regex, or an empty
        /// string when nothing matches; an element written with attributes would not match.
        /// </summary>
        private static string Element(string xml, string name) => Regex.Match(xml, "<" + name + ">(.*?)</" + name + ">").Groups[1].Value;

        /// <summary>
        /// Deletes both the recurring and the ad hoc task, so any registration a test sees comes
        /// from its own actions.
        /// </summary>
        private static Probe CleanScheduler()
        {
            var probe = new Probe();
            probe.DeleteTask_Recurring();
            probe.DeleteTask_AdHoc();
            return probe;
        }

        /// <summary>
        /// The second case pairs the "the last day" choice, written as Last in the XML, with silent
        /// mode, which puts -WindowStyle Hidden before -Command.
        /// </summary>
        [Theory]
        [InlineData("15", "07:30 PM", "15", false)]
        [InlineData("the last day", "09:00 AM", "Last", true)]
        public void SavingAScheduleSavesItAndRegistersTheRecurringTask(string day, string time, string dayInXml, bool silent)
        {
            using var sandbox = new AppSandbox();
            Probe probe = CleanScheduler();
            AppSandbox.Settings(settings => settings.Settings.IsSilentModeEnabled = silent);
            DateTime before = DateTime.Now;

            var page = new RecurrencePageViewModel();
            page.ScheduledReportingTime = time;
            Assert.Null(probe.Xml(true)); // still manual runs
            page.ScheduledReportingDay = day;

            string xml = probe.Xml(true);
            Assert.Equal(dayInXml, Element(xml, "Day"));
            Assert.Equal(@"C:\Windows\System32\WindowsPowerShell\v1.0\powershell.exe", Element(xml, "Command"));
            Assert.Equal((silent ? "-WindowStyle Hidden " : "") + "-Command " + Path.Combine(".", "Main", "Scripts", "MainScript.ps1") + " -WriteToConsole:$true", Element(xml, "Arguments"));
            Assert.Equal(AppContext.BaseDirectory, Element(xml, "WorkingDirectory"));

            // The first run: the next such day and time.
            DateTime first = DateTimeOffset.Parse(Element(xml, "StartBoundary"), CultureInfo.InvariantCulture).LocalDateTime;
            Assert.Equal(DateTime.ParseExact(time, "hh:mm tt", CultureInfo.InvariantCulture).TimeOfDay, first.TimeOfDay);
            // The range runs from just before the save to one month and one day later, which
            // covers a day of the month that has already passed.
            Assert.InRange(first, before.AddSeconds(-1), before.AddMonths(1).AddDays(1));

            ApplicationService.SettingsRepository = null; // read back from GarsaTec.json
            AppSandbox.Settings(settings =>
            {
                Assert.Equal(day, settings.Recurrence.ScheduledReportingDay);
                Assert.Equal(time, settings.Recurrence.ScheduledReportingTime);
                Assert.Equal("first", settings.Recurrence.ReportingPeriod);
            });
        }

        [Fact]
        public void ManualRunsDeleteTheRecurringTaskAndRunNowRegistersTheAdHocTask()
        {
            using var sandbox = new AppSandbox();
            Probe probe = CleanScheduler();
            var page = new RecurrencePageViewModel { ScheduledReportingDay = "10" };
            Assert.NotNull(probe.GetTaskInfo_Recurring());

            page.ScheduledReportingDay = "Manual runs";
            Assert.Null(probe.GetTaskInfo_Recurring());

            DateTime before = DateTime.Now;
            page.RunNowCommand.Execute(null);
            string xml = probe.Xml(false);
            Assert.EndsWith(" -WriteToConsole:$true -AdHoc", Element(xml, "Arguments"));
            Assert.Equal(AppContext.BaseDirectory, Element(xml, "WorkingDirectory"));
            // The ad hoc task must start at least one second after the command ran and no later
            // than two seconds after this check.
            Assert.InRange(DateTimeOffset.Parse(Element(xml, "StartBoundary"), CultureInfo.InvariantCulture).LocalDateTime, before.AddSeconds(1), DateTime.Now.AddSeconds(2));
            Assert.False(page.IsErrorBannerTaskSchedulerAccessFailedVisible);
        }

        [Theory]
        [InlineData("the last day", "Last")]
        [InlineData("31", "31")]
        public void TheSettingsPageReRegistersTheChosenDay(string day, string dayInXml)
        {
            using var sandbox = new AppSandbox();
            Probe probe = CleanScheduler();
            IDictionary resources = GlobalHelpers.AppResourceDictionary;
            // The Settings page gets only the SettingPage_AppUptodate entry; the finally block
            // restores the saved dictionary because the property is static and shared.
            GlobalHelpers.AppResourceDictionary = new Hashtable { ["SettingPage_AppUptodate"] = "Version {0}" };
            try
            {
                new RecurrencePageViewModel { ScheduledReportingDay = day };

                // Turning silent mode on from the Settings page must re-register the recurring
                // task with the day chosen before, which the Day element and the hidden-window
                // arguments confirm.
                new SettingsPageViewModel().IsSilentModeEnabled = true;

                string xml = probe.Xml(true);
                Assert.Equal(dayInXml, Element(xml, "Day"));
                Assert.StartsWith("-WindowStyle Hidden -Command ", Element(xml, "Arguments"));
            }
            finally
            {
                GlobalHelpers.AppResourceDictionary = resources;
            }
        }
    }
}
