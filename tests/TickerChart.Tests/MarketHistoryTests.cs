using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Authorizations;
using TickerChartLive.Loaders.Announcements;
using TickerChartLive.Loaders.BigTrades;
using TickerChartLive.Loaders.CompanyTrades;
using TickerChartLive.Loaders.CompanyTradesSummary;
using TickerChartLive.Loaders.TechnicalSignals;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.BigTrades;
using TickerChartLive.Services.CompanyTrades;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.CompanyTradeSummary;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.HistoricalLiquidity;
using TickerChartLive.Services.InstantLiquidity;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.MarketScope;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.Announcement;
using TickerChartLive.Views.Screens.HistoricalLiquidity;
using TickerChartLive.Views.Screens.MarketDepth;
using TickerChartLive.Views.Screens.MarketScope;
using TickerChartLive.Views.Screens.TechnicalSignals;
using EvteRio.Windows.iGridLib;
using TickerChartLive_Properties;
using Xunit;

namespace TickerChart.Tests
{
    // The market and company screens' history, through the program's loaders and parsers, against
    // the sign-in stand-in's made-up market (MarketHandlers.cs).
    public class MarketHistoryTests
    {
        // Signs in as demo, then loads the markets, their companies and streamers as the login does.
        internal static void SignIn()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            StandIn.SignIn();
            AppConfiguration.GetInstance.Links.MarketsDataUrl = StandIn.Folder + "MarketsData";
            Assert.True(MarketsInfoService.Instance.GetMarketsDataOnThisThread(false).IsSuccess);
            Assert.True(MarketsInfoService.Instance.GetMarketsCategoriesAndCompaniesDataOnThisThread().IsSuccess);
            if (TcAppSharedMethods.StreamHubUpdate == null)
            {
                TcAppSharedMethods.StreamHubUpdate = new StreamHubUpdate();
                TcAppSharedMethods.StreamHubUpdate.StartService();
                // As the program's start does (MDI) for the screens' quote subscriptions.
                CustomColumnService.Instance.Init();
                TechnicalStrategyService.Instance.Init();
                TickerChartLive.Services.FinancialColumn.FinancialColumnService.Instance.Init();
                QuotesTopicService.Instance.Start();
            }
            Assert.True(MarketsStreamersService.Instance.GetMarketsStreamersDataOnThisThread().IsSuccess);
            // As the login leaves them: a subscription login, the markets' data as the stand-in gives it.
            GlobalFlags.SetAppType(AppType.Live);
            GlobalFlags.LoginType = AppLoginType.Subscribed;
            CurrentSubscriptionsService.Instance.Init();
            Assert.True(WatchlistsService.Instance.GetPredefinedWatchlistsOnThisThread().IsSuccess);
            Assert.True(WatchlistsService.Instance.GetFollowedPredefinedWatchlistsOnThisThread().IsSuccess);
        }

        internal static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        [Fact]
        public void AnnouncementsOfTheMarketByPageAndOfACompanyByMonth()
        {
            SignIn();
            var loader = new AnnouncementsLoader();
            var market = loader.GetAnnouncementsByPage("SMP", "", "1", "");
            Assert.True(market.IsSuccess);
            Assert.Equal(10, market.Data.Count);
            AnnouncementInfo notice = market.Data.Values.OrderBy(a => a.DateTime).Last();
            Assert.Equal(DateTime.Today.AddHours(9.25), notice.DateTime);
            Assert.Equal(AnnouncementsCategory.Company, notice.AnnouncementsCategory);
            Assert.Equal(MarketsInfoService.Instance.GetGeneralMarketSymbol("101"), notice.Symbol);
            Assert.StartsWith(StandIn.Folder + "AnnouncementDetails/", notice.ContentLink);
            Assert.Equal(AnnouncementSource.TradingView, market.Data["7"].AnnouncementSource);
            // The center's list: a card an announcement, as its source's card.
            var center = new AnnouncementContainerControl();
            Assert.NotEqual(IntPtr.Zero, center.Handle);
            center.FillAnnouncements(market.Data);
            Assert.Equal(7, All(center).OfType<PreviewMarketAnnouncementControl>().Count());
            Assert.Equal(3, All(center).OfType<PreviewTorrotraAnnouncementControl>().Count());

            var company = loader.GetAnnouncements("SMP", "1010.SMP", DateTime.Today.AddDays(-6), DateTime.Today.AddDays(-6), "");
            Assert.True(company.Data.Values.All(a => a.Symbol == "1010.SMP" && a.DateTime.Month == DateTime.Today.AddDays(-6).Month));
            Assert.Contains("7", company.Data.Keys);
        }

