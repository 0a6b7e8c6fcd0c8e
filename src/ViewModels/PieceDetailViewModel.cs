/*
 * Backs the piece detail page. Its only behavior is a command that opens the detail page of the
 * pack the current piece belongs to.
 */
using System.Collections.Generic;
using ObsaVik.Dimensions.Controls;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Services.Contracts;
using System.Windows.Input;
using ObsaVik.Dimensions.ViewModels.Base;

namespace ObsaVik.Dimensions.ViewModels
{
  public class PieceDetailViewModel : DetailViewModel<PieceEx>
  {
    public ICommand ShowPackScreen
    {
      get
      {
        return GetCommand(
          () =>
          {
            // Item is read when the command runs, so the command uses whichever piece is set at
            // tap time.
            _navigationService.NavigateTo("PackDetail", Item.Pack);
          });
      }
    }
    public List<PieceEx> CharacterPieces { get; set; }
    public List<PieceEx> VehiclePieces { get; set; }
    public List<PieceEx> GadgetPieces { get; set; }


    public PieceDetailViewModel(INavigationService navigationService) : base(navigationService)
    {
    }


    protected override void AfterItemSet()
    {
    }
  }
}
