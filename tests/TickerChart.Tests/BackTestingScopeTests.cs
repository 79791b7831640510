using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Watchlist;
using TickerChartLive_Properties;
using Xunit;

namespace TickerChart.Tests
{
    // Back-testing, the market scope's jobs and the strategy templates, through the program's
    // services and screens against the sign-in stand-in (BackTestingHandlers.cs, MarketHandlers.cs).
    public class BackTestingScopeTests
    {
        // As the market screens' tests sign in: the login's chain, the columns' services started.
        static void SignIn() => MarketHistoryTests.SignIn();

        static object Call(object target, string name)
        {
            return target.GetType().GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Invoke(target, null);
        }

        // Back-testing is the Quant edition's (its addresses come only from the Quant login): the
        // test begins in that edition, logs in to back-testing as its login does, restores the
        // strategies screen as a workspace brings it back, and keeps an alert of a strategy.
        [Fact]
        public void BackTestingBehindTheQuantEditionRunsItsStrategiesAndKeepsItsAlerts()
        {
            SignIn();
            Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.StrategyBackTesting_Screens_StrategyOrByMarket), "back-testing is not the Live edition's");
            GlobalFlags.SetAppType(AppType.Quant);
            try
            {
                Assert.True(AuthorizationService.Instance.IsAuthorized(FeatureType.StrategyBackTesting_Screens_StrategyOrByMarket));
                AppConfiguration.GetInstance.Links.Link_BackTestingLoaderLink = StandIn.Folder + "BackTestingLoader";
                LoginBase login = LoginBase.CreateLoginObject(message => { }, (message, type) => { }, (message, button, link) => { });
                Assert.IsType<BackTestingLogin>(login);
                var info = (LoaderResponse<JToken>)Call(login, "GetLoaderResponseLoginInfo");
                Assert.True(info.IsSuccess);
                BackTestingLoadEsstionalDataService.Instance.LoadData(info.Data);
                Call(login, "HandleQuantStrategies");
                var operation = cls_StrategyBackTesting_Operation.Instance;
                Assert.Equal("BTdemo", operation.UserID);
                Assert.Equal("Close over its average of 10", operation.GetStrategy("2").Title);

                // The strategies' results on the companies of a list, as the strategies screen asks for them.
                List<cls_BackTestingValues_Info> results = operation.StrategiesSearchByMarket("Daily", DateTime.Today.AddYears(-1), "100000", "0", "1010.SMP|2020.SMP", "");
                Assert.All(results, r => Assert.Equal(200000, r.InitialCapital));
                Assert.All(results, r => Assert.Equal(100 * r.NetProfit / r.InitialCapital, r.AbsolutePerformance, 1));
                Assert.Contains(results, r => r.TotalTransactions > 0);

                // An alert of a strategy is kept; one of a strategy the user has not is refused.
                clsStrategyBackTestingAlertsOperation.CreateInstance();
                var alerts = clsStrategyBackTestingAlertsOperation.Instance;
                var alert = new clsStrategyBackTestingAlertInfo { ID = "", StrategyId = "2", Email = "demo@example.com", SelectedSymbols = new[] { "1010.SMP" }, Send_Application = true, AudioFile = 3 };
                Assert.True(alerts.SaveBackTestingStrategyAlert(alert).IsSuccess);
                Assert.False(alerts.SaveBackTestingStrategyAlert(new clsStrategyBackTestingAlertInfo { ID = "", StrategyId = "99", Email = "", SelectedSymbols = new string[0] }).IsSuccess);
                // Listed by the refresh; asked again if a refresh's request was cut off (a disconnect
                // that an earlier test's services still make disposes the clients with their requests).
                for (int i = 0; alerts.GetAllBackTestingAlerts().Count == 0 && i < 3000; i++) { if (i % 500 == 0) alerts.Init(); Application.DoEvents(); Thread.Sleep(10); }
                clsStrategyBackTestingAlertInfo kept = alerts.GetAllBackTestingAlerts().Single();
                Assert.Equal(new object[] { "2", "demo@example.com", true, 3, "1010.SMP" }, new object[] { kept.StrategyId, kept.Email, kept.Send_Application, kept.AudioFile, kept.SelectedSymbols.Single() });
                Assert.True(alerts.DoStrategyHaveAlerts("2"));
                // An achieved alert of it shows its strategy and its afternoon time in 24 hours.
                var details = new TickerChartLive.Views.Controls.BackTesting.BackTestingAlertDetailsControl(new clsStrategyBackTestingAchievedAlertInfo { StrategyId = "2", CompanySymbol = "1010.SMP", BackTestingSignalType = "BUY", AchievedDateTime = "2024-03-05 15:30:00", Price = "10", Interval = "1d" });
                Assert.Equal(new[] { operation.GetStrategyTitle("2"), "15:30:00" }, new[] { "lblStrategyValue", "lblTimeValue" }.Select(n => ((Control)details.GetType().GetField(n, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(details)).Text));
                // The alerts center still shows once the alert's strategy is deleted, leaving it out of its list.
                operation.DeleteStrategy("2");
                var center = new TickerChartLive.Views.Controls.BackTesting.StrategyBackTestingAlertsCenterControl { Visible = false };
                center.Visible = true;
                Assert.Empty(All(center).OfType<FenvoVo.CustomControls.ComboBox.CustomComboBox>().Single().Items);
                Call(login, "HandleQuantStrategies");
                Assert.True(alerts.DeleteBackTestingStrategyAlert(kept.ID).IsSuccess);
            }
            finally
            {
                GlobalFlags.SetAppType(AppType.Live);
            }
        }

