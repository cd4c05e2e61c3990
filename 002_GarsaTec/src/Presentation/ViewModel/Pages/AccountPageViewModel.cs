/*
 * Backs an account page where the user enters a user name, client ID, password, client secret and
 * GSM key code, and logs in or out against the Unity API service held in ApplicationService. On
 * construction it loads the stored credentials from the settings repository and starts a
 * background wait on the shared service's SDK client and GSM data, then sets the status, prompts
 * and button from the result. The login/logout command either runs TryToLogin on a worker task,
 * which builds a new service and swaps it in on success, or clears the secrets, saves the settings
 * and installs a service built from nulls. Secrets are kept only as strings from
 * ApplicationSettingsModel_Account.EncryptPassword, plus their lengths. One lock guards the state
 * that worker callbacks and UI setters share, and every credential setter recomputes
 * IsLoginLogoutButtonEnabled.
 */
using System;
using System.Windows.Input;
using System.Security;
using System.Threading.Tasks;
using GarsaTec.Application.Service;
using GarsaTec.Application.Model;
using GarsaTec.Infrastructure;
using System.Text.RegularExpressions;

namespace GarsaTec.Presentation.ViewModel.Pages
{
    public class AccountPageViewModel : BaseNotifyPropertyChanged, IPageViewModel
    {
        /// <summary>
        /// Guards the fields below against the worker tasks started by the constructor and the
        /// login command. C# lock is re-entrant on the same thread, and
        /// RecalculateLoginLogoutEnabledState relies on that when it is called from inside other
        /// locked blocks.
        /// </summary>
        private readonly object _lock = new object();

        public string PageName
        {
            get { return "Account"; } 
        }

        #region Properties
        public string UserName
        {
            get { return this._userName; }
            // Null is rejected. Otherwise the value is trimmed, so "  user " is stored as "user".
            // The button state is recomputed before the change notification is raised.
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                this._userName = value;
                this._userName = this._userName.Trim();
                this.IsLoginLogoutButtonEnabled = this.RecalculateLoginLogoutEnabledState();
                OnPropertyChanged("UserName"); // UPDATES TextChanged of Username
            }
        }
        private string _userName;

