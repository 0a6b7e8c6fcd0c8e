/*
 * Adds a search filter to the list base for item types that can test themselves against a query.
 * Subclasses fill the list through SetSearchableItems, which applies the current SearchQuery.
 * Setting SearchQuery starts RefreshList again, so the list is rebuilt under the new filter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ObsaVik.Dimensions.Services.Contracts;
using System.Linq;
using Xamarin.Forms;
using ObsaVik.Dimensions.Interfaces;

namespace ObsaVik.Dimensions.ViewModels.Base
{
    public abstract class SearchableListViewModel<T> : ListViewModel<T> where T : ISearchItem
    {
        protected SearchableListViewModel(IDataService dataService,  INavigationService navigationService) : base(dataService, navigationService)
        {
        }

        public new ObservableCollection<T> Items
        {
            get { return base.Items; }
            // The setter throws so callers go through SetSearchableItems. The new modifier hides
            // the base property only when it is accessed through this type, so base.Items stays
            // settable from inside.
            set { throw new InvalidOperationException("Use 'SetSearchableItems' for SearchableListViewModel"); }
        }

        protected void SetSearchableItems(IEnumerable<T> items)
        {
            if (!string.IsNullOrEmpty(SearchQuery))
            {
                items = items.Where(x => x.ContainsSearchQuery(SearchQuery));
            }
            base.Items = new ObservableCollection<T>(items);
        }

        public virtual string SearchBarPlaceholderText => "Search";

        public bool ShowSearch => Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS;

        public string SearchQuery
        {
            get { return GetValue<string>(); }
            set
            {
                SetValue(value);
                RefreshList();
            }
        }
    }
}
