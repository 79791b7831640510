/*
 * Wraps a quadrant interval drawing for the web publish format with a fixed theme. GetTheme is
 * inherited, no extra parameters are added, and only the picker style in the template is non-null.
 */
using System.Collections.Generic;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class QuadrantLines : DrawingBase
    {
        public QuadrantLines(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {
        }

        /// <summary>
        /// Gives the namespace-qualified name of QuadrantIntervalObject.
        /// </summary>
        public static string EquivalentDrawing { get => typeof(QuadrantIntervalObject).ToString(); }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var methods = new List<string>();
                // The only accepted init method, in a list rebuilt on each read.
                methods.Add("FibanacciQuadrant");
                return methods;
            }
        }

        public override string GetClassName()
        {
            return "QuadrantLinesGroup";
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
