/*
 * Joins a list's items with a separator and adds a singular or plural label. For example, a list
 * of Fly and Swim gives "Required abilities: Fly, Swim".
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using Xamarin.Forms;

namespace ObsaVik.Dimensions.Converters
{
	public class RequiredAbilitiesToStringConverter : IValueConverter
	{
		public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Any value that is not an IList gives null, not the "No required abilities" text.
			var list = value as IList;
			if (list == null) {
				return null;
			}
			// The converter parameter can supply the separator. A null or empty parameter falls
			// back to ", ".
			var separator = parameter as string;
			if (string.IsNullOrEmpty (separator)) {
				separator = ", ";
			}
			var sb = new StringBuilder ();
			foreach (var item in list) {
				if (sb.Length > 0) {
					sb.Append (separator);
				}
				// Calls ToString on each item, so a null item in the list throws.
				sb.Append (item.ToString ());
			}
			if (list.Count > 1) {
				return string.Format ("Required abilities: {0}", sb.ToString ());
			} else if (list.Count == 1) {
				return string.Format ("Required ability: {0}", sb.ToString ());
			} else {
				return "No required abilities";
			}
		}

		public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException ();
		}
	}
}
