/*
 * Shows the ability list: the page that InitializeComponent builds from its XAML is bound to the
 * view model that App.Instance.ViewModels.AbilityList returns.
 */
using ObsaVik.Dimensions.ViewModels;
using ObsaVik.Dimensions.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObsaVik.Dimensions.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AbilityListPage : BaseContentPage
    {
        public override StackLayout AdLayout => AdContent;

        public AbilityListPage()
        {
            InitializeComponent();

            BindingContext = App.Instance.ViewModels.AbilityList;
        }
    }
}
