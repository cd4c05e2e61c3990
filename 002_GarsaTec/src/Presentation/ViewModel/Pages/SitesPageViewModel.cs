/*
 * Drives a page listing sites. On first show it reads saved settings, checks the SDK connection,
 * and gets the GSM name and site list, either from the API service's cached results or from a new
 * call. It then drops sites with no access, copies saved per-site choices onto matching sites,
 * hides non-active sites unless asked not to, and loads the result into the grid view model. Four
 * banner flags report loading, success, warning and error. Settings are written back after the
 * first good load, when the inactive filter changes, when a grid item changes, and after a manual
 * refresh. A manual refresh runs on a worker task and finishes in a callback that the API service
 * invokes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using GarsaTec.Application.Model;
using GarsaTec.Application.Service;
using static GarsaTec.Application.Service.UnityAPIService;
using GarsaTec.Infrastructure;
using GarsaTec.Presentation.Model;
using GarsaTec.Presentation.ViewModel.General;

namespace GarsaTec.Presentation.ViewModel.Pages
{
    internal class SitesPageViewModel : BaseNotifyPropertyChanged, IPageViewModel
    {
        #region Properties
        public string PageName => "Sites";

        public string GSMName
        {
            get { return _gsmName; }
            // The change is raised on every set, even when the value is the same.
            set { _gsmName = value;  base.OnPropertyChanged("GSMName"); }
        }

        public bool IsErrorPromptVisible
        {
            get
            {
                return _isErrorPromptVisible;
            }
            set
            {
                _isErrorPromptVisible = value;
                base.OnPropertyChanged("IsErrorPromptVisible");
                // IsBannerPanelVisible has no backing field, so each prompt setter must also raise
                // it or the panel would not update.
                base.OnPropertyChanged("IsBannerPanelVisible");
            }
        }

        public bool IsSuccessPromptVisible
        {
            get
            {
                return _isSuccessPromptVisible;
            }
            set
            {
                _isSuccessPromptVisible = value;
                base.OnPropertyChanged("IsSuccessPromptVisible");
                base.OnPropertyChanged("IsBannerPanelVisible");
            }
        }

        public bool IsLoadingPromptVisible
        {
            get
            {
                return _isLoadingPromptVisible;
            }
            set
            {
                _isLoadingPromptVisible = value;
                base.OnPropertyChanged("IsLoadingPromptVisible");
                base.OnPropertyChanged("IsBannerPanelVisible");
            }
        }

        public bool IsWarningPromptVisible
        {
            get
            {
                return _isWarningPromptVisible;
            }
            set 
            {
                _isWarningPromptVisible = value;
                base.OnPropertyChanged("IsWarningPromptVisible");
                base.OnPropertyChanged("IsBannerPanelVisible");
            }
        }

        public bool IsBannerPanelVisible
        {
            get
            {
                // The panel shows while at least one of the four prompts is visible.
                return IsErrorPromptVisible || IsSuccessPromptVisible || IsLoadingPromptVisible || IsWarningPromptVisible;
            }
        }

        /// <summary>
        /// Toggling rebuilds the grid straight from _sites with no new fetch, keeps the grid's
        /// current sort and saves settings. For example, with sites ACTIVE, SUSPENDED and EXPIRED
        /// and a value of false, the grid gets only the ACTIVE site.
        /// </summary>
        public bool IncludeInactiveSites
        {
            get
            {
                return _includeInactiveSites;
            }
            set
            {
                _includeInactiveSites = value;

                // This references _sites itself, so with inactive sites included the grid is fed
                // the same list object.
                List<SiteModel> filteredSitesList = _sites;

                if (!_includeInactiveSites)
                {
                    filteredSitesList = FilterOutInactiveSites();
                }

                filteredSitesList = SitesDatagridViewModel.MaintainSortingOrder(filteredSitesList);

                _sitesDatagridViewModel.FullItemList.Clear();
                _sitesDatagridViewModel.RefreshData(filteredSitesList);
                SaveConfiguration();

                base.OnPropertyChanged("IncludeInactiveSites");
            }
        }

        public bool IsRefreshSitesButtonEnabled
        {
            get
            {
                return _isRefreshSitesButtonEnabled;
            }
            set
            {
                _isRefreshSitesButtonEnabled = value;
                base.OnPropertyChanged("IsRefreshSitesButtonEnabled");
            }
        }

        public ICommand RefreshSitesCommand
        {
            get
            {
                // The command is created on first read and reused afterwards; its parameter is
                // ignored.
                if (_refreshSitesCommand == null)
                {
                    _refreshSitesCommand = new RelayCommand((param) =>
                    {
                        RefreshSitesButton();
                    });
                }

                return _refreshSitesCommand;
            }
        }

        public SitesDataGridViewModel SitesDatagridViewModel
        {
            get
            {
                return _sitesDatagridViewModel;
            }
            set
            {
                // Null assignments are ignored, so the property keeps the instance created with
                // the field or the last non-null one.
                if(value != null)
                {
                    _sitesDatagridViewModel = value;
                }
            }
        }
        #endregion

        #region Fields

        private string _gsmName;
        private List<SiteModel> _sites = new List<SiteModel>();
        private List<SiteModel> _sitesLoadedFromConfig = new List<SiteModel>();
        private bool _isErrorPromptVisible;
        private bool _isSuccessPromptVisible;
        private bool _isLoadingPromptVisible;
        private bool _isWarningPromptVisible;
        private bool _includeInactiveSites;
        private bool _isRefreshSitesButtonEnabled;
        private ICommand _refreshSitesCommand;
        private SitesDataGridViewModel _sitesDatagridViewModel = new SitesDataGridViewModel();
        /// <summary>
        /// Stays true until a full refresh succeeds, so OnShow keeps retrying the full load on each
        /// show until one works.
        /// </summary>
        private bool _isInitialLoad = true;

        #endregion

        #region Constructor

        public SitesPageViewModel() : base()
        {
            // Each grid item change saves the whole settings set, not only the changed site.
            _sitesDatagridViewModel.OnItemChanged += SaveConfiguration;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Banners are cleared on every show, but the load runs only while _isInitialLoad is true.
        /// The loading banner is hidden and the grid is sorted whether or not the refresh worked.
        /// </summary>
        public async void OnShow()
        {
            // clear banners
            IsErrorPromptVisible = false;
            IsSuccessPromptVisible = false;

            if(_isInitialLoad == false)
            {
                return;
            }

            IsLoadingPromptVisible = true;
            LoadConfiguration();

            // default sort order
            _sitesDatagridViewModel.SetDefaultSortOrder();

            // do a full data refresh
            if (await RefreshData().ConfigureAwait(true))
            {
                _isInitialLoad = false;
                SaveConfiguration();
            }

            IsLoadingPromptVisible = false;
            _sitesDatagridViewModel.Sort();
        }

        public void OnHide()
        {

        }

        /// <summary>
        /// The full fetched list goes into the settings, not the filtered grid list, so hidden
        /// inactive sites keep their saved choices. The list reference itself is assigned.
        /// </summary>
        private void SaveConfiguration(SiteModel site = null)
        {
            // Save application settings in file
            ApplicationService.SettingsRepository.ProcessApplicationSettings((ApplicationSettingsModel applicationSettings) =>
            {
                applicationSettings.Sites.GSMName = _gsmName;
                applicationSettings.Sites.IncludeInactiveSites = _includeInactiveSites;
                applicationSettings.Sites.SiteList = _sites;
            });
            ApplicationService.SettingsRepository.SaveSettings();
        }

        private void LoadConfiguration()
        {
            // Load application settings from file
            ApplicationService.SettingsRepository.ProcessApplicationSettings((ApplicationSettingsModel applicationSettings) =>
            {
                // A null saved list leaves the previously loaded list in place.
                if(applicationSettings.Sites.SiteList != null)
                {
                    _sitesLoadedFromConfig = applicationSettings.Sites.SiteList;
                }
                // This writes the backing field, not the property. The setter would refilter,
                // re-sort and save the grid, and here the sites are not fetched yet. The change
                // notification is raised after the settings are read.
                _includeInactiveSites = applicationSettings.Sites.IncludeInactiveSites;
            });
            base.OnPropertyChanged("IncludeInactiveSites");
        }

        /// <summary>
        /// The steps stop at the first failure and return false, leaving the grid as it was. A
        /// missing-credentials state sets only the warning, not the error, so the fetch still goes
        /// ahead. The refresh button is enabled only once both the GSM details and the sites have
        /// been fetched.
        /// </summary>
        private async Task<bool> RefreshData()
        {
            await UpdatedUnitySdkConnectionStatus().ConfigureAwait(true);
            if (IsErrorPromptVisible)
            {
                return false;
            }

            if(await GetGSMDetails().ConfigureAwait(true) == false)
            {
                return false;
            }

            if(await GetGSMSites().ConfigureAwait(true) == false)
            {
                return false;
            }

            IsRefreshSitesButtonEnabled = true;

            // If the cached sites were null, _sites is null here, the Where call throws, and this
            // returns false.
            if (FilterOutSitesWithNoAccess() == false)
            {
                return false;
            }

            List<SiteModel> filteredSitesList = _sites;
            // Saved choices are copied onto the full list before filtering. The filtered list
            // holds the same SiteModel objects, so the grid shows the copied values and hidden
            // sites keep theirs too.
            bool didDetectNewSites = CheckForNewSiteAndReturnStatus(filteredSitesList);

            if (IncludeInactiveSites == false)
            {
                filteredSitesList = FilterOutInactiveSites();
            }            

            if (didDetectNewSites)
            {
                IsSuccessPromptVisible = true;
            }

            // The grid update is sent through the UI dispatcher because this method can also be
            // reached from the manual refresh callback.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                _sitesDatagridViewModel.FullItemList.Clear();
                _sitesDatagridViewModel.RefreshData(filteredSitesList);
            });

            return true;
        }

        /// <summary>
        /// There are three paths. A cached result supplies the name. If nothing is cached but the
        /// last call has finished, a cancelled or faulted call shows the error, and otherwise it
        /// returns true without changing the name. If no call has finished, a new call is awaited.
        /// Any other outcome returns true with the name unchanged.
        /// </summary>
        private async Task<bool> GetGSMDetails()
        {
            UnityAPIService_GetGSMDataResults getGSMDataResults = new UnityAPIService_GetGSMDataResults();

            EventWaitHandle callFinished;
            bool isCached = ApplicationService.UnityAPIService.PeekGSMData(out getGSMDataResults.gsmData, out getGSMDataResults.taskCompletion, out callFinished);
            // The handle is set once the last call has finished, whatever its outcome.
            getGSMDataResults.hasGetGSMDataCallFinished = callFinished.WaitOne(0);
            if (isCached)
            {
                GSMName = getGSMDataResults.gsmData?.GSMConsoleName;
                return true;
            }
            else if (getGSMDataResults.hasGetGSMDataCallFinished)
            {
                if (getGSMDataResults.taskCompletion.IsCanceled || getGSMDataResults.taskCompletion.IsFaulted)
                {
                    IsErrorPromptVisible = true;
                    return false;
                }

                return true;
            }

            getGSMDataResults = await ApplicationService.UnityAPIService.GetGSMDataAsync().ConfigureAwait(true);

            if (getGSMDataResults.taskCompletion.IsSuccessfullyCompleted)
            {
                GSMName = getGSMDataResults.gsmData.GSMConsoleName;
                return true;
            }
            else if (getGSMDataResults.taskCompletion.IsCanceled || getGSMDataResults.taskCompletion.IsFaulted)
            {
                IsErrorPromptVisible = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same three-path flow as GetGSMDetails, but the fetched sites are converted and stored in
        /// _sites. A finished but uncached call that did not fail returns true and keeps the old
        /// _sites.
        /// </summary>
        private async Task<bool> GetGSMSites()
        {
            UnityAPIService_GetGSMSitesResults getSitesDataResults = new UnityAPIService_GetGSMSitesResults();

            EventWaitHandle callFinished;
            bool isCached = ApplicationService.UnityAPIService.PeekGSMSites(out getSitesDataResults.gsmSites, out getSitesDataResults.taskCompletion, out callFinished);
            // The handle is set once the last call has finished, whatever its outcome.
            getSitesDataResults.hasGetSitesCallFinished = callFinished.WaitOne(0);
            if (isCached)
            {
                // If gsmSites is null the whole expression is null, so _sites becomes null and
                // FilterOutSitesWithNoAccess later returns false.
                _sites = ConvertUnitySiteModelsToAppSiteModels(getSitesDataResults.gsmSites?.Sites.ToList());
                return true;
            }
            else if (getSitesDataResults.hasGetSitesCallFinished)
            {
                if (getSitesDataResults.taskCompletion.IsCanceled || getSitesDataResults.taskCompletion.IsFaulted)
                {
                    IsErrorPromptVisible = true;
                    return false;
                }

                return true;
            }

            getSitesDataResults = await ApplicationService.UnityAPIService.GetGSMSitesAsync().ConfigureAwait(true);

            if (getSitesDataResults.taskCompletion.IsSuccessfullyCompleted)
            {
                _sites = ConvertUnitySiteModelsToAppSiteModels(getSitesDataResults.gsmSites.Sites.ToList());
                return true;
            }
            else if (getSitesDataResults.taskCompletion.IsCanceled || getSitesDataResults.taskCompletion.IsFaulted)
            {
                IsErrorPromptVisible = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null input returns null. Each site starts with its flags off and no emails;
        /// CheckForNewSiteAndReturnStatus later replaces these with saved values when the keycode
        /// matches.
        /// </summary>
        private static List<SiteModel> ConvertUnitySiteModelsToAppSiteModels(List<Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.GetSitesResponseSite> sites)
        {
            if (sites == null)
            {
                return null;
            }

            List<SiteModel> retVal = new List<SiteModel>();

            foreach (Belnetia.UnityAPI.SDK.Client.ConsoleGsm.Models.GetSitesResponseSite site in sites)
            {
                SiteModel newSite = new SiteModel
                {
                    Enabled = false,
                    SiteName = site.SiteName?.Trim(),
                    SiteKeycode = site.AccountKeyCode,
                    IsEmailEnabled = false,
                    CustomerEmails = ""
                };

                // The checks run in priority order, so the first that applies wins. A site with
                // access level 0 that is also deactivated becomes NO_ACCESS and is dropped later.
                // A site that is neither deactivated nor suspended, with an end date before the
                // current UTC time, becomes EXPIRED.
                if (site.AccessLevel == 0)
                {
                    newSite.SiteStatus = SiteModel.Status.NO_ACCESS;
                }
                else if (site.Deactivated)
                {
                    newSite.SiteStatus = SiteModel.Status.DEACTIVATED;
                }
                else if (site.Suspended)
                {
                    newSite.SiteStatus = SiteModel.Status.SUSPENDED;
                }
                else if (site.EndDate != null && site.EndDate < DateTime.UtcNow)
                {
                    newSite.SiteStatus = SiteModel.Status.EXPIRED;
                }
                else
                {
                    newSite.SiteStatus = SiteModel.Status.ACTIVE;
                }

                retVal.Add(newSite);
            }

            return retVal;
        }

        private bool FilterOutSitesWithNoAccess()
        {
            try
            {
                // This replaces _sites with a new list; the removed sites are gone until the next
                // fetch.
                _sites = _sites.Where(site => site.SiteStatus != SiteModel.Status.NO_ACCESS).ToList();
            }
            catch
            {
                return false;
            }

            return true;
        }

        private List<SiteModel> FilterOutInactiveSites()
        {
            List<SiteModel> filteredSitesList = new List<SiteModel>();

            try
            {
                // Only ACTIVE sites pass, so suspended, expired and deactivated sites are all
                // hidden. If the query throws, an empty list is returned.
                filteredSitesList = _sites.Where(site => site.SiteStatus == SiteModel.Status.ACTIVE).ToList();
            }
            catch { }

            return filteredSitesList;
        }

        /// <summary>
        /// Returns true if any site has no saved match; an empty list returns false.
        /// </summary>
        private bool CheckForNewSiteAndReturnStatus(List<SiteModel> sitesList)
        {
            bool didDetectNewSite = false;
            foreach (var site in sitesList)
            {
                // Keycodes match case-insensitively, so "AB12" matches a saved "ab12". If several
                // saved entries match, only the first is used.
                var siteFromConfig = _sitesLoadedFromConfig.FirstOrDefault(i => string.Compare(i.SiteKeycode, site.SiteKeycode, true) == 0);
                if (siteFromConfig == null)
                {
                    didDetectNewSite = true;
                }
                else
                {
                    site.Enabled = siteFromConfig.Enabled;
                    site.IsEmailEnabled = siteFromConfig.IsEmailEnabled;
                    site.CustomerEmails = siteFromConfig.CustomerEmails;
                }
            }

            return didDetectNewSite;
        }

        private void RefreshSitesButton()
        {
            IsRefreshSitesButtonEnabled = false;
            IsSuccessPromptVisible = false;
            IsLoadingPromptVisible = true;
            // Settings are reloaded so that new-site detection compares against what is saved now.
            LoadConfiguration();

            // The refresh starts on the thread pool and is not awaited, so the UI thread returns
            // at once.
            Task.Run((Func<Task>)RefreshSitesTask);
        }

        private Task RefreshSitesTask()
        {
            UnityAPIService_Notification notification = new UnityAPIService_Notification();
            // The service invokes this callback once the sites refresh ends, and the real work
            // happens here. Both outcomes hide the loading banner and enable the button again.
            notification.GetSites_FurtherActionsAfterTask.Add(async delegate (UnityAPIService_Context context, INotifyTaskCompletion task)
            {
                if (task.IsSuccessfullyCompleted)
                {
                    Logger.LogString("SitesPageViewModel: Refresh sites succeeded.");

                    // The success banner follows the result of RefreshData, so it shows after any
                    // good manual refresh, not only when new sites appear.
                    IsSuccessPromptVisible = await RefreshData().ConfigureAwait(true);
                    SaveConfiguration();
                }
                else
                {
                    Logger.LogString("SitesPageViewModel: Refresh sites failed. Reason: " + task.Exception.ToString());
                }

                IsLoadingPromptVisible = false;
                IsRefreshSitesButtonEnabled = true;
            });
            ApplicationService.UnityAPIService.RefreshSitesData(notification);

            return null;
        }

        private async Task UpdatedUnitySdkConnectionStatus()
        {
            // On a failed connection the error is shown. On missing credentials only the warning
            // is shown. Both hide the loading banner. Any other state clears the error and warning
            // but leaves the loading banner as it was.
            switch (await ApplicationService.UnityAPIService.IsUnityApiSdkClientConnected().ConfigureAwait(true))
            {
                case UnitySDKConnectionState.ConnectionFailed:
                    IsWarningPromptVisible = false;
                    IsErrorPromptVisible = true;
                    IsLoadingPromptVisible = false;
                    break;
                case UnitySDKConnectionState.MissingCredentials:
                    IsWarningPromptVisible = true;
                    IsErrorPromptVisible = false;
                    IsLoadingPromptVisible = false;
                    break;
                default:
                    IsWarningPromptVisible = false;
                    IsErrorPromptVisible = false;
                    break;
            }
        }
        #endregion
    }
}
