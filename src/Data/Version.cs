/*
 * Record holding major and minor version numbers and a date string.
 */
namespace ObsaVik.Dimensions.Data
{
    public class Version
    {
        public int major { get; set; }
        public int minor { get; set; }
        public string date { get; set; }
    }
}
