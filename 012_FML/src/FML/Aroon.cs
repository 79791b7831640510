/*
 * Produces Aroon Up and Aroon Down. For each bar it finds how many bars ago the highest high and
 * the lowest low of the last Period bars occurred and scales that distance into a value from 0 to
 * 100. Both lines then go through FILLNAN with the high series H, and the package returns those
 * filled series, named UP and DOWN.
 */
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    /// <summary>
    /// AutoDispatch exposes the class to COM clients through a dispatch-only class interface for
    /// late binding.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class Aroon : FormulaBase
    {
        public double PERIOD;

        public Aroon()
        {
            AddParam("Period", "25", "0", "1000", "", FormulaParamType.Numeric);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData UP;
            FormulaData DOWN;
            FormulaData LUP;
            FormulaData LDOWN;

            // Example: with Period 25 and the highest high 5 bars back, UP is (25 - 5) / 25 * 100
            // = 80; a new high on this bar gives 100, and each later bar without one lowers it by
            // 4.
            UP = (PERIOD - HHVBars(H, PERIOD)) / PERIOD * 100;
            UP.Name = "XUP";
            UP.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");

            DOWN = (PERIOD - LLVBars(L, PERIOD)) / PERIOD * 100;
            DOWN.Name = "XDOWN";
            DOWN.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");

            // The package returns these filled series in the order up, then down; the XUP and
            // XDOWN series stay internal.
            LUP = FILLNAN(UP, H);
            LUP.Name = "UP";

            LDOWN = FILLNAN(DOWN, H);
            LDOWN.Name = "DOWN";

            return new FormulaPackage(new FormulaData[] { LUP, LDOWN }, "");
        }

        public override string Description
        {
            get { return @"The Aroon indicator system consists of two lines, 'Aroon(up)' and 'Aroon(down)'. It takes a single parameter which is the number of time periods to use in the calculation. Aroon(up) is the amount of time (on a percentage basis) that has elapsed between the start of the time period and the point at which the highest price during that time period occurred. If the stock closes at a new high for the given period, Aroon(up) will be +100. For each subsequent period that passes without another new high, Aroon(up) moves down by an amount equal to (1 / # of periods) x 100.

The 3th line and the 4th line added by sam carter in order to solve the adding of 26 day of fake data to the data provider class"; }
        }

        public override string DisplayName
        {
            get { return "Aroon"; }
        }
    }
}
