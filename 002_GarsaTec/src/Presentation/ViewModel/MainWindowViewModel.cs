/*
 * Holds the main window's state. Window size and maximised state are persisted through
 * ApplicationService.SettingsRepository on every set, and the sidebar flag is read from and
 * written to that repository on each access. A PageManagerViewModel owns the set of page view
 * models, and Sites is rebuilt when the API service object changes. Two commands open modal
 * windows for settings and account, both styled from the shared Styles.xaml dictionary.
 */
using System;
using System.Windows;
using System.Windows.Input;
using GarsaTec.Application.Model;
using GarsaTec.Application.Service;
using GarsaTec.Domain.Repository;
using GarsaTec.Presentation.ViewModel.Dialogs;
using GarsaTec.Presentation.ViewModel.Pages;

namespace GarsaTec.Presentation.ViewModel
{
    /// <summary>
    /// Restores the window layout and account data from settings, builds the pages, and opens
    /// Welcome when it is to be shown, else Account or Overview depending on whether an account
    /// is stored.
    /// </summary>
    public class MainWindowViewModel : BaseNotifyPropertyChanged
    {
        // ======================================================================

        public MainWindowViewModel()
        {
            _pageManager = new PageManagerViewModel();

            // These stay null or false if the callback sets nothing. A null clientId makes the
            // `||` chain below true before DecryptPassword is ever called, which leads to
            // "Account" unless the welcome page is to be shown.
            string clientId = null;
            string userName = null;
            string gsmKeycode = null;
            string passwordEncypted = null;
            string clientSecretEncrypted = null;
            bool showWelcomePage = false;

            ApplicationService.SettingsRepository.ProcessApplicationSettings(delegate (ApplicationSettingsModel applicationSettings)
            {
                // Each assignment goes through its property setter. That setter writes the value
                // back into the settings, calls SaveSettings and raises a change notification.
                WindowHeight = applicationSettings.Overall.WindowHeight;
                WindowWidth = applicationSettings.Overall.WindowWidth;
                // Only maximised or normal is restored. A stored state can never bring the window
                // back minimised.
                WindowState = applicationSettings.Overall.IsWindowMaximized ? WindowState.Maximized : WindowState.Normal;

                userName = applicationSettings.Account.UserName;
                passwordEncypted = applicationSettings.Account.PasswordEncrypted;
                clientId = applicationSettings.Account.ClientId;
                clientSecretEncrypted = applicationSettings.Account.ClientSecretEncrypted;
                gsmKeycode = applicationSettings.Account.GSMKeycode;
                showWelcomePage = applicationSettings.Overall.ShowWelcomePage;
            });

            // BUILD: Check whether the user has previously stored an account.
            bool hasNoAccountDetails = string.IsNullOrWhiteSpace(clientId) ||
                string.IsNullOrWhiteSpace(userName) ||
                string.IsNullOrWhiteSpace(gsmKeycode) ||
                ApplicationSettingsModel_Account.DecryptPassword(clientSecretEncrypted).Length == 0 ||
                ApplicationSettingsModel_Account.DecryptPassword(passwordEncypted).Length == 0;

            // BUILD: If the user hasn't got the application setup properly, take them to the account page.
            _pageManager.Initialize(new System.Collections.Generic.HashSet<IPageViewModel>()
            {
                new OverviewPageViewModel(),
                new ReportsPageViewModel(),
                new SitesPageViewModel(),
                new EmailsPageViewModel(),
                new RecurrencePageViewModel(),
                new EmailServerPageViewModel(),
                new AccountPageViewModel(),
                new SettingsPageViewModel(),
                new WelcomePageViewModel()
            },
            showWelcomePage ? "Welcome" : hasNoAccountDetails ? "Account" : "Overview");

            // The handler is attached after Initialize, so any raise of this event during
            // Initialize itself is not seen here.
            ApplicationService.Initialize();
            ApplicationService.UnityAPIServiceObjectChanged += UnityAPIServiceObjectChanged;
        }

        // ======================================================================

        public void UnityAPIServiceObjectChanged(object sender, EventArgs args)
        {
            // Replaces the Sites page with a new instance so it picks up the new service object,
            // and shows the new one if the old one was on screen.
            var sitesPage = (SitesPageViewModel)PageManager.GetPage("Sites");
            // Removal comes before adding because GetPage and RemovePage use SingleOrDefault,
            // which throws when more than one page matches a name. sitesPage keeps the old
            // instance for the reference comparison below.
            PageManager.RemovePage("Sites");
            PageManager.AddPage(new SitesPageViewModel());
            // CurrentPage still points at the removed instance until ShowPage swaps in the new one
            // by name.
            if (PageManager.CurrentPage == sitesPage) PageManager.ShowPage("Sites");
        }

        // ======================================================================

        public void ExecuteSettingsCommand()
        {
            // The view model is the window's Content, so WPF renders it through a data template if
            // one applies. That is why the styles dictionary is loaded into the window's own
            // Resources.
            Window SettingsWindow = new Window()
            {
                Content = new SettingsViewModel(this),
                Title = "Settings",
                Width = 400,
                MinWidth = 300,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.Height,
                Resources = new ResourceDictionary() { Source = new Uri("/GarsaTec;component/Presentation/Styles/Styles.xaml", UriKind.Relative) }
            };

            // Blocks until the window closes. The returned DialogResult is not used.
            SettingsWindow.ShowDialog();
        }

