/*
 * Exposes a light theme's colours, images, bitmaps and icons as overrides of cls_Theme members, so
 * code holding a cls_Theme reference gets these values through virtual dispatch whenever the
 * instance is a cls_Theme_Light. Almost every member is a plain read-write pass-through to one
 * backing field of this class: the getter returns exactly what the last setter stored, with no
 * loading, caching, copying or validation in between. Setters can be called in any order and any
 * number of times, and a value nobody assigned reads back as whatever the field already held.
 * Pattern_BackColors is the one read-only member, and it returns its array itself.
 */
using System.Drawing;

namespace ObtaRia
{
    public partial class cls_Theme_Light : cls_Theme
    {
        /// <summary>
        /// Backing store for MyScreen_Design4_Selected. As a reference field with no initializer it
        /// starts as null, and the setter does no checks, so it can also be set back to null later;
        /// anything reading the property must cope with a missing image.
        /// </summary>
        private Image myScreenDesign4Selected;
        /// <summary>
        /// Backing store for TaskBarIcons_My_Analysis. It holds null until something assigns an
        /// Icon, and the setter accepts null again afterwards.
        /// </summary>
        private Icon taskBarIconsMyAnalysis;

        /// <summary>
        /// Color is a struct, so the setter stores a copy and the getter returns a copy. Changing
        /// the returned value never alters the theme; only assigning through the setter does. A
        /// Color field with no initializer reads as Color.Empty, not black.
        /// </summary>
        public override Color About_Header_FontColor
        {
            get { return aboutHeaderFontColor; }
            set { aboutHeaderFontColor = value; }
        }

        /// <summary>
        /// Image is a reference type. The getter hands back the very object that was stored, so
        /// disposing the returned image affects every other reader of this property. So does
        /// drawing into it with Graphics.FromImage. The setter only swaps the reference and does
        /// not dispose the image it replaces; the previous object stays with whoever created it.
        /// </summary>
        public override Image IndexAnalysis_LargeImage
        {
            get { return indexAnalysisLargeImage; }
            set { indexAnalysisLargeImage = value; }
        }

        public override Image IndexAnalysis_SmallImage
        {
            get { return indexAnalysisSmallImage; }
            set { indexAnalysisSmallImage = value; }
        }

        public override Color IndexInfo_BackColor
        {
            get { return indexInfoBackColor; }
            set { indexInfoBackColor = value; }
        }

        /// <summary>
        /// Each colour here has its own field, so setting the chart cursor colour leaves the back,
        /// font and alert colours unchanged. Every colour has to be assigned on its own.
        /// </summary>
        public override Color IndexAnalysis_Chart_Cursor_Color
        {
            get { return indexAnalysisChartCursorColor; }
            set { indexAnalysisChartCursorColor = value; }
        }

        public override Color IndexAnalysis_BackColor
        {
            get { return indexAnalysisBackColor; }
            set { indexAnalysisBackColor = value; }
        }

        public override Color IndexAnalysis_FontColor1
        {
            get { return indexAnalysisFontColor1; }
            set { indexAnalysisFontColor1 = value; }
        }

        public override Color IndexAnalysis_FontColor2
        {
            get { return indexAnalysisFontColor2; }
            set { indexAnalysisFontColor2 = value; }
        }

        /// <summary>
        /// No range or contrast check is made. A fully transparent or clashing alert colour is
        /// stored and returned as given.
        /// </summary>
        public override Color IndexAnalysis_AlertColor
        {
            get { return indexAnalysisAlertColor; }
            set { indexAnalysisAlertColor = value; }
        }

        /// <summary>
        /// The Market_PreOpen members, from here to Market_PreOpen_ClosingColor, mix Image and
        /// Color types. The image setters accept null, while the colour setters cannot receive null
        /// because Color is a value type.
        /// </summary>
        public override Image Market_PreOpen_LargeImage
        {
            get { return marketPreOpenLargeImage; }
            set { marketPreOpenLargeImage = value; }
        }

