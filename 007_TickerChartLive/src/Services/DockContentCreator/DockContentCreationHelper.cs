/*
 * Turns a window-type string into a dockable screen object typed as TCDockContent. Callers reach
 * the single shared helper through Instance and call GetDockContent. That method matches the
 * string against short key constants from Settings and against literal full type names. On a match
 * it either builds the screen with new or asks the screen class for one through its
 * InternalInstance method. Any other string is treated as a full type name in the running assembly
 * and instantiated by reflection, so that path needs a type that can be cast to TCDockContent and
 * has a public parameterless constructor.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.CompilerServices;
using TickerChartLive.Views.Screens.Trading;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using TickerChartLive.Views.Screens.FinancialStatements.MarketFinancialData;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.CompanyStrategyReport;
using TickerChartLive.Views.Screens.MyAnalysis;
using TickerChartLive.Views.Screens.AnalysisCenter;
using TickerChartLive.Views.Screens.Alerts;
using TickerChartLive.Views.Screens.BigTrades;
using TickerChartLive.Views.Screens.CompanyAnalysis;
using TickerChartLive.Views.Screens.CompanyTradeSummary;
using TickerChartLive.Views.Screens.CompanyTrades;
using TickerChartLive.Views.Screens.DetailedQuote;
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
using TickerChartLive.Views.Screens.MyScreen;
using TickerChartLive.Views.Screens.ShareHolders;
using TickerChartLive.Views.Screens.StrategyBackTesting;
using TickerChartLive.Views.Screens.TechnicalSignals;
using TickerChartLive.Views.Screens.TechnicalStrategyReports;
using TickerChartLive.Views.Screens.Trading.LorriLix;
using TickerChartLive.Views.Screens.Trading.Nordevio;
using TickerChartLive.Views.Screens.Trading.CYVIVEL;
using TickerChartLive.Views.Screens.Trading.PaperTrading;
using TickerChartLive.Views.Screens.Trading.TalsaTro;
using TickerChartLive.Views.Screens.Trading.TradeStation;
using TickerChartLive.Views.Screens.Trading.SeldaBex;
using TickerChartLive.Views.Screens.TickerChartMDI;
using static TickerChartLive.Settings;

namespace TickerChartLive.Services.DockContentCreator
{
	#pragma warning disable 1591

	/// <summary>
	/// Keeps no per-call state, so one object can serve every caller. Callers are meant to use
	/// Instance, but since no constructor is declared, the implicit public one also lets code
	/// create further helpers with new.
	/// </summary>
	public class DockContentCreationHelper
	{
        /// <summary>
        /// Backing store for Instance; it stays null until Instance is first read and is never
        /// reset afterwards.
        /// </summary>
        private static DockContentCreationHelper objInstance;
        /// <summary>
        /// Lazily created accessor: the first read builds the helper, and every later read returns
        /// that same object.
        /// </summary>
        public static DockContentCreationHelper Instance
        {
            get
            {
                // Only the first read finds null; after that the stored helper is returned
                // unchanged.
                if (objInstance == null)
                {
                    objInstance = new DockContentCreationHelper();
                }
                return objInstance;
            }
        }
        #region Methods

        /// <summary>
        /// Returns the screen for windowType by exact, case-sensitive matching, as a C# string
        /// switch compares ordinally. A key that differs only in letter case therefore misses every
        /// label and ends in the reflection branch. Keys come in two forms: short names from
        /// ScreenKeyNames, StrategyKeyNames and TradingKeyNames, and namespace-qualified type names
        /// written as literals.
        /// </summary>
        public TCDockContent GetDockContent(string windowType, MDI mainForm = null, TickerChartDocking.Docking.DockState dockState = TickerChartDocking.Docking.DockState.Unknown)
        {
            // Many screens carry two labels, the settings constant and the literal full type name,
            // so either string reaches the same branch. The compiler rejects duplicate case
            // values, so no settings constant may equal one of the literal strings in this switch,
            // or the file stops compiling.
            switch (windowType)
            {
                #region Chart Screen
                case TickerChartLive.Settings.ScreenKeyNames.ChartScreen:
                    return new ChartScreen();
                case TickerChartLive.Settings.ScreenKeyNames.ChartLiveScreen:
                    return new ChartLiveScreen();
                #endregion

                #region Quote Screen
                case TickerChartLive.Settings.ScreenKeyNames.DetailedQuoteScreen:
                    return new DetailedQuoteScreen();
                #endregion
                #region Market Depth Screen
                // Both the general market depth key and the by-price key produce
                // MarketDepthByPriceScreen; only the by-order key yields MarketDepthByOrderScreen.
                case TickerChartLive.Settings.ScreenKeyNames.MarketDepthScreen:
                    return new MarketDepthByPriceScreen();
                case TickerChartLive.Settings.ScreenKeyNames.MarketDepthByPriceScreen:
                    return new MarketDepthByPriceScreen();
                case TickerChartLive.Settings.ScreenKeyNames.MarketDepthByOrderScreen:
                    return new MarketDepthByOrderScreen();
                #endregion

                #region Company Financial Data Screen
                case TickerChartLive.Settings.ScreenKeyNames.CompanyFinancialDataScreen:
                    return new CompanyFinancialDataScreen();
                #endregion

                #region Market Financial Data Screen
                // Only the literal full type name selects this screen here; no settings constant
                // is listed for it.
                case "TickerChartLive.Views.Screens.FinancialStatements.MarketFinancialData.MarketFinancialDataScreen":
                    return new MarketFinancialDataScreen();
                #endregion

                #region Market Scope Screen
                case TickerChartLive.Settings.ScreenKeyNames.MarketScopeScreen:
                // The literal label catches the full type name before the default branch. The
                // result is then the same direct construction that the short key gives, rather
                // than a reflection call.
                case "TickerChartLive.Views.Screens.MarketScope.MarketScopeScreen":
                    return new MarketScopeScreen();
                #endregion
                #region Market Trades Screen

                case TickerChartLive.Settings.ScreenKeyNames.MarketTradesScreen:
                case "TickerChartLive.Views.Screens.MarketTrades.MarketTradesScreen":
                    return new MarketTradesScreen();
                #endregion
                #region Market Watch Screen
                // Stock and forex watch lists use separate keys and separate screen types, and
                // neither one has a full-type-name label in this switch.
                case TickerChartLive.Settings.ScreenKeyNames.MarketWatchScreen:
                    return new MarketWatchScreen();

                case TickerChartLive.Settings.ScreenKeyNames.ForexMarketWatchScreen:
                    return new ForexMarketWatchScreen();
                #endregion

                #region Market Reports Screen
                case TickerChartLive.Settings.ScreenKeyNames.MarketReportsScreen:
                    return new MarketReportsScreen();
                #endregion

                #region Market Pre-Open Screen
                case TickerChartLive.Settings.ScreenKeyNames.MarketPreOpenScreen:
                case "TickerChartLive.Views.Screens.MarketPreOpen.MarketPreOpenScreen":
                    return new MarketPreOpenScreen();
                #endregion

                #region Instant Liquidity Screen
                case TickerChartLive.Settings.ScreenKeyNames.InstantLiquidityScreen:
                    return new InstantLiquidityScreen();
                #endregion

                #region Historical Liquidity Screen
                case TickerChartLive.Settings.ScreenKeyNames.HistoricalLiquidityScreen:
                    return new HistoricalLiquidityScreen();
                #endregion

                #region Company Trades Screen
                case TickerChartLive.Settings.ScreenKeyNames.CompanyTradesScreen:
                    return new CompanyTradesScreen();
                #endregion

                #region Company Trade Summary Screen
                case TickerChartLive.Settings.ScreenKeyNames.CompanyTradeSummaryScreen:
                    return new CompanyTradeSummaryScreen();
                #endregion

                #region Company Analysis Screen
                case TickerChartLive.Settings.ScreenKeyNames.CompanyAnalysisScreen:
                case "TickerChartLive.Views.Screens.CompanyAnalysis.CompanyAnalysisScreen":
                    return new CompanyAnalysisScreen();
                #endregion

                #region Index Analysis Screen
                case TickerChartLive.Settings.ScreenKeyNames.IndexAnalysisScreen:
                case "TickerChartLive.Views.Screens.IndexAnalysis.IndexAnalysisScreen":
                    return new IndexAnalysisScreen();
                #endregion

                #region Big Trades Screen
                case TickerChartLive.Settings.ScreenKeyNames.BigTradesScreen:
                case "TickerChartLive.Views.Screens.BigTrades.BigTradesScreen":
                    return new BigTradesScreen();
                #endregion

                #region Share Holders Screen
                case TickerChartLive.Settings.ScreenKeyNames.ShareHoldersScreen:
                case "TickerChartLive.Views.Screens.ShareHolders.ShareHoldersScreen":
                    // From here on, several screens come from their class's own InternalInstance
                    // method instead of a constructor. For these, the literal full-type-name label
                    // matters: without it, that string would reach the reflection branch, which
                    // calls the constructor directly and bypasses InternalInstance.
                    return ShareHoldersScreen.InternalInstance();
                #endregion

                #region Alerts Log Screen
                case TickerChartLive.Settings.ScreenKeyNames.AlertsLogScreen:
                case "TickerChartLive.Views.Screens.Alerts.AlertsLogScreen":
                    // The alerts log, community and My Analysis screens follow the same
                    // InternalInstance pattern, each accepting both key forms.
                    return AlertsLogScreen.InternalInstance();
                #endregion

                #region Follow TickerChart Community Screen
                case TickerChartLive.Settings.ScreenKeyNames.FollowTickerChartCommunityScreen:
                case "TickerChartLive.Views.Screens.FollowTickerChartCommunity.FollowTickerChartCommunityScreen":
                    return FollowTickerChartCommunityScreen.InternalInstance();
                #endregion

                #region My Screen Screen
                case TickerChartLive.Settings.ScreenKeyNames.MyScreenScreen:
                    // Only the settings constant is listed, so a full type name for this screen is
                    // handled by the reflection branch instead.
                    return new MyScreenScreen();
                #endregion

                #region My Analysis Screen
                case TickerChartLive.Settings.ScreenKeyNames.MyAnalysisScreen:
                case "TickerChartLive.Views.Screens.MyAnalysis.MyAnalysisScreen":
                    return MyAnalysisScreen.InternalInstance();
                #endregion

                #region Analysis Center Screen
                case TickerChartLive.Settings.ScreenKeyNames.AnalysisCenterScreen:
                case "TickerChartLive.Views.Screens.AnalysisCenter.AnalysisCenterScreen":
                    return new Views.Screens.AnalysisCenter.AnalysisCenterScreen();
                #endregion

                #region Announcements Center Screen
                case TickerChartLive.Settings.ScreenKeyNames.AnnouncementCenterScreen:
                case "TickerChartLive.Views.Screens.AnnouncementsCenter.AnnouncementCenterScreen":
                    // No using directive imports the AnnouncementsCenter namespace, so the type is
                    // written with its namespace path; the same holds for the CompanyAnnouncements
                    // screen below.
                    return new Views.Screens.AnnouncementsCenter.AnnouncementCenterScreen();
                #endregion

                #region Company Announcements Screens
                case TickerChartLive.Settings.ScreenKeyNames.CompanyAnnouncementsScreen:
                    return new Views.Screens.CompanyAnnouncements.CompanyAnnouncementsScreen();
                #endregion

                #region Technical Signals Screen
                case TickerChartLive.Settings.ScreenKeyNames.TechnicalSignalsScreen:
                case "TickerChartLive.Views.Screens.TechnicalSignals.TechnicalSignalsScreen":
                    return new TechnicalSignalsScreen();
                #endregion

                #region Broker Smart Orders Center Screen
                case TickerChartLive.Settings.ScreenKeyNames.BrokerSmartOrdersCenterScreen:
                case "TickerChartLive.Views.Screens.Trading.BrokerSmartOrdersCenterScreen":
                    // BrokerSmartOrdersCenterScreen lives in the Trading namespace and, like the
                    // other InternalInstance screens, accepts both the settings constant and its
                    // full type name.
                    return BrokerSmartOrdersCenterScreen.InternalInstance();
                #endregion
                #region Performance Report Screen
                // Both report screens are reached only through their settings constants and are
                // built fresh with new on each call.
                case TickerChartLive.Settings.ScreenKeyNames.TechnicalStrategyReportsScreen:
                    return new TechnicalStrategyReportsScreen();
                case TickerChartLive.Settings.ScreenKeyNames.CompanyStrategyReportsScreen:
                    return new CompanyStrategyReportsScreen();
                #endregion
                #region Strategy BackTesting Screens
                // StrategyKeyNames, like TradingKeyNames further down, is in scope through the
                // using static directive on Settings. Every back-testing key builds a fresh screen
                // with new, and none of these screens has a full-type-name label.
                case StrategyKeyNames.StrategyBackTestingCompaniesScreen:
                    return new StrategyBackTestingCompaniesScreen();
                case StrategyKeyNames.StrategyBackTestingActionsScreen:
                    return new StrategyBackTestingActionsScreen();
                case StrategyKeyNames.StrategyBackTestingStrategyScreen:
                    return new StrategyBackTestingStrategyScreen();
                case StrategyKeyNames.StrategyBackTestingHistoricalDataScreen:
                    return new StrategyBackTestingHistoricalDataScreen();
                case StrategyKeyNames.StrategyBackTestingStrategyBySymbolScreen:
                    return new StrategyBackTestingStrategyBySymbolScreen();
                case StrategyKeyNames.StrategyBackTestingStrategyWatchScreen:
                    return new StrategyBackTestingStrategyWatchScreen();
                case StrategyKeyNames.ChartLiveBackTestingScreen:
                    return new ChartLiveBackTestingScreen();
                case StrategyKeyNames.ChartLiveBackTestingStrategyChartScreen:
                    return new ChartLiveBackTestingStrategyChartScreen();
                case StrategyKeyNames.ChartStrategyHistoricalDataScreen:
                    return new ChartStrategyHistoricalDataScreen();

                #endregion
                #region Trading Screen
                #region NordevioMyPortfolioScreen
                // Trading screens share one pattern. Portfolio, orders and account-balance views
                // come from InternalInstance. Buy-and-sell views are built with new and are
                // matched only by their TradingKeyNames constant.
                case TradingKeyNames.NordevioMyPortfolioScreen:
                case "TickerChartLive.Views.Screens.Trading.Nordevio.NordevioMyPortfolioScreen":
                    return NordevioMyPortfolioScreen.InternalInstance();
                #endregion
                #region NordevioMyOrdersScreen
                case TradingKeyNames.NordevioMyOrdersScreen:
                case "TickerChartLive.Views.Screens.Trading.Nordevio.NordevioMyOrdersScreen":
                    return NordevioMyOrdersScreen.InternalInstance();
                #endregion
                #region NordevioBuyAndSellScreen
                case TradingKeyNames.NordevioBuyAndSellScreen:
                    return new NordevioBuyAndSellScreen();
                #endregion

                #region CYVIVELMyOrdersScreen
                // Unlike its portfolio sibling just below, this orders screen has no
                // TradingKeyNames label, so only the full type name selects it.
                case "TickerChartLive.Views.Screens.Trading.CYVIVEL.CYVIVELMyOrdersScreen":
                    return CYVIVELMyOrdersScreen.InternalInstance();
                #endregion
                #region CYVIVELMyPortfolioScreen
                case TradingKeyNames.CYVIVELMyPortfolioScreen:
                case "TickerChartLive.Views.Screens.Trading.CYVIVEL.CYVIVELMyPortfolioScreen":
                    return CYVIVELMyPortfolioScreen.InternalInstance();
                #endregion
                #region CYVIVELAccountBalanceScreen
                // Reached only by its full type name, as are the TalsaTro, LorriLix and
                // TradeStation screens below.
                case "TickerChartLive.Views.Screens.Trading.CYVIVEL.CYVIVELAccountBalanceScreen":
                    return CYVIVELAccountBalanceScreen.InternalInstance();
                #endregion
                #region TalsaTroMyOrdersScreen
                case "TickerChartLive.Views.Screens.Trading.TalsaTro.TalsaTroMyOrdersScreen":
                    return TalsaTroMyOrdersScreen.InternalInstance();
                #endregion
                #region TalsaTroMyPortfolioScreen
                case "TickerChartLive.Views.Screens.Trading.TalsaTro.TalsaTroMyPortfolioScreen":
                    return TalsaTroMyPortfolioScreen.InternalInstance();
                #endregion
                #region TalsaTroAccountBalanceScreen
                case "TickerChartLive.Views.Screens.Trading.TalsaTro.TalsaTroAccountBalanceScreen":
                    return TalsaTroAccountBalanceScreen.InternalInstance();
                #endregion
                #region LorriLixMyPortfolioScreen
                case "TickerChartLive.Views.Screens.Trading.LorriLix.LorriLixMyPortfolioScreen":
                    return LorriLixMyPortfolioScreen.InternalInstance();
                #endregion
                #region LorriLixMyOrdersScreen
                case "TickerChartLive.Views.Screens.Trading.LorriLix.LorriLixMyOrdersScreen":
                    return LorriLixMyOrdersScreen.InternalInstance();
                #endregion
                #region LorriLixAccountBalanceScreen
                case "TickerChartLive.Views.Screens.Trading.LorriLix.LorriLixAccountBalanceScreen":
                    return LorriLixAccountBalanceScreen.InternalInstance();
                #endregion
                #region SeldaBexMyPortfolioScreen
                case TradingKeyNames.SeldaBexMyPortfolioScreen:
                case "TickerChartLive.Views.Screens.Trading.SeldaBex.SeldaBexMyPortfolioScreen":
                    return SeldaBexMyPortfolioScreen.InternalInstance();
                #endregion
                #region SeldaBexMyOrdersScreen
                case TradingKeyNames.SeldaBexMyOrdersScreen:
                case "TickerChartLive.Views.Screens.Trading.SeldaBex.SeldaBexMyOrdersScreen":
                    return SeldaBexMyOrdersScreen.InternalInstance();
                #endregion
                #region SeldaBexBuyAndSellScreen
                case TradingKeyNames.SeldaBexBuyAndSellScreen:
                    // A new buy-and-sell screen is created on every call, whereas the SeldaBex
                    // portfolio and orders screens above come from InternalInstance.
                    return new SeldaBexBuyAndSellScreen();
                #endregion
                #region PaperTradingMyPortfolioScreen
                case TradingKeyNames.PaperTradingMyPortfolioScreen:
                case "TickerChartLive.Views.Screens.Trading.PaperTrading.PaperTradingMyPortfolioScreen":
                    return PaperTradingMyPortfolioScreen.InternalInstance();
                #endregion
                #region PaperTradingMyOrdersScreen
                case TradingKeyNames.PaperTradingMyOrdersScreen:
                case "TickerChartLive.Views.Screens.Trading.PaperTrading.PaperTradingMyOrdersScreen":
                    return PaperTradingMyOrdersScreen.InternalInstance();
                #endregion
                #region PaperTradingAccountBalanceScreen
                // PaperTrading is the only broker group here whose account-balance screen can also
                // be opened by a TradingKeyNames constant.
                case TradingKeyNames.PaperTradingAccountBalanceScreen:
                case "TickerChartLive.Views.Screens.Trading.PaperTrading.PaperTradingAccountBalanceScreen":
                    return PaperTradingAccountBalanceScreen.InternalInstance();
                #endregion
                #region PaperTradingBuyAndSellScreen
                case TradingKeyNames.PaperTradingBuyAndSellScreen:
                    return new PaperTradingBuyAndSellScreen();
                #endregion
                #region TradeStationMyPortfolioScreen
                case "TickerChartLive.Views.Screens.Trading.TradeStation.TradeStationMyPortfolioScreen":
                    return TradeStationMyPortfolioScreen.InternalInstance();
                #endregion
                #region TradeStationMyOrdersScreen
                case "TickerChartLive.Views.Screens.Trading.TradeStation.TradeStationMyOrdersScreen":
                    return TradeStationMyOrdersScreen.InternalInstance();
                #endregion
                #region TradeStationAccountBalanceScreen
                case "TickerChartLive.Views.Screens.Trading.TradeStation.TradeStationAccountBalanceScreen":
                    return TradeStationAccountBalanceScreen.InternalInstance();
                #endregion
                #endregion
                // Fallback for every other string: windowType must be a namespace-qualified type
                // name found in the executing assembly, since Assembly.GetType searches only
                // there. A name that is not found makes GetType return null, and CreateInstance
                // then throws ArgumentNullException; a null windowType also lands here, and
                // GetType throws for it. A type without a public parameterless constructor raises
                // MissingMethodException, and one that is not a TCDockContent fails the cast. So
                // an unknown short key throws rather than returning null.
                default:
                    return (TCDockContent)Activator.CreateInstance(System.Reflection.Assembly.GetExecutingAssembly().GetType(windowType));
            }
        }
        #endregion
    }

    #pragma warning restore 1591
}
