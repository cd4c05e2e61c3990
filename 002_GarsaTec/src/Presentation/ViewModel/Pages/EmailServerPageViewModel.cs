/*
 * Backs the outgoing-mail server settings page and its test-email button. Each editable property
 * stores its value in a field, copies it into the shared application settings through
 * ApplicationService.SettingsRepository and saves at once. OnHide then writes every field again.
 * OnShow loads the persisted values only on the first show; later shows re-read just the
 * recipient, which EmailsPageViewModel edits. The test command runs a PowerShell module on a
 * background thread, choosing either an Outlook or an SMTP send function, and sets the prompt
 * flags from the result. Every prompt flag setter also re-raises the computed
 * IsBannerPanelVisible.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

using GarsaTec.Application.Service;
using GarsaTec.Application.Model;
using GarsaTec.Infrastructure;
using System.IO;

namespace GarsaTec.Presentation.ViewModel.Pages
{
    public class EmailServerPageViewModel : BaseNotifyPropertyChanged, IPageViewModel
    {
        private string _emailUserName;
        /// <summary>
        /// Holds the encrypted form of the password. The same string is written to settings and
        /// passed to the SMTP test call.
        /// </summary>
        private string _emailUserPassword;
        private string _emailServerName;
        private string _emailServerPort;
        private string _fromEmailAddress;
        /// <summary>
        /// Defaults to SMTP mode with TLS on until LoadConfiguration overwrites both flags from
        /// settings.
        /// </summary>
        private bool _isSMTPEnabled = true;
        private bool _isTLSEnabled = true;
        private ICommand _testConnectionCommand;
        /// <summary>
        /// No public setter here. It is read from the Emails section of settings by
        /// LoadConfiguration and LoadEmailRecipientOnly, and an empty value blocks the test send.
        /// </summary>
        private string _toEmailRecipient;

        /// <summary>
        /// Cleared by the first RefreshData so the full load from settings happens once. Later
        /// shows keep the in-memory edits.
        /// </summary>
        private bool _isInitialLoad = true;

        private bool _isErrorPromptVisible;
        private bool _isErrorNoEmailPromptVisible;
        private bool _isSuccessPromptVisible;
        private bool _isInfoPromptVisible;
        private bool _isLoadingPromptVisible;
        private bool _isWarningBannerOutlookMissingVisible;

        #region Properties

        public string PageName { get { return "EmailServer"; } }

        /// <summary>
        /// Every assignment persists immediately, not only when the page is hidden. The other
        /// string settings below follow the same store, notify, copy and save pattern.
        /// </summary>
        public string EmailUserName
        {
            get { return _emailUserName; }
            set
            {
                _emailUserName = value;
                OnPropertyChanged("EmailUserName");

                ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
                {
                    applicationSettings.EmailServer.EmailUserName = _emailUserName;
                });
                ApplicationService.SettingsRepository.SaveSettings();
            }
        }

        /// <summary>
        /// The getter decrypts the stored ciphertext on each read. The setter encrypts the incoming
        /// SecureString before storing, notifying and saving it.
        /// </summary>
        public SecureString EmailUserPassword
        {
            get { return ApplicationSettingsModel_EmailServer.DecryptPassword(_emailUserPassword); }
            set
            {
                _emailUserPassword = ApplicationSettingsModel_EmailServer.EncryptPassword(value);
                OnPropertyChanged("EmailUserPassword");

                ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
                {
                    applicationSettings.EmailServer.EmailUserPasswordEncrypted = _emailUserPassword;
                });
                ApplicationService.SettingsRepository.SaveSettings();
            }
        }

        public string EmailServerName
        {
            get { return _emailServerName; }
            set
            {
                _emailServerName = value;
                OnPropertyChanged("EmailServerName");

                ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
                {
                    applicationSettings.EmailServer.EmailServerName = _emailServerName;
                });
                ApplicationService.SettingsRepository.SaveSettings();
            }
        }

        public string EmailServerPort
        {
            get { return _emailServerPort; }
            set
            {
                _emailServerPort = value;
                OnPropertyChanged("EmailServerPort");

                ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
                {
                    applicationSettings.EmailServer.EmailServerPort = _emailServerPort;
                });
                ApplicationService.SettingsRepository.SaveSettings();
            }
        }

        public string FromEmailAddress
        {
            get { return _fromEmailAddress; }
            set
            {
                _fromEmailAddress = value;
                OnPropertyChanged("FromEmailAddress");

                ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
                {
                    applicationSettings.EmailServer.FromEmailAddress = _fromEmailAddress;
                });
                ApplicationService.SettingsRepository.SaveSettings();
            }
        }

        /// <summary>
        /// Result prompts are cleared only when the mode actually changes, so re-assigning the same
        /// value keeps the current test outcome. The server, sender and port notifications are
        /// re-raised so bindings that depend on the mode refresh too. The Outlook warning is
        /// recomputed after the new mode has been saved.
        /// </summary>
        public bool IsSMTPEnabled
        {
            get { return _isSMTPEnabled; }
            set
            {
                //Clear any validation prompts if user toggles
                if (_isSMTPEnabled != value)
                {
                    IsSuccessPromptVisible = false;
                    IsErrorPromptVisible = false;
                    IsLoadingPromptVisible = false;
                }

                _isSMTPEnabled = value;

                //Show info prompt if smtp is off, hide if smtp is on
                if (_isSMTPEnabled)
                {
                    IsInfoPromptVisible = false;
                }
                else
                {
                    IsInfoPromptVisible = true;
                }

                OnPropertyChanged("IsSMTPEnabled");
                OnPropertyChanged("EmailServerName");
                OnPropertyChanged("FromEmailAddress");
                OnPropertyChanged("EmailServerPort");

                ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
                {
                    applicationSettings.EmailServer.IsSMTPEnabled = _isSMTPEnabled;
                });

                ApplicationService.SettingsRepository.SaveSettings();

                IsWarningBannerOutlookMissingVisible = GlobalHelpers.ShowOutlookWarning();
            }
        }

        public bool IsTLSEnabled
        {
            get { return _isTLSEnabled; }
            set
            {
                _isTLSEnabled = value;
                OnPropertyChanged("IsTLSEnabled");

                ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
                {
                    applicationSettings.EmailServer.IsTLSEnabled = _isTLSEnabled;
                });
                ApplicationService.SettingsRepository.SaveSettings();
            }
        }

        /// <summary>
        /// Created lazily once and reused. ConfigureAwait(false) lets the continuation after the
        /// test run resume off the UI thread.
        /// </summary>
        public ICommand TestConnectionCommand
        {
            get
            {
                if (_testConnectionCommand == null)
                {
                    _testConnectionCommand = new RelayCommand(
                        async (param) => await TestConnectionButtonPressed().ConfigureAwait(false)
                    );
                }
                return _testConnectionCommand;
            }
        }

        /// <summary>
        /// Every prompt flag setter also raises IsBannerPanelVisible, because that property has no
        /// field of its own and is only re-read when notified.
        /// </summary>
        public bool IsErrorPromptVisible
        {
            get { return _isErrorPromptVisible; }
            set
            {
                _isErrorPromptVisible = value;
                OnPropertyChanged("IsErrorPromptVisible");
                OnPropertyChanged("IsBannerPanelVisible");
            }
        }

        public bool IsErrorNoEmailPromptVisible
        {
            get { return _isErrorNoEmailPromptVisible; }
            set
            {
                _isErrorNoEmailPromptVisible = value;
                OnPropertyChanged("IsErrorNoEmailPromptVisible");
                OnPropertyChanged("IsBannerPanelVisible");
            }
        }

        public bool IsSuccessPromptVisible
        {
            get { return _isSuccessPromptVisible; }
            set
            {
                _isSuccessPromptVisible = value;
                OnPropertyChanged("IsSuccessPromptVisible");
                OnPropertyChanged("IsBannerPanelVisible");
            }
        }

        public bool IsInfoPromptVisible
        {
            get { return _isInfoPromptVisible; }
            set
            {
                _isInfoPromptVisible = value;
                OnPropertyChanged("IsInfoPromptVisible");
                OnPropertyChanged("IsBannerPanelVisible");
            }
        }

        public bool IsLoadingPromptVisible
        {
            get { return _isLoadingPromptVisible; }
            set
            {
                _isLoadingPromptVisible = value;
                OnPropertyChanged("IsLoadingPromptVisible");
                OnPropertyChanged("IsBannerPanelVisible");
            }
        }

        public bool IsWarningBannerOutlookMissingVisible
        {
            get { return _isWarningBannerOutlookMissingVisible; }
            set
            {
                _isWarningBannerOutlookMissingVisible = value;
                OnPropertyChanged("IsWarningBannerOutlookMissingVisible");
                OnPropertyChanged("IsBannerPanelVisible");
            }
        }
        
        /// <summary>
        /// True when at least one of the six prompt or warning flags is set. It has no backing
        /// field and depends on those setters for change notifications.
        /// </summary>
        public bool IsBannerPanelVisible
        {
            get
            {
                return IsErrorPromptVisible || IsErrorNoEmailPromptVisible || IsSuccessPromptVisible || IsInfoPromptVisible || IsLoadingPromptVisible || IsWarningBannerOutlookMissingVisible;
            }
        }

        #endregion

        #region Constructor

        public EmailServerPageViewModel()
        {
        }

        #endregion

        #region Public Methods

        public void OnShow()
        {
            RefreshData();
        }

        /// <summary>
        /// In SMTP mode, an empty server name, sender address or port shows a blocking message box.
        /// The warning does not stop the save that follows.
        /// </summary>
        public void OnHide()
        {
            if (IsSMTPEnabled)
            {
                if (string.IsNullOrEmpty(EmailServerName) || string.IsNullOrEmpty(FromEmailAddress) || string.IsNullOrEmpty(EmailServerPort))
                {
                    ExecuteWarningMessageBox();
                }
            }

            SaveConfiguration();
        }

        /// <summary>
        /// Clears the success, info and error prompts before a run. A null or empty recipient shows
        /// the no-email error and returns before the loading prompt is set. The no-email flag is
        /// not reset here; the outcome setters in SendEmailFromPowerShell or RefreshData clear it.
        /// </summary>
        public async Task TestConnectionButtonPressed()
        {
            IsSuccessPromptVisible = false;
            IsInfoPromptVisible = false;
            IsErrorPromptVisible = false;

            if (string.IsNullOrEmpty(_toEmailRecipient))
            {
                IsErrorNoEmailPromptVisible = true;
                return;
            }

            IsLoadingPromptVisible = true;
            // The module path lookup and the whole PowerShell run execute on a thread-pool thread,
            // so the prompt flags set by SendEmailFromPowerShell change from that thread.
            await Task.Run(() =>
            {
                string emailModule = GetEmailModuleFullPath();
                SendEmailFromPowerShell(emailModule);
            }).ConfigureAwait(false);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes all seven server fields in one settings pass and saves. The recipient is not
        /// written back from this page.
        /// </summary>
        private void SaveConfiguration()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                applicationSettings.EmailServer.EmailUserName = _emailUserName;
                applicationSettings.EmailServer.EmailUserPasswordEncrypted = _emailUserPassword;
                applicationSettings.EmailServer.EmailServerName = _emailServerName;
                applicationSettings.EmailServer.EmailServerPort = _emailServerPort;
                applicationSettings.EmailServer.FromEmailAddress = _fromEmailAddress;
                applicationSettings.EmailServer.IsSMTPEnabled = _isSMTPEnabled;
                applicationSettings.EmailServer.IsTLSEnabled = _isTLSEnabled;
            });
            ApplicationService.SettingsRepository.SaveSettings();
        }

        /// <summary>
        /// Assigns the backing fields directly, bypassing the setters, so nothing is saved and no
        /// change notifications are raised for these values.
        /// </summary>
        private void LoadConfiguration()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                _emailUserName = applicationSettings.EmailServer.EmailUserName;
                _emailUserPassword = applicationSettings.EmailServer.EmailUserPasswordEncrypted;
                _emailServerName = applicationSettings.EmailServer.EmailServerName;
                _emailServerPort = applicationSettings.EmailServer.EmailServerPort;
                _fromEmailAddress = applicationSettings.EmailServer.FromEmailAddress;
                _isSMTPEnabled = applicationSettings.EmailServer.IsSMTPEnabled;
                _isTLSEnabled = applicationSettings.EmailServer.IsTLSEnabled;
                _toEmailRecipient = applicationSettings.Emails.ToEmailRecipient;
            });
        }

        /// <summary>
        /// Only the recipient is re-read. It can change on the Emails page between shows, while the
        /// server fields keep their in-memory values.
        /// </summary>
        private void LoadEmailRecipientOnly()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                _toEmailRecipient = applicationSettings.Emails.ToEmailRecipient;
            });
        }

        /// <summary>
        /// The first call does the full load; later calls refresh only the recipient. Every call
        /// then resets the result prompts, sets the info prompt from the SMTP mode and recomputes
        /// the Outlook warning.
        /// </summary>
        private void RefreshData()
        {
            if (_isInitialLoad)
            {
                LoadConfiguration();
                _isInitialLoad = false;
            }
            else
            {
                LoadEmailRecipientOnly();
            }

            IsSuccessPromptVisible = false;
            IsErrorPromptVisible = false;
            IsErrorNoEmailPromptVisible = false;
            IsLoadingPromptVisible = false;

            if (IsSMTPEnabled)
            {
                IsInfoPromptVisible = false;
            }
            else
            {
                IsInfoPromptVisible = true;
            }

            IsWarningBannerOutlookMissingVisible = GlobalHelpers.ShowOutlookWarning();
        }

        /// <summary>
        /// Adds three scripts to one pipeline in a new runspace: a process-scoped execution policy
        /// bypass, a forced global import of the module, and a single send command. Success is
        /// judged only by whether the error stream has entries after Invoke; returned objects are
        /// just logged. Any exception thrown in the block goes to the catch, which shows the error
        /// prompt and clears the loading prompt.
        /// </summary>
        private void SendEmailFromPowerShell(string scriptPath)
        {
            try
            {
                Runspace runspace = RunspaceFactory.CreateRunspace();
                runspace.Open();
                using (PowerShell PowerShellInstance = PowerShell.Create())
                {
                    PowerShellInstance.Runspace = runspace;

                    // Import Module
                    PowerShellInstance.AddScript(@"Set-ExecutionPolicy -Scope Process -ExecutionPolicy Bypass");
                    // The module path is single-quoted so spaces or apostrophes in the install
                    // directory survive. -Force re-imports the module on each test run.
                    PowerShellInstance.AddScript("Import-Module " + QuotePowerShell(scriptPath) + " -Global -Force");
                    if (!IsSMTPEnabled)
                    {
                        PowerShellInstance.AddScript(@"Send-OutlookEmail -listOfEmails " + ToPowerShellList(_toEmailRecipient) + " -subject 'Belnetia Universal Reporter Connection Test' -body 'This is a user initiated test email sent by the Belnetia Universal Reporter.'");
                    }
                    else
                    {
                        // SMTP mode passes the whole recipient string as one quoted argument,
                        // unlike the Outlook branch. It sends the stored encrypted password
                        // string, and maps the TLS flag to the literal $true or $false for
                        // -smtpUseSSL.
                        PowerShellInstance.AddScript(@"Send-SMTPEmail -listOfEmails " + QuotePowerShell(_toEmailRecipient) + " -subject 'Belnetia Universal Reporter Connection Test' -body 'This is a user initiated test email sent by the Belnetia Universal Reporter.' -smtpMailServer " + QuotePowerShell(EmailServerName) + " -smtpFrom " + QuotePowerShell(FromEmailAddress) + " -smtpPort " + QuotePowerShell(EmailServerPort) + " -smtpUsername " + QuotePowerShell(EmailUserName) + " -smtpPassword " + QuotePowerShell(_emailUserPassword) + " -smtpUseSSL " + (IsTLSEnabled ? "$true" : "$false"));
                    }

                    foreach (PSObject outputItem in PowerShellInstance.Invoke())
                    {
                        if (outputItem != null)
                        {
                            Logger.LogString("EmailServerPageViewModel: Output from PowerShell - " + outputItem.BaseObject);
                        }
                    }

                    // Checked after all output objects have been logged. Any non-terminating error
                    // at all switches the result to the error prompt.
                    if (PowerShellInstance.Streams.Error.Count > 0)
                    {
                        Logger.LogString(string.Format("EmailServerPageViewModel: {0} errors occurred while testing send email from PowerShell.", PowerShellInstance.Streams.Error.Count));
                        IsSuccessPromptVisible = false;
                        IsInfoPromptVisible = false;
                        IsErrorPromptVisible = true;
                        IsErrorNoEmailPromptVisible = false;
                        IsLoadingPromptVisible = false;
                    }
                    else
                    {
                        Logger.LogString(string.Format("EmailServerPageViewModel: Send email from PowerShell execution succeeded."));
                        IsSuccessPromptVisible = true;
                        IsInfoPromptVisible = false;
                        IsErrorPromptVisible = false;
                        IsErrorNoEmailPromptVisible = false;
                        IsLoadingPromptVisible = false;
                    }

                    // The individual errors are logged after the prompt flags are already set.
                    foreach (var error in PowerShellInstance.Streams.Error)
                    {
                        Logger.LogString("EmailServerPageViewModel: Error from PowerShell - " + error);
                    }
                }

                runspace.Close();
            }
            catch (Exception ex)
            {
                Logger.LogString("EmailServerPageViewModel: Sending test email failed. Reason: " + ex.ToString());
                IsSuccessPromptVisible = false;
                IsInfoPromptVisible = false;
                IsErrorPromptVisible = true;
                IsErrorNoEmailPromptVisible = false;
                IsLoadingPromptVisible = false;
            }
        }

        /// <summary>
        /// Wraps the value in single quotes and doubles every single-quote character inside it.
        /// That includes the typographic variants U+2018, U+2019, U+201A and U+201B, which
        /// PowerShell also accepts as single quotes. For example, O'Brien becomes 'O''Brien', and
        /// null becomes ''.
        /// </summary>
        private static string QuotePowerShell(string value)
        {
            string escaped = (value ?? string.Empty).Replace("'", "''").Replace("\u2018", "\u2018\u2018").Replace("\u2019", "\u2019\u2019").Replace("\u201A", "\u201A\u201A").Replace("\u201B", "\u201B\u201B");
            return "'" + escaped + "'";
        }

        private static string ToPowerShellList(string recipients)
        {
            return string.Join(",", (recipients ?? string.Empty).Split(',').Select(recipient => QuotePowerShell(recipient.Trim())));
        }

        /// <summary>
        /// Builds a fixed path under the tool directory, Main\Scripts\Modules\EmailModule.psm1.
        /// Whether the file exists is not checked here.
        /// </summary>
        private static string GetEmailModuleFullPath()
        {
            return Path.Combine(GlobalHelpers.DirectoryOfReportingTool, "Main", "Scripts", "Modules", "EmailModule.psm1");
        }

        /// <summary>
        /// Blocks until dismissed. Both the text and the caption come from the application resource
        /// dictionary and are cast to string.
        /// </summary>
        private void ExecuteWarningMessageBox()
        {
            MessageBox.Show((string)GlobalHelpers.AppResourceDictionary["EmailServerPage_SMTPEmpty"], (string)GlobalHelpers.AppResourceDictionary["EmailServerPage_SMTPEmpty_Caption"]);
        }

        #endregion
    }
}
