/*
 * Two-way mapping between the State enum and the integers 0, 1 and 2, so State can bind to
 * index-based controls.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using ObsaVik.Dimensions.Data;

namespace ObsaVik.Dimensions.Converters
{
	public class ConvertStateEnumToNumber : IValueConverter
	{
		public object Convert (object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			// Null and any unlisted State value both give 0, so they read the same as None.
			if (value == null) {
				return 0;
			}
			var s = (State)value;
			switch (s) {
				case State.None:
					return 0;
				case State.Owned:
					return 1;
				case State.Wishlist:
					return 2;
				default:
					return 0;
			}
		}

		public object ConvertBack (object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) {
				return State.None;
			}
			// The unboxing cast throws if the bound value is not a boxed int. Any number other
			// than 1 or 2 maps back to None.
			var state = (int)value;
			switch (state) {
				case 0:
					return State.None;
				case 1:
					return State.Owned;
				case 2:
					return State.Wishlist;
				default:
					return State.None;
			}
		}
	}
}
