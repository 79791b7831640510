/*
 * Keeps the editable state of a chart technical alert: a function name plus an ordered, name-keyed
 * set of parameter entries. Each change to the name or to one parameter calls UpdateFunctionState.
 * That method looks up the function's parameter definitions and rebuilds every entry from them,
 * carrying over earlier choices. A per-rebuild map of claimed indicator series keeps two
 * data-array parameters from picking the same series. SetAlertInfo loads a saved alert as constant
 * parameters without a rebuild. Every path ends by raising StateChanged so listeners can refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using Common;
using TickerChartLive_Properties;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;

namespace TickerChartLive.Views.Controls.Alerts
{
	public class ChartAlertFunctionReactive
	{
		#region Attributes

		/// <summary>
		/// Supplies the chart indicators, the default indicator name and the last price; when
		/// ChartIndicators is null the rebuild is skipped and the object counts as being in edit
		/// mode.
		/// </summary>
		private TechnicalAlertParams m_AlertParams;

		private cls_FunctionState m_FunctionState;

		#endregion


		#region Properties

		public cls_FunctionState FunctionState
		{
			get
			{
				return this.m_FunctionState;
			}
			private set
			{
				this.m_FunctionState = value;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// The state is created with the default function name and an empty parameter set, then
		/// rebuilt at once, so listeners attached later miss this first StateChanged.
		/// </summary>
		public ChartAlertFunctionReactive(TechnicalAlertParams alertParams)
		{
			this.m_AlertParams = alertParams;
			this.FunctionState = new cls_FunctionState();
			this.UpdateFunctionState();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Replaces the function and rebuilds; entries whose names also exist in the new function
		/// keep their earlier values.
		/// </summary>
		public void UpdateFunctionName(string functionName)
		{
			this.FunctionState.FunctionName = functionName;
			this.UpdateFunctionState();
		}

		/// <summary>
		/// The entry is stored under its own Name, replacing any entry with that key. The rebuild
		/// then re-reads its indicator, series, indicator value and numeric value into a fresh
		/// entry.
		/// </summary>
		public void UpdateFunctionParam(cls_FunctionParameterInfo functionParameterInfo)
		{
			this.FunctionState.DicParams[functionParameterInfo.Name] = functionParameterInfo;

			this.UpdateFunctionState();
		}

		/// <summary>
		/// Sets the alert info.
		/// </summary>
		/// <param name="alertInfo">The alert info.</param>
		public void SetAlertInfo(clsAlertInfo alertInfo)
		{
			// Discards the current parameters; the loaded entries are not passed through
			// UpdateFunctionState, only StateChanged is raised.
			this.FunctionState.DicParams = new System.Collections.Specialized.OrderedDictionary();

			// Throws InvalidCastException if the alert's equation description is of another type.
			TechnicalAlertEquation eqDescription = (TechnicalAlertEquation)alertInfo.EquationDescriptionInfo;

			// Load Func+ParamInfo
			List<cls_FunctionParameterInfo> lstFuncParams = eqDescription.FunctionParameters;

			// Load Func From Chart Indicators
			this.FunctionState.FunctionName = eqDescription.FunctionName;
			// A null result means the function is unknown; the saved parameters are then loaded
			// without min and max limits.
			FunctionInfo functionInfo = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(this.FunctionState.FunctionName);

			#region # Get Params info from customAletInfo collection
			for (int iParams = 0; iParams < lstFuncParams.Count; iParams++)
			{
				// Parameters are matched by position, so a known function must define at least as
				// many parameters as the saved list holds, or the indexer throws.
				FunctionParameter functionParameter = functionInfo != null ? functionInfo.Parameters[iParams] : null;

				#region # Prepare Function Params
				cls_FunctionParameterInfo functionParamInfo = new cls_FunctionParameterInfo(lstFuncParams[iParams]);
				// Every loaded parameter is marked Constant, whatever its type in the function
				// definition.
				functionParamInfo.ParamterType = FunctionParamterType.Constant;

				if (functionParameter != null)
					UpdateMinAndMaxValuesFromFunctionInfo(functionParamInfo, functionParameter);
				#endregion

				// OrderedDictionary.Add throws if two saved parameters share a name.
				this.FunctionState.DicParams.Add(functionParamInfo.Name, functionParamInfo);

			}
			#endregion

			OnStateChange(null);
		}

		/// <summary>
		/// Updates the min and max values from function information.
		/// </summary>
		/// <param name="functionParameterInfo">The function parameter information.</param>
		/// <param name="functionParameter">The function parameter.</param>
		private void UpdateMinAndMaxValuesFromFunctionInfo(cls_FunctionParameterInfo functionParameterInfo, FunctionParameter functionParameter)
		{
			// An empty or missing bound means no limit, so it falls back to the decimal extreme;
			// for example MaxValue "100" gives 100 and "" gives decimal.MaxValue.
			functionParameterInfo.MaxValue = !string.IsNullOrEmpty(functionParameter.MaxValue) ? ConversionUtils.ToDecimal(functionParameter.MaxValue) : decimal.MaxValue;
			functionParameterInfo.MinValue = !string.IsNullOrEmpty(functionParameter.MinValue) ? ConversionUtils.ToDecimal(functionParameter.MinValue) : decimal.MinValue;
		}

		/// <summary>
		/// Rebuilds the function parameters from the current function name.
		/// </summary>
		private void UpdateFunctionState()
		{
			// Without chart indicators there are no lists to offer, so the parameters stay as they
			// are and only the event fires.
			if (this.m_AlertParams.ChartIndicators != null)
			{
				OrderedDictionary dicParams = new System.Collections.Specialized.OrderedDictionary();

				// Maps each indicator name to the series full names already claimed by earlier
				// parameters in this pass. Parameters are processed in order, so earlier ones get
				// first pick.
				Dictionary<string, Dictionary<string, string>> dicUsedIndicators = new Dictionary<string, Dictionary<string, string>>();
				FunctionInfo functionInfo = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(this.FunctionState.FunctionName);
				if (functionInfo == null) //error
				{
					functionInfo = new FunctionInfo();
					FunctionParameter param1 = new FunctionParameter();
					param1.DataType = FunctionParameter.ParameterType.DataArray;
					functionInfo.Parameters.Add(param1);
					FunctionParameter param2 = new FunctionParameter();
					param2.DataType = FunctionParameter.ParameterType.DataArray;
					functionInfo.Parameters.Add(param2);
				}

				for (int i = 0; i < functionInfo.Parameters.Count; i++)
				{
					FunctionParameter param = functionInfo.Parameters[i];

					#region Get Function Name
					string funcParamName;
					{
						// Unnamed parameters are keyed by their one-based position, e.g. the third
						// becomes "Parameter3".
						if (!string.IsNullOrEmpty(param.EnName))
							funcParamName = param.EnName;
						else
							funcParamName = "Parameter" + (i + 1);
					}
					#endregion

					cls_FunctionParameterInfo functionParamInfoFromDic;
					if (this.FunctionState.DicParams.Contains(funcParamName))
						functionParamInfoFromDic = (cls_FunctionParameterInfo)this.FunctionState.DicParams[funcParamName];
					else
					{
						// For the first parameter only, a name that is not found falls back to the
						// existing first entry by position. This keeps the first choice, e.g. an
						// indicator, when the function changes.
						if ((i == 0) && (this.FunctionState.DicParams.Count > 0))
						{
							functionParamInfoFromDic = (cls_FunctionParameterInfo)this.FunctionState.DicParams[i];
						}
						else
						{
							functionParamInfoFromDic = new cls_FunctionParameterInfo();
						}
					}

					// The key is added now to fix its position; the value is replaced at the end
					// of the iteration with the rebuilt entry.
					dicParams.Add(funcParamName, functionParamInfoFromDic);

					// Only these four values survive the rebuild. Type, caption, limits and lists
					// are recomputed from the definition.
					string previousIndicatorName = functionParamInfoFromDic.IndicatorName;
					string previousSeriesName = functionParamInfoFromDic.SeriesFullName;
					decimal previousIndicatorValue = functionParamInfoFromDic.IndicatorValue;
					decimal previousValue = functionParamInfoFromDic.NumericValue;

					functionParamInfoFromDic = new cls_FunctionParameterInfo();

					this.UpdateMinAndMaxValuesFromFunctionInfo(functionParamInfoFromDic, param);

					functionParamInfoFromDic.Name = funcParamName;
					// The caption follows the UI language: the Arabic name when
					// GlobalFlags.IsArabic is set, else the English name.
					functionParamInfoFromDic.Caption = GlobalFlags.IsArabic ? param.ArName : param.EnName;

					switch (param.DataType)
					{
						case FunctionParameter.ParameterType.Number:
						case FunctionParameter.ParameterType.Double:
						case FunctionParameter.ParameterType.Integer:
							{
								functionParamInfoFromDic.ParamterType = param.DataType == FunctionParameter.ParameterType.Integer ? FunctionParamterType.NumberInt : FunctionParamterType.NumberDouble;

								// A zero value counts as unset and becomes 1. For example, a
								// stored period of 14 stays 14, while a new parameter starts at 1.
								functionParamInfoFromDic.NumericValue = previousValue == decimal.Zero ? decimal.One : previousValue;
								break;
							}

						case FunctionParameter.ParameterType.DataArray:
							{
								// The first data-array parameter chooses the price, an indicator
								// or the default indicator; later ones choose an indicator series
								// or a fixed value.
								if (i == 0) // indicator or stream
								{
									functionParamInfoFromDic.ParamterType = FunctionParamterType.IndicatorNameOrValue;
									functionParamInfoFromDic.Indicators = this.m_AlertParams.ChartIndicators.GetAllIndicatorsFullName();
									// The default indicator is moved to the front with price
									// second. For example, [RSI, MACD] with default MACD gives
									// [Price, RSI, MACD], then [Price, RSI], then [MACD, Price,
									// RSI].
									functionParamInfoFromDic.Indicators.Insert(0, TickerChartLive.Properties.Resources.IndicatorAlertName_Price);
									functionParamInfoFromDic.Indicators.Remove(this.m_AlertParams.ChartIndicators.DefaultIndicatorName);
									functionParamInfoFromDic.Indicators.Insert(0, this.m_AlertParams.ChartIndicators.DefaultIndicatorName);

									this.SetIndicatorValues(functionParamInfoFromDic, dicUsedIndicators, previousIndicatorName, previousSeriesName, previousIndicatorValue);
								}
								else // must be indicator
								{
									functionParamInfoFromDic.ParamterType = FunctionParamterType.IndicatorName;
									// Only indicators with at least one series not yet claimed in
									// this pass are offered, with the fixed "Value" choice first.
									functionParamInfoFromDic.Indicators = this.GetNotFullyUsedIndicatorsNames(dicUsedIndicators);
									functionParamInfoFromDic.Indicators.Insert(0, TickerChartLive.Properties.Resources.IndicatorAlertName_Value);
									functionParamInfoFromDic.IsIndicatorValueUsed = previousIndicatorName == TickerChartLive.Properties.Resources.IndicatorAlertName_Value;

									this.SetIndicatorValues(functionParamInfoFromDic, dicUsedIndicators, previousIndicatorName, previousSeriesName, previousIndicatorValue);
									// Set again after the selection because SetIndicatorValues may
									// fall back to another name when the previous one is no longer
									// offered.
									functionParamInfoFromDic.IsIndicatorValueUsed = functionParamInfoFromDic.IndicatorName == TickerChartLive.Properties.Resources.IndicatorAlertName_Value;
								}
							}
							break;

						// This type gets only limits, name and caption; its earlier values are not
						// copied over.
						case FunctionParameter.ParameterType.NumberOrDataArray:
							break;
					}

					dicParams[funcParamName] = functionParamInfoFromDic;
				}

				// The rebuilt set replaces the old one, so entries whose names the function no
				// longer defines are dropped.
				this.FunctionState.DicParams = dicParams;
			}

			OnStateChange(null);
		}

		/// <summary>
		/// Sets the indicator values.
		/// </summary>
		/// <param name="functionParameterInfo">The function parameter information.</param>
		/// <param name="dicUsedIndicators">The dic used indicators.</param>
		/// <param name="previousIndicatorName">Name of the previous indicator.</param>
		/// <param name="previousSeriesName">Name of the previous series.</param>
		/// <param name="previousIndicatorValue">The previous indicator value.</param>
		private void SetIndicatorValues(cls_FunctionParameterInfo functionParameterInfo, Dictionary<string, Dictionary<string, string>> dicUsedIndicators, string previousIndicatorName, string previousSeriesName, decimal previousIndicatorValue)
		{
			// if already used
			if (!string.IsNullOrEmpty(previousIndicatorName) && functionParameterInfo.Indicators.Contains(previousIndicatorName))
				functionParameterInfo.IndicatorName = previousIndicatorName;
			else
				functionParameterInfo.IndicatorName = functionParameterInfo.Indicators[0];

			// Price needs no series, and Value needs only a number; any other name is a chart
			// indicator whose series must be picked.
			if (functionParameterInfo.IndicatorName == TickerChartLive.Properties.Resources.IndicatorAlertName_Price)
			{
				functionParameterInfo.Series.Clear();
			}
			else if (functionParameterInfo.IndicatorName == TickerChartLive.Properties.Resources.IndicatorAlertName_Value)
			{
				// A zero stored value counts as unset, and the alert's current price is used as a
				// starting threshold.
				if (previousIndicatorValue == decimal.Zero)
					functionParameterInfo.IndicatorValue = (decimal)this.m_AlertParams.Price; //set last price
				else
					functionParameterInfo.IndicatorValue = previousIndicatorValue;
			}
			else
			{
				// Series already claimed by earlier parameters in this pass are excluded, so two
				// parameters cannot compare the same series.
				functionParameterInfo.Series = GetNotFullyUsedSerieses(dicUsedIndicators, functionParameterInfo.IndicatorName);
				if (functionParameterInfo.Series.Count == 0)
				{
					// no series left for this indicator
					functionParameterInfo.Series.Clear();
				}
				else
				{
					if (!string.IsNullOrEmpty(previousSeriesName))
					{
						foreach (ChartSeriesInfo series in functionParameterInfo.Series)
						{
							if (series.SeriesFullName == previousSeriesName)
							{
								functionParameterInfo.SeriesFullName = series.SeriesFullName;
								functionParameterInfo.SeriesBaseName = series.SeriesBaseName;
							}
						}

						// The entry is new and has no base name yet, so an empty base name here
						// means the previous series is no longer offered, and the first free
						// series is taken.
						if (string.IsNullOrEmpty(functionParameterInfo.SeriesBaseName))
						{
							functionParameterInfo.SeriesFullName = functionParameterInfo.Series[0].SeriesFullName;
							functionParameterInfo.SeriesBaseName = functionParameterInfo.Series[0].SeriesBaseName;
						}
					}
					else
					{
						functionParameterInfo.SeriesFullName = functionParameterInfo.Series[0].SeriesFullName;
						functionParameterInfo.SeriesBaseName = functionParameterInfo.Series[0].SeriesBaseName;
					}
				}
			}

			// Records the choice so later parameters in the same pass see this series as taken.
			this.UpdateUsedIndicatorAndSerieses(dicUsedIndicators, functionParameterInfo.IndicatorName, functionParameterInfo.SeriesFullName);
		}

		/// <summary>
		/// Updates the used indicator and serieses.
		/// </summary>
		/// <param name="dicUsedIndicators">The dic used indicators.</param>
		/// <param name="indicatorName">Name of the indicator.</param>
		/// <param name="seriesName">Name of the series.</param>
		private void UpdateUsedIndicatorAndSerieses(Dictionary<string, Dictionary<string, string>> dicUsedIndicators, string indicatorName, string seriesName)
		{
			// Price and Value are not chart indicators and are never counted as used.
			if (indicatorName == TickerChartLive.Properties.Resources.IndicatorAlertName_Value || indicatorName == TickerChartLive.Properties.Resources.IndicatorAlertName_Price)
				return;

			Dictionary<string, string> dicUsedSerieses;
			if (dicUsedIndicators.ContainsKey(indicatorName))
				dicUsedSerieses = dicUsedIndicators[indicatorName];
			else
			{
				dicUsedSerieses = new Dictionary<string, string>();
				dicUsedIndicators.Add(indicatorName, dicUsedSerieses);
			}

			// Dictionary.Add throws if the same series is recorded twice for one indicator, so
			// each series must be claimed by at most one parameter per pass.
			if (!string.IsNullOrEmpty(seriesName))
				dicUsedSerieses.Add(seriesName, seriesName);
		}

		/// <summary>
		/// Gets the not fully used indicators names.
		/// </summary>
		/// <param name="dicUsedIndicators">The dic used indicators.</param>
		/// <returns></returns>
		private List<String> GetNotFullyUsedIndicatorsNames(Dictionary<string, Dictionary<string, string>> dicUsedIndicators)
		{
			// The names to exclude are collected first and removed afterwards, because changing a
			// list while a foreach walks it throws.
			List<string> indicatorNames = this.m_AlertParams.ChartIndicators.GetAllIndicatorsFullName();

			List<string> notAvailableIndicators = new List<string>();
			foreach (string indicatorName in indicatorNames)
			{
				if (!IsIndicatorIsStillAvailable(dicUsedIndicators, indicatorName))
					notAvailableIndicators.Add(indicatorName);
			}

			foreach (string indicatorName in notAvailableIndicators)
			{
				indicatorNames.Remove(indicatorName);
			}


			return indicatorNames;
		}

		/// <summary>
		/// Determines whether [is indicator is still available] [the specified dic used indicators].
		/// </summary>
		/// <param name="dicUsedIndicators">The dic used indicators.</param>
		/// <param name="indicatorName">Name of the indicator.</param>
		/// <returns>
		///   <c>true</c> if [is indicator is still available] [the specified dic used indicators]; otherwise, <c>false</c>.
		/// </returns>
		private bool IsIndicatorIsStillAvailable(Dictionary<string, Dictionary<string, string>> dicUsedIndicators, string indicatorName)
		{
			// An indicator stays available while it has more series than claimed ones. For
			// example, 2 series with 1 claimed is available, and 2 with 2 claimed is not.
			if (!dicUsedIndicators.ContainsKey(indicatorName))
				return true;

			int countSeries = this.m_AlertParams.ChartIndicators[indicatorName].Series.Count;
			int countUsedSerieses = dicUsedIndicators[indicatorName].Count;

			if (countSeries > countUsedSerieses)
				return true;

			return false;
		}

		/// <summary>
		/// Gets the not fully used serieses.
		/// </summary>
		/// <param name="dicUsedIndicators">The dic used indicators.</param>
		/// <param name="indicatorName">Name of the indicator.</param>
		/// <returns></returns>
		private List<ChartSeriesInfo> GetNotFullyUsedSerieses(Dictionary<string, Dictionary<string, string>> dicUsedIndicators, string indicatorName)
		{
			// A copy is filtered so the indicator's own series list is left unchanged.
			List<ChartSeriesInfo> serieses = new List<ChartSeriesInfo>(this.m_AlertParams.ChartIndicators[indicatorName].Series);

			if (dicUsedIndicators.ContainsKey(indicatorName))
			{
				List<ChartSeriesInfo> notAvailableSerieses = new List<ChartSeriesInfo>();

				Dictionary<string, string> dicUsedSerieses = dicUsedIndicators[indicatorName];
				foreach (ChartSeriesInfo series in serieses)
				{
					if (dicUsedSerieses.ContainsKey(series.SeriesFullName))
						notAvailableSerieses.Add(series);
				}

				foreach (ChartSeriesInfo series in notAvailableSerieses)
				{
					serieses.Remove(series);
				}

			}

			return serieses;
		}
		#endregion

		#region OnStateChanged

		/// <summary>
		/// Raised after every load or rebuild with null EventArgs; handlers should read
		/// FunctionState instead of the event arguments.
		/// </summary>
		public event EventHandler StateChanged;
		protected virtual void OnStateChange(EventArgs e)
		{
			if (this.StateChanged != null)
				this.StateChanged(this, e);
		}
		#endregion

		#region Properties
		public bool IsInEditMode
		{
			get { return this.m_AlertParams.ChartIndicators == null; }
		}
		#endregion
	}

	/// <summary>
	/// DicParams keeps insertion order, which UpdateFunctionState relies on when it reads the first
	/// entry by position.
	/// </summary>
	public class cls_FunctionState
	{
		public string FunctionName;
		public OrderedDictionary DicParams;
		public cls_FunctionState()
		{
			this.InitState();
		}

		private void InitState()
		{
			// A new state starts with the default alert function name from the resources and no
			// parameters.
			this.FunctionName = TickerChartLive.Properties.Resources.IndicatorAlerts_IndicatorAlertName;
			this.DicParams = new OrderedDictionary();

		}
	}
}
