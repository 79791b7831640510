/*
 * Builds a historical volatility line from a chosen input series by taking each bar's log ratio to
 * the previous bar, summing over PERIOD bars and deriving the window's standard deviation, then
 * scaling it by the square root of VOLATILITY and by STANDARD_DEV. The constructor registers the
 * four inputs with defaults and ranges, and Run reads the matching public fields.
 */
using System.Runtime.InteropServices;
using TickerChartLib;
using TickerChartLib.DataProvider;

namespace FML
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class HV : FormulaBase
    {
        public string SOURCE = "";
        public double PERIOD;
        public double VOLATILITY;
        public double STANDARD_DEV;

        public HV()
        {
            AddParam("Source", "CLOSE", "0", "0", "", FormulaParamType.STDINPUT);
            AddParam("Period", "21", "1", "10000", "", FormulaParamType.Numeric);
            AddParam("Volatility", "252", "0", "1000000", "", FormulaParamType.Numeric);
            AddParam("Standard_Dev", "2", "1", "1000", "", FormulaParamType.Numeric);
        }

        /// <summary>
        /// The provider is stored before any series is built from SOURCE.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData S;
            FormulaData LogS;
            FormulaData TLogs;
            FormulaData ALogs;
            FormulaData SSD;
            FormulaData HV;

            S = FML(SOURCE);
            S.Name = "S";

            // Each bar gets the log of its value over the prior bar's value.
            LogS = LOG(S / Ref(S, -1));
            LogS.Name = "LogS";

            TLogs = SUM(LogS, PERIOD);
            TLogs.Name = "TLogs";

            ALogs = TLogs / PERIOD;
            ALogs.Name = "ALogs";

            // Squared deviations from the current window's mean: the sum of squares less PERIOD
            // times the mean squared; round-off below 0 (equal returns) counts as 0.
            SSD = MAX(SUM(LogS * LogS, PERIOD) - TLogs * ALogs, 0);
            SSD.Name = "SSD";

            // Dividing by PERIOD gives the population deviation; with defaults it is the per-bar
            // deviation times SQRT(252) times 2.
            HV = STANDARD_DEV * SQRT(SSD / PERIOD) * SQRT(VOLATILITY);
            HV.Name = "HV";
            HV.SetAttrs("UpColorPurple,DownColorPurple,Width2,StyleSolid,Normal");

            return new FormulaPackage(new FormulaData[] { HV }, "");
        }

        public override string Description
        {
            get { return @""; }
        }

        public override string DisplayName
        {
            get { return "Historical Volatility"; }
        }
    }
}
