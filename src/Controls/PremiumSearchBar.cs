/*
 * A search bar gated on premium: on iOS, typed text is cleared and a premium purchase is offered,
 * while on Android the bar is enabled only once premium is bought. Focusing a disabled bar, or any
 * bar on iOS without premium, offers the purchase and drops focus. A PurchasedMessage, or the
 * purchase callback, runs UpdatePropertyIsEnabled again.
 */
using System;

using GalaSoft.MvvmLight.Messaging;
using Xamarin.Forms;

using ObsaVik.Dimensions.Messages;

namespace ObsaVik.Dimensions.Controls
{
    public class PremiumSearchBar : SearchBar
    {
        public PremiumSearchBar()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                TextChanged += (sender, args) =>
                {
                    // Setting Text to null raises TextChanged again with a null value; this check
                    // keeps that second event from offering the purchase again.
                    if (args.NewTextValue != null)
                    {
                        Text = null;

                        Helper.BuyPremium();
                    }
                };
            }

            Focused += (sender, args) =>
            {
                if (!IsEnabled || (!App.Instance.HasBoughtPremium && Device.RuntimePlatform == Device.iOS))
                {
                    Helper.BuyPremium(new Action(UpdatePropertyIsEnabled));
                    Unfocus();
                }
            };

            UpdatePropertyIsEnabled();

            Messenger.Default.Register<PurchasedMessage>(this, (msg) => UpdatePropertyIsEnabled());
        }

        private void UpdatePropertyIsEnabled()
        {
            // On other platforms IsEnabled is left as it is.
            if (Device.RuntimePlatform == Device.Android)
            {
                IsEnabled = App.Instance.HasBoughtPremium;
            }
        }
    }
}
