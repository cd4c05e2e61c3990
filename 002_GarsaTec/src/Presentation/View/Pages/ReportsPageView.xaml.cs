using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using GarsaTec.Infrastructure;

namespace GarsaTec.Presentation.View.Pages {
    /// <summary>
    /// Interaction logic for ReportsPageView.xaml
    /// </summary>
    public partial class ReportsPageView : UserControl {
        /// <summary>
        /// Constructor
        /// </summary>
        public ReportsPageView() {
            // Must run first so the help and folder hyperlinks exist before any navigation event.
            InitializeComponent();
        }

        /// <summary>
        /// Event - RequestNavigate (HelpLink)
        /// </summary>
        private void HelpLink_RequestNavigate(object sender, RequestNavigateEventArgs e) {
            // Checked outside the try, so this exception is not logged here but propagates.
            if (e == null) {
                throw new ArgumentNullException("e");
            }

            // try-catch required to log exceptions, because this method is handling an event
            try {
                // start the navigation
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
                // Set only on success, so a failed start leaves the event unhandled for other
                // handlers.
                e.Handled = true;
            }
            catch (Exception ex) {
                // there has been an exception
                Logger.LogString("" + GetType().Name + ": " + MethodBase.GetCurrentMethod().Name + " failed. Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Event - RequestNavigate (ReportLocation Hyperlink)
        /// </summary>
        private void OpenFolderlink_RequestNavigate(object sender, RequestNavigateEventArgs e) {
            // Same guard as the help link; thrown before logging can catch it.
            if (e == null) {
                throw new ArgumentNullException("e");
            }

            // The link target is handed to the shell, so a folder path opens in the file browser
            // rather than a web browser.
            try {
                // start the navigation
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
                // Prevents the hosting frame from trying to navigate to the folder itself.
                e.Handled = true;
            }
            catch (Exception ex) {
                // there has been an exception
                Logger.LogString("" + GetType().Name + ": Hyperlink_RequestNavigate failed. Reason: " + ex.Message);
            }
        }
    }
}
