/*
 * Code-behind for the welcome page. Its only logic opens the management console hyperlink through
 * the shell's default handler and logs any failure instead of throwing.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using GarsaTec.Infrastructure;

namespace GarsaTec.Presentation.View.Pages {
    /// <summary>
    /// Interaction logic for WelcomePageView.xaml
    /// </summary>
    public partial class WelcomePageView : UserControl {
        /// <summary>
        /// Constructor
        /// </summary>
        public WelcomePageView() {
            InitializeComponent();
        }

        /// <summary>
        /// Event - RequestNavigate (ManagementConsole Hyperlink)
        /// </summary>
        private void ManagementConsole_RequestNavigate(object sender, RequestNavigateEventArgs e) {
            if (e == null) {
                throw new ArgumentNullException("e");
            }

            // Caught here because an exception escaping an event handler would propagate to the
            // WPF dispatcher.
            try {
                // start the navigation
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
                // Marks the event handled only after the process started; a failure leaves it
                // unhandled and just logged.
                e.Handled = true;
            }
            catch (Exception ex) {
                // there has been an exception
                Logger.LogString("" + GetType().Name + ": " + MethodBase.GetCurrentMethod().Name + " failed. Reason: " + ex.Message);
            }
        }
    }
}
