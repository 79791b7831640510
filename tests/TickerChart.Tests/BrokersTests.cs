using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using Common;
using Common.Authorizations;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive_Properties;
using Xunit;

namespace TickerChart.Tests
{
    // The brokers through their services against their stand-ins (stubs/SignInServer/Brokers), signed
    // in as demo: the broker's own sign-in (a wrong password, a wrong one-time code, then the code the
    // stand-in sent to its log), the portfolios, positions and purchase power, and behind the program's
    // real-time check (the test's own market data marks the broker's market real-time) an order placed,
    // modified until it fills at the company's last price, and another cancelled.
    public class BrokersTests
    {
        // The market data the test begins with: the broker's market has real-time data.
        class RealTimeMarket : IMarketsSubscriptionInfo
        {
            public string Abrv;
            public bool HasRealTimeData(string marketAbrv) { return marketAbrv == Abrv; }
        }

        // demo signed in, the stand-in's markets and companies loaded (the brokers' markets among them).
        static void SignIn()
        {
            if (ObtaRia.Main.CurrentTheme == null)
                ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            StandIn.SignIn();
            GlobalFlags.SetAppType(AppType.Live);
            GlobalFlags.LoginType = AppLoginType.Subscribed;
            CurrentSubscriptionsService.Instance.Init();
            AppConfiguration.GetInstance.Links.MarketsDataUrl = StandIn.Folder + "MarketsData";
            Assert.True(MarketsInfoService.Instance.GetMarketsDataOnThisThread(false).IsSuccess);
            Assert.True(MarketsInfoService.Instance.GetMarketsCategoriesAndCompaniesDataOnThisThread().IsSuccess);
        }

        static int Logged()
        {
            lock (StandIn.Log)
                return StandIn.Log.Count;
        }

        // The one-time code the broker's stand-in sent (to its log) after the first `after` lines.
        static string Otp(string broker, int after)
        {
            for (int i = 0; i < 50; i++, Thread.Sleep(100))
                lock (StandIn.Log)
                {
                    string line = StandIn.Log.Skip(after).LastOrDefault(l => l.Contains(broker + ": one-time code"));
                    if (line != null)
                        return line.Substring(line.LastIndexOf(' ') + 1);
                }
            throw new TimeoutException("no code from " + broker);
        }

