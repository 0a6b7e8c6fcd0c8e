/*
 * Tests the list screens' rows, titles, tabs, search and sorting. Rows prints each item of a
 * page's list through ScreenPrinter.Row, so assertions compare the text shown on screen. Sorting
 * is done as a user does it: the SORT toolbar command opens a popup, and clicking the button named
 * after the SortBy value must close it again. SetPackState changes pack state through the items
 * held by the pack list view models and writes it to the database, and the next sort or screen
 * opened reflects the change.
 */
using System.Linq;
using ObsaVik.Dimensions.Controls;
using ObsaVik.Dimensions.Data;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Host;
using ObsaVik.Dimensions.Iap;
using Plugin.InAppBilling;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;
using MenuItem = ObsaVik.Dimensions.Objects.MenuItem;

namespace ObsaVik.Dimensions.Tests
{
    public class ListTests
    {
        private static string[] Rows(Page page)
        {
            // Find takes the first ListView in tree order, so on a page with several lists only
            // the first one is printed.
            return AppHarness.Find<ListView>(page).ItemsSource.Cast<object>().Select(ScreenPrinter.Row).ToArray();
        }

        /// <summary>
        /// Taps SORT on the page, then the option in the sort popup.
        /// </summary>
        private static void SortBy(Page page, SortBy option)
        {
            page.ToolbarItems.Single(x => x.Text == "SORT").Command.Execute(null);
            // The button text is the enum name, so SortBy.Number looks for a button labelled
            // "Number".
            AppHarness.Click(AppHarness.Find<Button>(PopupNavigation.PopupStack.Single(), option.ToString()));
            Assert.Empty(PopupNavigation.PopupStack);
        }

        private static Page Open(App app, MenuItem.Types entry)
        {
            App.Instance.ViewModels.Menu.ShowPage(entry);
            return AppHarness.Shown(app);
        }

        private static void SetPackState(string fullname, State state)
        {
            // Only fun and team packs are searched, so packs of other types cannot be set here;
            // First throws if no pack has that name.
            var pack = App.Instance.ViewModels.FunPackList.Items.Concat(App.Instance.ViewModels.TeamPackList.Items).First(x => x.Fullname == fullname);
            pack.Data.State = state;
            DbHelper.Instance.UpdateOrInsert(pack.Data);
        }

        [Fact]
        public void PackTabsShowTheirTypeAndSortThroughThePopup()
        {
            var app = AppHarness.StartFresh();
            // On a fresh start the detail root is the pack TabbedPage. In tab order, every pack in
            // a tab has the type_id given at the same position in expected.
            var tabs = (TabbedPage)((NavigationPage)AppHarness.Root(app).Detail).CurrentPage;
            var expected = new[] { 5, 3, 2, 1, 4 };
            for (var i = 0; i < 5; i++)
            {
                tabs.CurrentPage = tabs.Children[i];
                var packs = AppHarness.Find<ListView>(tabs.CurrentPage).ItemsSource.Cast<PackEx>().ToList();
                Assert.NotEmpty(packs);
                Assert.All(packs, x => Assert.Equal(expected[i], x.type_id));
            }

            tabs.CurrentPage = tabs.Children[0];
            var fun = tabs.CurrentPage;
            // The default order is by name. The rows start with a six-character number and a
            // space, so cutting from index 7 up to " (" leaves the full name, as in "Eris Fun
            // Pack".
            Assert.Equal(new[] { "Cyborg Fun Pack", "Eris Fun Pack", "Wonder Woman Fun Pack" }, Rows(fun).Select(x => x.Substring(7, x.IndexOf(" (") - 7)));
            SortBy(fun, Dimensions.SortBy.Number);
            // Sorting by Number orders the rows by their leading number; the first six characters
            // are compared.
            Assert.Equal(new[] { "#71209", "#71210", "#71232" }, Rows(fun).Select(x => x.Substring(0, 6)));
            SortBy(fun, Dimensions.SortBy.Franchise);
            Assert.StartsWith("#71232 Eris", Rows(fun).Last());

            SetPackState("Eris Fun Pack", State.Owned);
            SetPackState("Wonder Woman Fun Pack", State.Wishlist);
            // The Owned sort puts the owned Eris pack first; the Wishlist sort then puts the
            // wishlisted Wonder Woman pack first.
            SortBy(fun, Dimensions.SortBy.Owned);
            Assert.StartsWith("#71232 Eris", Rows(fun).First());
            SortBy(fun, Dimensions.SortBy.Wishlist);
            Assert.StartsWith("#71209 Wonder Woman", Rows(fun).First());
        }

