using System.Collections.Generic;
using ObsaVik.Dimensions.Interfaces;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Data.Extended
{
    /// <summary>
    /// A piece linked to its pack, its type and the abilities of each of its levels.
    /// </summary>
    public class PieceEx : Piece, ISearchItem
    {
        public List<AbilityEx> Abilities { get; set; }
        public List<AbilityEx> Abilities_Level_2 { get; set; }
        public List<AbilityEx> Abilities_Level_3 { get; set; }
        public PackEx Pack { get; set; }
        public PieceTypeEx Type { get; set; }

        /// <summary>
        /// The color of its pack's state.
        /// </summary>
        public Color ListItemColor => Pack?.ListItemColor ?? PackEx.GetStateColor(State.None);

        public bool ContainsSearchQuery(string searchQuery)
        {
            return SearchText.Contains(searchQuery, name, Pack?.name, Pack?.Franchise?.name);
        }
    }
}
