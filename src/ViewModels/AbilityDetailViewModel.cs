/*
 * Prepares one ability for its detail page. Once the base class sets the item, its pieces are
 * sorted by name and split into character, vehicle and gadget lists, and Show opens a pack's
 * detail page.
 */
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.ViewModels.Base;
using System.Collections.Generic;
using System.Linq;

namespace ObsaVik.Dimensions.ViewModels
{
  public class AbilityDetailViewModel : DetailViewModel<AbilityEx>
  {
    public List<PieceEx> CharacterPieces { get; set; }
    public List<PieceEx> VehiclePieces { get; set; }
    public List<PieceEx> GadgetPieces { get; set; }


    public AbilityDetailViewModel(INavigationService navigationService) : base(navigationService)
    {
    }


    /// <summary>
    /// The in-place sort comes first so that each filtered list below keeps name order. A piece of
    /// any other type lands in none of the three lists.
    /// </summary>
    protected override void AfterItemSet()
    {
      // Sort pieces on name
      Item.Pieces.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

      CharacterPieces = Item.Pieces.Where(x => x.type_id == Const.PIECE_TYPE_CHARACTER).ToList();
      VehiclePieces = Item.Pieces.Where(x => x.type_id == Const.PIECE_TYPE_VEHICLE).ToList();
      GadgetPieces = Item.Pieces.Where(x => x.type_id == Const.PIECE_TYPE_GADGET).ToList();
    }

    public void Show(PackEx pack)
    {
      _navigationService.NavigateTo("PackDetail", pack);
    }
  }
}
