/*
 * Shows a modal confirmation form for a buy or sell order and reports the user's choice through
 * DialogResult: OK from Send, Cancel from Cancel or the close button. The constructor must run its
 * steps in order. InitializeComponent sets the starting size, InitDesign creates and stacks the
 * controls, the two grid inits add the columns, the layout pass mirrors positions for Arabic, and
 * FillConfirmationData adds one row to each grid. The title bar is drawn in the Paint handler, and
 * pressing the left button in the top 30 pixels lets the user drag the form.
 */
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.CustomGridControl;
using ObtaRia;
using System.Windows.Forms;
using Common;
using System.ComponentModel;
using System;
using System.Drawing;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ScrollBar;
using System.Runtime.CompilerServices;
using TickerChartLive.Services.Markets;
using TickerChartLive_Properties;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.TalsaTro
{
    /// <summary>
    /// Borderless-looking confirmation form with a hand-painted title bar, an order grid (company,
    /// price or MARKET, quantity) and a one-cell value grid.
    /// </summary>
    public class TalsaTroBuyAndSellConfirmDialog : Form
    {
        #region Privates

        /// <summary>
        /// Title text, font and colors, filled by UpdateTitleProperties and read by OnPaint on
        /// every repaint.
        /// </summary>
        private string _title;
        private FontMapper _titleFont;
        private Color _titleColors;
        private Color _titleBackColor;
        private Color _titleLineColor;

        #endregion

        #region Design Fields

        /// <summary>
        /// Send-button colors are read from the theme that is current when the form is constructed;
        /// a theme change made afterwards does not reach this form.
        /// </summary>
        private Color _buyAndSellSendForeColor = ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_ForeColor;
        private Color _buyAndSellBuyBackColorIdle = ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Buy_BackColor;
        private Color _buyAndSellBuyBackColorHover = ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Buy_HoverBackColor;
        private Color _buyAndSellBuyBorderColorIdle = ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Buy_BorderColor;
        private Color _buyAndSellBuyBorderColorHover = ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Buy_HoverBorderColor;

        private Color _buyAndSellSellBackColorIdle = ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Sell_BackColor;
        private Color _buyAndSellSellBackColorHover = ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Sell_HoverBackColor;
        private Color _buyAndSellSellBorderColorIdle = ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Sell_BorderColor;
        private Color _buyAndSellSellBorderColorHover = ObtaRia.Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_Sell_HoverBorderColor;

        #endregion
        
        #region Constructors

        /// <summary>
        /// Each step depends on the one before it: controls must exist before the grids get
        /// columns, columns must exist before rows are filled by key, and every control must be
        /// placed before UpdateLayout mirrors the positions.
        /// </summary>
        public TalsaTroBuyAndSellConfirmDialog(clsTalsaTroBuySellProperties properties, TradingRealTimeData realTimeData)
        {
            _properties = properties;
            _realTimeData = realTimeData;
            // Sets the 410x510 size that InitDesign reads through this.Width to compute widths and
            // the button positions.
            InitializeComponent();
            InitDesign();
            // Column widths are derived from the grid Width assigned in InitDesign, so these calls
            // cannot run earlier.
            InitGridOrderDetails();
            InitGridValueDetails();
            SetControlsDirection();
            // Runs after all controls have their left-to-right positions, because it mirrors the X
            // coordinates it finds.
            UpdateLayout();
            UpdateTitleProperties();
            // Row cells are looked up by column key ("quantity", "value", and so on), so the
            // columns must already be added.
            FillConfirmationData();
            this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.CenterParent;
        }
       
        #endregion

        #region Inits
        
        /// <summary>
        /// Creates every control and stacks them vertically, each placed from the Bottom of the one
        /// above. With a form width of 410, the header sits at y=50 (bottom 70), the order grid at
        /// 75 (bottom 127), the price label at 152 (bottom 173), the value grid at 178 (bottom 230)
        /// and the buttons at 250 (bottom 272), so the form Height becomes 287.
        /// </summary>
        private void InitDesign()
        {
            btnCloseWindow = new InnerButton();
            lblConfirmationHeader = new CustomLabel();
            gridOrderDetails = new CustomGrid();
            // Both grids share one formatting handler that applies the application's row colors.
            this.gridOrderDetails.CellDynamicFormatting += Grids_CellDynamicFormatting;
            lblPrice = new CustomLabel();
            gridValueDetails = new CustomGrid();
            this.gridValueDetails.CellDynamicFormatting += Grids_CellDynamicFormatting;
            btnSend = new CustomFlatButton();
            btnCancel = new CustomFlatButton();

            btnCloseWindow.InactiveImage = ObtaRia.Main.CurrentTheme.MessageBox_CloseImageInactive;
            // The active image is set to the inactive one, so only hovering shows the highlighted
            // image.
            btnCloseWindow.ActiveImage = ObtaRia.Main.CurrentTheme.MessageBox_CloseImageInactive;
            btnCloseWindow.HighlightedImage = ObtaRia.Main.CurrentTheme.MessageBox_CloseImageActive;
            btnCloseWindow.Click += btnCloseWindow_Click;
            btnCloseWindow.TabStop = false;

            lblConfirmationHeader.AutoSize = false;
            lblConfirmationHeader.BackColor = Color.Transparent;
            lblConfirmationHeader.Location = new Point(10, 50);
            // 410 - 10 - 10 = 390 wide, leaving a 10-pixel margin on each side; both grids and the
            // price label reuse this width.
            lblConfirmationHeader.Size = new Size((this.Width - 10) - 10, 20);
            lblConfirmationHeader.NonResizableFont = true;
            lblConfirmationHeader.FontMapper = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            lblConfirmationHeader.TextAlign = ContentAlignment.MiddleCenter;

            gridOrderDetails.Location = new Point(10, lblConfirmationHeader.Bottom + 10 - 5);
            gridOrderDetails.Name = "gridOrderDetails";
            gridOrderDetails.Size = new Size(lblConfirmationHeader.Width, 52);
            gridOrderDetails.TabStop = false;
            gridOrderDetails.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
            gridOrderDetails.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
            gridOrderDetails.BorderStyle = iGBorderStyle.Flat;
            // Reads the grid's gridline color as it stands now, before InitGridOrderDetails
            // assigns the application's gridline color.
            gridOrderDetails.BorderColor = gridOrderDetails.HorizontalGridlinesColor;
            gridOrderDetails.NonResizableFont = true;

            lblPrice.BackColor = Color.Transparent;
            lblPrice.Location = new Point(10, gridOrderDetails.Bottom + 25);
            lblPrice.Size = new Size(lblConfirmationHeader.Width, 21);
            lblPrice.NonResizableFont = true;
            lblPrice.FontMapper = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            lblPrice.TextAlign = ContentAlignment.MiddleCenter;

            gridValueDetails.Location = new Point(10, lblPrice.Bottom + 10 - 5);
            gridValueDetails.Name = "gridValueDetails";
            gridValueDetails.Size = new Size(lblConfirmationHeader.Width, 52);
            gridValueDetails.TabStop = false;
            gridValueDetails.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
            gridValueDetails.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
            gridValueDetails.BorderStyle = iGBorderStyle.Flat;
            gridValueDetails.BorderColor = gridValueDetails.HorizontalGridlinesColor;
            gridValueDetails.NonResizableFont = true;


            btnSend.Size = new Size(100, 22);
            // Places Send so its right edge is 10 pixels left of center: (410/2) - 100 - 10 = 95,
            // right edge 195. Cancel then starts at 215, so the two buttons sit symmetrically
            // around x=205.
            btnSend.Location = new Point((this.Width / 2) - btnSend.Width - 10, gridValueDetails.Bottom + 20);
            btnSend.NonResizableFont = true;
            btnSend.TabIndex = 0;
            btnSend.Text = TcTextTranslation.ArabizingFormText("Send", 39);
            btnSend.Click += btnSend_Click;

            btnCancel.Size = new Size(100, 22);
            btnCancel.Location = new Point(btnSend.Right + 20, gridValueDetails.Bottom + 20);
            btnCancel.TabIndex = 1;
            btnCancel.NonResizableFont = true;
            btnCancel.Text += TcTextTranslation.ArabizingFormText("Cancel", 38);
            // Cancel shares the close button's handler, so both return DialogResult.Cancel.
            btnCancel.Click += btnCloseWindow_Click;

            // Shrinks the form from its initial 510 to just below the buttons: 272 + 15 = 287.
            this.Height = btnCancel.Bottom + 15;

            // Drag handling is attached to the form itself because the form has no control box,
            // and the title bar is painted rather than provided by the system.
            this.MouseDown += pnlOrderInfo_MouseDown;
            this.MouseUp += pnlOrderInfo_MouseUp;
            this.MouseMove += pnlOrderInfo_MouseMove;
            this.Paint += OnPaint;
            
            // UpdateLayout later iterates this collection, so only controls added here are
            // mirrored.
            this.Controls.Add(btnCloseWindow);
            this.Controls.Add(lblConfirmationHeader);
            this.Controls.Add(gridOrderDetails);
            this.Controls.Add(lblPrice);
            this.Controls.Add(gridValueDetails);
            this.Controls.Add(btnSend);
            this.Controls.Add(btnCancel);
        }

        /// <summary>
        /// In Arabic mode this only switches the form to right-to-left; control positions are
        /// mirrored separately in UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;
                return;
            }
        }
             
        /// <summary>
        /// Fills the header text, one row in each grid, and the buy or sell color scheme of the
        /// buttons, all from the order held in _properties.
        /// </summary>
        void FillConfirmationData()
        {
            string side = TalsaTroService.TranslateOrderSide(_properties.OrderInfo.Side);
            lblConfirmationHeader.Text = string.Format(TcTextTranslation.ArabizingFormText("Please confirm your {0} order details", 37), side);

            // Quantity is shown with no decimal places.
            string quantity = Common.ConversionUtils.ToString(_properties.OrderInfo.Quantity, "#0");
            string symbol = _properties.OrderInfo.Symbol;
            string symbolDescription = Services.Markets.MarketsInfoService.Instance.GetCompanyName(symbol);
            // Formatted according to the symbol's market, with "#0.00" as the format argument.
            string price = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, _properties.OrderInfo.Price, "#0.00");
            iGRow row = gridOrderDetails.Rows.Add();
            row.Cells["quantity"].Value = quantity;
            row.Cells["symbolDescription"].Value = symbolDescription;
            // The column keyed "currencyCode" is titled Amount and shows the order price, or the
            // translated word MARKET for market orders.
            row.Cells["currencyCode"].Value = _properties.OrderInfo.PriceType == TalsaTroOrderPriceType.MARKET ? TcTextTranslation.ArabizingFormText("MARKET", 16) : price;
            // The header row height is set back to 25 after the row is added.
            gridOrderDetails.Header.Rows[0].Height = 25;

            lblPrice.Text = TcTextTranslation.ArabizingFormText("Value", 36);
            decimal tempOrderValue;
            // A market order has no price of its own, so the value uses the service's default
            // price computed from the real-time data; other orders use their own price.
            if (_properties.OrderInfo.PriceType != TalsaTroOrderPriceType.MARKET)
                tempOrderValue = (decimal)_properties.OrderInfo.Price;
            else
                tempOrderValue = (decimal)TalsaTroService.Instance.GetOrderDefaultPrice(_properties.OrderInfo, _realTimeData);
            decimal price2 = tempOrderValue;
            // Order value is quantity times that price; for example, 100 at 25.50 gives 2550,
            // which is then formatted for the market.
            double value = (double)(_properties.OrderInfo.Quantity * price2);
            iGRow row2 = gridValueDetails.Rows.Add();
            row2.Cells["value"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, value, "#0.00");
            gridValueDetails.Header.Rows[0].Height = 25;

            // Only BUY gets the buy colors; every other side falls through to the sell colors. In
            // both branches the hover border reuses the idle border color.
            if (_properties.OrderInfo.Side == TalsaTroOrderSide.BUY)
            {
                btnSend.Button_BackColor_Idle = this._buyAndSellBuyBackColorIdle;
                btnSend.Button_ForeColor_Idle = this._buyAndSellSendForeColor;
                btnSend.Button_ForeColor_Hover = this._buyAndSellSendForeColor;
                btnSend.Button_BackColor_Hover = this._buyAndSellBuyBackColorHover;
                btnSend.Button_BorderColor_Idle = this._buyAndSellBuyBorderColorIdle;
                btnSend.Button_BorderColor_Hover = this._buyAndSellBuyBorderColorIdle;

                btnCancel.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Buy_ButtonCancel_BackColor;
                btnCancel.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Buy_Buttons_ForeColor;
                btnCancel.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Buy_Buttons_ForeColor;
                btnCancel.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Buy_ButtonCancel_HoverBackColor;
                // Cancel border colors are set only under the BlackOnYellow theme; other themes
                // keep the button's own border colors.
                if (ObtaRia.Main.CurrentThemeName == ObtaRia.ApplicationTheme.BlackOnYellow)
                {
                    btnCancel.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Buy_ButtonCancel_BackColor;
                    btnCancel.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Buy_ButtonCancel_HoverBackColor;
                }
            }
            else
            {
                btnSend.Button_BackColor_Idle = this._buyAndSellSellBackColorIdle;
                btnSend.Button_ForeColor_Idle = this._buyAndSellSendForeColor;
                btnSend.Button_ForeColor_Hover = this._buyAndSellSendForeColor;
                btnSend.Button_BackColor_Hover = this._buyAndSellSellBackColorHover;
                btnSend.Button_BorderColor_Idle = this._buyAndSellSellBorderColorIdle;
                btnSend.Button_BorderColor_Hover = this._buyAndSellSellBorderColorIdle;

                btnCancel.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Sell_ButtonCancel_BackColor;
                btnCancel.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Buy_Buttons_ForeColor;
                btnCancel.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Buy_Buttons_ForeColor;
                btnCancel.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Sell_ButtonCancel_HoverBackColor;
                if (ObtaRia.Main.CurrentThemeName == ObtaRia.ApplicationTheme.BlackOnYellow)
                {
                    btnCancel.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Sell_ButtonCancel_BackColor;
                    btnCancel.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_Sell_ButtonCancel_HoverBackColor;
                }
            }
        }

        /// <summary>
        /// In Arabic mode, mirrors each control horizontally with newX = Width - X - controlWidth.
        /// The full-width controls stay at 10 (410 - 10 - 390), while Send (95) and Cancel (215)
        /// trade places, so Send ends up on the right.
        /// </summary>
        void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;
            foreach (Control control in this.Controls)
                control.Location = new Point(this.Width - control.Location.X - control.Width, control.Location.Y);
        }

        private void InitGridOrderDetails()
        {
            gridOrderDetails.RowHeader.Visible = false;
            gridOrderDetails.FollowGlobalSettings = false;
            gridOrderDetails.SelectionMode = iGSelectionMode.One;
            gridOrderDetails.FocusRect = false;
            gridOrderDetails.Header.AllowPress = false;

            // The inner width (grid width minus 2) is split into quarters: (390 - 2) / 4 = 97. The
            // company column takes the rest, 388 - 194 = 194, so the three columns exactly fill
            // the inner width.
            int unitWidth = (gridOrderDetails.Width - 2) / 4;
            // Columns are added in the order company, price, quantity; RightToLeft reverses how
            // they appear in Arabic mode.
            AddColumnToGrid(gridOrderDetails, "symbolDescription", TcTextTranslation.ArabizingFormText("Company Name", 34), gridOrderDetails.Width - 2 - unitWidth * 2, false, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            AddColumnToGrid(gridOrderDetails, "currencyCode", TcTextTranslation.ArabizingFormText("Amount", 3), unitWidth, true, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            AddColumnToGrid(gridOrderDetails, "quantity", TcTextTranslation.ArabizingFormText("Qty", 2), unitWidth, true, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;

            gridOrderDetails.ShowVerticalGridlines = true;
            gridOrderDetails.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            gridOrderDetails.ShowHorizontalGridlines = true;
            gridOrderDetails.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            gridOrderDetails.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            gridOrderDetails.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            gridOrderDetails.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            gridOrderDetails.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            gridOrderDetails.DefaultRow.Height = 25;
            gridOrderDetails.Header.Rows[0].Height = 25;
        }

        private void InitGridValueDetails()
        {
            gridValueDetails.RowHeader.Visible = false;
            gridValueDetails.FollowGlobalSettings = false;
            gridValueDetails.SelectionMode = iGSelectionMode.One;
            gridValueDetails.FocusRect = false;
            gridValueDetails.Header.AllowPress = false;

            // A single column spans the inner width; it is sized from gridOrderDetails, whose
            // width equals this grid's width.
            AddColumnToGrid(gridValueDetails, "value", TcTextTranslation.ArabizingFormText("Price [SAR]", 12), gridOrderDetails.Width - 2, true, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;

            gridValueDetails.ShowVerticalGridlines = true;
            gridValueDetails.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            gridValueDetails.ShowHorizontalGridlines = true;
            gridValueDetails.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            gridValueDetails.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            gridValueDetails.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            gridValueDetails.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            gridValueDetails.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            gridValueDetails.DefaultRow.Height = 25;
            gridValueDetails.Header.Rows[0].Height = 25;
        }

        /// <summary>
        /// Wraps AddDefaultColumn and then forces text cells that are not sortable, not selectable,
        /// and not resizable or movable. SortType is set to None whatever isSortable says. The
        /// MiddleLeft alignment is a default that the callers here replace with MiddleCenter.
        /// </summary>
        private iGCol AddColumnToGrid(CustomGrid grid, string colKey, string colText, int colWidth, bool isNuermic, bool isSortable = true)
        {
            iGCol column = grid.AddDefaultColumn(colKey, colText, colWidth, isNuermic, isSortable, false);
            column.CellStyle.Type = EvteRio.Windows.iGridLib.iGCellType.Text;
            column.SortType = iGSortType.None;
            column.CellStyle.ReadOnly = iGBool.False;
            column.CellStyle.Selectable = iGBool.False;
            column.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            column.CellStyle.TextTrimming = iGStringTrimming.None;
            column.CellStyle.Enabled = iGBool.True;
            column.AllowSizing = false;
            column.AllowMoving = false;
            column.SortType = iGSortType.None;
            return column;
        }
        
        /// <summary>
        /// Called for every cell as it is drawn. Rows whose index is not odd get the Odd_BackColor,
        /// so the single row at index 0 in each grid always uses DefaultColumnColor1. Both fore
        /// colors are built from DefaultColumnFontColor, so the text color does not alternate.
        /// Exceptions are logged and swallowed, so drawing continues with the default colors.
        /// </summary>
        private void Grids_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                clsMarketWatchColumnColor columnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                e.BackColor = e.RowIndex % 2 != 1 ? columnColor.Odd_BackColor : columnColor.Even_BackColor;
                e.ForeColor = e.RowIndex % 2 != 1 ? columnColor.Even_ForeColor : columnColor.Odd_ForeColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// A drag starts only with the left button and only within the top 30 pixels, which roughly
        /// covers the 28-pixel painted title. The cursor's offset from the form's top-left corner,
        /// in screen coordinates, is stored so the form does not jump when it moves.
        /// </summary>
        public void pnlOrderInfo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Y > _moveFormMouseEventTollerance)
                return;
            if (e.Button != MouseButtons.Left)
                return;
            _isDragMode = true;
            _mouseDragX = Cursor.Position.X - this.Left;
            _mouseDragY = Cursor.Position.Y - this.Top;
        }

        public void pnlOrderInfo_MouseUp(object sender, MouseEventArgs e)
        {
            _isDragMode = false;
        }

        /// <summary>
        /// Keeps the stored offset, so the point under the cursor stays fixed while the form
        /// follows it.
        /// </summary>
        public void pnlOrderInfo_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isDragMode)
                return;
            this.Top = Cursor.Position.Y - _mouseDragY;
            this.Left = Cursor.Position.X - _mouseDragX;
        }

        /// <summary>
        /// Setting DialogResult to OK is how the caller learns that the order should be sent.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCloseWindow_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Must run before the first paint, because OnPaint uses these fields and an unset
        /// _titleHeight would give a zero-height title band.
        /// </summary>
        private void UpdateTitleProperties()
        {
            _titleHeight = 28;
            this._titleFont = Main.CurrentTheme.NormalFont;
            this._titleColors = Main.CurrentTheme.MessageBox_BodyForeColor;
            this._titleBackColor = Main.CurrentTheme.MessageBox_TitleBackColor;
            this._titleLineColor = Main.CurrentTheme.MessageBox_TitleLineSeparator;
            this._title = TcTextTranslation.ArabizingFormText("Order Confirmation", 0);
        }

        /// <summary>
        /// Repaints the title bar each time. It fills a band 28 pixels high starting at y=1, draws
        /// the title inset 15 pixels from the leading edge, and draws a separator line at y=29 from
        /// x=1 to Width-2. It then places the close button 7 pixels from the trailing edge,
        /// centered vertically: for a 16-pixel image, y = 1 + (28 - 16) / 2 = 7.
        /// </summary>
        void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle titleArea = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y + 1, this.ClientRectangle.Width, _titleHeight);
            SolidBrush titleBackBrush = new SolidBrush(this._titleBackColor);
            try
            {
                g.FillRectangle(titleBackBrush, titleArea);
            }
            finally
            {
                titleBackBrush?.Dispose();
            }

            StringFormat titleStringFormat = null;
            // In Arabic mode, Near alignment with the right-to-left flag puts the title on the
            // right, and the drawing rectangle keeps its 15-pixel inset on that side.
            if (Common.GlobalFlags.IsArabic)
                titleStringFormat = Common.StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
            else
                titleStringFormat = Common.StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Near, StringAlignment.Center);

            SolidBrush titleForeBrush = new SolidBrush(this._titleColors);
            try
            {
                if (Common.GlobalFlags.IsArabic)
                    Common.TextUtils.DrawString(g, this._title, this._titleFont.NonResizableFont, titleForeBrush, new Rectangle(titleArea.X, titleArea.Y, titleArea.Width - 15, titleArea.Height), titleStringFormat, false);
                else
                    Common.TextUtils.DrawString(g, this._title, this._titleFont.NonResizableFont, titleForeBrush, new Rectangle(titleArea.X + 15, titleArea.Y, titleArea.Width - 15, titleArea.Height), titleStringFormat, false);
            }
            finally
            {
                titleForeBrush?.Dispose();
            }

            Pen titleLinePen = new Pen(this._titleLineColor);
            try
            {
                g.DrawLine(titleLinePen, new Point(this.ClientRectangle.X + 1, this.ClientRectangle.Y + titleArea.Height + 1), new Point(this.ClientRectangle.X + this.ClientRectangle.Width - 2, this.ClientRectangle.Y + titleArea.Height + 1));
            }
            finally
            {
                titleLinePen?.Dispose();
            }

            // The close button is repositioned here on every paint, so this placement overrides
            // any X that UpdateLayout gave it.
            if (Common.GlobalFlags.IsArabic)
                this.btnCloseWindow.Location = new Point(titleArea.X + 7, titleArea.Y + ((titleArea.Height - this.btnCloseWindow.ActiveImage.Height) / 2));
            else
                this.btnCloseWindow.Location = new Point(titleArea.X + titleArea.Width - 7 - this.btnCloseWindow.ActiveImage.Width, titleArea.Y + ((titleArea.Height - this.btnCloseWindow.ActiveImage.Height) / 2));
        }
        
        #endregion
        
        #region Dispose
        
        /// <summary>
        /// Disposes the components container; the child controls added in InitDesign are disposed
        /// by the base Form when it disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
        
        #region Fields

        /// <summary>
        /// Height in pixels, from the top of the client area, within which a left press starts a
        /// window drag.
        /// </summary>
        private const int _moveFormMouseEventTollerance = 30;
        private bool _isDragMode;
        private int _mouseDragX;
        private int _mouseDragY;

        private int _titleHeight;

        /// <summary>
        /// Both are supplied by the constructor; the real-time data is used only to price market
        /// orders.
        /// </summary>
        private Services.Trading.TradingRealTimeData _realTimeData;
        private clsTalsaTroBuySellProperties _properties;

        internal InnerButton btnCloseWindow;
        internal CustomLabel lblConfirmationHeader;
        internal CustomGrid gridOrderDetails;
        internal CustomLabel lblPrice;
        internal CustomGrid gridValueDetails;
        internal CustomFlatButton btnSend;
        internal CustomFlatButton btnCancel;

        #endregion

        #region Components

        private IContainer components = null;

        /// <summary>
        /// Sets the 410x510 starting size that InitDesign measures from. It also hides the control
        /// box and the taskbar entry, so the dialog closes only through its own buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(410, 510);
            this.ShowInTaskbar = false;
            this.ControlBox = false;
        }

        #endregion
    }
}
