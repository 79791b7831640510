/*
 * Builds the View drop-down of the main menu as a set of themed menu objects and stores each one
 * in an instance field of the partial class. One top-level FlatMenuItem is made first, then 27
 * FlatMenuSubItem entries and two FlatMenuStripSeparator objects. Each entry gets a caption from
 * TcTextTranslation.ArabizingFormText, colors, a font and images from Main.CurrentTheme, and, for
 * all but two of them, a Click handler. None of these objects is attached to another here; the
 * method ends with AddNeeded_ViewMenuItems, which runs only after every field has been assigned.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Common;
using FenvoVo.Menu.FlatMenu;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.MainMenu
{
    public abstract partial class MainMenuAllItemsControl : FlatMenu
    {

        /// <summary>
        /// Each call replaces every View-menu field with a newly constructed object and does not
        /// update the old ones, so anything holding a reference to an earlier item keeps that stale
        /// instance. Theme colors, fonts and images are read from Main.CurrentTheme at the moment
        /// this method runs.
        /// </summary>
        private void BuildViewItemMenu()
        {

            // The top-level entry is built first. Its look comes from the MainMenu_FlatMenuItem_*
            // theme values and Header2Font, while every entry below uses the
            // MainMenu_FlatMenuSubItem_* colors and NormalFont. Keep that split when adding items
            // so the header stays visually distinct from its entries.
            _MainMenuViewItem = new FlatMenuItem();
            // Every caption in this method comes from ArabizingFormText, called with an English
            // literal and an integer literal. Both arguments are passed unchanged, so editing
            // either one changes what the translation service is asked for.
            _MainMenuViewItem.ItemText = TcTextTranslation.ArabizingFormText("View", 130);
            _MainMenuViewItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor;
            _MainMenuViewItem.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor_MouseEnter;
            _MainMenuViewItem.TextFont = Main.CurrentTheme.Header2Font;
            _MainMenuViewItem.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View;
            _MainMenuViewItem.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MouseEnter;
            // MainMenuView_BeforeShow is subscribed to DropDownOpening, so it runs each time the
            // drop-down is about to open, not once at build time. The item is created fresh on
            // every build, so the subscription never piles up on the same object.
            _MainMenuViewItem.DropDownOpening += MainMenuView_BeforeShow;
            // Padding.Empty takes away all outer spacing around the top-level View entry, so its
            // position next to neighbouring menu headers depends only on how the FlatMenu lays it
            // out.
            _MainMenuViewItem.Margin = Padding.Empty;


            // Chart Center is the first sub-item built. It sets the pattern the other entries
            // follow: feature type, translated caption, sub-item colors, NormalFont, a normal and
            // a hover image, then a Click handler.
            _MainMenuViewItem_ChartCenter = new FlatMenuSubItem();
            // FeatureType is assigned only on some sub-items. Quant and the ten entries whose
            // names carry the MarketMovers_ or TechnicalStrategyReports_ prefix followed by a
            // specific report leave it at the FlatMenuSubItem default.
            _MainMenuViewItem_ChartCenter.FeatureType = FeatureType.Chart_Center;
            _MainMenuViewItem_ChartCenter.ItemText = TcTextTranslation.ArabizingFormText("Chart Center", 39);
            _MainMenuViewItem_ChartCenter.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_ChartCenter.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_ChartCenter.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_ChartCenter.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_ChartCenter;
            _MainMenuViewItem_ChartCenter.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_ChartCenter_MouseEnter;
            // MBIChartCenter_Activate is wired through the Click event, so the handler runs on
            // user selection and not during construction.
            _MainMenuViewItem_ChartCenter.Click += MBIChartCenter_Activate;


            // This separator and the one made for Community are only created and stored here.
            // Nothing in this method sets their look or their position relative to the entries
            // around them.
            _MainMenuViewItem_Quant_Separator = new FlatMenuStripSeparator();
            // The Quant entry is the only top-level sub-item here that does not set FeatureType.
            // Its caption, images and MBI_Quant_Activate handler are configured the same way as
            // its siblings.
            _MainMenuViewItem_Quant = new FlatMenuSubItem();
            _MainMenuViewItem_Quant.ItemText = TcTextTranslation.ArabizingFormText("PELDELIN APP Store", 143);
            _MainMenuViewItem_Quant.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_Quant.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_Quant.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_Quant.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_Quant;
            _MainMenuViewItem_Quant.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_Quant_MouseEnter;
            _MainMenuViewItem_Quant.Click += MBI_Quant_Activate;

            // The second separator is kept in its own field so it can be placed or shown
            // separately from the first one, which was stored for Quant.
            _MainMenuViewItem_Community_Separator = new FlatMenuStripSeparator();
            _MainMenuViewItem_Community = new FlatMenuSubItem();
            // The Community entry and the Follow entry built next each get their own FeatureType
            // value (Community and Follow) and their own handler, even though both captions point
            // to community features.
            _MainMenuViewItem_Community.FeatureType = FeatureType.Community;
            _MainMenuViewItem_Community.ItemText = TcTextTranslation.ArabizingFormText("Community", 163);
            _MainMenuViewItem_Community.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_Community.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_Community.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_Community.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_Community;
            _MainMenuViewItem_Community.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_Community_MouseEnter;
            _MainMenuViewItem_Community.Click += MBI_Community_Activate;

            _MainMenuViewItem_Follow_TickerChart_Community = new FlatMenuSubItem();
            _MainMenuViewItem_Follow_TickerChart_Community.FeatureType = FeatureType.Follow;
            _MainMenuViewItem_Follow_TickerChart_Community.ItemText = TcTextTranslation.ArabizingFormText("Social Media / Follow Us", 7);
            _MainMenuViewItem_Follow_TickerChart_Community.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_Follow_TickerChart_Community.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_Follow_TickerChart_Community.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_Follow_TickerChart_Community.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_Follow_Community;
            _MainMenuViewItem_Follow_TickerChart_Community.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_Follow_Community_MouseEnter;
            // MBI_Follow_TickerChart_Community is subscribed directly. Its name has no _Activate
            // suffix, unlike most handlers in this method, so search for it by its exact name.
            _MainMenuViewItem_Follow_TickerChart_Community.Click += MBI_Follow_TickerChart_Community;


            _MainMenuViewItem_IndexAnalysis = new FlatMenuSubItem();
            _MainMenuViewItem_IndexAnalysis.FeatureType = FeatureType.Index_Analysis;
            _MainMenuViewItem_IndexAnalysis.ItemText = TcTextTranslation.ArabizingFormText("Index Analysis", 1);
            _MainMenuViewItem_IndexAnalysis.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_IndexAnalysis.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_IndexAnalysis.TextFont = Main.CurrentTheme.NormalFont;
            // Index Analysis uses IndexAnalysis_LargeImage for both the normal and the hover image
            // rather than a MainMenu_FlatMenuItem_Image_View_* pair. On hover only the text color
            // changes, to the MouseEnter fore color.
            _MainMenuViewItem_IndexAnalysis.ItemImage = Main.CurrentTheme.IndexAnalysis_LargeImage;
            _MainMenuViewItem_IndexAnalysis.ItemHoverImage = Main.CurrentTheme.IndexAnalysis_LargeImage;
            _MainMenuViewItem_IndexAnalysis.Click += MBIIndexAnalysis_Activate;

            _MainMenuViewItem_MarkeScope = new FlatMenuSubItem();
            // The field name, FeatureType.Market_Scope and the "Market Analysis" caption all
            // describe the same entry.
            _MainMenuViewItem_MarkeScope.FeatureType = FeatureType.Market_Scope;
            _MainMenuViewItem_MarkeScope.ItemText = TcTextTranslation.ArabizingFormText("Market Analysis", 46);
            _MainMenuViewItem_MarkeScope.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_MarkeScope.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_MarkeScope.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_MarkeScope.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketScope;
            _MainMenuViewItem_MarkeScope.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketScope_MouseEnter;
            // A click on this entry runs MBI_MarketAlarms_Activate. When tracing what "Market
            // Analysis" opens, follow that handler, not a name built from the field.
            _MainMenuViewItem_MarkeScope.Click += MBI_MarketAlarms_Activate;


            _MainMenuViewItem_MarketPreOpen = new FlatMenuSubItem();
            _MainMenuViewItem_MarketPreOpen.FeatureType = FeatureType.Market_PreOpen;
            _MainMenuViewItem_MarketPreOpen.ItemText = TcTextTranslation.ArabizingFormText("Market PreOpen", 0);
            _MainMenuViewItem_MarketPreOpen.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_MarketPreOpen.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_MarketPreOpen.TextFont = Main.CurrentTheme.NormalFont;
            // Market PreOpen, like Index Analysis, assigns the same theme image to ItemImage and
            // ItemHoverImage, so its icon stays fixed on hover.
            _MainMenuViewItem_MarketPreOpen.ItemImage = Main.CurrentTheme.Market_PreOpen_LargeImage;
            _MainMenuViewItem_MarketPreOpen.ItemHoverImage = Main.CurrentTheme.Market_PreOpen_LargeImage;
            _MainMenuViewItem_MarketPreOpen.Click += MBIMarketPreOpen_Activate;


            _MainMenuViewItem_MarketTrades = new FlatMenuSubItem();
            _MainMenuViewItem_MarketTrades.FeatureType = FeatureType.Market_Trades;
            _MainMenuViewItem_MarketTrades.ItemText = TcTextTranslation.ArabizingFormText("Market Trades", 48);
            _MainMenuViewItem_MarketTrades.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_MarketTrades.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_MarketTrades.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_MarketTrades.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketTrades;
            _MainMenuViewItem_MarketTrades.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketTrades_MouseEnter;
            // The Market Trades entry is wired to MBI_AllMarketTrades_Activate, whose name differs
            // from the field name.
            _MainMenuViewItem_MarketTrades.Click += MBI_AllMarketTrades_Activate;

            _MainMenuViewItem_BigTrades = new FlatMenuSubItem();
            _MainMenuViewItem_BigTrades.FeatureType = FeatureType.Market_Big_Trades;
            _MainMenuViewItem_BigTrades.ItemText = TcTextTranslation.ArabizingFormText("Large Trades", 49);
            _MainMenuViewItem_BigTrades.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_BigTrades.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_BigTrades.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_BigTrades.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_BigTrades;
            _MainMenuViewItem_BigTrades.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_BigTrades_MouseEnter;
            // The Large Trades entry calls BI_BigTRades_Activate, whose prefix and casing differ
            // from the other handlers. Use the exact spelling when looking it up.
            _MainMenuViewItem_BigTrades.Click += BI_BigTRades_Activate;

            // Market Movers gets a feature type, caption and images but no Click subscription,
            // unlike the sibling entries around it. The five clickable MarketMovers_ entries built
            // right after it carry the actions for this group.
            _MainMenuViewItem_MarketMovers = new FlatMenuSubItem();
            _MainMenuViewItem_MarketMovers.FeatureType = FeatureType.Market_Movers;
            _MainMenuViewItem_MarketMovers.ItemText = TcTextTranslation.ArabizingFormText("Market Movers", 40);
            _MainMenuViewItem_MarketMovers.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_MarketMovers.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_MarketMovers.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_MarketMovers.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketMovers;
            _MainMenuViewItem_MarketMovers.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_MarketMovers_MouseEnter;

            // Gainers, Losers and the three Most Active entries set no FeatureType and null both
            // images, so they show as text only. Each one has its own handler, from
            // MBI_MarketGainers_Activate through MBI_MarketActiveTrades_Activate.
            _MainMenuViewItem_MarketMovers_Gainers = new FlatMenuSubItem();
            _MainMenuViewItem_MarketMovers_Gainers.ItemText = TcTextTranslation.ArabizingFormText("Main Gainers", 41);
            _MainMenuViewItem_MarketMovers_Gainers.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_MarketMovers_Gainers.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_MarketMovers_Gainers.TextFont = Main.CurrentTheme.NormalFont;
            // The images are set to null explicitly, not left unassigned, so these entries have no
            // icon even if FlatMenuSubItem has a default image.
            _MainMenuViewItem_MarketMovers_Gainers.ItemImage = null;
            _MainMenuViewItem_MarketMovers_Gainers.ItemHoverImage = null;
            _MainMenuViewItem_MarketMovers_Gainers.Click += MBI_MarketGainers_Activate;
            _MainMenuViewItem_MarketMovers_Losers = new FlatMenuSubItem();
            _MainMenuViewItem_MarketMovers_Losers.ItemText = TcTextTranslation.ArabizingFormText("Main Losers", 42);
            _MainMenuViewItem_MarketMovers_Losers.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_MarketMovers_Losers.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_MarketMovers_Losers.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_MarketMovers_Losers.ItemImage = null;
            _MainMenuViewItem_MarketMovers_Losers.ItemHoverImage = null;
            _MainMenuViewItem_MarketMovers_Losers.Click += MBI_MarketLosers_Activate;
            // The three Most Active entries differ only in caption and handler (volume, value,
            // trades). Their integer literals run 43, 44 and 45 in the same order as the captions.
            _MainMenuViewItem_MarketMovers_ActiveVolume = new FlatMenuSubItem();
            _MainMenuViewItem_MarketMovers_ActiveVolume.ItemText = TcTextTranslation.ArabizingFormText("Most Active by Volume", 43);
            _MainMenuViewItem_MarketMovers_ActiveVolume.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_MarketMovers_ActiveVolume.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_MarketMovers_ActiveVolume.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_MarketMovers_ActiveVolume.ItemImage = null;
            _MainMenuViewItem_MarketMovers_ActiveVolume.ItemHoverImage = null;
            _MainMenuViewItem_MarketMovers_ActiveVolume.Click += MBI_MarketActiveVolume_Activate;
            _MainMenuViewItem_MarketMovers_ActiveValue = new FlatMenuSubItem();
            _MainMenuViewItem_MarketMovers_ActiveValue.ItemText = TcTextTranslation.ArabizingFormText("Most Active by Value", 44);
            _MainMenuViewItem_MarketMovers_ActiveValue.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_MarketMovers_ActiveValue.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_MarketMovers_ActiveValue.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_MarketMovers_ActiveValue.ItemImage = null;
            _MainMenuViewItem_MarketMovers_ActiveValue.ItemHoverImage = null;
            _MainMenuViewItem_MarketMovers_ActiveValue.Click += MBI_MarketActiveValue_Activate;
            _MainMenuViewItem_MarketMovers_ActiveTrades = new FlatMenuSubItem();
            _MainMenuViewItem_MarketMovers_ActiveTrades.ItemText = TcTextTranslation.ArabizingFormText("Most Active by Trades", 45);
            _MainMenuViewItem_MarketMovers_ActiveTrades.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_MarketMovers_ActiveTrades.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_MarketMovers_ActiveTrades.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_MarketMovers_ActiveTrades.ItemImage = null;
            _MainMenuViewItem_MarketMovers_ActiveTrades.ItemHoverImage = null;
            _MainMenuViewItem_MarketMovers_ActiveTrades.Click += MBI_MarketActiveTrades_Activate;


            // The field name is spelled FinancailReport. Use that spelling when referring to it in
            // the rest of the partial class.
            _MainMenuViewItem_FinancailReport = new FlatMenuSubItem();
            _MainMenuViewItem_FinancailReport.FeatureType = FeatureType.Financial_Report;
            _MainMenuViewItem_FinancailReport.ItemText = TcTextTranslation.ArabizingFormText("Financial Reports", 334);
            _MainMenuViewItem_FinancailReport.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_FinancailReport.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_FinancailReport.TextFont = Main.CurrentTheme.NormalFont;
            // Financial Reports uses FinancialReportsToolBarIcon for both images, so its icon
            // stays the same on hover. Its click goes to MBI_MarketFinancialData_Activate.
            _MainMenuViewItem_FinancailReport.ItemImage = Main.CurrentTheme.FinancialReportsToolBarIcon;
            _MainMenuViewItem_FinancailReport.ItemHoverImage = Main.CurrentTheme.FinancialReportsToolBarIcon;
            _MainMenuViewItem_FinancailReport.Click += MBI_MarketFinancialData_Activate;


            // This entry has the caption "Technical Signals" with the integer 128. The
            // TechnicalSignals_Report entry further down uses the same English caption with 119,
            // so the two calls are separate and must be edited separately.
            _MainMenuViewItem_MarketScope_TechnicalSignals = new FlatMenuSubItem();
            _MainMenuViewItem_MarketScope_TechnicalSignals.FeatureType = FeatureType.Market_Scope_Technical_Signals;
            _MainMenuViewItem_MarketScope_TechnicalSignals.ItemText = TcTextTranslation.ArabizingFormText("Technical Signals", 128);
            _MainMenuViewItem_MarketScope_TechnicalSignals.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_MarketScope_TechnicalSignals.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_MarketScope_TechnicalSignals.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_MarketScope_TechnicalSignals.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalSignals;
            _MainMenuViewItem_MarketScope_TechnicalSignals.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalSignals_MouseEnter;
            // The entry is tied to FeatureType.Market_Scope_Technical_Signals and opens through
            // MBI_MarketScope_TechnicalSignals_Activate, separate from the Technical Studies
            // report handlers below.
            _MainMenuViewItem_MarketScope_TechnicalSignals.Click += MBI_MarketScope_TechnicalSignals_Activate;


            _MainMenuViewItem_Alerts_Log = new FlatMenuSubItem();
            _MainMenuViewItem_Alerts_Log.FeatureType = FeatureType.Alert_Log;
            _MainMenuViewItem_Alerts_Log.ItemText = TcTextTranslation.ArabizingFormText("Alerts Log", 147);
            _MainMenuViewItem_Alerts_Log.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_Alerts_Log.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_Alerts_Log.TextFont = Main.CurrentTheme.NormalFont;
            // Alerts Log uses AlertWatch_24 for both the normal and the hover icon, so hovering
            // only changes the text color.
            _MainMenuViewItem_Alerts_Log.ItemImage = Main.CurrentTheme.AlertWatch_24;
            _MainMenuViewItem_Alerts_Log.ItemHoverImage = Main.CurrentTheme.AlertWatch_24;
            _MainMenuViewItem_Alerts_Log.Click += MBI_AlertsLog_Activate;


            _MainMenuViewItem_MarketShareHolders = new FlatMenuSubItem();
            _MainMenuViewItem_MarketShareHolders.FeatureType = FeatureType.Share_Holders;
            _MainMenuViewItem_MarketShareHolders.ItemText = TcTextTranslation.ArabizingFormText("Shareholders", 107);
            _MainMenuViewItem_MarketShareHolders.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_MarketShareHolders.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_MarketShareHolders.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_MarketShareHolders.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_ShareHolders;
            _MainMenuViewItem_MarketShareHolders.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_ShareHolders;
            // Shareholders uses FeatureType.Share_Holders and is wired to
            // MBI_ShareHolders_Activate.
            _MainMenuViewItem_MarketShareHolders.Click += MBI_ShareHolders_Activate;

            // Technical Studies follows the same pattern as Market Movers: it has a feature type,
            // caption and image pair but no Click handler. The five TechnicalStrategyReports_
            // entries that follow are the clickable reports.
            _MainMenuViewItem_TechnicalStrategyReports = new FlatMenuSubItem();
            _MainMenuViewItem_TechnicalStrategyReports.FeatureType = FeatureType.TechnicalStrategies_Reports;
            _MainMenuViewItem_TechnicalStrategyReports.ItemText = TcTextTranslation.ArabizingFormText("Technical Studies", 116);
            _MainMenuViewItem_TechnicalStrategyReports.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_TechnicalStrategyReports.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_TechnicalStrategyReports.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_TechnicalStrategyReports.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports;
            _MainMenuViewItem_TechnicalStrategyReports.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports_MouseEnter;

            // Each of the five report entries below sets no FeatureType, has null images, and gets
            // its own handler named after its field with an _Activate suffix.
            _MainMenuViewItem_TechnicalStrategyReports_MA_Report = new FlatMenuSubItem();
            _MainMenuViewItem_TechnicalStrategyReports_MA_Report.ItemText = TcTextTranslation.ArabizingFormText("Moving Averages Breakouts", 117);
            _MainMenuViewItem_TechnicalStrategyReports_MA_Report.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_TechnicalStrategyReports_MA_Report.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_TechnicalStrategyReports_MA_Report.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_TechnicalStrategyReports_MA_Report.ItemImage = null;
            _MainMenuViewItem_TechnicalStrategyReports_MA_Report.ItemHoverImage = null;
            _MainMenuViewItem_TechnicalStrategyReports_MA_Report.Click += MBI_TechnicalStrategyReports_MA_Report_Activate;
            _MainMenuViewItem_TechnicalStrategyReports_IndicatorStatus_Report = new FlatMenuSubItem();
            _MainMenuViewItem_TechnicalStrategyReports_IndicatorStatus_Report.ItemText = TcTextTranslation.ArabizingFormText("Technical Indicators", 121);
            _MainMenuViewItem_TechnicalStrategyReports_IndicatorStatus_Report.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_TechnicalStrategyReports_IndicatorStatus_Report.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_TechnicalStrategyReports_IndicatorStatus_Report.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_TechnicalStrategyReports_IndicatorStatus_Report.ItemImage = null;
            _MainMenuViewItem_TechnicalStrategyReports_IndicatorStatus_Report.ItemHoverImage = null;
            _MainMenuViewItem_TechnicalStrategyReports_IndicatorStatus_Report.Click += MBI_TechnicalStrategyReports_IndicatorStatus_Report_Activate;
            _MainMenuViewItem_TechnicalStrategyReports_TechnicalSignals_Report = new FlatMenuSubItem();
            // This caption repeats "Technical Signals" from the Market Scope entry but passes 119
            // instead of 128, so a translation change for one does not carry over to the other.
            _MainMenuViewItem_TechnicalStrategyReports_TechnicalSignals_Report.ItemText = TcTextTranslation.ArabizingFormText("Technical Signals", 119);
            _MainMenuViewItem_TechnicalStrategyReports_TechnicalSignals_Report.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_TechnicalStrategyReports_TechnicalSignals_Report.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_TechnicalStrategyReports_TechnicalSignals_Report.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_TechnicalStrategyReports_TechnicalSignals_Report.ItemImage = null;
            _MainMenuViewItem_TechnicalStrategyReports_TechnicalSignals_Report.ItemHoverImage = null;
            _MainMenuViewItem_TechnicalStrategyReports_TechnicalSignals_Report.Click += MBI_TechnicalStrategyReports_TechnicalSignals_Report_Activate;
            _MainMenuViewItem_TechnicalStrategyReports_OverBought_OverSold_Report = new FlatMenuSubItem();
            // The integer literals for the five report entries run 117, 121, 119, 120 and 118 in
            // build order. They do not rise in step with the order the entries are created.
            _MainMenuViewItem_TechnicalStrategyReports_OverBought_OverSold_Report.ItemText = TcTextTranslation.ArabizingFormText("Overbought/Oversold", 120);
            _MainMenuViewItem_TechnicalStrategyReports_OverBought_OverSold_Report.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_TechnicalStrategyReports_OverBought_OverSold_Report.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_TechnicalStrategyReports_OverBought_OverSold_Report.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_TechnicalStrategyReports_OverBought_OverSold_Report.ItemImage = null;
            _MainMenuViewItem_TechnicalStrategyReports_OverBought_OverSold_Report.ItemHoverImage = null;
            _MainMenuViewItem_TechnicalStrategyReports_OverBought_OverSold_Report.Click += MBI_TechnicalStrategyReports_OverBought_OverSold_Report_Activate;
            // Ichemoko_Reprot is spelled this way in both the field name and the handler name,
            // MBI_TechnicalStrategyReports_Ichemoko_Reprot_Activate. Match it exactly when
            // referring to either one.
            _MainMenuViewItem_TechnicalStrategyReports_Ichemoko_Reprot = new FlatMenuSubItem();
            _MainMenuViewItem_TechnicalStrategyReports_Ichemoko_Reprot.ItemText = TcTextTranslation.ArabizingFormText("Ichimoku Cloud Reports", 118);
            _MainMenuViewItem_TechnicalStrategyReports_Ichemoko_Reprot.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_TechnicalStrategyReports_Ichemoko_Reprot.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_TechnicalStrategyReports_Ichemoko_Reprot.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_TechnicalStrategyReports_Ichemoko_Reprot.ItemImage = null;
            _MainMenuViewItem_TechnicalStrategyReports_Ichemoko_Reprot.ItemHoverImage = null;
            _MainMenuViewItem_TechnicalStrategyReports_Ichemoko_Reprot.Click += MBI_TechnicalStrategyReports_Ichemoko_Reprot_Activate;


            _MainMenuViewItem_AnnouncementsCenter = new FlatMenuSubItem();
            _MainMenuViewItem_AnnouncementsCenter.FeatureType = FeatureType.Announcements_Center;
            // Announcement Center follows the standard sub-item pattern with separate normal and
            // MouseEnter images. Its handler is MBI_Announcement_Center_Activate.
            _MainMenuViewItem_AnnouncementsCenter.ItemText = TcTextTranslation.ArabizingFormText("Announcement Center", 51);
            _MainMenuViewItem_AnnouncementsCenter.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_AnnouncementsCenter.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_AnnouncementsCenter.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_AnnouncementsCenter.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_AnnouncementsCenter;
            _MainMenuViewItem_AnnouncementsCenter.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_AnnouncementsCenter_MouseEnter;
            _MainMenuViewItem_AnnouncementsCenter.Click += MBI_Announcement_Center_Activate;

            // Analysis Center is the last item created, again with distinct normal and hover
            // images. Its click goes to MBI_AnalysisCenter_Activate.
            _MainMenuViewItem_AnalysisCenter = new FlatMenuSubItem();
            _MainMenuViewItem_AnalysisCenter.FeatureType = FeatureType.Analysis_Center;
            _MainMenuViewItem_AnalysisCenter.ItemText = TcTextTranslation.ArabizingFormText("Analysis Center", 127);
            _MainMenuViewItem_AnalysisCenter.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuViewItem_AnalysisCenter.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuViewItem_AnalysisCenter.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuViewItem_AnalysisCenter.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_AnalysisCenter;
            _MainMenuViewItem_AnalysisCenter.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_AnalysisCenter_MouseEnter;
            _MainMenuViewItem_AnalysisCenter.Click += MBI_AnalysisCenter_Activate;

            // This call comes after every field above has been assigned, so any of these items it
            // reads already exists. Moving it earlier would expose it to fields not yet rebuilt on
            // this call.
            AddNeeded_ViewMenuItems();
        }
    }
}
