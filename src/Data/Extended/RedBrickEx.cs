/*
 * Joins a red brick's record to its adventure world and its saved row. NotifyChangeState raises a
 * change for Data, so bound views read the state again after the saved row changes.
 */
using System.ComponentModel;
using ObsaVik.Dimensions.Data.Objects;
using ObsaVik.Dimensions.Interfaces;

namespace ObsaVik.Dimensions.Data.Extended
{
    /// <summary>
    /// A red brick linked to its adventure world and saved state.
    /// </summary>
    public class RedBrickEx : RedBrick, ISearchItem, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public AdventureWorldEx AdventureWorld { get; set; }
        public RedBrickDb Data { get; set; }

        public void NotifyChangeState()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Data)));
        }

        public bool ContainsSearchQuery(string searchQuery)
        {
            // Matches the brick's name and its world's franchise name, not the world's name.
            return SearchText.Contains(searchQuery, name, AdventureWorld?.Franchise?.name);
        }
    }
}
