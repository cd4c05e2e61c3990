/*
 * Collects account credentials and a GSM key code in a dialog, tries them against the Unity API,
 * and persists them only after the whole attempt succeeds. The constructor copies the stored
 * account settings into private fields. OkButtonPressed builds a notification object with two
 * completion callbacks and asks ApplicationService to create a service from those fields. The
 * first callback reports whether the SDK client was created and the second whether GSM data could
 * be read. Only success of the second sets the save flag and raises the close event. When the view
 * then calls OnWindowClosed, SaveConfiguration installs the new service globally and writes the
 * fields back to the settings repository.
 */
#region Using Directives

using System;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using GarsaTec.Application.Model;
using GarsaTec.Application.Service;
using GarsaTec.Infrastructure;
using GarsaTec.Presentation.ViewModel.General;

#endregion

namespace GarsaTec.Presentation.ViewModel.Dialogs
{
    public class AccountViewModel : BaseNotifyPropertyChanged
    {
        #region Events

        // Event to close the dialog
        public event EventHandler<HasAppliedSettingsEventArgs> OnCloseThisWindow;

        #endregion Events

        #region Fields

        MainWindowViewModel _mainWindowViewModel = null;

        /// <summary>
        /// The password is kept only in encrypted form. It is loaded from settings, replaced by the
        /// SecurePassword setter, passed to the service and saved back.
        /// </summary>
        string _encryptedPassword;

        /// <summary>
        /// The client secret is also kept in encrypted form and goes through the same steps as
        /// _encryptedPassword.
        /// </summary>
        string _encryptedClientSecret;

        /// <summary>
        /// Set only when GSM data is fetched successfully. OnWindowClosed checks it, so a cancelled
        /// or failed dialog writes nothing to the settings.
        /// </summary>
        bool _shouldSaveConfig;

        /// <summary>
        /// Service created by the most recent OK press. SaveConfiguration copies it into
        /// ApplicationService only when it is not null.
        /// </summary>
        UnityAPIService _unityAPIService;

        #endregion Fields

        #region Properties

        ICommand _okCommand = null;
        public ICommand OkCommand
        {
            get
            {
                if (_okCommand == null)
                {
                    _okCommand = new RelayCommand(
                        (param) => this.OkButtonPressed(),
                        (param) => { return true; }
                    );
                }
                return _okCommand;
            }
        }

        string _userName;
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }

        string _clientId;
        public string ClientId
        {
            get { return _clientId; }
            set
            {
                _clientId = value;
                OnPropertyChanged(nameof(ClientId));
            }
        }

        /// <summary>
        /// The getter returns a new empty SecureString on every read, so the stored password never
        /// flows back to the view. The setter keeps only the encrypted result and raises no change
        /// notification.
        /// </summary>
        public SecureString SecurePassword
        {
            get
            {
                return new SecureString();
            }
            set
            {
                _encryptedPassword = ApplicationSettingsModel_Account.EncryptPassword(value);
            }
        }

        public SecureString SecureClientSecret
        {
            get
            {
                return new SecureString();
            }
            set
            {
                _encryptedClientSecret = ApplicationSettingsModel_Account.EncryptPassword(value);
            }
        }

        string _gsmKeyCode;
        public string GsmKeycode
        {
            get { return _gsmKeyCode; }
            set
            {
                _gsmKeyCode = value;
                OnPropertyChanged(nameof(GsmKeycode));
            }
        }

        string _statusText;
        public string StatusText
        {
            get { return _statusText; }
            set
            {
                _statusText = value;
                OnPropertyChanged(nameof(StatusText));
            }
        }

        bool _isOkButtonEnabled = true;
        public bool IsOkButtonEnabled
        {
            get { return _isOkButtonEnabled; }
            set
            {
                _isOkButtonEnabled = value;
                OnPropertyChanged(nameof(IsOkButtonEnabled));
            }
        }

        #endregion Properties

        #region Functions

        /// <summary>
        /// Fields are assigned directly rather than through the properties, so loading the stored
        /// values raises no PropertyChanged events.
        /// </summary>
        public AccountViewModel(MainWindowViewModel mainWindowsViewModel)
        {
            _mainWindowViewModel = mainWindowsViewModel;

            // Load all the settings
            ApplicationService.SettingsRepository.ProcessApplicationSettings(
                (ApplicationSettingsModel applicationSettings) =>
                {
                    _userName = applicationSettings.Account.UserName;
                    _clientId = applicationSettings.Account.ClientId;
                    _encryptedPassword = applicationSettings.Account.PasswordEncrypted;
                    _encryptedClientSecret = applicationSettings.Account.ClientSecretEncrypted;
                    _gsmKeyCode = applicationSettings.Account.GSMKeycode;
                }
            );
        }

