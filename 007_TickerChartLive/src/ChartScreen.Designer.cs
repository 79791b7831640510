#pragma warning disable 1591

using System;
using System.Linq;

namespace TickerChartLive
{
    namespace Views.Screens
    {
        namespace Chart
        {
            public partial class ChartScreen : Views.Screens.TickerChartDockContent.TCDockContent, ChartControl4.IChartDataSource, Services.Screens.IScreen, Services.Alerts.IAlertsListeners, Services.IndicatorBuilder.ICustomIndicators, Services.Announcements.IChartAnnouncementSubscriber, Services.CurrentMinuteDay.ICurrentMinuteDaySubscriber
            {
                // PlusSignClicked: custom user point for plus sign area right click
                private void PlusSignClicked(object sender, TickerChartLib.PlusSignArgs e)
                {
                    Common.Market.CompanyRowInfo compInfo = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
                    if (compInfo == null)
                        return;
                    if (IsAuthorizedAlert() == false)
                        return;

                    double roundPrice = RoundAccordingToTickSize(e.Price);
                    string strFormattedPrice = ToStringFormattedAccordingToDecimalPlaces(roundPrice, 5, 2);
                    bool isAlertAuthorized = IsAuthorizedAlert();
                    duf.Visible = isAlertAuthorized;
                    dug.Visible = isAlertAuthorized && Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.OrderSmartOrders);
                    duf.ItemText = Services.TextTranslation.TcTextTranslation.ArabizingFormText("إضافة تنبيه عند ال", 237) + " : " + strFormattedPrice + "  ";
                    duj.ItemText = string.Format("{0}: {1} ({2})", Services.TextTranslation.TcTextTranslation.ArabizingFormText("إضافة أمر للسوق", 306), compInfo.Name, strFormattedPrice);
                    duh.Price = strFormattedPrice;
                    duh.Symbol = CompanySymbol;
                    System.Drawing.Point mousePosOnScreen = PointToClient(((System.Windows.Forms.Control)this.duc.ChartWinControl1).PointToScreen(e.Location));
                    this.CurrentPrice = roundPrice;
                    this.FormattedPrice = strFormattedPrice;

                    due.Tag = e.Area;
                    bool isMainArea = (due.Tag == (object)duc.ChartWinControl1.Chart.MainArea);

                    if (Services.Trading.BrokersController.IsConnectedWithBroker() == false ||
                        Services.Trading.BrokersController.IsSmartOrderSupported() == false ||
                        Services.Trading.BrokersController.IsCompanyIsAllowedToTrade(CompanySymbol) == false ||
                        isMainArea == false)
                    {
                        dui.Visible = false;
                        duj.Visible = false;
                    }
                    else
                    {
                        this.dui.Visible = true;
                        this.duj.Visible = true;
                    }


                    if (Services.Trading.BrokersController.IsConnectedWithBroker() == false || 
                        Services.Trading.BrokersController.IsCompanyIsAllowedToTrade(CompanySymbol) == false || 
                        isMainArea == false)
                    {
                        duh.BuyItem.Visible = false;
                        duh.SellItem.Visible = false;
                        duh.StopItem.Visible = false;
                        this.dug.Visible = false;
                    }
                    else
                    {
                        duh.HandleItemsShowing();
                        duh.BuyItem.Visible = true;
                        duh.SellItem.Visible = true;
                        if (Services.Trading.BrokersController.IsAddStopSupported())
                        {
                            duh.StopItem.Visible = true;
                        }

                        this.dug.Visible = true;
                    }
                    due.Show(this, mousePosOnScreen);
                }

                // More Options context menu


                private void BuildMoreOptionsContextMenu()
                {
                    duk = new Views.Controls.ChartControl.MoreOptionsContextMenu.MoreOptionsContextMenuControl(175);
                    duk.MoreOptionsContextMenu_AddAlertClick += MoreOptionsContextMenu_AddAlertClick;
                    duk.MoreOptionsContextMenu_MovingAverageActivate += MoreOptionsContextMenu_MovingAverageActivate;
                    duk.MoreOptionsContextMenu_RemoveAreaClick += MoreOptionsContextMenu_RemoveAreaClick;
                    duk.MoreOptionsContextMenu_ObjectTreeClick += MoreOptionsContextMenu_ObjectTreeClick;
                    duk.MoreOptionsContextMenu_EditFormulaClick += MoreOptionsContextMenu_EditFormulaClick;
                    duk.MoreOptionsContextMenu_SettingsClick += MoreOptionsContextMenu_SettingsClick;
                }

