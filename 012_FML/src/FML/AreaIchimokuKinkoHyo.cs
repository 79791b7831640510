/*
 * Computes the Ichimoku lines on the price area from high, low and close, and shades the cloud
 * between the two leading spans. Run builds Tenkan, Kijun and SB as midpoints of rolling
 * highest-high and lowest-low windows, and SA as the average of Tenkan and Kijun. Both leading
 * spans are shifted by HORIZONTAL_SHIFT, and five series are returned in a fixed order.
 * GetHorizontalShift and IsHorizontalShiftParamChanged report that same shift to the caller.
 */
using System;
using TickerChartLib;
using TickerChartLib.DataProvider;
namespace FML
{
	public class AreaIchimokuKinkoHyo : FormulaBase
	{
		public double TENKAN_SAN_PERIOD;
		public double KIJUN_SAN_PERIOD;
		public double SENKOU_SPAN_PERIOD;
		public double CHIKOU_SPAN_PERIOD;
		public double HORIZONTAL_SHIFT;
		public AreaIchimokuKinkoHyo()
		{
			CreateOnMainArea = true;
			AddParam("Tenkan_san_Period", "9", "1", "1000", "Tenkan-sen period", FormulaParamType.Numeric);
			AddParam("Kijun_san_Period", "26", "1", "1000", "Kijun-sen period", FormulaParamType.Numeric);
			AddParam("Senkou_Span_Period", "52", "1", "1000", "Senkou Span period", FormulaParamType.Numeric);
			AddParam("Chikou_Span_Period", "26", "1", "1000", "Chikou Span period", FormulaParamType.Numeric);
			AddParam("Horizontal_Shift", "26", "1", "1000", "Horizantal Shift", FormulaParamType.Numeric);
		}
		#region implemented abstract members of FormulaBase
		public override FormulaPackage Run (IDataProvider DP)
		{
			DataProvider = DP;
			// Midpoint of the highest high and lowest low over the window, so a high of 110 and a
			// low of 90 give 100.
			FormulaData TenkenSen =(HHV(H, TENKAN_SAN_PERIOD)+LLV(L, TENKAN_SAN_PERIOD))/2.0;
			TenkenSen.Name = "TenkenSen";
			TenkenSen.SetAttrs ("UpCOLORBLUE,DownColorBlue,Width2");
			FormulaData KijunSen =(HHV(H, KIJUN_SAN_PERIOD)+LLV(L, KIJUN_SAN_PERIOD))/2.0;
			KijunSen.Name = "KijunSen";
			KijunSen.SetAttrs ("UpCOLORRED,DownColorRed,Width2");
			FormulaData SA = (TenkenSen + KijunSen) / 2;
			SA.Name = "SA";
			// SA is shifted by the negative of HORIZONTAL_SHIFT, the opposite sign to the Chikou
			// shift below.
			FormulaData SenkouSpanA = Ref(SA, -HORIZONTAL_SHIFT);
			SenkouSpanA.Name = "SenkouSpanA";
			SenkouSpanA.SetAttrs ("UpCOLORGREEN,DownColorGreen");
			FormulaData SB = (HHV(H, SENKOU_SPAN_PERIOD)+LLV(L, SENKOU_SPAN_PERIOD))/2.0;
			SB.Name = "SB";
			FormulaData SenkouSpanB = Ref(SB, -HORIZONTAL_SHIFT);
			SenkouSpanB.Name = "SenkouSpanB";
			SenkouSpanB.SetAttrs ("UpCOLORRED,DownColorRed");
			FormulaData ChikouSpan = Ref(C, CHIKOU_SPAN_PERIOD);
			ChikouSpan.Name = "ChikouSpan";
			ChikouSpan.SetAttrs ("UpCOLORGREEN,DownColorGreen,Width2");
			// Each span carries its own fill: A's region on bars where A is above B, and B's on
			// bars where B is above A, so the cloud is shaded on both sides of a crossing.
			SenkouSpanA.FillData = FILLRGN (SenkouSpanB < SenkouSpanA, SenkouSpanA, SenkouSpanB);
			SenkouSpanB.FillData = FILLRGN (SenkouSpanA < SenkouSpanB, SenkouSpanB, SenkouSpanA);
			return new FormulaPackage (new FormulaData[] {
				TenkenSen,
				KijunSen,
				SenkouSpanA,
				SenkouSpanB,
				ChikouSpan
			} , "");
		}
		public override int GetHorizontalShift()
		{
			// The double is truncated toward zero, so 26.7 gives 26.
			return (int)HORIZONTAL_SHIFT;
		}
		public override bool IsHorizontalShiftParamChanged (string changedParamName)
		{
			// The string must match the name passed to AddParam exactly, and the comparison is
			// case-sensitive.
			if(changedParamName == "Horizontal_Shift")
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		public override string Description {
			get {
				return "";
			}
		}
		public override string DisplayName {
			get {
				return "IchimokuKinkoHyo";
			}
		}
		#endregion
	}
}
