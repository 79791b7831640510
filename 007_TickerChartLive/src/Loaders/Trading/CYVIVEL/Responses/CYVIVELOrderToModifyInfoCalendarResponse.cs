/*
 * Holds the calendar data attached to an order-to-modify reply: three description strings, an
 * array of per-day entries, a last day kept as a string, an integer limit and an id, all filled by
 * Newtonsoft.Json from the attributed keys.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
	public class CYVIVELOrderToModifyInfoCalendarResponse
	{
		#region Fields

		private string description1;
		private string description2;
		private string description3;
		/// <summary>
		/// Null when "seqOfDay" is absent, while a JSON empty array yields a zero-length array
		/// instead.
		/// </summary>
		private CYVIVELOrderToModifyInfoCalendarSeqOfDayResponse[] seqOfDay;
		/// <summary>
		/// Kept as a string; no date parsing happens in this class.
		/// </summary>
		private string lastDay;
		private int maxGGScadenza;
		private string id;

		#endregion

		#region Properties

		[JsonProperty("description_1")]
		public string Description1
		{
			get { return description1; }
			set { description1 = value; }
		}

		[JsonProperty("description_2")]
		public string Description2
		{
			get { return description2; }
			set { description2 = value; }
		}

		[JsonProperty("description_3")]
		public string Description3
		{
			get { return description3; }
			set { description3 = value; }
		}

		[JsonProperty("seqOfDay")]
		public CYVIVELOrderToModifyInfoCalendarSeqOfDayResponse[] SeqOfDay
		{
			get { return seqOfDay; }
			set { seqOfDay = value; }
		}

		[JsonProperty("lastDay")]
		public string LastDay
		{
			get { return lastDay; }
			set { lastDay = value; }
		}

		[JsonProperty("maxGGScadenza")]
		public int MaxGGScadenza
		{
			get { return maxGGScadenza; }
			set { maxGGScadenza = value; }
		}

		[JsonProperty("id")]
		public string Id
		{
			get { return id; }
			set { id = value; }
		}

		#endregion
	}
}
