using System;
using System.Drawing;
using System.Reflection;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Lines;
using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartLib.TickerForm;
using Xunit;

namespace TickerChart.Tests
{
    // The chart control's (002) copy and paste, undo and snapshots rest on the drawings manager's
    // memory copies and state identifiers.
    public class ChartControlTests
    {
        // A chart window over ten bars, one a day from 1 January 2026, closing from 100 up.
        static ChartWinControl Chart()
        {
            ObtaRia.cls_Theme theme = (ObtaRia.cls_Theme)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ObtaRia.cls_Theme_Light));
            Common.FontInfo arial = new Common.FontInfo("Arial", 11, FontStyle.Regular);
            theme.SmallFont = new Common.FontMapper(arial, arial);
            typeof(ObtaRia.Main).GetField("currentTheme", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, theme);
            FormulaBase.RegType(typeof(ChartTestPrice));
            int n = 10;
            double[] open = new double[n], high = new double[n], low = new double[n], close = new double[n], volume = new double[n], date = new double[n];
            for (int i = 0; i < n; i++)
            {
                open[i] = 99 + i;
                close[i] = 100 + i;
                high[i] = close[i] + 1;
                low[i] = open[i] - 1;
                volume[i] = 1000;
                date[i] = new DateTime(2026, 1, 1).AddDays(i).ToOADate();
            }
            CommonDataProvider provider = new CommonDataProvider();
            provider.LoadBinary(new[] { open, high, low, close, volume, date });
            ChartWinControl chart = new ChartWinControl { Size = new Size(400, 300) };
            chart.Chart.AddArea("ChartTestPrice");
            chart.DataProvider = provider;
            chart.BindData();
            chart.GetBitmap().Dispose();
            return chart;
        }

        static LineObject TrendLine(ChartWinControl chart)
        {
            LineObject line = (LineObject)new ObjectInit("Line", typeof(LineObject), "").Invoke();
            line.Area = chart.Chart.MainArea;
            line.AreaID = chart.Chart.MainArea.AreaID;
            line.ControlPoints[0] = new ObjectPoint(new DateTime(2026, 1, 3).ToOADate(), 102);
            line.ControlPoints[1] = new ObjectPoint(new DateTime(2026, 1, 8).ToOADate(), 107);
            return line;
        }

        [Fact]
        public void AMemoryCopyOfADrawingKeepsItsPointsAndAreaButNotItsPen()
        {
            ChartWinControl chart = Chart();
            LineObject line = TrendLine(chart);
            LineObject copy = Assert.IsType<LineObject>(ObjectManager.MemoryCloneObject(line));
            Assert.Equal(line.ControlPoints, copy.ControlPoints);
            Assert.Equal(line.ID, copy.ID);
            Assert.Same(chart.Chart.MainArea, copy.Area);
            line.LinePen.Color = Color.Red;
            Assert.NotEqual(Color.Red.ToArgb(), copy.LinePen.Color.ToArgb());
        }

        [Fact]
        public void TheStateIdentifierFollowsTheAreasDrawingsOnly()
        {
            ChartWinControl chart = Chart();
            ObjectManager manager = new ObjectManager(chart);
            LineObject line = TrendLine(chart);
            manager.AddObject(line);
            string areaID = chart.Chart.MainArea.AreaID;
            string before = ObjectManager.GenerateUniqeStateIdentifer(manager.Objects, areaID);
            Assert.Equal(before, ObjectManager.GenerateUniqeStateIdentifer(manager.Objects, areaID));
            Assert.NotEqual(before, ObjectManager.GenerateUniqeStateIdentifer(manager.Objects, "another area"));

            line.ControlPoints[1] = new ObjectPoint(line.ControlPoints[1].X, 109);
            Assert.NotEqual(before, ObjectManager.GenerateUniqeStateIdentifer(manager.Objects, areaID));
        }

        [Fact]
        public void ADuplicateGetsItsOwnIdAndIsSelectedOnlyWhenAsked()
        {
            ChartWinControl chart = Chart();
            ObjectManager manager = new ObjectManager(chart);
            LineObject line = TrendLine(chart);
            manager.AddObject(line);
            manager.CloneObject(line, false);
            Assert.Equal(2, manager.Objects.Count);
            Assert.NotEqual(line.ID, manager.Objects[1].ID);
            Assert.Null(manager.SelectedObject);
            manager.CloneObject(line, true);
            Assert.Same(manager.Objects[2], manager.SelectedObject);
        }
    }
}