        // ======================================================================

        public void ExecuteAccountCommand()
        {
            Window AccountWindow = new Window()
            {
                Content = new AccountViewModel(this),
                Title = "Account",
                Width = 700,
                MinWidth = 700,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.Height,
                Resources = new ResourceDictionary() { Source = new Uri("/GarsaTec;component/Presentation/Styles/Styles.xaml", UriKind.Relative) }
            };

            // Modal as well: the main window is blocked until the account window is closed.
            AccountWindow.ShowDialog();
        }

        // ======================================================================

        protected void SidebarCollapsedModeChanged()
        {
            // The button text is derived from IsSidebarCollapsed, so both properties are notified
            // together.
            OnPropertyChanged(nameof(IsSidebarCollapsed));
            OnPropertyChanged(nameof(MenuHideUnhideTextBlock));
        }

        // ======================================================================

        private static object _lock = new Object();
        private PageManagerViewModel _pageManager;
        public PageManagerViewModel PageManager
        {
            get
            {
                return _pageManager;
            }
        }

        /// <summary>
        /// Captured from ApplicationService.SettingsRepository when the instance is constructed.
        /// IsSidebarCollapsed uses this field, while the window properties read the static property
        /// each time.
        /// </summary>
        private SettingsRepository settingsRepository = ApplicationService.SettingsRepository;  

        /// <summary>
        /// The static lock guards the three window fields and is shared by every instance of this
        /// class.
        /// </summary>
        private double _windowHeight;
        public double WindowHeight
        {
            get
            {
                lock (_lock)
                {
                    return _windowHeight;
                }
            }
            set
            {
                lock (_lock)
                {
                    _windowHeight = value;
                }

                // Every change is written and saved at once, so each resize reaches storage.
                ApplicationService.SettingsRepository.ProcessApplicationSettings(delegate (ApplicationSettingsModel applicationSettings)
                {
                    applicationSettings.Overall.WindowHeight = _windowHeight;
                });

                ApplicationService.SettingsRepository.SaveSettings();
                OnPropertyChanged(nameof(WindowHeight));
            }
        }

        private double _windowWidth;
        public double WindowWidth
        {
            get
            {
                lock (_lock)
                {
                    return _windowWidth;
                }
            }
            set
            {
                lock (_lock)
                {
                    _windowWidth = value;
                }

                ApplicationService.SettingsRepository.ProcessApplicationSettings(delegate (ApplicationSettingsModel applicationSettings)
                {
                    applicationSettings.Overall.WindowWidth = _windowWidth;
                });

                ApplicationService.SettingsRepository.SaveSettings();
                OnPropertyChanged(nameof(WindowWidth));
            }
        }

        private WindowState _windowState;
        public WindowState WindowState
        {
            get
            {
                lock (_lock)
                {
                    return _windowState;
                }
            }
            set
            {
                lock (_lock)
                {
                    _windowState = value;
                }

                ApplicationService.SettingsRepository.ProcessApplicationSettings(delegate (ApplicationSettingsModel applicationSettings)
                {
                    // Any state other than Maximized, minimised included, is stored as not
                    // maximised.
                    applicationSettings.Overall.IsWindowMaximized = _windowState == WindowState.Maximized ? true : false;
                });

                ApplicationService.SettingsRepository.SaveSettings();
                OnPropertyChanged(nameof(WindowState));
            }
        }

        private ICommand _showSettingsCommand;
        public ICommand ShowSettingsCommand
        {
            get
            {
                // Built on first read and reused, like the other command properties.
                if (_showSettingsCommand == null)
                {
                    _showSettingsCommand = new RelayCommand(
                        param => ExecuteSettingsCommand()
                    );
                }

                return _showSettingsCommand;
            }
        }

        private ICommand _showAccountCommand;
        public ICommand ShowAccountCommand
        {
            get
            {
                if (_showAccountCommand == null)
                {
                    _showAccountCommand = new RelayCommand(
                        param => ExecuteAccountCommand()
                    );
                }

                return _showAccountCommand;
            }
        }

        public string MenuHideUnhideTextBlock
        {
            get
            {
                // "<<" is shown while the sidebar is expanded, ">>" while it is collapsed.
                if (!IsSidebarCollapsed)
                {
                    return "<<";
                }
                else
                {
                    return ">>";
                }
            }
        }

        public bool IsSidebarCollapsed
        {
            get
            {
                // There is no backing field; each read asks the settings repository, so the value
                // follows whatever is stored there.
                bool isSidebarCollapsed = false;
                settingsRepository.ProcessApplicationSettings(delegate (ApplicationSettingsModel applicationSettings)
                {
                    isSidebarCollapsed = applicationSettings.Overall.IsSidebarCollapsed;
                });

                return isSidebarCollapsed;
            }
            set
            {
                settingsRepository.ProcessApplicationSettings(delegate (ApplicationSettingsModel applicationSettings)
                {
                    applicationSettings.Overall.IsSidebarCollapsed = value;
                });

                // Save first, then notify, so bindings re-read a value that is already persisted.
                settingsRepository.SaveSettings();
                SidebarCollapsedModeChanged();
            }
        }
    }
}
