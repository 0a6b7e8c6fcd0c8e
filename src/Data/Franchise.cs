/*
 * Record for a franchise, holding only a numeric id and name.
 */
namespace ObsaVik.Dimensions.Data
{
    public class Franchise
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
