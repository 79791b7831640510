/*
 * Pairs the percentage retracement drawing with its published form through its source type name,
 * one accepted init method name, a fixed class name and JSON templates. FillObjectSpecificParams
 * and GetTheme are not overridden here, so DrawingBase supplies them.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings {

    public class FibonacciRetracementsPercentage : DrawingBase {

        public FibonacciRetracementsPercentage(RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex) { bw.ajz.adtl(); }

        public static string EquivalentDrawing { get { return typeof(RalreVel.TickerDrawing.TechnicalDrawing.Tickers.PercentageRetracementObject).ToString(); } }

        /// <summary>
        /// A new one-entry list is created on every read.
        /// </summary>
        public static List<string> AllowedInitMethods {
            get {
                List<string> toRet = new List<string>();
                toRet.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 303864902));
                return toRet;
            }
        }

        public override string GetClassName() {
            return bv.ajj.tE1kD1vbB(351238485 ^ 351350555);
        }

        /// <summary>
        /// This template text overrides the base class's template for this drawing type.
        /// </summary>
        protected override string ThemeTemplate {
            get {
                return bv.ajj.tE1kD1vbB(-1753100291 ^ -1751126011);
            }
        }

        private string ObjectSpecificPen {
            get {
                return bv.ajj.tE1kD1vbB(1415024523 ^ 1414117361);
            }
        }
    }
}
