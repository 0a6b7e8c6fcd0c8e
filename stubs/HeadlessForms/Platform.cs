// Stand-in for the phone platform (Xamarin.Forms' Android backend cannot run here). It starts
// Forms, shows pages as the platform does (platform enabled, Appearing and Disappearing for the
// main page, the master-detail Detail, navigation pushes and pops and tab changes) and answers
// alerts by printing them and taking the accept button unless a caller says otherwise.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace HeadlessForms
{
    public static class Platform
    {
        private static readonly HashSet<Page> _hooked = new HashSet<Page>();
        private static readonly List<AlertArguments> _alerts = new List<AlertArguments>();
        private static readonly object _subscriber = new object();

        public static PlatformServices Services { get; private set; }

        /// <summary>
        /// Chooses the answer to an alert; by default the accept button.
        /// </summary>
        public static Func<AlertArguments, bool> AnswerAlert { get; set; } = args => true;

        public static IReadOnlyList<AlertArguments> Alerts
        {
            get { lock (_alerts) return _alerts.ToArray(); }
        }

        public static void Init()
        {
            if (Services != null)
                return;

            Services = new PlatformServices();
            Device.PlatformServices = Services;
            // The idiom is fixed to phone here, whereas the Android backend sets tablet or phone
            // from the device's screen width.
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlags(new string[0]);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();

            MessagingCenter.Subscribe<Page, AlertArguments>(_subscriber, Page.AlertSignalName, (page, args) =>
            {
                lock (_alerts) _alerts.Add(args);
                // The answer comes from AnswerAlert, not a person; an alert without an accept
                // button gets false without asking it, as on a device where only cancel can be
                // tapped.
                var answer = args.Accept != null && AnswerAlert(args);
                Console.WriteLine($"[alert] {args.Title}: {args.Message} -> {(answer ? args.Accept : args.Cancel)}");
                args.SetResult(answer);
            });
        }

        /// <summary>
        /// What the platform's activity does with the app: shows its main page and starts it.
        /// </summary>
        public static void LoadApplication(Application application)
        {
            application.PropertyChanging += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    application.MainPage?.SendDisappearing();
            };
            application.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    Show(application.MainPage);
            };
            Show(application.MainPage);
            application.SendStart();
        }

        private static void Show(Page page)
        {
            if (page == null)
                return;
            Enable(page);
            page.SendAppearing();
            if (page is MasterDetailPage masterDetail)
            {
                masterDetail.Master?.SendAppearing();
                masterDetail.Detail?.SendAppearing();
            }
        }

        /// <summary>
        /// True when the page is on screen: the main page, the master or detail of a shown
        /// master-detail page, or the current page of a shown navigation or tabbed page.
        /// </summary>
        private static bool IsShown(Page page)
        {
            var root = Application.Current?.MainPage;
            return root != null && ShownPages(root).Contains(page);
        }

        private static IEnumerable<Page> ShownPages(Page page)
        {
            yield return page;
            IEnumerable<Page> children;
            switch (page)
            {
                case MasterDetailPage masterDetail:
                    children = new[] { masterDetail.Master, masterDetail.Detail };
                    break;
                case NavigationPage navigation:
                    children = new[] { navigation.CurrentPage };
                    break;
                case TabbedPage tabbed:
                    children = new[] { tabbed.CurrentPage };
                    break;
                default:
                    children = new Page[0];
                    break;
            }
            foreach (var child in children.Where(x => x != null))
                foreach (var shown in ShownPages(child))
                    yield return shown;
        }

        private static void Enable(Page page)
        {
            if (page == null)
                return;
            page.IsPlatformEnabled = true;
            if (!_hooked.Add(page))
                return;

            switch (page)
            {
                case MasterDetailPage masterDetail:
                    Enable(masterDetail.Master);
                    Enable(masterDetail.Detail);
                    masterDetail.PropertyChanging += (s, e) =>
                    {
                        if (e.PropertyName == nameof(MasterDetailPage.Detail) && IsShown(masterDetail))
                            masterDetail.Detail?.SendDisappearing();
                    };
                    masterDetail.PropertyChanged += (s, e) =>
                    {
                        if (e.PropertyName != nameof(MasterDetailPage.Detail))
                            return;
                        Enable(masterDetail.Detail);
                        if (IsShown(masterDetail))
                            masterDetail.Detail?.SendAppearing();
                    };
                    break;

                case NavigationPage navigation:
                    foreach (var child in navigation.Navigation.NavigationStack)
                        Enable(child);
                    navigation.Pushed += (s, e) =>
                    {
                        Enable(e.Page);
                        if (!IsShown(navigation))
                            return;
                        var stack = navigation.Navigation.NavigationStack;
                        if (stack.Count > 1)
                            stack[stack.Count - 2].SendDisappearing();
                        e.Page.SendAppearing();
                    };
                    navigation.Popped += (s, e) =>
                    {
                        e.Page.SendDisappearing();
                        if (IsShown(navigation))
                            navigation.CurrentPage?.SendAppearing();
                    };
                    navigation.PoppedToRoot += (s, e) =>
                    {
                        foreach (var popped in ((PoppedToRootEventArgs)e).PoppedPages)
                            popped.SendDisappearing();
                        if (IsShown(navigation))
                            navigation.CurrentPage?.SendAppearing();
                    };
                    break;

                case TabbedPage tabbed:
                    foreach (var child in tabbed.Children)
                        Enable(child);
                    tabbed.PagesChanged += (s, e) =>
                    {
                        foreach (var child in tabbed.Children)
                            Enable(child);
                    };
                    tabbed.PropertyChanging += (s, e) =>
                    {
                        if (e.PropertyName == nameof(TabbedPage.CurrentPage) && IsShown(tabbed))
                            tabbed.CurrentPage?.SendDisappearing();
                    };
                    tabbed.CurrentPageChanged += (s, e) =>
                    {
                        Enable(tabbed.CurrentPage);
                        if (IsShown(tabbed))
                            tabbed.CurrentPage?.SendAppearing();
                    };
                    break;
            }
        }

        /// <summary>
        /// Supplies only the two list item styles; Android's provider also fills the title,
        /// subtitle, body and caption style keys.
        /// </summary>
        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                var resources = new ResourceDictionary();
                resources[Device.Styles.ListItemTextStyleKey] = LabelStyle(NamedSize.Medium);
                resources[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(NamedSize.Small);
                return resources;
            }

            private static Style LabelStyle(NamedSize size)
            {
                var style = new Style(typeof(Label));
                style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(size, typeof(Label)) });
                return style;
            }
        }
    }
}
