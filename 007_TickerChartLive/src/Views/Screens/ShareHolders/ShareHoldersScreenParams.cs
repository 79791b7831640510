/*
 * Screen parameters for the shareholders screen, whose constructor sets both the screen type and
 * the feature type to ShareHolders.
 */
using Common;
using TickerChartLive.Services.Screens;
using System.Windows.Forms;


namespace TickerChartLive.Views.Screens.ShareHolders
{
    public class ShareHoldersScreenParams : ScreenParamsBase
    {
        public ShareHoldersScreenParams()
        {
            this.ScreenType = ScreenType.ShareHolders;
            this.FeatureType = FeatureType.ShareHolders;
        }
    }
}
