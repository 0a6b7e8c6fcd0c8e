/*
 * Sets up the piece tab page. Initialize creates one list page each for the figure, vehicle and
 * gadget piece view models held by the app, then sets the page title.
 */
using System.Collections.Generic;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.ViewModels.Base;
using ObsaVik.Dimensions.Views;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.ViewModels
{
  public class PieceTabbedViewModel : ViewModel
  {
    private List<Page> _pages;
    private string _pageTitle;
    private readonly IDataService _dataService;

    public string PageTitle
    {
      get { return _pageTitle; }
      set { Set(ref _pageTitle, value); }
    }
    public List<Page> Pages
    {
      get { return _pages; }
      set { Set(ref _pages, value); }
    }


    public PieceTabbedViewModel(IDataService dataService, INavigationService navigationService) : base(navigationService)
    {
      _dataService = dataService;
    }


    public override void Initialize()
    {
      // Each shared list view model is told not to load on appear before it is wrapped in a page.
      // Every call to Initialize builds new pages around the same three view model instances.
      App.Instance.ViewModels.FigurePieceList.LoadListOnAppear = false;
      App.Instance.ViewModels.VehiclePieceList.LoadListOnAppear = false;
      App.Instance.ViewModels.GadgetPieceList.LoadListOnAppear = false;

      // Create the pages
      var pages = new List<Page>();
      pages.Add(new PieceListPage(App.Instance.ViewModels.FigurePieceList));
      pages.Add(new PieceListPage(App.Instance.ViewModels.VehiclePieceList));
      pages.Add(new PieceListPage(App.Instance.ViewModels.GadgetPieceList));

      // The list is assigned only once it is complete, because Set raises a change on assignment
      // and not when items are added.
      Pages = pages;

      GeneratePageTitle();
    }


    private void GeneratePageTitle()
    {
      var title = "Pieces";

      PageTitle = title;
    }
  }
}
