using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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

        [Fact]
        public void FollowCommunityKeepsItsTransparentBackColour()
        {
            SignIn();
            var screen = FollowTickerChartCommunityScreen.InternalInstance();
            Assert.Equal(Color.Transparent, screen.BackColor);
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
        public void PaperTradingBuyAndSellOpensWithTheEmptyOrderDetailsColour()
        {
            SignIn();
            Assert.True(ObtaRia.Main.CurrentTheme.OrderDetailsControls_BackColor.IsEmpty);
            using (var screen = new PaperTradingBuyAndSellScreen())
                Assert.NotEmpty(All(screen).OfType<FenvoVo.CustomControls.FlatDatePicker.FlatDatePicker>());
        }
    }
}
