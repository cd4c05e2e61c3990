using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Belnetia.UnityAPI.SDK.Client;
using Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models;
using GarsaTec.Application.Model;
using GarsaTec.Infrastructure;
using GarsaTec.Presentation.ViewModel.General;

namespace GarsaTec.Application.Service
{
    /// <summary>
    /// The app's connection to the management API for one account: creates the SDK client in the
    /// background, fetches the GSM's details and sites, and remembers the last result of each so
    /// that the pages can peek at it without another call.
    /// </summary>
    public class UnityAPIService
    {
        #region Datatypes

        public enum UnitySDKConnectionState
        {
            Connected, MissingCredentials, ConnectionFailed
        }

        /// <summary>
        /// Handed to every further action.
        /// </summary>
        public class UnityAPIService_Context
        {
        }

        /// <summary>
        /// Actions to run after each step, with the step's task completion: the SDK client's
        /// creation, then the GSM data and the sites that Initialize fetches once the client is
        /// there (RefreshSitesData runs the sites' actions too).
        /// </summary>
        public class UnityAPIService_Notification
        {
            public List<Action<UnityAPIService_Context, INotifyTaskCompletion>> CreateUnityAPISDK_FurtherActionsAfterTask { get; private set; } = new List<Action<UnityAPIService_Context, INotifyTaskCompletion>>();
            public List<Action<UnityAPIService_Context, INotifyTaskCompletion>> GetGSMData_FurtherActionsAfterTask { get; private set; } = new List<Action<UnityAPIService_Context, INotifyTaskCompletion>>();
            public List<Action<UnityAPIService_Context, INotifyTaskCompletion>> GetSites_FurtherActionsAfterTask { get; private set; } = new List<Action<UnityAPIService_Context, INotifyTaskCompletion>>();
        }

        /// <summary>
        /// Fields, so that callers can pass them as out arguments.
        /// </summary>
        public class UnityAPIService_GetGSMDataResults
        {
            public GetGsmDetailsResponse gsmData;
            public INotifyTaskCompletion taskCompletion;
            public bool hasGetGSMDataCallFinished;
        }

        public class UnityAPIService_GetGSMSitesResults
        {
            public GetSitesResponse gsmSites;
            public INotifyTaskCompletion taskCompletion;
            public bool hasGetSitesCallFinished;
        }

        #endregion

        #region Fields

        private readonly string _userName;
        private readonly string _passwordEncrypted;
        private readonly string _clientId;
        private readonly string _clientSecretEncrypted;
        private readonly string _gsmKeycode;

        private readonly object _lock = new object();

        private Task<UnityAPISDKClient> _createClientTask;
        private NotifyTaskCompletion<UnityAPISDKClient> _createClientTaskCompletion;
        private volatile bool _hasMissingCredentials;

        // The last call of each kind, and a handle set once it has finished.
        private UnityAPIService_GetGSMDataResults _gsmDataResults;
        private readonly EventWaitHandle _gsmDataCallFinished = new EventWaitHandle(false, EventResetMode.ManualReset);
        private UnityAPIService_GetGSMSitesResults _gsmSitesResults;
        private readonly EventWaitHandle _gsmSitesCallFinished = new EventWaitHandle(false, EventResetMode.ManualReset);

        #endregion

        #region Constructor

