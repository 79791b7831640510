/*
 * Wraps a rectangle drawing for publishing: it names the matching drawing type, reports the init
 * methods it accepts, and builds a web theme from the rectangle's pen and brush. GetTheme parses a
 * fresh copy of the template and overwrites the line, stroke, dash and fill keys, so styleText
 * stays null and the end and picker styles keep their defaults. FillObjectSpecificParams adds no
 * keys.
 */
using System.Collections.Generic;
using System.Drawing;
using TickerChartLib;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Shapes;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class Rectangle : DrawingBase
    {
        public Rectangle(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {
        }

        public static string EquivalentDrawing { get => typeof(RectangleObject).ToString(); }

        /// <summary>
        /// A new two-entry list on each read; editing it changes nothing for later callers.
        /// </summary>
        public static List<string> AllowedInitMethods
        {
            get
            {
                var methods = new List<string>();
                methods.Add("PolyRect");
                methods.Add("Style1");
                return methods;
            }
        }

        public override string GetClassName()
        {
            return "RectangleGroup";
        }

        public override JToken GetTheme()
        {
            var theme = JToken.Parse(ThemeTemplate);

            theme["styleMain"]["lineColor"] = PublishChartService.Instance.ConvertToHex(((RectangleObject)_BaseObject).LinePen.Color); // htCl
            theme["styleMain"]["lineWidth"] = ((RectangleObject)_BaseObject).LinePen.Width; // htWi
            // The outline counts as stroked unless the pen is fully transparent: alpha 0 gives
            // false, any alpha from 1 to 255 gives true.
            theme["styleMain"]["lineStroke"] = ((RectangleObject)_BaseObject).LinePen.Alpha != 0;
            theme["styleMain"]["dashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((RectangleObject)_BaseObject).LinePen.DashStyle); // htDaSt
            theme["styleMain"]["fill"] = ((RectangleObject)_BaseObject).Brush.BrushStyle != BrushMapperStyle.none;
            // The brush alpha replaces the color's own alpha, so Brush.Alpha 128 over red becomes
            // ARGB(128, 255, 0, 0) before the RGBA conversion.
            var brushColor = Color.FromArgb(((RectangleObject)_BaseObject).Brush.Alpha, ((RectangleObject)_BaseObject).Brush.Color);
            theme["styleMain"]["fillColor"] = PublishChartService.Instance.ConvertToRGBA(brushColor);

            return theme;
        }

        /// <summary>
        /// Leaves the token unchanged; unlike the polyline, no "c" key is written for a rectangle.
        /// </summary>
        protected override void FillObjectSpecificParams(JToken json)
        {
        }

        /// <summary>
        /// Same single-quoted layout as the polyline template, with an extra lineStroke default of
        /// true.
        /// </summary>
        protected override string ThemeTemplate { get => "{\r\n    'styleGroup': null,\r\n    'styleMain': {\r\n        'lineColor': '#888888',\r\n        'lineWidth': 1,\r\n        'lineStroke': true,\r\n        'dashStyle': 1,\r\n        'fill': false,\r\n        'fillColor': 'rgba(255,127,80,50)'\r\n    },\r\n    'styleText': null,\r\n    'styleEnd': {\r\n        'curveStype': 0,\r\n        'arrowStart': 0,\r\n        'arrowEnd': 0\r\n    },\r\n    'stylePicker': {\r\n        'selectorColor': '#a2d9f2',\r\n        'selectorSize': 4\r\n    }\r\n}"; }
    }
}
