/*
 * Maps an angle line drawing onto the published chart JSON. It uses a hex line color with no alpha
 * and no enabled flag. Instead of an end point, it sends the line's angle in radians and its
 * length, measured between the first two control points.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Lines;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class AngleLineSegment : DrawingBase
    {
        public AngleLineSegment(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex) {}

        public static string EquivalentDrawing
        {
            get { return typeof(AngleLineObject).ToString(); }
        }

        /// <summary>
        /// The single allowed init method is an empty string, and a new list is built on each read.
        /// </summary>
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
            return "AngleLineSegment";
        }

        public override JToken GetTheme()
        {
            var themeInfo = JToken.Parse(ThemeTemplate);
            // ConvertToHex takes only the pen color, so the pen's alpha is not carried into the
            // theme.
            themeInfo["lineStyle"]["color"] = PublishChartService.Instance.ConvertToHex(((AngleLineObject)_BaseObject).LinePen.Color);
            themeInfo["lineStyle"]["lineWidth"] = ((AngleLineObject)_BaseObject).LinePen.Width;
            themeInfo["lineStyle"]["lineType"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((AngleLineObject)_BaseObject).LinePen.DashStyle);

            return themeInfo;
        }

        protected override void FillObjectSpecificParams(JToken json)
        {
            // Degrees become radians and the sign is flipped. For example, 30 degrees gives 30 ×
            // -1 × π / 180 ≈ -0.5236.
            json["lineAngle"] = ((AngleLineObject) _BaseObject).LineAngle* -1f * Math.PI / 180;
            // The control points go through ToPoints before the distance is measured, so the
            // length is taken in that converted space rather than in date and value units. At
            // least two control points are needed.
            var points = _BaseObject.ToPoints(_BaseObject.ControlPoints);
            var distance = GraphicsUtil.Distance(points[0], points[1]);
            json["lineLength"] = distance;
        } 


        protected override string ThemeTemplate {
            get { return "{\"lineStyle\":{ \"color\": \"#2e98ba\",\"lineWidth\":2,\"lineType\":\"solid\"}}"; }
        }
    }
}
