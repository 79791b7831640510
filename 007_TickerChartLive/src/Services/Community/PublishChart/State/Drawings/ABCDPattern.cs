/*
 * Maps an ABCD pattern drawing onto the JSON theme used when a chart is published. The static
 * members pair this class with its drawing type and the init method it accepts. GetTheme starts
 * from the default template and overwrites the line, head, tail and extents settings from the
 * drawing's pen and brush. The head and tail fills are not read from the drawing, so their
 * template defaults are always sent.
 */
using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class ABCDPattern : DrawingBase
    {
        public ABCDPattern(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex) {}

        public static string EquivalentDrawing
        {
            get { return typeof(ABCDPatternObject).ToString(); }
        }

        /// <summary>
        /// A new one-item list holding "AUTO" is built on every read, so callers may change it
        /// without affecting later reads.
        /// </summary>
        public static List<string> AllowedInitMethods
        {
            get
            {
                var AllowedInitMethods = new List<string>();
                AllowedInitMethods.Add("AUTO");
                return AllowedInitMethods;
            }
        }

        public override string GetClassName()
        {
            return "ABCDPattern";
        }

        public override JToken GetTheme()
        {
            var themeInfo = JToken.Parse(ThemeTemplate);
            // The pen's alpha is merged with its color so the RGBA string keeps the transparency,
            // unlike drawings that only send a hex color.
            themeInfo["lineStyle"]["color"] = PublishChartService.Instance.ConvertToRGBA(Color.FromArgb(((ABCDPatternObject)_BaseObject).LinePen.Alpha, ((ABCDPatternObject)_BaseObject).LinePen.Color));
            themeInfo["lineStyle"]["lineWidth"] = ((ABCDPatternObject)_BaseObject).LinePen.Width;
            // A fully transparent pen is sent as a hidden line rather than as a line with zero
            // alpha.
            themeInfo["lineStyle"]["enabled"] = ((ABCDPatternObject)_BaseObject).LinePen.Alpha != 0;
            themeInfo["lineStyle"]["lineType"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((ABCDPatternObject)_BaseObject).LinePen.DashStyle);

            // Head and tail are both switched by the brush style alone: both show unless the brush
            // is NoBrush.
            themeInfo["head"]["enabled"] = !(((ABCDPatternObject) _BaseObject).Brush.BrushStyle == RalreVel.TickerDrawing.TechnicalDrawing.BrushMapperStyle.NoBrush);
            themeInfo["tail"]["enabled"] = !(((ABCDPatternObject) _BaseObject).Brush.BrushStyle == RalreVel.TickerDrawing.TechnicalDrawing.BrushMapperStyle.NoBrush);

            // The brush color and alpha fill the extents background, while the head and tail
            // backgrounds stay as in the template.
            themeInfo["extents"]["backgroundColor"] = PublishChartService.Instance.ConvertToRGBA(Color.FromArgb(((ABCDPatternObject)_BaseObject).Brush.Alpha, ((ABCDPatternObject)_BaseObject).Brush.Color));

            return themeInfo;
        }

        protected override void FillObjectSpecificParams(JToken json)
        {
          
        } 

        protected override string ThemeTemplate
        {
            get { return "{\"lineStyle\":{ \"color\": \"#9f9d9d\", \"lineWidth\": \"3\", \"enabled\":true,\"lineType\":\"solid\" }, \"head\": { \"enabled\":true, \"backgroundColor\":\"rgba(242, 208, 205, 0.5)\"}, \"tail\": { \"enabled\":true, \"backgroundColor\":\"rgba(242, 208, 205, 0.5)\"}, \"extents\":{ \"backgroundColor\":\"#9f9d9d\"}}"; }
        }
    }
}
