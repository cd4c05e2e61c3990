using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using GarsaTec.Application.Service;
using GarsaTec.Infrastructure;

namespace GarsaTec.Presentation.View.Pages
{
    /// <summary>
    /// Interaction logic for OverviewPageView.xaml
    /// </summary>
    public partial class OverviewPageView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OverviewPageView"/> class.
        /// </summary>
        public OverviewPageView()
        {
            // Page for past and scheduled report runs, with paging and status banners.
            this.InitializeComponent();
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
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
                e.Handled = true;
            }
            catch (Exception ex)
            {
                Logger.LogString("OverviewPageView: HelpLink_RequestNavigate failed. Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the visibility to Collapsed for the 'connection failed' panel.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void ErrorPanelConnectionFailedCloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Only hides the banner here; the IsErrorBannerConnectionFailedVisible binding can show it again.
            this.ErrorPanelConnectionFailed.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Sets the visibility to Collapsed for the 'Excel not found' panel.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void WarningPanelExcelMissingCloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Only hides the banner here; the IsWarningBannerExcelMissingVisible binding can show it again.
            this.WarningPanelExcelMissing.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Sets the visibility to Collapsed for the 'outlook window not found' panel.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void WarningPanelOutlookMissingCloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Only hides the banner here; the IsWarningBannerOutlookMissingVisible binding can show it again.
            this.WarningPanelOutlookMissing.Visibility = Visibility.Collapsed;
        }
        
        /// <summary>
        /// Opens the selected report.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void OpenOutputFolderButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            try
            {
                // Tag holds the row's OutputFolderPath, and the shell opens it in a folder
                // window. A null Tag throws here and is only logged.
                Process.Start(new ProcessStartInfo(((Button)sender).Tag.ToString()) { UseShellExecute = true });
                e.Handled = true;
            }
            catch (Exception ex)
            {
                Logger.LogString("OverviewPageView: OpenOutputFolderButton_Click failed. Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the visibility to Collapsed for the 'logged out' panel.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void WarningPanelUserLoggedOutCloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Only hides the banner here; the IsWarningBannerUserLoggedOutVisible binding can show it again.
            this.WarningPanelUserLoggedOut.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Opens the folder when cicking the hyperlink.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void OpenFolderlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof(e));
            }

            try
            {
                Process.Start(new ProcessStartInfo(e.Uri.LocalPath) { UseShellExecute = true });
                e.Handled = true;
            }
            catch (Exception ex)
            {
                // A missing folder or a bad path is only logged, and the link stays unhandled.
                Logger.LogString("OverviewPage: Hyperlink_RequestNavigate failed. Reason: " + ex.Message);
            }
        }
    }
}
