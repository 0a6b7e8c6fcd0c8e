/*
 * Shows one adventure world's details: the item constructor loads the item into the shared detail
 * view model, binds the page to the result of Set, then sizes three lists to fit their rows.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ObsaVik.Dimensions.ViewModels;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Controls;

namespace ObsaVik.Dimensions.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AdventureWorldDetailPage : Base.BaseContentPage
	{
        public override StackLayout AdLayout
        {
            get
            {
                return this.AdContent;
            }
        }

        /// <summary>
        /// Builds the controls only, without a binding context or list heights.
        /// </summary>
        public AdventureWorldDetailPage ()
		{
			InitializeComponent();
		}

        public AdventureWorldDetailPage(AdventureWorldEx item)
        {
            InitializeComponent();

            BindingContext = App.Instance.ViewModels.AdventureWorldDetail.Set(item);

            // Height is 15 plus one RowHeight per entry, read from the view model's Item after
            // Set; with rows of 40 and 3 entries it becomes 135.
            lvRepairLocations.HeightRequest = 15 + lvRepairLocations.RowHeight * App.Instance.ViewModels.AdventureWorldDetail.Item.RepairLocations.Count;
            lvCompletionAbilities.HeightRequest = 15 + lvCompletionAbilities.RowHeight * App.Instance.ViewModels.AdventureWorldDetail.Item.CompletionAbilities.Count;
            lvUnlockedByCharacters.HeightRequest = 15 + lvUnlockedByCharacters.RowHeight * App.Instance.ViewModels.AdventureWorldDetail.Item.UnlockedByCharacters.Count;
        }

        /// <summary>
        /// Left empty, so saving this page does nothing.
        /// </summary>
        protected override void Save()
        {
        }
    }
}
