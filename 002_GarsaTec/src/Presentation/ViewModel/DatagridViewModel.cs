/*
 * Keeps a full item list and exposes one page of it as DisplayItemList, which is rebuilt as a new
 * collection on each read. Page position is a 1-based index with 0 meaning "not yet set". The
 * first, previous, next and last commands move it inside 1..PageCount. RefreshData appends items,
 * recomputes page size and count, and fixes the index. Every change that moves the index raises
 * notifications for both CurrentPageIndex and DisplayItemList, so bound grids re-read the page.
 * Derived classes hook collection changes by overriding CollectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using GarsaTec.Infrastructure;

namespace GarsaTec.Presentation.ViewModel
{
    public abstract class DatagridViewModel<T> : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// This is the single source of items. DisplayItemList only ever returns this list when it
        /// is empty, otherwise a copy of one slice of it.
        /// </summary>
        private ObservableCollection<T> _fullItemList;
        /// <summary>
        /// 1-based. 0 means no page has been chosen yet; RefreshData turns 0 into 1 once items
        /// exist.
        /// </summary>
        private int _currentPageIndex;
        private int _pageCount;
        /// <summary>
        /// Assigned only in RefreshData, where it is set to the whole item count. As a result
        /// PageCount comes out as 1 whenever there are items.
        /// </summary>
        private int _itemCountPerPage;

        private ICommand _nextCommand;
        private ICommand _lastCommand;
        private ICommand _firstCommand;
        private ICommand _previousCommand;

        // ======================================================================

        public DatagridViewModel()
        {
            _fullItemList = new ObservableCollection<T>();
            // FullItemList's setter moves this handler to any list assigned later.
            _fullItemList.CollectionChanged += CollectionChanged;
        }

        // ======================================================================

        public ObservableCollection<T> FullItemList
        {
            get
            {
                return _fullItemList;
            }
            set
            {
                // The handler is taken off the old list before the swap so that list no longer
                // drives CollectionChanged. A null value throws at the re-subscription on the next
                // line.
                _fullItemList.CollectionChanged -= CollectionChanged;
                _fullItemList = value;
                _fullItemList.CollectionChanged += CollectionChanged;
                OnPropertyChanged(nameof(FullItemList));
                // DisplayItemList is derived from the full list, so bindings to it must be told to
                // re-read too.
                OnPropertyChanged(nameof(DisplayItemList));
            }
        }

        // ======================================================================

        public ObservableCollection<T> DisplayItemList
        {
            get
            {
                // An empty list is returned as itself rather than as a copy.
                if (_fullItemList?.Count <= 0)
                {
                    return _fullItemList;
                }

                int startIndex;

                // Page 0, int.MinValue and any index below 1 all start at item 0.
                if (_currentPageIndex == int.MinValue || _currentPageIndex - 1 < 0)
                {
                    startIndex = 0;
                }
                else
                {
                    startIndex = (_currentPageIndex - 1) * _itemCountPerPage;
                }

                int itemCount;

                // With no page chosen, the first page is shown: a full page, or every item if
                // there are fewer.
                if (_currentPageIndex == 0)
                {
                    if (_fullItemList.Count >= _itemCountPerPage)
                    {
                        itemCount = _itemCountPerPage;
                    }
                    else
                    {
                        itemCount = _fullItemList.Count;
                    }
                }
                else if (_fullItemList.Count >= ((_currentPageIndex - 1) * _itemCountPerPage) + _itemCountPerPage)
                {
                    itemCount = _itemCountPerPage;
                }
                else
                {
                    itemCount = _fullItemList.Count - ((_currentPageIndex - 1) * _itemCountPerPage);
                }

                // GetRange throws if startIndex plus itemCount runs past the list, so
                // CurrentPageIndex must stay within 1..PageCount. The result is a new collection,
                // so edits to it do not reach FullItemList.
                return new ObservableCollection<T>(_fullItemList?.ToList().GetRange(startIndex, itemCount));
            }
        }

        // ======================================================================

        public int CurrentPageIndex
        {
            get
            {
                return _currentPageIndex;
            }
            set
            {
                // Notifications fire only when the value actually changes. The page commands
                // instead write the field directly and always notify.
                if (_currentPageIndex != value)
                {
                    _currentPageIndex = value;
                    OnPropertyChanged(nameof(CurrentPageIndex));
                    OnPropertyChanged(nameof(DisplayItemList));
                }
            }
        }

        // ======================================================================

        public int PageCount
        {
            get
            {
                return _pageCount;
            }
            set
            {
                // The value is not checked against the current index, and DisplayItemList is not
                // refreshed.
                _pageCount = value;
                OnPropertyChanged(nameof(PageCount));
            }
        }

        // ======================================================================

        public ItemChanged OnItemChanged { get; set; }
        public delegate void ItemChanged(T item);

        // ======================================================================

        public ICommand NextCommand
        {
            get
            {
                // Created on first read and reused afterwards, so bindings always get the same
                // command instance. The same pattern applies to the other three commands.
                if (_nextCommand == null)
                {
                    _nextCommand = new RelayCommand(
                        param => NextButtonPressed()
                    );
                }

                return _nextCommand;
            }
        }

        // ======================================================================

        public ICommand LastCommand
        {
            get
            {
                if (_lastCommand == null)
                {
                    _lastCommand = new RelayCommand(
                        param => LastButtonPressed()
                    );
                }

                return _lastCommand;
            }
        }

        // ======================================================================

        public ICommand FirstCommand
        {
            get
            {
                if (_firstCommand == null)
                {
                    _firstCommand = new RelayCommand(
                        param => FirstButtonPressed()
                    );
                }

                return _firstCommand;
            }
        }

        // ======================================================================

        public ICommand PreviousCommand
        {
            get
            {
                if (_previousCommand == null)
                {
                    _previousCommand = new RelayCommand(
                        param => PreviousButtonPressed()
                    );
                }

                return _previousCommand;
            }
        }

        // ======================================================================

        public void RefreshData(List<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            // Items are appended to what is already there. Repeated calls build up the list rather
            // than replace it.
            foreach (var item in items)
            {
                _fullItemList?.Add(item);
            }

            // The page size becomes the total count. Example: 25 items gives a page size of 25 and
            // a PageCount of ceil(25/25) = 1.
            _itemCountPerPage = _fullItemList.Count;
            _pageCount = (int)Math.Ceiling((double)_fullItemList?.Count / _itemCountPerPage);

            // On the first load with items, the index moves from 0 to page 1. Otherwise an index
            // beyond the new PageCount is pulled back to the last page.
            if (_fullItemList.Count > 0 && _currentPageIndex == 0)
            {
                _currentPageIndex = 1;
            }
            else if (_currentPageIndex > PageCount)
            {
                _currentPageIndex = PageCount;
            }

            // The fields above were written directly, bypassing the property setters, so all three
            // notifications are raised here.
            OnPropertyChanged(nameof(PageCount));
            OnPropertyChanged(nameof(CurrentPageIndex));
            OnPropertyChanged(nameof(DisplayItemList));
        }

        // ======================================================================

        public virtual void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        // ======================================================================

        public virtual void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        // ======================================================================

        private void NextButtonPressed()
        {
            // At the last page the index stays put, but the notifications still fire.
            if (_currentPageIndex < _pageCount)
            {
                _currentPageIndex++;
            }
            OnPropertyChanged(nameof(CurrentPageIndex));
            OnPropertyChanged(nameof(DisplayItemList));
        }

        // ======================================================================

        private void LastButtonPressed()
        {
            // Jumps straight to the last page. If already there or beyond it, nothing moves.
            if (_currentPageIndex < _pageCount)
            {
                _currentPageIndex = _pageCount;
            }

            OnPropertyChanged(nameof(CurrentPageIndex));
            OnPropertyChanged(nameof(DisplayItemList));
        }

        // ======================================================================

        private void FirstButtonPressed()
        {
            // An index of 0 or 1 is left as it is.
            if (_currentPageIndex > 1)
            {
                _currentPageIndex = 1;
            }

            OnPropertyChanged(nameof(CurrentPageIndex));
            OnPropertyChanged(nameof(DisplayItemList));
        }

        // ======================================================================

        private void PreviousButtonPressed()
        {
            // Stops at page 1, so the index never drops below 1 through this command.
            if (_currentPageIndex > 1)
            {
                _currentPageIndex--;
            }
            OnPropertyChanged(nameof(CurrentPageIndex));
            OnPropertyChanged(nameof(DisplayItemList));
        }
    }
}
