/*
 * Converts between RedBrickState and an int index, both ways. Null and any unlisted value fall
 * back to 0 or to None, so an unknown value shows as the first entry.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using ObsaVik.Dimensions.Data;

namespace ObsaVik.Dimensions.Converters
{
	/// <summary>
	/// Maps RedBrickState to a picker-style index: None 0, Found 1, Bought 2; ConvertBack reverses
	/// the same table.
	/// </summary>
	public class ConvertRedBrickStateEnumToNumber : IValueConverter
	{
		public object Convert (object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) {
				return 0;
			}
			switch ((RedBrickState)value) {
				case RedBrickState.Found:
					return 1;
				case RedBrickState.Bought:
					return 2;
				default:
					return 0;
			}
		}

		public object ConvertBack (object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null) {
				return RedBrickState.None;
			}
			// This is an unboxing cast, so a value that is not a boxed int throws
			// InvalidCastException.
			switch ((int)value) {
				case 1:
					return RedBrickState.Found;
				case 2:
					return RedBrickState.Bought;
				default:
					return RedBrickState.None;
			}
		}
	}
}
