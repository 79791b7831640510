/*
 * Builds the Trading category of the tools toolbar: a vertical stack of broker buttons for
 * portfolio, orders, account balance, buy and sell, and order settings, separated by horizontal
 * lines. Each button forwards its click to BrokersController. InitDesign creates the controls, and
 * RefreshBrokerToolsInToolBarTools later restacks them. It hides the account balance and settings
 * entries when the broker does not support them and recomputes the panel height. All broker
 * behaviour lives in BrokersController, while this class only lays out the buttons and dispatches
 * their clicks.
 */
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Trading;
using ObtaRia;
using TcTheme = ObtaRia;

namespace TickerChartLive.Views.Controls.ToolsToolBar
{
	public class ToolbarToolsControl_Trading : ToolbarToolsControl_CategoryBase
	{
		/// <summary>
		/// Declared in on-screen order. The Settings button has no separator after it, so it closes
		/// the stack.
		/// </summary>
		ImagedButton m_btnMyPortfolio;
		CustomHorizentalSeparator m_ctrlMyPortfolioSeperator;
		ImagedButton m_btnMyOrders;
		CustomHorizentalSeparator m_ctrlMyOrdersSeperator;
		ImagedButton m_btnAccountBalence;
		CustomHorizentalSeparator m_ctrlAccountBalenceSeperator;
		ImagedButton m_btnBrokerBuyAndSell;
		CustomHorizentalSeparator m_ctrlBrokerBuyAndSellSeperator;
		ImagedButton m_btnSettings;
		IContainer components;

		public ToolbarToolsControl_Trading(DockStyle dock, int width) : base(dock, width) { }
		
		protected override void InitDesign()
		{
			#region m_btnMyPortfolio

			// Every trading button is registered under FeatureType.MyPortfolio rather than under a
			// feature of its own.
			m_btnMyPortfolio = InitButton(TcTheme.Main.CurrentTheme.Nordevio_MainMenu_Portfolio, 0,
				Services.TextTranslation.TcTextTranslation.ArabizingFormText("My Portfolio", 133),
				FeatureType.MyPortfolio);
			m_btnMyPortfolio.Click += MyPortfolio_Click;
			this.Controls.Add(m_btnMyPortfolio);

			#endregion // m_btnMyPortfolio

			#region m_ctrlMyPortfolioSeperator

			m_ctrlMyPortfolioSeperator = InitSeperator(m_btnMyPortfolio.Bottom);
			this.Controls.Add(m_ctrlMyPortfolioSeperator);

			#endregion // m_ctrlMyPortfolioSeperator

			#region m_btnMyOrders

			m_btnMyOrders = InitButton(TcTheme.Main.CurrentTheme.Nordevio_MainMenu_Orders, m_ctrlMyPortfolioSeperator.Bottom,
				Services.TextTranslation.TcTextTranslation.ArabizingFormText("My Orders", 134),
				FeatureType.MyPortfolio);
			m_btnMyOrders.Click += MyOrders_Click;
			this.Controls.Add(m_btnMyOrders);

			#endregion // m_btnMyOrders

			#region m_ctrlMyOrdersSeperator

			m_ctrlMyOrdersSeperator = InitSeperator(m_btnMyOrders.Bottom);
			this.Controls.Add(m_ctrlMyOrdersSeperator);

			#endregion // m_ctrlMyOrdersSeperator

			#region m_btnAccountBalence

			m_btnAccountBalence = InitButton(TcTheme.Main.CurrentTheme.TradingAccountBalance, m_ctrlMyOrdersSeperator.Bottom,
				Services.TextTranslation.TcTextTranslation.ArabizingFormText("Account Balence", 149),
				FeatureType.MyPortfolio);
			m_btnAccountBalence.Click += AccountBalance_Click;
			this.Controls.Add(m_btnAccountBalence);

			#endregion // m_btnAccountBalence

			#region m_ctrlAccountBalenceSeperator

			m_ctrlAccountBalenceSeperator = InitSeperator(m_btnAccountBalence.Bottom);
			this.Controls.Add(m_ctrlAccountBalenceSeperator);

			#endregion // m_ctrlAccountBalenceSeperator

			#region m_btnBrokerBuyAndSell

			// Placed at the orders separator's Bottom here. RefreshBrokerToolsInToolBarTools moves
			// it below the account balance separator when that screen is supported.
			m_btnBrokerBuyAndSell = InitButton(TcTheme.Main.CurrentTheme.BuyAndSellToolBar_Icon, m_ctrlMyOrdersSeperator.Bottom,
				Services.TextTranslation.TcTextTranslation.ArabizingFormText("Buy&Sell", 136),
				FeatureType.MyPortfolio);
			m_btnBrokerBuyAndSell.Click += FloatingBuyAndSell_Click;
			this.Controls.Add(m_btnBrokerBuyAndSell);

			#endregion // m_btnBrokerBuyAndSell

			#region m_ctrlBrokerBuyAndSellSeperator

			m_ctrlBrokerBuyAndSellSeperator = InitSeperator(m_btnBrokerBuyAndSell.Bottom);
			this.Controls.Add(m_ctrlBrokerBuyAndSellSeperator);

			#endregion // m_ctrlBrokerBuyAndSellSeperator

			#region m_btnSettings

			m_btnSettings = InitButton(TcTheme.Main.CurrentTheme.Chart_InChart_Toolbar_SettingsIcon,
				m_ctrlBrokerBuyAndSellSeperator.Bottom,
				Services.TextTranslation.TcTextTranslation.ArabizingFormText("Order Settings", 150),
				FeatureType.MyPortfolio);
			m_btnSettings.Click += Settings_Click;
			this.Controls.Add(m_btnSettings);

			#endregion // m_btnSettings
		}
		
