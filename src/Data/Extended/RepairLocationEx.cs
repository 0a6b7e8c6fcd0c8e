/*
 * A repair location, linked to its adventure world and its saved row.
 */
using ObsaVik.Dimensions.Data.Objects;

namespace ObsaVik.Dimensions.Data.Extended
{
    public class RepairLocationEx : RepairLocation
    {
        public AdventureWorldEx AdventureWorld { get; set; }
        public RepairLocationDb Data { get; set; }
    }
}
