/*
 * Holds a pair of Image references for each entry of the main menu in the dark theme: one for the
 * normal state and, for most entries, one named MouseEnter. Every pair is a private field behind
 * an overridden property whose getter returns the field and whose setter overwrites it, with no
 * checks, fallbacks or conversions. Entries are grouped as Application sub-items, then File, Add,
 * Export and Import strategy, View, Tools and Connection items. Nothing is computed, so a value
 * read back is exactly what was last assigned, and it is null until something assigns it.
 */
using System.Drawing;
namespace ObtaRia
{
    public partial class cls_Theme_Dark : cls_Theme
    {

        /// <summary>
        /// Like every backing field in this file, this starts as null and keeps the last Image
        /// assigned through its property. A read before any assignment therefore hands null to
        /// whatever code draws the menu item.
        /// </summary>
        private Image saveWorkSpaceMouseEnterImage;
        /// <summary>
        /// Because this overrides a base member, code holding a cls_Theme reference reaches this
        /// field whenever the object is a cls_Theme_Dark. The getter returns the stored instance
        /// itself, so every caller shares one Image object and none of them gets its own copy.
        /// </summary>
        public override Image MainMenu_FlatMenuSubItem_Image_Application_SaveWorkSpace_MouseEnter
        {
            get
            {
                return saveWorkSpaceMouseEnterImage;
            }
            // Assignment only swaps the reference. The previous Image is not disposed here, and
            // null is accepted as readily as a real image, so whoever created an image keeps
            // responsibility for releasing it.
            set { saveWorkSpaceMouseEnterImage = value; }
        }


        /// <summary>
        /// The SaveAsWorkSpace pair repeats the two-field pattern. The plain image and its
        /// MouseEnter image are stored separately and neither is derived from the other, so
        /// assigning one leaves the other unchanged, possibly still null.
        /// </summary>
        private Image saveAsWorkSpaceImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_SaveAsWorkSpace
        {
            get
            {
                // Returns the field directly, with no substitution of a default image when it is
                // null.
                return saveAsWorkSpaceImage;
            }
            set { saveAsWorkSpaceImage = value; }
        }


        /// <summary>
        /// Hover image for SaveAsWorkSpace; it is independent of saveAsWorkSpaceImage above, so
        /// setting only the plain image leaves this one null.
        /// </summary>
        private Image saveAsWorkSpaceMouseEnterImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_SaveAsWorkSpace_MouseEnter
        {
            get
            {
                return saveAsWorkSpaceMouseEnterImage;
            }
            set { saveAsWorkSpaceMouseEnterImage = value; }
        }


        /// <summary>
        /// Close, Settings and RemoveRecent continue the Application sub-item block. Their
        /// accessors carry no logic, so any choice between the normal and MouseEnter image is made
        /// by the code that reads them, not here.
        /// </summary>
        private Image applicationCloseImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_Close
        {
            get
            {
                return applicationCloseImage;
            }
            set { applicationCloseImage = value; }
        }


        /// <summary>
        /// Paired with applicationCloseImage by naming alone. No code in this class links the two
        /// fields or keeps them consistent.
        /// </summary>
        private Image applicationCloseMouseEnterImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_Close_MouseEnter
        {
            get
            {
                return applicationCloseMouseEnterImage;
            }
            set { applicationCloseMouseEnterImage = value; }
        }


        /// <summary>
        /// The field name drops the FlatMenuSubItem part of the property name, a pattern that holds
        /// throughout. To see which field a property uses, read its getter rather than matching
        /// names.
        /// </summary>
        private Image applicationSettingsImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_Settings
        {
            get
            {
                return applicationSettingsImage;
            }
            set { applicationSettingsImage = value; }
        }


        private Image applicationSettingsMouseEnterImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_Settings_MouseEnter
        {
            get
            {
                return applicationSettingsMouseEnterImage;
            }
            set { applicationSettingsMouseEnterImage = value; }
        }


