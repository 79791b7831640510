using System;
using System.IO;
using Common;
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
    }
}
