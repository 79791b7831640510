/*
 * Handles clicks and drop-down events from the chart center's toolbar and context menus, acting on
 * whichever chart screen chartCenter reports as active. Most handlers first log a server action
 * chosen by the sender's type (toolbar item or context menu item) and, for toggles, by the
 * control's current Checked value. They then flip a setting on the active screen or its
 * calsaNorControlMain and copy the new state back to the matching toolbar control. Toggles that
 * change drawn options call ReloadChartProperties or NeedRedraw, while the trading overlays only
 * flip a flag and rely on the trading settings drop-down to set their tick images when it opens.
 * The harmonics and patterns tools keep one form each in a field and reuse it across clicks, and
 * the compare-with drop-down is rebuilt each time it opens.
 */
using ChartControl4;
using ChartControl4.RecognitionEngine;
using Common;
using Common.ServerLogger;
using Common.SessionTradingHours;
using global::TickerChartLive.Services.ApplicationsSharedMethods;
using global::TickerChartLive.Services.Community.Analysis;
using global::TickerChartLive.Services.Trading;
using global::TickerChartLive.Views.Dialogs.Alerts;
using global::TickerChartLive.Views.Dialogs.AnalysisCenter;
using System;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartInd;
using TickerChartLib;
using TickerChartLib.TickerForm;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing;
using Main = ObtaRia.Main;
namespace TickerChartLive.Views.Controls.ChartToolBars
{
    public partial class ChartCenterToolBarsAndCMControl
    {
        #region [Alerts]

