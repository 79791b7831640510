/*
 * Refreshes the chart context menu's items from current state: the active chart screen, the magnet
 * setting on the technical drawings toolbar, feature authorization and the broker connection. Each
 * Handle method covers one group of menu items and reads chartCenter.ActiveChartScreen, so an
 * active screen must exist when any of them runs. The alert method hit-tests the drawing under the
 * stored mouse position to choose between a plain price alert and a trend alert bound to that
 * drawing. The template method clears and rebuilds its submenu on each call.
 */
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive_Properties;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLive.Services;
using TickerChartLive.Services.Markets;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.TextTranslation;
using AuthorizationService = Common.AuthorizationService;
using FeatureType = Common.FeatureType;

namespace TickerChartLive.Views.Controls.ChartToolBars
{
    // Inside the namespace, so that it is found before the namespace TickerChartLive.Resources.
    using Resources = TickerChartLive.Language.Resources;

    public partial class ChartCenterToolBarsAndCMControl
    {
        /// <summary>
        /// Sets up the broker buy/sell item, then puts a tick image on each of the four show/hide
        /// items in the advanced options whose layer is currently shown on the chart.
        /// </summary>
        void HandleContextMenuTradingItemsState()
        {
            // The price is set before the checks, so it stays current even when the item ends up
            // hidden.
            this.chartCenterContextMenu.ContextMenuChart.ContextMenuSymbol_BrokerBuyAndSell.Price
                = this.chartCenter.ActiveChartScreen.FormattedPrice;

            // Both items start hidden so that a symbol failing a check does not keep the
            // visibility left by an earlier symbol.
            this.chartCenterContextMenu.ContextMenuChart.ContextMenuSymbol_BrokerBuyAndSell.Visible = false;
            this.chartCenterContextMenu.ContextMenuChart.ContextMenuSymbol_BrokerBuyAndSell_Separator.Visible = false;

            // The && chain stops at the first failing check, so the broker calls run only once
            // company info exists and Trading is authorized.
            if (MarketsInfoService.Instance.GetCompanyInfo(this.chartCenter.ActiveChartScreen.CompanySymbol) != null
                && AuthorizationService.Instance.IsAuthorized(FeatureType.Trading)
                && BrokersController.IsConnectedWithBroker()
                && BrokersController.IsCompanyIsAllowedToTrade(this.chartCenter.ActiveChartScreen.CompanySymbol))
            {
                this.chartCenterContextMenu.ContextMenuChart.ContextMenuSymbol_BrokerBuyAndSell.Symbol
                  = this.chartCenter.ActiveChartScreen.CompanySymbol;

                this.chartCenterContextMenu.ContextMenuChart.ContextMenuSymbol_BrokerBuyAndSell.Visible = true;
                this.chartCenterContextMenu.ContextMenuChart.ContextMenuSymbol_BrokerBuyAndSell_Separator.Visible = true;             
            }

            #region Advance Options
            // Both ItemImage and ItemHoverImage are set for each option, and set to null when the
            // layer is hidden, so neither the normal nor the hover state keeps a stale tick.
            bool isTradingPositionsShown = this.chartCenter.ActiveChartScreen.IsPositionsShown;
            this.chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_ShowHideTradingPositions
                .ItemImage = isTradingPositionsShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            this.chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_ShowHideTradingPositions
                .ItemHoverImage = isTradingPositionsShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;

            bool isTradingOrdersShown = this.chartCenter.ActiveChartScreen.IsOrdersShown;
            this.chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_ShowHideTradingOrders
                .ItemImage = isTradingOrdersShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            this.chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_ShowHideTradingOrders
                .ItemHoverImage = isTradingOrdersShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;

            bool isTradingTransactionShown = this.chartCenter.ActiveChartScreen.IsTransactionShown;
            this.chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_ShowHideTradingTransactions
                .ItemImage = isTradingTransactionShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            this.chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_ShowHideTradingTransactions
                .ItemHoverImage = isTradingTransactionShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;

            bool isTradingSmartOrdersShown = this.chartCenter.ActiveChartScreen.IsSmartOrdersOnChartShown;
            this.chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_ShowHideSmartOrders
                .ItemImage = isTradingSmartOrdersShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            this.chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_ShowHideSmartOrders
                .ItemHoverImage = isTradingSmartOrdersShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            #endregion Advance Options
        }

        /// <summary>
        /// Mirrors the toolbar's MagnetActive into the menu item: checked with the VeryStrong image
        /// when active, unchecked with the Without image otherwise, using the same image for normal
        /// and hover.
        /// </summary>
        void HandleContextMenuMagentItemsState()
        {
            this.chartCenterContextMenu.ContextMenuChart._MBI_TechnicalDrawings_Magnet.Checked
                = this.chartCenterToolbar.TechnicalDrawingsToolbarCtr.MagnetActive;

            if (this.chartCenterToolbar.TechnicalDrawingsToolbarCtr.MagnetActive)
            {
                this.chartCenterContextMenu.ContextMenuChart._MBI_TechnicalDrawings_Magnet.Image
                    = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Magnet_VeryStrong;
                this.chartCenterContextMenu.ContextMenuChart._MBI_TechnicalDrawings_Magnet.ItemHoverImage
                    = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Magnet_VeryStrong;
            }
            else
            {
                this.chartCenterContextMenu.ContextMenuChart._MBI_TechnicalDrawings_Magnet.Image
                    = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Magnet_Without;
                this.chartCenterContextMenu.ContextMenuChart._MBI_TechnicalDrawings_Magnet.ItemHoverImage
                    = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Magnet_Without;
            }
        }

