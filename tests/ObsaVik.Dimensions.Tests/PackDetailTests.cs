/*
 * Tests the pack detail page, opened from the first list shown after a fresh start. The page shows
 * the pieces, saves state and notes only when left, and opens YouTube, eBay and
 * building-instruction links from tapped images. The eBay link opens asynchronously, and the
 * instructions popup depends on a stored build-search count.
 */
using System.Linq;
using ObsaVik.Dimensions.Controls;
using ObsaVik.Dimensions.Data;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Popups;
using ObsaVik.Dimensions.Views;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace ObsaVik.Dimensions.Tests
{
    public class PackDetailTests
    {
        private static PackDetailPage OpenPack(App app, string fullname)
        {
            var list = AppHarness.Find<ListView>(AppHarness.Shown(app));
            var pack = list.ItemsSource.Cast<PackEx>().First(x => x.Fullname == fullname);
            list.SelectedItem = pack;
            // Selecting the pack pushes its detail page, which is then the NavigationPage's
            // current page.
            return (PackDetailPage)((NavigationPage)AppHarness.Root(app).Detail).CurrentPage;
        }

        [Fact]
        public void PackDetailShowsPiecesAndSavesStateAndNotesWhenLeft()
        {
            var app = AppHarness.StartFresh();
            var page = OpenPack(app, "Wonder Woman Fun Pack");

            var pieceView = AppHarness.Find<PieceView>(page);
            var labels = AppHarness.Descendants(pieceView).OfType<Label>().Select(x => x.Text).ToList();
            Assert.Contains("Wonder Woman", labels);
            Assert.Contains("Torpedo Bomber", labels);
            Assert.Contains("Laser Deflector", labels);
            // Setting Pieces to null removes all of the PieceView's children.
            pieceView.Pieces = null;
            Assert.Empty(pieceView.Children);

            // Option 1 becomes State.Owned; the state and notes are written only by the back press
            // that follows.
            AppHarness.Find<XFSegmentedButton>(page).SelectedOption = 1;
            AppHarness.Find<Editor>(page).Text = "Bought at the fair";
            page.SendBackButtonPressed();

            Assert.IsType<PackTabbedPage>(((NavigationPage)AppHarness.Root(app).Detail).CurrentPage);
            var saved = DbHelper.Instance.GetItems().Single();
            Assert.Equal(State.Owned, saved.State);
            Assert.Equal("Bought at the fair", saved.Notes);

            var again = AppHarness.Restart();
            App.Instance.ViewModels.Menu.ShowPage(Objects.MenuItem.Types.PacksOwned);
            // After the restart the owned list is rebuilt from the database, so the notes must
            // have been saved.
            var owned = ((BindableObject)AppHarness.Shown(again)).BindingContext as ViewModels.PackListViewModel;
            Assert.Equal("Bought at the fair", owned.Items.Single().Data.Notes);
        }

        [Fact]
        public void YouTubeAndEbayLinksOpenAfterTheInterstitial()
        {
            var app = AppHarness.StartFresh();
            var page = OpenPack(app, "Wonder Woman Fun Pack");
            // The tappable images in tree order: the first opens YouTube, the second eBay, and the
            // last the building instructions.
            var images = AppHarness.Descendants(page).OfType<Image>().Where(x => x.GestureRecognizers.Count > 0).ToList();

            AppHarness.Tap(images[0]);
            // The YouTube query keeps its spaces unencoded; the double space comes from the name's
            // trailing space.
            Assert.Equal("https://www.youtube.com/results?search_query=LEGO Dimensions Wonder Woman  Fun Pack", AppHarness.OpenedUris.Last().OriginalString);

            AppHarness.Tap(images[1]);
            // The eBay link opens only after the interstitial, so WaitFor polls for it; its query
            // encodes each space as %2B.
            AppHarness.WaitFor(() => AppHarness.OpenedUris.Last().OriginalString.Contains("ebay"));
            Assert.Equal("https://www.ebay.com/sch/i.html?_nkw=LEGO%2BDimensions%2BWonder%2BWoman%2B%2BFun%2BPack", AppHarness.OpenedUris.Last().OriginalString);
        }

        [Fact]
        public void BuildShowsTheInstructionsPopupThreeTimesThenOpensTheLink()
        {
            var app = AppHarness.StartFresh();
            var page = OpenPack(app, "Cyborg Fun Pack");
            var build = AppHarness.Descendants(page).OfType<Image>().Where(x => x.GestureRecognizers.Count > 0).Last();
            var opened = AppHarness.OpenedUris.Count;

            // For the first three taps the instructions popup appears and closing it opens
            // nothing; the fourth tap opens the link directly.
            for (var i = 0; i < 3; i++)
            {
                AppHarness.Tap(build);
                AppHarness.Click(AppHarness.Find<Button>(Assert.IsType<BuildingInstructionPopup>(PopupNavigation.PopupStack.Single()), "CLOSE"));
            }
            Assert.Equal(opened, AppHarness.OpenedUris.Count);
            Assert.Empty(PopupNavigation.PopupStack);

            AppHarness.Tap(build);
            Assert.Empty(PopupNavigation.PopupStack);
            Assert.Equal(opened + 1, AppHarness.OpenedUris.Count);

            // Resetting the build search count to 0 brings the popup back, and this time its OPEN
            // button opens the link.
            DbHelper.Instance.SetSetting(Const.SETTING_BUILD_SEARCH_COUNT, 0);
            AppHarness.Tap(build);
            AppHarness.Click(AppHarness.Find<Button>(PopupNavigation.PopupStack.Single(), "OPEN"));
            Assert.Empty(PopupNavigation.PopupStack);
            Assert.Equal(opened + 2, AppHarness.OpenedUris.Count);
            // The instructions link carries the Cyborg pack's number, 71210, both as a query value
            // and after the hash.
            Assert.Equal("https://www.lego.com/en-us/service/buildinginstructions/search?initialsearch=71210#?text=71210", AppHarness.OpenedUris.Last().OriginalString);
        }
    }
}
