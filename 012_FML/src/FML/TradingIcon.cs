/*
 * Draws sell and buy icons on the chart from the exit-long and enter-long signals of the trading
 * formula chosen in Indi.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
	public class TradingIcon : FormulaBase
	{
		public string INDI="";
		public TradingIcon()
		{
			AddParam ("Indi", "Trading.RSI", "0", "0", "", FormulaParamType.ComboBoxBKTestRes);
		}

		#region implemented abstract members of FormulaBase
		public override FormulaPackage Run (TickerChartLib.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			// The signal name is appended to INDI, as in Trading.RSI[ExitLong]; sell icons sit at
			// the high and buy icons at the low.
			FormulaData Sell = DRAWICON (FML (INDI + "[ExitLong]"), H, "DN.GIF");	Sell.SetAttrs ("TOP");
			FormulaData Buy = DRAWICON (FML (INDI + "[EnterLong]"), L, "UP.GIF");	Buy.SetAttrs ("BOTTOM");

			return new FormulaPackage (new FormulaData[] {
				Sell,
				Buy
			}, "");
		}

		public override string Description {
			get {
				return "";
			}
		}

		public override string DisplayName {
			get {
				return "Trading Icon";
			}
		}

		#endregion
	}
}
