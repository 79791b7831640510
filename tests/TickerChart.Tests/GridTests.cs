using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Printing;
using Xunit;

namespace TickerChart.Tests
{
    // The grid of stubs/iGrid and its printing through part 011 (iGPrintManager).
    public class GridTests
    {
        // A grid whose mouse can be pressed and released at a point, as a user's click does.
        class ClickableGrid : iGrid
        {
            public void Press(int x, int y)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }

            public void Release(int x, int y)
            {
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
        }

        static ClickableGrid NewGrid()
        {
            ClickableGrid grid = new ClickableGrid { Size = new Size(400, 200) };
            grid.Cols.Add("Symbol", "Symbol", 100);
            grid.Cols.Add("Price", "Price", 80);
            object[][] data = { new object[] { "A", 9.5 }, new object[] { "B", 10.25 }, new object[] { "C", 1.0 } };
            foreach (object[] values in data)
            {
                iGRow row = grid.Rows.Add();
                row.Cells[0].Value = values[0];
                row.Cells[1].Value = values[1];
            }
            return grid;
        }

        static string Symbols(iGrid grid)
        {
            string symbols = "";
            foreach (iGRow row in grid.Rows)
                symbols += row.Cells[0].Value;
            return symbols;
        }

        [Fact]
        public void EditCommitsTypedTextUnlessBeforeCommitEditCancels()
        {
            ClickableGrid grid = NewGrid();
            int committedRow = -1;
            grid.BeforeCommitEdit += (sender, e) => { if ("N/A".Equals(e.NewValue)) e.Result = iGEditResult.Cancel; };
            grid.AfterCommitEdit += (sender, e) => committedRow = e.RowIndex;
            grid.CurCell = grid.Cells[1, 0];

            Assert.True(grid.RequestEditCurCell());
            grid.TextBox.Text = "N/A";
            grid.CommitEditCurCell();
            Assert.Equal("B", grid.Cells[1, 0].Value);
            Assert.Equal(-1, committedRow);

            grid.RequestEditCurCell();
            grid.TextBox.Text = "X";
            grid.CommitEditCurCell();
            Assert.Equal("X", grid.Cells[1, 0].Value);
            Assert.Equal(1, committedRow);
        }

        [Fact]
        public void HeaderClickSortsByValueThenReverses()
        {
            ClickableGrid grid = NewGrid();
            int priceHeaderX = grid.Cols[1].X + 20;
            int clickedCol = -1;
            grid.ColHdrClick += (sender, e) => clickedCol = e.ColIndex;

            grid.Release(priceHeaderX, 5);
            Assert.Equal(1, clickedCol);
            Assert.Equal("CAB", Symbols(grid));   // 1.0, 9.5, 10.25: by number, not by text
            grid.Release(priceHeaderX, 5);
            Assert.Equal("BAC", Symbols(grid));
            Assert.Equal(new[] { 0, 1, 2 }, new[] { grid.Rows[0].Index, grid.Rows[1].Index, grid.Rows[2].Index });
        }

