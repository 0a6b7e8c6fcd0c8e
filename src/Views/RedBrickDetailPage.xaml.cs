/*
 * Shows one RedBrickEx item through the RedBrickDetail view model held by App.Instance, which also
 * performs the save.
 */
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.ViewModels;
using ObsaVik.Dimensions.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObsaVik.Dimensions.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RedBrickDetailPage : BaseContentPage
    {
        public override StackLayout AdLayout => AdContent;

        /// <summary>
        /// No item is loaded here, so BindingContext stays unset.
        /// </summary>
        public RedBrickDetailPage()
        {
            InitializeComponent();
        }
        public RedBrickDetailPage(RedBrickEx item)
        {
            InitializeComponent();
            // Whatever Set returns for the item becomes the binding context.
            BindingContext = App.Instance.ViewModels.RedBrickDetail.Set(item);
        }
        /// <summary>
        /// Saves the item last passed to Set on the view model.
        /// </summary>
        protected override void Save()
        {
            App.Instance.ViewModels.RedBrickDetail.Save();
        }
    }
}
