/*
 * Implements the purchase contract on top of one Iap.Purchase instance per service. Each call's
 * result is mapped onto a PurchaseResult by copying ErrorMessage and ErrorCode and taking
 * ResultItem as IsPurchased.
 */
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.Services.Results;
using System.Threading.Tasks;

namespace ObsaVik.Dimensions.Services
{
    public class PurchaseService : IPurchaseService
    {
        private readonly Iap.Purchase _purchase = new Iap.Purchase();

        public async Task<PurchaseResult> HasPurchasedPremiumAsync()
        {
            var res = await _purchase.HasPurchased(Iap.Purchase.ProductId.NonConsumable.Premium);

            return new PurchaseResult
            {
                ErrorMessage = res.ErrorMessage,
                ErrorCode = res.ErrorCode,
                IsPurchased = res.ResultItem
            };
        }

        public async Task<PurchaseResult> PurchasePremiumAsync()
        {
            var res = await _purchase.BuyPremium();

            return new PurchaseResult
            {
                ErrorMessage = res.ErrorMessage,
                ErrorCode = res.ErrorCode,
                IsPurchased = res.ResultItem
            };
        }

        public async Task<PurchaseResult> PurchaseDrinkAsync()
        {
            // Premium uses HasPurchased and BuyPremium with the non-consumable product. The drink
            // goes through the consumable call instead, with null as its second argument.
            var res = await _purchase.PurchaseConsumable(Iap.Purchase.ProductId.Consumable.BuyUsADrink, null);

            return new PurchaseResult
            {
                ErrorMessage = res.ErrorMessage,
                ErrorCode = res.ErrorCode,
                IsPurchased = res.ResultItem
            };
        }
    }
}
