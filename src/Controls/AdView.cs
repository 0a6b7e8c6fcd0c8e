/*
 * A content view with no content or behavior of its own.
 */
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Controls
{
	public class AdView : ContentView
	{
		public AdView ()
		{
		}
	}
}
