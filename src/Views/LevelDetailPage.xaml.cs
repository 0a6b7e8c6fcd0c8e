/*
 * Shows one level's details by binding the page to a shared level-detail view model loaded with
 * the given item, and routes saving to that same view model.
 */
using ObsaVik.Dimensions.Controls;
using ObsaVik.Dimensions.Data.Extended;
using ObsaVik.Dimensions.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObsaVik.Dimensions.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LevelDetailPage : BaseContentPage
	{
	    public override StackLayout AdLayout => AdContent;

	    public LevelDetailPage ()
		{
            InitializeComponent ();
		}

        /// <summary>
        /// Chains to the parameterless constructor so the XAML is loaded before the binding context
        /// is assigned.
        /// </summary>
        public LevelDetailPage(LevelEx item) : this()
        {
            BindingContext = App.Instance.ViewModels.LevelDetail.Set(item);
        }

        protected override void Save()
        {
            App.Instance.ViewModels.LevelDetail.Save();
        }

    }
}