        static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        // The strategies screen as a restored workspace brings it back (its saved default
        // properties, then the panel's list, interval and period) fills a row a strategy with its
        // results on the list's companies.
        [Fact]
        public void RestoredStrategiesScreenFillsItsRowsBehindTheQuantEdition()
        {
            SignIn();
            GlobalFlags.SetAppType(AppType.Quant);
            try
            {
                AppConfiguration.GetInstance.Links.Link_BackTestingLoaderLink = StandIn.Folder + "BackTestingLoader";
                LoginBase login = LoginBase.CreateLoginObject(message => { }, (message, type) => { }, (message, button, link) => { });
                BackTestingLoadEsstionalDataService.Instance.LoadData(((LoaderResponse<JToken>)Call(login, "GetLoaderResponseLoginInfo")).Data);
                Call(login, "HandleQuantStrategies");
                clsStrategyBackTestingAlertsOperation.CreateInstance();

                var screen = (TickerChartLive.Views.Screens.StrategyBackTesting.StrategyBackTestingStrategyScreen)TickerChartLive.Services.DockContentCreator.DockContentCreationHelper.Instance.GetDockContent(TickerChartLive.Settings.StrategyKeyNames.StrategyBackTestingStrategyScreen, null, TickerChartDocking.Docking.DockState.Unknown);
                ((TickerChartLive.Services.Screens.IScreen)screen).Properties = new TickerChartLive_Properties.clsBackTesting_Screen_Strategy_Properties();
                screen.StrategyWatchlistID = "AllStrategies";
                screen.Interval = "Daily";
                screen.Period = TickerChartLive_Properties.EnumPeriods.Year;
                screen.WatchListId = "SMP";
                screen.SectorId = "AllSymbols";
                Assert.NotEqual(IntPtr.Zero, screen.Handle);
                screen.LoadReport();
                var grid = All(screen).OfType<EvteRio.Windows.iGridLib.iGrid>().First();
                for (int i = 0; grid.Rows.Count == 0 && i < 1500; i++) { Application.DoEvents(); Thread.Sleep(10); }
                Assert.NotEmpty(grid.Rows);
                Assert.Equal(new[] { "title", "Total_Transactions", "column_alerts" }, new[] { grid.Cols[0].Key, grid.Cols[1].Key, grid.Cols[grid.Cols.Count - 1].Key });
                var operation = cls_StrategyBackTesting_Operation.Instance;
                Assert.Equal(operation.GetStrategyTitle("2"), grid.Cells[grid.Rows["2"].Index, "title"].Value);
                Assert.All(grid.Rows.Cast<EvteRio.Windows.iGridLib.iGRow>(), r => Assert.Equal(ConversionUtils.ToDouble(r.Cells["Win_Transactions"].Value) + ConversionUtils.ToDouble(r.Cells["Loss_Transactions"].Value), ConversionUtils.ToDouble(r.Cells["Total_Transactions"].Value)));
            }
            finally
            {
                GlobalFlags.SetAppType(AppType.Live);
            }
        }

