/*
 * Decides whether a feature may be used in the running application, from the app type and login
 * type held in GlobalFlags and, for market-dependent features, from whether the company's market
 * has real-time data. CreateInstance must run first: it stores the market subscription source in a
 * static field and builds the single Instance that callers use. The market-aware IsAuthorized
 * overload first runs the feature-only check and only then asks the subscription source about the
 * market. The feature-only overload maps each feature to a mask of allowed apps and login types
 * and hands both masks to CheckIfAuthorized, which compares them with GlobalFlags and sets the
 * reason for any refusal.
 */
using System;
using Common.Authorizations;

namespace Common
{
    /// <summary>
    /// Holds no instance state; every answer is computed at call time from GlobalFlags and the
    /// static subscription source, so results follow any later change of those flags.
    /// </summary>
    public class AuthorizationService
    {
        /// <summary>
        /// Null until CreateInstance has run, so code reaching it earlier gets null rather than a
        /// service.
        /// </summary>
        public static AuthorizationService Instance { get; private set; }

        /// <summary>
        /// Static, so it is shared by every Instance ever created; it is read only by the
        /// market-aware overload. It is dereferenced without a check, so CreateInstance must be
        /// given a non-null source before a market-dependent feature is queried.
        /// </summary>
        private static IMarketsSubscriptionInfo marketsSubscriptionInfo;

        /// <summary>
        /// Calling this again replaces both the source and Instance; an earlier Instance still held
        /// by a caller keeps working but reads the new source, because the field is static.
        /// </summary>
        public static void CreateInstance(IMarketsSubscriptionInfo curMarketListener)
        {
            marketsSubscriptionInfo = curMarketListener;
            Instance = new AuthorizationService();
        }

        /// <summary>
        /// Private, so the only way to get a service is through CreateInstance and Instance.
        /// </summary>
        private AuthorizationService()
        { }

        /// <summary>
        /// Drops the refusal reason; callers that need to show why a feature is refused should use
        /// the overload with the out parameter.
        /// </summary>
        public bool IsAuthorized(FeatureType featureType, string companyMarketAbrv)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            return IsAuthorized(featureType, companyMarketAbrv, out unAuthorizedFeatureReason);
        }

        /// <summary>
        /// Adds a market condition on top of the feature-only rules for the features listed in its
        /// switch; companyMarketAbrv is ignored for every other feature.
        /// </summary>
        public bool IsAuthorized(FeatureType featureType, string companyMarketAbrv, out UnAuthorizedFeatureReason notAuthorizedReason)
        {
            // Starts as None so a granted request leaves no reason behind.
            notAuthorizedReason = UnAuthorizedFeatureReason.None;

            #region FeatureType For MarketWatchList (Delayed Or Not)
            switch (featureType)
            {
                // The feature-only check runs first, so a refusal for app or login type keeps its
                // own reason and the market is never consulted. For example, Alerts asked in the
                // Live app is refused with FeatureIsNotSupportedWithinApplication, because its
                // mask below allows only TickerChartCommunity and Quant.
                case FeatureType.MarketDepthByOrder:
                case FeatureType.MarketDepthByPrice:
                case FeatureType.CompanyNumericalReport:
                case FeatureType.HistoricalLiquidity:
                case FeatureType.NumericalAnalyzer:
                case FeatureType.TechnicalSignals:
                case FeatureType.ZenraNix:
                case FeatureType.Alerts:
                case FeatureType.AmiBroker:
                case FeatureType.LiquidityIndicators:
                case FeatureType.ExtendedTradingSession:
                case FeatureType.IndicatorsStreamers:
                case FeatureType.NumericalReportStreamers:
                case FeatureType.TradingBuySellStock:
                case FeatureType.TradingEditOrders:
                case FeatureType.TradingDeleteOrders:
                case FeatureType.TradingAddSmartOrders:
                case FeatureType.TradingReversePositions:
                case FeatureType.TradingBuyToCover:
                case FeatureType.TradingClosingPosition:
                case FeatureType.TradingStop:
                case FeatureType.TradingCashTransferBetweenAccounts:
                case FeatureType.TradingCashTransferBetweenPortfolios:
                case FeatureType.TradingCashTransferFromPortfolio:
                    // Need to check if the "company's market" has Real Time Data or not                   

                    if (!IsAuthorized(featureType, out notAuthorizedReason))
                        return false;

                    // Both conditions must hold: a null or empty abbreviation skips the lookup and
                    // falls to the delayed-market refusal. Example: a subscribed Live user asking
                    // for MarketDepthByPrice passes the first check, but if HasRealTimeData
                    // returns false for the market, the result is false with
                    // FeatureIsNotSupportedWithinDelayedMarket.
                    if (!String.IsNullOrEmpty(companyMarketAbrv))
                        if (marketsSubscriptionInfo.HasRealTimeData(companyMarketAbrv))
                            return true;

                    // Reached when the abbreviation is missing or the market has no real-time
                    // data.
                    notAuthorizedReason = UnAuthorizedFeatureReason.FeatureIsNotSupportedWithinDelayedMarket;
                    return false;
                default:
                    // Features outside the list above go straight to the feature-only check.
                    return IsAuthorized(featureType);
            }
            #endregion
        }

