/*
 * Presents an ElliottWaveDoubleComboObject as a "DoubleCombo" record, with points and flags from
 * DrawingBase.GetOptions and a fixed theme that ignores the object's own pens.
 */
using System.Collections.Generic;

using Common;
using Newtonsoft.Json.Linq;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TickerDrawings.Patterns.ElliottWave;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public partial class ElliottDoubleComboWave : DrawingBase
    {

        public ElliottDoubleComboWave(BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex)
        {
            Paths.enterMethod();
        }

        public static string EquivalentDrawing
        {
            get { return typeof(ElliottWaveDoubleComboObject).ToString(); }
        }

        /// <summary>
        /// Builds a new one-entry list on each get, so a caller that changes it affects no other
        /// caller.
        /// </summary>
        public static List<string> AllowedInitMethods
        {
            get { return new List<string>() { "Bottom" }; }
        }

        /// <summary>
        /// The record carries this string, not the C# class name, in its classname field.
        /// </summary>
        public override string GetClassName()
        {
            return "DoubleCombo";
        }

        protected override void FillObjectSpecificParams(JToken json)
        {
        }

        /// <summary>
        /// Identical to the ElliottCorrectionWave theme, wavenumberstyle LabelAbc included.
        /// </summary>
        protected override string ThemeTemplate
        {
            get
            {
                return
                    "{\"frame\":{\"width\":1,\"fillBackground\":true,\"color\":\"#FF7F00\",\"linestyle\":0},\"plot\":{\"linewidth\":1,\"linecolor\":\"#FF7F00\",\"linestyle\":0},\"horzlines\":{\"color\":\"#8BC75A\",\"linewidth\":1,\"linestyle\":0,\"visible\":true},\"trendlines\":{\"visible\":true,\"linewidth\":1,\"linecolor\":\"#8BC75A\",\"linestyle\":0},\"backgroundcolor\":\"#8BC75A\",\"textcolor\":\"#000000\",\"wavenumberstyle\":\"LabelAbc\",\"font\":{\"size\":18}}";
            }
        }
    }
}
