/*
 * Decides whether a dockable screen may be opened, then builds and docks it. A single shared
 * service holds a table, filled once in Init, that gives how many instances of each screen type
 * each login type may have open, where -1 means no limit; MaximumAllowedScreens adds a cap on all
 * docked contents together. The public OpenDockableWindow(ScreenParamsBase) is the entry point: it
 * checks the screen's feature authorization, then IsAllowToOpenScreen counts what the main dock
 * panel already holds, then an internet check runs for screens that ask for it, and only then a
 * switch on ScreenType casts the parameters to a concrete type and calls a private opener. Each
 * opener copies settings onto a new screen and docks it through the private OpenDockableWindow
 * overload, or passes the dock state to a screen class's static Instance method, or, for
 * buy-and-sell trading screens, calls Show directly.
 */
using System.Collections.Generic;
using Common;
using TickerChartDocking.Docking;
using System.Windows.Forms;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive_Properties;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.MarketScope;
using TickerChartLive.Services.TechnicalStrategyReports;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Views.Screens;
using TickerChartLive.Views.Screens.Alerts;
using TickerChartLive.Views.Screens.AnalysisCenter;
using TickerChartLive.Views.Screens.AnnouncementsCenter;
using TickerChartLive.Views.Screens.BigTrades;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.CompanyAnalysis;
using TickerChartLive.Views.Screens.CompanyAnnouncements;
using TickerChartLive.Views.Screens.CompanyStrategyReport;
using TickerChartLive.Views.Screens.CompanyTrades;
using TickerChartLive.Views.Screens.CompanyTradeSummary;
using TickerChartLive.Views.Screens.DetailedQuote;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using TickerChartLive.Views.Screens.FinancialStatements.MarketFinancialData;
using TickerChartLive.Views.Screens.FollowTickerChartCommunity;
using TickerChartLive.Views.Screens.HistoricalLiquidity;
using TickerChartLive.Views.Screens.IndexAnalysis;
using TickerChartLive.Views.Screens.InstantLiquidity;
using TickerChartLive.Views.Screens.MarketDepth;
using TickerChartLive.Views.Screens.MarketPreOpen;
using TickerChartLive.Views.Screens.MarketReport;
using TickerChartLive.Views.Screens.MarketScope;
using TickerChartLive.Views.Screens.MarketTrades;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Views.Screens.MyAnalysis;
using TickerChartLive.Views.Screens.MyScreen;
using TickerChartLive.Views.Screens.ShareHolders;
using TickerChartLive.Views.Screens.TechnicalSignals;
using TickerChartLive.Views.Screens.TechnicalStrategyReports;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.Trading;
using TickerChartLive.Views.Screens.Trading.LorriLix;
using TickerChartLive.Views.Screens.Trading.Nordevio;
using TickerChartLive.Views.Screens.Trading.CYVIVEL;
using TickerChartLive.Views.Screens.Trading.PaperTrading;
using TickerChartLive.Views.Screens.Trading.TalsaTro;
using TickerChartLive.Views.Screens.Trading.TradeStation;
using TickerChartLive.Views.Screens.Trading.SeldaBex;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.TextTranslation;
using Common.ServerLogger;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;

namespace TickerChartLive.Services.Screens
{
    /// <summary>
    /// One shared object reached through Instance; apart from the limits table it keeps no state,
    /// because every count it needs is read fresh from the main dock panel's Contents on each call.
    /// </summary>
    public class DockableScreensService
    {
        #region Singleton

        /// <summary>
        /// Outer key is the screen type, inner key the login type, and the value is how many
        /// instances of that type may be open at once; in IsAllowToOpenScreen a value of 0 refuses
        /// even the first instance and -1 lifts the per-type limit. Both keys are read with the
        /// indexer, so a screen type or login type missing here makes the limit checks throw
        /// KeyNotFoundException, unless the overall opened-screens feature is authorized and the
        /// lookup is skipped.
        /// </summary>
        private Dictionary<ScreenType, Dictionary<AppLoginType, int>> maximumInstancesScreenTypeFeature;

        /// <summary>
        /// Stays null until the first read of Instance creates the service.
        /// </summary>
        private static DockableScreensService instance = null;
        public static DockableScreensService Instance
        {
            get
            {
                // A service, and with it the limits table, is built only when none exists yet;
                // every later read returns the same object.
                if (instance == null)
                {
                    instance = new DockableScreensService();
                }
                return instance;
            }
        }

        /// <summary>
        /// The constructor has default private access, so outside code can reach the service only
        /// through Instance, and the table is complete before the constructor returns.
        /// </summary>
        DockableScreensService()
        {
            Init();
        }

        /// <summary>
        /// Builds the limits table once. In every entry Login gets -1; Trial gets 1 only for
        /// ChartLive, DetailedQuote and MarketWatch and 0 everywhere else, so a trial user can open
        /// only those three types; SignUp values are 0 or 1. Dictionary.Add throws
        /// ArgumentException on a repeated key, so each screen type may be added only once, and a
        /// type that OpenDockableWindow dispatches must also appear here or the count check throws
        /// before its opener runs.
        /// </summary>
        void Init()
        {
            maximumInstancesScreenTypeFeature = new Dictionary<ScreenType, Dictionary<AppLoginType, int>>();
            // Worked example of a 1 allowance for SignUp: with none open, 0 >= 1 is false and the
            // screen opens; with one open, 1 >= 1 is true and the second is refused.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.AlertsLog,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            // The count check runs in OpenDockableWindow before OpenAnalysisCenter reaches its
            // approval check, so a refused count means that check never runs.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.AnalysisCenter,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.AnnouncementsCenter,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            // First entry closed to SignUp as well as Trial: with 0 allowed, IsAllowToOpenScreen
            // refuses even the first instance because 0 >= 0.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.BigTrades,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            // One of the three types a trial user may open once; when refused, the message names
            // FullChartOpenedInstancesAllowed through
            // GetMaximumAllowedInstancesFeaturePerScreenType.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.ChartLive,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 1},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            // A refusal for this type names AnalysisOpenedInstancesAllowed instead of the shared
            // feature used by most types.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.CompanyAnalysis,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            // A refusal here names AnnouncementsOpenedInstancesAllowed.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.CompanyAnnouncements,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            // CompanyNumericalReport is served by CompanyStrategyReportsScreen in
            // OpenNumericalReports, but it is counted under its own screen type here.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.CompanyNumericalReport,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.CompanyTrades,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.CompanyTradesSummary,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            // Second of the three trial-visible types; a trial user with one detailed quote open
            // is refused a second, with DetailedQuoteOpenedInstancesAllowed named in the message.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.DetailedQuote,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 1},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            // A refusal here names FinancialDataOpenedInstancesAllowed; the market-wide financial
            // data entry below shares the general feature instead.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.CompanyFinancialData,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.MarketFinancialData,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.FollowTickerChartCommunity,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.HistoricalLiquidity,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.IndexAnalysis,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.InstantLiquidity,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.MarketDepthByOrder,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.MarketDepthByPrice,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.MarketPreOpen,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            // MarketMovers covers every market report type opened by OpenMarketMovers, so all
            // report kinds share this one allowance; a refusal names
            // MarketMoversOpenedInstancesAllowed.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.MarketMovers,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.MarketScope,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.MarketTrades,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            // Third trial-visible type; the currency watch list opens a ForexMarketWatchScreen but
            // is still counted under MarketWatch, because the count compares each content's Type
            // with the requested screen type.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.MarketWatch,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 1},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.MyAnalysis,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.MyScreen,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.ShareHolders,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.TechnicalSignals,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.NumericalAnalyzer,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            // ChartCenter is opened through ChartCenterScreen.GetInstance rather than the docking
            // helper, yet it is still refused here for Trial and SignUp before that call is
            // reached.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.ChartCenter,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            #region Traders
            // Trading entries: the buy-and-sell types get 0 for SignUp except for paper trading
            // and the last broker group, while most order, portfolio and balance types get 1;
            // Trial is 0 throughout.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.SeldaBexBuyAndSell,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.SeldaBexMyOrders,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.SeldaBexMyPortfolio,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.TradeStationBuyAndSell,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.TradeStationMyOrders,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.TradeStationMyPortfolio,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.TradeStationAccountBalance,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            // Paper trading gives SignUp one instance of each of its four screens, buy-and-sell
            // included.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.PaperTradingBuyAndSell,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.PaperTradingMyOrders,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.PaperTradingMyPortfolio,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.PaperTradingAccountBalance,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.CYVIVELBuyAndSell,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.CYVIVELMyOrders,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.CYVIVELMyPortfolio,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.CYVIVELAccountBalance,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.LorriLixBuyAndSell,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.LorriLixMyOrders,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.LorriLixMyPortfolio,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.LorriLixAccountBalance,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.TalsaTroBuyAndSell,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 0},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.TalsaTroMyOrders,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.TalsaTroMyPortfolio,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.TalsaTroAccountBalance,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            // The buy-and-sell screen of this group is open to SignUp, unlike most other
            // buy-and-sell entries.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.NordevioBuyAndSell,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.NordevioMyOrders,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            maximumInstancesScreenTypeFeature.Add(
                ScreenType.NordevioMyPortfolio,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });

