/*
 * Exposes the dark theme's chart, toolbar, settings and drawing images and colors as overrides of
 * cls_Theme properties, so code holding a cls_Theme reference to a cls_Theme_Dark reaches these
 * values through virtual dispatch. Each property is a plain pass-through: the getter returns one
 * field and the setter overwrites that same field, with no validation, conversion or side effects.
 * No two properties here share a backing field, so replacing one icon or color never changes
 * another. Reads and writes may happen in any order, and a read returns whatever the field holds
 * at that moment.
 */
using System.Drawing;

namespace ObtaRia
{

    public partial class cls_Theme_Dark : cls_Theme
    {
        #region "Properties"
        /// <summary>
        /// Image is a reference type, so nothing is copied: the getter returns the very object last
        /// passed to the setter, and drawing on that object afterwards also shows through this
        /// property.
        /// </summary>
        public override Image Chart_Toolbar_Chart_MovingAverages { get { return movingAveragesImage; } set { movingAveragesImage = value; } }

        /// <summary>
        /// The setter accepts any value, including null, and stores it unchanged, so readers of any
        /// Image property in this class can receive null back.
        /// </summary>
        public override Image Chart_Toolbar_Chart_PriceStyle { get { return priceStyleImage; } set { priceStyleImage = value; } }

        public override Image Chart_Toolbar_PriceLine_Toggle { get { return priceLineToggleImage; } set { priceLineToggleImage = value; } }

        /// <summary>
        /// This getter and setter read and write the field named extendedSessionImage. Keep both accessors on the
        /// same field, or a value that is assigned would not be the value read back.
        /// </summary>
        public override Image Chart_ToolBar_ExtendedSession { get { return extendedSessionImage; } set { extendedSessionImage = value; } }

        /// <summary>
        /// Chart_Toolbar_Chart_Session_Breaks and the yearly variant below use the separate fields
        /// sessionBreaksImage and yearlySessionBreaksImage, so assigning one image leaves the other
        /// as it was.
        /// </summary>
        public override Image Chart_Toolbar_Chart_Session_Breaks { get { return sessionBreaksImage; } set { sessionBreaksImage = value; } }

        public override Image Chart_Toolbar_Chart_Yearly_Session_Breaks { get { return yearlySessionBreaksImage; } set { yearlySessionBreaksImage = value; } }

        public override Image Chart_Toolbar_News { get { return newsImage; } set { newsImage = value; } }

