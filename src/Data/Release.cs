/*
 * Record for a release, holding only a numeric id and name.
 */
namespace ObsaVik.Dimensions.Data
{
    public class Release
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
