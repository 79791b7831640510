/*
 * Stores color, image and flag values as overrides of cls_Theme members, each backed by its own
 * private field. Every getter returns its field unchanged and every setter stores the value as
 * given. None of them validates, converts, falls back to another value or raises a notification,
 * so a value read back is only ever the last one assigned. Until something assigns them, Color
 * members read as Color.Empty, Image members as null and the single bool as false. Because the
 * members are overrides, code holding a cls_Theme reference to this object reads and writes these
 * same fields.
 */
using System;
using System.Drawing;

namespace ObtaRia
{
   public partial class cls_Theme_Dark : cls_Theme
    {


       /// <summary>
       /// Color is a struct, so this field starts as Color.Empty, whose alpha is 0, and never as
       /// null. The getter passes that value straight through, and nothing in this class
       /// substitutes a visible default when the field is unset.
       /// </summary>
       private Color gridSelectedRowBackColor;

       /// <summary>
       /// Renaming this or any other override here, without renaming the matching cls_Theme member,
       /// fails to compile. An override needs a virtual or abstract member of the same name and
       /// type in the base class.
       /// </summary>
       public override Color Grid_SelectedRow_BackColor
       {

           get { return gridSelectedRowBackColor; }
           set { gridSelectedRowBackColor = value; }
       }



       /// <summary>
       /// Kept apart from the selected-row back color. Changing one of the two never adjusts the
       /// other, so any contrast between them depends entirely on what the caller assigns.
       /// </summary>
       private Color gridSelectedRowFontColor;

       public override Color Grid_SelectedRow_FontColor
       {

           get { return gridSelectedRowFontColor; }
           set { gridSelectedRowFontColor = value; }
       }



       /// <summary>
       /// A third independent selected-row value. An unset border reads as Color.Empty even when
       /// the back and font colors have been set.
       /// </summary>
       private Color gridSelectedRowBorderColor;

       public override Color Grid_SelectedRow_BorderColor
       {

           get { return gridSelectedRowBorderColor; }
           set { gridSelectedRowBorderColor = value; }
       }




       /// <summary>
       /// The up and down font colors sit in separate fields. Nothing here stops them from being
       /// set to the same color.
       /// </summary>
       private Color gridPriceUpFontColor;

       public override Color Grid_Price_Up_FontColor
       {

           get { return gridPriceUpFontColor; }
           set { gridPriceUpFontColor = value; }
       }




       /// <summary>
       /// No check ties this to Grid_Price_Up_FontColor. Either one can be Color.Empty while the
       /// other is set.
       /// </summary>
       private Color gridPriceDownFontColor;

       public override Color Grid_Price_Down_FontColor
       {

           get { return gridPriceDownFontColor; }
           set { gridPriceDownFontColor = value; }
       }




       /// <summary>
       /// The direction colors are five independent fields: up, down, NotSet1, NotSet2 and Equal,
       /// plus a separate back color. Reading one never falls back to another.
       /// </summary>
       private Color gridDirectionUpColor;

       public override Color Grid_Direction_UpColor
       {

           get { return gridDirectionUpColor; }
           set { gridDirectionUpColor = value; }
       }




       private Color gridDirectionDownColor;

       public override Color Grid_Direction_DownColor
       {

           get { return gridDirectionDownColor; }
           set { gridDirectionDownColor = value; }
       }




       /// <summary>
       /// Grid_Direction_NotSet1 and Grid_Direction_NotSet2 are two distinct stored colors with no
       /// link between them. An unset NotSet2 reads as Color.Empty rather than taking NotSet1's
       /// value.
       /// </summary>
       private Color gridDirectionNotSet1Color;

       public override Color Grid_Direction_NotSet1
       {

           get { return gridDirectionNotSet1Color; }
           set { gridDirectionNotSet1Color = value; }
       }




       private Color gridDirectionNotSet2Color;

       public override Color Grid_Direction_NotSet2
       {

           get { return gridDirectionNotSet2Color; }
           set { gridDirectionNotSet2Color = value; }
       }

       /// <summary>
       /// Stored the same way as the other direction colors. Its default is Color.Empty, not the up
       /// or down color.
       /// </summary>
       private Color gridDirectionEqualColor;

       public override Color Grid_Direction_Equal
       {

           get { return gridDirectionEqualColor; }
           set { gridDirectionEqualColor = value; }
       }




       /// <summary>
       /// The direction back color is separate from the five direction colors above. Setting them
       /// does not set this one.
       /// </summary>
       private Color gridDirectionBackColor;

