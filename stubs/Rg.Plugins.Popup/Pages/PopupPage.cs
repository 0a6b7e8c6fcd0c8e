// Stand-in for Rg.Plugins.Popup (no registry serves it here): a page shown above the current
// screen by PopupNavigation.
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public bool CloseWhenBackgroundIsClicked { get; set; } = true;
    }
}
