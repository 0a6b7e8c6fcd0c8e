/*
 * Record for a minikit at a location, with name, description and an array of image URLs.
 */
namespace ObsaVik.Dimensions.Data
{
    public class MiniKit
    {
        public int id { get; set; }
        public int location_id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string[] image_urls { get; set; }
    }
}
