/*
 * Shows six financial indicator panels, one per indicator category, in two rows of three. They are
 * fed by real-time quotes for the symbols of a chosen watchlist. The control registers itself with
 * QuotesTopicService when built and unregisters when disposed. SetWatchList clears the panels,
 * builds the symbol set and notifies the service. QuoteSymbols, QuoteRealTimeColumns and
 * QuoteFilterID describe what the control wants. PushQuoteUpdates sends each matching update to
 * all six panels and then refreshes their grids once per batch. When there is no internet
 * connection, a warning fills the control instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;
using Common.ServerLogger;

using FenvoVo.CustomControls;

using TickerChartLive_Properties;

using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;

namespace TickerChartLive.Views.Controls.FinancialStatements.MarketFinancialData
{
	/// <summary>
	/// Create neutral Overview Control to receive quotes
	/// </summary>
	public class MarketFinancialDataOverviewControl : UserControl, IQuotesSubscriber
	{
		// Keeping track of controls to enable resize of grid columns
		private MarketFinancialDataOverviewIndicatorControl _controlOverviewIndicator1;
		private MarketFinancialDataOverviewIndicatorControl _controlOverviewIndicator2;
		private MarketFinancialDataOverviewIndicatorControl _controlOverviewIndicator3;
		private MarketFinancialDataOverviewIndicatorControl _controlOverviewIndicator4;
		private MarketFinancialDataOverviewIndicatorControl _controlOverviewIndicator5;
		private MarketFinancialDataOverviewIndicatorControl _controlOverviewIndicator6;

		/// <summary>
		/// Docked to fill and added first, so it is topmost in the z-order and covers all six
		/// panels while it is visible.
		/// </summary>
		private WarningMessageControl _warningMessageControl;

		// Watchlist used for grid initialization
		private HashSet<string> _watchlistSymbolsHashSet;

		private IContainer components;

		/// <summary>
		/// CTOR
		/// </summary>
		public MarketFinancialDataOverviewControl()
		{
			InitializeComponent();

			InitDesign();

			QuotesTopicService.Instance.RegisterSubscriber(this);

			Disposed += FinancialReportOverviewControl_Disposed;
			// Attached only after InitDesign, because the resize handler uses the panels; the Size
			// set in InitializeComponent happens before they exist.
			SizeChanged += FinancialReportOverviewControl_SizeChanged;
		}

		/// <summary>
		/// Creating the layout
		/// </summary>
		private void InitDesign()
		{
			BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_BackColor;

			#region NoInternetMessage

			_warningMessageControl = new WarningMessageControl(WarningMessageType.Standard);
			_warningMessageControl.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
			_warningMessageControl.Message = TcTextTranslation.ArabizingFormText(TextTranslationConstants.ConnectionNoInternetWarningMessage, 52);
			_warningMessageControl.Dock = DockStyle.Fill;
			
			#endregion
			
			#region Overview Indicator

			// Each panel gets a distinct key, made from this type's full name plus a numeric
			// suffix. Row one starts at Y 10 and runs left to right; row two starts 50 px below
			// the bottom of panel 1.
			_controlOverviewIndicator1 = new MarketFinancialDataOverviewIndicatorControl(this.GetType().FullName + @"_1", FinancialIndicatorsGroupedCategory.ValuationRatios);
			_controlOverviewIndicator1.Location = new Point(0, 10);
			_controlOverviewIndicator1.SetTitle(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.ValuationRatios));

			_controlOverviewIndicator2 = new MarketFinancialDataOverviewIndicatorControl(this.GetType().FullName + @"_2", FinancialIndicatorsGroupedCategory.PerShareData);
			_controlOverviewIndicator2.Location = new Point(_controlOverviewIndicator1.Right, _controlOverviewIndicator1.Top);
			_controlOverviewIndicator2.SetTitle(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.PerShareData));

			_controlOverviewIndicator3 = new MarketFinancialDataOverviewIndicatorControl(this.GetType().FullName + @"_3", FinancialIndicatorsGroupedCategory.Dividends);
			_controlOverviewIndicator3.Location = new Point(_controlOverviewIndicator2.Right, _controlOverviewIndicator1.Top);
			_controlOverviewIndicator3.SetTitle(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.Dividends));

			_controlOverviewIndicator4 = new MarketFinancialDataOverviewIndicatorControl(this.GetType().FullName + @"_4", FinancialIndicatorsGroupedCategory.IncomeStatement);
			_controlOverviewIndicator4.Location = new Point(_controlOverviewIndicator1.Left, _controlOverviewIndicator1.Bottom + 50);
			_controlOverviewIndicator4.SetTitle(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.IncomeStatement));

			_controlOverviewIndicator5 = new MarketFinancialDataOverviewIndicatorControl(this.GetType().FullName + @"_5", FinancialIndicatorsGroupedCategory.WorkingCapital);
			_controlOverviewIndicator5.Location = new Point(_controlOverviewIndicator4.Right, _controlOverviewIndicator4.Top);
			_controlOverviewIndicator5.SetTitle(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.WorkingCapital));

			_controlOverviewIndicator6 = new MarketFinancialDataOverviewIndicatorControl(this.GetType().FullName + @"_6", FinancialIndicatorsGroupedCategory.CashFlow);
			_controlOverviewIndicator6.Location = new Point(_controlOverviewIndicator5.Right, _controlOverviewIndicator4.Top);
			_controlOverviewIndicator6.SetTitle(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.CashFlow));

			#endregion

			#region Add Controls

			Controls.Add(_warningMessageControl);
			Controls.Add(_controlOverviewIndicator1);
			Controls.Add(_controlOverviewIndicator2);
			Controls.Add(_controlOverviewIndicator3);

			Controls.Add(_controlOverviewIndicator4);
			Controls.Add(_controlOverviewIndicator5);
			Controls.Add(_controlOverviewIndicator6);

			#endregion
		}

		/// <summary>
		/// Update layout for controls in a parent control to match right to left flow
		/// </summary>
		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			// Same mirroring as a right-to-left flip: new X = Width - width - old X. With Width
			// 1000, a 333 px panel at X 0 moves to 667. The resize handler recomputes
			// left-to-right positions before each call, so the flip is never applied twice.
			foreach (Control control in Controls)
			{
				control.Location = new Point(Width - control.Width - control.Location.X, control.Location.Y);
			}
		}

		/// <summary>
		/// Watchlist selected - Reset fields and register controles to receive Real-Time quotes
		/// </summary>
		/// <param name="watchlistId">Selected Watchlist ID</param>
		public void SetWatchList(string watchlistId)
		{
			// When offline, only the warning is shown; panels, watchlist ids and the symbol set
			// keep their previous values.
			if (!ApplicationStateService.Instance.IsConnectedToInternet)
			{
				_warningMessageControl.Visible = true;
				return;
			}
			_warningMessageControl.Visible = false;

			// Clear all existing data
			_controlOverviewIndicator1.ResetGrid();
			_controlOverviewIndicator2.ResetGrid();
			_controlOverviewIndicator3.ResetGrid();
			_controlOverviewIndicator4.ResetGrid();
			_controlOverviewIndicator5.ResetGrid();
			_controlOverviewIndicator6.ResetGrid();

			// Set the watchlistId for all controls
			_controlOverviewIndicator1.WatchlistId = watchlistId;
			_controlOverviewIndicator2.WatchlistId = watchlistId;
			_controlOverviewIndicator3.WatchlistId = watchlistId;
			_controlOverviewIndicator4.WatchlistId = watchlistId;
			_controlOverviewIndicator5.WatchlistId = watchlistId;
			_controlOverviewIndicator6.WatchlistId = watchlistId;

			// Update data
			_watchlistSymbolsHashSet = new HashSet<string>(WatchlistsService.Instance.GetWatchlist(watchlistId).IgnoreIndexes().IgnoreMarkets(MiveDex.MarketShortNames.Index).IgnoredSectors().ToSymbols());

			// Initial subscription
			QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
		}

		/// <summary>
		/// Retruns company symbols in Watchlist for Watchlist Subscription
		/// </summary>
		public HashSet<string> QuoteSymbols()
		{
			// Empty until a watchlist has been set while online. Otherwise a copy is returned, so
			// callers cannot change the internal set.
			if (_watchlistSymbolsHashSet == null)
			{
				return new HashSet<string>();
			}

			return new HashSet<string>(_watchlistSymbolsHashSet);
		}

		/// <summary>
		/// Return Real-Time columns
		/// </summary>
		public HashSet<string> QuoteRealTimeColumns()
		{
			// Being a set, this keeps a single entry if two panels share an indicator id.
			HashSet<string> columnList = new HashSet<string>();

			columnList.Add(_controlOverviewIndicator1.FinancialIndicatorId);
			columnList.Add(_controlOverviewIndicator2.FinancialIndicatorId);
			columnList.Add(_controlOverviewIndicator3.FinancialIndicatorId);
			columnList.Add(_controlOverviewIndicator4.FinancialIndicatorId);
			columnList.Add(_controlOverviewIndicator5.FinancialIndicatorId);
			columnList.Add(_controlOverviewIndicator6.FinancialIndicatorId);

			// Add these Realtime fields so that we can see real-time updates when a filing is issued
			columnList.Add(QuoteRealTimeColumnKeys.CurrencyFieldName);
			columnList.Add(QuoteRealTimeColumnKeys.ShortNameFieldName);

			return columnList;
		}

		/// <summary>
		/// Return Filter ID
		/// </summary>
		/// <returns></returns>
		public string QuoteFilterID()
		{
			return RealTimeQuoteUpdateFilterIds.FinancialStatmentsOverview;
		}

		/// <summary>
		/// Process Real-Time updates
		/// </summary>
		/// <param name="updates">list of updates to process</param>
		public void PushQuoteUpdates(List<QuoteMessage> updates)
		{
			// Updates that arrive before a handle exists or after disposal are dropped, since they
			// would touch the grids.
			if (IsDisposed || !IsHandleCreated)
			{
				return;
			}

			foreach (QuoteMessage quoteMessage in updates)
			{
				// Messages without CompanyInfo, or for symbols outside the current watchlist, are
				// skipped.
				if (quoteMessage.CompanyInfo != null)
				{
					string symbol = quoteMessage.CompanyInfo.Symbol;

					if (_watchlistSymbolsHashSet.Contains(symbol))
					{
						bool hasUpdateNewValues = false;
						// If the message does not carry the HasUpdateNewValues field, the flag
						// stays false.
						if (quoteMessage.ChangedData.TryGetValue(QuoteRealTimeColumnKeys.HasUpdateNewValues, out FieldInfo field))
						{
							hasUpdateNewValues = field.BooleanValue;
						}

						_controlOverviewIndicator1.PushRealTime(quoteMessage, symbol, hasUpdateNewValues);
						_controlOverviewIndicator2.PushRealTime(quoteMessage, symbol, hasUpdateNewValues);
						_controlOverviewIndicator3.PushRealTime(quoteMessage, symbol, hasUpdateNewValues);
						_controlOverviewIndicator4.PushRealTime(quoteMessage, symbol, hasUpdateNewValues);
						_controlOverviewIndicator5.PushRealTime(quoteMessage, symbol, hasUpdateNewValues);
						_controlOverviewIndicator6.PushRealTime(quoteMessage, symbol, hasUpdateNewValues);
					}
				}
			}

			// Grids are refilled once after the whole batch, not after each message. This still
			// happens when nothing in the batch matched.
			_controlOverviewIndicator1.FillGridData();
			_controlOverviewIndicator2.FillGridData();
			_controlOverviewIndicator3.FillGridData();
			_controlOverviewIndicator4.FillGridData();
			_controlOverviewIndicator5.FillGridData();
			_controlOverviewIndicator6.FillGridData();
		}

		private void FinancialReportOverviewControl_SizeChanged(object sender, EventArgs e)
		{
			 try
			 {
				int containerWidth = Width;

				int startX = 0;

				// Integer division sets the panel width. Width 1050 gives 350 per panel at X 0,
				// 350 and 700; Width 1000 gives 333, leaving 1 px unused on the right. Each panel
				// keeps its current Top, so the row spacing from InitDesign is kept.
				int elementWidth = containerWidth / 3;

				int curX = startX;

				// first row
				_controlOverviewIndicator1.Width = elementWidth;
				_controlOverviewIndicator1.Location = new Point(curX, _controlOverviewIndicator1.Top);
				curX += elementWidth;

				_controlOverviewIndicator2.Width = elementWidth;
				_controlOverviewIndicator2.Location = new Point(curX, _controlOverviewIndicator2.Top);
				curX += elementWidth;

				_controlOverviewIndicator3.Width = elementWidth;
				_controlOverviewIndicator3.Location = new Point(curX, _controlOverviewIndicator3.Top);

				// second row
				curX = startX;

				_controlOverviewIndicator4.Width = elementWidth;
				_controlOverviewIndicator4.Location = new Point(curX, _controlOverviewIndicator4.Top);
				curX += elementWidth;

				_controlOverviewIndicator5.Width = elementWidth;
				_controlOverviewIndicator5.Location = new Point(curX, _controlOverviewIndicator5.Top);
				curX += elementWidth;

				_controlOverviewIndicator6.Width = elementWidth;
				_controlOverviewIndicator6.Location = new Point(curX, _controlOverviewIndicator6.Top);

				UpdateLayout();
			 }
			 catch (Exception ex)
			 {
				 // Any layout error is logged and swallowed, so a resize never throws.
				 ServerLogger.Instance.LogError(ex);
			 }
		}

		private void FinancialReportOverviewControl_Disposed(object sender, EventArgs e)
		{
			// Unregistering stops the service from sending further updates to a disposed control.
			QuotesTopicService.Instance.UnRegisterSubscriber(this);
		}

		public string GetActiveSymbol()
		{
			// Always returns null.
			return null;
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
			Size = new Size(1050, 660);
		}
	}
}
