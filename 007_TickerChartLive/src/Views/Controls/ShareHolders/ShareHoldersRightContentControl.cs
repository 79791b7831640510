/*
 * Fills the control with a single grid that lists either shareholders or companies, each with a
 * count, under a frozen total row. The owning screen is passed to the constructor and supplies
 * both the current mode (ShareHolderType) and the data dictionaries. The screen calls UpdateGrid
 * to rebuild the rows. When the current row changes, the control calls back into the screen's
 * UpdateLeftControlContent with the row key and name. Column widths are recomputed on every resize
 * and after each rebuild, and each non-empty method logs exceptions instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Views.Screens.ShareHolders;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.DisableConfuserRenaming;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Views.Controls.ShareHolders
{
    public class ShareHoldersRightContentControl : System.Windows.Forms.UserControl
    {
        #region "Objects Refrences"

        /// <summary>
        /// Owning screen: it is read for the mode and the data, and it is called back when the
        /// current row changes.
        /// </summary>
        private ShareHoldersScreen _mdiChildShareHolders;
        private CustomGrid _gridShareHolders;
        /// <summary>
        /// Maps a company ticker to its company id. GetCompanyIdByTicker fills it only while it is
        /// empty, so once filled it keeps the first set of companies it saw.
        /// </summary>
        private Dictionary<string, string> _dicCompaniesTickersId;

        #endregion

        #region "Constructor"

        public ShareHoldersRightContentControl(ShareHoldersScreen mdiChildShareHolders)
        {
            // Created outside the try so that GetCompanyIdByTicker still finds a dictionary even
            // if grid setup throws.
            _dicCompaniesTickersId = new Dictionary<string, string>();

            try
            {

                _mdiChildShareHolders = mdiChildShareHolders;

                // InitDesigner must run before InitGrid, because InitGrid adds columns and
                // handlers to the grid object created here. If creation fails, InitGrid's calls
                // fail and are only logged.
                InitDesigner();

                UpdateLayout();

                InitGrid();

                SetControlsProperties();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region "Customize Designer"

        private void InitDesigner()
        {
            try
            {
                _gridShareHolders = new CustomGrid();
                // Enables both scroll bars, so rows beyond the visible height scroll vertically.
                _gridShareHolders.LayoutObject.Flags = EvteRio.Windows.iGridLib.iGLayoutFlags.HScroll | EvteRio.Windows.iGridLib.iGLayoutFlags.VScroll;
                _gridShareHolders.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Standard;
                _gridShareHolders.HotTracking = false;
                _gridShareHolders.RowHeader.Visible = false;
                _gridShareHolders.Name = "gridShareHolders";
                _gridShareHolders.PageCapacity = 300;
                _gridShareHolders.SelCellsForeColor = System.Drawing.Color.Empty;
                _gridShareHolders.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
                // InitGrid sets the same one-row selection mode again after wiring its handlers.
                _gridShareHolders.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.One;
                _gridShareHolders.Dock = System.Windows.Forms.DockStyle.Fill;
                base.Controls.Add(_gridShareHolders);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void UpdateLayout()
        {
        }

        #endregion

        #region "Grid Methods"

        private void InitGrid()
        {
            try
            {
                // The keys "holder_name" and "count" are how every other method addresses these
                // two columns. Both modes reuse them, and UpdateGridColumnsCaption swaps the
                // captions. The starting width of 127 matches the cap OnGridResize applies to the
                // count column.
                AddGridColumn("holder_name", TcTextTranslation.ArabizingFormText("_ShareHolders_", 25), 215, false);
                AddGridColumn("count", TcTextTranslation.ArabizingFormText("_Count_", 2), 127, true);

                // Hooks up row striping, the row-change callback to the screen, and width
                // recalculation on resize.
                this._gridShareHolders.CellDynamicFormatting += new EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventHandler(this._gridShareHolders_CellDynamicFormatting);
                this._gridShareHolders.CurRowChanged += new EventHandler(_gridShareHolders_CurRowChanged);
                this._gridShareHolders.Resize += new System.EventHandler(this.OnGridResize);
                this._gridShareHolders.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.One;

                // Gridline and selection colours are read once, when the control is built.
                _gridShareHolders.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
                _gridShareHolders.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
                _gridShareHolders.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
                _gridShareHolders.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
                _gridShareHolders.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
                _gridShareHolders.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
                _gridShareHolders.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
                _gridShareHolders.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsProperties()
        {

        }

        private void AddGridColumn(string key, string caption, int colWidth, bool isNumeric = false)
        {
            try
            {
                var col = _gridShareHolders.AddDefaultColumn(key, caption, colWidth, isNumeric, true, false);

                col.CellStyle.Type = EvteRio.Windows.iGridLib.iGCellType.Default;
                col.SortType = EvteRio.Windows.iGridLib.iGSortType.Template;
                col.CellStyle.ReadOnly = EvteRio.Windows.iGridLib.iGBool.False;
                col.CellStyle.Selectable = EvteRio.Windows.iGridLib.iGBool.False;
                col.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
                col.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
                col.CellStyle.TextTrimming = EvteRio.Windows.iGridLib.iGStringTrimming.None;
                col.AllowMoving = false;
                col.AllowSizing = false;

                // Numeric columns override the left alignment set above, so both cells and header
                // sit on the right.
                if (isNumeric)
                {
                    col.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight;
                    col.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void _gridShareHolders_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
                // Odd row indexes use Color2 and even ones use Color1. The total row, at index 0,
                // therefore always gets Color1.
                e.BackColor = e.RowIndex % 2 != 0 ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void OnGridResize(object sender, System.EventArgs eventArgs)
        {
            try
            {
                // Guards against resize events that fire before InitGrid has added the columns,
                // since the grid is docked and added to Controls in InitDesigner.
                if (_gridShareHolders.Cols.Count > 0)
                {
                    // Only the client space not taken by a visible vertical scroll bar is shared
                    // between the two columns.
                    int totalWidth = _gridShareHolders.Width;
                    if (_gridShareHolders.VScrollBar.Visible)
                    {
                        totalWidth -= _gridShareHolders.VScrollBar.Width;
                    }

                    // The count column gets a third of the width, capped at 127, and the name
                    // column takes the rest. For example, 450 pixels gives count 150, capped to
                    // 127, and name 323. At 300 pixels, count is 100 and name is 200, because of
                    // integer division.
                    _gridShareHolders.Cols["count"].Width = totalWidth / 3;
                    if (_gridShareHolders.Cols["count"].Width > 127)
                    {
                        _gridShareHolders.Cols["count"].Width = 127;
                    }

                    _gridShareHolders.Cols["holder_name"].Width = totalWidth - _gridShareHolders.Cols["count"].Width;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void _gridShareHolders_CurRowChanged(object sender, EventArgs e)
        {
            try
            {
                // The key is either an id from the data or one of the total-row keys
                // ("totalShareHolder" or "totalCompany"), and it is passed to the screen unchanged
                // along with the displayed name.
                var selectedKey = _gridShareHolders.CurRow.Key;
                _mdiChildShareHolders.UpdateLeftControlContent(selectedKey, ConversionUtils.ToString(_gridShareHolders.Rows[selectedKey].Cells["holder_name"].Value));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region "Grid Update Controls"

        public void UpdateGrid(string selectedRowKey)
        {
            try
            {
                // Skips the rebuild when the grid has already been disposed, for example after the
                // screen closed.
                if (!_gridShareHolders.IsDisposed)
                {
                    // Captions are switched before the rows are rebuilt, so the headers match the
                    // mode the data is drawn from.
                    UpdateGridColumnsCaption();

                    UpdateGridData(selectedRowKey);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void UpdateGridColumnsCaption()
        {
            try
            {
                // ShareHolders mode shows holder names with their counts. Any other mode shows
                // companies with their shares.
                if (_mdiChildShareHolders.ShareHolderType == TickerChartLive_Properties.EnumShareHolderOrCompany.ShareHolders)
                {
                    this._gridShareHolders.Cols["holder_name"].Text = TcTextTranslation.ArabizingFormText("_ShareHolders_", 24);
                    this._gridShareHolders.Cols["count"].Text = TcTextTranslation.ArabizingFormText("_Count_", 2);
                }
                else
                {
                    this._gridShareHolders.Cols["holder_name"].Text = TcTextTranslation.ArabizingFormText("_Companies_", 25);
                    this._gridShareHolders.Cols["count"].Text = TcTextTranslation.ArabizingFormText("_Shares_", 3);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void UpdateGridData(string selectedRowKey)
        {
            try
            {
                // Rows and sort state are both cleared so that rows and ordering from the previous
                // mode do not carry over.
                this._gridShareHolders.Rows.Clear();
                this._gridShareHolders.SortObject.Clear();

                if (_mdiChildShareHolders.ShareHolderType == TickerChartLive_Properties.EnumShareHolderOrCompany.ShareHolders)
                {
                    // The total row is added first and shows how many entries the dictionary holds
                    // (its Count), not a sum of the count values.
                    var totalShareHolder = this._gridShareHolders.Rows.Add();
                    totalShareHolder.Key = "totalShareHolder";
                    totalShareHolder.Cells["holder_name"].Value = TcTextTranslation.ArabizingFormText("_Total_", 4);
                    totalShareHolder.Cells["count"].Value = _mdiChildShareHolders.ShareHoldersOperations.ShareHoldersBasicInformation.Count;

                    foreach (var shareHolder in _mdiChildShareHolders.ShareHoldersOperations.ShareHoldersBasicInformation.Values)
                    {
                        var row = this._gridShareHolders.Rows.Add();
                        row.Key = shareHolder.id;
                        // Names go through the right-to-left helper, which is given the Arabic
                        // flag, before display.
                        row.Cells["holder_name"].Value = TextUtils.InforceRightToLeftDirectionForArarbicString(Common.GlobalFlags.IsArabic, shareHolder.holder_name);
                        row.Cells["count"].Value = shareHolder.count;
                    }
                }
                else
                {
                    // Company mode mirrors the branch above, but uses a different total-row key,
                    // so a caller's selectedRowKey must match the active mode.
                    var totalShareHolder = this._gridShareHolders.Rows.Add();
                    totalShareHolder.Key = "totalCompany";
                    totalShareHolder.Cells["holder_name"].Value = TcTextTranslation.ArabizingFormText("_Total_", 5);
                    totalShareHolder.Cells["count"].Value = _mdiChildShareHolders.ShareHoldersOperations.CompaniesBasicInformation.Count;

                    foreach (var company in _mdiChildShareHolders.ShareHoldersOperations.CompaniesBasicInformation.Values)
                    {
                        var row = this._gridShareHolders.Rows.Add();
                        row.Key = company.id;
                        row.Cells["holder_name"].Value = TextUtils.InforceRightToLeftDirectionForArarbicString(Common.GlobalFlags.IsArabic, company.company_name);
                        row.Cells["count"].Value = company.count;
                    }
                }

                // Freezing one row keeps the total row pinned at the top while the data rows
                // scroll.
                this._gridShareHolders.FrozenArea.RowCount = 1;
                // selectedRowKey must be a data id or the total-row key of the current mode,
                // because the current row is looked up by that key.
                this._gridShareHolders.CurRow = this._gridShareHolders.Rows[selectedRowKey];
                this._gridShareHolders.CurRow.Selected = true;
                this._gridShareHolders.CurRow.EnsureVisible();

                // Widths are recomputed after filling, because the row count decides whether the
                // vertical scroll bar shows and so how much width is left.
                OnGridResize(_gridShareHolders, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Returns the company id for a ticker, or an empty string when the ticker is unknown or an
        /// error occurs. The cache is built on first use from CompaniesBasicInformation. If that
        /// data is empty, the cache stays empty and a rebuild is tried on each call. A duplicate
        /// ticker makes Add throw partway through; the error is logged, an empty string is
        /// returned, and the partly filled cache is kept for later calls.
        /// </summary>
        public string GetCompanyIdByTicker(string ticker)
        {
            try
            {
                if (_dicCompaniesTickersId.Count <= 0)
                {
                    foreach (var shareHolder in _mdiChildShareHolders.ShareHoldersOperations.CompaniesBasicInformation.Values)
                    {
                        _dicCompaniesTickersId.Add(shareHolder.ticker, shareHolder.id);
                    }
                }

                if (_dicCompaniesTickersId.ContainsKey(ticker))
                {
                    return _dicCompaniesTickersId[ticker];
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // Reached when the ticker is not in the cache or when an exception was logged.
            return string.Empty;
        }

        #endregion

    }
}
