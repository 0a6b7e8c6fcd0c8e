using ObsaVik.Dimensions.Data.Objects.Base;
using SQLite;

namespace ObsaVik.Dimensions.Data.Objects
{
    /// <summary>
    /// Whether a repair location of an adventure world is repaired.
    /// </summary>
    public class RepairLocationDb : BaseDb
    {
        [Indexed]
        public int RepairLocationId { get; set; }
        public bool IsRepaired { get; set; }
    }
}
