using System;
using System.Linq;

namespace ObsaVik.Dimensions.Data.Extended
{
    internal static class SearchText
    {
        /// <summary>
        /// True when any of the fields holds the query, ignoring case.
        /// </summary>
        public static bool Contains(string searchQuery, params string[] fields)
        {
            return fields.Any(x => x != null && x.IndexOf(searchQuery, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
