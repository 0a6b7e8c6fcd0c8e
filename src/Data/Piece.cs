/*
 * Record for a piece, with a name and a comma-separated ability id string for each of three
 * levels, plus owning item id and type id.
 */
namespace ObsaVik.Dimensions.Data
{
    public class Piece
    {
        public int id { get; set; }
        public string name { get; set; }
        public string name_level_2 { get; set; }
        public string name_level_3 { get; set; }
        public int item_id { get; set; }
        public int type_id { get; set; }
        public string ability_ids { get; set; }
        public string ability_ids_level_2 { get; set; }
        public string ability_ids_level_3 { get; set; }
    }
}
