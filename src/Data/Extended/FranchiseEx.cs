/*
 * A franchise, extended with the list of its packs.
 */
using System.Collections.Generic;

namespace ObsaVik.Dimensions.Data.Extended
{
    public class FranchiseEx : Franchise
    {
        public List<PackEx> Packs { get; set; } = new List<PackEx>();
    }
}
