/*
 * Publishes an arrow line segment under the class name ArrowLineSegment with the single init
 * method DATE. It adds no object-specific parameters and supplies a theme template with separate
 * line and arrow styles.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Lines;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class ArrowLineSegment : DrawingBase
    {
        public ArrowLineSegment(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex) {}

        public static string EquivalentDrawing
        {
            get { return typeof(ArrowLineObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get
            {
                // A new list is built on each get, so a caller that edits it cannot change what
                // later reads return.
                var AllowedInitMethods = new List<string>();
                AllowedInitMethods.Add("DATE");
                return AllowedInitMethods;
            }
        }

        public override string GetClassName()
        {
            return "ArrowLineSegment";
        }

        protected override void FillObjectSpecificParams(JToken json) { }

        protected override string ThemeTemplate
        {
            // The shaft has line width 1 and the arrow has width 2, both gray and solid.
            get { return "{\"lineStyle\":{ \"color\": \"#9f9d9d\",\"lineWidth\":1,\"enabled\":true,\"lineType\":\"solid\"},\"arrowStyle\":{ \"color\": \"#9f9d9d\",\"lineWidth\":2,\"enabled\":true,\"lineType\":\"solid\"}}"; }
        }
    }
}
