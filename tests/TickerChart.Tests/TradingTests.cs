using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Common;
using TickerChartLive.Views.ToolTips.Trading.Common;
using TickerChartLive.Services.Trading.LorriLix;
using Xunit;

namespace TickerChart.Tests
{
    // The trading brokers' own logs.
    public class TradingTests
    {
        // The broker's log file gets each entry with its time; an error entry is marked as one, an
        // information entry is not.
        [Fact]
        public void LorriLixLogMarksErrorsButNotInformation()
        {
            // The logger keeps the log's path of its first use: the data folder's file, emptied first.
            Directory.CreateDirectory(FilesPaths.UserLocalAppDataPath);
            File.Delete(FilesPaths.LorriLix_PATH_LOG_FILE);

            LorriLixServerLogger.Instance.LogInfoLocally("login sent");
            LorriLixServerLogger.Instance.LogErrorMessage("order refused");

            string log = File.ReadAllText(FilesPaths.LorriLix_PATH_LOG_FILE);
            int info = log.IndexOf("login sent", StringComparison.Ordinal);
            int error = log.IndexOf("ERROR:\torder refused", StringComparison.Ordinal);
            Assert.True(info > 0 && error > info);
            Assert.DoesNotContain("ERROR:\tlogin sent", log);
            Assert.StartsWith("[Live_API_LorriLix]", log);
        }

        // A symbol with no quote snapshot yet (as a TradeStation order's, bounded by its own max
        // and min) still gets its stepped prices, with no reference price appended.
        [Fact]
        public void PricesAreListedForASymbolWithoutASnapshot()
        {
            TickerChartLive.Services.Quotes.QuotesTopicService.Instance.Start();
            var prices = TickerChartLive.Services.Trading.PriceSelectorService.GetAvailablePrices("NOQUOTE.SMP", 10.05, 10);
            Assert.NotEmpty(prices);
            Assert.All(prices, p => Assert.False(string.IsNullOrEmpty(p.ItemValue)));
        }

        // The buy quantity pad's "1" and "-1" buttons move the quantity by one, as they read.
        [Fact]
        public void BuyQuantityPadsOneButtonsAddAndTakeOne()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            using (var pad = new BuyQuantityToolTipEnterQuantityControl { Quantity = 10 })
            {
                MethodInfo click = pad.GetType().GetMethod("btnSuggestedButton_Click", flags);
                click.Invoke(pad, new object[] { pad.GetType().GetField("btnSuggested1", flags).GetValue(pad), EventArgs.Empty });
                Assert.Equal(11, pad.Quantity);
                click.Invoke(pad, new object[] { pad.GetType().GetField("btnSuggested_1", flags).GetValue(pad), EventArgs.Empty });
                Assert.Equal(10, pad.Quantity);
            }
        }

        // The quantity calculator opened again on the whole buying power (as a smart order dialog
        // opens it on a new portfolio's): Calculate asks with the new buying power, not with zero.
        [Fact]
        public void CalculateOnTheWholeBuyingPowerAsksWithTheNewMaximum()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            using (var calculator = new BuyQuantityToolTipCalculateQuantityControl())
            {
                decimal asked = -1;
                calculator.CalculateQuantity += (amount, callBack) => asked = amount;
                calculator.MaxValue = 50000;
                calculator.UseMaximumBuyPowerOnly = true;
                calculator.MaxValue = 80000;
                calculator.UseMaximumBuyPowerOnly = true;
                calculator.GetType().GetMethod("BtnCalculate_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(calculator, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                Assert.Equal(80000m, asked);
            }
        }
    }
}
