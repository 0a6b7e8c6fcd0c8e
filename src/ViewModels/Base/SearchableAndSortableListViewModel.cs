/*
 * Adds a sort option, and a popup for choosing it, to the searchable list. The list reloads both
 * when the option object is replaced and when a property inside it changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using ObsaVik.Dimensions.Interfaces;
using ObsaVik.Dimensions.Popups;
using ObsaVik.Dimensions.Services.Contracts;
using Rg.Plugins.Popup.Services;

namespace ObsaVik.Dimensions.ViewModels.Base
{
    public abstract class SearchableAndSortableListViewModel<T> : SearchableListViewModel<T> where T : ISearchItem
    {
        public ICommand ShowSortOptions =>
            GetCommand(() => PopupNavigation.PushAsync(new SortOptionsPopup(SortOption)));

        public Objects.SortOption SortOption
        {
            get { return GetValue<Objects.SortOption>(); }
            set
            {
                // Unhooks the old option before replacing it so it no longer triggers reloads.
                if (SortOption != null && SortOption != value)
                {
                    SortOption.PropertyChanged -= SortOptionChangedEventHandler;
                }

                // SetValue is given a callback that reloads the list. When it reports a change,
                // the new option is hooked so that later selections inside it reload too.
                if (SetValue(value, async (p, n, o) => await RefreshList()))
                {
                    value.PropertyChanged += SortOptionChangedEventHandler;
                }
            }
        }

        protected SearchableAndSortableListViewModel(IDataService dataService, INavigationService navigationService) :
            base(dataService, navigationService)
        {
        }

        /// <summary>
        /// An event handler must return void, so the reload is awaited inside an async void method.
        /// </summary>
        private async void SortOptionChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            await RefreshList();
        }
    }
}
