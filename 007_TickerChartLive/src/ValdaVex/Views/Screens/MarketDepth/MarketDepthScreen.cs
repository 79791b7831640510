/*
 * Abstract dockable market-depth window that shows one company's bid and ask price levels in a
 * grid, with an optional depth-meter strip above the grid and two totals rows below it. Setting
 * CompanySymbol runs UpdateChartData, which blanks the grid, resets the shared _Data snapshot,
 * picks the level colour set and tells MarketDepthTopicService that the subscription changed. The
 * service then calls PushMarketDepthUpdates, which stores the new snapshot, hands the message to
 * the derived class to fill cells, and repaints the panels. Cell backgrounds, volume bars, the
 * depth meter and the totals panels are all painted from _Data and from the _Properties settings
 * object, which the derived class supplies. Toolbar and context-menu toggles flip a setting, log
 * the action, and either refresh the panels or rebuild the layout through PerformView.
 */
namespace TickerChartLive.Views.Screens.MarketDepth
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Common.Market;
    using Common.MarketDepth;
    using Common.ServerLogger;
    using Services.ApplicationProperties;
    using Services.Markets;
    using Services.MarketDepth;
    using Services.Screens;
    using Services.TextTranslation;
    using EvteRio.Windows.iGridLib;
    using EvteRio.Windows.iGridLib.Collections;
    using EvteRio.Windows.iGridLib.Printing;
    using TickerChartLive.Views.Controls.CompanySummary;
    using TickerChartLive.Views.Controls.ContextMenu;
    using TickerChartLive.Views.Controls.CustomGridContainer;
    using TickerChartLive.Views.Screens.TickerChartDockContent;
    using FenvoVo.AutoHideToolbar;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.AutoCompleteTextBox;
    using FenvoVo.Menu;
    using FenvoVo.Menu.ContextMenu;
    using FenvoVo.Menu.Toolbar;
    using TickerChartDocking.Docking;
    using TickerChartLive_Properties;
    using FeedClient_Properties = Common.Properties.FeedClient_Properties;

    /// <summary>
    /// Base for concrete depth screens. The derived class supplies the column layout
    /// (LoadGridView), the per-cell colour (GetCellColor), the width ratios
    /// (GetPreferredScreenWidth) and the handling of each pushed message. This class owns the
    /// controls, the painting of bars and totals, column auto-fit and the subscription lifecycle
    /// with MarketDepthTopicService.
    /// </summary>
    public abstract class MarketDepthScreen : TCDockContent, IScreen, IContextMenuInfo, IMarketDepthSubscriber
    {
        private System.ComponentModel.Container components = null;

        #region Abstract Members

        public abstract TickerChartLive_Properties.clsProperties Properties { get; set; }
        /// <summary>
        /// Raised by the grid during export; wired to the grid in InitDesigner.
        /// </summary>
        protected abstract void CustomIGrid1_ExportedCellInfoRequested(iGExportCellDataEventArgs e);
        /// <summary>
        /// Wired to the columns-summary settings click in InitDesigner; receives the row index and
        /// the column key of the clicked summary cell.
        /// </summary>
        protected abstract void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey);
        protected abstract void CustomIGrid1_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e);
        /// <summary>
        /// Returns the background for a grid cell identified by its row and column keys. It is used
        /// both for gradual cell backgrounds in CustomIGrid1_CustomDrawCellBackground and for each
        /// segment of the depth meter in FillDepthMether.
        /// </summary>
        public abstract Color GetCellColor(string rowKey, string colKey);
        /// <summary>
        /// Builds the grid columns and rows for the layout chosen by isVertical. PerformView calls
        /// it after SetControlsProperties and before UpdateChartData, so the rows exist again
        /// before the data is reloaded.
        /// </summary>
        protected abstract void LoadGridView(bool isVertical);
        /// <summary>
        /// RecalculateScreenSize calls this both for its width and, in two places, discarding the
        /// result. In those two calls only its side effects matter.
        /// </summary>
        protected abstract int GetPreferredScreenWidth();
        protected abstract void ContextMenuSymbol_CompanySummaryBar_Click(object sender, EventArgs e);
        protected abstract void ContextMenuSymbol_Properties_Click(object sender, EventArgs e);
        /// <summary>
        /// Called from PushMarketDepthUpdates only after the symbol check has passed and _Data
        /// already holds update.FullData. The three panels are refreshed after it returns.
        /// </summary>
        protected abstract void ProcessPushMarketDepthRealTime(MarketDepthMessage update);
        /// <summary>
        /// Reported to the topic service through IMarketDepthSubscriber.MarketDepthType.
        /// </summary>
        protected abstract MarketDepthType GetScreenType();

        #endregion

        #region Protected Properties

        /// <summary>
        /// Starts empty and is changed only by UpdateChartData, and only after the company lookup
        /// succeeds. ResizeGridColumns and ResizeVerticalColumns test this value against "" to
        /// choose fixed fractions instead of the width ratios.
        /// </summary>
        protected string _CompanySymbol = "";

        protected int _MaxLevelsCount = 50;

        #endregion

        #region Public Properties

        /// <summary>
        /// One-shot request flag. RecalculateScreenSize resizes the hosting window only while this
        /// is true, and then clears it.
        /// </summary>
        public bool NeedToRecaculateScreenSize { get; set; }
        /// <summary>
        /// Fractions of the grid's usable width given to the number and price columns once a symbol
        /// is loaded. The VOLUME column on each side takes whatever is left. No assignment to them
        /// appears in this class.
        /// </summary>
        protected double NumberColWidthRatio { get; set; }
        protected double VolumeColWidthRatio { get; set; }
        protected double PriceColWidthRatio { get; set; }

        /// <summary>
        /// The grid lives inside CustomGridContainerControl1, so every access to it goes through
        /// the container's MainGrid. The container must exist before any grid wiring, which is why
        /// InitDesigner creates it first.
        /// </summary>
        internal FenvoVo.CustomControls.CustomGridControl.CustomGrid CustomIGrid1
        {
            get
            {
                return this.CustomGridContainerControl1.MainGrid;
            }
        }

        /// <summary>
        /// Setting it reloads the screen for the new symbol and then syncs the search box. If the
        /// company lookup fails, _CompanySymbol keeps its old value while the search box still
        /// shows the new one.
        /// </summary>
        public string CompanySymbol
        {
            set
            {
                this.UpdateChartData(value);
                this.AutoCompleteTextBox.SetSelectedItem(value);
            }
            get
            {
                return this._CompanySymbol;
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Latest full depth snapshot. It is replaced with an empty MarketDepthInfo on every symbol
        /// change and with update.FullData on every accepted push. All totals, bars and the depth
        /// meter read its Summary.
        /// </summary>
        private MarketDepthInfo _Data;
        /// <summary>
        /// The settings object read by almost every member here. Nothing in this class assigns it.
        /// Most members dereference it without a null check, while DoResizeColumns and
        /// GetCompanyPrice test it for null first.
        /// </summary>
        protected TickerChartLive_Properties.clsMarketDepthProperties _Properties;

        /// <summary>
        /// Bar fill colours, read once from the theme when the instance is created: the first for
        /// the bid side and the second for the ask side.
        /// </summary>
        private Color background1Color = ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Bar_BackColor;
        private Color background2Color = ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Bar_BackColor;

        /// <summary>
        /// Static arrays, shared by every instance. The first constructor run fills them through
        /// the ?? operator, so later instances reuse the colours of the theme that was active at
        /// that time.
        /// </summary>
        private static Color[] _BaseColorsBid;
        private static Color[] _BaseColorsAsk;
        private static Color[] _DefaultColorsBid;
        private static Color[] _DefaultColorsAsk;

        /// <summary>
        /// The colour set in use by this instance. UpdateChartData points these at either the
        /// gradient or the default arrays, depending on the symbol's subscription.
        /// </summary>
        protected Color[] _ColorsBid;
        protected Color[] _ColorsAsk;

        #endregion

        #region Controls

        internal CustomGridContainerControl CustomGridContainerControl1;
        internal CustomAutoHideToolbar CustomAutoHideToolbar2;
        internal CompanySummaryBarControl CompanySummaryBar1;
        internal DoubleBufferPanel PanelTotalsText;
        internal DoubleBufferPanel PanelTotalsValue;
        internal DoubleBufferPanel PanelDepthMeter;
        private WarningMessageControl warningMessageControl;

        #endregion

        #region Resources

        /// <summary>
        /// Translated "Bid" and "Ask" labels, drawn in the totals-text panel.
        /// </summary>
        private string ResBid = TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_Bid, 5);
        private string ResAsk = TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_Ask, 6);
        private Font tFont = ObtaRia.Main.CurrentTheme.NormalFont.Font;
        private Font tNumberFont = ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont;
        /// <summary>
        /// Text colour for the totals numbers, read once at construction.
        /// </summary>
        private Color tForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

        #endregion

        #region Toolbar Controls

        private FlatAutoHideToolbarItem TBI_Settings;
        private FlatToolbarSubItem TBI_Settings_VolumeBars;
        private FlatToolbarSubItem TBI_Settings_DepthMeter;
        private FlatToolbarSubItem TBI_Settings_VerticalView;
        private FlatToolbarSubItem TBI_Settings_Totals;
        private FlatToolbarSubItem TBI_Settings_GradualBackgroundColors;
        public FlatAutoHideToolbarSeprator SepratorAutoComplete = new FlatAutoHideToolbarSeprator();
        public CustomAutoCompleteTextBoxControl AutoCompleteTextBox;

        #endregion

        /// <summary>
        /// Backing field for the lazily created GridID.
        /// </summary>
        private string _GridID;

        private Common.AsyncWorker.clsRequestInfo _RequestInfo;
        /// <summary>
        /// Used by both the print and the print-preview paths, each of which sets the Excel
        /// printing style first.
        /// </summary>
        private iGPrintManager iGPrintManager1 = new iGPrintManager();

        /// <summary>
        /// Disposes the designer container when present, then lets the base class dispose its
        /// controls. Unregistering from the topic service happens in the Disposed handler, not
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the initial client size and font. Text reads CompanySymbol, which is still "" at
        /// this point because the field initializer has already run.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // MarketDepth
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 359);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Name = "MarketDepth";
            this.Text = CompanySymbol;
            this.ResumeLayout(false);
        }
        
        #region Screen mode

        /// <summary>
        /// The context menu attached to the grid. The toggle items are kept in fields so that the
        /// Opening handler can update their check images each time the menu opens.
        /// </summary>
        private ContextMenuSymbolControl _ContextMenuSymbolControl;
        private FlatContextMenuSubItem _CtxMenuShowVolumeBars;
        private FlatContextMenuSubItem _CtxMenuShowDepthMeter;
        private FlatContextMenuSubItem _CtxMenuVerticalView;
        private FlatContextMenuSubItem _CtxMenuCompanySummaryBar;
        private FlatContextMenuSubItem CtxMenuColumnsAutoFill;
        internal FlatContextMenuSubItem CtxMenuColumnsSummary;
        private FlatContextMenuSubItem CtxMenuColumnsProperties;

        #endregion

        /// <summary>
        /// The order of these steps matters. The colours come first, then InitializeComponent and
        /// InitDesigner create the controls. InitFlatToolbar and BuildContextMenuSymbol rely on
        /// those controls, and the event hooks come last.
        /// </summary>
        protected MarketDepthScreen()
        {
            #region Initializations

            // Twenty-step gradients from the level-11 colour to the level-1 colour.
            // UpdateChartData uses them for premium subscriptions.
            _BaseColorsBid = _BaseColorsBid ?? Common.DrawingUtils.GetGradiantsColors(ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_11_BackColor, ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_1_BackColor, 20);
            _BaseColorsAsk = _BaseColorsAsk ?? Common.DrawingUtils.GetGradiantsColors(ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_11_BackColor, ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_1_BackColor, 20);

            // Eleven fixed theme colours for levels 1 to 11, used for symbols without a premium
            // subscription.
            _DefaultColorsBid = _DefaultColorsBid ?? new Color[]
        {
            ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_1_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_2_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_3_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_4_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_5_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_6_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_7_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_8_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_9_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_10_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Bid_Level_11_BackColor
        };

            _DefaultColorsAsk = _DefaultColorsAsk ?? new Color[]
        {
            ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_1_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_2_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_3_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_4_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_5_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_6_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_7_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_8_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_9_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_10_BackColor,
            ObtaRia.Main.CurrentTheme.MarketDepth_Ask_Level_11_BackColor
        };
            // The defaults apply until UpdateChartData checks the symbol's subscription.
            _ColorsBid = _DefaultColorsBid;
            _ColorsAsk = _DefaultColorsAsk;
            NeedToRecaculateScreenSize = false;
            #endregion

            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            //
            // this Screens Designer code
            //
            this.InitDesigner();

            #region Register with MarketDepthTopicService
            // From here on, the topic service may query this screen's symbol and type.
            // MarketDepthScreen_Disposed removes the registration.
            MarketDepthTopicService.Instance.RegisterSubscriber(this);
            #endregion

            this.SetControlsDirection();
            // Must run after InitDesigner, because it adds items to CustomAutoHideToolbar2, which
            // InitDesigner creates.
            this.InitFlatToolbar();

            // CustomAutoHideToolbar2 is assigned to the base Toolbar property, which holds a
            // Panel.
            this.Toolbar = this.CustomAutoHideToolbar2;

            // Needs CustomIGrid1, which exists once the container has been created in
            // InitDesigner.
            this.BuildContextMenuSymbol();

            // Gives the paint handlers an empty snapshot to read before the first push arrives.
            _Data = new MarketDepthInfo();
            #region Register for events
            // Showing or hiding the toolbar moves the warning overlay, so it reuses the size
            // handler.
            ToolBarVisbilityChanged += this.MarketDepthScreen_ToolBarVisbilityChanged;
            SizeChanged += this.MarketDepthScreen_SizeChanged;
            Disposed += this.MarketDepthScreen_Disposed;
            #endregion
        }

        /// <summary>
        /// Creates every child control, wires the grid and panel events, and adds the controls to
        /// the form inside a suspended layout.
        /// </summary>
        private void InitDesigner()
        {
            #region Init controls

            this.warningMessageControl = new WarningMessageControl(WarningMessageType.Information);
            this.CustomGridContainerControl1 = new CustomGridContainerControl();
            // The summary bar is given the form's current width.
            CompanySummaryBar1 = new CompanySummaryBarControl(this.Width);
            PanelTotalsText = new DoubleBufferPanel();
            // Each bottom or top panel is painted entirely by this class through its Paint
            // handler.
            PanelTotalsText.Paint += this.PnlTotalsText_Paint;
            PanelTotalsValue = new DoubleBufferPanel();
            PanelTotalsValue.Paint += this.PnlTotalsValue_Paint;
            PanelDepthMeter = new DoubleBufferPanel();
            PanelDepthMeter.Paint += this.PnlDepthMeter_Paint;
            this.CustomAutoHideToolbar2 = new CustomAutoHideToolbar();
            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).BeginInit();
            this.SuspendLayout();
            //
            // CustomGridContainerControl1
            //
            this.CustomGridContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // Clicks on summary-cell settings are passed to the derived class's
            // ColumnsSummaryCellSettings_Click.
            this.CustomGridContainerControl1.ColumnsSummary.SummaryCellSettingsOnClick += this.ColumnsSummaryCellSettings_Click;
            this.CustomGridContainerControl1.ColumnsSummaryVisibilityChanged += this.CustomGridContainerColumnsSummaryVisibilityChanged; ;
            //
            // CustomIGrid1
            //
            this.CustomIGrid1.Resize += this.CustomIGrid1_Resize;
            // Cell backgrounds are drawn by this class so that volume bars and level colours can
            // be painted behind the text.
            this.CustomIGrid1.CustomDrawCellBackground += this.CustomIGrid1_CustomDrawCellBackground;
            this.CustomIGrid1.ExportedCellInfoRequested += this.CustomIGrid1_ExportedCellInfoRequested;
            this.CustomIGrid1.CellDoubleClick += this.CustomIGrid1_CellDoubleClick;
            this.CustomIGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomIGrid1.Location = new System.Drawing.Point(0, 55);
            this.CustomIGrid1.Name = "CustomIGrid1";
            this.CustomIGrid1.PageCapacity = 300;
            this.CustomIGrid1.Size = new System.Drawing.Size(546, 262);
            //
            // PanelTotalsText
            //
            this.PanelTotalsText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelTotalsText.Location = new System.Drawing.Point(0, 317);
            this.PanelTotalsText.Name = "PanelTotalsText";
            this.PanelTotalsText.Size = new System.Drawing.Size(546, 21);
            //
            // PanelTotalsValue
            //
            this.PanelTotalsValue.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelTotalsValue.Location = new System.Drawing.Point(0, 338);
            this.PanelTotalsValue.Name = "PanelTotalsValue";
            this.PanelTotalsValue.Size = new System.Drawing.Size(546, 21);
            //
            // CustomAutoHideToolbar2
            //
            this.CustomAutoHideToolbar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.CustomAutoHideToolbar2.Location = new System.Drawing.Point(0, 0);
            this.CustomAutoHideToolbar2.Name = "CustomAutoHideToolbar2";
            this.CustomAutoHideToolbar2.Padding = new System.Windows.Forms.Padding(5);
            this.CustomAutoHideToolbar2.Size = new System.Drawing.Size(546, 30);
            //
            // warningMessage
            // 
            this.warningMessageControl.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            // Initial placement only. MarketDepthScreen_SizeChanged sets the real location and
            // size whenever the form resizes or the toolbar toggles.
            this.warningMessageControl.Location = new System.Drawing.Point(0, CustomAutoHideToolbar2.Bottom);
            this.warningMessageControl.Size = new System.Drawing.Size(this.Width, CustomAutoHideToolbar2.Bottom);

            //
            // CompanySummaryBar1
            //
            this.CompanySummaryBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.CompanySummaryBar1.Location = new System.Drawing.Point(0, 0);
            this.CompanySummaryBar1.Name = "CompanySummaryBar1";
            this.CompanySummaryBar1.Size = new System.Drawing.Size(this.CustomIGrid1.Width, 30);
            this.CompanySummaryBar1.TabIndex = 20;
            this.CompanySummaryBar1.TabStop = true;
            //
            // PanelDepthMeter
            //
            this.PanelDepthMeter.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelDepthMeter.Location = new System.Drawing.Point(0, 30);
            this.PanelDepthMeter.Name = "PanelDepthMeter";
            this.PanelDepthMeter.Size = new System.Drawing.Size(546, 25);
            //
            // MarketDepth
            //
            this.Controls.Add(this.warningMessageControl);
            this.Controls.Add(this.CustomGridContainerControl1);
            this.Controls.Add(this.PanelTotalsText);
            this.Controls.Add(this.PanelTotalsValue);
            this.Controls.Add(this.PanelDepthMeter);
            this.Controls.Add(this.CompanySummaryBar1);
            this.Controls.Add(this.CustomAutoHideToolbar2);
            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).EndInit();
            this.ResumeLayout(false);
            #endregion
        }

        /// <summary>
        /// For Arabic the whole form is laid out right to left. Otherwise the default direction is
        /// left as it is.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }
            this.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        ///     Sets the Control Properties
        /// </summary>
        protected void SetControlsProperties()
        {
            // Applies _Properties to the panels and to the toolbar ticks. It needs _Properties to
            // be set and the toolbar items to have been created by InitFlatToolbar. The header
            // colours of the totals panels come from the properties in the side-by-side layout and
            // from the theme in the vertical layout.
            this.PanelDepthMeter.BackColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
            if (!this._Properties.ShowInVerticalView)
            {
                #region Change UI according to properties
                this.PanelTotalsText.BackColor = this._Properties.Header_BackColor;
                this.PanelTotalsValue.ForeColor = this._Properties.Header_ForeColor;

                this.PanelTotalsValue.BackColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
                this.PanelTotalsValue.ForeColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnFontColor;
                #endregion
            }
            else
            {
                #region Change UI according to properties
                this.PanelTotalsText.BackColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
                this.PanelTotalsValue.ForeColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnFontColor;

                this.PanelTotalsValue.BackColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2;
                this.PanelTotalsValue.ForeColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnFontColor;
                #endregion
            }
            // Panel visibility also feeds GetPrefferedScreenHeight, which counts only visible
            // panels.
            this.PanelDepthMeter.Visible = this._Properties.ShowDepthMeter;
            this.PanelTotalsText.Visible = this._Properties.ShowTotalsRows;
            this.PanelTotalsValue.Visible = this._Properties.ShowTotalsRows;

            #region Toolbar settings
            this.TBI_Settings_VolumeBars.Ticked = this._Properties.ShowVolumeBars;
            this.TBI_Settings_DepthMeter.Ticked = this._Properties.ShowDepthMeter;
            this.TBI_Settings_VerticalView.Ticked = this._Properties.ShowInVerticalView;
            this.TBI_Settings_GradualBackgroundColors.Ticked = this._Properties.ShowGradualBackgroundColors;
            #endregion
            // PerformView also sets this visibility after the grid has been reloaded.
            this.CompanySummaryBar1.Visible = this._Properties.ShowCompanySummaryBar;
        }

        /// <summary>
        /// Flips the menu check instead of reading the container's state, so it stays in step only
        /// as long as the event fires once per real change.
        /// </summary>
        private void CustomGridContainerColumnsSummaryVisibilityChanged()
        {
            this.CtxMenuColumnsSummary.Checked = !this.CtxMenuColumnsSummary.Checked;
        }

        /// <summary>
        /// Passes nulls, which the size handler does not read.
        /// </summary>
        private void MarketDepthScreen_ToolBarVisbilityChanged()
        {
            this.MarketDepthScreen_SizeChanged(null, null);
        }

        private void MarketDepthScreen_SizeChanged(object sender, EventArgs e)
        {
            // When the toolbar is expanded, the overlay starts at y = 30, the toolbar height set
            // in InitDesigner, and covers the rest of the form. When the toolbar is collapsed, it
            // covers the whole form.
            this.warningMessageControl.Location = new System.Drawing.Point(0, this.IsToolbarExpanded ? 30 : 0);
            this.warningMessageControl.Size = new System.Drawing.Size(this.Width, this.Height - (this.IsToolbarExpanded ? this.CustomAutoHideToolbar2.Height : 0));
        }

        /// <summary>
        /// Removes this screen from the topic service so that it receives no pushes after disposal.
        /// </summary>
        private void MarketDepthScreen_Disposed(object sender, EventArgs eventArgs)
        {
            #region Cleanup
            MarketDepthTopicService.Instance.UnRegisterSubscriber(this);
            #endregion
        }

        #region Bottom Panels Drawing

        #region Totals

        /// <summary>
        /// Chooses the painter by layout: the side-by-side grid shows both "Bid" and "Ask" labels
        /// in one row, while the vertical layout shows bid totals in this panel and ask totals in
        /// the value panel.
        /// </summary>
        private void PnlTotalsText_Paint(object sender, PaintEventArgs e)
        {
            if (!this._Properties.ShowInVerticalView)
            {
                this.PnlTotalsText_Grid_Paint(e.Graphics);
                return;
            }

            this.PnlTotalsText_Vertical_Paint(e.Graphics);
        }

        private void PnlTotalsValue_Paint(object sender, PaintEventArgs e)
        {
            if (!this._Properties.ShowInVerticalView)
            {
                this.PnlTotalsValue_Grid_Paint(e.Graphics);
                return;
            }

            this.PnlTotalsValue_Vertical_Paint(e.Graphics);
        }

        /// <summary>
        /// Draws the "Bid" and "Ask" labels over the two column groups and a separator between
        /// them. Any exception is logged and swallowed, so a paint failure never propagates out of
        /// the Paint event.
        /// </summary>
        private void PnlTotalsText_Grid_Paint(Graphics g)
        {
            try
            {
                // Treats the columns as three equal groups. For example, 6 columns give div_3 = 2,
                // and a count of 7 truncates to 2 as well.
                int div_3 = (int)((double)this.CustomIGrid1.Cols.Count / 3);
                int paintX = 0;
                Rectangle ResBidBounds = new Rectangle(),
                          ResAskBounds = new Rectangle();
                // By C# precedence, % binds tighter than -, so this is Cols[2].Order minus
                // (Cols[0].Order mod div_3). The same holds on the next line for columns 5 and 3.
                int BidColumnOrder = this.CustomIGrid1.Cols[2].Order - this.CustomIGrid1.Cols[0].Order % div_3;
                int AskColumnOrder = this.CustomIGrid1.Cols[5].Order - this.CustomIGrid1.Cols[3].Order % div_3;
                int BidColumnsWidth = 0,
                    AskColumnsWidth = 0;

                // Adds up the widths of div_3 consecutive display positions starting at each
                // computed order, giving the width of each label area.
                for (int i = 0; i < div_3; i++)
                {
                    BidColumnsWidth += this.CustomIGrid1.Cols.FromOrder(BidColumnOrder + i).Width;
                    AskColumnsWidth += this.CustomIGrid1.Cols.FromOrder(AskColumnOrder + i).Width;
                }

                // In right-to-left mode, the label starts at the X of the last column in its
                // group, shifted by the difference between the panel width and the grid width.
                // Each label is 10 px narrower than its group.
                if (Common.GlobalFlags.IsArabic)
                {
                    paintX = this.CustomIGrid1.Header.Cells[1, 0].Col.X;
                    ResBidBounds = new Rectangle(this.PanelTotalsText.Width - this.CustomIGrid1.Width + this.CustomIGrid1.Cols.FromOrder(BidColumnOrder + (div_3 - 1)).X, 0, BidColumnsWidth - 10, this.PanelTotalsText.Height);
                    ResAskBounds = new Rectangle(this.PanelTotalsText.Width - this.CustomIGrid1.Width + this.CustomIGrid1.Cols.FromOrder(AskColumnOrder + (div_3 - 1)).X, 0, AskColumnsWidth - 10, this.PanelTotalsText.Height);
                }
                else
                {
                    // Left to right, the separator goes at the X of the column under header cell
                    // (1, div_3), and each label starts at its group's first column.
                    paintX = this.CustomIGrid1.Header.Cells[1, div_3].Col.X;
                    ResBidBounds = new Rectangle(this.CustomIGrid1.Cols.FromOrder(BidColumnOrder).X, 0, BidColumnsWidth - 10, this.PanelTotalsText.Height);
                    ResAskBounds = new Rectangle(this.CustomIGrid1.Cols.FromOrder(AskColumnOrder).X, 0, AskColumnsWidth - 10, this.PanelTotalsText.Height);
                }

                // A vertical line in the grid's gridline colour divides the two label areas.
                using (Pen separatorPen = new Pen(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor))
                {
                    g.DrawLine(separatorPen, new PointF(paintX, 0), new PointF(paintX, this.PanelTotalsText.Height));
                }
                
                StringFormat format = null;
                if (Common.GlobalFlags.IsArabic)
                {
                    format = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Generic, StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                }
                else
                {
                    format = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Generic, StringAlignment.Near, StringAlignment.Center);
                }

                // Both labels use the header fore colour from _Properties and the normal theme
                // font.
                using (SolidBrush br = new SolidBrush(this._Properties.Header_ForeColor))
                {
                    g.DrawString(ResBid, this.tFont, br, ResBidBounds, format);
                    g.DrawString(ResAsk, this.tFont, br, ResAskBounds, format);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged through ServerLogger, and the panel is left partly drawn.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Vertical-layout bid totals: first finds the bounds of the PRICE, BIDNUMBER and VOLUME
        /// columns among the visible columns, then draws the label in the price cell and the totals
        /// in the others. A column that is absent or hidden leaves its bounds as an empty
        /// Rectangle.
        /// </summary>
        private void PnlTotalsText_Vertical_Paint(Graphics g)
        {
            try
            {
                Rectangle priceBounds = new Rectangle(),
                          bidNumberBounds = new Rectangle(),
                          volumeBounds = new Rectangle();
               // The Arabic and left-to-right loops differ only in where the separator goes: one
               // pixel right of each column's X in Arabic and one pixel left otherwise.
               if (Common.GlobalFlags.IsArabic)
                {
                    foreach (iGCol col in this.CustomIGrid1.Cols)
                    {
                        if (!col.Visible)
                        {
                            continue;
                        }

                        using (Pen colSeparator = new Pen(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor))
                        {
                            g.DrawLine(colSeparator, new Point(col.X + 1, 0),
                                                     new Point(col.X + 1, this.PanelTotalsText.Height));
                        }

                        Rectangle cell = new Rectangle(col.X,
                                                   0,
                                                   col.Width,
                                                   this.PanelTotalsText.Height);
                        switch (col.Key)
                        {
                            case "PRICE":
                                priceBounds = cell;
                                break;
                            case "BIDNUMBER":
                                bidNumberBounds = cell;
                                break;
                            case "VOLUME":
                                volumeBounds = cell;
                                break;
                        }
                    }
                }
                else
                {

                    foreach (iGCol col in this.CustomIGrid1.Cols)
                    {
                        if (!col.Visible)
                        {
                            continue;
                        }

                        using (Pen colSeparator = new Pen(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor))
                        {
                            g.DrawLine(colSeparator, new Point(col.X - 1, 0),
                                                     new Point(col.X - 1, this.PanelTotalsText.Height));
                        }

                        Rectangle cell = new Rectangle(col.X,
                                                   0,
                                                   col.Width,
                                                   this.PanelTotalsText.Height);
                        switch (col.Key)
                        {
                            case "PRICE":
                                priceBounds = cell;
                                break;
                            case "BIDNUMBER":
                                bidNumberBounds = cell;
                                break;
                            case "VOLUME":
                                volumeBounds = cell;
                                break;
                        }
                    }
                }

                // Draws the bid-volume bar behind the number. Its width is total bid volume
                // divided by total volume, taken from the VOLUME cell's width.
                this.FillVolumeBar(g, this._Data.Summary.TotalBidVolume.FormattedValue(), this._Data.Summary.TotalVolume.Value, volumeBounds, this.background1Color);

                // Draw Resources
                StringFormat format = null;
                // Right-to-left text direction is added only for Arabic, and the same rule applies
                // in every painter below.
                if (Common.GlobalFlags.IsArabic)
                {
                    format = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Generic, StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                }
                else
                {
                    format = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Generic, StringAlignment.Near, StringAlignment.Center);
                }
                using (SolidBrush brush = new SolidBrush(this._Properties.Header_ForeColor))
                {
                    g.DrawString(this.ResBid, this.tFont, brush, priceBounds, format);
                }

                // Each total is drawn only when its column key exists, so a layout without the
                // column shows just the label.
                if (this.CustomIGrid1.Cols.KeyExists("VOLUME"))
                {
                    using (SolidBrush brush = new SolidBrush(this.tForeColor))
                    {
                        g.DrawString(this._Data.Summary.TotalBidVolume.FormattedValue(), this.tNumberFont, brush, volumeBounds, format);
                    }
                }

                if (this.CustomIGrid1.Cols.KeyExists("BIDNUMBER"))
                {
                    using (SolidBrush brush = new SolidBrush(this.tForeColor))
                    {
                        g.DrawString(this._Data.Summary.TotalBidNumber.FormattedValue(), this.tNumberFont, brush,
                                 bidNumberBounds, format);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Side-by-side totals row: for every visible column, draws a separator and, for number and
        /// volume columns, the matching bid or ask total. The volume columns get a bar first, so
        /// the text sits on top of it.
        /// </summary>
        private void PnlTotalsValue_Grid_Paint(Graphics g)
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    foreach (iGCol col in this.CustomIGrid1.Cols)
                    {
                        if (!col.Visible)
                        {
                            continue;
                        }

                        // Separators sit at X + 1 in right-to-left mode and at X − 1 otherwise.
                        // The order of the case labels below differs between the branches but has
                        // no effect on the result.
                        using (Pen colSeparator = new Pen(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor))
                        {
                            g.DrawLine(colSeparator, new Point(col.X + 1, 0),
                                                     new Point(col.X + 1, this.PanelTotalsValue.Height));
                        }

                        Rectangle cell = new Rectangle(col.X,
                                                       0,
                                                       col.Width,
                                                       this.PanelTotalsValue.Height);
                        switch (col.Key)
                        {
                            case "BIDNUMBER":
                                this.DrawTotalValue(g, this._Data.Summary.TotalBidNumber.FormattedValue(), cell);
                                break;
                            case "VOLUME":
                                // The bid-volume bar is scaled against the total volume of both
                                // sides and uses the bid bar colour.
                                this.FillVolumeBar(g, this._Data.Summary.TotalBidVolume.FormattedValue(), this._Data.Summary.TotalVolume.Value, cell, this.background1Color);
                                this.DrawTotalValue(g, this._Data.Summary.TotalBidVolume.FormattedValue(), cell);
                                break;
                            case "ASKNUMBER":
                                this.DrawTotalValue(g, this._Data.Summary.TotalAskNumber.FormattedValue(), cell);
                                break;
                            case "ASKVOLUME":
                                // The ask volume uses the ask bar colour and the same total
                                // volume, so the two bars together show the split between the
                                // sides.
                                this.FillVolumeBar(g, this._Data.Summary.TotalAskVolume.FormattedValue(), this._Data.Summary.TotalVolume.Value, cell, this.background2Color);
                                this.DrawTotalValue(g, this._Data.Summary.TotalAskVolume.FormattedValue(), cell);
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    foreach (iGCol col in this.CustomIGrid1.Cols)
                    {
                        if (!col.Visible)
                        {
                            continue;
                        }

                        using (Pen colSeparator = new Pen(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor))
                        {
                            g.DrawLine(colSeparator, new Point(col.X - 1, 0),
                                                     new Point(col.X - 1, this.PanelTotalsValue.Height));
                        }

                        Rectangle cell = new Rectangle(col.X,
                                                       0,
                                                       col.Width,
                                                       this.PanelTotalsValue.Height);
                        switch (col.Key)
                        {
                            case "BIDNUMBER":
                                this.DrawTotalValue(g, this._Data.Summary.TotalBidNumber.FormattedValue(), cell);
                                break;
                            case "VOLUME":
                                this.FillVolumeBar(g, this._Data.Summary.TotalBidVolume.FormattedValue(), this._Data.Summary.TotalVolume.Value, cell, this.background1Color);
                                this.DrawTotalValue(g, this._Data.Summary.TotalBidVolume.FormattedValue(), cell);
                                break;
                            case "ASKVOLUME":
                                this.FillVolumeBar(g, this._Data.Summary.TotalAskVolume.FormattedValue(), this._Data.Summary.TotalVolume.Value, cell, this.background2Color);
                                this.DrawTotalValue(g, this._Data.Summary.TotalAskVolume.FormattedValue(), cell);
                                break;
                            case "ASKNUMBER":
                                this.DrawTotalValue(g, this._Data.Summary.TotalAskNumber.FormattedValue(), cell);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Draws one total in the non-resizable number font and the totals text colour, vertically
        /// centred and aligned to the near edge.
        /// </summary>
        private void DrawTotalValue(Graphics g, string value, Rectangle bounds)
        {
            StringFormat format = null;
            if (Common.GlobalFlags.IsArabic)
            {
                format = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Generic, StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
            }
            else
            {
                format = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Generic, StringAlignment.Near, StringAlignment.Center);
            }
            using (SolidBrush br = new SolidBrush(this.tForeColor))
            {
                g.DrawString(value, this.tNumberFont, br, bounds, format);
            }
        }

        /// <summary>
        /// Ask-side counterpart of PnlTotalsText_Vertical_Paint. It collects the PRICE, ASKNUMBER
        /// and ASKVOLUME bounds, draws the ask bar, then writes the "Ask" label and the ask totals.
        /// </summary>
        private void PnlTotalsValue_Vertical_Paint(Graphics g)
        {
            try
            {
                Rectangle priceBounds = new Rectangle(),
                          askNumberBounds = new Rectangle(),
                          askVolumeBounds = new Rectangle();
                if (Common.GlobalFlags.IsArabic)
                {
                    foreach (iGCol col in this.CustomIGrid1.Cols)
                    {
                        if (!col.Visible)
                        {
                            continue;
                        }

                        using (Pen colSeparator = new Pen(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor))
                        {
                            g.DrawLine(colSeparator, new Point(col.X + 1, 0),
                                                     new Point(col.X + 1, this.PanelTotalsValue.Height));
                        }

                        // Cell height is taken from PanelTotalsText, and both totals panels are
                        // created 21 px tall in InitDesigner.
                        Rectangle cell = new Rectangle(col.X,
                                                       0,
                                                       col.Width,
                                                       this.PanelTotalsText.Height);
                        switch (col.Key)
                        {
                            case "PRICE":
                                priceBounds = cell;
                                break;
                            case "ASKNUMBER":
                                askNumberBounds = cell;
                                break;
                            case "ASKVOLUME":
                                askVolumeBounds = cell;
                                break;
                        }
                    }
                }
                else
                {

                    foreach (iGCol col in this.CustomIGrid1.Cols)
                    {
                        if (!col.Visible)
                        {
                            continue;
                        }

                        using (Pen colSeparator = new Pen(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor))
                        {
                            g.DrawLine(colSeparator, new Point(col.X - 1, 0),
                                                     new Point(col.X - 1, this.PanelTotalsValue.Height));
                        }

                        using (Pen colSeparator = new Pen(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor))
                        {
                            g.DrawLine(colSeparator, new Point(col.X - 1, 0),
                                                     new Point(col.X - 1, this.PanelTotalsValue.Height));
                        }
                        Rectangle cell = new Rectangle(col.X,
                                                       0,
                                                       col.Width,
                                                       this.PanelTotalsText.Height);
                        switch (col.Key)
                        {
                            case "PRICE":
                                priceBounds = cell;
                                break;
                            case "ASKNUMBER":
                                askNumberBounds = cell;
                                break;
                            case "ASKVOLUME":
                                askVolumeBounds = cell;
                                break;
                        }
                    }
                }

                // The bar value is the raw ask volume converted to a string, and it is scaled
                // against the total volume.
                this.FillVolumeBar(g, Common.ConversionUtils.ToString(this._Data.Summary.TotalAskVolume.Value), this._Data.Summary.TotalVolume.Value, askVolumeBounds, this.background2Color);

                // Draw Resources
                StringFormat format = null;
                if (Common.GlobalFlags.IsArabic)
                {
                    format = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Generic, StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                }
                else
                {
                    format = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Generic, StringAlignment.Near, StringAlignment.Center);
                }
                using (SolidBrush brush = new SolidBrush(this._Properties.Header_ForeColor))
                {
                    g.DrawString(this.ResAsk, this.tFont, brush, priceBounds, format);
                }

                // As on the bid side, each total is drawn only when its column key exists.
                if (this.CustomIGrid1.Cols.KeyExists("ASKVOLUME"))
                {
                    using (SolidBrush brush = new SolidBrush(this.tForeColor))
                    {
                        g.DrawString(this._Data.Summary.TotalAskVolume.FormattedValue(), this.tNumberFont, brush, askVolumeBounds, format);
                    }
                }

                if (this.CustomIGrid1.Cols.KeyExists("ASKNUMBER"))
                {
                    using (SolidBrush brush = new SolidBrush(this.tForeColor))
                    {
                        g.DrawString(this._Data.Summary.TotalAskNumber.FormattedValue(), this.tNumberFont, brush, askNumberBounds, format);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Main Grid Events

        /// <summary>
        /// Keeps the auto-filled column widths and the three panels in step with the grid's new
        /// size, since the panels align their drawing to the grid columns.
        /// </summary>
        private void CustomIGrid1_Resize(object sender, System.EventArgs e)
        {
            this.DoResizeColumns();
            this.PanelDepthMeter.Refresh();
            this.PanelTotalsText.Refresh();
            this.PanelTotalsValue.Refresh();
        }

        /// <summary>
        /// Any manual width action turns auto-fill off, so DoResizeColumns stops overriding the
        /// user. The Auto Fill context-menu item turns it back on.
        /// </summary>
        private void CustomIGrid1_ColDividerDoubleClick(object sender, iGColDividerDoubleClickEventArgs e)
        {
            this._Properties.ColumnsAutoFill = false;
        }

        /// <summary>
        /// Also repaints both totals panels while the width changes, because their separators and
        /// values follow the column positions.
        /// </summary>
        private void CustomIGrid1_ColWidthChanging(object sender, iGColWidthEventArgs e)
        {
            this._Properties.ColumnsAutoFill = false;
            this.PanelTotalsText.Refresh();
            this.PanelTotalsValue.Refresh();
        }

        /// <summary>
        /// Totals panels locate their cells by column position, so a reorder needs a repaint.
        /// </summary>
        private void CustomIGrid1_ColOrderChanged(object sender, iGColOrderChangedEventArgs e)
        {
            this.PanelTotalsText.Refresh();
            this.PanelTotalsValue.Refresh();
        }

        /// <summary>
        /// Paints the background of every grid cell, then a volume bar where the column holds
        /// volumes. Text is drawn by the grid afterwards.
        /// </summary>
        private void CustomIGrid1_CustomDrawCellBackground(object sender, iGCustomDrawCellEventArgs e)
        {
            // Scales the largest level volume so that it fills 80% of a cell. For example,
            // MaxVolume 800 gives 800 × 100 / 80 = 1000, so an 800 cell is 80% wide and a 400 cell
            // is 40% wide. The arithmetic is integer.
            int maxCellValue = this._Data.Summary.MaxVolume.Value * 100 / 80;

            iGCell cell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            // Cells without a row or column key are left to the grid's default drawing.
            if (cell.ColKey == null || cell.RowKey == null)
            {
                return;
            }
            // Recalculate Cell BackColor
            if (cell.AuxValue != null && cell.AuxValue is string && Common.ConversionUtils.ToString(cell.AuxValue) == "HALT")
            {
                // A cell marked "HALT" in AuxValue keeps its own BackColor and gets no volume bar.
                using (SolidBrush br = new SolidBrush(cell.BackColor))
                {
                    e.Graphics.FillRectangle(br, e.Bounds);
                }
                return;
            }

            Color cell_BackColor = System.Drawing.Color.Empty;
            // With gradual colours on, the colour comes from the derived GetCellColor. Otherwise
            // rows alternate between the two default grid colours by even or odd row index.
            if (this._Properties.ShowGradualBackgroundColors)
            {
                cell_BackColor = this.GetCellColor(cell.RowKey, cell.ColKey);
            }
            else
            {
                if (e.RowIndex % 2 == 0)
                {
                    cell_BackColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
                }
                else
                {
                    cell_BackColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2;
                }
            }

            // Draw New BackColor
            using (SolidBrush br = new SolidBrush(cell_BackColor))
            {
                e.Graphics.FillRectangle(br, e.Bounds);
            }

            // Fill Volume Bar
            switch (cell.ColKey)
            {
                // Bid volumes use the bid bar colour and ask volumes use the ask bar colour. Both
                // are scaled against maxCellValue.
                case "VOLUME":
                    this.FillVolumeBar(e.Graphics, Common.ConversionUtils.ToString(cell.Value), maxCellValue, e.Bounds, this.background1Color);
                    break;
                case "ASKVOLUME":
                    this.FillVolumeBar(e.Graphics, Common.ConversionUtils.ToString(cell.Value), maxCellValue, e.Bounds, this.background2Color);
                    break;

                case "BIDVALUE":
                    // The first character of the row key chooses the side. Vertical-layout row
                    // keys carry a "B" or "A" prefix (see GetCell). Any other prefix keeps the bid
                    // colour.
                    string volType = cell.RowKey.Substring(0, 1);
                    Color progBarColor = background1Color;
                    switch (volType)
                    {
                        case "B":
                            progBarColor = background1Color;
                            break;

                        case "A":
                            progBarColor = background2Color;
                            break;
                    }
                    this.FillVolumeBar(e.Graphics, Common.ConversionUtils.ToString(cell.Value), maxCellValue, e.Bounds, progBarColor);
                    break;
            }
        }
        #endregion

        #region Depth Meter

        /// <summary>
        /// Paints the depth meter as consecutive coloured segments, one for each numeric level,
        /// each as wide as that level's share of total volume.
        /// </summary>
        private void PnlDepthMeter_Paint(object sender, PaintEventArgs e)
        {
            // With no volume there is nothing to draw, and this guard also keeps FillDepthMether
            // from dividing by zero.
            if (this._Data.Summary.TotalVolume.Value == 0)
            {
                return;
            }

            // Segments start at the panel's X. Ask values are drawn first, then the BID column,
            // then BIDVALUE, each only if its column exists. Each call's return value is added to
            // prevValue.
            int prevValue = this.PanelDepthMeter.Bounds.X;
            if (this.CustomIGrid1.Cols.KeyExists("ASKVALUE"))
            {
                iGCol BidCells = this.CustomIGrid1.Cols["ASKVALUE"];
                prevValue += this.FillDepthMether(e.Graphics, prevValue, BidCells);
            }
            if (this.CustomIGrid1.Cols.KeyExists("BID"))
            {
                iGCol BidCells = this.CustomIGrid1.Cols["BID"];
                prevValue += this.FillDepthMether(e.Graphics, prevValue, BidCells);
            }
            if (this.CustomIGrid1.Cols.KeyExists("BIDVALUE"))
            {
                iGCol BidCells = this.CustomIGrid1.Cols["BIDVALUE"];
                prevValue += this.FillDepthMether(e.Graphics, prevValue, BidCells);
            }
        }

        #endregion

        #region Events Handling

        /// <summary>
        /// Builds the toolbar: a Settings drop-down with five ticked toggles, a separator, and the
        /// symbol search box. Every toggle starts ticked, and SetControlsProperties later syncs the
        /// ticks with _Properties.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                this.CustomAutoHideToolbar2.RightToLeft = RightToLeft.Yes;
            }
            this.TBI_Settings = new FlatAutoHideToolbarItem();
            this.TBI_Settings.ItemText = TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_Tbar_Settings, 18);
            this.TBI_Settings.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.TBI_Settings.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.TBI_Settings.ItemImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_AdvanceOptions; 
            if (Common.GlobalFlags.IsArabic)
            {
                this.TBI_Settings.RightToLeft = RightToLeft.Yes;
            }
            this.CustomAutoHideToolbar2.Controls.Add(this.TBI_Settings);

            this.CustomAutoHideToolbar2.Controls.Add(this.SepratorAutoComplete);
            // The search box is created with the Premium exclusion option, and a selection in it
            // sets CompanySymbol through TBI_Item_selected.
            this.AutoCompleteTextBox = new CustomAutoCompleteTextBoxControl(FenvoVo.CustomControls.AutoCompleteTextBox.ExcludedCompanies.Premium);
            this.AutoCompleteTextBox.IsStreched = true;
            if (Common.GlobalFlags.IsArabic)
            {
                this.AutoCompleteTextBox.RightToLeft = RightToLeft.Yes;
            }
            // Fixed width of 290 px, stretched by IsStreched.
            this.AutoCompleteTextBox.Width = 290;
            this.AutoCompleteTextBox.DefaultText = TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_Tbar_EnterOrd, 46);
            this.AutoCompleteTextBox.ItemSelected += this.TBI_Item_selected;
            this.CustomAutoHideToolbar2.Controls.Add(this.AutoCompleteTextBox);
            // Each sub-item is created under TBI_Settings and stored in a field, so the click
            // handlers and SetControlsProperties can update its tick.
            this.TBI_Settings_VolumeBars = this.CreateAutoHideItem(this.TBI_Settings, TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_TbarSetting_VolBars, 7), null, null, true, this.VolumeBars_Click);

            this.TBI_Settings_DepthMeter = this.CreateAutoHideItem(this.TBI_Settings, TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_TbarSetting_DepthMeter, 8), null, null, true, this.DepthMeter_Click);

            this.TBI_Settings_Totals = this.CreateAutoHideItem(this.TBI_Settings, TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_TbarSetting_Totals, 19), null, null, true, this.Total_Click);

            this.TBI_Settings_VerticalView = this.CreateAutoHideItem(this.TBI_Settings, TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_TbarSetting_VerticalVew, 9), null, null, true, this.VerticalView_Click);

            this.TBI_Settings_GradualBackgroundColors = this.CreateAutoHideItem(this.TBI_Settings, TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_TbarSetting_GrBgCol, 17), null, null, true, this.GradualBackgroundColors_Click);
        }

        /// <summary>
        /// Creates a toolbar sub-item, copies the parent's text direction, applies the theme colour
        /// and font, attaches the click handler and adds the item to the parent's menu.
        /// </summary>
        private FlatToolbarSubItem CreateAutoHideItem(FlatAutoHideToolbarItem parent, string text, Image image, object tag, bool check, EventHandler clickHandler)
        {
            FlatToolbarSubItem AutoHideItem = new FlatToolbarSubItem();
            AutoHideItem.Text = text;
            // Reserves image space even when image is null, as it is for every call here.
            AutoHideItem.KeepImageSpace();
            AutoHideItem.Click += clickHandler;
            AutoHideItem.Ticked = check;
            AutoHideItem.RightToLeft = parent.RightToLeft;
            AutoHideItem.Tag = tag;
            AutoHideItem.Image = image;
            AutoHideItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            AutoHideItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;

            parent.MenuItems.Add(AutoHideItem);

            return AutoHideItem;
        }

        /// <summary>
        /// Flips the volume-bar setting, logs on or off, syncs the tick, and repaints everything
        /// that draws bars: the grid cells and both totals panels. The depth meter panel is
        /// refreshed as well.
        /// </summary>
        protected void VolumeBars_Click(object sender, EventArgs e)
        {
            this._Properties.ShowVolumeBars = !this._Properties.ShowVolumeBars;
            if (this._Properties.ShowVolumeBars)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.View_VolumeBars_On, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.View_VolumeBars_Off, "", "");
            }
            this.TBI_Settings_VolumeBars.Ticked = this._Properties.ShowVolumeBars;
            this.CustomIGrid1.Refresh();
            this.PanelDepthMeter.Refresh();
            this.PanelTotalsText.Refresh();
            this.PanelTotalsValue.Refresh();
        }

        /// <summary>
        /// Flips the depth-meter setting, logs it, shows or hides the panel, and syncs the tick
        /// before repainting.
        /// </summary>
        protected void DepthMeter_Click(object sender, EventArgs e)
        {
            this._Properties.ShowDepthMeter = !this._Properties.ShowDepthMeter;
            if (this._Properties.ShowDepthMeter)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.View_DepthMeter_On, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.View_DepthMeter_Off, "", "");
            }
            this.PanelDepthMeter.Visible = this._Properties.ShowDepthMeter;
            this.TBI_Settings_DepthMeter.Ticked = this._Properties.ShowDepthMeter;
            this.PanelDepthMeter.Refresh();
            this.PanelTotalsText.Refresh();
            this.PanelTotalsValue.Refresh();
        }

        /// <summary>
        /// Shows or hides both totals panels together, because they form one two-row block.
        /// </summary>
        protected void Total_Click(object sender, EventArgs e)
        {
            this._Properties.ShowTotalsRows = !this._Properties.ShowTotalsRows;
            if (this._Properties.ShowTotalsRows)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.View_TotalsRow_On, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.View_TotalsRow_Off, "", "");
            }
            this.PanelTotalsText.Visible = this._Properties.ShowTotalsRows;
            this.PanelTotalsValue.Visible = this._Properties.ShowTotalsRows;
            this.TBI_Settings_Totals.Ticked = this._Properties.ShowTotalsRows;
            this.PanelDepthMeter.Refresh();
            this.PanelTotalsText.Refresh();
            this.PanelTotalsValue.Refresh();
        }

        /// <summary>
        /// Switching layout needs a full rebuild through PerformView, because the row and column
        /// keys differ between the two layouts.
        /// </summary>
        protected void VerticalView_Click(object sender, EventArgs e)
        {
            this._Properties.ShowInVerticalView = !this._Properties.ShowInVerticalView;
            if (this._Properties.ShowInVerticalView)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.View_VerticalView_On, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.View_VerticalView_Off, "", "");
            }
            this.TBI_Settings_VerticalView.Ticked = this._Properties.ShowInVerticalView;
            this.PerformView();
        }

        /// <summary>
        /// Gradual colours change every cell's background, so the view is rebuilt through
        /// PerformView.
        /// </summary>
        protected void GradualBackgroundColors_Click(object sender, EventArgs e)
        {
            this._Properties.ShowGradualBackgroundColors = !this._Properties.ShowGradualBackgroundColors;
            if (this._Properties.ShowGradualBackgroundColors)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.View_GradualBackgroundColors_On, "", "");
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.View_GradualBackgroundColors_Off, "", "");
            }
            this.TBI_Settings_GradualBackgroundColors.Ticked = this._Properties.ShowGradualBackgroundColors;
            this.PerformView();
        }

        /// <summary>
        /// Load Default Data
        /// </summary>
        /// <param name="properties"></param>
        public void LoadDefault(clsMarketDepthProperties properties)
        {
            // Copies the display flags first, so PerformView lays out the screen with them.
            this._Properties.ShowVolumeBars = properties.ShowVolumeBars;
            this._Properties.ShowDepthMeter = properties.ShowDepthMeter;
            this._Properties.ShowInVerticalView = properties.ShowInVerticalView;

            this._Properties.ShowGradualBackgroundColors = properties.ShowGradualBackgroundColors;
            this._Properties.ShowCompanySummaryBar = properties.ShowCompanySummaryBar;
            this.PerformView();

            // Applied after PerformView, which pushed the previous ColumnsSummaryProperties to the
            // container. The last line replaces them with the defaults.
            this._Properties.ShowColumnsSummary = properties.ShowColumnsSummary;
            this._Properties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
            this.CustomGridContainerControl1.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// Rebuilds the screen after a layout change. The steps run in this order: panel settings,
        /// grid columns for the orientation, reload of the current symbol into the new rows,
        /// auto-fit, repaint, and summary properties last.
        /// </summary>
        protected void PerformView()
        {
            this.SetControlsProperties();
            this.LoadGridView(this._Properties.ShowInVerticalView);
            // Reloading the same symbol blanks the rows and renews the subscription, so the next
            // push fills the freshly built grid.
            this.UpdateChartData(this.CompanySymbol);
            this.CompanySummaryBar1.Visible = this._Properties.ShowCompanySummaryBar;
            this.DoResizeColumns();
            this.PanelDepthMeter.Refresh();
            this.PanelTotalsText.Refresh();
            this.PanelTotalsValue.Refresh();
            this.CustomGridContainerControl1.ColumnsSummary.Properties = this._Properties.ColumnsSummaryProperties;
        }

        #endregion

        #region View and Control Updating

        // Init the MainGrid
        protected void InitMainGrid()
        {
            // Intended for derived classes once their columns are set up. It applies the gridline
            // settings from the application properties and hides the row header and the horizontal
            // scroll bar.
            this.CustomIGrid1.RowHeader.Visible = false;
            this.CustomIGrid1.ShowVerticalGridlines = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            this.CustomIGrid1.VerticalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            this.CustomIGrid1.ShowHorizontalGridlines = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            this.CustomIGrid1.HorizontalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.CustomIGrid1.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            // Two header rows. PnlTotalsText_Grid_Paint reads header cells from row 1.
            this.CustomIGrid1.Header.Rows.Count = 2;

            // These handlers keep auto-fill and the totals panels in step with manual column
            // changes.
            this.CustomIGrid1.ColWidthChanging += this.CustomIGrid1_ColWidthChanging;
            this.CustomIGrid1.ColDividerDoubleClick += this.CustomIGrid1_ColDividerDoubleClick;
            this.CustomIGrid1.ColOrderChanged += this.CustomIGrid1_ColOrderChanged;
        }

        /// <summary>
        /// Created on first read as a new GUID string, then kept for the life of the screen.
        /// </summary>
        private string GridID
        {
            get
            {
                if (string.IsNullOrEmpty(this._GridID))
                {
                    this._GridID = Common.ConversionUtils.ToString(Guid.NewGuid());
                }
                return this._GridID;
            }
        }

        /// <summary>
        /// Switches the screen to newSymbol. An unknown company shows a warning and leaves the
        /// current state alone. Otherwise the grid is blanked, the snapshot is reset, the colour
        /// set is chosen, and the topic service is told, after which a warning may still be shown
        /// for unsupported or unauthorized markets. The window title is updated on every path,
        /// including an early return.
        /// </summary>
        public void UpdateChartData(string newSymbol)
        {
            try
            {
                // Clears any earlier warning, so only the outcome for this symbol is shown.
                this.warningMessageControl.Visible = false;

                CompanyRowInfo newCompanyRow = MarketsInfoService.Instance.GetCompanyInfo(newSymbol);
                // Nothing is reset on this path: the symbol, the rows and the subscription stay as
                // they were.
                if (newCompanyRow == null)
                {
                    this.warningMessageControl.Visible = true;
                    this.warningMessageControl.Message = TcTextTranslation.ArabizingFormText(TextNameIDs.Global_NoCompanySelectedForOperation, 22);
                    return;
                }
                this.CompanySummaryBar1.CompanySymbol = newSymbol;

                // Hides every row and blanks every cell. Rows become visible again only when
                // GetCell is asked for them by incoming updates.
                foreach (iGRow row in this.CustomIGrid1.Rows)
                {
                    row.Visible = false;
                    foreach (iGCell cell in row.Cells)
                    {
                        cell.Value = "";
                    }
                }

                // A fresh empty snapshot makes the meter and totals draw nothing until the first
                // push for the new symbol.
                this._Data = new MarketDepthInfo();
                this._CompanySymbol = newSymbol;

                // Premium symbols use the 20-step gradients, and the others use the 11 fixed level
                // colours.
                bool isPremium = MarketDepthTopicService.IsPremiumSubscription(newSymbol);
                _ColorsBid = isPremium ? _BaseColorsBid : _DefaultColorsBid;
                _ColorsAsk = isPremium ? _BaseColorsAsk : _DefaultColorsAsk;

                this.PanelDepthMeter.Refresh();
                this.PanelTotalsText.Refresh();
                this.PanelTotalsValue.Refresh();

                // Called after _CompanySymbol is updated, so the service reads the new symbol
                // through MarketDepthSymbol. It runs before the market checks below, so it happens
                // for unsupported markets too.
                MarketDepthTopicService.Instance.SubscribedTopicsUpdated(this);

                // Indices and the daily and archive markets get a "not supported" warning.
                // Authorization is checked only for other markets, and failing it shows a warning
                // without undoing the subscription.
                if (MarketsInfoService.Instance.IsIndex(newSymbol) || newCompanyRow.Market.Abrv == FeedClient_Properties.Settings.Default.Global_Market_Daily_Abrv || newCompanyRow.Market.Abrv == FeedClient_Properties.Settings.Default.Global_Market_Archive_Abrv)
                {
                    this.warningMessageControl.Visible = true;
                    this.warningMessageControl.Message = TcTextTranslation.ArabizingFormText(TextNameIDs.Global_MarketDepthNotSupported, 22);
                    return;
                }
                else if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.MarketDepth, newCompanyRow.Market.Abrv))
                {
                    this.warningMessageControl.Visible = true;
                    this.warningMessageControl.Message = TcTextTranslation.ArabizingFormText(TextNameIDs.Global_NotAuthorizedToViewMarket, 23);
                }
            }
            finally
            {
                // Runs on every path, including the early returns.
                this.UpdateWindowTitle();
            }
        }

        #endregion

        #region Tables Fetching
        /// <summary>
        /// Finds the cell for one price level. In the vertical layout the row key is the side
        /// prefix plus levelId, and the column key is colName in lower case. In the side-by-side
        /// layout the row key is levelId alone, and the column key is "BID" or "ASK" followed by
        /// colName in lower case. For example, a bid at level "3" with colName "Price" gives row
        /// "B3", column "price" vertically, or row "3", column "BIDprice" side by side.
        /// </summary>
        protected iGCell GetCell(MarketDepthLevelType levelType, string levelId, string colName)
        {
            // Get Row
            string rowPrefix;
            if (levelType == MarketDepthLevelType.Bid)
            {
                rowPrefix = "B";
            }
            else
            {
                rowPrefix = "A";
            }
            string rowIndex = levelId;
            if (this._Properties.ShowInVerticalView)
            {
                rowIndex = rowPrefix + rowIndex;
            }
            // A null row is treated as a level the grid does not have, and the method returns
            // null.
            iGRow row = this.CustomIGrid1.Rows[rowIndex];

            if (row == null)
            {
                return null;
            }
            // Side effect: asking for a level's cell reveals its row, undoing the hiding done by
            // UpdateChartData.
            if (!row.Visible)
            {
                row.Visible = true;
            }

            // Get Column
            string colIndex = "";
            if (this._Properties.ShowInVerticalView)
            {
                colIndex = colIndex + colName.ToLower();
            }
            else
            {
                if (rowPrefix == "B")
                {
                    colIndex = "BID";
                }
                else
                {
                    colIndex = "ASK";
                }
                colIndex = colIndex + colName.ToLower();
            }

            // Returns null when the layout has no such column, so callers must check before
            // writing.
            if (this.CustomIGrid1.Cols.KeyExists(colIndex))
            {
                return row.Cells[colIndex];
            }
            return null;
        }
        /// <summary>
        /// Width in whole pixels, rounded up, of text in the theme's normal font.
        /// </summary>
        protected int MeasureString(Graphics g, string text)
        {
            string sst = text;
            Font ftt = ObtaRia.Main.CurrentTheme.NormalFont.Font;
            var measure = Common.TextUtils.MeasureString(g, sst, ftt);
            return (int)Math.Ceiling(measure.Width);
        }

        #endregion

        /// <summary>
        /// Adds up the heights of visible header rows, visible data rows, visible panels and the
        /// toolbar, unless it is set to always hide. It then adds the grandparent's vertical
        /// padding plus 5 px and caps the total at 700. For example, 2 header rows of 20, 10 rows
        /// of 20, a 25 px meter, two 21 px totals rows, a 30 px toolbar and 10 px of padding give
        /// 40 + 200 + 25 + 42 + 30 + 15 = 352.
        /// </summary>
        private int GetPrefferedScreenHeight()
        {
            #region Calculate Height
            int prefHeight = 0;
            foreach (iGHdrRow hdrRow in this.CustomIGrid1.Header.Rows)
            {
                if (hdrRow.Visible)
                {
                    prefHeight += hdrRow.Height;
                }
            }
            foreach (iGRow row in this.CustomIGrid1.Rows)
            {
                if (row.Visible)
                {
                    prefHeight += row.Height;
                }
            }
            if (this.PanelDepthMeter.Visible)
            {
                prefHeight += this.PanelDepthMeter.Height;
            }
            if (this.PanelTotalsText.Visible)
            {
                prefHeight += this.PanelTotalsText.Height;
            }
            if (this.PanelTotalsValue.Visible)
            {
                prefHeight += this.PanelTotalsValue.Height;
            }
            if (TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility != ToolbarVisibleState.AlwaysHide)
            {
                prefHeight += this.CustomAutoHideToolbar2.Height;
            }
            // The hosting window is taken to be this.Parent.Parent, which must be non-null here.
            prefHeight += this.Parent.Parent.Padding.Top + this.Parent.Parent.Padding.Bottom + 5;

            if (prefHeight > 700)
            {
                prefHeight = 700;
            }
            #endregion
            return prefHeight;
        }

        /// <summary>
        /// Refreshes the width ratios and the auto-fill, then, only when NeedToRecaculateScreenSize
        /// is set, sizes the host window to the preferred width and height and clears the flag.
        /// </summary>
        public void RecalculateScreenSize()
        {
            // When both ratios are still zero, GetPreferredScreenWidth is called and its result
            // discarded, so only its side effects matter here.
            if (this.VolumeColWidthRatio == 0 && this.PriceColWidthRatio == 0)
            {
                this.GetPreferredScreenWidth();
            }
            if (this._Properties.ColumnsAutoFill)
            {
                this.GetPreferredScreenWidth();
                this.DoResizeColumns();

            }
            // Without the one-shot flag, the host window keeps its current size.
            if (!this.NeedToRecaculateScreenSize)
            {
                return;
            }
            var prefSize = new Size(this.GetPreferredScreenWidth(), this.GetPrefferedScreenHeight());
            // The window is assigned only when the size actually differs.
            if (prefSize != this.Parent.Parent.Size)
            {
                this.Parent.Parent.Size = prefSize;
            }
            this.NeedToRecaculateScreenSize = false;
        }

        /// <summary>
        /// Fits the columns to the grid's usable width in the current layout, then repaints the
        /// grid and both totals panels. It does nothing before _Properties exists or when auto-fill
        /// is off.
        /// </summary>
        protected void DoResizeColumns()
        {
            // Return if the columns are not going to be AutoFilled
            if (this._Properties == null || !this._Properties.ColumnsAutoFill)
            {
                return;
            }
            // One pixel is kept back, and a visible vertical scroll bar's width is subtracted. For
            // example, a 601 px grid with a 17 px scroll bar gives 583.
            var totalSize = this.CustomIGrid1.Width - 1;
            if (this.CustomIGrid1.VScrollBar.Visible)
            {
                totalSize -= this.CustomIGrid1.VScrollBar.Width;
            }

            if (!this._Properties.ShowInVerticalView)
            {
                this.ResizeGridColumns(totalSize);
            }
            else
            {
                this.ResizeVerticalColumns(totalSize);
            }
            this.CustomIGrid1.Refresh();
            this.PanelTotalsText.Refresh();
            this.PanelTotalsValue.Refresh();
        }

        /// <summary>
        /// Splits the width between the bid side and the ask side. For example, 601 gives sizeShare
        /// 300 on the left and rightSize 301 on the right, so the odd pixel goes right.
        /// </summary>
        private void ResizeGridColumns(int totalSize)
        {
            var sizeShare = totalSize / 2;
            var rightSize = totalSize - sizeShare;
            // With no symbol, fixed fractions are used: number one fifth, volume one half, and
            // price the rest. For example, 300 gives 60, 150 and 90.
            if (this.CompanySymbol == "")
            {
                int leftSizeSummation = 0;
                if (this.CustomIGrid1.Cols.KeyExists("BIDNUMBER"))
                {
                    this.CustomIGrid1.Cols["BIDNUMBER"].Width = sizeShare / 5;
                    leftSizeSummation += this.CustomIGrid1.Cols["BIDNUMBER"].Width;

                    this.CustomIGrid1.Cols["VOLUME"].Width = sizeShare / 2;
                    leftSizeSummation += this.CustomIGrid1.Cols["VOLUME"].Width;

                    this.CustomIGrid1.Cols["PRICE"].Width = sizeShare - leftSizeSummation;
                }
                else if (this.CustomIGrid1.Cols.KeyExists("PRICE"))
                {
                    this.CustomIGrid1.Cols["VOLUME"].Width = sizeShare / 2;

                    this.CustomIGrid1.Cols["PRICE"].Width = sizeShare / 2;
                }

                int rightSizeSummation = 0;
                if (this.CustomIGrid1.Cols.KeyExists("ASKNUMBER"))
                {
                    this.CustomIGrid1.Cols["ASKNUMBER"].Width = rightSize / 5;
                    rightSizeSummation += this.CustomIGrid1.Cols["ASKNUMBER"].Width;

                    if (this.CustomIGrid1.Cols.KeyExists("ASKVOLUME"))
                    {
                        this.CustomIGrid1.Cols["ASKVOLUME"].Width = rightSize / 2;
                        rightSizeSummation += this.CustomIGrid1.Cols["ASKVOLUME"].Width;
                    }

                    this.CustomIGrid1.Cols["PRICE2"].Width = rightSize - rightSizeSummation;
                }
                else if (this.CustomIGrid1.Cols.KeyExists("PRICE2"))
                {
                    if (this.CustomIGrid1.Cols.KeyExists("ASKVOLUME"))
                    {
                        this.CustomIGrid1.Cols["ASKVOLUME"].Width = rightSize / 2;
                    }
                    this.CustomIGrid1.Cols["PRICE2"].Width = rightSize / 2;
                }

            }
            else
            {
                // With a symbol, number and price widths are ratios of the whole width, and volume
                // takes what is left of its side. For example, 600 with ratios 0.1 and 0.15 gives
                // 60, 90 and 300 − 150 = 150.
                int leftSizeSummation = 0;
                if (this.CustomIGrid1.Cols.KeyExists("BIDNUMBER"))
                {
                    this.CustomIGrid1.Cols["BIDNUMBER"].Width = (int)(totalSize * this.NumberColWidthRatio);
                    leftSizeSummation += this.CustomIGrid1.Cols["BIDNUMBER"].Width;

                    if (this.CustomIGrid1.Cols.KeyExists("PRICE"))
                    {
                        this.CustomIGrid1.Cols["PRICE"].Width = (int)(totalSize * this.PriceColWidthRatio);
                        leftSizeSummation += this.CustomIGrid1.Cols["PRICE"].Width;
                    }
                    if (this.CustomIGrid1.Cols.KeyExists("VOLUME"))
                    {
                        this.CustomIGrid1.Cols["VOLUME"].Width = sizeShare - leftSizeSummation;
                    }
                }
                else
                {
                    if (this.CustomIGrid1.Cols.KeyExists("PRICE"))
                    {
                        this.CustomIGrid1.Cols["PRICE"].Width = (int)(totalSize * this.PriceColWidthRatio);
                        leftSizeSummation += this.CustomIGrid1.Cols["PRICE"].Width;
                    }
                    if (this.CustomIGrid1.Cols.KeyExists("VOLUME"))
                    {
                        this.CustomIGrid1.Cols["VOLUME"].Width = sizeShare - leftSizeSummation;
                    }
                }

                int rightSizeSummation = 0;
                if (this.CustomIGrid1.Cols.KeyExists("ASKNUMBER"))
                {
                    this.CustomIGrid1.Cols["ASKNUMBER"].Width = (int)(totalSize * this.NumberColWidthRatio);
                    rightSizeSummation += this.CustomIGrid1.Cols["ASKNUMBER"].Width;

                    if (this.CustomIGrid1.Cols.KeyExists("PRICE2"))
                    {
                        this.CustomIGrid1.Cols["PRICE2"].Width = (int)(totalSize * this.PriceColWidthRatio);
                        rightSizeSummation += this.CustomIGrid1.Cols["PRICE2"].Width;
                    }
                    if (this.CustomIGrid1.Cols.KeyExists("ASKVOLUME"))
                    {
                        this.CustomIGrid1.Cols["ASKVOLUME"].Width = rightSize - rightSizeSummation;
                    }
                }
                else
                {
                    if (this.CustomIGrid1.Cols.KeyExists("PRICE2"))
                    {
                        this.CustomIGrid1.Cols["PRICE2"].Width = (int)(totalSize * this.PriceColWidthRatio);
                        rightSizeSummation += this.CustomIGrid1.Cols["PRICE2"].Width;
                    }
                    if (this.CustomIGrid1.Cols.KeyExists("ASKVOLUME"))
                    {
                        this.CustomIGrid1.Cols["ASKVOLUME"].Width = rightSize - rightSizeSummation;
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as ResizeGridColumns, but the vertical layout has one set of columns across
        /// the full width. For example, with no symbol, 500 gives number 100, volume 250 and price
        /// 150.
        /// </summary>
        private void ResizeVerticalColumns(int totalSize)
        {

            if (this.CompanySymbol == "")
            {
                int summationWidth = 0;
                if (this.CustomIGrid1.Cols.KeyExists("BIDNUMBER"))
                {
                    this.CustomIGrid1.Cols["BIDNUMBER"].Width = totalSize / 5;
                    summationWidth += this.CustomIGrid1.Cols["BIDNUMBER"].Width;

                    this.CustomIGrid1.Cols["VOLUME"].Width = totalSize / 2;
                    summationWidth += this.CustomIGrid1.Cols["VOLUME"].Width;

                    this.CustomIGrid1.Cols["PRICE"].Width = totalSize - summationWidth;
                }
                else if (this.CustomIGrid1.Cols.KeyExists("PRICE"))
                {
                    this.CustomIGrid1.Cols["VOLUME"].Width = totalSize / 2;
                    this.CustomIGrid1.Cols["PRICE"].Width = totalSize / 2;
                }
            }
            else
            {
                if (this.CustomIGrid1.Cols.KeyExists("BIDNUMBER"))
                {
                    int leftSizeSummation = 0;
                    this.CustomIGrid1.Cols["BIDNUMBER"].Width = (int)(totalSize * this.NumberColWidthRatio);
                    leftSizeSummation += this.CustomIGrid1.Cols["BIDNUMBER"].Width;

                    if (this.CustomIGrid1.Cols.KeyExists("PRICE"))
                    {
                        this.CustomIGrid1.Cols["PRICE"].Width = (int)(totalSize * this.PriceColWidthRatio);
                        leftSizeSummation += this.CustomIGrid1.Cols["PRICE"].Width;
                    }

                    if (this.CustomIGrid1.Cols.KeyExists("VOLUME"))
                    {
                        this.CustomIGrid1.Cols["VOLUME"].Width = totalSize - leftSizeSummation;
                    }
                }
                else
                {
                    int sizeSummation = 0;
                    if (this.CustomIGrid1.Cols.KeyExists("PRICE"))
                    {
                        this.CustomIGrid1.Cols["PRICE"].Width = (int)(totalSize * this.PriceColWidthRatio);
                        sizeSummation += this.CustomIGrid1.Cols["PRICE"].Width;
                    }
                    if (this.CustomIGrid1.Cols.KeyExists("VOLUME"))
                    {
                        this.CustomIGrid1.Cols["VOLUME"].Width = totalSize - sizeSummation;
                    }
                }
            }
        }

        /// <summary>
        /// Draws a bar whose width is cellValue's share of totalValue. For example, a 100 px cell
        /// with value 250 out of 1000 gets a 25 px bar over x + 75 to x + 100. Errors are logged
        /// and swallowed.
        /// </summary>
        private void FillVolumeBar(Graphics g, string cellValue, int totalValue, Rectangle cellRect, Color fillColor)
        {
            try
            {
                // Skipped when bars are turned off, when the total is 0 (avoiding division by
                // zero) and when the value is not numeric, such as the "" left by UpdateChartData.
                if (!this._Properties.ShowVolumeBars || totalValue == 0 || !Common.ConversionUtils.IsNumeric(cellValue))
                {
                    return;
                }

                double percentageRatio = Common.ConversionUtils.ToDouble(cellValue) / totalValue;
                int volumeWidth = (int)(cellRect.Width * (percentageRatio));

                // The bar is built against the cell's right edge and then passed to
                // DrawingUtils.rtl together with the grid's right-to-left flag and the cell
                // bounds.
                Rectangle backRect = Common.DrawingUtils.rtl(((this.CustomIGrid1.RightToLeft == RightToLeft.Yes)), new Rectangle(cellRect.X + cellRect.Width - volumeWidth, cellRect.Y, volumeWidth, cellRect.Height), cellRect);
                using (SolidBrush br = new SolidBrush(fillColor))
                {
                    g.FillRectangle(br, backRect);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Draws one column's levels as consecutive meter segments starting at locationX. Each
        /// segment's width is the ceiling of the panel width times that level's share of total
        /// volume. For example, a 400 px panel and 150 of 1000 give 60 px. The return value is the
        /// x reached after the last segment.
        /// </summary>
        private int FillDepthMether(Graphics g, int locationX, iGCol Col)
        {
            var cells = Col.Cells;

            // ASKVALUE cells are walked from the last row to the first, and every other column
            // from first to last.
            if (Col.Key == "ASKVALUE")
            {
                for (var i = (cells.Count - 1); i >= 0; i--)
                {
                    var cell = cells[i];
                    if (cell.Value == null ||
                        !Common.ConversionUtils.IsNumeric(Common.ConversionUtils.ToString(cell.Value)))
                    {
                        continue;
                    }
                    // The caller guarantees that TotalVolume is not zero. Cells whose value is
                    // null or not numeric add no segment and do not move locationX.
                    double percentageRatio = Common.ConversionUtils.ToDouble(Common.ConversionUtils.ToString(cell.Value)) /
                                             this._Data.Summary.TotalVolume.Value;
                    var cellWidth = (int)Math.Ceiling(this.PanelDepthMeter.Bounds.Width * percentageRatio);

                    // Unlike FillVolumeBar, the flag given to DrawingUtils.rtl is true when the
                    // grid is not right-to-left. The segment colour comes from the derived
                    // GetCellColor for that cell.
                    var rect = Common.DrawingUtils.rtl(((this.CustomIGrid1.RightToLeft == RightToLeft.No)), new Rectangle(locationX, 0, cellWidth, this.PanelDepthMeter.Bounds.Height), this.PanelDepthMeter.Bounds);
                    using (SolidBrush br = new SolidBrush(this.GetCellColor(cell.RowKey, cell.ColKey)))
                    {
                        g.FillRectangle(br, rect);
                    }

                    locationX += cellWidth;
                }
            }
            else
            {
                for (int i = 0; i < cells.Count; i++)
                {
                    var cell = cells[i];
                    if (cell.Value == null ||
                        !Common.ConversionUtils.IsNumeric(Common.ConversionUtils.ToString(cell.Value)))
                    {
                        continue;
                    }
                    double percentageRatio = Common.ConversionUtils.ToDouble(Common.ConversionUtils.ToString(cell.Value)) /
                                             this._Data.Summary.TotalVolume.Value;
                    var cellWidth = (int)Math.Ceiling(this.PanelDepthMeter.Bounds.Width * percentageRatio);

                    var rect = Common.DrawingUtils.rtl(((this.CustomIGrid1.RightToLeft == RightToLeft.No)), new Rectangle(locationX, 0, cellWidth, this.PanelDepthMeter.Bounds.Height), this.PanelDepthMeter.Bounds);
                    using (SolidBrush br = new SolidBrush(this.GetCellColor(cell.RowKey, cell.ColKey)))
                    {
                        g.FillRectangle(br, rect);
                    }

                    locationX += cellWidth;
                }
            }
            return locationX;
        }

        /// <summary>
        /// Counts the rows currently shown, which UpdateChartData and GetCell change.
        /// </summary>
        public int GetVisibleRowsCount()
        {
            int result = 0;
            foreach (iGRow row in this.CustomIGrid1.Rows)
            {
                if (row.Visible)
                {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// Position of row among the visible rows, counted from 0. For rows 0 (visible), 1 (hidden)
        /// and 2 (visible), row 2 gives 1. A hidden row gives the position of the last visible row
        /// before it, or −1 if there is none. A row not found gives the visible count minus one.
        /// </summary>
        public int GetRowIndexInVisibleRows(iGRow row)
        {
            int result = -1;
            foreach (iGRow r in this.CustomIGrid1.Rows)
            {
                if (r.Visible)
                {
                    result++;
                }
                if (r.Index == row.Index)
                {
                    return result;
                }
            }

            return result;
        }

        #endregion

        #region IScreen Members

        // A company chosen in the search box becomes the screen's company.
        private void TBI_Item_selected(Common.Market.CompanyRowInfo company)
        {
            CompanySymbol = company.Symbol;
        }

        /// <summary>
        /// Auto-linked screens pass their symbol here, and it follows the same path as a manual
        /// selection.
        /// </summary>
        public void UpdateAutoLinkScreen(string symbol)
        {
            this.CompanySymbol = symbol;
        }

        void IScreen.PrintPreviewScreen()
        {
            this.PrintPreviewWindow();
        }

        /// <summary>
        /// Both print paths use the Excel style and print the grid only. The toolbar and the panels
        /// are not included.
        /// </summary>
        public override void PrintPreviewWindow()
        {
            this.iGPrintManager1.PrintingStyle = iGPrintingStyle.Excel;
            this.iGPrintManager1.PrintPreview(this.CustomIGrid1);
        }

        void IScreen.PrintScreen()
        {
            this.PrintWindow();
        }

        public override void PrintWindow()
        {
            this.iGPrintManager1.PrintingStyle = iGPrintingStyle.Excel;
            this.iGPrintManager1.Print(this.CustomIGrid1);
        }

        /// <summary>
        /// Resets the grid container, then reloads the current symbol so the blanked grid
        /// resubscribes.
        /// </summary>
        public void Reset()
        {
            this.CustomGridContainerControl1.Reset();
            this.UpdateChartData(this.CompanySymbol);
        }

        public string GetActiveSymbol()
        {
            return this.CompanySymbol;
        }

        /// <summary>
        /// This screen takes no action on a market-open reset or on a notes update.
        /// </summary>
        public void OnMarketOpenReset(string marketAbrv)
        {
        }

        public void NotesUpdated(string symbol)
        {
        }

        #endregion

        #region ContextMenu

        /// <summary>
        /// Builds the grid's right-click menu. It holds the shared symbol items (company name, open
        /// in screen, broker buy/sell), the view toggles, export, auto-fill, columns summary and
        /// properties.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            this._ContextMenuSymbolControl = new ContextMenuSymbolControl(175, this);
            this._ContextMenuSymbolControl.Opening += this.ContextMenuSymbol_Opening;

            // Attached to the grid, so the menu opens only over the grid area.
            this.CustomIGrid1.ContextMenuStrip = this._ContextMenuSymbolControl;

            this._ContextMenuSymbolControl.AddItem_CompanyNameItem();
            this._ContextMenuSymbolControl.AddItem_OpenInScreenItem();
            this._ContextMenuSymbolControl.AddItem_BrokerBuyAndSellItem();
            this._CtxMenuShowVolumeBars = this._ContextMenuSymbolControl.AddMenuItem(TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_Content_ShowVolumeBars, 12),
            ObtaRia.Main.CurrentTheme.MarketDepth_VolumeBars, null, this.ContextMenuSymbol_ShowVolumeBars_Click);

            this._CtxMenuShowDepthMeter = this._ContextMenuSymbolControl.AddMenuItem(TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_Content_ShowDepthMeter, 13),
                ObtaRia.Main.CurrentTheme.MarketDepth_DepthMeter, null, this.ContextMenuSymbol_ShowDepthMeter_Click);

            this._CtxMenuVerticalView = this._ContextMenuSymbolControl.AddMenuItem(TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_Content_VerticalView, 14),
                ObtaRia.Main.CurrentTheme.MarketDepth_VerticalView, null, this.ContextMenuSymbol_VerticalView_Click);

            this._CtxMenuCompanySummaryBar = this._ContextMenuSymbolControl.AddMenuItem(TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_Content_CompanySummaryBar, 69),
                                                                 null, null, this.ContextMenuSymbol_CompanySummaryBar_Click);

            this._ContextMenuSymbolControl.AddSeparator();
            this._ContextMenuSymbolControl.AddItem_ExportTo(true, true);
            this.CtxMenuColumnsAutoFill = this._ContextMenuSymbolControl.AddMenuItem(TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_Content_ColsAutoFill, 67),
                                                 ObtaRia.Main.CurrentTheme.ColumnAutoFill,
                                                 null,
                                                 this.ContextMenuSymbol_ColumnsAutoFill_Click);
            this._ContextMenuSymbolControl.AddSeparator();
            this.CtxMenuColumnsSummary = this._ContextMenuSymbolControl.AddMenuItem(TcTextTranslation.ArabizingFormText(TextNameIDs.Quotes_Columns_Summary_Columns_Summary, 0),
                                                                          ObtaRia.Main.CurrentTheme.Columns_Summary_Icon,
                                                                          null,
                                                                          this.ContextMenuSymbol_ColumnsSummary_Click);
            this._ContextMenuSymbolControl.AddSeparator();
            this.CtxMenuColumnsProperties = this._ContextMenuSymbolControl.AddMenuItem(TcTextTranslation.ArabizingFormText(TextNameIDs.MarketDepth_Content_Properties, 12),
                                                                          ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage,
                                                                          null,
                                                                          this.ContextMenuSymbol_Properties_Click);
        }

        /// <summary>
        /// Always a single-item list holding the screen's one symbol.
        /// </summary>
        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            return new System.Collections.Generic.List<string> { GetCompanySymbol() };
        }

        public string GetCompanySymbol()
        {
            return this._CompanySymbol;
        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return this.AutoLink;
        }

        /// <summary>
        /// Price of the current row. In the vertical layout the PRICE column is always used. Side
        /// by side, the column under the mouse chooses the side: a key starting with "BID" reads
        /// PRICE2, and anything else reads PRICE. It returns null when the grid has no rows or the
        /// chosen column is missing.
        /// </summary>
        public string GetCompanyPrice()
        {
            if (this.CustomIGrid1.Rows.Count < 1)
            {
                return null;
            }
            string priceColumn = "PRICE";
            if (this._Properties != null && !this._Properties.ShowInVerticalView)
            {
                if (this.CustomIGrid1.Cols.FromX(this.CustomIGrid1.MouseLocation.X).Key.StartsWith("BID"))
                {
                    priceColumn = "PRICE2";
                }
                else
                {
                    priceColumn = "PRICE";
                }
            }
            if (this.CustomIGrid1.Cols.KeyExists(priceColumn))
            {
                // Reads from the grid's current row index, not from the row under the mouse.
                return Common.ConversionUtils.ToString(this.CustomIGrid1.Rows[this.CustomIGrid1.CurRowIndex].Cells[priceColumn].Value);
            }
            else
            {
                return null;
            }
        }

        public string GetWatchListID()
        {
            return null;
        }

        public FenvoVo.CustomControls.CustomGridControl.CustomGrid GetGrid()
        {
            return this.CustomIGrid1;
        }

        public void SelectWatchlist(string watchlistID) { }

        /// <summary>
        /// Refreshes the four toggle items just before the menu shows: an item shows the settings
        /// image when its option is on and no image when it is off.
        /// </summary>
        private void ContextMenuSymbol_Opening(object sender, CancelEventArgs e)
        {
            if (this._Properties.ShowVolumeBars)
            {
                this._CtxMenuShowVolumeBars.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                this._CtxMenuShowVolumeBars.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
            }
            else
            {
                this._CtxMenuShowVolumeBars.ItemImage = null;
                this._CtxMenuShowVolumeBars.ItemHoverImage = null;
            }

            if (this._Properties.ShowDepthMeter)
            {
                this._CtxMenuShowDepthMeter.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                this._CtxMenuShowDepthMeter.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
            }
            else
            {
                this._CtxMenuShowDepthMeter.ItemImage = null;
                this._CtxMenuShowDepthMeter.ItemHoverImage = null;
            }

            if (this._Properties.ShowInVerticalView)
            {
                this._CtxMenuVerticalView.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                this._CtxMenuVerticalView.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
            }
            else
            {
                this._CtxMenuVerticalView.ItemImage = null;
                this._CtxMenuVerticalView.ItemHoverImage = null;
            }

            if (this._Properties.ShowCompanySummaryBar)
            {
                this._CtxMenuCompanySummaryBar.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                this._CtxMenuCompanySummaryBar.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
            }
            else
            {
                this._CtxMenuCompanySummaryBar.ItemImage = null;
                this._CtxMenuCompanySummaryBar.ItemHoverImage = null;
            }
        }

        /// <summary>
        /// The context-menu toggles reuse the toolbar handlers, so logging, ticks and repaint
        /// follow a single code path.
        /// </summary>
        private void ContextMenuSymbol_ShowVolumeBars_Click(object sender, EventArgs e)
        {
            this.VolumeBars_Click(null, null);
        }

        private void ContextMenuSymbol_ShowDepthMeter_Click(object sender, EventArgs e)
        {
            this.DepthMeter_Click(null, null);
        }

        private void ContextMenuSymbol_VerticalView_Click(object sender, EventArgs e)
        {
            this.VerticalView_Click(null, null);
        }

        /// <summary>
        /// Turns auto-fill back on after manual resizing turned it off, and refits the columns
        /// immediately.
        /// </summary>
        private void ContextMenuSymbol_ColumnsAutoFill_Click(object sender, EventArgs e)
        {
            this._Properties.ColumnsAutoFill = true;
            this.DoResizeColumns();
        }

        /// <summary>
        /// The container raises ColumnsSummaryVisibilityChanged, which flips this item's check.
        /// </summary>
        private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
        {
            this.CustomGridContainerControl1.ChangeColumnsSummaryVisibility();
        }

        #endregion

        #region Market Depth Methods

        /// <summary>
        /// The topic service reads the current symbol through this to decide which updates to route
        /// here.
        /// </summary>
        string IMarketDepthSubscriber.MarketDepthSymbol()
        {
            return this.CompanySymbol;
        }

        MarketDepthType IMarketDepthSubscriber.MarketDepthType()
        {
            return this.GetScreenType();
        }

        /// <summary>
        /// Entry point for depth updates from the topic service. It drops updates that arrive
        /// before the handle exists or after disposal. Updates with no company, or for a symbol
        /// other than the current one, are logged locally and dropped. Otherwise it replaces the
        /// snapshot, lets the derived class update the cells, and repaints the panels.
        /// </summary>
        void IMarketDepthSubscriber.PushMarketDepthUpdates(MarketDepthMessage update)
        {
            if (!this.IsHandleCreated || this.IsDisposed)
            {
                return;
            }
            // Logged only locally, and _Data keeps its previous snapshot.
            if (update.FullData.Company == null)
            {
                string errorMsg = String.Format("({0}) received MarketDepth with empty Company (Symbol= {1}).", this.Name, this.CompanySymbol);
                ServerLogger.Instance.LogInfoLocally(errorMsg);
                return;
            }
            // Catches updates still arriving for a previous symbol after a switch, so they cannot
            // overwrite the new symbol's cleared grid.
            if (update.FullData.Company.Symbol != this.CompanySymbol)
            {
                string errorMsg = String.Format("({0}) has company symbol ({1}) but received a MarketDepth for symbol ({2}).", this.Name, this.CompanySymbol, update.FullData.Company.Symbol);
                ServerLogger.Instance.LogInfoLocally(errorMsg);
                return;
            }
            // Stored before ProcessPushMarketDepthRealTime runs, so the derived class and the
            // panel painters all see the same snapshot.
            this._Data = update.FullData;
            this.ProcessPushMarketDepthRealTime(update);
            this.PanelDepthMeter.Refresh();
            this.PanelTotalsText.Refresh();
            this.PanelTotalsValue.Refresh();
        }

        #endregion
    }
}
