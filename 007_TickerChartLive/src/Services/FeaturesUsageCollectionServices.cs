using Common;
using Common.ServerLogger;

namespace TickerChartLive.FeaturesUsageCollectionServices
{
    /// <summary>
    /// Collects which features the user opens, as entries of the usage log.
    /// </summary>
    public class FeaturesUsageCollectionServices
    {
        #region Singelton
        private static FeaturesUsageCollectionServices _instance;
        public static FeaturesUsageCollectionServices Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FeaturesUsageCollectionServices();
                }
                return _instance;
            }
        }
        private FeaturesUsageCollectionServices()
        {
        }
        #endregion

        /// <summary>
        /// Writes the feature to the log while usage logs are on.
        /// </summary>
        public void TrackFeatureUsage(FeatureType featureType)
        {
            if (ServerLogger.Instance.Application_EnableUsageLogs)
                ServerLogger.Instance.LogInfoLocally("Feature used: " + featureType);
        }
    }
}
