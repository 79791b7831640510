/*
 * Supplies the light theme's images and colours for the chart toolbars, the in-chart drawing
 * toolbar, the mini toolbar, the chart context menu, the drawing-property panels, the indicator
 * formula render styles, and the market-watch and application-settings screens. It does this by
 * overriding properties of cls_Theme. Each override is a plain get/set pair over one backing
 * field: reading returns whatever the field holds, and writing replaces it with no validation,
 * copying or notification. Code that holds a cls_Theme reference reaches these values through
 * virtual dispatch whenever a cls_Theme_Light instance is the theme in use. No call order is
 * imposed, but a getter returns whatever the field held before any set.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {
        /// <summary>
        /// The unselected and selected favourite images are kept in two separate fields, so code
        /// showing the favourite state must read one property or the other. Setting one never
        /// changes the other. Assigning null is not rejected, so the getter would then return null
        /// and any fallback has to live in the caller.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Favorite_UnSelected
        {
            get { return favoriteUnSelectedImage; }
            set { favoriteUnSelectedImage = value; }
        }
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_Favorite_Selected
        {
            get { return favoriteSelectedImage; }
            set { favoriteSelectedImage = value; }
        }
        /// <summary>
        /// The setter stores only the reference. The same Image instance is handed to every reader
        /// of this property, so disposing it or drawing onto it in one place affects every other
        /// place that uses it.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_TechnicalDrawings_SyncDrawingsAndCrossHair
        {
            get { return syncDrawingsAndCrossHairImage; }
            set { syncDrawingsAndCrossHairImage = value; }
        }
        /// <summary>
        /// The short name Image is resolved through the using directive at the top of the file to
        /// System.Drawing.Image. That is the same type the fully qualified neighbouring overrides
        /// spell out, so both spellings override matching base signatures.
        /// </summary>
        public override Image Chart_Toolbar_TechnicalDrawingsCrossHair
        {
            get { return technicalDrawingsCrossHairImage; }
            set { technicalDrawingsCrossHairImage = value; }
        }

        /// <summary>
        /// The strategy, interval, period, indicators, moving-averages and price-style images that
        /// follow all behave the same way. Each getter returns its own field and each setter
        /// overwrites it. Nothing raises an event on change, so a value already read elsewhere
        /// stays as it was until the property is read again.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_Chart_Strategy
        {
            get { return chartStrategyImage; }
            set { chartStrategyImage = value; }
        }

        public override System.Drawing.Image Chart_Toolbar_Chart_Interval
        {
            get { return chartIntervalImage; }
            set { chartIntervalImage = value; }
        }

        public override System.Drawing.Image Chart_Toolbar_Chart_Period
        {
            get { return chartPeriodImage; }
            set { chartPeriodImage = value; }
        }

        public override System.Drawing.Image Chart_Toolbar_Chart_Indicators
        {
            get { return chartIndicatorsImage; }
            set { chartIndicatorsImage = value; }
        }

        public override System.Drawing.Image Chart_Toolbar_Chart_MovingAverages
        {
            get { return chartMovingAveragesImage; }
            set { chartMovingAveragesImage = value; }
        }

        public override System.Drawing.Image Chart_Toolbar_Chart_PriceStyle
        {
            get { return chartPriceStyleImage; }
            set { chartPriceStyleImage = value; }
        }
        /// <summary>
        /// Only one image is exposed for the price-line toggle, so any on or off distinction has to
        /// be drawn by the caller rather than picked from two images here.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_PriceLine_Toggle
        {
            get { return priceLineToggleImage; }
            set { priceLineToggleImage = value; }
        }
        /// <summary>
        /// The capital B in ToolBar differs from the neighbouring Toolbar names. An override must
        /// match the base member name exactly, so renaming this one alone for consistency would
        /// stop it compiling as an override.
        /// </summary>
        public override System.Drawing.Image Chart_ToolBar_ExtendedSession
        {
            get { return extendedSessionImage; }
            set { extendedSessionImage = value; }
        }

        /// <summary>
        /// Plain and yearly session breaks use separate images and fields, so replacing one leaves
        /// the other as it was.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_Chart_Session_Breaks
        {
            get { return chartSessionBreaksImage; }
            set { chartSessionBreaksImage = value; }
        }
        public override System.Drawing.Image Chart_Toolbar_Chart_Yearly_Session_Breaks
        {
            get { return chartYearlySessionBreaksImage; }
            set { chartYearlySessionBreaksImage = value; }
        }
        public override System.Drawing.Image Chart_Toolbar_News
        {
            get { return newsImage; }
            set { newsImage = value; }
        }
        /// <summary>
        /// The ChartExtra group starts here and continues through SaveAsImage, with Print,
        /// CompareWith, ObjectTree and the alert images further down. Where a property sits in this
        /// file has no effect on which base member it overrides, because matching is by name and
        /// type alone.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_File
        {
            get { return chartExtraFileImage; }
            set { chartExtraFileImage = value; }
        }
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_ChartTemplate
        {
            get { return chartExtraChartTemplateImage; }
            set { chartExtraChartTemplateImage = value; }
        }
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_MyDrawings
        {
            get { return chartExtraMyDrawingsImage; }
            set { chartExtraMyDrawingsImage = value; }
        }
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_MyTechnicalDrawings
        {
            get { return chartExtraMyTechnicalDrawingsImage; }
            set { chartExtraMyTechnicalDrawingsImage = value; }
        }
        /// <summary>
        /// Undo and Redo have separate fields, so a theme can give them unrelated images. Setting
        /// one does not mirror it into the other.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_Undo
        {
            get { return chartExtraUndoImage; }
            set { chartExtraUndoImage = value; }
        }
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_Redo
        {
            get { return chartExtraRedoImage; }
            set { chartExtraRedoImage = value; }
        }
        /// <summary>
        /// The right and left extra-space images are likewise independent. Swapping them only means
        /// assigning each property, with no shared state to keep in step.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_ExtraSpaceRight
        {
            get { return chartExtraExtraSpaceRightImage; }
            set { chartExtraExtraSpaceRightImage = value; }
        }
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_ExtraSpaceLeft
        {
            get { return chartExtraExtraSpaceLeftImage; }
            set { chartExtraExtraSpaceLeftImage = value; }
        }
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_MoveChart
        {
            get { return chartExtraMoveChartImage; }
            set { chartExtraMoveChartImage = value; }
        }

        /// <summary>
        /// Measure and Measure_Large are distinct fields rather than one image scaled. A caller
        /// that needs the larger variant must read Chart_Toolbar_ChartExtra_Measure_Large, and
        /// setting the small one leaves the large one untouched.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_Measure
        {
            get { return chartExtraMeasureImage; }
            set { chartExtraMeasureImage = value; }
        }
        public override Image Chart_Toolbar_ChartExtra_Measure_Large
        {
            get { return chartExtraMeasureLargeImage; }
            set { chartExtraMeasureLargeImage = value; }
        }

        public override System.Drawing.Image Chart_Toolbar_ChartExtra_OverlayVolume
        {
            get { return chartExtraOverlayVolumeImage; }
            set { chartExtraOverlayVolumeImage = value; }
        }

        public override System.Drawing.Image Chart_Toolbar_ChartExtra_ShowHideMarketDepth
        {
            get { return chartExtraShowHideMarketDepthImage; }
            set { chartExtraShowHideMarketDepthImage = value; }
        }

        /// <summary>
        /// Like the rest of the group, this override only passes the reference through. A null
        /// assigned here comes back as null to whatever toolbar reads it.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_Trading_ChartProperties
        {
            get { return chartExtraTradingChartPropertiesImage; }
            set { chartExtraTradingChartPropertiesImage = value; }
        }
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_ChartValues
        {
            get { return chartExtraChartValuesImage; }
            set { chartExtraChartValuesImage = value; }
        }

        public override System.Drawing.Image Chart_Toolbar_ChartExtra_DataBox
        {
            get { return chartExtraDataBoxImage; }
            set { chartExtraDataBoxImage = value; }
        }

        public override System.Drawing.Image Chart_Toolbar_ChartExtra_RefreshChart
        {
            get { return chartExtraRefreshChartImage; }
            set { chartExtraRefreshChartImage = value; }
        }
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_Splits
        {
            get { return chartExtraSplitsImage; }
            set { chartExtraSplitsImage = value; }
        }
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_SaveAsImage
        {
            get { return chartExtraSaveAsImageImage; }
            set { chartExtraSaveAsImageImage = value; }
        }

        //Market_Watch_Properties_Image_ColumnsColor
        public override System.Drawing.Image MarketWatch_Properties_Image_ColumnsColor
        {
            // The getter returns the stored image unchanged. Each of the four market-watch
            // properties has its own field, so they can be themed one at a time.
            get { return marketWatchColumnsColorImage; }
            set { marketWatchColumnsColorImage = value; }
        }

        //Market_Watch_Properties_Image_EditColumns
        public override System.Drawing.Image MarketWatch_Properties_Image_EditColumns
        {
            get { return marketWatchEditColumnsImage; }
            set { marketWatchEditColumnsImage = value; }
        }

        //Market_Watch_Properties_Image_GridFormat
        public override System.Drawing.Image MarketWatch_Properties_Image_GridFormat
        {
            get { return marketWatchGridFormatImage; }
            set { marketWatchGridFormatImage = value; }
        }

        /// <summary>
        /// The advanced-setting image follows the same pattern as the three market-watch images
        /// above it. The difference is the name suffix, Advanced_Setting, which must stay exactly
        /// as the base declares it.
        /// </summary>
        public override System.Drawing.Image MarketWatch_Properties_Image_Advanced_Setting
        {
            get { return marketWatchAdvancedSettingImage; }
            set { marketWatchAdvancedSettingImage = value; }
        }
        //Application_Settings_Image_GeneralSettings
        public override System.Drawing.Image Application_Settings_Image_GeneralSettings
        {
            // The application-settings images run from GeneralSettings to InstantDetailedQuote.
            // Each is a separate field, so the settings screens can pick up per-page images from
            // this theme without any lookup table.
            get { return applicationGeneralSettingsImage; }
            set { applicationGeneralSettingsImage = value; }
        }

        //Application_Settings_Image_StrategyBackTestingSettings
        public override System.Drawing.Image Application_Settings_Image_StrategyBackTestingSettings
        {
            get { return applicationStrategyBackTestingSettingsImage; }
            set { applicationStrategyBackTestingSettingsImage = value; }
        }

        //Application_Settings_Image_GeneralFormat
        public override System.Drawing.Image Application_Settings_Image_GeneralFormat
        {
            get { return applicationGeneralFormatImage; }
            set { applicationGeneralFormatImage = value; }
        }

        //Application_Settings_Image_ThemeSettings
        public override System.Drawing.Image Application_Settings_Image_ThemeSettings
        {
            get { return applicationThemeSettingsImage; }
            set { applicationThemeSettingsImage = value; }
        }


        //Application_Settings_Image_InternetConnection
        public override System.Drawing.Image Application_Settings_Image_InternetConnection
        {
            get { return applicationInternetConnectionImage; }
            set { applicationInternetConnectionImage = value; }
        }

        //Application_Settings_Image_FontSettings
        public override System.Drawing.Image Application_Settings_Image_FontSettings
        {
            get { return applicationFontSettingsImage; }
            set { applicationFontSettingsImage = value; }
        }

        //Application_Settings_Image_GridColors
        public override System.Drawing.Image Application_Settings_Image_GridColors
        {
            get { return applicationGridColorsImage; }
            set { applicationGridColorsImage = value; }
        }

        /// <summary>
        /// As with its neighbours, the getter returns the last assigned value and the setter stores
        /// the given reference as is.
        /// </summary>
        public override System.Drawing.Image Application_Settings_Image_ZenraNix
        {
            get { return applicationZenraNixImage; }
            set { applicationZenraNixImage = value; }
        }

        public override System.Drawing.Image Application_Settings_Image_Upgrade
        {
            get { return applicationUpgradeImage; }
            set { applicationUpgradeImage = value; }
        }
        public override System.Drawing.Image Application_Settings_Image_TickerTape
        {
            get { return applicationTickerTapeImage; }
            set { applicationTickerTapeImage = value; }
        }
        public override System.Drawing.Image Application_Settings_Image_InstantDetailedQuote
        {
            get { return applicationInstantDetailedQuoteImage; }
            set { applicationInstantDetailedQuoteImage = value; }
        }
        /// <summary>
        /// Print is a ChartExtra image even though it sits after the application-settings block.
        /// Its placement here does not change which base member it overrides.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_Print
        {
            get { return chartExtraPrintImage; }
            set { chartExtraPrintImage = value; }
        }

        public override System.Drawing.Image Chart_Toolbar_ChartExtra_CompareWith
        {
            get { return chartExtraCompareWithImage; }
            set { chartExtraCompareWithImage = value; }
        }

        /// <summary>
        /// The backing field here is named objectTreeImage, without the chartExtra prefix its
        /// neighbours use. A search for chartExtra-named fields will therefore not find the field
        /// behind this property.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_ObjectTree
        {
            // Only this property reads or writes objectTreeImage.
            get { return objectTreeImage; }
            set { objectTreeImage = value; }
        }

        /// <summary>
        /// The alerts-center and alerts-log images are stored independently, so each can be changed
        /// without affecting the other.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_ChartExtra_AlertsCenter
        {
            get { return chartExtraAlertsCenterImage; }
            set { chartExtraAlertsCenterImage = value; }
        }

        public override System.Drawing.Image Chart_Toolbar_ChartExtra_AlertsLog
        {
            get { return chartExtraAlertsLogImage; }
            set { chartExtraAlertsLogImage = value; }
        }


        /// <summary>
        /// The two Live auto-hide images are independent fields, one for technical drawings and one
        /// for advance options. Each holds exactly what was last assigned to it.
        /// </summary>
        public override System.Drawing.Image Chart_Toolbar_Live_AutoHide_TechnicalDrawings
        {
            get { return liveAutoHideTechnicalDrawingsImage; }
            set { liveAutoHideTechnicalDrawingsImage = value; }
        }

        public override System.Drawing.Image Chart_Toolbar_Live_AutoHide_AdvanceOptions
        {
            get { return liveAutoHideAdvanceOptionsImage; }
            set { liveAutoHideAdvanceOptionsImage = value; }
        }

        //chart_Toolbar_Live_TechnicalDrawings_BackColor
        public override Color Chart_Toolbar_Live_TechnicalDrawings_BackColor
        {
            // Color is a struct, so this getter hands back a copy. Changing the copy does not
            // alter the theme, and a new colour only takes effect when it is assigned through the
            // setter.
            get { return liveTechnicalDrawingsBackColor; }
            set { liveTechnicalDrawingsBackColor = value; }
        }

        /// <summary>
        /// The three context-menu images have a field each. Menu code reads them by property name,
        /// so no index or order among them matters.
        /// </summary>
        public override System.Drawing.Image Chart_ContextMenu_YaxisScale
        {
            get { return contextMenuYaxisScaleImage; }
            set { contextMenuYaxisScaleImage = value; }
        }

        public override System.Drawing.Image Chart_ContextMenu_ResetAxes
        {
            get { return contextMenuResetAxesImage; }
            set { contextMenuResetAxesImage = value; }
        }

        public override System.Drawing.Image Chart_ContextMenu_Properties
        {
            get { return contextMenuPropertiesImage; }
            set { contextMenuPropertiesImage = value; }
        }
        /// <summary>
        /// The mini-toolbar close, maximize, minimize, more-options and settings images each return
        /// their own stored reference. One Image can be assigned to several of them, and they would
        /// then share that instance.
        /// </summary>
        public override System.Drawing.Image Chart_Mini_Toolbar_Close_Image
        {
            get { return miniToolbarCloseImage; }
            set { miniToolbarCloseImage = value; }
        }
        public override System.Drawing.Image Chart_Mini_Toolbar_Maximize_Image
        {
            get { return miniToolbarMaximizeImage; }
            set { miniToolbarMaximizeImage = value; }
        }
        public override System.Drawing.Image Chart_Mini_Toolbar_Minimize_Image
        {
            get { return miniToolbarMinimizeImage; }
            set { miniToolbarMinimizeImage = value; }
        }
        public override System.Drawing.Image Chart_Mini_Toolbar_MoreOptions_Image
        {
            get { return miniToolbarMoreOptionsImage; }
            set { miniToolbarMoreOptionsImage = value; }
        }
        public override System.Drawing.Image Chart_Mini_Toolbar_Settings_Image
        {
            get { return miniToolbarSettingsImage; }
            set { miniToolbarSettingsImage = value; }
        }
        /// <summary>
        /// The filter-log settings image uses a field separate from
        /// Chart_Mini_Toolbar_Settings_Image, so the two can differ or be given the same Image.
        /// </summary>
        public override System.Drawing.Image Chart_Mini_FilterLog_Settings_Image
        {
            get { return miniFilterLogSettingsImage; }
            set { miniFilterLogSettingsImage = value; }
        }
        /// <summary>
        /// The back colour is a value type. Assigning it copies the Color into the field, so later
        /// changes to the caller's variable do not reach the theme.
        /// </summary>
        public override Color Chart_Mini_Toolbar_Back_Color
        {
            get { return miniToolbarBackColor; }
            set { miniToolbarBackColor = value; }
        }

        /// <summary>
        /// The border colour is stored separately from the back colour, so a maintainer changing
        /// one must set the other as well if both should move together.
        /// </summary>
        public override Color Chart_Mini_Toolbar_Border_Color
        {
            get { return miniToolbarBorderColor; }
            set { miniToolbarBorderColor = value; }
        }
        /// <summary>
        /// The in-chart toolbar has its own back, border and handle colours, distinct from the
        /// mini-toolbar colours above. Changing one set does not affect the other.
        /// </summary>
        public override Color Chart_InChart_Toolbar_BackColor
        {
            get { return inChartToolbarBackColor; }
            set { inChartToolbarBackColor = value; }
        }
        public override Color Chart_InChart_Toolbar_BorderColor
        {
            get { return inChartToolbarBorderColor; }
            set { inChartToolbarBorderColor = value; }
        }
        public override Color Chart_InChart_Toolbar_Handle
        {
            get { return inChartToolbarHandleColor; }
            set { inChartToolbarHandleColor = value; }
        }
        /// <summary>
        /// Edit text, pen and fill each have a separate image, one per action. No shared image or
        /// state links them.
        /// </summary>
        public override Image Chart_InChart_Toolbar_EditTextImage
        {
            get { return inChartToolbarEditTextImage; }
            set { inChartToolbarEditTextImage = value; }
        }
        public override Image Chart_InChart_Toolbar_EditPenImage
        {
            get { return inChartToolbarEditPenImage; }
            set { inChartToolbarEditPenImage = value; }
        }
        public override Image Chart_InChart_Toolbar_EditFillImage
        {
            get { return inChartToolbarEditFillImage; }
            set { inChartToolbarEditFillImage = value; }
        }
        /// <summary>
        /// The five line-style images (dashed, solid, dash-dot, dash-dot-dot and dotted) are
        /// separate properties. A caller showing a style must map that style to the matching
        /// property itself.
        /// </summary>
        public override Image Chart_InChart_Toolbar_LineStyleDashed
        {
            get { return inChartLineStyleDashedImage; }
            set { inChartLineStyleDashedImage = value; }
        }
        public override Image Chart_InChart_Toolbar_LineStyleSolid
        {
            get { return inChartLineStyleSolidImage; }
            set { inChartLineStyleSolidImage = value; }
        }
        public override Image Chart_InChart_Toolbar_LineStyleDashedDot
        {
            get { return inChartLineStyleDashedDotImage; }
            set { inChartLineStyleDashedDotImage = value; }
        }
        public override Image Chart_InChart_Toolbar_LineStyleDashedDotDot
        {
            get { return inChartLineStyleDashedDotDotImage; }
            set { inChartLineStyleDashedDotDotImage = value; }
        }
        public override Image Chart_InChart_Toolbar_LineStyleDoted
        {
            get { return inChartLineStyleDotedImage; }
            set { inChartLineStyleDotedImage = value; }
        }
        /// <summary>
        /// The five line-size images are separate properties with no indexed accessor. A caller
        /// wanting the image for width 3 reads Chart_InChart_Toolbar_LineSizeX3, and a width
        /// outside one to five has no image among these properties.
        /// </summary>
        public override Image Chart_InChart_Toolbar_LineSizeX1
        {
            get { return inChartLineSizeX1Image; }
            set { inChartLineSizeX1Image = value; }
        }
        public override Image Chart_InChart_Toolbar_LineSizeX2
        {
            get { return inChartLineSizeX2Image; }
            set { inChartLineSizeX2Image = value; }
        }
        public override Image Chart_InChart_Toolbar_LineSizeX3
        {
            get { return inChartLineSizeX3Image; }
            set { inChartLineSizeX3Image = value; }
        }
        public override Image Chart_InChart_Toolbar_LineSizeX4
        {
            get { return inChartLineSizeX4Image; }
            set { inChartLineSizeX4Image = value; }
        }
        public override Image Chart_InChart_Toolbar_LineSizeX5
        {
            get { return inChartLineSizeX5Image; }
            set { inChartLineSizeX5Image = value; }
        }
        /// <summary>
        /// The settings, alert, duplicate and eraser icons are each stored on their own. Replacing
        /// one icon affects only the property that holds it.
        /// </summary>
        public override Image Chart_InChart_Toolbar_SettingsIcon
        {
            get { return inChartSettingsIcon; }
            set { inChartSettingsIcon = value; }
        }
        public override Image Chart_InChart_Toolbar_AddEditAlertIcon
        {
            get { return inChartAddEditAlertIcon; }
            set { inChartAddEditAlertIcon = value; }
        }
        public override Image Chart_InChart_Toolbar_DuplicateIcon
        {
            get { return inChartDuplicateIcon; }
            set { inChartDuplicateIcon = value; }
        }

        public override Image Chart_InChart_Toolbar_EraserIcon
        {
            get { return inChartEraserIcon; }
            set { inChartEraserIcon = value; }
        }
        /// <summary>
        /// Lock and UnLock, like Show and Hide below, are kept as pairs of independent images. Code
        /// reflecting an object's state has to choose which one of each pair to read, because
        /// nothing here switches between them.
        /// </summary>
        public override Image Chart_InChartToolbar_LockObject
        {
            get { return inChartToolbarLockObjectImage; }
            set { inChartToolbarLockObjectImage = value; }
        }
        public override Image Chart_InChartToolbar_UnLockObject
        {
            get { return inChartToolbarUnLockObjectImage; }
            set { inChartToolbarUnLockObjectImage = value; }
        }
        public override Image Chart_InChartToolbar_ShowObject
        {
            get { return inChartToolbarShowObjectImage; }
            set { inChartToolbarShowObjectImage = value; }
        }
        public override Image Chart_InChartToolbar_HideObject
        {
            get { return inChartToolbarHideObjectImage; }
            set { inChartToolbarHideObjectImage = value; }
        }

        //TechnicalDrawingProperties_Label_ForeColor
        public override Color TechnicalDrawingProperties_Label_ForeColor
        {
            // The getter returns a copy of the stored Color. The label fore colour and the Panel1
            // back colour below it are set separately, so any contrast between them depends on
            // both values assigned.
            get { return technicalDrawingPropertiesLabelForeColor; }
            set { technicalDrawingPropertiesLabelForeColor = value; }
        }

        //TechnicalDrawingProperties_Panel1_BackColor
        public override Color TechnicalDrawingProperties_Panel1_BackColor
        {
            get { return technicalDrawingPropertiesPanel1BackColor; }
            set { technicalDrawingPropertiesPanel1BackColor = value; }
        }

        //Chart_DrawingProperties_OpacityBar_Image
        public override Image Chart_DrawingProperties_OpacityBar_Image
        {
            // The opacity-bar image is returned as stored. Whatever draws the bar receives that
            // exact instance, shared with any other reader.
            get { return drawingPropertiesOpacityBarImage; }
            set { drawingPropertiesOpacityBarImage = value; }
        }
        /// <summary>
        /// The line-size image and its knob image have separate fields, so a theme can change the
        /// knob without touching the track image and vice versa.
        /// </summary>
        public override Image Chart_DrawingProperties_LineSize
        {
            get { return drawingPropertiesLineSizeImage; }
            set { drawingPropertiesLineSizeImage = value; }
        }
        public override Image Chart_DrawingProperties_LineSizeKnob
        {
            get { return drawingPropertiesLineSizeKnobImage; }
            set { drawingPropertiesLineSizeKnobImage = value; }
        }
        public override Image Chart_DrawingProperties_Close_Image
        {
            get { return drawingPropertiesCloseImage; }
            set { drawingPropertiesCloseImage = value; }
        }
        /// <summary>
        /// The add-level, remove-level and restore-drawing images are independent references.
        /// Assigning null to any of them is not blocked here.
        /// </summary>
        public override Image Chart_DrawingProperties_Add_Level_Image
        {
            get { return drawingPropertiesAddLevelImage; }
            set { drawingPropertiesAddLevelImage = value; }
        }
        public override Image Chart_DrawingProperties_Remove_Level_Image
        {
            get { return drawingPropertiesRemoveLevelImage; }
            set { drawingPropertiesRemoveLevelImage = value; }
        }
        public override Image Chart_DrawingProperties_Restore_Drawing_Image
        {
            get { return drawingPropertiesRestoreDrawingImage; }
            set { drawingPropertiesRestoreDrawingImage = value; }
        }

        //Chart_Indicators_Formula_Render_LineSolid
        public override Image Chart_Indicators_Formula_Render_LineSolid
        {
            // The formula render images, from LineSolid through StepLineWithDiamonds, are one
            // field per render style. A picker showing all the styles reads each property in turn.
            get { return indicatorsFormulaRenderLineSolidImage; }
            set { indicatorsFormulaRenderLineSolidImage = value; }
        }

        //Chart_Indicators_Formula_Render_HollowCircle
        public override Image Chart_Indicators_Formula_Render_HollowCircle
        {
            get { return indicatorsFormulaRenderHollowCircleImage; }
            set { indicatorsFormulaRenderHollowCircleImage = value; }
        }

        //Chart_Indicators_Formula_Render_LineSlice
        public override Image Chart_Indicators_Formula_Render_LineSlice
        {
            get { return indicatorsFormulaRenderLineSliceImage; }
            set { indicatorsFormulaRenderLineSliceImage = value; }
        }

        //Chart_Indicators_Formula_Render_LineLine
        public override Image Chart_Indicators_Formula_Render_LineLine
        {
            get { return indicatorsFormulaRenderLineLineImage; }
            set { indicatorsFormulaRenderLineLineImage = value; }
        }

        //Chart_Indicators_Formula_Render_LineDots
        public override Image Chart_Indicators_Formula_Render_LineDots
        {
            get { return indicatorsFormulaRenderLineDotsImage; }
            set { indicatorsFormulaRenderLineDotsImage = value; }
        }

        //Chart_Indicators_Formula_Render_StepLine
        public override Image Chart_Indicators_Formula_Render_StepLine
        {
            get { return indicatorsFormulaRenderStepLineImage; }
            set { indicatorsFormulaRenderStepLineImage = value; }
        }

        //Chart_Indicators_Formula_Render_StepLineWithDiamonds
        public override Image Chart_Indicators_Formula_Render_StepLineWithDiamonds
        {
            get { return indicatorsFormulaRenderStepLineWithDiamondsImage; }
            set { indicatorsFormulaRenderStepLineWithDiamondsImage = value; }
        }

        //Chart_Indicators_Formula_Render_Custom_Arabic
        public override Image Chart_Indicators_Formula_Render_Custom_Arabic
        {
            // The Arabic and English custom render images are separate fields, so the caller
            // chooses the property that matches the language in use.
            get { return indicatorsFormulaRenderCustomArabicImage; }
            set { indicatorsFormulaRenderCustomArabicImage = value; }
        }


        //Chart_Indicators_Formula_Render_Custom_English
        public override Image Chart_Indicators_Formula_Render_Custom_English
        {
            get { return indicatorsFormulaRenderCustomEnglishImage; }
            set { indicatorsFormulaRenderCustomEnglishImage = value; }
        }

        //Chart_Properties_ChartSettings_Icon
        public override Image Chart_Properties_ChartSettings_Icon
        {
            // The chart-settings and net-settings property icons close the file and follow the
            // same pattern: the getter returns the stored reference, and the setter overwrites it
            // without any check.
            get { return propertiesChartSettingsIcon; }
            set { propertiesChartSettingsIcon = value; }
        }

        //Chart_Properties_NetSettings_Icon
        public override Image Chart_Properties_NetSettings_Icon
        {
            get { return propertiesNetSettingsIcon; }
            set { propertiesNetSettingsIcon = value; }
        }
    }
}
