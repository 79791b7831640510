namespace TickerChartLive.Views.Dailogs.TechnicalStrategy
{
    public static class LanguageResourcesEnums
    {
        /// <summary>
        /// The numbers of the add indicator dialog's texts, in the order the dialog sets them.
        /// </summary>
        public enum ID
        {
            LID_INDICATOR,
            LID_SERIES,
            LID_TOP,
            LID_SOURCE,
            LID_EDIT,
            LID_CANDLE_VALUE,
            LID_DELAY_FOR,
            LID_RANGE,
            LID_OK,
            LID_CANCEL,
            LID_OPENING,
            LID_CLOSING,
            LID_HIGH,
            LID_LOW_CLOSE_N_PRICE,
            LID_CUSTOM,
            LID_TIME_NOTE
        }
    }
}
