/*
 * Lists levels with search and sort support. RefreshList loads levels through the data service,
 * ordered by the comparison for the selected sort option, name or franchise.
 */
using ObsaVik.Dimensions.Objects;
using System;
using System.Threading.Tasks;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.ViewModels.Base;

namespace ObsaVik.Dimensions.ViewModels
{
  public class LevelListViewModel : SearchableAndSortableListViewModel<LevelEx>
  {
    protected Comparison<LevelEx> SortComparer
    {
      // Read anew on each refresh, so the current sort option applies.
      get { return SortHelper.GetComparisonForLevel(SortOption.SelectedOption); }
    }

    public override string DetailPageKey
    {
      get { return "LevelDetail"; }
    }

    public override string PageTitle
    {
      get { return "Levels"; }
    }

    public override string SearchBarPlaceholderText
    {
      get { return "Search for name, franchise"; }
    }


    public LevelListViewModel(IDataService dataService, INavigationService navigationService)
        : base(dataService, navigationService)
    {
      SortOption = new SortOption(new SortBy[] { SortBy.Name, SortBy.Franchise }, SortBy.Name);
    }


    protected override async Task RefreshList()
    {
      try
      {
        SetSearchableItems(await _dataService.FindLevels(SortComparer));
      }
      finally
      {
        // Runs even if loading throws, so the refresh indicator is cleared.
        IsRefreshing = false;
      }
    }
  }
}
