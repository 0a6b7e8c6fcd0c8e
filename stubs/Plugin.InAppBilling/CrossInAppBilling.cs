// Stand-in for Plugin.InAppBilling (the app store's billing; no registry serves it here). It
// answers unpaid: no purchase goes through and none is found, unless a test's own call to
// MarkBought has put that product in the store's record.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;

namespace Plugin.InAppBilling
{
    public class InAppBillingImplementation
    {
        private readonly HashSet<string> _bought = new HashSet<string>();

        /// <summary>
        /// False makes every ConnectAsync fail, as when the store can't be reached.
        /// </summary>
        public bool CanConnect { get; set; } = true;

        /// <summary>
        /// For tests only: the store records a paid purchase of this product.
        /// </summary>
        public void MarkBought(string productId)
        {
            _bought.Add(productId);
        }

        public Task<bool> ConnectAsync()
        {
            return Task.FromResult(CanConnect);
        }

        public Task DisconnectAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Null (nothing bought) unless the product is in the store's record and the app's
        /// verifier accepts the purchase.
        /// </summary>
        public async Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload, IInAppBillingVerifyPurchase verifyPurchase = null)
        {
            if (!_bought.Contains(productId))
                return null;

            var purchase = ToPurchase(productId);
            if (verifyPurchase != null && !await verifyPurchase.VerifyPurchase(payload, purchase.PurchaseToken, productId, purchase.PurchaseToken))
                return null;
            return purchase;
        }

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            return Task.FromResult<IEnumerable<InAppBillingPurchase>>(_bought.Select(ToPurchase).ToList());
        }

        /// <summary>
        /// A consumed product leaves the record, so it must be bought again.
        /// </summary>
        public Task<InAppBillingPurchase> ConsumePurchaseAsync(string productId, string purchaseToken)
        {
            return Task.FromResult(_bought.Remove(productId) ? ToPurchase(productId) : null);
        }

        /// <summary>
        /// The stand-in store has no product listings.
        /// </summary>
        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
        {
            return Task.FromResult(Enumerable.Empty<InAppBillingProduct>());
        }

        private static InAppBillingPurchase ToPurchase(string productId)
        {
            return new InAppBillingPurchase { ProductId = productId, PurchaseToken = "token-" + productId, State = PurchaseState.Purchased };
        }
    }

    public static class CrossInAppBilling
    {
        public static InAppBillingImplementation Current { get; } = new InAppBillingImplementation();
    }
}
