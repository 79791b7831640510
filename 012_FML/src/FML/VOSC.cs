/*
 * Computes the volume oscillator as one series named VOSC. It takes two moving averages of VOLUME,
 * of the kind parsed from MA_TYPE, over SHORT and LONG bars, and subtracts them either as points
 * or as a percentage of the long average.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    /// <summary>
    /// Volume Oscillator: the short average of the volume less the long one, in points or in
    /// percent of the long one.
    /// </summary>
    public class VOSC : FormulaBase
    {
        public double SHORT;
        public double LONG;
        public string MA_TYPE = "";
        public string METHOD = "";

        public VOSC()
        {
            AddParam("Short", "14", "1", "1000", "", FormulaParamType.INT);
            AddParam("Long", "28", "1", "1000", "", FormulaParamType.INT);
            AddParam("MA_Type", "MA", "0", "0", "", FormulaParamType.STRLIST);
            AddParam("Method", "Point", "0", "0", "", FormulaParamType.STRLIST);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ShortMA = MATYPE(ParseSTDMA(MA_TYPE), VOLUME, SHORT);
            FormulaData LongMA = MATYPE(ParseSTDMA(MA_TYPE), VOLUME, LONG);
            // Only a METHOD that parses to Percent divides by the long average. A short average of
            // 110 and a long one of 100 give 10 either way, as 10 percent or as 10 points.
            FormulaData VOSC = ParseChooseDiffMethod(METHOD) == CHOOSE_Diff_Method.Percent ? (ShortMA - LongMA) / LongMA * 100 : ShortMA - LongMA;
            VOSC.Name = "VOSC";
            VOSC.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { VOSC }, "");
        }

        public override string DisplayName
        {
            get { return "Volume Oscillator"; }
        }
    }
}
