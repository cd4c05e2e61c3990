using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using GarsaTec.Application.Model;
using GarsaTec.Application.Service;
using System.Windows.Input;
using GarsaTec.Client.SkyVersion;
using GarsaTec.Infrastructure;

namespace GarsaTec.Presentation.ViewModel.Pages
{
    public class SettingsPageViewModel : BaseNotifyPropertyChanged, IPageViewModel
    {
        private bool _alwaysGeneratePDFs = true;
        private bool _hasKeycodeIncludeOptionEnabled;

        private ICommand _openUpdatePageCommand;

        private bool _appIsUptodate = true;
        private bool _isSilentModeEnabled;
        private string _versionText;
        private bool _showWelcomePage;
        private string _appUpdateLink = "";

        private DateTime _lastUpdateCheckDone;
        private readonly object _lock = new object();
        private TaskSchedulingService _taskSchedulingService;


        public SettingsPageViewModel()
        {
            // Fields are filled directly rather than through the setters, so loading the settings
            // neither saves them again nor re-registers the scheduled task.
            GetConfiguration();
            // The up-to-date text is shown first. An online check that finds a newer version
            // replaces it later.
            Set_AppIsUptodate_Status();            
        }

        public string PageName => "Settings";

        public bool HasKeycodeIncludeOptionEnabled
        {
            get
            {
                return _hasKeycodeIncludeOptionEnabled;
            }
            set
            {
                _hasKeycodeIncludeOptionEnabled = value;

                // The value is saved to the settings file on every set, before listeners are
                // notified.
                HasKeycodeIncludeOptionEnabled_SaveSettings();
                OnPropertyChanged(nameof(HasKeycodeIncludeOptionEnabled));
            }
        }

        public bool AlwaysGeneratePDFs
        {
            get
            {
                return _alwaysGeneratePDFs;
            }
            set
            {
                _alwaysGeneratePDFs = value;

                AlwaysGeneratePDFs_SaveSettings();
                OnPropertyChanged(nameof(AlwaysGeneratePDFs));
            }
        }

        public bool AppIsUptodate
        {
            get
            {
                return _appIsUptodate;
            }
            set
            {
                _appIsUptodate = value;
                OnPropertyChanged(nameof(AppIsUptodate));
            }
        }

        public bool ShowWelcomePage
        {
            get
            {
                return _showWelcomePage;
            }
            set
            {
                _showWelcomePage = value;
                ShowWelcomePage_SaveSettings();
                OnPropertyChanged(nameof(ShowWelcomePage));
            }
        }
        
        public bool IsSilentModeEnabled
        {
            get
            {
                return _isSilentModeEnabled;
            }
            set
            {
                _isSilentModeEnabled = value;
                // The value must be saved before the re-registration. RegisterRecurringTask reads
                // the silent flag back from the settings repository, not from this field.
                IsSilentModeEnabled_SaveSettings();
                RegisterRecurringTask();
                OnPropertyChanged(nameof(IsSilentModeEnabled));
            }
        }

        public string VersionText
        {
            get => _versionText;
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                // Resource strings hold a literal backslash followed by n. That pair is turned
                // into a real line break here.
                _versionText = value.Replace("\\n", Environment.NewLine);
                OnPropertyChanged(nameof(VersionText));
            }
        }

        public string AppUpdateLink
        {
            get
            {
                return _appUpdateLink;
            }

            set
            {
                _appUpdateLink = value;
                OnPropertyChanged(nameof(AppUpdateLink));
            }
        }

        public TaskSchedulingService TaskSchedulingService
        {
            get
            {
                if (_taskSchedulingService == null)
                {
                    _taskSchedulingService = new TaskSchedulingService();
                }
                return _taskSchedulingService;
            }
            set => _taskSchedulingService = value;
        }

        public void OnShow()
        {
            RefreshData();
            // The check runs each time the page is shown, but is throttled to at most one start
            // per 60 seconds.
            TriggerTaskForUpdateCheck();
        }

        public void OnHide()
        {
        }

        #region Commands

        public ICommand OpenUpdatePageCommand
        {
            get
            {
                if (_openUpdatePageCommand == null)
                {
                    _openUpdatePageCommand = new RelayCommand(param => ExecuteOpenUpdatePageCommand(param), null);
                }

                return _openUpdatePageCommand;
            }
        }
        
