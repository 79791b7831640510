/*
 * Holds a category's ID, market abbreviation and names in two languages, all settable after
 * construction.
 */
using Newtonsoft.Json;

namespace Common.Market
{
	public class CategoryRowInfo
	{
		private string _id;

		private string _marketAbrv;

		private string _englishName;

		private string _arabicName;

		public string ID
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		public string MarketAbrv
		{
			get
			{
				return _marketAbrv;
			}
			set
			{
				_marketAbrv = value;
			}
		}

		public string EnglishName
		{
			get
			{
				return _englishName;
			}
			set
			{
				_englishName = value;
			}
		}

		public string ArabicName
		{
			get
			{
				return _arabicName;
			}
			set
			{
				_arabicName = value;
			}
		}

		/// <summary>
		/// Picks the name from GlobalFlags.IsArabic on every read, so changing the flag changes the
		/// result without rebuilding the row.
		/// </summary>
		public string Name
		{
			get
			{
				if (!GlobalFlags.IsArabic)
				{
					return EnglishName;
				}
				return ArabicName;
			}
		}

		public CategoryRowInfo(string id, string marketAbrv, string englishName, string arabicName)
		{
			ID = id;
			MarketAbrv = marketAbrv;
			EnglishName = englishName;
			ArabicName = arabicName;
		}
	}
}
