/*
 * Supplies the live-visitor behaviour to the shared login flow in LoginBase. The constructor hands
 * the base class the live-visitor data loader and after-login service. The overrides fetch
 * freemium login info, turn the server's per-market flat-file entries into update objects for
 * MarketsInfoService, and leave the quant-strategy step empty.
 */
#region

using System.Collections.Generic;
using Common.Market;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.Markets;
using InitialsKeys = TickerChartLive.Loaders.Database.Constants.InitialsKeys;

#endregion

namespace TickerChartLive.Services.Login
{
    public class LiveVisitorLogin : LoginBase
    {
        /// <summary>
        /// The base class receives the UI callbacks plus the two singletons that decide how
        /// essential data is loaded and how the workspace is refreshed after this kind of login.
        /// </summary>
        public LiveVisitorLogin(DelLoginStatusChanged delLoginStatusChanged, DelShowMessage delShowMessage, DelShowMessageWithAction delShowMessageWithAction)
            : base(delLoginStatusChanged, delShowMessage, delShowMessageWithAction, LiveVisitorLoadEssentialDataService.Instance, LiveVisitorAfterLoginService.Instance)
        {
        }

        #region Methods

        protected override LoaderResponse<JToken> GetLoaderResponseLoginInfo()
        {
            return LoginService.Instance.GetLiveFreemiumLoginInfo();
        }

        /// <summary>
        /// The node under Data / FlatFilesIsEnabled is turned back into JSON text and read as a map
        /// from market id to its flat-file info.
        /// </summary>
        protected override void HandleFlatFilesMaintenance(LoaderResponse<JToken> loaderResponseLoginInfo)
        {
            Dictionary<string, FlatFileResponseInfo> flatFileResponseInfo = JsonConvert.DeserializeObject<Dictionary<string, FlatFileResponseInfo>>(loaderResponseLoginInfo.Data[InitialsKeys.Data][InitialsKeys.DataServer.Initials.FlatFilesIsEnabled].ToString());
            List<MarketFlatFileUpdateObject> marketFlatFileData = new List<MarketFlatFileUpdateObject>();

            foreach (string marketId in flatFileResponseInfo.Keys)
            {
                FlatFileResponseInfo flatRow = flatFileResponseInfo[marketId];

                // The key is a market id, while the update object below is built with the market's
                // abbreviation.
                MarketRowInfo market = MarketsInfoService.Instance.GetMarketInfoByID(marketId);

                // Skipped entries: a null row, or an id that MarketsInfoService does not know. The
                // service is still called if every entry is skipped, with an empty list.
                if (flatRow != null && market != null)
                {
                    MarketFlatFileUpdateObject marketFlatFileUpdateObject = new MarketFlatFileUpdateObject(market.Abrv, flatRow.Url, flatRow.Size);
                    marketFlatFileData.Add(marketFlatFileUpdateObject);
                }
            }

            MarketsInfoService.Instance.UpdateMarketFlatFileInfo(marketFlatFileData);
        }

        /// <summary>
        /// Empty, so this login type does nothing at this step of the base flow.
        /// </summary>
        protected override void HandleQuantStrategies()
        {
        }

        #endregion
    }
}
