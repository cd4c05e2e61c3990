using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using GarsaTec.Infrastructure;

namespace GarsaTec.Presentation.View.Pages {
    /// <summary>
    /// Interaction logic for RecurrencePageView.xaml
    /// </summary>
    public partial class RecurrencePageView : UserControl {

        /// <summary>
        /// Constructor
        /// </summary>
        public RecurrencePageView() {
            // Wires up the named panels and links declared in the XAML; the handlers below refer
            // to them, so nothing else can run before this call.
            InitializeComponent();
        }

        /// <summary>
        /// Event - RequestNavigate (HelpLink)
        /// </summary>
        private void HelpLink_RequestNavigate(object sender, RequestNavigateEventArgs e) {
            // A null argument is thrown before the try block, so it escapes the logging catch and
            // reaches the dispatcher.
            if (e == null) {
                throw new ArgumentNullException("e");
            }

            // try-catch required to log exceptions, because this method is handling an event
            try {
                // start the navigation
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
                // Marking the event handled stops the hyperlink from also navigating inside the
                // hosting frame; it is only set after the process started.
                e.Handled = true;
            }
            catch (Exception ex) {
                // there has been an exception
                Logger.LogString("" + GetType().Name + ": " + MethodBase.GetCurrentMethod().Name + " failed. Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Event - ClosePanel (ErrorPanelTaskschedulerAccessFailed)
        /// </summary>
        private void ErrorPanelTaskschedulerAccessFailedCloseButton_Click(object sender, RoutedEventArgs e) {
            // Collapsed, unlike Hidden, frees the panel's layout space so the content below moves
            // up.
            ErrorPanelTaskschedulerAccessFailed.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Event - ClosePanel (InfoPanelReportRunning)
        /// </summary>
        private void InfoPanelReportRunningCloseButton_Click(object sender, RoutedEventArgs e) {
            // Only hides the panel; whether a report is still running is left untouched.
            InfoPanelReportRunning.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Event - ClosePanel (WarningPanelUserLoggedOut)
        /// </summary>
        private void WarningPanelUserLoggedOutCloseButton_Click(object sender, RoutedEventArgs e) {
            WarningPanelUserLoggedOut.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Event - ClosePanel (ErrorPanelConnectionFailed)
        /// </summary>
        private void ErrorPanelConnectionFailedCloseButton_Click(object sender, RoutedEventArgs e) {
            ErrorPanelConnectionFailed.Visibility = Visibility.Collapsed;
        }
    }
}
