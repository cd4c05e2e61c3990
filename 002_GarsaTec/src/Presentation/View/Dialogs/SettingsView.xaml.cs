/*
 * Code-behind for the settings dialog content. It closes its host window when the view model
 * raises its close event, and passes on whether settings were applied as the window's
 * DialogResult. The DataContext is cast to SettingsViewModel, so any other non-null context throws
 * InvalidCastException.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GarsaTec.Presentation.ViewModel.Dialogs;

namespace GarsaTec.Presentation.View.Dialogs
{
    public partial class SettingsView : UserControl
    {
        public SettingsView()
        {
            InitializeComponent();
            // The close handler can only be hooked once a view model is assigned, so the hookup
            // waits for DataContextChanged rather than running here.
            DataContextChanged += DataContextChangedInternal;
        }

        // ======================================================================

        private void DataContextChangedInternal(object senderParam, DependencyPropertyChangedEventArgs eParam)
        {
            // BUILD: The DataContext has changed, so deal with it.  Should only happen once.
            if (DataContext != null)
            {
                ((SettingsViewModel) DataContext).OnCloseThisWindow += (sender, e) => CloseHandler(sender, e);
            }
        }

        // ======================================================================

        private void CloseHandler(object sender, SettingsViewModel.HasAppliedSettingsEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof(e));
            }

            // BUILD: Close the window if present
            if (Window.GetWindow(this) != null)
            {
                // DialogResult can be set only on a window opened with ShowDialog, as
                // MainWindowViewModel.ExecuteSettingsCommand does. In WPF, setting it also closes
                // that window.
                Window.GetWindow(this).DialogResult = e.HasAppliedSettings;
                Window.GetWindow(this).Close();
            }
        }

        // ======================================================================

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // BUILD: They simply want to close the settings window.
            Window.GetWindow(this).Close();
        }
    }
}
