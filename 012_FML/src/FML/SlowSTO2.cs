/*
 * Computes a slow stochastic. Raw %K over N bars is smoothed by M1 into K and again by M2 into D,
 * and K is redrawn in red wherever it is at or above D.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
	public class SlowSTO2 : FormulaBase
	{
		public double N;
		public double M1;
		public double M2;

		public SlowSTO2()
		{
			AddParam("N", "14", "1", "100");
			AddParam("M1", "3", "1", "50");
			AddParam("M2", "9", "1", "50");
		}

		#region implemented abstract members of FormulaBase

		public override FormulaPackage Run (IDataProvider DP)
		{
			DataProvider = DP;

			// A close of 15 between a low of 10 and a high of 20 gives 50.
			FormulaData A=(C-LLV(L,N))/(HHV(H,N)-LLV(L,N))*100.0;
			A.Name="A";

			FormulaData K1=MA(A, M1); K1.Name="K";	K1.SetAttrs ("ColorDarkGreen,Width2,HighQuality");
			FormulaData D1=MA(K1, M2); D1.Name="D";
			// PARTLINE keeps K1 only on bars where K1 >= D1, so the red segments lie over the dark
			// green K line.
			FormulaData K2=PARTLINE(K1>=D1, K1);	K2.SetAttrs ("ColorRed,Width2,HighQuality");

			return new FormulaPackage (new FormulaData[] {
				K1,	D1,	K2
			}, "");
		}

		public override string Description {
			get {
				return "";
			}
		}



		public override string DisplayName {
			get {
				return "Slow Stochastic";
			}
		}

		#endregion
	}
}
