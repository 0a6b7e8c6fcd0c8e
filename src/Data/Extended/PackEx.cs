using System.Collections.Generic;
using System.ComponentModel;
using ObsaVik.Dimensions.Data.Objects;
using ObsaVik.Dimensions.Interfaces;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Data.Extended
{
    /// <summary>
    /// A pack linked to its pieces, abilities, type, franchise and saved state.
    /// </summary>
    public class PackEx : Pack, ISearchItem, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public List<PieceEx> Pieces { get; set; }
        public List<AbilityEx> Abilities { get; set; }
        public TypeEx Type { get; set; }
        public FranchiseEx Franchise { get; set; }

        /// <summary>
        /// The name as the data file gives it, with the type name that name loses.
        /// </summary>
        public string Fullname { get; set; }
        public ItemDb Data { get; set; }

        /// <summary>
        /// Null where no art is shipped, so the detail page shows a blank image.
        /// </summary>
        public string ImageUrlDetail { get; set; }

        public Color ListItemColor => GetStateColor(Data?.State ?? State.None);

        internal static Color GetStateColor(State state)
        {
            switch (state)
            {
                case State.Owned:
                    return Color.FromHex(Const.LISTITEM_BACKCOLOR_OWNED);
                case State.Wishlist:
                    return Color.FromHex(Const.LISTITEM_BACKCOLOR_WISHLIST);
                default:
                    return Color.FromHex(Const.LISTITEM_BACKCOLOR_NONE);
            }
        }

        public void NotifyChangeState()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Data)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ListItemColor)));
        }

        public bool ContainsSearchQuery(string searchQuery)
        {
            return SearchText.Contains(searchQuery, name, Franchise?.name);
        }
    }
}
