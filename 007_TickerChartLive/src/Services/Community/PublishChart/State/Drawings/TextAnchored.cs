/*
 * Wraps an anchored text drawing for the web publish format. It declares single-point placement,
 * and GetPoints turns the first control point into a position relative to the chart area's width
 * and height. The rest of the theme and parameter handling comes from DrawingBase.
 */
using System.Collections.Generic;
using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Comments;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class TextAnchored : DrawingBase
    {
        public TextAnchored(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {
        }

        /// <summary>
        /// Gives the namespace-qualified name of AnchordTextAreaObject.
        /// </summary>
        public static string EquivalentDrawing { get => typeof(AnchordTextAreaObject).ToString(); }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var methods = new List<string>();
                methods.Add("AnchordText");
                return methods;
            }
        }

        public override string GetClassName()
        {
            return "TextAnchoredGroup";
        }

        protected override JToken GetCreatePointBehaviour()
        {
            // One couple with "Point" placement matches the single point that GetPoints returns.
            var behaviour = new JObject();
            behaviour["placement"] = "Point";
            behaviour["couples"] = 1;

            return behaviour;
        }

        protected override JArray GetPoints()
        {
            var points = new JArray();
            // A freshly parsed template per point; only xc and yc are overwritten.
            var point = JToken.Parse(PointTemplate);
            // Only the first control point is used, so at least one must exist.
            var location = _BaseObject.ToPointF(_BaseObject.ControlPoints[0]);

            // A location of Y 100 in a 400-high area gives yc 0.25. Since X and Y are floats, a
            // zero width or height yields infinity or NaN, not an exception.
            point["xc"] = location.X / _BaseObject.Area.Rect.Width;
            point["yc"] = location.Y / _BaseObject.Area.Rect.Height;
            points.Add(point);

            return points;
        }


        protected override string ThemeTemplate { get => "{\r\n    'styleGroup': null,\r\n    'styleMain': null,\r\n    'styleText': {\r\n        'labelBorderColor': '#000000',\r\n        'labelBorderColorT': '#000000',\r\n        'labelBorderThickness': 1,\r\n        'labelBorderThicknessT': 1,\r\n        'labelBackColor': '#ffffe0',\r\n        'labelBackColorT': '#ffffe0',\r\n        'labelForeColor': '#000000',\r\n        'labelForeColorT': '#000000',\r\n        'labelPadding': 5,\r\n        'labelPaddingT': 2\r\n    },\r\n    'styleEnd': null,\r\n    'stylePicker': {\r\n        'selectorColor': '#a2d9f2',\r\n        'selectorSize': 4\r\n    }\r\n}"; }
    }
}
