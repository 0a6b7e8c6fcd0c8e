using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ObsaVik.Dimensions.Interfaces;

namespace ObsaVik.Dimensions.Data.Extended
{
    /// <summary>
    /// An adventure world linked to its franchise, repair locations and completion abilities.
    /// </summary>
    public class AdventureWorldEx : AdventureWorld, ISearchItem, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name as the data file gives it, before "Adventure World" is cut from it.
        /// </summary>
        public string Fullname { get; set; }
        public FranchiseEx Franchise { get; set; }
        public List<AbilityEx> CompletionAbilities { get; set; }
        public List<RepairLocationEx> RepairLocations { get; set; } = new List<RepairLocationEx>();

        /// <summary>
        /// The character pieces of its franchise's packs, which open this world.
        /// </summary>
        public List<PieceEx> UnlockedByCharacters =>
            Franchise.Packs.SelectMany(x => x.Pieces).Where(x => x.type_id == Const.PIECE_TYPE_CHARACTER).ToList();

        public void OnRepairLocationsChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RepairLocations)));
        }

        public bool ContainsSearchQuery(string searchQuery)
        {
            return SearchText.Contains(searchQuery, name, Franchise?.name);
        }
    }
}
