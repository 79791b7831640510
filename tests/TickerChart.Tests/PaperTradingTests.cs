using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Views.Dialogs.Trading.PaperTrading;
using TickerChartLive.Views.Screens.Trading.PaperTrading;
using TickerChartLive_Properties;
using Xunit;

namespace TickerChart.Tests
{
    // Paper trading through PaperTradingService and its dialogs and screens, against the stand-in's
    // paper trading server (stubs/SignInServer/PaperTradingHandlers.cs), signed in as demo.
    public class PaperTradingTests
    {
        static PaperTradingService Paper { get { return PaperTradingService.Instance; } }

        // The program's login on the stand-in, as a subscribed Live user, with the main form made on
        // this test's thread (the service shows its dialogs and refreshes its screens through it).
        static void SignIn()
        {
            StandIn.SignIn();
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.DarkTheme);
            GlobalFlags.SetAppType(AppType.Live);
            GlobalFlags.LoginType = AppLoginType.Subscribed;
            CurrentSubscriptionsService.Instance.Init();
            TcAppSharedMethods.MainForm = new Form();
            Assert.NotEqual(IntPtr.Zero, TcAppSharedMethods.MainForm.Handle);
        }

        // Runs `act` while `drive` is handed, every 50 ms on this thread, each form the program shows.
        static void Driving(Action act, Action<Form> drive)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) => { foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) drive(form); };
                timer.Start();
                act();
            }
        }

        static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T;
                if (found != null && (match == null || match(found)))
                    return found;
                found = Find(child, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        // A paper trading session on a fresh service: a request made before the session signs in
        // first (the service's rule); with no account, the create-account dialog is filled by `fill`,
        // then Create and, once the account is made, Finish.
        static void Connect(Action<PaperTradingCreateAccountDialog> fill = null)
        {
            Paper.Dispose();
            Driving(() => Paper.DeleteOrder("", ""), form =>
            {
                var dialog = form as PaperTradingCreateAccountDialog;
                if (dialog == null || !dialog.Visible)
                    return;
                var create = Find<Button>(dialog, b => b.Left == 250);
                if (create.Visible && create.Enabled)
                {
                    Find<FenvoVo.CustomControls.CustomTextBox>(dialog, t => t.Name == "txtAccountName").Text = "Paper Test";
                    if (fill != null)
                        fill(dialog);
                    create.PerformClick();
                }
                else if (!create.Visible)
                    Find<Button>(dialog, b => b.Left == 330 && b.Visible).PerformClick();
            });
            Assert.True(Paper.IsLoggedIn());
        }

        // The test's own market data: the stand-in's markets list with its TDWL, paper trading's riyal
        // market, real-time (unless told otherwise), and the stand-in's companies,
        // loaded by the program's market loaders from a listener on this machine.
        static void RealTimeMarket(string feed = "real-time")
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string root = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SignInServerData");
            string markets = System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(Path.Combine(data, "MarketsData.json")), "(\"abb\": \"TDWL\"[^}]*\"streamer\": \")delayed", "${1}" + feed);
            string companies = File.ReadAllText(Path.Combine(data, "CompaniesAndCategoriesData.json"));
            using (var http = new HttpListener())
            {
                http.Prefixes.Add(root);
                http.Start();
                new Thread(() =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        var context = http.GetContext();
                        byte[] body = System.Text.Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath.Contains("Markets") ? markets : companies);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }) { IsBackground = true }.Start();
                AppConfiguration.GetInstance.Links.MarketsDataUrl = root + "Own.dll/MarketsData";
                AppConfiguration.GetInstance.Links.CompaniesAndCategoriesDataUrl = root + "Own.dll/Companies";
                Assert.True(MarketsInfoService.Instance.GetMarketsDataOnThisThread(false).IsSuccess);
                Assert.True(MarketsInfoService.Instance.GetMarketsCategoriesAndCompaniesDataOnThisThread().IsSuccess);
            }
        }

        // A riyal account (market TDWL) with the given capital, made the last used one.
        static string RiyalAccount(double capital)
        {
            var account = new cls_PaperTradingAccountInfo { Name = "Riyal Test", Capital = capital, Commission = 0.001, Currency = "ArabiaRiyal" };
            var added = Paper.AddTradingAccount(account);
            Assert.True(added.IsSuccess);
            string id = (string)added.Result;
            Assert.True(Paper.RefreshAccounts(false).IsSuccess);
            TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.LastUsedAccountID = id;
            return id;
        }

        // The account's order of the given ID.
        static cls_PaperTradingOrderInfo Get(string account, string id)
        {
            return Paper.Accounts.GetSortedOrders(account).Single(o => o.ID == id);
        }

        static cls_PaperTradingOrderInfo Order(PaperTradingOrderSide side, string symbol, double price, int quantity)
        {
            cls_PaperTradingOrderInfo order = Paper.CreateNewOrder(side, symbol, quantity);
            order.Price = price;
            return order;
        }

        // The first connect finds no account, so the create-account dialog asks for one: a capital
        // typed as text (or left empty) is not taken, the box keeps its value, and the account is
        // made with it, in the market of its currency (US dollars: the US market).
        [Fact]
        public void FirstConnectCreatesTheAccountInTheDialogWhichRefusesAWrongCapital()
        {
            SignIn();
            Connect();
            foreach (cls_PaperTradingAccountInfo account in Paper.Accounts.ListAccounts.Cast<cls_PaperTradingAccountInfo>().ToList())
                Assert.True(Paper.DeleteAccount(account.ID).IsSuccess);

            decimal kept = 0;
            Connect(dialog =>
            {
                var capital = Find<FenvoVo.CustomControls.CustomNumericUpDown>(dialog, n => n.Name == "numAccountUnits");
                capital.Controls[0].Text = "";
                capital.Controls[0].Text = "abc";
                kept = capital.NumValue;
            });

            Assert.Equal(100000m, kept);
            var created = Paper.Accounts.ListAccounts.Cast<cls_PaperTradingAccountInfo>().Single();
            Assert.Equal("Paper Test", created.Name);
            Assert.Equal(100000, created.Capital);
            Assert.Equal(100000, created.PurchasePower);
            Assert.Equal("Ameritrade", Paper.Accounts.GetAccountMarket(created.ID));
            Assert.True(created.AlertMethods.Application_Method.ShowPopUp, "the dialog turns the account's pop-ups on");
            var deposit = Paper.Accounts.GetSortedTransactions(created.ID).Single();
            Assert.Equal(100000, deposit.TransactionValue);
        }

        // On a market with real-time data: an order at or better than the company's last price
        // (32.50) fills there, into a position, and the cash pays its value and commission; one below
        // stays open and holds its value of the purchase power; a sell needs the free quantity.
        [Fact]
        public void OrdersAtOrBetterThanTheLastPriceFillOthersStayOpen()
        {
            SignIn();
            RealTimeMarket();
            Connect();
            string account = RiyalAccount(10000);
            Assert.Equal("TDWL", Paper.AuthorizedMarketAbrv);
            Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, Paper.AuthorizedMarketAbrv));
            Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, "SMP"));
            Assert.True(Paper.IsCompanyIsAllowedToTrade("1120.TDWL"));
            Assert.False(Paper.IsCompanyIsAllowedToTrade("1010.SMP"));

            string filled = (string)Paper.AddOrder(account, Order(PaperTradingOrderSide.BUY, "1120.TDWL", 33, 100)).Result;
            string open = (string)Paper.AddOrder(account, Order(PaperTradingOrderSide.BUY, "7010.TDWL", 40, 10)).Result;
            Assert.False(Paper.AddOrder(account, Order(PaperTradingOrderSide.SELL, "1120.TDWL", 20, 101)).IsSuccess, "more than the free quantity");
            Assert.False(Paper.AddOrder(account, Order(PaperTradingOrderSide.BUY, "7010.TDWL", 40, 1000)).IsSuccess, "beyond the purchase power");
            Assert.True(Paper.RefreshAccounts(false).IsSuccess);

            var position = Paper.Accounts.GetPositionInfoBySymbol(account, "1120.TDWL");
            Assert.Equal(100, position.Quantity);
            Assert.Equal(32.50, position.AveragePrice, 6);
            Assert.Null(Paper.Accounts.GetPositionInfoBySymbol(account, "7010.TDWL"));
            Assert.Equal(PaperTradingOrderStatus.EXECUTED, Get(account, filled).Status);
            Assert.Equal(32.50, Get(account, filled).ExecutionPrice.Value, 6);
            Assert.Equal(PaperTradingOrderStatus.ACTIVE, Get(account, open).Status);
            var info = Paper.Accounts.GetAccountInfo(account);
            Assert.Equal(10000 - 3250 * 1.001, info.Capital, 6);
            Assert.Equal(10000 - 3250 * 1.001 - 400 * 1.001, info.PurchasePower, 6);
            Assert.Equal(-3250 * 1.001, Paper.Accounts.GetSortedTransactions(account).Last().TransactionValue, 6);

            // A smart order applied on its alert places an order and gives back that order's ID.
            var smart = new clsSmartOrderInfo { AccountId = account, Quantity = 10, OrderSide = SmartOrderSide.BUY, OrderType = SmartOrderType.SpecificPrice, OrderPrice = 40 };
            string placed;
            Assert.True(Paper.ApplySmartOrder(new clsAlertInfo { Symbols = new[] { "7010.TDWL" } }, ref smart, out placed));
            Assert.Equal(PaperTradingOrderStatus.ACTIVE, Get(account, placed).Status);
        }

        // Behind the real-time check, an open order is edited to the last price and fills, another
        // is cancelled (its purchase power comes back), and the order's details tell its actions.
        [Fact]
        public void AnOpenOrderIsEditedIntoAFillAnotherCancelledAndTheDetailsTellTheirActions()
        {
            SignIn();
            RealTimeMarket();
            Connect();
            string account = RiyalAccount(10000);
            string edited = (string)Paper.AddOrder(account, Order(PaperTradingOrderSide.BUY, "7010.TDWL", 40, 10)).Result;
            string cancelled = (string)Paper.AddOrder(account, Order(PaperTradingOrderSide.BUY, "7010.TDWL", 41, 10)).Result;
            Assert.True(Paper.RefreshAccounts(false).IsSuccess);

            var order = Get(account, edited);
            order.Price = 41.20;
            Assert.True(Paper.UpdateOrder(account, order).IsSuccess);
            Assert.True(Paper.DeleteOrder(account, cancelled).IsSuccess);
            Assert.False(Paper.DeleteOrder(account, edited).IsSuccess, "a filled order is not cancelled");
            Assert.True(Paper.RefreshAccounts(false).IsSuccess);

            Assert.Equal(PaperTradingOrderStatus.EXECUTED, Get(account, edited).Status);
            Assert.Equal(PaperTradingOrderStatus.DELETED, Get(account, cancelled).Status);
            Assert.Equal(10, Paper.Accounts.GetPositionInfoBySymbol(account, "7010.TDWL").Quantity);
            var info = Paper.Accounts.GetAccountInfo(account);
            Assert.Equal(info.Capital, info.PurchasePower, 6);
            var details = (cls_PaperTradingOrderDetailsInfo)Paper.GetOrderDetails(account, edited).Result;
            Assert.Equal(new[] { PaperTradingActionType.Created, PaperTradingActionType.Updated, PaperTradingActionType.Matched }, details.OrderActions.Values.Select(a => a.ActionType).ToArray());
            Assert.Equal(41.20, details.ExecutionPrice.Value, 6);
        }

        // A buy and sell screen opened on an account (as an order's edit opens it on the order's)
        // still trades on that account once shown, not on the first account.
        [Fact]
        public void TheBuyAndSellScreenKeepsTheAccountItIsOpenedOn()
        {
            MarketHistoryTests.SignIn();
            SignIn();
            Connect();
            string account = RiyalAccount(10000);
            Assert.NotEqual(Paper.Accounts.GetFirstAccountID(), account);
            using (var screen = new PaperTradingBuyAndSellScreen(account, true))
            {
                screen.Show();
                Assert.Equal(account, ((clsPaperTradingBuySellProperties)screen.Properties).AccountID);
            }
        }

        // My Portfolio given its saved properties before it loads (as a restored workspace gives a
        // screen behind another's tab) keeps the summary hidden when it was saved hidden.
        [Fact]
        public void MyPortfolioRestoredWithItsSummaryHiddenShowsNone()
        {
            MarketHistoryTests.SignIn();
            SignIn();
            Connect();
            using (var screen = PaperTradingMyPortfolioScreen.InternalInstance())
            {
                var saved = (clsPaperTradingMyPortfolioProperties)screen.Properties;
                saved.ShowColumnsSummary = false;
                screen.Properties = saved;
                screen.Show();
                Assert.False(Find<TickerChartLive.Views.Controls.ColumnsSummary.ColumnsSummaryControl>(screen).Visible);
            }
        }

        // The account's name, commission, capital (a deposit, a payment to the bank beyond the cash
        // is refused) and notifications change; a second account is added and one deleted.
        [Fact]
        public void AccountSettingsChangeAndASecondAccountIsAddedAndDeleted()
        {
            SignIn();
            Connect();
            string first = Paper.Accounts.GetFirstAccountID();
            double capital = Paper.Accounts.GetCapital(first);
            Assert.True(Paper.UpdateAccountName(first, "Renamed").IsSuccess);
            Assert.True(Paper.UpdateAccountCommission(first, 0.002).IsSuccess);
            Assert.True(Paper.UpdateAccountCapital(first, "Deposit", 500, DateTime.Now).IsSuccess);
            Assert.False(Paper.UpdateAccountCapital(first, "PayBank", capital + 1000, DateTime.Now).IsSuccess);
            var alerts = new clsAlertMethods { Application_Method = new clsAlertMethodParam_APP { ShowPopUp = false, Alert = 3 }, Email_Method = new clsAlertMethodParam_EMAIL { Email = "demo@example.com" } };
            Assert.True(Paper.UpdateAccountNotifications(first, alerts).IsSuccess);
            var second = Paper.AddTradingAccount(new cls_PaperTradingAccountInfo { Name = "Second", Capital = 5000, Commission = 0, Currency = "Euro" });
            Assert.True(second.IsSuccess);
            Assert.True(Paper.RefreshAccounts(false).IsSuccess);

            var info = Paper.Accounts.GetAccountInfo(first);
            Assert.Equal("Renamed", info.Name);
            Assert.Equal(0.002, info.Commission);
            Assert.Equal(capital + 500, info.Capital);
            Assert.False(info.AlertMethods.Application_Method.ShowPopUp);
            Assert.Equal(3, info.AlertMethods.Application_Method.Alert);
            Assert.Equal("demo@example.com", info.AlertMethods.Email_Method.Email);
            Assert.Equal("EURONEXT", Paper.Accounts.GetAccountMarket((string)second.Result));

            Assert.True(Paper.DeleteAccount((string)second.Result).IsSuccess);
            Assert.True(Paper.RefreshAccounts(false).IsSuccess);
            Assert.Null(Paper.Accounts.GetAccountInfo((string)second.Result));
            Assert.NotNull(Paper.Accounts.GetAccountInfo(first));
        }

        // The settings dialog's account page (the create-account page in edit mode, its capital box
        // hidden) gives back the account's own capital, not its market's default.
        [Fact]
        public void TheSettingsAccountPageKeepsTheAccountsCapital()
        {
            SignIn();
            Connect();
            string account = RiyalAccount(10000);
            var page = new TickerChartLive.Views.Controls.Trading.PaperTrading.PaperTradingCreateAccountControl(false);
            page.SetProperties(Paper.Accounts.GetAccountInfo(account));
            var edited = new cls_PaperTradingAccountInfo();
            page.GetProperties(edited);
            Assert.Equal(10000, edited.Capital);
            page.Dispose();
        }

        // The settings dialog keeps a name typed on its account page while another page is opened,
        // and OK gives the account that name. Each page change filled the pages again from the
        // account as it came, so OK gave back the old name.
        [Fact]
        public void TheSettingsDialogKeepsANameTypedAcrossItsPages()
        {
            SignIn();
            Connect();
            var accounts = new List<cls_PaperTradingAccountInfo> { (cls_PaperTradingAccountInfo)ObjectUtils.CloneObject(Paper.Accounts.ListAccounts.Cast<cls_PaperTradingAccountInfo>().First()) };
            using (var dialog = new PaperTradingSettingsDialog(accounts))
            {
                dialog.Show();
                Find<FenvoVo.CustomControls.CustomTextBox>(dialog, t => t.Name == "txtAccountName").Text = "Typed Name";
                dialog.CurrentTab = "alertMethods";
                dialog.CurrentTab = "createAccount";
                Find<Button>(dialog, b => b.Name == "btnOk").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("Typed Name", accounts[0].Name);
            }
        }

        // A smart order's dialog, shown as the program shows it (modal) and closed after a price
        // request, lets the shared price tooltip go: a price the tooltip gives later no longer moves
        // the closed dialog's price. It let go only at a dispose, which a closed modal dialog never gets.
        [Fact]
        public void AClosedSmartOrderDialogNoLongerTakesTheSharedTooltipsPrice()
        {
            SignIn();
            RealTimeMarket();
            BrokersTests.StartQuotes();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var dialog = new PaperTradingSmartOrderWithAlertAddEditSmartOrderDialog("1120.TDWL");
            var details = (TickerChartLive.Views.Controls.Trading.PaperTrading.PaperTradingSmartOrderDetailsControl)dialog.GetType().GetField("pnlOrderDetails", flags).GetValue(dialog);
            Driving(() => dialog.ShowDialog(TcAppSharedMethods.MainForm), form =>
            {
                if (form != dialog || !form.Visible)
                    return;
                dialog.GetType().GetMethod("CtrlPriceSelector_ArrowDownClicked", flags).Invoke(dialog, new object[] { new System.Drawing.Rectangle(0, 0, 10, 10) });
                dialog.Close();
            });
            var tooltip = TickerChartLive.Views.ToolTips.Trading.OrderSuggestedPriceToolTip.Instance;
            FenvoVo.ToolTips.ToolTipService.Instance.Hide(tooltip.ToolTipType);
            details.ctrlPriceSelector.NumValue = 30;
            tooltip.GetType().GetMethod("BtnClear_Click", flags).Invoke(tooltip, new object[] { null, EventArgs.Empty });
            Assert.Equal(30m, details.ctrlPriceSelector.NumValue);
            dialog.Dispose();
        }

        // With two buy and sell screens open, a price picked in the shared tooltip moves only the
        // price of the screen that asked for it: the first screen's handler stayed on the tooltip.
        [Fact]
        public void ThePriceTooltipMovesOnlyTheScreenThatAskedForIt()
        {
            MarketHistoryTests.SignIn();
            SignIn();
            RealTimeMarket();
            Connect();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            using (var first = new PaperTradingBuyAndSellScreen(Paper.Accounts.GetFirstAccountID(), true))
            using (var second = new PaperTradingBuyAndSellScreen(Paper.Accounts.GetFirstAccountID(), true))
            {
                var details = new List<TickerChartLive.Views.Controls.Trading.PaperTrading.PaperTradingOrderDetailsControl>();
                foreach (var screen in new[] { first, second })
                {
                    screen.Show();
                    details.Add((TickerChartLive.Views.Controls.Trading.PaperTrading.PaperTradingOrderDetailsControl)screen.GetType().GetField("_Header_PaperTradingBuyAndSellOrderDetails", flags).GetValue(screen));
                    details.Last().UpdateOrderPrice(30);
                    screen.GetType().GetMethod("PnlOrderDetails_PriceToolTipRequested", flags).Invoke(screen, new object[] { 30m, screen, new System.Drawing.Rectangle(0, 0, 10, 10) });
                }
                var tooltip = TickerChartLive.Views.ToolTips.Trading.OrderSuggestedPriceToolTip.Instance;
                FenvoVo.ToolTips.ToolTipService.Instance.Hide(tooltip.ToolTipType);
                tooltip.GetType().GetMethod("BtnClear_Click", flags).Invoke(tooltip, new object[] { null, EventArgs.Empty });
                Assert.Equal(30m, details[0].OrderPrice);
                Assert.NotEqual(30m, details[1].OrderPrice);
            }
        }

        // My Orders lists the account's orders; on a delayed market its Cancel is refused with the
        // program's own message (nothing reaches the server); behind the real-time check it cancels
        // through the several-orders dialog, and the screen fills again from the refresh.
        [Fact]
        public void MyOrdersCancelsAnOrderOnlyOnAMarketWithRealTimeData()
        {
            SignIn();
            RealTimeMarket();
            Connect();
            string account = RiyalAccount(10000);
            Assert.True(Paper.AddOrder(account, Order(PaperTradingOrderSide.BUY, "7010.TDWL", 40, 10)).IsSuccess);
            Assert.True(Paper.RefreshAccounts(false).IsSuccess);
            var screen = PaperTradingMyOrdersScreen.InternalInstance();
            var grid = Find<EvteRio.Windows.iGridLib.iGrid>(screen);
            Assert.Equal(1, grid.Rows.Count);
            grid.SetCurRow(0);
            ToolStripItem cancel = grid.ContextMenuStrip.Items[2];

            var refusals = new List<Form>();
            RealTimeMarket("delayed");
            Driving(() => cancel.PerformClick(), form =>
            {
                if (form is TickerChartLive.Views.Controls.Login.UnAuthorizedFeatureDialog && form.Visible && !refusals.Contains(form)) { refusals.Add(form); form.Close(); }
            });
            Assert.Single(refusals);
            Assert.Equal(PaperTradingOrderStatus.ACTIVE, Paper.Accounts.GetSortedOrders(account).Single().Status);

            RealTimeMarket();
            Driving(() => cancel.PerformClick(), form =>
            {
                var ok = form.Visible ? Find<Button>(form, b => b.Enabled && b.Visible) : null;
                if (form is TickerChartLive.Views.Dialogs.DeleteSeveral.DeleteSeveralDialog && ok != null) ok.PerformClick();
            });
            Assert.Equal(PaperTradingOrderStatus.DELETED, Paper.Accounts.GetSortedOrders(account).Single().Status);
            Assert.Equal(PaperTradingOrderStatus.DELETED.ToString(), grid.Rows[0].Cells[3].Value);
            screen.Dispose();
        }

        // The brokers' user registration after their own login goes, with the session token, to the
        // address the Ui table gives (Url_BrokerRegisterAPI); the unpaid user's subscriptions stay.
        [Fact]
        public void ABrokerUserIsRegisteredAtTheUiTablesAddress()
        {
            StandIn.SignIn();
            var links = AppConfiguration.GetInstance.Links;
            Assert.EndsWith("/SignInServer.dll/BrokerRegisterUser", links.BrokerRegisterAPI);
            links.BrokerRegisterAPI = StandIn.Folder + "BrokerRegisterUser";
            var answer = TickerChartLive.Loaders.Trading.Common.BrokerDataLoader.RegisterBrokerUser("lorrilix", "trader1");
            Assert.True(answer.IsSuccess);
            Assert.False(answer.SubscriptionsChanged);
        }

        // The manual portfolio dialog's Ok is off while its deposit is on its way; a second Return
        // then (the form's key, which reaches it from any box) sends no second deposit.
        [Fact]
        public void ReturnWhileADepositIsOnItsWaySendsNoSecond()
        {
            SignIn();
            Connect();
            string account = RiyalAccount(10000);
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            using (var dialog = new PaperTradingManualPortfolioControlDialog(account))
            {
                Func<string, object> field = name => dialog.GetType().GetField(name, flags).GetValue(dialog);
                var ok = (Control)field("_BtnOk");
                Assert.NotEqual(IntPtr.Zero, dialog.Handle);
                ((FenvoVo.CustomControls.ComboBox.CustomComboBox)field("_CmboOperation")).SelectedIndex = 3;
                ((FenvoVo.CustomControls.CustomNumericUpDown)field("_NumAmount")).NumValue = 1234;
                var key = dialog.GetType().GetMethod("frm_PaperTradingAddStock_KeyDown", flags);
                key.Invoke(dialog, new object[] { dialog, new KeyEventArgs(Keys.Return) });
                Assert.False(ok.Enabled);
                key.Invoke(dialog, new object[] { dialog, new KeyEventArgs(Keys.Return) });
                for (int i = 0; i < 1500 && !ok.Enabled; i++) { Application.DoEvents(); Thread.Sleep(10); }
                Assert.True(ok.Enabled);
                Thread.Sleep(500);
                Assert.True(Paper.RefreshAccounts(false).IsSuccess);
                Assert.Single(Paper.Accounts.GetSortedTransactions(account), t => t.TransactionValue == 1234);
            }
        }

        // With no form reported active (as a chart window sometimes leaves it), the floating
        // strip follows the window opened last before it: here a floating screen.
        [Fact]
        public void TheFloatingStripFollowsTheLastWindowWhenNoFormIsActive()
        {
            SignIn();
            Connect();
            BrokersTests.StartQuotes();
            var form = new Form { Size = new System.Drawing.Size(600, 400), ShowInTaskbar = false };
            var panel = new TickerChartDocking.Docking.DockPanel { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            form.Show();
            using (form)
            {
                var screen = new TickerChartDocking.Docking.DockContent { Text = "Chart" };
                screen.Show(panel, TickerChartDocking.Docking.DockState.Float);
                var strip = PaperTradingFloatingBuySellDialog.GetInstance;
                try
                {
                    strip.Show();
                    Assert.Same(strip, Application.OpenForms[Application.OpenForms.Count - 1]);
                    Assert.True(Form.ActiveForm == null || Form.ActiveForm == strip, "no other form is active");
                    strip.GetType().GetMethod("_Timer_Tick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(strip, new object[] { null, EventArgs.Empty });
                    Assert.Same(screen.FloatWindow, strip.Owner);
                }
                finally
                {
                    strip.Close();
                }
            }
        }

        // The create-account dialog's capital box (a numeric box) settles: its text box keeps the
        // width the box gives it (under Mono the base docked it to fill, and the layout and the box
        // set its width in turn without end, which froze the dialog), and lies inside the box (left
        // where the base had placed it, it lay below the box's edge, unseen and out of the mouse's reach).
        [Fact]
        public void ANumericBoxTextBoxKeepsItsWidth()
        {
            if (ObtaRia.Main.CurrentTheme == null)
                ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.DarkTheme);
            using (var form = new Form())
            {
                var box = new FenvoVo.CustomControls.CustomNumericUpDown { Size = new System.Drawing.Size(160, 26) };
                form.Controls.Add(box);
                form.Show();
                Control text = box.Controls[0].Controls[0];
                int resized = 0;
                text.Resize += (s, e) => { if (++resized > 50) throw new InvalidOperationException("the text box's width never settles"); };
                for (DateTime end = DateTime.Now.AddMilliseconds(500); DateTime.Now < end; Thread.Sleep(10))
                    Application.DoEvents();
                Assert.InRange(resized, 0, 2);
                Assert.Equal(136, text.Width);
                Assert.True(box.Controls[0].ClientRectangle.Contains(text.Bounds), "the text box lies inside the box");
            }
        }
    }
}
