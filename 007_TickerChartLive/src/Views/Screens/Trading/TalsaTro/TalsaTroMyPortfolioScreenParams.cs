using System.Windows.Forms;


using Common;
using TickerChartLive_Properties;
using TickerChartLive.Services.Screens;
using TickerChartLib.TickerForm;
using TickerChartLive.Views.Screens.TickerChartDockContent;

#pragma warning disable 1591

namespace TickerChartLive.Views.Screens.Trading.TalsaTro
{
	public class TalsaTroMyPortfolioScreenParams
		: ScreenParamsBase
	{
		public TalsaTroMyPortfolioScreenParams()
			: base()
		{
            // The TalsaTro screen is licensed through the Nordevio_MyPortfolio feature, so one
            // licence enables both portfolio screens.
            ScreenType = ScreenType.TalsaTroMyPortfolio;
            FeatureType = FeatureType.TradingMyPortfolioScreen;

            // Portfolio data comes from the brokerage, so the screen is not offered while offline.
            NeedToBeConnectedToInternet = true;
		}

	}
}
