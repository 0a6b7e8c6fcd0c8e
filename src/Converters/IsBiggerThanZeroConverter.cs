/*
 * Turns an int into true when it is greater than zero. A null value gives false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Converters
{
	public class IsBiggerThanZeroConverter : IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) {
				return false;
			}
			var num =  (int)value;
			return num > 0;
		}

		/// <summary>
		/// Returns the negation of the incoming boolean, and false for null.
		/// </summary>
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
