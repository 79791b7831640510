/*
 * Builds a band below and a band above the bar midpoint (HIGH + LOW) / 2, each FACTOR times
 * ATR(ATR_LENGTH) away. It passes both with CLOSE to the static SuperTrend helper, and returns the
 * first two results as Up Trend and Down Trend, each with fill data attached.
 */
using System.Collections.Generic;

using TickerChartLib.DataProvider;

namespace FML {
    public class SuperTrend : TickerChartLib.FormulaBase {
        public double ATR_LENGTH;
        public double FACTOR;
        public SuperTrend() : base() {
            this.CreateOnMainArea = true;
            AddParam("ATR_Length", "10", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
            AddParam("FACTOR", "3", "1", "1000", "", TickerChartLib.FormulaParamType.FPT_NUMERIC);
        }
        public override TickerChartLib.FormulaPackage Run(IDataProvider DP) {
            this.DataProvider = DP;

            TickerChartLib.FormulaData atr = ATR(ATR_LENGTH);
            // For example, HIGH 110, LOW 100, atr 2 and FACTOR 3 give a midpoint of 105, BUP 99
            // and BDOWN 111; BUP sits below and BDOWN above whenever atr is positive.
            TickerChartLib.FormulaData BUP = (HIGH + LOW) / 2 - FACTOR * atr;
            TickerChartLib.FormulaData BDOWN = (HIGH + LOW) / 2 + FACTOR * atr;

            // This is called through the type name, so it is a static method on FormulaBase.
            // ATR_LENGTH is truncated to int here, while ATR above receives it as a double. The
            // list must hold at least two series, since indexes 0 and 1 are read.
            List<TickerChartLib.FormulaData> localData = TickerChartLib.FormulaBase.SuperTrend(BUP, BDOWN, CLOSE, (int)ATR_LENGTH);
            TickerChartLib.FormulaData utrend = localData[0];
            utrend.Name = "Up Trend";
            utrend.SetAttrs("UPCOLORGREEN,DownColorGreen,Width2,StyleSolid, PARTLINE");

            TickerChartLib.FormulaData dtrend = localData[1];
            dtrend.Name = "Down Trend";
            dtrend.SetAttrs("UPCOLORRED,DownColorRed,Width2,StyleSolid, PARTLINE");

            // Each line gets fill data from FILLRGN with its own condition against CLOSE: dtrend >
            // CLOSE for the down line and utrend < CLOSE for the up line.
            dtrend.FillData = FILLRGN(dtrend > CLOSE, dtrend, CLOSE);
            utrend.FillData = FILLRGN(utrend < CLOSE, utrend, CLOSE);

            return new TickerChartLib.FormulaPackage(new TickerChartLib.FormulaData[] { utrend, dtrend }, "");
        }

        public override string Description {
            get { return "This indicator provides you with both buy and sell signals."; }
        }

        public override string DisplayName {
            get { return "Super Trend"; }
        }
    }
}