        void HandleContextMenuAlertItemsState()
        {
            // The label joins the translated "Add ", "Alert for", a space, the formatted price and
            // "...".
            this.chartCenterContextMenu.ContextMenuChart._MBI_Add_Alert.ItemText =
                TcTextTranslation.ArabizingFormText(Resources.of("Add "), 237) +
                    Resources.of("Alert for") + " " + this.chartCenter.ActiveChartScreen.FormattedPrice + Resources.of("...");

            // PointToClient turns the stored screen position into ChartWinControl1 client
            // coordinates, the space passed to GetObjectAt.
            Point o_PointMouse = this.chartCenter.ActiveChartScreen.tickerChartControl.ChartWinControl1.PointToClient(this.chartCenter.CurrentMousePosition);
            // GetObjectAt returns the drawing at that point, or null, and reports through b_IsTick
            // whether the hit was a tick; the check below treats a tick hit the same as no
            // drawing.
            bool b_IsTick = false; RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject o_LastObject =
                this.chartCenter.ActiveChartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.GetObjectAt(o_PointMouse.X,
                o_PointMouse.Y, out b_IsTick);


            // Default state: the plain alert shows only with Alert authorization, and the trend
            // alert is hidden with its Tag cleared so that a drawing from an earlier hit is not
            // carried over.
            this.chartCenterContextMenu.ContextMenuChart._MBI_Add_Alert.Visible = AuthorizationService.Instance.IsAuthorized(FeatureType.Alert);
            this.chartCenterContextMenu.ContextMenuChart._MBI_Add_TrendAlert.Visible = false;
            this.chartCenterContextMenu.ContextMenuChart._MBI_Add_TrendAlert.Tag = null;

            // Only a non-tick drawing that allows alerts swaps the plain alert for the trend
            // alert.
            if (o_LastObject != null && !b_IsTick && o_LastObject.IsAllowedToHaveAlert)
            {
                this.chartCenterContextMenu.ContextMenuChart._MBI_Add_Alert.Visible = false;
                this.chartCenterContextMenu.ContextMenuChart._MBI_Add_TrendAlert.Visible = true;
                // The menu item's Tag carries the drawing that was hit.
                this.chartCenterContextMenu.ContextMenuChart._MBI_Add_TrendAlert.Tag = o_LastObject;

                // Edit mode needs the drawing's Tag to be exactly clsAlertInfo; the exact type
                // comparison means a subclass does not count.
                bool IsEditMode = (o_LastObject.Tag != null) && (o_LastObject.Tag.GetType() == typeof(clsAlertInfo));
                // The display name comes from the drawing's full type name together with its
                // InitMethod.
                string TrendDrawingName = Services.Alerts.AlertsService.GetTrendDrawingName(
                    o_LastObject.GetType().ToString(), o_LastObject.InitMethod);

                // For example, in edit mode with a name such as "Trend Line", the untranslated
                // pieces give "Edit Trend Line Alert..."; otherwise the text starts with "Add ".
                this.chartCenterContextMenu.ContextMenuChart._MBI_Add_TrendAlert.ItemText =
                    string.Format(TcTextTranslation.ArabizingFormText("{0} {1}...", IsEditMode ? 287 : 286), Resources.of(IsEditMode ? "Edit " : "Add "), Resources.of(TrendDrawingName + " Alert"));
            }
        }

        /// <summary>
        /// Clearing first keeps repeated calls from stacking duplicate recent-template entries; the
        /// static maintenance call runs before AddChartTemplatesItems(true) rebuilds the list.
        /// </summary>
        void HandleContextMenuChartTemplatesItemsState()
        {
            this.chartCenterContextMenu.ContextMenuChart._MBI_ChartTemplates_Recent.MenuItems.Clear();
            Views.Screens.Chart.ChartScreen.MaintainLastLoadedChartTemplatesProperty();
            AddChartTemplatesItems(true);
        }

        /// <summary>
        /// Checks the extended-session item when the chart's session type is Extended, and enables
        /// it only when IsExtendedSessionAllowed returns true.
        /// </summary>
        void HandleContextMenuTradingSessionItemState()
        {
            this.chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_ExtendedTradingSession.Checked = this.chartCenter.ActiveChartScreen.tickerChartControl.ChartWinControl1.TradingSessionType == Common.SessionTradingHours.MarketTradingSessionType.Extended;
            this.chartCenterContextMenu.ContextMenuChart._MBI_AdvanceOptions_ExtendedTradingSession.Enabled = IsExtendedSessionAllowed();
        }
    }
}
