/*
 * Builds a theme-styled "open in new screen" submenu for one symbol and, when an entry is clicked,
 * opens the matching dockable screen for that symbol. The constructor builds every entry once,
 * each through AddMenuSubItem, which styles it from the current theme, adds it to a parent item
 * and wires its click handler; entries directly under this item also get a FeatureType. The Symbol
 * property is the shared state: callers set it, and each click handler reads it at click time to
 * build a screen-parameter object for DockableScreensService. Each time the drop-down opens, an
 * index check hides the trade and liquidity entries for index symbols and shows them again for
 * other symbols. Exceptions raised while constructing or building the menu are logged, not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.TickerTape;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.CompanyAnalysis;
using TickerChartLive.Views.Screens.CompanyAnnouncements;
using TickerChartLive.Views.Screens.CompanyStrategyReport;
using TickerChartLive.Views.Screens.CompanyTradeSummary;
using TickerChartLive.Views.Screens.CompanyTrades;
using TickerChartLive.Views.Screens.DetailedQuote;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using TickerChartLive.Views.Screens.HistoricalLiquidity;
using TickerChartLive.Views.Screens.InstantLiquidity;
using TickerChartLive.Views.Screens.MarketDepth;
using TickerChartLive.Views.Screens.MyScreen;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ContextMenu
{
    public class OpenInScreenContextMenuItemControl : FlatContextMenuSubItem
    {
        /// <summary>
        /// Component container created by InitializeComponent and disposed in Dispose when
        /// disposing is true.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Backing field for Symbol; read by the DropDownOpening handler and by every click handler
        /// when they run, so one menu instance serves whatever symbol was last assigned.
        /// </summary>
        private string symbol;
        private AutoLinkColor autoLink;
        /// <summary>
        /// The entry fields are kept so the DropDownOpening handler can toggle their visibility
        /// after the menu is built; they stay null until BuildContextMenuSymbol assigns them.
        /// </summary>
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_MyScreen;
        private FlatMenuStripSeparator contextMenuStrip_OpenInScreen_Seperator_GeneralScreens;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_DetailedQuote;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_Chart;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_ChartCenter;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_MarketDepthOrder;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_MarketDepthPrice;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_CompanyStrategyReport;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_CompanyTrades;
        /// <summary>
        /// Parent entry with no click handler of its own; its three children below each open the
        /// trades summary screen with a different summary type.
        /// </summary>
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_TradesSummary;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_TradesSummary_Trades;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_TradesSummary_Volume;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_TradesSummary_Value;
        /// <summary>
        /// Parent entry with no click handler; its Time and Price children open the instant
        /// liquidity screen in the matching mode.
        /// </summary>
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_InstantLiquidity;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_InstantLiquidity_Price;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_InstantLiquidity_Time;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_HistoricalLiquidity;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_FinancialReports;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_CompanyAnnouncements;
        private FlatContextMenuSubItem contextMenuSymbol_OpenScreen_CompanyAnalysis;

        /// <summary>
        /// Builds the full submenu at construction, so entries exist before any caller sets Symbol
        /// or opens the menu.
        /// </summary>
        public OpenInScreenContextMenuItemControl()
        {
            try
            {
                InitializeComponent();
                // Must run before the DropDownOpening subscription, because that handler reads the
                // entry fields this call fills in.
                BuildContextMenuSymbol();
                DropDownOpening += new System.EventHandler(ctrl_ContextMenuItem_OpenInScreen_DropDownOpening);
                // The item's own text colour comes from the main-menu item theme value, while its
                // children use the sub-item colours set in AddMenuSubItem.
                TextColor = Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor;
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the control can still be created with a partly
                // built submenu.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Disposes the component container only on explicit disposal, not on the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                        components.Dispose();
                }
            }
            finally
            {
                // Placed in finally so the base class is disposed even if disposing the container
                // throws.
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Fills this item with entries in display order, because AddMenuSubItem appends each new
        /// entry to its parent's MenuItems. Entries placed directly under this item are given a
        /// FeatureType; the nested trades-summary and liquidity children are not.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            try
            {
                // Sets the caption of this item itself; the numeric second argument is passed
                // through to the translation service unchanged.
                ItemText = TcTextTranslation.ArabizingFormText("9_OPEN IN NEW SCREEN", 50);

                // The "my screen" entry is added first and is separated from the other screen
                // entries by the separator that follows.
                contextMenuSymbol_OpenScreen_MyScreen = AddMenuSubItemWithFeatureType(this, TcTextTranslation.ArabizingFormText("27_OPEN IN MY SCREEN", 87), Main.CurrentTheme.MyScreen_SmallImage, null, ContextMenuSymbol_OpenScreenItem_MyScreen_Click, FeatureType.MyScreen);

                contextMenuStrip_OpenInScreen_Seperator_GeneralScreens = AddSeparator();
                contextMenuSymbol_OpenScreen_DetailedQuote = AddMenuSubItemWithFeatureType(this, TcTextTranslation.ArabizingFormText("48_DETAILED QUOTE", 8), Main.CurrentTheme.MarketWatch_ContextMenu_OpenDetailedQuoteImage, null, ContextMenuSymbol_OpenScreenItem_DetailedQuote_Click, FeatureType.DetailedQuoteScreenAccess);
                contextMenuSymbol_OpenScreen_Chart = AddMenuSubItemWithFeatureType(this, TcTextTranslation.ArabizingFormText("49_CHART", 6), Main.CurrentTheme.MarketWatch_ContextMenu_OpenChartImage, null, ContextMenuSymbol_OpenScreenItem_Chart_Click, FeatureType.TradingChartScreen);
                contextMenuSymbol_OpenScreen_ChartCenter = AddMenuSubItemWithFeatureType(this, TcTextTranslation.ArabizingFormText("226_CHART CENTER", 51), Main.CurrentTheme.MainMenu_Toolbar_Tools_ChartCenter, null, ContextMenuSymbol_OpenScreenItem_ChartCenter_Click, FeatureType.ChartCenterAccess);
                contextMenuSymbol_OpenScreen_MarketDepthOrder = AddMenuSubItemWithFeatureType(this, TcTextTranslation.ArabizingFormText("51_MARKET DEPTH BY ORDER", 9), Main.CurrentTheme.MarketWatch_ContextMenu_OpenMarketDepthImage, null, ContextMenuSymbol_OpenScreenItem_MarketDepthOrder_Click, FeatureType.MarketDepthByOrderAccess);
                contextMenuSymbol_OpenScreen_MarketDepthPrice = AddMenuSubItemWithFeatureType(this, TcTextTranslation.ArabizingFormText("52_MARKET DEPTH BY PRICE", 10), Main.CurrentTheme.MarketWatch_ContextMenu_OpenMarketDepthByPriceImage, null, ContextMenuSymbol_OpenScreenItem_MarketDepthPrice_Click, FeatureType.MarketDepthByPriceAccess);
                contextMenuSymbol_OpenScreen_CompanyStrategyReport = AddMenuSubItemWithFeatureType(this, TcTextTranslation.ArabizingFormText("54_تفاصيل حالة الشركة", 89), Main.CurrentTheme.MarketWatch_ContextMenu_OpenTechnicalStrategyReports, null, ContextMenuSymbol_OpenScreenItem_CompanyStrategyReport_Click, FeatureType.IndividualCompanyAlertAccess);
                contextMenuSymbol_OpenScreen_CompanyTrades = AddMenuSubItemWithFeatureType(this, TcTextTranslation.ArabizingFormText("50_شراء و بيع", 7), Main.CurrentTheme.MarketWatch_ContextMenu_OpenCompanyTradesImage, null, ContextMenuSymbol_OpenScreenItem_CompanyTrades_Click, FeatureType.TradesAccess);
                // Passes a null handler so clicking the parent does nothing, and it serves only as
                // a container for the three summary children added just after it.
                contextMenuSymbol_OpenScreen_TradesSummary = AddMenuSubItemWithFeatureType(this, TcTextTranslation.ArabizingFormText("55_ملخص صفقات الشركة", 52), Main.CurrentTheme.MarketWatch_ContextMenu_OpenTradesSummaryImage, null, null, FeatureType.TradesSummaryAccess);
                // Uses plain AddMenuSubItem with the trades summary entry as parent, so this child
                // is nested one level deeper and gets no FeatureType.
                contextMenuSymbol_OpenScreen_TradesSummary_Trades = AddMenuSubItem(contextMenuSymbol_OpenScreen_TradesSummary, TcTextTranslation.ArabizingFormText("135_الصفقات", 53), null, null, ContextMenuSymbol_OpenScreenItem_TradesSummary_Trades_Click);
                contextMenuSymbol_OpenScreen_TradesSummary_Volume = AddMenuSubItem(contextMenuSymbol_OpenScreen_TradesSummary, TcTextTranslation.ArabizingFormText("136_الكمية", 54), null, null, ContextMenuSymbol_OpenScreenItem_TradesSummary_Volume_Click);
                contextMenuSymbol_OpenScreen_TradesSummary_Value = AddMenuSubItem(contextMenuSymbol_OpenScreen_TradesSummary, TcTextTranslation.ArabizingFormText("137_القيمة", 55), null, null, ContextMenuSymbol_OpenScreenItem_TradesSummary_Value_Click);
                contextMenuSymbol_OpenScreen_InstantLiquidity = AddMenuSubItemWithFeatureType(this, TcTextTranslation.ArabizingFormText("138_السيولة اللحظية", 56), Main.CurrentTheme.MarketWatch_ContextMenu_OpenInstantLiquidityImage, null, null, FeatureType.InstantLiquidityAccess);
                // Time is added before Price, so the submenu lists the by-time option first even
                // though the fields are declared in the opposite order.
                contextMenuSymbol_OpenScreen_InstantLiquidity_Time = AddMenuSubItem(contextMenuSymbol_OpenScreen_InstantLiquidity, TcTextTranslation.ArabizingFormText("139_بالزمن", 57), null, null, ContextMenuSymbol_OpenScreenItem_InstantLiquidity_Time_Click);
                contextMenuSymbol_OpenScreen_InstantLiquidity_Price = AddMenuSubItem(contextMenuSymbol_OpenScreen_InstantLiquidity, TcTextTranslation.ArabizingFormText("140_بالسعر", 58), null, null, ContextMenuSymbol_OpenScreenItem_InstantLiquidity_Price_Click);
                contextMenuSymbol_OpenScreen_HistoricalLiquidity = AddMenuSubItemWithFeatureType(this, TcTextTranslation.ArabizingFormText("141_السيولة التاريخية - مبسطة", 0), Main.CurrentTheme.MarketWatch_ContextMenu_OpenHistoricalLiquidityImage, null, ContextMenuSymbol_OpenScreenItem_HistoricalLiquidity_Click, FeatureType.HistoricalLiquidityAccess);
                contextMenuSymbol_OpenScreen_FinancialReports = AddMenuSubItemWithFeatureType(this, TcTextTranslation.ArabizingFormText("43_FINANCIAL REPORTS", 0), Main.CurrentTheme.FinancialReportsContextMenuIcon, null, ContextMenuSymbol_FinancialReports_Click, FeatureType.FinancialReportsAccess);
                contextMenuSymbol_OpenScreen_CompanyAnnouncements = AddMenuSubItemWithFeatureType(this, TcTextTranslation.ArabizingFormText("55_ملخص صفقات الشركة", 18), Main.CurrentTheme.MarketWatch_ContextMenu_OpenCompanyAnnouncementsImage, null, ContextMenuSymbol_OpenScreenItem_CompanyAnnouncements_Click, FeatureType.AnnouncementsNews);
                // The handler opens the company analysis screen, and the FeatureType attached to
                // this entry is the one given here.
                contextMenuSymbol_OpenScreen_CompanyAnalysis = AddMenuSubItemWithFeatureType(this, TcTextTranslation.ArabizingFormText("53_CompanyAnalysis", 90), Main.CurrentTheme.MarketWatch_ContextMenu_OpenCompanyAnalysisImage, null, ContextMenuSymbol_OpenScreenItem_CompanyAnalysis_Click, FeatureType.AnnouncementsNews);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Wraps AddMenuSubItem and then stamps the returned entry with a FeatureType. If
        /// AddMenuSubItem fails and returns null, setting FeatureType throws, and the catch in
        /// BuildContextMenuSymbol logs it; entries after that point are then not built.
        /// </summary>
        private FlatContextMenuSubItem AddMenuSubItemWithFeatureType(FlatContextMenuSubItem prnt, string itemText, Image img, object pTag, EventHandler eventH, FeatureType featureType)
        {

            FlatContextMenuSubItem ret = AddMenuSubItem(prnt, itemText, img, pTag, eventH);
            ret.FeatureType = featureType;
            return ret;

        }

        /// <summary>
        /// Creates one entry styled from the current theme, attaches the optional tag and click
        /// handler, and appends it to prnt. Returns the new entry, or null if anything throws (the
        /// error is logged).
        /// </summary>
        private FlatContextMenuSubItem AddMenuSubItem(FlatContextMenuSubItem prnt, string itemText, Image img, object pTag, System.EventHandler eventH)
        {
            try
            {
                FlatContextMenuSubItem ret = new FlatContextMenuSubItem();

                ret.ItemText = itemText;
                ret.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                ret.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                ret.TextFont = Main.CurrentTheme.NormalFont;
                ret.ItemImage = img;
                // The same image is used for normal and hover states, so the icon does not change
                // when the pointer is over the entry.
                ret.ItemHoverImage = img;
                // Tag is only assigned when a value is given; every call in this class passes
                // null, so Tag keeps its default.
                if (pTag != null) ret.Tag = pTag;
                // With a null handler no click subscription is made, which is how the parent
                // entries above end up with no click action.
                if (eventH != null) ret.Click += eventH;

                // Appending to the parent's MenuItems fixes the display order: entries appear in
                // the order BuildContextMenuSymbol creates them.
                prnt.MenuItems.Add(ret);
                return ret;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            // Reached only after an exception has been logged; callers that use the result
            // directly get null.
            return null;
        }

        /// <summary>
        /// Set by the host before the menu is used; every open-screen handler passes this value
        /// into its screen parameters.
        /// </summary>
        public string Symbol { get => symbol; set => symbol = value; }
        public AutoLinkColor AutoLink { get => autoLink; set => autoLink = value; }

        /// <summary>
        /// Runs on every opening, so visibility always matches the current Symbol. For example, if
        /// Symbol is an index, isIndex is true and the company trades, trades summary and instant
        /// liquidity entries are hidden; if Symbol is later set to a non-index symbol, the next
        /// opening sets them visible again.
        /// </summary>
        private void ctrl_ContextMenuItem_OpenInScreen_DropDownOpening(object sender, System.EventArgs e)
        {
            // The check runs against the Symbol value at the moment the drop-down opens, not when
            // the symbol was assigned.
            var isIndex = MarketsInfoService.Instance.IsIndex(Symbol);
            contextMenuSymbol_OpenScreen_CompanyTrades.Visible = !isIndex;
            contextMenuSymbol_OpenScreen_TradesSummary.Visible = !isIndex;
            contextMenuSymbol_OpenScreen_InstantLiquidity.Visible = !isIndex;

            // These entries are set visible on every opening whatever the symbol type. Entries not
            // named here or above keep whatever visibility they already have.
            contextMenuSymbol_OpenScreen_MyScreen.Visible = true;
            contextMenuStrip_OpenInScreen_Seperator_GeneralScreens.Visible = true;
            contextMenuSymbol_OpenScreen_MarketDepthOrder.Visible = true;
            contextMenuSymbol_OpenScreen_MarketDepthPrice.Visible = true;
            contextMenuSymbol_OpenScreen_HistoricalLiquidity.Visible = true;
            contextMenuSymbol_OpenScreen_CompanyAnnouncements.Visible = true;
        }

        /// <summary>
        /// Each click handler follows the same pattern: build a screen-specific parameter object
        /// from Symbol and hand it to the dockable screens service, which opens the window.
        /// </summary>
        private void ContextMenuSymbol_OpenScreenItem_MyScreen_Click(object sender, System.EventArgs e)
        {
            ScreenParamsBase pScreenParams = new MyScreenParams(Symbol);
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        private void ContextMenuSymbol_OpenScreenItem_DetailedQuote_Click(object sender, System.EventArgs e)
        {
            ScreenParamsBase pScreenParams = new DetailedQuoteScreenParams(Symbol);
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        private void ContextMenuSymbol_OpenScreenItem_Chart_Click(object sender, System.EventArgs e)
        {
            ScreenParamsBase pScreenParams = new ChartScreenParams(Symbol);
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        private void ContextMenuSymbol_OpenScreenItem_FloatingChart_Click(object sender, System.EventArgs e)
        {
            if (sender.GetType() == typeof(CustomGrid))
            {
                var cg = (CustomGrid)sender;
                if (string.IsNullOrEmpty(Symbol)) return;
                var ChartScreenParamsWithIndicators = new ChartScreenParamsWithIndicators
                {
                    CompanySymbol = Symbol,
                    DockState = DockState.Float,
                    Source = IndicatorsSource.SpecificColumn,
                    Columns = new List<string>() { cg.Cols[cg.CurColIndex].Key },
                    ParentForm = cg.FindForm()
                };
                DockableScreensService.Instance.OpenDockableWindow(ChartScreenParamsWithIndicators);
            }
            else if (sender.GetType() == typeof(TickerTapeControl))
            {
                ScreenParamsBase pScreenParams = new ChartScreenParams(((TickerTapeControl)sender).ContextMenu
                    .ContextMenuSymbol_OpenScreen.Symbol);
                DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
            }
        }

        private void ContextMenuSymbol_OpenScreenItem_ChartCenter_Click(object sender, System.EventArgs e)
        {
            // Chart center, unlike the chart screen above, takes the symbol through the
            // CompanySymbol property rather than a constructor argument.
            ScreenParamsBase pScreenParams = new ChartCenterScreenParams { CompanySymbol = Symbol };
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        private void ContextMenuSymbol_OpenScreenItem_MarketDepthOrder_Click(object sender, System.EventArgs e)
        {
            // Both market depth handlers set NeedToRecaculateScreenSize to true; the other screen
            // parameters here leave it at its default.
            ScreenParamsBase pScreenParams = new MarketDepthByOrdersScreenParams { CompanySymbol = Symbol, NeedToRecaculateScreenSize = true };
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        private void ContextMenuSymbol_OpenScreenItem_MarketDepthPrice_Click(object sender, System.EventArgs e)
        {
            ScreenParamsBase pScreenParams = new MarketDepthByPriceScreenParams { CompanySymbol = Symbol, NeedToRecaculateScreenSize = true };
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        private void ContextMenuSymbol_OpenScreenItem_CompanyStrategyReport_Click(object sender, System.EventArgs e)
        {
            ScreenParamsBase pScreenParams = new CompanyStrategyReportsScreenParams(Symbol);
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        private void ContextMenuSymbol_OpenScreenItem_CompanyTrades_Click(object sender, System.EventArgs e)
        {
            ScreenParamsBase pScreenParams = new CompanyTradesScreenParams(Symbol);
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        private void ContextMenuSymbol_OpenScreenItem_TradesSummary_Trades_Click(object sender, EventArgs e)
        {
            // The three trades summary handlers differ only in the summary type they set: Trades,
            // Volume or Value.
            ScreenParamsBase pScreenParams = new CompanyTradesSummaryScreenParams(Symbol)
            {
                CompanyTradeSummaryType = CompanyTradeSummary_Type.Trades
            };
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        private void ContextMenuSymbol_OpenScreenItem_TradesSummary_Volume_Click(object sender, EventArgs e)
        {
            ScreenParamsBase pScreenParams = new CompanyTradesSummaryScreenParams(Symbol)
            {
                CompanyTradeSummaryType = CompanyTradeSummary_Type.Volume
            };
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        private void ContextMenuSymbol_OpenScreenItem_TradesSummary_Value_Click(object sender, EventArgs e)
        {
            ScreenParamsBase pScreenParams = new CompanyTradesSummaryScreenParams(Symbol)
            {
                CompanyTradeSummaryType = CompanyTradeSummary_Type.Value
            };
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        private void ContextMenuSymbol_OpenScreenItem_InstantLiquidity_Price_Click(object sender, EventArgs e)
        {
            // The Price and Time children share one screen-parameter type and differ only in
            // InstantLiquidityType: ByPrice here and ByTime below.
            ScreenParamsBase pScreenParams = new InstantLiquidityScreenParams(Symbol)
            {
                InstantLiquidityType = InstantLiquidity_Type.ByPrice
            };
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        private void ContextMenuSymbol_OpenScreenItem_InstantLiquidity_Time_Click(object sender, EventArgs e)
        {
            ScreenParamsBase pScreenParams = new InstantLiquidityScreenParams(Symbol)
            {
                InstantLiquidityType = InstantLiquidity_Type.ByTime
            };
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        /// <summary>
        /// Opens the historical liquidity screen for the current Symbol; this entry has no
        /// children, unlike the instant liquidity entry.
        /// </summary>
        private void ContextMenuSymbol_OpenScreenItem_HistoricalLiquidity_Click(object sender, System.EventArgs e)
        {
            ScreenParamsBase pScreenParams = new HistoricalLiquidityScreenParams(Symbol);
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        private void ContextMenuSymbol_OpenScreenItem_CompanyAnnouncements_Click(object sender, System.EventArgs e)
        {
            ScreenParamsBase pScreenParams = new CompanyAnnouncementsScreenParams(Symbol);
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        private void ContextMenuSymbol_OpenScreenItem_CompanyAnalysis_Click(object sender, System.EventArgs e)
        {
            ScreenParamsBase pScreenParams = new CompanyAnalysisScreenParams(Symbol);
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }

        /// <summary>
        /// Wired to the financial reports entry and opens the company financial data screen for the
        /// current Symbol.
        /// </summary>
        private void ContextMenuSymbol_FinancialReports_Click(object sender, System.EventArgs e)
        {
            ScreenParamsBase pScreenParams = new CompanyFinancialDataScreenParams(Symbol);
            DockableScreensService.Instance.OpenDockableWindow(pScreenParams);
        }
    }
}
