/*
 * Holds a single public field for a response's message description.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL
{
    public class CYVIVELInvalidResponse
    {
        public string MessageDescription;
    }

}
