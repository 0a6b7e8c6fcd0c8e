// Stand-in for the platform's ad service (ads cannot be shown here): the full-screen ad
// "shows" and closes at once.
using System;
using ObsaVik.Dimensions.Interfaces;

namespace ObsaVik.Dimensions.Host
{
    public class FullscreenAd : IAd
    {
        public void ShowFullscreenAd(Action onAdClosedAction)
        {
            Console.WriteLine("[ad] full-screen ad shown and closed");
            onAdClosedAction();
        }

        public void LoadAd()
        {
            Console.WriteLine("[ad] full-screen ad loaded");
        }
    }
}