        /// <summary>
        /// The password and the client secret come encrypted, as the settings keep them.
        /// </summary>
        public UnityAPIService(string userName, string passwordEncrypted, string clientId, string clientSecretEncrypted, string gsmKeycode)
        {
            _userName = userName;
            _passwordEncrypted = passwordEncrypted;
            _clientId = clientId;
            _clientSecretEncrypted = clientSecretEncrypted;
            _gsmKeycode = gsmKeycode;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Starts creating the SDK client and returns at once. When it is done the notification's
        /// creation actions run; if it succeeded, the GSM data and the sites are fetched and their
        /// actions run in turn. The actions run on the caller's synchronization context, if any.
        /// </summary>
        public void Initialize(UnityAPIService_Notification unityAPIService_Notification)
        {
            _createClientTask = Task.Run(() => CreateUnityAPISDKClientAsync());
            _createClientTaskCompletion = new NotifyTaskCompletion<UnityAPISDKClient>(_createClientTask, (taskCompletion, sdkClient) =>
            {
                RunFurtherActions(unityAPIService_Notification?.CreateUnityAPISDK_FurtherActionsAfterTask, taskCompletion);

                if (taskCompletion.IsSuccessfullyCompleted)
                {
                    _ = GetGSMDataAndRunFurtherActionsAsync(unityAPIService_Notification);
                    _ = GetGSMSitesAndRunFurtherActionsAsync(unityAPIService_Notification);
                }
            });
        }

        /// <summary>
        /// Waits until the SDK client's creation has ended and returns its task completion, which
        /// tells whether it succeeded.
        /// </summary>
        public async Task<INotifyTaskCompletion> WaitForUnityAPISDKClientCreation()
        {
            try
            {
                await _createClientTask.ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The task completion returned tells of the failure.
            }

            return _createClientTaskCompletion;
        }

        public async Task<UnitySDKConnectionState> IsUnityApiSdkClientConnected()
        {
            try
            {
                await _createClientTask.ConfigureAwait(false);
                return UnitySDKConnectionState.Connected;
            }
            catch (Exception)
            {
                return _hasMissingCredentials ? UnitySDKConnectionState.MissingCredentials : UnitySDKConnectionState.ConnectionFailed;
            }
        }

        /// <summary>
        /// Fetches the GSM's details (after the SDK client's creation) and remembers the result.
        /// </summary>
        public async Task<UnityAPIService_GetGSMDataResults> GetGSMDataAsync()
        {
            Task<GetGsmDetailsResponse> task = GetGsmDetailsAsync();
            var results = new UnityAPIService_GetGSMDataResults { taskCompletion = new NotifyTaskCompletion<GetGsmDetailsResponse>(task) };
            lock (_lock)
            {
                _gsmDataResults = results;
                _gsmDataCallFinished.Reset();
            }

            try
            {
                results.gsmData = await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.LogString("UnityAPIService (" + nameof(GetGSMDataAsync) + "): Exception occurred: " + ex.ToString());
            }

            lock (_lock)
            {
                results.hasGetGSMDataCallFinished = true;
                if (_gsmDataResults == results)
                {
                    _gsmDataCallFinished.Set();
                }
            }

            return results;
        }

        /// <summary>
        /// Fetches the GSM's sites (after the SDK client's creation) and remembers the result.
        /// </summary>
        public async Task<UnityAPIService_GetGSMSitesResults> GetGSMSitesAsync()
        {
            Task<GetSitesResponse> task = GetSitesAsync();
            var results = new UnityAPIService_GetGSMSitesResults { taskCompletion = new NotifyTaskCompletion<GetSitesResponse>(task) };
            lock (_lock)
            {
                _gsmSitesResults = results;
                _gsmSitesCallFinished.Reset();
            }

            try
            {
                results.gsmSites = await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.LogString("UnityAPIService (" + nameof(GetGSMSitesAsync) + "): Exception occurred: " + ex.ToString());
            }

            lock (_lock)
            {
                results.hasGetSitesCallFinished = true;
                if (_gsmSitesResults == results)
                {
                    _gsmSitesCallFinished.Set();
                }
            }

            return results;
        }

        /// <summary>
        /// Hands back the last GSM data call: its data, its task completion (null before any call)
        /// and a handle set once it has finished. True only when it finished successfully.
        /// </summary>
        public bool PeekGSMData(out GetGsmDetailsResponse gsmData, out INotifyTaskCompletion taskCompletion, out EventWaitHandle callFinished)
        {
            lock (_lock)
            {
                gsmData = _gsmDataResults?.gsmData;
                taskCompletion = _gsmDataResults?.taskCompletion;
                callFinished = _gsmDataCallFinished;
                return (_gsmDataResults != null) && _gsmDataResults.hasGetGSMDataCallFinished && _gsmDataResults.taskCompletion.IsSuccessfullyCompleted;
            }
        }

        /// <summary>
        /// Same as PeekGSMData, for the last sites call.
        /// </summary>
        public bool PeekGSMSites(out GetSitesResponse gsmSites, out INotifyTaskCompletion taskCompletion, out EventWaitHandle callFinished)
        {
            lock (_lock)
            {
                gsmSites = _gsmSitesResults?.gsmSites;
                taskCompletion = _gsmSitesResults?.taskCompletion;
                callFinished = _gsmSitesCallFinished;
                return (_gsmSitesResults != null) && _gsmSitesResults.hasGetSitesCallFinished && _gsmSitesResults.taskCompletion.IsSuccessfullyCompleted;
            }
        }

        /// <summary>
        /// Fetches the sites again and then runs the notification's sites actions.
        /// </summary>
        public void RefreshSitesData(UnityAPIService_Notification unityAPIService_Notification)
        {
            _ = GetGSMSitesAndRunFurtherActionsAsync(unityAPIService_Notification);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Signs in as Get-UnityAPIClient does, against the API's URIs or the ones the environment
        /// variables UNITYAPI_AUTH_SERVER_BASE_URI and UNITYAPI_API_SERVER_BASE_URI give.
        /// </summary>
        private async Task<UnityAPISDKClient> CreateUnityAPISDKClientAsync()
        {
            try
            {
                string password = GlobalHelpers.ConvertSecureToPlainString(ApplicationSettingsModel_Account.DecryptPassword(_passwordEncrypted));
                string clientSecret = GlobalHelpers.ConvertSecureToPlainString(ApplicationSettingsModel_Account.DecryptPassword(_clientSecretEncrypted));

                if (string.IsNullOrWhiteSpace(_userName) || string.IsNullOrWhiteSpace(_clientId) || string.IsNullOrWhiteSpace(_gsmKeycode) ||
                    (password.Length == 0) || (clientSecret.Length == 0))
                {
                    _hasMissingCredentials = true;
                    throw new InvalidOperationException("The account's credentials are missing.");
                }

                string authUrl = Environment.GetEnvironmentVariable("UNITYAPI_AUTH_SERVER_BASE_URI") ?? GlobalConstants.AUTH_SERVER_BASE_URI;
                string apiUrl = Environment.GetEnvironmentVariable("UNITYAPI_API_SERVER_BASE_URI") ?? GlobalConstants.API_SERVER_BASE_URI;
                string userAgent = GlobalConstants.USER_AGENT + "/" + GlobalHelpers.GetAssemblyFileVersionString();

                UnityAPISDKCredentials credentials = await UnityAPISDKCredentials.CreateFromPasswordAuthenticationAsync(authUrl, apiUrl,
                    _clientId, clientSecret, _userName, password, new string[] { "*" }, userAgent).ConfigureAwait(false);

                return new UnityAPISDKClient(credentials, true);
            }
            catch (Exception ex)
            {
                Logger.LogString("UnityAPIService (" + nameof(CreateUnityAPISDKClientAsync) + "): The SDK client could not be created. Exception occurred: " + ex.ToString());
                throw;
            }
        }

        private async Task<GetGsmDetailsResponse> GetGsmDetailsAsync()
        {
            UnityAPISDKClient sdkClient = await _createClientTask.ConfigureAwait(false);
            return await sdkClient.GetConsoleGsmClient().GetGsmDetailsAsync(new GetGsmDetailsRequest { GsmKey = _gsmKeycode }).ConfigureAwait(false);
        }

        private async Task<GetSitesResponse> GetSitesAsync()
        {
            UnityAPISDKClient sdkClient = await _createClientTask.ConfigureAwait(false);
            return await sdkClient.GetConsoleGsmClient().GetSitesAsync(new GetSitesRequest { GsmKey = _gsmKeycode }).ConfigureAwait(false);
        }

        // Awaited without ConfigureAwait(false), so the actions run on the starter's context.
        private async Task GetGSMDataAndRunFurtherActionsAsync(UnityAPIService_Notification unityAPIService_Notification)
        {
            UnityAPIService_GetGSMDataResults results = await GetGSMDataAsync();
            RunFurtherActions(unityAPIService_Notification?.GetGSMData_FurtherActionsAfterTask, results.taskCompletion);
        }

        private async Task GetGSMSitesAndRunFurtherActionsAsync(UnityAPIService_Notification unityAPIService_Notification)
        {
            UnityAPIService_GetGSMSitesResults results = await GetGSMSitesAsync();
            RunFurtherActions(unityAPIService_Notification?.GetSites_FurtherActionsAfterTask, results.taskCompletion);
        }

        private void RunFurtherActions(List<Action<UnityAPIService_Context, INotifyTaskCompletion>> furtherActions, INotifyTaskCompletion taskCompletion)
        {
            if (furtherActions == null)
            {
                return;
            }

            var context = new UnityAPIService_Context();
            foreach (var furtherAction in furtherActions)
            {
                furtherAction(context, taskCompletion);
            }
        }

        #endregion
    }
}
