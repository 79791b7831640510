using System;
using System.Collections.Generic;

namespace TickerChartInd.FormulaCreator
{
    /// <summary>
    /// regular C# List<String> is overriden to be case insensitive
    /// </summary>
    public class CaseInsensitiveList : List<String>
    {
        /// <summary>
        /// Hides List.Contains, so the matching ignores case only when called through a
        /// CaseInsensitiveList reference.
        /// </summary>
        public new bool Contains(String value)
        {
            return Contains(value, StringComparison.OrdinalIgnoreCase);
        }

        public bool Contains(String value, StringComparison options)
        {
            foreach (String item in this)
            {
                if (String.Equals(value, item, options))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// this method is needed to get the list's version value because StringComparison.OrdinalIgnoreCase in Contains
        /// does case insensitive comparison and this is not the same Case Sensitive comparison as the regular
        /// 'String.Equals' function 
        /// </summary>
        public String GetListVersionValue(String item)
        {
            // Gives the stored spelling of the first entry that matches while ignoring case, or
            // null if there is none. Example: "close" gives back "Close".
            foreach (String value in this)
            {
                if (string.Equals(item, value, StringComparison.OrdinalIgnoreCase))
                {
                    return value;
                }
            }
            return null;
        }
    }
}
