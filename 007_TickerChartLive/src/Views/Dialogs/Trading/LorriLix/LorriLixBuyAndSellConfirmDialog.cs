/*
 * Shows a confirmation for a buy or sell order. The constructor stores the commission details,
 * order properties and real-time data, builds a hand-painted title strip, two one-row grids and
 * Send/Cancel buttons, then fills them. The first grid shows the company name, quantity and price.
 * The second shows commission, tax and a total that adds the commission for BUY and subtracts it
 * for SELL. Positions are computed from the 410-pixel width set in InitializeComponent and
 * mirrored for Arabic, and the dialog closes with DialogResult.OK on Send or Cancel on either
 * close button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;

using ObtaRia;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.CustomGridControl;

using TickerChartLive_Properties;

using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Trading.LorriLix;

using Common;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.LorriLix
{
  public class LorriLixBuyAndSellConfirmDialog : Form
  {
    /// <summary>
    /// Send-button colors read from the current theme in the constructor; FillConfirmationData
    /// applies the buy set or the sell set depending on the order side.
    /// </summary>
    private  Color defaultSendButtonForeColor;
    private  Color buySendButtonBackColor;
    private  Color buySendButtonBackColorHover;
    private  Color buySendButtonBorderColor;
    private  Color buySendButtonBorderColorHover;

    private  Color sellSendButtonBackColor;
    private  Color sellSendButtonBackColorHover;
    private  Color sellSendButtonBorderColor;
    private  Color sellSendButtonBorderColorHover;




    #region Form variables
    /// <summary>
    /// Is used in moving the Popup.
    /// </summary>
    private bool _isMoved;
    /// <summary>
    /// The x position in the moving atciton.
    /// </summary>
    private int _movedX;
    /// <summary>
    /// The y position in the moving atciton.
    /// </summary>
    private int _movedY;
    #endregion

    /// <summary>
    /// Is used in moving the window.
    /// </summary>
    public void pnlOrderInfo_MouseDown(object sender, MouseEventArgs e)
    {
      //in case of wrong mouse actions or click on a child control then 
      //we should not move the window
      if ((e.Y > 30) || (e.Button != MouseButtons.Left))
        return;

      // Only a left press within the top 30 pixels gets here, which covers the 28-pixel painted
      // title strip. Store the cursor's offset from the form's top-left corner so the grab point
      // stays fixed during the drag; e.g. Left 300 and cursor X 340 store 40.
      _isMoved = true;
      _movedX = Cursor.Position.X - Left;  //left
      _movedY = Cursor.Position.Y - Top;  //top
    }
    public void pnlOrderInfo_MouseUp(object sender, MouseEventArgs e)
    {
      // Ends the drag; until the next qualifying MouseDown, MouseMove returns at once.
      _isMoved = false;
    }
    public void pnlOrderInfo_MouseMove(object sender, MouseEventArgs e)
    {
      if (!_isMoved)
        return;

      // Reapply the stored offset so the form follows the cursor: with offset 40 and cursor X now
      // 400, Left becomes 360.
      Top = Cursor.Position.Y - _movedY;
      Left = Cursor.Position.X - _movedX;
    }

    /// <summary>
    /// Inputs from the constructor, read by FillConfirmationData during construction; none is
    /// checked for null, so a null commissionDetails or properties makes the constructor throw.
    /// </summary>
    private LorriLixOrderCommissionDetails _OrderCommissionDetails = null;
    private clsLorriLixBuySellProperties _BuySellProperties = null;
    private TradingRealTimeData _realTimeData;

    /// <summary>
    /// Child controls, all created, positioned and added to Controls in InitDesign, so they exist
    /// before the grid setup, layout mirroring and data fill that follow it.
    /// </summary>
    private InnerButton _btnCloseWindow;
    private CustomLabel _lblConfirmationTitle;
    private CustomGrid _gridOrderDetails;
    private CustomLabel _lblValuesDetailsTitle;
    private CustomGrid _gridValuesDetails;
    private CustomFlatButton _btnSend;
    private CustomFlatButton _btnCancel;

    #region Title properties
    /// <summary>
    /// The height of the title control for the forms.
    /// </summary>
    private int TOP_TITLE_HEIGHT;

    /// <summary>
    /// The font in which the title of the form is drawn on top of the form.
    /// </summary>
    private FontMapper _formTitleFont;
    /// <summary>
    /// The fore color in which the title of the form is drawn on top of the form.
    /// </summary>
    private Color _formTitleForeColor;
    /// <summary>
    /// The back color in which the title of the form is drawn on top of the form.
    /// </summary>
    private Color _formTitleBackColor;
    /// <summary>
    /// The line color in which the title of the form is drawn on top of the form.
    /// </summary>
    private Color _formTitleLineColor;
    /// <summary>
    /// The title text of the form.
    /// </summary>
    private string _strTitleText;
    #endregion

    #region Ctor
    /// <summary>
    /// The call order matters. InitializeComponent sets the 410 by 510 size that InitDesign
    /// measures from, and the grid init methods add the column keys that FillConfirmationData
    /// writes to. UpdateLayout must run after every control is added so it mirrors them all, and
    /// UpdateTitleProperties sets the values OnPaint draws with.
    /// </summary>
    public LorriLixBuyAndSellConfirmDialog
    (
      LorriLixOrderCommissionDetails commissionDetails
      , clsLorriLixBuySellProperties properties
      , TradingRealTimeData realTimeData
    )
    {
      defaultSendButtonForeColor = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_ForeColor;
      buySendButtonBackColor = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Buy_BackColor;
      buySendButtonBackColorHover = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Buy_HoverBackColor;
      buySendButtonBorderColor = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Buy_BorderColor;
      buySendButtonBorderColorHover = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Buy_HoverBorderColor;

      sellSendButtonBackColor = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Sell_BackColor;
      sellSendButtonBackColorHover = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Sell_HoverBackColor;
      sellSendButtonBorderColor = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Sell_BorderColor;
      sellSendButtonBorderColorHover = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Sell_HoverBorderColor;


      this._OrderCommissionDetails = commissionDetails;
      this._realTimeData = realTimeData;
      this._BuySellProperties = properties;

      this.InitializeComponent();

      this.InitDesign();
      this.InitGridOrderDetails();
      this.InitGridValueDetails();
      this.SetControlsDirection();
      this.UpdateLayout();
      UpdateTitleProperties();

      this.FillConfirmationData();

      // Styling applied last; CenterParent centers the dialog over its parent when it is shown.
      this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.StartPosition = FormStartPosition.CenterParent;
    }

    /// <summary>
    /// Creates every child control and stacks them top to bottom, each Y taken from the previous
    /// control's Bottom. With the 410-pixel width the label sits at (10,50) and is 390 wide, the
    /// order grid spans Y 75 to 127, the values title is at 152 and the values grid spans 178 to
    /// 230. The buttons are at Y 250, and the form height becomes 272 + 15 = 287.
    /// </summary>
    private void InitDesign()
    {
      this._btnCloseWindow = new InnerButton();
      this._lblConfirmationTitle = new CustomLabel();
      this._gridOrderDetails = new CustomGrid();
      // Both grids share one formatting handler that colors cells by row index.
      this._gridOrderDetails.CellDynamicFormatting += Grids_CellDynamicFormatting;
      this._lblValuesDetailsTitle = new CustomLabel();
      this._gridValuesDetails = new CustomGrid();
      this._gridValuesDetails.CellDynamicFormatting += Grids_CellDynamicFormatting;
      this._btnSend = new CustomFlatButton();
      this._btnCancel = new CustomFlatButton();

      // Idle and active states use the same inactive image; only the highlighted state shows the
      // active close image.
      _btnCloseWindow.InactiveImage = ObtaRia.Main.CurrentTheme.MessageBox_CloseImageInactive;
      _btnCloseWindow.ActiveImage = ObtaRia.Main.CurrentTheme.MessageBox_CloseImageInactive;
      _btnCloseWindow.HighlightedImage = ObtaRia.Main.CurrentTheme.MessageBox_CloseImageActive;
      _btnCloseWindow.Click += this.BtnCloseWindow_Click;
      _btnCloseWindow.TabStop = false;

      _lblConfirmationTitle.AutoSize = false;
      _lblConfirmationTitle.BackColor = Color.Transparent;
      _lblConfirmationTitle.Location = new Point(10, 50);
      // Width is the form width less a 10-pixel margin on each side, 390 for width 410; the grids
      // and the second title reuse this width.
      _lblConfirmationTitle.Size = new Size(this.Width - 10 - 10, 20);
      _lblConfirmationTitle.NonResizableFont = true;
      _lblConfirmationTitle.FontMapper = ObtaRia.Main.CurrentTheme.NormalBoldFont;
      _lblConfirmationTitle.TextAlign = ContentAlignment.MiddleCenter;

      _gridOrderDetails.Location = new Point(10, _lblConfirmationTitle.Bottom + 10 - 5);
      _gridOrderDetails.Name = "_GridOrderDetails";
      _gridOrderDetails.Size = (new Size(_lblConfirmationTitle.Width, 52));
      _gridOrderDetails.TabStop = false;
      // Scroll bars are hidden; the 52-pixel height leaves room for the 25-pixel header and the
      // single 25-pixel row set in the grid init methods.
      _gridOrderDetails.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
      _gridOrderDetails.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
      _gridOrderDetails.BorderStyle = iGBorderStyle.Flat;
      _gridOrderDetails.BorderColor = _gridOrderDetails.HorizontalGridlinesColor;
      _gridOrderDetails.NonResizableFont = true;

      _lblValuesDetailsTitle.BackColor = Color.Transparent;
      _lblValuesDetailsTitle.Location = new Point(10, _gridOrderDetails.Bottom + 25);
      _lblValuesDetailsTitle.Size = new Size(_lblConfirmationTitle.Width, 21);
      _lblValuesDetailsTitle.NonResizableFont = true;
      _lblValuesDetailsTitle.FontMapper = ObtaRia.Main.CurrentTheme.NormalBoldFont;
      _lblValuesDetailsTitle.TextAlign = ContentAlignment.MiddleCenter;

      _gridValuesDetails.Location = new Point(10, _lblValuesDetailsTitle.Bottom + 10 - 5);
      _gridValuesDetails.Name = "_GridValuesDetails";
      _gridValuesDetails.Size = (new Size(_lblConfirmationTitle.Width, 52));
      _gridValuesDetails.TabStop = false;
      _gridValuesDetails.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
      _gridValuesDetails.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
      _gridValuesDetails.BorderStyle = iGBorderStyle.Flat;
      _gridValuesDetails.BorderColor = _gridValuesDetails.HorizontalGridlinesColor;
      _gridValuesDetails.NonResizableFont = true;

      _btnSend.Size = new Size(100, 22);
      // Send ends 10 pixels left of the form's center and Cancel starts 20 pixels after it. For
      // width 410 that puts Send at X 95 to 195 and Cancel at X 215, leaving a 20-pixel gap
      // centered on X 205.
      _btnSend.Location = new Point(this.Width / 2 - _btnSend.Width - 10, _gridValuesDetails.Bottom + 20);
      _btnSend.NonResizableFont = true;
      _btnSend.TabIndex = 0;
      _btnSend.Text = TcTextTranslation.ArabizingFormText("btnSend Text");
      _btnSend.Click += BtnSend_Click;

      _btnCancel.Size = new Size(100, 22);
      _btnCancel.Location = new Point(_btnSend.Right + 20, _gridValuesDetails.Bottom + 20);
      _btnCancel.TabIndex = 1;
      _btnCancel.NonResizableFont = true;
      _btnCancel.Text += TcTextTranslation.ArabizingFormText("btnCancel Text");
      // Cancel shares the title close button's handler, so both return DialogResult.Cancel.
      _btnCancel.Click += BtnCloseWindow_Click;

      // The form height shrinks to fit the stacked controls plus a 15-pixel bottom margin,
      // replacing the 510 from InitializeComponent.
      this.Height = _btnCancel.Bottom + 15;

      // Dragging is wired on the form itself, so only presses on uncovered form area, such as the
      // painted title strip, reach these handlers.
      this.MouseDown += pnlOrderInfo_MouseDown;
      this.MouseUp += pnlOrderInfo_MouseUp;
      this.MouseMove += pnlOrderInfo_MouseMove;

      // The title strip is drawn by OnPaint rather than by a control, and InitializeComponent
      // turns the control box off, so the close button here is the only title-bar control.
      this.Paint += OnPaint;
      this.Controls.Add(this._btnCloseWindow);
      this.Controls.Add(this._lblConfirmationTitle);
      this.Controls.Add(this._gridOrderDetails);
      this.Controls.Add(this._lblValuesDetailsTitle);
      this.Controls.Add(this._gridValuesDetails);
      this.Controls.Add(this._btnSend);
      this.Controls.Add(this._btnCancel);
    }

    /// <summary>
    /// Only flips the form's reading direction; control positions are mirrored separately by
    /// UpdateLayout.
    /// </summary>
    private void SetControlsDirection()
    {
      if (!GlobalFlags.IsArabic)
        return;

      this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
    }
    /// <summary>
    /// Fills the title, both grids and the button colors from the order and commission data. It
    /// writes to cells by the column keys added in InitGridOrderDetails and InitGridValueDetails,
    /// so it must run after them.
    /// </summary>
    private void FillConfirmationData()
    {
      // The translated side name is substituted into the translated title format string.
      string orderSide
        = LorriLixService.TranslateOrderSide(this._BuySellProperties.OrderInfo.Side);
      this._lblConfirmationTitle.Text
        = string.Format(TcTextTranslation.ArabizingFormText("lblConfirmationTitle Text"), orderSide);

      #region Add detail values in _GridOrderDetails.
      string quantity = ConversionUtils.ToString(this._BuySellProperties.OrderInfo.Quantity);
      string symbol = this._BuySellProperties.OrderInfo.Symbol;
      string symbolName = MarketsInfoService.Instance.GetCompanyName(symbol);

      string price
        = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol
          , this._BuySellProperties.OrderInfo.Price);

      var row = this._gridOrderDetails.Rows.Add();
      row.Cells["col_Quantity"].Value = quantity;
      row.Cells["col_Name"].Value = symbolName;
      // For MARKET orders the price cell shows a fixed translated text instead of a formatted
      // price.
      row.Cells["col_Price"].Value
        = this._BuySellProperties.OrderInfo.PriceType != LorriLixOrderPriceType.MARKET
        ? price : TcTextTranslation.ArabizingFormText("ԃ");

      this._gridOrderDetails.Header.Rows[0].Height = 25;
      #endregion

      #region Add detail values in _GridValuesDetails.

      _lblValuesDetailsTitle.Text = TcTextTranslation.ArabizingFormText("lblValuesDetailsTitle Text");
      // The per-share price is the order's own price unless it is a MARKET order. In that case
      // LorriLixService supplies a default price computed from the order and the real-time data.
      decimal pricePerShare = this._BuySellProperties.OrderInfo.PriceType != LorriLixOrderPriceType.MARKET
        ? (decimal)this._BuySellProperties.OrderInfo.Price
        : (decimal)LorriLixService.Instance.GetOrderDefaultPrice
          (this._BuySellProperties.OrderInfo, this._realTimeData);

      // The gross value is computed in decimal, then converted to double for the commission
      // arithmetic below; e.g. quantity 100 at 25.5 gives 2550.
      var totalSharesPrice = (double)(this._BuySellProperties.OrderInfo.Quantity * pricePerShare);

      // Totals for sukuk-market symbols are divided by 100, so the 2550 example becomes 25.5.
      if (MarketsInfoService.Instance.IsCompanyInSukukMarket(symbol))
        totalSharesPrice = totalSharesPrice / 100d; 

      // Commission after discount, e.g. net 10 minus discount 2 gives 8.
      double tmpCommission = this._OrderCommissionDetails.NetCommission
        - this._OrderCommissionDetails.DiscountValue;
        
      // BUY adds the commission (2550 + 8 = 2558) and SELL subtracts it (2542); any other side
      // leaves the total without commission.
      switch (this._BuySellProperties.OrderInfo.Side)
      {
        case LorriLixOrderSide.BUY:
          totalSharesPrice += tmpCommission;
          break;
        case LorriLixOrderSide.SELL:
          totalSharesPrice -= tmpCommission;
          break;
      }

      var row2 = this._gridValuesDetails.Rows.Add();

      // All three values go through the same market-aware formatter used for the order price, so
      // they follow the symbol's market formatting.
      row2.Cells["col_NetCommissionVal"].Value = 
        FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol
          , this._OrderCommissionDetails.GrossCommission - this._OrderCommissionDetails.DiscountValue);

      row2.Cells["col_CommissionVatAmount"].Value =
         FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol
           , this._OrderCommissionDetails.Tax);

      row2.Cells["col_TotalValue"].Value =
        FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, totalSharesPrice);

      this._gridValuesDetails.Header.Rows[0].Height = 25;
      #endregion

      #region Wheteher BUY or SELL we must fill the form in the proper way
      // Any side other than BUY takes the sell styling in the else branch. Cancel's border colors
      // are set only under the Black theme; other themes keep the button's own defaults.
      if (this._BuySellProperties.OrderInfo.Side == LorriLixOrderSide.BUY)
      {
        this._btnSend.Button_BackColor_Idle = buySendButtonBackColor;
        this._btnSend.Button_ForeColor_Idle = defaultSendButtonForeColor;
        this._btnSend.Button_ForeColor_Hover = defaultSendButtonForeColor;
        this._btnSend.Button_BackColor_Hover = buySendButtonBackColorHover;
        this._btnSend.Button_BorderColor_Idle = buySendButtonBorderColor;
        this._btnSend.Button_BorderColor_Hover = buySendButtonBorderColor;

        this._btnCancel.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Buy_ButtonCancel_BackColor;
        this._btnCancel.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Buy_Buttons_ForeColor;
        this._btnCancel.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Buy_Buttons_ForeColor;
        this._btnCancel.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Buy_ButtonCancel_HoverBackColor;

        if (ObtaRia.Main.CurrentThemeName == ApplicationTheme.Black)
        {
          this._btnCancel.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Buy_ButtonCancel_BackColor;
          this._btnCancel.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Buy_ButtonCancel_HoverBackColor;
        }
      }
      else
      {
        this._btnSend.Button_BackColor_Idle = this.sellSendButtonBackColor;
        this._btnSend.Button_ForeColor_Idle = this.defaultSendButtonForeColor;
        this._btnSend.Button_ForeColor_Hover = this.defaultSendButtonForeColor;
        this._btnSend.Button_BackColor_Hover = this.sellSendButtonBackColorHover;
        this._btnSend.Button_BorderColor_Idle = this.sellSendButtonBorderColor;
        this._btnSend.Button_BorderColor_Hover = this.sellSendButtonBorderColor;

        this._btnCancel.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Sell_ButtonCancel_BackColor;
        this._btnCancel.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Buy_Buttons_ForeColor;
        this._btnCancel.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Buy_Buttons_ForeColor;
        this._btnCancel.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Sell_ButtonCancel_HoverBackColor;

        if (ObtaRia.Main.CurrentThemeName == ApplicationTheme.Black)
        {
          this._btnCancel.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Sell_ButtonCancel_BackColor;
          this._btnCancel.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_Sell_ButtonCancel_HoverBackColor;
        }
      }
      #endregion
    }
    /// <summary>
    /// Mirrors every control horizontally for Arabic using new X = form width - old X - control
    /// width. Send at X 95 moves to 410 - 95 - 100 = 215 and Cancel at 215 moves to 95, so the
    /// buttons swap sides; the 390-wide label and grids stay at X 10.
    /// </summary>
    private void UpdateLayout()
    {
      if (!GlobalFlags.IsArabic)
        return;

      foreach (Control control in this.Controls)
        control.Location = new Point(this.Width - control.Location.X - control.Width, control.Location.Y);
    }
    /// <summary>
    /// Sets the order grid up as an unselectable table and sizes three columns to fill the width
    /// minus 2 pixels. Quantity and Price each get w = (390 - 2) / 4 = 97, and Name takes the
    /// remainder 390 - 2 - 194 = 194. The widths therefore always add up to width - 2, even when
    /// the division truncates.
    /// </summary>
    private void InitGridOrderDetails()
    {
      this._gridOrderDetails.RowHeader.Visible = false;
      this._gridOrderDetails.FollowGlobalSettings = false;
      this._gridOrderDetails.SelectionMode = iGSelectionMode.None;
      this._gridOrderDetails.FocusRect = false;
      this._gridOrderDetails.Header.AllowPress = false;

      int w = (this._gridOrderDetails.Width -2) / 4;

      iGCol col = this.AddColumnToGrid(this._gridOrderDetails, "col_Name"
              , TcTextTranslation.ArabizingFormText("grid05 col_Name HeaderText")
              , this._gridOrderDetails.Width-2-w*2, false, false);
      col.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;

      col = this.AddColumnToGrid(this._gridOrderDetails, "col_Quantity"
              , TcTextTranslation.ArabizingFormText("grid05 col_Quantity HeaderText")
              , w, true, false);
      col.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;

      col = this.AddColumnToGrid(this._gridOrderDetails, "col_Price"
              , TcTextTranslation.ArabizingFormText("grid05 col_Price HeaderText")
              , w, true, false);
      col.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;

      this._gridOrderDetails.ShowVerticalGridlines = true;
      // Gridline and selection colors are copied once from the application's grid color settings
      // while the dialog is being built.
      this._gridOrderDetails.VerticalGridlinesColor =
           ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

      this._gridOrderDetails.ShowHorizontalGridlines = true;
      this._gridOrderDetails.HorizontalGridlinesColor =
           ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
      this._gridOrderDetails.UseSelectionCustomSettings =
          ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;

      this._gridOrderDetails.Grid_Selection_BackColor =
          ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
      this._gridOrderDetails.Grid_Selection_ForeColor =
          ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
      this._gridOrderDetails.Grid_Selection_BorderColor =
         ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

      this._gridOrderDetails.DefaultRow.Height = 25;
      this._gridOrderDetails.Header.Rows[0].Height = 25;
    }
    /// <summary>
    /// Same setup as the order grid, here for the commission, tax and total columns. The first
    /// column's width is computed from the order grid's width, which equals this grid's width
    /// because InitDesign gives both the label's width.
    /// </summary>
    private void InitGridValueDetails()
    {
      this._gridValuesDetails.RowHeader.Visible = false;
      this._gridValuesDetails.FollowGlobalSettings = false;
      this._gridValuesDetails.SelectionMode = iGSelectionMode.None;
      this._gridValuesDetails.FocusRect = false;
      this._gridValuesDetails.Header.AllowPress = false;

      int w = (this._gridValuesDetails.Width - 2) / 4;

      iGCol col = this.AddColumnToGrid(this._gridValuesDetails, "col_NetCommissionVal"
              , TcTextTranslation.ArabizingFormText("grid06 col_NetCommissionVal HeaderText")
              , this._gridOrderDetails.Width-2-w*2, true, false);
      col.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;

      col = this.AddColumnToGrid(this._gridValuesDetails, "col_CommissionVatAmount"
              , TcTextTranslation.ArabizingFormText("grid06 col_CommissionVatAmount HeaderText")
              , w, true, false);
      col.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;

      col = this.AddColumnToGrid(this._gridValuesDetails, "col_TotalValue"
              , TcTextTranslation.ArabizingFormText("grid06 col_TotalValue HeaderText")
              , w, true, false);
      col.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;

      this._gridValuesDetails.ShowVerticalGridlines = true;
      this._gridValuesDetails.VerticalGridlinesColor =
           ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
      this._gridValuesDetails.ShowHorizontalGridlines = true;
      this._gridValuesDetails.UseSelectionCustomSettings =
            ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
      this._gridValuesDetails.HorizontalGridlinesColor =
             ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
      this._gridValuesDetails.Grid_Selection_BackColor =
          ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
      this._gridValuesDetails.Grid_Selection_ForeColor =
           ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
      this._gridValuesDetails.Grid_Selection_BorderColor =
             ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

      this._gridValuesDetails.DefaultRow.Height = 25;
      this._gridValuesDetails.Header.Rows[0].Height = 25;
    }
    /// <summary>
    /// Wraps CustomGrid.AddDefaultColumn, then makes the column plain text whose cells cannot be
    /// selected and which cannot be sorted, resized or moved. It defaults to left alignment; every
    /// caller here re-aligns its column to center and passes isSortable as false.
    /// </summary>
    private iGCol AddColumnToGrid
    (
      CustomGrid grid
      , string colKey
      , string colText
      , int colWidth
      , bool isNuermic
      , bool isSortable = true //-- refer to the column header
    )
    {
      iGCol col = grid.AddDefaultColumn(colKey, colText, colWidth, isNuermic, isSortable, false);

      col.CellStyle.Type = iGCellType.Text;
      col.SortType = EvteRio.Windows.iGridLib.iGSortType.None;

      col.CellStyle.ReadOnly = iGBool.False;
      col.CellStyle.Selectable = iGBool.False;
      col.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
      col.CellStyle.TextTrimming = iGStringTrimming.None;
      col.CellStyle.Enabled = iGBool.True;

      col.AllowSizing = false;
      col.AllowMoving = false;
      col.SortType = EvteRio.Windows.iGridLib.iGSortType.None;

      return col;
    }
    /// <summary>
    /// Colors cells by row parity: odd indices get Even_BackColor and even indices get
    /// Odd_BackColor, so the single row each grid holds gets Odd_BackColor and Even_ForeColor. The
    /// color settings object is rebuilt on every call from the current grid colors, and any
    /// exception is logged rather than rethrown.
    /// </summary>
    private void Grids_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
    {
      try
      {
        clsMarketWatchColumnColor mwColSettings
          = new clsMarketWatchColumnColor
            (
              ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1
              , ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor
              , ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2
              , ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor
            );

        e.BackColor = e.RowIndex % 2 == 1 ? mwColSettings.Even_BackColor : mwColSettings.Odd_BackColor;
        e.ForeColor = e.RowIndex % 2 == 1 ? mwColSettings.Odd_ForeColor : mwColSettings.Even_ForeColor;
      }
      catch (Exception ex)
      {
        ServerLogger.Instance.LogError(ex);
      }
    }
    #endregion

    #region Ui event handlers
    /// <summary>
    /// DialogResult is set before Close so a caller of ShowDialog can read OK as confirmation.
    /// </summary>
    private void BtnSend_Click(object sender, EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Close();
    }
    /// <summary>
    /// Handles both the title close button and Cancel, reporting DialogResult.Cancel.
    /// </summary>
    private void BtnCloseWindow_Click(object sender, EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Close();
    }
    #endregion

    #region Msgbox title methodes
    /// <summary>
    /// Sets the height, font, colors and text used to draw the form title.
    /// </summary>
    private void UpdateTitleProperties()
    {
      // A 28-pixel title strip; OnPaint uses this height for the band, the separator line below it
      // and the vertical centering of the close button.
      TOP_TITLE_HEIGHT = 28;

      this._formTitleFont = ObtaRia.Main.CurrentTheme.NormalFont;
      this._formTitleForeColor = ObtaRia.Main.CurrentTheme.MessageBox_BodyForeColor;
      this._formTitleBackColor = ObtaRia.Main.CurrentTheme.MessageBox_TitleBackColor;
      this._formTitleLineColor = ObtaRia.Main.CurrentTheme.MessageBox_TitleLineSeparator;

      _strTitleText = TcTextTranslation.ArabizingFormText("_strTitleText");
    }
    /// <summary>
    /// Repaints the title strip on every paint. It fills a 28-pixel band starting 1 pixel below the
    /// client top and draws the translated title 15 pixels in from the leading edge. It then draws
    /// a separator line just under the band and places the close button 7 pixels from the opposite
    /// edge.
    /// </summary>
    private void OnPaint(object sender, PaintEventArgs e)
    {
      Graphics g = e.Graphics;

      //Draw the title part
      Rectangle titleRectangle
        = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y + 1, this.ClientRectangle.Width, TOP_TITLE_HEIGHT);
      using (var brush = new SolidBrush(_formTitleBackColor))
        g.FillRectangle(brush, titleRectangle);

      // For Arabic the right-to-left flag is added, so Near alignment starts the text at the
      // right.
      StringFormat strFormat = null;
      if (Common.GlobalFlags.IsArabic)
        strFormat = Common.StringFormatUtil.GetStringFormat
              (Common.StringFormatUtil.StringFormatType.Near
                , StringAlignment.Near
                , StringAlignment.Center
                , StringFormatFlags.DirectionRightToLeft
              );
      else
        strFormat = Common.StringFormatUtil.GetStringFormat
              (Common.StringFormatUtil.StringFormatType.Near
                , StringAlignment.Near
                , StringAlignment.Center
              );


      using (var brush = new SolidBrush(_formTitleForeColor))
        if (Common.GlobalFlags.IsArabic)
        {
          // Right-to-left text keeps X and loses 15 pixels of width, leaving the inset on the
          // right; the other branch moves X by 15 for a left inset.
          Common.TextUtils.DrawString
            (
              g
              , _strTitleText
              , this._formTitleFont.NonResizableFont
              , brush
              , new Rectangle(titleRectangle.X, titleRectangle.Y, titleRectangle.Width - 15, titleRectangle.Height)
              , strFormat
              , false
            );
        }
        else
        {
          Common.TextUtils.DrawString
            (
              g
              , _strTitleText
              , this._formTitleFont.NonResizableFont
              , brush
              , new Rectangle(titleRectangle.X + 15, titleRectangle.Y, titleRectangle.Width - 15, titleRectangle.Height)
              , strFormat
              , false
            );
        }
      //draw the title line separator
      using (var pen = new Pen(_formTitleLineColor))
        g.DrawLine(pen,
                   new Point(ClientRectangle.X + 1, ClientRectangle.Y + titleRectangle.Height + 1),
                   new Point(ClientRectangle.X + ClientRectangle.Width - 2, ClientRectangle.Y + titleRectangle.Height + 1));


      // The close button goes at the left in Arabic and at the right otherwise, vertically
      // centered in the band; e.g. a 14-pixel image gives Y = 1 + (28 - 14) / 2 = 8. It is
      // repositioned on each paint, so it tracks the current client width.
      if (Common.GlobalFlags.IsArabic)
        this._btnCloseWindow.Location = new Point(titleRectangle.X + 7
            , titleRectangle.Y + (titleRectangle.Height - _btnCloseWindow.ActiveImage.Height) / 2);
      else
        this._btnCloseWindow.Location
            = new Point(titleRectangle.X + titleRectangle.Width - 7 - _btnCloseWindow.ActiveImage.Width
                       , titleRectangle.Y + (titleRectangle.Height - _btnCloseWindow.ActiveImage.Height) / 2);
    }
    #endregion

    #region Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the designer container is disposed here; base.Dispose disposes the controls in
      // Controls, which hold every control created in InitDesign.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);       
    }
    #endregion 

    #region Windows Form Designer generated code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Size = new System.Drawing.Size(410, 510);
      this.ShowInTaskbar = false;
      this.ControlBox = false;
    }
    #endregion
  }
}
