/*
 * A list of FunctionInfo that can be searched by function name: the indexer and Contains ignore
 * case, while IndexOf compares with the current culture and does respect case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
	[Serializable]
	public class FunctionsList : List<FunctionInfo>
	{
		/// <summary>
		/// Returns null when no function has that name.
		/// </summary>
		public FunctionInfo this[string name]
		{
			get
			{
				return this.Find((FunctionInfo f) => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
			}
		}

		public bool Contains(string name)
		{
			return this.Find((FunctionInfo f) => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)) != null;
		}

		/// <summary>
		/// Returns the zero-based position of the first match, or -1. For a list holding "RSI" then
		/// "MACD", IndexOf("MACD") is 1, but IndexOf("macd") is -1 even though Contains("macd") is
		/// true.
		/// </summary>
		public int IndexOf(string name)
		{
			bool found = false;
			int index = -1;
			checked
			{
				using (IEnumerator<FunctionInfo> enumerator = GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						FunctionInfo function = enumerator.Current;
						index++;
						if (function.Name.Equals(name, StringComparison.CurrentCulture))
						{
							found = true;
							break;
						}
					}
				}
				return found ? index : (-1);
			}
		}
	}
}
