/*
 * Tests the rules of smaller pieces. Navigation must reject unknown page keys and handle going
 * back at the root. The count converters must treat null as an empty list. The red brick converter
 * maps its states to numbers and falls back to None. The release converter adds a "Release: "
 * prefix. The Convert helper calls each converter with an object target type, no parameter and the
 * invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ObsaVik.Dimensions.Converters;
using ObsaVik.Dimensions.Data;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Services.Contracts;
using Xamarin.Forms;
using Xunit;

namespace ObsaVik.Dimensions.Tests
{
    public class RuleTests
    {
        private static object Convert(IValueConverter converter, object value) => converter.Convert(value, typeof(object), null, CultureInfo.InvariantCulture);

        [Fact]
        public void NavigationRefusesAnUnknownKeyAndStaysAtTheRootOnBack()
        {
            var app = AppHarness.StartFresh();
            var navigation = app.GetInstance<INavigationService>();
            var detail = AppHarness.Root(app).Detail;

            // An unregistered page key throws instead of navigating.
            Assert.Throws<ArgumentException>(() => navigation.NavigateTo("NoSuchPage"));
            // Going back at the root leaves the single root page on the stack.
            navigation.GoBack();
            Assert.Single(detail.Navigation.NavigationStack);
            Assert.True(app.IsRootPage);

            navigation.NavigateTo("LevelList");
            Assert.Equal("LevelList", navigation.CurrentPageKey);
            // The level detail page takes a level item as its navigation parameter.
            navigation.NavigateTo("LevelDetail", App.Instance.ViewModels.LevelList.Items[0]);
            Assert.Equal("LevelDetail", navigation.CurrentPageKey);
            // Going back from the detail returns to LevelList, and the test expects IsRootPage to
            // be true there.
            navigation.GoBack();
            Assert.Equal("LevelList", navigation.CurrentPageKey);
            Assert.True(app.IsRootPage);
        }

        [Fact]
        public void CountConvertersTreatNullAsEmpty()
        {
            // Null gives the same result as an empty list, so "has items" is false and "count is
            // zero" is true.
            Assert.Equal(false, Convert(new ItemCountToBooleanConverter(), null));
            Assert.Equal(false, Convert(new ItemCountToBooleanConverter(), new List<int>()));
            Assert.Equal(true, Convert(new ItemCountToBooleanConverter(), new List<int> { 1 }));
            Assert.Equal(true, Convert(new IsItemCountEqualToZeroConverter(), null));
            Assert.Equal(true, Convert(new IsItemCountEqualToZeroConverter(), new List<int>()));
            Assert.Equal(false, Convert(new IsItemCountEqualToZeroConverter(), new List<int> { 1 }));
        }

        [Fact]
        public void RedBrickStateConverterMapsUnknownValuesToNone()
        {
            var converter = new ConvertRedBrickStateEnumToNumber();
            Assert.Equal(0, Convert(converter, null));
            Assert.Equal(1, Convert(converter, RedBrickState.Found));
            Assert.Equal(2, Convert(converter, RedBrickState.Bought));
            // An enum value with no defined state converts to 0, and ConvertBack maps an unknown
            // number such as 9, or null, to None.
            Assert.Equal(0, Convert(converter, (RedBrickState)9));
            Assert.Equal(RedBrickState.Bought, converter.ConvertBack(2, typeof(RedBrickState), null, CultureInfo.InvariantCulture));
            Assert.Equal(RedBrickState.None, converter.ConvertBack(9, typeof(RedBrickState), null, CultureInfo.InvariantCulture));
            Assert.Equal(RedBrickState.None, converter.ConvertBack(null, typeof(RedBrickState), null, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void ReleaseStringConverterNeedsAPackWithARelease()
        {
            var converter = new ItemToReleaseStringConverter();
            Assert.Null(Convert(converter, null));
            // A pack without a release string converts to null rather than to a prefix with
            // nothing after it.
            Assert.Null(Convert(converter, new PackEx()));
            Assert.Equal("Release: 27/09/2015", Convert(converter, new PackEx { release_string = "27/09/2015" }));
        }
    }
}
