/*
 * Describes an Andrews pitchfork for publishing. It accepts only the Andrews init method, reports
 * the class name AndrewsPitchfork, and adds no extra parameters. Its theme template is a gray,
 * width 3, solid line.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class AndrewsPitchfork : DrawingBase
    {
        public AndrewsPitchfork(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex) { }

        public static string EquivalentDrawing
        {
            get { return typeof (PitchForkObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var AllowedInitMethods = new List<string>();
                AllowedInitMethods.Add("Andrews");
                return AllowedInitMethods;
            }
        }

        public override string GetClassName()
        {
            return "AndrewsPitchfork";
        }

        /// <summary>
        /// Adds no object-specific keys to the JSON.
        /// </summary>
        protected override void FillObjectSpecificParams(JToken json) { }

        protected override string ThemeTemplate {
            // lineWidth is the string "3" here, unlike the numeric widths in most sibling
            // templates.
            get { return "{\"lineStyle\":{ \"color\": \"#9f9d9d\", \"lineWidth\": \"3\", \"enabled\":true,\"lineType\":\"solid\" } }"; }
        }

    }
}
