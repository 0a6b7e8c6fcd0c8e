using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Services
{
    /// <summary>
    /// Navigates inside the master-detail page: a list page becomes the detail's new root, a detail
    /// page is pushed on the detail's navigation stack. A parameter is the page's constructor
    /// argument.
    /// </summary>
    public class NavigationService : Contracts.INavigationService
    {
        private readonly Dictionary<string, Navigation> _navigations = new Dictionary<string, Navigation>();
        private MasterDetailPage _rootPage;

        private class Navigation
        {
            public Type PageType { get; set; }
            public bool IsRoot { get; set; }
        }

        /// <summary>
        /// The key of the page on top of the detail, or null when no registered page is shown.
        /// </summary>
        public string CurrentPageKey
        {
            get
            {
                var currentPage = (_rootPage?.Detail as NavigationPage)?.CurrentPage ?? _rootPage?.Detail;
                return _navigations.FirstOrDefault(x => x.Value.PageType == currentPage?.GetType()).Key;
            }
        }

        public void AddNavigation(string pageKey, Type pageType, bool isRoot)
        {
            _navigations[pageKey] = new Navigation { PageType = pageType, IsRoot = isRoot };
        }

        public void ClearNavigations()
        {
            _navigations.Clear();
        }

        public void Initialize(MasterDetailPage rootPage)
        {
            _rootPage = rootPage;
        }

        /// <summary>
        /// Pops the detail's top page; on its root page there is nothing to go back to.
        /// </summary>
        public void GoBack()
        {
            if (!App.Instance.IsRootPage)
            {
                _rootPage.Detail.Navigation.PopAsync();
            }
        }

        public void NavigateTo(string pageKey)
        {
            NavigateTo(pageKey, null);
        }

        public void NavigateTo(string pageKey, object parameter)
        {
            if (!_navigations.ContainsKey(pageKey))
            {
                throw new ArgumentException($"No page is registered for the key '{pageKey}'.", nameof(pageKey));
            }

            var navigation = _navigations[pageKey];
            var page = (Page)(parameter == null
                ? Activator.CreateInstance(navigation.PageType)
                : Activator.CreateInstance(navigation.PageType, parameter));

            if (navigation.IsRoot)
            {
                _rootPage.Detail = new NavigationPage(page);
            }
            else
            {
                _rootPage.Detail.Navigation.PushAsync(page);
            }
        }

        public void ShowDialog(string title, string body, string button)
        {
            _rootPage.DisplayAlert(title, body, button);
        }

        public async void ShowDialog(string title, string body, string okButton, string cancelButton, Action okAction)
        {
            if (await _rootPage.DisplayAlert(title, body, okButton, cancelButton))
            {
                okAction?.Invoke();
            }
        }
    }
}
