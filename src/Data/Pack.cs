/*
 * Record for a pack: type, franchise, number and image count, plus raw release_date text and an
 * optional preformatted release_string.
 */
namespace ObsaVik.Dimensions.Data
{
    public class Pack
    {
        public int id { get; set; }
        public string name { get; set; }
        public int type_id { get; set; }
        public int number { get; set; }
        public int franchise_id { get; set; }
        public string release_date { get; set; }
        public string release_string { get; set; }
        public int number_of_images { get; set; }
    }
}
