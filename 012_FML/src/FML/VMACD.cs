/*
 * Builds a volume-based MACD indicator. Two EMAs of VOL are subtracted to give the MACD line, that
 * line is smoothed into DEA, and the gap between them becomes the MACDH histogram. All three are
 * returned as named, styled series.
 */
using System;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class VMACD : FormulaBase
    {

        public VMACD()
        {
            // 定义参数
            AddParam("SHORT_Cycle", "12", "1", "1000", "", FormulaParamType.Double);
            AddParam("LONG_Cycle", "26", "1", "1000", "", FormulaParamType.Double);
            AddParam("Signal_Period", "9", "1", "1000", "", FormulaParamType.Double);
        }

        //参数定义
        public double SHORT_CYCLE;
        public double LONG_CYCLE;
        public double SIGNAL_PERIOD;

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Subtracting the LONG_CYCLE average from the SHORT_CYCLE one gives the line that both
            // other series are derived from.
            FormulaData vMACD = EMA(VOL,SHORT_CYCLE) - EMA(VOL,LONG_CYCLE);
            vMACD.Name = "MACD";
            vMACD.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            FormulaData vDEA = EMA(vMACD, SIGNAL_PERIOD);
            vDEA.Name = "DEA";
            vDEA.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");
            // The histogram is MACD minus its own smoothed DEA, so it is zero wherever the two
            // lines cross.
            FormulaData vMACDH = vMACD - vDEA;
            vMACDH.Name = "MACDH";
            vMACDH.SetAttrs(" ,ColorBlack,Width1,StyleSolid,COLORSTICK");

            // Series order in the package is MACD, DEA, MACDH, and the second argument is passed
            // empty.
            return new FormulaPackage(new FormulaData[] { vMACD, vDEA, vMACDH }, "");
        }

        public override string Description
        {
            get { return ""; }
        }

        public override string DisplayName
        {
            get
            {
                return "Volume MACD";
            }
        }
    }
}
