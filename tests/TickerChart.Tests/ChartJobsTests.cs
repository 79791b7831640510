using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;
using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartDocking.Docking;
using Xunit;

namespace TickerChart.Tests
{
    // The chart jobs, behind the chart control's check (ChartBehindCheck), on bars that the program's
    // HistoricalDataService fetches from the sign-in stand-in (BarsHandlers.cs).
    public class ChartJobsTests
    {
        static bool started;

        // Signs in as demo and loads the markets, companies and streamers as the login does, then
        // starts the services the main window starts (MDI.StartTicketChartLiveNeededComponents).
        static void SignIn()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            // The login writes the addresses into the data folder (another test may have removed it).
            Directory.CreateDirectory(FilesPaths.UserLocalAppDataPath);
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
            if (started)
                return;
            started = true;
            // The chart settings as MDI's constructor hands them to the charts (the default interval).
            TcAppSharedMethods.InitPropertiesInExternalComponents();
            GlobalFlags.SetAppType(AppType.Live);
            GlobalFlags.LoginType = AppLoginType.Subscribed;
            TickerChartLive.Services.CurrentSubscriptions.CurrentSubscriptionsService.Instance.Init();
            TickerChartInd.Main.LoadFormulas();
            TickerChartLive.Services.ChartIndicators.ChartIndicatorsService.Instance.Init();
            ChartIntervalsService.Instance.Init();
            if (AvailableTechnicalIndicators.Instance.GetSeriesInfo("MA") == null) // another test may have loaded the catalogue, which loads once
                AvailableTechnicalIndicators.Instance.Init();
            AvailableTechnicalFunctions.Instance.Init();
            CustomColumnService.Instance.Init();
            TechnicalStrategyService.Instance.Init();
            ConditionalFormattingService.Instance.Init();
            FreeColumnsService.Instance.Init();
            FinancialColumnService.Instance.Init();
            FinancialIndicatorsService.Instance.Init();
            AlertsService.Instance.Init();
            AnnouncementsService.Instance.Init();
            WatchlistsService.Instance.Init();
            QuotesTopicService.Instance.Start();
        }

        // The stand-in's daily bars of a company: date, open, high, low, close.
        static double[][] FileBars(string ticker)
        {
            return File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SignInServerData", "Bars", ticker + ".txt"))
                .Where(line => !line.StartsWith("#")).Select(line => line.Split(','))
                .Select(p => new[] { DateTime.ParseExact(p[0], "yyyyMMdd", null).ToOADate(), double.Parse(p[1]), double.Parse(p[2]), double.Parse(p[3]), double.Parse(p[4]) }).ToArray();
        }

        static int Requests(string query)
        {
            return StandIn.Lines().Count(line => (query.StartsWith("/") || line.Contains("/HistoricalPrices/SMP?")) && line.Contains(query));
        }

        // The main window's dock panel (MDI.dockPanel, which TcAppSharedMethods.MainForm_DockPanel
        // reads), in a shown window: the tests make no main window of their own.
        internal static DockPanel MainDockPanel()
        {
            var type = typeof(TickerChartLive.Views.Screens.TickerChartMDI.MDI);
            if (TickerChartLive.Views.Screens.TickerChartMDI.MDI.Instance == null)
            {
                var form = new Form { Size = new Size(1000, 700) };
                var panel = new DockPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                object mdi = FormatterServices.GetUninitializedObject(type);
                type.GetField("dockPanel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(mdi, panel);
                type.GetProperty("Instance").SetValue(null, mdi);
            }
            return TcAppSharedMethods.MainForm_DockPanel;
        }

        // A chart opened as the program opens one (Add's Chart, the tools toolbar's chart button):
        // DockableScreensService.OpenDockableWindow with the chart's params (here daily bars, the
        // whole history); it holds its default panes until its bars come.
        static ChartLiveScreen Opened(string symbol)
        {
            SignIn();
            ChartBehindCheck.BuildScreensAroundIt();
            DockPanel panel = MainDockPanel();
            DockableScreensService.Instance.OpenDockableWindow(new ChartScreenParams(symbol) { Interval = EnumIntervals.Daily, Period = new PeriodInfo(EnumPeriods.All) });
            return panel.Contents.OfType<ChartLiveScreen>().Last();
        }

        static ChartLiveScreen Open(string symbol)
        {
            ChartLiveScreen screen = Opened(symbol);
            Pump(() => Closes(screen).Length > 0);
            return screen;
        }

        // The price pane (012's MAIN), added as a user adds an indicator, through the indicator
        // menu's handler (its item's tag names the formula; the handler logs the item's text past
        // its 13th letter): the chart's default panes are named by withheld strings and hold no
        // formula, and no item of the indicators' lists names the price.
        static FormulaArea AddPricePane(ChartLiveScreen screen)
        {
            Click(screen, "MBI_Indicator_Activate", sender: new FenvoVo.Menu.Toolbar.FlatToolbarSubItem { ItemText = "Price (MAIN)", Tag = "MAIN" });
            return screen.TickerChartControl.ChartWinControl1.Chart.Areas.Single(area => area.Formulas.Any(f => f is FML.MAIN));
        }

        // Runs a job that reloads the chart and waits until its bars are pushed again.
        static void Reload(ChartScreen screen, Action job)
        {
            var control = screen.TickerChartControl.ChartWinControl1;
            IDataProvider before = control.DataProvider;
            job();
            Pump(() => control.DataProvider != before && control.DataProvider.Count > 0);
        }

        static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 400 && !done(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(25);
            }
            Assert.True(done());
        }

        // Calls a screen's menu handler as its menu item does (the item's Tag carries the choice).
        static void Click(object screen, string handler, object tag = null, object sender = null)
        {
            Call(screen, handler, sender ?? new ToolStripMenuItem { Tag = tag }, EventArgs.Empty);
        }

