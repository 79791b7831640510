/*
 * Shows one window listing the user's alerts in a grid, with toolbar filters for alert type,
 * status and symbol, and a context menu for editing, pausing and deleting alerts and for managing
 * the smart order paired with an alert. The constructor restores saved settings into
 * _AlertsCenterProperties, builds the grid, toolbar and menu, and then re-applies the saved
 * filters through their property setters. The Load handler and every filter change call
 * PopulateAlerts. PopulateAlerts rebuilds every row from AlertsService, keeps only alerts that
 * pass IsAlertPassedCondition, keys each row by alert ID and gives it a button in DicOfButtons.
 * The paint, tooltip and click handlers look the alert up again by row key. The settings are
 * written back when the form closes.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Xsl;
using System.Globalization;
using System.Web;

using System.Windows.Forms;

using Microsoft.VisualBasic;
using Common;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using FenvoVo.MovableToolbar;
using FenvoVo.ToolTips;
using TickerChartLive_Properties;
using Common.Market;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Dialogs.Trading;
using ObtaRia;
using static ObtaRia.Main;
using TickerChartDocking.Docking;

#endregion

namespace TickerChartLive.Views.Dialogs.Alerts
{
    public class AlertsCenterDialog : CustomDialogBox, IContextMenuInfo, IAlertsListeners
    {
        #region Dispose

        /// <summary>
        /// Releases the local components container only on an explicit dispose; the finally block
        /// makes sure the base form is disposed even if that release throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    components?.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        /// <summary>
        /// Hides the inherited components field with new, so Dispose releases this field and not
        /// the base one; the null-conditional call tolerates it never being assigned.
        /// </summary>
        private new Container components;

        #region Child ++++

        /// <summary>
        /// Persisted screen settings: the restored client size and the three filter values. The
        /// Symbol, FilterAlertType and FilterAlertStatus properties read and write it, and
        /// OnClosing saves it.
        /// </summary>
        private clsAlertsCenterProperties _AlertsCenterProperties;
        /// <summary>
        /// Raised by a header click on the column that is already the primary sort in descending
        /// order, and consumed once by IGrid1_BeforeContentsSorted to drop sorting instead of
        /// flipping back to ascending.
        /// </summary>
        private bool IsLocalSortForceSorted = false;

        /// <summary>
        /// Sort helper bound to the grid; PopulateAlerts asks it to re-sort after every rebuild so
        /// the rows keep the user's chosen column order.
        /// </summary>
        private RealtimeSorter _realtimeSorter;

        #endregion

        #region Instance

        /// <summary>
        /// Backing field of the Instance property; the Disposed handler sets it back to null so the
        /// next access builds a fresh dialog.
        /// </summary>
        public static AlertsCenterDialog _Instance;

        #endregion

        #region Toolbar and Context Menu Controls

        private CustomToolbar CustomToolbar1;
        private FlatToolbarItem ToolbarAlertType;
        private FlatToolbarItem ToolbarAlertStatus;
        private FlatToolbarItem ToolbarDeleteAll;
        private FlatToolbarItem ToolbarRefresh;
        /// <summary>
        /// Symbol search box in the toolbar; selecting a company sets Symbol and clearing it resets
        /// Symbol to null, and each triggers a rebuild.
        /// </summary>
        internal CustomAutoCompleteTextBoxHost CustomItemSymbol;
        private FlatToolbarItem AutoHideToolBar_HelpButon;

        /// <summary>
        /// One menu shared by right click (it is the grid's ContextMenuStrip) and by a left click
        /// in the first column, which opens it explicitly.
        /// </summary>
        private ContextMenuSymbolControl ContextMenuSymbol;
        private FlatContextMenuSubItem ContextMenuSymbol_Edit;
        private FlatContextMenuSubItem ContextMenuSymbol_Delete;
        private FlatContextMenuSubItem ContextMenuSymbol_Pause;
        private FlatMenuStripSeparator ContextMenuSymbol_Separator;
        private FlatContextMenuSubItem ContextMenuSymbol_AddSmartOrder;
        private FlatContextMenuSubItem ContextMenuSymbol_EditSmartOrder;
        private FlatContextMenuSubItem ContextMenuSymbol_DeleteSmartOrder;
        private FlatMenuStripSeparator ContextMenuSymbol_Seperator_SmartOrder1;
        private FlatContextMenuSubItem ContextMenuSymbol_SmartOrdersCenter;
        private FlatMenuStripSeparator ContextMenuSymbol_Seperator_SmartOrder;
        private FlatContextMenuSubItem CustomgridContextmenu_ColumnsAutoResize;

        #endregion

        #region Designer

        private CustomGridContainerControl CustomGridContainerControl1;

        private CustomLoadingPanel CustomLoadingPanel1;
        /// <summary>
        /// Bar docked at the bottom that says no alerts were found; ValidateNoteVisibility shows it
        /// whenever any filter is active, and its action link clears all filters.
        /// </summary>
        internal NoteBarControl XNote;
        /// <summary>
        /// Row index under the pointer, updated on each grid mouse move together with the pointer
        /// location below.
        /// </summary>
        private int previousMouseClickRow;
        private Point previousMouseClickLocation;
        /// <summary>
        /// True while the tooltip for an MWF.ALERT_LAST_ACHIEVED cell is showing, so repeated mouse
        /// moves over that cell do not rebuild and re-show it.
        /// </summary>
        private bool m_CellMouseover;
        /// <summary>
        /// Row of the last MWF.ALERT_SMART_ORDER cell the pointer moved over, or -1 when none; cell
        /// formatting uses it to give that one cell the focused link colour.
        /// </summary>
        private int mouseTrackingPreviousRow;

        /// <summary>
        /// One drawable button per grid row, keyed by the alert ID that is also the row key.
        /// PopulateAlerts clears and refills it, and the MWF.ALERT_ACTIONS column paints from it. A
        /// repeated ID makes Add throw, which ends that rebuild early.
        /// </summary>
        public Dictionary<string, CustomGridButton> DicOfButtons;

        /// <summary>
        /// Sets the base form size and font scaling and hooks FormClosing so the settings are
        /// saved. The constructor later replaces this client size with the saved one.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 380);
            this.Name = "AlertsCenterDialog";
            this.Text = "";
            this.FormClosing += OnClosing;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Images returned by IGrid1_CellDrawnImage for a cell's image index. InitMainGrid fills it
        /// in the same order as the grid's ImageList (active, achieved, expired, paused), so index
        /// 1 is the achieved icon.
        /// </summary>
        private List<System.Drawing.Image> arrImage;

        /// <summary>
        /// Creates the child controls and wires every grid event. CustomGrid1 is read through the
        /// container, so the container must exist before any grid access. The BeginInit/EndInit
        /// pair brackets the grid configuration.
        /// </summary>
        private void InitDesigner()
        {
            this.CustomGridContainerControl1 =
                new CustomGridContainerControl();

            this.CustomLoadingPanel1 = new CustomLoadingPanel();

            this.XNote = new NoteBarControl();
            // The note bar's action link clears every filter, through NoteFilter_PerformAction.
            this.XNote.PerformAction += NoteFilter_PerformAction;

            ((System.ComponentModel.ISupportInitialize) (this.CustomGrid1)).BeginInit();
         
            this.SuspendLayout();

            //
            // CustomGridContainerControl                
            //
            this.CustomGridContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            //
            // IGrid1
            //
            this.CustomGrid1
                .CellDynamicFormatting +=
                new EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventHandler(
                    this.IGrid1_CellDynamicFormatting);
            this.CustomGrid1
                .CustomDrawCellForeground +=
                new EvteRio.Windows.iGridLib.iGCustomDrawCellEventHandler(
                    this.IGrid1_CustomDrawCellForeground);
            this.CustomGrid1
                .CellDynamicContents +=
                new EvteRio.Windows.iGridLib.iGCellDynamicContentsEventHandler(
                    this.IGrid_CellDynamicContents);
            this.CustomGrid1
                .CellDrawnImage +=
                new EvteRio.Windows.iGridLib.iGCellDrawnImageEventHandler(this.IGrid1_CellDrawnImage);

            this.CustomGrid1
                .CellMouseMove +=
                new EvteRio.Windows.iGridLib.iGCellMouseMoveEventHandler(this.IGrid1_CellMouseMove);
            this.CustomGrid1
                .MouseMove +=
                new System.Windows.Forms.MouseEventHandler(this.IGrid1_MouseMove);
            this.CustomGrid1
                .CellMouseLeave +=
                new EvteRio.Windows.iGridLib.iGCellMouseEnterLeaveEventHandler(this.IGrid1_CellMouseLeave);

            this.CustomGrid1
                .CellDoubleClick +=
                new EvteRio.Windows.iGridLib.iGCellDoubleClickEventHandler(this.IGrid1_MouseDoubleClick);

            this.CustomGrid1
                .CellMouseDown +=
                new EvteRio.Windows.iGridLib.iGCellMouseDownEventHandler(this.IGrid1_CellMouseDown);

            this.CustomGrid1
                .CustomSort +=
                new EvteRio.Windows.iGridLib.iGCustomSortEventHandler(this.IGrid1_CustomSort);
            this.CustomGrid1
                .ColHdrClick +=
                new EvteRio.Windows.iGridLib.iGColHdrClickEventHandler(this.IGrid1_ColHdrClick);
            this.CustomGrid1
                .BeforeContentsSorted +=
                new EventHandler(this.IGrid1_BeforeContentsSorted);

            this.CustomGrid1
                .CustomDrawCellGetWidth +=
                new EvteRio.Windows.iGridLib.iGCustomDrawCellGetWidthEventHandler(this.IGrid1_CustomDrawCellGetWidth);

            // Visual and behaviour settings of the grid itself. The grid also fills its container,
            // so the size and location values below matter only outside docked layout.
            this.CustomGrid1.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.FixedSingle;
            this.CustomGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomGrid1.Grid_Selection_ForeColor = System.Drawing.Color.Empty;
            this.CustomGrid1.Header.Height = 25;
            this.CustomGrid1.HotTracking = false;
            // Lets the user resize, drag and rearrange columns, span headers, expand cells and
            // auto-fit widths; InitMainGrid still pins the actions column with AllowMoving false.
            this.CustomGrid1.LayoutObject.Flags =
                (
                 (((((((EvteRio.Windows.iGridLib.iGLayoutFlags.Sizing | EvteRio.Windows.iGridLib.iGLayoutFlags.Dragging)
                       | EvteRio.Windows.iGridLib.iGLayoutFlags.Moving)
                      | EvteRio.Windows.iGridLib.iGLayoutFlags.ColHdrSpanning)
                     | EvteRio.Windows.iGridLib.iGLayoutFlags.CellExpanding)
                    | EvteRio.Windows.iGridLib.iGLayoutFlags.AutoWidth)
                   | EvteRio.Windows.iGridLib.iGLayoutFlags.ColHdrRearranging)));
            this.CustomGrid1.Location = new System.Drawing.Point(0, 30);
            this.CustomGrid1.Name = "IGrid1";
            this.CustomGrid1.PageCapacity = 300;
            this.CustomGrid1.SelCellsForeColor = System.Drawing.Color.Empty;
            this.CustomGrid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
            // Multi-row selection matters to ContextMenuSymbol_Opening, which hides the
            // single-alert items, or cancels the menu on the actions column, when more than one
            // row is selected.
            this.CustomGrid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            this.CustomGrid1.ShowHorizontalGridlines = true;
            this.CustomGrid1.ShowVerticalGridlines = true;
            this.CustomGrid1.SingleClickEdit = true;
            this.CustomGrid1.Size = new System.Drawing.Size(710, 313);
            this.CustomGrid1.Location = new System.Drawing.Point(5, 63);

            // The toolbar is created here but filled with items later by BuildToolbar.
            CustomToolbar1 = new CustomToolbar();

            this.CustomToolbar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.CustomToolbar1.Size = new System.Drawing.Size(330, 30);

            //
            // CustomLoadingPanel1
            //
            this.CustomLoadingPanel1.Location = new System.Drawing.Point(0, 0);
            // The loading panel fills the form so that ShowLoadingImage can cover the grid while
            // work is in progress.
            this.CustomLoadingPanel1.Dock = DockStyle.Fill;

            //
            // XNote
            //
            this.XNote.Dock = DockStyle.Bottom;
            this.XNote.Location = new Point(0,425);
            this.XNote.Name = "XNote";
            this.XNote.Size = new System.Drawing.Size(674, 20);
            this.XNote.TabIndex = 30;

            // WinForms docks controls starting from the last one added, so the bottom note bar and
            // the top toolbar claim their edges first and the fill controls get the space left
            // between them.
            this.Controls.Add(this.CustomLoadingPanel1);
            this.Controls.Add(this.CustomGridContainerControl1);
            this.Controls.Add(this.CustomToolbar1);
            this.Controls.Add(this.XNote);

            ((System.ComponentModel.ISupportInitialize) (this.CustomGrid1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// In right-to-left mode both the form and the toolbar are mirrored; otherwise the default
        /// left-to-right direction is left alone.
        /// </summary>
        private void SetControlsDirection()
        {
            if(GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;              
                CustomToolbar1.RightToLeft = RightToLeft;
            }
        }

        /// <summary>
        /// Title and note texts come from translation lookups by key and numeric ID.
        /// </summary>
        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText("Alert_Center", 0);

            XNote.NoteMessage = TcTextTranslation.ArabizingFormText("No_alerts_found.", 145);
            XNote.ActionMessage = TcTextTranslation.ArabizingFormText("Clear_filter.", 146);
        }

        /// <summary>
        /// Runs on Load and hides the note bar until ValidateNoteVisibility, called by
        /// PopulateAlerts right after, decides from the current filters.
        /// </summary>
        private void SetControlsProperties()
        {
            this.XNote.Visible = false;            
        }

        /// <summary>
        /// In right-to-left mode it mirrors the grid's horizontal position: new X = form width -
        /// grid width - old X, so with a form 800 wide, a grid 710 wide and X 5 the grid moves to X
        /// 85.
        /// </summary>
        private void UpdateLayout()
        {
            if(GlobalFlags.IsArabic)
            {
                this.CustomGrid1.Location = new Point(Width - CustomGrid1.Size.Width - CustomGrid1.Location.X,
                    CustomGrid1.Location.Y);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Stores the symbol filter and pushes it into the search box. Null or empty disables
        /// symbol filtering in IsAlertPassedCondition, and ClearFilter and
        /// AutoComplete_ClearSelected both pass null.
        /// </summary>
        public string Symbol
        {
            get => _AlertsCenterProperties.Symbol;
            set
            {
                _AlertsCenterProperties.Symbol = value;
                CustomItemSymbol.SetSelectedItem(Symbol);
            }
        }

        /// <summary>
        /// Stores the alert-type filter and updates the toolbar caption and icon. Null, empty or
        /// "All" restore the generic caption. Any other value must be an AlertType member name, or
        /// Enum.Parse throws. A parsed type outside the four cases leaves the caption unchanged.
        /// </summary>
        public string FilterAlertType
        {
            get => _AlertsCenterProperties.FilterAlertType;
            set
            {
                _AlertsCenterProperties.FilterAlertType = value;
                if (string.IsNullOrEmpty(FilterAlertType) ||
                    string.Equals(FilterAlertType, "All"))
                {
                    ToolbarAlertType.ItemText = TcTextTranslation.ArabizingFormText("Alert_Type", 19);
                    ToolbarAlertType.ItemImage = null;
                }
                else
                {
                    // Toolbar tags are produced with AlertType.X.ToString(), so they round-trip
                    // through this case-sensitive parse.
                    var alertType = (AlertType) Enum.Parse(typeof(AlertType), FilterAlertType);
                    switch (alertType)
                    {
                        case AlertType.MarketAlert:
                            ToolbarAlertType.ItemText = TcTextTranslation.ArabizingFormText("Market", 8);
                            ToolbarAlertType.ItemImage = CurrentTheme.ChartAlert_16;
                            break;
                        case AlertType.FilterAlert:
                            ToolbarAlertType.ItemText = TcTextTranslation.ArabizingFormText("Filter", 9);
                            ToolbarAlertType.ItemImage = CurrentTheme.FilterAlert_16;
                            break;
                        case AlertType.MarketTrendAlert:
                            ToolbarAlertType.ItemText = TcTextTranslation.ArabizingFormText("Market_Trend", 14);
                            ToolbarAlertType.ItemImage = CurrentTheme.TrendAlert_16;
                            break;
                        case AlertType.SymbolAlert:
                            ToolbarAlertType.ItemText = TcTextTranslation.ArabizingFormText("Symbol", 7);
                            ToolbarAlertType.ItemImage = CurrentTheme.NormalAlert_16;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as FilterAlertType for the status filter: null, empty or "All" give the
        /// generic caption, and other values must be AlertStatus member names that map to one of
        /// the four captioned states.
        /// </summary>
        public string FilterAlertStatus
        {
            get => _AlertsCenterProperties.FilterAlertStatus;
            set
            {
                _AlertsCenterProperties.FilterAlertStatus = value;
                if (!string.IsNullOrEmpty(_AlertsCenterProperties.FilterAlertStatus) &&
                    !string.Equals(_AlertsCenterProperties.FilterAlertStatus, "All"))
                {
                    // Parsed from the stored string because the toolbar tags are
                    // AlertStatus.X.ToString() names.
                    var alertStatus =
                        ((AlertStatus) Enum.Parse(typeof(AlertStatus), _AlertsCenterProperties.FilterAlertStatus));
                    switch (alertStatus)
                    {
                        case AlertStatus.Active:
                            ToolbarAlertStatus.ItemText = TcTextTranslation.ArabizingFormText("Active", 11);
                            ToolbarAlertStatus.ItemImage = CurrentTheme.AlertActiveIcon;
                            break;
                        case AlertStatus.Achieved:
                            ToolbarAlertStatus.ItemText = TcTextTranslation.ArabizingFormText("Achieved", 12);
                            ToolbarAlertStatus.ItemImage = CurrentTheme.AlertAchievedIcon;
                            break;
                        case AlertStatus.Paused:
                            ToolbarAlertStatus.ItemText = TcTextTranslation.ArabizingFormText("Paused", 13);
                            ToolbarAlertStatus.ItemImage = CurrentTheme.AlertPausedIcon;
                            break;
                        case AlertStatus.Expired:
                            ToolbarAlertStatus.ItemText = TcTextTranslation.ArabizingFormText("Expired", 15);
                            ToolbarAlertStatus.ItemImage = CurrentTheme.AlertExpiredIcon;
                            break;
                    }
                }
                else
                {
                    ToolbarAlertStatus.ItemText = TcTextTranslation.ArabizingFormText("Alert_Status", 18);
                    ToolbarAlertStatus.ItemImage = null;
                }
            }
        }

        #endregion

        #region Singleton

        /// <summary>
        /// Lazily creates the single dialog and wires its Load and Disposed handlers once. Every
        /// access, even one that only reads, brings the dialog to the front. After disposal the
        /// field is null again and the next access builds a new dialog.
        /// </summary>
        public static AlertsCenterDialog Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new AlertsCenterDialog();
                    _Instance.Load += _Instance.MDI_Child_Alerts_Center_Load;
                    _Instance.Disposed += _Instance.MDI_Child_Alerts_Center_Disposed;
                }

                _Instance.BringToFront();
                return _Instance;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The order of steps matters. Settings are read before the client size is applied.
        /// InitDesigner runs before anything touches CustomGrid1. BuildToolbar runs before the
        /// final property assignments, whose setters write to the toolbar items and the search box.
        /// InitMainGrid runs before BuildContextMenuSymbol, which attaches the menu to the grid.
        /// </summary>
        private AlertsCenterDialog()
        {
            // -1 means the pointer is over no smart order cell.
            mouseTrackingPreviousRow = -1;

            DicOfButtons = new Dictionary<string, CustomGridButton>();

            InitializeComponent();

            // Restores the saved filters and screen size; the cast assumes the reader returns this
            // settings type.
            _AlertsCenterProperties = (clsAlertsCenterProperties) clsPropertiesReadWrite.ReadDefaultProperties(
                typeof(clsAlertsCenterProperties));

            ClientSize = _AlertsCenterProperties.ScreenSize;

            InitDesigner();

            // Registers this screen with the alerts service as a listener; the Disposed handler
            // removes the registration.
            AlertsService.Instance.RegisterAlertsListenerScreen(this);

            ShowMaxButton = false;
            ShowMinButton = false;

            SetControlsDirection();
            SetControlsText();

            UpdateLayout();

            BuildToolbar();

            InitMainGrid();
            BuildContextMenuSymbol();           

            // The sorter wraps the grid that InitMainGrid has just configured.
            _realtimeSorter = new NoRealTimeSort(CustomGrid1);

            // Reassigning the loaded values through the setters brings the toolbar captions, icons
            // and search box in line with the restored filters without changing the values.
            FilterAlertStatus = _AlertsCenterProperties.FilterAlertStatus;
            FilterAlertType = _AlertsCenterProperties.FilterAlertType;
            Symbol = _AlertsCenterProperties.Symbol;
        }

        #endregion

        #region Controls Properties

        /// <summary>
        /// Always resolved through the container, so it is null until InitDesigner has created
        /// CustomGridContainerControl1.
        /// </summary>
        internal CustomGrid CustomGrid1 => CustomGridContainerControl1.MainGrid;

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs when the form first loads: it hides the note bar and builds the rows. Any failure
        /// is logged rather than shown, leaving whatever rows were added.
        /// </summary>
        private void MDI_Child_Alerts_Center_Load(object sender, EventArgs e)
        {
            try
            {
                SetControlsProperties();
                PopulateAlerts();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Removes the listener registration and clears the singleton only if it still points at
        /// this dialog, so a newer instance is never discarded.
        /// </summary>
        private void MDI_Child_Alerts_Center_Disposed(object sender, EventArgs e)
        {
            AlertsService.Instance.UnRegisterAlertsListenerScreen(this);
            if (_Instance == this)
            {
                _Instance = null;
            }
        }

        /// <summary>
        /// Applies alternating row colours from the grid colour settings and colours the smart
        /// order column as a link. Row parity picks the pair: row 3 gives 3 % 2 = 1, so it takes
        /// the odd colours.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                var nRow = e.RowIndex;
                // These defaults are set first so that, if building the colour object throws, the
                // cell still keeps the base colours while the exception is logged.
                e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors
                    .DefaultColumnColor1;
                e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors
                    .DefaultColumnFontColor;

                var objColorRowProperties = new clsMarketWatchColumnColor(
                    ApplicationStateService.Instance.ApplicationProperties.GridColors
                        .DefaultColumnColor1,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors
                        .DefaultColumnFontColor,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors
                        .DefaultColumnColor2,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors
                        .DefaultColumnFontColor);

                e.BackColor = nRow % 2 != 0 ? objColorRowProperties.Odd_BackColor : objColorRowProperties.Even_BackColor;
                e.ForeColor = nRow % 2 != 0 ? objColorRowProperties.Odd_ForeColor : objColorRowProperties.Even_ForeColor;

                // Smart order cells look like links; only the row currently hovered in that
                // column, as tracked by IGrid1_CellMouseMove, gets the focus colour.
                if (CustomGrid1.Cols[e.ColIndex].Key == MWF.ALERT_SMART_ORDER)
                {
                    if (mouseTrackingPreviousRow == -1 || e.RowIndex != mouseTrackingPreviousRow)
                    {
                        e.ForeColor = CurrentTheme.LinkLabelForeColor;
                    }
                    else
                    {
                        e.ForeColor = CurrentTheme.LinkLabelForeColorFocus;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Supplies the actual image for the index chosen in IGrid_CellDynamicContents. This
        /// handler has no exception guard, so the index must stay within the four entries of
        /// arrImage.
        /// </summary>
        private void IGrid1_CellDrawnImage(object sender, iGCellDrawnImageEventArgs e)
        {
            e.DrawnImage = arrImage[e.ImageIndex];
        }

        /// <summary>
        /// For the MWF.ALERT_TRIGGER_INTERVAL column, an achieved alert shows image index 1, the
        /// achieved icon, and any other alert shows an empty cell.
        /// </summary>
        private void IGrid_CellDynamicContents(object sender, iGCellDynamicContentsEventArgs e)
        {
            try
            {
                var objCell = CustomGrid1.Cells[e.RowIndex, e.ColIndex];

                if (objCell.ColKey == MWF.ALERT_TRIGGER_INTERVAL)
                {
                    if (AlertsService.Instance.Alerts.GetAlertInfoById(objCell.RowKey).IsAchived)
                    {
                        e.ImageIndex = 1;
                    }
                    else
                    {
                        e.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Paints the columns that InitMainGrid marked for custom foreground drawing: actions,
        /// name, status and MWF.ALERT_LAST_ACHIEVED. The alert is looked up once by row key and
        /// then used by each branch.
        /// </summary>
        private void IGrid1_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            try
            {
                var objCell = CustomGrid1.Cells[e.RowIndex, e.ColIndex];

                var key = objCell.RowKey;
                var alertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(key);

                var strValue = ConversionUtils.ToString(objCell.Value);

                // The actions column draws the row's button from DicOfButtons into the cell bounds
                // each time. A row without a key or without a button is left blank.
                if (objCell.ColKey == MWF.ALERT_ACTIONS)
                {
                    if (objCell.RowKey != null)
                    {
                        if (DicOfButtons.ContainsKey(objCell.RowKey))
                        {
                            var customGridButton = DicOfButtons[objCell.RowKey];

                            // Bounds, minimum size and caption are reassigned on every paint
                            // because the cell's rectangle changes with scrolling and column
                            // resizing.
                            customGridButton.ClientRectangle = e.Bounds;
                            customGridButton.MinimumSize = 35;
                            customGridButton.Text = TcTextTranslation.ArabizingFormText("More", 16);

                            customGridButton.DrawMe(e.Graphics);
                        }
                    }
                }
                else if (objCell.ColKey == MWF.ALERT_NAME)
                {
                    // The name column shows an icon for the alert type, then the text.
                    // NormalAlert_12 is the fallback for types outside the switch.
                    var image = CurrentTheme.NormalAlert_12;
                    var alertType = alertInfo.AlertType;
                    switch (alertType)
                    {
                        case AlertType.MarketAlert:
                            image = CurrentTheme.ChartAlert_12;
                            break;
                        case AlertType.FilterAlert:
                            image = CurrentTheme.FilterAlert_12;
                            break;
                        case AlertType.MarketTrendAlert:
                            image = CurrentTheme.TrendAlert_12;
                            break;
                        case AlertType.SymbolAlert:
                            image = CurrentTheme.NormalAlert_12;
                            break;
                    }

                    // A new brush is made for each paint and disposed in the finally block, even
                    // if drawing throws.
                    var foreColorBrush = new SolidBrush(ApplicationStateService.Instance.ApplicationProperties
                        .GridColors.DefaultColumnFontColor);
                    try
                    {
                        // In right-to-left mode the icon sits 5 px from the right edge and the
                        // text fills the rest. For bounds X=100, W=125 and a 12 px icon, the icon
                        // is drawn at 208 and the text rectangle starts at 100 and is 103 wide.
                        if (GlobalFlags.IsArabic)
                        {
                            // Vertical centring: top + height/2 - image height/2, so a 12 px icon
                            // in a 24 px row is drawn 6 px below the top.
                            e.Graphics.DrawImage(image,
                                e.Bounds.X + e.Bounds.Width - image.Width - 5,
                                e.Bounds.Y + e.Bounds.Height / 2 - image.Height / 2,
                                image.Width,
                                image.Height);

                            var rect = new RectangleF(
                                e.Bounds.X,
                                e.Bounds.Y,
                                e.Bounds.Width - 10 - image.Width,
                                e.Bounds.Height
                            );

                            e.Graphics.DrawString(strValue,
                                CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false),
                                foreColorBrush,
                                rect,
                                Common.StringFormatUtil.GetStringFormat(
                                    Common.StringFormatUtil.StringFormatType.Device,
                                    StringAlignment.Near,
                                    StringAlignment.Center,
                                    GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap));
                        }
                        else
                        {
                            // In left-to-right mode the icon is drawn 5 px in from the left and
                            // the text starts 10 px past the icon. With X=100 and a 12 px icon,
                            // the text rectangle starts at 122.
                            e.Graphics.DrawImage(image,
                                e.Bounds.X + 5,
                                e.Bounds.Y + e.Bounds.Height / 2 - image.Height / 2,
                                image.Width,
                                image.Height);

                            var rect = new RectangleF(
                                e.Bounds.X + 10 + image.Width,
                                e.Bounds.Y,
                                e.Bounds.Width - 5 - image.Width,
                                e.Bounds.Height
                            );

                            e.Graphics.DrawString(strValue,
                                CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false),
                                foreColorBrush,
                                rect,
                                Common.StringFormatUtil.GetStringFormat(
                                    Common.StringFormatUtil.StringFormatType.Device,
                                    StringAlignment.Near,
                                    StringAlignment.Center,
                                    GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap));
                        }
                    }
                    finally

                    {
                        foreColorBrush?.Dispose();
                    }
                }
                else if (objCell.ColKey == MWF.ALERT_STATUS)
                {
                    var image = CurrentTheme.AlertActiveIcon;
                    if (alertInfo.IsPaused)
                    {
                        image = CurrentTheme.AlertPausedIcon;
                    }

                    if (alertInfo.IsExpired)
                    {
                        image = CurrentTheme.AlertExpiredIcon;
                    }

                    var foreColorBrush = new SolidBrush(ApplicationStateService.Instance.ApplicationProperties
                        .GridColors.DefaultColumnFontColor);
                    try
                    {
                        if (GlobalFlags.IsArabic)
                        {
                            e.Graphics.DrawImage(image,
                                e.Bounds.X + e.Bounds.Width - image.Width - 5,
                                e.Bounds.Y + e.Bounds.Height / 2 - image.Height / 2,
                                image.Width,
                                image.Height);

                            var rect = new RectangleF(
                                e.Bounds.X,
                                e.Bounds.Y,
                                e.Bounds.Width - 10 - image.Width,
                                e.Bounds.Height
                            );

                            e.Graphics.DrawString(strValue,
                                CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false),
                                foreColorBrush,
                                rect,
                                Common.StringFormatUtil.GetStringFormat(
                                    Common.StringFormatUtil.StringFormatType.Device,
                                    StringAlignment.Near,
                                    StringAlignment.Center,
                                    GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap));
                        }
                        else
                        {
                            e.Graphics.DrawImage(image,
                                e.Bounds.X + 5,
                                e.Bounds.Y + e.Bounds.Height / 2 - image.Height / 2,
                                image.Width,
                                image.Height);

                            var rect = new RectangleF(
                                e.Bounds.X + 10 + image.Width,
                                e.Bounds.Y,
                                e.Bounds.Width - 5 - image.Width,
                                e.Bounds.Height
                            );

                            e.Graphics.DrawString(strValue,
                                CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false),
                                foreColorBrush,
                                rect,
                                Common.StringFormatUtil.GetStringFormat(
                                    Common.StringFormatUtil.StringFormatType.Device,
                                    StringAlignment.Near,
                                    StringAlignment.Center,
                                    GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap));
                        }
                    }
                    finally
                    {
                        foreColorBrush?.Dispose();
                    }
                }
                else if (objCell.ColKey == MWF.ALERT_LAST_ACHIEVED)
                {
                    var foreColorBrush = new SolidBrush(ApplicationStateService.Instance.ApplicationProperties
                        .GridColors.DefaultColumnFontColor);

                    try
                    {
                        Image image;
                        if (alertInfo != null && ((alertInfo.AlertType == AlertType.FilterAlert) ||
                                                  (alertInfo.AlertType == AlertType.MarketAlert) &&
                                                  (alertInfo.Symbols == null || alertInfo.Symbols.Length != 1)))
                        {
                            image = CurrentTheme.MarketAlarms_ActionsEdit_Image;
                            if (GlobalFlags.IsArabic)
                            {
                                e.Graphics.DrawImage(image,
                                    e.Bounds.X + e.Bounds.Width - image.Width - 5,
                                    e.Bounds.Y + e.Bounds.Height / 2 - image.Height / 2,
                                    image.Width,
                                    image.Height);

                                var rect = new RectangleF(
                                    (e.Bounds.X),
                                    (e.Bounds.Y),
                                    (e.Bounds.Width - 10 - image.Width),
                                    (e.Bounds.Height)
                                );

                                e.Graphics.DrawString(strValue,
                                    CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false),
                                    foreColorBrush,
                                    rect,
                                    Common.StringFormatUtil.GetStringFormat(
                                        Common.StringFormatUtil.StringFormatType.Device,
                                        StringAlignment.Near,
                                        StringAlignment.Center,
                                        GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap));
                            }
                            else
                            {
                                e.Graphics.DrawImage(image,
                                    e.Bounds.X + 5,
                                    e.Bounds.Y + e.Bounds.Height / 2 - image.Height / 2,
                                    image.Width,
                                    image.Height);

                                var rect = new Rectangle(
                                    (e.Bounds.X + 10 + image.Width),
                                    (e.Bounds.Y),
                                    (e.Bounds.Width - 5 - image.Width),
                                    (e.Bounds.Height)
                                );

                                e.Graphics.DrawString(strValue,
                                    CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false),
                                    foreColorBrush,
                                    rect,
                                    Common.StringFormatUtil.GetStringFormat(
                                        Common.StringFormatUtil.StringFormatType.Device,
                                        StringAlignment.Near,
                                        StringAlignment.Center,
                                        GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap));
                            }
                        }
                        else
                        {
                            // Single-symbol alerts show just the company name across the full cell
                            // bounds, right-to-left when GlobalFlags.IsArabic is set.
                            StringFormat sf = null;
                            if (GlobalFlags.IsArabic)
                            {
                                sf = Common.StringFormatUtil.GetStringFormat(
                                    Common.StringFormatUtil.StringFormatType.Device,
                                    StringAlignment.Near,
                                    StringAlignment.Center,
                                    StringFormatFlags.DirectionRightToLeft);
                            }
                            else
                            {
                                sf = Common.StringFormatUtil.GetStringFormat(
                                    Common.StringFormatUtil.StringFormatType.Device,
                                    StringAlignment.Near,
                                    StringAlignment.Center);
                            }

                            e.Graphics.DrawString(strValue, CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false),
                                foreColorBrush, e.Bounds, sf);
                        }
                    }
                    finally
                    {
                        foreColorBrush?.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Tracks the hovered smart order row and shows a tooltip that lists the markets or
        /// companies behind a multi-symbol MWF.ALERT_LAST_ACHIEVED cell. The tooltip is shown once
        /// per entry into such a cell; moving over any other column hides it and resets the flag.
        /// </summary>
        private void IGrid1_CellMouseMove(object sender, iGCellMouseMoveEventArgs e)
        {
            try
            {
                var objCell = CustomGrid1.Cells[e.RowIndex, e.ColIndex];
                var key = objCell.RowKey;
                var alertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(key);
                // Remembered for link-style highlighting; CellMouseLeave resets it to -1.
                if (objCell.ColKey == MWF.ALERT_SMART_ORDER)
                {
                    mouseTrackingPreviousRow = objCell.RowIndex;
                }

                if (objCell.ColKey == MWF.ALERT_LAST_ACHIEVED)
                {
                    if (!m_CellMouseover && alertInfo != null &&
                        (alertInfo.AlertType == AlertType.FilterAlert ||
                         alertInfo.AlertType == AlertType.MarketAlert &&
                         (alertInfo.Symbols == null || alertInfo.Symbols.Length != 1)))
                    {
                        // An alert with no symbols is market-wide, so the tooltip names its market
                        // instead of listing companies.
                        if (alertInfo.Symbols == null || alertInfo.Symbols.Length == 0)
                        {
                            CustomTextToolTip.Instance.ToolTipText =
                                TcTextTranslation.ArabizingFormText("Market:", 156)
                                + MarketsInfoService.Instance.GetMarketName(alertInfo.Market);
                        }
                        else
                        {
                            // Names are joined with " , ", and symbols without a company name are
                            // skipped. Only name lengths count toward the 70-character limit that
                            // starts a new line. On the seventh line break the loop stops and
                            // appends how many symbols remain. With 30 names of 30 characters, a
                            // break falls after every third name, the seventh comes at i=20, and
                            // the text ends with "And 9 more".
                            var str = new System.Text.StringBuilder();

                            var length = 0;
                            var lineCounter = 0;
                            for (var i = 0; i < alertInfo.Symbols.Length; i++)
                            {
                                var CompanyName =
                                    MarketsInfoService.Instance.GetCompanyName(alertInfo.Symbols[i]);
                                if (!string.IsNullOrEmpty(CompanyName))
                                {
                                    str.Append(CompanyName);

                                    if (i + 1 < alertInfo.Symbols.Length)
                                    {
                                        str.Append(" , ");
                                    }

                                    length += CompanyName.Length;
                                    if (length > 70)
                                    {
                                        str.AppendLine();
                                        length = 0;
                                        lineCounter++;
                                    }

                                    if (lineCounter < 7)
                                    {
                                        continue;
                                    }

                                    // The remaining count is Symbols.Length - (i + 1), so it
                                    // includes symbols that would have been skipped for having no
                                    // company name.
                                    if (i + 1 < alertInfo.Symbols.Length)
                                    {
                                        str.AppendLine();
                                        str.Append(string.Format(
                                            TcTextTranslation.ArabizingFormText("And {0} more", 21),
                                            (alertInfo.Symbols.Length - (i + 1))));
                                    }

                                    break;
                                }
                            }

                            CustomTextToolTip.Instance.ToolTipText = str.ToString();
                        }

                        // The tooltip is placed 4 px below the cell, converted from grid to screen
                        // coordinates.
                        ToolTipService.Instance.Show(CustomTextToolTip.Instance, CustomGrid1,
                            CustomGrid1.PointToScreen(new Point(e.Bounds.X,
                                e.Bounds.Y + e.Bounds.Height + 4)));
                        m_CellMouseover = true;
                    }
                }
                else
                {
                    m_CellMouseover = false;

                    ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Leaving a cell hides any last-achieved tooltip and clears the smart order hover row, so
        /// the link colour falls back on the next repaint.
        /// </summary>
        private void IGrid1_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            try
            {
                if (m_CellMouseover)
                {
                    ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
                    m_CellMouseover = false;
                }

                mouseTrackingPreviousRow = -1;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Records the pointer location and the row under it. Refresh repaints every cell on each
        /// move over a row, which is how IGrid1_CellDynamicFormatting picks up a changed hover row.
        /// The method returns early, without a repaint, when the pointer is below the last row.
        /// </summary>
        private void IGrid1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                previousMouseClickLocation = e.Location;
                var row = CustomGrid1.Rows.FromY(e.Y);

                if (row == null)
                {
                    return;
                }

                previousMouseClickRow = row.Index;
                CustomGrid1.Refresh();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// A double click edits the alert only if the row has a key, the alert still exists and is
        /// neither paused nor expired, and there is a connection. EditRecord then repeats the
        /// connection check with its own message.
        /// </summary>
        private void IGrid1_MouseDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MDI_Alerts_Center_DoubleClick_On_Record);
                var key = CustomGrid1.Rows[e.RowIndex].Key;
                if (key == null)
                {
                    return;
                }

                var alertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(key);
                if (alertInfo == null || alertInfo.IsPaused || alertInfo.IsExpired)
                {
                    return;
                }

                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Notification", 0), "",
                            TcTextTranslation.ArabizingFormText("No_internet_connection", 130)),
                        this, false);

                    return;
                }

                EditRecord(key);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The current row and column are set before anything else because every context menu
        /// handler reads CurRowIndex. A left click in column 0, the actions column as created first
        /// in InitMainGrid, opens the menu at the pointer.
        /// </summary>
        private void IGrid1_CellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            try
            {
                CustomGrid1.CurRowIndex = e.RowIndex;
                CustomGrid1.CurColIndex = e.ColIndex;
                if (e.ColIndex == 0 && e.Button == MouseButtons.Left)
                {
                    ContextMenuSymbol.Show(CustomGrid1, e.MousePos);
                }

                var objCell = CustomGrid1.Cells[e.RowIndex, e.ColIndex];

                // A left click on a smart order cell whose alert already has a smart order goes
                // straight to the edit handler, which ignores its null sender and arguments.
                if (e.Button == MouseButtons.Left
                    && objCell.ColKey == MWF.ALERT_SMART_ORDER
                    && SmartOrdersService.Instance.GetSmartOrderByAlertId(objCell.RowKey) != null)
                {
                    ContextMenuSymbol_EditSmartOrder_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Custom comparer for grid sorting. The listed text columns compare as strings with blank
        /// handling. Every other column, in practice the expire time, is compared as a date.
        /// </summary>
        private void IGrid1_CustomSort(object sender, iGCustomSortEventArgs e)
        {
            try
            {
                var colKey = CustomGrid1.Cols[e.ColIndex].Key;
                var column = CustomGrid1.SortObject;

                var column2 =
                    AvailableColumnsService.Instance.GetColumnInfo(colKey, true);

                switch (colKey)
                {
                    case MWF.ALERT_NAME:
                    case MWF.ALERT_INTERVAL:
                    case MWF.ALERT_EQUATION:
                    case MWF.ALERT_STATUS:
                    case MWF.ALERT_SMART_ORDER:
                    case MWF.ALERT_TRIGGER_INTERVAL:
                    case MWF.ALERT_LAST_ACHIEVED:
                    {
                        // Reads the sort direction of this column from the grid's sort object. In
                        // ascending order a blank value compares greater than a non-blank one
                        // (result 1); in descending order it compares smaller (-1). Two blanks are
                        // equal.
                        if (column[column.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                        {
                            if ((e.Value1 == null || Strings.Trim(ConversionUtils.ToString(e.Value1)) == "") &&
                                (e.Value2 == null || Strings.Trim(ConversionUtils.ToString(e.Value2)) == ""))
                            {
                                e.Result = 0;
                            }
                            else if (e.Value1 == null || Strings.Trim(ConversionUtils.ToString(e.Value1)) == "")
                            {
                                e.Result = 1;
                            }
                            else if (e.Value2 == null || Strings.Trim(ConversionUtils.ToString(e.Value2)) == "")
                            {
                                e.Result = -1;
                            }
                            else
                            {
                                // Non-blank values use a current-culture, case-insensitive
                                // comparison in both directions.
                                e.Result = string.Compare(ConversionUtils.ToString(e.Value1),
                                    ConversionUtils.ToString(e.Value2), StringComparison.CurrentCultureIgnoreCase);
                            }
                        }
                        else
                        {
                            if ((e.Value1 == null || Strings.Trim(ConversionUtils.ToString(e.Value1)) == "") &&
                                (e.Value2 == null || Strings.Trim(ConversionUtils.ToString(e.Value2)) == ""))
                            {
                                e.Result = 0;
                            }
                            else if (e.Value1 == null || Strings.Trim(ConversionUtils.ToString(e.Value1)) == "")
                            {
                                e.Result = -1;
                            }
                            else if (e.Value2 == null || Strings.Trim(ConversionUtils.ToString(e.Value2)) == "")
                            {
                                e.Result = 1;
                            }
                            else
                            {
                                e.Result = string.Compare(ConversionUtils.ToString(e.Value1),
                                    ConversionUtils.ToString(e.Value2), StringComparison.CurrentCultureIgnoreCase);
                            }
                        }

                        return;
                    }
                    // Values are parsed as dates, such as the "yyyy-MM-dd HH:mm:ss" text
                    // PopulateAlerts writes. Anything ConversionUtils.TryParseDateTime cannot
                    // parse becomes DateTime.MaxValue when ascending and DateTime.MinValue when
                    // descending, so an empty expiry compares after every real date when
                    // ascending.
                    default:
                    {
                        if (column[column.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
                        {
                            var value1 = DateTime.MaxValue;
                            var value2 = DateTime.MaxValue;

                            if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out var res1))
                            {
                                value1 = res1;
                            }

                            if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out var res2))
                            {
                                value2 = res2;
                            }

                            e.Result = value1.CompareTo(value2);
                        }
                        else
                        {
                            var value1 = DateTime.MinValue;
                            var value2 = DateTime.MinValue;

                            if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out var res3))
                            {
                                value1 = res3;
                            }

                            if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out var res4))
                            {
                                value2 = res4;
                            }

                            e.Result = value1.CompareTo(value2);
                        }

                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Detects a click on the header of the column that is already the primary sort in
        /// descending order; the next sort event then removes sorting instead of switching back to
        /// ascending.
        /// </summary>
        private void IGrid1_ColHdrClick(object sender, iGColHdrClickEventArgs e)
        {
            try
            {
                if (CustomGrid1.SortObject.Count > 0 &&
                    CustomGrid1.SortObject[0].ColIndex == e.ColIndex &&
                    CustomGrid1.SortObject[0].SortOrder == iGSortOrder.Descending)
                {
                    IsLocalSortForceSorted = true;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// When the flag is set, it clears the sort object and rebuilds the rows in the service's
        /// order. The flag is reset before ResetSorting, so the Sort call inside PopulateAlerts
        /// cannot re-enter this branch.
        /// </summary>
        private void IGrid1_BeforeContentsSorted(object sender, EventArgs e)
        {
            try
            {
                if (IsLocalSortForceSorted)
                {
                    IsLocalSortForceSorted = false;
                    CustomGrid1.SortObject.Clear();
                    ResetSorting();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Action link of the note bar: drops all filters and shows every alert again.
        /// </summary>
        public void NoteFilter_PerformAction(object sender, EventArgs e)
        {
            try
            {
                ClearFilter();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Reports the content width used for auto-fitting columns. Name and status cells add 26 px
        /// for their icon to the measured text, so text 80.3 px wide gives ceil(106.3) = 107.
        /// MWF.ALERT_LAST_ACHIEVED adds the 26 px only when it draws the edit image.
        /// </summary>
        private void IGrid1_CustomDrawCellGetWidth(object sender, iGCustomDrawCellGetWidthEventArgs e)
        {
            var objCell = CustomGrid1.Cells[e.RowIndex, e.ColIndex];
            if (objCell.ColKey == MWF.ALERT_NAME || objCell.ColKey == MWF.ALERT_STATUS)
            {
                var measure = e.G.MeasureString(objCell.Text, CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false));
                var nWidth = measure.Width + 26 + 0;
                e.Width = (int) Math.Ceiling(nWidth);
            }
            else if (objCell.ColKey == MWF.ALERT_LAST_ACHIEVED)
            {
                var key = objCell.RowKey;
                var alertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(key);

                var measure = e.G.MeasureString(objCell.Text, CustomGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false));
                var nWidth = measure.Width;

                if (alertInfo != null && ((alertInfo.AlertType == AlertType.FilterAlert) ||
                                          (alertInfo.AlertType == AlertType.MarketAlert) &&
                                          (alertInfo.Symbols == null || alertInfo.Symbols.Length != 1)))
                {
                    nWidth += 26;
                }

                e.Width = (int) Math.Ceiling(nWidth);
            }
        }

        /// <summary>
        /// Resets the symbol, type and status filters to their defaults, restores both toolbar
        /// captions and the search box text, then rebuilds. With all filters back to default,
        /// ValidateNoteVisibility hides the note bar.
        /// </summary>
        private void ClearFilter()
        {
            Symbol = null;
            FilterAlertStatus = "All";
            FilterAlertType = "All";
            ToolbarAlertType.ItemText = TcTextTranslation.ArabizingFormText("Alert_Type", 19);
            ToolbarAlertType.ItemImage = null;
            ToolbarAlertStatus.ItemText = TcTextTranslation.ArabizingFormText("Alert_Status", 18);
            ToolbarAlertStatus.ItemImage = null;
            CustomItemSymbol.Text = CustomItemSymbol.DefaultText;
            PopulateAlerts();
        }

        /// <summary>
        /// Saves the current form size and the filters. The settings are copied into a local of the
        /// base type because a ref argument must match the parameter type exactly.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            _AlertsCenterProperties.ScreenSize = Size;
            var tmpProperties =
                (clsProperties) _AlertsCenterProperties;
            clsPropertiesReadWrite.WriteDefaultProperties(ref tmpProperties);
        }

        #endregion

        #region Functions

        /// <summary>
        /// Deletes one alert after a Yes confirmation. Empty keys are ignored and a disconnected
        /// system gets an error. When a smart order is paired with the alert, the question warns
        /// that it will be deleted too. This method does not touch the grid.
        /// </summary>
        private void DeleteRecord(string rowKey)
        {
            if (string.IsNullOrEmpty(rowKey))
            {
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Error", 0), "",
                        TcTextTranslation.ArabizingFormText("System_is_disconnected__Please_connect_to_system", 171)),
                    this, false);
                return;
            }

            var strQustionMessage = TcTextTranslation.ArabizingFormText("Are_you_sure_you_want_to_delete_this_alert?",
                64);

            var smartOrder = SmartOrdersService.Instance.GetSmartOrderByAlertId(rowKey);
            if (smartOrder != null)
            {
                strQustionMessage = TcTextTranslation.ArabizingFormText(
                    "Deleting_this_alert_will_also_delete_its_paired_SmartOrder_Are_you_sure_you_want_to_continue?",
                    176);
            }

            var result = MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(
                TcTextTranslation.ArabizingFormText("Confirm_Deletion", 0), "", strQustionMessage), this, false);

            if (result == DialogResult.Yes)
            {
                AlertsService.Instance.DeleteAlert(rowKey);
            }
        }

        /// <summary>
        /// Hands the alert to AlertsService.EditAlert with this dialog as owner, after checking for
        /// a key, a connection and an existing alert.
        /// </summary>
        private void EditRecord(string rowKey)
        {
            if (string.IsNullOrEmpty(rowKey))
            {
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Notification", 0), "",
                        TcTextTranslation.ArabizingFormText("System_is_disconnected__Please_connect_to_system", 171)),
                    this, false);
                return;
            }

            var alertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(rowKey);

            if (alertInfo == null)
            {
                return;
            }

            AlertsService.Instance.EditAlert(this, rowKey);
        }

        /// <summary>
        /// Rebuilds the grid from scratch. It clears the rows and buttons, updates the note bar and
        /// the smart order column, then adds one row per alert that passes the filters, skipping
        /// exchange trade alerts, and re-sorts. If anything throws, the rows added so far stay and
        /// the final sort is skipped.
        /// </summary>
        public void PopulateAlerts()
        {
            try
            {
                CustomGrid1.Rows.Clear();
                DicOfButtons.Clear();
                ValidateNoteVisibility();

                // The smart order column is shown only when a broker is connected, the user is
                // logged in and smart orders are supported.
                CustomGrid1.Cols[MWF.ALERT_SMART_ORDER].Visible = BrokersController.IsConnectedWithBroker() &&
                                                                  BrokersController.IsLoggedIn() &&
                                                                  BrokersController.IsSmartOrderSupported();

                foreach (var alertInfo in AlertsService.Instance.Alerts.GetAllAlerts())
                {
                    if (alertInfo.AlertType == AlertType.ExchangeTradeAlert)
                    {
                        continue;
                    }

                    if (!IsAlertPassedCondition(alertInfo))
                    {
                        continue;
                    }

                    var row = CustomGrid1.Rows.Add();
                    // The row key is the alert ID, which the painting and click handlers use to
                    // look the alert up again. The Tag holds the alert object itself, which
                    // ContextMenuSymbol_Opening reads.
                    row.Key = alertInfo.ID;
                    row.Tag = alertInfo;
                    row.Cells[MWF.ALERT_NAME].Value =
                        AlertsService.TranslateAlertType(alertInfo.AlertType);

                    switch (alertInfo.AlertType)
                    {
                        case AlertType.MarketAlert:
                        {
                            // Interval codes map to translated labels. A code not in this list
                            // leaves the interval cell empty. Market trend alerts use the same
                            // mapping below.
                            switch (alertInfo.Interval)
                            {
                                case "1Ls":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last Second", 95);
                                    break;
                                case "1Lm":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last Minute", 96);
                                    break;
                                case "5Ls":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last 5 Seconds", 98);
                                    break;
                                case "10Ls":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last 10 Seconds", 99);
                                    break;
                                case "10Lm":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last 10 Minutes", 100);
                                    break;
                                case "2Month":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last 2 Month", 324);
                                    break;
                                case "1Day":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Intra_Day", 101);
                                    break;
                                case "15Lm":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last 15 Minutes", 102);
                                    break;
                                case "1Week":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last 1 Week", 103);
                                    break;
                            }

                            break;
                        }
                        case AlertType.FilterAlert:
                        {
                            row.Cells[MWF.ALERT_INTERVAL].Value = "Real time";
                            break;
                        }
                        case AlertType.MarketTrendAlert:
                        {
                            switch (alertInfo.Interval)
                            {
                                case "1Ls":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last Second", 95);
                                    break;
                                case "1Lm":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last Minute", 96);
                                    break;
                                case "5Ls":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last 5 Seconds", 98);
                                    break;
                                case "10Ls":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last 10 Seconds", 99);
                                    break;
                                case "10Lm":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last 10 Minutes", 100);
                                    break;
                                case "2Month":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last 2 Month", 324);
                                    break;
                                case "1Day":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Intra_Day", 101);
                                    break;
                                case "15Lm":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last 15 Minutes", 102);
                                    break;
                                case "1Week":
                                    row.Cells[MWF.ALERT_INTERVAL].Value =
                                        TcTextTranslation.ArabizingFormText("Last 1 Week", 103);
                                    break;
                            }

                            break;
                        }
                        case AlertType.SymbolAlert:
                        {
                            row.Cells[MWF.ALERT_INTERVAL].Value = TcTextTranslation.ArabizingFormText("Intra_Day",
                                101);
                            break;
                        }
                    }

                    // Same multi-symbol test as in drawing: a filter alert, or a market alert
                    // without exactly one symbol, shows "Filters". Other alerts show the company
                    // name of their first symbol.
                    if (alertInfo.AlertType == AlertType.FilterAlert ||
                        alertInfo.AlertType == AlertType.MarketAlert &&
                        (alertInfo.Symbols == null || alertInfo.Symbols.Length != 1))
                    {
                        row.Cells[MWF.ALERT_LAST_ACHIEVED].Value =
                            TcTextTranslation.ArabizingFormText("Filters", 147);
                    }
                    else
                    {
                        row.Cells[MWF.ALERT_LAST_ACHIEVED].Value =
                            MarketsInfoService.Instance.GetCompanyName(alertInfo.Symbols[0]);
                    }

                    row.Cells[MWF.ALERT_EQUATION].Value = AlertsService.GetAlertEquation(alertInfo);

                    var smartOrderInfo = SmartOrdersService.Instance.GetSmartOrderByAlertId(alertInfo.ID);

                    // The smart order text appears unless the alert is achieved and not expired,
                    // so an achieved alert that has also expired still shows its paired order.
                    if (!(alertInfo.IsAchived && !alertInfo.IsExpired) && smartOrderInfo != null)
                    {
                        row.Cells[MWF.ALERT_SMART_ORDER].Value = string.Format(
                            TcTextTranslation.ArabizingFormText("{0} {1} shares", 24),
                            SmartOrdersService.TranslateSmartOrderSide(smartOrderInfo.OrderSide),
                            smartOrderInfo.Quantity);
                    }

                    // Invariant culture and a fixed format keep this text parseable by the date
                    // branch of IGrid1_CustomSort whatever the user's locale.
                    row.Cells[MWF.ALERT_EXPIRE_TIME].Value = alertInfo.ExpiryTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    
                    // Status text starts as Active and is overridden by Paused, then by Expired,
                    // matching the icon priority in IGrid1_CustomDrawCellForeground.
                    row.Cells[MWF.ALERT_STATUS].Value = TcTextTranslation.ArabizingFormText("Active", 61);

                    if (alertInfo.IsPaused)
                    {
                        row.Cells[MWF.ALERT_STATUS].Value = TcTextTranslation.ArabizingFormText("Paused", 101);
                    }

                    if (alertInfo.IsExpired)
                    {
                        row.Cells[MWF.ALERT_STATUS].Value = TcTextTranslation.ArabizingFormText("Expired", 102);
                    }

                    var objCell = row.Cells[MWF.ALERT_ACTIONS];

                    // Each row gets a fresh bordered button, stored under the row's key so the
                    // actions column can paint it.
                    var button = new CustomGridButton(row.Key);
                    DicOfButtons.Add(objCell.RowKey, button);
                    button.DrawBorder = true;
                }

                // Re-applies the grid's current sort order to the rebuilt rows.
                _realtimeSorter.SortGrid.Sort();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        
        /// <summary>
        /// The note bar is hidden only when type and status are both exactly "All" and no symbol is
        /// set. The grid is then brought to the front.
        /// </summary>
        private void ValidateNoteVisibility()
        {
            XNote.Visible = !(FilterAlertType == "All" && FilterAlertStatus == "All" &&
                              string.IsNullOrEmpty(Symbol));

            CustomGrid1.BringToFront();
        }

        /// <summary>
        /// Filter test for one alert. With a symbol set, any alert with more than one symbol fails.
        /// A single-symbol alert must match exactly by ordinal comparison. An alert with no symbols
        /// passes. For symbol "X": {"X"} passes, {"Y"} fails, {"X","Y"} fails and null passes.
        /// </summary>
        private bool IsAlertPassedCondition(clsAlertInfo tmpAlertInfo)
        {
            if (!string.IsNullOrEmpty(Symbol))
            {
                if (tmpAlertInfo.Symbols?.Length > 1)
                {
                    return false;
                }

                foreach (var t in tmpAlertInfo.Symbols ?? new string[0])
                {
                    if (!string.Equals(t, Symbol))
                    {
                        return false;
                    }
                }
            }

            // Any type filter other than "All" must match the alert's type exactly after parsing.
            if (!string.Equals(FilterAlertType, "All") &&
                (AlertType) Enum.Parse(typeof(AlertType), FilterAlertType) != tmpAlertInfo.AlertType)
            {
                return false;
            }

            if (!string.Equals(FilterAlertStatus, "All"))
            {
                var alertStatus = (AlertStatus) Enum.Parse(typeof(AlertStatus), FilterAlertStatus);
                switch (alertStatus)
                {
                    // Active excludes paused, expired and deleted alerts but not achieved ones, so
                    // an achieved alert that is still running appears under both Active and
                    // Achieved.
                    case AlertStatus.Active:
                        if (tmpAlertInfo.IsPaused || tmpAlertInfo.IsExpired || tmpAlertInfo.IsDeleted)
                        {
                            return false;
                        }

                        break;
                    case AlertStatus.Achieved:
                        if (!tmpAlertInfo.IsAchived)
                        {
                            return false;
                        }

                        break;
                    case AlertStatus.Paused:
                        if (!tmpAlertInfo.IsPaused)
                        {
                            return false;
                        }

                        break;
                    case AlertStatus.Expired:
                        if (!tmpAlertInfo.IsExpired)
                        {
                            return false;
                        }

                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Disables the toolbar and shows the loading overlay; HideLoadingImage reverses both.
        /// Failures are logged rather than shown.
        /// </summary>
        public void ShowLoadingImage()
        {
            try
            {
                CustomToolbar1.Enabled = false;
                CustomLoadingPanel1.ShowLoadingImage();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void HideLoadingImage()
        {
            try
            {
                CustomToolbar1.Enabled = true;
                CustomLoadingPanel1.HideLoadingImage();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Grid

        /// <summary>
        /// Creates the columns in display order: actions first at index 0, then name, status,
        /// trigger interval, last achieved, equation, smart order, interval and expire time. It
        /// then applies the grid colour settings and loads the status images.
        /// </summary>
        private void InitMainGrid()
        {
            try
            {
                var alertActions = CustomGrid1.AddDefaultColumn(MWF.ALERT_ACTIONS, "", 50, false, false, false);
                alertActions.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                alertActions.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                // Columns flagged for foreground custom drawing are painted by
                // IGrid1_CustomDrawCellForeground instead of the grid's default text.
                alertActions.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                alertActions.AllowSizing = true;
                // The actions column can be resized but not moved, which keeps it at the index 0
                // that IGrid1_CellMouseDown checks.
                alertActions.AllowMoving = false;

                var alertName = CustomGrid1.AddDefaultColumn(MWF.ALERT_NAME,
                    TcTextTranslation.ArabizingFormText("Alert_Name", 14), 125, false, true, false);

                alertName.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
                alertName.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                alertName.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

                var alertStatus = CustomGrid1.AddDefaultColumn(MWF.ALERT_STATUS,
                    TcTextTranslation.ArabizingFormText("Frequency", 9), 90, false,
                    true, false);

                alertStatus.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
                alertStatus.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                alertStatus.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

                CustomGrid1.AddDefaultColumn(MWF.ALERT_TRIGGER_INTERVAL,
                    TcTextTranslation.ArabizingFormText("SmartOrder", 8), 65, false, true, false);
                var alertCompanyName = CustomGrid1.AddDefaultColumn(MWF.ALERT_LAST_ACHIEVED,
                    TcTextTranslation.ArabizingFormText("Equation", 20), 180, false,
                    true,
                    false);

                alertCompanyName.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                alertCompanyName.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
                alertCompanyName.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;

                var alertEquation = CustomGrid1.AddDefaultColumn(MWF.ALERT_EQUATION,
                    TcTextTranslation.ArabizingFormText("Last_Achieved_to", 13), 195, false, true, false);

                alertEquation.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                alertEquation.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;

                var alertSmartOrder = CustomGrid1.AddDefaultColumn(MWF.ALERT_SMART_ORDER,
                    TcTextTranslation.ArabizingFormText("Expire_Time", 22), 195, false, true, false);

                alertSmartOrder.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                alertSmartOrder.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;

                CustomGrid1.AddDefaultColumn(MWF.ALERT_INTERVAL,
                    TcTextTranslation.ArabizingFormText("Status", 15), 70, false, true, false);
                CustomGrid1.AddDefaultColumn(MWF.ALERT_EXPIRE_TIME,
                    TcTextTranslation.ArabizingFormText("Min_Trigger_Interval", 6), 100, true, true, false);

                CustomGrid1.RowHeader.Visible = false;
                CustomGrid1.RowSelectionInCellMode = iGRowSelectionInCellModeTypes.Ignore;

                CustomGrid1.HighlightSelCells = true;

                CustomGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors
                    .ShowVerticalGridlines;
                CustomGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors
                    .VerticalGridlinesColor;
                CustomGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties
                    .GridColors.ShowHorizontalGridlines;
                CustomGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties
                    .GridColors.HorizontalGridlinesColor;

                CustomGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties
                    .GridColors.UseGridSelectionCutomSettings;
                CustomGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties
                    .GridColors.SelectedRow_BackColor;
                CustomGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties
                    .GridColors
                    .SelectedRow_FontColor;
                CustomGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties
                    .GridColors
                    .SelectedRow_BorderColor;

                // arrImage and the ImageList get the same four icons in the same order;
                // IGrid1_CellDrawnImage relies on index 1 being the achieved icon in both.
                arrImage = new List<System.Drawing.Image>();
                arrImage.Clear();
                arrImage.Add(CurrentTheme.AlertActiveIcon);
                arrImage.Add(CurrentTheme.AlertAchievedIcon);
                arrImage.Add(CurrentTheme.AlertExpiredIcon);
                arrImage.Add(CurrentTheme.AlertPausedIcon);

                CustomGrid1.ImageList = new ImageList();
                CustomGrid1.ImageList.Images.Add(CurrentTheme.AlertActiveIcon);
                CustomGrid1.ImageList.Images.Add(CurrentTheme.AlertAchievedIcon);
                CustomGrid1.ImageList.Images.Add(CurrentTheme.AlertExpiredIcon);
                CustomGrid1.ImageList.Images.Add(CurrentTheme.AlertPausedIcon);

                CustomGrid1.Refresh();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Drops any sorting effect by rebuilding the rows in the order AlertsService returns them.
        /// </summary>
        private void ResetSorting()
        {
            try
            {
                PopulateAlerts();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Toolbar

        /// <summary>
        /// Builds the toolbar from left to right: type drop-down, status drop-down, delete-expired,
        /// refresh, symbol search and help. Each drop-down entry carries a Tag of "All" or an enum
        /// member name, which the click handlers pass to the filter setters.
        /// </summary>
        private void BuildToolbar()
        {
            try
            {
                BackColor = CurrentTheme.MainMenu_Toolbar_BackColor;

                ToolbarAlertType = new FlatToolbarItem();
                ToolbarAlertType.ItemText = TcTextTranslation.ArabizingFormText("Alert_Type", 19);
                ToolbarAlertType.ItemImage = null;
                ToolbarAlertType.TextFont = CurrentTheme.NormalFont;
                ToolbarAlertType.ImageTextSpacing = 5;

                CustomToolbar1.MenuItems.Add(ToolbarAlertType);

                ToolbarAlertType.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("Alert_Type", 19),
                    "All", Toolbar_AlertType_Click, null).KeepImageSpace();
                ToolbarAlertType.AddSeparator();

                // Symbol and Filter alert types are offered only when
                // GlobalFlags.IsTrendPlusRealTime is not set; Market and Market Trend are always
                // offered.
                if (!GlobalFlags.IsTrendPlusRealTime)
                {
                    ToolbarAlertType.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("Symbol", 7),
                        AlertType.SymbolAlert.ToString(), Toolbar_AlertType_Click, CurrentTheme.NormalAlert_16);
                    ToolbarAlertType.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("Filter", 9),
                        AlertType.FilterAlert.ToString(), Toolbar_AlertType_Click, CurrentTheme.FilterAlert_16);
                }

                ToolbarAlertType.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("Market", 8),
                    AlertType.MarketAlert.ToString(), Toolbar_AlertType_Click, CurrentTheme.ChartAlert_16);
                ToolbarAlertType.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("Market_Trend", 14),
                    AlertType.MarketTrendAlert.ToString(), Toolbar_AlertType_Click, CurrentTheme.TrendAlert_16);

                var toolbarSeparator1 = new FlatToolbarSeparator();
                CustomToolbar1.MenuItems.Add(toolbarSeparator1);

                ToolbarAlertStatus = new FlatToolbarItem();
                ToolbarAlertStatus.ItemText = TcTextTranslation.ArabizingFormText("Alert_Status", 18);
                ToolbarAlertStatus.ItemImage = null;
                ToolbarAlertStatus.TextFont = CurrentTheme.NormalFont;
                ToolbarAlertStatus.ImageTextSpacing = 5;
                CustomToolbar1.MenuItems.Add(ToolbarAlertStatus);
                ToolbarAlertStatus.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("Alert_Status", 18),
                    "All", Toolbar_AlertStatus_Click, null).KeepImageSpace();
                ToolbarAlertStatus.AddSeparator();
                ToolbarAlertStatus.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("Active", 11),
                    AlertStatus.Active.ToString(), Toolbar_AlertStatus_Click, CurrentTheme.AlertActiveIcon);
                ToolbarAlertStatus.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("Achieved", 12),
                    AlertStatus.Achieved.ToString(), Toolbar_AlertStatus_Click, CurrentTheme.AlertAchievedIcon);
                ToolbarAlertStatus.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("Paused", 13),
                    AlertStatus.Paused.ToString(), Toolbar_AlertStatus_Click, CurrentTheme.AlertPausedIcon);
                ToolbarAlertStatus.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("Expired", 15),
                    AlertStatus.Expired.ToString(), Toolbar_AlertStatus_Click, CurrentTheme.AlertExpiredIcon);

                var toolbarSeparator2 = new FlatToolbarSeparator();
                CustomToolbar1.MenuItems.Add(toolbarSeparator2);

                ToolbarDeleteAll = new FlatToolbarItem();
                ToolbarDeleteAll.ItemText = TcTextTranslation.ArabizingFormText("Delete_Expired_Alarms", 158);
                ToolbarDeleteAll.ItemImage = CurrentTheme.DeleteImage;
                ToolbarDeleteAll.TextFont = CurrentTheme.NormalFont;
                ToolbarDeleteAll.ImageTextSpacing = 5;
                ToolbarDeleteAll.Click += Toolbar_DeleteAllExpiredAlerts_Click;
                CustomToolbar1.MenuItems.Add(ToolbarDeleteAll);

                var toolbarSeparator3 = new FlatToolbarSeparator();
                CustomToolbar1.MenuItems.Add(toolbarSeparator3);

                ToolbarRefresh = new FlatToolbarItem();
                ToolbarRefresh.ItemText = TcTextTranslation.ArabizingFormText("Refresh", 2);
                ToolbarRefresh.ItemImage = CurrentTheme.AlertsCenter_Refresh;
                ToolbarRefresh.TextFont = CurrentTheme.NormalFont;
                ToolbarRefresh.ImageTextSpacing = 5;
                ToolbarRefresh.Click += Toolbar_Refresh_Click;
                CustomToolbar1.MenuItems.Add(ToolbarRefresh);

                var toolbarSeparator4 = new FlatToolbarSeparator();
                CustomToolbar1.MenuItems.Add(toolbarSeparator4);

                // The search box has a fixed 290 px width. Choosing a company sets Symbol and
                // rebuilds, and clearing it removes the symbol filter.
                CustomItemSymbol =
                    new CustomAutoCompleteTextBoxHost(
                        TcTextTranslation.ArabizingFormText("Search_Symbol_or_Description", 46));
                CustomItemSymbol.IsStreched = false;
                CustomItemSymbol.Width = 290;
                CustomItemSymbol.ItemSelected += AutoComplete_ItemSelected;
                CustomItemSymbol.ClearRequested += AutoComplete_ClearSelected;
                CustomToolbar1.MenuItems.Add(CustomItemSymbol);

                AutoHideToolBar_HelpButon = new FlatToolbarItem();
                AutoHideToolBar_HelpButon.ContentPadding = new Padding(1, 0, 1, 0);
                AutoHideToolBar_HelpButon.ItemImage =
                    CurrentTheme.Help_Media_Icon;
                AutoHideToolBar_HelpButon.Selectable = false;
                AutoHideToolBar_HelpButon.Click += AutoHideToolBar_HelpButon_OnClick;
                AutoHideToolBar_HelpButon.MouseEnter += AutoHideToolBar_HelpButon_OnMouseEnter;
                AutoHideToolBar_HelpButon.MouseLeave += AutoHideToolBar_HelpButon_OnMouseLeave;
                if (GlobalFlags.IsArabic)
                {
                    AutoHideToolBar_HelpButon.RightToLeft = RightToLeft.Yes;
                }

                CustomToolbar1.MenuItems.Add(AutoHideToolBar_HelpButon);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Hover feedback for the help button; OnMouseLeave restores the normal icon.
        /// </summary>
        private void AutoHideToolBar_HelpButon_OnMouseEnter(object sender, EventArgs eventArgs)
        {
            AutoHideToolBar_HelpButon.ItemImage = CurrentTheme.Help_Highlighted_Media_Icon;
        }

        private void AutoHideToolBar_HelpButon_OnMouseLeave(object sender, EventArgs eventArgs)
        {
            AutoHideToolBar_HelpButon.ItemImage = CurrentTheme.Help_Media_Icon;
        }

        /// <summary>
        /// Opens the tutorial video for this screen.
        /// </summary>
        private void AutoHideToolBar_HelpButon_OnClick(object sender, EventArgs eventArgs)
        {
            MediaLibrary.GetInstance.StartTutorialVideo(VideoTutorialID.AlertsCenter, true);
        }

        private void AutoComplete_ItemSelected(CompanyRowInfo company)
        {
            Symbol = company.Symbol;
            PopulateAlerts();
        }

        private void AutoComplete_ClearSelected()
        {
            Symbol = null;
            PopulateAlerts();
        }

        /// <summary>
        /// Copies the clicked entry's Tag into the status filter and rebuilds. A sender that is not
        /// a FlatToolbarSubItem makes the cast fail, which is logged.
        /// </summary>
        private void Toolbar_AlertStatus_Click(object sender, EventArgs e)
        {
            try
            {
                FilterAlertStatus = ConversionUtils.ToString(((FlatToolbarSubItem) sender).Tag);
                PopulateAlerts();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same as the status handler, but for the alert-type filter.
        /// </summary>
        private void Toolbar_AlertType_Click(object sender, EventArgs e)
        {
            try
            {
                FilterAlertType = ConversionUtils.ToString(((FlatToolbarSubItem) sender).Tag);
                PopulateAlerts();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Does nothing when offline. Otherwise it logs the action and asks AlertsService to
        /// refresh; this handler does not rebuild the grid itself.
        /// </summary>
        private void Toolbar_Refresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    return;
                }

                ServerLogger.Instance.LogAction(ServerLogMessageType.MDI_Alerts_Center_Refresh);
                AlertsService.Instance.RefreshAlerts(true);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// When there are no expired alerts, it says so and stops. After a Yes confirmation it
        /// fetches the expired list again and opens a modal dialog to delete them.
        /// </summary>
        private void Toolbar_DeleteAllExpiredAlerts_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(
                    ServerLogMessageType.MDI_Alerts_Center_Delete_All_Expired_Alerts_Toolbar);
                var lstExpiredAlerts = AlertsService.Instance.Alerts.GetAllExpiredAlerts();
                if (lstExpiredAlerts == null || lstExpiredAlerts.Count == 0)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Notice", 0), "",
                            TcTextTranslation.ArabizingFormText("Did_not_find_any_expired_alerts_to_delete", 159)),
                        this, false);
                    return;
                }

                if (MessageBoxService.ShowMessageBox(
                        new YesNoQuestionMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Confirmation", 0), "",
                            TcTextTranslation.ArabizingFormText(
                                "Are_you_sure_you_want_to_delete_all_expired_alerts_?", 160)),
                        this, false) == DialogResult.Yes)
                {
                    var alertSelectionDlg = new DeleteSeveralAlertsDialog(AlertsService.Instance.Alerts
                        .GetAllExpiredAlerts());

                    alertSelectionDlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Context Menu Symbol

        /// <summary>
        /// Builds the row menu: edit, pause or resume, delete, the smart order items, export and
        /// column auto-resize. Which items appear is decided each time in
        /// ContextMenuSymbol_Opening.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            // The dialog passes itself as the menu's IContextMenuInfo, whose members at the end of
            // this class answer the menu's queries.
            ContextMenuSymbol = new ContextMenuSymbolControl(175, this);
            ContextMenuSymbol.Opening += ContextMenuSymbol_Opening;
            CustomGrid1.ContextMenuStrip = ContextMenuSymbol;

            ContextMenuSymbol_Edit = ContextMenuSymbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText("Edit", 121),
                CurrentTheme.AlertsCenter_Small_Edit,
                null, ContextMenuSymbol_Edit_Click);

            ContextMenuSymbol_Pause = ContextMenuSymbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText("Pause", 123),
                CurrentTheme.AlertActiveIcon,
                null, ContextMenuSymbol_PauseResume_Click);

            ContextMenuSymbol_Delete = ContextMenuSymbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText("Delete", 122),
                CurrentTheme.AlertsCenter_Small_Delete, null,
                ContextMenuSymbol_Delete_Click);

            ContextMenuSymbol_Separator =
                ContextMenuSymbol.AddSeparator();

            ContextMenuSymbol_AddSmartOrder = ContextMenuSymbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText("Add_SmartOrder", 177),
                CurrentTheme.AlertsCenter_Add,
                null, ContextMenuSymbol_AddSmartOrder_Click);

            ContextMenuSymbol_EditSmartOrder = ContextMenuSymbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText("Edit_SmartOrder", 178),
                CurrentTheme.AlertsCenter_Small_Edit,
                null, ContextMenuSymbol_EditSmartOrder_Click);

            ContextMenuSymbol_DeleteSmartOrder = ContextMenuSymbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText("Delete_SmartOrder", 179),
                CurrentTheme.AlertsCenter_Small_Delete,
                null, ContextMenuSymbol_DeleteSmartOrder_Click);

            ContextMenuSymbol_Seperator_SmartOrder = ContextMenuSymbol.AddSeparator();

            ContextMenuSymbol_SmartOrdersCenter = ContextMenuSymbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText("SmartOrders_", 0),
                CurrentTheme.SmartOrder_16,
                null, ContextMenuSymbol_SmartOrdersCenter_Click);

            ContextMenuSymbol_Seperator_SmartOrder1 = ContextMenuSymbol.AddSeparator();

            ContextMenuSymbol.AddItem_ExportTo(true, true);

            CustomgridContextmenu_ColumnsAutoResize = ContextMenuSymbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText("Auto_Resize_Columns", 66),
                CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null,
                ContextMenuColumn_ColumnsAutoReSize_Click);
        }

        /// <summary>
        /// Cancels the menu when there are no rows, when the pointer is not over a row, or when the
        /// current row is missing or has no alert Tag. It also cancels for a multi-row selection on
        /// the actions column. Otherwise it first makes the shared items visible, then narrows them
        /// for this alert.
        /// </summary>
        private void ContextMenuSymbol_Opening(object sender, CancelEventArgs e)
        {
            if (CustomGrid1.Rows.Count < 1)
            {
                e.Cancel = true;
                return;
            }

            if (CustomGrid1.Rows.FromY(CustomGrid1.MouseLocation.Y) == null)
            {
                e.Cancel = true;
                return;
            }

            if (CustomGrid1.Rows[CustomGrid1.CurRowIndex] == null)
            {
                e.Cancel = true;
                return;
            }

            if (CustomGrid1.Rows[CustomGrid1.CurRowIndex].Tag == null)
            {
                e.Cancel = true;
                return;
            }

            var isMultiSelection = CustomGrid1.SelectedRows != null && CustomGrid1.SelectedRows.Count > 1;
            var isOnActionsColumn = CustomGrid1.Cols[CustomGrid1.CurColIndex].Key == MWF.ALERT_ACTIONS;

            if (isMultiSelection && isOnActionsColumn)
            {
                e.Cancel = true;
                return;
            }

            ContextMenuSymbol_Edit.Visible = true;
            ContextMenuSymbol_Delete.Visible = true;
            ContextMenuSymbol_Pause.Visible = true;
            CustomgridContextmenu_ColumnsAutoResize.Visible = true;
            ContextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = true;
            ContextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = true;
            ContextMenuSymbol_Separator.Visible = true;

            // With several rows selected, only export and auto-resize remain, since edit, pause
            // and delete work on the single current row.
            if (isMultiSelection)
            {
                ContextMenuSymbol_Edit.Visible = false;
                ContextMenuSymbol_Delete.Visible = false;
                ContextMenuSymbol_Pause.Visible = false;
                ContextMenuSymbol_Separator.Visible = false;
                return;
            }

            var alertInfo = (clsAlertInfo) CustomGrid1.Rows[CustomGrid1.CurRowIndex].Tag;

            if (alertInfo == null)
            {
                e.Cancel = true;
                return;
            }

            // One item toggles its caption and icon: a paused alert offers Resume with the active
            // icon, and any other alert offers Pause.
            if (alertInfo.IsPaused)
            {
                ContextMenuSymbol_Pause.Image = CurrentTheme.AlertActiveIcon;
                ContextMenuSymbol_Pause.ItemHoverImage = CurrentTheme.AlertActiveIcon;
                ContextMenuSymbol_Pause.ItemText =
                    TcTextTranslation.ArabizingFormText("Resume", 124);
            }
            else
            {
                ContextMenuSymbol_Pause.Image = CurrentTheme.AlertPausedIcon;
                ContextMenuSymbol_Pause.ItemHoverImage = CurrentTheme.AlertPausedIcon;
                ContextMenuSymbol_Pause.ItemText =
                    TcTextTranslation.ArabizingFormText("Pause", 123);
            }

            // The smart order items need an alert that may have a smart order and is not paused,
            // expired, achieved or deleted. Add appears only when no smart order exists yet; edit
            // and delete appear only when one does.
            var isAlertAllowedToHaveSmartOrder =
                SmartOrdersService.Instance.IsAlertAllowedToHaveSmartOrder(alertInfo);
            var alertHasSmartOrder =
                SmartOrdersService.Instance.GetSmartOrderByAlertId(alertInfo.ID) != null;

            ContextMenuSymbol_AddSmartOrder.Visible = isAlertAllowedToHaveSmartOrder &&
                                                      !alertHasSmartOrder &&
                                                      !alertInfo.IsPaused &&
                                                      !alertInfo.IsExpired &&
                                                      !alertInfo.IsAchived &&
                                                      !alertInfo.IsDeleted;

            ContextMenuSymbol_EditSmartOrder.Visible = isAlertAllowedToHaveSmartOrder &&
                                                       alertHasSmartOrder &&
                                                       !alertInfo.IsPaused &&
                                                       !alertInfo.IsExpired &&
                                                       !alertInfo.IsAchived &&
                                                       !alertInfo.IsDeleted;

            ContextMenuSymbol_DeleteSmartOrder.Visible = isAlertAllowedToHaveSmartOrder &&
                                                         alertHasSmartOrder &&
                                                         !alertInfo.IsPaused &&
                                                         !alertInfo.IsExpired &&
                                                         !alertInfo.IsAchived &&
                                                         !alertInfo.IsDeleted;


            ContextMenuSymbol_Seperator_SmartOrder.Visible = isAlertAllowedToHaveSmartOrder &&
                                                             !alertInfo.IsPaused &&
                                                             !alertInfo.IsExpired &&
                                                             !alertInfo.IsAchived &&
                                                             !alertInfo.IsDeleted;

            ContextMenuSymbol_SmartOrdersCenter.Visible = isAlertAllowedToHaveSmartOrder;
            ContextMenuSymbol_Seperator_SmartOrder1.Visible = isAlertAllowedToHaveSmartOrder && !isOnActionsColumn;
            // Edit is available for an alert that is not paused, or for one that is expired. Pause
            // or resume is hidden for expired alerts.
            ContextMenuSymbol_Edit.Visible = !alertInfo.IsPaused || alertInfo.IsExpired;
            ContextMenuSymbol_Pause.Visible = !alertInfo.IsExpired;
            // On the actions column, the export and auto-resize entries and their separators are
            // hidden.
            CustomgridContextmenu_ColumnsAutoResize.Visible = !isOnActionsColumn;
            ContextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = !isOnActionsColumn;
            ContextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = !isOnActionsColumn;

            // Because && binds tighter than ||, this separator shows when the smart order section
            // applies, or whenever the click is not on the actions column.
            ContextMenuSymbol_Separator.Visible = isAlertAllowedToHaveSmartOrder &&
                                                  !alertInfo.IsPaused &&
                                                  !alertInfo.IsExpired &&
                                                  !alertInfo.IsAchived &&
                                                  !alertInfo.IsDeleted ||
                                                  !isOnActionsColumn;

            // A filter alert whose filter no longer exists in MarketWatchFilterService cannot be
            // edited. The cast assumes that every filter alert carries a FilterAlertEquation.
            if (alertInfo.AlertType == AlertType.FilterAlert)
            {
                var filterId = ((FilterAlertEquation) alertInfo.EquationDescriptionInfo).FilterId;
                if (!MarketWatchFilterService.Instance.FilterExist(filterId))
                {
                    ContextMenuSymbol_Edit.Visible = false;
                }
            }
        }

        /// <summary>
        /// Edits the alert in the current row, which IGrid1_CellMouseDown set. The connection check
        /// runs here first, and EditRecord runs it again.
        /// </summary>
        private void ContextMenuSymbol_Edit_Click(object sender, EventArgs e)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Notification", 0), "",
                        TcTextTranslation.ArabizingFormText("No_internet_connection", 130)),
                    this, false);
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.MDI_Alerts_Center_Context_Menu_Edit_Click);
            var rowKey = CustomGrid1.Rows[CustomGrid1.CurRowIndex].Key;
            if (rowKey == null)
            {
                return;
            }

            EditRecord(rowKey);
        }

        /// <summary>
        /// No connection check here; DeleteRecord performs it along with the confirmation prompt.
        /// </summary>
        private void ContextMenuSymbol_Delete_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.MDI_Alerts_Center_Context_Menu_Delete_Click);
            var rowKey = CustomGrid1.Rows[CustomGrid1.CurRowIndex].Key;
            if (rowKey == null)
            {
                return;
            }

            DeleteRecord(rowKey);
        }

        /// <summary>
        /// Checks run in this order: connection, row key, alert, SmartOrder_Add permission for the
        /// trader's authorized market, then broker login. Only when all pass does the smart order
        /// screen open for the alert.
        /// </summary>
        private void ContextMenuSymbol_AddSmartOrder_Click(object sender, EventArgs e)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Error", 0), "",
                        TcTextTranslation.ArabizingFormText("Cannot_open_TraderSettings_screen__No_Intenet_Service",
                            52)),
                    this, false);
                return;
            }

            var rowKey = CustomGrid1.Rows[CustomGrid1.CurRowIndex].Key;
            if (rowKey == null)
            {
                return;
            }

            var alertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(rowKey);
            if (alertInfo == null)
            {
                return;
            }

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.SmartOrder_Add, BrokersController.TraderAuthorizedMarketAbrv, out var msg))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.SmartOrder_Add, this, msg, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            if (!BrokersController.IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Error", 0), "",
                        TcTextTranslation.ArabizingFormText("You are not Authorized to trade \nPlease, Connect to trading system first",
                            11)),
                    this, false);
                return;
            }

            BrokersController.OpenSmartOrderScreen(this, alertInfo);
        }

        /// <summary>
        /// Two permission checks, SmartOrder and then SmartOrder_Update, come before the
        /// connection, key, alert and login checks. The same smart order screen as for adding is
        /// opened with the alert.
        /// </summary>
        private void ContextMenuSymbol_EditSmartOrder_Click(object sender, EventArgs e)
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.SmartOrder, out var msg))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.SmartOrder, this, msg);
                return;
            }

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.SmartOrder_Update, out msg))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.SmartOrder_Update, this, msg);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Error", 0), "",
                        TcTextTranslation.ArabizingFormText("Cannot_open_TraderSettings_screen__No_Intenet_Service",
                            52)),
                    this, false);
                return;
            }

            var rowKey = CustomGrid1.Rows[CustomGrid1.CurRowIndex].Key;
            if (rowKey == null)
            {
                return;
            }

            var alertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(rowKey);
            if (alertInfo == null)
            {
                return;
            }

            if (!BrokersController.IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Error", 0), "",
                        TcTextTranslation.ArabizingFormText("You are not Authorized to trade \nPlease, Connect to trading system first",
                            11)),
                    this, false);
                return;
            }

            BrokersController.OpenSmartOrderScreen(this, alertInfo);
        }

        /// <summary>
        /// Deletes the paired smart order by its own ID, not by the alert's, after the key,
        /// connection, alert, smart order and login checks and a Yes confirmation.
        /// </summary>
        private void ContextMenuSymbol_DeleteSmartOrder_Click(object sender, EventArgs e)
        {
            var rowKey = CustomGrid1.Rows[CustomGrid1.CurRowIndex].Key;
            if (rowKey == null)
            {
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Error", 0), "",
                        TcTextTranslation.ArabizingFormText("Cannot_open_TraderSettings_screen__No_Intenet_Service",
                            52)),
                    this, false);
                return;
            }

            var alertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(rowKey);

            if (alertInfo == null)
            {
                return;
            }

            var smartOrder = SmartOrdersService.Instance.GetSmartOrderByAlertId(alertInfo.ID);
            if (smartOrder == null)
            {
                return;
            }

            if (!BrokersController.IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Error", 0), "",
                        TcTextTranslation.ArabizingFormText("You are not Authorized to trade \nPlease, Connect to trading system first",
                            11)),
                    this, false);
                return;
            }

            var result = MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(
                TcTextTranslation.ArabizingFormText("Confirm_Deletion", 0), "",
                TcTextTranslation.ArabizingFormText("Are_you_sure_you_want_to_delete_this_SmartOrder?", 180)), this,
                false);

            if (result == DialogResult.Yes)
            {
                SmartOrdersService.Instance.DeleteSmartOrder(smartOrder.ID);
            }
        }

        /// <summary>
        /// Opens the smart orders centre modally, with this dialog as owner.
        /// </summary>
        private void ContextMenuSymbol_SmartOrdersCenter_Click(object sender, EventArgs e)
        {
            var dlg = new BrokerSmartOrdersCenterDialog();

            dlg.ShowDialog(this);
        }

        /// <summary>
        /// The logged action is chosen from the alert's state before the change: Resume for a
        /// paused alert, Pause otherwise. The key is then handed to ChangeAlertStatus.
        /// </summary>
        private void ContextMenuSymbol_PauseResume_Click(object sender, EventArgs e)
        {
            var rowKey = CustomGrid1.Rows[CustomGrid1.CurRowIndex].Key;
            if (rowKey == null)
            {
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Error", 0), "",
                        TcTextTranslation.ArabizingFormText("Cannot_open_TraderSettings_screen__No_Intenet_Service",
                            52)),
                    this, false);

                return;
            }

            if (AlertsService.Instance.Alerts.GetAlertInfoById(rowKey).IsPaused)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MDI_Alerts_Center_Context_Menu_Resume_Click);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MDI_Alerts_Center_Context_Menu_Pause_Click);
            }

            AlertsService.Instance.ChangeAlertStatus(rowKey);
        }

        /// <summary>
        /// Fits every column to its content, using the widths reported by
        /// IGrid1_CustomDrawCellGetWidth for the custom-drawn columns.
        /// </summary>
        public void ContextMenuColumn_ColumnsAutoReSize_Click(object sender, EventArgs e)
        {
            CustomGrid1.Cols.AutoWidth();
        }

        /// <summary>
        /// These IContextMenuInfo members report no company symbol, price, watch list or selected
        /// symbols, returning null, a default value or an empty list.
        /// </summary>
        public string GetCompanySymbol()
        {
            return null;
        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return default(AutoLinkColor);
        }

        public string GetCompanyPrice()
        {
            return null;
        }

        public string GetWatchListID()
        {
            return null;
        }

        /// <summary>
        /// The only IContextMenuInfo member that returns a live object: the alerts grid.
        /// </summary>
        public CustomGrid GetGrid()
        {
            return CustomGrid1;
        }

        /// <summary>
        /// Picking a watch list does nothing on this screen.
        /// </summary>
        public void SelectWatchlist(string watchlistID)
        {
        }

        public List<string> GetSelectedSymbols()
        {
            return new List<string>();
        }

        #endregion
    }
}