       public override Color Grid_Direction_BackColor
       {

           get { return gridDirectionBackColor; }
           set { gridDirectionBackColor = value; }
       }


       /// <summary>
       /// The horizontal and vertical gridline colors are separate fields. Only the horizontal
       /// lines have an on/off flag in this class.
       /// </summary>
       private Color gridGridlinesHorizontalColor;

       public override Color Grid_Gridlines_Horizontal_Color
       {

           get { return gridGridlinesHorizontalColor; }
           set { gridGridlinesHorizontalColor = value; }
       }




       private Color gridGridlinesVerticalColor;

       public override Color Grid_Gridlines_Vertical_Color
       {

           get { return gridGridlinesVerticalColor; }
           set { gridGridlinesVerticalColor = value; }
       }

       /// <summary>
       /// The only bool in the class. As a field it starts false, so
       /// Grid_Gridlines_ShowHorizontalLine reads false until something sets it.
       /// </summary>
       private bool gridShowHorizontalLine;

       /// <summary>
       /// The setter only assigns the field and raises no event. Code that depends on the flag sees
       /// the new value only when it next reads the property.
       /// </summary>
       public override bool Grid_Gridlines_ShowHorizontalLine
       {

           get { return gridShowHorizontalLine; }
           set { gridShowHorizontalLine = value; }
       }

       #region Grid Property Panel

       /// <summary>
       /// The grid button values come in normal and mouse-hover pairs for back, fore and border
       /// colors. Each of the six is its own field.
       /// </summary>
       private Color gridButtonBackColor;

       public override Color Grid_GridButton_BackColor
       {

           get { return gridButtonBackColor; }
           set { gridButtonBackColor = value; }
       }


       /// <summary>
       /// An unset hover color reads as Color.Empty rather than falling back to
       /// Grid_GridButton_BackColor.
       /// </summary>
       private Color gridButtonBackColorMouseHover;

       public override Color Grid_GridButton_BackColor_MouseHover
       {

           get { return gridButtonBackColorMouseHover; }
           set { gridButtonBackColorMouseHover = value; }
       }



       private Color gridButtonForeColor;

       public override Color Grid_GridButton_ForeColor
       {

           get { return gridButtonForeColor; }
           set { gridButtonForeColor = value; }
       }



       /// <summary>
       /// The hover fore color is independent of the normal fore color. Setting one leaves the
       /// other as it was.
       /// </summary>
       private Color gridButtonForeColorMouseHover;

       public override Color Grid_GridButton_ForeColor_MouseHover
       {

           get { return gridButtonForeColorMouseHover; }
           set { gridButtonForeColorMouseHover = value; }
       }


       private Color gridButtonBorderColor;

       public override Color Grid_GridButton_BorderColor
       {

           get { return gridButtonBorderColor; }
           set { gridButtonBorderColor = value; }
       }


       /// <summary>
       /// Completes the three hover variants. Like the others, it has no link to its normal
       /// counterpart.
       /// </summary>
       private Color gridButtonBorderColorMouseHover;

       public override Color Grid_GridButton_BorderColor_MouseHover
       {

           get { return gridButtonBorderColorMouseHover; }
           set { gridButtonBorderColorMouseHover = value; }
       }





       private Color gridShareHolderBorderColor;



       /// <summary>
       /// Stored alongside the grid button colors inside the same region, but it shares no field
       /// with them.
       /// </summary>
       public override Color Grid_ShareHolder_BorderColor
       {
           get { return gridShareHolderBorderColor; }
           set { gridShareHolderBorderColor = value; }
       }



       #endregion

       #region Watchlist Images



       /// <summary>
       /// Image is a reference type, so this field is null until assigned. The getter hands every
       /// caller the same instance it stored, and a later set replaces the reference without
       /// disposing of the previous image.
       /// </summary>
       private Image watchlistAddImage;

       public override Image Watchlist_Image_Add
       {
           get { return watchlistAddImage; }
           set { watchlistAddImage = value; }


       }

       /// <summary>
       /// The normal and highlighted images are separate references. A null highlighted image does
       /// not fall back to the normal one.
       /// </summary>
       private Image watchlistAddHighlightedImage;

       public override Image Watchlist_Image_AddHighlighted
       {
           get { return watchlistAddHighlightedImage; }
           set { watchlistAddHighlightedImage = value; }


       }



       private Image watchlistDeleteImage;

       public override Image Watchlist_Image_Delete
       {
           get { return watchlistDeleteImage; }
           set { watchlistDeleteImage = value; }


       }


