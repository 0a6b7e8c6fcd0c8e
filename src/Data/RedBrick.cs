/*
 * Record for a red brick: effect text, integer cost, and the ids of its adventure world and
 * release.
 */
namespace ObsaVik.Dimensions.Data
{
    public class RedBrick
    {
        public int id { get; set; }
        public string name { get; set; }
        public string effect { get; set; }
        public int cost { get; set; }
        public int adventure_world_id { get; set; }
        public int release_id { get; set; }
    }
}
