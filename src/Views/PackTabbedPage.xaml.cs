/*
 * A tabbed page whose tabs are the pages held by the shared packs view model. The constructor
 * binds to that view model, initializes it and adds its pages as tabs. On iOS, UWP and Android it
 * may show a rating popup. Each time the selected tab changes, that tab's list is reloaded, but
 * only if it has no items yet.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ObsaVik.Dimensions.ViewModels;
using System.Threading.Tasks;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.ViewModels.Base;
using ObsaVik.Dimensions.Popups;

namespace ObsaVik.Dimensions.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PackTabbedPage : TabbedPage
    {
        public PackTabbedPage()
        {
            InitializeComponent();

            if (Device.RuntimePlatform == Device.UWP)
            {
                Title = "Packs";
            }


            // LoadTabs casts BindingContext, so it must be set before the call.
            BindingContext = App.Instance.ViewModels.PacksTabbed;
            LoadTabs();
        }

        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();

            LoadDataForCurrentTab();
        }

        private void LoadDataForCurrentTab()
        {
            // Every tab's BindingContext must be a ListViewModel<PackEx>, or this cast throws.
            var vm = (ListViewModel<PackEx>) CurrentPage.BindingContext;

            if (vm.Items == null || vm.Items.Count == 0)
            {
                vm.ReloadData();
            }
        }

        /// <summary>
        /// Being async void, the constructor continues once the first await is reached and never
        /// observes the delayed popup.
        /// </summary>
        private async void LoadTabs()
        {
            ((PackTabbedViewModel) BindingContext).Initialize();

            foreach (Page p in App.Instance.ViewModels.PacksTabbed.Pages)
            {
                Children.Add(p);
            }

            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                case Device.UWP:
                case Device.Android:
                {
                    int runCount = DbHelper.Instance.GetSetting(Const.SETTING_RUN_COUNT, 0);

                    // Example: a stored run count of 16 with the shown flag false passes, while 15
                    // does not.
                    if (runCount > 15 &&
                        !DbHelper.Instance.GetSetting(Const.SETTING_RATE_DIALOG_SHOWN, false))
                    {
                        await Task.Delay(3000);
                        Helper.ShowPopup(new RateAppPopup());
                    }

                    break;
                }
            }
        }
    }
}
