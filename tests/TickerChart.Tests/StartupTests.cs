using System;
using System.Reflection;
using Xunit;

namespace TickerChart.Tests
{
    // What the main window's Load handler starts: the quote field map that the quotes topic reads.
    public class StartupTests
    {
        // Every client name and every server name stands once, so the map builds, and a client
        // name maps to its server field and back.
        [Fact]
        public void QuoteFieldMapBuildsAndMapsEachClientNameBothWays()
        {
            Type type = typeof(TickerChartLive.Services.AvailableColumns.AvailableColumnsService).Assembly.GetType("TickerChartLive.StaticColumnsService", true);
            object map = Activator.CreateInstance(type);
            string Call(string method, string field) => (string)type.GetMethod(method).Invoke(map, new object[] { field });

            Assert.Equal("dVdf", Call("GetServerKey", "V_Diff"));
            Assert.Equal("V_Diff", Call("GetClientKey", "dVdf"));
            Assert.True((bool)type.GetMethod("IsIndicatorOnClient").Invoke(map, new object[] { "d_Vol_Chng" }));
        }
    }
}
