/*
 * Record for an affiliate: numeric id, type id and URL format string.
 */
namespace ObsaVik.Dimensions.Data
{
    public class Affiliate
    {
        public int id { get; set; }
        public int type_id { get; set; }
        public string url_format { get; set; }
    }
}
