/*
 * Pairs the fibonacci retracement drawing with its published form by supplying the source type
 * name, one accepted init method name, a fixed class name and JSON templates.
 * FillObjectSpecificParams and GetTheme are not overridden here, so DrawingBase handles the rest.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings {

    public class FibonacciRetracements : DrawingBase {

        public FibonacciRetracements(RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex) { bw.ajz.adtl(); }

        public static string EquivalentDrawing { get { return typeof(RalreVel.TickerDrawing.TechnicalDrawing.Tickers.FibonacciRetracementObject).ToString(); } }

        /// <summary>
        /// A new list with one entry is built on each read.
        /// </summary>
        public static List<string> AllowedInitMethods {
            get {
                List<string> toRet = new List<string>();
                toRet.Add(bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251627827));
                return toRet;
            }
        }

        /// <summary>
        /// Returns a constant string that does not depend on the wrapped object.
        /// </summary>
        public override string GetClassName() {
            return bv.ajj.tE1kD1vbB(-92476199 ^ -94193001);
        }

        /// <summary>
        /// This JSON template overrides the base class's template for this drawing type.
        /// </summary>
        protected override string ThemeTemplate {
            get {
                return bv.ajj.tE1kD1vbB(169260964 ^ 168331356);
            }
        }

        private string ObjectSpecificPen {
            get {
                return bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200054320);
            }
        }
    }
}
