/*
 * Wraps a sine drawing for the web publish format with a fixed theme. GetTheme is inherited, no
 * extra parameters are written, and only the picker style is non-null in the template.
 */
using System.Collections.Generic;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class SineLine : DrawingBase
    {
        public SineLine(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {
        }

        /// <summary>
        /// Gives the namespace-qualified name of SinObject.
        /// </summary>
        public static string EquivalentDrawing { get => typeof(SinObject).ToString(); }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var methods = new List<string>();
                // Only an empty init method is accepted.
                methods.Add("");
                return methods;
            }
        }

        public override string GetClassName()
        {
            return "SineLineGroup";
        }

        /// <summary>
        /// Empty, so nothing is added beyond the base parameters.
        /// </summary>
        protected override void FillObjectSpecificParams(JToken json)
        {
        }

        protected override string ThemeTemplate { get => "{\r\n    'styleGroup': null,\r\n    'styleMain': null,\r\n    'styleText': null,\r\n    'styleEnd': null,\r\n    'stylePicker': {\r\n        'selectorColor': '#a2d9f2',\r\n        'selectorSize': 4\r\n    }\r\n}"; }
    }
}
