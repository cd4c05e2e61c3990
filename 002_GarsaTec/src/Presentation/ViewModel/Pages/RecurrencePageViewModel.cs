using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows.Input;
using GarsaTec.Application.Model;
using GarsaTec.Application.Service;
using GarsaTec.Infrastructure;

namespace GarsaTec.Presentation.ViewModel.Pages
{
    /// <summary>
    /// View model for the recurrence page. Each change of the reporting period, day or time is
    /// saved at once, and the recurring task is registered for the new schedule, or deleted for
    /// manual runs. While the page is shown the task state is polled every
    /// RECURRENCE_TIMER_INTERVAL.
    /// </summary>
    public class RecurrencePageViewModel : BaseNotifyPropertyChanged, IPageViewModel
    {
        #region Constants

        public const string DAY_MANUAL_RUNS = "Manual runs";
        public const string DAY_LAST = "the last day";

        /// <summary>
        /// The same command as the Settings page registers, so both pages leave one task definition.
        /// </summary>
        internal const string LAUNCH_APPLICATION_PATH = @"C:\Windows\System32\WindowsPowerShell\v1.0\powershell.exe";

        #endregion

        #region Fields

        private readonly object _lock = new object();
        private readonly Timer _taskStateTimer = new Timer(GlobalConstants.RECURRENCE_TIMER_INTERVAL);
        private TaskSchedulingService _taskSchedulingService;

        private string _reportingPeriod = "first";
        private string _scheduledReportingDay = DAY_MANUAL_RUNS;
        private string _scheduledReportingTime = "12:00 PM";

        private bool _isReportRunning;
        private bool _isErrorBannerTaskSchedulerAccessFailedVisible;
        private bool _isErrorBannerConnectionFailedVisible;
        private bool _isWarningBannerUserLoggedOutVisible;
        private ICommand _runNowCommand;

        #endregion

        #region Constructor

        public RecurrencePageViewModel()
        {
            // The fields are filled directly, so loading neither saves nor re-registers the task.
            LoadConfiguration();
            // Elapsed runs on a pool thread; the task scheduler calls are serialized by _lock.
            _taskStateTimer.Elapsed += (sender, e) => CheckTaskState();
        }

        #endregion

        #region Properties

        public string PageName => "Recurrence";

        /// <summary>
        /// The Settings page reads "first" as a report from the first day of the month.
        /// </summary>
        public List<string> ReportingPeriods { get; } = new List<string> { "first", "last" };

        public List<string> ScheduledReportingDays { get; } =
            new List<string> { DAY_MANUAL_RUNS, DAY_LAST }.Concat(Enumerable.Range(1, 31).Select(day => day.ToString(CultureInfo.InvariantCulture))).ToList();

        /// <summary>
        /// Every half hour of the day, in ApplicationSettingsModel_Recurrence.ReportTimeFormat.
        /// </summary>
        public List<string> ScheduledReportingTimes { get; } =
            Enumerable.Range(0, 48).Select(halfHour => DateTime.MinValue.AddMinutes(30 * halfHour).ToString(ApplicationSettingsModel_Recurrence.ReportTimeFormat, CultureInfo.InvariantCulture)).ToList();

        public string ReportingPeriod
        {
            get => _reportingPeriod;
            set
            {
                _reportingPeriod = value;
                OnPropertyChanged(nameof(ReportingPeriod));
                // The period is not part of the task definition; the report script reads it from
                // the settings.
                SaveConfiguration();
            }
        }

        public string ScheduledReportingDay
        {
            get => _scheduledReportingDay;
            set
            {
                _scheduledReportingDay = value;
                OnPropertyChanged(nameof(ScheduledReportingDay));
                SaveConfiguration();
                RegisterRecurringTask();
            }
        }

        public string ScheduledReportingTime
        {
            get => _scheduledReportingTime;
            set
            {
                _scheduledReportingTime = value;
                OnPropertyChanged(nameof(ScheduledReportingTime));
                SaveConfiguration();
                RegisterRecurringTask();
            }
        }

        public bool IsReportRunning
        {
            get => _isReportRunning;
            set
            {
                _isReportRunning = value;
                OnPropertyChanged(nameof(IsReportRunning));
            }
        }

