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

        /// <summary>
        /// The table is the one that FormTextResource, this class under the other version's name, builds.
        /// </summary>
        private static void InitFormsText()
        {
            formsText = FormTextResource.FormsText;
        }
    }
}
