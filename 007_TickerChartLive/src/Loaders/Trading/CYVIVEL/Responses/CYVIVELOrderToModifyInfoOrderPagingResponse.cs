/*
 * Describes paging state from JSON: the in_ keys carry total rows, current page and page size, and
 * out_totpagenum the total page count.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses;

public class CYVIVELOrderToModifyInfoOrderPagingResponse
{
    [JsonProperty("in_totalrows")]
    public int InTotalRows { get; set; }

    [JsonProperty("in_page")]
    public int InCurrentPage { get; set; }

    [JsonProperty("out_totpagenum")]
    public int OutTotalNumberOfPages { get; set; }

    [JsonProperty("in_pagerows")]
    public int ItemsPerPage { get; set; }

    [JsonProperty("use_paging")]
    public bool UsePaging { get; set; }
}