       /// <summary>
       /// Pairs with Watchlist_Image_Delete in the same way as the add images. The two fields are
       /// set and read independently.
       /// </summary>
       private Image watchlistDeleteHighlightedImage;

       public override Image Watchlist_Image_DeleteHighlighted
       {
           get { return watchlistDeleteHighlightedImage; }
           set { watchlistDeleteHighlightedImage = value; }
       }






       private Image watchlistSelectAllImage;

       public override Image Watchlist_Image_SelectAll
       {
           get { return watchlistSelectAllImage; }
           set { watchlistSelectAllImage = value; }
       }


       /// <summary>
       /// Another normal/highlighted pair. Assigning the same Image object to both makes them share
       /// one instance, because neither setter copies it.
       /// </summary>
       private Image watchlistSelectAllHighlightedImage;

       public override Image Watchlist_Image_SelectAllHighlighted
       {
           get { return watchlistSelectAllHighlightedImage; }
           set { watchlistSelectAllHighlightedImage = value; }
       }







       /// <summary>
       /// The left, right and tick images have no highlighted variants in this class. Each one is a
       /// single field.
       /// </summary>
       private Image watchlistLeftImage;

       public override Image Watchlist_Image_Left
       {
           get { return watchlistLeftImage; }
           set { watchlistLeftImage = value; }
       }


       private Image watchlistRightImage;

       public override Image Watchlist_Image_Right
       {
           get { return watchlistRightImage; }
           set { watchlistRightImage = value; }
       }

       private Image watchlistTickImage;

       public override Image Watchlist_Image_Tick
       {
           get { return watchlistTickImage; }
           set { watchlistTickImage = value; }
       }

       private Image watchlistUploadButtonImage;

       public override Image Watchlist_Upload_Button
       {
           // The block-bodied getter behaves exactly like the one-line getters elsewhere and
           // returns the stored reference unchanged.
           get
           {
               return watchlistUploadButtonImage;
           }
           set { watchlistUploadButtonImage = value; }
       }

       private Image watchlistExportButtonImage;

       public override Image Watchlist_Export_Button
       {
           // Same pattern as Watchlist_Upload_Button. The two button images are separate fields
           // and may be null independently.
           get
           {
               return watchlistExportButtonImage;
           }
           set { watchlistExportButtonImage = value; }
       }

       #endregion

       /// <summary>
       /// A plain stored color. Its default is Color.Empty, as with every Color field here.
       /// </summary>
       private Color chartCenterWatchlistGridSectorBackColor;

       public override Color ChartCenter_Watchlist_Grid_Sector_BackColor
       {
           get { return chartCenterWatchlistGridSectorBackColor; }
           set { chartCenterWatchlistGridSectorBackColor = value; }
       }

       private Color watchlistTagSelectedBackColor;

       public override Color WatchlistTagSelectedBackColor
       {
           get { return watchlistTagSelectedBackColor; }
           set { watchlistTagSelectedBackColor = value; }
       }



       /// <summary>
       /// Held as its own Image field, separate from the watchlist add images above, even though
       /// both relate to adding.
       /// </summary>
       private Image watchlistAddCompaniesCloseIcon;

       public override Image WatchlistAddCompaniesPopMessageCloseIcon
       {
           get { return watchlistAddCompaniesCloseIcon; }
           set { watchlistAddCompaniesCloseIcon = value; }
       }


       /// <summary>
       /// The market watch property images form four fields: up, up highlighted, down and down
       /// highlighted. None is derived from another.
       /// </summary>
       private Image marketWatchPropertiesUpImage;

       public override Image MarketWatch_Properties_Image_Up
       {
           get { return marketWatchPropertiesUpImage; }
           set { marketWatchPropertiesUpImage = value; }
       }

       private Image marketWatchPropertiesUpHighlightedImage;

       public override Image MarketWatch_Properties_Image_UpHighlighted
       {
           get { return marketWatchPropertiesUpHighlightedImage; }
           set { marketWatchPropertiesUpHighlightedImage = value; }
       }

       /// <summary>
       /// The down image is independent of the up image. Setting the up pair leaves both down
       /// fields null until they are assigned.
       /// </summary>
       private Image marketWatchPropertiesDownImage;

       public override Image MarketWatch_Properties_Image_Down
       {
           get { return marketWatchPropertiesDownImage; }
           set { marketWatchPropertiesDownImage = value; }
       }

       private Image marketWatchPropertiesDownHighlightedImage;

       public override Image MarketWatch_Properties_Image_DownHighlighted
       {
           get { return marketWatchPropertiesDownHighlightedImage; }
           set { marketWatchPropertiesDownHighlightedImage = value; }
       }




