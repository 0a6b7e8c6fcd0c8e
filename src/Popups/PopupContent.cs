using System;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Popups
{
    /// <summary>
    /// The card the popups share: a dark box in the middle of the screen, and its buttons.
    /// </summary>
    internal static class PopupContent
    {
        public static StackLayout Card(params View[] children)
        {
            var card = new StackLayout
            {
                BackgroundColor = Color.FromHex("#192E4D"),
                Padding = new Thickness(16),
                Margin = new Thickness(24),
                VerticalOptions = LayoutOptions.Center
            };
            foreach (var child in children)
                card.Children.Add(child);
            return card;
        }

        public static Label Text(string text, bool isBold = false)
        {
            return new Label { Text = text, TextColor = Color.White, FontSize = Const.FontSizeLabelSmall, FontAttributes = isBold ? FontAttributes.Bold : FontAttributes.None };
        }

        /// <summary>
        /// A button that closes the popup, after running the action when one is given.
        /// </summary>
        public static Button CloseButton(string text, Action action = null)
        {
            return new Button
            {
                Text = text,
                Command = new Command(() =>
                {
                    action?.Invoke();
                    PopupNavigation.PopAsync();
                })
            };
        }
    }
}
