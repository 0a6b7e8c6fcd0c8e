namespace ObsaVik.Dimensions.Objects
{
    /// <summary>
    /// This class is used to get view models for passing into to a view for binding.
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Get the funPackList for view binding.
        /// </summary>
        public ViewModels.PackListViewModels.FunPackListViewModel FunPackList
        {
            get
            {
                // Every getter resolves through ServiceLocator.Current, while registration goes to
                // SimpleIoc.Default. This works only while that service locator hands back
                // SimpleIoc.Default, so both sides must stay on the same container.
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.PackListViewModels.FunPackListViewModel>();
            }
        }

        /// <summary>
        /// Get the levelPackList for view binding.
        /// </summary>
        public ViewModels.PackListViewModels.LevelPackListViewModel LevelPackList
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.PackListViewModels.LevelPackListViewModel>();
            }
        }

        /// <summary>
        /// Get the polyBagList for view binding.
        /// </summary>
        public ViewModels.PackListViewModels.PolyBagListViewModel PolyBagList
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.PackListViewModels.PolyBagListViewModel>();
            }
        }

        /// <summary>
        /// Get the storyPackList for view binding.
        /// </summary>
        public ViewModels.PackListViewModels.StoryPackListViewModel StoryPackList
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.PackListViewModels.StoryPackListViewModel>();
            }
        }

        /// <summary>
        /// Get the TeamPackList for view binding.
        /// </summary>
        public ViewModels.PackListViewModels.TeamPackListViewModel TeamPackList
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.PackListViewModels.TeamPackListViewModel>();
            }
        }

        /// <summary>
        /// Get the ownedPackList for view binding.
        /// </summary>
        public ViewModels.PackListViewModels.OwnedPackListViewModel OwnedPackList
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.PackListViewModels.OwnedPackListViewModel>();
            }
        }

        /// <summary>
        /// Get the WantedPackListViewModel for view binding.
        /// </summary>
        public ViewModels.PackListViewModels.WantedPackListViewModel WantedPackList
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.PackListViewModels.WantedPackListViewModel>();
            }
        }

        /// <summary>
        /// Get the AbilityListViewModel for view binding.
        /// </summary>
        public ViewModels.AbilityListViewModel AbilityList
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.AbilityListViewModel>();
            }
        }

        /// <summary>
        /// Get the AbilityDetailViewModel for view binding.
        /// </summary>
        public ViewModels.AbilityDetailViewModel AbilityDetail
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.AbilityDetailViewModel>();
            }
        }

        /// <summary>
        /// Get the LevelListViewModel for view binding.
        /// </summary>
        public ViewModels.LevelListViewModel LevelList
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.LevelListViewModel>();
            }
        }

        /// <summary>
        /// Get the LevelDetailViewModel for view binding.
        /// </summary>
        public ViewModels.LevelDetailViewModel LevelDetail
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.LevelDetailViewModel>();
            }
        }

        /// <summary>
        /// Get the PackTabbedViewModel for view binding.
        /// </summary>
        public ViewModels.PackTabbedViewModel PacksTabbed
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.PackTabbedViewModel>();
            }
        }

        /// <summary>
        /// Get the PackDetailViewModel for view binding.
        /// </summary>
        public ViewModels.PackDetailViewModel PackDetail
        {
            get
            {
                // GetInstance without a key returns one cached instance per type, so every page
                // bound to PackDetail shares the same view model and sees whatever state the
                // previous page left on it. The same holds for the other detail view models.
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.PackDetailViewModel>();
            }
        }

        /// <summary>
        /// Get the RedBrickListViewModel for view binding.
        /// </summary>
        public ViewModels.RedBrickListViewModel RedBrickList
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.RedBrickListViewModel>();
            }
        }

        /// <summary>
        /// Get the RedBrickDetailViewModel for view binding.
        /// </summary>
        public ViewModels.RedBrickDetailViewModel RedBrickDetail
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.RedBrickDetailViewModel>();
            }
        }

        /// <summary>
        /// Get the AdventureWorldListViewModel for view binding.
        /// </summary>
        public ViewModels.AdventureWorldListViewModel AdventureWorldList
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.AdventureWorldListViewModel>();
            }
        }

        /// <summary>
        /// Get the AdventureWorldDetailViewModel for view binding.
        /// </summary>
        public ViewModels.AdventureWorldDetailViewModel AdventureWorldDetail
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.AdventureWorldDetailViewModel>();
            }
        }

        /// <summary>
        /// Get the PieceDetailViewModel for view binding.
        /// </summary>
        public ViewModels.PieceDetailViewModel PieceDetail
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.PieceDetailViewModel>();
            }
        }

        /// <summary>
        /// Get the PieceTabbedViewModel for view binding.
        /// </summary>
        public ViewModels.PieceTabbedViewModel PieceTabbed
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.PieceTabbedViewModel>();
            }
        }

        /// <summary>
        /// Get the FigurePieceListViewModel for view binding.
        /// </summary>
        public ViewModels.PieceListViewModels.FigurePieceListViewModel FigurePieceList
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.PieceListViewModels.FigurePieceListViewModel>();
            }
        }

        /// <summary>
        /// Get the VehiclePieceListViewModel for view binding.
        /// </summary>
        public ViewModels.PieceListViewModels.VehiclePieceListViewModel VehiclePieceList
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.PieceListViewModels.VehiclePieceListViewModel>();
            }
        }

        /// <summary>
        /// Get the GadgetPieceListViewModel for view binding.
        /// </summary>
        public ViewModels.PieceListViewModels.GadgetPieceListViewModel GadgetPieceList
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.PieceListViewModels.GadgetPieceListViewModel>();
            }
        }

        /// <summary>
        /// Get the MenuViewModel for view binding.
        /// </summary>
        public ViewModels.MenuViewModel Menu
        {
            get
            {
                return CommonServiceLocator.ServiceLocator.Current.GetInstance<ViewModels.MenuViewModel>();
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ViewModelLocator()
        {
            // Registration happens in the constructor, so a locator must exist before any view
            // binds to these properties. Each additional locator repeats the registrations on the
            // shared SimpleIoc.Default rather than on a container of its own.
            RegisterViewModels();
        }

        /// <summary>
        /// Registers all view models for use.
        /// </summary>
        private void RegisterViewModels()
        {
            // Register without arguments defers construction: a view model is built on its first
            // GetInstance call, not here. List order therefore does not matter, and a failing view
            // model constructor surfaces when a view first binds to it. A property added above
            // needs a matching line in this list, or its getter fails to resolve.
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.PackListViewModels.FunPackListViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.PackListViewModels.LevelPackListViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.PackListViewModels.PolyBagListViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.PackListViewModels.StoryPackListViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.PackListViewModels.TeamPackListViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.PackListViewModels.OwnedPackListViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.PackListViewModels.WantedPackListViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.AbilityListViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.AbilityDetailViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.LevelListViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.LevelDetailViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.RedBrickListViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.RedBrickDetailViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.PackTabbedViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.PackDetailViewModel>();
            // Detail is registered before list here, the reverse of the getters; nothing is
            // created until requested, so the order has no effect.
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.AdventureWorldDetailViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.AdventureWorldListViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.PieceDetailViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.PieceTabbedViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.PieceListViewModels.FigurePieceListViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.PieceListViewModels.VehiclePieceListViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.PieceListViewModels.GadgetPieceListViewModel>();
            GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Register<ViewModels.MenuViewModel>();
        }
    }
}
