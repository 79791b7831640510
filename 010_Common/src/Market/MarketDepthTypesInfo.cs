/*
 * Holds the price-type and order-type strings for market depth, read-only after construction; the
 * JsonProperty attributes keep the serialized names PriceType and OrderType fixed.
 */
using Newtonsoft.Json;

namespace Common.Market
{
	public class MarketDepthTypesInfo
	{
		private string _priceType;

		private string _orderType;

		[JsonProperty("PriceType")]
		public string PriceType
		{
			get
			{
				return _priceType;
			}
			private set
			{
				_priceType = value;
			}
		}

		[JsonProperty("OrderType")]
		public string OrderType
		{
			get
			{
				return _orderType;
			}
			private set
			{
				_orderType = value;
			}
		}

		public MarketDepthTypesInfo(string marketDepthByPriceType, string marketDepthByOrderType)
		{
			PriceType = marketDepthByPriceType;
			OrderType = marketDepthByOrderType;
		}
	}
}
