using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ObsaVik.Dimensions.Data.Objects;
using ObsaVik.Dimensions.Interfaces;

namespace ObsaVik.Dimensions.Data.Extended
{
    /// <summary>
    /// A level linked to its franchise, locations, minikits, rescue character and saved flags.
    /// </summary>
    public class LevelEx : Level, ISearchItem, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public FranchiseEx Franchise { get; set; }
        public List<AbilityEx> CompletionAbilities { get; set; }
        public LevelDb Data { get; set; }
        public List<LocationEx> Locations { get; set; } = new List<LocationEx>();
        public RescueCharacterEx RescueCharacter { get; set; }

        /// <summary>
        /// The minikits of all its locations, in location order.
        /// </summary>
        public List<MiniKitEx> MiniKits => Locations.SelectMany(x => x.MiniKits).ToList();

        public void NotifyChangeState()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Data)));
        }

        public bool ContainsSearchQuery(string searchQuery)
        {
            return SearchText.Contains(searchQuery, name, Franchise?.name);
        }
    }
}
