/*
 * Gives true for a string that is neither null nor empty. Only one direction is supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Converters
{
	public class IsNonEmptyStringConverter : IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) {
				return false;
			}
			var s = (string)value;
			return !string.IsNullOrEmpty (s);
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Throws, so bindings that use this converter must be one-way.
			throw new NotImplementedException ();
		}
	}
}
