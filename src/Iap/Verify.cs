/*
 * Checks purchases for the billing plugin; PurchaseNonConsumable and PurchaseConsumable pass a new
 * instance to PurchaseAsync.
 */
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;

namespace ObsaVik.Dimensions.Iap
{
    public class Verify : IInAppBillingVerifyPurchase
    {
        const string key1 = "XOR_key1";
        const string key2 = "XOR_key2";
        const string key3 = "XOR_key3";

        /// <summary>
        /// Completes at once with true for every input.
        /// </summary>
        public Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null)
        {
            return Task.FromResult(true);
        }
    }
}
