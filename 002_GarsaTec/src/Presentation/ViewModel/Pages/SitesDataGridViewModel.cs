/*
 * Drives the sites grid with two "select all" checkboxes over every site and two column sorts that
 * exclude each other. Sort state lives in two strings holding "unsorted", "ascending" or
 * "descending". After a sort only one of them is set, because each sort resets both before
 * recording its own direction. Sorting replaces FullItemList with a new ObservableCollection in
 * the chosen order, and MaintainSortingOrder applies the same order to a list passed in from
 * outside. CollectionChanged and OnItemPropertyChanged keep a listener on each item and re-raise
 * both aggregate properties, so the header checkboxes follow edits to single sites.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;

using GarsaTec.Infrastructure;
using GarsaTec.Presentation.Model;

#endregion

namespace GarsaTec.Presentation.ViewModel.Pages
{
    /// <summary>
    /// Used by the "Sites" datagrid.
    /// </summary>
    class SitesDataGridViewModel : DatagridViewModel<SiteModel>
    {
        #region Properties

        /// <summary>
        /// True only when the list is non-empty and every site is enabled; the loop stops at the
        /// first disabled site. Setting it writes the value to every site and then re-raises the
        /// property, whose getter recomputes the result from the sites.
        /// </summary>
        public bool AreAllSitesEnabled
        {
            get
            {
                if (FullItemList?.Count <= 0)
                {
                    return false;
                }

                bool returnValue = true;
                foreach (SiteModel currentSite in FullItemList)
                {
                    if (!currentSite.Enabled)
                    {
                        returnValue = false;
                        break;
                    }
                }

                return returnValue;
            }
            set
            {
                Select_Unselect_Sites(value);

                OnPropertyChanged(nameof(AreAllSitesEnabled));
            }
        }

        /// <summary>
        /// Sites with blank CustomerEmails are ignored. Example: with three sites, one without
        /// emails and two with email enabled, the result is true. If one of those two is disabled,
        /// it is false. If none of the three has emails, it is false, even though no site failed
        /// the check.
        /// </summary>
        public bool AreAllSiteEmailsEnabled
        {
            get
            {
                if (FullItemList?.Count <= 0)
                {
                    return false;
                }

                int sitesWithNoEmailCnt = 0;

                bool returnValue = true;
                foreach (SiteModel currentSite in FullItemList)
                {
                    if (string.IsNullOrWhiteSpace(currentSite.CustomerEmails))
                    {
                        sitesWithNoEmailCnt++;
                        continue;
                    }

                    if (!currentSite.IsEmailEnabled)
                    {
                        returnValue = false;
                        break;
                    }
                }

                if (sitesWithNoEmailCnt == FullItemList.Count) // this means that there are no emails for any of the sites
                {
                    return false; // all the checkboxes will be unchecked
                }

                return returnValue;
            }
            set
            {
                Select_Unselect_Emails(value);

                OnPropertyChanged(nameof(AreAllSiteEmailsEnabled));
            }
        }

        /// <summary>
        /// Holds "unsorted", "ascending" or "descending". Sort compares it ignoring case, while
        /// MaintainSortingOrder compares it exactly.
        /// </summary>
        string _isSortAscendingByName = "unsorted";
        public string IsSortAscendingByName
        {
            get { return _isSortAscendingByName; }
            set
            {
                _isSortAscendingByName = value;
                OnPropertyChanged(nameof(IsSortAscendingByName));
            }
        }

        string _isSortAscendingByStatus = "unsorted";
        public string IsSortAscendingByStatus
        {
            get { return _isSortAscendingByStatus; }
            set
            {
                _isSortAscendingByStatus = value;
                OnPropertyChanged(nameof(IsSortAscendingByStatus));
            }
        }

        /// <summary>
        /// Created once on first access. Its handler flips the name direction and sorts again.
        /// </summary>
        ICommand _sortByNameCommand;
        public ICommand SortByNameCommand
        {
            get
            {
                if (_sortByNameCommand == null)
                {
                    _sortByNameCommand = new RelayCommand(
                        (param) => this.SortByNameToggle(),
                        null
                    );
                }

                return _sortByNameCommand;
            }
        }

        ICommand _sortByStatusCommand;
        public ICommand SortByStatusCommand
        {
            get
            {
                if (_sortByStatusCommand == null)
                {
                    _sortByStatusCommand = new RelayCommand(
                        (param) => this.SortByStatusToggle(),
                        null
                    );
                }

                return _sortByStatusCommand;
            }
        }

        #endregion Properties

        #region Functions

        public SitesDataGridViewModel()
        {
        }

        /// <summary>
        /// Each added site gets the item handler and each removed site loses it, so only sites in
        /// the collection drive the header checkboxes. A null argument throws
        /// ArgumentNullException.
        /// </summary>
        public override void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof(e));
            }

            if (e.NewItems != null)
            {
                foreach (SiteModel newItem in e.NewItems)
                {
                    //Add listener for each item on PropertyChanged event
                    newItem.PropertyChanged += this.OnItemPropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (SiteModel oldItem in e.OldItems)
                {
                    //Remove listener
                    oldItem.PropertyChanged -= this.OnItemPropertyChanged;
                }
            }

            OnPropertyChanged(nameof(AreAllSitesEnabled));
            OnPropertyChanged(nameof(AreAllSiteEmailsEnabled));
        }

        /// <summary>
        /// Any property change on a site, including Enabled or IsEmailEnabled set from the header
        /// checkboxes, passes the site to OnItemChanged and re-raises both aggregates. A sender
        /// that is not a SiteModel reaches OnItemChanged as null.
        /// </summary>
        public override void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            SiteModel updatedModel = sender as SiteModel;

            this.OnItemChanged(updatedModel);

            OnPropertyChanged(nameof(AreAllSitesEnabled));
            OnPropertyChanged(nameof(AreAllSiteEmailsEnabled));
        }

        public void ResetSortingFlags()
        {
            this.IsSortAscendingByName = "unsorted";
            this.IsSortAscendingByStatus = "unsorted";
        }

        /// <summary>
        /// The reset clears any status sort. Name is then set to ascending, so SortByName orders
        /// the list ascending by SiteName.
        /// </summary>
        public void SetDefaultSortOrder()
        {
            this.ResetSortingFlags();
            this.IsSortAscendingByName = "ascending";
            this.IsSortAscendingByStatus = "unsorted";

            this.SortByName();
        }

        /// <summary>
        /// Sorts FullItemList again by the current flags. The name sort wins if both flags are set,
        /// and nothing happens when both are "unsorted".
        /// </summary>
        public void Sort()
        {
            if (string.Compare(this.IsSortAscendingByName, "unsorted", ignoreCase: true, culture: CultureInfo.InvariantCulture) != 0)
            {
                this.SortByName();
            }
            else if (string.Compare(this.IsSortAscendingByStatus, "unsorted", ignoreCase: true, culture: CultureInfo.InvariantCulture) != 0)
            {
                this.SortByStatus();
            }
        }

        /// <summary>
        /// Returns a newly ordered list when a flag is set, and otherwise the same list unchanged.
        /// Name takes precedence over status, as in Sort. Only the exact lowercase flag values
        /// match here.
        /// </summary>
        public List<SiteModel> MaintainSortingOrder(List<SiteModel> filteredSitesList)
        {
            if (this.IsSortAscendingByName != "unsorted")
            {
                if (this.IsSortAscendingByName == "ascending")
                {
                    filteredSitesList = filteredSitesList.OrderBy(model => model.SiteName).ToList();
                }
                else
                {
                    filteredSitesList = filteredSitesList.OrderByDescending(model => model.SiteName).ToList();
                }
            }
            else if (this.IsSortAscendingByStatus != "unsorted")
            {
                if (this.IsSortAscendingByStatus == "ascending")
                {
                    filteredSitesList = filteredSitesList.OrderBy(model => model.SiteStatus).ToList();
                }
                else
                {
                    filteredSitesList = filteredSitesList.OrderByDescending(model => model.SiteStatus).ToList();
                }
            }

            return filteredSitesList;
        }

        /// <summary>
        /// Sort by the Name column.
        /// </summary>
        private void SortByName()
        {
            // An empty list is left alone and its flags are not touched.
            if (this.FullItemList.Count <= 0)
            {
                return;
            }

            // The direction is read before ResetSortingFlags clears it and is then restored, so
            // afterwards only the name flag is set. Any value other than "ascending" sorts
            // descending.
            if (string.Compare(this.IsSortAscendingByName, "ascending", ignoreCase: true, culture: CultureInfo.InvariantCulture) == 0)
            {
                this.FullItemList = new System.Collections.ObjectModel.ObservableCollection<SiteModel>(this.FullItemList.OrderBy(model => model.SiteName).ToList());

                // Reset all the flags
                this.ResetSortingFlags();

                this.IsSortAscendingByName = "ascending";
            }
            else
            {
                this.FullItemList = new System.Collections.ObjectModel.ObservableCollection<SiteModel>(this.FullItemList.OrderByDescending(model => model.SiteName).ToList());

                // Reset all the flags
                this.ResetSortingFlags();

                this.IsSortAscendingByName = "descending";
            }
        }

        /// <summary>
        /// Example: a flag of "unsorted" or "descending" becomes "ascending", and "ascending"
        /// becomes "descending"; SortByName then applies it. The empty-list guard leaves the flag
        /// unchanged when there is nothing to sort.
        /// </summary>
        private void SortByNameToggle()
        {
            if (this.FullItemList.Count <= 0)
            {
                return;
            }

            // Toggle sorting
            if (string.Compare(this.IsSortAscendingByName, "ascending", ignoreCase: true, culture: CultureInfo.InvariantCulture) == 0)
            {
                this.IsSortAscendingByName = "descending";
            }
            else
            {
                this.IsSortAscendingByName = "ascending";
            }

            this.SortByName();
        }

        /// <summary>
        /// Sort by the Status column.
        /// </summary>
        private void SortByStatus()
        {
            if (this.FullItemList.Count <= 0)
            {
                return;
            }

            // Follows the same pattern as SortByName, using SiteStatus. Restoring only the status
            // flag after the reset also cancels any earlier name sort.
            if (string.Compare(this.IsSortAscendingByStatus, "ascending", ignoreCase: true, culture: CultureInfo.InvariantCulture) == 0)
            {
                this.FullItemList = new System.Collections.ObjectModel.ObservableCollection<SiteModel>(this.FullItemList.OrderBy(model => model.SiteStatus).ToList());

                // Reset all the flags
                this.ResetSortingFlags();

                this.IsSortAscendingByStatus = "ascending";
            }
            else
            {
                this.FullItemList = new System.Collections.ObjectModel.ObservableCollection<SiteModel>(this.FullItemList.OrderByDescending(model => model.SiteStatus).ToList());

                // Reset all the flags
                this.ResetSortingFlags();

                this.IsSortAscendingByStatus = "descending";
            }
        }

        /// <summary>
        /// Toggles the status flag the same way as SortByNameToggle, starting at "ascending" from
        /// any other value.
        /// </summary>
        private void SortByStatusToggle()
        {
            if (this.FullItemList.Count <= 0)
            {
                return;
            }

            // Toggle sorting
            if (string.Compare(this.IsSortAscendingByStatus, "ascending", ignoreCase: true, culture: CultureInfo.InvariantCulture) == 0)
            {
                this.IsSortAscendingByStatus = "descending";
            }
            else
            {
                this.IsSortAscendingByStatus = "ascending";
            }

            this.SortByStatus();
        }

        /// <summary>
        /// isChecked arrives as a boxed bool from the property setter. A failure partway through
        /// leaves the earlier sites changed and is only logged.
        /// </summary>
        private void Select_Unselect_Sites(object isChecked)
        {
            try
            {
                foreach (SiteModel currentSite in this.FullItemList)
                {
                    if ((bool)isChecked)
                    {
                        currentSite.Enabled = true;
                    }
                    else
                    {
                        currentSite.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogString("SitesPageViewModel: SelectAllSitesCommand failed. Reason: " + ex.Message);
            }
        }

        /// <summary>
        /// Sites without emails are skipped, matching the getter, so their IsEmailEnabled never
        /// changes here. Each change fires that site's PropertyChanged, which re-raises the
        /// aggregates through OnItemPropertyChanged.
        /// </summary>
        private void Select_Unselect_Emails(object isChecked)
        {
            try
            {
                foreach (SiteModel currentSite in this.FullItemList)
                {
                    if (string.IsNullOrWhiteSpace(currentSite.CustomerEmails))
                    {
                        continue;
                    }

                    if ((bool)isChecked)
                    {
                        currentSite.IsEmailEnabled = true;
                    }
                    else
                    {
                        currentSite.IsEmailEnabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogString("SitesPageViewModel: Select_Unselect_Emails failed. Reason: " + ex.Message);
            }
        }

        #endregion Functions
    }
}
