namespace TickerChartLive.Views.Dailogs.ApplicationSettings.ViewModels
{
    public static class ViewModelConstants
    {
        /// <summary>
        /// The form directions of the main settings dialog, as TcAppSharedMethods reads them back.
        /// </summary>
        public static class DirectionConstants
        {
            public const string Arabic = "RTL";
            public const string English = "LTR";
        }
    }
}
