/*
 * Stores one price-and-quantity limit entry of a segment: high and low prices, tick size, minimum
 * lot, and minimum and maximum quantity, all as doubles deserialized by Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
	public class CYVIVELOrderToModifyInfoInfoSegmentoPmlrResponse
	{
		#region Fields

		private double hPrice;
		/// <summary>
		/// The quantities and lot are doubles here, while the oeInfo bounds class reads its minimum
		/// lot as an int from "minLot".
		/// </summary>
		private double minimumLot;
		private double maximumQuantity;
		private double minimumQuantity;
		private double lPrice;
		private double tickSize;

		#endregion

		#region Properties

		[JsonProperty("hPrice")]
		public double HPrice
		{
			get
			{ 
				return hPrice;
			}
			set
			{ 
				hPrice = value;
			}
		}

		[JsonProperty("minimumLot")]
		public double MinimumLot
		{
			get
			{ 
				return minimumLot;
			}
			set
			{ 
				minimumLot = value;
			}
		}

		/// <summary>
		/// The JSON keys are "maximumQty" and "minimumQty", not the property names.
		/// </summary>
		[JsonProperty("maximumQty")]
		public double MaximumQuantity
		{
			get 
			{
				return maximumQuantity;
			}
			set
			{
				maximumQuantity = value;
			}
		}

		[JsonProperty("minimumQty")]
		public double MinimumQuantity
		{
			get
			{ 
				return minimumQuantity;
			}
			set
			{
				minimumQuantity = value;
			}
		}

		[JsonProperty("lPrice")]
		public double LPrice
		{
			get
			{ 
				return lPrice;
			}
			set
			{ 
				lPrice = value;
			}
		}

		[JsonProperty("tickSize")]
		public double TickSize
		{
			get
			{
				return tickSize;
			}
			set
			{
				tickSize = value;
			}
		}

		#endregion
	}
}