        public bool IsAuthorized(FeatureType featureType)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            return IsAuthorized(featureType, out unAuthorizedFeatureReason);
        }

        /// <summary>
        /// Each listed feature maps to exactly one pair of masks, and that pair is the whole rule
        /// for it. Features with no case leave the switch and are refused with reason None.
        /// </summary>
        public bool IsAuthorized(FeatureType featureType, out UnAuthorizedFeatureReason notAuthorizedReason)
        {
            notAuthorizedReason = UnAuthorizedFeatureReason.None;

            #region All FeatureType Which Need To Be Authorized
            switch (featureType)
            {
                // The empty feature is always granted, whatever the app or login.
                case FeatureType.None:
                    return true;

                #region Authorized For BackTesting
                // Only Quant passes; since CheckIfAuthorized compares login types only in the Live
                // app, the Subscribed mask has no effect here.
                case FeatureType.BackTesting:
                    return CheckIfAuthorized(AppType.Quant, AppLoginType.Subscribed, out notAuthorizedReason);
                #endregion

                #region Authorized For Ticker Chart Community Only
                // Only TickerChartCommunity passes, and there the login mask is not compared, so
                // any login is granted.
                case FeatureType.ChartCenterDockedAnnouncementsScreen:
                    return CheckIfAuthorized(AppType.TickerChartCommunity, AppLoginType.Subscribed, out notAuthorizedReason);
                case FeatureType.ChartCenter:
                    return CheckIfAuthorized(AppType.TickerChartCommunity | AppType.Quant, AppLoginType.Subscribed, out notAuthorizedReason);
                case FeatureType.Profile:
                    return CheckIfAuthorized(AppType.TickerChartCommunity | AppType.Quant, AppLoginType.Subscribed | AppLoginType.Registered, out notAuthorizedReason);
                // The mask allows only the Live app, with a subscribed or registered login.
                case FeatureType.ProfileInTickerChartCommunity:
                    return CheckIfAuthorized(AppType.Live, AppLoginType.Subscribed | AppLoginType.Registered, out notAuthorizedReason);
                #endregion

                #region Authorized For Ticker Chart Community And Live
                // Open to every Live login, visitors and Silent logins included; refused in
                // TickerChartCommunity and Quant.
                case FeatureType.CustomMDILayout:
                case FeatureType.TickerTape:
                case FeatureType.LoadDefaultWorkSpace:
                case FeatureType.TickerChartCommunity:
                case FeatureType.MarketSummary:                
                    return CheckIfAuthorized(AppType.Live, AppLoginType.Subscribed | AppLoginType.Registered | AppLoginType.Visitor, out notAuthorizedReason);
                #endregion

                #region Authorized For Ticker Chart Community And Quant
                // Live is excluded, so these are refused in Live with
                // FeatureIsNotSupportedWithinApplication; in the other two apps the Subscribed
                // mask is never compared with the login.
                case FeatureType.ChartTemplate:                
                case FeatureType.ZenraNix:
                case FeatureType.Alerts:
                case FeatureType.ChartCompanySummary:
                case FeatureType.MyDrawings:
                case FeatureType.AmiBroker:
                case FeatureType.CustomIndicator:
                case FeatureType.ChartMarketDepth:
                case FeatureType.ADLineGeneralIndicator:
                case FeatureType.ADLineSectorIndicator:
                case FeatureType.LiquidityIndicators:
                case FeatureType.CompareWithGeneralIndexIndicator:
                case FeatureType.CompareWithSectorIndexIndicator:
                case FeatureType.CompareWithCompanyIndicator:
                case FeatureType.ChartSignature:
                    return CheckIfAuthorized(AppType.TickerChartCommunity | AppType.Quant, AppLoginType.Subscribed, out notAuthorizedReason);
                #endregion

                #region Authorized For Live And Quant
                // In Quant the login check is skipped, so only Live users need a subscribed login;
                // a registered Live user gets LoggedRegistered.
                case FeatureType.SubscriptionExpiryInStatusBar:
                case FeatureType.SendingGUID:
                    return CheckIfAuthorized(AppType.Live | AppType.Quant, AppLoginType.Subscribed, out notAuthorizedReason);
                #endregion

                #region Authorized For Live And Quant, But For Registered Login Only
                // Live visitors, including a Silent login treated as Visitor, are refused with
                // LoggedVisitor; registered and subscribed logins pass.
                case FeatureType.AddNewWatchlist:
                case FeatureType.EditWatchlist:
                case FeatureType.WatchlistsDialog:
                case FeatureType.CloudWatchlists:
                case FeatureType.ReadWritePredefinedWatchlists:
                case FeatureType.ReadWriteUserWatchlists:
                case FeatureType.AddCompanyToWatchlistWithoutUsingAutoCompleteTextBox:
                    return CheckIfAuthorized(AppType.Live | AppType.Quant, AppLoginType.Subscribed | AppLoginType.Registered, out notAuthorizedReason);
                #endregion                

                #region Authorized For Live And Quant, But For Registered And Subscribed Login Only
                // Uses the same masks as the group above, so these features behave identically.
                case FeatureType.ConnectionStatusOnMainMenu:
                case FeatureType.AccountUserPoints:
                case FeatureType.AccountCurrentSubscriptions:
                case FeatureType.RenewSubscriptions:
                case FeatureType.AccountDetails:
                case FeatureType.VideoLibrary:
                    return CheckIfAuthorized(AppType.Live | AppType.Quant, AppLoginType.Subscribed | AppLoginType.Registered, out notAuthorizedReason);
                #endregion

                #region Authorized For Live, But For Registered And Subscribed Login Only
                // Live only; Retail and TickerChartURLPortocol logins pass as Registered, visitors
                // are refused with LoggedVisitor.
                case FeatureType.CompanyFinancialData:
                case FeatureType.FollowingTickerChartCommunity:
                case FeatureType.MarketMovers:
                case FeatureType.MarketFinancialData:
                case FeatureType.Trading:
                case FeatureType.AddEditPredefinedWatchlists:
                case FeatureType.AnalysisCenter:
                case FeatureType.CompanyAnalysis:
                case FeatureType.CompanyAnnouncements:
                case FeatureType.AnnouncementsCenter:
                case FeatureType.Notes:
                case FeatureType.PublishChart:
                case FeatureType.ReplayBars:
                case FeatureType.UpdateLastSubscribedWorkSpace:
                case FeatureType.CloseScreen:
                case FeatureType.DeatchScreen:
                case FeatureType.DragScreen:
                case FeatureType.CloseAllScreens:
                case FeatureType.OrderScreensHorizontally:
                case FeatureType.OrderScreensVertically:
                case FeatureType.MyAnalysis:
                case FeatureType.SaveChartImageOnCloud:
                case FeatureType.ShowAutoSave:
                case FeatureType.TradingAccountBalanceScreen:
                case FeatureType.TradingMyPortfolioScreen:
                case FeatureType.TradingMyOrdersScreen:
                case FeatureType.TradingSmartOrdersScreen:
                    return CheckIfAuthorized(AppType.Live, AppLoginType.Subscribed | AppLoginType.Registered, out notAuthorizedReason);
                #endregion

                #region Authorized For Ticker Chart Community And Quant For All LoginTypes
                // The login mask covers every type a Live login can be mapped to, but Live is
                // excluded, so the login never decides the result here.
                case FeatureType.AnnouncementsTape:
                case FeatureType.Announcements:
                case FeatureType.InitAlertsControls:
                case FeatureType.InitCustomIndicatorControls:
                case FeatureType.InitChartMarketDepthControls:
                case FeatureType.ChartVolumeOverlay:
                case FeatureType.Analysis:
                case FeatureType.FifteenMinuteInterval:
                case FeatureType.NUMO_Market:
                    return CheckIfAuthorized(AppType.TickerChartCommunity | AppType.Quant, AppLoginType.Subscribed | AppLoginType.Registered | AppLoginType.Visitor, out notAuthorizedReason);
                #endregion

                #region Authorized For Live Only For All LoginTypes
                // Any Live login is granted, visitors included.
                case FeatureType.WorkSpaceNameInStatusBar:
                case FeatureType.MarketWatch:
                case FeatureType.Chart:
                case FeatureType.DetailedQuote:
                case FeatureType.NDDEServer:
                case FeatureType.CloudWorkInStatusBar:
                    return CheckIfAuthorized(AppType.Live, AppLoginType.Subscribed | AppLoginType.Registered | AppLoginType.Visitor, out notAuthorizedReason);
                #endregion                              

                #region Authorized For User Name In Status Bar And Live Only
                // The mask allows TickerChartCommunity and Quant and excludes Live, so a Live app
                // is refused with FeatureIsNotSupportedWithinApplication.
                case FeatureType.UserNameInStatusBar:
                    return CheckIfAuthorized(AppType.TickerChartCommunity | AppType.Quant, AppLoginType.Subscribed | AppLoginType.Registered, out notAuthorizedReason);

                #region FeatureType List For Live Only
                // Live with a subscribed login only: registered logins, including Retail and
                // TickerChartURLPortocol, get LoggedRegistered and visitors get LoggedVisitor.
                // Several of these features are checked again against the market by the
                // market-aware overload.
                case FeatureType.WorkSpace:
                case FeatureType.CloudWorkSpace:
                case FeatureType.ColumnsSummary:
                case FeatureType.MarketWatchInstantDetailedQuoteToolTip:
                case FeatureType.MarketWatchFilter:
                case FeatureType.OpeningICHRFile:
                case FeatureType.MyScreen:
                case FeatureType.CompanyTrades:
                case FeatureType.MarketDepthByOrder:
                case FeatureType.MarketDepthByPrice:
                case FeatureType.CompanyNumericalReport:
                case FeatureType.CompanyTradesSummary:
                case FeatureType.InstantLiquidity:
                case FeatureType.HistoricalLiquidity:
                case FeatureType.IndexAnalysis:
                case FeatureType.MarketScope:
                case FeatureType.MarketPreOpen:
                case FeatureType.MarketTrades:
                case FeatureType.BigTrades:
                case FeatureType.NumericalAnalyzer:
                case FeatureType.TechnicalSignals:
                case FeatureType.AlertsLog:
                case FeatureType.ShareHolders:
                case FeatureType.CustomColumn:
                case FeatureType.TechnicalStrategy:
                case FeatureType.FreeColumn:
                case FeatureType.ConditionalFormatting:
                case FeatureType.AlertsCenter:
                case FeatureType.TechnicaStrategyTemplates:
                case FeatureType.FinancialStrategy:
                case FeatureType.Recording:
                case FeatureType.UploadFilters:
                case FeatureType.UploadCustomIndicator:
                case FeatureType.EditTabColor:
                case FeatureType.EditTabTitle:
                case FeatureType.ChartCenterDockedBuyAndSellScreen:
                case FeatureType.ChartCenterDockedDetailedQuoteScreen:
                case FeatureType.RealTimeData:
                case FeatureType.OpenMoreThanSixScreens:
                case FeatureType.FinancialDataOverThreeYears:
                case FeatureType.MarketMoversWithNonDailyInterval:
                case FeatureType.AdvancedColumns:
                case FeatureType.CopyData:
                case FeatureType.LinkDataToExcel:
                case FeatureType.ChartCustomIntervals:
                case FeatureType.ChartCustomPeriod:
                case FeatureType.OpenMoreThanOneMarketWatchScreen:
                case FeatureType.OpenMoreThanOneChartScreen:
                case FeatureType.OpenMoreThanOneDetailedQuoteScreen:
                case FeatureType.OpenMoreThanOneCompanyAnalysisScreen:
                case FeatureType.OpenMoreThanOneCompanyAnnouncementsScreen:
                case FeatureType.OfflineMode:
                case FeatureType.AddMoreThanUserWatchlist:                
                case FeatureType.ExportWatchlist:
                case FeatureType.ExtendedTradingSession:
                case FeatureType.FinancialDataCustomPeriod:
                case FeatureType.IndicatorsStreamers:
                case FeatureType.NumericalReportStreamers:
                case FeatureType.TradingBuySellStock:
                case FeatureType.TradingBuyAndSellScreen:
                case FeatureType.TradingEditOrders:
                case FeatureType.TradingDeleteOrders:
                case FeatureType.TradingEditSmartOrders:
                case FeatureType.TradingDeleteSmartOrders:
                case FeatureType.TradingAddSmartOrders:
                case FeatureType.TradingReversePositions:
                case FeatureType.TradingBuyToCover:
                case FeatureType.TradingClosingPosition:
                case FeatureType.TradingStop:
                case FeatureType.RegionalAndInternationalMarkets:
                case FeatureType.AddFinancialMarket:
                case FeatureType.TradingCashTransferBetweenAccounts:
                case FeatureType.TradingCashTransferBetweenPortfolios:
                case FeatureType.TradingCashTransferFromPortfolio:
                    return CheckIfAuthorized(AppType.Live, AppLoginType.Subscribed, out notAuthorizedReason);                
                #endregion
                #endregion

                #region Authorized For WebView2 Only
                // Decided by platform alone; app type and login type are not consulted.
                case FeatureType.WebView2:
                    if (GlobalFlags.IsMac)
                    {
                        // The reason reused is the application one, so callers cannot tell a
                        // platform refusal from an app-type refusal by the reason.
                        notAuthorizedReason = UnAuthorizedFeatureReason.FeatureIsNotSupportedWithinApplication;
                        return false;
                    }
                    return true;
                    #endregion
            }
            #endregion
           
            // Reached only by features that have no case above; the reason stays None.
            return false;
        }

        /// <summary>
        /// Applies one rule pair to the current GlobalFlags: the app is checked first, then, in
        /// Live only, the login type after mapping it to Registered or Visitor where needed.
        /// </summary>
        private bool CheckIfAuthorized(AppType allowedApps, AppLoginType allowedLoginTypes, out UnAuthorizedFeatureReason unAuthorizedReason)
        {
            // Reset to None so a granted request reports no reason.
            unAuthorizedReason = UnAuthorizedFeatureReason.None;

            // HasFlag is true when every bit of the current app type is set in allowedApps, so a
            // combined mask such as TickerChartCommunity | Quant accepts either app.
            if (!allowedApps.HasFlag(GlobalFlags.AppType))
            {
                unAuthorizedReason = UnAuthorizedFeatureReason.FeatureIsNotSupportedWithinApplication;
                return false;
            }

            //TickerChartCommunity & Quant are authorized since they have login with no subscriptions.
            if (GlobalFlags.AppType == AppType.Live)
            {
                // A new account's (Retail) and a browser token's login are a registered user's login;
                // the login dialog's login under way (Silent, until the server has answered) is
                // granted no more than a visitor.
                AppLoginType loginType = GlobalFlags.LoginType == AppLoginType.Retail || GlobalFlags.LoginType == AppLoginType.TickerChartURLPortocol ? AppLoginType.Registered
                    : GlobalFlags.LoginType == AppLoginType.Silent ? AppLoginType.Visitor : GlobalFlags.LoginType;
                // Example: a Retail login becomes Registered; against a Subscribed-only mask such
                // as RealTimeData this test fails and the reason becomes LoggedRegistered.
                if (!allowedLoginTypes.HasFlag(loginType))
                {
                    // Every mask passed by this class contains Subscribed, so a subscribed login
                    // never reaches this switch; only Visitor and Registered get a named reason.
                    switch (loginType)
                    {
                        case AppLoginType.Visitor:
                            unAuthorizedReason = UnAuthorizedFeatureReason.LoggedVisitor;
                            break;
                        case AppLoginType.Registered:
                            unAuthorizedReason = UnAuthorizedFeatureReason.LoggedRegistered;
                            break;
                        // Any other login type outside the mask ends here; the message shows the
                        // raw GlobalFlags.LoginType rather than the mapped value.
                        default:
                            throw new Exception($"Can't find LoginType: {GlobalFlags.LoginType} In {allowedLoginTypes}");
                    }
                    // Returns after the reason is set, so callers always see a non-None reason for
                    // a login refusal.
                    return false;
                }
            }

            // Reached in TickerChartCommunity and Quant as soon as the app matches, and in Live
            // once the mapped login is in the mask.
            return true;
        }
    }
}
