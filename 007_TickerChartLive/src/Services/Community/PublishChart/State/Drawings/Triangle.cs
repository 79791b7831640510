/*
 * Wraps a triangle drawing for the web publish format with a fixed theme. GetTheme is inherited,
 * no extra parameters are added, and styleMain in the template is null, so no line or fill style
 * is sent.
 */
using System.Collections.Generic;
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing.Shapes;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class Triangle : DrawingBase
    {
        public Triangle(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {
        }

        /// <summary>
        /// Gives the namespace-qualified name of TriangleObject.
        /// </summary>
        public static string EquivalentDrawing { get => typeof(TriangleObject).ToString(); }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var methods = new List<string>();
                // "DrawTriangle" is the only accepted init method.
                methods.Add("DrawTriangle");
                return methods;
            }
        }

        public override string GetClassName()
        {
            return "TriangleGroup";
        }

        /// <summary>
        /// Empty, so only the base parameters are written.
        /// </summary>
        protected override void FillObjectSpecificParams(JToken json)
        {
        }

        protected override string ThemeTemplate { get => "{\r\n    'styleGroup': null,\r\n    'styleMain': null,\r\n    'styleText': null,\r\n    'styleEnd': null,\r\n    'stylePicker': {\r\n        'selectorColor': '#a2d9f2',\r\n        'selectorSize': 4\r\n    }\r\n}"; }
    }
}
