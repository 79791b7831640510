using System;
using Common;
using Common.Authorizations;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens.BigTrades;
using TickerChartLive.Views.Screens.CompanyAnalysis;
using TickerChartLive.Views.Screens.CompanyAnnouncements;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using TickerChartLive.Views.Screens.FinancialStatements.MarketFinancialData;
using TickerChartLive.Views.Screens.MarketDepth;
using TickerChartLive.Views.Screens.MarketReport;
using TickerChartLive.Views.Screens.MarketTrades;
using TickerChartLive.Views.Screens.MyScreen;
using TickerChartLive.Views.Screens.TechnicalSignals;
using TickerChartLive.Views.Screens.TechnicalStrategyReports;
using Xunit;

namespace TickerChart.Tests
{
    // The features a docked screen's own checks ask for are the ones the authorization rules list:
    // the names that the screens, the items inside them and the workspace check reach the first
    // commit's rules, and the editions and the real-time market check stay.
    public class ScreenFeaturesTests
    {
        class NoRealTimeMarkets : IMarketsSubscriptionInfo
        {
            public bool HasRealTimeData(string marketAbrv)
            {
                return false;
            }
        }

        [Fact]
        public void ClosingAndDetachingAWindowFollowTheCloseAndDetachScreenRules()
        {
            AuthorizationService.CreateInstance(new NoRealTimeMarkets());
            GlobalFlags.SetAppType(AppType.Live);

            GlobalFlags.LoginType = AppLoginType.Subscribed;
            Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.ClosingWindow));
            Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.DeattachingDockableWindow));

            GlobalFlags.LoginType = AppLoginType.Visitor;
            Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.ClosingWindow));
            Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.DeattachingDockableWindow));
        }

        [Fact]
        public void AChartScreenFollowsTheChartRule()
        {
            AuthorizationService.CreateInstance(new NoRealTimeMarkets());
            GlobalFlags.LoginType = AppLoginType.Visitor;

            GlobalFlags.SetAppType(AppType.Live);
            Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.ChartingEngine));
            Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.ChartScreen));

            GlobalFlags.SetAppType(AppType.Quant);
            try { Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.ChartScreen)); }
            finally { GlobalFlags.SetAppType(AppType.Live); }
        }

        class Markets : IMarketsSubscriptionInfo
        {
            public string RealTime;

            public bool HasRealTimeData(string marketAbrv)
            {
                return marketAbrv == RealTime;
            }
        }

        // The name a screen's parameters give the door of DockableScreensService.OpenDockableWindow.
        // Built as in Quant, whose dock panel lookup needs no main window.
        static FeatureType DoorOf(Func<ScreenParamsBase> create)
        {
            GlobalFlags.SetAppType(AppType.Quant);
            try
            {
                return create().FeatureType;
            }
            finally
            {
                GlobalFlags.SetAppType(AppType.Live);
            }
        }

        [Fact]
        public void MarketAndCompanyScreensPassTheDoorForALoggedInLiveUserAndRefuseAVisitor()
        {
            AuthorizationService.CreateInstance(new Markets());
            FeatureType[] doors =
            {
                DoorOf(() => new BigTradesScreenParams()), DoorOf(() => new MarketTradesScreenParams()),
                DoorOf(() => new MarketReportsScreenParams()), DoorOf(() => new MarketDepthByOrdersScreenParams()),
                DoorOf(() => new MarketDepthByPriceScreenParams()), DoorOf(() => new TechnicalSignalsScreenParams()),
                DoorOf(() => new TechnicalStrategyReportsScreenParams()), DoorOf(() => new MarketFinancialDataScreenParams()),
                DoorOf(() => new MyScreenParams()), DoorOf(() => new CompanyAnnouncementsScreenParams()),
                DoorOf(() => new CompanyAnalysisScreenParams()), DoorOf(() => new CompanyFinancialDataScreenParams()),
            };
            UnAuthorizedFeatureReason reason;
            foreach (FeatureType door in doors)
            {
                GlobalFlags.LoginType = AppLoginType.Subscribed;
                Assert.True(AuthorizationService.Instance.IsAuthorized(door, out reason), door.ToString());
                // A rule that knows the name refuses a visitor for the login, not silently (None).
                GlobalFlags.LoginType = AppLoginType.Visitor;
                Assert.False(AuthorizationService.Instance.IsAuthorized(door, out reason));
                Assert.Equal(UnAuthorizedFeatureReason.LoggedVisitor, reason);
            }
        }

        [Fact]
        public void ItemsInsideScreensKeepTheRealTimeMarketCheckAndGiveTheMarketMessagesReason()
        {
            var markets = new Markets();
            AuthorizationService.CreateInstance(markets);
            GlobalFlags.SetAppType(AppType.Live);
            GlobalFlags.LoginType = AppLoginType.Subscribed;
            UnAuthorizedFeatureReason reason;
            // Historical liquidity, technical signals, the company strategy report, the market
            // depth of the detailed quote, the quotes' live indicators.
            foreach (FeatureType item in new[] { FeatureType.Liquidity, FeatureType.MarketScope_TechnicalSignals,
                FeatureType.CompanyTechnicalStrategyReport, FeatureType.MarketDepth, FeatureType.LiveIndicators_Fundamental })
            {
                markets.RealTime = null;
                Assert.False(AuthorizationService.Instance.IsAuthorized(item, "SMP", out reason), item.ToString());
                Assert.Equal(UnAuthorizedFeatureReason.EXCHANGE_NOT_SUPPORTED, reason);
                markets.RealTime = "SMP";
                Assert.True(AuthorizationService.Instance.IsAuthorized(item, "SMP", out reason), item.ToString());
            }
        }

        [Fact]
        public void WorkspaceItemsFollowTheWorkspaceRulesWhileTheCommunityAndQuantOnesStayRefusedInLive()
        {
            AuthorizationService.CreateInstance(new Markets());
            GlobalFlags.SetAppType(AppType.Live);
            GlobalFlags.LoginType = AppLoginType.Subscribed;
            UnAuthorizedFeatureReason reason;
            foreach (FeatureType item in new[] { FeatureType.AllowOpenWorkspaces, FeatureType.AppMenu_ManageWorkSpaces,
                FeatureType.SaveWorkspace, FeatureType.LiveTrader_MainScreens, FeatureType.Templates, FeatureType.Tabs })
                Assert.True(AuthorizationService.Instance.IsAuthorized(item), item.ToString());
            // The workspace's alerts, ZenraNix formulas and chart center: refused for the edition,
            // with the reason whose message the program shows.
            foreach (FeatureType item in new[] { FeatureType.Alert, FeatureType.ZenraNixFormula, FeatureType.ScanAnalytics })
            {
                Assert.False(AuthorizationService.Instance.IsAuthorized(item, out reason), item.ToString());
                Assert.Equal(UnAuthorizedFeatureReason.NOT_SUPPORT_FEATURE, reason);
            }
            GlobalFlags.SetAppType(AppType.Quant);
            Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.LiveTrader_MainScreens));
            GlobalFlags.SetAppType(AppType.Live);
        }
    }
}
