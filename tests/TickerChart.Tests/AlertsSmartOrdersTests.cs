using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common;
using EvteRio.Windows.iGridLib;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Views.Dialogs.Alerts;
using TickerChartLive.Views.Screens.Alerts;
using TickerChartLive.Views.Screens.Trading;
using TickerChartLive_Properties;
using Xunit;

namespace TickerChart.Tests
{
    // Alerts and smart orders through AlertsService and SmartOrdersService against the stand-in's
    // alerts and smart orders servers (stubs/SignInServer/AlertsHandlers.cs). Alerts belong to the
    // Community and Quant editions (AuthorizationService): each test begins behind that check, in
    // the Quant edition with a subscription login, as such a login leaves the program.
    public class AlertsSmartOrdersTests
    {
        static void BehindTheCheck(Action test)
        {
            StandIn.SignIn();
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.DarkTheme);
            if (MarketsInfoService.Instance.GetCompanyInfo("1010.SMP") == null)
            {
                AppConfiguration.GetInstance.Links.MarketsDataUrl = StandIn.Folder + "MarketsData";
                Assert.True(MarketsInfoService.Instance.GetMarketsDataOnThisThread(false).IsSuccess);
                Assert.True(MarketsInfoService.Instance.GetMarketsCategoriesAndCompaniesDataOnThisThread().IsSuccess);
            }
            TcAppSharedMethods.MainForm = new Form();
            Assert.NotEqual(IntPtr.Zero, TcAppSharedMethods.MainForm.Handle);
            GlobalFlags.SetAppType(AppType.Quant);
            GlobalFlags.LoginType = AppLoginType.Subscribed;
            CurrentSubscriptionsService.Instance.Init();
            AlertsService.Instance.Init();
            try { test(); }
            finally { GlobalFlags.SetAppType(AppType.Live); }
        }

        // Pumps the main form's messages until `done` (the services answer on it).
        static void Until(Func<bool> done)
        {
            for (int i = 0; !done() && i < 1500; i++) { Application.DoEvents(); Thread.Sleep(10); }
            Assert.True(done());
        }

        static iGrid Grid(Control control)
        {
            return control.Controls.Cast<Control>().Select(c => c as iGrid ?? Grid(c)).FirstOrDefault(g => g != null);
        }

        // A price alert on 1010.SMP (its trades move around 25.50 on the stand-in): "last > value".
        static clsAlertInfo PriceAlert(string value)
        {
            var alert = new clsAlertInfo { AlertType = AlertType.NORMAL, Interval = "DAILY", Symbols = new[] { "1010.SMP" }, Market = "SMP", ReactivateOption = "None", ExpiryTime = DateTime.Now.AddDays(30) };
            alert.AlertMethods = new clsAlertMethods { Application_Method = new clsAlertMethodParam_APP() };
            alert.EquationDescriptionInfo = new NormalAlertEquation { Operation = ">", Operands = new List<string> { "last", value } };
            return alert;
        }

        // A paper trading smart order of 10 at 25.5 on an alert, as the dialog adds it.
        static void AddOrder(clsAlertInfo alert)
        {
            var order = new clsSmartOrderInfo { AlertId = alert.ID, AccountId = "P1", TraderType = SmartOrderTraderType.PaperTrading, Quantity = 10, OrderSide = SmartOrderSide.BUY, OrderType = SmartOrderType.LIMIT, OrderPrice = 25.5, OrderStatus = SmartOrderStatus.PENDING };
            LoaderResponse<bool> added = null;
            SmartOrdersService.Instance.AddSmartOrder(order, response => added = response);
            Until(() => added != null && SmartOrdersService.Instance.GetSmartOrderByAlertId(alert.ID) != null);
        }

        static clsAlertInfo Saved(clsAlertInfo alert)
        {
            LoaderResponse<string> saved = null;
            AlertsService.Instance.SaveAlert(alert, response => saved = response);
            Until(() => saved != null);
            Assert.True(saved.IsSuccess);
            return AlertsService.Instance.Alerts.GetAlertInfoById(saved.Data);
        }

