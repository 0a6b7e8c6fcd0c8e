using ObsaVik.Dimensions.Data.Objects.Base;
using SQLite;

namespace ObsaVik.Dimensions.Data.Objects
{
    /// <summary>
    /// Whether a red brick is found or bought.
    /// </summary>
    public class RedBrickDb : BaseDb
    {
        [Indexed]
        public int RedBrickId { get; set; }
        public RedBrickState State { get; set; }
    }
}
