/*
 * Supplies the light theme's colours, images and one gridline flag for grids, watchlists, the
 * market watch, application settings and charts, by overriding members of cls_Theme. Every
 * property here is a plain accessor pair: the getter returns one private field, and the setter
 * overwrites that same field with no validation, event or side effect. Code that holds a cls_Theme
 * reference gets these overrides, so a value assigned on a cls_Theme_Light instance is what that
 * code sees on its next read. No call order is required; a property read before any assignment
 * returns whatever its field already holds.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Light: cls_Theme
    {
        /// <summary>
        /// Grid colour group: each override maps onto its own field, so changing one grid colour
        /// never changes another, even where names come in pairs such as the up and down variants.
        /// </summary>
        public override Color Grid_DownColumnFontColor { get { return gridDownColumnFontColor; } set { gridDownColumnFontColor = value; } }
        /// <summary>
        /// BackColor1 and BackColor2 have separate fields; assigning one leaves the other
        /// untouched, so a caller that wants both changed must set both.
        /// </summary>
        public override Color Grid_PriceColumnBackColor1 { get { return gridPriceColumnBackColor1; } set { gridPriceColumnBackColor1 = value; } }
        public override Color Grid_PriceColumnBackColor2 { get { return gridPriceColumnBackColor2; } set { gridPriceColumnBackColor2 = value; } }
        public override Color Grid_PriceColumnFontColor { get { return gridPriceColumnFontColor; } set { gridPriceColumnFontColor = value; } }
        /// <summary>
        /// The highlight colours form four independent values, a back and a font colour for each of
        /// up and down. Nothing here derives a font colour from its back colour, so setting only
        /// the back colour can leave text in a poorly matching colour.
        /// </summary>
        public override Color Grid_Highlight_Up_BackColor { get { return gridHighlightUpBackColor; } set { gridHighlightUpBackColor = value; } }
        public override Color Grid_Highlight_Up_FontColor { get { return gridHighlightUpFontColor; } set { gridHighlightUpFontColor = value; } }
        public override Color Grid_Highlight_Down_BackColor { get { return gridHighlightDownBackColor; } set { gridHighlightDownBackColor = value; } }
        public override Color Grid_Highlight_Down_FontColor { get { return gridHighlightDownFontColor; } set { gridHighlightDownFontColor = value; } }
        /// <summary>
        /// A selected row's back, font and border colours are three separate fields. Updating the
        /// selection look means assigning all three; none is computed from another.
        /// </summary>
        public override Color Grid_SelectedRow_BackColor { get { return gridSelectedRowBackColor; } set { gridSelectedRowBackColor = value; } }
        public override Color Grid_SelectedRow_FontColor { get { return gridSelectedRowFontColor; } set { gridSelectedRowFontColor = value; } }
        public override Color Grid_SelectedRow_BorderColor { get { return gridSelectedRowBorderColor; } set { gridSelectedRowBorderColor = value; } }
        public override Color Grid_Price_Up_FontColor { get { return gridPriceUpFontColor; } set { gridPriceUpFontColor = value; } }
        public override Color Grid_Price_Down_FontColor { get { return gridPriceDownFontColor; } set { gridPriceDownFontColor = value; } }
        /// <summary>
        /// NotSet1, NotSet2 and Equal are plain stored colours like the rest. This class does not
        /// decide which one applies to a row; it only holds the values.
        /// </summary>
        public override Color Grid_Direction_NotSet1 { get { return gridDirectionNotSet1; } set { gridDirectionNotSet1 = value; } }
        public override Color Grid_Direction_NotSet2 { get { return gridDirectionNotSet2; } set { gridDirectionNotSet2 = value; } }
        public override Color Grid_Direction_Equal { get { return gridDirectionEqual; } set { gridDirectionEqual = value; } }
        public override Color Grid_Direction_UpColor { get { return gridDirectionUpColor; } set { gridDirectionUpColor = value; } }
        public override Color Grid_Direction_DownColor { get { return gridDirectionDownColor; } set { gridDirectionDownColor = value; } }
        public override Color Grid_Direction_BackColor { get { return gridDirectionBackColor; } set { gridDirectionBackColor = value; } }
        /// <summary>
        /// Color is a struct, so the getter returns a copy and the setter stores a copy. A caller
        /// cannot change the theme by altering a value it has read; it has to assign the new colour
        /// back through the setter.
        /// </summary>
        public override Color Grid_Gridlines_Horizontal_Color { get { return gridGridlinesHorizontalColor; } set { gridGridlinesHorizontalColor = value; } }
        public override Color Grid_Gridlines_Vertical_Color { get { return gridGridlinesVerticalColor; } set { gridGridlinesVerticalColor = value; } }
        /// <summary>
        /// This is the only bool in this file; the setter stores true or false exactly as given,
        /// and this class does not read the flag itself.
        /// </summary>
        public override bool Grid_Gridlines_ShowHorizontalLine { get { return gridGridlinesShowHorizontalLine; } set { gridGridlinesShowHorizontalLine = value; } }
        /// <summary>
        /// Each grid button colour has a normal and a MouseHover variant in separate fields.
        /// Nothing in this class switches between them; the property that is read is the colour
        /// used.
        /// </summary>
        public override Color Grid_GridButton_BackColor { get { return gridGridButtonBackColor; } set { gridGridButtonBackColor = value; } }
        public override Color Grid_GridButton_BackColor_MouseHover { get { return gridGridButtonBackColorMouseHover; } set { gridGridButtonBackColorMouseHover = value; } }
        public override Color Grid_GridButton_ForeColor { get { return gridGridButtonForeColor; } set { gridGridButtonForeColor = value; } }
        public override Color Grid_GridButton_ForeColor_MouseHover { get { return gridGridButtonForeColorMouseHover; } set { gridGridButtonForeColorMouseHover = value; } }
        public override Color Grid_GridButton_BorderColor { get { return gridGridButtonBorderColor; } set { gridGridButtonBorderColor = value; } }
        public override Color Grid_GridButton_BorderColor_MouseHover { get { return gridGridButtonBorderColorMouseHover; } set { gridGridButtonBorderColorMouseHover = value; } }
        public override Color Grid_ShareHolder_BorderColor { get { return gridShareHolderBorderColor; } set { gridShareHolderBorderColor = value; } }

        /// <summary>
        /// Image setters store the reference without copying it, so the theme and whoever assigned
        /// or later reads the image share one Image object. A null assignment is accepted and
        /// returned as null by the getter.
        /// </summary>
        public override Image Watchlist_Image_Add { get { return watchlistImageAdd; } set { watchlistImageAdd = value; } }
        /// <summary>
        /// Each watchlist image has a Highlighted partner with its own field. Replacing the plain
        /// image does not replace the highlighted one, so the two can drift apart unless both are
        /// set.
        /// </summary>
        public override Image Watchlist_Image_AddHighlighted { get { return watchlistImageAddHighlighted; } set { watchlistImageAddHighlighted = value; } }
        public override Image Watchlist_Image_Delete { get { return watchlistImageDelete; } set { watchlistImageDelete = value; } }
        public override Image Watchlist_Image_DeleteHighlighted { get { return watchlistImageDeleteHighlighted; } set { watchlistImageDeleteHighlighted = value; } }
        public override Image Watchlist_Image_SelectAll { get { return watchlistImageSelectAll; } set { watchlistImageSelectAll = value; } }
        public override Image Watchlist_Image_SelectAllHighlighted { get { return watchlistImageSelectAllHighlighted; } set { watchlistImageSelectAllHighlighted = value; } }

        /// <summary>
        /// Left, Right and Tick are three independent image references, handled like the rest of
        /// the Image members.
        /// </summary>
        public override Image Watchlist_Image_Left { get { return watchlistImageLeft; } set { watchlistImageLeft = value; } }
        public override Image Watchlist_Image_Right { get { return watchlistImageRight; } set { watchlistImageRight = value; } }
        public override Image Watchlist_Image_Tick { get { return watchlistImageTick; } set { watchlistImageTick = value; } }

        /// <summary>
        /// Despite their names, Upload_Button and Export_Button hold Image values, not controls;
        /// they behave exactly like the other image properties.
        /// </summary>
        public override Image Watchlist_Upload_Button { get { return watchlistUploadButton; } set { watchlistUploadButton = value; } }
        public override Image Watchlist_Export_Button { get { return watchlistExportButton; } set { watchlistExportButton = value; } }
        /// <summary>
        /// Though named for ChartCenter, this colour sits with the watchlist members and is an
        /// ordinary stored Color with its own field.
        /// </summary>
        public override Color ChartCenter_Watchlist_Grid_Sector_BackColor { get { return chartCenterWatchlistGridSectorBackColor; } set { chartCenterWatchlistGridSectorBackColor = value; } }

        /// <summary>
        /// Tag selection colour and the close icon of the add-companies pop message are unrelated
        /// values with separate fields.
        /// </summary>
        public override Color WatchlistTagSelectedBackColor { get { return watchlistTagSelectedBackColor; } set { watchlistTagSelectedBackColor = value; } }
        public override Image WatchlistAddCompaniesPopMessageCloseIcon { get { return watchlistAddCompaniesPopMessageCloseIcon; } set { watchlistAddCompaniesPopMessageCloseIcon = value; } }


        /// <summary>
        /// The four market watch property images, up and down each with a highlighted variant, are
        /// independent references; setting Up does not touch UpHighlighted.
        /// </summary>
        public override Image MarketWatch_Properties_Image_Up { get { return marketWatchPropertiesImageUp; } set { marketWatchPropertiesImageUp = value; } }
        public override Image MarketWatch_Properties_Image_UpHighlighted { get { return marketWatchPropertiesImageUpHighlighted; } set { marketWatchPropertiesImageUpHighlighted = value; } }
        public override Image MarketWatch_Properties_Image_Down { get { return marketWatchPropertiesImageDown; } set { marketWatchPropertiesImageDown = value; } }
        public override Image MarketWatch_Properties_Image_DownHighlighted { get { return marketWatchPropertiesImageDownHighlighted; } set { marketWatchPropertiesImageDownHighlighted = value; } }

        /// <summary>
        /// The member name is used exactly as it stands. Because this is an override, its name must
        /// match the cls_Theme member character for character; renaming it here alone would leave
        /// no member to override and the class would not compile.
        /// </summary>
        public override Color Applicatio_Properties_InternetSettings_BackColor { get { return applicatioPropertiesInternetSettingsBackColor; } set { applicatioPropertiesInternetSettingsBackColor = value; } }
        /// <summary>
        /// The current-theme image in application settings is a plain stored reference like the
        /// other images.
        /// </summary>
        public override Image Application_Settings_Image_ThemeSettings_CurrentTheme { get { return applicationSettingsImageThemeSettingsCurrentTheme; } set { applicationSettingsImageThemeSettingsCurrentTheme = value; } }


        /// <summary>
        /// Popup back and font colours are stored separately, so contrast between them depends on
        /// both being set together.
        /// </summary>
        public override Color MarketWatch_Popup_BackColor { get { return marketWatchPopupBackColor; } set { marketWatchPopupBackColor = value; } }
        public override Color MarketWatch_Popup_FontColor { get { return marketWatchPopupFontColor; } set { marketWatchPopupFontColor = value; } }
        /// <summary>
        /// The filter log image is stored and returned unchanged.
        /// </summary>
        public override Image MarketWatch_Filter_Log_Image { get { return marketWatchFilterLogImage; } set { marketWatchFilterLogImage = value; } }

        /// <summary>
        /// Context menu images: each menu entry has its own property and field. Since every member
        /// here is an override, adding an image for a new entry also needs a matching member on
        /// cls_Theme.
        /// </summary>
        public override Image MarketWatch_ContextMenu_OpenDetailedQuoteImage { get { return marketWatchContextMenuOpenDetailedQuoteImage; } set { marketWatchContextMenuOpenDetailedQuoteImage = value; } }
        public override Image MarketWatch_ContextMenu_OpenChartImage { get { return marketWatchContextMenuOpenChartImage; } set { marketWatchContextMenuOpenChartImage = value; } }
        public override Image MarketWatch_ContextMenu_OpenMarketDepthImage { get { return marketWatchContextMenuOpenMarketDepthImage; } set { marketWatchContextMenuOpenMarketDepthImage = value; } }
        public override Image MarketWatch_ContextMenu_OpenMarketDepthByPriceImage { get { return marketWatchContextMenuOpenMarketDepthByPriceImage; } set { marketWatchContextMenuOpenMarketDepthByPriceImage = value; } }
        /// <summary>
        /// Unlike its neighbours, this name has no Image suffix, but the type is still Image and
        /// the accessors work the same way.
        /// </summary>
        public override Image MarketWatch_ContextMenu_OpenTechnicalStrategyReports { get { return marketWatchContextMenuOpenTechnicalStrategyReports; } set { marketWatchContextMenuOpenTechnicalStrategyReports = value; } }
        public override Image MarketWatch_ContextMenu_OpenCompanyTradesImage { get { return marketWatchContextMenuOpenCompanyTradesImage; } set { marketWatchContextMenuOpenCompanyTradesImage = value; } }
        public override Image MarketWatch_ContextMenu_OpenTradesSummaryImage { get { return marketWatchContextMenuOpenTradesSummaryImage; } set { marketWatchContextMenuOpenTradesSummaryImage = value; } }
        public override Image MarketWatch_ContextMenu_OpenInstantLiquidityImage { get { return marketWatchContextMenuOpenInstantLiquidityImage; } set { marketWatchContextMenuOpenInstantLiquidityImage = value; } }
        public override Image MarketWatch_ContextMenu_OpenHistoricalLiquidityImage { get { return marketWatchContextMenuOpenHistoricalLiquidityImage; } set { marketWatchContextMenuOpenHistoricalLiquidityImage = value; } }
        public override Image MarketWatch_ContextMenu_OpenCompanyAnnouncementsImage { get { return marketWatchContextMenuOpenCompanyAnnouncementsImage; } set { marketWatchContextMenuOpenCompanyAnnouncementsImage = value; } }
        public override Image MarketWatch_ContextMenu_OpenCompanyAnalysisImage { get { return marketWatchContextMenuOpenCompanyAnalysisImage; } set { marketWatchContextMenuOpenCompanyAnalysisImage = value; } }
        public override Image MarketWatch_ContextMenu_AddAlertImage { get { return marketWatchContextMenuAddAlertImage; } set { marketWatchContextMenuAddAlertImage = value; } }
        public override Image MarketWatch_ContextMenu_DeleteCompanyImage { get { return marketWatchContextMenuDeleteCompanyImage; } set { marketWatchContextMenuDeleteCompanyImage = value; } }
        public override Image MarketWatch_ContextMenu_ExportToExcelImage { get { return marketWatchContextMenuExportToExcelImage; } set { marketWatchContextMenuExportToExcelImage = value; } }
        public override Image MarketWatch_ContextMenu_NotesImage { get { return marketWatchContextMenuNotesImage; } set { marketWatchContextMenuNotesImage = value; } }
        public override Image MarketWatch_ContextMenu_GridColorsImage { get { return marketWatchContextMenuGridColorsImage; } set { marketWatchContextMenuGridColorsImage = value; } }
        /// <summary>
        /// Back testing properties image follows the same get-and-store pattern as the other
        /// context menu images.
        /// </summary>
        public override Image MarketWatch_ContextMenu_BackTestingPropertiesImage { get { return marketWatchContextMenuBackTestingPropertiesImage; } set { marketWatchContextMenuBackTestingPropertiesImage = value; } }

        /// <summary>
        /// This second run of context menu images covers column and quote commands and is stored
        /// exactly like the first.
        /// </summary>
        public override Image MarketWatch_ContextMenu_InstantDetailedQuoteImage { get { return marketWatchContextMenuInstantDetailedQuoteImage; } set { marketWatchContextMenuInstantDetailedQuoteImage = value; } }
        public override Image MarketWatch_ContextMenu_PropertiesImage { get { return marketWatchContextMenuPropertiesImage; } set { marketWatchContextMenuPropertiesImage = value; } }
        public override Image MarketWatch_ContextMenu_FreezeColumnImage { get { return marketWatchContextMenuFreezeColumnImage; } set { marketWatchContextMenuFreezeColumnImage = value; } }
        public override Image MarketWatch_ContextMenu_AddCustomColumnImage { get { return marketWatchContextMenuAddCustomColumnImage; } set { marketWatchContextMenuAddCustomColumnImage = value; } }
        public override Image MarketWatch_ContextMenu_TechnicalColumnImage { get { return marketWatchContextMenuTechnicalColumnImage; } set { marketWatchContextMenuTechnicalColumnImage = value; } }
        public override Image MarketWatch_ContextMenu_FinancialColumnImage { get { return marketWatchContextMenuFinancialColumnImage; } set { marketWatchContextMenuFinancialColumnImage = value; } }
        public override Image MarketWatch_ContextMenu_EditColumnsImage { get { return marketWatchContextMenuEditColumnsImage; } set { marketWatchContextMenuEditColumnsImage = value; } }
        /// <summary>
        /// ColumnsAutoResize also lacks the Image suffix yet holds an Image reference.
        /// </summary>
        public override Image MarketWatch_ContextMenu_ColumnsAutoResize { get { return marketWatchContextMenuColumnsAutoResize; } set { marketWatchContextMenuColumnsAutoResize = value; } }
        public override Image MarketWatch_ContextMenu_ColumnColorsImage { get { return marketWatchContextMenuColumnColorsImage; } set { marketWatchContextMenuColumnColorsImage = value; } }
        public override Image MarketWatch_ContextMenu_ConditionalFormatImage { get { return marketWatchContextMenuConditionalFormatImage; } set { marketWatchContextMenuConditionalFormatImage = value; } }
        /// <summary>
        /// The checked-item image and its MouseEnter variant are two separate references; this
        /// class never picks one based on mouse state.
        /// </summary>
        public override Image ContextMenuItem_Checked_Image { get { return contextMenuItemCheckedImage; } set { contextMenuItemCheckedImage = value; } }
        public override Image ContextMenuItem_Checked_Image_MouseEnter { get { return contextMenuItemCheckedImageMouseEnter; } set { contextMenuItemCheckedImageMouseEnter = value; } }

        /// <summary>
        /// Chart colour group: the same one-field-per-property rule applies, so each chart part is
        /// themed independently.
        /// </summary>
        public override Color Chart_BackColor { get { return chartBackColor; } set { chartBackColor = value; } }
        public override Color Chart_YAxisMultiplyBackgroundColor { get { return chartYAxisMultiplyBackgroundColor; } set { chartYAxisMultiplyBackgroundColor = value; } }
        /// <summary>
        /// Candle body and stick colours for up and down are four separate values; changing a body
        /// colour leaves its stick colour as it was.
        /// </summary>
        public override Color Chart_Candle_UpColor { get { return chartCandleUpColor; } set { chartCandleUpColor = value; } }
        public override Color Chart_Candle_UpStickColor { get { return chartCandleUpStickColor; } set { chartCandleUpStickColor = value; } }
        public override Color Chart_Candle_DownColor { get { return chartCandleDownColor; } set { chartCandleDownColor = value; } }
        public override Color Chart_Candle_DownStickColor { get { return chartCandleDownStickColor; } set { chartCandleDownStickColor = value; } }
        public override Color Chart_Y_Axis_Gridlines_Color { get { return chartYAxisGridlinesColor; } set { chartYAxisGridlinesColor = value; } }
        /// <summary>
        /// Session breaks and year breaks have distinct colours, kept apart from the axis gridline
        /// colours below.
        /// </summary>
        public override Color Chart_Session_Breaks_Color { get { return chartSessionBreaksColor; } set { chartSessionBreaksColor = value; } }
        public override Color Chart_Year_Breaks_Color { get { return chartYearBreaksColor; } set { chartYearBreaksColor = value; } }
        public override Color Chart_X_Axis_Gridlines_Color { get { return chartXAxisGridlinesColor; } set { chartXAxisGridlinesColor = value; } }
        /// <summary>
        /// Each axis has its own back and font colour, so the X and Y axes can be themed
        /// differently.
        /// </summary>
        public override Color Chart_X_Axis_BackColor { get { return chartXAxisBackColor; } set { chartXAxisBackColor = value; } }
        public override Color Chart_X_Axis_FontColor { get { return chartXAxisFontColor; } set { chartXAxisFontColor = value; } }
        public override Color Chart_Y_Axis_BackColor { get { return chartYAxisBackColor; } set { chartYAxisBackColor = value; } }
        public override Color Chart_Y_Axis_FontColor { get { return chartYAxisFontColor; } set { chartYAxisFontColor = value; } }
        /// <summary>
        /// PriceStyle back and fore colours are stored apart from the plain Y axis colours and do
        /// not follow them.
        /// </summary>
        public override Color Chart_Y_Axis_PriceStyle_BackColor { get { return chartYAxisPriceStyleBackColor; } set { chartYAxisPriceStyleBackColor = value; } }
        public override Color Chart_Y_Axis_PriceStyle_ForeColor { get { return chartYAxisPriceStyleForeColor; } set { chartYAxisPriceStyleForeColor = value; } }
        /// <summary>
        /// One crosshair colour covers the crosshair lines.
        /// </summary>
        public override Color CrossHair_Lines_Color { get { return crossHairLinesColor; } set { crossHairLinesColor = value; } }
        /// <summary>
        /// Properties window border, footer, back and fore colours are four independent fields.
        /// </summary>
        public override Color Chart_Properties_Window_Border_Color { get { return chartPropertiesWindowBorderColor; } set { chartPropertiesWindowBorderColor = value; } }
        public override Color Chart_Properties_Window_Footer_BackColor { get { return chartPropertiesWindowFooterBackColor; } set { chartPropertiesWindowFooterBackColor = value; } }
        public override Color Chart_Properties_Window_BackColor { get { return chartPropertiesWindowBackColor; } set { chartPropertiesWindowBackColor = value; } }
        public override Color Chart_Properties_Window_ForeColor { get { return chartPropertiesWindowForeColor; } set { chartPropertiesWindowForeColor = value; } }
        /// <summary>
        /// Tab view fore colour and selected tab effect colour are stored separately from the
        /// window colours above.
        /// </summary>
        public override Color Chart_Properties_TabView_ForeColor { get { return chartPropertiesTabViewForeColor; } set { chartPropertiesTabViewForeColor = value; } }
        public override Color Chart_Properties_TabView_SelectedTab_EffectColor { get { return chartPropertiesTabViewSelectedTabEffectColor; } set { chartPropertiesTabViewSelectedTabEffectColor = value; } }

        /// <summary>
        /// The Chart_Splist_ member names are used as they stand; the four icons are independent
        /// image references.
        /// </summary>
        public override Image Chart_Splist_BounesIcon { get { return chartSplistBounesIcon; } set { chartSplistBounesIcon = value; } }
        public override Image Chart_Splist_CashIcon { get { return chartSplistCashIcon; } set { chartSplistCashIcon = value; } }
        public override Image Chart_Splist_RightIcon { get { return chartSplistRightIcon; } set { chartSplistRightIcon = value; } }
        public override Image Chart_Splist_StockIcon { get { return chartSplistStockIcon; } set { chartSplistStockIcon = value; } }
        /// <summary>
        /// Chart_Chart_Note holds an Image and is stored unchanged.
        /// </summary>
        public override Image Chart_Chart_Note { get { return chartChartNote; } set { chartChartNote = value; } }
        /// <summary>
        /// The light theme carries both a dark and a light logo, each in its own field; nothing in
        /// this class chooses which one is shown.
        /// </summary>
        public override Image Chart_DarkLogo { get { return chartDarkLogo; } set { chartDarkLogo = value; } }
        public override Image Chart_LightLogo { get { return chartLightLogo; } set { chartLightLogo = value; } }
        /// <summary>
        /// The drawing cursor is held as an Image, not a Cursor object, and is returned as
        /// assigned.
        /// </summary>
        public override Image Chart_WhileDrawing_Cursor { get { return chartWhileDrawingCursor; } set { chartWhileDrawingCursor = value; } }
        /// <summary>
        /// The object tree images (sub-node, move up, move down) are three separate references, and
        /// this is the last group of members in the class.
        /// </summary>
        public override Image Chart_ObjectTree_SubNodeImage { get { return chartObjectTreeSubNodeImage; } set { chartObjectTreeSubNodeImage = value; } }
        public override Image Chart_ObjectTree_MoveUp { get { return chartObjectTreeMoveUp; } set { chartObjectTreeMoveUp = value; } }
        public override Image Chart_ObjectTree_MoveDown { get { return chartObjectTreeMoveDown; } set { chartObjectTreeMoveDown = value; } }
    }
}