        /// <summary>
        /// RemoveRecent stores only an image reference. Any list of recent entries it might relate
        /// to is not kept or touched by this member.
        /// </summary>
        private Image removeRecentImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_RemoveRecent
        {
            get
            {
                return removeRecentImage;
            }
            set { removeRecentImage = value; }
        }


        private Image removeRecentMouseEnterImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_RemoveRecent_MouseEnter
        {
            get
            {
                return removeRecentMouseEnterImage;
            }
            set { removeRecentMouseEnterImage = value; }
        }


        /// <summary>
        /// The cloud workspace entries (Open, Save, SaveAs and Update) each pair a plain image with
        /// a MouseEnter image, using the same FlatMenuSubItem naming as the local workspace
        /// entries. Renaming any of these properties also requires the base declaration to change,
        /// because override binds by exact name and type.
        /// </summary>
        private Image openCloudWorkSpaceImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_OpenCloudWorkSpace
        {
            get
            {
                return openCloudWorkSpaceImage;
            }
            set { openCloudWorkSpaceImage = value; }
        }


        private Image openCloudWorkSpaceMouseEnterImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_OpenCloudWorkSpace_MouseEnter
        {
            get
            {
                return openCloudWorkSpaceMouseEnterImage;
            }
            set { openCloudWorkSpaceMouseEnterImage = value; }
        }


        /// <summary>
        /// SaveCloudWorkSpace and SaveAsCloudWorkSpace are separate fields. Assigning one image to
        /// both makes the two properties return the same shared instance.
        /// </summary>
        private Image saveCloudWorkSpaceImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_SaveCloudWorkSpace
        {
            get
            {
                return saveCloudWorkSpaceImage;
            }
            set { saveCloudWorkSpaceImage = value; }
        }


        private Image saveCloudWorkSpaceMouseEnterImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_SaveCloudWorkSpace_MouseEnter
        {
            get
            {
                return saveCloudWorkSpaceMouseEnterImage;
            }
            set { saveCloudWorkSpaceMouseEnterImage = value; }
        }


        /// <summary>
        /// The SaveAs cloud pair is separate from the local SaveAsWorkSpace pair earlier in the
        /// file, so the two menu entries can carry different images.
        /// </summary>
        private Image saveAsCloudWorkSpaceImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_SaveAsCloudWorkSpace
        {
            get
            {
                return saveAsCloudWorkSpaceImage;
            }
            set { saveAsCloudWorkSpaceImage = value; }
        }


        private Image saveAsCloudWorkSpaceMouseEnterImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_SaveAsCloudWorkSpace_MouseEnter
        {
            get
            {
                return saveAsCloudWorkSpaceMouseEnterImage;
            }
            set { saveAsCloudWorkSpaceMouseEnterImage = value; }
        }


        /// <summary>
        /// UpdateCloudWorkSpace and its MouseEnter partner end the Application sub-item block.
        /// After it, every property name uses FlatMenuItem instead of FlatMenuSubItem.
        /// </summary>
        private Image updateCloudWorkSpaceImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_UpdateCloudWorkSpace
        {
            get
            {
                return updateCloudWorkSpaceImage;
            }
            set { updateCloudWorkSpaceImage = value; }
        }


        private Image updateCloudWorkSpaceMouseEnterImage;
        public override Image MainMenu_FlatMenuSubItem_Image_Application_UpdateCloudWorkSpace_MouseEnter
        {
            get
            {
                return updateCloudWorkSpaceMouseEnterImage;
            }
            set { updateCloudWorkSpaceMouseEnterImage = value; }
        }


        /// <summary>
        /// The File top-level image opens the FlatMenuItem properties. Its field name,
        /// fileMenuImage, adds Menu where the property name has none, which only matters when
        /// searching the code by name.
        /// </summary>
        private Image fileMenuImage;
        public override Image MainMenu_FlatMenuItem_Image_File
        {
            get
            {
                return fileMenuImage;
            }
            set { fileMenuImage = value; }
        }


        /// <summary>
        /// Hover image for the File item, stored independently of fileMenuImage. Setting one does
        /// not update the other.
        /// </summary>
        private Image fileMenuMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_File_MouseEnter
        {
            get
            {
                return fileMenuMouseEnterImage;
            }
            set { fileMenuMouseEnterImage = value; }
        }


