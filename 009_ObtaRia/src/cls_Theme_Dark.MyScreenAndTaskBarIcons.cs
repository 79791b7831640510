/*
 * Supplies the dark theme's images, bitmaps, icons and colors for pre-open market screens, the My
 * Screen designer, technical drawing snapshots, docking guides, taskbar windows, pattern and
 * harmonic chart tools, heat maps, notes and data-update status, by overriding members of
 * cls_Theme. Each property returns one instance field of this class, and every property except
 * Pattern_BackColors also has a setter that assigns that same field. None of them validate,
 * convert, cache, supply a fallback or raise a change notification, so whatever a setter stores is
 * exactly what the next get returns, null included. Values live per theme instance, and the only
 * ordering the code implies is that a field must be assigned before a read can return anything but
 * its default.
 */
namespace ObtaRia
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Runtime.CompilerServices;

    public partial class cls_Theme_Dark : cls_Theme
    {
        /// <summary>
        /// For every Image-typed member in this class, the getter hands back the stored object
        /// itself, not a copy, so drawing onto it or changing its pixels is seen by every later
        /// reader of this theme instance.
        /// </summary>
        public override System.Drawing.Image Market_PreOpen_IndexAnalysis
        {
            // Reads are plain field accesses with no locking, so a get racing a set on another
            // thread sees either the old or the new reference.
            get
            {
                return this.marketPreOpenIndexAnalysis;
            }
            // Assigning replaces only the reference. The image held before is not disposed here,
            // and null is stored as given, so code drawing this image has to handle a missing
            // value itself.
            set
            {
                this.marketPreOpenIndexAnalysis = value;
            }
        }

        /// <summary>
        /// Gainers and Losers are two independent fields, so setting one image leaves the other
        /// unchanged.
        /// </summary>
        public override System.Drawing.Image Market_PreOpen_Gainers
        {
            get
            {
                return this.marketPreOpenGainers;
            }
            set
            {
                this.marketPreOpenGainers = value;
            }
        }

        public override System.Drawing.Image Market_PreOpen_Losers
        {
            get
            {
                return this.marketPreOpenLosers;
            }
            set
            {
                this.marketPreOpenLosers = value;
            }
        }

        /// <summary>
        /// The Fixed image is stored apart from the Gainers and Losers images; nothing here derives
        /// one from another.
        /// </summary>
        public override System.Drawing.Image Market_PreOpen_Fixed
        {
            get
            {
                return this.marketPreOpenFixed;
            }
            set
            {
                this.marketPreOpenFixed = value;
            }
        }

        /// <summary>
        /// Color is a value type, so this getter returns a copy. Changing a Color variable obtained
        /// here cannot alter the theme; only a new assignment through the setter does.
        /// </summary>
        public override System.Drawing.Color Market_PreOpen_AlertColor
        {
            get
            {
                return this.marketPreOpenAlertColor;
            }
            // Any Color is accepted, including Color.Empty or a fully transparent alpha, with no
            // clamping or conversion to a known color.
            set
            {
                this.marketPreOpenAlertColor = value;
            }
        }

        /// <summary>
        /// The lower-case "alert" in this name is part of the overridden member's signature.
        /// Renaming it here alone would stop it matching the base member and the override would no
        /// longer compile.
        /// </summary>
        public override System.Drawing.Image Market_PreOpen_alert
        {
            get
            {
                return this.marketPreOpenAlert;
            }
            set
            {
                this.marketPreOpenAlert = value;
            }
        }

        /// <summary>
        /// Holds the background color for the pre-open screen as a single value; no lighter or
        /// darker variants are computed from it here.
        /// </summary>
        public override System.Drawing.Color Market_PreOpen_ScreenBackColor
        {
            get
            {
                return this.marketPreOpenScreenBackColor;
            }
            set
            {
                this.marketPreOpenScreenBackColor = value;
            }
        }

        /// <summary>
        /// The column header color and the selectable row header color below are separate fields,
        /// so a grid that shows both can give them different values.
        /// </summary>
        public override System.Drawing.Color Market_PreOpen_CompanyAnalysisColumnHeaderColor
        {
            get
            {
                return this.marketPreOpenCompanyAnalysisColumnHeaderColor;
            }
            set
            {
                this.marketPreOpenCompanyAnalysisColumnHeaderColor = value;
            }
        }

        public override System.Drawing.Color Market_PreOpen_SelectableRowHeaderColor
        {
            get
            {
                return this.marketPreOpenSelectableRowHeaderColor;
            }
            set
            {
                this.marketPreOpenSelectableRowHeaderColor = value;
            }
        }

        /// <summary>
        /// This property reads and writes the field marketPreOpenDuringTheDayColor; callers reach
        /// that field only through the property name as spelled here.
        /// </summary>
        public override System.Drawing.Color Market_PreOpen_DuraingTheDayColor
        {
            get
            {
                return this.marketPreOpenDuringTheDayColor;
            }
            set
            {
                this.marketPreOpenDuringTheDayColor = value;
            }
        }

        /// <summary>
        /// Opening and closing colors are two independent values; nothing ties either of them to
        /// the during-the-day color above.
        /// </summary>
        public override System.Drawing.Color Market_PreOpen_OpeningColor
        {
            get
            {
                return this.marketPreOpenOpeningColor;
            }
            set
            {
                this.marketPreOpenOpeningColor = value;
            }
        }

        public override System.Drawing.Color Market_PreOpen_ClosingColor
        {
            get
            {
                return this.marketPreOpenClosingColor;
            }
            set
            {
                this.marketPreOpenClosingColor = value;
            }
        }

        /// <summary>
        /// Large and small My Screen images are separate references; neither is scaled from the
        /// other here, so each must be assigned on its own.
        /// </summary>
        public override System.Drawing.Image MyScreen_LargeImage
        {
            get
            {
                return this.myScreenLargeImage;
            }
            set
            {
                this.myScreenLargeImage = value;
            }
        }

        public override System.Drawing.Image MyScreen_SmallImage
        {
            get
            {
                return this.myScreenSmallImage;
            }
            set
            {
                this.myScreenSmallImage = value;
            }
        }

        /// <summary>
        /// The design image is independent of the numbered design slots that follow.
        /// </summary>
        public override System.Drawing.Image MyScreen_DesignImage
        {
            get
            {
                return this.myScreenDesignImage;
            }
            set
            {
                this.myScreenDesignImage = value;
            }
        }

        /// <summary>
        /// Each numbered design slot from 1 to 7 has a plain image and a _Selected image in two
        /// distinct fields. Setting one does not touch the other, so a pair stays mismatched until
        /// both are assigned.
        /// </summary>
        public override System.Drawing.Image MyScreen_Design1
        {
            get
            {
                return this.myScreenDesign1;
            }
            set
            {
                this.myScreenDesign1 = value;
            }
        }

        /// <summary>
        /// Returns the selected-state picture for slot 1; it is never derived from MyScreen_Design1
        /// by tinting or overlay here.
        /// </summary>
        public override System.Drawing.Image MyScreen_Design1_Selected
        {
            get
            {
                return this.myScreenDesign1Selected;
            }
            set
            {
                this.myScreenDesign1Selected = value;
            }
        }

        public override System.Drawing.Image MyScreen_Design2
        {
            get
            {
                return this.myScreenDesign2;
            }
            set
            {
                this.myScreenDesign2 = value;
            }
        }

        public override System.Drawing.Image MyScreen_Design2_Selected
        {
            get
            {
                return this.myScreenDesign2Selected;
            }
            set
            {
                this.myScreenDesign2Selected = value;
            }
        }

        public override System.Drawing.Image MyScreen_Design3
        {
            get
            {
                return this.myScreenDesign3;
            }
            set
            {
                this.myScreenDesign3 = value;
            }
        }

        public override System.Drawing.Image MyScreen_Design3_Selected
        {
            get
            {
                return this.myScreenDesign3Selected;
            }
            set
            {
                this.myScreenDesign3Selected = value;
            }
        }

        /// <summary>
        /// Slots 4 to 7 repeat the slot 1 pattern exactly: one plain field and one selected field
        /// per slot, each with a getter and a setter.
        /// </summary>
        public override System.Drawing.Image MyScreen_Design4
        {
            get
            {
                return this.myScreenDesign4;
            }
            set
            {
                this.myScreenDesign4 = value;
            }
        }

        public override System.Drawing.Image MyScreen_Design4_Selected
        {
            get
            {
                return this.myScreenDesign4Selected;
            }
            set
            {
                this.myScreenDesign4Selected = value;
            }
        }

        public override System.Drawing.Image MyScreen_Design5
        {
            get
            {
                return this.myScreenDesign5;
            }
            set
            {
                this.myScreenDesign5 = value;
            }
        }

        public override System.Drawing.Image MyScreen_Design5_Selected
        {
            get
            {
                return this.myScreenDesign5Selected;
            }
            set
            {
                this.myScreenDesign5Selected = value;
            }
        }

        public override System.Drawing.Image MyScreen_Design6
        {
            get
            {
                return this.myScreenDesign6;
            }
            set
            {
                this.myScreenDesign6 = value;
            }
        }

        public override System.Drawing.Image MyScreen_Design6_Selected
        {
            get
            {
                return this.myScreenDesign6Selected;
            }
            set
            {
                this.myScreenDesign6Selected = value;
            }
        }

        public override System.Drawing.Image MyScreen_Design7
        {
            get
            {
                return this.myScreenDesign7;
            }
            set
            {
                this.myScreenDesign7 = value;
            }
        }

        public override System.Drawing.Image MyScreen_Design7_Selected
        {
            get
            {
                return this.myScreenDesign7Selected;
            }
            set
            {
                this.myScreenDesign7Selected = value;
            }
        }

        /// <summary>
        /// The four circle images stand alone and have no _Selected counterparts, unlike the design
        /// slots.
        /// </summary>
        public override System.Drawing.Image MyScreen_Circle1
        {
            get
            {
                return this.myScreenCircle1;
            }
            set
            {
                this.myScreenCircle1 = value;
            }
        }

        public override System.Drawing.Image MyScreen_Circle2
        {
            get
            {
                return this.myScreenCircle2;
            }
            set
            {
                this.myScreenCircle2 = value;
            }
        }

        public override System.Drawing.Image MyScreen_Circle3
        {
            get
            {
                return this.myScreenCircle3;
            }
            set
            {
                this.myScreenCircle3 = value;
            }
        }

        public override System.Drawing.Image MyScreen_Circle4
        {
            get
            {
                return this.myScreenCircle4;
            }
            set
            {
                this.myScreenCircle4 = value;
            }
        }

        /// <summary>
        /// Foreground, footer background and main background colors of the snapshot are three
        /// separate values with no contrast check between them.
        /// </summary>
        public override System.Drawing.Color TechnicalDrawingsSnapshot_ForeColor
        {
            get
            {
                return this.technicalDrawingsSnapshotForeColor;
            }
            set
            {
                this.technicalDrawingsSnapshotForeColor = value;
            }
        }

        public override System.Drawing.Color TechnicalDrawingsSnapshot_FooterBackColor
        {
            get
            {
                return this.technicalDrawingsSnapshotFooterBackColor;
            }
            set
            {
                this.technicalDrawingsSnapshotFooterBackColor = value;
            }
        }

        public override System.Drawing.Color TechnicalDrawingsSnapshot_BackColor
        {
            get
            {
                return this.technicalDrawingsSnapshotBackColor;
            }
            set
            {
                this.technicalDrawingsSnapshotBackColor = value;
            }
        }

        /// <summary>
        /// The separator color belongs to the snapshot container and is independent of the three
        /// snapshot colors above it.
        /// </summary>
        public override System.Drawing.Color TechnicalDrawingsSnapshotContainer_SeparatorColor
        {
            get
            {
                return this.technicalDrawingsSnapshotContainerSeparatorColor;
            }
            set
            {
                this.technicalDrawingsSnapshotContainerSeparatorColor = value;
            }
        }

        /// <summary>
        /// The dock icon members are typed Bitmap rather than Image, so their setters accept only
        /// Bitmap instances. An Image of another kind, such as a Metafile, must be turned into a
        /// Bitmap before it can be stored.
        /// </summary>
        public override System.Drawing.Bitmap DockIcon_PaneDiamond
        {
            get
            {
                return this.dockIconPaneDiamond;
            }
            set
            {
                this.dockIconPaneDiamond = value;
            }
        }

        /// <summary>
        /// The hotspot bitmap is its own field; replacing the pane diamond bitmap leaves this one
        /// unchanged.
        /// </summary>
        public override System.Drawing.Bitmap DockIcon_PaneDiamond_Hotspot
        {
            get
            {
                return this.dockIconPaneDiamondHotspot;
            }
            set
            {
                this.dockIconPaneDiamondHotspot = value;
            }
        }

        /// <summary>
        /// The bottom, left, right, top and fill panel bitmaps are five independent fields, one per
        /// docking target, each returned exactly as stored.
        /// </summary>
        public override System.Drawing.Bitmap DockIcon_PanelBottom
        {
            get
            {
                return this.dockIconPanelBottom;
            }
            set
            {
                this.dockIconPanelBottom = value;
            }
        }

        public override System.Drawing.Bitmap DockIcon_PanelLeft
        {
            get
            {
                return this.dockIconPanelLeft;
            }
            set
            {
                this.dockIconPanelLeft = value;
            }
        }

        public override System.Drawing.Bitmap DockIcon_PanelRight
        {
            get
            {
                return this.dockIconPanelRight;
            }
            set
            {
                this.dockIconPanelRight = value;
            }
        }

        public override System.Drawing.Bitmap DockIcon_PanelTop
        {
            get
            {
                return this.dockIconPanelTop;
            }
            set
            {
                this.dockIconPanelTop = value;
            }
        }

        public override System.Drawing.Bitmap DockIcon_PanelFill
        {
            get
            {
                return this.dockIconPanelFill;
            }
            set
            {
                this.dockIconPanelFill = value;
            }
        }

        /// <summary>
        /// Like the other Image members, this returns the stored object itself, and the setter
        /// keeps whatever is passed, null included.
        /// </summary>
        public override System.Drawing.Image ColumnAutoFill
        {
            get
            {
                return this.columnAutoFill;
            }
            set
            {
                this.columnAutoFill = value;
            }
        }

        /// <summary>
        /// This property is backed by the field autoName.
        /// </summary>
        public override System.Drawing.Image AutoName
        {
            // Returns the same reference the setter last stored, with no default image when
            // nothing was assigned.
            get
            {
                return this.autoName;
            }
            set
            {
                this.autoName = value;
            }
        }

        /// <summary>
        /// Every TaskBarIcons member is typed Icon. The stored Icon is returned as is, with all of
        /// the image sizes it contains; no size is chosen or extracted here.
        /// </summary>
        public override System.Drawing.Icon TaskBarIcons_Chart
        {
            get
            {
                return this.taskBarIconsChart;
            }
            // The previous icon is overwritten without being disposed, the same ownership rule as
            // for the images above.
            set
            {
                this.taskBarIconsChart = value;
            }
        }

        /// <summary>
        /// Announcement and Announcement_Center are separate fields, so the two windows can carry
        /// different icons.
        /// </summary>
        public override System.Drawing.Icon TaskBarIcons_Announcement
        {
            get
            {
                return this.taskBarIconsAnnouncement;
            }
            set
            {
                this.taskBarIconsAnnouncement = value;
            }
        }

        public override System.Drawing.Icon TaskBarIcons_Company_Analysis
        {
            get
            {
                return this.taskBarIconsCompanyAnalysis;
            }
            set
            {
                this.taskBarIconsCompanyAnalysis = value;
            }
        }

        public override System.Drawing.Icon TaskBarIcons_Announcement_Center
        {
            get
            {
                return this.taskBarIconsAnnouncementCenter;
            }
            set
            {
                this.taskBarIconsAnnouncementCenter = value;
            }
        }

        /// <summary>
        /// Analysis_Center and My_Analysis each have their own icon field; neither falls back to
        /// the other when unset.
        /// </summary>
        public override System.Drawing.Icon TaskBarIcons_Analysis_Center
        {
            get
            {
                return this.taskBarIconsAnalysisCenter;
            }
            set
            {
                this.taskBarIconsAnalysisCenter = value;
            }
        }

        public override System.Drawing.Icon TaskBarIcons_My_Analysis
        {
            get
            {
                return this.taskBarIconsMyAnalysis;
            }
            set
            {
                this.taskBarIconsMyAnalysis = value;
            }
        }

        /// <summary>
        /// The technical signals icon and the strategy reports icon are independent values.
        /// </summary>
        public override System.Drawing.Icon TaskBarIcons_TechnicalSignals
        {
            get
            {
                return this.taskBarIconsTechnicalSignals;
            }
            set
            {
                this.taskBarIconsTechnicalSignals = value;
            }
        }

        public override System.Drawing.Icon TaskBarIcons_TechnicalStrategyReports
        {
            get
            {
                return this.taskBarIconsTechnicalStrategyReports;
            }
            set
            {
                this.taskBarIconsTechnicalStrategyReports = value;
            }
        }

        /// <summary>
        /// This property reads and writes the field taskBarIconsDetailedQuote; callers reach it
        /// only through the property name as spelled here.
        /// </summary>
        public override System.Drawing.Icon TaskBarIcons_Detailed_Qoute
        {
            get
            {
                return this.taskBarIconsDetailedQuote;
            }
            set
            {
                this.taskBarIconsDetailedQuote = value;
            }
        }

        /// <summary>
        /// The historical and instance liquidity icons are two distinct fields.
        /// </summary>
        public override System.Drawing.Icon TaskBarIcons_Historical_Liquidity
        {
            get
            {
                return this.taskBarIconsHistoricalLiquidity;
            }
            set
            {
                this.taskBarIconsHistoricalLiquidity = value;
            }
        }

        public override System.Drawing.Icon TaskBarIcons_Index_Analysis
        {
            get
            {
                return this.taskBarIconsIndexAnalysis;
            }
            set
            {
                this.taskBarIconsIndexAnalysis = value;
            }
        }

        public override System.Drawing.Icon TaskBarIcons_Instance_Liquidity
        {
            get
            {
                return this.taskBarIconsInstanceLiquidity;
            }
            set
            {
                this.taskBarIconsInstanceLiquidity = value;
            }
        }

        public override System.Drawing.Icon TaskBarIcons_Large_Trades
        {
            get
            {
                return this.taskBarIconsLargeTrades;
            }
            set
            {
                this.taskBarIconsLargeTrades = value;
            }
        }

        /// <summary>
        /// The order and price Level2 icons are stored separately, so setting one does not change
        /// the other.
        /// </summary>
        public override System.Drawing.Icon TaskBarIcons_Level2_Order
        {
            get
            {
                return this.taskBarIconsLevel2Order;
            }
            set
            {
                this.taskBarIconsLevel2Order = value;
            }
        }

        public override System.Drawing.Icon TaskBarIcons_Level2_Price
        {
            get
            {
                return this.taskBarIconsLevel2Price;
            }
            set
            {
                this.taskBarIconsLevel2Price = value;
            }
        }

        /// <summary>
        /// The movers, scope and trades market icons each keep their own reference.
        /// </summary>
        public override System.Drawing.Icon TaskBarIcons_Market_Movers
        {
            get
            {
                return this.taskBarIconsMarketMovers;
            }
            set
            {
                this.taskBarIconsMarketMovers = value;
            }
        }

        public override System.Drawing.Icon TaskBarIcons_Market_Scope
        {
            get
            {
                return this.taskBarIconsMarketScope;
            }
            set
            {
                this.taskBarIconsMarketScope = value;
            }
        }

        public override System.Drawing.Icon TaskBarIcons_Market_Trades
        {
            get
            {
                return this.taskBarIconsMarketTrades;
            }
            set
            {
                this.taskBarIconsMarketTrades = value;
            }
        }

        /// <summary>
        /// This taskbar icon is an Icon, while the My Screen pictures above are Image or Bitmap
        /// members, so the same picture cannot be assigned to both without conversion.
        /// </summary>
        public override System.Drawing.Icon TaskBarIcons_MyScreen
        {
            get
            {
                return this.taskBarIconsMyScreen;
            }
            set
            {
                this.taskBarIconsMyScreen = value;
            }
        }

        public override System.Drawing.Icon TaskBarIcons_PreMarket
        {
            get
            {
                return this.taskBarIconsPreMarket;
            }
            set
            {
                this.taskBarIconsPreMarket = value;
            }
        }

        /// <summary>
        /// Trades and Trades_Summary are distinct icon fields.
        /// </summary>
        public override System.Drawing.Icon TaskBarIcons_Trades
        {
            get
            {
                return this.taskBarIconsTrades;
            }
            set
            {
                this.taskBarIconsTrades = value;
            }
        }

        public override System.Drawing.Icon TaskBarIcons_Trades_Summary
        {
            get
            {
                return this.taskBarIconsTradesSummary;
            }
            set
            {
                this.taskBarIconsTradesSummary = value;
            }
        }

        /// <summary>
        /// The watch list icon is the last TaskBarIcons member; like the others it has no default.
        /// </summary>
        public override System.Drawing.Icon TaskBarIcons_WatchList
        {
            get
            {
                return this.taskBarIconsWatchList;
            }
            set
            {
                this.taskBarIconsWatchList = value;
            }
        }

        /// <summary>
        /// Arrow, GridIcons, EditPenColor and EditFillColor are all typed Image, so despite names
        /// ending in Color the last two store pictures, not Color values.
        /// </summary>
        public override System.Drawing.Image Arrow
        {
            get
            {
                return this.arrow;
            }
            set
            {
                this.arrow = value;
            }
        }

        public override System.Drawing.Image GridIcons
        {
            get
            {
                return this.gridIcons;
            }
            set
            {
                this.gridIcons = value;
            }
        }

        /// <summary>
        /// The setter expects an Image; code that needs an actual pen color has to obtain it
        /// elsewhere, since nothing here reads a color from this picture.
        /// </summary>
        public override System.Drawing.Image EditPenColor
        {
            get
            {
                return this.editPenColor;
            }
            set
            {
                this.editPenColor = value;
            }
        }

        public override System.Drawing.Image EditFillColor
        {
            get
            {
                return this.editFillColor;
            }
            set
            {
                this.editFillColor = value;
            }
        }

        /// <summary>
        /// ConditionBackColor1 is backed by conditionBackColor12 and ConditionBackColor2 by
        /// conditionBackColor22. The digits of the field names do not follow the property numbers,
        /// so trace usages by these exact field names.
        /// </summary>
        public override System.Drawing.Color ConditionBackColor1
        {
            get
            {
                return this.conditionBackColor12;
            }
            set
            {
                this.conditionBackColor12 = value;
            }
        }

        public override System.Drawing.Color ConditionBackColor2
        {
            get
            {
                return this.conditionBackColor22;
            }
            set
            {
                this.conditionBackColor22 = value;
            }
        }

        /// <summary>
        /// The normal and highlighted help media icons are two separate images; nothing swaps or
        /// derives one from the other.
        /// </summary>
        public override System.Drawing.Image Help_Media_Icon
        {
            get
            {
                return this.helpMediaIcon;
            }
            set
            {
                this.helpMediaIcon = value;
            }
        }

        public override System.Drawing.Image Help_Highlighted_Media_Icon
        {
            get
            {
                return this.helpHighlightedMediaIcon;
            }
            set
            {
                this.helpHighlightedMediaIcon = value;
            }
        }

        /// <summary>
        /// The pattern search chart image is independent of the advanced tools images that follow.
        /// </summary>
        public override System.Drawing.Image Pattern_SearchChart_Image
        {
            get
            {
                return this.patternSearchChartImage;
            }
            set
            {
                this.patternSearchChartImage = value;
            }
        }

        /// <summary>
        /// The general, Pattern, XABCD and ABCD advanced tools images are four separate fields, one
        /// per tool entry.
        /// </summary>
        public override System.Drawing.Image Chart_AdvancedTools_Image
        {
            get
            {
                return this.chartAdvancedToolsImage;
            }
            set
            {
                this.chartAdvancedToolsImage = value;
            }
        }

        public override System.Drawing.Image Chart_AdvancedTools_Pattern_Image
        {
            get
            {
                return this.chartAdvancedToolsPatternImage;
            }
            set
            {
                this.chartAdvancedToolsPatternImage = value;
            }
        }

        public override System.Drawing.Image Chart_AdvancedTools_XABCD_Image
        {
            get
            {
                return this.chartAdvancedToolsXabcdImage;
            }
            set
            {
                this.chartAdvancedToolsXabcdImage = value;
            }
        }

        public override System.Drawing.Image Chart_AdvancedTools_ABCD_Image
        {
            get
            {
                return this.chartAdvancedToolsAbcdImage;
            }
            set
            {
                this.chartAdvancedToolsAbcdImage = value;
            }
        }

        /// <summary>
        /// This property has only a getter, so callers cannot replace the array through it, but the
        /// array object itself is returned. Writing an element, for example Pattern_BackColors[0] =
        /// Color.Red, changes the color every later reader sees. If the field is null the getter
        /// returns null and indexing throws NullReferenceException, and an index at or past the
        /// array's length throws IndexOutOfRangeException.
        /// </summary>
        public override Color[] Pattern_BackColors
        {
            get
            {
                return this.patternBackColors;
            }
        }

        /// <summary>
        /// The default back and border colors of the circular button are two independent values; no
        /// border is computed from the back color.
        /// </summary>
        public override System.Drawing.Color Pattern_DefaultCircularButtonBackColor
        {
            get
            {
                return this.patternDefaultCircularButtonBackColor;
            }
            set
            {
                this.patternDefaultCircularButtonBackColor = value;
            }
        }

        public override System.Drawing.Color Pattern_DefaultCircularButtonBorderColor
        {
            get
            {
                return this.patternDefaultCircularButtonBorderColor;
            }
            set
            {
                this.patternDefaultCircularButtonBorderColor = value;
            }
        }

        /// <summary>
        /// The progress text color is separate from the progress bar border and back colors further
        /// down.
        /// </summary>
        public override System.Drawing.Color Pattern_SearchProgressTextColor
        {
            get
            {
                return this.patternSearchProgressTextColor;
            }
            set
            {
                this.patternSearchProgressTextColor = value;
            }
        }

        /// <summary>
        /// The match text and match icon colors can differ; each has its own field.
        /// </summary>
        public override System.Drawing.Color Pattern_Match_TextColor
        {
            get
            {
                return this.patternMatchTextColor;
            }
            set
            {
                this.patternMatchTextColor = value;
            }
        }

        public override System.Drawing.Color Pattern_Match_IconColor
        {
            get
            {
                return this.patternMatchIconColor;
            }
            set
            {
                this.patternMatchIconColor = value;
            }
        }

        /// <summary>
        /// The border and back colors of the pattern progress bar are stored apart; no contrast
        /// between them is enforced.
        /// </summary>
        public override System.Drawing.Color Pattern_ProgressBar_BorderColor
        {
            get
            {
                return this.patternProgressBarBorderColor;
            }
            set
            {
                this.patternProgressBarBorderColor = value;
            }
        }

        public override System.Drawing.Color Pattern_ProgressBar_BackColor
        {
            get
            {
                return this.patternProgressBarBackColor;
            }
            set
            {
                this.patternProgressBarBackColor = value;
            }
        }

        /// <summary>
        /// The bullish and bearish harmonic colors are independent; nothing keeps them distinct
        /// from each other or from the match color.
        /// </summary>
        public override System.Drawing.Color Harmonics_BullishColor
        {
            get
            {
                return this.harmonicsBullishColor;
            }
            set
            {
                this.harmonicsBullishColor = value;
            }
        }

        public override System.Drawing.Color Harmonics_BearishColor
        {
            get
            {
                return this.harmonicsBearishColor;
            }
            set
            {
                this.harmonicsBearishColor = value;
            }
        }

        /// <summary>
        /// The match color is its own field and is not derived from the bullish or bearish colors.
        /// </summary>
        public override System.Drawing.Color Harmonics_MatchColor
        {
            get
            {
                return this.harmonicsMatchColor;
            }
            set
            {
                this.harmonicsMatchColor = value;
            }
        }

        /// <summary>
        /// The range line color and the AB=CD levels line color below are two separate line colors.
        /// </summary>
        public override System.Drawing.Color Harmonics_RangeLineColor
        {
            get
            {
                return this.harmonicsRangeLineColor;
            }
            set
            {
                this.harmonicsRangeLineColor = value;
            }
        }

        /// <summary>
        /// The name encodes AB equals CD; the backing field is harmonicsAbeqcdLevelsLineColor,
        /// written in a different letter case.
        /// </summary>
        public override System.Drawing.Color Harmonics_ABeqCDLevelsLineColor
        {
            get
            {
                return this.harmonicsAbeqcdLevelsLineColor;
            }
            set
            {
                this.harmonicsAbeqcdLevelsLineColor = value;
            }
        }

        /// <summary>
        /// The default back and fore colors of the color picker are plain values with no contrast
        /// check between them.
        /// </summary>
        public override System.Drawing.Color ColorPicker_default_BackColor
        {
            get
            {
                return this.colorPickerDefaultBackColor;
            }
            set
            {
                this.colorPickerDefaultBackColor = value;
            }
        }

        public override System.Drawing.Color ColorPicker_default_ForeColor
        {
            get
            {
                return this.colorPickerDefaultForeColor;
            }
            set
            {
                this.colorPickerDefaultForeColor = value;
            }
        }

        /// <summary>
        /// Positive and negative back and fore colors are four independent fields. The pairing of a
        /// back color with a fore color is left entirely to the code that reads them.
        /// </summary>
        public override System.Drawing.Color Positive_BackColor
        {
            get
            {
                return this.positiveBackColor;
            }
            set
            {
                this.positiveBackColor = value;
            }
        }

        public override System.Drawing.Color Negative_BackColor
        {
            get
            {
                return this.negativeBackColor;
            }
            set
            {
                this.negativeBackColor = value;
            }
        }

        public override System.Drawing.Color Positive_ForeColor
        {
            get
            {
                return this.positiveForeColor;
            }
            set
            {
                this.positiveForeColor = value;
            }
        }

        public override System.Drawing.Color Negative_ForeColor
        {
            get
            {
                return this.negativeForeColor;
            }
            set
            {
                this.negativeForeColor = value;
            }
        }

        /// <summary>
        /// The heat map colors are six fields, strong, normal and weak for each sign. Nothing
        /// orders or interpolates them, so a strong shade can be set lighter than a weak one.
        /// </summary>
        public override System.Drawing.Color HeatMap_Negative_Strong_BackColor
        {
            get
            {
                return this.heatMapNegativeStrongBackColor;
            }
            set
            {
                this.heatMapNegativeStrongBackColor = value;
            }
        }

        public override System.Drawing.Color HeatMap_Negative_Normal_BackColor
        {
            get
            {
                return this.heatMapNegativeNormalBackColor;
            }
            set
            {
                this.heatMapNegativeNormalBackColor = value;
            }
        }

        /// <summary>
        /// Weak negative is the last of the three negative shades; it stays separate from the
        /// positive weak shade set further down.
        /// </summary>
        public override System.Drawing.Color HeatMap_Negative_Weak_BackColor
        {
            get
            {
                return this.heatMapNegativeWeakBackColor;
            }
            set
            {
                this.heatMapNegativeWeakBackColor = value;
            }
        }

        /// <summary>
        /// The positive strong, normal and weak shades mirror the negative three, each with its own
        /// field.
        /// </summary>
        public override System.Drawing.Color HeatMap_Positive_Strong_BackColor
        {
            get
            {
                return this.heatMapPositiveStrongBackColor;
            }
            set
            {
                this.heatMapPositiveStrongBackColor = value;
            }
        }

        public override System.Drawing.Color HeatMap_Positive_Normal_BackColor
        {
            get
            {
                return this.heatMapPositiveNormalBackColor;
            }
            set
            {
                this.heatMapPositiveNormalBackColor = value;
            }
        }

        public override System.Drawing.Color HeatMap_Positive_Weak_BackColor
        {
            get
            {
                return this.heatMapPositiveWeakBackColor;
            }
            set
            {
                this.heatMapPositiveWeakBackColor = value;
            }
        }

        /// <summary>
        /// Blue_Color and Gray_Color store any Color assigned to them; their names place no limit
        /// on the value.
        /// </summary>
        public override System.Drawing.Color Blue_Color
        {
            get
            {
                return this.blueColor;
            }
            set
            {
                this.blueColor = value;
            }
        }

        public override System.Drawing.Color Gray_Color
        {
            get
            {
                return this.grayColor;
            }
            set
            {
                this.grayColor = value;
            }
        }

        /// <summary>
        /// The default empty image is stored like any other Image, so it can itself be null if
        /// never assigned.
        /// </summary>
        public override System.Drawing.Image DefaultEmptyImage
        {
            get
            {
                return this.defaultEmptyImage;
            }
            set
            {
                this.defaultEmptyImage = value;
            }
        }

        /// <summary>
        /// The hover color for the international indices chart button is a single value with no
        /// pressed or disabled variant here.
        /// </summary>
        public override System.Drawing.Color InternationalIndicesChartButtonHoverColor
        {
            get
            {
                return this.internationalIndicesChartButtonHoverColor;
            }
            set
            {
                this.internationalIndicesChartButtonHoverColor = value;
            }
        }

        /// <summary>
        /// The back and fore colors of the delayed-data note are two fields, and the contrast
        /// between them depends only on what gets assigned.
        /// </summary>
        public override System.Drawing.Color InternationalIndicesDataDelayedNoteBackColor
        {
            get
            {
                return this.internationalIndicesDataDelayedNoteBackColor;
            }
            set
            {
                this.internationalIndicesDataDelayedNoteBackColor = value;
            }
        }

        public override System.Drawing.Color InternationalIndicesDataDelayedNoteForeColor
        {
            get
            {
                return this.internationalIndicesDataDelayedNoteForeColor;
            }
            set
            {
                this.internationalIndicesDataDelayedNoteForeColor = value;
            }
        }

        /// <summary>
        /// The back and fore colors of the technical support note follow the same pattern as the
        /// delayed-data note and are independent of it.
        /// </summary>
        public override System.Drawing.Color TechnicalSupport_NoteBackColor
        {
            get
            {
                return this.technicalSupportNoteBackColor;
            }
            set
            {
                this.technicalSupportNoteBackColor = value;
            }
        }

        public override System.Drawing.Color TechnicalSupport_NoteForeColor
        {
            get
            {
                return this.technicalSupportNoteForeColor;
            }
            set
            {
                this.technicalSupportNoteForeColor = value;
            }
        }

        /// <summary>
        /// The note colors for editing an uploaded filter are a third, separate back and fore pair.
        /// </summary>
        public override System.Drawing.Color EditUploadedFilterNoteBackColor
        {
            get
            {
                return this.editUploadedFilterNoteBackColor;
            }
            set
            {
                this.editUploadedFilterNoteBackColor = value;
            }
        }

        public override System.Drawing.Color EditUploadedFilterNoteForeColor
        {
            get
            {
                return this.editUploadedFilterNoteForeColor;
            }
            set
            {
                this.editUploadedFilterNoteForeColor = value;
            }
        }

        /// <summary>
        /// The success and failure images of the data updater are two distinct references; setting
        /// one does not clear or replace the other.
        /// </summary>
        public override System.Drawing.Image DataUpdater_SuccessImage
        {
            get
            {
                return this.dataUpdaterSuccessImage;
            }
            set
            {
                this.dataUpdaterSuccessImage = value;
            }
        }

        /// <summary>
        /// Returns the failure image as stored, null included, with no fallback to
        /// DefaultEmptyImage.
        /// </summary>
        public override System.Drawing.Image DataUpdater_FailImage
        {
            get
            {
                return this.dataUpdaterFailImage;
            }
            set
            {
                this.dataUpdaterFailImage = value;
            }
        }
    }
}
