/*
 * Lists abilities with search and sort support. The selected sort option picks a comparison,
 * RefreshList loads abilities through the data service with it, and the page title can show how
 * many abilities are owned.
 */
using ObsaVik.Dimensions.Objects;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using ObsaVik.Dimensions.Data;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.ViewModels.Base;

namespace ObsaVik.Dimensions.ViewModels
{
  public class AbilityListViewModel : SearchableAndSortableListViewModel<AbilityEx>
  {
    /// <summary>
    /// Recomputed on each read, so a refresh after the sort option changes uses the new order.
    /// </summary>
    protected Comparison<AbilityEx> SortComparer
    {
      get { return SortHelper.GetComparisonForAbility(SortOption.SelectedOption); }
    }

    public override string DetailPageKey
    {
      get { return "AbilityDetail"; }
    }

    public override string SearchBarPlaceholderText
    {
      get { return "Filter on name"; }
    }

    public override string PageTitle
    {
      get
      {
        var title = "Abilities";

        // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order, so the
        // count is left out on iOS. An ability counts as owned when any of its packs is owned, so
        // 4 of 12 gives "Abilities (4/12)".
        if (Items != null && Items.Count > 0 && Device.OnPlatform<bool>(false, true, true))
          title = string.Format("{0} ({1}/{2})", title, Items.Count(x => x.Packs.Any(y => y.Data.State == State.Owned)), Items.Count);

        return title;
      }
    }


    public AbilityListViewModel(IDataService dataService, INavigationService navigationService)
        : base(dataService, navigationService)
    {
      SortOption = new SortOption(new SortBy[] { SortBy.Name, SortBy.Owned, SortBy.Wishlist }, SortBy.Name);
    }


    /// <summary>
    /// The finally block clears IsRefreshing even when loading throws, so the refresh indicator
    /// does not stay on.
    /// </summary>
    protected override async Task RefreshList()
    {
      try
      {
        SetSearchableItems(await _dataService.FindAbilities(SortComparer));
      }
      finally
      {
        IsRefreshing = false;
      }
    }
  }
}
