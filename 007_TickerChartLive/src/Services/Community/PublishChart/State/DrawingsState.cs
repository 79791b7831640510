/*
 * Serializes the chart's technical drawings into a JSON array for publishing. Only drawing types
 * that the publish service accepts are kept, and a readable entry is collected for each drawing it
 * rejects.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLive.Views.Screens.Chart;

namespace TickerChartLive.Services.Community.PublishChart.State
{
    public class DrawingsState
    {
        ChartScreen _ChartScreen = null;

        public DrawingsState(ChartScreen chartScreen)
        {
            _ChartScreen = chartScreen;
        }

        /// <summary>
        /// Drawings are visited in the object manager's order, and the array keeps that order. Each
        /// drawing lands either in the returned array or in lstUnSupportedObjects, never both. An
        /// empty manager gives an empty array and an empty list.
        /// </summary>
        public JToken GetState(out List<string> lstUnSupportedObjects)
        {
            JArray drawingsStateNodeValue = new JArray();
            lstUnSupportedObjects = new List<string>();

            foreach (BaseObject drawing in _ChartScreen.chartScreenContainer.TickerChartControl_TechnicalDrawings.ObjectManager.Objects)
            {
                var initMethodNeeded = drawing.InitMethod;
                // Support depends on both the runtime type and InitMethod, so one type can be
                // accepted with one init method and rejected with another. That is why the
                // rejection text records both.
                var isDrawingSupportedTypeNeeded = PublishChartService.Instance.IsSupportedDrawingType(drawing.GetType(), initMethodNeeded, out Type supportedDrawingType);
                if (!isDrawingSupportedTypeNeeded)
                {
                    lstUnSupportedObjects.Add(drawing.GetType() + " with init method: " + drawing.InitMethod);
                    continue;
                }
                var indexOfDrawingsArea = _ChartScreen.chartScreenContainer.ChartWinControl1.Chart.Areas.IndexOf(drawing.Area);
                var drawingState = PublishChartService.Instance.CreateInstanceOfDrawingBaseForThisDrawingType(supportedDrawingType, drawing, indexOfDrawingsArea);
                drawingsStateNodeValue.Add(drawingState.GetDrawingJsonData());
            }

            return drawingsStateNodeValue;
        }
    }
}
