/*
 * Shows the adventure world list by binding the page built by InitializeComponent to
 * App.Instance.ViewModels.AdventureWorldList, and gives its base page the layout AdContent.
 */
using ObsaVik.Dimensions.ViewModels;
using ObsaVik.Dimensions.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObsaVik.Dimensions.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdventureWorldListPage : BaseContentPage
    {
        public override StackLayout AdLayout => AdContent;

        public AdventureWorldListPage()
        {
            InitializeComponent();

            BindingContext = App.Instance.ViewModels.AdventureWorldList;
        }
    }
}
