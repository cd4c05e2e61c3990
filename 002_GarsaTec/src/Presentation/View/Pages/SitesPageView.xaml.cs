using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using GarsaTec.Infrastructure;
using GarsaTec.Presentation.Model;

namespace GarsaTec.Presentation.View.Pages {
    /// <summary>
    /// Interaction logic for SitesPageView.xaml
    /// </summary>
    public partial class SitesPageView : UserControl {
        /// <summary>
        /// Constructor
        /// </summary>
        public SitesPageView() {
            // The e-mail box handlers rely on the text boxes created here from the XAML.
            InitializeComponent();
        }

        /// <summary>
        /// Event - Click (ErrorPanelCloseButton)
        /// </summary>
        private void ErrorPanelCloseButton_Click(object sender, RoutedEventArgs e) {
            // Hiding the panel does not clear the error that caused it.
            ErrorPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Event - Click (SuccessPanelCloseButton)
        /// </summary>
        private void SuccessPanelCloseButton_Click(object sender, RoutedEventArgs e) {
            // Collapsed so the space is given back to the rest of the page.
            SuccessPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Event - RequestNavigate (HelpLink)
        /// </summary>
        private void HelpLink_RequestNavigate(object sender, RequestNavigateEventArgs e) {
            // Thrown before the try, so this case is not logged.
            if (e == null) {
                throw new ArgumentNullException("e");
            }

            // try-catch required to log exceptions, because this method is handling an event
            try {
                // start the navigation
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
                // Keeps the hosting frame from also navigating to the help address.
                e.Handled = true;
            }
            catch (Exception ex) {
                // there has been an exception
                Logger.LogString("" + GetType().Name + ": " + MethodBase.GetCurrentMethod().Name + " failed. Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Event - Click (WarningPanelUserLoggedOut Close button)
        /// </summary>
        private void WarningPanelUserLoggedOutCloseButton_Click(object sender, RoutedEventArgs e) {
            // hide the window
            WarningPanelUserLoggedOut.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Event - EmailTextBox_TextChanged
        /// </summary>
        private void EmailTextBox_TextChanged(object sender, RoutedEventArgs e) {
            // Thrown outside the try, so a null sender is the one case not swallowed below.
            if (sender == null) {
                throw new ArgumentNullException("sender");
            }

            // try-catch
            try {
                // cache data
                TextBox textBox = (TextBox)sender;

                // when the validation says no more errors and text is not empty
                if (!Convert.ToBoolean(textBox.GetValue(Validation.HasErrorProperty)) && 
                    textBox.DataContext != null && 
                    textBox.DataContext.GetType() == typeof(SiteModel) && 
                    !string.IsNullOrWhiteSpace(((SiteModel)textBox.DataContext).CustomerEmails)) {
                    ((SiteModel)textBox.DataContext).IsEmailEnabled = true;
                    ((SiteModel)textBox.DataContext).Enabled = true;
                }
            }
            catch (Exception) {
                // there might be sender is not a textbox, this wasn't something that we entered a value
            }
        }

        /// <summary>
        /// Event - EmailTextBox_Loaded
        /// </summary>
        private void EmailTextBox_Loaded(object sender, RoutedEventArgs e) {
            // A null sender throws, while a non-TextBox sender is swallowed by the catch.
            if (sender == null) {
                throw new ArgumentNullException("sender");
            }

            // try-catch
            try {
                // cache data
                TextBox textBox = (TextBox)sender;

                // subscribe to event
                textBox.TextChanged += EmailTextBox_TextChanged;
            }
            catch (Exception) {
                // there might be sender is not a textbox, this wasn't something that we entered a value
            }
        }

        /// <summary>
        /// Event - EmailTextBox_UnLoaded
        /// </summary>
        private void EmailTextBox_Unloaded(object sender, RoutedEventArgs e) {
            // Unsubscribing here pairs with the Loaded subscription so a text box that is loaded
            // again does not get the handler twice.
            if (sender == null) {
                throw new ArgumentNullException("sender");
            }

            // try-catch
            try {
                // cache data
                TextBox textBox = (TextBox)sender;

                // unsubscribe to event
                textBox.TextChanged -= EmailTextBox_TextChanged;
            }
            catch (Exception) {
                // there might be sender is not a textbox, this wasn't something that we entered a value
            }
        }
    }
}
