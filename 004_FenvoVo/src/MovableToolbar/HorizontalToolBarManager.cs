/*
 * Horizontal implementation of the dock-area layout. Lines stack on Y and columns spread along X;
 * the base class pass drives the widths and the area's height. It turns placement rules into
 * Location and PreferredDockedLocation values for both reading directions, and reorders a line's
 * columns by X when a bar is dropped into it. It also picks the target line from the drop Y and
 * computes the rectangle reserved for the dragged bar's slot.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace FenvoVo.MovableToolbar
{
    public class HorizontalToolBarManager : DockAreaToolbarsManager
    {
        public HorizontalToolBarManager(ToolBarDockArea dockArea)
            : base(dockArea)
        {

        }

        public override Orientation DockAreaOrientation
        {
            get
            {
                return Orientation.Horizontal;
            }

        }

        /// <summary>
        /// Right-to-left positions are measured from the area's right edge. Arrange puts the holder
        /// at width minus startloc: width 800 and startloc 500 give x 300. Fake and DragAndArrange
        /// treat PreferredDockedLocation.X as the right edge and subtract the bar size. Every case
        /// ends by storing the resulting X in col.Position.
        /// </summary>
        protected override void SetupLocationRightLeft(ToolBarDockHolder holder, ColumnHolder col, LineHolder line, int areaSize, HolderStatus status, int startloc)
        {

            switch (status)
            {
                case HolderStatus.Fake:
                    col.Holder.Location = new Point(holder.PreferredDockedLocation.X - holder.Control.BarSize
                        , holder.PreferredDockedLocation.Y);
                    col.Holder.PreferredDockedLocation = new Point(col.Holder.Location.X, col.Holder.Location.Y);
                    break;
                case HolderStatus.DraggedAtIndex0:
                    col.Holder.Location = new Point(this.dockArea.Width - col.Size, areaSize);
                    break;
                case HolderStatus.Alone:
                    holder.Location = new Point(this.GetAreaLength() - holder.Width, areaSize);
                    holder.PreferredDockedLocation = new Point(GetAreaLength() - holder.Control.BarSize, areaSize);
                    break;
                case HolderStatus.DragAndArrange:
                    int x = holder.PreferredDockedLocation.X - holder.Control.BarSize;
                    holder.Location = new Point(x, areaSize);
                    col.Position = holder.Location.X;
                    break;
                case HolderStatus.Arrange:
                    int xx = this.dockArea.Width - startloc;
                    holder.Location = new Point(xx, areaSize);
                    holder.PreferredDockedLocation = new Point(xx, areaSize);
                    break;
            }
            col.Position = this.GetHolderLocation(col.Holder);
        }

        /// <summary>
        /// Left-to-right positions are measured from the left edge: front and lone holders go to x
        /// 0, Arrange uses startloc as X, and fake and dragged in-line holders sit at their
        /// preferred X.
        /// </summary>
        protected override void SetupLocationLeftRight(ToolBarDockHolder holder, ColumnHolder col, LineHolder line, int areaSize, HolderStatus status, int startloc)
        {
            switch (status)
            {
                case HolderStatus.Fake:
                    col.Holder.Location = new Point(holder.PreferredDockedLocation.X
                        , holder.PreferredDockedLocation.Y);
                    break;
                case HolderStatus.DraggedAtIndex0:
                    col.Holder.Location = new Point(0, areaSize);
                    holder.PreferredDockedLocation = new Point(0, areaSize);
                    break;
                case HolderStatus.Alone:
                    holder.Location = new Point(0, areaSize);
                    holder.PreferredDockedLocation = new Point(0, areaSize);
                    break;
                case HolderStatus.DragAndArrange:
                    int x = holder.PreferredDockedLocation.X;
                    holder.Location = new Point(x, areaSize);
                    break;
                case HolderStatus.Arrange:
                    holder.Location = new Point(startloc, areaSize);
                    holder.PreferredDockedLocation = new Point(startloc, areaSize);
                    break;
            }
            col.Position = this.GetHolderLocation(col.Holder);
        }

        /// <summary>
        /// Moves the boundary between the dragged column and the one before it by GetDiffAmount.
        /// Left-to-right, with the previous column at x 0 with bar 300 and the dragged one at x
        /// 250, the difference is 50: the previous column shrinks to 250, and a dragged column that
        /// is not last grows by 50. A last column grows by 50 only when it sticks out of the area;
        /// otherwise it fills to the edge (left-to-right) or takes the previous holder's X as its
        /// width (right-to-left).
        /// </summary>
        protected override void PerformColResize(ColumnHolder dragged, LineHolder currentLine, int draggedIndex)
        {
            ToolBarDockHolder col = dragged.Holder;
            ColumnHolder prevC = currentLine.GetColumnAt(draggedIndex - 1);
            int currSize = this.GetDiffAmount(col, prevC.Holder);


            prevC.Holder.Control.BarSize -= (currSize);
            if (draggedIndex < currentLine.Columns.Count)
                dragged.Holder.Control.BarSize += (currSize);
            else
                if (draggedIndex == currentLine.Columns.Count)
            {
                //check if it is pass left edge or right edge
                if (this.IsOutOfBounds(col))
                {
                    dragged.Holder.Control.BarSize += currSize;
                }
                else if (this.IsRightToLeft)
                    dragged.Holder.Control.BarSize = prevC.Holder.Location.X;
                else
                    dragged.Holder.Control.BarSize = this.GetAreaLength() - dragged.Holder.Location.X;
            }
            dragged.Size = dragged.Holder.Control.BarSize;
            prevC.Size = prevC.Holder.Control.BarSize;
            // The previous column's new width is kept as its reserved size, so the next idle pass
            // uses it instead of BarSize.
            prevC.Holder.ReservedSize = prevC.Holder.Control.BarSize;
        }


        protected override void InsertAtAppropiateLocation(ToolBarDockHolder dragged, LineHolder currentLine, int lastKnownLocation)
        {
            if (IsRightToLeft)
                this.InsertRightToLeft(dragged, currentLine);
            else
                this.InsertLeftToRight(dragged, currentLine);
        }

        private void InsertLeftToRight(ToolBarDockHolder dragged, LineHolder currentLine)
        {
            SortedList<int, ColumnHolder> colList = new SortedList<int, ColumnHolder>();
            foreach (ColumnHolder col in currentLine.Columns)
            {
                // Columns are ordered by their left X plus a tenth of their width. The dragged bar's
                // key is its raw left X, bumped past any clash because SortedList rejects duplicate
                // keys.
                colList.Add((int)(col.Holder.Location.X + col.Holder.Width * 0.1), col);
            }

            // With existing keys 0 and 330 and the dragged bar at x 330, the dragged bar gets key
            // 331 and sorts after that column.
            int i = dragged.Location.X;
            while (colList.ContainsKey(i))
            {
                i++;
            }
            colList.Add(i, dragged.ColumnHolder);
            currentLine.ClearColumns();
            foreach (ColumnHolder col in colList.Values)
            {
                currentLine.AddColumn(col);
            }
        }
        /// <summary>
        /// Mirror of the left-to-right insert: columns are keyed by left X plus nine tenths of
        /// their width and the dragged bar by its right edge, sorted ascending, then reversed so
        /// the rightmost column comes first.
        /// </summary>
        private void InsertRightToLeft(ToolBarDockHolder dragged, LineHolder currentLine)
        {
            SortedList<int, ColumnHolder> colList = new SortedList<int, ColumnHolder>();
            foreach (ColumnHolder col in currentLine.Columns)
            {
                if (IsRightToLeft)
                    colList.Add((int)(col.Holder.Location.X + col.Holder.Width * 0.9), col);
            }

            int i = dragged.Location.X + dragged.Width;
            while (colList.ContainsKey(i))
            {
                i++;
            }
            colList.Add(i, dragged.ColumnHolder);
            currentLine.ClearColumns();
            foreach (ColumnHolder col in colList.Values)
            {
                currentLine.AddColumn(col);
            }
            currentLine.ReverseColumns();
        }

        /// <summary>
        /// Maps the preferred drop Y to a line index. A negative Y picks the first visible line's
        /// key, or 0 if there is none. Otherwise the first line whose band from Location to
        /// Location plus the holder's height contains Y wins. With lines at 0 and 27, height 25 and
        /// Y 40, the second line is chosen. Past all lines it returns the last line's index plus 1,
        /// which starts a new line; with no lines that is 0.
        /// </summary>
        protected override int GetPreferredLine(int lineSz, ToolBarDockHolder holder)
        {

            LineHolder last = new LineHolder(-1);
            if (holder.PreferredDockedLocation.Y < 0)
            {
                if (LineList.Count > 0)
                    return Common.ConversionUtils.ToInt(Common.ConversionUtils.ToString(LineList.GetKey(0)));
                return 0;
            }
            else
                foreach (LineHolder line in LineList.Values)
                {
                    last = line;
                    if (line.Location <= holder.PreferredDockedLocation.Y)
                    {
                        if ((line.Location + holder.Height) > holder.PreferredDockedLocation.Y)
                            return line.Index;
                    }
                }
            return last.Index + 1;
        }
        protected override int GetHolderLineSize(ToolBarDockHolder holder)
        {
            return holder.Control.LineSize;
        }

        protected override int GetMyLineSize()
        {
            return this.dockArea.Height;
        }

        protected override int GetHolderWidth(ToolBarDockHolder holder)
        {
            return holder.Width;
        }

        protected override int GetHolderActualSize(ToolBarDockHolder holder)
        {
            return holder.Control.ActualSize.Width;
        }

        protected override void SetHolderSize(ToolBarDockHolder holder, int size)
        {
            holder.Width = size;
        }
        protected override void SetAreaSize(int size)
        {
            this.dockArea.Height = size;
        }

        protected override int GetAreaLength()
        {
            return this.dockArea.Width;
        }

        protected override int GetHolderLocation(ToolBarDockHolder holder)
        {
            return holder.Location.X;
        }

        protected override bool AreOverlabRightLeft(ToolBarDockHolder h1, ToolBarDockHolder h2)
        {
            // True when h1's right edge passes 90% of h2's span: h2 at x 100 with bar 200 gives a
            // threshold of 280.
            return ((this.GetHolderLocation(h1) + h1.Control.BarSize) > (this.GetHolderLocation(h2) + h2.Control.BarSize * 0.90));
        }

        protected override bool AreOverlabLeftRight(ToolBarDockHolder h1, ToolBarDockHolder h2)
        {
            // True when h1 starts inside the first 20% of h2: h2 at 100 with bar 200 accepts h1
            // from x 101 to 139.
            return ((this.GetHolderLocation(h1) < (this.GetHolderLocation(h2) + h2.Control.BarSize * 0.20)) && (this.GetHolderLocation(h1) > this.GetHolderLocation(h2)));
        }
        /// <summary>
        /// Overlap in pixels, positive when the two overlap. Right-to-left, h1 at 200 with bar 150
        /// and h2 at 300 give 50; left-to-right, it is how far h2's right edge passes h1's left
        /// edge.
        /// </summary>
        protected override int GetDiffAmount(ToolBarDockHolder h1, ToolBarDockHolder h2)
        {
            if (IsRightToLeft)
                return h1.Location.X + h1.Control.BarSize - h2.Location.X;
            else
                return (h1.Location.X - (h2.Location.X + h2.Control.BarSize)) * -1;
        }

        /// <summary>
        /// Left-to-right, the previous column spans from its own X to the end of the current bar:
        /// previous at 0 and current at 250 with bar 200 give 450. Right-to-left, it gets the
        /// length from the current holder's X to the right edge.
        /// </summary>
        protected override int GetPervSize(ToolBarDockHolder current, ToolBarDockHolder prev)
        {
            if (IsRightToLeft)
            {
                return this.GetAreaLength() - this.GetHolderLocation(current);
            }
            return (this.GetHolderLocation(current) - this.GetHolderLocation(prev)) + current.Control.BarSize;
        }

        protected override int GetRemainingSize(ToolBarDockHolder holder, int x)
        {
            if (IsRightToLeft)
                return this.GetAreaLength() - x;

            return this.GetAreaLength() - x;

        }

        /// <summary>
        /// Right-to-left, a holder wider than its bar is never out of bounds; otherwise it is out
        /// of bounds when it starts left of 0. Left-to-right, it is out of bounds when its bar
        /// would end past the area's width.
        /// </summary>
        protected override bool IsOutOfBounds(ToolBarDockHolder holder)
        {
            if (IsRightToLeft)
            {
                if (holder.Width > holder.Control.BarSize)
                    return false;
                return (holder.Location.X < 0);
            }
            return this.GetHolderLocation(holder) + holder.Control.BarSize > this.GetAreaLength();
        }

        public override void AttachHolder(ToolBarDockHolder holder)
        {
            // The holder takes its control's actual width and line thickness, and the float form
            // is given the same size before the holder is parented to this area.
            holder.Size = new Size(holder.Control.ActualSize.Width, holder.Control.LineSize);
            holder.Control.BarSize = -1;
            holder.FloatForm.Size = holder.Size;
            holder.Parent = this.dockArea;
        }

        /// <summary>
        /// Removes the holder's column from its line and resets BarSize to -1. If the area has no
        /// controls left, its visible lines are cleared and its height set to 0 directly, without a
        /// layout pass.
        /// </summary>
        public override void DeattachHolder(ToolBarDockHolder holder)
        {
            holder.LineHolder.RemoveColumn(holder.ColumnHolder);
            holder.Control.BarSize = -1;
            if (dockArea.Controls.Count == 0)
            {
                LineList.Clear();
                dockArea.Height = 0;
            }
            else
            {
                this.dockArea.InvaildateArea();
            }
            this.dockArea.Refresh();
        }

        /// <summary>
        /// Gives each line an index from a holder's Y: the first band i, from 0 to 1024, with
        /// i*LineSize &lt;= Y &lt;= (i+1)*LineSize. Both ends are inclusive, so a Y on a boundary
        /// takes the lower band: LineSize 25 and Y 50 give 1. Each line object is numbered once, by
        /// the first holder met on it.
        /// </summary>
        protected override void NormalizeLinesIndex()
        {
            ArrayList list = new ArrayList();
            foreach (ToolBarDockHolder holder in dockArea.Controls)
            {
                if (list.Contains(holder.LineHolder))
                    continue;
                for (int i = 0; i <= 1024; i++)
                {
                    if (holder.Location.Y >= i * holder.Control.LineSize && holder.Location.Y <= ((i + 1) * holder.Control.LineSize))
                    {
                        holder.LineHolder.Index = i;
                        list.Add(holder.LineHolder);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the slot reserved for a dragged bar whose column is fake, inset by one pixel on
        /// every side. It is empty when no drag is running, nothing is dragged, the column is real,
        /// or the column is not in its line.
        /// </summary>
        public override Rectangle GetDraggedReservedRectangle()
        {
            if (dockArea.DockManager == null ||
               dockArea.DockManager.IsDragging == false)
                return Rectangle.Empty;
            ToolBarDockHolder dragged = dockArea.DockManager.Dragged;
            if (dragged == null ||
               dragged.ColumnHolder.isFake == false)
                return Rectangle.Empty;

            LineHolder line = dragged.LineHolder;
            ColumnHolder col = dragged.ColumnHolder;
            int index = line.IndexOfColumn(col);
            if (index < 0)
                return Rectangle.Empty;
            int x;
            // Y is the line's position among the visible lines times this line's thickness.
            int y = line.Size * LineList.IndexOfValue(line);
            int h = line.Size;
            int w;
            // When the dragged bar is alone in its line, or the area has fewer than two controls
            // and the line is empty, the slot spans the full length of the band found from its Y,
            // as in NormalizeLinesIndex.
            if ((dockArea.Controls.Count < 2 && dragged.LineHolder.Columns.Count == 0) ||
               (dragged.LineHolder.Columns.Count == 1 && dragged.LineHolder.ContainsColumn(dragged.ColumnHolder)))
            {
                for (int i = 0; i <= 1024; i++)
                {
                    if (dragged.Location.Y >= i * dragged.Control.LineSize && dragged.Location.Y <= ((i + 1) * dragged.Control.LineSize))
                    {
                        index = i;
                        break;
                    }
                }
                y = line.Size * index;
                return new Rectangle(1, y + 1, GetAreaLength() - 2, h - 2);
            }

            x = 0;
            w = 0;
            // A front column reserves from the area's start to the next column (left-to-right) or
            // from the next column's right edge to the area's end (right-to-left); a lone column
            // takes the whole length.
            if (index == 0)
            {
                if (line.Columns.Count == 1)
                {
                    x = 0;
                    w = GetAreaLength();
                }
                else
                {
                    ColumnHolder next = line.GetColumnAt(index + 1);
                    if (IsRightToLeft)
                    {
                        x = next.Holder.Location.X + next.Holder.ColumnHolder.Size;
                        w = GetAreaLength() - x;
                    }
                    else
                    {
                        x = 0;
                        w = next.Holder.Location.X;
                    }
                }
            }
            else
            {
                // Otherwise, a last column fills from the previous column's far edge to the area's
                // end (left-to-right) or from 0 to the previous column's X (right-to-left). A
                // middle column gets its own size, placed against the previous column.
                // Left-to-right, a previous column at 0 with size 300 and a last column in an 800
                // area give x 300 and w 500, returned as (301, y+1, 498, h-2).
                ColumnHolder prev = line.GetColumnAt(index - 1);
                if (IsRightToLeft)
                {
                    if ((index + 1) == line.Columns.Count)
                    {
                        x = 0;
                        w = prev.Holder.Location.X;
                    }
                    else
                    {
                        x = prev.Holder.Location.X - dragged.ColumnHolder.Size;
                        w = dragged.ColumnHolder.Size;
                    }
                }
                else
                {
                    if ((index + 1) == line.Columns.Count)
                    {
                        x = prev.Holder.Location.X + prev.Holder.ColumnHolder.Size;
                        w = GetAreaLength() - x;
                    }
                    else
                    {
                        x = prev.Holder.Location.X + prev.Holder.Control.BarSize;
                        w = dragged.ColumnHolder.Size;
                    }
                }
            }
            return new Rectangle(x + 1, y + 1, w - 2, h - 2);
        }
    }
}