        public override Image Market_PreOpen_SmallImage
        {
            get { return marketPreOpenSmallImage; }
            set { marketPreOpenSmallImage = value; }
        }

        public override Image Market_PreOpen_IndexAnalysis
        {
            get { return marketPreOpenIndexAnalysis; }
            set { marketPreOpenIndexAnalysis = value; }
        }

        public override Image Market_PreOpen_Gainers
        {
            get { return marketPreOpenGainers; }
            set { marketPreOpenGainers = value; }
        }

        public override Image Market_PreOpen_Losers
        {
            get { return marketPreOpenLosers; }
            set { marketPreOpenLosers = value; }
        }

        public override Image Market_PreOpen_Fixed
        {
            get { return marketPreOpenFixed; }
            set { marketPreOpenFixed = value; }
        }

        public override Color Market_PreOpen_AlertColor
        {
            get { return marketPreOpenAlertColor; }
            set { marketPreOpenAlertColor = value; }
        }

        public override Image Market_PreOpen_alert
        {
            get { return marketPreOpenAlert; }
            set { marketPreOpenAlert = value; }
        }

        public override Color Market_PreOpen_ScreenBackColor
        {
            get { return marketPreOpenScreenBackColor; }
            set { marketPreOpenScreenBackColor = value; }
        }

        public override Color Market_PreOpen_CompanyAnalysisColumnHeaderColor
        {
            get { return marketPreOpenCompanyAnalysisColumnHeaderColor; }
            set { marketPreOpenCompanyAnalysisColumnHeaderColor = value; }
        }

        public override Color Market_PreOpen_SelectableRowHeaderColor
        {
            get { return marketPreOpenSelectableRowHeaderColor; }
            set { marketPreOpenSelectableRowHeaderColor = value; }
        }

        /// <summary>
        /// An override must keep the exact name that cls_Theme declares. The property name
        /// therefore cannot be changed here alone, while its backing field is named independently
        /// and can be renamed freely.
        /// </summary>
        public override Color Market_PreOpen_DuraingTheDayColor
        {
            get { return marketPreOpenDuringTheDayColor; }
            set { marketPreOpenDuringTheDayColor = value; }
        }

        public override Color Market_PreOpen_OpeningColor
        {
            get { return marketPreOpenOpeningColor; }
            set { marketPreOpenOpeningColor = value; }
        }

        public override Color Market_PreOpen_ClosingColor
        {
            get { return marketPreOpenClosingColor; }
            set { marketPreOpenClosingColor = value; }
        }

        /// <summary>
        /// The large, small and design images are three separate fields. Assigning one does not
        /// resize or derive the others, so each size must be supplied by whoever sets it.
        /// </summary>
        public override Image MyScreen_LargeImage
        {
            get { return myScreenLargeImage; }
            set { myScreenLargeImage = value; }
        }

        public override Image MyScreen_SmallImage
        {
            get { return myScreenSmallImage; }
            set { myScreenSmallImage = value; }
        }

        public override Image MyScreen_DesignImage
        {
            get { return myScreenDesignImage; }
            set { myScreenDesignImage = value; }
        }

        /// <summary>
        /// Design1 to Design7 come in pairs of a normal image and a _Selected image, and each pair
        /// is stored in two independent fields. Nothing here keeps a pair in step: replacing
        /// Design1 leaves Design1_Selected as it was.
        /// </summary>
        public override Image MyScreen_Design1
        {
            get { return myScreenDesign1; }
            set { myScreenDesign1 = value; }
        }

        public override Image MyScreen_Design1_Selected
        {
            get { return myScreenDesign1Selected; }
            set { myScreenDesign1Selected = value; }
        }

        public override Image MyScreen_Design2
        {
            get { return myScreenDesign2; }
            set { myScreenDesign2 = value; }
        }

