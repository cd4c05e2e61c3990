/*
 * Code-behind for the account dialog. It fills the two password boxes from the stored, encrypted
 * settings and passes their secure contents to the AccountViewModel whenever they change. When the
 * view model raises OnCloseThisWindow, it closes the host window and uses HasAppliedSettings as
 * the dialog result. The view model and window are wired up only once a non-null DataContext
 * arrives, and each handler casts DataContext to AccountViewModel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GarsaTec.Presentation.ViewModel.Dialogs;
using GarsaTec.Application.Service;
using GarsaTec.Application.Model;

namespace GarsaTec.Presentation.View.Dialogs {
    /// <summary>
    /// Interaction logic for AccountView.xaml
    /// </summary>
    public partial class AccountView : UserControl {

        public AccountView() {
            InitializeComponent();

            // Subscribed in the constructor because the DataContext is normally assigned after
            // construction, and the close wiring needs both it and the host window.
            this.DataContextChanged += DataContextChangedInternal;

            //Populate Password to fields
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings => {
                // Assigning Password raises PasswordChanged, so the decrypted value also reaches
                // the view model if a DataContext is already set.
                Password.Password = GlobalHelpers.ConvertSecureToPlainString(ApplicationSettingsModel_Account.DecryptPassword(applicationSettings.Account.PasswordEncrypted));
                ClientSecret.Password = GlobalHelpers.ConvertSecureToPlainString(ApplicationSettingsModel_Account.DecryptPassword(applicationSettings.Account.ClientSecretEncrypted));
            });
        }

        private void DataContextChangedInternal(object senderParam, DependencyPropertyChangedEventArgs eParam) {

            if (this.DataContext != null) {

                ((AccountViewModel)this.DataContext).OnCloseThisWindow += (sender, e) => CloseHandler(sender, e);
                Window.GetWindow(this).Closed += (sender, e) => WindowClosedHandler(sender, e);
            }
        }

        /// <summary>
        /// Runs when the view model asks to close; the view model decides the dialog result.
        /// </summary>
        void CloseHandler(object sender, AccountViewModel.HasAppliedSettingsEventArgs e) {
            if (e == null) {
                throw new ArgumentNullException("e");
            }

            // GetWindow returns null when the control is not hosted in a window, so closing is
            // skipped then.
            if (Window.GetWindow(this) != null) {
                Window.GetWindow(this).DialogResult = e.HasAppliedSettings;
                Window.GetWindow(this).Close();
            }
        }

        /// <summary>
        /// Cancel Button
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e) {
            // No DialogResult is set here, so a dialog shown with ShowDialog reports false.
            Window.GetWindow(this).Close();
        }

        /// <summary>
        /// Event - Password Box
        /// </summary>
        private void PasswordChanged(object sender, RoutedEventArgs e) {
            if (sender == null) {
                throw new ArgumentNullException("sender");
            }

            // Input typed before a DataContext exists is not forwarded to the view model.
            if (this.DataContext != null) {
                ((AccountViewModel)this.DataContext).SecurePassword = ((PasswordBox)sender).SecurePassword;
            }
        }


        /// <summary>
        /// Event - Client Secret
        /// </summary>
        private void ClientSecretChanged(object sender, RoutedEventArgs e) {
            if (sender == null) {
                throw new ArgumentNullException("sender");
            }

            if (this.DataContext != null) {
                ((AccountViewModel)this.DataContext).SecureClientSecret = ((PasswordBox)sender).SecurePassword;
            }
        }

        /// <summary>
        /// Lets the view model react to the window closing by any route, including Cancel.
        /// </summary>
        void WindowClosedHandler(object sender, EventArgs e) {
            ((AccountViewModel)this.DataContext).OnWindowClosed();
        }


    }
}