       private Color applicationInternetSettingsBackColor;

       public override Color Applicatio_Properties_InternetSettings_BackColor
       {
           // The backing field's name differs from the property's name. The property name must
           // stay exactly as cls_Theme declares it for the override to compile.
           get { return applicationInternetSettingsBackColor; }
           set { applicationInternetSettingsBackColor = value; }
       }


       private Image applicationThemeSettingsCurrentThemeImage;

       /// <summary>
       /// Stored like any other image. The getter returns whatever was last assigned, without
       /// checking that it matches any current theme state.
       /// </summary>
       public override Image Application_Settings_Image_ThemeSettings_CurrentTheme
       {
           get { return applicationThemeSettingsCurrentThemeImage; }
           set { applicationThemeSettingsCurrentThemeImage = value; }
       }



       private Color marketWatchPopupBackColor;

       /// <summary>
       /// The popup back and font colors are separate fields. Nothing here keeps them distinct from
       /// each other.
       /// </summary>
       public override Color MarketWatch_Popup_BackColor
       {
           get { return marketWatchPopupBackColor; }
           set { marketWatchPopupBackColor = value; }
       }


       private Color marketWatchPopupFontColor;

       public override Color MarketWatch_Popup_FontColor
       {
           get { return marketWatchPopupFontColor; }
           set { marketWatchPopupFontColor = value; }
       }




       private Image marketWatchFilterLogImage;

       /// <summary>
       /// A single image with no highlighted variant. It is null until set.
       /// </summary>
       public override Image MarketWatch_Filter_Log_Image
       {
           get { return marketWatchFilterLogImage; }
           set { marketWatchFilterLogImage = value; }
       }





       private Image contextMenuOpenDetailedQuoteImage;

       /// <summary>
       /// Each context menu image from here down has its own field. Assigning one Image instance to
       /// several of them makes them share that object, since no setter copies it.
       /// </summary>
       public override Image MarketWatch_ContextMenu_OpenDetailedQuoteImage
       {
           get { return contextMenuOpenDetailedQuoteImage; }
           set { contextMenuOpenDetailedQuoteImage = value; }
       }


       private Image contextMenuOpenChartImage;

       public override Image MarketWatch_ContextMenu_OpenChartImage
       {
           get { return contextMenuOpenChartImage; }
           set { contextMenuOpenChartImage = value; }
       }


       private Image contextMenuOpenMarketDepthImage;

       public override Image MarketWatch_ContextMenu_OpenMarketDepthImage
       {
           get { return contextMenuOpenMarketDepthImage; }
           set { contextMenuOpenMarketDepthImage = value; }
       }

       private Image contextMenuOpenMarketDepthByPriceImage;

       public override Image MarketWatch_ContextMenu_OpenMarketDepthByPriceImage
       {
           get { return contextMenuOpenMarketDepthByPriceImage; }
           set { contextMenuOpenMarketDepthByPriceImage = value; }
       }



       private Image contextMenuOpenTechnicalStrategyReportsImage;

       /// <summary>
       /// Unlike its neighbours, the property name lacks an Image suffix. It still stores and
       /// returns an Image in the same way.
       /// </summary>
       public override Image MarketWatch_ContextMenu_OpenTechnicalStrategyReports
       {
           get { return contextMenuOpenTechnicalStrategyReportsImage; }
           set { contextMenuOpenTechnicalStrategyReportsImage = value; }
       }

       private Image contextMenuOpenCompanyTradesImage;

       public override Image MarketWatch_ContextMenu_OpenCompanyTradesImage
       {
           get { return contextMenuOpenCompanyTradesImage; }
           set { contextMenuOpenCompanyTradesImage = value; }
       }

       private Image contextMenuOpenTradesSummaryImage;

       public override Image MarketWatch_ContextMenu_OpenTradesSummaryImage
       {
           get { return contextMenuOpenTradesSummaryImage; }
           set { contextMenuOpenTradesSummaryImage = value; }
       }

       private Image contextMenuOpenInstantLiquidityImage;

       public override Image MarketWatch_ContextMenu_OpenInstantLiquidityImage
       {
           get { return contextMenuOpenInstantLiquidityImage; }
           set { contextMenuOpenInstantLiquidityImage = value; }
       }

       private Image contextMenuOpenHistoricalLiquidityImage;

       public override Image MarketWatch_ContextMenu_OpenHistoricalLiquidityImage
       {
           get { return contextMenuOpenHistoricalLiquidityImage; }
           set { contextMenuOpenHistoricalLiquidityImage = value; }
       }

