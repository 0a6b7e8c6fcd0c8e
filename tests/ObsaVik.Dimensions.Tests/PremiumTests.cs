/*
 * Tests the paid features by starting the app through AppHarness and then tapping menu buttons,
 * the share action and pack pages. They check the alerts, the saved settings, what is visible and
 * what gets shared. The in-app billing fake fails a purchase unless the test first calls
 * MarkBought for that product, so each test primes the store before the tap it expects to succeed.
 * Share taps that raise the premium question read their answer from
 * HeadlessForms.Platform.AnswerAlert, so that answer must be set before the tap. Pack pages are
 * opened by selecting the first pack in the list that is currently shown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ObsaVik.Dimensions.Controls;
using ObsaVik.Dimensions.Data;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Iap;
using ObsaVik.Dimensions.Interfaces;
using ObsaVik.Dimensions.Services;
using ObsaVik.Dimensions.Views;
using Plugin.InAppBilling;
using Plugin.Share;
using Xamarin.Forms;
using Xunit;
using MenuItem = ObsaVik.Dimensions.Objects.MenuItem;

namespace ObsaVik.Dimensions.Tests
{
    public class PremiumTests
    {
        /// <summary>
        /// Finds the label with the given text in the master menu and returns its parent, so taps
        /// and visibility checks act on the whole button rather than on the label.
        /// </summary>
        private static View MenuButton(App app, string text) => (View)AppHarness.Find<Label>(AppHarness.Root(app).Master, text).Parent;

        private static void TapShare(App app, int row)
        {
            var menu = AppHarness.Find<ListView>(AppHarness.Root(app).Master);
            // The label text, spaces included, must match exactly, and the row index picks which
            // menu entry's share button is tapped.
            AppHarness.Tap(AppHarness.Find<Label>(AppHarness.Row(menu, row), "    SHARE    "));
        }

        private static PackDetailPage OpenFirstPack(App app)
        {
            var list = AppHarness.Find<ListView>(AppHarness.Shown(app));
            // Setting the selection is what navigates, and the cast below throws if the detail
            // NavigationPage did not move to a pack page.
            list.SelectedItem = list.ItemsSource.Cast<PackEx>().First();
            return (PackDetailPage)((NavigationPage)AppHarness.Root(app).Detail).CurrentPage;
        }

        /// <summary>
        /// A full-screen ad that stays open until the test closes it.
        /// </summary>
        private class OpenAd : IAd
        {
            /// <summary>
            /// Holds the close callback so the test decides when the ad counts as closed.
            /// </summary>
            public Action Close;
            /// <summary>
            /// Stores the callback instead of calling it, so any action waiting on the ad stays
            /// paused until the test calls Close.
            /// </summary>
            public void ShowFullscreenAd(Action onAdClosedAction) => Close = onAdClosedAction;
            public void LoadAd() { }
        }

        [Fact]
        public void UnpaidPurchasesFailAndPremiumFeaturesStayLocked()
        {
            var app = AppHarness.StartFresh();
            Assert.True(MenuButton(app, "GO PREMIUM").IsVisible);

            AppHarness.Tap(MenuButton(app, "GO PREMIUM"));
            // Nothing is marked bought on a fresh start, so both purchases fail and each shows its
            // own failure text.
            Assert.Equal("Failed to buy PREMIUM: Purchase failed.", AppHarness.LastAlert);
            AppHarness.Tap(MenuButton(app, "BUY US A DRINK"));
            Assert.Equal("Failed to buy a drink :( Purchase failed.", AppHarness.LastAlert);
            // A failed drink purchase leaves the drink counter at its default of 0.
            Assert.Equal(0, DbHelper.Instance.GetSetting(Const.SETTING_DRINKS_BOUGHT, 0));

            // Declining the premium question should only show the dialog, titled PREMIUM, and go
            // no further.
            HeadlessForms.Platform.AnswerAlert = args => false;
            TapShare(app, 1);
            Assert.Equal("PREMIUM", HeadlessForms.Platform.Alerts.Last().Title);
            Assert.Equal("This is a premium feature. Do you want to support the app by upgrading to PREMIUM?", AppHarness.LastAlert);
            HeadlessForms.Platform.AnswerAlert = args => true;
            // With the question accepted, a premium purchase is tried and fails. The question is
            // therefore the second-to-last alert and the failure message is the last.
            TapShare(app, 1);
            var alerts = HeadlessForms.Platform.Alerts;
            Assert.Equal("This is a premium feature. Do you want to support the app by upgrading to PREMIUM?", alerts[alerts.Count - 2].Message);
            Assert.Equal("Purchase failed: Purchase failed.", AppHarness.LastAlert);
            // Neither answer lets an unpaid user share anything.
            Assert.Empty(CrossShare.Current.Shared);

            Assert.False(AppHarness.Find<PremiumSearchBar>(AppHarness.Shown(app)).IsEnabled);
            var page = OpenFirstPack(app);
            // For an unpaid user the ad area holds exactly one child, and it is an AdView.
            Assert.IsType<AdView>(page.AdLayout.Children.Single());

            var ad = new OpenAd();
            DependencyService.RegisterSingleton<IAd>(ad);
            // Records the URI count first, so the check below sees whether the command opened
            // something before the ad closed.
            var opened = AppHarness.OpenedUris.Count;
            App.Instance.ViewModels.PackDetail.YouTubeClickedCommand.Execute(null);
            Assert.Equal(opened, AppHarness.OpenedUris.Count);
            // Closing the ad runs the stored callback, and only then is one more URI opened.
            ad.Close();
            Assert.Equal(opened + 1, AppHarness.OpenedUris.Count);
        }

        [Fact]
        public void BoughtPremiumUnlocksShareSearchAndRemovesAds()
        {
            var app = AppHarness.StartFresh();
            var pack = OpenFirstPack(app);
            // Marks the first pack as owned so the shared list below has an entry. Going back and
            // reopening shows a page built from the changed data.
            App.Instance.ViewModels.PackDetail.Item.Data.State = State.Owned;
            pack.SendBackButtonPressed();
            var detail = OpenFirstPack(app);
            // Before premium is bought, the pack page still shows its single ad child.
            Assert.Single(detail.AdLayout.Children);

            // Makes the billing fake report premium as bought, so the tap below succeeds.
            CrossInAppBilling.Current.MarkBought(Purchase.ProductId.NonConsumable.Premium);
            AppHarness.Tap(MenuButton(app, "GO PREMIUM"));
            Assert.Equal("Purchase completed. Thank you!", AppHarness.LastAlert);
            Assert.True(app.HasBoughtPremium);
            Assert.False(MenuButton(app, "GO PREMIUM").IsVisible);
            // The pack page that is already open loses its ad without being reopened.
            Assert.Empty(detail.AdLayout.Children);

            // After a restart, premium, the hidden button, the enabled search bar and the missing
            // ads must all come back from stored state.
            app = AppHarness.Restart();
            Assert.True(app.HasBoughtPremium);
            Assert.False(MenuButton(app, "GO PREMIUM").IsVisible);
            Assert.True(AppHarness.Find<PremiumSearchBar>(AppHarness.Shown(app)).IsEnabled);
            Assert.Empty(OpenFirstPack(app).AdLayout.Children);

            TapShare(app, 1);
            // The share completes asynchronously, so the test waits for exactly one shared entry
            // before reading it.
            AppHarness.WaitFor(() => CrossShare.Current.Shared.Count == 1);
            var shared = CrossShare.Current.Shared.Single();
            Assert.Equal("LEGO Dimensions packs I own", shared.Title);
            // The text begins with the title, a blank line, the pack marked owned above and
            // another blank line.
            Assert.StartsWith("LEGO Dimensions packs I own" + Environment.NewLine + Environment.NewLine + "#71210, Cyborg Fun Pack" + Environment.NewLine + Environment.NewLine, shared.Text);
        }

        [Fact]
        public void BoughtDrinkIsCountedAndThanked()
        {
            var app = AppHarness.StartFresh();
            // Primes the store so the drink purchase succeeds.
            CrossInAppBilling.Current.MarkBought(Purchase.ProductId.Consumable.BuyUsADrink);

            AppHarness.Tap(MenuButton(app, "BUY US A DRINK"));

            Assert.Equal(1, DbHelper.Instance.GetSetting(Const.SETTING_DRINKS_BOUGHT, 0));
            // The count text is the last label beside the button label and uses the singular form
            // for 1.
            Assert.Equal("1 drink. Thank you for your support!", AppHarness.Find<Label>(AppHarness.Root(app).Master, "BUY US A DRINK").Parent.LogicalChildren.OfType<Label>().Last().Text);
            Assert.Equal("You bought us a drink!", App.Instance.ViewModels.Menu.DrinksBoughtMessageLine1);
        }

        [Fact]
        public async Task PurchaseReportsAlreadyBoughtRestoredFailedConnectionAndConsumes()
        {
            var app = AppHarness.StartFresh();
            var purchase = new Purchase();

            app.HasBoughtPremium = true;
            // When the app flag already says premium, BuyPremium reports AlreadyBought with a true
            // result.
            var already = (await purchase.BuyPremium());
            Assert.Equal(Purchase.ErrorCodes.AlreadyBought, already.ErrorCode);
            Assert.True(already.ResultItem);

            app.HasBoughtPremium = false;
            // The flag is cleared but the store still holds the purchase, so buying reports a
            // restored purchase and sets the flag again.
            CrossInAppBilling.Current.MarkBought(Purchase.ProductId.NonConsumable.Premium);
            var restored = (await purchase.BuyPremium());
            Assert.Equal(Purchase.ErrorCodes.RestoredPreviousPurchase, restored.ErrorCode);
            Assert.True(app.HasBoughtPremium);

            // With the store unreachable, the premium check reports CouldNotConnect and not
            // purchased. Connecting is switched back on so the later steps can reach the store.
            CrossInAppBilling.Current.CanConnect = false;
            var offline = (await new PurchaseService().HasPurchasedPremiumAsync());
            Assert.Equal(Purchase.ErrorCodes.CouldNotConnect, offline.ErrorCode);
            Assert.False(offline.IsPurchased);
            CrossInAppBilling.Current.CanConnect = true;

            var paid = false;
            CrossInAppBilling.Current.MarkBought(Purchase.ProductId.Consumable.BuyUsADrink);
            // A successful consumable purchase runs the callback that is passed in.
            Assert.True((await purchase.PurchaseConsumable(Purchase.ProductId.Consumable.BuyUsADrink, () => paid = true)).ResultItem);
            Assert.True(paid);
            // Once bought, the drink counts as consumed, so the store no longer reports it as
            // purchased and a second purchase without a new MarkBought fails.
            Assert.False((await purchase.HasPurchased(Purchase.ProductId.Consumable.BuyUsADrink)).ResultItem);
            Assert.Equal(Purchase.ErrorCodes.PurchaseFailed, (await purchase.PurchaseConsumable(Purchase.ProductId.Consumable.BuyUsADrink, null)).ErrorCode);
        }

        [Fact]
        public void DrinkTextsFollowTheThresholds()
        {
            AppHarness.StartFresh();
            var drinks = new DrinkService();

            // The counter is 0 on a fresh start, so both lines show their no-drinks text.
            Assert.Equal("No drinks bought", drinks.GetDrinksBoughtTextLine1());
            Assert.Equal("Thank you for using our app", drinks.GetDrinksBoughtTextLine2());
            // The service reads the stored count on every call, so changing the setting changes
            // the next text. Here 3 gives "Thank you", 4 gives "Thank you!!" and 20 gives "...".
            DbHelper.Instance.SetSetting(Const.SETTING_DRINKS_BOUGHT, 3);
            Assert.Equal("Thank you", drinks.GetDrinksBoughtTextLine1());
            Assert.Equal("3 drinks. We appreciate your appreciation.", drinks.GetDrinksBoughtTextLine2());
            DbHelper.Instance.SetSetting(Const.SETTING_DRINKS_BOUGHT, 4);
            Assert.Equal("Thank you!!", drinks.GetDrinksBoughtTextLine1());
            DbHelper.Instance.SetSetting(Const.SETTING_DRINKS_BOUGHT, 20);
            Assert.Equal("...", drinks.GetDrinksBoughtTextLine1());
        }
    }
}
