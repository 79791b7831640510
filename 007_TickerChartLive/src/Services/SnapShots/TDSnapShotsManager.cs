/*
 * Saves technical drawings from a chart's main area as stored snapshots, each with a thumbnail
 * image, and reads or removes stored snapshots by symbol. Each save first builds the current
 * main-area drawings for a symbol and a state identifier for them, then checks that identifier
 * against the identifiers already saved for that symbol. The image comes from a hidden, fixed-size
 * copy of the chart screen that keeps only the main area. That copy is loaded with the symbol's
 * data on the calling thread and shown over the same time range as the visible chart. Saving on
 * chart close can show a dialog listing the drawings that will be saved, then does the saving on a
 * background delegate call.
 */
using ChartControl4;
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo;
using TickerChartLib;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Services.SnapShots
{
    public class TDSnapShotsManager
    {
        /// <summary>
        /// Hidden chart screen used only to render snapshot thumbnails; the empty register and
        /// unregister overrides stop it from doing the base screen's chart registration.
        /// </summary>
        class DrawingsSnapShotChartScreen : ChartScreen
        {
            protected override void RegisterChart()
            {
            }

            protected override void UnRegisterChart()
            {
            }

            /// <summary>
            /// Loads data synchronously, in the base screen's order: prepare for the current
            /// CompanySymbol, subscribe with no callback, then push the historical data on this
            /// thread so the chart holds bars before its bitmap is taken.
            /// </summary>
            public void UpdateChartDataOnThisThread()
            {
                this.BeforeUpdateChartData(CompanySymbol);
                this.SubscribeAndGetHistoricalData(null);
                this.PushHistoricalDataOnThisThread();
            }

            // Used to create the chart screen witouth any license or period checks
            public override void SetProperties(clsProperties lProperties)
            {

                // The cast throws InvalidCastException if the properties are not chart properties.
                clsChartProperties lChartProperties = (clsChartProperties)lProperties;
                tickerChartControl.ExtendRatio = lChartProperties.ExtendRatio;
                tickerChartControl.ShowPriceLine = lChartProperties.PriceLine;
                if (_Properties.MarketDepthShown)
                    ShowMarketDepthAnnotation();
                else
                    HideMarketDepthAnnotation();
                tickerChartControl.MagnetActive = lChartProperties.MagnetActive;
                tickerChartControl.SyncTechnicalDrawingsAndCrossHair = lChartProperties.SyncTechnicalDrawingsAndCrossHair;
                tickerChartControl.Chart_CrossHair = lChartProperties.CrossHair;
                CompanySymbol = lChartProperties.Symbol;
                PeriodInfo = new PeriodInfo(lChartProperties.Period, lChartProperties.CustomPeriodStartDate, lChartProperties.CustomPeriodEndDate);
                CompanyInterval = lChartProperties.Interval;
                CompanyIntervalRepeat = lChartProperties.IntervalRepeat;

                tickerChartControl.ChartPersistor =  lChartProperties.ChartPersistor;

                // No X axis is drawn, so the small thumbnail shows only the plot.
                tickerChartControl.ChartWinControl1.Chart.ShowXAxis = false;
                tickerChartControl.ChartWinControl1.Chart.ShowXAxisInLastArea = false;
                companySummaryBarControl.Visible = lChartProperties.ChartPersistor.ChartControlProperties.ShowCompanySummaryBar;
                tickerChartControl.ChartWinControl1.Chart.NeedRedraw = true;
                tickerChartControl.ChartWinControl1.Chart.ExtraNeedRedraw = true;

                // Asks the chart for its memory bitmap right after setting the redraw flags, which
                // renders the chart with the new settings.
                tickerChartControl.ChartWinControl1.Chart.GetMemBitmap();
            }
        }

        /// <summary>
        /// Saves the main-area drawings of the screen's current symbol. Returns true only after a
        /// save; returns false after showing an error when there are no drawings or the same
        /// drawing state is already stored, and false when any exception is thrown, which is
        /// logged.
        /// </summary>
        public static bool SaveCurrentTechnicalDrawing(ChartScreen chartScreen)
        {
            try
            {
                ObjectManager objectManager = TDSnapShotUtils.GetObjectManagerWithMainAreaDrawingsOnly(chartScreen.tickerChartControl, chartScreen.CompanySymbol);

                if (objectManager.Objects.Count == 0)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0), "", TcTextTranslation.ArabizingFormText("لا يمكن الحفظ : لايوجد رسم مسجل", 73)), chartScreen, false);
                    return false;
                }

                Dictionary<string, string> identifiers = TDSnapShotUtils.GetSnapShotsIdentifiersOnly(chartScreen.CompanySymbol);
                // The identifier is built from the drawing objects and the main area ID, so
                // drawings identical to a stored snapshot give a key that is already present.
                string identifier = ObjectManager.GenerateUniqeStateIdentifer(objectManager.Objects, chartScreen.tickerChartControl.ChartWinControl1.Chart.MainArea.AreaID);

                if (identifiers.ContainsKey(identifier))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("خطأ", 0), "", TcTextTranslation.ArabizingFormText("لا يمكن الحفظ : الرسم مسجل في المكتبة", 72)), chartScreen, false);
                    return false;
                }

                DrawingsSnapShotChartScreen drawingsSnapShotChartScreen = CreateDrawingsSnapShotChart(chartScreen);
                HandleSavingSnapShot(chartScreen, drawingsSnapShotChartScreen, chartScreen.CompanySymbol, objectManager, identifier);
                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// Returns the names of drawings whose current main-area state is not yet stored, joined
        /// with ", ", or an empty string when every such state is stored or there are no drawings.
        /// Symbols whose main area has no objects are skipped.
        /// </summary>
        public static string GetCompanyNamesAsString(ChartScreen chartScreen)
        {
            List<clsChartTechnicalDrawing> allCharDrawings = chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.GetAllDrawings();
            Dictionary<string, Dictionary<string, string>> dicIdentifiers = new Dictionary<string, Dictionary<string, string>>();
            List<string> noSavedCompanyNames = new List<string>();

            foreach (clsChartTechnicalDrawing technicalDrawing in allCharDrawings)
            {
                ObjectManager objectManager = TDSnapShotUtils.GetObjectManagerWithMainAreaDrawingsOnly(chartScreen.tickerChartControl, technicalDrawing.Symbol);
                if (objectManager.Objects.Count != 0)
                {
                    // Stored identifiers are read once per symbol and cached, so several drawings
                    // for one symbol cost one lookup.
                    if (!dicIdentifiers.ContainsKey(technicalDrawing.Symbol))
                    {
                        dicIdentifiers.Add(technicalDrawing.Symbol, TDSnapShotUtils.GetSnapShotsIdentifiersOnly(technicalDrawing.Symbol));
                    }
                    string identifier = ObjectManager.GenerateUniqeStateIdentifer(objectManager.Objects, chartScreen.tickerChartControl.ChartWinControl1.Chart.MainArea.AreaID);
                    if (!dicIdentifiers[technicalDrawing.Symbol].ContainsKey(identifier))
                    {
                        noSavedCompanyNames.Add(technicalDrawing.Name);
                    }
                }
            }

            if (noSavedCompanyNames.Count > 0)
            {
                return string.Join(", ", noSavedCompanyNames.ToArray());
            }
            return "";
        }

        #region Save snap shots

        /// <summary>
        /// Runs when a chart closes. When the auto-save dialog setting is on, it lists the unsaved
        /// drawing names first using the same check as GetCompanyNamesAsString. The saving itself
        /// is then started on a background delegate call, so this method returns before the
        /// snapshots are written.
        /// </summary>
        public static void SaveAllTechnicalDrawingsAfterClosingChart(ChartScreen chartScreen)
        {
            List<clsChartTechnicalDrawing> allCharDrawings = chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.GetAllDrawings();
            Dictionary<string, Dictionary<string, string>> dicIdentifiers = new Dictionary<string, Dictionary<string, string>>();

            if (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowMyDrawingsAutoSaveDialog)
            {
                List<string> saveTechnicalDrawingNames = new List<string>();
                foreach (clsChartTechnicalDrawing technicalDrawing in allCharDrawings)
                {
                    ObjectManager objectManager = TDSnapShotUtils.GetObjectManagerWithMainAreaDrawingsOnly(chartScreen.tickerChartControl, technicalDrawing.Symbol);
                    if (objectManager.Objects.Count != 0)
                    {
                        if (!dicIdentifiers.ContainsKey(technicalDrawing.Symbol))
                        {
                            dicIdentifiers.Add(technicalDrawing.Symbol, TDSnapShotUtils.GetSnapShotsIdentifiersOnly(technicalDrawing.Symbol));
                        }

                        string identifier = ObjectManager.GenerateUniqeStateIdentifer(objectManager.Objects, chartScreen.tickerChartControl.ChartWinControl1.Chart.MainArea.AreaID);
                        if (!dicIdentifiers[technicalDrawing.Symbol].ContainsKey(identifier))
                        {
                            saveTechnicalDrawingNames.Add(technicalDrawing.Name);
                        }
                    }
                }

                if (saveTechnicalDrawingNames.Count > 0)
                {
                    string saveMessage = string.Join(", ", saveTechnicalDrawingNames.ToArray());
                    SuccessMessageBoxParams messageBoxParams = new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("نجاح", 33), "", TcTextTranslation.ArabizingFormText("تم حفظ الرسم في صفحة معدلاتي : ", 28) + saveMessage, true);

                    MessageBoxService.ShowMessageBox(messageBoxParams, chartScreen, false);
                    // Ticking the do-not-show-again option turns the dialog setting off for later
                    // closes.
                    ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowMyDrawingsAutoSaveDialog = !messageBoxParams.ShowDoNotShowMessageAgainOption;
                }
            }