                private void ShowMoreOptionsContextMenu(object sender, TickerChartLib.MoreOptionsContextMenuArgs e)
                {
                    bool chartInReplayingMode = duc.ChartWinControl1.InReplayingMode;
                    duk.tsmiAddAlert.Enabled = (!chartInReplayingMode);
                    duk.tsmiNewIndicator.Enabled = (!chartInReplayingMode);

                    System.Drawing.Point mousePosOnScreen = PointToClient(((System.Windows.Forms.Control)this.duc.ChartWinControl1).PointToScreen(e.Location));
                    duk.ShowContextMenu(e.Area, this, mousePosOnScreen);
                }

                private void MoreOptionsContextMenu_AddAlertClick(object sender, TickerChartLib.MoreOptionsContextMenuItemArgs e)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ChartScreenMoreOptionsContextMenuAddAlert, "", "");
                    AddAlert(null);
                }

                public void ShowIndicatorsDialog(Services.ChartIndicators.ChartIndicatorCategory categoryToExpand)
                {
                    Views.Dialogs.IndicatorsTree.ChartIndicatorsDialog dialog = new Views.Dialogs.IndicatorsTree.ChartIndicatorsDialog(this);
                    dialog.SelectedCategory = categoryToExpand;
                    dialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    dialog.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    dialog.ShowDialog(this);
                }

                public void ShowIndicatorsDialog(Services.ChartIndicators.ChartTechnicalIndicatorCategory technicalCategoryToExpand)
                {
                    Views.Dialogs.IndicatorsTree.ChartIndicatorsDialog dialog = new Views.Dialogs.IndicatorsTree.ChartIndicatorsDialog(this);
                    dialog.SelectedCategory = Services.ChartIndicators.ChartIndicatorCategory.Technicals;
                    dialog.TechnicalIndicatorCategory = technicalCategoryToExpand;
                    dialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    dialog.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    dialog.ShowDialog(this);
                }

