/*
 * Publishes marker arrows: one library type covers four markers, chosen by the object's init
 * method. GetClassName turns that init method into the marker's class name. GetTheme returns the
 * template unchanged, so the object's own pen never affects the published style.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Comments.Arrows;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class Arrows : DrawingBase
    {
        public Arrows(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex) {}

        public static string EquivalentDrawing
        {
            get { return typeof (ArrowsObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var AllowedInitMethods = new List<string>();
                AllowedInitMethods.Add("MARKERUP");
                AllowedInitMethods.Add("MARKERCIRCLE");
                AllowedInitMethods.Add("MARKERDOWN");
                AllowedInitMethods.Add("MARKEREXIT");
                return AllowedInitMethods;
            }
        }

        public override string GetClassName()
        {
            // The match is exact and case-sensitive. An init method such as "MarkerUp", or any
            // value outside the four allowed ones, falls to the default and yields null.
            switch (_BaseObject.InitMethod)
            {
                case "MARKERUP":
                    return "MarkerUp";
                case "MARKERCIRCLE":
                    return "MarkerCircle";
                case "MARKERDOWN":
                    return "MarkerDown";
                case "MARKEREXIT":
                    return "MarkerExit";
                default:
                    return null;
            }
        }

        protected override void FillObjectSpecificParams(JToken jsonData) {}

        public override JToken GetTheme()
        {
            // The template is parsed fresh on each call, so callers can edit the returned token
            // without touching later results.
            return JToken.Parse(ThemeTemplate);
        }

        protected override string ThemeTemplate
        {
            get { return "{ \"lineStyle\":{ \"color\":\"#9f9d9d\",\"lineWidth\":2,\"lineType\":\"solid\" }, \"hitBoxBackgroundColor\":\"red\"}"; }
        }
    }
}
