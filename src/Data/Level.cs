/*
 * Record for a level: franchise id, comma-separated completion ability ids, integer rule_breaker
 * value, video guide URL, name and description.
 */
namespace ObsaVik.Dimensions.Data
{
    public class Level
    {
        public int id { get; set; }
        public int franchise_id { get; set; }
        public string completion_ability_ids { get; set; }
        public int rule_breaker { get; set; }
        public string video_guide_url { get; set; }
        public string name { get; set; }
        public string description { get; set; }
    }
}
