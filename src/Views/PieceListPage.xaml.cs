/*
 * Binds to the view model it is constructed with, which NavigationService.NavigateTo supplies from
 * its parameter, so the caller picks which piece list is shown.
 */
using ObsaVik.Dimensions.ViewModels;
using ObsaVik.Dimensions.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObsaVik.Dimensions.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PieceListPage : BaseContentPage
    {
        public override StackLayout AdLayout => AdContent;

        public PieceListPage(PieceListViewModel viewModel)
        {
            InitializeComponent();

            BindingContext = viewModel;
        }
    }
}
