/*
 * Computes the triple exponential moving average of a chosen source series as one line on the
 * price area, built from three chained EMAs of the same period.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
	public class TEMA : FormulaBase
	{
		public double PERIOD;
		public string SOURCE="";
		public TEMA()
		{
			CreateOnMainArea = true;
			AddParam ("Source", "CLOSE", "0", "0", "", FormulaParamType.ComboBox);
			AddParam ("Period", "12", "1", "1000");
		}	

		#region implemented abstract members of FormulaBase
		public override FormulaPackage Run (TickerChartLib.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			// FML evaluates the expression named by SOURCE, which is CLOSE by default.
			FormulaData tmpEMA=EMA(FML(SOURCE),PERIOD);		tmpEMA.Name="tmpEMA";
			FormulaData tmp2EMA=EMA(tmpEMA,PERIOD);		tmp2EMA.Name="tmp2EMA";
			FormulaData tmp3EMA=EMA(tmp2EMA,PERIOD);		tmp3EMA.Name="tmp3EMA";
			// 3·E1 − 3·E2 + E3, so E1 10, E2 9 and E3 8 give 30 − 27 + 8 = 11.
			FormulaData TEMA1=3.0*tmpEMA-3.0*tmp2EMA+tmp3EMA;	TEMA1.Name="TEMA";
			TEMA1.SetAttrs(" UpCOLORGREEN,DownColorGreen,Width2,StyleSolid,Normal");

			return new FormulaPackage (new FormulaData[] {TEMA1}, "");
		}
		public override string Description {
			get {
				return "";
			}
		}

		public override string DisplayName {
			get {
				return "Triple EMA";
			}
		}
		#endregion
	}
}