#pragma warning disable
            // The lambda captures allCharDrawings and dicIdentifiers. So identifiers already read
            // while building the dialog are reused, and the background saves use the same cache.
            new MethodInvoker(
#pragma warning restore
                               () =>
                               {
                                   // One hidden screen is created per close and reused for every
                                   // symbol; HandleSavingSnapShot reloads it with each symbol's
                                   // data before saving.
                                   DrawingsSnapShotChartScreen drawingsSnapShotChartScreen = CreateDrawingsSnapShotChart(chartScreen);
                                   foreach (clsChartTechnicalDrawing technicalDrawing in allCharDrawings)
                                   {
                                       ObjectManager objectManager = TDSnapShotUtils.GetObjectManagerWithMainAreaDrawingsOnly(drawingsSnapShotChartScreen.tickerChartControl, technicalDrawing.Symbol);
                                       if (objectManager.Objects.Count != 0)
                                       {
                                           if (!dicIdentifiers.ContainsKey(technicalDrawing.Symbol))
                                           {
                                               dicIdentifiers.Add(technicalDrawing.Symbol, TDSnapShotUtils.GetSnapShotsIdentifiersOnly(technicalDrawing.Symbol));
                                           }

                                           string identifier = ObjectManager.GenerateUniqeStateIdentifer(objectManager.Objects, drawingsSnapShotChartScreen.tickerChartControl.ChartWinControl1.Chart.MainArea.AreaID);
                                           if (!dicIdentifiers[technicalDrawing.Symbol].ContainsKey(identifier))
                                           {
                                               HandleSavingSnapShot(chartScreen, drawingsSnapShotChartScreen, technicalDrawing.Symbol, objectManager, identifier);
                                               // The new identifier is recorded after saving, so
                                               // when several drawings share one symbol and give
                                               // the same state, that state is saved only once.
                                               dicIdentifiers[technicalDrawing.Symbol].Add(identifier, identifier);
                                           }
                                       }
                                   }
                               }).BeginInvoke(null, null);
        }

        /// <summary>
        /// Loads the symbol into the hidden screen, then saves its XML and thumbnail. The global
        /// ShowMyDrawingsButton flag is turned off only during the save and then set back to its
        /// earlier value.
        /// </summary>
        private static void HandleSavingSnapShot(ChartScreen mainChartScreen, DrawingsSnapShotChartScreen drawingsSnapShotChartScreen, string symbol, ObjectManager objectManager, string identifier)
        {
            UpdateChartData(mainChartScreen, drawingsSnapShotChartScreen, symbol);

            //to avoid saving myDrawings again when SaveSnapShot method calls HandleOpen of ChartScreen
            var prevValue = clsChartGlobaleProperties.ShowMyDrawingsButton;
            clsChartGlobaleProperties.ShowMyDrawingsButton = false;
            SaveSnapShot(drawingsSnapShotChartScreen.tickerChartControl, symbol, ChartTechnicalDrawings.ObjectManagerToXml(objectManager), identifier);
            clsChartGlobaleProperties.ShowMyDrawingsButton = prevValue;
        }

        private static void UpdateChartData(ChartScreen mainChartScreen, DrawingsSnapShotChartScreen drawingsSnapshotChartScreen, string symbol)
        {
            // The visible time range is read from the main chart before the hidden chart is
            // reloaded, because loading data can change the hidden chart's range.
            DateTime chartStartTime = mainChartScreen.tickerChartControl.ChartWinControl1.Chart.StartTime;
            DateTime chartEndTime = mainChartScreen.tickerChartControl.ChartWinControl1.Chart.EndTime;

            // CompanySymbol must be set before the update, since UpdateChartDataOnThisThread
            // passes it to BeforeUpdateChartData.
            drawingsSnapshotChartScreen.CompanySymbol = symbol;
            drawingsSnapshotChartScreen.UpdateChartDataOnThisThread();

            drawingsSnapshotChartScreen.tickerChartControl.ChartWinControl1.Chart.NeedRedraw = true;
            drawingsSnapshotChartScreen.tickerChartControl.ChartWinControl1.Chart.ExtraNeedRedraw = true;
            // The copied start and end times are applied after the data load, so the thumbnail
            // covers the same span the user was viewing.
            drawingsSnapshotChartScreen.tickerChartControl.ChartWinControl1.Chart.StartTime = chartStartTime;
            drawingsSnapshotChartScreen.tickerChartControl.ChartWinControl1.Chart.EndTime = chartEndTime;
        }

        /// <summary>
        /// Builds a snapshot record from the hidden chart's interval and period settings, the
        /// drawing XML and the state identifier, then hands it to the utility class to store.
        /// </summary>
        private static void SaveSnapShot(TickerChartChartControl chart, string symbol, string xml, string identifier)
        {
            TDSnapShot tdSnapShot = new TDSnapShot();

            // The symbol is stored in lower case, whatever case the caller used.
            tdSnapShot.Symbol = symbol.ToLower();
            tdSnapShot.Interval = chart.CompanyInterval.ToString();
            tdSnapShot.IntervalRepeat = chart.CompanyIntervalRepeat;
            tdSnapShot.Period = chart.CompanyPeriod.ToString();
            tdSnapShot.CustomPeriodStartDate = chart.CustomPeriodStartDate;
            tdSnapShot.CustomPeriodEndDate = chart.CustomPeriodEndDate;
            tdSnapShot.ObjectManagerXml = xml;
            tdSnapShot.UniqueStateIdentifier = identifier;
            // CreationDate uses local time, not UTC.
            tdSnapShot.CreationDate = DateTime.Now;
            // The thumbnail is rendered from the chart's whole rectangle at the hidden screen's
            // fixed size.
            tdSnapShot.SnapShotThumb = chart.ChartWinControl1.Chart.GetMemBitmap(chart.ChartWinControl1.Chart.Rect);

            TDSnapShotUtils.SaveSnapShot(tdSnapShot);
        }

        /// <summary>
        /// Builds the hidden screen with the source screen's properties object and text direction,
        /// hides the main area's toolbar and removes every area except the main one. The screen is
        /// never shown.
        /// </summary>
        private static DrawingsSnapShotChartScreen CreateDrawingsSnapShotChart(ChartScreen chartScreen)
        {
            clsChartProperties chartProperties = (clsChartProperties)chartScreen.Properties;
            DrawingsSnapShotChartScreen drawingsSnapShotChartScreen = new DrawingsSnapShotChartScreen();
            drawingsSnapShotChartScreen.Size = new Size(366, 213);
            drawingsSnapShotChartScreen.RightToLeft = chartScreen.RightToLeft; 
            drawingsSnapShotChartScreen.Properties = chartProperties;
            drawingsSnapShotChartScreen.tickerChartControl.ChartWinControl1.Chart.MainArea.AreaToolBarDrawer.Visible = false;

            //remove all areas except main area
            FormulaAreaCollection areas = drawingsSnapShotChartScreen.tickerChartControl.ChartWinControl1.Chart.Areas;
            // Area IDs are gathered first and removed in a second loop, so the area collection is
            // not changed while it is being enumerated.
            List<string> indeicisToBeDeleted = new List<string>();
            string currentAreaID = drawingsSnapShotChartScreen.tickerChartControl.ChartWinControl1.Chart.MainArea.AreaID;
            foreach (FormulaArea area in areas)
            {
                if (area.AreaID != currentAreaID)
                {
                    indeicisToBeDeleted.Add(area.AreaID);
                }
            }
            for (int i = 0; i < indeicisToBeDeleted.Count; i++)
            {
                drawingsSnapShotChartScreen.tickerChartControl.ChartWinControl1.Chart.RemoveArea(indeicisToBeDeleted[i]);
            }

            return drawingsSnapShotChartScreen;
        }

        #endregion Save snap shots

        #region Open Snap Shots

        /// <summary>
        /// Returns the stored snapshots for a symbol as given by the utility class; no filtering is
        /// done here.
        /// </summary>
        public static List<TDSnapShot> GetSnapShots(string symbol)
        {
            return TDSnapShotUtils.GetSnapShots(symbol);
        }

        /// <summary>
        /// Removes one stored snapshot through the utility class.
        /// </summary>
        public static void RemoveSnapShot(TDSnapShot snapShot)
        {
            TDSnapShotUtils.RemoveSnapShot(snapShot);
        }

        #endregion

    }
}
