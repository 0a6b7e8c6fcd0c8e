/*
 * Record for an info entry: numeric id, deck text and description.
 */
namespace ObsaVik.Dimensions.Data
{
    public class Info
    {
        public int id { get; set; }
        public string deck { get; set; }
        public string description{ get; set; }
    }
}
