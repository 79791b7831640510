using System.Collections.Generic;

namespace TickerChartLive
{
    public static partial class Settings
    {
        /// <summary>
        /// Texts the annotation tooltips read by key (English form, translated by the caller), and the
        /// abbreviations of the pseudo markets that hold the chart-type and comparison indices.
        /// </summary>
        public static readonly Dictionary<string, string> Dic = new Dictionary<string, string>
        {
            { "ChartTypeIndex", "Syntheticinstruments" },
            { "ComparisonIndex", "StatisticalArbitrage" },
            { "Index", "Index" },
            { "DelayedCompanyAnnotation", "The data of {0} in {1} is delayed." },
            { "DelayedMarketAnnotation", "The data of {0} is delayed." },
            { "UnauthorizedFeatureTickAnnotation", "Tick charts of {0} in {1} are not included in your subscription." },
            { "UnauthorizedFeatureForAnnotation", "This feature of {0} in {1} is not included in your subscription." }
        };
    }
}
