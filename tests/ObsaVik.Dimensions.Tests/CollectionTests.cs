/*
 * Tests that the collection is saved and the catalogue is loaded correctly. StartFresh empties
 * every table and the store state, and each test then works through view models, DataService or
 * DbHelper and reads the results back. Several tests call Restart, which builds a new App on the
 * same database file, so their assertions can only pass on values read back from storage. The
 * tests share one database file, so they depend on the assembly-wide setting that turns off
 * parallel test runs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ObsaVik.Dimensions.Data;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Data.Objects;
using ObsaVik.Dimensions.Interfaces;
using ObsaVik.Dimensions.Services;
using ObsaVik.Dimensions.Services.Contracts;
using Xamarin.Forms;
using Xunit;
using CheckBox = ObsaVik.Dimensions.Controls.CheckBox;

namespace ObsaVik.Dimensions.Tests
{
    public class CollectionTests
    {
        /// <summary>
        /// Resolves the service from the App that is passed in, so queries made after Restart go to
        /// the new App and not to the first one.
        /// </summary>
        private static IDataService Data(App app) => app.GetInstance<IDataService>();

        [Fact]
        public async Task SavedCollectionIsThereAgainAfterARestartWithOneRowPerItem()
        {
            var app = AppHarness.StartFresh();
            // The comparer sorts by ascending id, so First returns the lowest-id level; the red
            // brick and world queries below use the same pattern.
            var level = (await Data(app).FindLevels((a, b) => a.id - b.id)).First();
            var levelDetail = App.Instance.ViewModels.LevelDetail;
            levelDetail.Set(level);
            level.Data.IsFinished = true;
            levelDetail.Save();
            level.MiniKits[0].Data.IsFound = true;
            // The command gets a CheckBox tagged with the first minikit's id, and only that
            // minikit is marked found, so after the restart MiniKits[1] must still be unfound.
            levelDetail.OnToggledMiniKitCommand.Execute(new CheckBox { Tag = level.MiniKits[0].id });
            level.RescueCharacter.Data.IsFound = true;
            levelDetail.OnToggledRescueCharacterCommand.Execute(null);

            var redBrick = (await Data(app).FindRedBricks((a, b) => a.id - b.id)).First();
            App.Instance.ViewModels.RedBrickDetail.Set(redBrick);
            redBrick.Data.State = RedBrickState.Found;
            App.Instance.ViewModels.RedBrickDetail.Save();

            var world = (await Data(app).FindAdventureWorlds((a, b) => a.id - b.id)).First();
            App.Instance.ViewModels.AdventureWorldDetail.Set(world);
            App.Instance.ViewModels.AdventureWorldDetail.OnRepairLocationItemClicked.Execute(world.RepairLocations[0]);

            // FindPacks takes a filter and a comparer; the comparer returning 0 leaves the order
            // as it is, and Single also checks that exactly one pack has id 2.
            var pack = (await Data(app).FindPacks(x => x.id == 2, (a, b) => 0)).Single();
            var packDetail = App.Instance.ViewModels.PackDetail;
            packDetail.Set(pack);
            pack.Data.State = State.Owned;
            packDetail.Save();
            // The same pack is saved twice, first as Owned and then as Wishlist. The checks after
            // the restart expect state Wishlist and a single row in GetItems, so the second save
            // has to update the first row rather than add a new one.
            packDetail.Set(pack);
            pack.Data.State = State.Wishlist;
            packDetail.Save();

            // Everything asserted from here on is read through the new App, so it must come from
            // the database and not from the objects changed above.
            var again = AppHarness.Restart();
            var savedLevel = (await Data(again).FindLevels((a, b) => a.id - b.id)).First();
            Assert.True(savedLevel.Data.IsFinished);
            Assert.True(savedLevel.MiniKits[0].Data.IsFound);
            Assert.False(savedLevel.MiniKits[1].Data.IsFound);
            Assert.True(savedLevel.RescueCharacter.Data.IsFound);
            Assert.Equal(RedBrickState.Found, (await Data(again).FindRedBricks((a, b) => a.id - b.id)).First().Data.State);
            Assert.True((await Data(again).FindAdventureWorlds((a, b) => a.id - b.id)).First().RepairLocations[0].Data.IsRepaired);
            Assert.Equal(State.Wishlist, (await Data(again).FindPacks(x => x.id == 2, (a, b) => 0)).Single().Data.State);
            // The wanted-packs screen shows its count in the title, so "Wanted (1)" confirms that
            // the one wishlisted pack was read back.
            App.Instance.ViewModels.Menu.ShowPage(Objects.MenuItem.Types.PacksWanted);
            Assert.Equal("Wanted (1)", AppHarness.Shown(again).Title);
            // Exactly one item row and one level row: saving the same pack or level again updates
            // its existing row.
            Assert.Single(DbHelper.Instance.GetItems());
            Assert.Single(DbHelper.Instance.GetLevels());
        }

        [Fact]
        public async Task CatalogueLinksNamesDatesAndAbilitiesOnce()
        {
            var app = AppHarness.StartFresh();
            var packs = (await Data(app).FindPacks(x => true, (a, b) => a.id - b.id));

            // The raw name keeps a trailing space, while Fullname adds the pack type, giving
            // "Wonder Woman Fun Pack".
            Assert.Equal("Wonder Woman ", packs[0].name);
            Assert.Equal("Wonder Woman Fun Pack", packs[0].Fullname);
            // The release date is formatted with the current culture's short date pattern "d", so
            // the expected value is built the same way; pack 7 has text instead of a date.
            Assert.Equal(new DateTime(2015, 9, 27).ToString("d"), packs[0].release_string);
            Assert.Equal("Promotion, autumn 2015", packs[7].release_string);

            var scooby = packs[3];
            // The predicate overload of Assert.Single checks that Tracking appears only once in
            // the pack's abilities, even though two of its pieces have it.
            Assert.Single(scooby.Abilities, x => x.name == "Tracking");
            var tracking = scooby.Abilities.Single(x => x.name == "Tracking");
            Assert.Equal(new[] { scooby }, tracking.Packs);
            Assert.Equal(new[] { "Scooby-Doo", "Shaggy" }, tracking.Pieces.Select(x => x.name).OrderBy(x => x));
            // Union merges the vehicle's two ability lists and drops duplicates, so between them
            // they hold only Grapple.
            Assert.Equal(new[] { "Grapple" }, scooby.Pieces.Single(x => x.name == "Mystery Machine").Abilities.Union(scooby.Pieces.Single(x => x.name == "Mystery Machine").Abilities_Level_2).Select(x => x.name));
            Assert.Empty(packs[7].Pieces.Single().Abilities);
            Assert.Empty(packs[7].Abilities);

            var world = (await Data(app).FindAdventureWorlds((a, b) => a.id - b.id))[1];
            Assert.Equal("The Simpsons ", world.name);
            Assert.Equal("The Simpsons Adventure World", world.Fullname);
        }

        [Fact]
        public async Task ACatalogueThatFailsToLinkIsNotHandedOnAndLoadsOnceTheCollectionIsMended()
        {
            AppHarness.StartFresh();
            // Two ItemDb objects with the same ItemId are both stored as separate rows, and
            // building the catalogue from them fails with ArgumentException.
            var first = new ItemDb { ItemId = 2, State = State.Owned };
            DbHelper.Instance.UpdateOrInsert(first);
            DbHelper.Instance.UpdateOrInsert(new ItemDb { ItemId = 2, State = State.Wishlist });
            var data = new DataService();

            var failing = data.GetPackCount();
            // WhenAny against a five-second delay checks that the failing load finishes instead of
            // hanging; Assert.Same passes only if the load task completed first.
            Assert.Same(failing, await Task.WhenAny(failing, Task.Delay(5000)));
            await Assert.ThrowsAsync<ArgumentException>(() => failing);

            // Deleting the Owned row through the raw connection leaves one row per item. The same
            // DataService instance then loads, so the earlier failure is not kept.
            DependencyService.Get<IDatabase>().GetConnection().Delete(first);
            Assert.Equal(State.Wishlist, (await data.FindPacks(x => x.id == 2, (a, b) => 0)).Single().Data.State);
        }

        [Fact]
        public void SettingsGiveTheDefaultForAMissingOrUnreadableKeyAndIncrement()
        {
            AppHarness.StartFresh();
            var db = DbHelper.Instance;

            // A key that does not exist returns the default passed in, for both int and bool.
            Assert.Equal(7, db.GetSetting("MISSING", 7));
            Assert.True(db.GetSetting("MISSING", true));
            db.Increment("COUNTER");
            db.Increment("COUNTER");
            Assert.Equal(2, db.GetSetting("COUNTER", 0));
            Assert.False(db.GetSetting("COUNTER", false));
            db.SetSetting("FLAG", true);
            Assert.True(db.GetSetting("FLAG", false));
            // FLAG holds a bool, so reading it as an int gives the default of -1. The same happens
            // when COUNTER is read as a bool above: a stored value that does not fit the requested
            // type falls back to the default.
            Assert.Equal(-1, db.GetSetting("FLAG", -1));
        }

        [Fact]
        public void UpdateOrInsertInsertsANewRowThenUpdatesIt()
        {
            AppHarness.StartFresh();
            var item = new ItemDb { ItemId = 99, State = State.Owned };

            // The first call inserts the row and writes a non-empty Guid into the object's Id. The
            // second call has that Id, so it updates the row, leaving one row with the second
            // Notes.
            DbHelper.Instance.UpdateOrInsert(item);
            Assert.NotEqual(Guid.Empty, item.Id);
            item.Notes = "second save";
            DbHelper.Instance.UpdateOrInsert(item);

            var saved = DbHelper.Instance.GetItems().Single();
            Assert.Equal(item.Id, saved.Id);
            Assert.Equal("second save", saved.Notes);
        }
    }
}
