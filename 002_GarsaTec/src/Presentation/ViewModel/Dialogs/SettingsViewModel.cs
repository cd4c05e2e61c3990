/*
 * Backs the settings dialog with a single command that closes the window as applied; it loads and
 * stores no settings itself. The view subscribes to OnCloseThisWindow and reads HasAppliedSettings
 * from the event arguments to tell an applied close from a cancelled one.
 */
#region Using Directives

using System;
using System.Windows.Input;

using GarsaTec.Presentation.ViewModel.General;

#endregion

namespace GarsaTec.Presentation.ViewModel.Dialogs
{
    public class SettingsViewModel : BaseNotifyPropertyChanged
    {
        #region Events

        // Event to close the dialog
        public event EventHandler<HasAppliedSettingsEventArgs> OnCloseThisWindow;

        #endregion Events

        #region Fields

        MainWindowViewModel _mainWindowViewModel = null;

        #endregion Fields

        #region Properties

        ICommand _saveConfigurationCommand = null;
        /// <summary>
        /// Built once on first access and always executable; running it calls SaveConfiguration.
        /// </summary>
        public ICommand SaveConfigurationCommand
        {
            get
            {
                if (_saveConfigurationCommand == null)
                {
                    _saveConfigurationCommand = new RelayCommand(
                        (param) => this.SaveConfiguration(),
                        (param) => { return true; }
                    );
                }
                return _saveConfigurationCommand;
            }
        }

        #endregion Properties

        #region Functions

        public SettingsViewModel(MainWindowViewModel mainWindowsViewModel)
        {
            _mainWindowViewModel = mainWindowsViewModel;

            // GetConfiguration has an empty body, so construction only keeps the main window view
            // model.
            GetConfiguration();
        }

        /// <summary>
        /// Runs from the save command; it closes the window as applied.
        /// </summary>
        public void SaveConfiguration()
        {
            CloseThisWindow(true);
        }

        /// <summary>
        /// Nothing happens when no handler is attached. A caller that omits the argument reports
        /// the close as not applied.
        /// </summary>
        protected void CloseThisWindow(bool hasAppliedSettings = false)
        {
            if (OnCloseThisWindow != null)
            {
                HasAppliedSettingsEventArgs passInArgs = new HasAppliedSettingsEventArgs { HasAppliedSettings = hasAppliedSettings };

                OnCloseThisWindow(this, passInArgs);
            }
        }

        protected void GetConfiguration()
        {
        }

        /// <summary>
        /// Class to give flag to the settings window. Whether the settings were acceptable for the saving or it 
        /// was canceled.
        /// </summary>
        public class HasAppliedSettingsEventArgs : EventArgs
        {
            public bool HasAppliedSettings { get; set; }
        }

        #endregion Functions
    }
}
