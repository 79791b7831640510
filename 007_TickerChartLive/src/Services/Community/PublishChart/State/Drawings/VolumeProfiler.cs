/*
 * Turns a volume-profile drawing from the RalreVel library into the JSON theme used when a chart
 * is published. The static members give the library type and its one accepted init method.
 * GetTheme parses ThemeTemplate and overwrites it from the wrapped VolumeProfileObject. It copies
 * the outline pen first, then the histogram, up and down volume and value-area brush colours, and
 * finally layout values such as box width, placement, row size and value-area volume. Each cast
 * expects _BaseObject to be a VolumeProfileObject, or GetTheme throws.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLib.Services.VolumeProfileTypes;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.VolumeProfile;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public class VolumeProfiler : DrawingBase
    {
        public VolumeProfiler(BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex)
        {
        }

        public static string EquivalentDrawing
        {
            get { return typeof(VolumeProfileObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get
            {
                var list = new List<string>();
                list.Add("InitDates");
                return list;
            }
        }

        public override string GetClassName()
        {
            return "VolumeProfiler";
        }

        public override JToken GetTheme()
        {
            JToken tokenTemplate = JToken.Parse(ThemeTemplate);

            tokenTemplate["line"]["stroke"] = PublishChartService.Instance.ConvertToRGBA(System.Drawing.Color.FromArgb(((VolumeProfileObject)_BaseObject).LinePen.Alpha, ((VolumeProfileObject)_BaseObject).LinePen.Color));
            tokenTemplate["line"]["size"] = ((VolumeProfileObject)_BaseObject).LinePen.Width;
            // A pen with Alpha 0 is fully transparent, so "visible" becomes false. Any other alpha
            // gives true.
            tokenTemplate["line"]["visible"] = ((VolumeProfileObject)_BaseObject).LinePen.Alpha != 0;
            tokenTemplate["line"]["style"] = PublishChartService.Instance.ConvertDashStyleToWebFormat(((VolumeProfileObject)_BaseObject).LinePen.DashStyle);

            // Alpha is read from the brush colour's own A channel, unlike the pen above, which
            // uses a separate Alpha property. The rgba string therefore carries whatever
            // transparency the brush colour already has.
            var c = System.Drawing.Color.FromArgb(((VolumeProfileObject)_BaseObject).HistorgramBoxBrush.Color.A, ((VolumeProfileObject)_BaseObject).HistorgramBoxBrush.Color);
            tokenTemplate["fill"]["default_color"] = PublishChartService.Instance.ConvertToRGBA(c);

            var c1 = System.Drawing.Color.FromArgb(((VolumeProfileObject)_BaseObject).UpVolumeBrush.Color.A, ((VolumeProfileObject)_BaseObject).UpVolumeBrush.Color);
            // Up-volume and value-area-up colours go under "line", while down-volume and
            // value-area-down go under "fill", the same places the template keeps their defaults.
            tokenTemplate["line"]["up_volume_color"] = PublishChartService.Instance.ConvertToRGBA(c1);
            var c2 = System.Drawing.Color.FromArgb(((VolumeProfileObject)_BaseObject).DownVolumeBrush.Color.A, ((VolumeProfileObject)_BaseObject).DownVolumeBrush.Color);
            tokenTemplate["fill"]["down_volume_color"] = PublishChartService.Instance.ConvertToRGBA(c2);

            var c3 = System.Drawing.Color.FromArgb(((VolumeProfileObject)_BaseObject).ValueAreaUpBrush.Color.A, ((VolumeProfileObject)_BaseObject).ValueAreaUpBrush.Color);
            tokenTemplate["line"]["value_area_up"] = PublishChartService.Instance.ConvertToRGBA(c3);
            var c4 = System.Drawing.Color.FromArgb(((VolumeProfileObject)_BaseObject).ValueAreaDownBrush.Color.A, ((VolumeProfileObject)_BaseObject).ValueAreaDownBrush.Color);
            tokenTemplate["fill"]["value_area_down"] = PublishChartService.Instance.ConvertToRGBA(c4);
            // These keys are written at the top level of the theme, while the template's own
            // box_width, placement, row_size and row_layout under "line" keep their defaults. Box
            // width, row size and value-area volume are copied without conversion.
            tokenTemplate["box_width"] = ((VolumeProfileObject)_BaseObject).WidthPercentOfBox;
            // Placement becomes its enum member name in lower case, the same form as the template
            // default "over".
            tokenTemplate["placement"] = ((VolumeProfileObject)_BaseObject).Placement.ToString().ToLower();
            tokenTemplate["row_size"] = ((VolumeProfileObject)_BaseObject).RowSize;
            // NumberOfRows maps to 1 and every other layout maps to 2. The second case matches the
            // template default of 2.
            tokenTemplate["row_layout"] = ((VolumeProfileObject)_BaseObject).RowsLayout == VolumeProfilRowsLayout.NumberOfRows ? 1 : 2;
            tokenTemplate["value_area_volume"] = ((VolumeProfileObject)_BaseObject).ValueAreaVolume;

            return tokenTemplate;
        }

        protected override void FillObjectSpecificParams(JToken json)
        {
        }

        protected override string ThemeTemplate
        {
            get { return "{\"id\":1,\"Baseviewsettings\":{\"defaultProperties\":{\"hideMode\":\"none\",\"set\":[]}},\"view_mode\":\"regularmode\",\"type\":{\"default\":{\"color\":\"#db3d3e\",\"size\":1},\"hover\":{\"color\":\"#1d64f2\",\"size\":2},\"selected\":{\"color\":\"#1d64f2\",\"size\":2}},\"line\":{\"style\":\"solid\",\"stroke\":\"#000000\",\"stroke_width\":0,\"up_volume_color\":\"rgba(10,255,0,0.8)\",\"value_area_volume\":70,\"up_histogram_color\":\"rgba(10,255,0,0.4)\",\"down_histogram_color\":\"rgba(255,10,255,0.4)\",\"value_area_up\":\"rgba(10,255,0,1)\",\"box_width\":80,\"placement\":\"over\",\"row_size\":2,\"row_layout\":2},\"fill\":{\"visible\":true,\"default_color\":{\"c1\":\"rgba(244,230,227,1)\",\"c2\":\"rgba(112,100,99,1)\"},\"down_volume_color\":\"rgba(255,10,255,0.8)\",\"value_area_down\":\"rgba(255,10,255,1)\"}}"; }
        }
    }
}
