/*
 * Blends five fast stochastics of different periods into one weighted line. Each FML call runs
 * FastSTO2 by name with its K and D periods.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
	public class PSLNRV : FormulaBase
	{
		public PSLNRV()
		{
		}

		#region implemented abstract members of FormulaBase

		public override FormulaPackage Run (IDataProvider DP)
		{
			DataProvider = DP;
			// The weights 0.05, 0.43, 0.26, 0.16 and 0.1 sum to 1, so if all five inputs read 50
			// the result is 50, and the line keeps the inputs' scale.
			FormulaData LanRevl = FML(DP,"FastSTO2(8,3)")*0.05+FML(DP,"FastSTO2(89,21)")*0.43
			+FML(DP,"FastSTO2(55,13)")*0.26+FML(DP,"FastSTO2(34,8)")*0.16+FML(DP,"FastSTO2(21,5)")*0.1;
			LanRevl.Name = "LanRevl";
			FormulaData lanrevl1 = LanRevl;
			lanrevl1.SetAttrs("UpCOLORGREEN,DownColorGreen,Width2,StyleSolid,Normal");

			return new FormulaPackage (new FormulaData[] {
				lanrevl1
			}, "");
		}

		public override string Description {
			get {
				return "";
			}
		}

		public override string DisplayName {
			get {
				return "PS Landis Reversal";
			}
		}

		#endregion
	}
}
