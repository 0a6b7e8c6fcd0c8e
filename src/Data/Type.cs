/*
 * Record for a type: numeric id, name and description.
 */
namespace ObsaVik.Dimensions.Data
{
    public class Type
    {
        public int id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
    }
}
