/*
 * Computes the double exponential moving average of a chosen source series and returns it as one
 * line on the price area.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
	public class DEMA : FormulaBase
	{
		public double PERIOD;
		public string SOURCE="";
		public DEMA()
		{
			CreateOnMainArea = true;
			AddParam ("Source", "CLOSE", "0", "0", "", FormulaParamType.ComboBox);
			AddParam ("Period", "12", "1", "1000");
		}
		
		#region implemented abstract members of FormulaBase
		public override FormulaPackage Run (TickerChartLib.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;

			// FML evaluates the source expression named by SOURCE, which is CLOSE by default.
			FormulaData tmpEMA=EMA(FML(SOURCE),PERIOD);		tmpEMA.Name="tmpEMA";
			// Twice the EMA minus the EMA of that EMA, so an EMA of 10 and its own EMA of 9 give
			// 11, which pulls the line toward recent prices.
			FormulaData tmpDEMA=2.0*tmpEMA-EMA(tmpEMA,PERIOD);	tmpDEMA.Name="tmpDEMA";
			FormulaData DEMA1=tmpDEMA;		DEMA1.Name="DEMA";
			DEMA1.SetAttrs(" UpCOLORGREEN,DownColorGreen,Width2,StyleSolid,Normal");

			return new FormulaPackage (new FormulaData[] {DEMA1}, "");
		}

		public override string Description {
			get {
				return "";
			}
		}

		public override string DisplayName {
			get {
				return "Double EMA";
			}
		}

		#endregion
	}
}
