/*
 * Builds a JSON array describing the indicators on a chart screen, one entry per supported
 * indicator, and reports which indicators could not be converted. GetState walks each chart area,
 * pairs each formula with the package at the same position, asks PublishChartService whether its
 * type is supported, and lets the matching indicator state produce the JSON. Each indicator is
 * tagged with a running area index that only advances past areas that produced output.
 */
using System;
using System.Collections.Generic;
using TickerChartLib;
using TickerChartLive.Views.Screens.Chart;
using Newtonsoft.Json.Linq;
using TickerChartLive.Services.Community.PublishChart.State.Indicators;

namespace TickerChartLive.Services.Community.PublishChart.State
{
    public class IndicatorsState
    {
        ChartScreen _ChartScreen = null;
        /// <summary>
        /// Area weights stay available to indicator states, which receive this instance.
        /// </summary>
        public Dictionary<FormulaArea, double> DicAreasWeights { get; private set; }

        public IndicatorsState(ChartScreen chartScreen, Dictionary<FormulaArea, double> dicAreasWeights)
        {
            _ChartScreen = chartScreen;
            DicAreasWeights = dicAreasWeights;
        }

        public JToken GetState(out List<string> lstUnSupportedIndicators, out bool containsCustomIndicators)
        {
            JArray indicatorValue = new JArray();
            containsCustomIndicators = false;
            lstUnSupportedIndicators = new List<string>();

            // Starts at -1 so the first area's increment yields 0.
            var indexOfIndicatorStartingFrom0 = -1;

            for (int indexOfArea = 0; indexOfArea < _ChartScreen.chartScreenContainer.ChartWinControl1.Chart.Areas.Count; indexOfArea++)
            {
                indexOfIndicatorStartingFrom0++;
                var _area = _ChartScreen.chartScreenContainer.ChartWinControl1.Chart.Areas[indexOfArea];
                var atLeastOneIndicatorIsSupportedInTheArea = false;

                for (int indexOfIndicator = 0; indexOfIndicator < _area.Packages.Count; indexOfIndicator++)
                {
                    // The first package of the main area is never exported.
                    if (_area.IsMain && indexOfIndicator == 0)
                    {
                        continue;
                    }
                    FormulaBase _formulaBase = _area.Formulas[indexOfIndicator];
                    FormulaPackage _formulePackage = _area.Packages[indexOfIndicator];

                    Type supportedIndicatorTypeNeeded = null;

                    // Once any formula name starts with "UserFunctions", the flag stays true.
                    containsCustomIndicators = containsCustomIndicators || _formulaBase.Name.StartsWith("UserFunctions");

                    var isUsedIndicatorSupported = PublishChartService.Instance.IsSupportedIndicatorType(_formulaBase.GetType(), out supportedIndicatorTypeNeeded);
                    if (isUsedIndicatorSupported == true)
                    {
                        // Every indicator in one area shares the same area index.
                        var indicatorState = PublishChartService.Instance.CreateInstanceOfIndicatorBaseForThisIndicatorType(supportedIndicatorTypeNeeded, this, _area, _formulaBase, _formulePackage, indexOfIndicatorStartingFrom0);
                        atLeastOneIndicatorIsSupportedInTheArea = true;
                        indicatorValue.Add(indicatorState.GetIndicatorJsonData());
                    }
                    else
                    {
                        lstUnSupportedIndicators.Add(_formulaBase.FormulaName);
                    }

                }

                // Rolls back the index for a non-main area with nothing exported, so main,
                // unsupported A and B get indexes 0, none, 1.
                if (!atLeastOneIndicatorIsSupportedInTheArea && !_area.IsMain)
                {
                    indexOfIndicatorStartingFrom0--;
                }
            }

            return indicatorValue;
        }
    }
}
