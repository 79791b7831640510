/*
 * A list of function categories with lookup by name, matching either the English or the Arabic
 * name and ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
	public class FunctionCategoriesList : List<FunctionCategory>
	{
		public FunctionCategory this[string name]
		{
			get
			{
			    // Returns the first matching category, or null when none matches, because Find
			    // returns the default value.
			    return this.Find((FunctionCategory f) => string.Equals(f.EnName, name, StringComparison.OrdinalIgnoreCase) || string.Equals(f.ArName, name, StringComparison.OrdinalIgnoreCase));
            }
		}

		public bool Contains(string name)
		{
            return this.Find((FunctionCategory f) => string.Equals(f.EnName, name, StringComparison.OrdinalIgnoreCase) || string.Equals(f.ArName, name, StringComparison.OrdinalIgnoreCase)) != null;
		}
	}
}
