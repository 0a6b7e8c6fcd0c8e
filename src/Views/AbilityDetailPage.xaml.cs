using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.ViewModels;
using ObsaVik.Dimensions.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObsaVik.Dimensions.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AbilityDetailPage : BaseContentPage
    {
        public override StackLayout AdLayout => AdContent;

        public AbilityDetailPage(AbilityEx item)
        {
            InitializeComponent();

            // The piece lists are filled by Set, so it runs before their sizes are read.
            BindingContext = App.Instance.ViewModels.AbilityDetail.Set(item);

            // A tapped piece opens its pack.
            foreach (var listView in new[] { lvCharacters, lvVehicles, lvGadgets })
            {
                listView.ItemClickedCommand = new Command<PieceEx>(piece => Get<AbilityDetailViewModel>().Show(piece.Pack));
                listView.HeightRequest = 15 + listView.RowHeight * ((System.Collections.IList)listView.ItemsSource).Count;
            }
        }
    }
}
