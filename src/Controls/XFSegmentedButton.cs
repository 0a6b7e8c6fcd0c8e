/*
 * A view that holds segmented-button settings: three plain strings and a two-way bindable selected
 * index that starts at 0. It declares no layout or drawing of its own.
 */
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Controls
{
    public class XFSegmentedButton : View
    {
        public static BindableProperty SelectedOptionProperty = BindableProperty.Create("SelectedOption", typeof(int), typeof(XFSegmentedButton), 0, BindingMode.TwoWay, null, HandleSelectedOptionProperty);

        private static void HandleSelectedOptionProperty(BindableObject bindable, object oldValue, object newValue)
        {
            ((XFSegmentedButton)bindable).SelectedOption = (int)newValue;
        }

        /// <summary>
        /// These are plain CLR properties, so unlike SelectedOption they cannot be data-bound.
        /// </summary>
        public string Options { get; set; }
        public string OptionColors { get; set; }
        public string OptionValues { get; set; }

        public int SelectedOption
        {
            get { return (int)GetValue(SelectedOptionProperty); }
            set { SetValue(SelectedOptionProperty, value); }
        }
    }
}