        public bool IsErrorBannerTaskSchedulerAccessFailedVisible
        {
            get => _isErrorBannerTaskSchedulerAccessFailedVisible;
            set
            {
                _isErrorBannerTaskSchedulerAccessFailedVisible = value;
                OnPropertyChanged(nameof(IsErrorBannerTaskSchedulerAccessFailedVisible));
            }
        }

        public bool IsErrorBannerConnectionFailedVisible
        {
            get => _isErrorBannerConnectionFailedVisible;
            set
            {
                _isErrorBannerConnectionFailedVisible = value;
                OnPropertyChanged(nameof(IsErrorBannerConnectionFailedVisible));
            }
        }

        public bool IsWarningBannerUserLoggedOutVisible
        {
            get => _isWarningBannerUserLoggedOutVisible;
            set
            {
                _isWarningBannerUserLoggedOutVisible = value;
                OnPropertyChanged(nameof(IsWarningBannerUserLoggedOutVisible));
            }
        }

        public TaskSchedulingService TaskSchedulingService
        {
            get
            {
                // Created lazily on first use; a value set through the setter replaces it.
                if (_taskSchedulingService == null)
                {
                    _taskSchedulingService = new TaskSchedulingService();
                }

                return _taskSchedulingService;
            }
            set => _taskSchedulingService = value;
        }

        public ICommand RunNowCommand
        {
            get
            {
                if (_runNowCommand == null)
                {
                    _runNowCommand = new RelayCommand(param => RunNow());
                }

                return _runNowCommand;
            }
        }

        #endregion

        #region Methods

        public void OnShow()
        {
            IsErrorBannerTaskSchedulerAccessFailedVisible = false;
            CheckTaskState();
            CheckIfUnityApiClientIsConnected();
            _taskStateTimer.Start();
        }

        public void OnHide()
        {
            _taskStateTimer.Stop();
        }

