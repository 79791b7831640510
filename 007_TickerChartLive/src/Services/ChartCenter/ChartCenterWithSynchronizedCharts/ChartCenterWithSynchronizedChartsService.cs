/*
 * Keeps the chart windows docked in the chart center in step with each other. Each method walks
 * the dock panel's contents, picks out ChartScreen instances and copies one kind of change from a
 * source chart to the others: the sync flag, new technical drawings, finished, edited or deleted
 * drawings, and the crosshair position. Drawings are matched across charts by a shared
 * SynchronizeID, which TechnicalDrawingAdded sets and copies onto each clone; the later update and
 * delete calls then find the counterpart through IsObjectExistOnChart. The class holds no state of
 * its own, and all of it lives in the ChartScreen objects.
 */
using System;
using Common;
using TickerChartDocking.Docking;
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;

namespace TickerChartLive.Services.ChartCenter.ChartCenterWithSynchronizedCharts
{
    public static class ChartCenterWithSynchronizedChartsService
    {
        /// <summary>
        /// Writes the same flag to every ChartScreen so that all open charts agree. The check uses
        /// GetType() with an exact type match, so instances of classes derived from ChartScreen are
        /// skipped here and in every other loop in this class.
        /// </summary>
        public static void SynchronizeTechnicalDrawingsAndCrossHairStateChanged(bool state)
        {
            foreach (var curContent in ChartCenterScreen.GetInstance(false).DockPanel1.Contents)
            {
                if (curContent.GetType() == typeof(ChartScreen))
                {
                    ((ChartScreen) curContent).ChartView.SyncTechnicalDrawingsAndCrossHair = state;
                }
            }
        }

        /// <summary>
        /// Reads the flag from the first ChartScreen found and relies on
        /// SynchronizeTechnicalDrawingsAndCrossHairStateChanged having kept all charts equal. It
        /// returns false when no chart is open.
        /// </summary>
        public static bool GetSynchronizeTechnicalDrawingsAndCrossHairState()
        {
            foreach (var curContent in ChartCenterScreen.GetInstance(false).DockPanel1.Contents)
            {
                if (curContent.GetType() == typeof(ChartScreen))
                {
                    return ((ChartScreen)curContent).ChartView.SyncTechnicalDrawingsAndCrossHair;
                }
            }

            return false;
        }

