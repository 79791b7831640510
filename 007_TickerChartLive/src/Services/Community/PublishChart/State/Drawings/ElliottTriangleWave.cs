/*
 * Presents an ElliottWaveTriangleObject as an "ElliottTriangleWave" record, with points and flags
 * from DrawingBase.GetOptions and a fixed theme that the object's properties never alter.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

using Common;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TickerDrawings.Patterns.ElliottWave;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public partial class ElliottTriangleWave : DrawingBase
    {

        public ElliottTriangleWave(BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex)
        {
            Paths.enterMethod();
        }

        /// <summary>
        /// Static, so it hides the throwing DrawingBase.EquivalentDrawing; only access through this
        /// class's name returns the full ElliottWaveTriangleObject type name.
        /// </summary>
        public static string EquivalentDrawing
        {
            get { return typeof(ElliottWaveTriangleObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get { return new List<string>() { "Bottom" }; }
        }

        public override string GetClassName()
        {
            return "ElliottTriangleWave";
        }

        protected override void FillObjectSpecificParams(JToken json)
        {
        }

        /// <summary>
        /// Same keys and values as the other Elliott templates, listed in another order, with
        /// wavenumberstyle LabelLowerAbcde; key order in a JSON object does not change lookups by
        /// name.
        /// </summary>
        protected override string ThemeTemplate
        {
            get
            {
                return
                    "{\"backgroundcolor\":\"#8BC75A\",\"font\":{\"size\":18},\"frame\":{\"width\":1,\"fillBackground\":true,\"color\":\"#FF7F00\",\"linestyle\":0},\"horzlines\":{\"color\":\"#8BC75A\",\"linewidth\":1,\"linestyle\":0,\"visible\":true},\"plot\":{\"linewidth\":1,\"linecolor\":\"#FF7F00\",\"linestyle\":0},\"textcolor\":\"#000000\",\"trendlines\":{\"visible\":true,\"linewidth\":1,\"linecolor\":\"#8BC75A\",\"linestyle\":0},\"wavenumberstyle\":\"LabelLowerAbcde\"}";
            }
        }
    }
}