        /// <summary>
        /// The Add top-level item image. The Add_* entries that follow keep their own fields, so
        /// this value is not shared with or copied into them.
        /// </summary>
        private Image addMenuImage;
        public override Image MainMenu_FlatMenuItem_Image_Add
        {
            get
            {
                return addMenuImage;
            }
            set { addMenuImage = value; }
        }


        private Image addMenuMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_MouseEnter
        {
            get
            {
                return addMenuMouseEnterImage;
            }
            set { addMenuMouseEnterImage = value; }
        }


        /// <summary>
        /// First of the Add_* entries. Each entry from MarketWatch through StrategiesWatchlist
        /// follows the same plain-then-MouseEnter pairing, with a getter and setter that do nothing
        /// but read and write one field.
        /// </summary>
        private Image addMarketWatchImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_MarketWatch
        {
            get
            {
                return addMarketWatchImage;
            }
            set { addMarketWatchImage = value; }
        }


        private Image addMarketWatchMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_MarketWatch_MouseEnter
        {
            get
            {
                return addMarketWatchMouseEnterImage;
            }
            set { addMarketWatchMouseEnterImage = value; }
        }


        /// <summary>
        /// The Chart pair has the same shape as its neighbours; a null left here reaches the caller
        /// unchanged.
        /// </summary>
        private Image addChartImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_Chart
        {
            get
            {
                return addChartImage;
            }
            set { addChartImage = value; }
        }


        private Image addChartMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_Chart_MouseEnter
        {
            get
            {
                return addChartMouseEnterImage;
            }
            set { addChartMouseEnterImage = value; }
        }


        /// <summary>
        /// CompanyTrades keeps its own pair of fields. Nothing ties it to the MarketTrades or
        /// BigTrades images in the View block.
        /// </summary>
        private Image addCompanyTradesImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_CompanyTrades
        {
            get
            {
                return addCompanyTradesImage;
            }
            set { addCompanyTradesImage = value; }
        }


        private Image addCompanyTradesMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_CompanyTrades_MouseEnter
        {
            get
            {
                return addCompanyTradesMouseEnterImage;
            }
            set { addCompanyTradesMouseEnterImage = value; }
        }


        /// <summary>
        /// Depth by order and depth by price are two separate pairs with no shared storage.
        /// Assigning one pair does not fill the other.
        /// </summary>
        private Image addMarketDepthByOrderImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_MarketDepthByOrder
        {
            get
            {
                return addMarketDepthByOrderImage;
            }
            set { addMarketDepthByOrderImage = value; }
        }


        private Image addMarketDepthByOrderMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_MarketDepthByOrder_MouseEnter
        {
            get
            {
                return addMarketDepthByOrderMouseEnterImage;
            }
            set { addMarketDepthByOrderMouseEnterImage = value; }
        }


        private Image addMarketDepthByPriceImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_MarketDepthByPrice
        {
            get
            {
                return addMarketDepthByPriceImage;
            }
            set { addMarketDepthByPriceImage = value; }
        }


        private Image addMarketDepthByPriceMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_MarketDepthByPrice_MouseEnter
        {
            get
            {
                return addMarketDepthByPriceMouseEnterImage;
            }
            set { addMarketDepthByPriceMouseEnterImage = value; }
        }


        /// <summary>
        /// DetailedQuote and TradesSummary continue the Add_* pattern. Each getter returns its own
        /// field directly.
        /// </summary>
        private Image addDetailedQuoteImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_DetailedQuote
        {
            get
            {
                return addDetailedQuoteImage;
            }
            set { addDetailedQuoteImage = value; }
        }


        private Image addDetailedQuoteMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_DetailedQuote_MouseEnter
        {
            get
            {
                return addDetailedQuoteMouseEnterImage;
            }
            set { addDetailedQuoteMouseEnterImage = value; }
        }


        private Image addTradesSummaryImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_TradesSummary
        {
            get
            {
                return addTradesSummaryImage;
            }
            set { addTradesSummaryImage = value; }
        }


