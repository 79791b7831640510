/*
 * Lays out toolbars in a vertical dock area by mapping the base manager's line and column model
 * onto swapped axes. Lines are bands across the area's width, each at an X offset, and the
 * toolbars in a line stack downward by Y. The size and location overrides feed the base layout Y
 * and Height values where a horizontal area would use X and Width. The drag methods use the same
 * mapping to find a toolbar's line from its X position, order the columns by Y, resize
 * neighbouring bars and compute the highlight rectangle for a dragged toolbar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace FenvoVo.MovableToolbar
{
    public class VerticalToolBarManager : DockAreaToolbarsManager
    {
        public VerticalToolBarManager(ToolBarDockArea dockArea) : base(dockArea)
        {
        }

        public override Orientation DockAreaOrientation
        {
            get
            {
                return Orientation.Vertical;
            }
        }

        /// <summary>
        /// A vertical area has no separate right-to-left layout, so both directions share one
        /// placement routine.
        /// </summary>
        protected override void SetupLocationRightLeft(ToolBarDockHolder holder, ColumnHolder col, LineHolder line, int areaSize, HolderStatus status, int startloc)
        {
            SetupLocationLeftRight(holder, col, line, areaSize, status, startloc);
        }

        /// <summary>
        /// areaSize becomes the X coordinate of the placed holder, and the status decides its Y:
        /// the top of the line, the stored preferred Y, or startloc.
        /// </summary>
        protected override void SetupLocationLeftRight(ToolBarDockHolder holder, ColumnHolder col, LineHolder line, int areaSize, HolderStatus status, int startloc)
        {
            switch (status)
            {
                case HolderStatus.Fake:
                    col.Holder.Location = new Point(holder.PreferredDockedLocation.X, holder.PreferredDockedLocation.Y);
                    holder.PreferredDockedLocation = new Point(holder.PreferredDockedLocation.X, holder.PreferredDockedLocation.Y);
                    break;
                case HolderStatus.DraggedAtIndex0:
                    col.Holder.Location = new Point(areaSize, 0);
                    holder.PreferredDockedLocation = new Point(areaSize, 0);
                    break;
                case HolderStatus.Alone:
                    holder.Location = new Point(areaSize, 0);
                    holder.PreferredDockedLocation = new Point(areaSize, 0);
                    break;
                case HolderStatus.DragAndArrange:
                    // Only the current location follows the preferred Y here;
                    // PreferredDockedLocation is left unchanged.
                    var y = holder.PreferredDockedLocation.Y;
                    holder.Location = new Point(areaSize, y);
                    break;
                case HolderStatus.Arrange:
                    holder.Location = new Point(areaSize, startloc);
                    holder.PreferredDockedLocation = new Point(areaSize, startloc);
                    break;
            }
            // This runs for every status, so the column's Position always matches its holder's Y
            // after placement, including statuses that do not move anything.
            col.Position = col.Holder.Location.Y;
        }

        /// <summary>
        /// Finds the line whose X span contains the holder's preferred X, otherwise the index after
        /// the last line visited; a negative X selects the first key in LineList, or 0 when there
        /// are no lines.
        /// </summary>
        protected override Int32 GetPreferredLine(Int32 lineSz, ToolBarDockHolder holder)
        {
            var ln = new LineHolder(-1);

            if (holder.PreferredDockedLocation.X < 0)
            {
                if (LineList.Count > 0)
                {
                    return ConversionUtils.ToInt(ConversionUtils.ToString(LineList.GetKey(0)));
                }
                else
                {
                    return 0;
                }
            }

            foreach (var iln in LineList.Values)
            {
                ln = (LineHolder)iln;

                // A line matches when Location <= X < Location + holder.Width; with lines at 0 and
                // 26 and a width of 26, X = 30 selects the second line.
                if (ln.Location <= holder.PreferredDockedLocation.X)
                {
                    if (ln.Location + holder.Width > holder.PreferredDockedLocation.X)
                    {
                        return ln.Index;
                    }
                }
            }

            return ln.Index + 1;
        }

        protected override Int32 GetHolderLineSize(ToolBarDockHolder holder)
        {
            return holder.Control.LineSize;
        }

        protected override Int32 GetMyLineSize()
        {
            // In a vertical area the thickness of a line is measured across the area, so the
            // area's width serves as the line size.
            return dockArea.Width;
        }

        protected override Int32 GetHolderWidth(ToolBarDockHolder holder)
        {
            // The holder's extent along the stacking direction is its height, which the base
            // layout treats as its width.
            return holder.Height;
        }

        protected override Int32 GetHolderActualSize(ToolBarDockHolder holder)
        {
            return holder.Control.ActualSize.Height;
        }

        protected override void SetHolderSize(ToolBarDockHolder holder, Int32 size)
        {
            holder.Height = size;
        }

        protected override void SetAreaSize(Int32 size)
        {
            dockArea.Width = size;
        }

        protected override Int32 GetAreaLength()
        {
            return dockArea.Height;
        }

        protected override Int32 GetHolderLocation(ToolBarDockHolder holder)
        {
            return holder.Location.Y;
        }

        protected override Boolean AreOverlabRightLeft(ToolBarDockHolder h1, ToolBarDockHolder h2)
        {
            return AreOverlabLeftRight(h1, h2);
        }

        /// <summary>
        /// h1 overlaps h2 only when it starts below h2's top and within the first 40% of h2's
        /// actual height; with h2 at Y = 100 and a height of 50, h1 overlaps for Y between 101 and
        /// 119.
        /// </summary>
        protected override Boolean AreOverlabLeftRight(ToolBarDockHolder h1, ToolBarDockHolder h2)
        {
            if (h1.Location.Y > h2.Location.Y)
            {
                return h1.Location.Y < h2.Location.Y + (GetHolderActualSize(h2) * 0.4f);
            }

            return false;
        }

        protected override Int32 GetDiffAmount(ToolBarDockHolder h1, ToolBarDockHolder h2)
        {
            // Gap between h1's top and the bottom of h2's bar; with h2 at Y = 0, BarSize 80 and h1
            // at Y = 100 the result is 20, and a negative value means the bars overlap.
            return (GetHolderLocation(h1)) - (GetHolderLocation(h2) + h2.Control.BarSize);
        }

        protected override Int32 GetPervSize(ToolBarDockHolder current, ToolBarDockHolder prev)
        {
            // Distance from prev's top to current's top plus current's bar length; prev at 0 and
            // current at 40 with BarSize 30 gives 70.
            return (GetHolderLocation(current) - GetHolderLocation(prev)) + current.Control.BarSize;
        }

        protected override Int32 GetRemainingSize(ToolBarDockHolder holder, Int32 y)
        {
            return GetAreaLength() - y;
        }

        protected override Boolean IsOutOfBounds(ToolBarDockHolder holder)
        {
            // A vertical area never reports a holder as out of bounds.
            return false;
        }

        public override void AttachHolder(ToolBarDockHolder holder)
        {
            // The docked holder is one line wide and as tall as its toolbar's actual height; the
            // float form is given the same size.
            holder.Size = new Size(holder.Control.LineSize, holder.Control.ActualSize.Height);
            // BarSize -1 marks the bar length as unset until a resize assigns one.
            holder.Control.BarSize = -1;
            holder.FloatForm.Size = holder.Size;
            holder.Parent = dockArea;
        }

        public override void DeattachHolder(ToolBarDockHolder holder)
        {
            holder.LineHolder.RemoveColumn(holder.ColumnHolder);
            holder.Control.BarSize = -1;

            // When the last toolbar leaves, the line list is emptied and the area collapses to
            // zero width; otherwise only the area is invalidated, and both cases repaint.
            if (dockArea.Controls.Count == 0)
            {
                LineList.Clear();
                dockArea.Width = 0;
            }
            else
            {
                dockArea.InvaildateArea();
            }

            dockArea.Refresh();
        }

        /// <summary>
        /// Gives each line the index of the band that contains the X of the first of its holders
        /// met in the loop; the lns list stops a line from being renumbered by its other holders.
        /// </summary>
        protected override void NormalizeLinesIndex()
        {
            var lns = new ArrayList();

            foreach (ToolBarDockHolder hol in dockArea.Controls)
            {
                if (!lns.Contains(hol.LineHolder))
                {
                    for (int i = 0; i <= 1024; i++)
                    {
                        // Band i covers i * LineSize to (i + 1) * LineSize inclusive, and the loop
                        // counts upward, so with LineSize 26 an X of 26 lands in band 0; an X
                        // below 0 or beyond band 1024 leaves the index unchanged.
                        if (hol.Location.X >= (i * hol.Control.LineSize))
                        {
                            if (hol.Location.X <= ((i + 1) * hol.Control.LineSize))
                            {
                                hol.LineHolder.Index = i;
                                lns.Add(hol.LineHolder);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the area reserved for a fake column being dragged, inset by one pixel on each
        /// side, or Rectangle.Empty when nothing is being dragged or the dragged column is not
        /// fake.
        /// </summary>
        public override Rectangle GetDraggedReservedRectangle()
        {
            if (dockArea.DockManager == null || (!(dockArea.DockManager.IsDragging)))
            {
                return Rectangle.Empty;
            }

            var Dragged = dockArea.DockManager.Dragged;

            if (Dragged == null || (!Dragged.ColumnHolder.isFake))
            {
                return Rectangle.Empty;
            }

            var LineHolder = Dragged.LineHolder;
            var Holder = Dragged.ColumnHolder;
            var column = LineHolder.IndexOfColumn(Holder);
            var position = (LineHolder.Size * LineHolder.Index);
            var maxSize = LineHolder.Size;

            // When the dragged toolbar is alone in the area or the only column of its line, its
            // band is found from its X as in NormalizeLinesIndex, and the whole height of that
            // band is reserved.
            if ((dockArea.Controls.Count < 2 && (Dragged.LineHolder.Columns.Count == 0)) || (Dragged.LineHolder.Columns.Count == 1 && Dragged.LineHolder.ContainsColumn(Dragged.ColumnHolder)))
            {
                for (int i = 0; i <= 1024; i++)
                {
                    if (Dragged.Location.X >= (i * Dragged.Control.LineSize))
                    {
                        if (Dragged.Location.X <= ((i + 1) * Dragged.Control.LineSize))
                        {
                            column = i;
                            break;
                        }
                    }
                }

                position = LineHolder.Size * column;
                return new Rectangle(position + 1, 1, maxSize - 2, GetAreaLength() - 2);
            }

            // A first column reserves the full height if it is alone, otherwise the space down to
            // the next column's top.
            if (column == 0)
            {
                if (LineHolder.Columns.Count == 1)
                {
                    return new Rectangle(position + 1, 1, maxSize - 2, GetAreaLength() - 2);
                }

                var gCol = LineHolder.GetColumnAt(column + 1);
                maxSize = LineHolder.Size;
                return new Rectangle(position + 1, 1, maxSize - 2, gCol.Holder.Location.Y - 2);
            }
            else
            {
                var PrevCol = LineHolder.GetColumnAt(column - 1);

                // Later columns start below the previous column's bottom and reach the area's
                // bottom when last, or span the dragged column's own size otherwise.
                if ((column + 1) == LineHolder.Columns.Count)
                {
                    var loc1 = PrevCol.Holder.Location.Y + PrevCol.Holder.ColumnHolder.Size;
                    return new Rectangle(position + 1, loc1 + 1, maxSize - 2, (GetAreaLength() - loc1 - 2));
                }
                else
                {
                    var loc2 = (PrevCol.Holder.Location.Y + PrevCol.Holder.ColumnHolder.Size);
                    return new Rectangle(position + 1, loc2 + 1, maxSize - 2, Dragged.ColumnHolder.Size - 2);
                }
            }
        }

        /// <summary>
        /// Requires draggedIndex &gt;= 1, since the column before it is resized to end where the
        /// dragged column starts, with a floor of 10; prev at Y = 0 and dragged at Y = 5 gives 10.
        /// </summary>
        protected override void PerformColResize(ColumnHolder dragged, LineHolder currentLine, Int32 draggedIndex)
        {
            var prev = currentLine.GetColumnAt(draggedIndex - 1);
            var newPrevSize = Math.Max(dragged.Holder.Location.Y - prev.Holder.Location.Y, 10);
            prev.Holder.Control.BarSize = newPrevSize;

            // When a column exists at draggedIndex, the dragged bar fills the gap down to that
            // column's top and reserves that size; otherwise it runs to the bottom of the area and
            // both reserved sizes are cleared to -1.
            if (draggedIndex < currentLine.Columns.Count)
            {
                var nextCol = currentLine.GetColumnAt(draggedIndex);
                dragged.Holder.Control.BarSize = nextCol.Holder.Location.Y - dragged.Holder.Location.Y;
                dragged.Holder.ReservedSize = dragged.Holder.Control.BarSize;
            }
            else
            {
                dragged.Holder.ReservedSize = -1;
                prev.Holder.ReservedSize = -1;
                dragged.Holder.Control.BarSize = GetAreaLength() - dragged.Holder.Location.Y;
            }

            // The column sizes are copied from the bar sizes so that the line's model matches the
            // new bar lengths.
            dragged.Size = dragged.Holder.Control.BarSize;
            prev.Size = prev.Holder.Control.BarSize;
        }

        /// <summary>
        /// Rebuilds the line's column order by sorting on Y.
        /// </summary>
        protected override void InsertAtAppropiateLocation(ToolBarDockHolder dragged, LineHolder currentLine, Int32 lastKnownLocation)
        {
            var sorted = new SortedList<Int32, ColumnHolder>();

            foreach (ColumnHolder col in currentLine.Columns)
            {
                // Existing columns are keyed by their Y plus a tenth of their width, truncated; a
                // column at Y = 50 with width 20 is keyed 52.
                sorted.Add((Int32)(col.Holder.Location.Y + (col.Holder.Width * 0.1)), col);
            }

            // Insert at appropiate location
            var y2 = dragged.Location.Y;

            // The dragged column's key is its own Y, raised until it is unique; at Y = 52 beside
            // the key 52 above, it becomes 53 and sorts after that column.
            while (sorted.ContainsKey(y2))
            {
                y2++;
            }

            sorted.Add(y2, dragged.ColumnHolder);

            // The columns are cleared and re-added in ascending key order, which leaves the line
            // ordered from top to bottom.
            currentLine.ClearColumns();

            foreach (var col in sorted.Values)
            {
                currentLine.AddColumn(col);
            }
        }
    }
}