        public override Image MyScreen_Design2_Selected
        {
            get { return myScreenDesign2Selected; }
            set { myScreenDesign2Selected = value; }
        }

        public override Image MyScreen_Design3
        {
            get { return myScreenDesign3; }
            set { myScreenDesign3 = value; }
        }

        public override Image MyScreen_Design3_Selected
        {
            get { return myScreenDesign3Selected; }
            set { myScreenDesign3Selected = value; }
        }

        public override Image MyScreen_Design4
        {
            get { return myScreenDesign4; }
            set { myScreenDesign4 = value; }
        }

        /// <summary>
        /// Reads and writes the field declared at the top of this class. Like the other _Selected
        /// images, it is null until assigned.
        /// </summary>
        public override Image MyScreen_Design4_Selected
        {
            get { return myScreenDesign4Selected; }
            set { myScreenDesign4Selected = value; }
        }

        public override Image MyScreen_Design5
        {
            get { return myScreenDesign5; }
            set { myScreenDesign5 = value; }
        }

        public override Image MyScreen_Design5_Selected
        {
            get { return myScreenDesign5Selected; }
            set { myScreenDesign5Selected = value; }
        }

        public override Image MyScreen_Design6
        {
            get { return myScreenDesign6; }
            set { myScreenDesign6 = value; }
        }

        public override Image MyScreen_Design6_Selected
        {
            get { return myScreenDesign6Selected; }
            set { myScreenDesign6Selected = value; }
        }

        public override Image MyScreen_Design7
        {
            get { return myScreenDesign7; }
            set { myScreenDesign7 = value; }
        }

        public override Image MyScreen_Design7_Selected
        {
            get { return myScreenDesign7Selected; }
            set { myScreenDesign7Selected = value; }
        }

        /// <summary>
        /// The four circle images are independent fields with no link to the numbered designs
        /// above. Circle1 does not change when Design1 does.
        /// </summary>
        public override Image MyScreen_Circle1
        {
            get { return myScreenCircle1; }
            set { myScreenCircle1 = value; }
        }

        public override Image MyScreen_Circle2
        {
            get { return myScreenCircle2; }
            set { myScreenCircle2 = value; }
        }

        public override Image MyScreen_Circle3
        {
            get { return myScreenCircle3; }
            set { myScreenCircle3 = value; }
        }

        public override Image MyScreen_Circle4
        {
            get { return myScreenCircle4; }
            set { myScreenCircle4 = value; }
        }

        /// <summary>
        /// The snapshot fore, back and footer colours and the container separator colour are four
        /// separate values. Nothing here derives one from another, so keeping enough contrast
        /// between fore and back is up to whoever assigns them.
        /// </summary>
        public override Color TechnicalDrawingsSnapshot_ForeColor
        {
            get { return technicalDrawingsSnapshotForeColor; }
            set { technicalDrawingsSnapshotForeColor = value; }
        }

        public override Color TechnicalDrawingsSnapshot_FooterBackColor
        {
            get { return technicalDrawingsSnapshotFooterBackColor; }
            set { technicalDrawingsSnapshotFooterBackColor = value; }
        }

        public override Color TechnicalDrawingsSnapshot_BackColor
        {
            get { return technicalDrawingsSnapshotBackColor; }
            set { technicalDrawingsSnapshotBackColor = value; }
        }

        public override Color TechnicalDrawingsSnapshotContainer_SeparatorColor
        {
            get { return technicalDrawingsSnapshotContainerSeparatorColor; }
            set { technicalDrawingsSnapshotContainerSeparatorColor = value; }
        }

        /// <summary>
        /// The DockIcon members, through DockIcon_PanelFill, are typed Bitmap rather than Image.
        /// Their setters accept only a Bitmap or null, so a plain Image has to be converted to a
        /// Bitmap before it can be stored.
        /// </summary>
        public override Bitmap DockIcon_PaneDiamond
        {
            get { return dockIconPaneDiamond; }
            set { dockIconPaneDiamond = value; }
        }

