/*
 * Renders the app's current screen as text. It reads the main page as a master-detail page and
 * prints the menu entries. Then it prints the title of the current page in the detail navigation
 * page and, for a tabbed page, its tabs. Last comes one row per item of that page's Items
 * property. Any other page layout makes the casts throw.
 */
using System.Collections;
using System.Linq;
using System.Text;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.ViewModels;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Host
{
    /// <summary>
    /// Writes out what the screen shows: the menu, the detail page with its tabs, and the rows of
    /// the shown list.
    /// </summary>
    public static class ScreenPrinter
    {
        public static string Print(App app)
        {
            var sb = new StringBuilder();
            var root = (MasterDetailPage)app.MainPage;
            var menu = (MenuViewModel)root.Master.BindingContext;

            sb.AppendLine($"Menu: {root.Master.Title}");
            foreach (var item in menu.Items)
                sb.AppendLine($"  {item.Text}{(item.ShowShare ? "  [SHARE]" : "")}");

            var page = ((NavigationPage)root.Detail).CurrentPage;
            sb.AppendLine($"Screen: {OneLine(page.Title)}");
            if (page is TabbedPage tabbed)
            {
                // The selected tab is bracketed, as in "A | [B] | C". The rows then come from that
                // tab's page.
                sb.AppendLine("  Tabs: " + string.Join(" | ", tabbed.Children.Select(x => x == tabbed.CurrentPage ? $"[{OneLine(x.Title)}]" : OneLine(x.Title))));
                page = tabbed.CurrentPage;
            }

            // Items is read by reflection, so any binding context that exposes it works; no
            // property or a non-enumerable value prints no rows.
            var items = page.BindingContext?.GetType().GetProperty("Items")?.GetValue(page.BindingContext) as IEnumerable;
            foreach (var item in items ?? new object[0])
                sb.AppendLine("  " + Row(item));
            return sb.ToString();
        }

        public static string Row(object item)
        {
            switch (item)
            {
                case PackEx pack:
                    return $"#{pack.number} {pack.Fullname} ({pack.Franchise.name}) {pack.Data.State}";
                case PieceEx piece:
                    return $"{piece.name} ({piece.Pack.Fullname})";
                case RedBrickEx redBrick:
                    return $"{redBrick.name} ({redBrick.AdventureWorld.name.Trim()}) {redBrick.Data.State}";
                default:
                    // Other items print their trimmed name property, or nothing when they have
                    // none.
                    return item.GetType().GetProperty("name")?.GetValue(item)?.ToString()?.Trim();
            }
        }

        private static string OneLine(string text)
        {
            // Line breaks in titles become spaces, so each title stays on one printed line.
            return text?.Replace("\r", "").Replace("\n", " ");
        }
    }
}
