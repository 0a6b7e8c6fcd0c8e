/*
 * A location, linked back to its level and to its minikits.
 */
using System.Collections.Generic;

namespace ObsaVik.Dimensions.Data.Extended
{
    public class LocationEx : Location
    {
        public LevelEx Level { get; set; }
        public List<MiniKitEx> MiniKits { get; set; } = new List<MiniKitEx>();
    }
}
