/*
 * Backs the level detail page with commands for its mini kits, rescue character, abilities,
 * locations and video guide. Toggled mini kits and the rescue character are written straight to
 * the database. The level's own data object is what the base class snapshots and saves, and after
 * a save the item is told to report its changed state.
 */
using System.Linq;
using System.Text;
using System.Windows.Input;
using ObsaVik.Dimensions.Controls;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.ViewModels.Base;

namespace ObsaVik.Dimensions.ViewModels
{
    public class LevelDetailViewModel : DetailViewModel<LevelEx>
    {
        /// <summary>
        /// Reads through Item, so it is valid only once Item holds a level. The base setter reads
        /// it right after assigning.
        /// </summary>
        protected override Data.Objects.Base.BaseDb DataObject => Item.Data;

        public ICommand OpenVideoGuideCommand => GetCommand(OpenVideoGuide);
        public ICommand LocationClickedCommand => GetCommand<LocationEx>(LocationClicked);
        public ICommand MiniKitClickedCommand => GetCommand<MiniKitEx>(MiniKitClicked);
        public ICommand OnShowMiniKitDescriptionCommand => GetCommand<int>(ShowMiniKitDescription);

        /// <summary>
        /// The checkbox's Tag carries the mini kit id as an int. A null checkbox is ignored.
        /// </summary>
        public ICommand OnToggledMiniKitCommand =>
            GetCommand<CheckBox>(o =>
            {
                if (o != null)
                    ToggledMiniKit((int) o.Tag);
            });

        public ICommand OnShowRescueCharacterDescriptionCommand => GetCommand(ShowRescueCharacterDescription);
        public ICommand OnToggledRescueCharacterCommand => GetCommand(ToggledRescueCharacter);

        public ICommand AbilityClickedCommand => GetCommand<AbilityEx>(AbilityClicked);

        public LevelDetailViewModel(INavigationService navigationService) : base(navigationService)
        {
        }

        /// <summary>
        /// Orders completion abilities by name, using an ordinal, case-sensitive comparison, before
        /// the page shows them.
        /// </summary>
        protected override void AfterItemSet()
        {
            Item.CompletionAbilities.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        }

        protected override void AfterDataSaved()
        {
            Item.NotifyChangeState();
        }

        private void ShowMiniKitDescription(int minikitId)
        {
            // Looks up the id among the level's mini kits. An id with no match shows nothing.
            var minikit = Item.MiniKits.FirstOrDefault(x => x.id == minikitId);
            if (minikit != null)
            {
                Helper.ShowImagesDialog(minikit.image_urls, minikit.description);
            }
        }


        private void MiniKitClicked(MiniKitEx item)
        {
            if (item == null) return;
            Helper.ShowImagesDialog(item.image_urls, item.description);
        }

        /// <summary>
        /// Writes the matching mini kit's data at once rather than waiting for Save.
        /// </summary>
        private void ToggledMiniKit(int minikitId)
        {
            var minikit = Item.MiniKits.FirstOrDefault(x => x.id == minikitId);
            DbHelper.Instance.UpdateOrInsert(minikit.Data);
        }

        private void ShowRescueCharacterDescription()
        {
            var sb = new StringBuilder();
            // Builds text such as "Name can be found in Place", then a blank line and the
            // description. A headed, comma-separated list follows only when at least one ability
            // is required. A null ability list counts as none, because the null-conditional
            // comparison is then false.
            sb.AppendLine($"{Item.RescueCharacter.name} can be found in {Item.RescueCharacter.Location.name}");
            sb.AppendLine();
            sb.AppendLine($"{Item.RescueCharacter.description}");
            if (Item.RescueCharacter.RequiredAbilities?.Count > 0)
            {
                sb.AppendLine();
                sb.AppendLine("REQUIRED ABILITIES");
                sb.AppendLine(string.Join(", ", Item.RescueCharacter.RequiredAbilities));
            }
            // The dialog gets the character's single image in a one-element array.
            Helper.ShowImagesDialog(new[] {Item.RescueCharacter.image_url}, sb.ToString());
        }

        private void ToggledRescueCharacter()
        {
            DbHelper.Instance.UpdateOrInsert(Item.RescueCharacter.Data);
        }

        private void AbilityClicked(AbilityEx item)
        {
            if (item == null) return;
            // Opens the ability detail page with the clicked ability as its parameter.
            _navigationService.NavigateTo("AbilityDetail", item);
        }

        private void LocationClicked(LocationEx item)
        {
            // Locations without a link are ignored.
            if (item == null || string.IsNullOrEmpty(item.url)) return;
            Helper.OpenExternalLink(item.url);
        }

        private void OpenVideoGuide()
        {
            Helper.OpenExternalLink(Item.video_guide_url);
        }
    }
}
