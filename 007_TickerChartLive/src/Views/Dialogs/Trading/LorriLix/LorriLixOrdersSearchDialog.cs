/*
 * Lets the user search trading orders by portfolio, side, status and date range, optionally
 * narrowed to one symbol or one order number, and lists the matching orders in a grid. The
 * constructor builds the controls, mirrors them for Arabic, creates the columns, sorter and
 * context menu, fills the three combos and then applies saved properties. A search clears the
 * grid, queues the service call on a worker thread, and marshals the response back through the
 * main form. The callback then fills rows, the shared _orders list and one Options button per row.
 * Both the list and the buttons are keyed by order id. On closing, the current layout and column
 * settings are written back as the saved defaults.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Common;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using Common.Market;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Grid;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Services.AvailableColumns;
using ObtaRia;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.DatePicker;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Loaders.Trading.LorriLix;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive_Properties;
using TickerChartLive.Views.Dialogs.Trading.LorriLix.Properties_Window;

namespace TickerChartLive.Views.Dialogs.Trading.LorriLix
{
    /// <summary>
    /// A dialog that also implements IContextMenuInfo, so the shared symbol context menu can ask it
    /// for the current symbol and grid. Only GetCompanySymbol, GetGrid and GetAutoLinkColor return
    /// real values; the other members return null or do nothing.
    /// </summary>
    public class LorriLixOrdersSearchDialog : CustomDialogBox, IContextMenuInfo
    {
        #region Fields

        /// <summary>
        /// Settings object, read as saved defaults in the constructor and changed by SetProperties
        /// and LoadDefault. GetProperties fills it on closing and returns this same instance for
        /// saving. OpenPropertiesScreen edits a clone of it, so cancelling leaves it unchanged.
        /// </summary>
        private clsLorriLixOrdersSearchProperties _properties;

        /// <summary>
        /// Exchanges the grid layout with the CustomGridLayout string through its Layout property.
        /// It is created after InitGrid and before SetProperties, which both rely on it existing at
        /// that point.
        /// </summary>
        private GridLayoutInfo _gridLayoutInfo;

        /// <summary>
        /// Created in the constructor with a single descending sort on MyOrders_RefNumber, so the
        /// newest reference numbers are meant to come first.
        /// </summary>
        private LorriLixGridSorter _gridSorter;

        /// <summary>
        /// Docked to fill the dialog and added to Controls first so it covers the other controls.
        /// BtnSearch_Click shows it; SerchOrders hides it on an early return and the search
        /// callback hides it in its finally block.
        /// </summary>
        private CustomLoadingPanel _loadingPanel;
        private CustomLabel lblAccount;
        private CustomComboBox cmbAccount;
        private CustomGroupBox grpFilters;
        private CustomLabel lblOrderType;
        private CustomComboBox cmbOrderType;
        private CustomLabel lblFromDate;
        private CustomDatePicker dtpFromDate;
        private CustomLabel lblToDate;
        private CustomDatePicker dtpToDate;
        private CustomLabel lblOrderStatus;
        private CustomComboBox cmbOrderStatus;
        private CustomCheckBox chkByTicker;
        private CustomAutoCompleteTextBoxControl txtSymbol;
        private CustomCheckBox chkByOrderNumber;
        private CustomTextBox txtOrderNumber;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnSearch;
        /// <summary>
        /// Hosts the main grid and the columns-summary strip; CustomIGrid1 is read from it, so the
        /// grid exists only once InitDesign has created this container.
        /// </summary>
        private CustomGridContainerControl _gridContainer;

        //CustomIGrid attached resources
        private Dictionary<string, CustomGridButton> _gridButtons;
        /// <summary>
        /// Set by IGrid1_ColHdrClick when the user clicks the header of the column already sorted
        /// descending. It is read and cleared once by IGrid1_BeforeContentsSorted, which then
        /// rebuilds the rows in fetch order.
        /// </summary>
        private bool _resetSort;
        /// <summary>
        /// Null until the first search. After that it holds, in insertion order, each order that
        /// received a grid row. GetOrder looks orders up in it, and IGrid1_BeforeContentsSorted
        /// refills the grid from it.
        /// </summary>
        private List<LorriLixOrderInfo> _orders;

        /// <summary>
        /// Assigned as the grid's ContextMenuStrip, so it opens on right-click and also when an
        /// Options button is left-clicked.
        /// </summary>
        private ContextMenuSymbolControl _contextMenuSymbol;
        /// <summary>
        /// The item and separator fields below are kept so ContextMenu_Opening can show or hide
        /// each one depending on where the mouse is.
        /// </summary>
        private FlatContextMenuSubItem _menuItemOrderDetails;
        private FlatContextMenuSubItem _menuItemColumnsAutoResize;

        private FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator _separatorAfterAutoResize;
        private FlatContextMenuSubItem _menuItemEditColumns;
        private FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator _separatorAfterEditColumns;
        private FlatContextMenuSubItem _menuItemGridColors;
        private FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator _separatorAfterGridColors;
        private FlatContextMenuSubItem _menuItemColumnsSummary;
        private FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator _separatorAfterColumnsSummary;
        private FlatContextMenuSubItem _menuItemProperties;
        private FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator _separatorAfterProperties;
        private FlatContextMenuSubItem _menuItemRemoveColumn;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Properties

        /// <summary>
        /// Shortcut to the container's main grid; every grid access in this class goes through it.
        /// </summary>
        private CustomGrid CustomIGrid1 => _gridContainer.MainGrid;

        #endregion

        #region SetProperties

        /// <summary>
        /// Restores saved properties. An older text layout in IGridLayout is applied straight to
        /// the grid and then blanked so the next save stores only CustomGridLayout. Otherwise
        /// CustomGridLayout is applied. LoadDefault then applies CustomGridLayout again when it is
        /// non-empty, so that layout is applied last in both branches.
        /// </summary>
        private void SetProperties(clsLorriLixOrdersSearchProperties properties)
        {
            _properties = properties;

            if (!string.IsNullOrEmpty(_properties.IGridLayout))
            {
                CustomIGrid1.LayoutObject.Text = _properties.IGridLayout;
                _properties.IGridLayout = string.Empty;
            }
            else
            {
                _gridLayoutInfo.Layout = _properties.CustomGridLayout;
            }

            LoadDefault(_properties);

            // When the container raises ColumnsSummaryVisibilityChanged, its handler flips the
            // summary menu item's check mark; GetProperties later reads that mark as
            // ShowColumnsSummary.
            if (_properties.ShowColumnsSummary)
            {
                _gridContainer.ChangeColumnsSummaryVisibility();
            }
        }

        #endregion

        #region GetProperties

        /// <summary>
        /// Copies the live grid layout, the visible columns in display order, the summary check
        /// mark and the summary settings into _properties. It returns that same object, which
        /// OnClosing writes as the saved defaults.
        /// </summary>
        private clsLorriLixOrdersSearchProperties GetProperties()
        {
            _properties.CustomGridLayout = _gridLayoutInfo.Layout;
            _properties.VisibleColumns = GetPropertiesVisibleColumns();
            _properties.ShowColumnsSummary = _menuItemColumnsSummary.Checked;
            _menuItemColumnsSummary.Checked = _properties.ShowColumnsSummary;
            _properties.ColumnsSummaryProperties = _gridContainer.ColumnsSummary.Properties;

            return _properties;
        }

        #endregion

        #region Constructors

        public LorriLixOrdersSearchDialog()
        {
            // Saved defaults are read first because SetProperties, at the end of the constructor,
            // applies them to controls built in between.
            _properties = (clsLorriLixOrdersSearchProperties) clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsLorriLixOrdersSearchProperties));
            // Created before InitializeComponent because the grid's draw and mouse handlers look
            // buttons up in this dictionary as soon as the grid paints.
            _gridButtons = new Dictionary<string, CustomGridButton>();

            // Sets ClientSize to 720x530 before InitDesign, whose positions and grid container
            // size are computed from ClientRectangle.
            InitializeComponent();

            InitDesign();
            SetControlsText();
            // Runs after InitDesign because it mirrors the positions InitDesign has just set.
            UpdateLayout();

            // Columns must exist before the sorter names MyOrders_RefNumber and before
            // SetProperties shows or hides columns.
            InitGrid();

            _gridSorter = new LorriLixGridSorter(CustomIGrid1);
            _gridSorter.SortGrid.SortObject.Clear();
            _gridSorter.SortGrid.SortObject.Add("MyOrders_RefNumber");
            _gridSorter.SortGrid.SortObject[0].SortOrder = iGSortOrder.Descending;

            _gridLayoutInfo = new GridLayoutInfo(CustomIGrid1);

            // Built before SetProperties, which can trigger the summary visibility handler that
            // uses _menuItemColumnsSummary.
            BuildContextMenuSymbol();
            // Each fill selects its first item, so the side and status combos always have a
            // SelectedItem when SerchOrders casts them. The account combo has one only when at
            // least one portfolio exists.
            FillPortfolios();
            FillOrderTypes();
            FillOrderStatus();

            SetProperties(_properties);

            // Saves properties on every close, whichever way the dialog is closed.
            FormClosing += OnClosing;
        }

        #endregion

        #region InitDesign

        /// <summary>
        /// Creates and positions all controls in code. Each control's Location is derived from a
        /// neighbour's Right or Bottom edge. For example, lblAccount at (15,45), 100 wide, ends at
        /// 115, so cmbAccount sits at (120,44). grpFilters starts at (15,76), and btnSearch lands
        /// at (15+690-75, 76+125+15) = (630,216). The grid container then starts at top 247 and,
        /// with a 530-pixel client height, is 530-247-7 = 276 tall.
        /// </summary>
        private void InitDesign()
        {
            _loadingPanel = new CustomLoadingPanel();
            lblAccount = new CustomLabel();
            cmbAccount = new CustomComboBox();
            grpFilters = new CustomGroupBox();
            lblOrderType = new CustomLabel();
            cmbOrderType = new CustomComboBox();
            lblFromDate = new CustomLabel();
            dtpFromDate = new CustomDatePicker();
            lblToDate = new CustomLabel();
            dtpToDate = new CustomDatePicker();
            lblOrderStatus = new CustomLabel();
            cmbOrderStatus = new CustomComboBox();
            chkByTicker = new CustomCheckBox();
            txtSymbol = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.ExcludeCashSehaMutualIndicesCash);
            chkByOrderNumber = new CustomCheckBox();
            txtOrderNumber = new CustomTextBox();
            btnSearch = new FenvoVo.CustomControls.CustomButton.CustomButton();
            _gridContainer = new CustomGridContainerControl();
            ((System.ComponentModel.ISupportInitialize) (CustomIGrid1)).BeginInit();
            SuspendLayout();
            _loadingPanel.Dock = DockStyle.Fill;
            lblAccount.Location = new Point(15, 45);
            lblAccount.Size = new Size(100, 21);
            lblAccount.BackColor = Color.Transparent;
            lblAccount.NonResizableFont = true;
            cmbAccount.BackColor = Color.Transparent;
            cmbAccount.Location = new Point(lblAccount.Right + 5, lblAccount.Top - 1);
            cmbAccount.SelectedIndex = -1;
            cmbAccount.SelectedItem = null;
            cmbAccount.Size = new Size(200, 23);
            cmbAccount.AlwaysRenderTextLeftToRight = true;
            cmbAccount.NonResizableFont = true;
            grpFilters.FlatStyle = FlatStyle.Flat;
            grpFilters.Location = new Point(lblAccount.Left, lblAccount.Bottom + 10);
            grpFilters.Padding = new Padding(0);
            grpFilters.Size = new Size(690, 125);
            // Positions inside grpFilters are relative to the group box. The first row runs
            // cmbOrderType at x 125 to 225, dtpFromDate 325 to 445 and dtpToDate 545 to 665, all
            // inside its 690-pixel width.
            lblOrderType.Location = new Point(20, 10);
            lblOrderType.Size = new Size(100, 21);
            lblOrderType.BackColor = Color.Transparent;
            lblOrderType.NonResizableFont = true;
            cmbOrderType.BackColor = Color.Transparent;
            cmbOrderType.Location = new Point(lblOrderType.Right + 5, lblOrderType.Top - 1);
            cmbOrderType.SelectedIndex = -1;
            cmbOrderType.SelectedItem = null;
            cmbOrderType.Size = new Size(100, 23);
            cmbOrderType.NonResizableFont = true;
            lblFromDate.Location = new Point(cmbOrderType.Right + 40, lblOrderType.Top);
            lblFromDate.Size = new Size(55, 21);
            lblFromDate.BackColor = Color.Transparent;
            dtpFromDate.Location = new Point(lblFromDate.Right + 5, lblFromDate.Top - 3);
            dtpFromDate.Size = new Size(120, 26);
            // The start date defaults to seven days before the server's current date; the end date
            // below comes from the local clock.
            dtpFromDate.Value = AuthorizationSessionService.Instance.CurrentServerDate.Date.AddDays(-7);
            dtpFromDate.DateOnly = true;
            lblToDate.Location = new Point(dtpFromDate.Right + 40, lblFromDate.Top);
            lblToDate.Size = new Size(55, 21);
            lblToDate.BackColor = Color.Transparent;
            dtpToDate.Location = new Point(lblToDate.Right + 5, lblToDate.Top - 3);
            dtpToDate.Size = new Size(120, 26);
            dtpToDate.Value = DateTime.Now;
            dtpToDate.DateOnly = true;
            lblOrderStatus.Location = new Point(lblOrderType.Left, lblOrderType.Bottom + 15);
            lblOrderStatus.Size = new Size(100, 21);
            lblOrderStatus.BackColor = Color.Transparent;
            lblOrderStatus.NonResizableFont = true;
            cmbOrderStatus.BackColor = Color.Transparent;
            cmbOrderStatus.Location = new Point(lblOrderStatus.Right + 5, lblOrderStatus.Top - 1);
            cmbOrderStatus.SelectedIndex = -1;
            cmbOrderStatus.SelectedItem = null;
            cmbOrderStatus.Size = new Size(170, 23);
            cmbOrderStatus.NonResizableFont = true;
            chkByTicker.BackColor = Color.Transparent;
            chkByTicker.Location = new Point(lblOrderType.Left, cmbOrderStatus.Bottom + 14);
            chkByTicker.Size = new Size(100, 22);
            chkByTicker.UseVisualStyleBackColor = false;
            chkByTicker.NonResizableFont = true;
            // Both check boxes only enable or disable their input box. SerchOrders reads the
            // Checked state, not the Enabled state, to decide whether to send the filter.
            chkByTicker.CheckedChanged += ChkByTicker_CheckedChanged;
            txtSymbol.Size = new Size(170, 28);
            txtSymbol.Location = new Point(chkByTicker.Right + 5, chkByTicker.Top - 3);
            txtSymbol.DefaultText = TcTextTranslation.ArabizingFormText("الإنجليزي - الرمز أو الاسم بلغة - قم بإدخال", 46);
            txtSymbol.Enabled = false;
            chkByOrderNumber.BackColor = Color.Transparent;
            chkByOrderNumber.Location = new Point(txtSymbol.Right + 25, chkByTicker.Top);
            chkByOrderNumber.Size = new Size(100, 22);
            chkByOrderNumber.UseVisualStyleBackColor = false;
            chkByOrderNumber.NonResizableFont = true;
            chkByOrderNumber.CheckedChanged += ChkByOrderNumber_CheckedChanged;
            txtOrderNumber.BackColor = Color.Transparent;
            txtOrderNumber.Location = new Point(chkByOrderNumber.Right + 5, chkByOrderNumber.Top);
            txtOrderNumber.Size = new Size(200, 21);
            txtOrderNumber.NonResizableFont = true;
            txtOrderNumber.Enabled = false;
            btnSearch.Size = new Size(75, 21);
            // Right-aligns the button with the group box and places it 15 pixels below it.
            btnSearch.Location = new Point(grpFilters.Right - btnSearch.Width, grpFilters.Bottom + 15);
            btnSearch.NonResizableFont = true;
            btnSearch.Click += BtnSearch_Click;
            _gridContainer.Location = new Point(ClientRectangle.X + 5, btnSearch.Bottom + 10);
            // Fills the rest of the client area with a 5-pixel side margin and 7 pixels at the
            // bottom. It is anchored on all sides so it grows with the dialog.
            _gridContainer.Size = new Size(ClientRectangle.Width - 10, ClientRectangle.Height - _gridContainer.Top - 7);
            _gridContainer.ColumnsSummary.SummaryCellSettingsOnClick += ColumnsSummaryCellSettings_Click;
            _gridContainer.ColumnsSummaryVisibilityChanged += CustomGridContainerColumnsSummaryVisibilityChanged;
            _gridContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            CustomIGrid1.BorderStyle = iGBorderStyle.Fixed3D;
            CustomIGrid1.Dock = DockStyle.Fill;
            CustomIGrid1.Header.Height = 25;
            CustomIGrid1.HorizontalGridlinesColor = SystemColors.ControlDark;
            CustomIGrid1.HotTracking = false;
            CustomIGrid1.LayoutObject.Flags = iGLayoutFlags.Footer | iGLayoutFlags.Grid;
            CustomIGrid1.Location = new Point(0, 30);
            CustomIGrid1.PageCapacity = 300;
            CustomIGrid1.SelCellsForeColor = Color.Empty;
            CustomIGrid1.SelCellsForeColorNoFocus = Color.Empty;
            // Multi-row selection is allowed. ContextMenu_Opening and GetCompanySymbol treat a
            // selection of more than one row as having no single order.
            CustomIGrid1.SelectionMode = iGSelectionMode.MultiExtended;
            CustomIGrid1.ShowHorizontalGridlines = true;
            CustomIGrid1.ShowVerticalGridlines = true;
            CustomIGrid1.SingleClickEdit = true;
            CustomIGrid1.Size = new Size(866, 426);
            CustomIGrid1.VerticalGridlinesColor = SystemColors.ControlDark;
            // CellDynamicFormatting colours each cell. The CellMouse handlers together with
            // CustomDrawCellForeground run the Options buttons. ColHdrClick, BeforeContentsSorted,
            // CustomSort and AfterContentsSorted together control sorting.
            CustomIGrid1.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
            CustomIGrid1.MouseDown += IGrid1_MouseDown;
            CustomIGrid1.CustomDrawCellForeground += NormalGridOnCustomDrawCellForeground;
            CustomIGrid1.CellMouseDown += NormalGridOnCellMouseDown;
            CustomIGrid1.CellMouseLeave += NormalGridOnCellMouseLeave;
            CustomIGrid1.CellMouseEnter += NormalGridOnCellMouseEnter;
            CustomIGrid1.AfterContentsSorted += IGrid1_AfterContentsSorted;
            CustomIGrid1.BeforeContentsSorted += IGrid1_BeforeContentsSorted;
            CustomIGrid1.CustomSort += IGrid1_CustomSort;
            CustomIGrid1.ColHdrClick += IGrid1_ColHdrClick;
            // UpdateLayout mirrors the group box's children against the group box width, and the
            // form's direct children against the form width, so the two parent collections must
            // stay as built here.
            grpFilters.Controls.Add(lblOrderType);
            grpFilters.Controls.Add(cmbOrderType);
            grpFilters.Controls.Add(lblFromDate);
            grpFilters.Controls.Add(dtpFromDate);
            grpFilters.Controls.Add(lblToDate);
            grpFilters.Controls.Add(dtpToDate);
            grpFilters.Controls.Add(lblOrderStatus);
            grpFilters.Controls.Add(cmbOrderStatus);
            grpFilters.Controls.Add(chkByTicker);
            grpFilters.Controls.Add(txtSymbol);
            grpFilters.Controls.Add(chkByOrderNumber);
            grpFilters.Controls.Add(txtOrderNumber);
            // Controls added earlier sit higher in the WinForms z-order, so the loading panel,
            // added first and docked to fill, covers everything while a search runs.
            Controls.Add(_loadingPanel);
            Controls.Add(lblAccount);
            Controls.Add(cmbAccount);
            Controls.Add(grpFilters);
            Controls.Add(btnSearch);
            Controls.Add(_gridContainer);
            ((System.ComponentModel.ISupportInitialize) (CustomIGrid1)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region SetControlsText

        /// <summary>
        /// Each caption passes its Arabic source text and a numeric index to
        /// TcTextTranslation.ArabizingFormText, which returns the text to display.
        /// </summary>
        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("نتائج البحث", 0);
            lblAccount.Text = TcTextTranslation.ArabizingFormText("الحساب :", 1);
            lblOrderType.Text = TcTextTranslation.ArabizingFormText("نوع الأمر :", 2);
            lblOrderStatus.Text = TcTextTranslation.ArabizingFormText("حالة الأمر :", 3);
            chkByTicker.Text = TcTextTranslation.ArabizingFormText("الشركة", 4);
            chkByOrderNumber.Text = TcTextTranslation.ArabizingFormText("رقم الأمر", 5);
            lblFromDate.Text = TcTextTranslation.ArabizingFormText("من تاريخ :", 6);
            lblToDate.Text = TcTextTranslation.ArabizingFormText("إلى تاريخ :", 7);
            btnSearch.Text = TcTextTranslation.ArabizingFormText("بحث", 8);
        }

        #endregion

        #region UpdateLayout

        /// <summary>
        /// Only for Arabic: switches to right-to-left and mirrors each control's X position as
        /// parent width - control width - old left, keeping its Top. With a form width of 720,
        /// cmbAccount at left 120 and width 200 moves to 400. Inside the 690-wide group box,
        /// cmbOrderType at 125 and width 100 moves to 465.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = RightToLeft.Yes;

            foreach (Control control in Controls)
            {
                control.Location = new Point(Width - control.Width - control.Left, control.Top);
            }

            foreach (Control control in grpFilters.Controls)
            {
                control.Location = new Point(grpFilters.Width - control.Width - control.Left, control.Top);
            }

            // Top|Right anchoring keeps the mirrored controls pinned to the right edge when the
            // dialog is resized.
            lblAccount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmbAccount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblOrderType.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmbOrderType.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblOrderStatus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmbOrderStatus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkByTicker.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtSymbol.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkByOrderNumber.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtOrderNumber.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblFromDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            dtpFromDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            grpFilters.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        }

        #endregion

        #region LoadDefault

        /// <summary>
        /// Copies visible columns, column colour defaults and the summary settings from the given
        /// object into _properties and the grid. From SetProperties the argument is _properties
        /// itself; from OpenPropertiesScreen it is the edited clone, and only the fields read here
        /// are taken from it. The layout applied is always the one already in _properties.
        /// </summary>
        public void LoadDefault(clsLorriLixOrdersSearchProperties properties)
        {
            _properties.VisibleColumns = properties.VisibleColumns;
            _properties.ColumnsSettings.Defaults = properties.ColumnsSettings.Defaults;

            if (!string.IsNullOrEmpty(_properties.CustomGridLayout))
            {
                _gridLayoutInfo.Layout = _properties.CustomGridLayout;
            }

            // Runs after the layout is applied, so VisibleColumns finally decides which columns
            // show and in what order.
            UpdateVisibleColumns();

            _properties.ShowColumnsSummary = properties.ShowColumnsSummary;
            _properties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
            _gridContainer.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
        }

        #endregion

        #region Grid Methods

        /// <summary>
        /// Builds the columns: a fixed, unsortable Options column with custom-drawn content, then
        /// one column for each entry LorriLixAvailableColumns lists for the orders owner, in that
        /// order. Symbol and Details get company-logo icons, and Status is centred.
        /// </summary>
        private void InitGrid()
        {
            CustomIGrid1.RowHeader.Visible = false;
            CustomIGrid1.AddDefaultColumn("MyOrders_Options", "", 40, false).CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            CustomIGrid1.Cols["MyOrders_Options"].MinWidth = 70;
            CustomIGrid1.Cols["MyOrders_Options"].SortType = iGSortType.None;

            AvailableColumnInfo[] allColumnsInfo = LorriLixAvailableColumns.Instance.GetAllColumnsInfo(ColumnOwner.LorriLixMyOrders, AvailableColumnCategory.None);

            for (int i = 0; i < allColumnsInfo.Length; i++)
            {
                AvailableColumnInfo columnInfo = allColumnsInfo[i];
                string columnKey = columnInfo.Name;
                switch (columnKey)
                {
                    case "MyOrders_Symbol":
                        CustomIGrid1.AddColumnWithIcons(columnKey, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, new List<ColumIconDetails> {new ColumIconDetails(GridIconType.CompanyLogo, 1)}, true, false);
                        break;
                    case "MyOrders_Details":
                        CustomIGrid1.AddColumnWithIcons(columnKey, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, new List<ColumIconDetails> {new ColumIconDetails(GridIconType.CompanyLogo, 2)}, true, false);
                        break;
                    case "MyOrders_Account":
                        CustomIGrid1.AddDefaultColumn(columnKey, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, false, true);
                        break;
                    default:
                        iGCol col = CustomIGrid1.AddDefaultColumn(columnKey, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont);
                        if (columnKey.Equals("MyOrders_Status"))
                        {
                            col.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                            col.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                        }
                        break;
                }
            }

            // These application-wide grid colours replace the gridline values set in InitDesign.
            // They are read only here, while CellDynamicFormatting reads the cell colours again on
            // every format.
            CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        #endregion

        #region Buttons Clicked

        /// <summary>
        /// Each item's value is the portfolio number and its text is the portfolio name. With zero
        /// portfolios the combo stays empty, and SerchOrders then sends nothing.
        /// </summary>
        private void FillPortfolios()
        {
            cmbAccount.Items.Clear();
            if (LorriLixService.Instance.GetPortfoliosCount() == 0)
            {
                return;
            }

            List<LorriLixPortfolioInfo> list = LorriLixService.Instance.GetAllPortfolios();
            foreach (LorriLixPortfolioInfo current in list)
            {
                cmbAccount.Items.Add(CreatePortfoliosItem(current.PortfolioNumber));
            }

            cmbAccount.SelectedIndex = 0;
        }

        /// <summary>
        /// Item values come from ConversionUtils.ToString of the enum. SerchOrders turns them back
        /// with Enum.Parse, ignoring case, so they must still match an enum member name.
        /// </summary>
        private void FillOrderTypes()
        {
            cmbOrderType.Items.Clear();

            cmbOrderType.Items.Add(CreateOrderTypeItem(LorriLixOrderSide.All));
            cmbOrderType.Items.Add(CreateOrderTypeItem(LorriLixOrderSide.BUY));
            cmbOrderType.Items.Add(CreateOrderTypeItem(LorriLixOrderSide.SELL));
            cmbOrderType.SelectedIndex = 0;
        }

        /// <summary>
        /// Twelve status choices, starting with All, shown in the order they are added here.
        /// </summary>
        private void FillOrderStatus()
        {
            cmbOrderStatus.Items.Clear();

            cmbOrderStatus.Items.Add(CreateOrderStatusItem(LorriLixOrderStatus.All));
            cmbOrderStatus.Items.Add(CreateOrderStatusItem(LorriLixOrderStatus.Active));
            cmbOrderStatus.Items.Add(CreateOrderStatusItem(LorriLixOrderStatus.PartiallyExecuted));
            cmbOrderStatus.Items.Add(CreateOrderStatusItem(LorriLixOrderStatus.CanceledOrModified));
            cmbOrderStatus.Items.Add(CreateOrderStatusItem(LorriLixOrderStatus.Expired));
            cmbOrderStatus.Items.Add(CreateOrderStatusItem(LorriLixOrderStatus.Executed));
            cmbOrderStatus.Items.Add(CreateOrderStatusItem(LorriLixOrderStatus.GetConfirm));
            cmbOrderStatus.Items.Add(CreateOrderStatusItem(LorriLixOrderStatus.Rejected));
            cmbOrderStatus.Items.Add(CreateOrderStatusItem(LorriLixOrderStatus.ReplaceExecuted));
            cmbOrderStatus.Items.Add(CreateOrderStatusItem(LorriLixOrderStatus.ReplaceRejected));
            cmbOrderStatus.Items.Add(CreateOrderStatusItem(LorriLixOrderStatus.Hidden));
            cmbOrderStatus.Items.Add(CreateOrderStatusItem(LorriLixOrderStatus.Failed));
            cmbOrderStatus.SelectedIndex = 0;
        }

        private ExtendedComboBoxItem CreatePortfoliosItem(string portfolioNunber)
        {
            string name = LorriLixService.Instance.GetPortfolioName(portfolioNunber);

            return new ExtendedComboBoxItem(portfolioNunber, name);
        }

        /// <summary>
        /// The value is the enum converted to a string and the text is the translated side, so the
        /// value round-trips through Enum.Parse.
        /// </summary>
        private ExtendedComboBoxItem CreateOrderTypeItem(LorriLixOrderSide orderSide)
        {
            string typeValue = ConversionUtils.ToString(orderSide);
            string name = LorriLixService.TranslateOrderSide(orderSide);

            return new ExtendedComboBoxItem(typeValue, name);
        }

        private ExtendedComboBoxItem CreateOrderStatusItem(LorriLixOrderStatus orderStatus)
        {
            string typeValue = ConversionUtils.ToString(orderStatus);
            string name = LorriLixService.TranslateOrderStatus(orderStatus);

            return new ExtendedComboBoxItem(typeValue, name);
        }

        private void SerchOrders()
        {
            // The account, side and status combos are all read as ExtendedComboBoxItem. If no
            // portfolios exist, FillPortfolios leaves the account combo empty, SelectedItem is
            // null, and no search is sent.
            if (cmbAccount.SelectedItem == null)
            {
                _loadingPanel.HideLoadingImage();
                return;
            }

            string accountKey = ((ExtendedComboBoxItem) cmbAccount.SelectedItem).ItemValue;
            string typeKey = ((ExtendedComboBoxItem) cmbOrderType.SelectedItem).ItemValue;
            // Enum.Parse ignores case here, so the combo values only need to match member names
            // letter by letter.
            LorriLixOrderSide orderSide = (LorriLixOrderSide) Enum.Parse(typeof(LorriLixOrderSide), typeKey, true);
            string statusKey = ((ExtendedComboBoxItem) cmbOrderStatus.SelectedItem).ItemValue;
            LorriLixOrderStatus orderStatus = (LorriLixOrderStatus) Enum.Parse(typeof(LorriLixOrderStatus), statusKey, true);

            LorriLixSearchOrdersRequestInfo parameters = new LorriLixSearchOrdersRequestInfo();
            parameters.PortfolioNumber = accountKey;
            parameters.Side = orderSide;
            parameters.Status = orderStatus;

            // Only the date parts are sent, so both bounds are at midnight of the chosen days.
            parameters.FromDate = dtpFromDate.Value.Date;
            parameters.ToDate = dtpToDate.Value.Date;

            // The text is sent exactly as typed, so an empty string is sent when the box is
            // checked but empty.
            if (chkByOrderNumber.Checked)
            {
                parameters.OrderClordID = txtOrderNumber.Text;
            }

            // A symbol filter is added only when a company was actually picked in the
            // auto-complete box; typed text with no selected company adds no symbol.
            if (chkByTicker.Checked)
            {
                CompanyRowInfo selectedCompany = txtSymbol.SelectedCompany;

                if (selectedCompany != null)
                {
                    parameters.Symbol = selectedCompany.Symbol;
                }
            }

            // The delegate's BeginInvoke runs SearchOnNewThread on a thread-pool thread, so the UI
            // thread returns at once with the loading panel still showing.
            Action<LorriLixSearchOrdersRequestInfo> invoker = SearchOnNewThread;
            invoker.BeginInvoke(parameters, null, null);
        }

        /// <summary>
        /// Runs on the worker thread and blocks on the service call. It then posts the response
        /// through the main form's BeginInvoke, so the callback runs on the UI thread even if this
        /// dialog has closed in the meantime.
        /// </summary>
        private void SearchOnNewThread(LorriLixSearchOrdersRequestInfo parameters)
        {
            LorriLixResponse response = LorriLixService.Instance.SearchOrderOnThisThread(parameters);

            Action<LorriLixResponse> act = SearchOnNewThread_CallBack;
            TcAppSharedMethods.MainForm.BeginInvoke(act, new object[] {response});
        }

        private void SearchOnNewThread_CallBack(LorriLixResponse response)
        {
            // The dialog may have been closed or disposed while the search ran; in that case the
            // response is dropped.
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }

            try
            {
                // When validation fails, nothing is filled, and the finally block still hides the
                // loading panel.
                if (!LorriLixService.Instance.ValidateResponse(response, this, true))
                {
                    return;
                }

                // A response that passes validation is expected to carry a List of
                // LorriLixOrderInfo as its Result.
                List<LorriLixOrderInfo> orders = (List<LorriLixOrderInfo>) response.Result;

                FillOrders(orders);
            }
            finally
            {
                _loadingPanel.HideLoadingImage();
            }
        }

        /// <summary>
        /// Appends rows; it does not clear. Both callers first empty the rows, _orders and
        /// _gridButtons. Orders whose symbol MarketsInfoService does not know are skipped: they get
        /// no row and are not added to _orders.
        /// </summary>
        private void FillOrders(List<LorriLixOrderInfo> curOrders)
        {
            foreach (LorriLixOrderInfo order in curOrders)
            {
                string symbol = order.Symbol;

                CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);

                if (companyInfo != null)
                {
                    iGRow row = CustomIGrid1.Rows.Add();
                    // The order id becomes the row key that GetOrder, the Options button and the
                    // context menu use to find the order again. The Tag holds the order itself,
                    // which GetCompanySymbol reads.
                    row.Key = order.OrderClordId;
                    row.Tag = order;
                    row.Cells["MyOrders_RefNumber"].Value = order.OrderClordId;
                    row.Cells["MyOrders_Date"].Value = ConversionUtils.ToShortDateString(order.OrderDate);
                    row.Cells["MyOrders_Status"].Value = LorriLixService.TranslateOrderStatus(order.Status);
                    // The status and side enums are stored in AuxValue next to their translated
                    // text; CellDynamicFormatting colours the side column from this value.
                    row.Cells["MyOrders_Status"].AuxValue = order.Status;
                    row.Cells["MyOrders_Account"].Value = LorriLixService.Instance.GetPortfolioName(order.PortfolioNumber);
                    row.Cells["MyOrders_OrderType"].Value = LorriLixService.TranslateOrderSide(order.Side);
                    row.Cells["MyOrders_OrderType"].AuxValue = order.Side;
                    row.Cells["MyOrders_Symbol"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.SymbolWithoutAbrv, GridIconType.CompanyLogo);
                    // The cell shows SymbolWithoutAbrv, while AuxValue keeps the full symbol.
                    row.Cells["MyOrders_Symbol"].AuxValue = companyInfo.Symbol;
                    row.Cells["MyOrders_Details"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.Name, GridIconType.CompanyLogo);
                    row.Cells["MyOrders_Quantity"].Value = ConversionUtils.ToString(order.Quantity);
                    // In the code, the MyOrders_RelatedSymbolName column gets the remaining
                    // quantity and MyOrders_LastExecutedQuantity gets order.Text.
                    row.Cells["MyOrders_RelatedSymbolName"].Value = ConversionUtils.ToString(order.RemainingQuantity);
                    row.Cells["MyOrders_TimeQualifier"].Value = LorriLixService.TranslateTimeParameterType(order.TimeParameterType);
                    row.Cells["MyOrders_LastExecutedQuantity"].Value = order.Text;

                    iGCell priceCell = row.Cells["MyOrders_Price"];

                    string priceToString;

                    // Market-price orders show a fixed translated label instead of a number; other
                    // orders are formatted according to the company's market.
                    if (order.PriceType == LorriLixOrderPriceType.MARKET)
                    {
                        priceToString = TcTextTranslation.ArabizingFormText("سوق", 16);
                    }
                    else
                    {
                        priceToString = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, order.Price, "MyOrders_Price");
                    }

                    priceCell.Value = priceToString;

                    iGCell optionsCell = row.Cells["MyOrders_Options"];

                    // One theme-coloured button per row, keyed by the row key, so hover state can
                    // be matched to a row.
                    CustomGridButton button = new CustomGridButton(row.Key)
                                              {
                                                  BackColor = ObtaRia.Main.CurrentTheme.LorriLix_MyOrders_Options_BackColor,
                                                  BackColorOnMouseHover = ObtaRia.Main.CurrentTheme.LorriLix_MyOrders_Options_MouseOver_BackColor,
                                                  ForeColor = ObtaRia.Main.CurrentTheme.LorriLix_MyOrders_Options_MouseOver_ForeColor,
                                                  ForeColorOnMouseHover = ObtaRia.Main.CurrentTheme.LorriLix_MyOrders_Options_MouseOver_ForeColor,
                                                  BorderColor = ObtaRia.Main.CurrentTheme.LorriLix_MyOrders_Options_BackColor,
                                                  BorderColorOnMouseHover = ObtaRia.Main.CurrentTheme.LorriLix_MyOrders_Options_MouseOver_BackColor,
                                                  DrawBorder = true
                                              };

                    // The key is row key + "_" + column key; for an order id of 12345 it is
                    // 12345_MyOrders_Options. Dictionary.Add throws ArgumentException if two
                    // orders in one fill share an id.
                    _gridButtons.Add(optionsCell.RowKey + "_" + optionsCell.ColKey, button);

                    // Only orders that got a row are kept, so _orders and the grid rows stay in
                    // step.
                    _orders.Add(order);
                }
            }
        }

        #endregion

        #region OpenPropertiesScreen

        /// <summary>
        /// Refreshes VisibleColumns from the grid first, so columns hidden with the remove-column
        /// item are reflected in the dialog. It then edits a clone, so cancelling changes nothing.
        /// The "gridColumns" tab also receives the summary cell that was clicked.
        /// </summary>
        private void OpenPropertiesScreen(string selectedTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
        {
            _properties.VisibleColumns = GetPropertiesVisibleColumns();

            LorriLixOrdersSearchPropertiesDialog dialog = new LorriLixOrdersSearchPropertiesDialog((clsLorriLixOrdersSearchProperties) clsPropertiesReadWrite.CloneProperties(_properties));

            if (!string.IsNullOrEmpty(selectedTab))
            {
                dialog.CurrentTab = selectedTab;
            }

            if (selectedTab == "gridColumns")
            {
                dialog.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
                dialog.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
            }

            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            clsLorriLixOrdersSearchProperties properties = dialog.Properties;

            LoadDefault(properties);
        }

        #endregion

        #region GetOrder

        /// <summary>
        /// Linear scan of _orders for the first order with this id. It returns null for an empty
        /// id, before any search, or when the order was skipped in FillOrders.
        /// </summary>
        public LorriLixOrderInfo GetOrder(string orderRefrenceNumber)
        {
            if (string.IsNullOrEmpty(orderRefrenceNumber))
            {
                return null;
            }

            if (_orders == null)
            {
                return null;
            }

            foreach (LorriLixOrderInfo order in _orders)
            {
                if (order.OrderClordId == orderRefrenceNumber)
                {
                    return order;
                }
            }

            return null;
        }

        #endregion

        #region GetPropertiesVisibleColumns

        /// <summary>
        /// Makes two passes. The first counts visible columns other than Options. The second walks
        /// the columns in display order through FromOrder, so the array follows what is on screen.
        /// If Options, Date and Symbol are shown in that order, it returns MyOrders_Date then
        /// MyOrders_Symbol.
        /// </summary>
        private string[] GetPropertiesVisibleColumns()
        {
            int count = 0;
            for (int i = 0; i < CustomIGrid1.Cols.Count; i++)
            {
                if (CustomIGrid1.Cols[i].Visible && CustomIGrid1.Cols[i].Key != "MyOrders_Options")
                {
                    count++;
                }
            }

            string[] cols = new string[count - 1 + 1];
            int j = 0;
            for (int i = 0; i < CustomIGrid1.Cols.Count; i++)
            {
                iGCol c = CustomIGrid1.Cols.FromOrder(i);

                if (c.Visible && c.Key != "MyOrders_Options")
                {
                    cols[j] = c.Key;
                    j++;
                }
            }

            return cols;
        }

        #endregion

        #region UpdateVisibleColumns

        /// <summary>
        /// Hides every column except Options, then shows each listed key at display position i+1,
        /// leaving position 0 for Options. A key the grid lacks is skipped but still uses its
        /// index: with A, Unknown, B, column B gets order 3.
        /// </summary>
        private void UpdateVisibleColumns()
        {
            foreach (iGCol c in CustomIGrid1.Cols)
            {
                if (c.Key != "MyOrders_Options")
                {
                    c.Visible = false;
                }
            }

            for (int i = 0; i <= _properties.VisibleColumns.Length - 1; i++)
            {
                string colKey = _properties.VisibleColumns[i];

                if (CustomIGrid1.Cols.KeyExists(colKey))
                {
                    CustomIGrid1.Cols[colKey].Visible = true;
                    CustomIGrid1.Cols[colKey].Move(i + 1);
                    CustomIGrid1.Cols[colKey].Order = i + 1;
                }
            }
        }

        #endregion

        #region Events

        #region ColumnsSummaryCellSettings_Click

        /// <summary>
        /// Opens the properties screen on the columns tab with the clicked summary cell
        /// preselected.
        /// </summary>
        private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
        {
            OpenPropertiesScreen("gridColumns", rowIndex, colKey);
        }

        #endregion

        #region CustomGridContainerColumnsSummaryVisibilityChanged

        /// <summary>
        /// Flips the check mark on each visibility change, so the mark matches the summary strip as
        /// long as every change raises this event once.
        /// </summary>
        private void CustomGridContainerColumnsSummaryVisibilityChanged()
        {
            _menuItemColumnsSummary.Checked = !_menuItemColumnsSummary.Checked;
        }

        #endregion

        #region IGrid1_CellDynamicFormatting

        /// <summary>
        /// Sets the base colours first. Stripes count from the bottom row: invertedRowIndex = row
        /// count - row index, so with 5 rows, row 4 gives 1 (odd) and row 3 gives 2 (even). The
        /// Options column keeps these base colours.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            int invertedRowIndex = CustomIGrid1.Rows.Count - e.RowIndex;

            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
            e.BackColor = (invertedRowIndex % 2 != 0)
                              ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2
                              : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;

            if (cell.ColKey == "MyOrders_Options")
            {
                return;
            }

            // A colour saved for this column wins. Without one, the column's theme colour picks
            // one of four palettes. Any other theme leaves color null, and the base colours stay.
            clsMarketWatchColumnColor color = _properties.ColumnsSettings.ColumnDefaults(cell.ColKey);

            if (color == null)
            {
                ColumnColor colorTheme = LorriLixAvailableColumns.Instance.GetColumnInfo(cell.ColKey, true).ThemeColor;

                switch (colorTheme)
                {
                    case ColumnColor.DefaultColor:
                        color = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                                                          ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                                                          ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                                                          ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                        break;
                    case ColumnColor.UpColor:
                        color = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1,
                                                          ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor,
                                                          ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2,
                                                          ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                        break;
                    case ColumnColor.DownColor:
                        color = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1,
                                                          ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor,
                                                          ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2,
                                                          ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                        break;
                    case ColumnColor.PriceColor:
                        color = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1,
                                                          ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor,
                                                          ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2,
                                                          ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        break;
                }
            }

            if (color == null)
            {
                return;
            }

            e.ForeColor = (invertedRowIndex % 2 != 0) ? color.Odd_ForeColor : color.Even_ForeColor;
            e.BackColor = (invertedRowIndex % 2 != 0) ? color.Odd_BackColor : color.Even_BackColor;

            // The side column is coloured by the enum stored in AuxValue, not by the translated
            // text. Buy uses the price-up colour and any other side uses the price-down colour.
            // When AuxValue is missing or not a LorriLixOrderSide, the default font colour is
            // used.
            if (cell.ColKey == "MyOrders_OrderType")
            {
                if ((cell.AuxValue != null) && (cell.AuxValue.GetType() == typeof(LorriLixOrderSide)))
                {
                    if ((LorriLixOrderSide) cell.AuxValue == LorriLixOrderSide.BUY)
                    {
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                    }
                    else
                    {
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                    }
                }
                else
                {
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
                }
            }
        }

        #endregion

        #region IGrid1_MouseDown

        /// <summary>
        /// Ignores clicks outside the cells. On a left click in a grid that has rows, it ends any
        /// current edit when no row is found at the Y of the grid's MouseLocation.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (CustomIGrid1.Cells.FromPoint(e.X, e.Y) == null)
            {
                return;
            }

            if ((e.Button == MouseButtons.Left) && (CustomIGrid1.Rows.Count > 0))
            {
                if (CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y) == null)
                {
                    CustomIGrid1.PerformAction(iGActions.EndCurrentEdit);
                }
            }
        }

        #endregion

        #region NormalGridOnCustomDrawCellForeground

        /// <summary>
        /// Draws the Options button only for Options cells that have a button entry. The bounds and
        /// translated text are reapplied on every paint, so the button follows column resizing.
        /// </summary>
        private void NormalGridOnCustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (cell.ColKey != "MyOrders_Options")
            {
                return;
            }

            if (!_gridButtons.ContainsKey(cell.RowKey + "_" + cell.ColKey))
            {
                return;
            }

            CustomGridButton btnOptions = _gridButtons[cell.RowKey + "_" + cell.ColKey];
            btnOptions.ClientRectangle = e.Bounds;
            btnOptions.Text = TcTextTranslation.ArabizingFormText("الخيارات", 26);
            btnOptions.DrawMe(e.Graphics);
        }

        #endregion

        #region NormalGridOnCellMouseDown

        /// <summary>
        /// A left click on an Options cell whose row has a button and a known order opens the
        /// context menu at the click point. MouseLocation is set first because ContextMenu_Opening
        /// uses it to decide which items to show.
        /// </summary>
        private void NormalGridOnCellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (cell.ColKey == "MyOrders_Options")
            {
                if (e.Button == MouseButtons.Left)
                {
                    string orderRefNumber = cell.RowKey;

                    if (string.IsNullOrEmpty(orderRefNumber))
                    {
                        return;
                    }

                    if (!_gridButtons.ContainsKey(cell.RowKey + "_" + cell.ColKey))
                    {
                        return;
                    }

                    LorriLixOrderInfo order = GetOrder(orderRefNumber);

                    if (order == null)
                    {
                        return;
                    }

                    CustomIGrid1.MouseLocation = e.MousePos;

                    CustomIGrid1.ContextMenuStrip.Show(CustomIGrid1, e.MousePos);
                }
            }
        }

        #endregion

        #region NormalGridOnCellMouseLeave

        /// <summary>
        /// Leaving an Options cell clears hover on every button and repaints the whole grid.
        /// </summary>
        private void NormalGridOnCellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            if (CustomIGrid1.Cells[e.RowIndex, e.ColIndex].ColKey != "MyOrders_Options")
            {
                return;
            }

            foreach (CustomGridButton button in _gridButtons.Values)
            {
                button.IsMouseHover = false;
            }

            CustomIGrid1.Refresh();
        }

        #endregion

        #region NormalGridOnCellMouseEnter

        private void NormalGridOnCellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (cell.ColKey != "MyOrders_Options")
            {
                return;
            }

            // Each button is given the hovered row's key; the whole grid is then repainted so
            // every button redraws its hover state.
            foreach (CustomGridButton button in _gridButtons.Values)
            {
                button.SetMouseHover(cell.RowKey);
            }

            CustomIGrid1.Refresh();
        }

        #endregion

        #region IGrid1_ColHdrClick

        /// <summary>
        /// With the initial descending sort on MyOrders_RefNumber, the first click on that header
        /// already sets the reset flag.
        /// </summary>
        private void IGrid1_ColHdrClick(object sender, iGColHdrClickEventArgs e)
        {
            if (CustomIGrid1.SortObject.Count > 0 && CustomIGrid1.SortObject[0].ColIndex == e.ColIndex && CustomIGrid1.SortObject[0].SortOrder == iGSortOrder.Descending)
            {
                _resetSort = true;
            }
        }

        #endregion

        #region IGrid1_AfterContentsSorted

        /// <summary>
        /// Scrolls back to the first row after each sort.
        /// </summary>
        private void IGrid1_AfterContentsSorted(object sender, EventArgs e)
        {
            if (CustomIGrid1.Rows.Count > 0)
            {
                CustomIGrid1.Rows[0].EnsureVisible();
            }
        }

        #endregion

        #region IGrid1_BeforeContentsSorted

        /// <summary>
        /// Consumes the reset flag once and rebuilds the grid without a sort order. _orders is
        /// copied first because FillOrders adds to _orders while the copy is being read; reading
        /// and adding to the same list would throw. Company info is looked up again during the
        /// refill.
        /// </summary>
        private void IGrid1_BeforeContentsSorted(object sender, EventArgs e)
        {
            if (!_resetSort)
            {
                return;
            }

            _resetSort = false;

            if (_orders == null)
            {
                return;
            }

            CustomIGrid1.SortObject.Clear();
            CustomIGrid1.Rows.Clear();

            _gridButtons.Clear();

            List<LorriLixOrderInfo> orders = new List<LorriLixOrderInfo>(_orders);

            _orders.Clear();

            FillOrders(orders);
        }

        #endregion

        #region IGrid1_CustomSort

        /// <summary>
        /// Compares two cells according to the column's value type. Columns of any other value type
        /// leave Result unset.
        /// </summary>
        private void IGrid1_CustomSort(object sender, iGCustomSortEventArgs e)
        {
            string colKey = CustomIGrid1.Cols[e.ColIndex].Key;

            iGSortObject sortObj = CustomIGrid1.SortObject;

            ColumnValueType valueType = LorriLixAvailableColumns.Instance.GetColumnInfo(colKey, true).ValueType;

            switch (valueType)
            {
                // Percent signs are removed before parsing. A non-numeric value becomes MaxValue
                // when ascending and MinValue when descending. In ascending order, 5 against "-"
                // gives -1; in descending order it gives 1. The empty-text cases below swap their
                // results in the same way.
                case ColumnValueType.Number:
                    string v1 = ConversionUtils.ToString(e.Value1);
                    string v2 = ConversionUtils.ToString(e.Value2);
                    v1 = v1.Replace("%", "");
                    v2 = v2.Replace("%", "");

                    double value1 = 0;

                    double value2 = 0;

                    if (sortObj[sortObj.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                    {
                        value1 = ConversionUtils.IsNumeric(v1) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(v1) : double.MaxValue;
                        value2 = ConversionUtils.IsNumeric(v2) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(v2) : double.MaxValue;
                    }
                    else
                    {
                        value1 = ConversionUtils.IsNumeric(v1) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(v1) : double.MinValue;
                        value2 = ConversionUtils.IsNumeric(v2) ? ConversionUtils.ToDouble_WithHandlingSpecificValues(v2) : double.MinValue;
                    }

                    e.Result = value1.CompareTo(value2);
                    break;

                // Empty or null values compare equal to each other. Against a real value they give
                // 1 when ascending and -1 when descending. Real text values are compared ignoring
                // case with the invariant culture.
                case ColumnValueType.Text:

                    if (sortObj[sortObj.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                    {
                        if ((e.Value1 == null || string.IsNullOrEmpty(ConversionUtils.ToString(e.Value1))) && (e.Value2 == null || string.IsNullOrEmpty(ConversionUtils.ToString(e.Value2))))
                        {
                            e.Result = 0;
                        }
                        else if (e.Value1 == null || string.IsNullOrEmpty(ConversionUtils.ToString(e.Value1)))
                        {
                            e.Result = 1;
                        }
                        else if (e.Value2 == null || string.IsNullOrEmpty(ConversionUtils.ToString(e.Value2)))
                        {
                            e.Result = -1;
                        }
                        else
                        {
                            e.Result = string.Compare(ConversionUtils.ToString(e.Value1), ConversionUtils.ToString(e.Value2), StringComparison.InvariantCultureIgnoreCase);
                        }
                    }
                    else
                    {
                        if ((e.Value1 == null || string.IsNullOrEmpty(ConversionUtils.ToString(e.Value1))) && (e.Value2 == null || string.IsNullOrEmpty(ConversionUtils.ToString(e.Value2))))
                        {
                            e.Result = 0;
                        }
                        else if (e.Value1 == null || string.IsNullOrEmpty(ConversionUtils.ToString(e.Value1)))
                        {
                            e.Result = -1;
                        }
                        else if (e.Value2 == null || string.IsNullOrEmpty(ConversionUtils.ToString(e.Value2)))
                        {
                            e.Result = 1;
                        }
                        else
                        {
                            e.Result = string.Compare(ConversionUtils.ToString(e.Value1), ConversionUtils.ToString(e.Value2), StringComparison.InvariantCultureIgnoreCase);
                        }
                    }
                    break;

                // Date cells hold text from ConversionUtils.ToShortDateString, so it is parsed
                // back here. A value that fails to parse becomes MaxValue when ascending and
                // MinValue when descending.
                case ColumnValueType.DateTime:

                    if (sortObj[sortObj.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                    {
                        DateTime dtMax = DateTime.MaxValue;
                        DateTime dtMax2 = DateTime.MaxValue;

                        DateTime dtResult;

                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out dtResult))
                        {
                            dtMax = dtResult;
                        }

                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out dtResult))
                        {
                            dtMax2 = dtResult;
                        }

                        e.Result = dtMax.CompareTo(dtMax2);
                    }
                    else
                    {
                        DateTime dtMin = DateTime.MinValue;
                        DateTime dtMin2 = DateTime.MinValue;

                        DateTime dtResult;

                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out dtResult))
                        {
                            dtMin = dtResult;
                        }

                        if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out dtResult))
                        {
                            dtMin2 = dtResult;
                        }

                        e.Result = dtMin.CompareTo(dtMin2);
                    }

                    break;
            }
        }

        #endregion

        #region ChkByTicker_CheckedChanged

        private void ChkByTicker_CheckedChanged(object sender, EventArgs e)
        {
            txtSymbol.Enabled = chkByTicker.Checked;
        }

        #endregion

        #region ChkByOrderNumber_CheckedChanged

        private void ChkByOrderNumber_CheckedChanged(object sender, EventArgs e)
        {
            txtOrderNumber.Enabled = chkByOrderNumber.Checked;
        }

        #endregion

        #region BtnSearch_Click

        /// <summary>
        /// Replaces the order list and the button dictionary and clears the rows before searching,
        /// so each search shows only its own results. The loading panel shown here is hidden by
        /// SerchOrders or by the search callback.
        /// </summary>
        private void BtnSearch_Click(object sender, EventArgs e)
        {
            _orders = new List<LorriLixOrderInfo>();

            CustomIGrid1.Rows.Clear();

            _gridButtons = new Dictionary<string, CustomGridButton>();

            _loadingPanel.ShowLoadingImage();

            SerchOrders();
        }

        #endregion

        #region OnClosing

        /// <summary>
        /// Saves the current state as defaults, which the next dialog's constructor reads back.
        /// </summary>
        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
        }

        #endregion

        #region BuildContextMenuSymbol

        /// <summary>
        /// The menu gets this dialog as its IContextMenuInfo, so its company-name and export items
        /// can ask for the current symbol and grid. The items added after them are kept in fields
        /// because ContextMenu_Opening toggles them; the company-name and export items are never
        /// toggled here.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            _contextMenuSymbol = new ContextMenuSymbolControl(175, this);
            _contextMenuSymbol.Opening += ContextMenu_Opening;

            CustomIGrid1.ContextMenuStrip = _contextMenuSymbol;

            _contextMenuSymbol.AddItem_CompanyNameItem();
            _contextMenuSymbol.AddItem_ExportTo(false, true);

            _menuItemOrderDetails = new FlatContextMenuSubItem();
            _menuItemOrderDetails.ItemText = TcTextTranslation.ArabizingFormText("معلومات أمر الشراء", 29);
            _menuItemOrderDetails.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _menuItemOrderDetails.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _menuItemOrderDetails.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _menuItemOrderDetails.ItemImage = ObtaRia.Main.CurrentTheme.LorriLix_Order_Details;
            _menuItemOrderDetails.Click += ContextMenuDetails_Click;
            _contextMenuSymbol.MenuItems.Add(_menuItemOrderDetails);

            _menuItemColumnsAutoResize = _contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("جعل الأعمدة متساوية", 66), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null, ColumnsAutoReSize_Click);
            _separatorAfterAutoResize = _contextMenuSymbol.AddSeparator();
            _menuItemEditColumns = _contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("تغيير الأعمدة", 30), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, EditColumns_Click);
            _separatorAfterEditColumns = _contextMenuSymbol.AddSeparator();
            _menuItemGridColors = _contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("تخصيص ألوان اللوحة", 60), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, GridColorsItem_Click);
            _separatorAfterGridColors = _contextMenuSymbol.AddSeparator();
            _menuItemColumnsSummary = _contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("ملخص الأعمده", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon, null, ContextMenuSymbol_ColumnsSummary_Click);
            _separatorAfterColumnsSummary = _contextMenuSymbol.AddSeparator();
            _menuItemProperties = _contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("الخصائص", 12), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, Properties_Click);
            _separatorAfterProperties = _contextMenuSymbol.AddSeparator();
            _menuItemRemoveColumn = _contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("إغلاق العمود", 82), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null, RemoveColumnItem_Click);
        }

        /// <summary>
        /// Hides the current column. The change reaches VisibleColumns the next time
        /// GetPropertiesVisibleColumns runs, which happens when the properties screen opens or the
        /// dialog closes.
        /// </summary>
        private void RemoveColumnItem_Click(object sender, EventArgs e)
        {
            if (CustomIGrid1.Cols[CustomIGrid1.CurColIndex].Key == null)
            {
                return;
            }

            CustomIGrid1.Cols[CustomIGrid1.CurColIndex].Visible = false;
        }

        /// <summary>
        /// The check mark is not set here; it changes through the container's visibility-changed
        /// handler.
        /// </summary>
        private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
        {
            _gridContainer.ChangeColumnsSummaryVisibility();
        }

        private void Properties_Click(object sender, EventArgs e)
        {
            OpenPropertiesScreen();
        }

        private void ColumnsAutoReSize_Click(object sender, EventArgs e)
        {
            CustomIGrid1.Cols.AutoWidth();
        }

        private void EditColumns_Click(object sender, EventArgs eventArgs)
        {
            OpenPropertiesScreen("gridLayout");
        }

        /// <summary>
        /// Open Grid Colors settings dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GridColorsItem_Click(object sender, EventArgs e)
        {
            // The colours set there reach the cells on the next repaint, because
            // CellDynamicFormatting reads them each time; gridline settings are copied only once,
            // in InitGrid.
            TcAppSharedMethods.OpenGridColorsPropertiesScreen();
        }

        /// <summary>
        /// When not logged in, it starts the login and stops, so the user has to choose the item
        /// again. Otherwise it looks up the order for the current row and shows its details
        /// modally.
        /// </summary>
        private void ContextMenuDetails_Click(object sender, EventArgs eventArgs)
        {
            if (!LorriLixService.Instance.IsLoggedIn())
            {
                LorriLixService.Instance.Login();
                return;
            }

            string orderRefNumber = CustomIGrid1.Rows[CustomIGrid1.CurRowIndex].Key;

            LorriLixOrderInfo order = GetOrder(orderRefNumber);

            if (order == null)
            {
                return;
            }

            new LorriLixOrderDetailsDialog(order).ShowDialog(this);
        }

        /// <summary>
        /// Hides every toggled item, then shows items according to the mouse position. Over the
        /// header it shows all column items, including auto-resize and remove-column. Over an empty
        /// area, or when the grid has no rows, it shows grid-level items only. With several rows
        /// selected it shows none, and over Options it cancels the menu. Over a single row it shows
        /// order details and the grid items. Over the Options cell of a row with a Tag, it shows
        /// order details only.
        /// </summary>
        private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs)
        {
            _menuItemOrderDetails.Visible = false;
            _menuItemColumnsAutoResize.Visible = false;
            _separatorAfterAutoResize.Visible = false;
            _menuItemEditColumns.Visible = false;
            _separatorAfterEditColumns.Visible = false;
            _menuItemGridColors.Visible = false;
            _separatorAfterGridColors.Visible = false;
            _menuItemColumnsSummary.Visible = false;
            _separatorAfterColumnsSummary.Visible = false;
            _menuItemProperties.Visible = false;
            _separatorAfterProperties.Visible = false;
            _menuItemRemoveColumn.Visible = false;

            iGHdrRowCollection headerRows = CustomIGrid1.Header.Rows;

            iGColCollection gridCols = CustomIGrid1.Cols;
            iGRowCollection gridRows = CustomIGrid1.Rows;

            if (headerRows.FromY(CustomIGrid1.MouseLocation.Y) != null)
            {
                _menuItemColumnsAutoResize.Visible = true;
                _separatorAfterAutoResize.Visible = true;
                _menuItemEditColumns.Visible = true;
                _separatorAfterEditColumns.Visible = true;
                _menuItemGridColors.Visible = true;
                _separatorAfterGridColors.Visible = true;
                _menuItemColumnsSummary.Visible = true;
                _separatorAfterColumnsSummary.Visible = true;
                _menuItemProperties.Visible = true;
                _separatorAfterProperties.Visible = true;
                _menuItemRemoveColumn.Visible = true;
                return;
            }

            iGCol gridCol = gridCols.FromX(CustomIGrid1.MouseLocation.X);
            iGRow gridRow = gridRows.FromY(CustomIGrid1.MouseLocation.Y);

            if ((gridCol == null) || (gridRow == null) || (CustomIGrid1.Rows.Count == 0))
            {
                _menuItemEditColumns.Visible = true;
                _separatorAfterEditColumns.Visible = true;
                _menuItemGridColors.Visible = true;
                _separatorAfterGridColors.Visible = true;
                _menuItemColumnsSummary.Visible = true;
                _separatorAfterColumnsSummary.Visible = true;
                _menuItemProperties.Visible = true;
                return;
            }

            if ((CustomIGrid1.SelectedRows != null) && (CustomIGrid1.SelectedRows.Count > 1))
            {
                if (gridCol.Key == "MyOrders_Options")
                {
                    cancelEventArgs.Cancel = true;
                }

                return;
            }

            _menuItemOrderDetails.Visible = true;
            _separatorAfterAutoResize.Visible = true;
            _menuItemEditColumns.Visible = true;
            _separatorAfterEditColumns.Visible = true;
            _menuItemGridColors.Visible = true;
            _separatorAfterGridColors.Visible = true;
            _menuItemColumnsSummary.Visible = true;
            _separatorAfterColumnsSummary.Visible = true;
            _menuItemProperties.Visible = true;

            if (gridRow.Tag == null)
            {
                return;
            }

            if (gridCol.Key == "MyOrders_Options")
            {
                _separatorAfterAutoResize.Visible = false;
                _menuItemEditColumns.Visible = false;
                _separatorAfterEditColumns.Visible = false;
                _menuItemGridColors.Visible = false;
                _separatorAfterGridColors.Visible = false;
                _menuItemColumnsSummary.Visible = false;
                _separatorAfterColumnsSummary.Visible = false;
                _menuItemProperties.Visible = false;
            }
        }

        #endregion

        #endregion

        #region IContextMenuInfo Members

        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.None;
        }

        /// <summary>
        /// Returns null when the grid is empty, when more than one row or cell is selected, or when
        /// the current row has no key. Otherwise it returns the full symbol of the order stored in
        /// the row's Tag.
        /// </summary>
        public string GetCompanySymbol()
        {
            if (CustomIGrid1.Rows.Count < 1)
            {
                return null;
            }

            bool multipleRowsSelected = false;

            if ((CustomIGrid1.SelectedRows != null) && (CustomIGrid1.SelectedRows.Count > 1))
            {
                multipleRowsSelected = true;
            }
            else if ((CustomIGrid1.SelectedCells != null) && (CustomIGrid1.SelectedCells.Count > 1))
            {
                multipleRowsSelected = true;
            }

            if (multipleRowsSelected || (CustomIGrid1.Rows[CustomIGrid1.CurRowIndex].Key == null))
            {
                return null;
            }

            return ((LorriLixOrderInfo) CustomIGrid1.Rows[CustomIGrid1.CurRowIndex].Tag).Symbol;
        }

        public string GetCompanyPrice()
        {
            return null;
        }

        public string GetWatchListID()
        {
            return null;
        }

        public CustomGrid GetGrid()
        {
            return CustomIGrid1;
        }

        public void SelectWatchlist(string watchlistID)
        {
        }

        public List<string> GetSelectedSymbols()
        {
            return null;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the components container created in InitializeComponent; the child controls are
        /// disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 720x530 client size and the 720x500 minimum size, which InitDesign and
        /// UpdateLayout use when placing controls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(720, 530);
            MinimumSize = new Size(720, 500);
            ShowMinButton = false;
            Text = "LorriLixOrdersSearchDialog";
        }

        #endregion
    }
}
