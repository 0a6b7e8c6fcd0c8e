using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Converters
{
	/// <summary>
	/// True for a list that holds at least one item; null gives false.
	/// </summary>
	public class ItemCountToBooleanConverter : IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			var list = value as ICollection;
			return list != null && list.Count > 0;
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException ();
		}
	}
}
