using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Authorizations;
using TickerChartLive.Loaders.Announcements;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.HistoricalLiquidity;
using TickerChartLive.Services.InstantLiquidity;
using TickerChartLive.Services.Markets;
using TickerChartLive.Views.Controls.Announcement;
using TickerChartLive_Properties;
using Xunit;

namespace TickerChart.Tests
{
    // The market and company screens' history, through the program's loaders and parsers, against
    // the sign-in stand-in's made-up market (MarketHandlers.cs).
    public class MarketHistoryTests
    {
        // Signs in as demo, then loads the markets, their companies and streamers as the login does.
        static void SignIn()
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
            }
            Assert.True(MarketsStreamersService.Instance.GetMarketsStreamersDataOnThisThread().IsSuccess);
        }

        static IEnumerable<Control> All(Control control)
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
            GlobalFlags.LoginType = AppLoginType.Subscribed;
            CurrentSubscriptionsService.Instance.Init();
            Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.HistoricalLiquidity, "SMP"), "the stand-in's market is delayed");
            AuthorizationService.CreateInstance(new RealTimeMarket());
            Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.HistoricalLiquidity, "SMP"));

            var request = new HistoricalLiquidityRequestInfo(MarketsInfoService.Instance.GetCompanyInfo("1010.SMP"), HistoricalLiquidity_Interval.Days, DateTime.Today.AddDays(-9));
            var response = HistoricalLiquidityService.Instance.GetCompanyHistoricalLiquidityData(request);
            Assert.True(response.IsSuccess);
            Assert.Equal(10, response.Data.Count);
            HistoricalLiquidityRecordInfo first = response.Data[0];
            Assert.Equal(DateTime.Today.AddDays(-9), first.DateTime.DateTimeValue);
            Assert.Equal(first.InflowValue.DoubleValue - first.OutflowValue.DoubleValue, first.NetValue.DoubleValue, 2);
            Assert.Equal(100 * first.InflowValue.DoubleValue / first.TotalValue.DoubleValue, first.InflowPercent.DoubleValue, 1);
        }
    }
}
