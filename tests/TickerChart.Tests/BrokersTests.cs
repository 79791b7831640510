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
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Loaders.Trading.Nordevio;
using TickerChartLive.Loaders.Trading.TradeStation;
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
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            StandIn.SignIn();
            GlobalFlags.SetAppType(AppType.Live);
            GlobalFlags.LoginType = AppLoginType.Subscribed;
            CurrentSubscriptionsService.Instance.Init();
            AppConfiguration.GetInstance.Links.MarketsDataUrl = StandIn.Folder + "MarketsData";
            Assert.True(MarketsInfoService.Instance.GetMarketsDataOnThisThread(false).IsSuccess);
            Assert.True(MarketsInfoService.Instance.GetMarketsCategoriesAndCompaniesDataOnThisThread().IsSuccess);
        }

        // The quote subscriptions, as the program's start makes them (MDI).
        internal static void StartQuotes()
        {
            TickerChartLive.Services.TechnicalStrategy_CustomColumn.CustomColumnService.Instance.Init();
            TickerChartLive.Services.TechnicalStrategy_CustomColumn.TechnicalStrategyService.Instance.Init();
            TickerChartLive.Services.FinancialColumn.FinancialColumnService.Instance.Init();
            TickerChartLive.Services.Quotes.QuotesTopicService.Instance.Start();
        }

        static int Logged()
        {
            lock (StandIn.Log)
                return StandIn.Log.Count;
        }

        // A broker's My Orders screen as the program builds it: a row's cells (symbol, quantity, price, status).
        static string[] Orders(TickerChartLive.Views.Screens.Trading.BrokerOrdersScreen screen)
        {
            var grid = (FenvoVo.CustomControls.CustomGridControl.CustomGrid)typeof(TickerChartLive.Views.Screens.Trading.BrokerOrdersScreen).GetField("mGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
            return grid.Rows.Cast<EvteRio.Windows.iGridLib.iGRow>().Select(r => string.Join(" ", r.Cells.Cast<EvteRio.Windows.iGridLib.Collections.iGCell>().Select(c => c.Value))).ToArray();
        }

        // The one-time code the broker's stand-in sent (to its log) after the first `after` lines.
        static string Otp(string broker, int after)
        {
            string line = StandIn.Lines().Skip(after).Last(l => l.Contains(broker + ": one-time code"));
            return line.Substring(line.LastIndexOf(' ') + 1);
        }

        // What the service's AfterLogin sets before it refreshes the main window's toolbars (which a
        // test has not): logged in, connected, the current broker.
        static void Connected(IBroker broker, string loggedInField, Action<clsApplicationProperties> connect)
        {
            broker.GetType().GetField(loggedInField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(broker, true);
            connect(ApplicationStateService.Instance.ApplicationProperties);
            BrokersController.SetCurrentBroker();
        }

        // The program's logout, as far as a test has opened: the server's (which clears the logged-in
        // flag, so an auto refresh under way starts no timer again), then the service's, whose timer
        // stop is queued on the main window: run it, so no refresh outlives the test.
        static void SignOut(Action logoutFromServer, Action dispose)
        {
            logoutFromServer();
            dispose();
            for (int i = 0; i < 50; i++) { System.Windows.Forms.Application.DoEvents(); Thread.Sleep(10); }
        }

        // The main window as the screens find it (MDI.Instance's dock panel, the main form):
        // a shown window that holds only its dock panel (MDI's constructor is not run). `job` runs in
        // it; then the window is closed and the main form and MDI are put back.
        internal static void InMainWindow(Action<System.Windows.Forms.Form, TickerChartDocking.Docking.DockPanel> job)
        {
            var main = (TickerChartLive.Views.Screens.TickerChartMDI.MDI)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(TickerChartLive.Views.Screens.TickerChartMDI.MDI));
            var panel = new TickerChartDocking.Docking.DockPanel { Dock = System.Windows.Forms.DockStyle.Fill };
            var window = new System.Windows.Forms.Form { Size = new System.Drawing.Size(800, 600) };
            window.Controls.Add(panel);
            window.Show();
            typeof(TickerChartLive.Views.Screens.TickerChartMDI.MDI).GetField("dockPanel", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, panel);
            typeof(TickerChartLive.Views.Screens.TickerChartMDI.MDI).GetProperty("Instance").SetValue(null, main);
            var mainForm = TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm;
            TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm = window;
            try
            {
                job(window, panel);
            }
            finally
            {
                window.Close();
                TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm = mainForm;
                typeof(TickerChartLive.Views.Screens.TickerChartMDI.MDI).GetProperty("Instance").SetValue(null, null);
            }
        }

        // The program's browser sign-in (OAuth2): `start` opens the broker's authorize page in the
        // user's browser (xdg-open's, a text browser where the desktop has none), whose answer sends
        // it back to the program's listener with a code, which the program trades for a token.
        static CompletedEventArgs Browse(Action<EventHandler<CompletedEventArgs>> start)
        {
            if (Environment.GetEnvironmentVariable("BROWSER") == null)
                Environment.SetEnvironmentVariable("BROWSER", "lynx -dump %s");
            CompletedEventArgs signedIn = null;
            using (var done = new ManualResetEventSlim())
            {
                start((sender, e) => { signedIn = e; done.Set(); });
                Assert.True(done.Wait(60000), "the browser came back to the program with a code");
            }
            return signedIn;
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
                    LorriLixOrderInfo open = lorriLix.GetAllOpenOrders().Single(o => o.Status == LorriLixOrderStatus.New);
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
                SignOut(lorriLix.LogoutFromServerOnThisThread, lorriLix.Dispose);
            }
        }

        // The floating tape's Buy, as a user clicks it with a company of the broker's market on it,
        // opens the broker's order screen in the main window's dock panel (a main window whose
        // constructor is not run: it holds only its dock panel). The light theme left the order
        // details' colours empty, and their text boxes refused the transparent colour the screen
        // set, so the screen never opened. The order it sends (the user's fast order, no
        // confirmation; the last buy's portfolio, Savings) shows in My Orders once the service's
        // auto refresh has asked for the orders again, on the main window's thread; the stand-in
        // gave the refresh no interval, so it never ran.
        [Fact]
        public void TheFloatingTapesBuyOpensTheOrderScreenWhoseOrderShowsInMyOrders()
        {
            SignIn();
            LorriLixService lorriLix = LorriLixService.Instance;
            int seen = Logged();
            Assert.True(lorriLix.LoginOnThisThread("trader", "trade123").IsSuccess);
            Assert.True(lorriLix.VerifyOtpOnThisThread("trader", Otp("LorriLix", seen)).IsSuccess);
            Connected(lorriLix, "_isLoggedIn", p => p.LorriLixInfo.ConnectWithBroker = true);
            StartQuotes();
            try
            {
                InMainWindow((window, panel) =>
                {
                    ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.SelectedPortfolioForBuy = "7002";
                    Assert.True(lorriLix.RefreshPortfolios().IsSuccess);
                    var orders = TickerChartLive.Views.Screens.Trading.LorriLix.LorriLixMyOrdersScreen.InternalInstance();
                    var tape = TickerChartLive.Views.Dialogs.Trading.LorriLix.LorriLixFloatingBuySellDialog.GetInstance;
                    try
                    {
                        tape.Show();
                        tape.UpdateData("1120.TDWL");
                        tape.Refresh();
                        var buy = (System.Drawing.Rectangle)tape.GetType().GetField("_buyRectangle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tape);
                        // The tape's tick shows it while the program is in front (under Mono its check for the
                        // active program threw at each tick, before the tape's visibility was set), and the
                        // control that held the keyboard focus keeps it (Mono's Show gave it to the tape).
                        tape.Hide();
                        panel.Focus();
                        tape.GetType().GetMethod("_Timer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tape, new object[] { null, EventArgs.Empty });
                        Assert.True(tape.Visible);
                        Assert.True(panel.Focused);
                        typeof(System.Windows.Forms.Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tape, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, buy.X + 1, buy.Y + 1, 0) });
                        var screen = panel.Contents.OfType<TickerChartLive.Views.Screens.Trading.LorriLix.LorriLixBuyAndSellScreen>().Single();
                        Assert.Equal("1120.TDWL", screen.GetActiveSymbol());
                        screen.LoadDefault(new clsLorriLixBuySellProperties { FastOrderWithNoConfirmation = true });
                        var details = (TickerChartLive.Views.Controls.Trading.LorriLix.LorriLixOrderDetailsControl)screen.GetType().GetField("ucrlOrderDetails", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
                        details.UpdateOrderPrice(32.5m);
                        details.SelectedQuantity = 10;
                        screen.GetType().GetMethod("BtnSend_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { null, EventArgs.Empty });
                        for (int i = 0; i < 1500 && !Orders(orders).Contains("1120.TDWL 10 32.5 Executed"); i++) { System.Windows.Forms.Application.DoEvents(); Thread.Sleep(10); }
                        Assert.Contains("1120.TDWL 10 32.5 Executed", Orders(orders));
                        // An order of the screen with the till-date validity its details offer (TillDate) and
                        // a date: the screen keeps the date, the loader sends it, and the order has it.
                        BehindTheRealTimeCheck("TDWL", () =>
                        {
                            lorriLix.RefreshPortfolios();
                            DateTime date = DateTime.Today.AddDays(10);
                            var chosen = lorriLix.CreateNewOrder(LorriLixOrderSide.BUY, "2222.TDWL", 10);
                            chosen.PortfolioNumber = "7002";
                            chosen.Price = 25;
                            chosen.TimeParameterType = LorriLixTimeParameterType.TillDate;
                            chosen.ExpiryDate = date;
                            screen.Properties = new clsLorriLixBuySellProperties { PortfolioId = "7002", OrderInfo = chosen };
                            Assert.True(lorriLix.PlaceOrderOnThisThread(((clsLorriLixBuySellProperties)screen.Properties).OrderInfo, false).IsSuccess);
                            lorriLix.RefreshPortfolios();
                            Assert.Equal(date, lorriLix.GetOpenOrders("7002").Single(o => o.Symbol == "2222.TDWL").ExpiredDate);
                        });
                        // With it open, the auto refresh's ticks ask for the orders again (under Mono their
                        // idle check threw, GetLastInputInfo being no call of Mono's, and none did).
                        int asked = Logged();
                        Func<bool> again = () => { lock (StandIn.Log) return StandIn.Log.Skip(asked).Any(l => l.Contains("/Order/All")); };
                        for (DateTime end = DateTime.Now.AddSeconds(15); DateTime.Now < end && !again(); Thread.Sleep(10))
                            System.Windows.Forms.Application.DoEvents();
                        Assert.True(again(), "the auto refresh asked for the orders again");
                        Assert.True(lorriLix.CancelOrderOnThisThread(lorriLix.GetOpenOrders("7002").Single(o => o.Symbol == "2222.TDWL"), false).IsSuccess);
                    }
                    finally
                    {
                        orders.Dispose();
                        tape.Close();
                    }
                });
            }
            finally
            {
                ApplicationStateService.Instance.ApplicationProperties.LorriLixInfo.ConnectWithBroker = false;
                SignOut(lorriLix.LogoutFromServerOnThisThread, lorriLix.Dispose);
            }
        }

        [Fact]
        public void TalsaTroTellsItsRequestsByTheirBodiesAndTradesOnARealTimeMarket()
        {
            SignIn();
            TalsaTroService talsaTro = TalsaTroService.Instance;
            Assert.True(talsaTro.GetEncryptionKeyOnThisThread().IsSuccess);
            // Refused with the server's message, which the service shows (APIError).
            var wrong = talsaTro.LoginOnThisThread("trader", "wrong");
            Assert.Equal(new object[] { false, TalsaTroErrorCode.APIError }, new object[] { wrong.IsSuccess, wrong.ErrorCode });
            Assert.Equal("The user name or password is wrong.", ((TalsaTroErrorInfo)wrong.Result).ErrorMessage);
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
                // The balance screen shows the amounts: their format is a name ("PB_CashFormat").
                StartQuotes();
                var balance = TickerChartLive.Views.Screens.Trading.TalsaTro.TalsaTroAccountBalanceScreen.InternalInstance();
                balance.HandlePortfoliosRefreshed();
                var amounts = (FenvoVo.CustomControls.CustomGridControl.CustomGrid)balance.GetType().GetField("gridAccountDetails", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(balance);
                Assert.Equal(new object[] { "80000", "80000" }, new[] { amounts.Rows[1].Cells["Value"].Value, amounts.Rows[4].Cells["Value"].Value });
                balance.Dispose();
                // My Portfolio as the program opens it: the first portfolio's positions, a row each.
                var portfolio = TickerChartLive.Views.Screens.Trading.TalsaTro.TalsaTroMyPortfolioScreen.InternalInstance();
                portfolio.HandlePositionsRefreshed(talsaTro.RefreshPortfolios(), false);
                Assert.Equal(new[] { "5101#1150.TAD:400", "5101#4001.TAD:20" }, portfolio.GetGrid().Rows.Cast<EvteRio.Windows.iGridLib.iGRow>().Select(r => r.Key + ":" + r.Cells["colQuantity"].Value).OrderBy(s => s));
                portfolio.Dispose();
                // My Orders: the order filled earlier today, with its price.
                var orders = TickerChartLive.Views.Screens.Trading.TalsaTro.TalsaTroMyOrdersScreen.InternalInstance();
                Assert.Equal(new[] { "1150.TAD 100 17.25 FullExecution" }, Orders(orders));
                orders.Dispose();

                BehindTheRealTimeCheck("TAD", () =>
                {
                    var buy = new TalsaTroOrderRequestInfo { PortfolioNumber = "5101", Side = TalsaTroOrderSide.BUY, Symbol = "2380.TAD", PriceType = TalsaTroOrderPriceType.LIMIT, Price = 12, Quantity = 100 };
                    Assert.True(talsaTro.PlaceOrderOnThisThread(buy, false).IsSuccess);
                    talsaTro.RefreshPortfolios();
                    TalsaTroOrderInfo open = talsaTro.GetOpenOrders().Single(o => o.Status == TalsaTroOrderStatus.IN_QUEU);
                    Assert.Equal(new object[] { TalsaTroOrderStatus.IN_QUEU, TalsaTroOrderSide.BUY, 12.0 }, new object[] { open.Status, open.Side, open.Price });
                    Assert.Equal(80000 - 1200, talsaTro.GetPurchasePower("5101").BuyingPower);
                    // The open buy order, drawn on a chart of its company as the program draws it
                    // there, takes the theme's buy order colours (here a green of the test's own;
                    // it took the sell orders').
                    ChartBehindCheck.BuildScreensAroundIt();
                    ObtaRia.cls_Theme theme = ObtaRia.Main.CurrentTheme;
                    System.Drawing.Color buyColour = theme.ChartOrder_BuyOrderBackColor;
                    theme.ChartOrder_BuyOrderBackColor = System.Drawing.Color.Green;
                    try
                    {
                        using (var chart = new TickerChartLive.Views.Screens.Chart.ChartLiveScreen())
                        {
                            chart.TickerChartControl.CompanySymbol = "2380.TAD";
                            var onChart = new TickerChartLive.Views.Controls.Trading.TalsaTro.PositionsAndOrdersOnChartControl(chart) { OrderOnChartSettings = chart.ChartControlProperties.DrawingsInfo };
                            var drawn = (System.Collections.IEnumerable)onChart.GetType().GetField("_chartOrderList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(onChart);
                            Assert.Equal(System.Drawing.Color.Green, drawn.Cast<TickerChartLive.Views.Controls.Trading.TalsaTro.ChartOrderControl>().Single().BackColor);
                            onChart.Dispose();
                        }
                    }
                    finally
                    {
                        theme.ChartOrder_BuyOrderBackColor = buyColour;
                    }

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
                SignOut(talsaTro.LogoutFromServerOnThisThread, talsaTro.Dispose);
            }
        }

        // LorriLix's floating tape: a quote's new bid flashes the sell section, which shows the bid,
        // and a new offer the buy section, which shows the offer (the buy section reads
        // _isBidHighlighted, the sell section _isOfferHighlighted).
        [Fact]
        public void TheLorriLixTapeFlashesTheSectionWhosePriceChanged()
        {
            SignIn();
            StartQuotes();
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var tape = new TickerChartLive.Views.Dialogs.Trading.LorriLix.LorriLixFloatingBuySellDialog();
            try
            {
                Func<string, bool> lit = name => (bool)tape.GetType().GetField(name, flags).GetValue(tape);
                Action<string> quote = field => tape.GetType().GetMethod("HandleQuoteMessage", flags).Invoke(tape, new object[] { new TickerChartLive.Services.Quotes.QuoteMessage("1120.TDWL",
                    new System.Collections.Generic.Dictionary<string, TickerChartLive.Services.DataStreaming.FieldInfo> { [field] = new TickerChartLive.Services.DataStreaming.FieldInfo(TickerChartLive.Services.DataStreaming.FieldType.Double, field, "32.5") }, null) });
                quote(TickerChartLive.Views.Dialogs.Trading.LorriLix.TcFieldNames.Bid);
                Assert.Equal(new[] { false, true }, new[] { lit("_isBidHighlighted"), lit("_isOfferHighlighted") });
                tape.GetType().GetField("_isOfferHighlighted", flags).SetValue(tape, false);
                quote(TickerChartLive.Views.Dialogs.Trading.LorriLix.TcFieldNames.Offer);
                Assert.Equal(new[] { true, false }, new[] { lit("_isBidHighlighted"), lit("_isOfferHighlighted") });
            }
            finally
            {
                tape.Close();
                tape.Dispose();
            }
            // CYVIVEL's bar (and the brokers' bars built on it): its "Buy" cell shows the ask and its
            // "Buy_" cell the bid, so a new bid lights "Buy_" (mIsSellHighlighted).
            using (var bar = new TickerChartLive.Views.Dialogs.Trading.CYVIVEL.CYVIVELFloatingBuySellDialog())
            {
                bar.GetType().GetMethod("HandleQuoteMessage", flags).Invoke(bar, new object[] { new TickerChartLive.Services.Quotes.QuoteMessage("1120.TDWL",
                    new System.Collections.Generic.Dictionary<string, TickerChartLive.Services.DataStreaming.FieldInfo> { ["BID"] = new TickerChartLive.Services.DataStreaming.FieldInfo(TickerChartLive.Services.DataStreaming.FieldType.Double, "BID", "32.5") }, null) });
                Assert.Equal(new[] { false, true }, new[] { (bool)bar.GetType().GetField("mIsBuyHighlighted", flags).GetValue(bar), (bool)bar.GetType().GetField("mIsSellHighlighted", flags).GetValue(bar) });
            }
        }

        // LorriLix's orders on a chart, disposed as the chart closes, leave the quotes service (their
        // dispose registered them again, so the service kept them and pushed quotes to them).
        [Fact]
        public void LorriLixOrdersOnAChartLeaveTheQuotesWhenDisposed()
        {
            SignIn();
            StartQuotes();
            ChartBehindCheck.BuildScreensAroundIt();
            var registered = (System.Collections.IDictionary)typeof(TickerChartLive.Services.Quotes.QuotesTopicService).GetField("_registeredSubscribers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(TickerChartLive.Services.Quotes.QuotesTopicService.Instance);
            using (var chart = new TickerChartLive.Views.Screens.Chart.ChartLiveScreen())
            {
                chart.TickerChartControl.CompanySymbol = "1120.TDWL";
                var onChart = new TickerChartLive.Views.Controls.Trading.LorriLix.PositionsAndOrdersOnChartControl(chart);
                Assert.True(registered.Contains(onChart));
                onChart.Dispose();
                Assert.False(registered.Contains(onChart));
            }
        }

        // TalsaTro's order details: the symbol row shows the company's symbol under Symbol and the
        // order's side and price type beside the side's label.
        [Fact]
        public void TalsaTroOrderDetailsShowTheSymbolAndTheSideUnderTheirLabels()
        {
            SignIn();
            using (var dialog = new TickerChartLive.Views.Dialogs.Trading.TalsaTro.TalsaTroOrderDetailsDialog(new TalsaTroOrderInfo()))
            {
                var details = new TalsaTroOrderDetailsInfo { Symbol = "2380.TAD", Side = TalsaTroOrderSide.BUY, PriceType = TalsaTroOrderPriceType.LIMIT, Price = 12, ExecutionDetails = new System.Collections.Generic.List<TalsaTroOrderExecutionDetails>() };
                dialog.GetType().GetMethod("FillData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { details });
                var grid = (FenvoVo.CustomControls.CustomGridControl.CustomGrid)dialog.GetType().GetField("tcelsOrderDetailsGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                string side = TalsaTroService.TranslateOrderSide(TalsaTroOrderSide.BUY) + " " + TalsaTroService.TranslateOrderPriceType(TalsaTroOrderPriceType.LIMIT);
                Assert.Equal(new object[] { "2380", side }, new[] { grid.Rows[1].Cells["GridOrderDetails_Value1"].Value, grid.Rows[1].Cells["GridOrderDetails_Value2"].Value });
            }
        }

        // TalsaTro My Portfolio's properties: the apply-to-all-tabs choice, confirmed, closes the
        // dialog telling all tabs.
        [Fact]
        public void TalsaTroPortfolioPropertiesConfirmedForAllTabsTellAllTabs()
        {
            SignIn();
            TickerChartLive.Services.ConditionalFormatting.ConditionalFormattingService.Instance.Init();
            using (var dialog = new TickerChartLive.Views.Dialogs.Trading.TalsaTro.Properties_Window.TalsaTroMyPortfolioPropertiesDialog(new clsTalsaTroMyPortfolioProperties()))
            {
                var applyTo = (FenvoVo.CustomControls.ComboBox.CustomComboBox)dialog.GetType().GetField("cmboApplyPropertiesTo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                applyTo.SelectedIndexWithoutEvetns = 1;
                ChartJobsTests.WhenShown<FenvoVo.Forms.MessageBox.MessageBoxDialog>(box => box.DialogResult = System.Windows.Forms.DialogResult.Yes,
                    () => ChartJobsTests.Call(dialog, "CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged", null, EventArgs.Empty));
                Assert.Equal(System.Windows.Forms.DialogResult.OK, dialog.DialogResult);
                Assert.Equal(ApplyPropertiesTo.AllTabs, dialog.ApplyProperties);
            }
        }

        // TradeStation's order screen on a limit order: 10 typed in its quantity box, key by key, is
        // the quantity the screen holds. Under Mono the box's value stayed one key behind its text
        // once the screen had set back the quantity the box gave it, so 10 typed went as 1.
        [Fact]
        public void TradeStationsOrderScreenHoldsTheQuantityTypedInItsBox()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            StartQuotes();
            InMainWindow((window, panel) =>
            {
                using (var screen = new TickerChartLive.Views.Screens.Trading.TradeStation.TradeStationBuyAndSellScreen())
                {
                    TradeStationOrderInfo order = ((TradeStationBuySellProperties)screen.Properties).OrderInfo;
                    order.OrderType = TradeStationOrderType.Limit;
                    screen.BuildUI(false);
                    object details = screen.GetType().GetField("tsBuyAndSellOrderDetails", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
                    object limit = details.GetType().GetField("pnlLimitOrder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(details);
                    var box = (System.Windows.Forms.Control)limit.GetType().GetField("_numQuantity", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(limit);
                    System.Windows.Forms.Control text = box.Controls[0].Controls[0];
                    text.Text = "1";
                    text.Text = "10";
                    Assert.Equal(10, order.Quantity);
                }
            });
        }

        // TalsaTro's order screen as the program opens it (in the main window's dock panel, as the
        // LorriLix test's), on an order with the till-date validity its details offer (GTD): the
        // details show the expiry date picker, and the order the screen sends takes its date. The
        // picker showed for GoodTillCancel instead, whose order goes with no date, so the user could
        // not choose a till-date order's date.
        [Fact]
        public void TalsaTrosTillDateValidityShowsItsDatePickerAndTheOrderTakesTheDate()
        {
            SignIn();
            TalsaTroService talsaTro = TalsaTroService.Instance;
            Assert.True(talsaTro.GetEncryptionKeyOnThisThread().IsSuccess);
            int seen = Logged();
            Assert.True(talsaTro.LoginOnThisThread("trader", "trade123").IsSuccess);
            Assert.True(talsaTro.VerifyOtpOnThisThread(Otp("TalsaTro", seen)).IsSuccess);
            Connected(talsaTro, "_IsLoggedIn", p => p.TalsaTroInfo.ConnectWithBroker = true);
            Assert.True(talsaTro.RefreshPortfolios().IsSuccess);
            StartQuotes();
            try
            {
                InMainWindow((window, panel) =>
                {
                    DateTime date = DateTime.Today.AddDays(5);
                    talsaTro.OpenBuySellScreen(window, "5101", new TalsaTroOrderRequestInfo { PortfolioNumber = "5101", Side = TalsaTroOrderSide.BUY, Symbol = "2380.TAD", PriceType = TalsaTroOrderPriceType.LIMIT, Price = 12, Quantity = 10, TimeParameterType = TalsaTroTimeParameterType.GTD, ExpiryDate = date }, "12");
                    var screen = panel.Contents.OfType<TickerChartLive.Views.Screens.Trading.TalsaTro.TalsaTroBuyAndSellScreen>().Single();
                    screen.LoadDefault(new clsTalsaTroBuySellProperties { ShowAdvancedOptions = true });
                    object details = screen.GetType().GetField("pnlOrderDetails", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
                    object validity = details.GetType().GetField("ctrlValidity", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(details);
                    Assert.True(((System.Windows.Forms.Control)validity.GetType().GetField("_DtpickerExpiration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(validity)).Visible);
                    TalsaTroOrderRequestInfo order = ((clsTalsaTroBuySellProperties)screen.Properties).OrderInfo;
                    Assert.Equal(new object[] { TalsaTroTimeParameterType.GTD, date }, new object[] { order.TimeParameterType, order.ExpiryDate });
                });
            }
            finally
            {
                ApplicationStateService.Instance.ApplicationProperties.TalsaTroInfo.ConnectWithBroker = false;
                SignOut(talsaTro.LogoutFromServerOnThisThread, talsaTro.Dispose);
            }
        }

        // TradeStation's account balance shows an unrealized loss with its sign, as it shows a
        // realized one (it showed the loss as a profit).
        [Fact]
        public void TradeStationsAccountBalanceShowsAnUnrealizedLossAsALoss()
        {
            SignIn();
            TradeStationService tradeStation = TradeStationService.Instance;
            TradeStationAccounts accounts = tradeStation.Accounts;
            tradeStation.Accounts = new TradeStationAccounts();
            try
            {
                tradeStation.Accounts.LoadAccounts(new System.Collections.Generic.Dictionary<string, TradeStationAccountInfo> { ["SIM9"] = new TradeStationAccountInfo { Key = "SIM9", Name = "SIM9" } });
                tradeStation.Accounts.LoadBalances(new System.Collections.Generic.Dictionary<string, TradeStationAccountBalanceInfo> { ["SIM9"] = new TradeStationAccountBalanceInfo { Key = "SIM9", Name = "SIM9", RealTimeRealizedProfitLoss = -250, RealTimeUnrealizedProfitLoss = -250 } });
                using (var screen = TickerChartLive.Views.Screens.Trading.TradeStation.TradeStationAccountBalanceScreen.InternalInstance())
                {
                    screen.GetType().GetMethod("FillAccountBalanceInfo", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, null);
                    var grid = (EvteRio.Windows.iGridLib.iGrid)screen.GetType().GetField("IGrid1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
                    Assert.StartsWith("-", (string)grid.Cells[2, 1].Value);
                    Assert.Equal(grid.Cells[2, 1].Value, grid.Cells[3, 1].Value);
                    tradeStation.UnRegisterBuyAndSellScreen(screen);
                }
            }
            finally { tradeStation.Accounts = accounts; }
        }

        [Fact]
        public void TradeStationSignsInThroughTheBrowserAndTradesOnARealTimeMarket()
        {
            SignIn();
            Assert.Equal(StandIn.Folder + "TradeStation/", PropertyValues.BaseUrlSimulation);
            TradeStationService tradeStation = TradeStationService.Instance;
            ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.SelectedAccountType = TradeStationSelectAccountType.Demo;
            CompletedEventArgs signedIn = Browse(done => tradeStation.VerifiyLogin(done));
            Assert.True(signedIn.IsSuccessed);
            ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.ConnectWithBroker = true;
            BrokersController.SetCurrentBroker();
            try
            {
                Assert.True(tradeStation.LoginInternallyCompleted(null, signedIn).IsSuccess);
                Assert.Equal(40, tradeStation.Accounts.GetPositionInfoBySymbol("SIM1001", "SMPL.US").Quantity);
                Assert.Equal(50000, tradeStation.Accounts.GetPurchasePower("SIM1001"));
                // My Portfolio as the program opens it, told of the accounts as the service does.
                var portfolio = TickerChartLive.Views.Screens.Trading.TradeStation.TradeStationMyPortfolioScreen.InternalInstance();
                tradeStation.AccountsRefreshed();
                Assert.Equal(new[] { "SMPL.US:40.00", "WIDG.US:100.00" }, portfolio.GetGrid().Rows.Cast<EvteRio.Windows.iGridLib.iGRow>().Select(r => r.Key + ":" + r.Cells[TradeStationAvailableColumns.COL_KEY_QUANTITY].Value).OrderBy(s => s));
                portfolio.Dispose();

                BehindTheRealTimeCheck("US", () =>
                {
                    var buy = new TradeStationOrderInfo { AccountName = "SIM1001", Symbol = "ACME", OrderType = TradeStationOrderType.Limit, TradeAction = TradeStationOrderAction.Buy, LimitPrice = 60, Quantity = 10, Duration = TradeStationAddOrderDuration.DAY, Route = "Intelligent" };
                    var confirmed = (TradeStationConfirmOrderResultInfo)tradeStation.ConfirmOrder(buy).Result;
                    Assert.Equal(600, confirmed.EstimatedCost);
                    var submitted = tradeStation.SubmitOrderFromServer(buy, confirmed.OrderConfirmId);
                    Assert.True(submitted.IsSuccess);
                    buy.OrderId = ((TradeStationSubmitOrderResultInfo)submitted.Result).OrderID;
                    tradeStation.RefreshAccounts(false);
                    Assert.True(tradeStation.Accounts.IsActiveOrder(tradeStation.Accounts.GetOrder(buy.OrderId).Status));
                    Assert.Equal(50000 - 600, tradeStation.Accounts.GetPurchasePower("SIM1001"));

                    buy.LimitPrice = 65;
                    Assert.True(tradeStation.UpdateOrderFromServer(buy).IsSuccess);
                    tradeStation.RefreshAccounts(false);
                    Assert.True(tradeStation.Accounts.IsFilledOrder(tradeStation.Accounts.GetOrder(buy.OrderId).Status));
                    Assert.Equal(10, tradeStation.Accounts.GetPositionInfoBySymbol("SIM1001", "ACME.US").Quantity);
                    Assert.Equal(50000 - 641, tradeStation.Accounts.GetPurchasePower("SIM1001"));

                    var sell = new TradeStationOrderInfo { AccountName = "SIM1001", Symbol = "SMPL", OrderType = TradeStationOrderType.Limit, TradeAction = TradeStationOrderAction.SellToClose, LimitPrice = 130, Quantity = 40, Duration = TradeStationAddOrderDuration.DAY, Route = "Intelligent" };
                    string sold = ((TradeStationSubmitOrderResultInfo)tradeStation.SubmitOrderFromServer(sell, ((TradeStationConfirmOrderResultInfo)tradeStation.ConfirmOrder(sell).Result).OrderConfirmId).Result).OrderID;
                    tradeStation.DeleteOrderFromServer(sold);
                    tradeStation.RefreshAccounts(false);
                    Assert.True(tradeStation.Accounts.IsCancelledOrder(tradeStation.Accounts.GetOrder(sold).Status));
                });
            }
            finally
            {
                ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.ConnectWithBroker = false;
            }
        }

        [Fact]
        public void NordevioSignsInThroughTheBrowserAndTradesOnARealTimeMarket()
        {
            SignIn();
            NordevioService nordevio = NordevioService.Instance;
            var dataLoader = new NordevioDataLoader();
            CompletedEventArgs signedIn = Browse(done =>
            {
                var request = new NordevioOAuth2HttpRequest(dataLoader.ClientId, dataLoader.ClientSecret, dataLoader.Scope, NordevioService.NordevioAuthorizationUrl, NordevioService.NordevioTokenUrl);
                request.Completed += done;
                request.Start();
            });
            Assert.True(nordevio.LoginInternallyCompleted(null, signedIn).IsSuccess);
            Assert.True(nordevio.IsLoggedIn());
            ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker = true;
            BrokersController.SetCurrentBroker();
            try
            {
                Assert.True(nordevio.Portfolios.UpdatePortfoliosDataFromServer().IsSuccess);
                Assert.Equal(150, nordevio.Portfolios.GetPositions("3301").Single(p => p.Symbol == "2222").Quantity);
                StartQuotes();
                // My Portfolio as the program opens it, refreshed as the service does: the first portfolio's positions.
                var portfolio = TickerChartLive.Views.Screens.Trading.Nordevio.NordevioMyPortfolioScreen.InternalInstance();
                portfolio.RefreshData();
                Assert.Equal("2222.TDWL:150", portfolio.GetGrid().Rows.Cast<EvteRio.Windows.iGridLib.iGRow>().Select(r => r.Key + ":" + r.Cells[AvailableColumnKeys.Quantity].Value).Single());
                portfolio.Dispose();
                // My Orders: the day's orders the service loads, the filled one among them, with its status.
                var orders = TickerChartLive.Views.Screens.Trading.Nordevio.NordevioMyOrdersScreen.InternalInstance();
                Assert.Equal(new[] { "2222 50 26.4 FrontEndExecution" }, Orders(orders));
                orders.Dispose();
                var power = nordevio.GetPurchasePower("3301", "98", "2222");
                Assert.Equal(60000m, ((TickerChartLive_Properties.cls_NordevioPurchasePowerInfo)power.Result).PowerValue);

                BehindTheRealTimeCheck("TDWL", () =>
                {
                    var buy = new cls_NordevioOrderInfo { Id = "0", Type = NordevioOrderType.Buy, PortfolioNumber = "3301", Symbol = "7010", ExchangeCode = "98", ExecutionType = NordevioOrderExecutionType.Limit, Quantity = 100, Price = 40, ExpirationType = NordevioOrderExpirationType.Day };
                    Assert.True(nordevio.PreConfirmOrder(buy).IsSuccess);
                    Assert.True(nordevio.ConfirmOrder(buy).IsSuccess);
                    nordevio.Portfolios.UpdatePortfoliosDataFromServer();
                    cls_NordevioOrderInfo open = nordevio.Portfolios.GetPortfolioInfo("3301").Orders.OutStanding.Values.Single();
                    Assert.Equal(60000m - 4000, ((TickerChartLive_Properties.cls_NordevioPurchasePowerInfo)nordevio.GetPurchasePower("3301", "98", "7010").Result).PowerValue);

                    open.Price = 42;
                    Assert.True(nordevio.PreConfirmOrder(open).IsSuccess);
                    Assert.True(nordevio.ConfirmOrder(open).IsSuccess);
                    nordevio.Portfolios.UpdatePortfoliosDataFromServer();
                    Assert.Equal(100, nordevio.Portfolios.GetPositions("3301").Single(p => p.Symbol == "7010").Quantity);
                    Assert.True(nordevio.Portfolios.GetOrderDetails(open).IsSuccess);

                    var sell = new cls_NordevioOrderInfo { Id = "0", Type = NordevioOrderType.Sell, PortfolioNumber = "3301", Symbol = "2222", ExchangeCode = "98", ExecutionType = NordevioOrderExecutionType.Limit, Quantity = 50, Price = 30, ExpirationType = NordevioOrderExpirationType.Day };
                    Assert.True(nordevio.ConfirmOrder(sell).IsSuccess);
                    nordevio.Portfolios.UpdatePortfoliosDataFromServer();
                    cls_NordevioOrderInfo selling = nordevio.Portfolios.GetPortfolioInfo("3301").Orders.OutStanding.Values.Single();
                    Assert.True(nordevio.DeleteOrder(selling).IsSuccess);
                    nordevio.Portfolios.UpdatePortfoliosDataFromServer();
                    Assert.Empty(nordevio.Portfolios.GetPortfolioInfo("3301").Orders.OutStanding);
                });
            }
            finally
            {
                ApplicationStateService.Instance.ApplicationProperties.NordevioInfo.ConnectWithBroker = false;
            }
        }

        // CYVIVEL's server is the one the session login names (its Ixrinex domain, in the Api
        // table's Url_CYVIVEL_Base); each request is a form to that one address, told by its fields.
        [Fact]
        public void CYVIVELSignsInWithItsCodeAndTradesOnARealTimeMarket()
        {
            SignIn();
            // The session login again, now that the subscriptions service hears its answer.
            StandIn.SignIn();
            var links = AppConfiguration.GetInstance.Links;
            Assert.Equal(StandIn.Folder + "CYVIVEL", links.CYVIVEL_BaseURL);
            links.BrokerRegisterAPI = StandIn.Folder + "BrokerRegisterUser";
            CYVIVELService cyvivel = CYVIVELService.Instance;
            Assert.True(cyvivel.GetEncryptionKeyOnThisThread().IsSuccess);
            var wrong = cyvivel.LoginOnThisThread("trader", "wrong");
            // Refused with the server's description, which the service shows (its InvalidResponse).
            Assert.Equal(new object[] { false, CYVIVELErrorCode.InvalidResponse }, new object[] { wrong.IsSuccess, wrong.ErrorCode });
            Assert.Equal("The user name or the password is wrong.", ((TickerChartLive.Loaders.Trading.CYVIVEL.CYVIVELInvalidResponse)wrong.Result).MessageDescription);
            int seen = Logged();
            var login = cyvivel.LoginOnThisThread("trader", "trade123");
            Assert.True(login.IsSuccess && ((CYVIVELLoginInfo)login.Result).NeedTheVerifyStep);
            Assert.False(cyvivel.VerifyOnThisThread("trader", "trade123", "0000").IsSuccess);
            Assert.True(cyvivel.VerifyOnThisThread("trader", "trade123", Otp("CYVIVEL", seen)).IsSuccess);
            Assert.True(cyvivel.RegisterALNORACapitalUser("trader").IsSuccess);
            Connected(cyvivel, "m_LoggedIn", p => p.CYVIVELInfo.ConnectWithBroker = true);
            var book = (CYVIVELPortfolios)typeof(CYVIVELService).GetMethod("GetCYVIVELPortfolios", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cyvivel, null);
            try
            {
                Assert.True(book.RefreshPortfolios().IsSuccess);
                Assert.Equal(new[] { "9001", "9002" }, cyvivel.GetAllPortfolios().Select(p => p.PortfolioId));
                Assert.Equal(new[] { "1120.TDWL:100", "2222.TDWL:200" }, cyvivel.GetPositions("9001").Select(p => p.Symbol + ":" + p.Quantity).OrderBy(s => s));
                Assert.Equal(90000, cyvivel.GetPurchasePower("9001").BuyingPower);
                Assert.True(cyvivel.KeepAliveOnThisThread().IsSuccess);
                // My Portfolio as the program opens it, told of the refresh as the service does: the first portfolio's positions.
                StartQuotes();
                var portfolio = TickerChartLive.Views.Screens.Trading.CYVIVEL.CYVIVELMyPortfolioScreen.InternalInstance();
                portfolio.HandlePositionsRefreshed(book.RefreshPortfolios(), false);
                Assert.Equal(new[] { "9001_1120.TDWL:100", "9001_2222.TDWL:200" }, portfolio.GetGrid().Rows.Cast<EvteRio.Windows.iGridLib.iGRow>().Select(r => r.Key + ":" + r.Cells["QUANTITY"].Value).OrderBy(s => s));
                portfolio.Dispose();
                // My Orders: the open orders the service asks for, Savings' order of earlier today.
                var orders = TickerChartLive.Views.Screens.Trading.CYVIVEL.CYVIVELMyOrdersScreen.InternalInstance();
                Assert.Equal(new[] { "2222.TDWL 100 26 Accepted" }, Orders(orders));
                orders.Dispose();

                BehindTheRealTimeCheck("TDWL", () =>
                {
                    CYVIVELPortfolioInfo main = cyvivel.GetPortfolio("9001");
                    CYVIVELNewOrderRequestInfo buy = cyvivel.CreateNewOrder(CYVIVELOrderSign.Buy, "7010.TDWL", 100);
                    buy.PortfolioId = "9001";
                    buy.LimitPrice = 40;
                    var checkedBuy = cyvivel.ValidateNewOrderOnThisThread(main, buy);
                    Assert.True(checkedBuy.IsSuccess);
                    Assert.Equal(4000, ((CYVIVELNewOrderValidationInfo)checkedBuy.Result).NetAmount);
                    Assert.True(cyvivel.ConfirmNewOrderOnThisThread(((CYVIVELNewOrderValidationInfo)checkedBuy.Result).Referrer, "9001", main.SecurityAccountBranchCode).IsSuccess);
                    book.RefreshPortfolios();
                    CYVIVELOrderInfo open = cyvivel.GetOpenOrders().Single(o => o.PortfolioId == "9001");
                    Assert.Equal(new object[] { CYVIVELOrderStatus.Accepted, CYVIVELOrderSign.Buy, 40.0, 100 }, new object[] { open.OrderStatus, open.OrderSignType, open.LimitPrice, open.Quantity });
                    Assert.Equal(90000 - 4000, cyvivel.GetPurchasePower("9001").BuyingPower);

                    var toModify = (CYVIVELOrderToModifyInfo)cyvivel.GetOrderToModifyInfoOnThisThread("9001", main.SecurityAccountBranchCode, open.GBSOrderNumber).Result;
                    var edit = new CYVIVELModifyOrderRequestInfo
                    {
                        GBSCustomerCode = main.GBSCustomerCode, GBSOrderNumber = open.GBSOrderNumber, PortfolioId = "9001", SecurityAccountBranchCode = main.SecurityAccountBranchCode,
                        OriginalPriceType = toModify.Order.PriceType, PriceType = toModify.Order.PriceType, OriginalLimitPrice = toModify.Order.LimitPrice, LimitPrice = 42,
                        OriginalQuantity = toModify.Order.Quantity, Quantity = toModify.Order.Quantity,
                        OriginalTimeParameterType = toModify.Order.TimeParameter, TimeParameterType = toModify.Order.TimeParameter, OriginalExpiryDate = toModify.Order.ExpiryDate, ExpiryDate = toModify.Order.ExpiryDate
                    };
                    Assert.True(cyvivel.ModifyOrderOnThisThread(edit).IsSuccess);
                    book.RefreshPortfolios();
                    Assert.Equal(new[] { "9002" }, cyvivel.GetOpenOrders().Select(o => o.PortfolioId));
                    Assert.Equal(100, cyvivel.GetPositionInfo("9001", "7010.TDWL").Quantity);
                    Assert.Equal(90000 - 4120, cyvivel.GetPurchasePower("9001").BuyingPower);
                    var details = (CYVIVELOrderDetailsInfo)cyvivel.GetOrderDetailsOnThisThread(main, open).Result;
                    Assert.Equal(new object[] { CYVIVELOrderStatus.Executed, 41.2 }, new object[] { details.Order.OrderStatus, details.Executions.Single().Price });

                    CYVIVELNewOrderRequestInfo sell = cyvivel.CreateNewOrder(CYVIVELOrderSign.Sell, "2222.TDWL", 50);
                    sell.PortfolioId = "9001";
                    sell.LimitPrice = 30;
                    var checkedSell = cyvivel.ValidateNewOrderOnThisThread(main, sell);
                    Assert.True(cyvivel.ConfirmNewOrderOnThisThread(((CYVIVELNewOrderValidationInfo)checkedSell.Result).Referrer, "9001", main.SecurityAccountBranchCode).IsSuccess);
                    book.RefreshPortfolios();
                    CYVIVELOrderInfo selling = cyvivel.GetOpenOrders().Single(o => o.PortfolioId == "9001");
                    Assert.Equal(50, cyvivel.GetPositionInfo("9001", "2222.TDWL").BlockedQuantityForSellOrders);
                    var cancelled = cyvivel.CancelOrderConfirmationOnThisThread(main, selling);
                    Assert.Equal(CYVIVELOrderStatus.Cancelled, ((CYVIVELCancelOrderConfirmationInfo)cancelled.Result).Orders.Single().OrderStatus);
                    book.RefreshPortfolios();
                    Assert.Equal(new[] { "9002" }, cyvivel.GetOpenOrders().Select(o => o.PortfolioId));

                    sell.Quantity = 500;
                    var refused = cyvivel.ValidateNewOrderOnThisThread(main, sell);
                    Assert.Equal(new object[] { CYVIVELErrorCode.ErrorResponse, "Not enough shares to sell." }, new object[] { refused.ErrorCode, ((CYVIVELErrorInfo)refused.Result).ErrorMessage });
                });
            }
            finally
            {
                cyvivel.LogoutFromServerOnThisThread();
                Assert.False(cyvivel.KeepAliveOnThisThread().IsSuccess && ((CYVIVELKeepAliveInfo)cyvivel.KeepAliveOnThisThread().Result).Status == 0);
                ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ConnectWithBroker = false;
            }
        }

        // A partly executed CYVIVEL order's details: the executed quantity (30 of 100) under the
        // "Executed Quantity" caption, the remaining 70 under "Remaining Quantity", and the
        // executed amount under "Total Amount Executed" beside the average price's caption. Each
        // pair stood under the other's caption.
        [Fact]
        public void CYVIVELOrderDetailsShowEachFigureUnderItsCaption()
        {
            SignIn();
            var order = new CYVIVELOrderInfo { PortfolioId = "9001", Symbol = "7010.TDWL", PriceType = CYVIVELOrderPriceType.MARKET, Quantity = 100, ExecutedQuantity = 30, RemainingQuantity = 70 };
            var details = new CYVIVELOrderDetailsInfo { Order = order, ExecutedAmount = 1230, EstimatedCommissions = new CYVIVELOrderEsitimatedCommissionsInfo(), ChargedCommissions = new CYVIVELOrderChargedCommissionsInfo(),
                Executions = new System.Collections.Generic.List<CYVIVELSingleOrderExecutionInfo> { new CYVIVELSingleOrderExecutionInfo { Price = 40 }, new CYVIVELSingleOrderExecutionInfo { Price = 42 } } };
            using (var dialog = new TickerChartLive.Views.Dialogs.Trading.CYVIVEL.CYVIVELOrderDetailsDialog(order))
            {
                Type type = dialog.GetType();
                type.GetMethod("FillData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { details });
                var rows = ((EvteRio.Windows.iGridLib.iGrid)type.GetField("gridExecutedOrdersSummary", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Rows;
                Assert.Equal(new object[] { "30", "70", "1230.00", "41" }, new[] { rows[0].Cells["Col4"].Value, rows[0].Cells["Col6"].Value, rows[1].Cells["Col2"].Value, rows[1].Cells["Col4"].Value });
            }
        }

        // An order's details as Nordevio's reply gives them: an action's side ("orderside") in the
        // side names the order list reads its "side" by. The action read it as an execution type,
        // which has no such name, so the whole reply failed.
        [Fact]
        public void NordevioOrderDetailsActionsReadTheirSide()
        {
            var action = Newtonsoft.Json.JsonConvert.DeserializeObject<TickerChartLive.Loaders.Trading.Nordevio.Responses.OrderDetailsActionsResponseModel>("{\"orderside\":\"Sell\"}");
            Assert.Equal("Sell", action.Orderside.ToString());
        }

        // CYVIVEL's issue currency (dvsEmi) as its replies give it, its description under
        // "descrizione" as the trading currency's: every reply's issue currency keeps it. They read
        // it from a "dvsEmi" key inside, so it stayed empty.
        [Fact]
        public void CYVIVELsIssueCurrencyKeepsItsDescription()
        {
            foreach (Type type in new[] { typeof(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELHoldingPostionStrumDvsEmiResponse), typeof(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELNewOrderValidationOrderStrumDvsEmiResponse),
                typeof(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderDetailsOrderStrumDvsEmiResponse), typeof(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderModifyOrderStrumDvsEmiResponse),
                typeof(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderStrumDvsEmiResponse), typeof(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELOrderToModifyInfoOrderStrumDvsEmiResponse),
                typeof(TickerChartLive.Loaders.Trading.CYVIVEL.Responses.CYVIVELCancelOrderConfirmationOrderStrumDvsEmiResponse) })
            {
                object currency = Newtonsoft.Json.JsonConvert.DeserializeObject("{\"codDvs\":\"EUR\",\"descrizione\":{\"text\":\"Euro\"},\"numDec\":2}", type);
                object description = type.GetProperty("Description").GetValue(currency);
                Assert.True(description != null, type.Name);
                Assert.Equal("Euro", description.GetType().GetProperty("Text").GetValue(description));
            }
        }

        // LorriLix's order statuses in its own: a new order is NEW, a cancelled one Cancelled and a
        // rejected one REJECTED (they were Cancelled, NEW and Suspended).
        [Fact]
        public void LorriLixsNewCancelledAndRejectedOrdersKeepTheirStatus()
        {
            Func<LorriLixOrderStatus, LorriLixMyOrderStatus> mine = s => LorriLixService.Instance.ConvertOrderStatusToMyOrderStatus(new LorriLixOrderInfo { Status = s });
            Assert.Equal(new[] { LorriLixMyOrderStatus.NEW, LorriLixMyOrderStatus.Cancelled, LorriLixMyOrderStatus.REJECTED },
                new[] { mine(LorriLixOrderStatus.New), mine(LorriLixOrderStatus.CANCELLED), mine(LorriLixOrderStatus.Rejected) });
        }

        // SeldaBex's login dialog on settings that hold a stored user name and password but no
        // "remember" choice yet: the stored ones are taken, the password as stored (the broker's
        // passwords tell case). The dialog hid them, or showed the password lower-cased.
        [Fact]
        public void SeldaBexsLoginTakesTheStoredPasswordAsStored()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            StandIn.Start();
            var properties = ApplicationStateService.Instance.ApplicationProperties;
            var kept = properties.SeldaBexInfo;
            properties.SeldaBexInfo = new clsApplicationProperties_SeldaBexInfo { UserName = "trader", Password = "Trade123" };
            try
            {
                using (var dialog = (System.Windows.Forms.Form)Activator.CreateInstance(typeof(TickerChartLive.Views.Dialogs.Trading.SeldaBex.SeldaBexLoginDialog), true))
                {
                    dialog.Show();
                    var password = (FenvoVo.CustomControls.CustomTextBox)dialog.GetType().GetField("txtPassword", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    Assert.Equal("Trade123", password.Text);
                    Assert.True(properties.SeldaBexInfo.RemmberConnectInfo);
                }
            }
            finally
            {
                properties.SeldaBexInfo = kept;
            }
        }
    }
}
