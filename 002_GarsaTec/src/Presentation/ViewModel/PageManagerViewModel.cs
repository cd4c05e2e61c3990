/*
 * Keeps a named collection of page view models and tracks which one is current. ShowPage looks a
 * page up by name, ignoring case, calls OnHide on the old page and OnShow on the new one, and
 * notifies CurrentPage and CurrentPageName. Initialize must run before any other method, because
 * the collection it stores is what AddPage, GetPage and RemovePage work on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GarsaTec.Infrastructure;

namespace GarsaTec.Presentation.ViewModel
{
    public class PageManagerViewModel : BaseNotifyPropertyChanged
    {
        private ICollection<IPageViewModel> _pages;
        public PageManagerViewModel()
        {
        }

        /// <summary>
        /// With an empty or whitespace defaultPage, no page is shown and CurrentPage stays null.
        /// </summary>
        public void Initialize(ICollection<IPageViewModel> pages, string defaultPage = "")
        {
            _pages = pages;

            if (!string.IsNullOrWhiteSpace(defaultPage))
            {
                ShowPage(defaultPage);
            }
        }

        private IPageViewModel _currentPage;
        public IPageViewModel CurrentPage
        {
            get
            {
                return _currentPage;
            }
            private set
            {
                // Switching to the same page raises no notification.
                if (_currentPage != value)
                {
                    _currentPage = value;
                    OnPropertyChanged(nameof(CurrentPage));
                    // CurrentPageName is derived from CurrentPage, so it is notified with it.
                    OnPropertyChanged(nameof(CurrentPageName));
                }
            }
        }

        public string CurrentPageName
        {
            get
            {
                if (_currentPage != null)
                {
                    return _currentPage.PageName;
                }

                return string.Empty;
            }
        }

        private ICommand _showPageCommand;
        public ICommand ShowPageCommand
        {
            get
            {
                if (_showPageCommand == null)
                {
                    _showPageCommand = new RelayCommand(
                        param => ShowPage(param)
                    );
                }

                return _showPageCommand;
            }
        }

        public void AddPage(IPageViewModel page)
        {
            // Names are not checked here. A second page with an existing name makes later lookups
            // of that name throw.
            _pages.Add(page);
        }

        public void ShowPage(object param)
        {
            IPageViewModel newPageViewModel;
            // An unknown or empty name leaves the current page as it is; GetPage logs the miss.
            if ((newPageViewModel = GetPage(param as string)) != null)
            {
                // The old page is told to hide before the switch, and the new one is told to show
                // after CurrentPage has changed.
                CurrentPage?.OnHide();
                CurrentPage = newPageViewModel;
                CurrentPage.OnShow();
            }
        }

        public IPageViewModel GetPage(string pageName)
        {
            if (string.IsNullOrWhiteSpace(pageName))
            {
                Logger.LogString("PageManagerViewModel-GetPage(): The requested page '" + pageName + "' is null or empty.");
                return null;
            }

            // Matching uses OrdinalIgnoreCase, so "sites" finds "Sites". SingleOrDefault throws if
            // two pages share a name.
            IPageViewModel page = _pages.SingleOrDefault(p => p.PageName.Equals(pageName, System.StringComparison.OrdinalIgnoreCase));

            if (page == null)
            {
                Logger.LogString("PageManagerViewModel-GetPage(): The requestedpage '" + pageName + "' cannot be found.");
            }

            return page;
        }

        public bool RemovePage(string pageName)
        {
            if (string.IsNullOrWhiteSpace(pageName))
            {
                Logger.LogString("PageManagerViewModel-RemovePage(): The requested page '" + pageName + "' is null or empty.");
                return false;
            }

            IPageViewModel page = _pages.SingleOrDefault(p => p.PageName.Equals(pageName, System.StringComparison.OrdinalIgnoreCase));

            if (page == null)
            {
                Logger.LogString("PageManagerViewModel-RemovePage(): The requestedpage '" + pageName + "' cannot be found.");
                return false;
            }

            _pages.Remove(page);
            return true;
        }
    }
}
