/*
 * Draws two bands around each bar's typical price, placed one bar range away on either side.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;


namespace FML
{
	public class SR2 : FormulaBase
	{
		public SR2()
		{
			CreateOnMainArea = true;
		}

		#region implemented abstract members of FormulaBase

		public override FormulaPackage Run (IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData M = (H + L + C)/3;	M.Name = "M";
			// The bracket reduces to H - L, so S is M plus the range. H 12, L 8 and C 10 give M
			// 10, S 14 and R 6.
			FormulaData S = M + (-L + 2 * M - (-H + 2 * M));	S.Name="S";	S.SetAttrs ("UpColorRed,DownColorRed,Width1,StyleSolid,Normal");
			FormulaData R = M - (-L + 2 * M - (-H + 2 * M));	R.Name="R";  	R.SetAttrs ("UpColorRed,DownColorRed,Width1,StyleSolid,Normal");
			return new FormulaPackage (new FormulaData[] {
				S,	R
			}, "");
		}

		public override string Description {
			get {
				return "";
			}
		}



		public override string DisplayName {
			get {
				return "Support Resistance";
			}
		}

		#endregion
	}
}
