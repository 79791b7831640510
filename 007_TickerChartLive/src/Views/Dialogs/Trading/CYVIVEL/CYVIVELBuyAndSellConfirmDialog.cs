/*
 * Shows a confirmation form for one new buy or sell order before it is sent. It holds a warning
 * box, a one-row grid with company, quantity and price, a one-row grid with commission, VAT and
 * total, and two buttons that close the form with OK or Cancel. The constructor stores the
 * validation result and the order properties, then builds and stacks the controls from the form's
 * fixed 410-pixel width and sets up the grid columns. It mirrors positions for Arabic and only
 * then fills rows and colors, because filling writes cells by column key. The form paints its own
 * title bar and close button, and three mouse handlers share a pressed flag and cursor offsets so
 * the form can be dragged by its top 30 pixels.
 */
using TickerChartLive.Services.Markets;
using Common;
using Common.ServerLogger;
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive_Properties;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;

using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.TextTranslation;
using CustomGridControl = FenvoVo.CustomControls.CustomGridControl;
using CustomFlatButton = FenvoVo.CustomControls.CustomFlatButton;

namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    /// <summary>
    /// The caller reads DialogResult after the form closes: OK comes from the send button, and
    /// Cancel comes from the cancel button or the title-bar close button.
    /// </summary>
    public class CYVIVELBuyAndSellConfirmDialog : Form
    {
        #region CYVIVEL

        /// <summary>
        /// Send-button colors are read from the current theme by field initializers when the dialog
        /// is constructed, so a later theme change does not reach an open dialog.
        /// FillConfirmationData picks the buy set or the sell set by the order sign; the font color
        /// is shared by both.
        /// </summary>
        Color SEND_BTN_FONT_COLOR = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_ForeColor;

        Color SEND_BTN_BUY_BACK_COLOR = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_BackColor;
        Color SEND_BTN_BUY_HOVER_BACK_COLOR = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_HoverBackColor;
        Color SEND_BTN_BUY_BORDER_COLOR = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_BorderColor;
        Color SEND_BTN_BUY_HOVER_BORDER_COLOR = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_HoverBorderColor;

        Color SEND_BTN_SELL_BACK_COLOR = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_BackColor;
        Color SEND_BTN_SELL_HOVER_BACK_COLOR = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_HoverBackColor;
        Color SEND_BTN_SELL_BORDER_COLOR = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_BorderColor;
        Color SEND_BTN_SELL_HOVER_BORDER_COLOR = ObtaRia.Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_HoverBorderColor;
        #endregion

        #region Constructors

        /// <summary>
        /// Call order matters here. InitializeComponent first gives the form the 410x510 size that
        /// every control position and width is computed from. Both grids get their columns before
        /// FillConfirmationData writes cells by column key. UpdateLayout mirrors positions only
        /// after all controls exist and are placed, and the title fields are set before the first
        /// paint reads them.
        /// </summary>
        public CYVIVELBuyAndSellConfirmDialog(
            TickerChartLive.Services.Trading.CYVIVEL.CYVIVELNewOrderValidationInfo orderPreConfirmInfo,
            TickerChartLive_Properties.clsCYVIVELBuySellProperties properties)
        {
            // Both arguments must be non-null, because InitControls and FillConfirmationData
            // dereference them for the warning count, order sign, symbol and prices.
            this.m_OrderPreConfirmInfo = orderPreConfirmInfo;
            this.m_Properties = properties;

            this.InitializeComponent();
            InitDesign();
            InitGridOrderDetails();
            InitGridValueDetails();
            SetControlsDirection();
            UpdateLayout();
            UpdateTitleProperties();
            FillConfirmationData();

            this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Creates the controls, then adds them to the form in a fixed order; UpdateLayout later
        /// walks this same Controls collection to mirror the positions.
        /// </summary>
        private void InitDesign()
        {
            InitControls();

            this.Controls.Add(this.btnCloseWindow);
            this.Controls.Add(this.lblWarningMessage);
            this.Controls.Add(this.lblOrderDetails);
            this.Controls.Add(this.grdOrderDetails);
            this.Controls.Add(this.lblValueDetails);
            this.Controls.Add(this.grdValueDetails);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnCancel);
        }

        /// <summary>
        /// Stacks the controls from the top: the warning label at y 40, then the order caption,
        /// order grid, value caption, value grid and buttons, and finally cuts the form height to
        /// fit. With no warnings: caption at 50 (bottom 70), order grid at 75 (bottom 127), value
        /// caption at 152 (bottom 173), value grid at 178 (bottom 230), buttons at 250 (bottom
        /// 272), form height 287.
        /// </summary>
        private void InitControls()
        {
            #region btnCloseWindow

            this.btnCloseWindow = new InnerButton();
            // The close button shows the active close image only when highlighted; OnPaint sets
            // its position, not this method.
            this.btnCloseWindow.InactiveImage = ObtaRia.Main.CurrentTheme.MessageBox_CloseImageInactive;
            this.btnCloseWindow.ActiveImage = ObtaRia.Main.CurrentTheme.MessageBox_CloseImageInactive;
            this.btnCloseWindow.HighlightedImage = ObtaRia.Main.CurrentTheme.MessageBox_CloseImageActive;
            this.btnCloseWindow.Click += new EventHandler(btnCloseWindow_Click);
            this.btnCloseWindow.TabStop = false;

            #endregion

            #region lblWarningMessage

            this.lblWarningMessage = new CustomLabel();
            this.lblWarningMessage.BackColor = ObtaRia.Main.CurrentTheme.TechnicalSupport_NoteBackColor;
            // The label is shown only when the validation info carries at least one warning;
            // FillConfirmationData checks the same count before setting the text.
            this.lblWarningMessage.Visible = (this.m_OrderPreConfirmInfo.WarningMessages.Count > 0);
            this.lblWarningMessage.Location = new Point(10, 40);
            this.lblWarningMessage.AutoSize = true;
            // Equal minimum and maximum widths pin the label to the form width less 10 pixels on
            // each side, which is 390 for the 410-pixel form. AutoSize can then only grow the
            // height as the joined warning lines wrap.
            this.lblWarningMessage.MaximumSize = new Size(this.Width - 10 - 10, 0);
            this.lblWarningMessage.MinimumSize = new Size(this.Width - 10 - 10, 0);
            this.lblWarningMessage.Padding = new Padding(10);
            this.lblWarningMessage.NonResizableFont = true;
            // The text arrives later in FillConfirmationData, after the controls below are placed,
            // so this handler re-stacks them when the label's height changes.
            this.lblWarningMessage.SizeChanged += new System.EventHandler(this.LblWarningMessage_SizeChanged);

            #endregion

            #region lblOrderDetails

            this.lblOrderDetails = new CustomLabel();
            this.lblOrderDetails.AutoSize = false;
            this.lblOrderDetails.BackColor = Color.Transparent;
            // The caption sits below the warning label when that label is visible, and otherwise
            // at a fixed y of 50. At this point the warning text is still empty, so
            // LblWarningMessage_SizeChanged corrects the positions once the text is set.
            this.lblOrderDetails.Location = new Point(10, this.lblWarningMessage.Visible ? this.lblWarningMessage.Bottom + 10 : 50);
            this.lblOrderDetails.Size = new System.Drawing.Size(this.Width - 10 - 10, 20);
            this.lblOrderDetails.NonResizableFont = true;
            this.lblOrderDetails.FontMapper = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            this.lblOrderDetails.TextAlign = ContentAlignment.MiddleCenter;

            #endregion

            #region grdOrderDetails

            this.grdOrderDetails = new CustomGridControl.CustomGrid();
            this.grdOrderDetails.CellDynamicFormatting += Grids_CellDynamicFormatting;
            
            // The +10 -5 leaves a 5-pixel gap under the caption; LblWarningMessage_SizeChanged
            // repeats the same offsets and must stay in step with them.
            this.grdOrderDetails.Location = new Point(10, this.lblOrderDetails.Bottom + 10 -5);
            this.grdOrderDetails.Name = "grdCompanyInfo";
            // 52 pixels fits the 25-pixel header row and the single 25-pixel data row with 2
            // pixels to spare; with scroll bars hidden, any further rows would be cut off.
            this.grdOrderDetails.Size = new System.Drawing.Size(this.lblOrderDetails.Width, 52);
            this.grdOrderDetails.TabStop = false;

            this.grdOrderDetails.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hide;
            this.grdOrderDetails.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hide;
            this.grdOrderDetails.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Flat;
            this.grdOrderDetails.BorderColor = this.grdOrderDetails.HorizontalGridlinesColor ;
            this.grdOrderDetails.NonResizableFont = true;

            #endregion

            #region lblValueDetails

            this.lblValueDetails = new CustomLabel();
            this.lblValueDetails.BackColor = Color.Transparent;
            // A 25-pixel gap separates the order section from the value section.
            this.lblValueDetails.Location = new Point(10, this.grdOrderDetails.Bottom +25 );
            this.lblValueDetails.Size = new System.Drawing.Size(this.lblOrderDetails.Width, 21);
            this.lblValueDetails.NonResizableFont = true;
            this.lblValueDetails.FontMapper = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            this.lblValueDetails.TextAlign = ContentAlignment.MiddleCenter;

            #endregion

            #region grdValueDetails

            this.grdValueDetails = new CustomGridControl.CustomGrid();
            this.grdValueDetails.CellDynamicFormatting += Grids_CellDynamicFormatting;

            this.grdValueDetails.Location = new Point(10, this.lblValueDetails.Bottom + 10 -5);
            this.grdValueDetails.Name = "grdValueInfo";
            this.grdValueDetails.Size = new System.Drawing.Size(this.lblOrderDetails.Width,52);
            this.grdValueDetails.TabStop = false;

            this.grdValueDetails.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hide;
            this.grdValueDetails.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hide;
            this.grdValueDetails.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Flat;
            this.grdValueDetails.BorderColor = this.grdValueDetails.HorizontalGridlinesColor;
            this.grdValueDetails.NonResizableFont = true;

            #endregion

            #region Buttons

            this.btnSend = new global::FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton();
            this.btnSend.Size = new System.Drawing.Size(100, 22);
            // Centers the button pair on the form's middle: send ends 10 pixels left of center and
            // cancel starts 10 pixels right of it. With Width 410, send x = 205 - 100 - 10 = 95
            // (right edge 195) and cancel x = 195 + 20 = 215.
            this.btnSend.Location = new Point(this.Width / 2 - this.btnSend.Width - 10, this.grdValueDetails.Bottom + 20);
            this.btnSend.NonResizableFont = true;
            this.btnSend.TabIndex = 0;
            this.btnSend.Text = TcTextTranslation.ArabizingFormText("إرسال", 39);
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);

            this.btnCancel = new global::FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton();
            this.btnCancel.Size = new System.Drawing.Size(100, 22);
            this.btnCancel.Location = new Point(this.btnSend.Right + 20, this.grdValueDetails.Bottom + 20);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.NonResizableFont = true;
            this.btnCancel.Text += TcTextTranslation.ArabizingFormText("إلغاء", 38);
            // Cancel shares the close-window handler, so both controls yield DialogResult.Cancel.
            this.btnCancel.Click += new System.EventHandler(this.btnCloseWindow_Click);
            #endregion

            // The form height follows the bottom of the buttons plus a 15-pixel margin;
            // LblWarningMessage_SizeChanged recomputes it the same way.
            this.Height = this.btnCancel.Bottom + 15;
            // These handlers let the form be dragged by the title area that the Paint handler
            // draws.
            this.MouseDown += pnlOrderInfo_MouseDown;
            this.MouseUp += pnlOrderInfo_MouseUp;
            this.MouseMove += pnlOrderInfo_MouseMove;
            this.Paint += OnPaint;
        }

        /// <summary>
        /// Repeats the vertical stacking from InitControls with the same gaps, starting below the
        /// warning label's new bottom. It changes only Top and Height, so the horizontal mirroring
        /// from UpdateLayout is kept. It returns early on empty text, which covers the null
        /// assignment at the start of FillConfirmationData.
        /// </summary>
        private void LblWarningMessage_SizeChanged(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.lblWarningMessage.Text))
                return;

            this.lblOrderDetails.Top = this.lblWarningMessage.Bottom + 10;
            this.grdOrderDetails.Top = this.lblOrderDetails.Bottom + 10-5;
            this.lblValueDetails.Top = this.grdOrderDetails.Bottom + 25;
            this.grdValueDetails.Top = this.lblValueDetails.Bottom + 10 -5;
            this.btnSend.Top = grdValueDetails.Bottom + 20;
            this.btnCancel.Top =grdValueDetails.Bottom + 20;

            this.Height = this.btnCancel.Bottom + 15;
        }

        /// <summary>
        /// Applies right-to-left reading order to the form only for Arabic; UpdateLayout mirrors
        /// control positions separately.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Writes text and rows into controls that are already built. Grid cells are addressed by
        /// the column keys added in InitGridOrderDetails and InitGridValueDetails, so those methods
        /// must run first.
        /// </summary>
        private void FillConfirmationData()
        {
            #region Warnign message

            this.lblWarningMessage.Text = null;

            if (this.m_OrderPreConfirmInfo.WarningMessages.Count > 0)
            {
                // Each warning becomes its own line; the label wraps and grows downward, which
                // triggers the re-stacking handler.
                this.lblWarningMessage.Text = string.Join("\n", this.m_OrderPreConfirmInfo.WarningMessages.ToArray());
            }

            #endregion

            #region Order Details

            // The caption embeds the translated buy or sell word for the order sign.
            string strOrderSignType = CYVIVELService.TranslateOrderSignType(this.m_Properties.OrderInfo.OrderSign);
            this.lblOrderDetails.Text = string.Format(TcTextTranslation.ArabizingFormText("تفاصيل عملية {0}", 37), strOrderSignType);

            string quantity = ConversionUtils.ToString(this.m_Properties.OrderInfo.Quantity, "");
            string symbol = this.m_Properties.OrderInfo.Symbol;
            // The company name is looked up by symbol, and the limit price is formatted according
            // to that symbol's market.
            string companyName = MarketsInfoService.Instance.GetCompanyName(symbol);
            string limitPrice = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, this.m_OrderPreConfirmInfo.LimitPrice);

            iGRow newRow = this.grdOrderDetails.Rows.Add();
            newRow.Cells[CYVIVELConst.QuantityColumnKey].Value = quantity;
            newRow.Cells[CYVIVELConst.NameColumnKey].Value = companyName;
            // Market orders show a translated market-price text in the price column instead of a
            // number; any other price type shows the formatted limit price from the validation
            // info.
            newRow.Cells[CYVIVELConst.PriceOrTypeColumnKey].Value = this.m_Properties.OrderInfo.OrderPriceType == CYVIVELOrderPriceType.Market ? TcTextTranslation.ArabizingFormText(" سعر السوق", 16) : limitPrice;
            this.grdOrderDetails.Header.Rows[0].Height = 25;

            #endregion

            #region Order Value Details

            this.lblValueDetails.Text = TcTextTranslation.ArabizingFormText("قيمة العملية", 36);

            iGRow newValueRow = this.grdValueDetails.Rows.Add();
            // Each value is formatted for the symbol's market. The cell key, not the order of
            // these lines, decides which column a value lands in.
            newValueRow.Cells[CYVIVELConst.OrderCommission].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, this.m_OrderPreConfirmInfo.EstimatedCommission);
            newValueRow.Cells[CYVIVELConst.OrderBasicValue].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, this.m_OrderPreConfirmInfo.VAT);
            newValueRow.Cells[CYVIVELConst.OrderValue].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, this.m_OrderPreConfirmInfo.EstimatedTotalAmount);
            this.grdValueDetails.Header.Rows[0].Height = 25;
            #endregion

            #region Colors
            // Any sign other than Buy takes the sell colors.
            if (this.m_Properties.OrderInfo.OrderSign == CYVIVELOrderSign.Buy)
            {
                this.btnSend.Button_BackColor_Idle = SEND_BTN_BUY_BACK_COLOR;
                this.btnSend.Button_ForeColor_Idle = SEND_BTN_FONT_COLOR;
                this.btnSend.Button_ForeColor_Hover = SEND_BTN_FONT_COLOR;
                this.btnSend.Button_BackColor_Hover = SEND_BTN_BUY_HOVER_BACK_COLOR;
                this.btnSend.Button_BorderColor_Idle = SEND_BTN_BUY_BORDER_COLOR;
                this.btnSend.Button_BorderColor_Hover = SEND_BTN_BUY_BORDER_COLOR;

                this.btnCancel.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_Buy_ButtonCancel_BackColor;
                this.btnCancel.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_Buy_Buttons_ForeColor;
                this.btnCancel.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_Buy_Buttons_ForeColor;
                this.btnCancel.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_Buy_ButtonCancel_HoverBackColor;
                // The cancel button's border colors are overridden only under the LightBlue theme;
                // other themes keep the button's own borders.
                if (ObtaRia.Main.CurrentThemeName == ObtaRia.ApplicationTheme.LightBlueTheme)
                {
                    this.btnCancel.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_Buy_ButtonCancel_BackColor;
                    this.btnCancel.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_Buy_ButtonCancel_HoverBackColor;
                }
            }
            else
            {
                this.btnSend.Button_BackColor_Idle = SEND_BTN_SELL_BACK_COLOR;
                this.btnSend.Button_ForeColor_Idle = SEND_BTN_FONT_COLOR;
                this.btnSend.Button_ForeColor_Hover = SEND_BTN_FONT_COLOR;
                this.btnSend.Button_BackColor_Hover = SEND_BTN_SELL_HOVER_BACK_COLOR;
                this.btnSend.Button_BorderColor_Idle = SEND_BTN_SELL_BORDER_COLOR;
                this.btnSend.Button_BorderColor_Hover = SEND_BTN_SELL_BORDER_COLOR;

                this.btnCancel.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_Sell_ButtonCancel_BackColor;
                // Both branches take the cancel text color from the same theme entry; only the
                // background colors differ by side.
                this.btnCancel.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_Buy_Buttons_ForeColor;
                this.btnCancel.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_Buy_Buttons_ForeColor;
                this.btnCancel.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_Sell_ButtonCancel_HoverBackColor;
                if (ObtaRia.Main.CurrentThemeName == ObtaRia.ApplicationTheme.LightBlueTheme)
                {
                    this.btnCancel.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_Sell_ButtonCancel_BackColor;
                    this.btnCancel.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.CYVIVEL_BuyAndSell_Sell_ButtonCancel_HoverBackColor;
                }
            }
            #endregion
        }

        /// <summary>
        /// For Arabic, mirrors each child's x across the form: new x = Width - x - control width,
        /// with y unchanged. With Width 410, send at x 95 and width 100 moves to 215, and cancel at
        /// 215 moves to 95, so the buttons swap sides. A 390-wide control at x 10 stays at 10. A
        /// second call would flip everything back.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            foreach (Control control in this.Controls)
            {
                control.Location = new Point(this.Width - control.Location.X - control.Width, control.Location.Y);
            }
        }

        /// <summary>
        /// Configures the order grid: no row header, local rather than global settings, single
        /// selection without a focus rectangle or a pressable header. It then adds three centered
        /// columns and applies the application's gridline and selection colors.
        /// </summary>
        private void InitGridOrderDetails()
        {
            //Initiate Grid
            this.grdOrderDetails.RowHeader.Visible = false;
            this.grdOrderDetails.FollowGlobalSettings = false;
            this.grdOrderDetails.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.One;
            this.grdOrderDetails.FocusRect = false;
            this.grdOrderDetails.Header.AllowPress = false;

            // Splits the inner width (grid width less 2) into quarters; the name column takes what
            // remains after two quarter columns. For a 390-pixel grid, a quarter is 97 and name =
            // 388 - 194 = 194, for a total of 388.
            int lastColumnWidth = (this.grdOrderDetails.Width - 2) / 4;
            this.AddColumnToGrid(this.grdOrderDetails, CYVIVELConst.NameColumnKey, TcTextTranslation.ArabizingFormText("اسم الشركة", 34),
                this.grdOrderDetails.Width - 2 - (lastColumnWidth * 2), false, false).CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            this.AddColumnToGrid(this.grdOrderDetails, CYVIVELConst.QuantityColumnKey, TcTextTranslation.ArabizingFormText(" الكميه", 3), lastColumnWidth, true, false).CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            this.AddColumnToGrid(this.grdOrderDetails, CYVIVELConst.PriceOrTypeColumnKey, TcTextTranslation.ArabizingFormText(" السعر", 2), lastColumnWidth, true, false).CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;

            this.grdOrderDetails.ShowVerticalGridlines = true;
            this.grdOrderDetails.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            this.grdOrderDetails.ShowHorizontalGridlines = true;
            this.grdOrderDetails.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.grdOrderDetails.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.grdOrderDetails.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.grdOrderDetails.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.grdOrderDetails.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            this.grdOrderDetails.DefaultRow.Height = 25;

            // The header row is 25 pixels, matching the data rows so that both fit in the 52-pixel
            // grid.
            this.grdOrderDetails.Header.Rows[0].Height = 25;
            this.grdOrderDetails.Header_ForeColor = ObtaRia.Main.CurrentTheme.CYVIVEL_OrderDetails_Label_ForeColor;
        }

        /// <summary>
        /// Same setup as the order grid, applied to the value columns.
        /// </summary>
        private void InitGridValueDetails()
        {
            //Initiate Grid
            this.grdValueDetails.RowHeader.Visible = false;
            this.grdValueDetails.FollowGlobalSettings = false;
            this.grdValueDetails.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.One;
            this.grdValueDetails.FocusRect = false;
            this.grdValueDetails.Header.AllowPress = false;

            int lastColumnWidth = (this.grdValueDetails.Width - 2) / 4;
            // The first column's width comes from the order grid's width; both grids are created
            // at the same width, so the split is again 194, 97, 97.
            this.AddColumnToGrid(this.grdValueDetails, CYVIVELConst.OrderValue, TcTextTranslation.ArabizingFormText("قيمة العملية", 12),
                this.grdOrderDetails.Width - 2 - (lastColumnWidth * 2), true, false).CellStyle.TextAlign =
                EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            this.AddColumnToGrid(this.grdValueDetails, CYVIVELConst.OrderCommission, TcTextTranslation.ArabizingFormText("ضريبة القيمة المضافة", 10), lastColumnWidth, true, false).CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            this.AddColumnToGrid(this.grdValueDetails, CYVIVELConst.OrderBasicValue, TcTextTranslation.ArabizingFormText("عمولة الشركة", 11), lastColumnWidth, true, false).CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;

            this.grdValueDetails.ShowVerticalGridlines = true;
            this.grdValueDetails.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            this.grdValueDetails.ShowHorizontalGridlines = true;
            this.grdValueDetails.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.grdValueDetails.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.grdValueDetails.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.grdValueDetails.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.grdValueDetails.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            this.grdValueDetails.DefaultRow.Height = 25;
            this.grdValueDetails.Header.Rows[0].Height = 25;
            this.grdValueDetails.Header_ForeColor = ObtaRia.Main.CurrentTheme.CYVIVEL_OrderDetails_Label_ForeColor;
        }

        /// <summary>
        /// Adds a column through AddDefaultColumn and then locks it down. Cells are text and not
        /// selectable, with no sorting whatever isSortable says, no resizing or moving, and no
        /// trimming. Alignment defaults to middle-left, and callers override it to MiddleCenter on
        /// the returned column.
        /// </summary>
        private EvteRio.Windows.iGridLib.Collections.iGCol AddColumnToGrid(CustomGridControl.CustomGrid grid, string colKey, string colText, int colWidth, bool isNuermic, bool isSortable = true)
        {
            iGCol column = grid.AddDefaultColumn(colKey, colText, colWidth, isNuermic, isSortable, false);
            column.CellStyle.Type = EvteRio.Windows.iGridLib.iGCellType.Text;
            column.SortType = EvteRio.Windows.iGridLib.iGSortType.None;
            column.CellStyle.ReadOnly = EvteRio.Windows.iGridLib.iGBool.False;
            column.CellStyle.Selectable = EvteRio.Windows.iGridLib.iGBool.False;
            column.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
            column.CellStyle.TextTrimming = EvteRio.Windows.iGridLib.iGStringTrimming.None;
            column.CellStyle.Enabled = EvteRio.Windows.iGridLib.iGBool.True;
            column.AllowSizing = false;
            column.AllowMoving = false;

            column.SortType = EvteRio.Windows.iGridLib.iGSortType.None;
            return column;
        }

        /// <summary>
        /// Shared by both grids. On every cell format, it builds the color pair from the
        /// application grid colors and alternates by row index. Row 0, the only row each grid gets,
        /// has an even index and takes Odd_BackColor with Even_ForeColor. Exceptions are logged
        /// here instead of escaping the formatting event.
        /// </summary>
        private void Grids_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                clsMarketWatchColumnColor marketWatchColumnColor = new clsMarketWatchColumnColor(
                                                                   ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                                                                   ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                                                                   ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                                                                   ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

                e.BackColor = e.RowIndex % 2 != 1 ? marketWatchColumnColor.Odd_BackColor : marketWatchColumnColor.Even_BackColor;
                e.ForeColor = e.RowIndex % 2 != 1 ? marketWatchColumnColor.Even_ForeColor : marketWatchColumnColor.Odd_ForeColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// OK tells the caller to go ahead with the order; this handler only sets the result and
        /// closes.
        /// </summary>
        private void btnSend_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Used by both the title-bar close button and the cancel button.
        /// </summary>
        private void btnCloseWindow_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Sets the values OnPaint uses to draw the custom title bar; the constructor runs this
        /// before the form can paint.
        /// </summary>
        private void UpdateTitleProperties()
        {
            this.titleBarHeight = 28;
            this.font = ObtaRia.Main.CurrentTheme.NormalFont;
            this.titleColor = ObtaRia.Main.CurrentTheme.MessageBox_BodyForeColor;
            this.titleBackColor = ObtaRia.Main.CurrentTheme.MessageBox_TitleBackColor;
            this.titleFooterColor = ObtaRia.Main.CurrentTheme.MessageBox_TitleLineSeparator;
            this.title = TcTextTranslation.ArabizingFormText("تفاصيل العملية ", 0);
        }

        /// <summary>
        /// Paints the title bar inside the client area. It draws a 28-pixel band one pixel below
        /// the top, the title text inset 15 pixels from the leading side, a separator line just
        /// under the band, and the close button on the opposite side. The close button is placed on
        /// every paint, so this placement overrides whatever UpdateLayout gave it.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;

            Rectangle titleBarRect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y + 1, this.ClientRectangle.Width, this.titleBarHeight);

            using (SolidBrush backgroundBrush = new SolidBrush(this.titleBackColor))
            {
                gr.FillRectangle(backgroundBrush, titleBarRect);
            }
            StringFormat stringFormat = null;
            if (GlobalFlags.IsArabic)
            {
                stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.OneLineWithTrimming, StringAlignment.Near,
                StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
            }
            else
            {
                stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.OneLineWithTrimming, StringAlignment.Near,
               StringAlignment.Center);
            }
            using (SolidBrush titleBrush = new SolidBrush(this.titleColor))
            {
                if (GlobalFlags.IsArabic)
                {
                    // For Arabic, the rectangle keeps its left edge and loses 15 pixels of width;
                    // with the right-to-left format, the 15-pixel inset falls on the right.
                    TextUtils.DrawString(gr, this.title, this.font.NonResizableFont, titleBrush, new Rectangle(titleBarRect.X, titleBarRect.Y, titleBarRect.Width - 15, titleBarRect.Height), stringFormat, false);
                }
                else
                {
                    TextUtils.DrawString(gr, this.title, this.font.NonResizableFont, titleBrush, new Rectangle(titleBarRect.X + 15, titleBarRect.Y, titleBarRect.Width - 15, titleBarRect.Height), stringFormat, false);
                }


            }

            using (Pen titleBottonBorder = new Pen(titleFooterColor))
            {
                gr.DrawLine(titleBottonBorder,
                    new Point(this.ClientRectangle.X + 1, this.ClientRectangle.Y + titleBarRect.Height + 1),
                    new Point(this.ClientRectangle.X + this.ClientRectangle.Width - 2, this.ClientRectangle.Y + titleBarRect.Height + 1));
            }

            if (GlobalFlags.IsArabic)
            {
                // For Arabic the close button sits 7 pixels from the left, otherwise 7 from the
                // right, and it is centered vertically. With a 16-pixel image, y = 1 + (28 - 16) /
                // 2 = 7.
                this.btnCloseWindow.Location = new Point(titleBarRect.X + 7, titleBarRect.Y + (titleBarRect.Height - this.btnCloseWindow.ActiveImage.Height) / 2);
            }
            else
            {
                this.btnCloseWindow.Location = new Point(titleBarRect.X + titleBarRect.Width - 7 - this.btnCloseWindow.ActiveImage.Width, titleBarRect.Y + (titleBarRect.Height - this.btnCloseWindow.ActiveImage.Height) / 2);
            }
        }

        /// <summary>
        /// Releases the component container only when disposing is true, then lets Form release the
        /// child controls.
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
        /// Sets the 410x510 starting size that InitControls measures from; the height is later
        /// replaced to fit the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(410, 510);
            this.ShowInTaskbar = false;
            this.ControlBox = false;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Constructor inputs: the validation result (warnings, limit price, commission, VAT,
        /// total) and the order properties (sign, quantity, symbol, price type).
        /// </summary>
        private CYVIVELNewOrderValidationInfo m_OrderPreConfirmInfo;
        private clsCYVIVELBuySellProperties m_Properties;

        internal InnerButton btnCloseWindow;
        internal CustomLabel lblOrderDetails;
        internal CustomGridControl.CustomGrid grdOrderDetails;
        internal CustomLabel lblValueDetails;
        internal CustomGridControl.CustomGrid grdValueDetails;
        internal CustomLabel lblWarningMessage;
        internal CustomFlatButton.CustomFlatButton btnSend;
        internal CustomFlatButton.CustomFlatButton btnCancel;

        #endregion

        /// <summary>
        /// Title-bar drawing state, filled by UpdateTitleProperties and read by OnPaint.
        /// </summary>
        int titleBarHeight;
        string title;
        FontMapper font;
        Color titleColor;
        Color titleBackColor;
        Color titleFooterColor;

        /// <summary>
        /// Drag state shared by the three mouse handlers: whether a left press started in the title
        /// area, and the cursor's offset from the form's top-left in screen coordinates.
        /// </summary>
        private bool m_IsMouseDown;
        private int m_ControlOffsetX;
        private int m_ControlOffsetY;

        private System.ComponentModel.IContainer components;

        #region Events

        /// <summary>
        /// Starts a drag only for a left press within the top 30 pixels, which covers the 28-pixel
        /// title band. Example: a cursor at screen (500, 300) with the form at (400, 250) stores
        /// offsets 100 and 50.
        /// </summary>
        public void pnlOrderInfo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Y <= 30 && e.Button == MouseButtons.Left)
            {
                m_IsMouseDown = true;
                m_ControlOffsetX = Cursor.Position.X - this.Left;
                m_ControlOffsetY = Cursor.Position.Y - this.Top;
            }
        }
        /// <summary>
        /// Releasing any button ends the drag.
        /// </summary>
        public void pnlOrderInfo_MouseUp(object sender, MouseEventArgs e)
        {
            m_IsMouseDown = false;
        }
        /// <summary>
        /// Moves the form so that its offset to the cursor stays the same. With offsets 100 and 50
        /// and the cursor at (520, 310), the form moves to left 420, top 260.
        /// </summary>
        public void pnlOrderInfo_MouseMove(object sender, MouseEventArgs e)
        {
            if (!m_IsMouseDown) return;
            this.Top = Cursor.Position.Y - m_ControlOffsetY;
            this.Left = Cursor.Position.X - m_ControlOffsetX;
        }
        #endregion
    }
}
