/*
 * Defines two toolbar category panels on the shared base: one with two community buttons, and one
 * with thirteen buttons that open per-company screens. Each InitDesign stacks buttons and
 * separators from top 0, feeding each control's Bottom into the next top. GetDefaultHeight returns
 * the last button's Bottom so the base constructor can size the panel. Company buttons build
 * screen parameters for the symbol from GetDefaultActiveSymbol and pass them to
 * DockableScreensService. The portal button formats a configured link and hands it to
 * AnalysisService.
 */
using System;
using FenvoVo;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.CompanyAnalysis;
using TickerChartLive.Views.Screens.CompanyAnnouncements;
using TickerChartLive.Views.Screens.CompanyStrategyReport;
using TickerChartLive.Views.Screens.CompanyTradeSummary;
using TickerChartLive.Views.Screens.CompanyTrades;
using TickerChartLive.Views.Screens.DetailedQuote;
using TickerChartLive.Views.Screens.FinancialStatements;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using TickerChartLive.Views.Screens.FollowTickerChartCommunity;
using TickerChartLive.Views.Screens.HistoricalLiquidity;
using TickerChartLive.Views.Screens.InstantLiquidity;
using TickerChartLive.Views.Screens.MarketDepth;
using TickerChartLive.Views.Screens.MyScreen;
using TickerChartLive_Properties;
using static ObtaRia.Main;
using static TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods;
using AppConfiguration = Common.AppConfiguration;
using FeatureType = Common.FeatureType;
using ImagedButton = FenvoVo.CustomControls.ImagedButton;
using CustomHorizentalSeparator = FenvoVo.CustomControls.CustomHorizentalSeparator;
using ServerLogger = Common.ServerLogger.ServerLogger;

namespace TickerChartLive.Views.Controls.ToolsToolBar
{
    /// <summary>
    /// Panel tagged "TCWebsiteCommunity" with a follow button and a portal button, separated by one
    /// separator.
    /// </summary>
    public class ToolbarToolsControl_Community : ToolbarToolsControl_CategoryBase
    {
        /// <summary>
        /// These controls are assigned in InitDesign, which the base constructor calls, so they
        /// exist before this class's constructor body runs and are null only if InitDesign has not
        /// run.
        /// </summary>
        private ImagedButton FollowCommunityBtn;
        private CustomHorizentalSeparator HorizSeparatore1;
        private ImagedButton CommunityBtn;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The body is empty because the base constructor already calls GetTag, InitDesign and
        /// GetDefaultHeight. Code added here would run only after the layout and height are fixed,
        /// so a change to the buttons made here would not resize the panel.
        /// </summary>
        public ToolbarToolsControl_Community(System.Windows.Forms.DockStyle dock, int width)
            : base(dock, width)
        {
        }

        /// <summary>
        /// Layout with width 40: FollowCommunityBtn spans 0 to 40, the separator 40 to 41 and
        /// CommunityBtn 41 to 81, so GetDefaultHeight gives 81.
        /// </summary>
        protected override void InitDesign()
        {
            FollowCommunityBtn = InitButton(
                CurrentTheme.MainMenu_FlatMenuItem_Image_View_Follow_Community,
                top: 0,
                tooltipText: TcTextTranslation.ArabizingFormText("Follow TCWebSite Community", 7),
                FeatureType.Community_TickerChartCommunity);
            FollowCommunityBtn.Click += FollowCommunity_Click;
            Controls.Add(FollowCommunityBtn);

            // The separator starts at the follow button's Bottom and the next button starts at the
            // separator's Bottom. Inserting a control therefore means rechaining every top that
            // follows it.
            HorizSeparatore1 = InitSeperator(FollowCommunityBtn.Bottom);
            Controls.Add(HorizSeparatore1);

            CommunityBtn = InitButton(
                CurrentTheme.MainMenu_FlatMenuItem_Image_View_Community,
                HorizSeparatore1.Bottom,
                tooltipText: TcTextTranslation.ArabizingFormText("Your unique private space in TickerChart Community", 163),
                FeatureType.Undefined);
            CommunityBtn.Click += Community_Click;
            Controls.Add(CommunityBtn);
        }