        /// <summary>
        /// From here the Chart_Toolbar_ChartExtra_ properties follow the same pattern; because each
        /// is an override, a value assigned through a cls_Theme reference lands in the field named
        /// in this class's accessor.
        /// </summary>
        public override Image Chart_Toolbar_ChartExtra_File { get { return fileImage; } set { fileImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_ChartTemplate { get { return chartTemplateImage; } set { chartTemplateImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_MyDrawings { get { return myDrawingsImage; } set { myDrawingsImage = value; } }

        /// <summary>
        /// This property is backed by the field named chartExtraMyTechnicalDrawingsImage. Like every member here, get and set must
        /// use the same field so that a theme switch made through the setter is visible to readers.
        /// </summary>
        public override Image Chart_Toolbar_ChartExtra_MyTechnicalDrawings { get { return chartExtraMyTechnicalDrawingsImage; } set { chartExtraMyTechnicalDrawingsImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_Undo { get { return undoImage; } set { undoImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_Redo { get { return redoImage; } set { redoImage = value; } }

        /// <summary>
        /// ExtraSpaceRight and ExtraSpaceLeft have separate fields; swapping the two field names in
        /// either accessor would make the right and left images trade places without any compile
        /// error, since both are assigned from and returned as Image.
        /// </summary>
        public override Image Chart_Toolbar_ChartExtra_ExtraSpaceRight { get { return extraSpaceRightImage; } set { extraSpaceRightImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_ExtraSpaceLeft { get { return extraSpaceLeftImage; } set { extraSpaceLeftImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_MoveChart { get { return moveChartImage; } set { moveChartImage = value; } }

        /// <summary>
        /// Measure and Measure_Large are two distinct fields, so the theme can supply a different
        /// picture for each size, and setting one never replaces the other.
        /// </summary>
        public override Image Chart_Toolbar_ChartExtra_Measure { get { return measureImage; } set { measureImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_Measure_Large { get { return measureLargeImage; } set { measureLargeImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_OverlayVolume { get { return overlayVolumeImage; } set { overlayVolumeImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_ShowHideMarketDepth
        { get { return showHideMarketDepthImage; } set { showHideMarketDepthImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_Trading_ChartProperties
        { get { return tradingChartPropertiesImage; } set { tradingChartPropertiesImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_ChartValues
        { get { return chartValuesImage; } set { chartValuesImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_DataBox { get { return dataBoxImage; } set { dataBoxImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_RefreshChart
        { get { return refreshChartImage; } set { refreshChartImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_Splits { get { return splitsImage; } set { splitsImage = value; } }

        /// <summary>
        /// Chart_Toolbar_ChartExtra_SaveAsImage is backed by saveAsImageIcon, whose name ends in
        /// Icon rather than Image; the suffix has no effect, and the field still has to accept and
        /// return Image for this accessor to compile.
        /// </summary>
        public override Image Chart_Toolbar_ChartExtra_SaveAsImage
        { get { return saveAsImageIcon; } set { saveAsImageIcon = value; } }

        /// <summary>
        /// The MarketWatch_Properties_ properties follow the same rule as the chart ones: one field
        /// per property, read and written directly.
        /// </summary>
        public override Image MarketWatch_Properties_Image_ColumnsColor
        { get { return columnsColorImage; } set { columnsColorImage = value; } }

        public override Image MarketWatch_Properties_Image_EditColumns
        { get { return editColumnsImage; } set { editColumnsImage = value; } }

        public override Image MarketWatch_Properties_Image_GridFormat
        { get { return gridFormatImage; } set { gridFormatImage = value; } }

        public override Image MarketWatch_Properties_Image_Advanced_Setting
        { get { return advancedSettingImage; } set { advancedSettingImage = value; } }

        /// <summary>
        /// Each Application_Settings_Image_ property stores its image in its own field, so changing
        /// one settings icon at run time affects only readers of that one property.
        /// </summary>
        public override Image Application_Settings_Image_GeneralSettings
        { get { return generalSettingsImage; } set { generalSettingsImage = value; } }

        public override Image Application_Settings_Image_GeneralFormat
        { get { return generalFormatImage; } set { generalFormatImage = value; } }

        public override Image Application_Settings_Image_ThemeSettings
        { get { return themeSettingsImage; } set { themeSettingsImage = value; } }

        public override Image Application_Settings_Image_FontSettings
        { get { return fontSettingsImage; } set { fontSettingsImage = value; } }

        public override Image Application_Settings_Image_InternetConnection
        { get { return internetConnectionImage; } set { internetConnectionImage = value; } }

        public override Image Application_Settings_Image_GridColors
        { get { return gridColorsImage; } set { gridColorsImage = value; } }

        public override Image Application_Settings_Image_ZenraNix
        { get { return zenraNixImage; } set { zenraNixImage = value; } }

        public override Image Application_Settings_Image_Upgrade
        { get { return upgradeImage; } set { upgradeImage = value; } }

        public override Image Application_Settings_Image_TickerTape
        { get { return tickerTapeImage; } set { tickerTapeImage = value; } }

        public override Image Application_Settings_Image_InstantDetailedQuote
        { get { return instantDetailedQuoteImage; } set { instantDetailedQuoteImage = value; } }

        public override Image Application_Settings_Image_StrategyBackTestingSettings
        { get { return strategyBackTestingSettingsImage; } set { strategyBackTestingSettingsImage = value; } }

        /// <summary>
        /// Print, CompareWith, ObjectTree, AlertsCenter and AlertsLog carry the
        /// Chart_Toolbar_ChartExtra_ prefix even though they follow the settings images; the order
        /// of members in the class has no effect on behavior.
        /// </summary>
        public override Image Chart_Toolbar_ChartExtra_Print
        { get { return printImage; } set { printImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_CompareWith
        { get { return compareWithImage; } set { compareWithImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_ObjectTree
        { get { return objectTreeImage; } set { objectTreeImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_AlertsCenter
        { get { return alertsCenterImage; } set { alertsCenterImage = value; } }

        public override Image Chart_Toolbar_ChartExtra_AlertsLog
        { get { return alertsLogImage; } set { alertsLogImage = value; } }

        /// <summary>
        /// The two Live_AutoHide images have separate fields, so each can be swapped on its own.
        /// </summary>
        public override Image Chart_Toolbar_Live_AutoHide_TechnicalDrawings
        { get { return autoHideTechnicalDrawingsImage; } set { autoHideTechnicalDrawingsImage = value; } }

        public override Image Chart_Toolbar_Live_AutoHide_AdvanceOptions
        { get { return autoHideAdvanceOptionsImage; } set { autoHideAdvanceOptionsImage = value; } }

        /// <summary>
        /// Color is a value type, so the setter copies the value into technicalDrawingsBackColor
        /// and later changes to the caller's variable do not reach the stored color; Color has no
        /// null, so this getter returns a Color value in every case.
        /// </summary>
        public override Color Chart_Toolbar_Live_TechnicalDrawings_BackColor
        { get { return technicalDrawingsBackColor; } set { technicalDrawingsBackColor = value; } }

        /// <summary>
        /// Chart_ContextMenu_Properties below uses the field contextMenuPropertiesImage2, and both
        /// of its accessors must name that exact field for an assigned image to be read back.
        /// </summary>
        public override Image Chart_ContextMenu_YaxisScale
        { get { return contextMenuYaxisScaleImage; } set { contextMenuYaxisScaleImage = value; } }

        public override Image Chart_ContextMenu_ResetAxes
        { get { return contextMenuResetAxesImage; } set { contextMenuResetAxesImage = value; } }

        public override Image Chart_ContextMenu_Properties
        { get { return contextMenuPropertiesImage2; } set { contextMenuPropertiesImage2 = value; } }

        public override Image Chart_Mini_Toolbar_Close_Image {
            get { return miniToolbarCloseImage; } set { miniToolbarCloseImage = value; }
        }

        public override Image Chart_Mini_Toolbar_Maximize_Image {
            // This property is backed by the field named miniToolbarMaximizeImage. The other mini-toolbar images each
            // have their own field, so this one can be replaced without affecting them.
            get { return miniToolbarMaximizeImage; } set { miniToolbarMaximizeImage = value; }
        }

        public override Image Chart_Mini_Toolbar_Minimize_Image {
            get { return miniToolbarMinimizeImage; } set { miniToolbarMinimizeImage = value; }
        }

        public override Image Chart_Mini_Toolbar_MoreOptions_Image {
            get { return miniToolbarMoreOptionsImage; } set { miniToolbarMoreOptionsImage = value; }
        }

        public override Image Chart_Mini_Toolbar_Settings_Image {
            get { return miniToolbarSettingsImage; } set { miniToolbarSettingsImage = value; }
        }

        /// <summary>
        /// Chart_Mini_FilterLog_Settings_Image is stored in miniFilterLogSettingsImage, apart from
        /// miniToolbarSettingsImage, so the two settings icons can differ.
        /// </summary>
        public override Image Chart_Mini_FilterLog_Settings_Image {
            get { return miniFilterLogSettingsImage; } set { miniFilterLogSettingsImage = value; }
        }

        /// <summary>
        /// Worked example: setting this back color to Color.Black and the border color below to
        /// Color.Gray, then reading both, returns Color.Black and Color.Gray respectively, because
        /// neither setter touches the other field.
        /// </summary>
        public override Color Chart_Mini_Toolbar_Back_Color {
            get {
                return miniToolbarBackColor;
            }
            set {
                miniToolbarBackColor = value;
            }
        }

        public override Color Chart_Mini_Toolbar_Border_Color {
            get { return miniToolbarBorderColor; }
            set { miniToolbarBorderColor = value; }
        }

        /// <summary>
        /// inChartToolbarBackColor and miniToolbarBackColor are different fields, so theming the
        /// in-chart toolbar colors does not recolor the mini toolbar, and the reverse also holds.
        /// </summary>
        public override Color Chart_InChart_Toolbar_BackColor {
            get { return inChartToolbarBackColor; }
            set {
                inChartToolbarBackColor = value;
            }
        }

        public override Color Chart_InChart_Toolbar_BorderColor {
            get { return inChartToolbarBorderColor; } set { inChartToolbarBorderColor = value; }
        }

        /// <summary>
        /// Chart_InChart_Toolbar_Handle is a Color despite having no Color suffix; its field is
        /// inChartToolbarHandleColor.
        /// </summary>
        public override Color Chart_InChart_Toolbar_Handle {
            get { return inChartToolbarHandleColor; } set { inChartToolbarHandleColor = value; }
        }

        /// <summary>
        /// The text and fill edit images use fields prefixed inChart while the pen image uses
        /// inChartToolbarEditPenImage; the differing prefixes do not matter as long as each
        /// accessor pair names a single field.
        /// </summary>
        public override Image Chart_InChart_Toolbar_EditTextImage {
            get { return inChartEditTextImage; } set { inChartEditTextImage = value; }
        }

        public override Image Chart_InChart_Toolbar_EditPenImage {
            // This property is backed by the field named inChartToolbarEditPenImage. It is kept separate from the text
            // and fill images, so the three edit buttons can be themed independently.
            get { return inChartToolbarEditPenImage; } set { inChartToolbarEditPenImage = value; }
        }

        public override Image Chart_InChart_Toolbar_EditFillImage {
            get { return inChartEditFillImage; } set { inChartEditFillImage = value; }
        }

        /// <summary>
        /// Each line-style image maps to its own field, so assigning the dashed image leaves the
        /// solid, dash-dot, dash-dot-dot and dotted images unchanged.
        /// </summary>
        public override Image Chart_InChart_Toolbar_LineStyleDashed {
            get { return inChartLineStyleDashedImage; } set { inChartLineStyleDashedImage = value; }
        }

        public override Image Chart_InChart_Toolbar_LineStyleSolid {
            get { return inChartLineStyleSolidImage; } set { inChartLineStyleSolidImage = value; }
        }

        public override Image Chart_InChart_Toolbar_LineStyleDashedDot {
            get { return inChartLineStyleDashedDotImage; } set { inChartLineStyleDashedDotImage = value; }
        }

        public override Image Chart_InChart_Toolbar_LineStyleDashedDotDot {
            get { return inChartLineStyleDashedDotDotImage; } set { inChartLineStyleDashedDotDotImage = value; }
        }

        /// <summary>
        /// Renaming this or any property here breaks compilation, because override requires a
        /// member of the same name in cls_Theme; the spelling LineStyleDoted therefore has to match
        /// the base class.
        /// </summary>
        public override Image Chart_InChart_Toolbar_LineStyleDoted {
            get { return inChartLineStyleDotedImage; } set { inChartLineStyleDotedImage = value; }
        }

        /// <summary>
        /// LineSizeX1 through LineSizeX5 are five separate fields; assigning the X3 image, for
        /// example, changes only inChartLineSizeX3Image, and the other four sizes return what they
        /// held before.
        /// </summary>
        public override Image Chart_InChart_Toolbar_LineSizeX1 {
            get { return inChartLineSizeX1Image; } set { inChartLineSizeX1Image = value; }
        }

        public override Image Chart_InChart_Toolbar_LineSizeX2 {
            get { return inChartLineSizeX2Image; } set { inChartLineSizeX2Image = value; }
        }

        public override Image Chart_InChart_Toolbar_LineSizeX3 {
            get { return inChartLineSizeX3Image; } set { inChartLineSizeX3Image = value; }
        }

        public override Image Chart_InChart_Toolbar_LineSizeX4 {
            get { return inChartLineSizeX4Image; } set { inChartLineSizeX4Image = value; }
        }

        public override Image Chart_InChart_Toolbar_LineSizeX5 {
            get { return inChartLineSizeX5Image; } set { inChartLineSizeX5Image = value; }
        }

        /// <summary>
        /// The settings, add-edit-alert, duplicate and eraser icons use fields ending in Icon and
        /// behave exactly like the Image-suffixed fields elsewhere.
        /// </summary>
        public override Image Chart_InChart_Toolbar_SettingsIcon {
            get { return inChartSettingsIcon; } set { inChartSettingsIcon = value; }
        }

        public override Image Chart_InChart_Toolbar_AddEditAlertIcon {
            get { return inChartAddEditAlertIcon; } set { inChartAddEditAlertIcon = value; }
        }

        public override Image Chart_InChart_Toolbar_DuplicateIcon {
            get { return inChartDuplicateIcon; } set { inChartDuplicateIcon = value; }
        }

        public override Image Chart_InChart_Toolbar_EraserIcon {
            get { return inChartEraserIcon; } set { inChartEraserIcon = value; }
        }

        /// <summary>
        /// Lock and unlock are two properties with two fields, not one toggled value; nothing in
        /// this class tracks which state applies, so a reader has to choose the property itself.
        /// </summary>
        public override Image Chart_InChartToolbar_LockObject {
            get { return inChartLockObjectIcon; } set { inChartLockObjectIcon = value; }
        }

        public override Image Chart_InChartToolbar_UnLockObject {
            get { return inChartUnLockObjectIcon; } set { inChartUnLockObjectIcon = value; }
        }

        /// <summary>
        /// Show and hide likewise have the separate fields inChartShowObjectIcon and
        /// inChartHideObjectIcon.
        /// </summary>
        public override Image Chart_InChartToolbar_ShowObject {
            get { return inChartShowObjectIcon; } set { inChartShowObjectIcon = value; }
        }

        public override Image Chart_InChartToolbar_HideObject {
            get { return inChartHideObjectIcon; } set { inChartHideObjectIcon = value; }
        }

        /// <summary>
        /// The label fore color and panel back color are stored apart from
        /// technicalDrawingsBackColor, which backs Chart_Toolbar_Live_TechnicalDrawings_BackColor,
        /// so those three colors can all differ.
        /// </summary>
        public override Color TechnicalDrawingProperties_Label_ForeColor {
            get { return technicalDrawingsLabelForeColor; } set { technicalDrawingsLabelForeColor = value; }
        }

        public override Color TechnicalDrawingProperties_Panel1_BackColor {
            get { return technicalDrawingsPanelBackColor; } set { technicalDrawingsPanelBackColor = value; }
        }

        /// <summary>
        /// The Chart_DrawingProperties_ images each use a field prefixed drawing;
        /// drawingCloseImage, for instance, is not miniToolbarCloseImage, so the two close images
        /// are themed independently.
        /// </summary>
        public override Image Chart_DrawingProperties_OpacityBar_Image {
            get { return drawingOpacityBarImage; } set { drawingOpacityBarImage = value; }
        }

        /// <summary>
        /// LineSize and LineSizeKnob below are two images stored apart, so each can be replaced on
        /// its own.
        /// </summary>
        public override Image Chart_DrawingProperties_LineSize {
            get {
                return drawingLineSizeImage;
            }
            set {
                drawingLineSizeImage = value;
            }
        }

        public override Image Chart_DrawingProperties_LineSizeKnob {
            get {
                return drawingLineSizeKnobImage;
            }
            set {
                drawingLineSizeKnobImage = value;
            }
        }

        public override Image Chart_DrawingProperties_Close_Image {
            get {
                return drawingCloseImage;
            }
            set {
                drawingCloseImage = value;
            }
        }

        /// <summary>
        /// Add_Level and Remove_Level use drawingAddLevelImage and drawingRemoveLevelImage;
        /// swapping those names in an accessor would swap the two images with no compile error.
        /// </summary>
        public override Image Chart_DrawingProperties_Add_Level_Image {
            get {
                return drawingAddLevelImage;
            }
            set {
                drawingAddLevelImage = value;
            }
        }

        public override Image Chart_DrawingProperties_Remove_Level_Image {
            get {
                return drawingRemoveLevelImage;
            }
            set {
                drawingRemoveLevelImage = value;
            }
        }

        public override Image Chart_DrawingProperties_Restore_Drawing_Image {
            get {
                return drawingRestoreImage;
            }
            set {
                drawingRestoreImage = value;
            }
        }

        /// <summary>
        /// The Chart_Indicators_Formula_Render_ images follow the same pass-through rule, one field
        /// per render style, with nothing shared between styles.
        /// </summary>
        public override Image Chart_Indicators_Formula_Render_LineSolid {
            get {
                return formulaLineSolidImage;
            }
            set {
                formulaLineSolidImage = value;
            }
        }

        public override Image Chart_Indicators_Formula_Render_HollowCircle {
            get {
                return formulaHollowCircleImage;
            }
            set {
                formulaHollowCircleImage = value;
            }
        }

        public override Image Chart_Indicators_Formula_Render_LineSlice {
            get {
                return formulaLineSliceImage;
            }
            set {
                formulaLineSliceImage = value;
            }
        }

        public override Image Chart_Indicators_Formula_Render_LineLine {
            get {
                return formulaLineLineImage;
            }
            set {
                formulaLineLineImage = value;
            }
        }

        public override Image Chart_Indicators_Formula_Render_LineDots {
            get {
                return formulaLineDotsImage;
            }
            set {
                formulaLineDotsImage = value;
            }
        }

        public override Image Chart_Indicators_Formula_Render_StepLine {
            get {
                return formulaStepLineImage;
            }
            set {
                formulaStepLineImage = value;
            }
        }

        public override Image Chart_Indicators_Formula_Render_StepLineWithDiamonds {
            get {
                return formulaStepLineWithDiamondsImage;
            }
            set {
                formulaStepLineWithDiamondsImage = value;
            }
        }

        /// <summary>
        /// Custom_Arabic and Custom_English store their images in formulaCustomArabicImage and
        /// formulaCustomEnglishImage, so a reader of one never sees the image assigned to the
        /// other.
        /// </summary>
        public override Image Chart_Indicators_Formula_Render_Custom_Arabic {
            get {
                return formulaCustomArabicImage;
            }
            set {
                formulaCustomArabicImage = value;
            }
        }

        public override Image Chart_Indicators_Formula_Render_Custom_English {
            get {
                return formulaCustomEnglishImage;
            }
            set {
                formulaCustomEnglishImage = value;
            }
        }

        /// <summary>
        /// The Chart_Properties_ icons use fields ending in Icon, while the two TextTabSettings
        /// images use fields ending in Image; the suffix has no effect on behavior.
        /// </summary>
        public override Image Chart_Properties_ChartSettings_Icon {
            get {
                return chartSettingsIcon;
            }
            set {
                chartSettingsIcon = value;
            }
        }

        public override Image Chart_Properties_NetSettings_Icon {
            get {
                return netSettingsIcon;
            }
            set {
                netSettingsIcon = value;
            }
        }

        public override Image Chart_Properties_PriceStyleSettings_Icon {
            get {
                return priceStyleSettingsIcon;
            }
            set {
                priceStyleSettingsIcon = value;
            }
        }

        public override Image Chart_Properties_XAxisSettings_Icon {
            get {
                return xAxisSettingsIcon;
            }
            set {
                xAxisSettingsIcon = value;
            }
        }

        public override Image Chart_Properties_YAxisChartSettings_Icon {
            get {
                return yAxisChartSettingsIcon;
            }
            set {
                yAxisChartSettingsIcon = value;
            }
        }

        public override Image Chart_Properties_TextTabSettings_Bold {
            get {
                return textTabSettingsBoldImage;
            }
            set {
                textTabSettingsBoldImage = value;
            }
        }

        public override Image Chart_Properties_TextTabSettings_Italic {
            get {
                return textTabSettingsItalicImage;
            }
            set {
                textTabSettingsItalicImage = value;
            }
        }

        /// <summary>
        /// ToolBar_PublishChart_Button_BackColor and Chart_PublishChart_Button_BackColor_Idle use
        /// different fields, publishChartButtonBackColor and publishChartButtonIdleBackColor, so
        /// setting one does not change the other and both must be set if they are meant to match.
        /// </summary>
        public override Color ToolBar_PublishChart_Button_BackColor {
            get {
                return publishChartButtonBackColor;
            }
            set {
                publishChartButtonBackColor = value;
            }
        }

        /// <summary>
        /// The two hover colors are also separate: publishChartButtonHoverBackColor here and
        /// publishChartButtonBackColorHover below differ only in word order, so a mix-up in one
        /// accessor would read one property's color through the other.
        /// </summary>
        public override Color ToolBar_PublishChart_Button_HoverBackColor {
            get {
                return publishChartButtonHoverBackColor;
            }
            set {
                publishChartButtonHoverBackColor = value;
            }
        }

        public override Color Chart_PublishChart_Button_BackColor_Idle {
            get {
                return publishChartButtonIdleBackColor;
            }
            set {
                publishChartButtonIdleBackColor = value;
            }
        }

        /// <summary>
        /// Worked example: assigning Color.Red to Chart_PublishChart_Button_BackColor_Hover and
        /// then reading ToolBar_PublishChart_Button_HoverBackColor returns whatever that other
        /// field already held, not Color.Red.
        /// </summary>
        public override Color Chart_PublishChart_Button_BackColor_Hover {
            get {
                return publishChartButtonBackColorHover;
            }
            set {
                publishChartButtonBackColorHover = value;
            }
        }
        #endregion
    }
}
