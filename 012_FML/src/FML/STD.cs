/*
 * Reads the chosen source via FML and names it S, then returns one red series from STD over it,
 * using the period, the Standard_Dev value and the parsed MA kind.
 */
using TickerChartLib.DataProvider;

namespace FML {
    public class STD : TickerChartLib.FormulaBase {
        public double PERIOD;
        public double STANDARD_DEV;
        public string SOURCE = "";
        public string MA_TYPE = "";
        public STD() : base() {
            AddParam("Source",  "CLOSE", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
            AddParam("Period",  "26", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("Standard_Dev", "2", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("MA_Type", "MA", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            // DataProvider is assigned without the this prefix, but it sets the same inherited
            // member as in the other formulas.
            DataProvider = DP;
            TickerChartLib.FormulaData d = FML(SOURCE);
            d.Name = "S";
            // The arguments go series, PERIOD, STANDARD_DEV, then MA kind. The four-argument call
            // returns FormulaData, so it is the inherited method, not the constructor.
            TickerChartLib.FormulaData d1 = STD(d, PERIOD, STANDARD_DEV, ParseSTDMA(MA_TYPE));
            d1.SetAttrs("UpColorRed,DownColorRed,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { d1 }, "");
        }
        public override string Description {
            // Unlike most formulas here, Description returns non-empty text.
            get { return "STD"; }
        }
        public override string DisplayName {
            get { return "Standard Deviation"; }
        }
    }
}