		private void AccountBalance_Click(object sender, EventArgs e)
		{
			BrokersController.OpenAccountBalance();
		}

		private void MyPortfolio_Click(object sender, EventArgs e)
		{
			BrokersController.OpenMyPortfolio();
		}

		private void MyOrders_Click(object sender, EventArgs e)
		{
			BrokersController.OpenMyOrders();
		}

		/// <summary>
		/// Toggles the floating buy and sell tape: the same button hides the tape when it is
		/// visible and shows it otherwise.
		/// </summary>
		private void FloatingBuyAndSell_Click(object sender, EventArgs e)
		{
			if (BrokersController.IsBuySellTapeIsVisible())
			{
				BrokersController.HideBuySellTape();
			}
			else
			{
				BrokersController.ShowBuySellTape();
			}
		}
		
		private void Settings_Click(object sender, EventArgs e)
		{
			BrokersController.OpenSettings();
		}

		protected override string GetTag()
		{
			return "Trading";
		}

		protected override int GetDefaultHeight()
		{
			// Returns the settings button's Bottom, which is the full stack height when every item
			// is in place. RefreshBrokerToolsInToolBarTools assigns DefaultHeight itself instead
			// of using this.
			return m_btnSettings.Bottom;
		}

		/// <summary>
		/// Rebuilds the layout from the current broker's capabilities, chaining tops down from 0 so
		/// that no visible item is placed below a hidden one. Example: account balance unsupported
		/// and settings supported puts Buy&amp;Sell at the orders separator's Bottom and settings
		/// below its separator, and the height ends at the settings button's Bottom. With settings
		/// unsupported, the height ends at the Bottom of Buy&amp;Sell instead.
		/// </summary>
		public void RefreshBrokerToolsInToolBarTools()
		{
			m_btnMyPortfolio.Top = 0;
			m_ctrlMyPortfolioSeperator.Top = m_btnMyPortfolio.Bottom;
			m_btnMyOrders.Top = m_ctrlMyPortfolioSeperator.Bottom;
			m_ctrlMyOrdersSeperator.Top = m_btnMyOrders.Bottom;
			var isAccountBalanceExists = BrokersController.IsAccountBalanceScreenSupported();
			var isSettingsExists = BrokersController.IsSettingsSupported();
			m_btnAccountBalence.Visible = isAccountBalanceExists;
			m_ctrlAccountBalenceSeperator.Visible = isAccountBalanceExists;
			// The separator after Buy&Sell follows the settings flag, not the account balance
			// flag, because it only divides Buy&Sell from the settings button.
			m_ctrlBrokerBuyAndSellSeperator.Visible = isSettingsExists;
			m_btnSettings.Visible = isSettingsExists;
			m_btnBrokerBuyAndSell.Top = isAccountBalanceExists ? m_ctrlAccountBalenceSeperator.Bottom : m_ctrlMyOrdersSeperator.Bottom;
			m_ctrlBrokerBuyAndSellSeperator.Top = m_btnBrokerBuyAndSell.Bottom;
			m_btnSettings.Top = m_ctrlBrokerBuyAndSellSeperator.Bottom;
			DefaultHeight = isSettingsExists ? m_btnSettings.Bottom : m_btnBrokerBuyAndSell.Bottom;
			this.Size = new Size(this.Width, DefaultHeight); //Force to use default height

		}

		#region IDisposable implementation

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only when disposing is true and the container exists. Base
			// disposal then releases the child controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion  // IDisposable implementation

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}

		#endregion  // Component Designer generated code
	}
}
