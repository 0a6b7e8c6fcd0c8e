/*
 * Lists adventure worlds for searching and sorting. Each reload gets them from the data service
 * already ordered by the selected sort option and hands them to the searchable base list.
 * Replacing the sort option, or changing its selection, triggers that reload through the base
 * class.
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
    public class AdventureWorldListViewModel : SearchableAndSortableListViewModel<AdventureWorldEx>
    {
        public override string DetailPageKey => "AdventureWorldDetail";

        public override string SearchBarPlaceholderText => "Search for name, franchise";

        public override string PageTitle
        {
            get
            {
                var title = "Adventure worlds";

                // Device.OnPlatform takes its iOS, Android and Windows Phone values in that order,
                // so the count is added only on Android and Windows Phone. With 12 loaded items
                // the title reads "Adventure worlds (12)"; with none it stays plain.
                if (Items != null && Items.Count > 0 && Device.OnPlatform(false, true, true))
                {
                    title += $" ({Items.Count})";
                }

                return title;
            }
        }

        /// <summary>
        /// Rebuilt on each read, so a reload uses whatever option is selected at that moment.
        /// </summary>
        protected Comparison<AdventureWorldEx> SortComparer => SortHelper.GetComparisonForAdventureWorld(SortOption.SelectedOption);

        public AdventureWorldListViewModel(IDataService dataService, INavigationService navigationService) : base(dataService,
            navigationService)
        {
            // Name and franchise are the two offered orders, with name preselected. Assigning here
            // goes through the base setter, which hooks the option's change events.
            SortOption = new SortOption(new[]
            {
                SortBy.Name,
                SortBy.Franchise,
            }, SortBy.Name);
        }

        protected override async Task RefreshList()
        {
            try
            {
                SetSearchableItems(await _dataService.FindAdventureWorlds(SortComparer));
            }
            finally
            {
                // Cleared in finally so the refresh indicator stops even if the query throws.
                IsRefreshing = false;
            }
        }
    }
}
