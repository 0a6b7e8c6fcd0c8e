/*
 * Wraps the in-app billing plugin in methods that return a Result object holding either a value or
 * an error code from ErrorCodes, instead of letting store exceptions escape. Each store method
 * opens its own connection with ConnectAsync and closes it in a finally block with
 * DisconnectAsync, so no connection is shared between calls. BuyPremium chains the others in
 * order: it checks the App.Instance.HasBoughtPremium flag, asks HasPurchased (which goes through
 * RestorePurchases) whether the store already lists the premium product, buys it with
 * PurchaseNonConsumable if not, and checks ownership again before setting the flag.
 */
using System;
using System.Threading.Tasks;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using Xamarin.Forms;
using System.Linq;
using System.Collections.Generic;

using ObsaVik.Dimensions.Objects;

namespace ObsaVik.Dimensions.Iap
{
    public class Purchase
    {
        public class ProductId
        {
            public class NonConsumable
            {
                /// <summary>
                /// Device.OnPlatform picks the value for the running platform, and all three
                /// arguments are the same, so every platform uses one product id.
                /// </summary>
                public static string Premium = Device.OnPlatform<string> ("dimensions_unlock_premium", "dimensions_unlock_premium", "dimensions_unlock_premium");
            }

            public class Consumable
            {
                public static string BuyUsADrink = Device.OnPlatform<string> ("buy_us_a_drink", "buy_us_a_drink", "buy_us_a_drink");
            }
        }

        /// <summary>
        /// HasPurchased tells outcomes apart by comparing these strings, so changing a value
        /// changes how results are mapped there.
        /// </summary>
        public class ErrorCodes
        {
            public const string NoPurchasesFound = "NO_PURCHASES_FOUND";
            public const string PurchaseFailed = "PURCHASE_FAILED";
            public const string CouldNotConnect = "COULD_NOT_CONNECT";
            public const string UnknownException = "UNKNOWN_EXCEPTION";
            public const string ProductNotFound = "PRODUCT_NOT_FOUND";
            public const string AlreadyBought = "ALREADY_BOUGHT";
            public const string RestoredPreviousPurchase = "RESTORED_PREVIOUS_PURCHASE";
        }

        public const string RefreshPurchased = "RefreshPurchased";

        public async Task<Result<bool>> BuyPremium()
        {
            // The cached flag ends the call without contacting the store; the AlreadyBought result
            // still carries true, so callers reading the value see success.
            if (App.Instance.HasBoughtPremium)
                return new Result<bool>(ErrorCodes.AlreadyBought, "Already bought", true);
            // Checking first lets a premium purchase made earlier be recovered without buying it
            // again.
            var result = await this.HasPurchased (ProductId.NonConsumable.Premium);
            if (result.HasResult && result.ResultItem)
            {
                App.Instance.HasBoughtPremium = true;
                return new Result<bool> (ErrorCodes.RestoredPreviousPurchase, "Already bought previously. Restored transaction.", true);
            }
            // The purchase is only attempted when the store did not list the product.
            var purchaseResult = await this.PurchaseNonConsumable (ProductId.NonConsumable.Premium);
            if (purchaseResult.HasError)
                return new Result<bool> (purchaseResult.ErrorCode, purchaseResult.ErrorMessage, false);
            // Success is only recorded once the store lists the product; if it does not, the last
            // return gives false along with the error fields of the successful purchaseResult.
            result = await this.HasPurchased (ProductId.NonConsumable.Premium);
            if (result.HasResult && result.ResultItem)
            {
                App.Instance.HasBoughtPremium = true;
                return new Result<bool> (true);
            }
            return new Result<bool> (purchaseResult.ErrorCode, purchaseResult.ErrorMessage, false);
        }

        public async Task<Result<bool>> PurchaseNonConsumable (string productId)
        {
            try
            {
                // A failed connection returns CouldNotConnect, and the finally block still
                // disconnects.
                var connected = await CrossInAppBilling.Current.ConnectAsync();
                if (!connected)
                    return new Result<bool> (ErrorCodes.CouldNotConnect, "Could not connect");
                //try to purchase item
                var purchase = await CrossInAppBilling.Current.PurchaseAsync(productId, ItemType.InAppPurchase, "apppayload", new Verify());
                if (purchase == null)
                    return new Result<bool>(ErrorCodes.PurchaseFailed, "Purchase failed.");
                // Only the Purchased state counts as success; any other state is reported as
                // PurchaseFailed with the state in the message.
                if (purchase.State == PurchaseState.Purchased)
                    return new Result<bool>(true);
                return new Result<bool>(ErrorCodes.PurchaseFailed, $"Purchase failed (State = {purchase.State}).");
            }
            catch (Exception ex)
            {
                return new Result<bool>(ErrorCodes.UnknownException, ex.Message);
            }
            finally
            {
                // The finally block runs after every return and after the catch, so each path,
                // including the not-connected one, ends with a disconnect.
                await CrossInAppBilling.Current.DisconnectAsync();
            }
        }

