using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using GarsaTec.Application.Service;
using GarsaTec.Presentation.ViewModel.Pages;
using GarsaTec.Application.Model;
using GarsaTec.Infrastructure;

namespace GarsaTec.Presentation.View.Pages
{
    /// <summary>
    /// Interaction logic for EmailServerPageView.xaml
    /// </summary>
    public partial class EmailServerPageView : UserControl
    {
        /// <summary>
        /// Page for the mail server settings, with the password kept out of binding and handled
        /// here.
        /// </summary>
        public EmailServerPageView()
        {
            this.InitializeComponent();

            // Shows the saved password in the box at load; an empty stored value leaves the box
            // blank.
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                if(!String.IsNullOrEmpty(applicationSettings.EmailServer.EmailUserPasswordEncrypted))
                {
                    // Setting Password raises PasswordChanged, which hands the SecurePassword to
                    // the view model when a DataContext is already set.
                    this.UserPassword.Password = GlobalHelpers.ConvertSecureToPlainString(ApplicationSettingsModel_EmailServer.DecryptPassword(applicationSettings.EmailServer.EmailUserPasswordEncrypted));
                }
            });
        }        

        /// <summary>
        /// Update the EmailUserPassword on the ViewModel
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void PasswordChanged(object sender, RoutedEventArgs e)
        {
            // A PasswordBox has no bindable Password, so this handler is the only path that passes
            // the typed value to the view model.
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            // add underlying secure string to viewmodel
            if (this.DataContext != null)
            {
                ((EmailServerPageViewModel)this.DataContext).EmailUserPassword = ((PasswordBox)sender).SecurePassword;
            }
        }

        /// <summary>
        /// Launches URL when cicking the hyperlink.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void HelpLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof(e));
            }

            try
            {
                // The shell opens the help address in the default browser; failures are only
                // logged and the event is left unhandled.
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
                e.Handled = true;
            }
            catch (Exception ex)
            {
                Logger.LogString("EmailServerPageView: HelpLink_RequestNavigate failed. Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the visibility to Collapsed for the 'outlook window not found' panel.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void WarningPanelOutlookMissingCloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Hides the panel locally only; the binding to IsWarningBannerOutlookMissingVisible can show
            // it again when that value changes.
            this.WarningPanelOutlookMissing.Visibility = Visibility.Collapsed;
        }
    }
}
