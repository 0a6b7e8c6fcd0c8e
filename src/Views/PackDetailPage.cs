/*
 * Shows one pack's details: the page binds to what the shared PackDetail view model's Set returns
 * for the item, and it forwards saving to that same view model.
 */
using ObsaVik.Dimensions.Data.Extended;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObsaVik.Dimensions.Views
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class PackDetailPage : Base.BaseContentPage
	{
		public override StackLayout AdLayout {
			// Returns the XAML-declared AdContent layout, which InitializeComponent creates in the
			// constructor.
			get { return AdContent; }
		}

		public PackDetailPage (PackEx item)
		{
			InitializeComponent ();

			// Set runs after InitializeComponent so that the bindings apply to the loaded
			// controls.
			BindingContext = App.Instance.ViewModels.PackDetail.Set (item);
		}

		protected override void Save ()
		{
			App.Instance.ViewModels.PackDetail.Save ();
		}
	}
}