        [Fact]
        public void SearchWithPremiumKeepsMatchingRowsIgnoringCase()
        {
            AppHarness.StartFresh();
            // The premium purchase is recorded before Restart, and the restarted app's search bar
            // is expected to be enabled.
            CrossInAppBilling.Current.MarkBought(Purchase.ProductId.NonConsumable.Premium);
            var app = AppHarness.Restart();
            var fun = AppHarness.Shown(app);
            var searchBar = AppHarness.Find<PremiumSearchBar>(fun);
            Assert.True(searchBar.IsEnabled);

            // The search ignores case and matches more than the name: "dc comics" keeps 2 of the 3
            // fun packs, and empty text brings all 3 back.
            searchBar.Text = "dc comics";
            Assert.Equal(2, Rows(fun).Length);
            searchBar.Text = "ERIS";
            Assert.StartsWith("#71232 Eris", Rows(fun).Single());
            searchBar.Text = "";
            Assert.Equal(3, Rows(fun).Length);

            App.Instance.ViewModels.Menu.ShowPage(MenuItem.Types.Pieces);
            var figures = AppHarness.Shown(app);
            // On the piece tabs, "simpsons" matches through the pack name shown in brackets.
            AppHarness.Find<PremiumSearchBar>(figures).Text = "simpsons";
            Assert.Equal(new[] { "Homer Simpson (The Simpsons Level Pack)" }, Rows(figures));
        }

        [Fact]
        public void AbilitiesCountOwnedInTheTitleAndSortByOwnedAndWishlist()
        {
            var app = AppHarness.StartFresh();
            SetPackState("Eris Fun Pack", State.Owned);
            SetPackState("Scooby-Doo! Team Pack", State.Wishlist);
            var page = Open(app, MenuItem.Types.Abilities);

            // The title counts the abilities of owned packs over all abilities: 4 of 16 with only
            // Eris owned, and the wishlisted pack adds nothing.
            Assert.Equal("Abilities (4/16)", page.Title);
            Assert.Equal("Acrobat", Rows(page).First());
            SortBy(page, Dimensions.SortBy.Owned);
            // Abilities of owned packs come first, in name order as the expected rows show; the
            // Wishlist sort does the same for wishlisted packs.
            Assert.Equal(new[] { "Acrobat", "Dive", "Flight", "Laser" }, Rows(page).Take(4));
            SortBy(page, Dimensions.SortBy.Wishlist);
            Assert.Equal(new[] { "Dig", "Flight", "Grapple", "Illumination" }, Rows(page).Take(4));
        }

        [Fact]
        public void PieceTabsShowTheirTypeAndSortByPackName()
        {
            var app = AppHarness.StartFresh();
            App.Instance.ViewModels.Menu.ShowPage(MenuItem.Types.Pieces);
            var tabs = (TabbedPage)((NavigationPage)AppHarness.Root(app).Detail).CurrentPage;
            Assert.Equal(new[] { "Figures", "Vehicles", "Gadgets" }, tabs.Children.Select(x => x.Title));
            for (var i = 0; i < 3; i++)
            {
                tabs.CurrentPage = tabs.Children[i];
                // Each piece tab holds a single type_id, equal to the tab index plus one.
                Assert.All(AppHarness.Find<ListView>(tabs.CurrentPage).ItemsSource.Cast<PieceEx>(), x => Assert.Equal(i + 1, x.type_id));
            }

            // After the loop the current tab is the last one, so the PackName sort runs on that
            // tab and orders its rows by the pack name in brackets.
            SortBy(tabs.CurrentPage, Dimensions.SortBy.PackName);
            Assert.Equal(new[] { "Companion Cube (Portal 2 Level Pack)", "Scooby Snack (Scooby-Doo! Team Pack)", "Taunt-o-Vision (The Simpsons Level Pack)" }, Rows(tabs.CurrentPage));
        }

        [Fact]
        public void LevelWorldAndRedBrickListsSortAsOffered()
        {
            var app = AppHarness.StartFresh();
            var levels = Open(app, MenuItem.Types.Levels);
            Assert.Equal(new[] { "Follow the LEGO Brick Road", "GLaDOS' Escape", "Meltdown at Sector 7-G" }, Rows(levels));
            SortBy(levels, Dimensions.SortBy.Franchise);
            // Levels are in name order by default; the Franchise sort reorders them.
            Assert.Equal(new[] { "GLaDOS' Escape", "Meltdown at Sector 7-G", "Follow the LEGO Brick Road" }, Rows(levels));

            var worlds = Open(app, MenuItem.Types.AdventureWorlds);
            Assert.Equal("Adventure worlds (3)", worlds.Title);
            Assert.Equal(new[] { "DC Comics", "Portal 2", "The Simpsons" }, Rows(worlds));

            var redBricks = Open(app, MenuItem.Types.RedBricks);
            Assert.Equal("Fast Build (The Simpsons) None", Rows(redBricks).First());
            var items = App.Instance.ViewModels.RedBrickList.Items;
            // These states are only changed in memory and never saved, yet the sorts below reflect
            // them, so sorting works on the view model's items.
            items.Single(x => x.name == "Invincibility").Data.State = RedBrickState.Found;
            items.Single(x => x.name == "Studs x2").Data.State = RedBrickState.Bought;
            SortBy(redBricks, Dimensions.SortBy.Bought);
            Assert.Equal("Studs x2 (DC Comics) Bought", Rows(redBricks).First());
            SortBy(redBricks, Dimensions.SortBy.Found);
            Assert.Equal("Invincibility (Portal 2) Found", Rows(redBricks).First());
        }
    }
}
