/*
 * Seven languages numbered 0 to 6, with Custom as 0 and the default.
 */
namespace FenvoVo.TickerChartTextBox
{
    public enum Language { Custom, CSharp, VB , HTML, SQL, PHP, JS }

}