        public async Task<Result<bool>> PurchaseConsumable (string productId, Action onPurchased)
        {
            try
            {
                var connected = await CrossInAppBilling.Current.ConnectAsync();
                if (!connected)
                    return new Result<bool>(ErrorCodes.CouldNotConnect, "Could not connect");
                //try to purchase item
                var purchase = await CrossInAppBilling.Current.PurchaseAsync(productId, ItemType.InAppPurchase, "apppayload", new Verify());
                if (purchase == null)
                    return new Result<bool>(ErrorCodes.PurchaseFailed, "Purchase failed.");
                if (purchase.State != PurchaseState.Purchased)
                    return new Result<bool>(ErrorCodes.PurchaseFailed, $"Purchase failed (State = {purchase.State}).");
                // The callback runs once the store reports Purchased and before consumption, so it
                // has already fired if consuming fails later.
                onPurchased?.Invoke ();
                // On iOS the method returns without consuming; on the other platforms the purchase
                // is consumed through ConsumePurchaseAsync so the product can be bought again.
                if (Device.OS == TargetPlatform.iOS)
                    return new Result<bool> (true);
                var result = await CrossInAppBilling.Current.ConsumePurchaseAsync(purchase.ProductId, purchase.PurchaseToken);
                // Any non-null result from ConsumePurchaseAsync counts as consumed.
                if (result != null)
                    return new Result<bool>(true);
                return new Result<bool>(ErrorCodes.PurchaseFailed, "Failed to consume");
            }
            catch (Exception ex)
            {
                return new Result<bool>(ErrorCodes.UnknownException, ex.Message);
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }
        }

        /// <summary>
        /// Turns "not found" and exception results into a plain false, so callers can read
        /// ownership as a value; for example, when the store lists nothing, RestorePurchases
        /// returns NoPurchasesFound and this returns Result(false). Other errors, such as
        /// CouldNotConnect, pass through unchanged.
        /// </summary>
        public async Task<Result<bool>> HasPurchased (string productId)
        {
            var result = await RestorePurchases (productId);
            if (result.HasResult)
            {
                return result;
            }
            else if (result.ErrorCode == ErrorCodes.NoPurchasesFound)
            {
    			return new Result<bool>(false);
            }
            else if (result.ErrorCode == ErrorCodes.UnknownException)
            {
    			return new Result<bool>(false);
            }
            else
            {
    			return result;
            }
        }

        public async Task<Result<bool>> RestorePurchases (string productId)
        {
            try
            {
                var connected = await CrossInAppBilling.Current.ConnectAsync();
                if (!connected)
                    return new Result<bool>(ErrorCodes.CouldNotConnect, "Could not connect");
                var purchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase);
                // A null purchase list makes the ?. expression null, and null == true is false, so
                // it falls to NoPurchasesFound. Product ids must match exactly.
                if (purchases?.Any(p => p.ProductId == productId) == true)
                    return new Result<bool>(true);
                return new Result<bool>(ErrorCodes.NoPurchasesFound, "No purchases found.");
            }
            catch (Exception ex)
            {
                return new Result<bool>(ErrorCodes.UnknownException, ex.Message);
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }
        }

        /// <summary>
        /// Reuses the array overload with a single id and takes the first product it returns.
        /// </summary>
        public async Task<Result<InAppBillingProduct>> GetProductInfo (string productId)
        {
            var result = await GetProductInfo (new string[] { productId });
            if (!result.HasResult)
                return new Result<InAppBillingProduct> (result.ErrorCode, result.ErrorMessage);
            // The loop returns on the first product, so an empty sequence falls through to
            // ProductNotFound.
            foreach (var prod in result.ResultItem)
                return new Result<InAppBillingProduct> (prod);
            return new Result<InAppBillingProduct> (ErrorCodes.ProductNotFound, "Product not found.");
        }

        public async Task<Result<IEnumerable<InAppBillingProduct>>> GetProductInfo (string[] productIds)
        {
            try
            {
                var connected = await CrossInAppBilling.Current.ConnectAsync();
                if (!connected)
                    return new Result<IEnumerable<InAppBillingProduct>>(ErrorCodes.CouldNotConnect, "Could not connect");
                var info = await CrossInAppBilling.Current.GetProductInfoAsync(ItemType.InAppPurchase, productIds);
                // The plugin's sequence is passed on as it is, so an empty result still counts as
                // success here.
                return new Result<IEnumerable<InAppBillingProduct>>(info);
            }
            catch (Exception ex)
            {
                return new Result<IEnumerable<InAppBillingProduct>>(ErrorCodes.UnknownException, ex.Message);
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }
        }
    }
}
