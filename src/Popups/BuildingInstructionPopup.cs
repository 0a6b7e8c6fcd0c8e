/*
 * Shows a card that names the pack and gives its number. Its OPEN button builds the pack's
 * instructions link and opens it outside the app. A CLOSE button dismisses the card. The number is
 * in the text because the next page is searched by it.
 */
using ObsaVik.Dimensions.Data.Extended;
using Rg.Plugins.Popup.Pages;

namespace ObsaVik.Dimensions.Popups
{
    /// <summary>
    /// Explains where the building instructions are found before their search opens.
    /// </summary>
    public class BuildingInstructionPopup : PopupPage
    {
        public BuildingInstructionPopup(PackEx item)
        {
            Content = PopupContent.Card(
                PopupContent.Text("BUILDING INSTRUCTIONS", true),
                PopupContent.Text($"The building instructions of {item.Fullname} are found by searching for its number, #{item.number}, on the building instructions page. That search opens next."),
                PopupContent.CloseButton("OPEN", () => Helper.OpenExternalLink(Helper.GetBuildUrl(item))),
                PopupContent.CloseButton("CLOSE"));
        }
    }
}