        private Image addTradesSummaryMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_TradesSummary_MouseEnter
        {
            get
            {
                return addTradesSummaryMouseEnterImage;
            }
            set { addTradesSummaryMouseEnterImage = value; }
        }


        /// <summary>
        /// InstantLiquidity and HistoricalLiquidity are distinct pairs. Assigning one image object
        /// to both makes both properties return that same instance, so disposing it through one
        /// affects the other.
        /// </summary>
        private Image addInstantLiquidityImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_InstantLiquidity
        {
            get
            {
                return addInstantLiquidityImage;
            }
            set { addInstantLiquidityImage = value; }
        }


        private Image addInstantLiquidityMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_InstantLiquidity_MouseEnter
        {
            get
            {
                return addInstantLiquidityMouseEnterImage;
            }
            set { addInstantLiquidityMouseEnterImage = value; }
        }


        private Image addHistoricalLiquidityImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_HistoricalLiquidity
        {
            get
            {
                return addHistoricalLiquidityImage;
            }
            set { addHistoricalLiquidityImage = value; }
        }


        private Image addHistoricalLiquidityMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_HistoricalLiquidity_MouseEnter
        {
            get
            {
                return addHistoricalLiquidityMouseEnterImage;
            }
            set { addHistoricalLiquidityMouseEnterImage = value; }
        }


        /// <summary>
        /// TickerTape pair: plain image first, then its MouseEnter partner, as with every Add_*
        /// entry.
        /// </summary>
        private Image addTickerTapeImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_TickerTape
        {
            get
            {
                return addTickerTapeImage;
            }
            set { addTickerTapeImage = value; }
        }


        private Image addTickerTapeMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_TickerTape_MouseEnter
        {
            get
            {
                return addTickerTapeMouseEnterImage;
            }
            set { addTickerTapeMouseEnterImage = value; }
        }


        /// <summary>
        /// CompanyAnnouncement and CompanyAnalysis are independent pairs. They are also separate
        /// from the View block's AnnouncementsCenter and AnalysisCenter images further down.
        /// </summary>
        private Image addCompanyAnnouncementImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_CompanyAnnouncement
        {
            get
            {
                return addCompanyAnnouncementImage;
            }
            set { addCompanyAnnouncementImage = value; }
        }


        private Image addCompanyAnnouncementMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_CompanyAnnouncement_MouseEnter
        {
            get
            {
                return addCompanyAnnouncementMouseEnterImage;
            }
            set { addCompanyAnnouncementMouseEnterImage = value; }
        }


        private Image addCompanyAnalysisImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_CompanyAnalysis
        {
            get
            {
                return addCompanyAnalysisImage;
            }
            set { addCompanyAnalysisImage = value; }
        }


        private Image addCompanyAnalysisMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_CompanyAnalysis_MouseEnter
        {
            get
            {
                return addCompanyAnalysisMouseEnterImage;
            }
            set { addCompanyAnalysisMouseEnterImage = value; }
        }


        /// <summary>
        /// Watchlist and StrategiesWatchlist further down use different fields, so the two entries
        /// never share an image unless the same object is assigned to both.
        /// </summary>
        private Image addWatchlistImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_Watchlist
        {
            get
            {
                return addWatchlistImage;
            }
            set { addWatchlistImage = value; }
        }


        private Image addWatchlistMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_Watchlist_MouseEnter
        {
            get
            {
                return addWatchlistMouseEnterImage;
            }
            set { addWatchlistMouseEnterImage = value; }
        }


        /// <summary>
        /// Export_Trading_Strategy and Import_Trading_Strategy break the Add_ prefix but belong to
        /// the same FlatMenuItem set. The underscores inside Trading_Strategy are part of the
        /// overridden names and must match the base members exactly.
        /// </summary>
        private Image exportTradingStrategyImage;
        public override Image MainMenu_FlatMenuItem_Image_Export_Trading_Strategy
        {
            get
            {
                return exportTradingStrategyImage;
            }
            set { exportTradingStrategyImage = value; }
        }