        public static void ExecuteOpenUpdatePageCommand(object absoluteUri)
        {
            try
            {
                // The URL goes through the shell, which opens it in the default browser. A null
                // or non-string parameter ends up in the catch and is only logged.
                Process.Start(new ProcessStartInfo((string) absoluteUri) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Logger.LogString("SettingsPageViewModel: ExecuteOpenUpdatePageCommand failed. Reason: " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Toggle status on the Setting page to App is up to date.
        /// </summary>
        public void Set_AppIsUptodate_Status()
        {
            var appIsUptodate = (string)GlobalHelpers.AppResourceDictionary["SettingPage_AppUptodate"];
            // The resource string takes the installed file version as {0}.
            VersionText = string.Format(appIsUptodate, GlobalHelpers.GetAssemblyFileVersionString());
            
        }

        /// Toggle status on the Setting page to App is not up to date.
        public void Set_AppIsNotUptodate_Status(string appVersionAvailableOnline)
        {
            var appIsNotUptodate = (string) GlobalHelpers.AppResourceDictionary["SettingPage_AppNotUptodate"];
            // The resource string takes the installed version as {0} and the version available
            // online as {1}.
            VersionText = string.Format(appIsNotUptodate, GlobalHelpers.GetAssemblyFileVersionString(), appVersionAvailableOnline);
        }

        private void RefreshData()
        {
        }

        /// <summary>
        /// Get configuration with last values set via Setting page in the local settings file.
        /// </summary>
        protected void GetConfiguration()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                _alwaysGeneratePDFs = applicationSettings.Settings.AlwaysGeneratePDFs;
                _hasKeycodeIncludeOptionEnabled = applicationSettings.Settings.HasKeycodeIncludeOptionEnabled;
                _showWelcomePage = applicationSettings.Overall.ShowWelcomePage;
                _isSilentModeEnabled = applicationSettings.Settings.IsSilentModeEnabled;
            });
        }

        /// <summary>
        /// Save new value of HasKeycodeIncludeOptionEnabled flag to local settings file.
        /// </summary>
        protected void HasKeycodeIncludeOptionEnabled_SaveSettings()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                applicationSettings.Settings.HasKeycodeIncludeOptionEnabled = _hasKeycodeIncludeOptionEnabled;
            });

            ApplicationService.SettingsRepository.SaveSettings();
        }

        /// <summary>
        /// Save new value of AlwaysGeneratePDFs flag to local settings file.
        /// </summary>
        protected void AlwaysGeneratePDFs_SaveSettings()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                applicationSettings.Settings.AlwaysGeneratePDFs = _alwaysGeneratePDFs;
            });

            ApplicationService.SettingsRepository.SaveSettings();
        }

        /// <summary>
        /// Save new value of IsSilentModeEnabled flag to local settings file.
        /// </summary>
        protected void IsSilentModeEnabled_SaveSettings()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                applicationSettings.Settings.IsSilentModeEnabled = _isSilentModeEnabled;
            });

            ApplicationService.SettingsRepository.SaveSettings();
        }


        /// <summary>
        /// Invoke a task to check if the application is current or not. 
        /// Use lock as a sync object to to make sure that the task runs at least a minute before it runs next time
        /// It will avoid checking task run multiple times in the start.
        /// </summary>
        protected void TriggerTaskForUpdateCheck()
        {
            DateTime lastUpdateCheckDone;
            lock (_lock)
            {
                lastUpdateCheckDone = _lastUpdateCheckDone;
            }

            // _lastUpdateCheckDone starts at DateTime.MinValue, so the first call always runs. The
            // timestamp is recorded when the check starts, not when it finishes.
            if (DateTime.Now > lastUpdateCheckDone.AddSeconds(GlobalConstants.CHECK_APPVERSION_EVERY_X_SECONDS))
            {
                // The check runs on a thread-pool thread, so the properties set in
                // DetermineUptodateStatus raise their notifications from that thread.
                Task.Run(() => DetermineUptodateStatus());
                lock (_lock)
                {
                    _lastUpdateCheckDone = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// DetermineAppUptodateStatus method to check whether the app is the latest version or not. 
        /// </summary>
        protected async Task DetermineUptodateStatus()
        {
            SkyVersionService.UpdateCheckResults versionInfo = await GlobalHelpers.DetermineAppUptodateStatus().ConfigureAwait(true);
            // A null result is treated as up to date. This means no newer version reported, or no
            // information obtained.
            if (versionInfo == null)
            {
                AppIsUptodate = true;
            }
            else
            {                
                //A newer version is available, show it with its update link
                Set_AppIsNotUptodate_Status(versionInfo.Version);
                // VersionText is set before AppIsUptodate changes, so the text already names the
                // online version when the not-up-to-date state shows.
                AppIsUptodate = false;
                AppUpdateLink = versionInfo.Url;
            }
        }

        /// <summary>
        /// Save new value of ShowWelcomePage flag to local settings file.
        /// </summary>
        protected void ShowWelcomePage_SaveSettings()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                applicationSettings.Overall.ShowWelcomePage = _showWelcomePage;
            });

            ApplicationService.SettingsRepository.SaveSettings();
        }

        /// <summary>
        /// Registered the recurring reporting task.
        /// </summary>
        private bool RegisterRecurringTask()
        {
            try
            {
                TaskSchedulingService.TaskInformation taskInformation = TaskSchedulingService.GetTaskInfo_Recurring();
                if (taskInformation != null)
                {
                    // A running task is left alone, and the method returns without deleting or
                    // recreating it.
                    if (taskInformation.TaskState == TaskSchedulingService.TaskState.Running)
                    {
                        //running tasks are never edited because there is not guarantee they can be stopped
                        return true;
                    }

                    //The calculation of nextRunTime time in the Task is not very useful because:
                    // * If a task is modified the existing nextRunTime is not updated.
                    // * The nextRunTime is know on demand depending on the account privileges.
                    // * So, the delete & create is still the most reliable method.
                    TaskSchedulingService.DeleteTask_Recurring();

                    //Get reporting day/time
                    string scheduledReportingDay = null;
                    string scheduledReportingTime = null;
                    bool isFirstDayOfMonthReport = true;

                    ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
                    {
                        if (string.IsNullOrEmpty(applicationSettings.Recurrence.ScheduledReportingDay) == false)
                        {
                            scheduledReportingDay = applicationSettings.Recurrence.ScheduledReportingDay;
                        }
                        if (string.IsNullOrEmpty(applicationSettings.Recurrence.ScheduledReportingTime) == false)
                        {
                            scheduledReportingTime = applicationSettings.Recurrence.ScheduledReportingTime;
                        }
                        if (string.IsNullOrEmpty(applicationSettings.Recurrence.ReportingPeriod) == false)
                        {
                            isFirstDayOfMonthReport = (string.Compare(@"first", applicationSettings.Recurrence.ReportingPeriod, true) == 0);
                        }
                    });

                    //On the last day of the month sometimes the scheduled time may be in the past if today is the same day
                    //for next time use, roll over the run day to the next month
                    DateTime taskRunTime = CalculateScheduledReportRunOnDate(scheduledReportingDay, scheduledReportingTime);
                    // A missing day or time means no new task is registered, even though the old
                    // one was deleted above.
                    if (taskRunTime == default(DateTime))
                    {
                        return true;
                    }

                    //Register new
                    TaskSchedulingService.RegisterTask_Recurring(
                        TaskSchedulingService.StringToDayOfMonthEnum(scheduledReportingDay, "the last day"),
                        RecurrencePageViewModel.LAUNCH_APPLICATION_PATH,
                        RecurrencePageViewModel.GetApplicationParameters(false),
                        GlobalHelpers.DirectoryOfReportingTool,
                        taskRunTime);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged, including a bad day or time format. The method still
                // returns true.
                Logger.LogString("SettingsPageViewModel (" + MethodBase.GetCurrentMethod().Name + "): Exception occurred: " + ex.ToString());
            }

            return true;
        }

        /// <summary>
        /// Determines when the next run will be.
        /// If the scheduled time this month is already past, the run moves to the next month.
        /// </summary>
        /// <param name="scheduledReportingDay"></param>
        /// <param name="scheduledReportingTime"></param>
        internal static DateTime CalculateScheduledReportRunOnDate(string scheduledReportingDay, string scheduledReportingTime)
        {
            DateTime when;
            DateTime now = DateTime.Now;

            // Either setting being missing or empty returns default(DateTime), which the caller
            // treats as "do not schedule".
            if (string.IsNullOrEmpty(scheduledReportingDay) || string.IsNullOrEmpty(scheduledReportingTime))
            {
                return default(DateTime);
            }

            // Calculate the initial run day
            when = new DateTime(
                now.Year,
                now.Month,
                string.Compare("the last day", scheduledReportingDay, true) == 0 ? DateTime.DaysInMonth(now.Year, now.Month) : Math.Min(int.Parse(scheduledReportingDay), DateTime.DaysInMonth(now.Year, now.Month)));

            // Set the run time
            DateTime time = DateTime.ParseExact(scheduledReportingTime, "hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
            TimeSpan buildRunTime = time.TimeOfDay;
            when = when.Date + buildRunTime;

            //Make sure the run time is in the future i.e. if it is 12:05pm and we scheduled 12:00pm of this month then we end up with a time in the past
            if (when < now)
            {
                // AddMonths keeps the day but clamps it to the next month's length, so January 31
                // at a past time becomes February 28, or February 29 in a leap year.
                when = when.AddMonths(1);
            }

            return when;
        }
        
    }
}