       private Image contextMenuOpenCompanyAnnouncementsImage;

       public override Image MarketWatch_ContextMenu_OpenCompanyAnnouncementsImage
       {
           get { return contextMenuOpenCompanyAnnouncementsImage; }
           set { contextMenuOpenCompanyAnnouncementsImage = value; }
       }

       private Image contextMenuOpenCompanyAnalysisImage;

       public override Image MarketWatch_ContextMenu_OpenCompanyAnalysisImage
       {
           get { return contextMenuOpenCompanyAnalysisImage; }
           set { contextMenuOpenCompanyAnalysisImage = value; }
       }

       /// <summary>
       /// Stored independently of the watchlist add images. Setting Watchlist_Image_Add does not
       /// fill this one.
       /// </summary>
       private Image contextMenuAddAlertImage;

       public override Image MarketWatch_ContextMenu_AddAlertImage
       {
           get { return contextMenuAddAlertImage; }
           set { contextMenuAddAlertImage = value; }
       }

       /// <summary>
       /// Also independent of Watchlist_Image_Delete. The two delete images may differ or both be
       /// null.
       /// </summary>
       private Image contextMenuDeleteCompanyImage;

       public override Image MarketWatch_ContextMenu_DeleteCompanyImage
       {
           get { return contextMenuDeleteCompanyImage; }
           set { contextMenuDeleteCompanyImage = value; }
       }

       private Image contextMenuExportToExcelImage;

       public override Image MarketWatch_ContextMenu_ExportToExcelImage
       {
           get { return contextMenuExportToExcelImage; }
           set { contextMenuExportToExcelImage = value; }
       }

       private Image contextMenuNotesImage;

       public override Image MarketWatch_ContextMenu_NotesImage
       {
           get { return contextMenuNotesImage; }
           set { contextMenuNotesImage = value; }
       }

       /// <summary>
       /// The grid colors menu image is just a stored reference. The grid color values themselves
       /// live in the Color fields above, not here.
       /// </summary>
       private Image contextMenuGridColorsImage;

       public override Image MarketWatch_ContextMenu_GridColorsImage
       {
           get { return contextMenuGridColorsImage; }
           set { contextMenuGridColorsImage = value; }
       }

       private Image contextMenuBackTestingPropertiesImage;

       public override Image MarketWatch_ContextMenu_BackTestingPropertiesImage
       {
           get { return contextMenuBackTestingPropertiesImage; }
           set { contextMenuBackTestingPropertiesImage = value; }
       }

       private Image contextMenuInstantDetailedQuoteImage;

       public override Image MarketWatch_ContextMenu_InstantDetailedQuoteImage
       {
           get { return contextMenuInstantDetailedQuoteImage; }
           set { contextMenuInstantDetailedQuoteImage = value; }
       }

       private Image contextMenuPropertiesImage;

       public override Image MarketWatch_ContextMenu_PropertiesImage
       {
           get { return contextMenuPropertiesImage; }
           set { contextMenuPropertiesImage = value; }
       }

       /// <summary>
       /// The column-related menu images from here to the conditional format entry are each a plain
       /// field. Each defaults to null.
       /// </summary>
       private Image contextMenuFreezeColumnImage;

       public override Image MarketWatch_ContextMenu_FreezeColumnImage
       {
           get { return contextMenuFreezeColumnImage; }
           set { contextMenuFreezeColumnImage = value; }
       }

       private Image contextMenuAddCustomColumnImage;

       public override Image MarketWatch_ContextMenu_AddCustomColumnImage
       {
           get { return contextMenuAddCustomColumnImage; }
           set { contextMenuAddCustomColumnImage = value; }
       }

       private Image contextMenuTechnicalColumnImage;

       public override Image MarketWatch_ContextMenu_TechnicalColumnImage
       {
           get { return contextMenuTechnicalColumnImage; }
           set { contextMenuTechnicalColumnImage = value; }
       }

       private Image contextMenuFinancialColumnImage;

       public override Image MarketWatch_ContextMenu_FinancialColumnImage
       {
           get { return contextMenuFinancialColumnImage; }
           set { contextMenuFinancialColumnImage = value; }
       }

       private Image contextMenuEditColumnsImage;

       public override Image MarketWatch_ContextMenu_EditColumnsImage
       {
           get { return contextMenuEditColumnsImage; }
           set { contextMenuEditColumnsImage = value; }
       }

       private Image contextMenuColumnsAutoResizeImage;

