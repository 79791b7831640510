using System;
using System.Drawing;
using System.IO;
using Common;
using TickerChartLive.Services.Page;
using TickerChartLive_Properties;
using Xunit;

namespace TickerChart.Tests
{
    // The settings job: properties written through clsPropertiesReadWrite and read back.
    public class SettingsTests
    {
        // The draft page path of the page manager names a file in the workspace's CHARTCENTER
        // folder, so the page saved there is the page the next start reads.
        [Fact]
        public void DraftPageIsWrittenAndReadBackAtTheDraftPagePath()
        {
            string workSpaceName = WorkSpaceUtils.CurrentWorkingSpaceName;
            WorkSpaceUtils.CurrentWorkingSpaceName = "settings-test-" + Guid.NewGuid().ToString("N");
            try
            {
                new clsPage(null);
                clsProperties page = new clsPageProperties { PageLayout = "<DockPanel FormatVersion=\"1\" />" };
                clsPropertiesReadWrite.WriteProperties(ref page, clsPage.DEFAULT_PAGE_PATH);

                clsProperties read;
                Assert.True(clsPropertiesReadWrite.ReadProperties(typeof(clsPageProperties), clsPage.DEFAULT_PAGE_PATH, out read));
                Assert.Equal("<DockPanel FormatVersion=\"1\" />", ((clsPageProperties)read).PageLayout);
            }
            finally
            {
                string folder = WorkSpaceUtils.GetCurrentWorkSpaceFolderPath();
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
                WorkSpaceUtils.CurrentWorkingSpaceName = workSpaceName;
            }
        }

        // The grids' text colour that the first run takes from the Blue theme is written with the
        // settings and read back at the next start as a colour the texts paint in, not transparent.
        [Fact]
        public void GridTextColourOfTheThemeIsReadBackAtTheNextStart()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            var applicationProperties = new clsApplicationProperties();
            applicationProperties.SetThemeColors();
            clsProperties properties = applicationProperties;
            string path = Path.Combine(Path.GetTempPath(), "settings-test-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                clsPropertiesReadWrite.WriteProperties(ref properties, path);
                clsProperties read;
                Assert.True(clsPropertiesReadWrite.ReadProperties(typeof(clsApplicationProperties), path, out read));
                Assert.Equal(255, ((clsApplicationProperties)read).GridColors.DefaultColumnFontColor.A);
            }
            finally
            {
                File.Delete(path);
            }
        }

        // A market watch saved with the legacy High and Low columns (its default list keeps them) is
        // read back with the 52 week high in High's place and the 52 week low in Low's (they came
        // back crossed, the year's low under High and its high under Low).
        [Fact]
        public void MarketWatchLegacyHighAndLowColumnsAreReadBackAsTheYearHighAndLow()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            clsProperties properties = new clsMarketWatchProperties();
            int high = Array.IndexOf(((clsMarketWatchProperties)properties).VisibleColumns, "High");
            int low = Array.IndexOf(((clsMarketWatchProperties)properties).VisibleColumns, "Low");
            string path = Path.Combine(Path.GetTempPath(), "settings-test-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                clsPropertiesReadWrite.WriteProperties(ref properties, path);
                clsProperties read;
                Assert.True(clsPropertiesReadWrite.ReadProperties(typeof(clsMarketWatchProperties), path, out read));
                Assert.Equal("YearHigh", ((clsMarketWatchProperties)read).VisibleColumns[high]);
                Assert.Equal("YearLow", ((clsMarketWatchProperties)read).VisibleColumns[low]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        // A chart's creation time is read back as it was written: an afternoon hour stays in the
        // afternoon (it came back twelve hours early), and the month written under one culture
        // reads under another; a date written in the earlier form still reads.
        [Fact]
        public void ChartCreationTimeIsReadBackAsWritten()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            var written = new clsChartPersistor { CreatedDate = new DateTime(2026, 3, 5, 15, 30, 45, 250) };
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            string text;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
                text = written.CreatedDateString;
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(written.CreatedDate, new clsChartPersistor { CreatedDateString = text }.CreatedDate);
            Assert.Equal(new DateTime(2026, 3, 5, 3, 30, 45, 250), new clsChartPersistor { CreatedDateString = "05 Mar 2026 03:30:45.250" }.CreatedDate);
        }

        // A column's colours chosen in a screen are written with its settings and read back at the
        // next start (each entry is the column key, '|', and the four colours joined by '~').
        [Fact]
        public void ColumnColoursAreReadBackAtTheNextStart()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.LightBlueTheme);
            var orders = new clsPaperTradingMyOrdersProperties();
            orders.ColumnsSettings.UpdateDefaults("Last", Color.Red, Color.White, Color.Blue, Color.Black);
            clsProperties properties = orders;
            string path = Path.Combine(Path.GetTempPath(), "settings-test-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                clsPropertiesReadWrite.WriteProperties(ref properties, path);
                clsProperties read;
                Assert.True(clsPropertiesReadWrite.ReadProperties(typeof(clsPaperTradingMyOrdersProperties), path, out read));
                clsMarketWatchColumnColor colours = ((clsPaperTradingMyOrdersProperties)read).ColumnsSettings.ColumnDefaults("Last");
                Assert.NotNull(colours);
                Assert.Equal(Color.Red.ToArgb(), colours.Even_BackColor.ToArgb());
                Assert.Equal(Color.Black.ToArgb(), colours.Odd_ForeColor.ToArgb());
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
