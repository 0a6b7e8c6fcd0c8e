/*
 * Sets up the pack list page that shows only packs whose saved State is Owned, rather than
 * filtering on type_id. The title can carry a live count of owned items. The class has no PageIcon
 * override, so the icon is whatever the base class provides.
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
    /// OwnedPackListViewModel.
    /// </summary>
    public class OwnedPackListViewModel : PackListViewModel
    {
        protected override Func<PackEx, bool> PredicateFilter
        {
            get
            {
                return x => x.Data.State == State.Owned;
            }
        }

        public override string PageTitle
        {
            get
            {
                string title = "Owned";

                // Items is checked for null first so that reading Count cannot throw. An empty
                // list, or iOS (the first, false argument), leaves the plain "Owned".
                if (Items != null && Items.Count > 0 && Device.OnPlatform(false, true, true))
                {
                    // The LINQ Count re-tests each item in Items for the Owned state. For example,
                    // with three owned items on Android the title reads "Owned (3)".
                    title += $" ({Items.Count(x => x.Data.State == State.Owned)})";
                }

                return title;
            }
        }

        /// <summary>
        /// OwnedPackListViewModel constructor.
        /// </summary>
        public OwnedPackListViewModel(IDataService dataService, INavigationService navigationService)
            : base(dataService, navigationService)
        {

        }
    }
}
