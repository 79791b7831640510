using System.Collections.Generic;
using Common.Market;

namespace Common.MarketDepth
{
	/// <summary>
	/// The order book of one company: its bid and ask levels by level id, and the totals over them.
	/// </summary>
	public class MarketDepthInfo
	{
		private readonly Dictionary<string, BidAskFieldsInfo> _levels = new Dictionary<string, BidAskFieldsInfo>();

		private readonly object _syncRoot = new object();

		public CompanyRowInfo Company { get; set; }

		public MarketDepthSummaryInfo Summary { get; private set; }

		public MarketDepthInfo()
		{
			Summary = new MarketDepthSummaryInfo();
		}

		private static string LevelKey(string levelId, MarketDepthLevelType levelType)
		{
			return levelType + ":" + levelId;
		}

		/// <summary>
		/// Returns null when the level has not been added.
		/// </summary>
		public BidAskFieldsInfo GetLevelFields(string levelId, MarketDepthLevelType levelType)
		{
			lock (_syncRoot)
			{
				BidAskFieldsInfo fields;
				_levels.TryGetValue(LevelKey(levelId, levelType), out fields);
				return fields;
			}
		}

		public void AddFields(string levelId, MarketDepthLevelType levelType, BidAskFieldsInfo fields)
		{
			lock (_syncRoot)
			{
				_levels[LevelKey(levelId, levelType)] = fields;
			}
		}

		public List<BidAskFieldsInfo> ToList()
		{
			lock (_syncRoot)
			{
				return new List<BidAskFieldsInfo>(_levels.Values);
			}
		}

		/// <summary>
		/// Sums the number and volume of each side and finds the largest level volume. A value
		/// that is unset or unknown (int.MaxValue) is left out.
		/// </summary>
		public void CalculateSummary()
		{
			int totalBidNumber = 0;
			int totalAskNumber = 0;
			int totalBidVolume = 0;
			int totalAskVolume = 0;
			int maxVolume = 0;
			foreach (BidAskFieldsInfo fields in ToList())
			{
				int number = KnownValue(fields.Number);
				int volume = KnownValue(fields.Volume);
				if (fields.LevelType == MarketDepthLevelType.Bid)
				{
					totalBidNumber += number;
					totalBidVolume += volume;
				}
				else if (fields.LevelType == MarketDepthLevelType.Ask)
				{
					totalAskNumber += number;
					totalAskVolume += volume;
				}
				if (volume > maxVolume)
				{
					maxVolume = volume;
				}
			}
			Summary.TotalBidNumber.SetValue(totalBidNumber);
			Summary.TotalAskNumber.SetValue(totalAskNumber);
			Summary.TotalBidVolume.SetValue(totalBidVolume);
			Summary.TotalAskVolume.SetValue(totalAskVolume);
			Summary.TotalVolume.SetValue(totalBidVolume + totalAskVolume);
			Summary.MaxVolume.SetValue(maxVolume);
		}

		private static int KnownValue(MarketDepthIntegerFieldInfo field)
		{
			return field.HasValue && field.Value != int.MaxValue ? field.Value : 0;
		}
	}

	/// <summary>
	/// The totals of one order book, as MarketDepthInfo.CalculateSummary last set them.
	/// </summary>
	public class MarketDepthSummaryInfo
	{
		public MarketDepthIntegerFieldInfo TotalBidNumber { get; private set; }

		public MarketDepthIntegerFieldInfo TotalAskNumber { get; private set; }

		public MarketDepthIntegerFieldInfo TotalBidVolume { get; private set; }

		public MarketDepthIntegerFieldInfo TotalAskVolume { get; private set; }

		public MarketDepthIntegerFieldInfo TotalVolume { get; private set; }

		public MarketDepthIntegerFieldInfo MaxVolume { get; private set; }

		public MarketDepthSummaryInfo()
		{
			TotalBidNumber = new MarketDepthIntegerFieldInfo("TOTALBIDNUMBER");
			TotalAskNumber = new MarketDepthIntegerFieldInfo("TOTALASKNUMBER");
			TotalBidVolume = new MarketDepthIntegerFieldInfo("TOTALBIDVOLUME");
			TotalAskVolume = new MarketDepthIntegerFieldInfo("TOTALASKVOLUME");
			TotalVolume = new MarketDepthIntegerFieldInfo("TOTALVOLUME");
			MaxVolume = new MarketDepthIntegerFieldInfo("MAXVOLUME");
		}
	}
}
