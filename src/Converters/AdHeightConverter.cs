using System;
using System.Globalization;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Converters
{
	/// <summary>
	/// The height of the banner ad for a screen height: 32 on short screens (phones held
	/// sideways), 90 on tablets, else 50.
	/// </summary>
	public class AdHeightConverter : IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (Device.Idiom == TargetIdiom.Tablet) {
				return 90d;
			}
			var screenHeight = value as double?;
			return screenHeight > 0 && screenHeight < 400 ? 32d : 50d;
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException ();
		}
	}
}
