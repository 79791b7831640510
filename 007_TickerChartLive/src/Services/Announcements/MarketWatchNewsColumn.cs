using System.Drawing;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Announcements
{
    /// <summary>
    /// Holds one news item and one analysis item for a stock; the shown marker is picked by
    /// priority from their statuses and the analysis setting.
    /// </summary>
    public class MarketWatchNewsColumn
    {
        private baseNews _newsValue;
        private baseNews _analysisValue;

        public MarketWatchNewsColumn()
        {
            _newsValue = new News();
            _analysisValue = new Analysis();
        }

        public NewsStatus NewsValue
        {
            get { return _newsValue.Status; }
            set { _newsValue.Status = value; }
        }

        public NewsStatus AnalysisValue
        {
            get { return _analysisValue.Status; }
            set { _analysisValue.Status = value; }
        }

        /// <summary>
        /// Priority: unviewed news, then analysis (unviewed or viewed) if the setting is on, then
        /// viewed news; null when none applies.
        /// </summary>
        public baseNews GetNeedToBeVisibleItem()
        {
            if (_newsValue.Status == NewsStatus.Not_Viewed)
                return _newsValue;

            if (ApplicationStateService.Instance.ApplicationProperties.GeneralSettings
                .ShowAnalysisOnMarketWatch)
            {
                if (_analysisValue.Status == NewsStatus.Not_Viewed)
                    return _analysisValue;

                if (_analysisValue.Status == NewsStatus.Viewed)
                    return _analysisValue;
            }

            if (_newsValue.Status == NewsStatus.Viewed)
                return _newsValue;

            return null;
        }

        public string GetNewsTitle(string symbol)
        {
            baseNews availItem = GetNeedToBeVisibleItem();
            if (availItem != null)
                return availItem.GetTitle(symbol);

            return null;
        }

        public Bitmap GetImage()
        {
            baseNews availItem = GetNeedToBeVisibleItem();
            if (availItem != null)
                return availItem.GetImage();

            return null;
        }

        /// <summary>
        /// Must follow the same priority as GetNeedToBeVisibleItem so the marker text matches the
        /// chosen item; "q" means no item applies.
        /// </summary>
        public override string ToString()
        {
            if (_newsValue.Status == NewsStatus.Not_Viewed)
                return "o";

            if (ApplicationStateService.Instance.ApplicationProperties.GeneralSettings
                .ShowAnalysisOnMarketWatch)
            {
                if (_analysisValue.Status == NewsStatus.Not_Viewed)
                    return "m";

                if (_analysisValue.Status == NewsStatus.Viewed)
                    return "l";
            }

            if (_newsValue.Status == NewsStatus.Viewed)
                return "p";

            return "q";
        }
    }
}