        /// <summary>
        /// The hotspot bitmap is stored apart from DockIcon_PaneDiamond. Swapping the diamond does
        /// not update the hotspot, and the reverse holds too.
        /// </summary>
        public override Bitmap DockIcon_PaneDiamond_Hotspot
        {
            get { return dockIconPaneDiamondHotspot; }
            set { dockIconPaneDiamondHotspot = value; }
        }

        public override Bitmap DockIcon_PanelBottom
        {
            get { return dockIconPanelBottom; }
            set { dockIconPanelBottom = value; }
        }

        public override Bitmap DockIcon_PanelLeft
        {
            get { return dockIconPanelLeft; }
            set { dockIconPanelLeft = value; }
        }

        public override Bitmap DockIcon_PanelRight
        {
            get { return dockIconPanelRight; }
            set { dockIconPanelRight = value; }
        }

        public override Bitmap DockIcon_PanelTop
        {
            get { return dockIconPanelTop; }
            set { dockIconPanelTop = value; }
        }

        public override Bitmap DockIcon_PanelFill
        {
            get { return dockIconPanelFill; }
            set { dockIconPanelFill = value; }
        }

        /// <summary>
        /// ColumnAutoFill and AutoName are ordinary Image pass-throughs. They follow the same
        /// shared-reference rule as the other images.
        /// </summary>
        public override Image ColumnAutoFill
        {
            get { return columnAutoFill; }
            set { columnAutoFill = value; }
        }

        public override Image AutoName
        {
            get { return autoName; }
            set { autoName = value; }
        }

        /// <summary>
        /// The TaskBarIcons members, through TaskBarIcons_WatchList, hold System.Drawing.Icon
        /// objects, not Images, so an Image cannot be stored here without first being made into an
        /// Icon. Like the image setters, they keep the given reference and never dispose the Icon
        /// they replace.
        /// </summary>
        public override Icon TaskBarIcons_Chart
        {
            get { return taskBarIconsChart; }
            set { taskBarIconsChart = value; }
        }

        public override Icon TaskBarIcons_Announcement
        {
            get { return taskBarIconsAnnouncement; }
            set { taskBarIconsAnnouncement = value; }
        }

        public override Icon TaskBarIcons_Company_Analysis
        {
            get { return taskBarIconsCompanyAnalysis; }
            set { taskBarIconsCompanyAnalysis = value; }
        }

        public override Icon TaskBarIcons_Announcement_Center
        {
            get { return taskBarIconsAnnouncementCenter; }
            set { taskBarIconsAnnouncementCenter = value; }
        }

        public override Icon TaskBarIcons_Analysis_Center
        {
            get { return taskBarIconsAnalysisCenter; }
            set { taskBarIconsAnalysisCenter = value; }
        }

        /// <summary>
        /// Backed by the field declared at the top of this class, so it returns null until an Icon
        /// is assigned.
        /// </summary>
        public override Icon TaskBarIcons_My_Analysis
        {
            get { return taskBarIconsMyAnalysis; }
            set { taskBarIconsMyAnalysis = value; }
        }

        public override Icon TaskBarIcons_TechnicalSignals
        {
            get { return taskBarIconsTechnicalSignals; }
            set { taskBarIconsTechnicalSignals = value; }
        }

        public override Icon TaskBarIcons_TechnicalStrategyReports
        {
            get { return taskBarIconsTechnicalStrategyReports; }
            set { taskBarIconsTechnicalStrategyReports = value; }
        }

        /// <summary>
        /// The override has to match the name in cls_Theme exactly as written. The backing field's
        /// different spelling makes no difference to callers.
        /// </summary>
        public override Icon TaskBarIcons_Detailed_Qoute
        {
            get { return taskBarIconsDetailedQuote; }
            set { taskBarIconsDetailedQuote = value; }
        }

