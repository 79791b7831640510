/*
 * Wraps a three-drives pattern drawing for the web publish format with a fixed theme. GetTheme is
 * inherited, FillObjectSpecificParams adds nothing, and only the picker style in the template has
 * values.
 */
using System.Collections.Generic;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class ThreeDrivesPattern : DrawingBase
    {
        public ThreeDrivesPattern(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {
        }

        /// <summary>
        /// Gives the namespace-qualified name of ThreeDriversPatternObject.
        /// </summary>
        public static string EquivalentDrawing { get => typeof(ThreeDriversPatternObject).ToString(); }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var methods = new List<string>();
                // The only accepted init method, in a list rebuilt on each read.
                methods.Add("ThreeDriversPattern");
                return methods;
            }
        }

        public override string GetClassName()
        {
            return "ThreeDrivesPatternGroup";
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
