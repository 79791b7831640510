using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common;
using EvteRio.Windows.iGridLib;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.FinancialStatements.MarketFinancialData;
using TickerChartLive.Views.Controls.Trading.Common.TradingCompanySummaryControl;
using TickerChartLive.Views.Screens.FollowTickerChartCommunity;
using TickerChartLive.Views.Screens.IndexAnalysis;
using TickerChartLive.Views.Screens.MarketPreOpen;
using TickerChartLive.Views.Screens.MarketReport;
using TickerChartLive.Views.Screens.MyScreen;
using TickerChartLive.Views.Screens.TechnicalStrategyReports;
using TickerChartLive.Views.Screens.MarketTrades;
using TickerChartLive.Views.Screens.Trading.PaperTrading;
using TickerChartLive_Properties;
using Xunit;

namespace TickerChart.Tests
{
    // The screens of the tools toolbar's market group, the Add and View menus and the trading
    // screen that threw as they were built, in the theme the program starts with (LightBlue, whose
    // order details and grid colours the first commit leaves empty).
    public class MenuScreensTests
    {
        // As the market screens' tests sign in (the login's chain), with a main form for the dialogs.
        static void SignIn()
        {
            MarketHistoryTests.SignIn();
            if (TcAppSharedMethods.MainForm == null)
                TcAppSharedMethods.MainForm = new Form();
        }

        static IEnumerable<Control> All(Control control) => MarketHistoryTests.All(control);

        [Fact]
        public void MarketTradesBuildsItsGridWithTheSplitColumn()
        {
            SignIn();
            var screen = new MarketTradesScreen();
            iGrid grid = All(screen).OfType<iGrid>().First(g => g.Cols.KeyExists("Sect"));
            Assert.True(grid.Cols.KeyExists("UpDownSymbol"));
        }

        [Fact]
        public void MarketFinancialIndicatorGivesTheValueColumnItsWidthAndTheCompanyTheRest()
        {
            SignIn();
            var control = new MarketFinancialDataOverviewIndicatorControl("PE", FinancialIndicatorsGroupedCategory.ByPriceToEarnings);
            iGrid grid = All(control).OfType<iGrid>().Single();
            grid.Width = 330;
            Assert.Equal(80, grid.Cols["FinancialReport_Value"].Width);
            Assert.Equal(250, grid.Cols["Navigation_CompanyName"].Width);
        }

        // A box with fewer values than its ten rows' height: a right-click under its rows finds no
        // row, and the menu is cancelled as over a row without a company.
        [Fact]
        public void MarketFinancialIndicatorCancelsItsMenuUnderItsRows()
        {
            SignIn();
            var control = new MarketFinancialDataOverviewIndicatorControl("pe", FinancialIndicatorsGroupedCategory.ByPriceToEarnings);
            var fields = new Dictionary<string, FieldInfo> { ["PE"] = new FieldInfo(FieldType.Double, "PE", "12.5") };
            control.PushRealTime(new QuoteMessage("1010.SMP", fields, null), "1010.SMP", true);
            control.FillGridData();
            var grid = All(control).OfType<FenvoVo.CustomControls.CustomGridControl.CustomGrid>().Single();
            Assert.Equal(1, grid.Rows.Count);
            grid.MouseLocation = new Point(10, grid.Height - 5);
            var opening = new System.ComponentModel.CancelEventArgs();
            ChartJobsTests.Call(control, "ContextMenuSymbol_Opening", grid.ContextMenuStrip, opening);
            Assert.True(opening.Cancel);
        }