        private Image exportTradingStrategyMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Export_Trading_Strategy_MouseEnter
        {
            get
            {
                return exportTradingStrategyMouseEnterImage;
            }
            set { exportTradingStrategyMouseEnterImage = value; }
        }


        /// <summary>
        /// The Import pair mirrors the Export pair just above. Both field pairs must be assigned
        /// before either item has non-null images.
        /// </summary>
        private Image importTradingStrategyImage;
        public override Image MainMenu_FlatMenuItem_Image_Import_Trading_Strategy
        {
            get
            {
                return importTradingStrategyImage;
            }
            set { importTradingStrategyImage = value; }
        }


        private Image importTradingStrategyMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Import_Trading_Strategy_MouseEnter
        {
            get
            {
                return importTradingStrategyMouseEnterImage;
            }
            set { importTradingStrategyMouseEnterImage = value; }
        }


        /// <summary>
        /// StrategiesWatchlist is the last Add_* pair. The field name addStrategiesWatchlistImage
        /// matches the property's tail, unlike several fields elsewhere in the file.
        /// </summary>
        private Image addStrategiesWatchlistImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_StrategiesWatchlist
        {
            get
            {
                return addStrategiesWatchlistImage;
            }
            set { addStrategiesWatchlistImage = value; }
        }


        private Image addStrategiesWatchlistMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Add_StrategiesWatchlist_MouseEnter
        {
            get
            {
                return addStrategiesWatchlistMouseEnterImage;
            }
            set { addStrategiesWatchlistMouseEnterImage = value; }
        }


        /// <summary>
        /// The View top-level image opens the View block. Entries from ChartCenter to
        /// TechnicalstrategyReports hang off it by name only; this class holds no structure linking
        /// them.
        /// </summary>
        private Image viewMenuImage;
        public override Image MainMenu_FlatMenuItem_Image_View
        {
            get
            {
                return viewMenuImage;
            }
            set { viewMenuImage = value; }
        }


        private Image viewMenuMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_MouseEnter
        {
            get
            {
                return viewMenuMouseEnterImage;
            }
            set { viewMenuMouseEnterImage = value; }
        }


        /// <summary>
        /// ChartCenter, Quant and the community entries each store a plain and a MouseEnter image,
        /// with accessors that only read and write their fields.
        /// </summary>
        private Image viewChartCenterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_ChartCenter
        {
            get
            {
                return viewChartCenterImage;
            }
            set { viewChartCenterImage = value; }
        }


        private Image viewChartCenterMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_ChartCenter_MouseEnter
        {
            get
            {
                return viewChartCenterMouseEnterImage;
            }
            set { viewChartCenterMouseEnterImage = value; }
        }


        private Image viewQuantImage;
        public override Image MainMenu_FlatMenuItem_Image_View_Quant
        {
            get
            {
                return viewQuantImage;
            }
            set { viewQuantImage = value; }
        }


        private Image viewQuantMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_Quant_MouseEnter
        {
            get
            {
                return viewQuantMouseEnterImage;
            }
            set { viewQuantMouseEnterImage = value; }
        }


        /// <summary>
        /// Follow_Community and Community are two different pairs. The extra underscore in
        /// Follow_Community is part of the overridden name, so it must stay as written.
        /// </summary>
        private Image viewFollowCommunityImage;
        public override Image MainMenu_FlatMenuItem_Image_View_Follow_Community
        {
            get
            {
                return viewFollowCommunityImage;
            }
            set { viewFollowCommunityImage = value; }
        }


        private Image viewFollowCommunityMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_Follow_Community_MouseEnter
        {
            get
            {
                return viewFollowCommunityMouseEnterImage;
            }
            set { viewFollowCommunityMouseEnterImage = value; }
        }


        private Image viewCommunityImage;
        public override Image MainMenu_FlatMenuItem_Image_View_Community
        {
            get
            {
                return viewCommunityImage;
            }
            set { viewCommunityImage = value; }
        }


        private Image viewCommunityMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_Community_MouseEnter
        {
            get
            {
                return viewCommunityMouseEnterImage;
            }
            set { viewCommunityMouseEnterImage = value; }
        }


