// Stand-in for FormsPlugin.Iconize (no registry serves it here): the label whose text names an
// icon of the loaded icon font. Headless, the icon name is kept as plain text.
using Xamarin.Forms;

namespace FormsPlugin.Iconize
{
    public class IconLabel : Label
    {
    }
}
