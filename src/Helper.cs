/*
 * Static helpers for dialogs, popups, the premium purchase prompt, embedded list images and
 * external links and search URLs. Services are taken from the app's container through
 * App.Instance.GetInstance, or from SimpleIoc.Default when no navigation service is passed.
 * Opening an external link goes through the ad layer, which opens the link from its callback.
 */
using ObsaVik.Dimensions.Data;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Popups;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.Services.Results;
using ObsaVik.Dimensions.Views;
using GalaSoft.MvvmLight.Ioc;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ObsaVik.Dimensions
{
   public static class Helper
   {
      /// <summary>
      /// Returns without showing anything for a null or empty description. Otherwise it uses the
      /// navigation service from the container when none is given, and shows the text with no title
      /// and a single button.
      /// </summary>
      public static void ShowDescriptionDialog(string description, INavigationService navigationService = null)
      {
         if (string.IsNullOrEmpty(description))
            return;

         if (navigationService == null)
            navigationService = SimpleIoc.Default.GetInstance<INavigationService>();
         navigationService.ShowDialog(null, description, "CLOSE");
      }
      /// <summary>
      /// Returns only when an array exists and is empty. A null array still pushes the popup, with
      /// animation.
      /// </summary>
      public static void ShowImagesDialog(string[] imageUrls, string description)
      {
         if (imageUrls != null && imageUrls.Length == 0)
            return;

         PopupNavigation.PushAsync(new ImagesPopup(imageUrls, description), true);

      }

      /// <summary>
      /// Shows a confirmation dialog. Its affirmative action resolves the purchase service and
      /// awaits the premium purchase. On success it runs onSucces. On failure it shows the error
      /// message and then runs onFailed. Both callbacks are optional.
      /// </summary>
      public static void BuyPremium(Action onSucces = null, Action onFailed = null)
      {
         var navigationService = App.Instance.GetInstance<INavigationService>();
         navigationService.ShowDialog("PREMIUM", "This is a premium feature. Do you want to support the app by upgrading to PREMIUM?", "YES!", "No :(", async () =>
         {
            var purchaseService = App.Instance.GetInstance<IPurchaseService>();
            PurchaseResult purchaseResult = await purchaseService.PurchasePremiumAsync();
            if (purchaseResult.IsPurchased)
            {
               onSucces?.Invoke();
            }
            else
            {
               navigationService.ShowDialog("PREMIUM", $"Purchase failed: {purchaseResult.ErrorMessage}", "OK");
               onFailed?.Invoke();
            }

         });
      }

      /// <summary>
      /// Builds an embedded resource name from the pack id, so pack 71 maps to
      /// "ObsaVik.Dimensions.Assets.Images.List.71-1.jpg". It loads the image from the assembly
      /// that defines App's runtime type.
      /// </summary>
      public static ImageSource GetImageSourceForList(int packId)
      {
         var assembly = App.Instance.GetType().GetTypeInfo().Assembly;
         return ImageSource.FromResource(string.Format("ObsaVik.Dimensions.Assets.Images.List.{0}-1.jpg", packId), assembly);
      }

      /// <summary>
      /// Starts from int.MinValue, so an empty call returns int.MinValue. For example, Max(3, 9, 2)
      /// keeps 3, then 9, and returns 9.
      /// </summary>
      public static int Max(params int[] values)
      {
         int max = int.MinValue;
         foreach (int value in values)
         {
            if (value > max)
               max = value;
         }
         return max;
      }
      /// <summary>
      /// Opens a store page chosen by platform. Any platform not listed does nothing.
      /// </summary>
      public static void OpenRateLink()
      {
         switch (Device.RuntimePlatform)
         {
            case Device.Android:
               Device.OpenUri(new Uri("https://play.google.com/store/apps/details?id=com.dradavex.obsavik.dimensions"));
               break;
            case Device.UWP:
               Device.OpenUri(new Uri("ms-windows-store://pdp/?ProductId=9n6mc2281rxf"));
               break;
            case Device.iOS:
               Device.OpenUri(new Uri("https://itunes.apple.com/app/id1186912046"));
               break;
         }
      }
      public static void OpenLinkMGC()
      {
         Device.OpenUri(new Uri("https://play.google.com/store/apps/details?id=com.dradavex.mygamecollection"));
      }
      public static void EmailFeedback()
      {
         Device.OpenUri(new Uri("mailto:feedback@dradavex.example?subject=My Collections Dimensions Ed. Missing data&body="));
      }
      /// <summary>
      /// Sets the popup to close on a background tap before pushing it, with animation.
      /// </summary>
      public static void ShowPopup(PopupPage popup)
      {
         popup.CloseWhenBackgroundIsClicked = true;
         PopupNavigation.PushAsync(popup, true);
      }

      /// <summary>
      /// The pack number is placed in both the query string and the fragment.
      /// </summary>
      public static string GetBuildUrl(PackEx item)
      {
         return $"https://www.lego.com/en-us/service/buildinginstructions/search?initialsearch={item.number}#?text={item.number}";
      }
      /// <summary>
      /// Loads the affiliate record with id 1 and fills its url_format with the search text. Spaces
      /// in the text are replaced by "%2B" before formatting.
      /// </summary>
      public static async Task<string> GetEbayUrl(PackEx item)
      {
         var url = await App.Instance.GetInstance<IDataService>().GetAffiliateById(1);
         return string.Format(url.url_format, $"LEGO Dimensions {item.name} {item.Type.name}".Replace(" ", "%2B"));
      }
      public static string GetYouTubeUrl(PackEx item)
      {
         return $"https://www.youtube.com/results?search_query=LEGO Dimensions {item.name} {item.Type.name}";
      }

      /// <summary>
      /// Ignores null or empty URLs. The URI is only opened when the ad layer invokes the callback
      /// passed to ShowInterstitial.
      /// </summary>
      public static void OpenExternalLink(string url)
      {
         if (string.IsNullOrEmpty(url))
            return;


         App.Instance.Ads.ShowInterstitial(AdType.ExternalLink, () =>
         {
            Device.OpenUri(new Uri(url));
         });
      }
   }
}
