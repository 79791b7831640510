/*
 * Hosts a NordevioBuyAndSellScreen as a borderless child form inside a fixed-border dialog that
 * shows an existing order. The constructor seeds the screen from a copy of the passed order with a
 * temporary till-date expiry, puts it in a loading state and starts fetching the order's details
 * on a background thread. Once the response is marshalled back to the main form's thread and
 * validated, the screen is rebuilt from the fetched details. Dragging the screen's header panel
 * moves the dialog, height changes resize it, and its submit and close events end it with OK or
 * Cancel.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using System;
using System.Drawing;
using FenvoVo.CustomControls;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Views.Screens.Trading.Nordevio;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
{
    public class NordevioBuyAndSellDialog : Form
    {
        /// <summary>
        /// True from a left-button press on the screen's header panel until the next release; while
        /// true, mouse moves reposition the dialog.
        /// </summary>
        private bool draggingForm;
        /// <summary>
        /// Cursor X minus the dialog's Left at press time, so the grab point stays under the
        /// cursor; e.g. cursor 500 with Left 300 gives 200, and a later cursor of 550 puts Left at
        /// 350.
        /// </summary>
        private int differenceWidth;
        /// <summary>
        /// Same offset on the vertical axis, taken from Top.
        /// </summary>
        private int differenceHeight;
        private NordevioBuyAndSellScreen buyAndSell;
        private IContainer components;
        public void pnlCompanyInfo_MouseDown(object sender, MouseEventArgs e)
        {
    	    // Only the left button starts a drag; other buttons leave the drag state as it was.
    	    if (e.Button != MouseButtons.Left)
            {
                return;
            }

            draggingForm = true;
            // Screen coordinates from Cursor.Position are used rather than e.Location, which is
            // relative to the header panel and so moves along with the dialog.
            differenceWidth = Cursor.Position.X - Left;
            differenceHeight = Cursor.Position.Y - Top;
        }

        public void pnlCompanyInfo_MouseUp(object sender, MouseEventArgs e)
        {
            draggingForm = false;
        }

        public void pnlCompanyInfo_MouseMove(object sender, MouseEventArgs e)
        {
            if (draggingForm)
            {
                Top = Cursor.Position.Y - differenceHeight;
                Left = Cursor.Position.X - differenceWidth;
            }
        }


        /// <summary>
        /// orderInfo is used twice: its clone seeds the screen before details arrive, and the
        /// original goes to the background fetch, whose callback copies its Id and Price into the
        /// rebuilt order.
        /// </summary>
        public NordevioBuyAndSellDialog(string portfolioNumber, TickerChartLive_Properties.cls_NordevioOrderInfo orderInfo)
        {
            var properties = (clsNordevioBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsNordevioBuySellProperties));
            properties.ShowAdvancedOptions = true;
            properties.PortfolioNumber = portfolioNumber;

            InitializeComponent();

            //add screen
            buyAndSell = new NordevioBuyAndSellScreen(portfolioNumber, true);
            buyAndSell.TopLevel = false;
            buyAndSell.FormBorderStyle = FormBorderStyle.None;
            buyAndSell.AutoLink = AutoLinkColor.None;
            buyAndSell.AutoLinkButtonVisible = false;

            // Nothing in this class enables the condition buttons again.
            this.buyAndSell.ctlConditionButtons.Enabled = false;

            buyAndSell.HeightChanged += buyAndSell_HeightChanged;
            buyAndSell.CloseRequested += buyAndSell_CloseRequested;
            buyAndSell.OrderSubmitted += buyAndSell_OrderSubmitted;
            buyAndSell.FormBorderStyle = FormBorderStyle.None;
            this.buyAndSell.pnlOrderInfoHeader.MouseDown += this.pnlCompanyInfo_MouseDown;
            this.buyAndSell.pnlOrderInfoHeader.MouseUp += this.pnlCompanyInfo_MouseUp;
            this.buyAndSell.pnlOrderInfoHeader.MouseMove += this.pnlCompanyInfo_MouseMove;

            // The expiration fields are written to the object returned by CloneObject; orderInfo
            // itself is what the background fetch receives.
            properties.OrderInfo = (TickerChartLive_Properties.cls_NordevioOrderInfo)ObjectUtils.CloneObject(orderInfo);
            properties.OrderInfo.ExpirationType = NordevioOrderExpirationType.TillDate;
            properties.OrderInfo.ExpirationTillDate = DateTime.Now; // temporarily the current date; it is set later from the received order valid till date
            buyAndSell.Properties = properties;

            buyAndSell.Visible = true;
            buyAndSell.Dock = DockStyle.Fill;

            Controls.Add(buyAndSell);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterParent;
            RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;

            // Properties are assigned before BuildUI, and the callback repeats the same
            // assign-then-BuildUI order with the fetched order; StartLoadingState lasts until the
            // callback calls ExitLoadingState.
            buyAndSell.BuildUI(true);
            buyAndSell.StartLoadingState();

            // BeginInvoke runs NordevioGetOrderDetails on a thread-pool thread so the service call
            // does not block the constructor; with no callback or EndInvoke, the result reaches
            // the UI only through the Invoke inside that method.
            new psVoidOrder(NordevioGetOrderDetails).BeginInvoke(orderInfo, null, null);

            Resize += frm_Nordevio_BuyAndSell_Dialog_Resize;
            FormClosing += OnFormClosing;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs formClosingEventArgs)
        {
            buyAndSell.HandleFormDisposed();
        }

        private void frm_Nordevio_BuyAndSell_Dialog_Resize(object sender, EventArgs e)
        {
            if (!GlobalFlags.IsArabic)
            {
                // Keeps the close button 10 pixels from the right edge; e.g. Width 350 and a
                // 20-pixel button give X 320. Arabic layouts pin it 10 pixels from the left
                // instead.
                buyAndSell.btnCloseWindow.Location = new Point(Width - buyAndSell.btnCloseWindow.Size.Width - 10, buyAndSell.btnCloseWindow.Location.Y);
            }
            else
            {
                buyAndSell.btnCloseWindow.Location = new Point(10, buyAndSell.btnCloseWindow.Location.Y);
            }            
        }

        private void buyAndSell_OrderSubmitted(object sender, EventArgs e)
        {
            // The result tells a ShowDialog caller whether the order was submitted (OK) or the
            // dialog was closed (Cancel).
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buyAndSell_CloseRequested(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buyAndSell_HeightChanged(int height)
        {
            // Width stays fixed; only the screen's reported height is applied.
            Size = new Size(Width, height);
        }
        
        private void NordevioGetOrderDetails(TickerChartLive_Properties.cls_NordevioOrderInfo order)
        {
            NordevioServiceResponse response = NordevioService.Instance.Portfolios.GetOrderDetails(order);
            
            // Validation and the UI update are marshalled to the main form's thread with a
            // synchronous Invoke; the callback runs only when ValidateResponse returns true,
            // otherwise the screen stays in its loading state.
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
            {
                if (!NordevioService.Instance.ValidateResponse(response, true))
                {
                    return;
                }

                NordevioGetOrderDetailsCallBack(response, order);
            }));
        }

        private void NordevioGetOrderDetailsCallBack(NordevioServiceResponse serviceResponse, TickerChartLive_Properties.cls_NordevioOrderInfo orderInfo)
        {
            buyAndSell.ExitLoadingState();

            // A new order is built from two sources: Id and Price from the order passed in, every
            // other field from the fetched details.
            var order = new TickerChartLive_Properties.cls_NordevioOrderInfo();
            var orderDetailsInfo = (NordevioOrderDetailsInfo)serviceResponse.Result;

            order.Id = orderInfo.Id;
            order.Type = orderDetailsInfo.OrderSide;
            order.PortfolioNumber = orderDetailsInfo.Portfolio;
            order.Symbol = orderDetailsInfo.Symbol;
            order.ExchangeCode = orderDetailsInfo.ExchangeCode;
            order.Date = orderDetailsInfo.Date;
            order.ExecutionType = orderDetailsInfo.ExecutionType;
            order.Quantity = orderDetailsInfo.Quantity;
            order.DiscloseQuantity = orderDetailsInfo.DiscloseQuantity;
            // Executed quantity is derived; e.g. Quantity 100 with RemainedQuantity 40 gives 60.
            order.ExecutedQuantity = orderDetailsInfo.Quantity - orderDetailsInfo.RemainedQuantity;
            order.Price = orderInfo.Price;
            order.ExpirationType = orderDetailsInfo.ValidTill;
            order.ExpirationTillDate = orderDetailsInfo.ValidTillDate;
            order.StatusType = orderDetailsInfo.OrderStatus;
            // Taken from the last element of the Actions array.
            order.LastActionStatusType = orderDetailsInfo.Actions[orderDetailsInfo.Actions.Length - 1].ActionStatus;

            // Defaults are read again, so the rebuilt screen starts from defaults plus the fetched
            // order rather than the constructor's temporary till-date settings.
            var properties = (clsNordevioBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsNordevioBuySellProperties));
            properties.ShowAdvancedOptions = true;
            properties.PortfolioNumber = order.PortfolioNumber;
            properties.OrderInfo = order;
            buyAndSell.Properties = properties;

            buyAndSell.BuildUI(true);
        }

        /// <summary>
        /// Signature matches NordevioGetOrderDetails so the constructor can start it with
        /// BeginInvoke.
        /// </summary>
        private delegate void psVoidOrder(TickerChartLive_Properties.cls_NordevioOrderInfo order);

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a 350 by 500 font-scaled form kept out of the taskbar; the constructor then sets
        /// border, start position and control box after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(350, 500);
            this.ShowInTaskbar = false;
        }
    }
}