        private void FollowCommunity_Click(object sender, EventArgs e)
        {
            
            // Opens the community follow screen as a dockable window; unlike the company buttons,
            // it passes no symbol.
            DockableScreensService.Instance.OpenDockableWindow(new FollowTickerChartCommunityScreenParams());
        }

        private void Community_Click(object sender, EventArgs e)
        {
            // Any exception from formatting the link or from the service call is logged and not
            // rethrown, so a failed click does not escape the event handler.
            try
            {
                // The configured link is used as a composite format string, and its placeholder is
                // filled with "TCWebsite". A template that refers to an argument index above 0
                // makes String.Format throw FormatException, which the catch below logs.
                string analysis_Link = String.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal, "TCWebsite");
                // Only exceptions raised while this call runs on the UI thread reach the catch
                // below.
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(analysis_Link);
            }
            catch (Exception exx)
            {
                ServerLogger.Instance.LogError(exx);
            }
        }

        /// <summary>
        /// Called by the base constructor before InitializeComponent and InitDesign, so it must not
        /// read any control created in InitDesign.
        /// </summary>
        protected override string GetTag()
        {
            return "TCWebsiteCommunity";
        }

        /// <summary>
        /// Valid only after InitDesign, since CommunityBtn is null before then; the base
        /// constructor keeps that order.
        /// </summary>
        protected override int GetDefaultHeight()
        {
            return CommunityBtn.Bottom;
        }