                private void MoreOptionsContextMenu_MovingAverageActivate(object sender, TickerChartLib.MoreOptionsContextMenuItemArgs e)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ChartScreenMoreOptionsContextMenuMovingAverage, "", "");
                    var strIndicatorName = Common.ConversionUtils.ToString(((FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem)sender).Tag);
                    var validSource = duc.TickerChartControl_Indicators.ChangeIndicatorSource(strIndicatorName, e.Area.AreaID);
                    //if there is no source, we build this indicator directly
                    if (string.IsNullOrEmpty(validSource))
                        validSource = strIndicatorName;

                    duc.TickerChartControl_Indicators.AddIndicatorOnSelectedArea(validSource, e.Area, -1d, false);
                }

                private void MoreOptionsContextMenu_RemoveAreaClick(object sender, TickerChartLib.MoreOptionsContextMenuItemArgs e)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ChartScreenMoreOptionsContextMenuRemoveArea, "", "");
                    duc.ChartWinControl1.Chart.SelectedArea = e.Area;
                    duc.TickerChartControl_Indicators.RemoveSelectedArea();
                }

                private void MoreOptionsContextMenu_ObjectTreeClick(object sender, TickerChartLib.MoreOptionsContextMenuItemArgs e)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ChartScreenMoreOptionsContextMenuObjectTree, "", "");
                    Views.Dialogs.ObjectTree.ObjectTreePropertiesDialog propertyDialog;
                    propertyDialog = new Views.Dialogs.ObjectTree.ObjectTreePropertiesDialog(this);
                    propertyDialog.ShowDialog(this);
                }

                private void MoreOptionsContextMenu_EditFormulaClick(object sender, TickerChartLib.MoreOptionsContextMenuItemArgs e)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ChartScreenMoreOptionsContextMenuEditIndicator, "", "");
                    string strFormulaName = e.Area.MainFormula.ParentFormula.Name;
                    OpenIndicatorBuilderScreen(sender, strFormulaName.TrimStart('@'), false);
                }

                private void MoreOptionsContextMenu_SettingsClick(object sender, TickerChartLib.MoreOptionsContextMenuItemArgs e)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ChartScreenMoreOptionsContextMenuIndicatorSettings, "", "");
                    duc.TickerChartControl_Indicators.ShowSeriesProperties();
                }

                public bool IsMarketDepthAnnotationShown
                {
                    get { return _Properties.MarketDepthShown; }
                    set { _Properties.MarketDepthShown = value; }
                }

                public void ShowMarketDepthAnnotation()
                {
                    if (dun == null)
                    {
                        if (Common.GlobalFlags.IsTrendPlus)
                        {
                            dun = new Views.Controls.MarketDepthAnnotation.MarketDepthAnnotationOneLevelControl(this);
                        }
                        else if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.ChartMarketDepthAnnotation))
                        {
                            dun = new Views.Controls.MarketDepthAnnotation.MarketDepthAnnotationControl(this);
                        }
                    }
                }

                public void HideMarketDepthAnnotation()
                {
                    if (dun != null)
                    {
                        dun.Dispose();
                    }
                    duc.ChartWinControl1.NeedRedraw();
                    dun = null;
                }

                //alerts
                public bool IsAlertOnChartShown
                {
                    get { return ChartControlProperties.AlertsOnChartInfo.ShowAlertsOnChart; }
                    set
                    {
                        ChartControlProperties.AlertsOnChartInfo.ShowAlertsOnChart = value;
                        if (dtx != null)
                            dtx(this, false);
                    }
                }

                public bool IsSmartOrdersOnChartShown
                {
                    get { return ChartControlProperties.DrawingsInfo.ShowSmartOrdersOnChart; }
                    set
                    {
                        ChartControlProperties.DrawingsInfo.ShowSmartOrdersOnChart = value;
                        if (dty != null)
                            dty(this, false);
                    }
                }

                public bool IsPositionsShown
                {
                    get { return ChartControlProperties.DrawingsInfo.ShowPositionsOnChart; }
                    set
                    {
                        ChartControlProperties.DrawingsInfo.ShowPositionsOnChart = value;
                        if (dtw != null)
                            dtw(this, false);
                    }
                }

                public bool IsOrdersShown
                {
                    get { return ChartControlProperties.DrawingsInfo.ShowOrdersOnChart; }
                    set
                    {
                        ChartControlProperties.DrawingsInfo.ShowOrdersOnChart = value;
                        if (dtw != null)
                            dtw(this, false);
                    }
                }

                public bool IsTransactionShown
                {
                    get { return ChartControlProperties.DrawingsInfo.ShowTransactionsOnChart; }
                    set
                    {
                        ChartControlProperties.DrawingsInfo.ShowTransactionsOnChart = value;
                        if (dtw != null)
                            dtw(this, false);
                    }
                }

                private void InitDesigner()
                {
                    try
                    {
                        //WaitingData Component------------------------------------------------------------
                        dul = new Views.Controls.ChartControl.ChartWaitingData.ChartWaitingDataControl();
                        dul.Paint += picWaitingData_Paint;
                        ((global::System.ComponentModel.ISupportInitialize)(this.dul)).BeginInit();

                        dum = new Views.Controls.CompanySummary.CompanySummaryBarControl(Width);
                        dum.Dock = System.Windows.Forms.DockStyle.Top;
                        dum.Location = new System.Drawing.Point(0, 0);
                        dum.Name = "csbCompanySummary";
                        dum.Size = new System.Drawing.Size(this.Size.Width, 30);
                        dum.TabIndex = 20;
                        dum.TabStop = true;
                        dum.Visible = true;


                        //ChartScreen-----------------------------------------------------------------------

                        SuspendLayout();

                        //picWaitingData----------------------------------------------------------------
                        dul.Size = new System.Drawing.Size(225, 70);
                        dul.Name = "picWaitingData";
                        dul.Padding = new System.Windows.Forms.Padding(2, 30, 2, 2);
                        dul.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
                        dul.TabIndex = 33;
                        dul.TabStop = false;


                        BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

                        Controls.Add(dul);
                        ((global::System.ComponentModel.ISupportInitialize)(this.dul)).EndInit();

                        ResumeLayout(false);
                    }
                    catch (System.Exception ex)
                    {
                        Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                    }
                }

                private void SetControlsDirection()
                {
                    try
                    {
                        if (Common.GlobalFlags.IsArabic == true)
                        {
                            dud.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                            dul.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                    }
                }

                public string CompanySymbol
                {
                    set
                    {
                        duo = value;
                        string marketAbrv = Common.StringSearchUtil.GetMarketAbrvFromSymbol(value);
                        duc.ChartWinControl1.HasExtendedTradingSession = (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.ChartExtendedMinutesPeriod, Common.StringSearchUtil.GetMarketAbrvFromSymbol(duo))
                            && Services.Markets.MarketsInfoService.Instance.GetMarketByAbrv(marketAbrv).TradingSessions.HasExtendedSession)
                            && !Services.Markets.MarketsInfoService.Instance.IsIndex(CompanySymbol);
                        this.duc.ChartHorizontalNaviagtor.CompanySymbol = CompanySymbol;
                        this.duc.ChartCompanyName = Services.Markets.MarketsInfoService.Instance.GetCompanyName(CompanySymbol);
                    }

                    get { return duo; }
                }

                public Common.SessionTradingHours.MarketTradingSessionType GetTradingSessionType()
                {
                    if (duc.ChartWinControl1.HasExtendedTradingSession == true)
                    {
                        if (ChartControlProperties.TradingSessionType == Common.SessionTradingHours.MarketTradingSessionType.Regular)
                            return Common.SessionTradingHours.MarketTradingSessionType.Regular;
                        else
                            return ChartControlProperties.TradingSessionType;
                    }
                    else
                    {
                        return Common.SessionTradingHours.MarketTradingSessionType.Regular;
                    }
                }

                public TickerChartLive_Properties.EnumIntervals CompanyInterval
                {
                    set { dup = value; }
                    get { return dup; }
                }

                public int CompanyIntervalRepeat
                {
                    set { duq = value; }
                    get { return duq; }
                }

                public Services.ChartPeriods.PeriodInfo PeriodInfo
                {
                    set { dur = value; }
                    get { return dur; }
                }

                public virtual void UpdateAutoLinkScreen(string symbol)
                {
                    CompanySymbol = symbol;
                    UpdateChartData();
                }

                public void UpdateChartData()
                {
                    if (Services.ChartIntervals.ChartIntervalsService.Instance.IsCurrentIntervalAvailable(CompanyInterval, CompanyIntervalRepeat) == false)
                    {
                        CompanyInterval = TickerChartLive_Properties.clsChartGlobaleProperties.DefaultInterval;
                        CompanyIntervalRepeat = TickerChartLive_Properties.clsChartGlobaleProperties.IntervalRepeat;
                    }

                    UpdateWindowTitle();
                    UpdateChartData(duo);
                }

                private void UpdateChartData(string newSymbol)
                {
                    try
                    {
                        if (dtu != null)
                            dtu(this, EventArgs.Empty);

                        BeforeUpdateChartData(newSymbol);

                        if (dut != null)
                        {
                            dut.Completed -= PushHistoricalData;
                        }
                        var reqId = WindowGUID + "_Data";
                        dut = new  Common.AsyncWorker.clsRequestInfo(reqId);
                        dut.Completed -= PushHistoricalData;
                        dut.MethodName = SubscribeAndGetHistoricalData;
                        dut.Parameters = new string[0];
                        dut.Completed += PushHistoricalData;
                        Common.AsyncWorker.AsyncWorker.GetInstance.AddRequest(reqId, dut);
                    }
                    catch(System.Exception ex)
                    {
                        Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                    }
                }


                protected void BeforeUpdateChartData(string newSymbol)
                {
                    if (IsDisposed)
                        return;
                    if(string.IsNullOrEmpty(newSymbol))
                        return;


                    if (CompanyInterval == TickerChartLive_Properties.EnumIntervals.EnumInterval_Minutes)
                    {
                        if (GetTradingSessionType() == Common.SessionTradingHours.MarketTradingSessionType.Extended)
                        {
                            dus = Services.CurrentMinuteDay.CurrentMinuteDayMode.ExtendedMinute;
                        }
                        else
                        {
                            dus = Services.CurrentMinuteDay.CurrentMinuteDayMode.Minute;
                        }
                    }
                    else
                    {
                        dus = Services.CurrentMinuteDay.CurrentMinuteDayMode.Day;
                    }

                    duo = newSymbol;
                    dum.CompanySymbol = duo;

                    onShowWaitingDataImage();
                }

                public void DataBoxScreen_CopyDataReuested(FenvoVo.CustomControls.CustomGridControl.CustomGrid grid)
                {
                    Common.UnAuthorizedFeatureReason reason;
                    if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.DataBoxCopy, out reason))
                    {
                        Services.AuthorizedFeatures.FeatureReleatedMessages.ShowUnAuthorizedMessage(Common.FeatureType.DataBoxCopy, this, reason);
                        return;
                    }

                    grid.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
                    grid.PerformAction(EvteRio.Windows.iGridLib.iGActions.SelectAll);
                    grid.DoExportToCopyWithHeaders();
                    grid.PerformAction(EvteRio.Windows.iGridLib.iGActions.ClearSelection);
                    grid.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.One;
                }

                #region IScreen Members

                void Services.Screens.IScreen.PrintScreen()
                {
                    Print();
                }

                public void Print()
                {
                    duc.TickerChartChartControlPrint.Print();
                }

                void Services.Screens.IScreen.PrintPreviewScreen()
                {
                    PrintPreview();
                }

                public void PrintPreview()
                {
                    duc.TickerChartChartControlPrint.PrintPreview();
                }


                void Services.Screens.IScreen.Reset()
                {
                    if (string.IsNullOrEmpty(duo))
                    {
                        var marketAbrv = Services.Watchlist.WatchlistsService.Instance.GetAllMarkets().FirstOrDefault().Abrv;
                        CompanySymbol = Services.Markets.MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(marketAbrv);
                    }
                    else
                    {
                        string marketAbrv = Common.StringSearchUtil.GetMarketAbrvFromSymbol(CompanySymbol);
                        duc.ChartWinControl1.HasExtendedTradingSession = Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.ChartExtendedMinutesPeriod, Common.StringSearchUtil.GetMarketAbrvFromSymbol(CompanySymbol))
                            && Services.Markets.MarketsInfoService.Instance.GetMarketByAbrv(marketAbrv).TradingSessions.HasExtendedSession
                            && !Services.Markets.MarketsInfoService.Instance.IsIndex(CompanySymbol);
                    }

                    ResetChart(true);
                }

                public void ResetChart(bool needToResetRegisterChart = false)
                {
                    if (needToResetRegisterChart)
                    {
                        Services.CurrentMinuteDay.CurrentMinuteDayTopicService.Instance.SubscribedTopicsUpdated(this);
                    }
                    UpdateChartData();
                }

                #endregion


                #region Print

                public override void PrintWindow()
                {
                    Print();
                }

                public override void PrintPreviewWindow()
                {
                    PrintPreview();
                }

                #endregion


                public void GetActualSectorDataForADLineIndicator(double[] arrRefDate, TickerChartLib.FormulaArea formulaArea)
                {
                    try
                    {
                        Services.ADLine.ADLineIndicatorService.Instance.GetADLineData_Sector(CompanySymbol, CompanyInterval, CompanyIntervalRepeat, PeriodInfo, arrRefDate, formulaArea, SetADLineData, this);
                    }
                    catch (System.Exception ex)
                    {
                        Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                    }
                }

                public void GetActualGeneralDataForADLineIndicator(double[] arrRefDate, TickerChartLib.FormulaArea formulaArea)
                {
                    try
                    {
                        Services.ADLine.ADLineIndicatorService.Instance.GetADLineData_General(CompanySymbol, CompanyInterval, CompanyIntervalRepeat, PeriodInfo, arrRefDate, formulaArea, SetADLineData, this);
                    }
                    catch (System.Exception ex)
                    {
                        Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                    }
                }

                public TickerChartLib.FormulaData GetCompanyFinancialIndicatorData(TickerChartLib.FormulaBase formula)
                {
                    return Services.FinancialStatements.FinancialIndicatorsService.Instance.GetCompanyFinancialIndicatorData(this, formula);
                }
                #region Volume Profile

                public System.Collections.Generic.List<TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerData> GetVolumeProfileData_FixedRange(string callerUniqueID, DateTime fromDate,
                    DateTime toDate, int valueAreaVolume, TickerChartLib.Services.VolumeProfileTypes.VolumeProfilRowsLayout rowsLayout, int rowSize)
                {
                    System.Collections.Generic.List<TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerData> result = null;
                    try
                    {
                        var requestInfo = new TickerChartLib.Services.VolumeProfileTypes.clsVolumeProfileRequestInfo();

                        requestInfo.Type = TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerType.FixedRange;
                        requestInfo.FromDate = fromDate;
                        requestInfo.ToDate = toDate;
                        requestInfo.ValueAreaVolume = valueAreaVolume;
                        requestInfo.RowsLayout = rowsLayout;
                        requestInfo.RowSize = rowSize;
                        result = duu.GetVolumeProfileData(callerUniqueID, CompanySymbol, requestInfo);
                    }
                    catch (System.Exception ex)
                    {
                        Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                    }

                    return result;
                }

                public System.Collections.Generic.List<TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerData> GetVolumeProfileData_VisibleRange(string callerUniqueID,
                    int valueAreaVolume, TickerChartLib.Services.VolumeProfileTypes.VolumeProfilRowsLayout rowsLayout, int rowSize)
                {
                    System.Collections.Generic.List<TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerData> result = null;
                    try
                    {
                        var requestInfo = new TickerChartLib.Services.VolumeProfileTypes.clsVolumeProfileRequestInfo();

                        requestInfo.Type = TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerType.VisibleRange;
                        requestInfo.FromDate = GetChartFirstVisibleCandleDateTime();
                        requestInfo.ToDate = GetChartEndVisibleCandleDateTime();
                        requestInfo.ValueAreaVolume = valueAreaVolume;
                        requestInfo.RowsLayout = rowsLayout;
                        requestInfo.RowSize = rowSize;
                        result = duu.GetVolumeProfileData(callerUniqueID, CompanySymbol, requestInfo);
                    }
                    catch (System.Exception ex)
                    {
                        Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                    }

                    return result;
                }

                public System.Collections.Generic.List<TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerData> GetVolumeProfileData_IntradaySession(string callerUniqueID,
                    int valueAreaVolume, TickerChartLib.Services.VolumeProfileTypes.VolumeProfilRowsLayout rowsLayout, int rowSize)
                {
                    System.Collections.Generic.List<TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerData> result = null;
                    try
                    {
                        var fromDate = DateTime.MinValue;
                        var toDate = DateTime.MaxValue;

                        if (duc.ChartWinControl1.Chart.DataProvider != null
                            && duc.ChartWinControl1.Chart.DataProvider["DATE"] != null
                            && duc.ChartWinControl1.Chart.DataProvider["DATE"].Length > 0)
                        {
                            double[] arrRefDate = (double[])this.duc.ChartWinControl1.Chart.DataProvider["DATE"];

                            fromDate = DateTime.FromOADate((double)arrRefDate[0]);
                            toDate = DateTime.FromOADate((double)arrRefDate[arrRefDate.Length - 1]);
                        }

                        var requestInfo = new TickerChartLib.Services.VolumeProfileTypes.clsVolumeProfileRequestInfo();

                        requestInfo.Type = TickerChartLib.Services.VolumeProfileTypes.VolumeProfilerType.IntradaySession;
                        requestInfo.FromDate = fromDate;
                        requestInfo.ToDate = toDate;
                        requestInfo.ValueAreaVolume = valueAreaVolume;
                        requestInfo.RowsLayout = rowsLayout;
                        requestInfo.RowSize = rowSize;
                        result = duu.GetVolumeProfileData(callerUniqueID, CompanySymbol, requestInfo);
                    }
                    catch (System.Exception ex)
                    {
                        Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                    }

                    return result;
                }
                #endregion


                #region Private Methods

                private void SetADLineData(double[][] arrResult, TickerChartLib.FormulaArea formulaArea)
                {
                    try
                    {
                        this.duc.TickerChartControl_Data.SetADLineData(arrResult, formulaArea);
                    }
                    catch (System.Exception ex)
                    {
                        Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                    }
                }
                #endregion
            }
        }
    }
}
#pragma warning restore 1591