        // What the service's AfterLogin sets before it refreshes the main window's toolbars (which a
        // test has not): logged in, connected, the current broker.
        static void Connected(IBroker broker, string loggedInField, Action<clsApplicationProperties> connect)
        {
            broker.GetType().GetField(loggedInField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(broker, true);
            connect(ApplicationStateService.Instance.ApplicationProperties);
            BrokersController.SetCurrentBroker();
        }

        // The program refuses orders on the stand-in's delayed market; the test's own market data
        // then marks it real-time, and `trade` runs behind the check.
        static void BehindTheRealTimeCheck(string market, Action trade)
        {
            Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, market), market + " is delayed");
            AuthorizationService.CreateInstance(new RealTimeMarket { Abrv = market });
            try
            {
                Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, market));
                Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.TradingEditOrders, market));
                Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.TradingDeleteOrders, market));
                trade();
            }
            finally
            {
                CurrentSubscriptionsService.Instance.Init();
            }
        }

        [Fact]
        public void LorriLixSignsInWithItsCodeAndTradesOnARealTimeMarket()
        {
            SignIn();
            LorriLixService lorriLix = LorriLixService.Instance;
            Assert.False(lorriLix.LoginOnThisThread("trader", "wrong").IsSuccess);
            int seen = Logged();
            var login = lorriLix.LoginOnThisThread("trader", "trade123");
            Assert.True(login.IsSuccess && ((LorriLixLoginInfo)login.Result).IsOTPRequired);
            Assert.False(lorriLix.VerifyOtpOnThisThread("trader", "0000").IsSuccess);
            Assert.True(lorriLix.VerifyOtpOnThisThread("trader", Otp("LorriLix", seen)).IsSuccess);
            Assert.Equal("Sample Trader", lorriLix.LorriLixUserInfo.EnglishName);
            Connected(lorriLix, "_isLoggedIn", p => p.LorriLixInfo.ConnectWithBroker = true);
            try
            {
                Assert.True(lorriLix.RefreshPortfolios().IsSuccess);
                Assert.Equal(new[] { "7001", "7002" }, lorriLix.GetAllPortfolios().Select(p => p.PortfolioNumber));
                Assert.Equal(300, lorriLix.GetPositionInfo("7001", "1120.TDWL").Quantity);
                Assert.Equal(100000, lorriLix.GetPurchasePower("7001").PurchasingPower);

                BehindTheRealTimeCheck("TDWL", () =>
                {
                    var buy = lorriLix.CreateNewOrder(LorriLixOrderSide.BUY, "1120.TDWL", 10);
                    buy.PortfolioNumber = "7001";
                    buy.Price = 30;
                    Assert.True(lorriLix.PlaceOrderOnThisThread(buy, false).IsSuccess);
                    lorriLix.RefreshPortfolios();
                    LorriLixOrderInfo open = lorriLix.GetAllOpenOrders().Single();
                    Assert.Equal(new object[] { LorriLixOrderStatus.New, LorriLixOrderPriceType.LIMIT, 30.0 }, new object[] { open.Status, open.PriceType, open.Price });
                    Assert.Equal(100000 - 300, lorriLix.GetPurchasePower("7001").PurchasingPower);

                    LorriLixOrderRequestInfo edit = lorriLix.CreateNewOrder(open);
                    edit.Price = 33;
                    Assert.True(lorriLix.EditOrderOnThisThread(edit).IsSuccess);
                    lorriLix.RefreshPortfolios();
                    Assert.Equal(LorriLixOrderStatus.Filled, lorriLix.GetOpenInfo(open.OrderClordId).Status);
                    Assert.Equal(310, lorriLix.GetPositionInfo("7001", "1120.TDWL").Quantity);
                    Assert.Equal(100000 - 325, lorriLix.GetPurchasePower("7001").PurchasingPower);
                    var details = (System.Collections.Generic.List<LorriLixOrderExecutionInfo>)lorriLix.GetOrderDetailsOnThisThread(open).Result;
                    Assert.Equal(32.5, details.First().LastPrice);

                    var sell = lorriLix.CreateNewOrder(LorriLixOrderSide.SELL, "1120.TDWL", 20);
                    sell.PortfolioNumber = "7001";
                    sell.Price = 40;
                    Assert.True(lorriLix.PlaceOrderOnThisThread(sell, false).IsSuccess);
                    lorriLix.RefreshPortfolios();
                    LorriLixOrderInfo cancelling = lorriLix.GetAllOpenOrders().Single(o => o.Side == LorriLixOrderSide.SELL);
                    Assert.Equal(20, lorriLix.GetPositionInfo("7001", "1120.TDWL").BlockedQuantity);
                    Assert.True(lorriLix.CancelOrderOnThisThread(cancelling, false).IsSuccess);
                    lorriLix.RefreshPortfolios();
                    Assert.Equal(LorriLixOrderStatus.Canceled, lorriLix.GetOpenInfo(cancelling.OrderClordId).Status);
                });
            }
            finally
            {
                ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ConnectWithBroker = false;
                lorriLix.Dispose();
            }
        }

        [Fact]
        public void TalsaTroTellsItsRequestsByTheirBodiesAndTradesOnARealTimeMarket()
        {
            SignIn();
            TalsaTroService talsaTro = TalsaTroService.Instance;
            Assert.True(talsaTro.GetEncryptionKeyOnThisThread().IsSuccess);
            Assert.False(talsaTro.LoginOnThisThread("trader", "wrong").IsSuccess);
            int seen = Logged();
            Assert.True(talsaTro.LoginOnThisThread("trader", "trade123").IsSuccess);
            Assert.False(talsaTro.VerifyOtpOnThisThread("0000").IsSuccess);
            Assert.True(talsaTro.VerifyOtpOnThisThread(Otp("TalsaTro", seen)).IsSuccess);
            Connected(talsaTro, "_IsLoggedIn", p => p.TalsaTroInfo.ConnectWithBroker = true);
            try
            {
                Assert.True(talsaTro.RefreshPortfolios().IsSuccess);
                Assert.Equal("5101", talsaTro.GetAllPortfolios().Single().PortfolioNumber);
                Assert.Equal(new[] { "1150.TAD:400", "4001.TAD:20" }, talsaTro.GetPositions("5101").Select(p => p.Symbol + ":" + p.Quantity).OrderBy(s => s));
                Assert.Equal(80000, talsaTro.GetPurchasePower("5101").BuyingPower);

                BehindTheRealTimeCheck("TAD", () =>
                {
                    var buy = new TalsaTroOrderRequestInfo { PortfolioNumber = "5101", Side = TalsaTroOrderSide.BUY, Symbol = "2380.TAD", PriceType = TalsaTroOrderPriceType.LIMIT, Price = 12, Quantity = 100 };
                    Assert.True(talsaTro.PlaceOrderOnThisThread(buy, false).IsSuccess);
                    talsaTro.RefreshPortfolios();
                    TalsaTroOrderInfo open = talsaTro.GetOpenOrders().Single();
                    Assert.Equal(new object[] { TalsaTroOrderStatus.IN_QUEU, TalsaTroOrderSide.BUY, 12.0 }, new object[] { open.Status, open.Side, open.Price });
                    Assert.Equal(80000 - 1200, talsaTro.GetPurchasePower("5101").BuyingPower);

                    buy.OrderRefrenceNumber = open.OrderRefrenceNumber;
                    buy.Price = 13;
                    Assert.True(talsaTro.EditOrderOnThisThread(buy).IsSuccess);
                    talsaTro.RefreshPortfolios();
                    Assert.Equal(100, talsaTro.GetPositions("5101").Single(p => p.Symbol == "2380.TAD").Quantity);
                    Assert.Equal(80000 - 1290, talsaTro.GetPurchasePower("5101").BuyingPower);
                    var details = (TalsaTroOrderDetailsInfo)talsaTro.GetOrderDetailsOnThisThread(open).Result;
                    Assert.Equal(new object[] { TalsaTroOrderStatus.Filled, 12.9 }, new object[] { details.Status, details.ExecutionDetails.Single().ExectionPrice });

                    var sell = new TalsaTroOrderRequestInfo { PortfolioNumber = "5101", Side = TalsaTroOrderSide.SELL, Symbol = "4001.TAD", PriceType = TalsaTroOrderPriceType.LIMIT, Price = 60, Quantity = 20 };
                    Assert.True(talsaTro.PlaceOrderOnThisThread(sell, false).IsSuccess);
                    talsaTro.RefreshPortfolios();
                    TalsaTroOrderInfo cancelling = talsaTro.GetOpenOrders().Single(o => o.Status == TalsaTroOrderStatus.IN_QUEU);
                    Assert.True(talsaTro.CancelOrderOnThisThread(cancelling, false).IsSuccess);
                    talsaTro.RefreshPortfolios();
                    Assert.DoesNotContain(talsaTro.GetOpenOrders(), o => o.Status == TalsaTroOrderStatus.IN_QUEU);
                });
            }
            finally
            {
                ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ConnectWithBroker = false;
                talsaTro.Dispose();
            }
        }
    }
}
