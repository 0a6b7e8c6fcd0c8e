/*
 * Binds the level list page, once InitializeComponent has built it, to
 * App.Instance.ViewModels.LevelList and hands AdContent to the base page as AdLayout.
 */
using ObsaVik.Dimensions.ViewModels;
using ObsaVik.Dimensions.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObsaVik.Dimensions.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LevelListPage : BaseContentPage
    {
        public override StackLayout AdLayout => AdContent;

        public LevelListPage()
        {
            InitializeComponent();

            BindingContext = App.Instance.ViewModels.LevelList;
        }
    }
}
