/*
 * Draws the close as one line with a filled area under it, with all text labels hidden.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;


namespace FML
{
	public class MainArea : FormulaBase
	{
		public double N;

		public MainArea()
		{
			AddParam("N","100","1","100000");
		}

		#region implemented abstract members of FormulaBase
		public override FormulaPackage Run (IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData MAIN=C; MAIN.Name="MAIN"; MAIN.SetAttrs("HighQuality");
			// FILLAREA takes the close line, so the shading follows it bar by bar.
			FormulaData AREA=FILLAREA(MAIN); AREA.SetAttrs("Brush#20808000");
			SETTEXTVISIBLE (MAIN, false);
			SETTEXTVISIBLE(false);

			return new FormulaPackage (new FormulaData[] {
				MAIN,AREA
			},"");
		}

		public override string Description {
			get {
				return "";
			}
		}

		public override string DisplayName {
			get {
				return "Main Area View";
			}
		}

		#endregion
	}
}
