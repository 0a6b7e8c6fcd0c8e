// Stand-in for Rg.Plugins.Popup (no registry serves it here): keeps the stack of open popups and
// shows each one as the platform part of the library does (platform enabled, Appearing and
// Disappearing).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        private static readonly List<PopupPage> _popupStack = new List<PopupPage>();

        public static IReadOnlyList<PopupPage> PopupStack => _popupStack.ToList();

        public static Task PushAsync(PopupPage page, bool animate = true)
        {
            _popupStack.Add(page);
            page.IsPlatformEnabled = true;
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public static Task PopAsync(bool animate = true)
        {
            if (_popupStack.Count == 0)
                return Task.CompletedTask;

            var page = _popupStack[_popupStack.Count - 1];
            _popupStack.RemoveAt(_popupStack.Count - 1);
            page.SendDisappearing();
            return Task.CompletedTask;
        }
    }
}
