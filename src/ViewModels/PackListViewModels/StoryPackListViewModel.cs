/*
 * Sets up the pack list page that shows only packs whose type_id is 1. The constructor just
 * forwards the data and navigation services to PackListViewModel, so only the filter, the title
 * and the icon differ from the base class.
 */
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Services.Contracts;
using System;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.ViewModels.PackListViewModels
{
    /// <summary>
    /// StoryPackListViewModel.
    /// </summary>
    public class StoryPackListViewModel : PackListViewModel
    {
        protected override Func<PackEx, bool> PredicateFilter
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
                // Device.OnPlatform picks the iOS, Android or Windows Phone value. Android's
                // newline puts "Story" and "Pack" on two lines, and the other platforms get "Story
                // Pack".
                return $"Story{Device.OnPlatform(" ", Environment.NewLine, " ")}Pack";
            }
        }

        public override string PageIcon
        {
            get
            {
                // Only the iOS argument names an icon file; the other platforms return null.
                return Device.OnPlatform("story.png", null, null);
            }
        }

        /// <summary>
        /// StoryPackListViewModel constructor.
        /// </summary>
        public StoryPackListViewModel(IDataService dataService, INavigationService navigationService)
            : base(dataService, navigationService)
        {

        }
    }
}
