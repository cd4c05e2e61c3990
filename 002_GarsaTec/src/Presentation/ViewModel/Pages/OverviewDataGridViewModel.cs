/*
 * Keeps one active sort column and direction for a grid of last-run entries, and reorders the
 * inherited FullItemList by date, status, elapsed time or type. Each column holds a string state
 * of "unsorted", "ascending" or "descending". A toggle command flips that column's state and calls
 * the matching sort method, which rebuilds the list in the new order, clears every column's state
 * and then writes back only its own. Because of that reset, at most one column is not "unsorted"
 * after a sort, and Sort() uses that single column to reapply the order after the list has been
 * reloaded.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using GarsaTec.Presentation.Model;

namespace GarsaTec.Presentation.ViewModel.Pages
{
    class OverviewDataGridViewModel : DatagridViewModel<LastRunModel>
    {
        /// <summary>
        /// The sort methods treat only "ascending" (any case) as ascending, so "unsorted" or any
        /// other value sorts descending. Sort() treats any value other than "unsorted" as the
        /// active column.
        /// </summary>
        private String _isSortAscendingByDate = "unsorted";
        private String _isSortAscendingByStatus = "unsorted";
        private String _isSortAscendingByDuration = "unsorted";
        private String _isSortAscendingByType = "unsorted";
        /// <summary>
        /// Each command is created on first read by its property and then reused.
        /// </summary>
        private ICommand _sortByDateCommand;
        private ICommand _sortByStatusCommand;
        private ICommand _sortByDurationCommand;
        private ICommand _sortByTypeCommand;

        /// <summary>
        /// Raises a change notification on every set, even when the value is unchanged, so a bound
        /// header indicator refreshes after each sort.
        /// </summary>
        public string IsSortAscendingByDate
        {
            get => _isSortAscendingByDate;
            set
            {
                _isSortAscendingByDate = value;
                OnPropertyChanged("IsSortAscendingByDate");
            }
        }

        public string IsSortAscendingByStatus
        {
            get => _isSortAscendingByStatus;
            set
            {
                _isSortAscendingByStatus = value;
                OnPropertyChanged("IsSortAscendingByStatus");
            }
        }

        public string IsSortAscendingByDuration
        {
            get => _isSortAscendingByDuration;
            set
            {
                _isSortAscendingByDuration = value;
                OnPropertyChanged("IsSortAscendingByDuration");
            }
        }

        public string IsSortAscendingByType
        {
            get => _isSortAscendingByType;
            set
            {
                _isSortAscendingByType = value;
                OnPropertyChanged("IsSortAscendingByType");
            }
        }

        /// <summary>
        /// Builds the RelayCommand once and returns the same instance afterwards. The command
        /// ignores its parameter and runs the date toggle; the other three command properties
        /// follow the same pattern.
        /// </summary>
        public ICommand SortByDateCommand
        {
            get
            {
                if (_sortByDateCommand == null)
                {
                    _sortByDateCommand = new RelayCommand(param => SortByDateToggle());
                }

                return _sortByDateCommand;
            }
        }

        public ICommand SortByStatusCommand
        {
            get
            {
                if (_sortByStatusCommand == null)
                {
                    _sortByStatusCommand = new RelayCommand(param => SortByStatusToggle());
                }

                return _sortByStatusCommand;
            }
        }

        public ICommand SortByDurationCommand
        {
            get
            {
                if (_sortByDurationCommand == null)
                {
                    _sortByDurationCommand = new RelayCommand(param => SortByDurationToggle());
                }

                return _sortByDurationCommand;
            }
        }

        public ICommand SortByTypeCommand
        {
            get
            {
                if (_sortByTypeCommand == null)
                {
                    _sortByTypeCommand = new RelayCommand(param => SortByTypeToggle());
                }

                return _sortByTypeCommand;
            }
        }

        public OverviewDataGridViewModel()
        {
        }

        /// <summary>
        /// Sets the properties rather than the fields, so every column raises a change notification
        /// and the indicators of previously sorted columns return to "unsorted".
        /// </summary>
        private void ResetSortingFlags()
        {
            IsSortAscendingByDate = "unsorted";
            IsSortAscendingByStatus = "unsorted";
            IsSortAscendingByDuration = "unsorted";
            IsSortAscendingByType = "unsorted";
        }

        /// <summary>
        /// After the reset the date state is "unsorted", which is not "ascending", so SortByDate
        /// takes its descending branch: newest date first, with date state "descending". With an
        /// empty list SortByDate returns early and all four states stay "unsorted".
        /// </summary>
        public void SetDefaultSortOrder()
        {
            ResetSortingFlags();
            SortByDate();
        }

        /// <summary>
        /// Reapplies the remembered order by checking columns in the order date, duration, status,
        /// type and using the first one that is not "unsorted". If all four are "unsorted", the
        /// list is left as it is.
        /// </summary>
        public void Sort()
        {
            if (string.Compare(IsSortAscendingByDate, "unsorted", true, CultureInfo.InvariantCulture) != 0)
            {
                SortByDate();
                return;
            }

            if (string.Compare(IsSortAscendingByDuration, "unsorted", true, CultureInfo.InvariantCulture) != 0)
            {
                SortByDuration();
                return;
            }

            if (string.Compare(IsSortAscendingByStatus, "unsorted", true, CultureInfo.InvariantCulture) != 0)
            {
                SortByStatus();
                return;
            }

            if (string.Compare(IsSortAscendingByType, "unsorted", true, CultureInfo.InvariantCulture) != 0)
            {
                SortByType();
            }
        }

        /// <summary>
        /// Sorts in the direction already stored, without changing it; flipping is done by
        /// SortByDateToggle before it calls here.
        /// </summary>
        private void SortByDate()
        {
            // An empty list is left untouched, and so are all column states.
            if (FullItemList.Count <= 0) return;
            if (String.Compare(IsSortAscendingByDate, "ascending", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Replaces the collection with a new one instead of reordering in place. LINQ
                // OrderBy is stable, so rows with equal dates keep their previous relative order.
                FullItemList = new ObservableCollection<LastRunModel>(
                    FullItemList.OrderBy(model => model.Date).ToList());
                // Clearing all states after the sort turns off whichever column was active before.
                // The next line restores this column's state, leaving exactly one active column.
                ResetSortingFlags();
                IsSortAscendingByDate = "ascending";
            }
            else
            {
                FullItemList = new ObservableCollection<LastRunModel>(
                    FullItemList.OrderByDescending(model => model.Date).ToList());
                ResetSortingFlags();
                IsSortAscendingByDate = "descending";
            }
        }

        /// <summary>
        /// A click on an unsorted or descending column gives ascending, and a click on an ascending
        /// column gives descending. Example sequence: "unsorted" → "ascending" → "descending" →
        /// "ascending".
        /// </summary>
        private void SortByDateToggle()
        {
            // Returns before flipping, so clicks on an empty grid leave the stored direction
            // unchanged.
            if (FullItemList.Count <= 0) return;
            if (String.Compare(IsSortAscendingByDate, "ascending", StringComparison.OrdinalIgnoreCase) == 0)
            {
                IsSortAscendingByDate = "descending";
            }
            else
            {
                IsSortAscendingByDate = "ascending";
            }

            SortByDate();
        }

        /// <summary>
        /// Same steps as SortByDate, keyed on Status.
        /// </summary>
        private void SortByStatus()
        {
            if (FullItemList.Count <= 0) return;
            if (String.Compare(IsSortAscendingByStatus, "ascending", StringComparison.OrdinalIgnoreCase) == 0)
            {
                FullItemList = new ObservableCollection<LastRunModel>(
                    FullItemList.OrderBy(model => model.Status).ToList());
                ResetSortingFlags();
                IsSortAscendingByStatus = "ascending";
            }
            else
            {
                FullItemList = new ObservableCollection<LastRunModel>(
                    FullItemList.OrderByDescending(model => model.Status).ToList());
                ResetSortingFlags();
                IsSortAscendingByStatus = "descending";
            }
        }

        /// <summary>
        /// Flips the status state as SortByDateToggle does, then re-sorts.
        /// </summary>
        private void SortByStatusToggle()
        {
            if (FullItemList.Count <= 0) return;
            if (String.Compare(IsSortAscendingByStatus, "ascending", StringComparison.OrdinalIgnoreCase) == 0)
            {
                IsSortAscendingByStatus = "descending";
            }
            else
            {
                IsSortAscendingByStatus = "ascending";
            }

            SortByStatus();
        }

        /// <summary>
        /// Same steps as SortByDate, keyed on ElapsedTime; descending puts the longest runs first.
        /// </summary>
        private void SortByDuration()
        {
            if (FullItemList.Count <= 0) return;
            if (String.Compare(IsSortAscendingByDuration, "ascending", StringComparison.OrdinalIgnoreCase) == 0)
            {
                FullItemList = new ObservableCollection<LastRunModel>(
                    FullItemList.OrderBy(model => model.ElapsedTime).ToList());
                ResetSortingFlags();
                IsSortAscendingByDuration = "ascending";
            }
            else
            {
                FullItemList = new ObservableCollection<LastRunModel>(
                    FullItemList.OrderByDescending(model => model.ElapsedTime).ToList());
                ResetSortingFlags();
                IsSortAscendingByDuration = "descending";
            }
        }

        /// <summary>
        /// Flips the duration state, then re-sorts.
        /// </summary>
        private void SortByDurationToggle()
        {
            if (FullItemList.Count <= 0) return;
            if (String.Compare(IsSortAscendingByDuration, "ascending", StringComparison.OrdinalIgnoreCase) == 0)
            {
                IsSortAscendingByDuration = "descending";
            }
            else
            {
                IsSortAscendingByDuration = "ascending";
            }

            SortByDuration();
        }

        /// <summary>
        /// Same steps as SortByDate, keyed on Type.
        /// </summary>
        private void SortByType()
        {
            if (FullItemList.Count <= 0) return;
            if (String.Compare(IsSortAscendingByType, "ascending", StringComparison.OrdinalIgnoreCase) == 0)
            {
                FullItemList = new ObservableCollection<LastRunModel>(FullItemList.OrderBy(model => model.Type).ToList());
                ResetSortingFlags();
                IsSortAscendingByType = "ascending";
            }
            else
            {
                FullItemList =
                    new ObservableCollection<LastRunModel>(FullItemList.OrderByDescending(model => model.Type).ToList());
                ResetSortingFlags();
                IsSortAscendingByType = "descending";
            }
        }

        /// <summary>
        /// Flips the type state, then re-sorts.
        /// </summary>
        private void SortByTypeToggle()
        {
            if (FullItemList.Count <= 0) return;
            if (String.Compare(IsSortAscendingByType, "ascending", StringComparison.OrdinalIgnoreCase) == 0)
            {
                IsSortAscendingByType = "descending";
            }
            else
            {
                IsSortAscendingByType = "ascending";
            }

            SortByType();
        }
    }
}
