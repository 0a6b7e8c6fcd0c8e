/*
 * Builds the root pages for the pack and ability lists. The pack list and ability pages are
 * wrapped in a NavigationPage only when asked, while the tabbed packs page is always wrapped.
 */
using ObsaVik.Dimensions.Data;
using ObsaVik.Dimensions.Views;
using Xamarin.Forms;

namespace ObsaVik.Dimensions
{
   public class PageHelper
   {
      /// <summary>
      /// Uses the owned view model for ListTypes.Owned and the wanted view model for every other
      /// value.
      /// </summary>
      public static Page GetPacksPage(bool wrapInNavigation, ListTypes listType)
      {
         Page page;
         if (listType == ListTypes.Owned)
            page = new PackListPage(App.Instance.ViewModels.OwnedPackList);
         else
            page = new PackListPage(App.Instance.ViewModels.WantedPackList);

         return wrapInNavigation ? new NavigationPage(page) : page;
      }

      public static Page GetPacksPage(bool wrapInNavigation)
      {
         var page = new PackTabbedPage { Title = "Packs" };
         return new NavigationPage(page);
      }

      public static Page GetAbilitiesPage(bool wrapInNavigation)
      {
         var page = new AbilityListPage();
         // The cast gives both branches of the conditional the common type Page.
         return wrapInNavigation ? new NavigationPage(page) : (Page)page;
      }
   }
}
