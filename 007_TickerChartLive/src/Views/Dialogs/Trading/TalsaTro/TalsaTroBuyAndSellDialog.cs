/*
 * Hosts a TalsaTroBuyAndSellScreen as a borderless child that fills a fixed-border dialog. The
 * screen is set up from default buy/sell properties, the order's portfolio and a cloned order
 * request. Its events drive the dialog: OrderSubmitted closes it with OK, CloseRequested closes it
 * with Cancel, and HeightChanged resizes it. Because the control box is hidden, dragging the
 * screen's company info panel moves the whole dialog, and closing the dialog tells the screen
 * through HandleFormDisposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using TickerChartLive.Loaders.Trading.TalsaTro;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Views.Screens.Trading.TalsaTro;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.TalsaTro
{
    public class TalsaTroBuyAndSellDialog : Form
    {
		/// <summary>
		/// Set only by a left-button press on the company info panel and cleared by any mouse-up,
		/// so MouseMove repositions the dialog only during a left-button drag.
		/// </summary>
		bool isPnlCompanyInfoMouseDown = false;
		int pnlCompanyInfoCursorRelativeX;
		int pnlCompanyInfoCursorRelativeY;

		public void pnlCompanyInfo_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				isPnlCompanyInfoMouseDown = true;
				// Stores the cursor's offset from the dialog's top-left corner in screen
				// coordinates. For example, a cursor at (500,300) over a dialog at Left 400, Top
				// 250 stores (100,50).
				pnlCompanyInfoCursorRelativeX = Cursor.Position.X - Left;
				pnlCompanyInfoCursorRelativeY = Cursor.Position.Y - Top;
			}
		}
		public void pnlCompanyInfo_MouseUp(object sender, MouseEventArgs e)
		{
			isPnlCompanyInfoMouseDown = false;
		}
		public void pnlCompanyInfo_MouseMove(object sender, MouseEventArgs e)
		{
			if (isPnlCompanyInfoMouseDown)
			{
				// Keeps the stored offset fixed, so the grabbed point stays under the cursor. With
				// offset (100,50), moving the cursor to (520,340) puts the dialog at Left 420, Top
				// 290.
				Top = Cursor.Position.Y - pnlCompanyInfoCursorRelativeY;
				Left = Cursor.Position.X - pnlCompanyInfoCursorRelativeX;
			}
		}

        public TalsaTroBuyAndSellDialog(TalsaTroOrderRequestInfo orderInfo)
        {
            ObtaRia.Main.EnsureThemesSet();
            // Read defaults
            clsTalsaTroBuySellProperties props = (clsTalsaTroBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsTalsaTroBuySellProperties));
            props.ShowAdvancedOptions = true;
            props.PortfolioId = orderInfo.PortfolioNumber;
            // The screen receives the object returned by CloneObject rather than the caller's
            // orderInfo.
            props.OrderInfo = (TalsaTroOrderRequestInfo)ObjectUtils.CloneObject(orderInfo);

			InitializeComponent();
            buyAndSell = new TalsaTroBuyAndSellScreen(orderInfo.PortfolioNumber, true);
            // An embedded Form must have TopLevel set to false before it is added to another
            // control's Controls collection, or WinForms throws.
            buyAndSell.TopLevel = false;
            buyAndSell.FormBorderStyle = FormBorderStyle.None;
            buyAndSell.AutoLink = TickerChartDocking.Docking.AutoLinkColor.None;
            buyAndSell.AutoLinkButtonVisible = false;
            buyAndSell.dropDownAccountsList.Enabled = false;
            buyAndSell.HeightChanged += buyAndSell_HeightChanged;
            buyAndSell.CloseRequested += buyAndSell_CloseRequested;
            buyAndSell.OrderSubmitted += buyAndSell_OrderSubmitted;
            buyAndSell.FormBorderStyle = FormBorderStyle.None;
            buyAndSell.pnlCompanyInfo.MouseDown += new MouseEventHandler(pnlCompanyInfo_MouseDown);
            buyAndSell.pnlCompanyInfo.MouseUp += new MouseEventHandler(pnlCompanyInfo_MouseUp);
            buyAndSell.pnlCompanyInfo.MouseMove += new MouseEventHandler(pnlCompanyInfo_MouseMove);

            buyAndSell.Properties = props;
            buyAndSell.Visible = true;
            buyAndSell.Dock = DockStyle.Fill;
            this.Controls.Add(buyAndSell);

                ControlBox = false;
        	FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterParent;
            this.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            // BuildUI runs last, after the properties, docking and RightToLeft setting are already
            // in place.
            buyAndSell.BuildUI(true);

			Resize += TalsaTroBuyAndSellDialog_Resize;
            FormClosing += OnFormClosing;
        }
    
        void OnFormClosing(object sender, FormClosingEventArgs formClosingEventArgs)
        {
            buyAndSell.HandleFormDisposed();
        }

        void TalsaTroBuyAndSellDialog_Resize(object sender, EventArgs e)
        {
			// Keeps the close button 10 px inside the trailing edge: the right edge for
			// left-to-right layouts and the left edge in Arabic. For example, with Width 350 and a
			// 20 px button, X becomes 320.
			if (!GlobalFlags.IsArabic)
				buyAndSell.btnCloseWindow.Location = new Point(Width - buyAndSell.btnCloseWindow.Size.Width - 10, buyAndSell.btnCloseWindow.Location.Y);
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
            // Only the height follows the screen; the dialog's width is left unchanged.
            Size = new Size(Width, height);
        }

        private TalsaTroBuyAndSellScreen buyAndSell;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			components = new System.ComponentModel.Container();
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Size = new System.Drawing.Size(350, 500);
            ShowInTaskbar = false;
        }
        #endregion
    }
}