        internal static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = null;
            for (Type type = target.GetType(); method == null; type = type.BaseType)
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            return method.Invoke(target, args);
        }

        static double[] Closes(ChartScreen screen)
        {
            return screen.TickerChartControl.ChartWinControl1.DataProvider["CLOSE"].Where(c => !double.IsNaN(c)).ToArray();
        }

        [Fact]
        public void BarsComeFromTheStandInForTheAskedIntervalAndPeriod()
        {
            SignIn();
            double[][] days = FileBars("1010");
            var daily = HistoricalDataService.Instance.GetHistoricalData(null, "1010.SMP", EnumIntervals.Daily, 1, new PeriodInfo(EnumPeriods.All), false);
            Assert.Equal(days.Select(d => d[4]), daily.Closes);
            Assert.Equal(days.Select(d => d[0]), daily.Dates);

            // Weeks end on the last day of theirs; the chart's Week is the first commit's Weekly.
            var weekly = HistoricalDataService.Instance.GetHistoricalData(null, "1010.SMP", EnumIntervals.Week, 1, new PeriodInfo(EnumPeriods.All), false);
            Assert.Equal(days.GroupBy(d => DateTime.FromOADate(d[0]).AddDays(-(int)DateTime.FromOADate(d[0]).DayOfWeek)).Count(), weekly.Closes.Length);
            Assert.Equal(days.Last()[4], weekly.Closes.Last());
            Assert.Equal(days.Max(d => d[2]), weekly.Highs.Max());

            // Five-minute bars of the last session (10:05 to 15:00), from its open to its close.
            var minutes = HistoricalDataService.Instance.GetHistoricalData(null, "1010.SMP", EnumIntervals.Intraday, 5, new PeriodInfo(EnumPeriods.OneDay), false);
            Assert.Equal(60, minutes.Dates.Length);
            Assert.Equal(DateTime.FromOADate(days.Last()[0]).AddHours(15), DateTime.FromOADate(minutes.Dates.Last()));
            Assert.Equal(days.Last()[1], minutes.Opens[0]);
            Assert.Equal(days.Last()[4], minutes.Closes.Last());
            Assert.Equal(1, Requests("interval=5m"));

            Assert.Empty(HistoricalDataService.Instance.GetHistoricalData(null, "9999.SMP", EnumIntervals.Daily, 1, new PeriodInfo(EnumPeriods.All), false).Closes ?? new double[0]);
        }

        [Fact]
        public void HelpsFlatFilesItemDownloadsTheMarketAndTheUpdateStoresItsBarsInTheDataFolder()
        {
            SignIn();
            // The main window's status bar, which the update tells its state.
            if (TcAppSharedMethods.MainForm_StatusBar == null)
                TcAppSharedMethods.MainForm_StatusBar = new TickerChartLive.Views.Controls.StatusBar.MDIStatusBarControl();
            // No flat files yet (as on a first start).
            if (Directory.Exists(FilesPaths.FlatDatabasePath))
                Directory.Delete(FilesPaths.FlatDatabasePath, true);
            // The live login's answer gives each market its package (the login's HandleFlatFilesMaintenance).
            Call(new TickerChartLive.Services.Login.LiveSubscribedLogin(null, null, null), "HandleFlatFilesMaintenance", TickerChartLive.Services.Login.LoginService.Instance.GetLiveLoginInfo());
            // The registered login's answer gives the same packages under its own keys; one of a
            // market ID that no loaded market has is left out.
            var files = (Newtonsoft.Json.Linq.JObject)TickerChartLive.Services.Login.LoginService.Instance.GetLiveLoginInfo().Data[""][""];
            files["-1"] = files.Properties().First().Value.DeepClone();
            var registered = new Newtonsoft.Json.Linq.JObject { ["FlatFilesMaintenanceNoticationInfo"] = new Newtonsoft.Json.Linq.JObject { ["FilesInfo"] = files } };
            Call(new TickerChartLive.Services.Login.LiveRegisterdLogin(null, null, null), "HandleFlatFilesMaintenance", new TickerChartLive.Loaders.Base.LoaderResponse<Newtonsoft.Json.Linq.JToken>(true, false, registered));
            // As after the login: the update makes the flat files' reader (no market in it yet).
            Call(HistoricalDataService.Instance, "UpdateHistoricalDataFromServer", false);
            // Help's item lists the markets; the sample market's link (its text a hidden string) is clicked.
            WhenShown<TickerChartLive.Views.Dialogs.FlatFiles.FlatFilesMaintenanceDialog>(dialog =>
                Call(All(dialog).OfType<TickerChartLive.Views.Controls.FlatFiles.FlatFilesMaintenanceMarketControl>().Single(row => row.MarketInfo.Abrv == "SMP"), "LblActionOnLinkClicked", null, null),
                HistoricalDataService.Instance.FlatFilesMaintenanceProcessRequested);
            Assert.Equal(1, Requests("/FlatFiles/SMP"));
            // The package holds all but the last 20 days; the update that follows fetches them.
            string file = Path.Combine(FilesPaths.FlatDatabasePath, TickerChartLive.Services.Database.FlatFiles.FlatFilesUtils.MD5("eod"), TickerChartLive.Services.Database.FlatFiles.FlatFilesUtils.MD5("SMP"), "2.dat");
            double[][] days = FileBars("1010");
            Pump(() => File.Exists(file) && new FileInfo(file).Length == days.Length * 40);
            Assert.True(Requests("/HistoricalPricesLoader/SMP?") > 0);
            byte[] bars = File.ReadAllBytes(file);
            Assert.Equal(days.Last()[0], BitConverter.ToDouble(bars, bars.Length - 40));
            Assert.Equal((float)days.Last()[4], BitConverter.ToSingle(bars, bars.Length - 20));
            // The market's line is in the database too, where the next start reads it.
            Assert.True(new TickerChartLive.Services.Database.FlatFiles.FlatFilesManager().IsMarketExistInFlatFiles("SMP"));
            // Splits the update stores are in the database at the next start too.
            new TickerChartLive.Services.Database.FlatFiles.FlatFilesManager().InsertSplits(new System.Collections.Generic.List<SplitInfo> { new SplitInfo { CompanyId = 2, SplitDate = days.Last()[0], Ratio = 2 }, new SplitInfo { CompanyId = 3, SplitDate = days.Last()[0], Ratio = 4 } });
            Assert.Equal(4, new TickerChartLive.Services.Database.FlatFiles.FlatFilesManager().GetCompanySplits(3).Values.Single().Ratio);
        }

        [Fact]
        public void AChartShowsASymbolsBarsAndFollowsItsIntervalAndPeriod()
        {
            ChartLiveScreen screen = Open("1020.SMP");
            double[][] days = FileBars("1020");
            Assert.Equal(days.Select(d => d[4]), Closes(screen));
            FormulaArea price = AddPricePane(screen);
            using (Bitmap picture = screen.TickerChartControl.ChartWinControl1.GetBitmap())
            {
                // The last bar's candle is drawn at its x, between its high and low.
                FormulaChart chart = screen.TickerChartControl.ChartWinControl1.Chart;
                int x = (int)chart.IndexToX(days.Length - 1);
                int top = (int)price.AxisY.CalcY(days.Last()[2]), bottom = (int)price.AxisY.CalcY(days.Last()[3]);
                Assert.Contains(Enumerable.Range(top, bottom - top + 1), y => picture.GetPixel(x, y).GetBrightness() < 0.9f);
            }

            Reload(screen, () => Click(screen, "MBI_Interval_Click", new IntervalInfo(EnumIntervals.Weekly, 1)));
            Assert.Equal(EnumIntervals.Weekly, screen.CompanyInterval);
            Assert.True(Requests("symbol=1020.SMP&interval=w") > 0);
            Assert.Equal(days.Last()[4], Closes(screen).Last());
            Assert.True(Closes(screen).Length < days.Length / 4);

            Reload(screen, () => Click(screen, "MBI_Period_Click", new PeriodInfo(EnumPeriods.ThreeMonths)));
            Assert.Equal(EnumPeriods.ThreeMonths, screen.PeriodInfo.Period);
        }

        // The chart's cursor follows its move-chart option, loaded with its settings or switched by
        // its menu item: the arrow while it is off, the move cursor while it is on (the dragging
        // cursor was put on the chart either way).
        [Fact]
        public void TheChartsCursorFollowsItsMoveChartOption()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            var chart = screen.TickerChartControl;
            var properties = (clsChartLiveProperties)screen.GetProperties();
            properties.MoveChart = false;
            screen.SetProperties(properties);
            Assert.Equal(new object[] { false, Cursors.Arrow }, new object[] { chart.AllowChartDrag, chart.ChartWinControl1.Cursor });
            properties.MoveChart = true;
            screen.SetProperties(properties);
            Assert.Equal(new object[] { true, chart.MoveChartCursor }, new object[] { chart.AllowChartDrag, chart.ChartWinControl1.Cursor });
            Click(screen, "MBI_MoveChart_Click");
            Assert.Equal(new object[] { false, Cursors.Arrow }, new object[] { chart.AllowChartDrag, chart.ChartWinControl1.Cursor });
        }

        // The toolbar's Interval menu lists the service's intervals (minutes and hours, days, weeks,
        // months); its items reload the bars with their interval and give the toolbar its caption.
        [Fact]
        public void TheToolbarsIntervalMenuListsTheIntervalsAndItsItemsReloadTheChart()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            var menu = (FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem)typeof(ChartLiveScreen).GetField("Toolbar_Interval", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            var items = menu.MenuItems.OfType<FenvoVo.Menu.Toolbar.FlatToolbarSubItem>().Where(item => item.Tag is IntervalInfo).ToArray();
            Assert.Equal(new[] { 1, 5, 10, 15, 20, 30, 45, 60, 240 }.Select(m => "1/" + m).Concat(new[] { "2/1", "3/1", "4/1" }),
                items.Select(item => (int)((IntervalInfo)item.Tag).Interval + "/" + ((IntervalInfo)item.Tag).IntervalRepeat));

            foreach (var item in new[] { items[1], items[10] })
            {
                Reload(screen, () => item.PerformClick());
                Assert.Equal(((IntervalInfo)item.Tag).Interval, screen.CompanyInterval);
                Assert.NotNull(menu.ItemText); // the interval's caption (a text of the table the first commit lacks)
            }
            Assert.True(Requests("symbol=1010.SMP&interval=5m") > 0);
            Assert.True(Requests("symbol=1010.SMP&interval=w") > 0);
        }

        // The toolbar's Period menu lists the service's periods (P16 left out) and the custom one with
        // their captions; its 1-month and 1-year items reload the bars and give the toolbar their
        // caption: a daily chart keeps at least two years (all the stand-in's days), a 5-minute chart
        // offers periods up to three months (IsValidPeriodForCurrentInterval).
        [Fact]
        public void TheToolbarsPeriodMenuListsThePeriodsAndItsItemsReloadTheChart()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            var menu = (FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem)typeof(ChartLiveScreen).GetField("Toolbar_Period", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            var items = menu.MenuItems.OfType<FenvoVo.Menu.Toolbar.FlatToolbarSubItem>().Where(item => item.Tag is PeriodInfo).ToArray();
            Assert.Equal(Enumerable.Range(1, 15).Concat(new[] { 17, 18 }), items.Select(item => (int)((PeriodInfo)item.Tag).Period));
            Assert.DoesNotContain(items, item => item.ItemText == null); // texts of the table the first commit lacks

            foreach (var item in new[] { items[5], items[10] })
            {
                Reload(screen, () => item.PerformClick());
                Assert.Equal(((PeriodInfo)item.Tag).Period, screen.PeriodInfo.Period);
                Assert.Equal(item.ItemText, menu.ItemText);
                Assert.Equal(FileBars("1010").Length, Closes(screen).Length);
            }

            Reload(screen, () => Click(screen, "MBI_Interval_Click", new IntervalInfo(EnumIntervals.Intraday, 5)));
            Assert.Equal(new[] { true, false }, new[] { items[5], items[10] }.Select(item => item.Enabled));
            Reload(screen, () => items[5].PerformClick());
            Assert.Equal(EnumPeriods.OneMonth, screen.PeriodInfo.Period);
            Assert.Equal(items[5].ItemText, menu.ItemText);
            Assert.True(Requests("symbol=1010.SMP&interval=5m") > 0);
        }

        // From the program's entry, a chart of each symbol draws its axes and its bars' dates: right
        // after it opens, on the empty bars (no dates) its default panes are built on, and with its
        // bars; with the price pane, its candles in the theme's colours.
        [Fact]
        public void AChartOpenedFromTheProgramsEntryDrawsItsAxesDatesAndCandles()
        {
            foreach (string ticker in new[] { "1010", "2020" })
            {
                ChartLiveScreen screen = Opened(ticker + ".SMP");
                FormulaChart chart = screen.TickerChartControl.ChartWinControl1.Chart;
                Assert.Empty(Closes(screen));
                Picture(screen).Dispose();
                Pump(() => Closes(screen).Length > 0);
                Picture(screen).Dispose();
                // The date axis begins at the date of the first bar shown.
                Assert.Equal(FileBars(ticker)[chart.StartBar][0], chart.Areas.Last().AxisX.StartValue);
                FormulaArea price = AddPricePane(screen);
                using (Bitmap picture = Picture(screen))
                {
                    var colours = new System.Collections.Generic.HashSet<int>();
                    for (int x = price.Canvas.Rect.Left; x < price.Canvas.Rect.Right; x++)
                        for (int y = price.Canvas.Rect.Top; y < price.Canvas.Rect.Bottom; y++)
                            colours.Add(picture.GetPixel(x, y).ToArgb());
                    Assert.Contains(ObtaRia.Main.CurrentTheme.Chart_Candle_UpColor.ToArgb(), colours);
                    Assert.Contains(ObtaRia.Main.CurrentTheme.Chart_Candle_DownColor.ToArgb(), colours);
                }
            }
        }

        // The chart toolbar's moving averages: Simple 10 and Exponential 20 of the close, on the price area.
        [Fact]
        public void TheToolbarsSimple10AndExponential20AddTheirMovingAverages()
        {
            ChartLiveScreen screen = Open("2020.SMP");
            double[] closes = FileBars("2020").Select(d => d[4]).ToArray();
            Click(screen, "MBI_Simple10_Activate");
            Click(screen, "MBI_Exponential20_Activate");
            FormulaArea main = screen.TickerChartControl.ChartWinControl1.Chart.MainArea;
            FormulaBase simple = main.Formulas.OfType<FML.MA>().Single(), exponential = main.Formulas.OfType<FML.EMA>().Single();
            Assert.Equal("10", simple.GetParam("Period"));
            Assert.Equal("20", exponential.GetParam("Period"));
            double[] ma = main.Packages[main.Formulas.IndexOf(simple)][0].Data, ema = main.Packages[main.Formulas.IndexOf(exponential)][0].Data;
            Assert.Equal(closes.Skip(closes.Length - 10).Average(), ma[closes.Length - 1], 6);
            Assert.Equal(closes.Skip(1).Aggregate(closes[0], (e, c) => c * 2 / 21 + e * 19 / 21), ema[closes.Length - 1], 6);
        }

        static Bitmap Picture(ChartScreen screen)
        {
            return screen.TickerChartControl.ChartWinControl1.GetBitmap();
        }

        static bool SamePicture(Bitmap a, Bitmap b)
        {
            for (int x = 0; x < a.Width; x += 3)
                for (int y = 0; y < a.Height; y += 3)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        return false;
            return true;
        }

        // The mouse on the chart, as Windows Forms hands it to the control's handlers.
        static void Mouse(Control control, string what, PointF at)
        {
            typeof(Control).GetMethod(what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)at.X, (int)at.Y, 0) });
        }

        [Fact]
        public void EachChartTypeDrawsThePriceItsOwnWay()
        {
            ChartLiveScreen screen = Open("2010.SMP");
            FormulaArea price = AddPricePane(screen);
            var control = screen.TickerChartControl.ChartWinControl1;
            var pictures = new System.Collections.Generic.List<Bitmap> { Picture(screen) };
            var types = new[] { StockRenderType.Line, StockRenderType.OHLC, StockRenderType.HLC, StockRenderType.HollowCandle, StockRenderType.Renko, StockRenderType.Kagi, StockRenderType.PointAndFigure, StockRenderType.LineBreak, StockRenderType.HeikinAshi, StockRenderType.Candle };
            foreach (var type in types)
            {
                Click(screen, "MBI_" + (type == StockRenderType.HollowCandle ? "HollowCandle" : type == StockRenderType.Candle ? "Candle" : type.ToString()) + (type == StockRenderType.Line || type == StockRenderType.OHLC || type == StockRenderType.HLC ? "" : "Stick") + "_Activate");
                // Waits for the new picture (some types rebuild the bars first).
                Bitmap picture = null;
                Pump(() => control.StockRenderType == type && control.DataProvider.Count > 0 && !SamePicture(pictures.Last(), picture = Picture(screen)));
                if (type != StockRenderType.Candle)
                    Assert.DoesNotContain(pictures, before => SamePicture(before, picture));
                pictures.Add(picture);
            }
            // Back to candles, the first picture again (its price pane).
            var pricePane = price.Canvas.Rect;
            Assert.True(SamePicture(pictures[0].Clone(pricePane, pictures[0].PixelFormat), pictures.Last().Clone(pricePane, pictures[0].PixelFormat)));
        }

        // Runs a job that shows a modal window, and acts on that window (of type T) once it shows;
        // should the act fail, the window is closed so the job returns, and the failure is thrown.
        internal static void WhenShown<T>(Action<T> act, Action job) where T : Form
        {
            WhenShown<T>(shown => { act(shown); return true; }, job);
        }

        // The same, with an act that is tried again on the next tick until it says it is done.
        static void WhenShown<T>(Func<T, bool> act, Action job) where T : Form
        {
            bool done = false;
            Exception failure = null;
            int ticks = 0;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                T shown = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                // Another window in its place (a message) is closed after 20 s, so the job returns.
                if (shown == null && ++ticks > 200)
                    foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        modal.Close();
                if (shown == null || done)
                    return;
                try { done = act(shown); }
                catch (Exception ex) { done = true; failure = ex; shown.Close(); }
                if (done)
                    timer.Stop();
            };
            timer.Start();
            job();
            timer.Stop();
            if (failure != null)
                throw new Exception("in " + typeof(T).Name, failure);
            Assert.True(done, typeof(T).Name + " showed");
        }

        static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                    yield return inner;
            }
        }

        [Fact]
        public void AnIndicatorIsAddedEditedInItsPropertiesDialogAndRemoved()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            var indicators = screen.TickerChartControl.TickerChartControl_Indicators;
            FormulaChart chart = screen.TickerChartControl.ChartWinControl1.Chart;
            int areas = chart.Areas.Count;
            FormulaArea area = indicators.AddIndicatorOnNewArea("RSI");
            Assert.Equal(areas + 1, chart.Areas.Count);
            double[] rsi14 = area.Packages[0][0].Data.Where(v => !double.IsNaN(v)).ToArray();
            Assert.InRange(rsi14.Last(), 0, 100);

            // Its properties dialog shows the period in a numeric box; 5 and OK recompute it.
            WhenShown<ChartControl4.IndicatorPropertiesDialog>(dialog =>
            {
                All(dialog).OfType<FenvoVo.CustomControls.CustomNumericUpDown>().Single(box => box.Name == "Period").NumValue = 5;
                All(dialog).OfType<Button>().Single(button => button.Name == "btnOK").PerformClick();
            }, () => Assert.True(indicators.UpdateIndicator(area.AreaID, 0)));
            area = chart.Areas[area.AreaID];
            Assert.Equal("5", area.Formulas[0].GetParam("Period"));
            double[] rsi5 = area.Packages[0][0].Data.Where(v => !double.IsNaN(v)).ToArray();
            Assert.InRange(rsi5.Last(), 0, 100);
            Assert.NotEqual(rsi14.Last(), rsi5.Last());

            chart.SelectedArea = area;
            indicators.RemoveSelectedArea();
            Assert.Equal(areas, chart.Areas.Count);
            Assert.DoesNotContain(chart.Areas, a => a.Formulas.Any(f => f is FML.RSI));
        }

        [Fact]
        public void ATrendLineIsDrawnMovedDeletedAndTheDeleteUndone()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            var control = screen.TickerChartControl;
            var win = control.ChartWinControl1;
            var drawings = control.TickerChartControl_TechnicalDrawings;
            FormulaChart chart = win.Chart;
            FormulaAxisY axis = AddPricePane(screen).AxisY;
            Picture(screen).Dispose();
            double[][] days = FileBars("1010");
            PointF from = new PointF(chart.IndexToX(100), axis.CalcY(days[100][4])), to = new PointF(chart.IndexToX(130), axis.CalcY(days[130][4]));

            // The trend line tool, then a click at each end.
            drawings.AddTechnicalDrawing(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.LineObject), "", null);
            Mouse(win, "OnMouseDown", from);
            Mouse(win, "OnMouseUp", from);
            Mouse(win, "OnMouseMove", to);
            Mouse(win, "OnMouseDown", to);
            Mouse(win, "OnMouseUp", to);
            var line = Assert.Single(drawings.ObjectManager.Objects);
            Assert.Equal(days[100][0], line.ControlPoints[0].X, 3);
            Assert.Equal(days[130][0], line.ControlPoints[1].X, 3);
            // At the clicked price, to a pixel of the price pane (the mouse is at whole pixels).
            Assert.Equal(days[130][4], line.ControlPoints[1].Y, axis.GetValueFromY(0) - axis.GetValueFromY(1));
            PointF middle = new PointF((from.X + to.X) / 2, (from.Y + to.Y) / 2);
            using (Bitmap picture = Picture(screen))
                Assert.Contains(Enumerable.Range(-2, 5), dy => picture.GetPixel((int)middle.X, (int)middle.Y + dy).GetBrightness() < 0.8f);

            // Dragged by its middle 40 pixels up: both ends go up by the same price.
            double before = line.ControlPoints[0].Y, end = line.ControlPoints[1].Y;
            Mouse(win, "OnMouseDown", middle);
            Mouse(win, "OnMouseMove", new PointF(middle.X, middle.Y - 40));
            Mouse(win, "OnMouseUp", new PointF(middle.X, middle.Y - 40));
            double rise = line.ControlPoints[0].Y - before;
            Assert.True(rise > 0);
            Assert.Equal(end + rise, line.ControlPoints[1].Y, 6);

            drawings.ObjectManager.SelectedObject = line;
            drawings.DeleteCurrentTechnicalDrawing();
            Assert.Empty(drawings.ObjectManager.Objects);
            control.Undo();
            Assert.Equal(line.ControlPoints, Assert.Single(drawings.ObjectManager.Objects).ControlPoints);
        }

        [Fact]
        public void ATemplateSavedFromOneChartIsAppliedToAnother()
        {
            ChartLiveScreen first = Open("1010.SMP");
            first.TickerChartControl.TickerChartControl_Indicators.AddIndicatorOnNewArea("RSI");
            Click(first, "MBI_Line_Activate");
            Pump(() => first.TickerChartControl.ChartWinControl1.StockRenderType == StockRenderType.Line);
            string path = Path.Combine(Path.GetTempPath(), "chart-" + Guid.NewGuid().ToString("N") + FilesPaths.CHART_TEMPLATE_EXTENSION);
            first.CurrentChartTemplatePath = path;
            // Templates are a feature of the Quant and Community editions: the test begins in one.
            GlobalFlags.SetAppType(AppType.Quant);
            try { Click(first, "MBI_SaveChartTemplate_Activate"); }
            finally { GlobalFlags.SetAppType(AppType.Live); }
            Assert.True(File.Exists(path));

            ChartLiveScreen second = Open("2020.SMP");
            Assert.DoesNotContain(second.TickerChartControl.ChartWinControl1.Chart.Areas, a => a.Formulas.Any(f => f is FML.RSI));
            // Its recent-templates menu item carries the template's path.
            GlobalFlags.SetAppType(AppType.Quant);
            try { Click(second, "MBI_ChartTemplateLastLoaded_Click", sender: new FenvoVo.Menu.FlatMenu.FlatMenuSubItem { Tag = path }); }
            finally { GlobalFlags.SetAppType(AppType.Live); }
            FormulaChart chart = second.TickerChartControl.ChartWinControl1.Chart;
            Assert.Contains(chart.Areas, a => a.Formulas.Any(f => f is FML.RSI));
            Assert.Equal(path, second.CurrentChartTemplatePath);
            // Still the second company's bars.
            Assert.Equal(FileBars("2020").Select(d => d[4]), Closes(second));
            File.Delete(path);
        }

        [Fact]
        public void ThePropertiesDialogAppliesWhatItsPagesChange()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            Assert.False(screen.ChartControlProperties.ShowCompanySummaryBar);
            WhenShown<TickerChartLive.Views.Dialogs.ChartProperties.ChartPropertiesDialog>(dialog =>
            {
                dialog.CurrentTab = TickerChartLive.Views.Dialogs.ChartProperties.ChartScreenProperties.ChartSettings;
                Call(All(dialog).OfType<CheckBox>().Single(box => box.Name == "_chkShowCompanySummaryBar"), "OnClick", EventArgs.Empty);
                All(dialog).OfType<Button>().Single(button => button.Name == "btnOK").PerformClick();
            }, () => Call(screen, "OpenChartPropertiesDialog", ""));
            Assert.True(screen.ChartControlProperties.ShowCompanySummaryBar);
            Assert.True(screen.CompanySummaryBar.Visible);
        }

        [Fact]
        public void ThePrintPreviewsPageShowsTheChartsCandles()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            AddPricePane(screen);
            WhenShown<PrintPreviewDialog>(preview =>
            {
                // The preview's document printed to pages as the preview does.
                var controller = new System.Drawing.Printing.PreviewPrintController();
                preview.Document.PrintController = controller;
                preview.Document.Print();
                using (var page = new Bitmap(controller.GetPreviewPageInfo()[0].Image))
                {
                    var colours = new System.Collections.Generic.HashSet<int>();
                    for (int x = 0; x < page.Width; x += 2)
                        for (int y = 0; y < page.Height; y += 2)
                            colours.Add(page.GetPixel(x, y).ToArgb());
                    // The rising candles' colour, the theme's.
                    Assert.Contains(ObtaRia.Main.CurrentTheme.Chart_Candle_UpColor.ToArgb(), colours);
                }
                preview.Close();
            }, screen.PrintPreview);
        }

        [Fact]
        public void ASecondSymbolIsComparedOnThePriceAreaScaledToThePrice()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            var indicators = screen.TickerChartControl.TickerChartControl_Indicators;
            FormulaArea main = indicators.AddIndicatorOnMainArea("CompareWithCompany");
            FormulaBase compare = main.Formulas.Last();
            // The symbol as the properties dialog's company box sets it, then the chart rebinds.
            compare.SetParam("Compare_Symbol", "2010.SMP");
            screen.TickerChartControl.ChartWinControl1.BindData();
            Assert.True(Requests("symbol=2010.SMP") > 0);

            // From the first bar on, the second symbol's closes times the first bar's ratio.
            double[] line = main.Packages[main.Formulas.IndexOf(compare)][0].Data;
            double[][] own = FileBars("1010"), other = FileBars("2010");
            double factor = own[0][4] / other[0][4];
            Assert.Equal(other[0][4] * factor, line[0], 6);
            Assert.Equal(other[100][4] * factor, line[100], 6);
        }

        [Fact]
        public void TheDataBoxListsTheBarsNewestFirst()
        {
            ChartLiveScreen screen = Open("2020.SMP");
            double[][] days = FileBars("2020");
            Click(screen, "MBI_DataBox_Click");
            var box = (ChartControl4.DataBoxForm)typeof(ChartLiveScreen).GetField("_DataBoxScreen", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            var grid = (EvteRio.Windows.iGridLib.iGrid)typeof(ChartControl4.DataBoxForm).GetField("iGrid1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            Assert.Equal(days.Length, grid.Rows.Count);
            // Close, high, low, open of the last bar, then of the first.
            Assert.Equal(new[] { days.Last()[4], days.Last()[2], days.Last()[3], days.Last()[1] }, Enumerable.Range(1, 4).Select(c => double.Parse((string)grid.Rows[0].Cells[c].Value)));
            Assert.Equal(days[0][4], double.Parse((string)grid.Rows[days.Length - 1].Cells[1].Value));
            // The date column shows each bar's date.
            Assert.Equal(DateTime.FromOADate(days.Last()[0]), DateTime.Parse((string)grid.Rows[0].Cells[0].Value, System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void ZoomShowsFewerBarsAndScrollMovesThemBack()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            AddPricePane(screen);
            var win = screen.TickerChartControl.ChartWinControl1;
            Func<int> shown = () => win.Chart.DateToIndex(win.Chart.EndTime) - win.Chart.DateToIndex(win.Chart.StartTime);
            Bitmap before = Picture(screen);
            int all = shown();
            screen.TickerChartControl.TickerChartControl_Zoom.Chart_ZoomIn();
            Bitmap zoomed = Picture(screen);
            Assert.InRange(shown(), 1, all - 1);
            Assert.False(SamePicture(before, zoomed));

            int end = win.Chart.DateToIndex(win.Chart.EndTime), bars = shown();
            screen.TickerChartControl.TickerChartControl_Zoom.ScrollChart(clsChartGlobaleProperties.ScrollLeft);
            Pump(() => win.Chart.DateToIndex(win.Chart.EndTime) < end);
            Assert.Equal(bars, shown());
            Assert.False(SamePicture(zoomed, Picture(screen)));
        }

        // A custom period ending 30 days after the last bar gets an empty slot a day of the gap past
        // the default 4, and keeps them when the empty area is widened and narrowed back.
        [Fact]
        public void ACustomPeriodsEmptyAreaReachesItsEndAndStaysWhenTheAreaIsRebuilt()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            DateTime last = DateTime.FromOADate(FileBars("1010").Last()[0]);
            Reload(screen, () => Click(screen, "MBI_Period_Click", new PeriodInfo(EnumPeriods.Custom, last.AddMonths(-3), last.AddDays(30))));
            Func<int> empty = () => screen.TickerChartControl.ChartWinControl1.DataProvider["CLOSE"].Count(double.IsNaN);
            Assert.Equal(4 + 30, empty());
            screen.TickerChartControl.ExpandChart(null, EventArgs.Empty);
            screen.TickerChartControl.ShrinkChart(null, EventArgs.Empty);
            Assert.Equal(4 + 30, empty());
        }

        [Fact]
        public void AnAnnouncementIsPlottedOnItsCandlesDateAndNotBeforeTheFirstCandle()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            screen.ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation = true;
            var annotations = screen.TickerChartControl.Annotations;
            double[] dates = screen.TickerChartControl.ChartWinControl1.Chart.DataProvider["DateTime"];
            DateTime candle = DateTime.FromOADate(dates[5]), last = DateTime.FromOADate(dates[Closes(screen).Length - 1]);
            annotations.AddAnnouncement("on a candle", candle);
            annotations.AddAnnouncement("before the first candle", DateTime.FromOADate(dates[0]).AddDays(-10));
            Assert.Equal(new[] { candle }, annotations.GetNewsDatesInAPlotDate(candle));
            Assert.Empty(annotations.GetNewsDatesInAPlotDate(last));
        }

        [Fact]
        public void PatternRecognitionFindsTheEngulfingBarsAndListsThem()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            double[][] d = FileBars("1010");
            // The chart center's patterns item: the search form over the chart, which runs the recognition when shown.
            var form = new ChartControl4.RecognitionEngine.SearchChartForm();
            form.SetChart(screen.TickerChartControl);
            form.Show();
            // It lists the patterns found (its results).
            var results = (ChartControl4.RecognitionEngine.PatternCollection)typeof(ChartControl4.RecognitionEngine.SearchChartForm).GetField("_results", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            Func<ChartControl4.RecognitionEngine.Pattern> listed = () => Enumerable.Range(0, results.Count).Select(i => results[i]).OfType<ChartControl4.RecognitionEngine.Patterns.EngulfingPattern>().SingleOrDefault();
            Pump(() => listed() != null);
            var engulfing = listed();
            // A white bar whose body covers the black bar before it, or the other way round.
            Func<int, int> colour = i => Math.Sign(d[i][4] - d[i][1]);
            int[] bars = Enumerable.Range(1, d.Length - 1).Where(i => colour(i) == -colour(i - 1) && colour(i) != 0
                && Math.Max(d[i][1], d[i][4]) > Math.Max(d[i - 1][1], d[i - 1][4]) && Math.Min(d[i][1], d[i][4]) < Math.Min(d[i - 1][1], d[i - 1][4])).ToArray();
            Assert.NotEmpty(bars);
            var matches = engulfing.LastExecutionResult.Matches;
            Assert.Equal(bars, matches.Select(m => m.EndCandle));
            Assert.Equal(bars.Select(i => i - 1), matches.Select(m => m.StartCandle));
            Assert.Equal(bars.Select(i => colour(i) > 0 ? ChartControl4.RecognitionEngine.Pattern.PatternMatchType.Bullish : ChartControl4.RecognitionEngine.Pattern.PatternMatchType.Bearish), matches.Select(m => m.MatchType));
            // Each pattern found is listed under its own name, the three-outside bars of 1010 too.
            var tree = (FenvoVo.CustomControls.TreeView.CustomTreeView)typeof(ChartControl4.RecognitionEngine.SearchChartForm).GetField("tree_view", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            var nodes = new System.Collections.Generic.List<FenvoVo.CustomControls.TreeView.CustomTreeNode>();
            foreach (var node in tree.Nodes)
                nodes.Add(node);
            Assert.Equal("ThreeOutside", nodes.Single(node => node.Tag is ChartControl4.RecognitionEngine.Patterns.ThreeOutside).Text);
            form.Close();
        }

        [Fact]
        public void ReplayStartsAtTheBarClickedAndStepsOneBarAtATime()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            FormulaArea price = AddPricePane(screen);
            var win = screen.TickerChartControl.ChartWinControl1;
            double[][] days = FileBars("1010");
            Picture(screen).Dispose();
            Click(screen, "MBI_ReplayBars_Click");
            Assert.True(win.InReplayingMode);
            // A click on the chart's body (below the bar) over bar 100.
            PointF at = new PointF(win.Chart.IndexToX(100), (price.AxisY.CalcY(days[100][3]) + price.Canvas.Rect.Bottom) / 2);
            Mouse(win, "OnMouseMove", at);
            Mouse(win, "OnMouseUp", at);
            int shown = Closes(screen).Length;

            Assert.InRange(shown, 99, 101);
            Assert.Equal(days.Take(shown).Select(d => d[4]), Closes(screen));

            Call(win, "OnKeyUp", new KeyEventArgs(Keys.Right));
            Assert.Equal(days.Take(shown + 1).Select(d => d[4]), Closes(screen));

            // Leaving the replay brings all the bars back.
            Click(screen, "MBI_ReplayBars_Click");
            Assert.False(win.InReplayingMode);
            Pump(() => Closes(screen).Length == days.Length);
        }
    

        [Fact]
        public void TheCrossHairsValuesWindowShowsTheBarUnderTheMouse()
        {
            ChartLiveScreen screen = Open("2010.SMP");
            FormulaArea price = AddPricePane(screen);
            var win = screen.TickerChartControl.ChartWinControl1;
            double[][] days = FileBars("2010");
            Picture(screen).Dispose();
            Click(screen, "MBI_CrossHair_Click");
            Assert.True(win.ShowCrossCursor);
            Click(screen, "MBI_ChartValues_Click");
            var values = (ChartControl4.ChartValuesForm)typeof(ChartLiveScreen).GetField("_ChartValuesScreen", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            Mouse(win, "OnMouseMove", new PointF(win.Chart.IndexToX(100), price.AxisY.CalcY(days[100][4])));
            // Its rows: the bar's time, then its open (the other rows' titles are hidden strings, all
            // blank here, and the window keeps one row per title).
            var shown = (System.Collections.Generic.List<string>)typeof(ChartControl4.ChartValuesForm).GetField("rowValues", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(values);
            Assert.Equal(DateTime.FromOADate(days[100][0]).ToString("dd MMM yy"), shown[0]);
            Assert.Equal(days[100][1], double.Parse(shown[1]));
        }

        [Fact]
        public void APublishedChartHoldsItsIndicatorsAndDrawingsIsListedAndItsFileOpensTheChart()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            Reload(screen, () => Click(screen, "MBI_Interval_Click", new IntervalInfo(EnumIntervals.Weekly, 1)));
            // A period of those that publishing allows (PublishChartService.LstAllowedPeriodsForPublishChart).
            Reload(screen, () => Click(screen, "MBI_Period_Click", new PeriodInfo(EnumPeriods.YTD)));
            var control = screen.TickerChartControl;
            var win = control.ChartWinControl1;
            var drawings = control.TickerChartControl_TechnicalDrawings;
            // The price as the main pane's first formula, which publishing takes for the price and
            // skips (the withheld default main pane holds none, and the indicator menu puts a price
            // on a pane of its own, which publishing warns of); the volume through the indicator menu.
            screen.AddIndicatorOnMainArea("MAIN");
            Click(screen, "MBI_Indicator_Activate", sender: new FenvoVo.Menu.Toolbar.FlatToolbarSubItem { ItemText = "Volume (VOL)", Tag = "VOL" });
            control.TickerChartControl_Indicators.AddIndicatorOnNewArea("RSI");
            control.TickerChartControl_Indicators.AddIndicatorOnMainArea("MA");
            Picture(screen).Dispose();
            FormulaChart chart = win.Chart;
            double[] closes = Closes(screen);
            Func<int, PointF> bar = i => new PointF(chart.IndexToX(closes.Length - i), chart.MainArea.AxisY.CalcY(closes[closes.Length - i]));
            // The drawing toolbar's trend line, rectangle, vertical line, horizontal ray and horizontal
            // line, each drawn by its clicks.
            foreach (var tool in new[] { Tuple.Create(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.LineObject), "", new[] { bar(20), bar(5) }),
                Tuple.Create(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Shapes.RectangleObject), "Style1", new[] { bar(15), bar(10) }),
                Tuple.Create(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.SingleLineObject), "SingleLine", new[] { bar(12) }),
                Tuple.Create(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.SingleLineObject), "DirectionSingleLine", new[] { bar(9) }),
                Tuple.Create(typeof(RalreVel.TickerDrawing.TechnicalDrawing.Lines.SingleLineObject), "SinglePointLine", new[] { bar(8) }) })
            {
                drawings.AddTechnicalDrawing(tool.Item1, tool.Item2, null);
                foreach (PointF at in tool.Item3)
                {
                    Mouse(win, "OnMouseMove", at);
                    Mouse(win, "OnMouseDown", at);
                    Mouse(win, "OnMouseUp", at);
                }
            }
            var line = (RalreVel.TickerDrawing.TechnicalDrawing.Lines.SingleLineObject)drawings.ObjectManager.Objects.Last();
            Assert.Equal(new[] { RalreVel.TickerDrawing.TechnicalDrawing.Lines.SingleLineType.Vertical, RalreVel.TickerDrawing.TechnicalDrawing.Lines.SingleLineType.HorizontalRay, RalreVel.TickerDrawing.TechnicalDrawing.Lines.SingleLineType.Horizontal },
                drawings.ObjectManager.Objects.OfType<RalreVel.TickerDrawing.TechnicalDrawing.Lines.SingleLineObject>().Select(l => l.LineType).ToArray());
            // As the live login gives a user who has a publisher profile.
            TickerChartLive.Services.Community.PublishChart.PublishChartService.PublisherProfileNickName = "demo";
            string title = "A weekly chart of 1010 " + Guid.NewGuid().ToString("N");
            // The chart's publish button: everything on it is supported, so its dialog opens without a
            // warning; an empty title is refused by the dialog's own check; then the idea is published.
            WhenShown<TickerChartLive.Views.Dialogs.Community.PublishChart.PublishChartSuccessMessageDialog>(done => done.Close(),
                () => WhenShown<TickerChartLive.Views.Dialogs.Community.PublishChart.PublishChartDialog>(dialog =>
                {
                    Func<string, object> field = name => dialog.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                    if (!((Control)field("btnPublish")).Enabled) // the categories are still asked
                        return false;
                    WhenShown<FenvoVo.Forms.MessageBox.MessageBoxDialog>(error => error.Close(), () => Call(dialog, "btnPublish_Click", null, EventArgs.Empty));
                    ((FenvoVo.CustomControls.CustomTextBox)field("txt_IdeaTitle")).Text = title;
                    ((FenvoVo.CustomControls.CustomTextBox)field("txt_IdeaDescription")).Text = "Above its moving average, the RSI rising, a box under the trend line.";
                    var categories = field("ctrlIdeaCategories");
                    Call(categories, "SelectCategoryClicked", ((FenvoVo.CustomControls.TreeView.CustomTreeView)categories.GetType().GetField("ctvCategories", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(categories)).Nodes[0].ChildNodes[0], null);
                    Call(dialog, "btnPublish_Click", null, EventArgs.Empty);
                    return true;
                }, () => Click(screen, "MBI_PublishIdea_Click")));
            Assert.Single(StandIn.Lines(), l => l.StartsWith("POST /SignInServer.dll/Ideas?") && l.EndsWith("-> 200"));
            // The chart's state holds its indicators and drawings with their parameters.
            var state = Newtonsoft.Json.Linq.JToken.Parse(File.ReadAllText(FilesPaths.PATH_TMP_PUBLISH_CHART_ChartJsonFilePath));
            Assert.Equal("1010.SMP", (string)state["symbol"]);
            var indicators = state["Indicators"]["Indicators"];
            Assert.Equal(new[] { 0, 54, 1000 }, indicators.Select(i => (int)i["TAIndex"]).OrderBy(i => i));
            Assert.Equal(chart.Areas.SelectMany(a => a.Formulas).OfType<FML.RSI>().Single().PERIOD, (double)indicators.Single(i => (int)i["TAIndex"] == 54)["style"]["Period"]);
            Assert.Equal(chart.MainArea.Formulas.OfType<FML.MA>().Single().PERIOD, (double)indicators.Single(i => (int)i["TAIndex"] == 0)["style"]["TimePeriod"]);
            var drawn = state["Drawings"]["Drawings"];
            Assert.Equal(new[] { "HorizontalLine", "HorizontalRayGroup", "LineGroup", "RectangleGroup", "VerticalLine" }, drawn.Select(d => (string)d["classname"]).OrderBy(c => c));
            Assert.All(drawn, d => Assert.NotEmpty(d["options"]["points"]));
            Assert.Equal(line.GetStr(), (string)drawn.Single(d => (string)d["classname"] == "HorizontalLine")["options"]["ExtParam0"]);
            // The analysis center's list of the market's ideas shows it; it is deleted again.
            var idea = new TickerChartLive.Loaders.Community.Analysis.AnalysisLoader().MarketAnalysis("SMP", "", 1).Data.Single(i => i.Title == title);
            Assert.True(new TickerChartLive.Loaders.Community.PublishChart.PublishChartLoader().DeleteIdea(idea.Name).IsSuccess);
            // Its chart file (.ichr) opens in the chart center with the symbol, interval and indicators.
            var center = TickerChartLive.Views.Screens.ChartCenter.ChartCenterScreen.GetInstance(true);
            center.OpenICHRFile(FilesPaths.PATH_TMP_PUBLISH_CHART_ChartPersistorXMLFilePath);
            ChartScreen opened = center.ActiveChartScreen;
            Assert.NotSame(screen, opened);
            Assert.Equal("1010.SMP", opened.CompanySymbol);
            Assert.Equal(EnumIntervals.Weekly, opened.CompanyInterval);
            Assert.Contains(opened.TickerChartControl.ChartWinControl1.Chart.Areas, a => a.Formulas.Any(f => f is FML.RSI));
        }

        [Fact]
        public void APictureSavedUnderTheNameChosenInTheSaveDialogHoldsTheChartsPixels()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            var control = screen.TickerChartControl;
            // The picture with a title reads the last price under a field name that the first commit
            // withholds (""), so the job begins at the chart's picture that it puts under the title.
            Bitmap chart = control.TickerChartChartControlPrint.GetChartBitmap(false, true);
            string path = Path.Combine(Path.GetTempPath(), "chart-" + Guid.NewGuid().ToString("N") + ".png");
            // The save dialog (Mono's own form): the file name typed, then its Save button.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form files = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (files == null)
                    return;
                timer.Stop();
                All(files).OfType<ComboBox>().First(box => box.Text.Contains("Snapshot")).Text = path;
                ((Button)files.AcceptButton).PerformClick();
            };
            timer.Start();
            // The screenshot's question: save on the device.
            WhenShown<TickerChartLive.Views.Dialogs.ScreenShot.ScreenShotQuestionDialog>(dialog => Call(All(dialog).OfType<TickerChartLive.Views.Controls.ScreenShot.ScreenShotQuestionControl>().Single(), "btn_SaveScreenShotOnDevice_OnClick", null, EventArgs.Empty),
                () => new TickerChartLive.Views.Dialogs.ScreenShot.ScreenShotQuestionDialog(control, chart, screen.CompanySymbol, MarketsInfoService.Instance.GetCompanyName(screen.CompanySymbol)).ShowDialog());
            timer.Stop();
            using (var saved = new Bitmap(path))
            {
                Assert.Equal(chart.Size, saved.Size);
                Assert.True(SamePicture(chart, saved));
            }
            File.Delete(path);
        }

        [Fact]
        public void TheChartCentersPagesEachShowTheirSymbol()
        {
            SignIn();
            ChartBehindCheck.BuildScreensAroundIt();
            var center = TickerChartLive.Views.Screens.ChartCenter.ChartCenterScreen.GetInstance(true);
            ChartScreen first = center.ShowChartInNewTab(new TickerChartLive.Views.Screens.ChartCenter.NewChartCenterTabParams("1010.SMP", EnumIntervals.Daily, 1, new PeriodInfo(EnumPeriods.All)));
            // A watchlist of both picked in the center's watchlist panel: the active chart's row is selected.
            var service = TickerChartLive.Services.Watchlist.WatchlistsService.Instance;
            var list = new UserWatchlistInfo { ID = service.GetNewID(), Name = "Pages", Symbols = new System.Collections.Generic.List<string> { "1010.SMP", "2020.SMP" } };
            service.UpdateWatchlist(list);
            var watchlist = All(center).OfType<TickerChartLive.Views.Controls.ChartCenter.ChartCenterWatchlistControl>().First();
            watchlist.WatchlistID = list.ID;
            Assert.Equal("1010.SMP", watchlist.SelectedSymbol);
            ChartScreen second = center.ShowChartInNewTab(new TickerChartLive.Views.Screens.ChartCenter.NewChartCenterTabParams("2020.SMP", EnumIntervals.Daily, 1, new PeriodInfo(EnumPeriods.All)));
            Assert.Equal("2020.SMP", watchlist.SelectedSymbol);
            // Each page's chart loads its own symbol's bars.
            Pump(() => new[] { first, second }.All(chart => chart.TickerChartControl.ChartWinControl1.DataProvider?.Count > 0)
                && Closes(first).SequenceEqual(FileBars("1010").Select(d => d[4])) && Closes(second).SequenceEqual(FileBars("2020").Select(d => d[4])));
            Assert.Same(second, center.ActiveChartScreen);
            first.Activate();
            Assert.Same(first, center.ActiveChartScreen);
            Assert.Equal("1010.SMP", center.ActiveChartScreen.CompanySymbol);
            service.DeleteWatchlist(list.ID);
        }

        [Fact]
        public void ThePatternsColoursAndVisibilityComeBackFromTheChartCentersSavedSettings()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            var analyzer = ChartControl4.RecognitionEngine.Analyzer.Instance;
            var last = analyzer.Patterns[analyzer.Patterns.Count - 1];
            Color color = last.Color;
            bool visible = last.Visible;
            // The last pattern hidden in another colour, saved as the chart center saves it, set back,
            // then read from what was saved.
            last.Color = Color.FromArgb(10, 20, 30);
            last.Visible = false;
            string xml = analyzer.ToXml();
            last.Color = color;
            last.Visible = true;
            analyzer.FromXml(xml);
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), last.Color.ToArgb());
            Assert.False(last.Visible);
            last.Color = color;
            last.Visible = visible;
        }

        [Fact]
        public void APublishedCandleOrRenkoChartCarriesItsPriceColours()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            var props = screen.ChartControlProperties;
            var service = TickerChartLive.Services.Community.PublishChart.PublishChartService.Instance;
            // The chart's price style item, then the publish button's first step (PrePublish).
            Func<string, Newtonsoft.Json.Linq.JToken> publish = style =>
            {
                Click(screen, style);
                System.Collections.Generic.List<string> tags, indicators, drawings;
                bool custom;
                service.PrePublish(screen, out tags, out indicators, out drawings, out custom);
                return Newtonsoft.Json.Linq.JToken.Parse(File.ReadAllText(FilesPaths.PATH_TMP_PUBLISH_CHART_ChartJsonFilePath))["content"]["panes"][0]["charts"][0];
            };
            var candle = publish("MBI_CandleStick_Activate")["objects"][0]["style"]["Candle"];
            Assert.Equal(service.ConvertToHex(props.Chart_PriceStyle_DownColor), (string)candle["Down"]["iMac"]["BodyRainbowColor"]["up"]);
            // Up wicks coloured apart from the up bodies, as the price style settings allow.
            props.ChartPriceStyleUpWickColor = Color.Orange;
            var renko = publish("MBI_RenkoStick_Activate")["chartProperties"]["renkoColors"]["Default"]["Up"];
            Assert.Equal(service.ConvertToHex(props.Chart_PriceStyle_UpColor), (string)renko["BodyRainbowColor"]["up"]);
            Assert.Equal(service.ConvertToHex(props.ChartPriceStyleUpWickColor), (string)renko["BE"]["WickRainbowColor"]["up"]);
        }

        // The published chart's time scale starts at the first bar the chart shows (its left
        // offset took the visible end, and the start went to the right offset, which the last bar
        // with a close then replaced).
        [Fact]
        public void APublishedChartStartsAtTheFirstBarItShows()
        {
            ChartLiveScreen screen = Open("1010.SMP");
            var chart = screen.TickerChartControl.ChartWinControl1.Chart;
            Picture(screen).Dispose();
            System.Collections.Generic.List<string> tags, indicators, drawings;
            bool custom;
            TickerChartLive.Services.Community.PublishChart.PublishChartService.Instance.PrePublish(screen, out tags, out indicators, out drawings, out custom);
            var timeScale = Newtonsoft.Json.Linq.JToken.Parse(File.ReadAllText(FilesPaths.PATH_TMP_PUBLISH_CHART_ChartJsonFilePath))["content"]["panes"][0]["timeScale"];
            Assert.Equal(ConversionUtils.ToString(chart.StartTime, ConversionUtils.AdvConvertDateFormat), (string)timeScale["leftOffset"]);
        }
    }
}
