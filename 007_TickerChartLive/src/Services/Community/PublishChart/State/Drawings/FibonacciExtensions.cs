/*
 * Presents a FibonacciExtensionObject as a "FibonacciRetracement" record. DrawingBase.GetOptions
 * supplies its points, flags and id. Neither GetTheme nor FillObjectSpecificParams is overridden,
 * so the options hold this fixed theme and no split rules.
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
    public partial class FibonacciExtensions : DrawingBase
    {
        public FibonacciExtensions(BaseObject baseObject, int areaIndex)
            : base(baseObject, areaIndex)
        {
            Paths.enterMethod();
        }

        public static string EquivalentDrawing
        {
            get { return typeof(FibonacciExtensionObject).ToString(); }
        }

        public static List<string> AllowedInitMethods
        {
            get { return new List<string>() { "SetPriceA" }; }
        }

        /// <summary>
        /// The record's classname is FibonacciRetracement, not the C# class name.
        /// </summary>
        public override string GetClassName()
        {
            return "FibonacciRetracement";
        }

        /// <summary>
        /// Same text as the FibonacciExtensionsPercentage template; every value is fixed, so
        /// background transparency is always 90 and both line extensions stay off.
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
