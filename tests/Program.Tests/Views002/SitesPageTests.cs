/*
 * Checks that a site added to the sites grid after it has been sorted still raises OnItemChanged
 * when it is edited, and that the edit writes GarsaTec.json in the sandbox settings folder.
 */
using GarsaTec.Presentation.Model;
using GarsaTec.Presentation.ViewModel.Pages;
using Program.Tests.App002;
using Xunit;

namespace Program.Tests.Views002
{
    [Collection("UnityAPIEnvironment")]
    public class SitesPageTests
    {
        [Fact]
        public void ASiteAddedAfterTheSitesGridIsSortedIsSavedWhenEdited()
        {
            using var sandbox = new AppSandbox();
            var page = new SitesPageViewModel();
            var grid = page.SitesDatagridViewModel;
            var edited = new List<SiteModel>();
            grid.OnItemChanged += edited.Add;
            // As the page's first load (OnShow) does.
            grid.SetDefaultSortOrder();
            grid.RefreshData(new List<SiteModel> { new SiteModel { SiteName = "B" }, new SiteModel { SiteName = "A" } });
            grid.Sort();

            // As "Include inactive sites" and "Refresh sites" fill the grid again.
            var added = new SiteModel { SiteName = "C" };
            grid.FullItemList.Clear();
            grid.RefreshData(new List<SiteModel> { added });
            // Changing Enabled is the edit, so the single recorded item must be this new instance
            // and not one of the sites loaded before sorting.
            added.Enabled = true;

            Assert.Same(added, Assert.Single(edited));
            Assert.True(File.Exists(Path.Combine(sandbox.SettingsFolder, "GarsaTec.json")));
        }
    }
}
