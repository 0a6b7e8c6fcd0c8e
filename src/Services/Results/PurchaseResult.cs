/*
 * Carries a purchase outcome: the success flag plus any error text and code.
 */
namespace ObsaVik.Dimensions.Services.Results
{
    public class PurchaseResult
    {
        public string ErrorMessage { get; set; }
        public string ErrorCode { get; set; }
        public bool IsPurchased { get; set; }
    }
}
