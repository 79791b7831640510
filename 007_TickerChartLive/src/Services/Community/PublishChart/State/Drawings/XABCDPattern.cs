/*
 * Turns an XABCD-pattern drawing from the RalreVel library into the JSON theme used when a chart
 * is published. EquivalentDrawing gives the paired library type name, and AllowedInitMethods lists
 * the single init method name it accepts. GetTheme parses the fixed ThemeTemplate, then overwrites
 * its line colour, width, visibility and dash style and its fill visibility and colour from the
 * wrapped object. Every cast expects the constructor's object to be an XABCDPatternObject.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class XABCDPattern : DrawingBase
    {
        public XABCDPattern(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {
        }

        public static string EquivalentDrawing
        {
            get { return typeof (XABCDPatternObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get
            {
                // Each read returns a freshly built list, so changing one result leaves later
                // reads unchanged.
                var list = new List<string>();
                list.Add("InitPivots");
                return list;
            }
        }

        public override string GetClassName()
        {
            return "XABCDPattern";
        }

        public override JToken GetTheme()
        {
            JToken tokenTemplate = JToken.Parse(ThemeTemplate);

            tokenTemplate["line"]["color"] = PublishChartService.Instance.ConvertToRGBA(System.Drawing.Color.FromArgb(((XABCDPatternObject)_BaseObject).LinePen.Alpha, ((XABCDPatternObject)_BaseObject).LinePen.Color));
            tokenTemplate["line"]["size"] = ((XABCDPatternObject)_BaseObject).LinePen.Width;
            // A fully transparent pen, with Alpha 0, hides the line. Any non-zero alpha keeps it
            // visible.
            tokenTemplate["line"]["visible"] = ((XABCDPatternObject)_BaseObject).LinePen.Alpha != 0;
            tokenTemplate["line"]["style"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((XABCDPatternObject)_BaseObject).LinePen.DashStyle);
            // A Gradient brush switches fill visibility off, while any other style leaves it on.
            // The default colour is still written either way.
            tokenTemplate["fill"]["visible"] = ((XABCDPatternObject)_BaseObject).Brush.BrushStyle != RalreVel.TickerDrawing.TechnicalDrawing.BrushMapperStyle.Gradient;
            tokenTemplate["fill"]["default_color"] = PublishChartService.Instance.ConvertToRGBA(System.Drawing.Color.FromArgb(((XABCDPatternObject)_BaseObject).Brush.Alpha, ((XABCDPatternObject)_BaseObject).Brush.Color));

            return tokenTemplate;
        }

        protected override void FillObjectSpecificParams(JToken json)
        {

        }

        protected override string ThemeTemplate
        {
            get { return "{\"id\":1,\"Baseviewsettings\":{\"defaultProperties\":{\"hideMode\":\"none\",\"set\":[]}},\"type\":{\"default\":{\"color\":\"#db3d3e\",\"size\":1},\"hover\":{\"color\":\"#1d64f2\",\"size\":2},\"selected\":{\"color\":\"#1d64f2\",\"size\":2}},\"line\":{\"style\":\"#192834\",\"size\":3,\"visible\":true,\"style\":\"solid\"},\"fill\":{\"visible\":true,\"default_color\":{\"c1\":\"rgba(244,230,227,0.42)\",\"c2\":\"rgba(112,100,99,0.12)\"}}}"; }
        }
    }
}
