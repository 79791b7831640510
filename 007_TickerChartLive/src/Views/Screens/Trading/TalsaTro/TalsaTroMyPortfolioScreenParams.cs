using StrictParser;
using StreamHubClient;
using System.Windows.Forms;

using NewsServer;
using NewsServer.Generated.Web;
using TickerChartLib.TickerInputBox;
using TickerChartLive.General;
using TickerChartLive.CompanyWatchlist;
using TickerChartLive.Views.Screens.News;
using TickerChartLive.Views.Screens.NotificationsCenter;

using ChartControl_Generated;
using ChartControl_Generated.ProviderProperties;
using Session_Generated;
using TickerChartIndicator_Generated;
using TickerChartColors_Generated;
using StreamHubClient.Web;
using Common;
using TickerChartLive_Properties;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Stocks;
using TickerChartLive.Services.Connection;
using TickerChartLive.Services.Session;
using TickerChartLib.TickerInputBox;
using TickerChartLib.TickerForm;
using TickerChartLive.CompanyWatchlist;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.Streamer;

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
            FeatureType = FeatureType.Nordevio_MyPortfolio;

            // Portfolio data comes from the brokerage, so the screen is not offered while offline.
            NeedToBeConnectedToInternet = true;
		}

	}
}
