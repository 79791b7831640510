/*
 * Connects the chart control's zoom buttons, horizontal scroll bar, mouse wheel and Escape key to
 * zoom and scroll actions on the chart window. The scroll bar and chart are kept in step in two
 * directions. ChartWinControl1_ViewChanged rebuilds the scroll bar range from the visible bars.
 * HScrollBar1_ValueChanged moves the chart by the distance from the last recorded position in
 * pnl_ScrollInitValue. Zooming in or out stores the resulting start time in previousStartZoom,
 * which LoadCompanyZoom reuses when zoom preservation is on, while several methods turn bar
 * indexes into times through the data provider's "DateTimeExtValue" column.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using TickerChartLib.TickerForm;

namespace ChartControl4
{
	public class TickerChartChartControl_Zoom
	{
		private TickerChartChartControl tickerChartChartControl;
		/// <summary>
		/// Scroll bar value that the chart's current position matches; the value-changed handler
		/// moves the chart by the difference from it, so the view-changed handler and ScrollToBar
		/// reset it after the position changes.
		/// </summary>
		private int pnl_ScrollInitValue;

		/// <summary>
		/// Start time left by the last zoom in or out; null means no zoom is remembered, and
		/// LoadCompanyZoom falls back to the period start date.
		/// </summary>
		public DateTime? previousStartZoom;

		/// <summary>
		/// Subscribes to the owner's buttons, scroll bar, chart view and wheel events and the
		/// scroll panel's keys; nothing here unsubscribes them.
		/// </summary>
		public TickerChartChartControl_Zoom(TickerChartChartControl tickerChartChartControl)
		{
			this.tickerChartChartControl = tickerChartChartControl;
			this.tickerChartChartControl.BtnZoom.Click += new EventHandler(this.TSB_Zoom_Click);
			this.tickerChartChartControl.BtnZoomReset.Click += new EventHandler(this.TSB_ZoomReset_Click);
			this.tickerChartChartControl.BtnZoomOut.Click += new EventHandler(this.TSB_ZoomOut_Click);
			this.tickerChartChartControl.BtnZoomIn.Click += new EventHandler(this.TSB_ZoomIn_Click);
			this.tickerChartChartControl.HScrollBar.ValueChanged += new EventHandler(this.HScrollBar1_ValueChanged);
			this.tickerChartChartControl.ChartWinControl1.ViewChanged += new TickerChartLib.ViewChangedHandler(this.ChartWinControl1_ViewChanged);
			this.tickerChartChartControl.ChartWinControl1.MouseWheel += new MouseEventHandler(this.ChartWinControl1_MouseWheel);
			this.tickerChartChartControl.pnlScroll.PreviewKeyDown += new PreviewKeyDownEventHandler(this.PnlScroll_PreviewKeyDown);
		}

		public void Chart_ZoomIn()
		{
			try
			{
				// An empty chart has nothing to scale, so the zoom and the remembered start are
				// both left unchanged.
				if (this.tickerChartChartControl.ChartWinControl1.Chart.GetTotalBars() == 0)
				{
					return;
				}
				// The sign of the factor picks the direction: zoom in passes 0.1 and Chart_ZoomOut
				// passes -0.1.
				this.tickerChartChartControl.ChartWinControl1.ScaleChart(0.1);
				// Records the new start so a later LoadCompanyZoom with PreserveZoom keeps this
				// view.
				this.previousStartZoom = new DateTime?(this.tickerChartChartControl.ChartWinControl1.StartTime);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		public void Chart_ZoomOut()
		{
			try
			{
				if (this.tickerChartChartControl.ChartWinControl1.Chart.GetTotalBars() == 0)
				{
					return;
				}
				this.tickerChartChartControl.ChartWinControl1.ScaleChart(-0.1);
				this.previousStartZoom = new DateTime?(this.tickerChartChartControl.ChartWinControl1.StartTime);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}

		}

		public void Chart_ZoomReset()
		{
			try
			{
				// While replaying, reset does nothing at all, and even the remembered start
				// survives.
				if (this.tickerChartChartControl.ChartWinControl1.InReplayingMode)
				{
					return;
				}
				this.tickerChartChartControl.ChartWinControl1.AfterBars = 0;
				this.tickerChartChartControl.ChartWinControl1.AutoScaleAxisY();
				// Clearing the remembered start before LoadCompanyZoom makes it use the period
				// start date instead of the old zoom.
				this.previousStartZoom = null;
				this.LoadCompanyZoom();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		public void Chart_Zoom()
		{
			try
			{
				// Selection mode is entered only from gNone, so repeated clicks while selecting
				// change nothing; ExitChartZoomMode reverses it.
				if (this.tickerChartChartControl.ChartWinControl1.MouseZoomMode == TickerChartLib.TickerForm.MouseZoomMode.gNone)
				{
					this.tickerChartChartControl.ChartWinControl1.MouseZoomMode = TickerChartLib.TickerForm.MouseZoomMode.gSetSelectionArea;
					this.tickerChartChartControl.ApplyCurrentCursor(ChartCursor.Default);
					// Selection fill is the chart background at alpha 50, passed through
					// GetNegativeColor so it contrasts with the background.
					this.tickerChartChartControl.ChartWinControl1.MouseZoomBackColor = DrawingUtils.GetNegativeColor(Color.FromArgb(50, this.tickerChartChartControl.ChartControlProperties.Chart_Area_BackgroundColor));
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);

			}
		}

		public void ChartWinControl1_ViewChanged(object sender, TickerChartLib.ViewChangedArgs e)
		{
			try
			{
				// A start bar outside FirstBar..LastBar gets fixed placeholder scroll values, and
				// pnl_ScrollInitValue is not updated in that case.
				if (e.StartBar < e.FirstBar | e.StartBar > e.LastBar)
				{
					this.tickerChartChartControl.HScrollBar.SetScrollValues(2, 2, 1, 2, 2);
					return;
				}
				// Page size is the number of visible bars, e.g. StartBar 100 and EndBar 149 give
				// 50; a reversed range returns with the scroll bar untouched.
				int pageSize = e.EndBar - e.StartBar + 1;
				if(pageSize < 1)
				{
					return;
				}
				if (e.EndBar == e.StartBar)
				{
					pageSize = e.FirstBar - e.LastBar;
				}
				int upBounds = e.FirstBar;
				int maximum = e.LastBar;
				int val = e.StartBar;
				int largeChange = pageSize;
				// Value is the start bar, the range runs from FirstBar to LastBar, a page is the
				// visible bar count and a small step is one bar.
				this.tickerChartChartControl.HScrollBar.SetScrollValues(val, maximum, upBounds, largeChange, 1);
				// Keeps the next scroll delta measured from the bar the chart already shows.
				this.pnl_ScrollInitValue = val;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Shows candlsRange + 1 candles ending half a range after bar, clamped to the data.
		/// Example with count 500: bar 100 gives end 137 and start 62; bar 490 gives end 499 and
		/// start 424.
		/// </summary>
		public void ZoomToBarWithCandleRange(int bar, int candlsRange = 75)
		{
			var dataProvider = tickerChartChartControl.ChartWinControl1.Chart.DataProvider;
			int count = dataProvider.Count;

			int endDate = bar + candlsRange / 2;
			if (endDate >= count)
			{
				endDate = count - 1;
			}

			int startDate = Math.Max(0, endDate - candlsRange);

			tickerChartChartControl.ChartWinControl1.StartTime = ConversionUtils.ParseOADate(tickerChartChartControl.ChartWinControl1.Chart.DataProvider["DateTimeExtValue"][startDate]);
			tickerChartChartControl.ChartWinControl1.EndTime = ConversionUtils.ParseOADate(tickerChartChartControl.ChartWinControl1.Chart.DataProvider["DateTimeExtValue"][endDate]);
		}

		/// <summary>
		/// Same window as ZoomToBarWithCandleRange with a fixed range of 75, since 37 is 75 / 2 in
		/// integer division.
		/// </summary>
		public void ZoomToBar(int bar)
		{
			int count = this.tickerChartChartControl.ChartWinControl1.Chart.DataProvider.Count;
			int endDate = bar + 37;
			if (endDate >= count)
			{
				endDate = count - 1;
			}

			int startDate = Math.Max(0, endDate - 75);
			this.tickerChartChartControl.ChartWinControl1.StartTime = ConversionUtils.ParseOADate(this.tickerChartChartControl.ChartWinControl1.Chart.DataProvider["DateTimeExtValue"][startDate]);
			this.tickerChartChartControl.ChartWinControl1.EndTime = ConversionUtils.ParseOADate(this.tickerChartChartControl.ChartWinControl1.Chart.DataProvider["DateTimeExtValue"][endDate]);
		}

		/// <summary>
		/// Clamps each end to the data separately before turning both indexes into times.
		/// </summary>
		public void ZoomToBar(int startCandle, int endCandle)
		{
			startCandle = Math.Max(0, startCandle);
			endCandle = Math.Min(endCandle, this.tickerChartChartControl.ChartWinControl1.Chart.DataProvider.Count - 1);

			this.tickerChartChartControl.ChartWinControl1.StartTime = ConversionUtils.ParseOADate(this.tickerChartChartControl.ChartWinControl1.Chart.DataProvider["DateTimeExtValue"][startCandle]);
			this.tickerChartChartControl.ChartWinControl1.EndTime = ConversionUtils.ParseOADate(this.tickerChartChartControl.ChartWinControl1.Chart.DataProvider["DateTimeExtValue"][endCandle]);
		}

		/// <summary>
		/// Sets the time range the same way as ZoomToBar(start, end), then fixes the Y limits and
		/// asks for a redraw.
		/// </summary>
		public void Zoom(int startCandle, int endCandle, double minPrice, double maxPrice)
		{
			startCandle = Math.Max(0, startCandle);
			endCandle = Math.Min(endCandle, this.tickerChartChartControl.ChartWinControl1.Chart.DataProvider.Count - 1);
			this.tickerChartChartControl.ChartWinControl1.StartTime = ConversionUtils.ParseOADate(this.tickerChartChartControl.ChartWinControl1.Chart.DataProvider["DateTimeExtValue"][startCandle]);
			this.tickerChartChartControl.ChartWinControl1.EndTime = ConversionUtils.ParseOADate(this.tickerChartChartControl.ChartWinControl1.Chart.DataProvider["DateTimeExtValue"][endCandle]);

			// These fixed limits remain until AutoScaleAxisY runs, through Rescale_YAxis or
			// Chart_ZoomReset.
			this.tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.MinY = minPrice;
			this.tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.MaxY = maxPrice;

			this.tickerChartChartControl.ChartWinControl1.NeedRedraw();
		}

		/// <summary>
		/// Only forgets the remembered start; the visible range is not changed.
		/// </summary>
		public void ResetZoom()
		{
			this.previousStartZoom = null;
		}

		/// <summary>
		/// Centres the current visible width on bar. Example: with 60 visible candles, bar 200
		/// gives 170..230. Clamping one end does not move the other, so near an edge the window
		/// narrows: bar 10 gives 0..40.
		/// </summary>
		public void ScrollToBar(int bar)
		{
			this.ResetZoom();

			// Syncs the stored scroll position first, so the scroll delta starts from the current
			// value.
			this.pnl_ScrollInitValue = this.tickerChartChartControl.HScrollBar.Value;

			int candlesCount = Math.Abs(this.tickerChartChartControl.ChartWinControl1.Chart.DateToIndex(this.tickerChartChartControl.ChartWinControl1.Chart.EndTime) - this.tickerChartChartControl.ChartWinControl1.Chart.DateToIndex(this.tickerChartChartControl.ChartWinControl1.Chart.StartTime));

			int endIndex = bar + candlesCount / 2;
			int startIndex = bar - candlesCount / 2;
			if (endIndex >= this.tickerChartChartControl.ChartWinControl1.Chart.DataProvider.Count)
			{
				endIndex = this.tickerChartChartControl.ChartWinControl1.Chart.DataProvider.Count - 1;
			}
			if (startIndex < 0)
			{
				startIndex = 0;
			}

			this.tickerChartChartControl.ChartWinControl1.StartTime = this.tickerChartChartControl.ChartWinControl1.Chart.IndexToDate(startIndex);
			this.tickerChartChartControl.ChartWinControl1.EndTime = this.tickerChartChartControl.ChartWinControl1.Chart.IndexToDate(endIndex);

			this.tickerChartChartControl.ChartNeedRedraw();
		}

		public void HScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				// Moves the chart by the change since the last value, e.g. 100 to 112 moves 12
				// bars.
				this.tickerChartChartControl.ChartWinControl1.MoveChartXBars(this.tickerChartChartControl.HScrollBar.Value - this.pnl_ScrollInitValue);
				this.pnl_ScrollInitValue = this.tickerChartChartControl.HScrollBar.Value;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		public void ChartWinControl1_MouseWheel(object sender, MouseEventArgs e)
		{
			try
			{
				// Wheel up scrolls right and wheel down scrolls left; a zero delta counts as left.
				if (e.Delta > 0)
				{
					this.ScrollChart(TickerChartLive_Properties.clsChartGlobaleProperties.ScrollRight);
				}
				else
				{
					this.ScrollChart(TickerChartLive_Properties.clsChartGlobaleProperties.ScrollLeft);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Escape leaves selection mode; the button handlers return focus to pnlScroll so this key
		/// event reaches it.
		/// </summary>
		private void PnlScroll_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.ExitChartZoomMode();
			}
		}

		public void ScrollOnCandle(string direction)
		{
			try
			{
				if (direction == TickerChartLive_Properties.clsChartGlobaleProperties.ScrollRight)
				{
					// Steps one bar right, but never past Maximum - LargeChange + 1, so the last
					// page stays full. Example: Maximum 500 and LargeChange 50 cap the value at
					// 451.
					if (this.tickerChartChartControl.HScrollBar.Value + this.tickerChartChartControl.HScrollBar.LargeChange + 1 < this.tickerChartChartControl.HScrollBar.Maximum)
					{
						this.tickerChartChartControl.HScrollBar.Value++;
					}
					else
					{
						this.tickerChartChartControl.HScrollBar.Value = this.tickerChartChartControl.HScrollBar.Maximum - this.tickerChartChartControl.HScrollBar.LargeChange + 1;
					}
				}
				else
				{
					// Steps one bar left, and clamps to 0 once the value is 1 or less.
					if (this.tickerChartChartControl.HScrollBar.Value - 1 > 0)
					{
						this.tickerChartChartControl.HScrollBar.Value--;
					}
					else
					{
						this.tickerChartChartControl.HScrollBar.Value = 0;
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		public void ScrollChart(string direction)
		{
			try
			{
				// While replaying with no mouse replay mode set, scrolling is ignored.
				if (this.tickerChartChartControl.ChartWinControl1.InReplayingMode && this.tickerChartChartControl.ChartWinControl1.MouseReplayingMode == MouseReplayingMode.gNone)
				{
					return;
				}
				if (direction == TickerChartLive_Properties.clsChartGlobaleProperties.ScrollRight)
				{
					// Moves 12 bars at a time with the same cap. Example: value 440, LargeChange
					// 50, Maximum 500 gives 502, which is not below 500, so the value becomes 451.
					if (this.tickerChartChartControl.HScrollBar.Value + this.tickerChartChartControl.HScrollBar.LargeChange + 12 < this.tickerChartChartControl.HScrollBar.Maximum)
					{
						this.tickerChartChartControl.HScrollBar.Value += 12;
					}
					else
					{
						this.tickerChartChartControl.HScrollBar.Value = this.tickerChartChartControl.HScrollBar.Maximum - this.tickerChartChartControl.HScrollBar.LargeChange + 1;
					}
				}
				else
				{
					if (this.tickerChartChartControl.HScrollBar.Value - 12 > 0)
					{
						this.tickerChartChartControl.HScrollBar.Value -= 12;
					}
					else
					{
						this.tickerChartChartControl.HScrollBar.Value = 0;
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}


		#region Button events

		public void TSB_ZoomIn_Click(object sender, EventArgs e)
		{
			this.Chart_ZoomIn();
			this.tickerChartChartControl.pnlScroll.Focus();
		}

		public void TSB_ZoomOut_Click(object sender, EventArgs e)
		{
			this.Chart_ZoomOut();
			this.tickerChartChartControl.pnlScroll.Focus();
		}

		public void TSB_ZoomReset_Click(object sender, EventArgs e)
		{
			this.Chart_ZoomReset();
			// A reset also leaves selection mode, so the next drag does not start a new zoom box.
			this.ExitChartZoomMode();
			this.tickerChartChartControl.pnlScroll.Focus();
		}

		public void TSB_Zoom_Click(object sender, EventArgs e)
		{
			this.Chart_Zoom();
			this.tickerChartChartControl.pnlScroll.Focus();
		}

		#endregion

		private void ExitChartZoomMode()
		{
			// Only acts when selection mode is active, so it is harmless to call at other times.
			if (this.tickerChartChartControl.ChartWinControl1.MouseZoomMode == MouseZoomMode.gSetSelectionArea)
			{
				this.tickerChartChartControl.ChartWinControl1.MouseZoomMode = MouseZoomMode.gNone;
				this.tickerChartChartControl.ApplyCurrentCursor(ChartCursor.Default);
			}
		}

		/// <summary>
		/// Sets the view from the period start to the end of the last bar's day. When PreserveZoom
		/// is on, a remembered start is kept if it is valid. The custom period fields always get
		/// the unadjusted period start and last bar date.
		/// </summary>
		public void LoadCompanyZoom()
		{
			try
			{
				DateTime startDate = this.tickerChartChartControl.TickerChartControl_Data.GetStartBarDate(true);
				DateTime currentPeriodLastBarDate = this.tickerChartChartControl.TickerChartControl_Data.GetCurrentPeriodLastBarDate(false);
				if (TickerChartLive_Properties.clsChartGlobaleProperties.PreserveZoom)
				{
					DateTime currentPeriodLastBarDate2 = this.tickerChartChartControl.TickerChartControl_Data.GetCurrentPeriodLastBarDate(true);
					// A stored start is dropped if it is null, the default DateTime, or later than
					// the current period's last bar; a null never compares greater, so only the
					// first test catches it.
					if (this.previousStartZoom == null || this.previousStartZoom == default(DateTime) || this.previousStartZoom > currentPeriodLastBarDate2)
					{
						this.previousStartZoom = startDate;
					}
					this.tickerChartChartControl.ChartWinControl1.StartTime = this.previousStartZoom.Value;
				}
				else
				{
					this.tickerChartChartControl.ChartWinControl1.StartTime = startDate;
				}
				// Ending at 23:59:59 of the last bar's day keeps every bar of that day in view.
				this.tickerChartChartControl.ChartWinControl1.EndTime = new DateTime(currentPeriodLastBarDate.Year, currentPeriodLastBarDate.Month, currentPeriodLastBarDate.Day, 23, 59, 59);
				this.tickerChartChartControl.TickerChartControl_Data.TickerChartChartControl.CustomPeriodStartDate = startDate;
				this.tickerChartChartControl.TickerChartControl_Data.TickerChartChartControl.CustomPeriodEndDate = currentPeriodLastBarDate;
				this.tickerChartChartControl.TickerChartControl_Data.UpdateChartPeriodInfo();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Undoes fixed Y limits such as those set by Zoom by autoscaling and then redrawing.
		/// </summary>
		public void Rescale_YAxis()
		{
			try
			{
				tickerChartChartControl.ChartWinControl1.AutoScaleAxisY();
				tickerChartChartControl.ChartWinControl1.NeedRedraw();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
	}
}
