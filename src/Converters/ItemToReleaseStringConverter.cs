using System;
using System.Globalization;
using Xamarin.Forms;
using ObsaVik.Dimensions.Data.Extended;

namespace ObsaVik.Dimensions.Converters
{
	/// <summary>
	/// The pack's release line, e.g. "Release: 27/09/2015"; null when the pack has no release.
	/// </summary>
	public class ItemToReleaseStringConverter : IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			var pack = value as PackEx;
			if (string.IsNullOrEmpty (pack?.release_string)) {
				return null;
			}
			return string.Format ("Release: {0}", pack.release_string);
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException ();
		}
	}
}
