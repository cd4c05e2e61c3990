/*
 * Drives the overview page. It loads report settings and the list of last runs, fills the sortable
 * grid, and works out the next scheduled report date. It also shows or hides banners for running
 * tasks, upcoming runs, missing Excel or Outlook, connection state and available updates.
 * Construction subscribes to task status changes and starts an update check in the background.
 * Each OnShow runs a fixed sequence: refresh output, load configuration, refresh the grid, compute
 * the next run date, check running tasks, possibly show the next-run banner, then check the
 * connection. Command handlers change banner and dialog flags, and cancelling stops or removes
 * scheduled tasks through the task scheduling service.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using GarsaTec.Application.Model;
using GarsaTec.Application.Service;
using GarsaTec.Client.SkyVersion;
using GarsaTec.Infrastructure;
using GarsaTec.Presentation.Model;

namespace GarsaTec.Presentation.ViewModel.Pages
{
    internal class OverviewPageViewModel : BaseNotifyPropertyChanged, IPageViewModel
    {
        /// <summary>
        /// Created once here and replaced only through its setter, so the grid's sort state
        /// persists across OnShow calls.
        /// </summary>
        private OverviewDataGridViewModel _overviewDatagridViewModel = new OverviewDataGridViewModel();
        private List<LastRunModel> _lastRuns = new List<LastRunModel>();

        private TaskSchedulingService _taskSchedulingService;

        private bool _isTaskRunning;
        /// <summary>
        /// Set when the user closes the running-report banner. While it is set, task status events
        /// leave IsTaskRunning alone; each OnShow clears it.
        /// </summary>
        private bool _isTaskRunningBannerManuallyClosed;
        private bool _isNextRunBannerVisible;
        /// <summary>
        /// When true, the next OnShow re-evaluates the next-run banner and then clears the flag. It
        /// is set again whenever the computed run date changes or manual runs are configured.
        /// </summary>
        private bool _checkScheduledRunDate = true;
        private bool _isErrorBannerConnectionFailedVisible;
        private bool _isWarningBannerExcelMissingVisible;
        private bool _isWarningBannerOutlookMissingVisible;
        /// <summary>
        /// Starts true, so the update banner stays hidden until the background check reports an
        /// update.
        /// </summary>
        private bool _isAppUptodate = true;
        private bool _isCancelDialogVisible;
        /// <summary>
        /// Starts true, so the logged-out warning shows until the first connection check completes.
        /// </summary>
        public bool _isWarningBannerUserLoggedOutVisible = true;
        private ICommand _cancelButtonCommand;
        private ICommand _closeNextRunBannerCommand;
        private ICommand _closeReportRunningBannerCommand;
        private ICommand _closeUpdateAppBannerCommand;
        private ICommand _openUpdatePageCommand;
        private ICommand _cancelScriptCommand;
        private ICommand _closeDialogCommand;
        /// <summary>
        /// Used when the settings leave day or time empty. The time must match "hh:mm tt" for the
        /// date calculation to parse it.
        /// </summary>
        private string _scheduledReportTime = "12:00 PM";
        private string _scheduledReportDay = "Manual runs";
        private string _appUpdateLink = "";
        /// <summary>
        /// Starts one millisecond in the past, so the due-in-5-days check returns false until a
        /// real run date is computed.
        /// </summary>
        DateTime _runOnDate = DateTime.Now.AddMilliseconds(-1);

        /// <summary>
        /// Subscribes to task status changes and starts the update check without waiting for it to
        /// finish.
        /// </summary>
        public OverviewPageViewModel()
        {
            ApplicationService.TaskStatusChanged += OnTaskStatusChange;
            CheckIfAppIsUptodate();
        }

        //IPageViewModel
        public string PageName => "Overview";

        /// <summary>
        /// Order matters. LoadConfiguration fills _lastRuns and the schedule before RefreshData and
        /// CalculateNextScheduledRunOnDate read them, and the run date is computed before the 5-day
        /// banner check reads it.
        /// </summary>
        public void OnShow()
        {
            // Reopening the page lets status events update the running banner again after a manual
            // close.
            _isTaskRunningBannerManuallyClosed = false;
            IsErrorBannerConnectionFailedVisible = false;
            ApplicationService.OutputService.Refresh();
            LoadConfiguration();
            RefreshData();
            CalculateNextScheduledRunOnDate();
            // CheckIfTaskIsRunning also hides the next-run banner when the recurring task is
            // running.
            IsTaskRunning = CheckIfTaskIsRunning();
            if (!IsTaskRunning)
            {
                IsCancelDialogVisible = false;
            }
            // Evaluated only when the run date changed or manual runs are set, so a banner the
            // user closed stays closed until the date moves.
            if (_checkScheduledRunDate)
            {
                IsNextRunBannerVisible = CheckIfScheduledRunIsDueIn5Days();
                _checkScheduledRunDate = false;
            }
            // This call is async void, so the connection banners update when the check finishes,
            // after OnShow has already returned.
            CheckIfUnityApiClientIsConnected();
        }

        public void OnHide()
        {
        }

        //Public
        public string NextScheduledReportText =>
            string.Format((string) GlobalHelpers.AppResourceDictionary["OverviewPage_NextScheduledReport_BannerText"],
                _runOnDate.ToString("dddd, dd MMMM yyyy hh:mm tt"));

        public string AppUpdateLink
        {
            get => _appUpdateLink;
            set
            {
                _appUpdateLink = value;
                OnPropertyChanged("AppUpdateLink");
            }
        }

        /// <summary>
        /// True until the first RefreshData, which applies the newest-first default once. Later
        /// refreshes keep the column the user chose.
        /// </summary>
        public bool IsInitialRefresh { get; set; } = true;

        /// <summary>
        /// Null assignments are ignored, so the page always has a grid model.
        /// </summary>
        public OverviewDataGridViewModel OverviewDatagridViewModel
        {
            get => _overviewDatagridViewModel;
            set
            {
                if (value == null)
                    return;
                _overviewDatagridViewModel = value;
                OnPropertyChanged("OverviewDatagridViewModel");
            }
        }

        /// <summary>
        /// Creates a service on first read if none was assigned.
        /// </summary>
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

        public bool IsTaskRunning
        {
            get => _isTaskRunning;
            set
            {
                _isTaskRunning = value;
                OnPropertyChanged("IsTaskRunning");
            }
        }

        public bool IsNextRunBannerVisible
        {
            get => _isNextRunBannerVisible;
            set
            {
                _isNextRunBannerVisible = value;
                OnPropertyChanged("IsNextRunBannerVisible");
            }
        }

        public bool IsErrorBannerConnectionFailedVisible
        {
            get => _isErrorBannerConnectionFailedVisible;
            set
            {
                _isErrorBannerConnectionFailedVisible = value;
                OnPropertyChanged("IsErrorBannerConnectionFailedVisible");
            }
        }

        public bool IsWarningBannerExcelMissingVisible
        {
            get => _isWarningBannerExcelMissingVisible;
            set
            {
                _isWarningBannerExcelMissingVisible = value;
                OnPropertyChanged("IsWarningBannerExcelMissingVisible");
            }
        }

        public bool IsWarningBannerOutlookMissingVisible
        {
            get => _isWarningBannerOutlookMissingVisible;
            set
            {
                _isWarningBannerOutlookMissingVisible = value;
                OnPropertyChanged("IsWarningBannerOutlookMissingVisible");
            }
        }

        public bool IsWarningBannerUserLoggedOutVisible
        {
            get => _isWarningBannerUserLoggedOutVisible;
            set
            {
                _isWarningBannerUserLoggedOutVisible = value;
                OnPropertyChanged("IsWarningBannerUserLoggedOutVisible");
            }
        }

        public bool IsAppUptodate
        {
            get => _isAppUptodate;
            set
            {
                _isAppUptodate = value;
                OnPropertyChanged("IsAppUptodate");
            }
        }

        public bool IsCancelDialogVisible
        {
            get => _isCancelDialogVisible;
            set
            {
                _isCancelDialogVisible = value;
                OnPropertyChanged("IsCancelDialogVisible");
            }
        }

        //ICommands

        public ICommand CancelButtonCommand
        {
            // Each command here is built once on first read and reused; this one opens the cancel
            // confirmation dialog.
            get
            {
                if (_cancelButtonCommand == null)
                {
                    _cancelButtonCommand = new RelayCommand(param => CancelButtonPressed());
                }

                return _cancelButtonCommand;
            }
        }

        public ICommand CloseNextRunBannerCommand
        {
            get
            {
                if (_closeNextRunBannerCommand == null)
                {
                    _closeNextRunBannerCommand = new RelayCommand(param => CloseNextRunBannerButton());
                }

                return _closeNextRunBannerCommand;
            }
        }

        public ICommand CloseUpdateAppBannerCommand
        {
            get
            {
                if (_closeUpdateAppBannerCommand == null)
                {
                    _closeUpdateAppBannerCommand = new RelayCommand(param => CloseUpdateAppBannerButton());
                }

                return _closeUpdateAppBannerCommand;
            }
        }

        public ICommand CloseReportRunningBannerCommand
        {
            get
            {
                if (_closeReportRunningBannerCommand == null)
                {
                    _closeReportRunningBannerCommand = new RelayCommand(param => CloseReportRunningBannerButton());
                }

                return _closeReportRunningBannerCommand;
            }
        }

        public ICommand OpenUpdatePageCommand
        {
            get
            {
                if (_openUpdatePageCommand == null)
                {
                    // Passes the command parameter through; OpenUpdatePage casts it to a string
                    // URI.
                    _openUpdatePageCommand = new RelayCommand(param => OpenUpdatePage(param));
                }

                return _openUpdatePageCommand;
            }
        }

        public ICommand CancelScriptCommand
        {
            get
            {
                if (_cancelScriptCommand == null)
                {
                    _cancelScriptCommand = new RelayCommand(param => CancelScriptButtonPressed());
                }

                return _cancelScriptCommand;
            }
        }

        public ICommand CloseDialogCommand
        {
            get
            {
                if (_closeDialogCommand == null)
                {
                    _closeDialogCommand = new RelayCommand(param => CloseDialogButtonPressed());
                }

                return _closeDialogCommand;
            }
        }

        //Private        
        private void RefreshData()
        {
            // The Excel warning shows when Excel is not installed, while the Outlook warning
            // follows the helper's result directly.
            IsWarningBannerExcelMissingVisible = !GlobalHelpers.IsExcelInstalled();
            IsWarningBannerOutlookMissingVisible = GlobalHelpers.ShowOutlookWarning();

            // Empties the grid's list before handing it the reloaded runs.
            _overviewDatagridViewModel.FullItemList.Clear();
            _overviewDatagridViewModel.RefreshData(_lastRuns);

            // On the first refresh the sort is reset to date descending. Sort() then reapplies the
            // active column, which on later refreshes is whatever column and direction the user
            // last chose.
            if (IsInitialRefresh)
            {
                _overviewDatagridViewModel.SetDefaultSortOrder();
            }

            _overviewDatagridViewModel.Sort();
            IsInitialRefresh = false;
        }

        private void LoadConfiguration()
        {
            // Only non-empty values replace the stored day and time; otherwise the earlier or
            // default values remain.
            ApplicationService.SettingsRepository.ProcessApplicationSettings(delegate (ApplicationSettingsModel applicationSettings)
            {
                if (!string.IsNullOrEmpty(applicationSettings.Recurrence.ScheduledReportingDay))
                {
                    _scheduledReportDay = applicationSettings.Recurrence.ScheduledReportingDay;
                }
                if (!string.IsNullOrEmpty(applicationSettings.Recurrence.ScheduledReportingTime))
                {
                    _scheduledReportTime = applicationSettings.Recurrence.ScheduledReportingTime;
                }
            });

            // The run list is replaced on every load and ordered newest first before it reaches
            // the grid.
            _lastRuns = ApplicationService.OutputService.GetLastRunList();

            if (_lastRuns.Count > 0)
            {
                _lastRuns = _lastRuns
                    .OrderByDescending(model => model.Date)
                    .ToList();
            }
        }

        /// <summary>
        /// This handler is async void. ConfigureAwait(true) resumes on the captured synchronization
        /// context, so the property changes are raised there.
        /// </summary>
        private async void OnTaskStatusChange(object source, EventArgs args)
        {
            if (!_isTaskRunningBannerManuallyClosed) //only update IsTaskRunning if CloseReportRunning banner wasn't manually closed by user
            {
                // Waits two seconds before reading the task state again.
                await Task.Delay(TimeSpan.FromSeconds(2)).ConfigureAwait(true);
                IsTaskRunning = CheckIfTaskIsRunning();
                if (!IsTaskRunning)
                {
                    IsCancelDialogVisible = false;
                }
            }
        }

        /// <summary>
        /// Checks the recurring task first, then the ad hoc task, and returns true if either is in
        /// the Running state. A failed query is logged and counts as not running.
        /// </summary>
        private bool CheckIfTaskIsRunning()
        {
            TaskSchedulingService.TaskInformation taskInfoNextRun;
            try
            {
                taskInfoNextRun = TaskSchedulingService.GetTaskInfo_Recurring();
            }
            catch (Exception ex)
            {
                taskInfoNextRun = null;
                Logger.LogString(
                    $"{nameof(OverviewPageViewModel)} ({MethodBase.GetCurrentMethod().Name}): Exception occurred: {ex}");
            }

            if (taskInfoNextRun != null &&
                taskInfoNextRun.TaskState ==
                TaskSchedulingService.TaskState.Running)
            {
                // A running recurring task also hides the next-run banner.
                IsNextRunBannerVisible = false;
                return true;
            }

            TaskSchedulingService.TaskInformation taskInfoAdHoc;
            try
            {
                taskInfoAdHoc = TaskSchedulingService.GetTaskInfo_AdHoc();
            }
            catch (Exception ex)
            {
                taskInfoAdHoc = null;
                Logger.LogString(
                    $"{nameof(OverviewPageViewModel)} ({MethodBase.GetCurrentMethod().Name}): Exception occurred: {ex}");
            }

            if (taskInfoAdHoc != null &&
                taskInfoAdHoc.TaskState ==
                TaskSchedulingService.TaskState.Running)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when the run date is in the future and less than 5 days away. Example with now
        /// at 10 May 12:00: a run on 13 May 12:00 gives true. A run on 16 May 12:00 gives false,
        /// because 11 May 12:00 is not before now. Manual runs, set 1 ms in the past, give false.
        /// </summary>
        private bool CheckIfScheduledRunIsDueIn5Days()
        {
            var nowDateTime = DateTime.Now;
            if (_runOnDate > nowDateTime && _runOnDate.AddDays(-5) < nowDateTime)
            {
                return true;
            }

            return false;
        }

        private void CalculateNextScheduledRunOnDate()
        {
            DateTime tempDate;
            var nowDateTime = DateTime.Now;

            // Manual runs have no scheduled date. The date is set just before now so the 5-day
            // check fails, and the banner check flag is set.
            if (0 == String.Compare("manual runs", _scheduledReportDay, StringComparison.OrdinalIgnoreCase))
            {
                _checkScheduledRunDate = true;
                _runOnDate = nowDateTime.AddMilliseconds(-1);
                return;
            }

            // "The last day" resolves against the current month, e.g. 29 in February 2024. A
            // number past the current month's end falls on its last day.
            tempDate = new DateTime(nowDateTime.Year, nowDateTime.Month,
                0 == String.Compare("the last day", _scheduledReportDay, StringComparison.OrdinalIgnoreCase)
                    ? DateTime.DaysInMonth(nowDateTime.Year, nowDateTime.Month)
                    : Math.Min(int.Parse(_scheduledReportDay), DateTime.DaysInMonth(nowDateTime.Year, nowDateTime.Month)));
            // Example: "09:30 PM" parsed with the invariant culture gives 21:30, which is added to
            // the chosen day's midnight. Any day value other than the two keywords must parse as
            // an integer.
            DateTime reportTime = DateTime.ParseExact(_scheduledReportTime, "hh:mm tt", CultureInfo.InvariantCulture);
            TimeSpan time = reportTime.TimeOfDay;
            tempDate = tempDate.Date + time;

            // Example: day "15", time "09:00 AM", now 20 March 10:00. 15 March 09:00 is already
            // past, so the result is 15 April 09:00.
            if (tempDate < nowDateTime)
            {
                tempDate = tempDate.AddMonths(1);
            }

            // Only a changed date re-arms the banner check, so repeated OnShow calls with the same
            // schedule don't reopen a banner the user closed.
            if (_runOnDate != tempDate)
            {
                _runOnDate = tempDate;
                _checkScheduledRunDate = true;
            }

            // Notifies the banner text, which formats _runOnDate with a full weekday, date and
            // 12-hour time pattern.
            OnPropertyChanged("NextScheduledReportText");
        }

        private void CheckIfAppIsUptodate()
        {
            // Runs the check on the thread pool and does not wait for it.
            Task.Run(() => DetermineUptodateStatus());
        }

        protected async Task DetermineUptodateStatus()
        {
            // A null result is read as up to date. Any other result marks the app outdated and
            // stores its Url as the banner's update link.
            SkyVersionService.UpdateCheckResults updateCheckResult =
                await GlobalHelpers.DetermineAppUptodateStatus().ConfigureAwait(true);
            if (null == updateCheckResult)
            {
                IsAppUptodate = true;
                return;
            }

            IsAppUptodate = false;
            AppUpdateLink = updateCheckResult.Url;
        }

        private void CancelButtonPressed()
        {
            IsCancelDialogVisible = true;
        }

        private void CloseDialogButtonPressed()
        {
            IsCancelDialogVisible = false;
        }

        /// <summary>
        /// If an ad hoc task exists, it is stopped when running and then deleted. Otherwise the
        /// recurring task is only stopped when running, not deleted. A failed ad hoc query counts
        /// as no ad hoc task and falls through to the recurring branch.
        /// </summary>
        private async void CancelScriptButtonPressed()
        {
            TaskSchedulingService.TaskInformation taskInfoAdHoc;
            try
            {
                taskInfoAdHoc = TaskSchedulingService.GetTaskInfo_AdHoc();
            }
            catch (Exception ex)
            {
                taskInfoAdHoc = null;
                Logger.LogString(
                    $"{nameof(OverviewPageViewModel)} ({MethodBase.GetCurrentMethod().Name}): Exception occurred: {ex}");
            }

            if (taskInfoAdHoc != null)
            {
                if (taskInfoAdHoc.TaskState == TaskSchedulingService.TaskState.Running)
                {
                    TaskSchedulingService.StopTask_AdHoc();
                }

                TaskSchedulingService.DeleteTask_AdHoc();
            }
            else
            {
                TaskSchedulingService.TaskInformation taskInfoNextRun;
                try
                {
                    taskInfoNextRun = TaskSchedulingService.GetTaskInfo_Recurring();
                }
                catch (Exception ex)
                {
                    taskInfoNextRun = null;
                    Logger.LogString(
                        $"{nameof(OverviewPageViewModel)} ({MethodBase.GetCurrentMethod().Name}): Exception occurred: {ex}");
                }

                if (taskInfoNextRun != null &&
                    taskInfoNextRun.TaskState == TaskSchedulingService.TaskState.Running)
                {
                    TaskSchedulingService.StopTask_Recurring();
                }
            }

            // Only after an ad hoc cancel: waits two seconds, then reloads output and the run list
            // and refills the grid's list from it.
            if (taskInfoAdHoc != null)
            {
                await Task.Delay(TimeSpan.FromSeconds(2)).ConfigureAwait(true);
                ApplicationService.OutputService.Refresh();
                LoadConfiguration();
                _overviewDatagridViewModel.FullItemList.Clear();
                _overviewDatagridViewModel.RefreshData(_lastRuns);
            }

            // The running banner and the dialog are cleared whether or not any task was found.
            IsTaskRunning = false;
            IsCancelDialogVisible = false;
        }

        private void CloseNextRunBannerButton()
        {
            IsNextRunBannerVisible = false;
        }

        private void CloseReportRunningBannerButton()
        {
            // Hides the running banner and stops status events from showing it again until the
            // next OnShow.
            IsTaskRunning = false;
            _isTaskRunningBannerManuallyClosed = true;
        }

        private void CloseUpdateAppBannerButton()
        {
            // Hides the update banner by marking the app as up to date; AppUpdateLink keeps its
            // value.
            IsAppUptodate = true;
        }

        /// <summary>
        /// Opens the given URI through the shell, so the system's default handler for it is used. A
        /// non-string parameter or a start failure is caught inside the try and logged with its
        /// message.
        /// </summary>
        private static void OpenUpdatePage(object absoluteUri)
        {
            try
            {
                Process.Start(new ProcessStartInfo((string) absoluteUri) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                Logger.LogString("OverviewPageViewModel: OpenUpdatePage failed. Reason: " + e.Message);
            }
        }

        /// <summary>
        /// Maps the connection state to two banners: ConnectionFailed shows the error banner,
        /// MissingCredentials shows the logged-out warning, and any other state hides both. This
        /// method never shows both at once.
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
    }
}