        [Fact]
        public void CellEventsCarryTheCellAndFormatItsDrawing()
        {
            ClickableGrid grid = NewGrid();
            int downRow = -1, downCol = -1;
            grid.CellMouseDown += (sender, e) => { downRow = e.RowIndex; downCol = e.ColIndex; };
            grid.CellDynamicFormatting += (sender, e) =>
            {
                if (e.RowIndex == 1 && e.ColIndex == 1) e.BackColor = Color.Red;
            };

            Rectangle bounds = grid.Cells[1, 1].Bounds;
            grid.Press(bounds.X + 5, bounds.Y + 5);
            Assert.Equal(1, downRow);
            Assert.Equal(1, downCol);
            Assert.True(grid.Cells[1, 1].Selected);

            using (Bitmap bitmap = new Bitmap(100, 30))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                grid.DrawCellContents(g, 1, 1, 0, 0, 80, 20, true, 0, 80, 20, true, false, false, false, false, iGTreeBranchState.Undefined, false, true, true);
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(2, 2).ToArgb());
            }
        }

        [Fact]
        public void InRowModeAClickOnAnUnselectableCellSelectsItsRowBeforeMouseDownIsRaised()
        {
            ClickableGrid grid = NewGrid();
            grid.RowMode = true;
            grid.Cols[1].CellStyle.Selectable = iGBool.False;
            int curRowAtMouseDown = -1;
            grid.MouseDown += (sender, e) => curRowAtMouseDown = grid.CurRow == null ? -1 : grid.CurRow.Index;

            Rectangle bounds = grid.Cells[2, 1].Bounds;
            grid.Press(bounds.X + 5, bounds.Y + 5);
            Assert.True(grid.Rows[2].Selected);
            Assert.False(grid.Rows[0].Selected);
            Assert.Equal(2, curRowAtMouseDown);
        }

        [Fact]
        public void PrintManagerBreaksPagesWhereAsked()
        {
            ClickableGrid grid = NewGrid();
            grid.CellDynamicFormatting += (sender, e) =>
            {
                if (e.RowIndex == 0 && e.ColIndex == 1) e.BackColor = Color.Red;
            };
            iGPrintManager manager = new iGPrintManager { Grid = grid, PrintingStyle = iGPrintingStyle.ScreenView };
            manager.RequestPageBreak += (sender, e) => e.PrintRowOnNextPage = e.RowIndex == 2;

            Assert.Equal(2, manager.CalcPageCount());
            PreviewPrintController controller = new PreviewPrintController();
            manager.Document.PrintController = controller;
            manager.Print();
            PreviewPageInfo[] pages = controller.GetPreviewPageInfo();
            Assert.Equal(2, pages.Length);
            using (Bitmap page = new Bitmap(pages[0].Image))
            {
                bool red = false;
                for (int x = 0; x < page.Width && !red; x += 2)
                    for (int y = 0; y < page.Height / 2 && !red; y += 2)
                        red = page.GetPixel(x, y).ToArgb() == Color.Red.ToArgb();
                Assert.True(red);
            }
        }

        // The market watch adds its columns one by one (CustomGrid.AddDefaultColumn sets the width
        // after adding); with more than fit, the horizontal scroll bar reaches the last one.
        [Fact]
        public void MarketWatchColumnsPastTheRightEdgeCanBeScrolledIntoView()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.Classic);
            var grid = new FenvoVo.CustomControls.CustomGridControl.CustomGrid { Size = new Size(400, 200), BorderStyle = iGBorderStyle.Dark3d };
            grid.RowHeader.Width = 19;
            for (int i = 0; i < 8; i++)
                grid.AddDefaultColumn("col" + i, "Col " + i, 100, true, true);

            grid.HScrollBar.Value = int.MaxValue;
            Assert.Same(grid.Cols[7], grid.Cols.FromX(grid.ClientSize.Width - 5));
        }

        // A portfolio screen's layout (GridLayoutInfo), saved while sorted by two columns, is read
        // back into a grid that no longer has the first of them: the other keeps its sort.
        [Fact]
        public void SavedLayoutKeepsTheSortOfTheColumnsTheGridStillHas()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.Classic);
            var saved = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
            saved.Cols.Add("Symbol", "Symbol", 100);
            saved.Cols.Add("Price", "Price", 80);
            saved.SortObject.Add("Symbol", iGSortOrder.Ascending);
            saved.SortObject.Add("Price", iGSortOrder.Descending);
            string layout = new TickerChartLive.Services.Grid.GridLayoutInfo(saved).Layout;

            var grid = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
            grid.Cols.Add("Price", "Price", 50);
            new TickerChartLive.Services.Grid.GridLayoutInfo(grid).Layout = layout;
            Assert.Equal(80, grid.Cols["Price"].Width);
            Assert.Equal(1, grid.SortObject.Count);
            Assert.Equal(iGSortOrder.Descending, grid.SortObject[0].SortOrder);
        }

        // A market watch row keeps its last five price moves (MarketWatchScreenRealTime) and paints
        // the price with the colour of the last one, also once the fifth move has filled them.
        [Fact]
        public void TheLastPriceMoveStaysTheLastOnceTheMovesWrap()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.Classic);
            var state = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance;
            if (state.ApplicationProperties == null)
                state.ApplicationProperties = new TickerChartLive_Properties.clsApplicationProperties();
            var moves = new TickerChartLive.Services.Grid.LatestDirection<TickerChartLive.Services.Grid.DirectionInfo>(5);
            for (int i = 0; i < 4; i++)
                moves.Add(new TickerChartLive.Services.Grid.DirectionInfo { Direction = "+" });
            moves.Add(new TickerChartLive.Services.Grid.DirectionInfo { Direction = "-" });
            Assert.Equal("-", moves.LastItemValue.Direction);
        }

        // Two cells of a watch grid selected: the summary tooltip counts and sums them, and a live
        // change of one moves the sum. The summaries were looked for in the captions' column.
        [Fact]
        public void TheSummaryTooltipSumsTheSelectedCellsAndFollowsALiveChange()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.Classic);
            var state = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance;
            if (state.ApplicationProperties == null)
                state.ApplicationProperties = new TickerChartLive_Properties.clsApplicationProperties();
            var grid = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
            grid.Cols.Add("Last", "Last", 80);
            grid.Rows.Add("1010.SMP").Cells[0].Value = 12.5;
            grid.Rows.Add("2020.SMP").Cells[0].Value = 7.5;
            grid.Cells[0, 0].Selected = true;
            grid.Cells[1, 0].Selected = true;
            using (var tip = new TickerChartLive.Views.ToolTips.ColumnsSummary.ColumnsSummaryToolTip(grid))
            {
                var summaries = (iGrid)typeof(TickerChartLive.Views.ToolTips.ColumnsSummary.ColumnsSummaryToolTip).GetField("_grid", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(tip);
                Func<int, double> value = row => ((TickerChartLive.Services.ColumnsSummary.AggregationSummary)summaries.Cells[row, 1].Value).CalculatedValue.Value;
                Assert.Equal(2, value(0));
                Assert.Equal(20, value(1));
                grid.Cells[0, 0].Value = 13.5;
                Assert.Equal(21, value(1));
            }
        }

        // A grid's text tip closed while it is being shown (as the grid hides it when the tip's
        // window comes up under the mouse) ends its show timer's tick without bringing the
        // program down.
        [Fact]
        public void AGridTextTipClosedWhileItShowsEndsItsTickQuietly()
        {
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.DarkTheme);
            using (var grid = new Form())
            {
                grid.Show();
                var tip = FenvoVo.ToolTips.CustomTextToolTip.Instance;
                tip.ToolTipText = "Sample Market Index";
                tip.VisibleChanged += (s, e) => FenvoVo.ToolTips.ToolTipService.Instance.Hide(FenvoVo.ToolTips.ToolTipType.CustomTextToolTip);
                FenvoVo.ToolTips.ToolTipService.Instance.Show(tip, grid, grid.PointToScreen(Point.Empty));
                typeof(FenvoVo.ToolTips.CustomToolTipBase).GetMethod("ShowToolTipTimer_Tick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(tip, new object[] { null, EventArgs.Empty });
                Assert.True(tip.IsDisposed);
            }
        }
    }
}
