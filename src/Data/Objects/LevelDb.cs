using ObsaVik.Dimensions.Data.Objects.Base;
using SQLite;

namespace ObsaVik.Dimensions.Data.Objects
{
    /// <summary>
    /// Whether a level is completed and its rule breaker achieved.
    /// </summary>
    public class LevelDb : BaseDb
    {
        [Indexed]
        public int LevelId { get; set; }
        public bool IsFinished { get; set; }
        public bool IsRuleBreakerAchieved { get; set; }
    }
}