        [Fact]
        public void AlertsCenterListsAnAlertCreatedEditedPausedResumedAndDeleted()
        {
            BehindTheCheck(() =>
            {
                AlertsCenterDialog center = AlertsCenterDialog.Instance;
                Assert.NotEqual(IntPtr.Zero, center.Handle);
                iGrid grid = Grid(center);
                clsAlertInfo alert = Saved(PriceAlert("100"));
                Assert.Equal(new[] { "1010.SMP" }, alert.Symbols);
                Assert.Equal(new[] { "last", "100" }, alert.EquationDescriptionInfo.Operands);
                Assert.Single(grid.Rows.Cast<iGRow>(), row => row.Key == alert.ID);
                Assert.EndsWith(" > 100", (string)grid.Rows[alert.ID].Cells["ALERT_EQUATION"].Value);

                alert.EquationDescriptionInfo.Operands[1] = "200";
                LoaderResponse<bool> updated = null;
                AlertsService.Instance.UpdateAlert(alert, response => updated = response);
                Until(() => updated != null && AlertsService.Instance.Alerts.GetAlertInfoById(alert.ID).EquationDescriptionInfo.Operands[1] == "200");

                AlertsService.Instance.ChangeAlertStatus(alert.ID);
                Until(() => AlertsService.Instance.Alerts.GetAlertInfoById(alert.ID).IsPaused);
                AlertsService.Instance.ChangeAlertStatus(alert.ID);
                Until(() => !AlertsService.Instance.Alerts.GetAlertInfoById(alert.ID).IsPaused);

                AlertsService.Instance.DeleteAlert(alert.ID);
                Until(() => AlertsService.Instance.Alerts.GetAlertInfoById(alert.ID) == null && grid.Rows.Cast<iGRow>().All(row => row.Key != alert.ID));
                center.Dispose();
            });
        }

        [Fact]
        public void AlertsLogShowsTheAlertsThatTheLastTradeMet()
        {
            BehindTheCheck(() =>
            {
                var log = (AlertsLogScreen)Activator.CreateInstance(typeof(AlertsLogScreen), true);
                Assert.NotEqual(IntPtr.Zero, log.Handle);
                clsAlertInfo met = Saved(PriceAlert("5"));
                clsAlertInfo unmet = Saved(PriceAlert("1000"));
                AlertsService.Instance.RefreshAlertsHistoryOnThisThread();
                Assert.Equal(new[] { met.ID + ":1010.SMP" }, AlertsService.Instance.AlertsHistory.GetAllAlerts().Where(h => h.Parent.ID == met.ID || h.Parent.ID == unmet.ID).Select(h => h.Parent.ID + ":" + h.Symbol));
                Assert.Single(Grid(log).Rows.Cast<iGRow>(), row => row.Key.StartsWith(met.ID + "_1010.SMP_"));
                log.Dispose();
            });
        }

        // A log row whose alert is gone (deleted elsewhere, the log not read again yet): a click
        // on its date cell opens nothing, and its description's tooltip and width are those of a
        // row without the dot, where reading the missing alert's type threw.
        [Fact]
        public void AlertsLogRowWhoseAlertIsGoneOpensNothing()
        {
            BehindTheCheck(() =>
            {
                var log = (AlertsLogScreen)Activator.CreateInstance(typeof(AlertsLogScreen), true);
                Assert.NotEqual(IntPtr.Zero, log.Handle);
                clsAlertInfo met = Saved(PriceAlert("5"));
                AlertsService.Instance.RefreshAlertsHistoryOnThisThread();
                Assert.True(AlertsService.Instance.DeleteAlertOnThisThread(met.ID).IsSuccess);
                AlertsService.Instance.RefreshAlertsWithoutShowingItToUser();
                iGrid grid = Grid(log);
                iGRow row = grid.Rows.Cast<iGRow>().Single(r => r.Key.StartsWith(met.ID + "_1010.SMP_"));
                System.Drawing.Rectangle date = row.Cells["1"].Bounds;
                Func<string, object[], object> call = (name, args) => typeof(AlertsLogScreen).GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(log, args);
                call("CustomIGrid1_MouseUp", new object[] { grid, new MouseEventArgs(MouseButtons.Left, 1, date.X + 2, date.Y + 2, 0) });
                call("CustomIGrid1_RequestCellToolTipText", new object[] { grid, new iGRequestCellToolTipTextEventArgs(row.Index, row.Cells["7"].ColIndex) });
                using (var g = grid.CreateGraphics())
                {
                    var width = new iGCustomDrawCellGetWidthEventArgs(g, row.Index, row.Cells["7"].ColIndex, System.Drawing.Rectangle.Empty, 0);
                    call("CustomIGrid1_CustomDrawCellGetWidth", new object[] { grid, width });
                    Assert.True(width.Width > 0);
                }
                log.Dispose();
            });
        }

