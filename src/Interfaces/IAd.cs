/*
 * Ad contract: LoadAd, and ShowFullscreenAd, which takes an action to run when the ad closes.
 */
using System;

namespace ObsaVik.Dimensions.Interfaces
{
    public interface IAd
    {
        void ShowFullscreenAd(Action onAdClosedAction);

        void LoadAd();
    }
}
