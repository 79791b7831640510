/*
 * Supplies the factory that picks a chart data provider for a price style, an ATR-based price step
 * for the derived providers, and overrides of the base provider's hooks that pass each request to
 * the chart control's data source manager. Each hook first checks the chart control data given at
 * construction. When that is null, as for providers built without a control, the hook returns a
 * neutral value (an empty array or list, null, false, NaN or 0) instead of calling out. The ATR
 * helper loads the supplied columns into a separate plain provider, so the calling provider's own
 * loaded data is not used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ChartControl4.DataProvider
{
	public partial class ChartDataProvider: TickerChartLib.DataProvider.CommonDataProvider
	{
		#region Public Methods
		#region GroupData
		/// <summary>
		/// Static pass-through to the base class implementation, so callers can reach grouping by
		/// data cycle through this type.
		/// </summary>
		public static Dictionary<string, double[]> GroupData(double[][] data, TickerChartLib.DataCycle dataCycle)
		{
			return TickerChartLib.DataProvider.CommonDataProvider.GroupData(data, dataCycle);
		}
		#endregion

		#region GetATRPriceChange
		/// <summary>
		/// Calculates the price change based on the ATR of the given data
		/// </summary>
		/// <param name="interval">number of periods for the ATR</param>
		/// <param name="data">the price data</param>
		/// <returns></returns>
		protected double GetATRPriceChange(double interval, Dictionary<string, double[]> data)
		{
			// Builds a throwaway plain provider with no chart control data and copies this
			// provider's data cycle and adjustment setting to it, so the ATR runs on the same kind
			// of series.
			ChartDataProvider dataProvider = ChartDataProvider.CreateDataProvider(TickerChartLib.StockRenderType.TraditionalStock);
			dataProvider.DataCycle = this.DataCycle;
			dataProvider.Adjusted = this.Adjusted;
			// The dictionary must hold the Open, High, Low, Close, Volume and DateTime keys, or
			// the indexer throws KeyNotFoundException; the arrays go in this fixed order, with
			// Close given again as the seventh column.
			dataProvider.LoadBinary(new double[][]{
				data["Open"],
				data["High"],
				data["Low"],
				data["Close"],
				data["Volume"],
				data["DateTime"],
				data["Close"]
			});

			// The result is the latest usable ATR value over interval periods, picked by the
			// backward scan below.
			return CalculatePriceChangeBasedOnATR(interval, dataProvider);
		}

		#endregion

		private double CalculatePriceChangeBasedOnATR(double interval, TickerChartLib.DataProvider.CommonDataProvider commonDataProvider)
		{
			// Runs the library's ATR formula over the given provider; the result may contain NaN
			// entries, which the scan below skips.
			TickerChartLib.FormulaBase formulaBase = new TickerChartLib.FormulaBase();
			formulaBase.DataProvider = commonDataProvider;
			TickerChartLib.FormulaData atr = formulaBase.ATR(interval);

			// Scans backwards from the last bar and stops at the first non-NaN value of at least
			// 0.001; smaller values are taken but then overwritten by earlier bars. Example: atr =
			// [NaN, 0.5, 0.0004] takes 0.0004 at i = 2, then 0.5 at i = 1, and the loop stops with
			// 0.5. If every value is NaN or the series is empty, the result stays 0.
			int i = atr.Length - 1;
			double ATRValue = 0;
			while (ATRValue < 0.001 && i > -1)
			{
				if (!double.IsNaN(atr[i]))//get the first row ignoring the NaN
					ATRValue = atr[i];
				i--;
			}
			return ATRValue;
		}

		#region CreateDataProvider
		/// <summary>
		/// Maps a price style to the provider subclass for it; styles not listed fall to the plain
		/// ChartDataProvider. The object initializer binds only to the non-null branch of each
		/// conditional. A null chartControlData therefore yields a provider with its constructor
		/// defaults, while a given one copies that style's settings from the control's properties.
		/// </summary>
		public static ChartDataProvider CreateDataProvider(TickerChartLib.StockRenderType stockRenderType = TickerChartLib.StockRenderType.TraditionalStock, TickerChartChartControl_Data chartControlData = null)
		{
			ChartDataProvider dataProvider = null;

			switch (stockRenderType)
			{
				case TickerChartLib.StockRenderType.HeikinAshi:
					dataProvider = new HeikinAshiDataProvider(chartControlData);
					break;

				case TickerChartLib.StockRenderType.Renko:
					dataProvider = chartControlData == null ? new RenkoDataProvider(null) : new RenkoDataProvider(chartControlData)
					{
						RenkoPriceSource = chartControlData.TickerChartChartControl.ChartControlProperties.Chart_Renko_PriceSource,
						RenkoMethod = chartControlData.TickerChartChartControl.ChartControlProperties.Chart_Renko_Method,
						RenkoATRInterval = chartControlData.TickerChartChartControl.ChartControlProperties.Chart_RenkoATR_Length,
						BoxSize = chartControlData.TickerChartChartControl.ChartControlProperties.Chart_Renko_BoxSize,
					};
					break;

				case TickerChartLib.StockRenderType.PointAndFigure:
					dataProvider = chartControlData == null ? new PointAndFigureDataProvider(null) : new PointAndFigureDataProvider(chartControlData)
					{
						PointAndFigureSourceType = chartControlData.TickerChartChartControl.ChartControlProperties.Chart_PointAndFigure_Method,
						PointAndFigureMethod = chartControlData.TickerChartChartControl.ChartControlProperties.Chart_PointAndFigure_PriceSource,
						PointAndFigureATRInterval = chartControlData.TickerChartChartControl.ChartControlProperties.Chart_PointAndFigure_ATR_Length,
						PointAndFigureReversalAmount = chartControlData.TickerChartChartControl.ChartControlProperties.Chart_PointAndFigure_ReversalAmount,
						BoxSize = chartControlData.TickerChartChartControl.ChartControlProperties.Chart_PointAndFigure_BoxSize,
					};
					break;

				case TickerChartLib.StockRenderType.Kagi:
					dataProvider = chartControlData == null ? new KagiDataProvider(null) : new KagiDataProvider(chartControlData)
					{
						KagiMethod = chartControlData.TickerChartChartControl.ChartControlProperties.Chart_Kagi_Method,
						KagiReversalAmount = chartControlData.TickerChartChartControl.ChartControlProperties.Chart_Kagi_ReversalAmount,
						KagiATRInterval = chartControlData.TickerChartChartControl.ChartControlProperties.Chart_KagiATR_Length,
					};
					break;

				case TickerChartLib.StockRenderType.LineBreak:
					dataProvider = chartControlData == null ? new LineBreakDataProvider(null) : new LineBreakDataProvider(chartControlData)
					{
						NumberOfLines = chartControlData.TickerChartChartControl.ChartControlProperties.Chart_LineBreak_NumberOfLines,
					};
					break;

				case TickerChartLib.StockRenderType.Bar:
				case TickerChartLib.StockRenderType.Candlestick:
				case TickerChartLib.StockRenderType.Area:
				case TickerChartLib.StockRenderType.Line:
				case TickerChartLib.StockRenderType.TraditionalStock:
				default:
					dataProvider = new ChartDataProvider(chartControlData);
					break;
			}

			return dataProvider;
		}
		#endregion
		#region GetCompanyFinancialIndicatorData
		/// <summary>
		/// Without a chart control this returns an empty FormulaData of length 0; otherwise the
		/// data source manager computes it for the given formula.
		/// </summary>
		public override TickerChartLib.FormulaData GetCompanyFinancialIndicatorData(TickerChartLib.FormulaBase formula)
		{
			if (this.chartControlData == null)
			{
				return new TickerChartLib.FormulaData(0);
			}
			else
			{
				return this.chartControlData.DataSourceManager.GetCompanyFinancialIndicatorData(formula);
			}
		}
		#endregion
		#region GetHistoricalLiquidityValue
		#region Value
		#region Inflow
		/// <summary>
		/// Each liquidity getter passes the DateTime column of the provider attached to the
		/// control's chart, not this instance's own data, so the manager receives the dates of the
		/// bars loaded on that chart. Without a chart control it returns an empty array.
		/// </summary>
		public override double[] GetHistoricalLiquidityInflowValue()
		{
			if (this.chartControlData == null)
			{
				return new double[] { };
			}
			else
			{
				return this.chartControlData.DataSourceManager.GetHistoricalLiquidityInflowValue(this.chartControlData.TickerChartChartControl.ChartWinControl1.Chart.DataProvider["DateTime"]);
			}
		}
		#endregion
		#region Outflow
		public override double[] GetHistoricalLiquidityOutflowValue()
		{
			if (this.chartControlData == null)
			{
				return new double[] { };
			}
			else
			{
				return this.chartControlData.DataSourceManager.GetHistoricalLiquidityOutflowValue(this.chartControlData.TickerChartChartControl.ChartWinControl1.Chart.DataProvider["DateTime"]);
			}
		}
		#endregion
		#region Net
		public override double[] GetHistoricalLiquidityNetValue()
		{
			if (this.chartControlData == null)
			{
				return new double[] { };
			}
			else
			{
				return this.chartControlData.DataSourceManager.GetHistoricalLiquidityNetValue(this.chartControlData.TickerChartChartControl.ChartWinControl1.Chart.DataProvider["DateTime"]);
			}
		}
		#endregion
		#endregion
		#region Volume
		#region Inflow
		/// <summary>
		/// The volume getters follow the same rule as the value getters above and are keyed by the
		/// same chart DateTime column.
		/// </summary>
		public override double[] GetHistoricalLiquidityInflowVolume()
		{
			if (this.chartControlData == null)
			{
				return new double[] { };
			}
			else
			{
				return this.chartControlData.DataSourceManager.GetHistoricalLiquidityInflowVolume(this.chartControlData.TickerChartChartControl.ChartWinControl1.Chart.DataProvider["DateTime"]);
			}
		}
		#endregion
		#region Outflow
		public override double[] GetHistoricalLiquidityOutflowVolume()
		{
			if (this.chartControlData == null)
			{
				return new double[] { };
			}
			else
			{
				return this.chartControlData.DataSourceManager.GetHistoricalLiquidityOutflowVolume(this.chartControlData.TickerChartChartControl.ChartWinControl1.Chart.DataProvider["DateTime"]);
			}
		}
		#endregion
		#region Net
		public override double[] GetHistoricalLiquidityNetVolume()
		{
			if (this.chartControlData == null)
			{
				return new double[] { };
			}
			else
			{
				return this.chartControlData.DataSourceManager.GetHistoricalLiquidityNetVolume(this.chartControlData.TickerChartChartControl.ChartWinControl1.Chart.DataProvider["DateTime"]);
			}
		}
		#endregion
		#endregion
		#endregion
		#region GetVolumeProfilData
		/// <summary>
		/// Volume profile requests pass the caller's ID and profile settings to the manager
		/// unchanged; without a chart control each one returns a new empty list.
		/// </summary>
		public override List<TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerData> GetVolumeProfileData_FixedRange(string callerUniqueID, DateTime fromDate, DateTime toDate, int valueAreaVolume, TickerChartLib.Services.VolumeProfileTypes.VolumeProfilRowsLayout rowsLayout, int rowSize)
		{
			if (this.chartControlData == null)
			{
				return new List<TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerData>();
			}
			else
			{
				return this.chartControlData.DataSourceManager.GetVolumeProfileData_FixedRange(callerUniqueID, fromDate, toDate, valueAreaVolume, rowsLayout, rowSize);
			}
		}
		/// <summary>
		/// Unlike the fixed-range request, no date bounds are passed here.
		/// </summary>
		public override List<TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerData> GetVolumeProfileData_VisibleRange(string callerUniqueID, int valueAreaVolume, TickerChartLib.Services.VolumeProfileTypes.VolumeProfilRowsLayout rowsLayout, int rowSize)
		{
			if (this.chartControlData == null)
			{
				return new List<TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerData>();
			}
			else
			{
				return this.chartControlData.DataSourceManager.GetVolumeProfileData_VisibleRange(callerUniqueID, valueAreaVolume, rowsLayout, rowSize);
			}
		}
		public override List<TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerData> GetVolumeProfileData_IntradaySession(string callerUniqueID, int valueAreaVolume, TickerChartLib.Services.VolumeProfileTypes.VolumeProfilRowsLayout rowsLayout, int rowSize)
        {
            if (this.chartControlData == null)
            {
                return new List<TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerData>();
            }
            else
            {
                return this.chartControlData.DataSourceManager.GetVolumeProfileData_IntradaySession(callerUniqueID, valueAreaVolume, rowsLayout, rowSize);
            }
        }

		#endregion
		#region ToStringFormattedAccordingToMarket
		/// <summary>
		/// Returns null instead of a formatted string when there is no chart control, so callers
		/// must handle null.
		/// </summary>
		public override string ToStringFormattedAccordingToMarket(string key, double value)
		{
			if (this.chartControlData == null)
			{
				return null;
			}
			else
			{
				return this.chartControlData.DataSourceManager.ToStringFormattedAccordingToMarket(key, value);
			}
		}
		#endregion

		#region ToStringFormattedAccordingToDecimalPlaces
		public override string ToStringFormattedAccordingToDecimalPlaces(double value, int decimalPlaces, int numberOfForcedDecimals)
		{
			if (this.chartControlData == null)
			{
				return null;
			}
			else
			{
				return this.chartControlData.DataSourceManager.ToStringFormattedAccordingToDecimalPlaces(value, decimalPlaces, numberOfForcedDecimals);
			}
		}
		#endregion
		#region IsAuthorizedAlert
		/// <summary>
		/// Without a chart control, alerts are reported as not authorized.
		/// </summary>
		public override bool IsAuthorizedAlert()
		{
			if (this.chartControlData == null)
			{
				return false;
			}
			else
			{
				return this.chartControlData.DataSourceManager.IsAuthorizedAlert();
			}
		}
		#endregion
		#region GetChartCompany
		/// <summary>
		/// Returns null in two cases: there is no chart control, or the control's company symbol is
		/// null or empty. Otherwise the symbol is looked up in the manager's market info.
		/// </summary>
		public override Common.Market.CompanyRowInfo GetChartCompany()
		{
			if (this.chartControlData == null)
			{
				return null;
			}
			else
			{
				if (String.IsNullOrEmpty(this.chartControlData.TickerChartChartControl.CompanySymbol))
				{
					return null;
				}
				else
				{
					return this.chartControlData.DataSourceManager.MarketsInfo.GetCompanyInfo(this.chartControlData.TickerChartChartControl.CompanySymbol);
				}
			}
		}
		#endregion

		#region RoundAccordingToMarket
		/// <summary>
		/// NaN means no market rounding was possible; callers must test it with double.IsNaN, since
		/// NaN compares unequal to everything.
		/// </summary>
		public override double RoundAccordingToMarket(double value, int preferredDecimalPlaces)
		{
			if (this.chartControlData == null)
			{
				return double.NaN;
			}
			else
			{
				return this.chartControlData.DataSourceManager.RoundAccordingToMarket(value, preferredDecimalPlaces);
			}
		}
		#endregion
		#region RoundAccordingToTickSize
		/// <summary>
		/// This overload lets the manager choose the tick size, while the next one rounds to a
		/// given tick size; both return NaN without a chart control.
		/// </summary>
		public override double RoundAccordingToTickSize(double value)
		{
			if (this.chartControlData == null)
			{
				return double.NaN;
			}
			else
			{
				return this.chartControlData.DataSourceManager.RoundAccordingToTickSize(value);
			}
		}
		public override double RoundAccordingToTickSize(double tickSize, double value)
		{
			if (this.chartControlData == null)
			{
				return double.NaN;
			}
			else
			{
				return this.chartControlData.DataSourceManager.RoundAccordingToTickSize(tickSize, value);
			}
		}

		#endregion

		#region GetTickSize
		public override double GetTickSize(double value)
		{
			if (this.chartControlData == null)
			{
				return double.NaN;
			}
			else
			{
				return this.chartControlData.DataSourceManager.GetTickSize(value);
			}
		}
		#endregion

		/// <summary>
		/// Unlike the hooks above, this method and the next call the chart control data itself
		/// rather than its data source manager; their fallbacks are NaN and 0.
		/// </summary>
		public override double GetNextCandleOADate(double oaDate)
		{
			if (this.chartControlData == null)
			{
				return double.NaN;
			}
			else
			{
				return this.chartControlData.GetNextCandleOADate(oaDate);
			}
		}

		public override int GetShiftedCandleTime(DateTime candleDateTime)
		{
			if (this.chartControlData == null)
			{
				return 0;
			}
			else
			{
				return this.chartControlData.GetShiftedCandleTime(candleDateTime);
			}
		}
		#endregion
	}
}