        [Fact]
        public void SmartOrdersAreAddedOnAnAlertListedUpdatedAndRemoved()
        {
            BehindTheCheck(() =>
            {
                clsAlertInfo alert = Saved(PriceAlert("100"));
                AddOrder(alert);
                clsSmartOrderInfo listed = SmartOrdersService.Instance.GetSmartOrderByAlertId(alert.ID);
                Assert.Equal(new object[] { 10, SmartOrderSide.BUY, 25.5, SmartOrderStatus.PENDING }, new object[] { listed.Quantity, listed.OrderSide, listed.OrderPrice, listed.OrderStatus });

                listed.Quantity = 20;
                listed.AchievedDate = DateTime.Now;
                LoaderResponse<bool> updated = null;
                SmartOrdersService.Instance.UpdateSmartOrder(listed, response => updated = response);
                Until(() => updated != null && SmartOrdersService.Instance.GetSmartOrderByAlertId(alert.ID).Quantity == 20);
                Assert.NotNull(SmartOrdersService.Instance.GetSmartOrderByAlertId(alert.ID).AchievedDate);

                SmartOrdersService.Instance.DeleteSmartOrder(listed.ID);
                Until(() => SmartOrdersService.Instance.GetSmartOrder(listed.ID) == null);
            });
        }

        // The smart orders list as the server sends it: an order not updated yet has the all-zero
        // update date, as its other dates; one updated gives its date. The list took the all-zero
        // text for a date and failed whole, and skipped one fixed real date instead.
        [Fact]
        public void SmartOrdersListTakesTheAllZeroUpdateDateAsNone()
        {
            BehindTheCheck(() =>
            {
                clsAlertInfo first = Saved(PriceAlert("1000")), second = Saved(PriceAlert("2000"));
                Func<clsAlertInfo, string, Newtonsoft.Json.Linq.JObject> order = (alert, updateDate) => new Newtonsoft.Json.Linq.JObject
                {
                    ["alertId"] = alert.ID, ["id"] = "S" + alert.ID, ["orderStatus"] = "PENDING", ["traderType"] = "PaperTrading", ["accountId"] = "P1", ["orderSide"] = "BUY", ["orderType"] = "LIMIT",
                    ["orderPrice"] = "25.5", ["quantity"] = "10", ["achievedDate"] = "0000-00-00 00:00:00.0", ["createDate"] = "2016-01-04 14:00:00.0", ["updateDate"] = updateDate
                };
                var parsed = new TickerChartLive.Loaders.SmartOrder.SmartOrderParser().ParseLoadSmartOrdersResponse(new Newtonsoft.Json.Linq.JArray(order(first, "0000-00-00 00:00:00.0"), order(second, "2016-01-04 14:23:59.0")));
                Assert.Null(parsed.DicSmartOrdersByAlertId[first.ID].UpdateDate);
                Assert.Equal(new DateTime(2016, 1, 4, 14, 23, 59), parsed.DicSmartOrdersByAlertId[second.ID].UpdateDate);
            });
        }

        // A smart orders screen that fails as the list reloads after an update (hiding its loading
        // image): the dialog still hears back, with a failure (its callback was handed a bool,
        // which it cannot take, and the dialog never heard back).
        class FailingScreen : ISmartOrdersListeners
        {
            public void PopulateSmartOrders() { }
            public void ShowLoadingImage() { }
            public void HideLoadingImage() { throw new InvalidOperationException(); }
            public void HandleSmartOrdersDisposed() { }
        }

        [Fact]
        public void ASmartOrderUpdateThatFailsOnTheWayAnswersWithAFailure()
        {
            BehindTheCheck(() =>
            {
                clsAlertInfo alert = Saved(PriceAlert("100"));
                AddOrder(alert);
                var screen = new FailingScreen();
                SmartOrdersService.Instance.RegisterSmartOrdersListenerScreen(screen);
                try
                {
                    LoaderResponse<bool> updated = null;
                    SmartOrdersService.Instance.UpdateSmartOrder(SmartOrdersService.Instance.GetSmartOrderByAlertId(alert.ID), response => updated = response);
                    Until(() => updated != null);
                    Assert.False(updated.IsSuccess);
                }
                finally { SmartOrdersService.Instance.UnRegisterSmartOrdersListenerScreen(screen); }
            });
        }

