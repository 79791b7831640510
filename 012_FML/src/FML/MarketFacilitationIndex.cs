/*
 * Wraps MarketFacilitationIndex() in a package: the single series it returns is named, styled
 * green and returned. No parameters are registered.
 */
using System;

using TickerChartLib.DataProvider;

namespace FML {
    public class MarketFacilitationIndex : TickerChartLib.FormulaBase {
        public MarketFacilitationIndex() : base() {

        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;
            // The no-argument call returns FormulaData, so it reaches the inherited method of this
            // name and not the class constructor.
            TickerChartLib.FormulaData d = MarketFacilitationIndex();
            d.Name = "Market Facilitation Index";
            d.SetAttrs("UpColorGreen,DownColorGreen,Width2,StyleSolid,Normal");
            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { d }, "");
        }
        public override string Description {
            get { return ""; }
        }
        public override string DisplayName {
            get { return "Market Facilitation Index"; }
        }
    }
}
