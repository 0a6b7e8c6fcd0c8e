using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using HeadlessForms;
using ObsaVik.Dimensions.Data.Objects;
using ObsaVik.Dimensions.Host;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using Plugin.Share;
using Rg.Plugins.Popup.Services;
using SQLite;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObsaVik.Dimensions.Tests
{
    /// <summary>
    /// Starts App through the start program's own startup on a database file of the tests' own,
    /// and taps through the screens as a user does.
    /// </summary>
    public static class AppHarness
    {
        public static readonly string DatabasePath = Path.Combine(Path.GetTempPath(), $"dimensions-tests-{Environment.ProcessId}.db3");

        private static readonly System.Type[] Tables =
            { typeof(ItemDb), typeof(SettingDb), typeof(RedBrickDb), typeof(RepairLocationDb), typeof(MiniKitDb), typeof(RescueCharacterDb), typeof(LevelDb) };

        /// <summary>
        /// A first start on an empty collection, with an unpaid store.
        /// </summary>
        public static App StartFresh()
        {
            using (var connection = new SQLiteConnection(DatabasePath))
            {
                foreach (var table in Tables)
                {
                    connection.CreateTable(table);
                    connection.DeleteAll(connection.GetMapping(table));
                }
            }
            foreach (var purchase in CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase).Result)
                CrossInAppBilling.Current.ConsumePurchaseAsync(purchase.ProductId, purchase.PurchaseToken).Wait();
            CrossInAppBilling.Current.CanConnect = true;
            CrossShare.Current.Shared.Clear();
            while (PopupNavigation.PopupStack.Count > 0)
                PopupNavigation.PopAsync();
            Platform.AnswerAlert = args => true;
            return Restart();
        }

        /// <summary>
        /// Creates App anew on the same database file, as a new launch does.
        /// </summary>
        public static App Restart()
        {
            return Startup.Start(DatabasePath);
        }

        public static MasterDetailPage Root(App app) => (MasterDetailPage)app.MainPage;

        /// <summary>
        /// The page on top of the detail, or the shown tab of a tabbed page.
        /// </summary>
        public static Page Shown(App app)
        {
            var page = ((NavigationPage)Root(app).Detail).CurrentPage;
            return page is TabbedPage tabbed ? tabbed.CurrentPage : page;
        }

        public static T Find<T>(Element root, string name = null) where T : Element
        {
            return Descendants(root).OfType<T>().First(x => name == null || x.StyleId == name || (x as Label)?.Text == name || (x as Button)?.Text == name);
        }

        public static IEnumerable<Element> Descendants(Element root)
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                yield return child;
                foreach (var descendant in Descendants(child))
                    yield return descendant;
            }
        }

        /// <summary>
        /// The cell the list view makes for its row at the index, bound to that row's item.
        /// </summary>
        public static View Row(ListView listView, int index)
        {
            return ((ViewCell)((ITemplatedItemsView<Cell>)listView).TemplatedItems[index]).View;
        }

        public static void Tap(View view)
        {
            var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().First();
            tap.Command.Execute(tap.CommandParameter);
        }

        public static void Click(Button button)
        {
            ((IButtonController)button).SendClicked();
        }

        public static void WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < end, "timed out");
                Thread.Sleep(20);
            }
        }

        public static string LastAlert => Platform.Alerts.Last().Message;

        public static IReadOnlyList<Uri> OpenedUris => Platform.Services.OpenedUris;
    }
}
