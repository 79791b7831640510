/*
 * Computes a stochastic oscillator. The close's position between the lowest low and the highest
 * high of the last Periods bars is scaled to 0 to 100 and smoothed with MA over Ksmooth bars into
 * K. K is then smoothed again into D, using the moving-average kind picked by MA_Type.
 */
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class OscillatorSTO : FormulaBase
    {
        public double PERIODS;
        public double KSMOOTH;
        public double DSMOOTH;
        /// <summary>
        /// Holds the MA_Type name, MA by default, which ParseSTDMA turns into the kind MATYPE
        /// applies to D.
        /// </summary>
        public string MA_TYPE = "";

        public OscillatorSTO()
        {
            AddParam("Periods", "8", "1", "200", "", FormulaParamType.Numeric);
            AddParam("Ksmooth", "3", "1", "200", "", FormulaParamType.Numeric);
            AddParam("Dsmooth", "3", "1", "200", "", FormulaParamType.Numeric);
            AddParam("MA_Type", "MA", "0", "0", "", FormulaParamType.STDMA);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A;
            FormulaData K;
            FormulaData D;

            // Example: a close of 12 within a 10 to 15 range gives (12 - 10) / 5 * 100 = 40.
            A = (C - LLV(L, PERIODS)) / (HHV(H, PERIODS) - LLV(L, PERIODS)) * 100;
            A.Name = "A";

            // Only D follows MA_Type; K always uses MA over Ksmooth bars.
            K = MA(A, KSMOOTH);
            K.Name = "K";
            K.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            D = MATYPE(ParseSTDMA(MA_TYPE), K, DSMOOTH);
            D.Name = "D";
            D.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { K, D }, "");
        }

        public override string Description
        {
            get { return @""; }
        }

        public override string DisplayName
        {
            get { return "Stochastic Oscillator"; }
        }
    }

}
