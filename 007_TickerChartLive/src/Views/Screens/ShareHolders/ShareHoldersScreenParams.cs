using Common;
using TickerChartLive.Properties;
using TickerChartLive.Services.Analysis;
using TickerChartLive.Services.Companies;
using TickerChartLive.Services.Indicators;
using TickerChartLive.Services.Periodicities;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Signals;
using System.Windows.Forms;


namespace TickerChartLive.Views.Screens.ShareHolders
{
    /// <summary>
    /// Settings for the shareholders screen; only the screen and feature types are set here, the
    /// rest comes from ScreenParamsBase.
    /// </summary>
    public class ShareHoldersScreenParams : ScreenParamsBase
    {
        public ShareHoldersScreenParams()
        {
            this.ScreenType = ScreenType.ShareHolders;
            this.FeatureType = FeatureType.Shareholders;
        }
    }
}
