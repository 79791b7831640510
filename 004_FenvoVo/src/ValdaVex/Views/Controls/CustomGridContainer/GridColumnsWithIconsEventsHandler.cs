/*
 * Hooks a `CustomGrid`'s owner-draw, width, tooltip, mouse and column events so that cells whose
 * value is a `GridColumnWithIconsCellInfo` show their text together with a list of icons. Columns
 * register which icon types they carry, each with a priority. When several columns carry the same
 * type, the priority check decides which column draws it. Drawing happens in a fixed order: far
 * icons are placed from the right edge, then the text rectangle is sized to the remaining space,
 * then near icons are placed right after the measured text. The resulting bounds go through
 * `DrawingUtils.rtl` and the pieces are drawn. The icon bounds stored while drawing are reused by
 * the mouse-move handler to show icon tooltips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using EvteRio.Windows.iGridLib;
using FenvoVo.CustomControls.CustomGridControl;
using Common;
using Common.ServerLogger;

namespace TickerChartLive.Views.Controls.CustomGridContainer
{
    public class GridColumnsWithIconsHandler
    {
        /// <summary>
        /// Maps an icon type to the keys of the columns registered for it, each with its details.
        /// An inner dictionary emptied by column removal is dropped together with its type.
        /// </summary>
        private Dictionary<GridIconType, Dictionary<string,ColumIconDetails>> IconsPrioritiesDict;

        private CustomGrid UnderMangmtGrid;

        public GridColumnsWithIconsHandler(iGrid grid)
        {
            // The cast throws if the grid is not a `CustomGrid`.
            UnderMangmtGrid = (CustomGrid)grid;
            IconsPrioritiesDict = new Dictionary<GridIconType, Dictionary<string, ColumIconDetails>>();
            UnderMangmtGrid.CustomDrawCellForeground += new iGCustomDrawCellEventHandler(CustomGrid_CustomDrawCellForeground);
            UnderMangmtGrid.CustomDrawCellGetWidth += new iGCustomDrawCellGetWidthEventHandler(CustomGrid_CustomDrawCellGetWidth);
            UnderMangmtGrid.RequestCellToolTipText += new iGRequestCellToolTipTextEventHandler(CustomGrid_RequestCellToolTipText);
            UnderMangmtGrid.CellMouseMove += new iGCellMouseMoveEventHandler(CustomGrid_CellMouseMove);
            UnderMangmtGrid.CellMouseLeave += new iGCellMouseEnterLeaveEventHandler(CustomGrid_CellMouseLeave);
            UnderMangmtGrid.ColumRemoved += new iGColRemovedEventHandler(CustomGrid_ColsRemoved);
            UnderMangmtGrid.ColumnVisibleChanged += new iGColVisibleChangedEventHandler(CustomGrid_ColVisibleChanged);
        }

        /// <summary>
        /// Registers each icon type for `columnKey`. Registering the same type twice for one column
        /// makes `Dictionary.Add` throw.
        /// </summary>
        public void AddColumn(string columnKey, List<ColumIconDetails> columnsIcons)
        {
            foreach (ColumIconDetails columnIconDetails in columnsIcons)
            {
                if (!IconsPrioritiesDict.ContainsKey(columnIconDetails.Icon))
                {
                    IconsPrioritiesDict.Add(columnIconDetails.Icon, new Dictionary<string, ColumIconDetails>());
                }

                IconsPrioritiesDict[columnIconDetails.Icon].Add(columnKey, columnIconDetails);
            }
        }

        private void CustomGrid_ColsRemoved(object sender, iGColRemoveEventArgs e)
        {
            // Iterates over a copy of the keys because entries can be removed inside the loop.
            foreach (GridIconType gridIconType in new List<GridIconType>(IconsPrioritiesDict.Keys))
            {
                if (IconsPrioritiesDict[gridIconType].ContainsKey(e.Colkey))
                {
                    IconsPrioritiesDict[gridIconType].Remove(e.Colkey);

                    if (IconsPrioritiesDict[gridIconType].Count == 0)
                    {
                        IconsPrioritiesDict.Remove(gridIconType);
                    }
                }
            }
        }

        private void CustomGrid_ColVisibleChanged(object sender, iGColVisibleChangedEventArgs e)
        {
            // Enumerating the live keys works here because only a value's property changes, not
            // the dictionary itself.
            foreach (GridIconType gridIconType in IconsPrioritiesDict.Keys)
            {
                if (IconsPrioritiesDict[gridIconType].ContainsKey(e.ColKey))
                {
                    IconsPrioritiesDict[gridIconType][e.ColKey].Active = e.Visible;
                }
            }
        }

        private void CustomGrid_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            try
            {
                var cell = UnderMangmtGrid.Cells[e.RowIndex, e.ColIndex];

                // Only values whose exact type is `GridColumnWithIconsCellInfo` are handled; other
                // cells keep the grid's own drawing.
                if (cell.Value == null || cell.Value.GetType() != typeof(GridColumnWithIconsCellInfo))
                {
                    return;
                }

                GridColumnWithIconsCellInfo gridCellInfo = (GridColumnWithIconsCellInfo)cell.Value;

                // Adds the right-to-left flag when `GlobalFlags.IsArabic` is set.
                StringFormat cellStringFormat = Common.StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoClip_NoWrap,StringAlignment.Near,StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);

                int farIconsFullBoundsWidth = 0;
                // Far icons come first because the text width depends on how much room they take.
                PrepareCellNeededFarIconsBounds(cell.ColKey, e, gridCellInfo, out farIconsFullBoundsWidth);
                PrepareCellTextBoundWithNeededNearIcons(cell.ColKey, e, gridCellInfo, farIconsFullBoundsWidth , cellStringFormat);
                
                foreach (GridIconInfo iconInfo in gridCellInfo.Icons)
                {
                    if (!IsIconShouldBeDrawn(cell.ColKey, iconInfo))
                    {
                        continue;
                    }

                    // The stored bounds become the final ones, which `CustomGrid_CellMouseMove`
                    // later uses for hit tests.
                    iconInfo.Bounds = DrawingUtils.rtl(GlobalFlags.IsArabic, iconInfo.Bounds, e.Bounds);

                    iconInfo.Draw(e.Graphics);
                }

                gridCellInfo.TextInfo.Bounds = DrawingUtils.rtl(GlobalFlags.IsArabic, gridCellInfo.TextInfo.Bounds, e.Bounds);

                gridCellInfo.TextInfo.Draw(e.Graphics, e.ForeColor, e.Font, cellStringFormat);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so a failing cell skips the rest of
                // its drawing.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Reports the text width, measured with the column font, plus the width of each icon that
        /// would be drawn, rounded up. Gaps and padding are not counted. For example, text 40.3
        /// with icons 16 and 12 gives 69.
        /// </summary>
        private void CustomGrid_CustomDrawCellGetWidth(object sender, iGCustomDrawCellGetWidthEventArgs e)
        {
            var cell = UnderMangmtGrid.Cells[e.RowIndex, e.ColIndex];

            if (cell.Value == null || cell.Value.GetType() != typeof(GridColumnWithIconsCellInfo))
            {
                return;
            }

            GridColumnWithIconsCellInfo gridCellInfo = (GridColumnWithIconsCellInfo)cell.Value;

            var textWidth = e.G.MeasureString(gridCellInfo.TextInfo.Text, UnderMangmtGrid.GetColumnFont(e.RowIndex, e.ColIndex, false)).Width;

            foreach(GridIconInfo iconInfo in gridCellInfo.Icons)
            {
                if (!IsIconShouldBeDrawn(cell.ColKey, iconInfo))
                {
                    continue;
                }

                textWidth += iconInfo.Icon.Width;
            }

            e.Width = (int)Math.Ceiling(textWidth);
        }

        /// <summary>
        /// Offers the full cell text as a tooltip only when the column is narrower than the text
        /// plus its drawable icons. Here the width comes from `TextRenderer`, not
        /// `Graphics.MeasureString`.
        /// </summary>
        private void CustomGrid_RequestCellToolTipText(object sender, iGRequestCellToolTipTextEventArgs e)
        {
            var cell = UnderMangmtGrid.Cells[e.RowIndex, e.ColIndex];

            if (cell.Value == null || cell.Value.GetType() != typeof(GridColumnWithIconsCellInfo))
            {
                return;
            }

            GridColumnWithIconsCellInfo gridCellInfo = (GridColumnWithIconsCellInfo)cell.Value;

            if (gridCellInfo == null) { return; }

            var textWidth = TextRenderer.MeasureText(gridCellInfo.TextInfo.Text, UnderMangmtGrid.GetColumnFont(e.RowIndex, e.ColIndex, false)).Width;

            foreach (GridIconInfo iconInfo in gridCellInfo.Icons)
            {
                if (!IsIconShouldBeDrawn(cell.ColKey, iconInfo))
                {
                    continue;
                }

                textWidth += iconInfo.Icon.Width;
            }

            if (cell.Col.Width < textWidth)
            {
                e.Text = gridCellInfo.TextInfo.Text;
            }
        }

        private void CustomGrid_CellMouseMove(object sender, iGCellMouseMoveEventArgs e)
        {
            var cell = UnderMangmtGrid.Cells[e.RowIndex, e.ColIndex];

            if (cell.Value == null || cell.Value.GetType() != typeof(GridColumnWithIconsCellInfo))
            {
                return;
            }

            // Walks the icons in list order. The first icon whose bounds contain the pointer shows
            // its tooltip and stops the walk. Icons before it hide their tooltips, and icons after
            // it are left as they are.
            foreach (GridIconInfo iconInfo in ((GridColumnWithIconsCellInfo)cell.Value).Icons)
            {
                if (iconInfo.Bounds.Contains(e.MousePos))
                {
                    iconInfo.ShowToolTip(UnderMangmtGrid, iconInfo.Bounds);
                    break;
                }
                else
                {
                    iconInfo.HideToolTip();
                }
            }
        }

        private void CustomGrid_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            var cell = UnderMangmtGrid.Cells[e.RowIndex, e.ColIndex];

            if (cell.Value == null || cell.Value.GetType() != typeof(GridColumnWithIconsCellInfo))
            {
                return;
            }

            GridColumnWithIconsCellInfo gridCellInfo = (GridColumnWithIconsCellInfo)cell.Value;

            if (gridCellInfo == null) { return; }

            // Leaving the cell hides the tooltip of every icon in it.
            foreach (GridIconInfo iconInfo in gridCellInfo.Icons)
            {
                iconInfo.HideToolTip();
            }
        }

        #region Helpers  
        /// <summary>
        /// Walks the list from last to first, so the last far icon sits at the cell's right edge.
        /// Every far icon uses the y position computed for the first one placed. For example, two
        /// 16-wide icons in a cell whose right edge is 200 land at x 184 and 168, with a total
        /// width of 32.
        /// </summary>
        private void PrepareCellNeededFarIconsBounds(string columnKey, iGCustomDrawCellEventArgs e, GridColumnWithIconsCellInfo curCellInfo, out int cellFarIconsFullWidth)
        {
            Rectangle cellBounds = e.Bounds;

            cellFarIconsFullWidth = 0;

            int xPosition = 0;
            int yPosition = 0;

            for (int i = curCellInfo.Icons.Count - 1; i >= 0; i--)
            {
                GridIconInfo iconInfo = curCellInfo.Icons[i];

                //take into consideration the far icons
                if (iconInfo.Alignment == GridIconAlignment.FarCellTextAtCenter && IsIconShouldBeDrawn(columnKey, iconInfo))
                {
                    if (xPosition == 0) //when first time
                    {
                        xPosition = cellBounds.Right - iconInfo.Icon.Width;
                        yPosition = cellBounds.Y + ((cellBounds.Height / 2) - (iconInfo.Icon.Height / 2));
                    }

                    iconInfo.Bounds = new Rectangle(xPosition, yPosition, iconInfo.Icon.Width, iconInfo.Icon.Height);

                    xPosition -= iconInfo.Icon.Width;

                    cellFarIconsFullWidth += iconInfo.Icon.Width;
                }
            }
        }

        private void PrepareCellTextBoundWithNeededNearIcons(string columnKey, iGCustomDrawCellEventArgs e, GridColumnWithIconsCellInfo curCellInfo, int farIconsFullBoundsWidth, StringFormat curStringFormat)
        {
            // The text may use only the cell width minus the far icons' width.
            Rectangle cellBoundsWithOutFarIcons = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - farIconsFullBoundsWidth, e.Bounds.Height);

            //Define Room Required by near Icons if exist
            int iconNearToCellTextFullCalcWidth = 0;
            // Room for near icons is the sum of their widths, plus a 2-pixel gap before each one
            // whose list index is not 0, plus 5 if there is any. For example, near icons at
            // indexes 0 and 1, each 16 wide, need 16+2+16+5 = 39.
            int iconNearToCellTextIconGap = 2;
            for (int i = 0; i < curCellInfo.Icons.Count; i++)
            {
                GridIconInfo iconInfo = curCellInfo.Icons[i];

                if (iconInfo.Alignment != GridIconAlignment.FarCellTextAtCenter && IsIconShouldBeDrawn(columnKey, iconInfo))
                {
                    iconNearToCellTextFullCalcWidth += i != 0 ? iconNearToCellTextIconGap : 0;
                    iconNearToCellTextFullCalcWidth += iconInfo.Icon.Width;
                }
            }

            if (iconNearToCellTextFullCalcWidth != 0)
                iconNearToCellTextFullCalcWidth += 5;

            SizeF stringSize = e.Graphics.MeasureString(curCellInfo.TextInfo.Text, e.Font, cellBoundsWithOutFarIcons.Width - iconNearToCellTextFullCalcWidth, curStringFormat);

            // Centers the measured text height vertically. The width is whatever remains, for
            // example 200 − 32 − 39 = 129.
            curCellInfo.TextInfo.Bounds = new Rectangle(e.Bounds.X, e.Bounds.Y + ((e.Bounds.Height / 2) - ((int)Math.Ceiling(stringSize.Height) / 2)), cellBoundsWithOutFarIcons.Width - iconNearToCellTextFullCalcWidth, (int)Math.Ceiling(stringSize.Height));


            // Works out to the text's left edge plus its measured width, rounded up, so near icons
            // start right after the text. For example, X 10, available 129 and measured 50.2 give
            // 61.
            int textNextRightSpace = curCellInfo.TextInfo.Bounds.Right - (cellBoundsWithOutFarIcons.Width - iconNearToCellTextFullCalcWidth - (int)Math.Ceiling(stringSize.Width));
            // Icons drawn above the text start at the text's top, but never less than 2 pixels
            // below the cell's top.
            int abobeTextIconBoundsYStart = Math.Max(curCellInfo.TextInfo.Bounds.Y, e.Bounds.Y + 2);

            for (int i = 0; i < curCellInfo.Icons.Count; i++)
            {
                GridIconInfo iconInfo = curCellInfo.Icons[i];

                //take into consideration only near cell text icon icons
                if (iconInfo.Alignment != GridIconAlignment.FarCellTextAtCenter && IsIconShouldBeDrawn(columnKey, iconInfo))
                {
                    // `NearCellTextAtAbove` icons use that top position; all other near icons are
                    // centered vertically.
                    int yPosition = iconInfo.Alignment == GridIconAlignment.NearCellTextAtAbove ? abobeTextIconBoundsYStart : (e.Bounds.Y + ((e.Bounds.Height / 2) - (iconInfo.Icon.Height / 2)));

                    iconInfo.Bounds = new Rectangle(textNextRightSpace + (i != 0 ? iconNearToCellTextIconGap : 0), yPosition, iconInfo.Icon.Width, iconInfo.Icon.Height);

                    textNextRightSpace += iconInfo.Icon.Width;
                }
            }
        }

        //*******This Part Detect which icon is shown if the grid has similar icons in 2 different columns *********//
        private bool IsIconShouldBeDrawn(string colKey, GridIconInfo cellIconInfo)
        {
            // An icon is drawn only if its own check passes and the column settings allow it in
            // this column.
            if (!cellIconInfo.IsShouldBeDrawn())
            {
                return false;
            }

            if (!IsIconShouldBeDrawnDependingOnColumnIconSettings(colKey, cellIconInfo.Type))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Denies the icon when its type is not registered at all, or when this column did not
        /// register it. A lone registered column always draws it. Otherwise the column is denied if
        /// any other column has a smaller priority number. For example, with priorities A=1 and
        /// B=2, only A draws the icon, and columns with equal numbers both draw. With two or more
        /// entries the loop always meets another column, so reaching its end returns true.
        /// </summary>
        private bool IsIconShouldBeDrawnDependingOnColumnIconSettings(string columnKey, GridIconType type)
        {
            //this function is for control data that exist in more than one column
            if (IconsPrioritiesDict.ContainsKey(type))
            {
                Dictionary<string, ColumIconDetails> typeDictionary = IconsPrioritiesDict[type];

                // A column that never registered the type does not draw it.
                if (!typeDictionary.ContainsKey(columnKey))
                {
                    return false;
                }

                int currentColumnPriority = typeDictionary[columnKey].Priority;

                if (typeDictionary.Count == 1)
                {
                    return true; //the column is the only one
                }

                bool foundAnyActive = false;

                foreach (KeyValuePair<string, ColumIconDetails> curColumnIconPriority in typeDictionary)
                {
                    if (curColumnIconPriority.Key == columnKey)
                        continue;

                    if (currentColumnPriority > curColumnIconPriority.Value.Priority)
                    {
                        return false; //there is another column with higher priority
                    }

                    foundAnyActive = true;
                }

                return foundAnyActive;
            }

            return false;
        }
        //************** End Detect which icon is shown if the grid has similar icons in 2 different columns ************//
        #endregion
    }

    /// <summary>
    /// The value type that every handler above checks for: the cell text plus its icons. The order
    /// of the icons decides the layout, with far icons placed from the end of the list and near
    /// icons from the start.
    /// </summary>
    public class GridColumnWithIconsCellInfo 
    {
        public CellTextInfo TextInfo { get; private set; }
        public List<GridIconInfo> Icons { get; private set; }

        public GridColumnWithIconsCellInfo(string text)
        {
            TextInfo = new CellTextInfo(text);
            // Starts with no icons; callers fill the list after construction.
            Icons = new List<GridIconInfo>();
        }

        public override string ToString()
        {
            return TextInfo.Text;
        }
    }
}
