/*
 * Top-level order-to-modify reply, bundling the segment rules from "infoSegmento", the calendar
 * data and the order itself. Newtonsoft.Json builds each nested object with its own class.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
	public class CYVIVELOrderToModifyInfoResponse
	{
		#region Fields

		private CYVIVELOrderToModifyInfoInfoSegmentoResponse allowedToBaChanged;
		private CYVIVELOrderToModifyInfoCalendarResponse calendar;
		private CYVIVELOrderToModifyInfoOrderResponse order;

		#endregion

		#region Properties

		/// <summary>
		/// Each of the three parts is null when its key is missing from the reply.
		/// </summary>
		[JsonProperty("infoSegmento")]
		public CYVIVELOrderToModifyInfoInfoSegmentoResponse AllowedToBaChanged
		{
			get { return allowedToBaChanged; }
			set { allowedToBaChanged = value; }
		}

		[JsonProperty("calendar")]
		public CYVIVELOrderToModifyInfoCalendarResponse Calendar
		{
			get
			{ 
				return calendar;
			}
			set
			{
				calendar = value;
			}
		}

		[JsonProperty("order")]
		public CYVIVELOrderToModifyInfoOrderResponse Order
		{
			get { return order; }
			set { order = value; }
		}

		#endregion
	}
}
