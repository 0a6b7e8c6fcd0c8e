using ObsaVik.Dimensions.Objects;
using Rg.Plugins.Popup.Pages;

namespace ObsaVik.Dimensions.Popups
{
    /// <summary>
    /// Lists a list's sort options; a choice becomes the selected option and closes the popup.
    /// </summary>
    public class SortOptionsPopup : PopupPage
    {
        public SortOptionsPopup(SortOption sortOption)
        {
            var card = PopupContent.Card(PopupContent.Text("SORT BY", true));
            foreach (var option in sortOption.Options)
            {
                var button = PopupContent.CloseButton(option.ToString(), () => sortOption.SelectedOption = option);
                if (option == sortOption.SelectedOption)
                    button.FontAttributes = Xamarin.Forms.FontAttributes.Bold;
                card.Children.Add(button);
            }

            Content = card;
        }
    }
}
