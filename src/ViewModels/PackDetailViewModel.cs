/*
 * Backs the pack detail page: it sorts the pack's pieces and their abilities for display and saves
 * the pack's data object through the base class. It also offers commands that open external
 * YouTube, eBay and building-instruction links. Each command is created on first read and reused
 * afterwards.
 */
using System;
using System.Windows.Input;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Popups;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.ViewModels.Base;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.ViewModels
{
    public class PackDetailViewModel : DetailViewModel<PackEx>
    {
        protected override Data.Objects.Base.BaseDb DataObject => Item.Data;

        public ICommand YouTubeClickedCommand => _youTubeClickedCommand ??
                                                 (_youTubeClickedCommand =
                                                     new Command(() => Helper.OpenExternalLink(Helper.GetYouTubeUrl(Item))));

        public ICommand BuildClickedCommand =>
            _buildClickedCommand ?? (_buildClickedCommand = new Command(BuildIconClicked));

        public ICommand EbayClickedCommand => _ebayClickedCommand ??
                                              (_ebayClickedCommand =
                                                  new Command(EbayClicked));

        private ICommand _youTubeClickedCommand;
        private ICommand _buildClickedCommand;
        private ICommand _ebayClickedCommand;

        public PackDetailViewModel(INavigationService navigationService) : base(navigationService)
        {
        }

        protected override void AfterDataSaved()
        {
            Item.NotifyChangeState();
        }

        protected override void AfterItemSet()
        {
            // Pieces are sorted by name ordinally, then each piece's three ability lists. The
            // null-conditional lets a null ability sort with a null name, which CompareOrdinal
            // places before any string.
            Item.Pieces.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
            foreach (var x in Item.Pieces)
            {
                x.Abilities.Sort((a, b) => string.CompareOrdinal(a?.name, b?.name));
                x.Abilities_Level_2.Sort((a, b) => string.CompareOrdinal(a?.name, b?.name));
                x.Abilities_Level_3.Sort((a, b) => string.CompareOrdinal(a?.name, b?.name));
            }
        }

        /// <summary>
        /// Declared async void so the command can await the URL lookup before opening the link.
        /// </summary>
        private async void EbayClicked()
        {
            Helper.OpenExternalLink(await Helper.GetEbayUrl(Item));
        }

        private void BuildIconClicked()
        {
            // The first three taps show the instructions popup and raise the stored count from 0,
            // 1 and 2 to 1, 2 and 3. From the fourth tap on, with the count at 3, the build link
            // opens directly. 0 is passed as the default argument.
            if (DbHelper.Instance.GetSetting(Const.SETTING_BUILD_SEARCH_COUNT, 0) < 3)
            {
                DbHelper.Instance.Increment(Const.SETTING_BUILD_SEARCH_COUNT);
                Helper.ShowPopup(new BuildingInstructionPopup(Item));
            }
            else
            {
                Helper.OpenExternalLink(Helper.GetBuildUrl(Item));
            }
        }
    }
}
