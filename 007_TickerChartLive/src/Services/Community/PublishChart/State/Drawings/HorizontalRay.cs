/*
 * Wraps a horizontal ray drawing for publishing: it names the matching drawing type and the init
 * methods it accepts, and turns the drawing's pen and text font into a web theme JSON. GetTheme
 * parses the template into a new token on every call and overwrites only the line and text keys,
 * so styleGroup, styleEnd and stylePicker keep their template values. FillObjectSpecificParams
 * writes the line's string form under the key "c".
 */
using System.Collections.Generic;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Lines;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class HorizontalRay : DrawingBase
    {
        public HorizontalRay(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {
        }

        /// <summary>
        /// Full type name, with namespace, as Type.ToString returns it, of the drawing class this
        /// wrapper stands for.
        /// </summary>
        public static string EquivalentDrawing { get => typeof(SingleLineObject).ToString(); }

        /// <summary>
        /// Only drawings created with the "HorizLineX" method or the drawing toolbar's ray are handled
        /// here. A new list is built on each read, so callers may change it freely.
        /// </summary>
        public static List<string> AllowedInitMethods
        {
            get
            {
                var methods = new List<string>();
                methods.Add("HorizLineX");
                methods.Add("DirectionSingleLine");
                return methods;
            }
        }

        public override string GetClassName()
        {
            return "HorizontalRayGroup";
        }

        public override JToken GetTheme()
        {
            var theme = JToken.Parse(ThemeTemplate);

            // The base object is cast to SingleLineObject here and to LineGroupTextObject below,
            // so it must be both; a failed cast throws InvalidCastException before any theme is
            // returned.
            theme["styleMain"]["lineColor"] = PublishChartService.Instance.ConvertToHex(((SingleLineObject)_BaseObject).LinePen.Color); // htCl
            theme["styleMain"]["lineWidth"] = ((SingleLineObject)_BaseObject).LinePen.Width; // htWi
            theme["styleMain"]["dashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((SingleLineObject)_BaseObject).LinePen.DashStyle); // htDaSt
            theme["styleText"]["textSize"] = ((LineGroupTextObject)_BaseObject).ObjectFont.TextFont.Size; // txSi
            theme["styleText"]["textColor"] = PublishChartService.Instance.ConvertToHex(((LineGroupTextObject)_BaseObject).ObjectFont.TextBrush.Color); // txFoCl
            theme["styleText"]["textHorizAlign"] = PublishChartService.Instance.ConvertHorizontalStringAlignmentToWebFormat(((LineGroupTextObject)_BaseObject).ObjectFont.Alignment); // txSiLiT
            // Both text alignments come from the one Alignment value, each through its own
            // converter.
            theme["styleText"]["textVerticalAlign"] = PublishChartService.Instance.ConvertVerticalStringAlignmentToWebFormat(((LineGroupTextObject)_BaseObject).ObjectFont.Alignment);

            return theme;
        }

        protected override void FillObjectSpecificParams(JToken json)
        {
            // Sets or overwrites the "c" entry of the given token with the line's GetStr result.
            json["c"] = ((SingleLineObject)_BaseObject).GetStr();
        }

        /// <summary>
        /// Single-quoted JSON, which JToken.Parse accepts; its values stay as defaults for every
        /// key GetTheme does not overwrite.
        /// </summary>
        protected override string ThemeTemplate { get => "{\r\n    'styleGroup': null,\r\n    'styleMain': {\r\n        'lineColor': '#888888',\r\n        'lineWidth': 1,\r\n        'dashStyle': 1\r\n    },\r\n    'styleText': {\r\n        'textSize': 8.25,\r\n        'textColor': '#696969',\r\n        'textHorizAlign': '0',\r\n        'textVerticalAlign': '0'\r\n    },\r\n    'styleEnd': {\r\n        'curveStype': 0,\r\n        'arrowStart': 0,\r\n        'arrowEnd': 0\r\n    },\r\n    'stylePicker': {\r\n        'selectorColor': '#a2d9f2',\r\n        'selectorSize': 4\r\n    }\r\n}"; }
    }
}
