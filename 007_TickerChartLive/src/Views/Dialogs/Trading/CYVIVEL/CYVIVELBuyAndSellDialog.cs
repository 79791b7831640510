/*
 * Hosts a buy/sell order screen as a borderless child inside a fixed-border dialog and turns the
 * screen's events into dialog results. The constructor builds the screen's properties from the
 * given order info, embeds the screen so it fills the client area, and subscribes to its height,
 * close and submit events. A submit closes the dialog with OK, and a close request closes it with
 * Cancel. Height changes resize the dialog. Dragging the screen's company-info panel moves the
 * whole dialog, using the cursor offset captured on mouse down.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.Trading.CYVIVEL;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Views.Screens.Trading.CYVIVEL;
using TickerChartLive_Properties;
using Common;

namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    public class CYVIVELBuyAndSellDialog : Form
    {
        /// <summary>
        /// Set only while the left button is held on the company panel; MouseMove ignores motion
        /// when it is false.
        /// </summary>
        private bool isMouseDown;

        /// <summary>
        /// Cursor offset from the dialog's top-left corner at mouse down. For example, Left 100 and
        /// cursor X 130 give mouseX 30, so a later cursor X of 200 puts Left at 170.
        /// </summary>
        private int mouseX, mouseY;

        private CYVIVELBuyAndSellScreen buyAndSell;
        private System.ComponentModel.IContainer components;
        public void pnlCompanyInfo_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag; other buttons leave the drag state untouched.
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = true;
                mouseX = Cursor.Position.X - this.Left;
                mouseY = Cursor.Position.Y - this.Top;

            }
        }

        public void pnlCompanyInfo_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
        }

        public void pnlCompanyInfo_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                this.Top = Cursor.Position.Y - mouseY;
                this.Left = Cursor.Position.X - mouseX;                
            }
        }
        public CYVIVELBuyAndSellDialog(CYVIVELNewOrderRequestInfo orderInfo)
        {
            clsCYVIVELBuySellProperties properties = new clsCYVIVELBuySellProperties();
            properties.ShowAdvancedOptions = true;
            properties.PortfolioId = orderInfo.PortfolioId;
            // The screen receives the CloneObject result rather than orderInfo itself, while
            // orderInfo's PortfolioId is still read directly below.
            properties.OrderInfo = (CYVIVELNewOrderRequestInfo)ObjectUtils.CloneObject(orderInfo);
            InitializeComponent();
            buyAndSell = new CYVIVELBuyAndSellScreen(orderInfo.PortfolioId , true);
            // A Form can be placed in another control's Controls collection only as a
            // non-top-level window, so this must be false before the Controls.Add below.
            buyAndSell.TopLevel = false;
            buyAndSell.FormBorderStyle = FormBorderStyle.None;
            buyAndSell.AutoLink = AutoLinkColor.None;
            buyAndSell.AutoLinkButtonVisible = false;            

            buyAndSell.tabsInfo.Enabled = false;

            



            buyAndSell.HeightChanged += new CYVIVELBuyAndSellScreen.DelegateHeightChanged(buyAndSell_HeightChanged);
            buyAndSell.CloseRequested += buyAndSell_CloseRequested;
            buyAndSell.OrderSubmitted += buyAndSell_OrderSubmitted;

            buyAndSell.FormBorderStyle = FormBorderStyle.None;
            // The embedded screen has no border, so its company panel serves as the drag handle
            // for moving the dialog.
            buyAndSell.pnlCompanyInfo.MouseDown += new MouseEventHandler(pnlCompanyInfo_MouseDown);
            buyAndSell.pnlCompanyInfo.MouseUp += new MouseEventHandler(pnlCompanyInfo_MouseUp);
            buyAndSell.pnlCompanyInfo.MouseMove += new MouseEventHandler(pnlCompanyInfo_MouseMove);



            buyAndSell.Properties = properties;
            buyAndSell.Visible = true;
            buyAndSell.Dock = DockStyle.Fill;
            Controls.Add(buyAndSell);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterParent;
            RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;

            // BuildUI runs only after Properties is assigned and the screen is docked and added.
            buyAndSell.BuildUI(true);
            this.Resize += new EventHandler(CYVIVELBuyAndSellDialog_Resize);
            this.FormClosing += new FormClosingEventHandler(OnFormClosing);


        }

        private void OnFormClosing(object sender, FormClosingEventArgs formClosingEventArgs)
        {
            // Gives the embedded screen its cleanup call whenever the dialog closes, whichever
            // event triggered the close.
            buyAndSell.HandleFormDisposed();
        }

        void CYVIVELBuyAndSellDialog_Resize(object sender, EventArgs e)
        {
            // Keeps the screen's close button 10 px from the right edge, or 10 px from the left
            // edge in Arabic layout. For example, a width of 350 and a 20 px button put it at x
            // 320.
            if(!GlobalFlags.IsArabic)
                buyAndSell.btnCloseWindow.Location = new Point(this.Width - buyAndSell.btnCloseWindow.Size.Width - 10, buyAndSell.btnCloseWindow.Location.Y);
            else
                buyAndSell.btnCloseWindow.Location = new Point(10, buyAndSell.btnCloseWindow.Location.Y);
        }

        void buyAndSell_OrderSubmitted(object sender, EventArgs e)
        {

            DialogResult = DialogResult.OK;
            Close();
        }

        void buyAndSell_CloseRequested(object sender, EventArgs e)
        {

            DialogResult = DialogResult.Cancel;
            Close();
        }

        void buyAndSell_HeightChanged(int height)
        {
            // Only the height follows the screen; the width stays as it is.
            Size = new Size(Width, height);
        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(350, 500);
            ShowInTaskbar = false;
        }
		#endregion
    }
}
