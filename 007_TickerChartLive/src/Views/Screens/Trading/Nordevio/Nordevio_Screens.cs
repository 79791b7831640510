/*
 * Defines parameter objects for three Nordevio trading screens and a docked buy-and-sell screen
 * that wraps a NordevioBuyAndSellScreen. Each parameter class fixes its screen type and licensing
 * feature in its constructor, and requires an internet connection. The wrapper keeps a combined
 * properties object whose BuySellProperties part mirrors the inner screen. GetProperties pulls the
 * inner screen's settings into that object, and SetProperties pushes them back down, so callers
 * see one consistent set. Symbol selection and reset calls are passed on to the inner screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using Common;
using TickerChartLive_Properties;
using TickerChartLive.Services.Screens;
using TickerChartLib.TickerForm;
using TickerChartLive.Views.Screens.TickerChartDockContent;

#pragma warning disable 1591

namespace TickerChartLive.Views.Screens.Trading.Nordevio
{
	/// <summary>
	/// Besides the screen type, it carries the portfolio, order details and suggested price (kept
	/// as text) that a buy-and-sell screen opens with; any of them may be left null.
	/// </summary>
	public class NordevioBuyAndSellScreenParams
		: ScreenParamsBase
	{
		public NordevioBuyAndSellScreenParams()
			: base()
		{
            ScreenType = ScreenType.NordevioBuyAndSell;
            FeatureType = FeatureType.TradingBuyAndSellScreen;

            // Marks the screen as unusable offline, so it needs a live connection before it can be
            // used.
            NeedToBeConnectedToInternet = true;
		}

		private string m_PortfolioID;
		
		/// <summary>
		/// Portfolio ID
		/// </summary>
		public string PortfolioID
		{
			get { return m_PortfolioID; }
			set { m_PortfolioID = value; }
		}
		
		private cls_NordevioOrderInfo m_OrderInfo;
		
		/// <summary>
		/// Order info
		/// </summary>
		public cls_NordevioOrderInfo OrderInfo
		{
			get { return m_OrderInfo; }
			set { m_OrderInfo = value; }
		}
		
		private string m_SuggestedPrice;
		
		/// <summary>
		/// SuggestedPrice
		/// </summary>
		public string SuggestedPrice
		{
			get { return m_SuggestedPrice; }
			set { m_SuggestedPrice = value; }
		}

	}
	
	public class NordevioMyOrdersScreenParams
		: ScreenParamsBase
	{
		public NordevioMyOrdersScreenParams()
			: base()
		{
            ScreenType = ScreenType.NordevioMyOrders;
            FeatureType = FeatureType.TradingMyOrdersScreen;

            NeedToBeConnectedToInternet = true;
		}

	}
	
	public class NordevioMyPortfolioScreenParams
		: ScreenParamsBase
	{
		public NordevioMyPortfolioScreenParams()
			: base()
		{
            ScreenType = ScreenType.NordevioMyPortfolio;
            FeatureType = FeatureType.TradingMyPortfolioScreen;

            NeedToBeConnectedToInternet = true;
		}

	}

	public class ChartCenterNordevioBuyAndSellScreen
		: ChartCenterBuyAndSellScreen
	{
		/// <summary>
		/// Combined settings object; its BuySellProperties part is replaced on each GetProperties
		/// call, so it stays current only when read through that method.
		/// </summary>
		private ChartCenterNordevioBuySellProperties m_ChartCenterNordevioBuySellProperties;

		/// <summary>
		/// Inner screen that does the real work; this wrapper adds no trading logic of its own.
		/// </summary>
		private NordevioBuyAndSellScreen m_NordevioBuyAndSellScreen;

		public override ScreenType Type
		{
			get { return ScreenType.ChartCenterNordevioBuyAndSell; }
		}

		public override System.Drawing.Size DefaultSize
		{
			get { return new Size(1020, 750); }
		}

		public override string GetWatchlistID()
		{
			// Has no watchlist of its own, so null is returned.
			return null;
		}

		public override Trader TraderType
		{
			get { return Trader.Nordevio; }
		}

		protected override bool IsScreenSpecificFeaturesAreAuthorized
		{
			get
			{
				// Both features must be licensed: the tick order chart and Nordevio brokerage
				// trading.
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Chart))
				{
					return false;
				}

				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading))
				{
					return false;
				}

				return true;
			}
		}

		public override TickerChartDocking.Docking.IWindowTitleInfo GetWindowTitleInfo()
		{
			return new WindowTitleInfo();
		}

		public new clsProperties Properties
		{
			get { return GetProperties();}
			// The cast throws InvalidCastException for any clsProperties that is not
			// ChartCenterNordevioBuySellProperties.
			set { SetProperties((ChartCenterNordevioBuySellProperties)value); }
		}

		private ChartCenterNordevioBuySellProperties GetProperties()
		{
			// Refreshes the stored copy from the inner screen first, because the user may have
			// changed settings there since the last read.
			m_ChartCenterNordevioBuySellProperties.BuySellProperties = (clsNordevioBuySellProperties)m_NordevioBuyAndSellScreen.Properties;
			return m_ChartCenterNordevioBuySellProperties;
		}

		private void SetProperties(ChartCenterNordevioBuySellProperties properties)
		{
			m_ChartCenterNordevioBuySellProperties = properties;
			// Passes only the buy/sell part down; the rest of the combined object stays in this
			// wrapper.
			m_NordevioBuyAndSellScreen.Properties = m_ChartCenterNordevioBuySellProperties.BuySellProperties;
		}

		public ChartCenterNordevioBuyAndSellScreen()
		{
			// Starts from the saved defaults, so a new screen opens with the last collected
			// settings.
			m_ChartCenterNordevioBuySellProperties = (ChartCenterNordevioBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(ChartCenterNordevioBuySellProperties));

			m_NordevioBuyAndSellScreen = new NordevioBuyAndSellScreen();
			m_NordevioBuyAndSellScreen.Properties = m_ChartCenterNordevioBuySellProperties.BuySellProperties;

			// A Form must stop being top-level before it can be added to another control's
			// Controls collection; WinForms rejects a top-level form as a child.
			m_NordevioBuyAndSellScreen.TopLevel = false;
			m_NordevioBuyAndSellScreen.AutoLink = TickerChartDocking.Docking.AutoLinkColor.None;
			m_NordevioBuyAndSellScreen.AutoLinkButtonVisible = false;
			m_NordevioBuyAndSellScreen.FormBorderStyle = FormBorderStyle.None;
			m_NordevioBuyAndSellScreen.Visible = true;
			m_NordevioBuyAndSellScreen.Dock = DockStyle.Fill;
			// Its toolbar and this wrapper's own buttons are hidden, so the embedded form shows as
			// plain content.
			m_NordevioBuyAndSellScreen.Toolbar.Visible = false;
			Controls.Add(m_NordevioBuyAndSellScreen);

			ControlBox = false;
			FormBorderStyle = FormBorderStyle.None;
			ShowIcon = false;
			ShowInTaskbar = false;
			OptionsButtonVisible = false;
			CloseButtonVisible = false;
			AutoLinkButtonVisible = false;
		}

		public override void CompanySelected(string symbol)
		{
			// Uses an ordinal string comparison; if the symbol is already shown, the inner screen
			// is left as it is and is not reloaded.
			if (m_NordevioBuyAndSellScreen.GetActiveSymbol() == symbol)
			{
				return;
			}

			m_NordevioBuyAndSellScreen.UpdateAutoLinkScreen(symbol);
		}

		public override void Reset()
		{
			m_NordevioBuyAndSellScreen.Reset();
		}

		public override void CollectProperties()
		{
			clsProperties properties = GetProperties();
			// Saves the freshly gathered settings, including the inner screen's current buy/sell
			// values, as the defaults that the constructor reads.
			clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
			// Flags the defaults so they are serialized when settings are next saved.
			m_ChartCenterNordevioBuySellProperties.SetNeedSerializeDefaultProperties(true);
		}
	}
}
