using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using GarsaTec.Infrastructure;

namespace GarsaTec.Presentation.View.Pages {
    /// <summary>
    /// Interaction logic for SettingsPageView.xaml
    /// </summary>
    public partial class SettingsPageView : UserControl {
        /// <summary>
        /// Constructor
        /// </summary>
        public SettingsPageView() {
            // Creates the help link declared in the XAML before its handler can fire.
            InitializeComponent();
        }

        /// <summary>
        /// Event - RequestNavigate (HelpLink)
        /// </summary>
        private void HelpLink_RequestNavigate(object sender, RequestNavigateEventArgs e) {
            // A null argument bypasses the catch below and is not logged.
            if (e == null) {
                throw new ArgumentNullException("e");
            }

            // try-catch required to log exceptions, because this method is handling an event
            try {
                // start the navigation
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
                // Only reached when the shell start did not throw.
                e.Handled = true;
            }
            catch (Exception ex) {
                // there has been an exception
                Logger.LogString("" + GetType().Name + ": " + MethodBase.GetCurrentMethod().Name + " failed. Reason: " + ex.Message);
            }
        }
    }
}
