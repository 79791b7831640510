/*
 * Publishes time cycles under the class name TimeCycles, with no object-specific parameters and a
 * gray, 3-wide solid line template.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class TimeCycles : DrawingBase
    {
        public TimeCycles(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex) { }

        public static string EquivalentDrawing
        {
            // Full type name of TimeCyclesObject as a string, exposed statically so it can be read
            // without an instance.
            get { return typeof (TimeCyclesObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var AllowedInitMethods = new List<string>();
                AllowedInitMethods.Add("");
                return AllowedInitMethods;
            }
        }

        public override string GetClassName()
        {
            return "TimeCycles";
        } 

        /// <summary>
        /// Adds no keys to the JSON it is given.
        /// </summary>
        protected override void FillObjectSpecificParams(JToken json) { }

        protected override string ThemeTemplate
        {
            // lineWidth is written as the string "3", not a number.
            get { return "{\"lineStyle\":{ \"color\": \"#9f9d9d\", \"lineWidth\": \"3\", \"enabled\":true,\"lineType\":\"solid\" } }"; }
        }
    }
}
