/*
 * Detail view model for a red brick. The brick's data object is what the base class snapshots and
 * saves, and a save makes the item notify its changed state.
 */
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Data.Objects.Base;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.ViewModels.Base;

namespace ObsaVik.Dimensions.ViewModels
{
    public class RedBrickDetailViewModel : DetailViewModel<RedBrickEx>
    {
        protected override BaseDb DataObject => Item.Data;

        public RedBrickDetailViewModel(INavigationService navigationService) : base(navigationService)
        {
        }

        protected override void AfterDataSaved()
        {
            Item.NotifyChangeState();
        }
    }
}
