/*
 * Abstract base for piece lists that differ in which pieces they show. A subclass supplies
 * PredicateFilter, and RefreshList loads the matching pieces through the data service, ordered by
 * the comparison for the selected sort option.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.ViewModels.Base;
using ObsaVik.Dimensions.Objects;

namespace ObsaVik.Dimensions.ViewModels
{
  public abstract class PieceListViewModel : SearchableAndSortableListViewModel<PieceEx>
  {
    /// <summary>
    /// Decides which pieces the list holds, and is read on each refresh.
    /// </summary>
    protected abstract Func<PieceEx, bool> PredicateFilter { get; }


    protected Comparison<PieceEx> SortComparer
    {
      get { return SortHelper.GetComparisonForPiece(SortOption.SelectedOption); }
    }

    public override string SearchBarPlaceholderText
    {
      get { return "Filter on name, pack, franchise"; }
    }

    public virtual string PageIcon
    {
      // Empty unless a subclass overrides it.
      get { return string.Empty; }
    }

    public override string DetailPageKey
    {
      get { return "PieceDetail"; }
    }


    public PieceListViewModel(IDataService dataService, INavigationService navigationService)
        : base(dataService, navigationService)
    {
      SortOption = new SortOption(new SortBy[] { SortBy.Name, SortBy.Number, SortBy.PackName, SortBy.Franchise, SortBy.Owned, SortBy.Wishlist }, SortBy.Name);
    }


    protected override async Task RefreshList()
    {
      try
      {
        // Load async
        SetSearchableItems(await _dataService.FindPieces(PredicateFilter, SortComparer));
      }
      finally
      {
        // Cleared in finally, so a failed load does not leave the list stuck refreshing.
        IsRefreshing = false;
      }
    }
  }
}
