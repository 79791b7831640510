/*
 * Lays out docked toolbar holders in a dock area as rows ("lines") of columns, and leaves every
 * orientation-specific measurement and placement step to abstract members that a subclass
 * supplies. A layout pass runs through InvalidateArea. It clears the three line collections and
 * rebuilds them from the area's child holders. It then takes the dragged holder out of its line
 * and reinserts it where it is being dropped. Finally it walks the visible lines to size and place
 * each holder, and sets the area's thickness from the summed line sizes. _LineList holds only
 * lines with visible holders, _allLines holds every docked line, and Lines receives lines in the
 * order they were placed.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;

namespace FenvoVo.MovableToolbar
{


    public abstract class DockAreaToolbarsManager
    {

        protected ToolBarDockArea dockArea;
        /// <summary>
        /// Gap added after each placed line when ArrangeToolbars sums the area's thickness; one gap
        /// is subtracted at the end so none trails the last line.
        /// </summary>
        private int _barsSpeprator = 0;
        /// <summary>
        /// Filled by ArrangeToolbars with each line that had visible columns, in the order they
        /// were laid out; cleared at the start of each pass.
        /// </summary>
        private ArrayList _Lines = new ArrayList();
        /// <summary>
        /// Visible lines keyed by line index; SortedList keeps them in index order, which is the
        /// order ArrangeToolbars stacks them in.
        /// </summary>
        private SortedList _LineList = new SortedList();
        /// <summary>
        /// Every docked line, visible or not, keyed by index; after a pass with no drag running,
        /// its lines are renumbered 0, 1, 2... in key order.
        /// </summary>
        private SortedList _allLines = new SortedList();
        /// <summary>
        /// Re-entry guard: it is set while InvalidateArea runs, so a nested call made during the
        /// pass returns at once instead of starting a second pass over half-built collections.
        /// </summary>
        private bool _invalidatingArea = false;


        public abstract Orientation DockAreaOrientation { get; }
        /// <summary>
        /// Places one holder for a right-to-left layout; status selects the placement rule (see
        /// CalculateLocation), areaSize is the current line's offset across the area and startloc
        /// the running offset along it.
        /// </summary>
        protected abstract void SetupLocationRightLeft(ToolBarDockHolder holder, ColumnHolder col, LineHolder line, int areaSize, HolderStatus status, int startloc);
        protected abstract void SetupLocationLeftRight(ToolBarDockHolder holder, ColumnHolder col, LineHolder line, int areaSize, HolderStatus status, int startloc);

        /// <summary>
        /// Used when a drag reinserts a column into its own line at draggedIndex; adjusts the sizes
        /// of that column and of the one before it.
        /// </summary>
        protected abstract void PerformColResize(ColumnHolder dragged, LineHolder currentLine, int draggedIndex);
        protected abstract void InsertAtAppropiateLocation(ToolBarDockHolder dragged, LineHolder currentLine, int lastKnownLocation);

        /// <summary>
        /// Returns the line index the dragged holder should join; an index not yet in LineList
        /// makes InsertDragged create a new line.
        /// </summary>
        protected abstract int GetPreferredLine(int lineSz, ToolBarDockHolder holder);

        protected abstract bool AreOverlabRightLeft(ToolBarDockHolder h1, ToolBarDockHolder h2);
        protected abstract bool AreOverlabLeftRight(ToolBarDockHolder h1, ToolBarDockHolder h2);
        protected abstract int GetDiffAmount(ToolBarDockHolder h1, ToolBarDockHolder h2);
        protected abstract int GetHolderLineSize(ToolBarDockHolder holder);
        protected abstract int GetMyLineSize();
        protected abstract int GetHolderWidth(ToolBarDockHolder holder);
        protected abstract int GetHolderActualSize(ToolBarDockHolder holder);
        protected abstract void SetHolderSize(ToolBarDockHolder holder, int size);
        protected abstract void SetAreaSize(int size);
        protected abstract int GetAreaLength();
        protected abstract int GetHolderLocation(ToolBarDockHolder holder);
        /// <summary>
        /// Size given to the column to the left of the dragged one when the dragged holder leaves
        /// its line.
        /// </summary>
        protected abstract int GetPervSize(ToolBarDockHolder current, ToolBarDockHolder prev);
        protected abstract int GetRemainingSize(ToolBarDockHolder holder, int x);
        protected abstract bool IsOutOfBounds(ToolBarDockHolder holder);
        public abstract void AttachHolder(ToolBarDockHolder holder);
        public abstract void DeattachHolder(ToolBarDockHolder holder);
        protected abstract void NormalizeLinesIndex();

        public abstract Rectangle GetDraggedReservedRectangle();

        public int BarsSpeprator
        {
            get { return _barsSpeprator; }
            set { _barsSpeprator = value; }
        }

        public SortedList AllLines
        {
            get { return _allLines; }
        }
        public ArrayList Lines
        {
            get { return _Lines; }
        }

        public SortedList LineList
        {
            get { return _LineList; }
        }

        public bool IsRightToLeft
        {
            get { return dockArea.DockManager.IsRightToLeft; }
        }


        /// <summary>
        /// The area's child controls are the holders to lay out; the area's DockManager is read for
        /// IsRightToLeft and for the drag state.
        /// </summary>
        public DockAreaToolbarsManager(ToolBarDockArea dock)
        {
            _Lines = new ArrayList();
            _LineList = new SortedList();
            _allLines = new SortedList();
            dockArea = dock;
        }


        /// <summary>
        /// Runs a full layout pass. The order matters: ValidateHoldersState must refill the line
        /// lists before DefineBarsLinesAndOrder moves the dragged holder, and ArrangeToolbars needs
        /// the final line membership to compute positions.
        /// </summary>
        public void InvalidateArea()
        {
            // A call made while a pass is running is dropped, not queued.
            if (_invalidatingArea) return;

            _invalidatingArea = true;
            try
            {
                // beginUpdate is paired with endUpdate in finally, so the matching call runs even
                // when a step throws.
                DrawingUtils.beginUpdate(dockArea);
                //validate states for toolbars

                _allLines.Clear();
                _LineList.Clear();
                _Lines.Clear();

                ValidateHoldersState();

                DefineBarsLinesAndOrder();


                ArrangeToolbars();
            }
            catch (Exception exc)
            {
                // An exception from any step is logged and swallowed; the line lists may then stay
                // partly rebuilt until the next pass.
                ServerLogger.Instance.LogError(exc);
            }
            finally
            {
                DrawingUtils.endUpdate(dockArea);
                // Reset in finally so that later calls are not blocked after an exception.
                _invalidatingArea = false;
            }
        }

        /// <summary>
        /// Rebuilds the line lists from the area's holders. Undocked holders (DockStyle None) and
        /// holders whose column is a fake placeholder are skipped. Every other holder's line goes
        /// into _allLines without its columns being touched; visible holders' lines also go into
        /// _LineList, and a missing column is re-added there.
        /// </summary>
        protected void ValidateHoldersState()
        {
            foreach (ToolBarDockHolder holder in dockArea.Controls)
            {
                if (holder.DockStyle == HolderDockStyle.None) continue;
                if (holder.ColumnHolder != null && holder.ColumnHolder.isFake) continue;
                AddHolderInfo(holder, _allLines, false);
                if (holder.Visible)
                {
                    AddHolderInfo(holder, _LineList);
                }
            }
        }

        /// <summary>
        /// Refreshes the line size from the holder's control and the column size, then registers
        /// the line under its index if absent; a holder with no line is ignored. The column size is
        /// BarSize unless no drag is running and ReservedSize is positive: BarSize 200 with
        /// ReservedSize 150 gives 150 when idle but 200 while dragging. Two holders on one line add
        /// that line once.
        /// </summary>
        private void AddHolderInfo(ToolBarDockHolder holder, SortedList list, bool addColIfNotExist = true)
        {
            if (holder.LineHolder != null)
            {
                holder.LineHolder.Size = holder.Control.LineSize;
                if (holder.ColumnHolder != null)
                {
                    int size = holder.Control.BarSize;
                    if (!dockArea.DockManager.IsDragging && holder.ReservedSize > 0)
                    {
                        size = holder.ReservedSize;
                    }
                    holder.ColumnHolder.Size = size;
                    // Only the visible pass re-adds the column; the _allLines pass passes false,
                    // so hidden holders do not gain columns.
                    if (!holder.LineHolder.ContainsColumn(holder.ColumnHolder) && addColIfNotExist)
                        holder.LineHolder.AddColumn(holder.ColumnHolder);
                }
                if (!(list.ContainsKey(holder.LineHolder.Index)))
                    list.Add(holder.LineHolder.Index, holder.LineHolder);
            }
        }

        /// <summary>
        /// Prepares line membership before arranging. A drag counts here only when the dragged
        /// holder's preferred area docks on the same side as this one; its column is then taken out
        /// of its line, and its index is remembered for InsertDragged. When no drag is running but
        /// a visible holder still has a fake column, that column is made real, and the column
        /// before it in its line gets its actual size back.
        /// </summary>
        protected void DefineBarsLinesAndOrder()
        {
            bool drag = dockArea.DockManager.IsDragging;
            int draggedIndex = 0;
            ToolBarDockHolder draggedHolder = dockArea.DockManager.Dragged;
            if (draggedHolder != null)
            {
                if (dockArea.Dock != draggedHolder.PreferredDockedArea.Dock)
                {
                    drag = false;
                    draggedHolder = null;
                }
            }
            bool movingFakeToFake = false;
            if (draggedHolder != null)
            {
                if (drag)
                {
                    // The index is read before RemoveColumn because it is the slot the column came
                    // from; InsertDragged uses it to resize the neighbour or to reinsert the
                    // column in place.
                    draggedIndex = draggedHolder.LineHolder.IndexOfColumn(draggedHolder.ColumnHolder);
                    draggedHolder.LineHolder.RemoveColumn(draggedHolder.ColumnHolder);
                }
            }
            foreach (ToolBarDockHolder holder in dockArea.Controls)
            {
                // The dragged holder and undocked or hidden holders are skipped; for the rest,
                // only the line size is refreshed here.
                if (holder.Dragged || holder.DockStyle == HolderDockStyle.None || holder.Visible == false)
                    continue;

                int lineSz = GetHolderLineSize(holder);
                LineHolder line = holder.LineHolder;
                if (line == null) continue;
                line.Size = lineSz;
                // If several holders match, the last one found wins.
                if (!drag && holder.ColumnHolder.isFake)
                {
                    movingFakeToFake = true;
                    draggedHolder = holder;
                }
            }
            if (movingFakeToFake)
            {
                draggedHolder.ColumnHolder.isFake = false;
                LineHolder oldLine = draggedHolder.LineHolder;
                ColumnHolder col = draggedHolder.ColumnHolder;
                int oldIndex = oldLine.IndexOfColumn(col);
                // A column at index 0 has no left neighbour to restore. For a column at index 2,
                // the column at index 1 drops its reservation (-1) and is resized to its control's
                // actual size.
                if (oldIndex > 0)
                {
                    ColumnHolder prevCol = oldLine.GetColumnAt(oldIndex - 1);
                    prevCol.Holder.ReservedSize = -1;
                    prevCol.Holder.Control.BarSize = GetHolderActualSize(prevCol.Holder);
                    prevCol.Size = prevCol.Holder.Control.BarSize;
                }
                // Cleared so that InsertDragged does not run for this holder.
                draggedHolder = null;
            }
            if (draggedHolder != null)
                this.InsertDragged(draggedIndex);
        }
        /// <summary>
        /// Reinserts the dragged column that DefineBarsLinesAndOrder removed at lastKnownIndex. If
        /// the preferred line differs from the current one, the holder moves to that line (an
        /// existing visible line or a new one), the column it left is resized, and its column
        /// becomes fake. A fake column is then placed by position or appended. A real column goes
        /// back into its own line at the old index, after PerformColResize adjusts its neighbour.
        /// </summary>
        private void InsertDragged(int lastKnownIndex)
        {
            ToolBarDockHolder draggedHolder = dockArea.DockManager.Dragged;
            if (draggedHolder == null || !dockArea.DockManager.IsDragging) return;
            if (draggedHolder.DockStyle == HolderDockStyle.None) return;
            draggedHolder.BringToFront();
            ColumnHolder col = draggedHolder.ColumnHolder;
            LineHolder currLine = draggedHolder.LineHolder;
            LineHolder defaultLine = draggedHolder.LineHolder;


            int line = GetPreferredLine(GetHolderLineSize(draggedHolder), draggedHolder);
            currLine.Size = GetHolderLineSize(draggedHolder);
            bool writeBarSize = true;
            // When the holder leaves its line, its bar returns to the control's actual size. If it
            // was not the first column, the column to its left gets either its actual size (when
            // the holder was last) or GetPervSize (when a column followed it), and that column's
            // reservation is cleared. Setting writeBarSize to false then makes the fake column be
            // appended, not placed by position.
            if (line != currLine.Index)
            {
                draggedHolder.Control.BarSize = GetHolderActualSize(draggedHolder);
                if (lastKnownIndex > 0 && !col.isFake)
                {
                    ToolBarDockHolder toResize = currLine.GetColumnAt(lastKnownIndex - 1).Holder;
                    writeBarSize = false;
                    int size = GetHolderActualSize(toResize);
                    if (!draggedHolder.ColumnHolder.isFake && lastKnownIndex != currLine.Columns.Count)
                    {
                        size = GetPervSize(draggedHolder, toResize);
                        toResize.ColumnHolder.Size = size;
                    }
                    toResize.Control.BarSize = size;
                    toResize.ColumnHolder.Size = size;
                    toResize.ReservedSize = -1;
                }

                // Reuses a visible line with that index or creates a new one; a line found only in
                // _allLines is not reused here.
                if (LineList.ContainsKey(line))
                    currLine = LineList[line] as LineHolder;
                else
                    currLine = new LineHolder(line);
                currLine.Size = GetHolderLineSize(draggedHolder);
                draggedHolder.LineHolder = currLine;
                draggedHolder.ColumnHolder.isFake = true;
            }
            // If the holder's old line is now empty, it is removed from the visible list before
            // the new line is added.
            if (!LineList.ContainsKey(line))
            {
                if (defaultLine.Columns.Count == 0 && this._LineList.ContainsKey(defaultLine.Index))
                {
                    this._LineList.Remove(defaultLine.Index);
                }
                LineList.Add(line, currLine);
            }

            if (col.isFake)
            {
                draggedHolder.BringToFront();
                col.Size = draggedHolder.Control.BarSize;
                // On an empty line, or after the old neighbour was resized, the column is
                // appended; otherwise the subclass orders it by position.
                if (currLine.Columns.Count == 0 || !writeBarSize)
                {
                    currLine.AddColumn(col);
                }
                else
                {
                    this.InsertAtAppropiateLocation(draggedHolder, currLine, lastKnownIndex);
                }
                // The new left neighbour gets its control's actual size.
                int currIndex = currLine.IndexOfColumn(col);
                if (currIndex > 0)
                {
                    ColumnHolder prev = currLine.GetColumnAt(currIndex - 1);
                    prev.Holder.Control.BarSize = GetHolderActualSize(prev.Holder);
                    prev.Size = prev.Holder.Control.BarSize;
                }
            }
            else
            {
                if (currLine.Columns.Count == 0)
                {
                    currLine.AddColumn(col);
                    return;
                }
                // Index 0 puts the column back at the front with no neighbour to resize; a
                // negative index returns without reinserting the column.
                if (lastKnownIndex == 0)
                    currLine.InsertColumn(lastKnownIndex, col);
                else
                    if (lastKnownIndex < 0)
                        return;
                        else
                        {
                            this.PerformColResize(col, currLine, lastKnownIndex);
                            currLine.InsertColumn(lastKnownIndex, col);
                        }
            }
        }
        /// <summary>
        /// Places every column of each visible line, in index order, and stacks the lines. A
        /// single-column line stretches its holder to the full area length unless the holder is
        /// dragged; in a multi-column line each column keeps its size, except that the last one
        /// takes the remaining length unless it is dragged. Each line adds its first holder's
        /// LineSize plus the separator: lines of 25 and 25 with a separator of 2 give 25+2+25+2-2 =
        /// 52.
        /// </summary>
        protected void ArrangeToolbars()
        {
            bool drag = dockArea.DockManager.IsDragging;

            int areaSize = 0;
            foreach (LineHolder currLine in LineList.Values)
            {
                if (currLine == null || currLine.Columns.Count == 0)
                    continue;
                if (currLine.Columns.Count == 1)
                {
                    ColumnHolder col = currLine.GetColumnAt(0);
                    ToolBarDockHolder basic = col.Holder;
                    if (!col.Visible)
                        continue;
                    if (!col.isFake)
                    {
                        if (basic.Dragged)
                            SetHolderSize(basic, col.Size);
                            else
                                SetHolderSize(basic, this.GetAreaLength());
                    }
                    CalculateLocation(col, currLine, drag, areaSize, 0);
                }
                else
                {
                    int startPosition = 0;
                    foreach (ColumnHolder col in currLine.Columns)
                    {
                        if (!col.Visible)
                            continue;
                        ToolBarDockHolder basic = col.Holder;
                        int size = col.Size;
                        // The last column gets the remaining length: an 800 area with earlier
                        // columns of 300 and 200 gives 800-500 = 300. Hidden columns are skipped
                        // without advancing startPosition.
                        if (currLine.IndexOfColumn(col) + 1 == currLine.Columns.Count && !basic.Dragged)
                            size = GetAreaLength() - startPosition;

                        if (!basic.ColumnHolder.isFake)
                            this.SetHolderSize(basic, size);
                        else
                            this.SetHolderSize(basic, basic.Control.BarSize);

                        // For a right-to-left horizontal layout the offset is advanced before
                        // placement, so startloc is the column's far edge measured from the right;
                        // otherwise it is advanced afterwards and is the near edge. Right-to-left
                        // widths of 300 then 200 give startloc 300 and 500, which the Arrange rule
                        // turns into x = width-300 and width-500.
                        if (IsRightToLeft && this.DockAreaOrientation == System.Windows.Forms.Orientation.Horizontal)
                            startPosition += size;
                        CalculateLocation(col, currLine, drag, areaSize, startPosition);
                        if (!(IsRightToLeft && this.DockAreaOrientation != System.Windows.Forms.Orientation.Vertical))
                            startPosition += size;

                    }
                }
                // Records the line's offset across the area; GetPreferredLine compares drop
                // positions against it.
                currLine.Location = areaSize;
                this.Lines.Add(currLine);
                areaSize += currLine.GetColumnAt(0).Holder.Control.LineSize + _barsSpeprator;
            }
            // Removes the trailing separator; with no lines the sum would be minus the separator,
            // hence the clamp to 0.
            areaSize -= _barsSpeprator;
            if (areaSize < 0)
                areaSize = 0;
            this.SetAreaSize(areaSize);
            dockArea.Invalidate();

            int lastLine = 0;
            // Outside a drag, every docked line is renumbered 0, 1, 2... in key order, which
            // closes gaps such as 0, 3, 7. The SortedList keys are not changed here; the lists are
            // rebuilt on the next pass.
            if (!dockArea.DockManager.IsDragging)
            {
                foreach (LineHolder line in _allLines.Values)
                {
                    line.Index = lastLine;
                    lastLine++;
                }
            }
        }


        /// <summary>
        /// Chooses the placement rule for one column and passes it to the right-to-left or
        /// left-to-right setup. The rules are: Fake for a placeholder; DraggedAtIndex0 for a
        /// dragged holder at the front of its line; Alone for a line's only column; otherwise
        /// DragAndArrange or Arrange, depending on whether the holder is dragged.
        /// </summary>
        protected void CalculateLocation(ColumnHolder col, LineHolder line, bool drag, int areaSize, int startloc)
        {
            if (col.isFake)
            {
                if (IsRightToLeft)
                    SetupLocationRightLeft(col.Holder, col, line, areaSize, HolderStatus.Fake, startloc);
                    else
                        SetupLocationLeftRight(col.Holder, col, line, areaSize, HolderStatus.Fake, startloc);
                return;
            }

            if (col.Holder.Dragged && line.IndexOfColumn(col) == 0)
            {
                // A dragged front holder is moved only when its location differs from the area
                // length minus the column size; in an 800 area, a 200 column at x 600 is left
                // where it is.
                if ((this.GetHolderLocation(col.Holder) != this.GetAreaLength() - col.Size))
                {
                    if (IsRightToLeft)
                        SetupLocationRightLeft(col.Holder, col, line, areaSize, HolderStatus.DraggedAtIndex0, startloc);
                        else
                            SetupLocationLeftRight(col.Holder, col, line, areaSize, HolderStatus.DraggedAtIndex0, startloc);
                }
                return;
            }

            if (line.Columns.Count == 1)
            {
                if (IsRightToLeft)
                    SetupLocationRightLeft(col.Holder, col, line, areaSize, HolderStatus.Alone, startloc);
                    else
                        SetupLocationLeftRight(col.Holder, col, line, areaSize, HolderStatus.Alone, startloc);
            }
            else
            {
                if (IsRightToLeft)
                {
                    if (col.Holder.Dragged)
                    {
                        SetupLocationRightLeft(col.Holder, col, line, areaSize, HolderStatus.DragAndArrange, startloc);
                    }
                    else
                        SetupLocationRightLeft(col.Holder, col, line, areaSize, HolderStatus.Arrange, startloc);
                }
                else
                {
                    if (col.Holder.Dragged)
                    {
                        SetupLocationLeftRight(col.Holder, col, line, areaSize, HolderStatus.DragAndArrange, startloc);
                    }
                    else
                        SetupLocationLeftRight(col.Holder, col, line, areaSize, HolderStatus.Arrange, startloc);
                }
            }
        }

        /// <summary>
        /// If the holder's line object is not in the visible list but another visible line already
        /// uses its index, the holder's line takes index 0 and the visible lines are renumbered
        /// from 1 in their current order. The clash is then gone when InvalidateArea rebuilds the
        /// lists by index.
        /// </summary>
        public void ShowHolder(ToolBarDockHolder holder)
        {
            if (!this._LineList.ContainsValue(holder.LineHolder) && this._LineList.ContainsKey(holder.LineHolder.Index))
            {
                int currLine = 0;
                holder.LineHolder.Index = currLine;
                currLine++;
                foreach (LineHolder line in this._LineList.Values)
                {
                    line.Index = currLine;
                    currLine++;
                }
            }

            InvalidateArea();
        }
    }
}
