/*
 * Negates a boolean in both directions, so two-way bindings round-trip. A null value gives false
 * either way.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Converters
{
	public class ReverseBooleanConverter : IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) {
				return false;
			}
			var result = (bool)value;
			return !result;
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) {
				return false;
			}
			var result = (bool)value;
			return !result;
		}
	}
}
