/*
 * Marks resistance and support on the Y axis as the typical price plus and minus the bar's
 * high-low range, each with a line marker and a text label.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;


namespace FML
{
	public class SRAxisY : FormulaBase
	{
		public SRAxisY()
		{
		}

		#region implemented abstract members of FormulaBase

		public override FormulaPackage Run (IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData M=(H + L + C) / 3;		M.Name = "M";
			FormulaData A=H - L;			A.Name = "A";
			// H 12, L 8 and C 10 give M 10, A 4, RR 14 and SS 6.
			FormulaData RR=M + A;			RR.Name = "RR";
			FormulaData SS=M - A;			SS.Name = "SS";
			FormulaData R=DRAWAXISY(RR,-10,12);	R.Name = "R";	R.SetAttrs ("Width2,Color#A0FF0000,AxisMargin12");
			FormulaData S=DRAWAXISY(SS,-10,12);	S.Name = "S";	S.SetAttrs ("Width2,Color#A0004000");
			// The R and S labels are drawn at the same RR and SS values as the axis markers, in
			// matching colors.
			FormulaData W=DRAWTEXTAXISY(RR,"R",1);	W.SetAttrs ("Color#FF0000,VCenter");
			FormulaData V=DRAWTEXTAXISY(SS,"S",1);	V.SetAttrs ("Color#004000,VCenter");

			// Names the whole formula SR.
			SETNAME ("SR");

			return new FormulaPackage (new FormulaData[] {

				R,S,W,V
			}, "");
		}

		public override string Description {
			get {
				return "";
			}
		}



		public override string DisplayName {
			get {
				return "Support & Resistance on AxisY";
			}
		}

		#endregion
	}
}
