/*
 * Maps an equidistant channel drawing onto the published chart JSON under the web name
 * "TrendChannel". GetPoints sends each control point as a date string and a value. GetTheme takes
 * line and fill settings from the pen and brush. FillObjectSpecificParams adds the channel width
 * as a value offset, worked out from the first three control points.
 */
using System.Collections.Generic;
using System.Drawing;
using Common;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class EquidistantChannel : DrawingBase
    {

        public EquidistantChannel(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {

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
        public static string EquivalentDrawing
        {
            get { return typeof(EquidistantChannelObject).ToString();}
        }

        public override string GetClassName()
        {
            // The web side names this drawing "TrendChannel", not the C# class name.
            return "TrendChannel";
        }

        /// <summary>
        /// Replaces the base point list so that every control point is sent, each made from the
        /// point template.
        /// </summary>
        protected override JArray GetPoints()
        {
            var points = new JArray();

            for (int i = 0; i < _BaseObject.ControlPoints.Length; i++)
            {
                var jsonPoint = JToken.Parse(PointTemplate);

                // X holds an OLE Automation date number, so it is turned into a DateTime before
                // ConversionUtils formats it as a string.
                jsonPoint["date"] = ConversionUtils.ToString(System.DateTime.FromOADate(_BaseObject.ControlPoints[i].X));
                jsonPoint["value"] = _BaseObject.ControlPoints[i].Y;

                points.Add(jsonPoint);
            }

            return points;
        }

        public override JToken GetTheme()
        {
            var themeInfo = JToken.Parse(ThemeTemplate);
            themeInfo["lineStyle"]["color"] = PublishChartService.Instance.ConvertToHex( ((EquidistantChannelObject)_BaseObject).LinePen.Color);
            themeInfo["lineStyle"]["lineWidth"] = ((EquidistantChannelObject)_BaseObject).LinePen.Width;
            themeInfo["lineStyle"]["enabled"] = ((EquidistantChannelObject) _BaseObject).LinePen.Alpha != 0;
            themeInfo["lineStyle"]["lineType"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((EquidistantChannelObject)_BaseObject).LinePen.DashStyle);

            // The fill shows unless the brush is NoBrush. Its color still goes out below either
            // way.
            themeInfo["extents"]["enabled"] = !(((EquidistantChannelObject)_BaseObject).Brush.BrushStyle == RalreVel.TickerDrawing.TechnicalDrawing.BrushMapperStyle.NoBrush);

            var color = Color.FromArgb(((EquidistantChannelObject)_BaseObject).Brush.Alpha, ((EquidistantChannelObject)_BaseObject).Brush.Color);
            themeInfo["extents"]["backgroundColor"] = PublishChartService.Instance.ConvertToRGBA(color);

            return themeInfo;
        }

        protected override string ThemeTemplate
        {
            get
            {
                return "{\"lineStyle\":{ \"color\": \"#9f9d9d\",\"lineWidth\":1,\"enabled\":true,\"lineType\":\"solid\"},\"extents\":{ \"enabled\":true,\"backgroundColor\":\"rgba(242, 208, 205, 0.5)\"}}";
            }
        }

        /// <summary>
        /// Finds how far the third control point lies above or below the line through the first
        /// two, measured in value units.
        /// </summary>
        protected override void FillObjectSpecificParams(JToken jsonData)
        {

            var points = _BaseObject.ToPoints(_BaseObject.ControlPoints);
            var slope = GraphicsUtil.CalculateSlope(points[0], points[1]);
            // The formula treats slope as the change in y per x. It evaluates the line through
            // point 0 at point 2's x, converts that y to a value, and subtracts it from point 2's
            // value. Example: with point 0 at (0,100), slope -2 and point 2 at x 5, the line y is
            // 90. If the axis maps 90 to 50.0 and point 2's value is 53.5, channelValue is 3.5. At
            // least three control points are needed.
            var channelValue = (float) (_BaseObject.ControlPoints[2].Y - _BaseObject.Area.AxisY.GetValueFromY(slope * points[2].X + points[0].Y - slope * points[0].X));
            jsonData["channelValue"] = channelValue;
        }
    }
}