        public string ClientId
        {
            get { return this._clientId; }
            // Follows the same rules as UserName: null throws, the value is trimmed, and the
            // button state is recomputed before notifying.
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                this._clientId = value;
                this._clientId = this._clientId.Trim();
                this.IsLoginLogoutButtonEnabled = this.RecalculateLoginLogoutEnabledState();
                OnPropertyChanged("ClientId"); // UPDATES TextChanged of ClientId
            }
        }
        private string _clientId;

        /// <summary>
        /// Stands in for the password's content in enablement checks, because only the encrypted
        /// string is kept. A value of 0 means no password has been entered.
        /// </summary>
        public int SecurePasswordLength
        {
            get
            {
                lock (_lock)
                {
                    return this._securePasswordLength;
                }
            }
            set
            {
                lock (_lock)
                {
                    this._securePasswordLength = value;
                }
            }
        }
        private int _securePasswordLength;

        public System.Security.SecureString SecurePassword
        {
            // Reads never return the stored secret. Each read gets a fresh empty SecureString, so
            // the real value is reachable only through _encryptedPassword.
            get
            {
                return new SecureString(); // provide an empty SecureString instead of null every time
            }
            set
            {
                // The incoming SecureString is encrypted at once and its length recorded. No
                // change notification is raised for this property, so only
                // IsLoginLogoutButtonEnabled updates. Assigning an empty SecureString leaves the
                // length at 0, which disables the Login button.
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                this._encryptedPassword = ApplicationSettingsModel_Account.EncryptPassword(value);
                this.SecurePasswordLength = value.Length;
                this.IsLoginLogoutButtonEnabled = this.RecalculateLoginLogoutEnabledState();
            }
        }
        /// <summary>
        /// This encrypted form, not a SecureString, is what gets saved to settings and passed to
        /// CreateUnityAPIServiceObject.
        /// </summary>
        private string _encryptedPassword;

        public int SecureClientSecretLength
        {
            get
            {
                lock (_lock)
                {
                    return this._secureClientSecretLength;
                }
            }
            set
            {
                lock (_lock)
                {
                    this._secureClientSecretLength = value;
                }
            }
        }
        private int _secureClientSecretLength;

        public System.Security.SecureString SecureClientSecret
        {
            // Mirrors SecurePassword: reads return an empty SecureString, and writes encrypt into
            // _encryptedClientSecret and update SecureClientSecretLength.
            get
            {
                return new SecureString(); // provide an empty SecureString instead of null every time
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                this._encryptedClientSecret = ApplicationSettingsModel_Account.EncryptPassword(value);
                this.SecureClientSecretLength = value.Length;
                this.IsLoginLogoutButtonEnabled = this.RecalculateLoginLogoutEnabledState();
            }
        }
        private string _encryptedClientSecret;

        public string GsmKeycode
        {
            get { return this._gsmKeyCode; }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                // Dashes are stripped before trimming, so " ABCD-EFGH-IJKL-MNOP-QRST " becomes
                // "ABCDEFGHIJKLMNOPQRST". A space inside the value is kept.
                this._gsmKeyCode = value.Replace("-", string.Empty);
                this._gsmKeyCode = this._gsmKeyCode.Trim();
                this.IsLoginLogoutButtonEnabled = this.RecalculateLoginLogoutEnabledState();
                OnPropertyChanged("GsmKeycode"); // UPDATES TextChanged of Gsmkeycode
            }
        }
        private string _gsmKeyCode;

        public string FormatedGsmKeycode
        {
            // Builds the display form of the key code. Exactly 20 characters are split into five
            // groups of four, so "ABCDEFGHIJKLMNOPQRST" reads "ABCD-EFGH-IJKL-MNOP-QRST". Any
            // other length fails the anchored pattern and is returned unchanged, and a null or
            // empty code yields null.
            get
            {
                string buffer = null;
                if (!string.IsNullOrEmpty(this.GsmKeycode))
                {
                    buffer = string.Copy(this.GsmKeycode);
                    return Regex.Replace(input: buffer, pattern: @"^(....)(....)(....)(....)(....)$", replacement: "$1-$2-$3-$4-$5");
                }
                return buffer;
            }
            set
            {
                // Null or empty input is ignored, so the stored code cannot be cleared through
                // this property. Otherwise the dashes are removed and GsmKeycode applies its own
                // trim, button recomputation and notification before this property's change is
                // raised.
                if (!string.IsNullOrEmpty(value))
                {
                    this.GsmKeycode = value.Replace("-", string.Empty);
                    this.OnPropertyChanged("FormatedGsmKeycode"); // UPDATES TextChanged of FormatedGsmKeycode
                }
            }
        }

        public string StatusText
        {
            get
            {
                lock (_lock)
                {
                    return this._statusText;
                }
            }
            // Written from worker tasks as well as from UI actions. The lock covers only the
            // field, and the notification is raised after the lock is released, unless the caller
            // already holds it.
            set
            {
                lock (_lock)
                {
                    this._statusText = value;
                }
                OnPropertyChanged("StatusText");
            }
        }
        private string _statusText;

        public string TextInErrorPanel
        {
            get
            {
                lock (_lock)
                {
                    return this._textInErrorPanel;
                }
            }
            set
            {
                lock (_lock)
                {
                    this._textInErrorPanel = value;
                }
                OnPropertyChanged("TextInErrorPanel");
            }
        }
        private string _textInErrorPanel;

        public string LoginLogoutButtonText
        {
            get
            {
                lock (_lock)
                {
                    return this._loginLogoutButtonText;
                }
            }
            set
            {
                lock (_lock)
                {
                    this._loginLogoutButtonText = value;
                }
                // Also signals IsLoginLogoutButtonSetToLogin, which is derived from this text and
                // has no setter of its own.
                OnPropertyChanged("LoginLogoutButtonText"); // UPDATES the TooltipText of the LoginLogoutButton
                OnPropertyChanged("IsLoginLogoutButtonSetToLogin");
            }
        }
        private string _loginLogoutButtonText;

        public bool IsLoginLogoutButtonSetToLogin
        {
            get
            {
                lock (_lock)
                {
                    // The mode is inferred from the button text. A null text, as before any text
                    // is assigned, or the localized Login text compared case-insensitively means
                    // Login mode. Anything else, including the Logout text, means Logout mode.
                    return (this.LoginLogoutButtonText == null) ||
                           this.LoginLogoutButtonText.Equals((string)GlobalHelpers.AppResourceDictionary["AccountPage_Login_ButtonText"], StringComparison.OrdinalIgnoreCase);
                }
            }
        }

        public bool IsStatusTextVisible
        {
            get
            {
                lock (_lock)
                {
                    return this._isStatusTextVisible;
                }
            }
            set
            {
                lock (_lock)
                {
                    this._isStatusTextVisible = value;
                }
                OnPropertyChanged("IsStatusTextVisible"); // UPDATES the Visibility of the status text
            }
        }
        private bool _isStatusTextVisible;

        public bool IsSuccessPromptVisible
        {
            get
            {
                lock (_lock)
                {
                    return this._isSuccessPromptVisible;
                }
            }
            set
            {
                lock (_lock)
                {
                    this._isSuccessPromptVisible = value;
                }
                OnPropertyChanged("IsSuccessPromptVisible"); // UPDATES the Visibility of the the SuccessPrompt
            }
        }
        private bool _isSuccessPromptVisible;

        public bool IsErrorPromptVisible
        {
            get
            {
                lock (_lock)
                {
                    return this._isErrorPromptVisible;
                }
            }
            set
            {
                lock (_lock)
                {
                    this._isErrorPromptVisible = value;
                }
                OnPropertyChanged("IsErrorPromptVisible"); // UPDATES the Visibility of the the ErrorPrompt
            }
        }
        private bool _isErrorPromptVisible;

        public bool AreCredentialControlsEnabled
        {
            get
            {
                lock (_lock)
                {
                    return this._areCredentialControlsEnabled;
                }
            }
            set
            {
                lock (_lock)
                {
                    this._areCredentialControlsEnabled = value;
                }
                OnPropertyChanged("AreCredentialControlsEnabled"); // UPDATES of IsEnabled state of TextBox etc.
            }
        }
        private bool _areCredentialControlsEnabled;

        public bool IsLoginLogoutButtonEnabled
        {
            get
            {
                lock (_lock)
                {
                    return this._isLoginLogoutButtonEnabled;
                }
            }
            set
            {
                lock (_lock)
                {
                    this._isLoginLogoutButtonEnabled = value;
                }
                this.OnPropertyChanged("IsLoginLogoutButtonEnabled"); // UPDATES IsEnabled state of LoginLogoutButton
            }
        }
        private bool _isLoginLogoutButtonEnabled;
        /// <summary>
        /// While true, RecalculateLoginLogoutEnabledState returns false whatever the input. It is
        /// set when a login starts and cleared by the login callbacks, by logout and by
        /// WaitForUnityConnection.
        /// </summary>
        private bool _loginLogoutDisableOverrule;
        /// <summary>
        /// Set once the Login button has been used. WaitForUnityConnection reads it to decide
        /// whether to show the success prompt.
        /// </summary>
        private bool _hasLoginLogoutButtonBeenPressed;

        public bool IsLogoutBannerVisible
        {
            get { return this._isLogoutBannerVisible; }
            set
            {
                this._isLogoutBannerVisible = value;
                OnPropertyChanged("IsLogoutBannerVisible"); // UPDATES the Visibility of LogoutBanner
            }
        }
        private bool _isLogoutBannerVisible;
        #endregion

        #region Events
        /// <summary>
        /// Raised with null event args during logout, after both stored secrets have been replaced
        /// by empty ones, so subscribers learn that the password was reset.
        /// </summary>
        public event EventHandler OnResetPassword
        {
            add { this._onResetPassword += value; }
            remove { this._onResetPassword -= value; }
        }
        private event EventHandler _onResetPassword;

        public event EventHandler OnResetClientSecret
        {
            add { this._onResetClientSecret += value; }
            remove { this._onResetClientSecret -= value; }
        }
        private event EventHandler _onResetClientSecret;
        #endregion

        #region Commands
        private ICommand _loginLogoutCommand;

        private ICommand _closeLogoutBannerCommand;

        public ICommand LoginLogoutCommand
        {
            get
            {
                // Built on first read and cached, so every read returns the same command. The
                // command ignores its parameter.
                if (this._loginLogoutCommand == null)
                {
                    this._loginLogoutCommand = new RelayCommand(param => this.ExecuteLoginLogoutCommand(), null);
                }

                return this._loginLogoutCommand;
            }
        }

        public ICommand CloseLogoutBannerCommand
        {
            get
            {
                if (this._closeLogoutBannerCommand == null)
                {
                    this._closeLogoutBannerCommand = new RelayCommand(param => this.CloseLogoutBannerButton(), null);
                }

                return this._closeLogoutBannerCommand;
            }
        }
        #endregion

        #region Constructor & Destructor
        public AccountPageViewModel()
        {
            // Stored credentials are loaded first, so the check below can decide whether an
            // automatic connection is expected.
            this.InitializeData();

            // The page starts in the connecting state, with Logout text and locked credential
            // controls, only when all five stored values and both secret lengths are present.
            // Otherwise LoginLogoutButtonText stays null, which counts as Login mode.
            if (!string.IsNullOrWhiteSpace(this._clientId) &&
                !string.IsNullOrWhiteSpace(this._encryptedClientSecret) &&
                !string.IsNullOrWhiteSpace(this._userName) &&
                !string.IsNullOrWhiteSpace(this._encryptedPassword) &&
                !string.IsNullOrWhiteSpace(this._gsmKeyCode) &&
                (this._secureClientSecretLength != 0) &&
                (this._securePasswordLength != 0))
            {
                this.StatusText = (string)GlobalHelpers.AppResourceDictionary["AccountPage_ConnectingToUnity"];
                this.LoginLogoutButtonText = (string)GlobalHelpers.AppResourceDictionary["AccountPage_Logout_ButtonText"];

                this.IsStatusTextVisible = true;
                // The field is written directly, so no change notification is raised here and the
                // button starts disabled.
                this._isLoginLogoutButtonEnabled = false;
                this._loginLogoutDisableOverrule = false;
                this.AreCredentialControlsEnabled = false;
            }

            // The wait runs on a worker whether or not the check above passed. When its result is
            // not a success, it picks the error text from the stored values.
            _ = Task.Run(() => this.WaitForUnityConnection()); // "_ =" ... to get rid of CS4014 compiler warning, per https://docs.microsoft.com/en-us/dotnet/articles/csharp/language-reference/compiler-messages/cs4014
        }
        #endregion

        #region Methods
        public void OnShow()
        {
            this.RefreshData();
        }

        public void OnHide()
        {
        }

        protected bool RecalculateLoginLogoutEnabledState()
        {
            lock (_lock) // yes, this is (currently) re-entrant (from some places)
            {
                // Example: with no overrule, Login mode, and a user name, client ID and key code
                // present with a 3-character password but a 0-length secret, the result is false.
                // Logout mode is always enabled unless a login is in progress.
                if (this._loginLogoutDisableOverrule)
                {
                    return false;
                }
                else
                {
                    if (this.IsLoginLogoutButtonSetToLogin)
                    {
                        return (!string.IsNullOrWhiteSpace(this.ClientId) &&
                                !string.IsNullOrWhiteSpace(this.UserName) &&
                                !string.IsNullOrWhiteSpace(this.GsmKeycode) &&
                                (this.SecurePasswordLength > 0) &&
                                (this.SecureClientSecretLength > 0));
                    }
                    else
                    {
                        return true;
                    }
                }
            }         
        }

        private void RefreshData()
        {
            // nothing!
        }

        protected void ExecuteLoginLogoutCommand()
        {
            // Which action runs depends on the mode, as read from the button text.
            if (this.IsLoginLogoutButtonSetToLogin)
            {
                lock (_lock)
                {
                    // The overrule is set before recomputing, so the button disables at once and
                    // stays disabled while TryToLogin runs, even though the credentials are
                    // complete.
                    this._loginLogoutDisableOverrule = true;
                    this._hasLoginLogoutButtonBeenPressed = true;
                    this.IsLoginLogoutButtonEnabled = this.RecalculateLoginLogoutEnabledState();
                    this.StatusText = (string)GlobalHelpers.AppResourceDictionary["AccountPage_ConnectingToUnity"];

                    this.IsStatusTextVisible = true;
                    this.IsErrorPromptVisible = false;
                    this.IsSuccessPromptVisible = false;
                    this.IsLogoutBannerVisible = false;
                    this.AreCredentialControlsEnabled = false;
                }

                // TryToLogin runs off the calling thread. Its callbacks restore the button and
                // panels under the same lock.
                _ = Task.Run(() => this.TryToLogin()); // "_ =" ... to get rid of CS4014 compiler warning, per https://docs.microsoft.com/en-us/dotnet/articles/csharp/language-reference/compiler-messages/cs4014
            }
            else
            {
                lock (_lock)
                {
                    // Assigning empty secrets re-encrypts empty values and sets both lengths to 0,
                    // so the recomputation below leaves the Login button disabled until new
                    // secrets are entered.
                    this.SecurePassword = new SecureString();
                    this.SecureClientSecret = new SecureString();

                    this._onResetPassword?.Invoke(this, null);
                    this._onResetClientSecret?.Invoke(this, null);

                    // The text must change before the recomputation, because
                    // IsLoginLogoutButtonSetToLogin reads it; while still in Logout mode the
                    // result would be true.
                    this.LoginLogoutButtonText = (string)GlobalHelpers.AppResourceDictionary["AccountPage_Login_ButtonText"];
                    this._loginLogoutDisableOverrule = false;
                    this.IsLoginLogoutButtonEnabled = this.RecalculateLoginLogoutEnabledState();
                    this.IsSuccessPromptVisible = false;
                    this.IsLogoutBannerVisible = true;
                    this.AreCredentialControlsEnabled = true;

                    // Persists the kept user name, client ID and key code together with the
                    // emptied secrets.
                    this.SaveConfiguration();

                    // Replaces the shared service with one created without any credentials.
                    ApplicationService.UnityAPIService = ApplicationService.CreateUnityAPIServiceObject(null, null, null, null, null, null);
                }
            }
        }

        protected async Task TryToLogin()
        {
            // The service runs the callbacks in this object after SDK client creation and after
            // the GSM data request. The page UI is updated only from these callbacks.
            var setCredentialsNotifications = new UnityAPIService.UnityAPIService_Notification();
            setCredentialsNotifications.CreateUnityAPISDK_FurtherActionsAfterTask.Add((context, task) =>
            {
                if (task.IsSuccessfullyCompleted)
                {
                    // don't update UI here at all, because the next action for GetGSMData may yet fail
                }
                else
                {
                    // Creation failed, so the SDK error is shown, the credential controls are
                    // unlocked and the page goes back to Login mode so the user can retry.
                    lock (_lock)
                    {
                        this.TextInErrorPanel = (string)GlobalHelpers.AppResourceDictionary["AccountPage_ErrorPanel_SdkClientCouldNotBeEstablished"];
                        this.IsErrorPromptVisible = true;
                        this.IsStatusTextVisible = false;
                        this.AreCredentialControlsEnabled = true;

                        this.LoginLogoutButtonText = (string)GlobalHelpers.AppResourceDictionary["AccountPage_Login_ButtonText"];
                        this._loginLogoutDisableOverrule = false;
                        this.IsLoginLogoutButtonEnabled = this.RecalculateLoginLogoutEnabledState();

                        Logger.LogString(string.Format("AccountPageViewModel: Setting of credentials/GSM data failed. Reason: {0}", task.Exception.ToString()));
                    }
                }
            });
            setCredentialsNotifications.GetGSMData_FurtherActionsAfterTask.Add((context, task) =>
            {
                // The GSM request outcome is final. Failure returns to Login mode with the
                // no-access text. Success locks the controls and switches to Logout mode.
                if (!task.IsSuccessfullyCompleted)
                {
                    lock (_lock)
                    {
                        this.TextInErrorPanel = (string)GlobalHelpers.AppResourceDictionary["AccountPage_ErrorPanel_NoAccessToGSM"];
                        this.IsErrorPromptVisible = true;
                        this.IsStatusTextVisible = false;
                        this.AreCredentialControlsEnabled = true;

                        this.LoginLogoutButtonText = (string)GlobalHelpers.AppResourceDictionary["AccountPage_Login_ButtonText"];
                        this._loginLogoutDisableOverrule = false;
                        this.IsLoginLogoutButtonEnabled = this.RecalculateLoginLogoutEnabledState();

                        Logger.LogString(string.Format("AccountPageViewModel: Setting of credentials/GSM data failed. Reason: {0}", task.Exception.ToString()));
                    }
                }
                else
                {
                    lock (_lock)
                    {
                        this.IsErrorPromptVisible = false;
                        this.IsSuccessPromptVisible = true;
                        this.IsStatusTextVisible = false;
                        this.AreCredentialControlsEnabled = false;

                        this.LoginLogoutButtonText = (string)GlobalHelpers.AppResourceDictionary["AccountPage_Logout_ButtonText"];
                        this._loginLogoutDisableOverrule = false;
                        this.IsLoginLogoutButtonEnabled = this.RecalculateLoginLogoutEnabledState();

                        Logger.LogString("AccountPageViewModel page: Setting of credentials/GSM data succeeded.");
                    }
                }
            });

            // The new service is built from the current fields but kept local, so a failed attempt
            // leaves the shared service untouched.
            var tempUnityAPIService = ApplicationService.CreateUnityAPIServiceObject(this._userName, this._encryptedPassword, this._clientId, this._encryptedClientSecret, this._gsmKeyCode, setCredentialsNotifications);
            var gsmDataResults = await tempUnityAPIService.GetGSMDataAsync();
            // Only a successful GSM request promotes it to the shared service and persists the
            // credentials.
            if (gsmDataResults.taskCompletion.IsSuccessfullyCompleted)
            {
                ApplicationService.UnityAPIService = tempUnityAPIService;
                this.SaveConfiguration(); // so that this working login data is remembered for the next program start
            }
        }

        /// <summary>
        /// Private helper method for initialization of data
        /// </summary>
        protected void InitializeData()
        {
            // The callback copies the stored account values straight into the fields, bypassing
            // the setters, so no trimming, dash removal or notification happens here.
            ApplicationService.SettingsRepository.ProcessApplicationSettings((applicationSettings) =>
            {
                this._userName = applicationSettings.Account.UserName;
                this._clientId = applicationSettings.Account.ClientId;

                this._encryptedPassword = applicationSettings.Account.PasswordEncrypted;
                this._encryptedClientSecret = applicationSettings.Account.ClientSecretEncrypted;

                this._gsmKeyCode = applicationSettings.Account.GSMKeycode;
            });

            // The lengths are recovered by decrypting the stored secrets, since the SecureString
            // properties return only empty values.
            this.SecurePasswordLength = ApplicationSettingsModel_Account.DecryptPassword(this._encryptedPassword).Length;
            this.SecureClientSecretLength = ApplicationSettingsModel_Account.DecryptPassword(this._encryptedClientSecret).Length;
        }

        protected void SaveConfiguration()
        {
            // Fields are copied under the lock so that a worker cannot change them halfway through
            // the copy. SaveSettings then writes the settings the callback has filled.
            ApplicationService.SettingsRepository.ProcessApplicationSettings((applicationSettings) =>
            {
                lock (_lock)
                {
                    applicationSettings.Account.UserName = this._userName;
                    applicationSettings.Account.ClientId = this._clientId;

                    applicationSettings.Account.PasswordEncrypted = this._encryptedPassword;
                    applicationSettings.Account.ClientSecretEncrypted = this._encryptedClientSecret;

                    applicationSettings.Account.GSMKeycode = this._gsmKeyCode;
                }
            });

            ApplicationService.SettingsRepository.SaveSettings();
        }

        protected async Task WaitForUnityConnection()
        {
            // Stays null when SDK client creation faulted, and the result check below treats that
            // as failure.
            UnityAPIService.UnityAPIService_GetGSMDataResults gsmDataResult = null;

            // Waits on whichever service is shared at the moment this line runs.
            var createUnityAPITaskCompletion = await ApplicationService.UnityAPIService.WaitForUnityAPISDKClientCreation();
            if (!createUnityAPITaskCompletion.IsFaulted)
            {
                gsmDataResult = await ApplicationService.UnityAPIService.GetGSMDataAsync();
            }
            
            lock (_lock)
            {
                this.IsStatusTextVisible = false;

                if ((gsmDataResult != null) && gsmDataResult.taskCompletion.IsSuccessfullyCompleted)
                {
                    // A connection that finished without the button being pressed is an automatic
                    // reconnect, so the page switches to Logout mode silently. After a press, the
                    // success prompt is shown instead.
                    if (!this._hasLoginLogoutButtonBeenPressed)
                    {
                        this.IsSuccessPromptVisible = false;
                        this.IsErrorPromptVisible = false;

                        this._loginLogoutDisableOverrule = false;
                        this.IsLoginLogoutButtonEnabled = this.RecalculateLoginLogoutEnabledState();

                        this.LoginLogoutButtonText = (string)GlobalHelpers.AppResourceDictionary["AccountPage_Logout_ButtonText"];
                    }
                    else
                    {
                        this.IsSuccessPromptVisible = true;
                        this.IsErrorPromptVisible = false;

                        this._loginLogoutDisableOverrule = false;
                        this.IsLoginLogoutButtonEnabled = this.RecalculateLoginLogoutEnabledState();

                        this.LoginLogoutButtonText = (string)GlobalHelpers.AppResourceDictionary["AccountPage_Logout_ButtonText"];
                    }
                }
                else
                {
                    // On failure the page returns to Login mode with editable credentials. The
                    // error text depends on the cause.
                    this.AreCredentialControlsEnabled = true;

                    this.IsErrorPromptVisible = true;
                    this.IsSuccessPromptVisible = false;

                    this.LoginLogoutButtonText = (string)GlobalHelpers.AppResourceDictionary["AccountPage_Login_ButtonText"];
                    this._loginLogoutDisableOverrule = false;
                    this.IsLoginLogoutButtonEnabled = this.RecalculateLoginLogoutEnabledState();

                    // Any missing stored value or zero secret length selects the
                    // credentials-not-provided text, and the error prompt is hidden again, so the
                    // page opens without an error prompt.
                    if (string.IsNullOrWhiteSpace(this._clientId)           ||
                        string.IsNullOrWhiteSpace(this._encryptedClientSecret) ||
                        string.IsNullOrWhiteSpace(this._userName)           ||
                        string.IsNullOrWhiteSpace(this._encryptedPassword)     ||
                        string.IsNullOrWhiteSpace(this._gsmKeyCode) ||
                        (this._securePasswordLength == 0) ||
                        (this._secureClientSecretLength == 0))
                    {
                        this.TextInErrorPanel = (string)GlobalHelpers.AppResourceDictionary["AccountPage_ErrorPanel_CredentialsNotProvided"];
                        this.IsErrorPromptVisible = false;
                    }
                    else
                    {
                        // With full credentials, a faulted SDK creation means the client could not
                        // be built. Otherwise the GSM request itself failed.
                        if (createUnityAPITaskCompletion.IsFaulted)
                        {
                            this.TextInErrorPanel = (string)GlobalHelpers.AppResourceDictionary["AccountPage_ErrorPanel_SdkClientCouldNotBeEstablished"];
                        }
                        else
                        {
                            this.TextInErrorPanel = (string)GlobalHelpers.AppResourceDictionary["AccountPage_ErrorPanel_NoAccessToGSM"];
                        }
                    }
                }
            }
        }

        protected void CloseLogoutBannerButton()
        {
            // Only hides the banner; the logout state itself is unchanged.
            this.IsLogoutBannerVisible = false;
        }
        #endregion
    }
}
