/*
 * Draws the price bars in red, overlays them in blue on bars where the SAR is below the close, and
 * marks those SAR values as dots, with every text label hidden.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;


namespace FML
{
	public class ColorSar : FormulaBase
	{

		public double STEP;
		public double MAXP;
		public ColorSar()
		{
			AddParam("STEP","2","1","100");
			AddParam("MAXP","20","5","100");
		}

		#region implemented abstract members of FormulaBase

		public override FormulaPackage Run (IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData SAR1=SAR(STEP,MAXP); SAR1.Name="M";SAR1.SetAttrs("COLORBLUE");
			FormulaData SARLINE1=STOCK;SARLINE1.Name="A1";SARLINE1.SetAttrs("MONOSTOCK,BRUSHRED,COLORRED");
			// Where SAR1 is not below the close the value is NaN, so only bars with the SAR under
			// price get the blue overlay.
			FormulaData SARLINE2=IF(SAR1<C,STOCK,double.NaN);SARLINE2.Name="A2";SARLINE2.SetAttrs("MONOSTOCK,BRUSHBLUE,COLORBLUE");
			// The dots use the same condition, so SAR points above price are left out.
			FormulaData SARDOT=IF(SAR1<C,SAR1,double.NaN);SARDOT.Name="A3";SARDOT.SetAttrs("COLORRED,CIRCLEDOT");
			SETNAME (SAR1, "SAR");
			SETTEXTVISIBLE (SARLINE1, false);
			SETTEXTVISIBLE (SARLINE2, false);
			SETTEXTVISIBLE (SARDOT, false);
			// This argument-less call hides the text for the whole formula, after each series has
			// been hidden on its own.
			SETTEXTVISIBLE (false);

			return new FormulaPackage (new FormulaData[] {
				SAR1,
				SARLINE1,
				SARLINE2,
				SARDOT
			}, "");
		}

		public override string Description {
			get {
				return "";
			}
		}

		public override string DisplayName {
			get {
				return "Color SAR";
			}
		}

		#endregion
	}
}
