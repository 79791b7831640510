/*
 * Builds the main menu's "Add Items" drop-down in one pass: one top-level FlatMenuItem and a set
 * of FlatMenuSubItem objects, each stored in its own field of this partial class. Every item takes
 * its label from TcTextTranslation.ArabizingFormText and its colors, font and images from
 * Main.CurrentTheme at the moment BuildAddItemMenu runs. Most sub items get a FeatureType and a
 * Click handler. A few act only as headings with no handler, and one reacts to DropDownOpening
 * instead. Nothing here attaches one item to another, and the closing call to
 * AddNeeded_AddItemMenuItems is the only step after construction, so it has to stay last.
 */
using System.Windows.Forms;
using Common;
using FenvoVo;
using FenvoVo.Menu;
using FenvoVo.Menu.FlatMenu;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.MainMenu {
    public abstract partial class MainMenuAllItemsControl : FlatMenu {
        //Add Item
        private void BuildAddItemMenu() {
            // Each run assigns a new object to every field, so the += subscriptions below land on
            // fresh items and never stack on the same item when the menu is built again; any
            // reference still held to an earlier item keeps that item's old handlers.
            // Main.CurrentTheme must be non-null before this method is called, because every item
            // reads it directly and the first null access would throw before any later field is
            // assigned.
            _MainMenuAddtem = new FlatMenuItem();
            // The label is a Strings resource passed through ArabizingFormText together with an
            // integer that differs from item to item. The result is computed once here and stored
            // in ItemText, so the text is not recomputed unless this method runs again or other
            // code sets ItemText.
            _MainMenuAddtem.ItemText = TcTextTranslation.ArabizingFormText( Strings.Group__Add_Items_, 20);
            _MainMenuAddtem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor;
            _MainMenuAddtem.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor_MouseEnter;
            // The top entry uses the FlatMenuItem colors and Header2Font, while every sub item
            // below uses the FlatMenuSubItem colors and NormalFont. Changing one group's theme
            // properties therefore never restyles the other group.
            _MainMenuAddtem.TextFont = Main.CurrentTheme.Header2Font;
            _MainMenuAddtem.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add;
            _MainMenuAddtem.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_MouseEnter;
            // Only the top entry has its Margin cleared; no sub item in this method sets Margin,
            // so they keep whatever FlatMenuSubItem starts with.
            _MainMenuAddtem.Margin = Padding.Empty;

            // Market Watch is the first sub item created. Like the others, its styling is copied
            // from the theme now, so a theme change made after this call only reaches it if the
            // method runs again.
            _MainMenuAddtem_MarketWatch = new FlatMenuSubItem();
            // FeatureType is set on most sub items. It is not set on the top entry, the Chart
            // heading, the five "By ..." children or the two strategy entries at the end, so those
            // keep whatever default FeatureType has.
            _MainMenuAddtem_MarketWatch.FeatureType = FeatureType.MarketWatch;
            _MainMenuAddtem_MarketWatch.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__MarketWatch_, 21);
            _MainMenuAddtem_MarketWatch.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_MarketWatch.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_MarketWatch.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_MarketWatch.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_MarketWatch;
            _MainMenuAddtem_MarketWatch.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_MarketWatch_MouseEnter;

            // Market Watch is wired to DropDownOpening rather than Click, so
            // MBI_AddMarketWatch_BeforeShow runs each time its drop-down is about to open, not
            // when the entry is clicked. No Click handler is attached to it in this method.
            _MainMenuAddtem_MarketWatch.DropDownOpening += MBI_AddMarketWatch_BeforeShow;


            // The Chart entry gets no FeatureType and no handler. It uses the same two Add_Chart
            // images as the New and From XML File entries that follow, so all three share their
            // pictures and differ in text and behaviour.
            _MainMenuAddtem_Chart = new FlatMenuSubItem();
            _MainMenuAddtem_Chart.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__Chart_, 24);
            _MainMenuAddtem_Chart.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_Chart.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_Chart.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_Chart.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_Chart;
            _MainMenuAddtem_Chart.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_Chart_MouseEnter;

            _MainMenuAddtem_ChartNew = new FlatMenuSubItem();
            _MainMenuAddtem_ChartNew.FeatureType = FeatureType.ChartNew;
            // Unlike the neighbouring entries, the label here is a generic "New" string, so on its
            // own it only reads correctly next to the Chart entry.
            _MainMenuAddtem_ChartNew.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__New_, 161);
            _MainMenuAddtem_ChartNew.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_ChartNew.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_ChartNew.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_ChartNew.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_Chart;
            _MainMenuAddtem_ChartNew.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_Chart_MouseEnter;

            // Choosing between a new chart and a chart loaded from a file is decided by which of
            // the two entries is clicked, because each has its own handler and they share no state
            // in this method.
            _MainMenuAddtem_ChartNew.Click += MBI_ChartNew_Activate;



            // From XML File repeats the Chart styling line for line; only its FeatureType, label
            // and handler differ from the New entry.
            _MainMenuAddtem_ChartFromFile = new FlatMenuSubItem();
            _MainMenuAddtem_ChartFromFile.FeatureType = FeatureType.ChartFromFile;
            _MainMenuAddtem_ChartFromFile.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__From_XML_File_, 162);
            _MainMenuAddtem_ChartFromFile.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_ChartFromFile.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_ChartFromFile.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_ChartFromFile.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_Chart;
            _MainMenuAddtem_ChartFromFile.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_Chart_MouseEnter;

            _MainMenuAddtem_ChartFromFile.Click += MBI_ChartFromFile_Activate;


            // My Screen sets a FeatureType and a Click handler like the report entries, but draws
            // its pictures from a different theme property than the Add images.
            _MainMenuAddtem_MyScreen = new FlatMenuSubItem();
            _MainMenuAddtem_MyScreen.FeatureType = FeatureType.MyScreen;
            _MainMenuAddtem_MyScreen.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__My_Screen_, 87);
            _MainMenuAddtem_MyScreen.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_MyScreen.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_MyScreen.TextFont = Main.CurrentTheme.NormalFont;
            // My Screen uses MyScreen_LargeImage for both the normal and the hover image, so its
            // picture stays the same under the pointer and only the text color changes.
            _MainMenuAddtem_MyScreen.ItemImage = Main.CurrentTheme.MyScreen_LargeImage;
            _MainMenuAddtem_MyScreen.ItemHoverImage = Main.CurrentTheme.MyScreen_LargeImage;

            _MainMenuAddtem_MyScreen.Click += MBI_MyScreen_Activate;


            // The field and FeatureType are named CompanyTrades, but the label is
            // Strings.MenuItem__Time_Sales and the handler is MBI_TimeSale_Activate; all three
            // names refer to this one entry.
            _MainMenuAddtem_CompanyTrades = new FlatMenuSubItem();
            _MainMenuAddtem_CompanyTrades.FeatureType = FeatureType.CompanyTrades;
            _MainMenuAddtem_CompanyTrades.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__Time_Sales, 25);
            _MainMenuAddtem_CompanyTrades.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_CompanyTrades.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_CompanyTrades.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_CompanyTrades.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_CompanyTrades;
            _MainMenuAddtem_CompanyTrades.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_CompanyTrades_MouseEnter;

            _MainMenuAddtem_CompanyTrades.Click += MBI_TimeSale_Activate;



            // The two market-depth entries follow the same pattern and differ only in FeatureType,
            // label, images and handler, so a styling change to one normally has to be copied to
            // the other.
            _MainMenuAddtem_MarketDepthByOrder = new FlatMenuSubItem();
            _MainMenuAddtem_MarketDepthByOrder.FeatureType = FeatureType.MarketDepthByOrder;
            _MainMenuAddtem_MarketDepthByOrder.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__Market_Depth_by_Order, 26);
            _MainMenuAddtem_MarketDepthByOrder.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_MarketDepthByOrder.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_MarketDepthByOrder.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_MarketDepthByOrder.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_MarketDepthByOrder;
            _MainMenuAddtem_MarketDepthByOrder.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_MarketDepthByOrder_MouseEnter;

            // By-order and by-price each have their own handler; nothing here passes a mode flag
            // to a shared handler.
            _MainMenuAddtem_MarketDepthByOrder.Click += MBI_MarketDepth_Order_Activate;



            // By Price mirrors the By Order entry above, with its own theme image pair.
            _MainMenuAddtem_MarketDepthByPrice = new FlatMenuSubItem();
            _MainMenuAddtem_MarketDepthByPrice.FeatureType = FeatureType.MarketDepthByPrice;
            _MainMenuAddtem_MarketDepthByPrice.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__Market_Depth_by_Price, 27);
            _MainMenuAddtem_MarketDepthByPrice.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_MarketDepthByPrice.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_MarketDepthByPrice.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_MarketDepthByPrice.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_MarketDepthByPrice;
            _MainMenuAddtem_MarketDepthByPrice.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_MarketDepthByPrice_MouseEnter;

            _MainMenuAddtem_MarketDepthByPrice.Click += MBI_MarketDepth_Price_Activate;

            // Company Strategy Report is created in the Add menu, yet the images it uses come from
            // the theme's View_TechnicalstrategyReports properties.
            _MainMenuAddtem_CompanyStrategyReport = new FlatMenuSubItem();
            _MainMenuAddtem_CompanyStrategyReport.FeatureType = FeatureType.CompanyStrategyReport;
            _MainMenuAddtem_CompanyStrategyReport.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__Company_Strategy_Report, 123);
            _MainMenuAddtem_CompanyStrategyReport.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_CompanyStrategyReport.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_CompanyStrategyReport.TextFont = Main.CurrentTheme.NormalFont;
            // Because of this, changing those View images in the theme changes this Add entry as
            // well.
            _MainMenuAddtem_CompanyStrategyReport.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports;
            _MainMenuAddtem_CompanyStrategyReport.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports_MouseEnter;

            _MainMenuAddtem_CompanyStrategyReport.Click += MBI_CompanyStrategyReport_Activate;


            // The field is called DetailedQuote and the label is Strings.MenuItem__Company_Quote.
            _MainMenuAddtem_DetailedQuote = new FlatMenuSubItem();
            // The FeatureType here is DetailsScreen, not a DetailedQuote value, so code that
            // matches this entry by FeatureType has to look for DetailsScreen.
            _MainMenuAddtem_DetailedQuote.FeatureType = FeatureType.DetailsScreen;
            _MainMenuAddtem_DetailedQuote.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__Company_Quote, 28);
            _MainMenuAddtem_DetailedQuote.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_DetailedQuote.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_DetailedQuote.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_DetailedQuote.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_DetailedQuote;
            _MainMenuAddtem_DetailedQuote.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_DetailedQuote_MouseEnter;

            _MainMenuAddtem_DetailedQuote.Click += MBI_DetailedQuote_Activate;

            // Trades Summary gets a FeatureType and images but no Click handler. The actions are
            // on its By Trades, By Volume and By Value entries created next.
            _MainMenuAddtem_TradesSummary = new FlatMenuSubItem();
            _MainMenuAddtem_TradesSummary.FeatureType = FeatureType.TradesSummary;
            _MainMenuAddtem_TradesSummary.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__Trades_Summary, 29);
            _MainMenuAddtem_TradesSummary.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_TradesSummary.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_TradesSummary.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_TradesSummary.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_TradesSummary;
            _MainMenuAddtem_TradesSummary.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_TradesSummary_MouseEnter;

            // The three Trades Summary children carry no FeatureType; they are told apart only by
            // their handlers.
            _MainMenuAddtem_TradesSummary_Trades = new FlatMenuSubItem();
            _MainMenuAddtem_TradesSummary_Trades.ItemText =TcTextTranslation.ArabizingFormText( Strings.MenuItem__By_Trades, 30);
            _MainMenuAddtem_TradesSummary_Trades.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_TradesSummary_Trades.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_TradesSummary_Trades.TextFont = Main.CurrentTheme.NormalFont;
            // Both images are set to null explicitly, so this entry and its four "By ..." siblings
            // are the only sub items here with no picture.
            _MainMenuAddtem_TradesSummary_Trades.ItemImage = null;
            _MainMenuAddtem_TradesSummary_Trades.ItemHoverImage = null;

            // Each child gets its own handler, so the summary kind (trades, volume or value) is
            // fixed by which entry is clicked.
            _MainMenuAddtem_TradesSummary_Trades.Click += MBI_TimeSaleSummaryByTrades_Activate;


            // By Volume has the same text-only styling as By Trades, with its own label and
            // handler.
            _MainMenuAddtem_TradesSummary_Volume = new FlatMenuSubItem();
            _MainMenuAddtem_TradesSummary_Volume.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__By_Volume, 31);
            _MainMenuAddtem_TradesSummary_Volume.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_TradesSummary_Volume.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_TradesSummary_Volume.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_TradesSummary_Volume.ItemImage = null;
            _MainMenuAddtem_TradesSummary_Volume.ItemHoverImage = null;

            _MainMenuAddtem_TradesSummary_Volume.Click += MBI_TimeSaleSummaryByVolume_Activate;


            // By Value completes the three Trades Summary children, again with null images and no
            // FeatureType.
            _MainMenuAddtem_TradesSummary_Value = new FlatMenuSubItem();
            _MainMenuAddtem_TradesSummary_Value.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__By_Value, 32);
            _MainMenuAddtem_TradesSummary_Value.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_TradesSummary_Value.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_TradesSummary_Value.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_TradesSummary_Value.ItemImage = null;
            _MainMenuAddtem_TradesSummary_Value.ItemHoverImage = null;

            _MainMenuAddtem_TradesSummary_Value.Click += MBI_TimeSaleSummaryByValue_Activate;

            // Instant Liquidity follows the same heading pattern as Trades Summary: a FeatureType
            // and images but no handler, with By Time and By Price holding the actions. Its label
            // comes from Strings.MenuItem__Trade_Analysis, not from a liquidity string.
            _MainMenuAddtem_InstantLiquidity = new FlatMenuSubItem();
            _MainMenuAddtem_InstantLiquidity.FeatureType = FeatureType.InstantLiquidity;
            _MainMenuAddtem_InstantLiquidity.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__Trade_Analysis, 33);
            _MainMenuAddtem_InstantLiquidity.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_InstantLiquidity.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_InstantLiquidity.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_InstantLiquidity.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_InstantLiquidity;
            _MainMenuAddtem_InstantLiquidity.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_InstantLiquidity_MouseEnter;

            // By Time has null images and no FeatureType, like the Trades Summary children.
            _MainMenuAddtem_InstantLiquidity_Time = new FlatMenuSubItem();
            _MainMenuAddtem_InstantLiquidity_Time.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__By_Time, 34);
            _MainMenuAddtem_InstantLiquidity_Time.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_InstantLiquidity_Time.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_InstantLiquidity_Time.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_InstantLiquidity_Time.ItemImage = null;
            _MainMenuAddtem_InstantLiquidity_Time.ItemHoverImage = null;

            _MainMenuAddtem_InstantLiquidity_Time.Click += MBI_InstantLiquidityByTime_Activate;


            // By Price is the second Instant Liquidity child; its handler is separate from the
            // market-depth By Price handler above.
            _MainMenuAddtem_InstantLiquidity_Price = new FlatMenuSubItem();
            _MainMenuAddtem_InstantLiquidity_Price.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__By_Price, 35);
            _MainMenuAddtem_InstantLiquidity_Price.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_InstantLiquidity_Price.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_InstantLiquidity_Price.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_InstantLiquidity_Price.ItemImage = null;
            _MainMenuAddtem_InstantLiquidity_Price.ItemHoverImage = null;

            _MainMenuAddtem_InstantLiquidity_Price.Click += MBI_InstantLiquidityByPrice_Activate;



            // Historical Liquidity, unlike Instant Liquidity, has its own Click handler and no
            // children built in this method.
            _MainMenuAddtem_HistoricalLiquidity = new FlatMenuSubItem();
            _MainMenuAddtem_HistoricalLiquidity.FeatureType = FeatureType.HistoricalLiquidity;
            // This entry and Financial Reports pass 0 as the integer argument to
            // ArabizingFormText. Every other item in this method passes its own nonzero value.
            _MainMenuAddtem_HistoricalLiquidity.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__Historical_Liquidity, 0);
            _MainMenuAddtem_HistoricalLiquidity.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_HistoricalLiquidity.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_HistoricalLiquidity.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_HistoricalLiquidity.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_HistoricalLiquidity;
            _MainMenuAddtem_HistoricalLiquidity.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_HistoricalLiquidity_MouseEnter;

            _MainMenuAddtem_HistoricalLiquidity.Click += MBI_HistoricalLiquidity_Activate;


            // Financial Reports gets a FeatureType and handler like the other report entries.
            _MainMenuAddtem_FinancialReports = new FlatMenuSubItem();
            _MainMenuAddtem_FinancialReports.FeatureType = FeatureType.FinancialReports;
            _MainMenuAddtem_FinancialReports.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__Financial_Reports, 0);
            _MainMenuAddtem_FinancialReports.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_FinancialReports.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_FinancialReports.TextFont = Main.CurrentTheme.NormalFont;
            // It uses FinancialReportsToolBarIcon for both states rather than an Add image pair,
            // so its picture does not change on hover.
            _MainMenuAddtem_FinancialReports.ItemImage = Main.CurrentTheme.FinancialReportsToolBarIcon;
            _MainMenuAddtem_FinancialReports.ItemHoverImage = Main.CurrentTheme.FinancialReportsToolBarIcon;

            // Its handler follows the MainMenuViewItem_..._Click naming, not the MBI_..._Activate
            // naming used by the other entries here.
            _MainMenuAddtem_FinancialReports.Click += MainMenuViewItem_FinancialReports_Click;


            // Company Announcements follows the standard entry pattern: FeatureType, label, theme
            // colors and font, an Add image pair and one Click handler.
            _MainMenuAddtem_CompanyAnnouncements = new FlatMenuSubItem();
            _MainMenuAddtem_CompanyAnnouncements.FeatureType = FeatureType.CompanyAnnouncements;
            _MainMenuAddtem_CompanyAnnouncements.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__Company_Announcements, 37);
            _MainMenuAddtem_CompanyAnnouncements.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_CompanyAnnouncements.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_CompanyAnnouncements.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_CompanyAnnouncements.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_CompanyAnnouncement;
            _MainMenuAddtem_CompanyAnnouncements.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_CompanyAnnouncement_MouseEnter;

            _MainMenuAddtem_CompanyAnnouncements.Click += MBI_CompanyAnnouncements_Activate;



            // Company Analysis follows the same pattern with its own FeatureType, image pair and
            // handler.
            _MainMenuAddtem_CompanyAnalysis = new FlatMenuSubItem();
            _MainMenuAddtem_CompanyAnalysis.FeatureType = FeatureType.CompanyAnalysis;
            _MainMenuAddtem_CompanyAnalysis.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__Company_Analysis, 126);
            _MainMenuAddtem_CompanyAnalysis.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_CompanyAnalysis.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_CompanyAnalysis.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_CompanyAnalysis.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_CompanyAnalysis;
            _MainMenuAddtem_CompanyAnalysis.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_CompanyAnalysis_MouseEnter;

            _MainMenuAddtem_CompanyAnalysis.Click += MBI_CompanyAnalysis_Activate;



            // My Watchlist follows the standard pattern for its styling; only its handler differs,
            // as noted next.
            _MainMenuAddtem_Watchlist = new FlatMenuSubItem();
            _MainMenuAddtem_Watchlist.FeatureType = FeatureType.Watchlist;
            _MainMenuAddtem_Watchlist.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__My_Watchlist_, 77);
            _MainMenuAddtem_Watchlist.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_Watchlist.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_Watchlist.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_Watchlist.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_Watchlist;
            _MainMenuAddtem_Watchlist.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Add_Watchlist_MouseEnter;

            // The handler is not a member of this control. It is referenced through its full
            // namespace path on TcAppSharedMethods, so renaming or moving that method breaks this
            // line, not the ones above.
            _MainMenuAddtem_Watchlist.Click += TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MBI_WatchlistDialog_Activate;



            // The two strategy entries set no FeatureType, unlike the report entries above.
            _MainMenuAddtem_AddTradingStrategy = new FlatMenuSubItem();
            _MainMenuAddtem_AddTradingStrategy.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__Strategy_BackTesting, 141);
            _MainMenuAddtem_AddTradingStrategy.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_AddTradingStrategy.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_AddTradingStrategy.TextFont = Main.CurrentTheme.NormalFont;
            // Their images come from the theme's Tools properties rather than from Add images, so
            // changing those Tools images restyles these entries too.
            _MainMenuAddtem_AddTradingStrategy.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_AddEdit_StrategyBackTestingStrategies;
            _MainMenuAddtem_AddTradingStrategy.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_AddEdit_StrategyBackTestingStrategies_MouseEnter;

            _MainMenuAddtem_AddTradingStrategy.Click += MBI_AddTradingStrategy_Activate;



            // The field name says BackTestingAlert, while the label comes from
            // Strings.MenuItem__Strategy_Alarms.
            _MainMenuAddtem_AddBackTestingAlert = new FlatMenuSubItem();
            _MainMenuAddtem_AddBackTestingAlert.ItemText = TcTextTranslation.ArabizingFormText( Strings.MenuItem__Strategy_Alarms, 142);
            _MainMenuAddtem_AddBackTestingAlert.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _MainMenuAddtem_AddBackTestingAlert.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _MainMenuAddtem_AddBackTestingAlert.TextFont = Main.CurrentTheme.NormalFont;
            _MainMenuAddtem_AddBackTestingAlert.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_MarketAlerts;
            _MainMenuAddtem_AddBackTestingAlert.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Tools_MarketAlerts_MouseEnter;

            // This is the last handler hooked up; after it, every field used by this method has
            // been assigned.
            _MainMenuAddtem_AddBackTestingAlert.Click += MBI_AddBackTestingAlert_Activate;

            // This call runs only after every field above has been assigned. Moving it earlier
            // would make it run while later fields still hold whatever they held before, which is
            // null on the first build.
            AddNeeded_AddItemMenuItems();
        }



    }
}
