/*
 * Keeps one shared instance each of the settings repository, the API client, the template and
 * result readers and the task scheduler, each created on first read, and tracks whether a
 * scheduled task is running. Initialize creates the API, template and result services, then starts
 * a repeating timer whose handler asks the scheduler for task state. The handler writes
 * IsTaskRunning only when the observed state differs, which raises TaskStatusChanged for
 * subscribers. The API client's getter builds its object from account fields in the settings, so
 * the first read of it also loads the settings. Replacing the API client through its setter raises
 * UnityAPIServiceObjectChanged.
 */
using GarsaTec.Infrastructure;
using System;
using System.Reflection;
using GarsaTec.Domain.Repository;
using GarsaTec.Application.Model;
using System.Timers;

namespace GarsaTec.Application.Service
{
    public static class ApplicationService
    {
        #region Class variables

        // Repository
        private static SettingsRepository _settingsRepository = null;
        private static UnityAPIService _unityAPIService = null;
        private static TemplateReadingService _templateService = null;
        private static ResultReadingService _outputService = null;
        private static TaskSchedulingService _taskSchedulingService = null;

        public static event EventHandler UnityAPIServiceObjectChanged;
        public static event EventHandler TaskStatusChanged;

        private static bool _isTaskRunning = false;
        /// <summary>
        /// Created in Initialize. System.Timers.Timer raises Elapsed on a thread-pool thread, so a
        /// timer tick can run alongside the direct first call in Initialize.
        /// </summary>
        private static System.Timers.Timer _taskTimer;

        /// <summary>
        /// One lock is shared by the lazy getters and the running flag. Monitor locks are
        /// reentrant, so the UnityAPIService getter can reach the SettingsRepository getter on the
        /// same thread while already holding it.
        /// </summary>
        private static readonly object _lock = new object();

        #endregion

        #region Public static properties

        public static SettingsRepository SettingsRepository
        {
            get
            {
                lock (_lock)
                {
                    // On first read the repository is created and LoadSettings runs before it is
                    // returned. An instance assigned through the setter is returned as it is,
                    // without LoadSettings being called.
                    if (_settingsRepository == null)
                    {
                        _settingsRepository = new SettingsRepository();
                        _settingsRepository.LoadSettings();
                    }
                    return _settingsRepository;
                }
            }
            set
            {
                lock (_lock)
                {
                    _settingsRepository = value;
                }
            }
        }

        public static UnityAPIService UnityAPIService
        {
            get
            {
                lock (_lock)
                {
                    if (_unityAPIService == null)
                    {
                        // The object is built with no notification callback. Building it reads the
                        // account settings through SettingsRepository while this thread still
                        // holds _lock.
                        _unityAPIService = CreateUnityAPIServiceObject(unityAPIService_Notification: null);
                    }
                    return _unityAPIService;
                }
            }
            set
            {
                lock (_lock)
                {
                    // Raised while still holding _lock, so handlers run under the lock and must
                    // not wait on another thread that needs it. With no subscriber nothing is
                    // raised.
                    _unityAPIService = value;
                    //This event notifies the unityAPIServiceObjectChanged (e.g. settingsUserControl to update its UI)
                    UnityAPIServiceObjectChanged?.Invoke(sender: null, e: EventArgs.Empty);
                }
            }
        }

        public static TemplateReadingService TemplateService
        {
            get
            {
                lock (_lock)
                {
                    if (_templateService == null)
                    {
                        _templateService = new TemplateReadingService();
                    }
                    return _templateService;
                }
            }
            set
            {
                lock (_lock)
                {
                    _templateService = value;
                }
            }
        }

        public static ResultReadingService OutputService
        {
            get
            {
                lock (_lock)
                {
                    if (_outputService == null)
                    {
                        _outputService = new ResultReadingService();
                    }
                    return _outputService;
                }
            }
            set
            {
                lock (_lock)
                {
                    _outputService = value;
                }
            }
        }

        public static TaskSchedulingService TaskSchedulingService
        {
            get
            {
                if (_taskSchedulingService == null)
                {
                    _taskSchedulingService = new TaskSchedulingService();
                }
                return _taskSchedulingService;
            }
            set
            {
                _taskSchedulingService = value;
            }
        }

