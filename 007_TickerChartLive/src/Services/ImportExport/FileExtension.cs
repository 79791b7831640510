/*
 * Export file formats: Xml 0, Json 1, Csv 2, Txt 3.
 */
namespace TickerChartLive.Services.ImportExport
{
	public enum FileExtension
	{
		Xml,
		Json,
		Csv,
		Txt
	}
}