        [Fact]
        public void InstantLiquidityOfACompanyGroupsItsTradesByPrice()
        {
            SignIn();
            var request = new InstantLiquidityRequestInfo { CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo("1020.SMP"), Type = InstantLiquidity_Type.Price, Interval = InstantLiquidity_Interval.OneMinute };
            var response = InstantLiquidityService.Instance.GetHistoricalInstantLiquidityData(request);
            Assert.True(response.IsSuccess);
            Assert.True(response.Data.Sum(r => r.InTrades + r.OutTrades) >= 25, "a trade a row of the day");
            Assert.True(response.Data.Sum(r => r.OutValue) > 0, "the trades down are money out");
            // A price's row: its value is its volume at that price, its Id the last trade's number.
            Assert.All(response.Data, r => Assert.Equal(r.Last, (r.InValue + r.OutValue) / (r.InVolume + r.OutVolume), 2));
            Assert.Contains(response.Data, r => r.Id > 20);
        }

        // By time, the screen's chart puts a bar at each row's minute of the day (a date axis, in 24 hours).
        [Fact]
        public void InstantLiquidityByTimeChartsItsRowsOnATimeAxis()
        {
            SignIn();
            var screen = new TickerChartLive.Views.Screens.InstantLiquidity.InstantLiquidityScreen { InstantLiquidityType = TickerChartLive_Properties.InstantLiquidity_Type.InstantLiquidity_InTrades };
            screen.Show();
            screen.CompanySymbol = "1010.SMP";
            var chart = All(screen).OfType<TickerChartLive.Views.Controls.ChartControl.BarChart.BarChartControl>().Single();
            for (int i = 0; chart.Series["Diff"].Points.Count == 0 && i < 1500; i++) { Application.DoEvents(); Thread.Sleep(10); }
            Assert.Equal(System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime, chart.Series["Diff"].XValueType);
            Assert.Equal("HH:mm:ss", chart.ChartAreas[0].AxisX.LabelStyle.Format);
            Assert.NotEmpty(chart.Series["Diff"].Points);
        }

