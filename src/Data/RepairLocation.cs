/*
 * Record for a repair location in an adventure world, with name, cost and description.
 */
namespace ObsaVik.Dimensions.Data
{
    public class RepairLocation
    {
        public int id { get; set; }
        public int adventure_world_id { get; set; }
        public string name { get; set; }
        public int cost { get; set; }
        public string description { get; set; }
    }
}
