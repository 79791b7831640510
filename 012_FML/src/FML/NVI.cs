/*
 * Computes the Negative Volume Index as a running product of price ratios. On bars where volume
 * did not rise from the previous bar, the factor is the input's ratio to its previous value;
 * otherwise it is 1. Mul multiplies these factors, which matches the additive recursion in
 * Description. The product then goes through FILLNAN with H and is renamed before return.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class NVI : FormulaBase
    {
        public string SOURCE= "";

        public NVI()
        {
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STDINPUT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData S;
            FormulaData A;
            FormulaData NVI;

            S = FML(SOURCE);
            S.Name = "S";

            // Equal volume counts as a non-rising day here. PVI uses >=, so a bar with equal
            // volume moves both indexes.
            A = IF(V <= Ref(V, -1), S / Ref(S, -1), 1);
            A.Name = "A";

            // Example: factors 1.02, 1 and 0.99 multiply to 1.0098.
            NVI = Mul(A);
            NVI.Name = "NVI";
            NVI.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");
            NVI = FILLNAN(NVI,H);
            // The name is set again on the series FILLNAN returned, because that is the one placed
            // in the package.
            NVI.Name = "NVI";
            return new FormulaPackage(new FormulaData[] { NVI }, "");
        }

        public override string Description
        {
            get { return @"The Negative Volume Index (""NVI"") focuses on days where the volume decreases from the previous day. The premise being that the ""smart money"" takes positions on days when volume decreases.

1.Take yesterday's Negative Volume Index
2.If today's volume is lower than yesterday, add:
{ ( Close [today] - Close [yesterday] ) / Close [yesterday] } * NVI [yesterday]
3.Otherwise, add zero.

FILLNAN(NVI,26) This part added by sam carter in order to solve the adding of 26 day of fake data to the data provider class"; }
        }

        public override string DisplayName
        {
            get { return "Negative Volume Index"; }
        }
    }

}
