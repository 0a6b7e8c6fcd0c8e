using System.Collections.Generic;
using ObsaVik.Dimensions.Interfaces;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Data.Extended
{
    /// <summary>
    /// An ability linked to the pieces that grant it and their packs.
    /// </summary>
    public class AbilityEx : Ability, ISearchItem
    {
        public List<PieceEx> Pieces { get; set; } = new List<PieceEx>();
        public List<PackEx> Packs { get; set; } = new List<PackEx>();

        /// <summary>
        /// Owned when one of its packs is owned, else wishlist when one is wanted.
        /// </summary>
        public Color ListItemColor
        {
            get
            {
                if (HasPackIn(State.Owned))
                    return PackEx.GetStateColor(State.Owned);
                if (HasPackIn(State.Wishlist))
                    return PackEx.GetStateColor(State.Wishlist);
                return PackEx.GetStateColor(State.None);
            }
        }

        /// <summary>
        /// True when one of the packs that grant it has this saved state.
        /// </summary>
        internal bool HasPackIn(State state)
        {
            return Packs.Exists(x => x.Data?.State == state);
        }

        public bool ContainsSearchQuery(string searchQuery)
        {
            return SearchText.Contains(searchQuery, name);
        }

        public override string ToString()
        {
            return name;
        }
    }
}
