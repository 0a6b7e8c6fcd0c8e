/*
 * Builds a card with one image for each non-empty URL, followed by the description and a CLOSE
 * button.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Popups
{
    /// <summary>
    /// Shows a description with its images, e.g. where a minikit lies.
    /// </summary>
    public class ImagesPopup : PopupPage
    {
        public ImagesPopup(string[] imageUrls, string description)
        {
            var card = PopupContent.Card();
            // A null array adds no images, leaving just the text and the button.
            foreach (var imageUrl in imageUrls ?? new string[0])
            {
                // Empty entries are skipped. A URL that is not well formed still makes new Uri
                // throw.
                if (!string.IsNullOrEmpty(imageUrl))
                    card.Children.Add(new Image { Source = ImageSource.FromUri(new Uri(imageUrl)), Aspect = Aspect.AspectFit });
            }
            card.Children.Add(PopupContent.Text(description));
            card.Children.Add(PopupContent.CloseButton("CLOSE"));

            // The ScrollView lets several images run past the screen height.
            Content = new ScrollView { Content = card };
        }
    }
}
