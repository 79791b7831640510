using System;

using TickerChartLib;

namespace FML
{
    public class SI : FormulaBase
    {
        public double LIMIT_MOVE;
        public SI()
        {
            base.AddParam("Limit_Move", "12", "1", "1000", "", FormulaParamType.NUMBER);
        }

        public override FormulaPackage Run(TickerChartLib.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData LC = Ref(C, -1); LC.Name = "LC";
            FormulaData A = ABS(H - LC); A.Name = "AA";
            FormulaData B = ABS(L - LC); B.Name = "BB";
            FormulaData C1 = H - L; C1.Name = "CC";
            FormulaData D = ABS(LC - Ref(O, -1)); D.Name = "DD";
            // R uses whichever of A, B or C1 is strictly largest. With H=12, L=10 and LC=9, A=3,
            // B=1 and C1=2, so R = 3 - 1/2 + D/4. Ties at the top fall through to the last branch,
            // C1 + D/4.
            FormulaData R = IF((A > B & A > C1), A - B / 2 + D / 4, IF((B > C1 & B > A), B - A / 2 + D / 4, C1 + D / 4));
            R.Name = "R";
            FormulaData X = C - LC + (C - O) / 2 + (LC - Ref(O, -1)) / 4;
            X.Name = "X";
            // X is the weighted price move and R is its range. The ratio is then multiplied by
            // MAX(A, B) and divided by LIMIT_MOVE, so doubling LIMIT_MOVE halves the line.
            FormulaData SI_= 50 * X / R * MAX(A, B) / LIMIT_MOVE;
            SI_.Name = "SI";
            SI_.SetAttrs("UpColorPurple,DownColorPurple,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { SI_ }, "");
        }
        public override string Description
        {
            get
            {
                return "Swing Index\n";
            }
        }

        public override string DisplayName
        {
            get
            {
                // Display name for the indicator in the indicator list
                return "Swing Index";
            }
        }
    }
}
