/*
 * Record for a location in a level, with its level id, minikit count and secret-area flag.
 */
namespace ObsaVik.Dimensions.Data
{
    public class Location
    {
        public int id { get; set; }
        public string name { get; set; }
        public string url { get; set; }
        public int level_id { get; set; }
        public int minikit_count { get; set; }
        public bool is_secret_area { get; set; }
    }
}