        /// <summary>
        /// Opens the alerts log. A toolbar item and a context menu item each log their own message
        /// type, and any other sender logs nothing but still opens the dialog.
        /// </summary>
        public void MBI_AlertsLog_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ALERT_LOG_TOOLBAR_ITEM_CLICKED, string.Empty, string.Empty);
            }
            else if (sender is FlatContextMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ALERT_LOG_CONTEXT_MENU_CLICKED, string.Empty, string.Empty);
            }

            // This dialog is modal and owned by chartCenter, so the chart window stays blocked until the
            // log dialog is closed.
            AlertsLogDialog alertsLogDialog = new AlertsLogDialog();
            alertsLogDialog.ShowDialog(chartCenter);
        }

        #endregion [Alerts]

        #region [AnalysisCenter]

        /// <summary>
        /// Opens the analysis center. Logging happens before the approval check, so a click is
        /// recorded even when the user has not accepted the conditions and the method returns
        /// without showing anything.
        /// </summary>
        public void MBI_AnalysisCenter_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ANALYSIS_CENTER_TOOLBAR_ITEM_CLICKED, string.Empty, string.Empty);
            }
            else if (sender is FlatContextMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ANALYSIS_CENTER_CONTEXT_MENU_CLICKED, string.Empty, string.Empty);
            }

            if (!AnalysisService.IsUserApprovedToTheConditionsOfUsingTheAnalysisScreens())
            {
                return;
            }

            AnalysisCenterDialog analysisCenterDialog = new AnalysisCenterDialog();

            // This dialog is owned by the application's main form rather than by chartCenter, unlike the
            // alerts log.
            analysisCenterDialog.ShowDialog(TcAppSharedMethods.MainForm);
        }

        #endregion [AnalysisCenter]

        #region [Quant]

        /// <summary>
        /// Logs the click and runs Quant through the shared methods. Unlike the other handlers,
        /// only a FlatMenuSubItem counts as the context menu, and every other sender, including
        /// null, is logged as a toolbar click, so each call logs exactly one action.
        /// </summary>
        public void MBI_RunQuant_Click(object sender, EventArgs e)
        {
            if (sender is FlatMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.QUANT_CONTEXT_MENU_CLICKED, string.Empty, string.Empty);
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.QUANT_TOOLBAR_ITEM_CLICKED, string.Empty, string.Empty);
            }

            TcAppSharedMethods.RunQuant();
        }

        #endregion [Quant]

        #region [Move Chart]

        /// <summary>
        /// Toggles drag-to-move on the active chart. Here the button is the source of truth: its
        /// Checked value is flipped first and AllowChartDrag is then copied from it. The price line
        /// handler does the reverse, flipping the chart's value and copying it to its menu item.
        /// </summary>
        public void MBI_MoveChart_Click(object sender, EventArgs e)
        {
            // The log message is chosen from Checked as it stands when the handler starts, before
            // this method flips it further down. With no active screen the action is still logged,
            // but nothing is toggled.
            if (sender is FlatToolbarItem)
            {
                if (chartCenterToolbar.MoveChartToolBarButton.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.MOVE_CHART_TOOLBAR_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.MOVE_CHART_TOOLBAR_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }
            else if (sender is FlatContextMenuSubItem)
            {
                if (chartCenterToolbar.MoveChartToolBarButton.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.MOVE_CHART_CONTEXT_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.MOVE_CHART_CONTEXT_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }

            // Only a live screen is changed; a null or disposed ActiveChartScreen leaves both the
            // button and the chart untouched.
            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenterToolbar.MoveChartToolBarButton.Checked = !chartCenterToolbar.MoveChartToolBarButton.Checked;
                chartCenter.ActiveChartScreen.calsaNorControlMain.AllowChartDrag = chartCenterToolbar.MoveChartToolBarButton.Checked;
                // ReloadChartProperties is called after AllowChartDrag is set, so the new value
                // goes through the chart's property reload rather than only a redraw.
                chartCenter.ActiveChartScreen.calsaNorControlMain.ReloadChartProperties();

                // A Scroll zoom mode is switched to Move whether dragging is being enabled or
                // disabled; any other mode is left as it was. The cursor is then reset to the
                // default in both cases.
                if (chartCenter.ActiveChartScreen.calsaNorControlMain.ChartWinControl1.MouseZoomMode == MouseZoomMode.Scroll)
                {
                    chartCenter.ActiveChartScreen.calsaNorControlMain.ChartWinControl1.MouseZoomMode = MouseZoomMode.Move;
                }

                chartCenter.ActiveChartScreen.calsaNorControlMain.ApplyCurrentCursor(ChartCursor.Default);
            }
        }

        #endregion [Move Chart]

        #region [Price Line]

        /// <summary>
        /// Toggles the price line. The chart's ShowPriceLine is flipped first and the menu item's
        /// Checked is then copied from it, so after the click the item matches the chart even if it
        /// was out of step before. Only NeedRedraw is called; there is no property reload.
        /// </summary>
        public void MBI_PriceLine_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
            {
                if (chartCenterToolbar.MenuItemShowPriceLine.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.PRICE_LINE_TOOLBAR_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.PRICE_LINE_TOOLBAR_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }
            else if (sender is FlatContextMenuSubItem)
            {
                if (chartCenterToolbar.MenuItemShowPriceLine.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.PRICE_LINE_CONTEXT_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.PRICE_LINE_CONTEXT_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }

            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.calsaNorControlMain.ShowPriceLine = !chartCenter.ActiveChartScreen.calsaNorControlMain.ShowPriceLine;
                chartCenter.ActiveChartScreen.calsaNorControlMain.ChartWinControl1.NeedRedraw();
                chartCenterToolbar.MenuItemShowPriceLine.Checked = chartCenter.ActiveChartScreen.calsaNorControlMain.ShowPriceLine;
            }
        }

        #endregion [Price Line]

        #region [Session Breaks]

        /// <summary>
        /// Toggles session breaks on the active chart. Show_Session_Breaks lives in
        /// ChartControlProperties, so the handler reloads the chart properties before redrawing,
        /// and the menu item's Checked is copied from the property after the flip.
        /// </summary>
        public void MBI_SessionBreaks_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
            {
                if (chartCenterToolbar.MenuItemSessionBreaks.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.SESSION_BREAKS_TOOLBAR_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.SESSION_BREAKS_TOOLBAR_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }
            else if (sender is FlatContextMenuSubItem)
            {
                if (chartCenterToolbar.MenuItemSessionBreaks.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.SESSION_BREAKS_CONTEXT_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.SESSION_BREAKS_CONTEXT_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }

            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.calsaNorControlMain.ChartControlProperties.Show_Session_Breaks = !chartCenter.ActiveChartScreen.calsaNorControlMain.ChartControlProperties.Show_Session_Breaks;
                chartCenterToolbar.MenuItemSessionBreaks.Checked = chartCenter.ActiveChartScreen.calsaNorControlMain.ChartControlProperties.Show_Session_Breaks;
                chartCenter.ActiveChartScreen.calsaNorControlMain.ReloadChartProperties();
                chartCenter.ActiveChartScreen.calsaNorControlMain.ChartWinControl1.NeedRedraw();
            }
        }

        #endregion [Session Breaks]

        #region [Extended]

        /// <summary>
        /// Switches the active chart between the main and extended trading sessions. The ternary
        /// maps only MainSession to ExtendedHours; any other TradingSessionType, ExtendedHours
        /// included, becomes MainSession. For example, a chart on MainSession moves to
        /// ExtendedHours and the item becomes checked; a second click returns it to MainSession and
        /// unchecks it.
        /// </summary>
        public void MBI_ExtendedSession_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
            {
                if (chartCenterToolbar.MenuItemExtendedSession.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.EXTENDED_TOOLBAR_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.EXTENDED_TOOLBAR_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }
            else if (sender is FlatContextMenuSubItem)
            {
                if (chartCenterToolbar.MenuItemExtendedSession.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.EXTENDED_CONTEXT_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.EXTENDED_CONTEXT_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }

            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.calsaNorControlMain.ChartControlProperties.TradingSessionType = chartCenter.ActiveChartScreen.calsaNorControlMain.ChartControlProperties.TradingSessionType == MarketTradingSessionType.MainSession ? MarketTradingSessionType.ExtendedHours : MarketTradingSessionType.MainSession;
                // The item is checked when extended hours are on.
                chartCenterToolbar.MenuItemExtendedSession.Checked = chartCenter.ActiveChartScreen.calsaNorControlMain.ChartControlProperties.TradingSessionType == MarketTradingSessionType.ExtendedHours;
                chartCenter.ActiveChartScreen.calsaNorControlMain.ReloadChartProperties();
                // After the property reload, UpdateChartData is called on the screen itself. The
                // break toggles only redraw, but a session change goes through the screen's data
                // update rather than a repaint.
                chartCenter.ActiveChartScreen.UpdateChartData();
            }
        }

        #endregion [Extended]

        #region [Year Breaks]

        /// <summary>
        /// Toggles year breaks with the same steps as session breaks: flip Show_Year_Breaks, copy
        /// it to the menu item, reload the chart properties, then redraw.
        /// </summary>
        public void MBI_YearBreaks_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
            {
                if (chartCenterToolbar.MenuItemYearBreaks.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.YEAR_BRAKES_TOOLBAR_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.YEAR_BRAKES_TOOLBAR_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }
            else if (sender is FlatContextMenuSubItem)
            {
                if (chartCenterToolbar.MenuItemYearBreaks.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.YEAR_BRAKES_CONTEXT_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.YEAR_BRAKES_CONTEXT_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }

            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.calsaNorControlMain.ChartControlProperties.Show_Year_Breaks = !chartCenter.ActiveChartScreen.calsaNorControlMain.ChartControlProperties.Show_Year_Breaks;
                chartCenterToolbar.MenuItemYearBreaks.Checked = chartCenter.ActiveChartScreen.calsaNorControlMain.ChartControlProperties.Show_Year_Breaks;
                chartCenter.ActiveChartScreen.calsaNorControlMain.ReloadChartProperties();
                chartCenter.ActiveChartScreen.calsaNorControlMain.ChartWinControl1.NeedRedraw();
            }
        }

        #endregion [Year Breaks]

        #region [Count]

        /// <summary>
        /// Logs by sender type, then asks AddTechnicalDrawing for a CountCandlesObject with its
        /// title and null for both remaining arguments. This handler does not check
        /// ActiveChartScreen itself.
        /// </summary>
        public void MBI_MeasureCandle_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.COUNT_CANDLE_TOOLBAR_ITEM_CLICKED, string.Empty, string.Empty);
            }
            else if (sender is FlatContextMenuSubItem)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.COUNT_CANDLE_CONTEXT_MENU_CLICKED, string.Empty, string.Empty);
            }

            AddTechnicalDrawing(typeof(CountCandlesObject), L_DrawingNames.COUNT_CANDLES_TITLE, null, null);
        }

        #endregion [Count]

        #region [MarketDepth]

        /// <summary>
        /// Toggles the market depth annotation. The screen's IsMarketDepthAnnotationShown flag is
        /// flipped first, the matching Show or Hide call is made from the new value, and the
        /// toolbar button is then set from that flag, so the button and the annotation agree after
        /// each click.
        /// </summary>
        public void MBI_ShowHideMarketDepth_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
            {
                if (chartCenterToolbar.MarketDepthToolBarButton.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.MARKET_DEPTH_TOOLBAR_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.MARKET_DEPTH_TOOLBAR_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }
            else if (sender is FlatContextMenuSubItem)
            {
                if (chartCenterToolbar.MarketDepthToolBarButton.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.MARKET_DEPTH_CONTEXT_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.MARKET_DEPTH_CONTEXT_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }

            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.IsMarketDepthAnnotationShown = !chartCenter.ActiveChartScreen.IsMarketDepthAnnotationShown;

                if (chartCenter.ActiveChartScreen.IsMarketDepthAnnotationShown)
                {
                    chartCenter.ActiveChartScreen.ShowMarketDepthAnnotation();
                }
                else
                {
                    chartCenter.ActiveChartScreen.HideMarketDepthAnnotation();
                }
                chartCenterToolbar.MarketDepthToolBarButton.Checked = chartCenter.ActiveChartScreen.IsMarketDepthAnnotationShown;
            }
        }
        #endregion [MarketDepth]

        #region [Trading Positions]

        /// <summary>
        /// Flips IsPositionsShown on the active screen without logging or updating the toolbar. The
        /// tick image for this item is set from the flag the next time the trading settings
        /// drop-down opens.
        /// </summary>
        public void MBI_ShowHideTradingPositions_Click(object sender, EventArgs e)
        {
            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.IsPositionsShown = !chartCenter.ActiveChartScreen.IsPositionsShown;
            }
        }

        #endregion [Trading Positions]

        #region [Trading Orders]
        /// <summary>
        /// Works like the positions handler, but for IsOrdersShown; its menu tick is refreshed when
        /// the trading settings drop-down opens.
        /// </summary>
        public void MBI_ShowHideTradingOrders_Click(object sender, EventArgs e)
        {
            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.IsOrdersShown = !chartCenter.ActiveChartScreen.IsOrdersShown;
            }
        }
        #endregion [Trading Orders]

        #region [Trading Transactions]
        /// <summary>
        /// Flips IsTransactionShown. Whether this item is visible at all is decided by
        /// BrokersController each time the trading settings drop-down opens.
        /// </summary>
        public void MBI_ShowHideTradingTransactions_Click(object sender, EventArgs e)
        {
            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.IsTransactionShown = !chartCenter.ActiveChartScreen.IsTransactionShown;
            }
        }
        #endregion [Trading Transactions]

        #region [SmartOrders]
        /// <summary>
        /// Flips IsSmartOrdersOnChartShown. The menu item is visible only when smart orders are
        /// supported and shown on the chart, as set in the trading settings drop-down.
        /// </summary>
        public void MBI_ShowHideSmartOrders_Click(object sender, EventArgs e)
        {
            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.IsSmartOrdersOnChartShown = !chartCenter.ActiveChartScreen.IsSmartOrdersOnChartShown;
            }
        }
        #endregion [SmartOrders]

        #region [Volume]

        /// <summary>
        /// Toggles overlay volume: the chart's ShowOverlayVolume is flipped and the toolbar button
        /// copies it. No reload or redraw is called here.
        /// </summary>
        public void MBI_Volume_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
            {
                if (chartCenterToolbar.VolumeToolBarButton.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.OVERLAY_VOLUME_TOOLBAR_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.OVERLAY_VOLUME_TOOLBAR_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }
            else if (sender is FlatContextMenuSubItem)
            {
                if (chartCenterToolbar.VolumeToolBarButton.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.OVERLAY_VOLUME_CONTEXT_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.OVERLAY_VOLUME_CONTEXT_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }

            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenter.ActiveChartScreen.calsaNorControlMain.ShowOverlayVolume = !chartCenter.ActiveChartScreen.calsaNorControlMain.ShowOverlayVolume;
                chartCenterToolbar.VolumeToolBarButton.Checked = chartCenter.ActiveChartScreen.calsaNorControlMain.ShowOverlayVolume;
            }
        }

        #endregion [Volume]

        #region [Announcement]

        /// <summary>
        /// Toggles company announcements. As in the move-chart handler, the button is flipped first
        /// and the chart option is copied from it. Turning the option on requests announcements for
        /// the screen's CompanySymbol, passing the screen as the target. Turning it off calls
        /// PlotAnnotationToChart with the option already false and then redraws.
        /// </summary>
        public void MBI_ShowCompanyAnnouncement_Click(object sender, EventArgs e)
        {
            if (sender is FlatToolbarItem)
            {
                if (chartCenterToolbar.AnnouncementdropDownButton.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.COMPANY_ANNOUNCEMENT_TOOLBAR_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.COMPANY_ANNOUNCEMENT_TOOLBAR_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }
            else if (sender is FlatContextMenuSubItem)
            {
                if (chartCenterToolbar.AnnouncementdropDownButton.Checked)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.COMPANY_ANNOUNCEMENT_CONTEXT_ITEM_CHECKED, string.Empty, string.Empty);
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.COMPANY_ANNOUNCEMENT_CONTEXT_ITEM_UNCHECKED, string.Empty, string.Empty);
                }
            }

            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                chartCenterToolbar.AnnouncementdropDownButton.Checked =
                !chartCenterToolbar.AnnouncementdropDownButton.Checked;
                chartCenter.ActiveChartScreen.calsaNorControlMain.ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation = chartCenterToolbar.AnnouncementdropDownButton.Checked;

                if (chartCenter.ActiveChartScreen.calsaNorControlMain.ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation)
                {
                    Services.Announcements.ChartAnnouncementsService.Instance.GetCompanyAnnouncements(chartCenter.ActiveChartScreen.CompanySymbol, chartCenter.ActiveChartScreen);
                }
                else
                {
                    chartCenter.ActiveChartScreen.calsaNorControlMain.Annotations.PlotAnnotationToChart();
                    chartCenter.ActiveChartScreen.calsaNorControlMain.ChartWinControl1.NeedRedraw();
                }
            }
        }

        #endregion [Announcement]

        #region [AutoTools]
        #region [XABCD]
        /// <summary>
        /// Logs the XABCD recognition click as a context item whatever the sender, then adds an
        /// XABCDDetectionObject drawing with its title.
        /// </summary>
        public void MBI_SmartTools_XABCD_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.XABCD_RECOGNITION_CONTEXT_ITEM_CLICKED, string.Empty, string.Empty);

            AddTechnicalDrawing(typeof(XABCDDetectionObject), L_DrawingNames.XABCD_TITLE, null, null);
        }

        #endregion [XABCD]

        #region [ABCD]
        /// <summary>
        /// Takes the same steps as the XABCD handler, with ABeqCDDetectionObject and the ABCD
        /// title.
        /// </summary>
        public void MBI_SmartTool_ABCD_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ABEQCD_RECOGNITION_CONTEXT_ITEM_CLICKED, string.Empty, string.Empty);

            AddTechnicalDrawing(typeof(ABeqCDDetectionObject), L_DrawingNames.ABCD_TITLE, null, null);
        }
        #endregion [ABCD]

        #region [Harmonics]
        /// <summary>
        /// Opens the harmonics collection form for the active chart, keeping a single form in
        /// collectHarmonicsForm. If that form is visible, it is only brought to the front. If it
        /// exists but is hidden, it is reused. If it is null or disposed, a new one is made.
        /// SetChart runs before Show, so the form receives the current chart before it is shown.
        /// </summary>
        public void MBI_SmartTool_Harmonics_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.HARMONIC_RECOGNITION_CONTEXT_ITEM_CLICKED, string.Empty, string.Empty);

            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                // A visible form returns here without SetChart. If the active chart has changed,
                // clicking again brings the form forward but does not rebind it.
                if (collectHarmonicsForm != null && !collectHarmonicsForm.IsDisposed && collectHarmonicsForm.Visible)
                {
                    collectHarmonicsForm.BringToFront();
                    return;
                }

                if (collectHarmonicsForm == null || collectHarmonicsForm.IsDisposed)
                {
                    collectHarmonicsForm = new CollectHarmonicsForm();
                }

                collectHarmonicsForm.SetChart(chartCenter.ActiveChartScreen.calsaNorControlMain);
                // Show(chartCenter) makes chartCenter the owner, so the form is modeless and stays
                // above its owner window.
                collectHarmonicsForm.Show(chartCenter);
                // The location is set after Show, which places the form 50 px from the right edge
                // of chartCenter's screen and centres it vertically. For example, with screen bounds X
                // 0..1920 and Y 0..1080 and a 400x300 form, the position is (1920-400-50,
                // 0+540-150) = (1470, 390).
                collectHarmonicsForm.Location = new Point(Screen.FromControl(chartCenter).Bounds.Right - collectHarmonicsForm.Width - 50, Screen.FromControl(chartCenter).Bounds.Y + Screen.FromControl(chartCenter).Bounds.Height / 2 - collectHarmonicsForm.Height / 2);
            }
        }
        #endregion [Harmonics]

        #region [Patterns]
        /// <summary>
        /// Opens the chart pattern search form, using searchChartForm with the same reuse rules as
        /// the harmonics form. The action is logged before the check, so a click with no active
        /// screen is still recorded.
        /// </summary>
        public void MBI_SmartTool_Patterns_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.PATTERNS_RECOGNITION_CONTEXT_ITEM_CLICKED, string.Empty, string.Empty);

            if (chartCenter.ActiveChartScreen == null)
            {
                return;
            }

            if (searchChartForm != null && !searchChartForm.IsDisposed && searchChartForm.Visible)
            {
                searchChartForm.BringToFront();
                return;
            }

            // A hidden form that is not disposed is reused with its earlier state; only a null or
            // disposed one is replaced.
            if (searchChartForm == null || searchChartForm.IsDisposed)
            {
                searchChartForm = new SearchChartForm();
            }

            searchChartForm.SetChart(chartCenter.ActiveChartScreen.calsaNorControlMain);
            searchChartForm.Show(chartCenter);
            // Uses the same placement as the harmonics form: 50 px from the right edge of
            // chartCenter's screen, centred vertically, applied after Show.
            searchChartForm.Location = new Point(Screen.FromControl(chartCenter).Bounds.Right - searchChartForm.Width - 50, Screen.FromControl(chartCenter).Bounds.Y + Screen.FromControl(chartCenter).Bounds.Height / 2 - searchChartForm.Height / 2);
        }
        #endregion [Patterns]
        #endregion [AutoTools]

        #region Trading Settings in TradingMenu
        /// <summary>
        /// Refreshes the trading settings menu before it opens. For each of the four items, the
        /// image and hover image are first cleared and then set to the theme's tick image only when
        /// the active screen's flag is true. This removes a tick left from an earlier opening, and
        /// with no active screen all four end up without a tick.
        /// </summary>
        public void MBI_Extra_TradingSettings_DropDownOpening(object sender, EventArgs e)
        {
            chartCenterToolbar.MenuItemShowPositions.ItemImage = null;
            chartCenterToolbar.MenuItemShowPositions.ItemHoverImage = null;
            if (chartCenter.ActiveChartScreen != null && chartCenter.ActiveChartScreen.IsPositionsShown)
            {
                chartCenterToolbar.MenuItemShowPositions.ItemImage = ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
                chartCenterToolbar.MenuItemShowPositions.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
            }

            chartCenterToolbar.MenuItemShowOrders.ItemImage = null;
            chartCenterToolbar.MenuItemShowOrders.ItemHoverImage = null;
            if (chartCenter.ActiveChartScreen != null && chartCenter.ActiveChartScreen.IsOrdersShown)
            {
                chartCenterToolbar.MenuItemShowOrders.ItemImage = ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
                chartCenterToolbar.MenuItemShowOrders.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
            }

            chartCenterToolbar.MenuItemShowTransactions.ItemImage = null;
            chartCenterToolbar.MenuItemShowTransactions.ItemHoverImage = null;
            if (chartCenter.ActiveChartScreen != null && chartCenter.ActiveChartScreen.IsTransactionShown)
            {
                chartCenterToolbar.MenuItemShowTransactions.ItemImage = ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
                chartCenterToolbar.MenuItemShowTransactions.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
            }
            // Visibility is set again on every opening, so a change in BrokersController shows the
            // next time the menu opens.
            chartCenterToolbar.MenuItemShowTransactions.Visible = BrokersController.ShowTransactionsOnChart();

            chartCenterToolbar.MenuItemShowSmartOrders.ItemImage = null;
            chartCenterToolbar.MenuItemShowSmartOrders.ItemHoverImage = null;
            if (chartCenter.ActiveChartScreen != null && chartCenter.ActiveChartScreen.IsSmartOrdersOnChartShown)
            {
                chartCenterToolbar.MenuItemShowSmartOrders.ItemImage = ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
                chartCenterToolbar.MenuItemShowSmartOrders.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage;
            }
            // ShowSmartOrdersOnChart is consulted only when smart orders are supported; otherwise
            // the item is hidden.
            chartCenterToolbar.MenuItemShowSmartOrders.Visible = BrokersController.IsSmartOrderSupported() ? BrokersController.ShowSmartOrdersOnChart() : false;
        }
        #endregion

        #region Compare With
        /// <summary>
        /// Prepares the compare-with drop-down. A new help image is attached to the general indices
        /// item on each opening. Its click handler is subscribed here and removed in
        /// MBI_CompareWith_DropDownClosed, so the pair keeps a single subscription as long as each
        /// opening is followed by a close.
        /// </summary>
        public void MBI_CompareWith_DropDownOpening(object sender, EventArgs e)
        {
            chartCenterToolbar.MenuItemCompareWithGeneralIndices.CustomPurposeImage = new CustomPurposeImage();
            chartCenterToolbar.MenuItemCompareWithGeneralIndices.CustomPurposeImage.InactiveImage = Main.CurrentTheme.Help_Media_Icon;
            chartCenterToolbar.MenuItemCompareWithGeneralIndices.CustomPurposeImage.HighlightedImage = Main.CurrentTheme.Help_Highlighted_Media_Icon;
            chartCenterToolbar.MenuItemCompareWithGeneralIndices.OnCustomPurposeImageClickEvent += MBI_CompareWithGeneralIndex_HelpImage_Click;

            if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
            {
                // The items are cleared and added back in a fixed order: general indices, other
                // symbols, a separator, then stock cash index. With no active screen the list is
                // left as it was after the last opening.
                chartCenterToolbar.AddComparisonChartButton.DropDownItems.Clear();
                chartCenterToolbar.AddComparisonChartButton.DropDownItems.Add(this.chartCenterToolbar.MenuItemCompareWithGeneralIndices);
                chartCenterToolbar.AddComparisonChartButton.DropDownItems.Add(this.chartCenterToolbar.MenuItemCompareWithOtherSymbols);
                chartCenterToolbar.AddComparisonChartButton.AddSeparator();
                chartCenterToolbar.AddComparisonChartButton.DropDownItems.Add(this.chartCenterToolbar.MenuItemCompareWithStockCashIndex);
            }
        }

        /// <summary>
        /// Removes the help image handler added on opening. In C#, removing a handler that is not
        /// subscribed has no effect.
        /// </summary>
        public void MBI_CompareWith_DropDownClosed(object sender, EventArgs e)
        {
            chartCenterToolbar.MenuItemCompareWithGeneralIndices.OnCustomPurposeImageClickEvent -= MBI_CompareWithGeneralIndex_HelpImage_Click;
        }

        /// <summary>
        /// Adds a general index indicator to the active chart. For the toolbar log this handler
        /// checks FlatToolbarSubItem rather than FlatToolbarItem. Any exception from logging or
        /// from adding the indicator is caught and logged, so it does not escape the click event.
        /// </summary>
        public void MBI_CompareWithGeneralIndex_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender is FlatToolbarSubItem)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.COMPARE_WITH_GENERAL_INDICES_TOOLBAR_ITEM_CLICKED, string.Empty, string.Empty);
                }
                else if (sender is FlatContextMenuSubItem)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.COMPARE_WITH_GENERAL_INDICES_CONTEXT_MENU_CLICKED, string.Empty, string.Empty);
                }

                if (chartCenter.ActiveChartScreen != null && !chartCenter.ActiveChartScreen.IsDisposed)
                {
                    chartCenter.ActiveChartScreen.calsaNorControlMain.TickerChartControl_Indicators.AddIndicatorDetectAreaAndShowPropertiesWindows((int)IndTools.EIndType.GeneralIndex);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

    }
}
