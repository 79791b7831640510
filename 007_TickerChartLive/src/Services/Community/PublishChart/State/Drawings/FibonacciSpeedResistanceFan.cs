/*
 * Turns a speed-resistance fan drawing into JSON for the publish-chart state.
 * FillObjectSpecificParams makes two passes with the same pen template, one over Split with Pens
 * and one over TimeSplit with TimePens, and writes each resulting array under its own key in
 * jsonData. Both passes share the drawing's Transparet alpha and its font size. GetTheme fills a
 * parsed template from MiddleLinePen and chooses the four edge labels from how the first two
 * control points are ordered. _BaseObject is cast to FiboSpeedResistanceFanObject throughout, so
 * it must hold that type.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Drawing;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings {

    public class FibonacciSpeedResistanceFan : DrawingBase {

        /// <summary>
        /// Hands the drawing and its area index to DrawingBase unchanged, then calls bw.ajz.adtl
        /// with no arguments.
        /// </summary>
        public FibonacciSpeedResistanceFan(RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex) { bw.ajz.adtl(); }

        public static string EquivalentDrawing { get { return typeof(RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject).ToString(); } }

        /// <summary>
        /// Builds a new one-entry list on every read, so changes to it stay with the caller.
        /// </summary>
        public static List<string> AllowedInitMethods {
            get {
                List<string> toRet = new List<string>();
                toRet.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072512422));
                return toRet;
            }
        }

        public override string GetClassName() {
            return bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 246127666);
        }

        protected override void FillObjectSpecificParams(JToken jsonData) {
            JArray pens = new JArray();

            // Declared once and reused by both loops. Each iteration reassigns drawingPen from a
            // fresh parse, so no array ends up holding the same token twice.
            JToken drawingPen;
            Color transparentColor;
            // Pens is read at the same index as Split and must hold at least Split.Length entries,
            // or the loop throws IndexOutOfRangeException. An empty Split yields an empty array
            // under the key.
            for (int i = 0; i < ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).Split.Length; i++) {
                drawingPen = JToken.Parse(ObjectSpecificPen);
                drawingPen[bv.ajj.tE1kD1vbB(169260964 ^ 168539104)] = true;
                drawingPen[bv.ajj.tE1kD1vbB(-1755728575 ^ -1755725835)] = ((RalreVel.TickerDrawing.TechnicalDrawing.Bases.MultiLevelObjectsBase)((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject)).Split[i];
                drawingPen[bv.ajj.tE1kD1vbB(834744009 ^ 836474101)][bv.ajj.tE1kD1vbB(424768675 ^ 424398671)][bv.ajj.tE1kD1vbB(~92743403 ^ -94215210)] = PublishChartService.Instance.ConvertToHex(((RalreVel.TickerDrawing.TechnicalDrawing.Bases.MultiLevelObjectsBase)((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject)).Pens[i].Color);
                drawingPen[bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 96808437)][bv.ajj.tE1kD1vbB(784771252 ^ 786174808)][bv.ajj.tE1kD1vbB(2086189940 ^ 2084700584)] = ((RalreVel.TickerDrawing.TechnicalDrawing.Bases.MultiLevelObjectsBase)((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject)).Pens[i].Width;
                drawingPen[bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1401675706)][bv.ajj.tE1kD1vbB(~1006863667 ^ -1008287456)][bv.ajj.tE1kD1vbB(72006433 ^ 72352203)] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((RalreVel.TickerDrawing.TechnicalDrawing.Bases.MultiLevelObjectsBase)((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject)).Pens[i].DashStyle);
                // Transparet is applied as alpha to the pen color. For example, Transparet 0 gives
                // a fully transparent RGBA entry, while both hex entries still receive the
                // unmodified pen color. A value outside 0 to 255 makes Color.FromArgb throw
                // ArgumentException.
                transparentColor = Color.FromArgb(((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).Transparet, ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).Pens[i].Color);

                drawingPen[bv.ajj.tE1kD1vbB(-525581976 ^ -524879020)][bv.ajj.tE1kD1vbB(-1998023678 ^ -1997393926)][bv.ajj.tE1kD1vbB(-407308164 ^ -408796246)] = PublishChartService.Instance.ConvertToRGBA(transparentColor);
                // Every level carries the same font size, taken from the drawing's ObjectFont
                // rather than from its pen.
                drawingPen[bv.ajj.tE1kD1vbB(1415024523 ^ 1414346167)][bv.ajj.tE1kD1vbB(-1753100291 ^ -1751419711)][bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1673861268)] = ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).ObjectFont.TextFont.Size;
                drawingPen[bv.ajj.tE1kD1vbB(424768675 ^ 424398495)][bv.ajj.tE1kD1vbB(913000465 ^ 913437485)][bv.ajj.tE1kD1vbB(1503303668 ^ 1501572130)] = PublishChartService.Instance.ConvertToHex(((RalreVel.TickerDrawing.TechnicalDrawing.Bases.MultiLevelObjectsBase)((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject)).Pens[i].Color);
                // These two entries are fixed strings from the lookup, the same for every level.
                drawingPen[bv.ajj.tE1kD1vbB(1574807925 ^ 1573327689)][bv.ajj.tE1kD1vbB(-1681582116 ^ -1679840032)][bv.ajj.tE1kD1vbB(-1547446362 ^ -1545764592)] = bv.ajj.tE1kD1vbB(1484074736 ^ 1483702744);
                drawingPen[bv.ajj.tE1kD1vbB(-1753100291 ^ -1751419455)][bv.ajj.tE1kD1vbB(-1290911907 ^ -1290501023)][bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23773294)] = bv.ajj.tE1kD1vbB(112865589 << 1 ^ 225711322);
                pens.Add(drawingPen);
            }

            // The level array is stored under its own key, separate from the time array written
            // after the second loop.
            jsonData[bv.ajj.tE1kD1vbB(-768111350 ^ -769023902)] = pens;

            JArray Times = new JArray();
            // Mirrors the first pass but reads TimeSplit and TimePens, so TimePens must hold at
            // least TimeSplit.Length entries. An empty TimeSplit still writes an empty array.
            for (int i = 0; i < ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).TimeSplit.Length; i++) {
                drawingPen = JToken.Parse(ObjectSpecificPen);
                drawingPen[bv.ajj.tE1kD1vbB(-92476199 ^ -94246755)] = true;
                drawingPen[bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402040114)] = ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).TimeSplit[i];
                drawingPen[bv.ajj.tE1kD1vbB(-211376123 ^ -209972679)][bv.ajj.tE1kD1vbB(-390272926 ^ -391752818)][bv.ajj.tE1kD1vbB(1190242219 ^ 1189813609)] = PublishChartService.Instance.ConvertToHex(((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).TimePens[i].Color);
                drawingPen[bv.ajj.tE1kD1vbB(-1253007126 ^ -1253434666)][bv.ajj.tE1kD1vbB(112865589 << 1 ^ 225368454)][bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1289616103)] = ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).TimePens[i].Width;
                drawingPen[bv.ajj.tE1kD1vbB(1494326397 ^ 1493902913)][bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264622228)][bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199759040)] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).TimePens[i].DashStyle);

                // The same Transparet alpha is applied to the time pens, so both pen sets share
                // one transparency.
                transparentColor = Color.FromArgb(((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).Transparet, ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).TimePens[i].Color);
                drawingPen[bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -199758954)][bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1673861156)][bv.ajj.tE1kD1vbB(-92476199 ^ -93956337)] = PublishChartService.Instance.ConvertToRGBA(transparentColor);
                // The time entries reuse the drawing-wide font size and, below, their own pair of
                // fixed strings.
                drawingPen[bv.ajj.tE1kD1vbB(1484074736 ^ 1483707596)][bv.ajj.tE1kD1vbB(-1253007126 ^ -1253434410)][bv.ajj.tE1kD1vbB(2086189940 ^ 2084700220)] = ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).ObjectFont.TextFont.Size;
                drawingPen[bv.ajj.tE1kD1vbB(2102383723 ^ 2102750807)][bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1082169532)][bv.ajj.tE1kD1vbB(-370388556 ^ -369694110)] = PublishChartService.Instance.ConvertToHex(((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).TimePens[i].Color);
                drawingPen[bv.ajj.tE1kD1vbB(240627106 ^ 239933342)][bv.ajj.tE1kD1vbB(-340941255 ^ -340321019)][bv.ajj.tE1kD1vbB(1484074736 ^ 1483438150)] = bv.ajj.tE1kD1vbB(-618471139 ^ -617066955);
                drawingPen[bv.ajj.tE1kD1vbB(-618471139 ^ -617063647)][bv.ajj.tE1kD1vbB(2001257685 ^ 2001895401)][bv.ajj.tE1kD1vbB(2102383723 ^ 2102515015)] = bv.ajj.tE1kD1vbB(-390272926 ^ -391755910);
                Times.Add(drawingPen);
            }

            // Replaces any value already stored under this key in jsonData.
            jsonData[bv.ajj.tE1kD1vbB(-2089833703 ^ -2089681461)] = Times;
        }

        public override JToken GetTheme() {
            JToken theme = JToken.Parse(ThemeTemplate);
            // The middle-line entries come only from MiddleLinePen, independent of both level pen
            // arrays.
            theme[bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60372766)][bv.ajj.tE1kD1vbB(-1624486835 ^ -1623787889)] = PublishChartService.Instance.ConvertToHex(((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).MiddleLinePen.Color);
            theme[bv.ajj.tE1kD1vbB(590435108 ^ -334067700 ^ -818060868)][bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 977350003)] = ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).MiddleLinePen.Width;
            theme[bv.ajj.tE1kD1vbB(1484074736 ^ 1483707492)][bv.ajj.tE1kD1vbB(-1658829411 ^ -1657077897)] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).MiddleLinePen.DashStyle);
            // True when MiddleLinePen.Alpha is non-zero.
            theme[bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1289616047)][bv.ajj.tE1kD1vbB(1017330724 ^ 1018791716)] = ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).MiddleLinePen.Alpha != 0;
            // True only when Transparet is greater than zero.
            theme[bv.ajj.tE1kD1vbB(-639118046 ^ -637929300)] = ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).Transparet > 0;
            // Needs at least two control points, or the indexing fails. With points (10,200) and
            // (50,100), Y0 200 is greater than Y1 100, so this key gets TopLable and the next gets
            // BottomLable. Equal Y values fall to the else branch and swap them.
            theme[bv.ajj.tE1kD1vbB(638094120 << 3 ^ 811208618)] = (_BaseObject.ControlPoints[0].Y > _BaseObject.ControlPoints[1].Y) ? ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).TopLable : ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).BottomLable;
            theme[bv.ajj.tE1kD1vbB(1508572833 ^ 1509206441)] = (_BaseObject.ControlPoints[0].Y > _BaseObject.ControlPoints[1].Y) ? ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).BottomLable : ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).TopLable;
            // The same rule on X: with X0 10 not greater than X1 50, this key gets RightLable and
            // the next gets LeftLable. Equal X values also take the else branch.
            theme[bv.ajj.tE1kD1vbB(-211376123 ^ -210174167)] = (_BaseObject.ControlPoints[0].X > _BaseObject.ControlPoints[1].X) ? ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).LeftLable : ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).RightLable;
            theme[bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955732373)] = (_BaseObject.ControlPoints[0].X > _BaseObject.ControlPoints[1].X) ? ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).RightLable : ((RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans.FiboSpeedResistanceFanObject)_BaseObject).LeftLable;
            return theme;
        }

        /// <summary>
        /// Must parse as JSON and already contain the nested objects GetTheme indexes into, since a
        /// missing outer key makes the nested assignment throw NullReferenceException.
        /// </summary>
        protected override string ThemeTemplate {
            get {
                return bv.ajj.tE1kD1vbB(1384818230 ^ 1385492824);
            }
        }

        /// <summary>
        /// Parsed once per entry in both loops. It must hold the nested objects the three-level
        /// assignments reach into.
        /// </summary>
        private string ObjectSpecificPen {
            get {
                return bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955731305);
            }
        }
    }
}