       /// <summary>
       /// As with the technical strategy image, the property name has no Image suffix but holds an
       /// Image.
       /// </summary>
       public override Image MarketWatch_ContextMenu_ColumnsAutoResize
       {
           get { return contextMenuColumnsAutoResizeImage; }
           set { contextMenuColumnsAutoResizeImage = value; }
       }

       private Image contextMenuColumnColorsImage;

       public override Image MarketWatch_ContextMenu_ColumnColorsImage
       {
           get { return contextMenuColumnColorsImage; }
           set { contextMenuColumnColorsImage = value; }
       }

       private Image contextMenuConditionalFormatImage;

       public override Image MarketWatch_ContextMenu_ConditionalFormatImage
       {
           get { return contextMenuConditionalFormatImage; }
           set { contextMenuConditionalFormatImage = value; }
       }

       private Image contextMenuItemCheckedImage;

       /// <summary>
       /// The checked-item image and its mouse-enter variant are separate references. An unset
       /// mouse-enter image reads as null rather than as the checked image.
       /// </summary>
       public override Image ContextMenuItem_Checked_Image
       {
           get { return contextMenuItemCheckedImage; }
           set { contextMenuItemCheckedImage = value; }
       }

       private Image contextMenuItemCheckedMouseEnterImage;

       public override Image ContextMenuItem_Checked_Image_MouseEnter
       {
           get { return contextMenuItemCheckedMouseEnterImage; }
           set { contextMenuItemCheckedMouseEnterImage = value; }
       }

       #region ChartTheme
       /// <summary>
       /// The chart colors start here and follow the same rule: each is its own field and reads as
       /// Color.Empty until set.
       /// </summary>
       private Color chartBackColor;

       public override Color Chart_BackColor
       {
           get { return chartBackColor; }
           set { chartBackColor = value; }
       }
       private Color chartYAxisMultiplyBackgroundColor;

       /// <summary>
       /// Separate from both the chart back color and the Y axis back color. Setting either of
       /// those does not change this value.
       /// </summary>
       public override Color Chart_YAxisMultiplyBackgroundColor
       {
           get { return chartYAxisMultiplyBackgroundColor; }
           set { chartYAxisMultiplyBackgroundColor = value; }
       }

       /// <summary>
       /// The candle values are four fields: up body, up stick, down body and down stick. Setting a
       /// body color does not set its stick color.
       /// </summary>
       private Color chartCandleUpColor;

       public override Color Chart_Candle_UpColor
       {
           get { return chartCandleUpColor; }
           set { chartCandleUpColor = value; }
       }


       private Color chartCandleUpStickColor;

       public override Color Chart_Candle_UpStickColor
       {
           get { return chartCandleUpStickColor; }
           set { chartCandleUpStickColor = value; }
       }



       /// <summary>
       /// The down body color is independent of the up body color. Both can be left at Color.Empty.
       /// </summary>
       private Color chartCandleDownColor;

       public override Color Chart_Candle_DownColor
       {
           get { return chartCandleDownColor; }
           set { chartCandleDownColor = value; }
       }

       private Color chartCandleDownStickColor;

       public override Color Chart_Candle_DownStickColor
       {
           get { return chartCandleDownStickColor; }
           set { chartCandleDownStickColor = value; }
       }



       /// <summary>
       /// The Y and X gridline colors are stored separately from the grid's horizontal and vertical
       /// gridline colors above. The chart and the grid do not share these values.
       /// </summary>
       private Color chartYAxisGridlinesColor;

       public override Color Chart_Y_Axis_Gridlines_Color
       {
           get { return chartYAxisGridlinesColor; }
           set { chartYAxisGridlinesColor = value; }
       }



       /// <summary>
       /// Session breaks and year breaks each have their own color. Neither falls back to the
       /// gridline colors.
       /// </summary>
       private Color chartSessionBreaksColor;

       public override Color Chart_Session_Breaks_Color
       {
           get { return chartSessionBreaksColor; }
           set { chartSessionBreaksColor = value; }
       }

       private Color chartYearBreaksColor;

       public override Color Chart_Year_Breaks_Color
       {
           get { return chartYearBreaksColor; }
           set { chartYearBreaksColor = value; }
       }

       private Color chartXAxisGridlinesColor;

       public override Color Chart_X_Axis_Gridlines_Color
       {
           get { return chartXAxisGridlinesColor; }
           set { chartXAxisGridlinesColor = value; }
       }


       /// <summary>
       /// Each axis has its own back and font colors: four independent fields across X and Y.
       /// </summary>
       private Color chartXAxisBackColor;

