using GalaSoft.MvvmLight;

namespace ObsaVik.Dimensions.Objects
{
    /// <summary>
    /// The sort orders a list offers and the one chosen; a new choice notifies the list.
    /// </summary>
    public class SortOption : ObservableObject
    {
        private SortBy _selectedOption;

        public SortOption(SortBy[] options, SortBy selected)
        {
            Options = options;
            _selectedOption = selected;
        }

        public SortBy[] Options { get; private set; }

        public SortBy SelectedOption
        {
            get { return _selectedOption; }
            set { Set(ref _selectedOption, value); }
        }
    }
}
