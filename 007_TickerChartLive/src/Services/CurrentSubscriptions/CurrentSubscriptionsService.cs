/*
 * Keeps the current user's subscription state and answers whether a market has real-time data.
 * Authorization responses fill in the subscription type and the new-profile flag, and when a
 * package block is present they also store its details, update configured domains and reset the
 * selected broker on the UI thread. A separate response fills a per-market map that is used in
 * TrendPlus mode. Subscription details are fetched on a background thread and handed to the
 * caller's callback on the main form's thread, and Init creates AuthorizationService with this
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.Authorizations;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.AuthorizationSession.Responses;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Loaders.CurrentSubscriptions;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Markets;
using Common.ServerLogger;
using Common.Market;


namespace TickerChartLive.Services.CurrentSubscriptions
{
    public class CurrentSubscriptionsService : IMarketsSubscriptionInfo
    {
        #region [ Members]

        //static variable
        private static CurrentSubscriptionsService _instance;

        //instance variable
        private readonly CurrentSubscriptionsLoader _currentSubscriptionsLoader;
        /// <summary>
        /// Maps a market abbreviation to its TrendPlus subscription type. Each markets-subscription
        /// response rebuilds it in full, and HasRealTimeData reads it.
        /// </summary>
        Dictionary<string, TrendPlusSubscriptionType> _marketsSubscriptionType;

        #endregion

        #region [ Properties]

        /// <summary>
        /// The instance is created on first access and then reused; the constructor is private.
        /// </summary>
        public static CurrentSubscriptionsService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CurrentSubscriptionsService();
                }
                return _instance;
            }
        }

        public string ALNORACaptialUser { get; set; }

        public SubscriptionType SubcriptionType { get; private set; }

        public bool IsSubscribedToAlnoraCaptialPackage { get; set; }

        public bool CanChangeALNORAUsername { get; set; }

        public string LeastEndDateMessage { get; set; }

        public bool IsSubscriptionNearlyEnds { get; set; }
        public bool IsNewUserProfile { get; private set; }

        #endregion

        #region [ Constructor]

        private CurrentSubscriptionsService()
        {
            _currentSubscriptionsLoader = new CurrentSubscriptionsLoader();
            _marketsSubscriptionType = new Dictionary<string, TrendPlusSubscriptionType>();
        }

        #endregion

        #region [ Methods]


        public void Init()
        {
            AuthorizationService.CreateInstance(this);
        }

        /// <summary>
        /// The subscription type and the new-profile flag are always copied. The package block is
        /// optional; when it is present, its fields and domains are stored, and the broker reset is
        /// queued on the main form's thread with BeginInvoke, so this handler does not wait for the
        /// reset.
        /// </summary>
        public void HandleAuthorizationResponse(AuthorizationResponseInfo response)
        {
            SubcriptionType = response.SubscriptionType;

            IsNewUserProfile = response.IsNewProfile;

            if (response.Ixrinex != null)
            {
                ALNORACaptialUser = response.Ixrinex.Username;
                IsSubscribedToAlnoraCaptialPackage = response.Ixrinex.Subscribed;
                CanChangeALNORAUsername = response.Ixrinex.CanChangeUsername;

                AppConfiguration.GetInstance.Links.CYVIVEL_Domain = response.Ixrinex.Domain;
                AppConfiguration.GetInstance.Links.CYVIVEL_NotificationStreamer_Domain = response.Ixrinex.StreamerDomain;

                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() => BrokersController.ResetSelectedBrokerDependingOnApplicationPackage()));
            }
        }

        /// <summary>
        /// Replaces the whole map. The property names under "data" are market IDs, and each is
        /// turned into an abbreviation; unknown IDs are logged and skipped. A value of "1" marks
        /// the market as Realtime and switches the app to TrendPlus, and any other value leaves it
        /// as Previous. Two IDs that map to the same abbreviation make Dictionary.Add throw.
        /// </summary>
        public void HandleTrendPlusMarketsSubscriptionTypeResponse(JObject data)
        {
            _marketsSubscriptionType.Clear();
            JObject dataInfo = data["data"] as JObject;
            foreach (JProperty marketId in dataInfo.Properties())
            {
                TrendPlusSubscriptionType A_subscriptionType = TrendPlusSubscriptionType.Previous;
                string A_marketAbrv = MarketsInfoService.Instance.MarketAbrvByID(marketId.Name);
                if (A_marketAbrv == null)
                {
                    ServerLogger.Instance.LogInfoLocally("Back: Error In getting Market with ID = " + marketId.Name);
                    continue;
                }

                if (ConversionUtils.ToString(dataInfo[marketId.Name]).Equals("1"))
                {
                    GlobalFlags.SetAppType(AppType.TrendPlus);
                    A_subscriptionType = TrendPlusSubscriptionType.Realtime;
                }
                _marketsSubscriptionType.Add(A_marketAbrv, A_subscriptionType);
            }
        }

        private delegate void OnDelegateGetCurrentSubscriptionsDetails(DelegateGetCurrentSubscriptionsDetailsCallBack callBack);
        public delegate void DelegateGetCurrentSubscriptionsDetailsCallBack(LoaderResponse<List<SubscriptionInfo>> response);

        /// <summary>
        /// Returns at once, because the load runs through the delegate's BeginInvoke on a
        /// thread-pool thread.
        /// </summary>
        public void GetCurrentSubscriptionsDetails(DelegateGetCurrentSubscriptionsDetailsCallBack callBack)
        {
            new OnDelegateGetCurrentSubscriptionsDetails(GetCurrentSubscriptionDetailsOnThisThread).BeginInvoke(callBack, null, null);
        }

        /// <summary>
        /// Loads synchronously on the worker thread, then marshals the callback onto the main
        /// form's UI thread, so the callback may work with controls.
        /// </summary>
        private void GetCurrentSubscriptionDetailsOnThisThread(DelegateGetCurrentSubscriptionsDetailsCallBack callBack)
        {
            LoaderResponse<List<SubscriptionInfo>> response = _currentSubscriptionsLoader.GetCurrentSubscriptionsDetails();

            TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { response });
        }

        /// <summary>
        /// In Live mode, a known market answers from its own market info. Otherwise, including an
        /// unknown market in Live mode, TrendPlus mode looks the abbreviation up in the map, where
        /// only Realtime counts and a missing market gives false. Every other case gives false.
        /// </summary>
        public bool HasRealTimeData(string marketAbrv)
        {
            if (GlobalFlags.IsLive)
            {
                MarketRowInfo market =MarketsInfoService.Instance.GetMarketInfoByAbrv(marketAbrv);
                if (market!=null)
                {
                    return market.HasRealTimeData;
                }
            }
            if (GlobalFlags.IsTrendPlus)
            {
                if (_marketsSubscriptionType.ContainsKey(marketAbrv))
                {
                    return _marketsSubscriptionType[marketAbrv] == TrendPlusSubscriptionType.Realtime;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        #endregion

    }
}
