/*
 * Publishes a circle from the library's Shapes.CircleObject under the class name Circle with the
 * init method POINTS. It always marks drawPoint as Origin and uses a gray 1-wide solid line
 * template.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class CircleObject : DrawingBase
    {
        public CircleObject(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex) {}

        public static string EquivalentDrawing
        {
            // The name is fully qualified because this class shares the name CircleObject with the
            // library type.
            get { return typeof (RalreVel.TickerDrawing.TechnicalDrawing.Shapes.CircleObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var AllowedInitMethods = new List<string>();
                AllowedInitMethods.Add("POINTS");
                return AllowedInitMethods;
            }
        }

        public override string GetClassName()
        {
            return "Circle";
        }

        protected override void FillObjectSpecificParams(JToken json)
        {
            // Set to the same constant whatever the object's state.
            json["drawPoint"] = "Origin";
        } 

        protected override string ThemeTemplate {
            get { return "{\"lineStyle\":{ \"color\": \"#9f9d9d\",\"lineWidth\":1,\"lineType\":\"solid\"}}"; }
        }
    }
}
