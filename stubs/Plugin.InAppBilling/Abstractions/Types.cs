// Stand-in for Plugin.InAppBilling's abstractions (no registry serves the package here): the
// types that the app's purchase code reads.
using System.Threading.Tasks;

namespace Plugin.InAppBilling.Abstractions
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }

    public enum PurchaseState
    {
        Purchased,
        Canceled,
        Refunded,
        Pending,
        Unknown
    }

    /// <summary>
    /// Only three of the library's purchase properties; the real class also carries Id,
    /// TransactionDateUtc and AutoRenewing, among others.
    /// </summary>
    public class InAppBillingPurchase
    {
        public string ProductId { get; set; }

        public string PurchaseToken { get; set; }

        public PurchaseState State { get; set; }
    }

    public class InAppBillingProduct
    {
        public string ProductId { get; set; }

        public string Name { get; set; }

        public string LocalizedPrice { get; set; }
    }

    public interface IInAppBillingVerifyPurchase
    {
        Task<bool> VerifyPurchase(string signedData, string signature, string productId = null, string transactionId = null);
    }
}
