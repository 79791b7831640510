/*
 * Holds what is gathered to publish a chart: title, description, categories, tags, chart file
 * paths, links, access type and interval settings.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.PublishChart
{
    public class PublishChartInfo
    {
        public string Title { get; set; }

        public string companyID { get; set; }

        public string Description { get; set; }

        public string Platform { get; set; }

        /// <summary>
        /// The constructor does not create Categories or Tags, so both stay null until assigned.
        /// </summary>
        public List<string> Categories { get; set; }

        public List<string> Tags { get; set; }

        public string ChartJsonFilePath { get; set; }

        public string ChartBitmapFilePath { get; set; }

        public string ChartPersistorFilePath { get; set; }

        public bool ContainsUnsupportedStuff { get; set; }

        public bool ContainsCustomIndicators { get; set; }

        public string RelatedIdeaURL { get; set; }

        public string YoutubeVideoURL { get; set; }

        public AccessType AccessType { get; set; }

        public TickerChartLive_Properties.EnumIntervals Intervals { get; set; }

        public int IntervalRepeat { get; set; }

        public PublishChartInfo()
        {
            ContainsUnsupportedStuff = false;
            ContainsCustomIndicators = false;

            // Platform is copied from the shared PlatformSettings value when the object is built,
            // so later changes to that setting don't reach existing instances.
            this.Platform = TickerChartLive_Properties.PlatformSettings.Platform;
        }
    }
}
