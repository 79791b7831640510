/*
 * Shows triggered alert history as a grid in a dockable window that has only one instance, with
 * toolbar filters for alert type, a specific filter alert, a day range and a symbol.
 * PopulateAlertsHistory clears the grid and the chart-button cache, resets AlertsLogFilterControl,
 * rebuilds the filter-alert menu and adds one row for each history entry that passes
 * IsAlertPassedCondition. Real-time entries arrive through AlertsHistoryListeners_AlertsRealTime
 * and are inserted at the top. Each row key has the form alertId_symbol_count, and the drawing,
 * tooltip, click and context-menu handlers split it to look the alert up again in AlertsService.
 * Filter choices live in _Properties, so toolbar handlers write there before repopulating, and the
 * same object is saved as defaults on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Common;
using Common.AsyncWorker;
using Common.ServerLogger;
using Common.Market;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.Printing;
using TickerChartDocking.Docking;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using TickerChartLive.Services;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Alerts;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Screens.Alerts
{
    /// <summary>
    /// Registers itself with AlertsService as a history listener in its constructor and unregisters
    /// when Disposed fires, so a disposed window stops receiving real-time rows. The static
    /// instance field tracks one docked window at a time.
    /// </summary>
    public class AlertsLogScreen : TCDockContent, IAlertsHistoryListeners, IScreen, IContextMenuInfo
    {
        #region Members

        /// <summary>
        /// Window returned by GetInstance and reused by Instance and InternalInstance until it is
        /// disposed; DialogInstance never assigns it.
        /// </summary>
        private static AlertsLogScreen instance;

        /// <summary>
        /// Persisted screen state, including FilterHistory, FilterAlertType and
        /// Filter_FilterAlertID. Every filter check and toolbar label reads it, so replacing it
        /// must be followed by the toolbar refresh and repopulation that SetProperties performs.
        /// </summary>
        public clsAlertsLogProperties _Properties;
        private AlertsLogFilterControl FilterControl;
        private CustomGridContainerControl GridContainer;
        private CustomAutoHideToolbar FlatToolbar;
        private CustomLoadingPanel LoadingPanel;
        internal NoteBarControl NoteBarControl1;

        /// <summary>
        /// Index of the grid row under the mouse, or -1 before the mouse has moved over any row;
        /// compared with the row being drawn to choose which settings image to paint.
        /// </summary>
        private int hoverRowsIndex = -1;
        /// <summary>
        /// Last mouse position in grid client coordinates. Besides hover drawing, GetCompanySymbol
        /// and the context menu opening handler use it to find the row under the cursor rather than
        /// the selected row.
        /// </summary>
        private Point CurrentMousePosition = new Point();
        /// <summary>
        /// Image painted in column "6". It is swapped between the normal and hover theme images on
        /// each paint of that column, so its value at any moment is whichever was drawn last.
        /// </summary>
        private Image Image_Settings = ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsEdit_Image;
        /// <summary>
        /// Chart buttons for rows of chart or trend alerts, keyed by row key and created on first
        /// paint. The dictionary is replaced with an empty one whenever the rows are cleared, so
        /// buttons of removed rows do not stay around.
        /// </summary>
        private Dictionary<string, CustomGridButton> Dic_Buttons = new Dictionary<string, CustomGridButton>();
        /// <summary>
        /// Set by a row divider double-click and consumed by the next MouseUp, which then returns
        /// without opening a chart.
        /// </summary>
        private bool _IsHandleRowDivider;

        private FlatAutoHideToolbarItem FlatToolbarItem_AlertType;
        private FlatAutoHideToolbarItem FlatToolbarItem_FilterAlertKey;
        private FlatAutoHideToolbarItem FlatToolbarItem_Interval;
        private FlatAutoHideToolbarItem FlatToolbarItem_Refresh;
        public CustomAutoCompleteTextBoxControl AutoCompleteTextBox;
        private FlatAutoHideToolbarItem FlatToolbarItem_Help;
        private clsRequestInfo CurrentRequestInfo;

        /// <summary>
        /// Maps the key of a visible row to its position counted from the bottom of the grid. Cell
        /// formatting uses the parity of that position to alternate row colors, and rows missing
        /// from the map are formatted as position 0.
        /// </summary>
        private Dictionary<string, int> _VisibleRowsPositionDic = new Dictionary<string, int>();

        private iGPrintManager IGridPrintManager = new iGPrintManager();

        private ContextMenuSymbolControl ContextMenuSymbol;
        private FlatContextMenuSubItem ContextMenuSymbol_ShowThisCompany;
        private FlatContextMenuSubItem ContextMenuSymbol_HideThisCompany;
        private FlatContextMenuSubItem ContextMenuSymbol_ShowAllCompanies;
        private FlatContextMenuSubItem ContextMenuSymbol_ShowThisAlertType;
        private FlatContextMenuSubItem ContextMenuSymbol_HideThisAlertType;
        private FlatContextMenuSubItem ContextMenuSymbol_ShowAllAlertTypes;
        private FlatContextMenuSubItem ContextMenuSymbol_ShowAllData;
        private FlatContextMenuSubItem ContextMenuColumn_ColumnsAutoResize;
        private FlatMenuStripSeparator ContextMenu_Symbol_Alert_Separator;
        private FlatMenuStripSeparator ContextMenu_AlertType_Separator;
        private FlatMenuStripSeparator ContextMenuSymbol_ShowAllData_Separator;
        /// <summary>
        /// Symbol and alert ID of the row under the mouse. They are captured when the context menu
        /// opens, or by GetCompanySymbol, and read by the show and hide menu handlers.
        /// </summary>
        private string ContextMenuSymbol_CompanySymbol = "";
        private string ContextMenuSymbol_AlertID = "";

        private System.ComponentModel.Container components;

        #endregion Members

        #region Overridden Properties and Methods

        public override ScreenType Type
        {
            get { return ScreenType.AlertsLog; }
        }

        public override Size DefaultSize
        {
            get { return new Size(773, 380); }
        }

        public override bool IsSingleInstance
        {
            get { return true; }
        }

        public override string GetWatchlistID()
        {
            return null;
        }

        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                // Both checks must pass. The alerts log feature must be authorized, and the number
                // of open screens of this type must not exceed its limit; if either fails, the
                // screen-specific features are turned off.
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AlertsLog))
                {
                    return false;
                }

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                {
                    return false;
                }

                return true;
            }
        }

        #endregion Overridden Properties and Methods

        #region Static Methods

        public static AlertsLogScreen GetInstance()
        {
            return instance;
        }

        public static void Instance(DockState dockSituation)
        {
            // A new window is created only when none exists or the previous one was disposed;
            // otherwise the existing one is just focused. A new window takes its first size from
            // the default properties read in its constructor.
            if (instance == null || instance.IsDisposed)
            {
                AlertsLogScreen tmpWindows = new AlertsLogScreen();
                tmpWindows.AutoLink = AutoLinkColor.None;

                Size screenSize = ((clsAlertsLogProperties) tmpWindows.Properties).ScreenSize;
                OpenDockableWindow(tmpWindows, dockSituation, screenSize);
                // The field is set after OpenDockableWindow returns, so GetInstance does not hand
                // out the window before it has been opened.
                instance = tmpWindows;
            }

            // Runs for both a newly created window and an existing one.
            instance.FocusSingleInstanceWindow();
        }

        public static AlertsLogScreen InternalInstance()
        {
            // Creates the window without docking or showing it, for callers that need the screen's
            // state or methods without opening it on screen.
            if (instance == null || instance.IsDisposed)
            {
                instance = new AlertsLogScreen();
            }

            return instance;
        }

        public static AlertsLogScreen DialogInstance
        {
            // Each read builds a separate window that is not stored in instance, so it is
            // independent of the docked single instance.
            get { return new AlertsLogScreen(); }
        }

        #endregion Static Methods

        #region Overridden

        protected override string GetPersistString()
        {
            // The persist string is the full type name, a tilde, then the window GUID. For
            // example, "TickerChartLive.Views.Screens.Alerts.AlertsLogScreen~" is followed by the
            // GUID text.
            return GetType() + "~" + WindowGUID;
        }

        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            WindowTitleInfo tmpITitleInfo = new WindowTitleInfo();
            tmpITitleInfo.Title = new TickerChartDocking.Docking.WindowTitleTextItem(CustomTitle);
            // A custom title set for the window wins; only an empty or null one falls back to the
            // translated default title.
            if (string.IsNullOrEmpty(tmpITitleInfo.Title.Text))
            {
                tmpITitleInfo.Title = new TickerChartDocking.Docking.WindowTitleTextItem(TcTextTranslation.ArabizingFormText("Alert Log", 0));
            }

            return tmpITitleInfo;
        }

        #endregion Overridden

        #region Dockable

        /// <summary>
        /// The getter refreshes _Properties from the live window before returning it. The setter
        /// requires a clsAlertsLogProperties instance and reloads the whole screen from it.
        /// </summary>
        public clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((clsAlertsLogProperties) value); }
        }

        private clsAlertsLogProperties GetProperties()
        {
            // Writes the window GUID, title, tab settings, grid layout text and auto-link color
            // into the same _Properties object. The returned object is therefore the screen's live
            // state, not a separate snapshot.
            _Properties.WindowGUID = WindowGUID;
            _Properties.Title = CustomTitle;
            // Size is recorded only while the window floats, taken from its grandparent control; a
            // docked window keeps the ScreenSize stored earlier.
            if (IsFloat)
            {
                _Properties.ScreenSize = Parent.Parent.Size;
            }

            GetTabProperties(_Properties);

            _Properties.IGridLayout = CustomGrid1.LayoutObject.Text;
            _Properties.AutoLink = AutoLink;

            return _Properties;
        }

        private void SetProperties(clsAlertsLogProperties properties)
        {
            // Order matters here. The grid layout is applied before the toolbar labels are
            // refreshed and before the filter control loads its saved state, and
            // PopulateAlertsHistory runs last so rows are built with the restored filters.
            _Properties = properties;
            CustomTitle = _Properties.Title;
            if (IsFloat)
            {
                Parent.Parent.Size = _Properties.ScreenSize;
            }

            SetTabProperties(_Properties);

            AutoLink = _Properties.AutoLink;
            CustomGrid1.LayoutObject.Text = _Properties.IGridLayout;
            InvalidateToolBarItemHistoryText();
            InvalidateToolBarItemAlertTypeText();
            FilterControl.LoadScreenProperties();
            PopulateAlertsHistory();
        }

        #endregion Dockable

        #region Constructors

        /// <summary>
        /// Grid hosted by GridContainer. It is valid only after InitDesigner has created the
        /// container, which is why the constructor calls InitDesigner before any grid setup.
        /// </summary>
        internal CustomGrid CustomGrid1
        {
            get { return GridContainer.MainGrid; }
        }

        private AlertsLogScreen()
        {
            // Designer controls come first, then default properties and the filter control, then
            // direction, text, layout, grid columns, toolbar and context menu. InitMainGrid must
            // run before any rows are populated, because AddRowToGrid writes cells by column key.
            InitializeComponent();
            InitDesigner();

            // Starts from the stored default properties; SetProperties may later replace them with
            // saved workspace values.
            _Properties = (clsAlertsLogProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof (clsAlertsLogProperties));
            FilterControl = new AlertsLogFilterControl(this);
            // Registers for real-time history updates before the window is shown;
            // MDI_Child_Alerts_Log_Disposed undoes this registration.
            AlertsService.Instance.RegisterAlertsHistoryListenerScreen(this);

            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
            InitMainGrid();
            InitFlatToolbar();
            BuildContextMenuSymbol();
            // Assigned after InitFlatToolbar so the base docking content receives the fully built
            // toolbar.
            Toolbar = FlatToolbar;
            LoadFlatToolbarDefaults();

            // Rows are first loaded on Load, not in the constructor, and closing writes the
            // current properties back as defaults.
            Load += MDI_Child_Alerts_Log_Load;
            Disposed += MDI_Child_Alerts_Log_Disposed;
            FormClosing += OnClosing;
        }

        #endregion Constructors

        #region InitializeComponent

        private void InitDesigner()
        {
            GridContainer = new CustomGridContainerControl();
            FlatToolbar = new CustomAutoHideToolbar();
            LoadingPanel = new CustomLoadingPanel();
            NoteBarControl1 = new NoteBarControl();

            // The note bar's action button runs the same path as the Show All Data context menu
            // item.
            NoteBarControl1.PerformAction += NoteFilter_PerformAction;

            ((ISupportInitialize) CustomGrid1).BeginInit();
            // Layout is suspended while docking, sizes and grid settings are applied, then resumed
            // without forcing an immediate layout pass.
            SuspendLayout();
            // 
            // NoteBarControl1
            // 
            NoteBarControl1.Dock = DockStyle.Bottom;
            NoteBarControl1.Location = new Point(0, 425);
            NoteBarControl1.Name = "NoteBarControl1";
            NoteBarControl1.Size = new Size(674, 20);
            NoteBarControl1.TabIndex = 30;
            // Hidden by default; it carries the no-results message and the show-all action text
            // set in SetControlsText.
            NoteBarControl1.Visible = false;
            // 
            // LoadingPanel
            // 
            LoadingPanel.Location = new Point(0, 0);
            LoadingPanel.Dock = DockStyle.Fill;

            // 
            // FlatToolbar
            // 
            FlatToolbar.Dock = DockStyle.Top;
            FlatToolbar.Location = new Point(0, 0);
            FlatToolbar.Name = "FlatToolbar";
            FlatToolbar.Padding = new Padding(5);
            FlatToolbar.Size = new Size(866, 30);
            FlatToolbar.TabIndex = 24;
            FlatToolbar.TabStop = true;
            // 
            // GridContainer
            // 
            GridContainer.Dock = DockStyle.Fill;
            // These handlers cover alternating row colors, custom drawing of columns "1", "5", "6"
            // and "7", chart button hover, opening a chart on click, tooltips, width measurement
            // and row-change notification.
            CustomGrid1.CellDynamicFormatting += CustomIGrid1_CellDynamicFormatting;
            CustomGrid1.MouseMove += CustomIGrid1_MouseMove;
            CustomGrid1.CustomDrawCellForeground += CustomIGrid1_CustomDrawCellForeground;
            CustomGrid1.CellMouseLeave += CustomIGrid1_CellMouseLeave;
            CustomGrid1.CellMouseEnter += CustomIGrid1_CellMouseEnter;
            CustomGrid1.CustomDrawCellGetWidth += CustomIGrid1_CustomDrawCellGetWidth;
            CustomGrid1.MouseUp += CustomIGrid1_MouseUp;
            CustomGrid1.RowDividerDoubleClick += CustomIGrid1_RowDividerDoubleClick;
            CustomGrid1.CellMouseUp += CustomIGrid1_CellMouseUp;
            CustomGrid1.RequestCellToolTipText += CustomIGrid1_RequestCellToolTipText;
            CustomGrid1.KeyUp += CustomIGrid1_KeyUp;
            CustomGrid1.MouseDown += CustomIGrid1_MouseDown;
            CustomGrid1.BorderStyle = iGBorderStyle.None;
            CustomGrid1.Dock = DockStyle.Fill;
            CustomGrid1.Header.Height = 25;
            CustomGrid1.HorizontalGridlinesColor = SystemColors.ControlDark;
            CustomGrid1.HotTracking = false;
            // These flags decide which grid aspects are written into, and restored from, the
            // IGridLayout text kept in the properties.
            CustomGrid1.LayoutObject.Flags = iGLayoutFlags.Layout | iGLayoutFlags.ColumnNames | iGLayoutFlags.ColumnProperties |
                               iGLayoutFlags.Styles | iGLayoutFlags.StyleNames;
            CustomGrid1.Location = new Point(0, 30);
            CustomGrid1.Name = "CustomIGrid1";
            CustomGrid1.PageCapacity = 300;
            CustomGrid1.SelCellsForeColor = Color.Empty;
            CustomGrid1.SelCellsForeColorNoFocus = Color.Empty;
            CustomGrid1.SelectionMode = iGSelectionMode.MultiExtended;
            CustomGrid1.ShowHorizontalGridlines = true;
            CustomGrid1.ShowVerticalGridlines = true;
            CustomGrid1.SingleClickEdit = true;
            CustomGrid1.Size = new Size(866, 426);
            CustomGrid1.TabIndex = 23;
            CustomGrid1.VerticalGridlinesColor = SystemColors.ControlDark;
            // 
            // AlertsLogScreen
            // 
            BackColor = Main.CurrentTheme.ChildForm_BackColor;
            Controls.Add(GridContainer);
            Controls.Add(NoteBarControl1);
            Controls.Add(FlatToolbar);
            Controls.Add(LoadingPanel);
            ((ISupportInitialize) CustomGrid1).EndInit();
            ResumeLayout(false);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "AlertsLogScreen";
            ClientSize = new Size(773, 380);
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is released only on an explicit dispose, not from the
            // finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion InitializeComponent

        #region Initialize Designers

        private void SetControlsDirection()
        {
            // Right-to-left is switched on only in Arabic mode; otherwise the inherited setting
            // stays.
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Set all Text strings from Resource file to controls
        /// </summary>
        private void SetControlsText()
        {
            Text = TcTextTranslation.ArabizingFormText("Alert Log", 0);
            // Message shown when the filters leave no rows; its action is handled by
            // NoteFilter_PerformAction.
            NoteBarControl1.NoteMessage = TcTextTranslation.ArabizingFormText("Your filter has returned no result. To return all alerts", 5);
            NoteBarControl1.ActionMessage = TcTextTranslation.ArabizingFormText("Show All Data", 6);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            // Mirrors the grid's X position for Arabic mode. The new X is the form width minus the
            // grid width minus the old X, so the gap to the right edge equals the old gap to the
            // left edge.
            CustomGrid1.Location = new Point(Width - CustomGrid1.Size.Width - CustomGrid1.Location.X,
                CustomGrid1.Location.Y);
        }

        #endregion Initialize Designers

        #region Events

        private void MDI_Child_Alerts_Log_Load(object sender, EventArgs e)
        {
            // The first population happens when the form loads, after any saved properties have
            // been applied through SetProperties.
            PopulateAlertsHistory();
        }

        private void MDI_Child_Alerts_Log_Disposed(object sender, EventArgs e)
        {
            // Stops AlertsService from pushing rows to a window that has been disposed.
            AlertsService.Instance.UnRegisterAlertsHistoryListenerScreen(this);
        }

        private void NoteFilter_PerformAction(object sender, EventArgs e)
        {
            // Passes null for the sender and arguments, which that handler does not read. It logs
            // the action, clears all filter-control state and repopulates.
            ContextMenuSymbol_ShowAllData_Click(null, null);
        }

        #endregion Events

        #region Grid Events

        private void CustomIGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            // The row's position comes from the visibility map; a row not in the map, such as one
            // added since the last rebuild, uses position 0.
            iGCell tmpCell = CustomGrid1.Cells[e.RowIndex, e.ColIndex];
            int r = 0;
            if (_VisibleRowsPositionDic.ContainsKey(tmpCell.RowKey))
            {
                r = _VisibleRowsPositionDic[tmpCell.RowKey];
            }

            // These first assignments are overwritten below by the alternating colors built from
            // the same grid settings.
            e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

            // Both shades share the default font color; the two default back colors passed here
            // give the alternating pair.
            var tmpMarketWatchColumnColor = new clsMarketWatchColumnColor(
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
            // Parity example: with four rows where row 2 is hidden, the map gives row 3 position
            // 0, row 1 position 1 and row 0 position 2. Row 1 then gets the odd colors and rows 0
            // and 3 the even ones, so the stripes keep alternating across hidden rows.
            e.BackColor = r%2 != 0 ? tmpMarketWatchColumnColor.Odd_BackColor : tmpMarketWatchColumnColor.Even_BackColor;
            e.ForeColor = r%2 != 0 ? tmpMarketWatchColumnColor.Odd_ForeColor : tmpMarketWatchColumnColor.Even_ForeColor;
        }

        private void CustomIGrid1_MouseMove(object sender, MouseEventArgs e)
        {
            // The position is stored even when the pointer is not over a row, so later
            // context-menu lookups use the latest point.
            CurrentMousePosition = e.Location;
            iGRow tmpRow = CustomGrid1.Rows.FromY(e.Y);
            if (tmpRow == null)
            {
                return;
            }

            // Repainting the whole grid on each move lets column "6" switch to the hover image for
            // the row under the cursor.
            hoverRowsIndex = tmpRow.Index;
            CustomGrid1.Refresh();
        }

        private void CustomIGrid1_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            // Anti-aliasing is enabled for the custom drawing, and the previous mode is put back
            // once drawing is done.
            SmoothingMode prevSmothingMode = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            iGCell tmpCell = CustomGrid1.Cells[e.RowIndex, e.ColIndex];
            // Part 0 of the row key is the alert ID; for example, the key "A7_XYZ_12" yields "A7".
            // Rows whose alert is no longer known get no custom foreground.
            string tmpAlertID = tmpCell.RowKey.Split('_')[0];
            clsAlertInfo tmpAlertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(tmpAlertID);

            if (tmpAlertInfo == null)
            {
                return;
            }

            using (SolidBrush tmpBrush = new SolidBrush(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor))
            {
                // Column "6" centers the settings image in the cell. For a 50x24 cell at origin
                // with a 16x16 image, the image rectangle starts at (17, 4).
                if (tmpCell.ColKey == "6")
                {
                    Rectangle tmpDestRect = new Rectangle((int) (e.Bounds.X + e.Bounds.Width/2.0 - Image_Settings.Width/2.0),
                        (int) (e.Bounds.Y + e.Bounds.Height/2.0 - Image_Settings.Height/2.0),
                        Image_Settings.Width, Image_Settings.Height);

                    // The hover image is used only when this is the hover row and the last mouse
                    // point lies inside this very cell.
                    if (hoverRowsIndex == e.RowIndex && e.Bounds.Contains(CurrentMousePosition))
                    {
                        Image_Settings = ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsEdit_Hover_Image;
                    }
                    else
                    {
                        Image_Settings = ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsEdit_Image;
                    }
                    // DrawImageUnscaledAndClipped draws the image at its native size and cuts off
                    // anything outside the rectangle.
                    e.Graphics.DrawImageUnscaledAndClipped(Image_Settings, tmpDestRect);
                }
                else if (tmpCell.ColKey == "1")
                {
                    // In column "1", chart and trend alerts get a drawn button; other types just
                    // show the cell value centered.
                    string tmpCellValue = ConversionUtils.ToString(tmpCell.Value);

                    CustomGridButton tmpButton = null;

                    if (tmpAlertInfo.AlertType == AlertType.TREND || tmpAlertInfo.AlertType == AlertType.TECHNICAL)
                    {
                        // One button is created per row key and reused, so its hover state
                        // survives repaints. Its bounds are reset to the current cell on each
                        // paint because the cell can move or resize.
                        if (Dic_Buttons.ContainsKey(tmpCell.RowKey))
                        {
                            tmpButton = Dic_Buttons[tmpCell.RowKey];
                        }
                        else
                        {
                            tmpButton = new CustomGridButton(tmpCell.RowKey);
                            tmpButton.Text = TcTextTranslation.ArabizingFormText("Chart", 159);
                            tmpButton.DrawBorder = true;
                            Dic_Buttons.Add(tmpCell.RowKey, tmpButton);
                        }

                        tmpButton.ClientRectangle = e.Bounds;
                        tmpButton.DrawMe(e.Graphics);
                    }
                    else
                    {
                        // Text is centered both ways and not wrapped.
                        StringFormat tmpStringFormat = StringFormatUtil.GetStringFormat(
                            StringFormatUtil.StringFormatType.Common, StringAlignment.Center, StringAlignment.Center,
                            StringFormatFlags.NoWrap);
                        e.Graphics.DrawString(tmpCellValue,
                            CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false), tmpBrush,
                            e.Bounds, tmpStringFormat);
                    }
                }
                else if (tmpCell.ColKey == "5")
                {
                    // Column "5" draws the alert-type icon followed by the text. The icon defaults
                    // to the normal alert image for types the switch does not list.
                    string tmpCellValue = ConversionUtils.ToString(tmpCell.Value);
                    Image tmpAlertIcon = ObtaRia.Main.CurrentTheme.NormalAlert_12;

                    switch (tmpAlertInfo.AlertType)
                    {
                        case AlertType.TECHNICAL:
                            tmpAlertIcon = ObtaRia.Main.CurrentTheme.ChartAlert_12;
                            break;
                        case AlertType.FILTER:
                            tmpAlertIcon = ObtaRia.Main.CurrentTheme.FilterAlert_12;
                            break;
                        case AlertType.TREND:
                            tmpAlertIcon = ObtaRia.Main.CurrentTheme.TrendAlert_12;
                            break;
                        case AlertType.NORMAL:
                            tmpAlertIcon = ObtaRia.Main.CurrentTheme.NormalAlert_12;
                            break;
                    }

                    StringFormat tmpStringFormat = StringFormatUtil.GetStringFormat(
                        StringFormatUtil.StringFormatType.Common, StringAlignment.Near, StringAlignment.Center,
                        StringFormatFlags.NoWrap | (GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft : 0));

                    // In Arabic mode the icon sits 5 px from the cell's right edge and the text
                    // fills the width minus 10 px and the icon. For a 125 px cell at X 0 and a 12
                    // px icon, the icon is drawn at X 108 and the text width is 103.
                    if (GlobalFlags.IsArabic)
                    {
                        e.Graphics.DrawImage(tmpAlertIcon, e.Bounds.X + e.Bounds.Width - tmpAlertIcon.Width - 5,
                            e.Bounds.Y + e.Bounds.Height/2 - tmpAlertIcon.Height/2, tmpAlertIcon.Width,
                            tmpAlertIcon.Height);
                        var tmpTextRectangle = new RectangleF(e.Bounds.X, e.Bounds.Y,
                            e.Bounds.Width - 10f - tmpAlertIcon.Width, e.Bounds.Height);
                        e.Graphics.DrawString(tmpCellValue,
                            CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false), tmpBrush,
                            tmpTextRectangle, tmpStringFormat);
                    }
                    else
                    {
                        // Left to right, the icon sits at X+5 and the text starts at X+10 plus the
                        // icon width. With a 12 px icon the text begins 22 px in, and its width is
                        // the cell width minus 17.
                        e.Graphics.DrawImage(tmpAlertIcon, e.Bounds.X + 5,
                            e.Bounds.Y + e.Bounds.Height/2 - tmpAlertIcon.Height/2, tmpAlertIcon.Width,
                            tmpAlertIcon.Height);
                        var tmpTextRectangle = new RectangleF(e.Bounds.X + 10 + tmpAlertIcon.Width, e.Bounds.Y,
                            e.Bounds.Width - 5f - tmpAlertIcon.Width, e.Bounds.Height);
                        e.Graphics.DrawString(tmpCellValue,
                            CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false), tmpBrush,
                            tmpTextRectangle, tmpStringFormat);
                    }
                }
                else if (tmpCell.ColKey == "7")
                {
                    // In column "7" the text normally starts 5 px in. Filter alerts first get a 15
                    // px colored dot at 5 px, and their text moves to 25 px.
                    int tmpIconAndSpace = 5;
                    if (tmpAlertInfo.AlertType == AlertType.FILTER)
                    {
                        Rectangle tmpIconRect = new Rectangle(e.Bounds.X + 5, (int) (e.Bounds.Y + (e.Bounds.Height - 15)/2.0), 15, 15);
                        // DrawingUtils.rtl receives the right-to-left flag and the cell bounds
                        // with the rectangle, so both the dot and the text rectangles follow the
                        // window direction.
                        tmpIconRect = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, tmpIconRect, e.Bounds);
                        Color tmpIconColor = Main.CurrentTheme.AlertsLog_ExitFilterColor;
                        // The dot color reflects the equation's AlertOnEnter: the enter color when
                        // true, the exit color otherwise. The direct cast requires a filter
                        // alert's equation to be a FilterAlertEquation.
                        if (((FilterAlertEquation) tmpAlertInfo.EquationDescriptionInfo).AlertOnEnter)
                        {
                            tmpIconColor = Main.CurrentTheme.AlertsLog_EnterFilterColor;
                        }

                        using (SolidBrush tmpIconBrush = new SolidBrush(tmpIconColor))
                        {
                            e.Graphics.FillEllipse(tmpIconBrush, tmpIconRect);
                        }

                        tmpIconAndSpace = 25;
                    }
                    Rectangle tmpTextRect = new Rectangle(e.Bounds.X + tmpIconAndSpace, e.Bounds.Y, e.Bounds.Width - tmpIconAndSpace,
                                   e.Bounds.Height);
                    tmpTextRect = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, tmpTextRect, e.Bounds);
                    StringFormat tmpStringFormat = StringFormatUtil.GetStringFormat(
                      StringFormatUtil.StringFormatType.Common, StringAlignment.Near, StringAlignment.Center,
                      StringFormatFlags.NoWrap |
                      (RightToLeft == RightToLeft.Yes ? StringFormatFlags.DirectionRightToLeft : 0));

                    // Draws the value with the cell's column font and the direction-aware format
                    // built above.
                    TextUtils.DrawString(e.Graphics, ConversionUtils.ToString(tmpCell.Value),
                        CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false), tmpBrush, tmpTextRect,
                        tmpStringFormat,false);

                }
            }

            e.Graphics.SmoothingMode = prevSmothingMode; //restore antialias
        }

        private void CustomIGrid1_RequestCellToolTipText(object sender, iGRequestCellToolTipTextEventArgs e)
        {
            // Tooltips in columns "7" and "5" appear only when the column is narrower than its
            // content, and then show the full cell value.
            iGCell tmpCell = ((CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];

            string tmpAlertID = tmpCell.RowKey.Split('_')[0];
            clsAlertInfo tmpAlertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(tmpAlertID);

            if (tmpCell.ColKey == "7")
            {
                float requiredWidth;
                // Text width is measured with the cell's column font, and filter alerts add 26 px
                // for the dot and spacing. For example, 180.4 px of text for a filter alert needs
                // 207 px, so a 200 px column shows the tooltip.
                SizeF collumnSize =
                    CustomGrid1.CreateGraphics()
                        .MeasureString(tmpCell.Text,
                            CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false));
                requiredWidth = collumnSize.Width;
                // A row whose alert is no longer found draws no dot, so nothing is reserved for it.
                if (tmpAlertInfo != null && tmpAlertInfo.AlertType == AlertType.FILTER)
                {
                    requiredWidth = requiredWidth + 26; //including icon and space
                }

                requiredWidth = (int) Math.Ceiling(requiredWidth);

                if (tmpCell.Col.Width < requiredWidth)
                {
                    e.Text = ConversionUtils.ToString(tmpCell.Value);
                }
            }
            else if (tmpCell.ColKey == "5")
            {
                float requiredWidth;
                SizeF collumnSize =
                    CustomGrid1.CreateGraphics()
                        .MeasureString(tmpCell.Text,
                            CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false));
                // Column "5" always adds 26 px for the type icon, matching the width reported in
                // CustomIGrid1_CustomDrawCellGetWidth.
                requiredWidth = collumnSize.Width + 26; //including icon and space

                requiredWidth = (int) Math.Ceiling(requiredWidth);
                if (tmpCell.Col.Width < requiredWidth)
                {
                    e.Text = ConversionUtils.ToString(tmpCell.Value);
                }
            }
        }

        /// <summary>
        /// Reports content widths for custom-drawn columns so that auto-sizing allows for the
        /// icons. Column "5" reports its text plus 26 px, column "7" its text plus 26 px for filter
        /// alerts, and column "1" its text plus 2 px; each width is rounded up.
        /// </summary>
        private void CustomIGrid1_CustomDrawCellGetWidth(object sender, iGCustomDrawCellGetWidthEventArgs e)
        {
            iGCell tmpCell = CustomGrid1.Cells[e.RowIndex, e.ColIndex];

            string tmpAlertID = tmpCell.RowKey.Split('_')[0];
            clsAlertInfo tmpAlertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(tmpAlertID);
            if (tmpCell.ColKey == "5")
            {
                float requiredWidth;
                SizeF collumnSize = e.G.MeasureString(tmpCell.Text,
                    CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false));
                requiredWidth = collumnSize.Width + 26f; //including icon and space

                e.Width = (int)Math.Ceiling(requiredWidth);
            }
            // Column "5" is handled by its own if above and matches neither branch here; cells of
            // column "6" match none of the branches, so this handler leaves their width unchanged.
            if (tmpCell.ColKey == "7")
            {
                float requiredWidth;
                SizeF collumnSize = e.G.MeasureString(tmpCell.Text,
                    CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false));
                requiredWidth = collumnSize.Width;
                if (tmpAlertInfo != null && tmpAlertInfo.AlertType == AlertType.FILTER)
                {
                    requiredWidth = requiredWidth + 26; //including icon and space
                }

                e.Width = (int) Math.Ceiling(requiredWidth);
            }
            else if (tmpCell.ColKey == "1")
            {
                float requiredWidth;
                SizeF collumnSize = e.G.MeasureString(tmpCell.Text,
                    CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false));
                // Example: text 60.2 px wide becomes 62.2 px and is reported as 63.
                requiredWidth = collumnSize.Width + 2f;

                e.Width = (int) Math.Ceiling(requiredWidth);
            }
        }

        /// <summary>
        /// Leaving a column "1" cell of a chart or trend alert clears hover on every cached button,
        /// not only on the one for this row, then repaints.
        /// </summary>
        private void CustomIGrid1_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            iGCell tmpCell = CustomGrid1.Cells[e.RowIndex, e.ColIndex];

            if (tmpCell.ColKey != "1")
            {
                return;
            }

            string tmpAlertID = tmpCell.RowKey.Split('_')[0];
            clsAlertInfo tmpAlertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(tmpAlertID);
            if (tmpAlertInfo == null ||
                (tmpAlertInfo.AlertType != AlertType.TECHNICAL && tmpAlertInfo.AlertType != AlertType.TREND))
            {
                return;
            }

            foreach (CustomGridButton tmpGridButton in Dic_Buttons.Values)
            {
                tmpGridButton.IsMouseHover = false;
            }
            CustomGrid1.Refresh();
        }

        /// <summary>
        /// Entering such a cell passes its row key to every cached button through SetMouseHover and
        /// repaints, so the button drawn for that row can show its hover state.
        /// </summary>
        private void CustomIGrid1_CellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            iGCell tmpCell = CustomGrid1.Cells[e.RowIndex, e.ColIndex];

            if (tmpCell.ColKey != "1")
            {
                return;
            }

            string tmpAlertID = tmpCell.RowKey.Split('_')[0];
            clsAlertInfo tmpAlertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(tmpAlertID);
            if (tmpAlertInfo == null ||
                (tmpAlertInfo.AlertType != AlertType.TECHNICAL && tmpAlertInfo.AlertType != AlertType.TREND))
            {
                return;
            }

            foreach (CustomGridButton tmpGridButton in Dic_Buttons.Values)
            {
                tmpGridButton.SetMouseHover(tmpCell.RowKey);
            }
            CustomGrid1.Refresh();
        }

        private void CustomIGrid1_RowDividerDoubleClick(object sender, iGRowDividerDoubleClickEventArgs e)
        {
            // Marks the double-click so that the MouseUp which follows is ignored.
            _IsHandleRowDivider = true;
        }

        private void CustomIGrid1_MouseUp(object sender, MouseEventArgs e)
        {
            // Exactly one MouseUp is swallowed after a divider double-click, and the flag is
            // reset.
            if (_IsHandleRowDivider)
            {
                _IsHandleRowDivider = false;
                return;
            }

            // Clicks on header rows and outside any cell do nothing.
            if (CustomGrid1.Header.Rows.FromY(e.Y) != null)
            {
                return;
            }

            iGCell tmpCell = CustomGrid1.Cells.FromPoint(e.X, e.Y);
            if (tmpCell == null)
            {
                return;
            }

            if (tmpCell.ColKey != "1")
            {
                return;
            }

            string tmpAlertID = tmpCell.RowKey.Split('_')[0];
            // Part 1 of the key is the symbol. A row whose alert is no longer found opens nothing.
            string tmpSymbol = tmpCell.RowKey.Split('_')[1];
            clsAlertInfo tmpAlertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(tmpAlertID);

            // Filter and normal alert rows have no chart to open and stop here.
            if (tmpAlertInfo == null || tmpAlertInfo.AlertType == AlertType.FILTER || tmpAlertInfo.AlertType == AlertType.NORMAL)
            {
                return;
            }

            // The action is logged before the chart is opened; if opening fails, an error message
            // box owned by this window is shown.
            ServerLogger.Instance.LogAction(ServerLogMessageType.OpeningSymbolFromAlertsLog);

            if (!AlertsService.ShowAlertChart(tmpAlertInfo, tmpSymbol, true))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Show Chart", 0),
                    "",
                    TcTextTranslation.ArabizingFormText("Can not open Chart Screen ", 9)), this, false);
            }
        }

        private void CustomIGrid1_CellMouseUp(object sender, iGCellMouseUpEventArgs e)
        {
            // A left click in the first column opens the same context menu that a right click
            // does, at the click point.
            if (e.ColIndex == 0 && e.Button == MouseButtons.Left)
            {
                ContextMenuSymbol.Show(CustomGrid1, e.MousePos);
            }
        }

        private void CustomIGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            // Arrow-key navigation and left clicks on a cell both call ChangedRow.
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                ChangedRow();
            }
        }

        private void CustomIGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (CustomGrid1.Cells.FromPoint(e.X, e.Y) != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    ChangedRow();
                }
            }
        }

        #endregion Grid Events

        #region OnClosing

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // The current state, including filters and grid layout, becomes the default for the
            // next new window; the serialize flag is then set on _Properties itself.
            clsProperties tmpDefaultProperties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref tmpDefaultProperties);

            _Properties.SetNeedSerializeDefaultProperties(true);
        }

        #endregion OnClosing

        #region Initialize FlatToolbar

        private void InitFlatToolbar()
        {
            // Toolbar order is alert type, filter key, separator, history range, separator,
            // refresh, separator, symbol search box and help.
            if (GlobalFlags.IsArabic)
            {
                FlatToolbar.RightToLeft = RightToLeft.Yes;
            }

            FlatToolbarItem_AlertType = new FlatAutoHideToolbarItem();
            FlatToolbarItem_AlertType.ItemText = TcTextTranslation.ArabizingFormText("Alert Type", 19);
            FlatToolbarItem_AlertType.ItemImage = null;
            FlatToolbarItem_AlertType.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            FlatToolbarItem_AlertType.ItemFont = Main.CurrentTheme.NormalFont;
            FlatToolbar.Controls.Add(FlatToolbarItem_AlertType);
            // The tag "-1" stands for all types, and IsAlertPassedCondition treats it as no type
            // filter. The other items use the AlertType name as their tag, which
            // InvalidateToolBarItemAlertTypeText later parses back with Enum.Parse.
            FlatToolbarItem_AlertType.AddMenuSubItem(TcTextTranslation.ArabizingFormText("Alert Type", 19), "-1",
                Toolbar_AlertType_Click, null);
            FlatToolbarItem_AlertType.AddSeparator();
            // In trend-plus-real-time mode only the chart and trend types are offered.
            if (!GlobalFlags.IsTrendPlusRealTime)
            {
                FlatToolbarItem_AlertType.AddMenuSubItem(TcTextTranslation.ArabizingFormText("Normal Alert", 7),
                    AlertType.NORMAL.ToString(), Toolbar_AlertType_Click, Main.CurrentTheme.NormalAlert_16);
                FlatToolbarItem_AlertType.AddMenuSubItem(TcTextTranslation.ArabizingFormText("Filter Alert", 9),
                    AlertType.FILTER.ToString(), Toolbar_AlertType_Click, Main.CurrentTheme.FilterAlert_16);
            }
            FlatToolbarItem_AlertType.AddMenuSubItem(TcTextTranslation.ArabizingFormText("Chart Alert", 8),
                AlertType.TECHNICAL.ToString(), Toolbar_AlertType_Click, Main.CurrentTheme.ChartAlert_16);
            FlatToolbarItem_AlertType.AddMenuSubItem(TcTextTranslation.ArabizingFormText("Trend Alert", 14),
                AlertType.TREND.ToString(), Toolbar_AlertType_Click, Main.CurrentTheme.TrendAlert_16);

            FlatToolbarItem_FilterAlertKey = new FlatAutoHideToolbarItem();
            FlatToolbarItem_FilterAlertKey.ItemText = TcTextTranslation.ArabizingFormText("All", 22);
            // The tag "-1" means all filters. The item stays hidden until the filter alert type is
            // chosen.
            FlatToolbarItem_FilterAlertKey.Tag = "-1";
            FlatToolbarItem_FilterAlertKey.ItemImage = Main.CurrentTheme.AutoHideToolbar_MarketWatch_Filter_Image;
            FlatToolbarItem_FilterAlertKey.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            FlatToolbarItem_FilterAlertKey.ItemFont = Main.CurrentTheme.NormalFont;
            FlatToolbarItem_FilterAlertKey.Visible = false;
            FlatToolbar.Controls.Add(FlatToolbarItem_FilterAlertKey);

            FlatToolbar.Controls.Add(new FlatAutoHideToolbarSeprator());

            FlatToolbarItem_Interval = new FlatAutoHideToolbarItem();
            FlatToolbarItem_Interval.ItemText = TcTextTranslation.ArabizingFormText("Normal", 7) +
                                                TcTextTranslation.ArabizingFormText("History", 0);
            FlatToolbarItem_Interval.ItemImage = Main.CurrentTheme.TechnicalStrategyReports_Interval;
            FlatToolbarItem_Interval.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            FlatToolbarItem_Interval.ItemFont = Main.CurrentTheme.NormalFont;
            FlatToolbar.Controls.Add(FlatToolbarItem_Interval);
            // Each item's number is the count of days back, which Toolbar_History_Click reads from
            // the item's Tag into FilterHistory: 1 for today, then 2, 3, and 7 for a week.
            FlatToolbarItem_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("Today", 0), 1,
                Toolbar_History_Click, null);
            FlatToolbarItem_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("2 Days", 1), 2,
                Toolbar_History_Click, null);
            FlatToolbarItem_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("3 Days", 2), 3,
                Toolbar_History_Click, null);
            FlatToolbarItem_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("1 Week", 6), 7,
                Toolbar_History_Click, null);

            FlatToolbar.Controls.Add(new FlatAutoHideToolbarSeprator());

            FlatToolbarItem_Refresh = new FlatAutoHideToolbarItem();
            FlatToolbarItem_Refresh.ItemText = TcTextTranslation.ArabizingFormText("Refresh", 8);
            FlatToolbarItem_Refresh.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            FlatToolbarItem_Refresh.ItemFont = Main.CurrentTheme.NormalFont;
            FlatToolbarItem_Refresh.ItemImage = Main.CurrentTheme.AlertsCenter_Refresh;
            FlatToolbarItem_Refresh.Click += Refresh_Click;
            if (GlobalFlags.IsArabic)
            {
                FlatToolbarItem_Refresh.RightToLeft = RightToLeft.Yes;
            }
            FlatToolbar.Controls.Add(FlatToolbarItem_Refresh);

            FlatToolbar.Controls.Add(new FlatAutoHideToolbarSeprator());

            // Selecting a company restricts rows to that symbol; clearing the box shows all
            // companies again.
            AutoCompleteTextBox = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.None);
            if (GlobalFlags.IsArabic)
            {
                AutoCompleteTextBox.RightToLeft = RightToLeft.Yes;
            }

            AutoCompleteTextBox.Width = 290;
            AutoCompleteTextBox.DefaultText = TcTextTranslation.ArabizingFormText("Enter Symbol or Individual Symbols", 46);
            AutoCompleteTextBox.ItemSelected += AutoComplete_ItemSelected;
            AutoCompleteTextBox.ClearRequested += AutoComplete_ClearRequested;
            FlatToolbar.Controls.Add(AutoCompleteTextBox);

            FlatToolbarItem_Help = new FlatAutoHideToolbarItem();
            FlatToolbarItem_Help.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            FlatToolbarItem_Help.ContentPadding = new Padding(1, 0, 1, 0);
            FlatToolbarItem_Help.NonResizableFont = true;
            FlatToolbarItem_Help.ItemImage = ObtaRia.Main.CurrentTheme.Help_Media_Icon;
            FlatToolbarItem_Help.Selectable = false;
            FlatToolbarItem_Help.Click += AutoHideToolBar_HelpButton_OnClick;
            FlatToolbarItem_Help.MouseEnter += AutoHideToolBar_HelpButton_OnMouseEnter;
            FlatToolbarItem_Help.MouseLeave += AutoHideToolBar_HelpButton_OnMouseLeave;
            if (GlobalFlags.IsArabic)
            {
                FlatToolbarItem_Help.RightToLeft = RightToLeft.Yes;
            }

            FlatToolbar.Controls.Add(FlatToolbarItem_Help);
        }

        /// <summary>
        /// Labels reflect _Properties at construction; SetProperties refreshes them again after
        /// loading saved state.
        /// </summary>
        private void LoadFlatToolbarDefaults()
        {
            InvalidateToolBarItemHistoryText();
            InvalidateToolBarItemAlertTypeText();
        }

        #endregion Initialize FlatToolbar

        #region Flat AutoHide ToolBar Events

        private void AutoHideToolBar_HelpButton_OnMouseEnter(object sender, EventArgs eventArgs)
        {
            FlatToolbarItem_Help.ItemImage = ObtaRia.Main.CurrentTheme.Help_Highlighted_Media_Icon;
        }

        private void AutoHideToolBar_HelpButton_OnMouseLeave(object sender, EventArgs eventArgs)
        {
            FlatToolbarItem_Help.ItemImage = ObtaRia.Main.CurrentTheme.Help_Media_Icon;
        }

        private void AutoHideToolBar_HelpButton_OnClick(object sender, EventArgs eventArgs)
        {
            Common.MediaLibrary.GetInstance.StartTutorialVideo(VideoTutorialID.CustomMarkets,true);
        }

        private void Toolbar_History_Click(object sender, EventArgs e)
        {
            // The tag holds the day count; choosing the 3-day item, for example, sets
            // FilterHistory to 3. The label is then rebuilt from the item text and the list
            // repopulated.
            _Properties.FilterHistory = ConversionUtils.ToInt(ConversionUtils.ToString(((FlatToolbarSubItem) sender).Tag));
            FlatToolbarItem_Interval.ItemText = TcTextTranslation.ArabizingFormText("Normal", 7) + ConversionUtils.ToString(((FlatToolbarSubItem) sender).Text);

            PopulateAlertsHistory();
        }

        private void Toolbar_AlertType_Click(object sender, EventArgs e)
        {
            // Any change of alert type resets the specific filter choice to "-1" (all) and shows
            // the filter-key item only for the filter type.
            _Properties.FilterAlertType = ConversionUtils.ToString(((FlatContextMenuSubItem) sender).Tag);
            FlatToolbarItem_AlertType.ItemText = ConversionUtils.ToString(((FlatContextMenuSubItem) sender).Text);
            FlatToolbarItem_AlertType.ItemImage = ((FlatContextMenuSubItem) sender).ItemImage;

            FlatToolbarItem_FilterAlertKey.Visible = _Properties.FilterAlertType == AlertType.FILTER.ToString();
            FlatToolbarItem_FilterAlertKey.ItemText = TcTextTranslation.ArabizingFormText("All", 22);
            _Properties.Filter_FilterAlertID = "-1";
            FlatToolbarItem_FilterAlertKey.Tag = "-1";

            PopulateAlertsHistory();
        }

        private void Toolbar_FilterAlert_FilterName_Click(object sender, EventArgs e)
        {
            // The tag holds a filter GUID or "-1". It is kept both in the properties and on the
            // toolbar item, so InvalidateToolBarItemAlertTypeText and IsAlertPassedCondition see
            // the same value.
            _Properties.Filter_FilterAlertID = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);
            FlatToolbarItem_FilterAlertKey.ItemText = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Text);
            FlatToolbarItem_FilterAlertKey.Tag = _Properties.Filter_FilterAlertID;

            PopulateAlertsHistory();
        }

        private void AutoComplete_ItemSelected(CompanyRowInfo company)
        {
            // Symbol filtering is done by the filter control on the existing rows; the grid is not
            // repopulated.
            FilterControl.ShowThisCompany(company.Symbol);
        }

        private void AutoComplete_ClearRequested()
        {
            FilterControl.ShowAllCompanies();
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.AlertsLogClickingRefreshButton);
            // Rows and buttons are cleared before the connection check, so without a connection
            // the grid is left empty and an error message is shown.
            CustomGrid1.Rows.Clear();
            Dic_Buttons = new Dictionary<string, CustomGridButton>();

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                  TcTextTranslation.ArabizingFormText("Alert", 0), "",
                  TcTextTranslation.ArabizingFormText("Please check your Internet connection", 7)), this, false);
                return;
            }

            // The refresh itself is delegated to AlertsService.
            AlertsService.Instance.RefreshAlertsHistory();
        }

        #endregion Flat AutoHide ToolBar Events

        #region Initialize Grid

        private void InitMainGrid()
        {
            // Every handler and AddRowToGrid address columns by key, not by header text. Columns
            // "6", "5", "7" and "1" are custom-drawn in the foreground, and "6" has an empty
            // header and holds only the settings image.
            CustomGrid1.AddDefaultColumn("6", "", 50, false, false, false).CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            CustomGrid1.AddDefaultColumn("4", TcTextTranslation.ArabizingFormText("Symbol", 17), 80, true, false, false);
            var tmpCol = CustomGrid1.AddDefaultColumn("5", TcTextTranslation.ArabizingFormText("Alert", 14),
                 125, false, false, false);
            tmpCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
            tmpCol.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            tmpCol.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

            var tmpCol2 = CustomGrid1.AddDefaultColumn("7", TcTextTranslation.ArabizingFormText("Description", 13), 300, false, false,
                                       false);
            tmpCol2.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            tmpCol2.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
            tmpCol2.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

            // Columns "0" and "2" hold icon cell values built by
            // CustomGridSharedMethods.CreateCellWithIconInfo.
            CustomGrid1.AddColumnWithIcons("0", TcTextTranslation.ArabizingFormText("Company Name", 19),60, true
                , new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.SymbolBrokerIcons, 1) },false,false);

            CustomGrid1.AddColumnWithIcons("2", TcTextTranslation.ArabizingFormText("Current Price", 0), 100, false
                , new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.SymbolBrokerIcons, 2) }, false, false);
            
            CustomGrid1.AddDefaultColumn("3",
                TcTextTranslation.ArabizingFormText("Interval", 15), 70, false, false, false);
            var tmpCol3 = CustomGrid1.AddDefaultColumn("1", TcTextTranslation.ArabizingFormText("Date & Time", 18), 100, true, false,
                                       false);
            tmpCol3.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            // Column "1" cannot be narrowed below 100 px.
            tmpCol3.MinWidth = 100;

            CustomGrid1.RowHeader.Visible = false;
            CustomGrid1.RowSelectionInCellMode = iGRowSelectionInCellModeTypes.SingleRow;
            CustomGrid1.HighlightSelCells = true;

            // Gridline and selection styles come from the application-wide grid colors at
            // construction.
            CustomGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustomGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

            CustomGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustomGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            CustomGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustomGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustomGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustomGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            CustomGrid1.Refresh();
        }

        /// <summary>
        /// Walks the rows from last to first and numbers only the visible ones from 0, so the
        /// bottom visible row is position 0. PopulateAlertsHistory and the real-time handler call
        /// it after adding rows; changing row visibility without calling it leaves the old
        /// positions in place.
        /// </summary>
        public void CustomIGrid1_RowVisibilityChanged()
        {
            _VisibleRowsPositionDic.Clear();
            int count = -1;
            for (int i = CustomGrid1.Rows.Count - 1; i > -1; i--)
            {
                if (CustomGrid1.Rows[i].Visible)
                {
                    count++;
                    _VisibleRowsPositionDic.Add(CustomGrid1.Rows[i].Key, count);
                }
            }
        }

        #endregion Initialize Grid

        #region Init Toolbar Buttons Text

        private void InvalidateToolBarItemAlertTypeText()
        {
            // Hidden first; only the filter case below shows it again.
            FlatToolbarItem_FilterAlertKey.Visible = false;

            // An empty value or "-1" means all alert types: the default label and no icon.
            if (string.IsNullOrEmpty(_Properties.FilterAlertType) || string.Equals(_Properties.FilterAlertType, "-1"))
            {
                FlatToolbarItem_AlertType.ItemText = TcTextTranslation.ArabizingFormText("Alert Type", 19);
                FlatToolbarItem_AlertType.ItemImage = null;
                return;
            }

            // Parses the stored enum name, which comes from the toolbar tags or from SetFilterID.
            AlertType tmpAlertType = (AlertType) Enum.Parse(typeof (AlertType), _Properties.FilterAlertType);
            switch (tmpAlertType)
            {
                case AlertType.TECHNICAL:
                    FlatToolbarItem_AlertType.ItemText = TcTextTranslation.ArabizingFormText("Chart Alert", 8);
                    FlatToolbarItem_AlertType.ItemImage = Main.CurrentTheme.ChartAlert_16;
                    break;
                case AlertType.FILTER:
                    FlatToolbarItem_AlertType.ItemText = TcTextTranslation.ArabizingFormText("Filter Alert", 9);
                    FlatToolbarItem_AlertType.ItemImage = Main.CurrentTheme.FilterAlert_16;
                    FlatToolbarItem_FilterAlertKey.Visible = true;
                    // "-1" shows the "All" label; otherwise the name is looked up from
                    // MarketWatchFilterService by filter ID.
                    if (_Properties.Filter_FilterAlertID == "-1")
                    {
                        FlatToolbarItem_FilterAlertKey.ItemText = TcTextTranslation.ArabizingFormText("All", 22);
                    }
                    else
                    {
                        string tmpFilterName =
                            MarketWatchFilterService.Instance.FilterName(
                                _Properties.Filter_FilterAlertID);
                        FlatToolbarItem_FilterAlertKey.ItemText = tmpFilterName;
                    }
                    FlatToolbarItem_FilterAlertKey.Tag = _Properties.Filter_FilterAlertID;
                    break;
                case AlertType.TREND:
                    FlatToolbarItem_AlertType.ItemText = TcTextTranslation.ArabizingFormText("Trend Alert", 14);
                    FlatToolbarItem_AlertType.ItemImage = Main.CurrentTheme.TrendAlert_16;
                    break;
                case AlertType.NORMAL:
                    FlatToolbarItem_AlertType.ItemText = TcTextTranslation.ArabizingFormText("Normal Alert", 7);
                    FlatToolbarItem_AlertType.ItemImage = Main.CurrentTheme.NormalAlert_16;
                    break;
            }
        }

        private void InvalidateToolBarItemHistoryText()
        {
            // Only 1, 2, 3 and 7 have labels; any other value leaves the current text unchanged.
            switch (_Properties.FilterHistory)
            {
                case 1:
                    FlatToolbarItem_Interval.ItemText = TcTextTranslation.ArabizingFormText("Normal", 7) +
                                                        TcTextTranslation.ArabizingFormText("Today", 0);
                    break;
                case 2:
                    FlatToolbarItem_Interval.ItemText = TcTextTranslation.ArabizingFormText("Normal", 7) +
                                                        TcTextTranslation.ArabizingFormText("2 Days", 1);
                    break;
                case 3:
                    FlatToolbarItem_Interval.ItemText = TcTextTranslation.ArabizingFormText("Normal", 7) +
                                                        TcTextTranslation.ArabizingFormText("3 Days", 2);
                    break;
                case 7:
                    FlatToolbarItem_Interval.ItemText = TcTextTranslation.ArabizingFormText("Normal", 7) +
                                                        TcTextTranslation.ArabizingFormText("1 Week", 6);
                    break;
            }
        }

        #endregion Init Toolbar Buttons Text

        #region Populate Alerts History

        /// <summary>
        /// Populate Data to Grid and reset filter data
        /// </summary>
        public void PopulateAlertsHistory()
        {
            // A full rebuild. It clears the rows and the chart-button cache, resets the filter
            // control and refreshes the filter-alert menu. It then adds every history entry that
            // passes the toolbar filters and finally rebuilds the stripe map.
            CustomGrid1.Rows.Clear();
            Dic_Buttons = new Dictionary<string, CustomGridButton>();
            FilterControl.Reset();
            FillUserFilters();

            List<clsAlertHistoryInfo> tmpHistoryAlerts = AlertsService.Instance.AlertsHistory.GetAllAlerts();
            // Sorting uses clsAlertHistoryInfo's own ordering and Reverse inverts it; rows are
            // appended in that reversed order from top to bottom.
            tmpHistoryAlerts.Sort();
            tmpHistoryAlerts.Reverse();
            foreach (clsAlertHistoryInfo tmpAlertHistory in tmpHistoryAlerts)
            {
                AddRowToGrid(tmpAlertHistory);
            }

            CustomIGrid1_RowVisibilityChanged();
        }

        private void AddRowToGrid(clsAlertHistoryInfo tmpAlertHistory, int rowIndex = -1)
        {
            // Future alerts are never shown in the log.
            if (tmpAlertHistory.Parent.AlertType == AlertType.Future)
            {
                return;
            }

            if (!IsAlertPassedCondition(tmpAlertHistory.Parent, tmpAlertHistory))
            {
                return;
            }

            iGRow Row = null;

            // -1 appends the row; any other value inserts it at the top, which is how real-time
            // rows appear first.
            if (rowIndex == -1)
            {
                Row = CustomGrid1.Rows.Add();
            }
            else
            {
                Row = CustomGrid1.Rows.Insert(0);
            }

            // The key joins the alert ID, the symbol and the row count after adding. For example,
            // alert "A7" for symbol "XYZ" added as the twelfth row gets "A7_XYZ_12". The count
            // keeps keys distinct when the same alert fires for the same symbol more than once.
            Row.Key = string.Format("{0}_{1}_{2}", tmpAlertHistory.Parent.ID, tmpAlertHistory.Symbol,
                CustomGrid1.Rows.Count);
            // The tag keeps the history entry; GetActiveSymbol, GetCompanySymbol and the context
            // menu read the symbol from it.
            Row.Tag = tmpAlertHistory;

            switch (tmpAlertHistory.Parent.AlertType)
            {
                case AlertType.NORMAL:
                    Row.Cells["5"].Value = TcTextTranslation.ArabizingFormText("Normal", 103);
                    break;
                case AlertType.FILTER:
                    Row.Cells["5"].Value = TcTextTranslation.ArabizingFormText("Filter", 105);
                    break;
                case AlertType.TREND:
                    Row.Cells["5"].Value = TcTextTranslation.ArabizingFormText("Trend", 139);
                    break;
                case AlertType.TECHNICAL:
                    Row.Cells["5"].Value = TcTextTranslation.ArabizingFormText("Chart", 104);
                    break;
            }

            // When the symbol's company is unknown, the row keeps only its key, tag and type cell,
            // and the filter control is not told about it.
            CompanyRowInfo tmpCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(tmpAlertHistory.Symbol);

            if (tmpCompanyInfo == null)
            {
                return;
            }

            Row.Cells["0"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(tmpCompanyInfo,
                tmpCompanyInfo.SymbolWithoutAbrv,GridIconType.SymbolBrokerIcons);
            Row.Cells["2"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(tmpCompanyInfo,
                tmpCompanyInfo.Name,GridIconType.SymbolBrokerIcons);

            // Filter alerts have no interval and show dashes; interval codes not listed below
            // leave the cell empty.
            if (tmpAlertHistory.Parent.AlertType == AlertType.FILTER)
            {
                Row.Cells["3"].Value = "-----";
            }
            else
            {
                switch (tmpAlertHistory.Parent.Interval)
                {
                    case "1":
                        Row.Cells["3"].Value = TcTextTranslation.ArabizingFormText("1 Min", 95);
                        break;
                    case "2":
                        Row.Cells["3"].Value = TcTextTranslation.ArabizingFormText("2 Min", 324);
                        break;
                    case "5":
                        Row.Cells["3"].Value = TcTextTranslation.ArabizingFormText("5 Min", 96);
                        break;
                    case "10":
                        Row.Cells["3"].Value = TcTextTranslation.ArabizingFormText("10 Min", 98);
                        break;
                    case "15":
                        Row.Cells["3"].Value = TcTextTranslation.ArabizingFormText("15 Min", 102);
                        break;
                    case "30":
                        Row.Cells["3"].Value = TcTextTranslation.ArabizingFormText("30 Min", 99);
                        break;
                    case "60":
                        Row.Cells["3"].Value = TcTextTranslation.ArabizingFormText("60 Min", 100);
                        break;
                    case "D":
                        Row.Cells["3"].Value = TcTextTranslation.ArabizingFormText("Day", 101);
                        break;
                    case "W":
                        Row.Cells["3"].Value = TcTextTranslation.ArabizingFormText("Week", 103);
                        break;
                }
            }

            Row.Cells["7"].Value = AlertsService.GetAlertEquation(tmpAlertHistory.Parent);
            // Alerts dated on or after the server's current date show a 12-hour time such as
            // "02:05:09 PM"; older ones show the day and short month name. Invariant culture keeps
            // the month names in English.
            if (tmpAlertHistory.AlertTime.Date >= AuthorizationSessionService.Instance.CurrentServerDate.Date)
            {
                Row.Cells["4"].Value = tmpAlertHistory.AlertTime.ToString("hh:mm:ss tt", CultureInfo.InvariantCulture);
            }
            else
            {
                Row.Cells["4"].Value = tmpAlertHistory.AlertTime.ToString("dd MMM", CultureInfo.InvariantCulture);
            }

            // Column "1" receives the raw price value.
            Row.Cells["1"].Value = tmpAlertHistory.Price;

            // Lets the filter control decide this row's visibility from its key, symbol and alert
            // ID.
            FilterControl.EvaluateConditions(Row.Key, tmpAlertHistory.Symbol, tmpAlertHistory.Parent.ID);
        }

        /// <summary>
        /// Applies the toolbar filters in order: the day range (skipped when FilterHistory is 7),
        /// then the alert type unless it is "-1", then, for the filter type, the specific filter ID
        /// unless it is "-1". A null history entry never passes.
        /// </summary>
        public bool IsAlertPassedCondition(clsAlertInfo tmpAlertInfo, clsAlertHistoryInfo tmpAlertHistory)
        {
            if (tmpAlertHistory == null)
            {
                return false;
            }

            if (_Properties.FilterHistory != 7)
            {
                DateTime tmpCutDateTime = GetFiltersHistoryStartDate(tmpAlertHistory.Symbol);
                if (tmpAlertHistory.AlertTime < tmpCutDateTime)
                {
                    return false;
                }
            }

            if (!string.Equals(_Properties.FilterAlertType, "-1"))
            {
                // Compares the stored type string with the alert's AlertType enum name.
                if (_Properties.FilterAlertType != tmpAlertInfo.AlertType.ToString())
                {
                    return false;
                }
            }

            if (_Properties.FilterAlertType == AlertType.FILTER.ToString())
            {
                if (!string.Equals(_Properties.Filter_FilterAlertID, "-1"))
                {
                    // With a specific filter chosen, an alert whose equation is not a
                    // FilterAlertEquation is rejected.
                    FilterAlertEquation tmpFilterNameInfo = tmpAlertInfo.EquationDescriptionInfo as FilterAlertEquation;
                    if (tmpFilterNameInfo == null || !string.Equals(_Properties.Filter_FilterAlertID, tmpFilterNameInfo.FilterId))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Start of the day range in local time: midnight today minus FilterHistory-1 days, stepped
        /// back past market holidays. For example, FilterHistory 3 starts two days before today; if
        /// that day is a holiday for the symbol's market, the start moves back one day at a time
        /// until it reaches a day that is not.
        /// </summary>
        private DateTime GetFiltersHistoryStartDate(string symbol)
        {
            string tmpMarketAbrv = StringSearchUtil.GetMarketAbrvFromSymbol(symbol);

            var tmpStartDateTime = DateTime.Now.Date.AddDays(-1 * (_Properties.FilterHistory - 1));

            while (MarketsInfoService.Instance.IsMarketHoliday(tmpMarketAbrv, tmpStartDateTime, false))
            {
                tmpStartDateTime = tmpStartDateTime.AddDays(-1);
            }

            return tmpStartDateTime;
        }

        #endregion Populate Alerts History

        #region Fill User Filters

        /// <summary>
        /// Rebuilt on each population so the menu matches the filter alerts that exist now. It
        /// starts with "All" tagged "-1", then adds one item per filter GUID whose name
        /// MarketWatchFilterService resolves; GUIDs with an empty name are skipped.
        /// </summary>
        private void FillUserFilters()
        {
            FlatToolbarItem_FilterAlertKey.MenuItems.Clear();

            FlatToolbarItem_FilterAlertKey.AddSubItem(TcTextTranslation.ArabizingFormText("All", 22), "-1",
                Toolbar_FilterAlert_FilterName_Click, null);

            List<string> tmpAllFilters =
                AlertsService.Instance.Alerts.GetAllFilterAlerts();

            foreach (string tmpGUID in tmpAllFilters)
            {
                string tmpFilterTitle = MarketWatchFilterService.Instance.FilterName(tmpGUID);
                if (string.IsNullOrEmpty(tmpFilterTitle))
                {
                    continue;
                }

                FlatToolbarItem_FilterAlertKey.AddSubItem(tmpFilterTitle, tmpGUID,
                    Toolbar_FilterAlert_FilterName_Click, null);
            }
        }

        #endregion Fill User Filters

        #region Public Methods

        /// <summary>
        /// Clears any earlier show or hide choice for alerts first, then restricts the rows to the
        /// given alert.
        /// </summary>
        public void SetAlertID(string alertId)
        {
            FilterControl.ShowAllAlerts();
            FilterControl.ShowThisAlert(alertId);
        }

        /// <summary>
        /// Switches to the filter alert type with a specific filter ID, refreshes the toolbar
        /// labels and repopulates.
        /// </summary>
        public void SetFilterID(string filterId)
        {
            _Properties.FilterAlertType = AlertType.FILTER.ToString();
            _Properties.Filter_FilterAlertID = filterId;
            InvalidateToolBarItemAlertTypeText();
            PopulateAlertsHistory();
        }

        #endregion Public Methods

        #region IAlertsHistoryListeners Members

        public void AlertsHistoryListeners_AlertsRealTime(List<clsAlertHistoryInfo> newAlertHistory)
        {
            // Entries are inserted one by one at the top, so the last entry in the list ends up as
            // the top row. Each entry still goes through the toolbar filters in AddRowToGrid.
            for (int i = 0; i < newAlertHistory.Count; i++)
            {
                AddRowToGrid(newAlertHistory[i], 0);
            }

            CustomIGrid1_RowVisibilityChanged();
        }

        #endregion IAlertsHistoryListeners Members

        #region IScreens Members

        public void ShowLoadingImage()
        {
            LoadingPanel.ShowLoadingImage();
        }

        public void HideLoadingImage()
        {
            LoadingPanel.HideLoadingImage();
        }

        public void Reset()
        {
            // Resets the grid container and then rebuilds the rows.
            GridContainer.Reset();
            PopulateAlertsHistory();
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
        }

        #endregion IScreens Members

        #region IScreens Members

        public void NotesUpdated(string symbol)
        {
        }

        public string GetActiveSymbol()
        {
            // Uses the history entry of the first selected row; returns null when there are no
            // rows, no selection or no tag.
            if (CustomGrid1.Rows.Count < 1)
            {
                return null;
            }

            if (CustomGrid1.SelectedRows.Count < 1)
            {
                return null;
            }

            clsAlertHistoryInfo tmpAlertInfo = (clsAlertHistoryInfo) CustomGrid1.SelectedRows[0].Tag;

            if (tmpAlertInfo == null)
            {
                return null;
            }

            return tmpAlertInfo.Symbol;
        }

        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            // Always returns a list with one element, which is null when GetCompanySymbol returns
            // null.
            return new System.Collections.Generic.List<string> { GetCompanySymbol() };
        }

        public string GetCompanySymbol()
        {
            // Uses the row under the last mouse position rather than the selection and returns
            // null when more than one row is selected. As a side effect it records that row's
            // alert ID and symbol for the context menu handlers.
            if (CustomGrid1.SelectedRows != null && CustomGrid1.SelectedRows.Count > 1)
            {
                return null;
            }

            iGCell tmpCell = CustomGrid1.Cells.FromPoint(CurrentMousePosition.X, CurrentMousePosition.Y);
            if (tmpCell == null)
            {
                return null;
            }

            string tmpRowKey = CustomGrid1.Rows[tmpCell.RowIndex].Key;
            if (string.IsNullOrEmpty(tmpRowKey))
            {
                return null;
            }

            string tmpAlertID = tmpRowKey.Split('_')[0];
            clsAlertInfo tmpAlertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(tmpAlertID);
            if (tmpAlertInfo == null)
            {
                return null;
            }

            ContextMenuSymbol_AlertID = tmpAlertInfo.ID;
            ContextMenuSymbol_CompanySymbol =
                ((clsAlertHistoryInfo) CustomGrid1.Rows[tmpCell.RowIndex].Tag).Symbol;
            return ContextMenuSymbol_CompanySymbol;
        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLink;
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
            return CustomGrid1;
        }

        public void SelectWatchlist(string watchlistID)
        {
        }

        public void UpdateAutoLinkScreen(string symbol)
        {
        }

        void IScreen.PrintScreen()
        {
            PrintWindow();
        }

        public override void PrintWindow()
        {
            // Prints the grid scaled to fit the page width.
            IGridPrintManager.PrintingStyle = iGPrintingStyle.SizeToFit | iGPrintingStyle.FitWidth;
            IGridPrintManager.Print(CustomGrid1);
        }

        public void PrintPreviewScreen()
        {
            PrintPreviewWindow();
        }

        public override void PrintPreviewWindow()
        {
            IGridPrintManager.PrintingStyle = iGPrintingStyle.SizeToFit | iGPrintingStyle.FitWidth;
            IGridPrintManager.PrintPreview(CustomGrid1);
        }

        #endregion IScreens Members

        #region BuildContextMenuSymbol

        /// <summary>
        /// Items in order: company name, open in screen, broker buy and sell, the symbol show and
        /// hide group, separator, the alert show and hide group, separator, show all data,
        /// separator, export and columns auto resize. ContextMenuSymbol_Opening toggles their
        /// visibility.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            ContextMenuSymbol = new ContextMenuSymbolControl(175, this);
            ContextMenuSymbol.Opening += ContextMenuSymbol_Opening;
            // Set as the grid's context menu so that right-clicks open it;
            // CustomIGrid1_CellMouseUp also opens it on left clicks in the first column.
            CustomGrid1.ContextMenuStrip = ContextMenuSymbol;

            ContextMenuSymbol.AddItem_CompanyNameItem();
            ContextMenuSymbol.AddItem_OpenInScreenItem();

            ContextMenuSymbol.AddItem_BrokerBuyAndSellItem();

            ContextMenuSymbol_ShowThisCompany = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Show This Symbol Alerts Only", 33),
                Main.CurrentTheme.MarketAlarms_ActionsEdit_Image,
                null, ContextMenuSymbol_ShowThisCompany_Click);

            ContextMenuSymbol_HideThisCompany = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Hide This Symbol Alerts", 34),
              Main.CurrentTheme.MarketAlarms_ActionsDelete_Image,null,
                ContextMenuSymbol_HideThisCompany_Click);

            ContextMenuSymbol_ShowAllCompanies = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Show Alerts for All Symbols", 41), 
                null, null,ContextMenuSymbol_ShowAllCompanies_Click);

            ContextMenu_Symbol_Alert_Separator = ContextMenuSymbol.AddSeparator();

            ContextMenuSymbol_ShowThisAlertType = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Show This Alert Type Only", 1),
              Main.CurrentTheme.MarketAlarms_ActionsEdit_Image,
              null, ContextMenuSymbol_ShowThisAlertType_Click);

            ContextMenuSymbol_HideThisAlertType = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Hide This Alert Type", 2),
              Main.CurrentTheme.MarketAlarms_ActionsDelete_Image, null,
                ContextMenuSymbol_HideThisAlertType_Click);

            ContextMenuSymbol_ShowAllAlertTypes = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Show All Alert Types", 3),
                null, null, ContextMenuSymbol_ShowAllAlertTypes_Click);

            ContextMenu_AlertType_Separator = ContextMenuSymbol.AddSeparator();

            ContextMenuSymbol_ShowAllData = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Show All Data", 4),
                null,null,ContextMenuSymbol_ShowAllData_Click);

            ContextMenuSymbol_ShowAllData_Separator = ContextMenuSymbol.AddSeparator();

            ContextMenuSymbol.AddItem_ExportTo(true, true);

            ContextMenuColumn_ColumnsAutoResize = ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Columns Auto Resize", 66),
                Main.CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null, ContextMenuColumn_ColumnsAutoReSize_Click);
        }

        private void ContextMenuSymbol_Opening(object sender, CancelEventArgs e)
        {           
            // Counts visible rows to decide whether the filter items are offered.
            int visibleRow = 0;
            for (int i = 0; i < CustomGrid1.Rows.Count; i++)
            {
                if (CustomGrid1.Rows[i].Visible)
                {
                    visibleRow++;
                }
            }

            // With several rows selected, the show and hide items and their separators are hidden
            // and the menu still opens with the rest.
            if (CustomGrid1.SelectedRows != null && CustomGrid1.SelectedRows.Count > 1)
            {
                ContextMenuSymbol_ShowThisCompany.Visible = false;
                ContextMenuSymbol_HideThisCompany.Visible = false;
                ContextMenuSymbol_ShowAllCompanies.Visible = false;
                ContextMenuSymbol_ShowThisAlertType.Visible = false;
                ContextMenuSymbol_HideThisAlertType.Visible = false;
                ContextMenuSymbol_ShowAllAlertTypes.Visible = false;
                ContextMenuSymbol_ShowAllData.Visible = false;
                ContextMenu_Symbol_Alert_Separator.Visible = false;
                ContextMenu_AlertType_Separator.Visible = false;
                ContextMenuSymbol_ShowAllData_Separator.Visible = false;
                return;
            }

            // With no visible rows, every filter item and the export entry are hidden.
            bool show = visibleRow > 0;

            ContextMenuSymbol_ShowThisCompany.Visible = show;
            ContextMenuSymbol_HideThisCompany.Visible = show;
            ContextMenuSymbol_ShowAllCompanies.Visible = show;
            ContextMenuSymbol_ShowThisAlertType.Visible = show;
            ContextMenuSymbol_HideThisAlertType.Visible = show;
            ContextMenuSymbol_ShowAllAlertTypes.Visible = show;
            ContextMenuSymbol_ShowAllData.Visible = show;
            ContextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = show;
            ContextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = show;
            ContextMenu_Symbol_Alert_Separator.Visible = show;
            ContextMenu_AlertType_Separator.Visible = show;
            ContextMenuSymbol_ShowAllData_Separator.Visible = show;

            if (visibleRow > 0)
            {
                // The menu is cancelled when the pointer is not over a cell, the row has no key or
                // the alert is gone. Otherwise the clicked row's symbol and alert ID are saved for
                // the item handlers.
                iGCell tmpCell = CustomGrid1.Cells.FromPoint(CurrentMousePosition.X, CurrentMousePosition.Y);
                if (tmpCell == null)
                {
                    e.Cancel = true;
                    return;
                }

                string tmpRowKey = CustomGrid1.Rows[tmpCell.RowIndex].Key;
                if (string.IsNullOrEmpty(tmpRowKey))
                {
                    e.Cancel = true;
                    return;
                }

                string tmpAlertID = tmpRowKey.Split('_')[0];
                clsAlertInfo tmpAlertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(tmpAlertID);
                if (tmpAlertInfo == null)
                {
                    e.Cancel = true;
                    return;
                }

                ContextMenuSymbol_CompanySymbol =
                    ((clsAlertHistoryInfo)CustomGrid1.Rows[tmpCell.RowIndex].Tag).Symbol;

                ContextMenuSymbol_AlertID = tmpAlertInfo.ID;

                iGCol tmpCol = CustomGrid1.Cols.FromX(CurrentMousePosition.X);
                if (tmpCol == null)
                {
                      e.Cancel = true;
                      return;
                }

                // Over the image column "6", export, columns auto resize and the last separator
                // are hidden.
                var showExportTo = tmpCol.Key != "6";

                ContextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = showExportTo;
                ContextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = showExportTo;
                ContextMenuColumn_ColumnsAutoResize.Visible = showExportTo;
                ContextMenuSymbol_ShowAllData_Separator.Visible = showExportTo;
            }
        }

        private void ContextMenuSymbol_ShowThisCompany_Click(object sender, EventArgs e)
        {
            // Each show or hide handler logs its action and passes the value captured when the
            // menu opened to the filter control.
            ServerLogger.Instance.LogAction(ServerLogMessageType.AlertsLogRightClickShowThisSymbolAlertOnly);
            FilterControl.ShowThisCompany(ContextMenuSymbol_CompanySymbol);
        }

        private void ContextMenuSymbol_HideThisCompany_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.AlertsLogRightClickHideThisSymbolAlert);
            FilterControl.HideThisCompany(ContextMenuSymbol_CompanySymbol);
        }

        private void ContextMenuSymbol_ShowAllCompanies_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.AlertsLogRightClickShowAlertsForAllSymbols);
            FilterControl.ShowAllCompanies();
        }

        private void ContextMenuSymbol_ShowThisAlertType_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.AlertsLogRightClickShowThisAlertTypeOnly);
            FilterControl.ShowThisAlert(ContextMenuSymbol_AlertID);
        }

        private void ContextMenuSymbol_HideThisAlertType_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.AlertsLogRightClickHideThisAlertType);
            FilterControl.HideThisAlert(ContextMenuSymbol_AlertID);
        }

        private void ContextMenuSymbol_ShowAllAlertTypes_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.AlertsLogRightClickShowAllAlertTypes);
            FilterControl.ShowAllAlerts();
        }

        private void ContextMenuSymbol_ShowAllData_Click(object sender, EventArgs e)
        {
            // Unlike the other items, show all data also repopulates the grid after clearing the
            // filter control.
            ServerLogger.Instance.LogAction(ServerLogMessageType.AlertsLogRightClickShowAllData);
            FilterControl.ShowAllData();
            PopulateAlertsHistory();
        }

        public void ContextMenuColumn_ColumnsAutoReSize_Click(object sender, EventArgs e)
        {
            // For the custom-drawn columns the content widths come from
            // CustomIGrid1_CustomDrawCellGetWidth.
            CustomGrid1.Cols.AutoWidth();
        }
        #endregion
    }
}
