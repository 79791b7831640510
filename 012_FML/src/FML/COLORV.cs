/*
 * Splits volume into two stick series by comparing each close with Ref(C, -1). A holds bars where
 * the close is greater and B holds the rest, and each series gets its own brush and outline
 * colour.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    public class COLORV : FormulaBase
    {
        public COLORV()
        {
        }

        #region IFormula Members

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData A = STICKLINE(C > Ref(C, -1), V, 0);
            A.SetAttrs("Brush#FF0000,Color#800000");

            // Using less-than-or-equal makes B the complement of A, so a bar whose close is
            // unchanged is drawn with B's colours.
            FormulaData B = STICKLINE(C <= Ref(C, -1), V, 0);
            B.SetAttrs("Brush#00FF00,Color#008000");

            return new FormulaPackage(new FormulaData[] { A, B }, "");
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        public override string DisplayName
        {
            get
            {
                return "Volume with custom color";
            }
        }
        #endregion
    }
}
