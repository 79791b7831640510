/*
 * Turns a fan drawing into JSON for the publish-chart state. FillObjectSpecificParams emits one
 * pen object per entry of the drawing's Split array, and GetTheme fills a theme from the
 * application's current default drawing color plus fixed values. Both start from JSON text
 * returned by ThemeTemplate or ObjectSpecificPen and parse it anew on each use, so edits never
 * carry over into the templates or between pens. _BaseObject is cast to FiboFanObject throughout,
 * so it must hold that type or an InvalidCastException is thrown.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Drawing;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings {

    public class FibonacciFan : DrawingBase {

        /// <summary>
        /// Hands the drawing and its area index to DrawingBase unchanged, then calls bw.ajz.adtl
        /// with no arguments.
        /// </summary>
        public FibonacciFan(RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex) { bw.ajz.adtl(); }

        /// <summary>
        /// Gives the namespace-qualified name of FiboFanObject, as produced by Type.ToString.
        /// </summary>
        public static string EquivalentDrawing { get { return typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboFanObject).ToString(); } }

        /// <summary>
        /// Builds a new one-entry list on every read, so a caller that changes it alters no shared
        /// state.
        /// </summary>
        public static List<string> AllowedInitMethods {
            get {
                List<string> toRet = new List<string>();
                toRet.Add(bv.ajj.tE1kD1vbB(~1263060976 ^ -1264189913));
                return toRet;
            }
        }

        public override string GetClassName() {
            return bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1673652294);
        }

        protected override void FillObjectSpecificParams(JToken jsonData) {
            JArray pens = new JArray();
            // Split sets the count while Pens is read at the same index, so Pens must hold at
            // least Split.Length entries or the loop throws IndexOutOfRangeException; an empty
            // Split yields an empty pen array.
            for (int i = 0; i < ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboFanObject)_BaseObject).Split.Length; i++) {
                JToken drawingPen = JToken.Parse(ObjectSpecificPen);
                drawingPen[bv.ajj.tE1kD1vbB(169260964 ^ 168539104)] = true;
                drawingPen[bv.ajj.tE1kD1vbB(-2119370360 ^ -2119371972)] = ((RalreVel.TickerDrawing.TechnicalDrawing.Bases.MultiLevelObjectsBase)((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboFanObject)_BaseObject)).Split[i];
                drawingPen[bv.ajj.tE1kD1vbB(1163703703 ^ 1162219435)][bv.ajj.tE1kD1vbB(757968624 ^ 758584604)][bv.ajj.tE1kD1vbB(592191197 ^ 592880671)] = PublishChartService.Instance.ConvertToHex(((RalreVel.TickerDrawing.TechnicalDrawing.Bases.MultiLevelObjectsBase)((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboFanObject)_BaseObject)).Pens[i].Color);
                drawingPen[bv.ajj.tE1kD1vbB(169260964 ^ 168562072)][bv.ajj.tE1kD1vbB(1190242219 ^ 1189813319)][bv.ajj.tE1kD1vbB(373569671 ^ 375292507)] = ((RalreVel.TickerDrawing.TechnicalDrawing.Bases.MultiLevelObjectsBase)((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboFanObject)_BaseObject)).Pens[i].Width;
                drawingPen[bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 18212474)][bv.ajj.tE1kD1vbB(112865589 << 1 ^ 225368454)][bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 138725029)] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((RalreVel.TickerDrawing.TechnicalDrawing.Bases.MultiLevelObjectsBase)((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboFanObject)_BaseObject)).Pens[i].DashStyle);
                // Transparet becomes the alpha of the level's pen color: Transparet 128 on an
                // opaque pen keeps its RGB at alpha 128, and a value outside 0 to 255 makes
                // Color.FromArgb throw ArgumentException. The hex entries receive the pen color
                // without this alpha override.
                Color c = Color.FromArgb(((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboFanObject)_BaseObject).Transparet, ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboFanObject)_BaseObject).Pens[i].Color);
                drawingPen[bv.ajj.tE1kD1vbB(-618471139 ^ -617063647)][bv.ajj.tE1kD1vbB(-1753100291 ^ -1751419899)][bv.ajj.tE1kD1vbB(-1998023678 ^ -1997393964)] = PublishChartService.Instance.ConvertToRGBA(c);
                drawingPen[bv.ajj.tE1kD1vbB(-1755728575 ^ -1757212803)][bv.ajj.tE1kD1vbB(-805057894 ^ -803638874)][bv.ajj.tE1kD1vbB(-2089833703 ^ -2089479985)] = PublishChartService.Instance.ConvertToHex(((RalreVel.TickerDrawing.TechnicalDrawing.Bases.MultiLevelObjectsBase)((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboFanObject)_BaseObject)).Pens[i].Color);
                pens.Add(drawingPen);
            }

            // Assigning by key replaces any value already stored under that key in jsonData.
            jsonData[bv.ajj.tE1kD1vbB(-553394129 ^ -551695033)] = pens;
        }

        public override JToken GetTheme() {
            JToken theme = JToken.Parse(ThemeTemplate);
            // This color is read from the application's current theme, not from the drawing; the
            // 1, Solid and 2 set next are fixed whatever the drawing holds.
            theme[bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 331077896)][bv.ajj.tE1kD1vbB(-1536875249 ^ -1535139891)] = PublishChartService.Instance.ConvertToHex(ObtaRia.Main.CurrentTheme.ChartDrawings_DefaultColor);
            theme[bv.ajj.tE1kD1vbB(-340941255 ^ -340554943)][bv.ajj.tE1kD1vbB(72006433 ^ 72352253)] = 1;
            theme[bv.ajj.tE1kD1vbB(~1263060976 ^ -1263987337)][bv.ajj.tE1kD1vbB(-765338072 ^ -763665214)] = PublishChartService.Instance.ConvertDashStyleToWebFormat(System.Drawing.Drawing2D.DashStyle.Solid);
            theme[bv.ajj.tE1kD1vbB(-2089833703 ^ -2089712031)][bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1202095832)] = 2;
            // True whenever Transparet is non-zero.
            theme[bv.ajj.tE1kD1vbB(766298353 ^ 766698879)] = ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboFanObject)_BaseObject).Transparet != 0;
            return theme;
        }

        /// <summary>
        /// Must parse as JSON and already contain the nested objects GetTheme indexes into. A
        /// missing outer key returns null from the indexer, and the nested assignment then throws
        /// NullReferenceException.
        /// </summary>
        protected override string ThemeTemplate {
            get {
                return bv.ajj.tE1kD1vbB(-1658829411 ^ -1656877525);
            }
        }

        private string ObjectSpecificPen {
            get {
                return bv.ajj.tE1kD1vbB(-211376123 ^ -210202497);
            }
        }
    }
}