        // The company overview's corporate actions box: the row captioned as the date shows the
        // action's date, and the row captioned as the event category its category.
        [Fact]
        public void CompanyOverviewCorporateActionsShowTheDateAndTheCategoryBesideTheirCaptions()
        {
            SignIn();
            var table = (Dictionary<string, string>)typeof(TickerChartLive.Services.TextTranslation.TcTextTranslation).GetField("formsText", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            Func<string, int, string> key = (text, id) => GlobalFlags.ApplicationLanguageString + bv.ajj.tE1kD1vbB(4378) + text + bv.ajj.tE1kD1vbB(4378) + ConversionUtils.ToString(id);
            table[key("بتاريخ", 55)] = "Date";
            table[key("فئة الحدث", 58)] = "Category";
            try
            {
                var control = new TickerChartLive.Views.Controls.FinancialStatements.FinancialData.CompanyOveriewCorporateActionsControl();
                var date = new DateTime(2024, 3, 5);
                control.LoadData(new List<TickerChartLive.Loaders.FinancialStatements.Responses.CompanyCorporateActionInfoResponse>
                {
                    new TickerChartLive.Loaders.FinancialStatements.Responses.CompanyCorporateActionInfoResponse
                    {
                        Date = date, Amount = "1", EnglishCategory = "Cash Dividend", ArabicCategory = "Cash Dividend"
                    }
                });
                var rows = All(control).OfType<iGrid>().Single().Rows.Cast<iGRow>().ToList();
                Assert.Equal(TickerChartLive.Services.FinancialStatements.FinancialDataService.Instance.FormatFinancialFieldDate(date), rows.Single(r => (string)r.Cells["Name"].Value == "Date").Cells["Value"].Value);
                Assert.Equal("Cash Dividend", rows.Single(r => (string)r.Cells["Name"].Value == "Category").Cells["Value"].Value);
            }
            finally
            {
                table.Remove(key("بتاريخ", 55));
                table.Remove(key("فئة الحدث", 58));
            }
        }

        // The company financial data's ratios: the price over the earnings per share is P/E, and the
        // price over the sales per share P/S.
        [Fact]
        public void CompanyRatiosDivideThePriceByTheirOwnPerShareFigure()
        {
            var flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            Type handler = typeof(TickerChartLive.Views.Controls.FinancialStatements.FinancialData.CompanyRatiosContentControl).GetNestedType("RatioContentHandler", flags);
            Func<string, string, object> create = (id, value) => handler.GetMethod("Create", flags).Invoke(null, new object[] { id, value });
            handler.GetMethod("ClearEquations", flags).Invoke(null, null);
            create(TickerChartLive.Services.FinancialStatements.FinancialDataService.EPSID, "5");
            create(TickerChartLive.Services.FinancialStatements.FinancialDataService.SalesPerShareID, "10");
            handler.GetProperty("Price", flags).SetValue(null, 25.0);
            try
            {
                Assert.Equal(ConversionUtils.ToString(5.0, GlobalFlags.DecimalFigureFormat), create(TickerChartLive.Services.FinancialStatements.FinancialDataService.PriceToEarningsID, "").ToString());
                Assert.Equal(ConversionUtils.ToString(2.5, GlobalFlags.DecimalFigureFormat), create(TickerChartLive.Services.FinancialStatements.FinancialDataService.PriceToSalesID, "").ToString());
            }
            finally
            {
                handler.GetProperty("Price", flags).SetValue(null, double.NaN);
                handler.GetMethod("ClearEquations", flags).Invoke(null, null);
            }
        }

        // The market financial report's financial indicators (its category menu's second item) show
        // the overview, which takes the market's companies' quotes; a box's "more" link opens the
        // report on the box's group, its indicators' grid of the companies.
        [Fact]
        public void TheMarketFinancialReportsOverviewTakesTheMarketsCompanies()
        {
            SignIn();
            var panel = ChartJobsTests.MainDockPanel();
            using (var screen = new TickerChartLive.Views.Screens.FinancialStatements.MarketFinancialData.MarketFinancialDataScreen())
            {
                screen.FinancialReportCategory = FinancialReportCategory.FinancialIndicators;
                Assert.Equal(Market.Skip(1), All(screen).OfType<MarketFinancialDataOverviewControl>().Single().QuoteSymbols().OrderBy(s => s));

                var box = All(screen).OfType<MarketFinancialDataOverviewIndicatorControl>().First();
                box.GetType().GetMethod("LnkMore_LinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(box, new object[] { null, null });
                using (var more = panel.Contents.OfType<TickerChartLive.Views.Screens.FinancialStatements.MarketFinancialData.MarketFinancialDataScreen>().Last())
                {
                    iGrid grid = All(more).OfType<MarketFinancialDataAllFinancialIndicatorsControl>().Single(c => c.Visible).GetGrid();
                    Assert.True(grid.Cols.KeyExists("PeriodInterim_Cmn_PEBT_PP"));
                    Assert.Equal(Market.Skip(1), grid.Rows.Cast<iGRow>().Select(r => r.Key).OrderBy(s => s));
                }
            }
        }

        [Fact]
        public void FollowCommunityKeepsItsTransparentBackColour()
        {
            SignIn();
            var screen = FollowTickerChartCommunityScreen.InternalInstance();
            Assert.Equal(Color.Transparent, screen.BackColor);
        }

        // The detailed quote's day range bar: the last trade is its price, the historical close its
        // previous close, the day's low and high its bounds.
        [Fact]
        public void TheDayRangeBarTakesEachQuoteFieldForItsOwnValue()
        {
            SignIn();
            var bar = new TickerChartLive.Views.Controls.RangeBar.RangeBarControl(TickerChartLive.Views.Controls.RangeBar.RangeBarType.DayPriceRange);
            var fields = new Dictionary<string, FieldInfo>();
            foreach (var field in new[] { "Trdprc_1:12", "Hst_Close:10", "Low_1:9", "High_1:13" })
                fields[field.Split(':')[0]] = new FieldInfo(FieldType.Double, field.Split(':')[0], field.Split(':')[1]);
            bar.QuoteMessageRecieved(new QuoteMessage("1010.SMP", fields, null));
            Func<string, object> value = name =>
            {
                object held = bar.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(bar);
                return held.GetType().GetProperty("Value").GetValue(held);
            };
            Assert.Equal(new object[] { 12.0, 10.0, 9.0, 13.0 }, new[] { "mCurrentPrice", "mPrevClosePrice", "mLow52W", "mHigh52W" }.Select(value));
        }

        [Fact]
        public void TheDetailedQuotesDepthGridShowsWhatIsBehindIt()
        {
            SignIn();
            var depth = new TradingCompanySummaryMarketDepthControl();
            var parent = new Panel { BackColor = Color.Red, Size = new Size(300, 200) };
            parent.Controls.Add(depth);
            iGrid grid = All(depth).OfType<iGrid>().First(g => g.BackColor == Color.Transparent);
            grid.Header.Visible = false;
            using (var bitmap = new Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(grid.Width / 2, grid.Height - 5).ToArgb());
            }
        }

        [Fact]
        public void PaperTradingBuyAndSellOpens()
        {
            SignIn();
            using (var screen = new PaperTradingBuyAndSellScreen())
                Assert.NotEmpty(All(screen).OfType<FenvoVo.CustomControls.FlatDatePicker.FlatDatePicker>());
        }

        // The rows of a screen's main grid once it is shown (its values come only from the live
        // stream, whose address is a hidden string).
        static iGRow[] Rows(Form screen, string column)
        {
            screen.Show();
            Func<iGrid> grid = () => All(screen).OfType<iGrid>().Where(g => g.Cols.KeyExists(column)).OrderByDescending(g => g.Rows.Count).First();
            for (int i = 0; grid().Rows.Count == 0 && i < 300; i++) { Application.DoEvents(); Thread.Sleep(10); }
            return grid().Rows.Cast<iGRow>().ToArray();
        }

        static readonly string[] Market = { "SMPI.SMP", "1010.SMP", "1020.SMP", "2010.SMP", "2020.SMP" };

        // The pre-open grid's shown columns, in their order.
        static string[] PreOpenColumns(MarketPreOpenScreen screen)
        {
            iGrid grid = All(screen).OfType<iGrid>().Where(g => g.Cols.KeyExists("CompanySymbol")).OrderByDescending(g => g.Rows.Count).First();
            return Enumerable.Range(0, grid.Cols.Count).Select(i => grid.Cols.FromOrder(i)).Where(c => c.Visible).Select(c => c.Key).ToArray();
        }

        // Drawn with the theme's grid colours, as the program's first start sets them, each symbol and
        // company name stands once in its cell, from the left: the screen's own drawing (for the %
        // change column's bar) drew them a second time, centred over the first.
        [Fact]
        public void PreOpenOpensWithItsColumnsAndARowACompanyOfTheMarket()
        {
            SignIn();
            var properties = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties;
            var colors = properties.GridColors;
            properties.GridColors = new TickerChartLive_Properties.clsApplicationProperties_GridColors();
            properties.GridColors.SetThemeColors();
            try
            {
                using (var screen = new MarketPreOpenScreen())
                {
                    iGRow[] rows = Rows(screen, "CompanySymbol");
                    Assert.Equal(Market, rows.Select(r => r.Key));
                    Assert.Equal(new[] { "CompanySymbol", "Company", "Price", "LastPrice", "TotalBuyTradesValue", "TotalSaleTradesValue", "Change", "ChangePercent" }, PreOpenColumns(screen));
                    var grid = (FenvoVo.CustomControls.CustomGridControl.CustomGrid)rows[0].Cells[0].Grid;
                    using (var picture = new Bitmap(grid.Width, grid.Height))
                    using (var graphics = Graphics.FromImage(picture))
                    {
                        grid.DrawToBitmap(picture, new Rectangle(Point.Empty, grid.Size));
                        foreach (var cell in rows.SelectMany(r => new[] { r.Cells["CompanySymbol"], r.Cells["Company"] }))
                        {
                            Rectangle bounds = cell.Bounds;
                            int[] ink = Enumerable.Range(bounds.X, bounds.Width).Where(x => Enumerable.Range(bounds.Y, bounds.Height).Any(y => picture.GetPixel(x, y).GetBrightness() < 0.4)).ToArray();
                            float width = graphics.MeasureString(cell.Value.ToString(), grid.GetColumnFont(cell.RowIndex, cell.ColIndex, false)).Width;
                            Assert.True(ink.Length > 0 && (width >= bounds.Width || ink.Last() - ink.First() < width), cell.Value + " drawn once");
                        }
                    }
                }
            }
            finally { properties.GridColors = colors; }
        }

        // The Properties dialog (a row's right-click menu, its last item) gives the grid the columns
        // chosen in it. Its summary page's row and row-count items took their values from a hidden
        // text: with columns it threw as it opened, and its OK gave the summary 66544 rows, which
        // the screen built for minutes.
        [Fact]
        public void PreOpenPropertiesOkGivesTheGridTheChosenColumns()
        {
            SignIn();
            TickerChartLive.Services.ConditionalFormatting.ConditionalFormattingService.Instance.Init();
            using (var screen = new MarketPreOpenScreen())
            {
                Rows(screen, "CompanySymbol");
                string[] chosen = null;
                ChartJobsTests.WhenShown<TickerChartLive.Views.Dialogs.PreOpen.MarketPreOpenPropertiesDialog>(dialog =>
                {
                    var columns = All(dialog).OfType<TickerChartLive.Views.Controls.PropertiesControls.EditColumnsControl>().Single();
                    ChartJobsTests.Call(columns, "MoveColumnToSelectedListed", "Close");
                    chosen = columns.GetVisibleColumns();
                    All(dialog).OfType<Button>().Single(b => b.Name == "_btnOK").PerformClick();
                }, () => ChartJobsTests.Call(screen, "ContextMenuSymbol_Properties_Click", null, EventArgs.Empty));
                Assert.Contains("Close", chosen);
                Assert.Equal(chosen, PreOpenColumns(screen));
                Assert.Equal(1, All(screen).OfType<TickerChartLive.Views.Controls.ColumnsSummary.ColumnsSummaryControl>().Single().Properties.RowsCount);
            }
        }

        // Market trades' Properties dialog: OK keeps what its summary page was given (only a switch
        // to another page did).
        [Fact]
        public void MarketTradesPropertiesOkKeepsTheSummaryPagesEdit()
        {
            SignIn();
            TickerChartLive.Services.ConditionalFormatting.ConditionalFormattingService.Instance.Init();
            using (var screen = new MarketTradesScreen())
            {
                screen.Show();
                ChartJobsTests.WhenShown<TickerChartLive.Views.Dialogs.MarketTrades.MarketTradesPropertiesDialog>(dialog =>
                {
                    var summary = All(dialog).OfType<TickerChartLive.Views.Controls.ColumnsSummary.ColumnsSummaryPropertiesControl>().Single();
                    var rowHeight = (FenvoVo.CustomControls.CustomNumericUpDown)summary.GetType().GetField("nudRowHeight", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(summary);
                    rowHeight.NumValue = 40;
                    ChartJobsTests.Call(dialog, "btnOK_Click", null, EventArgs.Empty);
                }, () => ChartJobsTests.Call(screen, "ContextMenuSymbol_Properties_Click", null, EventArgs.Empty));
                Assert.Equal(40, All(screen).OfType<TickerChartLive.Views.Controls.ColumnsSummary.ColumnsSummaryControl>().Single().Properties.RowHeight);
            }
        }

        // Its "to all pages" choice, confirmed, closes the dialog with the chosen columns too (it gave
        // the default properties, without them).
        [Fact]
        public void PreOpenPropertiesToAllPagesKeepsTheChosenColumns()
        {
            SignIn();
            TickerChartLive.Services.ConditionalFormatting.ConditionalFormattingService.Instance.Init();
            using (var dialog = new TickerChartLive.Views.Dialogs.PreOpen.MarketPreOpenPropertiesDialog(new clsMarketPreOpenProperties()))
            {
                var columns = All(dialog).OfType<TickerChartLive.Views.Controls.PropertiesControls.EditColumnsControl>().Single();
                ChartJobsTests.Call(columns, "MoveColumnToSelectedListed", "Close");
                var applyTo = (FenvoVo.CustomControls.ComboBox.CustomComboBox)dialog.GetType().GetField("_cmboApplyPropertiesTo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dialog);
                applyTo.SelectedIndexWithoutEvetns = 1;
                ChartJobsTests.WhenShown<FenvoVo.Forms.MessageBox.MessageBoxDialog>(box => box.DialogResult = DialogResult.Yes,
                    () => ChartJobsTests.Call(dialog, "CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged", null, EventArgs.Empty));
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Contains("Close", dialog.Properties.VisibleColumns);
            }
        }

        // The gainers, losers and unchanged filters show the rows whose % change is above, below or
        // at zero (they read the volume, which is never below zero), and its bars are scaled to the
        // largest % change.
        [Fact]
        public void PreOpenFiltersGainersLosersAndUnchangedByTheChange()
        {
            SignIn();
            using (var screen = new MarketPreOpenScreen())
            {
                iGRow[] rows = Rows(screen, "CompanySymbol");
                string[] changes = { "1.5", "-2", "0", "3", "-0.5" };
                for (int i = 0; i < rows.Length; i++)
                {
                    rows[i].Cells["ChangePercent"].Value = changes[i];
                    rows[i].Cells["Volume"].Value = "1000";
                }
                var filter = typeof(MarketPreOpenScreen).GetProperty("CompaniesFilterType", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                Func<CompaniesFilterType, string[]> shown = type =>
                {
                    filter.SetValue(screen, type);
                    ChartJobsTests.Call(screen, "UpdateVisibleRows");
                    return rows.Where(r => r.Visible).Select(r => r.Key).ToArray();
                };
                Assert.Equal(new[] { Market[0], Market[3] }, shown(CompaniesFilterType.GainerCompanies));
                Assert.Equal(new[] { Market[1], Market[4] }, shown(CompaniesFilterType.LoserCompanies));
                Assert.Equal(new[] { Market[2] }, shown(CompaniesFilterType.UnChangedCompanies));
                ChartJobsTests.Call(screen, "GetMaxValue");
                Assert.Equal(3.0, (double)typeof(MarketPreOpenScreen).GetField("_mMaxValue", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(screen));
            }
        }

        // Pre-open's name column is built with ListingType, an icon this version does not draw: its
        // cells hold none of the icons the cell code builds from the flags (a simple annotation's
        // among them), even for a company that has one.
        [Fact]
        public void PreOpenNamesGetNoIconTheirColumnDoesNotAskFor()
        {
            SignIn();
            var company = MarketsInfoService.Instance.GetCompanyInfo("1010.SMP");
            var note = new Common.Market.AnnotantionInfo(Common.Market.AnnotationType.Simple, new Bitmap(16, 16));
            company.CompanyAnnotations.Add(note);
            try
            {
                using (var screen = new MarketPreOpenScreen())
                {
                    iGRow row = Rows(screen, "Company").First(r => r.Key == "1010.SMP");
                    Assert.Empty(((TickerChartLive.Views.Controls.CustomGridContainer.GridColumnWithIconsCellInfo)row.Cells["Company"].Value).Icons);
                }
            }
            finally { company.CompanyAnnotations.Remove(note); }
        }

        [Fact]
        public void TheNumericalAnalyzerOpensWithARowACompanyOfTheMarket()
        {
            SignIn();
            using (var screen = new TechnicalStrategyReportsScreen())
                Assert.Equal(Market, Rows(screen, "Symbol").Select(r => r.Key).Take(5));
        }

        // A company deleted from the analyzer is added back with its row and its chart button (the
        // deleted row's button stayed behind, and adding the company again threw on its key).
        [Fact]
        public void TheNumericalAnalyzerTakesBackACompanyItDeleted()
        {
            SignIn();
            using (var screen = new TechnicalStrategyReportsScreen())
            {
                iGrid grid = Rows(screen, "Symbol")[0].Cells[0].Grid;
                screen.TechnicalStrategyReports_Grid.DeleteSymbol(new[] { "1010.SMP" });
                screen.TechnicalStrategyReports_Grid.AddCompany("1010.SMP");
                Assert.True(grid.Rows.KeyExists("1010.SMP"));
                Assert.Contains("1010.SMP # " + clsCommon.CONST_MarketWatchCompanyColKey, screen.TechnicalStrategyReports_Grid.GridButtons.Keys);
            }
        }

        // The View menu's Ichimoku item (its handler, through DockableScreensService) opens the
        // analyzer on the Ichimoku report, whose columns its grid then has.
        [Fact]
        public void TheViewMenusIchimokuItemOpensTheAnalyzerWithItsColumns()
        {
            SignIn();
            var panel = ChartJobsTests.MainDockPanel();
            object menu = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(TickerChartLive.Views.Controls.MainMenu.MainMenuLiveItemsControl));
            menu.GetType().BaseType.GetMethod("MBI_TechnicalStrategyReports_Ichemoko_Reprot_Activate", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(menu, new object[] { null, EventArgs.Empty });
            using (var screen = panel.Contents.OfType<TechnicalStrategyReportsScreen>().Last())
                Assert.Contains(All(screen).OfType<iGrid>(), g => g.Cols.KeyExists("Ichimoku_Cloud_Position"));
        }

        // A row a company of the market (not its index), shown from its first quote on.
        [Fact]
        public void IndexAnalysisOfAMarketHasAHiddenRowACompany()
        {
            SignIn();
            using (var screen = new IndexAnalysisScreen())
            {
                screen.SelectWatchlist("SMP");
                iGRow[] rows = Rows(screen, "indexchange");
                Assert.Equal(Market.Skip(1), rows.Select(r => r.Key));
                Assert.All(rows, r => Assert.False(r.Visible));
            }
        }

        // The movers are ranked from the quotes: their grid has no row before the first one.
        [Fact]
        public void MoversOpenWithTheirColumnsAndNoRowBeforeTheQuotes()
        {
            SignIn();
            using (var screen = new MarketReportsScreen())
            {
                Assert.Empty(Rows(screen, "ChangePercent"));
            }
        }

        // The day's movers list a company that rose today: its last trade (10:03:17) falls in the
        // day that the market's summary gives.
        [Fact]
        public void DayMoversListACompanyThatRoseToday()
        {
            SignIn();
            using (var screen = new MarketReportsScreen())
            {
                screen.SelectWatchlist("SMP");
                Rows(screen, "ChangePercent");
                screen.HandleMarketSummaryUpdate(new TickerChartLive.Services.MarketSummary.MarketSummaryStreamerMessageInfo
                {
                    MarketAbrv = "SMP",
                    DateTime = new FieldInfo(FieldType.DateTime, "DateTime", DateTime.Today.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + " 10:05:00")
                });
                var fields = new Dictionary<string, FieldInfo>
                {
                    [BasicFieldDefinition.CHANGE_PERCENT] = new FieldInfo(FieldType.Double, BasicFieldDefinition.CHANGE_PERCENT, "2"),
                    [BasicFieldDefinition.LAST_TRADE_TIME] = new FieldInfo(FieldType.String, BasicFieldDefinition.LAST_TRADE_TIME, DateTime.Today.AddHours(10).AddSeconds(197).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture))
                };
                ChartJobsTests.Call(screen, "HandleQuoteMessage", new QuoteMessage("1010.SMP", fields, null));
                Assert.Equal(new[] { "1010.SMP" }, Rows(screen, "ChangePercent").Select(r => r.Key));
            }
        }

        // Hovering a company's name in a market watch shows its instant detailed quote: the name
        // cell carries the quote's icon, drawn where the mouse finds it, and the quote opens under it.
        [Fact]
        public void AMarketWatchNameCellDrawsItsInstantQuoteIconAndOpensTheQuoteUnderIt()
        {
            SignIn();
            using (var screen = new TickerChartLive.Views.Screens.MarketWatch.MarketWatchScreen())
            {
                screen.MarketWatch_Watchlist.SetWatchList(WatchlistsService.Instance.GetDefaultWatchlistID());
                iGRow row = Rows(screen, "name").First(r => r.Key == "1010.SMP");
                var cell = (TickerChartLive.Views.Controls.CustomGridContainer.GridColumnWithIconsCellInfo)row.Cells["name"].Value;
                var quote = cell.Icons.OfType<TickerChartLive.Services.Grid.MarketWatchInstantDetailedQuoteIconInfo>().Single();
                using (var bitmap = new Bitmap(screen.CustomIGrid1.Width, screen.CustomIGrid1.Height))
                    screen.CustomIGrid1.DrawToBitmap(bitmap, screen.CustomIGrid1.ClientRectangle);
                Assert.True(row.Cells["name"].Bounds.Contains(quote.Bounds) && !quote.Bounds.IsEmpty);

                // The mouse on the icon, through the grid's own mouse handling.
                Point at = new Point(quote.Bounds.X + quote.Bounds.Width / 2, quote.Bounds.Y + quote.Bounds.Height / 2);
                // The pointer itself too (the tip's mouse tracker closes it once the pointer is off its
                // cell), on a screen at the display's corner, as windows made before it move the next on.
                screen.Location = Point.Empty;
                Cursor.Position = screen.CustomIGrid1.PointToScreen(at);
                typeof(Control).GetMethod("OnMouseMove", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(screen.CustomIGrid1, new object[] { new MouseEventArgs(MouseButtons.None, 0, at.X, at.Y, 0) });
                var tip = TickerChartLive.Views.ToolTips.MarketWatch.MarketWatchInstantDetailedQuoteToolTip.Instance(screen);
                for (int i = 0; !tip.Visible && i < 300; i++) { Application.DoEvents(); Thread.Sleep(10); }
                Rectangle icon = screen.CustomIGrid1.RectangleToScreen(quote.Bounds);
                // Under the icon's left edge, kept inside the screen's working area.
                Rectangle area = Screen.FromControl(screen.CustomIGrid1).WorkingArea;
                Assert.Equal(new Point(Math.Max(area.Left, Math.Min(icon.Left, area.Right - tip.Width)), icon.Bottom), tip.Location);
                tip.Close();
            }
        }

        // The quotes-only tip that a technical strategy cell shows closes once the mouse moves on to
        // an ordinary column (its flag was cleared before it was read, and its hide named no tip).
        [Fact]
        public void AMarketWatchQuotesOnlyTipClosesWhenTheMouseMovesToAnOrdinaryColumn()
        {
            SignIn();
            using (var screen = new TickerChartLive.Views.Screens.MarketWatch.MarketWatchScreen())
            {
                screen.MarketWatch_Watchlist.SetWatchList(WatchlistsService.Instance.GetDefaultWatchlistID());
                var cell = Rows(screen, "symbol").First(r => r.Key == "1010.SMP").Cells["symbol"];
                var tip = TickerChartLive.Views.ToolTips.MarketWatch.CompanySupportQuotesOnlyToolTip.Instance;
                FenvoVo.ToolTips.ToolTipService.Instance.Show(tip, screen.CustomIGrid1, screen.CustomIGrid1.RectangleToScreen(cell.Bounds));
                for (int i = 0; !tip.Visible && i < 300; i++) { Application.DoEvents(); Thread.Sleep(10); }
                Assert.True(tip.Visible);
                // As the technical strategy cell of a quotes-only company leaves the grid's state.
                var grid = screen.MarketWatch_Grid;
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                grid.GetType().GetField("_MarketWatch_Grid_CM_IsQuotesOnly_Column_IsActive", flags).SetValue(grid, true);
                grid.GetType().GetField("_CM_CurrentSrceen", flags).SetValue(grid, 7);
                Point at = new Point(cell.Bounds.X + 2, cell.Bounds.Y + 2);
                ChartJobsTests.Call(grid, "IGrid1_CellMouseMove", screen.CustomIGrid1, new iGCellMouseMoveEventArgs(cell.RowIndex, cell.ColIndex, cell.Bounds, at, MouseButtons.None));
                Assert.True(tip.IsDisposed || !tip.Visible);
            }
        }

        // A double-click on a market watch cell opens the screen that its column names: the symbol
        // column's (the first commit's DetailedQuote) opens the company's detailed quote.
        [Fact]
        public void DoubleClickingAMarketWatchSymbolOpensItsDetailedQuote()
        {
            SignIn();
            var panel = ChartJobsTests.MainDockPanel();
            TickerChartLive.Services.Notes.NotesService.Manager.Init(); // as the main window starts it
            using (var screen = new TickerChartLive.Views.Screens.MarketWatch.MarketWatchScreen())
            {
                screen.MarketWatch_Watchlist.SetWatchList(WatchlistsService.Instance.GetDefaultWatchlistID());
                Rectangle cell = Rows(screen, "symbol").First(r => r.Key == "1010.SMP").Cells["symbol"].Bounds;
                typeof(Control).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(screen.CustomIGrid1, new object[] { new MouseEventArgs(MouseButtons.Left, 2, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
                Assert.Contains(panel.Contents.OfType<TickerChartLive.Views.Screens.DetailedQuote.DetailedQuoteScreen>(), quote => quote.Text.Contains("Sample Bank"));
                // Its grid's right-hand captions (column cp2) stay when the company's values are reset.
                var opened = panel.Contents.OfType<TickerChartLive.Views.Screens.DetailedQuote.DetailedQuoteScreen>().Last(quote => quote.Text.Contains("Sample Bank"));
                iGrid fields = All(opened).OfType<TickerChartLive.Views.Controls.DetailedQuote.DetailedQuoteGridControl>().Single().Grid;
                Assert.Contains(fields.Rows.Cast<iGRow>(), row => !string.IsNullOrEmpty(row.Cells["cp2"].Value as string));
            }
        }

        [Fact]
        public void MyScreenOpensOnItsCompany()
        {
            SignIn();
            using (var screen = new MyScreenScreen())
            {
                screen.Show();
                screen.CompanySymbol = "2020.SMP";
                Assert.Contains("Sample Cement Co", screen.Text);
            }
        }

        // My Screen builds the panes of its default design (Layout3, three windows): the company's
        // trades and its depth by price and by order.
        [Fact]
        public void MyScreenOpensWithThePanesOfItsDefaultDesign()
        {
            SignIn();
            using (var screen = new MyScreenScreen())
            {
                screen.Show();
                Assert.Equal(new[] { "CompanyTradesScreen", "MarketDepthByOrderScreen", "MarketDepthByPriceScreen" },
                    All(screen).OfType<TickerChartLive.Views.Screens.TickerChartDockContent.TCDockContent>().Select(pane => pane.GetType().Name).OrderBy(name => name));
            }
        }

        // A clone of a linked company analysis or company announcements screen starts unlinked,
        // the screen it was cloned from keeping its colour (the copied properties gave the clone
        // the source's link colour back).
        [Fact]
        public void ClonesOfLinkedCompanyScreensStartUnlinked()
        {
            SignIn();
            var panel = ChartJobsTests.MainDockPanel();
            var analysis = new TickerChartLive.Views.Screens.CompanyAnalysis.CompanyAnalysisScreen { AutoLink = TickerChartDocking.Docking.AutoLinkColor.Green };
            analysis.CloneScreen();
            var analysisClone = panel.Contents.OfType<TickerChartLive.Views.Screens.CompanyAnalysis.CompanyAnalysisScreen>().Last();
            var announcements = new TickerChartLive.Views.Screens.CompanyAnnouncements.CompanyAnnouncementsScreen { AutoLink = TickerChartDocking.Docking.AutoLinkColor.Red };
            announcements.CloneScreen();
            var announcementsClone = panel.Contents.OfType<TickerChartLive.Views.Screens.CompanyAnnouncements.CompanyAnnouncementsScreen>().Last();
            Assert.Equal(new[] { TickerChartDocking.Docking.AutoLinkColor.Green, TickerChartDocking.Docking.AutoLinkColor.NoLink, TickerChartDocking.Docking.AutoLinkColor.Red, TickerChartDocking.Docking.AutoLinkColor.NoLink },
                new[] { analysis.AutoLink, analysisClone.AutoLink, announcements.AutoLink, announcementsClone.AutoLink });
            Assert.NotSame(analysis, analysisClone);
            Assert.NotSame(announcements, announcementsClone);
            foreach (var screen in new Form[] { analysis, analysisClone, announcements, announcementsClone })
                screen.Dispose();
        }

        // A reset while the analysis center's market is gone from its markets menu moves it to the
        // menu's first market, and the analyses reload for that one (the first market went only
        // into the saved settings, and the reload kept the market that is gone).
        [Fact]
        public void AnAnalysisCenterResetLeavesAMarketThatIsGone()
        {
            SignIn();
            using (var screen = new TickerChartLive.Views.Screens.AnalysisCenter.AnalysisCenterScreen())
            {
                var markets = (TickerChartLive.Views.Controls.Watchlist.MarketsFlatAutoHideToolbarItemControl)typeof(TickerChartLive.Views.Screens.AnalysisCenter.AnalysisCenterScreen)
                    .GetField("_marketsToolbarItem", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(screen);
                screen.WatchListID = "GONE";
                screen.Reset();
                Assert.Equal(ConversionUtils.ToString(markets.MenuItems[0].Tag), screen.WatchListID);
                Assert.True(markets.IsSelectedMarketAlreadyExist(screen.WatchListID));
            }
        }

        // A closed analysis center's markets menu, and a closed market trades screen's watchlists
        // menu, leave the watchlists service, which kept them (and rebuilt the disposed menus at each
        // change of the lists).
        [Fact]
        public void AClosedAnalysisCentersMarketsMenuLeavesTheWatchlistsService()
        {
            SignIn();
            var subscribers = (System.Collections.IList)typeof(WatchlistsService).GetField("watchlistToolBarControlsubscribers", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(WatchlistsService.Instance);
            int before = subscribers.Count;
            var screen = new TickerChartLive.Views.Screens.AnalysisCenter.AnalysisCenterScreen();
            Assert.Equal(before + 1, subscribers.Count);
            screen.Dispose();
            Assert.Equal(before, subscribers.Count);
            var trades = new MarketTradesScreen();
            Assert.Equal(before + 1, subscribers.Count);
            trades.Dispose();
            Assert.Equal(before, subscribers.Count);
        }
    }
}
