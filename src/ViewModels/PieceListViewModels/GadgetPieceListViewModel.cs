/*
 * Sets up the piece list page that shows only pieces whose type_id is 3, titled "Gadgets" on all
 * platforms. Apart from the filter, title and icon overrides, everything comes from
 * PieceListViewModel, which receives both services unchanged.
 */
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Services.Contracts;
using System;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.ViewModels.PieceListViewModels
{
    /// <summary>
    /// GadgetPieceListViewModel.
    /// </summary>
    public class GadgetPieceListViewModel : PieceListViewModel
    {
        protected override Func<PieceEx, bool> PredicateFilter
        {
            get
            {
                return x => x.type_id == 3;
            }
        }

        public override string PageTitle
        {
            get
            {
                // The title is fixed, with no Device.OnPlatform call, so it is the same on all
                // platforms.
                return "Gadgets";
            }
        }

        public override string PageIcon
        {
            get
            {
                // The icon is returned only on iOS, as the first of the three platform arguments;
                // the others yield null.
                return Device.OnPlatform("icon_gadget.png", null, null);
            }
        }

        /// <summary>
        /// GadgetPieceListViewModel constructor.
        /// </summary>
        public GadgetPieceListViewModel(IDataService dataService, INavigationService navigationService)
            : base(dataService, navigationService)
        {

        }
    }
}
