/*
 * Hosts a PaperTradingBuyAndSellScreen as a borderless child form that fills a fixed-border
 * dialog, and turns the screen's events into the dialog's result. The constructor fills a
 * properties object (account ID, order info, advanced options) and hands it to the screen before
 * BuildUI runs. The screen's company-info header has three mouse handlers that let the user drag
 * the dialog; they share the isDragging flag and the two offsets. OrderSubmited closes the dialog
 * with OK and CloseRequested closes it with Cancel. HeightChanged resizes the dialog, and Resize
 * keeps the close button on the right edge, or on the left in Arabic layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartDocking.Docking;
using TickerChartLive.Views.Screens.Trading.PaperTrading;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
	public class PaperTradingBuyAndSellDialog : Form
	{
		private bool isDragging;
		/// <summary>
		/// The offsets are the cursor's position relative to the dialog's top-left corner at mouse
		/// down. For example, a cursor at (500,300) over a dialog at (400,250) gives offsets of
		/// (100,50).
		/// </summary>
		private int dragOffsetX;
		private int dragOffsetY;
		private PaperTradingBuyAndSellScreen buyAndSellScreen;
		private IContainer components;

		public void pnlCompanyInfo_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				isDragging = true;
				PaperTradingBuyAndSellDialog paperTradingBuyAndSellDialog = this;
				Point position = Cursor.Position;
				paperTradingBuyAndSellDialog.dragOffsetX = position.X - Left;
				PaperTradingBuyAndSellDialog paperTradingBuyAndSellDialog2 = this;
				position = Cursor.Position;
				paperTradingBuyAndSellDialog2.dragOffsetY = position.Y - Top;
			}
		}

		public void pnlCompanyInfo_MouseUp(object sender, MouseEventArgs e)
		{
			// Releasing any mouse button ends the drag, not only the left button.
			isDragging = false;
		}

		public void pnlCompanyInfo_MouseMove(object sender, MouseEventArgs e)
		{
			if (isDragging)
			{
				PaperTradingBuyAndSellDialog paperTradingBuyAndSellDialog = this;
				Point position = Cursor.Position;
				// The offsets keep the cursor on the same point of the dialog. With offsets
				// (100,50), moving the cursor to (600,400) puts the dialog at Top 350 and Left
				// 500.
				paperTradingBuyAndSellDialog.Top = position.Y - dragOffsetY;
				PaperTradingBuyAndSellDialog paperTradingBuyAndSellDialog2 = this;
				position = Cursor.Position;
				paperTradingBuyAndSellDialog2.Left = position.X - dragOffsetX;
			}
		}

		public PaperTradingBuyAndSellDialog(string accountID, cls_PaperTradingOrderInfo orderInfo, ChartOrderType orderItemType)
		{
			bw.ajz.adtl();
			clsPaperTradingBuySellProperties properties = new clsPaperTradingBuySellProperties();
			properties.ShowAdvancedOptions = true;
			properties.AccountID = accountID;
			InitializeComponent();
			buyAndSellScreen = new PaperTradingBuyAndSellScreen(accountID, true);
			// The screen is a Form, and WinForms throws when a top-level form is added to
			// Controls. It must stop being top level before the Controls.Add call below.
			buyAndSellScreen.TopLevel = false;
			buyAndSellScreen.FormBorderStyle = FormBorderStyle.None;
			buyAndSellScreen.AutoLink = AutoLinkColor.None;
			buyAndSellScreen.AutoLinkButtonVisible = false;
			buyAndSellScreen.HeightChanged += buyAndSell_HeightChanged;
			buyAndSellScreen.CloseRequested += buyAndSell_CloseRequested;
			buyAndSellScreen.OrderSubmited += buyAndSell_OrderSubmited;
			buyAndSellScreen.FormBorderStyle = FormBorderStyle.None;
			buyAndSellScreen._Header_PaperTradingBuyAndSellCompanyInfo.MouseDown += pnlCompanyInfo_MouseDown;
			buyAndSellScreen._Header_PaperTradingBuyAndSellCompanyInfo.MouseUp += pnlCompanyInfo_MouseUp;
			buyAndSellScreen._Header_PaperTradingBuyAndSellCompanyInfo.MouseMove += pnlCompanyInfo_MouseMove;
			buyAndSellScreen.FocusedOrderType = orderItemType;
			properties.OrderInfo = orderInfo;
			buyAndSellScreen.Properties = properties;
			buyAndSellScreen.Visible = true;
			buyAndSellScreen.Dock = DockStyle.Fill;
			base.Controls.Add(buyAndSellScreen);
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedSingle;
			StartPosition = FormStartPosition.CenterParent;
			RightToLeft = ((!Common.GlobalFlags.IsArabic) ? RightToLeft.No : RightToLeft.Yes);
			// BuildUI runs after Properties, FocusedOrderType and docking are set, so the screen
			// builds with those values in place.
			buyAndSellScreen.BuildUI(true);
			// Resize is hooked only after BuildUI, so size changes during construction do not move
			// the close button.
			Resize += frm_PaperTrading_BuyAndSell_Dialog_Resize;
		}

		private void frm_PaperTrading_BuyAndSell_Dialog_Resize(object sender, EventArgs e)
		{
			if (!Common.GlobalFlags.IsArabic)
			{
				// The button keeps its Y position and sits 10 px from the right edge. For example,
				// a Width of 350 and a button width of 24 give X = 316.
				buyAndSellScreen._BtnClose.Location = new System.Drawing.Point(base.Width - buyAndSellScreen._BtnClose.Size.Width - 10, buyAndSellScreen._BtnClose.Location.Y);
			}
			else
			{
				buyAndSellScreen._BtnClose.Location = new System.Drawing.Point(10, buyAndSellScreen._BtnClose.Location.Y);
			}
		}

		private void buyAndSell_OrderSubmited(object sender, EventArgs e)
		{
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
			// The dialog keeps its current width and takes its height from the screen.
			base.Size = new System.Drawing.Size(Width, height);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
			base.Size = new System.Drawing.Size(350, 500);
			base.ShowInTaskbar = false;
		}
	}
}
