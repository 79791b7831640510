/*
 * Wraps an anchored note for the web publish format. Besides the group name and template, it
 * declares that the drawing is placed by a single point. GetPoints turns the first control point
 * into coordinates relative to the chart area's size.
 */
using System.Collections.Generic;
using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Comments;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class NoteAnchored : DrawingBase
    {
        public NoteAnchored(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {
        }

        /// <summary>
        /// Gives the namespace-qualified name of AnchordNoteTextObject.
        /// </summary>
        public static string EquivalentDrawing { get => typeof(AnchordNoteTextObject).ToString(); }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var methods = new List<string>();
                methods.Add("AnchordNote");
                return methods;
            }
        }

        public override string GetClassName()
        {
            return "NoteAnchoredGroup";
        }


        protected override JToken GetCreatePointBehaviour()
        {
            // "Point" placement with one couple matches the single point that GetPoints emits.
            var behaviour = new JObject();
            behaviour["placement"] = "Point";
            behaviour["couples"] = 1;

            return behaviour;
        }

        protected override JArray GetPoints()
        {
            var points = new JArray();
            // The template is parsed anew, so only xc and yc change and its other fields keep
            // their defaults.
            var point = JToken.Parse(PointTemplate);
            // Only ControlPoints[0] is read, so the object needs at least one control point; any
            // further points are ignored here.
            var location = _BaseObject.ToPointF(_BaseObject.ControlPoints[0]);

            // Dividing by the area size gives a fraction: X 150 in a 600-wide area yields xc 0.25.
            // The location is a PointF, so the division is floating-point, and a zero width or
            // height gives infinity or NaN rather than an exception.
            point["xc"] = location.X / _BaseObject.Area.Rect.Width;
            point["yc"] = location.Y / _BaseObject.Area.Rect.Height;
            points.Add(point);

            return points;
        }

        protected override string ThemeTemplate { get => "{\r\n    'styleGroup': null,\r\n    'styleMain': null,\r\n    'styleText': {\r\n        'labelBorderColor': '#000000',\r\n        'labelBorderColorT': '#000000',\r\n        'labelBorderThickness': 1,\r\n        'labelBorderThicknessT': 1,\r\n        'labelBackColor': '#ffffe0',\r\n        'labelBackColorT': '#ffffe0',\r\n        'labelForeColor': '#000000',\r\n        'labelForeColorT': '#000000',\r\n        'labelPadding': 5,\r\n        'labelPaddingT': 2\r\n    },\r\n    'styleEnd': null,\r\n    'stylePicker': {\r\n        'selectorColor': '#a2d9f2',\r\n        'selectorSize': 4\r\n    }\r\n}"; }
    }
}
