/*
 * Tests the detail pages by reaching them as a user does. A menu entry is opened and a row of its
 * list is selected, which pushes a detail page onto the detail NavigationPage. The test then taps
 * check boxes, icons, labels and inner lists, and checks the database rows, alerts, opened URIs,
 * popups and the next pushed page. Each test starts from StartFresh, so database rows are counted
 * from empty.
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
using MenuItem = ObsaVik.Dimensions.Objects.MenuItem;
using CheckBox = ObsaVik.Dimensions.Controls.CheckBox;

namespace ObsaVik.Dimensions.Tests
{
    public class DetailTests
    {
        /// <summary>
        /// Unlike AppHarness.Shown, this does not unwrap a TabbedPage, so it returns exactly the
        /// page pushed on top.
        /// </summary>
        private static Page Top(App app) => ((NavigationPage)AppHarness.Root(app).Detail).CurrentPage;

        /// <summary>
        /// Opens the menu entry, then taps the list's row whose item the selector picks.
        /// </summary>
        private static Page OpenRow<T>(App app, MenuItem.Types entry, System.Func<T, bool> pick)
        {
            App.Instance.ViewModels.Menu.ShowPage(entry);
            var list = AppHarness.Find<ListView>(AppHarness.Shown(app));
            // Setting SelectedItem is how a row gets selected here; the list page then pushes the
            // detail page, which Top returns.
            list.SelectedItem = list.ItemsSource.Cast<T>().First(pick);
            return Top(app);
        }

        [Fact]
        public void AbilityDetailListsItsPiecesAndOpensAPiecesPack()
        {
            var app = AppHarness.StartFresh();
            var page = OpenRow<AbilityEx>(app, MenuItem.Types.Abilities, x => x.name == "Flight");

            Assert.IsType<AbilityDetailPage>(page);
            // The lists are collected in logical-tree order, and the indexes used below depend on
            // that order, so moving a list on the page changes which list each assertion reads.
            var lists = AppHarness.Descendants(page).OfType<ListViewEx>().ToList();
            Assert.Equal(new[] { "Eris", "Wonder Woman" }, lists[0].ItemsSource.Cast<PieceEx>().Select(x => x.name));
            Assert.Contains("Invisible Jet", lists[1].ItemsSource.Cast<PieceEx>().Select(x => x.name));
            Assert.Equal(new[] { "Scooby Snack" }, lists[2].ItemsSource.Cast<PieceEx>().Select(x => x.name));

            lists[0].SelectedItem = lists[0].ItemsSource.Cast<PieceEx>().First();
            var packPage = Assert.IsType<PackDetailPage>(Top(app));
            // Selecting a piece opens the detail page of its pack; the bound view model's Item
            // shows which pack that is.
            Assert.Equal("Eris Fun Pack", ((ViewModels.PackDetailViewModel)packPage.BindingContext).Item.Fullname);
        }

        [Fact]
        public void AdventureWorldDetailSavesRepairsAndOpensCharactersAndAbilities()
        {
            var app = AppHarness.StartFresh();
            var page = OpenRow<AdventureWorldEx>(app, MenuItem.Types.AdventureWorlds, x => x.Fullname == "The Simpsons Adventure World");
            var lists = AppHarness.Descendants(page).OfType<ListViewEx>().ToList();

            // Row builds the cell for row 0, bound to that row's repair location. Tapping its
            // check box saves IsRepaired for location 2, which is the first location in this
            // list's order.
            var row = AppHarness.Row(lists[0], 0);
            AppHarness.Tap(AppHarness.Find<CheckBox>(row));
            Assert.True(DbHelper.Instance.GetRepairLocations().Single(x => x.RepairLocationId == 2).IsRepaired);

            // The info icon on row 1 shows that location's note as an alert, which is read back
            // through LastAlert.
            AppHarness.Tap(AppHarness.Find<FormsPlugin.Iconize.IconLabel>(AppHarness.Row(lists[0], 1), "md-info"));
            Assert.Equal("Next to the school bus.", AppHarness.LastAlert);

            Assert.Equal(new[] { "Homer Simpson" }, lists[1].ItemsSource.Cast<PieceEx>().Select(x => x.name));
            lists[1].SelectedItem = lists[1].ItemsSource.Cast<PieceEx>().First();
            Assert.IsType<PieceDetailPage>(Top(app));
            // Going back from the piece page first means the next selection is pushed from the
            // world page, and Top then returns the ability page.
            Top(app).SendBackButtonPressed();

            lists[2].SelectedItem = lists[2].ItemsSource.Cast<AbilityEx>().First(x => x.name == "Dive");
            Assert.IsType<AbilityDetailPage>(Top(app));
        }

        [Fact]
        public void LevelDetailSavesFlagsMinikitsAndRescueCharacter()
        {
            var app = AppHarness.StartFresh();
            var page = OpenRow<LevelEx>(app, MenuItem.Types.Levels, x => x.name == "Follow the LEGO Brick Road");
            // The check boxes are in tree order. As the taps below show, boxes 0 and 1 are the
            // level's own flags and box 2 is the rescue character.
            var checkBoxes = AppHarness.Descendants(page).OfType<CheckBox>().ToList();
            var minikits = AppHarness.Find<ListViewEx>(page, "lvMinikits");

            Assert.Equal(3, minikits.ItemsSource.Cast<MiniKitEx>().Count());
            // Row index 1 holds the minikit with MiniKitId 2, and it is saved as soon as its box
            // is tapped.
            AppHarness.Tap(AppHarness.Find<CheckBox>(AppHarness.Row(minikits, 1)));
            Assert.True(DbHelper.Instance.GetMiniKits().Single(x => x.MiniKitId == 2).IsFound);

            // Selecting a minikit opens a popup rather than a page; its first Label is the hint.
            // It is popped so that the next Single sees only the next popup.
            minikits.SelectedItem = minikits.ItemsSource.Cast<MiniKitEx>().First();
            Assert.Equal("On the roof of the first house; fly up to reach it.", AppHarness.Descendants(PopupNavigation.PopupStack.Single()).OfType<Label>().First().Text);
            PopupNavigation.PopAsync();

            AppHarness.Tap(checkBoxes[2]);
            Assert.True(DbHelper.Instance.GetRescueCharacters().Single().IsFound);
            // Tapping the character's name opens a popup whose text gives where the character is
            // found and its abilities, joined with ", ".
            AppHarness.Tap(AppHarness.Find<Label>(page, "Munchkin"));
            var description = AppHarness.Descendants(PopupNavigation.PopupStack.Single()).OfType<Label>().First().Text;
            Assert.Contains("Munchkin can be found in Munchkinland", description);
            Assert.Contains("Grapple, Super Strength", description);
            PopupNavigation.PopAsync();

            AppHarness.Tap(checkBoxes[0]);
            AppHarness.Tap(checkBoxes[1]);
            // Both flags are ticked but no level row exists yet. The flags are written only when
            // the page is left, and after the back presses below, one row holds both flags.
            Assert.Empty(DbHelper.Instance.GetLevels());
            AppHarness.Click(AppHarness.Find<Button>(page, "GUIDE"));
            // The guide search query replaces spaces with + and encodes the "%" of "100%" as %25.
            Assert.Equal("https://www.youtube.com/results?search_query=Follow+the+LEGO+Brick+Road+100%25", AppHarness.OpenedUris.Last().OriginalString);

            var abilities = AppHarness.Find<ListViewEx>(page, "lvAbilities");
            abilities.SelectedItem = abilities.ItemsSource.Cast<AbilityEx>().First();
            Assert.IsType<AbilityDetailPage>(Top(app));
            // The first back press leaves the ability page; the second leaves the level page,
            // which is what saves its flags.
            Top(app).SendBackButtonPressed();
            page.SendBackButtonPressed();

            var level = DbHelper.Instance.GetLevels().Single();
            Assert.True(level.IsFinished && level.IsRuleBreakerAchieved);
        }

        [Fact]
        public void PieceDetailOpensItsPack()
        {
            var app = AppHarness.StartFresh();
            App.Instance.ViewModels.Menu.ShowPage(MenuItem.Types.Pieces);
            // The Pieces entry opens a TabbedPage as the root of the stack. The test switches to
            // tab 1 before looking for the list, because Shown would return whichever tab is
            // current.
            var tabs = (TabbedPage)AppHarness.Root(app).Detail.Navigation.NavigationStack[0];
            tabs.CurrentPage = tabs.Children[1];
            var list = AppHarness.Find<ListView>(tabs.CurrentPage);
            list.SelectedItem = list.ItemsSource.Cast<PieceEx>().First(x => x.name == "Homer's Car");

            var page = Assert.IsType<PieceDetailPage>(Top(app));
            // Tapping the pack name on the piece page pushes that pack's detail page.
            AppHarness.Tap(AppHarness.Find<Label>(page, "The Simpsons Level Pack"));
            Assert.IsType<PackDetailPage>(Top(app));
        }

        [Fact]
        public void RedBrickDetailSavesItsStateWhenLeft()
        {
            var app = AppHarness.StartFresh();
            var page = OpenRow<RedBrickEx>(app, MenuItem.Types.RedBricks, x => x.name == "Fast Build");

            // Option 2 becomes RedBrickState.Bought. The state is saved only on back, and
            // afterwards the red brick list is on top again.
            AppHarness.Find<XFSegmentedButton>(page).SelectedOption = 2;
            page.SendBackButtonPressed();

            Assert.Equal(RedBrickState.Bought, DbHelper.Instance.GetRedBricks().Single().State);
            Assert.IsType<RedBrickListPage>(Top(app));
        }
    }
}
