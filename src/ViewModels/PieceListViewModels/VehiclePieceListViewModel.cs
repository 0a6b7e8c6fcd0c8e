/*
 * Sets up the piece list page that shows only pieces whose type_id is 2, titled "Vehicles".
 * PieceListViewModel receives the data and navigation services unchanged and supplies all
 * behaviour except the filter, the title and the icon.
 */
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Services.Contracts;
using System;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.ViewModels.PieceListViewModels
{
    /// <summary>
    /// VehiclePieceListViewModel.
    /// </summary>
    public class VehiclePieceListViewModel : PieceListViewModel
    {
        protected override Func<PieceEx, bool> PredicateFilter
        {
            get
            {
                return x => x.type_id == 2;
            }
        }

        public override string PageTitle
        {
            get
            {
                // This title stays the same on every platform, because no platform-specific
                // separator is inserted.
                return "Vehicles";
            }
        }

        public override string PageIcon
        {
            get
            {
                // Only iOS receives an icon file name; Android and Windows Phone receive null.
                return Device.OnPlatform("icon_vehicle.png", null, null);
            }
        }

        /// <summary>
        /// VehiclePieceListViewModel constructor.
        /// </summary>
        public VehiclePieceListViewModel(IDataService dataService, INavigationService navigationService)
            : base(dataService, navigationService)
        {

        }
    }
}