        public override Icon TaskBarIcons_Historical_Liquidity
        {
            get { return taskBarIconsHistoricalLiquidity; }
            set { taskBarIconsHistoricalLiquidity = value; }
        }

        public override Icon TaskBarIcons_Index_Analysis
        {
            get { return taskBarIconsIndexAnalysis; }
            set { taskBarIconsIndexAnalysis = value; }
        }

        public override Icon TaskBarIcons_Instance_Liquidity
        {
            get { return taskBarIconsInstanceLiquidity; }
            set { taskBarIconsInstanceLiquidity = value; }
        }

        public override Icon TaskBarIcons_Large_Trades
        {
            get { return taskBarIconsLargeTrades; }
            set { taskBarIconsLargeTrades = value; }
        }

        public override Icon TaskBarIcons_Level2_Order
        {
            get { return taskBarIconsLevel2Order; }
            set { taskBarIconsLevel2Order = value; }
        }

        public override Icon TaskBarIcons_Level2_Price
        {
            get { return taskBarIconsLevel2Price; }
            set { taskBarIconsLevel2Price = value; }
        }

        public override Icon TaskBarIcons_Market_Movers
        {
            get { return taskBarIconsMarketMovers; }
            set { taskBarIconsMarketMovers = value; }
        }

        public override Icon TaskBarIcons_Market_Scope
        {
            get { return taskBarIconsMarketScope; }
            set { taskBarIconsMarketScope = value; }
        }

        public override Icon TaskBarIcons_Market_Trades
        {
            get { return taskBarIconsMarketTrades; }
            set { taskBarIconsMarketTrades = value; }
        }

        public override Icon TaskBarIcons_MyScreen
        {
            get { return taskBarIconsMyScreen; }
            set { taskBarIconsMyScreen = value; }
        }

        public override Icon TaskBarIcons_PreMarket
        {
            get { return taskBarIconsPreMarket; }
            set { taskBarIconsPreMarket = value; }
        }

        public override Icon TaskBarIcons_Trades
        {
            get { return taskBarIconsTrades; }
            set { taskBarIconsTrades = value; }
        }

        public override Icon TaskBarIcons_Trades_Summary
        {
            get { return taskBarIconsTradesSummary; }
            set { taskBarIconsTradesSummary = value; }
        }

        public override Icon TaskBarIcons_WatchList
        {
            get { return taskBarIconsWatchList; }
            set { taskBarIconsWatchList = value; }
        }

        /// <summary>
        /// Arrow and GridIcons are single images. If one object holds several pictures, cutting it
        /// up is left to the caller, since nothing here does it.
        /// </summary>
        public override Image Arrow
        {
            get { return arrow; }
            set { arrow = value; }
        }

        public override Image GridIcons
        {
            get { return gridIcons; }
            set { gridIcons = value; }
        }

        /// <summary>
        /// EditPenColor and EditFillColor are typed Image, not Color, so they hold pictures. A
        /// Color cannot be assigned to them, and nothing converts between the two.
        /// </summary>
        public override Image EditPenColor
        {
            get { return editPenColor; }
            set { editPenColor = value; }
        }

        public override Image EditFillColor
        {
            get { return editFillColor; }
            set { editFillColor = value; }
        }

        /// <summary>
        /// The two condition back colours are independent values. Nothing here picks between them
        /// or alternates them; callers choose which one to read.
        /// </summary>
        public override Color ConditionBackColor1
        {
            get { return conditionBackColor1; }
            set { conditionBackColor1 = value; }
        }

        public override Color ConditionBackColor2
        {
            get { return conditionBackColor2; }
            set { conditionBackColor2 = value; }
        }

        /// <summary>
        /// The normal and highlighted media icons are separate images. Setting one never updates
        /// the other, so a new look needs both assigned.
        /// </summary>
        public override Image Help_Media_Icon
        {
            get { return helpMediaIcon; }
            set { helpMediaIcon = value; }
        }

