/*
 * Computes the five Ichimoku lines from high, low and close, without the cloud fill or the
 * CreateOnMainArea flag used by AreaIchimokuKinkoHyo. Tenkan, Kijun and SB are midpoints of
 * rolling high-low windows, and SA averages Tenkan and Kijun. Both leading spans are shifted by
 * HORIZONTAL_SHIFT, which the two override methods report to the caller.
 */
using System;
using TickerChartLib;
using TickerChartLib.DataProvider;


namespace FML
{
	public class IchimokuKinkoHyo : FormulaBase
	{
		public double TENKAN_SAN_PERIOD;
		public double KIJUN_SAN_PERIOD;
		public double SENKOU_SPAN_PERIOD;
		public double CHIKOU_SPAN_PERIOD;
		public double HORIZONTAL_SHIFT;
		public IchimokuKinkoHyo()
		{
			AddParam("Tenkan_san_Period", "9", "1", "1000", "Tenkan-sen period");
			AddParam("Kijun_san_Period", "26", "1", "1000", "Kijun-sen period");
			AddParam("Senkou_Span_Period", "52", "1", "1000", "Senkou Span period");
			AddParam("Chikou_Span_Period", "26", "1", "1000", "Chikou Span period");
			AddParam("Horizontal_Shift", "26", "1", "1000", "Horizantal Shift");
		}
		#region implemented abstract members of FormulaBase
		public override FormulaPackage Run (IDataProvider DP)
		{
			DataProvider = DP;
			// A highest high of 110 and a lowest low of 90 over the window give 100.
			FormulaData TenkenSen =(HHV(H, TENKAN_SAN_PERIOD)+LLV(L, TENKAN_SAN_PERIOD))/2.0;
			TenkenSen.Name = "TenkenSen";
			TenkenSen.SetAttrs ("UpCOLORBLUE,DownColorBlue,Width2");
			FormulaData KijunSen =(HHV(H, KIJUN_SAN_PERIOD)+LLV(L, KIJUN_SAN_PERIOD))/2.0;
			KijunSen.Name = "KijunSen";
			KijunSen.SetAttrs ("UpCOLORRED,DownColorRed,Width2");
			// Average of the two lines just computed, so a Tenkan of 100 and a Kijun of 104 give
			// 102.
			FormulaData SA = (TenkenSen + KijunSen) / 2;
			SA.Name = "SA";
			FormulaData SenkouSpanA = Ref(SA, -HORIZONTAL_SHIFT);
			SenkouSpanA.Name = "SenkouSpanA";
			SenkouSpanA.SetAttrs ("UpCOLORGREEN,DownColorGreen");
			FormulaData SB = (HHV(H, SENKOU_SPAN_PERIOD)+LLV(L, SENKOU_SPAN_PERIOD))/2.0;
			SB.Name = "SB";
			FormulaData SenkouSpanB = Ref(SB, -HORIZONTAL_SHIFT);
			SenkouSpanB.Name = "SenkouSpanB";
			SenkouSpanB.SetAttrs ("UpCOLORRED,DownColorRed");
			// The close is shifted by +CHIKOU_SPAN_PERIOD, the opposite sign to the leading spans.
			FormulaData ChikouSpan = Ref(C, CHIKOU_SPAN_PERIOD);
			ChikouSpan.Name = "ChikouSpan";
			ChikouSpan.SetAttrs ("UpCOLORGREEN,DownColorGreen,Width2");
			// The series are returned in the order listed here.
			return new FormulaPackage (new FormulaData[] {
				TenkenSen,
				KijunSen,
				SenkouSpanA,
				SenkouSpanB,
				ChikouSpan
			}, "");

		}
		public override int GetHorizontalShift()
		{
			// Truncates toward zero, so 26.7 yields 26.
			return (int)HORIZONTAL_SHIFT;
		}
		public override bool IsHorizontalShiftParamChanged (string changedParamName)
		{
			// Compared case-sensitively with the name given to AddParam; any other name, including
			// the same name in a different case, returns false.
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
