/*
 * Shows one order's details in three stacked sections inside a panel above an OK button: a ten-row
 * caption/value grid, a grid of execution legs, and a reject-reason grid that appears only when
 * the order has a reason. The constructor builds and styles every control with empty cells, and
 * data loads only when the Shown event fires. At that point the loading panel appears, FillData
 * writes values into the prepared cells, and a finally block hides the loading panel again.
 * FillData tags three cells with enum values in AuxValue so the information grid's formatting
 * handler can colour type, status and buy/sell text; the other two grids get plain row striping.
 * After filling, UpdateScreenAccordingToActions grows the legs and reject grids to fit their rows,
 * moves the reject section under the legs, and narrows everything when the panel scrolls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.TradeStation
{
    /// <summary>
    /// The dialog keeps the single order snapshot passed to its constructor; nothing in this class
    /// reloads it, so the values shown are those present when Shown fired.
    /// </summary>
    public class TradeStationOrderDetailsDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        /// <summary>
        /// Order given to the constructor and handed to FillData from the Shown handler. When it is
        /// null, FillData writes nothing and the grids keep the empty cells prepared during setup.
        /// </summary>
        private TickerChartLive.Services.Trading.TradeStation.TradeStationMyOrderInfo orderInfo;
        /// <summary>
        /// Holds every label and grid plus the loading panel. Its size comes from the dialog size,
        /// so the panel shows a vertical scroll bar only when the grown grids overflow it;
        /// UpdateScreenAccordingToActions checks for that case.
        /// </summary>
        internal FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel pnlContainer;
        internal FenvoVo.CustomControls.CustomLabel lblOrderTitle;
        /// <summary>
        /// Ten rows by four cells. In each row the first and third cells carry captions, and the
        /// second and fourth receive values in FillData.
        /// </summary>
        internal FenvoVo.CustomControls.CustomGridControl.CustomGrid gridOrderInformation;
        internal FenvoVo.CustomControls.CustomLabel lblOrderActions;
        /// <summary>
        /// One row per order leg. FillData inserts each row at the top, so the last leg in the
        /// array ends up first.
        /// </summary>
        internal FenvoVo.CustomControls.CustomGridControl.CustomGrid gridOrderActions;
        internal FenvoVo.CustomControls.CustomLabel lblRejectReason;
        /// <summary>
        /// Hidden until FillData finds a non-empty reject reason; it then gets exactly one wrapped
        /// row.
        /// </summary>
        internal FenvoVo.CustomControls.CustomGridControl.CustomGrid gridRejectReason;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOK;
        /// <summary>
        /// Docked to fill the container. OnShown shows it and FillData's finally block hides it,
        /// even when no data is written.
        /// </summary>
        internal FenvoVo.CustomControls.CustomLoadingPanel loadingPanel;
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Setup order matters. InitializeComponent sets the client size that InitDesigner reads
        /// through Width and Height to size every control, and the InitGrid methods need the grids
        /// InitDesigner creates. The title text must be assigned after InitDesigner, which
        /// otherwise overwrites it with its placeholder text.
        /// </summary>
        public TradeStationOrderDetailsDialog(TickerChartLive.Services.Trading.TradeStation.TradeStationMyOrderInfo orderInfo)
            : base()
        {
            bw.ajz.adtl();
            this.orderInfo = orderInfo;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.InitializeComponent();
            this.InitDesigner();

            // The dialog is fixed in size because all child bounds are computed once, from the
            // initial Width and Height.
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            // Both SetControlsDirection and UpdateLayout read the same Arabic flag: the first
            // switches the form to right-to-left, the second mirrors the OK button's x position.
            this.SetControlsDirection();
            this.SetControlsText();
            this.UpdateLayout();
            // Columns and empty rows are created now so that FillData can address information
            // cells by row index and key without adding rows there.
            this.InitGridOrderInformation();
            this.InitGridOrderActions();
            this.InitGridRejectReason();

            // Replaces the placeholder title set in InitDesigner with the translated prefix
            // followed by the order ID. This line reads orderInfo.OrderID, so the constructor
            // needs a non-null order even though FillData itself checks for null.
            this.lblOrderTitle.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1753100291 ^ -1753164259), 37) + orderInfo.OrderID;
            // Loading is deferred to Shown so the dialog is already visible, with its loading
            // image, when FillData runs.
            this.Shown += OnShown;
        }
        /// <summary>
        /// Creates and positions the child controls as a top-to-bottom chain: each label sits 20
        /// pixels below the grid above it, and each grid 2 pixels below its label. Any height
        /// change therefore has to be followed by moving the controls beneath it, as
        /// UpdateScreenAccordingToActions does for the reject section.
        /// </summary>
        private void InitDesigner()
        {
            this.pnlContainer = new FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel();
            this.lblOrderTitle = new FenvoVo.CustomControls.CustomLabel();
            this.gridOrderInformation = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
            this.lblOrderActions = new FenvoVo.CustomControls.CustomLabel();
            this.gridOrderActions = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
            this.lblRejectReason = new FenvoVo.CustomControls.CustomLabel();
            this.gridRejectReason = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
            this.btnOK = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.loadingPanel = new FenvoVo.CustomControls.CustomLoadingPanel();

            // Layout is suspended while bounds are assigned and resumed without an immediate pass;
            // PerformLayout at the end then runs a single layout.
            this.SuspendLayout();

            // Because the panel docks to Fill, its explicit location has no effect, and it covers
            // the whole container while shown.
            this.loadingPanel.Location = new System.Drawing.Point(0, 0);
            this.loadingPanel.Dock = System.Windows.Forms.DockStyle.Fill;

            this.lblOrderTitle.AutoSize = false;
            this.lblOrderTitle.Location = new System.Drawing.Point(14, 14);
            this.lblOrderTitle.Name = bv.ajj.tE1kD1vbB(1826026672 ^ 1826088286);
            // Widths follow the dialog width as it stands here, so InitializeComponent must
            // already have sized the form. Labels use Width - 45 and grids use Width - 35.
            this.lblOrderTitle.Size = new System.Drawing.Size(this.Width - 45, 35);
            this.lblOrderTitle.TabIndex = 26;
            this.lblOrderTitle.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -266236576), 37);
            this.lblOrderTitle.NonResizableFont = true;
            this.lblOrderTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOrderTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOrderTitle.LabelForeColor = ObtaRia.Main.CurrentTheme.TradeStation_OrderDetails_Label_ForeColor;
            this.lblOrderTitle.FontMapper = ObtaRia.Main.CurrentTheme.Header2BoldFont;

            // The y position chains from the title label: its Bottom is 14 + 35 = 49, so this grid
            // starts at 51.
            this.gridOrderInformation.Location = new System.Drawing.Point(this.Location.X + 15, lblOrderTitle.Bottom + 2);
            this.gridOrderInformation.Name = bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102875038);
            // Fixed at 352 pixels with both scroll bars disabled. The ten 35-pixel rows set in
            // InitGridOrderInformation take 350 of those pixels, so the rows never scroll.
            this.gridOrderInformation.Size = new System.Drawing.Size(this.Width - 35, 352);
            this.gridOrderInformation.TabIndex = 1;
            this.gridOrderInformation.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            this.gridOrderInformation.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            // Copies the grid's vertical gridline colour as it is at this moment, before
            // InitGridOrderInformation replaces that colour from application settings.
            this.gridOrderInformation.BorderColor = gridOrderInformation.VerticalGridlinesColor;
            this.gridOrderInformation.NonResizableFont = true;
            // This grid uses the handler that adds value-based colours on top of row striping; the
            // other two grids share the plain striping handler.
            this.gridOrderInformation.CellDynamicFormatting += OrderInformationGrid_CellDynamicFormatting;

            this.lblOrderActions.AutoSize = false;
            // Chained below the information grid, whose Bottom is 51 + 352 = 403, so this label
            // starts at y 423.
            this.lblOrderActions.Location = new System.Drawing.Point(14, gridOrderInformation.Bottom + 20);
            this.lblOrderActions.Name = bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072451774);
            this.lblOrderActions.Size = new System.Drawing.Size(this.Width - 45, 32);
            this.lblOrderActions.TabIndex = 26;
            this.lblOrderActions.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200521654), 39);
            this.lblOrderActions.NonResizableFont = true;
            this.lblOrderActions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOrderActions.LabelForeColor = ObtaRia.Main.CurrentTheme.TradeStation_OrderDetails_Label_ForeColor;
            this.lblOrderActions.FontMapper = ObtaRia.Main.CurrentTheme.Header2BoldFont;

            this.gridOrderActions.Location = new System.Drawing.Point(this.Location.X + 15, lblOrderActions.Bottom + 2);
            this.gridOrderActions.Name = bv.ajj.tE1kD1vbB(-1549677808 ^ -1549741744);
            // Starts at 37 pixels, room for the 35-pixel header set in InitGridOrderActions.
            // UpdateScreenAccordingToActions later adds 33 pixels per leg, matching the 33-pixel
            // default row height.
            this.gridOrderActions.Size = new System.Drawing.Size(this.Width - 35, 37);
            this.gridOrderActions.TabIndex = 1;
            this.gridOrderActions.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            this.gridOrderActions.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            this.gridOrderActions.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.OneSideLine;
            this.gridOrderActions.BorderColor = gridOrderActions.HorizontalGridlinesColor;
            this.gridOrderActions.NonResizableFont = true;
            this.gridOrderActions.CellDynamicFormatting += Grids_CellDynamicFormatting;

            this.lblRejectReason.AutoSize = false;
            // Placed here under the still-empty actions grid (label Bottom 455, grid 457 + 37 =
            // 494, so y 514). After legs are added, UpdateScreenAccordingToActions moves it again.
            this.lblRejectReason.Location = new System.Drawing.Point(14, gridOrderActions.Bottom + 20);
            this.lblRejectReason.Name = bv.ajj.tE1kD1vbB(240627106 ^ 240564166);
            this.lblRejectReason.Size = new System.Drawing.Size(this.Width - 45, 32);
            this.lblRejectReason.TabIndex = 26;
            this.lblRejectReason.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-2063618334 ^ -2063681790), 10);
            this.lblRejectReason.NonResizableFont = true;
            this.lblRejectReason.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRejectReason.LabelForeColor = ObtaRia.Main.CurrentTheme.TradeStation_OrderDetails_Label_ForeColor;
            this.lblRejectReason.FontMapper = ObtaRia.Main.CurrentTheme.Header2BoldFont;
            // The label and its grid stay hidden until FillData finds a reject reason.
            this.lblRejectReason.Visible = false;

            this.gridRejectReason.Location = new System.Drawing.Point(this.Location.X + 15, lblRejectReason.Bottom + 2);
            this.gridRejectReason.Name = bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -266236410);
            this.gridRejectReason.Size = new System.Drawing.Size(this.Width - 35, 37);
            this.gridRejectReason.TabIndex = 1;
            this.gridRejectReason.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            this.gridRejectReason.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            this.gridRejectReason.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.OneSideLine;
            this.gridRejectReason.BorderColor = gridOrderActions.HorizontalGridlinesColor;
            this.gridRejectReason.NonResizableFont = true;
            this.gridRejectReason.Visible = false;
            this.gridRejectReason.CellDynamicFormatting += Grids_CellDynamicFormatting;

			// RightToLeft is an ambient property. Setting No explicitly stops this grid from
			// inheriting Yes from an Arabic form, so the reason text keeps left-to-right layout.
			this.gridRejectReason.RightToLeft = RightToLeft.No;
			
            // The panel starts at y 35 and is 90 pixels shorter than the dialog, leaving space
            // above it and for the OK button row below it.
            this.pnlContainer.Location = new System.Drawing.Point(5, 35);
            this.pnlContainer.Size = new System.Drawing.Size(this.Width - 10, this.Height - 90);
            this.pnlContainer.BackColor = System.Drawing.Color.Transparent;

            this.pnlContainer.Controls.Add(this.lblOrderTitle);
            this.pnlContainer.Controls.Add(this.gridOrderInformation);
            this.pnlContainer.Controls.Add(this.lblOrderActions);
            this.pnlContainer.Controls.Add(this.gridOrderActions);
            this.pnlContainer.Controls.Add(this.lblRejectReason);
            this.pnlContainer.Controls.Add(this.gridRejectReason);
            this.pnlContainer.Controls.Add(this.loadingPanel);

            // Centred horizontally and placed 20 pixels below the panel's Bottom. In Arabic mode,
            // UpdateLayout later mirrors this x value.
            this.btnOK.Location = new System.Drawing.Point(this.Location.X + (this.Width / 2 - this.btnOK.Width / 2), this.pnlContainer.Bottom + 20);
            this.btnOK.Name = bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288133567);
            this.btnOK.Size = new System.Drawing.Size(75, 22);
            this.btnOK.TabIndex = 25;
            this.btnOK.NonResizableFont = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.Controls.Add(this.btnOK);
            // The button is added to the form itself, not to the panel, so it stays in place when
            // the panel scrolls.
            this.Controls.Add(this.pnlContainer);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Only Arabic mode changes the direction; otherwise the form keeps its default RightToLeft
        /// value.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic) return;
            this.RightToLeft = RightToLeft.Yes;
        }
        /// <summary>
        /// Sets the dialog caption and the OK button text from fixed keys, both passed through
        /// ArabizingFormText.
        /// </summary>
        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1494255005), 0);
            this.btnOK.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1503303668 ^ 1503366676), 1);
        }
        /// <summary>
        /// Mirrors the button's left offset to the right-hand side: new x = Width - button width -
        /// old x. For example, in a dialog 660 wide, a 75-pixel button at x 290 moves to 660 - 75 -
        /// 290 = 295.
        /// </summary>
        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic) return;
            this.btnOK.Location = new System.Drawing.Point(this.Width - this.btnOK.Size.Width - this.btnOK.Location.X, this.btnOK.Location.Y);
        }
        /// <summary>
        /// Turns the information grid into a fixed caption table with no column or row headers and
        /// ten pre-filled rows. Its four columns are non-sortable and non-resizable, with widths
        /// 112 + 158 + 104 + 188 = 562 pixels. Gridline and selection colours come from the
        /// application's grid colour settings.
        /// </summary>
        private void InitGridOrderInformation()
        {
            this.gridOrderInformation.Header.Visible = false;
            this.gridOrderInformation.RowHeader.Visible = false;
            this.gridOrderInformation.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.OneSideLine;
            this.gridOrderInformation.FollowGlobalSettings = false;

            this.AddColumnToGrid(this.gridOrderInformation, bv.ajj.tE1kD1vbB(1970562279 ^ 1970601449), "", 112, false, false);
            this.AddColumnToGrid(this.gridOrderInformation, bv.ajj.tE1kD1vbB(unchecked(-(473256990)) ^ -473287994), "", 158, false, false);
            this.AddColumnToGrid(this.gridOrderInformation, bv.ajj.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -484816358), "", 104, false, false);
            this.AddColumnToGrid(this.gridOrderInformation, bv.ajj.tE1kD1vbB(769030715 ^ 769091819), "", 188, false, false);

            this.gridOrderInformation.DefaultRow.Height = 35;
            // Gridlines are one pixel wide everywhere, including under the last row, except after
            // the last column, which gets none.
            this.gridOrderInformation.GridLines.Vertical.Width = 1;
            this.gridOrderInformation.GridLines.Horizontal.Width = 1;
            this.gridOrderInformation.GridLines.HorizontalLastRow.Width = 1;
            this.gridOrderInformation.GridLines.VerticalLastCol.Width = 0;

            this.gridOrderInformation.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
            this.gridOrderInformation.ScrollBarSettings.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
            this.gridOrderInformation.ScrollBarSettings.ForeColor = ObtaRia.Main.CurrentTheme.Grid_scrollbar_ForeColor;
            this.gridOrderInformation.ScrollBarSettings.UseXPStyles = false;
            // Selection is off and the focus rectangle is hidden. Together with the unselectable
            // cells from AddColumnToGrid, this makes the grid display-only.
            this.gridOrderInformation.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.None;
            this.gridOrderInformation.FocusRect = false;
            // Creates all ten rows up front. FillData addresses them by index 0 to 9 and never
            // adds rows to this grid.
            this.gridOrderInformation.Rows.Count = 10;

            // Each row sets captions in its first and third cells and blanks the second and
            // fourth. Any value FillData does not write stays blank.
            this.gridOrderInformation.Rows[0].Cells[bv.ajj.tE1kD1vbB(-407308164 ^ -407346830)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(-553394129 ^ -553453105), 7);
            this.gridOrderInformation.Rows[0].Cells[bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089864643)].Value = "";
            this.gridOrderInformation.Rows[0].Cells[bv.ajj.tE1kD1vbB(-1753100291 ^ -1753162425)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(unchecked(-1179424211 - 1439942225) ^ 1675541052), 6);
            this.gridOrderInformation.Rows[0].Cells[bv.ajj.tE1kD1vbB(1017330724 ^ 1017261812)].Value = "";

            this.gridOrderInformation.Rows[1].Cells[bv.ajj.tE1kD1vbB(-1755728575 ^ -1755763633)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(-1522168350 ^ -1522232318), 17);
            this.gridOrderInformation.Rows[1].Cells[bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072550788)].Value = "";
            this.gridOrderInformation.Rows[1].Cells[bv.ajj.tE1kD1vbB(1415024523 ^ 1414962481)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(-596274364 ^ -596342108), 62);
            this.gridOrderInformation.Rows[1].Cells[bv.ajj.tE1kD1vbB(-407308164 ^ -407246164)].Value = "";

            this.gridOrderInformation.Rows[2].Cells[bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -972452362)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(-850146419 ^ -850210195), 73);
            this.gridOrderInformation.Rows[2].Cells[bv.ajj.tE1kD1vbB(1334791235 ^ 1334826343)].Value = "";
            this.gridOrderInformation.Rows[2].Cells[bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200522992)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899146435), 13);
            this.gridOrderInformation.Rows[2].Cells[bv.ajj.tE1kD1vbB(-555537758 - -344161635 ^ -211305771)].Value = "";

            this.gridOrderInformation.Rows[3].Cells[bv.ajj.tE1kD1vbB(57449470 ^ 57410288)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(-338792315 - 1751041388 ^ -2089897223), 14);
            this.gridOrderInformation.Rows[3].Cells[bv.ajj.tE1kD1vbB(1367462090 ^ 1367427566)].Value = "";
            this.gridOrderInformation.Rows[3].Cells[bv.ajj.tE1kD1vbB(-1549677808 ^ -1549739606)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(326180897 ^ 326121921), 15);
            this.gridOrderInformation.Rows[3].Cells[bv.ajj.tE1kD1vbB(1481031353 - 2120149399 ^ -639186958)].Value = "";

            this.gridOrderInformation.Rows[4].Cells[bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996373281)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(169260964 ^ 169324100), 88);
            this.gridOrderInformation.Rows[4].Cells[bv.ajj.tE1kD1vbB(169260964 ^ 169225856)].Value = "";
            this.gridOrderInformation.Rows[4].Cells[bv.ajj.tE1kD1vbB(2102383723 ^ 2102314705)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(-1522168350 ^ -1522232318), 12);
            this.gridOrderInformation.Rows[4].Cells[bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51598288)].Value = "";

            this.gridOrderInformation.Rows[5].Cells[bv.ajj.tE1kD1vbB(-1681582116 ^ -1681551662)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955419451), 18);
            this.gridOrderInformation.Rows[5].Cells[bv.ajj.tE1kD1vbB(-1097170182 ^ -1097196578)].Value = "";
            this.gridOrderInformation.Rows[5].Cells[bv.ajj.tE1kD1vbB(-390272926 ^ -390202664)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(-655458288 ^ -655386128), 19);
            this.gridOrderInformation.Rows[5].Cells[bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979010943)].Value = "";

            this.gridOrderInformation.Rows[6].Cells[bv.ajj.tE1kD1vbB(1799940252 - 291367419 ^ 1508534191)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817241440), 20);
            this.gridOrderInformation.Rows[6].Cells[bv.ajj.tE1kD1vbB(766298353 ^ 766267861)].Value = "";
            this.gridOrderInformation.Rows[6].Cells[bv.ajj.tE1kD1vbB(-1460172869 << 3 ^ 1203580770)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102876272), 21);
            this.gridOrderInformation.Rows[6].Cells[bv.ajj.tE1kD1vbB(-1409005705 ^ -1408936537)].Value = "";

            this.gridOrderInformation.Rows[7].Cells[bv.ajj.tE1kD1vbB(-1391946383 ^ -1391981441)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(2107136034 ^ 2107195842), 64);
            this.gridOrderInformation.Rows[7].Cells[bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2095974948)].Value = "";
            this.gridOrderInformation.Rows[7].Cells[bv.ajj.tE1kD1vbB(-473256990 ^ -473188008)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083914848), 68);
            this.gridOrderInformation.Rows[7].Cells[bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 303954320)].Value = "";

            this.gridOrderInformation.Rows[8].Cells[bv.ajj.tE1kD1vbB(-596274364 ^ -596309430)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833895813), 65);
            this.gridOrderInformation.Rows[8].Cells[bv.ajj.tE1kD1vbB(1574807925 ^ 1574776913)].Value = "";
            this.gridOrderInformation.Rows[8].Cells[bv.ajj.tE1kD1vbB(546448557 - 294591704 ^ 251794799)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(784771252 ^ 784838996), 16);
            this.gridOrderInformation.Rows[8].Cells[bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 98469145)].Value = "";

            this.gridOrderInformation.Rows[9].Cells[bv.ajj.tE1kD1vbB(-685306186 ^ -2068419792 ^ 1402076296)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(351238485 ^ 351166645), 8);
            this.gridOrderInformation.Rows[9].Cells[bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251654929)].Value = "";
            this.gridOrderInformation.Rows[9].Cells[bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -67796002)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997959710), 9);
            this.gridOrderInformation.Rows[9].Cells[bv.ajj.tE1kD1vbB(1216118423 >> 6 ^ 18932522)].Value = "";

            // These gridline and selection colours are read only here, at construction, unlike the
            // stripe colours, which the formatting handlers read again on every call.
            this.gridOrderInformation.ShowVerticalGridlines = true;
            this.gridOrderInformation.VerticalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            this.gridOrderInformation.ShowHorizontalGridlines = true;
            this.gridOrderInformation.HorizontalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.gridOrderInformation.UseSelectionCustomSettings = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.gridOrderInformation.Grid_Selection_BackColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.gridOrderInformation.Grid_Selection_ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.gridOrderInformation.Grid_Selection_BorderColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }
        /// <summary>
        /// Wraps the grid's AddDefaultColumn, passing the column flags through and false as its
        /// last argument. It then applies one common style: default cell type, alphabetic sort
        /// type, non-read-only but unselectable cells aligned middle-left without trimming, and
        /// columns users cannot resize or move. The column is returned so callers can change its
        /// alignment afterwards.
        /// </summary>
        private EvteRio.Windows.iGridLib.Collections.iGCol AddColumnToGrid(FenvoVo.CustomControls.CustomGridControl.CustomGrid grid, string colKey, string colText, int colWidth, bool isNuermic, bool isSortable = true)
        {
            EvteRio.Windows.iGridLib.Collections.iGCol col = grid.AddDefaultColumn(colKey, colText, colWidth, isNuermic, isSortable, false);
            col.CellStyle.Type = EvteRio.Windows.iGridLib.iGCellType.Default;
            col.SortType = EvteRio.Windows.iGridLib.iGSortType.Alphabetic;
            col.CellStyle.ReadOnly = EvteRio.Windows.iGridLib.iGBool.False;
            // Cells cannot be selected. Every grid in this dialog also uses SelectionMode None, so
            // clicks highlight nothing.
            col.CellStyle.Selectable = EvteRio.Windows.iGridLib.iGBool.False;
            col.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            col.CellStyle.TextTrimming = EvteRio.Windows.iGridLib.iGStringTrimming.None;
            col.CellStyle.Enabled = EvteRio.Windows.iGridLib.iGBool.True;
            col.AllowSizing = false;
            col.AllowMoving = false;
            col.SortType = EvteRio.Windows.iGridLib.iGSortType.Alphabetic;
            return col;
        }

        /// <summary>
        /// Builds the five-column legs grid with a visible 35-pixel header and 33-pixel data rows.
        /// No rows are created here; FillData inserts one per leg. The column widths are 95 + 152 +
        /// 95 + 95 + 98 = 535 pixels, and header and cells are centred in every column.
        /// </summary>
        private void InitGridOrderActions()
        {
            this.gridOrderActions.RowHeader.Visible = false;
            this.gridOrderActions.FollowGlobalSettings = false;
            this.gridOrderActions.FocusRect = false;

            // Header clicks do nothing, which fits the columns being created as non-sortable.
            this.gridOrderActions.Header.AllowPress = false;

            this.gridOrderActions.GridLines.Vertical.Width = 1;
            this.gridOrderActions.GridLines.Horizontal.Width = 1;
            this.gridOrderActions.GridLines.HorizontalLastRow.Width = 1;
            this.gridOrderActions.GridLines.VerticalLastCol.Width = 0;

            this.gridOrderActions.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
            this.gridOrderActions.ScrollBarSettings.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
            this.gridOrderActions.ScrollBarSettings.ForeColor = ObtaRia.Main.CurrentTheme.Grid_scrollbar_ForeColor;
            this.gridOrderActions.ScrollBarSettings.UseXPStyles = false;
            this.gridOrderActions.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.None;

            // Every legs column is created with the numeric flag set to true, then both its header
            // and its cells are centred.
            EvteRio.Windows.iGridLib.Collections.iGCol col1 = AddColumnToGrid(this.gridOrderActions, bv.ajj.tE1kD1vbB(-2113494886 + 1348156814 ^ -765410174), TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(-(525581976) ^ -525510520), 11), 95, true, false);
            col1.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            col1.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            EvteRio.Windows.iGridLib.Collections.iGCol col2 = AddColumnToGrid(this.gridOrderActions, bv.ajj.tE1kD1vbB(-1391946383 ^ -1391882317), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1753100291 ^ -1753164259), 75), 152, true, false);
            col2.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            col2.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            EvteRio.Windows.iGridLib.Collections.iGCol col3 = AddColumnToGrid(this.gridOrderActions, bv.ajj.tE1kD1vbB(-1321574585 << 4 ^ 329576080), TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(1415024523 ^ 1414960747), 82), 95, true, false);
            col3.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            col3.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            EvteRio.Windows.iGridLib.Collections.iGCol col4 = AddColumnToGrid(this.gridOrderActions, bv.ajj.tE1kD1vbB(-1361941312 ^ -1361873352), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(107471329 ^ 2002015426 ^ 1899146435), 8), 95, true, false);
            col4.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            col4.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            EvteRio.Windows.iGridLib.Collections.iGCol col5 = AddColumnToGrid(this.gridOrderActions, bv.ajj.tE1kD1vbB(-1624486835 ^ -1624418469), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764920260), 9), 98, true, false);
            col5.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            col5.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;

            // The 35-pixel header fits inside the grid's initial 37-pixel height. The 33-pixel row
            // height set below is the same amount UpdateScreenAccordingToActions adds per leg.
            this.gridOrderActions.Header.Rows[0].Height = 35;
            this.gridOrderActions.Header_ForeColor = ObtaRia.Main.CurrentTheme.TradeStation_OrderDetails_Label_ForeColor;
            this.gridOrderActions.DefaultRow.Height = 33;


            this.gridOrderActions.ShowVerticalGridlines = true;
            this.gridOrderActions.VerticalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            this.gridOrderActions.ShowHorizontalGridlines = true;
            this.gridOrderActions.HorizontalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.gridOrderActions.UseSelectionCustomSettings = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.gridOrderActions.Grid_Selection_BackColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.gridOrderActions.Grid_Selection_ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.gridOrderActions.Grid_Selection_BorderColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }
        /// <summary>
        /// Builds a one-column grid with a 35-pixel header. Rows are added only when FillData finds
        /// a reject reason, and DoResize_gridRejectReason may later replace the column width set
        /// here.
        /// </summary>
        private void InitGridRejectReason()
        {
            this.gridRejectReason.RowHeader.Visible = false;
            this.gridRejectReason.FollowGlobalSettings = false;
            this.gridRejectReason.FocusRect = false;

            this.gridRejectReason.Header.AllowPress = false;

            this.gridRejectReason.GridLines.Vertical.Width = 1;
            this.gridRejectReason.GridLines.Horizontal.Width = 1;
            this.gridRejectReason.GridLines.HorizontalLastRow.Width = 1;
            this.gridRejectReason.GridLines.VerticalLastCol.Width = 0;

            this.gridRejectReason.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
            this.gridRejectReason.ScrollBarSettings.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
            this.gridRejectReason.ScrollBarSettings.ForeColor = ObtaRia.Main.CurrentTheme.Grid_scrollbar_ForeColor;
            this.gridRejectReason.ScrollBarSettings.UseXPStyles = false;
            this.gridRejectReason.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.None;

            // The column width is taken from the grid's current Width, so this must run after
            // InitDesigner has sized the grid.
            EvteRio.Windows.iGridLib.Collections.iGCol col1 = AddColumnToGrid(this.gridRejectReason, bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082730984), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(757968624 ^ 757905168), 10), this.gridRejectReason.Width, false, false);
            col1.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            // The header is centred, but the reason text is left-aligned because the row holds
            // wrapped text.
            col1.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;

            this.gridRejectReason.Header.Rows[0].Height = 35;
            this.gridRejectReason.Header_ForeColor = ObtaRia.Main.CurrentTheme.TradeStation_OrderDetails_Label_ForeColor;

            this.gridRejectReason.ShowVerticalGridlines = true;
            this.gridRejectReason.VerticalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            this.gridRejectReason.ShowHorizontalGridlines = true;
            this.gridRejectReason.HorizontalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.gridRejectReason.UseSelectionCustomSettings = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.gridRejectReason.Grid_Selection_BackColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.gridRejectReason.Grid_Selection_ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.gridRejectReason.Grid_Selection_BorderColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }
        /// <summary>
        /// Runs per cell when the grid paints. It first applies stripe colours, built fresh from
        /// the application grid colour settings on every call. It then looks at the exact type of
        /// the cell's AuxValue and overrides the text colour: blue for the order type, a colour per
        /// status group for the status, and a buy or other colour for the action. Cells without an
        /// AuxValue keep the stripe colours, so only the three cells FillData tags are recoloured.
        /// </summary>
        private void OrderInformationGrid_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
        {
            TickerChartLive_Properties.clsMarketWatchColumnColor theme = new TickerChartLive_Properties.clsMarketWatchColumnColor(
            TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
            TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

            // Row 0 and the other even rows get Odd_BackColor, and odd rows get Even_BackColor;
            // row 3, for example, gives 3 % 2 = 1 and so uses Even_BackColor.
            // Grids_CellDynamicFormatting produces the same background mapping.
            e.BackColor = (e.RowIndex % 2 == 0 ? theme.Odd_BackColor : theme.Even_BackColor);
            e.ForeColor = (e.RowIndex % 2 == 0 ? theme.Even_ForeColor : theme.Odd_ForeColor);

            // The cell is read through the sender, so the lookup works for whichever CustomGrid
            // raised the event.
            EvteRio.Windows.iGridLib.Collections.iGCell cell = ((FenvoVo.CustomControls.CustomGridControl.CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];
            // The null check must come first because calling GetType on null throws. The type
            // comparison is exact.
            if (cell.AuxValue != null && cell.AuxValue.GetType() == typeof(TickerChartLive_Properties.TradeStationOrderType))
            {
                e.ForeColor = ObtaRia.Main.CurrentTheme.Blue_Color;
                return;
            }
            else if (cell.AuxValue != null && cell.AuxValue.GetType() == typeof(TickerChartLive_Properties.TradeStationOrderStatus))
            {
                TickerChartLive_Properties.TradeStationOrderStatus status = (TickerChartLive_Properties.TradeStationOrderStatus)cell.AuxValue;

                // The status predicates are tested in this order and the first match wins. A
                // status accepted by more than one predicate takes the earlier colour, and a
                // status none accept keeps the stripe fore colour.
                if (TickerChartLive.Services.Trading.TradeStation.TradeStationService.Instance.Accounts.IsActiveOrder(status))
                {
                    e.ForeColor = ObtaRia.Main.CurrentTheme.TradeStation_MyOrders_Status_Received_ForeColor;
                    return;
                }
                else if (TickerChartLive.Services.Trading.TradeStation.TradeStationService.Instance.Accounts.IsInactiveOrder(status))
                {
                    e.ForeColor = ObtaRia.Main.CurrentTheme.TradeStation_MyOrders_Status_Expired_ForeColor;
                    return;
                }
                else if (TickerChartLive.Services.Trading.TradeStation.TradeStationService.Instance.Accounts.IsFilledOrder(status))
                {
                    e.ForeColor = ObtaRia.Main.CurrentTheme.TradeStation_MyOrders_Status_Filled_ForeColor;
                    return;
                }
                else if (TickerChartLive.Services.Trading.TradeStation.TradeStationService.Instance.Accounts.IsCancelledOrder(status))
                {
                    e.ForeColor = ObtaRia.Main.CurrentTheme.TradeStation_MyOrders_Status_Cancelled_ForeColor;
                    return;
                }
                else if (TickerChartLive.Services.Trading.TradeStation.TradeStationService.Instance.Accounts.IsRejectedOrder(status))
                {
                    e.ForeColor = ObtaRia.Main.CurrentTheme.TradeStation_MyOrders_Status_Rejected_ForeColor;
                    return;
                }
            }
            else if (cell.AuxValue != null && cell.AuxValue.GetType() == typeof(TickerChartLive_Properties.TradeStationOrderAction))
            {
                // Buy gets the price-up colour; every other action value, not only sell, gets the
                // price-down colour.
                if ((TickerChartLive_Properties.TradeStationOrderAction)cell.AuxValue == TickerChartLive_Properties.TradeStationOrderAction.Buy)
                {
					e.ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor; 
                }
                else
                {
					e.ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor; 
                }
                return;
            }
        }
        /// <summary>
        /// Plain striping for the legs and reject grids: row 0 gets Odd_BackColor, row 1
        /// Even_BackColor, and so on. The colours are re-read from settings on each call, so a
        /// settings change appears on the next repaint.
        /// </summary>
        private void Grids_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
        {
            TickerChartLive_Properties.clsMarketWatchColumnColor theme = new TickerChartLive_Properties.clsMarketWatchColumnColor(
            TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
            TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

            e.BackColor = (e.RowIndex % 2 == 1 ? theme.Even_BackColor : theme.Odd_BackColor);
            e.ForeColor = (e.RowIndex % 2 == 1 ? theme.Odd_ForeColor : theme.Even_ForeColor);
        }
        /// <summary>
        /// FillData hides the loading image again in its finally block, even when it writes nothing
        /// or throws.
        /// </summary>
        private void OnShown(object sender, EventArgs eventArgs)
        {
            this.loadingPanel.ShowLoadingImage();
            this.FillData(this.orderInfo);
        }
        /// <summary>
        /// Copies the order into the prepared cells in three stages: the ten-row information grid,
        /// one inserted row per leg in the actions grid, and a single wrapped row in the reject
        /// grid when the reject reason is non-empty. It then resizes through
        /// UpdateScreenAccordingToActions. A null order, or a symbol with no company info, leaves
        /// every grid as initialised and skips the resizing. The loading image is hidden in every
        /// case.
        /// </summary>
        private void FillData(TickerChartLive.Services.Trading.TradeStation.TradeStationMyOrderInfo orderDetailsInfo)
        {
            try
            {
                if (orderDetailsInfo != null)
                {
                    Common.Market.CompanyRowInfo companyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(orderDetailsInfo.Symbol);
                    if (companyInfo != null)
                    {
                        // The date-time and date formats are chosen by the Arabic flag. The first
                        // is used for the filled/cancelled and timestamp cells, the second for the
                        // good-till date and the leg execution times.
                        string tsStringDateTimeFormat = bv.ajj.tE1kD1vbB(50855004 ^ 50850800);
                        if (Common.GlobalFlags.IsArabic) tsStringDateTimeFormat = bv.ajj.tE1kD1vbB(unchecked(-1130630810 - 867392868 ^ -1998057584));
                        string sDateFormat = bv.ajj.tE1kD1vbB(-618471139 ^ -618487089);
                        if (Common.GlobalFlags.IsArabic) sDateFormat = bv.ajj.tE1kD1vbB(-235736382 ^ -235673210);

                        this.gridOrderInformation.Rows[0].Cells[bv.ajj.tE1kD1vbB(-1549677808 ^ -1549708748)].Value = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyName(orderDetailsInfo.Symbol);
                        // The market short name comes from the company info's market abbreviation,
                        // which is why a null companyInfo skips everything.
                        this.gridOrderInformation.Rows[0].Cells[bv.ajj.tE1kD1vbB(-301293704 + -381425173 ^ -682648653)].Value = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetMarketShortName(companyInfo.Market.Abrv);

                        this.gridOrderInformation.Rows[1].Cells[bv.ajj.tE1kD1vbB(-2119370360 ^ -2119409492)].Value = TickerChartLive.Services.Trading.TradeStation.TradeStationService.TranslateOrderAction(orderDetailsInfo.Action);
                        // The action enum is also stored as AuxValue, so the formatting handler
                        // colours this cell by its value rather than by its translated text; the
                        // order type below is tagged the same way.
                        this.gridOrderInformation.Rows[1].Cells[bv.ajj.tE1kD1vbB(-2063618334 ^ -2063648826)].AuxValue = orderDetailsInfo.Action;
                        this.gridOrderInformation.Rows[1].Cells[bv.ajj.tE1kD1vbB(-390272926 ^ -390202702)].Value = TickerChartLive.Services.Trading.TradeStation.TradeStationService.TranslateOrderType(orderDetailsInfo.Type);
                        this.gridOrderInformation.Rows[1].Cells[bv.ajj.tE1kD1vbB(1190242219 ^ 1190180219)].AuxValue = orderDetailsInfo.Type;

                        this.gridOrderInformation.Rows[2].Cells[bv.ajj.tE1kD1vbB(1970562279 ^ 1970601411)].Value = Common.ConversionUtils.ToString(orderDetailsInfo.Quantity, bv.ajj.tE1kD1vbB(unchecked(1899725736 - -630254132) ^ -1764992202));
                        // FilledCanceled is parsed with the date-time format chosen above, and the
                        // parsed result is written to the cell.
                        this.gridOrderInformation.Rows[2].Cells[bv.ajj.tE1kD1vbB(unchecked(1519087477 - -1524264022) ^ -1251686117)].Value = Common.ConversionUtils.ParseDateTime(orderDetailsInfo.FilledCanceled, tsStringDateTimeFormat);

                        // The limit and stop prices, and the fees below, are formatted through the
                        // symbol's market-specific formatting rather than a fixed pattern.
                        this.gridOrderInformation.Rows[3].Cells[bv.ajj.tE1kD1vbB(240627106 ^ 240596102)].Value = Common.FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.LimitPrice, bv.ajj.tE1kD1vbB(1390301532 ^ 1390334936));
                        this.gridOrderInformation.Rows[3].Cells[bv.ajj.tE1kD1vbB(-1549677808 ^ -1549739584)].Value = Common.FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.StopPrice, bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 46127704));

                        this.gridOrderInformation.Rows[4].Cells[bv.ajj.tE1kD1vbB(unchecked(-1179424211 - 1439942225) ^ 1675574008)].Value = Common.FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.CommissionFee, bv.ajj.tE1kD1vbB(2055481476 - 60918629 ^ 1994622531));
                        this.gridOrderInformation.Rows[4].Cells[bv.ajj.tE1kD1vbB(1190242219 ^ 1190180219)].Value = Common.FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.UnbundledRouteFee, bv.ajj.tE1kD1vbB(-2063618334 ^ -2063682114));

                        this.gridOrderInformation.Rows[5].Cells[bv.ajj.tE1kD1vbB(1415024523 ^ 1414993583)].Value = TickerChartLive.Services.Trading.TradeStation.TradeStationService.Instance.Accounts.GetAvailableExchangeName(orderDetailsInfo.Routing);
                        this.gridOrderInformation.Rows[5].Cells[bv.ajj.tE1kD1vbB(-673881063 << 4 ^ 2102874944)].Value = Common.ConversionUtils.ToString(orderDetailsInfo.TriggeredBy);

                        // The trailing-stop caption cell is filled for every type, but the value
                        // cells only for Amount or Percentage. Amount writes its value into the
                        // row-6 cell that initialisation left blank. Percentage writes a
                        // translated text into one cell and the percent into another. Any other
                        // type leaves the value cells blank.
                        this.gridOrderInformation.Rows[6].Cells[bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979046027)].Value = TickerChartLive.Services.Trading.TradeStation.TradeStationService.TranslateTrailingStop(orderDetailsInfo.TrailingStopType);
                        switch (orderDetailsInfo.TrailingStopType)
                        {
                            case TickerChartLive_Properties.TradeStationTrailingStop.Amount:
                                this.gridOrderInformation.Rows[6].Cells[bv.ajj.tE1kD1vbB(-1409005705 ^ -1408936537)].Value = Common.ConversionUtils.ToString(orderDetailsInfo.TrailingStop.Amount);
                                break;
                            case TickerChartLive_Properties.TradeStationTrailingStop.Percentage:
                                this.gridOrderInformation.Rows[6].Cells[bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -765408110)].Value = TcTextTranslation.ArabizingFormText( bv.ajj.tE1kD1vbB(-618471139 ^ -618399491), 22);
                                this.gridOrderInformation.Rows[6].Cells[bv.ajj.tE1kD1vbB(1484074736 ^ 1484012576)].Value = Common.ConversionUtils.ToString(orderDetailsInfo.TrailingStop.Percent);
                                break;
                        }

                        this.gridOrderInformation.Rows[7].Cells[bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -996373259)].Value = Common.ConversionUtils.ToString(orderDetailsInfo.TimeStamp, tsStringDateTimeFormat);

                        string duration = TickerChartLive.Services.Trading.TradeStation.TradeStationService.TranslateDuration(orderDetailsInfo.DurationType);

                        // default(DateTime) marks an unset good-till date. Only a real date is
                        // appended to the translated duration, after a fixed string.
                        if (orderDetailsInfo.GoodTillDate != default(DateTime))
                        {
                            duration += bv.ajj.tE1kD1vbB(473488126 ^ 473491760) + Common.ConversionUtils.ToString(orderDetailsInfo.GoodTillDate, sDateFormat);
                        }

                        this.gridOrderInformation.Rows[7].Cells[bv.ajj.tE1kD1vbB(1714229692 ^ 1714160492)].Value = duration;

                        // The status cell gets both the translated text and the raw enum in
                        // AuxValue; the formatting handler uses the enum to choose the status
                        // colour.
                        this.gridOrderInformation.Rows[8].Cells[bv.ajj.tE1kD1vbB(-1549677808 ^ -1549708748)].Value = TickerChartLive.Services.Trading.TradeStation.TradeStationService.TranslateOrderStatus(orderDetailsInfo.Status);
                        this.gridOrderInformation.Rows[8].Cells[bv.ajj.tE1kD1vbB(102178807 ^ 102205139)].AuxValue = orderDetailsInfo.Status;

                        this.gridOrderInformation.Rows[8].Cells[bv.ajj.tE1kD1vbB(-1173338027 + 2086338492 ^ 912939713)].Value = Common.FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.Symbol, orderDetailsInfo.FilledPrice, bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288159935));

                        this.gridOrderInformation.Rows[9].Cells[bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739533483)].Value = Common.ConversionUtils.ToString(orderDetailsInfo.ExecuteQuantity, bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -8020227));
                        this.gridOrderInformation.Rows[9].Cells[bv.ajj.tE1kD1vbB(unchecked(-1179424211 + -1439942225) ^ 1675538700)].Value = Common.ConversionUtils.ToString(orderDetailsInfo.QuantityLeft, bv.ajj.tE1kD1vbB(1826026672 ^ 1826013786));

                        // Legs must be non-null here. Each leg is inserted at index 0, so legs
                        // ordered 1, 2, 3 appear in the grid as 3, 2, 1.
                        foreach (TickerChartLive.Services.Trading.TradeStation.TradeStationMyOrderLegInfo info in orderDetailsInfo.Legs)
                        {
                            EvteRio.Windows.iGridLib.iGRow newRow = this.gridOrderActions.Rows.Insert(0);
                            newRow.Cells[bv.ajj.tE1kD1vbB(2107136034 ^ 2107196040)].Value = Common.ConversionUtils.ToString(info.LegNumber);
                            // Leg execution times use the date-only format chosen above, not the
                            // date-time one.
                            newRow.Cells[bv.ajj.tE1kD1vbB(886195031 ^ 886266261)].Value = Common.ConversionUtils.ParseDateTime(info.TimeExecuted, sDateFormat);
                            newRow.Cells[bv.ajj.tE1kD1vbB(2107136034 ^ 2107196098)].Value = Common.ConversionUtils.ToString(info.ExecPrice);
                            newRow.Cells[bv.ajj.tE1kD1vbB(112865589 << 1 ^ 225802386)].Value = Common.ConversionUtils.ToString(info.ExecQuantity);
                            newRow.Cells[bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 72065079)].Value = Common.ConversionUtils.ToString(info.Leaves);
                        }

                        if (!string.IsNullOrEmpty(orderDetailsInfo.RejectReason))
                        {
                            // The reject label and grid become visible only here. Without a reason
                            // they stay hidden, and UpdateScreenAccordingToActions leaves the
                            // reject grid's height unchanged.
                            this.lblRejectReason.Visible = true;
                            this.gridRejectReason.Visible = true;

                            // The height is measured with word breaking at the grid's full size
                            // and becomes the default row height before the row is inserted, so
                            // the single new row takes that height. The row itself is set to
                            // wrap its text.
                            Size sizeFit = TextRenderer.MeasureText(Common.ConversionUtils.ToString(orderDetailsInfo.RejectReason), this.gridRejectReason.Font, this.gridRejectReason.Size, TextFormatFlags.WordBreak);
                            this.gridRejectReason.DefaultRow.Height = sizeFit.Height;

                            EvteRio.Windows.iGridLib.iGRow newRow = this.gridRejectReason.Rows.Insert(0);
                            newRow.TextFormatFlags = EvteRio.Windows.iGridLib.iGStringFormatFlags.WordWrap;

                            newRow.Cells[bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880013158)].Value = Common.ConversionUtils.ToString(orderDetailsInfo.RejectReason);
                        }
                        // Called only after data has been written, so a dialog left empty keeps
                        // its initial layout.
                        this.UpdateScreenAccordingToActions(orderDetailsInfo);
                    }
                }
            }
            finally
            {
                this.loadingPanel.HideLoadingImage();
            }
        }
        /// <summary>
        /// Fits the lower grids to their content and repositions the reject section between
        /// beginUpdate and endUpdate; endUpdate runs in a finally block. Example: with two legs,
        /// the actions grid grows from 37 to 37 + 66 = 103 pixels, so its Bottom moves from 494 to
        /// 560. The reject label then moves to y 580 and the reject grid to 580 + 32 + 2 = 614.
        /// </summary>
        private void UpdateScreenAccordingToActions(TickerChartLive.Services.Trading.TradeStation.TradeStationMyOrderInfo orderDetailsInfo)
        {
            try
            {
                Common.DrawingUtils.beginUpdate(this);

                // The growth is added to the current height, so each call adds 33 pixels per leg
                // again.
                this.gridOrderActions.Size = new Size(this.gridOrderActions.Width,
                    this.gridOrderActions.Height + 33 * orderDetailsInfo.Legs.Length);

                if (!string.IsNullOrEmpty(orderDetailsInfo.RejectReason))
                {
                    // Adds the height of the single wrapped row measured in FillData to the grid's
                    // initial 37 pixels.
                    this.gridRejectReason.Size = new Size(this.gridRejectReason.Width,
                        this.gridRejectReason.Height + this.gridRejectReason.Rows[0].Height);
                }

                // This must follow the height changes above: the label's y comes from the actions
                // grid's new Bottom, and the grid's y from the label's Bottom.
                this.lblRejectReason.Location = new System.Drawing.Point(this.lblRejectReason.Location.X, this.gridOrderActions.Bottom + 20);
                this.gridRejectReason.Location = new System.Drawing.Point(this.gridRejectReason.Location.X, this.lblRejectReason.Bottom + 2);

                // When the panel shows a vertical scroll bar, each grid is narrowed by the scroll
                // bar's width and its columns are given fixed widths again.
                if (this.pnlContainer.VerticalScroll.Visible)
                {
                    this.gridOrderInformation.Size = new Size(this.gridOrderInformation.Width - this.pnlContainer.VerticalScroll.Width,
                        this.gridOrderInformation.Height);

                    this.gridOrderActions.Size = new Size(this.gridOrderActions.Width - this.pnlContainer.VerticalScroll.Width,
                        this.gridOrderActions.Height);

                    this.gridRejectReason.Size = new Size(this.gridRejectReason.Width - this.pnlContainer.VerticalScroll.Width,
                        this.gridRejectReason.Height);

                    this.DoResize_gridOrderInformation();
                    this.DoResize_gridOrderActions();
                    this.DoResize_gridRejectReason();
                }
            }
            finally
            {
                Common.DrawingUtils.endUpdate(this);
            }
        }
        /// <summary>
        /// Sets column widths 117 + 150 + 103 + 225 = 595 in place of the 562 set at creation; this
        /// runs only when the panel shows a scroll bar.
        /// </summary>
        private void DoResize_gridOrderInformation()
        {
            this.gridOrderInformation.Cols[0].Width = 117;
            this.gridOrderInformation.Cols[1].Width = 150;
            this.gridOrderInformation.Cols[2].Width = 103;
            this.gridOrderInformation.Cols[3].Width = 225;
        }
        /// <summary>
        /// Only the second column changes, from 152 to 213 pixels; the other four keep 95, 95, 95
        /// and 98.
        /// </summary>
        private void DoResize_gridOrderActions()
        {
            this.gridOrderActions.Cols[1].Width = 213;
        }
        /// <summary>
        /// Sets the single column to the dialog width minus 55, replacing the grid width it was
        /// given at creation.
        /// </summary>
        private void DoResize_gridRejectReason()
        {
            this.gridRejectReason.Cols[0].Width = this.Width - 55;
        }

        /// <summary>
        /// The OK result is set before closing, so a caller that opened the dialog with ShowDialog
        /// receives DialogResult.OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Disposes the components container when disposing, then lets the base class dispose the
        /// form and the child controls it owns.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the components container, sets the 650 × 621 client size that InitDesigner later
        /// reads through Width and Height, and switches AutoScaleMode to Font, replacing the None
        /// assigned just before this call in the constructor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096073440);
            this.ClientSize = new System.Drawing.Size(650, 621);
        }
    }
}
