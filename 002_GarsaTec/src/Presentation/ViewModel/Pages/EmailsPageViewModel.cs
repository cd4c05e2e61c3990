/*
 * Backs the page that edits report-email content and recipients: subject, body, the To recipient
 * and two BCC options. Values live in fields and are copied into the Emails section of the shared
 * settings through ApplicationService.SettingsRepository. Most setters save immediately, but the
 * BCC recipient text reaches settings only through SaveConfiguration, which OnHide calls. Settings
 * are loaded only on the first OnShow. The recipient saved here is what EmailServerPageViewModel
 * reads for its test email.
 */
using GarsaTec.Application.Service;
using GarsaTec.Application.Model;

namespace GarsaTec.Presentation.ViewModel.Pages
{
    public class EmailsPageViewModel : BaseNotifyPropertyChanged, IPageViewModel
    {
        private string _emailSubject;
        private string _emailBody;
        private string _toEmailRecipient;
        private string _bccEmailRecipients;
        private bool _enableEmailingBCCList = true;
        /// <summary>
        /// Both BCC flags default to true until LoadConfiguration replaces them with the stored
        /// values.
        /// </summary>
        private bool _shouldEmailBCCListOnNewSites = true;

        private bool _isInitialLoad = true;

        #region Properties

        public string PageName { get { return "Emails"; } }

        public string EmailSubject
        {
            get { return _emailSubject; }
            set
            {
                _emailSubject = value;
                OnPropertyChanged("EmailSubject");

                ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
                {
                    applicationSettings.Emails.EmailSubject = _emailSubject;
                });
                ApplicationService.SettingsRepository.SaveSettings();
            }
        }

        public string EmailBody
        {
            get { return _emailBody; }
            set
            {
                _emailBody = value;
                OnPropertyChanged("EmailBody");

                ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
                {
                    applicationSettings.Emails.EmailBody = _emailBody;
                });
                ApplicationService.SettingsRepository.SaveSettings();
            }
        }

        /// <summary>
        /// Saving at once lets EmailServerPageViewModel pick up the new recipient on its next show,
        /// since it re-reads this setting every time.
        /// </summary>
        public string ToEmailRecipient
        {
            get { return _toEmailRecipient; }
            set
            {
                _toEmailRecipient = value;
                OnPropertyChanged("ToEmailRecipient");

                ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
                {
                    applicationSettings.Emails.ToEmailRecipient = _toEmailRecipient;
                });
                ApplicationService.SettingsRepository.SaveSettings();
            }
        }

        /// <summary>
        /// Clearing the text (null, empty or whitespace only) forces both BCC flags off, and their
        /// setters save immediately. The text itself is not saved here but in SaveConfiguration.
        /// Typing text again does not turn the flags back on.
        /// </summary>
        public string BCCEmailRecipients
        {
            get { return _bccEmailRecipients; }
            set
            {
                _bccEmailRecipients = value;
                if (string.IsNullOrWhiteSpace(_bccEmailRecipients))
                {
                    EnableEmailingBCCList = false;
                    ShouldEmailBCCListOnNewSites = false;
                }
                OnPropertyChanged("BCCEmailRecipients");
            }
        }

        public bool EnableEmailingBCCList
        {
            get { return _enableEmailingBCCList; }
            set
            {
                _enableEmailingBCCList = value;
                OnPropertyChanged("EnableEmailingBCCList");

                ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
                {
                    applicationSettings.Emails.EnableEmailingBCCList = _enableEmailingBCCList;
                });
                ApplicationService.SettingsRepository.SaveSettings();
            }
        }

        public bool ShouldEmailBCCListOnNewSites
        {
            get { return _shouldEmailBCCListOnNewSites; }
            set
            {
                _shouldEmailBCCListOnNewSites = value;
                OnPropertyChanged("ShouldEmailBCCListOnNewSites");

                ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
                {
                    applicationSettings.Emails.ShouldEmailBCCListOnNewSites = _shouldEmailBCCListOnNewSites;
                });
                ApplicationService.SettingsRepository.SaveSettings();
            }
        }

        #endregion

        #region Constructor

        public EmailsPageViewModel()
        {
        }

        #endregion

        #region Public Methods

        public void OnShow()
        {
            RefreshData();
        }

        /// <summary>
        /// Writes every field, including the BCC text that its setter leaves unsaved.
        /// </summary>
        public void OnHide()
        {
            SaveConfiguration();
        }

        /// <summary>
        /// Writes all six fields in one settings pass, then saves. It is the only place the BCC
        /// recipient text is written to settings.
        /// </summary>
        public void SaveConfiguration()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                applicationSettings.Emails.EmailSubject = _emailSubject;
                applicationSettings.Emails.EmailBody = _emailBody;
                applicationSettings.Emails.ToEmailRecipient = _toEmailRecipient;
                applicationSettings.Emails.BCCEmailRecipients = _bccEmailRecipients;
                applicationSettings.Emails.EnableEmailingBCCList = _enableEmailingBCCList;
                applicationSettings.Emails.ShouldEmailBCCListOnNewSites = _shouldEmailBCCListOnNewSites;
            });
            ApplicationService.SettingsRepository.SaveSettings();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Assigns fields directly, so the setters' BCC clearing rule is not applied to loaded
        /// values. No saves or change notifications happen here either.
        /// </summary>
        private void LoadConfiguration()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                _emailSubject = applicationSettings.Emails.EmailSubject;
                _emailBody = applicationSettings.Emails.EmailBody;
                _toEmailRecipient = applicationSettings.Emails.ToEmailRecipient;
                _bccEmailRecipients = applicationSettings.Emails.BCCEmailRecipients;
                _enableEmailingBCCList = applicationSettings.Emails.EnableEmailingBCCList;
                _shouldEmailBCCListOnNewSites = applicationSettings.Emails.ShouldEmailBCCListOnNewSites;
            });
        }

        /// <summary>
        /// Only the first call loads from settings. Later shows keep the in-memory values and
        /// re-read nothing, unlike the email server page, which refreshes its recipient.
        /// </summary>
        private void RefreshData()
        {
            if (_isInitialLoad)
            {
                LoadConfiguration();
                _isInitialLoad = false;
            }
        }

        #endregion
    }
}
