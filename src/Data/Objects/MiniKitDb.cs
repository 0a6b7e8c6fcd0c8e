using ObsaVik.Dimensions.Data.Objects.Base;
using SQLite;

namespace ObsaVik.Dimensions.Data.Objects
{
    /// <summary>
    /// Whether a minikit is found.
    /// </summary>
    public class MiniKitDb : BaseDb
    {
        [Indexed]
        public int MiniKitId { get; set; }
        public bool IsFound { get; set; }
    }
}
