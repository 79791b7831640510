/*
 * Computes the Psychological Line: the share of the last Period bars whose close was above the
 * previous close, as a percentage. The value goes through FILLNAN with H and is returned as one
 * series.
 */
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PSY : FormulaBase
    {
        /// <summary>
        /// Used by Run both as the COUNT window and as the divisor that turns the count into a
        /// fraction.
        /// </summary>
        public double PERIOD;

        public PSY()
        {
            AddParam("Period", "12", "1", "1000", "", FormulaParamType.Numeric);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData MTM;

            // Example: with Period 12 and 9 rising closes in the window, the value is 9 / 12 * 100
            // = 75. A flat or falling close does not count.
            MTM = FILLNAN(COUNT(CLOSE > Ref(CLOSE, -1), PERIOD) / PERIOD * 100,H);
            MTM.SetAttrs("UpColorBlack,DownColorBlack,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { MTM }, "");
        }

        public override string Description
        {
            get
            {
                return @"people resist paying more for a stock than others unless the stock continues to move up.  People resist selling a stock for less than the price others have been getting for it unless the price continues to decline.  People who purchase the stock at the top of a trading range have a strong inclination to wait until the price comes back before they get out.

FILLNAN(...,26) This part added by sam carter in order to solve the adding of 26 day of fake data to the data provider class";
            }
        }

        public override string DisplayName
        {
            get { return "Psychogical Line"; }
        }
    }

}
