/*
 * Record for an adventure world, with franchise and release ids and comma-separated completion
 * ability ids.
 */
namespace ObsaVik.Dimensions.Data
{
    public class AdventureWorld
    {
        public int id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public int franchise_id { get; set; }
        public int release_id { get; set; }
        public string completion_ability_ids { get; set; }
    }
}
