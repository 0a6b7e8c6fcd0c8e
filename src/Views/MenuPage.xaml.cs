/*
 * Binds the menu page to the app's shared menu view model and, when a list item is tapped, asks
 * that view model to show the page for the item's code.
 */
using ObsaVik.Dimensions.Objects;
using ObsaVik.Dimensions.ViewModels;

using Xamarin.Forms;
using MenuItem = ObsaVik.Dimensions.Objects.MenuItem;

namespace ObsaVik.Dimensions.Views
{
    public partial class MenuPage : ContentPage
    {
        public MenuPage()
        {
            InitializeComponent();

            this.BindingContext = App.Instance.ViewModels.Menu;
        }

        private void ItemClicked(object sender, ItemTappedEventArgs e)
        {
            MenuViewModel vm = (MenuViewModel)this.BindingContext;
            // The cast expects every tapped item to be a MenuItem; any other item type throws
            // InvalidCastException.
            MenuItem item = (MenuItem)e.Item;

            // show page
            vm.ShowPage(item.Code);
        }
    }
}