        // The tools toolbar's instant liquidity, through its own handler, opens the screen in the
        // main window's dock panel with its columns (by time); a company's trades fill its rows.
        [Fact]
        public void TheToolbarsInstantLiquidityOpensWithItsColumnsAndRows()
        {
            SignIn();
            BrokersTests.InMainWindow((window, panel) =>
            {
                var toolbar = new TickerChartLive.Views.Controls.ToolsToolBar.ToolbarToolsControl_Companies(DockStyle.Left, 40);
                toolbar.GetType().GetMethod("InstantLiquidity_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toolbar, new object[] { null, EventArgs.Empty });
                var screen = panel.Contents.OfType<TickerChartLive.Views.Screens.InstantLiquidity.InstantLiquidityScreen>().Single();
                var grid = (iGrid)screen.GetType().GetProperty("CustomIGrid1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
                Assert.True(grid.Cols.KeyExists("Date") && grid.Cols.KeyExists("InVolume") && grid.Cols.KeyExists("OutVolume"));
                screen.CompanySymbol = "1010.SMP";
                for (int i = 0; grid.Rows.Count == 0 && i < 1500; i++) { Application.DoEvents(); Thread.Sleep(10); }
                Assert.NotEmpty(grid.Rows);
            });
        }

        // The test's own market data: the made-up market's data marked real-time.
        class RealTimeMarket : IMarketsSubscriptionInfo
        {
            public bool HasRealTimeData(string marketAbrv)
            {
                return marketAbrv == "SMP";
            }
        }

        [Fact]
        public void HistoricalLiquidityOfACompanyDayByDayOnARealTimeMarket()
        {
            SignIn();
            Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.HistoricalLiquidity, "SMP"), "the stand-in's market is delayed");
            AuthorizationService.CreateInstance(new RealTimeMarket());
            Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.HistoricalLiquidity, "SMP"));

            // The screen loads its period's history (its default: a month of days) for its company
            // and fills a row a day.
            var screen = new HistoricalLiquidityScreen();
            Assert.NotEqual(IntPtr.Zero, screen.Handle);
            screen.CompanySymbol = "1020.SMP";
            var grid = All(screen).OfType<iGrid>().OrderByDescending(g => g.Cols.Count).First();
            for (int i = 0; grid.Rows.Count == 0 && i < 1500; i++) { Application.DoEvents(); Thread.Sleep(10); }
            Assert.InRange(grid.Rows.Count, 28, 32);

            var request = new HistoricalLiquidityRequestInfo(MarketsInfoService.Instance.GetCompanyInfo("1010.SMP"), HistoricalLiquidity_Interval.Days, DateTime.Today.AddDays(-9));
            var response = HistoricalLiquidityService.Instance.GetCompanyHistoricalLiquidityData(request);
            Assert.True(response.IsSuccess);
            Assert.Equal(10, response.Data.Count);
            HistoricalLiquidityRecordInfo first = response.Data[0];
            Assert.Equal(DateTime.Today.AddDays(-9), first.DateTime.DateValue);
            Assert.Equal(first.InflowValue.DoubleValue - first.OutflowValue.DoubleValue, first.NetValue.DoubleValue, 2);
            Assert.Equal(100 * first.InflowValue.DoubleValue / first.TotalValue.DoubleValue, first.InflowPercent.DoubleValue, 1);
        }

        [Fact]
        public void MarketScopeAlarmsOfTheDay()
        {
            SignIn();
            // The screen opens on the default list (the market's) and fills a row an alarm.
            var screen = new MarketScopeScreen();
            Assert.NotEqual(IntPtr.Zero, screen.Handle);
            var grids = All(screen).OfType<iGrid>().Where(g => g.Cols.KeyExists("MarketAlarm_Action")).ToList();
            for (int i = 0; grids.All(g => g.Rows.Count == 0) && i < 1500; i++) { Application.DoEvents(); Thread.Sleep(10); }
            var grid = grids.OrderByDescending(g => g.Rows.Count).First();
            List<MarketScopeRecordInfo> alarms = null;
            MarketScopeService.Instance.GetAlarmRecords(new List<string> { "SMP" }, records => alarms = records);
            for (int i = 0; alarms == null && i < 1500; i++) { Application.DoEvents(); Thread.Sleep(10); }
            Assert.NotEmpty(alarms);
            Assert.All(alarms, a => Assert.Equal("SMP", a.Company.Market.Abrv));
            Assert.All(alarms, a => Assert.StartsWith(DateTime.Today.ToString("yyyyMMdd"), a.Time));
            Assert.All(alarms, a => Assert.Matches(@"^AT(H5|L5|MA5) \d+(\.\d+)?$", a.AchievedValue));
            Assert.Equal(alarms.OrderByDescending(a => a.GMTTime), alarms);
            Assert.Equal(alarms.Count, grid.Rows.Count);
            Assert.Equal(alarms[0].Time, grid.Cells[0, "MarketAlarm_LongTrunRawSymbol"].Value);
        }

        [Fact]
        public void TradesSummaryOfACompanyOnADay()
        {
            SignIn();
            var request = new CompanyTradesSummaryRequsetInfo { Company = MarketsInfoService.Instance.GetCompanyInfo("2020.SMP"), HistoricalTradesDate = DateTime.Today.AddDays(-1) };
            var response = new CompanyTradesSummaryLoader().GetHistoricalCompanyTradesSummaryData(request);
            Assert.True(response.IsSuccess);
            Assert.Contains(StandIn.Lines(), l => l.Contains("/HistoricalPrices/SMP?") && l.Contains("Sym=2020.SMP") && l.ToLowerInvariant().Contains("tradedate=" + Uri.EscapeDataString(DateTime.Today.AddDays(-1).ToString("yyyy,MMMM,dd", System.Globalization.CultureInfo.InvariantCulture)).ToLowerInvariant()));
            // A row a price: what was bought and sold at it.
            Assert.Equal(response.Data.Count, response.Data.Select(r => r.Key).Distinct().Count());
            Assert.All(response.Data, r => Assert.Equal(double.Parse(r.Key), (r.InValue + r.OutValue) / (r.InVolume + r.OutVolume), 2));
            Assert.True(response.Data.Sum(r => r.InTrades + r.OutTrades) >= 35);
            Assert.Contains(response.Data, r => r.OutTrades > 0);
        }

        [Fact]
        public void TechnicalSignalsOfAMarketOnARealTimeMarket()
        {
            SignIn();
            Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalSignals, "SMP"), "the stand-in's market is delayed");
            AuthorizationService.CreateInstance(new RealTimeMarket());
            Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalSignals, "SMP"));

            // The screen, on the default list (the market's), fills a row a signal of its interval.
            var screen = new TechnicalSignalsScreen();
            Assert.NotEqual(IntPtr.Zero, screen.Handle);
            var grid = All(screen).OfType<iGrid>().Where(g => g.Cols.KeyExists("Signal")).OrderByDescending(g => g.Rows.Count).First();
            for (int i = 0; grid.Rows.Count == 0 && i < 1500; i++) { Application.DoEvents(); Thread.Sleep(10); }
            Assert.NotEmpty(grid.Rows);

            var signals = new TechnicalSignalsLoader().GetMarketHistoricalTechnicalSignalsData("SMP", "60").Data;
            Assert.NotEmpty(signals);
            Assert.All(signals, s => Assert.Equal("60", s.Interval));
            Assert.All(signals, s => Assert.Equal(s.Signal + (s.Signal.EndsWith("UP") ? "_TOP" : "_BOTTOM"), s.AchievedValue));
            Assert.All(signals, s => Assert.EndsWith(".SMP", s.Company.Symbol));
        }

        // Time and sales of a day as the screen asks it (CompanyTradesLoader): all the day's trades
        // at once (the default page size, -1), newest first; a page size gives the newest ones.
        [Fact]
        public void TimeAndSalesOfACompanyOnADay()
        {
            SignIn();
            var company = MarketsInfoService.Instance.GetCompanyInfo("1020.SMP");
            DateTime day = DateTime.Today.AddDays(-1);
            var loader = new CompanyTradesLoader();
            var response = loader.GetHistoricalCompanyTrades(new CompanyTradeRequestParams(company) { HistoricalDate = day });
            Assert.True(response.IsSuccess);
            Assert.Contains(StandIn.Lines(), l => l.Contains("/TradesHistory/1020.SMP?") && l.Contains("pagesize=-1") && l.Contains("sortdirection=DESC"));
            List<CompanyTradeRecordInfo> trades = response.Data;
            Assert.InRange(trades.Count, 25, 74);
            Assert.All(trades, t => Assert.StartsWith(day.ToString("yyyyMMdd"), t.Id.OriginalValue));
            Assert.Equal(trades.Select(t => t.Time.OriginalValue).OrderByDescending(t => t, StringComparer.Ordinal), trades.Select(t => t.Time.OriginalValue));
            Assert.All(trades, t => Assert.Equal(Math.Round(t.Last.DoubleValue * t.LastVolume.DoubleValue, 2), t.LastValue.DoubleValue, 2));
            Assert.All(trades, t => Assert.Contains(t.Direction.OriginalValue, new[] { "UP", "DOWN", "EQUAL" }));
            var newest = loader.GetHistoricalCompanyTrades(new CompanyTradeRequestParams(company) { HistoricalDate = day, PageSize = 10 }).Data;
            Assert.Equal(trades.Take(10).Select(t => t.Id.OriginalValue), newest.Select(t => t.Id.OriginalValue));
        }

        // The big trades screen's history (BigTradesLoader, a market's abbreviation): the market's
        // big trades of the day.
        [Fact]
        public void BigTradesOfTheMarketOfTheDay()
        {
            SignIn();
            var response = new BigTradesLoader().GetMarketHistoricalBigTradesData("SMP");
            Assert.True(response.IsSuccess);
            Assert.Contains(StandIn.Lines(), l => l.Contains("/BigTrades?symbol=SMP"));
            List<BigTradeRecordInfo> trades = response.Data;
            Assert.NotEmpty(trades);
            Assert.Equal(4, trades.Select(t => t.Company.Symbol).Distinct().Count());
            Assert.All(trades, t => Assert.Equal(DateTime.Today, t.DateTime.Date));
            Assert.All(trades, t => Assert.True(t.LastVolume.DoubleValue >= 2000, "a big trade"));
            Assert.All(trades, t => Assert.Equal(t.Last.DoubleValue * t.LastVolume.DoubleValue, t.LastValue.DoubleValue, 2));
        }

        // Market depth comes only from the stream; its screen tells a delayed market it is not
        // authorized, and on a real-time market (the test's own) subscribes with its grid laid out.
        [Fact]
        public void MarketDepthIsRefusedOnTheDelayedMarketAndOpensOnARealTimeOne()
        {
            SignIn();
            Func<bool> warned = () =>
            {
                using (var screen = new MarketDepthByPriceScreen())
                {
                    screen.Show();
                    screen.CompanySymbol = "1010.SMP";
                    Assert.Equal(9, All(screen).OfType<iGrid>().Max(g => g.Cols.Count));
                    return All(screen).OfType<FenvoVo.CustomControls.WarningMessageControl>().Any(w => w.Visible);
                }
            };
            Assert.True(warned(), "the stand-in's market is delayed");
            AuthorizationService.CreateInstance(new RealTimeMarket());
            Assert.False(warned());
        }

        // The big trades screen's live updates (BigTradesTopicService's parser): a stream update
        // of a big trade gives its record, its value the price times the volume.
        [Fact]
        public void BigTradesOfALiveUpdate()
        {
            SignIn();
            var update = new Dictionary<string, string> { ["2890"] = "7", ["1"] = "1010.SMP", ["2868"] = "101500000", ["8339"] = DateTime.Today.ToString("ddMMyyyy"),
                ["6"] = "12.5", ["2569"] = "3000", ["99364"] = "0", ["8206"] = "B", ["6524"] = "1" };
            var trade = new BigTradesMessagesParser().GetBigTradesParsedMessage(update).Single();
            Assert.Equal("1010.SMP", trade.Company.Symbol);
            Assert.Equal(DateTime.Today.AddHours(10).AddMinutes(15), trade.DateTime);
            Assert.Equal(37500, trade.LastValue.DoubleValue, 2);
        }
    }
}
