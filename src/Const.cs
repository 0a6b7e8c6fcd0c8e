/*
 * Holds app-wide constants: label font sizes computed once from the platform's named sizes, page
 * names, list item colors, item dimensions, setting key strings and piece type codes. Static
 * readonly fields are set in the order they appear in the file, and several sizes are derived from
 * earlier ones.
 */
using ObsaVik.Dimensions.Data.Extended;
using Xamarin.Forms;

namespace ObsaVik.Dimensions
{
   public static class Const
   {
      /// <summary>
      /// Asks Xamarin.Forms for the named size of a Label. On UWP it subtracts 4, so a reported 20
      /// becomes 16. Other platforms get the value unchanged.
      /// </summary>
      private static double GetLabelSize(NamedSize namedSize)
      {
         var size = Device.GetNamedSize(namedSize, typeof(Label));
         if (Device.RuntimePlatform == Device.UWP)
            return size - 4;
         return size;
      }

      public static readonly double FontSizeLabelLarge = GetLabelSize(NamedSize.Large);
      public static readonly double FontSizeLabelMedium = GetLabelSize(NamedSize.Medium);
      /// <summary>
      /// Derived from FontSizeLabelMedium, so it must stay below that field. If moved above it, it
      /// would read 0 and come out as -2.
      /// </summary>
      public static readonly double FontSizeLabelMediumSmall = FontSizeLabelMedium - 2;
      public static readonly double FontSizeLabelSmall = GetLabelSize(NamedSize.Small);
      public static readonly double FontSizeLabelSmallSmall = FontSizeLabelSmall - 2;
      public static readonly double FontSizeLabelMicro = GetLabelSize(NamedSize.Micro);

      /// <summary>
      /// List item sizes reuse the medium label size, and the second line is two points smaller.
      /// </summary>
      public static readonly double FontSizeListItem1 = FontSizeLabelMedium;
      public static readonly double FontSizeListItem2 = FontSizeLabelMedium - 2;

      public static readonly bool ShowAds = true;

      public class Pages
      {
         /// <summary>
         /// Each page name equals its constant's identifier through nameof, so renaming a constant
         /// also changes its string value.
         /// </summary>
         public const string AbilityDetail = nameof(AbilityDetail);
         public const string AbilityList = nameof(AbilityList);
         public const string LevelDetail = nameof(LevelDetail);
         public const string LevelList = nameof(LevelList);
         public const string PackList = nameof(PackList);
         public const string PackDetail = nameof(PackDetail);
         public const string RedBrickList = nameof(RedBrickList);
         public const string RedBrickDetail = nameof(RedBrickDetail);
         public const string AdventureWorldList = nameof(AdventureWorldList);
         public const string AdventureWorldDetail = nameof(AdventureWorldDetail);
         public const string PieceList = nameof(PieceList);
         public const string PieceDetail = nameof(PieceDetail);

      }
      internal static readonly string LISTITEM_BACKCOLOR_WISHLIST = "#F9A825";
      internal static readonly string LISTITEM_BACKCOLOR_OWNED = "#4CAF50";
      internal static readonly string LISTITEM_BACKCOLOR_NONE = "#00FFFFFF";
      internal static readonly int LIST_ITEM_SIZE_HEIGHT = 196;
      internal static readonly int DETAIL_ITEM_SIZE_WIDTH = 512;
      internal static readonly int DETAIL_ITEM_SIZE_HEIGHT = 512;
      /// <summary>
      /// Each setting key string is the same as its field name.
      /// </summary>
      internal static readonly string SETTING_RUN_COUNT = "SETTING_RUN_COUNT";
      internal static readonly string SETTING_BUILD_SEARCH_COUNT = "SETTING_BUILD_SEARCH_COUNT";
      internal static readonly string SETTING_DRINKS_BOUGHT = "SETTING_DRINKS_BOUGHT";
      internal static readonly string SETTING_RATE_DIALOG_SHOWN = "SETTING_RATE_DIALOG_SHOWN";
      /// <summary>
      /// Piece types are the integer codes 1, 2 and 3.
      /// </summary>
      internal static readonly int PIECE_TYPE_CHARACTER = 1;
      internal static readonly int PIECE_TYPE_VEHICLE = 2;
      internal static readonly int PIECE_TYPE_GADGET = 3;
   }
}