        // The strategy picker's "all" entry (the third, after my indicators and my strategies)
        // lists every strategy (its value matched none of the list's filters, and it stayed empty).
        [Fact]
        public void StrategyPickerListsEveryStrategyUnderItsAllEntry()
        {
            SignIn();
            GlobalFlags.SetAppType(AppType.Quant);
            try
            {
                AppConfiguration.GetInstance.Links.Link_BackTestingLoaderLink = StandIn.Folder + "BackTestingLoader";
                LoginBase login = LoginBase.CreateLoginObject(message => { }, (message, type) => { }, (message, button, link) => { });
                BackTestingLoadEsstionalDataService.Instance.LoadData(((LoaderResponse<JToken>)Call(login, "GetLoaderResponseLoginInfo")).Data);
                Call(login, "HandleQuantStrategies");
                var dialog = new TickerChartLive.Views.Dialogs.BackTesting.SelectBackTestingStrategyDialog();
                dialog.Show();
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                ((FenvoVo.CustomControls.ComboBox.CustomComboBox)dialog.GetType().GetField("cmboStrategiesWatchlist", flags).GetValue(dialog)).SelectedIndex = 2;
                var grid = (EvteRio.Windows.iGridLib.iGrid)dialog.GetType().GetField("IGrid1", flags).GetValue(dialog);
                Assert.NotEmpty(cls_StrategyBackTesting_Operation.Instance.GetAllStrategies());
                Assert.Equal(cls_StrategyBackTesting_Operation.Instance.GetAllStrategies().Count, grid.Rows.Count);
                dialog.Close();
            }
            finally
            {
                GlobalFlags.SetAppType(AppType.Live);
            }
        }

