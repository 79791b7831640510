/*
 * Draws the zig-zag of the close on the main price area as a single line, with the Percent
 * parameter added in the constructor as the turn threshold.
 */
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    /// <summary>
    /// Zig-zag: straight lines between the turns of the close by at least Percent percent.
    /// </summary>
    public class ZIG : FormulaBase
    {
        public const string CONST_PARAM_PERCENT = "Percent";

        public double PERCENT;

        public ZIG()
        {
            CreateOnMainArea = true;
            AddParam(CONST_PARAM_PERCENT, "5", "0.1", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The call needs this, because the local variable named ZIG is already in scope here,
            // so an unqualified ZIG would mean that variable.
            FormulaData ZIG = this.ZIG(CLOSE, PERCENT);
            ZIG.Name = "ZIG";
            ZIG.SetAttrs("UpColorBlue,DownColorBlue,Width2,StyleSolid,Normal");
            return new FormulaPackage(new FormulaData[] { ZIG }, "");
        }

        public override string DisplayName
        {
            get { return "Zig Zag"; }
        }
    }
}
