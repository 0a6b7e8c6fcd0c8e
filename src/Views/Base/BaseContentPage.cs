/*
 * Base page that sends back presses to its view model, initializes the view model each time it
 * appears, and shows or removes an ad depending on premium status. Subclasses supply AdLayout and
 * may override Save, which runs on every disappearance.
 */
using ObsaVik.Dimensions.Messages;
using GalaSoft.MvvmLight.Messaging;
using ObsaVik.Dimensions.ViewModels.Base;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Views.Base
{
  public class BaseContentPage : ContentPage
  {
    public virtual StackLayout AdLayout
    {
      get { return null; }
    }
    

    /// <summary>
    /// Casts BindingContext, and throws InvalidCastException when it holds another view model type.
    /// </summary>
    protected T Get<T>() where T : ViewModel
    {
      return (T)BindingContext;
    }


    public bool GoBack()
    {
      var viewModel = (ViewModel)BindingContext;
      viewModel.GoBack();

      return true;
    }

    /// <summary>
    /// Returns true, so the view model's GoBack replaces the platform's default back handling.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
      return GoBack();
    }

    protected override async void OnAppearing()
    {
      base.OnAppearing();

      ((ViewModel)BindingContext).Initialize();

      // Registered on each appearance and removed on disappearing, so only a visible page reacts
      // to a purchase.
      Messenger.Default.Register<PurchasedMessage>(
        this,
        (msg) =>
        {
          CheckForAdView();
        });

      if (!App.Instance.HasBoughtPremium)
        CheckForAdView();
    }

    protected override void OnDisappearing()
    {
      Save();

      base.OnDisappearing();

      Messenger.Default.Unregister<PurchasedMessage>(this);
    }

    private void CheckForAdView()
    {
      if (!App.Instance.HasBoughtPremium)
      {
        // With the base AdLayout of null, this comparison is false and nothing is added. An ad is
        // added only to an empty layout, so a later appearance does not add a second one.
        if (AdLayout?.Children.Count == 0)
        {
          AdLayout?.Children.Add(App.Instance.Ads.AdControl);
        }
      }
      else
      {
        AdLayout?.Children.Clear();
      }
    }

    protected virtual void Save()
    {
    }
  }
}
