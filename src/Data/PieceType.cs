/*
 * Record for a piece type: numeric id and display name only.
 */
namespace ObsaVik.Dimensions.Data
{
    public class PieceType
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
