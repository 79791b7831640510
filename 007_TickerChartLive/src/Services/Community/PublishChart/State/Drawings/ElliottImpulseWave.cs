/*
 * Presents an ElliottWaveMinorObject as an "ElliottImpulseWave" record. DrawingBase.GetOptions
 * fills in points, visibility, lock flags and id, and the inherited GetTheme parses this class's
 * template without any values from the object.
 */
using System.Collections.Generic;
using Common;

using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public partial class ElliottImpulseWave : DrawingBase
    {
        /// <summary>
        /// The base constructor runs first, so the area index and source object are already stored
        /// when Paths.enterMethod is called here.
        /// </summary>
        public ElliottImpulseWave(BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex)
        {
            Paths.enterMethod();
        }

        /// <summary>
        /// Static, hiding the throwing base property; read through this class, it yields the full
        /// ElliottWaveMinorObject type name.
        /// </summary>
        public static string EquivalentDrawing
        {
            get { return typeof(ElliottWaveMinorObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get { return new List<string>() { "Bottom" }; }
        }

        public override string GetClassName()
        {
            return "ElliottImpulseWave";
        }

        protected override void FillObjectSpecificParams(JToken json)
        {
        }

        /// <summary>
        /// Matches the LabelAbc Elliott templates, except that wavenumberstyle is
        /// LabelDoubleZeroNine.
        /// </summary>
        protected override string ThemeTemplate
        {
            get
            {
                return
                    "{\"frame\":{\"width\":1,\"fillBackground\":true,\"color\":\"#FF7F00\",\"linestyle\":0},\"plot\":{\"linewidth\":1,\"linecolor\":\"#FF7F00\",\"linestyle\":0},\"horzlines\":{\"color\":\"#8BC75A\",\"linewidth\":1,\"linestyle\":0,\"visible\":true},\"trendlines\":{\"visible\":true,\"linewidth\":1,\"linecolor\":\"#8BC75A\",\"linestyle\":0},\"backgroundcolor\":\"#8BC75A\",\"textcolor\":\"#000000\",\"wavenumberstyle\":\"LabelDoubleZeroNine\",\"font\":{\"size\":18}}";
            }
        }
    }
}
