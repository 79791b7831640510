/*
 * Computes RSI from consecutive closes and returns it with fixed 70 and 30 lines and with filled
 * bands where RSI goes past them.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
	public class AreaRSI : FormulaBase
	{
		public double N1;
		public AreaRSI()
		{
			AddParam("N1", "14", "2", "100", "", FormulaParamType.Numeric);
		}
		#region implemented abstract members of FormulaBase
		public override FormulaPackage Run (IDataProvider DP)
		{
			DataProvider = DP;

			// LC is the close shifted by one bar, so CLOSE-LC is the bar-to-bar change.
			FormulaData LC=Ref(CLOSE,-1.0); LC.Name="LC";
			// RSI is the ratio of smoothed gains to smoothed absolute changes, times 100. A
			// smoothed gain of 2 over a smoothed change of 4 gives 50. Gains never exceed absolute
			// changes, so the values stay within 0 to 100.
			FormulaData RSI=SMA(MAX(CLOSE-LC,0.0),N1,1.0)/SMA(ABS(CLOSE-LC),N1,1.0)*100.0; RSI.Name="RSI";

			FormulaData Value70=70.0; Value70.SetAttrs("HighSpeed");
			FormulaData Value30=30.0; Value30.SetAttrs("HighSpeed");

			// Fills between RSI and the 70 line only on bars where RSI is above 70; GreenArea does
			// the same below 30.
			FormulaData RedArea=FILLRGN(RSI>70.0,RSI,70.0); RedArea.SetAttrs ("Brush#FF0000");
			FormulaData GreenArea=FILLRGN(RSI<30.0,RSI,30.0); GreenArea.SetAttrs ("Brush#00FF00");

			return new FormulaPackage (new FormulaData[] {
				RSI,
				Value70,	Value30,
				RedArea,
				GreenArea
			} , "");
		}
		public override string Description {
			get {
				return "The Relative Strength Index was introduced by Welles Wilder. It is an indicator for overbought / oversold conditions. It is going up when the market is strong, and down, when the market is weak. The oscillation range is between 0 and 100.\n\nThe indicator is non-linear, it is moving faster in the middle of its range, and slower - in the overbought / oversold territory.\n\nThe RSI should not be confused with the relative strength indicator which is used to compare stocks to each other.\n\n";
			}
		}
		public override string DisplayName {
			get {
				return "Relative Strength Index";
			}
		}
		#endregion
	}
}
