/*
 * Computes a fast stochastic. Raw %K is the close's position in the K_PERIOD high-low range, and
 * %D is a moving average of %K whose kind comes from MA_TYPE. PSLNRV calls this formula by name
 * with different periods.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;


namespace FML
{
	public class FastSTO2 : FormulaBase
	{
		public double K_PERIOD;
		public double D_PERIOD;
		public string MA_TYPE = "";

		public FastSTO2()
		{
			AddParam("K_Period", "3", "1", "1000");
			AddParam("D_Period", "3", "1", "1000");
			AddParam("MA_Type", "MA", 	 "0", "0", "", FormulaParamType.ComboBox);
		}

		#region implemented abstract members of FormulaBase

		public override FormulaPackage Run (IDataProvider DP)
		{
			DataProvider = DP;

			// A close of 15 in a range from a low of 10 to a high of 20 gives 50; the value is 0
			// at the low and 100 at the high.
			FormulaData A=(CLOSE-LLV(LOW,K_PERIOD))/(HHV(HIGH,K_PERIOD)-LLV(LOW,K_PERIOD))*100.0;
			A.Name="A";
			FormulaData K1=A; K1.Name="K"; K1.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
			// ParseSTDMA turns the combo text, MA by default, into the average kind that MATYPE
			// applies over D_PERIOD.
			FormulaData D1=MATYPE(ParseSTDMA(MA_TYPE), K1,D_PERIOD); D1.Name="D"; D1.SetAttrs ("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

			return new FormulaPackage (new FormulaData[] {
				K1,D1
			}, "");
		}

		public override string Description {
			get {
				return "";
			}
		}

		public override string DisplayName {
			get {
				return "Fast Stochastic";
			}
		}

		#endregion
	}
}
