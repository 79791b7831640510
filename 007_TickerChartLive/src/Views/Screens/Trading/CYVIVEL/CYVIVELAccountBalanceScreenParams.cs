/*
 * Screen parameters that fix the CYVIVEL account balance screen type, its trading account balance
 * feature and an internet requirement, all set at construction.
 */
namespace TickerChartLive.Views.Screens.Trading.CYVIVEL
{
	public class CYVIVELAccountBalanceScreenParams : TickerChartLive.Services.Screens.ScreenParamsBase
	{
		public CYVIVELAccountBalanceScreenParams()
		{
			this.ScreenType = TickerChartLive.Services.Screens.ScreenType.CYVIVELAccountBalance;
			this.FeatureType = Common.FeatureType.TradingAccountBalanceScreen;
			this.NeedToBeConnectedToInternet = true;
		}
	}
}
