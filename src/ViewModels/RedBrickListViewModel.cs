/*
 * Lists red bricks for searching and sorting. Each reload gets them from the data service already
 * ordered by the selected option. Replacing the option, or changing its selection, triggers that
 * reload through the base class.
 */
using System;
using System.Threading.Tasks;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Interfaces;
using ObsaVik.Dimensions.Objects;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.ViewModels.Base;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.ViewModels
{
    public class RedBrickListViewModel : SearchableAndSortableListViewModel<RedBrickEx>
    {
        public override string DetailPageKey => "RedBrickDetail";

        public override string SearchBarPlaceholderText => "Search for name, franchise";

        public override string PageTitle
        {
            get
            {
                var title = "Red bricks";

                // The count is added only on Android and Windows Phone, the second and third
                // Device.OnPlatform arguments. With 8 loaded bricks the title reads "Red bricks
                // (8)"; with none it stays plain.
                if (Items != null && Items.Count > 0 && Device.OnPlatform(false, true, true))
                {
                    title += $" ({Items.Count})";
                }

                return title;
            }
        }

        /// <summary>
        /// Rebuilt on each read, so a reload uses the option selected at that moment.
        /// </summary>
        protected Comparison<RedBrickEx> SortComparer => SortHelper.GetComparisonForRedBrick(SortOption.SelectedOption);

        public RedBrickListViewModel(IDataService dataService, INavigationService navigationService) : base(dataService,
            navigationService)
        {
            // Four orders are offered, with name preselected. Assigning here goes through the base
            // setter, which hooks the option's change events.
            SortOption = new SortOption(new[]
            {
                SortBy.Name,
                SortBy.Franchise,
                SortBy.Bought,
                SortBy.Found
            }, SortBy.Name);
        }

        protected override async Task RefreshList()
        {
            try
            {
                SetSearchableItems(await _dataService.FindRedBricks(SortComparer));
            }
            finally
            {
                // Cleared in finally so the refresh indicator stops even if the query throws.
                IsRefreshing = false;
            }
        }
    }
}
