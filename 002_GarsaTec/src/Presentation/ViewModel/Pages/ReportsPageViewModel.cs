/*
 * Backs the reports page by handing a list of templates to a data grid view model and writing the
 * grid's full item list back to application settings whenever a grid item changes. The first time
 * the page is shown, it loads the saved template list from settings, fills the grid with it and
 * applies the default sort order; later shows change nothing. Two commands are exposed: one opens
 * a "Spreadsheets" subfolder of a given path through the shell, the other hides the instructions
 * banner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GarsaTec.Application.Model;
using GarsaTec.Application.Service;
using GarsaTec.Presentation.Model;
using System.Diagnostics;
using System.IO;

namespace GarsaTec.Presentation.ViewModel.Pages
{
    /// <summary>
    /// The view model of the reports page.
    /// </summary>
    internal class ReportsPageViewModel : BaseNotifyPropertyChanged, IPageViewModel
    {
        #region Private members
        /// <summary>
        /// Created in the constructor with this page as its owner; the property setter ignores
        /// null, so it is never null afterwards.
        /// </summary>
        private ReportsDataGridViewModel _reportsDatagridViewModel;
        private ICommand _openTemplateFolderCommand;
        private ICommand _closeInstructionsBannerCommand;
        private bool _isInstructionsBannerVisible;
        private string _instructionsBannerTemplateName;
        #endregion

        #region Public properties
        /// <summary>
        /// LoadConfiguration assigns the backing field directly, so loading from settings raises no
        /// change notification for this property.
        /// </summary>
        public List<TemplateModel> TemplateList
        {
            get { return _templateList; }
            set { _templateList = value; OnPropertyChanged("TemplateList"); }
        }

        public string PageName
        {
            get
            {
                return "Reports";
            }
        }

        public ReportsDataGridViewModel ReportsDatagridViewModel
        {
            get
            {
                return _reportsDatagridViewModel;
            }
            set
            {
                // Null assignments are dropped, keeping the constructor-created grid view model
                // and its save subscription.
                if (value != null)
                {
                    this._reportsDatagridViewModel = value;
                }
            }
        }

        public ICommand OpenTemplateFolderCommand
        {
            get
            {
                if (_openTemplateFolderCommand == null)
                {
                    // Built on first access and cached; the command parameter is passed through as
                    // the base folder path.
                    _openTemplateFolderCommand = new RelayCommand(
                        param => OpenTemplateFolder(param),
                        null);
                }

                return _openTemplateFolderCommand;
            }
        }

        public ICommand CloseInstructionsBannerCommand
        {
            get
            {
                if (_closeInstructionsBannerCommand == null)
                {
                    _closeInstructionsBannerCommand = new RelayCommand(
                        param => this.CloseInstructionsBannerButton(),
                        null);
                }

                return _closeInstructionsBannerCommand;
            }
        }

        public bool IsInstructionsBannerVisible
        {
            get { return _isInstructionsBannerVisible; }
            set
            {
                _isInstructionsBannerVisible = value;
                OnPropertyChanged("IsInstructionsBannerVisible");
            }
        }

        public string InstructionsBannerTemplateName
        {
            get { return _instructionsBannerTemplateName; }
            set
            {
                _instructionsBannerTemplateName = value;
                OnPropertyChanged("InstructionsBannerTemplateName");
            }
        }

        #endregion

        /// <summary>
        /// Stays as this empty list when the settings hold no template list.
        /// </summary>
        private List<TemplateModel> _templateList = new List<TemplateModel>();
        /// <summary>
        /// Cleared at the end of the first RefreshData, so loading from settings happens only once
        /// per instance.
        /// </summary>
        private bool _isInitialLoad = true;

        public ReportsPageViewModel()
        {
            _reportsDatagridViewModel = new ReportsDataGridViewModel(this);
            // Every item change in the grid persists the whole list.
            _reportsDatagridViewModel.OnItemChanged += SaveConfiguration;
        }

        /// <summary>
        /// Called each time the page is shown.
        /// </summary>
        public void OnShow()
        {
            RefreshData();
        }

        /// <summary>
        /// Called each time the page is hidden.
        /// </summary>
        public void OnHide() { }

        /// <summary>
        /// The template argument is not used: the settings list is replaced with a new list built
        /// from all grid items, and only then are the settings saved.
        /// </summary>
        public void SaveConfiguration(TemplateModel template = null)
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                applicationSettings.Reports.TemplateList = _reportsDatagridViewModel.FullItemList.ToList();
            });

            ApplicationService.SettingsRepository.SaveSettings();
        }

        public static void OpenTemplateFolder(object folderToOpen)
        {
            try
            {
                // A non-string parameter makes the cast throw, and the catch below absorbs that,
                // as it does any failure to build the URI or start the process.
                if (String.IsNullOrEmpty((string)folderToOpen))
                {
                    return;
                }
                Uri folder = new Uri(Path.Combine((string)folderToOpen, "Spreadsheets"));

                // With shell execution, the file URI is opened by its registered handler instead
                // of being run as an executable.
                Process.Start(new ProcessStartInfo(folder.AbsoluteUri) { UseShellExecute = true });
            }
            catch (Exception)
            {
            }
        }

        public void CloseInstructionsBannerButton()
        {
            try
            {
                // The setter raises the change notification that bound views use to hide the
                // banner.
                IsInstructionsBannerVisible = false;
            }
            catch (Exception)
            {
            }
        }

        #region Private methods

        private void RefreshData()
        {
            if (_isInitialLoad)
            {
                LoadConfiguration();

                // LoadConfiguration must run first, or the grid would receive the empty default
                // list instead of the saved templates.
                _reportsDatagridViewModel.RefreshData(_templateList);
                _reportsDatagridViewModel.SetDefaultSortOrder();

                // The initial load is finished after refreshing the datagrid. Don't refresh the data too early,
                // otherwise the columns order won't be taken into account
                _isInitialLoad = false;
            }
        }

        private void LoadConfiguration()
        {
            ApplicationService.SettingsRepository.ProcessApplicationSettings(applicationSettings =>
            {
                // For performance reasons, load the lists only if not null. Otherwise keep
                // the default lists
                if (applicationSettings.Reports.TemplateList!= null)
                {
                    _templateList = applicationSettings.Reports.TemplateList;
                }
            });
        }

        #endregion
    }
}
