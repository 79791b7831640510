/*
 * Writes one JSON panel per chart area for publishing. The main area is always included; other
 * areas are included only when at least one of their formulas has a supported indicator type. Each
 * panel starts from a fixed template and then receives the area's clamped weight, y-axis range and
 * decimal places, plus a linear-or-log scale flag for the main area.
 */
using TickerChartLib;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TickerChartLive.Services.Community.PublishChart.State
{
    class PanelsState
    {
        Dictionary<FormulaArea, double> _DicAreasWeights;
        TickerChartLive.Views.Screens.Chart.ChartScreen _ChartScreen = null;

        public PanelsState(TickerChartLive.Views.Screens.Chart.ChartScreen chartScreen, Dictionary<FormulaArea, double> dicAreasWeights)
        {
            _ChartScreen = chartScreen;
            _DicAreasWeights = dicAreasWeights;
        }

        public JToken GetState()
        {
            JArray jArrayVal = new JArray();

            foreach (FormulaArea formulaArea in _ChartScreen.chartScreenContainer.ChartWinControl1.Chart.Areas)
            {

                // This inclusion rule matches the one IndicatorsState uses when numbering
                // indicators, so the two arrays line up; changing one needs the other changed too.
                bool areaShouldBeIncludedInState = false;
                if (!formulaArea.IsMain)
                {
                    foreach (FormulaBase formula in formulaArea.Formulas)
                    {
                        Type supportedIndicatorTypeNeeded = null;
                        if (TickerChartLive.Services.Community.PublishChart.PublishChartService.Instance.IsSupportedIndicatorType(formula.GetType(), out supportedIndicatorTypeNeeded))
                        {
                            areaShouldBeIncludedInState = true;
                            break;
                        }
                    }

                    if (!areaShouldBeIncludedInState)
                        continue;
                }



                jArrayVal.Add(GetPanelAsJsonData(formulaArea));
            }

            return jArrayVal;
        }

        private JToken GetPanelAsJsonData(FormulaArea area)
        {
            // The template is parsed anew for each area, so edits to one panel never reach
            // another.
            var val = JToken.Parse(PanelTemplate);

            // The dictionary indexer throws KeyNotFoundException for an area with no weight. The
            // clamp keeps the weight between 0.01 and 1.0: 0 becomes 0.01, 1.4 becomes 1.0, and
            // 0.35 stays as it is.
            var weightToBeSet = _DicAreasWeights[area];
            weightToBeSet = Math.Max(weightToBeSet, 0.01);
            weightToBeSet = Math.Min(weightToBeSet, 1.0);

            val["panel"]["weight"] = weightToBeSet;
            val["yAxes"][0]["scale"]["minValue"] = area.AxisY.MinY;
            val["yAxes"][0]["scale"]["maxValue"] = area.AxisY.MaxY;

            // Only the main panel gets a scale 'type': 2 for a log y-axis and 1 for anything else.
            if (area.IsMain)
                val["yAxes"][0]["scale"]["type"] = _ChartScreen.chartScreenContainer.ChartControlProperties.Y_Axis_Options_Scale != ScaleType.Log ? 1 : 2;

            // These overwrite the template's layout style 5, alignment 2 and offset 15, and add a
            // padding key the template lacks.
            val["yAxes"][0]["labels"]["layout"]["style"] = 6;
            val["yAxes"][0]["labels"]["layout"]["alignment"] = 3;
            val["yAxes"][0]["labels"]["layout"]["offset"] = 3;
            val["yAxes"][0]["labels"]["layout"]["padding"] = 3;

            val["yAxes"][0]["numberFormat"]["decimalPlaces"] = area.AxisY.Decimals;
            // freeMaxValue is a new key, set to the same MaxY as maxValue.
            val["yAxes"][0]["scale"]["freeMaxValue"] = area.AxisY.MaxY;

            return val;
        }

        static string PanelTemplate
        {
            get
            {
                // Kept as two literals joined by +; the first ends inside the yAxes object, so
                // neither part is valid JSON alone.
                return @"{'panel':{'name':'','weight':0.5},'xAxis':{'style':7,'lineWidth':1,'lineColor':16777215,'gridlineColor':14737632,'labels':{'style':5,'angle':0,'offset':-15,'format':'NONE','tickStyle':2,'useMajorLabelFormat':false,'majorLabelFormat':'$'}},'yAxes':[{'style':7,'lineWidth':1,'lineColor':16777215,'gridlineColor':14737632,"
                    + @"'labels':{'layout':{'style':5,'angle':0,'alignment':2,'offset':15}},'numberFormat':{'decimalPlaces':2},'scale':{'minValue':0,'maxValue':10},'logarithmic':false}]}";
            }
        }
    }
}