        /// <summary>
        /// MarketMovers, MarketScope, MarketTrades and BigTrades are four independent pairs. None
        /// falls back to another when its own field is null.
        /// </summary>
        private Image viewMarketMoversImage;
        public override Image MainMenu_FlatMenuItem_Image_View_MarketMovers
        {
            get
            {
                return viewMarketMoversImage;
            }
            set { viewMarketMoversImage = value; }
        }


        private Image viewMarketMoversMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_MarketMovers_MouseEnter
        {
            get
            {
                return viewMarketMoversMouseEnterImage;
            }
            set { viewMarketMoversMouseEnterImage = value; }
        }


        private Image viewMarketScopeImage;
        public override Image MainMenu_FlatMenuItem_Image_View_MarketScope
        {
            get
            {
                return viewMarketScopeImage;
            }
            set { viewMarketScopeImage = value; }
        }


        private Image viewMarketScopeMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_MarketScope_MouseEnter
        {
            get
            {
                return viewMarketScopeMouseEnterImage;
            }
            set { viewMarketScopeMouseEnterImage = value; }
        }


        private Image viewMarketTradesImage;
        public override Image MainMenu_FlatMenuItem_Image_View_MarketTrades
        {
            get
            {
                return viewMarketTradesImage;
            }
            set { viewMarketTradesImage = value; }
        }


        private Image viewMarketTradesMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_MarketTrades_MouseEnter
        {
            get
            {
                return viewMarketTradesMouseEnterImage;
            }
            set { viewMarketTradesMouseEnterImage = value; }
        }


        private Image viewBigTradesImage;
        public override Image MainMenu_FlatMenuItem_Image_View_BigTrades
        {
            get
            {
                return viewBigTradesImage;
            }
            set { viewBigTradesImage = value; }
        }


        private Image viewBigTradesMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_BigTrades_MouseEnter
        {
            get
            {
                return viewBigTradesMouseEnterImage;
            }
            set { viewBigTradesMouseEnterImage = value; }
        }


        /// <summary>
        /// AnnouncementsCenter and LatestAnnouncements are separate pairs, and both are separate
        /// from the Add_CompanyAnnouncement images.
        /// </summary>
        private Image viewAnnouncementsCenterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_AnnouncementsCenter
        {
            get
            {
                return viewAnnouncementsCenterImage;
            }
            set { viewAnnouncementsCenterImage = value; }
        }


        private Image viewAnnouncementsCenterMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_AnnouncementsCenter_MouseEnter
        {
            get
            {
                return viewAnnouncementsCenterMouseEnterImage;
            }
            set { viewAnnouncementsCenterMouseEnterImage = value; }
        }


        private Image viewAnalysisCenterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_AnalysisCenter
        {
            get
            {
                return viewAnalysisCenterImage;
            }
            set { viewAnalysisCenterImage = value; }
        }


        private Image viewAnalysisCenterMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_AnalysisCenter_MouseEnter
        {
            get
            {
                return viewAnalysisCenterMouseEnterImage;
            }
            set { viewAnalysisCenterMouseEnterImage = value; }
        }


        /// <summary>
        /// The TechnicalSignals pair follows the same plain-then-MouseEnter layout as the rest of
        /// the View block.
        /// </summary>
        private Image viewTechnicalSignalsImage;
        public override Image MainMenu_FlatMenuItem_Image_View_TechnicalSignals
        {
            get
            {
                return viewTechnicalSignalsImage;
            }
            set { viewTechnicalSignalsImage = value; }
        }


        private Image viewTechnicalSignalsMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_TechnicalSignals_MouseEnter
        {
            get
            {
                return viewTechnicalSignalsMouseEnterImage;
            }
            set { viewTechnicalSignalsMouseEnterImage = value; }
        }


        private Image viewLatestAnnouncementsImage;
        public override Image MainMenu_FlatMenuItem_Image_View_LatestAnnouncements
        {
            get
            {
                return viewLatestAnnouncementsImage;
            }
            set { viewLatestAnnouncementsImage = value; }
        }


        private Image viewLatestAnnouncementsMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_LatestAnnouncements_MouseEnter
        {
            get
            {
                return viewLatestAnnouncementsMouseEnterImage;
            }
            set { viewLatestAnnouncementsMouseEnterImage = value; }
        }


        /// <summary>
        /// ShareHolders is not followed by a MouseEnter counterpart here. Its property is the only
        /// accessor for this item, and it returns whatever was last assigned, or null.
        /// </summary>
        private Image viewShareHoldersImage;
        public override Image MainMenu_FlatMenuItem_Image_View_ShareHolders
        {
            get
            {
                return viewShareHoldersImage;
            }
            set { viewShareHoldersImage = value; }
        }


        /// <summary>
        /// The field is named with Indices while the property keeps the spelling
        /// InternationalIndecies. The property name must stay as it is to override the base member.
        /// Like ShareHolders, this item has no MouseEnter partner in this file.
        /// </summary>
        private Image viewInternationalIndicesImage;
        public override Image MainMenu_FlatMenuItem_Image_View_InternationalIndecies
        {
            get
            {
                return viewInternationalIndicesImage;
            }
            set { viewInternationalIndicesImage = value; }
        }


        /// <summary>
        /// The property spells TechnicalstrategyReports with a lowercase s, while the field uses
        /// StrategyReports. Only the property name takes part in the override match.
        /// </summary>
        private Image viewTechnicalStrategyReportsImage;
        public override Image MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports
        {
            get
            {
                return viewTechnicalStrategyReportsImage;
            }
            set { viewTechnicalStrategyReportsImage = value; }
        }


        /// <summary>
        /// Hover image for the same item. It resumes the paired pattern after the two single-image
        /// entries above.
        /// </summary>
        private Image viewTechnicalStrategyReportsMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports_MouseEnter
        {
            get
            {
                return viewTechnicalStrategyReportsMouseEnterImage;
            }
            set { viewTechnicalStrategyReportsMouseEnterImage = value; }
        }


        /// <summary>
        /// The Tools top-level image opens the Tools block, which runs through WatchlistFilter.
        /// Every Tools entry there is paired with a MouseEnter image.
        /// </summary>
        private Image toolsMenuImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools
        {
            get
            {
                return toolsMenuImage;
            }
            set { toolsMenuImage = value; }
        }


        private Image toolsMenuMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_MouseEnter
        {
            get
            {
                return toolsMenuMouseEnterImage;
            }
            set { toolsMenuMouseEnterImage = value; }
        }


        /// <summary>
        /// CustomColumn, TechnicalColumn and FinancialColumn are three independent pairs. Assigning
        /// one leaves the other two untouched.
        /// </summary>
        private Image toolsCustomColumnImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_CustomColumn
        {
            get
            {
                return toolsCustomColumnImage;
            }
            set { toolsCustomColumnImage = value; }
        }


        private Image toolsCustomColumnMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_CustomColumn_MouseEnter
        {
            get
            {
                return toolsCustomColumnMouseEnterImage;
            }
            set { toolsCustomColumnMouseEnterImage = value; }
        }


        private Image toolsTechnicalColumnImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_TechnicalColumn
        {
            get
            {
                return toolsTechnicalColumnImage;
            }
            set { toolsTechnicalColumnImage = value; }
        }


        private Image toolsTechnicalColumnMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_TechnicalColumn_MouseEnter
        {
            get
            {
                return toolsTechnicalColumnMouseEnterImage;
            }
            set { toolsTechnicalColumnMouseEnterImage = value; }
        }


        private Image toolsFinancialColumnImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_FinancialColumn
        {
            get
            {
                return toolsFinancialColumnImage;
            }
            set { toolsFinancialColumnImage = value; }
        }


        private Image toolsFinancialColumnMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_FinancialColumn_MouseEnter
        {
            get
            {
                return toolsFinancialColumnMouseEnterImage;
            }
            set { toolsFinancialColumnMouseEnterImage = value; }
        }


