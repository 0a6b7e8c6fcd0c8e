using ObsaVik.Dimensions.Data.Objects.Base;
using SQLite;

namespace ObsaVik.Dimensions.Data.Objects
{
    /// <summary>
    /// Whether a level's rescue character is found.
    /// </summary>
    public class RescueCharacterDb : BaseDb
    {
        [Indexed]
        public int RescueCharacterId { get; set; }
        public bool IsFound { get; set; }
    }
}
