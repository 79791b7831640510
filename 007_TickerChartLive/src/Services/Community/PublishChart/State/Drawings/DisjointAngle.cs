/*
 * Builds the publish-chart JSON for a drawing backed by a DisjointLineObject.
 * DrawingBase.GetDrawingJsonData calls GetOptions, which calls the overrides here: GetPoints
 * writes the control points, GetTheme fills the theme template from the object's pen and brush,
 * and FillObjectSpecificParams adds nothing. GetTheme casts _BaseObject to DisjointLineObject, so
 * the object passed to the constructor must be one, or the cast throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Common;
using Newtonsoft.Json.Linq;

using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Lines;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class DisjointAngle : DrawingBase
    {
        public DisjointAngle(BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex)
        {
            Paths.enterMethod();
        }

        /// <summary>
        /// This static hides the throwing one in DrawingBase rather than overriding it, so callers
        /// must name DisjointAngle to reach it.
        /// </summary>
        public static string EquivalentDrawing
        {
            get { return typeof(DisjointLineObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get { return new List<string>() { "" }; }
        }


        public override string GetClassName()
        {
            return "DisjointAngle";
        }

        protected override JArray GetPoints()
        {
            var points = new JArray();

            for (int i = 0; i < _BaseObject.ControlPoints.Length; i++)
            {
                // Index 3 is never written, so four control points yield three entries: indexes 0,
                // 1 and 2.
                if (i == 3) continue;
                var point = JToken.Parse(PointTemplate);

                // X holds an OLE Automation date, and it is formatted without the explicit pattern
                // that the base GetPoints passes.
                point["time"] = ConversionUtils.ToString(DateTime.FromOADate(_BaseObject.ControlPoints[i].X));
                point["price"] = _BaseObject.ControlPoints[i].Y;
                points.Add(point);
            }
            return points;
        }

        public override JToken GetTheme()
        {
            var theme = JToken.Parse(ThemeTemplate);
            theme["line"]["color"] = PublishChartService.Instance.ConvertToHex(((DisjointLineObject)_BaseObject).LinePen.Color);
            theme["line"]["thickness"] = ((DisjointLineObject)_BaseObject).LinePen.Width;
            // The take-profit line shows only when the pen's alpha is nonzero.
            theme["take_profit"]["visible"] = ((DisjointLineObject)_BaseObject).LinePen.Alpha != 0;
            theme["line"]["linestyle"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((DisjointLineObject)_BaseObject).LinePen.DashStyle);
            theme["disjointangle"]["fillBackground"] = ((DisjointLineObject)_BaseObject).Brush.BrushStyle != BrushMapperStyle.Transparency;

            // The brush alpha and brush colour are merged into one ARGB colour before it becomes
            // an rgba string.
            var color = Color.FromArgb(((DisjointLineObject)_BaseObject).Brush.Alpha, ((DisjointLineObject)_BaseObject).Brush.Color);
            theme["disjointangle"]["color"] = PublishChartService.Instance.ConvertToRGBA(color);

            return theme;
        }

        protected override void FillObjectSpecificParams(JToken json)
        {
        }

        protected override string ThemeTemplate
        {
            get
            {
                // Keys not set in GetTheme, such as the stop_loss values, take_profit color and
                // line.extended, keep these values.
                return
                    "{\"disjointangle\":{\"color\":\"rgba(61,61,92,0.30)\",\"fillBackground\":true},\"line\":{\"color\":\"#FF7F00\",\"thickness\":2,\"linestyle\":0,\"extended\":false},\"take_profit\":{\"visible\":true,\"color\":\"#92D050\"},\"stop_loss\":{\"visible\":true,\"color\":\"#FFC000\"}}";
            }
        }

    }
}