        public override Image Help_Highlighted_Media_Icon
        {
            get { return helpHighlightedMediaIcon; }
            set { helpHighlightedMediaIcon = value; }
        }

        /// <summary>
        /// These are the colour picker's default back and fore colours, kept as two plain values
        /// with no contrast check between them.
        /// </summary>
        public override Color ColorPicker_default_BackColor
        {
            get { return colorPickerDefaultBackColor; }
            set { colorPickerDefaultBackColor = value; }
        }

        public override Color ColorPicker_default_ForeColor
        {
            get { return colorPickerDefaultForeColor; }
            set { colorPickerDefaultForeColor = value; }
        }

        /// <summary>
        /// Four independent colours: positive and negative, each with a back and a fore colour.
        /// Assigning Positive_BackColor changes neither Negative_BackColor nor Positive_ForeColor.
        /// </summary>
        public override Color Positive_BackColor
        {
            get { return positiveBackColor; }
            set { positiveBackColor = value; }
        }

        public override Color Negative_BackColor
        {
            get { return negativeBackColor; }
            set { negativeBackColor = value; }
        }

        public override Color Positive_ForeColor
        {
            get { return positiveForeColor; }
            set { positiveForeColor = value; }
        }

        public override Color Negative_ForeColor
        {
            get { return negativeForeColor; }
            set { negativeForeColor = value; }
        }

        /// <summary>
        /// Six heat map colours, at three strengths for each sign. Nothing here orders or blends
        /// them, so a Strong shade set lighter than its Weak counterpart is stored as given.
        /// </summary>
        public override Color HeatMap_Negative_Strong_BackColor
        {
            get { return heatMapNegativeStrongBackColor; }
            set { heatMapNegativeStrongBackColor = value; }
        }

        public override Color HeatMap_Negative_Normal_BackColor
        {
            get { return heatMapNegativeNormalBackColor; }
            set { heatMapNegativeNormalBackColor = value; }
        }

        public override Color HeatMap_Negative_Weak_BackColor
        {
            get { return heatMapNegativeWeakBackColor; }
            set { heatMapNegativeWeakBackColor = value; }
        }

        public override Color HeatMap_Positive_Strong_BackColor
        {
            get { return heatMapPositiveStrongBackColor; }
            set { heatMapPositiveStrongBackColor = value; }
        }

        public override Color HeatMap_Positive_Normal_BackColor
        {
            get { return heatMapPositiveNormalBackColor; }
            set { heatMapPositiveNormalBackColor = value; }
        }

        public override Color HeatMap_Positive_Weak_BackColor
        {
            get { return heatMapPositiveWeakBackColor; }
            set { heatMapPositiveWeakBackColor = value; }
        }

        /// <summary>
        /// The stored colour is simply whatever was last assigned. No check ties Blue_Color or
        /// Gray_Color to the hue their names suggest.
        /// </summary>
        public override Color Blue_Color
        {
            get { return blueColor; }
            set { blueColor = value; }
        }

        public override Color Gray_Color
        {
            get { return grayColor; }
            set { grayColor = value; }
        }

        /// <summary>
        /// Same shared-reference rule as the other images. Disposing the returned object affects
        /// every later reader of DefaultEmptyImage.
        /// </summary>
        public override Image DefaultEmptyImage
        {
            get { return defaultEmptyImage; }
            set { defaultEmptyImage = value; }
        }

        /// <summary>
        /// The hover colour is kept apart from the delayed-note colours that follow. Each of the
        /// three is assigned on its own.
        /// </summary>
        public override Color InternationalIndicesChartButtonHoverColor
        {
            get { return internationalIndicesChartButtonHoverColor; }
            set { internationalIndicesChartButtonHoverColor = value; }
        }