        public static bool IsTaskRunning
        {
            get
            {
                lock (_lock)
                {
                    return _isTaskRunning;
                }
            }

            set
            {
                lock (_lock)
                {
                    // Raised even if the value did not change; the timer avoids extra events by
                    // comparing first. With no subscriber nothing is raised.
                    _isTaskRunning = value;
                    //This event notifies the taskRunningStatus (e.g. settingsUserControl to update its UI)
                    TaskStatusChanged?.Invoke(sender: null, e: EventArgs.Empty);
                }

            }
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// The three property reads are kept only for their side effect of creating the instances.
        /// The timer is enabled before the direct call, so the first tick does not depend on that
        /// call finishing.
        /// </summary>
        public static void Initialize()
        {
            //1. Initialize class variables
            var unityAPIService = ApplicationService.UnityAPIService;
            var templateService = ApplicationService.TemplateService;
            var outputService = ApplicationService.OutputService;

            //2. Start the task timer
            _taskTimer = new System.Timers.Timer(GlobalConstants.RECURRENCE_TIMER_INTERVAL);
            _taskTimer.Elapsed += OnTaskTimedEvent;
            _taskTimer.Enabled = true;

            //3. Run the first job directly so we don't need to wait 10 seconds to update UI
            OnTaskTimedEvent(_taskTimer, null);
        }

        /// <summary>
        /// The lambda writes into captured locals, so values set inside ProcessApplicationSettings
        /// are visible once it returns. Any field the callback does not set stays null and is
        /// passed on as null.
        /// </summary>
        public static UnityAPIService CreateUnityAPIServiceObject(UnityAPIService.UnityAPIService_Notification unityAPIService_Notification = null)
        {
            //1. Get login info from application settings
            string userName = null;
            string passwordEncrypted = null;
            string clientId = null;
            string clientSecretEncrypted = null;
            string gsmKeycode = null;

            Action<ApplicationSettingsModel> valueToGet = (ApplicationSettingsModel applicationSettings) =>
              {
                  userName = applicationSettings.Account.UserName;
                  passwordEncrypted = applicationSettings.Account.PasswordEncrypted;
                  clientId = applicationSettings.Account.ClientId;
                  clientSecretEncrypted = applicationSettings.Account.ClientSecretEncrypted;
                  gsmKeycode = applicationSettings.Account.GSMKeycode;
              };

            SettingsRepository.ProcessApplicationSettings(valueToGet);

            //2. Create the object
            return CreateUnityAPIServiceObject(userName, passwordEncrypted, clientId, clientSecretEncrypted, gsmKeycode, unityAPIService_Notification);
        }

        /// <summary>
        /// The returned object has already had Initialize called with the given callback. It is not
        /// stored in _unityAPIService, so callers must assign it through the UnityAPIService setter
        /// to replace the shared instance and raise the change event.
        /// </summary>
        public static UnityAPIService CreateUnityAPIServiceObject(string userName, string passwordEncrypted, string clientId, string clientSecretEncrypted, string gsmKeycode, UnityAPIService.UnityAPIService_Notification unityAPIService_Notification = null)
        {
            var result = new UnityAPIService(userName, passwordEncrypted, clientId, clientSecretEncrypted, gsmKeycode);
            result.Initialize(unityAPIService_Notification);
            return result;
        }
        /// <summary>
        /// Both parameters are ignored, so the null event args from Initialize are harmless.
        /// Comparing first means only transitions raise TaskStatusChanged: for example, checked
        /// true while already true writes nothing. The read and the write take the lock separately.
        /// </summary>
        private static void OnTaskTimedEvent(Object source, ElapsedEventArgs e)
        {
            bool isTaskRunningCheckedResult = CheckIfTaskIsRunning();

            if (ApplicationService.IsTaskRunning != isTaskRunningCheckedResult)
            {
                ApplicationService.IsTaskRunning = isTaskRunningCheckedResult;
            }
        }
        /// <summary>
        /// The recurring task is checked first, and if it is Running the ad-hoc task is not queried
        /// at all. A lookup that throws is logged and counted as not running, so a scheduler error
        /// reports false rather than failing the timer tick.
        /// </summary>
        private static bool CheckIfTaskIsRunning()
        {
            TaskSchedulingService.TaskInformation taskInfoRecurring = null;
            TaskSchedulingService.TaskInformation taskInfoAdHoc = null;
            
            try
            {
                taskInfoRecurring = TaskSchedulingService.GetTaskInfo_Recurring();
            }
            catch (Exception ex)
            {
                Logger.LogString("ApplicationService (" + MethodBase.GetCurrentMethod().Name + "): Exception occurred: " + ex.ToString());
                taskInfoRecurring = null;
            }

            if ((taskInfoRecurring != null) && (taskInfoRecurring.TaskState == TaskSchedulingService.TaskState.Running))
            {
                return true;
            }
            
            try
            {
                taskInfoAdHoc = TaskSchedulingService.GetTaskInfo_AdHoc();
            }
            catch (Exception ex)
            {
                Logger.LogString("ApplicationService (" + MethodBase.GetCurrentMethod().Name + "): Exception occurred: " + ex.ToString());
                taskInfoAdHoc = null;
            }

            if ((taskInfoAdHoc != null) && (taskInfoAdHoc.TaskState == TaskSchedulingService.TaskState.Running))
            {
                return true;
            }
            
            //Cleanup ad-hoc task if already finished, so the UI of ad-hoc task running button can be updated quickly
            if (taskInfoAdHoc != null)
            {
                // Example: if NextRunTime is 12:00:00 and now is 12:00:02, then 12:00:00 <
                // 12:00:01 and the task is deleted. A run time inside the last second, or in the
                // future, keeps the task. An exception from DeleteTask_AdHoc is not caught here
                // and leaves the method.
                if (taskInfoAdHoc.NextRunTime < DateTime.Now.AddSeconds(-1)) //This means the task already ran, so we should delete the ad-hoc task
                {
                    TaskSchedulingService.DeleteTask_AdHoc();
                }
            }

            return false;
        }
        #endregion
    }

}
