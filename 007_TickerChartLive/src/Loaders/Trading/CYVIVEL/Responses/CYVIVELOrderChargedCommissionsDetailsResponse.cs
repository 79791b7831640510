/*
 * Holds the commission breakdown of an order as Newtonsoft.Json reads it: each property binds to
 * the JSON key named in its attribute, and the class only stores values, with no computation or
 * checks between them.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
	public class CYVIVELOrderChargedCommissionsDetailsResponse
	{
		#region Field members

		private double total;
		/// <summary>
		/// Min, Max and RiskCommForRenewal are nullable, so a JSON null or an absent key leaves
		/// them null. The other amounts stay 0 when their key is absent, and a JSON null on them
		/// fails conversion.
		/// </summary>
		private double? min;
		private double comm;
		private double? max;
		private double riskComm;
		private double? riskCommForRenewal;
		private double fees;
		private double fixForTrade;

		#endregion

		#region Property members

		[JsonProperty("total")]
		public double Total
		{
			get
			{
				return total;
			}
			set
			{
				total = value;
			}
		}

		[JsonProperty("min")]
		public double? Min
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

		[JsonProperty("comm")]
		public double Comm
		{
			get
			{
				return comm;
			}
			set
			{
				comm = value;
			}
		}

		[JsonProperty("max")]
		public double? Max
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

		[JsonProperty("riskComm")]
		public double RiskComm
		{
			get
			{
				return riskComm;
			}
			set
			{
				riskComm = value;
			}
		}

		[JsonProperty("riskCommForRenewal")]
		public double? RiskCommForRenewal
		{
			get
			{
				return riskCommForRenewal;
			}
			set
			{
				riskCommForRenewal = value;
			}
		}

		[JsonProperty("fees")]
		public double Fees
		{
			get
			{
				return fees;
			}
			set
			{
				fees = value;
			}
		}

		[JsonProperty("fixForTrade")]
		public double FixForTrade
		{
			get
			{
				return fixForTrade;
			}
			set
			{
				fixForTrade = value;
			}
		}

		#endregion
	}
}
