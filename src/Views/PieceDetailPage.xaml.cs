/*
 * Shows one piece's details, binding to the shared piece-detail view model and sizing its three
 * ability lists to their contents.
 */
using ObsaVik.Dimensions.Views.Base;
using ObsaVik.Dimensions.ViewModels;
using Xamarin.Forms;
using ObsaVik.Dimensions.Data.Extended;

namespace ObsaVik.Dimensions.Views
{
	public partial class PieceDetailPage : BaseContentPage
	{
		public override StackLayout AdLayout => AdContent;

		public PieceDetailPage()
		{
			InitializeComponent();
		}

		public PieceDetailPage(PieceEx item)
		{
			InitializeComponent();
			// Set must run first, because the height lines below read Item from this same shared
			// view model.
			BindingContext = App.Instance.ViewModels.PieceDetail.Set(item);

			// Each list gets 15 plus one row per ability, e.g. row height 40 with 3 abilities
			// gives 135.
			lvAbilities.HeightRequest = 15 + lvAbilities.RowHeight * App.Instance.ViewModels.PieceDetail.Item.Abilities.Count;
			lvAbilitiesLevel2.HeightRequest = 15 + lvAbilitiesLevel2.RowHeight * App.Instance.ViewModels.PieceDetail.Item.Abilities_Level_2.Count;
			lvAbilitiesLevel3.HeightRequest = 15 + lvAbilitiesLevel3.RowHeight * App.Instance.ViewModels.PieceDetail.Item.Abilities_Level_3.Count;
		}
	}
}
