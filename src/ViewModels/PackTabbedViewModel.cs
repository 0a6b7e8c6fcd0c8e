/*
 * Builds the tabbed packs page from the five pack list view models held by the app, and sets its
 * title. On Android the title also shows the total pack count.
 */
using System.Collections.Generic;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.ViewModels.Base;
using ObsaVik.Dimensions.Views;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.ViewModels
{
    public class PackTabbedViewModel : ViewModel
    {
        public string PageTitle
        {
            get { return _pageTitle; }
            set { Set(ref _pageTitle, value); }
        }

        public List<Page> Pages
        {
            get { return _pages; }
            set { Set(ref _pages, value); }
        }

        public PackTabbedViewModel(IDataService dataService, INavigationService navigationService)
            : base(navigationService)
        {
            _dataService = dataService;
        }

        public override void Initialize()
        {
            // Loading on appear is switched off for all five lists before their pages are created.
            App.Instance.ViewModels.FunPackList.LoadListOnAppear = false;
            App.Instance.ViewModels.LevelPackList.LoadListOnAppear = false;
            App.Instance.ViewModels.PolyBagList.LoadListOnAppear = false;
            App.Instance.ViewModels.StoryPackList.LoadListOnAppear = false;
            App.Instance.ViewModels.TeamPackList.LoadListOnAppear = false;

            // Tab order is fun, team, level, story and poly bag. Each page wraps the app's shared
            // view model instance rather than a new one.
            Pages = new List<Page>
            {
                new PackListPage(App.Instance.ViewModels.FunPackList),
                new PackListPage(App.Instance.ViewModels.TeamPackList),
                new PackListPage(App.Instance.ViewModels.LevelPackList),
                new PackListPage(App.Instance.ViewModels.StoryPackList),
                new PackListPage(App.Instance.ViewModels.PolyBagList)
            };

            // Called without awaiting: it runs up to its first await, and on Android the title is
            // assigned later.
            GeneratePageTitle();
        }

        private async void GeneratePageTitle()
        {
            var title = "Packs";

            // Device.OnPlatform takes iOS, Android and Windows Phone values in that order, so only
            // Android awaits the count, giving for example "Packs (40)". Elsewhere the title is
            // set at once to "Packs".
            if (Device.OnPlatform(false, true, false))
            {
                title += $" ({await _dataService.GetPackCount()})";
            }

            PageTitle = title;
        }

        private string _pageTitle;
        private List<Page> _pages;
        private readonly IDataService _dataService;
    }
}
