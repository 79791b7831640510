/*
 * Wraps a Tirone interval drawing for the web publish format with a fixed theme. GetTheme is
 * inherited, no extra parameters are added, and only the picker style in the template is non-null.
 */
using System.Collections.Generic;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class TironeLevels : DrawingBase
    {
        public TironeLevels(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {
        }

        /// <summary>
        /// Gives the namespace-qualified name of TironeIntervalsObject.
        /// </summary>
        public static string EquivalentDrawing { get => typeof(TironeIntervalsObject).ToString(); }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var methods = new List<string>();
                // The single accepted init method; the list is rebuilt on each read.
                methods.Add("TironeIntervals");
                return methods;
            }
        }

        public override string GetClassName()
        {
            return "TironeLevelsGroup";
        }

        /// <summary>
        /// Empty, so nothing beyond the base parameters is written.
        /// </summary>
        protected override void FillObjectSpecificParams(JToken json)
        {
        }

        protected override string ThemeTemplate { get => "{\r\n    'styleGroup': null,\r\n    'styleMain': null,\r\n    'styleText': null,\r\n    'styleEnd': null,\r\n    'stylePicker': {\r\n        'selectorColor': '#a2d9f2',\r\n        'selectorSize': 4\r\n    }\r\n}"; }
    }
}
