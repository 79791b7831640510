/*
 * Parser error kinds, numbered implicitly 0 to 8, from no columns found to an invalid company id.
 */
namespace TickerChartLive.Services.FreeColumns
{
	public enum FreeColumnsParserErrorType
	{
		NoFreeColumnsFound,
		NoFreeColumnsValuseFound,
		CompanyNotFound,
		CompanyAlreadyBeenAdded,
		InvalidColumnValue,
		InvalidColumnName,
		EmptyColumnValue,
		UnparseableNumber,
		InvaildCompanyID
	}
}
