/*
 * Base for pages that show a list of T from the data service. Subclasses supply the title, the
 * detail page key and RefreshList, which fills Items. The base calls RefreshList on Initialize,
 * from the refresh command and through ReloadData, and sends tapped items to the detail page.
 */
using ObsaVik.Dimensions.Interfaces;
using ObsaVik.Dimensions.Services.Contracts;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ObsaVik.Dimensions.ViewModels.Base
{
    public abstract class ListViewModel<T> : ViewModel
    {
        protected readonly IDataService _dataService;

        private bool _loadListOnAppear = true;
        private ObservableCollection<T> _items;

        protected ListViewModel(IDataService dataService, INavigationService navigationService) : base(navigationService)
        {
            _dataService = dataService;
        }

        public abstract string PageTitle { get; }
        public abstract string DetailPageKey { get; }

        protected abstract Task RefreshList();

        public bool LoadListOnAppear
        {
            get { return _loadListOnAppear; }
            set
            {
                Set(ref _loadListOnAppear, value);
            }
        }

        public bool ShowNoItemsLabel
        {
            // This is true for a null list as well as an empty one, so the label also shows before
            // the first load.
            get { return Items == null || Items.Count == 0; }
        }

        public ObservableCollection<T> Items
        {
            get { return _items; }
            set
            {
                // PageTitle and ShowNoItemsLabel are raised as well, because bindings only re-read
                // a property when its own name is raised, and ShowNoItemsLabel is computed from
                // Items.
                Set(ref _items, value);
                RaisePropertyChanged(() => PageTitle);
                RaisePropertyChanged(() => ShowNoItemsLabel);
            }
        }

        public override void Initialize()
        {
            // Loads only when LoadListOnAppear is set and the list is empty, so a page that
            // already holds items keeps them.
            if (LoadListOnAppear && (Items == null || Items.Count == 0))
            {
                ReloadData();
            }
        }

        public async void ReloadData()
        {
            await RefreshList();
        }

        protected void ItemClicked(Object item)
        {
            _navigationService.NavigateTo(DetailPageKey, item);
        }

        public ICommand RefreshListCommand
        {
            get
            {
                return GetCommand(async () =>
                {
                    await RefreshList();
                });
            }
        }

        public ICommand ItemClickedCommand
        {
            get
            {
                // GetCommand caches the command under this property's name, so every read returns
                // the same instance. A null argument is ignored rather than navigated to.
                return GetCommand<Object>(o =>
                {
                    if (o != null)
                    {
                        ItemClicked(o);
                    }
                });
            }
        }

        public bool IsRefreshing
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }
    }
}
