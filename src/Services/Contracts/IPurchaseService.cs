/*
 * Async purchase operations: checking whether premium was bought, and buying premium or a drink,
 * each returning a PurchaseResult.
 */
using System.Threading.Tasks;

using ObsaVik.Dimensions.Services.Results;

namespace ObsaVik.Dimensions.Services.Contracts
{
    public interface IPurchaseService
    {
        Task<PurchaseResult> HasPurchasedPremiumAsync();

        Task<PurchaseResult> PurchasePremiumAsync();

        Task<PurchaseResult> PurchaseDrinkAsync();
    }
}
