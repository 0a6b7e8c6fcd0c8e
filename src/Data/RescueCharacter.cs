/*
 * Record for a rescue character: level and location ids, comma-separated required ability ids, and
 * an image URL.
 */
namespace ObsaVik.Dimensions.Data
{
    public class RescueCharacter
    {
        public int id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public int level_id { get; set; }
        public int location_id { get; set; }
        public string required_ability_ids { get; set; }
        public string image_url { get; set; }
    }
}
