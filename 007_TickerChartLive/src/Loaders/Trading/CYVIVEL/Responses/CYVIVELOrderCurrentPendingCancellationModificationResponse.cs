/*
 * Carries the state of an order's pending cancellation or modification request as deserialized by
 * Newtonsoft.Json. Requested price and quantity values come in old and new pairs, all nullable,
 * next to the executed quantity, the account codes, a nested order object under "rifOrd" and a
 * date object under "cancDate". No logic runs here; each property stores what its matching JSON
 * key held.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderCurrentPendingCancellationModificationResponse
    {
		#region Field members

		/// <summary>
		/// Nullable price and quantity fields stay null when the JSON omits them or sends null, so
		/// a caller can tell an absent value from 0.
		/// </summary>
		private double? newLimitPriceRequested;
		private int status;
		private double? originalLimitPriceRequested;
		private int? newOrderQuantityRequested;
		private string securityAccountBranchCode;
		/// <summary>
		/// Nested objects are deserialized by their own response classes and stay null when their
		/// key is missing.
		/// </summary>
		private CYVIVELOrderRifOrderResponse rifOrd;
		private int? originalOrderQuantity;
		private string securityAccountCode;
		private int orderType;
		private string securitySubAccountCode;
		private int executedQuantity;
		private string externalCode;
		private CYVIVELDateTimeResponse date;
		private int activateSuspendRequest;
		private string message;

		#endregion

		#region Properties

		[JsonProperty("newPriceReq")]
		public double? NewLimitPriceRequested
		{
			get
			{
				return newLimitPriceRequested;
			}
			set
			{
				newLimitPriceRequested = value;
			}
		}

		[JsonProperty("status")]
		public int Status
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
		}

		[JsonProperty("oldPriceReq")]
		public double? OriginalLimitPriceRequested
		{
			get
			{
				return originalLimitPriceRequested;
			}
			set
			{
				originalLimitPriceRequested = value;
			}
		}

		[JsonProperty("newQtyReq")]
		public int? NewOrderQuantityRequested
		{
			get
			{
				return newOrderQuantityRequested;
			}
			set
			{
				newOrderQuantityRequested = value;
			}
		}

		[JsonProperty("saBranchCode")]
		public string SecurityAccountBranchCode
		{
			get
			{
				return securityAccountBranchCode;
			}
			set
			{
				securityAccountBranchCode = value;
			}
		}

		[JsonProperty("rifOrd")]
		public CYVIVELOrderRifOrderResponse RifOrd
		{
			get
			{
				return rifOrd;
			}
			set
			{
				rifOrd = value;
			}
		}

		/// <summary>
		/// The JSON key "oldQtyReq" binds to OriginalOrderQuantity. Renaming the property keeps the
		/// binding, but editing the key string breaks it.
		/// </summary>
		[JsonProperty("oldQtyReq")]
		public int? OriginalOrderQuantity
		{
			get
			{
				return originalOrderQuantity;
			}
			set
			{
				originalOrderQuantity = value;
			}
		}

		[JsonProperty("saCode")]
		public string SecurityAccountCode
		{
			get
			{
				return securityAccountCode;
			}
			set
			{
				securityAccountCode = value;
			}
		}

		[JsonProperty("orderType")]
		public int OrderType
		{
			get
			{
				return orderType;
			}
			set
			{
				orderType = value;
			}
		}

		[JsonProperty("ssaCode")]
		public string SecuritySubAccountCode
		{
			get
			{
				return securitySubAccountCode;
			}
			set
			{
				securitySubAccountCode = value;
			}
		}

		[JsonProperty("execQty")]
		public int ExecutedQuantity
		{
			get
			{
				return executedQuantity;
			}
			set
			{
				executedQuantity = value;
			}
		}

		[JsonProperty("externalCode")]
		public string ExternalCode
		{
			get
			{
				return externalCode;
			}
			set
			{
				externalCode = value;
			}
		}

		/// <summary>
		/// The key is "cancDate" although the property is just Date.
		/// </summary>
		[JsonProperty("cancDate")]
		public CYVIVELDateTimeResponse Date
		{
			get
			{
				return date;
			}
			set
			{
				date = value;
			}
		}

		/// <summary>
		/// Bound to "orderVisibility"; the int is stored unchanged, with no mapping to an enum
		/// here.
		/// </summary>
		[JsonProperty("orderVisibility")]
		public int ActivateSuspendRequest
		{
			get
			{
				return activateSuspendRequest;
			}
			set
			{
				activateSuspendRequest = value;
			}
		}

		[JsonProperty("message")]
		public string Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
			}
		}

		#endregion
	}
}
