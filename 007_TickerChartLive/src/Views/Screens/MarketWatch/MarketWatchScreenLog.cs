/*
 * Shows a scrolling log of market alert hits and market watch setting changes in a grid, inside a
 * themed child window that paints its own border, title bar and close/settings buttons. A parent
 * MarketWatchScreen creates it; the grid columns are built only when the Load event fires, so
 * AddLogMessage, ClearLog and MarketWatchSettingsChanged do nothing before that. Each new entry is
 * inserted at row 0 and the bottom row is dropped past 1000 rows. Row keys carry the state the
 * other methods read: a symbol for alert rows, "EmptyLogRow" for the placeholder and a
 * "MarketWatchChanged" prefix for settings rows. Clicks, menu items and new entries are passed
 * back through events, and row selection drives the parent's auto-link.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TickerChartDocking.Docking;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive_Properties;
using EvteRio.Windows.iGridLib;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Views.Screens.MarketWatch
{
    /// <summary>
    /// Child window for the market activity log; it implements IPainter so its painting can be
    /// routed through DrawingUtils.paintMe, and IContextMenuInfo so the symbol context menu can ask
    /// it for the clicked row's symbol.
    /// </summary>
    public class MarketWatchScreenLog : Form, IPainter, IContextMenuInfo
    {
        #region Fields & Events
        /// <summary>
        /// Raised by the title close button and the "Close Market Activity Log" menu item; the form
        /// does not close itself, so subscribers must do it.
        /// </summary>
        public event EventHandler LogScreenClosing;
        /// <summary>
        /// Raised by the title settings button and the "Properties" menu item.
        /// </summary>
        public event EventHandler LogScreenSettings;
        /// <summary>
        /// Raised after every alert entry is added, with null EventArgs, so handlers must not read
        /// the args.
        /// </summary>
        public event EventHandler LogScreenPlayAudioFile;
        /// <summary>
        /// Carries the translated alert sentence built in AddLogMessage, so subscribers can show it
        /// elsewhere as text.
        /// </summary>
        public event EventHandler<FilterLogEventArgs> LogScreenTextMessage;

        private Color borderColor;
        private Color borderContentColor;
        private Color backColor;
        /// <summary>
        /// Fill color for the title band; the constructor sets it equal to backColor.
        /// </summary>
        private Color grip2BackColor;
        private FontMapper fmFont;
        private Color titleForeColor;
        /// <summary>
        /// Translated title text drawn by DrawTitle; set once in the constructor.
        /// </summary>
        private string ChartTitle;

        private InnerButton btnClose;
        private InnerButton btnSettings;

        public CustomGrid CustomIGrid1;
        /// <summary>
        /// Owning screen; it supplies the auto-link color and performs the auto-link when a row is
        /// picked.
        /// </summary>
        private MarketWatchScreen prntForm;

        public ContextMenuSymbolControl ContextMenuSymbol;
        public FlatContextMenuSubItem ContextMenuSymbol_ClearLog;
        public FlatContextMenuSubItem ContextMenuSymbol_PropertiesItem;
        public FlatContextMenuSubItem ContextMenuSymbol_CloseItem;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// True only when RightToLeft is exactly Yes; Inherit and No both count as left to right,
        /// and the layout, title and cell drawing branch on this.
        /// </summary>
        public bool IsRightToLeft
        {
            get
            {
                return this.RightToLeft == System.Windows.Forms.RightToLeft.Yes;
            }
        }
        #endregion

        #region "Constructor 1"
        /// <summary>
        /// Reads all colors and the font from the current theme once, so a later theme change is
        /// not picked up by this instance. Any exception is logged and not rethrown, so the caller
        /// still gets the form back.
        /// </summary>
        public MarketWatchScreenLog(MarketWatchScreen prntForm)
        {
            try
            {
                this.prntForm = prntForm;
                borderColor = ObtaRia.Main.CurrentTheme.ChildForm_BorderColor;
                borderContentColor = ObtaRia.Main.CurrentTheme.ChildForm_ContentBorderColor;
                backColor = ObtaRia.Main.CurrentTheme.ChildForm_TitleBackColor4;
                grip2BackColor = backColor;

                fmFont = ObtaRia.Main.CurrentTheme.SmallFont;

                titleForeColor = ObtaRia.Main.CurrentTheme.ChildForm_TitleForeColor;

                // Double-buffered user painting, so OnPaint draws the whole window with no
                // separate background erase.
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);

                this.AutoScaleMode = AutoScaleMode.None;
                // Top padding of 23 (4 plus the 19 px title) and bottom of 5 keep the docked grid
                // out of the title band and the border that DoPaintMe draws.
                this.Padding = new Padding(4, 4 + 19, 4, 4 + 1);

                // InitializeComponent runs after the AutoScaleMode assignment above, so its Font
                // value is the one that stays in effect.
                InitializeComponent();

                btnClose = new InnerButton();
                // The inactive look is the same theme image at half opacity, while active and
                // highlighted use it unchanged.
                btnClose.InactiveImage = DrawingUtils.CreateAlphaImage(ObtaRia.Main.CurrentTheme.Chart_Mini_Toolbar_Close_Image, 0.5f);
                btnClose.ActiveImage = ObtaRia.Main.CurrentTheme.Chart_Mini_Toolbar_Close_Image;
                btnClose.HighlightedImage = ObtaRia.Main.CurrentTheme.Chart_Mini_Toolbar_Close_Image;
                btnClose.Click += btnClose_Click;
                this.Controls.Add(btnClose);

                btnSettings = new InnerButton();
                btnSettings.InactiveImage = DrawingUtils.CreateAlphaImage(ObtaRia.Main.CurrentTheme.Chart_Mini_Toolbar_Settings_Image, 0.5f);
                btnSettings.ActiveImage = ObtaRia.Main.CurrentTheme.Chart_Mini_Toolbar_Settings_Image;
                btnSettings.HighlightedImage = ObtaRia.Main.CurrentTheme.Chart_Mini_Toolbar_Settings_Image;
                btnSettings.Click += btnSettings_Click;
                this.Controls.Add(btnSettings);

                #region Init Grid & Events
                this.CustomIGrid1 = new CustomGrid();
                this.CustomIGrid1.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.System;
                // Docked Fill inside the form's Padding, so the grid takes all space below the
                // title band.
                this.CustomIGrid1.Dock = DockStyle.Fill;
                this.CustomIGrid1.HotTracking = false;
                this.CustomIGrid1.RowHeader.Width = 19;
                this.CustomIGrid1.Location = new Point(0, 19 + 11);
                this.CustomIGrid1.Name = "MarketWatchLogIGrid";
                this.CustomIGrid1.PageCapacity = 300;
                this.CustomIGrid1.SelCellsForeColor = System.Drawing.Color.Empty;
                this.CustomIGrid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
                this.CustomIGrid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
                this.CustomIGrid1.SingleClickEdit = true;
                this.CustomIGrid1.Size = new System.Drawing.Size(975, 379);
                this.CustomIGrid1.TabIndex = 6;
                this.CustomIGrid1.TreeCol = null;
                this.CustomIGrid1.TreeLines.Color = System.Drawing.SystemColors.WindowText;
                // Resizing the grid recomputes the message column width in DoResize.
                this.CustomIGrid1.Resize += CustomIGrid1_Resize;
                this.CustomIGrid1.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
                // Only the message column has custom foreground drawing enabled (set in
                // InitMainGrid), where this handler paints the status dot and text.
                this.CustomIGrid1.CustomDrawCellForeground += CustomIGrid1_CustomDrawCellForeground;
                this.CustomIGrid1.KeyUp += IGrid1_KeyUp;
                this.CustomIGrid1.MouseDown += IGrid1_MouseDown;
                this.Controls.Add(this.CustomIGrid1);


                // Arabic mode flips the whole form right to left, which changes button placement,
                // title alignment and cell drawing.
                if (Common.GlobalFlags.IsArabic)
                {
                    this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                }

                #endregion

                this.ChartTitle = TcTextTranslation.ArabizingFormText("Market Activity Log", 92);

                // The menu is attached to the grid here, before Load, so it exists even though the
                // columns do not yet.
                BuildContextMenuSymbol();

                // Button placement and grid columns wait for Load, when the form has its real
                // size.
                this.Load += MDI_Child_MarketWatch_Log_Load;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Lays out the close button then the settings button along the top at y 3, each image
        /// width apart plus a gap. In left-to-right mode the first one starts at the right edge and
        /// each next one moves left; in right-to-left mode they start at the left padding and move
        /// right. Buttons with no inactive image are skipped and take no space.
        /// </summary>
        protected void LocateControlBoxButtons()
        {
            try
            {
                InnerButton[] ctrlsToLocate = new InnerButton[] { btnClose, btnSettings };
                int x_loc;
                if (IsRightToLeft)
                {
                    x_loc = this.Padding.Left;
                    foreach (var ctrlToLocate in ctrlsToLocate)
                    {
                        if (ctrlToLocate != null && ctrlToLocate.InactiveImage != null)
                        {
                            ctrlToLocate.Location = new Point(x_loc, (3));
                            // Right-to-left step: next x is previous x plus image width minus 1,
                            // plus 4. With left padding 4 and a 16 px image, close sits at 4 and
                            // settings at 23.
                            x_loc = ctrlToLocate.Location.X + ctrlToLocate.InactiveImage.Width - 1;
                            x_loc = x_loc + 4;
                        }
                    }

                    // Anchored left so they stay on the left edge when the form is resized after
                    // layout.
                    this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    this.btnSettings.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                }
                else
                {
                    int x_loc2 = -1;
                    foreach (var ctrlToLocate in ctrlsToLocate)
                    {
                        if (ctrlToLocate != null && ctrlToLocate.InactiveImage != null)
                        {
                            // Only the first drawn button is measured from the right edge; later
                            // ones are placed relative to the previous one.
                            if (x_loc2 == -1)
                            {
                                x_loc2 = this.ClientRectangle.Width - ctrlToLocate.InactiveImage.Width - this.Padding.Right;
                            }

                            ctrlToLocate.Location = new Point(x_loc2, (3));
                            // Left-to-right step subtracts the just-placed button's width, minus 1
                            // and 4. With client width 400, right padding 4 and 16 px images,
                            // close sits at 380 and settings at 359.
                            x_loc2 = ctrlToLocate.Location.X - ctrlToLocate.InactiveImage.Width - 1;
                            x_loc2 = x_loc2 - 4;
                        }
                    }

                    // Anchored right so the buttons follow the right edge as the form widens or
                    // narrows.
                    this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    this.btnSettings.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Shared by the title settings button and the "Properties" menu item; it logs the action
        /// and only raises LogScreenSettings.
        /// </summary>
        private void btnSettings_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.MarketWatch_Tools, "", "");
                if (LogScreenSettings != null)
                {
                    LogScreenSettings(this, e);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs once when the form loads: buttons are placed against the loaded client width, then
        /// the columns are created, which turns on the log methods guarded by a column count check.
        /// </summary>
        private void MDI_Child_MarketWatch_Log_Load(object sender, EventArgs e)
        {
            try
            {
                LocateControlBoxButtons();
                InitMainGrid();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Shared by the title close button and the menu close item; it only raises
        /// LogScreenClosing.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                if (LogScreenClosing != null)
                {
                    LogScreenClosing(this, e);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion
        #region Grid
        /// <summary>
        /// Sets each cell's colors as it is drawn: first the defaults, then an odd/even choice,
        /// then a full override for settings-change rows.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                EvteRio.Windows.iGridLib.Collections.iGCell cell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
                // Parity is counted from the bottom of the grid. With 5 rows, row 0 gives 5 (odd)
                // and row 1 gives 4 (even).
                int rowNumber = this.CustomIGrid1.Rows.Count - e.RowIndex;


                // Change the CellStyle for cell style
                e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
                e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

                // Helper built from the two default column back colors and the shared default font
                // color; only its odd/even properties are used below.
                clsMarketWatchColumnColor customColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                                        ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                                        ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                                        ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

                e.ForeColor = (rowNumber % 2) != 0 ? customColumnColor.Odd_ForeColor : customColumnColor.Even_ForeColor;
                e.BackColor = (rowNumber % 2) != 0 ? customColumnColor.Odd_BackColor : customColumnColor.Even_BackColor;

                // Rows added by MarketWatchSettingsChanged have keys starting with this prefix and
                // take the theme's special-trade colors instead of the alternation.
                if (!string.IsNullOrEmpty(cell.RowKey) && cell.RowKey.StartsWith("MarketWatchChanged"))
                {
                    e.BackColor = ObtaRia.Main.CurrentTheme.CompanyTrades_SpecialTrade_BackColor;
                    e.ForeColor = ObtaRia.Main.CurrentTheme.CompanyTrades_SpecialTrade_FontColor;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Draws the message column's foreground by hand: a colored dot, then the text shifted
        /// right of it. Other columns pass through untouched. The original smoothing mode is
        /// restored in finally, so the grid's own drawing is not left anti-aliased even when an
        /// exception is logged.
        /// </summary>
        private void CustomIGrid1_CustomDrawCellForeground(object sender, EvteRio.Windows.iGridLib.iGCustomDrawCellEventArgs e)
        {
            System.Drawing.Drawing2D.SmoothingMode oldSmothingMode = e.Graphics.SmoothingMode;
            try
            {
                // Default text indent; it becomes 25 once the dot is drawn, leaving room for the
                // 15 px dot placed 5 px in.
                int columnIndent = 5;

                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                EvteRio.Windows.iGridLib.Collections.iGCell cell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
                if (cell.ColKey == "ColLastChartMessage")
                {
                    // 15x15 dot 5 px from the cell's left edge, centered vertically. For a cell 21
                    // px high the top is Bounds.Y + 3.
                    Rectangle rect_Alarm = new Rectangle(e.Bounds.X + 5, (int)(e.Bounds.Y + (e.Bounds.Height - 15) / 2d), 15, 15);
                    // Adjusted for right-to-left through DrawingUtils.rtl with the cell bounds.
                    rect_Alarm = Common.DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, rect_Alarm, e.Bounds);

                    // The dot color comes from the marker AddLogMessage stores in AuxValue: one
                    // theme color for logged alerts, another for alerts not logged. Any other
                    // marker leaves it Transparent, so the fill shows nothing.
                    Color colorAlarm = Color.Transparent;
                    if (ConversionUtils.ToString(cell.AuxValue) == "Color_MarketAlarms_Actions_AG")
                    {
                        colorAlarm = ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_AG_Color;
                    }
                    else if (ConversionUtils.ToString(cell.AuxValue) == "Color_MarketAlarms_Actions_Min")
                    {
                        colorAlarm = ObtaRia.Main.CurrentTheme.MarketAlarms_Actions_Min_Color;
                    }

                    using (SolidBrush colorAlarmsBrush = new SolidBrush(colorAlarm))
                    {
                        e.Graphics.FillEllipse(colorAlarmsBrush, rect_Alarm);
                    }

                    columnIndent = 25;

                    clsMarketWatchColumnColor customColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

                    Color foreColor = cell.ForeColor;
                    // Parity here uses the row index itself, not the count-from-bottom number used
                    // in IGrid1_CellDynamicFormatting.
                    if ((e.RowIndex % 2) == 0)
                    {
                        foreColor = customColumnColor.Even_ForeColor;
                    }
                    else
                    {
                        foreColor = customColumnColor.Odd_ForeColor;
                    }

                    // A selected row always uses the grid's selected-row font color, overriding
                    // the odd/even color.
                    if (this.CustomIGrid1.Rows[e.RowIndex].Selected)
                    {
                        foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
                    }

                    Rectangle rect = new Rectangle(e.Bounds.X + columnIndent, e.Bounds.Y, e.Bounds.Width - columnIndent, e.Bounds.Height);
                    rect = Common.DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, rect, e.Bounds);
                    StringFormat stringFormat = null;
                    // No-wrap text that is vertically centered and near-aligned, with the
                    // right-to-left flag added in Arabic mode, so long messages are cut off at the
                    // cell edge.
                    stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoFormatMeasure_Fit, StringAlignment.Near,
                        StringAlignment.Center, RightToLeft == RightToLeft.Yes ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap
                        : StringFormatFlags.NoWrap);

                    using (SolidBrush dataBrush = new SolidBrush(foreColor))
                    {
                        TextUtils.DrawString(e.Graphics, ConversionUtils.ToString(cell.Value), this.CustomIGrid1.Font, dataBrush, rect, stringFormat, false);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                e.Graphics.SmoothingMode = oldSmothingMode;
            }
        }

        /// <summary>
        /// Creates the four columns in display order: time, symbol name, chart-message text
        /// (LogoCol) and the custom-drawn status message. It also hides both headers and copies
        /// gridline and selection colors from the application grid settings. It runs once from the
        /// Load handler; calling it again would add the columns a second time.
        /// </summary>
        private void InitMainGrid()
        {
            try
            {
                // The 153 px width here is replaced by 80 as soon as DoResize runs.
                EvteRio.Windows.iGridLib.Collections.iGCol PriceTimeCol = this.CustomIGrid1.AddDefaultColumn("ColPriceTime", TcTextTranslation.ArabizingFormText("Time (New York)", 93), 153, false, false, false);
                PriceTimeCol.AllowSizing = false;
                PriceTimeCol.AllowMoving = false;
                PriceTimeCol.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
                PriceTimeCol.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;

                EvteRio.Windows.iGridLib.Collections.iGCol SymbolCol = this.CustomIGrid1.AddDefaultColumn("ColSymbol",
                                                                        TcTextTranslation.ArabizingFormText("Symbol", 101), 100, false, false, false);
                SymbolCol.AllowSizing = false;
                SymbolCol.AllowMoving = false;
                SymbolCol.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
                SymbolCol.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;

                EvteRio.Windows.iGridLib.Collections.iGCol LogoCol = this.CustomIGrid1.AddDefaultColumn("LogoCol",
                                                                        "", 100, false, false, false);
                LogoCol.AllowSizing = false;
                LogoCol.AllowMoving = false;
                LogoCol.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
                LogoCol.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;

                EvteRio.Windows.iGridLib.Collections.iGCol LastChartMessageCol = this.CustomIGrid1.AddDefaultColumn("ColLastChartMessage",
                                                                        TcTextTranslation.ArabizingFormText("Message", 94), 100, false, false, false);
                LastChartMessageCol.AllowSizing = false;
                LastChartMessageCol.AllowMoving = false;
                // Enables the CustomDrawCellForeground handler for this column only.
                LastChartMessageCol.CellStyle.CustomDrawFlags = EvteRio.Windows.iGridLib.iGCustomDrawFlags.Foreground;
                LastChartMessageCol.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
                LastChartMessageCol.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;

                // The header and row header are hidden, so the log shows only data rows.
                this.CustomIGrid1.Header.Visible = false;
                this.CustomIGrid1.Header.AllowPress = false;
                this.CustomIGrid1.RowHeader.Visible = false;

                this.CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
                this.CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
                this.CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
                this.CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

                // Selection colors come from application settings once at load and are not
                // refreshed later.
                this.CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
                this.CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
                this.CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
                this.CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

                this.CustomIGrid1.Refresh();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The grid's Resize fires while the form is built, before any column exists; DoResize
        /// guards for that.
        /// </summary>
        protected void CustomIGrid1_Resize(object sender, EventArgs e)
        {
            DoResize();
        }

        /// <summary>
        /// Fixes time at 80 px and symbol at 160 px and gives the message column the rest of the
        /// form width, minus the vertical scrollbar when shown and an 8 px margin. For a 600 px
        /// form with a 17 px scrollbar that is 583 - 80 - 160 - 8 = 335. LogoCol keeps its width
        /// from InitMainGrid.
        /// </summary>
        public void DoResize()
        {
            try
            {
                // Without columns the name lookups below would fail, so it does nothing until
                // InitMainGrid has run.
                if (this.CustomIGrid1.Cols.Count < 1)
                {
                    return;
                }

                var totalW = this.Width;
                if (this.CustomIGrid1.VScrollBar.Visible)
                {
                    totalW -= this.CustomIGrid1.VScrollBar.Width;
                }
                this.CustomIGrid1.Cols["ColPriceTime"].Width = 80;
                this.CustomIGrid1.Cols["ColSymbol"].Width = 160;

                int lastChartMessage_W = totalW - 80 - 160 - 8;
                // A form narrower than 248 px (about 248 plus the scrollbar when shown) would give
                // a negative width, so the message column is clamped to 0.
                if (lastChartMessage_W < 0)
                {
                    lastChartMessage_W = 0;
                }
                this.CustomIGrid1.Cols["ColLastChartMessage"].Width = lastChartMessage_W;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion
        #region "Paint And Resize"
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The border, title band and button area depend on the full size, so the whole form is
            // repainted on every resize.
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting is handed to DrawingUtils.paintMe with this form as its IPainter.
            DrawingUtils.paintMe(this, e);
        }
        /// <summary>
        /// Paints, in order: the background, the outer border with a line under the title band, the
        /// inner content border, then the title. base.OnPaint is called last, so Paint event
        /// handlers draw on top.
        /// </summary>
        public virtual void DoPaintMe(PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                using (SolidBrush backColorBrush = new SolidBrush(backColor))
                {
                    g.FillRectangle(backColorBrush, this.ClientRectangle);
                }

                // Width and height are reduced by 1 because DrawRectangle draws one pixel past the
                // given size.
                Rectangle clientRectangle = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
                using (Pen borderPen = new Pen(this.borderColor))
                {
                    g.DrawRectangle(borderPen, clientRectangle);
                    // Separator under the title band at y + 21, just below the 20 px band that
                    // DrawTitle fills from y 1.
                    g.DrawLine(borderPen,
                        new Point((clientRectangle.X + 1), (clientRectangle.Y + 1) + 20),
                        new Point((clientRectangle.X + clientRectangle.Width - 1), (clientRectangle.Y + 1) + 20));
                }

                // Content frame 4 px in from the left, starting 2 px below the top padding (y 25),
                // 9 px narrower than the client area and Padding.Top + Padding.Bottom + 2 = 30 px
                // shorter.
                Rectangle contentRectangle = new Rectangle(ClientRectangle.X + 4, (ClientRectangle.Y + this.Padding.Top) + 2, ClientRectangle.Width - 9, ClientRectangle.Height - this.Padding.Bottom - (this.Padding.Top) - 2);
                using (Pen borderPen = new Pen(this.borderContentColor))
                {
                    g.DrawRectangle(borderPen, contentRectangle);
                }


                DrawTitle(g);

                base.OnPaint(e);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Fills the 20 px title band, then draws the title in a 21 px high box. The box starts 10
        /// px in (30 px in right-to-left mode) and is 40 px narrower than the form, which keeps the
        /// text off the button corner. With a 400 px form it spans 10 to 370, or 30 to 390 in
        /// right-to-left mode.
        /// </summary>
        private void DrawTitle(Graphics g)
        {
            try
            {
                Rectangle backTitleRectangle = new Rectangle(this.ClientRectangle.X + 1, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - 2, 20);
                using (SolidBrush backTitleBrush = new SolidBrush(grip2BackColor))
                {
                    g.FillRectangle(backTitleBrush, backTitleRectangle);
                }


                int indent = 10;
                StringFormat stringFormat = null;
                if (IsRightToLeft)
                {
                    stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoFormatMeasure_Fit, StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                }
                else
                {
                    stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoFormatMeasure_Fit, StringAlignment.Near, StringAlignment.Center);
                }

                if (IsRightToLeft)
                {
                    Rectangle chartTitleREct = new Rectangle((indent * 3), 1, this.Width - indent * 4, 21);
                    using (SolidBrush titleBrush = new SolidBrush(titleForeColor))
                    {
                        TextUtils.DrawString(g, this.ChartTitle, fmFont.Font, titleBrush, chartTitleREct, stringFormat, false);
                    }
                }
                else
                {
                    Rectangle chartTitleREct = new Rectangle(indent, 1, this.Width - indent * 4, 21);
                    using (SolidBrush titleBrush = new SolidBrush(titleForeColor))
                    {
                        TextUtils.DrawString(g, this.ChartTitle, fmFont.Font, titleBrush, chartTitleREct, stringFormat, false);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Log Messages
        /// <summary>
        /// Logs one alert hit: a new row at the top with the local time, company name, chart
        /// message and a status line naming the filter. isCompanyVisible chooses between the
        /// "Logged" and "Not Logged" wording and dot color. It then trims the oldest row, raises
        /// the text and audio events and resizes the message column. update must carry CompanyInfo,
        /// and ChangedData and FullData must be present.
        /// </summary>
        public void AddLogMessage(string filterName, bool isCompanyVisible, QuoteMessage update)
        {
            try
            {

                // Before Load has built the columns, alerts are dropped and not queued.
                if (this.CustomIGrid1.Cols.Count == 0)
                {
                    return;
                }

                // The "Log is Empty" placeholder left by ClearLog is removed before the first real
                // entry.
                if (this.CustomIGrid1.Rows.Count > 0 && !string.IsNullOrEmpty(this.CustomIGrid1.Rows[0].Key) && this.CustomIGrid1.Rows[0].Key == "EmptyLogRow")
                {
                    this.CustomIGrid1.Rows.RemoveAt(0);
                }

                EvteRio.Windows.iGridLib.iGRow currentRow = this.CustomIGrid1.Rows.Insert(0);
                // The key is the symbol; GetCompanySymbol and ChangedRow read it back for menu
                // actions and auto-link.
                currentRow.Key = update.CompanyInfo.Symbol;
                currentRow.Cells["ColPriceTime"].Value = Common.ConversionUtils.ToString(DateTime.Now, "HH:mm:ss");
                currentRow.Cells["ColSymbol"].Value = update.CompanyInfo.Name;

                // The chart message from this update's changed data is preferred; the full
                // snapshot is the fallback. If neither has it, LogoCol stays empty.
                if (update.ChangedData.ContainsKey(TickerChartLive.Services.Quotes.FullQuoteStrings.LastChartMessage))
                {
                    currentRow.Cells["LogoCol"].Value = update.ChangedData[TickerChartLive.Services.Quotes.FullQuoteStrings.LastChartMessage].FormattedValue;
                }
                else if (update.FullData.ContainsKey(TickerChartLive.Services.Quotes.FullQuoteStrings.LastChartMessage))
                {                    
                    currentRow.Cells["LogoCol"].Value = update.FullData[TickerChartLive.Services.Quotes.FullQuoteStrings.LastChartMessage].FormattedValue;
                }

                string loggedMsgLine = TcTextTranslation.ArabizingFormText("Logged for {0} AutoAlert", 95);
                if (!isCompanyVisible)
                {
                    loggedMsgLine = TcTextTranslation.ArabizingFormText("Not Logged for {0} AutoAlert", 96);
                }

                currentRow.Cells["ColLastChartMessage"].Value = string.Format(loggedMsgLine, filterName); 
                // This marker string is what CustomIGrid1_CustomDrawCellForeground matches to pick
                // the dot color.
                currentRow.Cells["ColLastChartMessage"].AuxValue = isCompanyVisible? "Color_MarketAlarms_Actions_AG" : "Color_MarketAlarms_Actions_Min";


                // One row is added per call, so removing the single bottom (oldest) row keeps the
                // log at 1000 rows at most. With 1000 rows, the insert makes 1001 and index 1000
                // is dropped.
                if (this.CustomIGrid1.Rows.Count > 1000)
                {
                    this.CustomIGrid1.Rows.RemoveAt(this.CustomIGrid1.Rows.Count - 1);
                }
                
                // The sentence is built from the company name just stored in the symbol cell, not
                // from the key.
                string columnSymText = string.Format(TcTextTranslation.ArabizingFormText("Market Alert has been detected  ({0}) "
                                                                                        , 111), currentRow.Cells["ColSymbol"].Value);
                if (!isCompanyVisible)
                {
                    columnSymText = string.Format(TcTextTranslation.ArabizingFormText("Not Meet Criteria of Market Alert Filter, Market Alert has been detected  ({0}) "
                                                                                        , 112), currentRow.Cells["ColSymbol"].Value);
                }

                AddedLogMessage(columnSymText);

                // A new row can make the vertical scrollbar appear, which changes the width left
                // for the message column.
                DoResize();

                PlayAudioFile();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Raises LogScreenTextMessage with the given text; unlike the other event raisers it has
        /// no try/catch, so a subscriber's exception reaches AddLogMessage's handler.
        /// </summary>
        private void AddedLogMessage(string logMessage)
        {
            if (LogScreenTextMessage != null)
            {
                LogScreenTextMessage(this, new FilterLogEventArgs(logMessage));
            }
        }

        /// <summary>
        /// Signature matches EventHandler so it can be wired directly to the "Clear Log" menu item.
        /// It removes every row and inserts a single "EmptyLogRow" placeholder that the next entry
        /// removes. It does nothing before the columns exist.
        /// </summary>
        public void ClearLog(object sender, EventArgs e)
        {
            try
            {
                if (this.CustomIGrid1.Cols.Count == 0)
                {
                    return;
                }

                this.CustomIGrid1.Rows.Clear();

                EvteRio.Windows.iGridLib.iGRow currentRow = this.CustomIGrid1.Rows.Insert(0);
                currentRow.Key = "EmptyLogRow";                
                currentRow.Cells["ColPriceTime"].Value = "";
                // The placeholder has no symbol, so menu and auto-link actions on it get no symbol
                // from GetCompanySymbol.
                currentRow.Cells["ColLastChartMessage"].Value = TcTextTranslation.ArabizingFormText("Log is Empty", 97); 

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Adds a settings-changed row at the top with the time and a fixed message, using the same
        /// placeholder removal and 1000-row trim as AddLogMessage. It has no try/catch, so
        /// exceptions reach the caller.
        /// </summary>
        public void MarketWatchSettingsChanged()
        {
            if (this.CustomIGrid1.Cols.Count == 0)
            {
                return;
            }

            if (this.CustomIGrid1.Rows.Count > 0 && !string.IsNullOrEmpty(this.CustomIGrid1.Rows[0].Key) && this.CustomIGrid1.Rows[0].Key == "EmptyLogRow")
            {
                this.CustomIGrid1.Rows.RemoveAt(0);
            }

            EvteRio.Windows.iGridLib.iGRow currentRow = this.CustomIGrid1.Rows.Insert(0);
            // The "MarketWatchChanged" prefix makes IGrid1_CellDynamicFormatting paint the row in
            // special colors and GetCompanySymbol return null. The current time is appended after
            // the prefix.
            currentRow.Key = "MarketWatchChanged_" + Common.ConversionUtils.ToString(DateTime.Now);

            string currentValue = TcTextTranslation.ArabizingFormText("Market Watch Settings has been changed", 109);

            currentRow.Cells["ColPriceTime"].Value = Common.ConversionUtils.ToString(System.DateTime.Now, "HH:mm:ss");
            currentRow.Cells["ColLastChartMessage"].Value = currentValue;

            if (this.CustomIGrid1.Rows.Count > 1000)
            {
                this.CustomIGrid1.Rows.RemoveAt(this.CustomIGrid1.Rows.Count - 1);
            }

            DoResize();
        }

        /// <summary>
        /// Raises LogScreenPlayAudioFile; the sound itself is left to subscribers.
        /// </summary>
        private void PlayAudioFile()
        {
            try
            {
                if (this.LogScreenPlayAudioFile != null)
                {
                    this.LogScreenPlayAudioFile(this, null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion
        #region "ContextMenu"
        /// <summary>
        /// Builds the grid's right-click menu: company name, open-in-screen and broker items from
        /// the control, then Clear Log, Properties and Close. Properties and Close reuse the title
        /// button handlers, so both paths raise the same events.
        /// </summary>
        public void BuildContextMenuSymbol()
        {
            try
            {
                this.ContextMenuSymbol = new ContextMenuSymbolControl(175, this);

                // The Opening check cancels the menu when no row is under the mouse.
                this.ContextMenuSymbol.Opening += this.ContextMenuSymbolOpening;
                this.CustomIGrid1.ContextMenuStrip = this.ContextMenuSymbol;

                this.ContextMenuSymbol.AddItem_CompanyNameItem();

                this.ContextMenuSymbol.AddItem_OpenInScreenItem();

                this.ContextMenuSymbol.AddItem_BrokerBuyAndSellItem();


                this.ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Clear Log", 107), null, null, new System.EventHandler(ClearLog));

                this.ContextMenuSymbol.AddSeparator();

                this.ContextMenuSymbol_PropertiesItem = this.ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Properties", 12), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, new System.EventHandler(btnSettings_Click));

                this.ContextMenuSymbol.AddSeparator();


                this.ContextMenuSymbol_CloseItem = this.ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Close Market Activity Log", 108), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null, new System.EventHandler(btnClose_Click));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Cancels the menu when the mouse Y is over no row or the grid has no rows, so the menu
        /// only opens over an existing entry.
        /// </summary>
        public void ContextMenuSymbolOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                EvteRio.Windows.iGridLib.iGRowCollection oneGridSelectedRows = this.CustomIGrid1.Rows;
                // Hit-tests the row under the last mouse position, not the current row.
                if (oneGridSelectedRows.FromY(this.CustomIGrid1.MouseLocation.Y) == null)
                {
                    e.Cancel = true;
                    return;
                }

                if (this.CustomIGrid1.Rows.Count == 0)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion
        #region "ISymbolInfo"
        /// <summary>
        /// Always a one-item list with the current row's symbol, which can be null for the
        /// placeholder or settings rows.
        /// </summary>
        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            return new System.Collections.Generic.List<string> { GetCompanySymbol() };
        }

        /// <summary>
        /// Reads the key of the current row. It returns null for an empty key, the "EmptyLogRow"
        /// placeholder and "MarketWatchChanged" rows, so only alert rows yield a symbol.
        /// </summary>
        public string GetCompanySymbol()
        {
            string _Symbol = this.CustomIGrid1.Rows[this.CustomIGrid1.CurRowIndex].Key;
            if (string.IsNullOrEmpty(_Symbol) || _Symbol == "EmptyLogRow" || _Symbol.StartsWith("MarketWatchChanged"))
            {
                return null;
            }
            else
            {
                return _Symbol;
            }
        }


        /// <summary>
        /// The log uses the parent screen's auto-link color, so it links together with that screen.
        /// </summary>
        public AutoLinkColor GetAutoLinkColor()
        {
            return this.prntForm.AutoLink;
        }

        /// <summary>
        /// The log keeps no price or watch list, so these members return null and SelectWatchlist
        /// does nothing.
        /// </summary>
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
            return this.CustomIGrid1;
        }

        public void SelectWatchlist(string watchlistID)
        {
        }
        #endregion

        /// <summary>
        /// Reacts on key release so the current row has already moved when the symbol is read.
        /// </summary>
        private void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                ChangedRow();
            }
        }

        /// <summary>
        /// Clicks outside any cell are ignored; only left clicks on a cell change the linked
        /// symbol.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.CustomIGrid1.Cells.FromPoint(e.X, e.Y) == null)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                ChangedRow();
            }
        }

        /// <summary>
        /// Sends the current row's key to the parent for auto-link. With no current row the key is
        /// an empty string, and nothing is sent unless MarketsInfoService reports the key as an
        /// authorized symbol.
        /// </summary>
        private void ChangedRow()
        {
            string _Symbol = "";

            if (this.CustomIGrid1.CurRow != null)
            {
                _Symbol = this.CustomIGrid1.CurRow.Key;
            }

            if (MarketsInfoService.Instance.SymbolIsAuthorized(_Symbol) == false)
            {
                return;
            }

            prntForm.PerformAutoLink(_Symbol);
        }

        /// <summary>
        /// Disposes the designer container when present, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "MarketWatchScreenLog";
        }
    }
}
