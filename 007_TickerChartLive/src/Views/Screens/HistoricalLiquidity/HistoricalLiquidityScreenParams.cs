/*
 * Parameters for a company-bound historical liquidity screen, whose constructors set the screen
 * and feature types and can also set the company symbol.
 */
namespace TickerChartLive.Views.Screens.HistoricalLiquidity
{
	/// <summary>
	/// Класс, описывающий параметры окна Историческая ликвидность
	/// </summary>
	public class HistoricalLiquidityScreenParams: TickerChartLive.Services.Screens.CompanyDockableScreenParams
	{
		public HistoricalLiquidityScreenParams()
			: base()
		{
			this.ScreenType=TickerChartLive.Services.Screens.ScreenType.HistoricalLiquidity;
			this.FeatureType=Common.FeatureType.HistoricalLiquidity;
		}


		/// <summary>
		/// Chains to the parameterless constructor first, so both types are set before the symbol
		/// is stored as given, with no check for null.
		/// </summary>
		public HistoricalLiquidityScreenParams(string companySymbol)
			: this()
		{
			this.CompanySymbol=companySymbol;
		}


	}
}
