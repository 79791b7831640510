/*
 * Selects the main chart's symbol or another chart's symbol; Current is another name for
 * MainChartSymbol.
 */
namespace TickerChartInd
{
    public enum FinancialFieldSymbolType
    {
        MainChartSymbol,
        OtherChartSymbol,
        Current = MainChartSymbol
    }
}
