/*
 * Computes the Positive Volume Index, the counterpart of NVI. On bars where volume did not fall
 * from the previous bar, the factor is the input's ratio to its previous value; otherwise it is 1.
 * Mul multiplies these factors into the index, which then goes through FILLNAN with H before
 * return.
 */
using System;
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PVI : FormulaBase
    {
        public string SOURCE = "";

        public PVI()
        {
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STDINPUT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData S;
            FormulaData A;
            FormulaData PVI;

            S = FML(SOURCE);
            S.Name = "S";

            // Bars with equal volume also take the price ratio here, so such a bar moves both this
            // index and NVI.
            A = IF(V >= Ref(V, -1), S / Ref(S, -1), 1);
            A.Name = "A";

            // Example: the input going from 100 to 102 on higher volume gives a factor of 1.02, so
            // an index value of 1.5 becomes 1.53.
            PVI = Mul(A);
            PVI.Name = "PVI";
            PVI.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");
            PVI = FILLNAN(PVI, H);

            return new FormulaPackage(new FormulaData[] { PVI }, "");
        }

        public override string Description
        {
            get { return @"1.Take yesterday's Positive Volume Index
2.If today's volume is greater than yesterday, add:
{ ( Close [today] - Close [yesterday] ) / Close [yesterday] } * PVI [yesterday]
3.Otherwise, add zero

FILLNAN(PVI,26) This part added by sam carter in order to solve the adding of 26 day of fake data to the data provider class"; }
        }

        public override string DisplayName
        {
            get { return "Positive Volume Index"; }
        }
    }

}
