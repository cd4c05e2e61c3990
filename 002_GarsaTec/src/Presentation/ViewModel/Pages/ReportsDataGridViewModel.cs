/*
 * Backs a grid of TemplateModel rows. It tracks the template shown in the preview panel and
 * derives display strings from it, falling back to placeholder text. It keeps the "all enabled"
 * checkbox in step with the rows and sorts the rows by name, author or version. The three string
 * sort flags are shared state: after any sort, only the active column's flag is not "unsorted".
 * Row changes arrive through CollectionChanged, which subscribes OnItemPropertyChanged to each
 * added row. Enabling a row, selecting a template or checking/unchecking all pushes banner state
 * to the parent page view model.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Input;
using GarsaTec.Infrastructure;
using GarsaTec.Presentation.Model;

#endregion

namespace GarsaTec.Presentation.ViewModel.Pages
{
    /// <summary>
    /// Models the data for a template DataGrid via MVVM.
    /// </summary>
    internal class ReportsDataGridViewModel : DatagridViewModel<TemplateModel>
    {
        #region Fields

        /// <summary>
        /// Starting with an instance rather than null lets Select_Unselect_Templates read
        /// SelectedTemplate.ReportName before any row has been clicked.
        /// </summary>
        private TemplateModel _selectedTemplate = new TemplateModel();

        /// <summary>
        /// Each flag holds "unsorted", "ascending" or "descending". The sort and toggle methods
        /// only test for "ascending" (case-insensitive), so "unsorted" is treated like "descending"
        /// there.
        /// </summary>
        private string _isSortAscendingByName = "unsorted";
        private string _isSortAscendingByAuthor= "unsorted";
        private string _isSortAscendingByVersion = "unsorted";

        /// <summary>
        /// Created lazily on first read of the matching command property, then reused.
        /// </summary>
        private ICommand _sortByNameCommand;
        private ICommand _sortByAuthorCommand;
        private ICommand _sortByVersionCommand;

        /// <summary>
        /// Receives the banner name and visibility updates and supplies TemplateList for the
        /// check-all default selection.
        /// </summary>
        private readonly ReportsPageViewModel _parent;

        #endregion

        #region Properties

        /// <summary>
        /// Set when the all items checkbox is checked/unchecked.
        /// </summary>
        public bool AreAllTemplatesEnabled
        {
            get
            {
                // An empty list reports false, so the header checkbox is unchecked when there are
                // no rows.
                if (FullItemList?.Count <= 0)
                {
                    return false;
                }

                // True only if every row is Enabled; the loop stops at the first disabled row.
                var current = true;

                foreach (var item in FullItemList)
                {
                    if (item.Enabled) continue;

                    current = false;

                    break;
                }

                return current;
            }

            set
            {
                // Nothing is stored here; the getter recomputes from the rows, so raising the
                // change after updating them makes the binding re-read the real state.
                Select_Unselect_Templates(value);

                OnPropertyChanged(nameof(AreAllTemplatesEnabled));
            }
        }

        /// <summary>
        /// Gets/sets a single selected template.
        /// </summary>
        public TemplateModel SelectedTemplate
        {
            get => _selectedTemplate;

            set
            {
                // Every derived Selected* property reads _selectedTemplate, so each must be raised
                // here or the preview panel keeps showing the previous template.
                _selectedTemplate = value;

                OnPropertyChanged(nameof(SelectedTemplateName));
                OnPropertyChanged(nameof(SelectedTemplateDescription));
                OnPropertyChanged(nameof(SelectedTemplateSize));
                OnPropertyChanged(nameof(SelectedTemplateFolderPath));
                OnPropertyChanged(nameof(IsTemplateSelected));
                OnPropertyChanged(nameof(SelectedTemplateThumbnailPath));
                OnPropertyChanged(nameof(SelectedTemplateVersion));

                _parent.InstructionsBannerTemplateName = value.ReportName;
            }
        }

        /// <summary>
        /// Gets the selected template name.
        /// </summary>
        public string SelectedTemplateName
        {
            // "Preview panel" is the placeholder title; IsTemplateSelected compares against the
            // same text, so a template with that exact name counts as no selection.
            get { return string.IsNullOrEmpty(_selectedTemplate?.ReportName) ? "Preview panel" : _selectedTemplate.ReportName; }
        }

        /// <summary>
        /// Gets the selected template description of the template.
        /// </summary>
        public string SelectedTemplateDescription
        {
            get { return string.IsNullOrEmpty(_selectedTemplate?.FullDescription) ? "Click on a report template row above to preview the report and read the full report description." : _selectedTemplate.FullDescription; }
        }

        /// <summary>
        /// Gets the selected template file size.
        /// </summary>
        public string SelectedTemplateSize
        {
            // Zero size or no template gives an empty string; otherwise the size is formatted with
            // group separators in the current culture, e.g. 12345 becomes "12,345 bytes file
            // size".
            get { return _selectedTemplate?.Size == 0 || _selectedTemplate == null ? "" : _selectedTemplate?.Size.ToString("N0") + " bytes file size"; }
        }

        /// <summary>
        /// Gets the selected template path.
        /// </summary>
        public string SelectedTemplateFolderPath
        {
            get { return string.IsNullOrEmpty(_selectedTemplate?.FolderPath) ? "" : _selectedTemplate.FolderPath; }
        }


        public string SelectedTemplateThumbnailPath
        {
            // FolderPath and ThumbnailLocation are concatenated with no separator added, so one of
            // them must carry it. The file is checked on disk on every read, and a missing file
            // yields an empty path.
            get {return string.IsNullOrEmpty(_selectedTemplate?.FolderPath) ? "" : string.IsNullOrEmpty(_selectedTemplate?.ThumbnailLocation) ? "" : File.Exists(_selectedTemplate.FolderPath + _selectedTemplate.ThumbnailLocation) ? _selectedTemplate.FolderPath + _selectedTemplate.ThumbnailLocation : ""; }
        }

        public string SelectedTemplateVersion
        {
            get {return string.IsNullOrEmpty(_selectedTemplate?.Version) == false ? _selectedTemplate?.Version : ""; }
        }

        /// <summary>
        /// Gets a boolean value to determine whether a template has been selected to show in the Preview Panel. 
        /// If a default template is not selected then it means no template has been selected, which is equal to false.
        /// </summary>
        public bool IsTemplateSelected
        {
            // True only when ReportName is non-empty and differs, ignoring case, from "preview
            // panel".
            get { return string.IsNullOrEmpty(_selectedTemplate?.ReportName) == false ? string.Compare(_selectedTemplate?.ReportName, "preview panel", true) != 0 : false; }
        }

        public string IsSortAscendingByName
        {
            get => _isSortAscendingByName;

            set
            {
                _isSortAscendingByName = value;

                OnPropertyChanged(nameof(IsSortAscendingByName));
            }
        }

        public string IsSortAscendingByAuthor
        {
            get => _isSortAscendingByAuthor;

            set
            {
                _isSortAscendingByAuthor = value;

                OnPropertyChanged(nameof(IsSortAscendingByAuthor));
            }
        }

        public string IsSortAscendingByVersion
        {
            get => _isSortAscendingByVersion;

            set
            {
                _isSortAscendingByVersion = value;

                OnPropertyChanged(nameof(IsSortAscendingByVersion));
            }
        }

        /// <summary>
        /// Executes a command to sort templates by name.
        /// </summary>
        public ICommand SortByNameCommand
        {
            get
            {
                if (_sortByNameCommand == null)
                {
                    // The command parameter is ignored, and the null second argument gives no
                    // can-execute check.
                    _sortByNameCommand = new RelayCommand(param => SortByNameToggle(), null);
                }

                return _sortByNameCommand;
            }
        }

        /// <summary>
        /// Executes a command to sort templates by Author.
        /// </summary>
        public ICommand SortByAuthorCommand
        {
            get
            {
                if (_sortByAuthorCommand == null)
                {
                    _sortByAuthorCommand = new RelayCommand(param => SortByAuthorToggle(), null);
                }

                return _sortByAuthorCommand;
            }
        }

        /// <summary>
        /// Executes a command to sort templates by version.
        /// </summary>
        public ICommand SortByVersionCommand
        {
            get
            {
                if (_sortByVersionCommand == null)
                {
                    _sortByVersionCommand = new RelayCommand(param => SortByVersionToggle(), null);
                }

                return _sortByVersionCommand;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="parent">The parent view model.</param>
        public ReportsDataGridViewModel(ReportsPageViewModel parent)
        {
            _parent = parent;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the flag to ascending before calling SortByName, which applies it directly without
        /// toggling. On an empty list the flags change but the rows are not touched.
        /// </summary>
        public void SetDefaultSortOrder()
        {
            IsSortAscendingByName = "ascending";
            IsSortAscendingByAuthor = "unsorted";
            IsSortAscendingByVersion = "unsorted";

            SortByName();
        }

        /// <summary>
        /// Called after the underlying collection in the view model has been changed.
        /// </summary>
        /// <param name="sender">TemplateModel.</param>
        /// <param name="e">NotifyCollectionChangedEventArgs.</param>
        public override void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof(e));
            }

            // Each added row gets the item handler so later edits, such as toggling Enabled,
            // update the header checkbox.
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    ((TemplateModel) item).PropertyChanged += OnItemPropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                // Removed rows are unsubscribed so they stop raising changes into this view model.
                foreach (var item in e.OldItems)
                {
                    // ReSharper disable once DelegateSubtraction
                    ((TemplateModel) item).PropertyChanged -= OnItemPropertyChanged;
                }
            }

            // Adding or removing rows can flip the all-enabled result, e.g. adding one disabled
            // row to an all-enabled list makes it false.
            OnPropertyChanged(nameof(AreAllTemplatesEnabled));
        }

        /// <summary>
        /// Should be called when a property changes within an item in the underlying collection.
        /// </summary>
        /// <param name="sender">TemplateModel.</param>
        /// <param name="e">PropertyChangedEventArgs.</param>
        public override void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            if (e == null)
            {
                throw new ArgumentNullException(nameof(e));
            }

            var template = (TemplateModel)sender;
            OnItemChanged(template);

            OnPropertyChanged(nameof(AreAllTemplatesEnabled));

            // Only a change of Enabled to true shows the banner; disabling a single row does not
            // hide it, which happens only through unchecking all.
            if (String.Compare(e.PropertyName, "Enabled", true, CultureInfo.InvariantCulture) == 0 && template.Enabled)
            {
                OnTemplateEnabled(template);
            }
        }

        /// <summary>
        /// Executes when a template has been enabled.
        /// </summary>
        /// <param name="item">The item which was changed.</param>
        private void OnTemplateEnabled(TemplateModel item)
        {
            _parent.IsInstructionsBannerVisible = true;
        }
        
        /// <summary>
        /// Clears all three flags so each sort can set just its own column afterwards.
        /// </summary>
        private void ResetSortingFlags()
        {
            IsSortAscendingByName = "unsorted";
            IsSortAscendingByAuthor = "unsorted";
            IsSortAscendingByVersion = "unsorted";
        }
        
        private void SortByName()
        {
            if(FullItemList.Count <= 0)
                return;

            if (string.Compare(IsSortAscendingByName, "ascending", true, CultureInfo.InvariantCulture) == 0)
            {
                // Builds a new collection in the new order instead of reordering in place. The
                // flags are reset afterwards and this column's flag is set again, because
                // ResetSortingFlags clears it too.
                FullItemList = new ObservableCollection<TemplateModel>(FullItemList.OrderBy(model => model.ReportName).ToList());
                ResetSortingFlags();
                IsSortAscendingByName = "ascending";
            }
            else
            {
                FullItemList = new ObservableCollection<TemplateModel>(FullItemList.OrderByDescending(model => model.ReportName).ToList());
                ResetSortingFlags();
                IsSortAscendingByName = "descending";
            }
        }

        /// <summary>
        /// Flips the flag first, then SortByName applies it: "unsorted" or "descending" becomes
        /// ascending, and "ascending" becomes descending.
        /// </summary>
        private void SortByNameToggle()
        {
            if (FullItemList.Count <= 0)
                return;

            if (string.Compare(IsSortAscendingByName, "ascending", true, CultureInfo.InvariantCulture) == 0)
            {
                IsSortAscendingByName = "descending";
            }
            else
            {
                IsSortAscendingByName = "ascending";
            }

            SortByName();
        }
        
        private void SortByAuthor()
        {
            if(FullItemList.Count <= 0)
                return;

            if (string.Compare(IsSortAscendingByAuthor, "ascending", true, CultureInfo.InvariantCulture) == 0)
            {
                // Author uses the default string comparer, the same as ReportName.
                FullItemList = new ObservableCollection<TemplateModel>(FullItemList.OrderBy(model => model.Author).ToList());
                ResetSortingFlags();
                IsSortAscendingByAuthor = "ascending";
            }
            else
            {
                FullItemList = new ObservableCollection<TemplateModel>(FullItemList.OrderByDescending(model => model.Author).ToList());
                ResetSortingFlags();
                IsSortAscendingByAuthor = "descending";
            }
        }

        private void SortByAuthorToggle()
        {
            if (FullItemList.Count <= 0)
                return;

            if (string.Compare(IsSortAscendingByAuthor, "ascending", true, CultureInfo.InvariantCulture) == 0)
            {
                IsSortAscendingByAuthor = "descending";
            }
            else
            {
                IsSortAscendingByAuthor = "ascending";
            }

            SortByAuthor();
        }
        
        private void SortByVersion()
        {
            if(FullItemList.Count <= 0)
                return;

            if (string.Compare(IsSortAscendingByVersion, "ascending", true, CultureInfo.InvariantCulture) == 0)
            {
                // Version is compared as text, not numerically, so "10.0" sorts before "9.0" in
                // ascending order.
                FullItemList = new ObservableCollection<TemplateModel>(FullItemList.OrderBy(model => model.Version).ToList());
                ResetSortingFlags();
                IsSortAscendingByVersion = "ascending";
            }
            else
            {
                FullItemList = new ObservableCollection<TemplateModel>(FullItemList.OrderByDescending(model => model.Version).ToList());
                ResetSortingFlags();
                IsSortAscendingByVersion = "descending";
            }
        }

        /// <summary>
        /// Same toggle-then-apply order as SortByNameToggle, using the version flag.
        /// </summary>
        private void SortByVersionToggle()
        {
            if (FullItemList.Count <= 0)
                return;

            if (string.Compare(IsSortAscendingByVersion, "ascending", true, CultureInfo.InvariantCulture) == 0)
            {
                IsSortAscendingByVersion = "descending";
            }
            else
            {
                IsSortAscendingByVersion = "ascending";
            }

            SortByVersion();
        }

        /// <summary>
        /// Method to select or unelect checkbox
        /// </summary>
        /// <param name="isChecked">bool</param>
        private void Select_Unselect_Templates(bool isChecked)
        {
            try
            {        
                // Sets Enabled on each row to the checkbox value.
                foreach (var template in FullItemList)
                {
                    if (isChecked)
                    {
                        template.Enabled = true;      
                    }
                    else
                    {
                        template.Enabled = false;                        
                    } 
                }//end for

                if (isChecked)
                {
                    // When all rows are checked and nothing has been selected yet, the first
                    // template in the parent's TemplateList becomes the preview. That list is the
                    // parent's own and is not FullItemList.
                    if(SelectedTemplate.ReportName == null)
                    {
                        if (_parent.TemplateList.Count > 0)
                        {
                            SelectedTemplate = _parent.TemplateList.First();
                        }
                    }
                }
                if (isChecked == false)
                {
                    // Unchecking all hides the instructions banner, which individual row changes
                    // never do.
                    _parent.IsInstructionsBannerVisible = false;
                }
            }
            catch(Exception ex)
            {                
                // Failures are only logged, so rows updated before the exception keep their new
                // Enabled value.
                Logger.LogString("ReportsPageViewModel: Select_Unselect_Templates failed. Reason: " + ex.Message);
            }
        }
        #endregion
    }
}