       public override Color Chart_X_Axis_BackColor
       {
           get { return chartXAxisBackColor; }
           set { chartXAxisBackColor = value; }
       }

       private Color chartXAxisFontColor;

       public override Color Chart_X_Axis_FontColor
       {
           get { return chartXAxisFontColor; }
           set { chartXAxisFontColor = value; }
       }


       private Color chartYAxisBackColor;

       public override Color Chart_Y_Axis_BackColor
       {
           get { return chartYAxisBackColor; }
           set { chartYAxisBackColor = value; }
       }


       private Color chartYAxisFontColor;

       public override Color Chart_Y_Axis_FontColor
       {
           get { return chartYAxisFontColor; }
           set { chartYAxisFontColor = value; }
       }

       /// <summary>
       /// The price-style back and fore colors are separate from the plain Y axis back and font
       /// colors. Assigning one pair leaves the other unchanged.
       /// </summary>
       private Color chartYAxisPriceStyleBackColor;

       public override Color Chart_Y_Axis_PriceStyle_BackColor
       {
           get { return chartYAxisPriceStyleBackColor; }
           set { chartYAxisPriceStyleBackColor = value; }
       }


       private Color chartYAxisPriceStyleForeColor;

       public override Color Chart_Y_Axis_PriceStyle_ForeColor
       {
           get { return chartYAxisPriceStyleForeColor; }
           set { chartYAxisPriceStyleForeColor = value; }
       }




       /// <summary>
       /// A single color for the crosshair lines. It is unrelated to any gridline color.
       /// </summary>
       private Color crossHairLinesColor;

       public override Color CrossHair_Lines_Color
       {
           get { return crossHairLinesColor; }
           set { crossHairLinesColor = value; }
       }






       // Popup  Objects
       private Color chartPropertiesWindowBorderColor;

       /// <summary>
       /// The properties window values are four independent colors: border, footer back, back and
       /// fore. The footer back color does not inherit the window back color.
       /// </summary>
       public override Color Chart_Properties_Window_Border_Color
       {
           get { return chartPropertiesWindowBorderColor; }
           set { chartPropertiesWindowBorderColor = value; }
       }



       private Color chartPropertiesWindowFooterBackColor;

       public override Color Chart_Properties_Window_Footer_BackColor
       {
           get { return chartPropertiesWindowFooterBackColor; }
           set { chartPropertiesWindowFooterBackColor = value; }
       }


       private Color chartPropertiesWindowBackColor;

       public override Color Chart_Properties_Window_BackColor
       {
           get { return chartPropertiesWindowBackColor; }
           set { chartPropertiesWindowBackColor = value; }
       }


       private Color chartPropertiesWindowForeColor;

       public override Color Chart_Properties_Window_ForeColor
       {
           get { return chartPropertiesWindowForeColor; }
           set { chartPropertiesWindowForeColor = value; }
       }



       /// <summary>
       /// The tab view fore color and its selected-tab effect color are separate fields.
       /// </summary>
       private Color chartPropertiesTabViewForeColor;

       public override Color Chart_Properties_TabView_ForeColor
       {
           get { return chartPropertiesTabViewForeColor; }
           set { chartPropertiesTabViewForeColor = value; }
       }

       private Color chartPropertiesTabViewSelectedTabEffectColor;

       public override Color Chart_Properties_TabView_SelectedTab_EffectColor
       {
           get { return chartPropertiesTabViewSelectedTabEffectColor; }
           set { chartPropertiesTabViewSelectedTabEffectColor = value; }
       }

       /// <summary>
       /// The four Chart_Splist_ icons are each stored separately. Each is null until assigned.
       /// </summary>
       private Image chartSplistBounesIcon;

       public override Image Chart_Splist_BounesIcon
       {
           get { return chartSplistBounesIcon; }
           set { chartSplistBounesIcon = value; }
       }

       private Image chartSplistCashIcon;

       public override Image Chart_Splist_CashIcon
       {
           get { return chartSplistCashIcon; }
           set { chartSplistCashIcon = value; }
       }

       private Image chartSplistRightIcon;

       public override Image Chart_Splist_RightIcon
       {
           get { return chartSplistRightIcon; }
           set { chartSplistRightIcon = value; }
       }

       private Image chartSplistStockIcon;

       public override Image Chart_Splist_StockIcon
       {
           get { return chartSplistStockIcon; }
           set { chartSplistStockIcon = value; }
       }

       private Image chartNoteImage;

       /// <summary>
       /// Holds the note image under the property name Chart_Chart_Note, which must match the base
       /// declaration.
       /// </summary>
       public override Image Chart_Chart_Note
       {
           get { return chartNoteImage; }
           set { chartNoteImage = value; }
       }


