using System;
using ObsaVik.Dimensions.Controls;
using ObsaVik.Dimensions.Data;
using ObsaVik.Dimensions.Interfaces;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Objects
{
    /// <summary>
    /// Hands out the ad banner and runs the platform's full-screen ad for users without premium.
    /// </summary>
    public class AdDirector
    {
        private IAd Ad => DependencyService.Get<IAd>();

        public AdDirector()
        {
            if (Const.ShowAds)
            {
                Ad.LoadAd();
            }
        }

        /// <summary>
        /// A new banner for each page's ad slot, since a view sits in one layout only.
        /// </summary>
        public View AdControl => new AdView();

        /// <summary>
        /// Without premium the full-screen ad shows first and the action runs once it is closed;
        /// the next ad is then loaded.
        /// </summary>
        public void ShowInterstitial(AdType adType, Action onDone)
        {
            var ad = Ad;
            if (!Const.ShowAds || App.Instance.HasBoughtPremium)
            {
                onDone?.Invoke();
                return;
            }

            ad.ShowFullscreenAd(() =>
            {
                ad.LoadAd();
                onDone?.Invoke();
            });
        }
    }
}
