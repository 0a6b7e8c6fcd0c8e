/*
 * Describes one side-menu entry: its label, the list it stands for through Code, and the flags for
 * a share mark, a sub-item and a separator.
 */
namespace ObsaVik.Dimensions.Objects
{
    /// <summary>
    /// An entry of the side menu.
    /// </summary>
    public class MenuItem
    {
        public enum Types
        {
            PacksAll,
            PacksOwned,
            PacksWanted,
            Abilities,
            AdventureWorlds,
            Levels,
            Pieces,
            RedBricks
        }

        public string Text { get; set; }
        public Types Code { get; set; }
        public bool ShowShare { get; set; }
        public bool IsSubItem { get; set; }
        public bool ShowSeparator { get; set; }
    }
}
