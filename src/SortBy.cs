/*
 * Sort keys with explicit numeric values, running from Name at 0 through Found at 8.
 */
using System;

using Xamarin.Forms;

using ObsaVik.Dimensions.Data;
using ObsaVik.Dimensions.Data.Extended;

namespace ObsaVik.Dimensions
{
    public enum SortBy
    {
        Name = 0,
        Owned = 1,
        Wishlist = 2,
        Franchise = 3,
        Type = 4,
        Number = 5,
        PackName = 6,
        Bought = 7,
        Found = 8,
    }
}
