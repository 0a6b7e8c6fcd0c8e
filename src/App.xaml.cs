/*
 * Application root that rebuilds the IoC container, registers page routes and services, builds the
 * master-detail shell and tracks whether premium was bought. The constructor runs in a fixed
 * order: it publishes the static instance, loads XAML, registers services and creates the
 * view-model locator and ad director, bumps the stored run count, builds the first page and, on
 * Android only, checks the purchase state. The premium check runs again on each resume. Assigning
 * the premium flag broadcasts a PurchasedMessage so subscribers can refresh.
 */
using ObsaVik.Dimensions.Data.Objects;
using ObsaVik.Dimensions.Data.Objects.Base;
using ObsaVik.Dimensions.Interfaces;
using ObsaVik.Dimensions.Messages;
using ObsaVik.Dimensions.Objects;
using ObsaVik.Dimensions.Services;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.Services.Results;
using ObsaVik.Dimensions.Views;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Azure.Mobile;
using Microsoft.Azure.Mobile.Analytics;
using Microsoft.Azure.Mobile.Crashes;
using CommonServiceLocator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MenuItem = ObsaVik.Dimensions.Objects.MenuItem;

namespace ObsaVik.Dimensions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// Backing value for HasBoughtPremium; false until a purchase query succeeds.
        /// </summary>
        private bool _hasBoughtPremium;

        /// <summary>
        /// Set at the very start of the constructor, so code reached during initialization can
        /// already use App.Instance.
        /// </summary>
        public static App Instance { get; private set; }

        public ViewModelLocator ViewModels { get; private set; }
        public AdDirector Ads { get; private set; }

        public bool IsLandscape
        {
            // Derived from the main page size: false before MainPage is assigned, true for 800
            // wide by 480 high, false for a square page.
            get { return MainPage != null && MainPage.Width > MainPage.Height; }
        }

        public bool IsRootPage
        {
            // True when nothing has been pushed onto the detail navigation stack. Throws if read
            // before CreateInitialPage has assigned RootPage.
            get { return ViewModels.Menu.RootPage.Detail.Navigation.NavigationStack.Count == 1; }
        }

        public bool HasBoughtPremium
        {
            get { return _hasBoughtPremium;}
            // Every assignment sends the message, even when the value is unchanged.
            set
            {
                _hasBoughtPremium = value;
                Messenger.Default.Send(new PurchasedMessage());
            }
        }

        public App()
        {
            Instance = this;

            InitializeComponent();

            // Must run before CreateInitialPage, which uses the ViewModels created here.
            Initialize();

            // Counts every construction of App. This is also the first DbHelper access here, which
            // creates the tables.
            DbHelper.Instance.Increment(Const.SETTING_RUN_COUNT);

            CreateInitialPage();

            // Purchase state is only queried on Android; OnResume repeats the check.
            if (Device.RuntimePlatform == Device.Android)
            {
                UpdateHasBoughtPremium();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            if (Device.RuntimePlatform == Device.Android)
            {
                UpdateHasBoughtPremium();
            }
        }

        protected override void OnStart()
        {
            base.OnStart();

            // One string carries the key for each platform as "platform=key;" pairs, and enables
            // analytics and crash reporting.
            MobileCenter.Start("android={android-app-secret};" +
                               "uwp={uwp-app-secret};" +
                               "ios={ios-app-secret}",
                typeof(Analytics), typeof(Crashes));
        }

        private void RegisterServices()
        {
            NavigationService navigationService = null;
            // Reuses a registered navigation service only if it is the concrete NavigationService;
            // otherwise a new one is made. Initialize resets the container just before this, so
            // that path always creates a new one.
            if (SimpleIoc.Default.IsRegistered<INavigationService>())
            {
                navigationService = SimpleIoc.Default.GetInstance<INavigationService>() as NavigationService;
            }

            if (navigationService == null)
            {
                navigationService = new NavigationService();
            }

            // Cleared first so that registering the routes again does not leave stale or duplicate
            // keys.
            navigationService.ClearNavigations();

            // Each key maps to a page type; list pages are registered with true and detail pages
            // with false.
            navigationService.AddNavigation("AbilityList", typeof(AbilityListPage), true);
            navigationService.AddNavigation("AbilityDetail", typeof(AbilityDetailPage), false);
            navigationService.AddNavigation("LevelList", typeof(LevelListPage), true);
            navigationService.AddNavigation("LevelDetail", typeof(LevelDetailPage), false);
            navigationService.AddNavigation("PackList", typeof(PackListPage), true);
            navigationService.AddNavigation("PackDetail", typeof(PackDetailPage), false);
            navigationService.AddNavigation("RedBrickList", typeof (RedBrickListPage), true);
            navigationService.AddNavigation("RedBrickDetail", typeof (RedBrickDetailPage), false);
            navigationService.AddNavigation("AdventureWorldList", typeof(AdventureWorldListPage), true);
            navigationService.AddNavigation("AdventureWorldDetail", typeof(AdventureWorldDetailPage), false);
            navigationService.AddNavigation("PieceList", typeof(PieceListPage), true);
            navigationService.AddNavigation("PieceDetail", typeof(PieceDetailPage), false);

            // The factory returns the one instance configured above.
            SimpleIoc.Default.Register<INavigationService>(() => navigationService);
            // The true argument makes SimpleIoc create each service immediately instead of on
            // first request.
            SimpleIoc.Default.Register<IDataService, DataService>(true);
            SimpleIoc.Default.Register<IDrinkService, DrinkService>(true);
            SimpleIoc.Default.Register<IPurchaseService, PurchaseService>(true);
        }

        private void Initialize()
        {
            // Drops any earlier registrations, so a new App starts with an empty container that
            // the service locator then resolves from.
            SimpleIoc.Default.Reset();
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            RegisterServices();

            // Created only after every service is registered.
            ViewModels = new ViewModelLocator();
            Ads = new AdDirector();
        }

        private void CreateInitialPage()
        {
            ViewModels.Menu.RootPage = new MasterDetailPage
            {
                MasterBehavior = MasterBehavior.SplitOnLandscape,
                Master = new MenuPage
                {
                    Title = "LEGO Dimensions"
                }
            };

            // Shows the all-packs page before the shell becomes MainPage.
            ViewModels.Menu.ShowPage(MenuItem.Types.PacksAll);

            MainPage = ViewModels.Menu.RootPage;
        }

        public T GetInstance<T>()
        {
            return SimpleIoc.Default.GetInstance<T>();
        }

        private async void UpdateHasBoughtPremium()
        {
            PurchaseResult result = await GetInstance<IPurchaseService>().HasPurchasedPremiumAsync();
            // On an error the flag keeps its previous value and no PurchasedMessage is sent.
            if (string.IsNullOrEmpty(result.ErrorMessage))
            {
                HasBoughtPremium = result.IsPurchased;
            }
        }
    }
}
