/*
 * Registers a user through the live login flow and applies the server's flat-file maintenance data
 * to the loaded markets. The login info comes from the login service, and its flat-file section is
 * read as a map from market ID to file URL and size. Each ID that matches a loaded market becomes
 * one update keyed by that market's abbreviation, and all updates go to the markets service in one
 * call. Quant strategy handling does nothing here.
 */
using Common;
using Common.Market;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.Login;
using TickerChartLive.Views.Dialogs.Watchlist;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Login
{
    public class LiveRegisterdLogin : LoginBase
    {
        /// <summary>
        /// The three delegates pass to the base unchanged, together with the visitor essential-data
        /// loader and the registered after-login service singletons.
        /// </summary>
        public LiveRegisterdLogin(DelLoginStatusChanged delLoginStatusChanged, DelShowMessage delShowMessage, DelShowMessageWithAction delShowMessageWithAction)
            : base(delLoginStatusChanged, delShowMessage, delShowMessageWithAction, LiveVisitorLoadEssentialDataService.Instance, LiveRegisterdAfterLoginService.Instance)
        {
        }

        #region LoaderResponseLoginInfo
        protected override Loaders.Base.LoaderResponse<JToken> GetLoaderResponseLoginInfo()
        {
            // The Data token of this response is what HandleFlatFilesMaintenance reads its
            // flat-file section from.
            return LoginService.Instance.GetLiveFreemiumLoginInfo();
        }
        #endregion

        #region HandleFlatFilesMaintenance
        protected override void HandleFlatFilesMaintenance(Loaders.Base.LoaderResponse<JToken> loaderResponseLoginInfo)
        {
            /// Process Flat Files Maintenance
            Dictionary<string, FlatFileResponseInfo> dic_FlatFiles =
                JsonConvert.DeserializeObject<Dictionary<string, FlatFileResponseInfo>>(
                loaderResponseLoginInfo.Data["FlatFilesMaintenanceNoticationInfo"]["FilesInfo"].ToString());
            List<MarketFlatFileUpdateObject> list_MarketFlatFileUpdateObject = new List<MarketFlatFileUpdateObject>();
            foreach (var key in dic_FlatFiles.Keys)
            {
                FlatFileResponseInfo flatFilesRowInfo = dic_FlatFiles[key];
                // Entries whose market ID is not among the loaded markets are skipped.
                MarketRowInfo marketInfo = MarketsInfoService.Instance.GetMarketInfoByID(key);
                // A null entry value is skipped the same way as an unknown market.
                if (flatFilesRowInfo != null && marketInfo != null)
                {
                    // The update is keyed by the market's abbreviation, not by the ID used in the
                    // response.
                    list_MarketFlatFileUpdateObject.Add(
                        new MarketFlatFileUpdateObject(marketInfo.Abrv, flatFilesRowInfo.Url, flatFilesRowInfo.Size));
                }
            }
            // Called once with the whole batch, which is empty when no entry matched a loaded
            // market.
            MarketsInfoService.Instance.UpdateMarketFlatFileInfo(list_MarketFlatFileUpdateObject);
        }
        #endregion

        #region HandleQuantStrategies
        /// <summary>
        /// Left empty, so this login type does nothing at the quant-strategy step.
        /// </summary>
        protected override void HandleQuantStrategies()
        {
        }
        #endregion

    }
}
