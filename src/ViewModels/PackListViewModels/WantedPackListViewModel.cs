/*
 * Sets up the pack list page that shows only packs whose saved State is Wishlist. On some
 * platforms the title counts those packs. Without a PageIcon override, the icon is whatever
 * PackListViewModel defines.
 */
using ObsaVik.Dimensions.Data;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Services.Contracts;
using System;
using System.Linq;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.ViewModels.PackListViewModels
{
    /// <summary>
    /// WantedPackListViewModel.
    /// </summary>
    public class WantedPackListViewModel : PackListViewModel
    {

        protected override Func<PackEx, bool> PredicateFilter
        {
            get
            {
                return x => x.Data.State == State.Wishlist;
            }
        }

        public override string PageTitle
        {
            get
            {
                string title = "Wanted";

                // The null test runs before Count so that a missing list cannot throw. If the list
                // is empty, or the platform is iOS (the false argument), the title stays "Wanted".
                if (Items != null && Items.Count > 0 && Device.OnPlatform(false, true, true))
                {
                    // Counts the items in Items whose state is Wishlist. For example, two such
                    // packs on Windows Phone give "Wanted (2)".
                    title += $" ({Items.Count(x => x.Data.State == State.Wishlist)})";
                }

                return title;
            }
        }

        /// <summary>
        /// WantedPackListViewModel constructor.
        /// </summary>
        public WantedPackListViewModel(IDataService dataService, INavigationService navigationService)
            : base(dataService, navigationService)
        {

        }
    }
}
