using ObsaVik.Dimensions.Data.Objects.Base;
using SQLite;

namespace ObsaVik.Dimensions.Data.Objects
{
    /// <summary>
    /// A key/value setting, stored as text.
    /// </summary>
    public class SettingDb : BaseDb
    {
        [Indexed]
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
