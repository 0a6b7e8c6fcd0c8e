/*
 * Shared base for the pack lists. Each subclass supplies a filter that picks its packs, and the
 * data service returns the filtered packs ordered by the chosen sort option. Five sort orders are
 * offered, with name preselected.
 */
using System;
using System.Threading.Tasks;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Interfaces;
using ObsaVik.Dimensions.Objects;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.ViewModels.Base;

namespace ObsaVik.Dimensions.ViewModels
{
    public abstract class PackListViewModel : SearchableAndSortableListViewModel<PackEx>
    {
        public override string SearchBarPlaceholderText => "Filter on name, franchise";
        public override string DetailPageKey => "PackDetail";
        /// <summary>
        /// Empty unless a subclass supplies an icon.
        /// </summary>
        public virtual string PageIcon => string.Empty;
        protected abstract Func<PackEx, bool> PredicateFilter { get; }

        /// <summary>
        /// Read fresh on each reload so the current selection is used.
        /// </summary>
        protected Comparison<PackEx> SortComparer => SortHelper.GetComparisonForPack(SortOption.SelectedOption);

        protected PackListViewModel(IDataService dataService, INavigationService navigationService) : base(dataService,
            navigationService)
        {
            SortOption = new SortOption(new[]
            {
                SortBy.Name,
                SortBy.Number,
                SortBy.Franchise,
                SortBy.Owned,
                SortBy.Wishlist
            }, SortBy.Name);
        }

        protected override async Task RefreshList()
        {
            try
            {
                // The subclass filter and the current comparer go into one data service call,
                // which does both the filtering and the ordering.
                SetSearchableItems(await _dataService.FindPacks(PredicateFilter, SortComparer));
            }
            finally
            {
                // Reset in finally so a failed query still ends the refresh indicator.
                IsRefreshing = false;
            }
        }
    }
}
