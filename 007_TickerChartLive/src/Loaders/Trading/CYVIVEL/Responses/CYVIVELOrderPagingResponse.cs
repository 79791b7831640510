/*
 * Mirrors the paging block of an order list reply, mapping the "in_" and "out_" prefixed JSON keys
 * onto plain int and bool properties for Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
	public class CYVIVELOrderPagingResponse
	{
		#region Field members

		private int inTotalRows;
		private int inCurrentPage;
		private int outTotalNumberOfPages;
		private int itemsPerPage;
		private bool usePaging;

		#endregion

		#region Property members

		[JsonProperty("in_totalrows")]
		public int InTotalRows
		{
			get 
			{
				return inTotalRows;
			}
			set 
			{ 
				inTotalRows = value;
			}
		}

		[JsonProperty("in_page")]
		public int InCurrentPage
		{
			get 
			{
				return inCurrentPage;
			}
			set 
			{
				inCurrentPage = value;
			}
		}

		/// <summary>
		/// The total page count comes straight from the key "out_totpagenum"; nothing here derives
		/// it from InTotalRows and ItemsPerPage.
		/// </summary>
		[JsonProperty("out_totpagenum")]
		public int OutTotalNumberOfPages
		{
			get 
			{
				return outTotalNumberOfPages;
			}
			set 
			{
				outTotalNumberOfPages = value;
			}
		}

		[JsonProperty("in_pagerows")]
		public int ItemsPerPage
		{
			get 
			{
				return itemsPerPage;
			}
			set 
			{ 
				itemsPerPage = value;
			}
		}

		/// <summary>
		/// An absent key leaves UsePaging false.
		/// </summary>
		[JsonProperty("use_paging")]
		public bool UsePaging
		{
			get 
			{
				return usePaging;
			}
			set 
			{
				usePaging = value;
			}
		}

		#endregion
	}
}
