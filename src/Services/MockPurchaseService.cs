using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.Services.Results;
using System.Threading.Tasks;

namespace ObsaVik.Dimensions.Services
{
    /// <summary>
    /// Answers without contacting a store. Premium always reports purchased, and the App flag is
    /// set to true.
    /// </summary>
    public class MockPurchaseService : IPurchaseService
    {
        public async Task<PurchaseResult> HasPurchasedPremiumAsync()
        {
            // XF - Update for having bought premium
            App.Instance.HasBoughtPremium = true;

            // Add a delay to test different behaviour when no answer arrives
            await Task.Delay(2500);
            return await Task.FromResult(new PurchaseResult
            {
                IsPurchased = App.Instance.HasBoughtPremium
            });
        }

        public async Task<PurchaseResult> PurchasePremiumAsync()
        {
            // XF - Update for having bought premium
            App.Instance.HasBoughtPremium = true;

            return await Task.FromResult(new PurchaseResult
            {
                IsPurchased = App.Instance.HasBoughtPremium
            });
        }

        /// <summary>
        /// Always succeeds and changes no stored state, including the drink count.
        /// </summary>
        public async Task<PurchaseResult> PurchaseDrinkAsync()
        {
            return await Task.FromResult(new PurchaseResult
            {
                IsPurchased = true
            });
        }
    }
}
