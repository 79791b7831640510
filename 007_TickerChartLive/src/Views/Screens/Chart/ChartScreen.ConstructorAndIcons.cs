using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using System.Linq;
using ChartControl4.GaldaTix.Indicators;
using ChartControl4;

namespace TickerChartLive.Views.Screens.Chart
{
    public partial class ChartScreen : Screens.TickerChartDockContent.TCDockContent, IChartDataSource, Services.Screens.IScreen, Services.Alerts.IAlertsListeners, Services.IndicatorBuilder.ICustomIndicators, Services.Announcements.IChartAnnouncementSubscriber, Services.CurrentMinuteDay.ICurrentMinuteDaySubscriber
    {
        public ChartScreen() : base()
        {

            //This call is required by the Windows Form Designer.
            this.InitializeComponent();
            this.InitDesigner();

            this.MinimumSize = new Size(10, 150);

            this.picWaitingData.Visible = false;

            this.chartPanel = new Panel { BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor, Dock = DockStyle.Fill };

            this.Controls.Add(this.chartPanel);
            this.chartPanel.SendToBack();

            this.tickerChartControl = new ChartControl4.TickerChartChartControl("XP");

            this.tickerChartControl.OpenTradingPropertiesRequested += TickerChartChartControl1_OpenTradingProperties;
            this.tickerChartControl.MainSeriesDoubleClicked += TickerChartChartControl1_MainSeriesDoubleClicked;
            this.tickerChartControl.TickerChartControl_Drawings.ChartControlDrawingClicked += ChartControlDrawingClicked;
            this.tickerChartControl.ShowAnnouncementCompanyRequested += OpenAnnouncementDetailsDialog;
            this.tickerChartControl.OpenCorporateActionsRequested += OpenCorporateActionsInFinancialScreen;
            this.tickerChartControl.ShowIndicatorBuilderRequested += OpenIndicatorBuilderScreen;
            this.tickerChartControl.TickerChartControl_Drawings.BeforeDrawAlertIconEvent += BeforeDrawAlertIconEvent;
            this.tickerChartControl.TickerChartControl_Drawings.BeforeDrawMyTradesButtonEvent += BeforeDrawMyTradesButtonEvent;
            this.tickerChartControl.TickerChartControl_TechnicalDrawings.TickerChart_Object_Manager_AfterDelete += TechnicalDrawing_AfterDelete;
            this.tickerChartControl.TickerChartControl_TechnicalDrawings.TickerChart_Object_Manager_BeforeAllDrawingsDeleted += TechnicalDrawing_BeforeAllDrawingsDeleted;
            this.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingAddEditAlertRequested += TechnicalDrawingAddEditAlertRequested;
            this.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingUpdated += TechnicalDrawingsPropertiesUpdated;
            this.tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawingObject_Changed += TechnicalDrawingsPropertiesUpdatedRequested;
            this.tickerChartControl.ChartWinControl1.PlusSignClicked += PlusSignClicked;
            this.tickerChartControl.TickerChartControl_TechnicalDrawings.MyDrawingsRectClicked += SavingDrawingsFormShown;

            this.tickerChartControl.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            this.tickerChartControl.Dock = DockStyle.Fill;
            this.tickerChartControl.ChartWinControl1.BackColor = ObtaRia.Main.CurrentTheme.Chart_BackColor;

            this.chartPanel.Controls.Add(this.companySummaryBarControl);
            this.chartPanel.Controls.Add(this.tickerChartControl);

            this.tickerChartControl.Font = this.Font;

            this.tickerChartControl.BringToFront();

            this.tickerChartControl.TickerChartControl_Data.DataSourceManager = this;

            this.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.ObjectImageDoubleClicked += ObjectImageDoubleClickHandle;
            this.tickerChartControl.ShowAddEditTrendAlertRequested += AddEditAlert;
            this.tickerChartControl.ShowAddEditSmartOrderRequested += ShowAddEditSmartOrder;
            this.tickerChartControl.TechnicalDrawingSmartOrderRequested += TechnicalDrawingSmartOrder;
            this.tickerChartControl.ShowMoreOptionsContextMenu += ShowMoreOptionsContextMenu;
            this.tickerChartControl.EditCustomIndicatorConditionFormatRequested += EditCustomIndicatorConditionFormatRequested;
            this.tickerChartControl.TechnicalDrawingsPropertiesUpdatedRequested += TechnicalDrawingsPropertiesUpdated;
            this.tickerChartControl.ChartWinControl1.CrossHairPositionChanged += ChartCrossHair_PositionChanged;
            this.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.ObjectCreated += this.ChartTechnicalDrawing_ObjectCreated;
            this.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.ObjectPropertiesUpdated += this.ChartTechnicalDrawing_ObjectPropertiesUpdated;
            this.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.ShowObjectToolTipRequested += this.ChartTechnicalDrawing_ShowObjectToolTipRequested;
            this.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.HideObjectToolTipRequested += this.ChartTechnicalDrawing_HideObjectToolTipRequested;
            this.tickerChartControl.TickerChartControl_TechnicalDrawings.TickerChart_Object_Manager_AfterCreateFinished += TickerChartObjectManagerAfterCreateFinished;
            this.tickerChartControl.ChartWinControl1.PrePostLabelClicked += YAxisPrePostLabel_Click;
            this.tickerChartControl.ShowChartAnnouncementToolTipRequested += ShowChartAnnouncementToolTipRequested;
            this.tickerChartControl.TickerChartControl_Drawings.CompanyDelayedToolTipRequested += CompanyDelayedToolTipRequested;
            this._volumeProfilerCalculator = new Services.VolumeProfiler.VolumeProfilerCalculator(this);
            this.picWaitingData.Anchor = AnchorStyles.None;
            this.picWaitingData.Location = new Point(this.tickerChartControl.Width / 2 - this.picWaitingData.Width / 2, this.tickerChartControl.Height / 2 - this.picWaitingData.Height / 2);
            this.SetControlsDirection();
            this._Properties = new TickerChartLive_Properties.clsChartProperties();
            this._Properties.ChartPersistor.ChartControlProperties = (TickerChartLive_Properties.clsChartControlProperties)TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChartLive_Properties.clsChartControlProperties));
            this.ChartControlProperties = this._Properties.ChartPersistor.ChartControlProperties;
            this.tickerChartControl.ChartWinControl1.HasExtendedTradingSession = Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.ExtendedTradingSession, Common.StringSearchUtil.GetMarketAbrvFromSymbol(this.CompanySymbol));
            RegisterChart();
            this.BuildPlusSignContextMenu();
            this.BuildMoreOptionsContextMenu();
        }

        private void CompanyDelayedToolTipRequested(Control parentControl, Rectangle bounds)
        {
            Views.ToolTips.Annotations.ChartDelayedAnnotationToolTip.Instance.CompanySymbol = this.CompanySymbol;
            FenvoVo.ToolTips.ToolTipService.Instance.Show(Views.ToolTips.Annotations.ChartDelayedAnnotationToolTip.Instance, parentControl, parentControl.RectangleToScreen(bounds));
        }

        private void TechnicalDrawingsPropertiesUpdatedRequested(RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject updatedObject)
        {
            if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Alerts, Common.StringSearchUtil.GetMarketAbrvFromSymbol(CompanySymbol)))
            {
                Services.Alerts.AlertsService.Instance.HandleTechnicalDrawingUpdated(this, updatedObject);
            }
        }

        private void TechnicalDrawingsPropertiesUpdated(RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject updatedObject)
        {
            ChartTechnicalDrawing_ObjectPropertiesUpdated(updatedObject);
        }

        private void EditCustomIndicatorConditionFormatRequested(object sender, TickerChartLib.FormulaData formulaData)
        {
            var formulaRenderTypesControl = (IndicatorRenderTypesControl)sender;

            var conditionFormats = formulaData.ConditionFormats;

            var frm = new Views.Dialogs.ConditionalFormatting.CustomIndicatorConditionalFormattingDialog();
            frm.ConditionFormats = conditionFormats;

            if (frm.ShowDialog(this) != DialogResult.OK && conditionFormats.Count == 0)
            {
                formulaRenderTypesControl.cmboRenderTypes.SelectedIndex = 0;
                formulaData.RenderType = TickerChartLib.FormulaRenderType.Line;
                formulaRenderTypesControl.btnEdit.Visible = false;

                return;
            }

            formulaData.ConditionFormats = frm.ConditionFormats;
        }

        private void SavingDrawingsFormShown(object sender, EventArgs eventArgs)
        {

            if (Services.SnapShots.TDSnapShotsManager.GetSnapShots(this.CompanySymbol).Count == 0)
            {
                if (FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(Services.TextTranslation.TcTextTranslation.ArabizingFormText("No Save Points Yet!", 0),
                     "", Services.TextTranslation.TcTextTranslation.ArabizingFormText("Would you like to create one?", 1)), this) != DialogResult.Yes)
                {
                    return;
                }

                Services.SnapShots.TDSnapShotsManager.SaveCurrentTechnicalDrawing(this);
            }
            else
            {
                var frm = new Views.Dialogs.TechnicalDrawings.SavedTechnicalDrawingsDialog(this);
                frm.ShowDialog();
            }
        }

        public void HandleMyDrawingsIconClicked()
        {
            Common.UnAuthorizedFeatureReason unAuthorizedFeatureReason = default;

            if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.DrawingSavePoints, out unAuthorizedFeatureReason))
            {
                Services.AuthorizedFeatures.FeatureReleatedMessages.ShowUnAuthorizedMessage(Common.FeatureType.DrawingSavePoints, this, unAuthorizedFeatureReason);

                return;
            }

            this.tickerChartControl.TickerChartControl_TechnicalDrawings.ShowMyDrawingsDialog();
            this.tickerChartControl.ApplyCurrentCursor(ChartControl4.ChartCursor.Arrow);
        }
        private void HandleMyTradesIconClicked()
        {
            this.ChartControlProperties.DrawingsInfo.ShowAllTradesOnChart = !this.ChartControlProperties.DrawingsInfo.ShowAllTradesOnChart;

            if (DrawingsPropertiesChanged is object)
            {
                DrawingsPropertiesChanged(this, false);
            }

            if (SmartOrdersOnChartPropertiesChangedEvent is object)
            {
                SmartOrdersOnChartPropertiesChangedEvent(this, false);
            }
        }

        private void HandleAlertIconClicked()
        {
            try
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.CLIENT_CHART_ALERTS, "", "");
                var frm = new Views.Dialogs.ObjectTree.ObjectTreePropertiesDialog(this);
                frm.CurrentTab = Dialogs.ObjectTree.ObjectTreeTabs.AlertsTab;
                frm.ShowDialog(this);
                this.tickerChartControl.ApplyCurrentCursor(ChartControl4.ChartCursor.Arrow);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        public void HandlePublishChartIconClicked()
        {
            Common.UnAuthorizedFeatureReason unAuthorizedFeatureReason = default;

            if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.PublishChart, out unAuthorizedFeatureReason))
            {
                Services.AuthorizedFeatures.FeatureReleatedMessages.ShowUnAuthorizedMessage(Common.FeatureType.PublishChart, this, unAuthorizedFeatureReason);

                return;
            }

            if (!TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet)
            {
                FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(Services.TextTranslation.TcTextTranslation.ArabizingFormText("Error", 0), "", Services.TextTranslation.TcTextTranslation.ArabizingFormText("No Internet Connection", 21)), this);
                return;
            }
            if (string.IsNullOrEmpty(this.CompanySymbol))
            {
                return;
            }

            if (this.tickerChartControl.ChartWinControl1.DataProvider.Count == 0)
            {
                return;
            }

            Services.Community.PublishChart.PublishChartService.Instance.PrePublish(this, out List<string> lstChartPredefinedTags, out List<string> lstIndicatorNamesOnPanels, out List<string> lstStudyNamesOnChart, out bool chartIsWithdrawn);
            var pricescale = this.tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale;
            var renderType = this.tickerChartControl.ChartControlProperties.Chart_PriceStyle_Type;
            bool intervalRepeatNotAllowed = this.CompanyInterval == TickerChartLive_Properties.EnumIntervals.Minute && !Services.Community.PublishChart.PublishChartService.Instance.LstAllowedIntradayIntervalRepeatForPublishChart.Contains(this.CompanyIntervalRepeat);
            bool periodNotAllowed = !Services.Community.PublishChart.PublishChartService.Instance.LstAllowedPeriodsForPublishChart.Contains(this.PeriodInfo.Period);
            bool PriceInPanelIndicatorExists = lstIndicatorNamesOnPanels.Count > 0;
            bool IndicatorOnChartExists = lstStudyNamesOnChart.Count > 0;
            bool logarithminhmicScaleSelected = pricescale == TickerChartLib.ScaleType.Logarithmic || pricescale == TickerChartLib.ScaleType.Percent;
            bool renderTypeIsCurve = renderType == TickerChartLib.StockRenderType.CurveArea || renderType == TickerChartLib.StockRenderType.CurveBar || renderType == TickerChartLib.StockRenderType.CurveLine;
            bool unavailableParameterExists = PriceInPanelIndicatorExists || IndicatorOnChartExists || logarithminhmicScaleSelected || intervalRepeatNotAllowed || periodNotAllowed || renderTypeIsCurve;
            if (unavailableParameterExists)
            {
                string warningText = "";
                if (intervalRepeatNotAllowed)
                {
                    warningText = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Current intraday interval does not match any of previous intervals allowed for publishment", 12);
                    Common.ServerLogger.ServerLogger.Instance.LogInfoLocally("PublishChart" + "-IntervalRepeatNotMatchAllowedList" + "\t" + this.CompanyInterval.ToString() + "*" + this.CompanyIntervalRepeat.ToString());
                }
                else if (periodNotAllowed)
                {
                    warningText = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Chart Period does not match any of previous Intervals allowed for publishment", 13);
                    Common.ServerLogger.ServerLogger.Instance.LogInfoLocally("PublishChart" + "-PeriodNotMatchAllowedList" + "\t" + this.PeriodInfo.Period.ToString());
                }
                else if (logarithminhmicScaleSelected)
                {
                    warningText = Services.TextTranslation.TcTextTranslation.ArabizingFormText("PriceScale should be linear", 43);
                    Common.ServerLogger.ServerLogger.Instance.LogInfoLocally("PublishChart" + "-Unallowed-Chart-PriceScale" + "\t" + pricescale.ToString());
                }
                else if (PriceInPanelIndicatorExists)
                {
                    warningText = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Remove indicators with other prices to be able to publish chart", 30);
                    var indicatorsStr = string.Join(",", lstIndicatorNamesOnPanels.ToArray());
                    Common.ServerLogger.ServerLogger.Instance.LogInfoLocally("PublishChart" + "-TooManyPanels" + "\t" + indicatorsStr);

                }
                else if (IndicatorOnChartExists)
                {
                    warningText = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Remove indicators on chart pane to be able to publish chart", 29);
                    var indicatorsStr = string.Join(",", lstStudyNamesOnChart.ToArray());
                    Common.ServerLogger.ServerLogger.Instance.LogInfoLocally("PublishChart" + "-RemoveIndicatorsOnChart" + "\t" + indicatorsStr);
                }
                else if (renderTypeIsCurve)
                {
                    warningText = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Only line, bars and candlestick render types supported to publishment", 79);
                    Common.ServerLogger.ServerLogger.Instance.LogInfoLocally("PublishChart" + "-Unallowed-Chart-RenderType" + "\t" + renderType.ToString());
                }

                if (FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(Services.TextTranslation.TcTextTranslation.ArabizingFormText("Warning", 0), "", warningText, Services.TextTranslation.TcTextTranslation.ArabizingFormText("Proceed", 31), Services.TextTranslation.TcTextTranslation.ArabizingFormText("Cancel", 46)), this) != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
            }

            this.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.SelectedObject = null;

            if (ChartControl4.GaldaTix.CustomControls.QuickDrawingsPropertiesEditorDialog.IsShown)
            {
                this.tickerChartControl.ChartElementsSyncronizer.Hide(ChartControl4.GaldaTix.CustomControls.QuickDrawingsPropertiesEditorDialog.GlobalForm);
            }

            TickerChartLive.Views.ToolTips.Documentation.DocumentationDisplayer.Instance.RegisterForm(this);
            var frm = new Views.Dialogs.Community.PublishChart.PublishChartDialog(this, lstChartPredefinedTags, unavailableParameterExists, chartIsWithdrawn);
            frm.ShowDialog(this);
            this.tickerChartControl.ApplyCurrentCursor(ChartControl4.ChartCursor.Arrow);
        }

        private void BuildPlusSignContextMenu()
        {
            this.plusSignContextMenu = new FenvoVo.Menu.ContextMenu.InternalFlatContextMenu();

            this.addAlertMenuItem = this.plusSignContextMenu.AddMenuItem("", ObtaRia.Main.CurrentTheme.ChartAlert_16, null, AddAlert_Click);
            this.tradingSeparator = new FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator();

            if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.TradingProperties))
            {
                this.plusSignContextMenu.MenuItems.Add(this.tradingSeparator);
            }

            this.tradingContextMenuItems = new Controls.Trading.ContextMenu.TradingContextMenuItems();

            if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.TradingProperties))
            {
                this.plusSignContextMenu.MenuItems.Add(this.tradingContextMenuItems.BuyItem);
                this.plusSignContextMenu.MenuItems.Add(this.tradingContextMenuItems.SellItem);
                this.plusSignContextMenu.MenuItems.Add(this.tradingContextMenuItems.StopItem);
            }
            this.smartOrderSeparator = new FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator();

            this.plusSignContextMenu.MenuItems.Add(this.smartOrderSeparator);
            this.addSmartOrderMenuItem = this.plusSignContextMenu.AddMenuItem("", ObtaRia.Main.CurrentTheme.SmartOrder_16, null, AddSmartOrderWithAlert_Click);
        }
    }
}
