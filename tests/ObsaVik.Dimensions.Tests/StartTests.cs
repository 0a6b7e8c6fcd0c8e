/*
 * Starts the app fresh and prints its screen as text. It checks that the menu entries and the
 * pack-type tabs are shown with Fun Pack selected, and that only Fun Pack items are listed. It
 * also checks that the run-count setting is 1 on the first start and 2 after a restart.
 */
using System.Linq;
using ObsaVik.Dimensions.Host;
using Xamarin.Forms;
using Xunit;

namespace ObsaVik.Dimensions.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsMenuAndPackTabsAndCountsRuns()
        {
            var app = AppHarness.StartFresh();

            var screen = ScreenPrinter.Print(app);
            Assert.Contains("Packs (all)", screen);
            Assert.Contains("Red bricks", screen);
            Assert.Contains("Tabs: [Fun Pack] | Team Pack | Level Pack | Story Pack | Poly Bag", screen);
            Assert.Contains("#71209 Wonder Woman Fun Pack (DC Comics)", screen);
            // A Level Pack does not appear because only packs of the selected tab are listed.
            Assert.DoesNotContain("Portal 2 Level Pack", screen);
            Assert.Equal(1, DbHelper.Instance.GetSetting(Const.SETTING_RUN_COUNT, 0));
            Assert.False(app.HasBoughtPremium);

            AppHarness.Restart();
            // The run count is kept across starts and goes up by one on each start.
            Assert.Equal(2, DbHelper.Instance.GetSetting(Const.SETTING_RUN_COUNT, 0));
        }
    }
}