            // Last entry; a new screen type needs a line here, a case in OpenDockableWindow and an
            // opener method, or opening it either throws in the lookup or silently does nothing.
            maximumInstancesScreenTypeFeature.Add(
                ScreenType.BrokerSmartOrdersCenter,
                    new Dictionary<AppLoginType, int>
                    {
                        {AppLoginType.Trial, 0},
                        {AppLoginType.SignUp, 1},
                        {AppLoginType.Login, -1},
                    });
            #endregion
        }

        /// <summary>
        /// -1 is for Unlimited Instances
        /// </summary>
        public int MaximumAllowedScreens
        {
            get
            {
                // Cap on all docked contents together, whatever their type: Trial 3, SignUp 6, and
                // -1 for Login or any other login type. IsAllowToOpenScreen compares it with
                // Contents.Count using >=, so a trial user with three docked contents is refused a
                // fourth.
                switch (GlobalFlags.LoginType)
                {
                    case AppLoginType.Trial:
                        return 3;
                    case AppLoginType.SignUp:
                        return 6;
                    default:
                        return -1;
                }
            }
        }

        /// <summary>
        /// Reports, without showing any message, whether more instances of neededScreen are open
        /// than the current login allows; it reads only the per-type table and ignores
        /// MaximumAllowedScreens. With an allowance of 1, one open instance gives false and two
        /// give true.
        /// </summary>
        public bool IsOpenedScreensExceedsMaximumLimit(ScreenType neededScreen)
        {
            // When the overall opened-screens feature is authorized no limit applies, and the
            // table is not read at all.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.OpenedScreenFeature_WillBeReplaced))
                return false;

            // Throws KeyNotFoundException when neededScreen or the current login type has no
            // entry.
            var allowedInstancesCount = maximumInstancesScreenTypeFeature[neededScreen][GlobalFlags.LoginType];

            var openedInstancesRelatedToScreenType = 0;
            // The foreach casts every item in Contents to TCDockContent, so a docked content of
            // another class would throw InvalidCastException.
            foreach (TCDockContent screen in TcAppSharedMethods.MainForm_DockPanel.Contents)
            {
                if (screen.Type == neededScreen)
                {
                    // A single-instance screen of this type ends the scan with false, however many
                    // others were already counted.
                    if (screen.IsSingleInstance)
                        return false;
                    openedInstancesRelatedToScreenType++;
                }
            }
            // An allowance of -1 is never exceeded, whatever the count.
            if (allowedInstancesCount != -1 && openedInstancesRelatedToScreenType > allowedInstancesCount)
                return true;
            return false;
        }

        #endregion Singleton
        /// <summary>
        /// Runs its checks in a fixed order: feature authorization, then the instance and total
        /// limits, then connectivity, and only after all three the dispatch. Each failed step shows
        /// its own message and returns without creating a screen, so a user lacking the feature
        /// never sees the count messages, and an offline user is told about the connection only
        /// after the limits pass.
        /// </summary>
        public void OpenDockableWindow(ScreenParamsBase screenParams)
        {
            UnAuthorizedFeatureReason unAuthorizedReason;
            // The out reason is handed to ShowUnAuthorizedMessage so the message explains why the
            // feature is refused; the message is owned by the requesting form.
            if (!AuthorizationService.Instance.IsAuthorized(screenParams.FeatureType, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(screenParams.FeatureType, screenParams.ParentForm, unAuthorizedReason);
                return;
            }

            // IsAllowToOpenScreen shows its own refusal message, so nothing more is shown here
            // before returning.
            if (!IsAllowToOpenScreen(screenParams.ScreenType))
                return;

            // Only screens whose parameters set NeedToBeConnectedToInternet are stopped while
            // offline; all others open without a connection check.
            if (screenParams.NeedToBeConnectedToInternet)
            {
                // The error box is owned by the requesting form and the method returns without
                // opening anything.
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    //Show interenet error
                    MessageBoxService.ShowMessageBox(
                       new ErrorMessageBoxParams(
                           TcTextTranslation.ArabizingFormText(TCMainTranslation.Message_FormTitle_NetworkError, 0),
                           string.Empty,
                           TcTextTranslation.ArabizingFormText(TCMainTranslation.button_Text_OtherOptions, 6)
                       ),
                       screenParams.ParentForm, false);
                    return;
                }
            }

            // Each case casts screenParams to the concrete class its opener expects; a caller that
            // pairs a ScreenType with the wrong parameter class gets InvalidCastException here,
            // after all checks have passed. A ScreenType with no case falls through and nothing
            // opens.
            switch (screenParams.ScreenType)
            {
                case ScreenType.AlertsLog:
                    OpenAlertsLog((AlertsLogScreenParams)screenParams);
                    break;
                case ScreenType.AnalysisCenter:
                    OpenAnalysisCenter((AnalysisCenterScreenParams)screenParams);
                    break;
                case ScreenType.AnnouncementsCenter:
                    OpenAnnouncementsCenter((AnnouncementsCenterScreenParams)screenParams);
                    break;
                case ScreenType.BigTrades:
                    OpenBigTrades((BigTradesScreenParams)screenParams);
                    break;
                case ScreenType.ChartLive:
                    // The test uses is, so a ChartScreenParamsWithIndicators or any subclass of it
                    // takes the indicator path instead of the plain chart path.
                    if (screenParams is ChartScreenParamsWithIndicators)
                    {
                        var secreenParam = (ChartScreenParamsWithIndicators)screenParams;
                        // Only the two sources listed lead to a screen; the source decides whether
                        // indicators come from one grid column or from several report columns.
                        switch (secreenParam.Source)
                        {

                            case IndicatorsSource.TechnicalStrategyReport:
                                OpenChartLiveWithIndicatorsFromTechncialStrategyReport(secreenParam);
                                break;
                            case IndicatorsSource.SpecificColumn:
                                OpenChartLiveWithIndicatorsFromSpecificColumn(secreenParam);
                                break;
                        }
                    }
                    else
                    {
                        // Plain chart requests must carry ChartScreenParams or a subclass of it
                        // for this cast to succeed.
                        OpenChartLive((ChartScreenParams)screenParams);
                    }
                    break;
                case ScreenType.CompanyAnalysis:
                    OpenCompanyAnalysis((CompanyAnalysisScreenParams)screenParams);
                    break;
                case ScreenType.CompanyAnnouncements:
                    OpenCompanyAnnouncements((CompanyAnnouncementsScreenParams)screenParams);
                    break;
                case ScreenType.CompanyNumericalReport:
                    // Company numerical reports open the company strategy-reports screen.
                    OpenNumericalReports((CompanyStrategyReportsScreenParams)screenParams);
                    break;
                case ScreenType.CompanyTrades:
                    OpenCompanyTrades((CompanyTradesScreenParams)screenParams);
                    break;
                case ScreenType.CompanyTradesSummary:
                    OpenCompanyTradesSummary((CompanyTradesSummaryScreenParams)screenParams);
                    break;
                case ScreenType.DetailedQuote:
                    OpenDetailedQuote((DetailedQuoteScreenParams)screenParams);
                    break;
                case ScreenType.CompanyFinancialData:
                    OpenCompanyFinancialData((CompanyFinancialDataScreenParams)screenParams);
                    break;
                case ScreenType.MarketFinancialData:
                    OpenMarketFinancialData((MarketFinancialDataScreenParams)screenParams);
                    break;
                case ScreenType.FollowTickerChartCommunity:
                    OpenFollowTickerChartCommunity((FollowTickerChartCommunityScreenParams)screenParams);
                    break;
                case ScreenType.HistoricalLiquidity:
                    OpenHistoricalLiquidity((HistoricalLiquidityScreenParams)screenParams);
                    break;
                case ScreenType.IndexAnalysis:
                    OpenIndexAnalysis((IndexAnalysisScreenParams)screenParams);
                    break;
                case ScreenType.InstantLiquidity:
                    OpenInstantLiquidity((InstantLiquidityScreenParams)screenParams);
                    break;
                case ScreenType.MarketDepthByOrder:
                    OpenMarketDepthByOrder((MarketDepthByOrdersScreenParams)screenParams);
                    break;
                case ScreenType.MarketDepthByPrice:
                    OpenMarketDepthByPrice((MarketDepthByPriceScreenParams)screenParams);
                    break;
                case ScreenType.MarketPreOpen:
                    OpenMarketPreOpen((MarketPreOpenScreenParams)screenParams);
                    break;
                case ScreenType.MarketMovers:
                    // MarketMovers takes MarketReportsScreenParams; the report type inside selects
                    // what is logged and is passed to the screen.
                    OpenMarketMovers((MarketReportsScreenParams)screenParams);
                    break;
                case ScreenType.MarketScope:
                    OpenMarketScope((MarketScopeScreenParams)screenParams);
                    break;
                case ScreenType.MarketTrades:
                    OpenMarketTrades((MarketTradesScreenParams)screenParams);
                    break;
                case ScreenType.MarketWatch:
                    OpenMarketWatch((MarketWatchScreenParams)screenParams);
                    break;
                case ScreenType.MyAnalysis:
                    OpenMyAnalysis((MyAnalysisScreenParams)screenParams);
                    break;
                case ScreenType.MyScreen:
                    OpenMyScreen((MyScreenParams)screenParams);
                    break;
                case ScreenType.ShareHolders:
                    OpenShareHolders((ShareHoldersScreenParams)screenParams);
                    break;
                case ScreenType.TechnicalSignals:
                    OpenTechnicalSignals((TechnicalSignalsScreenParams)screenParams);
                    break;
                case ScreenType.NumericalAnalyzer:
                    // NumericalAnalyzer opens the technical strategy-reports screen with the
                    // report type from the parameters.
                    OpenNumericalAnalyzer((TechnicalStrategyReportsScreenParams)screenParams);
                    break;
                // Trading cases: order, portfolio and balance screens go through each screen
                // class's static Instance, while buy-and-sell screens are built fresh in their
                // openers and shown directly on the given dock panel.
                case ScreenType.SeldaBexMyOrders:
                    OpenSeldaBexMyOrders((SeldaBexMyOrdersScreenParams)screenParams);
                    break;
                case ScreenType.SeldaBexMyPortfolio:
                    OpenSeldaBexMyPortfolio((SeldaBexMyPortfolioScreenParams)screenParams);
                    break;
                case ScreenType.SeldaBexBuyAndSell:
                    OpenSeldaBexBuyAndSell((SeldaBexBuyAndSellScreenParams)screenParams);
                    break;

                case ScreenType.TradeStationMyPortfolio:
                    OpenTradeStationMyPortfolio((TradeStationMyPortfolioScreenParams)screenParams);
                    break;
                case ScreenType.TradeStationMyOrders:
                    OpenTradeStationMyOrders((TradeStationMyOrdersScreenParams)screenParams);
                    break;
                case ScreenType.TradeStationBuyAndSell:
                    OpenTradeStationBuyAndSell((TradeStationBuyAndSellScreenParams)screenParams);
                    break;
                case ScreenType.TradeStationAccountBalance:
                    OpenTradeStationAcountBalance((TradeStationAccountBalanceScreenParams)screenParams);
                    break;

                case ScreenType.PaperTradingMyPortfolio:
                    OpenPaperTradingMyPortfolio((PaperTradingMyPortfolioScreenParams)screenParams);
                    break;
                case ScreenType.PaperTradingMyOrders:
                    OpenPaperTradingMyOrders((PaperTradingMyOrdersScreenParams)screenParams);
                    break;
                case ScreenType.PaperTradingBuyAndSell:
                    OpenPaperTradingBuyAndSell((PaperTradingBuyAndSellScreenParams)screenParams);
                    break;
                case ScreenType.PaperTradingAccountBalance:
                    OpenPaperTradingAcountBalance((PaperTradingAccountBalanceScreenParams)screenParams);
                    break;

                case ScreenType.CYVIVELMyPortfolio:
                    OpenCYVIVELMyPortfolio((CYVIVELMyPortfolioScreenParams)screenParams);
                    break;
                case ScreenType.CYVIVELMyOrders:
                    OpenCYVIVELMyOrders((CYVIVELMyOrdersScreenParams)screenParams);
                    break;
                case ScreenType.CYVIVELBuyAndSell:
                    OpenCYVIVELBuyAndSell((CYVIVELBuyAndSellScreenParams)screenParams);
                    break;
                case ScreenType.CYVIVELAccountBalance:
                    OpenCYVIVELAccountBalance((CYVIVELAccountBalanceScreenParams)screenParams);
                    break;

                case ScreenType.LorriLixMyPortfolio:
                    OpenLorriLixMyPortfolio((LorriLixMyPortfolioScreenParams)screenParams);
                    break;
                case ScreenType.LorriLixMyOrders:
                    OpenLorriLixMyOrders((LorriLixMyOrdersScreenParams)screenParams);
                    break;
                case ScreenType.LorriLixBuyAndSell:
                    OpenLorriLixBuyAndSell((LorriLixBuyAndSellScreenParams)screenParams);
                    break;
                case ScreenType.LorriLixAccountBalance:
                    OpenLorriLixAccountBalance((LorriLixAccountBalanceScreenParams)screenParams);
                    break;

                #region TalsaTro
                case ScreenType.TalsaTroMyPortfolio:
                    OpenTalsaTroMyPortfolio((TalsaTroMyPortfolioScreenParams)screenParams);
                    break;
                case ScreenType.TalsaTroMyOrders:
                    OpenTalsaTroMyOrders((TalsaTroMyOrdersScreenParams)screenParams);
                    break;
                case ScreenType.TalsaTroBuyAndSell:
                    OpenTalsaTroBuyAndSell((TalsaTroBuyAndSellScreenParams)screenParams);
                    break;
                case ScreenType.TalsaTroAccountBalance:
                    OpenTalsaTroAccountBalance((TalsaTroAccountBalanceScreenParams)screenParams);
                    break;
                #endregion

                #region Nordevio
                case ScreenType.NordevioMyPortfolio:
                    OpenNordevioMyPortfolio((NordevioMyPortfolioScreenParams)screenParams);
                    break;
                case ScreenType.NordevioMyOrders:
                    OpenNordevioMyOrders((NordevioMyOrdersScreenParams)screenParams);
                    break;
                case ScreenType.NordevioBuyAndSell:
                    OpenNordevioBuyAndSell((NordevioBuyAndSellScreenParams)screenParams);
                    break;

                #endregion
                // The smart-orders center goes through BrokerSmartOrdersCenterScreen.Instance with
                // the dock state only.
                case ScreenType.BrokerSmartOrdersCenter:
                    OpenTraderSmartOrderCenter((BrokerSmartOrdersCenterScreenParams)screenParams);
                    break;

                // ChartCenter is the one non-trading case dispatched after the trading cases; its
                // opener works through ChartCenterScreen.GetInstance.
                case ScreenType.ChartCenter:
                    OpenChartCenter((ChartCenterScreenParams)screenParams);
                    break;
            }
        }

        /// <summary>
        /// Returns true when a screen of screenType may open; otherwise it shows a refusal message
        /// owned by the main form and returns false. The total cap is tested before the per-type
        /// allowance, so when both are reached the message names the general opened-screens feature
        /// and not the per-type one.
        /// </summary>
        public bool IsAllowToOpenScreen(ScreenType screenType)
        {
            // Authorization of the overall opened-screens feature skips every limit and every
            // message.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.OpenedScreenFeature_WillBeReplaced))
                return true;

            // The reason defaults to EntitlementUpgradeNeeded, which is what Login and any other
            // login type get; Trial gets the SignUp variant and SignUp the Regular variant.
            var message = UnAuthorizedFeatureReason.EntitlementUpgradeNeeded;
            switch (GlobalFlags.LoginType)
            {
                case AppLoginType.Trial:
                    message = UnAuthorizedFeatureReason.EntitlementUpgradeNeededSignUp;
                    break;
                case AppLoginType.SignUp:
                    message = UnAuthorizedFeatureReason.EntitlementUpgradeNeededRegular;
                    break;
            }

            // Throws KeyNotFoundException when screenType or the current login type has no entry,
            // unless the early return above was taken.
            var allowedInstancesCount = maximumInstancesScreenTypeFeature[screenType][GlobalFlags.LoginType];

            var openedInstancesRelatedToScreenType = 0;
            foreach (TCDockContent screen in TcAppSharedMethods.MainForm_DockPanel.Contents)
            {
                if (screen.Type == screenType)
                {
                    // An open single-instance screen of this type returns true at once, before
                    // either limit is tested, so such a request is never refused on count.
                    if (screen.IsSingleInstance)
                        return true;
                    openedInstancesRelatedToScreenType++;
                }
            }

            // Contents.Count includes every docked content of any type, single-instance ones too.
            // Example: SignUp with six contents docked gives 6 >= 6 and refuses a seventh, even of
            // a type with spare allowance.
            if (MaximumAllowedScreens != -1 && TcAppSharedMethods.MainForm_DockPanel.Contents.Count >= MaximumAllowedScreens)
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(
                                                        FeatureType.OpenedScreenFeature_WillBeReplaced,
                                                        TcAppSharedMethods.MainForm,
                                                        message);
                return false;
            }
            else if (allowedInstancesCount != -1 && openedInstancesRelatedToScreenType >= allowedInstancesCount)
            {
                // Reached only when the total cap is not hit. Example: Trial asking for
                // DetailedQuote with one already open gives allowance 1 and 1 >= 1, so it is
                // refused with DetailedQuoteOpenedInstancesAllowed as the feature.
                FeatureReleatedMessages.ShowUnAuthorizedMessage(
                    GetMaximumAllowedInstancesFeaturePerScreenType(screenType),
                    TcAppSharedMethods.MainForm,
                    message);
                return false;
            }
            // Neither limit reached, or both unlimited; the caller goes on to the connectivity
            // check.
            return true;
        }

        #region OpenScreens
        /// <summary>
        /// Only the dock state reaches the screen's static Instance; AutoLink, DockPane and the
        /// other parameters are not used by this opener.
        /// </summary>
        private void OpenAlertsLog(AlertsLogScreenParams screenParams)
        {
            AlertsLogScreen.Instance(screenParams.DockState);
        }

        /// <summary>
        /// Nothing opens, and this method shows no message, when the approval check returns false.
        /// </summary>
        private void OpenAnalysisCenter(AnalysisCenterScreenParams screenParams)
        {
            if (AnalysisService.IsUserApprovedToTheConditionsOfUsingTheAnalysisScreens())
            {
                var curWindow = new AnalysisCenterScreen();
                curWindow.AutoLink = screenParams.AutoLink;
                // A null or empty watchlist id leaves WatchListID unassigned.
                if (!string.IsNullOrEmpty(screenParams.WatchlistId))
                    curWindow.WatchListID = screenParams.WatchlistId;

                OpenDockableWindow(curWindow, screenParams);
            }
        }

        /// <summary>
        /// No server log entry is written for this screen, unlike the company-level openers.
        /// </summary>
        private void OpenAnnouncementsCenter(AnnouncementsCenterScreenParams screenParams)
        {
            var curWindow = new AnnouncementCenterScreen();
            curWindow.AutoLink = screenParams.AutoLink;
            // The watchlist id is copied only when it is non-empty.
            if (!string.IsNullOrEmpty(screenParams.WatchlistId))
                curWindow.WatchlistID = screenParams.WatchlistId;

            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenBigTrades(BigTradesScreenParams screenParams)
        {
            // Only AutoLink is taken from the parameters before docking.
            var curWindow = new BigTradesScreen();
            curWindow.AutoLink = screenParams.AutoLink;
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenChartLive(ChartScreenParams screenParams)
        {
            // The action is logged before the screen is built, so it is recorded even if
            // construction or docking later throws.
            ServerLogger.Instance.LogAction(ServerLogMessageType.Open_ChartLive, string.Empty, string.Empty);

            var curWindow = new ChartLiveScreen();
            curWindow.CompanySymbol = screenParams.CompanySymbol;
            curWindow.CompanyInterval = screenParams.Interval;
            curWindow.CompanyIntervalRepeat = screenParams.IntervalRepeat;
            curWindow.PeriodInfo = screenParams.Period;
            curWindow.AutoLink = screenParams.AutoLink;
            // ExtendRatio goes to the screen's ChartSpecific part together with the persistor
            // below.
            curWindow.ChartSpecific.ExtendRatio = screenParams.ExtendRatio;
            // A null persistor keeps whatever ChartPersistor the new screen already holds.
            if (screenParams.ChartPersistor != null)
            {
                curWindow.ChartSpecific.ChartPersistor = screenParams.ChartPersistor;
            }

            // The symbol is selected in the search box as well as assigned to CompanySymbol, so
            // the box and the chart name the same symbol.
            curWindow.AutoCompleteTextBox.SetSelectedItem(screenParams.CompanySymbol);
            // Both toolbar checks run after interval, repeat and period are assigned, so they work
            // from the final values.
            curWindow.ValidateToolBarPeriodItemsEnableState();
            curWindow.ValidateToolBarIntervalAndPeriodItemText();

            OpenDockableWindow(curWindow, screenParams);
        }

        /// <summary>
        /// Builds a chart for one grid column. The exact type of the requesting form decides which
        /// service is asked for indicators; the interval text is then turned into an interval,
        /// repeat and period, and the indicators are mapped and queued before the toolbar is
        /// checked and the screen docked.
        /// </summary>
        void OpenChartLiveWithIndicatorsFromSpecificColumn(ChartScreenParamsWithIndicators screenParams)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.Open_ChartLive, string.Empty, string.Empty);

            var curWindow = new ChartLiveScreen();
            curWindow.CompanySymbol = screenParams.CompanySymbol;
            curWindow.AutoCompleteTextBox.SetSelectedItem(screenParams.CompanySymbol);
            // Only the first column is used; Columns must hold at least one item or the indexer
            // throws.
            var columnName = screenParams.Columns[0];

            List<string> indicators = null;
            // GetType() == compares exact types, so ForexMarketWatchScreen, which derives from
            // MarketWatchScreen as OpenMarketWatch shows, has to be listed on its own; ParentForm
            // must be non-null or the call throws NullReferenceException.
            if (screenParams.ParentForm.GetType() == typeof(MarketWatchScreen) || screenParams.ParentForm.GetType() == typeof(ForexMarketWatchScreen))
            {
                // Services are asked in the order strategy, financial, signal, so a name known to
                // more than one of them is handled by the first that claims it.
                if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(columnName))
                {
                    var relatedReport = TechnicalStrategyService.Instance.GetTechnicalStrategy(columnName);
                    // A strategy column with no strategy behind it leaves both the interval and
                    // indicators unchanged.
                    if (relatedReport != null)
                    {
                        // The strategy's own interval replaces the requested one, and the interval
                        // mapping further down works from it.
                        screenParams.Interval = relatedReport.StrategyInterval.Name;
                        indicators = TechnicalStrategyService.Instance.GetIndicatorsForChart(columnName);
                    }
                }
                else if (FinancialColumnService.Instance.IsFinancialColumn(columnName))
                {
                    // A financial column without a definition leaves indicators null, so the chart
                    // opens without added indicators.
                    if (FinancialColumnService.Instance.GetFinancialColumn(columnName) != null)
                    {
                        indicators = FinancialColumnService.Instance.GetIndicatorsForChart(columnName);
                    }
                }
                else if (AvailableSignals.Instance.IsSignalExist(columnName))
                {
                    indicators = AvailableSignals.Instance.GetIndicatorsForChart(columnName);
                }
            }
            else if (screenParams.ParentForm.GetType() == typeof(TechnicalStrategyReportsScreen) || screenParams.ParentForm.GetType() == typeof(CompanyStrategyReportsScreen))
            {
                if (TechnicalStrategyReportsService.Instance.IsReportColumn(columnName))
                {
                    // Report indicators depend on the interval as well as the column, so the
                    // requested interval is passed along.
                    indicators = TechnicalStrategyReportsService.Instance.GetIndicatorsForChart(columnName, screenParams.Interval);
                }
            }
            else if (screenParams.ParentForm.GetType() == typeof(TechnicalSignalsScreen))
            {
                if (AvailableSignals.Instance.IsSignalExist(columnName))
                {
                    indicators = AvailableSignals.Instance.GetIndicatorsForChart(columnName);
                }
            }


            // A null or empty interval skips the mapping and leaves the screen's own interval,
            // repeat and period.
            if (!string.IsNullOrEmpty(screenParams.Interval))
            {

                // Monthly and weekly forms are matched with Contains, the daily form only by exact
                // equality, and the minute form last; the first branch that matches wins, and text
                // that matches none leaves the screen's defaults.
                if (screenParams.Interval.Contains(C.O[1579245367] as string))
                {
                    curWindow.CompanyInterval = TickerChartLive_Properties.EnumIntervals.Monthly;
                    curWindow.CompanyIntervalRepeat = 1;
                    curWindow.PeriodInfo = new Services.ChartPeriods.PeriodInfo(TickerChartLive_Properties.EnumPeriods.Year);
                }
                else if (screenParams.Interval.Contains(C.O[-1083351222] as string))
                {
                    curWindow.CompanyInterval = TickerChartLive_Properties.EnumIntervals.Weekly;
                    curWindow.CompanyIntervalRepeat = 1;
                    curWindow.PeriodInfo = new Services.ChartPeriods.PeriodInfo(TickerChartLive_Properties.EnumPeriods.ThreeMonth);
                }
                else if (string.Equals(screenParams.Interval, C.O[1198639592] as string))
                {
                    curWindow.CompanyInterval = TickerChartLive_Properties.EnumIntervals.Daily;
                    curWindow.CompanyIntervalRepeat = 1;
                    curWindow.PeriodInfo = new Services.ChartPeriods.PeriodInfo(TickerChartLive_Properties.EnumPeriods.OneMonth);
                }
                else if (screenParams.Interval.Contains(C.O[1470481231] as string))
                {
                    curWindow.CompanyInterval = TickerChartLive_Properties.EnumIntervals.Minute;
                    // The repeat is the number left after the marker is stripped from the text; a
                    // repeat of 1 gets the Days period and any other value, for example 5 or 15,
                    // gets TwoWeeks.
                    curWindow.CompanyIntervalRepeat = ConversionUtils.ToInt(screenParams.Interval.Replace(C.O[1201798927] as string, ""));
                    curWindow.PeriodInfo = new Services.ChartPeriods.PeriodInfo(
                        curWindow.CompanyIntervalRepeat == 1 ? TickerChartLive_Properties.EnumPeriods.Days : TickerChartLive_Properties.EnumPeriods.TwoWeeks);
                }
            }

            // When no service supplied indicators, IndicatorsToAdd keeps whatever value the new
            // screen gave it.
            if (indicators != null)
            {
                // Names from the services are mapped to the chart's own indicator form before
                // being queued on the screen.
                curWindow.IndicatorsToAdd = ChartScreen.GetChartMappedIndicatorsToBeAdded(indicators);
            }

            // The toolbar checks run only after the interval mapping, so they see the values it
            // set.
            curWindow.ValidateToolBarPeriodItemsEnableState();
            curWindow.ValidateToolBarIntervalAndPeriodItemText();

            OpenDockableWindow(curWindow, screenParams);
        }

        /// <summary>
        /// Builds a chart for several report columns. Every column the reports service knows adds
        /// its indicators, and the first such column also fixes interval, repeat and period from
        /// screenParams.Interval, which is the same for all columns.
        /// </summary>
        void OpenChartLiveWithIndicatorsFromTechncialStrategyReport(ChartScreenParamsWithIndicators screenParams)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.Open_ChartLive, string.Empty, string.Empty);

            var curWindow = new ChartLiveScreen();
            curWindow.CompanySymbol = screenParams.CompanySymbol;
            curWindow.AutoCompleteTextBox.SetSelectedItem(screenParams.CompanySymbol);
            // Starts as an empty list so AddRange below can append across columns; if no column is
            // known the chart opens with this empty list and the screen's default interval.
            curWindow.IndicatorsToAdd = new List<string>();
            var IntervalIsSet = false;
            foreach (var column in screenParams.Columns)
            {
                // Columns without column info are skipped entirely and do not take part in setting
                // the interval.
                if (TechnicalStrategyReportsService.Instance.GetColumnInfo(column) != null)
                {
                    // The interval text does not change between columns, so mapping it once is
                    // enough.
                    if (!IntervalIsSet)
                    {
                        // screenParams.Interval must be non-null here because Contains is called
                        // on it directly.
                        if (screenParams.Interval.Contains(C.O[476659939] as string))
                        {
                            curWindow.CompanyInterval = TickerChartLive_Properties.EnumIntervals.Monthly;
                            curWindow.CompanyIntervalRepeat = 1;
                            curWindow.PeriodInfo = new Services.ChartPeriods.PeriodInfo(TickerChartLive_Properties.EnumPeriods.Year);
                        }
                        else if (screenParams.Interval.Contains(C.O[1870935879] as string))
                        {
                            curWindow.CompanyInterval = TickerChartLive_Properties.EnumIntervals.Weekly;
                            curWindow.CompanyIntervalRepeat = 1;
                            curWindow.PeriodInfo = new Services.ChartPeriods.PeriodInfo(TickerChartLive_Properties.EnumPeriods.ThreeMonth);
                        }
                        else if (string.Equals(screenParams.Interval, C.O[1919489352] as string))
                        {
                            // Daily is chosen only when the interval text equals the expected form
                            // exactly, not merely contains it.
                            curWindow.CompanyInterval = TickerChartLive_Properties.EnumIntervals.Daily;
                            curWindow.CompanyIntervalRepeat = 1;
                            curWindow.PeriodInfo = new Services.ChartPeriods.PeriodInfo(TickerChartLive_Properties.EnumPeriods.OneMonth);
                        }
                        else if (screenParams.Interval.Contains(C.O[1201798927] as string))
                        {
                            curWindow.CompanyInterval = TickerChartLive_Properties.EnumIntervals.Minute;
                            // Repeats of 10 or more get the Days period and smaller ones Weeks: 15
                            // gives Days, 5 gives Weeks.
                            curWindow.CompanyIntervalRepeat = ConversionUtils.ToInt(screenParams.Interval.Replace(C.O[2147382387] as string, ""));
                            curWindow.PeriodInfo = new Services.ChartPeriods.PeriodInfo(
                                curWindow.CompanyIntervalRepeat >= 10 ? TickerChartLive_Properties.EnumPeriods.Days : TickerChartLive_Properties.EnumPeriods.Weeks);
                        }
                        // Set even when no branch matched, so later columns never retry the
                        // mapping.
                        IntervalIsSet = true;
                    }
                    // Each column's indicators are fetched for the same interval and appended, so
                    // an indicator named by two columns appears twice in the list.
                    curWindow.IndicatorsToAdd.AddRange(
                         ChartScreen.GetChartMappedIndicatorsToBeAdded(
                                            TechnicalStrategyReportsService.Instance.GetIndicatorsForChart(column, screenParams.Interval)));
                }
            }

            curWindow.ValidateToolBarPeriodItemsEnableState();
            curWindow.ValidateToolBarIntervalAndPeriodItemText();
            // Docked like every other chart, through the helper that honours DockPane when one is
            // given.
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenCompanyAnalysis(CompanyAnalysisScreenParams screenParams)
        {
            // Only an approved user gets the screen, and the log entry is written only on that
            // path, so refused attempts are not logged.
            if (AnalysisService.IsUserApprovedToTheConditionsOfUsingTheAnalysisScreens())
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.Open_CompanyAnalysis, string.Empty, string.Empty);

                var curWindow = new CompanyAnalysisScreen();
                curWindow.CompanySymbol = screenParams.CompanySymbol;
                curWindow.AutoLink = screenParams.AutoLink;
                OpenDockableWindow(curWindow, screenParams);
            }
        }

        private void OpenCompanyAnnouncements(CompanyAnnouncementsScreenParams screenParams)
        {
            // Logged before construction, as in the other company-level openers.
            ServerLogger.Instance.LogAction(ServerLogMessageType.Open_CompanyAnnounces, string.Empty, string.Empty);

            var curWindow = new CompanyAnnouncementsScreen();
            curWindow.AutoLink = screenParams.AutoLink;
            curWindow.Symbol = screenParams.CompanySymbol;
            OpenDockableWindow(curWindow, screenParams);
        }

        /// <summary>
        /// Every company numerical report is logged under the company technical analysis action.
        /// </summary>
        private void OpenNumericalReports(CompanyStrategyReportsScreenParams screenParams)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.Open_CompanyTechnicalAnalysis, string.Empty, string.Empty);

            var curWindow = new CompanyStrategyReportsScreen();
            curWindow.CompanySymbol = screenParams.CompanySymbol;
            // AutoLink is forced to None whatever the parameters hold, so this screen does not
            // follow linked symbol changes through the parameters.
            curWindow.AutoLink = AutoLinkColor.None;
            // The report interval is passed through unchanged from the parameters.
            curWindow.TechnicalReportInterval = screenParams.TechnicalReportInterval;
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenCompanyTrades(CompanyTradesScreenParams screenParams)
        {
            // Symbol and AutoLink are the only settings carried over before docking.
            ServerLogger.Instance.LogAction(ServerLogMessageType.Open_CompanyTrades, string.Empty, string.Empty);

            var curWindow = new CompanyTradesScreen();
            curWindow.AutoLink = screenParams.AutoLink;
            curWindow.CompanySymbol = screenParams.CompanySymbol;
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenDetailedQuote(DetailedQuoteScreenParams screenParams)
        {
            // Logged before the screen is built; symbol and AutoLink are copied across.
            ServerLogger.Instance.LogAction(ServerLogMessageType.Open_DetailedQuote, string.Empty, string.Empty);

            var curWindow = new DetailedQuoteScreen();
            curWindow.CompanySymbol = screenParams.CompanySymbol;
            curWindow.AutoLink = screenParams.AutoLink;
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenCompanyTradesSummary(CompanyTradesSummaryScreenParams screenParams)
        {
            // Only the three listed summary types are logged, each under its own action; any other
            // type opens without a log entry.
            switch (screenParams.CompanyTradeSummaryType)
            {
                case CompanyTradeSummary_Type.NINETY_DAY_SUMMARY:
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Open_CompanyTradesSummary90Days, string.Empty, string.Empty);
                    break;
                case CompanyTradeSummary_Type.FIVE_DAYS:
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Open_CompanyTradesSummary5Days, string.Empty, string.Empty);
                    break;
                case CompanyTradeSummary_Type.ONE_DAY:
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Open_CompanyTradesSummary, string.Empty, string.Empty);
                    break;
            }

            var curWindow = new CompanyTradeSummaryScreen();
            curWindow.CompanySymbol = screenParams.CompanySymbol;
            // The summary type is given to the screen as well as used for the log above.
            curWindow.CompanyTradeSummaryType = screenParams.CompanyTradeSummaryType;
            curWindow.AutoLink = screenParams.AutoLink;
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenCompanyFinancialData(CompanyFinancialDataScreenParams screenParams)
        {
            // The statement type and range are copied together with the symbol, so the screen
            // opens on the requested statement.
            var curWindow = new CompanyFinancialDataScreen();
            curWindow.CompanySymbol = screenParams.CompanySymbol;
            curWindow.FinancialStatementType = screenParams.CompanyFinancialStatementType;
            curWindow.FinancialStatementRange = screenParams.CompanyFinancialStatementRange;
            curWindow.AutoLink = screenParams.AutoLink;
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenMarketFinancialData(MarketFinancialDataScreenParams screenParams)
        {
            var curWindow = new MarketFinancialDataScreen();
            curWindow.AutoLink = screenParams.AutoLink;
            // The watchlist id is copied only when it is non-empty, leaving the screen's value
            // otherwise.
            if (!string.IsNullOrEmpty(screenParams.WatchlistId))
                curWindow.WatchlistId = screenParams.WatchlistId;
            // All three financial categories are copied as given, with no checks here.
            curWindow.FinancialReportCategory = screenParams.FinancialReportCategory;
            curWindow.FinancialIndicatorsCategory = screenParams.FinancialIndicatorsCategory;
            curWindow.FinancialIndicatorsGroupedCategory = screenParams.FinancialIndicatorsGroupedCategory;
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenFollowTickerChartCommunity(FollowTickerChartCommunityScreenParams screenParams)
        {
            // Only the dock state reaches the static Instance; no log entry is written here.
            FollowTickerChartCommunityScreen.Instance(screenParams.DockState);
        }

        private void OpenHistoricalLiquidity(HistoricalLiquidityScreenParams screenParams)
        {
            // Logged before construction; symbol and AutoLink are then copied.
            ServerLogger.Instance.LogAction(ServerLogMessageType.Open_HistoricalLiquidity, string.Empty, string.Empty);

            var curWindow = new HistoricalLiquidityScreen();
            curWindow.CompanySymbol = screenParams.CompanySymbol;
            curWindow.AutoLink = screenParams.AutoLink;
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenIndexAnalysis(IndexAnalysisScreenParams screenParams)
        {
            var curWindow = new IndexAnalysisScreen();
            curWindow.AutoLink = screenParams.AutoLink;
            // SelectWatchlist runs only for a non-empty id.
            if (!string.IsNullOrEmpty(screenParams.WatchlistId))
                curWindow.SelectWatchlist(screenParams.WatchlistId);
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenInstantLiquidity(InstantLiquidityScreenParams screenParams)
        {
            // Buy and sell variants are logged under different actions; any other type opens
            // unlogged.
            switch (screenParams.InstantLiquidityType)
            {
                case InstantLiquidity_Type.BUY_INSTANT_LIQUIDITY:
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Open_InstantLiquidityBuy, string.Empty, string.Empty);
                    break;
                case InstantLiquidity_Type.SELL_INSTANT_LIQUIDITY:
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Open_InstantLiquiditySell, string.Empty, string.Empty);
                    break;
            }

            var curWindow = new InstantLiquidityScreen();
            curWindow.CompanySymbol = screenParams.CompanySymbol;
            // The liquidity type is given to the screen as well as used for the log above.
            curWindow.InstantLiquidityType = screenParams.InstantLiquidityType;
            curWindow.AutoLink = screenParams.AutoLink;
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenMarketDepthByOrder(MarketDepthByOrdersScreenParams screenParams)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.Open_MarketDepthByOrder, string.Empty, string.Empty);

            var curWindow = new MarketDepthByOrderScreen();
            curWindow.CompanySymbol = screenParams.CompanySymbol;
            // NeedToRecaculateScreenSize is copied as given, together with the symbol and
            // AutoLink.
            curWindow.NeedToRecaculateScreenSize = screenParams.NeedToRecaculateScreenSize;
            curWindow.AutoLink = screenParams.AutoLink;
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenMarketDepthByPrice(MarketDepthByPriceScreenParams screenParams)
        {
            // The by-price depth screen takes the same three settings as the by-order one and is
            // logged under its own action.
            ServerLogger.Instance.LogAction(ServerLogMessageType.Open_MarketDepthByPrice, string.Empty, string.Empty);

            var curWindow = new MarketDepthByPriceScreen();
            curWindow.CompanySymbol = screenParams.CompanySymbol;
            curWindow.NeedToRecaculateScreenSize = screenParams.NeedToRecaculateScreenSize;
            curWindow.AutoLink = screenParams.AutoLink;
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenMarketPreOpen(MarketPreOpenScreenParams screenParams)
        {
            var curWindow = new MarketPreOpenScreen();
            curWindow.AutoLink = screenParams.AutoLink;
            // SelectWatchlist runs only for a non-empty id.
            if (!string.IsNullOrEmpty(screenParams.WatchlistId))
                curWindow.SelectWatchlist(screenParams.WatchlistId);
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenMarketMovers(MarketReportsScreenParams screenParams)
        {
            var curWindow = new MarketReportsScreen();
            curWindow.AutoLink = screenParams.AutoLink;
            // The report type is set on the screen first, and the switch below reads it back from
            // the screen.
            curWindow.MarketReportType = screenParams.MarketReportType;

            // Most_Active_In_Morejeb is matched but logs nothing, and report types not listed are
            // not logged either.
            switch (curWindow.MarketReportType)
            {
                case MarketReport_Type.Most_Active_In_Morejeb:
                    break;
                case MarketReport_Type.Most_Active_By_Trades:
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Open_MostActive_Trades, string.Empty, string.Empty);
                    break;
                case MarketReport_Type.Top_Gainers_By_Change:
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Open_TopGainers_ByChange, string.Empty, string.Empty);
                    break;
                case MarketReport_Type.Top_Losers_By_Change:
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Open_TopLosers_ByChange, string.Empty, string.Empty);
                    break;
                case MarketReport_Type.Most_Active_By_Value:
                    ServerLogger.Instance.LogAction(ServerLogMessageType.Open_MostActive_Value, string.Empty, string.Empty);
                    break;
            }

            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenMarketScope(MarketScopeScreenParams screenParams)
        {
            // SetWatchlist runs only for a non-empty id.
            var curWindow = new MarketScopeScreen();
            curWindow.AutoLink = screenParams.AutoLink;
            if (!string.IsNullOrEmpty(screenParams.WatchlistId))
                curWindow.SetWatchlist(screenParams.WatchlistId);
            OpenDockableWindow(curWindow, screenParams);
        }
        private void OpenMarketTrades(MarketTradesScreenParams screenParams)
        {
            // Same pattern as the market scope opener: AutoLink always, watchlist only when
            // non-empty.
            var curWindow = new MarketTradesScreen();
            curWindow.AutoLink = screenParams.AutoLink;
            if (!string.IsNullOrEmpty(screenParams.WatchlistId))
                curWindow.SetWatchlist(screenParams.WatchlistId);
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenMarketWatch(MarketWatchScreenParams screenParams)
        {
            // Declared as the base type so either the currency screen or the plain watch screen
            // can be assigned.
            MarketWatchScreen curWindow;
            if (screenParams.WatchlistID == "-4") //-4 For Currency
                curWindow = new ForexMarketWatchScreen();
            else
                curWindow = new MarketWatchScreen();
            curWindow.AutoLink = screenParams.AutoLink;
            // SetWatchList is called with the id as given, the currency id included.
            curWindow.MarketWatch_Watchlist.SetWatchList(screenParams.WatchlistID);
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenMyAnalysis(MyAnalysisScreenParams screenParams)
        {
            // Only the dock state reaches the static Instance.
            MyAnalysisScreen.Instance(screenParams.DockState);
        }

        private void OpenMyScreen(MyScreenParams screenParams)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.Open_MyScreener, string.Empty, string.Empty);

            var curWindow = new MyScreenScreen();
            curWindow.CompanySymbol = screenParams.CompanySymbol;
            curWindow.AutoLink = screenParams.AutoLink;
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenShareHolders(ShareHoldersScreenParams screenParams)
        {
            // Only the dock state reaches the static Instance; no symbol is passed from the
            // parameters.
            ShareHoldersScreen.Instance(screenParams.DockState);
        }

        private void OpenTechnicalSignals(TechnicalSignalsScreenParams screenParams)
        {
            // SetWatchlist below runs only for a non-empty id.
            var curWindow = new TechnicalSignalsScreen();
            curWindow.AutoLink = screenParams.AutoLink;
            if (!string.IsNullOrEmpty(screenParams.WatchlistId))
                curWindow.SetWatchlist(screenParams.WatchlistId);
            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenNumericalAnalyzer(TechnicalStrategyReportsScreenParams screenParams)
        {
            var curWindow = new TechnicalStrategyReportsScreen();
            // The report type decides which technical report the screen shows; AutoLink is copied
            // as given.
            curWindow.TechnicalReport_ReportType = screenParams.ReportType;
            curWindow.AutoLink = screenParams.AutoLink;

            OpenDockableWindow(curWindow, screenParams);
        }

        private void OpenChartCenter(ChartCenterScreenParams screenParams)
        {
            // The action is logged before the symbol test, so both paths below are recorded.
            ServerLogger.Instance.LogAction(ServerLogMessageType.Open_ChartCenter, string.Empty, string.Empty);

            // Without a symbol the chart center is only fetched with GetInstance(true); with one,
            // a tab for that symbol is added to it. Neither path uses the dock settings in the
            // parameters.
            if (string.IsNullOrEmpty(screenParams.CompanySymbol))
            {
                ChartCenterScreen.GetInstance(true);
                return;
            }

            ChartCenterScreen.GetInstance(true).ShowChartInNewTab(new NewChartCenterTabParams(screenParams.CompanySymbol));
        }

        #region OpenTradingScreens
        /// <summary>
        /// Buy-and-sell screens are shown with Show on the given DockPanel and DockState instead of
        /// the private helper, so DockPane, Alignment and DockProportion play no part for them.
        /// </summary>
        private void OpenNordevioBuyAndSell(NordevioBuyAndSellScreenParams screenParams)
        {
            var curWindow = new NordevioBuyAndSellScreen(screenParams.PortfolioID);
            curWindow.OrderInfo = screenParams.OrderInfo; //This Line should be BEFORE fetching symbols comamnd, but after setting the portfolio ID
            curWindow.SuggestedPrice = screenParams.SuggestedPrice;
            curWindow.AutoLink = screenParams.AutoLink;
            // DockAreas is copied only for requests from the chart center; requests from other
            // forms keep the screen's own dock areas.
            if (screenParams.ParentForm is ChartCenterScreen)
            {
                curWindow.DockAreas = screenParams.DockAreas;
            }
            curWindow.Show(screenParams.DockPanel, screenParams.DockState);
        }

        /// <summary>
        /// Order, portfolio and balance screens of each trading group pass only DockState to their
        /// static Instance.
        /// </summary>
        private void OpenNordevioMyOrders(NordevioMyOrdersScreenParams screenParams)
        {
            NordevioMyOrdersScreen.Instance(screenParams.DockState);
        }

        private void OpenNordevioMyPortfolio(NordevioMyPortfolioScreenParams screenParams)
        {
            NordevioMyPortfolioScreen.Instance(screenParams.DockState);
        }

        private void OpenCYVIVELBuyAndSell(CYVIVELBuyAndSellScreenParams screenParams)
        {
            // The portfolio id comes from OrderInfo, so OrderInfo must be non-null or this line
            // throws NullReferenceException.
            var curWindow = new CYVIVELBuyAndSellScreen(screenParams.OrderInfo.PortfolioId);
            curWindow.OrderInfo = screenParams.OrderInfo; //This Line should be BEFORE fetching symbols comamnd, but after setting the portfolio ID
            curWindow.SuggestedPrice = screenParams.SuggestedPrice;

            curWindow.AutoLink = screenParams.AutoLink;
            if (screenParams.ParentForm is ChartCenterScreen)
            {
                curWindow.DockAreas = screenParams.DockAreas;
            }
            curWindow.Show(screenParams.DockPanel, screenParams.DockState);
        }

        /// <summary>
        /// Same Instance pattern as the other trading groups' order screens.
        /// </summary>
        private void OpenCYVIVELMyOrders(CYVIVELMyOrdersScreenParams screenParams)
        {
            CYVIVELMyOrdersScreen.Instance(screenParams.DockState);
        }

        private void OpenCYVIVELMyPortfolio(CYVIVELMyPortfolioScreenParams screenParams)
        {
            CYVIVELMyPortfolioScreen.Instance(screenParams.DockState);
        }

        private void OpenCYVIVELAccountBalance(CYVIVELAccountBalanceScreenParams screenParams)
        {
            CYVIVELAccountBalanceScreen.Instance(screenParams.DockState);
        }

        private void OpenTalsaTroBuyAndSell(TalsaTroBuyAndSellScreenParams screenParams)
        {
            // The portfolio number is read from OrderInfo, so OrderInfo must be non-null here.
            var curWindow = new TalsaTroBuyAndSellScreen(screenParams.OrderInfo.PortfolioNumber);
            curWindow.OrderInfo = screenParams.OrderInfo;
            // The suggested price is copied as given, after OrderInfo.
            curWindow.SuggestedPrice = screenParams.SuggestedPrice;
            curWindow.AutoLink = screenParams.AutoLink;
            if (screenParams.ParentForm is ChartCenterScreen)
            {
                curWindow.DockAreas = screenParams.DockAreas;
            }
            curWindow.Show(screenParams.DockPanel, screenParams.DockState);
        }

        private void OpenTalsaTroMyOrders(TalsaTroMyOrdersScreenParams screenParams)
        {
            TalsaTroMyOrdersScreen.Instance(screenParams.DockState);
        }

        private void OpenTalsaTroMyPortfolio(TalsaTroMyPortfolioScreenParams screenParams)
        {
            TalsaTroMyPortfolioScreen.Instance(screenParams.DockState);
        }

        private void OpenTalsaTroAccountBalance(TalsaTroAccountBalanceScreenParams screenParams)
        {
            TalsaTroAccountBalanceScreen.Instance(screenParams.DockState);
        }

        private void OpenLorriLixBuyAndSell(LorriLixBuyAndSellScreenParams screenParams)
        {
            // As in the group above, OrderInfo must be non-null because the portfolio number is
            // read from it.
            var curWindow = new LorriLixBuyAndSellScreen(screenParams.OrderInfo.PortfolioNumber);
            curWindow.OrderInfo = screenParams.OrderInfo;
            curWindow.SuggestedPrice = screenParams.SuggestedPrice;
            curWindow.AutoLink = screenParams.AutoLink;
            if (screenParams.ParentForm is ChartCenterScreen)
            {
                curWindow.DockAreas = screenParams.DockAreas;
            }
            curWindow.Show(screenParams.DockPanel, screenParams.DockState);
        }

        private void OpenLorriLixMyOrders(LorriLixMyOrdersScreenParams screenParams)
        {
            LorriLixMyOrdersScreen.Instance(screenParams.DockState);
        }

        private void OpenLorriLixMyPortfolio(LorriLixMyPortfolioScreenParams screenParams)
        {
            LorriLixMyPortfolioScreen.Instance(screenParams.DockState);
        }

        private void OpenLorriLixAccountBalance(LorriLixAccountBalanceScreenParams screenParams)
        {
            LorriLixAccountBalanceScreen.Instance(screenParams.DockState);
        }

        private void OpenPaperTradingBuyAndSell(PaperTradingBuyAndSellScreenParams screenParams)
        {
            // Paper trading takes its portfolio id from the parameters themselves, not from
            // OrderInfo.
            var curWindow = new PaperTradingBuyAndSellScreen(screenParams.PortfolioID);
            curWindow.OrderInfo = screenParams.OrderInfo; //This Line should be BEFORE fetching symbols comamnd, but after setting the portfolio ID
            curWindow.SuggestedPrice = screenParams.SuggestedPrice;
            curWindow.AutoLink = screenParams.AutoLink;
            if (screenParams.ParentForm is ChartCenterScreen)
            {
                curWindow.DockAreas = screenParams.DockAreas;
            }
            curWindow.Show(screenParams.DockPanel, screenParams.DockState);
        }

        private void OpenPaperTradingMyOrders(PaperTradingMyOrdersScreenParams screenParams)
        {
            PaperTradingMyOrdersScreen.Instance(screenParams.DockState);
        }

        private void OpenPaperTradingMyPortfolio(PaperTradingMyPortfolioScreenParams screenParams)
        {
            PaperTradingMyPortfolioScreen.Instance(screenParams.DockState);
        }

        void OpenPaperTradingAcountBalance(PaperTradingAccountBalanceScreenParams screenParams)
        {
            // Only the dock state reaches the static Instance.
            PaperTradingAccountBalanceScreen.Instance(screenParams.DockState);
        }

        private void OpenTradeStationBuyAndSell(TradeStationBuyAndSellScreenParams screenParams)
        {
            // Account, edit mode and order are all passed to the constructor, so there is no
            // separate assignment step for them.
            var curWindow = new TradeStationBuyAndSellScreen(screenParams.AccountName, screenParams.EditMode, screenParams.OrderInfo);
            curWindow.AutoLink = screenParams.AutoLink;
            if (screenParams.ParentForm is ChartCenterScreen)
            {
                curWindow.DockAreas = screenParams.DockAreas;
            }
            curWindow.Show(screenParams.DockPanel, screenParams.DockState);
        }

        private void OpenTradeStationMyOrders(TradeStationMyOrdersScreenParams screenParams)
        {
            TradeStationMyOrdersScreen.Instance(screenParams.DockState);
        }

        private void OpenTradeStationMyPortfolio(TradeStationMyPortfolioScreenParams screenParams)
        {
            TradeStationMyPortfolioScreen.Instance(screenParams.DockState);
        }

        private void OpenTradeStationAcountBalance(TradeStationAccountBalanceScreenParams screenParams)
        {
            TradeStationAccountBalanceScreen.Instance(screenParams.DockState);
        }

        private void OpenSeldaBexBuyAndSell(SeldaBexBuyAndSellScreenParams screenParams)
        {
            // The portfolio id comes from the parameters, and the suggested price from their Price
            // property.
            var curWindow = new SeldaBexBuyAndSellScreen(screenParams.PortfolioId);
            curWindow.OrderInfo = screenParams.OrderInfo; //This Line should be BEFORE fetching symbols comamnd, but after setting the portfolio ID
            curWindow.SuggestedPrice = screenParams.Price;
            curWindow.AutoLink = screenParams.AutoLink;
            curWindow.DockAreas = screenParams.DockAreas;
            if (screenParams.ParentForm is ChartCenterScreen)
            {
                curWindow.DockAreas = screenParams.DockAreas;
            }
            curWindow.Show(screenParams.DockPanel, screenParams.DockState);
        }

        private void OpenSeldaBexMyOrders(SeldaBexMyOrdersScreenParams screenParams)
        {
            // Only the dock state reaches the static Instance.
            SeldaBexMyOrdersScreen.Instance(screenParams.DockState);
        }

        private void OpenSeldaBexMyPortfolio(SeldaBexMyPortfolioScreenParams screenParams)
        {
            SeldaBexMyPortfolioScreen.Instance(screenParams.DockState);
        }

        private void OpenTraderSmartOrderCenter(BrokerSmartOrdersCenterScreenParams screenParams)
        {
            // The smart-orders center is opened through Instance with the dock state only, like
            // the other single-screen trading views.
            BrokerSmartOrdersCenterScreen.Instance(screenParams.DockState);
        }

        #endregion

        /// <summary>
        /// With no DockPane the screen is placed by DockState alone; with one, it is docked against
        /// that pane using Alignment and DockProportion, and DockState is not used.
        /// </summary>
        private void OpenDockableWindow(TCDockContent curWindow, ScreenParamsBase screenParams)
        {
            if (screenParams.DockPane == null)
            {
                TCDockContent.OpenDockableWindow(curWindow, screenParams.DockState);
            }
            else
            {
                TCDockContent.OpenDockableWindow(curWindow, screenParams.DockPane, screenParams.Alignment, screenParams.DockProportion);
            }
        }

        /// <summary>
        /// Chooses which feature the per-type refusal in IsAllowToOpenScreen names: six screen
        /// types have their own feature, and every other type, trading screens included, shares
        /// OtherScreensOpenedInstancesAllowed.
        /// </summary>
        Common.FeatureType GetMaximumAllowedInstancesFeaturePerScreenType(ScreenType screen)
        {
            switch (screen)
            {
                case ScreenType.ChartLive:
                    return FeatureType.FullChartOpenedInstancesAllowed;
                case ScreenType.CompanyAnalysis:
                    return FeatureType.AnalysisOpenedInstancesAllowed;
                case ScreenType.CompanyAnnouncements:
                    return FeatureType.AnnouncementsOpenedInstancesAllowed;
                case ScreenType.DetailedQuote:
                    return FeatureType.DetailedQuoteOpenedInstancesAllowed;
                case ScreenType.CompanyFinancialData:
                    return FeatureType.FinancialDataOpenedInstancesAllowed;
                case ScreenType.MarketMovers:
                    return FeatureType.MarketMoversOpenedInstancesAllowed;
                default:
                    return FeatureType.OtherScreensOpenedInstancesAllowed;
            }
        }
        #endregion
    }
}