       /// <summary>
       /// Both a dark and a light logo are stored on this object. Nothing here chooses between
       /// them, and each getter returns its own field as set.
       /// </summary>
       private Image chartDarkLogo;

       public override Image Chart_DarkLogo
       {
           get { return chartDarkLogo; }
           set { chartDarkLogo = value; }
       }

       private Image chartLightLogo;

       public override Image Chart_LightLogo
       {
           get { return chartLightLogo; }
           set { chartLightLogo = value; }
       }
       #endregion

       #region Object Popup
       /// <summary>
       /// Image fields in this region are initialized to null explicitly. That matches the default
       /// they would get anyway, so no behaviour depends on the initializer.
       /// </summary>
       private Image chartWhileDrawingCursorImage = null;

       public override Image Chart_WhileDrawing_Cursor
       {
           get { return chartWhileDrawingCursorImage; }
           set { chartWhileDrawingCursorImage = value; }
       }

       private Image chartObjectTreeSubNodeImage = null;

       public override Image Chart_ObjectTree_SubNodeImage
       {
           get { return chartObjectTreeSubNodeImage; }
           set { chartObjectTreeSubNodeImage = value; }
       }

       /// <summary>
       /// The only Color in this region. It reads as Color.Empty until set, while its Image
       /// neighbours read as null.
       /// </summary>
       private Color chartObjectTreeHoverForeColor;

       public override Color Chart_ObjectTree_HoverForeColor
       {
           get { return chartObjectTreeHoverForeColor; }
           set { chartObjectTreeHoverForeColor = value; }
       }
       /// <summary>
       /// Move up and move down are separate images. Neither is derived from the other, for example
       /// by flipping it.
       /// </summary>
       private Image chartObjectTreeMoveUpImage = null;

       public override Image Chart_ObjectTree_MoveUp
       {
           get { return chartObjectTreeMoveUpImage; }
           set { chartObjectTreeMoveUpImage = value; }
       }

       private Image chartObjectTreeMoveDownImage = null;

       public override Image Chart_ObjectTree_MoveDown
       {
           get { return chartObjectTreeMoveDownImage; }
           set { chartObjectTreeMoveDownImage = value; }
       }

       /// <summary>
       /// Lock and unlock are two independent images. Whichever one a caller needs must have been
       /// assigned on its own.
       /// </summary>
       private Image chartObjectTreeLockObjectImage = null;

       public override Image Chart_ObjectTree_LockObject
       {
           get { return chartObjectTreeLockObjectImage; }
           set { chartObjectTreeLockObjectImage = value; }
       }

       private Image chartObjectTreeUnLockObjectImage = null;

       public override Image Chart_ObjectTree_UnLockObject
       {
           get { return chartObjectTreeUnLockObjectImage; }
           set { chartObjectTreeUnLockObjectImage = value; }
       }

       /// <summary>
       /// Show and hide follow the same pattern as lock and unlock: two separate references, each
       /// null until set.
       /// </summary>
       private Image chartObjectTreeShowObjectImage = null;

       public override Image Chart_ObjectTree_ShowObject
       {
           get { return chartObjectTreeShowObjectImage; }
           set { chartObjectTreeShowObjectImage = value; }
       }

       private Image chartObjectTreeHideObjectImage = null;

       public override Image Chart_ObjectTree_HideObject
       {
           get { return chartObjectTreeHideObjectImage; }
           set { chartObjectTreeHideObjectImage = value; }
       }

       private Image chartObjectTreeSettingsImage = null;

       public override Image Chart_ObjectTree_Settings
       {
           get { return chartObjectTreeSettingsImage; }
           set { chartObjectTreeSettingsImage = value; }
       }

       /// <summary>
       /// The three signature images (option, avatar and message) are independent fields. Each
       /// getter returns exactly the instance last stored.
       /// </summary>
       private Image chartSignatureOptionImage = null;

       public override Image Chart_Signature_Option
       {
           get { return chartSignatureOptionImage; }
           set { chartSignatureOptionImage = value; }
       }

       private Image chartSignatureAvatarImage = null;

       public override Image Chart_Signature_Avatar
       {
           get { return chartSignatureAvatarImage; }
           set { chartSignatureAvatarImage = value; }
       }

       private Image chartSignatureMessageImage = null;

       public override Image Chart_Signature_Message
       {
           get { return chartSignatureMessageImage; }
           set { chartSignatureMessageImage = value; }
       }



       #endregion

   }
}
