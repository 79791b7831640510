/*
 * Same names and numbers as AutoCompleteMenu.CompareResult, but a separate type.
 */
namespace FenvoVo.TickerChartTextBox
{
    public enum CompareResult { Hidden, Visible, VisibleAndSelected }

}
