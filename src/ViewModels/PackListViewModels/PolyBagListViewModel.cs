/*
 * Sets up the pack list page that shows only packs whose type_id is 4. Both services are handed
 * unchanged to the PackListViewModel constructor, so all data handling is inherited, and the
 * subclass supplies only the filter, the title and an iOS-only icon.
 */
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Services.Contracts;
using System;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.ViewModels.PackListViewModels
{
    /// <summary>
    /// PolyBagListViewModel.
    /// </summary>
    public class PolyBagListViewModel : PackListViewModel
    {

        protected override Func<PackEx, bool> PredicateFilter
        {
            get
            {
                return x => x.type_id == 4;
            }
        }

        public override string PageTitle
        {
            get
            {
                // The arguments follow iOS, Android, Windows Phone order. Android inserts a line
                // break, giving "Poly" over "Bag", while iOS and Windows Phone show "Poly Bag".
                return $"Poly{Device.OnPlatform(" ", Environment.NewLine, " ")}Bag";
            }
        }

        public override string PageIcon
        {
            get
            {
                // Android and Windows Phone get null here; only iOS names an icon file.
                return Device.OnPlatform("bag.png", null, null);
            }
        }

        /// <summary>
        /// PolyBagListViewModel constructor.
        /// </summary>
        public PolyBagListViewModel(IDataService dataService, INavigationService navigationService)
            : base(dataService, navigationService)
        {

        }
    }
}
