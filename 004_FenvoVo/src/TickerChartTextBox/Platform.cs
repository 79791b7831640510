/*
 * Three values numbered 0 to 2, so default(Platform) is X86, not Unknown.
 */
namespace FenvoVo.TickerChartTextBox
{
    public enum Platform
    {
        X86,
        X64,
        Unknown
    }

}