        /// <summary>
        /// The field name toolsStrategyBackTestingImage is shorter than the property name, which
        /// includes AddEdit and ends in Strategies. Follow the getter to find the field rather than
        /// guessing from names.
        /// </summary>
        private Image toolsStrategyBackTestingImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_AddEdit_StrategyBackTestingStrategies
        {
            get
            {
                return toolsStrategyBackTestingImage;
            }
            set { toolsStrategyBackTestingImage = value; }
        }


        /// <summary>
        /// Hover partner of the back-testing image, stored separately and returned as-is.
        /// </summary>
        private Image toolsStrategyBackTestingMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_AddEdit_StrategyBackTestingStrategies_MouseEnter
        {
            get
            {
                return toolsStrategyBackTestingMouseEnterImage;
            }
            set { toolsStrategyBackTestingMouseEnterImage = value; }
        }


        /// <summary>
        /// ConditionalFormatting keeps its own pair, just as the column entries above do.
        /// </summary>
        private Image toolsConditionalFormattingImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_ConditionalFormatting
        {
            get
            {
                return toolsConditionalFormattingImage;
            }
            set { toolsConditionalFormattingImage = value; }
        }


        private Image toolsConditionalFormattingMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_ConditionalFormatting_MouseEnter
        {
            get
            {
                return toolsConditionalFormattingMouseEnterImage;
            }
            set { toolsConditionalFormattingMouseEnterImage = value; }
        }


        /// <summary>
        /// MarketAlerts and AlertsLog are separate pairs. Neither property reads or changes the
        /// other's field.
        /// </summary>
        private Image toolsMarketAlertsImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_MarketAlerts
        {
            get
            {
                return toolsMarketAlertsImage;
            }
            set { toolsMarketAlertsImage = value; }
        }


        private Image toolsMarketAlertsMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_MarketAlerts_MouseEnter
        {
            get
            {
                return toolsMarketAlertsMouseEnterImage;
            }
            set { toolsMarketAlertsMouseEnterImage = value; }
        }


        private Image toolsAlertsLogImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_AlertsLog
        {
            get
            {
                return toolsAlertsLogImage;
            }
            set { toolsAlertsLogImage = value; }
        }


        private Image toolsAlertsLogMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_AlertsLog_MouseEnter
        {
            get
            {
                return toolsAlertsLogMouseEnterImage;
            }
            set { toolsAlertsLogMouseEnterImage = value; }
        }


        /// <summary>
        /// WatchlistFilter is the last Tools pair. Its fields are separate from the Add_Watchlist
        /// images, so changing one does not alter the other.
        /// </summary>
        private Image toolsWatchlistFilterImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_WatchlistFilter
        {
            get
            {
                return toolsWatchlistFilterImage;
            }
            set { toolsWatchlistFilterImage = value; }
        }


        private Image toolsWatchlistFilterMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Tools_WatchlistFilter_MouseEnter
        {
            get
            {
                return toolsWatchlistFilterMouseEnterImage;
            }
            set { toolsWatchlistFilterMouseEnterImage = value; }
        }


        /// <summary>
        /// The Connection top-level image and its MouseEnter partner follow the pattern of the
        /// File, Add, View and Tools items.
        /// </summary>
        private Image connectionMenuImage;
        public override Image MainMenu_FlatMenuItem_Image_Connection
        {
            get
            {
                return connectionMenuImage;
            }
            set { connectionMenuImage = value; }
        }


        private Image connectionMenuMouseEnterImage;
        public override Image MainMenu_FlatMenuItem_Image_Connection_MouseEnter
        {
            get
            {
                return connectionMenuMouseEnterImage;
            }
            set { connectionMenuMouseEnterImage = value; }
        }


        /// <summary>
        /// Connection_Connect is the last member in this file and, like ShareHolders and
        /// InternationalIndecies, is not followed by a MouseEnter counterpart. Its getter returns
        /// the field unchanged, null until assigned.
        /// </summary>
        private Image connectConnectionImage;
        public override Image MainMenu_FlatMenuItem_Image_Connection_Connect
        {
            get
            {
                return connectConnectionImage;
            }
            set { connectConnectionImage = value; }
        }


    }
}
