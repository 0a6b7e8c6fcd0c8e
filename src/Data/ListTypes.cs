/*
 * List selection of All, Owned or Wishlist, with default values 0 to 2.
 */
namespace ObsaVik.Dimensions.Data
{
    public enum ListTypes
    {
        All,
        Owned,
        Wishlist
    }
}
