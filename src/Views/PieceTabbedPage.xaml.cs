/*
 * Code-behind for a tabbed page of pieces. It binds to the shared PieceTabbed view model and, on
 * first appearance, initializes it and adds its pages as tabs. Whenever the selected tab changes,
 * that tab's list is loaded if it is still empty.
 */
using System;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.ViewModels;
using ObsaVik.Dimensions.ViewModels.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObsaVik.Dimensions.Views
{
    [XamlCompilationAttribute( XamlCompilationOptions.Compile)]
    public partial class PieceTabbedPage : TabbedPage
    {
        public PieceTabbedPage()
        {
            InitializeComponent();

            // You can't bind the title property in XAML on the UWP platform. Doing so makes Xamarin Forms throw an exception.
            // Setting the title value there manually.
            if (Device.RuntimePlatform == "UWP")
            {
                Title = "Pieces";
            }

            BindingContext = App.Instance.ViewModels.PieceTabbed;
        }

        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();

            LoadDataForCurrentTab();
        }

        private async void LoadDataForCurrentTab()
        {
            // Every tab's BindingContext must be a ListViewModel<PieceEx>, or this cast throws.
            var viewModel = (ListViewModel<PieceEx>) CurrentPage.BindingContext;

            // Loads lazily, so a tab that already holds items keeps them when the user switches
            // back to it.
            if (viewModel.Items == null || viewModel.Items.Count == 0)
            {
                viewModel.ReloadData();
            }
        }

        private async void TabbedPage_OnAppearing(object sender, EventArgs e)
        {
            // Tabs are added only once; later appearances keep the existing children.
            if (Children.Count > 0)
            {
                return;
            }

            ((PieceTabbedViewModel) BindingContext).Initialize();

            foreach (var page in App.Instance.ViewModels.PieceTabbed.Pages)
            {
                Children.Add(page);
            }
        }
    }
}
