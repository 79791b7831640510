/*
 * Supplies the light theme's main-menu icons by overriding image properties declared on cls_Theme,
 * so code holding the theme as a cls_Theme reads and replaces these pictures through virtual
 * dispatch. Each property passes straight through to one instance field: the getter returns the
 * field and the setter stores the given Image reference, with no validation, cloning, caching or
 * disposal. Most entries come in pairs of a base image and a _MouseEnter variant, grouped by menu:
 * Application sub-items first, then the File, Add, View and Tools items. The state belongs to each
 * instance, so replacing an image on one cls_Theme_Light object leaves other instances unchanged.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;


namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {
        /// <summary>
        /// Hover image for the AboutTickerChart sub-item. Its backing field follows the long
        /// mainMenuFlatMenuSubItem naming, which mirrors the property name without underscores.
        /// Being an override, this setter also runs when code assigns through a cls_Theme variable
        /// that holds this light theme.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_AboutTickerChart_MouseEnter
        {
            get
            {
                // Returns the stored reference itself rather than a copy, so anything drawn onto
                // the returned bitmap is seen by every later reader of this property.
                return this.mainMenuFlatMenuSubItemImageApplicationAboutTickerChartMouseEnter;
            }
            set
            {
                // Replacing the reference does not dispose the image previously held, so whoever
                // created the old Image stays responsible for releasing it.
                this.mainMenuFlatMenuSubItemImageApplicationAboutTickerChartMouseEnter = value;
            }
        }

        /// <summary>
        /// Base image for the Application Page sub-item. It pairs with the _MouseEnter property
        /// below, and each of the two has its own field, so setting one never changes the other.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_Page
        {
            get
            {
                // A null stored through the setter comes back unchanged from this getter; no
                // fallback image is substituted at this level.
                return this.mainMenuFlatMenuSubItemImageApplicationPage;
            }
            set
            {
                this.mainMenuFlatMenuSubItemImageApplicationPage = value;
            }
        }

        /// <summary>
        /// Hover counterpart of Application_Page. It uses the same long field naming as its base
        /// image, so the two field names differ only by the MouseEnter suffix.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_Page_MouseEnter
        {
            get
            {
                return this.mainMenuFlatMenuSubItemImageApplicationPageMouseEnter;
            }
            set
            {
                // Stores whatever the caller passes, including null, so a menu that reads this
                // value must cope with an absent hover image on its own.
                this.mainMenuFlatMenuSubItemImageApplicationPageMouseEnter = value;
            }
        }

        /// <summary>
        /// Base image for the SaveWorkSpace sub-item. It is the last entry in this file whose field
        /// uses the long mainMenuFlatMenuSubItemImage prefix.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveWorkSpace
        {
            get
            {
                return this.mainMenuFlatMenuSubItemImageApplicationSaveWorkSpace;
            }
            set
            {
                this.mainMenuFlatMenuSubItemImageApplicationSaveWorkSpace = value;
            }
        }

        /// <summary>
        /// Hover image for SaveWorkSpace. Its field saveWorkSpaceMouseEnterImage follows the short
        /// naming style, so the two halves of this pair do not share a field-name pattern, and the
        /// field has to be read from the getter rather than derived from the property name.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveWorkSpace_MouseEnter
        {
            get
            {
                // Reads the short-named field. A rename that assumes the long prefix used by the
                // base SaveWorkSpace image would miss this field.
                return this.saveWorkSpaceMouseEnterImage;
            }
            set
            {
                this.saveWorkSpaceMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for SaveAsWorkSpace. From here to the end of the file every field uses a
        /// short camel-case name, not the long prefixed form.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveAsWorkSpace
        {
            get
            {
                return this.saveAsWorkSpaceImage;
            }
            set
            {
                this.saveAsWorkSpaceImage = value;
            }
        }

        /// <summary>
        /// Hover variant for SaveAsWorkSpace. It has a separate field, so assigning the same Image
        /// object to both halves makes them share one bitmap, and disposing it affects both
        /// properties.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveAsWorkSpace_MouseEnter
        {
            get
            {
                return this.saveAsWorkSpaceMouseEnterImage;
            }
            set
            {
                this.saveAsWorkSpaceMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for the Application Close sub-item, stored in applicationCloseImage.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_Close
        {
            get
            {
                // The getter does no work beyond the field read, so it is cheap enough to call on
                // every paint.
                return this.applicationCloseImage;
            }
            set
            {
                this.applicationCloseImage = value;
            }
        }

        /// <summary>
        /// Hover image for Close. No check ties it to the base image, so the two may differ in
        /// size, and any layout that assumes equal sizes depends on the images supplied.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_Close_MouseEnter
        {
            get
            {
                return this.applicationCloseMouseEnterImage;
            }
            set
            {
                this.applicationCloseMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for the Application Settings sub-item. Like its neighbours it is a plain
        /// override with no theme-specific logic, so the light theme's look depends only on which
        /// Image objects are assigned.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_Settings
        {
            get
            {
                return this.applicationSettingsImage;
            }
            set
            {
                this.applicationSettingsImage = value;
            }
        }

        /// <summary>
        /// Hover image for Settings, held separately in applicationSettingsMouseEnterImage.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_Settings_MouseEnter
        {
            get
            {
                return this.applicationSettingsMouseEnterImage;
            }
            set
            {
                this.applicationSettingsMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for the RemoveRecent sub-item. Its field name drops the application prefix
        /// that the Close and Settings fields carry.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_RemoveRecent
        {
            get
            {
                return this.removeRecentImage;
            }
            set
            {
                this.removeRecentImage = value;
            }
        }

        /// <summary>
        /// Hover image for RemoveRecent. The setter keeps the reference as given, with no clone, so
        /// later changes to that Image made by the caller show through here.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_RemoveRecent_MouseEnter
        {
            get
            {
                return this.removeRecentMouseEnterImage;
            }
            set
            {
                this.removeRecentMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for OpenCloudWorkSpace, the first of four cloud workspace sub-items (open,
        /// save, save as, update), each with a base image and a hover image.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_OpenCloudWorkSpace
        {
            get
            {
                return this.openCloudWorkSpaceImage;
            }
            set
            {
                this.openCloudWorkSpaceImage = value;
            }
        }

        /// <summary>
        /// Hover image for OpenCloudWorkSpace, stored in openCloudWorkSpaceMouseEnterImage.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_OpenCloudWorkSpace_MouseEnter
        {
            get
            {
                return this.openCloudWorkSpaceMouseEnterImage;
            }
            set
            {
                this.openCloudWorkSpaceMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for SaveCloudWorkSpace. It is independent of the local SaveWorkSpace image
        /// above, so each one has to be set on its own.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveCloudWorkSpace
        {
            get
            {
                return this.saveCloudWorkSpaceImage;
            }
            set
            {
                this.saveCloudWorkSpaceImage = value;
            }
        }

        /// <summary>
        /// Hover image for SaveCloudWorkSpace. Setting it leaves the base cloud-save image
        /// untouched.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveCloudWorkSpace_MouseEnter
        {
            get
            {
                return this.saveCloudWorkSpaceMouseEnterImage;
            }
            set
            {
                this.saveCloudWorkSpaceMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for SaveAsCloudWorkSpace, held in saveAsCloudWorkSpaceImage and separate from
        /// the local SaveAsWorkSpace field.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveAsCloudWorkSpace
        {
            get
            {
                return this.saveAsCloudWorkSpaceImage;
            }
            set
            {
                this.saveAsCloudWorkSpaceImage = value;
            }
        }

        /// <summary>
        /// Hover image for SaveAsCloudWorkSpace.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_SaveAsCloudWorkSpace_MouseEnter
        {
            get
            {
                return this.saveAsCloudWorkSpaceMouseEnterImage;
            }
            set
            {
                this.saveAsCloudWorkSpaceMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for UpdateCloudWorkSpace, the last Application sub-item in this file.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_UpdateCloudWorkSpace
        {
            get
            {
                return this.updateCloudWorkSpaceImage;
            }
            set
            {
                this.updateCloudWorkSpaceImage = value;
            }
        }

        /// <summary>
        /// Hover image for UpdateCloudWorkSpace. Every accessor in the cloud group shares this
        /// shape, so a change in behaviour would need editing in each property separately.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuSubItem_Image_Application_UpdateCloudWorkSpace_MouseEnter
        {
            get
            {
                return this.updateCloudWorkSpaceMouseEnterImage;
            }
            set
            {
                this.updateCloudWorkSpaceMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Image for the top-level File item. Its name uses FlatMenuItem instead of
        /// FlatMenuSubItem, which marks where the Application sub-item properties end and the
        /// top-level menu properties begin.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_File
        {
            get
            {
                return this.fileMenuImage;
            }
            set
            {
                this.fileMenuImage = value;
            }
        }

        /// <summary>
        /// Hover image for the File item, stored in fileMenuMouseEnterImage.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_File_MouseEnter
        {
            get
            {
                return this.fileMenuMouseEnterImage;
            }
            set
            {
                this.fileMenuMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Image for the top-level Add item. The MainMenu_FlatMenuItem_Image_Add_ properties that
        /// follow carry the images for the entries under it.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add
        {
            get
            {
                return this.addMenuImage;
            }
            set
            {
                this.addMenuImage = value;
            }
        }

        /// <summary>
        /// Hover image for the Add item. Its field addMenuMouseEnterImage is distinct from the Add_
        /// entry fields, so changing this leaves each Add_ image alone.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_MouseEnter
        {
            get
            {
                return this.addMenuMouseEnterImage;
            }
            set
            {
                this.addMenuMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for the Add MarketWatch entry. Although it sits under Add, it is declared as
        /// a FlatMenuItem property like the top-level items, not as a sub-item.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_MarketWatch
        {
            get
            {
                return this.addMarketWatchImage;
            }
            set
            {
                this.addMarketWatchImage = value;
            }
        }

        /// <summary>
        /// Hover image for Add MarketWatch.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_MarketWatch_MouseEnter
        {
            get
            {
                return this.addMarketWatchMouseEnterImage;
            }
            set
            {
                this.addMarketWatchMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Add Chart, stored in addChartImage.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_Chart
        {
            get
            {
                return this.addChartImage;
            }
            set
            {
                this.addChartImage = value;
            }
        }

        /// <summary>
        /// Hover image for Add Chart, stored in addChartMouseEnterImage.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_Chart_MouseEnter
        {
            get
            {
                return this.addChartMouseEnterImage;
            }
            set
            {
                this.addChartMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Add CompanyTrades.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_CompanyTrades
        {
            get
            {
                return this.addCompanyTradesImage;
            }
            set
            {
                this.addCompanyTradesImage = value;
            }
        }

        /// <summary>
        /// Hover image for Add CompanyTrades. As with every setter here, assigning null clears the
        /// stored image instead of throwing.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_CompanyTrades_MouseEnter
        {
            get
            {
                return this.addCompanyTradesMouseEnterImage;
            }
            set
            {
                this.addCompanyTradesMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Add MarketDepthByOrder. It and MarketDepthByPrice below are separate
        /// entries with their own fields, so they can show different icons.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_MarketDepthByOrder
        {
            get
            {
                return this.addMarketDepthByOrderImage;
            }
            set
            {
                this.addMarketDepthByOrderImage = value;
            }
        }

        /// <summary>
        /// Hover image for Add MarketDepthByOrder.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_MarketDepthByOrder_MouseEnter
        {
            get
            {
                return this.addMarketDepthByOrderMouseEnterImage;
            }
            set
            {
                this.addMarketDepthByOrderMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Add MarketDepthByPrice.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_MarketDepthByPrice
        {
            get
            {
                return this.addMarketDepthByPriceImage;
            }
            set
            {
                this.addMarketDepthByPriceImage = value;
            }
        }

        /// <summary>
        /// Hover image for Add MarketDepthByPrice, stored in addMarketDepthByPriceMouseEnterImage.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_MarketDepthByPrice_MouseEnter
        {
            get
            {
                return this.addMarketDepthByPriceMouseEnterImage;
            }
            set
            {
                this.addMarketDepthByPriceMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Add DetailedQuote.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_DetailedQuote
        {
            get
            {
                return this.addDetailedQuoteImage;
            }
            set
            {
                this.addDetailedQuoteImage = value;
            }
        }

        /// <summary>
        /// Hover image for Add DetailedQuote.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_DetailedQuote_MouseEnter
        {
            get
            {
                return this.addDetailedQuoteMouseEnterImage;
            }
            set
            {
                this.addDetailedQuoteMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Add TradesSummary.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_TradesSummary
        {
            get
            {
                return this.addTradesSummaryImage;
            }
            set
            {
                this.addTradesSummaryImage = value;
            }
        }

        /// <summary>
        /// Hover image for Add TradesSummary.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_TradesSummary_MouseEnter
        {
            get
            {
                return this.addTradesSummaryMouseEnterImage;
            }
            set
            {
                this.addTradesSummaryMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Add InstantLiquidity. It is kept apart from HistoricalLiquidity below,
        /// each with its own base and hover fields.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_InstantLiquidity
        {
            get
            {
                return this.addInstantLiquidityImage;
            }
            set
            {
                this.addInstantLiquidityImage = value;
            }
        }

        /// <summary>
        /// Hover image for Add InstantLiquidity.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_InstantLiquidity_MouseEnter
        {
            get
            {
                return this.addInstantLiquidityMouseEnterImage;
            }
            set
            {
                this.addInstantLiquidityMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Add HistoricalLiquidity.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_HistoricalLiquidity
        {
            get
            {
                return this.addHistoricalLiquidityImage;
            }
            set
            {
                this.addHistoricalLiquidityImage = value;
            }
        }

        /// <summary>
        /// Hover image for Add HistoricalLiquidity.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_HistoricalLiquidity_MouseEnter
        {
            get
            {
                return this.addHistoricalLiquidityMouseEnterImage;
            }
            set
            {
                this.addHistoricalLiquidityMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Add TickerTape.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_TickerTape
        {
            get
            {
                return this.addTickerTapeImage;
            }
            set
            {
                this.addTickerTapeImage = value;
            }
        }

        /// <summary>
        /// Hover image for Add TickerTape.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_TickerTape_MouseEnter
        {
            get
            {
                return this.addTickerTapeMouseEnterImage;
            }
            set
            {
                this.addTickerTapeMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Add CompanyAnnouncement. It is separate from the View AnnouncementsCenter
        /// and LatestAnnouncements images further down.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_CompanyAnnouncement
        {
            get
            {
                return this.addCompanyAnnouncementImage;
            }
            set
            {
                this.addCompanyAnnouncementImage = value;
            }
        }

        /// <summary>
        /// Hover image for Add CompanyAnnouncement.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_CompanyAnnouncement_MouseEnter
        {
            get
            {
                return this.addCompanyAnnouncementMouseEnterImage;
            }
            set
            {
                this.addCompanyAnnouncementMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Add CompanyAnalysis, independent of the View AnalysisCenter image.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_CompanyAnalysis
        {
            get
            {
                return this.addCompanyAnalysisImage;
            }
            set
            {
                this.addCompanyAnalysisImage = value;
            }
        }

        /// <summary>
        /// Hover image for Add CompanyAnalysis.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_CompanyAnalysis_MouseEnter
        {
            get
            {
                return this.addCompanyAnalysisMouseEnterImage;
            }
            set
            {
                this.addCompanyAnalysisMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Add Watchlist. It is a different property and field from
        /// Add_StrategiesWatchlist below.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_Watchlist
        {
            get
            {
                return this.addWatchlistImage;
            }
            set
            {
                this.addWatchlistImage = value;
            }
        }

        /// <summary>
        /// Hover image for Add Watchlist.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_Watchlist_MouseEnter
        {
            get
            {
                return this.addWatchlistMouseEnterImage;
            }
            set
            {
                this.addWatchlistMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Export_Trading_Strategy. Its name has no Add_ segment, but it is declared
        /// in the same FlatMenuItem run between the Add entries.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Export_Trading_Strategy
        {
            get
            {
                return this.exportTradingStrategyImage;
            }
            set
            {
                this.exportTradingStrategyImage = value;
            }
        }

        /// <summary>
        /// Hover image for Export_Trading_Strategy, stored in exportTradingStrategyMouseEnterImage.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Export_Trading_Strategy_MouseEnter
        {
            get
            {
                return this.exportTradingStrategyMouseEnterImage;
            }
            set
            {
                this.exportTradingStrategyMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Import_Trading_Strategy. It is independent of the export image, so the
        /// two can differ or share one Image object.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Import_Trading_Strategy
        {
            get
            {
                return this.importTradingStrategyImage;
            }
            set
            {
                this.importTradingStrategyImage = value;
            }
        }

        /// <summary>
        /// Hover image for Import_Trading_Strategy.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Import_Trading_Strategy_MouseEnter
        {
            get
            {
                return this.importTradingStrategyMouseEnterImage;
            }
            set
            {
                this.importTradingStrategyMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Add StrategiesWatchlist, the last Add_ entry in this file.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_StrategiesWatchlist
        {
            get
            {
                return this.addStrategiesWatchlistImage;
            }
            set
            {
                this.addStrategiesWatchlistImage = value;
            }
        }

        /// <summary>
        /// Hover image for Add StrategiesWatchlist.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Add_StrategiesWatchlist_MouseEnter
        {
            get
            {
                return this.addStrategiesWatchlistMouseEnterImage;
            }
            set
            {
                this.addStrategiesWatchlistMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Image for the top-level View item. The View_ properties after it cover the entries under
        /// that menu.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View
        {
            get
            {
                return this.viewMenuImage;
            }
            set
            {
                this.viewMenuImage = value;
            }
        }

        /// <summary>
        /// Hover image for the View item, held in viewMenuMouseEnterImage.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_MouseEnter
        {
            get
            {
                return this.viewMenuMouseEnterImage;
            }
            set
            {
                this.viewMenuMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for View ChartCenter.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_ChartCenter
        {
            get
            {
                return this.viewChartCenterImage;
            }
            set
            {
                this.viewChartCenterImage = value;
            }
        }

        /// <summary>
        /// Hover image for View ChartCenter.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_ChartCenter_MouseEnter
        {
            get
            {
                return this.viewChartCenterMouseEnterImage;
            }
            set
            {
                this.viewChartCenterMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for View Quant.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_Quant
        {
            get
            {
                return this.viewQuantImage;
            }
            set
            {
                this.viewQuantImage = value;
            }
        }

        /// <summary>
        /// Hover image for View Quant.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_Quant_MouseEnter
        {
            get
            {
                return this.viewQuantMouseEnterImage;
            }
            set
            {
                this.viewQuantMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for View Follow_Community. It is distinct from View_Community below, with its
        /// own fields.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_Follow_Community
        {
            get
            {
                return this.viewFollowCommunityImage;
            }
            set
            {
                this.viewFollowCommunityImage = value;
            }
        }

        /// <summary>
        /// Hover image for View Follow_Community.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_Follow_Community_MouseEnter
        {
            get
            {
                return this.viewFollowCommunityMouseEnterImage;
            }
            set
            {
                this.viewFollowCommunityMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for View Community.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_Community
        {
            get
            {
                return this.viewCommunityImage;
            }
            set
            {
                this.viewCommunityImage = value;
            }
        }

        /// <summary>
        /// Hover image for View Community.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_Community_MouseEnter
        {
            get
            {
                return this.viewCommunityMouseEnterImage;
            }
            set
            {
                this.viewCommunityMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for View MarketMovers.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_MarketMovers
        {
            get
            {
                return this.viewMarketMoversImage;
            }
            set
            {
                this.viewMarketMoversImage = value;
            }
        }

        /// <summary>
        /// Hover image for View MarketMovers.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_MarketMovers_MouseEnter
        {
            get
            {
                return this.viewMarketMoversMouseEnterImage;
            }
            set
            {
                this.viewMarketMoversMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for View MarketScope.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_MarketScope
        {
            get
            {
                return this.viewMarketScopeImage;
            }
            set
            {
                this.viewMarketScopeImage = value;
            }
        }

        /// <summary>
        /// Hover image for View MarketScope.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_MarketScope_MouseEnter
        {
            get
            {
                return this.viewMarketScopeMouseEnterImage;
            }
            set
            {
                this.viewMarketScopeMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for View MarketTrades. It is separate from View BigTrades and from Add
        /// CompanyTrades.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_MarketTrades
        {
            get
            {
                return this.viewMarketTradesImage;
            }
            set
            {
                this.viewMarketTradesImage = value;
            }
        }

        /// <summary>
        /// Hover image for View MarketTrades.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_MarketTrades_MouseEnter
        {
            get
            {
                return this.viewMarketTradesMouseEnterImage;
            }
            set
            {
                this.viewMarketTradesMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for View BigTrades.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_BigTrades
        {
            get
            {
                return this.viewBigTradesImage;
            }
            set
            {
                this.viewBigTradesImage = value;
            }
        }

        /// <summary>
        /// Hover image for View BigTrades.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_BigTrades_MouseEnter
        {
            get
            {
                return this.viewBigTradesMouseEnterImage;
            }
            set
            {
                this.viewBigTradesMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for View AnnouncementsCenter.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_AnnouncementsCenter
        {
            get
            {
                return this.viewAnnouncementsCenterImage;
            }
            set
            {
                this.viewAnnouncementsCenterImage = value;
            }
        }

        /// <summary>
        /// Hover image for View AnnouncementsCenter.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_AnnouncementsCenter_MouseEnter
        {
            get
            {
                return this.viewAnnouncementsCenterMouseEnterImage;
            }
            set
            {
                this.viewAnnouncementsCenterMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for View AnalysisCenter.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_AnalysisCenter
        {
            get
            {
                return this.viewAnalysisCenterImage;
            }
            set
            {
                this.viewAnalysisCenterImage = value;
            }
        }

        /// <summary>
        /// Hover image for View AnalysisCenter.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_AnalysisCenter_MouseEnter
        {
            get
            {
                return this.viewAnalysisCenterMouseEnterImage;
            }
            set
            {
                this.viewAnalysisCenterMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for View TechnicalSignals.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_TechnicalSignals
        {
            get
            {
                return this.viewTechnicalSignalsImage;
            }
            set
            {
                this.viewTechnicalSignalsImage = value;
            }
        }

        /// <summary>
        /// Hover image for View TechnicalSignals.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_TechnicalSignals_MouseEnter
        {
            get
            {
                return this.viewTechnicalSignalsMouseEnterImage;
            }
            set
            {
                this.viewTechnicalSignalsMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for View LatestAnnouncements.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_LatestAnnouncements
        {
            get
            {
                return this.viewLatestAnnouncementsImage;
            }
            set
            {
                this.viewLatestAnnouncementsImage = value;
            }
        }

        /// <summary>
        /// Hover image for View LatestAnnouncements.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_LatestAnnouncements_MouseEnter
        {
            get
            {
                return this.viewLatestAnnouncementsMouseEnterImage;
            }
            set
            {
                this.viewLatestAnnouncementsMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for View ShareHolders, stored in viewShareHoldersImage and exposed here as a
        /// single property.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_ShareHolders
        {
            get
            {
                return this.viewShareHoldersImage;
            }
            set
            {
                this.viewShareHoldersImage = value;
            }
        }

        /// <summary>
        /// Image for View InternationalIndecies. The property is spelled Indecies while its field
        /// is viewInternationalIndicesImage, so a text search for one spelling will not find the
        /// other.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_InternationalIndecies
        {
            get
            {
                return this.viewInternationalIndicesImage;
            }
            set
            {
                this.viewInternationalIndicesImage = value;
            }
        }

        /// <summary>
        /// Base image for View TechnicalstrategyReports. The property has a lower-case s in
        /// strategy, but its field viewTechnicalStrategyReportsImage capitalises it, which matters
        /// for case-sensitive searches.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports
        {
            get
            {
                return this.viewTechnicalStrategyReportsImage;
            }
            set
            {
                this.viewTechnicalStrategyReportsImage = value;
            }
        }

        /// <summary>
        /// Hover image for View TechnicalstrategyReports, with the same casing difference between
        /// property and field.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_View_TechnicalstrategyReports_MouseEnter
        {
            get
            {
                return this.viewTechnicalStrategyReportsMouseEnterImage;
            }
            set
            {
                this.viewTechnicalStrategyReportsMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Image for the top-level Tools item. The Tools_ properties after it cover the entries
        /// under that menu.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools
        {
            get
            {
                return this.toolsMenuImage;
            }
            set
            {
                this.toolsMenuImage = value;
            }
        }

        /// <summary>
        /// Hover image for the Tools item.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_MouseEnter
        {
            get
            {
                return this.toolsMenuMouseEnterImage;
            }
            set
            {
                this.toolsMenuMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Tools CustomColumn. It and the Technical and Financial column entries
        /// below each have separate base and hover fields.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_CustomColumn
        {
            get
            {
                return this.toolsCustomColumnImage;
            }
            set
            {
                this.toolsCustomColumnImage = value;
            }
        }

        /// <summary>
        /// Hover image for Tools CustomColumn.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_CustomColumn_MouseEnter
        {
            get
            {
                return this.toolsCustomColumnMouseEnterImage;
            }
            set
            {
                this.toolsCustomColumnMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Tools TechnicalColumn.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_TechnicalColumn
        {
            get
            {
                return this.toolsTechnicalColumnImage;
            }
            set
            {
                this.toolsTechnicalColumnImage = value;
            }
        }

        /// <summary>
        /// Hover image for Tools TechnicalColumn.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_TechnicalColumn_MouseEnter
        {
            get
            {
                return this.toolsTechnicalColumnMouseEnterImage;
            }
            set
            {
                this.toolsTechnicalColumnMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Tools FinancialColumn.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_FinancialColumn
        {
            get
            {
                return this.toolsFinancialColumnImage;
            }
            set
            {
                this.toolsFinancialColumnImage = value;
            }
        }

        /// <summary>
        /// Hover image for Tools FinancialColumn.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_FinancialColumn_MouseEnter
        {
            get
            {
                return this.toolsFinancialColumnMouseEnterImage;
            }
            set
            {
                this.toolsFinancialColumnMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Tools AddEdit_StrategyBackTestingStrategies. Its field has the shorter
        /// name toolsStrategyBackTestingImage, so the field cannot be found by flattening the
        /// property name.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_AddEdit_StrategyBackTestingStrategies
        {
            get
            {
                return this.toolsStrategyBackTestingImage;
            }
            set
            {
                this.toolsStrategyBackTestingImage = value;
            }
        }

        /// <summary>
        /// Hover image for the strategy back-testing entry, stored in
        /// toolsStrategyBackTestingMouseEnterImage.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_AddEdit_StrategyBackTestingStrategies_MouseEnter
        {
            get
            {
                return this.toolsStrategyBackTestingMouseEnterImage;
            }
            set
            {
                this.toolsStrategyBackTestingMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Tools ConditionalFormatting.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_ConditionalFormatting
        {
            get
            {
                return this.toolsConditionalFormattingImage;
            }
            set
            {
                this.toolsConditionalFormattingImage = value;
            }
        }

        /// <summary>
        /// Hover image for Tools ConditionalFormatting.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_ConditionalFormatting_MouseEnter
        {
            get
            {
                return this.toolsConditionalFormattingMouseEnterImage;
            }
            set
            {
                this.toolsConditionalFormattingMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Tools MarketAlerts. It is separate from the AlertsLog image below.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_MarketAlerts
        {
            get
            {
                return this.toolsMarketAlertsImage;
            }
            set
            {
                this.toolsMarketAlertsImage = value;
            }
        }

        /// <summary>
        /// Hover image for Tools MarketAlerts.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_MarketAlerts_MouseEnter
        {
            get
            {
                return this.toolsMarketAlertsMouseEnterImage;
            }
            set
            {
                this.toolsMarketAlertsMouseEnterImage = value;
            }
        }

        /// <summary>
        /// Base image for Tools AlertsLog, the last property in this file, exposed as a single
        /// property stored in toolsAlertsLogImage.
        /// </summary>
        public override global::System.Drawing.Image MainMenu_FlatMenuItem_Image_Tools_AlertsLog
        {
            get
            {
                return this.toolsAlertsLogImage;
            }
            set
            {
                this.toolsAlertsLogImage = value;
            }
        }
    }
}
