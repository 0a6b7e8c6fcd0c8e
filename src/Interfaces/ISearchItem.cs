/*
 * Items that can report whether they match a search query string.
 */
namespace ObsaVik.Dimensions.Interfaces
{
    public interface ISearchItem
    {
        bool ContainsSearchQuery(string searchQuery);
    }
}