        /// <summary>
        /// Called when the dialog closes. The save runs only if the GSM step succeeded, so closing
        /// after a failure, or without pressing OK, leaves the stored settings as they were.
        /// </summary>
        public void OnWindowClosed()
        {
            if (_shouldSaveConfig)
            {
                SaveConfiguration();
            }
        }

        /// <summary>
        /// The service is installed before the settings are touched. The repository is then updated
        /// field by field and saved in one call.
        /// </summary>
        protected void SaveConfiguration()
        {
            if (_unityAPIService != null)
            {
                ApplicationService.UnityAPIService = _unityAPIService;
            }

            ApplicationService.SettingsRepository.ProcessApplicationSettings(
                (ApplicationSettingsModel applicationSettings) =>
                {
                    applicationSettings.Account.UserName = _userName;
                    applicationSettings.Account.ClientId = _clientId;
                    applicationSettings.Account.PasswordEncrypted = _encryptedPassword;
                    applicationSettings.Account.ClientSecretEncrypted = _encryptedClientSecret;
                    applicationSettings.Account.GSMKeycode = _gsmKeyCode;
                }
            );

            ApplicationService.SettingsRepository.SaveSettings();
        }

        

        /// <summary>
        /// OK is disabled and a status text is shown while the attempt runs. Every failure path
        /// clears the status and re-enables OK, while success leaves it disabled as the dialog
        /// closes. Both callbacks are added before the notification is handed to
        /// CreateUnityAPIServiceObject.
        /// </summary>
        public void OkButtonPressed()
        {
            this.IsOkButtonEnabled = false;
            this.StatusText = (string)GlobalHelpers.AppResourceDictionary["AccountPage_ConnectingToUnity"];

            // API Client
            UnityAPIService.UnityAPIService_Notification notification = new UnityAPIService.UnityAPIService_Notification();
            // Reports creation of the SDK client. On success only the status text changes, because
            // the dialog still waits for the GSM callback.
            notification.CreateUnityAPISDK_FurtherActionsAfterTask.Add((context, task) =>
                {
                    if (task.IsSuccessfullyCompleted)
                    {
                        this.StatusText = (string)GlobalHelpers.AppResourceDictionary["AccountPage_ConnectionEstablished"];
                    }
                    else
                    {
                        MessageBox.Show((string)GlobalHelpers.AppResourceDictionary["AccountPage_SdkClientCouldNotBeEstablished"], (string)GlobalHelpers.AppResourceDictionary["AccountPage_SdkClientCouldNotBeEstablished_Caption"]);

                        Logger.LogString("AccountViewModel: Setting of credentials/GSM data failed. Reason: " + task.Exception.ToString());

                        this.StatusText = "";
                        this.IsOkButtonEnabled = true;
                    }
                }
            );

            // Final step. Failure shows a message, logs the exception and re-enables OK; success
            // marks the settings for saving and closes the dialog with HasAppliedSettings true.
            notification.GetGSMData_FurtherActionsAfterTask.Add((context, task) =>
                {
                    if (!task.IsSuccessfullyCompleted)
                    {
                        MessageBox.Show((string)GlobalHelpers.AppResourceDictionary["AccountPage_NoAccessToGSM"], (string)GlobalHelpers.AppResourceDictionary["AccountPage_NoAccessToGSM_Caption"]);

                        Logger.LogString("AccountViewModel: Setting of credentials/GSM data failed. Reason: " + task.Exception.ToString());

                        this.StatusText = "";
                        this.IsOkButtonEnabled = true;
                    }
                    else
                    {
                        this.StatusText = "";

                        _shouldSaveConfig = true;

                        CloseThisWindow(hasAppliedSettings: true);
                    }

                }
            );

            // The returned service is kept until SaveConfiguration runs. The credentials are
            // passed in their encrypted form.
            _unityAPIService = ApplicationService.CreateUnityAPIServiceObject(_userName, _encryptedPassword, _clientId, _encryptedClientSecret, _gsmKeyCode, notification);
        }


        /// <summary>
        /// Raises the close event only if a handler is attached. The default of false reports that
        /// nothing was applied.
        /// </summary>
        protected void CloseThisWindow(bool hasAppliedSettings = false)
        {
            if (OnCloseThisWindow != null)
            {
                HasAppliedSettingsEventArgs passInArgs = new HasAppliedSettingsEventArgs { HasAppliedSettings = hasAppliedSettings };

                OnCloseThisWindow(this, passInArgs);
            }
        }

        /// <summary>
        /// Class to give flag to the this. Whether the settings were acceptable for the saving or it 
        /// was canceled.
        /// </summary>
        public class HasAppliedSettingsEventArgs : EventArgs
        {
            public bool HasAppliedSettings { get; set; }
        }

        #endregion Functions
    }
}
