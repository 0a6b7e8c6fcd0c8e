/*
 * Ownership state with the values None 0, Owned 1 and Wishlist 2.
 */
namespace ObsaVik.Dimensions.Data
{
    public enum State
    {
        None = 0,
        Owned = 1,
        Wishlist = 2,
    }
}
