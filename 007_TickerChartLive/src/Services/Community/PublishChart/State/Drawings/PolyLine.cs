/*
 * Wraps a polygon drawing for publishing as a polyline group: it names the matching drawing type,
 * reports the init methods it accepts, and builds the web theme from the polygon's pen and brush.
 * GetTheme parses a fresh copy of the template on each call and fills only the line and fill keys,
 * leaving styleText null. FillObjectSpecificParams always sets "c" to true, marking the shape as
 * closed.
 */
using System.Collections.Generic;
using System.Drawing;
using TickerChartLib;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class PolyLine : DrawingBase
    {
        public PolyLine(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {
        }

        public static string EquivalentDrawing { get => typeof(TCPolygonObject).ToString(); }

        /// <summary>
        /// Built anew on every read, so changes to a returned list do not affect later reads.
        /// </summary>
        public static List<string> AllowedInitMethods
        {
            get
            {
                var methods = new List<string>();
                methods.Add("");
                return methods;
            }
        }

        public override string GetClassName()
        {
            return "PolylineGroup";
        }

        public override JToken GetTheme()
        {
            var theme = JToken.Parse(ThemeTemplate);

            theme["styleMain"]["lineColor"] = PublishChartService.Instance.ConvertToHex(((TCPolygonObject)_BaseObject).LinePen.Color); // htCl
            theme["styleMain"]["lineWidth"] = ((TCPolygonObject)_BaseObject).LinePen.Width; // htWi
            theme["styleMain"]["dashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((TCPolygonObject)_BaseObject).LinePen.DashStyle); // htDaSt
            // Fill is reported as on unless the brush style is none.
            theme["styleMain"]["fill"] = ((TCPolygonObject)_BaseObject).Brush.BrushStyle != BrushMapperStyle.none;
            // Color.FromArgb(alpha, color) keeps the brush color's RGB and replaces its alpha, so
            // alpha 50 over coral gives ARGB(50, 255, 127, 80), which ConvertToRGBA then writes as
            // the fill color.
            var brushColor = Color.FromArgb(((TCPolygonObject)_BaseObject).Brush.Alpha, ((TCPolygonObject)_BaseObject).Brush.Color);
            theme["styleMain"]["fillColor"] = PublishChartService.Instance.ConvertToRGBA(brushColor); // fiCl

            return theme;
        }

        protected override void FillObjectSpecificParams(JToken json)
        {
            json["c"] = true; // needs to close the polyline
        }

        /// <summary>
        /// Parsed on each GetTheme call; styleText is null because a polyline carries no text
        /// style.
        /// </summary>
        protected override string ThemeTemplate { get => "{\r\n    'styleGroup': null,\r\n    'styleMain': {\r\n        'lineColor': '#888888',\r\n        'lineWidth': 1,\r\n        'dashStyle': 1,\r\n        'fill': false,\r\n        'fillColor': 'rgba(255,127,80,50)'\r\n    },\r\n    'styleText': null,\r\n    'styleEnd': {\r\n        'curveStype': 0,\r\n        'arrowStart': 0,\r\n        'arrowEnd': 0\r\n    },\r\n    'stylePicker': {\r\n        'selectorColor': '#a2d9f2',\r\n        'selectorSize': 4\r\n    }\r\n}"; }
    }
}