        // Add's company strategy report opens on a company and builds its grids (moving averages,
        // oscillators, indicators' status ...); their values come from the numerical reports'
        // stream, which it joins only where CompanyTechnicalStrategyReport is given (not in Live).
        [Fact]
        public void CompanyStrategyReportBuildsItsGridsAndWaitsForItsFeature()
        {
            SignIn();
            var screen = new TickerChartLive.Views.Screens.CompanyStrategyReport.CompanyStrategyReportsScreen();
            Assert.NotEqual(IntPtr.Zero, screen.Handle);
            screen.Show();
            screen.CompanySymbol = "1010.SMP";
            Application.DoEvents();
            Assert.Equal(new[] { "1010.SMP" }, screen.NumericalReportSymbols());
            Assert.Contains(screen.dic_CellsByStrategyId.Keys, k => k.EndsWith("_valueCell"));
            Assert.True(screen.dic_CellsByStrategyId.Count > 10);
            Assert.False(AuthorizationService.Instance.IsAuthorized(FeatureType.CompanyTechnicalStrategyReport, "SMP"));
            Assert.False((bool)typeof(TickerChartLive.Views.Screens.CompanyStrategyReport.CompanyStrategyReportsScreen).GetField("isSubscribed", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(screen));
            screen.Close();
        }

        // The report's summary grid keys each row by the report type it sums up, the row the
        // double-click takes to that report's section: the Ichimoku row by Ichimoku, the indicators'
        // status row by the status report (the two rows carried each other's keys).
        [Fact]
        public void CompanyStrategyReportsSummaryRowsCarryTheirOwnReportsKeys()
        {
            SignIn();
            var screen = new TickerChartLive.Views.Screens.CompanyStrategyReport.CompanyStrategyReportsScreen();
            screen.Show();
            var summary = (EvteRio.Windows.iGridLib.iGrid)typeof(TickerChartLive.Views.Screens.CompanyStrategyReport.CompanyStrategyReportsScreen).GetField("GridAllReports", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(screen);
            Assert.Equal(new[] { TechnicalReportType.MA, TechnicalReportType.Ichemoko, TechnicalReportType.TechnicalSignals, TechnicalReportType.OverBought_OverSell, TechnicalReportType.IndicatorStatus }.Select(type => type.ToString()).Concat(new[] { "Abrand" }),
                summary.Rows.Cast<EvteRio.Windows.iGridLib.iGRow>().Select(row => row.Key));
            screen.Close();
        }

        // A strategy template kept by the templates' service is written to the workspace's file
        // and read back; an equation with an empty call is refused (no parameters), as the
        // templates dialog checks before it saves.
        [Fact]
        public void StrategyTemplateIsKeptInItsFileAndABadEquationIsRefused()
        {
            SignIn();
            var templates = TickerChartLive.Services.TechnicalStrategyTemplate.TechnicalStrategyTemplateService.Manager;
            var bad = new TickerChartLive.Services.TechnicalStrategyTemplate.cls_TechnicalStrategyTemplateInfo { Name = "Bad" };
            bad.Equation = "RSI() gt 70";
            Assert.Null(bad.Parameters);
            var info = new TickerChartLive.Services.TechnicalStrategyTemplate.cls_TechnicalStrategyTemplateInfo { ID = templates.GetNewID(), Name = "Close over level", Category = "Trend" };
            info.Equation = "[CLOSE] gt 10";
            Assert.NotNull(info.Parameters);
            templates.AddNewTechnicalStrategyTemplate(info, out bool existing);
            templates.ReadTechnicalStrategyTemplatesFromFile();
            Assert.Contains(templates.GetAllTechnicalStrategyTemplate(), t => t.ID == info.ID && t.Name == "Close over level" && t.Category == "Trend");
            templates.DeleteStrategyTemplate(info.ID);
        }

        // A saved template's parameters are written in the form its file is read back with, so
        // reading the file again gives the template its variable and the value kept for it.
        [Fact]
        public void ASavedTemplateKeepsItsParametersInItsFile()
        {
            SignIn();
            var templates = TickerChartLive.Services.TechnicalStrategyTemplate.TechnicalStrategyTemplateService.Manager;
            var info = new TickerChartLive.Services.TechnicalStrategyTemplate.cls_TechnicalStrategyTemplateInfo { ID = templates.GetNewID(), Name = "Close over level", Equation = "[CLOSE] gt 10", Category = "Trend" };
            info.Parameters = new List<TickerChartLive.Services.TechnicalStrategyTemplate.cls_TechnicalStrategyTemplatesVariablesInfo> { new TickerChartLive.Services.TechnicalStrategyTemplate.cls_TechnicalStrategyTemplatesVariablesInfo("Level", "Lowest close", false, "", "10") };
            templates.AddNewTechnicalStrategyTemplate(info, out bool existing);
            string saved = System.IO.File.ReadAllText(templates.PathTechnicalStrategyTemplatesFile);
            templates.DeleteStrategyTemplate(info.ID);
            templates.ReadFromFile(saved);
            var read = templates.GetTechnicalStrategyTemplate(info.ID).Parameters.Single();
            templates.DeleteStrategyTemplate(info.ID);
            Assert.Equal(new[] { "Level", "Lowest close", "10" }, new[] { read.Name, read.Description, read.DefaultValue });
        }

        // A ready template's number variable, bound to MA's period (2 to 300), keeps the value
        // stored for it as its number box takes the period's limits.
        [Fact]
        public void ATemplateVariableKeepsItsValueUnderItsParametersLimits()
        {
            SignIn();
            if (TickerChartLive.Services.TechnicalStrategy_CustomColumn.AvailableTechnicalIndicators.Instance.GetSeriesInfo("MA") == null)
                TickerChartLive.Services.TechnicalStrategy_CustomColumn.AvailableTechnicalIndicators.Instance.Init();
            var variable = new TickerChartLive.Services.TechnicalStrategyTemplate.cls_TechnicalStrategyTemplatesVariablesInfo { Name = "Period", SourceIndicator_ParameterName = "MA_CLOSE_14,MA,TIMEPERIOD", DefaultValue = "14" };
            new TickerChartLive.Views.Controls.TechnicalStrategy.ReadyTechnicalStrategyTemplateVariableControl().ApplyDataToControls(variable);
            Assert.Equal("14", variable.DefaultValue);
        }

        // An uploaded custom indicator whose parameters end in a Series one (which gets no box)
        // opens in its field dialog with its stored candle delay, and its OK reads the other
        // parameters' boxes: the dialog left the parameters' loop before the delay was set, and OK
        // threw at the Series parameter's missing box.
        [Fact]
        public void ACustomIndicatorWithASeriesParameterKeepsItsCandleDelay()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.DarkTheme);
            var info = new TickerChartLive.Services.CustomIndicatorStrategy.CustomIndicatorStrategyInfo { Caption = "Mine", ServerUniqueID = "1", CandleDelay = 3 };
            info.LstParams.Add(new TickerChartLive.Services.TechnicalStrategy_CustomColumn.IndicatorParameter { Name = "Period", MinValue = "1", MaxValue = "100", Value = "14" });
            info.LstParams.Add(new TickerChartLive.Services.TechnicalStrategy_CustomColumn.IndicatorParameter { Name = "Series", Value = "CLOSE" });
            var service = TickerChartLive.Services.CustomIndicatorStrategy.CustomIndicatorAsStrategyService.Instance;
            var cache = service.GetType().GetField("cachedCustomIndicators", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            cache.SetValue(service, new Dictionary<string, TickerChartLive.Services.CustomIndicatorStrategy.CustomIndicatorStrategyInfo> { { "1", info } });
            try
            {
                using (var dialog = new TickerChartLive.Views.Dailogs.TechnicalStrategy.AddEditCustomIndicatorAsAFieldDialog(info, TickerChartLive.Views.Dailogs.TechnicalStrategy.AddEditCustomIndicatorAsAFieldDialog.IndicatorUIComponent.ShowAll))
                {
                    dialog.Show();
                    Assert.Equal(3, ((FenvoVo.CustomControls.ComboBox.CustomComboBox)dialog.Controls["cmboValue"]).SelectedIndex);
                    Assert.Equal(new[] { "14.00000", "CLOSE" }, dialog.SelectedCustomIndicatorStrategyInfo.LstParams.Select(p => p.Value));
                }
            }
            finally
            {
                service.HandleAfterLogin();
            }
        }

        // An alert whose strategy is gone (the alerts center still lists it) opens in its edit
        // dialog with its own values: the dialog's load read the missing strategy's name and threw
        // before it filled them.
        [Fact]
        public void AnAlertOfAMissingStrategyOpensForEditingWithItsValues()
        {
            SignIn();
            var alert = new clsStrategyBackTestingAlertInfo { ID = "1", StrategyId = "missing", Email = "demo@example.com", SelectedSymbols = new string[0], Send_Application = true, AudioFile = 3 };
            using (var dialog = new TickerChartLive.Views.Dialogs.BackTesting.AddEditStrategyBackTestingAlertDialog(alert))
            {
                dialog.frm_Add_Edit_StrategyBackTestingAlert_Load(dialog, EventArgs.Empty);
                Assert.Equal("demo@example.com", All(dialog).OfType<FenvoVo.CustomControls.CustomTextBox>().Single(box => box.Name == "tbx_SendEmail").Text);
            }
        }
    }
}
