/*
 * Two strategy choices, Strategy1 (0) and Strategy2 (1).
 */
namespace FenvoVo.TickerChartTextBox
{
    public enum FindEndOfFoldingBlockStrategy
    {
        Strategy1,
        Strategy2
    }
}
