/*
 * Describes a TimeZoneObject as a "CyclicLines" record: DrawingBase.GetOptions supplies
 * visibility, lock flags, id and one point per control point, and this class adds only the class
 * name and a fixed theme that no field of the object changes.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

using Common;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public partial class CyclicLines : DrawingBase
    { 
        public CyclicLines(BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex)
        {
            Paths.enterMethod();
        }


        /// <summary>
        /// Static, so it hides the throwing DrawingBase.EquivalentDrawing rather than overriding
        /// it; only access through this class's name returns the full TimeZoneObject type name.
        /// </summary>
        public static string EquivalentDrawing
        {
            get { return typeof(TimeZoneObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get { return new List<string>() { "PreferredDistance" }; }
        }

        public override string GetClassName()
        {
            return "CyclicLines";
        }

        protected override void FillObjectSpecificParams(JToken json)
        {
        }

        /// <summary>
        /// Parsed unchanged by the inherited GetTheme, so the line color and label settings never
        /// reflect the source object's pen.
        /// </summary>
        protected override string ThemeTemplate
        {
            get
            {
                return
                    "{\"line\":{\"color\":\"#FF7F00\",\"thickness\":1},\"show_labels\":true,\"use_c_label\":false,\"tc_label\":\"Cyclic\",\"show_cycle_middle\":false,\"middle_color\":\"#738ae6\",\"mnc_label\":\"\",\"date_format\":\"MM-DD-YYYY\",\"custom_color\":true,\"tc_visible\":true,\"tc_color\":\"#FF7F00\"}";
            }
        }
    }
}
