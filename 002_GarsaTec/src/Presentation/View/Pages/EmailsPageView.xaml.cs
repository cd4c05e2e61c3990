using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using GarsaTec.Infrastructure;
using GarsaTec.Presentation.ViewModel.Pages;
using GarsaTec.Presentation.ViewModel;

namespace GarsaTec.Presentation.View.Pages
{
    /// <summary>
    /// Interaction logic for EmailsPageView.xaml
    /// </summary>
    public partial class EmailsPageView : UserControl
    {
        /// <summary>
        /// Page for the BCC recipient list and its two options.
        /// </summary>
        public EmailsPageView()
        {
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
                Logger.LogString("EmailsPageView: HelpLink_RequestNavigate failed. Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Saves the values when lost focus.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void BCCEmailTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            // Any failure while saving on lost focus is swallowed so focus can still move on.
            try
            {
                TextBox tb = (TextBox)sender;

                // Saves only when the text passes validation and the DataContext is exactly
                // EmailsPageViewModel; a subclass is skipped.
                if (!Convert.ToBoolean(tb.GetValue(System.Windows.Controls.Validation.HasErrorProperty)) && (tb.DataContext != null) && (tb.DataContext.GetType() == typeof(EmailsPageViewModel)))
                {
                    ((EmailsPageViewModel)tb.DataContext).SaveConfiguration();
                }
            }
            catch (Exception)
            {
                // For validation if there is a lostfocus exception here
            }
        }

        /// <summary>
        /// Enable or disable checkboxes
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void BCCEmailTextBox_TextChanged(object sender, RoutedEventArgs e)
        {
            // Runs on every keystroke once Loaded has attached it, and is not hooked up in the
            // XAML.
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            try
            {
                TextBox tb = (TextBox)sender;

                if (!Convert.ToBoolean(tb.GetValue(System.Windows.Controls.Validation.HasErrorProperty)) && (tb.DataContext != null) && (tb.DataContext.GetType() == typeof(EmailsPageViewModel)))
                {
                    // With recipients present, the two BCC options can be changed; a blank or
                    // whitespace list turns them off.
                    if (!String.IsNullOrWhiteSpace(((EmailsPageViewModel)tb.DataContext).BCCEmailRecipients))
                    {
                        this.EnableEmailingBCCList.IsEnabled = true;
                        this.ShouldEmailBCCListOnNewSites.IsEnabled = true;
                    }
                    else
                    {
                        // Clearing the list disables the options and saves at once, so an empty
                        // list is stored without waiting for lost focus.
                        this.EnableEmailingBCCList.IsEnabled = false;
                        this.ShouldEmailBCCListOnNewSites.IsEnabled = false;
                        ((EmailsPageViewModel)tb.DataContext).SaveConfiguration();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Subscribe to TextChanged event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void BCCEmailTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Attaches TextChanged when the box enters the tree, and Unloaded removes it, so each
            // load adds only one subscription.
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            try
            { 
                TextBox tb = (TextBox)sender;
                // Attaching here means the options stay in the state set in XAML until the first
                // edit after loading.
                tb.TextChanged += BCCEmailTextBox_TextChanged;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unsubscribe from TextChanged event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void BCCEmailTextBox_Unloaded(object sender, RoutedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            try
            {
                TextBox tb = (TextBox)sender;
                // Pairs with Loaded; without it, a box loaded again would run TextChanged twice.
                tb.TextChanged -= BCCEmailTextBox_TextChanged;
            }
            catch (Exception)
            {
            }
        }
    }
}
