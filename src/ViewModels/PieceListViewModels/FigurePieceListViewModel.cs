/*
 * Sets up the piece list page that shows only pieces whose type_id is 1. The title is "Figures" on
 * every platform, and only iOS gets an icon. Both services are forwarded unchanged to the
 * PieceListViewModel constructor, which this class otherwise relies on.
 */
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Services.Contracts;
using System;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.ViewModels.PieceListViewModels
{
    /// <summary>
    /// FigurePieceListViewModel.
    /// </summary>
    public class FigurePieceListViewModel : PieceListViewModel
    {
        protected override Func<PieceEx, bool> PredicateFilter
        {
            get
            {
                return x => x.type_id == 1;
            }
        }

        public override string PageTitle
        {
            get
            {
                // Unlike the pack pages, this title has no per-platform separator, so every
                // platform shows the same single word.
                return "Figures";
            }
        }

        public override string PageIcon
        {
            get
            {
                // The icon name is returned for iOS only; Android and Windows Phone get null.
                return Device.OnPlatform("icon_figure.png", null, null);
            }
        }

        /// <summary>
        /// FigurePieceListViewModel constructor.
        /// </summary>
        public FigurePieceListViewModel(IDataService dataService, INavigationService navigationService)
            : base(dataService, navigationService)
        {

        }
    }
}
