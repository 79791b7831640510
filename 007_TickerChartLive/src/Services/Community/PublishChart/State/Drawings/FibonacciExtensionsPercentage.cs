/*
 * Presents a PercentageExtensionObject as a "FibonacciThreePointRetracement" record. Points, lock
 * and visibility flags come from DrawingBase.GetOptions, and the theme is the inherited parse of
 * this class's fixed template.
 */
using Common;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles;
using RalreVel.TickerDrawing.TechnicalDrawing.Tickers;

namespace TickerChartLive.Services.Community.PublishChart.State.Drawings
{
    public partial class FibonacciExtensionsPercentage : DrawingBase
    {
        public FibonacciExtensionsPercentage(BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex)
        {
            Paths.enterMethod();
        }

        /// <summary>
        /// Static, hiding the throwing base property; only access through this class's name returns
        /// the PercentageExtensionObject type name.
        /// </summary>
        public static string EquivalentDrawing
        {
            get { return typeof(PercentageExtensionObject).ToString(); }
        }

        /// <summary>
        /// FillBy3Points is the only allowed init method; the list is rebuilt on each get.
        /// </summary>
        public static List<string> AllowedInitMethods
        {
            get { return new List<string>() { "FillBy3Points" }; }
        }

        public override string GetClassName()
        {
            return "FibonacciThreePointRetracement";
        }

        /// <summary>
        /// Matches the FibonacciExtensions template, so the two records differ in classname and
        /// points but not in theme.
        /// </summary>
        protected override String ThemeTemplate
        {
            get
            {
                return
                    "{\"levelsStyle\":{\"color\":\"#10bfba\",\"linestyle\":0,\"linewidth\":1,\"extendRight\":false,\"extendLeft\":false},\"extendLines\":false,\"reverse\":false,\"font\":{\"size\":18},\"background\":{\"transparency\":90},\"fillLevelLines\":false,\"priceLabelVisible\":false,\"linesAtAB\":false,\"fillBackground\":true,\"linesColorMode\":false,\"percentageLabelVisible\":false,\"showPrices\":false}";
            }
        }

        private String SPLIT_RULE
        {
            get { return ""; }
        }
    }
}
