/*
 * Maps straight-line drawings to the web publish format. One class serves three web groups, chosen
 * by the wrapped object's InitMethod. GetTheme copies only the line pen into the theme and leaves
 * styleText null.
 */
using System.Collections.Generic;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Lines;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class Lines : DrawingBase
    {
        public Lines(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {
        }

        /// <summary>
        /// Gives the namespace-qualified name of LineObject. GetTheme, however, casts _BaseObject
        /// to TrendLine, so the wrapped object must be a TrendLine there or the cast throws.
        /// </summary>
        public static string EquivalentDrawing { get => typeof(LineObject).ToString(); }

        /// <summary>
        /// The three entries match the three cases in GetClassName. Adding an entry here needs a
        /// matching case there, or GetClassName returns null for it.
        /// </summary>
        public static List<string> AllowedInitMethods
        {
            get
            {
                var methods = new List<string>();
                methods.Add("");
                methods.Add("Parallel");
                methods.Add("SingleParallel");
                return methods;
            }
        }

        public override string GetClassName()
        {
            var method = _BaseObject.InitMethod;
            switch (method)
            {
                // An empty InitMethod selects the plain line group.
                case "":
                    return "LineGroup";
                case "Parallel":
                    return "LineParallelGroup";
                case "SingleParallel":
                    return "LineSingleParallelGroup";
                // Any other InitMethod, including null, ends here and yields null.
                default:
                    return null;
            }
        }

        public override JToken GetTheme()
        {
            // A freshly parsed token each call, so edits never alter the template.
            var theme = JToken.Parse(ThemeTemplate);

            theme["styleMain"]["lineColor"] = PublishChartService.Instance.ConvertToHex(((TrendLine)_BaseObject).LinePen.Color); // htCl
            theme["styleMain"]["lineWidth"] = ((TrendLine)_BaseObject).LinePen.Width; // htWi
            theme["styleMain"]["dashStyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((TrendLine)_BaseObject).LinePen.DashStyle); // htDaSt

            return theme;
        }

        /// <summary>
        /// Left empty, so these lines add nothing beyond the base parameters.
        /// </summary>
        protected override void FillObjectSpecificParams(JToken json)
        {
        }

        protected override string ThemeTemplate { get => "{\r\n    'styleGroup': null,\r\n    'styleMain': {\r\n        'lineColor': '#888888',\r\n        'lineWidth': 1,\r\n        'dashStyle': 1\r\n    },\r\n    'styleText': null,\r\n    'styleEnd': {\r\n        'curveStype': 0,\r\n        'arrowStart': 0,\r\n        'arrowEnd': 0\r\n    },\r\n    'stylePicker': {\r\n        'selectorColor': '#a2d9f2',\r\n        'selectorSize': 4\r\n    }\r\n}"; }
    }
}
