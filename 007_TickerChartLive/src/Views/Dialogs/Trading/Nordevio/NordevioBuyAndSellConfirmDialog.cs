/*
 * Shows a modal confirmation window for a Nordevio buy or sell order and hands the user's choice
 * back through DialogResult: OK from the send button, and Cancel from the cancel or close button.
 * The constructor first reads the theme colors, then builds and stacks the controls in code and
 * sets up two one-row grids. It then mirrors control positions for Arabic and fills the labels and
 * grids from the pre-confirm info and the order properties. An optional warning label at the top
 * pushes every control below it down when its text makes it taller, and the form height follows
 * the last label. A title strip is painted by hand, and mouse handlers on the form let the user
 * drag the window by that strip.
 */
using Common;
using Common.ServerLogger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive_Properties;
using ObtaRia;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ScrollBar;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
{
    public class NordevioBuyAndSellConfirmDialog : Form
    {
        /// <summary>
        /// Send-button colors are read from the current theme once, in the constructor.
        /// FillConfirmationData later applies either the buy set or the sell set, depending on the
        /// order type, so a theme change while the dialog is open is not picked up.
        /// </summary>
        private Color sendButtonForeColor;
        private Color buySendButtonBackColor;
        private Color buySendButtonHoverBackColor;
        private Color buySendButtonBorderColor;
        private Color buySendButtonHoverBorderColor;
        private Color sellSendButtonBackColor;
        private Color sellSendButtonHoverBackColor;
        private Color sellSendButtonBorderColor;
        private Color sellSendButtonHoverBorderColor;
        /// <summary>
        /// Drag state shared by the three mouse handlers. The flag is set by a left press in the
        /// title strip and cleared on release. The offsets hold the cursor's screen position minus
        /// the form's top-left corner at the moment of the press.
        /// </summary>
        private bool isDragging;
        private int dragOffsetX;
        private int dragOffsetY;
        /// <summary>
        /// Both inputs are stored before InitDesign runs, because InitDesign reads the warning
        /// message to decide whether the label is visible. FillConfirmationData later reads the
        /// order type, quantity, symbol and price from them.
        /// </summary>
        private NordevioOrderPreConfirmInfo orderPreConfirmInfo;
        private clsNordevioBuySellProperties buySellProperties;
        /// <summary>
        /// These controls are created in InitDesign, not in InitializeComponent, so they stay null
        /// until the constructor has called InitDesign.
        /// </summary>
        internal InnerButton btnCloseWindow;
        internal CustomLabel lblOrderTitle;
        internal CustomGrid grdOrderDetails;
        internal CustomLabel lblValueTitle;
        internal CustomGrid grdValueDetails;
        internal CustomLabel lblWarningMessage;
        internal CustomFlatButton btnSend;
        internal CustomFlatButton btnCancel;
        internal CustomLabel lblLicense;
        /// <summary>
        /// Title-strip settings assigned by UpdateTitleProperties and read by OnPaint on every
        /// paint. The titleHeight of 28 also fixes where the separator line and the close button
        /// go.
        /// </summary>
        private int titleHeight;
        private string titleText;
        private FontMapper titleFont;
        private Color titleForeColor;
        private Color titleBackColor;
        private Color titleSeparatorColor;
        /// <summary>
        /// Container created by InitializeComponent and disposed in Dispose. The controls created
        /// in InitDesign are held through the form's Controls collection instead.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Starts a drag only for a left press within the top 30 pixels, which covers the 28-pixel
        /// painted strip and its separator line. The offset is kept in screen coordinates so that
        /// MouseMove can keep the grabbed point under the cursor. For example, a cursor at (500,
        /// 300) over a form at (450, 280) gives offsets of 50 and 20.
        /// </summary>
        public void pnlOrderInfo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Y > 30 || e.Button != MouseButtons.Left)
                return;
            this.isDragging = true;
            this.dragOffsetX = Cursor.Position.X - this.Left;
            this.dragOffsetY = Cursor.Position.Y - this.Top;
        }

        /// <summary>
        /// Ends any drag when any mouse button is released, so a press and release never leave the
        /// flag set.
        /// </summary>
        public void pnlOrderInfo_MouseUp(object sender, MouseEventArgs e)
        {
            this.isDragging = false;
        }

        /// <summary>
        /// While a drag is active, moves the form so the cursor keeps its original offset.
        /// Continuing the example, a cursor at (520, 310) moves the form to (470, 290). Moves are
        /// ignored when no drag is active.
        /// </summary>
        public void pnlOrderInfo_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.isDragging)
                return;
            this.Top = Cursor.Position.Y - this.dragOffsetY;
            this.Left = Cursor.Position.X - this.dragOffsetX;
        }

        /// <summary>
        /// The order of these calls matters. InitDesign creates the grids that the two grid-init
        /// methods configure, and the columns must exist before FillConfirmationData writes cells
        /// by key. UpdateLayout mirrors X positions, so it must run after all controls are added.
        /// FixedSingle and CenterParent are set last and take effect when the caller shows the
        /// dialog.
        /// </summary>
        public NordevioBuyAndSellConfirmDialog(NordevioOrderPreConfirmInfo orderPreConfirmInfo, clsNordevioBuySellProperties properties)
        {
            this.sendButtonForeColor = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_ForeColor;
            this.buySendButtonBackColor = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_BackColor;
            this.buySendButtonHoverBackColor = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_HoverBackColor;
            this.buySendButtonBorderColor = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_BorderColor;
            this.buySendButtonHoverBorderColor = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_HoverBorderColor;
            this.sellSendButtonBackColor = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_BackColor;
            this.sellSendButtonHoverBackColor = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_HoverBackColor;
            this.sellSendButtonBorderColor = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_BorderColor;
            this.sellSendButtonHoverBorderColor = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_HoverBorderColor;
            this.orderPreConfirmInfo = orderPreConfirmInfo;
            this.buySellProperties = properties;
            this.InitializeComponent();
            this.InitDesign();
            this.InitGridOrderDetails();
            this.InitGridValueDetails();
            this.SetControlsDirection();
            this.UpdateLayout();
            this.UpdateTitleProperties();
            // Setting the warning text here resizes the auto-sized label and fires
            // LblWarningMessage_SizeChanged, so the vertical layout is recomputed after
            // UpdateLayout has run. That handler only changes Top values, so the mirrored X
            // positions are kept.
            this.FillConfirmationData();
            this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Creates every visible control and stacks them top to bottom with fixed gaps, each placed
        /// relative to the bottom of the one above. The order is: warning label at y 40, order
        /// title, order grid, value title, value grid, the two buttons, then the license label.
        /// Widths come from this.Width, which InitializeComponent has already set to 410, so the
        /// content is 390 pixels wide with 10-pixel margins.
        /// </summary>
        private void InitDesign()
        {
            this.btnCloseWindow = new InnerButton();
            this.lblOrderTitle = new CustomLabel();
            this.grdOrderDetails = new CustomGrid();
            this.grdOrderDetails.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(this.Grids_CellDynamicFormatting);
            this.lblValueTitle = new CustomLabel();
            this.grdValueDetails = new CustomGrid();
            this.grdValueDetails.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(this.Grids_CellDynamicFormatting);
            this.lblWarningMessage = new CustomLabel();
            this.btnSend = new CustomFlatButton();
            this.btnCancel = new CustomFlatButton();
            this.lblLicense = new CustomLabel();
            this.btnCloseWindow.InactiveImage = ObtaRia.Main.CurrentTheme.MessageBox_CloseImageInactive;
            this.btnCloseWindow.ActiveImage = ObtaRia.Main.CurrentTheme.MessageBox_CloseImageInactive;
            this.btnCloseWindow.HighlightedImage = ObtaRia.Main.CurrentTheme.MessageBox_CloseImageActive;
            this.btnCloseWindow.Click += new EventHandler(this.btnCloseWindow_Click);
            this.btnCloseWindow.TabStop = false;
            this.lblWarningMessage.BackColor = ObtaRia.Main.CurrentTheme.TechnicalSupport_NoteBackColor;
            // The label is visible only when the pre-confirm info carries a non-empty warning. Its
            // text is not set until FillConfirmationData runs.
            this.lblWarningMessage.Visible = !string.IsNullOrEmpty(this.orderPreConfirmInfo.WarningMessage);
            this.lblWarningMessage.Location = new Point(10, 40);
            // AutoSize combined with equal minimum and maximum widths of 390 pins the width and
            // lets only the height grow with the wrapped text. That height change is what triggers
            // the SizeChanged relayout.
            this.lblWarningMessage.AutoSize = true;
            this.lblWarningMessage.MaximumSize = new Size(this.Width - 10 - 10, 0);
            this.lblWarningMessage.MinimumSize = new Size(this.Width - 10 - 10, 0);
            this.lblWarningMessage.Padding = new Padding(10);
            this.lblWarningMessage.NonResizableFont = true;
            this.lblWarningMessage.SizeChanged += new EventHandler(this.LblWarningMessage_SizeChanged);
            this.lblOrderTitle.AutoSize = false;
            this.lblOrderTitle.BackColor = Color.Transparent;
            // With no warning, the order title sits at y 50. Otherwise it sits 10 pixels below the
            // label's current bottom, and that position is corrected again once the label's text
            // is filled in.
            this.lblOrderTitle.Location = new Point(10, !this.lblWarningMessage.Visible ? 50 : this.lblWarningMessage.Bottom + 10);
            this.lblOrderTitle.Size = new Size(this.Width - 10 - 10, 20);
            this.lblOrderTitle.NonResizableFont = true;
            this.lblOrderTitle.FontMapper = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            this.lblOrderTitle.TextAlign = ContentAlignment.MiddleCenter;
            // The "+ 10 - 5" leaves a 5-pixel gap between a title and its grid.
            // LblWarningMessage_SizeChanged repeats the same offset, so the two places must change
            // together.
            this.grdOrderDetails.Location = new Point(10, this.lblOrderTitle.Bottom + 10 - 5);
            this.grdOrderDetails.Name = "NordevioOrderDetailsHeaderData";
            // A height of 52 fits the 25-pixel header row and one 25-pixel data row, with 2 pixels
            // left for the flat border. The scroll bars are hidden because FillConfirmationData
            // adds a single row.
            this.grdOrderDetails.Size = new Size(this.lblOrderTitle.Width, 52);
            this.grdOrderDetails.TabStop = false;
            this.grdOrderDetails.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
            this.grdOrderDetails.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
            this.grdOrderDetails.BorderStyle = iGBorderStyle.Flat;
            this.grdOrderDetails.BorderColor = this.grdOrderDetails.HorizontalGridlinesColor;
            this.grdOrderDetails.NonResizableFont = true;
            this.lblValueTitle.BackColor = Color.Transparent;
            this.lblValueTitle.Location = new Point(10, this.grdOrderDetails.Bottom + 25);
            this.lblValueTitle.Size = new Size(this.lblOrderTitle.Width, 21);
            this.lblValueTitle.NonResizableFont = true;
            this.lblValueTitle.FontMapper = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            this.lblValueTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.grdValueDetails.Location = new Point(10, this.lblValueTitle.Bottom + 10 - 5);
            this.grdValueDetails.Name = "NordevioOrderDetailsValueData";
            this.grdValueDetails.Size = new Size(this.lblOrderTitle.Width, 52);
            this.grdValueDetails.TabStop = false;
            this.grdValueDetails.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
            this.grdValueDetails.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
            this.grdValueDetails.BorderStyle = iGBorderStyle.Flat;
            this.grdValueDetails.BorderColor = this.grdValueDetails.HorizontalGridlinesColor;
            this.grdValueDetails.NonResizableFont = true;
            this.btnSend.Size = new Size(100, 22);
            // The send button ends 10 pixels left of the form's center, and cancel starts 20
            // pixels to its right. With a width of 410, send spans 95 to 195 and cancel spans 215
            // to 315, which centers the pair. In Arabic, UpdateLayout moves them to 215 and 95, so
            // they swap sides.
            this.btnSend.Location = new Point(this.Width / 2 - this.btnSend.Width - 10, this.grdValueDetails.Bottom + 20);
            this.btnSend.NonResizableFont = true;
            this.btnSend.TabIndex = 0;
            this.btnSend.Text = TcTextTranslation.ArabizingFormText("Send", 82);
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.btnCancel.Size = new Size(100, 22);
            this.btnCancel.Location = new Point(this.btnSend.Right + 20, this.grdValueDetails.Bottom + 20);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.NonResizableFont = true;
            this.btnCancel.Text = this.btnCancel.Text + TcTextTranslation.ArabizingFormText("Cancel", 19);
            // Cancel reuses the close button's handler, so both return DialogResult.Cancel.
            this.btnCancel.Click += new EventHandler(this.btnCloseWindow_Click);
            this.lblLicense.BackColor = Color.Transparent;
            this.lblLicense.FontMapper = ObtaRia.Main.CurrentTheme.XXSmallFont;
            this.lblLicense.Location = new Point(0, this.btnCancel.Bottom + 15);
            this.lblLicense.Size = new Size(this.Width, 17);
            this.lblLicense.NonResizableFont = true;
            this.lblLicense.TextAlign = ContentAlignment.MiddleCenter;
            // The height is computed from the stacked controls and replaces the 510 set in
            // InitializeComponent. LblWarningMessage_SizeChanged recomputes it the same way.
            this.Height = this.lblLicense.Bottom + 5;
            // The drag handlers are attached to the form itself, so only presses on the form's own
            // surface start a drag; presses on its child controls do not.
            this.MouseDown += new MouseEventHandler(this.pnlOrderInfo_MouseDown);
            this.MouseUp += new MouseEventHandler(this.pnlOrderInfo_MouseUp);
            this.MouseMove += new MouseEventHandler(this.pnlOrderInfo_MouseMove);
            this.Paint += new PaintEventHandler(this.OnPaint);
            this.Controls.Add(this.btnCloseWindow);
            this.Controls.Add(this.lblWarningMessage);
            this.Controls.Add(this.lblOrderTitle);
            this.Controls.Add(this.grdOrderDetails);
            this.Controls.Add(this.lblValueTitle);
            this.Controls.Add(this.grdValueDetails);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblLicense);
        }

        /// <summary>
        /// Re-stacks every control below the warning label with the same gaps InitDesign uses,
        /// keeping the form tight around the content when the label's height changes. It does
        /// nothing while the label has no text, so the InitDesign layout, with the order title at y
        /// 50, stays as it is. Only Top values change, so the horizontal mirroring done by
        /// UpdateLayout is kept.
        /// </summary>
        private void LblWarningMessage_SizeChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.lblWarningMessage.Text))
                return;
            this.lblOrderTitle.Top = this.lblWarningMessage.Bottom + 10;
            this.grdOrderDetails.Top = this.lblOrderTitle.Bottom + 10 - 5;
            this.lblValueTitle.Top = this.grdOrderDetails.Bottom + 25;
            this.grdValueDetails.Top = this.lblValueTitle.Bottom + 10 - 5;
            this.btnSend.Top = this.grdValueDetails.Bottom + 20;
            this.btnCancel.Top = this.grdValueDetails.Bottom + 20;
            this.lblLicense.Top = this.btnCancel.Bottom + 15;
            this.Height = this.lblLicense.Bottom + 5;
        }

        /// <summary>
        /// Reverses the form's reading order for Arabic. RightToLeft without RightToLeftLayout does
        /// not move controls placed by coordinates, which is why UpdateLayout mirrors the positions
        /// separately.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Writes the order and value data into the labels and into the single row of each grid,
        /// then colors the buttons for buy or sell. Cells are addressed by the column keys created
        /// in InitGridOrderDetails and InitGridValueDetails, so those methods must run first. A
        /// renamed key must be changed in both places.
        /// </summary>
        private void FillConfirmationData()
        {
            this.lblWarningMessage.Text = this.orderPreConfirmInfo.WarningMessage;
            string orderTypeTranslation = NordevioService.TranslateNordevioOrderType(this.buySellProperties.OrderInfo.Type);
            this.lblOrderTitle.Text = string.Format(TcTextTranslation.ArabizingFormText("Order Will be Send (%type%) : ", 86), orderTypeTranslation);
            string quantityText = ConversionUtils.ToString(this.buySellProperties.OrderInfo.Quantity, null);
            // Builds a market-qualified key from the symbol, "#" and the trader's authorized
            // market abbreviation. The key is used both for the company-name lookup and for the
            // market-specific number formatting of the price and the amounts.
            string symbolKey = this.buySellProperties.OrderInfo.Symbol + "#" + BrokersController.TraderAuthorizedMarketAbrv;
            string companyName = MarketsInfoService.Instance.GetCompanyName(symbolKey);
            string priceText = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbolKey, this.buySellProperties.OrderInfo.Price, null);
            // Rows.Add appends one row, whose height comes from the DefaultRow height of 25 set in
            // InitGridOrderDetails.
            iGRow orderRow = this.grdOrderDetails.Rows.Add();
            orderRow.Cells["OrderDetailsHeaderQuantity"].Value = quantityText;
            orderRow.Cells["OrderDetailsHeaderTitle"].Value = companyName;
            orderRow.Cells["OrderDetailsHeaderCompanyName"].Value = priceText;
            this.grdOrderDetails.Header.Rows[0].Height = 25;
            this.lblValueTitle.Text = TcTextTranslation.ArabizingFormText("Order Value will be", 84);
            iGRow valueRow = this.grdValueDetails.Rows.Add();
            valueRow.Cells["OrderDetailsHeadeVAT"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbolKey, this.orderPreConfirmInfo.Fees, null);
            valueRow.Cells["OrderDetailsHeadeTotalValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbolKey, this.orderPreConfirmInfo.VATAmount, null);
            valueRow.Cells["OrderDetailsHeadeFees"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbolKey, this.orderPreConfirmInfo.TotalValue, null);
            this.grdValueDetails.Header.Rows[0].Height = 25;
            // The license text takes the VATidno value from the pre-confirm info as its format
            // argument.
            this.lblLicense.Text = string.Format(TcTextTranslation.ArabizingFormText("Financial Adviser License (%FAL%)", 59), this.orderPreConfirmInfo.VATidno);
            // Any type other than Buy gets the sell colors. In both branches, the cancel button's
            // border colors are set only under the BlackandBrown theme; other themes return early
            // and keep the button's default borders.
            if (this.buySellProperties.OrderInfo.Type == NordevioOrderType.Buy)
            {
                this.btnSend.Button_BackColor_Idle = this.buySendButtonBackColor;
                this.btnSend.Button_ForeColor_Idle = this.sendButtonForeColor;
                this.btnSend.Button_ForeColor_Hover = this.sendButtonForeColor;
                this.btnSend.Button_BackColor_Hover = this.buySendButtonHoverBackColor;
                this.btnSend.Button_BorderColor_Idle = this.buySendButtonBorderColor;
                this.btnSend.Button_BorderColor_Hover = this.buySendButtonBorderColor;
                this.btnSend.Button_Pressed_BackColor = this.buySendButtonHoverBackColor;
                this.btnCancel.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Buy_ButtonCancel_BackColor;
                this.btnCancel.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Buy_Buttons_ForeColor;
                this.btnCancel.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Buy_Buttons_ForeColor;
                this.btnCancel.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Buy_ButtonCancel_HoverBackColor;
                this.btnCancel.Button_Pressed_BackColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Buy_ButtonCancel_HoverBackColor;
                // This early return ends the whole method. That works only because nothing follows
                // the if/else; code added after it would be skipped for every theme except
                // BlackandBrown.
                if (ObtaRia.Main.CurrentThemeName != ApplicationTheme.BlackandBrown)
                    return;
                this.btnCancel.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Buy_ButtonCancel_BackColor;
                this.btnCancel.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Buy_ButtonCancel_HoverBackColor;
            }
            else
            {
                this.btnSend.Button_BackColor_Idle = this.sellSendButtonBackColor;
                this.btnSend.Button_ForeColor_Idle = this.sendButtonForeColor;
                this.btnSend.Button_ForeColor_Hover = this.sendButtonForeColor;
                this.btnSend.Button_BackColor_Hover = this.sellSendButtonHoverBackColor;
                this.btnSend.Button_BorderColor_Idle = this.sellSendButtonBorderColor;
                this.btnSend.Button_BorderColor_Hover = this.sellSendButtonBorderColor;
                this.btnSend.Button_Pressed_BackColor = this.sellSendButtonBackColor;
                this.btnCancel.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Sell_ButtonCancel_BackColor;
                this.btnCancel.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Buy_Buttons_ForeColor;
                this.btnCancel.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Buy_Buttons_ForeColor;
                this.btnCancel.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Sell_ButtonCancel_HoverBackColor;
                this.btnCancel.Button_Pressed_BackColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Sell_ButtonCancel_HoverBackColor;
                if (ObtaRia.Main.CurrentThemeName != ApplicationTheme.BlackandBrown)
                    return;
                this.btnCancel.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Sell_ButtonCancel_BackColor;
                this.btnCancel.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Sell_ButtonCancel_HoverBackColor;
            }
        }

        /// <summary>
        /// For Arabic, mirrors each control horizontally within the form width: new X = Width - X -
        /// control width. For example, the order title at X 10 with width 390 stays at 10, while
        /// send at X 95 with width 100 moves to 215. It runs once, after all controls are added, so
        /// a control added later would not be mirrored. OnPaint repositions the close button
        /// anyway.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;
            foreach (Control control in this.Controls)
                control.Location = new Point(this.Width - control.Location.X - control.Width, control.Location.Y);
        }

        /// <summary>
        /// Makes the order grid a fixed display: no row header, no selection, no focus rectangle
        /// and no pressable header. Gridline and selection colors come from the application's grid
        /// settings rather than the grid's global settings.
        /// </summary>
        private void InitGridOrderDetails()
        {
            this.grdOrderDetails.RowHeader.Visible = false;
            this.grdOrderDetails.FollowGlobalSettings = false;
            this.grdOrderDetails.SelectionMode = iGSelectionMode.None;
            this.grdOrderDetails.FocusRect = false;
            this.grdOrderDetails.Header.AllowPress = false;
            // Splits the inner width into quarters and gives the first column whatever is left
            // after two quarters, so any rounding loss goes to it. For a 390-pixel grid, (390 - 2)
            // / 4 = 97 and the first column gets 388 - 194 = 194. The columns total 388, which is
            // the width less 2 for the border.
            int columnWidth = (this.grdOrderDetails.Width - 2) / 4;
            this.AddColumnToGrid(this.grdOrderDetails, "OrderDetailsHeaderTitle", TcTextTranslation.ArabizingFormText("Order Details", 87), this.grdOrderDetails.Width - 2 - columnWidth * 2, false, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            this.AddColumnToGrid(this.grdOrderDetails, "OrderDetailsHeaderQuantity", TcTextTranslation.ArabizingFormText("Quantity", 74), columnWidth, true, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            this.AddColumnToGrid(this.grdOrderDetails, "OrderDetailsHeaderCompanyName", TcTextTranslation.ArabizingFormText("Company", 73), columnWidth, true, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            this.grdOrderDetails.ShowVerticalGridlines = true;
            this.grdOrderDetails.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            this.grdOrderDetails.ShowHorizontalGridlines = true;
            this.grdOrderDetails.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.grdOrderDetails.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.grdOrderDetails.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.grdOrderDetails.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.grdOrderDetails.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            this.grdOrderDetails.DefaultRow.Height = 25;
            this.grdOrderDetails.Header.Rows[0].Height = 25;
            this.grdOrderDetails.Header_ForeColor = ObtaRia.Main.CurrentTheme.Nordevio_OrderDetails_Label_ForeColor;
        }

        /// <summary>
        /// Same setup as the order grid. The first column's width is computed from the order grid's
        /// width, which equals this grid's width because InitDesign sizes both to the order title's
        /// width.
        /// </summary>
        private void InitGridValueDetails()
        {
            this.grdValueDetails.RowHeader.Visible = false;
            this.grdValueDetails.FollowGlobalSettings = false;
            this.grdValueDetails.SelectionMode = iGSelectionMode.None;
            this.grdValueDetails.FocusRect = false;
            this.grdValueDetails.Header.AllowPress = false;
            int columnWidth = (this.grdValueDetails.Width - 2) / 4;
            this.AddColumnToGrid(this.grdValueDetails, "OrderDetailsHeadeFees", TcTextTranslation.ArabizingFormText("Fees", 42), this.grdOrderDetails.Width - 2 - columnWidth * 2, true, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            this.AddColumnToGrid(this.grdValueDetails, "OrderDetailsHeadeVAT", TcTextTranslation.ArabizingFormText("VAT", 31), columnWidth, true, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            this.AddColumnToGrid(this.grdValueDetails, "OrderDetailsHeadeTotalValue", TcTextTranslation.ArabizingFormText("Total Value", 69), columnWidth, true, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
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
            this.grdValueDetails.Header_ForeColor = ObtaRia.Main.CurrentTheme.Nordevio_OrderDetails_Label_ForeColor;
        }

        /// <summary>
        /// Wraps the grid's AddDefaultColumn and then overrides the column's cell style: it cannot
        /// be resized, moved or sorted, its cells are not selectable, and its text is not trimmed.
        /// isSortable is passed through, but SortType is then forced to None. Each call site
        /// replaces the left alignment set here with center alignment.
        /// </summary>
        private iGCol AddColumnToGrid(CustomGrid grid, string colKey, string colText, int colWidth, bool isNuermic, bool isSortable = true)
        {
            iGCol iGcol = grid.AddDefaultColumn(colKey, colText, colWidth, isNuermic, isSortable, false);
            iGcol.CellStyle.Type = iGCellType.Check;
            iGcol.SortType = iGSortType.None;
            iGcol.CellStyle.ReadOnly = iGBool.False;
            iGcol.CellStyle.Selectable = iGBool.False;
            iGcol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            iGcol.CellStyle.TextTrimming = iGStringTrimming.None;
            iGcol.CellStyle.Enabled = iGBool.True;
            iGcol.AllowSizing = false;
            iGcol.AllowMoving = false;
            iGcol.SortType = iGSortType.None;
            return iGcol;
        }

        /// <summary>
        /// Paints alternating row colors from the application's grid settings, building a new
        /// color-pair object on each call. Row 0 and the other even rows take Odd_BackColor with
        /// Even_ForeColor, and odd rows take the opposite pair. Any exception is logged and
        /// swallowed, so it is not raised out of the grid's formatting event.
        /// </summary>
        private void Grids_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                clsMarketWatchColumnColor watchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                e.BackColor = e.RowIndex % 2 != 1 ? watchColumnColor.Odd_BackColor : watchColumnColor.Even_BackColor;
                e.ForeColor = e.RowIndex % 2 != 1 ? watchColumnColor.Even_ForeColor : watchColumnColor.Odd_ForeColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Returns OK to the caller of ShowDialog. The dialog itself sends nothing, so the caller
        /// must act on the result.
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
        /// Sets the values OnPaint reads for the title strip. They must be set before the form
        /// first paints, which the constructor ensures.
        /// </summary>
        private void UpdateTitleProperties()
        {
            this.titleHeight = 28;
            this.titleFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.titleForeColor = ObtaRia.Main.CurrentTheme.MessageBox_BodyForeColor;
            this.titleBackColor = ObtaRia.Main.CurrentTheme.MessageBox_TitleBackColor;
            this.titleSeparatorColor = ObtaRia.Main.CurrentTheme.MessageBox_TitleLineSeparator;
            this.titleText = TcTextTranslation.ArabizingFormText("", 0);
        }

        /// <summary>
        /// Draws the title strip on each paint: a filled rectangle 28 pixels high starting at y 1,
        /// the title text inset 15 pixels from the leading edge, and a separator line. Brushes and
        /// the pen are disposed in finally blocks. It also places the close button 7 pixels from
        /// the trailing edge and centers it vertically in the strip; for example, a 14-pixel image
        /// gets y = 1 + (28 - 14) / 2 = 8.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Rectangle titleBounds = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y + 1, this.ClientRectangle.Width, this.titleHeight);
            SolidBrush solidBrush1 = new SolidBrush(this.titleBackColor);
            try
            {
                graphics.FillRectangle(solidBrush1, titleBounds);
            }
            finally
            {
                solidBrush1?.Dispose();
            }
            // Arabic adds DirectionRightToLeft, and with Near alignment the text then starts at
            // the right edge. That is why the Arabic rectangle keeps its X and takes 15 pixels off
            // the width, while the other one shifts X by 15.
            StringFormat stringFormat = !GlobalFlags.IsArabic ? StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoWrap, StringAlignment.Near, StringAlignment.Center) : StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoWrap, StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
            SolidBrush solidBrush2 = new SolidBrush(this.titleForeColor);
            try
            {
                if (GlobalFlags.IsArabic)
                    TextUtils.DrawString(graphics, this.titleText, this.titleFont.NonResizableFont, solidBrush2, new Rectangle(titleBounds.X, titleBounds.Y, titleBounds.Width - 15, titleBounds.Height), stringFormat, false);
                else
                    TextUtils.DrawString(graphics, this.titleText, this.titleFont.NonResizableFont, solidBrush2, new Rectangle(titleBounds.X + 15, titleBounds.Y, titleBounds.Width - 15, titleBounds.Height), stringFormat, false);
            }
            finally
            {
                solidBrush2?.Dispose();
            }
            Pen pen = new Pen(this.titleSeparatorColor);
            try
            {
                // For a client origin of 0, lineY is 0 + 28 + 1 = 29, directly under the strip,
                // and the line runs from x 1 to width - 2.
                int lineY = this.ClientRectangle.Y + titleBounds.Height + 1;
                graphics.DrawLine(pen, new Point(this.ClientRectangle.X + 1, lineY), new Point(this.ClientRectangle.X + this.ClientRectangle.Width - 2, lineY));
            }
            finally
            {
                pen?.Dispose();
            }
            // Placing the close button here makes its position follow the current client width on
            // every repaint, overriding the position UpdateLayout gave it.
            if (GlobalFlags.IsArabic)
                this.btnCloseWindow.Location = new Point(titleBounds.X + 7, titleBounds.Y + (titleBounds.Height - this.btnCloseWindow.ActiveImage.Height) / 2);
            else
                this.btnCloseWindow.Location = new Point(titleBounds.X + titleBounds.Width - 7 - this.btnCloseWindow.ActiveImage.Width, titleBounds.Y + (titleBounds.Height - this.btnCloseWindow.ActiveImage.Height) / 2);
        }

        /// <summary>
        /// Disposes the container when disposing explicitly. base.Dispose then disposes the child
        /// controls held in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the base form: a size of 410 by 510, no taskbar entry and no control box.
        /// InitDesign reads the width, so this must run first; InitDesign later replaces the
        /// height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(410, 510);
            this.ShowInTaskbar = false;
            this.ControlBox = false;
        }
    }
}
