/*
 * Checks three ObjectManager members: MemoryCloneObject, GenerateUniqeStateIdentifer and
 * CloneObject. Each test takes a ten-bar chart from DrawingTests.Chart and a two-point line from
 * TrendLine that is tied to the chart's main area. The manager tests add the line with AddObject
 * before they read identifiers or clone it.
 */
using System;
using System.Drawing;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Lines;
using TickerChartLib;
using TickerChartLib.TickerForm;
using Xunit;

namespace TickerChart.Tests
{
    // The chart control's (002) copy and paste, undo and snapshots rest on the drawings manager's
    // memory copies and state identifiers.
    public class ChartControlTests
    {
        static LineObject TrendLine(ChartWinControl chart)
        {
            // ObjectInit is given the drawing's name and type, and its result is cast to
            // LineObject.
            LineObject line = (LineObject)new ObjectInit("Line", typeof(LineObject), "").Invoke();
            // Both the area object and its string ID are set; the state identifier tests filter
            // drawings by the ID.
            line.Area = chart.Chart.MainArea;
            line.AreaID = chart.Chart.MainArea.AreaID;
            // Control points are given as OLE Automation dates and prices.
            line.ControlPoints[0] = new ObjectPoint(new DateTime(2026, 1, 3).ToOADate(), 102);
            line.ControlPoints[1] = new ObjectPoint(new DateTime(2026, 1, 8).ToOADate(), 107);
            return line;
        }

        [Fact]
        public void AMemoryCopyOfADrawingKeepsItsPointsAndAreaButNotItsPen()
        {
            ChartWinControl chart = DrawingTests.Chart(10);
            LineObject line = TrendLine(chart);
            LineObject copy = Assert.IsType<LineObject>(ObjectManager.MemoryCloneObject(line));
            // The copy keeps equal points, the same ID and the very same area instance.
            Assert.Equal(line.ControlPoints, copy.ControlPoints);
            Assert.Equal(line.ID, copy.ID);
            Assert.Same(chart.Chart.MainArea, copy.Area);
            // Recolouring the original's pen leaves the copy's colour unchanged, so the two do not
            // share a pen.
            line.LinePen.Color = Color.Red;
            Assert.NotEqual(Color.Red.ToArgb(), copy.LinePen.Color.ToArgb());
        }

        [Fact]
        public void TheStateIdentifierFollowsTheAreasDrawingsOnly()
        {
            ChartWinControl chart = DrawingTests.Chart(10);
            ObjectManager manager = new ObjectManager(chart);
            LineObject line = TrendLine(chart);
            manager.AddObject(line);
            string areaID = chart.Chart.MainArea.AreaID;
            string before = ObjectManager.GenerateUniqeStateIdentifer(manager.Objects, areaID);
            // Identical input gives an identical identifier.
            Assert.Equal(before, ObjectManager.GenerateUniqeStateIdentifer(manager.Objects, areaID));
            // Passing another area ID over the same list gives a different value.
            Assert.NotEqual(before, ObjectManager.GenerateUniqeStateIdentifer(manager.Objects, "another area"));

            // Moving the second point's price from 107 to 109 changes the identifier, so point
            // values feed into it.
            line.ControlPoints[1] = new ObjectPoint(line.ControlPoints[1].X, 109);
            Assert.NotEqual(before, ObjectManager.GenerateUniqeStateIdentifer(manager.Objects, areaID));
        }

        [Fact]
        public void ADuplicateGetsItsOwnIdAndIsSelectedOnlyWhenAsked()
        {
            ChartWinControl chart = DrawingTests.Chart(10);
            ObjectManager manager = new ObjectManager(chart);
            LineObject line = TrendLine(chart);
            manager.AddObject(line);
            // Passing false adds the copy without selecting it.
            manager.CloneObject(line, false);
            Assert.Equal(2, manager.Objects.Count);
            // The copy is appended at index 1 with a new ID.
            Assert.NotEqual(line.ID, manager.Objects[1].ID);
            Assert.Null(manager.SelectedObject);
            // Passing true selects the new copy, which is at index 2.
            manager.CloneObject(line, true);
            Assert.Same(manager.Objects[2], manager.SelectedObject);
        }
    }
}
