namespace TickerChartLive.Services.TextTranslation
{
    public partial class TcTextTranslation
    {
        /// <summary>
        /// Empty constructor; any setup lives in the other parts of this partial class.
        /// </summary>
        public TcTextTranslation()
        {
        }
    }
}
