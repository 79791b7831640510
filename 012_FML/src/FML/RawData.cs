/*
 * Returns one series read by ORGDATA for the name held in DATANAME, labels it with that same name,
 * and turns text off.
 */
using System.Linq;

using TickerChartLib.DataProvider;

namespace FML {
    public class RawData : TickerChartLib.FormulaBase {
        public string DATANAME = "";
        public RawData() : base() {
            AddParam("DataName", "0", "0", "0", "", TickerChartLib.FormulaParamType.FPT_COMBOBOX);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            TickerChartLib.FormulaData d = ORGDATA(DATANAME);
            // Name is first set to O, then SETNAME is called with DATANAME, so the later call
            // comes last.
            d.Name = "O";
            SETNAME(d, DATANAME);
            // This SETTEXTVISIBLE overload takes no series, unlike the LinRegr calls that pass
            // one.
            SETTEXTVISIBLE(false);
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { d }, "");
        }

        public override string Description {
            get { return ""; }
        }

        public override string DisplayName {
            get { return "Provide raw data from data provider"; }
        }
    }
}
