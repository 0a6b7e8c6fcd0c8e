/*
 * A minikit, linked to its location and its saved row.
 */
using ObsaVik.Dimensions.Data.Objects;

namespace ObsaVik.Dimensions.Data.Extended
{
    public class MiniKitEx : MiniKit
    {
        public LocationEx Location { get; set; }
        public MiniKitDb Data { get; set; }
    }
}
