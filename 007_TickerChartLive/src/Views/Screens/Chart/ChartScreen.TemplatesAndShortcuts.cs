/*
 * Chart-screen partial that handles chart templates, saving the chart as a picture with an
 * optional signature, announcement markers, screen cloning and keyboard shortcuts. Template
 * commands check authorization first, pick a file through a dialog and then hand it to the chart
 * control. The file's path is kept in CurrentChartTemplatePath, and a shared recent-templates list
 * is trimmed to the configured size. Shortcut handlers act directly on tickerChartControl:
 * scrolling, scaling, clearing selections, copying and pasting indicators, and adding lines at the
 * mouse hit point. PushHistoricalDataSafely orders the end of a history load so that queued
 * real-time packets, announcements and corporate actions follow the historical bars.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ChartControl4;
using ChartControl4.Syncroizer;
using ChartControl4.TechnicalDrawings;
using ChartControl4.GaldaTix.CustomControls;
using Common;
using Common.ServerLogger;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.FlatMenu;
using TickerChartLib;
using TickerChartLib.DataProvider;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Lines;
using RalreVel.TickerDrawing.TechnicalDrawing.Tickers;
using TickerChartLib.TickerForm;
using TickerChartLive.Services;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ChartCenter.ChartCenterWithSynchronizedCharts;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.ChartSignature;
using TickerChartLive.Services.CurrentMinuteDay;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TechnicalDrawings;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Views.Dailogs.Chart;
using TickerChartLive.Views.Dialogs.ScreenShot;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.FinancialStatements;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using ObtaRia;


namespace TickerChartLive.Views.Screens.Chart
{
    public partial class ChartScreen 
        : TCDockContent
        , IChartDataSource
        , IScreen
        , IAlertsListeners
        , ICustomIndicators
        , IChartAnnouncementSubscriber 
        , ICurrentMinuteDaySubscriber
    {
        // Delegates
        public delegate void AfterUpdateDataEventHandler(object sender, EventArgs e);
        /// <summary>
        /// The three property-changed delegates pass the screen whose settings changed.
        /// isApplyToAllChart defaults to false, so a caller that leaves it out affects only that
        /// one screen.
        /// </summary>
        public delegate void AlertsOnChartPropertiesChanged(ChartScreen chartScreen, bool isApplyToAllChart = false);
        public delegate void BeforeUpdateDataEventHandler(object sender, EventArgs e);
        public delegate void PaperTradingDrawingsPropertiesChanged(ChartScreen chartScreen, bool isApplyToAllChart = false);
        public delegate void SmartOrdersOnChartPropertiesChanged(ChartScreen chartScreen, bool isApplyToAllChart = false);

        /// <summary>
        /// _showChartClosingConfirmatioMessage starts as true, so the closing confirmation is shown until this is changed.
        /// </summary>
        static ChartScreen()
        {
            _showChartClosingConfirmatioMessage = true;
        }

        /// <summary>
        /// Forwards a drawing's property change to the synchronized-charts service only when the
        /// drawing sits in the main area and has a non-empty SynchronizeID. Drawings in sub-areas
        /// and drawings without an ID stay local to this chart.
        /// </summary>
        private void ChartTechnicalDrawing_ObjectPropertiesUpdated(BaseObject updatedObject)
        {
            if (updatedObject != null && updatedObject.Area != null && updatedObject.Area.IsMain && !string.IsNullOrEmpty(updatedObject.SynchronizeID))
                ChartCenterWithSynchronizedChartsService.TechnicalDrawingUpdated(this, updatedObject);
        }
        /// <summary>
        /// When a drawing finishes being created, it is announced to synchronized charts only if
        /// this chart has drawing/crosshair sync switched on and the object has a SynchronizeID.
        /// baseObject is dereferenced without a null check.
        /// </summary>
        private void TickerChartObjectManagerAfterCreateFinished(object sender, BaseObject baseObject)
        {
            if (tickerChartControl.SyncTechnicalDrawingsAndCrossHair && !string.IsNullOrEmpty(baseObject.SynchronizeID))
                ChartCenterWithSynchronizedChartsService.TechnicalDrawingCreationFinished(this, baseObject);
        }
        public void MPI_OpenChartTemplate_Activate(object sender, EventArgs e)
        {
            // Every template command starts with the same ChartTemplate authorization check and
            // shows the reason message before returning, so nothing touches the disk when the
            // feature is not allowed.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.ChartTemplate, out var faultsReason) == false)
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ChartTemplate, this, faultsReason);
                return;
            }

            // Makes sure the workspace template folder exists before the dialog opens, since it
            // may be used as the initial directory.
            FileUtils.CreateDirectoryIfNotExist(WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_TEMPLATES));

            string openedFileName = string.Empty;
            string title = "Select Template File";
            string filter = string.Format("Ticker Chart Template (*{0})|*{0}", FilesPaths.CHART_TEMPLATE_EXTENSION);
            // The last folder a template was opened from or saved to wins. The workspace template
            // folder is used only when no folder has been remembered yet.
            string initDirectory = !string.IsNullOrEmpty(AppConfiguration.GetInstance.ChartCenterTemplateSaveDir)
                ? AppConfiguration.GetInstance.ChartCenterTemplateSaveDir
                : WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_TEMPLATES);

            // A cancelled dialog returns false and the method stops, leaving the current template
            // path and the recent list untouched.
            if (FileUtils.TryOpenFileUsingOpenFileDialog(this, title, initDirectory, filter, out openedFileName) == false)
                return;

            // Remembers the chosen folder so that the next open or save dialog starts there.
            AppConfiguration.GetInstance.ChartCenterTemplateSaveDir = Path.GetDirectoryName(openedFileName);

            tickerChartControl.OpenChartTemplate(openedFileName);
            CurrentChartTemplatePath = openedFileName;
            // A template is added to the front of the shared recent list only when it is not
            // already there. A path that is already listed keeps its old position instead of
            // moving to the top. The list is then trimmed to the configured size.
            if (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.Contains(CurrentChartTemplatePath) == false)
            {
                ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.Insert(0, CurrentChartTemplatePath);
                MaintainLastLoadedChartTemplatesProperty();
            }
        }

        public void MBI_SaveChartTemplate_Activate(object sender, EventArgs e)
        {
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.ChartTemplate, out var faultsReason) == false)
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ChartTemplate, this, faultsReason);
                return;
            }


            // Once a template path is known, Save overwrites that file silently. Without one, it
            // falls through to Save As, which asks for a file name.
            if (!string.IsNullOrEmpty(CurrentChartTemplatePath))
            {
                tickerChartControl.SaveChartTemplate(CurrentChartTemplatePath);
                return;
            }
            MBI_SaveChartTemplateAs_Activate(sender, e);
        }

        public void MBI_SaveChartTemplateAs_Activate(object sender, EventArgs e)
        {
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.ChartTemplate, out var faultsReason) == false)
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ChartTemplate, this, faultsReason);
                return;
            }

            FileUtils.CreateDirectoryIfNotExist(WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_TEMPLATES));

            string targetFileName = string.Empty;
            string filter = string.Format("Ticker Chart Template (*{0})|*{0}", FilesPaths.CHART_TEMPLATE_EXTENSION);

            // "Default" is the suggested file name when this chart has no template yet.
            string templateName = "Default";
            if (!string.IsNullOrEmpty(CurrentChartTemplatePath))
            {
                // Strips the extension text from the file name, so a file named Weekly plus the
                // template extension is suggested as Weekly. Strings.Replace removes every
                // occurrence of that text in the name, not only the trailing one.
                templateName = Microsoft.VisualBasic.Strings.Replace(new FileInfo(CurrentChartTemplatePath).Name,
                                                                   new FileInfo(CurrentChartTemplatePath).Extension,
                                                                   "");
            }

            string initDirectory = !string.IsNullOrEmpty(AppConfiguration.GetInstance.ChartCenterTemplateSaveDir)
                 ? AppConfiguration.GetInstance.ChartCenterTemplateSaveDir
                 : WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_TEMPLATES);

            if (FileUtils.TrySaveFileUsingSaveFileDialog(this, templateName, initDirectory, filter, out targetFileName) == false)
                return;

            // The path is recorded before the save, so the later Ctrl+S presses overwrite the same
            // file.
            AppConfiguration.GetInstance.ChartCenterTemplateSaveDir = Path.GetDirectoryName(targetFileName);

            CurrentChartTemplatePath = targetFileName;
            tickerChartControl.SaveChartTemplate(CurrentChartTemplatePath);

            if (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.Contains(CurrentChartTemplatePath) == false)
            {
                ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.Insert(0, CurrentChartTemplatePath);
                MaintainLastLoadedChartTemplatesProperty();
            }
        }

        /// <summary>
        /// Opens a template chosen from the recent-templates menu, whose item Tag holds the full
        /// path. Unlike the open dialog, this path does not touch the recent list's order. Any
        /// exception, including a sender that is not a FlatMenuSubItem, is logged and swallowed.
        /// </summary>
        public void MBI_ChartTemplateLastLoaded_Click(object sender, EventArgs e)
        {
            try
            {
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.ChartTemplate, out var faultsReason) == false)
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ChartTemplate, this, faultsReason);
                    return;
                }

                // A menu item without a Tag does nothing.
                if (((FlatMenuSubItem)sender).Tag != null)
                {
                    string templateName = ConversionUtils.ToString(((FlatMenuSubItem)sender).Tag);
                    tickerChartControl.OpenChartTemplate(templateName);
                    CurrentChartTemplatePath = templateName;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Removes entries from the end of the list while it is longer than NumberOFRecentPages.
        /// New entries are inserted at index 0, so the oldest go first. For example, with 7 entries
        /// and a limit of 5, the last two are removed. Callers run this right after each insert.
        /// </summary>
        public static void MaintainLastLoadedChartTemplatesProperty()
        {
            while (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.Count > ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.NumberOFRecentPages)
                ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.RemoveAt(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.Count - 1);
        }

        /// <summary>
        /// Builds a titled bitmap of the chart, optionally signs it, and then always shows the
        /// screenshot dialog. This happens even when the signature dialog is cancelled. With no
        /// symbol loaded, nothing happens.
        /// </summary>
        public void SaveChartAsPicture()
        {
            if (string.IsNullOrEmpty(CompanySymbol))
                return;

            // The title parts come from the company name, the interval text and the current daily
            // change percent. All of them are drawn into the bitmap by GetChartBitmapWithTitle.
            string chartTitle = MarketsInfoService.Instance.GetCompanyName(CompanySymbol);
            string chartPeriodTitle = IntervalPeriodMapper.MapIntervalToScreenShotText(CompanyInterval, CompanyIntervalRepeat);
            double currentChange = QuotesTopicService.Instance.GetCompanyDailyChangePercent(CompanySymbol);
            Bitmap screenshot = tickerChartControl.TickerChartChartControlPrint.GetChartBitmapWithTitle(chartTitle, CompanySymbol, chartPeriodTitle, currentChange);

            if (AuthorizationService.Instance.IsAuthorized(FeatureType.ChartSignature))
            {
                // The yes/no signature question appears only when no signature format has been
                // saved yet and the user has not opted out of the question. Answering sets
                // ShowSignature either way.
                if (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowEditSignatureDialog
                    && string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.SignatureFormat))
                {
                    string yesButtonText = TcTextTranslation.ArabizingFormText("True", 43);
                    string noButtonText = TcTextTranslation.ArabizingFormText("False", 44);
                    YesNoQuestionMessageBoxParams messageParams;
                    messageParams = new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Ticker Chart", 0), "", TcTextTranslation.ArabizingFormText("Signature", 41), yesButtonText, noButtonText, true, ObtaRia.Main.CurrentTheme.Chart_Signature_Message);
                    if (MessageBoxService.ShowMessageBox(messageParams, this) == DialogResult.Yes)
                    {
                        ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowSignature = true;
                    }
                    else
                    {
                        ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowSignature = false;
                    }
                    // Reads the "don't show again" choice back from the message parameters after
                    // the box closes. Ticking it turns the question off for later screenshots.
                    ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowEditSignatureDialog = !messageParams.ShowDoNotShowMessageAgainOption;
                }
            }


            // The authorization check is repeated here, so ShowSignature alone is not enough to
            // sign if the ChartSignature feature is not authorized.
            if (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowSignature
                && AuthorizationService.Instance.IsAuthorized(FeatureType.ChartSignature))
            {
                // The signature area is the chart rectangle without axes, obtained with arguments
                // 0 and 35, and it is passed to both signing paths.
                RectangleF chartBoundries = tickerChartControl.TickerChartChartControlPrint.GetChartNoAxisRect(0, 35);
                var signature = new ChartSignature();
                // With a saved format, the signature is applied straight to the screenshot without
                // any dialog.
                if (!string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.SignatureFormat))
                {
                    signature.FromFormat(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.SignatureFormat);
                    signature.Sign(screenshot, chartBoundries);
                }
                else {

                    // With no saved format, the dialog lets the user design the signature. Only on
                    // OK is the format stored and ShowSignature forced on. A null SignedImage
                    // keeps the unsigned screenshot.
                    var dialog = new ChartSignatureDialog(signature, screenshot, chartBoundries);
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        if(dialog.SignedImage != null)
                            screenshot = dialog.SignedImage;

                        ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.SignatureFormat = signature.ToFormat();
                        ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowSignature = true;
                    }
                }
            }
            var screenShotForm = new ScreenShotQuestionDialog(tickerChartControl, screenshot, CompanySymbol, chartTitle);
            screenShotForm.ShowDialog(this);
        }

        // Event Implementations

        public void AnnouncementAdded(AnnouncementInfo announcementInfo)
        {
            // Announcement markers are kept only for this screen's symbol, and only on a plain
            // daily chart (Days interval, repeat 1). On other intervals the event is ignored.
            if (announcementInfo.Symbol != CompanySymbol)
                return;

            if (CompanyInterval != TickerChartLive_Properties.EnumIntervals.Days || CompanyIntervalRepeat != 1)
                return;

            // Only the date part of the announcement time is used, so the marker lands on the
            // day's candle whatever the hour.
            tickerChartControl.Annotations.AddAnnouncement(announcementInfo.ID, announcementInfo.DateTime.Date);

            tickerChartControl.ChartNeedRedraw();
        }

        public void AnnouncementDeleted(AnnouncementInfo announcementInfo)
        {
            // Uses the same symbol and daily-interval filter as AnnouncementAdded, so deletions
            // match the markers that could have been added.
            if (announcementInfo.Symbol != CompanySymbol)
                return;

            if (CompanyInterval != TickerChartLive_Properties.EnumIntervals.Days || CompanyIntervalRepeat != 1)
                return;

            tickerChartControl.Annotations.DeleteAnnouncement(announcementInfo.ID);
            tickerChartControl.ChartNeedRedraw();
        }

        public override bool ShowCloneScreenOption()
        {
            return true;
        }

        /// <summary>
        /// Inside the chart center the clone opens as a new tab. Elsewhere it opens as a separate
        /// dockable live chart, but only after the FullChart authorization and the screen-count
        /// rule both pass.
        /// </summary>
        public override void CloneScreen()
        {
            if (ParentForm is ChartCenterScreen)
            {
                // The properties are deep-cloned through the read/write helper, so the new chart
                // does not share settings objects with this one.
                var clonedProperties = (TickerChartLive_Properties.clsChartProperties)TickerChartLive_Properties.clsPropertiesReadWrite.CloneProperties(Properties);
                var periodInfo = new PeriodInfo(clonedProperties.Period, clonedProperties.CustomPeriodStartDate, clonedProperties.CustomPeriodEndDate);
                var activatedPage = ChartCenterScreen.Instance.ShowChartInNewTab(new NewChartCenterTabParams(clonedProperties.Symbol, clonedProperties.Interval, clonedProperties.IntervalRepeat, periodInfo));
                // The cloned properties are assigned after the tab exists. This carries over
                // settings beyond the symbol, interval and period used to create the tab.
                activatedPage.Properties = clonedProperties;
            }
            else
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FullChart, out var faultsReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.FullChart, this, faultsReason);
                    return;
                }

                if (!DockableScreensService.Instance.IsAllowToOpenScreen(Type))
                    return;

                // The new ChartLiveScreen gets its own cloned properties. Its symbol box is then
                // synced to the symbol those properties carry before the window is docked.
                var copyOfProperties = (TickerChartLive_Properties.clsChartProperties)TickerChartLive_Properties.clsPropertiesReadWrite.CloneProperties(Properties);
                var screen = new ChartLiveScreen { Properties = copyOfProperties };
                screen.AutoCompleteTextBox.SetSelectedItem(screen.CompanySymbol);
                OpenDockableWindow(screen);
            }
        }


        public void Receive_Ctrl_RightArrow_Shortcut()
        {
            // Ctrl+arrow scrolls the chart view through the zoom helper, using the global
            // scroll-direction constants.
            tickerChartControl.TickerChartControl_Zoom.ScrollChart(TickerChartLive_Properties.clsChartGlobaleProperties.ScrollRight);
        }

        public void Receive_Ctrl_LeftArrow_Shortcut()
        {
            tickerChartControl.TickerChartControl_Zoom.ScrollChart(TickerChartLive_Properties.clsChartGlobaleProperties.ScrollLeft);
        }

        public void Receive_RightArrow_Shortcut()
        {
            // Plain arrows move one candle at a time. In replay mode this is allowed only when
            // replay is set to scroll candle by candle. Right arrow passes ScrollLeft and left
            // arrow passes ScrollRight to ScrollOnCandle.
            if (!tickerChartControl.ChartWinControl1.InReplayingMode || tickerChartControl.ChartWinControl1.MouseReplayingMode == MouseReplayingMode.SchrollCandleByCandle)
                tickerChartControl.TickerChartControl_Zoom.ScrollOnCandle(TickerChartLive_Properties.clsChartGlobaleProperties.ScrollLeft);
        }

        public void Receive_LeftArrow_Shortcut()
        {
            if (!tickerChartControl.ChartWinControl1.InReplayingMode || tickerChartControl.ChartWinControl1.MouseReplayingMode == MouseReplayingMode.SchrollCandleByCandle)
                tickerChartControl.TickerChartControl_Zoom.ScrollOnCandle(TickerChartLive_Properties.clsChartGlobaleProperties.ScrollRight);
        }

        public void Receive_UpArrow_Shortcut()
        {
            // Up and down arrows scale the chart by +0.1 and -0.1 steps.
            tickerChartControl.ChartWinControl1.ScaleChart(0.1);
        }

        public void Receive_DownArrow_Shortcut()
        {
            tickerChartControl.ChartWinControl1.ScaleChart(-0.1);
        }

        public void Receive_Ctrl_S_Shortcut()
        {
            MBI_SaveChartTemplate_Activate(this, new EventArgs());
        }

        public void Receive_Escape_Shortcut()
        {
            // Escape clears the selected drawing and the selected data, formula and formula index
            // (reset to -1) in every area. It also hides the quick drawing-properties editor if it
            // is open, then redraws so the selection highlights disappear.
            tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject = null;
            foreach (FormulaArea formulaArea in tickerChartControl.ChartWinControl1.Chart.Areas)
            {
                formulaArea.SelectedData = null;
                formulaArea.SelectedFormula = null;
                formulaArea.SelectedFormulaIndex = -1;
            }
			if (QuickDrawingsPropertiesEditorDialog.IsShown)
			{
				tickerChartControl.ChartElementsSyncronizer.Hide(QuickDrawingsPropertiesEditorDialog.GlobalForm);
			}
            tickerChartControl.ChartNeedRedraw();
        }

        public void Receive_OemSemicolon_Shortcut()
        {
            MPI_OpenChartTemplate_Activate(this, new EventArgs());
        }

        public void Receive_Ctrl_C_Shortcut()
        {
            // With no selected data, Ctrl+C falls back to the general copy. Otherwise it stores
            // the selected indicator's name in _copiedFormulaName for Ctrl+V.
            if (tickerChartControl.ChartWinControl1.Chart.SelectedArea == null ||
                tickerChartControl.ChartWinControl1.Chart.SelectedArea.SelectedFormula == null ||
                object.Equals(tickerChartControl.ChartWinControl1.Chart.SelectedArea.SelectedData, null))
            {
                PostCopy();
            }
            else
            {
                // The chart's own price series uses a placeholder name, so its CreateName is
                // copied instead of the placeholder.
                string formulaName = tickerChartControl.ChartWinControl1.Chart.SelectedArea.SelectedFormula.FormulaName;
                if (formulaName.ToUpper() == "{CURRENTCOMPANY}")
                    formulaName = tickerChartControl.ChartWinControl1.Chart.SelectedArea.SelectedFormula.CreateName;

                // Volume and candlestick series cannot be copied. In that case the shortcut does
                // nothing at all: no fallback copy, and any earlier copied name is kept. The name
                // checks use ToUpper, so they ignore case.
                if (formulaName.ToUpper() == "VOLUME" || formulaName.ToUpper() == "CANDLE_STICK")
                    return;

                _copiedFormulaName = formulaName;
            }
        }

        public void Receive_Ctrl_V_Shortcut()
        {
            // With nothing copied or no selected area, Ctrl+V falls back to the general paste.
            if (string.IsNullOrEmpty(_copiedFormulaName) || tickerChartControl.ChartWinControl1.Chart.SelectedArea == null)
            {
                PostPaste();
                return;
            }

            string result;
            // A null result means the indicator could not be re-sourced to this area. In that case
            // nothing is added and _copiedFormulaName is kept for another try.
            if ((result = tickerChartControl.TickerChartControl_Indicators.ChangeIndicatorSource(_copiedFormulaName, tickerChartControl.ChartWinControl1.Chart.SelectedArea.AreaID)) != null)
            {
                // The indicator is added to the selected area using the re-sourced name that
                // ChangeIndicatorSource returns. The copied name is then cleared, so one copy
                // pastes once.
                tickerChartControl.TickerChartControl_Indicators.AddIndicator(IndicatorSettings.SettingShow, false, tickerChartControl.ChartWinControl1.Chart.SelectedArea.AreaID, result);
                _copiedFormulaName = null;
            }
        }

        public void Receive_Alt_A_Shortcut()
        {
            AddAlert();
        }

        public void Receive_Alt_C_Shortcut()
        {
            // Alt+C adds both a vertical and a horizontal line at the mouse position. Nothing
            // happens when the cursor is outside any area or has a negative coordinate.
            var hitInfo = tickerChartControl.GetHitInfo;
            if (hitInfo.Area == null) return;
            if (hitInfo.Y < 0 || hitInfo.X < 0) return;

            var objectManager = tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager;
            var area = hitInfo.Area;
            // Converts the mouse pixel position into a chart value point (X and Y in chart terms),
            // which becomes the line's single control point.
            var objectPoint = objectManager.GetValueFromPos(hitInfo.X, hitInfo.Y, ref area);

            AddVerticalLine(hitInfo.Area, objectPoint);
            AddHorizontalLine(hitInfo.Area, objectPoint);
        }

        public void Receive_Alt_F_Shortcut()
        {
            // Alt+F starts an interactive Fibonacci retracement drawing, using the configured init
            // method and icon, and switches the cursor to drawing mode. The user then places the
            // points.
            var parameters = new clsTechnicalDrawingParams(typeof(FibonacciRetracementObject), "FIBONACCIRETRACEMENT");
            clsDrawingInfo drawingInfo = TechnicalDrawingsConfigurations.Instance.GetDrawingInfo(parameters);

            AddTechnicalDrawing(drawingInfo.Params.ObjectType, drawingInfo.Params.InitMethod, (Bitmap)drawingInfo.Image);
            tickerChartControl.ApplyCurrentCursor(ChartCursor.Drawing);
        }

        public void Receive_Alt_H_Shortcut()
        {
            // Same hit-point checks and conversion as Alt+C, but only a horizontal line is added.
            var hitInfo = tickerChartControl.GetHitInfo;
            if (hitInfo.Area == null) return;
            if (hitInfo.Y < 0 || hitInfo.X < 0) return;

            var objectManager = tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager;
            var area = hitInfo.Area;
            var objectPoint = objectManager.GetValueFromPos(hitInfo.X, hitInfo.Y, ref area);

            AddHorizontalLine(hitInfo.Area, objectPoint);
        }

        public void Receive_Alt_I_Shortcut()
        {
            tickerChartControl.ChartControlProperties.Y_Axis_Invert_Scale = !tickerChartControl.ChartControlProperties.Y_Axis_Invert_Scale;
            tickerChartControl.TickerChartControl_Data.InvertScale();
            tickerChartControl.ReloadChartProperties();
        }

        public void Receive_Alt_P_Shortcut()
        {
            HandlePublishChartIconClicked();
        }

        public void Receive_Alt_R_Shortcut()
        {
            tickerChartControl.TickerChartControl_Zoom.Chart_ZoomReset();
        }

        public void Receive_Alt_S_Shortcut()
        {
            SaveChartAsPicture();
        }

        public void Receive_Alt_T_Shortcut()
        {
            // Alt+T starts an interactive trend-line drawing. LineObject is looked up with an
            // empty name in the drawings configuration.
            var parameters = new clsTechnicalDrawingParams(typeof(LineObject), "");
            clsDrawingInfo drawingInfo = TechnicalDrawingsConfigurations.Instance.GetDrawingInfo(parameters);

            AddTechnicalDrawing(drawingInfo.Params.ObjectType, drawingInfo.Params.InitMethod, (Bitmap)drawingInfo.Image);
            tickerChartControl.ApplyCurrentCursor(ChartCursor.Drawing);
        }

        public void Receive_Alt_V_Shortcut()
        {
            // Same hit-point checks and conversion as Alt+C, but only a vertical line is added.
            var hitInfo = tickerChartControl.GetHitInfo;
            if (hitInfo.Area == null) return;
            if (hitInfo.Y < 0 || hitInfo.X < 0) return;

            var objectManager = tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager;
            var area = hitInfo.Area;
            var objectPoint = objectManager.GetValueFromPos(hitInfo.X, hitInfo.Y, ref area);

            AddVerticalLine(hitInfo.Area, objectPoint);
        }

        /// <summary>
        /// Builds a single-line object at one control point and notifies the drawings component
        /// that creation started. The object is bound to the area and the object manager and then
        /// added to the object list. The undo state is taken after the object is added, so one undo
        /// removes the line.
        /// </summary>
        private void AddVerticalLine(FormulaArea area, ObjectPoint objectPoint)
        {
            var objectManager = tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager;
            var baseObject = new ObjectInit("SINGLELINE", typeof(SingleLineObject), "LINES").Invoke();
            tickerChartControl.TickerChartControl_TechnicalDrawings.Object_Manager_AfterCreateStart(this, baseObject);

            baseObject.ControlPoints = new ObjectPoint[] { new ObjectPoint(objectPoint.X, objectPoint.Y) };
            baseObject.AreaID = area.AreaID;
            baseObject.SetObjectManager(objectManager);
            objectManager.Objects.Add(baseObject);

            tickerChartControl.CreateUndoRedoState();
            tickerChartControl.ChartWinControl1.NeedRedraw();
        }

        /// <summary>
        /// Uses the same construction as AddVerticalLine: a SINGLELINE object with one control
        /// point, bound to the area and the manager, then an undo state and a redraw.
        /// </summary>
        private void AddHorizontalLine(FormulaArea area, ObjectPoint objectPoint)
        {
            var objectManager = tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager;
            var baseObject = new ObjectInit("SINGLELINE", typeof(SingleLineObject), "LINES").Invoke();
            tickerChartControl.TickerChartControl_TechnicalDrawings.Object_Manager_AfterCreateStart(this, baseObject);

            baseObject.ControlPoints = new ObjectPoint[] { new ObjectPoint(objectPoint.X, objectPoint.Y) };
            baseObject.AreaID = area.AreaID;
            baseObject.SetObjectManager(objectManager);
            objectManager.Objects.Add(baseObject);

            tickerChartControl.CreateUndoRedoState();
            tickerChartControl.ChartWinControl1.NeedRedraw();
        }

        /// <summary>
        /// Shared across all chart screens. The static constructor sets it to true, so the closing
        /// confirmation is shown until something turns it off.
        /// </summary>
        public static bool ShowChartClosingConfirmatioMessage
        {
            get { return _showChartClosingConfirmatioMessage; }
            set { _showChartClosingConfirmatioMessage = value; }
        }

        private void PushHistoricalDataSafely()
        {
            try
            {
                PushHistoricalDataOnThisThread();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // _isHistoricalDataPushed is set in the finally block, so it is set whether or not pushing the
                // historical data threw, and the steps after it run on both paths.
                _isHistoricalDataPushed = true;

                // The waiting-data image is hidden even when the push failed, so a failed load
                // does not leave the screen stuck behind the loading overlay.
                OnHideWaitingDataImage();
                // Real-time packets queued while the history was loading are replayed only after
                // the history is in place, so they land after the historical bars. Nothing is
                // pushed when the queue is empty or _isSnapshotReceived is false.
                if (_isSnapshotReceived && _DataPackets.Count > 0)
                {
                    PushPendingRealTimeUpdates();
                }
                // Announcements are requested only when the chart shows announcement annotations.
                // This screen is passed as the receiver, so the results arrive through
                // AnnouncementAdded.
                if (tickerChartControl.ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation)
                {
                    ChartAnnouncementsService.Instance.GetCompanyAnnouncements(_companySymbol, this);
                }
                // Corporate-action marks are requested only when data adjustment is on globally
                // and the chart shows adjustment marks.
                if (TickerChartLive_Properties.clsChartGlobaleProperties.AdjustData && tickerChartControl.ChartControlProperties.Chart_Options_ShowAdjustmentMarks)
                {
                    ChartCorporateActionsService.Instance.GetCompanyCorporateActions(_companySymbol, this);
                }
            }
        }

        // Nested Structures

        private sealed class StartDateFilter
        {
            public StartDateFilter()
            {
            }


            /// <summary>
            /// The comparison includes the start date itself. For example, with StartDate 100, a
            /// date of 100 passes and 99.5 does not. The int StartDate is widened to double for the
            /// comparison.
            /// </summary>
            internal bool IsOnOrAfterStart(double date)
            {
                return date >= StartDate;
            }


            public int StartDate;
        }
    }

}
