using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;
using Common;
using Common.AsyncWorker;
using Common.MarketDepth;
using Xunit;

namespace TickerChart.Tests
{
    // The application's core helpers: the async worker, the actions file, the market depth book.
    public class AppCoreTests
    {
        // A request added under the key of one still waiting replaces it; due requests run in the
        // order of their RequestAge, and Completed follows the method.
        [Fact]
        public void AsyncWorkerRunsTheNewestRequestOfAKeyInRequestAgeOrder()
        {
            var ran = new List<string>();
            var done = new ManualResetEventSlim();
            string prefix = Guid.NewGuid().ToString();

            clsRequestInfo Request(string name, double delayMilliseconds)
            {
                var request = new clsRequestInfo(prefix + name, delayMilliseconds);
                request.MethodName = parameters => { lock (ran) ran.Add((string)parameters[0]); };
                request.Parameters = new object[] { name };
                return request;
            }

            var late = Request("late", 600);
            late.Completed += () => done.Set();
            AsyncWorker.GetInstance.AddRequest(prefix + "late", late);
            AsyncWorker.GetInstance.AddRequest(prefix + "key", Request("replaced", 300));
            AsyncWorker.GetInstance.AddRequest(prefix + "key", Request("newest", 400));
            AsyncWorker.GetInstance.AddRequest(prefix + "early", Request("early", 200));

            Assert.True(done.Wait(5000));
            Assert.Equal(new[] { "early", "newest", "late" }, ran.ToArray());
        }

        // The actions file must be "ACTIONS", a line break, its lines and "END"; each line's
        // arguments are a one-letter name and a value.
        [Fact]
        public void ActionsFileIsValidatedAndSplitIntoCommands()
        {
            string actions = "ACTIONS\r\nCDELETE_FILE|DDATA\\file1.txt|HA5D7\r\nCCOPY_FILE|DWINPATH\r\nEND";

            OrderedDictionary commands = AppUtils.ConvertActionsFileToCommands(AppUtils.ValidateActionsFile(actions));

            Assert.Equal(2, commands.Count);
            var delete = (Hashtable)commands[0];
            Assert.Equal("DELETE_FILE", delete["C"]);
            Assert.Equal("DATA\\file1.txt", delete["D"]);
            Assert.Equal("A5D7", delete["H"]);
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Windows), ((Hashtable)commands[1])["D"]);
            Assert.Throws<Exception>(() => AppUtils.ValidateActionsFile("!UpgradeNow"));
        }

        // The book's totals leave out unknown values (int.MaxValue) and keep the sides apart.
        [Fact]
        public void MarketDepthSummaryLeavesOutUnknownValues()
        {
            var book = new MarketDepthInfo();
            var bid = new BidAskFieldsInfo("1", MarketDepthLevelType.Bid);
            bid.Volume.SetValue(300);
            bid.Number.SetValue(2);
            var ask = new BidAskFieldsInfo("1", MarketDepthLevelType.Ask);
            ask.Volume.SetValue(int.MaxValue);
            ask.Number.SetValue(1);
            var ask2 = new BidAskFieldsInfo("2", MarketDepthLevelType.Ask);
            ask2.Volume.SetValue(500);
            book.AddFields("1", MarketDepthLevelType.Bid, bid);
            book.AddFields("1", MarketDepthLevelType.Ask, ask);
            book.AddFields("2", MarketDepthLevelType.Ask, ask2);

            book.CalculateSummary();

            Assert.Same(ask, book.GetLevelFields("1", MarketDepthLevelType.Ask));
            Assert.Equal(300, book.Summary.TotalBidVolume.Value);
            Assert.Equal(500, book.Summary.TotalAskVolume.Value);
            Assert.Equal(800, book.Summary.TotalVolume.Value);
            Assert.Equal(500, book.Summary.MaxVolume.Value);
            Assert.Equal(1, book.Summary.TotalAskNumber.Value);
        }
    }
}
