using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common;
using Common.Authorizations;
using HarmonyLib;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.DataStreaming.Streamers;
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

        static readonly List<FeatureType> granted = new List<FeatureType>();
        static List<string> sent;

        static bool GrantedOnly(FeatureType featureType, ref bool __result)
        {
            __result = granted.Contains(featureType);
            return false;
        }

        static bool Sent(Dictionary<string, ITopicService> symbols)
        {
            sent = symbols.Keys.ToList();
            return false;
        }

        // The general purpose stream's filter passes the global alerts to a user granted the
        // sector alerts (and global analysis, which its "/GLOBAL" topics ask for) and the user's
        // announcements to one granted the announcement stream, the features the stream adds them
        // for; each was held back by the other's feature. The features are granted through
        // Harmony (the rules grant neither) and what the filter hands the market stream is kept.
        [Fact]
        public void TheGeneralStreamPassesAlertsAndAnnouncementsForTheFeaturesItAddsThemFor()
        {
            AuthorizationService.CreateInstance(new NoRealTimeMarkets());
            var harmony = new Harmony("tests.general-stream-features");
            BindingFlags own = BindingFlags.Static | BindingFlags.NonPublic;
            harmony.Patch(typeof(AuthorizationService).GetMethod("IsAuthorized", new[] { typeof(FeatureType), typeof(UnAuthorizedFeatureReason).MakeByRefType() }), prefix: new HarmonyMethod(typeof(ScreenFeaturesTests).GetMethod(nameof(GrantedOnly), own)));
            harmony.Patch(typeof(MarketStreamer).GetMethod("AddSubscription", new[] { typeof(Dictionary<string, ITopicService>) }), prefix: new HarmonyMethod(typeof(ScreenFeaturesTests).GetMethod(nameof(Sent), own)));
            try
            {
                var stream = new GeneralPurposeStreamer("", null, null, null);
                var topics = new Dictionary<string, ITopicService> { { AlertsTopicService.GLOBAL_ALERTS_TOPIC, null }, { AnnouncementTopicService.ANNOUNCEMENT_TOPIC + "/DEMO", null } };

                granted.AddRange(new[] { FeatureType.SectorAlert, FeatureType.GlobalAnalysis });
                stream.AddSubscription(topics);
                Assert.Equal(new[] { AlertsTopicService.GLOBAL_ALERTS_TOPIC }, sent);

                granted.Clear();
                granted.Add(FeatureType.MyAnnouncementStream);
                stream.AddSubscription(topics);
                Assert.Equal(new[] { AnnouncementTopicService.ANNOUNCEMENT_TOPIC + "/DEMO" }, sent);
            }
            finally
            {
                harmony.UnpatchAll("tests.general-stream-features");
                granted.Clear();
            }
        }
    }
}
