/*
 * Turns a single-line drawing from the RalreVel library into the JSON theme used for a published
 * vertical line. The static EquivalentDrawing and AllowedInitMethods give the library type and the
 * two init method names this class accepts. GetTheme copies only the pen's colour, width and dash
 * style into the parsed ThemeTemplate and leaves every other default in place.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Lines;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class VerticalLine : DrawingBase
    {
        public VerticalLine(BaseObject baseObject, int areaIndex) : base(baseObject, areaIndex)
        {

        }

        public static string EquivalentDrawing
        {
            get { return typeof(SingleLineObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var list = new List<string>();
                list.Add("Init");
                list.Add("SingleLine");
                return list;
            }
        }

        public override string GetClassName()
        {
            return "VerticalLine";
        }

        public override JToken GetTheme()
        {
            JToken tokenTemplate = JToken.Parse(ThemeTemplate);

            // The colour goes through ConvertToHex into "stroke" with no separate Alpha applied,
            // unlike the pattern drawings that use ConvertToRGBA. Width lands in a new "size" key,
            // so the template's stroke_width stays at its default.
            tokenTemplate["line"]["stroke"] = PublishChartService.Instance.ConvertToHex(((SingleLineObject)_BaseObject).LinePen.Color);
            tokenTemplate["line"]["size"] = ((SingleLineObject)_BaseObject).LinePen.Width;
            tokenTemplate["line"]["style"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((SingleLineObject)_BaseObject).LinePen.DashStyle);

            return tokenTemplate;
        }

        protected override void FillObjectSpecificParams(JToken json)
        {

        }

        protected override string ThemeTemplate
        {
            get { return "{\"id\":1,\"Baseviewsettings\":{\"defaultProperties\":{\"hideMode\":\"none\",\"set\":[]}},\"type\":{\"default\":{\"color\":\"#db3d3e\",\"size\":2},\"hover\":{\"color\":\"#1d64f2\",\"size\":2},\"selected\":{\"color\":\"#1d64f2\",\"size\":2}},\"line\":{\"style\":\"solid\",\"stroke\":\"#000000\",\"stroke_width\":1}}"; }
        }
    }
}
