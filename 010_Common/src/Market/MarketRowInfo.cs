/*
 * Describes one market: its abbreviation, names in two languages, data feed, trading sessions and
 * flat-file download details. Name and ShortName pick a language from GlobalFlags.IsArabic on
 * every read, and HasRealTimeData is derived from the data feed. The constructor, also used by
 * Json.NET, builds the flat-file details from the market ID, so FlatFilesDetails is always
 * present. LastTradingDate is the only property with a public setter and is kept out of JSON.
 */
using Newtonsoft.Json;

namespace Common.Market
{
	public class MarketRowInfo
	{
		private string _abrv;

		private string _englishName;

		private string _arabicName;

		private string _shortEnglishName;

		private string _shortArabicName;

		private string _marketId;

		private MarketDataFeedInfo _marketDataFeed;

		private TradingSessionInfo _tradingSessions;

		private MarketFlatFilesDetails _flatFilesDetails;

		private int _lastTradingDate;

		public string Abrv
		{
			get
			{
				return _abrv;
			}
			private set
			{
				_abrv = value;
			}
		}

		public string EnglishName
		{
			get
			{
				return _englishName;
			}
			private set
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
			private set
			{
				_arabicName = value;
			}
		}

		[JsonIgnore]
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

		public string ShortEnglishName
		{
			get
			{
				return _shortEnglishName;
			}
			private set
			{
				_shortEnglishName = value;
			}
		}

		public string ShortArabicName
		{
			get
			{
				return _shortArabicName;
			}
			private set
			{
				_shortArabicName = value;
			}
		}

		[JsonIgnore]
		public string ShortName
		{
			get
			{
				if (!GlobalFlags.IsArabic)
				{
					return ShortEnglishName;
				}
				return ShortArabicName;
			}
		}

		public string MarketID
		{
			get
			{
				return _marketId;
			}
			private set
			{
				_marketId = value;
			}
		}

		[JsonProperty("MarketDataFeed")]
		public MarketDataFeedInfo MarketDataFeed
		{
			get
			{
				return _marketDataFeed;
			}
			private set
			{
				_marketDataFeed = value;
			}
		}

		/// <summary>
		/// Needs MarketDataFeed to be non-null; it is true only for MarketStreamerType.RealTime.
		/// </summary>
		[JsonIgnore]
		public bool HasRealTimeData => MarketDataFeed.StreamerType == MarketStreamerType.RealTime;

		[JsonProperty("TradingSessions")]
		public TradingSessionInfo TradingSessions
		{
			get
			{
				return _tradingSessions;
			}
			private set
			{
				_tradingSessions = value;
			}
		}

		[JsonProperty("FlatFilesDetails")]
		public MarketFlatFilesDetails FlatFilesDetails
		{
			get
			{
				return _flatFilesDetails;
			}
			private set
			{
				_flatFilesDetails = value;
			}
		}

		/// <summary>
		/// Excluded from JSON, so after a market is deserialized it holds 0 until a caller sets it.
		/// </summary>
		[JsonIgnore]
		public int LastTradingDate
		{
			get
			{
				return _lastTradingDate;
			}
			set
			{
				_lastTradingDate = value;
			}
		}

		[JsonConstructor]
		public MarketRowInfo(string marketID, string abrv, string arabicName, string englishName, string shortEnglishName, string shortArabicName, MarketDataFeedInfo marketDateFeedInfo, TradingSessionInfo tradingSessionInfo)
		{
			MarketID = marketID;
			Abrv = abrv;
			ArabicName = arabicName;
			EnglishName = englishName;
			ShortEnglishName = shortEnglishName;
			ShortArabicName = shortArabicName;
			MarketDataFeed = marketDateFeedInfo;
			TradingSessions = tradingSessionInfo;
			// Each market gets its own details object keyed by its ID, which fixes the download
			// path; Url and Size still have to be filled in later.
			FlatFilesDetails = new MarketFlatFilesDetails(marketID);
		}
	}
}