        /// <summary>
        /// The delayed-note back and fore colours are a pair stored in two fields. Changing one
        /// leaves the other as it was.
        /// </summary>
        public override Color InternationalIndicesDataDelayedNoteBackColor
        {
            get { return internationalIndicesDataDelayedNoteBackColor; }
            set { internationalIndicesDataDelayedNoteBackColor = value; }
        }

        public override Color InternationalIndicesDataDelayedNoteForeColor
        {
            get { return internationalIndicesDataDelayedNoteForeColor; }
            set { internationalIndicesDataDelayedNoteForeColor = value; }
        }

        /// <summary>
        /// Back and fore colours for this note are separate values, and no contrast between them is
        /// enforced.
        /// </summary>
        public override Color TechnicalSupport_NoteBackColor
        {
            get { return technicalSupportNoteBackColor; }
            set { technicalSupportNoteBackColor = value; }
        }

        public override Color TechnicalSupport_NoteForeColor
        {
            get { return technicalSupportNoteForeColor; }
            set { technicalSupportNoteForeColor = value; }
        }

        /// <summary>
        /// Same pairing as the other note colours: two independent fields with no rule linking
        /// them.
        /// </summary>
        public override Color EditUploadedFilterNoteBackColor
        {
            get { return editUploadedFilterNoteBackColor; }
            set { editUploadedFilterNoteBackColor = value; }
        }

        public override Color EditUploadedFilterNoteForeColor
        {
            get { return editUploadedFilterNoteForeColor; }
            set { editUploadedFilterNoteForeColor = value; }
        }

        /// <summary>
        /// The pattern search image and the advanced-tools images are independent Image fields.
        /// Replacing one does not affect the others.
        /// </summary>
        public override Image Pattern_SearchChart_Image
        {
            get { return patternSearchChartImage; }
            set { patternSearchChartImage = value; }
        }

        public override Image Chart_AdvancedTools_Image
        {
            get { return chartAdvancedToolsImage; }
            set { chartAdvancedToolsImage = value; }
        }

        public override Image Chart_AdvancedTools_Pattern_Image
        {
            get { return chartAdvancedToolsPatternImage; }
            set { chartAdvancedToolsPatternImage = value; }
        }

        /// <summary>
        /// The XABCD and ABCD images are stored apart, so each has to be assigned on its own.
        /// </summary>
        public override Image Chart_AdvancedTools_XABCD_Image
        {
            get { return chartAdvancedToolsXabcdImage; }
            set { chartAdvancedToolsXabcdImage = value; }
        }

        public override Image Chart_AdvancedTools_ABCD_Image
        {
            get { return chartAdvancedToolsAbcdImage; }
            set { chartAdvancedToolsAbcdImage = value; }
        }

        /// <summary>
        /// Get-only and expression-bodied, so each read returns the field's array reference itself.
        /// There is no setter to replace the array, but a caller can still overwrite its elements.
        /// For example, Pattern_BackColors[0] = Color.Red changes what every later reader sees. If
        /// the field is null, the property returns null, and indexing the result then throws
        /// NullReferenceException.
        /// </summary>
        public override Color[] Pattern_BackColors => patternBackColors;

        /// <summary>
        /// The circular button's default back and border colours are two separate values. Setting
        /// the back colour leaves the border as it was.
        /// </summary>
        public override Color Pattern_DefaultCircularButtonBackColor
        {
            get { return patternDefaultCircularButtonBackColor; }
            set { patternDefaultCircularButtonBackColor = value; }
        }

        public override Color Pattern_DefaultCircularButtonBorderColor
        {
            get { return patternDefaultCircularButtonBorderColor; }
            set { patternDefaultCircularButtonBorderColor = value; }
        }

        /// <summary>
        /// A plain colour pass-through like the others. Any Color, Color.Empty included, is stored
        /// and returned unchanged.
        /// </summary>
        public override Color Pattern_SearchProgressTextColor
        {
            get { return patternSearchProgressTextColor; }
            set { patternSearchProgressTextColor = value; }
        }
    }
}