        private void LoadConfiguration()
        {
            // Empty settings keep the defaults: manual runs at 12:00 PM.
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                if (!string.IsNullOrEmpty(applicationSettings.Recurrence.ReportingPeriod))
                {
                    _reportingPeriod = applicationSettings.Recurrence.ReportingPeriod;
                }
                if (!string.IsNullOrEmpty(applicationSettings.Recurrence.ScheduledReportingDay))
                {
                    _scheduledReportingDay = applicationSettings.Recurrence.ScheduledReportingDay;
                }
                if (!string.IsNullOrEmpty(applicationSettings.Recurrence.ScheduledReportingTime))
                {
                    _scheduledReportingTime = applicationSettings.Recurrence.ScheduledReportingTime;
                }
            });
        }

        private void SaveConfiguration()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                applicationSettings.Recurrence.ReportingPeriod = _reportingPeriod;
                applicationSettings.Recurrence.ScheduledReportingDay = _scheduledReportingDay;
                applicationSettings.Recurrence.ScheduledReportingTime = _scheduledReportingTime;
            });

            ApplicationService.SettingsRepository.SaveSettings();
        }

        /// <summary>
        /// The report script, started from the tool's folder; hidden in silent mode, as the
        /// Settings page registers it. An ad-hoc run tells the script so with -AdHoc.
        /// </summary>
        internal static string GetApplicationParameters(bool adHoc)
        {
            // The script path is relative, so it resolves against the working directory set to
            // the tool's folder.
            string applicationParameters = @"-Command " + Path.Combine(".", "Main", "Scripts", "MainScript.ps1") + " -WriteToConsole:$true" + (adHoc ? " -AdHoc" : "");

            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                if (applicationSettings.Settings.IsSilentModeEnabled)
                {
                    // The option is prepended because PowerShell treats everything after -Command
                    // as part of the command. Placed after it, the option would be read as script
                    // text.
                    applicationParameters = "-WindowStyle Hidden " + applicationParameters;
                }
            });

            return applicationParameters;
        }

        /// <summary>
        /// Deletes the recurring task and registers it anew for the current schedule; for manual
        /// runs it stays deleted. A running task is left alone.
        /// </summary>
        private void RegisterRecurringTask()
        {
            try
            {
                lock (_lock)
                {
                    TaskSchedulingService.TaskInformation taskInformation = TaskSchedulingService.GetTaskInfo_Recurring();
                    //running tasks are never edited because there is not guarantee they can be stopped
                    if (taskInformation != null && taskInformation.TaskState == TaskSchedulingService.TaskState.Running)
                    {
                        return;
                    }

                    TaskSchedulingService.DeleteTask_Recurring();

                    if (string.Compare(DAY_MANUAL_RUNS, _scheduledReportingDay, true) == 0)
                    {
                        return;
                    }

                    // The trigger takes the chosen day (DAY_LAST for "the last day"); the start
                    // boundary is only the first run, which may fall on a shorter month's last day.
                    TaskSchedulingService.RegisterTask_Recurring(
                        TaskSchedulingService.StringToDayOfMonthEnum(_scheduledReportingDay, DAY_LAST),
                        LAUNCH_APPLICATION_PATH,
                        GetApplicationParameters(false),
                        GlobalHelpers.DirectoryOfReportingTool,
                        SettingsPageViewModel.CalculateScheduledReportRunOnDate(_scheduledReportingDay, _scheduledReportingTime));
                }
            }
            catch (Exception ex)
            {
                IsErrorBannerTaskSchedulerAccessFailedVisible = true;
                Logger.LogString("RecurrencePageViewModel (" + MethodBase.GetCurrentMethod().Name + "): Exception occurred: " + ex.ToString());
            }
        }

        /// <summary>
        /// Registers the ad-hoc task to start REGISTER_TASK_TO_RUN_AFTER_X_SECONDS from now; the
        /// application service deletes it once it has run.
        /// </summary>
        private void RunNow()
        {
            try
            {
                lock (_lock)
                {
                    TaskSchedulingService.RegisterTask_AdHoc(
                        LAUNCH_APPLICATION_PATH,
                        GetApplicationParameters(true),
                        GlobalHelpers.DirectoryOfReportingTool,
                        DateTime.Now.AddSeconds(GlobalConstants.REGISTER_TASK_TO_RUN_AFTER_X_SECONDS));
                }
            }
            catch (Exception ex)
            {
                IsErrorBannerTaskSchedulerAccessFailedVisible = true;
                Logger.LogString("RecurrencePageViewModel (" + MethodBase.GetCurrentMethod().Name + "): Exception occurred: " + ex.ToString());
            }
        }

        /// <summary>
        /// A report runs while the recurring or the ad-hoc task is running.
        /// </summary>
        private void CheckTaskState()
        {
            try
            {
                lock (_lock)
                {
                    TaskSchedulingService.TaskInformation taskInfoRecurring = TaskSchedulingService.GetTaskInfo_Recurring();
                    TaskSchedulingService.TaskInformation taskInfoAdHoc = TaskSchedulingService.GetTaskInfo_AdHoc();

                    IsReportRunning = (taskInfoRecurring != null && taskInfoRecurring.TaskState == TaskSchedulingService.TaskState.Running) ||
                        (taskInfoAdHoc != null && taskInfoAdHoc.TaskState == TaskSchedulingService.TaskState.Running);
                }
            }
            catch (Exception ex)
            {
                IsErrorBannerTaskSchedulerAccessFailedVisible = true;
                Logger.LogString("RecurrencePageViewModel (" + MethodBase.GetCurrentMethod().Name + "): Exception occurred: " + ex.ToString());
            }
        }

        /// <summary>
        /// Same banners as the Overview page: the report script needs a working sign-in.
        /// </summary>
        private async void CheckIfUnityApiClientIsConnected()
        {
            switch (await ApplicationService.UnityAPIService.IsUnityApiSdkClientConnected().ConfigureAwait(true))
            {
                case UnityAPIService.UnitySDKConnectionState.ConnectionFailed:
                    IsErrorBannerConnectionFailedVisible = true;
                    IsWarningBannerUserLoggedOutVisible = false;
                    break;
                case UnityAPIService.UnitySDKConnectionState.MissingCredentials:
                    IsErrorBannerConnectionFailedVisible = false;
                    IsWarningBannerUserLoggedOutVisible = true;
                    break;
                default:
                    IsErrorBannerConnectionFailedVisible = false;
                    IsWarningBannerUserLoggedOutVisible = false;
                    break;
            }
        }

        #endregion
    }
}
