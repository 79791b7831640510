/*
 * Pairs the ticker percent projection drawing with its published form through a source type name,
 * one accepted init method name, a fixed class name and JSON templates. FillObjectSpecificParams
 * and GetTheme are not overridden here, so DrawingBase supplies that behaviour.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings {

    public class FibonacciProjectionPercentage : DrawingBase {

        public FibonacciProjectionPercentage(RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex) { bw.ajz.adtl(); }

        public static string EquivalentDrawing { get { return typeof(RalreVel.TickerDrawing.TechnicalDrawing.Tickers.TickerPercentProjectionObject).ToString(); } }

        /// <summary>
        /// A new one-entry list is returned on each read, so changing it affects no later reads.
        /// </summary>
        public static List<string> AllowedInitMethods {
            get {
                List<string> toRet = new List<string>();
                toRet.Add(bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675613402));
                return toRet;
            }
        }

        public override string GetClassName() {
            return bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576334596);
        }

        /// <summary>
        /// This template overrides the base class's template for this drawing type.
        /// </summary>
        protected override string ThemeTemplate {
            get {
                return bv.ajj.tE1kD1vbB(1415024523 ^ 1414115443);
            }
        }

        private string ObjectSpecificPen {
            get {
                return bv.ajj.tE1kD1vbB(-480494090 ^ -482212468);
            }
        }
    }
}