        /// <summary>
        /// Disposes the container if one was created, then lets the base class dispose the panel
        /// and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

    }

    /// <summary>
    /// Panel tagged "Ticker" with thirteen buttons, each opening a screen for the default active
    /// symbol, and twelve separators between them.
    /// </summary>
    public class ToolbarToolsControl_Companies : ToolbarToolsControl_CategoryBase
    {
        private ImagedButton ChartBtn;
        private CustomHorizentalSeparator HorizSeparatore1;
        private ImagedButton MyScreenBtn;
        private CustomHorizentalSeparator HorizSeparatore2;
        private ImagedButton CompanyTradesBtn;
        private CustomHorizentalSeparator HorizSeparatore3;
        private ImagedButton MarketDepthByOrdersBtn;
        private CustomHorizentalSeparator HorizSeparatore4;
        private ImagedButton MarketDepthByPriceBtn;
        private CustomHorizentalSeparator HorizSeparatore5;
        private ImagedButton CompanyStrategyReportBtn;
        private CustomHorizentalSeparator HorizSeparatore6;
        private ImagedButton DetailedQuoteBtn;
        private CustomHorizentalSeparator HorizSeparatore7;
        private ImagedButton TradesSummaryBtn;
        private CustomHorizentalSeparator HorizSeparatore8;
        private ImagedButton InstantLiquidityBtn;
        private CustomHorizentalSeparator HorizSeparatore9;
        private ImagedButton HistoricalLiquidityBtn;
        private CustomHorizentalSeparator HorizSeparatore10;
        private ImagedButton CompanyFinancialDataBtn;
        private CustomHorizentalSeparator HorizSeparatore11;
        private ImagedButton AnnouncementBtn;
        private CustomHorizentalSeparator HorizSeparatore12;
        private ImagedButton CompanyAnalysisBtn;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// As in the community panel, all building happens inside the base constructor through the
        /// overridden hooks, so this body is empty.
        /// </summary>
        public ToolbarToolsControl_Companies(System.Windows.Forms.DockStyle dock, int width)
            : base(dock, width)
        {
        }

        /// <summary>
        /// Thirteen buttons and twelve one-pixel separators. With width 40 the first button ends at
        /// 40, and each later separator-and-button pair adds 41, so CompanyAnalysisBtn.Bottom and
        /// the panel height are 40 + 12 × 41 = 532. Buttons appear in the order they are created
        /// here.
        /// </summary>
        protected override void InitDesign()
        {
            ChartBtn = InitButton(
                CurrentTheme.MainMenu_FlatMenuItem_Image_Add_Chart, top: 0,
                tooltipText: TcTextTranslation.ArabizingFormText("Company Chart", 161),
                FeatureType.Chart);
            ChartBtn.Click += Chart_Click;
            Controls.Add(ChartBtn);

            HorizSeparatore1 = InitSeperator(ChartBtn.Bottom);
            Controls.Add(HorizSeparatore1);

            MyScreenBtn = InitButton(
                CurrentTheme.MyScreen_LargeImage,
                HorizSeparatore1.Bottom,
                tooltipText: TcTextTranslation.ArabizingFormText("MyScreen - Customized List of Tickers", 87),
                FeatureType.MyScreen_ShowMyScreen);
            MyScreenBtn.Click += MyScreen_Click;
            Controls.Add(MyScreenBtn);

            HorizSeparatore2 = InitSeperator(MyScreenBtn.Bottom);
            Controls.Add(HorizSeparatore2);

            CompanyTradesBtn = InitButton(
                CurrentTheme.MainMenu_FlatMenuItem_Image_Add_CompanyTrades,
                HorizSeparatore2.Bottom,
                tooltipText: TcTextTranslation.ArabizingFormText("Trades", 25),
                FeatureType.Trades);
            CompanyTradesBtn.Click += Trades_Click;
            Controls.Add(CompanyTradesBtn);

            HorizSeparatore3 = InitSeperator(CompanyTradesBtn.Bottom);
            Controls.Add(HorizSeparatore3);

            MarketDepthByOrdersBtn = InitButton(
                CurrentTheme.MainMenu_FlatMenuItem_Image_Add_MarketDepthByOrder, HorizSeparatore3.Bottom,
                tooltipText: TcTextTranslation.ArabizingFormText("Market Depth By Orders", 26),
                FeatureType.MarketDepthByOrders);
            MarketDepthByOrdersBtn.Click += MarketDepthByOrders_Click;
            Controls.Add(MarketDepthByOrdersBtn);

            HorizSeparatore4 = InitSeperator(MarketDepthByOrdersBtn.Bottom);
            Controls.Add(HorizSeparatore4);

            MarketDepthByPriceBtn = InitButton(
                CurrentTheme.MainMenu_FlatMenuItem_Image_Add_MarketDepthByPrice, HorizSeparatore4.Bottom,
                tooltipText: TcTextTranslation.ArabizingFormText("Market Depth By Price", 27),
                FeatureType.MarketDepthByPrice);
            MarketDepthByPriceBtn.Click += MarketDepthByPrice_Click;
            Controls.Add(MarketDepthByPriceBtn);

            HorizSeparatore5 = InitSeperator(MarketDepthByPriceBtn.Bottom);
            Controls.Add(HorizSeparatore5);

            CompanyStrategyReportBtn = InitButton(
                CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports, HorizSeparatore5.Bottom,
                tooltipText: TcTextTranslation.ArabizingFormText("Company's Strategy Report", 123),
                FeatureType.CompanyStrategyReport);
            CompanyStrategyReportBtn.Click += CompanyStrategyReport_Click;
            Controls.Add(CompanyStrategyReportBtn);

            HorizSeparatore6 = InitSeperator(CompanyStrategyReportBtn.Bottom);
            Controls.Add(HorizSeparatore6);

            DetailedQuoteBtn = InitButton(
                CurrentTheme.MainMenu_FlatMenuItem_Image_Add_DetailedQuote, HorizSeparatore6.Bottom,
                tooltipText: TcTextTranslation.ArabizingFormText("Detailed Quote", 28),
                FeatureType.Indices_SimpleMarketDataSummary);
            DetailedQuoteBtn.Click += DetailedQuote_Click;
            Controls.Add(DetailedQuoteBtn);

            HorizSeparatore7 = InitSeperator(DetailedQuoteBtn.Bottom);
            Controls.Add(HorizSeparatore7);

            TradesSummaryBtn = InitButton(
                CurrentTheme.MainMenu_FlatMenuItem_Image_Add_TradesSummary, HorizSeparatore7.Bottom,
                tooltipText: TcTextTranslation.ArabizingFormText("Trades Summary", 29),
                FeatureType.TradesSummary);
            TradesSummaryBtn.Click += TradeSummary_Click;
            Controls.Add(TradesSummaryBtn);

            HorizSeparatore8 = InitSeperator(TradesSummaryBtn.Bottom);
            Controls.Add(HorizSeparatore8);

            InstantLiquidityBtn = InitButton(
                CurrentTheme.MainMenu_FlatMenuItem_Image_Add_InstantLiquidity, HorizSeparatore8.Bottom,
                tooltipText: TcTextTranslation.ArabizingFormText("Instant Liquidity", 33),
                FeatureType.InstantLiquidity);
            InstantLiquidityBtn.Click += InstantLiquidity_Click;
            Controls.Add(InstantLiquidityBtn);

            HorizSeparatore9 = InitSeperator(InstantLiquidityBtn.Bottom);
            Controls.Add(HorizSeparatore9);

            HistoricalLiquidityBtn = InitButton(
                CurrentTheme.MainMenu_FlatMenuItem_Image_Add_HistoricalLiquidity, HorizSeparatore9.Bottom,
                tooltipText: TcTextTranslation.ArabizingFormText("Historical Liquidity", 0),
                FeatureType.HistoricalLiquidity);
            HistoricalLiquidityBtn.Click += HistoricalLiquidity_Click;
            Controls.Add(HistoricalLiquidityBtn);

            HorizSeparatore10 = InitSeperator(HistoricalLiquidityBtn.Bottom);
            Controls.Add(HorizSeparatore10);

            // top is passed by name and the tooltip text by position; because top is also the
            // second parameter, the arguments still bind in declared order.
            CompanyFinancialDataBtn = InitButton(
                CurrentTheme.FinancialReportsToolBarIcon, top: HorizSeparatore10.Bottom,
                TcTextTranslation.ArabizingFormText("Financial Reports", 182),
                FeatureType.Financials_FinancialsData);
            CompanyFinancialDataBtn.Click += CompanyFinancialData_Click;
            Controls.Add(CompanyFinancialDataBtn);

            HorizSeparatore11 = InitSeperator(CompanyFinancialDataBtn.Bottom);
            Controls.Add(HorizSeparatore11);

            AnnouncementBtn = InitButton(
                CurrentTheme.MainMenu_FlatMenuItem_Image_Add_CompanyAnnouncement, HorizSeparatore11.Bottom,
                tooltipText: TcTextTranslation.ArabizingFormText("Ownerships", 51),
                FeatureType.Announcement);
            AnnouncementBtn.Click += Announcement_Click;
            Controls.Add(AnnouncementBtn);

            HorizSeparatore12 = InitSeperator(AnnouncementBtn.Bottom);
            Controls.Add(HorizSeparatore12);

            CompanyAnalysisBtn = InitButton(
                CurrentTheme.MainMenu_FlatMenuItem_Image_Add_CompanyAnalysis,
                HorizSeparatore12.Bottom,
                tooltipText: TcTextTranslation.ArabizingFormText("Financial Ratios", 180),
                FeatureType.FinancialRatios);
            CompanyAnalysisBtn.Click += CompanyAnalysis_Click;
            Controls.Add(CompanyAnalysisBtn);
        }

        /// <summary>
        /// Each company handler asks GetDefaultActiveSymbol at click time, not when the panel is
        /// built, so the new screen uses whatever symbol is current when the button is pressed.
        /// </summary>
        private void Chart_Click(object sender, EventArgs e)
        {
            //open new chart screen
            var screenParams = new ChartScreenParams(GetDefaultActiveSymbol());
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        /// <summary>
        /// Same pattern as Chart_Click: build parameters for the default active symbol and open
        /// them as a dockable window.
        /// </summary>
        private void MyScreen_Click(object sender, EventArgs e)
        {
            var screenParams = new MyScreenParams(GetDefaultActiveSymbol());
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        private void Trades_Click(object sender, EventArgs e)
        {
            var screenParams = new CompanyTradesScreenParams(GetDefaultActiveSymbol());
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        private void MarketDepthByOrders_Click(object sender, EventArgs e)
        {
            var screenParams = new MarketDepthByOrdersScreenParams(GetDefaultActiveSymbol());
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        private void MarketDepthByPrice_Click(object sender, EventArgs e)
        {
            var screenParams = new MarketDepthByPriceScreenParams(GetDefaultActiveSymbol());
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        private void CompanyStrategyReport_Click(object sender, EventArgs e)
        {
            var screenParams = new CompanyStrategyReportsScreenParams(GetDefaultActiveSymbol());
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        private void DetailedQuote_Click(object sender, EventArgs e)
        {
            var screenParams = new DetailedQuoteScreenParams(GetDefaultActiveSymbol());
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        private void TradeSummary_Click(object sender, EventArgs e)
        {
            // The summary type is set to MarketTradeSummary on the parameters before the window is
            // opened, so the screen receives it together with the symbol.
            var screenParams = new CompanyTradesSummaryScreenParams(GetDefaultActiveSymbol());
            screenParams.CompanyTradeSummaryType = CompanyTradeSummary_Type.MarketTradeSummary;
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        private void InstantLiquidity_Click(object sender, EventArgs e)
        {
            // As with the trades summary, the liquidity type is fixed to MarketInstantLiquidity on
            // the parameters before they are passed on.
            var screenParams = new InstantLiquidityScreenParams(GetDefaultActiveSymbol());
            screenParams.InstantLiquidityType = InstantLiquidity_Type.MarketInstantLiquidity;
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        private void HistoricalLiquidity_Click(object sender, EventArgs e)
        {
            var screenParams = new HistoricalLiquidityScreenParams(GetDefaultActiveSymbol());
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        private void CompanyFinancialData_Click(object sender, EventArgs e)
        {
            // The financial reports button opens the company financial data screen for the default
            // active symbol.
            var screenParams = new CompanyFinancialDataScreenParams(GetDefaultActiveSymbol());
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        private void CompanyAnalysis_Click(object sender, EventArgs e)
        {
            // The button with the financial ratios tooltip opens the company analysis screen for
            // the default active symbol.
            var screenParams = new CompanyAnalysisScreenParams(GetDefaultActiveSymbol());
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        private void Announcement_Click(object sender, EventArgs e)
        {
            // The last handler follows the same pattern, building announcement screen parameters
            // for the default active symbol.
            var screenParams = new CompanyAnnouncementsScreenParams(GetDefaultActiveSymbol());
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        /// <summary>
        /// Returned to the base constructor before any button exists, so it must stay independent
        /// of the controls.
        /// </summary>
        protected override string GetTag()
        {
            return "Ticker";
        }

        /// <summary>
        /// CompanyAnalysisBtn is created last in InitDesign, so its Bottom is the full panel
        /// height. A button added after it needs this return changed, or the panel is cut short.
        /// </summary>
        protected override int GetDefaultHeight()
        {
            return CompanyAnalysisBtn.Bottom;
        }

        /// <summary>
        /// Same disposal order as the community panel: the container first, then the base control
        /// and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

    }
}
