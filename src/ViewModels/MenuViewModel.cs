/*
 * Drives the side menu. It builds the fixed list of menu entries and turns a chosen entry into
 * either a navigation or a new detail page on the root master-detail page. It also offers commands
 * for feedback, rating, links, in-app purchases and sharing a pack list. Setting RootPage hands it
 * to the navigation service, so RootPage must be set before ShowPage runs. Purchase results
 * refresh the premium and drink properties. Sharing requires premium; without it, a callback that
 * repeats the share is passed to Helper.BuyPremium.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using ObsaVik.Dimensions.Data;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Messages;
using ObsaVik.Dimensions.Objects;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.Services.Results;
using ObsaVik.Dimensions.ViewModels.Base;
using ObsaVik.Dimensions.Views;
using Plugin.Share;
using Plugin.Share.Abstractions;
using Xamarin.Forms;
using MenuItem = ObsaVik.Dimensions.Objects.MenuItem;

namespace ObsaVik.Dimensions.ViewModels
{
  public class MenuViewModel : ViewModel
  {
    /// <summary>
    /// Compared with a strict greater-than, so a run count of 5 hides the rate link and 6 shows it.
    /// </summary>
    private const int ShowRateLinkWhenRunAtLeast = 5;

    private readonly IDrinkService _drinkService;
    private readonly IPurchaseService _purchaseService;

    public ICommand SendMail
    {
      get { return GetCommand(Helper.EmailFeedback); }
    }

    public ICommand RateLinkCommand
    {
      get { return GetCommand(Helper.OpenRateLink); }
    }

    public ICommand ShowPrivacyPolicyCommand
    {
      get
      {
        return GetCommand(
          () =>
          {
            Device.OpenUri(new Uri("http://www.appmaker.example/index.php/my-collections-dimensions-edition-eula/"));
          });
      }
    }

    public ICommand MgcLinkCommand
    {
      get { return GetCommand(Helper.OpenLinkMGC); }
    }

    public ICommand GoPremiumClicked
    {
      get { return GetCommand(BuyPremium); }
    }

    public ICommand ShowSupportClicked
    {
      get { return GetCommand(BuyDrink); }
    }

    public ICommand ShareTappedCommand
    {
      get { return GetCommand<MenuItem.Types>(ShareTapped); }
    }

    public bool ShowMgcLink
    {
      get { return Device.RuntimePlatform == Device.Android; }
    }

    public bool ShowBuyPremium
    {
      get
      {
        // Hidden once premium is bought. The constructor's PurchasedMessage handler re-raises this
        // property so the binding rereads it.
        return (Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS)
               && !App.Instance.HasBoughtPremium;
      }
    }

    public bool ShowBuyUsADrink
    {
      get { return (Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS); }
    }

    public bool ShowRateLink
    {
      // Reads the stored run count, which defaults to 0 when no setting exists, so a fresh install
      // hides the link.
      get { return DbHelper.Instance.GetSetting(Const.SETTING_RUN_COUNT, 0) > ShowRateLinkWhenRunAtLeast; }
    }

    public string DrinksBoughtMessageLine1
    {
      get { return _drinkService.GetDrinksBoughtTextLine1(); }
    }

    public string DrinksBoughtMessageLine2
    {
      get { return _drinkService.GetDrinksBoughtTextLine2(); }
    }

    public MenuItem SelectedItem
    {
      get { return GetValue<MenuItem>(); }
      set { SetValue(value); }
    }
    public ObservableCollection<MenuItem> Items
    {
      get { return GetValue<ObservableCollection<MenuItem>>(); }
      set { SetValue(value); }
    }
    public MasterDetailPage RootPage
    {
      get { return GetValue<MasterDetailPage>(); }
      set
      {
        // The navigation service is initialized only when SetValue reports that the value was
        // stored.
        if (SetValue(value))
        {
          _navigationService.Initialize(RootPage);
        }
      }
    }


    public MenuViewModel(INavigationService navigationService, IDrinkService drinkService, IPurchaseService purchaseService)
        : base(navigationService)
    {
      _drinkService = drinkService;
      _purchaseService = purchaseService;

      InitializeMenu();

      // On any purchase message, ShowBuyPremium is re-raised so the premium entry can hide once
      // HasBoughtPremium turns true.
      Messenger.Default.Register<PurchasedMessage>(this, (msg) => RaisePropertyChanged("ShowBuyPremium"));
    }


    private void InitializeMenu()
    {
      // Kept in a variable so the same instance can be selected as the starting entry below.
      var packsAll = new MenuItem() { Text = "Packs (all)", Code = MenuItem.Types.PacksAll };

      // Share buttons appear only on Android and iOS, and only on the owned and wanted pack
      // entries, which are the two types GetState accepts.
      Items = new ObservableCollection<MenuItem>
      {
        packsAll,
        new MenuItem() { Text = "Packs (owned)", Code = MenuItem.Types.PacksOwned, ShowShare = Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS },
        new MenuItem() { Text = "Packs (wanted)", Code = MenuItem.Types.PacksWanted, ShowShare = Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS },
        new MenuItem() { Text = "Abilities", Code = MenuItem.Types.Abilities, IsSubItem = true, ShowSeparator = true },
        new MenuItem() { Text = "Adventure Worlds", Code = MenuItem.Types.AdventureWorlds, IsSubItem = true },
        new MenuItem() { Text = "Levels", Code = MenuItem.Types.Levels, IsSubItem = true },
        new MenuItem() { Text = "Pieces", Code = MenuItem.Types.Pieces, IsSubItem = true },
        new MenuItem() { Text = "Red bricks", Code = MenuItem.Types.RedBricks, IsSubItem = true }
      };

      SelectedItem = packsAll;
    }


    /// <summary>
    /// Packs (all) and Pieces replace RootPage.Detail with a new tabbed page inside a
    /// NavigationPage. The other types go through the navigation service, and the owned and wanted
    /// entries pass the matching pack list view model. Any other type changes nothing before the
    /// menu check.
    /// </summary>
    public void ShowPage(MenuItem.Types itemType)
    {
      switch (itemType)
      {
        case MenuItem.Types.PacksAll:
          RootPage.Detail = new NavigationPage(new PackTabbedPage());
          break;

        case MenuItem.Types.PacksOwned:
          _navigationService.NavigateTo("PackList", App.Instance.ViewModels.OwnedPackList);
          break;

        case MenuItem.Types.PacksWanted:
          _navigationService.NavigateTo("PackList", App.Instance.ViewModels.WantedPackList);
          break;

        case MenuItem.Types.Abilities:
          _navigationService.NavigateTo("AbilityList");
          break;

        case MenuItem.Types.AdventureWorlds:
          _navigationService.NavigateTo("AdventureWorldList");
          break;

        case MenuItem.Types.Levels:
          _navigationService.NavigateTo("LevelList");
          break;

        case MenuItem.Types.Pieces:
          RootPage.Detail = new NavigationPage(new PieceTabbedPage());
          break;

        case MenuItem.Types.RedBricks:
          _navigationService.NavigateTo("RedBrickList");
          break;
      }

      // Closes the menu after a choice on tablets, and on desktop only in portrait; phones leave
      // it as it is. Any exception from reading or setting IsPresented is swallowed, so the
      // navigation already done stands.
      try
      {
        if (RootPage.IsPresented)
        {
          if (Device.Idiom == TargetIdiom.Tablet || (Device.Idiom == TargetIdiom.Desktop && !App.Instance.IsLandscape))
          {
            RootPage.IsPresented = false;
          }
        }
      }
      catch (Exception)
      {
        // Ignore!
      }
    }


    /// <summary>
    /// Builds the shared text as a title line, a blank line, one "#number, full name" line per pack
    /// in ordinal name order, a blank line and a footer. Without premium, the callback given to
    /// Helper.BuyPremium calls this method again with the same code.
    /// </summary>
    private async void ShareTapped(MenuItem.Types code)
    {
      if (App.Instance.HasBoughtPremium)
      {
        var state = GetState(code);
        var title = state == State.Owned ? "LEGO Dimensions packs I own" : "LEGO Dimensions packs I want";

        var packs =
          await
            SimpleIoc.Default.GetInstance<IDataService>()
              .FindPacks(x => x.Data?.State == state, (a, b) => string.CompareOrdinal(a.name, b.name));

        var sb = new StringBuilder();
        sb.AppendLine(title);
        sb.AppendLine();

        foreach (var pack in packs)
        {
          sb.AppendLine(string.Format("#{0}, {1}", pack.number, pack.Fullname));
        }

        sb.AppendLine();
        sb.AppendLine("Created with \"My Collections: Dimensions Ed.\" (Android, iOS & Windows 10)");

        var msg = new ShareMessage()
        {
          Text = sb.ToString(),
          Title = title
        };

        await CrossShare.Current.Share(msg);
      }
      else
      {
        Helper.BuyPremium(() => { ShareTapped(code); });
      }
    }


    /// <summary>
    /// Only the owned and wanted menu types map to a state; any other type throws
    /// InvalidDataException.
    /// </summary>
    private State GetState(MenuItem.Types type)
    {
      switch (type)
      {
        case MenuItem.Types.PacksOwned:
          return State.Owned;

        case MenuItem.Types.PacksWanted:
          return State.Wishlist;

        default:
          throw new InvalidDataException();
      }
    }


    /// <summary>
    /// Shows a thank-you dialog on success, or the purchase service's error message on failure.
    /// </summary>
    private async void BuyPremium()
    {
      var res = await _purchaseService.PurchasePremiumAsync();
      if (res.IsPurchased)
      {
        _navigationService.ShowDialog("PREMIUM", "Purchase completed. Thank you!", "OK");
      }
      else
      {
        _navigationService.ShowDialog("PREMIUM", $"Failed to buy PREMIUM: {res.ErrorMessage}", "OK");
      }
    }


    private async void BuyDrink()
    {
      var res = await _purchaseService.PurchaseDrinkAsync();
      if (res.IsPurchased)
      {
        // On success the stored drink count goes up by one, and both message lines are re-raised
        // so the drink service's text is read again.
        DbHelper.Instance.Increment(Const.SETTING_DRINKS_BOUGHT);
        RaisePropertyChanged("DrinksBoughtMessageLine1");
        RaisePropertyChanged("DrinksBoughtMessageLine2");
      }
      else
      {
        _navigationService.ShowDialog("Drinks", $"Failed to buy a drink :( {res.ErrorMessage}", "OK");
      }
    }
  }
}
