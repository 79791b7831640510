/*
 * Holds one bid or ask level of market depth: its ID, its level type, and three value fields named
 * NUMBER, PRICE and VOLUME. The fields are created empty in the constructor, so each formats as
 * TextUtils.EMPTY_TEXT until SetValue is called on it. The field objects are not replaced after
 * construction; callers update them in place.
 */
namespace Common.MarketDepth
{
	public class BidAskFieldsInfo
	{
		private string _levelId;

		private MarketDepthLevelType _levelType;

		private MarketDepthIntegerFieldInfo _number;

		private MarketDepthDoubleFieldInfo _price;

		private MarketDepthIntegerFieldInfo _volume;

		public string LevelId
		{
			get
			{
				return _levelId;
			}
			private set
			{
				_levelId = value;
			}
		}

		public MarketDepthLevelType LevelType
		{
			get
			{
				return _levelType;
			}
			private set
			{
				_levelType = value;
			}
		}

		public MarketDepthIntegerFieldInfo Number
		{
			get
			{
				return _number;
			}
			private set
			{
				_number = value;
			}
		}

		public MarketDepthDoubleFieldInfo Price
		{
			get
			{
				return _price;
			}
			private set
			{
				_price = value;
			}
		}

		public MarketDepthIntegerFieldInfo Volume
		{
			get
			{
				return _volume;
			}
			private set
			{
				_volume = value;
			}
		}

		public BidAskFieldsInfo(string levelId, MarketDepthLevelType levelType)
		{
			LevelId = levelId;
			LevelType = levelType;
			Number = new MarketDepthIntegerFieldInfo("NUMBER");
			Price = new MarketDepthDoubleFieldInfo("PRICE");
			Volume = new MarketDepthIntegerFieldInfo("VOLUME");
		}
	}
}
