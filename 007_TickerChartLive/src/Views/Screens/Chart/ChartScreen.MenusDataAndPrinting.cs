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
                    addAlertMenuItem.Visible = isAlertAuthorized;
                    tradingSeparator.Visible = isAlertAuthorized && Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.OrderSmartOrders);
                    addAlertMenuItem.ItemText = Services.TextTranslation.TcTextTranslation.ArabizingFormText("إضافة تنبيه عند ال", 237) + " : " + strFormattedPrice + "  ";
                    addSmartOrderMenuItem.ItemText = string.Format("{0}: {1} ({2})", Services.TextTranslation.TcTextTranslation.ArabizingFormText("إضافة أمر للسوق", 306), compInfo.Name, strFormattedPrice);
                    tradingContextMenuItems.Price = strFormattedPrice;
                    tradingContextMenuItems.Symbol = CompanySymbol;
                    System.Drawing.Point mousePosOnScreen = PointToClient(((System.Windows.Forms.Control)this.tickerChartControl.ChartWinControl1).PointToScreen(e.Location));
                    this.CurrentPrice = roundPrice;
                    this.FormattedPrice = strFormattedPrice;

                    plusSignContextMenu.Tag = e.Area;
                    bool isMainArea = (plusSignContextMenu.Tag == (object)tickerChartControl.ChartWinControl1.Chart.MainArea);

                    if (Services.Trading.BrokersController.IsConnectedWithBroker() == false ||
                        Services.Trading.BrokersController.IsSmartOrderSupported() == false ||
                        Services.Trading.BrokersController.IsCompanyIsAllowedToTrade(CompanySymbol) == false ||
                        isMainArea == false)
                    {
                        smartOrderSeparator.Visible = false;
                        addSmartOrderMenuItem.Visible = false;
                    }
                    else
                    {
                        this.smartOrderSeparator.Visible = true;
                        this.addSmartOrderMenuItem.Visible = true;
                    }


                    if (Services.Trading.BrokersController.IsConnectedWithBroker() == false || 
                        Services.Trading.BrokersController.IsCompanyIsAllowedToTrade(CompanySymbol) == false || 
                        isMainArea == false)
                    {
                        tradingContextMenuItems.BuyItem.Visible = false;
                        tradingContextMenuItems.SellItem.Visible = false;
                        tradingContextMenuItems.StopItem.Visible = false;
                        this.tradingSeparator.Visible = false;
                    }
                    else
                    {
                        tradingContextMenuItems.HandleItemsShowing();
                        tradingContextMenuItems.BuyItem.Visible = true;
                        tradingContextMenuItems.SellItem.Visible = true;
                        if (Services.Trading.BrokersController.IsAddStopSupported())
                        {
                            tradingContextMenuItems.StopItem.Visible = true;
                        }

                        this.tradingSeparator.Visible = true;
                    }
                    plusSignContextMenu.Show(this, mousePosOnScreen);
                }

                // More Options context menu


                private void BuildMoreOptionsContextMenu()
                {
                    moreOptionsContextMenu = new Views.Controls.ChartControl.MoreOptionsContextMenu.MoreOptionsContextMenuControl(175);
                    moreOptionsContextMenu.MoreOptionsContextMenu_AddAlertClick += MoreOptionsContextMenu_AddAlertClick;
                    moreOptionsContextMenu.MoreOptionsContextMenu_MovingAverageActivate += MoreOptionsContextMenu_MovingAverageActivate;
                    moreOptionsContextMenu.MoreOptionsContextMenu_RemoveAreaClick += MoreOptionsContextMenu_RemoveAreaClick;
                    moreOptionsContextMenu.MoreOptionsContextMenu_ObjectTreeClick += MoreOptionsContextMenu_ObjectTreeClick;
                    moreOptionsContextMenu.MoreOptionsContextMenu_EditFormulaClick += MoreOptionsContextMenu_EditFormulaClick;
                    moreOptionsContextMenu.MoreOptionsContextMenu_SettingsClick += MoreOptionsContextMenu_SettingsClick;
                }

                private void ShowMoreOptionsContextMenu(object sender, TickerChartLib.MoreOptionsContextMenuArgs e)
                {
                    bool chartInReplayingMode = tickerChartControl.ChartWinControl1.InReplayingMode;
                    moreOptionsContextMenu.tsmiAddAlert.Enabled = (!chartInReplayingMode);
                    moreOptionsContextMenu.tsmiNewIndicator.Enabled = (!chartInReplayingMode);

                    System.Drawing.Point mousePosOnScreen = PointToClient(((System.Windows.Forms.Control)this.tickerChartControl.ChartWinControl1).PointToScreen(e.Location));
                    moreOptionsContextMenu.ShowContextMenu(e.Area, this, mousePosOnScreen);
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
                    var validSource = tickerChartControl.TickerChartControl_Indicators.ChangeIndicatorSource(strIndicatorName, e.Area.AreaID);
                    //if there is no source, we build this indicator directly
                    if (string.IsNullOrEmpty(validSource))
                        validSource = strIndicatorName;

                    tickerChartControl.TickerChartControl_Indicators.AddIndicatorOnSelectedArea(validSource, e.Area, -1d, false);
                }

                private void MoreOptionsContextMenu_RemoveAreaClick(object sender, TickerChartLib.MoreOptionsContextMenuItemArgs e)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.ChartScreenMoreOptionsContextMenuRemoveArea, "", "");
                    tickerChartControl.ChartWinControl1.Chart.SelectedArea = e.Area;
                    tickerChartControl.TickerChartControl_Indicators.RemoveSelectedArea();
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
                    tickerChartControl.TickerChartControl_Indicators.ShowSeriesProperties();
                }

                public bool IsMarketDepthAnnotationShown
                {
                    get { return _Properties.MarketDepthShown; }
                    set { _Properties.MarketDepthShown = value; }
                }

                public void ShowMarketDepthAnnotation()
                {
                    if (marketDepthAnnotationControl == null)
                    {
                        if (Common.GlobalFlags.IsTrendPlus)
                        {
                            marketDepthAnnotationControl = new Views.Controls.MarketDepthAnnotation.MarketDepthAnnotationOneLevelControl(this);
                        }
                        else if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.ChartMarketDepthAnnotation))
                        {
                            marketDepthAnnotationControl = new Views.Controls.MarketDepthAnnotation.MarketDepthAnnotationControl(this);
                        }
                    }
                }

                public void HideMarketDepthAnnotation()
                {
                    if (marketDepthAnnotationControl != null)
                    {
                        marketDepthAnnotationControl.Dispose();
                    }
                    tickerChartControl.ChartWinControl1.NeedRedraw();
                    marketDepthAnnotationControl = null;
                }

                //alerts
                public bool IsAlertOnChartShown
                {
                    get { return ChartControlProperties.AlertsOnChartInfo.ShowAlertsOnChart; }
                    set
                    {
                        ChartControlProperties.AlertsOnChartInfo.ShowAlertsOnChart = value;
                        if (AlertsOnChartPropertiesChangedEvent != null)
                            AlertsOnChartPropertiesChangedEvent(this, false);
                    }
                }

                public bool IsSmartOrdersOnChartShown
                {
                    get { return ChartControlProperties.DrawingsInfo.ShowSmartOrdersOnChart; }
                    set
                    {
                        ChartControlProperties.DrawingsInfo.ShowSmartOrdersOnChart = value;
                        if (SmartOrdersOnChartPropertiesChangedEvent != null)
                            SmartOrdersOnChartPropertiesChangedEvent(this, false);
                    }
                }

                public bool IsPositionsShown
                {
                    get { return ChartControlProperties.DrawingsInfo.ShowPositionsOnChart; }
                    set
                    {
                        ChartControlProperties.DrawingsInfo.ShowPositionsOnChart = value;
                        if (DrawingsPropertiesChanged != null)
                            DrawingsPropertiesChanged(this, false);
                    }
                }

                public bool IsOrdersShown
                {
                    get { return ChartControlProperties.DrawingsInfo.ShowOrdersOnChart; }
                    set
                    {
                        ChartControlProperties.DrawingsInfo.ShowOrdersOnChart = value;
                        if (DrawingsPropertiesChanged != null)
                            DrawingsPropertiesChanged(this, false);
                    }
                }

                public bool IsTransactionShown
                {
                    get { return ChartControlProperties.DrawingsInfo.ShowTransactionsOnChart; }
                    set
                    {
                        ChartControlProperties.DrawingsInfo.ShowTransactionsOnChart = value;
                        if (DrawingsPropertiesChanged != null)
                            DrawingsPropertiesChanged(this, false);
                    }
                }

                private void InitDesigner()
                {
                    try
                    {
                        //WaitingData Component------------------------------------------------------------
                        picWaitingData = new Views.Controls.ChartControl.ChartWaitingData.ChartWaitingDataControl();
                        picWaitingData.Paint += picWaitingData_Paint;
                        ((global::System.ComponentModel.ISupportInitialize)(this.picWaitingData)).BeginInit();

                        companySummaryBarControl = new Views.Controls.CompanySummary.CompanySummaryBarControl(Width);
                        companySummaryBarControl.Dock = System.Windows.Forms.DockStyle.Top;
                        companySummaryBarControl.Location = new System.Drawing.Point(0, 0);
                        companySummaryBarControl.Name = "csbCompanySummary";
                        companySummaryBarControl.Size = new System.Drawing.Size(this.Size.Width, 30);
                        companySummaryBarControl.TabIndex = 20;
                        companySummaryBarControl.TabStop = true;
                        companySummaryBarControl.Visible = true;


                        //ChartScreen-----------------------------------------------------------------------

                        SuspendLayout();

                        //picWaitingData----------------------------------------------------------------
                        picWaitingData.Size = new System.Drawing.Size(225, 70);
                        picWaitingData.Name = "picWaitingData";
                        picWaitingData.Padding = new System.Windows.Forms.Padding(2, 30, 2, 2);
                        picWaitingData.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
                        picWaitingData.TabIndex = 33;
                        picWaitingData.TabStop = false;


                        BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

                        Controls.Add(picWaitingData);
                        ((global::System.ComponentModel.ISupportInitialize)(this.picWaitingData)).EndInit();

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
                            chartPanel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                            picWaitingData.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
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
                        _companySymbol = value;
                        string marketAbrv = Common.StringSearchUtil.GetMarketAbrvFromSymbol(value);
                        tickerChartControl.ChartWinControl1.HasExtendedTradingSession = (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.ChartExtendedMinutesPeriod, Common.StringSearchUtil.GetMarketAbrvFromSymbol(_companySymbol))
                            && Services.Markets.MarketsInfoService.Instance.GetMarketByAbrv(marketAbrv).TradingSessions.HasExtendedSession)
                            && !Services.Markets.MarketsInfoService.Instance.IsIndex(CompanySymbol);
                        this.tickerChartControl.ChartHorizontalNaviagtor.CompanySymbol = CompanySymbol;
                        this.tickerChartControl.ChartCompanyName = Services.Markets.MarketsInfoService.Instance.GetCompanyName(CompanySymbol);
                    }

                    get { return _companySymbol; }
                }

                public Common.SessionTradingHours.MarketTradingSessionType GetTradingSessionType()
                {
                    if (tickerChartControl.ChartWinControl1.HasExtendedTradingSession == true)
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
                    set { _companyInterval = value; }
                    get { return _companyInterval; }
                }

                public int CompanyIntervalRepeat
                {
                    set { _companyIntervalRepeat = value; }
                    get { return _companyIntervalRepeat; }
                }

                public Services.ChartPeriods.PeriodInfo PeriodInfo
                {
                    set { _periodInfo = value; }
                    get { return _periodInfo; }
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
                    UpdateChartData(_companySymbol);
                }

                private void UpdateChartData(string newSymbol)
                {
                    try
                    {
                        if (BeforeUpdateData != null)
                            BeforeUpdateData(this, EventArgs.Empty);

                        BeforeUpdateChartData(newSymbol);

                        if (_historicalDataRequest != null)
                        {
                            _historicalDataRequest.Completed -= PushHistoricalData;
                        }
                        var reqId = WindowGUID + "_Data";
                        _historicalDataRequest = new  Common.AsyncWorker.clsRequestInfo(reqId);
                        _historicalDataRequest.Completed -= PushHistoricalData;
                        _historicalDataRequest.MethodName = SubscribeAndGetHistoricalData;
                        _historicalDataRequest.Parameters = new string[0];
                        _historicalDataRequest.Completed += PushHistoricalData;
                        Common.AsyncWorker.AsyncWorker.GetInstance.AddRequest(reqId, _historicalDataRequest);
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
                            _currentMinuteDayMode = Services.CurrentMinuteDay.CurrentMinuteDayMode.ExtendedMinute;
                        }
                        else
                        {
                            _currentMinuteDayMode = Services.CurrentMinuteDay.CurrentMinuteDayMode.Minute;
                        }
                    }
                    else
                    {
                        _currentMinuteDayMode = Services.CurrentMinuteDay.CurrentMinuteDayMode.Day;
                    }

                    _companySymbol = newSymbol;
                    companySummaryBarControl.CompanySymbol = _companySymbol;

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
                    tickerChartControl.TickerChartChartControlPrint.Print();
                }

                void Services.Screens.IScreen.PrintPreviewScreen()
                {
                    PrintPreview();
                }

                public void PrintPreview()
                {
                    tickerChartControl.TickerChartChartControlPrint.PrintPreview();
                }


                void Services.Screens.IScreen.Reset()
                {
                    if (string.IsNullOrEmpty(_companySymbol))
                    {
                        var marketAbrv = Services.Watchlist.WatchlistsService.Instance.GetAllMarkets().FirstOrDefault().Abrv;
                        CompanySymbol = Services.Markets.MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(marketAbrv);
                    }
                    else
                    {
                        string marketAbrv = Common.StringSearchUtil.GetMarketAbrvFromSymbol(CompanySymbol);
                        tickerChartControl.ChartWinControl1.HasExtendedTradingSession = Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.ChartExtendedMinutesPeriod, Common.StringSearchUtil.GetMarketAbrvFromSymbol(CompanySymbol))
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
                        result = _volumeProfilerCalculator.GetVolumeProfileData(callerUniqueID, CompanySymbol, requestInfo);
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
                        result = _volumeProfilerCalculator.GetVolumeProfileData(callerUniqueID, CompanySymbol, requestInfo);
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

                        if (tickerChartControl.ChartWinControl1.Chart.DataProvider != null
                            && tickerChartControl.ChartWinControl1.Chart.DataProvider["DATE"] != null
                            && tickerChartControl.ChartWinControl1.Chart.DataProvider["DATE"].Length > 0)
                        {
                            double[] arrRefDate = (double[])this.tickerChartControl.ChartWinControl1.Chart.DataProvider["DATE"];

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
                        result = _volumeProfilerCalculator.GetVolumeProfileData(callerUniqueID, CompanySymbol, requestInfo);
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
                        this.tickerChartControl.TickerChartControl_Data.SetADLineData(arrResult, formulaArea);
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
