/*
 * Shows the welcome page and keeps one setting, whether the page appears again, in step between a
 * checkbox and the stored application settings. The constructor reads the stored value into the
 * field. Every later assignment through the property writes the value back and saves it at once.
 */
#region Using Directives


using GarsaTec.Application.Model;
using GarsaTec.Application.Service;

#endregion

namespace GarsaTec.Presentation.ViewModel.Pages
{
    /// <summary>
    /// View model for the Welcome page.
    /// </summary>
    public class WelcomePageViewModel : BaseNotifyPropertyChanged, IPageViewModel
    {
        #region Properties
        public string PageName => "Welcome";
        bool _showWelcomePageAgain;

        public bool ShowWelcomePageAgain
        {
            get
            {
                return _showWelcomePageAgain;
            }
            set
            {
                // The field is updated before saving because the save callback reads it. The save
                // runs on every set, even when the value is unchanged.
                _showWelcomePageAgain = value;
                ShowWelcomePageAgain_SaveSettings();
                OnPropertyChanged(nameof(ShowWelcomePageAgain));
            }
        }
        #endregion Properties

        #region Functions

        /// <summary>
        /// RefreshData has an empty body, so showing the page changes nothing.
        /// </summary>
        public void OnShow()
        {
            RefreshData();
        }

        public void OnHide()
        {
        }

        public WelcomePageViewModel()
        {
            GetConfiguration();
        }


        void RefreshData()
        {
        }

        protected void GetConfiguration()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(
                (ApplicationSettingsModel applicationSettings) =>
                {
                    // Assigned to the field rather than the property, so loading the value does
                    // not trigger a save.
                    _showWelcomePageAgain = applicationSettings.Overall.ShowWelcomePage;
                }
            );
        }

        protected void ShowWelcomePageAgain_SaveSettings()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(
                (ApplicationSettingsModel applicationSettings) =>
                {
                    applicationSettings.Overall.ShowWelcomePage = _showWelcomePageAgain;
                }
            );

            ApplicationService.SettingsRepository.SaveSettings();
        }

        #endregion Functions
    }
}
