/*
 * Pairs the ticker fibonacci projection drawing with its published form by supplying its source
 * type name, one accepted init method name, a fixed class name and JSON templates.
 * FillObjectSpecificParams and GetTheme are not overridden here, so those steps come from
 * DrawingBase.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings {

    public class FibonacciProjection : DrawingBase {

        public FibonacciProjection(RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex) { bw.ajz.adtl(); }

        public static string EquivalentDrawing { get { return typeof(RalreVel.TickerDrawing.TechnicalDrawing.Tickers.TickerFibonacciProjectionObject).ToString(); } }

        /// <summary>
        /// A fresh one-entry list is built on every read.
        /// </summary>
        public static List<string> AllowedInitMethods {
            get {
                List<string> toRet = new List<string>();
                toRet.Add(bv.ajj.tE1kD1vbB(-525581976 ^ -525584786));
                return toRet;
            }
        }

        /// <summary>
        /// Returns a constant that does not depend on the wrapped object.
        /// </summary>
        public override string GetClassName() {
            return bv.ajj.tE1kD1vbB(-765338072 ^ -763394036);
        }

        /// <summary>
        /// This JSON text replaces the base class's template for this drawing type.
        /// </summary>
        protected override string ThemeTemplate {
            get {
                return bv.ajj.tE1kD1vbB(1714229692 ^ 1714630212);
            }
        }

        private string ObjectSpecificPen {
            get {
                return bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401904636);
            }
        }
    }
}
