/*
 * Tests the master menu. Each row of its list replaces the detail stack with a single screen, and
 * its text links open fixed addresses through the platform. Both the rate link and the rate popup
 * depend on the stored run count, which changes from one start to the next, so each Restart stands
 * for a new launch.
 */
using System;
using System.Linq;
using ObsaVik.Dimensions.Views;
using Xamarin.Forms;
using ObsaVik.Dimensions.Popups;
using Rg.Plugins.Popup.Services;
using Xunit;
using MenuItem = ObsaVik.Dimensions.Objects.MenuItem;

namespace ObsaVik.Dimensions.Tests
{
    public class MenuTests
    {
        [Theory]
        [InlineData(0, typeof(PackTabbedPage))]
        [InlineData(1, typeof(PackListPage))]
        [InlineData(2, typeof(PackListPage))]
        [InlineData(3, typeof(AbilityListPage))]
        [InlineData(4, typeof(AdventureWorldListPage))]
        [InlineData(5, typeof(LevelListPage))]
        [InlineData(6, typeof(PieceTabbedPage))]
        [InlineData(7, typeof(RedBrickListPage))]
        public void EachMenuEntryOpensItsScreenAsTheDetailRoot(int index, Type pageType)
        {
            var app = AppHarness.StartFresh();
            var menu = AppHarness.Root(app).Master;
            var listView = AppHarness.Find<ListView>(menu);

            // Taps row index of group 0 as a user would; Assert.Single below checks that the stack
            // was replaced rather than added to.
            listView.NotifyRowTapped(0, index, null);

            var detail = (NavigationPage)AppHarness.Root(app).Detail;
            Assert.IsType(pageType, detail.CurrentPage);
            Assert.Single(detail.Navigation.NavigationStack);
            Assert.True(AppHarness.Shown(app).IsPlatformEnabled);
        }
    
        [Fact]
        public void MenuLinksReachThePlatformWithTheirAddresses()
        {
            var app = AppHarness.StartFresh();
            var menu = AppHarness.Root(app).Master;

            // Find returns the Label; its Parent View carries the tap recognizer.
            AppHarness.Tap(AppHarness.Find<Label>(menu, "PRIVACY POLICY").Parent as View);
            AppHarness.Tap(AppHarness.Find<Label>(menu, "MY GAME COLLECTION").Parent as View);
            AppHarness.Tap(AppHarness.Find<Label>(menu, "MISSING / WRONG DATA?").Parent as View);
            AppHarness.Tap(AppHarness.Find<Label>(menu, "RATE US").Parent as View);

            // Skip keeps only the last four opened URIs, so earlier openings are ignored and the
            // addresses are checked in tap order.
            Assert.Equal(new[]
            {
                "http://www.appmaker.example/index.php/my-collections-dimensions-edition-eula/",
                "https://play.google.com/store/apps/details?id=com.dradavex.mygamecollection",
                "mailto:feedback@dradavex.example?subject=My Collections Dimensions Ed. Missing data&body=",
                "https://play.google.com/store/apps/details?id=com.dradavex.obsavik.dimensions"
            }, AppHarness.OpenedUris.Skip(AppHarness.OpenedUris.Count - 4).Select(x => x.OriginalString));
        }

        [Fact]
        public void RateLinkAndRatePopupShowFromTheirStartUntilAnswered()
        {
            AppHarness.StartFresh();
            // With a run count of 4, the link is still hidden after one more start and shown after
            // the next, so the boundary lies between those two starts.
            DbHelper.Instance.SetSetting(Const.SETTING_RUN_COUNT, 4);
            var app = AppHarness.Restart();
            Assert.False(AppHarness.Find<Label>(AppHarness.Root(app).Master, "RATE US").Parent is View rate && rate.IsVisible);
            app = AppHarness.Restart();
            Assert.True(AppHarness.Find<Label>(AppHarness.Root(app).Master, "RATE US").Parent is View shown && shown.IsVisible);

            DbHelper.Instance.SetSetting(Const.SETTING_RUN_COUNT, 14);
            AppHarness.Restart();
            // The popup shows up asynchronously, so the test waits 3.5 seconds before checking
            // that none appeared at this start; the next start is waited on with WaitFor.
            System.Threading.Thread.Sleep(3500);
            Assert.Empty(PopupNavigation.PopupStack);

            AppHarness.Restart();
            AppHarness.WaitFor(() => PopupNavigation.PopupStack.Count == 1);
            var popup = Assert.IsType<RateAppPopup>(PopupNavigation.PopupStack.Single());
            // NO THANKS closes the popup and stores the rate-dialog flag, and at the launch after
            // that no popup appears.
            AppHarness.Click(AppHarness.Find<Button>(popup, "NO THANKS"));
            Assert.Empty(PopupNavigation.PopupStack);
            Assert.True(DbHelper.Instance.GetSetting(Const.SETTING_RATE_DIALOG_SHOWN, false));

            AppHarness.Restart();
            System.Threading.Thread.Sleep(3500);
            Assert.Empty(PopupNavigation.PopupStack);
        }
    }
}
