/*
 * Edits one user watchlist: a name box plus a grid that holds the watchlist's companies in order,
 * with buttons to add companies through a modal dialog, remove them, and move rows up or down.
 * Companies enter the grid through LoadCompanies, which turns symbols into company records and
 * rebuilds every row. They leave it through GetSelectedSymbols, which reads row keys in on-screen
 * order, so once loaded the grid itself is the working state. TrySave checks the name and the
 * company count against the services and builds a result only when every check passes. Child
 * controls are built in code at a fixed design size, then sized and placed from the real size in
 * the Load handler, with positions mirrored for Arabic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;
using Common.Market;

using TickerChartLive.Views.Dialogs.Watchlist;

using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TextTranslation;

using FenvoVo;
using FenvoVo.Forms.MessageBox;
using FenvoVo.Forms.MessageBox.Service;

using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;

namespace TickerChartLive.Views.Controls.Watchlist
{
    public partial class WatchlistContainerControl : UserControl
    {
        private FenvoVo.CustomControls.CustomGroupBox mGroupBoxWatchlist = null;

        private FenvoVo.CustomControls.CustomLabel mLabelName = null;
        internal FenvoVo.CustomControls.CustomTextBox mTextBoxWatchlistName = null;
        private FenvoVo.CustomControls.CustomHelpButton mButtonNameHelp = null;

        private FenvoVo.CustomControls.CustomLabel mLabelCompanies = null;
        private FenvoVo.CustomControls.CustomHorizentalSeparator mSeparatorCompanySelection = null;

        private Panel mAvailableCompaniesContainer = null;
        private FenvoVo.CustomControls.CustomGridControl.CustomGrid mGridAvailableCompanies = null;

        private FenvoVo.CustomControls.CustomLabel mLabelSelectedCompaniesCount = null;
        private FenvoVo.CustomControls.CustomTextButton mButtonMoveCompanyDown = null;
        private FenvoVo.CustomControls.CustomTextButton mButtonMoveCompanyUp = null;
        private FenvoVo.CustomControls.CustomTextButton mButtonAdd = null;
        private FenvoVo.CustomControls.CustomTextButton mButtonRemove = null;

        private FenvoVo.CustomControls.CustomLoadingPanel mLoadingPanel = null;

        /// <summary>
        /// Company records from the last LoadCompanies call. FillSelectedCompanies builds rows from
        /// this list, but later removals and moves change only the grid, so the list can differ
        /// from what GetSelectedSymbols returns.
        /// </summary>
        private List<CompanyRowInfo> mSelectedCompaniesInfosList = null;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose. The child controls are added to
        /// Controls, not to this container.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Signature of the event raised, with no arguments, when the companies dialog reports a
        /// cancel.
        /// </summary>
        public delegate void EditCompaniesCanceledEventHandler();

        /// <summary>
        /// Indicates that cancel pressed on companies edit dalog, used by view controller to handle recreating the container if needed
        /// </summary>
        public event EditCompaniesCanceledEventHandler EditCompaniesCanceled;

        /// <summary>
        /// Used to pop the Edit companies dialog right after creating a new container as if the user pressed add company button to add a new watchlist
        /// </summary>
        public bool ShowEditWatchlistCompaniesDialog
        {
            // Write-only. Assigning true opens the companies dialog at once, modally, through the
            // same handler as the add button, so the assignment returns only after the dialog
            // closes. Assigning false does nothing.
            set
            {
                if (value)
                {
                    BtnAdd_Click(null, null);
                }
            }
        }

        public WatchlistContainerControl()
        {
            // Force load MarketsInfoService
            MarketsInfoService.Instance.ToString();

            // InitializeComponent runs first so the control has its 570 x 525 size before
            // InitDesigner creates the children. The texts, the mirroring and the grid columns
            // below all need those children to exist.
            InitializeComponent();
            InitDesigner();

            SetControlsText();
            // Mirrors the design positions. The Load handler sets positions again from the final
            // size and then calls UpdateLayout once more.
            UpdateLayout();

            // The columns must exist before LoadCompanies, because FillSelectedCompanies writes
            // cells by the keys Symbol, Name and CategoryName.
            PrepareAvailableCompaniesGrid();

            this.Load += WatchlistContainerControl_Load;
        }

        /// <summary>
        /// Put the correct texts on the controls (considering translation)
        /// </summary>
        private void SetControlsText()
        {
            mLabelName.Text = TcTextTranslation.ArabizingFormText("اسم القائمة", 9);
            mLabelCompanies.Text = TcTextTranslation.ArabizingFormText("الشركات", 51);
            // The custom text buttons show their caption through ButtonText, while the labels use
            // Text.
            mButtonMoveCompanyDown.ButtonText = TcTextTranslation.ArabizingFormText("تحريك لأسفل", 53);
            mButtonMoveCompanyUp.ButtonText = TcTextTranslation.ArabizingFormText("تحريك لأعلى", 54);
            mButtonAdd.ButtonText = TcTextTranslation.ArabizingFormText("إضافة", 55);
            mButtonRemove.ButtonText = TcTextTranslation.ArabizingFormText("حذف", 56);
        }

        /// <summary>
        /// Changes the layout of the controls in case RTL language is used
        /// </summary>
        private void UpdateLayout()
        {
            // Does nothing unless Arabic is on. Otherwise each direct child of the control, of the
            // group box and of the companies panel is mirrored as newX = parentWidth - x - width,
            // keeping its Y. Example: mLabelName at x 10, width 100, inside the 569-wide group box
            // moves to 569 - 10 - 100 = 459.
            if (GlobalFlags.IsArabic)
            {
                // RightToLeft is inherited by child controls that don't set their own, so text
                // direction flips along with the manual repositioning.
                this.RightToLeft = RightToLeft.Yes;

                //Form controls
                foreach (Control childControl in this.Controls)
                {
                    childControl.Location = new Point(this.Width - childControl.Location.X - childControl.Width, childControl.Location.Y);
                }

                //User Watchlist Group box controls
                foreach (Control childControl in mGroupBoxWatchlist.Controls)
                {
                    childControl.Location = new Point(mGroupBoxWatchlist.Width - childControl.Location.X - childControl.Width, childControl.Location.Y);
                }

                //Companies Panel
                foreach (Control childControl in mAvailableCompaniesContainer.Controls)
                {
                    // The panel's only child is the grid, which is docked to fill it, so docking
                    // decides the grid's final bounds.
                    childControl.Location = new Point(this.Width - childControl.Location.X - childControl.Width, childControl.Location.Y);
                }
            }
        }

        public void ShowLoadingImage()
        {
            // The loading panel has the group box's bounds and sits above it in z-order, so
            // showing it covers the whole editor.
            mLoadingPanel.ShowLoadingImage();
        }

        public void HideLoadingImage()
        {
            mLoadingPanel.HideLoadingImage();
            // Repaints the control and its children right away once the loading panel is hidden.
            Refresh();
        }
        /// <summary>
        /// Check the conditions if the watchlist can be saved if yes the watchlist will be returned else null will be reruened
        /// </summary>
        /// <returns></returns>
        public bool TrySave(string watchlistID, out UserWatchlistInfo watchlistInfo)
        {
            // Stays null on every false return; only a full pass through the checks builds the
            // info.
            watchlistInfo = null;
            // Trimmed, so a name made only of spaces counts as empty, and the trimmed form is the
            // one validated and saved.
            string watchlistName = mTextBoxWatchlistName.Text.Trim();
            //Check if watchlist name is empty
            if (string.IsNullOrEmpty(watchlistName))
            {
                // The checks run in order: empty name, invalid name, name already in use, too many
                // companies. The first one that fails shows an error box owned by ParentForm and
                // returns false.
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("لا يمكن حفظ القائمة", 0), "", TcTextTranslation.ArabizingFormText("يجب إدخال إسم القائمة", 18)), ParentForm, false);
                mTextBoxWatchlistName.Focus();
                return false;
            }

            string errorMessage = null;

            if (NameValidatorService.Instance.IsValidName(watchlistName, out errorMessage) == false)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("لا يمكن حفظ القائمة", 0), "", errorMessage), ParentForm, false);
                return false;
            }

            // Only this failure and the empty-name failure put focus back on the name box.
            if (NameValidatorService.Instance.IsNameUsed(WatchlistsService.Instance, watchlistID, watchlistName, out errorMessage))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("لا يمكن حفظ القائمة", 0), "", errorMessage), ParentForm, false);
                mTextBoxWatchlistName.Focus();
                return false;
            }

            // Symbols come from the grid rows in display order, so removals and moves made since
            // loading are included. The limit test is strict: a count equal to the maximum passes.
            List<string> selescteWatchlistSymbols = GetSelectedSymbols();
            if (selescteWatchlistSymbols.Count > WatchlistsService.Instance.MaxAllowedCompaniesPerUserWatchlist)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("لا يمكن حفظ القائمة", 0), "", string.Format(TcTextTranslation.ArabizingFormText("القائمة تحتوي {0} شركة وهو أكثر من مسموح {1}", 47), selescteWatchlistSymbols.Count, WatchlistsService.Instance.MaxAllowedCompaniesPerUserWatchlist)), ParentForm, false);
                return false;
            }

            // OK to save, let's gather the info
            watchlistInfo = new UserWatchlistInfo();
            // Nothing on the control changes here. The caller receives the ID, the trimmed name
            // and the ordered symbols.
            watchlistInfo.ID = watchlistID;
            watchlistInfo.Name = watchlistName;
            watchlistInfo.Symbols = selescteWatchlistSymbols;

            return true;
        }

        private List<string> GetSelectedSymbols()
        {
            // Reads row keys, which FillSelectedCompanies sets to the full Symbol rather than the
            // shown SymbolWithoutAbrv. An empty grid yields an empty list.
            List<string> symbols = new List<string>();

            foreach (iGRow companyRow in mGridAvailableCompanies.Rows)
            {
                symbols.Add(companyRow.Key);
            }

            return symbols;
        }

        /// <summary>
        /// Fills the controls with available data from the watchlist info
        /// </summary>
        /// <param name="watchlistInfo"></param>
        public void LoadWatchlistDetails(UserWatchlistInfo watchlistInfo)
        {
            // A null info leaves the name box and the grid as they are.
            if (watchlistInfo == null)
            {
                return;
            }

            mTextBoxWatchlistName.Text = watchlistInfo.Name;

            LoadCompanies(watchlistInfo.Symbols);
        }

        public void LoadCompanies(List<string> selectedSymbols)
        {
            // Replaces the whole grid content, so any removals or reorders not yet saved are lost.
            mSelectedCompaniesInfosList = WatchListCompanies(selectedSymbols);

            FillSelectedCompanies();
        }

        /// <summary>
        /// Fill watchlist grid with companeis infos from thier symbols
        /// </summary>
        /// <param name="companies"></param>
        /// <returns></returns>
        private List<CompanyRowInfo> WatchListCompanies(List<string> companies)
        {
            List<CompanyRowInfo> companiesInfos = new List<CompanyRowInfo>();

            // Symbols that MarketsInfoService has no company info for are skipped silently. They
            // drop out of the grid and out of any later save. Duplicates are kept as given.
            foreach (string symbol in companies)
            {
                CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                if (companyInfo != null)
                {
                    companiesInfos.Add(companyInfo);
                }
            }

            return companiesInfos;
        }

        /// <summary>
        /// Initializes the grid of available companies
        /// </summary>
        private void PrepareAvailableCompaniesGrid()
        {
            // Each column takes its caption, width and numbers-font flag from
            // AvailableColumnsService by key. The key given to AddDefaultColumn is the one that
            // FillSelectedCompanies and UpdateGridColumnsWidth look up.
            AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo("Symbol", true);
            iGCol symbolCol = mGridAvailableCompanies.AddDefaultColumn("Symbol", columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, true, false);
            symbolCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            symbolCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            // Sizing and moving are turned off so users can't change the widths that
            // UpdateGridColumnsWidth computes.
            symbolCol.AllowSizing = false;
            symbolCol.AllowMoving = false;

            columnInfo = AvailableColumnsService.Instance.GetColumnInfo("Name", true);
            iGCol nameCol = mGridAvailableCompanies.AddDefaultColumn("Name", columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, true, false);
            nameCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            nameCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            // The service width is replaced by a fixed 281. UpdateGridColumnsWidth keeps Name at
            // 281 and splits the rest between the other two columns.
            nameCol.Width = 281;
            nameCol.AllowSizing = false;
            nameCol.AllowMoving = false;

            columnInfo = AvailableColumnsService.Instance.GetColumnInfo("CategoryName", true);
            iGCol categoryCol = mGridAvailableCompanies.AddDefaultColumn("CategoryName", columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, true, false);
            categoryCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            categoryCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            categoryCol.Width = 170;
            categoryCol.AllowSizing = false;
            categoryCol.AllowMoving = false;

            mGridAvailableCompanies.ShowVerticalGridlines = true;
            // Gridline and selection colors are read from the application properties once, here,
            // when the control is built.
            mGridAvailableCompanies.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

            mGridAvailableCompanies.ShowHorizontalGridlines = true;
            mGridAvailableCompanies.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            mGridAvailableCompanies.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            mGridAvailableCompanies.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            mGridAvailableCompanies.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            mGridAvailableCompanies.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Fills the available companies grid with the selects symbols
        /// </summary>
        private void FillSelectedCompanies()
        {
            // Clear, then setting Count, creates empty rows that the loop fills by index.
            mGridAvailableCompanies.Rows.Clear();
            mGridAvailableCompanies.Rows.Count = mSelectedCompaniesInfosList.Count;

            for (int indx = 0; indx < mSelectedCompaniesInfosList.Count; indx++)
            {
                CompanyRowInfo Company = mSelectedCompaniesInfosList[indx];

                iGRow companyRow = mGridAvailableCompanies.Rows[indx];

                // Key holds the full symbol used for saving and for looking rows up on remove and
                // move. Tag holds the name. The Symbol cell shows SymbolWithoutAbrv.
                companyRow.Key = Company.Symbol;
                companyRow.Tag = Company.Name;
                companyRow.Cells["Symbol"].Value = Company.SymbolWithoutAbrv;
                companyRow.Cells["Name"].Value = Company.Name;
                // Category is dereferenced without a null check.
                companyRow.Cells["CategoryName"].Value = Company.Category.Name;
            }

            // The count label and column widths are redone after the row count changes, since the
            // vertical scrollbar can appear or disappear with it.
            UpdateVisibleRowsCountText();

            UpdateGridColumnsWidth();
        }
        /// <summary>
        /// Enables the buttons in case a company has been selected
        /// </summary>
        private void UpdateControlsEnableState()
        {
            // True when there is any whole-row or cell selection. This runs only on grid
            // mouse-down and after a removal, so the buttons follow the last of those.
            bool enableButtons = mGridAvailableCompanies.SelectedRows.Count > 0 || mGridAvailableCompanies.SelectedCells.Count > 0;

            mButtonMoveCompanyDown.Enabled = enableButtons;
            mButtonMoveCompanyUp.Enabled = enableButtons;
            mButtonRemove.Enabled = enableButtons;
        }

        private void UpdateGridColumnsWidth()
        {
            // The Name column keeps 281 and the other two share what is left. Example: a 553-wide
            // grid with no scrollbar gives (553 - 0 - 281) / 2 = 136 each. With a 17-wide
            // scrollbar it gives (553 - 17 - 281) / 2 = 127, because integer division drops the
            // half.
            int scrollBarWidth = mGridAvailableCompanies.VScrollBar.Visible == false ? 0 : mGridAvailableCompanies.VScrollBar.Width;

            int nameColWidth = (mGridAvailableCompanies.Width - scrollBarWidth - 281) / 2;

            foreach (iGCol col in mGridAvailableCompanies.Cols)
            {
                // Columns are matched by key, and any column without one of these keys keeps its
                // width.
                switch (col.Key)
                {
                    case "Symbol":
                        {
                            col.Width = nameColWidth;
                            break;
                        }
                    case "Name":
                        {
                            col.Width = 281;
                            break;
                        }
                    case "CategoryName":
                        {
                            col.Width = nameColWidth;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Updates the companies count selection message
        /// </summary>
        private void UpdateVisibleRowsCountText()
        {
            // The count comes from the grid rows, so it reflects removals. BtnRemove_Click calls
            // this after each single row it removes.
            mLabelSelectedCompaniesCount.Text = string.Format(TcTextTranslation.ArabizingFormText("الشركات المختارة {0} / 100", 17), GetSelectedSymbols().Count);
        }

        /// <summary>
        /// Displays cells backgorund colors depending on the type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridAvailableCompanies_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            // The cell is fetched by the row and column indexes the grid passes in the event
            // arguments.
            iGCell cellInRow = mGridAvailableCompanies.Cells[e.RowIndex, e.ColIndex];
            if (cellInRow == null)
            {
                return;
            }

            int gridRowIndex = e.RowIndex;

            // index company row
            if (MarketsInfoService.Instance.IsIndex(cellInRow.RowKey))
            {
                e.BackColor = ObtaRia.Main.CurrentTheme.Grid_Index_BackColor;
                e.ForeColor = ObtaRia.Main.CurrentTheme.Grid_Index_ForeColor;
            }
            else
            {
                // alternative row color
                e.BackColor = ((gridRowIndex % 2) == 0) ? ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1 : ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2;
            }
        }

        /// <summary>
        /// Updates the controls of the grid selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="mouseEventArgs"></param>
        void GridAvailableCompanies_MouseDown(object sender, MouseEventArgs mouseEventArgs)
        {
            // Runs on every mouse press in the grid so that the move and remove buttons follow the
            // selection.
            UpdateControlsEnableState();
        }

        /// <summary>
        /// Opens the available companies dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BtnAdd_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current grid symbols in their current order.
            EditWatchlistCompaniesDialog dialog = new EditWatchlistCompaniesDialog(GetSelectedSymbols());
            dialog.EditCompaniesCanceled += EditWatchlistCompaniesDialog_Canceled;

            // OK reloads the grid from the dialog's SelectedSymbols, replacing every row. Any
            // other result leaves the grid unchanged, and a cancel is reported separately through
            // the forwarded event.
            if (dialog.ShowDialog(ParentForm) == DialogResult.OK)
            {
                // User pressed OK, reload selected companies grid
                LoadCompanies(dialog.SelectedSymbols);
            }
        }

        /// <summary>
        /// Propagates the event from the edit dialog
        /// </summary>
        private void EditWatchlistCompaniesDialog_Canceled()
        {
            // The null check skips raising the event when nothing is subscribed.
            if (EditCompaniesCanceled != null)
            {
                EditCompaniesCanceled();
            }
        }

        /// <summary>
        /// Removes the selected symbols from the grid and updates the visible rows count
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BtnRemove_Click(object sender, EventArgs e)
        {
            // All symbols are gathered before any row is removed, so the selection collections are
            // read only while the grid is unchanged.
            List<string> rowsToBeRemoved = new List<string>();

            foreach (iGRow row in mGridAvailableCompanies.SelectedRows)
            {
                string symbol = row.Key;
                if (string.IsNullOrEmpty(symbol) == false)
                {
                    rowsToBeRemoved.Add(symbol);
                }
            }

            foreach (iGCell cell in mGridAvailableCompanies.SelectedCells)
            {
                string symbol = cell.RowKey;
                // The Contains check adds each row once, even when several of its cells are
                // selected or the whole row is selected too.
                if (string.IsNullOrEmpty(symbol) == false && rowsToBeRemoved.Contains(symbol) == false)
                {
                    rowsToBeRemoved.Add(symbol);
                }
            }


            int indexToBeSelected = 0;
            foreach (string symbol in rowsToBeRemoved)
            {
                // The index is looked up by key on each pass, because every RemoveAt shifts later
                // rows up by one.
                int index = mGridAvailableCompanies.Rows[symbol].Index;
                mGridAvailableCompanies.Rows.RemoveAt(index);
                // After the loop this holds the index of the last row removed.
                indexToBeSelected = index;

                UpdateVisibleRowsCountText();

                UpdateGridColumnsWidth();
            }

            // The row now at that index gets selected, or the one before it when the removed row
            // was last. Example: with 5 rows, removing row 4 leaves 4 rows, and since 4 > 3 row 3
            // is selected. Removing row 1 instead selects the row that was row 2. With nothing to
            // remove, the index stays 0 and row 0 is selected.
            if (mGridAvailableCompanies.Rows.Count > 0)
            {
                if (indexToBeSelected <= (mGridAvailableCompanies.Rows.Count - 1))
                {
                    mGridAvailableCompanies.Rows[indexToBeSelected].Selected = true;
                }
                else
                {
                    mGridAvailableCompanies.Rows[indexToBeSelected - 1].Selected = true;
                }
            }

            UpdateControlsEnableState();
        }

        /// <summary>
        /// Moves the selected cell/row down in the selected companies grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BtnMoveCompanyDown_Click(object sender, EventArgs e)
        {
            // A single whole-row selection takes priority. With several selected rows or none, the
            // row of the first selected cell is used. With no selection nothing happens.
            if (mGridAvailableCompanies.SelectedRows.Count == 1)
            {
                iGRow selectedRow = mGridAvailableCompanies.SelectedRows[0];
                int selectedRowIndex = mGridAvailableCompanies.SelectedRows[0].Index;
                int rowsCount = mGridAvailableCompanies.Rows.Count - 1;

                // Both conditions exclude the last row, so the last row doesn't move. The row is
                // found by its key and passed the target selectedRowIndex + 2; a row at index 3 is
                // passed 5.
                if (selectedRowIndex != rowsCount && selectedRowIndex < rowsCount)
                {
                    mGridAvailableCompanies.Rows[selectedRow.Key].Move(selectedRowIndex + 2);
                }
            }
            else if (mGridAvailableCompanies.SelectedCells.Count > 0)
            {
                iGCell selectedCell = mGridAvailableCompanies.SelectedCells[0];
                int selectedCompanyIndex = selectedCell.RowIndex;
                int rowsCount = mGridAvailableCompanies.Rows.Count - 1;

                if (selectedCompanyIndex != rowsCount && selectedCompanyIndex < rowsCount)
                {
                    mGridAvailableCompanies.Rows[selectedCell.RowKey].Move(selectedCompanyIndex + 2);
                }
            }
        }

        /// <summary>
        /// Moves the selected cell/row up in the selected companies grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BtnMoveCompanyUp_Click(object sender, EventArgs e)
        {
            // Same selection priority as moving down.
            if (mGridAvailableCompanies.SelectedRows.Count == 1)
            {
                iGRow selectedRow = mGridAvailableCompanies.SelectedRows[0];
                int selectedRowIndex = selectedRow.Index;

                // Row 0 stays put. Otherwise the row is found by key and passed the target index -
                // 1; a row at index 3 is passed 2.
                if (selectedRowIndex > 0)
                {
                    mGridAvailableCompanies.Rows[selectedRow.Key].Move(selectedRowIndex - 1);
                }
            }
            else if (mGridAvailableCompanies.SelectedCells.Count > 0)
            {
                iGCell selectedCell = mGridAvailableCompanies.SelectedCells[0];
                int selectedCompanyIndex = selectedCell.RowIndex;

                if (selectedCompanyIndex > 0)
                {
                    mGridAvailableCompanies.Rows[selectedCell.RowKey].Move(selectedCompanyIndex - 1);
                }
            }
        }

        void WatchlistContainerControl_Load(object sender, EventArgs e)
        {
            // Sizes come from the control's final size. At 570 x 525 the group box and loading
            // panel become 569 x 524, the companies panel 553 x 410, and the count label 553 - 310
            // = 243 wide.
            mGroupBoxWatchlist.Size = new Size(this.Width - 1, this.Height - 1);
            mLoadingPanel.Size = mGroupBoxWatchlist.Size;
            mAvailableCompaniesContainer.Size = new Size(this.Width - 17, this.Height - 115);
            mLabelSelectedCompaniesCount.Width = mAvailableCompaniesContainer.Width - 310;

            mGroupBoxWatchlist.Left = 1;
            mLabelName.Left = 10;
            // The name box starts 50 px right of the label. With the label at 10..110, the box
            // starts at 160 and the help button at 160 + 300 + 10 = 470.
            mTextBoxWatchlistName.Left = mLabelName.Right + 50;
            mButtonNameHelp.Left = mTextBoxWatchlistName.Right + 10;

            mLabelCompanies.Left = 10;
            mAvailableCompaniesContainer.Left = mLabelSelectedCompaniesCount.Left = 10;
            // The buttons are chained 10 px apart after the count label. With the label ending at
            // 253 and each button 65 wide, they start at 263, 338, 413 and 488.
            mButtonMoveCompanyDown.Left = mLabelSelectedCompaniesCount.Right + 10;
            mButtonMoveCompanyUp.Left = mButtonMoveCompanyDown.Right + 10;
            mButtonAdd.Left = mButtonMoveCompanyUp.Right + 10;
            mButtonRemove.Left = mButtonAdd.Right + 10;

            // The buttons and the count label sit 8 px below the companies panel: 80 + 410 + 8 =
            // 498 at design size.
            int currentButtonsTopPoint = mAvailableCompaniesContainer.Bottom + 8;

            FenvoVo.CustomControls.CustomTextButton[] compannyButtons = { mButtonRemove, mButtonAdd, mButtonMoveCompanyUp, mButtonMoveCompanyDown };

            foreach (FenvoVo.CustomControls.CustomTextButton button in compannyButtons)
            {
                button.Top = currentButtonsTopPoint;
            }

            mLabelSelectedCompaniesCount.Top = currentButtonsTopPoint;

            // Column widths are recomputed for the new grid size, since the docked grid follows
            // the panel.
            UpdateGridColumnsWidth();

            // Mirroring runs last so that it applies to the positions just set.
            UpdateLayout();
        }



        #region Designer Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Child controls in Controls are disposed by the base Control.Dispose; only the
            // components container needs disposing here.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls at the designer size of 570 x 525; the Load handler then
        /// sizes and places them from the control's final size.
        /// </summary>
        private void InitDesigner()
        {
            mGroupBoxWatchlist = new FenvoVo.CustomControls.CustomGroupBox();
            mLabelName = new FenvoVo.CustomControls.CustomLabel();
            mTextBoxWatchlistName = new FenvoVo.CustomControls.CustomTextBox();
            mButtonNameHelp = new FenvoVo.CustomControls.CustomHelpButton(VideoTutorialID.watchlist);
            mLabelCompanies = new FenvoVo.CustomControls.CustomLabel();
            mSeparatorCompanySelection = new FenvoVo.CustomControls.CustomHorizentalSeparator();
            mAvailableCompaniesContainer = new Panel();
            mGridAvailableCompanies = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
            mLabelSelectedCompaniesCount = new FenvoVo.CustomControls.CustomLabel();
            mButtonMoveCompanyDown = new FenvoVo.CustomControls.CustomTextButton();
            mButtonMoveCompanyUp = new FenvoVo.CustomControls.CustomTextButton();
            mButtonAdd = new FenvoVo.CustomControls.CustomTextButton();
            mButtonRemove = new FenvoVo.CustomControls.CustomTextButton();
            mLoadingPanel = new FenvoVo.CustomControls.CustomLoadingPanel();

            // Layout is suspended while the children are configured. ResumeLayout(false) resumes
            // it without forcing an immediate layout pass.
            this.SuspendLayout();
            // 
            // mLabelName
            // 
            mLabelName.BackColor = Color.Transparent;
            mLabelName.Location = new Point(10, 18);
            mLabelName.Name = "mLabelName";
            mLabelName.Size = new Size(100, 18);
            mLabelName.NonResizableFont = true;
            // 
            // mTextBoxWatchlistName
            // 
            mTextBoxWatchlistName.Location = new Point(160, 15);
            mTextBoxWatchlistName.Name = "mTextBoxWatchlistName";
            mTextBoxWatchlistName.Size = new Size(300, 24);
            mTextBoxWatchlistName.TabIndex = 0;
            mTextBoxWatchlistName.NonResizableFont = true;
            // 
            // mButtonNameHelp
            // 
            mButtonNameHelp.BackColor = Color.Transparent;
            mButtonNameHelp.Location = new Point(470, 17);
            mButtonNameHelp.Name = "mButtonNameHelp";
            // 
            // mLabelCompanies
            // 
            mLabelCompanies.BackColor = Color.Transparent;
            mLabelCompanies.Location = new Point(10, 55);
            mLabelCompanies.Name = "mLabelCompanies";
            mLabelCompanies.Size = new Size(100, 18);
            mLabelCompanies.NonResizableFont = true;
            // 
            // mSeparatorCompanySelection
            // 
            mSeparatorCompanySelection.Location = new Point(115, 64);
            mSeparatorCompanySelection.Name = "mSeparatorCompanySelection";
            mSeparatorCompanySelection.Size = new Size(443, 1);
            // 
            // mGridAvailableCompanies
            // 
            mGridAvailableCompanies.Dock = DockStyle.Fill;
            mGridAvailableCompanies.Name = "mGridAvailableCompanies";
            mGridAvailableCompanies.TabIndex = 1;
            mGridAvailableCompanies.CellDynamicFormatting += GridAvailableCompanies_CellDynamicFormatting;
            mGridAvailableCompanies.MouseDown += GridAvailableCompanies_MouseDown;
            // 
            // mAvailableCompaniesContainer
            // 
            mAvailableCompaniesContainer.Location = new Point(10, 80);
            mAvailableCompaniesContainer.Name = "mAvailableCompaniesContainer";
            mAvailableCompaniesContainer.Size = new Size(553, 410);
            mAvailableCompaniesContainer.Controls.Add(mGridAvailableCompanies);
            // 
            // mLabelSelectedCompaniesCount
            // 
            mLabelSelectedCompaniesCount.BackColor = Color.Transparent;
            mLabelSelectedCompaniesCount.Location = new Point(10, 498);
            mLabelSelectedCompaniesCount.Name = "mLabelSelectedCompaniesCount";
            mLabelSelectedCompaniesCount.Size = new Size(243, 18);
            mLabelSelectedCompaniesCount.NonResizableFont = true;
            // 
            // company buttons
            // 
            mButtonMoveCompanyDown.Name = "mButtonMoveCompanyDown";
            mButtonMoveCompanyDown.Size = new Size(65, 22);
            mButtonMoveCompanyDown.ButtonClicked += BtnMoveCompanyDown_Click;
            mButtonMoveCompanyUp.Name = "mButtonMoveCompanyUp";
            mButtonMoveCompanyUp.Size = new Size(65, 22);
            mButtonMoveCompanyUp.ButtonClicked += BtnMoveCompanyUp_Click;
            mButtonAdd.Name = "mButtonAdd";
            mButtonAdd.Size = new Size(65, 22);
            mButtonAdd.ButtonClicked += BtnAdd_Click;
            mButtonRemove.Name = "mButtonRemove";
            mButtonRemove.Size = new Size(65, 22);
            mButtonRemove.ButtonClicked += BtnRemove_Click;
            // 
            // mGroupBoxWatchlist
            // 
            mGroupBoxWatchlist.BackColor = Color.Transparent;
            mGroupBoxWatchlist.Location = new Point(1, 0);
            mGroupBoxWatchlist.Name = "mGroupBoxWatchlist";
            mGroupBoxWatchlist.Size = new Size(569, 524);
            mGroupBoxWatchlist.Controls.Add(mLabelName);
            mGroupBoxWatchlist.Controls.Add(mTextBoxWatchlistName);
            mGroupBoxWatchlist.Controls.Add(mButtonNameHelp);
            mGroupBoxWatchlist.Controls.Add(mLabelCompanies);
            mGroupBoxWatchlist.Controls.Add(mSeparatorCompanySelection);
            mGroupBoxWatchlist.Controls.Add(mAvailableCompaniesContainer);
            mGroupBoxWatchlist.Controls.Add(mLabelSelectedCompaniesCount);
            mGroupBoxWatchlist.Controls.Add(mButtonMoveCompanyDown);
            mGroupBoxWatchlist.Controls.Add(mButtonMoveCompanyUp);
            mGroupBoxWatchlist.Controls.Add(mButtonAdd);
            mGroupBoxWatchlist.Controls.Add(mButtonRemove);
            // 
            // mLoadingPanel
            // 
            mLoadingPanel.Location = new Point(1, 0);
            mLoadingPanel.Name = "mLoadingPanel";
            mLoadingPanel.Size = new Size(569, 524);
            // Hidden until ShowLoadingImage. It is added before the group box, so it sits above it
            // in z-order and covers it when shown.
            mLoadingPanel.Visible = false;

            this.Controls.Add(mLoadingPanel);
            this.Controls.Add(mGroupBoxWatchlist);
            this.ResumeLayout(false);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(570, 525);
            this.BackColor = Color.Transparent;
        }
        #endregion
    }
}
