/*
 * Backs the adventure world detail page. After the item is set, its repair locations are sorted by
 * name. Commands bound to the page either save a repair location's state or open an ability or
 * piece detail page. Repair state is written through DbHelper, and each write is followed by
 * Item.OnRepairLocationsChanged so the page can refresh.
 */
using ObsaVik.Dimensions.Controls;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.ViewModels.Base;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using CheckBox = ObsaVik.Dimensions.Controls.CheckBox;

namespace ObsaVik.Dimensions.ViewModels
{
  public class AdventureWorldDetailViewModel : DetailViewModel<AdventureWorldEx>
  {
    public ICommand OnRepairLocationToggle
    {
      get { return GetCommand<object>(RepairLocationToggle); }
    }

    public ICommand OnShowRepairLocationDescription
    {
      get { return GetCommand<object>(ShowRepairLocationDescription); }
    }

    public ICommand OnRepairLocationItemClicked
    {
      get { return GetCommand<object>(RepairLocationItemClicked); }
    }

    public ICommand OnCompletionAbilityItemClicked
    {
      get { return GetCommand<object>(CompletionAbilityItemClicked); }
    }

    public ICommand OnUnlockedByCharacterItemClicked
    {
      get { return GetCommand<object>(UnlockedByCharacterItemClicked); }
    }


    public AdventureWorldDetailViewModel(INavigationService navigationService) : base(navigationService)
    {
    }


    protected override void AfterItemSet()
    {
      Item.RepairLocations.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
    }

    private void RepairLocationToggle(object sender)
    {
      if (sender == null) return;

      // The checkbox Tag must hold the repair location id as a boxed int, and First throws if the
      // item has no repair location with that id. The row's Data is saved as it stands, because
      // this method does not flip IsRepaired itself.
      var repairLocationId = (int)((CheckBox)sender).Tag;
      DbHelper.Instance.UpdateOrInsert(Item.RepairLocations.First(x => x.id == repairLocationId).Data);

      Item.OnRepairLocationsChanged();
    }

    private void ShowRepairLocationDescription(object o)
    {
      // The parameter must be a boxed int id. An unknown id yields null, and a null description is
      // then passed on to the dialog.
      var repairLocationId = (int)o;
      var repairLocation = Item.RepairLocations.FirstOrDefault(x => x.id == repairLocationId);

      Helper.ShowDescriptionDialog(repairLocation?.description);
    }


    private void RepairLocationItemClicked(object o)
    {
      var repairLocation = o as RepairLocationEx;
      if (repairLocation != null)
      {
        // The flag is flipped before saving, so tapping a repaired location marks it unrepaired,
        // and tapping an unrepaired one marks it repaired.
        repairLocation.Data.IsRepaired = !repairLocation.Data.IsRepaired;
        DbHelper.Instance.UpdateOrInsert(repairLocation.Data);
        Item.OnRepairLocationsChanged();
      }
    }


    private void CompletionAbilityItemClicked(object o)
    {
      var ability = o as AbilityEx;
      if (ability != null)
        _navigationService.NavigateTo("AbilityDetail", ability);
    }


    private void UnlockedByCharacterItemClicked(object o)
    {
      var piece = o as PieceEx;
      if (piece != null)
        _navigationService.NavigateTo("PieceDetail", piece);
    }
  }
}
