/*
 * Publishes a freehand pen stroke from the drawing library as a Brush drawing. Unlike the
 * control-point drawings, it serializes every point of the stroke, sets a round cap, and builds
 * its theme from the pen's color, width and dash style. Each cast assumes _BaseObject is a
 * PenObject.
 */
using System.Collections.Generic;
using System.Drawing;
using Common;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Shapes;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class BrushObject : DrawingBase
    {

        public BrushObject(BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex)
        {

        }

        public static string EquivalentDrawing
        {
            // The library type is PenObject even though this class and its class name say Brush.
            get { return typeof(PenObject).ToString();}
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
            return "Brush";
        }

        public override JToken GetTheme()
        {
            var themeInfo = JToken.Parse(ThemeTemplate);
            themeInfo["lineStyle"]["color"] = PublishChartService.Instance.ConvertToHex(((PenObject)_BaseObject).LinePen.Color);
            themeInfo["lineStyle"]["lineWidth"] = ((PenObject)_BaseObject).LinePen.Width;
            themeInfo["lineStyle"]["lineType"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((PenObject)_BaseObject).LinePen.DashStyle);

            return themeInfo;
        }

        protected override JArray GetPoints()
        {
            var points = new JArray();

            // Iterates the stroke's Points rather than ControlPoints, so the output grows with the
            // length of the stroke.
            foreach (var point in ((PenObject)_BaseObject).Points)
            {
                var jsonPoint = JToken.Parse(PointTemplate);

                // X holds an OLE Automation date: the whole part counts days and the fraction is
                // the time of day, so X = n + 0.5 is noon of day n.
                jsonPoint["date"] = ConversionUtils.ToString(System.DateTime.FromOADate(point.X));
                jsonPoint["value"] = point.Y;

                points.Add(jsonPoint);
            }
            return points;
        }

        protected override void FillObjectSpecificParams(JToken json)
        {
            json["capType"] = "Round";
        }

        protected override string ThemeTemplate {
            get { return "{\"lineStyle\":{ \"color\": \"#9f9d9d\",\"lineWidth\":1,\"lineType\":\"solid\"}}"; }
        }
    }
}
