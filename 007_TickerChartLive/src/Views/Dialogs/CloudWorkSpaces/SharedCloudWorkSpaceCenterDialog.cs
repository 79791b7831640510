/*
 * Shows the subscribers of one cloud workspace in a grid and lets the user add, edit, remove,
 * filter and sort them. The constructor builds the controls, toolbar, columns and context menu.
 * The Load handler then asks WorkSpaceOnCloudService for the subscriber list, and its callback
 * stores the returned workspace in _workSpaceInfo and calls PopulateSubscribers.
 * PopulateSubscribers rebuilds every row from _workSpaceInfo through the status and search
 * filters, keeps one button per row in DicOfButtons for the custom draw handlers, and appends a
 * total row. Adds and edits confirmed with OK, and confirmed deletes, set HasChanged and lead to a
 * server refetch; a delete refetches only after its update succeeds, while filter changes only
 * rebuild from the data already held.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ControlPaint;
using TickerChartLive.Loaders.CloudWorkSpace;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive_Properties;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.MovableToolbar;
using FenvoVo.Menu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using FenvoVo.Menu.ContextMenu;
using WorkspacesAccessTypes = TickerChartLive.Services.CloudWorkSpaces.WorkSpace_AccessType;


namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
    /// <summary>
    /// Implements IContextMenuInfo so the shared context menu control can query the dialog; of
    /// those members only GetGrid returns real data here.
    /// </summary>
    public class SharedCloudWorkSpaceCenterDialog : CustomForm, IContextMenuInfo
    {
        /// <summary>
        /// Set to true as soon as an add or edit dialog returns OK or a delete is confirmed, and
        /// never reset, so HasChanged tells the caller that the subscriber list may differ from
        /// when the dialog opened.
        /// </summary>
        private bool _hasChanged;
        /// <summary>
        /// Raised by a header click on the column that is already sorted descending, and consumed
        /// by the next BeforeContentsSorted, which then drops the grid sort and rebuilds the rows
        /// instead of sorting them.
        /// </summary>
        private bool _noRealSort;
        /// <summary>
        /// Holds the default sort, Expire_On descending, set up in the constructor;
        /// PopulateSubscribers calls its Sort after every rebuild so new rows follow that order.
        /// </summary>
        public NoRealTimeSort GridSorter;
        private EnumSharedStatus _sharedStatus;
        private string _filterText;
        /// <summary>
        /// Fixed in the constructor from whether a workspace was passed in, while _workSpaceInfo
        /// later changes with the workspace selector and with each server reply.
        /// </summary>
        private bool _openedWithWorkSpace;
        private CloudWorkSpaceInfo _workSpaceInfo;

        internal CustomGrid CustGrid;
        internal CustomLoadingPanel CustomLoadingPanel1;
        internal NoteBarControl Note_Bar;

        /// <summary>
        /// One CustomGridButton per shown subscriber row, keyed by the row key, which is the
        /// subscriber's Mobile; it is cleared and refilled together with the rows in
        /// PopulateSubscribers and read by the Action column's custom draw.
        /// </summary>
        public Dictionary<string, CustomGridButton> DicOfButtons = new Dictionary<string, CustomGridButton>();
        /// <summary>
        /// Holds the same four theme icons in the same order as CustGrid.ImageList, so an
        /// ImageIndex from the grid maps to the matching entry in IGrid1_CellDrawnImage.
        /// </summary>
        private List<Image> _images;
        /// <summary>
        /// True until the first successful subscriber fetch; together with _openedWithWorkSpace it
        /// makes that first load open the add-subscriber flow once.
        /// </summary>
        private bool _firstTime;

        private CustomToolbar _mainToolbar;
        private FlatToolbarItem _workSpaceSelection;
        private FlatToolbarItem _toolbarAdd;
        private FlatToolbarItem _toolbarFilterStatus;
        private FlatToolbarItem _toolbarRefresh;
        private CustomSearchTextBox txtSearchText;
        private ContextMenuSymbolControl _contextMenu_symbol;
        private FlatContextMenuSubItem ContextMenuSymbolEdit;
        private FlatContextMenuSubItem ContextMenuSymbolDelete;
        private FlatMenuStripSeparator ContextMenuSymbolSeparator1;
        private FlatContextMenuSubItem ContextMenuColumnAutoReSize;

        public bool HasChanged
        {
            get { return _hasChanged; }
        }

        /// <summary>
        /// Status filter read by IsFilterPassed; setting it does not rebuild the grid, so callers
        /// follow it with PopulateSubscribers.
        /// </summary>
        public EnumSharedStatus SharedStatus
        {
            get { return _sharedStatus; }
            set { _sharedStatus = value; }
        }

        /// <summary>
        /// Search text read by IsFilterPassed, where null or empty turns the search filter off;
        /// like SharedStatus, changing it does not rebuild the grid by itself.
        /// </summary>
        public string FilterText
        {
            get { return _filterText; }
            set { _filterText = value; }
        }

        /// <summary>
        /// A null argument opens the dialog in selector mode, where BuildToolbar picks the first
        /// editable workspace; a non-null one fixes the workspace, hides the selector and opens the
        /// add flow after the first load.
        /// </summary>
        public SharedCloudWorkSpaceCenterDialog(CloudWorkSpaceInfo cloudWorkSpaceInfo = null)
        {
            _firstTime = true;
            _openedWithWorkSpace = cloudWorkSpaceInfo != null;
            _workSpaceInfo = cloudWorkSpaceInfo;
            InitializeComponent();
            // InitDesigner must run before the remaining setup steps, because each of them uses
            // CustGrid, _mainToolbar or Note_Bar, which it creates.
            InitDesigner();
            ShowMaxButton = false;
            ShowMinButton = false;
            IsResizable = false;
            SetControlsDirection();
            // SetControlsText reads _workSpaceInfo.Title only when a workspace was passed in,
            // which lets it run before BuildToolbar fills _workSpaceInfo in selector mode.
            SetControlsText();
            UpdateLayout();
            BuildToolbar();
            InitMainGrid();
            BuildContextMenuSymbol();
            // The sorter has to exist before Load, because PopulateSubscribers calls
            // GridSorter.SortGrid.Sort on every rebuild.
            GridSorter = new NoRealTimeSort(CustGrid);
            GridSorter.SortGrid.SortObject.Add("Expire_On");
            GridSorter.SortGrid.SortObject[0].SortOrder = iGSortOrder.Descending;
            // The first fetch starts from Load, when the form and its handle exist; both server
            // callbacks check the handle before touching the form.
            Load += frm_SharedCloudWorkSpaceCenter_Load;
        }

        /// <summary>
        /// Creates the grid, loading panel and note bar, wires every grid event used by this
        /// dialog, sets the grid's appearance, and docks the four controls into the form.
        /// </summary>
        private void InitDesigner()
        {
            CustGrid = new CustomGrid();
            CustGrid.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
            CustGrid.CustomDrawCellForeground += IGrid1_CustomDrawCellForeground;
            CustGrid.CellDrawnImage += IGrid1_CellDrawnImage;
            CustGrid.CellDoubleClick += IGrid1_MouseDoubleClick;
            CustGrid.CellMouseDown += IGrid1_CellMouseDown;
            CustGrid.CustomSort += IGrid1_CustomSort;
            CustGrid.ColHdrClick += IGrid1_ColHdrClick;
            CustGrid.BeforeContentsSorted += IGrid1_BeforeContentsSorted;
            CustGrid.CustomDrawCellGetWidth += IGrid1_CustomDrawCellGetWidth;

            CustomLoadingPanel1 = new CustomLoadingPanel();
            Note_Bar = new NoteBarControl();
            Note_Bar.PerformAction += noteFilter_PerformAction;

            ((System.ComponentModel.ISupportInitialize) (CustGrid)).BeginInit();
            // The grid's BeginInit and SuspendLayout hold back initialization and layout while the
            // properties below are set; EndInit and ResumeLayout(false) at the end release them
            // together.
            SuspendLayout();

            CustGrid.BorderStyle = iGBorderStyle.None;
            CustGrid.Header.Appearance = iGControlPaintAppearance.Professional;
            CustGrid.Header.DrawSystem = false;
            CustGrid.Header.HotTrackForeColor = Color.Empty;
            CustGrid.Header_BackColor1 = Color.Empty;
            CustGrid.Header_BackColor2 = Color.Empty;
            CustGrid.Header_ForeColor = Color.Empty;
            CustGrid.HorizontalGridlinesColor = SystemColors.ControlDark;
            CustGrid.HotTracking = false;
            CustGrid.LayoutObject.Flags = iGLayoutFlags.CellToolTipText | iGLayoutFlags.ColToolTipText |
                                          iGLayoutFlags.RowToolTipText | iGLayoutFlags.FilteringVisibleColsOnly;
            CustGrid.Name = "SBPDialog_Grid";
            CustGrid.PageCapacity = 300;
            CustGrid.RowHeader.Appearance = iGControlPaintAppearance.Professional;
            CustGrid.RowHeader.DrawSystem = false;
            CustGrid.RowHeader.Visible = true;
            CustGrid.RowHeader.Width = 37;
            CustGrid.ScrollBarSettings.Appearance = iGControlPaintAppearance.Professional;
            CustGrid.ScrollBarSettings.UseXPStyles = false;
            CustGrid.SelCellsBackColorNoFocus = SystemColors.Highlight;
            CustGrid.SelCellsForeColor = Color.Empty;
            CustGrid.SelCellsForeColorNoFocus = Color.Empty;
            // MultiExtended lets several rows be selected; ContextMenuSymbol_Opening treats more
            // than one selected row as a multi-selection and hides edit and delete for it.
            CustGrid.SelectionMode = iGSelectionMode.MultiExtended;
            CustGrid.ShowHorizontalGridlines = true;
            CustGrid.ShowVerticalGridlines = true;
            CustGrid.SingleClickEdit = true;
            CustGrid.Dock = DockStyle.Fill;
            CustGrid.Location = new Point(5, 63);
            CustGrid.Size = new Size(710, 313);
            CustGrid.TabIndex = 39;
            CustGrid.VerticalGridlinesColor = SystemColors.ControlDark;

            _mainToolbar = new CustomToolbar();
            _mainToolbar.Dock = DockStyle.Top;
            _mainToolbar.Size = new Size(330, 30);

            // CustomLoadingPanel1
            CustomLoadingPanel1.Location = new Point(0, 0);
            CustomLoadingPanel1.Dock = DockStyle.Fill;

            Note_Bar.Dock = DockStyle.Bottom;
            Note_Bar.Location = new Point(0, 425);
            Note_Bar.Name = "Alert_Note_Bar";
            Note_Bar.Size = new Size(674, 20);
            Note_Bar.TabIndex = 30;

            // WinForms docks children from the end of Controls toward the start;
            // ValidateNoteVisibility's BringToFront later moves CustGrid to the start, so it is
            // docked last and fills what the toolbar and note bar leave.
            Controls.Add(CustomLoadingPanel1);
            Controls.Add(_mainToolbar);
            Controls.Add(CustGrid);
            Controls.Add(Note_Bar);
            ((System.ComponentModel.ISupportInitialize) (CustGrid)).EndInit();
            ResumeLayout(false);
        }

        private void SetControlsDirection()
        {
            // Only the Arabic interface changes anything: the form and the toolbar switch to
            // right-to-left, and other languages keep the defaults.
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            RightToLeft = RightToLeft.Yes;
            _mainToolbar.RightToLeft = RightToLeft;
        }

        private void SetControlsText()
        {
            string formTitle;
            // In selector mode the title is fixed, and with a workspace passed in the format gets
            // its Title; switching workspaces later in the selector does not update the title.
            if (!_openedWithWorkSpace)
            {
                formTitle = TcTextTranslation.ArabizingFormText("TextSharedCloudWorkSpacesDialogTitle1", 0);
            }
            else
            {
                formTitle = string.Format(
                    TcTextTranslation.ArabizingFormText("TextSharedCloudWorkSpacesDialogTitleSubscribers", 24),
                    _workSpaceInfo.Title);
            }
            TitleText = formTitle;
            // The note bar's action message is wired to noteFilter_PerformAction, so clicking it
            // clears every filter.
            Note_Bar.NoteMessage = TcTextTranslation.ArabizingFormText("TextSharedWorkspaceDialog_NoMoreItemsToAdd", 1);
            Note_Bar.ActionMessage = TcTextTranslation.ArabizingFormText("TextSharedWorkspaceDialog_ShowAll", 2);
        }

        private void SetControlsProperties()
        {
            // The note bar starts hidden at load; ValidateNoteVisibility shows it again whenever a
            // status or search filter is active.
            Note_Bar.Visible = false;
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            // Mirrors the grid's left offset for right-to-left: with Width 1000, grid width 710
            // and X 5, the new X is 1000 - 710 - 5 = 285, keeping the same 5 pixel margin on the
            // right.
            CustGrid.Location = new Point(Width - CustGrid.Size.Width - CustGrid.Location.X, CustGrid.Location.Y);
        }

        private void frm_SharedCloudWorkSpaceCenter_Load(object sender, EventArgs e)
        {
            // The grid stays empty after this until GetWorkSpaceSubscribers_CallBack arrives and
            // fills it.
            SetControlsProperties();
            RefreshWorkSpaceSubscribers();
        }

        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            int rowIndex = e.RowIndex;
            e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

            var columnColors = new clsMarketWatchColumnColor(
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
            // Row 0 counts as even, row 1 as odd and so on, so row 3 gets the Odd colors; these
            // assignments replace the plain default colors set at the top of the handler.
            e.BackColor = (rowIndex%2 != 0) ? columnColors.Odd_BackColor : columnColors.Even_BackColor;
            e.ForeColor = (rowIndex%2 != 0) ? columnColors.Odd_ForeColor : columnColors.Even_ForeColor;
        }

        private void IGrid1_CellDrawnImage(object sender, iGCellDrawnImageEventArgs e)
        {
            // ImageIndex indexes _images, which InitMainGrid fills in the same order as the grid's
            // ImageList, so valid indexes run from 0 to 3.
            e.DrawnImage = _images[e.ImageIndex];
        }

        private void IGrid1_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            // The last row is the total row added by PopulateSubscribers; it has no key, button or
            // AuxValue2, so nothing is custom drawn there and the AuxValue2 casts below depend on
            // this early return.
            if (e.RowIndex == CustGrid.Rows.Count - 1)
            {
                return;
            }
            iGCell cell = CustGrid.Cells[e.RowIndex, e.ColIndex];
#region Subscribers Data Grid Reasons

            // The Action cell draws the row's button from DicOfButtons; rows without a key or
            // without a button stay blank. Bounds, minimum size and label are set on every paint
            // because the cell's bounds are only known in this event.
            if (cell.ColKey == "Action")
            {
                if (cell.RowKey == null)
                {
                    return;
                }
                if (!DicOfButtons.ContainsKey(cell.RowKey))
                {
                    return;
                }
                var btn = DicOfButtons[cell.RowKey];
                btn.ClientRectangle = e.Bounds;
                btn.MinimumSize = 55;
                btn.Text = TcTextTranslation.ArabizingFormText("TextSharedWorkspaceDialog_Edit", 16);
                btn.DrawMe(e.Graphics);
                return;
            }

            if (cell.ColKey == "Downloaded")
            {
                // AuxValue2 holds the subscriber's Downloaded flag set in PopulateSubscribers,
                // which picks the opened or not-opened icon.
                var downloaded = (bool) cell.AuxValue2;
                var downloadedImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_NotOpened;
                if (downloaded)
                {
                    downloadedImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_Opened;
                }
                // Centers the icon with integer division: for bounds X 100 and width 85 and a 16
                // pixel icon, X is 100 + 42 - 8 = 134; Y is centered the same way.
                e.Graphics.DrawImage(downloadedImage, e.Bounds.X + e.Bounds.Width/2 - downloadedImage.Width/2,
                    e.Bounds.Y + e.Bounds.Height/2 - downloadedImage.Height/2, downloadedImage.Width,
                    downloadedImage.Height);
            }

            if (cell.ColKey == "Reason")
            {
                var strText = ConversionUtils.ToString(cell.Value);
                // AuxValue2 holds the expired flag computed in PopulateSubscribers; the cell's
                // Value holds the translated status text drawn next to the icon.
                var expired = (bool) cell.AuxValue2;
                var image = ObtaRia.Main.CurrentTheme.AlertActiveIcon;
                if (expired)
                {
                    image = ObtaRia.Main.CurrentTheme.AlertExpiredIcon;
                }
                // A new brush is made for each painted cell and disposed in the finally block,
                // even when drawing throws.
                var mainBrush = new SolidBrush(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                try
                {
                    RectangleF rect;
                    if (GlobalFlags.IsArabic)
                    {
                        // Right-to-left puts the icon 5 pixels from the right edge and ends the
                        // text rectangle before it: for width 125 and a 16 pixel icon, the icon
                        // sits at X + 104 and the text gets 125 - 10 - 16 = 99 pixels.
                        e.Graphics.DrawImage(image, e.Bounds.X + e.Bounds.Width - image.Width - 5,
                            e.Bounds.Y + e.Bounds.Height/2 - image.Height/2,
                            image.Width, image.Height);
                        rect = new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 10 - image.Width, e.Bounds.Height);
                    }
                    else
                    {
                        e.Graphics.DrawImage(image, e.Bounds.X + 5, e.Bounds.Y + e.Bounds.Height/2 - image.Height/2,
                            image.Width,
                            image.Height);
                        // Left-to-right puts the icon 5 pixels in and starts the text after it:
                        // for width 125 and a 16 pixel icon, the text starts at X + 26 and is 125
                        // - 5 - 16 = 104 pixels wide.
                        rect = new RectangleF(e.Bounds.X + 10 + image.Width, e.Bounds.Y, e.Bounds.Width - 5 - image.Width,
                            e.Bounds.Height);
                    }
                    // NoWrap keeps the status on one line inside the rectangle, and the Arabic
                    // interface adds right-to-left text direction.
                    var centeredStringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.CommonText,
                        StringAlignment.Near, StringAlignment.Center,
                        GlobalFlags.IsArabic
                            ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft
                            : StringFormatFlags.NoWrap);
                    e.Graphics.DrawString(strText, CustGrid.GetColumnFont(e.RowIndex, e.ColIndex, false), mainBrush, rect,
                        centeredStringFormat);
                }
                finally
                {
                    if (mainBrush != null)
                    {
                        mainBrush.Dispose();
                    }
                }
            } 
#endregion
        }

        private void IGrid1_MouseDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.UserDoubleClickOnEditingAWorkspaceSubscriberFromGrid, "",
                "");
            // The row Tag is the WorkSpaceSubscriberInfo stored by PopulateSubscribers; the total
            // row has no Tag, and EditRecord returns on null, so double-clicking that row does
            // nothing.
            var subscriber = (WorkSpaceSubscriberInfo) CustGrid.Rows[e.RowIndex].Tag;
            EditRecord(subscriber);
        }

        private void IGrid1_CellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            // Records the clicked cell so that Opening, edit and delete all read the same row
            // through CurRowIndex and CurColIndex. A left click in column 0, the Action column
            // added first and not movable, opens the menu at the mouse like a right click does.
            CustGrid.CurRowIndex = e.RowIndex;
            CustGrid.CurColIndex = e.ColIndex;
            if (e.ColIndex == 0 && e.Button == MouseButtons.Left)
            {
                _contextMenu_symbol.Show(CustGrid, e.MousePos);
            }
        }

        private void IGrid1_CustomSort(object sender, iGCustomSortEventArgs e)
        {
            // Compares Value1 and Value2 for the grid's sort, where a negative result puts Value1
            // first; the direction is read from the column's entry in CustGrid.SortObject.
            string key = CustGrid.Cols[e.ColIndex].Key;
            iGSortObject sortObject = CustGrid.SortObject;
            if (key == "Expire_On")
            {
                // Expire_On cells hold dates formatted with GlobalFlags.DateFormat, so they are
                // parsed back before comparing. A value that fails to parse becomes MaxValue when
                // ascending and MinValue when descending, which places it after every real date in
                // both directions.
                if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                {
                    DateTime dtMinDate = DateTime.MaxValue;
                    DateTime dtMaxDate = DateTime.MaxValue;
                    DateTime date;
                    DateTime date2;
                    if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out date))
                    {
                        dtMinDate = date;
                    }
                    if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out date2))
                    {
                        dtMaxDate = date2;
                    }
                    e.Result = dtMinDate.CompareTo(dtMaxDate);
                    return;
                }
                DateTime dtMinDate2 = DateTime.MinValue;
                DateTime dtMaxDate2 = DateTime.MinValue;
                DateTime date3;
                DateTime date4;
                if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out date3))
                {
                    dtMinDate2 = date3;
                }
                if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out date4))
                {
                    dtMaxDate2 = date4;
                }
                e.Result = dtMinDate2.CompareTo(dtMaxDate2);
                return;
            }
            // Other columns compare as text, ignoring case in the current culture, after empty
            // values are handled apart.
            var valueText1 = ConversionUtils.ToString(e.Value1);
            var valueText2 = ConversionUtils.ToString(e.Value2);
            // Two empty values count as equal and keep their relative place.
            if (string.IsNullOrEmpty(valueText1) && string.IsNullOrEmpty(valueText2))
            {
                e.Result = 0;
                return;
            }
            if (string.IsNullOrEmpty(valueText1))
            {
                // An empty Value1 returns 1 when ascending and -1 when descending, so that with
                // the descending order applied it still goes last; the check for an empty Value2
                // below mirrors this.
                e.Result = (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending) ? 1 : -1;
                return;
            }
            if (string.IsNullOrEmpty(valueText2))
            {
                e.Result = (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending) ? -1 : 1;
                return;
            }
            e.Result = string.Compare(valueText1, valueText2, StringComparison.CurrentCultureIgnoreCase);
        }

        private void IGrid1_ColHdrClick(object sender, iGColHdrClickEventArgs e)
        {
            // A click on a column that is already the first sort key in descending order marks the
            // coming sort as not real, so that click returns the rows to the GridSorter order
            // instead of sorting them again.
            if (CustGrid.SortObject.Count > 0 && CustGrid.SortObject[0].ColIndex == e.ColIndex &&
                CustGrid.SortObject[0].SortOrder == iGSortOrder.Descending)
            {
                _noRealSort = true;
            }
        }

        private void IGrid1_BeforeContentsSorted(object sender, EventArgs e)
        {
            if (!_noRealSort)
            {
                return;
            }
            // Clearing the flag before rebuilding lets the Sort call inside PopulateSubscribers
            // pass through this handler without being cancelled again.
            _noRealSort = false;
            CustGrid.SortObject.Clear();
            ResetSorting();
        }

        public void noteFilter_PerformAction(object sender, EventArgs e)
        {
            // The note bar's action, shown only while a filter is active, resets both filters
            // through ClearFilter.
            ClearFilter();
        }

        private void IGrid1_CustomDrawCellGetWidth(object sender, iGCustomDrawCellGetWidthEventArgs e)
        {
            iGCell cell = CustGrid.Cells[e.RowIndex, e.ColIndex];
            // Only the Reason column needs a custom width, because its icon is drawn by hand next
            // to the text.
            if (cell.ColKey == "Reason")
            {
                // Adds 26 pixels for the icon and margins to the measured text and rounds up: text
                // 57.3 pixels wide gives 83.3, so the width is 84.
                var witdth = e.G.MeasureString(cell.Text, CustGrid.GetColumnFont(e.RowIndex, e.ColIndex, false)).Width +
                               26;
                e.Width = (int) Math.Ceiling(witdth);
            }
        }

        #region Clear filter

        /// <summary>
        /// Setting the search box back to its default text raises TextChanged, which clears
        /// FilterText and rebuilds if the text changed; the final PopulateSubscribers makes the
        /// status reset show even when the text was already the default.
        /// </summary>
        private void ClearFilter()
        {
            SharedStatus = EnumSharedStatus.All;
            txtSearchText.Text = (txtSearchText.DefaultText);
            _toolbarFilterStatus.Image = null;
            _toolbarFilterStatus.ItemText = TcTextTranslation.ArabizingFormText("TextCompanyNews_Filter_Type", 10);
            PopulateSubscribers();
        }

        #endregion

        #region Delete

        private void DeleteRecord(WorkSpaceSubscriberInfo subscriberInfo)
        {
            // A null subscriber, which the total row gives, and an offline state both stop here
            // before anything is sent; offline shows an error box instead.
            if (subscriberInfo == null)
            {
                return;
            }
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("TitleUnableToDeleteDBS", 0), "",
                        TcTextTranslation.ArabizingFormText("TextNoInternetSession", 18)), this);
                return;
            }
            if (
                MessageBoxService.ShowMessageBox(
                    new YesNoQuestionMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("TitleRemoveWorkSpaceSubscriber", 0), "",
                        TcTextTranslation.ArabizingFormText("TextSureRemovalSubscriber", 17)), this) == DialogResult.Yes)
            {
                // The new list is a copy of Subscribers without this subscriber, and the full list
                // is sent; the subscriber comes from a row Tag taken from this same list, so
                // Remove finds it. _workSpaceInfo is only replaced after the server confirms.
                var newSubscribers = new List<WorkSpaceSubscriberInfo>(_workSpaceInfo.Subscribers);
                newSubscribers.Remove(subscriberInfo);
                ShowLoadingImage();
                // The flag is set before the server answers, so it stays true even if the update
                // then fails.
                _hasChanged = true;
                WorkSpaceOnCloudService.Instance.UpdateWorkSpaceSubscribers(_workSpaceInfo, newSubscribers,
                    UpdateWorkSpaceSubscribersCallBack);
            }
        }

        private void UpdateWorkSpaceSubscribersCallBack(CloudWorkSpacesResponse<bool> response)
        {
            // The reply can arrive after the dialog was closed or disposed; in that case it is
            // dropped without touching any control.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            // An expired session closes the dialog with Cancel instead of showing an error.
            if (response.IsSessionExpired)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            if (!response.IsSuccess)
            {
                WorkSpaceOnCloudService.Instance.ShowErrorMessage(this, response.CloudWorkSpacesErrorCode);
                // On failure the loading panel is hidden here, because no PopulateSubscribers
                // follows to hide it.
                HideLoadingImage();
                return;
            }
            // On success the workspace is fetched again from the service by Name, and
            // RefreshWorkSpaceSubscribers reloads the subscribers, keeping the loading panel up
            // until that reply is handled.
            _workSpaceInfo = WorkSpaceOnCloudService.Instance.GetCloudWorkSpaceByName(_workSpaceInfo.Name);
            RefreshWorkSpaceSubscribers();
        }

        #endregion

        #region Edit

        private void EditRecord(WorkSpaceSubscriberInfo subscriberInfo)
        {
            // Null, which the total row gives, and an offline state both end the edit; offline
            // shows an error box first.
            if (subscriberInfo == null)
            {
                return;
            }
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("TitleUnableToEditSubscribers", 0), "",
                        TcTextTranslation.ArabizingFormText("TextNoInternetSession", 18)), this);
                return;
            }
            var addEditSBPDialog = new AddEditWorkSpaceSubscriberDialog(_workSpaceInfo, subscriberInfo);
            // Only OK from the edit dialog counts as a change; any other result leaves HasChanged
            // and the grid as they are.
            if (addEditSBPDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            _hasChanged = true;
            RefreshWorkSpaceSubscribers();
        }
        #endregion

        /// <summary>
        /// Applies the status filter first: Expired drops active subscribers, Active drops expired
        /// ones, and All keeps both. A search text then keeps the subscriber only if
        /// StringSearchUtil.CheckIfSubsequenceExists matches FilterText against Mobile or against
        /// Name.
        /// </summary>
        private bool IsFilterPassed(WorkSpaceSubscriberInfo subscriberInfo, bool isExpired)
        {
            // Status filter
            if ((SharedStatus == EnumSharedStatus.Expired) && !isExpired)
            {
                return false;
            }
            if ((SharedStatus == EnumSharedStatus.Active) & isExpired)
            {
                return false;
            }
            // Search text filter
            if (!string.IsNullOrEmpty(FilterText))
            {
                if (!StringSearchUtil.CheckIfSubsequenceExists(FilterText, subscriberInfo.Mobile) &&
                    !StringSearchUtil.CheckIfSubsequenceExists(FilterText, subscriberInfo.Name))
                {
                    return false;
                }
            }
            return true;
        }

        #region Populate Subscribers

        /// <summary>
        ///     fills the grid with the subscribers of the current workspace
        ///     that pass the status and search filters, followed by a total row
        /// </summary>
        private void PopulateSubscribers()
        {
            try
            {
                // Rows and buttons are cleared together, so DicOfButtons never holds a button for
                // a row that no longer exists.
                CustGrid.Rows.Clear();
                DicOfButtons.Clear();
                ValidateNoteVisibility();

                foreach (var subscriberInfo in _workSpaceInfo.Subscribers)
                {
                    // Expiry compares with the date part of the server's current date, so a
                    // subscriber whose ExpiryDate falls on today's date is still active and one
                    // from the day before is expired.
                    var isExpired = subscriberInfo.ExpiryDate < AuthorizationSessionService.Instance.CurrentServerDate.Date;
                    if (IsFilterPassed(subscriberInfo, isExpired))
                    {
                        var row = CustGrid.Rows.Add();
                        // The row key is the Mobile, which is also the DicOfButtons key used by
                        // the Action column's draw.
                        row.Key = subscriberInfo.Mobile;
                        row.Tag = subscriberInfo;

                        row.Cells["WorkSpace"].Value = _workSpaceInfo.Title;
                        row.Cells["Name"].Value = subscriberInfo.Name;
                        if (GlobalFlags.IsArabic)
                        {
                            // In the Arabic layout the number is rearranged: with Mobile
                            // "CountryCode55-1234", removing the literal gives "55-1234",
                            // splitting gives "55" and "1234", and the cell shows "1234
                            // 55CountryCode".
                            string[] numberParts = subscriberInfo.Mobile
                                .Replace("CountryCode", "")
                                .Split('-');
                            string firstNumberPart = numberParts[0];
                            string secondNumberPart = numberParts[1];
                            row.Cells["Phone_Number"].Value = secondNumberPart + " " +
                                                              firstNumberPart + "CountryCode";
                        }
                        else
                        {
                            // In other languages hyphens become spaces, so "55-1234" shows as "55
                            // 1234".
                            row.Cells["Phone_Number"].Value = subscriberInfo.Mobile.Replace("-", " ");
                        }
                        row.Cells["Downloaded"].AuxValue2 = subscriberInfo.Downloaded;
                        row.Cells["Reason"].AuxValue2 = isExpired;
                        row.Cells["Reason"].Value = isExpired
                            ? TcTextTranslation.ArabizingFormText("TextWorkspace_Status_Expired", 8)
                            : TcTextTranslation.ArabizingFormText("TextWorkspace_Status_Active", 9);
                        row.Cells["Expire_On"].Value =
                            ConversionUtils.ToString(subscriberInfo.ExpiryDate.ToString(GlobalFlags.DateFormat));
                        iGCell cellAction = row.Cells["Action"];
                        var btnAction = new CustomGridButton(row.Key);
                        // cellAction.RowKey is the row key set above, so the button is stored
                        // under the subscriber's Mobile.
                        DicOfButtons.Add(cellAction.RowKey, btnAction);
                        btnAction.DrawBorder = true;
                    }
                }

                // The total row is added after the loop with no Key or Tag; the draw handler finds
                // it as the last row, while the double click and the context menu find it by its
                // null Tag.
                iGRow row2 = CustGrid.Rows.Add();
                row2.Cells["WorkSpace"].Value = TcTextTranslation.ArabizingFormText("TextMarketFilterTotal", 16);
                // DicOfButtons.Count equals the number of subscriber rows that passed the filters,
                // so the total shows the filtered count and not the whole list.
                row2.Cells["Name"].Value = DicOfButtons.Count;
                row2.Sortable = false;

                // Reapplies the default Expire_On descending order to the rebuilt rows.
                GridSorter.SortGrid.Sort();
            }
            finally
            {
                // The loading panel is hidden even if building the rows throws, so the toolbar is
                // enabled again.
                HideLoadingImage();
            }
        }

        #endregion

        #region show/hid center WorkSpace No Matches To Add To List

        private void ValidateNoteVisibility()
        {
            // The note bar shows whenever a status or search filter is active, offering its
            // show-all action; BringToFront then keeps the grid docked last so it refills the
            // space the note bar leaves.
            Note_Bar.Visible = SharedStatus != EnumSharedStatus.All || !string.IsNullOrEmpty(FilterText);
            CustGrid.BringToFront();
        }

        #endregion

        #region Loading Layer

        private void ShowLoadingImage()
        {
            // The toolbar stays disabled while a request is pending, so no other fetch, filter or
            // add can start until HideLoadingImage runs.
            _mainToolbar.Enabled = false;
            CustomLoadingPanel1.ShowLoadingImage();
        }

        private void HideLoadingImage()
        {
             _mainToolbar.Enabled = true;
            CustomLoadingPanel1.HideLoadingImage();
        }

        #endregion

        #region initMainGrid

        private void InitMainGrid()
        {
            // Builds seven columns whose keys (Action, WorkSpace, Name, Phone_Number, Downloaded,
            // Reason, Expire_On) are what the rest of the dialog uses to find cells. AllowMoving
            // false keeps Action at index 0, which IGrid1_CellMouseDown relies on.
            iGCol col = CustGrid.AddDefaultColumn("Action", "", 75,false,false,false);
            col.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
            col.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            // Action, Downloaded and Reason use foreground custom draw, painted in
            // IGrid1_CustomDrawCellForeground.
            col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            col.AllowSizing = true;
            col.AllowMoving = false;

            iGCol col2 = CustGrid.AddDefaultColumn("WorkSpace",
                TcTextTranslation.ArabizingFormText("Title_Name", 3), 250,false,true,false);
            col2.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col2.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col2.AllowMoving = false;

            iGCol col3 = CustGrid.AddDefaultColumn("Name",
                TcTextTranslation.ArabizingFormText("Title_Mobile_Number", 5), 195 ,false,true,false);
            col3.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col3.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col3.AllowMoving = false;

            iGCol col4 = CustGrid.AddDefaultColumn("Phone_Number",
                TcTextTranslation.ArabizingFormText("TextServer", 4), 130 ,true,true,false);
            col4.AllowMoving = false;

            iGCol col5 = CustGrid.AddDefaultColumn("Downloaded",
                TcTextTranslation.ArabizingFormText("Title_Action", 28), 85 ,true,true,false);
            col5.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            col5.AllowMoving = false;

            iGCol col6 = CustGrid.AddDefaultColumn("Reason",
                TcTextTranslation.ArabizingFormText("Title_Status", 6), 125 ,false,true,false);
            col6.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col6.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col6.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            col6.AllowMoving = false;

            iGCol col7 = CustGrid.AddDefaultColumn("Expire_On", TcTextTranslation.ArabizingFormText("Title_Expiry_Date",
                7), 100, true, true, false);
            col7.AllowMoving = false;

            CustGrid.RowHeader.Visible = false;
            CustGrid.RowSelectionInCellMode = iGRowSelectionInCellModeTypes.ReplaceCells;
            CustGrid.HighlightSelCells = true;

            // Gridline and selection colors come from the application's grid settings and replace
            // the values set in InitDesigner.
            CustGrid.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustGrid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            CustGrid.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustGrid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            CustGrid.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustGrid.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustGrid.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustGrid.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            #region images

            // Both lists get the same four icons in the same order, because IGrid1_CellDrawnImage
            // reads _images by the grid's ImageList index.
            _images = new List<Image>();
            _images.Clear();
            _images.Add(ObtaRia.Main.CurrentTheme.AlertActiveIcon); //0
            _images.Add(ObtaRia.Main.CurrentTheme.AlertAchievedIcon); //1
            _images.Add(ObtaRia.Main.CurrentTheme.AlertExpiredIcon); //2
            _images.Add(ObtaRia.Main.CurrentTheme.AlertPausedIcon); //3

            CustGrid.ImageList = new ImageList();
            CustGrid.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.AlertActiveIcon); //0
            CustGrid.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.AlertAchievedIcon); //1
            CustGrid.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.AlertExpiredIcon); //2
            CustGrid.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.AlertPausedIcon); //3

            #endregion

            CustGrid.Refresh();
        }

        private void ResetSorting()
        {
            // Resetting the sort simply rebuilds the rows, and PopulateSubscribers reapplies the
            // GridSorter order.
            PopulateSubscribers();
        }

        #endregion

        #region getWorkSpaceSubscribers Asynchronously

        /// <summary>
        ///     Get the subscribers of the current workspace from server
        ///     and populate the grid.
        /// </summary>
        private void RefreshWorkSpaceSubscribers()
        {
            // The loading panel stays up until PopulateSubscribers or the callback's error path
            // hides it, so it is not hidden here.
            ShowLoadingImage();
            // The reply comes through GetWorkSpaceSubscribers_CallBack, which either fills the
            // grid or hides the loading panel after an error.
            WorkSpaceOnCloudService.Instance.GetWorkSpaceSubscribers(_workSpaceInfo, GetWorkSpaceSubscribers_CallBack);
        }

        private void GetWorkSpaceSubscribers_CallBack(CloudWorkSpacesResponse<CloudWorkSpaceInfo> response)
        {
            // The reply can arrive after the dialog was closed or disposed; then nothing is
            // touched.
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }
            if (response.IsSessionExpired)
            {
                // An expired session closes the dialog with Cancel.
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            if (!response.IsSuccess)
            {
                WorkSpaceOnCloudService.Instance.ShowErrorMessage(this, response.CloudWorkSpacesErrorCode);
                // On failure the panel is hidden here, because PopulateSubscribers is not reached.
                HideLoadingImage();
                return;
            }
            // The server's copy replaces the workspace, so later deletes and edits start from its
            // current Subscribers list.
            _workSpaceInfo = response.Data;
            PopulateSubscribers();
            // Only the first successful load of a dialog opened with a workspace starts the add
            // flow; a dialog opened in selector mode never does.
            if (_firstTime && _openedWithWorkSpace)
            {
                ToolbarAddNewSubscriberClick(null, null);
            }
            // The flag is cleared only on the success path, so if the first fetch fails, the next
            // successful one still opens the add flow.
            _firstTime = false;
        }

        #endregion

        #region buildToolbar

        private void BuildToolbar()
        {
            // Builds the toolbar items in display order: workspace selector, add, status filter,
            // refresh and search box, separated by separators.
            BackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_BackColor;
            _workSpaceSelection = new FlatToolbarItem();
            _workSpaceSelection.ItemText = (_workSpaceInfo != null) ? _workSpaceInfo.Title : "";
            _workSpaceSelection.ItemImage = ObtaRia.Main.CurrentTheme.WorkspaceIcon;
            _workSpaceSelection.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _workSpaceSelection.ImageTextSpacing = 5;
            // Selector visibility is decided before the loop below fills _workSpaceInfo, so it
            // reflects only whether the caller passed a workspace.
            _workSpaceSelection.Visible = _workSpaceInfo == null;
            _mainToolbar.MenuItems.Add(_workSpaceSelection);
            var flatToolbarSeparator_1 = new FlatToolbarSeparator();
            _mainToolbar.MenuItems.Add(flatToolbarSeparator_1);
            flatToolbarSeparator_1.Visible = _workSpaceInfo == null;
            if (_workSpaceInfo == null)
            {
                // In selector mode the list holds workspaces that are not shared to the user and
                // do not have read access, and the first of them becomes the current workspace.
                foreach (CloudWorkSpaceInfo cwsi in WorkSpaceOnCloudService.Instance.GetCloudWorkSpaces())
                {
                    if (!cwsi.IsSharedToMe && cwsi.AccessType != WorkspacesAccessTypes.Read)
                    {
                        if (_workSpaceInfo == null)
                        {
                            _workSpaceInfo = cwsi;
                            _workSpaceSelection.ItemText = _workSpaceInfo.Title;
                        }
                        // Each sub-item carries its CloudWorkSpaceInfo as Tag, which
                        // Toolbar_WorkSpace_Click reads back.
                        _workSpaceSelection.AddToolbarSubItem(cwsi.Title, cwsi, Toolbar_WorkSpace_Click);
                    }
                }
            }
            _toolbarAdd = new FlatToolbarItem();
            _toolbarAdd.ItemText = TcTextTranslation.ArabizingFormText("TextSharedWorkspaceDialog_Add", 12);
            _toolbarAdd.ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Add;
            _toolbarAdd.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _toolbarAdd.ImageTextSpacing = 5;
            _toolbarAdd.Click += ToolbarAddNewSubscriberClick;
            _mainToolbar.MenuItems.Add(_toolbarAdd);
            var flatToolbarSeparator_2 = new FlatToolbarSeparator();
            _mainToolbar.MenuItems.Add(flatToolbarSeparator_2);
            _toolbarFilterStatus = new FlatToolbarItem();
            _toolbarFilterStatus.ItemText = TcTextTranslation.ArabizingFormText("TextCompanyNews_Filter_Type", 10);
            _toolbarFilterStatus.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected;
            _toolbarFilterStatus.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _toolbarFilterStatus.ImageTextSpacing = 5;
            _mainToolbar.MenuItems.Add(_toolbarFilterStatus);
            // Each status sub-item carries its EnumSharedStatus as Tag, which Toolbar_Status_Click
            // casts back.
            _toolbarFilterStatus.AddToolbarSubItem(
                TcTextTranslation.ArabizingFormText("TextWorkspace_Status_All", 10), EnumSharedStatus.All,
                Toolbar_Status_Click).KeepImageSpace();
            _toolbarFilterStatus.AddSeparator();
            _toolbarFilterStatus.AddToolbarSubItem(
                TcTextTranslation.ArabizingFormText("TextWorkspace_Status_Active", 9), EnumSharedStatus.Active,
                Toolbar_Status_Click, ObtaRia.Main.CurrentTheme.AlertActiveIcon);
            _toolbarFilterStatus.AddToolbarSubItem(
                TcTextTranslation.ArabizingFormText("TextWorkspace_Status_Expired", 8), EnumSharedStatus.Expired,
                Toolbar_Status_Click, ObtaRia.Main.CurrentTheme.AlertExpiredIcon);
            var flatToolbarSeparator_3 = new FlatToolbarSeparator();
            _mainToolbar.MenuItems.Add(flatToolbarSeparator_3);
            _toolbarRefresh = new FlatToolbarItem();
            _toolbarRefresh.ItemText = TcTextTranslation.ArabizingFormText("TextSharedWorkspaceDialog_Refresh", 11);
            _toolbarRefresh.ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Refresh;
            _toolbarRefresh.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _toolbarRefresh.ImageTextSpacing = 5;
            _toolbarRefresh.Click += ToolbarRefreshClick;
            _mainToolbar.MenuItems.Add(_toolbarRefresh);
            _mainToolbar.MenuItems.Add(new FlatToolbarSeparator());
            txtSearchText = new CustomSearchTextBox(GlobalFlags.IsArabic,
                TcTextTranslation.ArabizingFormText("TextSharedWorkspaceDialog_Search", 29));
            txtSearchText.IsStreched = false;
            // Typing filters on every text change through TextBoxOnTextChanged, without waiting
            // for Enter.
            txtSearchText.TextChanged += TextBoxOnTextChanged;
            _mainToolbar.MenuItems.Add(txtSearchText);
        }

        #region toolbar

        private void ToolbarAddNewSubscriberClick(object sender, EventArgs e)
        {
            // First asks how to add. Adding from another workspace opens the list dialog, and
            // otherwise the new-subscriber dialog opens. Only OK marks a change and refetches. The
            // first load also calls this with null arguments, which it never reads.
            ServerLogger.Instance.LogAction(ServerLogMessageType.AddSubscribersToAWorkspace, "", "");
            var chooseAddingWorkSpaceSubscriberMethodDialog = new ChooseAddingWorkSpaceSubscriberMethodDialog();
            if (chooseAddingWorkSpaceSubscriberMethodDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            if (chooseAddingWorkSpaceSubscriberMethodDialog.SubscriberFromAnotherWorkSpace)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.UserChoosesToAddSubscriberFromBeingPreviouslySubscribedInAnotherWorkspace, "", "");
                var addEditSBFromSBList = new AddEditWorkSpaceSubscribersFromSubscribersListDialog(_workSpaceInfo);
                if (addEditSBFromSBList.ShowDialog(this) == DialogResult.OK)
                {
                    _hasChanged = true;
                    RefreshWorkSpaceSubscribers();
                }
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.UserChoosesToAddNewSubscriberToAWorkspace, "", "");
                var addEditSBP = new AddEditWorkSpaceSubscriberDialog(_workSpaceInfo, null);
                if (addEditSBP.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                _hasChanged = true;
                RefreshWorkSpaceSubscribers();
            }
        }

        private void Toolbar_WorkSpace_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.UserSelectsToViewSubscribersFromAnotherWorkspace, "", "");
            // Switching workspace fetches its subscribers from the server, while the status and
            // search filters stay as they were.
            _workSpaceInfo = (CloudWorkSpaceInfo) ((FlatToolbarSubItem) sender).Tag;
            _workSpaceSelection.ItemText = _workSpaceInfo.Title;
            RefreshWorkSpaceSubscribers();
        }

        private void Toolbar_Status_Click(object sender, EventArgs e)
        {
            // The Tag is the EnumSharedStatus set in BuildToolbar; the button takes the sub-item's
            // text and a selected icon for any status other than All.
            SharedStatus = (EnumSharedStatus) ((FlatToolbarSubItem) sender).Tag;
            ServerLogger.Instance.LogAction(ServerLogMessageType.UserSelectStatusFilterOption,
                SharedStatus.ToString(), "");
            _toolbarFilterStatus.ItemText = ConversionUtils.ToString(((FlatToolbarSubItem) sender).Text);
            _toolbarFilterStatus.ItemImage = (SharedStatus != EnumSharedStatus.All)
                ? ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Selected
                : ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected;
            PopulateSubscribers();
        }

        private void ToolbarRefreshClick(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.UserWantsToRefreshingWorkspaceSubscribers, "", "");
            // Offline, the refresh click is dropped silently and the current rows stay as they
            // are.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                return;
            }
            RefreshWorkSpaceSubscribers();
        }

        private void TextBoxOnTextChanged(object sender, EventArgs e)
        {
            // Returns when the text already equals the filter, such as after the box is reset. The
            // box's default text counts as no filter, so showing the default text sets FilterText
            // to empty and shows every row.
            if (txtSearchText.Text == FilterText)
            {
                return;
            }
            FilterText = "";
            if (!string.IsNullOrEmpty(txtSearchText.Text) && txtSearchText.Text != txtSearchText.DefaultText)
            {
                FilterText = txtSearchText.Text;
            }
            PopulateSubscribers();
        }

        #endregion

        #endregion

        #region buildContextMenu

        private void BuildContextMenuSymbol()
        {
            // The same menu serves right clicks through ContextMenuStrip and left clicks in the
            // Action column through IGrid1_CellMouseDown.
            _contextMenu_symbol = new ContextMenuSymbolControl(175,this);
            _contextMenu_symbol.Opening += ContextMenuSymbol_Opening;
            CustGrid.ContextMenuStrip = _contextMenu_symbol;

            ContextMenuSymbolEdit = _contextMenu_symbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText("CloudWorkspace_IGrid_EditSubscriber", 14),
                ObtaRia.Main.CurrentTheme.AlertsCenter_Small_Edit,
                null, ContextMenuSymbol_Edit_Click);
            ContextMenuSymbolDelete = _contextMenu_symbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText("CloudWorkspace_IGrid_RemoveSubscriber", 15),
                ObtaRia.Main.CurrentTheme.AlertsCenter_Small_Delete,
                null, ContextMenuSymbol_Delete_Click);
            ContextMenuSymbolSeparator1 = _contextMenu_symbol.AddSeparator();
            _contextMenu_symbol.AddItem_ExportTo(false, true);
            ContextMenuColumnAutoReSize = _contextMenu_symbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText("MarketWatch_IGrid_Column_Resize", 66),
                ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null,
                ContextMenuColumn_ColumnsAutoReSize_Click);
        }

        private void ContextMenuSymbol_Opening(object sender, CancelEventArgs e)
        {
            // The menu opens only over a real subscriber row: an empty grid, a mouse position
            // outside any row, a missing current row or one without a Tag, which the total row
            // lacks, each cancel it.
            if (CustGrid.Rows.Count < 1)
            {
                e.Cancel = true;
                return;
            }
            if (CustGrid.Rows.FromY(CustGrid.MouseLocation.Y) == null)
            {
                e.Cancel = true;
                return;
            }
            if (CustGrid.Rows[CustGrid.CurRowIndex] == null)
            {
                e.Cancel = true;
                return;
            }
            if (CustGrid.Rows[CustGrid.CurRowIndex].Tag == null)
            {
                e.Cancel = true;
                return;
            }
            var multipleRowsSelected = CustGrid.SelectedRows != null && CustGrid.SelectedRows.Count > 1;
            // With a single selection the last row, the total row, cancels the menu as well.
            if (!multipleRowsSelected && CustGrid.CurRowIndex == CustGrid.Rows.Count - 1)
            {
                e.Cancel = true;
                return;
            }
            // A multi-selection cannot open the menu from the Action column.
            bool isDefaultOrWatchlist = CustGrid.Cols[CustGrid.CurColIndex].Key == "Action";
            if (multipleRowsSelected && isDefaultOrWatchlist)
            {
                e.Cancel = true;
                return;
            }

            // The menu object is reused, so every item is made visible again before this opening's
            // rules hide some of them.
            ContextMenuSymbolEdit.Visible = true;
            ContextMenuSymbolDelete.Visible = true;
            _contextMenu_symbol.ContextMenuSymbol_ExportTo.Visible = true;
            _contextMenu_symbol.ContextMenuSymbol_ExportTo_Separator.Visible = true;
            ContextMenuColumnAutoReSize.Visible = true;
            ContextMenuSymbolSeparator1.Visible = true;
            // With several rows selected only export and column auto-resize remain, since edit and
            // delete work on one subscriber.
            if (multipleRowsSelected)
            {
                ContextMenuSymbolEdit.Visible = false;
                ContextMenuSymbolDelete.Visible = false;
                ContextMenuSymbolSeparator1.Visible = false;
                return;
            }
            if ((WorkSpaceSubscriberInfo) CustGrid.Rows[CustGrid.CurRowIndex].Tag == null)
            {
                e.Cancel = true;
            }
            else
            {
                // A single row opened from the Action column shows only edit and delete, hiding
                // export, auto-resize and their separators.
                _contextMenu_symbol.ContextMenuSymbol_ExportTo.Visible = !isDefaultOrWatchlist;
                _contextMenu_symbol.ContextMenuSymbol_ExportTo_Separator.Visible = !isDefaultOrWatchlist;
                ContextMenuColumnAutoReSize.Visible = !isDefaultOrWatchlist;
                ContextMenuSymbolSeparator1.Visible = !isDefaultOrWatchlist;
            }
        }

        private void ContextMenuSymbol_Edit_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.UserClickContextOptionToEditSubscriberInfoFromWorkspace, "", "");
            // Reads the row recorded by IGrid1_CellMouseDown; Opening has already cancelled the
            // menu for rows without a subscriber Tag.
            var subscriber = (WorkSpaceSubscriberInfo) CustGrid.Rows[CustGrid.CurRowIndex].Tag;
            EditRecord(subscriber);
        }

        private void ContextMenuSymbol_Delete_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.UserClickContextOptionToDeleteSubscriberFromWorkspace, "", "");
            // Uses the same current row as edit; a null Tag ends here before DeleteRecord.
            var subscriber = (WorkSpaceSubscriberInfo) CustGrid.Rows[CustGrid.CurRowIndex].Tag;
            if (subscriber == null)
            {
                return;
            }
            DeleteRecord(subscriber);
        }

        #endregion

        #region IContextMenuInfo implementation

        public void ContextMenuColumn_ColumnsAutoReSize_Click(object sender, EventArgs e)
        {
            // Sizes every column to its content; the Reason column's width comes from
            // IGrid1_CustomDrawCellGetWidth.
            CustGrid.Cols.AutoWidth();
        }

        public string GetCompanySymbol()
        {
            // The rows are subscribers and carry no symbol, watchlist or price, so these
            // IContextMenuInfo members return null or an empty list, or do nothing; GetGrid hands
            // out CustGrid.
            return null;
        }

        public string GetWatchListID()
        {
            return null;
        }

        public CustomGrid GetGrid()
        {
            return CustGrid;
        }

        public void SelectWatchlist(string watchlistID)
        {

        }

        public TickerChartDocking.Docking.AutoLinkColor GetAutoLinkColor()
        {
            return TickerChartDocking.Docking.AutoLinkColor.Grey;
        }

        public string GetCompanyPrice()
        {
            return null;
        }

        public List<string> GetSelectedSymbols()
        {
            return new List<string>();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container created in InitializeComponent before the base
            // form disposes itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Creates the components container that Dispose releases, and sets font-based scaling and
        /// the client size.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(973, 380);
            this.Text = "frm_Manage_Subscribers_List_type_selection";
        }
    }
}
