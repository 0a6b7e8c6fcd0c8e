using Rg.Plugins.Popup.Pages;

namespace ObsaVik.Dimensions.Popups
{
    /// <summary>
    /// Asks for a rating. Any answer is stored, so the question is not asked again.
    /// </summary>
    public class RateAppPopup : PopupPage
    {
        public RateAppPopup()
        {
            Content = PopupContent.Card(
                PopupContent.Text("RATE US", true),
                PopupContent.Text("Do you like the app? A good rating really helps the app!"),
                PopupContent.CloseButton("RATE", () =>
                {
                    Answered();
                    Helper.OpenRateLink();
                }),
                PopupContent.CloseButton("NO THANKS", Answered));
        }

        private static void Answered()
        {
            DbHelper.Instance.SetSetting(Const.SETTING_RATE_DIALOG_SHOWN, true);
        }
    }
}
