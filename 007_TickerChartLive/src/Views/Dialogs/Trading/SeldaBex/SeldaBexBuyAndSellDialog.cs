/*
 * Shows a buy and sell screen inside a modal dialog that has no control box. The screen is
 * embedded as a borderless child form that fills the dialog. The dialog listens to the screen's
 * events. Dragging the screen's company info panel moves the whole window, a reported height
 * resizes the dialog, and a close request ends it with OK. On each resize, the screen's close
 * button is placed at the edge that suits the reading direction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using TickerChartDocking.Docking;
using TickerChartLive.Views.Screens.Trading.SeldaBex;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.SeldaBex
{
    public class SeldaBexBuyAndSellDialog : Form
    {
        /// <summary>
        /// The drag offsets hold the cursor position minus the window corner at press time, so the
        /// grab point stays under the cursor. For example, Left 100 and cursor X 130 give an offset
        /// of 30; when the cursor moves to 180, Left becomes 150.
        /// </summary>
        private bool isDragging = false;
        private int dragOffsetX;
        private int dragOffsetY;
        private SeldaBexBuyAndSellScreen buyAndSellScreen;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These handlers are attached to the embedded screen's panel in the constructor. Screen
        /// coordinates from Cursor.Position are used because they match the form's Left and Top,
        /// unlike the panel-relative e.Location.
        /// </summary>
        public void pnlCompanyInfo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isDragging = true;
                dragOffsetX = Cursor.Position.X - Left;
                dragOffsetY = Cursor.Position.Y - Top;
            }
        }

        public void pnlCompanyInfo_MouseUp(object sender, MouseEventArgs e)
        {
            // Any button release ends the drag, not only the left one.
            isDragging = false;
        }

        public void pnlCompanyInfo_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                Top = Cursor.Position.Y - dragOffsetY;
                Left = Cursor.Position.X - dragOffsetX;
            }
        }

        /// <summary>
        /// Any exception here is logged and swallowed, so the dialog can still be shown even if it
        /// is only partly built.
        /// </summary>
        public SeldaBexBuyAndSellDialog(string portfolioId, cls_SeldaBexOrderInfo orderInfo)
        {
            try
            {
                var properties = new clsSeldaBexBuySellProperties();
                properties.ShowAdvancedOptions = true;
                properties.PortfolioId = portfolioId;

                InitializeComponent();

                buyAndSellScreen = new SeldaBexBuyAndSellScreen(portfolioId, true);
                // Clearing TopLevel is required before a Form can be added to another control's
                // Controls collection.
                buyAndSellScreen.TopLevel = false;
                buyAndSellScreen.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

                buyAndSellScreen.AutoLink = AutoLinkColor.None;
                buyAndSellScreen.AutoLinkButtonVisible = false;
                buyAndSellScreen.btbGridPlaceHolder.Enabled = false;

                buyAndSellScreen.HeightChanged += buyAndSell_HeightChanged;
                buyAndSellScreen.CloseRequested += buyAndSell_CloseRequested;

                buyAndSellScreen.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

                buyAndSellScreen.pnlCompanyInfo.MouseDown += pnlCompanyInfo_MouseDown;
                buyAndSellScreen.pnlCompanyInfo.MouseUp += pnlCompanyInfo_MouseUp;
                buyAndSellScreen.pnlCompanyInfo.MouseMove += pnlCompanyInfo_MouseMove;

                // OrderInfo is filled in before the properties object is handed to the screen.
                properties.OrderInfo = orderInfo;

                buyAndSellScreen.Properties = properties;
                buyAndSellScreen.Visible = true;

                buyAndSellScreen.Dock = System.Windows.Forms.DockStyle.Fill;
                Controls.Add(buyAndSellScreen);

                ControlBox = false;
                FormBorderStyle = FormBorderStyle.FixedSingle;
                StartPosition = FormStartPosition.CenterParent;

                RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;

                // The UI is built only after Properties is assigned and the screen is docked into
                // the dialog.
                buyAndSellScreen.BuildUI(true);

                this.Resize += frm_SeldaBex_BuyAndSell_Dialog_Resize;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void frm_SeldaBex_BuyAndSell_Dialog_Resize(object sender, EventArgs e)
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                // Places the close button 10 px from the right edge; with Width 400 and a 20 px
                // button, X is 370. In Arabic layouts it sits 10 px from the left instead.
                buyAndSellScreen.btnCloseWindow.Location = new System.Drawing.Point(Width - buyAndSellScreen.btnCloseWindow.Size.Width - 10, buyAndSellScreen.btnCloseWindow.Location.Y);
            }
            else
            {
                buyAndSellScreen.btnCloseWindow.Location = new System.Drawing.Point(10, buyAndSellScreen.btnCloseWindow.Location.Y);
            }
        }

        private void buyAndSell_CloseRequested(object sender, EventArgs e)
        {
            // OK lets the caller of ShowDialog tell that the screen asked to close.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buyAndSell_HeightChanged(int height)
        {
            // The width is kept and only the height reported by the screen is applied.
            Size = new Size(Width, height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(400, 500);
            this.ShowInTaskbar = false;
        }
        #endregion
    }
}
