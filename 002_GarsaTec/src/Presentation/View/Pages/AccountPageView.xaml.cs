using System;
using System.Windows;
using System.Windows.Controls;
using GarsaTec.Application.Model;
using GarsaTec.Application.Service;
using GarsaTec.Presentation.ViewModel.Pages;

namespace GarsaTec.Presentation.View.Pages
{
    /// <summary>
    /// Interaction logic for AccountPageView.xaml
    /// </summary>
    public partial class AccountPageView : UserControl
    {
        /// <summary>
        /// A PasswordBox cannot be data bound, so the stored secrets are written into the boxes
        /// here, and typed ones are handed to the view model from the change handlers.
        /// </summary>
        public AccountPageView()
        {
            InitializeComponent();

            // The view model arrives after the constructor, through the page's DataTemplate.
            DataContextChanged += DataContextChangedInternal;

            // With no DataContext yet, the change handlers pass nothing on while the boxes are
            // filled.
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                Password.Password = GlobalHelpers.ConvertSecureToPlainString(ApplicationSettingsModel_Account.DecryptPassword(applicationSettings.Account.PasswordEncrypted));
                ClientSecret.Password = GlobalHelpers.ConvertSecureToPlainString(ApplicationSettingsModel_Account.DecryptPassword(applicationSettings.Account.ClientSecretEncrypted));
            });
        }

        /// <summary>
        /// Logging out clears the secrets in the view model, which asks the view to clear its boxes.
        /// </summary>
        private void DataContextChangedInternal(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is AccountPageViewModel oldViewModel)
            {
                oldViewModel.OnResetPassword -= ResetPasswordHandler;
                oldViewModel.OnResetClientSecret -= ResetClientSecretHandler;
            }

            if (e.NewValue is AccountPageViewModel newViewModel)
            {
                newViewModel.OnResetPassword += ResetPasswordHandler;
                newViewModel.OnResetClientSecret += ResetClientSecretHandler;
            }
        }

        private void ResetPasswordHandler(object sender, EventArgs e)
        {
            Password.Clear();
        }

        private void ResetClientSecretHandler(object sender, EventArgs e)
        {
            ClientSecret.Clear();
        }

        /// <summary>
        /// Event - Password Box
        /// </summary>
        private void PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            // Passes the SecureString itself so the plain text never goes through a binding.
            if (DataContext is AccountPageViewModel viewModel)
            {
                viewModel.SecurePassword = ((PasswordBox)sender).SecurePassword;
            }
        }

        /// <summary>
        /// Event - Client Secret
        /// </summary>
        private void ClientSecretChanged(object sender, RoutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            if (DataContext is AccountPageViewModel viewModel)
            {
                viewModel.SecureClientSecret = ((PasswordBox)sender).SecurePassword;
            }
        }
    }
}
