/*
 * Lists the strategy back-testing alerts in one reusable dialog, with a toolbar for adding,
 * filtering and reloading, and Delete and Edit cells on each row. The constructor builds the grid,
 * filter control, loading panel and toolbar. The Load handler then copies StrategyId into the
 * filter control and starts a reload. A reload clears the grid, shows the loading panel and
 * disables the Add and Refresh buttons, then asks the alerts operation to refresh; PopulateAlerts
 * fills rows from the operation's alert list, applies the strategy filter and re-enables the
 * buttons. Deletes run on a worker thread and report back through callbacks queued on the main
 * form, and the column keys tie the grid setup, drawing, clicking, sizing and filling code
 * together.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ControlPaint;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.MovableToolbar;
using TickerChartLive.Services;
using TickerChartLive.Services.BackTesting;
using Common.ServerLogger;
using Common;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using TickerChartLive;
using FenvoVo.Menu;
using FenvoVo.Menu.Toolbar;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    public class StrategyBackTestingAlertsCenterDialog : CustomForm
    {
        #region - Class Datamembers -

        /// <summary>
        /// Strategy the list starts filtered to. setControlsProperties copies it into the filter
        /// control, so it must be set before the dialog loads to take effect. The Closing handler
        /// resets it to null.
        /// </summary>
        public string StrategyId { get; set; }

        /// <summary>
        /// Holds the header colors. It must exist before InitMainGrid reads them, which is why the
        /// constructor creates it before the grid columns are built.
        /// </summary>
        private TickerChartLive_Properties.clsStrategyBackTestingAlertsCenterProperties _frmProperties;

        /// <summary>
        /// Backing field of Instance. It is public, so code that assigns it directly skips the
        /// Load, Closing and Disposed wiring that Instance performs.
        /// </summary>
        public static StrategyBackTestingAlertsCenterDialog _Instance = null;

        private bool PreventDoResize = true;

        private FontMapper _font;

        internal CustomGrid Grid_BackTesting_Alerts_Center;
        /// <summary>
        /// Fills the client area with a loading image while a reload or a delete is pending.
        /// </summary>
        internal CustomLoadingPanel customLoadingPanel1;
        internal TickerChartLive.Views.Controls.BackTesting.StrategyBackTestingAlertsCenterControl uc_BackTesting_Alerts_Center_Filter;

        /// <summary>
        /// The single toolbar line holder. BuildToolbar places the one toolbar column at index 0 of
        /// it, so it has to exist before BuildToolbar runs.
        /// </summary>
        private LineHolder _monoline;
        private ToolBarManager _toolBarManager;
        private CustomToolbar _customToolbar;

        /// <summary>
        /// Add Alert and Refresh are enabled and disabled together by LockWindowUpdate. Filter is a
        /// checkable item whose Checked state tracks whether the filter panel is open.
        /// </summary>
        private FlatToolbarItem Toolbar_AddAlert;
        private FlatToolbarItem Toolbar_Filter;
        private FlatToolbarItem Toolbar_Refresh;

        private System.ComponentModel.IContainer components;

        #endregion


        #region - Class Properties -

        /// <summary>
        /// Returns the one live dialog, creating it on first use. Load, Closing and Disposed are
        /// wired only at creation, so each instance gets the handlers once. Every read also calls
        /// BringToFront, so merely reading the property changes the z-order.
        /// </summary>
        public static StrategyBackTestingAlertsCenterDialog Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new StrategyBackTestingAlertsCenterDialog();

                    _Instance.Load += new EventHandler(_Instance.frm_StrategyBackTesting_AlertsCenter_Load);
                    _Instance.Closing += new System.ComponentModel.CancelEventHandler(_Instance.frm_StrategyBackTesting_AlertsCenter_Close);
                    // A disposed dialog is forgotten, so the next access builds a new one.
                    _Instance.Disposed += (sender, e) => { if (_Instance == sender) _Instance = null; };
                }
                _Instance.BringToFront();
                return _Instance;
            }
        }

        #endregion


        #region - Class Constructors -

        public StrategyBackTestingAlertsCenterDialog()
        {
            PreventDoResize = true;

            _monoline = new LineHolder(0);

            _font = ObtaRia.Main.CurrentTheme.NormalFont;
            
            // All setup sits in one try, so an exception in any step skips the remaining steps and
            // is only logged. The dialog is still created, possibly without a toolbar or columns.
            try
            {
                // InitializeComponent comes first because it sets the client size that
                // InitDesigner uses to size the grid at Width - 10.
                InitializeComponent();
                InitDesigner();

                ShowMaxButton = false;
                ShowMinButton = false;

                _frmProperties = new TickerChartLive_Properties.clsStrategyBackTestingAlertsCenterProperties();
                // Direction is set before BuildToolbar, which passes RightToLeft to the toolbar
                // manager and the toolbar.
                SetControlsDirection();
                SetControlsText();
                // StrategyId is still null at this point. The Load handler calls this again to
                // pick up a value set after construction.
                setControlsProperties();
                UpdateLayout();

                BuildToolbar();
                // Columns are added only after the properties object exists, because InitMainGrid
                // copies its header colors.
                InitMainGrid();

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region - Designer -

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "StrategyBackTesting_AlertsCenter";
            this.ClientSize = new System.Drawing.Size(620, 381);
        }

        /// <summary>
        /// Disposes the container created in InitializeComponent, then lets the base form dispose
        /// itself and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and wires the grid, loading panel and filter control, sets their layout and adds
        /// them to the form. All of this happens between BeginInit/SuspendLayout and
        /// EndInit/ResumeLayout, so the grid and the form apply the settings together. Grid events
        /// go to the Engine Events handlers, and filter events go to the filter handlers.
        /// </summary>
        void InitDesigner()
        {
            try
            {
                #region - Initialize Components -

                this.Grid_BackTesting_Alerts_Center = new CustomGrid();
                this.Grid_BackTesting_Alerts_Center.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(this.IGrid1_CellDynamicFormatting);
                this.Grid_BackTesting_Alerts_Center.CustomDrawCellForeground += new iGCustomDrawCellEventHandler(this.IGrid1_CustomDrawCellForeground);
                this.Grid_BackTesting_Alerts_Center.CellDoubleClick += new iGCellDoubleClickEventHandler(this.IGrid1_MouseDoubleClick);
                this.Grid_BackTesting_Alerts_Center.CellMouseDown += new iGCellMouseDownEventHandler(this.IGrid1_CellMouseDown);
                this.Grid_BackTesting_Alerts_Center.VScrollBarVisibleChanged += new EventHandler(this.CustomIGrid1_VScrollBarVisibleChanged);
                this.Grid_BackTesting_Alerts_Center.Resize += new EventHandler(this.CustomIGrid1_Resize);
                this.customLoadingPanel1 = new CustomLoadingPanel();
                this.uc_BackTesting_Alerts_Center_Filter = new TickerChartLive.Views.Controls.BackTesting.StrategyBackTestingAlertsCenterControl();
                this.uc_BackTesting_Alerts_Center_Filter.Leave += new System.EventHandler(this.pnlFilter_Leave);
                // Apply, Cancel and Close from the filter control each go to a handler below.
                // Apply and Cancel reload the grid, while Close only hides the panel.
                this.uc_BackTesting_Alerts_Center_Filter.ApplyFilter += new TickerChartLive.Views.Controls.BackTesting.StrategyBackTestingAlertsCenterControl.ApplyFilterEventHandler(this.btnApplyFilter_Click);
                this.uc_BackTesting_Alerts_Center_Filter.CancelFilter += new TickerChartLive.Views.Controls.BackTesting.StrategyBackTestingAlertsCenterControl.CancelFilterEventHandler(this.btnCancelFilter_Click);
                this.uc_BackTesting_Alerts_Center_Filter.CloseFilter += new TickerChartLive.Views.Controls.BackTesting.StrategyBackTestingAlertsCenterControl.CloseFilterEventHandler(this.btnCloseFilter_Click);
                this.Grid_BackTesting_Alerts_Center.BeginInit();
                base.SuspendLayout();

                #endregion

                #region - Engine Grid -

                this.Grid_BackTesting_Alerts_Center.BorderStyle = iGBorderStyle.ThreeD;
                this.Grid_BackTesting_Alerts_Center.Header.Appearance = iGControlPaintAppearance.Flat;
                this.Grid_BackTesting_Alerts_Center.Header.DrawSystem = false;
                this.Grid_BackTesting_Alerts_Center.Header.HotTrackForeColor = Color.Empty;
                this.Grid_BackTesting_Alerts_Center.Header_BackColor1 = Color.Empty;
                this.Grid_BackTesting_Alerts_Center.Header_BackColor2 = Color.Empty;
                this.Grid_BackTesting_Alerts_Center.Header_ForeColor = Color.Empty;
                this.Grid_BackTesting_Alerts_Center.HorizontalGridlinesColor = SystemColors.ControlDark;
                this.Grid_BackTesting_Alerts_Center.HotTracking = false;
                this.Grid_BackTesting_Alerts_Center.LayoutObject.Flags = iGLayoutFlags.Default | iGLayoutFlags.AutoResizeToHeaders;
                this.Grid_BackTesting_Alerts_Center.Name = "Grid_BackTesting_Alerts_Center";
                this.Grid_BackTesting_Alerts_Center.PageCapacity = 300;
                this.Grid_BackTesting_Alerts_Center.RowHeader.Appearance = iGControlPaintAppearance.Flat;
                this.Grid_BackTesting_Alerts_Center.RowHeader.DrawSystem = false;
                this.Grid_BackTesting_Alerts_Center.RowHeader.Visible = true;
                this.Grid_BackTesting_Alerts_Center.RowHeader.Width = 37;
                this.Grid_BackTesting_Alerts_Center.ScrollBarSettings.Appearance = iGControlPaintAppearance.Flat;
                this.Grid_BackTesting_Alerts_Center.ScrollBarSettings.UseXPStyles = false;
                this.Grid_BackTesting_Alerts_Center.SelCellsBackColorNoFocus = SystemColors.Highlight;
                this.Grid_BackTesting_Alerts_Center.SelCellsForeColor = Color.Empty;
                this.Grid_BackTesting_Alerts_Center.SelCellsForeColorNoFocus = Color.Empty;
                // Several rows can be selected, but the Delete and Edit actions use only the
                // clicked row's key.
                this.Grid_BackTesting_Alerts_Center.SelectionMode = iGSelectionMode.MultiExtended;
                this.Grid_BackTesting_Alerts_Center.ShowHorizontalGridlines = true;
                this.Grid_BackTesting_Alerts_Center.ShowVerticalGridlines = true;
                this.Grid_BackTesting_Alerts_Center.SingleClickEdit = true;
                this.Grid_BackTesting_Alerts_Center.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                // The grid and the filter control share the point (5, 63). When the filter is
                // shown and brought to front, it overlays the top of the grid instead of pushing
                // it down.
                this.Grid_BackTesting_Alerts_Center.Location = new Point(5, 63);
                // Width - 10 with an X of 5 leaves a 5-pixel margin on each side, and the four
                // anchors keep those margins when the form resizes.
                this.Grid_BackTesting_Alerts_Center.Size = new Size(this.Width - 10, 314);
                this.Grid_BackTesting_Alerts_Center.TabIndex = 39;
                this.Grid_BackTesting_Alerts_Center.VerticalGridlinesColor = SystemColors.ControlDark;

                #endregion

                #region - CustomLoadingPanel -

                this.customLoadingPanel1.Location = new System.Drawing.Point(0, 0);
                // Docked to fill, the loading panel covers the whole client area while its image
                // is shown.
                this.customLoadingPanel1.Dock = DockStyle.Fill;

                #endregion

                #region - uc_BackTesting_Alerts_Center_Filter -

                this.uc_BackTesting_Alerts_Center_Filter.Location = new System.Drawing.Point(5, 63);
                this.uc_BackTesting_Alerts_Center_Filter.Size = new System.Drawing.Size(610, 105);
                this.uc_BackTesting_Alerts_Center_Filter.TabIndex = 25;
                // Cleared here; setControlsProperties later gives it the dialog's StrategyId.
                this.uc_BackTesting_Alerts_Center_Filter.StrategyId = null;

                #endregion

                #region - FrmStrategyBackTesting_AlertsCenter -

                // Controls added earlier sit higher in the z-order. The loading panel is therefore
                // on top, the filter control below it and the grid at the back.
                this.Controls.Add(this.customLoadingPanel1);
                this.Controls.Add(this.uc_BackTesting_Alerts_Center_Filter);
                this.Controls.Add(this.Grid_BackTesting_Alerts_Center);

                #endregion

                #region - Finish -

                this.Grid_BackTesting_Alerts_Center.EndInit();
                base.ResumeLayout(false);

                #endregion
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region - Class Functions -

        private void SetControlsDirection()
        {
            // Only the Arabic setting changes direction; otherwise the form keeps its inherited
            // value.
            if (!GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;
        }
        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.StrategyBackTesting_AlertsCenter_FormTitle, 0);
        }

        /// <summary>
        /// Anchored top, left and right, the filter keeps its height but stretches with the form
        /// width. It stays hidden until the Filter button opens it.
        /// </summary>
        private void setControlsProperties()
        {
            uc_BackTesting_Alerts_Center_Filter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            uc_BackTesting_Alerts_Center_Filter.StrategyId = StrategyId;
            uc_BackTesting_Alerts_Center_Filter.Hide();
        }

        /// <summary>
        /// For Arabic, mirrors the filter control horizontally by keeping on the right the gap it
        /// had on the left. The new X is Width - 610 - 5, so a form 640 wide places it at 25. This
        /// runs once from the constructor; after that, the anchors move the control.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    uc_BackTesting_Alerts_Center_Filter.Location =
                        new Point(Width - uc_BackTesting_Alerts_Center_Filter.Size.Width - uc_BackTesting_Alerts_Center_Filter.Location.X, uc_BackTesting_Alerts_Center_Filter.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Adds the four columns keyed Delete, Edit, StrategyTitle and AudioFile. DoResize, the
        /// draw and click handlers and PopulateAlerts look up those keys, so renaming one means
        /// changing every use. No column can be resized or moved by the user, which keeps the
        /// widths DoResize assigns.
        /// </summary>
        private void InitMainGrid()
        {
            try
            {
                iGCol col1 = Grid_BackTesting_Alerts_Center.AddDefaultColumn("Delete", "", 30, false, false, false);
                col1.AllowSizing = false;
                col1.AllowMoving = false;
                // ForeComplete leaves the whole foreground of the Delete and Edit cells to
                // IGrid1_CustomDrawCellForeground, which paints their icons. These two columns
                // never receive values.
                col1.CellStyle.CustomDrawFlags = iGCustomDrawFlags.ForeComplete;

                iGCol col2 = Grid_BackTesting_Alerts_Center.AddDefaultColumn("Edit", "", 30, false, false, false);
                col2.AllowSizing = false;
                col2.AllowMoving = false;
                col2.CellStyle.CustomDrawFlags = iGCustomDrawFlags.ForeComplete;

                // Starts 153 wide, but DoResize gives this column whatever width the other three
                // leave.
                iGCol col3 = Grid_BackTesting_Alerts_Center.AddDefaultColumn("StrategyTitle", TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.StrategyBackTesting_AlertsCenter_StrategyTitle, 12), 153, false, false, false);
                col3.AllowSizing = false;
                col3.AllowMoving = false;
                col3.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                col3.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;

                iGCol col4 = Grid_BackTesting_Alerts_Center.AddDefaultColumn("AudioFile", TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.StrategyBackTesting_AlertsCenter_AudioFile, 10), 100, false, false, false);
                col4.AllowSizing = false;
                col4.AllowMoving = false;
                col4.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                col4.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;

                // Hides the row header that InitDesigner turned on.
                Grid_BackTesting_Alerts_Center.RowHeader.Visible = false;
                // Freezes the first two columns, Delete and Edit, so they stay visible during
                // horizontal scrolling.
                Grid_BackTesting_Alerts_Center.FrozenArea.ColCount = 2;
                Grid_BackTesting_Alerts_Center.RowSelectionInCellMode = iGRowSelectionInCellModeTypes.SameAsFirstSelectedRow;
                Grid_BackTesting_Alerts_Center.HighlightSelCells = true;
                Grid_BackTesting_Alerts_Center.Header_BackColor1 = _frmProperties.Header_BackColor1;
                Grid_BackTesting_Alerts_Center.Header_BackColor2 = _frmProperties.Header_BackColor2;
                Grid_BackTesting_Alerts_Center.Header_ForeColor = _frmProperties.Header_ForeColor;

                #region - Colors -

                // Gridline and selection colors come from the application-wide grid color settings
                // as they are when the dialog is built.
                Grid_BackTesting_Alerts_Center.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
                Grid_BackTesting_Alerts_Center.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

                Grid_BackTesting_Alerts_Center.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
                Grid_BackTesting_Alerts_Center.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

                Grid_BackTesting_Alerts_Center.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
                Grid_BackTesting_Alerts_Center.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
                Grid_BackTesting_Alerts_Center.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
                Grid_BackTesting_Alerts_Center.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
                #endregion
                Grid_BackTesting_Alerts_Center.Refresh();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Creates a toolbar docked at the top through the toolbar manager and hangs it on
        /// _monoline as a fixed, non-draggable column. The items go in the order Add Alert,
        /// separator, Filter, separator, Refresh. ShowWaitingDataImage disables Add Alert and
        /// Refresh, so both must exist before the first reload.
        /// </summary>
        private void BuildToolbar()
        {
            try
            {
                #region - Toolbar -

                // The manager receives the current RightToLeft, which SetControlsDirection has
                // already set.
                _toolBarManager = new ToolBarManager(this, this, RightToLeft);

                _customToolbar = new CustomToolbar();
                _customToolbar.RightToLeft = this.RightToLeft;
                _customToolbar.Size = new System.Drawing.Size(330, 30);
                Controls.Add(_customToolbar);

                ToolBarDockHolder dHolder = _toolBarManager.AddControl(_customToolbar, DockStyle.Top);
                dHolder.ToolbarTitle = TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.StrategyBackTesting_AlertsCenter_FormTitle, 83);
                dHolder.AllowedBorders = AllowedBorders.Top;
                dHolder.LineHolder = _monoline;
                ColumnHolder col = new ColumnHolder(0, dHolder, 0);
                dHolder.Control.BarSize = 400;
                dHolder.Draggable = false;
                dHolder.ColumnHolder = col;
                _monoline.AddColumn(col);

                // Sets the back color of the whole form, not only the toolbar, to the theme's
                // toolbar color.
                BackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_BackColor;
                _customToolbar.Overflow_R_Icon = ObtaRia.Main.CurrentTheme.Toolbar_Overflow_Right_Image;
                _customToolbar.Overflow_L_Icon = ObtaRia.Main.CurrentTheme.Toolbar_Overflow_Left_Image;

                //Add Alert
                Toolbar_AddAlert = new FlatToolbarItem();
                Toolbar_AddAlert.ItemText = TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.StrategyBackTesting_AlertsCenter_ToolbarAddAlert, 1);
                Toolbar_AddAlert.ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Add;
                Toolbar_AddAlert.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                Toolbar_AddAlert.Click += new EventHandler(Toolbar_AddAlert_Click);

                _customToolbar.MenuItems.Add(Toolbar_AddAlert);

                FlatToolbarSeparator tsAddAlertSeparator = new FlatToolbarSeparator();
                _customToolbar.MenuItems.Add(tsAddAlertSeparator);

                //Filter
                Toolbar_Filter = new FlatToolbarItem();
                Toolbar_Filter.ItemText = TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.StrategyBackTesting_AlertsCenter_ToolbarFilter, 8);
                Toolbar_Filter.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                Toolbar_Filter.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                // The Filter button starts with the unselected image. Filter_Click and the Load
                // handler switch it depending on whether a strategy filter is set.
                Toolbar_Filter.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected;
                Toolbar_Filter.Click += new EventHandler(Filter_Click);
                if (GlobalFlags.IsArabic)
                    Toolbar_Filter.RightToLeft = RightToLeft.Yes;

                _customToolbar.MenuItems.Add(Toolbar_Filter);

                FlatToolbarSeparator tssrAlertSeparator = new FlatToolbarSeparator();
                _customToolbar.MenuItems.Add(tssrAlertSeparator);

                //Refresh
                Toolbar_Refresh = new FlatToolbarItem();
                Toolbar_Refresh.ItemText = TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.StrategyBackTesting_AlertsCenter_ToolbarRefresh, 2);
                Toolbar_Refresh.ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Refresh;
                Toolbar_Refresh.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                Toolbar_Refresh.Click += new EventHandler(Toolbar_Refresh_Click);

                _customToolbar.MenuItems.Add(Toolbar_Refresh);


                #endregion
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        /// <summary>
        /// Checks run in a fixed order: internet connection, then back-testing permission, then the
        /// user picks a strategy and fills in the alert dialog. The action log call follows the
        /// connection check, so an offline press is not logged. Cancelling either dialog returns
        /// without reloading; only an OK from the alert dialog triggers a reload.
        /// </summary>
        public void Toolbar_AddAlert_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.Connection_Error, 0), "", TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.Connection_Error_Text, 52)), this, false);
                    return;
                }
                ServerLogger.Instance.LogAction(ServerLogMessageType.BackTesting_Alert_Add_Click, "", "");

                if (!cls_StrategyBackTesting_Operation.Instance.IsBackTesting_Allow_Watch_AddAlert)
                {
                    clsStrategyBackTestingAlertsOperation.Instance.Show_NotAllowed_AddAlert_Message();
                    return;
                }

                // The new alert is created for the strategy chosen here, not for the filter's
                // StrategyId.
                SelectBackTestingStrategyDialog dlg = new SelectBackTestingStrategyDialog();
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                AddEditStrategyBackTestingAlertDialog frm = new AddEditStrategyBackTestingAlertDialog(dlg.StrategyId);
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;

                Toolbar_Refresh_Click(null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Empties the grid and locks Add and Refresh behind the loading panel, then asks the
        /// operation to refresh. It does not fill rows itself; PopulateAlerts does, and its finally
        /// block undoes the lock. Every reload in this class goes through here: Load, add, edit,
        /// filter apply or cancel, leaving the filter, and a successful delete.
        /// </summary>
        public void Toolbar_Refresh_Click(object sender, EventArgs e)
        {
            try
            {
                Grid_BackTesting_Alerts_Center.Rows.Clear();
                ShowWaitingDataImage();
                clsStrategyBackTestingAlertsOperation.Instance.RefreshAlerts();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Toggles the filter panel together with the button's Checked state. Afterwards, the
        /// button's image and color show whether the filter control holds a StrategyId, not whether
        /// the panel is open. A closed panel with an active filter therefore still shows the
        /// selected look.
        /// </summary>
        private void Filter_Click(object sender, EventArgs e)
        {
            try
            {
                Toolbar_Filter.Checked = !Toolbar_Filter.Checked;

                if (Toolbar_Filter.Checked)
                {
                    uc_BackTesting_Alerts_Center_Filter.Show();
                    uc_BackTesting_Alerts_Center_Filter.BringToFront();
                    // BringToFront lifts the panel above the grid it overlaps. Focus moves into
                    // it, so that leaving it later raises pnlFilter_Leave.
                    uc_BackTesting_Alerts_Center_Filter.Focus();
                }
                else
                    uc_BackTesting_Alerts_Center_Filter.Hide();

                if (!string.IsNullOrEmpty(uc_BackTesting_Alerts_Center_Filter.StrategyId))
                {
                    Toolbar_Filter.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Selected;
                    Toolbar_Filter.TextColor = ObtaRia.Main.CurrentTheme.AutoHideToolBar_Filter_ForeColor;
                }
                else
                {
                    Toolbar_Filter.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected;
                    Toolbar_Filter.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// When focus leaves the open panel, closes it and reloads, so the grid matches whatever
        /// filter is now set. Filter_Click flips Checked before it hides the panel. If hiding moves
        /// focus out and raises this event, Checked is already false and no second reload happens.
        /// </summary>
        public void pnlFilter_Leave(object sender, EventArgs e)
        {
            if (Toolbar_Filter.Checked)
            {
                Filter_Click(null, null);
                Toolbar_Refresh_Click(null, null);
            }
        }
        /// <summary>
        /// Reloads first and then toggles the panel, which closes it because it was open.
        /// PopulateAlerts reads the filter control's StrategyId when it fills rows.
        /// </summary>
        private void btnApplyFilter_Click(object sender, EventArgs e)
        {
            try {
                Toolbar_Refresh_Click(null, null);
                Filter_Click(null, null);
            } catch (Exception ex) {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Same sequence as Apply: reload, then close the panel. What the grid shows depends on the
        /// StrategyId the filter control holds at that point.
        /// </summary>
        private void btnCancelFilter_Click(object sender, EventArgs e)
        {
            try {
                Toolbar_Refresh_Click(null, null);
                Filter_Click(null, null);
            } catch (Exception ex) {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Closes the panel without reloading, so the grid keeps the rows of the last reload.
        /// </summary>
        private void btnCloseFilter_Click(object sender, EventArgs e)
        {
            Filter_Click(null, null);
        }

        /// <summary>
        /// Keeps Delete and Edit at 30 and AudioFile at 100, and gives StrategyTitle the rest of
        /// the usable width minus one pixel. For example, a grid 610 wide with a 17-pixel scrollbar
        /// gives 593, and the title column gets 593 - 1 - 160 = 432. The 260 floor means the title
        /// column never drops below 99 pixels; in a narrower grid, the columns extend past the
        /// visible area.
        /// </summary>
        private void DoResize()
        {
            try
            {
                // Returns while no columns exist. The Size assignment in InitDesigner raises
                // Resize before InitMainGrid runs, and the key lookups below would fail then.
                if (Grid_BackTesting_Alerts_Center.Cols.Count < 1)
                    return;

                int totalWidth = Grid_BackTesting_Alerts_Center.Width;
                // A visible vertical scrollbar takes its width out of the space. This is why the
                // grid's scrollbar-visibility event also calls this method.
                if (Grid_BackTesting_Alerts_Center.VScrollBar.Visible)
                    totalWidth -= Grid_BackTesting_Alerts_Center.VScrollBar.Width;

                totalWidth = Math.Max(260, totalWidth);

                Grid_BackTesting_Alerts_Center.Cols["Delete"].Width = 30;
                Grid_BackTesting_Alerts_Center.Cols["Edit"].Width = 30;
                Grid_BackTesting_Alerts_Center.Cols["AudioFile"].Width = 100;
                Grid_BackTesting_Alerts_Center.Cols["StrategyTitle"].Width =
                    totalWidth - 1 -
                    (Grid_BackTesting_Alerts_Center.Cols["Delete"].Width +
                     Grid_BackTesting_Alerts_Center.Cols["Edit"].Width +
                     Grid_BackTesting_Alerts_Center.Cols["AudioFile"].Width);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Guards run in order: null key, internet connection, then a yes/no confirmation, and only
        /// a Yes starts the delete. The server call runs through the delegate's BeginInvoke on a
        /// thread-pool thread, so it does not block the UI thread. The loading panel is shown right
        /// after the call is started.
        /// </summary>
        private void DeleteRecord(string rowKey)
        {
            try
            {
                if (rowKey == null)
                    return;

                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.Connection_Error, 0), "", TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.Connection_Error_Text, 52)), this, false);
                    return;
                }
                ServerLogger.Instance.LogAction(ServerLogMessageType.BackTesting_Alert_Delete, "", "");

                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.StrategyBackTesting_AlertsCenter_ConfirmDelete, 0), "", TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.StrategyBackTesting_AlertsCenter_ConfirmDelete_Text, 64)), this, false) != DialogResult.Yes)
                    return;

                DeleteAlert fun = new DeleteAlert(DeleteBackTestingAlert);
                fun.BeginInvoke(rowKey, null, null);

                // The result callbacks are queued to the main form with BeginInvoke. While the
                // main form runs on this same UI thread, they cannot run before this handler
                // returns, so this show always precedes their hide.
                ShowWaitingDataImage();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Signature used to run DeleteBackTestingAlert asynchronously, with the alert ID as its
        /// only argument.
        /// </summary>
        private delegate void DeleteAlert(string alertId);
        /// <summary>
        /// Runs off the UI thread. Every outcome ends in a callback posted to
        /// the main form, and each of those callbacks hides the loading panel again, so the toolbar
        /// does not stay locked after a failure or an exception.
        /// </summary>
        private void DeleteBackTestingAlert(string alertId)
        {
            try
            {
                // Blocking server call on the worker thread. This method touches no controls; all
                // UI work goes through the queued callbacks.
                var response = clsStrategyBackTestingAlertsOperation.Instance.DeleteBackTestingStrategyAlert(alertId);

                // On an expired session the dialog is closed through a posted callback, which
                // also hides the loading panel.
                if (response.IsSessionExpired)
                {
                    TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(OnDeleteBackTestingAlert_SessionExpired));
                    return;
                }

                // Session expiry is checked before success, so an expired response takes the close
                // path whatever IsSuccess reports.
                if (response.IsSuccess)
                    TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(OnDeleteBackTestingAlert_Success));
                else
                    TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(OnDeleteBackTestingAlert_Failure));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(OnDeleteBackTestingAlert_Exception));
            }
        }

        /// <summary>
        /// Applies the same connection and permission checks as adding an alert, then looks the
        /// alert up by the row key. If the operation no longer knows the ID, the method returns
        /// silently. The edit dialog is built from the alert info rather than a strategy ID, and
        /// only an OK reloads the grid.
        /// </summary>
        private void EditRecord(string rowKey)
        {
            try
            {
                if (rowKey == null)
                    return;


                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.Connection_Error, 0), "", TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.Connection_Error_Text, 52)), this, false);
                    return;
                }
                ServerLogger.Instance.LogAction(ServerLogMessageType.BackTesting_Alert_Edit, "", "");

                if (!cls_StrategyBackTesting_Operation.Instance.IsBackTesting_Allow_Watch_AddAlert)
                {
                    clsStrategyBackTestingAlertsOperation.Instance.Show_NotAllowed_AddAlert_Message();
                    return;
                }

                clsStrategyBackTestingAlertInfo cur_BackTestingAlert = clsStrategyBackTestingAlertsOperation.Instance.GetAlertInfo(rowKey);
                if (cur_BackTestingAlert == null)
                    return;

                AddEditStrategyBackTestingAlertDialog frm = new AddEditStrategyBackTestingAlertDialog(cur_BackTestingAlert);
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;

                Toolbar_Refresh_Click(null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Appends one row per alert from the operation. When the filter control has a StrategyId,
        /// alerts of other strategies are skipped; a null or empty filter keeps them all. It never
        /// clears the grid and relies on Toolbar_Refresh_Click having emptied it, so a second call
        /// without a clear adds every shown alert again.
        /// </summary>
        public void PopulateAlerts()
        {
            try
            {
                foreach (var alertInfo in clsStrategyBackTestingAlertsOperation.Instance.GetAllBackTestingAlerts())
                {
                    if (!string.IsNullOrEmpty(uc_BackTesting_Alerts_Center_Filter.StrategyId))
                    {
                        if (alertInfo.StrategyId != uc_BackTesting_Alerts_Center_Filter.StrategyId)
                            continue;
                    }

                    var row = Grid_BackTesting_Alerts_Center.Rows.Add();
                    // The alert ID becomes the row key, and delete, edit and the icon drawing all
                    // read it back from the row.
                    row.Key = alertInfo.ID;
                    var strategyInfo = cls_StrategyBackTesting_Operation.Instance.GetStrategy(alertInfo.StrategyId);
                    // If the strategy is unknown, the row is still added with its key but with
                    // empty title and audio cells. It therefore still shows the Delete and Edit
                    // icons.
                    if (strategyInfo != null)
                    {
                        row.Cells["StrategyTitle"].Value = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(strategyInfo.Identifier));

                        // The audio text is the translated entry at 74 plus the alert's AudioFile
                        // value, so a value of 3 reads entry 77.
                        row.Cells["AudioFile"].Value = TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.StrategyBackTesting_AlertsCenter_AudioFile, 74 + alertInfo.AudioFile);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // Placed in finally, so the buttons are re-enabled and the panel hidden even when
                // filling throws.
                HideWaitingDataImage();
            }
        }

        /// <summary>
        /// Shows the panel and then disables Add and Refresh. LockWindowUpdate's argument means
        /// "unlocked", so passing false locks.
        /// </summary>
        public void ShowWaitingDataImage()
        {
            customLoadingPanel1.ShowLoadingImage();
            LockWindowUpdate(false);
        }
        /// <summary>
        /// Reverses ShowWaitingDataImage: re-enables the buttons first, then hides the panel.
        /// </summary>
        public void HideWaitingDataImage()
        {
            LockWindowUpdate(true);
            customLoadingPanel1.HideLoadingImage();
        }

        /// <summary>
        /// Sets only the Enabled state of the Add Alert and Refresh items to unLock; the Filter
        /// item is left as it is.
        /// </summary>
        private void LockWindowUpdate(bool unLock)
        {
            try
            {
                Toolbar_AddAlert.Enabled = unLock;
                Toolbar_Refresh.Enabled = unLock;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region - Events Handling -

        #region - Form Events -

        /// <summary>
        /// Copies StrategyId into the filter control, starts the first reload, and sets the Filter
        /// button's look from that StrategyId the same way Filter_Click does. Only then does it
        /// clear PreventDoResize and size the columns to the final grid width.
        /// </summary>
        private void frm_StrategyBackTesting_AlertsCenter_Load(object sender, EventArgs e)
        {
            try
            {
                setControlsProperties();
                Toolbar_Refresh_Click(null, null);
                if (!string.IsNullOrEmpty(uc_BackTesting_Alerts_Center_Filter.StrategyId))
                {
                    Toolbar_Filter.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Selected;
                    Toolbar_Filter.TextColor = ObtaRia.Main.CurrentTheme.AutoHideToolBar_Filter_ForeColor;
                }
                else
                {
                    Toolbar_Filter.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected;
                    Toolbar_Filter.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                }
                PreventDoResize = false;
                DoResize();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Clears StrategyId, so a later opening starts unfiltered unless a caller sets it again.
        /// The filter control keeps its own copy until the next Load copies the null over it.
        /// </summary>
        private void frm_StrategyBackTesting_AlertsCenter_Close(object sender, EventArgs e)
        {
            StrategyId = null;
        }

        #endregion

        #region - Engine Events -

        /// <summary>
        /// Colors each cell by row parity from the application grid colors. Odd row indexes take
        /// the Odd_ colors and even ones the Even_ colors of an object built from the two default
        /// column colors and the default font color. Row 0 counts as even.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                int row = e.RowIndex;

                //Set Colors
                e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
                e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

                TickerChartLive_Properties.clsMarketWatchColumnColor Colors = new TickerChartLive_Properties.clsMarketWatchColumnColor(
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

                if ((row % 2) != 0)
                    e.BackColor = Colors.Odd_BackColor;
                else
                    e.BackColor = Colors.Even_BackColor;

                if ((row % 2) != 0)
                    e.ForeColor = Colors.Odd_ForeColor;
                else
                    e.ForeColor = Colors.Even_ForeColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Paints the Delete or Edit icon centered in its cell at a fixed 16 by 16; a column or row
        /// without a key gets nothing. Centering uses the image's own size, so a 30-wide, 20-high
        /// cell at (0, 0) with a 16 by 16 image draws at (7, 2). Any exception while painting is
        /// dropped without logging.
        /// </summary>
        private void IGrid1_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            try
            {
                iGCol col = Grid_BackTesting_Alerts_Center.Cols[e.ColIndex];
                if (col.Key == null || Grid_BackTesting_Alerts_Center.Rows[e.RowIndex].Key == null)
                    return;

                switch (col.Key)
                {
                    case "Delete":
                        Image imgAlertDelete = ObtaRia.Main.CurrentTheme.AlertsCenter_Small_Delete;
                        e.Graphics.DrawImage(imgAlertDelete, (int)(e.Bounds.X + (((double)e.Bounds.Width / 2) - ((double)imgAlertDelete.Width / 2))),
                            (int)(e.Bounds.Y + (((double)e.Bounds.Height / 2) - ((double)imgAlertDelete.Height / 2))), 16, 16);
                        break;

                    case "Edit":
                        Image imgAlertEdit = ObtaRia.Main.CurrentTheme.AlertsCenter_Small_Edit;
                        e.Graphics.DrawImage(imgAlertEdit, (int)(e.Bounds.X + (((double)e.Bounds.Width / 2) - ((double)imgAlertEdit.Width / 2))),
                            (int)(e.Bounds.Y + (((double)e.Bounds.Height / 2) - ((double)imgAlertEdit.Height / 2))), 16, 16);
                        break;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// A double-click anywhere on a row opens the edit flow for that row's alert; rows without
        /// a key are ignored.
        /// </summary>
        private void IGrid1_MouseDoubleClick(object sender, iGCellDoubleClickEventArgs e)
        {
            try
            {
                string rowKey = Grid_BackTesting_Alerts_Center.Rows[e.RowIndex].Key;
                if (rowKey == null)
                    return;

                EditRecord(rowKey);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// A press on a Delete or Edit cell acts at once on mouse down with any button except the
        /// right one. Right-button presses and presses on other columns do nothing.
        /// </summary>
        private void IGrid1_CellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                    return;

                switch (Grid_BackTesting_Alerts_Center.Cols[e.ColIndex].Key)
                {
                    case "Delete":
                        // Leaves any edit mode and makes the clicked row current and selected
                        // before the confirmation opens, so the row being acted on is highlighted.
                        Grid_BackTesting_Alerts_Center.PerformAction(iGActions.ExitCurrentMode);
                        Grid_BackTesting_Alerts_Center.SetCurRow(e.RowIndex);
                        Grid_BackTesting_Alerts_Center.Rows[e.RowIndex].Selected = true;
                        DeleteRecord(Grid_BackTesting_Alerts_Center.Rows[e.RowIndex].Key);
                        break;

                    case "Edit":
                        Grid_BackTesting_Alerts_Center.PerformAction(iGActions.ExitCurrentMode);
                        Grid_BackTesting_Alerts_Center.SetCurRow(e.RowIndex);
                        Grid_BackTesting_Alerts_Center.Rows[e.RowIndex].Selected = true;
                        EditRecord(Grid_BackTesting_Alerts_Center.Rows[e.RowIndex].Key);
                        break;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The scrollbar appearing or disappearing changes the usable width, so the columns are
        /// resized.
        /// </summary>
        private void CustomIGrid1_VScrollBarVisibleChanged(object sender, EventArgs e)
        {
            DoResize();
        }
        /// <summary>
        /// Any grid size change, including the one during InitDesigner before columns exist, goes
        /// to DoResize.
        /// </summary>
        private void CustomIGrid1_Resize(object sender, EventArgs e)
        {
            DoResize();
        }

        #endregion

        #endregion

        #region - Methods Callbacks -

        /// <summary>
        /// Queues the hide on the main form, then starts a reload. The reload shows the panel and
        /// disables the buttons again, and the remaining alerts come back through PopulateAlerts.
        /// </summary>
        private void OnDeleteBackTestingAlert_Success()
        {
            TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(HideWaitingDataImage));

            //Refresh Alerts
            Toolbar_Refresh_Click(null, null);
        }
        /// <summary>
        /// Runs on the main form's thread. It hides the panel, marks the dialog result Cancel and
        /// closes the dialog, which also raises the Closing handler that clears StrategyId.
        /// </summary>
        private void OnDeleteBackTestingAlert_SessionExpired()
        {
            HideWaitingDataImage();
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// Shows a general error message first. The hide is queued only after the message box call
        /// returns.
        /// </summary>
        private void OnDeleteBackTestingAlert_Failure()
        {
            //Error Message
            MessageBoxService.ShowMessageBox(
                               new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.General_Error, 0), "", TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.General_Error_Text, 1)), this, false);

            TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(HideWaitingDataImage));
        }
        /// <summary>
        /// Same message and hide as the failure case, reached when the worker thread threw instead
        /// of returning a response.
        /// </summary>
        private void OnDeleteBackTestingAlert_Exception()
        {
            MessageBoxService.ShowMessageBox(
                               new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.General_Error, 0), "", TcTextTranslation.ArabizingFormText(TcTextTranslation.TranslatableArabicFormTexts.General_Error_Text, 1)), this, false);

            TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(HideWaitingDataImage));
        }

        #endregion
    }
}
