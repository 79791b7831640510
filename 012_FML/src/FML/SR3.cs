/*
 * Derives five resistance and five support levels from the typical price and from the high and low
 * shifted by one bar, with each pair stepping further out from P.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;


namespace FML
{
	public class SR3 : FormulaBase
	{
		public SR3()
		{
		}

		#region implemented abstract members of FormulaBase

		public override FormulaPackage Run (IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData P = (H + L + C) / 3;	P.Name = "P";
			// YL and YH are the low and high shifted with Ref by -1.
			FormulaData YL = Ref(L,-1);		YL.Name = "YL";
			FormulaData YH = Ref(H,-1);		YH.Name = "YH";
			FormulaData R1 = 2.0 * P - YL;   R1.Name = "R1";
			FormulaData S1 = 2.0 * P - YH;   S1.Name = "S1";
			// With P 10, YL 8 and YH 12, the levels are R1 12 and S1 8, then R2 14 and S2 6, R3 16
			// and S3 4, R4 18 and S4 2, and R5 20 and S5 0. Each step adds P - S1 to the previous
			// R and subtracts it from the previous S.
			FormulaData R2 = P - S1 + R1;    R2.Name = "R2";
			FormulaData S2 = P - (R1 -S1);   S2.Name = "S2";
			FormulaData R3 = P + R2 - S1;    R3.Name = "R3";
			FormulaData S3 = P - R2 + S1;    S3.Name = "S3";
			FormulaData R4 = P + R3 - S1;    R4.Name = "R4";
			FormulaData S4 = P - R3 + S1;    S4.Name = "S4";
			FormulaData R5 = P + R4 - S1;    R5.Name = "R5";
			FormulaData S5 = P - R4 + S1;    S5.Name = "S5";

			// P itself is not returned; only the ten levels are.
			return new FormulaPackage (new FormulaData[] {
				R1,	S1,	R2,	S2,	R3,	S3,	R4,	S4,	R5,	S5
			}, "");
		}

		public override string Description {
			get {
				return "";
			}
		}



		public override string DisplayName {
			get {
				return "Support & Resistance 2";
			}
		}

		#endregion
	}
}