        /// <summary>
        /// Clones the new drawing into every other window that shows the same company symbol and
        /// has the same sync flag as the source.
        /// </summary>
        public static void TechnicalDrawingAdded(ChartScreen chartScreen, BaseObject addedObject)
        {
            foreach (var curContent in ChartCenterScreen.GetInstance(false).DockPanel1.Contents)
            {   //Clone open technical tools to all the synchronized charts.
                if (curContent.GetType() == typeof (ChartScreen))
                {
                    var curChart = (ChartScreen) curContent;
                    if (curChart.WindowGUID != chartScreen.WindowGUID //Don't add to where added.
                        && curChart.CompanySymbol == chartScreen.CompanySymbol //Only for the same company symbol.
                        && curChart.ChartView.SyncTechnicalDrawingsAndCrossHair == chartScreen.ChartView.SyncTechnicalDrawingsAndCrossHair)
                    {
                        // The ID is generated only the first time a matching chart is found, so
                        // the source and all its clones share one value. If no other chart
                        // matches, the source keeps an empty ID.
                        if (String.IsNullOrEmpty(addedObject.SynchronizeID))
                        {
                            addedObject.SynchronizeID = BaseObject.GenerateUniqueID;
                        }

                        // The clone is assumed to be appended at the end of Objects, so the last
                        // element is taken as the new copy.
                        curChart.ChartView.TickerChartControl_TechnicalDrawings.CloneTechnicalDrawing(addedObject);
                        //And after cloning update synchronize id.
                        var addedClone =
                            curChart.ChartView.TickerChartControl_TechnicalDrawings.ObjectManager.Objects[
                                curChart.ChartView.TickerChartControl_TechnicalDrawings.ObjectManager.Objects.Count - 1];
                        addedClone.SynchronizeID = addedObject.SynchronizeID;
                        // Data cycles are compared in their string form. The clone takes the
                        // target chart's cycle because the source chart may use a different one.
                        var curDataCycle = ConversionUtils.ToString(curChart.ChartView.ChartWinControl1.Chart.DataProvider.DataCycle);
                        if (addedClone.CurrentDataCycle != curDataCycle)
                        {
                            addedClone.CurrentDataCycle = curDataCycle;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when drawing on the source chart ends and pushes the drawing's final shape onto its
        /// counterparts, which were cloned at the start while the shape was still incomplete.
        /// Charts with no objects are ruled out before the lookup scan.
        /// </summary>
        public static void TechnicalDrawingCreationFinished(ChartScreen chartScreen, BaseObject addedObject)
        {
            foreach (var curContent in ChartCenterScreen.GetInstance(false).DockPanel1.Contents)
            {
                if (curContent.GetType() == typeof(ChartScreen))
                {
                    var curChart = (ChartScreen)curContent;
                    if (curChart.WindowGUID != chartScreen.WindowGUID //Don't add to where added.
                        && curChart.ChartView.TickerChartControl_TechnicalDrawings.ObjectManager.Objects.Count != 0
                        && curChart.CompanySymbol == chartScreen.CompanySymbol //Only for the same company symbol.
                        && curChart.ChartView.SyncTechnicalDrawingsAndCrossHair == chartScreen.ChartView.SyncTechnicalDrawingsAndCrossHair)
                    {
                        bool isExistOnChart;
                        BaseObject existedObject;
                        IsObjectExistOnChart(curChart, addedObject.SynchronizeID, out isExistOnChart, out existedObject);

                        if (isExistOnChart)
                        {
                            existedObject.Synchronize(addedObject);
                            // Only the selected area is marked for redraw here. Unlike
                            // TechnicalDrawingUpdated, this method does not call Update().
                            curChart.ChartView.ChartWinControl1.NeedRedraw(curChart.ChartView.ChartWinControl1.Chart.SelectedArea);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies an edited drawing onto its counterparts. Unlike the add and creation-finished
        /// paths, this one does not compare the sync flag, so it matches on window and symbol only.
        /// </summary>
        public static void TechnicalDrawingUpdated(ChartScreen chartScreen, BaseObject updatedObject)
        {
            var isNeedToUpdate = false;
            foreach (var curContent in ChartCenterScreen.GetInstance(false).DockPanel1.Contents)
            {
                if (curContent.GetType() == typeof(ChartScreen))
                {
                    var curChart = (ChartScreen)curContent;
                    if (curChart.WindowGUID != chartScreen.WindowGUID //Don't add to where added.
                        && curChart.CompanySymbol == chartScreen.CompanySymbol //Only for the same company symbol.
                        && curChart.ChartView.TickerChartControl_TechnicalDrawings.ObjectManager.Objects.Count != 0)
                    {
                        bool isExistOnChart;
                        BaseObject existedObject;
                        IsObjectExistOnChart(curChart, updatedObject.SynchronizeID, out isExistOnChart, out existedObject);

                        if (isExistOnChart)
                        {
                            existedObject.Synchronize(updatedObject);
                            // Trend-alert handling runs against the target chart's own copy and
                            // only when the feature is authorized.
                            if (AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalDrawingTrendAlert))
                            {
                                AlertsService.Instance.HandleTechnicalDrawingUpdated(curChart, existedObject);
                            }
                            curChart.ChartView.ChartWinControl1.NeedRedraw(curChart.ChartView.ChartWinControl1.Chart.SelectedArea);
                            // Update() repaints at once instead of waiting for the next paint
                            // cycle, so the counterpart moves together with the edit.
                            curChart.ChartView.ChartWinControl1.Update();
                            isNeedToUpdate = true;
                        }
                    }
                }
            }
            // The source chart is repainted once after the loop, and only if at least one
            // counterpart was changed.
            if (isNeedToUpdate)
            {
                chartScreen.ChartView.ChartWinControl1.Update();
            }
        }

        /// <summary>
        /// Removes the counterpart of a deleted drawing. Like TechnicalDrawingUpdated, it does not
        /// check the sync flag.
        /// </summary>
        public static void TechnicalDrawingDeleted(ChartScreen chartScreen, BaseObject removedObject)
        {
            foreach (var curContent in ChartCenterScreen.GetInstance(false).DockPanel1.Contents)
            {
                if (curContent.GetType() == typeof(ChartScreen))
                {
                    var curChart = (ChartScreen)curContent;
                    if (curChart.WindowGUID != chartScreen.WindowGUID //Don't add to where added.
                        && curChart.CompanySymbol == chartScreen.CompanySymbol   //Only for the same company symbol.
                        && curChart.ChartView.TickerChartControl_TechnicalDrawings.ObjectManager.Objects.Count != 0)
                    {
                        bool isExistOnChart;
                        BaseObject existedObject;
                        IsObjectExistOnChart(curChart, removedObject.SynchronizeID, out isExistOnChart, out existedObject);

                        if (isExistOnChart)
                        {
                            curChart.ChartView.TickerChartControl_TechnicalDrawings.ObjectManager.Objects.Remove(existedObject);
                            // Trend-alert cleanup needs both authorization and an internet
                            // connection. Offline, the drawing is still removed from the chart,
                            // but its alert is not touched.
                            if (AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalDrawingTrendAlert) && ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet)
                            {
                                curChart.DeleteTrendAlertIfNeeded(existedObject);
                            }
                            curChart.ChartView.ChartWinControl1.NeedRedraw(curChart.ChartView.ChartWinControl1.Chart.SelectedArea);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans the chart's objects in a straight line. It reports false and null when nothing
        /// matches and stops at the first match.
        /// </summary>
        private static void IsObjectExistOnChart(ChartScreen curChart, string updatedObjectSyncID, out bool isExistOnChart, out BaseObject existedObject)
        {
            isExistOnChart = false;
            existedObject = null;
            foreach (var curObjectInChart in curChart.ChartView.TickerChartControl_TechnicalDrawings.ObjectManager.Objects)
            {
                var curBaseObject = curObjectInChart;
                // Only drawings in the main area can match, so a drawing whose Area is null or
                // lies in another area is never synchronized.
                if (curBaseObject.Area != null
                    && curBaseObject.Area.IsMain
                    && curBaseObject.SynchronizeID == updatedObjectSyncID)
                {
                    isExistOnChart = true;
                    existedObject = curBaseObject;
                    break;
                }
            }
        }

        /// <summary>
        /// Moves the crosshair on the other charts to the caller's position. A target must be a
        /// different instance with the same sync flag and the same Chart_CrossHair value. The
        /// company symbol is not compared.
        /// </summary>
        public static void ChartCrossHairPositionChanged(ChartScreen callerChart, ObjectPoint curObjectPoint, FormulaHitInfo curHitInfo)
        {
            // The original coordinates are saved because curObjectPoint is replaced inside the
            // loop. Without this, each chart after the first would start from the previous chart's
            // clamped Y.
            var initialCurObjectPointX = curObjectPoint.X;
            var initialCurObjectPointY = curObjectPoint.Y;

            foreach (var curContent in ChartCenterScreen.GetInstance(false).DockPanel1.Contents)
            {
                if (curContent.GetType() == typeof(ChartScreen))
                {
                    var curChart = (ChartScreen)curContent;
                    if (curChart != callerChart //Don't add to where added
                        && curChart.ChartView.SyncTechnicalDrawingsAndCrossHair == callerChart.ChartView.SyncTechnicalDrawingsAndCrossHair
                        && curChart.ChartView.Chart_CrossHair == callerChart.ChartView.Chart_CrossHair
                        )
                    {
                        // When both coordinates are NaN, the crosshair is hidden on each target
                        // and no position is computed.
                        if (Double.IsNaN(curObjectPoint.X) && Double.IsNaN(curObjectPoint.Y))
                        {
                            curChart.ChartView.ChartWinControl1.HideCursor();
                            continue;
                        }

                        // Y is reset from the saved value for every chart, because each target
                        // clamps it against its own axis.
                        var curObjectPointY = initialCurObjectPointY;
                        // Y is kept only when the hit is in the main area and lies inside the
                        // target's main-axis range. For example, with a target MaxY of 100, a Y of
                        // 105 becomes NaN. In that case only the X date carries over.
                        if (curHitInfo.Area.IsMain)
                        {
                            if (curObjectPointY > curChart.ChartView.ChartWinControl1.Chart.MainArea.AxisY.MaxY) curObjectPointY = Double.NaN;
                            if (curObjectPointY < curChart.ChartView.ChartWinControl1.Chart.MainArea.AxisY.MinY) curObjectPointY = Double.NaN;
                        }
                        else
                        {
                            curObjectPointY = Double.NaN;
                        }

                        curObjectPoint = new ObjectPoint(initialCurObjectPointX, curObjectPointY);

                        var cursorPos = GetChartCrossHairPosition(callerChart, curChart, curObjectPoint); 
                        //ChartWinControl1_MouseMove() does the job.
                        curChart.ChartView.ChartWinControl1.MouseCrossCursor(curHitInfo, cursorPos);
                        //Plotting the same x axis point is enough for purposes.
                        //Because when curObjectPoint.X is mapped together with curObjectPoint.Y point they might be not the same.
                        curChart.ChartView.ChartWinControl1.Chart.CrossHairLastDrawnObjectPoint = new ObjectPoint(initialCurObjectPointX, curObjectPointY);
                    }
                }
            }
        }

        /// <summary>
        /// Converts the synchronized point into a pixel position on the target chart, treating X as
        /// an OLE Automation date.
        /// </summary>
        private static System.Drawing.PointF GetChartCrossHairPosition(ChartScreen callerChart, ChartScreen curChart, ObjectPoint curObjectPoint)
        {
            var curXOADate = curObjectPoint.X;
            var curY = curObjectPoint.Y;

            var curXOADateMapped = curXOADate;
            var callerChartDataCycle = ConversionUtils.ToString(callerChart.ChartView.ChartWinControl1.Chart.DataProvider.DataCycle);
            var curChartDataCycle = ConversionUtils.ToString(curChart.ChartView.ChartWinControl1.Chart.DataProvider.DataCycle);

            // When the two charts use different data cycles, the date is mapped to the matching
            // candle on the target chart. When the cycles are the same, the date is used as it is.
            if (callerChartDataCycle != curChartDataCycle)
            {   //Difference in data cycles.
                curXOADateMapped = curChart.ChartView.ChartWinControl1.Chart.GetMappedCandleDate(curXOADate, callerChartDataCycle);
            }

            //Transform values to the position on chart.
            var curObjectPointFloat = curChart.ChartView.ChartWinControl1.Chart.GetPointAt(ConversionUtils.ParseOADate(curXOADateMapped), curY);
            // X is truncated to a whole pixel, while Y keeps its fractional value.
            return new System.Drawing.PointF((int)curObjectPointFloat.X, curObjectPointFloat.Y);
        }
    }
}
