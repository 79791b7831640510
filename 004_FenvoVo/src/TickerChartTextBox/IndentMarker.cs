/*
 * Three markers numbered 0 to 2, with None as the default.
 */
namespace FenvoVo.TickerChartTextBox
{
    public enum IndentMarker { None, Increased, Decreased }

}
