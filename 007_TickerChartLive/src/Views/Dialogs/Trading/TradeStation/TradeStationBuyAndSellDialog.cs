/*
 * Embeds a TradeStationBuyAndSellScreen form as a borderless child that fills a fixed-border,
 * centered dialog, and turns the screen's events into the dialog's outcome: a submitted order
 * closes it with OK, a close request closes it with Cancel, and a height change resizes it. The
 * dialog shows no control box, and dragging the screen's company info panel moves the whole
 * dialog. When the dialog loads, the screen receives a properties object built from the account
 * name and order info given to the constructor, and only then builds its UI. When the dialog
 * closes, the embedded screen is disposed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using FenvoVo.CustomControls;
using TickerChartDocking.Docking;
using TickerChartLive_Properties;
using TickerChartLive.Views.Screens.Trading.TradeStation;

namespace TickerChartLive.Views.Dialogs.Trading.TradeStation
{
    public class TradeStationBuyAndSellDialog : Form
    {
        /// <summary>
        /// Set by a left press on the company info panel and cleared on release; while it is true,
        /// mouse moves reposition the dialog.
        /// </summary>
        private bool _Drag;
        /// <summary>
        /// Cursor offset from the dialog's top-left corner in screen coordinates, taken at the
        /// press so the grab point stays fixed: cursor (500,300) with Left 400 and Top 250 gives
        /// ofx 100 and ofy 50, and a move to (520,310) then puts the dialog at Left 420, Top 260.
        /// </summary>
        private int ofx, ofy;

        #region Private Members

        private TradeStationBuyAndSellScreen frmTradeStationBuyAndSell;
        private TradeStationOrderInfo orderInfo;
        private string accountName;

        private TradeStationBuyAndSellDialog _UIProperties;
        private bool _IsFloat;
        private IContainer components;

        #endregion
        #region CTor
        public void pnlCompanyInfo_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag; other buttons leave the drag state as it was.
            if (e.Button == MouseButtons.Left)
            {
                this._Drag = true;
                this.ofx = Cursor.Position.X - this.Left;
                this.ofy = Cursor.Position.Y - this.Top;
            }
        }

        public void pnlCompanyInfo_MouseUp(object sender, MouseEventArgs e)
        {
            this._Drag = false;
        }

        public void pnlCompanyInfo_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves that come without a prior left press are ignored.
            if (!this._Drag)
                return;
            this.Top = Cursor.Position.Y - this.ofy;
            this.Left = Cursor.Position.X - this.ofx;
        }
        /// <summary>
        /// Builds the dialog around a new buy/sell screen for the given account, focused on
        /// chartOrderType; the order info is kept until Load.
        /// </summary>
        public TradeStationBuyAndSellDialog(string accountName, TradeStationOrderInfo orderInfo, ChartOrderType chartOrderType)
        {
            bw.ajz.adtl();
            this.orderInfo = orderInfo;
            this.accountName = accountName;
            InitializeComponent();

            this.frmTradeStationBuyAndSell = new TradeStationBuyAndSellScreen(accountName, true, null);

            // WinForms will not add a top-level form as a child control, so TopLevel must be false
            // before the Controls.Add below.
            this.frmTradeStationBuyAndSell.TopLevel = false;
            this.frmTradeStationBuyAndSell.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.frmTradeStationBuyAndSell.AutoLink = AutoLinkColor.None;
            this.frmTradeStationBuyAndSell.AutoLinkButtonVisible = false;
            this.frmTradeStationBuyAndSell.HeightChanged += new TradeStationBuyAndSellScreen.DelegateHeightChanged(buyAndSell_HeightChanged);
            this.frmTradeStationBuyAndSell.CloseRequested += new EventHandler(buyAndSell_CloseRequested);
            frmTradeStationBuyAndSell.OrderSubmited += new EventHandler(buyAndSell_OrderSubmited);
            this.frmTradeStationBuyAndSell.FormBorderStyle = FormBorderStyle.None;
            // The screen's company info panel serves as the drag handle, because the dialog has no
            // caption bar of its own.
            this.frmTradeStationBuyAndSell.pnlCompanyInfo.MouseDown += new MouseEventHandler(pnlCompanyInfo_MouseDown);
            this.frmTradeStationBuyAndSell.pnlCompanyInfo.MouseUp += new MouseEventHandler(pnlCompanyInfo_MouseUp);
            this.frmTradeStationBuyAndSell.pnlCompanyInfo.MouseMove += new MouseEventHandler(pnlCompanyInfo_MouseMove);
            this.frmTradeStationBuyAndSell.FocusedOrderType = chartOrderType;
            this.frmTradeStationBuyAndSell.Visible = true;
            this.frmTradeStationBuyAndSell.Dock = DockStyle.Fill;
            Controls.Add(this.frmTradeStationBuyAndSell);
            ControlBox = false;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterScreen;
            // Arabic mode lays the dialog out right to left; the close button placement in the
            // Resize handler follows the same flag.
            RightToLeft = !Common.GlobalFlags.IsArabic ? RightToLeft.No : RightToLeft.Yes;
            FormClosed += new FormClosedEventHandler(OnFormClosed);
            Resize += new EventHandler(frm_TradeStation_BuyAndSell_Dialog_Resize);
            this.Load += new EventHandler(OnLoad);
        }
        public TradeStationBuyAndSellDialog(TradeStationBuyAndSellDialog properties, bool isFloat)
        {
            bw.ajz.adtl();
            _UIProperties = properties;
            _IsFloat = isFloat;
        }
        public TradeStationBuyAndSellDialog(TradeStationBuySellProperties tradeStationProperties, bool isFloat)
        {
            bw.ajz.adtl();

            _IsFloat = isFloat;
        }

        #endregion
        #region EventHandlers

        /// <summary>
        /// Assigns the screen its properties with advanced options hidden, then calls BuildUI, so
        /// the screen builds with the account and order info already set.
        /// </summary>
        private void OnLoad(object sender, EventArgs eventArgs)
        {
            TradeStationBuySellProperties properties = new TradeStationBuySellProperties();
            properties.ShowAdvancedOptions = false;
            properties.AccountName = accountName;
            properties.OrderInfo = orderInfo;

            this.frmTradeStationBuyAndSell.Properties = properties;
            this.frmTradeStationBuyAndSell.BuildUI(true);
        }

        /// <summary>
        /// Keeps the screen's close button 10 px from the right edge in left-to-right layout, e.g.
        /// width 350 and button width 24 give x = 316, or at x = 10 in Arabic; the vertical
        /// position is unchanged.
        /// </summary>
        private void frm_TradeStation_BuyAndSell_Dialog_Resize(object sender, System.EventArgs e)
        {
            if (!Common.GlobalFlags.IsArabic)
                frmTradeStationBuyAndSell.btnCloseWindow.Location = new System.Drawing.Point((this.Width - frmTradeStationBuyAndSell.btnCloseWindow.Size.Width) - 10
                    , frmTradeStationBuyAndSell.btnCloseWindow.Location.Y);
            else
                frmTradeStationBuyAndSell.btnCloseWindow.Location = new System.Drawing.Point(10
                                                                        , frmTradeStationBuyAndSell.btnCloseWindow.Location.Y);
        }

        /// <summary>
        /// OK tells a ShowDialog caller that an order was submitted.
        /// </summary>
        private void buyAndSell_OrderSubmited(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void buyAndSell_CloseRequested(object sender, EventArgs e)
        {
            // Cancel marks a close that submitted no order.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void buyAndSell_HeightChanged(int height)
        {
            // Only the height follows the screen; the width is kept.
            this.Size = new System.Drawing.Size(this.Width, height);
        }

        private void OnFormClosed(object sender, EventArgs eventArgs)
        {
            // The embedded screen is disposed here when the dialog closes, separately from the
            // components container handled in Dispose.
            if (this.frmTradeStationBuyAndSell != null)
                this.frmTradeStationBuyAndSell.Dispose();
        }

        #endregion
        #region Dispose, Designer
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
            this.Size = new System.Drawing.Size(350, 500);
            this.ShowInTaskbar = false;
        }
        #endregion
    }
}
