/*
 * List cell that pushes its bindable ImageSource into the first Image found inside its View. It
 * finds that Image with a depth-first search of the child containers and caches it once found.
 */
using System;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Controls
{
	public class CustomViewCell : ViewCell
	{
		public static BindableProperty ImageSourceProperty = BindableProperty.Create (
			propertyName: "ImageSource",
			returnType: typeof(ImageSource),
			declaringType: typeof(CustomViewCell),
			defaultValue: null,
			defaultBindingMode: BindingMode.Default,
			validateValue: null,
			propertyChanged: HandleImageSourceProperty);

		static void HandleImageSourceProperty (BindableObject bindable, object oldvalue, object newvalue)
		{
			var customViewCell = bindable as CustomViewCell;
			var source = newvalue as ImageSource;
			// If no Image is found yet, the new source is not applied to any control.
			if (customViewCell?.Image != null) {
				customViewCell.Image.Source = source;
			}
		}

		public ImageSource ImageSource {
			get { return (ImageSource)GetValue (ImageSourceProperty); }
			set { SetValue (ImageSourceProperty, value); }
		}

		private Image _Image;
		private Image Image {
			// Only a found Image is cached. A null result is searched again on the next access,
			// for example once View has been assigned.
			get { return _Image ?? (_Image = this.Find (View as IViewContainer<View>)); }
		}

		public void UpdateImageSource<T> (Func<T, string> onUrl)
		{
		}

		/// <summary>
		/// Depth-first search in child order, so an Image inside an earlier nested container wins
		/// over a direct Image that comes later.
		/// </summary>
		Image Find (IViewContainer<View> v)
		{
			if (v == null) {
				return null;
			}

			foreach (var child in v.Children) {
				if (child is Image) {
					return child as Image;
				} else if (child is IViewContainer<View>) {
					var i = Find (child as IViewContainer<View>);
					if (i != null)
						return i;
				}
			}

			return null;
		}
	}
}
