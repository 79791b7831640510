/*
 * Holds the numeric bounds that the segment reports for an order: min and max, their VSD
 * counterparts, and a minimum lot read from "minLot", all filled by Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
	public class CYVIVELOrderToModifyInfoInfoSegmentoOeInfoResponse
	{
		#region Fields

		/// <summary>
		/// These are non-nullable doubles, so an absent key reads as 0, which cannot be told apart
		/// from a real zero bound.
		/// </summary>
		private double min;
		private double maxVSD;
		private double max;
		private double minVSD;
		private int minimumLot;

		#endregion

		#region Properties

		[JsonProperty("min")]
		public double Min
		{
			get 
			{ 
				return min;
			}
			set
			{
				min = value;
			}
		}

		[JsonProperty("maxVSD")]
		public double MaxVSD
		{
			get 
			{ 
				return maxVSD;
			}
			set
			{ 
				maxVSD = value;
			}
		}

		[JsonProperty("max")]
		public double Max
		{
			get 
			{ 
				return max;
			}
			set
			{ 
				max = value;
			}
		}

		[JsonProperty("minVSD")]
		public double MinVSD
		{
			get
			{ 
				return minVSD;
			}
			set
			{
				minVSD = value;
			}
		}

		[JsonProperty("minLot")]
		public int MinimumLot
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

		#endregion
	}
}
