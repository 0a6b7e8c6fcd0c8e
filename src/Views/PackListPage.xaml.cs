/*
 * Shows a pack list for whatever view model it is built with; NavigationService.NavigateTo passes
 * its parameter as that constructor argument.
 */
using ObsaVik.Dimensions.ViewModels;
using ObsaVik.Dimensions.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObsaVik.Dimensions.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PackListPage : BaseContentPage
    {
        public override StackLayout AdLayout => AdContent;

        public PackListPage(PackListViewModel viewModel)
        {
            InitializeComponent();

            BindingContext = viewModel;
        }
    }
}
