/*
 * List view that turns a row selection into a call to ItemClickedCommand and then clears the
 * selection at once, so no row stays highlighted. Because the selection is cleared, tapping the
 * same row again fires once more.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Controls
{
	public class ListViewEx : ListView
	{
		public static readonly BindableProperty ItemClickedCommandProperty =
			BindableProperty.Create ("ItemClickedCommand", typeof(ICommand), typeof(ListViewEx), null, BindingMode.Default);

		public ICommand ItemClickedCommand {
			get { return (ICommand)GetValue (ItemClickedCommandProperty); }
			set { SetValue (ItemClickedCommandProperty, value); }
		}

		/// <summary>
		/// RecycleElement reuses cell instances as rows scroll, so each cell must take all of its
		/// state from bindings.
		/// </summary>
		public ListViewEx () : base (ListViewCachingStrategy.RecycleElement)
		{
			this.ItemSelected += OnItemSelected;
			this.ItemTapped += (sender, args) => {
				((ListView)sender).SelectedItem = null;
			};
		}

		void OnItemSelected (object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing SelectedItem below raises ItemSelected again with null. This return ignores
			// that second event.
			if (e.SelectedItem == null) {
				return;
			}
			((ListView)sender).SelectedItem = null;
			if (ItemClickedCommand != null && ItemClickedCommand.CanExecute(e.SelectedItem)) {
				ItemClickedCommand.Execute (e.SelectedItem);
			}
		}
	}
}
