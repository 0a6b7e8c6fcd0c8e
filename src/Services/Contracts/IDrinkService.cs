/*
 * Supplies two separate text lines describing the drinks bought.
 */
namespace ObsaVik.Dimensions.Services.Contracts
{
    public interface IDrinkService
    {
        string GetDrinksBoughtTextLine1();

        string GetDrinksBoughtTextLine2();
    }
}