        // A smart order's alert as the paper trading dialog makes it (ORDER, "LastPrice EQUAL
        // price"): the smart orders centre (its "All" filter) shows its condition and status.
        [Fact]
        public void SmartOrdersCentreShowsTheOrdersAlertConditionAndStatus()
        {
            BehindTheCheck(() =>
            {
                clsAlertInfo alert = PriceAlert("0");
                alert.AlertType = AlertType.ORDER;
                alert.EquationDescriptionInfo = new clsEquationDescriptionInfo { Operation = "EQUAL", Operands = new List<string> { "LastPrice", "25.5" } };
                alert = Saved(alert);
                var center = BrokerSmartOrdersCenterScreen.InternalInstance();
                Assert.NotEqual(IntPtr.Zero, center.Handle);
                AddOrder(alert);
                center.FilterSmartOrderStatus = "ALL";
                center.PopulateSmartOrders();
                iGRow row = Grid(center).Rows.Cast<iGRow>().Single(r => r.Key == alert.ID);
                // Both texts come from the forms' text table, keyed by a hidden string, so they read
                // "" here; a kind or status under another name gives none (null).
                Assert.NotNull(row.Cells["Alert_Condition"].Value);
                Assert.NotNull(row.Cells["Status"].Value);
                // An empty filter, as saved settings may hold it, is no filter either.
                center.FilterSmartOrderStatus = "";
                center.PopulateSmartOrders();
                Assert.Single(Grid(center).Rows.Cast<iGRow>(), r => r.Key == alert.ID);
                center.Dispose();
            });
        }

        // Nordevio's smart order details: an order's achieved price shows as a price, in the number
        // format of the dialogs' prices.
        [Fact]
        public void NordevioSmartOrderDetailsShowTheAchievedPriceAsAPrice()
        {
            StandIn.SignIn();
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.DarkTheme);
            var type = typeof(TickerChartLive.Views.Dialogs.Trading.Nordevio.NordevioSmartOrderDetailsDialog);
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var dialog = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
            var grid = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
            type.GetField("_smartOrderInfo", flags).SetValue(dialog, new clsSmartOrderInfo { OrderStatus = SmartOrderStatus.SUCCESS, AchievedPrice = "1234.5" });
            type.GetField("_companyInfo", flags).SetValue(dialog, new Common.Market.CompanyRowInfo("1010.SMP", "0", null, null, "Riyad Bank", "Riyad Bank", "1010", "", ""));
            type.GetField("grdAlertDetails", flags).SetValue(dialog, grid);
            type.GetMethod("InitGridAlertDetails", flags).Invoke(dialog, null);
            Assert.Equal("1,234.50", grid.Rows[2].Cells["Value"].Value);
            grid.Dispose();
        }

        // The alert methods box: a hidden SMS choice, kept from the chart alerts' settings, does
        // not refuse an alert; a loaded alert keeps its own methods, not the last saved choices.
        [Fact]
        public void AlertMethodsFollowTheAlertNotTheHiddenOrLastChoices()
        {
            BehindTheCheck(() =>
            {
                var settings = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings;
                settings.UserPrefreToAlertBySMS = true;
                settings.UserPrefreToAlertByEmail = false;
                settings.UserPrefreToAlertByMobileApp = false;
                Assert.True(new TickerChartLive.Views.Controls.Alerts.CommonAlertMethodsControl(false).IsValidAlertMehthods());

                settings.UserPrefreToAlertByMobileApp = true;
                var methods = new TickerChartLive.Views.Controls.Alerts.CommonAlertMethodsControl(true);
                methods.SetAlertInfo(PriceAlert("100").AlertMethods);
                Assert.Null(methods.GetAlertMethods().Mobile_Method);
            });
        }

        // A chart alert's parameter on an indicator's value: its number box edits that value.
        [Fact]
        public void AChartAlertParameterKeepsItsEditedIndicatorValue()
        {
            BehindTheCheck(() =>
            {
                var param = new cls_FunctionParameterInfo { ParamterType = FunctionParamterType.StringEnum, IndicatorName = "Value", IsIndicatorValueUsed = true, IndicatorValue = 25.5m, NumericValue = 3, MinValue = 0, MaxValue = 1000 };
                var control = new TickerChartLive.Views.Controls.Alerts.ChartAlertConditionFunctionParameterControl(param, true, 2);
                cls_FunctionParameterInfo changed = null;
                control.EventFunctionParameterChanged += p => changed = p;
                control.Controls.OfType<FenvoVo.CustomControls.CustomNumericUpDown>().Single().NumValue = 26.5m;
                Assert.Equal(new[] { 26.5m, 3m }, new[] { changed.IndicatorValue, changed.NumericValue });
            });
        }
    }
}
