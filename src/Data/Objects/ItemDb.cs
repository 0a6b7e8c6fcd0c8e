using ObsaVik.Dimensions.Data.Objects.Base;
using SQLite;

namespace ObsaVik.Dimensions.Data.Objects
{
    /// <summary>
    /// The user's state and notes for a pack; ItemId is the pack id.
    /// </summary>
    public class ItemDb : BaseDb
    {
        [Indexed]
        public int ItemId { get; set; }
        public State State { get; set; }
        public string Notes { get; set; }
    }
}
